/*
 * Fills a read-only grid on demand. LoadForm clears the grid and walks the 50 pond slots, taking
 * each pond's Datalock in turn while that pond's rows are built. The Refresh button simply calls
 * LoadForm again, so nothing is shown until LoadForm is first called.
 */
using System;
using System.Windows.Forms;

namespace Quaroza.View_Forms
{
    /// <summary>
    /// DO alarm overview: one row per buoy of every pond in service, with the DO last read, the
    /// re-alarm level kept on this computer and, for harvest buoys, the low and intermediate
    /// low DO alarm levels the alarm process checks here. DO values are tenths of mg/L.
    /// </summary>
    public class AlarmSetView : Form
    {
        private Home MP;
        private DataGridView Table = new DataGridView();

        public AlarmSetView(Home mp)
        {
            MP = mp;
            Text = "DO alarm overview";
            Size = new System.Drawing.Size(720, 480);
            StartPosition = FormStartPosition.CenterParent;

            Table.Dock = DockStyle.Fill;
            Table.ReadOnly = true;
            Table.AllowUserToAddRows = false;
            Table.AllowUserToDeleteRows = false;
            Table.RowHeadersVisible = false;
            Table.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string caption in new[] { "Pond", "Buoy", "DO now", "Re-alarm at", "Low DO alarm", "Int. low DO alarm" })
                Table.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = caption });

            var refresh = new Button { Text = "Refresh", AutoSize = true };
            refresh.Click += (s, e) => LoadForm();
            var close = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(close);
            buttons.Controls.Add(refresh);
            Controls.Add(Table);
            Controls.Add(buttons);
            CancelButton = close;
        }

        public void LoadForm()
        {
            Table.Rows.Clear();
            // Each pond is locked on its own, never all at once. For disabled or out-of-service
            // ponds, the continue leaves the lock block and releases that pond's lock.
            for (int i = 0; i < 50; i++)
            {
                lock (MP.Datalock[i])
                {
                    var pond = MP.PondConfig.Pond[i];
                    if (!pond.Enabled || !pond.InService)
                        continue;
                    // A harvest buoy pond gets one row even when UseBuoy2 is set. Any other pond
                    // gets two rows with UseBuoy2 and one without.
                    int buoys = (pond.UseBuoy2 && !pond.HarvestBuoy) ? 2 : 1;
                    for (int b = 0; b < buoys; b++)
                    {
                        int reAlarm = pond.get_ReAlarmPoint(b);
                        // A re-alarm point of 0 or less shows as Off. The low and intermediate DO
                        // levels appear only for harvest buoy ponds, and other ponds show On
                        // controller.
                        Table.Rows.Add(pond.Name,
                            pond.HarvestBuoy ? "Harvest buoy" : pond.get_BuoyName(b),
                            Tenths(MP.My_info.Pond[i].get_DO(b)),
                            reAlarm > 0 ? Tenths(reAlarm) : "Off",
                            pond.HarvestBuoy ? Tenths(pond.LowDoAlarm) : "On controller",
                            pond.HarvestBuoy ? Tenths(pond.IntLowDoAlarm) : "On controller");
                    }
                }
            }
        }

        private static string Tenths(int value)
        {
            // Scales tenths to units with one decimal, so 65 becomes "6.5" and 0 becomes "0.0",
            // using the current culture's decimal separator.
            return (value * 0.1).ToString("0.0");
        }
    }
}
