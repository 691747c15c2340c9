/*
 * Declares the native records as raw byte blocks. Most types have no fields and only a
 * StructLayout Size, so sizeof and Marshal.SizeOf yield exactly that byte count and their contents
 * can only be reached through pointers at byte offsets. buoy_log_group_t and Transmit_Status are
 * the two exceptions and name some of their leading fields. The two enums have no members and only
 * fix a one-byte storage width.
 */
using System.Runtime.InteropServices;

namespace ZALNENO
{
    // The native records of the controller library, as the decompiler dropped them: the code reads
    // them at byte offsets, so each is a block of the size the code allocates and the radio sends.
    [StructLayout(LayoutKind.Sequential, Size = 428)] public struct _PondConfig { }
    /// <summary>
    /// A field-less struct with Size set keeps that exact size whatever the target, so changing any
    /// Size number changes every allocation and offset computed from it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1904)] public struct _DispInfo { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] public struct CombinedAlarms { }
    [StructLayout(LayoutKind.Sequential, Size = 1024)] public struct _BitPtr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct _Alarms { }
    [StructLayout(LayoutKind.Sequential, Size = 72)] public struct PickAndChooseSettings { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] public struct LIMIT { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] public struct TP { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct DAMPEN { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct AMPLIMIT { }
    [StructLayout(LayoutKind.Sequential, Size = 176)] public struct SETPOINTSETTINGS { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] public struct SETPOINT { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct PERIOD { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct TimerPeriod { }
    [StructLayout(LayoutKind.Sequential, Size = 34)] public struct LimitSettings { }
    [StructLayout(LayoutKind.Sequential, Size = 220)] public struct LocalSettings { }
    [StructLayout(LayoutKind.Sequential, Size = 124)] public struct config_System_t { }
    [StructLayout(LayoutKind.Sequential, Size = 14)] public struct config_Buoy_Configs_t { }
    [StructLayout(LayoutKind.Sequential, Size = 3)] public struct config_Generator_t { }
    [StructLayout(LayoutKind.Sequential, Size = 3)] public struct config_Time_t { }
    [StructLayout(LayoutKind.Sequential, Size = 3)] public struct config_CT_t { }
    [StructLayout(LayoutKind.Sequential, Size = 11)] public struct config_COMS_t { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct config_Loc_t { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct config_PV_t { }
    [StructLayout(LayoutKind.Sequential, Size = 128)] public struct config_AlertSettings_t { }
    [StructLayout(LayoutKind.Sequential, Size = 6)] public struct config_AmpLimit_lg_t { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] public struct config_Limit_t { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] public struct config_Buoy_Alerts_t { }
    [StructLayout(LayoutKind.Sequential, Size = 3)] public struct config_AmpLimit_sm_t { }
    [StructLayout(LayoutKind.Sequential, Size = 160)] public struct config_Setpoints_t { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct setpoint_aerator_t { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] public struct setpoint_period_t { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct setpoint_DDO_t { }
    [StructLayout(LayoutKind.Sequential, Size = 2)] public struct setpoint_t { }
    [StructLayout(LayoutKind.Sequential, Size = 62)] public struct config_smAeration_t { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct cfg_smSet_t { }
    [StructLayout(LayoutKind.Sequential, Size = 50)] public struct config_SolarMixer_t { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct mixer_single_t { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct mixer_period_t { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct smart_meta_t { }
    [StructLayout(LayoutKind.Sequential, Size = 208)] public struct firmware_cmd_t { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct firmware_reply_t { }
    [StructLayout(LayoutKind.Sequential, Size = 96)] public struct Extended_Status { }
    [StructLayout(LayoutKind.Sequential, Size = 88)] public struct Extended_Status_V1_t { }
    [StructLayout(LayoutKind.Sequential, Size = 92)] public struct standard_status_t { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] public struct New_Status { }
    [StructLayout(LayoutKind.Sequential, Size = 96)] public struct KWHours { }
    [StructLayout(LayoutKind.Sequential, Size = 54)] public struct _NorvizoStatus { }
    [StructLayout(LayoutKind.Sequential, Size = 192)] public struct MAINTENANCE { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct TempAdjustment { }
    [StructLayout(LayoutKind.Sequential, Size = 68)] public struct VDATA { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] public struct _ARQinfo { }
    /// <summary>
    /// This is the largest block, at 467732 bytes. The Module1.@new helper writes every byte when
    /// it allocates, so zeroing a block this size has a real cost.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 467732)] public struct _File { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BREAKER { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct BRTP { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct DOStruct { }
    /// <summary>
    /// At 147456 bytes this is the second largest record. As with _File, nothing here names its
    /// internal layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 147456)] public struct COMP_AMP_LOG { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct _CompMotor { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] public struct AMP_LOG { }
    [StructLayout(LayoutKind.Sequential, Size = 136)] public struct Aerator_Run_Log { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct DATETIME { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct FULL_DATETIME { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct OOP_TIMER { }
    [StructLayout(LayoutKind.Sequential, Size = 110)] public struct TIMERS { }
    [StructLayout(LayoutKind.Sequential, Size = 96)] public struct MAINSETTINGS { }
    [StructLayout(LayoutKind.Sequential, Size = 256)] public struct BuoyRunLog { }

    /// <summary>The 264-byte buoy log group: a packed time, the buoy index and log type, then the run log.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 264)]
    public struct buoy_log_group_t
    {
        /// <summary>
        /// DATETIME is declared as 4 bytes, so this field spans offsets 0 to 3. The next field must
        /// start at 4, or the two would overlap in this explicit layout.
        /// </summary>
        [FieldOffset(0)] public DATETIME timeStamp;
        /// <summary>
        /// One byte holds both values the name lists. Bytes 5 to 263 of the 264-byte group have no
        /// field, so code reaches them by offset from the struct's address.
        /// </summary>
        [FieldOffset(4)] public byte buoyIndex_probeLogType;
    }

    /// <summary>
    /// The 16-byte health beat a buoy transmits: the "StaB" tag, then the fields at the offsets
    /// DispInfo.SetFromQuarozaHarvestBuoy reads (DO at 8, temperature at 10, version bits at 12,
    /// battery byte 14, sleep and calibration temperature byte 15).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 16)]
    public struct Transmit_Status
    {
        /// <summary>
        /// The tag is read as one 32-bit value over bytes 0 to 3. On little-endian x86, the first
        /// transmitted character is the low byte of this uint, which matters when comparing it to a
        /// constant.
        /// </summary>
        public uint Tag;
        /// <summary>
        /// With Pack = 1, the offsets run 0, 4, 6, 8, 10, 12, 14 and 15. Adding, reordering or
        /// resizing a field shifts the offsets that DispInfo.SetFromQuarozaHarvestBuoy reads, and
        /// the Size of 16 would no longer match the data.
        /// </summary>
        public ushort SourceID;
        public ushort TID;
        public ushort DO;
        /// <summary>
        /// WT is signed, unlike the unsigned DO before it, so the raw value at offset 10 can be
        /// negative.
        /// </summary>
        public short WT;
        public ushort VersionBits;
        public byte Battery;
        /// <summary>
        /// This is the last byte, offset 15. Per the summary it carries two values, so readers must
        /// split its bits rather than use it whole.
        /// </summary>
        public byte WaterTemp;
    }

    /// <summary>
    /// LOGGING_T has no named members. Its byte backing still lets it hold any value from 0 to 255,
    /// read or cast straight from a log byte.
    /// </summary>
    public enum LOGGING_T : byte { }

    /// <summary>
    /// BATTERY_T is likewise empty and one byte wide. Any raw value from 0 to 255 casts in without
    /// a check.
    /// </summary>
    public enum BATTERY_T : byte { }
}
