using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// About box: program version, computer ID and the licence state. Home fills the three
    /// licence labels. With AutoClose set, the box closes as soon as it loses focus.
    /// </summary>
    public class HelpAbout : Form
    {
        /// <summary>
        /// Public so Home can fill in the licence text before showing the box.
        /// </summary>
        public Label labelRegisteredTo = new Label();
        public Label Expiration = new Label();
        public Label IVR = new Label();
        public bool AutoClose;

        public HelpAbout()
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            var title = new Label { Text = Application.ProductName, AutoSize = true, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            var version = new Label { Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version, AutoSize = true };
            string id;
            // If the computer ID cannot be computed, the box still opens and shows "unknown".
            try
            {
                id = ComputerID.ToHex(ComputerID.ComputeID);
            }
            catch
            {
                id = "unknown";
            }
            var computer = new Label { Text = "Computer ID " + id, AutoSize = true };
            labelRegisteredTo.AutoSize = true;
            Expiration.AutoSize = true;
            IVR.AutoSize = true;
            var ok = new Button { Text = "OK" };
            ok.Click += (s, e) => Close();
            panel.Controls.AddRange(new Control[] { title, version, computer, labelRegisteredTo, Expiration, IVR, ok });
            Controls.Add(panel);
            // Enter also presses OK and closes the box.
            AcceptButton = ok;
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // With AutoClose set, clicking elsewhere closes the box. Otherwise it stays open until
            // OK or the close box.
            if (AutoClose)
                Close();
        }
    }
}
