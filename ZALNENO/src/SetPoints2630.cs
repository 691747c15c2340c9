/*
 * Wraps a 160-byte unmanaged setpoint block and exposes its fields through nested wrapper objects
 * that read and write it in place. createObjects allocates the block and builds 12 aerator
 * wrappers over bytes 0–143, four period wrappers over bytes 144–151 and four dampen wrappers over
 * bytes 152–155. Bytes 156–157 hold a 16-bit checksum over the first 156 bytes. FillFromArray and
 * ArrayFromStruct move all 160 bytes in and out, so every wrapper sees changes at once. All
 * wrappers share one block, which Dispose frees.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace ZALNENO
{
    /// <summary>
    /// The nested wrappers hold raw pointers into setPtr and own nothing, so none of them may be
    /// used after Dispose has released the block.
    /// </summary>
    unsafe public class SetPoints2630 : IDisposable
    {
        public config_Setpoints_t* setPtr;
        public AeratorObj[] Aerator;
        public spPeriod[] Period;
        public DampenDo[] Dampen;
        public object ThreadLock;

        private void createObjects()
        {
            ThreadLock = new object();
            // The block is not zeroed here, so until FillFromArray runs its contents are whatever
            // the allocator returned.
            setPtr = (config_Setpoints_t*)Marshal.AllocHGlobal(160).ToPointer();
            Aerator = new AeratorObj[12];
            Period = new spPeriod[4];
            Dampen = new DampenDo[4];

            int AerOffset = 0;
            // Each aerator takes 12 bytes: i = 0, 12, …, 132 gives exactly 12 wrappers, ending at
            // byte 143.
            for (int i = 0; i < 144; i += 12)
            {
                Aerator[AerOffset] = new AeratorObj((setpoint_aerator_t*)((byte*)setPtr + i));
                ++AerOffset;
            }
            int PeriodOffset = 0;
            // Four 2-byte periods at 144, 146, 148 and 150.
            for (int i = 144; i < 152; i += 2)
            {
                Period[PeriodOffset] = new spPeriod((setpoint_period_t*)((byte*)setPtr + i));
                ++PeriodOffset;
            }
            PeriodOffset = 0;
            // Four 1-byte dampen entries at 152 to 155, leaving 156 onward for the checksum.
            for (int i = 152; i < 156; i += 1)
            {
                Dampen[PeriodOffset] = new DampenDo((setpoint_DDO_t*)((byte*)setPtr + i));
                ++PeriodOffset;
            }
            // Keeps this object reachable until the pointer work above has finished, so the
            // finalizer cannot free the block partway through.
            GC.KeepAlive(this);
        }

        public SetPoints2630(byte[] ByteArray) : this(ByteArray, 0) { }

        public SetPoints2630(byte[] ByteArray, int offset)
        {
            createObjects();
            FillFromArray(ByteArray, offset);
        }

        public SetPoints2630()
        {
            createObjects();
        }

        private void releaseSetpoints()
        {
            Marshal.FreeHGlobal(new IntPtr(setPtr));
            GC.KeepAlive(this);
        }

        public static int SizeOf()
        {
            return 160;
        }

        public void FillFromArray(byte[] ByteArray, int offset)
        {
            // The array must end exactly at offset + 160: a 160-byte array needs offset 0, and a
            // 200-byte array works only with offset 40.
            if (ByteArray.Length != offset + 160)
            {
                throw new Exception("Length must be " + 160u);
            }
            IntPtr dest = new IntPtr(setPtr);
            Marshal.Copy(ByteArray, offset, dest, 160);
        }

        public byte[] ArrayFromStruct()
        {
            byte[] result = new byte[160];
            IntPtr source = new IntPtr(setPtr);
            Marshal.Copy(source, result, 0, 160);
            return result;
        }

        public ushort crc()
        {
            // Returns the stored checksum as it is, without recomputing it.
            return *(ushort*)((byte*)setPtr + 156);
        }

        public ushort crc_rev()
        {
            return UTLS.crc16_rev((void*)setPtr, 156u);
        }

        public bool CrcValid()
        {
            // Recomputes over bytes 0–155 and compares with the stored value, so any change to a
            // field after SetCRC makes this false until SetCRC is called again.
            return UTLS.ComputeChecksum((sbyte*)setPtr, 156) == *(ushort*)((byte*)setPtr + 156);
        }

        public void SetCRC()
        {
            *(ushort*)((byte*)setPtr + 156) = UTLS.ComputeChecksum((sbyte*)setPtr, 156);
        }

        /// <summary>
        /// Compares all 160 bytes, including the checksum, so two blocks with equal fields but
        /// different stored checksums are unequal.
        /// </summary>
        public bool IsEqualTo(SetPoints2630 setPoints)
        {
            byte* mine = (byte*)setPtr;
            byte* other = (byte*)setPoints.setPtr;
            for (int i = 0; i < 160; i++)
            {
                if (mine[i] != other[i])
                {
                    return false;
                }
            }
            return true;
        }

        public byte[] All
        {
            get { return ArrayFromStruct(); }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Marshal.FreeHGlobal(new IntPtr(setPtr));
                GC.KeepAlive(this);
            }
            else
            {
                releaseSetpoints();
            }
            // Nulling the pointer marks the block as gone for this object only, while the wrappers
            // keep their own copies of the address.
            setPtr = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions]
        ~SetPoints2630()
        {
            Dispose(false);
        }
        /// <summary>
        /// Views a 16-bit word in which bit 15 is the enabled flag and bits 0–14 are the time.
        /// </summary>
        public class spPeriod
        {
            unsafe private setpoint_period_t* per;

            public unsafe spPeriod(setpoint_period_t* ptr)
            {
                per = ptr;
            }
            public spPeriod()
            { }
            public unsafe int Time
            { get { return (int)(*(ushort*)per & 0x7FFF); } set { *(ushort*)per = (ushort)((*(ushort*)per ^ value) & 0x7FFF ^ *(ushort*)per); } }
            public unsafe bool Enabled
            { get { return ((*(ushort*)per & 0x8000) != 0); } set { *(ushort*)per = (ushort)((*(ushort*)per & 0x7FFF) | (value == false ? 0 : (0x8000))); } }
        }
        /// <summary>
        /// Views one byte in which bit 7 is the enabled flag and bits 0–6 are the maximum rise,
        /// merged with the same XOR mask as spPeriod.
        /// </summary>
        public class DampenDo
        {
            unsafe private setpoint_DDO_t* ddo;

            public unsafe DampenDo(setpoint_DDO_t* ptr)
            {
                ddo = ptr;
            }
            public DampenDo()
            { }
            public unsafe int MaxRise
            { get { return (int)(*(byte*)ddo & 0x7F); } set { *(byte*)ddo = (byte)((*(byte*)ddo ^ value) & 0x7F ^ *(byte*)ddo); } }
            public unsafe bool Enabled
            { get { return ((*(byte*)ddo & 0x80) != 0); } set { *(byte*)ddo = (byte)((*(byte*)ddo & 0x7F) | (value == false ? 0 : (0x80))); } }
        }
        public class setPoint
        {
            unsafe private setpoint_t* sp;
            public unsafe setPoint(setpoint_t* ptr)
            {
                sp = ptr;
            }
            public setPoint()
            { }
            /// <summary>
            /// on is the first byte and off the second byte of a 2-byte pair, each limited to 0–255
            /// by the byte cast.
            /// </summary>
            public unsafe int on { get { return *(byte*)sp; } set { *(byte*)sp = (byte)value; } }
            public unsafe int off { get { return *((byte*)sp + 1); } set { *((byte*)sp + 1) = (byte)value; } }
        }
        public class AeratorObj
        {
            /// <summary>
            /// Each 12-byte aerator holds four on/off pairs at bytes 0–7 and a 32-bit flags word at
            /// byte 8.
            /// </summary>
            unsafe private setpoint_aerator_t* aer;
            /// <summary>
            /// The name lives only in managed memory, so it is not part of the 160-byte block and
            /// is lost when the block is reloaded.
            /// </summary>
            private string name;
            public setPoint[] timePeriod;

            public unsafe AeratorObj(setpoint_aerator_t* ptr)
            {
                aer = ptr;
                timePeriod = new setPoint[4];
                int i = 0;
                do
                {
                    setPoint sp = new setPoint((setpoint_t*)((byte*)aer + (i * 2)));
                    timePeriod[i] = sp;
                    ++i;
                }
                while (i < 4);
                name = "";
            }
            public AeratorObj()
            { }
            private unsafe uint* Attached
            { get { return (uint*)((byte*)aer + 8); } }
            public string AeratorName
            { get { return name; } set { name = value; } }
            public unsafe bool Buoy1
            { get { return ((*Attached & 0x01) != 0); } set { *Attached = (value == true ? (*Attached & 0xFFFFFFF1) | 0x01 : (*Attached & 0xFFFFFFF0)); } }
            public unsafe bool Buoy2
            { get { return ((*Attached & 0x02) != 0); } set { *Attached = (value == true ? (*Attached & 0xFFFFFFF2) | 0x02 : (*Attached & 0xFFFFFFF0)); } }
            public unsafe bool Buoy2Circulate
            { get { return ((*Attached & 0x04) != 0); } set { *Attached = (value == true ? (*Attached & 0xFFFFFFF4) | 0x04 : (*Attached & 0xFFFFFFF0)); } }
            public unsafe bool Remote
            { get { return ((*Attached & 0x08) != 0); } set { *Attached = (value == true ? (*Attached & 0xFFFFFFF8) | 0x08 : (*Attached & 0xFFFFFFF0)); } }
            /// <summary>
            /// True when none of the low four flags (Buoy1, Buoy2, Buoy2Circulate, Remote) is set,
            /// whereas CheckAttached looks only at the first three.
            /// </summary>
            public unsafe bool NoneAttached
            { get { return ((*Attached & 0x0F) == 0); } }
            public unsafe bool CheckAttached
            { get { return ((*Attached & 0x07) != 0); } }
            /// <summary>
            /// The generator flag is bit 12, outside the low nibble used by the attachment flags.
            /// </summary>
            public unsafe bool Generator
            {
                get
                { return ((*Attached >> 12) & 0x01) != 0; }
                set
                {
                    if (value == true)
                    {
                        *Attached = *Attached | 0x1000;
                    }
                    else
                    {
                        *Attached = *Attached & 0xFFFFEFFF;
                    }
                }
            }
            /// <summary>
            /// Bits 4–7 hold minutes divided by 15. Setting 45 stores 3 (0x30) and reads back as
            /// 45, while 50 also stores 3 because integer division drops the remainder.
            /// </summary>
            public unsafe int MinRunTime
            { get { return (int)(((*Attached >> 4) & 0x0F) * 15); } set { *Attached = ((uint)(value / 15 << 4) ^ *Attached) & 0xF0 ^ *Attached; } }
            /// <summary>
            /// The link number lives in bits 8–11. For values 0 to 6, the XOR merge places the
            /// value there, so 3 becomes 0x300 and all other bits stay as they were.
            /// </summary>
            public unsafe int RemoteLink
            { get { return (int)((*Attached >> 8) & 0x0F); } set { if (value > 6) { *Attached = (*Attached & 0xFFFFF6FF) | 0x06 << 8; } else if (value < 0) { *Attached = (*Attached & 0xFFFFF0FF); } else *Attached = ((uint)(value << 8) ^ *Attached) & 0xF00 ^ *Attached; } }
        }
    }
}
