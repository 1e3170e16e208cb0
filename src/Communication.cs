namespace SolvaTo
{
    #region References
    using FTD2XX_NET;
    #endregion

    /// <summary>
    /// The USB link to the router through the FTDI D2XX driver. The receive thread and the UI
    /// thread both call it, so each call holds the lock.
    /// </summary>
    class Communication
    {
        private const uint BAUD_RATE = 115200;
        private const uint READ_TIMEOUT_MS = 1000;
        private const uint WRITE_TIMEOUT_MS = 1000;

        private readonly FTDI ftdi = new FTDI();
        private readonly object sync = new object();

        /// <summary>Opens the first device the driver lists and gives its USB serial number.</summary>
        public bool ConnectRouterDevice(out string usbSN)
        {
            usbSN = string.Empty;
            uint count = 0;
            lock (sync)
            {
                if (ftdi.GetNumberOfDevices(ref count) != FTDI.FT_STATUS.FT_OK || count == 0)
                    return false;
                FTDI.FT_DEVICE_INFO_NODE[] devices = new FTDI.FT_DEVICE_INFO_NODE[count];
                if (ftdi.GetDeviceList(devices) != FTDI.FT_STATUS.FT_OK || devices[0] == null)
                    return false;
                usbSN = devices[0].SerialNumber;
            }
            return OpenBySerialNumber(usbSN);
        }

        public bool OpenBySerialNumber(string usbSN)
        {
            lock (sync)
            {
                if (ftdi.OpenBySerialNumber(usbSN) != FTDI.FT_STATUS.FT_OK)
                    return false;
                return ftdi.SetBaudRate(BAUD_RATE) == FTDI.FT_STATUS.FT_OK
                    && ftdi.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTDI.FT_PARITY.FT_PARITY_NONE) == FTDI.FT_STATUS.FT_OK
                    && ftdi.SetTimeouts(READ_TIMEOUT_MS, WRITE_TIMEOUT_MS) == FTDI.FT_STATUS.FT_OK;
            }
        }

        /// <summary>Bytes waiting in the receive queue; 0 when there are none or the read fails.</summary>
        public uint GetRxBytesAvailable()
        {
            uint available = 0;
            lock (sync)
            {
                if (ftdi.GetRxBytesAvailable(ref available) != FTDI.FT_STATUS.FT_OK)
                    available = 0;
            }
            return available;
        }

        /// <summary>
        /// Fills the buffer and shrinks it to what was read. False when the device is closed or the
        /// driver reports an error.
        /// </summary>
        public bool ReceiveData(ref byte[] buffer)
        {
            uint read = 0;
            lock (sync)
            {
                if (!ftdi.IsOpen)
                    return false;
                uint available = 0;
                if (ftdi.GetRxBytesAvailable(ref available) != FTDI.FT_STATUS.FT_OK)
                    return false;
                uint wanted = System.Math.Min(available, (uint)buffer.Length);
                if (wanted > 0 && ftdi.Read(buffer, wanted, ref read) != FTDI.FT_STATUS.FT_OK)
                    return false;
            }
            System.Array.Resize(ref buffer, (int)read);
            return true;
        }

        /// <summary>Writes the first length bytes and returns how many were written.</summary>
        public uint SendData(byte[] data, int length)
        {
            uint written = 0;
            lock (sync)
            {
                if (ftdi.Write(data, length, ref written) != FTDI.FT_STATUS.FT_OK)
                    return 0;
            }
            return written;
        }

        public void CloseUSBDevice()
        {
            lock (sync)
            {
                ftdi.Close();
            }
        }
    }
}
