/*
 * Shows a box's aerator maintenance record in a grid, one row per enabled aerator, and writes the
 * edited record back. GetInformation reads the whole ZALNENO.Maintenance over the radio, keeps it
 * in BoxMaint and fills the grid. Write_Click checks every cell, copies the values into BoxMaint
 * and sends the whole record for CurrentID, closing the form when the write succeeds. Rows map
 * back to aerators through their Tag, so aerators with no row keep the values that were read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Aerator maintenance: for each enabled aerator the controller's ZALNENO.Maintenance record
    /// (run hours, service life, and the month and year of the last oil, motor and belt service
    /// and of installation), editable and written back with Write.
    /// </summary>
    public class MaintForm : Form
    {
        private static readonly string[] Columns = { "Hours", "Life", "Oil month", "Oil year", "Motor month", "Motor year", "Belt month", "Belt year", "Install month", "Install year" };

        private Home MP;
        /// <summary>
        /// Set together with BoxMaint only after a successful read, so a failed read leaves the
        /// previous box's record and id in place.
        /// </summary>
        private int CurrentID;
        private ZALNENO.Maintenance BoxMaint;
        private DataGridView gridMaint;

        public MaintForm(Home mp)
        {
            MP = mp;
            Text = "Maintenance";
            ClientSize = new Size(820, 380);
            StartPosition = FormStartPosition.CenterParent;

            gridMaint = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 120, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            // Column names are the captions without spaces. The column order is also the order of
            // values in LoadData and of v in LoadToStruct.
            foreach (string c in Columns)
                gridMaint.Columns.Add(c.Replace(" ", ""), c);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = "Close" };
            Button write = new Button { Text = "Write" };
            close.Click += (s, e) => Close();
            write.Click += Write_Click;
            // With right-to-left flow the first control added, Close, sits at the right edge.
            buttons.Controls.AddRange(new Control[] { close, write });

            Controls.Add(gridMaint);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Reads the maintenance block over the radio; a failed read is shown and gives false.
        /// </summary>
        public bool GetInformation(int id)
        {
            Wireless.WriteInfo ret = ScreenParts.Radio(MP, () => MP.CommsProcess.Read26x0<ZALNENO.Maintenance>(id, 0, 0));
            if (!ret.Result)
            {
                MessageBox.Show(ret.Info);
                return false;
            }
            BoxMaint = (ZALNENO.Maintenance)ret.data;
            CurrentID = id;
            LoadData(id);
            return true;
        }

        private void LoadData(int id)
        {
            gridMaint.Rows.Clear();
            lock (MP.Datalock[id])
            {
                Text = "Maintenance - " + MP.PondConfig.Pond[id].Name;
                // Twelve aerator slots; disabled ones get no row.
                for (int i = 0; i < 12; i++)
                {
                    if (!MP.PondConfig.Pond[id].get_EnabledAerators(i))
                        continue;
                    ZALNENO.Maintenance._Item m = BoxMaint.Aerator[i];
                    int r = gridMaint.Rows.Add(m.Hours, m.Life, m.Oil_month, m.Oil_year, m.Motor_month, m.Motor_year, m.Belt_month, m.Belt_year, m.Install_month, m.Install_year);
                    gridMaint.Rows[r].HeaderCell.Value = MP.PondConfig.Pond[id].get_AeratorName(i);
                    // The Tag keeps the aerator index, because skipped slots stop the row number
                    // from matching it: with slot 2 disabled, slot 3 lands in row 2.
                    gridMaint.Rows[r].Tag = i;
                }
            }
        }

        private bool LoadToStruct()
        {
            // Commits a cell that is still being edited, so its text is in Value before parsing.
            gridMaint.EndEdit();
            foreach (DataGridViewRow row in gridMaint.Rows)
            {
                uint[] v = new uint[Columns.Length];
                for (int c = 0; c < Columns.Length; c++)
                {
                    // Hours and life are 32-bit; the month and year fields are single bytes.
                    uint max = c < 2 ? uint.MaxValue : 255u;
                    // An empty cell becomes an empty string and fails to parse, as do negatives
                    // and fractions. For example, 300 in Oil month parses but exceeds 255 and is
                    // refused.
                    if (!uint.TryParse(Convert.ToString(row.Cells[c].Value), out v[c]) || v[c] > max)
                    {
                        MessageBox.Show(row.HeaderCell.Value + ": " + Columns[c] + " must be a whole number from 0 to " + max + ".");
                        // Each row is checked in full before it is copied, but rows before the
                        // failing one are already in BoxMaint.
                        return false;
                    }
                }
                ZALNENO.Maintenance._Item m = BoxMaint.Aerator[(int)row.Tag];
                m.Hours = v[0];
                m.Life = v[1];
                m.Oil_month = (byte)v[2];
                m.Oil_year = (byte)v[3];
                m.Motor_month = (byte)v[4];
                m.Motor_year = (byte)v[5];
                m.Belt_month = (byte)v[6];
                m.Belt_year = (byte)v[7];
                m.Install_month = (byte)v[8];
                m.Install_year = (byte)v[9];
            }
            return true;
        }

        private void Write_Click(object sender, EventArgs e)
        {
            if (!LoadToStruct())
                return;

            Wireless.WriteInfo ret = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0<ZALNENO.Maintenance>(CurrentID, BoxMaint));

            // On failure the form stays open with the edits, so the user can try again.
            if (ret.Result)
                Close();
            else
                MessageBox.Show(ret.Info);
        }
    }
}
