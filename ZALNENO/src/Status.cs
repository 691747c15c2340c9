/*
 * Wraps a 64-byte unmanaged status record that has a smaller layout than ExtStatus. It holds
 * per-buoy readings at bytes 24 and 28, a version at 32, a running bitmask at 34 and one amp byte
 * per aerator from 36. Per-buoy amp and state bytes start at 48, mode and remote bytes sit at 54
 * and 55, and a timestamp at 56. The alarm and alert words at bytes 8 and 16 become ALARMS and
 * ALERTS objects in the array constructor only. Indexed readers other than AeratorRunning go
 * through Field for range checking.
 */
using System;

namespace ZALNENO
{
    public unsafe class Status : IDisposable
    {
        public New_Status* MyStatus;
        public ALARMS Alarm;
        public ALERTS Alert;

        public Status(byte[] ByteArray,int offset)
        {
            MyStatus = (New_Status*)System.Runtime.InteropServices.Marshal.AllocHGlobal(64).ToPointer();
            FillFromArray(ByteArray,offset);
            Alert = new ALERTS(((ulong)(*(UInt64*)((byte*)MyStatus + 16))));
            Alarm = new ALARMS((((ulong)(*(UInt64*)((byte*)MyStatus + 8)))));
        }
        public Status()
        {
            // The block is left unfilled, so FillFromArray must run before any field is read.
            MyStatus = (New_Status*)System.Runtime.InteropServices.Marshal.AllocHGlobal(64).ToPointer();
            Alert = new ALERTS();
            Alarm = new ALARMS();
        }

        ~Status()
        {
            Dispose(false);
        }

        void cleanup()
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)MyStatus));
        }

        void release()
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)MyStatus));
        }

        /// <summary>
        /// Rejects reads that would cross byte 64, and, through the uint cast, negative positions.
        /// </summary>
        private byte* Field(int position, int width)
        {
            if ((uint)position > (uint)(64 - width))
            {
                throw new ArgumentOutOfRangeException("position");
            }
            return (byte*)MyStatus + position;
        }

        public ushort DO(int Buoy)
        {
            {
                return *(ushort*)Field(24 + Buoy * 2, 2);
            }
        }

        /// <summary>
        /// Read as unsigned here, unlike the signed read at the same offset in ExtStatus.
        /// </summary>
        public ushort WT(int Buoy)
        {
            {
                return *(ushort*)Field(28 + Buoy * 2, 2);
            }
        }

        /// <summary>
        /// Tests bit number Aerator of the word at byte 34 without Field's range check; Aerator 3
        /// tests mask 8. C# uses only the low five bits of the shift count.
        /// </summary>
        public bool AeratorRunning(int Aerator)
        {
            {
                return ((*(ushort*)((byte*)MyStatus + 34) & ((int)1 << Aerator)) == 0) != true;
            }
        }

        public int AeratorAmps(int Aerator)
        {
            {
                return *(byte*)Field(36 + Aerator, 1);
            }
        }

        public int TestAmps(int Buoy)
        {
            {
                // The stored byte is doubled, so 100 reads as 200 and every result is even and at
                // most 510.
                return *(byte*)Field(48 + Buoy, 1) << 1;
            }
        }

        public int CalAmps(int Buoy)
        {
            {
                return *(byte*)Field(50 + Buoy, 1) << 1;
            }
        }

        public String Version()
        {
            {
                String ret = "";
                ret = ret + (char)(*(ushort*)((byte*)MyStatus + 32) / 1000 + 48);
                ret = ret + (char)46;
                ret = ret + (char)(*(ushort*)((byte*)MyStatus + 32) % 1000 / 100 + 48);
                ret = ret + (char)(*(ushort*)((byte*)MyStatus + 32) % 100 / 10 + 48);
                ret = ret + (char)46;
                ret = ret + (char)(*(ushort*)((byte*)MyStatus + 32) % 10 + 48);
                return ret;
            }
        }

        /// <summary>
        /// Only 77 and 83 are recognised; every other byte value, including 0, maps to None.
        /// </summary>
        public ModeState OperationMode()
        {
            {
                int val = (int)(*(byte*)((byte*)MyStatus + 54));
                switch (val)
                {
                    case 77:
                        return ModeState.Maintenance;
                    case 83:
                        return ModeState.Seine;
                }

                return ModeState.None;
            }
        }

        /// <summary>
        /// Values 0 to 14 are consecutive, Rock1 to Rock8 take 20 to 27, and SanityCheck is 50.
        /// BuoyState casts the raw byte without checking it, so other values come back as unnamed
        /// enum values.
        /// </summary>
        public enum BuoyStates : int
        {

            Stop,
            StartTest,
            RelayTest,
            RunTest,
            WaitTest,
            Test,
            StartCal,
            RelayCal,
            RunCal,
            WaitCal,
            Cal,
            PostRunPause,
            PostRunCal,
            TestTimeout,
            CalTimeout,

            Rock1 = 20,
            Rock2,
            Rock3,
            Rock4,
            Rock5,
            Rock6,
            Rock7,
            Rock8,
            SanityCheck = 50

        }
        public enum ModeState : int
        {
            None = 0,
            Maintenance,
            Seine

        }

        public enum RemoteStates : int
        {
            Off = 0,
            On,
            Error

        }

        public BuoyStates BuoyState(int Buoy)
        {
            {
                return (BuoyStates)(*(Byte*)Field(52 + Buoy, 1));
            }
        }

        /// <summary>
        /// Byte 55 values 0 and 1 map to Off and On, and any other value is reported as Error.
        /// </summary>
        public RemoteStates RemoteState()
        {
            {
                int val = (int)(*(Byte*)((Byte*)MyStatus + 55));
                switch (val)
                {
                    case 0:
                        return RemoteStates.Off;
                    case 1:
                        return RemoteStates.On;
                }
                return RemoteStates.Error;
            }
        }

        public DateTime TimeDate
        {
            get
            {
                {
                    return UTLS.TimeConversion(*(DATETIME*)((Byte*)MyStatus + 56));
                }
            }
        }

        public void FillFromArray(byte[] ByteArray,int offset)
        {
            {
                // The array must end exactly 64 bytes after offset; otherwise nothing is copied.
                if (ByteArray.Length != offset+64)
                {
                    throw new Exception("Length must be " + 64);
                }
                else
                {
                    IntPtr ic;
                    ic = new IntPtr((void*)MyStatus);
                    System.Runtime.InteropServices.Marshal.Copy(ByteArray, offset, ic, 64);
                }
            }
        }

        /// <summary>
        /// The disposing path frees the block and nulls the pointer, while the finalizer path frees
        /// it through release.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {

            if (disposing == true)
            {
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr((void*)MyStatus));
                    MyStatus = null;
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
