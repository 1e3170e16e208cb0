// Stand-in for the USB-attached wireless sensor router (Gen3 router or gateway) that SolvaTo
// configures and reads. It is not the device's firmware: it listens on 127.0.0.1 where the FTDI
// driver stand-in (stubs/FTD2XX_NET) connects, speaks the router's byte protocol as the program's
// code uses it, keeps the configuration, sensor list and clock in its own state, and sends one
// reading per listed sensor every sampling interval.
//
// Usage: mono DeviceStandIn.exe <port> <devicefile>
// One connection at a time; when the program disconnects, the next one is accepted. The device
// state (configuration, sensor list, clock, reading positions) lasts until the stand-in stops.
//
// Frames, both ways: FF FF 37 cmd N data[N] chk, chk = 0x37 XOR cmd XOR N XOR data.
//   02 read configuration     -> 130 configuration
//   01 write configuration    -> stored; no reply (the program reads it back with 02)
//   03 write sensor list      -> stored; 131 with the number of listed sensors (2 bytes)
//   04 read sensor list       -> 132 with 16 (gateway) or 60 (Gen3) serials, FFFF = empty
//   66 read clock             -> 102 with 00 00, then ss mm hh wd DD MM YY (BCD)
//   64 write clock            -> clock offset set; 100 with the clock as now set (BCD)
//   every sampling interval   -> 133 per sensor: snH snL type value(float, big-endian)
//                                battRef(2) battMeas(2) rf noise innerTemp 0
// Other or damaged frames are ignored.
//
// Device file: plain text, one "key: value" a line, "#" starts a comment, keys in any case.
//   kind: gateway | gen3
//   serial: the router's serial (gateway: GatewaySN at block offset 0; Gen3: router ID)
//   ConfigurationID, SamplingRate (seconds; also the interval between readings)
//   Gen3 only: RadioChannel, RadioChannelSpacer
//   Gateway only (block word or byte at the offset in brackets, little-endian words):
//     ModbusSlaveAddress [4], SerialSettings [6, byte], SerialPortDisabled [7, byte],
//     PushDataRate [10], GSMID [12], PressureUnit [14], AtmosphericPressure [16],
//     PressureOffset [18], TemperatureUnit [20], FlowUnit [22],
//     DeviceID 40 (LoRa): RadioChannel [24, byte], LoraMode [25, byte], LoraSyncword [26],
//       LoraPowerLevel [28]; other DeviceIDs (39): RadioChannel [24], XBEENetworkID [26],
//       XBEEPowerLevel [28];
//     SDCardFileNumber [30], DeviceID [32, byte], FirmwareVersion [33, byte],
//     PCBVersion [34, byte], LSDID [102, 18 chars], and with FirmwareVersion >= 32 (block of
//     206 bytes, else 200): SamplingRate2 [200], SamplingDuration [202], SamplingDuration2 [204]
//   battery: <reference mV> <measured mV>, signal: <rf byte>, noise: <byte>,
//     innertemp: <degC>; the same in every reading frame
//   sensor: <serial> <type> <name> <kfactor> <reading> [<reading> ...]
//     One line per sensor-list slot, in slot order. Type 1 pressure, 2 temperature, 3 flow,
//     4 P+T, 5 quartz pressure; a P+T sensor takes two lines with the same serial, type 4 with
//     pressures, then type 2 with temperatures, as the program lists it. The name (4 characters)
//     and k-factor go into the gateway's block; a Gen3 router ignores them. Readings are raw
//     (psi, degC, pulses per second), sent in turn, starting over after the last. A line's
//     readings are sent while its serial is in the router's sensor list.
// Keys not given are 0, except battery (3600 3300), signal (45), noise (20), innertemp (25).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DeviceStandIn
{
    class Sensor
    {
        public ushort Serial;
        public byte Type;
        public string Name;
        public float KFactor;
        public float[] Readings;
        public int Next;
    }

    class Program
    {
        static Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static List<Sensor> sensors = new List<Sensor>();
        static bool gateway;
        // Gateway: the configuration block. Gen3: the 10 bytes of a configuration write without
        // its flag: channel, spacer, rate, X, config ID (2), router ID (2), 2 more.
        static byte[] config;
        static ushort[] slots;
        static TimeSpan clockOffset = TimeSpan.Zero;

        static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: mono DeviceStandIn.exe <port> <devicefile>");
                return;
            }
            int port = int.Parse(args[0]);
            Load(args[1]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("{0} serial {1}, {2} sensors, listening on 127.0.0.1:{3}",
                gateway ? "Gateway" : "Gen3 router", Number("serial"), sensors.Count, port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("Connected");
                    try
                    {
                        Serve(client.Client);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    Console.WriteLine("Disconnected");
                }
            }
        }

        static void Load(string path)
        {
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw;
                int hash = line.IndexOf('#');
                if (hash >= 0)
                {
                    line = line.Substring(0, hash);
                }
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }
                string key = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1).Trim();
                if (key.Equals("sensor", StringComparison.OrdinalIgnoreCase))
                {
                    string[] f = value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    Sensor s = new Sensor();
                    s.Serial = ushort.Parse(f[0]);
                    s.Type = byte.Parse(f[1]);
                    s.Name = f[2];
                    s.KFactor = float.Parse(f[3], CultureInfo.InvariantCulture);
                    s.Readings = new float[f.Length - 4];
                    for (int i = 4; i < f.Length; i++)
                    {
                        s.Readings[i - 4] = float.Parse(f[i], CultureInfo.InvariantCulture);
                    }
                    sensors.Add(s);
                }
                else
                {
                    values[key] = value;
                }
            }

            gateway = Text("kind").Equals("gateway", StringComparison.OrdinalIgnoreCase);
            slots = new ushort[gateway ? 16 : 60];
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i] = i < sensors.Count ? sensors[i].Serial : (ushort)0xFFFF;
            }

            if (!gateway)
            {
                config = new byte[10];
                config[0] = (byte)Number("RadioChannel");
                config[1] = (byte)Number("RadioChannelSpacer");
                config[2] = (byte)Number("SamplingRate");
                config[4] = (byte)(Number("ConfigurationID") >> 8);
                config[5] = (byte)Number("ConfigurationID");
                config[6] = (byte)(Number("serial") >> 8);
                config[7] = (byte)Number("serial");
                return;
            }

            config = new byte[Number("FirmwareVersion") >= 32 ? 206 : 200];
            Word(0, Number("serial"));
            Word(2, Number("ConfigurationID"));
            Word(4, Number("ModbusSlaveAddress"));
            config[6] = (byte)Number("SerialSettings");
            config[7] = (byte)Number("SerialPortDisabled");
            Word(8, Number("SamplingRate"));
            Word(10, Number("PushDataRate"));
            Word(12, Number("GSMID"));
            Word(14, Number("PressureUnit"));
            Word(16, Number("AtmosphericPressure"));
            Word(18, Number("PressureOffset"));
            Word(20, Number("TemperatureUnit"));
            Word(22, Number("FlowUnit"));
            if (Number("DeviceID") == 40)
            {
                config[24] = (byte)Number("RadioChannel");
                config[25] = (byte)Number("LoraMode");
                Word(26, Number("LoraSyncword"));
                Word(28, Number("LoraPowerLevel"));
            }
            else
            {
                Word(24, Number("RadioChannel"));
                Word(26, Number("XBEENetworkID"));
                Word(28, Number("XBEEPowerLevel"));
            }
            Word(30, Number("SDCardFileNumber"));
            config[32] = (byte)Number("DeviceID");
            config[33] = (byte)Number("FirmwareVersion");
            config[34] = (byte)Number("PCBVersion");
            string lsdid = Text("LSDID").PadRight(18);
            for (int i = 0; i < 18; i++)
            {
                config[102 + i] = (byte)lsdid[i];
            }
            for (int i = 0; i < 16; i++)
            {
                Sensor s = i < sensors.Count ? sensors[i] : null;
                string name = (s != null ? s.Name : "").PadRight(4);
                for (int j = 0; j < 4; j++)
                {
                    config[38 + 4 * i + j] = (byte)name[j];
                }
                config[120 + i] = s != null ? s.Type : (byte)0;
                byte[] k = BitConverter.GetBytes(s != null ? s.KFactor : 1.0f);
                for (int j = 0; j < 4; j++)
                {
                    config[136 + 4 * i + j] = k[3 - j];
                }
            }
            if (config.Length >= 206)
            {
                Word(200, Number("SamplingRate2"));
                Word(202, Number("SamplingDuration"));
                Word(204, Number("SamplingDuration2"));
            }
        }

        static string Text(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        static int Number(string key)
        {
            string value = Text(key);
            return value == "" ? 0 : int.Parse(value);
        }

        static float[] Numbers(string key, params float[] defaults)
        {
            string[] f = Text(key).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < f.Length && i < defaults.Length; i++)
            {
                defaults[i] = float.Parse(f[i], CultureInfo.InvariantCulture);
            }
            return defaults;
        }

        static void Word(int offset, int value)
        {
            config[offset] = (byte)value;
            config[offset + 1] = (byte)(value >> 8);
        }

        static int Interval()
        {
            int seconds = gateway ? config[8] | (config[9] << 8) : config[2];
            return Math.Max(seconds, 1);
        }

        static void Serve(Socket socket)
        {
            List<byte> input = new List<byte>();
            byte[] buffer = new byte[4096];
            DateTime nextSample = DateTime.Now.AddSeconds(Interval());
            while (true)
            {
                int wait = (int)Math.Max(0, (nextSample - DateTime.Now).TotalMilliseconds);
                if (socket.Poll(wait * 1000, SelectMode.SelectRead))
                {
                    int n = socket.Receive(buffer);
                    if (n == 0)
                    {
                        return;
                    }
                    for (int i = 0; i < n; i++)
                    {
                        input.Add(buffer[i]);
                    }
                    HandleInput(socket, input);
                }
                if (DateTime.Now >= nextSample)
                {
                    SendReadings(socket);
                    nextSample = DateTime.Now.AddSeconds(Interval());
                }
            }
        }

        static void HandleInput(Socket socket, List<byte> input)
        {
            while (true)
            {
                int start = -1;
                for (int i = 0; i + 2 < input.Count; i++)
                {
                    if (input[i] == 0xFF && input[i + 1] == 0xFF && input[i + 2] == 0x37)
                    {
                        start = i;
                        break;
                    }
                }
                if (start < 0)
                {
                    input.RemoveRange(0, Math.Max(0, input.Count - 2));
                    return;
                }
                input.RemoveRange(0, start);
                if (input.Count < 5 || input.Count < input[4] + 6)
                {
                    return;
                }
                byte[] frame = input.GetRange(0, input[4] + 6).ToArray();
                if (Checksum(frame) != frame[frame.Length - 1])
                {
                    input.RemoveAt(0);
                    continue;
                }
                input.RemoveRange(0, frame.Length);
                Handle(socket, frame);
            }
        }

        static void Handle(Socket socket, byte[] frame)
        {
            byte cmd = frame[3];
            int n = frame[4];
            switch (cmd)
            {
                case 0x02:
                    Console.WriteLine("Read configuration");
                    if (gateway)
                    {
                        Send(socket, 130, config);
                    }
                    else
                    {
                        Send(socket, 130, new byte[] { config[0], config[1], config[0], 0, config[2], config[3],
                            config[4], config[5], config[6], config[7], config[8], config[9] });
                    }
                    break;
                case 0x01:
                    Console.WriteLine("Write configuration, flag {0}", frame[gateway ? 5 : 8]);
                    if (gateway && n > 1)
                    {
                        byte[] own = { config[32], config[33], config[34] };
                        Array.Copy(frame, 6, config, 0, Math.Min(n - 1, config.Length));
                        Array.Copy(own, 0, config, 32, 3);
                    }
                    else if (!gateway && n == 11)
                    {
                        Array.Copy(frame, 5, config, 0, 3);
                        Array.Copy(frame, 9, config, 3, 7);
                    }
                    break;
                case 0x03:
                    int listed = 0;
                    for (int i = 0; i < slots.Length; i++)
                    {
                        slots[i] = i < n / 2 ? (ushort)((frame[5 + 2 * i] << 8) | frame[6 + 2 * i]) : (ushort)0xFFFF;
                        if (slots[i] != 0xFFFF)
                        {
                            listed++;
                        }
                    }
                    Console.WriteLine("Write sensor list, {0} sensors", listed);
                    Send(socket, 131, new byte[] { (byte)(listed >> 8), (byte)listed });
                    break;
                case 0x04:
                    Console.WriteLine("Read sensor list");
                    byte[] list = new byte[slots.Length * 2];
                    for (int i = 0; i < slots.Length; i++)
                    {
                        list[2 * i] = (byte)(slots[i] >> 8);
                        list[2 * i + 1] = (byte)slots[i];
                    }
                    Send(socket, 132, list);
                    break;
                case 0x66:
                    Console.WriteLine("Read clock");
                    byte[] reply = new byte[9];
                    Array.Copy(ClockBytes(), 0, reply, 2, 7);
                    Send(socket, 102, reply);
                    break;
                case 0x64:
                    DateTime written = new DateTime(2000 + FromBcd(frame[11]), FromBcd(frame[10]), FromBcd(frame[9]),
                        FromBcd(frame[7]), FromBcd(frame[6]), FromBcd(frame[5]));
                    clockOffset = written - DateTime.Now;
                    Console.WriteLine("Write clock {0:yyyy/MM/dd HH:mm:ss}", written);
                    Send(socket, 100, ClockBytes());
                    break;
            }
        }

        static byte[] ClockBytes()
        {
            DateTime t = DateTime.Now + clockOffset;
            int weekday = t.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)t.DayOfWeek;
            return new byte[] { Bcd(t.Second), Bcd(t.Minute), Bcd(t.Hour), Bcd(weekday), Bcd(t.Day), Bcd(t.Month), Bcd(t.Year % 100) };
        }

        static void SendReadings(Socket socket)
        {
            float[] battery = Numbers("battery", 3600, 3300);
            byte signal = (byte)Numbers("signal", 45)[0];
            byte noise = (byte)Numbers("noise", 20)[0];
            byte innerTemp = (byte)(sbyte)Numbers("innertemp", 25)[0];
            foreach (Sensor s in sensors)
            {
                if (Array.IndexOf(slots, s.Serial) < 0 || s.Readings.Length == 0)
                {
                    continue;
                }
                float value = s.Readings[s.Next];
                s.Next = (s.Next + 1) % s.Readings.Length;
                byte[] v = BitConverter.GetBytes(value);
                int reference = (int)battery[0];
                int measured = (int)battery[1];
                Send(socket, 133, new byte[] { (byte)(s.Serial >> 8), (byte)s.Serial, s.Type, v[3], v[2], v[1], v[0],
                    (byte)(reference >> 8), (byte)reference, (byte)(measured >> 8), (byte)measured,
                    signal, noise, innerTemp, 0 });
                Console.WriteLine("Reading {0} type {1}: {2}", s.Serial, s.Type, value.ToString(CultureInfo.InvariantCulture));
            }
        }

        static void Send(Socket socket, byte cmd, byte[] data)
        {
            byte[] frame = new byte[data.Length + 6];
            frame[0] = 0xFF;
            frame[1] = 0xFF;
            frame[2] = 0x37;
            frame[3] = cmd;
            frame[4] = (byte)data.Length;
            Array.Copy(data, 0, frame, 5, data.Length);
            frame[frame.Length - 1] = Checksum(frame);
            socket.Send(frame);
        }

        static byte Checksum(byte[] frame)
        {
            byte sum = 0x37;
            for (int i = 3; i < frame.Length - 1; i++)
            {
                sum ^= frame[i];
            }
            return sum;
        }

        static byte Bcd(int value)
        {
            return (byte)(((value / 10) << 4) | (value % 10));
        }

        static int FromBcd(byte value)
        {
            return (value >> 4) * 10 + (value & 0x0F);
        }
    }
}
