/*
 * Holds a caller-sized array of 20-byte amp records in unmanaged memory and reads single fields
 * out of them. Records arrive in blocks of BlockSize records through FillBlockFromArray, which
 * places each block by its group number. Every reader goes through Record, which checks both the
 * record index and the byte range inside the record.
 */
using System;


namespace ZALNENO
{
    public unsafe class AmpLog : IDisposable
    {
        AMP_LOG* LogItems;
        private int length;

        public AmpLog(int ArrayLength)
        {
            uint utmp;
            length = ArrayLength;
            // Sizes the buffer at 20 bytes per record, so 24 records take 480 bytes. Counts above
            // 214748364, and negative counts once cast to uint, request UInt32.MaxValue bytes
            // instead.
            if ((uint)ArrayLength <= 214748364u)
            {
                utmp = (uint)(ArrayLength * 20);
            }
            else
            {
                utmp = UInt32.MaxValue;
            }
            LogItems = (AMP_LOG*)System.Runtime.InteropServices.Marshal.AllocHGlobal(new IntPtr((long)utmp)).ToPointer();
        }

        ~AmpLog()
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

        /// <summary>
        /// Records per block. SizeOf and FillBlockFromArray both derive from this value, so with 12
        /// a block is 240 bytes.
        /// </summary>
        public static int BlockSize = 12;

        public static int SizeOf()
        {
            return (int)BlockSize * 20;
        }

        /// <summary>
        /// A record holds a time at byte 0, one byte per aerator from byte 4, test amps at 16 and
        /// 17, and cal amps at 18 and 19. Position plus width may not pass 20.
        /// </summary>
        private byte* Record(int Location, int position, int width)
        {
            if ((uint)Location >= (uint)this.length)
            {
                throw new ArgumentOutOfRangeException("Location");
            }
            if ((uint)position > (uint)(20 - width))
            {
                throw new ArgumentOutOfRangeException("position");
            }
            return (byte*)LogItems + (long)Location * 20 + position;
        }

        public DateTime ReadTime(int Log)
        {
            {
                return UTLS.TimeConversion(*(DATETIME*)Record(Log, 0, 4));
            }
        }

        public int AeratorAmps(int Location,int A)
        {
            {
                return *(byte*)Record(Location, 4 + A, 1);
            }
        }

        public int TestAmps(int Location, int Buoy)
        {
            {
                return *(byte*)Record(Location, 16 + Buoy, 1);
            }
        }

        public int CalAmps(int Location,int Buoy )
        {
            {
                return *(byte*)Record(Location, 18 + Buoy, 1);
            }
        }

        public void FillBlockFromArray(byte[] ByteArray,int Group)
        {
            {
                IntPtr ic;             
                int ipos;
                if (ByteArray.Length != BlockSize * 20)
                {
                    throw new Exception("Length must be " + BlockSize * 20);
                }
                // Group g starts at g*240 bytes. A start past the end throws, while a start
                // exactly at the end gives a count of 0 and returns. With 30 records (600 bytes),
                // group 2 starts at byte 480 and copies only 120 bytes, which fill the last 6
                // records.
                ipos = BlockSize * Group * 20;
                if ((uint)ipos > ((uint)(this.length * 20)))
                {
                    throw new Exception("Buffer overrun at " + this.length);
                }
                int offset;
                offset = BlockSize * Group * 20;
                int count = (int)Math.Min((long)BlockSize * 20, (long)this.length * 20 - (uint)offset);
                if (count <= 0)
                {
                    return;
                }
                ic = new IntPtr((void*)((Byte*)LogItems + offset));
                System.Runtime.InteropServices.Marshal.Copy(ByteArray, 0, ic, count);
            }
        }
        public int Length
        {
            get
            {
                return length;
            }
        }


        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {

            if (disposing == true)
            {
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)LogItems));
                    LogItems = null;
                }
            }
            else
            {
                release();
            }
        }
        public void Dispose()
        {
            Dispose(true);   // explicitly cleaning up the resource
            GC.SuppressFinalize(this);       // resource clean up marked explicitly
        }


    }
}
