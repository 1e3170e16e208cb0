/*
 * Carries the form's side of the sensor protocol: it sends command frames through datatranceiver,
 * decodes the reply frames passed to the DataFrameEventArgs handlers, and checks the sensor and
 * equation grids before they are used. Reply handlers first store decoded data in shared fields
 * such as RouterConfigData, SensorList, RTCtext and the per-channel measurement arrays. Only then
 * do they raise flags like ReadWriteSensorListOK, ReadWriteRTCOK or RealtimeDataReady, which
 * waiting code polls. ReceiveDataFrame maps each frame to a channel through the
 * CurrentSensorConfig lookups and fills the response-status tables. Handlers update the status bar
 * only through Invoke or BeginInvoke. Helpers convert between type codes, unit names, combo box
 * selections and 1-based unit ids.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace SolvaTo
{
    using FTD2XX_NET;
    using NationalInstruments.UI;
    using NationalInstruments.UI.WindowsForms;

    public partial class FormMain : Form
    {
        #region Sensor Configuration related
        /// <summary>
        /// Sends the list request and then waits up to 2000 ms for ReceiveSensorList to set
        /// ReadWriteSensorListOK. It returns that flag, so the result is false after a timeout. It
        /// also returns false at once if the send fails.
        /// </summary>
        public bool ReadSensorListFromRouterNotimeout()
        {
            bool retVal = true;
            uint numBytesSent = 0;
            // This fixed frame is sent exactly as written. No checksum is computed for it here.
            byte[] cmdData = { 0xFF, 0xFF, 0x37, 0x04, 0x02, 0xAA, 0x55, 0xCE };
            // Cleared before sending, so that a true left over from an earlier read cannot end
            // the loop at once, and a quick reply is not wiped.
            ReadWriteSensorListOK = false;
            // numBytesSent is not used afterwards; only the success of the send matters.
            retVal = SendCommand(cmdData, out numBytesSent);
            if (retVal == true)
            {
                // Environment.TickCount is an int that wraps around. Because C# subtraction is
                // unchecked by default, the difference still gives the right elapsed time across a
                // wrap.
                var Start_time = System.Environment.TickCount;
                int milliseconds_Passed = 0;
                do
                {
                    milliseconds_Passed = System.Environment.TickCount - Start_time;
                    // DoEvents keeps the UI responsive while this runs on the UI thread. It also
                    // lets queued work run during the wait, including the BeginInvoke calls from
                    // the reply handlers.
                    Application.DoEvents();
                } while (milliseconds_Passed < 2000 && ReadWriteSensorListOK == false);
                return ReadWriteSensorListOK;
            }
            return false;
        }

        /// <summary>
        /// dataBytesSent is always 0. The result is simply whether datatranceiver.SendCommand
        /// succeeded.
        /// </summary>
        private bool SendCommand(byte[] cmdData, out uint dataBytesSent)
        {
            dataBytesSent = 0;
            return datatranceiver.SendCommand(cmdData);
        }
        /// <summary>
        /// Starts from 0x37 and XORs every byte from index 3 to the end of the array. Bytes 0 to 2
        /// are left out. Example: for {a, b, c, 0x01, 0x02}, 0x37 ^ 0x01 = 0x36, and 0x36 ^ 0x02 =
        /// 0x34. The array itself is not changed or replaced.
        /// </summary>
        public byte GetCheckSum(ref byte[] commandData)
        {
            byte checkSum = 0x37;
            for (int i = 3; i < commandData.Length; i++)
            {
                checkSum ^= commandData[i];
            }
            return checkSum;
        }

        /// <summary>
        /// Checks a received frame whose last byte is the checksum. It XORs byte 2 through the
        /// second-to-last byte and compares the result with the last byte. Example: for {x, y,
        /// 0x10, 0x21, 0x31}, 0x10 ^ 0x21 = 0x31, which equals the last byte, so the result is
        /// true. Frames shorter than three bytes throw.
        /// </summary>
        public bool CalculateCheckSum(byte[] dataReceived)
        {
            int i;
            byte aFrmCheckSum = dataReceived[2];
            for (i = 3; i < dataReceived.Length - 1; i++)
            {
                aFrmCheckSum ^= dataReceived[i];
            }

            if (aFrmCheckSum == dataReceived[dataReceived.Length - 1])
                return true;

            return false;
        }

        #endregion

        /// <summary>
        /// Every window message goes through here. An exception thrown while a message is handled
        /// is shown in a message box instead of leaving WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                base.WndProc(ref m); //process all messages
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        #region Sensor communication protocol related
        /// <summary>
        /// Any configuration-write reply sets ReadWriteConfigurationOK, whatever the frame
        /// contains.
        /// </summary>
        private void VerifyConfiguration(object theDataTranceiver, DataFrameEventArgs dataFrameInfo)
        {
            ReadWriteConfigurationOK = true;

            //Process received data
            byte cmdCode = dataFrameInfo.cmdCode;
            byte[] dataReceived = dataFrameInfo.dataFrame;

            cmdCode.ToString("00");
            BitConverter.ToString(dataReceived);

            return;

        }

        /// <summary>
        /// Any sensor-list reply routed here sets ReadWriteSensorListOK, which ends the wait loop
        /// in ReadSensorListFromRouterNotimeout.
        /// </summary>
        private void VerifySensorList(object theDataTranceiver, DataFrameEventArgs dataFrameInfo)
        {
            ReadWriteSensorListOK = true;

            //Process received data
            byte cmdCode = dataFrameInfo.cmdCode;
            byte[] dataReceived = dataFrameInfo.dataFrame;

            cmdCode.ToString("00");
            BitConverter.ToString(dataReceived);

            return;
        }

        /// <summary>
        /// Decodes the configuration reply. Byte 4 selects the layout: 200 or more is treated as
        /// the PPS33LR gateway, lower values as the BRIDEVEX router. The frame must hold at least 17
        /// bytes, because index 16 is always read.
        /// </summary>
        private void ReceiveConfiguration(object theDataTranceiver, DataFrameEventArgs dataFrameInfo)
        {
            //Process received data
            byte cmdCode = dataFrameInfo.cmdCode;
            byte[] dataReceived = dataFrameInfo.dataFrame;
            // RouterConfigSet receives a full buffer of this size. If the frame carries fewer
            // bytes after index 5, the rest of the buffer stays zero.
            byte[] routerConfigdataBytes = new byte[ROUTER_CONFIG_SET_LENGTH];

            if (dataReceived[4] >= 200)
            {
                toolType = TOOL_TYPE.SYSTEM;// type 200 or 201
            }
            else
            {
                toolType = TOOL_TYPE.ROUTER;//BRIDEVEX
            }

            if (toolType == TOOL_TYPE.SYSTEM) // PPS33LR Gateway
            {
                // Copies from frame index 5, limited by both the buffer size and the frame length.
                // Example: a 17-byte frame supplies 17 - 5 = 12 bytes, whatever
                // ROUTER_CONFIG_SET_LENGTH is.
                for (int i = 0; i < Math.Min(ROUTER_CONFIG_SET_LENGTH, dataReceived.Length - 5); i++)
                {
                    routerConfigdataBytes[i] = dataReceived[i + 5];
                }
                RouterConfigSet = routerConfigdataBytes;


                uint[] configData = new uint[10];
                // The serial number is read low byte first. Byte 5 is the low byte and byte 6 the
                // high byte, so 0x12 at 5 and 0x03 at 6 give 3 * 256 + 18 = 786. Byte 6 is also
                // stored on its own in configData[1].
                configData[0] = (UInt32)(dataReceived[6] * 256 + dataReceived[5]);
                configData[1] = (UInt32)(dataReceived[6]);
                configData[2] = (UInt32)(dataReceived[7]);
                configData[3] = (UInt32)(dataReceived[8]);
                configData[4] = (UInt32)(dataReceived[9]);
                configData[5] = (UInt32)(dataReceived[10]);
                // Fields 6 and 7 are read high byte first, the other way round from field 0.
                // Example: 0x01 at 11 and 0x02 at 12 give 258.
                configData[6] = (UInt32)(dataReceived[11] * 256 + dataReceived[12]);
                configData[7] = (UInt32)(dataReceived[13] * 256 + dataReceived[14]);
                configData[8] = (UInt32)(dataReceived[15]);
                configData[9] = (UInt32)(dataReceived[16]);
                // The data is stored before ReadWriteConfigurationOK is set, so code that polls
                // the flag finds the new RouterConfigData already in place.
                RouterConfigData = configData;
                ReadWriteConfigurationOK = true;
                // BeginInvoke queues the label update for the UI thread without blocking this
                // handler, which may run while the UI thread waits for the next reply.
                tabControlMain.BeginInvoke(new System.Action(() =>
                {
                    toolStripStatusLabelGeneral.Text = "Connected! Tool Type: PPS33LR Gateway, Serial No: " + configData[0].ToString();
                    toolStripStatusLabelGeneral.BackColor = SystemColors.Control;
                }));

            }
            else // BRIDEVEX Router
            {
                // Same layout as the other branch, except that byte 5 alone becomes configData[0].
                uint[] configData = new uint[10];
                configData[0] = (UInt32)(dataReceived[5]);
                configData[1] = (UInt32)(dataReceived[6]);
                configData[2] = (UInt32)(dataReceived[7]);
                configData[3] = (UInt32)(dataReceived[8]);
                configData[4] = (UInt32)(dataReceived[9]);
                configData[5] = (UInt32)(dataReceived[10]);
                configData[6] = (UInt32)(dataReceived[11] * 256 + dataReceived[12]);
                configData[7] = (UInt32)(dataReceived[13] * 256 + dataReceived[14]);
                configData[8] = (UInt32)(dataReceived[15]);
                configData[9] = (UInt32)(dataReceived[16]);
                RouterConfigData = configData;
                ReadWriteConfigurationOK = true;
                tabControlMain.BeginInvoke(new System.Action(() =>
                {
                    // In this branch the status bar shows configData[7], built from bytes 13 and
                    // 14, as the serial number.
                    toolStripStatusLabelGeneral.Text = "Connected! Tool Type: BRIDEVEX Wireless Router, Serial No:" + configData[7].ToString();
                    toolStripStatusLabelGeneral.BackColor = SystemColors.Control;
                }));
            }

        }


        /// <summary>
        /// The tool type is decided again here, from byte 4 of the sensor-list reply. Whichever
        /// reply is handled last sets toolType.
        /// </summary>
        private void ReceiveSensorList(object theDataTranceiver, DataFrameEventArgs dataFrameInfo)
        {
            //Process received data
            byte cmdCode = dataFrameInfo.cmdCode;
            byte[] dataReceived = dataFrameInfo.dataFrame;

            //set tooltype
            if (dataFrameInfo.dataFrame[4] == 32)//PPS33LR Gateway
            {
                // This branch uses a fixed 16 channels. The other branch takes the count from
                // Configuration.SystemCapacity.
                maxChannelCount = 16;
                toolType = TOOL_TYPE.SYSTEM;
            }
            else
            {
                maxChannelCount = (int)Configuration.SystemCapacity;
                toolType = TOOL_TYPE.ROUTER;
            }
            uint[] sensorList = new uint[maxChannelCount];
            ushort sensorSN = 0;
            // Each channel takes two bytes starting at index 5, so the frame must hold 5 + 2 *
            // maxChannelCount bytes. With 16 channels that means indexes 5 to 36, a frame of 37
            // bytes. A shorter frame throws before SensorList or the flag is set.
            for (int i = 0; i < maxChannelCount; i++)
            {
                DataConverter.Convert16(dataReceived[5 + i * 2], dataReceived[5 + i * 2 + 1], ref sensorSN);
                sensorList[i] = sensorSN;
            }
            SensorList = sensorList;
            // The flag is set last, so the wait loop in ReadSensorListFromRouterNotimeout only
            // returns true once SensorList already holds the new array.
            ReadWriteSensorListOK = true;
        }

        void ReceiveReadRTC(object theDataTranceiver, DataFrameEventArgs dataFrameInfo)
        {
            byte cmdCode = dataFrameInfo.cmdCode;
            byte[] dataReceived = dataFrameInfo.dataFrame;

            // The time fields begin at index 7, so at least 15 bytes are needed. Shorter frames
            // leave both RTCtext and ReadWriteRTCOK unchanged.
            if (dataReceived.Length >= (7 + 8))
            {
                // I have a RTC data for sure
                RTCtext = "20" + (dataReceived[7 + 6] >> 4) + (dataReceived[7 + 6] & 0x0f) + "/" +
                    (dataReceived[7 + 5] >> 4) + (dataReceived[7 + 5] & 0x0f) + "/" +
                    (dataReceived[7 + 4] >> 4) + (dataReceived[7 + 4] & 0x0f) + " " +
                    (dataReceived[7 + 2] >> 4) + (dataReceived[7 + 2] & 0x0f) + ":" +
                    (dataReceived[7 + 1] >> 4) + (dataReceived[7 + 1] & 0x0f) + ":" +
                    (dataReceived[7 + 0] >> 4) + (dataReceived[7 + 0] & 0x0f);
                // Each field byte is split into two nibbles, and each nibble is printed as a
                // decimal number. Index 13 is the year after "20", 12 the month, 11 the day, 9 the
                // hour, 8 the minute and 7 the second. Index 10 is skipped. Example: 0x59 at index
                // 7 gives "59" seconds.
                ReadWriteRTCOK = true;
            }
            return;
        }

        void ReceiveWriteRTC(object theDataTranceiver, DataFrameEventArgs dataFrameInfo)
        {
            byte cmdCode = dataFrameInfo.cmdCode;
            byte[] dataReceived = dataFrameInfo.dataFrame;

            // Any reply of seven or more bytes counts as a successful RTC write.
            if (dataReceived.Length >= (7 + 0))
            {
                ReadWriteRTCOK = true;
            }
            return;
        }


        /// <summary>
        /// Marks the router as disconnected. The status text keeps the serial number written by
        /// ReceiveConfiguration and replaces only the "Connected!" prefix.
        /// </summary>
        void USBError(object theDataTranceiver, DataFrameEventArgs dataFrameInfo)
        {
            // Invoke needs a window handle. Before the handle exists, or after it is gone, the
            // whole update is skipped, including RouterConnectOK.
            if (this.IsHandleCreated)
            {
                RouterConnectOK = false;
                // Invoke blocks the calling thread until the UI thread has applied the change,
                // unlike the BeginInvoke calls elsewhere in this file.
                tabControlMain.Invoke(new System.Action(() =>
                {
                    toolStripStatusLabelGeneral.Text = toolStripStatusLabelGeneral.Text.Replace("Connected!", "Lost Connection!");
                    toolStripStatusLabelGeneral.BackColor = System.Drawing.Color.Red;
                }));

            }
        }


        /// <summary>
        /// Text is added only while the box is visible. From another thread the append is queued
        /// with BeginInvoke; on the UI thread it runs directly.
        /// </summary>
        private void richTextBoxCOMData_AddText(string textToAdd)
        {
            if (richTextBoxCOMData.Visible)
            {
                if (richTextBoxCOMData.InvokeRequired)
                {
                    richTextBoxCOMData.BeginInvoke(new System.Action(() => { richTextBoxCOMData.AppendText(textToAdd); }));
                }
                else
                    richTextBoxCOMData.AppendText(textToAdd);
            }
        }

        /// <summary>
        /// Handles every real-time frame. Exceptions, such as an index error from a frame that is
        /// too short, are caught by the outer handler, and the frame is then dropped without any
        /// effect.
        /// </summary>
        void ReceiveDataFrame(object theDataTranceiver, DataFrameEventArgs dataFrameInfo)
        {
            // startDateTime is set for every frame, before any checks, so it records when the last
            // frame of any kind arrived.
            startDateTime = DateTime.Now;
            // Any frame shows the sensors are heard; a radio channel change waits for this.
            collectCurrentPack_flag = 7;
            try
            {
                // Frames are processed only after setup is finished and while the status table has
                // one row per configured sensor. This keeps the channel indexes used below inside
                // the table.
                if (this.InitializationFinished && this.configurationOK && this.sensorResponseStatus1.GetLength(0) == config.CurrentSensorConfig.Length)
                {
                    byte cmdCode = dataFrameInfo.cmdCode;
                    byte[] dataReceived = dataFrameInfo.dataFrame;
                    richTextBoxCOMData_AddText(BitConverter.ToString(dataReceived).Replace("-", string.Empty) + "\n");
                    UInt16 sensorSNInt16 = 0;
                    // Bytes 5 and 6 hold the sensor serial number and byte 7 the sensor type. Both
                    // are needed to find the channel.
                    DataConverter.Convert16(dataReceived[5], dataReceived[6], ref sensorSNInt16);
                    uint sensorSn = sensorSNInt16;
                    uint sensortype = dataReceived[7];
                    // Returns the configured channel ID, which starts at 1, or 0 if no sensor with
                    // this serial number and type is configured.
                    uint sensorChannelID = GetSensorChannelID(sensorSn, sensortype);
                    bool invalidSensorSn = false;
                    if (sensorChannelID == 0)
                    {
                        invalidSensorSn = true;
                    }
                    else
                    {
                        sensorChannelID = sensorChannelID - 1; //array index = ChanneID-1
                    }
                    // An eight-byte frame with 0x85 at index 3 counts as an empty package. It is
                    // applied to every channel configured with this serial number, whatever the
                    // sensor type.
                    if (dataReceived.Length == 8 && dataReceived[3] == 0x85)//Empty package
                    {
                        string channelIDList = GetSensorChannelIDs(sensorSn);
                        string[] channelIDArray = channelIDList.Split(',');
                        // The ID string ends with a comma, so Split returns an extra empty last
                        // element, which the Length - 1 bound skips. Example: "3,7," splits into
                        // {"3","7",""}, and channel indexes 2 and 6 are handled.
                        for (int i = 0; i < channelIDArray.Length - 1; i++)
                        {
                            sensorChannelID = Convert.ToUInt32(channelIDArray[i]) - 1;
                            this.sensorResponseStatus1[(int)(sensorChannelID), 0] = false;
                            this.sensorResponseStatus2[(int)(sensorChannelID), 0] = true;
                            // The status text shows the count before this package is added to it.
                            receivedatastatus = "Empty package received for channel:" + sensorChannelID.ToString() + "==" + numberofemptypackages[(int)sensorChannelID];
                            numberofemptypackages[(int)sensorChannelID] = numberofemptypackages[(int)sensorChannelID] + 1;
                        }
                    }
                    else if (dataReceived.Length == 21)//Measurtement data package
                    {
                        // Bytes 8 to 11 are reversed before BitConverter.ToSingle reads them. On a
                        // little-endian host this makes byte 8 the most significant byte of the
                        // float.
                        byte[] valueByteArray = new byte[] { dataReceived[11], dataReceived[10], dataReceived[9], dataReceived[8] };

                        UInt32 batteryVoltage = (UInt32)(dataReceived[12] * 256 + dataReceived[13]);
                        UInt32 batteryVoltageMeasurement = (UInt32)(dataReceived[14] * 256 + dataReceived[15]);
                        // The battery level is the measurement as a percentage of the reference
                        // voltage, truncated. Example: 2700 / 3600 * 100 = 75. A zero reference
                        // does not throw here, because this is float division.
                        UInt32 batteryLevel = (UInt32)((float)batteryVoltageMeasurement * 1.0f / (float)batteryVoltage * 100.0f);

                        UInt32 rfpw = dataReceived[16];
                        UInt32 signalStrength = 0;
                        // Lower rfpw values get higher strength scores. Example: rfpw 65 falls in
                        // the 60 to 69 band and gives 50; anything 80 or above gives 10.
                        if (rfpw < 50)	//Sig. Strength > -55dBm (Four bars), Good to very good signal
                            signalStrength = 90;
                        else if (rfpw >= 50 && rfpw < 60)	//-55dBm > Sig. Strength > -60dBm (Three bars) 
                            signalStrength = 70;
                        else if (rfpw >= 60 && rfpw < 70)	//-60dBm > Sig. Strength > -70dBm (Two bars)
                            signalStrength = 50;
                        else if (rfpw >= 70 && rfpw < 80)	//-70dBm > Sig. Strength > -80dBm (One bar)
                            signalStrength = 30;
                        else
                            signalStrength = 10;	//Sig. Strength < -80dBm (No bars), Weak signal at the fringe of network

                        UInt32 noiseLevel = (UInt32)(100 - dataReceived[17]); //Noise Level - unused                    
                        // The cast to sbyte reads the byte as signed, so 0xF6 becomes -10.
                        int innertemperature = (sbyte)(dataReceived[18]);

                        if (!invalidSensorSn)
                        {

                            // Any failure while storing the values is ignored, and the status
                            // flags below are still set for the channel.
                            try
                            {
                                // An accepted measurement resets this channel's empty-package
                                // counter.
                                this.numberofemptypackages[sensorChannelID] = 0; //Start another empty package couting.
                                this.measurements1[sensorChannelID] = config.GetFinalValue(System.BitConverter.ToSingle(valueByteArray, 0), sensorSn, sensortype);
                                this.batteryLevel1[sensorChannelID] = batteryLevel;
                                this.signalStrenth1[sensorChannelID] = signalStrength;
                                this.innertemperature1[sensorChannelID] = innertemperature;
                                sensorTypeReturned1[sensorChannelID] = sensortype;
                            }
                            catch (Exception ex)
                            {

                            }
                            // A data package sets both columns in both tables. An empty package
                            // sets only column 0: true in sensorResponseStatus2 and false in
                            // sensorResponseStatus1.
                            this.sensorResponseStatus2[(int)(sensorChannelID), 0] = true;
                            this.sensorResponseStatus2[(int)(sensorChannelID), 1] = true;
                            this.sensorResponseStatus1[(int)(sensorChannelID), 0] = true;
                            this.sensorResponseStatus1[(int)(sensorChannelID), 1] = true;

                            receivedatastatus = "Data package received for channel:" + sensorChannelID.ToString();
                        }
                        else //Try to read it with without the sen type
                        {
                            // If the serial number and type did not match, this second lookup uses
                            // only the serial number. Even when it finds a channel, only the
                            // returned type is recorded; the measurement itself is not stored.
                            sensorChannelID = GetSensorChannelIDWithoutType(sensorSn, previousPacketSensorSN, sensortype);
                            invalidSensorSn = false;
                            if (sensorChannelID == 0)
                            {
                                invalidSensorSn = true;
                            }
                            else
                            {
                                sensorChannelID = sensorChannelID - 1; //array index = ChanneID-1
                            }
                            if (!invalidSensorSn)
                                sensorTypeReturned1[sensorChannelID] = sensortype;
                        }
                    }
                    // This is updated for every frame that passes the guard, empty packages
                    // included. GetSensorChannelIDWithoutType compares against it on the next
                    // frame.
                    previousPacketSensorSN = sensorSn;
                    this.RealTimeDataFrames = this.measurements1;
                    // Real-time data counts as ready only once every row has column 1 set in
                    // sensorResponseStatus2, and only a data package sets column 1. Example: with
                    // three channels, RealtimeDataReady stays false until all three have sent a
                    // measurement frame.
                    if (IsAlltrue(this.sensorResponseStatus2, 1))
                    {
                        this.RealtimeDataReady = true;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns true if every row is true in the given column, and also for a table with no
        /// rows. It stops at the first false.
        /// </summary>
        private bool IsAlltrue(bool[,] sResponseStatus, uint columnnum)
        {
            bool retval = true;
            for (int i = 0; i < sResponseStatus.GetLength(0); i++)
            {
                if (!sResponseStatus[i, columnnum])
                {
                    retval = false;
                    break;
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns true if no row is true in the given column, and also for a table with no rows.
        /// </summary>
        private bool IsAllfalse(bool[,] sResponseStatus, uint columnnum)
        {
            bool retval = true;

            for (int i = 0; i < sResponseStatus.GetLength(0); i++)
            {
                if (sResponseStatus[i, columnnum] == true)
                {
                    retval = false;
                    break;
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns false as soon as any row has both columns false. A row counts as answered if
        /// either column is true.
        /// </summary>
        private bool IsAllPacketsReceived(bool[,] sResponseStatus)
        {
            bool retval = true;

            for (int i = 0; i < sResponseStatus.GetLength(0); i++)
            {
                if (sResponseStatus[i, 0] == false && sResponseStatus[i, 1] == false)
                {
                    retval = false;
                    break;
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns the 1-based position of the first match. When nothing matches, the loop runs to
        /// the end and returns the list length. Example: with {"A","B","C"}, "B" gives 2, while
        /// both "Z" and "C" give 3. An empty list gives 0.
        /// </summary>
        private uint GetSensorType(string sensorTypeString, string[] sensorTypeList)
        {
            uint index = 0;
            foreach (string type in sensorTypeList)
            {
                index++;
                if (type == sensorTypeString)
                {
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Unit names are compared without regard to case. The pressure list is checked first, then
        /// the temperature list. Any unit in neither list stays SENSOR_TYPE_FLOW, whether or not it
        /// is in flowUnitList. Example: "PSIG" gives pressure, and an unknown "xyz" gives flow.
        /// </summary>
        internal static uint GetSensorType(string unitName)
        {
            string[] pressureUnitList = new string[] { "psi", "kPa", "MPa", "bar", "kPaa", "kPag", "psia", "psig", "barg", "bara" };
            string[] temperatureUnitList = new string[] { "degC", "degF" };
            string[] flowUnitList = new string[] { "GPH", "GPM", "GPS", "BPD", "BPH", "BPM", "BPS", "F3/D", "F3/H", "F3/M", "F3/S", "M3/D", "M3/H", "M3/M", "M3/S", "GPD", "Pulse", "GPM", "LPM", "M3M", "F3M", "BPM", "kg/s" };
            uint sensorType = Sensor.SENSOR_TYPE_FLOW;

            foreach (string UnitType in pressureUnitList)
            {
                if (string.Compare(UnitType, unitName, true) == 0)
                {
                    sensorType = Sensor.SENSOR_TYPE_PRESSURE;
                    break;
                }
            }
            if (sensorType == Sensor.SENSOR_TYPE_FLOW)
            {
                foreach (string UnitType in temperatureUnitList)
                {
                    if (string.Compare(UnitType, unitName, true) == 0)
                    {
                        sensorType = Sensor.SENSOR_TYPE_TEMPERATURE;
                        break;
                    }
                }

                if (sensorType == Sensor.SENSOR_TYPE_FLOW)
                {
                    foreach (string UnitType in flowUnitList)
                    {
                        if (string.Compare(UnitType, unitName, true) == 0)
                        {
                            sensorType = Sensor.SENSOR_TYPE_FLOW;
                            break;
                        }
                    }
                }
            }
            return sensorType;
        }

        //1 pressure, 2 temperature, 3 flowrate, 4 P+T, 5 pressure(quartz)
        private string GetUnitNamePressure(uint sensortype, int pressureoffset)
        {
            // Pressure units get "g" added when pressureoffset is 1, and "a" for any other value.
            // Example: "psi" with offset 1 becomes "psig". Temperature and flow units get no
            // suffix.
            string unitName;
            switch (sensortype)
            {
                case Sensor.SENSOR_TYPE_PRESSURE:
                case Sensor.SENSOR_TYPE_PRESSURE_QUARTZ:
                    if (pressureoffset == 1)
                        unitName = config.PressureUnits[config.CurrentSysSettings.PressureUnit] + "g";
                    else
                        unitName = config.PressureUnits[config.CurrentSysSettings.PressureUnit] + "a";
                    break;
                case Sensor.SENSOR_TYPE_TEMPERATURE:
                    unitName = config.TemperatureUnits[config.CurrentSysSettings.TemperatureUnit];
                    break;
                case Sensor.SENSOR_TYPE_FLOW:
                    unitName = config.FlowrateUnits[config.CurrentSysSettings.FlowUnit];
                    break;
                case Sensor.SENSOR_TYPE_PRESSURE_TEMPERATURE:
                    if (pressureoffset == 1)
                        unitName = config.PressureUnits[config.CurrentSysSettings.PressureUnit] + "g";
                    else
                        unitName = config.PressureUnits[config.CurrentSysSettings.PressureUnit] + "a";
                    break;
                default:
                    unitName = "unkown";
                    break;
            }
            return unitName;
        }

        //1 pressure, 2 temperature, 3 flowrate, 4 P+T, 5 pressure(quartz)
        private string GetUnitName(uint sensortype)
        {
            // Looks up the currently selected unit for each type family with no suffix. P+T and
            // quartz pressure both use the pressure unit.
            string unitName;
            switch (sensortype)
            {
                case Sensor.SENSOR_TYPE_PRESSURE:
                case Sensor.SENSOR_TYPE_PRESSURE_QUARTZ:
                    unitName = config.PressureUnits[config.CurrentSysSettings.PressureUnit];
                    break;
                case Sensor.SENSOR_TYPE_TEMPERATURE:
                    unitName = config.TemperatureUnits[config.CurrentSysSettings.TemperatureUnit];
                    break;
                case Sensor.SENSOR_TYPE_FLOW:
                    unitName = config.FlowrateUnits[config.CurrentSysSettings.FlowUnit];
                    break;
                case Sensor.SENSOR_TYPE_PRESSURE_TEMPERATURE:
                    unitName = config.PressureUnits[config.CurrentSysSettings.PressureUnit];
                    break;
                default:
                    unitName = "unkown";
                    break;
            }
            return unitName;
        }


        /// <summary>
        /// The id is the combo box index plus one, so no selection (index -1) and an unknown sensor
        /// type both give 0.
        /// </summary>
        private uint GetUnitId(uint sensortype)
        {
            int unitId = 0;
            switch (sensortype)
            {
                case Sensor.SENSOR_TYPE_PRESSURE:
                case Sensor.SENSOR_TYPE_PRESSURE_QUARTZ:
                    unitId = comboBoxPressureUnit.SelectedIndex + 1;
                    break;
                case Sensor.SENSOR_TYPE_TEMPERATURE:
                    unitId = comboBoxTemperatureUnit.SelectedIndex + 1;
                    break;
                case Sensor.SENSOR_TYPE_FLOW:
                    unitId = comboBoxFlowrateUnit.SelectedIndex + 1;
                    break;
                case Sensor.SENSOR_TYPE_PRESSURE_TEMPERATURE:
                    unitId = comboBoxPressureUnit.SelectedIndex + 1;
                    break;
            }
            return (uint)unitId;
        }


        /// <summary>
        /// Searches the pressure, then temperature, then flow unit lists and returns the 1-based
        /// position in the first list that contains the name. Ids from different lists overlap; for
        /// example, the first entry of any list gives 1. A name that is in no list gives 0.
        /// </summary>
        private uint GetUnitId(string unitName)
        {
            int unitId = 0;

            for (int i = 0; i < config.PressureUnits.Length; i++)
            {
                if (config.PressureUnits[i] == unitName)
                {
                    unitId = i + 1;
                    break;
                }
            }

            if (unitId == 0)
            {
                for (int i = 0; i < config.TemperatureUnits.Length; i++)
                {
                    if (config.TemperatureUnits[i] == unitName)
                    {
                        unitId = i + 1;
                        break;
                    }
                }
            }

            if (unitId == 0)
            {
                for (int i = 0; i < config.FlowrateUnits.Length; i++)
                {
                    if (config.FlowrateUnits[i] == unitName)
                    {
                        unitId = i + 1;
                        break;
                    }
                }
            }

            return (uint)unitId;
        }

        private string[] GetUnitSet(string[] unitList)
        {
            // A first entry longer than one character means the list is returned unchanged.
            // Otherwise a three-entry set is built in the order pressure, temperature, flow. An
            // empty array throws here.
            if (unitList[0].Length > 1)
            {
                return unitList;
            }
            else
            {
                string[] retUnitList = new string[] { "psi", "degC", "GPM" };

                // Each input entry is checked against all three config lists. Slots that never
                // match keep the defaults above, and a later match replaces an earlier one in the
                // same slot.
                for (int i = 0; i < unitList.Length; i++)
                {
                    for (int j = 0; j < config.PressureUnits.Length; j++)
                    {
                        if (unitList[i] == config.PressureUnits[j])
                        {
                            retUnitList[0] = config.PressureUnits[j];
                            break;
                        }
                    }

                    for (int j = 0; j < config.TemperatureUnits.Length; j++)
                    {
                        if (unitList[i] == config.TemperatureUnits[j])
                        {
                            retUnitList[1] = config.TemperatureUnits[j];
                            break;
                        }
                    }

                    for (int j = 0; j < config.FlowrateUnits.Length; j++)
                    {
                        if (unitList[i] == config.FlowrateUnits[j])
                        {
                            retUnitList[2] = config.FlowrateUnits[j];
                            break;
                        }
                    }
                }

                return retUnitList;
            }
        }

        /// <summary>
        /// These names are the same strings that ValidateInputValues accepts in the type column. An
        /// unknown code gives an empty string.
        /// </summary>
        private string GetSensorTypeName(uint sensortype)
        {
            string sensortypename = "";
            switch (sensortype)
            {
                case Sensor.SENSOR_TYPE_PRESSURE:
                    sensortypename = "Pressure";
                    break;
                case Sensor.SENSOR_TYPE_TEMPERATURE:
                    sensortypename = "Temperature";
                    break;
                case Sensor.SENSOR_TYPE_FLOW:
                    sensortypename = "Flowrate";
                    break;
                case Sensor.SENSOR_TYPE_PRESSURE_TEMPERATURE:
                    sensortypename = "P+T";
                    break;
                case Sensor.SENSOR_TYPE_PRESSURE_QUARTZ:
                    sensortypename = "Pressure(Quartz)";
                    break;
            }
            return sensortypename;
        }


        /// <summary>
        /// Counts how many group numbers from 0 to maxChannelCount - 1 are used by at least one
        /// sensor or equation entry. Example: sensor groups {0,0,2} and equation group {2} give 2.
        /// Groups at or above maxChannelCount are not counted, and the result is never less than 1.
        /// </summary>
        private uint GetTotalGroupNumber()
        {
            uint groupCount = 0;
            for (uint groupNumber = 0; groupNumber < (uint)maxChannelCount; groupNumber++)
            {
                for (int i = 0; i < Math.Max(config.CurrentSensorConfig.Length, config.CurrentEquationConfig.Length); i++)
                {
                    if ((i < config.CurrentSensorConfig.Length && config.CurrentSensorConfig[i].groupNumber == groupNumber || i < config.CurrentEquationConfig.Length && config.CurrentEquationConfig[i].groupNumber == groupNumber))
                    {
                        groupCount++;
                        break;
                    }
                }
            }

            if (groupCount == 0)
                groupCount = 1;
            return groupCount;
        }

        /// <summary>
        /// Returns the channel ID of the first entry whose serial number matches and whose type
        /// either matches or is pressure when the frame reports P+T. If nothing matches, it returns
        /// 0.
        /// </summary>
        private uint GetSensorChannelID(uint sensorSn, uint sensortype)
        {
            uint sensorchannelID = 0;

            for (int i = 0; i < config.CurrentSensorConfig.Length; i++)
            {
                if (config.CurrentSensorConfig[i].sensorSN == sensorSn)
                {
                    if (config.CurrentSensorConfig[i].sensorType == sensortype || (sensortype == Sensor.SENSOR_TYPE_PRESSURE_TEMPERATURE && config.CurrentSensorConfig[i].sensorType == Sensor.SENSOR_TYPE_PRESSURE))
                    {
                        sensorchannelID = config.CurrentSensorConfig[i].channelID;
                        break;
                    }
                }
            }
            return sensorchannelID;
        }

        /// <summary>
        /// Lists the channel ID of every entry with this serial number, each followed by a comma.
        /// Example: "3,7,". If there is no match, the result is an empty string.
        /// </summary>
        private string GetSensorChannelIDs(uint sensorSn)
        {
            string sensorchannelIDs = "";
            uint sensorchannelID = 0;

            for (int i = 0; i < config.CurrentSensorConfig.Length; i++)
            {
                if (config.CurrentSensorConfig[i].sensorSN == sensorSn)
                {
                    sensorchannelID = config.CurrentSensorConfig[i].channelID;
                    sensorchannelIDs = sensorchannelIDs + sensorchannelID.ToString() + ",";
                }
            }
            return sensorchannelIDs;
        }


        private uint GetSensorChannelIDWithoutType(uint sensorSn, uint previousPacketSensorSN, uint sensortype)
        {
            uint sensorchannelID = 0;

            for (int i = 0; i < config.CurrentSensorConfig.Length; i++)
            {
                if (config.CurrentSensorConfig[i].sensorSN == sensorSn)
                {
                    // Accepts the entry in every case but one: a temperature frame, a
                    // pressure-configured entry, and a previous frame from this same serial
                    // number. Example: a pressure frame followed by a temperature frame from the
                    // same sensor is not mapped to the pressure channel.
                    if (sensortype != Sensor.SENSOR_TYPE_TEMPERATURE || (sensortype == Sensor.SENSOR_TYPE_TEMPERATURE && config.CurrentSensorConfig[i].sensorType != Sensor.SENSOR_TYPE_PRESSURE) || (sensortype == Sensor.SENSOR_TYPE_TEMPERATURE && config.CurrentSensorConfig[i].sensorType == Sensor.SENSOR_TYPE_PRESSURE && previousPacketSensorSN != sensorSn))
                    {
                        sensorchannelID = config.CurrentSensorConfig[i].channelID;
                        break;
                    }
                }
            }
            return sensorchannelID;
        }

        #endregion

        #region Sensor program related

        private bool ValidateInputValues()
        {
            //validate Sensor SN
            for (int i = 0; i < dataGridViewSensorSettings.Rows.Count; i++)
            {
                try
                {
                    // A missing cell throws on ToString and is reported through the catch. Serial
                    // numbers must be between 1 and 65535, so they fit the two-byte serial in the
                    // frames.
                    uint i_sensorSN = uint.Parse(dataGridViewSensorSettings.Rows[i].Cells[1].Value.ToString());
                    if (i_sensorSN > 65535 || i_sensorSN < 1)
                    {
                        dataGridViewSensorSettings.Rows[i].Selected = true;
                        MessageBox.Show("One or more Sensor SN are not set or invalid.\n Please double check all input values");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    dataGridViewSensorSettings.Rows[i].Selected = true;
                    MessageBox.Show("One or more values are not set or invalid.\n Please double check all input values");
                    return false;
                }
            }

            //validate Sensor Type
            for (int i = 0; i < dataGridViewSensorSettings.Rows.Count; i++)
            {
                try
                {
                    // The accepted names are the ones GetSensorTypeName returns.
                    string f_sensorType = dataGridViewSensorSettings.Rows[i].Cells[2].Value.ToString();
                    if (f_sensorType != "Pressure" && f_sensorType != "Temperature" && f_sensorType != "Flowrate" && f_sensorType != "P+T" && f_sensorType != "Pressure(Quartz)")
                    {
                        dataGridViewSensorSettings.Rows[i].Selected = true;
                        MessageBox.Show("One or more Sensor Type are not set or invalid.\n Please double check all input values");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    dataGridViewSensorSettings.Rows[i].Selected = true;
                    MessageBox.Show("One or more Sensor Type are not set or invalid.\n Please double check all input values");
                    return false;
                }
            }

            //validate Sensor Kfactor for FlowRate 
            for (int i = 0; i < dataGridViewSensorSettings.Rows.Count; i++)
            {
                try
                {
                    string f_sensorType = dataGridViewSensorSettings.Rows[i].Cells[2].Value.ToString();
                    if (f_sensorType == "Flowrate")
                    {
                        // Flowrate rows need a K-factor above 0. For every other type, the cell is
                        // set to 1.
                        float kfactorInput = float.Parse(dataGridViewSensorSettings.Rows[i].Cells[3].Value.ToString());
                        if (kfactorInput <= 0)
                        {
                            dataGridViewSensorSettings.Rows[i].Selected = true;
                            MessageBox.Show("One or more Flowrate Sensors have invalid K-factor.\n Please double check all input values");
                            return false;
                        }
                    }
                    else
                    {
                        dataGridViewSensorSettings.Rows[i].Cells[3].Value = 1;
                    }
                }
                catch (Exception ex)
                {
                    dataGridViewSensorSettings.Rows[i].Selected = true;
                    MessageBox.Show("One or more Flowrate Sensors have invalid K-factors.\n Please double check all input values");
                    return false;
                }
            }

            //check graph section select rows
            for (int i = 0; i < dataGridViewSensorSettings.Rows.Count; i++)
            {
                try
                {
                    string graphname = dataGridViewSensorSettings.Rows[i].Cells[4].Value.ToString();
                    if (graphname.Length == 0)//json doesn't check it
                    {
                        dataGridViewSensorSettings.Rows[i].Selected = true;
                        MessageBox.Show("Please input Name on Graph at row " + i);
                        return false;
                    }

                    // Starts at j = i and skips i itself, so each pair of equal names is reported
                    // once. Answering Yes continues the check; answering No stops validation.
                    for (int j = i; j < dataGridViewSensorSettings.Rows.Count; j++)
                    {
                        if (i != j && (graphname == dataGridViewSensorSettings.Rows[j].Cells[4].Value.ToString()))
                        {
                            dataGridViewSensorSettings.Rows[j].Selected = true;
                            DialogResult result = MessageBox.Show("Name on Graph at row " + j + " and row " + i + " are the same.\n\nDo you want to continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                            if (result == DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }

                    // The display-name column is checked for empty or duplicate names only for the
                    // SYSTEM tool type.
                    if (toolType == TOOL_TYPE.SYSTEM)//need to check if there is any duplicated for <Name on Display>
                    {
                        graphname = dataGridViewSensorSettings.Rows[i].Cells[5].Value.ToString();
                        if (graphname.Length == 0)//json doesn't check it
                        {
                            dataGridViewSensorSettings.Rows[i].Selected = true;
                            MessageBox.Show("Please input Name on Display at row " + i);
                            return false;
                        }

                        for (int j = i; j < dataGridViewSensorSettings.Rows.Count; j++)
                        {
                            if (i != j && (graphname == dataGridViewSensorSettings.Rows[j].Cells[5].Value.ToString()))
                            {
                                dataGridViewSensorSettings.Rows[j].Selected = true;
                                DialogResult result = MessageBox.Show("Name on Display at row " + j + " and row " + i + " are the same.\n\nDo you want to continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                if (result == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    dataGridViewSensorSettings.Rows[i].Selected = true;
                    MessageBox.Show("One or more channel name values are not set or invalid.\n Please double check all selected channel names");
                    return false;
                }
            }

            //check display section select rows
            if (toolType == TOOL_TYPE.SYSTEM)//toolType == 1 means PPS33LR Gateway, no need to check this if above BRIDEVEX
            {
                for (int i = 0; i < dataGridViewSensorSettings.Rows.Count; i++)
                {
                    try
                    {
                        string displayname = dataGridViewSensorSettings.Rows[i].Cells[5].Value.ToString();
                        if (displayname.Length == 0)//json doesn't check it
                        {
                            dataGridViewSensorSettings.Rows[i].Selected = true;
                            MessageBox.Show("Please input channel name on display");
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        dataGridViewSensorSettings.Rows[i].Selected = true;
                        MessageBox.Show("One or more channel name  on display values are not set or invalid.\n Please double check all selected channel name on display");
                        return false;
                    }
                }
            }

            //check group number
            for (int i = 0; i < dataGridViewSensorSettings.Rows.Count; i++)
            {
                try
                {
                    // Negative or non-numeric text fails uint.Parse and is reported through the
                    // catch. Values above the row count are rejected, while 0 is accepted.
                    uint groupnumber = uint.Parse(dataGridViewSensorSettings.Rows[i].Cells[6].Value.ToString());
                    if (groupnumber > dataGridViewSensorSettings.Rows.Count)
                    {
                        dataGridViewSensorSettings.Rows[i].Selected = true;
                        MessageBox.Show("Group Numbers must be consecutive.\n Please double check all selected group numbers");
                        return false;
                    }

                }
                catch (Exception ex)
                {
                    dataGridViewSensorSettings.Rows[i].Selected = true;
                    MessageBox.Show("One or more group number values are not set or invalid.\n Please double check all selected group numbers");
                    return false;
                }
            }

            //validate Sensor Alarms
            // The equations' flags follow the sensors' flags, as their values do in UpdateAlarmStatus.
            HighAlarmActive = new bool[dataGridViewSensorSettings.Rows.Count + dataGridViewEquationSettings.Rows.Count];
            // Both arrays are rebuilt with one slot per sensor row and equation row, so flags from
            // an earlier validation do not carry over.
            LowAlarmActive = new bool[dataGridViewSensorSettings.Rows.Count + dataGridViewEquationSettings.Rows.Count];
            for (int i = 0; i < dataGridViewSensorSettings.Rows.Count; i++)
            {
                try
                {
                    float theLowAlarm, theHighAlarm;
                    // Cell 8 is read into theLowAlarm and cell 7 into theHighAlarm. The row fails
                    // when cell 8 is below cell 7. If either cell is not a number, the comparison
                    // is skipped.
                    if (float.TryParse(dataGridViewSensorSettings.Rows[i].Cells[8].Value.ToString(), out theLowAlarm) && float.TryParse(dataGridViewSensorSettings.Rows[i].Cells[7].Value.ToString(), out theHighAlarm))
                    {
                        if (theLowAlarm < theHighAlarm)
                        {
                            dataGridViewSensorSettings.Rows[i].Selected = true;
                            MessageBox.Show(" Alarm 1 value (" + dataGridViewSensorSettings.Rows[i].Cells[7].Value.ToString() + ") cannot be greater than Alarm 2 value (" + dataGridViewSensorSettings.Rows[i].Cells[8].Value.ToString() + ").");
                            return false;
                        }
                    }
                    // LowAlarmActive follows whether cell 7 has a value and HighAlarmActive
                    // whether cell 8 does. If a null cell throws above, the empty catch leaves
                    // both flags false for that row.
                    LowAlarmActive[i] = dataGridViewSensorSettings.Rows[i].Cells[7].Value != null;
                    HighAlarmActive[i] = dataGridViewSensorSettings.Rows[i].Cells[8].Value != null;
                }
                catch { }
            }

            //validate Equation Row Selections
            for (int i = 0; i < dataGridViewEquationSettings.Rows.Count; i++)
            {
                try
                {
                    // The equation's group number must not be larger than the number of sensor
                    // rows.
                    uint groupNumber = uint.Parse(dataGridViewEquationSettings.Rows[i].Cells[1].Value.ToString());
                    if (groupNumber > dataGridViewSensorSettings.Rows.Count)
                    {
                        dataGridViewEquationSettings.Rows[i].Selected = true;
                        MessageBox.Show("One or more derivative equation sensor selections are not set or invalid.\n Please double check all input values");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    dataGridViewEquationSettings.Rows[i].Selected = true;
                    MessageBox.Show("One or more values are not set or invalid.\n Please double check all input values");
                    return false;
                }
            }

            //validate Equation Row Window Length
            for (int i = 0; i < dataGridViewEquationSettings.Rows.Count; i++)
            {
                try
                {
                    // Because the value is unsigned, only 0 fails this test. Negative text is
                    // caught as a parse failure.
                    uint windowlength = uint.Parse(dataGridViewEquationSettings.Rows[i].Cells[3].Value.ToString());
                    if (windowlength <= 0)
                    {
                        dataGridViewEquationSettings.Rows[i].Selected = true;
                        MessageBox.Show("One or more derivative equation window lengths are not set or invalid.\n Please double check all input values");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    dataGridViewEquationSettings.Rows[i].Selected = true;
                    MessageBox.Show("One or more values are not set or invalid.\n Please double check all input values");
                    return false;
                }
            }

            //validate Equation Alarms
            for (int i = 0; i < dataGridViewEquationSettings.Rows.Count; i++)
            {
                try
                {
                    float theLowAlarmeq, theHighAlarmeq;
                    // Cell 7 is read into theLowAlarmeq and cell 6 into theHighAlarmeq. The row
                    // fails unless cell 7 is strictly greater than cell 6.
                    if (float.TryParse(dataGridViewEquationSettings.Rows[i].Cells[7].Value.ToString(), out theLowAlarmeq) && float.TryParse(dataGridViewEquationSettings.Rows[i].Cells[6].Value.ToString(), out theHighAlarmeq))
                    {
                        if (theLowAlarmeq <= theHighAlarmeq)
                        {
                            dataGridViewEquationSettings.Rows[i].Selected = true;
                            MessageBox.Show("Derivative low alarm value (" + dataGridViewEquationSettings.Rows[i].Cells[6].Value.ToString() + ") must be lower than high alarm value (" + dataGridViewEquationSettings.Rows[i].Cells[7].Value.ToString() + ").");
                            return false;
                        }
                    }
                    // Equation flags are stored after the sensor rows, at index sensor row count +
                    // i.
                    if (dataGridViewEquationSettings.Rows[i].Cells[7].Value != null)
                    {
                        HighAlarmActive[dataGridViewSensorSettings.Rows.Count + i] = true;
                    }
                }
                catch { }
            }
            return true;
        }
        #endregion
    }
}
