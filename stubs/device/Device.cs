// A stand-in for the radio modem and the controllers, a device. It sits on the far end of a socat
// pty pair and plays the modem (16-bit-address API frames) and one or more controllers behind it:
// status polls (2620 "StaE" and 2630 "ST"), Vdata, settings reads and writes, mode sets, time sets,
// the DO, amps, buoy run, calibration and aerator run logs, and the controller's side of the 2620
// bootloader and the 2630 remote upgrade; and harvest buoys, which send heartbeats unasked.
//
//   socat pty,raw,echo=0,link=/tmp/quaroza-radio pty,raw,echo=0,link=/tmp/quaroza-device &
//   mono device.exe /tmp/quaroza-device ABC:7.5:21.0 ABD:6.2:20.5 harvest:ABF:5.8:24.0
//
// The program's AwConfig.Radio.Port1name is pointed at /tmp/quaroza-radio. Each controller is
// ID:DO:TEMP[:ALARMS[:ALERTS[:RECORDS]]]: a 3-character base-40 ID, DO in mg/L, water
// temperature in degrees C and optional alarm, alert and maintenance-record words in hex; a
// harvest buoy is harvest:ID:DO:TEMP. "@file" reads one controller a line.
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
        public uint Records;
        public bool HarvestBuoy;
        public ushort Heartbeats;
        public TimeSpan ClockOffset = TimeSpan.Zero;
        public byte UtcDst;
        public readonly Dictionary<int, int> Modes = new Dictionary<int, int>();
        public readonly List<string> Events = new List<string>();
        public int EventReader;
        public readonly Dictionary<CMD.cmd, byte[]> Store = new Dictionary<CMD.cmd, byte[]>();
        // The 2620 bootloader: a reset opens it to "Bootr"; it holds the IV, the erase, the page
        // being built (the frames received, chained or acknowledged one by one) and the last boot
        // frame's time.
        public bool ResetDone;
        public bool InBootloader;
        public DateTime LastBoot;
        public byte[] IV;
        public bool Erased;
        public int Page = -1;
        public int Frames;
        public bool Chained;
        // The 2630 remote upgrade: the session, the image as received so far, its announced
        // CRC-32 and whether it was validated; while it programs itself it answers nothing.
        public uint Session;
        public byte[] Image;
        public uint ImageCrc;
        public int Received;
        public bool Validated;
        public DateTime ProgrammingUntil;
    }

    static class Program
    {
        const string Base40 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^";
        // Below 2116 polls stay on the ExtStatus path; from 2102 set points carry no tractor timings.
        const ushort Version = 2110;
        // Aerators 1-4 of each controller are attached to buoy 1.
        const int Aerators = 4;
        // A harvest buoy's firmware (1.10.0) and how often it sends its heartbeat.
        const ushort HarvestVersion = 1100;
        const int HeartbeatSeconds = 5;
        // Sent as the RSSI byte; the app shows it as -60 dBm.
        const byte Rssi = 0x3C;

        static readonly DateTime Started = DateTime.UtcNow;
        static readonly Dictionary<ushort, Controller> Controllers = new Dictionary<ushort, Controller>();
        static FileStream Output;

        /// <summary>
        /// The settings each controller keeps, with a maker for the stored default: a zeroed block
        /// (set points: the aerators on buoy 1; day mixers: DO set point 6.0) sealed with the
        /// library's own checksum (SetCRC).
        /// </summary>
        static readonly Dictionary<CMD.cmd, Func<byte[]>> Settings = new Dictionary<CMD.cmd, Func<byte[]>>
        {
            { CMD.cmd.Points, () => { var s = new SetPoints(new byte[SetPoints.SizeOf()], 0); SetPointDefaults(s); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.Times, () => { var s = new Timers(new byte[Timers.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.Mode, () => { var s = new MainSettings(new byte[MainSettings.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.Localsets, () => { var s = new PicSettings(new byte[PicSettings.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.SetPoint2630, () => { var s = new SetPoints2630(new byte[SetPoints2630.SizeOf()], 0); for (int i = 0; i < Aerators; i++) s.Aerator[i].Buoy1 = true; s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.SolarStruct, () => { var s = new SolarMixers(new byte[SolarMixers.SizeOf()], 0); for (int i = 0; i < 3; i++) s.Mixer[i].SetPoint = 60; s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.SmartAeration, () => { var s = new SmartAeration(new byte[SmartAeration.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.SystemConf, () => { var s = new SysConf2630(new byte[SysConf2630.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.AlertConf, () => { var s = new AlertConf2630(new byte[AlertConf2630.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.Limits, () => { var s = new Limits(new byte[Limits.SizeOf()], 0); s.SetCRC(); return s.ArrayFromStruct(); } },
            { CMD.cmd.Checked_Breaker, () => new byte[Breaker.SizeOf()] },
            { CMD.cmd.TempAdjust, () => new byte[TempAdjust.SizeOf()] },
        };

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: device.exe <device side of the pty pair> [harvest:]ID:DO:TEMP[:ALARMS[:ALERTS[:RECORDS]]]... | @file");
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
            Log("listening on " + args[0] + " for " + string.Join(", ", Controllers.Values.Select(c => (c.HarvestBuoy ? "harvest buoy " : "") + c.Name + " (0x" + c.Address.ToString("X4") + ")")));
            var heartbeats = new Thread(() =>
            {
                while (true)
                {
                    foreach (Controller c in Controllers.Values.Where(c => c.HarvestBuoy))
                        Heartbeat(c);
                    Thread.Sleep(HeartbeatSeconds * 1000);
                }
            }) { IsBackground = true };
            heartbeats.Start();
            ReadFrames(input);
            return 0;
        }

        static void AddController(string spec)
        {
            bool harvest = spec.StartsWith("harvest:");
            string[] parts = spec.Substring(harvest ? 8 : 0).Split(':');
            if (parts.Length < 3)
                throw new ArgumentException("controller '" + spec + "' is not [harvest:]ID:DO:TEMP[:ALARMS[:ALERTS[:RECORDS]]]");
            var c = new Controller
            {
                HarvestBuoy = harvest,
                Name = parts[0].ToUpperInvariant(),
                Address = ParseId(parts[0]),
                DO = double.Parse(parts[1], CultureInfo.InvariantCulture),
                Temp = double.Parse(parts[2], CultureInfo.InvariantCulture),
            };
            if (parts.Length > 3)
                c.Alarms = ulong.Parse(parts[3].Replace("0x", ""), NumberStyles.HexNumber);
            if (parts.Length > 4)
                c.Alerts = ulong.Parse(parts[4].Replace("0x", ""), NumberStyles.HexNumber);
            if (parts.Length > 5)
                c.Records = uint.Parse(parts[5].Replace("0x", ""), NumberStyles.HexNumber);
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
            if (!Controllers.TryGetValue(destination, out c) || c.HarvestBuoy)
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
            string text = Encoding.ASCII.GetString(data);
            if (text == "Reset" || text.StartsWith("Boot") || InBootloader(c))
                return Bootloader(c, data, text);
            if (DateTime.UtcNow < c.ProgrammingUntil)
            {
                Log(c.Name + ": programming its new image, no answer");
                return null;
            }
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
                if (sub == CMD.cmd.Gen2Status)
                    return Gen2Status(c);
                if (sub == CMD.cmd.Vdata)
                    return ReadReply(main, sub, Vdata(c));
                if (sub == CMD.cmd.Unixtime)
                    return ReadReply(main, sub, Clock(c));
                // Temperature calibration: the stored offsets, then the temperatures now measured.
                if (sub == CMD.cmd.TempAdjust)
                {
                    byte[] adjust = (byte[])c.Store[sub].Clone();
                    for (int buoy = 0; buoy < 2; buoy++)
                        BitConverter.GetBytes(Temperature(c, buoy)).CopyTo(adjust, 4 + 2 * buoy);
                    return ReadReply(main, sub, adjust);
                }
                if (sub == CMD.cmd.Log)
                    return DoLog(c, data[5] << 8 | data[6]);
                if (sub == CMD.cmd.AmpLog)
                    return DoAmpLog(c, data[5] << 8 | data[6]);
                if (sub == CMD.cmd.xSysLogLine)
                    return ReadReply(main, sub, Encoding.ASCII.GetBytes(NextEvent(c, data[5] == 0)));
                // Radio retry counts: none.
                if (sub == CMD.cmd.arq)
                    return ReadReply(main, sub, new byte[ArqInfo.SizeOf()]);
                // Buoy run logs (buoy 1-2, then 0 calibration / 1 test) and calibration history
                // blocks go back bare.
                if (sub == CMD.cmd.xBuoyRun)
                    return BuoyRun(c, data[6] == 1);
                if (sub == CMD.cmd.CalLog)
                    return CalHistory(c, data[5]);
                if (sub == CMD.cmd.AerRunReasonLog)
                    return ReadReply(main, sub, AeratorRun(c, data[5] - 1, data[6] == 1));
                // The alarm and alert words that the status carries.
                if (sub == CMD.cmd.Alarms || sub == CMD.cmd.Alerts)
                {
                    Log(c.Name + ": read " + sub);
                    return ReadReply(main, sub, BitConverter.GetBytes(sub == CMD.cmd.Alarms ? c.Alarms : c.Alerts));
                }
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
                if (sub == CMD.cmd.FirmwareTx)
                {
                    if (payload.Length == pktFirmwareTx.SizeOf())
                        return ReadReply(main, sub, Firmware2630(c, payload));
                    Log(c.Name + ": firmware packet of " + payload.Length + " bytes");
                    return null;
                }
                if (sub == CMD.cmd.Test)
                {
                    c.Modes[data[5]] = data[6];
                    Event(c, "mode " + data[5] + " set to " + data[6]);
                }
                else if (sub == CMD.cmd.Unixtime)
                {
                    if (!SetClock(c, payload))
                        return null;
                }
                else if ((sub == CMD.cmd.Alarms || sub == CMD.cmd.Alerts) && payload.Length == 8)
                {
                    if (sub == CMD.cmd.Alarms) c.Alarms = BitConverter.ToUInt64(payload, 0);
                    else c.Alerts = BitConverter.ToUInt64(payload, 0);
                    Event(c, sub + " set to " + BitConverter.ToUInt64(payload, 0).ToString("X"));
                }
                else if (Settings.ContainsKey(sub) && c.Store[sub].Length != payload.Length)
                {
                    Log(c.Name + ": write " + sub + " of " + payload.Length + " bytes, expected " + c.Store[sub].Length);
                    return null;
                }
                else
                {
                    c.Store[sub] = payload;
                    Event(c, "stored " + sub + " (" + payload.Length + " bytes)");
                }
                return new byte[] { (byte)sub, (byte)'a', (byte)'e', (byte)'w', (byte)'r', (byte)'a', (byte)'c', (byte)'k' };
            }
            Log(c.Name + ": unknown request " + Printable(data));
            return null;
        }

        const int BootPages = 112, FramesPerPage = 16;

        /// <summary>
        /// Whether the 2620 bootloader holds the controller: it leaves it when the image is
        /// written, or 10 s after the last boot frame (an update stopped half way), and then
        /// runs its application again.
        /// </summary>
        static bool InBootloader(Controller c)
        {
            if (c.InBootloader && DateTime.UtcNow - c.LastBoot > TimeSpan.FromSeconds(10))
            {
                c.InBootloader = false;
                Event(c, "bootloader timed out, application runs");
            }
            return c.InBootloader;
        }

        /// <summary>
        /// The 2620 bootloader (Wireless.WriteFlash_Click and WriteChainFlash). "Reset", then
        /// "Bootr---" with the PC's response time (u32 at 8) opens it; "BootI--\r" brings the
        /// 20-byte IV, "BootE---" erases, "BootF--\r" (frames acknowledged one by one) or
        /// "BootFL-\r" (a chain, acknowledged at its end) brings a page's 80-byte header, then come
        /// its 16 raw 256-byte frames. A page header after an unfinished page starts that page
        /// again. "Bootw--\r" asks for the page's state: done, or "Load!L" with the frame (as
        /// '0' + n) to send on from. The last frame of the last page ends the image ("LoadZ--\r").
        /// </summary>
        static byte[] Bootloader(Controller c, byte[] data, string text)
        {
            if (text == "Reset")
            {
                c.ResetDone = true;
                c.InBootloader = false;
                Event(c, "reset");
                return null;
            }
            if (text.StartsWith("Bootr---") && data.Length == 12)
            {
                if (!c.ResetDone && !c.InBootloader)
                {
                    Log(c.Name + ": boot request without a reset");
                    return null;
                }
                c.ResetDone = false;
                c.InBootloader = true;
                c.LastBoot = DateTime.UtcNow;
                c.IV = null;
                c.Erased = false;
                Event(c, "bootloader, response time " + BitConverter.ToInt32(data, 8) + " ms");
                return Encoding.ASCII.GetBytes("Loadr--\r");
            }
            if (!c.InBootloader)
            {
                Log(c.Name + ": not in the bootloader: " + Printable(data));
                return null;
            }
            c.LastBoot = DateTime.UtcNow;
            if (text.StartsWith("BootI--\r") && data.Length == 28)
            {
                c.IV = data.Skip(8).ToArray();
                return Encoding.ASCII.GetBytes("LoadI--\r");
            }
            if (text.StartsWith("BootE---") && data.Length == 8 && c.IV != null)
            {
                c.Erased = true;
                c.Page = -1;
                Event(c, "flash erased");
                return Encoding.ASCII.GetBytes("LoadE--\r");
            }
            if ((text.StartsWith("BootF--\r") || text.StartsWith("BootFL-\r")) && data.Length == 88 && c.Erased)
            {
                if (c.Page < 0 || c.Frames == FramesPerPage)
                    c.Page++;
                c.Frames = 0;
                c.Chained = text[5] == 'L';
                return Encoding.ASCII.GetBytes("LoadF--\r");
            }
            if (text.StartsWith("Bootw--\r") && c.Page >= 0)
                return c.Frames == FramesPerPage ? PageDone(c) : Encoding.ASCII.GetBytes("Load!L" + (char)('0' + c.Frames));
            if (data.Length == 256 && c.Page >= 0 && c.Frames < FramesPerPage)
            {
                c.Frames++;
                if (c.Frames == FramesPerPage)
                    return PageDone(c);
                return c.Chained ? null : Encoding.ASCII.GetBytes("LoadW--\r");
            }
            Log(c.Name + ": bootloader ignored " + data.Length + " bytes: " + Printable(data));
            return null;
        }

        /// <summary>A page's 16 frames are in: the page is written, or the image when it was the last.</summary>
        static byte[] PageDone(Controller c)
        {
            if (c.Page < BootPages - 1)
                return Encoding.ASCII.GetBytes("LoadW--\r");
            c.InBootloader = false;
            c.Erased = false;
            Event(c, "firmware written (" + BootPages + " pages), application runs");
            return Encoding.ASCII.GetBytes("LoadZ--\r");
        }

        /// <summary>
        /// The 2630 remote upgrade (Wireless.firmware2630Tasks): a pktFirmwareTx, answered with a
        /// pktFirmwareRx (state, CRC). A bad checksum is refused with NAK, a command outside its
        /// session or order with ERR. FIRMWARE_OPEN starts a session for an image of the given
        /// length and CRC-32; FIRMWARE_WRITE brings chunk index (192 bytes each); FIRMWARE_VALIDATE
        /// checks the whole image against the given CRC-32; FIRMWARE_CRC reports the CRC-32 of what
        /// came; FIRMWARE_PROGRAM has a validated image programmed: for 5 s the controller answers
        /// nothing, then it polls again.
        /// </summary>
        static byte[] Firmware2630(Controller c, byte[] payload)
        {
            var tx = new pktFirmwareTx(payload, 0);
            var state = pktFirmwareRx.FIRMWARE_STATE.ACK;
            uint crc = 0;
            long offset = (long)tx.index * 192;
            if (!tx.CrcValid())
                state = pktFirmwareRx.FIRMWARE_STATE.NAK;
            else if (tx.cmd == pktFirmwareTx.FIRMWARE_CMD.FIRMWARE_OPEN)
            {
                c.Session = tx.sessionID;
                c.Image = new byte[tx.length];
                c.ImageCrc = tx.openFileCRC;
                c.Received = 0;
                c.Validated = false;
            }
            else if (c.Image == null || tx.sessionID != c.Session)
                state = pktFirmwareRx.FIRMWARE_STATE.Error;
            else if (tx.cmd == pktFirmwareTx.FIRMWARE_CMD.FIRMWARE_WRITE)
            {
                if (offset > c.Received || tx.length > 192 || offset + tx.length > c.Image.Length || (tx.last == 1) != (offset + tx.length == c.Image.Length))
                    state = pktFirmwareRx.FIRMWARE_STATE.Error;
                else
                {
                    Array.Copy(payload, 8, c.Image, offset, tx.length);
                    c.Received = Math.Max(c.Received, (int)(offset + tx.length));
                }
            }
            else if (tx.cmd == pktFirmwareTx.FIRMWARE_CMD.FIRMWARE_VALIDATE)
            {
                crc = Crc32(c.Image, c.Received);
                c.Validated = c.Received == c.Image.Length && crc == tx.crc32 && crc == c.ImageCrc;
                if (!c.Validated)
                    state = pktFirmwareRx.FIRMWARE_STATE.NAK;
            }
            else if (tx.cmd == pktFirmwareTx.FIRMWARE_CMD.FIRMWARE_CRC)
                crc = Crc32(c.Image, c.Received);
            else if (tx.cmd == pktFirmwareTx.FIRMWARE_CMD.FIRMWARE_PROGRAM && c.Validated)
            {
                c.Image = null;
                c.ProgrammingUntil = DateTime.UtcNow.AddSeconds(5);
                Event(c, "new firmware programmed");
            }
            else
                state = pktFirmwareRx.FIRMWARE_STATE.Error;
            string[] names = { "open", "write " + tx.index, "validate", "crc", "program" };
            Log(c.Name + ": firmware " + ((int)tx.cmd < names.Length ? names[(int)tx.cmd] : "command " + (int)tx.cmd) + ": " + (state == 0 ? "ACK" : state.ToString()) + (crc != 0 ? " crc " + crc.ToString("X8") : ""));
            var reply = new byte[pktFirmwareRx.SizeOf()];
            BitConverter.GetBytes((int)state).CopyTo(reply, 0);
            BitConverter.GetBytes(crc).CopyTo(reply, 4);
            return reply;
        }

        /// <summary>The common CRC-32 (reflected polynomial 0xEDB88320) of the first length bytes.</summary>
        static uint Crc32(byte[] data, int length)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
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
            Event(c, "clock set to " + when.ToString("yyyy-MM-dd HH:mm:ss") + " UTC, zone byte " + c.UtcDst);
            return true;
        }

        /// <summary>The controller clock (UTC) as a GmtTimeSet: packed time, then the zone byte.</summary>
        static unsafe byte[] Clock(Controller c)
        {
            var t = new byte[GmtTimeSet.SizeOf()];
            fixed (byte* p = t)
                UTLS.TimeConversion(DateTime.UtcNow + c.ClockOffset, (DATETIME*)p);
            t[4] = c.UtcDst;
            return t;
        }

        /// <summary>
        /// One block of the DO log: 16 records of 12 bytes from record number first on, record 0
        /// being the latest quarter hour (UTC) and each next one 15 minutes older. A record is the
        /// packed time, then aerators 1-4 running (bits 0-11), buoy 1 DO and temperature in tenths
        /// (bits 12-20, 21-29), then buoy 2 DO and temperature (bits 0-8, 9-17), along a daily swing.
        /// </summary>
        static unsafe byte[] DoLog(Controller c, int first)
        {
            var log = new byte[ZALNENO.Log.SizeOf()];
            DateTime now = DateTime.UtcNow + c.ClockOffset;
            DateTime latest = now.Date.AddMinutes(15 * Math.Floor(now.TimeOfDay.TotalMinutes / 15));
            for (int i = 0; i < log.Length / 12; i++)
            {
                DateTime when = latest.AddMinutes(-15 * (first + i));
                double day = Math.Sin(2 * Math.PI * (when.TimeOfDay.TotalHours - 9) / 24);
                int dO = (int)Math.Max(0, Math.Round((c.DO + 1.5 * day) * 10)) & 0x1FF;
                int temp = (int)Math.Max(0, Math.Round((c.Temp + 0.8 * day) * 10)) & 0x1FF;
                fixed (byte* p = &log[12 * i])
                    UTLS.TimeConversion(when, (DATETIME*)p);
                BitConverter.GetBytes((1 << Aerators) - 1 | dO << 12 | temp << 21).CopyTo(log, 12 * i + 4);
                BitConverter.GetBytes(dO | temp << 9).CopyTo(log, 12 * i + 8);
            }
            Log(c.Name + ": read Log from record " + first);
            return log;
        }

        /// <summary>
        /// One block of the amps log: 12 records of 20 bytes from record number first on, record 0
        /// being the latest quarter hour (UTC) and each next one 15 minutes older. A record is the
        /// packed time, the whole amperes of aerators 1-12, then buoy test and calibration pump
        /// amps (none).
        /// </summary>
        static unsafe byte[] DoAmpLog(Controller c, int first)
        {
            var log = new byte[ZALNENO.AmpLog.SizeOf()];
            DateTime now = DateTime.UtcNow + c.ClockOffset;
            DateTime latest = now.Date.AddMinutes(15 * Math.Floor(now.TimeOfDay.TotalMinutes / 15));
            for (int i = 0; i < log.Length / 20; i++)
            {
                fixed (byte* p = &log[20 * i])
                    UTLS.TimeConversion(latest.AddMinutes(-15 * (first + i)), (DATETIME*)p);
                for (int a = 0; a < Aerators; a++)
                    log[20 * i + 4 + a] = (byte)(Amps(a) / 10);
            }
            Log(c.Name + ": read AmpLog from record " + first);
            return log;
        }

        /// <summary>Keeps a line of the controller's system log (writes, mode and clock sets).</summary>
        static void Event(Controller c, string text)
        {
            c.Events.Add((DateTime.UtcNow + c.ClockOffset).ToString("yyyy-MM-dd HH:mm:ss") + " " + text);
            Log(c.Name + ": " + text);
        }

        /// <summary>
        /// System log lines, newest first: a reading from the start gives the newest line, each
        /// next one the line before; past the oldest the line is empty.
        /// </summary>
        static string NextEvent(Controller c, bool fromStart)
        {
            c.EventReader = fromStart ? c.Events.Count - 1 : c.EventReader - 1;
            Log(c.Name + ": read system log line " + c.EventReader);
            return c.EventReader >= 0 && c.EventReader < c.Events.Count ? c.Events[c.EventReader] : "";
        }

        /// <summary>A slow swing of the given size and period, zero at start.</summary>
        static double Drift(double amplitude, double periodSeconds, double phase)
        {
            double t = (DateTime.UtcNow - Started).TotalSeconds;
            return amplitude * (Math.Sin(2 * Math.PI * t / periodSeconds + phase) - Math.Sin(phase));
        }

        /// <summary>
        /// Water temperature of a buoy in tenths of a degree C, with the calibration offset the
        /// TempAdjust block holds (signed words at 0 and 2) applied.
        /// </summary>
        static short Temperature(Controller c, int buoy)
        {
            return (short)(Math.Round((c.Temp + Drift(0.2, 1800, buoy)) * 10) + BitConverter.ToInt16(c.Store[CMD.cmd.TempAdjust], 2 * buoy));
        }

        /// <summary>
        /// The last buoy run: 64 probe mV words, then 64 pump current words (bit 15 marks the last
        /// sample). The probe settles towards the water's DO (test) or air saturation (calibration).
        /// </summary>
        static byte[] BuoyRun(Controller c, bool test)
        {
            var log = new byte[BuoyLog.SizeOf()];
            double target = test ? c.DO * 600 : 5400;
            for (int i = 0; i < 64; i++)
            {
                int mv = (int)Math.Round(target + (2000 - target) * Math.Exp(-i / 8.0));
                int amps = (int)Math.Round(60 + 8 * Math.Sin(i / 5.0)) | (i == 63 ? 0x8000 : 0);
                BitConverter.GetBytes((ushort)mv).CopyTo(log, 2 * i);
                BitConverter.GetBytes((ushort)amps).CopyTo(log, 128 + 2 * i);
            }
            Log(c.Name + ": read BuoyRun " + (test ? "test" : "calibration"));
            return log;
        }

        /// <summary>
        /// One block of 16 daily calibrations (12 bytes: packed time, cal mV, temperature in tenths,
        /// pressure in hundredths of inHg, solubility), block memLoc / 16 (modulo 4) of 64 days.
        /// </summary>
        static unsafe byte[] CalHistory(Controller c, int memLoc)
        {
            var log = new byte[CalLog.SizeOf()];
            for (int i = 0; i < CalLog.BlockSize; i++)
            {
                int day = memLoc / CalLog.BlockSize % 4 * CalLog.BlockSize + i;
                fixed (byte* p = &log[12 * i])
                    UTLS.TimeConversion(DateTime.UtcNow.Date.AddHours(6).AddDays(-day), (DATETIME*)p);
                BitConverter.GetBytes((ushort)(5400 - 8 * day + 60 * Math.Sin(day))).CopyTo(log, 12 * i + 4);
                BitConverter.GetBytes((ushort)Math.Round((c.Temp - 0.05 * day) * 10)).CopyTo(log, 12 * i + 6);
                BitConverter.GetBytes((ushort)(2992 + 5 * Math.Cos(day))).CopyTo(log, 12 * i + 8);
                BitConverter.GetBytes((ushort)Math.Round(14.6 * 100 - 2 * c.Temp)).CopyTo(log, 12 * i + 10);
            }
            Log(c.Name + ": read Cal_Log block " + memLoc);
            return log;
        }

        /// <summary>
        /// A 2620's set points as a controller keeps them: periods 1 (06:00) and 2 (18:00) on,
        /// each aerator on below 3.0 and off above 5.0 mg/L on buoy 1 (an attached aerator also
        /// runs in an emergency, as the program writes it).
        /// </summary>
        static void SetPointDefaults(SetPoints s)
        {
            s.Period[0].Enabled = s.Period[1].Enabled = true;
            s.Period[0].Time = 360;
            s.Period[1].Time = 1080;
            for (int i = 0; i < 12; i++)
            {
                s.Aerator[i].Buoy1 = s.Aerator[i].Emergency = i < Aerators;
                for (int j = 0; j < 4; j++)
                {
                    s.Aerator[i].Period[j].ON = 30;
                    s.Aerator[i].Period[j].OFF = 50;
                }
            }
        }

        /// <summary>
        /// An aerator run log (aerator 0-11, the current run or the last one that ended in a
        /// fault): the packed start time, 64 current samples (tenths of an ampere, bit 14 marks a
        /// valid one) and the ring's next slot. The faulted run drew too much and stopped after 40.
        /// </summary>
        static unsafe byte[] AeratorRun(Controller c, int aerator, bool fault)
        {
            var log = new byte[AerRunLog.SizeOf()];
            fixed (byte* p = log)
                UTLS.TimeConversion(DateTime.UtcNow + c.ClockOffset - TimeSpan.FromHours(fault ? 30 : 2), (DATETIME*)p);
            for (int i = 0; i < 64 && (!fault || i < 40); i++)
            {
                int amps = Amps(aerator) + (fault ? 5 * i : 0);
                BitConverter.GetBytes((ushort)(Math.Min(amps, 4095) | 0x4000)).CopyTo(log, 4 + 2 * i);
            }
            log[132] = (byte)(fault ? 40 : 0);
            Log(c.Name + ": read aerator " + (aerator + 1) + (fault ? " fault" : "") + " run");
            return log;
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
                short temp = Temperature(c, buoy);
                BitConverter.GetBytes(dO).CopyTo(s, 24 + 2 * buoy);
                BitConverter.GetBytes(temp).CopyTo(s, 28 + 2 * buoy);
                BitConverter.GetBytes(dO).CopyTo(s, 78 + 2 * buoy);
            }
            BitConverter.GetBytes(Version).CopyTo(s, 32);
            BitConverter.GetBytes(c.Records).CopyTo(s, 84);
            for (int i = 0; i < Aerators; i++)
            {
                int word = (Amps(i) & 1023) | (int)AttachStates.Buoy1 << 10 | 1 << 14;
                BitConverter.GetBytes((ushort)word).CopyTo(s, 34 + 2 * i);
            }
            s[75] = c.UtcDst;
            s[76] = ModeFlags(c);
            fixed (byte* clock = &s[88])
                UTLS.TimeConversion(DateTime.UtcNow + c.ClockOffset, (DATETIME*)clock);
            Log(c.Name + ": status DO " + BitConverter.ToUInt16(s, 24) / 10.0 + " temp " + BitConverter.ToInt16(s, 28) / 10.0);
            return s;
        }

        /// <summary>
        /// Mode flags of the extended status from the mode sets: bit 0 service (77), bit 1 seine
        /// (83), bit 2 buoy 1 off (66), bit 3 buoy 2 off (98).
        /// </summary>
        static byte ModeFlags(Controller c)
        {
            int[] modes = { 77, 83, 66, 98 };
            int flags = 0;
            for (int bit = 0; bit < modes.Length; bit++)
                if (c.Modes.ContainsKey(modes[bit]) && c.Modes[modes[bit]] != 0)
                    flags |= 1 << bit;
            return (byte)flags;
        }

        /// <summary>The 2630 settings in the order of Gen2Status.SENT_TYPES, with their CRC pair.</summary>
        static readonly KeyValuePair<CMD.cmd, Func<byte[], ushort[]>>[] Gen2Settings =
        {
            new KeyValuePair<CMD.cmd, Func<byte[], ushort[]>>(CMD.cmd.SetPoint2630, b => { var s = new SetPoints2630(b, 0); return new[] { s.crc(), s.crc_rev() }; }),
            new KeyValuePair<CMD.cmd, Func<byte[], ushort[]>>(CMD.cmd.Times, b => { var s = new Timers(b, 0); return new[] { s.crc(), s.crc_rev() }; }),
            new KeyValuePair<CMD.cmd, Func<byte[], ushort[]>>(CMD.cmd.SolarStruct, b => { var s = new SolarMixers(b, 0); return new[] { s.crc(), s.crc_rev() }; }),
            new KeyValuePair<CMD.cmd, Func<byte[], ushort[]>>(CMD.cmd.SmartAeration, b => { var s = new SmartAeration(b, 0); return new[] { s.crc(), s.crc_rev() }; }),
            new KeyValuePair<CMD.cmd, Func<byte[], ushort[]>>(CMD.cmd.SystemConf, b => { var s = new SysConf2630(b, 0); return new[] { s.crc(), s.crc_rev() }; }),
            new KeyValuePair<CMD.cmd, Func<byte[], ushort[]>>(CMD.cmd.AlertConf, b => { var s = new AlertConf2630(b, 0); return new[] { s.crc(), s.crc_rev() }; }),
        };
        static int Gen2Index;

        /// <summary>
        /// The 92-byte 2630 "ST" status: version 10230 at 2, clock at 4, alarms, alerts, DO,
        /// temperature, aerators, buoys and dampened DO as in "StaE" but at 8, 16, 24, 28, 32, 56
        /// and 68, zone at 77, mode code at 78 (1 service, 2 seine; bits 3-4 buoy 1/2 off), then
        /// the CRC pair of one setting (index at 83, turning at each poll) and the checksum at 90.
        /// </summary>
        static unsafe byte[] Gen2Status(Controller c)
        {
            byte[] e = Status(c);
            var s = new byte[92];
            s[0] = (byte)'S';
            s[1] = (byte)'T';
            BitConverter.GetBytes((ushort)10230).CopyTo(s, 2);
            Array.Copy(e, 88, s, 4, 4);
            Array.Copy(e, 8, s, 8, 24);
            Array.Copy(e, 34, s, 0x20, 36);
            Array.Copy(e, 78, s, 0x44, 4);
            s[0x4d] = c.UtcDst;
            byte flags = ModeFlags(c);
            s[0x4e] = (byte)(((flags & 1) != 0 ? 1 : (flags & 2) != 0 ? 2 : 0) | flags << 1 & 0x18);
            int index = Gen2Index++ % Gen2Settings.Length;
            ushort[] crc = Gen2Settings[index].Value(c.Store[Gen2Settings[index].Key]);
            s[0x53] = (byte)index;
            BitConverter.GetBytes(crc[0]).CopyTo(s, 0x54);
            BitConverter.GetBytes(crc[1]).CopyTo(s, 0x56);
            s[0x58] = Rssi;
            fixed (byte* p = s)
                BitConverter.GetBytes(UTLS.ComputeChecksum((sbyte*)p, 90)).CopyTo(s, 90);
            return s;
        }

        /// <summary>
        /// A harvest buoy's heartbeat, sent unasked every HeartbeatSeconds: the 16-byte HbStatus,
        /// "StaB", the buoy's address at 4, a count at 6, DO and temperature in tenths at 8 and
        /// 10, the version shifted past five flag bits (none set) at 12, the battery in tenths
        /// of a volt at 14, and at 15 the calibration temperature in half degrees above bit 0,
        /// the sleep bit (awake).
        /// </summary>
        static void Heartbeat(Controller c)
        {
            var hb = new byte[16];
            Encoding.ASCII.GetBytes("StaB").CopyTo(hb, 0);
            BitConverter.GetBytes(c.Address).CopyTo(hb, 4);
            BitConverter.GetBytes(c.Heartbeats++).CopyTo(hb, 6);
            BitConverter.GetBytes((ushort)Math.Max(0, Math.Round((c.DO + Drift(0.3, 600, 0)) * 10))).CopyTo(hb, 8);
            BitConverter.GetBytes(Temperature(c, 0)).CopyTo(hb, 10);
            BitConverter.GetBytes((ushort)(HarvestVersion << 5)).CopyTo(hb, 12);
            hb[14] = 126;
            hb[15] = (byte)((int)Math.Round(c.Temp * 2) << 1);
            Log(c.Name + ": heartbeat DO " + BitConverter.ToUInt16(hb, 8) / 10.0 + " temp " + BitConverter.ToInt16(hb, 10) / 10.0);
            Send(c.Address, hb);
        }

        /// <summary>The 68-byte Vdata: aerator amps at 2, blow amps at 36, both in tenths.</summary>
        static byte[] Vdata(Controller c)
        {
            var v = new byte[ZALNENO.Vdata.SizeOf()];
            for (int i = 0; i < Aerators; i++)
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
            lock (Output)
            {
                Output.Write(frame, 0, frame.Length);
                Output.Flush();
            }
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
