/*
 * Lets the user edit the two watch contacts and the watch window held in AwConfig.Sentinel, as a
 * modal dialog. The constructor builds one set of controls per contact, lays them out in two
 * columns, and then copies the shared configuration into them while holding ThreadLock. OK_Click
 * copies every field back under the same lock and then closes with OK. Cancel closes without
 * writing anything.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// The two Sentinels: people called or mailed about alarms during a nightly watch window
    /// (StartMinute to EndMinute). Home saves the configuration after the dialog closes.
    /// </summary>
    public class Sentinel : Form
    {
        /// <summary>
        /// Index 0 of each array is the "Sentinel 1" column and index 1 is "Sentinel 2". The same
        /// index is used in AwConfig.Sentinel's arrays.
        /// </summary>
        private readonly TextBox[] nickName = new TextBox[2];
        private readonly TextBox[] phone = new TextBox[2];
        private readonly TextBox[] cid = new TextBox[2];
        private readonly TextBox[] emailTo = new TextBox[2];
        private readonly CheckBox[] emailEnabled = new CheckBox[2];
        private readonly CheckBox[] ivrEnabled = new CheckBox[2];
        /// <summary>
        /// These pickers are read and set only through ScreenParts.GetMinutes and SetMinutes, which
        /// map them to and from StartMinute and EndMinute.
        /// </summary>
        private readonly DateTimePicker start = ScreenParts.TimeOfDay();
        private readonly DateTimePicker end = ScreenParts.TimeOfDay();

        public Sentinel()
        {
            Button ok = ScreenParts.Button("OK", OK_Click);
            // Cancel has no click handler. Its DialogResult closes the dialog and leaves AwConfig
            // untouched, so any edits are discarded.
            Button cancel = ScreenParts.Button("Cancel", null);
            cancel.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "Sentinel", 520, 300, ok, cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // Every control must exist before the rows below add it to the table and before the
            // config values are loaded into it.
            for (int i = 0; i < 2; i++)
            {
                nickName[i] = new TextBox { Width = 170 };
                phone[i] = new TextBox { Width = 170 };
                cid[i] = new TextBox { Width = 170 };
                emailTo[i] = new TextBox { Width = 170 };
                emailEnabled[i] = new CheckBox { Text = "Mail", AutoSize = true };
                ivrEnabled[i] = new CheckBox { Text = "Call", AutoSize = true };
            }
            ScreenParts.Row(table, "", ScreenParts.Label("Sentinel 1"), ScreenParts.Label("Sentinel 2"));
            ScreenParts.Row(table, "Name", nickName[0], nickName[1]);
            ScreenParts.Row(table, "Phone", phone[0], phone[1]);
            ScreenParts.Row(table, "Caller ID", cid[0], cid[1]);
            ScreenParts.Row(table, "E-mail", emailTo[0], emailTo[1]);
            ScreenParts.Row(table, "Send", Pair(ivrEnabled[0], emailEnabled[0]), Pair(ivrEnabled[1], emailEnabled[1]));
            ScreenParts.Row(table, "Watch from", start);
            ScreenParts.Row(table, "Watch until", end);

            // Holding the shared lock means both contacts and the window are read as one
            // consistent set. Null strings become "" so each box shows text.
            lock (AwConfig.Sentinel.ThreadLock)
            {
                for (int i = 0; i < 2; i++)
                {
                    nickName[i].Text = AwConfig.Sentinel.NickName[i] ?? "";
                    phone[i].Text = AwConfig.Sentinel.Phone[i] ?? "";
                    cid[i].Text = AwConfig.Sentinel.CID[i] ?? "";
                    emailTo[i].Text = AwConfig.Sentinel.EmailTo[i] ?? "";
                    emailEnabled[i].Checked = AwConfig.Sentinel.EmailEnabled[i];
                    ivrEnabled[i].Checked = AwConfig.Sentinel.IVREnabled[i];
                }
                ScreenParts.SetMinutes(start, AwConfig.Sentinel.StartMinute);
                ScreenParts.SetMinutes(end, AwConfig.Sentinel.EndMinute);
            }
        }

        /// <summary>
        /// Places two controls side by side in one table cell with no margin, so the Call and Mail
        /// boxes share a column.
        /// </summary>
        private static FlowLayoutPanel Pair(Control a, Control b)
        {
            FlowLayoutPanel pair = new FlowLayoutPanel { AutoSize = true, Margin = new Padding(0) };
            pair.Controls.Add(a);
            pair.Controls.Add(b);
            return pair;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // The same lock as the load, so other readers never see a half-updated contact. Text
            // is stored as typed, with no validation.
            lock (AwConfig.Sentinel.ThreadLock)
            {
                for (int i = 0; i < 2; i++)
                {
                    AwConfig.Sentinel.NickName[i] = nickName[i].Text;
                    AwConfig.Sentinel.Phone[i] = phone[i].Text;
                    AwConfig.Sentinel.CID[i] = cid[i].Text;
                    AwConfig.Sentinel.EmailTo[i] = emailTo[i].Text;
                    AwConfig.Sentinel.EmailEnabled[i] = emailEnabled[i].Checked;
                    AwConfig.Sentinel.IVREnabled[i] = ivrEnabled[i].Checked;
                }
                AwConfig.Sentinel.StartMinute = ScreenParts.GetMinutes(start);
                AwConfig.Sentinel.EndMinute = ScreenParts.GetMinutes(end);
            }
            // Assigned only after the config is written, so the caller sees OK only once the new
            // values are in place.
            DialogResult = DialogResult.OK;
        }
    }
}
