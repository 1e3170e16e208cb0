/*
 * Provides the far ends the tests talk to. DevicePeer is an in-process loopback listener that a
 * test drives byte by byte. StandIn launches DeviceStandIn.exe under mono with a device
 * description file. Both publish their loopback port in the FTDI_STANDIN_PORT environment variable
 * and clear it on Dispose. So each must be created before the code that connects, and only one may
 * be alive at a time. Wait.For polls a condition for the asynchronous results both produce.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Linq;

// The tests share the FTDI_STANDIN_PORT variable and one UI thread, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SolvaTo.Tests
{
    /// <summary>
    /// Plays the device at the other end of the FTDI stand-in: a loopback listener whose port goes
    /// into FTDI_STANDIN_PORT, taking one connection.
    /// </summary>
    sealed class DevicePeer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; the real port is read back from LocalEndpoint
        /// after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        TcpClient client;

        public DevicePeer()
        {
            listener.Start();
            Environment.SetEnvironmentVariable("FTDI_STANDIN_PORT", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
        }

        public NetworkStream Stream
        {
            get
            {
                // The connection is accepted lazily on first use, blocking until the client
                // connects; only one client is ever taken.
                if (client == null)
                {
                    client = listener.AcceptTcpClient();
                    // A 5 s receive timeout makes Receive throw instead of hanging when the other
                    // side stays silent.
                    client.ReceiveTimeout = 5000;
                }
                return client.GetStream();
            }
        }

        public void Send(params byte[] bytes)
        {
            Stream.Write(bytes, 0, bytes.Length);
            Stream.Flush();
        }

        public byte[] Receive(int count)
        {
            byte[] b = new byte[count];
            int got = 0;
            while (got < count)
            {
                // Read may return fewer bytes than asked for, so the loop goes on until count
                // bytes have arrived; a return of 0 means the other side closed.
                int n = Stream.Read(b, got, count - got);
                if (n == 0) throw new IOException("closed");
                got += n;
            }
            return b;
        }

        /// <summary>A frame FF FF 37 cmd N data chk with its checksum.</summary>
        public static byte[] Frame(byte cmd, params byte[] data)
        {
            // Five header bytes plus one checksum byte. The length byte keeps only the low 8 bits
            // of the data length.
            byte[] f = new byte[data.Length + 6];
            f[0] = 0xFF; f[1] = 0xFF; f[2] = 0x37; f[3] = cmd; f[4] = (byte)data.Length;
            data.CopyTo(f, 5);
            byte chk = 0x37;
            // The checksum starts at 0x37 and XORs in the command, length and data bytes. For
            // command 2 with data AA 55 it comes to 0xC8.
            for (int i = 3; i < f.Length - 1; i++) chk ^= f[i];
            f[f.Length - 1] = chk;
            return f;
        }

        public void Dispose()
        {
            // client is still null if no test touched Stream, because then nothing was accepted.
            if (client != null) client.Close();
            listener.Stop();
            Environment.SetEnvironmentVariable("FTDI_STANDIN_PORT", null);
        }
    }

    static class Wait
    {
        /// <summary>
        /// The condition is checked before the deadline, so one that is already true returns true
        /// at once. Otherwise it is retried every 10 ms until ms milliseconds pass, then false is
        /// returned.
        /// </summary>
        public static bool For(Func<bool> condition, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(10);
            }
            return true;
        }
    }
}

namespace SolvaTo.Tests
{
    /// <summary>
    /// The device stand-in program (stubs/DeviceStandIn) run from a device file, on a free
    /// loopback port that FTDI_STANDIN_PORT then names.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        readonly System.Diagnostics.Process process;
        /// <summary>
        /// A unique name per instance, so files from different runs never clash.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N") + ".txt");
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> Output = new System.Collections.Concurrent.ConcurrentQueue<string>();

        public StandIn(string deviceFile)
        {
            // A listener on port 0 finds a free port, then is stopped so the child process can
            // bind that port itself.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            File.WriteAllText(file, deviceFile);
            // The program is looked for next to the test assembly.
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(StandIn).Assembly.CodeBase).LocalPath), "DeviceStandIn.exe");
            // The arguments are the port and the description file, with the paths quoted so spaces
            // survive.
            var info = new System.Diagnostics.ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + file + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process = System.Diagnostics.Process.Start(info);
            // Output lines go into the queue; the null Data that marks the end of the stream is
            // skipped.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) Output.Enqueue(e.Data); };
            process.BeginOutputReadLine();
            // Waits up to 10 s for a line saying "listening". The variable is set only after that,
            // so nothing connects before the device is ready.
            if (!Wait.For(() => Output.Any(l => l.Contains("listening")), 10000))
                throw new InvalidOperationException("the device stand-in did not start");
            Environment.SetEnvironmentVariable("FTDI_STANDIN_PORT", port.ToString());
        }

        /// <summary>Stops the device, as pulling its cable does.</summary>
        public void Dispose()
        {
            // Kill only runs if the process is still alive, since it may already have exited.
            if (!process.HasExited)
                process.Kill();
            // Waits for the exit before deleting the file the process reads.
            process.WaitForExit();
            File.Delete(file);
            Environment.SetEnvironmentVariable("FTDI_STANDIN_PORT", null);
        }
    }
}
