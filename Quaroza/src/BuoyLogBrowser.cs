/*
 * Lets the user pick a pond, buoy, test hour and calibration version, and loads the matching saved
 * log files into two charts. The constructor lists enabled non-harvest ponds and keeps their
 * file-name stems in a list that runs parallel to the pond combo. Every selector change calls
 * LoadLogs, which builds the three paths, fills each chart's buffers from its file, rescales that
 * chart's axes and hides a chart whose files could not be loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Browses the buoy logs the radio loop saves under Wireless.BuoyLogPath: for a pond and buoy,
    /// the 8:00 or 20:00 test run drawn over the calibration run (BuoyChart), and the calibration
    /// history (BuoyCalChart).
    /// </summary>
    public class BuoyLogBrowser : Form
    {
        private readonly Home MP;
        /// <summary>
        /// Filled in the same order as pond.Items, so pond.SelectedIndex indexes the file-name stem
        /// of the selected pond.
        /// </summary>
        private readonly List<string> ponds = new List<string>();
        private readonly ComboBox pond = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
        private readonly ComboBox buoy = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
        private readonly ComboBox hour = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
        private readonly CheckBox prior = new CheckBox { Text = "Prior calibration", AutoSize = true };
        private readonly Label status = ScreenParts.Label("");
        private readonly BuoyChart testChart = new BuoyChart { Dock = DockStyle.Fill };
        private readonly BuoyCalChart calChart = new BuoyCalChart { Dock = DockStyle.Fill };

        public BuoyLogBrowser(Home mp)
        {
            MP = mp;
            Text = "Buoy Log Viewer";
            Font = new System.Drawing.Font("Tahoma", 9F);
            ClientSize = new System.Drawing.Size(1040, 460);
            StartPosition = FormStartPosition.CenterParent;

            // Each pond's settings are read under its own Datalock, taken and released per pond
            // rather than held across the whole loop.
            for (int i = 0; i < 50; i++)
            {
                lock (MP.Datalock[i])
                {
                    if (MP.PondConfig.Pond[i].Enabled && !MP.PondConfig.Pond[i].HarvestBuoy)
                    {
                        ponds.Add(Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[i].Name));
                        pond.Items.Add(MP.PondConfig.Pond[i].Name);
                    }
                }
            }
            buoy.Items.AddRange(new object[] { "Buoy 1", "Buoy 2" });
            hour.Items.AddRange(new object[] { "8:00", "20:00" });
            // These defaults are set before the handlers are attached, so they trigger no load.
            buoy.SelectedIndex = 0;
            hour.SelectedIndex = 0;

            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
            bar.Controls.AddRange(new Control[] { ScreenParts.Label("Pond"), pond, buoy, ScreenParts.Label("Test at"), hour, prior, status });
            TableLayoutPanel charts = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            charts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            charts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            charts.Controls.Add(testChart, 0, 0);
            charts.Controls.Add(calChart, 1, 0);
            Controls.Add(charts);
            Controls.Add(bar);

            pond.SelectedIndexChanged += (s, e) => LoadLogs();
            buoy.SelectedIndexChanged += (s, e) => LoadLogs();
            hour.SelectedIndexChanged += (s, e) => LoadLogs();
            prior.CheckedChanged += (s, e) => LoadLogs();
            // Selecting the first pond after the handlers are attached fires the first LoadLogs;
            // with no eligible pond nothing is selected and both charts stay unloaded.
            if (pond.Items.Count > 0)
                pond.SelectedIndex = 0;
        }

        /// <summary>
        /// File names follow Wireless.BuoyLogHandler: name_Test{b}_{hour}.bin, name_Cal{b}.bin,
        /// name_Cal{b}Prior.bin and name_CalHistory{b}.bin, with b 1 or 2.
        /// </summary>
        private void LoadLogs()
        {
            if (pond.SelectedIndex < 0)
                return;
            // For buoy 2, 20:00 and Prior calibration checked, the paths end in
            // name_Cal2Prior.bin, name_Test2_20.bin and name_CalHistory2.bin, all under
            // Wireless.BuoyLogPath.
            string name = Wireless.BuoyLogPath + ponds[pond.SelectedIndex];
            string b = (buoy.SelectedIndex + 1).ToString();
            string cal = name + "_Cal" + b + (prior.Checked ? "Prior.bin" : ".bin");
            string test = name + "_Test" + b + "_" + (hour.SelectedIndex == 0 ? "8" : "20") + ".bin";
            string history = name + "_CalHistory" + b + ".bin";
            status.Text = "";
            try
            {
                // The calibration and test files share one try, so if either fails to read or
                // load, the whole test chart is reported missing.
                testChart.LocalCalLog.FillFromArray(File.ReadAllBytes(cal), 0);
                testChart.LocalTestLog.FillFromArray(File.ReadAllBytes(test), 0);
                ScaleTestChart();
            }
            catch (Exception)
            {
                status.Text = "No test log. ";
            }
            try
            {
                // Any exception here, not only a missing file, leads to the "No calibration
                // history." status.
                calChart.LocalLog.CopyIn(File.ReadAllBytes(history));
                ScaleCalChart();
            }
            catch (Exception)
            {
                status.Text += "No calibration history.";
            }
            // A chart without its log would draw empty buffers: hide it.
            testChart.Visible = !status.Text.Contains("No test log");
            calChart.Visible = !status.Text.Contains("No calibration");
            testChart.Invalidate();
            calChart.Invalidate();
        }

        /// <summary>The same axis rounding as BuoyView: one step of headroom, then down to the step.</summary>
        private void ScaleTestChart()
        {
            int mv = 0, amps = 0;
            // Both runs are scanned over their 64 points so that one pair of axes fits whichever
            // run reaches higher.
            for (int i = 0; i < 64; i++)
            {
                mv = Math.Max(mv, Math.Max(testChart.LocalCalLog.MV(i), testChart.LocalTestLog.MV(i)));
                amps = Math.Max(amps, Math.Max(testChart.LocalCalLog.Amps(i), testChart.LocalTestLog.Amps(i)));
            }
            mv += 2000;
            amps += 20;
            // Worked through: a highest reading of 13500 mV becomes 15500, rounds down to 14000
            // and is stored as 1400; 37 A becomes 57 and rounds down to 40. Tops are capped at
            // 20000 mV and 250 A.
            testChart.MvTop = Math.Min(20000, mv - mv % 2000) / 10;
            testChart.AmpsTop = Math.Min(250, amps - amps % 20);
        }

        private void ScaleCalChart()
        {
            int mvTop = 0, mvBottom = 20000, tempTop = 0, tempBottom = 500;
            for (int i = 0; i < 64; i++)
            {
                mvTop = Math.Max(mvTop, calChart.LocalLog.CaMv(i));
                mvBottom = Math.Min(mvBottom, calChart.LocalLog.CaMv(i));
                tempTop = Math.Max(tempTop, calChart.LocalLog.Temp(i));
                tempBottom = Math.Min(tempBottom, calChart.LocalLog.Temp(i));
            }
            mvTop += 600;
            mvBottom -= 400;
            tempTop += 50;
            tempBottom -= 75;
            // The temperature unit follows ScreenParts.Celsius each time the chart is rescaled.
            calChart.ShowFahrenheit = !ScreenParts.Celsius();
            // Worked through: a highest 8200 mV becomes 8800, rounds down to 8500 and is stored as
            // 850; a lowest 7300 becomes 6900, rounds to 6500 and gives 650. A top temperature of
            // 280 becomes 330 and rounds down to 320.
            calChart.MvTop = Math.Min(20000, mvTop - mvTop % 500) / 10;
            calChart.MvBottom = Math.Max(0, mvBottom - mvBottom % 500) / 10;
            calChart.TempTop = Math.Min(500, tempTop - tempTop % 20);
            calChart.TempBottom = Math.Max(0, tempBottom + tempBottom % 20);
        }
    }
}
