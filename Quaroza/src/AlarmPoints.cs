/*
 * Edits the Alarm group of AwConfig in a dialog. LoadValues copies the stored values into the
 * controls under the group's ThreadLock, and OK copies them back under the same lock, saves the
 * configuration and closes with DialogResult.OK. Cancel closes without touching AwConfig. The
 * constructor fills in no values, so LoadValues has to be called before the dialog is shown.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// The computer-side alarm settings that My_Alarms reads each minute: how long a pond may go
    /// unpolled or without service, how long DO alarms hold before they reset, the seine mode
    /// warnings and the computer battery level that raises a power alarm.
    /// </summary>
    public class AlarmPoints : Form
    {
        private readonly Home MP;
        /// <summary>
        /// The limits bound what can be entered: the poll timeout runs from 1 to 1440 minutes (one
        /// day) and the service timeout from 1 to 10080 (seven days). Both resets run from 0 to
        /// 1440, and the battery level from 0 to 100 percent.
        /// </summary>
        private readonly NumericUpDown pollTimeout = ScreenParts.Number(1, 1440, 0);
        private readonly NumericUpDown maintTimeout = ScreenParts.Number(1, 10080, 0);
        private readonly NumericUpDown resetMinutes = ScreenParts.Number(0, 1440, 0);
        private readonly NumericUpDown resetMinutesIldo = ScreenParts.Number(0, 1440, 0);
        private readonly NumericUpDown batteryLevel = ScreenParts.Number(0, 100, 0);
        private readonly CheckBox[] seineWarnings = new CheckBox[3];

        public AlarmPoints(Home mp)
        {
            MP = mp;
            Button ok = ScreenParts.Button("OK", OK_Click);
            Button cancel = ScreenParts.Button("Cancel", null);
            cancel.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "Alarm setpoints", 520, 300, ok, cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            // Only three checkboxes exist, although SeineWarningEnables holds four flags. The
            // fourth flag is neither shown nor written here and keeps its stored value.
            string[] warnings = { "Seine mode: warn on communication loss", "Seine mode: warn on service timeout", "Seine mode: warn after 8 hours on" };
            for (int i = 0; i < 3; i++)
                seineWarnings[i] = new CheckBox { Text = warnings[i], AutoSize = true };

            ScreenParts.Row(table, "No poll alarm after (minutes)", pollTimeout);
            ScreenParts.Row(table, "Service alarm after (minutes)", maintTimeout);
            ScreenParts.Row(table, "Low DO alarm reset (minutes)", resetMinutes);
            ScreenParts.Row(table, "Int. low DO alarm reset (minutes)", resetMinutesIldo);
            ScreenParts.Row(table, "Computer battery alarm (%)", batteryLevel);
            for (int i = 0; i < 3; i++)
                ScreenParts.Row(table, "", seineWarnings[i]);
        }

        public void LoadValues()
        {
            // Holding the group lock means the six values are read as one set. They are not taken
            // partly before and partly after another thread's update made under the same lock.
            lock (AwConfig.Alarm.ThreadLock)
            {
                ScreenParts.Set(pollTimeout, AwConfig.Alarm.Poll_Timeout);
                ScreenParts.Set(maintTimeout, AwConfig.Alarm.Maint_Timeout);
                ScreenParts.Set(resetMinutes, AwConfig.Alarm.MinutesBeforeReset);
                ScreenParts.Set(resetMinutesIldo, AwConfig.Alarm.MinutesBeforeResetILDO);
                ScreenParts.Set(batteryLevel, AwConfig.Alarm.BatteryAlarmLevel);
                for (int i = 0; i < 3; i++)
                    seineWarnings[i].Checked = AwConfig.Alarm.SeineWarningEnables[i];
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            lock (AwConfig.Alarm.ThreadLock)
            {
                AwConfig.Alarm.Poll_Timeout = (int)pollTimeout.Value;
                AwConfig.Alarm.Maint_Timeout = (int)maintTimeout.Value;
                AwConfig.Alarm.MinutesBeforeReset = (int)resetMinutes.Value;
                AwConfig.Alarm.MinutesBeforeResetILDO = (int)resetMinutesIldo.Value;
                AwConfig.Alarm.BatteryAlarmLevel = (int)batteryLevel.Value;
                for (int i = 0; i < 3; i++)
                    AwConfig.Alarm.SeineWarningEnables[i] = seineWarnings[i].Checked;
            }
            // The save runs after the lock is released, so the group lock is not held while
            // saving. Setting DialogResult then closes the dialog when it is shown modally.
            MP.Saveconfiguration();
            DialogResult = DialogResult.OK;
        }
    }
}
