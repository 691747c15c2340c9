using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Run charts of one pond's aerators: for the aerator chosen, the amps of its current run and
    /// of its last faulted run, read over the radio as ZALNENO.AerRunLog and drawn by
    /// AeratorRunChart.
    /// </summary>
    public class AeratorLogView : Form
    {
        // Second read parameter: which of the aerator's two run logs is wanted.
        private const int CurrentRun = 0;
        private const int ErrorRun = 1;

        private Home MP;
        private int CurrentID;
        private ComboBox comboAerator;
        private AeratorRunChart RunChart;
        private bool Loading;

        public AeratorLogView(Home mp, int id)
        {
            MP = mp;
            CurrentID = id;
            Text = "Aerator run chart";
            ClientSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;

            comboAerator = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            comboAerator.SelectedIndexChanged += comboAerator_SelectedIndexChanged;
            RunChart = new AeratorRunChart { Dock = DockStyle.Fill };
            RunChart.BackGroundColor = Color.White;
            RunChart.CurrentRunColor = Color.Green;
            RunChart.ErrorRunColor = Color.Red;
            Controls.Add(RunChart);
            Controls.Add(comboAerator);
        }

        private class AeratorItem
        {
            public int Number;
            public string Name;
            public override string ToString() { return Name; }
        }

        /// <summary>
        /// Lists the enabled aerators and reads the logs of the first one. False when the pond has
        /// no enabled aerator or the radio read fails (the reason is shown).
        /// </summary>
        public bool GetInformation()
        {
            Loading = true;
            comboAerator.Items.Clear();
            lock (MP.Datalock[CurrentID])
            {
                Text = MP.PondConfig.Pond[CurrentID].Name + " - aerator run chart";
                for (int i = 0; i < 12; i++)
                {
                    if (MP.PondConfig.Pond[CurrentID].get_EnabledAerators(i))
                        comboAerator.Items.Add(new AeratorItem { Number = i, Name = MP.PondConfig.Pond[CurrentID].get_AeratorName(i) });
                }
            }
            Loading = false;
            if (comboAerator.Items.Count == 0)
            {
                MessageBox.Show("This pond has no enabled aerators.");
                return false;
            }
            if (!ReadLogs(((AeratorItem)comboAerator.Items[0]).Number))
                return false;
            Loading = true;
            comboAerator.SelectedIndex = 0;
            Loading = false;
            return true;
        }

        private bool ReadLogs(int aerator)
        {
            WriteProgress WP = new WriteProgress();
            WP.StartRadio();
            WP.SetCenter(this);
            WP.Show();
            // Aerators are numbered from 1 in the request, as buoys are for the buoy run logs.
            Wireless.WriteInfo current = MP.CommsProcess.Read26x0<ZALNENO.AerRunLog>(CurrentID, aerator + 1, CurrentRun);
            Wireless.WriteInfo error = current.Result ? MP.CommsProcess.Read26x0<ZALNENO.AerRunLog>(CurrentID, aerator + 1, ErrorRun) : current;
            bool ok = current.Result && error.Result;
            if (ok)
                WP.ShowSuccess();
            else
                WP.ShowError();
            WP.Dispose();
            if (!ok)
            {
                MessageBox.Show(error.Info);
                return false;
            }

            RunChart.AeratorID = aerator;
            RunChart.LocalCurrentLog = (ZALNENO.AerRunLog)current.data;
            RunChart.LocalErrorLog = (ZALNENO.AerRunLog)error.data;
            // Readings are tenths of an amp; the scale runs from 0 to the highest valid reading,
            // rounded up to 5 amps, at least 10 amps and below the chart's table size of 75.
            int top = 100;
            for (int i = 0; i < 64; i++)
            {
                if (RunChart.LocalCurrentLog.Valid(i))
                    top = Math.Max(top, RunChart.LocalCurrentLog.Amps(i));
                if (RunChart.LocalErrorLog.Valid(i))
                    top = Math.Max(top, RunChart.LocalErrorLog.Amps(i));
            }
            RunChart.AmpsBottom = 0;
            RunChart.AmpsTop = Math.Min(700, (top + 49) / 50 * 50);
            RunChart.Invalidate();
            return true;
        }

        private void comboAerator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Loading || comboAerator.SelectedItem == null)
                return;
            Cursor = Cursors.WaitCursor;
            ReadLogs(((AeratorItem)comboAerator.SelectedItem).Number);
            Cursor = Cursors.Default;
        }
    }
}
