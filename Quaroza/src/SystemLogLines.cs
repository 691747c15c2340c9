using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// The line-based system log of newer controllers (Wireless.sysLogLines). It opens with the
    /// newest lines and "More" reads further back, one line per radio request.
    /// </summary>
    public class SystemLogLines : Form
    {
        private const int LinesPerRead = 20;
        private readonly Home MP;
        private readonly int CurrentID;
        private bool first = true;
        private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new System.Drawing.Font("Courier New", 9F) };

        public SystemLogLines(Home mp, int id)
        {
            MP = mp;
            CurrentID = id;
            Button more = ScreenParts.Button("More", (s, e) => ReadLines());
            Button close = ScreenParts.Button("Close", null);
            close.DialogResult = DialogResult.Cancel;
            TableLayoutPanel table = ScreenParts.Dialog(this, "System log", 560, 460, more, close);
            CancelButton = close;
            FormBorderStyle = FormBorderStyle.Sizable;
            table.Controls.Add(text);
            lock (MP.Datalock[id])
                Text = MP.PondConfig.Pond[id].Name + " system log";
            Shown += (s, e) => ReadLines();
        }

        /// <summary>
        /// The first request starts at the newest line (parameter 0) and each later one continues
        /// further back (parameter 1), so older lines go above the ones shown.
        /// </summary>
        private void ReadLines()
        {
            string older = "";
            Wireless.WriteInfo info = ScreenParts.Radio(MP, () =>
            {
                Wireless.WriteInfo line = null;
                for (int i = 0; i < LinesPerRead; i++)
                {
                    line = MP.CommsProcess.Read26x0<Wireless.sysLogLines>(CurrentID, first ? 0 : 1, 1);
                    if (!line.Result)
                        break;
                    first = false;
                    string log = ((Wireless.sysLogLines)line.data).log.TrimEnd('\0', '\r', '\n');
                    if (log.Length == 0)
                        break;
                    older = log + "\r\n" + older;
                }
                return line;
            });
            if (!info.Result)
                MessageBox.Show(info.Info);
            text.Text = older + text.Text;
        }
    }
}
