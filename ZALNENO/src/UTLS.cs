using System;
using System.Text;

namespace ZALNENO
{
    /// <summary>
    /// Helpers shared by the controller records: packed dates, checksums, text fields and log slots.
    /// </summary>
    public static unsafe class UTLS
    {
        /// <summary>
        /// Aerator indicator states as the controller stores them; the capitalised names are the
        /// same states under the names the program also uses.
        /// </summary>
        public enum IndicatorColors
        {
            gray = 0,
            green = 1,
            yellow = 2,
            red = 3,
            leafs = 4,
            Gray = gray,
            Green = green,
            Yellow = yellow,
            OnHand = leafs,
        }

        // A single-byte code page keeps every byte value of a controller's text field.
        static readonly Encoding Text = Encoding.GetEncoding(28591);

        /// <summary>The first date of the 32-day ring of log slots.</summary>
        static readonly DateTime SlotDate = new DateTime(2010, 1, 1, 0, 1, 0);

        /// <summary>
        /// Unpacks a DATETIME: second bits 0-5, minute 6-11, hour 12-16, day 17-21, month 22-25 and
        /// year - 2000 in 26-31, as TimeSet.SetTime packs it.
        /// </summary>
        public static DateTime TimeConversion(DATETIME time)
        {
            uint v = *(uint*)&time;
            try
            {
                return new DateTime(2000 + (int)(v >> 26), (int)(v >> 22) & 15, (int)(v >> 17) & 31,
                    (int)(v >> 12) & 31, (int)(v >> 6) & 63, (int)v & 63);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MinValue;
            }
        }

        public static void TimeConversion(DateTime time, DATETIME* target)
        {
            *(uint*)target = (uint)(time.Year - 2000) << 26 | (uint)time.Month << 22 | (uint)time.Day << 17
                | (uint)time.Hour << 12 | (uint)time.Minute << 6 | (uint)time.Second;
        }

        /// <summary>A DATETIME stored in UTC, given back as local time.</summary>
        public static DateTime UtcTimeConversion(DATETIME time)
        {
            DateTime utc = TimeConversion(time);
            return utc == DateTime.MinValue ? utc : DateTime.SpecifyKind(utc, DateTimeKind.Utc).ToLocalTime();
        }

        public static void UtcTimeConversion(DateTime time, DATETIME* target)
        {
            TimeConversion(time.ToUniversalTime(), target);
        }

        /// <summary>
        /// Moves a controller's UTC time by its zone: hours is the zone offset less the daylight
        /// flag, as GmtTimeSet.TimeDateBox applies it.
        /// </summary>
        public static DATETIME ConvertToLocal(DATETIME time, int hours)
        {
            DateTime t = TimeConversion(time);
            DATETIME result = time;
            if (t != DateTime.MinValue) TimeConversion(t.AddHours(-hours), &result);
            return result;
        }

        /// <summary>The record checksum: CRC-16 with polynomial 0x1021, seed 0xFFFF, high bit first.</summary>
        public static ushort ComputeChecksum(sbyte* data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= (ushort)((byte)data[i] << 8);
                for (int b = 0; b < 8; b++)
                    crc = (crc & 0x8000) != 0 ? (ushort)(crc << 1 ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        /// <summary>The reflected CRC-16: polynomial 0xA001 (0x8005 reversed), seed 0xFFFF, low bit first.</summary>
        public static ushort crc16_rev(void* data, uint length)
        {
            byte* p = (byte*)data;
            ushort crc = 0xFFFF;
            for (uint i = 0; i < length; i++)
            {
                crc ^= p[i];
                for (int b = 0; b < 8; b++)
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>Reads a zero-ended 16-byte text field.</summary>
        public static string ConvertString(sbyte* field)
        {
            int n = 0;
            while (n < 16 && field[n] != 0) n++;
            return new string(field, 0, n, Text);
        }

        /// <summary>Writes a text field: at most 15 characters, then zeros to 16 bytes.</summary>
        public static void ConvertString(string value, sbyte* field)
        {
            byte[] bytes = Text.GetBytes(value ?? "");
            for (int i = 0; i < 16; i++)
                field[i] = (sbyte)(i < 15 && i < bytes.Length ? bytes[i] : 0);
        }

        /// <summary>A radio ID as three base-40 characters, as the radio shows addresses.</summary>
        public static string ConvFrom3(int id)
        {
            const string base40 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^  ";
            id &= 0xFFFF;
            return "" + base40[id / 1600 % 40] + base40[id % 1600 / 40] + base40[id % 40];
        }

        /// <summary>Ring index of the 15-minute log: 96 slots a day over 32 days.</summary>
        public static int GetQuarozaSlotFromDate(DateTime time) { return SlotFromDate(time, 96, 15); }

        /// <summary>Ring index of the 20-minute log: 72 slots a day over 32 days.</summary>
        public static int GetNorvizoSlotFromDate(DateTime time) { return SlotFromDate(time, 72, 20); }

        public static DateTime GetQuarozaDateFromSlot(int slot) { return DateFromSlot(slot, 96, 15); }

        public static DateTime GetNorvizoDateFromSlot(int slot) { return DateFromSlot(slot, 72, 20); }

        static int SlotFromDate(DateTime time, int perDay, int minutes)
        {
            TimeSpan ts = time - SlotDate;
            return (((int)ts.TotalDays) & 0x1F) * perDay + (ts.Hours * 60 + ts.Minutes) / minutes;
        }

        /// <summary>The latest time, up to today (UTC), whose slot is the one given.</summary>
        static DateTime DateFromSlot(int slot, int perDay, int minutes)
        {
            int days = (int)(DateTime.UtcNow - SlotDate).TotalDays;
            int back = ((days & 0x1F) - slot / perDay + 32) & 0x1F;
            return SlotDate.AddDays(days - back).AddMinutes(slot % perDay * minutes);
        }
    }
}
