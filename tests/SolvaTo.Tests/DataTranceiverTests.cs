/*
 * Tests DataTranceiver's frame handling end to end. A DevicePeer starts listening first, the
 * tranceiver connects with ConnectRouter, and ReceiveData runs on a background thread that raises
 * the events. Every handler pushes its event name and frame into one concurrent queue, and Next
 * polls that queue for up to five seconds, so tests see events in arrival order. xUnit makes a new
 * instance per test, which means a fresh listener and connection each time. Dispose closes the
 * tranceiver before the peer.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Xunit;

namespace SolvaTo.Tests
{
    /// <summary>
    /// DataTranceiver over Communication and the FTDI stand-in, with the test playing the device.
    /// </summary>
    public class DataTranceiverTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in textual order, so the peer sets FTDI_STANDIN_PORT before the
        /// tranceiver exists and before the constructor connects.
        /// </summary>
        readonly DevicePeer peer = new DevicePeer();
        readonly DataTranceiver tranceiver = new DataTranceiver();
        readonly ConcurrentQueue<Tuple<string, byte[]>> raised = new ConcurrentQueue<Tuple<string, byte[]>>();

        public DataTranceiverTests()
        {
            tranceiver.ConfigurationRead += (s, e) => raised.Enqueue(Tuple.Create("config", e.dataFrame));
            tranceiver.DataFrameReceived += (s, e) => raised.Enqueue(Tuple.Create("data", e.dataFrame));
            tranceiver.USBError += (s, e) => raised.Enqueue(Tuple.Create("usb", e.dataFrame));
            tranceiver.ConfigurationWritten += (s, e) => raised.Enqueue(Tuple.Create("written", e.dataFrame));
            string sn;
            Assert.True(tranceiver.ConnectRouter(out sn));
            // A background thread, so a receive loop still blocked at the end cannot keep the test
            // process alive.
            new Thread(tranceiver.ReceiveData) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            tranceiver.CloseUSBDevice();
            peer.Dispose();
        }

        Tuple<string, byte[]> Next()
        {
            Tuple<string, byte[]> item = null;
            // Fails with a message rather than returning null when no event arrives within five
            // seconds.
            Assert.True(Wait.For(() => raised.TryDequeue(out item)), "no event raised");
            return item;
        }

        [Theory]
        [InlineData(130, "config")]
        [InlineData(129, "written")]
        public void ConfigurationReply_RaisesItsEventWithTheFrame(byte code, string raisedEvent)
        {
            // Reply code 130 raises ConfigurationRead and 129 raises ConfigurationWritten, each
            // carrying the whole frame including header and checksum.
            byte[] frame = DevicePeer.Frame(code, 1, 2, 3, 4, 5);
            peer.Send(frame);
            var e = Next();
            Assert.Equal(raisedEvent, e.Item1);
            Assert.Equal(frame, e.Item2);
        }

        [Fact]
        public void FrameSplitOverTwoReads_IsJoined()
        {
            byte[] frame = DevicePeer.Frame(133, new byte[15]);
            // The first 9 bytes hold the 5-byte header and 4 of the 15 data bytes. Nothing may be
            // raised within 200 ms, so an incomplete frame is held rather than reported.
            peer.Send(frame.Take(9).ToArray());
            Thread.Sleep(200);
            Assert.True(raised.IsEmpty);
            peer.Send(frame.Skip(9).ToArray());
            var e = Next();
            Assert.Equal("data", e.Item1);
            Assert.Equal(frame, e.Item2);
        }

        [Fact]
        public void BadChecksum_RaisesNothing_NextGoodFrameDoes()
        {
            byte[] bad = DevicePeer.Frame(130, 9, 9, 9);
            // Flipping bits of the checksum byte makes the frame fail its check.
            bad[bad.Length - 1] ^= 0x55;
            byte[] good = DevicePeer.Frame(130, 7, 7, 7);
            peer.Send(bad);
            Thread.Sleep(200);
            peer.Send(good);
            var e = Next();
            Assert.Equal(good, e.Item2);
            // This second pause shows the rejected frame is not raised late either.
            Thread.Sleep(200);
            Assert.True(raised.IsEmpty);
        }

        [Fact]
        public void SendCommand_PutsExactlyTheCommandOnTheWire()
        {
            // This is itself a complete frame: 0x37 ^ 0x02 ^ 0x02 ^ 0xAA ^ 0x55 = 0xC8.
            byte[] cmd = { 0xFF, 0xFF, 0x37, 0x02, 0x02, 0xAA, 0x55, 0xC8 };
            Assert.True(tranceiver.SendCommand(cmd));
            Assert.Equal(cmd, peer.Receive(cmd.Length));
            // No byte may follow the eight, so SendCommand adds no framing of its own.
            Assert.Equal(0, peer.Stream.DataAvailable ? 1 : 0);
        }

        [Fact]
        public void PeerClosing_RaisesUSBError()
        {
            peer.Send(DevicePeer.Frame(130, 1, 2));
            // Waiting for this event makes sure the connection was accepted before the peer
            // closes, so the close is seen as a lost link.
            Assert.Equal("config", Next().Item1);
            peer.Dispose();
            Assert.Equal("usb", Next().Item1);
        }
    }
}
