/*
 * Lets a user pick a firmware image for the enabled 2620 controllers (ponds that are neither 2630s
 * nor harvest buoys), tick which to update, and watch the run. The chosen file is wrapped in a
 * BootLoad object and swapped into Wireless.BootLoadFile; the ticks are written into
 * UpdateInfo.ProgramInfo, and setting Go_Done starts the work. Each list item stores its pond
 * index in Tag, so it maps back to its ProgramInfo entry. A 500 ms timer copies version, status,
 * both progress values and the times back onto the screen.
 */
using System;
using System.Windows.Forms;
using UpgradeManager;

namespace Quaroza
{
    /// <summary>
    /// Firmware update of 2620 controllers. The chosen image goes into Wireless.BootLoadFile and
    /// the ticked ponds into BootLoadUpdateInfo; setting Go_Done hands the work to the radio loop
    /// (Wireless.UpdateFirmware), whose progress this screen shows twice a second.
    /// </summary>
    public class UpgradeManager : Form
    {
        private readonly Home MP;
        private readonly UpdateInfo Info;
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
        private readonly Label file = ScreenParts.Label("No file");
        private readonly ComboBox speed = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        private readonly Button open;
        private readonly Button start;
        private readonly Label target = ScreenParts.Label("");
        private readonly Label times = ScreenParts.Label("");
        private readonly ProgressBar unitProgress = new ProgressBar { Width = 200 };
        private readonly ProgressBar totalProgress = new ProgressBar { Width = 200 };
        private readonly Timer refresh = new Timer { Interval = 500 };

        public UpgradeManager(Home mp)
        {
            MP = mp;
            Info = MP.CommsProcess.BootLoadUpdateInfo;
            Text = "Firmware";
            Font = new System.Drawing.Font("Tahoma", 9F);
            ClientSize = new System.Drawing.Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;

            open = ScreenParts.Button("Open file", Open_Click);
            start = ScreenParts.Button("Start", Start_Click);
            Button stop = ScreenParts.Button("Stop", (s, e) => Info.Go_Done = false);
            speed.Items.AddRange(Enum.GetNames(typeof(UpdateInfo.Update_Speed)));
            // The enum's value is used as the list index, so the enum values must run 0, 1, 2 and
            // so on in declaration order.
            speed.SelectedIndex = (int)Info.UpdateSpeed;
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36, Padding = new Padding(4) };
            top.Controls.AddRange(new Control[] { open, file, ScreenParts.Label("Speed"), speed, start, stop });
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 64, Padding = new Padding(4) };
            bottom.Controls.AddRange(new Control[] { ScreenParts.Label("Unit"), unitProgress, ScreenParts.Label("All"), totalProgress, target, times });

            list.Columns.Add("Pond", 160);
            list.Columns.Add("ID", 50);
            list.Columns.Add("Version", 70);
            list.Columns.Add("Status", 320);
            Controls.Add(list);
            Controls.Add(bottom);
            Controls.Add(top);

            for (int j = 0; j < 50; j++)
            {
                lock (MP.Datalock[j])
                {
                    // Ponds that are disabled, 2630s or harvest buoys get no item. The continue
                    // also releases the lock.
                    if (!MP.PondConfig.Pond[j].Enabled || MP.PondConfig.Pond[j].Is2630 || MP.PondConfig.Pond[j].HarvestBuoy)
                        continue;
                    UpdateInfo.TargetInfo t = Info.ProgramInfo[j];
                    // While a run is in progress, the stored ID, name and version are kept as they
                    // are instead of being reloaded from config.
                    if (!Info.Go_Done)
                    {
                        t.HexID = MP.PondConfig.Pond[j].PondID;
                        t.name = MP.PondConfig.Pond[j].Name;
                        t.version = MP.My_info.Pond[j].FirmWareString;
                    }
                    ListViewItem item = new ListViewItem(new[] { t.Name, t.ID, t.Version, t.UpdateStatus ?? "" });
                    item.Tag = j;
                    // Ticks are taken from the stored flags, so reopening the screen shows the
                    // last selection.
                    item.Checked = t.Firmware;
                    list.Items.Add(item);
                }
            }
            if (MP.CommsProcess.BootLoadFile.FileIsLoaded())
                file.Text = Info.FileName;
            refresh.Tick += (s, e) => ShowProgress();
            ShowProgress();
            refresh.Start();
        }

        private void Open_Click(object sender, EventArgs e)
        {
            string name;
            byte[] data = FirmwareFile.Choose(this, "Firmware (*.bin)|*.bin|All files (*.*)|*.*", ZALNENO.BootLoad.Size_Of_File(), out name);
            if (data == null)
                return;
            // The new BootLoad is installed before the old one is disposed, so BootLoadFile never
            // refers to a disposed object.
            ZALNENO.BootLoad old = MP.CommsProcess.BootLoadFile;
            MP.CommsProcess.BootLoadFile = new ZALNENO.BootLoad(data);
            old.Dispose();
            Info.FileName = name;
            file.Text = name;
        }

        private void Start_Click(object sender, EventArgs e)
        {
            if (!MP.CommsProcess.BootLoadFile.FileIsLoaded())
            {
                MessageBox.Show("Open a firmware file first.");
                return;
            }
            // With nothing checked, the method returns before any confirmation or change.
            if (list.CheckedItems.Count == 0)
                return;
            if (MessageBox.Show("Update " + list.CheckedItems.Count + " controller(s) to " + Info.FileName + "?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Every listed item writes its flag, so unchecking an item clears an earlier
            // selection. Ponds with no item keep their flags.
            foreach (ListViewItem item in list.Items)
            {
                UpdateInfo.TargetInfo t = Info.ProgramInfo[(int)item.Tag];
                t.Firmware = item.Checked;
                if (item.Checked)
                    t.updatestatus = "Waiting";
            }
            Info.UpdateSpeed = (UpdateInfo.Update_Speed)speed.SelectedIndex;
            // The progress values are zeroed before Go_Done, so the bars do not start from the
            // last run's values.
            Info.TotalPercent = 0;
            Info.LoadPercent = 0;
            Info.Go_Done = true;
        }

        private void ShowProgress()
        {
            bool running = Info.Go_Done;
            open.Enabled = !running;
            start.Enabled = !running;
            speed.Enabled = !running;
            // During a run the whole list is disabled, so the ticks cannot change until it ends.
            list.Enabled = !running;
            foreach (ListViewItem item in list.Items)
            {
                UpdateInfo.TargetInfo t = Info.ProgramInfo[(int)item.Tag];
                // The version is re-read on each tick, as well as the status.
                item.SubItems[2].Text = t.Version;
                item.SubItems[3].Text = t.UpdateStatus ?? "";
            }
            // Both bars are clamped to 0 through 100, because a ProgressBar throws when given a
            // value outside its range.
            unitProgress.Value = Math.Max(0, Math.Min(100, Info.LoadPercent));
            totalProgress.Value = Math.Max(0, Math.Min(100, Info.TotalPercent));
            target.Text = running ? "Updating " + Info.CurrentTarget : "Idle";
            times.Text = string.Format("Elapsed {0:hh\\:mm\\:ss}, average per unit {1:hh\\:mm\\:ss}", Info.ElapsedTime, Info.AveragePerUnit);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the timer ends its ticks together with the form.
            if (disposing)
                refresh.Dispose();
            base.Dispose(disposing);
        }
    }
}
