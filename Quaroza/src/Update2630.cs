/*
 * Holds the state a GUI reads to show and track firmware updates across a fixed set of 50 targets.
 * Both classes keep one record per target, expose its fields through get-only properties for
 * display, and turn a speed setting into two delay values. Each constructor fills its whole target
 * array, so a new instance has no null slots. Update2630Info adds session, file CRC, firmware
 * bytes and per-target retry and progress counters, while UpdateInfo adds a page period and an
 * average time per unit.
 */
using System;
using System.Threading.Tasks;
using System.Security.Cryptography;

using System.Windows;


namespace Quaroza
{
    #region ======================================Update Task Info
    //********************************************************************************
    // Data structure used by GUI to monitor and track updates
    //********************************************************************************
    public class Update2630Info
    {
        /// <summary>
        /// One target's display and programming state; the counters below are cleared by reset,
        /// while the flags and progress are cleared by stopWait.
        /// </summary>
        public class TargetInfo
        {
            public UInt16 HexID;
            public String name;
            public String version;
            public String updatestatus;
            public Boolean active2630;

            public String Name { get { return name; } }
            public String ID
            {
                get
                {
                    try
                    {
                        string b = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^  ";
                        // Reads HexID as three base-40 digits, each used as an index into b; for
                        // example 85 gives 0, 2 and 5, which is "025". The leading "" makes the
                        // first operand a string, because adding two chars gives an int. Any
                        // exception, such as an index outside b, returns "???".
                        return b[HexID / 1600] + "" + b[HexID % 1600 / 40] + b[HexID % 40];
                    }
                    catch { return "???"; }
                }
            }
            public String Version { get { return version; } }
            public Boolean Firmware { get; set; }
            public Boolean Upgrade { get; set; }
            public String UpdateStatus { get { return updatestatus; } }
            /// <summary>
            /// Shows errors over transmissions as text, for example "3/120".
            /// </summary>
            public String ErrorData { get { return ErrorCount.ToString() + "/" + txCount.ToString(); } }

            public int programIndex;
            public int missedAttempts;
            public int ErrorCount;
            public int txCount;

            public enum progress { Wait, Start, Program, Validate, CheckCRC, ReadyProgram };
            /// <summary>
            /// Drops both selection flags and puts the target back in the Wait state, but leaves
            /// the counters alone.
            /// </summary>
            public void stopWait()
            {
                Firmware = false;
                Upgrade = false;
                programProgress = progress.Wait;
            }
            /// <summary>
            /// Zeroes the counters for a new attempt; the flags, programProgress and programTime
            /// keep their values.
            /// </summary>
            public void reset()
            {
                txCount = 0;
                ErrorCount = 0;
                missedAttempts = 0;
                programIndex = 0;
            }
            public progress programProgress;
            public TimeSpan programTime = new TimeSpan(0);
        }
        public enum Update_Speed { Low, Medium, Fast };
        // Information for display
        public String FileName = "None";
        public String CurrentTarget = "None";
        /// <summary>
        /// Delay chosen from UpdateSpeed; the default Medium gives 150.
        /// </summary>
        public int ChainDelay
        {
            get
            {
                switch (UpdateSpeed)
                {
                    case Update_Speed.Low: return 300;
                    case Update_Speed.Medium: return 150;
                    case Update_Speed.Fast: return 85;
                    // Only an UpdateSpeed value outside the three named members reaches this
                    // branch, and it falls back to the Low value.
                    default: return 300;
                }
            }
        }
        /// <summary>
        /// Second delay chosen from UpdateSpeed, smaller than ChainDelay at each speed; Medium
        /// gives 30.
        /// </summary>
        public int BoxDelay
        {
            get
            {
                switch (UpdateSpeed)
                {
                    case Update_Speed.Low: return 40;
                    case Update_Speed.Medium: return 30;
                    case Update_Speed.Fast: return 15;
                    default: return 40;
                }
            }
        }

        public UInt32 sessionID;
        public UInt32 fileCrc;
        public bool FileIsLoaded;
        public Boolean Go_Done;

        public DateTime LastTx = DateTime.Now;
        public Update_Speed UpdateSpeed = Update_Speed.Medium;
        /// <summary>
        /// Starts at -1, which is outside the 0 to 49 range of pgInfo.
        /// </summary>
        public int targetIndex = -1;

        public int ErrorCount;
        public TimeSpan ElapsedTime;
        public DateTime StartTime;                  // when the current task was started
        public int LoadPercent;                         // Percent of current unit loaded
        public int TotalPercent;                        // Percentage of all units loaded

        public TargetInfo[] pgInfo = new TargetInfo[50];         // Each individual target

        /// <summary>
        /// Starts as an empty array, so Length reads 0 before a file is loaded.
        /// </summary>
        public Byte[] FirmwareFile = new Byte[] { }; // Candidate for release

        public Update2630Info()
        {

            // Creates every slot up front so that callers can index pgInfo without null checks.
            for (int n = 0; n < 50; n++) { pgInfo[n] = new TargetInfo(); }
        }
    }
    //***************************************************************************************
    // Data structure used by GUI to monitor and track updates
    //***************************************************************************************
    public class UpdateInfo
    {
        /// <summary>
        /// Smaller target record with no counters or progress state; HexID is an int here, so
        /// negative values are possible.
        /// </summary>
        public class TargetInfo
        {
            public int HexID;
            public String name;
            public String version;
            public String updatestatus;

            public String Name { get { return name; } }
            public String ID 
            { 
                get 
                {
                    try
                    {
                        string b = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^  ";
                        // Same base-40 encoding as in Update2630Info; a negative HexID gives a
                        // negative index, which throws and returns "???".
                        return b[HexID / 1600] + "" + b[HexID % 1600 / 40] + b[HexID % 40];
                    }
                    catch { return "???"; }
                } 
            }
            public String Version { get { return version; } }
            public Boolean Firmware { get; set; }
            public String UpdateStatus { get { return updatestatus;  } }

        }
        public enum Update_Speed { Low, Medium, Fast };
            // Information for display
        public String FileName = "None";
        public String CurrentTarget = "None";
        public TimeSpan PagePeriod;
        /// <summary>
        /// Same speed-to-delay table as in Update2630Info.
        /// </summary>
        public int ChainDelay
        {
            get
            {
                switch (UpdateSpeed)
                {
                    case Update_Speed.Low: return 300;
                    case Update_Speed.Medium: return 150;
                    case Update_Speed.Fast: return 85;
                    default: return 300;
                }
            }
        }
        public int BoxDelay
        {
            get
            {
                switch (UpdateSpeed)
                {
                    case Update_Speed.Low: return 40;
                    case Update_Speed.Medium: return 30;
                    case Update_Speed.Fast: return 15;
                    default: return 40;
                }
            }
        }

        public Boolean Go_Done;
        public Update_Speed UpdateSpeed = Update_Speed.Medium;

        public int ErrorCount;
        public TimeSpan ElapsedTime;
        public TimeSpan AveragePerUnit;
        public DateTime StartTime;                  // when the current task was started
        public int LoadPercent;                         // Percent of current unit loaded
        public int TotalPercent;                        // Percentage of all units loaded

        public TargetInfo[] ProgramInfo = new TargetInfo[50];         // Each individual target
        public UpdateInfo()
        {

            // Fills all 50 ProgramInfo slots in the same way as the Update2630Info constructor.
            for (int n = 0; n < 50; n++) { ProgramInfo[n] = new TargetInfo(); }

        }
    }
    #endregion 
}
