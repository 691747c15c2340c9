/*
 * Keeps system log entries, each a time plus up to 28 bytes of text, in an unmanaged array of
 * 32-byte records. FillBlockFromArray copies a block of BlockSize records from the tail of a byte
 * array, and ReadLog and ReadTime return one entry after checking its index against Length.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    /// <summary>
    /// Copy offsets count 32 bytes per record while ReadLog indexes by sizeof(SysLogItem); they
    /// agree while Time and the 28 text bytes fill 32 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SysLogItem
    {
        public DATETIME Time;
        public unsafe fixed sbyte Log[0x1c];
    }

    public unsafe class SysLog : IDisposable
    {
        // Fields
        public static int BlockSize = 4;
        /// <summary>
        /// Public and writable, yet the index checks and block bounds trust it to equal the
        /// allocated count.
        /// </summary>
        public int Length;
        public unsafe SysLogItem* LogItems;

        // Methods
        public unsafe SysLog(int length)
        {
            int i;
            // 0x7ffffff times 32 still fits in 32 unsigned bits; larger or negative counts request
            // -1 bytes.
            if (((uint) length) <= 0x7ffffff)
            {
                i = length * 0x20;
            }
            else
            {
                i = -1;
            }
            this.LogItems = (SysLogItem*) Marshal.AllocHGlobal(i).ToPointer();
            this.Length = length;
            GC.KeepAlive(this);
        }

        ~SysLog()
        {
            this.Dispose(false);
        }

        private unsafe void FreeItems()
        {
            Marshal.FreeHGlobal(new IntPtr((void*) this.LogItems));
            GC.KeepAlive(this);
        }

        public unsafe void FillBlockFromArray(byte[] ByteArray, int offset, int Group)
        {
            int num = offset + (BlockSize * 0x20);
            // The block must be the last 128 bytes of ByteArray (4 records of 32), starting at
            // offset; the message shows 128, not the expected total length.
            if (ByteArray.Length != num)
            {
                throw new Exception("Length must be " + ((uint) (BlockSize * 0x20)));
            }
            long num2 = ((long) BlockSize * Group) * 0x20;
            int length = this.Length;
            long total = ((long) length) * 0x20;
            if ((num2 < 0) || (num2 > total))
            {
                throw new Exception("Buffer overrun at " + length);
            }
            // With Length 10 the total is 320 bytes, so Group 2 starts at 256 and copies 64 bytes,
            // two records.
            int count = (int) Math.Min((long) (BlockSize * 0x20), total - num2);
            IntPtr dptr = new IntPtr((void*) (((byte*) this.LogItems) + num2));
            Marshal.Copy(ByteArray, offset, dptr, count);
        }

        public unsafe string ReadLog(int Log)
        {
            // The uint cast makes a negative index fail the same test as one past the end.
            if (((uint) Log) >= ((uint) this.Length))
            {
                throw new ArgumentOutOfRangeException("Log");
            }
            sbyte* text = this.LogItems[Log].Log;
            int n = 0;
            // Stops at the first zero byte or after 28 bytes, so an entry with no terminator uses
            // all 28 bytes and one starting with zero gives an empty string.
            while ((n < 0x1c) && (text[n] != 0))
            {
                n++;
            }
            return new string(text, 0, n);
        }

        public unsafe DateTime ReadTime(int Location)
        {
            if (((uint) Location) >= ((uint) this.Length))
            {
                throw new ArgumentOutOfRangeException("Location");
            }
            return UTLS.TimeConversion(this.LogItems[Location].Time);
        }

        public static int SizeOf()
        {
            return (BlockSize * 0x20);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only this path nulls LogItems; the finalizer frees through FreeItems.
            if (disposing)
            {
                Marshal.FreeHGlobal(new IntPtr((void*) this.LogItems));
                this.LogItems = null;
                GC.KeepAlive(this);
            }
            else
            {
                this.FreeItems();
            }
        }
    }
}
