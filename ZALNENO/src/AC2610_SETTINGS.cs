/*
 * Keeps two fixed-size records in blocks of unmanaged memory and exposes their fields through
 * pointer-based properties: a 72-byte settings record and a 256-byte run log. The settings class
 * allocates its block in the constructor and builds small wrapper objects, each holding a pointer
 * to one offset in the block, so reading or setting a wrapper's property reads or changes the
 * block in place. Data comes in with FillFromArray and goes out as a fresh array; the last two
 * bytes of the settings block hold a checksum over the first 70. SetCRC must run after edits and
 * before export, or CrcValid and LimitsReady will fail. Every wrapper pointer stays valid only
 * until Dispose frees the block.
 */
using System;
using System.Runtime.InteropServices;
namespace ZALNENO
{
    /// <summary>
    /// Wraps a 72-byte settings block laid out as: write flags in bytes 0-3, 16-bit items at 4-31,
    /// byte items at 32-35, Period words at 36-43, Dampen bytes at 44-47, two-byte limits at 48-55
    /// and 60-69, and the checksum at 70-71.
    /// </summary>
    public class PickAndChoose : IDisposable
    {
        /// <summary>
        /// Start of the unmanaged block; the wrapper objects below hold pointers computed from this
        /// address.
        /// </summary>
        public unsafe PickAndChooseSettings* PACS;

        /// <summary>
        /// Set only by FillFromArray; a block built by the parameterless constructor stays unfilled
        /// until data is copied in.
        /// </summary>
        public Boolean IsFilled = false;

        /// <summary>
        /// Each two-element array holds views onto two neighbouring values in the block; setting a
        /// Limit writes straight into PACS.
        /// </summary>
        public _Item[] BuoyService;
        public _Item[] CableTemp;
        public _Item[] CableProbe;
        public _Item[] ProbeUnstable;
        public _Item[] ProbeMVlower;
        public _Item[] ProbeMVupper;
        public _Item[] Temp;
        public _ByteItem[] TestDropAllowance;
        public _ByteItem[] CalChangeAllowance;
        public _Limit[] LowDO;
        public _Limit[] IntLowDO;
        public _Limit[] ReAlarm;
        /// <summary>
        /// Period has four 16-bit time/enable words, and Dampen has four rise/enable bytes.
        /// </summary>
        public _TP[] Period;
        public _DAMPEN[] Dampen;
        public _Limit DoTrend;
        public _Limit Prior24Temp;
        public _Limit Prior24DO;

        public Object ThreadLock;

        /// <summary>
        /// Allocates the block and builds every wrapper, but copies in no data, so IsFilled is
        /// false and the field values are not set by this code.
        /// </summary>
        unsafe public PickAndChoose()
        {
            IsFilled = false;
            PACS = (PickAndChooseSettings*)Marshal.AllocHGlobal(72).ToPointer();
            BuoyService = new _Item[2];
            CableTemp = new _Item[2];
            CableProbe = new _Item[2];
            ProbeUnstable = new _Item[2];
            ProbeMVupper = new _Item[2];
            ProbeMVlower = new _Item[2];
            Temp = new _Item[2];
            TestDropAllowance = new _ByteItem[2];
            CalChangeAllowance = new _ByteItem[2];
            LowDO = new _Limit[2];
            IntLowDO = new _Limit[2];
            ReAlarm = new _Limit[2];
            Period = new _TP[4];
            Dampen = new _DAMPEN[4];
            int i, ptr;
            // Runs for i = 0 and 1 (ptr = 8 and 10), so each pair of 16-bit items sits two bytes
            // apart: BuoyService at 4 and 6, CableTemp at 8 and 10, and so on up to Temp at 28 and
            // 30.
            for (i = 0, ptr = 8; ptr < 12; i++, ptr += 2)
            {
                BuoyService[i] = new _Item((UInt16*)((nint)PACS + (ptr) - 4));
                CableTemp[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 0));
                CableProbe[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 4));
                ProbeUnstable[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 8));
                ProbeMVlower[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 12));
                ProbeMVupper[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 16));
                Temp[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 20));
                // The byte items step by i rather than ptr because each is one byte wide:
                // TestDropAllowance at 32 and 33, CalChangeAllowance at 34 and 35.
                TestDropAllowance[i] = new _ByteItem((Byte*)((nint)PACS + i + 32));
                CalChangeAllowance[i] = new _ByteItem((Byte*)((nint)PACS + i + 34));
                // LowDO lands at 48 and 50, IntLowDO at 52 and 54, and ReAlarm at 66 and 68, just
                // before the checksum at 70.
                LowDO[i] = new _Limit((LIMIT*)((nint)PACS + (ptr) + 40));
                IntLowDO[i] = new _Limit((LIMIT*)((nint)PACS + (ptr) + 44));
                ReAlarm[i] = new _Limit((LIMIT*)((nint)PACS + (ptr) + 58));
            }
            Int32 ix, tptr;
            // The three single limits take offsets 60, 62 and 64, between the IntLowDO pair and
            // the ReAlarm pair.
            DoTrend = new _Limit((LIMIT*)((nint)PACS + 60));
            Prior24Temp = new _Limit((LIMIT*)((nint)PACS + 62));
            Prior24DO = new _Limit((LIMIT*)((nint)PACS + 64));

            // Runs for ix = 0 to 3 with tptr = 36, 38, 40, 42: Period words fill 36-43, and the
            // one-byte Dampen entries fill 44-47.
            for (ix = 0, tptr = 36; tptr < 44; ix++, tptr += 2)
            {
                Dampen[ix] = new _DAMPEN((DAMPEN*)((nint)PACS + ix + 44));
                Period[ix] = new _TP((TP*)((nint)PACS + (tptr)));
            }

            ThreadLock = new Object();
        }

        /// <summary>
        /// Builds the same views as the parameterless constructor, then fills the block. The copy
        /// comes last because FillFromArray needs PACS to be allocated already.
        /// </summary>
        unsafe public PickAndChoose(Byte[] ByteArray, int offset)
        {
            IsFilled = false;
            PACS = (PickAndChooseSettings*)Marshal.AllocHGlobal(72).ToPointer();
            BuoyService = new _Item[2];
            CableTemp = new _Item[2];
            CableProbe = new _Item[2];
            ProbeUnstable = new _Item[2];
            ProbeMVupper = new _Item[2];
            ProbeMVlower = new _Item[2];
            Temp = new _Item[2];
            TestDropAllowance = new _ByteItem[2];
            CalChangeAllowance = new _ByteItem[2];
            LowDO = new _Limit[2];
            IntLowDO = new _Limit[2];
            ReAlarm = new _Limit[2];
            Period = new _TP[4];
            Dampen = new _DAMPEN[4];

            int i, ptr;
            for (i = 0, ptr = 8; ptr < 12; i++, ptr += 2)
            {
                BuoyService[i] = new _Item((UInt16*)((nint)PACS + (ptr) - 4));
                CableTemp[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 0));
                CableProbe[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 4));
                ProbeUnstable[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 8));
                ProbeMVlower[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 12));
                ProbeMVupper[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 16));
                Temp[i] = new _Item((UInt16*)((nint)PACS + (ptr) + 20));
                TestDropAllowance[i] = new _ByteItem((Byte*)((nint)PACS +i + 32));
                CalChangeAllowance[i] = new _ByteItem((Byte*)((nint)PACS + i + 34));
                LowDO[i] = new _Limit((LIMIT*)((nint)PACS + (ptr) + 40));
                IntLowDO[i] = new _Limit((LIMIT*)((nint)PACS + (ptr) + 44));
                ReAlarm[i] = new _Limit((LIMIT*)((nint)PACS + (ptr) + 58));
            }

            Int32 ix, tptr;
            DoTrend = new _Limit((LIMIT*)((nint)PACS + 60));
            Prior24Temp = new _Limit((LIMIT*)((nint)PACS + 62));
            Prior24DO = new _Limit((LIMIT*)((nint)PACS + 64));

            for (ix = 0, tptr = 36; tptr < 44; ix++, tptr += 2)
            {
                Dampen[ix] = new _DAMPEN((DAMPEN*)((nint)PACS + ix + 44));
                Period[ix] = new _TP((TP*)((nint)PACS + (tptr)));
            }

            ThreadLock = new Object();
            
            FillFromArray(ByteArray, offset);
        }


        /// <summary>
        /// Frees the block whatever disposing is. PACS is set to null so a second call frees a zero
        /// pointer. Any wrapper taken earlier still points at the freed memory.
        /// </summary>
        unsafe protected virtual void Dispose(Boolean disposing)
        {
            Marshal.FreeHGlobal(new IntPtr(PACS));
            PACS = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~PickAndChoose()
        {
            Dispose(false);
        }

        /// <summary>
        /// Matches the size allocated in the constructors and the byte count FillFromArray needs.
        /// </summary>
        public static int SizeOf()
        {
            return 72;
        }

        unsafe public void FillFromArray(byte[] ByteArray, int offset)
        {
            // The array must end exactly at offset + 72. For example, offset 10 requires an
            // 82-byte array, and a longer array is rejected too.
            if (ByteArray.Length != offset + 72)
                throw new Exception("Length must be " + 72 + "");

            System.IntPtr MadePoint = new System.IntPtr(PACS);
            // Copies all 72 bytes in, including the checksum, so CrcValid can then check the
            // record as received.
            Marshal.Copy(ByteArray, offset, MadePoint, 72);
            IsFilled = true;
        }

        /// <summary>
        /// Returns a new array each call. The checksum bytes go out as stored, so call SetCRC first
        /// after any edit.
        /// </summary>
        unsafe public Byte[] ArrayFromStruct()
        {
            Byte[] BArray = new Byte[72];
            System.IntPtr PacsPtr = new System.IntPtr((void*)PACS);
            Marshal.Copy(PacsPtr, BArray, 0, 72);
            return BArray;
        }
        /// <summary>
        /// Checks bytes 0-69 against the 16-bit value stored at offset 70.
        /// </summary>
        unsafe public Boolean CrcValid()
        {
            return (UTLS.ComputeChecksum((SByte*)PACS, 70) == *(UInt16*)((nint)PACS + 70));
        }
        /// <summary>
        /// True only when data has been loaded through FillFromArray and the stored checksum
        /// matches. A block built and edited in memory reports false even after SetCRC.
        /// </summary>
        public Boolean LimitsReady()
        {
            if (CrcValid() && IsFilled)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Must run after any property change and before ArrayFromStruct, or the exported record
        /// fails CrcValid.
        /// </summary>
        unsafe public void SetCRC()
        {
            *(UInt16*)((nint)PACS + 70) = UTLS.ComputeChecksum((SByte*)PACS, 70);
        }

        /// <summary>
        /// Reads one bit of the 32-bit flag word at offset 0; bit 0 is the lowest bit.
        /// </summary>
        unsafe private Boolean GetWriteFlag(int bit)
        {
            return ((*(Int32*)PACS >> bit) & 0x01) != 0;
        }

        /// <summary>
        /// Changes only the chosen bit with OR or AND-NOT and leaves the other flag bits unchanged.
        /// </summary>
        unsafe private void SetWriteFlag(int bit, Boolean value)
        {
            if (value)
                *(Int32*)PACS |= (1 << bit);
            else
                *(Int32*)PACS &= ~(1 << bit);
        }

        /// <summary>
        /// Flag properties from here on each map to one bit, 0 through 21, of the word at offset 0.
        /// Bits 22-31 have no property.
        /// </summary>
        public Boolean Write_Buoy_service_limit
        {
            get { return GetWriteFlag(0); }
            set { SetWriteFlag(0, value); }
        }

        public Boolean Write_Cable_temp_limit
        {
            get { return GetWriteFlag(1); }
            set { SetWriteFlag(1, value); }
        }

        public Boolean Write_Cable_probe_limit
        {
            get { return GetWriteFlag(2); }
            set { SetWriteFlag(2, value); }
        }

        public Boolean Write_probe_unstable_limit
        {
            get { return GetWriteFlag(3); }
            set { SetWriteFlag(3, value); }
        }

        public Boolean Write_probe_MV_lower
        {
            get { return GetWriteFlag(4); }
            set { SetWriteFlag(4, value); }
        }

        public Boolean Write_probe_MV_upper
        {
            get { return GetWriteFlag(5); }
            set { SetWriteFlag(5, value); }
        }

        public Boolean Write_Temp_limit
        {
            get { return GetWriteFlag(6); }
            set { SetWriteFlag(6, value); }
        }

        public Boolean Write_TestDropAllowance
        {
            get { return GetWriteFlag(7); }
            set { SetWriteFlag(7, value); }
        }

        public Boolean Write_CalChangeAllowance
        {
            get { return GetWriteFlag(8); }
            set { SetWriteFlag(8, value); }
        }

        public Boolean Write_Period
        {
            get { return GetWriteFlag(9); }
            set { SetWriteFlag(9, value); }
        }

        public Boolean Write_Dampen
        {
            get { return GetWriteFlag(10); }
            set { SetWriteFlag(10, value); }
        }

        public Boolean Write_LowDO
        {
            get { return GetWriteFlag(11); }
            set { SetWriteFlag(11, value); }
        }

        public Boolean Write_LowDOReset
        {
            get { return GetWriteFlag(12); }
            set { SetWriteFlag(12, value); }
        }

        public Boolean Write_IntLowDO
        {
            get { return GetWriteFlag(13); }
            set { SetWriteFlag(13, value); }
        }

        public Boolean Write_IntLowDOReset
        {
            get { return GetWriteFlag(14); }
            set { SetWriteFlag(14, value); }
        }

        public Boolean Write_Space
        {
            get { return GetWriteFlag(15); }
            set { SetWriteFlag(15, value); }
        }

        /// <summary>
        /// The getter reads the low bit of the 16-bit word at offset 2. On a little-endian host
        /// this is bit 16 of the flag word, the same bit the setter writes.
        /// </summary>
        unsafe public Boolean Write_DoTrend
        {
            get { return (*(UInt16*)((nint)PACS + 2) & 0x01) != 0; }
            set { SetWriteFlag(16, value); }
        }

        public Boolean Write_DoTrendReset
        {
            get { return GetWriteFlag(17); }
            set { SetWriteFlag(17, value); }
        }

        public Boolean Write_Prior24Temp
        {
            get { return GetWriteFlag(18); }
            set { SetWriteFlag(18, value); }
        }

        public Boolean Write_Prior24DO
        {
            get { return GetWriteFlag(19); }
            set { SetWriteFlag(19, value); }
        }

        public Boolean Write_Prior24Reset
        {
            get { return GetWriteFlag(20); }
            set { SetWriteFlag(20, value); }
        }

        public Boolean Write_ReAlarm
        {
            get { return GetWriteFlag(21); }
            set { SetWriteFlag(21, value); }
        }

        /// <summary>
        /// A view of one unsigned 16-bit value in the block. The parameterless constructor leaves
        /// the pointer unset, so only the pointer constructor gives Limit a location.
        /// </summary>
        public class _Item
        {
            unsafe UInt16* MyPtr;
            unsafe public _Item(UInt16* ptr)
            {
                MyPtr = ptr;
            }
            unsafe public _Item()
            {

            }
            unsafe public UInt16 Limit
            {
                get { return *MyPtr; }
                set { *MyPtr = value; }
            }
        }

        /// <summary>
        /// A view of a two-byte limit: SetPoint is the first byte and Reset is the second. Both
        /// read as unsigned 0-255.
        /// </summary>
        public class _Limit
        {
            unsafe LIMIT* MyPtr;
            unsafe public _Limit(LIMIT* ptr)
            {
                MyPtr = ptr;
            }
            unsafe public _Limit()
            {

            }
            unsafe public uint SetPoint
            {
                get { return (uint)*(Byte*)(MyPtr); }
                // Keeps only the low 8 bits in the default unchecked context. For example, 200 is
                // stored as 0xC8 and reads back as 200, while 300 reads back as 44.
                set { *(SByte*)(MyPtr) = (SByte)value; }
            }

            unsafe public uint Reset
            {
                get { return (uint)*(Byte*)((nint)MyPtr + 1); }
                set { *(SByte*)((nint)MyPtr + 1) = (SByte)value; }
            }


        }

        /// <summary>
        /// A view of one 16-bit word: bits 0-14 hold Time and bit 15 holds Enabled.
        /// </summary>
        public class _TP
        {
            unsafe TP* TmPr;
            unsafe public _TP(TP* ptr)
            {
                TmPr = ptr;
            }
            unsafe public _TP()
            {

            }
            unsafe public int Time
            {
                get { return (int)*(UInt16*)(TmPr) & 0x7FFF; }

                // Replaces only the low 15 bits through the XOR-mask-XOR step. For example, old
                // 0x8005 with value 10 gives 0x800A, so Enabled stays set, and value bits above 14
                // are dropped.
                set
                {
                    TP* IPTR;
                    IPTR = TmPr;
                    *(Int16*)IPTR = (Int16)(((*(UInt16*)IPTR ^ value) & 0x7FFF) ^ *(UInt16*)IPTR);
                }
            }
            unsafe public Boolean Enabled
            {
                get { return (((byte)(*(UInt16*)TmPr >> 15) & 0x01) != 0); }
                // Keeps the low 15 bits and puts the flag in bit 15. For example, 0x000A enabled
                // becomes 0x800A.
                set 
                {
                    TP* IPTR;
                    IPTR = TmPr;
                    *(Int16*)IPTR = (Int16)(*(UInt16*)IPTR & 0x7FFF | (value == true ? 1 : 0) << 15);
                }
            }


        }

        /// <summary>
        /// A view of one byte: bits 0-6 hold MaxRise, 0-127, and bit 7 holds Enabled.
        /// </summary>
        public class _DAMPEN
        {
            unsafe DAMPEN* DaPr;
            unsafe public _DAMPEN(DAMPEN* ptr)
            {
                DaPr = ptr;
            }
            unsafe public _DAMPEN()
            {

            }

            unsafe public int MaxRise
            {
                get { return (int)(*(byte*)(DaPr) & 0x7F); }

                // Replaces only bits 0-6 and keeps bit 7. For example, old 0x85 with value 20
                // gives 0x94, which is enabled with MaxRise 20.
                set
                {
                    DAMPEN* IPTR;
                    IPTR = DaPr;
                    *(sbyte*)IPTR = (sbyte)(((*(byte*)IPTR ^ value) & 0x7F) ^ *(byte*)IPTR);
                }
            }
            /// <summary>
            /// The getter shifts the byte right by 7, so only bit 7 is left, and any nonzero result
            /// means enabled.
            /// </summary>
            unsafe public Boolean Enabled
            {
                get { return (((*(byte*)DaPr) >> 7) != 0); }
                set
                {
                    DAMPEN* IPTR;
                    IPTR = DaPr;
                    *(sbyte*)IPTR = (sbyte)(*(byte*)IPTR & 0x7F | ((value == true ? 1 : 0) << 7));
                }
            }

        }

        /// <summary>
        /// A view of a single byte in the block, read and written as is.
        /// </summary>
        public class _ByteItem
        {
            unsafe byte* MyPtr;
            unsafe public _ByteItem(Byte* ptr)
            {
                MyPtr = ptr;
            }
            unsafe public _ByteItem()
            {

            }
            unsafe public Byte Limit
            {
                get { return *MyPtr; }
                set { *MyPtr = value; }
            }
        }
    }

    


    /// <summary>
    /// Wraps a 256-byte log block. The first 128 bytes hold 64 words read by MV, and the second 128
    /// bytes hold 64 words read by Amps, Mark and Last.
    /// </summary>
    public class BuoyLog : IDisposable
    {
        private unsafe BuoyRunLog* BRL;
        unsafe public BuoyLog(Byte[] ByteArray, int offset)
        {
            // Allocates before FillFromArray because the copy writes through BRL.
            BRL = (BuoyRunLog*)Marshal.AllocHGlobal(256).ToPointer();
            FillFromArray(ByteArray, offset);
        }

        unsafe public BuoyLog()
        {
            BRL = (BuoyRunLog*)Marshal.AllocHGlobal(256).ToPointer();
        }

        unsafe protected virtual void Dispose(Boolean disposing)
        {
            Marshal.FreeHGlobal(new IntPtr(BRL));
            BRL = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~BuoyLog()
        {
            Dispose(false);
        }

        public static int SizeOf()
        {
            return 256;
        }

        unsafe public void FillFromArray(byte[] ByteArray, int offset)
        {
            // As in the settings class, the array must end exactly 256 bytes past offset.
            if (ByteArray.Length != offset + 256)
                throw new Exception("Length must be " + 256 + "");

            System.IntPtr MadePoint = new System.IntPtr(BRL);
            Marshal.Copy(ByteArray, offset, MadePoint, 256);

        }

        /// <summary>
        /// Builds a new 256-byte copy on every read, so changes to the returned array do not reach
        /// the block.
        /// </summary>
        unsafe public Byte[] CopyOut
        {
            get
            {
                Byte[] BArray = new Byte[256];
                System.IntPtr PacsPtr = new System.IntPtr((void*)BRL);
                Marshal.Copy(PacsPtr, BArray, 0, 256);
                return BArray;
            }
        }

        /// <summary>
        /// Reads word loc of the second half, at byte 128 + 2 × loc, and keeps the low 14 bits. For
        /// example, 0xC123 gives 291. loc is not checked, and only 0-63 stays inside the block.
        /// </summary>
        unsafe public UInt16 Amps(int loc)
        {
            return (UInt16)(*(UInt16*)((nint)BRL + 128 + loc*2) & 0x3FFF);
        }

        /// <summary>
        /// Returns the whole word at byte 2 × loc of the first half; loc 0-63 covers bytes 0-127.
        /// </summary>
        unsafe public UInt16 MV(int loc)
        {
            return *(UInt16*)((nint)BRL + 0 + loc * 2);
        }

        /// <summary>
        /// Bit 14 of the same word Amps reads; 0xC123 gives true.
        /// </summary>
        unsafe public Boolean Mark(int loc)
        {
            return ((*(UInt16*)((nint)BRL + 128 + loc * 2) >> 14) & 0x01) != 0;
        }

        /// <summary>
        /// Bit 15 of the same word Amps reads; 0xC123 gives true, and 0x4123 gives false.
        /// </summary>
        unsafe public Boolean Last(int loc)
        {
            return ((*(UInt16*)((nint)BRL + 128 + loc * 2) >> 15) & 0x01) != 0;
        }

    }

}
