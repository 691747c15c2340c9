/*
 * Holds every setting as a public static field in nested static classes, set to its default when
 * each class is first used, so any code can read and write the settings directly. Each top-level
 * group carries its own ThreadLock object, which the alarm dialog holds while it reads or writes
 * the Alarm group. Alarm and Sentinel keep per-alarm enable flags in private arrays indexed by
 * alarm name, and map an alarm bit to that name through the shared descriptor SD. Email exposes
 * its four recipients as numbered arrays built from separate fields.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace Quaroza
{
    /// <summary>
    /// The program settings. Each static nested class is one group that dbConfig keeps as a table
    /// of Quaroza.db, one row per static field. The groups and field names of the old Quaroza.ini
    /// (ConfigSaver) are kept, so dbConfig.Import can copy an old file in by name.
    /// </summary>
    internal class AwConfig : dbConfig
    {
        // Tells which alarm name each alarm bit belongs to. It lives outside the groups, so it is
        // not stored.
        private static readonly ZALNENO._Descriptor SD = new ZALNENO._Descriptor(256);

        public static class DbVersion
        {
            public static object ThreadLock = new object();
            public static string version = "";
        }

        public static class Radio
        {
            /// <summary>
            /// Each group's lock is a separate object, so holding Radio.ThreadLock does not block a
            /// thread that is working on Alarm or View.
            /// </summary>
            public static object ThreadLock = new object();
            public static string Port1name = "COM1";
            public static string Port2name = "COM2";
            public static int Baud1 = 9600;
            public static int Baud2 = 9600;
            public static int MY_ID = 0xFF01;
            public static int MasterLevel = 1;
            public static int LoopTime = 100;
            public static bool LegacyCommunication = false;
            public static bool ComEnable2 = false;
            public static int DO_BOOST = 0;
            /// <summary>
            /// BoostExpiration has no initializer, so it starts at DateTime.MinValue.
            /// </summary>
            public static DateTime BoostExpiration;
            public static bool UseDoBoost = false;
        }

        public static class View
        {
            public static class Version
            {
                /// <summary>
                /// Each part is read from the running assembly's version when View.Version is first
                /// used.
                /// </summary>
                public static int Major = Assembly.GetExecutingAssembly().GetName().Version.Major;
                public static int Minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
                public static int Build = Assembly.GetExecutingAssembly().GetName().Version.Build;
                public static int Revision = Assembly.GetExecutingAssembly().GetName().Version.Revision;

                public static string VersionString()
                {
                    return Major.ToString() + "." + Minor.ToString() + "." + Build.ToString() + "." + Revision.ToString();
                }
                public static byte[] VersionBytes()
                {
                    return System.Text.Encoding.ASCII.GetBytes(VersionString());
                }
            }
            public static class Sizes
            {
                public static Size Home = new Size(800, 600);
                /// <summary>
                /// Every window starts with the same default size and the same top-left position.
                /// </summary>
                public static Size PondHome = new Size(800, 600);
                public static Size SetPoint = new Size(800, 600);
                public static Size Graph = new Size(800, 600);
                public static Size AmpsGraph = new Size(800, 600);
            }
            public static class Locations
            {
                public static Point Home = new Point(25, 25);
                public static Point PondHome = new Point(25, 25);
                public static Point SetPoint = new Point(25, 25);
                public static Point Graph = new Point(25, 25);
                public static Point AmpsGraph = new Point(25, 25);
            }
            public static object ThreadLock = new object();
            public static int PondIconSize = 225;
            public static int DoTop = 25;
            /// <summary>
            /// Fields without an initializer start at 0, false or the enum member with value 0, so
            /// DoBottom, Co2Bottom and SetPointMin start at 0.
            /// </summary>
            public static int DoBottom;
            public static int TempTop = 95;
            public static int TempBottom = 45;
            public static int Co2Top = 30;
            public static int Co2Bottom;
            public static int SetPointMax = 100;
            public static int SetPointMin;
            public static int ScrollPosition = 0;
            public static int FirstPeriod = 1;
            public static bool AutoRange = true;
            public static bool Celsius = false;
            public static bool HomeMaximized = false;
            public static bool LogProgram = false;
            public static bool LogRadioTraffic = false;
            public static Color Enabled = Color.Lime;
            public static Color Disabled = Color.White;
            public static Color Period1 = Color.Silver;
            public static Color Period2 = Color.SpringGreen;
            public static Color Period3 = Color.DeepSkyBlue;
            public static Color Period4 = Color.Violet;
        }

        public static class Alarm
        {
            /// <summary>
            /// The values 0 to 6 pick an enable array in Enables. Any other value, for example a
            /// cast integer, matches no case.
            /// </summary>
            public enum PositionType
            {
                Phone = 0,
                ViaMail = 1,
                ViaMail2 = 2,
                ViaMail3 = 3,
                ViaMail4 = 4,
                High = 5,
                Low = 6,
                // mail + n picks the n-th e-mail recipient, ViaMail to ViaMail4.
                mail = ViaMail,
            }
            public enum PopLocation
            {
                LowerRight = 0,
                LowerLeft = 1,
            }
            public enum CAL_TYPE
            {
                Disabled = 0,
                Available_DO = 1,
                Rollover = 2,
            }
            public static object ThreadLock = new object();
            public static int BatteryAlarmLevel = 30;
            /// <summary>
            /// Both defaults fall within the dialog's ranges: 180 of 1 to 10080 minutes, and 15 of
            /// 1 to 1440.
            /// </summary>
            public static int Maint_Timeout = 180;
            public static int Poll_Timeout = 15;
            public static int MinutesBeforeReset = 20;
            public static int MinutesBeforeResetILDO = 20;
            public static bool PopUpBeep = true;
            public static bool SoundWarning = true;
            public static PopLocation PopUpLocation = PopLocation.LowerRight;
            public static int PopUpTime = 7;
            /// <summary>
            /// OneTimeText and DailyText hold 24 flags each, and all of them start false.
            /// </summary>
            public static bool[] OneTimeText = new bool[24];
            public static bool[] DailyText = new bool[24];
            /// <summary>
            /// Four flags, of which the alarm dialog edits entries 0 to 2.
            /// </summary>
            public static bool[] SeineWarningEnables = new bool[4];
            public static CAL_TYPE CAL_type = CAL_TYPE.Disabled;
            // Per aerator count 1-12: the lowest calc-ready value, and the highest DO at which a
            // buoy is checked.
            public static int[] CAL = new int[12];
            /// <summary>
            /// With twelve entries, the value for an aerator count n sits at index n - 1.
            /// </summary>
            public static int[] MC_DO = new int[12];
            // One flag per alarm name and recipient.
            private static bool[] PhoneEnables = new bool[100];
            private static bool[] ViaMailEnables = new bool[100];
            private static bool[] ViaMail2Enables = new bool[100];
            private static bool[] ViaMail3Enables = new bool[100];
            private static bool[] ViaMail4Enables = new bool[100];
            private static bool[] HighEnables = new bool[100];
            private static bool[] LowEnables = new bool[100];

            /// <summary>
            /// Maps a position to its flag array, or returns null when the value is outside 0 to 6.
            /// The callers below check for null rather than indexing it.
            /// </summary>
            private static bool[] Enables(PositionType Position)
            {
                switch (Position)
                {
                    case PositionType.Phone: return PhoneEnables;
                    case PositionType.ViaMail: return ViaMailEnables;
                    case PositionType.ViaMail2: return ViaMail2Enables;
                    case PositionType.ViaMail3: return ViaMail3Enables;
                    case PositionType.ViaMail4: return ViaMail4Enables;
                    case PositionType.High: return HighEnables;
                    case PositionType.Low: return LowEnables;
                }
                return null;
            }
            public static bool GetEnables(ZALNENO.Names Name, PositionType Position)
            {
                // A position with no array reads as false. The name's integer value indexes an
                // array of 100, so a name value of 100 or more throws IndexOutOfRangeException.
                bool[] e = Enables(Position);
                return e != null && e[(int)Name];
            }
            public static void SetEnables(ZALNENO.Names Name, PositionType Position, bool Value)
            {
                // A write to an unknown position is ignored without error.
                bool[] e = Enables(Position);
                if (e != null) e[(int)Name] = Value;
            }
            public static bool GetAlarmEnables(int Bit, PositionType Position)
            {
                // Works in two steps: SD.PositionName turns the alarm bit into its name, then that
                // name's flag for the position is looked up. For example, GetAlarmEnables(bit,
                // PositionType.mail + 1) reads the ViaMail2 flag for that bit's name.
                return GetEnables(SD.PositionName(Bit), Position);
            }
        }

        public static class IVR
        {
            public enum CallType
            {
                IDonly = 0,
                AutoID = 1,
                AutoEvesID = 2,
            }
            public enum ComputerVoiceType
            {
                ZiraPro = 0,
                Helen = 1,
            }
            public static object ThreadLock = new object();
            public static bool Enabled = false;
            public static bool VoicePaging = false;
            public static bool WebAxessPaging;
            public static bool VoiceDetect = false;
            public static string EavesdropCode = "***";
            public static string VoiceModemName = "COM4";
            public static string HostName = "www.farmportal.example";
            public static string[] CIDList = { "", "", "", "" };
            public static string[] CallList = { "", "", "", "" };
            public static string[] NickName = { "Nick name 1", "Nick name 2", "Nick name 3", "Nick name 4" };
            public static int RingsID = 2;
            public static int RingsNoID = 4;
            public static int OutBoundRings = 3;
            public static int MaxCalls = 3;
            public static int MaxCallPeriod = 1;
            public static int VoiceRate;
            public static int VoicePitch;
            /// <summary>
            /// With no initializer, these start at IDonly and ZiraPro, the members with value 0.
            /// </summary>
            public static CallType CallStyle;
            public static ComputerVoiceType ComputerVoice;
            /// <summary>
            /// Each group gets its own four-entry arrays from the helpers below, so changing an IVR
            /// snooze leaves the Email snoozes as they were.
            /// </summary>
            public static _DailySnooze[] DailySnooze = NewDailySnoozes();
            public static _SingleSnooze[] SingleSnooze = NewSingleSnoozes();
        }

        public static class Email
        {
            public enum SecurityTypes
            {
                None = 0,
                SmtpSecure = 1,
            }
            public static object ThreadLock = new object();
            public static bool Enabled = false;
            public static string Server = "";
            public static int Port = 587;
            public static int InPort = 110;
            public static string Username = "";
            public static string Password = "";
            public static SecurityTypes Security;
            public static string From = "";
            public static string Subject = "";
            // The four recipients: To with Enabled, then Mail2-4 with their own flags.
            public static string To = "";
            public static string Mail2 = "";
            public static string Mail3 = "";
            public static string Mail4 = "";
            public static bool Mail2Enabled = false;
            public static bool Mail3Enabled = false;
            public static bool Mail4Enabled = false;
            public static string[] NickName = { "", "", "", "" };
            public static _DailySnooze[] DailySnooze = NewDailySnoozes();
            public static _SingleSnooze[] SingleSnooze = NewSingleSnoozes();

            /// <summary>The recipients' flags by number, 0 to 3; a copy, so it cannot be set.</summary>
            public static bool[] mailEnabled
            {
                // Entry n pairs with mailTo[n] and with the alarm position PositionType.mail + n,
                // which runs from ViaMail to ViaMail4 for n from 0 to 3.
                get { return new bool[] { Enabled, Mail2Enabled, Mail3Enabled, Mail4Enabled }; }
            }
            /// <summary>The recipients' addresses by number, 0 to 3; a copy, so it cannot be set.</summary>
            public static string[] mailTo
            {
                // A new array is built on each read, so values taken from it do not follow later
                // changes to To or to Mail2 through Mail4.
                get { return new string[] { To, Mail2, Mail3, Mail4 }; }
            }
        }

        public static class WebPage
        {
            public enum ChartFreq
            {
                Each = 0,
                Hourly = 1,
                ONLY_AT_NICE_TIMES = 2,
            }
            public static object ThreadLock = new object();
            public static string HostName = "www.farmportal.example";
            public static string Username = "User Name";
            public static string Password = "";
            public static string RecordURL = "https://monitor.example/service-api/monitor-records.php";
            public static string FarmName = "Displayed farm name";
            public static int UpdateFreq = 5;
            public static int ChartHours = 24;
            public static ChartFreq ChartUpdateFreq;
            public static bool Enabled = false;
            public static bool DebugToLog = false;
        }

        public static class Sentinel
        {
            public static object ThreadLock = new object();
            public static string[] NickName = { "", "" };
            public static string[] Phone = { "", "" };
            public static string[] CID = { "", "" };
            public static string[] EmailTo = { "", "" };
            public static bool[] EmailEnabled = new bool[2];
            public static bool[] IVREnabled = new bool[2];
            public static int StartMinute = 1320;
            public static int EndMinute = 300;
            // One flag per alarm name for each of the two sentinels.
            private static bool[] Enables1 = new bool[100];
            private static bool[] Enables2 = new bool[100];

            public static bool GetAlarmEnables(int Bit, int Position)
            {
                // Position 0 reads Enables1 and position 1 reads Enables2, each indexed by the
                // bit's name from SD. Any other position gives false.
                switch (Position)
                {
                    case 0: return Enables1[(int)SD.PositionName(Bit)];
                    case 1: return Enables2[(int)SD.PositionName(Bit)];
                }
                return false;
            }
        }

        public static class Mqtt
        {
            public static object ThreadLock = new object();
            public static bool Enabled = false;
            public static string HostURL = "";
            public static string GUID = "";
            public static string Token = "";
        }

        // Four snoozes per recipient, all off: daily 00:00-01:00, single for the hour from now.
        private static _DailySnooze[] NewDailySnoozes()
        {
            _DailySnooze[] snoozes = new _DailySnooze[4];
            // All four daily snoozes are created disabled, with the same arguments 0 and 60.
            for (int i = 0; i < 4; i++) snoozes[i] = new _DailySnooze(false, 0, 60);
            return snoozes;
        }
        private static _SingleSnooze[] NewSingleSnoozes()
        {
            _SingleSnooze[] snoozes = new _SingleSnooze[4];
            // The single snooze times come from the clock at the moment the owning group is first
            // initialized. DateTime.Now is read twice, so the end is 60 minutes after a second
            // reading and not exactly 60 minutes after the start.
            for (int i = 0; i < 4; i++) snoozes[i] = new _SingleSnooze(false, DateTime.Now, DateTime.Now.AddMinutes(60));
            return snoozes;
        }
    }
}
