/*
 * Wraps a 4-byte unmanaged buffer holding one bit-packed date and time. SetTime fills it from a
 * DateTime or FillFromArray from a byte array, ArrayFromStruct copies it out, and TimeDate turns
 * it back into a DateTime through UTLS.TimeConversion. The packing matches bytes 0-3 of
 * GmtTimeSet, without its offset byte. Dispose or the finalizer frees the buffer and nulls the
 * pointer, so a second Dispose does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    public class TimeSet:IDisposable
    {
        private unsafe DATETIME* DT;

        public unsafe TimeSet(byte[] ByteArray, int offset)
        {
            DT = (DATETIME*)Marshal.AllocHGlobal(4);
            this.FillFromArray(ByteArray, offset);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The buffer is not zeroed, so it has no defined value until SetTime or FillFromArray
        /// writes it.
        /// </summary>
        public unsafe TimeSet()
        {
            DT = (DATETIME*)Marshal.AllocHGlobal(4);
            GC.KeepAlive(this);
        }

        ~TimeSet()
        {
            this.Dispose(false);
            GC.KeepAlive(this);
        }

        public static int SizeOf()
        {
            return 4;
        }

        public unsafe System.DateTime TimeDate()
        {
            return UTLS.TimeConversion(*(DATETIME*)this.DT);
        }

        /// <summary>
        /// Each field is merged with a ^ ((v &lt;&lt; s ^ a) &amp; m), which replaces only the
        /// masked bits: seconds 0-5, minutes 6-11, hour 12-16, day 17-21 and month 22-25. The year
        /// step fills bits 26-31 and keeps the rest through the 0x3FFFFFF mask, so for 2024, 2024 -
        /// 16 = 2008 and only its low six bits, 24, remain.
        /// </summary>
        public unsafe void SetTime(System.DateTime dt)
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
            Value = (Value - 16) << 0x1A | *(Int32*)this.DT & 0x3FFFFFF;
            *(UInt32*)this.DT = (UInt32)Value;
        }

        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            // The four bytes must end exactly at the end of the array, so offset 4 needs an 8-byte
            // array.
            if (ByteArray.Length != (offset + 4))
            {
                throw new Exception("Length must be " + 4);
            }
            IntPtr destination = new IntPtr(this.DT);
            Marshal.Copy(ByteArray, offset, destination, 4);
        }

        public unsafe byte[] ArrayFromStruct()
        {
            byte[] Result = new byte[(0x4 - 1) + 1];
            IntPtr source = new IntPtr(this.DT);
            Marshal.Copy(source, Result, 0, 4);
            return Result;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            unsafe
            {
                if (DT != null)
                {
                    Marshal.FreeHGlobal((IntPtr)DT);
                    DT = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
