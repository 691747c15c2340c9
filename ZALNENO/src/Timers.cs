using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    /// <summary>
    /// Maintains a set of timer settings for the control.
    /// </summary>
    public class Timers : IDisposable
    {
        #region Enums

        // ordering is important!  [ makes length 32 bit ]
        public enum TimerTypes
        {
            /// <summary>
            /// Values start at 1, so a zero type byte matches no member.
            /// </summary>
            Single       = 1,
            Daily        = 2,
            Multi        = 3,
            SplitDaily   = 4,
            SplitMult    = 5,
            DailyWkd     = 6,
            User         = 7,
            // Names used by callers written against other generations (see the README, "Name judgements").
            Frequency = Single, Day = Daily, Week = Multi, BiWeek = SplitDaily, Month = SplitMult,
            Weekdays = DailyWkd, SplitPondDaily = SplitDaily, SplitPondMulti = SplitMult, DailyDays = DailyWkd
        }
        #endregion 
        #region Managed subclasses
        #region Timer Periods
        public class _TimerPeriod
        {
            private unsafe TimerPeriod *MyPtr;
            

            public unsafe _TimerPeriod(TimerPeriod* ptr)
            {
                MyPtr = ptr;
            }
            public _TimerPeriod()
            {
            }

            /// <summary>
            /// Start of the timer period.
            /// </summary>
            public unsafe short StartMinute
            {
                // Each period is 4 bytes: a 16-bit start at 0 and a 16-bit end at 2.
                get {return *(short*)(MyPtr);}
                set {*(short*)(MyPtr) = (short)value;}
            }

            /// <summary>
            /// End of the timer period.
            /// </summary>
            public unsafe short EndMinute
            {
                get {return *(short*)((byte*)MyPtr+2);}
                set {*(short*)((byte*)MyPtr+2) = (short)value;}
            }

        }
        #endregion
        public class _OOPTimer
        {
            private unsafe OOP_TIMER *MyPtr;
            
            public  _TimerPeriod[] Time;

            public unsafe _OOPTimer(OOP_TIMER* ptr)
            {
                MyPtr = ptr;
                Time = new _TimerPeriod[3];
                int i = 0;
                do
                {
                    // The periods sit at 0, 4 and 8, ahead of the bytes at 12-14.
                    _TimerPeriod period = new _TimerPeriod( (TimerPeriod*)((byte*)MyPtr + i*4) );
                    Time[i] = period;
                    i ++;
                } while (i < 3);
            }
            public _OOPTimer()
            {
                // Every accessor dereferences MyPtr, so only the pointer constructor gives a
                // usable timer.
                throw new Exception("Must be initialized properly");
            }

            /// <summary>
            /// Returns/sets whether the daily time is enabled.
            /// If !_dEnabled, no other setting matters.
            /// </summary>
            public unsafe bool Enabled
            {
                // Any nonzero byte reads as true.
                [return: MarshalAs(UnmanagedType.U1)]
                get {return ((*((byte*)MyPtr + 12)) != 0 ? true : false); }
                [param: MarshalAs(UnmanagedType.U1)]
                set {*(bool*)((byte*)MyPtr+12) = value; }
            }
            /// <summary>
            /// The type of the timer schedule.
            /// </summary>
            public unsafe TimerTypes Type
            {
                // Type is the single byte 13. A byte outside 1-7 comes back as an undefined
                // TimerTypes value, and the setter keeps only the low 8 bits.
                get { return (TimerTypes)(*((byte*)MyPtr + 13)); }
                set { (*(sbyte*)((byte*)MyPtr + 13)) = (sbyte)((int)value); }
            }

            /// <summary>
            /// Is the Timer Started.
            /// </summary>
            public unsafe bool Started
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get {return ((*((byte*)MyPtr + 14)) != 0 ? true : false); }
                [param: MarshalAs(UnmanagedType.U1)]
                set {*(bool*)((byte*)MyPtr+14) = value; }
            }

            /// <summary>
            /// This is the only case supporting array pattern.
            /// Set to true if the timer runs on this day. Day uses
            /// the Microsoft convention if Sunday = 0, Saturday = 6.
            /// </summary>
            public bool get_WeekDay(int Day) { return this[Day]; }
            public void set_WeekDay(int Day, bool value) { this[Day] = value; }
            public unsafe bool this[int Day]
            {
                // Day selects bit Day of byte 14, the byte Started also reads and writes; writing
                // Started stores 0 or 1 there. Setting Sunday and Saturday gives 0x41. Days 8 to
                // 31 select no bit of the byte, so they read false and setting them changes
                // nothing.
                [return: MarshalAs(UnmanagedType.U1)]
                get { return ((*((byte*)MyPtr + 14)) & (1 << Day)) > 0 ? true : false;}  // use !=0 never 1
                [param: MarshalAs(UnmanagedType.U1)]
                set			
                {
                    if (value) (*(sbyte*)((byte*)MyPtr + 14)) = (sbyte)((1 << Day) | (*((byte*)MyPtr + 14)));
                    else
                    (*(sbyte*)((byte*)MyPtr + 14)) = (sbyte)(~(1 << Day) & (*((byte*)MyPtr + 14))); 
                }
            }
        }
        #endregion


        public _OOPTimer[] Timer;

        public unsafe TIMERS* TMR;

        
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Single1(int Aerator)
        {
            // The flag byte for an aerator is at 96 + Aerator, and Aerator is not range-checked.
            // Values 0 to 11 stay within bytes 96-107, which IsEqualTo compares and the checksum
            // covers. Bits 0-5 are Single1, Single2, Daily1, Daily2, Multi1 and Multi2, so 0x24
            // reads as Daily1 and Multi2.
            return (((*(sbyte*)((byte*)TMR + Aerator + 96)) & (0x01)) != 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Single2(int Aerator)
        {
            return ( (((*(sbyte*)((byte*)TMR + Aerator + 96)) & (0x02)) >> 1) != 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Daily1(int Aerator)
        {
            return  ((((*(sbyte*)((byte*)TMR + Aerator + 96)) & (0x04)) >> 2) != 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Daily2(int Aerator)
        {
            return (  (((*(sbyte*)((byte*)TMR + Aerator + 96)) & (0x08)) >> 3) != 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Multi1(int Aerator)
        {
            return ( (((*(sbyte*)((byte*)TMR + Aerator + 96)) & (0x10)) >> 4) != 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Multi2(int Aerator)
        {
            return ( (((*(sbyte*)((byte*)TMR + Aerator + 96)) & (0x20)) >> 5) != 0);
        }

        // Setters for the six flag bits read above.
        public void Single1(int Aerator, bool value) { SetFlag(Aerator, 0x01, value); }
        public void Single2(int Aerator, bool value) { SetFlag(Aerator, 0x02, value); }
        public void Daily1(int Aerator, bool value) { SetFlag(Aerator, 0x04, value); }
        public void Daily2(int Aerator, bool value) { SetFlag(Aerator, 0x08, value); }
        public void Multi1(int Aerator, bool value) { SetFlag(Aerator, 0x10, value); }
        public void Multi2(int Aerator, bool value) { SetFlag(Aerator, 0x20, value); }

        private unsafe void SetFlag(int Aerator, int mask, bool value)
        {
            byte* flags = (byte*)TMR + Aerator + 96;
            *flags = (byte)(value ? *flags | mask : *flags & ~mask);
        }

        /// <summary>
        /// Creates and initializes a managed TIMER object.
        /// </summary>
        public Timers(byte[] ByteArray) : this(ByteArray, 0) { }

        public unsafe Timers(byte[] ByteArray, int offset)
        {
            TMR = (TIMERS*) Module1.@new((uint)sizeof(TIMERS));
            int i;
            Timer = new _OOPTimer[6];
            int j = 0; 
            // The loop steps by sizeof(OOP_TIMER) until 96 bytes are covered. With a 16-byte
            // OOP_TIMER that gives offsets 0 to 80 for the 6 slots, the same stride IsEqualTo
            // uses.
            i = 0;
            do
            {
                _OOPTimer timer = new _OOPTimer( (OOP_TIMER*)((byte*)TMR + i) );
                Timer[j] = timer;
                j ++;
                i += sizeof(OOP_TIMER);
            } while (i < 96);
            this.FillFromArray(ByteArray, offset);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Creates and initializes a managed TIMER object.
        /// </summary>
        public unsafe Timers()
        {
            TMR = (TIMERS*) Module1.@new((uint)sizeof(TIMERS));
            int i;
            Timer = new _OOPTimer[6];
            int j = 0; 
            i = 0;
            do
            {
                _OOPTimer timer = new _OOPTimer( (OOP_TIMER*)((byte*)TMR + i) );
                Timer[j] = timer;
                j ++;
                i += sizeof(OOP_TIMER);
            } while (i < 96);
            System.GC.KeepAlive(this);
        }

        private unsafe void _Dispose()
        {
            Module1.delete(TMR);
            System.GC.KeepAlive(this);
        }          

        private unsafe void _Dispose(bool disposing)
        {
            Module1.delete(TMR);
            System.GC.KeepAlive(this);
        }
        
        
        // The following methods hide members of the native class.

        public static unsafe int SizeOf()
        {
            return sizeof (TIMERS);
        }



        // Public GetAccessors and SetAccessors
        /// <summary>
        /// Fills in the underlying native object from 
        /// a managed byte array. The array length must 
        /// be sizeof(TIMERS). 
        /// </summary>
        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            // Length must equal offset plus sizeof(TIMERS) exactly, although the message reports
            // only sizeof(TIMERS).
            if (ByteArray.Length != sizeof(TIMERS) + offset) throw new Exception("Length must be " + sizeof(TIMERS));
            IntPtr addr = new IntPtr( TMR );       // Gets the address of the native object.
            Marshal.Copy(ByteArray, offset, addr, sizeof(TIMERS));           // Copies the byte array into the native object.
        }

        /// <summary>
        /// Exports the native object as a byte array.
        /// </summary>
        public unsafe byte[] ArrayFromStruct()
        {
            byte[] tempArray = new byte[sizeof(TIMERS)];
            IntPtr addr = new IntPtr( TMR );      // Gets the address of the native object.
            Marshal.Copy(addr, tempArray, 0, sizeof( TIMERS ) );
            return tempArray;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool CrcValid()
        {
            // The checksum covers bytes 0-107, the aerator flag bytes included, and is stored at
            // 108. Call SetCRC after any change before export.
            return UTLS.ComputeChecksum((sbyte*)TMR, 108) == *(ushort*)((byte*)TMR + 108/*offsetof(TIMERS, crc)*/);
        }

        public unsafe void SetCRC()
        {
            *(ushort*)((byte*)TMR + 108/*offsetof(TIMERS, crc)*/) = UTLS.ComputeChecksum((sbyte*)TMR, 108);
        }

        /// <summary>
        /// Access to the unsigned short crc value. 
        /// </summary>
        public unsafe ushort crc()
        {
            return *(ushort*)((byte*)TMR + 108/*offsetof(TIMERS, crc)*/);
        }

        /// <summary>
        /// Computes the checksum, ignoring crc value.
        /// </summary>
        public unsafe ushort crc_rev()
        {
            // This uses a different routine from ComputeChecksum and is not compared with the
            // stored crc here.
            return UTLS.crc16_rev(TMR, 108);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEqualTo(Timers timers)
        {
            byte* me = (byte*)TMR;
            byte* other = (byte*)timers.TMR;
            int i;

            // A full byte match, crc included, returns true at once.
            for (i = 0; i < sizeof(TIMERS); i++)
            {
                if (me[i] != other[i]) break;
            }
            if (i == sizeof(TIMERS)) return true;

            // This point is reached only when some byte differs. From here only bytes 96-107 are
            // compared, plus, for each of the 6 timers, the Enabled byte, the first period's start
            // and end, and the type. Periods 1 and 2, bytes 14 and 15, and the crc at 108 are
            // ignored.
            for (i = 96; i < 108; i++)
            {
                if (me[i] != other[i]) return false;
            }

            for (int j = 0; j < 6; j++)
            {
                // Timer j starts at j * 16, so timer 2's Enabled byte is byte 44.
                byte* myTimer = me + j * 16;
                byte* otherTimer = other + j * 16;
                if (myTimer[12] != otherTimer[12]) return false;
                if (*(short*)(myTimer + 2) != *(short*)(otherTimer + 2)) return false;
                if (*(short*)myTimer != *(short*)otherTimer) return false;
                if (myTimer[13] != otherTimer[13]) return false;
            }
            return true;
        }

        #region Dispose Pattern
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free TMR, after which every _OOPTimer and _TimerPeriod in Timer points
            // at freed memory.
            if (disposing)
            {
                Module1.delete(TMR);
                TMR = null;
                System.GC.KeepAlive(this);
            }
            else
            {
                _Dispose();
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
