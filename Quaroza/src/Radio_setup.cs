using System;
using System.Drawing;
using System.Windows.Forms;
using Quaroza.Radio_Communication;

namespace Quaroza
{
    /// <summary>
    /// Reads the radio modem's AT registers through Radio.readradio, showing the progress of the
    /// reads (0 to 130) and then the values read.
    /// </summary>
    public class Radio_setup : Form
    {
        private Radio radio;
        private ProgressBar progressBar1;
        private ListView listSettings;
        private Button buttonRead;

        public Radio_setup(Radio radio)
        {
            this.radio = radio;
            Text = "Radio modem settings";
            ClientSize = new Size(320, 330);
            StartPosition = FormStartPosition.CenterParent;

            buttonRead = new Button { Text = "Read", Dock = DockStyle.Bottom };
            buttonRead.Click += buttonRead_Click;
            progressBar1 = new ProgressBar { Dock = DockStyle.Bottom, Maximum = 130 };
            listSettings = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            listSettings.Columns.Add("Setting", 150);
            listSettings.Columns.Add("Value", 150);
            Controls.Add(listSettings);
            Controls.Add(progressBar1);
            Controls.Add(buttonRead);
        }

        public void SetProgressBar(int value)
        {
            progressBar1.Value = Math.Max(0, Math.Min(progressBar1.Maximum, value));
            progressBar1.Refresh();
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            SetProgressBar(0);
            listSettings.Items.Clear();
            // readradio returns true when the modem did not enter command mode.
            if (radio.readradio(this))
            {
                Cursor = Cursors.Default;
                MessageBox.Show("The radio modem did not enter command mode.");
                return;
            }
            Radio.Modemsettings s = radio.Digisettings;
            AddSetting("API mode (ATAP)", s.API.ToString());
            AddSetting("Baud (ATBD)", s.Baud.ToString());
            AddSetting("RF baud (ATBR)", s.Rfbaud.ToString());
            AddSetting("Channel (ATHP)", s.channel.ToString());
            AddSetting("Vendor ID (ATID)", s.VID.ToString("X4"));
            AddSetting("RF mode (ATMD)", s.Rfmode.ToString());
            AddSetting("Address mask (ATMK)", s.MK.ToString("X4"));
            AddSetting("Transmit retries (ATMT)", s.MT.ToString());
            AddSetting("Address (ATMY)", s.MY.ToString("X4"));
            AddSetting("Power level (ATPL)", s.PL.ToString());
            AddSetting("Temperature (ATTP)", s.temp.ToString());
            AddSetting("Firmware (ATVR)", s.VR.ToString("X4"));
            Cursor = Cursors.Default;
        }

        private void AddSetting(string name, string value)
        {
            listSettings.Items.Add(new ListViewItem(new string[] { name, value }));
        }
    }
}
