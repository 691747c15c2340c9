using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Radio traffic view. StartTrace turns on packet reporting in the radio (Radio.DebugPacket);
    /// the radio thread then hands each packet text to SetTraffic, which queues it, and a UI
    /// timer moves the queue into the list. Closing the window stops the trace. Home makes one
    /// instance and reuses it.
    /// </summary>
    public class DiagForm : Form
    {
        const int MaxLines = 2000;

        private Home MP;
        private ListBox Traffic = new ListBox();
        private Timer Drain = new Timer();
        private Queue<string> Pending = new Queue<string>();
        private object PendingLock = new object();
        private volatile bool Tracing;

        public DiagForm(Home mp)
        {
            MP = mp;
            Text = "Diagnostics - radio traffic";
            Size = new System.Drawing.Size(700, 450);
            StartPosition = FormStartPosition.CenterParent;

            Traffic.Dock = DockStyle.Fill;
            Traffic.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f);
            Traffic.HorizontalScrollbar = true;
            Traffic.IntegralHeight = false;

            var clear = new Button { Text = "Clear", AutoSize = true };
            clear.Click += (s, e) => Traffic.Items.Clear();
            var copy = new Button { Text = "Copy", AutoSize = true };
            copy.Click += Copy_Click;
            var close = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(close);
            buttons.Controls.Add(copy);
            buttons.Controls.Add(clear);
            Controls.Add(Traffic);
            Controls.Add(buttons);
            CancelButton = close;

            Drain.Interval = 200;
            Drain.Tick += Drain_Tick;
        }

        /// <summary>Clears the view and starts reporting radio traffic to it.</summary>
        public void StartTrace()
        {
            lock (PendingLock)
                Pending.Clear();
            Traffic.Items.Clear();
            Tracing = true;
            MP.Digi.DebugPacket = true;
            Drain.Start();
        }

        /// <summary>Called from the radio thread; the text is shown only while a trace runs.</summary>
        public void SetTraffic(string text)
        {
            if (!Tracing)
                return;
            lock (PendingLock)
            {
                Pending.Enqueue(DateTime.Now.ToString("HH:mm:ss.fff ") + text);
                while (Pending.Count > MaxLines)
                    Pending.Dequeue();
            }
        }

        private void Drain_Tick(object sender, EventArgs e)
        {
            string[] lines;
            lock (PendingLock)
            {
                if (Pending.Count == 0)
                    return;
                lines = Pending.ToArray();
                Pending.Clear();
            }
            Traffic.BeginUpdate();
            Traffic.Items.AddRange(lines);
            while (Traffic.Items.Count > MaxLines)
                Traffic.Items.RemoveAt(0);
            Traffic.EndUpdate();
            Traffic.TopIndex = Traffic.Items.Count - 1;
        }

        private void Copy_Click(object sender, EventArgs e)
        {
            var text = new System.Text.StringBuilder();
            foreach (object line in Traffic.Items)
                text.AppendLine(line.ToString());
            if (text.Length > 0)
                Clipboard.SetText(text.ToString());
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Tracing = false;
            MP.Digi.DebugPacket = false;
            Drain.Stop();
            base.OnFormClosed(e);
        }
    }
}
