/*
 * Keeps calibration log records in an unmanaged array of 12-byte records and reads their fields by
 * index. The array is loaded whole with CopyIn and read back with CopyOut, or filled one block of
 * BlockSize records at a time with FillBlockFromArray, where Group picks the block. Dispose or the
 * finalizer frees the array.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    /// <summary>
    /// Byte sizes in CalLog count 12 per record while the readers index by sizeof(CAL_LOG), so the
    /// two line up only while this struct is 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CAL_LOG
    {
        public DATETIME Time;
        public ushort CalMv;
        public ushort Temp;
        public ushort Pressure;
        public ushort CalcSolu;
    }

    public unsafe class CalLog : IDisposable
    {
        // Fields
        public static int BlockSize = 0x10;
        /// <summary>
        /// Unmanaged array of length records, owned by this instance.
        /// </summary>
        private unsafe CAL_LOG* LogItems;
        private int length;

        // Methods
        public unsafe CalLog(int ArrayLength)
        {
            int size;
            // 0x15555555 is the largest count whose 12-byte total fits in 32 unsigned bits; the
            // uint cast also sends negative counts to the -1 branch.
            if (((uint) ArrayLength) <= 0x15555555)
            {
                size = ArrayLength * 12;
            }
            else
            {
                size = -1;
            }
            this.LogItems = (CAL_LOG*) Marshal.AllocHGlobal(size).ToPointer();
            this.length = ArrayLength;
            GC.KeepAlive(this);
        }

        ~CalLog()
        {
            this.Dispose(false);
        }

        private unsafe void FreeItems()
        {
            Marshal.FreeHGlobal(new IntPtr((void*) this.LogItems));
            GC.KeepAlive(this);
        }

        public unsafe void CopyIn(byte[] ByteArray)
        {
            uint num = (uint) (this.length * 12);
            if (ByteArray.Length != num)
            {
                throw new Exception("Length must be " + num);
            }
            IntPtr dptr = new IntPtr((void*) this.LogItems);
            Marshal.Copy(ByteArray, 0, dptr, this.length * 12);
        }

        public unsafe void FillBlockFromArray(byte[] ByteArray, int Group)
        {
            uint num = (uint) (BlockSize * 12);
            if (ByteArray.Length != num)
            {
                throw new Exception("Length must be " + ((uint) (BlockSize * 12)));
            }
            // Block byte offset, 192 per Group at BlockSize 16, computed in long so large Group
            // values do not wrap; an offset equal to the end passes and copies nothing.
            long num2 = ((long) BlockSize * Group) * 12;
            int length = this.length;
            long total = ((long) length) * 12;
            if ((num2 < 0) || (num2 > total))
            {
                throw new Exception("Buffer overrun at " + length);
            }
            // The last block may be partial: with length 40 the total is 480, Group 2 starts at
            // 384 and copies 96 bytes (8 records), and Group 3 at 576 throws.
            int count = (int) Math.Min((long) (BlockSize * 12), total - num2);
            IntPtr dptr = new IntPtr((void*) (((byte*) this.LogItems) + num2));
            Marshal.Copy(ByteArray, 0, dptr, count);
        }

        public unsafe DateTime ReadTime(int Log)
        {
            // Log must lie in 0 to Length-1, since the index goes straight into the unmanaged
            // array; the same holds for the readers below.
            return UTLS.TimeConversion(this.LogItems[Log].Time);
        }

        public unsafe int CaMv(int Location)
        {
            return this.LogItems[Location].CalMv;
        }

        public unsafe int CalcSolu(int Location)
        {
            // Clears bit 15 of the stored value, so the result is 0 to 32767.
            return (this.LogItems[Location].CalcSolu & 0x7fff);
        }

        public unsafe int Pressure(int Location)
        {
            return this.LogItems[Location].Pressure;
        }

        public static int SizeOf()
        {
            // BlockSize is a public static shared by every CalLog, so changing it changes this
            // size and the length FillBlockFromArray demands.
            return (BlockSize * 12);
        }

        public unsafe int Temp(int Location)
        {
            return this.LogItems[Location].Temp;
        }

        // Properties
        public unsafe byte[] CopyOut
        {
            get
            {
                // Each read allocates a fresh array holding the whole log.
                byte[] Array = new byte[this.length * 12];
                IntPtr dptr = new IntPtr((void*) this.LogItems);
                Marshal.Copy(dptr, Array, 0, this.length * 12);
                return Array;
            }
        }

        public int Length
        {
            get
            {
                return this.length;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only this path nulls LogItems; the finalizer path frees through FreeItems and leaves
            // the pointer set.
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
