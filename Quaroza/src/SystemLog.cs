/*
 * Reads one SysLog block from the pond chosen by id and lists each entry with its time stamp. When
 * the radio read fails, GetInformation shows the error text and returns false, so the caller can
 * skip showing the form.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// The system log of an older controller: the 20 time-stamped entries of ZALNENO.SysLog,
    /// read over the radio in one go.
    /// </summary>
    public class SystemLog : Form
    {
        private readonly Home MP;
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public SystemLog(Home mp)
        {
            MP = mp;
            Button close = ScreenParts.Button("Close", null);
            close.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "System log", 480, 420, close);
            CancelButton = close;
            FormBorderStyle = FormBorderStyle.Sizable;
            table.Controls.Add(list);
            list.Columns.Add("Time", 150);
            list.Columns.Add("Entry", 280);
        }

        public bool GetInformation(int id)
        {
            // Only the pond name is read under the pond's lock; the radio read runs outside it.
            lock (MP.Datalock[id])
                Text = MP.PondConfig.Pond[id].Name + " system log";
            Wireless.WriteInfo info = ScreenParts.Radio(MP, () => MP.CommsProcess.Read26x0<ZALNENO.SysLog>(id));
            if (!info.Result)
            {
                MessageBox.Show(info.Info);
                return false;
            }
            // The log is disposed once all its entries have been copied into the list.
            using (ZALNENO.SysLog log = (ZALNENO.SysLog)info.data)
            {
                for (int i = 0; i < log.Length; i++)
                {
                    string time;
                    // A time that cannot be read or formatted shows as "-", so one bad entry does
                    // not stop the list.
                    try { time = log.ReadTime(i).ToString("g"); }
                    catch { time = "-"; }
                    list.Items.Add(new ListViewItem(new[] { time, log.ReadLog(i) }));
                }
            }
            return true;
        }
    }
}
