/*
 * Edits a controller's smart aeration settings. GetInformation reads the block by radio into
 * BoxSettings, and LoadData copies it into the enable box, twelve aerator boxes and a six-row rule
 * grid. Write_Click runs LoadToStruct, which checks the controls and copies them back, then writes
 * BoxSettings and closes the form if the write succeeds. Refresh and Write both act on CurrentID,
 * which only a successful GetInformation sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Smart aeration screen (2630 controllers): edits the controller's ZALNENO.SmartAeration
    /// block, that is the enable, the aerators it may run and, for each of its six rules, the
    /// offset, threshold, on time and the setpoint periods the rule applies in.
    /// </summary>
    public class SmartAeration : Form
    {
        /// <summary>
        /// The order must match the cases in Rule. The count sets the grid rows and the loop bounds
        /// in LoadData and LoadToStruct.
        /// </summary>
        private static readonly string[] RuleNames = { "Oxygen fall", "Temperature fall", "Pressure", "Solar boost", "Solar reduce", "Low potential" };
        /// <summary>
        /// Gives columns P0 to P3, read and written through rule[p].
        /// </summary>
        private const int Periods = 4;

        private Home MP;
        private int CurrentID;
        private ZALNENO.SmartAeration BoxSettings;
        private CheckBox checkEnabled;
        private CheckBox[] aerators = new CheckBox[12];
        private DataGridView gridRules;

        public SmartAeration(Home mp)
        {
            MP = mp;
            Text = "Smart aeration";
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;

            checkEnabled = new CheckBox { Text = "Smart aeration enabled", Dock = DockStyle.Top, Height = 28 };

            GroupBox groupAerators = new GroupBox { Text = "Aerators", Dock = DockStyle.Top, Height = 84 };
            FlowLayoutPanel flowAerators = new FlowLayoutPanel { Dock = DockStyle.Fill };
            for (int i = 0; i < 12; i++)
            {
                aerators[i] = new CheckBox { Text = "Aerator " + (i + 1), Width = 96 };
                flowAerators.Controls.Add(aerators[i]);
            }
            groupAerators.Controls.Add(flowAerators);

            // Users cannot add or delete rows, so grid row r always stays rule r.
            gridRules = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 130, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            gridRules.Columns.Add("Offset", "Offset");
            gridRules.Columns.Add("Threshold", "Threshold");
            gridRules.Columns.Add("OnTime", "On time");
            for (int p = 0; p < Periods; p++)
                gridRules.Columns.Add(new DataGridViewCheckBoxColumn { Name = "P" + p, HeaderText = "Period " + (p + 1) });
            for (int r = 0; r < RuleNames.Length; r++)
            {
                gridRules.Rows.Add();
                gridRules.Rows[r].HeaderCell.Value = RuleNames[r];
            }
            // Keeps bad cell values from raising an exception. LoadToStruct rejects any that are
            // not whole numbers.
            gridRules.DataError += (s, e) => { e.ThrowException = false; };

            FlowLayoutPanel buttons = ScreenParts.ReadWriteBar(this, Write_Click, Refresh_Click);

            // Docked controls are laid out from the last one added inward. So checkEnabled sits
            // above groupAerators, and the grid, added first with Fill, takes the space left over.
            Controls.Add(gridRules);
            Controls.Add(groupAerators);
            Controls.Add(checkEnabled);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Any r above 4, including an out-of-range value, falls through to lowPotential.
        /// </summary>
        private ZALNENO.SmartAeration._SmartSetting Rule(int r)
        {
            switch (r)
            {
                case 0: return BoxSettings.o2Fall;
                case 1: return BoxSettings.tempFall;
                case 2: return BoxSettings.pressure;
                case 3: return BoxSettings.solarBoost;
                case 4: return BoxSettings.solarReduce;
                default: return BoxSettings.lowPotential;
            }
        }

        public bool GetInformation(int id, ref string Error)
        {
            Wireless.WriteInfo ret = MP.CommsProcess.Read26x0<ZALNENO.SmartAeration>(id, 0, 0);
            if (!ret.Result)
            {
                Error = ret.Info;
                return false;
            }
            // CurrentID changes only on a successful read, so after a failed read the form still
            // refers to the previous pond.
            BoxSettings = (ZALNENO.SmartAeration)ret.data;
            CurrentID = id;
            LoadData(id);
            return true;
        }

        private void LoadData(int id)
        {
            // The lock covers only the pond configuration reads. BoxSettings is applied outside
            // it.
            lock (MP.Datalock[id])
            {
                Text = "Smart aeration - " + MP.PondConfig.Pond[id].Name;
                for (int i = 0; i < 12; i++)
                {
                    aerators[i].Text = MP.PondConfig.Pond[id].get_AeratorName(i);
                    // A hidden aerator still gets its Checked value from BoxSettings, so
                    // LoadToStruct writes the same value back.
                    aerators[i].Visible = MP.PondConfig.Pond[id].get_EnabledAerators(i);
                }
            }
            checkEnabled.Checked = BoxSettings.Enabled;
            for (int i = 0; i < 12; i++)
                aerators[i].Checked = BoxSettings[i];
            for (int r = 0; r < RuleNames.Length; r++)
            {
                ZALNENO.SmartAeration._SmartSetting rule = Rule(r);
                DataGridViewRow row = gridRules.Rows[r];
                row.Cells["Offset"].Value = rule.offset;
                row.Cells["Threshold"].Value = rule.thresh;
                row.Cells["OnTime"].Value = rule.onTime;
                for (int p = 0; p < Periods; p++)
                    row.Cells["P" + p].Value = rule[p];
            }
        }

        private bool LoadToStruct()
        {
            // Commits the cell being edited. Without this, the value last typed would not be read.
            gridRules.EndEdit();
            BoxSettings.Enabled = checkEnabled.Checked;
            for (int i = 0; i < 12; i++)
                BoxSettings[i] = aerators[i].Checked;
            for (int r = 0; r < RuleNames.Length; r++)
            {
                ZALNENO.SmartAeration._SmartSetting rule = Rule(r);
                DataGridViewRow row = gridRules.Rows[r];
                short offset;
                ushort thresh, onTime;
                // An empty cell becomes "" and fails to parse. Offset accepts -32768 to 32767, and
                // threshold and on time accept 0 to 65535. For example, "-1" fails as a threshold
                // but passes as an offset.
                if (!short.TryParse(Convert.ToString(row.Cells["Offset"].Value), out offset)
                    || !ushort.TryParse(Convert.ToString(row.Cells["Threshold"].Value), out thresh)
                    || !ushort.TryParse(Convert.ToString(row.Cells["OnTime"].Value), out onTime))
                {
                    // Enabled and the aerator flags are already set in BoxSettings by this point.
                    // Nothing is sent, because Write_Click stops when this returns false.
                    MessageBox.Show(RuleNames[r] + ": the values must be whole numbers.");
                    return false;
                }
                rule.offset = offset;
                rule.thresh = thresh;
                rule.onTime = onTime;
                for (int p = 0; p < Periods; p++)
                    rule[p] = Convert.ToBoolean(row.Cells["P" + p].Value);
            }
            return true;
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string Error = "";
            // Rereads the same pond. On failure, the screen keeps its current values.
            if (!GetInformation(CurrentID, ref Error))
                MessageBox.Show(Error);
            Cursor = Cursors.Default;
        }

        private void Write_Click(object sender, EventArgs e)
        {
            if (!LoadToStruct())
                return;

            Wireless.WriteInfo ret = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0<ZALNENO.SmartAeration>(CurrentID, BoxSettings));

            if (ret.Result)
                Close();
            else
                MessageBox.Show(ret.Info);
        }
    }
}
