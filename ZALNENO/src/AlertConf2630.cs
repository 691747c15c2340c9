/*
 * Wraps a 128-byte unmanaged block from Module1.@new and exposes typed views into it.
 * createObjects allocates the block and builds nested accessor objects, each holding a raw pointer
 * at a fixed offset, so reading or setting their properties goes straight to the shared bytes.
 * Data enters through FillFromArray and leaves through ArrayFromStruct. The last two bytes hold a
 * checksum over the first 126: SetCRC writes it and CrcValid tests it. Dispose or the finalizer
 * frees the block, and the accessor objects do not own it.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    public class AlertConf2630 : IDisposable
    {
        /// <summary>
        /// Allocated fresh in createObjects, so each instance gets its own lock object.
        /// </summary>
        public Object ThreadLock;
        /// <summary>
        /// Start of the 128-byte unmanaged block; every accessor object below points into it, so
        /// writes through them change this block directly.
        /// </summary>
        public unsafe config_AlertSettings_t* alertConf;
        public arAmpLimit[] AeratorAmpLimits;
        public spLimit DoTrend;
        public spLimit Prior24Temp;
        public spLimit Prior24DO;
        public buoyAlerts[] Buoy;

        /// <summary>
        /// Must run before anything touches alertConf. It allocates the block, then builds views
        /// that tile it: 12 aerator limits at bytes 0–71, three two-byte limits at 72–77 and two
        /// buoy blocks at 78–125. Bytes 126–127 are left for the checksum.
        /// </summary>
        private unsafe void createObjects()
        {
            ThreadLock = new Object();
            alertConf = (config_AlertSettings_t*)Module1.@new(128);

            AeratorAmpLimits = new arAmpLimit[12];

            int i = 0, j = 0, k = 0;
            // j steps by 6, the size of one Low/Mid/High triple, taking values 0, 6, …, 66; the
            // loop exits at 72 after exactly 12 entries, matching the array length.
            do
            {
                arAmpLimit ampLimit = new arAmpLimit((config_AmpLimit_lg_t*)((nint)alertConf + j));
                AeratorAmpLimits[k] = ampLimit;
                ++k;
                j += 8 - 2;
            } while (j < 12 * 6);


            // These three start where the amp limits end, at 72, and are two bytes each (Setpoint,
            // Reset).
            DoTrend = new spLimit((config_Limit_t*)((nint)alertConf + 72));
            Prior24Temp = new spLimit((config_Limit_t*)((nint)alertConf + 74));
            Prior24DO = new spLimit((config_Limit_t*)((nint)alertConf + 76));

            Buoy = new buoyAlerts[2];
            k = 0;
            i = 0;

            // i steps by 24, the size of one buoy block, so the blocks start at 78 and 102, and
            // the second ends at 126, just before the checksum.
            do
            {
                buoyAlerts alert = new buoyAlerts((config_Buoy_Alerts_t*)((nint)alertConf + i + 78));
                Buoy[k] = alert;
                ++k;
                i += 26 - 2;
            } while (i < 2 * 24);
        }

        public AlertConf2630(byte[] ByteArray) : this(ByteArray, 0) { }

        /// <summary>
        /// FillFromArray copies into alertConf, so allocation must come first. If the length check
        /// throws, the block is still allocated and is freed only by Dispose or the finalizer.
        /// </summary>
        public AlertConf2630(byte[] ByteArray, int offset)
        {
            createObjects();
            FillFromArray(ByteArray, offset);
        }

        /// <summary>
        /// Allocates without filling, so no values come from input until FillFromArray runs.
        /// </summary>
        public AlertConf2630()
        {
            createObjects();
        }

        ~AlertConf2630()
        {
            Dispose(false);
        }

        private unsafe void dead()
        {
            Module1.delete(alertConf);
        }

        public static int SizeOf()
        {
            return 128;
        }

        public void FillFromArray(byte[] ByteArray) { FillFromArray(ByteArray, 0); }

        /// <summary>
        /// Length must equal offset plus 128 exactly, so the block has to be the tail of the array.
        /// A 200-byte array passes only with offset 72, and offset 0 needs exactly 128 bytes.
        /// </summary>
        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            if (ByteArray.Length != ((nint)offset + 128))
            {
                throw (new System.Exception("Length must be " + 128));
            }
            IntPtr ptr = (IntPtr)alertConf;
            Marshal.Copy(ByteArray, offset, ptr, 128);
        }

        /// <summary>
        /// Returns a new array holding all 128 bytes, checksum included, so later edits to the
        /// array do not reach the block.
        /// </summary>
        public unsafe byte[] ArrayFromStruct()
        {
            byte[] Out = new byte[128];

            IntPtr ptr = (IntPtr)alertConf;
            Marshal.Copy(ptr, Out, 0, 128);

            return Out;
        }

        /// <summary>
        /// Compares the checksum of bytes 0–125 with the ushort read from 126–127 in host byte
        /// order; edits through the accessors can make this false until SetCRC runs again.
        /// </summary>
        public unsafe bool CrcValid()
        {
            return (UTLS.ComputeChecksum((sbyte*)alertConf, 126) == *(ushort*)((nint)alertConf + 126));
        }

        public unsafe void SetCRC()
        {
            *(ushort*)((nint)alertConf + 126) = UTLS.ComputeChecksum((sbyte*)alertConf, 126);
        }

        public unsafe ushort crc()
        {
            return *(ushort*)((nint)alertConf + 126);
        }

        /// <summary>
        /// Runs UTLS.crc16_rev over the same 126 bytes and returns the result without storing it.
        /// </summary>
        public unsafe ushort crc_rev()
        {
            return UTLS.crc16_rev((void*)alertConf, 126);
        }
        /// <summary>
        /// Compares all 128 bytes, checksum included, and returns false at the first differing
        /// byte; conf's pointer is read directly, so conf must not be disposed.
        /// </summary>
        public unsafe bool IsEqualTo(AlertConf2630 conf)
        {
            byte* network_Confidence_ptr2 = (byte*)conf.alertConf;
            byte* network_Confidence_ptr1 = (byte*)alertConf;

            for (uint cnt = 0; cnt < 128; cnt++)
            {
                if (network_Confidence_ptr1[cnt] != network_Confidence_ptr2[cnt])
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Explicit disposal frees the block and nulls the pointer, while the finalizer path frees
        /// it through dead(). Dispose() then suppresses finalization so the finalizer does not free
        /// it a second time.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Module1.delete(alertConf);
                alertConf = null;
            }
            else
            {
                // finalizer
                dead();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Six-byte view of one aerator entry, with ushort Low, Mid and High at offsets 0, 2 and 4;
        /// the parameterless constructor leaves the pointer null.
        /// </summary>
        public class arAmpLimit
        {
            unsafe config_AmpLimit_lg_t* ampsPtr;

            public unsafe arAmpLimit(config_AmpLimit_lg_t* ptr)
            {
                ampsPtr = ptr;
            }

            public arAmpLimit()
            {
            }

            public unsafe ushort Low
            {
                get
                {
                    return *(ushort*)ampsPtr;
                }
                set
                {
                    *(ushort*)ampsPtr = value;
                }
            }

            public unsafe ushort Mid
            {
                get
                {
                    return *(ushort*)((nint)ampsPtr + 2);

                }
                set
                {
                    *(ushort*)((nint)ampsPtr + 2) = value;
                }
            }
            public unsafe ushort High
            {
                get
                {
                    return *(ushort*)((nint)ampsPtr + 4);

                }
                set
                {
                    *(ushort*)((nint)ampsPtr + 4) = value;
                }

            }
        }
        /// <summary>
        /// Three-byte view used inside a buoy block, with one byte each for Low, Mid and High at
        /// offsets 0, 1 and 2.
        /// </summary>
        public class buoyAmpLimit
        {
            unsafe config_AmpLimit_sm_t* ampsPtr;

            public unsafe buoyAmpLimit(config_AmpLimit_sm_t* ptr)
            {
                ampsPtr = ptr;
            }
            public buoyAmpLimit()
            {
            }

            public unsafe byte Low
            {
                get
                {
                    return *(byte*)ampsPtr;
                }
                set
                {
                    *(byte*)ampsPtr = value;
                }
            }

            public unsafe byte Mid
            {
                get
                {
                    return *(byte*)((byte*)ampsPtr + 1);
                }
                set
                {
                    *(byte*)((byte*)ampsPtr + 1) = value;
                }
            }


            public unsafe byte High
            {
                get
                {
                    return *(byte*)((byte*)ampsPtr + 2);
                }
                set
                {
                    *(byte*)((byte*)ampsPtr + 2) = value;
                }
            }
        }
        /// <summary>
        /// Two-byte view, with Setpoint at the pointer and Reset at the next byte.
        /// </summary>
        public class spLimit
        {
            unsafe config_Limit_t* Ptr;
            public unsafe spLimit(config_Limit_t* ptr)
            {
                Ptr = ptr;
            }
            public spLimit()
            {
            }

            public unsafe byte Setpoint
            {
                get
                {
                    return *(byte*)Ptr;
                }
                set
                {
                    *(byte*)Ptr = value;
                }
            }
            public unsafe byte Reset
            {
                get
                {
                    return *((byte*)Ptr + 1);
                }
                set
                {
                    *((byte*)Ptr + 1) = value;
                }
            }
        }
        /// <summary>
        /// 24-byte view of one buoy block. The test and cal amp limits sit at 0 and 3, LowDO and
        /// IntLowDO at 6 and 8, and two-byte fields at 10 through 20. Two single bytes sit at 22
        /// and 23.
        /// </summary>
        public class buoyAlerts
        {
            unsafe config_Buoy_Alerts_t* Ptr;
            public buoyAmpLimit testAmpLimit;
            public buoyAmpLimit calAmpLimit;
            public spLimit LowDO;
            public spLimit IntLowDO;


            /// <summary>
            /// The child views are built from ptr, so they share this block and point into the
            /// outer buffer rather than owning any memory.
            /// </summary>
            public unsafe buoyAlerts(config_Buoy_Alerts_t* ptr)
            {
                Ptr = ptr;
                testAmpLimit = new buoyAmpLimit((config_AmpLimit_sm_t*)(ptr));
                calAmpLimit = new buoyAmpLimit((config_AmpLimit_sm_t*)((nint)Ptr + 3));
                LowDO = new spLimit((config_Limit_t*)((nint)Ptr + 6));
                IntLowDO = new spLimit((config_Limit_t*)((nint)Ptr + 8));
            }

            public buoyAlerts()
            {
            }


            public unsafe ushort buoyServiceMin
            {
                get
                {
                    return *(ushort*)((nint)Ptr + 10);
                }
                set
                {
                    *(ushort*)((nint)Ptr + 10) = value;
                }
            }
            public unsafe ushort cableTempDiffMax
            {
                get
                {
                    return *(ushort*)((nint)Ptr + 12);
                }
                set
                {
                    *(ushort*)((nint)Ptr + 12) = value;
                }
            }
            public unsafe ushort cableProbeDiffMax
            {
                get
                {
                    return *(ushort*)((nint)Ptr + 14);
                }
                set
                {
                    *(ushort*)((nint)Ptr + 14) = value;
                }
            }
            public unsafe ushort probeUnstableLimit
            {
                get
                {
                    return *(ushort*)((nint)Ptr + 16);
                }
                set
                {
                    *(ushort*)((nint)Ptr + 16) = value;
                }
            }
            /// <summary>
            /// The setter stores the short's bit pattern through a ushort cast, so -1 is written as
            /// 0xFFFF and read back as -1 by the short getter.
            /// </summary>
            public unsafe short probeMV_min
            {
                get
                {
                    return *(short*)((nint)Ptr + 18);
                }
                set
                {
                    *(ushort*)((nint)Ptr + 18) = (ushort)value;
                }
            }
            public unsafe short probeMV_max
            {
                get
                {
                    return *(short*)((nint)Ptr + 20);
                }
                set
                {
                    *(ushort*)((nint)Ptr + 20) = (ushort)value;
                }
            }
            public unsafe byte testDropMax
            {
                get
                {
                    return *(byte*)((nint)Ptr + 22);
                }
                set
                {
                    *(byte*)((nint)Ptr + 22) = value;
                }
            }
            public unsafe byte calChangeMax
            {
                get
                {
                    return *(byte*)((nint)Ptr + 23);
                }
                set
                {
                    *(byte*)((nint)Ptr + 23) = value;
                }
            }
        }
    }
}
