/*
 * Keeps a table of per-pond status records in one unmanaged memory block, 1904 bytes per pond, and
 * fills the records from controller status packets. DispInfo allocates and zeroes the block. It
 * then gives each pond an _Access wrapper whose members read and write fixed byte offsets inside
 * that pond's record. _BitAccess is a view of one 24-byte (192-bit) alarm or alert bitset inside a
 * record. The SetFrom methods copy a decoded status into a record, and CopyIn, CopyOut,
 * FillFromArray and ArrayFromStruct move raw record bytes in and out. The wrappers built by the
 * constructor hold raw pointers into the block, so they must not be used after Dispose frees it.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace ZALNENO
{
    /// <summary>
    /// Owns the unmanaged block of TotalLength records. Dispose frees it, or the finalizer does if
    /// Dispose was never called.
    /// </summary>
    public class DispInfo : IDisposable
    {
        /// <summary>
        /// Reads and writes single bits of a 24-byte bitset, numbered from the least significant
        /// bit of each byte. Bit B is in byte B / 8 under mask 1 &lt;&lt; (B % 8), so bit 13 is
        /// byte 1, mask 0x20. Bit numbers are not range-checked, so callers keep them within 0–191.
        /// </summary>
        public unsafe class _BitAccess
        {
            /// <summary>
            /// Start of the 24-byte bitset. CombinedAlarms serves only as a pointer type, and every
            /// access casts it to bytes or words.
            /// </summary>
            private unsafe CombinedAlarms* Ptr;

            public unsafe _BitAccess(CombinedAlarms* ptr)
            {
                Ptr = ptr;
            }

            /// <summary>
            /// Method-style forms of the indexer below, for callers that use get_/set_ calls.
            /// </summary>
            public bool get_Bit(int B) { return this[B]; }
            public void set_Bit(int B, bool value) { this[B] = value; }
            public unsafe bool this[int B]
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (*((sbyte*)Ptr + B / 8) & (1 << B % 8)) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    sbyte* target = (sbyte*)Ptr + B / 8;
                    // Only the addressed bit changes: OR with the mask sets it, AND with the
                    // inverted mask clears it, and the other seven bits of the byte keep their
                    // values.
                    if (value)
                    {
                        *target = (sbyte)((1 << B % 8) | *target);
                    }
                    else
                    {
                        *target = (sbyte)(~(1 << B % 8) & *target);
                    }
                }
            }

            /// <summary>
            /// Tests Positions consecutive bits from Start and returns at the first set one. A
            /// Positions of zero or less tests nothing and gives false. Example: Start 10 with
            /// Positions 3 tests bits 10, 11 and 12.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool BitRange(int Start, int Positions)
            {
                int checkedCount = 0;
                if (0 < Positions)
                {
                    sbyte* bits = (sbyte*)Ptr;
                    int bit = Start;
                    do
                    {
                        if (((1 << bit % 8) & *(bits + bit / 8)) != 0)
                        {
                            return true;
                        }
                        checkedCount++;
                        bit++;
                    }
                    while (checkedCount < Positions);
                }
                return false;
            }

            public unsafe byte[] allbits
            {
                get
                {
                    // Returns a copy, so changing the array does not change the record.
                    byte[] dest = new byte[24];
                    IntPtr source = new IntPtr(Ptr);
                    Marshal.Copy(source, dest, 0, 24);
                    return dest;
                }
            }

            /// <summary>
            /// True when any of the 24 bytes is nonzero, that is, when any of the 192 bits is set.
            /// </summary>
            public unsafe bool IsSet
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    int index = 0;
                    sbyte* bytes = (sbyte*)Ptr;
                    do
                    {
                        if (bytes[index] != 0)
                        {
                            return true;
                        }
                        index++;
                    }
                    while ((uint)index < 24u);
                    return false;
                }
            }

            /// <summary>
            /// Zeroes all 24 bytes with four stores of 8, 8, 4 and 4 bytes.
            /// </summary>
            public unsafe void Clear()
            {
                *(long*)Ptr = 0L;
                *(long*)((byte*)Ptr + 8) = 0L;
                *(int*)((byte*)Ptr + 16) = 0;
                *(int*)((byte*)Ptr + 20) = 0;
            }

            /// <summary>
            /// True when any bit is set in bytes 0–15 or bytes 20–23. Bits 128–159, in bytes 16–19,
            /// are not examined.
            /// </summary>
            public unsafe bool AlarmAlertExists
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    byte* ptr = (byte*)Ptr;
                    return !(*(long*)ptr == 0L && *(long*)(ptr + 8) == 0L && *(int*)(ptr + 20) == 0);
                }
            }
        }
        /// <summary>
        /// View of one pond's 1904-byte record at PC. Each property maps to a fixed offset, and
        /// indexed members add index × element size. No index is checked, so per-buoy indexes
        /// should be 0 or 1 (BUOY_1, BUOY_2) and per-aerator indexes 0–11.
        /// </summary>
        public class _Access
        {
            private unsafe _DispInfo* PC;
            /// <summary>
            /// The alarm and alert bits of the last stored status: the alarm long at 360 and the
            /// alert long at 368, both written by setFromQuarozaStructCommon.
            /// </summary>
            public _BitAccess AL_Values;
            /// <summary>
            /// Acknowledgement bits, paired bit for bit with AL_Values by CheckAllAlarmOK,
            /// CheckAllAlertOK and pendingOkBits.
            /// </summary>
            public _BitAccess AL_OK;
            public _BitAccess AL_IVRSent;
            public _BitAccess AL_TextSent;
            public _BitAccess AL_EmailSent;
            public _BitAccess AL_Email2Sent;
            public _BitAccess AL_Email3Sent;
            public _BitAccess AL_Email4Sent;
            /// <summary>
            /// Bits marked for sending, compared with SentinelIVR by CheckAllIvrOK.
            /// </summary>
            public _BitAccess AL_Set;
            public _BitAccess SentinelEmail;
            public _BitAccess SentinelIVR;
            /// <summary>
            /// The four email-sent views in order, so email number n (0–3) uses
            /// AL_EmailSentArray[n].
            /// </summary>
            public _BitAccess[] AL_EmailSentArray;
            /// <summary>
            /// Buoy index constants, 0 and 1, set by the static constructor.
            /// </summary>
            public static int BUOY_1;
            public static int BUOY_2;

            /// <summary>
            /// Only stores pointers and never touches the record's bytes, so the record must be
            /// cleared or filled separately. DispInfo does this with ClearAll.
            /// </summary>
            public unsafe _Access(_DispInfo* Config)
            {
                PC = Config;
                // Each bitset is 24 bytes, so the views sit back to back. The first nine run from
                // 360 to 575, then SentinelIVR is at 576 and SentinelEmail at 600, ending at 623.
                AL_Values = new _BitAccess((CombinedAlarms*)((byte*)Config + 360));
                AL_OK = new _BitAccess((CombinedAlarms*)((byte*)PC + 384));
                AL_IVRSent = new _BitAccess((CombinedAlarms*)((byte*)PC + 408));
                AL_TextSent = new _BitAccess((CombinedAlarms*)((byte*)PC + 432));
                AL_EmailSent = new _BitAccess((CombinedAlarms*)((byte*)PC + 456));
                AL_Email2Sent = new _BitAccess((CombinedAlarms*)((byte*)PC + 480));
                AL_Email3Sent = new _BitAccess((CombinedAlarms*)((byte*)PC + 504));
                AL_Email4Sent = new _BitAccess((CombinedAlarms*)((byte*)PC + 528));
                AL_Set = new _BitAccess((CombinedAlarms*)((byte*)PC + 552));
                SentinelEmail = new _BitAccess((CombinedAlarms*)((byte*)PC + 600));
                SentinelIVR = new _BitAccess((CombinedAlarms*)((byte*)PC + 576));
                // The array holds the same four _BitAccess objects as the fields, so a change
                // through either one reaches the same bits.
                _BitAccess[] emailSent = new _BitAccess[4];
                AL_EmailSentArray = emailSent;
                emailSent[0] = AL_EmailSent;
                AL_EmailSentArray[1] = AL_Email2Sent;
                AL_EmailSentArray[2] = AL_Email3Sent;
                AL_EmailSentArray[3] = AL_Email4Sent;
            }

            public unsafe byte[] CopyIn
            {
                set
                {
                    // Any length other than 1904 throws before a single byte is written. An
                    // accepted array overwrites the whole record.
                    if (value.Length != 1904)
                    {
                        throw new Exception("Length must be " + 1904u);
                    }
                    IntPtr source = new IntPtr(PC);
                    Marshal.Copy(value, 0, source, 1904);
                }
            }

            public unsafe byte[] CopyOut
            {
                get
                {
                    // A snapshot of the record. Later changes to the record do not reach it.
                    byte[] dest = new byte[1904];
                    IntPtr source = new IntPtr(PC);
                    Marshal.Copy(source, dest, 0, 1904);
                    return dest;
                }
            }

            /// <summary>
            /// Reads the int at 0 for buoy 0 or at 4 for buoy 1, as written from LStatus.DO.
            /// </summary>
            [SpecialName]
            public unsafe int get_DO(int Value)
            {
                return *(int*)((byte*)PC + Value * 4);
            }

            /// <summary>
            /// Reads the int at 8 or 12, as written from LStatus.DampenedDO.
            /// </summary>
            [SpecialName]
            public unsafe int get_DDO(int Value)
            {
                return *(int*)((byte*)PC + Value * 4 + 8);
            }

            /// <summary>
            /// Byte at 1676. It is set from DampDoActive and cleared by SetFromQuarozaHarvestBuoy.
            /// </summary>
            public unsafe bool ActiveDDO
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 1676) != 0;
                }
            }

            /// <summary>
            /// The getter returns 0 unless the firmware value at 1668 is at least 2055, but the
            /// setter always writes. A stored boost can therefore read back as 0: with firmware
            /// 2054 and 15 stored at 228, the getter gives 0.
            /// </summary>
            public unsafe int DO_BOOST
            {
                get
                {
                    byte* info = (byte*)PC;
                    if (*(int*)(info + 1668) >= 2055)
                    {
                        return *(int*)(info + 228);
                    }
                    return 0;
                }
                set
                {
                    *(int*)((byte*)PC + 228) = value;
                }
            }

            /// <summary>
            /// Int at 1788, written by SetFromGen2Struct.
            /// </summary>
            public unsafe int smartBoost
            {
                get
                {
                    return *(int*)((byte*)PC + 1788);
                }
                set
                {
                    *(int*)((byte*)PC + 1788) = value;
                }
            }

            /// <summary>
            /// Int at 16 or 20, written from LStatus.WT.
            /// </summary>
            [SpecialName]
            public unsafe int get_Temp(int Value)
            {
                return *(int*)((byte*)PC + Value * 4 + 16);
            }

            /// <summary>
            /// Per-buoy ints at 24 and 28.
            /// </summary>
            [SpecialName]
            public unsafe int get_DO24(int Value)
            {
                return *(int*)((byte*)PC + Value * 4 + 24);
            }

            [SpecialName]
            public unsafe void set_DO24(int pos, int value)
            {
                *(int*)((byte*)PC + pos * 4 + 24) = value;
            }

            /// <summary>
            /// Per-buoy ints at 32 and 36.
            /// </summary>
            [SpecialName]
            public unsafe int get_Temp24(int Value)
            {
                return *(int*)((byte*)PC + Value * 4 + 32);
            }

            [SpecialName]
            public unsafe void set_Temp24(int pos, int value)
            {
                *(int*)((byte*)PC + pos * 4 + 32) = value;
            }

            /// <summary>
            /// Ints at 1660 and 1664. These are the same bytes that HarvestBattery and HarvestCalWT
            /// read, so their meaning depends on whether setFromQuarozaStructCommon or
            /// SetFromQuarozaHarvestBuoy filled the record last.
            /// </summary>
            [SpecialName]
            public unsafe BuoyStates get_BuoyState(int Value)
            {
                return (BuoyStates)(*(int*)((byte*)PC + Value * 4 + 1660));
            }

            [SpecialName]
            public unsafe void set_BuoyState(int pos, BuoyStates value)
            {
                *(int*)((byte*)PC + pos * 4 + 1660) = (int)value;
            }

            public unsafe int HarvestBattery
            {
                get
                {
                    return *(int*)((byte*)PC + 1660);
                }
            }

            public unsafe int HarvestCalWT
            {
                get
                {
                    return *(int*)((byte*)PC + 1664);
                }
            }

            /// <summary>
            /// Int at 1668. It also decides the results of DO_BOOST, AlarmsFiltered and
            /// AlertsFiltered, and FirmWareString formats it.
            /// </summary>
            public unsafe int FirmWare
            {
                get
                {
                    return *(int*)((byte*)PC + 1668);
                }
                set
                {
                    *(int*)((byte*)PC + 1668) = value;
                }
            }

            /// <summary>
            /// Bits 5–7 of the flag word at 1756, range 0–7. The setter uses the merge x ^ ((v ^ x)
            /// &amp; mask), which takes the masked bits from v and keeps the rest of x. Writing 3
            /// puts 0x60 into bits 5–7, drops any bits of the value above bit 2, and leaves RfRn,
            /// RfMode and solarEna unchanged.
            /// </summary>
            public unsafe uint timePeriod
            {
                get
                {
                    return (uint)((*(int*)((byte*)PC + 1756) >> 5) & 7);
                }
                set
                {
                    int* word = (int*)((byte*)PC + 1756);
                    *word = *word ^ ((((int)value << 5) ^ *word) & 224);
                }
            }

            /// <summary>
            /// Bytes at 1672 and 1673, one per buoy.
            /// </summary>
            [SpecialName]
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool get_DailyCalLogRx(int Value)
            {
                return *((byte*)PC + Value + 1672) != 0;
            }

            [SpecialName]
            public unsafe void set_DailyCalLogRx(int pos, [MarshalAs(UnmanagedType.U1)]bool value)
            {
                *(bool*)((byte*)PC + pos + 1672) = value;
            }

            /// <summary>
            /// Bytes at 1674 and 1675, one per buoy.
            /// </summary>
            [SpecialName]
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool get_BuoyLogRx(int Value)
            {
                return *((byte*)PC + Value + 1674) != 0;
            }

            [SpecialName]
            public unsafe void set_BuoyLogRx(int pos, [MarshalAs(UnmanagedType.U1)]bool value)
            {
                *(bool*)((byte*)PC + pos + 1674) = value;
            }

            /// <summary>
            /// Bytes from 1677 upward. Positions 0–4 stay below VdataRx at 1682.
            /// </summary>
            [SpecialName]
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool get_ConfigRx(int Value)
            {
                return *((byte*)PC + Value + 1677) != 0;
            }

            [SpecialName]
            public unsafe void set_ConfigRx(int pos, [MarshalAs(UnmanagedType.U1)]bool value)
            {
                *(bool*)((byte*)PC + pos + 1677) = value;
            }

            /// <summary>
            /// Bytes at 1684 and 1685, one per buoy.
            /// </summary>
            [SpecialName]
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool get_SeineSent(int Buoy)
            {
                return *((byte*)PC + Buoy + 1684) != 0;
            }

            [SpecialName]
            public unsafe void set_SeineSent(int Buoy, [MarshalAs(UnmanagedType.U1)]bool value)
            {
                *(bool*)((byte*)PC + Buoy + 1684) = value;
            }

            /// <summary>
            /// The byte at 1768 + Value is read as unsigned (0–255) but written as sbyte. Writing
            /// -1 reads back as 255, and values outside -128..255 lose their high bits.
            /// </summary>
            [SpecialName]
            public unsafe int get_TrackedRollover(int Value)
            {
                return *((byte*)PC + Value + 1768);
            }

            [SpecialName]
            public unsafe void set_TrackedRollover(int pos, int value)
            {
                *(sbyte*)((byte*)PC + pos + 1768) = (sbyte)value;
            }

            /// <summary>
            /// Bytes at 1770 and 1771, filled from LStatus.RolloverMissing. Reads and writes follow
            /// the same unsigned/sbyte rule as TrackedRollover.
            /// </summary>
            [SpecialName]
            public unsafe int get_RolloverMissing(int Value)
            {
                return *((byte*)PC + Value + 1770);
            }

            [SpecialName]
            public unsafe void set_RolloverMissing(int pos, int value)
            {
                *(sbyte*)((byte*)PC + pos + 1770) = (sbyte)value;
            }

            public unsafe bool VdataRx
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 1682) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *(bool*)((byte*)PC + 1682) = value;
                }
            }

            public unsafe bool GmtTimeRx
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 1683) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *(bool*)((byte*)PC + 1683) = value;
                }
            }

            /// <summary>
            /// Bits 0–1 of the word at 1756, written from LStatus.RfDly in
            /// setFromQuarozaStructCommon.
            /// </summary>
            public unsafe int RfRn
            {
                get
                {
                    return *(int*)((byte*)PC + 1756) & 3;
                }
            }

            /// <summary>
            /// Int at 1772, written from IntVersion by SetFromGen2Struct.
            /// </summary>
            public unsafe uint firmware2630
            {
                get
                {
                    return (uint)(*(int*)((byte*)PC + 1772));
                }
                set
                {
                    *(int*)((byte*)PC + 1772) = (int)value;
                }
            }

            /// <summary>
            /// Splits the value at 1772 into three fields, the last two padded to two digits. For
            /// example, 20517 gives "2.05.17" and 123456 gives "12.34.56".
            /// </summary>
            public unsafe string firmwareGen2
            {
                get
                {
                    uint num = (uint)(*(int*)((byte*)PC + 1772));
                    return string.Format("{0:0}.{1:00}.{2:00}", num / 10000u, num % 10000u / 100u, num % 100u);
                }
            }

            /// <summary>
            /// Bits 2–3 of the word at 1756.
            /// </summary>
            public unsafe RfModes RfMode
            {
                get
                {
                    return (RfModes)((*(int*)((byte*)PC + 1756) >> 2) & 3);
                }
            }

            /// <summary>
            /// The solar, mains and barometric values sit at 1776, 1784 and 1780 respectively.
            /// Their getters and setters reinterpret the stored ints as uint.
            /// </summary>
            public unsafe uint solarRadiance
            {
                get
                {
                    return (uint)(*(int*)((byte*)PC + 1776));
                }
                set
                {
                    *(int*)((byte*)PC + 1776) = (int)value;
                }
            }

            public unsafe uint mainsVoltage
            {
                get
                {
                    return (uint)(*(int*)((byte*)PC + 1784));
                }
                set
                {
                    *(int*)((byte*)PC + 1784) = (int)value;
                }
            }

            public unsafe uint baroPressure
            {
                get
                {
                    return (uint)(*(int*)((byte*)PC + 1780));
                }
                set
                {
                    *(int*)((byte*)PC + 1780) = (int)value;
                }
            }

            /// <summary>
            /// Divides the raw value at 1780 by 100, so 101325 reads as 1013.25.
            /// </summary>
            public unsafe double baroPressureFl
            {
                get
                {
                    return *(int*)((byte*)PC + 1780) / 100.0;
                }
            }

            /// <summary>
            /// Bit 4 of the word at 1756. The setter uses the same merge as timePeriod, so true
            /// sets only 0x10.
            /// </summary>
            public unsafe bool solarEna
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return ((*(int*)((byte*)PC + 1756) >> 4) & 1) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    int* word = (int*)((byte*)PC + 1756);
                    *word = *word ^ ((((value ? 1 : 0) << 4) ^ *word) & 16);
                }
            }

            /// <summary>
            /// Keeps the low 28 bits of the word at 1760. SetFromQuarozaStruct stores all 32 bits
            /// there.
            /// </summary>
            public unsafe uint IncomingRecordValue
            {
                get
                {
                    return (uint)(*(int*)((byte*)PC + 1760) & 268435455);
                }
            }

            /// <summary>
            /// The set bits of OutgoingRecordValue, each given as its bit number.
            /// </summary>
            public string[] OutRecordStrings
            {
                // Example: an OutgoingRecordValue of 0x0A gives {"1", "3"}. A value of 0 gives an
                // empty array.
                get { return Enumerable.Range(0, 32).Where(b => ((OutgoingRecordValue >> b) & 1u) != 0).Select(b => b.ToString()).ToArray(); }
            }

            /// <summary>
            /// Bits build up here through SetFromQuarozaStruct. Only this setter, ClearAll, CopyIn
            /// and the bulk fills reset them.
            /// </summary>
            public unsafe uint OutgoingRecordValue
            {
                get
                {
                    return (uint)(*(int*)((byte*)PC + 1764));
                }
                set
                {
                    *(int*)((byte*)PC + 1764) = (int)value;
                }
            }

            /// <summary>
            /// Reads a ushort at 1724 + 2 × Aerator, inside the 68-byte block at 1688–1755 that
            /// FillBlowAmpsFromArray fills. Aerators 0–11 use 1724–1747; TestBlowAmps uses 1748 and
            /// 1750, and CalBlowAmps uses 1752 and 1754.
            /// </summary>
            public unsafe ushort AeratorBlowAmps(int Aerator)
            {
                return *(ushort*)((byte*)PC + Aerator * 2 + 1724);
            }

            public unsafe ushort TestBlowAmps(int Buoy)
            {
                return *(ushort*)((byte*)PC + Buoy * 2 + 1748);
            }

            public unsafe ushort CalBlowAmps(int Buoy)
            {
                return *(ushort*)((byte*)PC + Buoy * 2 + 1752);
            }

            public unsafe void FillBlowAmpsFromArray(byte[] ByteArray, int offset)
            {
                // The 68 bytes must end the array exactly (Length == offset + 68), so a 100-byte
                // array needs offset 32. A longer or shorter array throws.
                if (ByteArray.Length != offset + 68)
                {
                    throw new Exception("Length must be " + 68u);
                }
                IntPtr source = new IntPtr((byte*)PC + 1688);
                Marshal.Copy(ByteArray, offset, source, 68);
            }

            /// <summary>
            /// Prints the value at 1668 as thousands digit, dot, hundreds and tens digits, dot,
            /// units digit: 2076 gives "2.07.6". Each digit becomes a character by adding 48, so
            /// values of 10000 or more give a non-digit first character.
            /// </summary>
            public unsafe string FirmWareString
            {
                get
                {
                    string text = "";
                    text += (char)(*(int*)((byte*)PC + 1668) / 1000 + 48);
                    text += '.';
                    text += (char)(*(int*)((byte*)PC + 1668) % 1000 / 100 + 48);
                    text += (char)(*(int*)((byte*)PC + 1668) % 100 / 10 + 48);
                    text += '.';
                    return text + (char)(*(int*)((byte*)PC + 1668) % 10 + 48);
                }
            }

            /// <summary>
            /// Ints at 112 + 4 × Value, written from LStatus.Attachments.
            /// </summary>
            [SpecialName]
            public unsafe AttachStates get_AttachState(int Value)
            {
                return (AttachStates)(*(int*)((byte*)PC + Value * 4 + 112));
            }

            /// <summary>
            /// True unless alarm bit a, a + 12 or a + 32 of AL_Values is set for aerator a. For
            /// aerator 2, these are bits 2, 14 and 34. For an index of 12 or more, the 4095 mask
            /// removes the bit, so the result is always true.
            /// </summary>
            public bool get_AeratorReadyState(int Value) { return this[Value]; }
            public unsafe bool this[int Value]
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    uint mask = 1u << Value;
                    byte* info = (byte*)PC;
                    uint alarmBits = (uint)(*(int*)(info + 360));
                    return (alarmBits & mask & 4095u) == 0u && ((alarmBits >> 12) & mask & 4095u) == 0u && (*(int*)(info + 364) & (int)mask & 4095) == 0;
                }
            }

            public int SizeOfItem
            {
                get
                {
                    return 1904;
                }
            }

            /// <summary>
            /// Zeroes the twelve indicators (52–99) and the twelve aerator amps (160–207) in one
            /// loop, because ampsOffset − 108 walks 52–96 while ampsOffset walks 160–204. It then
            /// zeroes test amps (208, 212), cal amps (216, 220) and RSSI (224). Alarm bits, relays
            /// and attachment states are left as they are.
            /// </summary>
            public unsafe void CleanUnused()
            {
                int ampsOffset = 160;
                do
                {
                    *(int*)((byte*)PC + ampsOffset - 108) = 0;
                    *(int*)((byte*)PC + ampsOffset) = 0;
                    ampsOffset += 4;
                }
                while (ampsOffset < 208);
                int calOffset = 216;
                do
                {
                    *(int*)((byte*)PC + calOffset - 8) = 0;
                    *(int*)((byte*)PC + calOffset) = 0;
                    calOffset += 4;
                }
                while (calOffset < 224);
                *(int*)((byte*)PC + 224) = 0;
            }

            /// <summary>
            /// For firmware below 2076, returns the Alarm byte at 42. From 2076 on, it tests a
            /// fixed mask over the alarm long at 360 and another over the int at 380, and is true
            /// if any masked bit is set.
            /// </summary>
            public unsafe bool AlarmsFiltered
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    byte* info = (byte*)PC;
                    if (*(int*)(info + 1668) < 2076)
                    {
                        return *(info + 42) != 0;
                    }
                    return !((*(long*)(info + 360) & -8071031074135736320L) == 0L && (*(int*)(info + 380) & 2154) == 0);
                }
            }

            /// <summary>
            /// Same pattern as AlarmsFiltered, using the Alert byte at 41 below firmware 2076, and
            /// masks over the alert long at 368 and the int at 380 from 2076 on.
            /// </summary>
            public unsafe bool AlertsFiltered
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    byte* info = (byte*)PC;
                    if (*(int*)(info + 1668) < 2076)
                    {
                        return *(info + 41) != 0;
                    }
                    return !((*(long*)(info + 368) & 4611687100759142400L) == 0L && (*(int*)(info + 380) & 4245) == 0);
                }
            }

            /// <summary>
            /// Byte at 40. It is set to 1 when the last status did not report PowerIsOff.
            /// </summary>
            public unsafe bool Power
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 40) != 0;
                }
            }

            /// <summary>
            /// The status path only ever sets this byte, when any alert bit arrives, so it stays
            /// set until this setter or a full clear resets it.
            /// </summary>
            public unsafe bool Alert
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 41) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *(bool*)((byte*)PC + 41) = value;
                }
            }

            /// <summary>
            /// Set by the status path when any alarm bit arrives and never cleared there. This
            /// setter resets it.
            /// </summary>
            public unsafe bool Alarm
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 42) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *(bool*)((byte*)PC + 42) = value;
                }
            }

            /// <summary>
            /// Every status store writes 0 here. Only callers set it.
            /// </summary>
            public unsafe bool CommunicationError
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 43) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *(bool*)((byte*)PC + 43) = value;
                }
            }

            public unsafe bool Maintenance
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 44) != 0;
                }
            }

            public unsafe bool Seine_Mode
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 45) != 0;
                }
            }

            public unsafe bool Generator
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 48) != 0;
                }
            }

            public unsafe bool Buoy1IsOff
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 46) != 0;
                }
            }

            public unsafe bool Buoy2IsOff
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 47) != 0;
                }
            }

            /// <summary>
            /// Counts the set bits (missed polls) in the 64-poll history and returns answered × 100
            /// / 64, truncated. For example, 16 misses give 48 × 100 / 64 = 75. A zeroed history
            /// reads 100 before any poll has been made.
            /// </summary>
            public unsafe int PollPercent
            {
                get
                {
                    int missed = 0;
                    int bit = 0;
                    ulong history = (ulong)(*(long*)((byte*)PC + 1896));
                    do
                    {
                        if (((1L << bit) & (long)history) != 0L)
                        {
                            missed++;
                        }
                        bit++;
                    }
                    while (bit < 64);
                    if (missed == 64)
                    {
                        return 0;
                    }
                    return (64 - missed) * 100 / 64;
                }
            }

            /// <summary>
            /// Writes the colour code into the int at 52 + 4 × Aerator. The status path writes
            /// codes 0–4.
            /// </summary>
            public unsafe void Indicators(int Aerator, UTLS.IndicatorColors Value)
            {
                *(int*)((byte*)PC + Aerator * 4 + 52) = (int)Value;
            }

            public unsafe UTLS.IndicatorColors Indicators(int Aerator)
            {
                return (UTLS.IndicatorColors)(*(int*)((byte*)PC + Aerator * 4 + 52));
            }

            /// <summary>
            /// Byte at 100 + Aerator. The status path sets it to 1 only for a running aerator that
            /// is not Remote.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool Relay_State(int Aerator)
            {
                return *((byte*)PC + Aerator + 100) != 0;
            }

            /// <summary>
            /// Shifts the history left one place, dropping the oldest poll from bit 63, and sets
            /// bit 0 when the poll went unanswered. Call it once per poll so that PollPercent
            /// covers the last 64 polls.
            /// </summary>
            public unsafe void SetPollStatus([MarshalAs(UnmanagedType.U1)]bool Answered)
            {
                long* history = (long*)((byte*)PC + 1896);
                *history = *history << 1;
                if (!Answered)
                {
                    history = (long*)((byte*)PC + 1896);
                    *history = *history | 1L;
                }
            }

            /// <summary>
            /// Int at 160 + 4 × Aerator. The status path writes 0 here for Remote aerators.
            /// </summary>
            public unsafe int AeratorAmps(int Aerator)
            {
                return *(int*)((byte*)PC + Aerator * 4 + 160);
            }

            public unsafe int[] TestAmps
            {
                get
                {
                    // Each call builds a new array from the ints at 208 and 212.
                    int[] array = new int[2];
                    array[0] = *(int*)((byte*)PC + 208);
                    array[1] = *(int*)((byte*)PC + 212);
                    return array;
                }
            }

            public unsafe int[] Calamps
            {
                get
                {
                    // Each call builds a new array from the ints at 216 and 220.
                    int[] array = new int[2];
                    array[0] = *(int*)((byte*)PC + 216);
                    array[1] = *(int*)((byte*)PC + 220);
                    return array;
                }
            }

            public unsafe int RSSI
            {
                get
                {
                    // The newest rssi passed to a SetFrom method. The same value also fills the
                    // last history slot, at 268.
                    return *(int*)((byte*)PC + 224);
                }
            }

            /// <summary>
            /// Sums the ten ints at 232–268 and divides by 10, truncating toward zero: samples
            /// summing to -853 give -85. Until ten samples have arrived, the zeroed slots pull the
            /// average toward 0.
            /// </summary>
            public unsafe int RssiAverage
            {
                get
                {
                    int total = 0;
                    int* sample = (int*)((byte*)PC + 232);
                    uint remaining = 10u;
                    do
                    {
                        total = *sample + total;
                        sample++;
                        remaining--;
                    }
                    while (remaining > 0u);
                    return total / 10;
                }
            }

            /// <summary>
            /// Reads the eight bytes at 1804–1811 as unsigned 0–255, sums them and divides by -8.
            /// The result is the negated mean, truncated toward zero, so eight samples of 85 give
            /// -85. FarRSSI returns the newest byte without negation.
            /// </summary>
            public unsafe int FarRSSIAverage
            {
                get
                {
                    int total = 0;
                    byte* sample = (byte*)PC + 1804;
                    uint remaining = 8u;
                    do
                    {
                        total = *sample + total;
                        sample++;
                        remaining--;
                    }
                    while (remaining > 0u);
                    return total / -8;
                }
            }

            public unsafe int FarRSSI
            {
                get
                {
                    return *((byte*)PC + 1804);
                }
            }

            /// <summary>
            /// Minutes by which the controller clock leads this PC. SetFromStatusExtras writes it,
            /// and a negative value means the controller is behind.
            /// </summary>
            public unsafe int ClockDiscrepancy
            {
                get
                {
                    return *(int*)((byte*)PC + 272);
                }
            }

            /// <summary>
            /// Bytes at 292 and 293, one per buoy. The one-argument overload reads them back.
            /// </summary>
            public unsafe void ReAlarmed(int Buoy, [MarshalAs(UnmanagedType.U1)]bool value)
            {
                *(bool*)((byte*)PC + Buoy + 292) = value;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool ReAlarmed(int Buoy)
            {
                return *((byte*)PC + Buoy + 292) != 0;
            }

            /// <summary>
            /// Ints at 276 and 280, one per buoy. The one-argument overload reads them back.
            /// </summary>
            public unsafe void LastDoAlarmValue(int Buoy, int value)
            {
                *(int*)((byte*)PC + Buoy * 4 + 276) = value;
            }

            public unsafe int LastDoAlarmValue(int Buoy)
            {
                return *(int*)((byte*)PC + Buoy * 4 + 276);
            }

            /// <summary>
            /// Ints at 284 and 288, one per buoy.
            /// </summary>
            public unsafe void LastIntDoAlarmValue(int Buoy, int value)
            {
                *(int*)((byte*)PC + Buoy * 4 + 284) = value;
            }

            public unsafe int LastIntDoAlarmValue(int Buoy)
            {
                return *(int*)((byte*)PC + Buoy * 4 + 284);
            }

            /// <summary>
            /// 24 bytes at 294–317, one per Hour 0–23. OneTimeTextSent uses the next 24 bytes,
            /// 318–341.
            /// </summary>
            public unsafe void DailyTextSent(int Hour, [MarshalAs(UnmanagedType.U1)]bool value)
            {
                *(bool*)((byte*)PC + Hour + 294) = value;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool DailyTextSent(int Hour)
            {
                return *((byte*)PC + Hour + 294) != 0;
            }

            public unsafe void OneTimeTextSent(int Hour, [MarshalAs(UnmanagedType.U1)]bool value)
            {
                *(bool*)((byte*)PC + Hour + 318) = value;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool OneTimeTextSent(int Hour)
            {
                return *((byte*)PC + Hour + 318) != 0;
            }

            /// <summary>
            /// Six 16-bit checksums at 1792–1803. They are stored and returned as given and never
            /// computed here.
            /// </summary>
            public unsafe ushort CRC_Setpoints
            {
                get
                {
                    return *(ushort*)((byte*)PC + 1792);
                }
                set
                {
                    *(ushort*)((byte*)PC + 1792) = value;
                }
            }

            public unsafe ushort CRC_Timers
            {
                get
                {
                    return *(ushort*)((byte*)PC + 1794);
                }
                set
                {
                    *(ushort*)((byte*)PC + 1794) = value;
                }
            }

            public unsafe ushort CRC_SolarMixing
            {
                get
                {
                    return *(ushort*)((byte*)PC + 1796);
                }
                set
                {
                    *(ushort*)((byte*)PC + 1796) = value;
                }
            }

            public unsafe ushort CRC_SmartAer
            {
                get
                {
                    return *(ushort*)((byte*)PC + 1798);
                }
                set
                {
                    *(ushort*)((byte*)PC + 1798) = value;
                }
            }

            public unsafe ushort CRC_System
            {
                get
                {
                    return *(ushort*)((byte*)PC + 1800);
                }
                set
                {
                    *(ushort*)((byte*)PC + 1800) = value;
                }
            }

            public unsafe ushort CRC_Alerts
            {
                get
                {
                    return *(ushort*)((byte*)PC + 1802);
                }
                set
                {
                    *(ushort*)((byte*)PC + 1802) = value;
                }
            }

            public unsafe DateTime LastPoll
            {
                get
                {
                    // A DATETIME takes 4 bytes, since the three time slots at 624, 628 and 632 sit
                    // 4 apart. UTLS.TimeConversion converts it both ways.
                    return UTLS.TimeConversion(*(DATETIME*)((byte*)PC + 624));
                }
                set
                {
                    UTLS.TimeConversion(value, (DATETIME*)((byte*)PC + 624));
                }
            }

            /// <summary>
            /// setFromQuarozaStructCommon moves this to the current time whenever a status is not
            /// in maintenance mode. While maintenance lasts, it keeps the last time before
            /// maintenance.
            /// </summary>
            public unsafe DateTime Maint_Time
            {
                get
                {
                    return UTLS.TimeConversion(*(DATETIME*)((byte*)PC + 628));
                }
                set
                {
                    UTLS.TimeConversion(value, (DATETIME*)((byte*)PC + 628));
                }
            }

            /// <summary>
            /// Moved to the current time by every status whose seine flag is clear.
            /// </summary>
            public unsafe DateTime Seine_Time
            {
                get
                {
                    return UTLS.TimeConversion(*(DATETIME*)((byte*)PC + 632));
                }
                set
                {
                    UTLS.TimeConversion(value, (DATETIME*)((byte*)PC + 632));
                }
            }

            /// <summary>
            /// One slot per bitset bit, 192 slots at 636–1403. The uint cast turns negative
            /// Location values into large ones, so they are ignored along with 192 and above.
            /// </summary>
            public unsafe void AL_Time(int Location, DateTime Value)
            {
                if ((uint)Location < 192u)
                {
                    UTLS.TimeConversion(Value, (DATETIME*)((byte*)PC + Location * 4 + 636));
                }
            }

            /// <summary>
            /// This getter has no range check, so callers keep Location within 0–191.
            /// </summary>
            public unsafe DateTime AL_Time(int Location)
            {
                return UTLS.TimeConversion(*(DATETIME*)((byte*)PC + Location * 4 + 636));
            }

            /// <summary>
            /// Zeroes every byte of the record. The DispInfo constructor relies on this because
            /// AllocHGlobal leaves memory uninitialised.
            /// </summary>
            public unsafe void ClearAll()
            {
                int index = 0;
                do
                {
                    *((byte*)PC + index) = 0;
                    index++;
                }
                while ((uint)index < 1904u);
            }

            static _Access()
            {
                BUOY_2 = 1;
                BUOY_1 = 0;
            }
        }

        /// <summary>
        /// Start of the whole block. Dispose sets it to null.
        /// </summary>
        public unsafe _DispInfo* MyDispInfo;
        /// <summary>
        /// Bits per bitset (24 bytes × 8). It bounds the loop in AllAcknowledged and sizes BitInfo.
        /// </summary>
        public static int ABits = 192;
        public TimeSpan ClockCheck;
        /// <summary>
        /// Number of ponds. Every whole-block size is TotalLength × 1904.
        /// </summary>
        public int TotalLength;
        public _Access[] Pond;
        public _Descriptor BitInfo;

        public unsafe DispInfo(int TotalPonds)
        {
            uint size;
            // 2255760 is the largest pond count whose byte size fits in uint, since 2255760 × 1904
            // = 4294967040. Anything larger, including negative counts cast to uint, requests
            // uint.MaxValue bytes.
            if ((uint)TotalPonds <= 2255760u)
            {
                size = (uint)(TotalPonds * 1904);
            }
            else
            {
                size = uint.MaxValue;
            }
            MyDispInfo = (_DispInfo*)Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer();
            Pond = new _Access[TotalPonds];
            BitInfo = new _Descriptor(ABits);
            TotalLength = TotalPonds;
            int pondIndex = 0;
            if (0 < TotalPonds)
            {
                int offset = 0;
                do
                {
                    // Record i starts at i × 1904 bytes into the block, and its wrapper points
                    // there.
                    _Access value = new _Access((_DispInfo*)((byte*)MyDispInfo + offset));
                    Pond[pondIndex] = value;
                    Pond[pondIndex].ClearAll();
                    pondIndex++;
                    offset += 1904;
                }
                while (pondIndex < TotalPonds);
            }
            // Keeps the object reachable until the constructor ends, so the finalizer cannot free
            // the block while the loop still uses it.
            GC.KeepAlive(this);
        }

        ~DispInfo()
        {
            // The finalizer takes the disposing = false path, which frees the block through
            // FreeNative.
            Dispose(false);
        }

        private unsafe void FreeNative()
        {
            // Frees the block. Dispose, which calls this, is what nulls MyDispInfo.
            Marshal.FreeHGlobal(new IntPtr(MyDispInfo));
            GC.KeepAlive(this);
        }

        public int SizeOf()
        {
            return TotalLength * 1904;
        }

        public static int SizeOfSingle()
        {
            return 1904;
        }

        public unsafe void FillFromArraySingle(byte[] ByteArray, int Location)
        {
            // Location is not checked and must be 0 to TotalLength − 1. The array must be exactly
            // one record long.
            if (ByteArray.Length != 1904)
            {
                throw new Exception("Length must be " + 1904u);
            }
            IntPtr source = new IntPtr((byte*)MyDispInfo + Location * 1904);
            Marshal.Copy(ByteArray, 0, source, 1904);
        }

        public unsafe byte[] ArrayFromStructSingle(int Location)
        {
            byte[] array = new byte[1904];
            IntPtr source = new IntPtr((byte*)MyDispInfo + Location * 1904);
            Marshal.Copy(source, array, 0, 1904);
            return array;
        }

        public unsafe void FillFromArray(byte[] ByteArray, int Location)
        {
            // Replaces every record at once. The array must be exactly TotalLength × 1904 bytes,
            // laid out record after record.
            uint num = (uint)(TotalLength * 1904);
            if (ByteArray.Length != (int)num)
            {
                throw new Exception("Length must be " + num);
            }
            IntPtr source = new IntPtr(MyDispInfo);
            Marshal.Copy(ByteArray, 0, source, TotalLength * 1904);
        }

        public unsafe byte[] ArrayFromStruct()
        {
            // A copy of all records in pond order, the same layout that FillFromArray accepts.
            byte[] array = new byte[TotalLength * 1904];
            IntPtr source = new IntPtr(MyDispInfo);
            Marshal.Copy(source, array, 0, TotalLength * 1904);
            return array;
        }

        /// <summary>
        /// True when no set alarm bit of the pond still waits for its OK.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckAllAlarmOK(int pond) { return AllAcknowledged(Pond[pond].AL_Values, Pond[pond].AL_OK, ItemType.Alarm); }

        /// <summary>
        /// Like CheckAllAlarmOK, but only bits whose descriptor level is Alert count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckAllAlertOK(int pond) { return AllAcknowledged(Pond[pond].AL_Values, Pond[pond].AL_OK, ItemType.Alert); }

        /// <summary>
        /// True when every bit set for sending (AL_Set) has been spoken to the sentinel IVR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckAllIvrOK(int pond) { return AllAcknowledged(Pond[pond].AL_Set, Pond[pond].SentinelIVR, ItemType.None); }

        // level None checks every bit; otherwise only bits of that descriptor level.
        private bool AllAcknowledged(_BitAccess set, _BitAccess done, ItemType level)
        {
            for (int bit = 0; bit < ABits; bit++)
            {
                // Returns false at the first bit that is set but not done. An empty set, or one
                // whose bits are all done, gives true.
                if (set[bit] && !done[bit] && (level == ItemType.None || BitInfo.AlertLevel(bit) == level))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Per byte, AL_Values minus AL_OK, truncated to 8 bits.
        /// </summary>
        public byte[] pendingOkBits(int pond)
        {
            byte[] pending = new byte[24];
            byte[] values = Pond[pond].AL_Values.allbits;
            byte[] okBits = Pond[pond].AL_OK.allbits;
            int index = 0;
            do
            {
                // This equals the value bits with the OK bits cleared only when a byte's OK bits
                // are a subset of its value bits. For example, 0b1011 − 0b0010 = 0b1001.
                pending[index] = (byte)((uint)values[index] - (uint)okBits[index]);
                index++;
            }
            while ((uint)index < 24u);
            return pending;
        }

        /// <summary>
        /// Fills a pond record from a harvest-buoy packet whose raw bytes HBinfo points to. It sets
        /// DO and water temperature only for buoy 0 and marks buoy 1 as off. It reuses the 1660 and
        /// 1664 slots for battery and calibration values, and updates four status bits. The RSSI
        /// history is shifted in the same way as in setFromQuarozaStructCommon.
        /// </summary>
        public unsafe void SetFromQuarozaHarvestBuoy(int Pond, ref HbStatus HbStat, int rssi)
        {
            byte* entry = (byte*)MyDispInfo + Pond * 1904;
            byte* hbInfo = (byte*)HbStat.HBinfo;
            // A packet has arrived, so the communication-error flag is cleared. The dampened-DO
            // flag is cleared too.
            entry[43] = 0;
            *(int*)entry = *(ushort*)(hbInfo + 8);
            *(int*)(entry + 16) = *(short*)(hbInfo + 10);
            entry[1676] = 0;
            *(int*)(entry + 1668) = *(ushort*)(hbInfo + 12) >> 5;
            *(int*)(entry + 224) = rssi;
            // This shifts the RSSI history down one slot and drops the oldest sample, at 232. The
            // newest sample then goes into the last slot, at 268.
            int* samples = (int*)(entry + 232);
            uint remaining = 9u;
            do
            {
                *samples = *(samples + 1);
                samples++;
                remaining--;
            }
            while (remaining > 0u);
            *(int*)(entry + 268) = rssi;
            entry[45] = 0;
            // Byte 15 of the packet is split: bit 0 becomes the buoy 1 off flag and bits 1–7,
            // times 5, become HarvestCalWT. For example, 21 gives buoy 1 off and 10 × 5 = 50.
            entry[46] = (byte)(hbInfo[15] & 1);
            entry[47] = 1;
            *(int*)(entry + 1660) = hbInfo[14];
            *(int*)(entry + 1664) = (hbInfo[15] >> 1) * 5;
            // Each flag is merged with x ^ ((v ^ x) & mask), which copies only the masked pair of
            // bits from v. Each pair gets the flag in its lower bit and 0 in its upper bit. In the
            // int at 364, bits 14 and 15 become ProbeRange and 0.
            int probeRange = HbStat.ProbeRange() ? 1 : 0;
            int* alarmWord = (int*)(entry + 364);
            *alarmWord = *alarmWord ^ (((probeRange << 14) ^ *alarmWord) & 49152);
            // In the alert int at 368, the bit pairs 18–19, 24–25 and 26–27 each receive their
            // flag in the lower bit, in the order BuoyService, ProbeUnstable, TempRange.
            int buoyService = HbStat.BuoyService() ? 1 : 0;
            int* alertWord = (int*)(entry + 368);
            *alertWord = *alertWord ^ (((buoyService << 18) ^ *alertWord) & 786432);
            int probeUnstable = HbStat.ProbeUnstable() ? 1 : 0;
            *alertWord = *alertWord ^ (((probeUnstable << 24) ^ *alertWord) & 50331648);
            int tempRange = HbStat.TempRange() ? 1 : 0;
            *alertWord = *alertWord ^ (((tempRange << 26) ^ *alertWord) & 201326592);
        }

        /// <summary>
        /// Counts the aerators, out of 12, whose attachment equals buoy.
        /// </summary>
        public int attachedCount(AttachStates buoy, ref ExtStatus LStatus)
        {
            int count = 0;
            int aerator = 0;
            do
            {
                if (LStatus.Attachments(aerator) == buoy)
                {
                    count++;
                }
                aerator++;
            }
            while (aerator < 12);
            return count;
        }

        /// <summary>
        /// Like attachedCount, but only aerators with none of the AeratorLow, AeratorHigh or
        /// AmpSensor alarms count.
        /// </summary>
        public int availableCount(AttachStates buoy, ref ExtStatus LStatus)
        {
            int count = 0;
            int aerator = 0;
            do
            {
                bool healthy = !LStatus.Alarm.AeratorLow(aerator) && !LStatus.Alarm.AeratorHigh(aerator) && !LStatus.Alarm.AmpSensor(aerator);
                if (LStatus.Attachments(aerator) == buoy && healthy)
                {
                    count++;
                }
                aerator++;
            }
            while (aerator < 12);
            return count;
        }

        /// <summary>
        /// Stores a 96-byte "St" status. polled tells whether the packet answers this pond's own
        /// poll; the record is filled the same either way. The status's maintenance record is
        /// kept at 1760 (IncomingRecordValue); the bits it sets that the last one did not join
        /// the records waiting to be sent (OutgoingRecordValue, 1764).
        /// </summary>
        public unsafe void SetFromQuarozaStruct(int Pond, ref ExtStatus LStatus, int rssi, [MarshalAs(UnmanagedType.U1)] bool polled)
        {
            I_MonitorStatus status = LStatus;
            setFromQuarozaStructCommon(Pond, ref status, rssi);
            // Runs after the common fill, which does not write 228 or 272.
            SetFromStatusExtras(Pond, LStatus.DO_BOOST(), LStatus.TimeDate);
            byte* entry = (byte*)MyDispInfo + Pond * 1904;
            uint record = LStatus.MaintenanceRecord;
            *(uint*)(entry + 1764) |= record & ~*(uint*)(entry + 1760);
            *(uint*)(entry + 1760) = record;
        }

        /// <summary>
        /// The V1 format also carries the time period and a far-end RSSI sample, which are stored
        /// after the common fields.
        /// </summary>
        public unsafe void SetFromQuarozaStruct(int Pond, ref ExtStatusV1 LStatus, int rssi)
        {
            I_MonitorStatus status = LStatus;
            setFromQuarozaStructCommon(Pond, ref status, rssi);
            SetFromStatusExtras(Pond, LStatus.DO_BOOST(), LStatus.TimeDate);
            this.Pond[Pond].timePeriod = LStatus.timePeriod();
            SetFarRssi(Pond, LStatus.rssi());
        }

        /// <summary>
        /// Gen2 adds firmware, solar, barometric, mains and smart-boost values to everything the V1
        /// path stores.
        /// </summary>
        public unsafe void SetFromGen2Struct(int Pond, ref Gen2Status LStatus, int rssi)
        {
            I_MonitorStatus status = LStatus;
            setFromQuarozaStructCommon(Pond, ref status, rssi);
            SetFromStatusExtras(Pond, LStatus.DO_BOOST(), LStatus.TimeDate);
            this.Pond[Pond].timePeriod = LStatus.timePeriod();
            SetFarRssi(Pond, LStatus.rssi());
            _Access pond = this.Pond[Pond];
            pond.firmware2630 = (uint)LStatus.IntVersion();
            pond.solarEna = LStatus.SolarEnabled();
            pond.solarRadiance = (uint)LStatus.solarRadiance();
            pond.baroPressure = (uint)LStatus.baroPressure();
            pond.mainsVoltage = (uint)LStatus.mainsVoltage();
            pond.smartBoost = LStatus.smartBoost();
        }

        /// <summary>
        /// Writes the DO boost (228) and the controller clock's offset from this PC in minutes
        /// (272) that every status format carries.
        /// </summary>
        private unsafe void SetFromStatusExtras(int Pond, int doBoost, DateTime controllerTime)
        {
            // The difference is rounded with Math.Round's default to-even rule. Example:
            // controller 10:05:40 against PC 10:02:00 is 3.67 minutes and stores 4; exactly 2.5
            // minutes stores 2.
            byte* entry = (byte*)MyDispInfo + Pond * 1904;
            *(int*)(entry + 228) = doBoost;
            *(int*)(entry + 272) = (int)Math.Round((controllerTime - DateTime.Now).TotalMinutes);
        }

        /// <summary>
        /// The far-end RSSI joins the eight-sample history at 1804, newest first.
        /// </summary>
        private unsafe void SetFarRssi(int Pond, int farRssi)
        {
            // The loop runs from the top down so that each byte is moved before it is overwritten.
            // The (byte) cast keeps only the low 8 bits of farRssi.
            byte* entry = (byte*)MyDispInfo + Pond * 1904;
            for (int i = 7; i > 0; i--)
            {
                entry[1804 + i] = entry[1803 + i];
            }
            entry[1804] = (byte)farRssi;
        }

        /// <summary>
        /// Copies the fields that every status format shares into the pond's record: flags, the
        /// alarm and alert words, DO, water temperature, amps, firmware, buoy states, RF bits, the
        /// RSSI history and per-aerator relay, indicator and attachment values.
        /// </summary>
        public unsafe void setFromQuarozaStructCommon(int Pond, ref I_MonitorStatus LStatus, int rssi)
        {
            ALARMS aLARMS = LStatus.AlarmObj();
            ALERTS aLERTS = LStatus.AlertObj();
            // Maint_Time advances while the controller is outside maintenance and stays fixed
            // while it is in maintenance.
            if (!LStatus.MaintMode())
            {
                UTLS.TimeConversion(DateTime.Now, (DATETIME*)((byte*)MyDispInfo + Pond * 1904 + 628));
            }
            byte* entry = (byte*)MyDispInfo + Pond * 1904;
            // A status has arrived, so the communication error is cleared.
            entry[43] = 0;
            // Alarm and Alert are only latched to 1 here and never cleared, so they remember any
            // alarm or alert since the last reset.
            if (aLARMS.Allbits > 0uL)
            {
                entry[42] = 1;
            }
            if (aLERTS.Allbits > 0uL)
            {
                entry[41] = 1;
            }
            // Compares the previous status's alarm bit 48 (bit 0 of the ushort at 366) with the
            // current PowerIsOff before the alarm long is overwritten below. Bit 9 of the int at
            // 380 is set when bit 48 was on and power is now on, cleared when power is off, and
            // otherwise left alone.
            if ((*(ushort*)(entry + 366) & 1) != 0 && !aLARMS.PowerIsOff())
            {
                *(int*)(entry + 380) |= 512;
            }
            else if (aLARMS.PowerIsOff())
            {
                *(int*)(entry + 380) &= -513;
            }
            *(long*)(entry + 360) = (long)aLARMS.Allbits;
            *(long*)(entry + 368) = (long)aLERTS.Allbits;
            entry[40] = (byte)(!aLARMS.PowerIsOff() ? 1 : 0);
            *(int*)entry = LStatus.DO(0);
            *(int*)(entry + 4) = LStatus.DO(1);
            *(int*)(entry + 8) = LStatus.DampenedDO(0);
            *(int*)(entry + 12) = LStatus.DampenedDO(1);
            *(bool*)(entry + 1676) = LStatus.DampDoActive();
            *(int*)(entry + 16) = LStatus.WT(0);
            *(int*)(entry + 20) = LStatus.WT(1);
            *(int*)(entry + 208) = LStatus.TestAmps(0);
            *(int*)(entry + 212) = LStatus.TestAmps(1);
            *(int*)(entry + 216) = LStatus.CalAmps(0);
            *(int*)(entry + 220) = LStatus.CalAmps(1);
            *(int*)(entry + 1668) = LStatus.IntVersion();
            *(int*)(entry + 1660) = (int)LStatus.BuoyState(0);
            *(int*)(entry + 1664) = (int)LStatus.BuoyState(1);
            *(int*)(entry + 224) = rssi;
            // Bits 2–3 of the word at 1756 take RfMode and bits 0–1 take RfDly, each through the
            // masked merge. For example, RfMode 2 with RfDly 1 gives 0b1001 in the low nibble.
            // Bits 4–7 (solarEna and timePeriod) are kept.
            RfModes rfMode = LStatus.RfMode();
            int* rfWord = (int*)(entry + 1756);
            *rfWord = *rfWord ^ ((((int)rfMode << 2) ^ *rfWord) & 12);
            int rfDelay = LStatus.RfDly();
            *rfWord = *rfWord ^ ((rfDelay ^ *rfWord) & 3);
            // Only the low 8 bits of each count are stored.
            entry[1770] = (byte)LStatus.RolloverMissing(0);
            entry[1771] = (byte)LStatus.RolloverMissing(1);
            *(bool*)(entry + 48) = LStatus.GeneratorOn();
            *(bool*)(entry + 44) = LStatus.MaintMode();
            *(bool*)(entry + 45) = LStatus.SeineMode();
            *(bool*)(entry + 46) = LStatus.Buoy1Off();
            *(bool*)(entry + 47) = LStatus.Buoy2Off();
            // Moves the ten-sample history down one slot, dropping the oldest at 232, before the
            // newest goes into 268. This history is oldest first, unlike the far-end one at 1804.
            int* samples = (int*)(entry + 232);
            uint remaining = 9u;
            do
            {
                *samples = *(samples + 1);
                samples++;
                remaining--;
            }
            while (remaining > 0u);
            *(int*)(entry + 268) = rssi;
            // For each of the 12 aerators, this stores amps, relay, indicator code and attachment.
            // A Remote aerator gets relay 0, code 0 and 0 amps.
            int aerator = 0;
            do
            {
                int* indicator = (int*)(entry + 52 + aerator * 4);
                int* amps = (int*)(entry + 160 + aerator * 4);
                *amps = LStatus.AeratorAmps(aerator);
                if (LStatus.Attachments(aerator) == AttachStates.Remote)
                {
                    entry[100 + aerator] = 0;
                    *indicator = 0;
                    *amps = 0;
                }
                else if (LStatus.AeratorRunning(aerator))
                {
                    // A running aerator gets code 3 if any of the AeratorHigh, AeratorLow or
                    // AmpSensor alarms is set. Otherwise it gets 2 if the AeratorMid alert is set,
                    // else 1.
                    entry[100 + aerator] = 1;
                    if (!aLARMS.AeratorHigh(aerator) && !aLARMS.AeratorLow(aerator) && !aLARMS.AmpSensor(aerator))
                    {
                        if (aLERTS.AeratorMid(aerator))
                        {
                            *indicator = 2;
                        }
                        else
                        {
                            *indicator = 1;
                        }
                    }
                    else
                    {
                        *indicator = 3;
                    }
                }
                else
                {
                    // A stopped aerator gets code 3 for any of the three alarms, 2 for AeratorMid,
                    // 4 when RunningNoCommand reports it, and 0 otherwise.
                    entry[100 + aerator] = 0;
                    if (!aLARMS.AeratorHigh(aerator) && !aLARMS.AeratorLow(aerator) && !aLARMS.AmpSensor(aerator))
                    {
                        if (aLERTS.AeratorMid(aerator))
                        {
                            *indicator = 2;
                        }
                        else if (LStatus.RunningNoCommand(aerator))
                        {
                            *indicator = 4;
                        }
                        else
                        {
                            *indicator = 0;
                        }
                    }
                    else
                    {
                        *indicator = 3;
                    }
                }
                *(int*)(entry + 112 + aerator * 4) = (int)LStatus.Attachments(aerator);
                aerator++;
            }
            while (aerator < 12);
            // Reads the seine flag just written above, so Seine_Time advances for each status that
            // is not in seine mode.
            if (entry[45] == 0)
            {
                UTLS.TimeConversion(DateTime.Now, (DATETIME*)(entry + 632));
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // A second call finds the pointer null and returns without freeing again.
            if (MyDispInfo == null)
            {
                return;
            }
            // Both branches free the same block; disposing only decides whether the free goes
            // through FreeNative.
            if (disposing)
            {
                Marshal.FreeHGlobal(new IntPtr(MyDispInfo));
                GC.KeepAlive(this);
            }
            else
            {
                FreeNative();
            }
            // The _Access wrappers still hold their old pointers, so they must not be used after
            // this point.
            MyDispInfo = null;
        }

        public void Dispose()
        {
            // Frees the block now and removes the finalizer, since nothing is left for it to free.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
