/*
 * Shows two grids side by side: 24 hour rows, and one row per enabled pond. Each row has Daily and
 * One time check boxes. Loadall fills the grids from AwConfig.Alarm under its ThreadLock, and from
 * each pond under its MP.Datalock entry. Ok_Click writes the boxes back under the same locks and
 * saves both the configuration and the pond settings. Loadall must run before OK, since the
 * constructor leaves the grids empty.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// SimpleText schedule: the hours at which the daily and the one-time status texts go out
    /// (AwConfig.Alarm.DailyText / OneTimeText, 24 hours each), and which ponds are included
    /// (PondConfig DailySMS / OnetimeSMS). OK saves both.
    /// </summary>
    public class Text_Schedule : Form
    {
        private Home MP;
        private DataGridView Hours = new DataGridView();
        private DataGridView Ponds = new DataGridView();

        public Text_Schedule(Home mp)
        {
            MP = mp;
            Text = "SimpleText schedule";
            Size = new System.Drawing.Size(560, 520);
            StartPosition = FormStartPosition.CenterParent;

            SetupGrid(Hours, "Hour");
            SetupGrid(Ponds, "Pond");

            var split = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            split.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            split.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            split.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            split.Controls.Add(Hours, 0, 0);
            split.Controls.Add(Ponds, 1, 0);

            var ok = new Button { Text = "OK", AutoSize = true };
            ok.Click += Ok_Click;
            var cancel = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(split);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        private static void SetupGrid(DataGridView grid, string caption)
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Column 0 holds the caption and is read-only. Columns 1 and 2 are the check boxes,
            // which Ok_Click reads by index.
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = caption, ReadOnly = true });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Daily" });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "One time" });
        }

        public void Loadall()
        {
            Hours.Rows.Clear();
            lock (AwConfig.Alarm.ThreadLock)
            {
                for (int h = 0; h < 24; h++)
                    Hours.Rows.Add(h.ToString("00") + ":00", AwConfig.Alarm.DailyText[h], AwConfig.Alarm.OneTimeText[h]);
            }
            Ponds.Rows.Clear();
            for (int i = 0; i < 50; i++)
            {
                lock (MP.Datalock[i])
                {
                    var pond = MP.PondConfig.Pond[i];
                    if (!pond.Enabled)
                        continue;
                    // Disabled ponds get no row, so the Tag keeps the pond slot index because row
                    // numbers skip them.
                    int row = Ponds.Rows.Add(pond.Name, pond.DailySMS, pond.OnetimeSMS);
                    Ponds.Rows[row].Tag = i;
                }
            }
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            // Ends any edit in progress so that a check box just clicked has its new value
            // committed before the cells are read.
            Hours.EndEdit();
            Ponds.EndEdit();
            lock (AwConfig.Alarm.ThreadLock)
            {
                for (int h = 0; h < 24; h++)
                {
                    AwConfig.Alarm.DailyText[h] = (bool)Hours.Rows[h].Cells[1].Value;
                    AwConfig.Alarm.OneTimeText[h] = (bool)Hours.Rows[h].Cells[2].Value;
                }
            }
            foreach (DataGridViewRow row in Ponds.Rows)
            {
                // Uses the Tag rather than the row number to find the pond.
                int i = (int)row.Tag;
                lock (MP.Datalock[i])
                {
                    MP.PondConfig.Pond[i].DailySMS = (bool)row.Cells[1].Value;
                    MP.PondConfig.Pond[i].OnetimeSMS = (bool)row.Cells[2].Value;
                }
            }
            // Both saves run so that the hours and the pond flags are stored.
            MP.Saveconfiguration();
            MP.Saveponds();
            DialogResult = DialogResult.OK;
        }
    }
}
