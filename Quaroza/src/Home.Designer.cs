using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Quaroza
{

    public partial class Home : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// SynchronizingObject makes the System.Timers handlers run on the UI thread.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Home));
            this.timer1 = new System.Timers.Timer();
            this.Flasher = new System.Timers.Timer();
            this.Currentpolled = new System.Windows.Forms.Label();
            this.timerrx = new System.Timers.Timer();
            this.timertx = new System.Timers.Timer();
            this.SaveTimer = new System.Windows.Forms.Timer(this.components);
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.Alarms = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.AlarmList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.AlertList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.navBarGroupControlContainer3 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.MessageWindow = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem9 = new DevExpress.XtraBars.BarSubItem();
            this.ImportComplete = new DevExpress.XtraBars.BarButtonItem();
            this.ImportPartial = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem12 = new DevExpress.XtraBars.BarSubItem();
            this.LoadSystemConfig = new DevExpress.XtraBars.BarButtonItem();
            this.SaveSystemConfig = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.size_icon = new DevExpress.XtraBars.BarCheckItem();
            this.size_miniplus = new DevExpress.XtraBars.BarCheckItem();
            this.size_small = new DevExpress.XtraBars.BarCheckItem();
            this.size_medium = new DevExpress.XtraBars.BarCheckItem();
            this.size_large = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.temp_fahr = new DevExpress.XtraBars.BarCheckItem();
            this.temp_celsius = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem14 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem29 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSchText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem26 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem38 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem39 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem19 = new DevExpress.XtraBars.BarSubItem();
            this.barCheckSoundWarning = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckPopUpBeep = new DevExpress.XtraBars.BarCheckItem();
            this.barEditPopUpLength = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barCheckLocationRight = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckLocationLeft = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.AlarmViewBtn = new DevExpress.XtraBars.BarButtonItem();
            this.Setup_newpond = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem27 = new DevExpress.XtraBars.BarButtonItem();
            this.ClockSyncButton = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonDoBoost = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemSnooze = new DevExpress.XtraBars.BarSubItem();
            this.barIVRsnooze = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem41 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonQuickCharts = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem28 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.HelpTopics = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.help_register = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonDiagnostics = new DevExpress.XtraBars.BarButtonItem();
            this.FTDIdriverbutton = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticID = new DevExpress.XtraBars.BarStaticItem();
            this.SentinelButton = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonAlertTest = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonUpgradeManager = new DevExpress.XtraBars.BarButtonItem();
            this.barButton2630Upgrade = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGlobalLimits = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonMCSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonConfigs = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonVersions = new DevExpress.XtraBars.BarButtonItem();
            this.barLogMenu = new DevExpress.XtraBars.BarSubItem();
            this.barCheckLogRadio = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckLogProgram = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonUpdateAvailable = new DevExpress.XtraBars.BarButtonItem();
            this.HelpItem = new DevExpress.XtraBars.BarSubItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.BarTX = new DevExpress.XtraBars.BarStaticItem();
            this.BarRX = new DevExpress.XtraBars.BarStaticItem();
            this.StatusBar = new DevExpress.XtraBars.BarStaticItem();
            this.SnoozeText = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticClock = new DevExpress.XtraBars.BarStaticItem();
            this.mqttStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.barViewRssi = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem10 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemResets = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem11 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.GoQuickStart = new DevExpress.XtraBars.BarButtonItem();
            this.GoExplorer = new DevExpress.XtraBars.BarButtonItem();
            this.GoIcon = new DevExpress.XtraBars.BarButtonItem();
            this.GoAllTopics = new DevExpress.XtraBars.BarButtonItem();
            this.LimitsResets = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem15 = new DevExpress.XtraBars.BarSubItem();
            this.barCheckServiceMode = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckSeineMode = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckBuoy1Disable = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckBuoy2Disable = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem30 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem32 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem35 = new DevExpress.XtraBars.BarButtonItem();
            this.TempCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.importSmsConfig = new DevExpress.XtraBars.BarButtonItem();
            this.exportSmsConfig = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem20 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem42 = new DevExpress.XtraBars.BarButtonItem();
            this.SolarMixing = new DevExpress.XtraBars.BarButtonItem();
            this.SmartAeration = new DevExpress.XtraBars.BarButtonItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTextEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemPopupContainerEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemTextEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPopupContainerEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemTextEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemRadioGroup3 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemTextEdit11 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.Alerts = new DevExpress.XtraNavBar.NavBarGroup();
            this.ProgramLog = new DevExpress.XtraNavBar.NavBarGroup();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.alertControl1 = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.InfoButton = new DevExpress.XtraEditors.DropDownButton();
            this.StatusText = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.popupMenuQuaroza = new DevExpress.XtraBars.PopupMenu(this.components);
            this.LicenseTimer = new System.Windows.Forms.Timer(this.components);
            this.HelpMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.popupMenuHarvest = new DevExpress.XtraBars.PopupMenu(this.components);
            this.guiTimer = new System.Windows.Forms.Timer(this.components);
            this.skinManager1 = new SkinManager();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Flasher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerrx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timertx)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.navBarControl1.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmList)).BeginInit();
            this.navBarGroupControlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertList)).BeginInit();
            this.navBarGroupControlContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessageWindow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuQuaroza)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuHarvest)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 10000D;
            this.timer1.SynchronizingObject = this;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // Flasher
            // 
            this.Flasher.Interval = 750D;
            this.Flasher.SynchronizingObject = this;
            this.Flasher.Elapsed += new System.Timers.ElapsedEventHandler(this.Flasher_Elapsed);
            // 
            // Currentpolled
            // 
            this.Currentpolled.AutoSize = true;
            this.Currentpolled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Currentpolled.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Currentpolled.Location = new System.Drawing.Point(43, 7);
            this.Currentpolled.Name = "Currentpolled";
            this.Currentpolled.Size = new System.Drawing.Size(36, 15);
            this.Currentpolled.TabIndex = 1;
            this.Currentpolled.Text = "Pond";
            this.Currentpolled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerrx
            // 
            this.timerrx.SynchronizingObject = this;
            this.timerrx.Elapsed += new System.Timers.ElapsedEventHandler(this.timerrx_Elapsed);
            // 
            // timertx
            // 
            this.timertx.SynchronizingObject = this;
            this.timertx.Elapsed += new System.Timers.ElapsedEventHandler(this.timertx_Elapsed);
            // 
            // SaveTimer
            // 
            this.SaveTimer.Interval = 30000;
            this.SaveTimer.Tick += new System.EventHandler(this.SaveTimer_Tick);
            // 
            // button1
            // 
            this.button1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.button1.Appearance.Options.UseFont = true;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button1.Dock = System.Windows.Forms.DockStyle.Top;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(382, 29);
            this.button1.TabIndex = 11;
            this.button1.Text = " Clear Information";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.panel1.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panel1.Appearance.Options.UseForeColor = true;
            this.panel1.Controls.Add(this.popupControlContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.panel1.Location = new System.Drawing.Point(0, 79);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(809, 475);
            this.panel1.TabIndex = 2;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer1.Controls.Add(this.navBarControl1);
            this.popupControlContainer1.Location = new System.Drawing.Point(10, 10);
            this.popupControlContainer1.Manager = this.barManager1;
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(382, 479);
            this.popupControlContainer1.TabIndex = 14;
            this.popupControlContainer1.Visible = false;
            this.popupControlContainer1.CloseUp += new System.EventHandler(this.popupControlContainer1_CloseUp);
            this.popupControlContainer1.Popup += new System.EventHandler(this.popupControlContainer1_Popup);
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.Alarms;
            this.navBarControl1.AllowDrop = false;
            this.navBarControl1.Appearance.GroupHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.navBarControl1.Appearance.GroupHeader.Options.UseFont = true;
            this.navBarControl1.Appearance.NavigationPaneHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.navBarControl1.Appearance.NavigationPaneHeader.Options.UseFont = true;
            this.navBarControl1.Appearance.NavPaneContentButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.navBarControl1.Appearance.NavPaneContentButton.Options.UseFont = true;
            this.navBarControl1.ContentButtonHint = null;
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer2);
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer3);
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.Alarms,
            this.Alerts,
            this.ProgramLog});
            this.navBarControl1.Location = new System.Drawing.Point(0, 0);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsLayout.StoreAppearance = true;
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 279;
            this.navBarControl1.OptionsNavPane.ShowExpandButton = false;
            this.navBarControl1.OptionsNavPane.ShowOverflowPanel = false;
            this.navBarControl1.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControl1.Size = new System.Drawing.Size(382, 479);
            this.navBarControl1.StoreDefaultPaintStyleName = true;
            this.navBarControl1.TabIndex = 0;
            this.navBarControl1.Text = "navBarControl1";
            // 
            // Alarms
            // 
            this.Alarms.Caption = "Alarms";
            this.Alarms.ControlContainer = this.navBarGroupControlContainer1;
            this.Alarms.Expanded = true;
            this.Alarms.GroupClientHeight = 80;
            this.Alarms.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.Alarms.Name = "Alarms";
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.AlarmList);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(382, 335);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // AlarmList
            // 
            this.AlarmList.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.AlarmList.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.AlarmList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.AlarmList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AlarmList.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.AlarmList.Location = new System.Drawing.Point(0, 0);
            this.AlarmList.Name = "AlarmList";
            this.AlarmList.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.AlarmList.Size = new System.Drawing.Size(382, 335);
            this.AlarmList.StateImageList = this.imageList3;
            this.AlarmList.TabIndex = 4;
            this.AlarmList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.AlarmList_NodeCellStyle);
            this.AlarmList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.Click_Changed_Alarm);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.treeListColumn1.AppearanceCell.Options.UseFont = true;
            this.treeListColumn1.Caption = "Blank";
            this.treeListColumn1.FieldName = "Blank";
            this.treeListColumn1.MinWidth = 49;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // imageList3
            // 
            this.imageList3.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList3.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Controls.Add(this.AlertList);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(378, 342);
            this.navBarGroupControlContainer2.TabIndex = 1;
            // 
            // AlertList
            // 
            this.AlertList.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.AlertList.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.AlertList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2});
            this.AlertList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AlertList.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.AlertList.Location = new System.Drawing.Point(0, 0);
            this.AlertList.Name = "AlertList";
            this.AlertList.Size = new System.Drawing.Size(378, 342);
            this.AlertList.StateImageList = this.imageList3;
            this.AlertList.TabIndex = 4;
            this.AlertList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.AlarmList_NodeCellStyle);
            this.AlertList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.Click_Changed_Alert);
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.treeListColumn2.AppearanceCell.Options.UseFont = true;
            this.treeListColumn2.Caption = "Blank";
            this.treeListColumn2.FieldName = "Blank";
            this.treeListColumn2.MinWidth = 33;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.ReadOnly = true;
            this.treeListColumn2.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 0;
            // 
            // navBarGroupControlContainer3
            // 
            this.navBarGroupControlContainer3.Controls.Add(this.MessageWindow);
            this.navBarGroupControlContainer3.Controls.Add(this.button1);
            this.navBarGroupControlContainer3.Name = "navBarGroupControlContainer3";
            this.navBarGroupControlContainer3.Size = new System.Drawing.Size(382, 337);
            this.navBarGroupControlContainer3.TabIndex = 2;
            // 
            // MessageWindow
            // 
            this.MessageWindow.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.MessageWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessageWindow.Location = new System.Drawing.Point(0, 29);
            this.MessageWindow.MenuManager = this.barManager1;
            this.MessageWindow.Name = "MessageWindow";
            this.MessageWindow.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.MessageWindow.Properties.Appearance.Options.UseFont = true;
            this.MessageWindow.Size = new System.Drawing.Size(382, 308);
            this.MessageWindow.TabIndex = 0;
            this.MessageWindow.TabStop = false;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem2,
            this.barSubItem3,
            this.barSubItem4,
            this.barSubItem5,
            this.barSubItem6,
            this.size_icon,
            this.size_small,
            this.temp_fahr,
            this.temp_celsius,
            this.barButtonItem3,
            this.help_register,
            this.Setup_newpond,
            this.barButtonItem6,
            this.barViewRssi,
            this.size_medium,
            this.size_large,
            this.BarTX,
            this.BarRX,
            this.barStaticItem1,
            this.StatusBar,
            this.barSubItem9,
            this.ImportComplete,
            this.ImportPartial,
            this.barButtonItem2,
            this.barButtonItem4,
            this.barSubItem10,
            this.barButtonItem5,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barButtonItem13,
            this.barButtonItem14,
            this.barButtonItem15,
            this.barButtonItemResets,
            this.barSubItem11,
            this.barButtonItem18,
            this.barButtonItem19,
            this.barButtonDiagnostics,
            this.barButtonItem20,
            this.barButtonItem22,
            this.FTDIdriverbutton,
            this.barStaticID,
            this.barSubItem12,
            this.LoadSystemConfig,
            this.SaveSystemConfig,
            this.barButtonItem24,
            this.SnoozeText,
            this.barIVRsnooze,
            this.barSubItem14,
            this.barButtonItem17,
            this.barButtonSchText,
            this.barButtonItem26,
            this.barButtonItem27,
            this.barButtonItem29,
            this.HelpTopics,
            this.HelpItem,
            this.GoQuickStart,
            this.GoExplorer,
            this.GoIcon,
            this.GoAllTopics,
            this.SentinelButton,
            this.LimitsResets,
            this.barSubItem15,
            this.barCheckServiceMode,
            this.barCheckSeineMode,
            this.ClockSyncButton,
            this.barButtonItem30,
            this.barButtonItem32,
            this.barButtonItem35,
            this.size_miniplus,
            this.TempCalibration,
            this.barStaticClock,
            this.barButtonAlertTest,
            this.barCheckBuoy1Disable,
            this.barCheckBuoy2Disable,
            this.barCheckLogProgram,
            this.barCheckLogRadio,
            this.barLogMenu,
            this.barButtonItem25,
            this.barButtonUpgradeManager,
            this.barButtonGlobalLimits,
            this.barButtonItem38,
            this.barButtonItem39,
            this.barButtonQuickCharts,
            this.barButtonItem28,
            this.barButtonConfigs,
            this.barSubItem19,
            this.barCheckPopUpBeep,
            this.barEditPopUpLength,
            this.barCheckLocationRight,
            this.barCheckLocationLeft,
            this.barCheckSoundWarning,
            this.barButtonUpdateAvailable,
            this.barSubItemSnooze,
            this.barButtonItem41,
            this.barButtonDoBoost,
            this.importSmsConfig,
            this.exportSmsConfig,
            this.barSubItem20,
            this.barButtonItem42,
            this.AlarmViewBtn,
            this.mqttStatus,
            this.barButtonVersions,
            this.barButtonMCSettings,
            this.SolarMixing,
            this.SmartAeration,
            this.barButton2630Upgrade,
            this.barButtonItem7});
            this.barManager1.LargeImages = this.imageList2;
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 216;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4,
            this.repositoryItemRadioGroup1,
            this.repositoryItemTextEdit5,
            this.repositoryItemTextEdit6,
            this.repositoryItemPictureEdit2,
            this.repositoryItemPictureEdit3,
            this.repositoryItemPictureEdit4,
            this.repositoryItemPictureEdit5,
            this.repositoryItemPictureEdit6,
            this.repositoryItemButtonEdit1,
            this.repositoryItemTextEdit7,
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemPopupContainerEdit2,
            this.repositoryItemTextEdit8,
            this.repositoryItemPopupContainerEdit3,
            this.repositoryItemTextEdit9,
            this.repositoryItemTextEdit10,
            this.repositoryItemCheckEdit1,
            this.repositoryItemRadioGroup2,
            this.repositoryItemRadioGroup3,
            this.repositoryItemTextEdit11,
            this.repositoryItemSpinEdit1});
            this.barManager1.StatusBar = this.bar3;
            this.barManager1.UseAltKeyForMenu = false;
            this.barManager1.UseF10KeyForMenu = false;
            // 
            // bar2
            // 
            this.bar2.BarAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.bar2.BarAppearance.Normal.Options.UseFont = true;
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem14),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDoBoost),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemSnooze),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonQuickCharts),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem28),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonUpdateAvailable),
            new DevExpress.XtraBars.LinkPersistInfo(this.HelpItem)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.Id = 0;
            this.barSubItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem12)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem9
            // 
            this.barSubItem9.Caption = "Import pond config";
            this.barSubItem9.Id = 85;
            this.barSubItem9.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem9.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem9.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ImportComplete),
            new DevExpress.XtraBars.LinkPersistInfo(this.ImportPartial)});
            this.barSubItem9.Name = "barSubItem9";
            // 
            // ImportComplete
            // 
            this.ImportComplete.Caption = "Overwrite";
            this.ImportComplete.Id = 87;
            this.ImportComplete.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ImportComplete.ItemAppearance.Normal.Options.UseFont = true;
            this.ImportComplete.Name = "ImportComplete";
            this.ImportComplete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportConfig_ItemClick);
            // 
            // ImportPartial
            // 
            this.ImportPartial.Caption = "Addition";
            this.ImportPartial.Id = 89;
            this.ImportPartial.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.ImportPartial.ItemAppearance.Normal.Options.UseFont = true;
            this.ImportPartial.Name = "ImportPartial";
            this.ImportPartial.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportPartial_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Export pond config";
            this.barButtonItem2.Id = 91;
            this.barButtonItem2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportConfig_ItemClick);
            // 
            // barSubItem12
            // 
            this.barSubItem12.Caption = "System Config";
            this.barSubItem12.Id = 114;
            this.barSubItem12.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem12.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem12.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.LoadSystemConfig),
            new DevExpress.XtraBars.LinkPersistInfo(this.SaveSystemConfig)});
            this.barSubItem12.Name = "barSubItem12";
            // 
            // LoadSystemConfig
            // 
            this.LoadSystemConfig.Caption = "Load Configuration";
            this.LoadSystemConfig.Id = 115;
            this.LoadSystemConfig.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.LoadSystemConfig.ItemAppearance.Normal.Options.UseFont = true;
            this.LoadSystemConfig.Name = "LoadSystemConfig";
            this.LoadSystemConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadSystemConfig_ItemClick);
            // 
            // SaveSystemConfig
            // 
            this.SaveSystemConfig.Caption = "Save Configuration";
            this.SaveSystemConfig.Id = 116;
            this.SaveSystemConfig.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.SaveSystemConfig.ItemAppearance.Normal.Options.UseFont = true;
            this.SaveSystemConfig.Name = "SaveSystemConfig";
            this.SaveSystemConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveSystemConfig_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "View";
            this.barSubItem2.Id = 1;
            this.barSubItem2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Icon size";
            this.barSubItem5.Id = 4;
            this.barSubItem5.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem5.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.size_icon),
            new DevExpress.XtraBars.LinkPersistInfo(this.size_miniplus),
            new DevExpress.XtraBars.LinkPersistInfo(this.size_small),
            new DevExpress.XtraBars.LinkPersistInfo(this.size_medium),
            new DevExpress.XtraBars.LinkPersistInfo(this.size_large)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // size_icon
            // 
            this.size_icon.Caption = "Mini";
            this.size_icon.Id = 8;
            this.size_icon.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.size_icon.ItemAppearance.Normal.Options.UseFont = true;
            this.size_icon.Name = "size_icon";
            this.size_icon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iconsize);
            // 
            // size_miniplus
            // 
            this.size_miniplus.Caption = "Mini +";
            this.size_miniplus.Id = 164;
            this.size_miniplus.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.size_miniplus.ItemAppearance.Normal.Options.UseFont = true;
            this.size_miniplus.Name = "size_miniplus";
            this.size_miniplus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iconsize);
            // 
            // size_small
            // 
            this.size_small.Caption = "Small";
            this.size_small.Id = 9;
            this.size_small.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.size_small.ItemAppearance.Normal.Options.UseFont = true;
            this.size_small.Name = "size_small";
            this.size_small.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iconsize);
            // 
            // size_medium
            // 
            this.size_medium.Caption = "Medium";
            this.size_medium.Id = 40;
            this.size_medium.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.size_medium.ItemAppearance.Normal.Options.UseFont = true;
            this.size_medium.Name = "size_medium";
            this.size_medium.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iconsize);
            // 
            // size_large
            // 
            this.size_large.Caption = "Large";
            this.size_large.Id = 41;
            this.size_large.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.size_large.ItemAppearance.Normal.Options.UseFont = true;
            this.size_large.Name = "size_large";
            this.size_large.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iconsize);
            // 
            // barSubItem6
            // 
            this.barSubItem6.Caption = "Temp units";
            this.barSubItem6.Id = 5;
            this.barSubItem6.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem6.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.temp_fahr),
            new DevExpress.XtraBars.LinkPersistInfo(this.temp_celsius)});
            this.barSubItem6.Name = "barSubItem6";
            // 
            // temp_fahr
            // 
            this.temp_fahr.Caption = "Fahrenheit";
            this.temp_fahr.Id = 13;
            this.temp_fahr.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.temp_fahr.ItemAppearance.Normal.Options.UseFont = true;
            this.temp_fahr.Name = "temp_fahr";
            this.temp_fahr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.temp);
            // 
            // temp_celsius
            // 
            this.temp_celsius.Caption = "Celsius";
            this.temp_celsius.Id = 14;
            this.temp_celsius.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.temp_celsius.ItemAppearance.Normal.Options.UseFont = true;
            this.temp_celsius.Name = "temp_celsius";
            this.temp_celsius.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.temp);
            // 
            // barSubItem14
            // 
            this.barSubItem14.Caption = "Messaging";
            this.barSubItem14.Id = 130;
            this.barSubItem14.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem14.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem14.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem17),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem29),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSchText),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem26),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem38),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem39),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem19)});
            this.barSubItem14.Name = "barSubItem14";
            this.barSubItem14.GetItemData += new System.EventHandler(this.MessagingDropDown);
            // 
            // barButtonItem17
            // 
            this.barButtonItem17.Caption = "Communication Configuration";
            this.barButtonItem17.Id = 132;
            this.barButtonItem17.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem17.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem17.Name = "barButtonItem17";
            this.barButtonItem17.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.setup_alarm_Click);
            // 
            // barButtonItem29
            // 
            this.barButtonItem29.Caption = "Alarm setpoints";
            this.barButtonItem29.Id = 140;
            this.barButtonItem29.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem29.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem29.Name = "barButtonItem29";
            this.barButtonItem29.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OtherAlarmSetup_ItemClick);
            // 
            // barButtonSchText
            // 
            this.barButtonSchText.Caption = "SimpleText";
            this.barButtonSchText.Id = 135;
            this.barButtonSchText.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonSchText.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonSchText.Name = "barButtonSchText";
            this.barButtonSchText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.setup_page_Click);
            // 
            // barButtonItem26
            // 
            this.barButtonItem26.Caption = "Power Status";
            this.barButtonItem26.Id = 136;
            this.barButtonItem26.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem26.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem26.Name = "barButtonItem26";
            this.barButtonItem26.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.setup_power_Click);
            // 
            // barButtonItem38
            // 
            this.barButtonItem38.Caption = "High tone test";
            this.barButtonItem38.Id = 178;
            this.barButtonItem38.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem38.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem38.Name = "barButtonItem38";
            this.barButtonItem38.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Messaging_High_Test);
            // 
            // barButtonItem39
            // 
            this.barButtonItem39.Caption = "Low tone test";
            this.barButtonItem39.Id = 179;
            this.barButtonItem39.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem39.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem39.Name = "barButtonItem39";
            this.barButtonItem39.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Messaging_Low_Test);
            // 
            // barSubItem19
            // 
            this.barSubItem19.Caption = "Pop up";
            this.barSubItem19.Id = 190;
            this.barSubItem19.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem19.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem19.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckSoundWarning),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckPopUpBeep),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditPopUpLength),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckLocationRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckLocationLeft)});
            this.barSubItem19.Name = "barSubItem19";
            // 
            // barCheckSoundWarning
            // 
            this.barCheckSoundWarning.Caption = "Sound warning";
            this.barCheckSoundWarning.Id = 196;
            this.barCheckSoundWarning.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barCheckSoundWarning.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckSoundWarning.Name = "barCheckSoundWarning";
            this.barCheckSoundWarning.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckSoundWarning_CheckedChanged);
            // 
            // barCheckPopUpBeep
            // 
            this.barCheckPopUpBeep.Caption = "Beep";
            this.barCheckPopUpBeep.Id = 191;
            this.barCheckPopUpBeep.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barCheckPopUpBeep.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckPopUpBeep.Name = "barCheckPopUpBeep";
            this.barCheckPopUpBeep.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckPopUpBeep_CheckedChanged);
            // 
            // barEditPopUpLength
            // 
            this.barEditPopUpLength.Caption = "Length";
            this.barEditPopUpLength.Edit = this.repositoryItemSpinEdit1;
            this.barEditPopUpLength.EditValue = 1;
            this.barEditPopUpLength.Id = 193;
            this.barEditPopUpLength.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barEditPopUpLength.ItemAppearance.Normal.Options.UseFont = true;
            this.barEditPopUpLength.Name = "barEditPopUpLength";
            this.barEditPopUpLength.EditValueChanged += new System.EventHandler(this.barCheckPopUpTime_Changed);
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.repositoryItemSpinEdit1.Appearance.Options.UseFont = true;
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.IsFloatValue = false;
            this.repositoryItemSpinEdit1.Mask.EditMask = "N00";
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // barCheckLocationRight
            // 
            this.barCheckLocationRight.Caption = "Lower right";
            this.barCheckLocationRight.GroupIndex = 5;
            this.barCheckLocationRight.Id = 194;
            this.barCheckLocationRight.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barCheckLocationRight.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckLocationRight.Name = "barCheckLocationRight";
            this.barCheckLocationRight.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckPopUpLocation_CheckedChanged);
            // 
            // barCheckLocationLeft
            // 
            this.barCheckLocationLeft.Caption = "Lower left";
            this.barCheckLocationLeft.GroupIndex = 5;
            this.barCheckLocationLeft.Id = 195;
            this.barCheckLocationLeft.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barCheckLocationLeft.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckLocationLeft.Name = "barCheckLocationLeft";
            this.barCheckLocationLeft.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckPopUpLocation_CheckedChanged);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Setup";
            this.barSubItem3.Id = 2;
            this.barSubItem3.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem3.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.AlarmViewBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.Setup_newpond),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem27),
            new DevExpress.XtraBars.LinkPersistInfo(this.ClockSyncButton)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // AlarmViewBtn
            // 
            this.AlarmViewBtn.Caption = "DO Alarm Overview";
            this.AlarmViewBtn.Id = 208;
            this.AlarmViewBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.AlarmViewBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.AlarmViewBtn.Name = "AlarmViewBtn";
            this.AlarmViewBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AlarmViewBtn_ItemClick);
            // 
            // Setup_newpond
            // 
            this.Setup_newpond.Caption = "New pond";
            this.Setup_newpond.Id = 17;
            this.Setup_newpond.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Setup_newpond.ItemAppearance.Normal.Options.UseFont = true;
            this.Setup_newpond.Name = "Setup_newpond";
            this.Setup_newpond.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Setup_newpond_Click);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Pond list";
            this.barButtonItem6.Id = 18;
            this.barButtonItem6.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem6.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.setup_pondlist_Click);
            // 
            // barButtonItem27
            // 
            this.barButtonItem27.Caption = "Radio Configuration";
            this.barButtonItem27.Id = 137;
            this.barButtonItem27.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem27.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem27.Name = "barButtonItem27";
            this.barButtonItem27.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.setup_portsettings_Click);
            // 
            // ClockSyncButton
            // 
            this.ClockSyncButton.Caption = "Master clock sync";
            this.ClockSyncButton.Id = 156;
            this.ClockSyncButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ClockSyncButton.ItemAppearance.Normal.Options.UseFont = true;
            this.ClockSyncButton.Name = "ClockSyncButton";
            this.ClockSyncButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClockSyncButton_ItemClick);
            // 
            // barButtonDoBoost
            // 
            this.barButtonDoBoost.Caption = "DO Boost";
            this.barButtonDoBoost.Id = 201;
            this.barButtonDoBoost.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonDoBoost.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonDoBoost.Name = "barButtonDoBoost";
            this.barButtonDoBoost.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDoSnooze_ItemClick);
            // 
            // barSubItemSnooze
            // 
            this.barSubItemSnooze.Caption = "Snooze";
            this.barSubItemSnooze.Id = 199;
            this.barSubItemSnooze.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItemSnooze.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItemSnooze.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barIVRsnooze),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem41)});
            this.barSubItemSnooze.Name = "barSubItemSnooze";
            // 
            // barIVRsnooze
            // 
            this.barIVRsnooze.Caption = "Phone Snooze";
            this.barIVRsnooze.Id = 122;
            this.barIVRsnooze.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barIVRsnooze.ItemAppearance.Normal.Options.UseFont = true;
            this.barIVRsnooze.Name = "barIVRsnooze";
            this.barIVRsnooze.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.IvrSnoozeButton_ItemClick);
            // 
            // barButtonItem41
            // 
            this.barButtonItem41.Caption = "Email Snooze";
            this.barButtonItem41.Id = 200;
            this.barButtonItem41.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem41.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem41.Name = "barButtonItem41";
            this.barButtonItem41.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EmailSnoozeButton_ItemClick);
            // 
            // barButtonQuickCharts
            // 
            this.barButtonQuickCharts.Caption = "Quick Charts";
            this.barButtonQuickCharts.Id = 182;
            this.barButtonQuickCharts.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonQuickCharts.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonQuickCharts.Name = "barButtonQuickCharts";
            this.barButtonQuickCharts.Tag = "Open";
            this.barButtonQuickCharts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewQuickChartClick);
            // 
            // barButtonItem28
            // 
            this.barButtonItem28.Caption = "Buoy info";
            this.barButtonItem28.Id = 185;
            this.barButtonItem28.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem28.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem28.Name = "barButtonItem28";
            this.barButtonItem28.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemBuoy_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Help";
            this.barSubItem4.Id = 3;
            this.barSubItem4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem4.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.HelpTopics),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.help_register),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDiagnostics),
            new DevExpress.XtraBars.LinkPersistInfo(this.FTDIdriverbutton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticID),
            new DevExpress.XtraBars.LinkPersistInfo(this.SentinelButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonAlertTest),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonUpgradeManager),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton2630Upgrade),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonGlobalLimits),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonMCSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonConfigs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonVersions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLogMenu)});
            this.barSubItem4.Name = "barSubItem4";
            this.barSubItem4.GetItemData += new System.EventHandler(this.HelpAboutDropDown);
            // 
            // HelpTopics
            // 
            this.HelpTopics.Caption = "Help Topics";
            this.HelpTopics.Id = 141;
            this.HelpTopics.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.HelpTopics.ItemAppearance.Normal.Options.UseFont = true;
            this.HelpTopics.Name = "HelpTopics";
            this.HelpTopics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Form_HelpRequested);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "About";
            this.barButtonItem3.Id = 15;
            this.barButtonItem3.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem3.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.help_about_Click);
            // 
            // help_register
            // 
            this.help_register.Caption = "Register";
            this.help_register.Id = 16;
            this.help_register.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.help_register.ItemAppearance.Normal.Options.UseFont = true;
            this.help_register.Name = "help_register";
            this.help_register.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.help_register_Click);
            // 
            // barButtonDiagnostics
            // 
            this.barButtonDiagnostics.Caption = "Diagnostics";
            this.barButtonDiagnostics.Id = 107;
            this.barButtonDiagnostics.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonDiagnostics.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonDiagnostics.Name = "barButtonDiagnostics";
            this.barButtonDiagnostics.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonDiagnostics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Diagnostics_ItemClick);
            // 
            // FTDIdriverbutton
            // 
            this.FTDIdriverbutton.Caption = "Install FTDI drivers";
            this.FTDIdriverbutton.Id = 112;
            this.FTDIdriverbutton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FTDIdriverbutton.ItemAppearance.Normal.Options.UseFont = true;
            this.FTDIdriverbutton.Name = "FTDIdriverbutton";
            this.FTDIdriverbutton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FTDIdriver_ItemClick);
            // 
            // barStaticID
            // 
            this.barStaticID.Caption = "Computer ID";
            this.barStaticID.Id = 113;
            this.barStaticID.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barStaticID.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticID.Name = "barStaticID";
            // 
            // SentinelButton
            // 
            this.SentinelButton.Caption = "Sentinel";
            this.SentinelButton.Id = 150;
            this.SentinelButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.SentinelButton.ItemAppearance.Normal.Options.UseFont = true;
            this.SentinelButton.Name = "SentinelButton";
            this.SentinelButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Sentinel_ItemClick);
            // 
            // barButtonAlertTest
            // 
            this.barButtonAlertTest.Caption = "Alert System test";
            this.barButtonAlertTest.Id = 168;
            this.barButtonAlertTest.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonAlertTest.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonAlertTest.Name = "barButtonAlertTest";
            this.barButtonAlertTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AlertSystem_ItemClick);
            // 
            // barButtonUpgradeManager
            // 
            this.barButtonUpgradeManager.Caption = "Firmware";
            this.barButtonUpgradeManager.Id = 175;
            this.barButtonUpgradeManager.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonUpgradeManager.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonUpgradeManager.Name = "barButtonUpgradeManager";
            this.barButtonUpgradeManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUpgradeManager_ItemClick);
            // 
            // barButton2630Upgrade
            // 
            this.barButton2630Upgrade.Caption = "2630 Firmware";
            this.barButton2630Upgrade.Id = 214;
            this.barButton2630Upgrade.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButton2630Upgrade.ItemAppearance.Normal.Options.UseFont = true;
            this.barButton2630Upgrade.Name = "barButton2630Upgrade";
            this.barButton2630Upgrade.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton2630Upgrade_ItemClick);
            // 
            // barButtonGlobalLimits
            // 
            this.barButtonGlobalLimits.Caption = "Global Settings";
            this.barButtonGlobalLimits.Id = 176;
            this.barButtonGlobalLimits.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonGlobalLimits.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonGlobalLimits.Name = "barButtonGlobalLimits";
            this.barButtonGlobalLimits.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonGlobalLimits_ItemClick);
            // 
            // barButtonMCSettings
            // 
            this.barButtonMCSettings.Caption = "Aeration Loss Settings";
            this.barButtonMCSettings.Id = 211;
            this.barButtonMCSettings.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonMCSettings.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonMCSettings.Name = "barButtonMCSettings";
            this.barButtonMCSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMC_Setup_ItemClick);
            // 
            // barButtonConfigs
            // 
            this.barButtonConfigs.Caption = "Configs";
            this.barButtonConfigs.Id = 186;
            this.barButtonConfigs.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonConfigs.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonConfigs.Name = "barButtonConfigs";
            this.barButtonConfigs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConfigs_ItemClick);
            // 
            // barButtonVersions
            // 
            this.barButtonVersions.Caption = "Version History";
            this.barButtonVersions.Id = 210;
            this.barButtonVersions.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonVersions.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonVersions.Name = "barButtonVersions";
            this.barButtonVersions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonVersions_ItemClick);
            // 
            // barLogMenu
            // 
            this.barLogMenu.Caption = "Logs";
            this.barLogMenu.Id = 173;
            this.barLogMenu.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barLogMenu.ItemAppearance.Normal.Options.UseFont = true;
            this.barLogMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckLogRadio),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckLogProgram),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem25),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7)});
            this.barLogMenu.Name = "barLogMenu";
            // 
            // barCheckLogRadio
            // 
            this.barCheckLogRadio.Caption = "Log radio";
            this.barCheckLogRadio.Id = 172;
            this.barCheckLogRadio.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barCheckLogRadio.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckLogRadio.Name = "barCheckLogRadio";
            this.barCheckLogRadio.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckLogRadio_CheckedChanged);
            // 
            // barCheckLogProgram
            // 
            this.barCheckLogProgram.Caption = "Log program";
            this.barCheckLogProgram.Id = 171;
            this.barCheckLogProgram.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barCheckLogProgram.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckLogProgram.Name = "barCheckLogProgram";
            this.barCheckLogProgram.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckLogProgram_CheckedChanged);
            // 
            // barButtonItem25
            // 
            this.barButtonItem25.Caption = "Open log folder";
            this.barButtonItem25.Id = 174;
            this.barButtonItem25.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem25.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem25.Name = "barButtonItem25";
            this.barButtonItem25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barViewLogFolderClick);
            // 
            // barButtonUpdateAvailable
            // 
            this.barButtonUpdateAvailable.Caption = "Update available";
            this.barButtonUpdateAvailable.Id = 197;
            this.barButtonUpdateAvailable.Name = "barButtonUpdateAvailable";
            this.barButtonUpdateAvailable.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonUpdateAvailable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUpdateAvailable_ItemClick);
            // 
            // HelpItem
            // 
            this.HelpItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.HelpItem.Caption = "?";
            this.HelpItem.Id = 143;
            this.HelpItem.ImageOptions.Image = global::Quaroza.Properties.Resources.Question;
            this.HelpItem.Name = "HelpItem";
            this.HelpItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.HelpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenHelpPopUp);
            // 
            // bar3
            // 
            this.bar3.BarAppearance.Normal.Image = ((System.Drawing.Image)(resources.GetObject("bar3.BarAppearance.Normal.Image")));
            this.bar3.BarAppearance.Normal.Options.UseImage = true;
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.BarTX, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.BarRX, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusBar, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.SnoozeText),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticClock),
            new DevExpress.XtraBars.LinkPersistInfo(this.mqttStatus)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DisableClose = true;
            this.bar3.OptionsBar.DisableCustomization = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItem1.Caption = "-";
            this.barStaticItem1.Id = 60;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.Size = new System.Drawing.Size(125, 0);
            this.barStaticItem1.Width = 125;
            // 
            // BarTX
            // 
            this.BarTX.Caption = "TX";
            this.BarTX.Id = 48;
            this.BarTX.ImageOptions.ImageIndex = 0;
            this.BarTX.Name = "BarTX";
            this.BarTX.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // BarRX
            // 
            this.BarRX.Caption = "RX";
            this.BarRX.Id = 49;
            this.BarRX.ImageOptions.ImageIndex = 0;
            this.BarRX.Name = "BarRX";
            this.BarRX.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // StatusBar
            // 
            this.StatusBar.Id = 82;
            this.StatusBar.Name = "StatusBar";
            // 
            // SnoozeText
            // 
            this.SnoozeText.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.SnoozeText.Id = 121;
            this.SnoozeText.Name = "SnoozeText";
            // 
            // barStaticClock
            // 
            this.barStaticClock.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticClock.Caption = "Clock";
            this.barStaticClock.Id = 167;
            this.barStaticClock.Name = "barStaticClock";
            // 
            // mqttStatus
            // 
            this.mqttStatus.Caption = "MQTT";
            this.mqttStatus.Id = 209;
            this.mqttStatus.ImageOptions.ImageIndex = 5;
            this.mqttStatus.ImageToTextAlignment = DevExpress.XtraBars.BarItemImageToTextAlignment.BeforeText;
            this.mqttStatus.Name = "mqttStatus";
            this.mqttStatus.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesBar.MenuAnimationType = DevExpress.XtraBars.AnimationType.System;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(809, 49);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 554);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(809, 25);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 49);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 505);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(809, 49);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 505);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "Greenbutton.bmp");
            this.imageList1.Images.SetKeyName(1, "Whitebutton.bmp");
            this.imageList1.Images.SetKeyName(2, "Yellowbutton.bmp");
            this.imageList1.Images.SetKeyName(3, "Redbutton.bmp");
            this.imageList1.Images.SetKeyName(4, "mqtt-icon-disabled.png");
            this.imageList1.Images.SetKeyName(5, "mqtt-icon-green.png");
            this.imageList1.Images.SetKeyName(6, "mqtt-icon-red.png");
            // 
            // barViewRssi
            // 
            this.barViewRssi.Id = 133;
            this.barViewRssi.Name = "barViewRssi";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Setpoints";
            this.barButtonItem4.Id = 94;
            this.barButtonItem4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem4.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Setpoints_Click);
            // 
            // barSubItem10
            // 
            this.barSubItem10.Caption = "Tools";
            this.barSubItem10.Id = 95;
            this.barSubItem10.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barSubItem10.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem10.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11)});
            this.barSubItem10.Name = "barSubItem10";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Edit";
            this.barButtonItem5.Id = 96;
            this.barButtonItem5.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem5.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Edit_Click);
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Delete";
            this.barButtonItem11.Id = 97;
            this.barButtonItem11.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem11.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Delete_Click);
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "Alarms";
            this.barButtonItem12.Id = 98;
            this.barButtonItem12.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem12.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Alarm_Click);
            // 
            // barButtonItem13
            // 
            this.barButtonItem13.Caption = "Alerts";
            this.barButtonItem13.Id = 99;
            this.barButtonItem13.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem13.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Alert_Click);
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Caption = "Setpoints";
            this.barButtonItem14.Id = 100;
            this.barButtonItem14.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem14.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Setpoints_Click);
            // 
            // barButtonItem15
            // 
            this.barButtonItem15.Caption = "Timers";
            this.barButtonItem15.Id = 101;
            this.barButtonItem15.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem15.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem15.Name = "barButtonItem15";
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Timers_Click);
            // 
            // barButtonItemResets
            // 
            this.barButtonItemResets.Caption = "Resets";
            this.barButtonItemResets.Id = 102;
            this.barButtonItemResets.ImageOptions.LargeImageIndex = 0;
            this.barButtonItemResets.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItemResets.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Black;
            this.barButtonItemResets.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItemResets.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonItemResets.Name = "barButtonItemResets";
            this.barButtonItemResets.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Resets_Click);
            // 
            // barSubItem11
            // 
            this.barSubItem11.Caption = "Tools";
            this.barSubItem11.Id = 104;
            this.barSubItem11.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barSubItem11.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem11.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem18),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem19)});
            this.barSubItem11.Name = "barSubItem11";
            // 
            // barButtonItem18
            // 
            this.barButtonItem18.Caption = "Edit";
            this.barButtonItem18.Id = 105;
            this.barButtonItem18.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem18.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem18.Name = "barButtonItem18";
            this.barButtonItem18.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Edit_Click);
            // 
            // barButtonItem19
            // 
            this.barButtonItem19.Caption = "Delete";
            this.barButtonItem19.Id = 106;
            this.barButtonItem19.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem19.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem19.Name = "barButtonItem19";
            this.barButtonItem19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Delete_Click);
            // 
            // barButtonItem20
            // 
            this.barButtonItem20.Caption = "Settings";
            this.barButtonItem20.Id = 109;
            this.barButtonItem20.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem20.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem20.Name = "barButtonItem20";
            this.barButtonItem20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadPondHome);
            // 
            // barButtonItem22
            // 
            this.barButtonItem22.Caption = "8 Day Graph";
            this.barButtonItem22.Id = 111;
            this.barButtonItem22.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem22.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem22.Name = "barButtonItem22";
            this.barButtonItem22.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadQuaroza8_ItemClick);
            // 
            // barButtonItem24
            // 
            this.barButtonItem24.Caption = "Convert V 1.2.14 type XML files";
            this.barButtonItem24.Id = 118;
            this.barButtonItem24.Name = "barButtonItem24";
            // 
            // GoQuickStart
            // 
            this.GoQuickStart.Caption = "Quick start";
            this.GoQuickStart.Id = 144;
            this.GoQuickStart.ImageOptions.Image = global::Quaroza.Properties.Resources.QuickStart;
            this.GoQuickStart.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.GoQuickStart.ItemAppearance.Normal.Options.UseFont = true;
            this.GoQuickStart.Name = "GoQuickStart";
            this.GoQuickStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Form_HelpRequested);
            // 
            // GoExplorer
            // 
            this.GoExplorer.Caption = "Explorer";
            this.GoExplorer.Id = 145;
            this.GoExplorer.ImageOptions.Image = global::Quaroza.Properties.Resources.EmptyExplorer;
            this.GoExplorer.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.GoExplorer.ItemAppearance.Normal.Options.UseFont = true;
            this.GoExplorer.Name = "GoExplorer";
            this.GoExplorer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Form_HelpRequested);
            // 
            // GoIcon
            // 
            this.GoIcon.Caption = "Icons";
            this.GoIcon.Id = 147;
            this.GoIcon.ImageOptions.Image = global::Quaroza.Properties.Resources.MenuIcon;
            this.GoIcon.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.GoIcon.ItemAppearance.Normal.Options.UseFont = true;
            this.GoIcon.Name = "GoIcon";
            this.GoIcon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Form_HelpRequested);
            // 
            // GoAllTopics
            // 
            this.GoAllTopics.Caption = "All topics";
            this.GoAllTopics.Id = 148;
            this.GoAllTopics.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.GoAllTopics.ItemAppearance.Normal.Options.UseFont = true;
            this.GoAllTopics.Name = "GoAllTopics";
            this.GoAllTopics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Form_HelpRequested);
            // 
            // LimitsResets
            // 
            this.LimitsResets.Caption = "Limits && Resets";
            this.LimitsResets.Id = 151;
            this.LimitsResets.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.LimitsResets.ItemAppearance.Normal.Options.UseFont = true;
            this.LimitsResets.Name = "LimitsResets";
            this.LimitsResets.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.LimitsResets.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LimitsResets_ItemClick);
            // 
            // barSubItem15
            // 
            this.barSubItem15.Caption = "Seine/Service";
            this.barSubItem15.Id = 152;
            this.barSubItem15.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barSubItem15.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem15.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckServiceMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckSeineMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckBuoy1Disable),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckBuoy2Disable)});
            this.barSubItem15.Name = "barSubItem15";
            // 
            // barCheckServiceMode
            // 
            this.barCheckServiceMode.Caption = "Service mode";
            this.barCheckServiceMode.Id = 154;
            this.barCheckServiceMode.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barCheckServiceMode.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckServiceMode.Name = "barCheckServiceMode";
            this.barCheckServiceMode.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckServiceMode_CheckedChanged);
            // 
            // barCheckSeineMode
            // 
            this.barCheckSeineMode.Caption = "Seine mode";
            this.barCheckSeineMode.Id = 155;
            this.barCheckSeineMode.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barCheckSeineMode.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckSeineMode.Name = "barCheckSeineMode";
            this.barCheckSeineMode.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckSeineMode_CheckedChanged);
            // 
            // barCheckBuoy1Disable
            // 
            this.barCheckBuoy1Disable.Caption = "Buoy 1 Disable";
            this.barCheckBuoy1Disable.Id = 169;
            this.barCheckBuoy1Disable.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barCheckBuoy1Disable.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckBuoy1Disable.Name = "barCheckBuoy1Disable";
            this.barCheckBuoy1Disable.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckBuoy1Disable_CheckedChanged);
            // 
            // barCheckBuoy2Disable
            // 
            this.barCheckBuoy2Disable.Caption = "Buoy 2 Disable";
            this.barCheckBuoy2Disable.Id = 170;
            this.barCheckBuoy2Disable.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barCheckBuoy2Disable.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckBuoy2Disable.Name = "barCheckBuoy2Disable";
            this.barCheckBuoy2Disable.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckBuoy2Disable_CheckedChanged);
            // 
            // barButtonItem30
            // 
            this.barButtonItem30.Caption = "System log";
            this.barButtonItem30.Id = 157;
            this.barButtonItem30.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem30.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem30.Name = "barButtonItem30";
            this.barButtonItem30.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SystemLog_ItemClick);
            // 
            // barButtonItem35
            // 
            this.barButtonItem35.Caption = "2 Day Graph";
            this.barButtonItem35.Id = 162;
            this.barButtonItem35.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem35.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem35.Name = "barButtonItem35";
            this.barButtonItem35.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadQuaroza2_ItemClick);
            // 
            // TempCalibration
            // 
            this.TempCalibration.Caption = "Temp calibration";
            this.TempCalibration.Id = 165;
            this.TempCalibration.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.TempCalibration.ItemAppearance.Normal.Options.UseFont = true;
            this.TempCalibration.Name = "TempCalibration";
            this.TempCalibration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TempAdjust_ItemClick);
            // 
            // importSmsConfig
            // 
            this.importSmsConfig.Caption = "Load Configuration";
            this.importSmsConfig.Id = 203;
            this.importSmsConfig.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.importSmsConfig.ItemAppearance.Normal.Options.UseFont = true;
            this.importSmsConfig.Name = "importSmsConfig";
            // 
            // exportSmsConfig
            // 
            this.exportSmsConfig.Caption = "Save Configuration";
            this.exportSmsConfig.Id = 204;
            this.exportSmsConfig.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.exportSmsConfig.ItemAppearance.Normal.Options.UseFont = true;
            this.exportSmsConfig.Name = "exportSmsConfig";
            // 
            // barSubItem20
            // 
            this.barSubItem20.Caption = "Recipients and Sounds";
            this.barSubItem20.Id = 205;
            this.barSubItem20.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem20.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem20.Name = "barSubItem20";
            // 
            // barButtonItem42
            // 
            this.barButtonItem42.Caption = "Settings";
            this.barButtonItem42.Id = 206;
            this.barButtonItem42.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem42.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem42.Name = "barButtonItem42";
            this.barButtonItem42.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadHarvestBuoy);
            // 
            // SolarMixing
            // 
            this.SolarMixing.Caption = "Day Mixing";
            this.SolarMixing.Id = 212;
            this.SolarMixing.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.SolarMixing.ItemAppearance.Normal.Options.UseFont = true;
            this.SolarMixing.Name = "SolarMixing";
            this.SolarMixing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SolarMixer_Click);
            // 
            // SmartAeration
            // 
            this.SmartAeration.Caption = "Smart Aeration";
            this.SmartAeration.Id = 213;
            this.SmartAeration.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.SmartAeration.ItemAppearance.Normal.Options.UseFont = true;
            this.SmartAeration.Name = "SmartAeration";
            this.SmartAeration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SmartAeration_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.White;
            this.imageList2.Images.SetKeyName(0, "Whitebutton.bmp");
            this.imageList2.Images.SetKeyName(1, "Greenbutton.bmp");
            this.imageList2.Images.SetKeyName(2, "Yellowbutton.bmp");
            this.imageList2.Images.SetKeyName(3, "Redbutton.bmp");
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // repositoryItemTextEdit5
            // 
            this.repositoryItemTextEdit5.AutoHeight = false;
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            // 
            // repositoryItemTextEdit6
            // 
            this.repositoryItemTextEdit6.AutoHeight = false;
            this.repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
            // 
            // repositoryItemPictureEdit4
            // 
            this.repositoryItemPictureEdit4.Name = "repositoryItemPictureEdit4";
            // 
            // repositoryItemPictureEdit5
            // 
            this.repositoryItemPictureEdit5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("repositoryItemPictureEdit5.Appearance.Image")));
            this.repositoryItemPictureEdit5.Appearance.Options.UseImage = true;
            this.repositoryItemPictureEdit5.Name = "repositoryItemPictureEdit5";
            // 
            // repositoryItemPictureEdit6
            // 
            this.repositoryItemPictureEdit6.Name = "repositoryItemPictureEdit6";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemTextEdit7
            // 
            this.repositoryItemTextEdit7.AutoHeight = false;
            this.repositoryItemTextEdit7.Name = "repositoryItemTextEdit7";
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            // 
            // repositoryItemPopupContainerEdit2
            // 
            this.repositoryItemPopupContainerEdit2.AutoHeight = false;
            this.repositoryItemPopupContainerEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit2.Name = "repositoryItemPopupContainerEdit2";
            // 
            // repositoryItemTextEdit8
            // 
            this.repositoryItemTextEdit8.AutoHeight = false;
            this.repositoryItemTextEdit8.Name = "repositoryItemTextEdit8";
            // 
            // repositoryItemPopupContainerEdit3
            // 
            this.repositoryItemPopupContainerEdit3.AutoHeight = false;
            this.repositoryItemPopupContainerEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit3.Name = "repositoryItemPopupContainerEdit3";
            // 
            // repositoryItemTextEdit9
            // 
            this.repositoryItemTextEdit9.AutoHeight = false;
            this.repositoryItemTextEdit9.Name = "repositoryItemTextEdit9";
            // 
            // repositoryItemTextEdit10
            // 
            this.repositoryItemTextEdit10.AutoHeight = false;
            this.repositoryItemTextEdit10.Name = "repositoryItemTextEdit10";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemRadioGroup2
            // 
            this.repositoryItemRadioGroup2.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemRadioGroup2.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Lower Left"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Lower right"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Upper left"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Upper right")});
            this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
            // 
            // repositoryItemRadioGroup3
            // 
            this.repositoryItemRadioGroup3.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Lower left"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Lower right"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Upper left"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Upper right")});
            this.repositoryItemRadioGroup3.Name = "repositoryItemRadioGroup3";
            // 
            // repositoryItemTextEdit11
            // 
            this.repositoryItemTextEdit11.AutoHeight = false;
            this.repositoryItemTextEdit11.Name = "repositoryItemTextEdit11";
            // 
            // Alerts
            // 
            this.Alerts.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.Alerts.Appearance.Options.UseFont = true;
            this.Alerts.Caption = "Alerts";
            this.Alerts.ControlContainer = this.navBarGroupControlContainer2;
            this.Alerts.GroupClientHeight = 80;
            this.Alerts.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.Alerts.Name = "Alerts";
            // 
            // ProgramLog
            // 
            this.ProgramLog.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.ProgramLog.Appearance.Options.UseFont = true;
            this.ProgramLog.Caption = "Program log";
            this.ProgramLog.ControlContainer = this.navBarGroupControlContainer3;
            this.ProgramLog.GroupClientHeight = 80;
            this.ProgramLog.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.ProgramLog.Name = "ProgramLog";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.DropDownControl = this.popupControlContainer1;
            this.barButtonItem1.Id = 61;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // alertControl1
            // 
            this.alertControl1.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Fast;
            this.alertControl1.AlertClick += new DevExpress.XtraBars.Alerter.AlertClickEventHandler(this.alertControl1_AlertClick);
            // 
            // InfoButton
            // 
            this.InfoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.InfoButton.Appearance.ForeColor = System.Drawing.Color.Black;
            this.InfoButton.Appearance.Options.UseFont = true;
            this.InfoButton.Appearance.Options.UseForeColor = true;
            this.InfoButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.InfoButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.InfoButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.InfoButton.DropDownControl = this.popupControlContainer1;
            this.InfoButton.ImageOptions.ImageList = this.imageList2;
            this.InfoButton.Location = new System.Drawing.Point(0, 49);
            this.InfoButton.MenuManager = this.barManager1;
            this.InfoButton.Name = "InfoButton";
            this.InfoButton.Size = new System.Drawing.Size(809, 30);
            this.InfoButton.TabIndex = 15;
            this.InfoButton.Tag = "alarms_and_alerts_explorer";
            this.InfoButton.Text = "Alert/Alarm Information";
            // 
            // StatusText
            // 
            this.StatusText.Interval = 60000;
            this.StatusText.Tick += new System.EventHandler(this.StatusText_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(400, 300);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(183, 144);
            // 
            // wizardPage1
            // 
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(368, 155);
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(183, 144);
            // 
            // popupMenuQuaroza
            // 
            this.popupMenuQuaroza.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem13),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem15),
            new DevExpress.XtraBars.LinkPersistInfo(this.SolarMixing),
            new DevExpress.XtraBars.LinkPersistInfo(this.SmartAeration),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem20),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemResets),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem35),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem22),
            new DevExpress.XtraBars.LinkPersistInfo(this.LimitsResets),
            new DevExpress.XtraBars.LinkPersistInfo(this.TempCalibration),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem30),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem15),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem11, true)});
            this.popupMenuQuaroza.Manager = this.barManager1;
            this.popupMenuQuaroza.Name = "popupMenuQuaroza";
            this.popupMenuQuaroza.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuQuaroza_BeforePopup);
            // 
            // LicenseTimer
            // 
            this.LicenseTimer.Interval = 60000;
            this.LicenseTimer.Tick += new System.EventHandler(this.LicenseTimer_Tick);
            // 
            // HelpMenu
            // 
            this.HelpMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.GoQuickStart, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.GoExplorer),
            new DevExpress.XtraBars.LinkPersistInfo(this.GoIcon),
            new DevExpress.XtraBars.LinkPersistInfo(this.GoAllTopics)});
            this.HelpMenu.Manager = this.barManager1;
            this.HelpMenu.MenuAppearance.MenuCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.HelpMenu.MenuAppearance.MenuCaption.Options.UseFont = true;
            this.HelpMenu.MenuCaption = "Help";
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.ShowCaption = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerVistaVolume_DoWork);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerXP_DoWork);
            // 
            // popupMenuHarvest
            // 
            this.popupMenuHarvest.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem42),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem35),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem11, true)});
            this.popupMenuHarvest.Manager = this.barManager1;
            this.popupMenuHarvest.Name = "popupMenuHarvest";
            // 
            // guiTimer
            // 
            this.guiTimer.Enabled = true;
            this.guiTimer.Interval = 50;
            this.guiTimer.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Buoy Log Viewer";
            this.barButtonItem7.Id = 215;
            this.barButtonItem7.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem7.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // Home
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(809, 579);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.InfoButton);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DoubleBuffered = true;
            this.IconOptions.Image = global::Quaroza.Properties.Resources.favicon;
            this.MinimumSize = new System.Drawing.Size(500, 355);
            this.Name = "Home";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Quaroza Technologies";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Shown += new System.EventHandler(this.Home_Shown);
            this.ResizeEnd += new System.EventHandler(this.Home_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Flasher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerrx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timertx)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.navBarControl1.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AlarmList)).EndInit();
            this.navBarGroupControlContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AlertList)).EndInit();
            this.navBarGroupControlContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MessageWindow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuQuaroza)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuHarvest)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
