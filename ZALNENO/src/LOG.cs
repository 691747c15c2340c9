/*
 * Keeps data log records in an unmanaged array of 12-byte records and unpacks packed readings and
 * aerator bits from them. FillBlockFromArray copies in blocks of BlockSize records chosen by
 * Group, and the readers then index the array by record. For Temp and Oxgyen, Buoy 0 reads fields
 * in TempO2 and any other Buoy reads 9-bit fields in Error.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    /// <summary>
    /// TempO2 packs the aerator bits in 0 to 11, the buoy 0 Oxgyen value in 12 to 20 and the buoy 0
    /// Temp value in 21 to 29; Error packs the other buoy's Oxgyen in 0 to 8 and Temp in 9 to 17.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LOG
    {
        public DATETIME Time;
        public int TempO2;
        public int Error;
    }

    public unsafe class Log : IDisposable
    {
        // Fields
        public static int BlockSize = 0x10;
        private unsafe LOG* LogItems;
        private int length;

        // Methods
        public unsafe Log(int ArrayLength)
        {
            int size;
            // Same bound as CalLog: the largest count whose 12-byte total fits in 32 unsigned
            // bits, with negative counts taking the -1 branch.
            if (((uint) ArrayLength) <= 0x15555555)
            {
                size = ArrayLength * 12;
            }
            else
            {
                size = -1;
            }
            this.LogItems = (LOG*) Marshal.AllocHGlobal(size).ToPointer();
            this.length = ArrayLength;
            GC.KeepAlive(this);
        }

        ~Log()
        {
            this.Dispose(false);
        }

        private unsafe void FreeItems()
        {
            Marshal.FreeHGlobal(new IntPtr((void*) this.LogItems));
            GC.KeepAlive(this);
        }

        public unsafe void FillBlockFromArray(byte[] ByteArray, int Group)
        {
            uint num = (uint) (BlockSize * 12);
            if (ByteArray.Length != num)
            {
                throw new Exception("Length must be " + ((uint) (BlockSize * 12)));
            }
            // BlockSize 16 gives 192-byte blocks at offset 192 * Group; an offset past the end
            // throws, and the last block copies only the bytes that remain.
            long num2 = ((long) BlockSize * Group) * 12;
            int length = this.length;
            long total = ((long) length) * 12;
            if ((num2 < 0) || (num2 > total))
            {
                throw new Exception("Buffer overrun at " + length);
            }
            int count = (int) Math.Min((long) (BlockSize * 12), total - num2);
            IntPtr dptr = new IntPtr((void*) (((byte*) this.LogItems) + num2));
            Marshal.Copy(ByteArray, 0, dptr, count);
        }

        public unsafe DateTime ReadTime(int Log)
        {
            return UTLS.TimeConversion(this.LogItems[Log].Time);
        }

        public unsafe int Temp(int Location, int Buoy)
        {
            if (Buoy == 0)
            {
                // The signed shift brings in sign bits, but the 0x1ff mask drops them. Example:
                // TempO2 = (100 << 21) | (50 << 12) gives Temp 100 and Oxgyen 50.
                return ((this.LogItems[Location].TempO2 >> 0x15) & 0x1ff);
            }
            // Any nonzero Buoy reads Error bits 9 to 17.
            return ((this.LogItems[Location].Error >> 9) & 0x1ff);
        }

        public unsafe int Oxgyen(int Location, int Buoy)
        {
            if (Buoy == 0)
            {
                return ((this.LogItems[Location].TempO2 >> 12) & 0x1ff);
            }
            // Any nonzero Buoy reads Error bits 0 to 8.
            return (this.LogItems[Location].Error & 0x1ff);
        }

        /// <summary>
        /// TempO2 bits 0 to 11, below the buoy 0 oxygen, flag aerators 0 to 11 as running.
        /// </summary>
        public unsafe bool Aerator(int Location, int Aerator)
        {
            // C# masks an int shift count to five bits, so Aerator 32 reads bit 0 again.
            return ((this.LogItems[Location].TempO2 >> Aerator) & 1) != 0;
        }

        public static int SizeOf()
        {
            return (BlockSize * 12);
        }

        // Properties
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
            // Both paths free the array, and LogItems is nulled after either.
            if (disposing)
            {
                Marshal.FreeHGlobal(new IntPtr((void*) this.LogItems));
                GC.KeepAlive(this);
            }
            else
            {
                this.FreeItems();
            }
            this.LogItems = null;
        }
    }
}
