using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Alert system test: raises each kind of notice the program uses so the operator can check
    /// that it is seen and heard: the pop-up alert, the message window, the high and low alarm
    /// sounds, and a test message to the Sentinel recipients.
    /// </summary>
    public class MessageTest : Form
    {
        private Home MP;
        // The test sounds play on this form's own player, as Messaging's tone tests play on
        // theirs: the alarm process stops its player whenever no alarm wants a tone.
        private readonly System.Media.SoundPlayer player = new System.Media.SoundPlayer();

        public MessageTest(Home mp)
        {
            MP = mp;
            Text = "Alert system test";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            AddButton(panel, "Pop-up alert", (s, e) => MP.AppendPopUpMessage("Test", "Alert system test pop-up", "", true));
            AddButton(panel, "Message window", (s, e) => MP.AppendMessage("Test", "Alert system test message " + DateTime.Now.ToString("T"), "", false));
            AddButton(panel, "High alarm sound", (s, e) => Play(MP.SoundTestHigh));
            AddButton(panel, "Low alarm sound", (s, e) => Play(MP.SoundTestLow));
            AddButton(panel, "Stop sound", (s, e) => player.Stop());
            AddButton(panel, "Sentinel test message", Sentinel_Click);
            AddButton(panel, "Close", (s, e) => Close());
            Controls.Add(panel);
        }

        private static void AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            var button = new Button { Text = text, Width = 180 };
            button.Click += click;
            panel.Controls.Add(button);
        }

        private void Play(string sound)
        {
            player.Stop();
            player.SoundLocation = sound;
            player.Play();
        }

        private void Sentinel_Click(object sender, EventArgs e)
        {
            MP.AlarmsProccess.InsertSentinelMessage("Alert system test " + DateTime.Now.ToString("g"));
            MessageBox.Show("The test message goes out with the next Sentinel mailing.");
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            player.Stop();
            base.OnFormClosed(e);
        }
    }
}
