using System;
using System.Threading;
using System.Windows.Forms;

namespace Quaroza.Program_Forms
{
    /// <summary>
    /// Real-time view of Home's worker threads: for each one whether it is alive, what its trace
    /// says now, how long since it kicked the watchdog, its recent trace history and its last
    /// exception. Refreshed every second; opened modeless from Diagnostics with Ctrl held.
    /// </summary>
    public class RTV : Form
    {
        private readonly Home MP;
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly System.Windows.Forms.Timer refresh = new System.Windows.Forms.Timer { Interval = 1000 };

        public RTV(Home mp)
        {
            MP = mp;
            Text = "Thread view";
            Font = new System.Drawing.Font("Tahoma", 9F);
            ClientSize = new System.Drawing.Size(900, 280);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(list);
            list.Columns.Add("Thread", 110);
            list.Columns.Add("Alive", 50);
            list.Columns.Add("Trace", 170);
            list.Columns.Add("Kick (s)", 60);
            list.Columns.Add("History", 300);
            list.Columns.Add("Exception", 200);
            refresh.Tick += (s, e) => ShowThreads();
            ShowThreads();
            refresh.Start();
        }

        private void ShowThreads()
        {
            list.BeginUpdate();
            list.Items.Clear();
            AddThread("User interface", null, MP.TraceMainUI);
            AddThread("Radio", MP.CommThread, MP.CommsProcess == null ? null : MP.CommsProcess.Trace);
            AddThread("Alarm", MP.AlarmThread, MP.AlarmsProccess == null ? null : MP.AlarmsProccess.Trace);
            AddThread("Voice", MP.IVRThread, MP.VoiceProcess == null ? null : MP.VoiceProcess.Trace);
            AddThread("Web voice", MP.WebIVRThread, MP.WebVoiceProcess == null ? null : MP.WebVoiceProcess.Trace);
            AddThread("Log", MP.LogThread, MP.LogProcess == null ? null : MP.LogProcess.TraceLog);
            AddThread("Log web", MP.LogWebThread, MP.LogProcess == null ? null : MP.LogProcess.TraceWeb);
            AddThread("Mqtt", MP.MqttThread, MP.MqttProccess == null ? null : MP.MqttProccess.Trace);
            AddThread("Service", MP.ServiceThread, MP.ServiceProcess == null ? null : MP.ServiceProcess.Trace);
            AddThread("Watchdog", MP.WatchThread, null);
            list.EndUpdate();
        }

        private void AddThread(string name, Thread thread, TraceItem trace)
        {
            string alive = thread == null ? "-" : thread.IsAlive ? "yes" : "no";
            if (trace == null)
            {
                list.Items.Add(new ListViewItem(new[] { name, alive, "", "", "", "" }));
                return;
            }
            int kick = (int)(DateTime.Now.ToUniversalTime() - trace.WatchDogTimer).TotalSeconds;
            list.Items.Add(new ListViewItem(new[] { name, alive, trace.Trace, kick.ToString(), trace.TraceHistory, trace.ExceptionTrace }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                refresh.Dispose();
            base.Dispose(disposing);
        }
    }
}
