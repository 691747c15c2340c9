/*
 * Holds one 62-byte smart-aeration configuration block in unmanaged memory and lets callers read
 * and edit it. The block begins with an enable byte and a 16-bit per-aerator bitmask. Next come
 * six 8-byte setting records at offsets 4 to 44, and the block ends with a 16-bit checksum at
 * offset 60. Callers load bytes with FillFromArray, edit through the properties, call SetCRC to
 * refresh the checksum and take the bytes back with ArrayFromStruct. Disposing frees the block,
 * which leaves every _SmartSetting pointer dangling.
 */
namespace ZALNENO
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class SmartAeration : IDisposable
    {
        public unsafe config_smAeration_t* smartConf;
        /// <summary>
        /// Each setting wraps a pointer into smartConf rather than a copy, so writes through it
        /// change the block; it is usable only while this object is undisposed.
        /// </summary>
        public _SmartSetting o2Fall;
        public _SmartSetting tempFall;
        public _SmartSetting pressure;
        public _SmartSetting solarBoost;
        public _SmartSetting solarReduce;
        public _SmartSetting lowPotential;

        public unsafe bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any nonzero value in byte 0 reads as true; the setter always writes exactly 1 or
                // 0.
                return *((byte*) this.smartConf) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                int num;
                if (value)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                *((sbyte*) this.smartConf) = (sbyte) num;
            }
        }

        [IndexerName("Aeration")]
        public unsafe bool this[int i]
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reads bit i of the 16-bit word at offset 2. The setter ORs or ANDs only that
                // bit, so setting i = 3 adds 0x0008 and leaves the other aerators unchanged.
                return ((*(((ushort*) this.smartConf) + 1) & (1 << i)) != 0);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    *(((short*) this.smartConf) + 1) = (short) ((1 << i) | *(((ushort*) this.smartConf) + 1));
                }
                else
                {
                    *(((short*) this.smartConf) + 1) = (short) (~(1 << i) & *(((ushort*) this.smartConf) + 1));
                }
            }
        }

        public SmartAeration(byte[] ByteArray) : this(ByteArray, 0) { }

        /// <summary>
        /// The six setting views are wired to their offsets before the copy, so they see the loaded
        /// bytes without any refresh; the array must end exactly at offset + 62.
        /// </summary>
        public unsafe SmartAeration(byte[] ByteArray, int offset)
        {
            void* p = Marshal.AllocHGlobal(0x3e).ToPointer();
            this.smartConf = (config_smAeration_t*) p;
            this.o2Fall = new _SmartSetting((cfg_smSet_t*) (((byte*) p) + 4));
            this.tempFall = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 12));
            this.pressure = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 20));
            this.solarBoost = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 0x1c));
            this.solarReduce = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 0x24));
            this.lowPotential = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 0x2c));
            this.FillFromArray(ByteArray, offset);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The block is not zeroed, so every field must be written, then SetCRC called, before the
        /// bytes are meaningful.
        /// </summary>
        public unsafe SmartAeration()
        {
            void* p = Marshal.AllocHGlobal(0x3e).ToPointer();
            this.smartConf = (config_smAeration_t*) p;
            this.o2Fall = new _SmartSetting((cfg_smSet_t*) (((byte*) p) + 4));
            this.tempFall = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 12));
            this.pressure = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 20));
            this.solarBoost = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 0x1c));
            this.solarReduce = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 0x24));
            this.lowPotential = new _SmartSetting((cfg_smSet_t*) (((byte*) this.smartConf) + 0x2c));
            GC.KeepAlive(this);
        }

        ~SmartAeration()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Nulling the pointer makes a repeated release do nothing.
        /// </summary>
        private unsafe void ReleaseConfig()
        {
            if (this.smartConf != null)
            {
                Marshal.FreeHGlobal(new IntPtr((void*) this.smartConf));
                this.smartConf = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The block size, which callers can use to size arrays for FillFromArray and
        /// ArrayFromStruct.
        /// </summary>
        public static int SizeOf()
        {
            return 0x3e;
        }

        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            if (ByteArray.Length != (offset + 0x3e))
            {
                throw new Exception("Length must be " + 0x3e);
            }
            IntPtr destination = new IntPtr((void*) this.smartConf);
            Marshal.Copy(ByteArray, offset, destination, 0x3e);
        }

        public unsafe byte[] ArrayFromStruct()
        {
            // Returns a fresh copy that includes the stored checksum as it is; after edits, SetCRC
            // must run first so that a receiver's CrcValid passes.
            byte[] buffer = new byte[0x3e];
            IntPtr source = new IntPtr((void*) this.smartConf);
            Marshal.Copy(source, buffer, 0, 0x3e);
            return buffer;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool CrcValid()
        {
            // The checksum covers bytes 0-59 and is compared with the word stored at 60.
            return UTLS.ComputeChecksum((sbyte*) this.smartConf, 60) == *((ushort*) (((byte*) this.smartConf) + 60));
        }

        public unsafe void SetCRC()
        {
            *((ushort*) (((byte*) this.smartConf) + 60)) = UTLS.ComputeChecksum((sbyte*) this.smartConf, 60);
        }

        public unsafe ushort crc()
        {
            return *((ushort*) (((byte*) this.smartConf) + 60));
        }

        public unsafe ushort crc_rev()
        {
            // Computed anew from bytes 0-59 on each call, unlike crc, which returns the stored
            // word.
            return UTLS.crc16_rev((void*) this.smartConf, 60u);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEqualTo(SmartAeration saConf)
        {
            // Compares all 62 bytes including the checksum, so equal settings with a stale
            // checksum on one side count as different.
            byte* mine = (byte*) this.smartConf;
            byte* other = (byte*) saConf.smartConf;
            for (int index = 0; index < 0x3e; index++)
            {
                if (mine[index] != other[index])
                {
                    return false;
                }
            }
            return true;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.ReleaseConfig();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// An 8-byte record view: a signed offset at +0, thresh at +2, onTime at +4 and a period
        /// bitmask byte at +6; byte +7 is not accessed.
        /// </summary>
        public class _SmartSetting
        {
            private unsafe cfg_smSet_t* MyPtr;

            public unsafe _SmartSetting(cfg_smSet_t* ptr)
            {
                this.MyPtr = ptr;
            }

            /// <summary>
            /// Leaves MyPtr null, so every property would dereference null until a pointer is
            /// supplied.
            /// </summary>
            public _SmartSetting()
            {
            }

            public unsafe short offset
            {
                get
                {
                    return *((short*) this.MyPtr);
                }
                set
                {
                    *((short*) this.MyPtr) = value;
                }
            }

            public unsafe ushort thresh
            {
                get
                {
                    return *(((ushort*) this.MyPtr) + 1);
                }
                set
                {
                    *(((ushort*) this.MyPtr) + 1) = value;
                }
            }

            public unsafe ushort onTime
            {
                get
                {
                    return *(((ushort*) this.MyPtr) + 2);
                }
                set
                {
                    *(((ushort*) this.MyPtr) + 2) = value;
                }
            }

            [IndexerName("periods")]
            public unsafe bool this[int p]
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    // Bit p of byte +6; setting p = 2 ORs in 0x04 and clearing it ANDs with ~0x04.
                    return ((*(((byte*) this.MyPtr) + 6) & (1 << p)) != 0);
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    if (value)
                    {
                        *(((sbyte*) this.MyPtr) + 6) = (sbyte) ((1 << p) | *(((byte*) this.MyPtr) + 6));
                    }
                    else
                    {
                        *(((sbyte*) this.MyPtr) + 6) = (sbyte) (~(1 << p) & *(((byte*) this.MyPtr) + 6));
                    }
                }
            }
        }
    }
}
