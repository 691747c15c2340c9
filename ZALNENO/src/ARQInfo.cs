/*
 * Wraps a fixed 24-byte block of unmanaged memory holding twelve 16-bit words, and exposes ten
 * flag bits of each word as boolean getters. A constructor allocates the block with AllocHGlobal,
 * and FillBlockFromArray copies the raw bytes into it. Every getter goes through Word, which
 * bounds-checks the word index before reading. Dispose or the finalizer frees the block and then
 * nulls the pointer.
 */
using System;

namespace ZALNENO
{
    public unsafe class ArqInfo : IDisposable
    {
        /// <summary>
        /// Points at the 24-byte unmanaged block. It is null after Dispose, which is what turns a
        /// second Dispose into a no-op.
        /// </summary>
        _ARQinfo* LogItems;
        /// <summary>
        /// Count of 16-bit words in the block: 12 words of 2 bytes fill the 24 bytes allocated.
        /// </summary>
        private int length;

        public ArqInfo(byte[] ByteArray,int offset)
        {
            LogItems = (_ARQinfo*)System.Runtime.InteropServices.Marshal.AllocHGlobal(24).ToPointer();
            length = 12;
            FillBlockFromArray(ByteArray, offset);
        }

        /// <summary>
        /// The block holds whatever AllocHGlobal returned, so FillBlockFromArray must run before
        /// any flag is read.
        /// </summary>
        public ArqInfo()
        {
            LogItems = (_ARQinfo*)System.Runtime.InteropServices.Marshal.AllocHGlobal(24).ToPointer();
            length = 12;
        }

        ~ArqInfo()
        {
            Dispose(false);
        }

        void cleanup()
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)LogItems));
        }

        void release()
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)LogItems));
        }

        public static int SizeOf()
        {
            return 24;
        }

        /// <summary>
        /// The cast to uint folds negative indexes into the same check, so -1 and 12 both throw.
        /// Index 5 reads bytes 10 and 11 in the machine's byte order.
        /// </summary>
        private ushort Word(int Location)
        {
            if ((uint)Location >= (uint)length)
            {
                throw new ArgumentOutOfRangeException("Location");
            }
            return *(ushort*)((byte*)LogItems + Location * 2);
        }

        /// <summary>
        /// Bit 0 of the word; the getters below read bits 1 through 9 the same way. For example, a
        /// word of 0x0205 gives Buoy1, Single_1 and MinRun true.
        /// </summary>
        public bool Buoy1(int Location)
        {
            {
                return ((Word(Location) & 1) == 1) == true;
            }
        }

        public bool Buoy2(int Location)
        {
            {
                return ((ushort)((Word(Location)) >> 1 & 1) == 1) == true;
            }
        }

        public bool Single_1(int Location)
        {
            {
                return ((ushort)((Word(Location)) >> 2) & 1) == 1 == true;
            }
        }

        public bool Single_2(int Location)
        {
            {
                return ((ushort)((Word(Location)) >> 3) & 1) == 1 == true;
            }
        }

        public bool Daily_1(int Location)
        {
            {
                return ((ushort)((Word(Location)) >> 4) & 1) == 1 == true;
            }
        }

        public bool Daily_2(int Location)
        {
            {
                return ((ushort)((Word(Location)) >> 5) & 1) == 1 == true;
            }
        }

        public bool Multi_1(int Location)
        {
            {
                return ((ushort)((Word(Location)) >> 6) & 1) == 1 == true;
            }
        }

        public bool Multi_2(int Location)
        {
            {
                return ((ushort)((Word(Location)) >> 7) & 1) == 1 == true;
            }
        }

        public bool ER(int Location)
        {
            {
                return ((ushort)((Word(Location)) >> 8) & 1) == 1 == true;
            }
        }

        public bool MinRun(int Location)
        {
            {
                return ((ushort)((Word(Location)) >> 9) & 1) == 1 == true;
            }
        }

        /// <summary>
        /// Exactly 24 bytes must lie between offset and the end of the array, so a longer array is
        /// rejected even when it holds enough bytes; a 30-byte array needs offset 6.
        /// </summary>
        public void FillBlockFromArray(byte[] ByteArray,int offset)
        {
            {
                if (ByteArray.Length - offset != 24)
                {
                    throw new Exception("Length must be " + 24);
                }
                IntPtr ic;
                ic = new IntPtr((void*)LogItems);
                System.Runtime.InteropServices.Marshal.Copy(ByteArray,offset, ic, 24);
            }
        }

        public int Length
        {
            get
            {
                return length;               
            }
        }


        /// <summary>
        /// Both paths free the block and then null the pointer, and the null check at the top keeps
        /// a disposed object from freeing it twice.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {

            if (LogItems == null)
            {
                return;
            }
            if (disposing == true)
            {
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)LogItems));
                }
            }
            else
            {
                release();
            }
            LogItems = null;
        }
        public void Dispose()
        {
            Dispose(true);   // explicitly cleaning up the resource
            GC.SuppressFinalize(this);       // resource clean up marked explicitly
        }

    }
}
