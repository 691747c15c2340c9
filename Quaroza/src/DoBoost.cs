using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Raises the DO set points of every controller by a boost for a number of hours. The boost
    /// goes out with each status poll (Wireless.Poll) while UseDoBoost is set, and My_Alarms
    /// clears UseDoBoost once BoostExpiration has passed.
    /// </summary>
    public class DoBoost : Form
    {
        private readonly Home MP;
        private readonly CheckBox useBoost = new CheckBox { Text = "Boost on", AutoSize = true };
        private readonly NumericUpDown boost = ScreenParts.Number(0.1m, 10m, 1);
        private readonly NumericUpDown hours = ScreenParts.Number(1, 72, 0);
        private readonly Label expires = ScreenParts.Label("");

        public DoBoost(Home mp)
        {
            MP = mp;
            Button ok = ScreenParts.Button("OK", OK_Click);
            Button cancel = ScreenParts.Button("Cancel", null);
            cancel.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "DO Boost", 340, 190, ok, cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ScreenParts.Row(table, "", useBoost);
            ScreenParts.Row(table, "Boost (ppm)", boost);
            ScreenParts.Row(table, "For (hours)", hours);
            ScreenParts.Row(table, "Current boost ends", expires);
        }

        public void SetValues()
        {
            lock (AwConfig.Radio.ThreadLock)
            {
                useBoost.Checked = AwConfig.Radio.UseDoBoost;
                // DO_BOOST is kept in tenths of a ppm, as the controllers take it.
                ScreenParts.Set(boost, AwConfig.Radio.DO_BOOST / 10m);
                expires.Text = AwConfig.Radio.UseDoBoost ? AwConfig.Radio.BoostExpiration.ToString("g") : "off";
                if (AwConfig.Radio.UseDoBoost && AwConfig.Radio.BoostExpiration > DateTime.Now)
                    ScreenParts.Set(hours, (decimal)Math.Ceiling((AwConfig.Radio.BoostExpiration - DateTime.Now).TotalHours));
                else
                    ScreenParts.Set(hours, 8);
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            lock (AwConfig.Radio.ThreadLock)
            {
                AwConfig.Radio.UseDoBoost = useBoost.Checked;
                AwConfig.Radio.DO_BOOST = (int)(boost.Value * 10m);
                if (useBoost.Checked)
                    AwConfig.Radio.BoostExpiration = DateTime.Now.AddHours((double)hours.Value);
            }
            MP.Saveconfiguration();
            DialogResult = DialogResult.OK;
        }
    }
}
