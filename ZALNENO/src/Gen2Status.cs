/*
 * Decodes a 92-byte standard status record held in an unmanaged buffer, with the same lifetime as
 * ExtStatusV1: a constructor allocates, FillFromArray copies raw bytes in, accessors read fixed
 * offsets, and Dispose or the finalizer frees the block. Offsets up to 0x4d match ExtStatusV1.
 * Here, though, the flag byte at 0x4e starts with a 3-bit mode code, and the bytes from 0x4f carry
 * solar, pressure, mains, boost and settings fields. Shorter 88-byte records are also accepted
 * with their trailing fields cleared, and CrcValid picks the checksum span from the version word.
 */
namespace ZALNENO
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class Gen2Status : I_MonitorStatus, IDisposable
    {
        /// <summary>
        /// Points to the 92-byte unmanaged block owned by this instance; it is freed and set to
        /// null by ReleaseStatus.
        /// </summary>
        public unsafe standard_status_t* MyStatus;

        public ALARMS Alarm;

        public ALERTS Alert;

        /// <summary>
        /// The byte at 0x53 is cast without a range check, so a byte above 6 gives a value with no
        /// name.
        /// </summary>
        public unsafe SENT_TYPES settingIndex()
        {
            return (SENT_TYPES) (*(((byte*) this.MyStatus) + 0x53));
        }

        public unsafe ushort settingCrc()
        {
            return *((ushort*) (((byte*) this.MyStatus) + 0x54));
        }

        public unsafe ushort settingCrcRev()
        {
            return *((ushort*) (((byte*) this.MyStatus) + 0x56));
        }

        /// <summary>
        /// Reads 0 for records loaded from 88 bytes, because FillFromArray clears this byte.
        /// </summary>
        public unsafe byte settingStamp()
        {
            return *(((byte*) this.MyStatus) + 0x59);
        }

        public unsafe int smartBoost()
        {
            // The signed byte is moved to the top of an int and arithmetically shifted down by 27,
            // which returns bits 3-7 sign-extended, from -16 to 15. For example, 0x18 gives 3 and
            // 0xF8 gives -1.
            return (sbyte) (*(((sbyte*) this.MyStatus) + 0x52) << 24 >> 27);
        }

        /// <summary>
        /// Accepts either an 88- or a 92-byte record after offset; the alarm and alert snapshots
        /// are taken once, after the copy.
        /// </summary>
        public unsafe Gen2Status(byte[] ByteArray, int offset)
        {
            this.MyStatus = (standard_status_t*) Marshal.AllocHGlobal(0x5c).ToPointer();
            this.FillFromArray(ByteArray, offset);
            this.Alert = new ALERTS(*((ulong*) (((byte*) this.MyStatus) + 0x10)));
            this.Alarm = new ALARMS(*((ulong*) (((byte*) this.MyStatus) + 8)));
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The block is not zeroed, so fields hold leftover bytes until FillFromArray is called.
        /// </summary>
        public unsafe Gen2Status()
        {
            this.MyStatus = (standard_status_t*) Marshal.AllocHGlobal(0x5c).ToPointer();
            this.Alert = new ALERTS();
            this.Alarm = new ALARMS();
            GC.KeepAlive(this);
        }

        ~Gen2Status()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Nulling the pointer makes a repeated release do nothing.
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
        /// Buoy and aerator fields use the same offsets and bit layouts as ExtStatusV1: DO from
        /// 0x18, temperature from 0x1c, aerator words from 0x20 and buoy records from 0x38. Indices
        /// are not range-checked.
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
            return ((*((ushort*) (((byte*) this.MyStatus) + ((Buoy + 10) * 6))) >> 8) & 15);
        }

        /// <summary>
        /// Unlike ExtStatusV1, the boost byte is returned whatever the version.
        /// </summary>
        public unsafe int DO_BOOST()
        {
            return *(((byte*) this.MyStatus) + 0x4c);
        }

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
            // Produces digit, dot, two digits, dot and two digits; 10220 becomes "1.02.20".
            int version = *((ushort*) (((byte*) this.MyStatus) + 2));
            string str = "";
            str = str + (char) ((version / 0x2710) + 0x30);
            str = str + '.';
            str = str + (char) (((version % 0x2710) / 0x3e8) + 0x30);
            str = str + (char) (((version % 1000) / 100) + 0x30);
            str = str + '.';
            str = str + (char) (((version % 100) / 10) + 0x30);
            return (str + (char) ((version % 10) + 0x30));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool MaintMode()
        {
            // Bits 0-2 of byte 0x4e form a mode code, not separate flags: codes 1, 3 and 4 count
            // as maintenance, 2 as seine, and 0, 5, 6 and 7 as neither.
            byte num = (byte) (*(((byte*) this.MyStatus) + 0x4e) & 7);
            if (((num == 1) || (num == 3)) || (num == 4))
            {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool SeineMode()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) & 7) == 2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Buoy1Off()
        {
            // Above the mode code, each bit of byte 0x4e is a flag: 3 buoy 1 off, 4 buoy 2 off, 5
            // generator, 6 dampened DO and 7 solar enabled.
            return ((*(((byte*) this.MyStatus) + 0x4e) >> 3) & 1) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Buoy2Off()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) >> 4) & 1) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool GeneratorOn()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) >> 5) & 1) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool DampDoActive()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) >> 6) & 1) != 0;
        }

        public unsafe uint timePeriod()
        {
            // Byte 0x52 is shared with smartBoost: timePeriod uses bits 0-2 and smartBoost uses
            // bits 3-7.
            return (uint) (*(((byte*) this.MyStatus) + 0x52) & 7);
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
            return (RfModes) (*(((byte*) this.MyStatus) + 0x4d) >> 6);
        }

        public virtual unsafe int RfDly()
        {
            return ((*(((byte*) this.MyStatus) + 0x4d) >> 4) & 3);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SolarEnabled()
        {
            return ((*(((byte*) this.MyStatus) + 0x4e) & 0x80) != 0);
        }

        public unsafe int solarRadiance()
        {
            return *(((byte*) this.MyStatus) + 0x4f);
        }

        public unsafe int baroPressure()
        {
            // The byte at 0x51 is read as signed, so the result ranges from 2992 - 128 = 2864 to
            // 2992 + 127 = 3119.
            return (*(((sbyte*) this.MyStatus) + 0x51) + 2992);
        }

        public unsafe int mainsVoltage()
        {
            // Offset 0x50 holds rssi in ExtStatusV1; in this record rssi is at 0x58.
            return *(((byte*) this.MyStatus) + 80);
        }

        public unsafe int rssi()
        {
            // Reads 0 for records loaded from 88 bytes.
            return *(((byte*) this.MyStatus) + 0x58);
        }

        public unsafe DateTime TimeDate
        {
            get
            {
                byte* status = (byte*) this.MyStatus;
                byte num = *(status + 0x4d);
                // Unlike ExtStatusV1, the UTC-minus-DST adjustment applies at every version; a UTC
                // field of 3 without DST passes 3.
                return UTLS.TimeConversion(UTLS.ConvertToLocal(*((DATETIME*) (status + 4)), (num & 7) - ((num >> 3) & 1)));
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool CrcValid()
        {
            // From version 0x27ec (10220) the checksum covers 90 bytes and is compared with the
            // word at 90, the last word of a 92-byte record. Older records checksum 86 bytes
            // against the word at 0x56, the same word settingCrcRev returns.
            if (*((ushort*) (((byte*) this.MyStatus) + 2)) >= 0x27ec)
            {
                return (UTLS.ComputeChecksum((sbyte*) this.MyStatus, 90) == *((ushort*) (((byte*) this.MyStatus) + 90)));
            }
            return (UTLS.ComputeChecksum((sbyte*) this.MyStatus, 0x56) == *((ushort*) (((byte*) this.MyStatus) + 0x56)));
        }

        public unsafe DateTime TimeDateUtc
        {
            get
            {
                return UTLS.TimeConversion(*((DATETIME*) (((byte*) this.MyStatus) + 4)));
            }
        }

        public unsafe void FillFromArray(byte[] ByteArray, int offset)
        {
            int length = ByteArray.Length;
            // Only two lengths after offset are accepted, and anything else throws. With 92 bytes
            // the record is copied whole; with 88 bytes, rssi and settingStamp (0x58, 0x59) are
            // set to 0 and bytes 0x5a-0x5b keep their previous contents.
            if (length == (offset + 0x5c))
            {
                IntPtr destination = new IntPtr((void*) this.MyStatus);
                Marshal.Copy(ByteArray, offset, destination, 0x5c);
            }
            else
            {
                if (length != (offset + 0x58))
                {
                    throw new Exception("Invalid length");
                }
                IntPtr ptr2 = new IntPtr((void*) this.MyStatus);
                Marshal.Copy(ByteArray, offset, ptr2, 0x58);
                *(((sbyte*) this.MyStatus) + 0x58) = 0;
                *(((sbyte*) this.MyStatus) + 0x59) = 0;
            }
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
        /// Names for the byte that settingIndex reads at 0x53; this list differs from
        /// ExtStatusV1's.
        /// </summary>
        public enum SENT_TYPES
        {
            SENT_SETPOINTS = 0,
            SENT_TIMERS = 1,
            SENT_SOLARMIX = 2,
            SENT_SMART_AER = 3,
            SENT_SYSTEM = 4,
            SENT_ALERTS = 5,
            SENT_LENGTH = 6
        }
    }
}
