/*
 * Owns a 124-byte native block from Module1.@new and exposes it through typed properties and
 * nested view objects, each holding a pointer to a fixed offset inside that block. createObjects
 * allocates the block and builds every view, and a constructor may then copy caller bytes in
 * through FillFromArray. Getters and setters read and write the native memory directly, so
 * ArrayFromStruct always returns the current state. After edits, SetCRC must run before CrcValid
 * or a copy of the bytes will agree with the data. Dispose frees the block once and nulls the
 * pointer, and a later Dispose or the finalizer then does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    /// <summary>
    /// Native 124-byte system block. Typed fields and views cover offsets 4..119, leaving bytes
    /// 0..3, 5, 43, 55, 97 and 100..115 unexposed. The checksum sits at 120..121, and 122..123 fall
    /// outside the checksum.
    /// </summary>
    public class SysConf2630 : IDisposable
    {
        /// <summary>
        /// Base address for every offset in this class and its views. It is set by createObjects
        /// and is null after Dispose.
        /// </summary>
        public unsafe config_System_t* sysConf;
        public buoyConfig[] Buoy;
        public generatorConfig Generator;
        public timeConfig Time;
        public comConfig Communication;
        /// <summary>
        /// Index k covers bytes 56 + 3k to 58 + 3k, so ctRings[4] starts at 68.
        /// </summary>
        public ctConfig[] ctRings;
        public locationConfig Location;
        public pvConfig solarSensor;

        /// <summary>
        /// Enum casts do not validate. A stored byte with no matching member, such as 7, reads back
        /// as a bare number.
        /// </summary>
        public unsafe OPERATION_MODE operationMode
        {
            get
            {
                return (OPERATION_MODE)(*(byte*)((nint)sysConf + 4));
            }
            set
            {
                *(byte*)((nint)sysConf + 4) = (byte)value;
            }
        }

        /// <summary>
        /// Bytes 6..7 in host byte order. On a little-endian host, 1000 (0x03E8) is stored as E8 at
        /// 6 and 03 at 7.
        /// </summary>
        public unsafe ushort mainsThreshold
        {
            get
            {
                return *(ushort*)((nint)sysConf + 6);
            }
            set
            {
                *(ushort*)((nint)sysConf + 6) = value;
            }
        }
        /// <summary>
        /// Bytes 8..9, which end just before Buoy[0] at 10.
        /// </summary>
        public unsafe ushort neutralThreshold
        {
            get
            {
                return *(ushort*)((nint)sysConf + 8);
            }
            set
            {
                *(ushort*)((nint)sysConf + 8) = value;
            }
        }

        /// <summary>
        /// Bytes 116..119 hold four single-byte enums after the unexposed run 100..115. Each uses
        /// the same unvalidated cast as operationMode.
        /// </summary>
        public unsafe TEMP_UNIT displayUnits
        {
            get
            {
                return (TEMP_UNIT)(*(byte*)((nint)sysConf + 116));
            }
            // (byte)value keeps only the low 8 bits in the default unchecked context, so an enum
            // value of 257 would be stored as 1.
            set
            {
                *(byte*)((nint)sysConf + 116) = (byte)value;
            }
        }

        public unsafe LOGGING_T Logging
        {
            get
            {
                return (LOGGING_T)(*(byte*)((nint)sysConf + 117));
            }
            set
            {
                *(byte*)((nint)sysConf + 117) = (byte)value;
            }
        }

        public unsafe BATTERY_T batteryType
        {
            get
            {
                return (BATTERY_T)(*(byte*)((nint)sysConf + 118));
            }
            set
            {
                *(byte*)((nint)sysConf + 118) = (byte)value;
            }
        }

        public unsafe LEGACY_MODE legacyMode
        {
            get
            {
                return (LEGACY_MODE)(*(byte*)((nint)sysConf + 119));
            }
            set
            {
                *(byte*)((nint)sysConf + 119) = (byte)value;
            }
        }

        /// <summary>
        /// Every view points into sysConf, so the block is allocated first and none stays usable
        /// after Dispose.
        /// </summary>
        private unsafe void createObjects()
        {
            // The block must exist before any view captures an address in it. No bytes are written
            // here, so the contents depend on Module1.@new until FillFromArray or a setter runs.
            sysConf = (config_System_t*)Module1.@new(124);

            ctRings = new ctConfig[12];

            // i is used only by the buoy loop below, j is the CT byte offset and k is the array
            // slot.
            int i = 0, j = 0, k = 0;
            // Runs for j = 0, 3, …, 33, which is 12 passes, one per slot. j = 36 stops it.
            do
            {
                // Entry k is placed at 56 + 3k, so k = 11 gives 89.
                ctConfig ct = new ctConfig((config_CT_t*)((nint)sysConf + j + 56));
                ctRings[k] = ct;
                ++k;
                // CT entries are 3 bytes each. The twelve sit at 56, 59, …, 89 and end at 91, just
                // before Location at 92.
                j += 3;
            } while (j < 12 * 3);

            // Generator takes bytes 38..40, Time 41..42, Communication 44..54, Location 92..95 and
            // solarSensor 96..99.
            Generator = new generatorConfig((config_Generator_t*)((nint)sysConf + 38));
            Time = new timeConfig((config_Time_t*)((nint)sysConf + 41));
            // comConfig spans 11 bytes, 44..54. Byte 43 before it and byte 55 after it belong to
            // no view.
            Communication = new comConfig((config_COMS_t*)((nint)sysConf + 44));
            Location = new locationConfig((config_Loc_t*)((nint)sysConf + 92));
            solarSensor = new pvConfig((config_PV_t*)((nint)sysConf + 96));

            Buoy = new buoyConfig[2];
            // k and i are reset so the buoy loop fills Buoy from slot 0.
            k = 0;
            i = 0;

            // Runs for i = 0 and i = 14, then stops at 28, giving exactly two sections.
            do
            {
                // Section k starts at 10 + 14k.
                buoyConfig bouy = new buoyConfig((config_Buoy_Configs_t*)((nint)sysConf + i + 10));
                Buoy[k] = bouy;
                ++k;
                // Buoy sections are 14 bytes each, at 10 and 24, filling 10..37 up to Generator at
                // 38.
                i += 14;
            } while (i < 2 * 14);
        }

        /// <summary>
        /// With offset 0, the array must be exactly 124 bytes long.
        /// </summary>
        public SysConf2630(byte[] ByteArray) : this(ByteArray, 0) { }

        public SysConf2630(byte[] ByteArray, int offset)
        {
            // createObjects must come first because FillFromArray copies into sysConf. If the
            // length check throws, the caller gets no instance to dispose, so only the finalizer
            // frees the block.
            createObjects();
            FillFromArray(ByteArray, offset);
        }

        /// <summary>
        /// The views are ready, but no contents are loaded.
        /// </summary>
        public SysConf2630()
        {
            createObjects();
        }

        ~SysConf2630()
        {
            // Reaches dead only while sysConf is still non-null, so nothing is freed twice after
            // an explicit Dispose.
            Dispose(false);
        }
        private unsafe void dead()
        {
            Module1.delete(sysConf);
        }

        /// <summary>
        /// Matches the allocation size, the copy lengths and the IsEqualTo loop bound.
        /// </summary>
        public static int SizeOf()
        {
            return 124;
        }

        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            // The block must end the array exactly. Offset 8 needs a 132-byte array, and any other
            // length throws.
            if (ByteArray.Length != ((nint)offset + 124))
            {
                // The message gives the block size rather than the required array length, so it
                // says 124 even when offset 8 needs 132.
                throw (new System.Exception("Length must be " + 124));
            }
            IntPtr ptr = (IntPtr)sysConf;
            // Copies bytes offset..offset+123 over the whole block, checksum included, so CrcValid
            // then reflects the incoming data.
            Marshal.Copy(ByteArray, offset, ptr, 124);
        }

        /// <summary>
        /// Returns a fresh copy, so later view edits do not change an array that was already
        /// returned.
        /// </summary>
        public unsafe byte[] ArrayFromStruct()
        {
            byte[] Out = new byte[124];

            IntPtr ptr = (IntPtr)sysConf;
            Marshal.Copy(ptr, Out, 0, 124);

            return Out;
        }

        public unsafe bool CrcValid()
        {
            // The checksum covers bytes 0..119 only. Call SetCRC after changing any field or view.
            return (UTLS.ComputeChecksum((sbyte*)sysConf, 120) == *(ushort*)((nint)sysConf + 120));
        }

        /// <summary>
        /// Overwrites 120..121 only. Later changes to 122..123 leave CrcValid true, but changes to
        /// any byte in 0..119 make it false.
        /// </summary>
        public unsafe void SetCRC()
        {
            *(ushort*)((nint)sysConf + 120) = UTLS.ComputeChecksum((sbyte*)sysConf, 120);
        }

        /// <summary>
        /// Returns the stored value without checking it against the data.
        /// </summary>
        public unsafe ushort crc()
        {
            return *(ushort*)((nint)sysConf + 120);
        }

        /// <summary>
        /// Covers the same 120 bytes as SetCRC but uses UTLS.crc16_rev. It neither reads nor writes
        /// the stored checksum at 120..121.
        /// </summary>
        public unsafe ushort crc_rev()
        {
            return UTLS.crc16_rev((void*)sysConf, 120);
        }

        /// <summary>
        /// Compares all 124 bytes, including the checksum and unexposed bytes. conf must be
        /// non-null and not yet disposed.
        /// </summary>
        public unsafe bool IsEqualTo(SysConf2630 conf)
        {
            byte* network_Confidence_ptr2 = (byte*)conf.sysConf;
            byte* network_Confidence_ptr1 = (byte*)sysConf;

            // Stops at the first mismatch. Blocks that differ only at byte 120 return false after
            // 120 equal comparisons.
            for (uint cnt = 0; cnt < 124; cnt++)
            {
                if (network_Confidence_ptr1[cnt] != network_Confidence_ptr2[cnt])
                {
                    return false;
                }
            }
            return true;
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // This guard, together with the reset to null at the end, makes a second Dispose or a
            // finalizer run after Dispose a no-op.
            if (sysConf == null)
            {
                return;
            }
            // Both branches free the same pointer. Only the route differs, direct here and through
            // dead on the finalizer path.
            if (disposing)
            {
                Module1.delete(sysConf);
            }
            else
            {
                // finalizer
                dead();
            }
            // Cleared after either branch so the guard above can catch every later call.
            sysConf = null;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Each enum value is the raw value stored in the block, so renumbering a member changes
        /// what is written.
        /// </summary>
        public enum PORT_SEL
        {
            /// <summary>
            /// Stored as one byte at Communication offset 10, which is sysConf byte 54.
            /// </summary>
            PORT_SEL_XTEND = 0x00,
            PORT_SEL_RS485 = 0x01,
        }
        /// <summary>
        /// Stored at byte 116 through displayUnits.
        /// </summary>
        public enum TEMP_UNIT
        {
            UNITS_CELSIUS = 0x00,
            UNITS_FAHRENHEIT = 0x01,
        }

        /// <summary>
        /// Stored as 16 bits at Communication offset 0, which is sysConf bytes 44..45.
        /// </summary>
        public enum COMM_MODE
        {
            COM_MODE_API = 0x00,
            COM_MODE_RAW = 0x01,
        }

        /// <summary>
        /// Stored as 16 bits at Communication offset 4, which is sysConf bytes 48..49.
        /// </summary>
        public enum REMOTE_MODE_T
        {
            REMOTE_MODE_DISABLED = 0x00,
            REMOTE_MODE_MASTER = 0x01,
            REMOTE_MODE_SLAVE = 0x02,
        }

        /// <summary>
        /// Stored at byte 4 through operationMode.
        /// </summary>
        public enum OPERATION_MODE
        {
            OPERATION_MODE_NORMAL = 0x00,
            OPERATION_MODE_MAINTENANCE = 0x01,
            OPERATION_MODE_SEINE = 0x02,
            OPERATION_MODE_NEW_BOX = 0x03,
            OPERATION_MODE_INSTALL = 0x04,
        }

        /// <summary>
        /// Stored at offset 1 of each buoy section, which is byte 11 for Buoy[0] and byte 25 for
        /// Buoy[1].
        /// </summary>
        public enum BUOY_CONF
        {
            BUOY_CONF_UNUSED = 0x00,
            BUOY_CONF_NORMAL = 0x01,
            BUOY_CONF_NO_PUMP = 0x02,
            BUOY_CONF_EXT_TEST = 0x03,
            BUOY_CONF_REMOTE = 0x04,
        }

        /// <summary>
        /// Stored at byte 119 through legacyMode.
        /// </summary>
        public enum LEGACY_MODE
        {
            LEGACY_MODE_NONE = 0x00,
            LEGACY_MODE_1_4_148 = 0x01,
        }

        /// <summary>
        /// 14-byte layout: a flag byte at 0, type at 1, then six ushorts at 2..13.
        /// </summary>
        public class buoyConfig
        {
            unsafe config_Buoy_Configs_t* confPtr;

            public unsafe buoyConfig(config_Buoy_Configs_t* ptr)
            {
                confPtr = ptr;
            }

            /// <summary>
            /// Leaves confPtr null, so only instances built over a pointer can be read or written.
            /// </summary>
            public buoyConfig()
            {
            }

            public unsafe bool disable
            {
                get
                {
                    // Any nonzero byte reads as true. The setter writes only 0 or 1.
                    return ((*(byte*)confPtr) == 0x00 ? false : true);
                }
                set
                {
                    // The sbyte step always yields 0 or 1, so a true value is stored as 0x01.
                    sbyte temp = (sbyte)(value == false ? 0x00 : 0x01);
                    (*(byte*)confPtr) = (byte)temp;
                }
            }

            public unsafe BUOY_CONF type
            {
                get
                {
                    return (BUOY_CONF)(*(byte*)((nint)confPtr + 1));
                }
                set
                {
                    *(byte*)((nint)confPtr + 1) = (byte)value;
                }
            }
            /// <summary>
            /// Offsets are relative to the section, so Buoy[1].TopResistance sits at sysConf
            /// 26..27.
            /// </summary>
            public unsafe ushort TopResistance
            {
                get
                {
                    return *(ushort*)((nint)confPtr + 2);
                }
                set
                {
                    *(ushort*)((nint)confPtr + 2) = value;
                }
            }
            public unsafe ushort ProbeResistance25C
            {
                get
                {
                    return *(ushort*)((nint)confPtr + 4);
                }
                set
                {
                    *(ushort*)((nint)confPtr + 4) = value;
                }
            }
            public unsafe ushort Beta25_85
            {
                get
                {
                    return *(ushort*)((nint)confPtr + 6);
                }
                set
                {
                    *(ushort*)((nint)confPtr + 6) = value;
                }
            }
            public unsafe ushort TempCal
            {
                get
                {
                    return *(ushort*)((nint)confPtr + 8);
                }
                set
                {
                    *(ushort*)((nint)confPtr + 8) = value;
                }
            }
            public unsafe ushort TempCompensation
            {
                get
                {
                    return *(ushort*)((nint)confPtr + 10);
                }
                set
                {
                    *(ushort*)((nint)confPtr + 10) = value;
                }
            }
            /// <summary>
            /// These are the last two bytes of a section: 22..23 for Buoy[0] and 36..37 for
            /// Buoy[1], directly before Generator at 38.
            /// </summary>
            public unsafe ushort Salinity
            {
                get
                {
                    return *(ushort*)((nint)confPtr + 12);
                }
                set
                {
                    *(ushort*)((nint)confPtr + 12) = value;
                }
            }
        }
        /// <summary>
        /// Three bytes: two delay bytes at 0 and 1, then an enabled flag at 2 read as nonzero =
        /// true.
        /// </summary>
        public class generatorConfig
        {
            unsafe config_Generator_t* confPtr;

            public unsafe generatorConfig(config_Generator_t* ptr)
            {
                confPtr = ptr;
            }

            public generatorConfig()
            {
            }

            /// <summary>
            /// DelayPrimary, DelaySpacing and Enabled map to sysConf bytes 38, 39 and 40.
            /// </summary>
            public unsafe byte DelayPrimary
            {
                get
                {
                    return *(byte*)confPtr;
                }
                set
                {
                    *(byte*)confPtr = value;
                }

            }
            public unsafe byte DelaySpacing
            {
                get
                {
                    return *((byte*)confPtr + 1);
                }
                set
                {
                    *((byte*)confPtr + 1) = value;
                }

            }
            public unsafe bool Enabled
            {
                get
                {
                    // A stored 0xFF reads as true, and writing that value back stores 0x01, which
                    // changes the bytes and the checksum.
                    return ((*((byte*)confPtr + 2)) == 0x00 ? false : true);
                }
                set
                {
                    sbyte temp = (sbyte)(value == false ? 0x00 : 0x01);
                    (*((byte*)confPtr + 2)) = (byte)temp;
                }
            }
        }
        public class timeConfig
        {
            unsafe config_Time_t* confPtr;

            public unsafe timeConfig(config_Time_t* ptr)
            {
                confPtr = ptr;
            }

            public timeConfig()
            {
            }

            /// <summary>
            /// Two unsigned bytes at 0 and 1, each 0..255.
            /// </summary>
            public unsafe byte UTC
            {
                get
                {
                    // UTC is at sysConf byte 41 and DST at byte 42. Byte 43 after them belongs to
                    // no view.
                    return *(byte*)confPtr;
                }
                set
                {
                    *(byte*)confPtr = value;
                }
            }
            public unsafe byte DST
            {
                get
                {
                    return *((byte*)confPtr + 1);
                }
                set
                {
                    *((byte*)confPtr + 1) = value;
                }
            }
        }
        /// <summary>
        /// Three bytes. adjust and offset are signed (−128..127) and amps is unsigned (0..255).
        /// </summary>
        public class ctConfig
        {
            unsafe config_CT_t* confPtr;

            public unsafe ctConfig(config_CT_t* ptr)
            {
                confPtr = ptr;
            }

            public ctConfig()
            {
            }

            public unsafe sbyte adjust
            {
                get
                {
                    // 0xFF reads back as −1 and 0x80 as −128.
                    return *(sbyte*)confPtr;
                }
                set
                {
                    *(sbyte*)confPtr = value;
                }
            }
            public unsafe sbyte offset
            {
                get
                {
                    return *((sbyte*)confPtr + 1);
                }
                set
                {
                    *((sbyte*)confPtr + 1) = value;
                }
            }
            public unsafe byte amps
            {
                get
                {
                    // Byte 2 of the entry. For ctRings[0] this is sysConf byte 58.
                    return *((byte*)confPtr + 2);
                }
                set
                {
                    *((byte*)confPtr + 2) = value;
                }
            }
        }
        /// <summary>
        /// Eleven bytes: five 16-bit fields at 0, 2, 4, 6 and 8, and a port byte at 10.
        /// </summary>
        public class comConfig
        {
            unsafe config_COMS_t* confPtr;

            public unsafe comConfig(config_COMS_t* ptr)
            {
                confPtr = ptr;
            }

            public comConfig()
            {
            }

            public unsafe COMM_MODE Mode
            {
                get
                {
                    // Read as unsigned but written as signed 16 bits. Both carry the same bit
                    // pattern, so COM_MODE_RAW is stored as 0x0001.
                    return (COMM_MODE)(*(ushort*)confPtr);
                }
                set
                {
                    *(short*)confPtr = (short)value;
                }
            }

            public unsafe ushort deviceID
            {
                get
                {
                    // ushort* + 1 advances 2 bytes, so deviceID sits at offset 2, which is sysConf
                    // 46..47.
                    return *((ushort*)confPtr + 1);
                }
                set
                {
                    *((ushort*)confPtr + 1) = value;
                }
            }

            /// <summary>
            /// Same 16-bit pattern either way. REMOTE_MODE_SLAVE is stored as 0x0002.
            /// </summary>
            public unsafe REMOTE_MODE_T remoteEnable
            {
                get
                {
                    // ushort* + 2 gives offset 4, which is sysConf 48..49.
                    return (REMOTE_MODE_T)(*((ushort*)confPtr + 2));
                }
                set
                {
                    *((short*)confPtr + 2) = (short)value;
                }
            }
            public unsafe ushort remoteID
            {
                get
                {
                    // Offset 6, which is sysConf 50..51.
                    return *((ushort*)confPtr + 3);
                }
                set
                {
                    *((ushort*)confPtr + 3) = value;
                }
            }
            public unsafe ushort remoteBuoyID
            {
                get
                {
                    // Offset 8, which is sysConf 52..53, just before portSelection at 54.
                    return *((ushort*)confPtr + 4);
                }
                set
                {
                    *((ushort*)confPtr + 4) = value;
                }
            }
            public unsafe  PORT_SEL portSelection
            {
                get
                {
                    // Read as byte but written as sbyte. PORT_SEL_RS485 is stored as 0x01 either
                    // way.
                    return (PORT_SEL)(*((byte*)confPtr + 10));
                }
                set
                {
                    *((sbyte*)confPtr + 10) = (sbyte)value;
                }
            }
        }

        /// <summary>
        /// Two signed 16-bit values at 0 and 2, each −32768..32767.
        /// </summary>
        public class locationConfig
        {
            unsafe config_Loc_t* confPtr;

            public unsafe locationConfig(config_Loc_t* ptr)
            {
                confPtr = ptr;
            }

            public locationConfig()
            {
            }

            public unsafe short latitude
            {
                get
                {
                    // latitude is at sysConf 92..93 and longitude at 94..95. −1 is stored as
                    // 0xFFFF.
                    return *(short*)confPtr;
                }
                set
                {
                    *(short*)confPtr = value;
                }
            }
            public unsafe short longitude
            {
                get
                {
                    return *((short*)confPtr + 1);
                }
                set
                {
                    *((short*)confPtr + 1) = value;
                }
            }
        }

        /// <summary>
        /// Four bytes: an enabled flag at 0, byte 1 not exposed, and peakVoltage at 2..3.
        /// </summary>
        public class pvConfig
        {
            unsafe config_PV_t* confPtr;

            public unsafe pvConfig(config_PV_t* ptr)
            {
                confPtr = ptr;
            }

            public pvConfig()
            {
            }

            public unsafe bool Enabled
            {
                get
                {
                    // Byte 96. Any nonzero value reads as true, and the setter writes only 0 or 1.
                    return ((*(byte*)confPtr) == 0x00 ? false : true);
                }
                set
                {
                    sbyte temp = (sbyte)(value == false ? 0x00 : 0x01);
                    (*(byte*)confPtr) = (byte)temp;
                }
            }
            public unsafe ushort peakVoltage
            {
                get
                {
                    // Offset 2 gives sysConf 98..99, which ends just before the unexposed run at
                    // 100.
                    return *(ushort*)((nint)confPtr + 2);
                }
                set
                {
                    *(ushort*)((nint)confPtr + 2) = value;
                }
            }
        }
    }
}
