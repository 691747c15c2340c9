using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Small window shown while a radio job runs. The callers run the job on the UI thread, so
    /// every change repaints at once instead of waiting for the message loop; ShowSuccess and
    /// ShowError hold the result on screen briefly before the caller disposes the window.
    /// </summary>
    public class WriteProgress : Form
    {
        private Label Message = new Label();
        private ProgressBar Bar = new ProgressBar();

        public WriteProgress()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(280, 70);
            Text = "Radio";

            Message.Dock = DockStyle.Top;
            Message.Height = 34;
            Message.TextAlign = ContentAlignment.MiddleCenter;
            Bar.Dock = DockStyle.Bottom;
            Bar.Height = 20;
            Controls.Add(Message);
            Controls.Add(Bar);
        }

        public void StartRadio()
        {
            Message.Text = "Communicating with the controller...";
            Message.ForeColor = SystemColors.ControlText;
            Bar.Style = ProgressBarStyle.Marquee;
            Repaint();
        }

        /// <summary>Places this window over the middle of the given form.</summary>
        public void SetCenter(Form parent)
        {
            if (parent == null || parent.IsDisposed)
            {
                StartPosition = FormStartPosition.CenterScreen;
                return;
            }
            Location = new Point(parent.Left + (parent.Width - Width) / 2, parent.Top + (parent.Height - Height) / 2);
        }

        public void ShowSuccess()
        {
            ShowResult("Done", Color.Green, 500);
        }

        public void ShowError()
        {
            ShowResult("The controller did not answer", Color.Red, 1500);
        }

        private void ShowResult(string text, Color color, int holdMs)
        {
            Bar.Style = ProgressBarStyle.Blocks;
            Bar.Value = Bar.Maximum;
            Message.Text = text;
            Message.ForeColor = color;
            Repaint();
            if (Visible)
                Thread.Sleep(holdMs);
        }

        private void Repaint()
        {
            if (Visible)
                Refresh();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            Repaint();
        }
    }
}
