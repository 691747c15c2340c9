/*
 * Keeps a run of fixed 428-byte pond configuration records in one zero-filled unmanaged block.
 * Each record is reached through an _Access view that reads and writes fields at fixed byte
 * offsets. The constructor allocates TotalPonds records and points Pond[i] at byte i * 428, and
 * the whole block or a single record can be copied to and from byte arrays. Names are 16-byte
 * slots converted by UTLS.ConvertString, flags are single bytes, and numeric settings are Int32
 * values. The views hold raw pointers into the block, so none may be used once Dispose or the
 * finalizer has freed it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZALNENO
{
    public class PondConfig:IDisposable
    {

        #region " Structure "
        /// <summary>
        /// View over one 428-byte record that owns no memory and only keeps the pointer it was
        /// given. Its members use name slots at 0 and from 16 to 224, Int32 values from 240 to 303,
        /// flag bytes from 304 to 325, timer nicknames from 326, and flags at 422-424.
        /// </summary>
        public class _Access
        {
            #region " Private Variables "
            private unsafe _PondConfig* PC;
            #endregion

            #region " Constructors "
            public unsafe _Access(_PondConfig* Config)
            {
                PC = Config;
            }
            #endregion

            #region " Public Properties "
            /// <summary>
            /// Write-only; replaces all 428 bytes of the record, and any other length throws before
            /// anything is copied.
            /// </summary>
            public unsafe byte[] CopyIn
            {
                set
                {
                    if (value.Length != 428)
                    {
                        throw new Exception("Length must be " + 428);
                    }
                    IntPtr destination = new IntPtr((void*)PC);
                    Marshal.Copy(value, 0, destination, 428);
                }
            }

            /// <summary>
            /// Returns a new array each time, so edits to the result do not reach the record.
            /// </summary>
            public unsafe byte[] CopyOut
            {
                get
                {
                    byte[] Results = new byte[428 - 1 + 1];
                    IntPtr source = new IntPtr((void*)PC);
                    Marshal.Copy(source, Results, 0, 428);
                    return Results;
                }
            }

            /// <summary>
            /// Zeroes the whole record, so the pond reads as disabled with empty names.
            /// </summary>
            public void ClearAll() { CopyIn = new byte[428]; }

            /// <summary>
            /// Flag at byte 304. Like every flag here, any nonzero byte reads as true, and the
            /// setter writes exactly 0 or 1.
            /// </summary>
            public unsafe bool Enabled
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 304) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 304) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// The Name slot sits at offset 0, just before Aerator1 at 16, which is why
            /// get_AeratorName adds one to its index.
            /// </summary>
            public unsafe string Name
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC);
                }
            }

            /// <summary>
            /// Byte 307 chooses the format of the Int32 at 240: nonzero gives its decimal text, and
            /// zero passes it to UTLS.ConvFrom3. No member writes byte 307 directly, so it changes
            /// only through CopyIn, ClearAll or the array fill methods.
            /// </summary>
            public unsafe string Pond_ID
            {
                get
                {
                    if ((*((byte*)PC + 307) != 0))
                    {
                        return Convert.ToString(*(Int32*)((byte*)PC + 240));
                    }
                    return UTLS.ConvFrom3(*(Int32*)((byte*)PC + 240));
                }
            }

            /// <summary>
            /// Upper-case hex of the Int32 at 240 with a 0x prefix, so 255 gives 0xFF; a negative
            /// value prints as two's complement, so -1 gives 0xFFFFFFFF.
            /// </summary>
            public unsafe string Pond_ID_Hex
            {
                get
                {
                    string TmpString = Convert.ToString(*(Int32*)((byte*)PC + 240), 16);
                    TmpString = TmpString.ToUpper();
                    return "0x" + TmpString;
                }
            }

            /// <summary>
            /// Flag at byte 306; byte 308 is not used by any named member.
            /// </summary>
            public unsafe bool InService
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 306) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 306) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// Flag at byte 424, the last byte any named member uses; bytes 425-427 are left as
            /// loaded.
            /// </summary>
            public unsafe bool Is2630
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 424) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 424) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// Aerator1 to Aerator12 are 16-byte slots at offsets 16 through 192, the same slots
            /// get_AeratorName reaches with indexes 0 to 11.
            /// </summary>
            public unsafe string Aerator1
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 16);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 16);
                }
            }

            /// <summary>
            /// EA1 to EA12 are the bytes 309 to 320, the same bytes get_EnabledAerators reads with
            /// indexes 0 to 11.
            /// </summary>
            public unsafe bool EA1
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 309) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 309) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// Slot at 32, which is index 1 of get_AeratorName.
            /// </summary>
            public unsafe string Aerator2
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 32);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 32);
                }
            }

            /// <summary>
            /// Byte 310, which is index 1 of get_EnabledAerators.
            /// </summary>
            public unsafe bool EA2
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 310) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 310) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe string Aerator3
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 48);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 48);
                }
            }

            public unsafe bool EA3
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 311) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 311) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe string Aerator4
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 64);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 64);
                }
            }

            public unsafe bool EA4
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 312) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 312) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe string Aerator5
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 80);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 80);
                }
            }

            public unsafe bool EA5
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 313) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 313) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe string Aerator6
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 96);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 96);
                }
            }

            public unsafe bool EA6
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 314) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 314) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe string Aerator7
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 112);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 112);
                }
            }

            public unsafe bool EA7
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 315) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 315) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe string Aerator8
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 128);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 128);
                }
            }

            public unsafe bool EA8
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 316) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 316) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe string Aerator9
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 144);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 144);
                }
            }

            public unsafe bool EA9
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 317) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 317) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe string Aerator10
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 160);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 160);
                }
            }

            public unsafe bool EA10
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 318) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 318) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe string Aerator11
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 176);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 176);
                }
            }

            public unsafe bool EA11
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 319) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 319) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// Last aerator slot, at 192-207; Buoy1 starts right after it at 208.
            /// </summary>
            public unsafe string Aerator12
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 192);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 192);
                }
            }

            /// <summary>
            /// Byte 320; the next byte, 321, is DailySMS.
            /// </summary>
            public unsafe bool EA12
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 320) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 320) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// Buoy1 and Buoy2 are the slots at 208 and 224, which get_BuoyName reaches with 0 and
            /// 1; the Int32 pond ID starts at 240, so no third buoy slot fits.
            /// </summary>
            public unsafe string Buoy1
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 208);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 208);
                }
            }

            public unsafe string Buoy2
            {
                get
                {
                    return UTLS.ConvertString((sbyte*)PC + 224);
                }
                set
                {
                    UTLS.ConvertString(value, (sbyte*)PC + 224);
                }
            }

            /// <summary>
            /// B2 and UseBuoy2 both read and write byte 305, so setting one changes the other.
            /// </summary>
            public unsafe bool B2
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 305) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 305) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe bool Logging
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 323) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 323) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// Flag at byte 325; byte 324 is not used by any named member.
            /// </summary>
            public unsafe bool CO2
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 325) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 325) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe bool UseBuoy2
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 305) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 305) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// Adding to an Int32 pointer steps four bytes, so slot n is at byte 260 + 4n. Index 0
            /// is at 260 and index 1 at 264, while index 2 would land on TelephoneCode at 268, so
            /// only 0 and 1 fit.
            /// </summary>
            public unsafe Int32 get_ReAlarmPoint(int value)
            {
                return *((Int32*)PC + 260 / 4 + value);
            }

            public unsafe void set_ReAlarmPoint(int value, Int32 AlarmPoint)
            {
                *((Int32*)PC + 260 / 4 + value) = (Int32)AlarmPoint;
            }

            /// <summary>
            /// Int32 at 268, between the re-alarm slots and NorvizoLow at 272.
            /// </summary>
            public unsafe Int32 TelephoneCode
            {
                get
                {
                    return *(Int32*)((byte*)PC + 268);
                }
                set
                {
                    *(Int32*)((byte*)PC + 268) = (Int32)value;
                }
            }

            /// <summary>
            /// Raw Int32 at 240; Pond_ID and Pond_ID_Hex format this same value.
            /// </summary>
            public unsafe Int32 PondID
            {
                get
                {
                    return *(Int32*)((byte*)PC + 240);
                }
                set
                {
                    *(Int32*)((byte*)PC + 240) = (Int32)value;
                }
            }

            public unsafe bool DailySMS
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 321) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 321) = (byte)(value ? 1 : 0);
                }
            }

            public unsafe bool OnetimeSMS
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 322) != 0;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 322) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// Int32 at 244; bytes 248-251 lie between it and IntLowDoAlarm and are not used by any
            /// named member.
            /// </summary>
            public unsafe Int32 LowDoAlarm
            {
                get
                {
                    return *(Int32*)((byte*)PC + 244);
                }
                set
                {
                    *(Int32*)((byte*)PC + 244) = (Int32)value;
                }
            }

            /// <summary>
            /// Int32 at 252; bytes 256-259 are not used before the re-alarm slots at 260.
            /// </summary>
            public unsafe Int32 IntLowDoAlarm
            {
                get
                {
                    return *(Int32*)((byte*)PC + 252);
                }
                set
                {
                    *(Int32*)((byte*)PC + 252) = (Int32)value;
                }
            }

            /// <summary>
            /// Zero-based: Aerator 0 is byte 309 (EA1) and 11 is byte 320 (EA12), while 12 would
            /// reach DailySMS at 321, so the caller keeps the index in 0-11.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool get_EnabledAerators(int Aerator)
            {
                return *((byte*)PC + Aerator + 309) != 0;
            }

            public unsafe void set_EnabledAerators(int Aerator, [MarshalAs(UnmanagedType.U1)] bool value)
            {
                *((byte*)PC + Aerator + 309) = (byte)(value ? 1 : 0);
            }

            /// <summary>
            /// (Aerator + 1) * 16 skips the Name slot: index 0 gives offset 16 (Aerator1) and index
            /// 11 gives 192 (Aerator12).
            /// </summary>
            public unsafe string get_AeratorName(int Aerator)
            {
                return UTLS.ConvertString((sbyte*)PC + (Aerator + 1) * 16);
            }

            public unsafe void set_AeratorName(int Aerator, string value)
            {
                UTLS.ConvertString(value, (sbyte*)PC + (Aerator + 1) * 16);
            }

            /// <summary>
            /// (Buoy + 13) * 16 maps index 0 to 208 (Buoy1) and index 1 to 224 (Buoy2).
            /// </summary>
            public unsafe string get_BuoyName(int Buoy)
            {
                return UTLS.ConvertString((sbyte*)PC + (Buoy + 13) * 16);
            }

            public unsafe void set_BuoyName(int Buoy, string value)
            {
                UTLS.ConvertString(value, (sbyte*)PC + (Buoy + 13) * 16);
            }


            /// <summary>
            /// Slots 16 bytes apart from 326: timer 0 starts at 326 and timer 5 covers 406-421.
            /// Timer 6 would start at 422, where LogToCSV lives, so only indexes 0 to 5 fit.
            /// </summary>
            public unsafe string get_TimerNickName(int Timer)
            {
                return UTLS.ConvertString((sbyte*)PC + Timer * 16 + 326);
            }

            public unsafe void set_TimerNickName(int Timer, string value)
            {
                UTLS.ConvertString(value, (sbyte*)PC + Timer * 16 + 326);
            }

            /// <summary>
            /// Flag at byte 422, right after the last timer nickname slot.
            /// </summary>
            public unsafe bool LogToCSV
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 422) != 0;
                }

                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 422) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// Flag at byte 423.
            /// </summary>
            public unsafe bool HarvestBuoy
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return *((byte*)PC + 423) != 0;
                }

                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    *((byte*)PC + 423) = (byte)(value ? 1 : 0);
                }
            }

            /// <summary>
            /// These are Int32 slots starting at byte 272, so Aerator 3 is bytes 284-287. NorvizoHigh
            /// begins at 288, so only indexes 0 to 3 fit.
            /// </summary>
            public unsafe Int32 get_NorvizoLow(int Aerator)
            {
                return *((Int32*)PC + 272 / 4 + Aerator);
            }

            /// <summary>
            /// Writes the slot get_NorvizoLow reads; index 4 would overwrite NorvizoHigh index 0 at
            /// 288.
            /// </summary>
            public unsafe void set_NorvizoLow(int Aerator, Int32 value)
            {
                *((Int32*)PC + 272 / 4 + Aerator) = (Int32)value;
            }

            /// <summary>
            /// Int32 slots from 288, so index 3 covers 300-303 and index 4 would hit Enabled at
            /// 304, leaving 0 to 3 as the only usable indexes. IndexerName gives the indexer the
            /// property name NorvizoHigh in metadata.
            /// </summary>
            [IndexerName("NorvizoHigh")]
            public unsafe Int32 this[int Aerator]
            {
                get
                {
                    return *((Int32*)PC + 288 / 4 + Aerator);
                }
                set
                {
                    *((Int32*)PC + 288 / 4 + Aerator) = (Int32)value;
                }
            }
            #endregion
        }
        #endregion

        #region " Initializers "
        /// <summary>
        /// One view per record, with Pond[0] at byte 0 of the block.
        /// </summary>
        public PondConfig._Access[] Pond;
        /// <summary>
        /// Start of the whole block, shared by every view in Pond; Dispose(true) sets it to null.
        /// </summary>
        public unsafe _PondConfig* MyPondConfig;
        /// <summary>
        /// Number of ponds, not bytes; SizeOf multiplies it by 428.
        /// </summary>
        public int TotalLength;
        #endregion

        #region " Constructors "
        public unsafe PondConfig(int TotalPonds)
        {
            int loop1;
            // Clamps before multiplying so the uint product cannot wrap: 10034970 * 428 =
            // 4294967160 still fits under UInt32.MaxValue, but one more pond would not. A negative
            // TotalPonds turns into a huge uint and also takes the MaxValue branch.
            UInt32 si = (UInt32)TotalPonds <= 10034970u ? (UInt32)TotalPonds * 428 : UInt32.MaxValue;
            MyPondConfig = (_PondConfig*)Marshal.AllocHGlobal((IntPtr)(long)si);
            for (long b = 0; b < si; b++) ((byte*)MyPondConfig)[b] = 0; // a new install saves unset fields (aerators 7-12): no heap leftovers
            // TotalPonds - 1 + 1 is simply TotalPonds elements; with 0 ponds the array is empty
            // and the loop below never runs.
            Pond = new PondConfig._Access[TotalPonds - 1 + 1];
            TotalLength = TotalPonds;
            // loop1 counts ponds from 1 while loop2 advances 428 bytes at a time, so for 3 ponds
            // the views start at 0, 428 and 856 in a 1284-byte block.
            loop1 = 1;
            if (loop1 <= TotalPonds)
            {
                int loop2 = 0;
                do
                {
                    PondConfig._Access temp = new PondConfig._Access((_PondConfig*)((byte*)MyPondConfig + loop2));
                    Pond[loop1 - 1] = temp;
                    loop1 = loop1 + 1;
                    loop2 = loop2 + 428;
                }
                while (loop1 <= TotalPonds);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose() suppresses finalization; it
        /// frees the block through finalizer().
        /// </summary>
        ~PondConfig()
        {
            this.Dispose(false);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Frees the block but leaves MyPondConfig set; only Dispose(false) calls it.
        /// </summary>
        private unsafe void finalizer()
        {
            Marshal.FreeHGlobal((IntPtr)MyPondConfig);
            GC.KeepAlive(this);
        }
        #endregion

        #region " Methods "

        /// <summary>
        /// Byte size of the whole block, so 3 ponds give 1284.
        /// </summary>
        public int SizeOf()
        {
            return this.TotalLength * 428;
        }

        public static int SizeOfSingle()
        {
            return 428;
        }

        /// <summary>
        /// Location is zero-based like Pond, so record 2 is written at byte 856. The array must be
        /// exactly 428 bytes, and the caller keeps Location below TotalLength.
        /// </summary>
        public unsafe void FillFromArraySingle(byte[] ByteArray, int Location)
        {
            if (ByteArray.Length != 428)
            {
                throw new Exception("Length must be " + 428);
            }
            IntPtr destination = new IntPtr(Location * 428 + (byte*)MyPondConfig);
            Marshal.Copy(ByteArray, 0, destination, 428);
        }

        /// <summary>
        /// Copies out one record using the same zero-based offset as FillFromArraySingle, so the
        /// result can be passed back to it unchanged.
        /// </summary>
        public unsafe byte[] ArrayFromStructSingle(int Location)
        {
            byte[] Result = new byte[428 - 1 + 1];
            IntPtr source = new IntPtr(Location * 428 + (byte*)MyPondConfig);
            Marshal.Copy(source, Result, 0, 428);
            return Result;
        }

        /// <summary>
        /// Replaces every record at once. The array length must equal TotalLength * 428, and
        /// copying starts at index 0 of both the array and the block.
        /// </summary>
        public unsafe void FillFromArray(byte[] ByteArray, int Location)
        {
            // This local shadows the pond-count field with a byte count, so the copy below reads
            // the field again through this.TotalLength.
            UInt32 TotalLength = (UInt32)this.TotalLength * 428;
            if (ByteArray.Length != TotalLength)
            {
                throw new Exception("Length must be " + TotalLength);
            }
            IntPtr destination = new IntPtr(this.MyPondConfig);
            Marshal.Copy(ByteArray, 0, destination, this.TotalLength * 428);
        }

        /// <summary>
        /// Snapshot of the whole block in record order, sized to fit FillFromArray on an instance
        /// with the same pond count.
        /// </summary>
        public unsafe byte[] ArrayFromStruct()
        {
            byte[] Result = new byte[this.TotalLength * 428];
            IntPtr source = new IntPtr(this.MyPondConfig);
            Marshal.Copy(source, Result, 0, this.TotalLength * 428);
            return Result;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The explicit path frees the block and nulls the pointer, while the finalizer path
            // frees it through finalizer(), which leaves the pointer set.
            if (disposing)
            {
                Marshal.FreeHGlobal((IntPtr)MyPondConfig);
                MyPondConfig = null;
                GC.KeepAlive(this);
            }
            else
            {
                this.finalizer();
            }
        }

        /// <summary>
        /// Frees the block and suppresses the finalizer so the block is not freed a second time;
        /// the Pond views must not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
