namespace Quaroza
{
    partial class SolarMixerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel4 = new System.Windows.Forms.Panel();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barRefreshButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barWriteButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem4 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barEditEnabled = new DevExpress.XtraBars.BarEditItem();
            this.EnabledColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barEditDisabled = new DevExpress.XtraBars.BarEditItem();
            this.DisabledColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.Question = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem5 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem7 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem8 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.spinEdit2 = new DevExpress.XtraEditors.SpinEdit();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.doSetting3 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.RunTime3 = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditRunPeriod3 = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.check3x12 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x7 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x11 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x8 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x10 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x9 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x6 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x1 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x5 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x2 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x4 = new DevExpress.XtraEditors.CheckEdit();
            this.check3x3 = new DevExpress.XtraEditors.CheckEdit();
            this.Enabled3 = new DevExpress.XtraEditors.CheckEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.timerSet3 = new Quaroza.TimerSet();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.doSetting2 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.RunTime2 = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditRunPeriod2 = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.check2x12 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x7 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x11 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x8 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x10 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x9 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x6 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x1 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x5 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x2 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x4 = new DevExpress.XtraEditors.CheckEdit();
            this.check2x3 = new DevExpress.XtraEditors.CheckEdit();
            this.Enabled2 = new DevExpress.XtraEditors.CheckEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.timerSet2 = new Quaroza.TimerSet();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.doSetting1 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.RunTime1 = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditRunPeriod1 = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.check1x12 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x7 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x11 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x8 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x10 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x9 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x6 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x1 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x5 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x2 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x4 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x3 = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.timerSet1 = new Quaroza.TimerSet();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.Enabled1 = new DevExpress.XtraEditors.CheckEdit();
            this.TimerPage = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisabledColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doSetting3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunTime3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRunPeriod3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check3x12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled3.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doSetting2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunTime2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRunPeriod2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check2x12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled2.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doSetting1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunTime1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRunPeriod1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check1x12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x3.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimerPage)).BeginInit();
            this.TimerPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 100);
            this.panel4.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barRefreshButton,
            this.barWriteButton,
            this.barLargeButtonItem4,
            this.barEditEnabled,
            this.barEditDisabled,
            this.barButtonItem2,
            this.Question,
            this.barEditItem5,
            this.barEditItem7,
            this.barEditItem8});
            this.barManager1.MaxItemId = 22;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.EnabledColor,
            this.repositoryItemTextEdit1,
            this.DisabledColor,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4,
            this.repositoryItemTextEdit5,
            this.repositoryItemTextEdit6,
            this.repositoryItemTextEdit7,
            this.repositoryItemTextEdit8,
            this.repositoryItemTextEdit9,
            this.repositoryItemTextEdit10});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barRefreshButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barWriteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem4)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barRefreshButton
            // 
            this.barRefreshButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barRefreshButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barRefreshButton.Caption = "Refresh";
            this.barRefreshButton.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Top;
            this.barRefreshButton.Id = 0;
            this.barRefreshButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barRefreshButton.ItemAppearance.Normal.Options.UseFont = true;
            this.barRefreshButton.MinSize = new System.Drawing.Size(100, 0);
            this.barRefreshButton.Name = "barRefreshButton";
            this.barRefreshButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barRefreshButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshButton_Click);
            // 
            // barWriteButton
            // 
            this.barWriteButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barWriteButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barWriteButton.Caption = "Write";
            this.barWriteButton.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Top;
            this.barWriteButton.Id = 3;
            this.barWriteButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barWriteButton.ItemAppearance.Normal.Options.UseFont = true;
            this.barWriteButton.MinSize = new System.Drawing.Size(100, 0);
            this.barWriteButton.Name = "barWriteButton";
            this.barWriteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barWriteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.WriteButton_Click);
            // 
            // barLargeButtonItem4
            // 
            this.barLargeButtonItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barLargeButtonItem4.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barLargeButtonItem4.Caption = "OK";
            this.barLargeButtonItem4.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Top;
            this.barLargeButtonItem4.Id = 4;
            this.barLargeButtonItem4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barLargeButtonItem4.ItemAppearance.Normal.Options.UseFont = true;
            this.barLargeButtonItem4.MinSize = new System.Drawing.Size(100, 0);
            this.barLargeButtonItem4.Name = "barLargeButtonItem4";
            this.barLargeButtonItem4.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barLargeButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Exit_Click);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(705, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 450);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(705, 28);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 450);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(705, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 450);
            // 
            // barEditEnabled
            // 
            this.barEditEnabled.Caption = "Enabled";
            this.barEditEnabled.Edit = this.EnabledColor;
            this.barEditEnabled.Id = 6;
            this.barEditEnabled.Name = "barEditEnabled";
            // 
            // EnabledColor
            // 
            this.EnabledColor.AutoHeight = false;
            this.EnabledColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EnabledColor.Name = "EnabledColor";
            // 
            // barEditDisabled
            // 
            this.barEditDisabled.Caption = "Disabled";
            this.barEditDisabled.Edit = this.DisabledColor;
            this.barEditDisabled.Id = 9;
            this.barEditDisabled.Name = "barEditDisabled";
            // 
            // DisabledColor
            // 
            this.DisabledColor.AutoHeight = false;
            this.DisabledColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DisabledColor.Name = "DisabledColor";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Reset to default";
            this.barButtonItem2.Id = 10;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // Question
            // 
            this.Question.Caption = "??";
            this.Question.Id = 11;
            this.Question.ImageOptions.Image = global::Quaroza.Properties.Resources.Question;
            this.Question.Name = "Question";
            // 
            // barEditItem5
            // 
            this.barEditItem5.Caption = "barEditItem5";
            this.barEditItem5.Edit = this.repositoryItemTextEdit6;
            this.barEditItem5.Id = 17;
            this.barEditItem5.Name = "barEditItem5";
            // 
            // repositoryItemTextEdit6
            // 
            this.repositoryItemTextEdit6.AutoHeight = false;
            this.repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";
            // 
            // barEditItem7
            // 
            this.barEditItem7.Caption = "barEditItem7";
            this.barEditItem7.Edit = this.repositoryItemTextEdit8;
            this.barEditItem7.Id = 19;
            this.barEditItem7.Name = "barEditItem7";
            // 
            // repositoryItemTextEdit8
            // 
            this.repositoryItemTextEdit8.AutoHeight = false;
            this.repositoryItemTextEdit8.Name = "repositoryItemTextEdit8";
            // 
            // barEditItem8
            // 
            this.barEditItem8.Caption = "barEditItem8";
            this.barEditItem8.Edit = this.repositoryItemTextEdit9;
            this.barEditItem8.Id = 20;
            this.barEditItem8.Name = "barEditItem8";
            // 
            // repositoryItemTextEdit9
            // 
            this.repositoryItemTextEdit9.AutoHeight = false;
            this.repositoryItemTextEdit9.Name = "repositoryItemTextEdit9";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.repositoryItemTextEdit2.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.repositoryItemTextEdit3.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.repositoryItemTextEdit4.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // repositoryItemTextEdit5
            // 
            this.repositoryItemTextEdit5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.repositoryItemTextEdit5.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit5.AutoHeight = false;
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            // 
            // repositoryItemTextEdit7
            // 
            this.repositoryItemTextEdit7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.repositoryItemTextEdit7.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit7.AutoHeight = false;
            this.repositoryItemTextEdit7.Name = "repositoryItemTextEdit7";
            // 
            // repositoryItemTextEdit10
            // 
            this.repositoryItemTextEdit10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.repositoryItemTextEdit10.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit10.AutoHeight = false;
            this.repositoryItemTextEdit10.Name = "repositoryItemTextEdit10";
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(10, 185);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Aerator 1";
            this.checkEdit1.Size = new System.Drawing.Size(86, 24);
            this.checkEdit1.TabIndex = 7;
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new System.Drawing.Point(10, 35);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "Aerator 1";
            this.checkEdit2.Size = new System.Drawing.Size(86, 24);
            this.checkEdit2.TabIndex = 2;
            // 
            // checkEdit3
            // 
            this.checkEdit3.Location = new System.Drawing.Point(10, 155);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = "Aerator 1";
            this.checkEdit3.Size = new System.Drawing.Size(86, 24);
            this.checkEdit3.TabIndex = 6;
            // 
            // checkEdit4
            // 
            this.checkEdit4.Location = new System.Drawing.Point(10, 65);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = "Aerator 1";
            this.checkEdit4.Size = new System.Drawing.Size(86, 24);
            this.checkEdit4.TabIndex = 3;
            // 
            // checkEdit5
            // 
            this.checkEdit5.Location = new System.Drawing.Point(10, 125);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Caption = "Aerator 1";
            this.checkEdit5.Size = new System.Drawing.Size(86, 24);
            this.checkEdit5.TabIndex = 5;
            // 
            // checkEdit6
            // 
            this.checkEdit6.Location = new System.Drawing.Point(10, 95);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Caption = "Aerator 1";
            this.checkEdit6.Size = new System.Drawing.Size(86, 24);
            this.checkEdit6.TabIndex = 4;
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.Location = new System.Drawing.Point(18, 36);
            this.comboBoxEdit2.MenuManager = this.barManager1;
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.comboBoxEdit2.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit2.Properties.Items.AddRange(new object[] {
            "Single",
            "Daily",
            "Multi",
            "Split Pond Daily",
            "Split Pond Multi"});
            this.comboBoxEdit2.Size = new System.Drawing.Size(129, 26);
            this.comboBoxEdit2.TabIndex = 14;
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(17, 34);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(130, 34);
            this.simpleButton5.TabIndex = 16;
            this.simpleButton5.Text = "Use current time +";
            // 
            // spinEdit2
            // 
            this.spinEdit2.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit2.Location = new System.Drawing.Point(17, 87);
            this.spinEdit2.MenuManager = this.barManager1;
            this.spinEdit2.Name = "spinEdit2";
            this.spinEdit2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.spinEdit2.Properties.Appearance.Options.UseFont = true;
            this.spinEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit2.Properties.IsFloatValue = false;
            this.spinEdit2.Properties.Mask.EditMask = "N00";
            this.spinEdit2.Properties.MaxValue = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.spinEdit2.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit2.Size = new System.Drawing.Size(130, 22);
            this.spinEdit2.TabIndex = 15;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.labelControl6);
            this.xtraTabPage3.Controls.Add(this.doSetting3);
            this.xtraTabPage3.Controls.Add(this.labelControl3);
            this.xtraTabPage3.Controls.Add(this.RunTime3);
            this.xtraTabPage3.Controls.Add(this.checkEditRunPeriod3);
            this.xtraTabPage3.Controls.Add(this.groupControl3);
            this.xtraTabPage3.Controls.Add(this.Enabled3);
            this.xtraTabPage3.Controls.Add(this.panel3);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(703, 427);
            this.xtraTabPage3.Text = "Mixer #3";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(436, 291);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(49, 16);
            this.labelControl6.TabIndex = 23;
            this.labelControl6.Text = "DO Start";
            // 
            // doSetting3
            // 
            this.doSetting3.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            65536});
            this.doSetting3.Location = new System.Drawing.Point(497, 286);
            this.doSetting3.MenuManager = this.barManager1;
            this.doSetting3.Name = "doSetting3";
            this.doSetting3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.doSetting3.Properties.Appearance.Options.UseFont = true;
            this.doSetting3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.doSetting3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.doSetting3.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.doSetting3.Properties.Mask.EditMask = "#0.0";
            this.doSetting3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.doSetting3.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            65536});
            this.doSetting3.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            65536});
            this.doSetting3.Size = new System.Drawing.Size(71, 26);
            this.doSetting3.TabIndex = 22;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(436, 323);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 16);
            this.labelControl3.TabIndex = 21;
            this.labelControl3.Text = "Run Time";
            // 
            // RunTime3
            // 
            this.RunTime3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.RunTime3.Location = new System.Drawing.Point(497, 318);
            this.RunTime3.MenuManager = this.barManager1;
            this.RunTime3.Name = "RunTime3";
            this.RunTime3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.RunTime3.Properties.Appearance.Options.UseFont = true;
            this.RunTime3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RunTime3.Properties.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.RunTime3.Properties.IsFloatValue = false;
            this.RunTime3.Properties.Mask.EditMask = "N00";
            this.RunTime3.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.RunTime3.Size = new System.Drawing.Size(71, 26);
            this.RunTime3.TabIndex = 20;
            // 
            // checkEditRunPeriod3
            // 
            this.checkEditRunPeriod3.Location = new System.Drawing.Point(435, 353);
            this.checkEditRunPeriod3.Name = "checkEditRunPeriod3";
            this.checkEditRunPeriod3.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold);
            this.checkEditRunPeriod3.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditRunPeriod3.Properties.Appearance.Options.UseFont = true;
            this.checkEditRunPeriod3.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditRunPeriod3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEditRunPeriod3.Properties.Caption = "Full Period";
            this.checkEditRunPeriod3.Size = new System.Drawing.Size(132, 26);
            this.checkEditRunPeriod3.TabIndex = 18;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.check3x12);
            this.groupControl3.Controls.Add(this.check3x7);
            this.groupControl3.Controls.Add(this.check3x11);
            this.groupControl3.Controls.Add(this.check3x8);
            this.groupControl3.Controls.Add(this.check3x10);
            this.groupControl3.Controls.Add(this.check3x9);
            this.groupControl3.Controls.Add(this.check3x6);
            this.groupControl3.Controls.Add(this.check3x1);
            this.groupControl3.Controls.Add(this.check3x5);
            this.groupControl3.Controls.Add(this.check3x2);
            this.groupControl3.Controls.Add(this.check3x4);
            this.groupControl3.Controls.Add(this.check3x3);
            this.groupControl3.Location = new System.Drawing.Point(420, 10);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(268, 215);
            this.groupControl3.TabIndex = 11;
            this.groupControl3.Text = "Controlled aerators";
            // 
            // check3x12
            // 
            this.check3x12.Location = new System.Drawing.Point(138, 185);
            this.check3x12.Name = "check3x12";
            this.check3x12.Properties.Caption = "Aerator 1";
            this.check3x12.Size = new System.Drawing.Size(117, 24);
            this.check3x12.TabIndex = 13;
            // 
            // check3x7
            // 
            this.check3x7.Location = new System.Drawing.Point(138, 35);
            this.check3x7.Name = "check3x7";
            this.check3x7.Properties.Caption = "Aerator 123456789";
            this.check3x7.Size = new System.Drawing.Size(117, 24);
            this.check3x7.TabIndex = 8;
            // 
            // check3x11
            // 
            this.check3x11.Location = new System.Drawing.Point(138, 155);
            this.check3x11.Name = "check3x11";
            this.check3x11.Properties.Caption = "Aerator 1";
            this.check3x11.Size = new System.Drawing.Size(117, 24);
            this.check3x11.TabIndex = 12;
            // 
            // check3x8
            // 
            this.check3x8.Location = new System.Drawing.Point(138, 65);
            this.check3x8.Name = "check3x8";
            this.check3x8.Properties.Caption = "Aerator 1";
            this.check3x8.Size = new System.Drawing.Size(117, 24);
            this.check3x8.TabIndex = 9;
            // 
            // check3x10
            // 
            this.check3x10.Location = new System.Drawing.Point(138, 125);
            this.check3x10.Name = "check3x10";
            this.check3x10.Properties.Caption = "Aerator 1";
            this.check3x10.Size = new System.Drawing.Size(117, 24);
            this.check3x10.TabIndex = 11;
            // 
            // check3x9
            // 
            this.check3x9.Location = new System.Drawing.Point(138, 95);
            this.check3x9.Name = "check3x9";
            this.check3x9.Properties.Caption = "Aerator 1";
            this.check3x9.Size = new System.Drawing.Size(117, 24);
            this.check3x9.TabIndex = 10;
            // 
            // check3x6
            // 
            this.check3x6.Location = new System.Drawing.Point(15, 185);
            this.check3x6.Name = "check3x6";
            this.check3x6.Properties.Caption = "Aerator 1";
            this.check3x6.Size = new System.Drawing.Size(117, 24);
            this.check3x6.TabIndex = 7;
            // 
            // check3x1
            // 
            this.check3x1.Location = new System.Drawing.Point(15, 35);
            this.check3x1.Name = "check3x1";
            this.check3x1.Properties.Caption = "Aerator 123456789";
            this.check3x1.Size = new System.Drawing.Size(117, 24);
            this.check3x1.TabIndex = 2;
            // 
            // check3x5
            // 
            this.check3x5.Location = new System.Drawing.Point(15, 155);
            this.check3x5.Name = "check3x5";
            this.check3x5.Properties.Caption = "Aerator 1";
            this.check3x5.Size = new System.Drawing.Size(117, 24);
            this.check3x5.TabIndex = 6;
            // 
            // check3x2
            // 
            this.check3x2.Location = new System.Drawing.Point(15, 65);
            this.check3x2.Name = "check3x2";
            this.check3x2.Properties.Caption = "Aerator 1";
            this.check3x2.Size = new System.Drawing.Size(117, 24);
            this.check3x2.TabIndex = 3;
            // 
            // check3x4
            // 
            this.check3x4.Location = new System.Drawing.Point(15, 125);
            this.check3x4.Name = "check3x4";
            this.check3x4.Properties.Caption = "Aerator 1";
            this.check3x4.Size = new System.Drawing.Size(117, 24);
            this.check3x4.TabIndex = 5;
            // 
            // check3x3
            // 
            this.check3x3.Location = new System.Drawing.Point(15, 95);
            this.check3x3.Name = "check3x3";
            this.check3x3.Properties.Caption = "Aerator 1";
            this.check3x3.Size = new System.Drawing.Size(117, 24);
            this.check3x3.TabIndex = 4;
            // 
            // Enabled3
            // 
            this.Enabled3.Location = new System.Drawing.Point(435, 385);
            this.Enabled3.Name = "Enabled3";
            this.Enabled3.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Enabled3.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold);
            this.Enabled3.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Enabled3.Properties.Appearance.Options.UseBackColor = true;
            this.Enabled3.Properties.Appearance.Options.UseFont = true;
            this.Enabled3.Properties.Appearance.Options.UseForeColor = true;
            this.Enabled3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Enabled3.Properties.Caption = "Timer Enabled";
            this.Enabled3.Size = new System.Drawing.Size(132, 26);
            this.Enabled3.TabIndex = 9;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.timerSet3);
            this.panel3.Location = new System.Drawing.Point(10, 10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(400, 400);
            this.panel3.TabIndex = 1;
            // 
            // timerSet3
            // 
            this.timerSet3.CircleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(183)))), ((int)(((byte)(143)))));
            this.timerSet3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timerSet3.ForeColor = System.Drawing.Color.Black;
            this.timerSet3.Location = new System.Drawing.Point(0, 0);
            this.timerSet3.LockedStart = false;
            this.timerSet3.Name = "timerSet3";
            this.timerSet3.Size = new System.Drawing.Size(400, 400);
            this.timerSet3.TabIndex = 0;
            this.timerSet3.Text = "timerSet3";
            this.timerSet3.Timer1 = true;
            this.timerSet3.Timer2 = false;
            this.timerSet3.Timer3 = false;
            this.timerSet3.TimerEnabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.labelControl5);
            this.xtraTabPage2.Controls.Add(this.doSetting2);
            this.xtraTabPage2.Controls.Add(this.labelControl1);
            this.xtraTabPage2.Controls.Add(this.RunTime2);
            this.xtraTabPage2.Controls.Add(this.checkEditRunPeriod2);
            this.xtraTabPage2.Controls.Add(this.groupControl2);
            this.xtraTabPage2.Controls.Add(this.Enabled2);
            this.xtraTabPage2.Controls.Add(this.panel2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(703, 427);
            this.xtraTabPage2.Text = "Mixer #2";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(436, 291);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(49, 16);
            this.labelControl5.TabIndex = 23;
            this.labelControl5.Text = "DO Start";
            // 
            // doSetting2
            // 
            this.doSetting2.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            65536});
            this.doSetting2.Location = new System.Drawing.Point(497, 286);
            this.doSetting2.MenuManager = this.barManager1;
            this.doSetting2.Name = "doSetting2";
            this.doSetting2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.doSetting2.Properties.Appearance.Options.UseFont = true;
            this.doSetting2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.doSetting2.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.doSetting2.Properties.Mask.EditMask = "#0.0";
            this.doSetting2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.doSetting2.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            65536});
            this.doSetting2.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            65536});
            this.doSetting2.Size = new System.Drawing.Size(71, 26);
            this.doSetting2.TabIndex = 22;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(436, 323);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 16);
            this.labelControl1.TabIndex = 21;
            this.labelControl1.Text = "Run Time";
            // 
            // RunTime2
            // 
            this.RunTime2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.RunTime2.Location = new System.Drawing.Point(497, 318);
            this.RunTime2.MenuManager = this.barManager1;
            this.RunTime2.Name = "RunTime2";
            this.RunTime2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.RunTime2.Properties.Appearance.Options.UseFont = true;
            this.RunTime2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RunTime2.Properties.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.RunTime2.Properties.IsFloatValue = false;
            this.RunTime2.Properties.Mask.EditMask = "N00";
            this.RunTime2.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.RunTime2.Size = new System.Drawing.Size(71, 26);
            this.RunTime2.TabIndex = 20;
            // 
            // checkEditRunPeriod2
            // 
            this.checkEditRunPeriod2.Location = new System.Drawing.Point(435, 353);
            this.checkEditRunPeriod2.Name = "checkEditRunPeriod2";
            this.checkEditRunPeriod2.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold);
            this.checkEditRunPeriod2.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditRunPeriod2.Properties.Appearance.Options.UseFont = true;
            this.checkEditRunPeriod2.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditRunPeriod2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEditRunPeriod2.Properties.Caption = "Full Period";
            this.checkEditRunPeriod2.Size = new System.Drawing.Size(132, 26);
            this.checkEditRunPeriod2.TabIndex = 17;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.check2x12);
            this.groupControl2.Controls.Add(this.check2x7);
            this.groupControl2.Controls.Add(this.check2x11);
            this.groupControl2.Controls.Add(this.check2x8);
            this.groupControl2.Controls.Add(this.check2x10);
            this.groupControl2.Controls.Add(this.check2x9);
            this.groupControl2.Controls.Add(this.check2x6);
            this.groupControl2.Controls.Add(this.check2x1);
            this.groupControl2.Controls.Add(this.check2x5);
            this.groupControl2.Controls.Add(this.check2x2);
            this.groupControl2.Controls.Add(this.check2x4);
            this.groupControl2.Controls.Add(this.check2x3);
            this.groupControl2.Location = new System.Drawing.Point(420, 10);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(268, 215);
            this.groupControl2.TabIndex = 16;
            this.groupControl2.Text = "Controlled aerators";
            // 
            // check2x12
            // 
            this.check2x12.Location = new System.Drawing.Point(138, 185);
            this.check2x12.Name = "check2x12";
            this.check2x12.Properties.Caption = "Aerator 1";
            this.check2x12.Size = new System.Drawing.Size(117, 24);
            this.check2x12.TabIndex = 13;
            // 
            // check2x7
            // 
            this.check2x7.Location = new System.Drawing.Point(138, 35);
            this.check2x7.Name = "check2x7";
            this.check2x7.Properties.Caption = "Aerator 123456789";
            this.check2x7.Size = new System.Drawing.Size(117, 24);
            this.check2x7.TabIndex = 8;
            // 
            // check2x11
            // 
            this.check2x11.Location = new System.Drawing.Point(138, 155);
            this.check2x11.Name = "check2x11";
            this.check2x11.Properties.Caption = "Aerator 1";
            this.check2x11.Size = new System.Drawing.Size(117, 24);
            this.check2x11.TabIndex = 12;
            // 
            // check2x8
            // 
            this.check2x8.Location = new System.Drawing.Point(138, 65);
            this.check2x8.Name = "check2x8";
            this.check2x8.Properties.Caption = "Aerator 1";
            this.check2x8.Size = new System.Drawing.Size(117, 24);
            this.check2x8.TabIndex = 9;
            // 
            // check2x10
            // 
            this.check2x10.Location = new System.Drawing.Point(138, 125);
            this.check2x10.Name = "check2x10";
            this.check2x10.Properties.Caption = "Aerator 1";
            this.check2x10.Size = new System.Drawing.Size(117, 24);
            this.check2x10.TabIndex = 11;
            // 
            // check2x9
            // 
            this.check2x9.Location = new System.Drawing.Point(138, 95);
            this.check2x9.Name = "check2x9";
            this.check2x9.Properties.Caption = "Aerator 1";
            this.check2x9.Size = new System.Drawing.Size(117, 24);
            this.check2x9.TabIndex = 10;
            // 
            // check2x6
            // 
            this.check2x6.Location = new System.Drawing.Point(15, 185);
            this.check2x6.Name = "check2x6";
            this.check2x6.Properties.Caption = "Aerator 1";
            this.check2x6.Size = new System.Drawing.Size(117, 24);
            this.check2x6.TabIndex = 7;
            // 
            // check2x1
            // 
            this.check2x1.Location = new System.Drawing.Point(15, 35);
            this.check2x1.Name = "check2x1";
            this.check2x1.Properties.Caption = "Aerator 123456789";
            this.check2x1.Size = new System.Drawing.Size(117, 24);
            this.check2x1.TabIndex = 2;
            // 
            // check2x5
            // 
            this.check2x5.Location = new System.Drawing.Point(15, 155);
            this.check2x5.Name = "check2x5";
            this.check2x5.Properties.Caption = "Aerator 1";
            this.check2x5.Size = new System.Drawing.Size(117, 24);
            this.check2x5.TabIndex = 6;
            // 
            // check2x2
            // 
            this.check2x2.Location = new System.Drawing.Point(15, 65);
            this.check2x2.Name = "check2x2";
            this.check2x2.Properties.Caption = "Aerator 1";
            this.check2x2.Size = new System.Drawing.Size(117, 24);
            this.check2x2.TabIndex = 3;
            // 
            // check2x4
            // 
            this.check2x4.Location = new System.Drawing.Point(15, 125);
            this.check2x4.Name = "check2x4";
            this.check2x4.Properties.Caption = "Aerator 1";
            this.check2x4.Size = new System.Drawing.Size(117, 24);
            this.check2x4.TabIndex = 5;
            // 
            // check2x3
            // 
            this.check2x3.Location = new System.Drawing.Point(15, 95);
            this.check2x3.Name = "check2x3";
            this.check2x3.Properties.Caption = "Aerator 1";
            this.check2x3.Size = new System.Drawing.Size(117, 24);
            this.check2x3.TabIndex = 4;
            // 
            // Enabled2
            // 
            this.Enabled2.Location = new System.Drawing.Point(435, 385);
            this.Enabled2.Name = "Enabled2";
            this.Enabled2.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Enabled2.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold);
            this.Enabled2.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Enabled2.Properties.Appearance.Options.UseBackColor = true;
            this.Enabled2.Properties.Appearance.Options.UseFont = true;
            this.Enabled2.Properties.Appearance.Options.UseForeColor = true;
            this.Enabled2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Enabled2.Properties.Caption = "Timer Enabled";
            this.Enabled2.Size = new System.Drawing.Size(132, 26);
            this.Enabled2.TabIndex = 9;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.timerSet2);
            this.panel2.Location = new System.Drawing.Point(10, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 400);
            this.panel2.TabIndex = 1;
            // 
            // timerSet2
            // 
            this.timerSet2.CircleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(183)))), ((int)(((byte)(143)))));
            this.timerSet2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timerSet2.ForeColor = System.Drawing.Color.Black;
            this.timerSet2.Location = new System.Drawing.Point(0, 0);
            this.timerSet2.LockedStart = false;
            this.timerSet2.Name = "timerSet2";
            this.timerSet2.Size = new System.Drawing.Size(400, 400);
            this.timerSet2.TabIndex = 0;
            this.timerSet2.Text = "timerSet2";
            this.timerSet2.Timer1 = true;
            this.timerSet2.Timer2 = false;
            this.timerSet2.Timer3 = false;
            this.timerSet2.TimerEnabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Appearance.Header.ForeColor = System.Drawing.Color.Black;
            this.xtraTabPage1.Appearance.Header.Options.UseForeColor = true;
            this.xtraTabPage1.Appearance.PageClient.BackColor = System.Drawing.Color.DimGray;
            this.xtraTabPage1.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPage1.Controls.Add(this.labelControl4);
            this.xtraTabPage1.Controls.Add(this.doSetting1);
            this.xtraTabPage1.Controls.Add(this.labelControl2);
            this.xtraTabPage1.Controls.Add(this.RunTime1);
            this.xtraTabPage1.Controls.Add(this.checkEditRunPeriod1);
            this.xtraTabPage1.Controls.Add(this.groupControl1);
            this.xtraTabPage1.Controls.Add(this.panel1);
            this.xtraTabPage1.Controls.Add(this.Enabled1);
            this.xtraTabPage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(703, 427);
            this.xtraTabPage1.Text = "Mixer #1";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(436, 291);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(49, 16);
            this.labelControl4.TabIndex = 21;
            this.labelControl4.Text = "DO Start";
            // 
            // doSetting1
            // 
            this.doSetting1.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            65536});
            this.doSetting1.Location = new System.Drawing.Point(497, 286);
            this.doSetting1.MenuManager = this.barManager1;
            this.doSetting1.Name = "doSetting1";
            this.doSetting1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.doSetting1.Properties.Appearance.Options.UseFont = true;
            this.doSetting1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.doSetting1.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.doSetting1.Properties.Mask.EditMask = "#0.0";
            this.doSetting1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.doSetting1.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            65536});
            this.doSetting1.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            65536});
            this.doSetting1.Size = new System.Drawing.Size(71, 26);
            this.doSetting1.TabIndex = 20;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(436, 323);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(55, 16);
            this.labelControl2.TabIndex = 19;
            this.labelControl2.Text = "Run Time";
            // 
            // RunTime1
            // 
            this.RunTime1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.RunTime1.Location = new System.Drawing.Point(497, 318);
            this.RunTime1.MenuManager = this.barManager1;
            this.RunTime1.Name = "RunTime1";
            this.RunTime1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.RunTime1.Properties.Appearance.Options.UseFont = true;
            this.RunTime1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RunTime1.Properties.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.RunTime1.Properties.IsFloatValue = false;
            this.RunTime1.Properties.Mask.EditMask = "N00";
            this.RunTime1.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.RunTime1.Size = new System.Drawing.Size(71, 26);
            this.RunTime1.TabIndex = 15;
            // 
            // checkEditRunPeriod1
            // 
            this.checkEditRunPeriod1.Location = new System.Drawing.Point(435, 353);
            this.checkEditRunPeriod1.Name = "checkEditRunPeriod1";
            this.checkEditRunPeriod1.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold);
            this.checkEditRunPeriod1.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditRunPeriod1.Properties.Appearance.Options.UseFont = true;
            this.checkEditRunPeriod1.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditRunPeriod1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEditRunPeriod1.Properties.Caption = "Full Period";
            this.checkEditRunPeriod1.Size = new System.Drawing.Size(132, 26);
            this.checkEditRunPeriod1.TabIndex = 11;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.check1x12);
            this.groupControl1.Controls.Add(this.check1x7);
            this.groupControl1.Controls.Add(this.check1x11);
            this.groupControl1.Controls.Add(this.check1x8);
            this.groupControl1.Controls.Add(this.check1x10);
            this.groupControl1.Controls.Add(this.check1x9);
            this.groupControl1.Controls.Add(this.check1x6);
            this.groupControl1.Controls.Add(this.check1x1);
            this.groupControl1.Controls.Add(this.check1x5);
            this.groupControl1.Controls.Add(this.check1x2);
            this.groupControl1.Controls.Add(this.check1x4);
            this.groupControl1.Controls.Add(this.check1x3);
            this.groupControl1.Location = new System.Drawing.Point(420, 10);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(268, 215);
            this.groupControl1.TabIndex = 10;
            this.groupControl1.Text = "Controlled aerators";
            // 
            // check1x12
            // 
            this.check1x12.Location = new System.Drawing.Point(138, 185);
            this.check1x12.Name = "check1x12";
            this.check1x12.Properties.Caption = "Aerator 1";
            this.check1x12.Size = new System.Drawing.Size(117, 24);
            this.check1x12.TabIndex = 13;
            // 
            // check1x7
            // 
            this.check1x7.Location = new System.Drawing.Point(138, 35);
            this.check1x7.Name = "check1x7";
            this.check1x7.Properties.Caption = "Aerator 123456789";
            this.check1x7.Size = new System.Drawing.Size(117, 24);
            this.check1x7.TabIndex = 8;
            // 
            // check1x11
            // 
            this.check1x11.Location = new System.Drawing.Point(138, 155);
            this.check1x11.Name = "check1x11";
            this.check1x11.Properties.Caption = "Aerator 1";
            this.check1x11.Size = new System.Drawing.Size(117, 24);
            this.check1x11.TabIndex = 12;
            // 
            // check1x8
            // 
            this.check1x8.Location = new System.Drawing.Point(138, 65);
            this.check1x8.Name = "check1x8";
            this.check1x8.Properties.Caption = "Aerator 1";
            this.check1x8.Size = new System.Drawing.Size(117, 24);
            this.check1x8.TabIndex = 9;
            // 
            // check1x10
            // 
            this.check1x10.Location = new System.Drawing.Point(138, 125);
            this.check1x10.Name = "check1x10";
            this.check1x10.Properties.Caption = "Aerator 1";
            this.check1x10.Size = new System.Drawing.Size(117, 24);
            this.check1x10.TabIndex = 11;
            // 
            // check1x9
            // 
            this.check1x9.Location = new System.Drawing.Point(138, 95);
            this.check1x9.Name = "check1x9";
            this.check1x9.Properties.Caption = "Aerator 1";
            this.check1x9.Size = new System.Drawing.Size(117, 24);
            this.check1x9.TabIndex = 10;
            // 
            // check1x6
            // 
            this.check1x6.Location = new System.Drawing.Point(15, 185);
            this.check1x6.Name = "check1x6";
            this.check1x6.Properties.Caption = "Aerator 1";
            this.check1x6.Size = new System.Drawing.Size(117, 24);
            this.check1x6.TabIndex = 7;
            // 
            // check1x1
            // 
            this.check1x1.Location = new System.Drawing.Point(15, 35);
            this.check1x1.Name = "check1x1";
            this.check1x1.Properties.Caption = "Aerator 123456789";
            this.check1x1.Size = new System.Drawing.Size(117, 24);
            this.check1x1.TabIndex = 2;
            // 
            // check1x5
            // 
            this.check1x5.Location = new System.Drawing.Point(15, 155);
            this.check1x5.Name = "check1x5";
            this.check1x5.Properties.Caption = "Aerator 1";
            this.check1x5.Size = new System.Drawing.Size(117, 24);
            this.check1x5.TabIndex = 6;
            // 
            // check1x2
            // 
            this.check1x2.Location = new System.Drawing.Point(15, 65);
            this.check1x2.Name = "check1x2";
            this.check1x2.Properties.Caption = "Aerator 1";
            this.check1x2.Size = new System.Drawing.Size(117, 24);
            this.check1x2.TabIndex = 3;
            // 
            // check1x4
            // 
            this.check1x4.Location = new System.Drawing.Point(15, 125);
            this.check1x4.Name = "check1x4";
            this.check1x4.Properties.Caption = "Aerator 1";
            this.check1x4.Size = new System.Drawing.Size(117, 24);
            this.check1x4.TabIndex = 5;
            // 
            // check1x3
            // 
            this.check1x3.Location = new System.Drawing.Point(15, 95);
            this.check1x3.Name = "check1x3";
            this.check1x3.Properties.Caption = "Aerator 1";
            this.check1x3.Size = new System.Drawing.Size(117, 24);
            this.check1x3.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.timerSet1);
            this.panel1.Controls.Add(this.simpleButton3);
            this.panel1.Location = new System.Drawing.Point(10, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 400);
            this.panel1.TabIndex = 1;
            // 
            // timerSet1
            // 
            this.timerSet1.CircleBackColor = System.Drawing.Color.White;
            this.timerSet1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timerSet1.ForeColor = System.Drawing.Color.Black;
            this.timerSet1.Location = new System.Drawing.Point(0, 0);
            this.timerSet1.LockedStart = false;
            this.timerSet1.Name = "timerSet1";
            this.timerSet1.Size = new System.Drawing.Size(400, 400);
            this.timerSet1.TabIndex = 0;
            this.timerSet1.Text = "timerSet1";
            this.timerSet1.Timer1 = true;
            this.timerSet1.Timer2 = false;
            this.timerSet1.Timer3 = false;
            this.timerSet1.TimerEnabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(289, 368);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(130, 23);
            this.simpleButton3.TabIndex = 14;
            this.simpleButton3.Text = "Start with current time";
            // 
            // Enabled1
            // 
            this.Enabled1.Location = new System.Drawing.Point(435, 385);
            this.Enabled1.Name = "Enabled1";
            this.Enabled1.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Enabled1.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold);
            this.Enabled1.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Enabled1.Properties.Appearance.Options.UseBackColor = true;
            this.Enabled1.Properties.Appearance.Options.UseFont = true;
            this.Enabled1.Properties.Appearance.Options.UseForeColor = true;
            this.Enabled1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Enabled1.Properties.Caption = "Timer Enabled";
            this.Enabled1.Size = new System.Drawing.Size(132, 26);
            this.Enabled1.TabIndex = 9;
            // 
            // TimerPage
            // 
            this.TimerPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TimerPage.Location = new System.Drawing.Point(0, 0);
            this.TimerPage.Name = "TimerPage";
            this.TimerPage.SelectedTabPage = this.xtraTabPage1;
            this.TimerPage.Size = new System.Drawing.Size(705, 450);
            this.TimerPage.TabIndex = 2;
            this.TimerPage.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            // 
            // SolarMixerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 478);
            this.Controls.Add(this.TimerPage);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Image = global::Quaroza.Properties.Resources.favicon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolarMixerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Day Mixers";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimerForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisabledColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doSetting3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunTime3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRunPeriod3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check3x12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3x3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled3.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doSetting2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunTime2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRunPeriod2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check2x12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2x3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled2.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doSetting1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RunTime1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRunPeriod1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check1x12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x3.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Enabled1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimerPage)).EndInit();
            this.TimerPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        /// <summary>
        /// Refresh, Write and OK sit right-aligned on the bottom status bar. OK only closes the
        /// form, so unsaved edits still meet the prompt in TimerForm_FormClosing.
        /// </summary>
        private DevExpress.XtraBars.BarLargeButtonItem barRefreshButton;
        private DevExpress.XtraBars.BarLargeButtonItem barWriteButton;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem4;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// barEditEnabled and barEditDisabled show the shared colour settings, and LoadData fills
        /// them from AwConfig.View.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit EnabledColor;
        private DevExpress.XtraBars.BarEditItem barEditDisabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit DisabledColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        /// <summary>
        /// This is the help button. Its topic tag is set in the constructor, not here.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem Question;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SpinEdit spinEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit10;
        private DevExpress.XtraBars.BarEditItem barEditItem5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit6;
        private DevExpress.XtraBars.BarEditItem barEditItem7;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit8;
        private DevExpress.XtraBars.BarEditItem barEditItem8;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        /// <summary>
        /// The tab order 1, 2, 3 matches TabPageArray and the mixer index used in code.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TimerPage;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        /// <summary>
        /// Enabled1..3 take their back colour from the shared setting at load, which replaces the
        /// yellow set here.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit Enabled1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.CheckEdit Enabled2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.CheckEdit Enabled3;
        /// <summary>
        /// These are declared out of order. InitCheckBoxes maps each box by the number after the x,
        /// and the designer places 1–6 in the left column and 7–12 in the right.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit check1x12;
        private DevExpress.XtraEditors.CheckEdit check1x7;
        private DevExpress.XtraEditors.CheckEdit check1x11;
        private DevExpress.XtraEditors.CheckEdit check1x8;
        private DevExpress.XtraEditors.CheckEdit check1x10;
        private DevExpress.XtraEditors.CheckEdit check1x9;
        private DevExpress.XtraEditors.CheckEdit check1x6;
        private DevExpress.XtraEditors.CheckEdit check1x1;
        private DevExpress.XtraEditors.CheckEdit check1x5;
        private DevExpress.XtraEditors.CheckEdit check1x2;
        private DevExpress.XtraEditors.CheckEdit check1x4;
        private DevExpress.XtraEditors.CheckEdit check1x3;
        private DevExpress.XtraEditors.CheckEdit check2x12;
        private DevExpress.XtraEditors.CheckEdit check2x7;
        private DevExpress.XtraEditors.CheckEdit check2x11;
        private DevExpress.XtraEditors.CheckEdit check2x8;
        private DevExpress.XtraEditors.CheckEdit check2x10;
        private DevExpress.XtraEditors.CheckEdit check2x9;
        private DevExpress.XtraEditors.CheckEdit check2x6;
        private DevExpress.XtraEditors.CheckEdit check2x1;
        private DevExpress.XtraEditors.CheckEdit check2x5;
        private DevExpress.XtraEditors.CheckEdit check2x2;
        private DevExpress.XtraEditors.CheckEdit check2x4;
        private DevExpress.XtraEditors.CheckEdit check2x3;
        private DevExpress.XtraEditors.CheckEdit check3x12;
        private DevExpress.XtraEditors.CheckEdit check3x7;
        private DevExpress.XtraEditors.CheckEdit check3x11;
        private DevExpress.XtraEditors.CheckEdit check3x8;
        private DevExpress.XtraEditors.CheckEdit check3x10;
        private DevExpress.XtraEditors.CheckEdit check3x9;
        private DevExpress.XtraEditors.CheckEdit check3x6;
        private DevExpress.XtraEditors.CheckEdit check3x1;
        private DevExpress.XtraEditors.CheckEdit check3x5;
        private DevExpress.XtraEditors.CheckEdit check3x2;
        private DevExpress.XtraEditors.CheckEdit check3x4;
        private DevExpress.XtraEditors.CheckEdit check3x3;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Only the first timer of each dial is switched on, which matches the code's use of
        /// StartTime[0] and StopTime[0] alone.
        /// </summary>
        private TimerSet timerSet1;
        private System.Windows.Forms.Panel panel2;
        private TimerSet timerSet2;
        private System.Windows.Forms.Panel panel3;
        private TimerSet timerSet3;
        /// <summary>
        /// Full Period maps to RunToPeriod.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditRunPeriod1;
        private DevExpress.XtraEditors.CheckEdit checkEditRunPeriod2;
        private DevExpress.XtraEditors.CheckEdit checkEditRunPeriod3;
        /// <summary>
        /// Run time takes whole numbers up to 360 in steps of 15, and the value is cast to uint
        /// when stored.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit RunTime1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit RunTime2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit RunTime3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// DO Start spans 6.0 to 25.5 in steps of 0.1. The decimal constants use scale 1, so 60
        /// means 6.0 and 255 means 25.5, and stored times 10 the range is 60 to 255.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit doSetting1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit doSetting2;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SpinEdit doSetting3;
    }
}
