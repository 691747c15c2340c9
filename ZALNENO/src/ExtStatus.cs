/*
 * Wraps a 96-byte unmanaged status record and decodes its fields: per-buoy readings, one 16-bit
 * word per aerator, a version number, packed mode and clock bits, and a timestamp. The alarm and
 * alert words at bytes 8 and 16 become ALARMS and ALERTS objects once, in the array constructor.
 * Per-buoy and per-aerator readers go through Field for range checking, while single-offset
 * readers index MyStatus directly. The version at byte 32 gates DO_BOOST and the local-time
 * conversion in TimeDate, which apply only from 2055 upward.
 */
using System;

namespace ZALNENO
{
    public unsafe class ExtStatus : I_MonitorStatus, IDisposable
    {
        public Extended_Status* MyStatus;
        public ALARMS Alarm;
        public ALERTS Alert;

        public ExtStatus(byte[] ByteArray,int offset)
        {
            MyStatus = (Extended_Status*)System.Runtime.InteropServices.Marshal.AllocHGlobal(96).ToPointer();
            FillFromArray(ByteArray,offset);
            // These objects are built from the bytes copied just above. Later FillFromArray calls
            // do not rebuild them, so they reflect only the constructor's input.
            Alert = new ALERTS(*(UInt64*)((byte*)MyStatus + 16));
            Alarm = new ALARMS(*(UInt64*)((byte*)MyStatus + 8));
        }
        public ExtStatus()
        {
            // The block is not filled here, so FillFromArray must run before any field is read.
            // Alarm and Alert start as default objects.
            MyStatus = (Extended_Status*)System.Runtime.InteropServices.Marshal.AllocHGlobal(96).ToPointer();
            Alert = new ALERTS();
            Alarm = new ALARMS();
        }

        ~ExtStatus()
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
        /// Rejects any read whose width would cross byte 96. The uint cast also rejects negative
        /// positions coming from a negative buoy or aerator index.
        /// </summary>
        private byte* Field(int position, int width)
        {
            if ((uint)position > (uint)(96 - width))
            {
                throw new ArgumentOutOfRangeException("position");
            }
            return (byte*)MyStatus + position;
        }

        public virtual ushort DO(int Buoy)
        {
            {
                return *(ushort*)Field(24 + Buoy * 2, 2);
            }
        }

        public virtual ushort DampenedDO(int Buoy)
        {
            {
                return *(ushort*)Field(78 + Buoy * 2, 2);
            }
        }

        public virtual short WT(int Buoy)
        {
            {
                return *(Int16*)Field(28 + Buoy * 2, 2);
            }
        }

        /// <summary>
        /// Each aerator has a 16-bit word at 34 + 2*Aerator: bits 0-9 hold amps, bits 10-13
        /// attachments, bit 14 running and bit 15 running without command. A word of 0x4C64 reads
        /// as running, with attachments 3 and 100 amps.
        /// </summary>
        public virtual bool AeratorRunning(int Aerator)
        {
            {
                return ((ushort)((*(ushort*)Field(Aerator * 2 + 34, 2)) >> 14) & 1) == 1;
            }
        }

        public virtual int AeratorAmps(int Aerator)
        {
            {
                return *(ushort*)Field(34 + Aerator * 2, 2) & 1023;
            }
        }

        public virtual ALARMS AlarmObj()
        {
            return Alarm;
        }

        public virtual ALERTS AlertObj()
        {
            return Alert;
        }

        /// <summary>
        /// Each buoy owns six bytes starting at byte 58: test amps at +0, cal amps at +2 and a
        /// state word at +4. Buoy 1 therefore reads bytes 64, 66 and 68.
        /// </summary>
        public virtual int TestAmps(int Buoy)
        {
            {
                return *(ushort*)Field(58 + Buoy * 6, 2) & 1023;
            }
        }

        public virtual int CalAmps(int Buoy)
        {
            {
                return *(ushort*)Field(10 * 6 + Buoy * 6, 2) & 1023;
            }
        }

        /// <summary>
        /// Bits 8 to 11 of the buoy's state word; BuoyState reads the low byte of the same word.
        /// </summary>
        public virtual int RolloverMissing(int Buoy)
        {
            {
                return *(ushort*)Field(62 + Buoy * 6, 2) >> 8 & 15;
            }
        }

        /// <summary>
        /// Byte 74 is reported only when the version at byte 32 is 2055 or higher; lower versions
        /// read as 0.
        /// </summary>
        public int DO_BOOST()
        {
            {
                Extended_Status* ic;
                ic = MyStatus;
                if (*(ushort*)((Byte*)ic + 32) >= 2055)
                {
                    return *(Byte*)((Byte*)ic + 74);
                }
                return 0;
            }
        }

        /// <summary>
        /// Byte 75 packs clock and radio settings: bits 0-2 UTC, bit 3 DST, bits 4-5 RfDly and bits
        /// 6-7 RfMode.
        /// </summary>
        public int UTC()
        {
            {
                return (int)(*(byte*)((byte*)MyStatus + 75) & 7);
            }
        }

        public bool DST()
        {
            {
                return ((ushort)((*(byte*)((byte*)MyStatus + 75)) >> 3) & 1) == 1;
            }
        }

        public virtual int IntVersion()
        {
            {
                return *(ushort*)((byte*)MyStatus + 32);
            }
        }

        /// <summary>
        /// Prints the version as d.dd.d from its decimal digits, so 2055 becomes "2.05.5". The
        /// first place is value/1000 added to '0', so values of 10000 or more put a non-digit
        /// character there.
        /// </summary>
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
        /// Byte 76 holds mode flags: bit 0 maintenance, bit 1 seine, bits 2 and 3 buoys off, bit 4
        /// generator and bit 5 DampDoActive.
        /// </summary>
        public virtual bool MaintMode()
        {
            {
                return (*(Byte*)((Byte*)MyStatus + 76) & 1) == 1;
            }
        }

        public virtual bool SeineMode()
        {
            {
                return ((ushort)((*(byte*)((byte*)MyStatus + 76)) >> 1) & 1) == 1;
            }
        }

        public virtual bool Buoy1Off()
        {
            {
                return ((ushort)((*(byte*)((byte*)MyStatus + 76)) >> 2) & 1) == 1;
            }
        }

        public virtual bool Buoy2Off()
        {
           {
               return ((ushort)((*(byte*)((byte*)MyStatus + 76)) >> 3) & 1) == 1;
            }
        }

        public virtual bool GeneratorOn()
        {
            {
                return ((ushort)((*(byte*)((byte*)MyStatus + 76)) >> 4) & 1) == 1;
            }
        }

        public virtual bool DampDoActive()
        {
            {
                return ((ushort)((*(byte*)((byte*)MyStatus + 76)) >> 5) & 1) == 1;
            }
        }

        public virtual BuoyStates BuoyState(int Buoy)
        {
            {
                return (BuoyStates)(*(ushort*)Field(62 + Buoy * 6, 2) & 255);
            }
        }

        public virtual AttachStates Attachments(int Aerator)
        {
            {
                return (AttachStates)(*(ushort*)Field(34 + Aerator * 2, 2) >> 10 & 15);
            }
        }

        public virtual bool RunningNoCommand(int Aerator)
        {
            {
                return (((ushort)((*(ushort*)Field(Aerator * 2 + 34, 2)) >> 15) & 1) & 1) == 1;
            }
        }

        public virtual RfModes RfMode()
        {
            {
                return (RfModes)((int)*(byte*)((byte*)MyStatus + 75) >> 6);
            }
        }

        public virtual int RfDly()
        {
            {
                return (int)(*(byte*)((byte*)MyStatus + 75) >> 4 & 3);
            }
        }


        public uint MaintenanceRecord
        {
            get
            {
                {
                    return (uint)*(int*)((byte*)MyStatus + 84);
                }
            }
        }

        public DateTime TimeDate
        {
            get
            {
                {
                    Extended_Status* ic;
                    ic = MyStatus;
                    // From version 2055 on, the time at byte 88 goes to UTLS.ConvertToLocal along
                    // with the UTC bits minus the DST bit; byte 75 = 0x0D gives 5 - 1 = 4. Lower
                    // versions return the stored time unchanged, as TimeDateUtc does.
                    if (*(ushort*)((Byte*)ic + 32) >= 2055)
                    {
                        return UTLS.TimeConversion(UTLS.ConvertToLocal(*(DATETIME*)((Byte*)ic + 88),(int)(*(Byte*)((Byte*)ic + 75) & 7) - ((ushort)((*(byte*)((byte*)ic + 75)) >> 3) & 1)));
                    }
                    return UTLS.TimeConversion(*(DATETIME*)((Byte*)ic + 88));
                }
            }
        }

        public DateTime TimeDateUtc
        {
            get
            {
                {
                    return UTLS.TimeConversion(*(DATETIME*)((Byte*)MyStatus + 88));
                }
            }
        }

        public void FillFromArray(byte[] ByteArray,int offset)
        {
            {
                // The array must end exactly 96 bytes after offset.
                if (ByteArray.Length != offset+96)
                {
                    throw new Exception("Length must be " + 96);
                }
                IntPtr ic;
                ic = new IntPtr((void*)MyStatus);
                System.Runtime.InteropServices.Marshal.Copy(ByteArray, offset, ic, 96);
            }
        }

            /// <summary>
            /// Both paths free the block and then null the pointer, and Dispose suppresses
            /// finalization afterwards.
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
                    MyStatus = null;
                }
            }
            public void Dispose()
            {
                Dispose(true);   // explicitly cleaning up the resource
                GC.SuppressFinalize(this);       // resource clean up marked explicitly
            }

        }

    }
