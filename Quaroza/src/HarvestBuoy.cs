using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// A harvest buoy only sends heartbeats, so its alarms are judged on this computer (My_Alarms)
    /// against the pond's own low DO, intermittent low DO and re-alarm points. This screen shows
    /// the last heartbeat and edits those points.
    /// </summary>
    public class HarvestBuoy : Form
    {
        private readonly Home MP;
        /// <summary>
        /// Set by LoadData. OK_Click saves to this pond, so LoadData must run before the form is
        /// shown.
        /// </summary>
        private int CurrentID;
        private readonly Label lastHeard = ScreenParts.Label("");
        private readonly Label doValue = ScreenParts.Label("");
        private readonly Label temperature = ScreenParts.Label("");
        private readonly Label calTemperature = ScreenParts.Label("");
        private readonly Label battery = ScreenParts.Label("");
        private readonly Label rssi = ScreenParts.Label("");
        private readonly Label firmware = ScreenParts.Label("");
        private readonly CheckBox inService = new CheckBox { Text = "In service", AutoSize = true };
        private readonly NumericUpDown lowDo = ScreenParts.Number(0, 20, 1);
        private readonly NumericUpDown intLowDo = ScreenParts.Number(0, 20, 1);
        private readonly NumericUpDown reAlarm = ScreenParts.Number(0, 20, 1);

        public HarvestBuoy(Home mp)
        {
            MP = mp;
            Button ok = ScreenParts.Button("OK", OK_Click);
            Button cancel = ScreenParts.Button("Cancel", null);
            cancel.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "Harvest buoy", 360, 360, ok, cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ScreenParts.Row(table, "Last heard", lastHeard);
            ScreenParts.Row(table, "DO", doValue);
            ScreenParts.Row(table, "Temperature", temperature);
            ScreenParts.Row(table, "Calibration temperature", calTemperature);
            ScreenParts.Row(table, "Battery", battery);
            ScreenParts.Row(table, "Signal (RSSI)", rssi);
            ScreenParts.Row(table, "Firmware", firmware);
            ScreenParts.Row(table, "", inService);
            ScreenParts.Row(table, "Low DO alarm (ppm)", lowDo);
            ScreenParts.Row(table, "Int. low DO alarm (ppm)", intLowDo);
            ScreenParts.Row(table, "Re-alarm at (ppm, 0 = off)", reAlarm);
        }

        public void LoadData(int id)
        {
            CurrentID = id;
            lock (MP.Datalock[id])
            {
                Text = MP.PondConfig.Pond[id].Name + " harvest buoy";
                DateTime last = MP.My_info.Pond[id].LastPoll;
                // A default DateTime has year 1, so any time before 2001 is treated as no
                // heartbeat yet.
                lastHeard.Text = last.Year < 2001 ? "never" : last.ToString("g");
                // DO values are tenths of a ppm and temperatures tenths of a degree Celsius.
                doValue.Text = (MP.My_info.Pond[id].get_DO(0) / 10.0).ToString("0.0") + " ppm";
                temperature.Text = ScreenParts.Temperature(MP.My_info.Pond[id].get_Temp(0));
                calTemperature.Text = ScreenParts.Temperature(MP.My_info.Pond[id].HarvestCalWT);
                battery.Text = MP.My_info.Pond[id].HarvestBattery.ToString();
                rssi.Text = MP.My_info.Pond[id].RSSI.ToString();
                firmware.Text = MP.My_info.Pond[id].FirmWare.ToString();
                inService.Checked = MP.PondConfig.Pond[id].InService;
                // Alarm points are stored in tenths of a ppm, so 35 shows as 3.5.
                ScreenParts.Set(lowDo, MP.PondConfig.Pond[id].LowDoAlarm / 10m);
                ScreenParts.Set(intLowDo, MP.PondConfig.Pond[id].IntLowDoAlarm / 10m);
                // Only re-alarm point 0 is edited here.
                ScreenParts.Set(reAlarm, MP.PondConfig.Pond[id].get_ReAlarmPoint(0) / 10m);
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // This is the same per-pond lock LoadData takes, so a reader holding it never sees a
            // half-updated pond.
            lock (MP.Datalock[CurrentID])
            {
                MP.PondConfig.Pond[CurrentID].InService = inService.Checked;
                // Converts back to tenths: 3.5 ppm is stored as 35, and the cast drops any finer
                // fraction.
                MP.PondConfig.Pond[CurrentID].LowDoAlarm = (int)(lowDo.Value * 10m);
                MP.PondConfig.Pond[CurrentID].IntLowDoAlarm = (int)(intLowDo.Value * 10m);
                MP.PondConfig.Pond[CurrentID].set_ReAlarmPoint(0, (int)(reAlarm.Value * 10m));
            }
            // Saved after the lock is released. Setting DialogResult closes the form.
            MP.Saveponds();
            DialogResult = DialogResult.OK;
        }
    }
}
