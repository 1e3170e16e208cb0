// Stand-in for the FTDI D2XX managed wrapper (FTD2XX_NET.FTDI). It has no USB: the one "device" it
// lists is reached over TCP at 127.0.0.1 on the port in the environment variable
// FTDI_STANDIN_PORT. With the variable unset it lists no device. Only the members the program
// calls are here.
using System;
using System.Net.Sockets;

namespace FTD2XX_NET
{
    public class FTDI
    {
        /// <summary>
        /// This stub leaves out members 5 to 17 of the library's FT_STATUS. The members it keeps
        /// hold the library's values, so FT_OTHER_ERROR stays 18.
        /// </summary>
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_OTHER_ERROR = 18
        }

        public class FT_DATA_BITS { public const byte FT_BITS_8 = 8; }
        public class FT_STOP_BITS { public const byte FT_STOP_BITS_1 = 0; }
        public class FT_PARITY { public const byte FT_PARITY_NONE = 0; }

        public class FT_DEVICE_INFO_NODE
        {
            public string SerialNumber;
            public string Description;
        }

        private const string PortVariable = "FTDI_STANDIN_PORT";
        private TcpClient client;
        private NetworkStream stream;

        public bool IsOpen
        {
            get { return client != null && client.Connected; }
        }

        private static int Port()
        {
            int port;
            return int.TryParse(Environment.GetEnvironmentVariable(PortVariable), out port) ? port : 0;
        }

        private static string SerialOf(int port)
        {
            return "TCP" + port;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = Port() > 0 ? 1u : 0u;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            int port = Port();
            if (port == 0)
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            if (devicelist.Length > 0)
                devicelist[0] = new FT_DEVICE_INFO_NODE { SerialNumber = SerialOf(port), Description = "Device stand-in on 127.0.0.1:" + port };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            int port = Port();
            if (port == 0 || serialnumber != SerialOf(port))
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            try
            {
                client = new TcpClient();
                client.Connect("127.0.0.1", port);
                client.NoDelay = true;
                stream = client.GetStream();
                return FT_STATUS.FT_OK;
            }
            catch (SocketException)
            {
                client = null;
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
        }

        // Line settings mean nothing over TCP; they are accepted once the device is open.
        public FT_STATUS SetBaudRate(uint BaudRate)
        {
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS SetDataCharacteristics(byte DataBits, byte StopBits, byte Parity)
        {
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
        {
            if (!IsOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            client.ReceiveTimeout = (int)ReadTimeout;
            client.SendTimeout = (int)WriteTimeout;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Bytes waiting to be read. A peer that closed the connection shows as an I/O error, as a
        /// device pulled from the USB port does.
        /// </summary>
        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            RxQueue = 0;
            if (!IsOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                Socket socket = client.Client;
                if (socket.Available == 0 && socket.Poll(0, SelectMode.SelectRead))
                    return FT_STATUS.FT_IO_ERROR;
                RxQueue = (uint)socket.Available;
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            if (!IsOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                // This stub blocks until every requested byte has arrived. When the receive
                // timeout runs out, the socket throws and the catch returns FT_IO_ERROR, with
                // numBytesRead still counting the bytes already copied. The library's Read instead
                // returns FT_OK with fewer bytes than asked when its timeout expires.
                while (numBytesRead < numBytesToRead)
                {
                    int n = stream.Read(dataBuffer, (int)numBytesRead, (int)(numBytesToRead - numBytesRead));
                    if (n == 0)
                        return FT_STATUS.FT_IO_ERROR;
                    numBytesRead += (uint)n;
                }
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            if (!IsOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                stream.Write(dataBuffer, 0, numBytesToWrite);
                numBytesWritten = (uint)numBytesToWrite;
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS Close()
        {
            if (client != null)
                client.Close();
            client = null;
            stream = null;
            return FT_STATUS.FT_OK;
        }
    }
}
