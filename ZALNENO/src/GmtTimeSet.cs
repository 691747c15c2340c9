/*
 * Wraps an 8-byte unmanaged buffer that holds a bit-packed date and time in bytes 0-3 and a UTC
 * offset with a daylight flag in bits 0-3 of byte 4. SetUtcTime fills the buffer from a DateTime,
 * FillFromArray loads it from a byte array and ArrayFromStruct copies it back out. TimeDate and
 * TimeDateBox turn it into a DateTime through UTLS.TimeConversion. Dispose or the finalizer frees
 * the buffer and nulls the pointer, and no other member may be called after that.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    public class GmtTimeSet:IDisposable
    {
        #region " Structure "
        private unsafe FULL_DATETIME* DT;
        #endregion
        #region " Constructors "

        public unsafe GmtTimeSet(byte[] ByteArray, int offset)
        {
            this.DT = (FULL_DATETIME*)Marshal.AllocHGlobal(8);
            this.FillFromArray(ByteArray, offset);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// AllocHGlobal does not zero memory, so the buffer has no defined value until SetUtcTime
        /// or FillFromArray writes it.
        /// </summary>
        public unsafe GmtTimeSet()
        {
            this.DT = (FULL_DATETIME*)Marshal.AllocHGlobal(8);
            GC.KeepAlive(this);
        }

        ~GmtTimeSet()
        {
            this.Dispose(false);
            GC.KeepAlive(this);
        }

        public static int SizeOf()
        {
            return 8;
        }

        /// <summary>
        /// Reads only bytes 0-3 as a DATETIME and ignores the offset byte.
        /// </summary>
        public unsafe DateTime TimeDate()
        {
            return UTLS.TimeConversion(*(DATETIME*)this.DT);
        }

        public unsafe DateTime TimeDateBox()
        {
            // Adds the dst bit minus the low three offset bits as hours: with offset 5 and dst
            // set, 1 - 5 = -4 hours.
            return UTLS.TimeConversion(*(DATETIME*)this.DT).AddHours((double)(((*(((byte*)this.DT + 4)) >> 3 & 1) - (*(byte*)((byte*)this.DT + 4) & 7))));
        }

        /// <summary>
        /// Each step computes a ^ ((v &lt;&lt; s ^ a) &amp; m), which replaces only the bits under
        /// mask m and leaves the rest of a alone. Seconds go to bits 0-5, minutes to 6-11, hour to
        /// 12-16, day to 17-21 and month to 22-25, and a value too large for its field is cut by
        /// the mask. Afterwards utc replaces bits 0-2 of byte 4 and dst sets or clears bit 3.
        /// </summary>
        public unsafe void SetUtcTime(System.DateTime dt, int utc, [MarshalAs(UnmanagedType.U1)] bool dst)
        {
            Int32 Value = dt.Day;
            Value = *(Int32*)this.DT ^ (Value << 0x11 ^ *(Int32*)this.DT) & 0x3E0000;
            *(UInt32*)this.DT = (UInt32)Value;
            Value = dt.Hour;
            Value = *(Int32*)this.DT ^ (Value << 12 ^ *(Int32*)this.DT) & 0x1F000;
            *(UInt32*)this.DT = (UInt32)Value;
            Value = dt.Minute;
            Value = *(Int32*)this.DT ^ (Value << 6 ^ *(Int32*)this.DT) & 0xFC0;
            *(UInt32*)this.DT = (UInt32)Value;
            Value = dt.Month;
            Value = *(Int32*)this.DT ^ (Value << 0x16 ^ *(Int32*)this.DT) & 0x3C00000;
            *(UInt32*)this.DT = (UInt32)Value;
            Value = dt.Second;
            Value = *(Int32*)this.DT ^ (*(Int32*)this.DT ^ Value) & 0x3F;
            *(UInt32*)this.DT = (UInt32)Value;
            Value = dt.Year;
            // Only the low six bits of Year - 16 survive in bits 26-31: 2024 - 16 = 2008, and 2008
            // & 63 = 24.
            Value = (Value - 16) << 0x1A | *(Int32*)this.DT & 0x3FFFFFF;
            *(UInt32*)this.DT = (UInt32)Value;
            *((byte*)this.DT + 4) = (byte)((*((byte*)this.DT + 4) ^ utc) & 7 ^ *((byte*)this.DT + 4));
            *((byte*)this.DT + 4) = (byte)(((dst ? 1 : 0) << 3 ^ *((byte*)this.DT + 4)) & 8 ^ *((byte*)this.DT + 4));
        }

        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            // The eight bytes must end exactly at the end of the array, so offset 2 needs a
            // 10-byte array.
            if (ByteArray.Length != offset + 8)
            {
                throw new Exception("Length must be " + 8);
            }
            IntPtr destination = new IntPtr(this.DT);
            Marshal.Copy(ByteArray, offset, destination, 8);
        }

        public unsafe byte[] ArrayFromStruct()
        {
            byte[] Result = new byte[(0x8 - 1) + 1];
            IntPtr source = new IntPtr(this.DT);
            Marshal.Copy(source, Result, 0, 8);
            return Result;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            unsafe
            {
                if (this.DT != null)
                {
                    Marshal.FreeHGlobal(new IntPtr(this.DT));
                    this.DT = null;
                }
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
