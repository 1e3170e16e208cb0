namespace SingleInstance
{
    #region Reference
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Windows.Forms;
    #endregion

    #region SingleApplication
    /// <summary>
    /// Runs the main form only if no other instance runs for the same user. The lock is a
    /// listener on a loopback port derived from the user name, held for the life of the program.
    /// </summary>
    public static class SingleApplication
    {
        private const int BasePort = 49152;
        private const int PortRange = 16384;

        /// <summary>
        /// Calls Application.Run(form) when this is the only instance; otherwise disposes the
        /// form and returns without showing it.
        /// </summary>
        public static void Run(Form form)
        {
            TcpListener instanceLock = new TcpListener(IPAddress.Loopback, GetUserPort());
            try
            {
                instanceLock.Start();
            }
            catch (SocketException)
            {
                // The port is taken, so another instance of this user already runs.
                form.Dispose();
                return;
            }
            try
            {
                Application.Run(form);
            }
            finally
            {
                instanceLock.Stop();
            }
        }

        /// <summary>A port fixed for the user: the same in every process, unlike string.GetHashCode.</summary>
        private static int GetUserPort()
        {
            int hash = 0;
            foreach (char c in Environment.UserName)
                hash = unchecked(hash * 31 + c);
            return BasePort + (hash & int.MaxValue) % PortRange;
        }
    }
    #endregion
}
