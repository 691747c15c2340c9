/*
 * Lets a user pick a firmware image and choose which enabled 2630 controllers to load with it or
 * tell to upgrade, then shows the progress of that work. The screen and the radio loop share the
 * Update2630Info object: the form writes the image, CRC, session ID, speed and per-target flags
 * into it, and setting Go_Done hands over control. A timer then reads the same object back into
 * the grid. Each grid row stores its pond index in Tag, so rows and pgInfo entries stay matched
 * even though rows exist only for active ponds.
 */
using System;
using System.Windows.Forms;
using UpgradeManager;

namespace Quaroza
{
    /// <summary>
    /// Firmware update of 2630 controllers through Wireless.upGrd2630Info. "Load" sends the
    /// image to a controller in 192-byte packets and checks its CRC; "Upgrade" then tells a
    /// loaded controller to program itself. The radio loop (Wireless.firmware2630Tasks) does the
    /// work while Go_Done is set; this screen shows each target's state twice a second.
    /// </summary>
    public class UpgradeManage2630 : Form
    {
        private readonly Home MP;
        private readonly Update2630Info Info;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label file = ScreenParts.Label("No file");
        private readonly ComboBox speed = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        private readonly Button open;
        private readonly Button start;
        private readonly Label target = ScreenParts.Label("");
        private readonly ProgressBar progress = new ProgressBar { Width = 200 };
        private readonly Timer refresh = new Timer { Interval = 500 };
        /// <summary>
        /// These indices must follow the column order set up in the constructor (Pond, ID, Version,
        /// Load, Upgrade). Status and Errors are then addressed as 5 and 6.
        /// </summary>
        private const int LoadColumn = 3, UpgradeColumn = 4;

        public UpgradeManage2630(Home mp)
        {
            MP = mp;
            Info = MP.CommsProcess.upGrd2630Info;
            Text = "2630 Firmware";
            Font = new System.Drawing.Font("Tahoma", 9F);
            ClientSize = new System.Drawing.Size(760, 420);
            StartPosition = FormStartPosition.CenterParent;

            open = ScreenParts.Button("Open file", Open_Click);
            start = ScreenParts.Button("Start", Start_Click);
            Button stop = ScreenParts.Button("Stop", (s, e) => Info.Go_Done = false);
            speed.Items.AddRange(Enum.GetNames(typeof(Update2630Info.Update_Speed)));
            // The enum's value is used as the list index, which assumes the enum values run 0, 1,
            // 2 and so on in declaration order.
            speed.SelectedIndex = (int)Info.UpdateSpeed;
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36, Padding = new Padding(4) };
            top.Controls.AddRange(new Control[] { open, file, ScreenParts.Label("Speed"), speed, start, stop });
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(4) };
            bottom.Controls.AddRange(new Control[] { progress, target });

            grid.Columns.Add("Pond", "Pond");
            grid.Columns.Add("ID", "ID");
            grid.Columns.Add("Version", "Version");
            grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Load", FillWeight = 40 });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Upgrade", FillWeight = 40 });
            grid.Columns.Add("Status", "Status");
            grid.Columns.Add("Errors", "Errors");
            grid.Columns[5].FillWeight = 200;
            // Only the two check-box columns can be edited; all the others display values.
            foreach (DataGridViewColumn column in grid.Columns)
                column.ReadOnly = column.Index != LoadColumn && column.Index != UpgradeColumn;
            Controls.Add(grid);
            Controls.Add(bottom);
            Controls.Add(top);

            // Index j addresses the pond config, the data lock and pgInfo alike. For example, if
            // only ponds 0 and 3 are 2630s, the grid has two rows, tagged 0 and 3.
            for (int j = 0; j < 50; j++)
            {
                Update2630Info.TargetInfo t = Info.pgInfo[j];
                // The pond's config and its reported version are read together under that pond's
                // lock. The continue leaves the lock and adds no row.
                lock (MP.Datalock[j])
                {
                    // This is set for every pond, so a disabled pond or a pond that is not a 2630
                    // is marked inactive.
                    t.active2630 = MP.PondConfig.Pond[j].Enabled && MP.PondConfig.Pond[j].Is2630;
                    if (!t.active2630)
                        continue;
                    t.HexID = (ushort)MP.PondConfig.Pond[j].PondID;
                    t.name = MP.PondConfig.Pond[j].Name;
                    t.version = MP.My_info.Pond[j].firmwareGen2;
                }
                int row = grid.Rows.Add(t.Name, t.ID, t.Version, t.Firmware, t.Upgrade, t.UpdateStatus, t.ErrorData);
                grid.Rows[row].Tag = j;
            }
            // On reopening, the name is shown without the CRC that Open_Click appends.
            if (Info.FileIsLoaded)
                file.Text = Info.FileName;
            refresh.Tick += (s, e) => ShowProgress();
            // Called once here so the screen is filled in at once, not only after the first 500 ms
            // tick.
            ShowProgress();
            refresh.Start();
        }

        /// <summary>
        /// A new image gets a new session and CRC, so a controller loaded with the old one has to
        /// be loaded again before it can be upgraded.
        /// </summary>
        private void Open_Click(object sender, EventArgs e)
        {
            string name;
            byte[] data = FirmwareFile.Choose(this, "Firmware (*.bin)|*.bin|All files (*.*)|*.*", 0, out name);
            // A cancelled or failed choice returns null and leaves the current image and all
            // target state unchanged.
            if (data == null)
                return;
            Info.FirmwareFile = data;
            Info.fileCrc = FirmwareFile.Crc32(data);
            // The session ID ranges from 1 to int.MaxValue - 1, so it is never 0.
            Info.sessionID = (uint)new Random().Next(1, int.MaxValue);
            Info.FileName = name;
            Info.FileIsLoaded = true;
            // All 50 targets are reset, including inactive ones.
            for (int j = 0; j < 50; j++)
            {
                Info.pgInfo[j].stopWait();
                Info.pgInfo[j].reset();
                Info.pgInfo[j].updatestatus = "";
            }
            file.Text = name + "  CRC " + Info.fileCrc.ToString("X8");
        }

        private void Start_Click(object sender, EventArgs e)
        {
            // Commits a check box that is still being edited, so its new value is read below.
            grid.EndEdit();
            bool any = false;
            foreach (DataGridViewRow row in grid.Rows)
            {
                Update2630Info.TargetInfo t = Info.pgInfo[(int)row.Tag];
                // An untouched check-box cell has a null Value, which is read here as false.
                t.Firmware = (bool)(row.Cells[LoadColumn].Value ?? false);
                t.Upgrade = (bool)(row.Cells[UpgradeColumn].Value ?? false);
                if (t.Firmware && !Info.FileIsLoaded)
                {
                    MessageBox.Show("Open a firmware file first.");
                    return;
                }
                any |= t.Firmware || t.Upgrade;
            }
            // With nothing ticked, Go_Done is left as it was and nothing starts.
            if (!any)
                return;
            Info.UpdateSpeed = (Update2630Info.Update_Speed)speed.SelectedIndex;
            Info.targetIndex = -1;
            // Go_Done is set last, after the speed and target index, so those are already in place
            // when it becomes true.
            Info.Go_Done = true;
        }

        private void ShowProgress()
        {
            // The flag is read once, so every control updated in this tick agrees on the state.
            bool running = Info.Go_Done;
            open.Enabled = !running;
            start.Enabled = !running;
            speed.Enabled = !running;
            grid.Columns[LoadColumn].ReadOnly = running;
            grid.Columns[UpgradeColumn].ReadOnly = running;
            foreach (DataGridViewRow row in grid.Rows)
            {
                Update2630Info.TargetInfo t = Info.pgInfo[(int)row.Tag];
                // While running the radio loop clears each flag as a target finishes.
                if (running)
                {
                    row.Cells[LoadColumn].Value = t.Firmware;
                    row.Cells[UpgradeColumn].Value = t.Upgrade;
                }
                row.Cells[5].Value = t.UpdateStatus;
                row.Cells[6].Value = t.ErrorData;
            }
            // The clamp keeps the bar in range: 105 shows as 100 and -3 as 0. Outside the bar's
            // range of 0 to 100, setting Value would throw.
            progress.Value = Math.Max(0, Math.Min(100, Info.LoadPercent));
            target.Text = running ? string.Format("Updating {0}, {1:mm\\:ss}", Info.CurrentTarget, Info.ElapsedTime) : "Idle";
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the timer stops its ticks, so they no longer reach controls that have been
            // disposed.
            if (disposing)
                refresh.Dispose();
            base.Dispose(disposing);
        }
    }
}
