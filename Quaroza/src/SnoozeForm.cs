/*
 * Base dialog with four recipient rows. Each row has a daily on/off with from and to times, and a
 * one-time on/off with from and to date-times. A subclass calls ShowSnoozes with its own arrays to
 * fill the rows, and overrides Store to call StoreSnoozes under its lock. OK checks the one-time
 * ranges, calls Store, saves the configuration and closes with OK. The arrays passed in must hold
 * at least four entries, one per row.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// One row per recipient: a daily snooze (a time window repeated every day) and a single
    /// snooze (one stretch between two dates). IVRsnooze and EmailSnooze pass in their own
    /// AwConfig arrays; My_Alarms, IVR and WebPhone read them back.
    /// </summary>
    public class SnoozeForm : Form
    {
        protected readonly Home MP;
        private readonly CheckBox[] dailyOn = new CheckBox[4];
        private readonly DateTimePicker[] dailyStart = new DateTimePicker[4];
        private readonly DateTimePicker[] dailyEnd = new DateTimePicker[4];
        private readonly CheckBox[] singleOn = new CheckBox[4];
        private readonly DateTimePicker[] singleStart = new DateTimePicker[4];
        private readonly DateTimePicker[] singleEnd = new DateTimePicker[4];
        private readonly Label[] names = new Label[4];

        protected SnoozeForm(Home mp, string title)
        {
            MP = mp;
            // Cancel gets no click handler; its DialogResult alone closes the dialog.
            Button ok = ScreenParts.Button("OK", OK_Click);
            Button cancel = ScreenParts.Button("Cancel", null);
            cancel.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, title, 640, 200, ok, cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            ScreenParts.Row(table, "Recipient", ScreenParts.Label("Daily"), ScreenParts.Label("From"), ScreenParts.Label("To"),
                ScreenParts.Label("Once"), ScreenParts.Label("From"), ScreenParts.Label("To"));
            for (int i = 0; i < 4; i++)
            {
                dailyOn[i] = new CheckBox { AutoSize = true };
                dailyStart[i] = ScreenParts.TimeOfDay();
                dailyEnd[i] = ScreenParts.TimeOfDay();
                singleOn[i] = new CheckBox { AutoSize = true };
                singleStart[i] = ScreenParts.DateAndTime();
                singleEnd[i] = ScreenParts.DateAndTime();
                ScreenParts.Row(table, "", dailyOn[i], dailyStart[i], dailyEnd[i], singleOn[i], singleStart[i], singleEnd[i]);
                // Keeps the caption label that Row placed in column 0 of the row just added, so
                // ShowSnoozes can put the recipient's name in it later.
                names[i] = (Label)table.GetControlFromPosition(0, table.RowCount - 1);
            }
        }

        protected void ShowSnoozes(string[] nickNames, _DailySnooze[] daily, _SingleSnooze[] single)
        {
            for (int i = 0; i < 4; i++)
            {
                // A missing or short nickname array, or an empty name, falls back to "Recipient
                // n", numbered from 1.
                string name = nickNames != null && i < nickNames.Length ? nickNames[i] : null;
                names[i].Text = string.IsNullOrEmpty(name) ? "Recipient " + (i + 1) : name;
                // A null entry is shown as a default snooze without changing the array.
                _DailySnooze d = daily[i] ?? new _DailySnooze();
                dailyOn[i].Checked = d.Enabled;
                ScreenParts.SetMinutes(dailyStart[i], d.StartMinute);
                ScreenParts.SetMinutes(dailyEnd[i], d.EndMinute);
                _SingleSnooze s = single[i] ?? new _SingleSnooze();
                singleOn[i].Checked = s.Enabled;
                // A single snooze that has run out is offered again from now.
                ScreenParts.SetDate(singleStart[i], s.Enabled ? s.StartSnooze : DateTime.Now);
                ScreenParts.SetDate(singleEnd[i], s.Enabled ? s.EndSnooze : DateTime.Now.AddHours(8));
            }
        }

        protected void StoreSnoozes(_DailySnooze[] daily, _SingleSnooze[] single)
        {
            for (int i = 0; i < 4; i++)
            {
                // Null slots are filled with new objects in the caller's array. The row values are
                // then copied into the existing entries through CopyIn rather than replacing them.
                if (daily[i] == null) daily[i] = new _DailySnooze();
                if (single[i] == null) single[i] = new _SingleSnooze();
                daily[i].CopyIn(new _DailySnooze(dailyOn[i].Checked, ScreenParts.GetMinutes(dailyStart[i]), ScreenParts.GetMinutes(dailyEnd[i])));
                single[i].CopyIn(new _SingleSnooze(singleOn[i].Checked, singleStart[i].Value, singleEnd[i].Value));
            }
        }

        /// <summary>Copies the rows into the settings; the subclass takes the right lock.</summary>
        protected virtual void Store() { }

        private void OK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 4; i++)
            {
                // Only enabled one-time snoozes are checked here, and daily windows are not
                // checked at all. The first row whose end is not after its start stops the save
                // and leaves the dialog open.
                if (singleOn[i].Checked && singleEnd[i].Value <= singleStart[i].Value)
                {
                    MessageBox.Show(this, names[i].Text + ": the snooze must end after it starts.");
                    return;
                }
            }
            // Store runs before Saveconfiguration so the saved settings include the rows; setting
            // DialogResult then closes the dialog.
            Store();
            MP.Saveconfiguration();
            DialogResult = DialogResult.OK;
        }
    }
}
