/*
 * Shows one pond's buoy limits in a LimitsEditor, read from the box by GetInformation or Refresh.
 * On Write it stores the edits into Settings, sends them, then reads them back to check that the
 * box kept them.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Reads one 2620 controller's buoy limits (ZALNENO.Limits) over the radio and writes them
    /// back after editing.
    /// </summary>
    public class LimitsResets : Form
    {
        private readonly Home MP;
        private int CurrentID;
        private ZALNENO.Limits Settings;
        private readonly LimitsEditor editor = new LimitsEditor();

        public LimitsResets(Home mp)
        {
            MP = mp;
            Button write = ScreenParts.Button("Write", Write_Click);
            Button refresh = ScreenParts.Button("Refresh", Refresh_Click);
            Button close = ScreenParts.Button("Close", null);
            close.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "Limits & Resets", 420, 390, write, refresh, close);
            CancelButton = close;
            table.Controls.Add(editor);
        }

        public bool GetInformation(int id)
        {
            // Set before ReadLimits, because its radio call reads CurrentID.
            CurrentID = id;
            lock (MP.Datalock[id])
                Text = MP.PondConfig.Pond[id].Name + " Limits & Resets";
            return ReadLimits();
        }

        private bool ReadLimits()
        {
            Wireless.WriteInfo info = ScreenParts.Radio(MP, () => MP.CommsProcess.Read26x0<ZALNENO.Limits>(CurrentID));
            // On failure the message is shown, and Settings and the editor keep their last
            // contents.
            if (!info.Result)
            {
                MessageBox.Show(info.Info);
                return false;
            }
            Settings = (ZALNENO.Limits)info.data;
            editor.ShowLimits(Settings);
            return true;
        }

        private void Write_Click(object sender, EventArgs e)
        {
            // The edits are copied into the record last read, and that record is what is sent.
            editor.StoreLimits(Settings);
            Wireless.WriteInfo info = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0(CurrentID, Settings));
            if (!info.Result)
            {
                MessageBox.Show(info.Info);
                return;
            }
            // The write fills in the CRC, so the read-back must carry the same one.
            ZALNENO.Limits written = Settings;
            // ReadLimits puts the box's current values in Settings and the editor. The warning
            // shows only when that read succeeds and differs from what was sent; a failed read
            // shows its own message instead.
            if (ReadLimits() && !Settings.IsEqualTo(written))
                MessageBox.Show("Box did not accept all limits.");
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            ReadLimits();
        }
    }
}
