/*
 * Lays out a three-column grid, a caption and then one numeric box per buoy, for the nine limit
 * kinds, and copies values to and from a ZALNENO.Limits. ShowLimits fills the boxes from a limits
 * object and StoreLimits writes the boxes back into the same fields, each while holding the
 * object's ThreadLock. A caller therefore shows a record, lets the user edit it, then stores it
 * before sending it on.
 */
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Edits the raw ZALNENO.Limits values of a 2620 controller, one column per buoy. It is
    /// shared by LimitsResets (one pond) and GlobalLimitsResets (many ponds).
    /// </summary>
    public class LimitsEditor : TableLayoutPanel
    {
        private static readonly string[] Captions = { "Buoy service", "Cable temperature", "Cable probe", "Probe unstable",
            "Probe mV lower", "Probe mV upper", "Temperature", "Test drop allowance", "Cal change allowance" };
        /// <summary>
        /// Indexed [row, buoy]; the row order follows Captions and must match the field order used
        /// in ShowLimits and StoreLimits.
        /// </summary>
        private readonly NumericUpDown[,] values = new NumericUpDown[9, 2];

        public LimitsEditor()
        {
            AutoSize = true;
            ColumnCount = 3;
            // Header row: an empty caption cell over the label column, then one heading per buoy.
            ScreenParts.Row(this, "", ScreenParts.Label("Buoy 1"), ScreenParts.Label("Buoy 2"));
            for (int row = 0; row < 9; row++)
            {
                for (int buoy = 0; buoy < 2; buoy++)
                    values[row, buoy] = ScreenParts.Number(0, row < 7 ? ushort.MaxValue : byte.MaxValue, 0);
                ScreenParts.Row(this, Captions[row], values[row, 0], values[row, 1]);
            }
        }

        public void ShowLimits(ZALNENO.Limits limits)
        {
            lock (limits.ThreadLock)
            {
                for (int buoy = 0; buoy < 2; buoy++)
                {
                    ScreenParts.Set(values[0, buoy], limits.BuoyService[buoy].Limit);
                    ScreenParts.Set(values[1, buoy], limits.CableTemp[buoy].Limit);
                    ScreenParts.Set(values[2, buoy], limits.CableProbe[buoy].Limit);
                    ScreenParts.Set(values[3, buoy], limits.ProbeUnstable[buoy].Limit);
                    ScreenParts.Set(values[4, buoy], limits.ProbeMVlower[buoy].Limit);
                    ScreenParts.Set(values[5, buoy], limits.ProbeMVupper[buoy].Limit);
                    ScreenParts.Set(values[6, buoy], limits.Temp[buoy].Limit);
                    ScreenParts.Set(values[7, buoy], limits.TestDropAllowance[buoy].Limit);
                    ScreenParts.Set(values[8, buoy], limits.CalChangeAllowance[buoy].Limit);
                }
            }
        }

        public void StoreLimits(ZALNENO.Limits limits)
        {
            lock (limits.ThreadLock)
            {
                for (int buoy = 0; buoy < 2; buoy++)
                {
                    // The casts stay in range as long as the boxes keep the bounds set in the
                    // constructor.
                    limits.BuoyService[buoy].Limit = (ushort)values[0, buoy].Value;
                    limits.CableTemp[buoy].Limit = (ushort)values[1, buoy].Value;
                    limits.CableProbe[buoy].Limit = (ushort)values[2, buoy].Value;
                    limits.ProbeUnstable[buoy].Limit = (ushort)values[3, buoy].Value;
                    limits.ProbeMVlower[buoy].Limit = (ushort)values[4, buoy].Value;
                    limits.ProbeMVupper[buoy].Limit = (ushort)values[5, buoy].Value;
                    limits.Temp[buoy].Limit = (ushort)values[6, buoy].Value;
                    limits.TestDropAllowance[buoy].Limit = (byte)values[7, buoy].Value;
                    limits.CalChangeAllowance[buoy].Limit = (byte)values[8, buoy].Value;
                }
            }
        }
    }
}
