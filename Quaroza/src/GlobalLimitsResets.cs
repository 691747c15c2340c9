using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Copies one set of buoy limits (ZALNENO.Limits) to many controllers: the limits are read
    /// from the chosen pond, edited, then written to every ticked pond over the radio.
    /// </summary>
    public class GlobalLimitsResets : Form
    {
        private readonly Home MP;
        private readonly ComboBox source = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly CheckedListBox targets = new CheckedListBox { Width = 200, Height = 260, CheckOnClick = true };
        private readonly LimitsEditor editor = new LimitsEditor();
        /// <summary>
        /// Maps a row index to a pond id. Source and targets are filled in the same order, so one
        /// index serves both lists.
        /// </summary>
        private readonly List<int> ponds = new List<int>();
        private ZALNENO.Limits Settings;

        public GlobalLimitsResets(Home mp)
        {
            MP = mp;
            Button read = ScreenParts.Button("Read", Read_Click);
            Button write = ScreenParts.Button("Write to ticked", Write_Click);
            Button close = ScreenParts.Button("Close", null);
            close.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "Global Settings", 660, 420, read, write, close);
            CancelButton = close;

            for (int i = 0; i < 50; i++)
            {
                lock (MP.Datalock[i])
                {
                    // Disabled ponds and harvest buoys are left out of both lists. Ponds in
                    // service start ticked.
                    if (!MP.PondConfig.Pond[i].Enabled || MP.PondConfig.Pond[i].HarvestBuoy)
                        continue;
                    ponds.Add(i);
                    source.Items.Add(MP.PondConfig.Pond[i].Name);
                    targets.Items.Add(MP.PondConfig.Pond[i].Name, MP.PondConfig.Pond[i].InService);
                }
            }
            if (source.Items.Count > 0)
                source.SelectedIndex = 0;

            FlowLayoutPanel left = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            left.Controls.Add(ScreenParts.Label("Read from"));
            left.Controls.Add(source);
            left.Controls.Add(ScreenParts.Label("Write to"));
            left.Controls.Add(targets);
            table.ColumnCount = 2;
            table.Controls.Add(left, 0, 0);
            table.Controls.Add(editor, 1, 0);
        }

        private void Read_Click(object sender, EventArgs e)
        {
            if (source.SelectedIndex < 0)
                return;
            int id = ponds[source.SelectedIndex];
            Wireless.WriteInfo info = ScreenParts.Radio(MP, () => MP.CommsProcess.Read26x0<ZALNENO.Limits>(id));
            // On a failed read, Settings keeps the last good read, or stays null if there was
            // none.
            if (!info.Result)
            {
                MessageBox.Show(info.Info);
                return;
            }
            Settings = (ZALNENO.Limits)info.data;
            editor.ShowLimits(Settings);
        }

        private void Write_Click(object sender, EventArgs e)
        {
            if (Settings == null)
            {
                MessageBox.Show("Read the limits from a pond first.");
                return;
            }
            // With nothing ticked, nothing is written and no message is shown.
            if (targets.CheckedIndices.Count == 0)
                return;
            // The editor's values go into the one Settings object. It is then sent unchanged to
            // every ticked pond, including the source pond if it is ticked.
            editor.StoreLimits(Settings);
            StringBuilder results = new StringBuilder();
            foreach (int index in targets.CheckedIndices)
            {
                int id = ponds[index];
                Wireless.WriteInfo info = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0(id, Settings));
                // A failed write is reported on its line, and the loop carries on with the next
                // pond.
                results.AppendLine(targets.Items[index] + "\t" + (info.Result ? "OK" : info.Info));
            }
            MessageBox.Show(results.ToString(), "Global settings results");
        }
    }
}
