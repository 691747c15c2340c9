/*
 * Holds one command as a Top code, a cmd code, a pond number, a 16-bit MemLoc that is exposed as
 * two bytes, a third location byte and, for long requests, a 32-bit recordValue. The constructors
 * fill different subsets of these fields. CmdStr packs the header fields into the bytes that are
 * sent. The target, fillTarget and semaphore fields are public state for other code to set and
 * wait on; this class only initializes them.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZALNENO
{
    public class CMD
    {
        /// <summary>
        /// Copies the header fields and LogLength. longCmd and recordValue keep their defaults, so
        /// the copy produces the eight-byte form. The copy also gets its own new semaphore from the
        /// field initializer.
        /// </summary>
        public CMD(CMD ME)
        {
            Main = ME.Main;
            Sub = ME.Sub;
            MemLoc = ME.MemLoc;
            Pond = ME.Pond;
            LogLength = ME.LogLength;
            MemLoc3 = ME.MemLoc3;
        }

        public CMD(int pond, CMD.Top main, CMD.cmd sub, byte mem1, byte mem2, [MarshalAs(UnmanagedType.U1)] bool mem3, UInt32 record)
        {
            // Setting MemLoc1 and then MemLoc2 builds MemLoc from its default of zero. For
            // example, mem1 0x12 and mem2 0x34 give MemLoc 0x1234.
            MemLoc1 = mem1;
            MemLoc2 = mem2;
            // The marshalled bool becomes a location byte of 1 or 0.
            if (mem3)
                MemLoc3 = 1;
            else
                MemLoc3 = 0;
            Pond = pond;
            Main = main;
            Sub = sub;
            // Only this constructor sets longCmd, so only commands built here append recordValue
            // in CmdStr.
            longCmd = true;
            recordValue = record;
        }

        public CMD(int pond, CMD.Top main, CMD.cmd sub, byte mem1, byte mem2, [MarshalAs(UnmanagedType.U1)] bool mem3)
        {
            MemLoc1 = mem1;
            MemLoc2 = mem2;
            if (mem3)
                MemLoc3 = 1;
            else
                MemLoc3 = 0;
            Pond = pond;
            Main = main;
            Sub = sub;
        }

        public CMD(int pond, CMD.Top main, CMD.cmd sub, byte mem1, byte mem2, byte mem3)
        {
            MemLoc1 = mem1;
            MemLoc2 = mem2;
            MemLoc3 = mem3;
            Pond = pond;
            Main = main;
            Sub = sub;
        }

        public CMD(int pond, CMD.Top main, CMD.cmd sub, byte mem1, byte mem2)
        {
            MemLoc1 = mem1;
            MemLoc2 = mem2;
            Pond = pond;
            Main = main;
            Sub = sub;
            MemLoc3 = 0;
        }

        public CMD(int pond, CMD.Top main, CMD.cmd sub, UInt16 mem, int loglength)
        {
            // Sets the whole 16-bit location at once, so MemLoc1 and MemLoc2 read back as its high
            // and low bytes.
            MemLoc = mem;
            Pond = pond;
            Main = main;
            Sub = sub;
            LogLength = loglength;
            MemLoc3 = 0;
        }

        public CMD(int pond, CMD.Top main, CMD.cmd sub)
        {
            MemLoc = 0;
            LogLength = 0;
            Pond = pond;
            Main = main;
            Sub = sub;
            MemLoc3 = 0;
        }

        public CMD()
        {
            Main = Top.Completed;
            Sub = CMD.cmd.None;
            Pond = 0;
            MemLoc = 0;
            LogLength = 0;
            MemLoc3 = 0;
        }

        public CMD.Top Main;
        public CMD.cmd Sub;
        public int Pond;

        /// <summary>
        /// The setter keeps the low byte and replaces the high byte. With MemLoc at 0x1234, setting
        /// 0xAB gives 0xAB34.
        /// </summary>
        public byte MemLoc1
        {
            get { return (byte)(MemLoc >> 8); }
            set { MemLoc &= 0x00FF; MemLoc |= (ushort)(value << 8); }
        }

        public byte MemLoc2
        {
            get { return (byte)MemLoc; }
            // The setter keeps the high byte and ORs in the new low byte. With MemLoc at 0x1234,
            // setting 0xCD gives 0x12CD.
            set { MemLoc &= 0xFF00; MemLoc |= value; }
        }

        public UInt16 MemLoc;
        public byte MemLoc3;
        public UInt32 recordValue;
        public int LogLength;
        public bool longCmd = false;
        public object target = null;
        public bool fillTarget = false;
        /// <summary>
        /// The initial count is 0 and the maximum is 1, so a Wait blocks until one Release. A
        /// second Release with no Wait between them throws SemaphoreFullException.
        /// </summary>
        public SemaphoreSlim semaphore = new SemaphoreSlim(0, 1);

        /// <summary>
        /// The request bytes: 'A','E','R', Main, Sub, MemLoc1 (high), MemLoc2 (low), MemLoc3, the
        /// same header a write sends, then recordValue (little-endian) for a long request.
        /// </summary>
        public byte[] CmdStr()
        {
            byte[] head = { (byte)'A', (byte)'E', (byte)'R', (byte)Main, (byte)Sub, MemLoc1, MemLoc2, MemLoc3 };
            // A long request is the eight header bytes plus the four bytes from BitConverter,
            // twelve bytes in all.
            return longCmd ? head.Concat(BitConverter.GetBytes(recordValue)).ToArray() : head;
        }

        public enum Top
        {
            /// <summary>
            /// These take the implicit values 0, 1 and 2. NewRead and NewWrite are the character
            /// codes 114 and 119, which fit the byte cast in CmdStr.
            /// </summary>
            Completed,
            Error,
            NoReply,
            NewRead = 'r',
            NewWrite = 'w',
            // Names used by callers written against another generation.
            Read = NewRead, Write = NewWrite, Ready = Completed, Failed = Error, NoResponse = NoReply
        }

        public enum cmd
        {
            None,
            /// <summary>
            /// The codes that follow count up from '_' (95): SetMode is 96, and so on up to
            /// GlobalLimits at 119.
            /// </summary>
            TempAdjust = '_',
            SetMode,
            SetTest,
            LocalSet,
            MainSettings,
            SetPoints,
            Timers,
            OldBuoyRunChart,
            Status,
            Time,
            Log,
            AmpLog,
            Maintenance,
            KWH,
            Vdata,
            Breaker,
            SysLog,
            Alarm,
            Alert,
            BuoyRunChart,
            Ext_Status,
            Cal_Log,
            ARQ,
            PickChoose,
            GlobalLimits,
            /// <summary>
            /// AeratorLog is 128, and the following members run to Smart_Stats at 135.
            /// </summary>
            AeratorLog = '\x80',
            SystemSettings,
            GMT_Time,
            Global_Time,
            Gen2_Status,
            Solar_Mixer,
            Smart_Aeration,
            Smart_Stats,
            /// <summary>
            /// Firmware is 144 and SysLogLine is 145. The next member is pinned explicitly at 146.
            /// </summary>
            Firmware = '\x90',
            SysLogLine,
            RH_EXT_STATUS_V1 = '\x92',
            /// <summary>
            /// RH_G2_SYSTEM and RH_G2_SP_ALERTS follow as 161 and 162. Every cmd value stays within
            /// a byte.
            /// </summary>
            RH_G2_SETPOINTS = 160,
            RH_G2_SYSTEM,
            RH_G2_SP_ALERTS,
            // Names used by callers written against another generation (see the
            // README, "Name judgements"). Declared last so the implicit codes above do not move.
            Test = SetMode, xModeChange = SetTest, Limits = LocalSet, Mode = MainSettings,
            Points = SetPoints, Times = Timers, Exstatus = Status, Unixtime = GMT_Time,
            Checked_Breaker = Breaker, Syslog = SysLog, Alarms = Alarm, Alerts = Alert,
            xBuoyRun = BuoyRunChart, Exstatus2 = Ext_Status, CalLog = Cal_Log, arq = ARQ,
            PickAndChoose = PickChoose, AerRunReasonLog = AeratorLog, Localsets = SystemSettings,
            Gen2Status = Gen2_Status, SolarStruct = Solar_Mixer, SmartAeration = Smart_Aeration,
            SmartStats = Smart_Stats, FirmwareTx = Firmware, xSysLogLine = SysLogLine,
            Status2 = RH_EXT_STATUS_V1, SetPoint2630 = RH_G2_SETPOINTS, SystemConf = RH_G2_SYSTEM,
            AlertConf = RH_G2_SP_ALERTS,
        }
        public enum AerwareID
        {
            AERWARE_1500,
            AERWARE_1530
        }
    }
}
