/*
 * First-run choice dialog: each button records the user's pick in the public Wizard, Import and
 * FileName fields and closes the form, so the caller reads these fields after it closes. Closing
 * without a button leaves all three at their defaults.
 */
#pragma warning disable 1591

using System.Windows.Forms;

namespace Quaroza
{
    public partial class PreSetup : DevExpress.XtraEditors.XtraForm
    {
        public bool Wizard = false;
        public bool Import = false;
        public string FileName = "";

        public PreSetup()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Wizard = false;
            this.Close();
        }

        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            this.Wizard = true;
            this.Close();
        }

        private void PreSetup_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Help.ShowHelp(new Control(), MyHelp.Location(), HelpNavigator.TopicId, "2125");
            // Cancelling the event keeps the form from entering its help-cursor mode after the
            // topic opens.
            e.Cancel = true;
        }

        private void simpleButton3_Click(object sender, System.EventArgs e)
        {
            this.Wizard = false;
            this.Import = false;
            OpenFileDialog of = new OpenFileDialog();
            of.FileName = "QuarozaConfiguration";
            of.Filter = "Configuration (*.ini)|*.ini";
            // On cancel the form stays open with Wizard and Import both false, so the user can
            // choose again.
            if (of.ShowDialog() == DialogResult.Cancel)
                return;
            this.Import = true;
            this.FileName = of.FileName;
            this.Close();
        }
    }
}
