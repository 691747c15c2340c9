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
