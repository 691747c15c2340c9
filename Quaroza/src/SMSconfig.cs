/*
 * Builds a DevExpress settings form that reads the alarm-call, web-page, MQTT and mail
 * configuration into its controls and shows live MQTT status and log text. The constructor stores
 * the Home form passed in and subscribes to its MQTT connection and log events. Those handlers may
 * be raised off the UI thread, so they re-run themselves on it through Invoke. UpdateAll fills the
 * controls from AwConfig under that class's thread locks, from the voice process's port and modem
 * state, and from per-pond settings under Home's per-pond locks, with IsLoading held true while it
 * runs. The two mail helpers build Rebex messages from the form's mail text boxes, and one of them
 * attaches the log file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Rebex.Net;
using Rebex.Mail;

namespace Quaroza
{
    public partial class SMSconfig : DevExpress.XtraEditors.XtraForm
    {
        private readonly Smtp _smtp;
        /// <summary>
        /// Set true on the first line of UpdateAll and false on its last, so it reads true while
        /// the controls are being filled from stored configuration rather than edited by the user.
        /// </summary>
        public bool IsLoading = false;
        VoiceCommands Say = new VoiceCommands();
        /// <summary>
        /// Holds the Home form handed to the constructor; its voice process, MQTT process, pond
        /// configuration and per-pond locks are read through this reference.
        /// </summary>
        private Home MP;
        private string Filestringlow = Application.StartupPath + @"\LowalertDemo.wav";
        private string Filestringhigh = Application.StartupPath + @"\HighalertDemo.wav";
        private System.Media.SoundPlayer myPlayer = new System.Media.SoundPlayer();
        private DevExpress.XtraEditors.SimpleButton[] OrderingButtons = new DevExpress.XtraEditors.SimpleButton[4];
        private System.IO.Ports.SerialPort SP = new System.IO.Ports.SerialPort();
        private string currentline = "";
        /// <summary>
        /// One slot per pond, indexed 0 to 49 to match the pond numbers used in UpdateAll; every
        /// slot gets a new object on each UpdateAll call, whether or not the pond is enabled.
        /// </summary>
        private PondPhoneSetup[] MySetup = new PondPhoneSetup[50];
        public List<SetStruct> AL = new List<SetStruct>();
        private ZALNENO._Descriptor SD = new ZALNENO._Descriptor(256);
        private Progress _progress;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl label13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl label15;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.LabelControl label18;
        private DevExpress.XtraEditors.LabelControl label19;
        private DevExpress.XtraEditors.LabelControl label20;
        private DevExpress.XtraEditors.LabelControl label21;
        private DevExpress.XtraEditors.LabelControl label22;
        private DevExpress.XtraEditors.LabelControl label23;
        private DevExpress.XtraEditors.LabelControl label24;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.TextEdit txtPort;
        private DevExpress.XtraEditors.LabelControl label44;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl label45;
        private DevExpress.XtraEditors.TextEdit txtUsername;
        private DevExpress.XtraEditors.LabelControl label46;
        private DevExpress.XtraEditors.TextEdit txtServer;
        private DevExpress.XtraEditors.LabelControl label47;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private DevExpress.XtraEditors.TextEdit textEdit4;
        private DevExpress.XtraEditors.TextEdit textEdit5;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.TextEdit textEdit3;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.TextEdit textEdit6;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit textEdit7;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit textEdit8;
        private DevExpress.XtraEditors.TextEdit textEdit9;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit textEdit10;
        private DevExpress.XtraEditors.TextEdit textEdit12;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.TextEdit textEdit15;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.TextEdit textEdit16;
        private DevExpress.XtraEditors.TextEdit textEdit17;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage Inet;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.SimpleButton EmailHelp;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        private DevExpress.XtraEditors.TextEdit txtTo;
        private DevExpress.XtraEditors.LabelControl label57;
        private DevExpress.XtraEditors.TextEdit txtSubject;
        private DevExpress.XtraEditors.LabelControl label54;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.ListBoxControl ViaMailSecurity;
        private DevExpress.XtraEditors.TextEdit InPort;
        private DevExpress.XtraEditors.TextEdit textServer;
        private DevExpress.XtraEditors.LabelControl label42;
        private DevExpress.XtraEditors.LabelControl label51;
        private DevExpress.XtraEditors.TextEdit textPort;
        private DevExpress.XtraEditors.LabelControl label50;
        private DevExpress.XtraEditors.LabelControl label48;
        private DevExpress.XtraEditors.TextEdit textUsername;
        private DevExpress.XtraEditors.TextEdit textPassword;
        private DevExpress.XtraEditors.LabelControl label49;
        private DevExpress.XtraEditors.SimpleButton button2;
        private DevExpress.XtraEditors.CheckEdit EmailEnable;
        private DevExpress.XtraTab.XtraTabPage Vpaging;
        private DevExpress.XtraEditors.GroupControl PhoneConnectUrlGroup;
        private DevExpress.XtraEditors.TextEdit PhoneConnectUrl;
        private DevExpress.XtraEditors.CheckEdit WebPagingCheck;
        private DevExpress.XtraEditors.SimpleButton IVRhelp;
        private DevExpress.XtraEditors.GroupControl PhoneConnectPond;
        private DevExpress.XtraEditors.SimpleButton ListenPond;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.GroupControl groupControl12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private DevExpress.XtraEditors.ComboBoxEdit VoiceDetectChoice;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.SpinEdit MaxCallPeriod;
        private DevExpress.XtraEditors.SpinEdit MaxCalls;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit OutBoundRings;
        private DevExpress.XtraEditors.ListBoxControl AnswerType;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.SpinEdit RingsNOIDAnswerEdit;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.SpinEdit IDAnswerEdit;
        private DevExpress.XtraEditors.TextEdit EavesDropTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton HearInbound;
        private DevExpress.XtraEditors.SimpleButton HearOutbound;
        private DevExpress.XtraEditors.MemoEdit OutBoundText;
        private DevExpress.XtraEditors.MemoEdit InBoundText;
        private DevExpress.XtraEditors.ComboBoxEdit VoiceSelection;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SpinEdit VoiceRateEdit;
        private DevExpress.XtraEditors.SpinEdit PitchEdit;
        private DevExpress.XtraEditors.GroupControl groupControl11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private DevExpress.XtraEditors.SimpleButton simpleButton8;
        private DevExpress.XtraEditors.TextEdit CID4;
        private DevExpress.XtraEditors.TextEdit Nick4;
        private DevExpress.XtraEditors.TextEdit CID3;
        private DevExpress.XtraEditors.TextEdit CID2;
        private DevExpress.XtraEditors.TextEdit CID1;
        private DevExpress.XtraEditors.LabelControl labelCallerId;
        private DevExpress.XtraEditors.LabelControl labelPhoneAsDialed;
        private DevExpress.XtraEditors.TextEdit Phone1;
        private DevExpress.XtraEditors.TextEdit Phone2;
        private DevExpress.XtraEditors.TextEdit Phone3;
        private DevExpress.XtraEditors.TextEdit Phone4;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit Nick1;
        private DevExpress.XtraEditors.TextEdit Nick2;
        private DevExpress.XtraEditors.TextEdit Nick3;
        private DevExpress.XtraEditors.SimpleButton Order1;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.SimpleButton simpleButton7;
        private DevExpress.XtraEditors.SimpleButton simpleButton9;
        private DevExpress.XtraEditors.SimpleButton simpleButton10;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.CheckEdit TestPC1;
        private DevExpress.XtraEditors.CheckEdit TestPC2;
        private DevExpress.XtraEditors.CheckEdit TestPC3;
        private DevExpress.XtraEditors.CheckEdit TestPC4;
        private DevExpress.XtraEditors.GroupControl groupControl10;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.GroupControl PhoneConnectModem;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton FindModem;
        private DevExpress.XtraEditors.LabelControl ModemStatusLabel;
        private DevExpress.XtraEditors.ListBoxControl ComBox2;
        private DevExpress.XtraEditors.CheckEdit VoicePagingCheck;
        private System.Windows.Forms.PictureBox pictureBox5;
        private DevExpress.XtraTab.XtraTabPage xtraTabWebAxess;
        private System.Windows.Forms.PictureBox pictureBox4;
        private DevExpress.XtraEditors.GroupControl groupControl14;
        private DevExpress.XtraEditors.SpinEdit ChartHours;
        private DevExpress.XtraEditors.LabelControl FileTransferring;
        private DevExpress.XtraEditors.LabelControl labelControl40;
        private DevExpress.XtraEditors.ProgressBarControl UploadProgress;
        private DevExpress.XtraEditors.TextEdit WebDisplayName;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.ListBoxControl listBoxChartUpdateFreq;
        private DevExpress.XtraEditors.ListBoxControl listBoxUpdateFreq;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.GroupControl ServerSettingBox;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.CheckEdit checkEditDebugLog;
        private DevExpress.XtraEditors.TextEdit WebHostName;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.TextEdit WebUserName;
        private DevExpress.XtraEditors.TextEdit WebPassWord;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.CheckEdit checkEditWebPage;
        private DevExpress.XtraTab.XtraTabPage xtraTabSetup;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit16Limit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit12Limit;
        private DevExpress.XtraEditors.CheckEdit checkEditMail4;
        private DevExpress.XtraEditors.CheckEdit checkEditMail3;
        private DevExpress.XtraEditors.CheckEdit checkEditMail2;
        private DevExpress.XtraEditors.TextEdit txtEmail4;
        private DevExpress.XtraEditors.TextEdit txtEmail3;
        private DevExpress.XtraEditors.TextEdit txtEmail2;
        private DevExpress.XtraEditors.CheckEdit checkEditT4;
        private DevExpress.XtraEditors.CheckEdit checkEditT3;
        private DevExpress.XtraEditors.CheckEdit checkEditT2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditT1;
        private DevExpress.XtraEditors.TextEdit txtEmailNN4;
        private DevExpress.XtraEditors.TextEdit txtEmailNN3;
        private DevExpress.XtraEditors.TextEdit txtEmailNN2;
        private DevExpress.XtraEditors.TextEdit txtEmailNN1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabMQTT;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelMqttStatus;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl41;
        private DevExpress.XtraEditors.MemoEdit memoEditMqttLogs;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit textEditMqttServer;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEditMqttGUID;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.MemoEdit textEditMqttToken;
        private DevExpress.XtraEditors.CheckEdit MqttEnable;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Read straight from the incoming-server text box on each access, with no caching.
        /// </summary>
        public String ServerHost { get { return textServer.Text; } }
        /// <summary>
        /// Parses the text on each access, so empty or non-numeric text throws FormatException and
        /// a number outside the int range throws OverflowException.
        /// </summary>
        public int ServerPort { get { return int.Parse(textPort.Text); } }

        public Rebex.Mail.MailMessage GetMailMessage(String text)
        {
            // The sender comes from the username box, the recipient from the caller's string and
            // the subject from the subject box; the body is fixed test text.
            var message = new Rebex.Mail.MailMessage
            {
                From = textUsername.Text,
                To = text,
                Subject = txtSubject.Text,
                BodyText = "This is a test email from Quaroza Technologies LLC.",
            };
            return message;
        }

        public Rebex.Mail.MailMessage GetFtpMailMessage()
        {
            // Same sender as the test message, but with a fixed recipient, subject and body.
            Rebex.Mail.MailMessage test = new Rebex.Mail.MailMessage();
            test.From = textUsername.Text;
            test.To = "support@vendor.example";
            test.Subject = "FTP log file";
            test.BodyText = "Log file attached.";

            try
            {
                // FileShare.ReadWrite lets the log be opened for reading while another writer
                // still holds it open; the stream goes to the attachment and is not closed here.
                var f = new Attachment(System.IO.File.Open(HTTPErrorLogPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite), "HTTPlog.txt");
                test.Attachments.Add(f);
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing log file, shows the full exception text and
                // yields null instead of a message, so callers must check for null before sending.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.ToString());
                return null;
            }
            return test;
        }
        // _______________________________________________________________________________________________________________________________
        // Emergency Dialer
        // ____________________________________________________________________________________________________________________________

        public SMSconfig(Home mp)
        {
            // Must run first, because every line after it uses designer-created controls that do
            // not exist before this call.
            InitializeComponent();
            MP = mp;

            InitAL();

            _smtp = new Smtp();

            // The form always opens on the first tab, whatever tab was showing when it was last
            // closed.
            xtraTabControl1.SelectedTabPageIndex = 0;
            myPlayer.SoundLocationChanged += myPlayer_SoundLocationChanged;

            // These events come from Home's MQTT process, so the two handlers below may run on a
            // non-UI thread and marshal back before touching controls.
            MP.MqttProccess.onConnectionChanged += mqttConnectionChanged;
            MP.MqttProccess.onLog += mqttNewLog;
            barManager1.AllowShowToolbarsPopup = false;

            // The F1 help request and both help buttons all go to the same Home handler; the form
            // and each button are given their own Tag string just below.
            HelpRequested += mp.Form_HelpRequested;
            EmailHelp.Click += mp.Form_HelpRequested;
            IVRhelp.Click += mp.Form_HelpRequested;

            Tag = "300"; //configuration
            EmailHelp.Tag = "345"; //configuration
            IVRhelp.Tag = "365"; //configuration
        }

        private void myPlayer_SoundLocationChanged(object sender, EventArgs e)
        {
        }

        private void mqttConnectionChanged(object sender, EventArgs e)
        {
            // The cast runs before the thread check, so an event argument of any other type throws
            // InvalidCastException on whichever thread raised the event.
            var connArgs = (Mqtt.ConnectionArgs)e;
            // When raised off the UI thread, Invoke runs this same method again on the UI thread
            // and waits for it; the return stops the body from also running on the calling thread.
            if (labelMqttStatus.InvokeRequired)
            {
                Action ac = delegate { mqttConnectionChanged(sender, e); };
                labelMqttStatus.Invoke(ac);
                return;
            }

            // Only the connected flag is used; the label shows one of two fixed words.
            if (connArgs.connected)
            {
                labelMqttStatus.Text = "Online";
            }
            else
            {
                labelMqttStatus.Text = "Offline";
            }
        }

        private void mqttNewLog(object sender, EventArgs e)
        {
            var logArgs = (Mqtt.logArgs)e;
            // Same marshalling as the connection handler: off the UI thread the method re-enters
            // itself through Invoke and returns.
            if (memoEditMqttLogs.InvokeRequired)
            {
                Action ac = delegate { mqttNewLog(sender, e); };
                memoEditMqttLogs.Invoke(ac);
                return;
            }

            // Each new log entry is put in front of the old text, so the newest line is always at
            // the top of the memo.
            this.memoEditMqttLogs.Text = logArgs.text + "\r\n" + this.memoEditMqttLogs.Text;

            if (memoEditMqttLogs.Lines.Length > 250)
            {
                string[] stringBx = new string[250];
                for (int i = 0; i < 100; i++)
                {
                   stringBx[i] = memoEditMqttLogs.Lines[i];
                } 
                memoEditMqttLogs.Lines = stringBx;
            }
        }

        // ---------------------------------------------------------------------------------------------------
        // this function updates all the information on the configuration form when it is opened
        // opens the port for reading, reads the configuration, and controls the form display
        // the last thing is it clears the flag to block repeats
        // -----------------------------------------------------------------------------------------------------
        public void UpdateAll()
        {
            // Raised before any control is set and cleared only on the last line, so the flag
            // covers every assignment in between.
            IsLoading = true;

            LoadConfigValues();

            updateRecipTab();

            SetupAlarms();

            string[] PortNames;
            int numOfPorts;
            string temp;
            int result;
            ArrayList P1Pond;
          
            // The list reflects the ports present now, so a port plugged in after the form is
            // built appears only on the next UpdateAll.
            PortNames = System.IO.Ports.SerialPort.GetPortNames();            // get a list of all available RS232 ports
            // GetUpperBound(0) is -1 for an empty array, so adding one gives the same count as
            // Length, including zero when no ports exist.
            numOfPorts = PortNames.GetUpperBound(0) + 1;                      // get an integer count of the ports
            
            // only show the phone connect page when the IVR is enabled.
            lock (AwConfig.IVR.ThreadLock)
            {
                // The phone page is shown or hidden from the IVR enabled flag, read under the IVR
                // lock like every other IVR value here.
                if (AwConfig.IVR.Enabled)
                {
                    Vpaging.PageVisible = true;
                }
                else
                {
                    Vpaging.PageVisible = false;
                }
            }

            // add the available com ports to the com combo box
            // also select from the available com boxes the one that we have been using in the configuration
            ComBox2.Items.Clear();
		    // A null port name is replaced with an empty string because string.Contains throws
		    // ArgumentNullException on a null argument.
		    temp = MP.VoiceProcess.PortName;
            if (temp == null) { temp = "";}
            
            for (int i = 0; i< numOfPorts; i++)
            {
                ComBox2.Items.Add(PortNames[i]);
                // A listed port whose name contains the stored name makes the stored name the
                // selection; for example, a stored "COM3" with "COM3" in the list selects "COM3".
                if (PortNames[i].Contains(temp))  { ComBox2.SelectedItem = temp;}
            }
            // With no ports, a single notice entry is added so the list is not blank.
            if (PortNames.Length == 0) { ComBox2.Items.Add("No Com Ports"); }	// if we couldnt find any com ports, create a notice
            
            // The sort order is set after the items are added, and the list box shows them in
            // descending order.
            ComBox2.SortOrder = System.Windows.Forms.SortOrder.Descending;                       	// choose descending order for the com port selections

            // program to read the configuration floats and booleans
            lock (AwConfig.IVR.ThreadLock)
            {
                // The stored ring counts and voice settings are cast to decimal because SpinEdit
                // values are decimal.
                IDAnswerEdit.Value = (decimal)AwConfig.IVR.RingsID;          // configuration number number of rings before answering BUSY
                RingsNOIDAnswerEdit.Value = (decimal)AwConfig.IVR.RingsNoID;
                OutBoundRings.Value = (decimal)AwConfig.IVR.OutBoundRings;
                EavesDropTextEdit.Text = AwConfig.IVR.EavesdropCode;
                // The stored call style is used directly as a list index, so the enum's numeric
                // values must match the order of the items in the answer-type list.
                AnswerType.SelectedIndex = (int)AwConfig.IVR.CallStyle;
                VoicePagingCheck.Checked = AwConfig.IVR.VoicePaging;
                WebPagingCheck.Checked = AwConfig.IVR.WebAxessPaging;
                MaxCalls.Value = AwConfig.IVR.MaxCalls;
                MaxCallPeriod.Value = AwConfig.IVR.MaxCallPeriod;
                VoiceRateEdit.Value = (decimal)AwConfig.IVR.VoiceRate;
                PitchEdit.Value = (decimal)AwConfig.IVR.VoicePitch;
                // display the configuration - choose the voice type
                switch (AwConfig.IVR.ComputerVoice)
                {
                    // Only ZiraPro and Helen are recognised; any other stored voice shows ZiraPro.
                    case AwConfig.IVR.ComputerVoiceType.ZiraPro:      
                        VoiceSelection.SelectedItem = "ZiraPro";
                        break;
                    case AwConfig.IVR.ComputerVoiceType.Helen:       
                        VoiceSelection.SelectedItem = "Helen";
                        break;
                    default:       
                        VoiceSelection.SelectedItem = "ZiraPro";
                        // This is the one place in UpdateAll that writes to AwConfig: an
                        // unrecognised voice is replaced with ZiraPro in the stored configuration,
                        // still under the IVR lock.
                        AwConfig.IVR.ComputerVoice = AwConfig.IVR.ComputerVoiceType.ZiraPro;
                        break;
                }
   
                // select configuration of the check boxes and radio buttons
                if (AwConfig.IVR.VoiceDetect) { VoiceDetectChoice.SelectedItem = "ON";}
                else { VoiceDetectChoice.SelectedItem = "OFF";}

                // Voice paging takes priority: the web panel is shown only when voice paging is
                // off and web paging is on, and the modem panel is shown in every other case,
                // including when both are off.
                if (AwConfig.IVR.VoicePaging) { ShowPhoneConnectModem();}
                else if (AwConfig.IVR.WebAxessPaging) { ShowPhoneConnectWeb();}
                else { ShowPhoneConnectModem();}

                PhoneConnectUrl.Text = AwConfig.IVR.HostName;
            }

            // Runs outside the IVR lock; its result decides the modem label and whether the modem
            // search button stays enabled.
            result = MP.VoiceProcess.IVRCommand();
            
            // read the modem hardware - return 160, 161, or 162 if a modem has been found
            FindModem.Enabled = true;
            // Only the three modem-found results show the modem type and disable the search
            // button; any other result leaves the button enabled and shows the not-configured
            // text.
            if (result == 160 || result == 161 || result == 162)
            {
                ModemStatusLabel.Text = MP.VoiceProcess.ModemType() + " connected ";
                ModemStatusLabel.ForeColor = Color.Black;
                FindModem.Enabled = false;
            }
            else
            {
               ModemStatusLabel.Text = "Modem not configured";
                ModemStatusLabel.ForeColor = Color.Black;
            }

            // show the call outs as defined on the configuration
            lock (AwConfig.IVR.ThreadLock)
            {
                // Fixed indexes 0 to 3 require each of the call, caller-ID and nickname lists to
                // hold at least four entries, or the indexer throws.
                Phone1.Text = AwConfig.IVR.CallList[0];
                Phone2.Text = AwConfig.IVR.CallList[1];
                Phone3.Text = AwConfig.IVR.CallList[2];
                Phone4.Text = AwConfig.IVR.CallList[3];
                CID1.Text = AwConfig.IVR.CIDList[0];
                CID2.Text = AwConfig.IVR.CIDList[1];
                CID3.Text = AwConfig.IVR.CIDList[2];
                CID4.Text = AwConfig.IVR.CIDList[3];
                Nick1.Text = AwConfig.IVR.NickName[0];
                Nick2.Text = AwConfig.IVR.NickName[1];
                Nick3.Text = AwConfig.IVR.NickName[2];
                Nick4.Text = AwConfig.IVR.NickName[3];
            }
            // update the grid for the pond nicknames and telephone codes
            P1Pond = new ArrayList();
            // Each pond's lock is held only while that one pond is copied, so other ponds can be
            // updated by other threads during the loop.
            for ( int PondNum = 0; PondNum < 50; PondNum++ )
            {
                lock (MP.Datalock[PondNum])	// shared variables - lock during update
                {
                    MySetup[PondNum] = new PondPhoneSetup();
                    MySetup[PondNum].name = MP.PondConfig.Pond[PondNum].Name;
                    MySetup[PondNum].ID = MP.PondConfig.Pond[PondNum].TelephoneCode;
                    // The grid's list gets only enabled ponds, while MySetup keeps an entry for
                    // all fifty.
                    if (MP.PondConfig.Pond[PondNum].Enabled == true) 
                    {
                        P1Pond.Add(MySetup[PondNum]);
                    }
               }
            }

            // The grid is bound to a fresh list on each call, and its columns are rebuilt from the
            // bound type's members.
            gridControl2.DataSource = P1Pond;
            gridControl2.ForceInitialize();
            gridView2.PopulateColumns();
            // Looking columns up by "Name" and "ID" depends on the bound pond type exposing
            // members with exactly those names.
            gridView2.Columns["Name"].Caption = "Pond Name";
            gridView2.Columns["ID"].Caption = "Telephone ID";
            // Puts the pond name in the first visible column, before the telephone ID.
            gridView2.Columns["Name"].VisibleIndex = 0;

            string textpath;
            // retrieve the greeting for inbound calls - if it exists then copy it to the text box, else create a default value
            textpath = FilePath + "Inbound.txt";
            // An existing greeting file is shown as it is; otherwise a default greeting is put in
            // the box and written out, so the next UpdateAll finds the file.
            if (System.IO.File.Exists(textpath))
            {
                InBoundText.Text = System.IO.File.ReadAllText(textpath);
            }
            else
            {
                InBoundText.Text = "Aerware oxygen reporting";
                // A failed write only shows a message; the default text stays in the box and the
                // method carries on.
                try
                {
                    System.IO.File.WriteAllText(textpath, InBoundText.Text);
                }
                catch
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Unable to create file for inbound greeting.");
                }
            }

            // retrieve the greeting for outbound calls - if it exists then copy it to the text box, else create a default value
            textpath = FilePath + "Outbound.txt";
            if (System.IO.File.Exists(textpath))
            {
                OutBoundText.Text = System.IO.File.ReadAllText(textpath);
            }
            else
            {
                OutBoundText.Text = "Aerware oxygen reporting a problem";
                try
                {
                    System.IO.File.WriteAllText(textpath, OutBoundText.Text);
                }
                catch
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Unable to create file for inbound greeting.");
                }
            }

            // Web-page settings are guarded by their own lock, separate from the IVR lock used
            // above.
            lock (AwConfig.WebPage.ThreadLock)
            {
                // show data exchange remote configuration
                checkEditWebPage.Checked = AwConfig.WebPage.Enabled;
                checkEditDebugLog.Checked = AwConfig.WebPage.DebugToLog;
                WebPassWord.Text = (AwConfig.WebPage.Password);
                WebUserName.Text = (AwConfig.WebPage.Username);
                WebHostName.Text = (AwConfig.WebPage.HostName);
                WebDisplayName.Text = AwConfig.WebPage.FarmName;
                ChartHours.Value = (decimal)AwConfig.WebPage.ChartHours;
                // Only Each and Hourly are matched; any other stored value leaves the list's
                // current selection unchanged.
                switch (AwConfig.WebPage.ChartUpdateFreq)
                {
                    case AwConfig.WebPage.ChartFreq.Each:
                        listBoxChartUpdateFreq.SelectedItem = "Each new";
                        break;
                    case AwConfig.WebPage.ChartFreq.Hourly:
                        listBoxChartUpdateFreq.SelectedItem = "Hourly";
                        break;
                }

                // Stored codes 0, 1 and 2 select 1, 5 and 15 minutes; any other code, for example
                // 3, also shows "15 min".
                switch (AwConfig.WebPage.UpdateFreq)
                {
                    case 0:
                        listBoxUpdateFreq.SelectedItem = "1 min";
                        break;
                    case 1:
                        listBoxUpdateFreq.SelectedItem = "5 min";
                        break;
                    case 2:
                        listBoxUpdateFreq.SelectedItem = "15 min";
                        break;
                    default:
                        listBoxUpdateFreq.SelectedItem = "15 min";
                        break;
                }

            }

            // The group's caption is rebuilt on each call from fixed text followed by the log
            // process's current data-usage value.
            ServerSettingBox.Text =  "Server Settings  " + MP.LogProcess.DataUsage;

            // Cleared only when every step above has finished; an exception earlier in the method
            // leaves it true.
            IsLoading = false;
        }


    }
}
