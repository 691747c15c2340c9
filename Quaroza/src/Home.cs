/*
 * Builds and starts the main window of a pond-monitoring program and keeps its pond icons and
 * temperature scale current. The constructor shows a splash screen, measures the screen DPI, and
 * creates the alarm, MQTT, voice, web voice, logging, service, watchdog and radio workers, each
 * with a thread. It then reads the configuration and pond data, and only after that starts the
 * threads and timers. Per-pond data in My_info and PondConfig is guarded by one lock object per
 * pond in Datalock, and view settings in AwConfig.View are guarded by that object's ThreadLock.
 * UpdatePondView takes those locks in turn to size each icon, set the harvest-buoy indicator, and
 * derive the average temperature that can auto-range the scale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Media;


using DevExpress.XtraBars;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid;


using System.Collections;
using Microsoft.Win32.SafeHandles;


namespace Quaroza
{
    public partial class Home : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// XML block of license parameters kept as a single verbatim constant; its key and
        /// signature values are opaque and must stay byte-for-byte as written.
        /// </summary>
        private const string LICENSE_PARAMETERS =
@"<EncryptedLicenseParameters>
	  <ProductName>AerWare Oxygen</ProductName>
	  <RSAKeyValue>
	    <Modulus>xc3s3hMzFBRMfcYlD2Q3kVUf5ipG4VJhGrBnF7d/EAeV7vON2ndA0o2cOb3raOv8c4QPhOKe+vKC4lPRPPYo913uG/n8djkVekSMtrjguzPbj9k5/Uy8DWjg8vt2tNhuyDT+HvPwtVAuZvMsR3NM1uF+SLNcPvcpd3gckTvu3uk=</Modulus>
	    <Exponent>AQAB</Exponent>
	  </RSAKeyValue>
	  <DesignSignature>HsC2b2CqSe1me+I1thLcciPrNx85EvyYvA0BgsIy527jqWIIGlsGasq9jJXeAnnxxl+ig/pwHNgSpB66jzDz1C0xgQsBTo6i54bnbKUTXDHuBgGCnknIHkAH4UYdZ3zH1JPL2Mve4S/MM4SBY4QYm5HkUQI/Jnu70Hvb37QedSs=</DesignSignature>
	  <RuntimeSignature>asKJSGKg6VORrDrjJjr0A3IRctmNbxqCSVfFAQylNW0EAdanbpPb8609cEnUFHY7vngsfzKyY9Sf7/GyJtzon3t7ozAEzgokZI1ZENAZdBp0xphPnawdbMX/UbLw5jTsyQ/cyDpNGy8dxj4PzJta6gAGdBz/VtPlcTCgsneUPfw=</RuntimeSignature>
	  <KeyStrength>7</KeyStrength>
	  <TextEncoding>CustomBase</TextEncoding>
	  <BaseX>28</BaseX>
	  <UseSerialNo>False</UseSerialNo>
	</EncryptedLicenseParameters>";

        /// <summary>
        /// Average water temperature in whole degrees of the unit currently shown, recomputed by
        /// every UpdatePondView call.
        /// </summary>
        public int AverageTemperature;
        /// <summary>
        /// Screen DPI divided by 96, so 1.0 at standard DPI and 1.5 at 144 DPI; set once in the
        /// constructor.
        /// </summary>
        public float DPIX, DPIY;

        public SMSconfig Smsconfig;
        public Radio_Communication.Radio Digi;
        public ConfigSaver MyOldConfig = new ConfigSaver();

        public PreSetup FirstSetup = new PreSetup();

        public TraceItem TraceMainUI = new TraceItem();
        DebounceDispatcher resizeThrottle = new DebounceDispatcher();

        public PondHome Pond_home;

        /// <summary>
        /// Both are created with 51, the same count as Datalock. UpdatePondView reads entries 0 to
        /// 49 of each while holding the lock for that index.
        /// </summary>
        public ZALNENO.DispInfo My_info = new ZALNENO.DispInfo(51);
        public ZALNENO.PondConfig PondConfig = new ZALNENO.PondConfig(51);
        /// <summary>
        /// Fifty slots, one per PondIcon entry.
        /// </summary>
        Point[] Parkpoints = new Point[50];
        /// <summary>
        /// Fifty icon slots indexed by pond number. An entry stays null until UpdatePondView first
        /// meets that pond enabled, and it is then reused on later passes.
        /// </summary>
        public PondView3D[] PondIcon = new PondView3D[50];

        public WriteProgress RadioWriteIndicator;

        public DiagForm DiagnosticsForm;




        /// <summary>
        /// One lock object per pond index, filled in the constructor before any pond form or
        /// UpdatePondView can use them. Locking a still-null entry would throw, so nothing may
        /// touch pond data before that loop runs.
        /// </summary>
        public object[] Datalock = new object[51];
        public object ConfigurationLock = new object();
        public object flashlock = new object();
        public object Downloadlock = new object();
        public static object LicenseLock = new object();
        public object Alarmconfiglock = new object();

        object littlelock = new object();//stopwatch lock


        /// <summary>
        /// Set to the thread that runs the constructor, which is the UI thread that owns the form.
        /// </summary>
        public Thread MPthread;
        public Thread CommThread;
        public Pond_setup POND_SETUP;
        public Thread AlarmThread;
        public Thread MqttThread;
        public Thread LogThread;
        public Thread LogWebThread;
        public Thread IVRThread;
        public Thread WebIVRThread;
        public Thread WatchThread;
        public Thread ServiceThread;

        public My_Alarms AlarmsProccess;
        public Mqtt MqttProccess;
        public Logging LogProcess;
        public IVR VoiceProcess;
        public WebPhone WebVoiceProcess;
        public ServiceRecords ServiceProcess;
        public WatchDog WatchDogProcess;
        /// <summary>
        /// Unlike the other workers, this one is created with the form, because the constructor
        /// builds CommThread from its MainLoop before the other workers exist.
        /// </summary>
        public Wireless CommsProcess = new Wireless();


        private bool ClosingOverride;

        /// <summary>
        /// Start of the current timing interval for ShowTime; it is reset on every call.
        /// </summary>
        private DateTime StopWatch = DateTime.Now;

        /// <summary>
        /// Queue shared across threads; it is meant to be used only while holding
        /// guiQueueThreadLock.
        /// </summary>
        private Queue guiQueue = new Queue();
        private object guiQueueThreadLock = new object();



        private bool Flashon;
        private int FlashCnt;


        public bool No_radio_alarm = false;

        /// <summary>
        /// Demo sound files, looked up in the folder the executable started from.
        /// </summary>
        internal string SoundTestLow = Application.StartupPath + "\\LowalertDemo.wav";
        internal string SoundTestHigh = Application.StartupPath + "\\HighalertDemo.wav";

        public Bitmap GreenLed;
        public Bitmap YellowLed;
        public Bitmap RedLed;
        public Bitmap GrayLed;

        MessageTest MessageTesting;

        TimeSpan ET;

        bool isloading;

        bool PondClicked;

        bool MultiBumpPrevent;

        bool CommunicationInfoShown;

        bool RadioWaitLock;
        bool StopChecks = false;

        private PondView3D MyToolTip;

        int ContextClicker;
        private object WindowLock = new object();

        DateTime LastClick = DateTime.Now;

        public bool ExpirationMessageSent = false;

        /// <summary>
        /// Start at -1, a value no day or hour number can take.
        /// </summary>
        public int MailTriedToday = -1;
        int LastLicenseCheck = -1;
        int LastCheckHour = -1;

        string UpgradeURL = "www.google.com";

        bool AlternateSave = false;

        bool IsInUse = false;

        bool CheckedForVersionToday = false;

        /// <summary>
        /// Components and controls that InitializeComponent assigns; the constructor calls it
        /// before it touches barStaticID, help_register or any other control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Timers.Timer timer1;
        private System.Timers.Timer Flasher;
        public System.Windows.Forms.Label Currentpolled;
        private System.Timers.Timer timerrx;
        private System.Timers.Timer timertx;
        private System.Windows.Forms.Timer SaveTimer;
        private DevExpress.XtraEditors.SimpleButton button1;
        private DevExpress.XtraEditors.XtraScrollableControl panel1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarCheckItem size_icon;
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarCheckItem size_small;
        private DevExpress.XtraBars.BarCheckItem temp_fahr;
        private DevExpress.XtraBars.BarCheckItem temp_celsius;
        private DevExpress.XtraBars.BarButtonItem Setup_newpond;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barViewRssi;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem help_register;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit6;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup Alarms;
        private DevExpress.XtraNavBar.NavBarGroup Alerts;
        private DevExpress.XtraNavBar.NavBarGroup ProgramLog;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer3;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private DevExpress.XtraBars.BarCheckItem size_medium;
        private DevExpress.XtraBars.BarCheckItem size_large;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit6;
        private DevExpress.XtraBars.BarStaticItem BarTX;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarStaticItem BarRX;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit8;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit3;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        private DevExpress.XtraTreeList.TreeList AlertList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.TreeList AlarmList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private System.Windows.Forms.ImageList imageList3;
        private DevExpress.XtraEditors.MemoEdit MessageWindow;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit9;
        private DevExpress.XtraEditors.DropDownButton InfoButton;
        private DevExpress.XtraBars.BarStaticItem StatusBar;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit10;
        private System.Windows.Forms.Timer StatusText;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraBars.BarSubItem barSubItem9;
        private DevExpress.XtraBars.BarButtonItem ImportComplete;
        private DevExpress.XtraBars.BarButtonItem ImportPartial;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarSubItem barSubItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItemResets;
        private DevExpress.XtraBars.BarSubItem barSubItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.PopupMenu popupMenuQuaroza;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.BarButtonItem barButtonDiagnostics;
        private DevExpress.XtraBars.BarButtonItem barButtonItem20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        private DevExpress.XtraBars.BarButtonItem FTDIdriverbutton;
        private DevExpress.XtraBars.BarStaticItem barStaticID;
        private DevExpress.XtraBars.BarSubItem barSubItem12;
        private DevExpress.XtraBars.BarButtonItem LoadSystemConfig;
        private DevExpress.XtraBars.BarButtonItem SaveSystemConfig;
        private System.Windows.Forms.Timer LicenseTimer;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarStaticItem SnoozeText;
        private DevExpress.XtraBars.BarButtonItem barIVRsnooze;
        private DevExpress.XtraBars.BarSubItem barSubItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonSchText;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.BarButtonItem barButtonItem27;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem29;
        private DevExpress.XtraBars.BarButtonItem HelpTopics;
        private DevExpress.XtraBars.BarSubItem HelpItem;
        private DevExpress.XtraBars.BarButtonItem GoQuickStart;
        private DevExpress.XtraBars.BarButtonItem GoExplorer;
        private DevExpress.XtraBars.BarButtonItem GoIcon;
        private DevExpress.XtraBars.PopupMenu HelpMenu;
        private DevExpress.XtraBars.BarButtonItem GoAllTopics;
        private DevExpress.XtraBars.BarButtonItem SentinelButton;
        private DevExpress.XtraBars.BarButtonItem LimitsResets;
        private DevExpress.XtraBars.BarSubItem barSubItem15;
        private DevExpress.XtraBars.BarCheckItem barCheckServiceMode;
        private DevExpress.XtraBars.BarCheckItem barCheckSeineMode;
        private DevExpress.XtraBars.BarButtonItem ClockSyncButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem30;
        private DevExpress.XtraBars.BarButtonItem barButtonItem32;
        private DevExpress.XtraBars.BarButtonItem barButtonItem35;
        private DevExpress.XtraBars.BarCheckItem size_miniplus;
        private DevExpress.XtraBars.BarButtonItem TempCalibration;
        private DevExpress.XtraBars.BarStaticItem barStaticClock;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private DevExpress.XtraBars.BarButtonItem barButtonAlertTest;
        private DevExpress.XtraBars.BarCheckItem barCheckBuoy1Disable;
        private DevExpress.XtraBars.BarCheckItem barCheckBuoy2Disable;
        private DevExpress.XtraBars.BarCheckItem barCheckLogProgram;
        private DevExpress.XtraBars.BarCheckItem barCheckLogRadio;
        private DevExpress.XtraBars.BarSubItem barLogMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem barButtonUpgradeManager;
        private DevExpress.XtraBars.BarButtonItem barButtonGlobalLimits;
        private DevExpress.XtraBars.BarButtonItem barButtonItem38;
        private DevExpress.XtraBars.BarButtonItem barButtonItem39;
        private DevExpress.XtraBars.BarButtonItem barButtonQuickCharts;
        private DevExpress.XtraBars.BarButtonItem barButtonItem28;
        private DevExpress.XtraBars.BarButtonItem barButtonConfigs;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private DevExpress.XtraBars.BarSubItem barSubItem19;
        private DevExpress.XtraBars.BarCheckItem barCheckPopUpBeep;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup3;
        private DevExpress.XtraBars.BarEditItem barEditPopUpLength;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit11;
        private DevExpress.XtraBars.BarCheckItem barCheckLocationRight;
        private DevExpress.XtraBars.BarCheckItem barCheckLocationLeft;
        private DevExpress.XtraBars.BarCheckItem barCheckSoundWarning;
        private DevExpress.XtraBars.BarButtonItem barButtonUpdateAvailable;
        private DevExpress.XtraBars.BarSubItem barSubItemSnooze;
        private DevExpress.XtraBars.BarButtonItem barButtonItem41;
        private DevExpress.XtraBars.BarButtonItem barButtonDoBoost;
        private DevExpress.XtraBars.BarButtonItem importSmsConfig;
        private DevExpress.XtraBars.BarButtonItem exportSmsConfig;
        private DevExpress.XtraBars.BarSubItem barSubItem20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem42;
        private DevExpress.XtraBars.PopupMenu popupMenuHarvest;
        private System.Windows.Forms.Timer guiTimer;
        private SkinManager skinManager1;
        private DevExpress.XtraBars.BarButtonItem AlarmViewBtn;
        private DevExpress.XtraBars.BarStaticItem mqttStatus;
        private DevExpress.XtraBars.BarButtonItem barButtonVersions;
        private DevExpress.XtraBars.BarButtonItem barButtonMCSettings;
        private DevExpress.XtraBars.BarButtonItem SolarMixing;
        private DevExpress.XtraBars.BarButtonItem SmartAeration;
        private DevExpress.XtraBars.BarButtonItem barButton2630Upgrade;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;


        /// <summary>
        /// Timing aid for startup: writes Location and the span between the previous mark and now,
        /// in milliseconds, to the console. It then moves the mark to now, so a run of calls times
        /// each stage separately.
        /// </summary>
        public void ShowTime(string Location)
        {
            ET = StopWatch - DateTime.Now;

            Console.WriteLine(Location + " " + ET.TotalMilliseconds.ToString());

            StopWatch = DateTime.Now;

        }

        /// <summary>
        /// Builds every worker and form, loads the saved state, then starts threads and timers. The
        /// order matters because each thread loop receives this form through Initialize and reads
        /// data that must already be loaded.
        /// </summary>
        public Home(License_Info.LicenseInformation License)
        {

            MPthread = Thread.CurrentThread;
            Thread.CurrentThread.Name = MainThreadName;
            SplashBox Splash = new SplashBox();

            Splash.InitNew();
            Splash.Show();

            // Blocks until the splash has finished fading in, so its status text is visible before
            // the slow work begins.
            Splash.FadeIn(0.02);
            Splash.WaitFadeIn();
            Splash.PrintInfo("Starting");

            StopWatch = DateTime.Now;

            // The DPI scale is taken from a temporary Graphics object, which is disposed straight
            // away because only its DpiX and DpiY are needed.
            Graphics g = CreateGraphics();

            DPIX = g.DpiX / 96.0f;
            DPIY = g.DpiY / 96.0f;

            g.Dispose();

            ShowTime("Graphics");

            // The license decides whether voice features are on; the value is written under the
            // IVR lock because other code reads it from other threads.
            lock (AwConfig.IVR.ThreadLock)
            {
                AwConfig.IVR.Enabled = License.IVR;
            }


            ShowTime("Splash");

            // Must run before any control is touched; the captions and visibility set just below
            // depend on it.
            InitializeComponent();


            ShowTime("Initialize component");

            HelpSetup();

            barStaticID.Caption = "ID  " + ComputerID.ToHex(ComputerID.ComputeID);

            // Leased and Demo licenses relabel the register menu item; any other license type
            // keeps the caption set by InitializeComponent.
            if (License.LicenseType == License_Info.LicenseInformation.LicenseTypes.Leased)
            {
                help_register.Caption = "Update License";
            }

            if (License.LicenseType == License_Info.LicenseInformation.LicenseTypes.Demo)
            {
                help_register.Caption = "Change License";
            }

            // The IVR snooze button is shown only when the license includes IVR.
            if (License.IVR)
            {
                barIVRsnooze.Visibility = BarItemVisibility.Always;
            }
            else
            {
                barIVRsnooze.Visibility = BarItemVisibility.Never;
            }
            Splash.PrintInfo("Loading Processes");
            // Lets the splash repaint its new status text while the constructor still holds the UI
            // thread.
            Application.DoEvents();


            ShowTime("More Devexpress");

            ProgLog.WriteProgLog(ProgLog.LogThread.None, "Aerware started");

            AlarmsProccess = new My_Alarms();

            MqttProccess = new Mqtt();

            LogProcess = new Logging();

            VoiceProcess = new IVR();

            WebVoiceProcess = new WebPhone();

            WatchDogProcess = new WatchDog();

            ServiceProcess = new ServiceRecords();

            // Each worker is given this form through Initialize and its loop is wrapped in a named
            // thread, but no thread is started until the configuration and ponds have been read
            // further down.
            CommThread = new Thread(CommsProcess.MainLoop);
            CommThread.Name = "Radio Process";

            AlarmsProccess.Initialize(this);

            AlarmThread = new Thread(AlarmsProccess.MainLoop);
            AlarmThread.Name = "Alarm Process";

            MqttProccess.Initialize(this);

            MqttThread = new Thread(MqttProccess.ServiceLoop);
            MqttThread.Name = "Mqtt Process";

            VoiceProcess.Initialize(this);

            IVRThread = new Thread(VoiceProcess.StatusLoop);
            IVRThread.Name = "Voice Process";

            WebVoiceProcess.Initialize(this);

            WebIVRThread = new Thread(WebVoiceProcess.StatusLoop);
            WebIVRThread.Name = "Web Voice Process";

            LogProcess.Initialize(this);

            LogThread = new Thread(LogProcess.MainLoop);
            LogThread.Name = "Log Process";

            LogWebThread = new Thread(LogProcess.WebPageLoop);
            LogWebThread.Name = "Log Web Process";

            ServiceProcess.Initialize(this);

            ServiceThread = new Thread(ServiceProcess.StatusLoop);
            ServiceThread.Name = "Service Process";

            WatchDogProcess.Initialize(this);

            WatchThread = new Thread(WatchDogProcess.WatchDogStart);
            WatchThread.Name = "Watchdog Process";

            ShowTime("Threads");

            Splash.PrintInfo("Loading Forms");
            Application.DoEvents();

            Digi = new Radio_Communication.Radio();

            // Creates all 51 pond locks. This must finish before Pond_setup, PondHome and the
            // other forms are built, and before UpdatePondView locks on them.
            for (int i = 0; i < 51; i++)
            {
                Datalock[i] = new object();

            }

            ShowTime("datalock init");

            POND_SETUP = new Pond_setup(this);

            ShowTime("Pond setup");

            Pond_home = new PondHome(this);

            ShowTime("Pond home");

            Smsconfig = new SMSconfig(this);

            ShowTime("smsconfig");


            // The radio worker is initialized only after the pond and SMS forms exist, while its
            // thread was created earlier from the same object.
            CommsProcess.Initialize(this);

            ShowTime("Commsprocess init");

            DiagnosticsForm = new DiagForm(this);

            ShowTime("Diag form");

            // The radio object is initialized here but its ports are opened only after
            // Readconfiguration, so they are opened with the saved settings.
            Digi.Init(this);

            ShowTime("Digi init");

            Splash.PrintInfo("Reading configuration files");
            Application.DoEvents();

            Readconfiguration(Splash);

            ShowTime("Read config");

            // Written again after the configuration read so that AwConfig.IVR.Enabled ends up
            // equal to the license value whatever Readconfiguration left there. No worker thread
            // has started yet at this point.
            lock (AwConfig.IVR.ThreadLock)
            {
                AwConfig.IVR.Enabled = License.IVR;
            }

            Digi.Openport();
            Digi.Openport2();



            ShowTime("Open port");

            // Pond records and temperature data are loaded, icon positions are calculated, and the
            // icons are built before the threads start. The first passes of the worker loops
            // therefore see populated data.
            Readponds();

            ShowTime("Readponds");

            Readtempdata();

            ShowTime("Read temp data");

            Calculatepoints();

            ShowTime("Calculate points");

            UpdatePondView();

            ShowTime("Updatepondview");


            //Enable no traffic alarm

            if (IsEnabledPonds())
            {
                No_radio_alarm = true;
            }

            // Subscribed before MqttThread starts, so connection changes from the first connect
            // attempt already reach mqttConnectionChanged.
            MqttProccess.onConnectionChanged += mqttConnectionChanged;

            Splash.PrintInfo("Starting threads");
            Application.DoEvents();

            //Start all threads
            CommThread.Start();
            CommsProcess.Start();
            AlarmThread.Start();
            MqttThread.Start();
            IVRThread.Start();
            WebIVRThread.Start();
            LogThread.Start();
            LogWebThread.Start();
            ServiceThread.Start();
            WatchThread.Start();

            ShowTime("Thread starts");

            // The LED flasher is enabled first, then FlashRX and FlashTX are called once each,
            // before the periodic timers start.
            Flasher.Enabled = true;
            FlashRX();
            FlashTX();
            ShowTime("Flash x2");
            //Timers after reading files, starting communications
            timer1.Enabled = true;

            SaveTimer.Enabled = true;

            SetPolled("");

            ShowTime("Setpolled");

            Splash.FadeOut(0.01);
            Splash.WaitFadeOut();

            Splash.Close();
            Splash.Dispose();
            ShowTime("Wait Flash");
            // The license timer starts only after the splash is closed and disposed.
            LicenseTimer.Enabled = true;

            // Windows major version below 6 means a release before Vista; each branch checks the
            // sound volume in the way that its OS family supports.
            if (System.Environment.OSVersion.Version.Major < 6)
            {
                CheckXPVolume();
            }
            else
            {
                CheckVistaVolume();
            }

            ShowTime("Last");

            // Win32 call: ES_SYSTEM_REQUIRED with ES_CONTINUOUS asks Windows not to sleep, and the
            // setting stays in force until the thread sets a new state.
            NativeMethods.SetThreadExecutionState(NativeMethods.ES_CONTINUOUS | NativeMethods.ES_SYSTEM_REQUIRED);

            // Turning off AutoUpgradeEnabled makes the open dialog keep the older WinForms style
            // instead of the Vista-style dialog.
            openFileDialog1.AutoUpgradeEnabled = false;

            panel1.BackColor = Color.FromArgb(180, 180, 180);
        }


        /// <summary>
        /// Refreshes every pond icon and then recomputes AverageTemperature. View settings are
        /// copied under the View lock first, so the slow per-pond loop never holds that lock. Each
        /// pond is then handled under its own Datalock entry, and the View lock is taken again only
        /// at the end to auto-range the scale.
        /// </summary>
        public void UpdatePondView()
        {

            bool _Celsius;
            int IconSize, IndSize, IndPadding;
            int TempPercent = 0;
            int TempTotal = 0;

            lock (AwConfig.View.ThreadLock)
            {
                _Celsius = AwConfig.View.Celsius;
                IconSize = AwConfig.View.PondIconSize;

                //Calculate HB ind sizes.
                IndSize = calculateHBsize(IconSize);
                // Centres the harvest-buoy indicator inside the icon. For example, if IconSize is
                // 100 and calculateHBsize returns 60, each side gets 20 pixels of padding.
                IndPadding = (IconSize - IndSize) / 2;

            }

            // Only 0 to 49 are visited because PondIcon holds 50 slots, although Datalock, My_info
            // and PondConfig each hold 51.
            for (int i = 0; i < PondIcon.Length; i++)
            {

                lock (Datalock[i])
                {

                    if (PondConfig.Pond[i].Enabled)
                    {

                        if (PondIcon[i] == null)
                        {
                            PondIcon[i] = new PondView3D(this);
                            PondIcon[i].Text = i.ToString();
                        }

                        {
                            // A size of exactly 100 puts the icon into its icon display mode; any
                            // other size clears that mode.
                            if (IconSize == 100)
                            {
                                PondIcon[i].IsIcon = true;
                            }
                            else
                            {
                                PondIcon[i].IsIcon = false;
                            }

                            //Need to initialize the harvest indicator.
                            PondIcon[i].IsHarvestBuoy = PondConfig.Pond[i].HarvestBuoy;

                            // Size and padding are written only when they differ from the current
                            // values, so an unchanged icon is not resized or laid out again on
                            // every refresh.
                            if (PondIcon[i].IsHarvestBuoy)
                            {
                                if (PondIcon[i].Height != IconSize || PondIcon[i].Width != IconSize)
                                {
                                    PondIcon[i].Size = new Size(IconSize, IconSize);
                                }

                                if (PondIcon[i].Padding.All != IndPadding)
                                {
                                    PondIcon[i].Padding = new Padding(IndPadding);
                                }

                                // Harvest-buoy temperatures are kept in tenths of a degree
                                // Celsius; the Fahrenheit branch below converts them.
                                PondIcon[i].HarvestBuoyBattery = My_info.Pond[i].HarvestBattery;

                                if (_Celsius)
                                {
                                    PondIcon[i].HarvestBuoyCalWT = My_info.Pond[i].HarvestCalWT;
                                }
                                else
                                {
                                    //Temp format the raw ct.
                                    PondIcon[i].HarvestBuoyCalWT = My_info.Pond[i].HarvestCalWT * 9 / 5 + 320;
                                }
                                // The comparison uses the raw Celsius tenths whatever unit is
                                // shown. A gap of more than 40 tenths (4.0 °C) between the harvest
                                // buoy's calibrated reading and the pond's first temperature turns
                                // the indicator yellow; otherwise it is green.
                                if (Math.Abs(My_info.Pond[i].HarvestCalWT - My_info.Pond[i].get_Temp(0)) > 40)
                                {
                                    PondIcon[i].SetHarvestIndicator(ZALNENO.UTLS.IndicatorColors.Yellow);
                                }
                                else
                                {
                                    PondIcon[i].SetHarvestIndicator(ZALNENO.UTLS.IndicatorColors.Green);
                                }

                            }
                            else
                            {
                                if (PondIcon[i].Height != IconSize || PondIcon[i].Width != IconSize)
                                {
                                    PondIcon[i].Size = new Size(IconSize, IconSize);
                                }

                                if (PondIcon[i].Padding.All != 0)
                                {
                                    PondIcon[i].Padding = new Padding(0);
                                }

                            }
                            //Add to the average temp.
                            if (PondConfig.Pond[i].InService &&
                                !My_info.Pond[i].Buoy1IsOff &&
                                ! My_info.Pond[i].CommunicationError &&
                                My_info.Pond[i].get_Temp(0) != 0 &&
                                ! PondConfig.Pond[i].HarvestBuoy)
                            {
                                // Only ponds that are in service, have buoy 1 on, have no
                                // communication error, report a nonzero first temperature and are
                                // not harvest buoys count toward the average. Harvest buoys and
                                // zero readings are left out so they cannot pull the average down.
                                TempPercent++;
                                                    

                                if (_Celsius)
                                {
                                    TempTotal += My_info.Pond[i].get_Temp(0);
                                }
                                else
                                {
                                    // Integer conversion from tenths of °C to tenths of °F: 250
                                    // (25.0 °C) gives 250*9/5 = 450, plus 320 = 770, which is 77.0
                                    // °F.
                                    TempTotal += My_info.Pond[i].get_Temp(0) * 9 / 5 + 320;
                                }      
                            }

                        }
                        
                        
                    }

                    // Called for every slot under that pond's lock, including disabled ponds and
                    // slots with no icon yet.
                    UpdateSinglePond(i,_Celsius);

                }//lock pond data

            }

            try
            {
                // Integer mean in tenths, truncated to whole degrees. For example, 250 and 271
                // give 521/2 = 260, and 260/10 = 26. When no pond qualifies, TempPercent is 0 and
                // the division throws.
                AverageTemperature = (TempTotal / TempPercent) / 10;
            }
            catch
            {
                // The catch handles the case with no qualifying pond by using a fixed mid-range
                // value of 25 °C or 75 °F.
                if (_Celsius)
                {
                    AverageTemperature = 25;
                }
                else
                {
                    AverageTemperature = 75;
                }
            }

            lock (AwConfig.View.ThreadLock)
            {
                // Auto-range centres the scale on the average, with a band of ±4 in Celsius or ±8
                // in Fahrenheit. An average of 26 °C gives a top of 30 and a bottom of 22.
                if (AwConfig.View.AutoRange)
                {
                    if (_Celsius)
                    {
                        AwConfig.View.TempTop = AverageTemperature + 4;
                        AwConfig.View.TempBottom = AverageTemperature - 4;

                    }
                    else
                    {
                        AwConfig.View.TempTop = AverageTemperature + 8;
                        AwConfig.View.TempBottom = AverageTemperature - 8;
                    }

                    // The bottom never goes below zero, so an average of 3 °C gives a bottom of 0
                    // rather than -1, and the top stays at 7.
                    if (AwConfig.View.TempBottom < 0)
                    {
                        AwConfig.View.TempBottom = 0;
                    }

                }
            }

        }
    }
}
