/*
 * A settings screen that shows one pond controller's period and aerator setpoints in two grids and
 * writes edits back. GetInformation reads the setpoints over CommsProcess into BoxSetPoints, and
 * LoadData then fills a fixed four-row period grid and one row per enabled aerator. On write,
 * LoadToStruct checks every cell and copies it into the same BoxSetPoints object. Write_Click then
 * asks for confirmation if any on point is low, sends the data, reads it back and compares the
 * two. Both directions take the pond's Datalock before BoxSetPoints.ThreadLock.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Setpoints of a Gen2 2630 controller (ZALNENO.SetPoints2630): the start time of each of the
    /// four daily periods with its DO dampening, and for each aerator the DO at which it turns on
    /// and off in every period (tenths of mg/L, shown as mg/L), its attachment, generator, minimum run
    /// time and remote link. Read with GetInformation, written with Write.
    /// </summary>
    public class Setpoints2630 : Form
    {
        /// <summary>
        /// The order of these names is significant: LoadData and LoadToStruct map positions 1 to 4
        /// to the Buoy1, Buoy2, Buoy2Circulate and Remote flags, and position 0 to none of them.
        /// </summary>
        private static readonly string[] AttachNames = { "None", "Buoy 1", "Buoy 2", "Buoy 2 circulate", "Remote" };

        private Home MP;
        /// <summary>
        /// Set by LoadData and reused by the refresh and write handlers, so those handlers act on
        /// the pond that was last loaded.
        /// </summary>
        private int CurrentID;
        /// <summary>
        /// A successful read replaces this object. LoadToStruct edits it in place, so after a write
        /// it holds the screen values until the read-back replaces it.
        /// </summary>
        private ZALNENO.SetPoints2630 BoxSetPoints;
        private DataGridView gridPeriods;
        private DataGridView gridAerators;

        public Setpoints2630(Home mp)
        {
            MP = mp;
            Text = "Setpoints";
            ClientSize = new Size(980, 560);
            StartPosition = FormStartPosition.CenterParent;

            gridPeriods = new DataGridView { Dock = DockStyle.Top, Height = 140, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 90, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            gridPeriods.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Enabled", HeaderText = "Enabled" });
            gridPeriods.Columns.Add("Start", "Start (hh:mm)");
            gridPeriods.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Dampen", HeaderText = "Dampen DO" });
            gridPeriods.Columns.Add("MaxRise", "Max rise");
            for (int p = 0; p < 4; p++)
            {
                gridPeriods.Rows.Add();
                gridPeriods.Rows[p].HeaderCell.Value = "Period " + (p + 1);
            }
            // Periods 1 and 2 are always in use.
            gridPeriods.Rows[0].Cells["Enabled"].ReadOnly = true;
            gridPeriods.Rows[1].Cells["Enabled"].ReadOnly = true;

            gridAerators = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 120, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            // The columns are named On0..On3 and Off0..Off3, and LoadData and LoadToStruct build
            // the same names to find the cells.
            for (int p = 0; p < 4; p++)
            {
                gridAerators.Columns.Add("On" + p, "P" + (p + 1) + " on");
                gridAerators.Columns.Add("Off" + p, "P" + (p + 1) + " off");
            }
            // The controller keeps one attachment per aerator: none, buoy 1, buoy 2, buoy 2
            // circulate or remote.
            DataGridViewComboBoxColumn attached = new DataGridViewComboBoxColumn { Name = "Attached", HeaderText = "Attached to", FlatStyle = FlatStyle.Flat };
            attached.Items.AddRange(AttachNames);
            gridAerators.Columns.Add(attached);
            gridAerators.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Generator", HeaderText = "Generator" });
            gridAerators.Columns.Add("MinRun", "Min run (min)");
            gridAerators.Columns.Add("RemoteLink", "Remote link");
            // A cell value the column cannot display, such as text outside a combo box's items, is
            // dropped silently instead of raising an exception.
            gridPeriods.DataError += (s, e) => { e.ThrowException = false; };
            gridAerators.DataError += (s, e) => { e.ThrowException = false; };

            FlowLayoutPanel buttons = ScreenParts.ReadWriteBar(this, Write_Click, Refresh_Click);

            // A docked control added earlier is laid out later, so the Fill grid is added first
            // and takes whatever space the top grid and the button bar leave.
            Controls.Add(gridAerators);
            Controls.Add(gridPeriods);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Reads the setpoints for the given pond. Returns false and puts the reason in Error if
        /// the read fails, in which case the form keeps what it showed.
        /// </summary>
        public bool GetInformation(int id, ref string Error)
        {
            Wireless.WriteInfo ret = MP.CommsProcess.Read26x0<ZALNENO.SetPoints2630>(id, 0, 0);
            if (!ret.Result)
            {
                Error = ret.Info;
                return false;
            }
            // BoxSetPoints is replaced only after a good read, so a failed read keeps both the old
            // object and the old screen.
            BoxSetPoints = (ZALNENO.SetPoints2630)ret.data;
            LoadData(id);
            return true;
        }

        private static string Tenths(int value)
        {
            // A stored 125 is shown as "12.5", using the current culture's decimal separator.
            return (value / 10.0).ToString("0.0", CultureInfo.CurrentCulture);
        }

        public void LoadData(int ID)
        {
            CurrentID = ID;
            // BoxSetPoints must already hold a read when this runs, because the inner lock and
            // every cell value come from it.
            lock (MP.Datalock[ID])
            {
                Text = "Setpoints - " + MP.PondConfig.Pond[ID].Name;
                lock (BoxSetPoints.ThreadLock)
                {
                    for (int p = 0; p < 4; p++)
                    {
                        DataGridViewRow row = gridPeriods.Rows[p];
                        // Periods 1 and 2 are shown as enabled whatever their stored flag says.
                        row.Cells["Enabled"].Value = p < 2 || BoxSetPoints.Period[p].Enabled;
                        // Time holds minutes after midnight, so 390 is shown as "06:30".
                        row.Cells["Start"].Value = (BoxSetPoints.Period[p].Time / 60).ToString("00") + ":" + (BoxSetPoints.Period[p].Time % 60).ToString("00");
                        row.Cells["Dampen"].Value = BoxSetPoints.Dampen[p].Enabled;
                        row.Cells["MaxRise"].Value = Tenths(BoxSetPoints.Dampen[p].MaxRise);
                    }

                    // Rows are rebuilt on every load. Aerators that are disabled for the pond are
                    // skipped, so the row index can differ from the aerator index. With aerators 0
                    // and 2 enabled, rows 0 and 1 are tagged 0 and 2.
                    gridAerators.Rows.Clear();
                    for (int a = 0; a < 12; a++)
                    {
                        if (!MP.PondConfig.Pond[ID].get_EnabledAerators(a))
                            continue;
                        ZALNENO.SetPoints2630.AeratorObj aer = BoxSetPoints.Aerator[a];
                        int r = gridAerators.Rows.Add();
                        DataGridViewRow row = gridAerators.Rows[r];
                        row.Tag = a;
                        row.HeaderCell.Value = MP.PondConfig.Pond[ID].get_AeratorName(a);
                        for (int p = 0; p < 4; p++)
                        {
                            row.Cells["On" + p].Value = Tenths(aer.timePeriod[p].on);
                            row.Cells["Off" + p].Value = Tenths(aer.timePeriod[p].off);
                        }
                        // Only one attachment is shown, and the earliest set flag wins. If both
                        // Buoy2 and Remote are set, the row shows "Buoy 2".
                        row.Cells["Attached"].Value = AttachNames[aer.Buoy1 ? 1 : aer.Buoy2 ? 2 : aer.Buoy2Circulate ? 3 : aer.Remote ? 4 : 0];
                        row.Cells["Generator"].Value = aer.Generator;
                        row.Cells["MinRun"].Value = aer.MinRunTime;
                        row.Cells["RemoteLink"].Value = aer.RemoteLink;
                    }
                }
            }
        }

        private static bool ParseTenths(object cell, out int tenths)
        {
            decimal value;
            tenths = 0;
            // Convert.ToString turns an empty cell into "", which fails to parse. The limit of
            // 25.5 caps the result at 255 tenths.
            if (!decimal.TryParse(Convert.ToString(cell), NumberStyles.Number, CultureInfo.CurrentCulture, out value) || value < 0 || value > 25.5m)
                return false;
            // Math.Round on a decimal rounds halves to even by default, so 2.56 becomes 26 tenths
            // and 0.05 becomes 0.
            tenths = (int)Math.Round(value * 10);
            return true;
        }

        /// <summary>
        /// Copies the screen into BoxSetPoints. Returns null when all is well, otherwise the
        /// reason the screen cannot be written.
        /// </summary>
        private string LoadToStruct(out bool belowMinimum)
        {
            belowMinimum = false;
            // Committing the cell that is being edited makes its typed value reach
            // Cells[...].Value before it is read.
            gridPeriods.EndEdit();
            gridAerators.EndEdit();
            // The same lock order as LoadData, Datalock and then ThreadLock.
            lock (MP.Datalock[CurrentID])
            {
                lock (BoxSetPoints.ThreadLock)
                {
                    for (int p = 0; p < 4; p++)
                    {
                        DataGridViewRow row = gridPeriods.Rows[p];
                        DateTime start;
                        // Both hour forms are accepted, so "6:30" and "06:30" both parse to 06:30.
                        if (!DateTime.TryParseExact(Convert.ToString(row.Cells["Start"].Value), new string[] { "H:mm", "HH:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
                            return "Period " + (p + 1) + ": the start must be a time such as 06:30.";
                        int rise;
                        // ParseTenths allows up to 255 tenths, and this narrows max rise to 127,
                        // which is 12.7.
                        if (!ParseTenths(row.Cells["MaxRise"].Value, out rise) || rise > 127)
                            return "Period " + (p + 1) + ": the max rise must be from 0.0 to 12.7.";
                        // 06:30 is stored as 6 * 60 + 30 = 390 minutes.
                        BoxSetPoints.Period[p].Time = start.Hour * 60 + start.Minute;
                        BoxSetPoints.Period[p].Enabled = p < 2 || Convert.ToBoolean(row.Cells["Enabled"].Value);
                        BoxSetPoints.Dampen[p].Enabled = Convert.ToBoolean(row.Cells["Dampen"].Value);
                        BoxSetPoints.Dampen[p].MaxRise = rise;
                    }

                    // The period loop must run first, because the low on-point check below reads
                    // the Period[p].Enabled flags it has just set.
                    foreach (DataGridViewRow row in gridAerators.Rows)
                    {
                        // Tag holds the aerator index that LoadData stored. Aerators without a row
                        // keep whatever BoxSetPoints already held for them.
                        ZALNENO.SetPoints2630.AeratorObj aer = BoxSetPoints.Aerator[(int)row.Tag];
                        for (int p = 0; p < 4; p++)
                        {
                            int on, off;
                            if (!ParseTenths(row.Cells["On" + p].Value, out on) || !ParseTenths(row.Cells["Off" + p].Value, out off))
                                return row.HeaderCell.Value + ": the DO values must be from 0.0 to 25.5.";
                            aer.timePeriod[p].on = on;
                            aer.timePeriod[p].off = off;
                            // An on point under 1.5 in a period in use is confirmed before writing.
                            if (on < 15 && BoxSetPoints.Period[p].Enabled)
                                belowMinimum = true;
                        }
                        int minRun, link;
                        if (!int.TryParse(Convert.ToString(row.Cells["MinRun"].Value), out minRun) || minRun < 0 || minRun > 225)
                            return row.HeaderCell.Value + ": the minimum run time must be from 0 to 225 minutes.";
                        if (!int.TryParse(Convert.ToString(row.Cells["RemoteLink"].Value), out link) || link < 0 || link > 6)
                            return row.HeaderCell.Value + ": the remote link must be from 0 to 6.";
                        // Clearing any attachment clears them all; setting one clears the others.
                        aer.Buoy1 = false;
                        // IndexOf returns -1 for an empty cell and 0 for "None", and neither of
                        // these matches a case, so no flag is set for them.
                        switch (Array.IndexOf(AttachNames, Convert.ToString(row.Cells["Attached"].Value)))
                        {
                            case 1: aer.Buoy1 = true; break;
                            case 2: aer.Buoy2 = true; break;
                            case 3: aer.Buoy2Circulate = true; break;
                            case 4: aer.Remote = true; break;
                        }
                        aer.Generator = Convert.ToBoolean(row.Cells["Generator"].Value);
                        aer.MinRunTime = minRun;
                        aer.RemoteLink = link;
                    }
                }
            }
            return null;
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string Error = "";
            // On a failed read the grids keep their current contents and only the error is shown.
            if (!GetInformation(CurrentID, ref Error))
                MessageBox.Show(Error);
            Cursor = Cursors.Default;
        }

        private void Write_Click(object sender, EventArgs e)
        {
            bool belowMinimum;
            string problem = LoadToStruct(out belowMinimum);
            // When a cell fails, the rows before it have already been copied into BoxSetPoints,
            // but nothing is sent.
            if (problem != null)
            {
                MessageBox.Show(problem);
                return;
            }
            if (belowMinimum && MessageBox.Show("Setpoints set below 1.5 DO.  Continue?", "Confirm setpoints", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                return;

            Cursor = Cursors.WaitCursor;
            // The write is passed to ScreenParts.Radio as a lambda, and its WriteInfo result is
            // checked below.
            Wireless.WriteInfo ret = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0<ZALNENO.SetPoints2630>(CurrentID, BoxSetPoints));

            // What was sent is compared with a fresh read, so the form closes only when the
            // controller took every value.
            ZALNENO.SetPoints2630 sent = new ZALNENO.SetPoints2630(BoxSetPoints.ArrayFromStruct(), 0);
            string Error = "";
            // GetInformation replaces BoxSetPoints with the read-back and reloads the grids. The
            // comparison therefore sets the byte copy taken before the read against what the
            // controller returned. If the write itself fails, no read is made.
            if (!ret.Result)
                MessageBox.Show(ret.Info);
            else if (!GetInformation(CurrentID, ref Error))
                MessageBox.Show(Error);
            else if (sent.IsEqualTo(BoxSetPoints))
                Close();
            else
                MessageBox.Show("Box did not accept set points.");
            Cursor = Cursors.Default;
        }
    }
}
