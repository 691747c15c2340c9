/*
 * Edits the alarm process's aeration-loss table as a grid with one row per count of attached
 * aerators. LoadForm must be called to fill the grid and the type selector from AwConfig.Alarm
 * under its ThreadLock. Ok_Click validates every row first and only then copies the new values
 * into the existing CAL and MC_DO arrays under the same lock and saves the configuration, so a bad
 * row leaves the stored settings unchanged.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Aeration-loss settings used by the alarm process: the calculation type
    /// (AwConfig.Alarm.CAL_type) and, for each count of aerators attached to a buoy, the least
    /// number that must be ready (CAL) and the DO at or below which the check runs (MC_DO, in
    /// tenths of mg/L). OK stores them and saves the configuration.
    /// </summary>
    public class CMALSetView : Form
    {
        private Home MP;
        private ComboBox CalType = new ComboBox();
        private DataGridView Table = new DataGridView();

        public CMALSetView(Home mp)
        {
            MP = mp;
            Text = "Aeration loss settings";
            Size = new System.Drawing.Size(460, 480);
            StartPosition = FormStartPosition.CenterParent;

            CalType.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (AwConfig.Alarm.CAL_TYPE t in Enum.GetValues(typeof(AwConfig.Alarm.CAL_TYPE)))
                CalType.Items.Add(t);
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.Add(new Label { Text = "Calculation", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(CalType);

            Table.Dock = DockStyle.Fill;
            Table.AllowUserToAddRows = false;
            Table.AllowUserToDeleteRows = false;
            Table.RowHeadersVisible = false;
            Table.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Table.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Aerators attached", ReadOnly = true });
            Table.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Minimum ready" });
            Table.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Check at or below DO (mg/L)" });

            var ok = new Button { Text = "OK", AutoSize = true };
            ok.Click += Ok_Click;
            var cancel = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(Table);
            Controls.Add(top);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        public void LoadForm()
        {
            // Clearing first lets LoadForm be called again without duplicating rows.
            Table.Rows.Clear();
            lock (AwConfig.Alarm.ThreadLock)
            {
                CalType.SelectedItem = AwConfig.Alarm.CAL_type;
                // Rows stop at the shorter of the two arrays; MC_DO is held in tenths, so 35 shows
                // as 3.5.
                for (int i = 0; i < AwConfig.Alarm.CAL.Length && i < AwConfig.Alarm.MC_DO.Length; i++)
                    Table.Rows.Add((i + 1).ToString(), AwConfig.Alarm.CAL[i].ToString(), (AwConfig.Alarm.MC_DO[i] * 0.1).ToString("0.0"));
            }
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell that is still being edited, so its typed value is the one
            // validated.
            Table.EndEdit();
            int n = Table.Rows.Count;
            int[] cal = new int[n];
            int[] mcdo = new int[n];
            for (int i = 0; i < n; i++)
            {
                int ready;
                double doLevel;
                // Row i stands for i + 1 aerators, so at most i + 1 can be required ready: on the
                // third row a value of 4 is rejected. The DO must lie between 0 and 30 mg/L.
                if (!int.TryParse(Convert.ToString(Table.Rows[i].Cells[1].Value), out ready) || ready < 0 || ready > i + 1 ||
                    !double.TryParse(Convert.ToString(Table.Rows[i].Cells[2].Value), out doLevel) || doLevel < 0 || doLevel > 30)
                {
                    MessageBox.Show("Check the values for " + (i + 1) + " aerators attached.");
                    return;
                }
                cal[i] = ready;
                // Math.Round rounds halves to even, so 4.25 mg/L gives 42.5 and is stored as 42
                // tenths.
                mcdo[i] = (int)Math.Round(doLevel * 10);
            }
            lock (AwConfig.Alarm.ThreadLock)
            {
                // With no type selected, the stored calculation type is kept.
                if (CalType.SelectedItem != null)
                    AwConfig.Alarm.CAL_type = (AwConfig.Alarm.CAL_TYPE)CalType.SelectedItem;
                cal.CopyTo(AwConfig.Alarm.CAL, 0);
                mcdo.CopyTo(AwConfig.Alarm.MC_DO, 0);
            }
            // Saved after the lock is released, so the alarm process waits on the lock only while
            // the arrays are copied.
            MP.Saveconfiguration();
            DialogResult = DialogResult.OK;
        }
    }
}
