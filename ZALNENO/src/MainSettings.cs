/*
 * Wraps one native MAINSETTINGS block, allocated with Module1.@new, behind managed views that read
 * and write its packed fields in place. The constructors allocate the block, then build _AmpLimit
 * and _Limit objects that each hold only an address at a fixed offset inside it, so every get and
 * set goes straight to native memory. FillFromArray loads raw bytes into the block and
 * ArrayFromStruct copies them back out. A 16-bit checksum over the first 92 bytes is stored at
 * offset 92 and checked by CrcValid. Dispose frees the block, after which the views must not be
 * used, since they still hold addresses inside it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    /// <summary>
    /// Settings for Main Control .
    /// </summary>
    public class MainSettings : IDisposable
    {
        #region Managed subclasses

        #region Amp limit

        /// <summary>
        /// A set of threshold higher/lower limits. 
        /// </summary>
        public class _AmpLimit
        {
            /// <summary>
            /// Address inside the owning MainSettings block; the 32-bit word there packs three
            /// 10-bit thresholds.
            /// </summary>
            private unsafe AMPLIMIT* MyPtr;
            
            public unsafe _AmpLimit(AMPLIMIT* ptr)
            {
                MyPtr = ptr;
            }
            
            public _AmpLimit()
            {
            }

            /// <summary>
            /// Acess to the unsigned int _low in bitfield combo. 
            /// </summary>
            public unsafe uint Low
            {
                // Bits 0-9 of the word, so the result ranges from 0 to 1023.
                get { return (uint)((*((int*)MyPtr)) & 1023); }
                // The form ((old ^ new) & mask) ^ old replaces only the bits under the mask and
                // keeps the rest. A value above 1023 loses its higher bits, so setting 1500 stores
                // 476.
                set { (*((int*)MyPtr)) = (int)((((*((int*)MyPtr)) ^ (int)value) & 1023) ^ (*((int*)MyPtr))); }
            }

            /// <summary>
            /// Unsigned int _mid 
            /// </summary>
            public unsafe uint Mid
            {
                // Bits 10-19, shifted down to the range 0 to 1023.
                get { return (uint)(((*((int*)MyPtr)) >> 10) & 1023); }
                // Same masked replace with mask 1047552, which covers bits 10-19. The value is
                // shifted into place first, so any of its bits past the tenth fall outside the
                // mask and are dropped.
                set { (*((int*)MyPtr)) = (int)(((((int)value << 10) ^ (*((int*)MyPtr))) & 1047552) ^ (*((int*)MyPtr))); }
            }

            /// <summary>
            /// Unsigned int _high 
            /// </summary>
            public unsafe uint High
            {
                // Bits 20-29; bits 30 and 31 of the word are read by none of the three properties.
                get { return (uint)(((*((int*)MyPtr)) >> 20) & 1023); }
                // Mask 1072693248 covers bits 20-29, so Low, Mid and bits 30-31 keep their values.
                set { (*((int*)MyPtr)) = (int)(((((int)value << 20) ^ (*((int*)MyPtr))) & 1072693248) ^ (*((int*)MyPtr))); }
            }
        }

        #endregion
        #region Limit

        /// <summary>
        /// A higher/lower limit with reset. 
        /// </summary>
        public class _Limit
        {
            /// <summary>
            /// Address of a two-byte pair, with the set point in the first byte and the reset value
            /// in the second.
            /// </summary>
            private unsafe LIMIT* MyPtr;

            public unsafe _Limit(LIMIT* ptr)
            {
                MyPtr = ptr;
            }
             public _Limit()
            {
            }
    
            /// <summary>
            /// The value at which the test should stop. 
            /// </summary>
            public unsafe uint SetPoint
            {
                get { return (*(byte*)MyPtr); }
                // Only the low 8 bits are stored, so 300 is written as 44; Reset truncates the
                // same way.
                set { *(byte*)MyPtr = (byte)value; }
            }

            /// <summary>
            /// The value at which the test should reset. 
            /// </summary>
            public unsafe uint Reset
            {
                get { return (*((byte*)MyPtr + 1)); }
                set { *((byte*)MyPtr + 1) = (byte)value; }
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Native block owned by this object; Dispose sets it to null.
        /// </summary>
        public unsafe MAINSETTINGS* MS;

        public _AmpLimit[] AeratorAmpLimit;

        public _AmpLimit[] TestAmpLimits;
        public _AmpLimit[] CalAmpLimits;
        public _Limit[] LowDO;
        public _Limit[] IntLowDO;
        public _Limit DoTrend;
        public _Limit Prior24Temp;
        public _Limit Prior24DO;


        /// <summary>
        /// Lock object for callers. No method shown here takes it, so callers that share a
        /// MainSettings across threads must lock on it themselves.
        /// </summary>
        public object ThreadLock;        

        /// <summary>
        /// Creates and initializes a managed MainSettings object.
        /// </summary>
        public MainSettings(byte[] ByteArray) : this(ByteArray, 0) { }

        public unsafe MainSettings(byte[] ByteArray, int offset)
        {
            // The views built below only store addresses, so they can be created before the block
            // holds any data.
            MS = (MAINSETTINGS*)Module1.@new((uint)sizeof(MAINSETTINGS));
            AeratorAmpLimit = new _AmpLimit[12];
            TestAmpLimits = new _AmpLimit[2];
            CalAmpLimits = new _AmpLimit[2];
            LowDO = new _Limit[2];
            IntLowDO = new _Limit[2];

            int i;
            int j; int k; int l;
            int m = 0;
            // Offsets 8, 12, ..., 52 in steps of 4 give exactly the 12 AeratorAmpLimit entries.
            l = 8;
            do
            {
                _AmpLimit aampLimit = new _AmpLimit((AMPLIMIT*)((byte*)MS + l));
                AeratorAmpLimit[m] = aampLimit;
                m ++;
                l += 4;
            } while (l < 56);
            
            i = 0;
            // Two passes, with j at 64 and 68 and k at 76 and 78. They place test limits at 56 and
            // 60, cal limits at 64 and 68, LowDO at 72 and 74, and IntLowDO at 76 and 78.
            k = 76;
            j = 64;
            do
            {
                _AmpLimit testAmpLimit = new _AmpLimit((AMPLIMIT*)((byte*)MS + (j - 8)));
                TestAmpLimits[i] = testAmpLimit;
                _AmpLimit calAmpLimit = new _AmpLimit((AMPLIMIT*)((byte*)MS + j));
                CalAmpLimits[i] = calAmpLimit;
                _Limit lowDO = new _Limit((LIMIT*)((byte*)MS + (k - 4)));
                LowDO[i] = lowDO;
                _Limit intLowDO = new _Limit((LIMIT*)((byte*)MS + k));
                IntLowDO[i] = intLowDO;
                i ++;
                j += 4;
                k += 2;
            } while (j < 72);

            // The three single limits sit at 84, 86 and 88, ahead of the checksum at 92.
            _Limit doTrend = new _Limit((LIMIT*)((byte*)MS + 84));
            DoTrend = doTrend;
            _Limit prior24Temp = new _Limit((LIMIT*)((byte*)MS + 86));
            Prior24Temp = prior24Temp;
            _Limit prior24DO = new _Limit((LIMIT*)((byte*)MS + 88));
            Prior24DO = prior24DO;

            ThreadLock = new object();

            // Filled last, once every view exists; FillFromArray throws if the array length is
            // wrong.
            this.FillFromArray(ByteArray, offset);
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Creates and initializes a managed MainSettings object.
        /// </summary>
        public unsafe MainSettings()
        {
            // Same layout as the byte-array constructor, but no data is copied into the block.
            MS = (MAINSETTINGS*)Module1.@new((uint)sizeof(MAINSETTINGS));
            AeratorAmpLimit = new _AmpLimit[12];
            TestAmpLimits = new _AmpLimit[2];
            CalAmpLimits = new _AmpLimit[2];
            LowDO = new _Limit[2];
            IntLowDO = new _Limit[2];
            int i;
            int j; int k; int l;
            int m = 0;
            l = 8;
            do
            {
                _AmpLimit aampLimit = new _AmpLimit((AMPLIMIT*)((byte*)MS + l));
                AeratorAmpLimit[m] = aampLimit;
                m ++;
                l += 4;
            } while (l < 56);
            
            i = 0;
            k = 76;
            j = 64;
            do
            {
                _AmpLimit testAmpLimit = new _AmpLimit((AMPLIMIT*)((byte*)MS + (j - 8)));
                TestAmpLimits[i] = testAmpLimit;
                _AmpLimit calAmpLimit = new _AmpLimit((AMPLIMIT*)((byte*)MS + j));
                CalAmpLimits[i] = calAmpLimit;
                _Limit lowDO = new _Limit((LIMIT*)((byte*)MS + (k - 4)));
                LowDO[i] = lowDO;
                _Limit intLowDO = new _Limit((LIMIT*)((byte*)MS + k));
                IntLowDO[i] = intLowDO;
                i ++;
                j += 4;
                k += 2;
            } while (j < 72);
            _Limit doTrend = new _Limit((LIMIT*)((byte*)MS + 84));
            DoTrend = doTrend;
            _Limit prior24Temp = new _Limit((LIMIT*)((byte*)MS + 86));
            Prior24Temp = prior24Temp;
            _Limit prior24DO = new _Limit((LIMIT*)((byte*)MS + 88));
            Prior24DO = prior24DO;

            ThreadLock = new object();
            System.GC.KeepAlive(this);
        }

        private unsafe void _Dispose()
        {
            Module1.delete(MS);
            System.GC.KeepAlive(this);
        }

        private unsafe void _Dispose(bool disposing)
        {
            Module1.delete(MS);
            System.GC.KeepAlive(this);
        }
        
        
        // The following methods hide members of the native class.

        public static unsafe int SizeOf()
        {
            return sizeof (MAINSETTINGS);
        }



        // Public GetAccessors and SetAccessors
        /// <summary>
        /// Fills in the underlying native object from 
        /// a managed byte array. The array length must 
        /// be sizeof(MAINSETTINGS). 
        /// </summary>

        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            // The array must end exactly where the struct ends. With offset 10 the length must be
            // sizeof(MAINSETTINGS) + 10; any longer or shorter array throws.
            if (ByteArray.Length != sizeof(MAINSETTINGS) + offset) throw new Exception("Length must be " + sizeof(MAINSETTINGS) + offset);
            IntPtr addr = new IntPtr( MS );       // Gets the address of the native object.
            Marshal.Copy(ByteArray, offset, addr, sizeof(MAINSETTINGS));           // Copies the byte array into the native object.
        }

        /// <summary>
        /// Exports the native object as a byte array.
        /// </summary>
        public unsafe byte[] ArrayFromStruct()
        {
            // The copy includes the stored crc, so call SetCRC first if fields were changed and
            // the exported bytes must pass CrcValid.
            byte[] tempArray = new byte[sizeof(MAINSETTINGS)];
            IntPtr addr = new IntPtr( MS );         // Gets the address of the native object.
            Marshal.Copy(addr, tempArray, 0, sizeof( MAINSETTINGS ) );
            return tempArray;
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public unsafe bool CrcValid()
        {
            // The checksum covers bytes 0-91 only, leaving out the stored value at 92-93 that it
            // is compared with.
            return UTLS.ComputeChecksum((sbyte*)MS, 92) == *(ushort*)((byte*)MS + 92/*offsetof(MAINSETTINGS, crc)*/);
        }

        public unsafe void SetCRC()
        {
            *(ushort*)((byte*)MS + 92/*offsetof(MAINSETTINGS, crc)*/) = UTLS.ComputeChecksum((sbyte*)MS, 92);
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEqualTo(MainSettings settings)
        {
            byte* thisBytes = (byte*)MS;
            byte* otherBytes = (byte*)settings.MS;
            for (int i = 0; i < sizeof(MAINSETTINGS); i++)
            {
                // Compares every byte of the struct, crc included, and returns at the first
                // difference.
                if (thisBytes[i] != otherBytes[i]) return false;
            }
            return true;
        }
        /// <summary>
        /// Access to the unsigned short crc value. 
        /// </summary>
        public unsafe ushort crc()
        {
            return *(ushort*)((byte*)MS + 92/*offsetof(MAINSETTINGS, crc)*/);
        }

        /// <summary>
        /// Computes the checksum, ignoring crc value.
        /// </summary>
        public unsafe ushort crc_rev()
        {
            // Uses UTLS.crc16_rev over the same 92 bytes; nothing shown here compares its result
            // with the stored crc.
            return UTLS.crc16_rev(MS, 92);
        }

        #region Dispose Pattern
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A null MS means the block was already freed, so a repeated Dispose does nothing.
            if (MS == null) return;
            if (disposing)
            {
                Module1.delete(MS);
                System.GC.KeepAlive(this);
            }
            else
            {
                _Dispose();
            }
            // Cleared after either branch so that the null check above catches repeat calls.
            MS = null;
        }

        public void Dispose()
        {
            // The block is freed by this point, so the finalizer call is suppressed as the
            // standard dispose pattern requires.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
