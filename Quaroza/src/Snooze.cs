/*
 * Holds snooze settings that round-trip through comma-separated text. _DailySnooze keeps minutes
 * after midnight, and its default 1320 to 300 runs from 22:00 across midnight to 05:00.
 * _SingleSnooze keeps two DateTimes, written as tick counts, so their DateTimeKind is lost when
 * read back. The string constructors throw if the text has fewer than three fields or a field
 * fails to parse. ToString writes "True"/"False", which bool.Parse accepts on the way back in.
 * CopyIn copies all three fields from another instance.
 */
using System;

namespace Quaroza
{
    public class _DailySnooze
    {
        public bool Enabled = false;
        public int StartMinute = 22 * 60;
        public int EndMinute = 5 * 60;

        public _DailySnooze() { }
        public _DailySnooze(string FromString)
        {
            // <snooze>true,1080,300</snooze>
            string[] vals = FromString.Split(',');
            Enabled = bool.Parse(vals[0]);
            StartMinute = Int32.Parse(vals[1]);
            EndMinute = Int32.Parse(vals[2]);
        }
        public _DailySnooze(bool enabled, int start, int end)
        {
            Enabled = enabled;
            StartMinute = start;
            EndMinute = end;
        }
        public void CopyIn(_DailySnooze From)
        {
            Enabled = From.Enabled;
            StartMinute = From.StartMinute;
            EndMinute = From.EndMinute;
        }
        public override string ToString()
        {
            return String.Format("{0},{1},{2}", Enabled, StartMinute, EndMinute);
        }
    }
    public class _SingleSnooze
    {
        public bool Enabled = false;
        public DateTime StartSnooze = new DateTime(2000, 1, 1);
        public DateTime EndSnooze = new DateTime(2000, 1, 2);

        public _SingleSnooze() { }
        public _SingleSnooze(string FromString)
        {
            string[] vals = FromString.Split(',');
            Enabled = bool.Parse(vals[0]);
            StartSnooze = new DateTime(long.Parse(vals[1]));
            EndSnooze = new DateTime(long.Parse(vals[2]));
        }
        public _SingleSnooze(bool enabled, DateTime start, DateTime end)
        {
            Enabled = enabled;
            StartSnooze = start;
            EndSnooze = end;
        }
        public void CopyIn(_SingleSnooze From)
        {
            Enabled = From.Enabled;
            StartSnooze = From.StartSnooze;
            EndSnooze = From.EndSnooze;
        }
        public override string ToString()
        {
            return String.Format("{0},{1},{2}", Enabled, StartSnooze.Ticks, EndSnooze.Ticks);
        }
    }
}
