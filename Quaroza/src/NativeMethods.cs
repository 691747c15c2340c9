using System;
using System.Runtime.InteropServices;

namespace Quaroza
{
    /// <summary>
    /// Keeps the PC from sleeping while the program watches the ponds. The call exists only on
    /// Windows; elsewhere it does nothing.
    /// </summary>
    internal static class NativeMethods
    {
        public const uint ES_CONTINUOUS = 0x80000000;
        public const uint ES_SYSTEM_REQUIRED = 0x00000001;

        [Flags]
        public enum EXECUTION_STATE : uint
        {
            ES_CONTINUOUS = 0x80000000,
            ES_SYSTEM_REQUIRED = 0x00000001,
        }

        [Flags]
        public enum ES : uint
        {
            CONTINUOUS = 0x80000000,
            SYSTEM_REQUIRED = 0x00000001,
        }

        [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState")]
        private static extern uint Kernel32SetThreadExecutionState(uint esFlags);

        public static uint SetThreadExecutionState(uint esFlags)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? Kernel32SetThreadExecutionState(esFlags) : 0;
        }
        public static uint SetThreadExecutionState(EXECUTION_STATE esFlags) { return SetThreadExecutionState((uint)esFlags); }
        public static uint SetThreadExecutionState(ES esFlags) { return SetThreadExecutionState((uint)esFlags); }

        /// <summary>
        /// The computer's power state. Mono's X11 driver has none and throws; there the state is
        /// Unknown, with no battery (its own internal constructor).
        /// </summary>
        public static System.Windows.Forms.PowerStatus GetPowerStatus()
        {
            try { return System.Windows.Forms.SystemInformation.PowerStatus; }
            catch (NotImplementedException)
            {
                return (System.Windows.Forms.PowerStatus)Activator.CreateInstance(typeof(System.Windows.Forms.PowerStatus), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                    new object[] { System.Windows.Forms.BatteryChargeStatus.NoSystemBattery, -1, 1f, -1, System.Windows.Forms.PowerLineStatus.Unknown }, null);
            }
        }
    }
}

namespace Quaroza.WinMM
{
    /// <summary>The wave-out volume; winmm exists only on Windows, elsewhere the call does nothing.</summary>
    internal static class NativeMethods
    {
        private const uint MMSYSERR_NOTSUPPORTED = 8;

        [DllImport("winmm.dll", EntryPoint = "waveOutGetVolume")]
        private static extern uint WinmmWaveOutGetVolume(IntPtr hwo, ref uint dwVolume);

        public static uint waveOutGetVolume(IntPtr hwo, ref uint dwVolume)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? WinmmWaveOutGetVolume(hwo, ref dwVolume) : MMSYSERR_NOTSUPPORTED;
        }
    }
}
