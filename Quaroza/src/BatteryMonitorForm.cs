/*
 * Displays the live power reading from SystemInformation.PowerStatus and edits the shared battery
 * alarm threshold. The constructor builds the dialog, copies AwConfig.Alarm.BatteryAlarmLevel into
 * the spinner under AwConfig.Alarm.ThreadLock, draws once and then starts a two-second UI timer
 * that redraws through ShowPower. OK writes the spinner back under the same lock and saves the
 * configuration, and disposing the form disposes the timer.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Shows the computer's power state, refreshed every two seconds, and the battery level at
    /// which IVR and My_Alarms send the "computer battery low" alarm.
    /// </summary>
    public class BatteryMonitorForm : Form
    {
        private readonly Home MP;
        private readonly Label powerLine = ScreenParts.Label("");
        private readonly Label charge = ScreenParts.Label("");
        private readonly Label remaining = ScreenParts.Label("");
        private readonly ProgressBar level = new ProgressBar { Width = 200 };
        private readonly NumericUpDown alarmLevel = ScreenParts.Number(0, 100, 0);
        private readonly Timer refresh = new Timer { Interval = 2000 };

        public BatteryMonitorForm(Home mp)
        {
            MP = mp;
            Button ok = ScreenParts.Button("OK", OK_Click);
            Button cancel = ScreenParts.Button("Cancel", null);
            cancel.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "Power Status", 380, 200, ok, cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ScreenParts.Row(table, "Power line", powerLine);
            ScreenParts.Row(table, "Battery", level);
            ScreenParts.Row(table, "Charge", charge);
            ScreenParts.Row(table, "Time left", remaining);
            ScreenParts.Row(table, "Alarm below (%)", alarmLevel);

            lock (AwConfig.Alarm.ThreadLock)
                ScreenParts.Set(alarmLevel, AwConfig.Alarm.BatteryAlarmLevel);
            refresh.Tick += (s, e) => ShowPower();
            // Drawn once before the timer starts, so the labels are filled on first show rather
            // than two seconds later.
            ShowPower();
            refresh.Start();
        }

        private void ShowPower()
        {
            PowerStatus status;
            try { status = SystemInformation.PowerStatus; }
            catch (NotImplementedException)
            {
                // Mono reports no power state on X11.
                powerLine.Text = charge.Text = remaining.Text = "Unknown";
                // Stopping the timer means the unsupported reading is tried once, not every two
                // seconds, for as long as the form stays open.
                refresh.Stop();
                return;
            }
            powerLine.Text = status.PowerLineStatus.ToString();
            // BatteryLifePercent is a fraction, so 0.734 becomes 73; the cast truncates rather
            // than rounds.
            int percent = (int)(status.BatteryLifePercent * 100);
            // Clamped to 0–100 because ProgressBar.Value throws outside its default Minimum and
            // Maximum, while the charge text below still shows the unclamped percent.
            level.Value = Math.Max(0, Math.Min(100, percent));
            charge.Text = status.BatteryChargeStatus.HasFlag(BatteryChargeStatus.NoSystemBattery)
                ? "No battery" : percent + " % (" + status.BatteryChargeStatus + ")";
            // A negative remaining time means the system gives no estimate; otherwise 5400 seconds
            // shows as 01:30:00.
            remaining.Text = status.BatteryLifeRemaining < 0 ? "Unknown" : TimeSpan.FromSeconds(status.BatteryLifeRemaining).ToString();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            lock (AwConfig.Alarm.ThreadLock)
                AwConfig.Alarm.BatteryAlarmLevel = (int)alarmLevel.Value;
            // Saved after the lock is released, so the alarm side waits on the lock only for the
            // assignment.
            MP.Saveconfiguration();
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                refresh.Dispose();
            base.Dispose(disposing);
        }
    }
}
