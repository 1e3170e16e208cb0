namespace SolvaTo
{
    #region References

    using System;
    using System.IO;
    using System.Threading;
    #endregion

    #region DataTranceiver
    /// <summary>
    /// Summary description for DataTranceiver.
    /// </summary>
    class DataTranceiver
    {
        #region EventList
        /// <summary>
        /// Event is raised when the Data frame is received.
        /// </summary>
        public event DataFrameReceivedHandler DataFrameReceived;
        /// <summary>
        /// These raisers run synchronously on whichever thread calls ReceiveData. Handlers that
        /// touch Windows Forms controls from a worker thread must marshal to the UI thread.
        /// </summary>
        protected void OnDataFrameReceived(Object sender, DataFrameEventArgs dataFrameInformation)
        {
            if (DataFrameReceived != null)
            {
                DataFrameReceived(sender, dataFrameInformation);
            }
        }

        /// <summary>
        /// Event is raised when the Sensor list is read from the device.
        /// </summary>
        public event SensorListReadHandler SensorListRead;
        protected void OnSensorListRead(Object sender, DataFrameEventArgs dataFrameInformation)
        {
            if (SensorListRead != null)
            {
                SensorListRead(sender, dataFrameInformation);
            }
        }

        /// <summary>
        /// Event is raised when the Sensor list is writtem to the device.
        /// </summary>
        public event SensorListWrittenHandler SensorListWritten;
        protected void OnSensorListWritten(Object sender, DataFrameEventArgs dataFrameInformation)
        {
            if (SensorListWritten != null)
            {
                SensorListWritten(sender, dataFrameInformation);
            }
        }

        /// <summary>
        /// Event is raised when there is an error in writing data to the device.
        /// </summary>
        public event USBErrorHandler USBError;
        protected void OnUSBError(Object sender, DataFrameEventArgs dataFrameInformation)
        {
            if (USBError != null)
            {
                USBError(sender, dataFrameInformation);
            }
        }

        /// <summary>
        /// Event is raised when the Configuration data is read from the device.
        /// </summary>
        public event ConfigurationReadHandler ConfigurationRead;
        protected void OnConfigurationRead(Object sender, DataFrameEventArgs dataFrameInformation)
        {
            if (ConfigurationRead != null)
            {
                ConfigurationRead(sender, dataFrameInformation);
            }
        }

        /// <summary>
        /// Event is raised when the RTC data is read from the device.
        /// </summary>
        public event ReadRTCHandler RTCRead;
        protected void OnReadRTCReceived(Object sender, DataFrameEventArgs dataFrameInformation)
        {
            if (RTCRead != null)
            {
                RTCRead(sender, dataFrameInformation);
            }
        }

        /// <summary>
        /// Event is raised when the RTC data is writted to the device.
        /// </summary>
        public event WriteRTCHandler RTCWrite;
        protected void OnWriteRTCReceived(Object sender, DataFrameEventArgs dataFrameInformation)
        {
            if (RTCWrite != null)
            {
                RTCWrite(sender, dataFrameInformation);
            }
        }

        /// <summary>
        /// Event is raised when the Configuration data is writted to the device.
        /// </summary>
        public event ConfigurationWrittenHandler ConfigurationWritten;
        protected void OnConfigurationWritten(Object sender, DataFrameEventArgs dataFrameInformation)
        {
            if (ConfigurationWritten != null)
            {
                ConfigurationWritten(sender, dataFrameInformation);
            }
        }
        #endregion

        #region AttributesAndProperties
        byte[] _dataremainder;
        public static  bool CmdSent;
        Communication comm = new Communication();

        public byte[] dataRemainder
        {
            get
            {
                return this._dataremainder;
            }
            set
            {
                this._dataremainder = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>Writes the message to the text stream.</summary>
        public static void Log(string logMessage, TextWriter w)
        {
            // The caller owns the writer. It is neither flushed nor closed here.
            w.WriteLine("{0} {1} ：{2}", DateTime.Now.ToLongDateString(),
                DateTime.Now.ToLongTimeString(), logMessage);           
        }

        /// <summary>
        /// Receives the data from the communication device such as USB.
        /// </summary>
        public void ReceiveData()
        {
            byte[] readBuffer ;
            byte[] dataframeExtract = new byte[0] ;
            byte[] dataFrame = new byte[0];
            int totalLength = 0;
            byte USBError = 1;
            // This loop never returns, so ReceiveData blocks its calling thread for as long as it
            // runs.
            while (true)
            {
                try
                {
                    // The sleep is skipped while 8 or more bytes were buffered at the last append,
                    // so frames queued back to back are drained without delay.
                    if (totalLength < 8)
                    {
                        Thread.Sleep(30);
                    }
                   
                    //Get available data in the buffer
                    readBuffer = new byte[comm.GetRxBytesAvailable()];

                    //Receive the buffer
                    DataFrameEventArgs dataFrameEventArgs;
                    // A failed read is retried once after 20 ms. Only a second failure closes the
                    // device and raises USBError.
                    if (!comm.ReceiveData(ref readBuffer))
                    {
                        Thread.Sleep(20);
                        if (!comm.ReceiveData(ref readBuffer))
                        {
                            comm.CloseUSBDevice();
                            dataFrameEventArgs = new DataFrameEventArgs(USBError, dataFrame);
                            OnUSBError(this, dataFrameEventArgs);
                        }
                    }

                    //Add remaining bytes in the previous read operation
                    totalLength = dataframeExtract.Length;
                    // New bytes go after any unconsumed bytes left from earlier passes, so a frame
                    // split across two reads is joined before it is parsed.
                    Array.Resize(ref dataframeExtract, totalLength + readBuffer.Length);
                    Array.Copy(readBuffer, 0, dataframeExtract, totalLength, readBuffer.Length);

                    //Get a data frame from the packet
                    // At most one frame is taken per pass. Any later frames stay in
                    // dataframeExtract for the following passes.
                    if (GetDataFrame(ref dataframeExtract, out dataFrame))
                    {
                        //Call the appropriate event:
                        byte cmdCode = dataFrame[3];
                        // The first constructor argument is the local USBError value (1), not
                        // cmdCode.
                        dataFrameEventArgs = new DataFrameEventArgs(USBError, dataFrame);

                        // Code 128 passes IsCmdOrResponse but has no case here. Such frames are
                        // consumed and raise no event.
                        switch (cmdCode)
                        {
                            case 133:
                                {
                                    OnDataFrameReceived(this, dataFrameEventArgs);
                                    break;
                                }

                            case 130:
                                {
                                    OnConfigurationRead(this, dataFrameEventArgs);
                                    break;
                                }

                            case 129:
                                {
                                    OnConfigurationWritten(this, dataFrameEventArgs);
                                    break;
                                }

                            case 132:
                                {
                                    OnSensorListRead(this, dataFrameEventArgs);
                                    break;
                                }

                            case 131:
                                {
                                    OnSensorListWritten(this, dataFrameEventArgs);
                                    break;
                                }

                            case 102:
                                {
                                    OnReadRTCReceived(this, dataFrameEventArgs);
                                    break;
                                }

                            case 100:
                                {
                                    OnWriteRTCReceived(this, dataFrameEventArgs);
                                    break;
                                }

                        }
                    }
                }
                catch 
                {
                }
            }
        }

        /// <summary>
        /// Gets the data frame .
        /// </summary>
        private bool GetDataFrame(ref byte[] datapacket, out byte[] dataframe)
        {
            int dataEnd;
            int dataStart;
            int dataLength;
            int remaininglength;
            bool retVal = false;
            dataframe = new byte[0];
            // The frame is [255, 255, 55, cmd, N, N data bytes, checksum], so it is N + 6 bytes
            // long. The scan only starts once 8 bytes are buffered.
            if (datapacket.Length >= 8)
            {
                // count stops two bytes short of the end so that the length byte at count + 2 is
                // always in range.
                for (int count = 2; count < datapacket.Length - 2;
                    count++)
                {
                    //Find the header
                    if (datapacket[count - 2] == 255 &&
                        datapacket[count - 1] == 255 &&
                        datapacket[count] == 55 &&
                        IsCmdOrResponse(datapacket[count + 1]))
                    {
                        //Valid data frame found 
                        // Frame end (exclusive) is count + N + 4. For example, with the header at
                        // 0..2 and N = 3, count = 2, the end is 9, and the frame spans indices
                        // 0..8.
                        dataEnd = count + datapacket[(count + 2)] + 2 + 2;
                        dataLength = datapacket[(count + 2)];
                        dataStart = count + 3;
                        // If the frame is incomplete, the buffer is left untouched and the method
                        // returns false, to retry once more bytes arrive.
                        if (datapacket.Length < dataEnd)
                        {
                            break;
                        }
                        dataframe = new byte[dataLength + 6];
                        // dataStart - 5 is count - 2, the first 255 of the header.
                        Array.Copy(datapacket, dataStart - 5, dataframe, 0, dataLength + 6);
                        // If the checksum fails, the scan moves on and looks for a later header in
                        // the same buffer.
                        if (IsCheckSumOK(dataframe))
                        {
                            // Everything before and including the accepted frame is dropped.
                            // Leading bytes that do not form a frame are discarded with it.
                            int end = count + 4 + dataLength;
                            remaininglength = datapacket.Length - ((count + 4) + dataLength);
                            byte[] remaining = new byte[remaininglength];
                            Array.Copy(datapacket, end, remaining, 0, remaininglength);
                            datapacket = remaining;
                            retVal = true;
                            break;
                        }
                    }
                }
            }
            return retVal;
        }


        /// <summary>
        /// Checks if the byte is a command or response code
        /// </summary>
        private bool IsCmdOrResponse(byte cmd_code)
        {
            bool retVal = false;

            // These are the only codes accepted at byte 3 of a header. The byte 255 255 55
            // followed by any other value is not treated as a frame start.
            switch (cmd_code)
            {
                case 100:
                case 102:
                case 128:
                case 129:
                case 130:
                case 131:
                case 132:
                case 133:
                    retVal = true;
                    break;

                default:
                    retVal = false;
                    break;
            }

            return retVal;

        }

        #region CheckSumAndSend
        /// <summary>
        /// Determines whether the checksum for the complete data packet received is correct.
        /// </summary>
        /// <param name="cmdData">The CMD data.</param>
        /// <returns>
        ///   <c>true</c> if [is check sum ok] [the specified CMD data]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsCheckSumOK(byte[] cmdData)
        {
            // The last byte of the frame is its checksum. It is excluded from the XOR, so an
            // outgoing frame must already include that slot.
            if (GetCheckSum(cmdData) == cmdData[cmdData.Length - 1])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the check sum.
        /// </summary>
        /// <param name="commandData">The command data.</param>
        public byte GetCheckSum(byte[] commandData)
        {
            // Seeding with 55 gives the same result as XORing in byte 2 of the header. For
            // example, cmd 130 with N = 1 and data 0 gives 55 ^ 130 ^ 1 ^ 0 = 180.
            byte checkSum = 55;
            for (int count = 3; count < commandData.Length - 1; count++)
            {
                checkSum ^= commandData[count];
            }
            return checkSum;
        }

        /// <summary>
        /// Calculates the check sum.
        /// </summary>
        /// <param name="dataReceived">The data received.</param>
        public bool CalculateCheckSum(byte[] dataReceived)
        {
            int count;
            // This is the same XOR as GetCheckSum, but seeded from byte 2 of the frame itself
            // rather than the constant 55.
            byte checkSum = dataReceived[2];
            for (count=3; count < dataReceived.Length - 1; count++)
            {
                checkSum ^= dataReceived[count];
            }

            if (checkSum == dataReceived[dataReceived.Length-1])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the command to the USB device.
        /// </summary>
        /// <param name="cmdDataFrame">The command data frame.</param>
        public bool SendCommand(byte[] cmdDataFrame)
        {
            uint dataSent = comm.SendData(cmdDataFrame, cmdDataFrame.Length);

            // Returns true only if every byte was reported written. A partial write returns false.
            if (dataSent == cmdDataFrame.Length)
            {
                return true;
            }
            return false;
        }

        public bool ConnectRouter(out string usbSN)
        {
            return comm.ConnectRouterDevice(out usbSN);
        }

        public bool OpenBySerialNumber(string usbSN)
        {
            return comm.OpenBySerialNumber(usbSN);
        }

        public void CloseUSBDevice()
        {
            comm.CloseUSBDevice();
        }
        #endregion

        #region DataHandler
        public delegate void DataFrameReceivedHandler(Object sender, DataFrameEventArgs dataFrameInformation);
        public delegate void SensorListReadHandler(Object sender, DataFrameEventArgs dataFrameInformation);
        public delegate void USBErrorHandler(Object sender, DataFrameEventArgs dataFrameInformation);
        public delegate void ConfigurationReadHandler(Object sender, DataFrameEventArgs dataFrameInformation);
        public delegate void ReadRTCHandler(Object sender, DataFrameEventArgs dataFrameInformation); 
        public delegate void WriteRTCHandler(Object sender, DataFrameEventArgs dataFrameInformation); 
        public delegate void ConfigurationWrittenHandler(Object sender, DataFrameEventArgs dataFrameInformation); 
        public delegate void SensorListWrittenHandler(Object sender, DataFrameEventArgs dataFrameInformation);
        #endregion
        #endregion
    }
    #endregion

}
