/*
 * Builds a lookup table that describes each bit of a controller's alarm bit set and answers
 * queries against received bit sets. The constructor appends every named descriptor in a fixed
 * order through the MyStruct overloads. These give each bit its own 32-bit word in the Ptr block,
 * record the start and length of each name in Index and LengthIndex, and advance BitPosition. The
 * query methods map bit i of byte p in a device bit set to word p * 8 + i and read that word's
 * priority, level, group, enabled flag, name or system use. Dispose or the finalizer frees the
 * four unmanaged blocks.
 */
using System;
using System.Linq;
using ZALNENO;
using PGroup = ZALNENO;
using SystemType = ZALNENO.SystemTypeM;

namespace ZALNENO
{
    /// <summary>
    /// Contains the alarm descriptor bits of an Quaroza controller.
    /// Each descriptor is placed in the data structure starting at the position recorded in Index
    /// for its Names value; LengthIndex records how many bits the descriptor spans.
    /// </summary>
    public class _Descriptor : IDisposable
    {
        /// <summary>
        /// Treated as an array of uint words, one per described bit. Each word packs the problem
        /// group in bits 0-5, enabled in bit 6, item type in bits 7-8, name in bits 9-16, system
        /// use in bits 17-18 and priority in bits 19-22.
        /// </summary>
        private unsafe _BitPtr* Ptr;
        /// <summary>
        /// Count of bits described so far, which is also the start of the next descriptor; it ends
        /// at 192 once the constructor finishes.
        /// </summary>
        private int BitPosition;
        /// <summary>
        /// Start bit of each descriptor, indexed by its Names value.
        /// </summary>
        private unsafe int* Index;
        /// <summary>
        /// Length in bits of each descriptor, indexed by its Names value.
        /// </summary>
        private unsafe int* LengthIndex;
        private unsafe byte* PriorityBits;

        #region Destructors and Constructor
        ~_Descriptor()
        {
            Descriptor_();
        }

        /// <summary>
        /// Checking and nulling each pointer lets both Dispose and the finalizer reach this, and a
        /// later call frees nothing.
        /// </summary>
        unsafe void Descriptor_()
        {
            if (Ptr != null) { Module1.delete(Ptr); Ptr = null; }
            if (Index != null) { Module1.delete(Index); Index = null; }
            if (LengthIndex != null) { Module1.delete(LengthIndex); LengthIndex = null; }
            if (PriorityBits != null) { Module1.delete(PriorityBits); PriorityBits = null; }
            GC.KeepAlive(this);
        }

        public unsafe _Descriptor(int qty)
        {
            Ptr = (_BitPtr*)Module1.@new(1024);
            Index = (int*)Module1.@new(1024);
            LengthIndex = (int*)Module1.@new(1024);
            PriorityBits = (byte*)Module1.@new(13 * 256);

            // Descriptors are laid out one after another from bit 0, so the order of the calls
            // below sets every bit position; inserting, removing or reordering a call shifts all
            // later ones.
            BitPosition = 0;

            // The ten entries from here to Power_is_off fill bits 0-48, so AeratorLow covers bits
            // 0-11 and AeratorHigh bits 12-23.
            MyStruct(Names.AeratorLow, 12, true, alarmPriorities.cornerLed_L0_ACK, ItemType.Alarm, (PGroup.ProblemType)4);
            MyStruct(Names.AeratorHigh, 12, true, alarmPriorities.cornerLed_L0_ACK, ItemType.Alarm, (PGroup.ProblemType)4);
            MyStruct(Names.TestLow, 2, true, alarmPriorities.level_1_alert_L3, ItemType.Alarm, (PGroup.ProblemType)4);
            MyStruct(Names.TestHigh, 2, true, alarmPriorities.level_1_alert_L3, ItemType.Alarm, (PGroup.ProblemType)4);
            MyStruct(Names.CalLow, 2, true, alarmPriorities.cornerRed_L0, ItemType.Alarm, (PGroup.ProblemType)4);
            MyStruct(Names.CalHigh, 2, true, alarmPriorities.cornerRed_L0, ItemType.Alarm, (PGroup.ProblemType)4);
            MyStruct(Names.AmpSensor, 12, true, alarmPriorities.cornerLed_L0_ACK, ItemType.Alarm, (PGroup.ProblemType)4);
            MyStruct(Names.Low_do, 2, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)0);
            MyStruct(Names.ProbeRange, 2, true, alarmPriorities.level_1_alert_L3, ItemType.Alarm, (PGroup.ProblemType)5);
            MyStruct(Names.Power_is_off, 1, true, alarmPriorities.critical_super_L7, ItemType.Alarm, (PGroup.ProblemType)1);

            // These ten fill bits 49-63, so this block of alarms ends on a byte boundary after
            // eight bytes.
            MyStruct(Names.Battery, 1, true, alarmPriorities.cornerYellow_L0, ItemType.Alarm, (PGroup.ProblemType)3);
            MyStruct(Names.Clock, 1, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)2);
            MyStruct(Names.PowerSupply, 1, true, alarmPriorities.critical_super_L7, ItemType.Alarm, (PGroup.ProblemType)1);
            MyStruct(Names.ProbeTestSanity, 2, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)5);
            MyStruct(Names.ProbeCalSanity, 2, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)5);
            MyStruct(Names.UnlinkedRemote, 1, true, alarmPriorities.level_1_alert_L3, ItemType.Alarm, (PGroup.ProblemType)4);
            MyStruct(Names.LastAeratorDown, 1, true, alarmPriorities.critical_flash_L6, ItemType.Alarm, (PGroup.ProblemType)4);
            MyStruct(Names.Bromine, 2, true, alarmPriorities.cornerRed_L0, ItemType.Alarm, (PGroup.ProblemType)11);
            MyStruct(Names.future2, 3, false, ItemType.None, (PGroup.ProblemType)16);
            MyStruct(Names.SystemError, 1, true, alarmPriorities.critical_super_L7, ItemType.Alarm, (PGroup.ProblemType)2);

            // The entries from AeratorMid through future3 fill bits 64-127, including the 22 bit
            // Space5 gap.
            MyStruct(Names.AeratorMid, 12, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)12);
            MyStruct(Names.TestMid, 2, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)12);
            MyStruct(Names.CalMid, 2, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)12);
            MyStruct(Names.IntLowDo, 2, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)6);
            MyStruct(Names.BuoyService, 2, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)10);
            MyStruct(Names.CableTemp, 2, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)11);
            MyStruct(Names.CableProbe, 2, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)11);
            MyStruct(Names.ProbeUnstable, 2, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)11);
            MyStruct(Names.TempRange, 2, true, alarmPriorities.level_1_alert_L3, ItemType.Alert, (PGroup.ProblemType)11);
            MyStruct(Names.WaterInBuoy, 2, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)11);
            MyStruct(Names.RapidDo, 2, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)7);
            MyStruct(Names.Prior24, 2, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)8);
            MyStruct(Names.RunningNoCmd, 1, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)9);
            MyStruct(Names.Co2, 1, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)11);
            MyStruct(Names.Barometer, 1, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)11);
            MyStruct(Names.Generator, 1, true, alarmPriorities.generator_L2, ItemType.Alert, (PGroup.ProblemType)11);
            MyStruct(Names.NeutralHigh, 1, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)2);
            MyStruct(Names.CoinCell, 1, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)2);
            // Space5 is written as not enabled, so QuarozaBits never returns its 22 bits, but it
            // still advances BitPosition so later entries keep their positions.
            MyStruct(Names.Space5, 22, false, ItemType.None, (PGroup.ProblemType)16);
            MyStruct(Names.configErr, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)2);
            MyStruct(Names.future3, 1, false, ItemType.None, (PGroup.ProblemType)16);

            // Entries given (SystemType)2 read back as Norvizo only and (SystemType)3 as both.
            // (SystemType)1, or no system type at all, reads back as Quaroza only.
            MyStruct(Names.E1, 1, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)5, (SystemType)2);
            MyStruct(Names.E2, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)11, (SystemType)2);
            MyStruct(Names.E3, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)11, (SystemType)2);
            MyStruct(Names.E4, 1, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)2, (SystemType)2);
            MyStruct(Names.UOV, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)14, (SystemType)2);
            MyStruct(Names.C1, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)11, (SystemType)2);
            MyStruct(Names.C2, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)11, (SystemType)2);
            MyStruct(Names.C3, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)10, (SystemType)2);
            MyStruct(Names.ERSP, 1, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)4, (SystemType)2);
            MyStruct(Names.ERCP, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)12, (SystemType)2);
            MyStruct(Names.DigitalInputError, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)11, (SystemType)2);
            MyStruct(Names.CABL, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)11, (SystemType)2);
            MyStruct(Names.FirmWareGlitch, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)13, (SystemType)2);
            // Space7 spans bits 141-149, so NorvizoLowDo starts at bit 150.
            MyStruct(Names.Space7, 9, false, ItemType.Alert, (PGroup.ProblemType)16, (SystemType)2);
            MyStruct(Names.NorvizoLowDo, 1, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)0, (SystemType)2);
            MyStruct(Names.NorvizoIntLowDo, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)6, (SystemType)2);
            // NorvizoLowAmps spans bits 152-155 and NorvizoHighAmps bits 156-159.
            MyStruct(Names.NorvizoLowAmps, 4, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)4, (SystemType)2);
            MyStruct(Names.NorvizoHighAmps, 4, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)12, (SystemType)2);
            MyStruct(Names.Maintenance, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)14);

            // NoPolls takes bit 161, and DoReAlarm below takes bits 165-166.
            MyStruct(Names.NoPolls, 1, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)13, (SystemType)3);
            MyStruct(Names.ClockSync, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)16);
            MyStruct(Names.ComError, 1, true, alarmPriorities.inactive, ItemType.Alarm, (PGroup.ProblemType)13, (SystemType)3);
            MyStruct(Names.OutTest, 1, true, alarmPriorities.cornerYellow_L0, ItemType.Alert, (PGroup.ProblemType)15, (SystemType)3);
            MyStruct(Names.DoReAlarm, 2, true, alarmPriorities.critical_alarm_L4, ItemType.Alarm, (PGroup.ProblemType)0, (SystemType)3);

            MyStruct(Names.SeineMode, 1, true, alarmPriorities.level_2_alert_L1, ItemType.Alert, (PGroup.ProblemType)14, (SystemType)1);
            MyStruct(Names.ReturnedPoll, 1, true, alarmPriorities.inactive, ItemType.Notification, (PGroup.ProblemType)13, (SystemType)1);
            MyStruct(Names.LinePowerOn, 1, true, alarmPriorities.inactive, ItemType.Notification, (PGroup.ProblemType)1, (SystemType)1);
            MyStruct(Names.CompLowBatt, 1, true, alarmPriorities.inactive, ItemType.Alarm, (PGroup.ProblemType)13, (SystemType)3);
            MyStruct(Names.CriticalAeration, 1, true, alarmPriorities.cornerLed_L4_ACK, ItemType.Alarm, (PGroup.ProblemType)1, (SystemType)1);
            // Space20 fills bits 172-191, so BitPosition ends at 192 and DescribedByteCount covers
            // 24 bytes of a bit set.
            MyStruct(Names.Space20, 20, false, ItemType.None, (PGroup.ProblemType)16);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Appends one descriptor of Length bits. It records the start and length under Name,
        /// writes the same packed word into each of its Length words, then advances BitPosition.
        /// Each field is set by clearing its bits with a mask and OR-ing in the value masked to
        /// width, so wider values are truncated; a Name above 255 keeps only its low eight bits.
        /// Calling this twice for one Name leaves Index and LengthIndex pointing at the later
        /// descriptor, while both runs of words carry the name.
        /// </summary>
        unsafe void MyStruct(Names Name, int Length, Boolean Enabled,
             alarmPriorities Priority, ItemType Alarm, PGroup.ProblemType Problem, SystemType SysType)
        {
            *(Index + (int)(Name)) = BitPosition; //b idenmtifies the start of the name
            *(LengthIndex + (int)(Name)) = Length;
            for (var b1 = 0; b1 < Length; ++b1)
            {
                // Each MidBit value is its field already shifted into place, and each mask below
                // clears exactly that field: 0xFFFFFE7F bits 7-8, 0xFFFFFFBF bit 6, 0xFFFFFFC0
                // bits 0-5, 0xFFFE01FF bits 9-16, 0xFFF9FFFF bits 17-18 and 0xFF87FFFF bits 19-22.
                uint MidBit1 = ((uint)Alarm & 0x3) << 7;
                uint MidBit2 = ((uint)((Enabled == true) ? 1 : 0) << 6);
                uint MidBit3 = ((uint)Problem & 0x3F);
                // Name Priority
                uint MidBit4 = (((uint)Name & 0xFF) << 9);
                uint MidBit5 = (((uint)SysType & 0x3) << 17);
                uint MidBit6 = (((uint)Priority & 0xF) << 19);
    
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFE7F) | (MidBit1);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFFBF) | (MidBit2);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFFC0) | (MidBit3);

                // Get rid of Name
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFE01FF) | (MidBit4);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFF9FFFF) | (MidBit5);
                // priority
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFF87FFFF) | (MidBit6);
            }
            // Because the advance comes after the loop, a Length of 0 records a start but takes no
            // bits, and the next descriptor shares that start.
            BitPosition += Length;
        }

        /// <summary>
        /// Same as the full overload but leaves bits 19-22, the priority, as they were in the
        /// block.
        /// </summary>
        unsafe void MyStruct(Names Name, int Length, Boolean Enabled,
         ItemType Alarm, PGroup.ProblemType Problem, SystemType SysType)
        {
            *(Index + (int)(Name)) = BitPosition; //b idenmtifies the start of the name
            *(LengthIndex + (int)(Name)) = Length;
            for (var b1 = 0; b1 < Length; ++b1)
            {
                uint MidBit1 = ((uint)Alarm & 0x3) << 7;
                uint MidBit2 = ((uint)((Enabled == true) ? 1 : 0) << 6);
                uint MidBit3 = ((uint)Problem & 0x3F);
                // Name Priority
                uint MidBit4 = (((uint)Name & 0xFF) << 9);
                uint MidBit5 = (((uint)SysType & 0x3) << 17);

                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFE7F) | (MidBit1);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFFBF) | (MidBit2);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFFC0) | (MidBit3);

                // Get rid of Name
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFE01FF) | (MidBit4);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFF9FFFF) | (MidBit5);
            }
            BitPosition += Length;
        }


        /// <summary>
        /// Used for entries given neither a priority nor a system type, so the priority bits are
        /// left as they were.
        /// </summary>
        unsafe void MyStruct(Names Name, int Length, Boolean Enabled,
         ItemType Alarm, PGroup.ProblemType Problem)
        {
            *(Index + (int)(Name)) = BitPosition; //b idenmtifies the start of the name
            *(LengthIndex + (int)(Name)) = Length;
            // With no system type given, the mask 0xFFFBFFFF clears only bit 18 and 0x00020000
            // sets bit 17. System use therefore reads 1, so QuarozaBit is true and NorvizoBit is
            // false.
            for (var b1 = 0; b1 < Length; ++b1)
            {
                uint MidBit1 = ((uint)Alarm & 0x3) << 7;
                uint MidBit2 = ((uint)((Enabled == true) ? 1 : 0) << 6);
                uint MidBit3 = ((uint)Problem & 0x3F);
                // Name Priority
                uint MidBit4 = (((uint)Name & 0xFF) << 9);

                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFE7F) | (MidBit1);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFFBF) | (MidBit2);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFFC0) | (MidBit3);

                // Get rid of Name
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFE01FF) | (MidBit4);
                // noNorvizo
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFBFFFF) | (0x00020000);
            }
            BitPosition += Length;
        }

        /// <summary>
        /// Like the full overload but without a system type argument.
        /// </summary>
        unsafe void MyStruct(Names Name, int Length, Boolean Enabled,
            alarmPriorities Priority, ItemType Alarm, PGroup.ProblemType Problem)
        {
            *(Index + (int)(Name)) = BitPosition; //b idenmtifies the start of the name
            *(LengthIndex + (int)(Name)) = Length;

            // Same system-use write as the overload without a priority: the field reads 1,
            // Quaroza only.
            for (var b1 = 0; b1 < Length; ++b1)
            {
                uint MidBit1 = ((uint)Alarm & 0x3) << 7;
                uint MidBit2 = ((uint)((Enabled == true) ? 1 : 0) << 6);
                uint MidBit3 = ((uint)Problem & 0x3F);
                // Name Priority
                uint MidBit4 = (((uint)Name & 0xFF) << 9);
                uint MidBit6 = (((uint)Priority & 0xF) << 19);

                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFE7F) | (MidBit1);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFFBF) | (MidBit2);
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFFFFC0) | (MidBit3);

                // Get rid of Name
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFE01FF) | (MidBit4);
                // noNorvizo
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFFFBFFFF) | (0x00020000);
                // priority
                *((uint*)Ptr + BitPosition + b1) = (*((uint*)Ptr + BitPosition + b1) & 0xFF87FFFF) | (MidBit6);
            }
            BitPosition += Length;
        }

        #endregion Manipulation of the data structure

        #region Functions supporting access to the various bits or sets of bits D = Data structure, NDC = name priorities and count 1C = Bit mask

        /// <summary>
        /// Returns the highest priority value among the set bits of bitSet, starting from inactive,
        /// by reading bits 19-22 of each set bit's word. Bit i of byte p maps to word p * 8 + i, so
        /// bit 0 of byte 19 is word 152, the first NorvizoLowAmps bit. An empty or all-zero bitSet
        /// returns inactive.
        /// </summary>
        public unsafe alarmPriorities findHighPriority(byte[] bitSet)
        {
            int i;
            int p;

            alarmPriorities t = alarmPriorities.inactive;
            p = 0;
            uint a;
            byte b;

            // Only bytes the table describes are read, so extra trailing bytes are ignored and a
            // shorter set is read only up to its own length.
            int l = DescribedByteCount(bitSet.Length);
            if ((0 < l))
            {
                do
                {
                    b = bitSet[p];
                    // A zero byte is skipped whole because none of its bits can contribute.
                    if (!((b == 0)))
                    {
                        i = 0;
                        do
                        {
                            if (!(((((1 << i) & b)) == 0)))
                            {
                                a = ((*((uint*)Ptr + ((p * 8) + i)) >> 19) & 0xF);
                                // Keeps the larger of the current result and this bit's priority,
                                // comparing the numeric enum values.
                                t = (((a <= (uint)t)) ? t : ((alarmPriorities)((int)a)));
                            }
                            ++i;
                        } while ((i < 8));
                    }
                    ++p;
                } while ((p < l));
            }
            return t;
        }

        /// <summary>
        /// Search through entire descriptor structure for priority of interest max is 15
        /// </summary>
        /// <param name="bitSet">Set of data bytes from device</param>
        /// <param name="search">enumerated priority of interest</param>
        public unsafe bool priorityFound(byte[] bitSet, alarmPriorities search)
        {
            int i;
            int p = 0;
            byte b;
            int l = DescribedByteCount(bitSet.Length);
            if ((0 < l))
            {
                do
                {
                    b = bitSet[p];
                    if (!((b == 0)))
                    {
                        i = 0;
                        do
                        {
                            // Returns on the first set bit whose priority field equals search
                            // exactly; an empty or all-zero set returns false.
                            if (!(((((1 << i) & b)) == 0)) && ((((*((uint*)Ptr + ((p * 8) + i)) >> 19) & 0xF)) == (uint)search))
                            {
                                return true;
                            }
                            ++i;
                        } while ((i < 8));
                    }
                    ++p;
                } while ((p < l));
            }
            return false;
        }

        /// <summary>
        /// True when some bit is set in bitSet, clear in okBitSet and has priority search. Bytes
        /// are compared only up to DescribedByteCount of bitSet, and okBitSet must have at least
        /// that many bytes or indexing throws. Bits set only in okBitSet are ignored.
        /// </summary>
        public unsafe bool priorityNakCompare(byte[] bitSet, byte[] okBitSet, alarmPriorities search)
        {
            int i = 0;
            byte b1;
            byte b2;
            int l = DescribedByteCount(bitSet.Length);
            if ((0 < l))
            {
                int j;
                int m;
                do
                {
                    b1 = bitSet[i];
                    b2 = okBitSet[i];
                    // Equal bytes cannot hold a bit that is set in one and clear in the other, so
                    // they are skipped.
                    if (!((b1 == b2)))
                    {
                        j = 0;
                        do
                        {
                            m = 1 << j;
                            if ((((b1 & m) != 0)) && (((b2 & m) == 0)) && ((((*((uint*)Ptr + ((i * 8) + j)) >> 19) & 0xF)) == (uint)search))
                            {
                                return true;
                            }
                            ++j;
                        } while ((j < 8));
                    }
                    ++i;
                } while ((i < l));
            }
            return false;
        }

        /// <summary>
        /// True when any set bit has a priority value from searchStart to searchEnd inclusive; if
        /// searchStart is above searchEnd, no bit can match.
        /// </summary>
        public unsafe bool priorityFoundBetween(byte[] bitSet, alarmPriorities searchStart, alarmPriorities searchEnd)
        {
            int i;
            int p = 0;
            uint t;
            byte b;

            int l = DescribedByteCount(bitSet.Length);
            if ((0 < l))
            {
                do
                {
                    b = bitSet[p];
                    if (!((b == 0)))
                    {
                        i = 0;
                        do
                        {
                            if (!(((((1 << i) & b)) == 0)))
                            {
                                t = ((*((uint*)Ptr + ((p * 8) + i)) >> 19) & 0xF);
                                if (((((t >= (uint)searchStart)) && (t <= (uint)searchEnd))))
                                {
                                    return true;
                                }
                            }
                            ++i;
                        } while ((i < 8));
                    }
                    ++p;
                } while ((p < l));
            }
            return false;
        }

        /// <summary>
        /// Number of leading bytes of a bit set that are covered by the descriptor table
        /// </summary>
        private int DescribedByteCount(int length)
        {
            // Rounds the described bit count up to whole bytes: 192 bits give (192 + 7) / 8 = 24,
            // so a 30 byte set is read to 24 bytes and a 10 byte set to 10.
            return Math.Min(length, (BitPosition + 7) / 8);
        }

        /// <summary>
        /// Return the start bit and bit length recorded for Name; for NorvizoLowAmps these are 152
        /// and 4.
        /// </summary>
        public unsafe int LocLength(Names Name) { return *(LengthIndex + ((int)Name)); }

        public unsafe int Loc(Names Name) { return *(Index + ((int)Name)); }

        /// <summary>
        /// Gives the position of Bit inside its descriptor by looking up, in Index, the start of
        /// the name stored in bits 9-16 of its word. For example bit 154 is NorvizoLowAmps, which
        /// starts at 152, giving 2.
        /// </summary>
        public unsafe int OffsetOfBit(int Bit) { return Bit - *(Index + ((int)((*((uint*)Ptr + Bit) >> 9) & 0xFF))); }

        /// <summary>
        /// Each accessor extracts one field from the word for Bit, and Bit must be below
        /// BitPosition to reach a written word.
        /// </summary>
        public unsafe Names PositionName(int Bit) { return (Names)((*((uint*)Ptr + Bit) >> 9) & 0xFF); }

        public unsafe ProblemType Group(int Bit) { return (ProblemType)(*((uint*)Ptr + Bit) & 0x3F); }

        public unsafe Boolean Enabled(int Bit) { return (Byte)((*((uint*)Ptr + Bit) >> 6) & 0x1) != 0; }

        public unsafe ItemType AlertLevel(int Bit) { return (ItemType)((*((uint*)Ptr + Bit) >> 7) & 0x3); }

        /// <summary>
        /// Returns the raw two bit field, which NorvizoBit and QuarozaBit test through its value.
        /// </summary>
        public unsafe SystemTypeM SystemUse(int Bit) { return (SystemTypeM)((*((uint*)Ptr + Bit) >> 17) & 0x3); }

        /// <summary>
        /// Bit 18 of the system-use field marks Norvizo use, which covers values 2 and 3.
        /// </summary>
        public unsafe Boolean NorvizoBit(int Bit)
        {
            uint r = (uint)((*((uint*)Ptr + Bit) >> 17) & 0x3);
            switch (r)
            {
                case 2:
                case 3:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Bit 17 of the system-use field marks Quaroza use, which covers values 1 and 3.
        /// </summary>
        public unsafe Boolean QuarozaBit(int Bit)
        {
            uint r = (uint)((*((uint*)Ptr + Bit) >> 17) & 0x3);
            switch (r)
            {
                case 1:
                case 3:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The described bits, in order, that are enabled, used by Quaroza and of the given level.
        /// </summary>
        public int[] QuarozaBits(ItemType level)
        {
            // Tests every bit from 0 to BitPosition - 1. Spacers written as not enabled and
            // entries whose system use is 2 are left out, and each bit of a multi-bit descriptor
            // appears separately.
            return Enumerable.Range(0, BitPosition).Where(b => Enabled(b) && QuarozaBit(b) && AlertLevel(b) == level).ToArray();
        }

        #endregion Functions supporting the descriptor bits

        #region DIspose
        /// <summary>
        /// Both branches run Descriptor_, and Dispose then suppresses the finalizer.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {
            if (((disposing) == false))
            {
                Descriptor_();
                return;
            }
            {
                Descriptor_();
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
