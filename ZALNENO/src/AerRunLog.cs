/*
 * Wraps a 136-byte unmanaged record made of three parts: a timestamp at its start, a 64-slot ring
 * of 16-bit run entries at bytes 4 to 131, and the ring's head index in byte 132. Entries are
 * addressed by age: Location 0 is the slot just before the head, and higher locations step
 * backwards with wraparound. Each entry packs an amp reading, a two-bit mark and a validity
 * pattern. Data enters through FillFromArray or CopyIn and leaves through CopyOut.
 */
using System;

namespace ZALNENO
{
    public unsafe class AerRunLog : IDisposable
    {
        Aerator_Run_Log* LogItem;
        public AerRunLog()
        {
            LogItem = (Aerator_Run_Log*)System.Runtime.InteropServices.Marshal.AllocHGlobal(136).ToPointer();
        }

        ~AerRunLog()
        {
            Dispose(false);
        }

        void cleanup()
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)LogItem));
        }

        void release()
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)LogItem));
        }

        public static int SizeOf()
        {
            return 136;
        }

        /// <summary>
        /// Maps an age to a ring slot. With the head byte at 5, Location 0 gives slot 4, and
        /// Location 5 gives (5-5-1) &amp; 63 = 63, wrapping to the end of the ring.
        /// </summary>
        public int CalcLocation(int Location)
        {
            {
                return (((int)((*(Byte*)((System.Byte*)LogItem + 132))- Location) - 1) & 63);
            }
        }

        public DateTime ReadTime()
        {
            {
                return UTLS.TimeConversion(*(DATETIME*)LogItem);
            }
        }

        /// <summary>
        /// Keeps the top six bits of the first four bytes in place and requires them to exceed
        /// 0x30000000, so their value must be 13 or more.
        /// </summary>
        public bool TimeValid()
        {
            {
                return ((uint)(*(int*)LogItem & -67108864) > 805306368u) == true;
            }
        }

        public int Amps(int Location)
        {
            {
                Aerator_Run_Log* ic;
                ic = LogItem;
                // Uses the same slot arithmetic as CalcLocation. The entry sits at byte 4 + slot*2
                // and its low 12 bits are the amps, so an entry of 0x4123 yields 0x123 = 291.
                return (int)(*(ushort*)((System.Byte*)ic + 4 + ((((int)(*(Byte*)((System.Byte*)ic + 132)) - Location) - 1) & 63) * 2) & 4095);
            }
        }

        public bool Valid(int Location)
        {
            {
                Aerator_Run_Log* ic;
                ic = LogItem;
                // True only when bits 15 and 14 are 0 and 1. An entry of 0x4123 is valid, while
                // 0xC123 and 0x0123 are not.
                return ((ushort)(*(ushort*)((System.Byte*)ic + 4 + ((((int)(*(Byte*)((System.Byte*)ic + 132)) - Location) - 1) & 63) * 2) & 49152) == 16384) == true;
            }
        }

        public int Mark(int Location)
        {
            {
                Aerator_Run_Log* ic;
                ic = LogItem;
                // Bits 12 and 13 of the entry, giving a value from 0 to 3; for 0x7123 the result
                // is 3.
                return (int)((*(ushort*)((System.Byte*)ic + 4 + ((((int)(*(Byte*)((System.Byte*)ic + 132)) - Location) - 1) & 63) * 2) >> 12) & 3);
            }
        }

        public void FillFromArray(byte[] ByteArray,int offset)
        {
            {
                // The array must end exactly where the 136 copied bytes end.
                if (ByteArray.Length != 136 + offset)
                {
                    throw new Exception("Length must be " + 136 + offset);
                }
                IntPtr ic;
                ic = new IntPtr((void*)LogItem);
                System.Runtime.InteropServices.Marshal.Copy(ByteArray, offset, ic, 136);
            }
        }

        public void CopyIn(byte[] ByteArray)
        {
            {
                if (ByteArray.Length != 136)
                {
                    throw new Exception("Length must be " + 136);
                }
                IntPtr ic;
                ic = new IntPtr((void*)LogItem);
                System.Runtime.InteropServices.Marshal.Copy(ByteArray, 0, ic, 136);
            }
        }

        public byte[] CopyOut
        {
            // Returns a new 136-byte array on each read, so changes to that array do not reach the
            // unmanaged block.
            get
            {
                {

                    byte[] ByteArray = new byte[136];
                    IntPtr ic;
                    ic = new IntPtr((void*)LogItem);
                    System.Runtime.InteropServices.Marshal.Copy(ic, ByteArray, 0, 136);
                    return ByteArray;
                }
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {
            if (LogItem == null)
            {
                return;
            }

            if (disposing == true)
            {
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)LogItem));
                }
            }
            else
            {
                release();
            }
            LogItem = null;
        }
        public void Dispose()
        {
            Dispose(true);   // explicitly cleaning up the resource
            GC.SuppressFinalize(this);       // resource clean up marked explicitly
        }
    }
}
