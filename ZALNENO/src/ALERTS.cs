/*
 * Keeps a 64-bit alert word in an eight-byte unmanaged block and exposes its bits as named flags.
 * Per-buoy and per-aerator flags pass a type number and an index to AlertSet and AlertGet, which
 * get a mask and a target 32-bit half from AlertBit. Single flags at bits 34 to 39 and 62 use
 * fixed shifts on Allbits instead. The block can be loaded from or copied to a byte array,
 * compared with another instance, or read and written whole. Dispose or the finalizer frees the
 * block and nulls the pointer, after which no accessor may be called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    /// <summary>
    /// sizeof(_Alerts), 8, is the allocation size and the byte count IsEqualTo compares; the array
    /// copies use a literal 8.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct _Alerts
    {
        // Fields
        [FieldOffset(0)]
        public ulong Allbits;
    }

    public unsafe class ALERTS : IDisposable
    {
        // Methods
        public unsafe ALERTS(byte[] ByteArray, int offset)
        {
            // AllocHGlobal memory is outside the managed heap and does not move, so the raw
            // pointer stays valid until it is freed.
            this.Alerts = (_Alerts*) Marshal.AllocHGlobal(sizeof(_Alerts)).ToPointer();
            // FillFromArray throws unless the eight bytes end the array; the block is already
            // allocated by then, and the finalizer still frees it.
            this.FillFromArray(ByteArray, offset);
            // Keeps the instance reachable up to this point, so the finalizer cannot free the
            // block before the constructor's unmanaged work is done.
            GC.KeepAlive(this);
        }

        public unsafe ALERTS(ulong Fill)
        {
            this.Alerts = (_Alerts*) Marshal.AllocHGlobal(sizeof(_Alerts)).ToPointer();
            this.Alerts->Allbits = Fill;
            GC.KeepAlive(this);
        }

        public unsafe ALERTS()
        {
            // Nothing is written into the new block, so Allbits holds whatever that memory
            // contained until a caller sets it.
            this.Alerts = (_Alerts*) Marshal.AllocHGlobal(sizeof(_Alerts)).ToPointer();
            GC.KeepAlive(this);
        }

        ~ALERTS()
        {
            this.Dispose(false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool AeratorMid(int Aerator)
        {
            int returnValue;
            // Type 0 maps Aerator 0 to 11 onto bits 0 to 11; indexes 12 to 31 give an empty mask
            // and read false, and because C# masks a uint shift count to five bits, 32 reads bit 0
            // again.
            if (this.AlertGet(0, Aerator) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            // The 0 or 1 is narrowed to a byte and compared with zero, which is just the bool
            // result; every flag getter below repeats this pattern.
            return (((byte) returnValue) != 0);
        }

        public void AeratorMid(int Aerator, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            // An index outside the group gives AlertSet an empty mask, so either branch then
            // leaves the word unchanged.
            if (value)
            {
                this.AlertSet(0, Aerator, 1);
            }
            else
            {
                this.AlertSet(0, Aerator, 0);
            }
        }

        public unsafe byte[] ArrayFromStruct()
        {
            // Bytes come out in host memory order, so on a little-endian machine Out[0] is the
            // lowest byte of Allbits; FillFromArray reads the same order back.
            byte[] Out = new byte[8];
            IntPtr dptr = new IntPtr((void*) this.Alerts);
            Marshal.Copy(dptr, Out, 0, 8);
            return Out;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Barometer()
        {
            int returnValue;
            // Bit 36. Barometer, Generator (bit 37) and OnHand (bit 34) have only getters in this
            // class, so they change only through Allbits.
            if (((this.Alerts->Allbits >> 36) & 1L) == 0L)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool BuoyService(int Buoy)
        {
            int returnValue;
            // Type 4 has shift 10 + 2 * 4 = 18, so Buoy 0 is bit 18 and Buoy 1 is bit 19.
            if (this.AlertGet(4, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void BuoyService(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(4, Buoy, 1);
            }
            else
            {
                this.AlertSet(4, Buoy, 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CableProbe(int Buoy)
        {
            int returnValue;
            // Type 6, shift 22: bits 22 and 23.
            if (this.AlertGet(6, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void CableProbe(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(6, Buoy, 1);
            }
            else
            {
                this.AlertSet(6, Buoy, 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CableTemp(int Buoy)
        {
            int returnValue;
            // Type 5, shift 20: Buoy 1 gives (1 << 1) << 20, bit 21, which the mask 3 << 20 keeps.
            if (this.AlertGet(5, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void CableTemp(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(5, Buoy, 1);
            }
            else
            {
                this.AlertSet(5, Buoy, 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CalMid(int Buoy)
        {
            int returnValue;
            // Type 2, shift 14: bits 14 and 15.
            if (this.AlertGet(2, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void CalMid(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(2, Buoy, 1);
            }
            else
            {
                this.AlertSet(2, Buoy, 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CO2()
        {
            int returnValue;
            if (((this.Alerts->Allbits >> 35) & 1L) == 0L)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void CO2([MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                // 0x800000000 is 1 << 35, the bit CO2() reads; the other branch ANDs with its
                // complement.
                this.Alerts->Allbits |= 0x800000000UL;
            }
            else
            {
                this.Alerts->Allbits &= 0xFFFFFFF7FFFFFFFFUL;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CoinCell()
        {
            int returnValue;
            if (((this.Alerts->Allbits >> 39) & 1L) == 0L)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void CoinCell([MarshalAs(UnmanagedType.U1)] bool value)
        {
            int alertSet;
            if (!value)
            {
                alertSet = 0;
            }
            else
            {
                alertSet = 1;
            }
            ulong num = this.Alerts->Allbits;
            // Replaces only bit 39: (new bit ^ num) masked to bit 39 is nonzero only when the two
            // differ, and XORing it back flips just that bit. Example: bit 39 set and value false
            // gives (0 ^ num) & mask = mask, and num ^ mask clears it.
            this.Alerts->Allbits = num ^ ((((ulong) alertSet) << 39) ^ num) & 0x8000000000UL;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ConfigError()
        {
            int returnValue;
            if (((this.Alerts->Allbits >> 62) & 1L) == 0L)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void ConfigError([MarshalAs(UnmanagedType.U1)] bool value)
        {
            int alertSet;
            if (!value)
            {
                alertSet = 0;
            }
            else
            {
                alertSet = 1;
            }
            ulong num = this.Alerts->Allbits;
            // Same single-bit merge as CoinCell, on bit 62.
            this.Alerts->Allbits = num ^ ((((ulong) alertSet) << 62) ^ num) & 0x4000000000000000UL;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Generator()
        {
            int returnValue;
            if (((this.Alerts->Allbits >> 37) & 1L) == 0L)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IntLowDo(int Buoy)
        {
            int returnValue;
            // Type 3, shift 16: bits 16 and 17.
            if (this.AlertGet(3, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void IntLowDo(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(3, Buoy, 1);
            }
            else
            {
                this.AlertSet(3, Buoy, 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsEqualTo(ALERTS alerts)
        {
            // Compares the sizeof(_Alerts) bytes in order and stops at the first difference,
            // either way round, so the result matches comparing both Allbits values; a null alerts
            // throws NullReferenceException when its field is read.
            uint length = (uint) sizeof(_Alerts);
            byte* pAlert1 = (byte*) alerts.Alerts;
            byte* numPtr = (byte*) this.Alerts;
            while (true)
            {
                byte num3 = *numPtr;
                byte num4 = *pAlert1;
                if (num3 < num4)
                {
                    break;
                }
                if (num3 > num4)
                {
                    break;
                }
                // length counts the bytes still to compare, so reaching 1 after a match means all
                // eight bytes were equal.
                if (length == 1)
                {
                    return true;
                }
                length--;
                pAlert1++;
                numPtr++;
            }
            return false;
        }

        public bool IsNull()
        {
            // True when every alert bit is clear; it does not test the pointer.
            return (this.Alerts->Allbits == 0L);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool NeutralHigh()
        {
            int returnValue;
            if (((this.Alerts->Allbits >> 38) & 1L) == 0L)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void NeutralHigh([MarshalAs(UnmanagedType.U1)] bool value)
        {
            int alertSet;
            if (!value)
            {
                alertSet = 0;
            }
            else
            {
                alertSet = 1;
            }
            ulong num = this.Alerts->Allbits;
            this.Alerts->Allbits = num ^ ((((ulong) alertSet) << 38) ^ num) & 0x4000000000UL;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A repeated Dispose finds the pointer null and returns, so the block is freed only
            // once.
            if (this.Alerts == null)
            {
                return;
            }
            if (disposing)
            {
                Marshal.FreeHGlobal(new IntPtr((void*) this.Alerts));
                GC.KeepAlive(this);
            }
            else
            {
                this.FreeAlerts();
            }
            // Nulling the pointer is what the check above relies on.
            this.Alerts = null;
        }

        public void FillFromArray(byte[] ByteArray, int offset)
        {
            // The array must end exactly eight bytes after offset: a 20-byte array is accepted
            // only with offset 12, and the message reports the struct size, not the expected array
            // length.
            if (ByteArray.Length != (offset + 8))
            {
                throw new Exception("Length must be " + sizeof(_Alerts));
            }
            IntPtr dptr = new IntPtr((void*) this.Alerts);
            Marshal.Copy(ByteArray, offset, dptr, 8);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool OnHand()
        {
            int returnValue;
            if (((this.Alerts->Allbits >> 34) & 1L) == 0L)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        private unsafe void FreeAlerts()
        {
            Marshal.FreeHGlobal(new IntPtr((void*) this.Alerts));
            GC.KeepAlive(this);
        }

        // Types 0 to 10 live in the lower word (type 0: 12 aerator bits, types 1 to 10: two buoy bits each),
        // type 11 holds two buoy bits in the upper word.
        private uint AlertBit(int Type, int BIT, out uint* word)
        {
            // word starts on the first 32-bit half, which on a little-endian machine holds Allbits
            // bits 0 to 31.
            word = (uint*) this.Alerts;
            if (Type == 0)
            {
                return (1u << BIT) & 0xFFFu;
            }
            if ((Type >= 1) && (Type <= 10))
            {
                // The two-bit groups sit above the 12 aerator bits: type 1 gives shift 12 (bits 12
                // and 13) and type 10 gives shift 30 (bits 30 and 31); the 3 << shift mask drops
                // any BIT other than 0 or 1.
                int shift = 10 + (2 * Type);
                return ((1u << BIT) << shift) & (3u << shift);
            }
            if (Type == 11)
            {
                // Moves to the second half, so on a little-endian machine type 11 bits 0 and 1 are
                // Allbits bits 32 and 33, just below OnHand at bit 34.
                word++;
                return (1u << BIT) & 3u;
            }
            // An unknown type gives an empty mask, so AlertSet changes nothing and AlertGet
            // returns 0.
            return 0;
        }

        private void AlertSet(int Type, int BIT, int Set)
        {
            uint* word;
            uint bit = this.AlertBit(Type, BIT, out word);
            // The OR or AND with the complement touches only the masked bit, so other flags
            // sharing the word are kept.
            if (Set != 0)
            {
                *word |= bit;
            }
            else
            {
                *word &= ~bit;
            }
        }

        private int AlertGet(int Type, int BIT)
        {
            uint* word;
            uint bit = this.AlertBit(Type, BIT, out word);
            if ((*word & bit) == 0)
            {
                return 0;
            }
            return 1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Prior24(int Buoy)
        {
            int returnValue;
            // Type 11 is the only group in the upper half.
            if (this.AlertGet(11, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void Prior24(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(11, Buoy, 1);
            }
            else
            {
                this.AlertSet(11, Buoy, 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ProbeUnstable(int Buoy)
        {
            int returnValue;
            // Type 7, shift 24: bits 24 and 25.
            if (this.AlertGet(7, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void ProbeUnstable(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(7, Buoy, 1);
            }
            else
            {
                this.AlertSet(7, Buoy, 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RapidDo(int Buoy)
        {
            int returnValue;
            // Type 10, shift 30: bits 30 and 31, the top of the lower half.
            if (this.AlertGet(10, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void RapidDo(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(10, Buoy, 1);
            }
            else
            {
                this.AlertSet(10, Buoy, 0);
            }
        }

        public static int SizeOf()
        {
            return sizeof(_Alerts);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool TempRange(int Buoy)
        {
            int returnValue;
            // Type 8, shift 26: bits 26 and 27.
            if (this.AlertGet(8, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void TempRange(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(8, Buoy, 1);
            }
            else
            {
                this.AlertSet(8, Buoy, 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool TestMid(int Buoy)
        {
            int returnValue;
            // Type 1, shift 12: bits 12 and 13, just above the aerator bits.
            if (this.AlertGet(1, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void TestMid(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(1, Buoy, 1);
            }
            else
            {
                this.AlertSet(1, Buoy, 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool WaterInBuoy(int Buoy)
        {
            int returnValue;
            // Type 9, shift 28: bits 28 and 29.
            if (this.AlertGet(9, Buoy) == 0)
            {
                returnValue = 0;
            }
            else
            {
                returnValue = 1;
            }
            return (((byte) returnValue) != 0);
        }

        public void WaterInBuoy(int Buoy, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (value)
            {
                this.AlertSet(9, Buoy, 1);
            }
            else
            {
                this.AlertSet(9, Buoy, 0);
            }
        }

        // Properties
        public ulong Allbits
        {
            get
            {
                // Reads every flag at once, bypassing the per-flag accessors.
                return this.Alerts->Allbits;
            }
            set
            {
                // Replaces every flag at once, including bits no named accessor uses.
                this.Alerts->Allbits = value;
            }
        }

        // Fields
        private unsafe _Alerts* Alerts;
    }
}
