/*
 * Wraps one 88-byte extended status record from a monitor in an unmanaged buffer and decodes its
 * fields when asked. A constructor allocates the buffer and FillFromArray copies the raw bytes in.
 * Every accessor then reads straight from a fixed byte offset, so the values always reflect the
 * last copy. The alarm and alert objects are built once, in the loading constructor, from the
 * 64-bit words at offsets 8 and 16. Dispose or the finalizer frees the buffer, and the accessors
 * must not be called after that because the pointer is then null.
 */
namespace ZALNENO
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class ExtStatusV1 : I_MonitorStatus, IDisposable
    {
        /// <summary>
        /// Points to the 88-byte unmanaged block owned by this instance; the accessors below read
        /// it by byte offset rather than through the struct's members.
        /// </summary>
        public unsafe Extended_Status_V1_t* MyStatus;

        public ALARMS Alarm;

        public ALERTS Alert;

        /// <summary>
        /// The byte at 0x51 is cast straight to SENT_TYPES with no range check, so a byte above 4
        /// gives a value with no name.
        /// </summary>
        public unsafe SENT_TYPES settingIndex()
        {
            return (SENT_TYPES) (*(((byte*) this.MyStatus) + 0x51));
        }

        public unsafe ushort settingCrc()
        {
            return *((ushort*) (((byte*) this.MyStatus) + 0x54));
        }

        /// <summary>
        /// The reversed-CRC word sits at 0x52, before the CRC word at 0x54; Gen2Status stores these
        /// two the other way round.
        /// </summary>
        public unsafe ushort settingCrcRev()
        {
            return *((ushort*) (((byte*) this.MyStatus) + 0x52));
        }

        /// <summary>
        /// The raw bytes are copied before the alarm and alert words are read, because those words
        /// come from the copied buffer. The two objects are snapshots, and a later FillFromArray
        /// call does not rebuild them.
        /// </summary>
        public unsafe ExtStatusV1(byte[] ByteArray, int offset)
        {
            this.MyStatus = (Extended_Status_V1_t*) Marshal.AllocHGlobal(0x58).ToPointer();
            this.FillFromArray(ByteArray, offset);
            this.Alert = new ALERTS(*((ulong*) (((byte*) this.MyStatus) + 0x10)));
            this.Alarm = new ALARMS(*((ulong*) (((byte*) this.MyStatus) + 8)));
            GC.KeepAlive(this);
        }

        /// <summary>
        /// AllocHGlobal does not zero memory, so accessors return leftover bytes until
        /// FillFromArray is called; the alarm and alert objects start empty.
        /// </summary>
        public unsafe ExtStatusV1()
        {
            this.MyStatus = (Extended_Status_V1_t*) Marshal.AllocHGlobal(0x58).ToPointer();
            this.Alert = new ALERTS();
            this.Alarm = new ALARMS();
            GC.KeepAlive(this);
        }

        ~ExtStatusV1()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Nulling the pointer after freeing makes a second call, from Dispose and then the
        /// finalizer, do nothing.
        /// </summary>
        private unsafe void ReleaseStatus()
        {
            if (this.MyStatus != null)
            {
                Marshal.FreeHGlobal(new IntPtr((void*) this.MyStatus));
                this.MyStatus = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Buoy selects one of the consecutive 16-bit words starting at 0x18 and is not
        /// range-checked, so Buoy 2 reads the word at 0x1c that WT returns for buoy 0.
        /// </summary>
        public virtual unsafe ushort DO(int Buoy)
        {
            return *((ushort*) (((byte*) this.MyStatus) + 0x18 + (Buoy * 2)));
        }

        public virtual unsafe ushort DampenedDO(int Buoy)
        {
            return *((ushort*) (((byte*) this.MyStatus) + 0x44 + (Buoy * 2)));
        }

        public virtual unsafe short WT(int Buoy)
        {
            return *((short*) (((byte*) this.MyStatus) + 0x1c + (Buoy * 2)));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool AeratorRunning(int Aerator)
        {
            // Each aerator has a 16-bit word from 0x20: bits 0-9 hold amps, bits 10-13
            // attachments, bit 14 running and bit 15 running without command. For example, 0x4123
            // gives running true and amps 0x123 = 291.
            return ((*((ushort*) (((byte*) this.MyStatus) + 0x20 + (Aerator * 2))) >> 14) & 1) != 0;
        }

        public virtual unsafe int AeratorAmps(int Aerator)
        {
            return (*((ushort*) (((byte*) this.MyStatus) + 0x20 + (Aerator * 2))) & 0x3ff);
        }

        public virtual ALARMS AlarmObj()
        {
            return this.Alarm;
        }

        public virtual ALERTS AlertObj()
        {
            return this.Alert;
        }

        /// <summary>
        /// Each buoy has a 6-byte record starting at 0x38, with test amps at +0, calibration amps
        /// at +2 and a state word at +4. Buoy 1's test amps are therefore at 0x3e.
        /// </summary>
        public virtual unsafe int TestAmps(int Buoy)
        {
            return (*((ushort*) (((byte*) this.MyStatus) + 0x38 + (Buoy * 6))) & 0x3ff);
        }

        public virtual unsafe int CalAmps(int Buoy)
        {
            return (*((ushort*) (((byte*) this.MyStatus) + 0x3a + (Buoy * 6))) & 0x3ff);
        }

        public virtual unsafe int RolloverMissing(int Buoy)
        {
            // (Buoy + 10) * 6 lands on the state word of the same record: 60 = 0x38 + 4 for buoy 0
            // and 66 for buoy 1. Bits 8-11 are returned here, while bits 0-7 are what BuoyState
            // returns.
            return ((*((ushort*) (((byte*) this.MyStatus) + ((Buoy + 10) * 6))) >> 8) & 15);
        }

        public unsafe int DO_BOOST()
        {
            // Records with a version word below 0x807 give 0 here, whatever the byte at 0x4c
            // holds.
            if (*((ushort*) (((byte*) this.MyStatus) + 2)) >= 0x807)
            {
                return *(((byte*) this.MyStatus) + 0x4c);
            }
            return 0;
        }

        /// <summary>
        /// Byte 0x4d packs bits 0-2 UTC, bit 3 DST, bits 4-5 RF delay and bits 6-7 RF mode.
        /// </summary>
        public unsafe int UTC()
        {
            return (*(((byte*) this.MyStatus) + 0x4d) & 7);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DST()
        {
            return ((*(((byte*) this.MyStatus) + 0x4d) >> 3) & 1) != 0;
        }

        public virtual unsafe int IntVersion()
        {
            return *((ushort*) (((byte*) this.MyStatus) + 2));
        }

        public unsafe string Version()
        {
            // Each digit is made by adding 0x30 ('0'), giving one digit, a dot, two digits, a dot
            // and one digit; 2055 becomes "2.05.5".
            int version = *((ushort*) (((byte*) this.MyStatus) + 2));
            string str = "";
            str = str + (char) ((version / 0x3e8) + 0x30);
            str = str + '.';
            str = str + (char) (((version % 1000) / 100) + 0x30);
            str = str + (char) (((version % 100) / 10) + 0x30);
            str = str + '.';
            return (str + (char) ((version % 10) + 0x30));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool MaintMode()
        {
            // Byte 0x4e holds one flag per bit: 0 maintenance, 1 seine, 2 buoy 1 off, 3 buoy 2
            // off, 4 generator and 5 dampened DO.
            return ((*(((byte*) this.MyStatus) + 0x4e) & 1) != 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool SeineMode()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) >> 1) & 1) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Buoy1Off()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) >> 2) & 1) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Buoy2Off()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) >> 3) & 1) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool GeneratorOn()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) >> 4) & 1) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool DampDoActive()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) >> 5) & 1) != 0;
        }

        public unsafe uint timePeriod()
        {
            return (uint) (*(((byte*) this.MyStatus) + 0x4f) & 7);
        }

        public virtual unsafe BuoyStates BuoyState(int Buoy)
        {
            return (BuoyStates) (*((ushort*) (((byte*) this.MyStatus) + ((Buoy + 10) * 6))) & 0xff);
        }

        public virtual unsafe AttachStates Attachments(int Aerator)
        {
            return (AttachStates) ((*((ushort*) (((byte*) this.MyStatus) + 0x20 + (Aerator * 2))) >> 10) & 15);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool RunningNoCommand(int Aerator)
        {
            return ((*((ushort*) (((byte*) this.MyStatus) + 0x20 + (Aerator * 2))) >> 15) & 1) != 0;
        }

        public virtual unsafe RfModes RfMode()
        {
            // Shifting right by 6 leaves only bits 6-7, so no mask is needed.
            return (RfModes) (*(((byte*) this.MyStatus) + 0x4d) >> 6);
        }

        public virtual unsafe int RfDly()
        {
            return ((*(((byte*) this.MyStatus) + 0x4d) >> 4) & 3);
        }

        public unsafe int rssi()
        {
            return *(((byte*) this.MyStatus) + 80);
        }

        public unsafe DateTime TimeDate
        {
            get
            {
                byte* status = (byte*) this.MyStatus;
                // From version 0x807 the stored time is adjusted by the UTC field minus the DST
                // bit, so a UTC field of 5 with DST set passes 4 to ConvertToLocal. Older records
                // are converted unadjusted, the way TimeDateUtc always converts them.
                if (*((ushort*) (status + 2)) >= 0x807)
                {
                    byte num = *(status + 0x4d);
                    return UTLS.TimeConversion(UTLS.ConvertToLocal(*((DATETIME*) (status + 4)), (num & 7) - ((num >> 3) & 1)));
                }
                return UTLS.TimeConversion(*((DATETIME*) (status + 4)));
            }
        }

        public unsafe DateTime TimeDateUtc
        {
            get
            {
                return UTLS.TimeConversion(*((DATETIME*) (((byte*) this.MyStatus) + 4)));
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool CrcValid()
        {
            // The checksum covers the first 0x56 bytes and is compared with the 16-bit word in the
            // record's last two bytes.
            return UTLS.ComputeChecksum((sbyte*) this.MyStatus, 0x56) == *((ushort*) (((byte*) this.MyStatus) + 0x56));
        }

        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            // The array must end exactly at offset + 88; an array with extra bytes after the
            // record throws too.
            if (ByteArray.Length != (offset + 0x58))
            {
                throw new Exception("Length must be " + 0x58);
            }
            IntPtr destination = new IntPtr((void*) this.MyStatus);
            Marshal.Copy(ByteArray, offset, destination, 0x58);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both the Dispose and the finalizer paths only free the unmanaged block, so disposing
            // is not consulted.
            this.ReleaseStatus();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Names for the byte that settingIndex reads at 0x51.
        /// </summary>
        public enum SENT_TYPES
        {
            SENT_SETPOINTS = 0,
            SENT_TIMERS = 1,
            SENT_MAINSETTINGS = 2,
            SENT_PICSETTINGS = 3,
            SENT_LENGTH = 4
        }
    }
}
