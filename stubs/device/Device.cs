// A stand-in for the radio modem and the controllers, a device. It sits on the far end of a socat
// pty pair and plays the modem (16-bit-address API frames) and one or more controllers behind it:
// status polls, Vdata, settings reads and writes, mode sets and time sets.
//
//   socat pty,raw,echo=0,link=/tmp/quaroza-radio pty,raw,echo=0,link=/tmp/quaroza-device &
//   mono device.exe /tmp/quaroza-device ABC:7.5:21.0 ABD:6.2:20.5
//
// The program's AwConfig.Radio.Port1name is pointed at /tmp/quaroza-radio. Each controller is
// ID:DO:TEMP[:ALARMS[:ALERTS]]: a 3-character base-40 ID, DO in mg/L, water temperature in
// degrees C and optional alarm and alert words in hex. "@file" reads one controller a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ZALNENO;

namespace Device
{
    /// <summary>One controller: its address, the values it reports and its stored settings.</summary>
    class Controller
    {
        public ushort Address;
        public string Name;
        public double DO;
        public double Temp;
        public ulong Alarms;
        public ulong Alerts;
        public int Aerators = 4;
        public TimeSpan ClockOffset = TimeSpan.Zero;
        public byte UtcDst;
        public int Mode = -1;
        public int ModeValue;
        public readonly Dictionary<CMD.cmd, byte[]> Store = new Dictionary<CMD.cmd, byte[]>();
    }

    static class Program
    {
        const string Base40 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^";
        // Below 2116 polls stay on the ExtStatus path; below 2015 the app fetches no buoy logs.
        const ushort Version = 2010;
        // Sent as the RSSI byte; the app shows it as -60 dBm.
        const byte Rssi = 0x3C;

        static readonly DateTime Started = DateTime.UtcNow;
        static readonly Dictionary<ushort, Controller> Controllers = new Dictionary<ushort, Controller>();
        static FileStream Output;

        /// <summary>
        /// The settings each controller keeps, with a maker for the stored default: a zeroed block
        /// sealed with the library's own checksum (SetCRC).
        /// </summary>
        static readonly Dictionary<CMD.cmd, Func<byte[]>> Settings = new Dictionary<CMD.cmd, Func<byte[]>>
        {
            { CMD.cmd.Points, () => { var s = new SetPoints(new byte[SetPoints.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.Times, () => { var s = new Timers(new byte[Timers.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.Mode, () => { var s = new MainSettings(new byte[MainSettings.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.Localsets, () => { var s = new PicSettings(new byte[PicSettings.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.SetPoint2630, () => { var s = new SetPoints2630(new byte[SetPoints2630.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.SolarStruct, () => { var s = new SolarMixers(new byte[SolarMixers.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.SmartAeration, () => { var s = new SmartAeration(new byte[SmartAeration.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.SystemConf, () => { var s = new SysConf2630(new byte[SysConf2630.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.AlertConf, () => { var s = new AlertConf2630(new byte[AlertConf2630.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
        };

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: device.exe <device side of the pty pair> ID:DO:TEMP[:ALARMS[:ALERTS]]... | @file");
                return 1;
            }
            try
            {
                foreach (string arg in args.Skip(1))
                    foreach (string line in arg.StartsWith("@") ? File.ReadAllLines(arg.Substring(1)) : new[] { arg })
                        if (line.Trim().Length > 0 && !line.Trim().StartsWith("#"))
                            AddController(line.Trim());
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }

            var input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            Output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            Log("listening on " + args[0] + " for " + string.Join(", ", Controllers.Values.Select(c => c.Name + " (0x" + c.Address.ToString("X4") + ")")));
            ReadFrames(input);
            return 0;
        }

        static void AddController(string spec)
        {
            string[] parts = spec.Split(':');
            if (parts.Length < 3)
                throw new ArgumentException("controller '" + spec + "' is not ID:DO:TEMP[:ALARMS[:ALERTS]]");
            var c = new Controller
            {
                Name = parts[0].ToUpperInvariant(),
                Address = ParseId(parts[0]),
                DO = double.Parse(parts[1], CultureInfo.InvariantCulture),
                Temp = double.Parse(parts[2], CultureInfo.InvariantCulture),
            };
            if (parts.Length > 3)
                c.Alarms = ulong.Parse(parts[3].Replace("0x", ""), NumberStyles.HexNumber);
            if (parts.Length > 4)
                c.Alerts = ulong.Parse(parts[4].Replace("0x", ""), NumberStyles.HexNumber);
            if (c.Address >= 0xFF00)
                throw new ArgumentException(spec + ": addresses from 0xFF00 are system stations");
            foreach (var setting in Settings)
                c.Store[setting.Key] = setting.Value();
            Controllers[c.Address] = c;
        }

        /// <summary>Three base-40 digits, most significant first: "ABC" is 0x4044.</summary>
        static ushort ParseId(string id)
        {
            if (id.Length != 3)
                throw new ArgumentException("ID '" + id + "' must be 3 base-40 characters");
            int value = 0;
            foreach (char ch in id.ToUpperInvariant())
            {
                int digit = Base40.IndexOf(ch);
                if (digit < 0)
                    throw new ArgumentException("ID '" + id + "' has a character outside " + Base40);
                value = value * 40 + digit;
            }
            return (ushort)value;
        }

        /// <summary>
        /// Collects API frames: 7E, 16-bit length, the frame body, checksum. Bytes before a start
        /// delimiter and frames with an impossible length are dropped.
        /// </summary>
        static void ReadFrames(Stream input)
        {
            var frame = new List<byte>();
            var buffer = new byte[1024];
            int length = 0;
            while (true)
            {
                int count = input.Read(buffer, 0, buffer.Length);
                if (count == 0)
                {
                    Thread.Sleep(50);
                    continue;
                }
                for (int i = 0; i < count; i++)
                {
                    if (frame.Count == 0 && buffer[i] != 0x7E)
                        continue;
                    frame.Add(buffer[i]);
                    if (frame.Count == 3)
                    {
                        length = frame[1] << 8 | frame[2];
                        if (length < 5 || length > 1024)
                        {
                            Log("dropped a frame of length " + length);
                            frame.Clear();
                        }
                    }
                    else if (frame.Count == length + 4)
                    {
                        HandleFrame(frame.ToArray());
                        frame.Clear();
                    }
                }
            }
        }

        /// <summary>A TX request: 01, frame id, destination, options, data.</summary>
        static void HandleFrame(byte[] frame)
        {
            int sum = 0;
            for (int i = 3; i < frame.Length; i++)
                sum += frame[i];
            if ((sum & 0xFF) != 0xFF)
            {
                Log("dropped a frame with a bad checksum");
                return;
            }
            if (frame[3] != 0x01)
            {
                Log("dropped a frame with API id 0x" + frame[3].ToString("X2"));
                return;
            }
            ushort destination = (ushort)(frame[5] << 8 | frame[6]);
            byte[] data = new byte[frame.Length - 9];
            Array.Copy(frame, 8, data, 0, data.Length);

            // 0xFF00..0xFF09 are the PC stations (master announcements and hand-overs).
            if (destination >= 0xFF00 && destination <= 0xFF09)
                return;
            Controller c;
            if (!Controllers.TryGetValue(destination, out c))
            {
                Log("no controller at 0x" + destination.ToString("X4"));
                return;
            }
            byte[] reply = Answer(c, data);
            if (reply != null)
                Send(c.Address, reply);
        }

        /// <summary>
        /// A request is 'A','E','R', Main, Sub, MemLoc1, MemLoc2, MemLoc3, then a write's payload.
        /// </summary>
        static byte[] Answer(Controller c, byte[] data)
        {
            if (data.Length < 8 || data[0] != 'A' || data[1] != 'E' || data[2] != 'R')
            {
                Log(c.Name + ": not a request: " + Printable(data));
                return null;
            }
            var main = (CMD.Top)data[3];
            var sub = (CMD.cmd)data[4];
            byte[] payload = data.Skip(8).ToArray();

            if (main == CMD.Top.Read)
            {
                byte[] stored;
                if (sub == CMD.cmd.Exstatus2)
                    return Status(c);
                if (sub == CMD.cmd.Vdata)
                    return ReadReply(main, sub, Vdata(c));
                if (c.Store.TryGetValue(sub, out stored))
                {
                    Log(c.Name + ": read " + sub);
                    return ReadReply(main, sub, stored);
                }
                Log(c.Name + ": no answer to read " + sub + " (0x" + data[4].ToString("X2") + ")");
                return null;
            }
            if (main == CMD.Top.Write)
            {
                if (sub == CMD.cmd.Test)
                {
                    c.Mode = data[5];
                    c.ModeValue = data[6];
                    Log(c.Name + ": mode " + c.Mode + " set to " + c.ModeValue);
                }
                else if (sub == CMD.cmd.Unixtime)
                {
                    if (!SetClock(c, payload))
                        return null;
                }
                else if (Settings.ContainsKey(sub) && c.Store[sub].Length != payload.Length)
                {
                    Log(c.Name + ": write " + sub + " of " + payload.Length + " bytes, expected " + c.Store[sub].Length);
                    return null;
                }
                else
                {
                    c.Store[sub] = payload;
                    Log(c.Name + ": stored " + sub + " (" + payload.Length + " bytes)");
                }
                return new byte[] { (byte)sub, (byte)'a', (byte)'e', (byte)'w', (byte)'r', (byte)'a', (byte)'c', (byte)'k' };
            }
            Log(c.Name + ": unknown request " + Printable(data));
            return null;
        }

        /// <summary>Read replies: Sub,'a','e','r',Main,0,0,0 then the block.</summary>
        static byte[] ReadReply(CMD.Top main, CMD.cmd sub, byte[] block)
        {
            var reply = new byte[8 + block.Length];
            reply[0] = (byte)sub;
            reply[1] = (byte)'a';
            reply[2] = (byte)'e';
            reply[3] = (byte)'r';
            reply[4] = (byte)main;
            block.CopyTo(reply, 8);
            return reply;
        }

        /// <summary>A GmtTimeSet: the packed UTC time sets the controller clock, byte 4 its zone.</summary>
        static bool SetClock(Controller c, byte[] payload)
        {
            if (payload.Length != GmtTimeSet.SizeOf())
            {
                Log(c.Name + ": time set of " + payload.Length + " bytes");
                return false;
            }
            DateTime when = new GmtTimeSet(payload, 0).TimeDate();
            if (when != DateTime.MinValue)
                c.ClockOffset = when - DateTime.UtcNow;
            c.UtcDst = (byte)(payload[4] & 15);
            Log(c.Name + ": clock set to " + when.ToString("yyyy-MM-dd HH:mm:ss") + " UTC, zone byte " + c.UtcDst);
            return true;
        }

        /// <summary>A slow swing of the given size and period, zero at start.</summary>
        static double Drift(double amplitude, double periodSeconds, double phase)
        {
            double t = (DateTime.UtcNow - Started).TotalSeconds;
            return amplitude * (Math.Sin(2 * Math.PI * t / periodSeconds + phase) - Math.Sin(phase));
        }

        /// <summary>Aerator current in tenths of an ampere.</summary>
        static int Amps(int aerator)
        {
            return (int)Math.Round(150 + 10 * aerator + Drift(6, 240 + 30 * aerator, aerator));
        }

        /// <summary>
        /// The 96-byte "StaE" extended status: alarm and alert words at 8 and 16, DO and water
        /// temperature of two buoys in tenths at 24 and 28, version at 32, aerator words at 34 (amps,
        /// attached to buoy 1, running), zone at 75, dampened DO at 78, clock at 88.
        /// </summary>
        static unsafe byte[] Status(Controller c)
        {
            var s = new byte[96];
            Encoding.ASCII.GetBytes("StaE").CopyTo(s, 0);
            BitConverter.GetBytes(c.Alarms).CopyTo(s, 8);
            BitConverter.GetBytes(c.Alerts).CopyTo(s, 16);
            for (int buoy = 0; buoy < 2; buoy++)
            {
                ushort dO = (ushort)Math.Max(0, Math.Round((c.DO + Drift(0.3, 600 + 300 * buoy, 0)) * 10));
                short temp = (short)Math.Round((c.Temp + Drift(0.2, 1800, buoy)) * 10);
                BitConverter.GetBytes(dO).CopyTo(s, 24 + 2 * buoy);
                BitConverter.GetBytes(temp).CopyTo(s, 28 + 2 * buoy);
                BitConverter.GetBytes(dO).CopyTo(s, 78 + 2 * buoy);
            }
            BitConverter.GetBytes(Version).CopyTo(s, 32);
            for (int i = 0; i < c.Aerators; i++)
            {
                int word = (Amps(i) & 1023) | (int)AttachStates.Buoy1 << 10 | 1 << 14;
                BitConverter.GetBytes((ushort)word).CopyTo(s, 34 + 2 * i);
            }
            s[75] = c.UtcDst;
            fixed (byte* clock = &s[88])
                UTLS.TimeConversion(DateTime.UtcNow + c.ClockOffset, (DATETIME*)clock);
            Log(c.Name + ": status DO " + BitConverter.ToUInt16(s, 24) / 10.0 + " temp " + BitConverter.ToInt16(s, 28) / 10.0);
            return s;
        }

        /// <summary>The 68-byte Vdata: aerator amps at 2, blow amps at 36, both in tenths.</summary>
        static byte[] Vdata(Controller c)
        {
            var v = new byte[ZALNENO.Vdata.SizeOf()];
            for (int i = 0; i < c.Aerators; i++)
            {
                BitConverter.GetBytes((ushort)Amps(i)).CopyTo(v, 2 + 2 * i);
                BitConverter.GetBytes((ushort)Amps(i)).CopyTo(v, 36 + 2 * i);
            }
            Log(c.Name + ": read Vdata");
            return v;
        }

        /// <summary>An RX packet: 81, source address, RSSI, options 0, data, checksum.</summary>
        static void Send(ushort source, byte[] data)
        {
            var frame = new byte[data.Length + 9];
            frame[0] = 0x7E;
            frame[1] = (byte)((data.Length + 5) >> 8);
            frame[2] = (byte)(data.Length + 5);
            frame[3] = 0x81;
            frame[4] = (byte)(source >> 8);
            frame[5] = (byte)source;
            frame[6] = Rssi;
            frame[7] = 0;
            data.CopyTo(frame, 8);
            int sum = 0;
            for (int i = 3; i < frame.Length - 1; i++)
                sum += frame[i];
            frame[frame.Length - 1] = (byte)(0xFF - (sum & 0xFF));
            Output.Write(frame, 0, frame.Length);
            Output.Flush();
        }

        static string Printable(byte[] data)
        {
            return new string(data.Take(16).Select(b => b >= 32 && b < 127 ? (char)b : '.').ToArray());
        }

        static void Log(string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
        }
    }
}
