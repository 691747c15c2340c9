using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using System.Timers;

namespace Quaroza
{
    public partial class TimerForm : XtraForm
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the six timer tabs and status bar; each BeginInit or SuspendLayout must stay
        /// paired with its EndInit or ResumeLayout below.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.timerSet2 = new Quaroza.TimerSet();
            this.Enabled2 = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.timerSet1 = new Quaroza.TimerSet();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.Enabled1 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x6 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x5 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x4 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x3 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x2 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x1 = new DevExpress.XtraEditors.CheckEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.timerSet3 = new Quaroza.TimerSet();
            this.Enabled3 = new DevExpress.XtraEditors.CheckEdit();
            this.panel6 = new System.Windows.Forms.Panel();
            this.timerSet4 = new Quaroza.TimerSet();
            this.Enabled4 = new DevExpress.XtraEditors.CheckEdit();
            this.panel7 = new System.Windows.Forms.Panel();
            this.timerSet5 = new Quaroza.TimerSet();
            this.Enabled5 = new DevExpress.XtraEditors.CheckEdit();
            this.panel8 = new System.Windows.Forms.Panel();
            this.timerSet6 = new Quaroza.TimerSet();
            this.Enabled6 = new DevExpress.XtraEditors.CheckEdit();
            this.panel4 = new System.Windows.Forms.Panel();
            this.TimerPage = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl9 = new DevExpress.XtraEditors.GroupControl();
            this.QtimeP1 = new DevExpress.XtraEditors.SpinEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.Question = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barEditEnabled = new DevExpress.XtraBars.BarEditItem();
            this.EnabledColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barEditDisabled = new DevExpress.XtraBars.BarEditItem();
            this.DisabledColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.NickName1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NickName2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NickName3 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NickName4 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NickName5 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NickName6 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barRefreshButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barWriteButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem4 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barEditItem5 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem7 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem8 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.check1x12 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x7 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x11 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x8 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x10 = new DevExpress.XtraEditors.CheckEdit();
            this.check1x9 = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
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
            this.groupControl10 = new DevExpress.XtraEditors.GroupControl();
            this.QtimeP2 = new DevExpress.XtraEditors.SpinEdit();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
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
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.check4x12 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x7 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x11 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x8 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x10 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x9 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x6 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x1 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x5 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x2 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x4 = new DevExpress.XtraEditors.CheckEdit();
            this.check4x3 = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.groupUser1DailyDays = new DevExpress.XtraEditors.GroupControl();
            this.user1Sat = new DevExpress.XtraEditors.CheckEdit();
            this.user1Fri = new DevExpress.XtraEditors.CheckEdit();
            this.user1Sun = new DevExpress.XtraEditors.CheckEdit();
            this.user1Thu = new DevExpress.XtraEditors.CheckEdit();
            this.user1Mon = new DevExpress.XtraEditors.CheckEdit();
            this.user1Wed = new DevExpress.XtraEditors.CheckEdit();
            this.user1Tue = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.check5x12 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x7 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x11 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x8 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x10 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x9 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x6 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x1 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x5 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x2 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x4 = new DevExpress.XtraEditors.CheckEdit();
            this.check5x3 = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.TimerType1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.groupUser2DailyDays = new DevExpress.XtraEditors.GroupControl();
            this.user2Sat = new DevExpress.XtraEditors.CheckEdit();
            this.user2Fri = new DevExpress.XtraEditors.CheckEdit();
            this.user2Sun = new DevExpress.XtraEditors.CheckEdit();
            this.user2Thu = new DevExpress.XtraEditors.CheckEdit();
            this.user2Mon = new DevExpress.XtraEditors.CheckEdit();
            this.user2Wed = new DevExpress.XtraEditors.CheckEdit();
            this.user2Tue = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.check6x12 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x7 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x11 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x8 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x10 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x9 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x6 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x1 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x5 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x2 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x4 = new DevExpress.XtraEditors.CheckEdit();
            this.check6x3 = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
            this.TimerType2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.spinEdit2 = new DevExpress.XtraEditors.SpinEdit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled2.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x1.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled3.Properties)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled4.Properties)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled5.Properties)).BeginInit();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Enabled6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimerPage)).BeginInit();
            this.TimerPage.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
            this.groupControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QtimeP1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisabledColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check1x12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x9.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).BeginInit();
            this.groupControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QtimeP2.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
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
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check4x12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x3.Properties)).BeginInit();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupUser1DailyDays)).BeginInit();
            this.groupUser1DailyDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.user1Sat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Fri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Sun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Thu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Mon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Wed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Tue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check5x12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TimerType1.Properties)).BeginInit();
            this.xtraTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupUser2DailyDays)).BeginInit();
            this.groupUser2DailyDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.user2Sat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Fri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Sun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Thu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Mon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Wed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Tue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.check6x12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
            this.groupControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TimerType2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).BeginInit();
            this.SuspendLayout();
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
            // Enabled2
            // 
            this.Enabled2.Location = new System.Drawing.Point(435, 385);
            this.Enabled2.Name = "Enabled2";
            this.Enabled2.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Enabled2.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Enabled2.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Enabled2.Properties.Appearance.Options.UseBackColor = true;
            this.Enabled2.Properties.Appearance.Options.UseFont = true;
            this.Enabled2.Properties.Appearance.Options.UseForeColor = true;
            this.Enabled2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Enabled2.Properties.Caption = "Timer Enabled";
            this.Enabled2.Size = new System.Drawing.Size(132, 23);
            this.Enabled2.TabIndex = 9;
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
            this.Enabled1.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Enabled1.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Enabled1.Properties.Appearance.Options.UseBackColor = true;
            this.Enabled1.Properties.Appearance.Options.UseFont = true;
            this.Enabled1.Properties.Appearance.Options.UseForeColor = true;
            this.Enabled1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Enabled1.Properties.Caption = "Timer Enabled";
            this.Enabled1.Size = new System.Drawing.Size(132, 23);
            this.Enabled1.TabIndex = 9;
            // 
            // check1x6
            // 
            this.check1x6.Location = new System.Drawing.Point(15, 185);
            this.check1x6.Name = "check1x6";
            this.check1x6.Properties.Caption = "Aerator 1";
            this.check1x6.Size = new System.Drawing.Size(117, 20);
            this.check1x6.TabIndex = 7;
            // 
            // check1x5
            // 
            this.check1x5.Location = new System.Drawing.Point(15, 155);
            this.check1x5.Name = "check1x5";
            this.check1x5.Properties.Caption = "Aerator 1";
            this.check1x5.Size = new System.Drawing.Size(117, 20);
            this.check1x5.TabIndex = 6;
            // 
            // check1x4
            // 
            this.check1x4.Location = new System.Drawing.Point(15, 125);
            this.check1x4.Name = "check1x4";
            this.check1x4.Properties.Caption = "Aerator 1";
            this.check1x4.Size = new System.Drawing.Size(117, 20);
            this.check1x4.TabIndex = 5;
            // 
            // check1x3
            // 
            this.check1x3.Location = new System.Drawing.Point(15, 95);
            this.check1x3.Name = "check1x3";
            this.check1x3.Properties.Caption = "Aerator 1";
            this.check1x3.Size = new System.Drawing.Size(117, 20);
            this.check1x3.TabIndex = 4;
            // 
            // check1x2
            // 
            this.check1x2.Location = new System.Drawing.Point(15, 65);
            this.check1x2.Name = "check1x2";
            this.check1x2.Properties.Caption = "Aerator 1";
            this.check1x2.Size = new System.Drawing.Size(117, 20);
            this.check1x2.TabIndex = 3;
            // 
            // check1x1
            // 
            this.check1x1.Location = new System.Drawing.Point(15, 35);
            this.check1x1.Name = "check1x1";
            this.check1x1.Properties.Caption = "Aerator 123456789";
            this.check1x1.Size = new System.Drawing.Size(117, 20);
            this.check1x1.TabIndex = 2;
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
            // Enabled3
            // 
            this.Enabled3.Location = new System.Drawing.Point(435, 385);
            this.Enabled3.Name = "Enabled3";
            this.Enabled3.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Enabled3.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Enabled3.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Enabled3.Properties.Appearance.Options.UseBackColor = true;
            this.Enabled3.Properties.Appearance.Options.UseFont = true;
            this.Enabled3.Properties.Appearance.Options.UseForeColor = true;
            this.Enabled3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Enabled3.Properties.Caption = "Timer Enabled";
            this.Enabled3.Size = new System.Drawing.Size(132, 23);
            this.Enabled3.TabIndex = 9;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.timerSet4);
            this.panel6.Location = new System.Drawing.Point(10, 10);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(400, 400);
            this.panel6.TabIndex = 1;
            // 
            // timerSet4
            // 
            this.timerSet4.CircleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(183)))), ((int)(((byte)(143)))));
            this.timerSet4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timerSet4.ForeColor = System.Drawing.Color.Black;
            this.timerSet4.Location = new System.Drawing.Point(0, 0);
            this.timerSet4.LockedStart = false;
            this.timerSet4.Name = "timerSet4";
            this.timerSet4.Size = new System.Drawing.Size(400, 400);
            this.timerSet4.TabIndex = 0;
            this.timerSet4.Text = "timerSet6";
            this.timerSet4.Timer1 = true;
            this.timerSet4.Timer2 = false;
            this.timerSet4.Timer3 = false;
            this.timerSet4.TimerEnabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            // 
            // Enabled4
            // 
            this.Enabled4.Location = new System.Drawing.Point(435, 385);
            this.Enabled4.Name = "Enabled4";
            this.Enabled4.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Enabled4.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Enabled4.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Enabled4.Properties.Appearance.Options.UseBackColor = true;
            this.Enabled4.Properties.Appearance.Options.UseFont = true;
            this.Enabled4.Properties.Appearance.Options.UseForeColor = true;
            this.Enabled4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Enabled4.Properties.Caption = "Timer Enabled";
            this.Enabled4.Size = new System.Drawing.Size(132, 23);
            this.Enabled4.TabIndex = 9;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.timerSet5);
            this.panel7.Location = new System.Drawing.Point(10, 10);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(400, 400);
            this.panel7.TabIndex = 1;
            // 
            // timerSet5
            // 
            this.timerSet5.CircleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(183)))), ((int)(((byte)(143)))));
            this.timerSet5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timerSet5.ForeColor = System.Drawing.Color.Black;
            this.timerSet5.Location = new System.Drawing.Point(0, 0);
            this.timerSet5.LockedStart = false;
            this.timerSet5.Name = "timerSet5";
            this.timerSet5.Size = new System.Drawing.Size(400, 400);
            this.timerSet5.TabIndex = 0;
            this.timerSet5.Text = "timerSet7";
            this.timerSet5.Timer1 = true;
            this.timerSet5.Timer2 = true;
            this.timerSet5.Timer3 = true;
            this.timerSet5.TimerEnabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            // 
            // Enabled5
            // 
            this.Enabled5.Location = new System.Drawing.Point(435, 385);
            this.Enabled5.Name = "Enabled5";
            this.Enabled5.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Enabled5.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Enabled5.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Enabled5.Properties.Appearance.Options.UseBackColor = true;
            this.Enabled5.Properties.Appearance.Options.UseFont = true;
            this.Enabled5.Properties.Appearance.Options.UseForeColor = true;
            this.Enabled5.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Enabled5.Properties.Caption = "Timer Enabled";
            this.Enabled5.Size = new System.Drawing.Size(132, 23);
            this.Enabled5.TabIndex = 9;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.timerSet6);
            this.panel8.Location = new System.Drawing.Point(10, 10);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(400, 400);
            this.panel8.TabIndex = 1;
            // 
            // timerSet6
            // 
            this.timerSet6.CircleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(183)))), ((int)(((byte)(143)))));
            this.timerSet6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timerSet6.ForeColor = System.Drawing.Color.Black;
            this.timerSet6.Location = new System.Drawing.Point(0, 0);
            this.timerSet6.LockedStart = false;
            this.timerSet6.Name = "timerSet6";
            this.timerSet6.Size = new System.Drawing.Size(400, 400);
            this.timerSet6.TabIndex = 0;
            this.timerSet6.Text = "timerSet6";
            this.timerSet6.Timer1 = true;
            this.timerSet6.Timer2 = true;
            this.timerSet6.Timer3 = true;
            this.timerSet6.TimerEnabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            // 
            // Enabled6
            // 
            this.Enabled6.Location = new System.Drawing.Point(435, 385);
            this.Enabled6.Name = "Enabled6";
            this.Enabled6.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Enabled6.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Enabled6.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Enabled6.Properties.Appearance.Options.UseBackColor = true;
            this.Enabled6.Properties.Appearance.Options.UseFont = true;
            this.Enabled6.Properties.Appearance.Options.UseForeColor = true;
            this.Enabled6.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Enabled6.Properties.Caption = "Timer Enabled";
            this.Enabled6.Size = new System.Drawing.Size(132, 23);
            this.Enabled6.TabIndex = 9;
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 100);
            this.panel4.TabIndex = 0;
            // 
            // TimerPage
            // 
            this.TimerPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TimerPage.Location = new System.Drawing.Point(0, 0);
            this.TimerPage.Name = "TimerPage";
            this.TimerPage.SelectedTabPage = this.xtraTabPage1;
            this.TimerPage.Size = new System.Drawing.Size(705, 449);
            this.TimerPage.TabIndex = 2;
            this.TimerPage.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5,
            this.xtraTabPage6});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Appearance.Header.ForeColor = System.Drawing.Color.Black;
            this.xtraTabPage1.Appearance.Header.Options.UseForeColor = true;
            this.xtraTabPage1.Appearance.PageClient.BackColor = System.Drawing.Color.DimGray;
            this.xtraTabPage1.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPage1.Controls.Add(this.labelControl1);
            this.xtraTabPage1.Controls.Add(this.groupControl9);
            this.xtraTabPage1.Controls.Add(this.groupControl1);
            this.xtraTabPage1.Controls.Add(this.panel1);
            this.xtraTabPage1.Controls.Add(this.Enabled1);
            this.xtraTabPage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(703, 424);
            this.xtraTabPage1.Text = "One shot #1";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(437, 251);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(67, 32);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "Timer type:\r\n One shot";
            // 
            // groupControl9
            // 
            this.groupControl9.Controls.Add(this.QtimeP1);
            this.groupControl9.Location = new System.Drawing.Point(528, 231);
            this.groupControl9.Name = "groupControl9";
            this.groupControl9.Size = new System.Drawing.Size(160, 65);
            this.groupControl9.TabIndex = 16;
            this.groupControl9.Text = "Quick add time in hours";
            // 
            // QtimeP1
            // 
            this.QtimeP1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.QtimeP1.Location = new System.Drawing.Point(17, 30);
            this.QtimeP1.MenuManager = this.barManager1;
            this.QtimeP1.Name = "QtimeP1";
            this.QtimeP1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QtimeP1.Properties.Appearance.Options.UseFont = true;
            this.QtimeP1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.QtimeP1.Properties.IsFloatValue = false;
            this.QtimeP1.Properties.Mask.EditMask = "N00";
            this.QtimeP1.Properties.MaxValue = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.QtimeP1.Size = new System.Drawing.Size(130, 22);
            this.QtimeP1.TabIndex = 15;
            this.QtimeP1.EditValueChanged += new System.EventHandler(this.QuickTime1_Click);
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
            this.barSubItem1,
            this.barEditEnabled,
            this.barEditDisabled,
            this.barButtonItem2,
            this.Question,
            this.barSubItem2,
            this.NickName1,
            this.NickName2,
            this.NickName3,
            this.NickName4,
            this.barEditItem5,
            this.NickName5,
            this.barEditItem7,
            this.barEditItem8,
            this.NickName6});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.Question),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barRefreshButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barWriteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem4)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // Question
            // 
            this.Question.Caption = "??";
            this.Question.Id = 11;
            this.Question.ImageOptions.Image = global::Quaroza.Properties.Resources.Question;
            this.Question.Name = "Question";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barSubItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barSubItem1.Caption = " Change Colors ";
            this.barSubItem1.Id = 5;
            this.barSubItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barSubItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditEnabled),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditDisabled),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barEditEnabled
            // 
            this.barEditEnabled.Caption = "Enabled";
            this.barEditEnabled.Edit = this.EnabledColor;
            this.barEditEnabled.Id = 6;
            this.barEditEnabled.Name = "barEditEnabled";
            this.barEditEnabled.EditValueChanged += new System.EventHandler(this.Enabled_EditValueChanged);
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
            this.barEditDisabled.EditValueChanged += new System.EventHandler(this.barEditDisabled_EditValueChanged);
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
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetColor_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barSubItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barSubItem2.Caption = "   Nick Names   ";
            this.barSubItem2.Id = 12;
            this.barSubItem2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barSubItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.NickName1),
            new DevExpress.XtraBars.LinkPersistInfo(this.NickName2),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.NickName3, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.NickName4),
            new DevExpress.XtraBars.LinkPersistInfo(this.NickName5),
            new DevExpress.XtraBars.LinkPersistInfo(this.NickName6)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // NickName1
            // 
            this.NickName1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.NickName1.Caption = "One shot #1";
            this.NickName1.Edit = this.repositoryItemTextEdit2;
            this.NickName1.EditValue = "One shot #1";
            this.NickName1.EditWidth = 80;
            this.NickName1.Id = 13;
            this.NickName1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NickName1.ItemAppearance.Normal.Options.UseFont = true;
            this.NickName1.Name = "NickName1";
            this.NickName1.EditValueChanged += new System.EventHandler(this.NickNameChanged);
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repositoryItemTextEdit2.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // NickName2
            // 
            this.NickName2.Caption = "One shot #2";
            this.NickName2.Edit = this.repositoryItemTextEdit3;
            this.NickName2.EditValue = "One shot #2";
            this.NickName2.EditWidth = 80;
            this.NickName2.Id = 14;
            this.NickName2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NickName2.ItemAppearance.Normal.Options.UseFont = true;
            this.NickName2.Name = "NickName2";
            this.NickName2.EditValueChanged += new System.EventHandler(this.NickNameChanged);
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repositoryItemTextEdit3.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // NickName3
            // 
            this.NickName3.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.NickName3.Caption = "Daily #1      ";
            this.NickName3.Edit = this.repositoryItemTextEdit4;
            this.NickName3.EditValue = "Daily #1";
            this.NickName3.EditWidth = 80;
            this.NickName3.Id = 15;
            this.NickName3.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NickName3.ItemAppearance.Normal.Options.UseFont = true;
            this.NickName3.Name = "NickName3";
            this.NickName3.EditValueChanged += new System.EventHandler(this.NickNameChanged);
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repositoryItemTextEdit4.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // NickName4
            // 
            this.NickName4.Caption = "Daily #2      ";
            this.NickName4.Edit = this.repositoryItemTextEdit5;
            this.NickName4.EditValue = "Daily #2";
            this.NickName4.EditWidth = 80;
            this.NickName4.Id = 16;
            this.NickName4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NickName4.ItemAppearance.Normal.Options.UseFont = true;
            this.NickName4.Name = "NickName4";
            this.NickName4.EditValueChanged += new System.EventHandler(this.NickNameChanged);
            // 
            // repositoryItemTextEdit5
            // 
            this.repositoryItemTextEdit5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repositoryItemTextEdit5.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit5.AutoHeight = false;
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            // 
            // NickName5
            // 
            this.NickName5.Caption = "User #1      ";
            this.NickName5.Edit = this.repositoryItemTextEdit7;
            this.NickName5.EditValue = "User #1";
            this.NickName5.EditWidth = 80;
            this.NickName5.Id = 18;
            this.NickName5.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NickName5.ItemAppearance.Normal.Options.UseFont = true;
            this.NickName5.Name = "NickName5";
            this.NickName5.EditValueChanged += new System.EventHandler(this.NickNameChanged);
            // 
            // repositoryItemTextEdit7
            // 
            this.repositoryItemTextEdit7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repositoryItemTextEdit7.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit7.AutoHeight = false;
            this.repositoryItemTextEdit7.Name = "repositoryItemTextEdit7";
            // 
            // NickName6
            // 
            this.NickName6.Caption = "User #2      ";
            this.NickName6.Edit = this.repositoryItemTextEdit10;
            this.NickName6.EditValue = "User #2";
            this.NickName6.EditWidth = 80;
            this.NickName6.Id = 21;
            this.NickName6.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NickName6.ItemAppearance.Normal.Options.UseFont = true;
            this.NickName6.Name = "NickName6";
            this.NickName6.EditValueChanged += new System.EventHandler(this.NickNameChanged);
            // 
            // repositoryItemTextEdit10
            // 
            this.repositoryItemTextEdit10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repositoryItemTextEdit10.Appearance.Options.UseFont = true;
            this.repositoryItemTextEdit10.AutoHeight = false;
            this.repositoryItemTextEdit10.Name = "repositoryItemTextEdit10";
            // 
            // barRefreshButton
            // 
            this.barRefreshButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barRefreshButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barRefreshButton.Caption = "Refresh";
            this.barRefreshButton.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barRefreshButton.Id = 0;
            this.barRefreshButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.barWriteButton.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barWriteButton.Id = 3;
            this.barWriteButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.barLargeButtonItem4.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barLargeButtonItem4.Id = 4;
            this.barLargeButtonItem4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 449);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(705, 29);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 449);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(705, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 449);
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
            this.check1x12.Size = new System.Drawing.Size(117, 20);
            this.check1x12.TabIndex = 13;
            // 
            // check1x7
            // 
            this.check1x7.Location = new System.Drawing.Point(138, 35);
            this.check1x7.Name = "check1x7";
            this.check1x7.Properties.Caption = "Aerator 123456789";
            this.check1x7.Size = new System.Drawing.Size(117, 20);
            this.check1x7.TabIndex = 8;
            // 
            // check1x11
            // 
            this.check1x11.Location = new System.Drawing.Point(138, 155);
            this.check1x11.Name = "check1x11";
            this.check1x11.Properties.Caption = "Aerator 1";
            this.check1x11.Size = new System.Drawing.Size(117, 20);
            this.check1x11.TabIndex = 12;
            // 
            // check1x8
            // 
            this.check1x8.Location = new System.Drawing.Point(138, 65);
            this.check1x8.Name = "check1x8";
            this.check1x8.Properties.Caption = "Aerator 1";
            this.check1x8.Size = new System.Drawing.Size(117, 20);
            this.check1x8.TabIndex = 9;
            // 
            // check1x10
            // 
            this.check1x10.Location = new System.Drawing.Point(138, 125);
            this.check1x10.Name = "check1x10";
            this.check1x10.Properties.Caption = "Aerator 1";
            this.check1x10.Size = new System.Drawing.Size(117, 20);
            this.check1x10.TabIndex = 11;
            // 
            // check1x9
            // 
            this.check1x9.Location = new System.Drawing.Point(138, 95);
            this.check1x9.Name = "check1x9";
            this.check1x9.Properties.Caption = "Aerator 1";
            this.check1x9.Size = new System.Drawing.Size(117, 20);
            this.check1x9.TabIndex = 10;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.labelControl2);
            this.xtraTabPage2.Controls.Add(this.groupControl2);
            this.xtraTabPage2.Controls.Add(this.groupControl10);
            this.xtraTabPage2.Controls.Add(this.Enabled2);
            this.xtraTabPage2.Controls.Add(this.panel2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(703, 425);
            this.xtraTabPage2.Text = "One shot #2";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(437, 251);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(67, 32);
            this.labelControl2.TabIndex = 18;
            this.labelControl2.Text = "Timer type:\r\n One shot";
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
            this.check2x12.Size = new System.Drawing.Size(117, 20);
            this.check2x12.TabIndex = 13;
            // 
            // check2x7
            // 
            this.check2x7.Location = new System.Drawing.Point(138, 35);
            this.check2x7.Name = "check2x7";
            this.check2x7.Properties.Caption = "Aerator 123456789";
            this.check2x7.Size = new System.Drawing.Size(117, 20);
            this.check2x7.TabIndex = 8;
            // 
            // check2x11
            // 
            this.check2x11.Location = new System.Drawing.Point(138, 155);
            this.check2x11.Name = "check2x11";
            this.check2x11.Properties.Caption = "Aerator 1";
            this.check2x11.Size = new System.Drawing.Size(117, 20);
            this.check2x11.TabIndex = 12;
            // 
            // check2x8
            // 
            this.check2x8.Location = new System.Drawing.Point(138, 65);
            this.check2x8.Name = "check2x8";
            this.check2x8.Properties.Caption = "Aerator 1";
            this.check2x8.Size = new System.Drawing.Size(117, 20);
            this.check2x8.TabIndex = 9;
            // 
            // check2x10
            // 
            this.check2x10.Location = new System.Drawing.Point(138, 125);
            this.check2x10.Name = "check2x10";
            this.check2x10.Properties.Caption = "Aerator 1";
            this.check2x10.Size = new System.Drawing.Size(117, 20);
            this.check2x10.TabIndex = 11;
            // 
            // check2x9
            // 
            this.check2x9.Location = new System.Drawing.Point(138, 95);
            this.check2x9.Name = "check2x9";
            this.check2x9.Properties.Caption = "Aerator 1";
            this.check2x9.Size = new System.Drawing.Size(117, 20);
            this.check2x9.TabIndex = 10;
            // 
            // check2x6
            // 
            this.check2x6.Location = new System.Drawing.Point(15, 185);
            this.check2x6.Name = "check2x6";
            this.check2x6.Properties.Caption = "Aerator 1";
            this.check2x6.Size = new System.Drawing.Size(117, 20);
            this.check2x6.TabIndex = 7;
            // 
            // check2x1
            // 
            this.check2x1.Location = new System.Drawing.Point(15, 35);
            this.check2x1.Name = "check2x1";
            this.check2x1.Properties.Caption = "Aerator 123456789";
            this.check2x1.Size = new System.Drawing.Size(117, 20);
            this.check2x1.TabIndex = 2;
            // 
            // check2x5
            // 
            this.check2x5.Location = new System.Drawing.Point(15, 155);
            this.check2x5.Name = "check2x5";
            this.check2x5.Properties.Caption = "Aerator 1";
            this.check2x5.Size = new System.Drawing.Size(117, 20);
            this.check2x5.TabIndex = 6;
            // 
            // check2x2
            // 
            this.check2x2.Location = new System.Drawing.Point(15, 65);
            this.check2x2.Name = "check2x2";
            this.check2x2.Properties.Caption = "Aerator 1";
            this.check2x2.Size = new System.Drawing.Size(117, 20);
            this.check2x2.TabIndex = 3;
            // 
            // check2x4
            // 
            this.check2x4.Location = new System.Drawing.Point(15, 125);
            this.check2x4.Name = "check2x4";
            this.check2x4.Properties.Caption = "Aerator 1";
            this.check2x4.Size = new System.Drawing.Size(117, 20);
            this.check2x4.TabIndex = 5;
            // 
            // check2x3
            // 
            this.check2x3.Location = new System.Drawing.Point(15, 95);
            this.check2x3.Name = "check2x3";
            this.check2x3.Properties.Caption = "Aerator 1";
            this.check2x3.Size = new System.Drawing.Size(117, 20);
            this.check2x3.TabIndex = 4;
            // 
            // groupControl10
            // 
            this.groupControl10.Controls.Add(this.QtimeP2);
            this.groupControl10.Location = new System.Drawing.Point(528, 231);
            this.groupControl10.Name = "groupControl10";
            this.groupControl10.Size = new System.Drawing.Size(160, 65);
            this.groupControl10.TabIndex = 17;
            this.groupControl10.Text = "Quick add time in hours";
            // 
            // QtimeP2
            // 
            this.QtimeP2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.QtimeP2.Location = new System.Drawing.Point(17, 30);
            this.QtimeP2.MenuManager = this.barManager1;
            this.QtimeP2.Name = "QtimeP2";
            this.QtimeP2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QtimeP2.Properties.Appearance.Options.UseFont = true;
            this.QtimeP2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.QtimeP2.Properties.IsFloatValue = false;
            this.QtimeP2.Properties.Mask.EditMask = "N00";
            this.QtimeP2.Properties.MaxValue = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.QtimeP2.Size = new System.Drawing.Size(130, 22);
            this.QtimeP2.TabIndex = 15;
            this.QtimeP2.EditValueChanged += new System.EventHandler(this.QuickTime2_Click);
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.labelControl3);
            this.xtraTabPage3.Controls.Add(this.groupControl3);
            this.xtraTabPage3.Controls.Add(this.Enabled3);
            this.xtraTabPage3.Controls.Add(this.panel3);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(703, 425);
            this.xtraTabPage3.Text = "Daily #1";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(437, 251);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(67, 32);
            this.labelControl3.TabIndex = 18;
            this.labelControl3.Text = "Timer type:\r\n     Daily";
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
            this.check3x12.Size = new System.Drawing.Size(117, 20);
            this.check3x12.TabIndex = 13;
            // 
            // check3x7
            // 
            this.check3x7.Location = new System.Drawing.Point(138, 35);
            this.check3x7.Name = "check3x7";
            this.check3x7.Properties.Caption = "Aerator 123456789";
            this.check3x7.Size = new System.Drawing.Size(117, 20);
            this.check3x7.TabIndex = 8;
            // 
            // check3x11
            // 
            this.check3x11.Location = new System.Drawing.Point(138, 155);
            this.check3x11.Name = "check3x11";
            this.check3x11.Properties.Caption = "Aerator 1";
            this.check3x11.Size = new System.Drawing.Size(117, 20);
            this.check3x11.TabIndex = 12;
            // 
            // check3x8
            // 
            this.check3x8.Location = new System.Drawing.Point(138, 65);
            this.check3x8.Name = "check3x8";
            this.check3x8.Properties.Caption = "Aerator 1";
            this.check3x8.Size = new System.Drawing.Size(117, 20);
            this.check3x8.TabIndex = 9;
            // 
            // check3x10
            // 
            this.check3x10.Location = new System.Drawing.Point(138, 125);
            this.check3x10.Name = "check3x10";
            this.check3x10.Properties.Caption = "Aerator 1";
            this.check3x10.Size = new System.Drawing.Size(117, 20);
            this.check3x10.TabIndex = 11;
            // 
            // check3x9
            // 
            this.check3x9.Location = new System.Drawing.Point(138, 95);
            this.check3x9.Name = "check3x9";
            this.check3x9.Properties.Caption = "Aerator 1";
            this.check3x9.Size = new System.Drawing.Size(117, 20);
            this.check3x9.TabIndex = 10;
            // 
            // check3x6
            // 
            this.check3x6.Location = new System.Drawing.Point(15, 185);
            this.check3x6.Name = "check3x6";
            this.check3x6.Properties.Caption = "Aerator 1";
            this.check3x6.Size = new System.Drawing.Size(117, 20);
            this.check3x6.TabIndex = 7;
            // 
            // check3x1
            // 
            this.check3x1.Location = new System.Drawing.Point(15, 35);
            this.check3x1.Name = "check3x1";
            this.check3x1.Properties.Caption = "Aerator 123456789";
            this.check3x1.Size = new System.Drawing.Size(117, 20);
            this.check3x1.TabIndex = 2;
            // 
            // check3x5
            // 
            this.check3x5.Location = new System.Drawing.Point(15, 155);
            this.check3x5.Name = "check3x5";
            this.check3x5.Properties.Caption = "Aerator 1";
            this.check3x5.Size = new System.Drawing.Size(117, 20);
            this.check3x5.TabIndex = 6;
            // 
            // check3x2
            // 
            this.check3x2.Location = new System.Drawing.Point(15, 65);
            this.check3x2.Name = "check3x2";
            this.check3x2.Properties.Caption = "Aerator 1";
            this.check3x2.Size = new System.Drawing.Size(117, 20);
            this.check3x2.TabIndex = 3;
            // 
            // check3x4
            // 
            this.check3x4.Location = new System.Drawing.Point(15, 125);
            this.check3x4.Name = "check3x4";
            this.check3x4.Properties.Caption = "Aerator 1";
            this.check3x4.Size = new System.Drawing.Size(117, 20);
            this.check3x4.TabIndex = 5;
            // 
            // check3x3
            // 
            this.check3x3.Location = new System.Drawing.Point(15, 95);
            this.check3x3.Name = "check3x3";
            this.check3x3.Properties.Caption = "Aerator 1";
            this.check3x3.Size = new System.Drawing.Size(117, 20);
            this.check3x3.TabIndex = 4;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.labelControl4);
            this.xtraTabPage4.Controls.Add(this.groupControl4);
            this.xtraTabPage4.Controls.Add(this.Enabled4);
            this.xtraTabPage4.Controls.Add(this.panel6);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(703, 425);
            this.xtraTabPage4.Text = "Daily #2";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(437, 251);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(67, 32);
            this.labelControl4.TabIndex = 19;
            this.labelControl4.Text = "Timer type:\r\n     Daily";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.check4x12);
            this.groupControl4.Controls.Add(this.check4x7);
            this.groupControl4.Controls.Add(this.check4x11);
            this.groupControl4.Controls.Add(this.check4x8);
            this.groupControl4.Controls.Add(this.check4x10);
            this.groupControl4.Controls.Add(this.check4x9);
            this.groupControl4.Controls.Add(this.check4x6);
            this.groupControl4.Controls.Add(this.check4x1);
            this.groupControl4.Controls.Add(this.check4x5);
            this.groupControl4.Controls.Add(this.check4x2);
            this.groupControl4.Controls.Add(this.check4x4);
            this.groupControl4.Controls.Add(this.check4x3);
            this.groupControl4.Location = new System.Drawing.Point(420, 10);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(268, 215);
            this.groupControl4.TabIndex = 11;
            this.groupControl4.Text = "Controlled aerators";
            // 
            // check4x12
            // 
            this.check4x12.Location = new System.Drawing.Point(138, 185);
            this.check4x12.Name = "check4x12";
            this.check4x12.Properties.Caption = "Aerator 1";
            this.check4x12.Size = new System.Drawing.Size(117, 20);
            this.check4x12.TabIndex = 13;
            // 
            // check4x7
            // 
            this.check4x7.Location = new System.Drawing.Point(138, 35);
            this.check4x7.Name = "check4x7";
            this.check4x7.Properties.Caption = "Aerator 123456789";
            this.check4x7.Size = new System.Drawing.Size(117, 20);
            this.check4x7.TabIndex = 8;
            // 
            // check4x11
            // 
            this.check4x11.Location = new System.Drawing.Point(138, 155);
            this.check4x11.Name = "check4x11";
            this.check4x11.Properties.Caption = "Aerator 1";
            this.check4x11.Size = new System.Drawing.Size(117, 20);
            this.check4x11.TabIndex = 12;
            // 
            // check4x8
            // 
            this.check4x8.Location = new System.Drawing.Point(138, 65);
            this.check4x8.Name = "check4x8";
            this.check4x8.Properties.Caption = "Aerator 1";
            this.check4x8.Size = new System.Drawing.Size(117, 20);
            this.check4x8.TabIndex = 9;
            // 
            // check4x10
            // 
            this.check4x10.Location = new System.Drawing.Point(138, 125);
            this.check4x10.Name = "check4x10";
            this.check4x10.Properties.Caption = "Aerator 1";
            this.check4x10.Size = new System.Drawing.Size(117, 20);
            this.check4x10.TabIndex = 11;
            // 
            // check4x9
            // 
            this.check4x9.Location = new System.Drawing.Point(138, 95);
            this.check4x9.Name = "check4x9";
            this.check4x9.Properties.Caption = "Aerator 1";
            this.check4x9.Size = new System.Drawing.Size(117, 20);
            this.check4x9.TabIndex = 10;
            // 
            // check4x6
            // 
            this.check4x6.Location = new System.Drawing.Point(15, 185);
            this.check4x6.Name = "check4x6";
            this.check4x6.Properties.Caption = "Aerator 1";
            this.check4x6.Size = new System.Drawing.Size(117, 20);
            this.check4x6.TabIndex = 7;
            // 
            // check4x1
            // 
            this.check4x1.Location = new System.Drawing.Point(15, 35);
            this.check4x1.Name = "check4x1";
            this.check4x1.Properties.Caption = "Aerator 123456789";
            this.check4x1.Size = new System.Drawing.Size(117, 20);
            this.check4x1.TabIndex = 2;
            // 
            // check4x5
            // 
            this.check4x5.Location = new System.Drawing.Point(15, 155);
            this.check4x5.Name = "check4x5";
            this.check4x5.Properties.Caption = "Aerator 1";
            this.check4x5.Size = new System.Drawing.Size(117, 20);
            this.check4x5.TabIndex = 6;
            // 
            // check4x2
            // 
            this.check4x2.Location = new System.Drawing.Point(15, 65);
            this.check4x2.Name = "check4x2";
            this.check4x2.Properties.Caption = "Aerator 1";
            this.check4x2.Size = new System.Drawing.Size(117, 20);
            this.check4x2.TabIndex = 3;
            // 
            // check4x4
            // 
            this.check4x4.Location = new System.Drawing.Point(15, 125);
            this.check4x4.Name = "check4x4";
            this.check4x4.Properties.Caption = "Aerator 1";
            this.check4x4.Size = new System.Drawing.Size(117, 20);
            this.check4x4.TabIndex = 5;
            // 
            // check4x3
            // 
            this.check4x3.Location = new System.Drawing.Point(15, 95);
            this.check4x3.Name = "check4x3";
            this.check4x3.Properties.Caption = "Aerator 1";
            this.check4x3.Size = new System.Drawing.Size(117, 20);
            this.check4x3.TabIndex = 4;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.groupUser1DailyDays);
            this.xtraTabPage5.Controls.Add(this.groupControl5);
            this.xtraTabPage5.Controls.Add(this.simpleButton1);
            this.xtraTabPage5.Controls.Add(this.groupControl7);
            this.xtraTabPage5.Controls.Add(this.Enabled5);
            this.xtraTabPage5.Controls.Add(this.panel7);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(703, 425);
            this.xtraTabPage5.Text = "User #1";
            // 
            // groupUser1DailyDays
            // 
            this.groupUser1DailyDays.Controls.Add(this.user1Sat);
            this.groupUser1DailyDays.Controls.Add(this.user1Fri);
            this.groupUser1DailyDays.Controls.Add(this.user1Sun);
            this.groupUser1DailyDays.Controls.Add(this.user1Thu);
            this.groupUser1DailyDays.Controls.Add(this.user1Mon);
            this.groupUser1DailyDays.Controls.Add(this.user1Wed);
            this.groupUser1DailyDays.Controls.Add(this.user1Tue);
            this.groupUser1DailyDays.Location = new System.Drawing.Point(593, 231);
            this.groupUser1DailyDays.Name = "groupUser1DailyDays";
            this.groupUser1DailyDays.Size = new System.Drawing.Size(95, 184);
            this.groupUser1DailyDays.TabIndex = 15;
            this.groupUser1DailyDays.Text = "Daily days";
            // 
            // user1Sat
            // 
            this.user1Sat.Location = new System.Drawing.Point(15, 159);
            this.user1Sat.Name = "user1Sat";
            this.user1Sat.Properties.Caption = "Sat";
            this.user1Sat.Size = new System.Drawing.Size(67, 20);
            this.user1Sat.TabIndex = 8;
            // 
            // user1Fri
            // 
            this.user1Fri.Location = new System.Drawing.Point(15, 137);
            this.user1Fri.Name = "user1Fri";
            this.user1Fri.Properties.Caption = "Fri";
            this.user1Fri.Size = new System.Drawing.Size(67, 20);
            this.user1Fri.TabIndex = 7;
            // 
            // user1Sun
            // 
            this.user1Sun.Location = new System.Drawing.Point(15, 27);
            this.user1Sun.Name = "user1Sun";
            this.user1Sun.Properties.Caption = "Sun";
            this.user1Sun.Size = new System.Drawing.Size(67, 20);
            this.user1Sun.TabIndex = 2;
            // 
            // user1Thu
            // 
            this.user1Thu.Location = new System.Drawing.Point(15, 115);
            this.user1Thu.Name = "user1Thu";
            this.user1Thu.Properties.Caption = "Thu";
            this.user1Thu.Size = new System.Drawing.Size(67, 20);
            this.user1Thu.TabIndex = 6;
            // 
            // user1Mon
            // 
            this.user1Mon.Location = new System.Drawing.Point(15, 49);
            this.user1Mon.Name = "user1Mon";
            this.user1Mon.Properties.Caption = "Mon";
            this.user1Mon.Size = new System.Drawing.Size(67, 20);
            this.user1Mon.TabIndex = 3;
            // 
            // user1Wed
            // 
            this.user1Wed.Location = new System.Drawing.Point(15, 93);
            this.user1Wed.Name = "user1Wed";
            this.user1Wed.Properties.Caption = "Wed";
            this.user1Wed.Size = new System.Drawing.Size(67, 20);
            this.user1Wed.TabIndex = 5;
            // 
            // user1Tue
            // 
            this.user1Tue.Location = new System.Drawing.Point(15, 71);
            this.user1Tue.Name = "user1Tue";
            this.user1Tue.Properties.Caption = "Tue";
            this.user1Tue.Size = new System.Drawing.Size(67, 20);
            this.user1Tue.TabIndex = 4;
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.check5x12);
            this.groupControl5.Controls.Add(this.check5x7);
            this.groupControl5.Controls.Add(this.check5x11);
            this.groupControl5.Controls.Add(this.check5x8);
            this.groupControl5.Controls.Add(this.check5x10);
            this.groupControl5.Controls.Add(this.check5x9);
            this.groupControl5.Controls.Add(this.check5x6);
            this.groupControl5.Controls.Add(this.check5x1);
            this.groupControl5.Controls.Add(this.check5x5);
            this.groupControl5.Controls.Add(this.check5x2);
            this.groupControl5.Controls.Add(this.check5x4);
            this.groupControl5.Controls.Add(this.check5x3);
            this.groupControl5.Location = new System.Drawing.Point(420, 10);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(268, 215);
            this.groupControl5.TabIndex = 14;
            this.groupControl5.Text = "Controlled aerators";
            // 
            // check5x12
            // 
            this.check5x12.Location = new System.Drawing.Point(138, 185);
            this.check5x12.Name = "check5x12";
            this.check5x12.Properties.Caption = "Aerator 1";
            this.check5x12.Size = new System.Drawing.Size(117, 20);
            this.check5x12.TabIndex = 13;
            // 
            // check5x7
            // 
            this.check5x7.Location = new System.Drawing.Point(138, 35);
            this.check5x7.Name = "check5x7";
            this.check5x7.Properties.Caption = "Aerator 123456789";
            this.check5x7.Size = new System.Drawing.Size(117, 20);
            this.check5x7.TabIndex = 8;
            // 
            // check5x11
            // 
            this.check5x11.Location = new System.Drawing.Point(138, 155);
            this.check5x11.Name = "check5x11";
            this.check5x11.Properties.Caption = "Aerator 1";
            this.check5x11.Size = new System.Drawing.Size(117, 20);
            this.check5x11.TabIndex = 12;
            // 
            // check5x8
            // 
            this.check5x8.Location = new System.Drawing.Point(138, 65);
            this.check5x8.Name = "check5x8";
            this.check5x8.Properties.Caption = "Aerator 1";
            this.check5x8.Size = new System.Drawing.Size(117, 20);
            this.check5x8.TabIndex = 9;
            // 
            // check5x10
            // 
            this.check5x10.Location = new System.Drawing.Point(138, 125);
            this.check5x10.Name = "check5x10";
            this.check5x10.Properties.Caption = "Aerator 1";
            this.check5x10.Size = new System.Drawing.Size(117, 20);
            this.check5x10.TabIndex = 11;
            // 
            // check5x9
            // 
            this.check5x9.Location = new System.Drawing.Point(138, 95);
            this.check5x9.Name = "check5x9";
            this.check5x9.Properties.Caption = "Aerator 1";
            this.check5x9.Size = new System.Drawing.Size(117, 20);
            this.check5x9.TabIndex = 10;
            // 
            // check5x6
            // 
            this.check5x6.Location = new System.Drawing.Point(15, 185);
            this.check5x6.Name = "check5x6";
            this.check5x6.Properties.Caption = "Aerator 1";
            this.check5x6.Size = new System.Drawing.Size(117, 20);
            this.check5x6.TabIndex = 7;
            // 
            // check5x1
            // 
            this.check5x1.Location = new System.Drawing.Point(15, 35);
            this.check5x1.Name = "check5x1";
            this.check5x1.Properties.Caption = "Aerator 123456789";
            this.check5x1.Size = new System.Drawing.Size(117, 20);
            this.check5x1.TabIndex = 2;
            // 
            // check5x5
            // 
            this.check5x5.Location = new System.Drawing.Point(15, 155);
            this.check5x5.Name = "check5x5";
            this.check5x5.Properties.Caption = "Aerator 1";
            this.check5x5.Size = new System.Drawing.Size(117, 20);
            this.check5x5.TabIndex = 6;
            // 
            // check5x2
            // 
            this.check5x2.Location = new System.Drawing.Point(15, 65);
            this.check5x2.Name = "check5x2";
            this.check5x2.Properties.Caption = "Aerator 1";
            this.check5x2.Size = new System.Drawing.Size(117, 20);
            this.check5x2.TabIndex = 3;
            // 
            // check5x4
            // 
            this.check5x4.Location = new System.Drawing.Point(15, 125);
            this.check5x4.Name = "check5x4";
            this.check5x4.Properties.Caption = "Aerator 1";
            this.check5x4.Size = new System.Drawing.Size(117, 20);
            this.check5x4.TabIndex = 5;
            // 
            // check5x3
            // 
            this.check5x3.Location = new System.Drawing.Point(15, 95);
            this.check5x3.Name = "check5x3";
            this.check5x3.Properties.Caption = "Aerator 1";
            this.check5x3.Size = new System.Drawing.Size(117, 20);
            this.check5x3.TabIndex = 4;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(450, 340);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(95, 23);
            this.simpleButton1.TabIndex = 13;
            this.simpleButton1.Text = "Re-Sync Timer";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.TimerType1);
            this.groupControl7.Location = new System.Drawing.Point(420, 231);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new System.Drawing.Size(160, 78);
            this.groupControl7.TabIndex = 1;
            this.groupControl7.Text = "Timer type";
            // 
            // TimerType1
            // 
            this.TimerType1.Location = new System.Drawing.Point(18, 36);
            this.TimerType1.MenuManager = this.barManager1;
            this.TimerType1.Name = "TimerType1";
            this.TimerType1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimerType1.Properties.Appearance.Options.UseFont = true;
            this.TimerType1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TimerType1.Properties.Items.AddRange(new object[] {
            "Single",
            "Daily",
            "Multi",
            "Split Pond Daily",
            "Split Pond Multi",
            "Daily Days"});
            this.TimerType1.Size = new System.Drawing.Size(129, 24);
            this.TimerType1.TabIndex = 14;
            this.TimerType1.EditValueChanged += new System.EventHandler(this.UpdateTimerView_Changed);
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.groupUser2DailyDays);
            this.xtraTabPage6.Controls.Add(this.groupControl6);
            this.xtraTabPage6.Controls.Add(this.groupControl8);
            this.xtraTabPage6.Controls.Add(this.simpleButton2);
            this.xtraTabPage6.Controls.Add(this.Enabled6);
            this.xtraTabPage6.Controls.Add(this.panel8);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Size = new System.Drawing.Size(703, 425);
            this.xtraTabPage6.Text = "User #2";
            // 
            // groupUser2DailyDays
            // 
            this.groupUser2DailyDays.Controls.Add(this.user2Sat);
            this.groupUser2DailyDays.Controls.Add(this.user2Fri);
            this.groupUser2DailyDays.Controls.Add(this.user2Sun);
            this.groupUser2DailyDays.Controls.Add(this.user2Thu);
            this.groupUser2DailyDays.Controls.Add(this.user2Mon);
            this.groupUser2DailyDays.Controls.Add(this.user2Wed);
            this.groupUser2DailyDays.Controls.Add(this.user2Tue);
            this.groupUser2DailyDays.Location = new System.Drawing.Point(593, 231);
            this.groupUser2DailyDays.Name = "groupUser2DailyDays";
            this.groupUser2DailyDays.Size = new System.Drawing.Size(95, 184);
            this.groupUser2DailyDays.TabIndex = 16;
            this.groupUser2DailyDays.Text = "Daily days";
            // 
            // user2Sat
            // 
            this.user2Sat.Location = new System.Drawing.Point(15, 159);
            this.user2Sat.Name = "user2Sat";
            this.user2Sat.Properties.Caption = "Sat";
            this.user2Sat.Size = new System.Drawing.Size(67, 20);
            this.user2Sat.TabIndex = 8;
            // 
            // user2Fri
            // 
            this.user2Fri.Location = new System.Drawing.Point(15, 137);
            this.user2Fri.Name = "user2Fri";
            this.user2Fri.Properties.Caption = "Fri";
            this.user2Fri.Size = new System.Drawing.Size(67, 20);
            this.user2Fri.TabIndex = 7;
            // 
            // user2Sun
            // 
            this.user2Sun.Location = new System.Drawing.Point(15, 27);
            this.user2Sun.Name = "user2Sun";
            this.user2Sun.Properties.Caption = "Sun";
            this.user2Sun.Size = new System.Drawing.Size(67, 20);
            this.user2Sun.TabIndex = 2;
            // 
            // user2Thu
            // 
            this.user2Thu.Location = new System.Drawing.Point(15, 115);
            this.user2Thu.Name = "user2Thu";
            this.user2Thu.Properties.Caption = "Thu";
            this.user2Thu.Size = new System.Drawing.Size(67, 20);
            this.user2Thu.TabIndex = 6;
            // 
            // user2Mon
            // 
            this.user2Mon.Location = new System.Drawing.Point(15, 49);
            this.user2Mon.Name = "user2Mon";
            this.user2Mon.Properties.Caption = "Mon";
            this.user2Mon.Size = new System.Drawing.Size(67, 20);
            this.user2Mon.TabIndex = 3;
            // 
            // user2Wed
            // 
            this.user2Wed.Location = new System.Drawing.Point(15, 93);
            this.user2Wed.Name = "user2Wed";
            this.user2Wed.Properties.Caption = "Wed";
            this.user2Wed.Size = new System.Drawing.Size(67, 20);
            this.user2Wed.TabIndex = 5;
            // 
            // user2Tue
            // 
            this.user2Tue.Location = new System.Drawing.Point(15, 71);
            this.user2Tue.Name = "user2Tue";
            this.user2Tue.Properties.Caption = "Tue";
            this.user2Tue.Size = new System.Drawing.Size(67, 20);
            this.user2Tue.TabIndex = 4;
            // 
            // groupControl6
            // 
            this.groupControl6.Controls.Add(this.check6x12);
            this.groupControl6.Controls.Add(this.check6x7);
            this.groupControl6.Controls.Add(this.check6x11);
            this.groupControl6.Controls.Add(this.check6x8);
            this.groupControl6.Controls.Add(this.check6x10);
            this.groupControl6.Controls.Add(this.check6x9);
            this.groupControl6.Controls.Add(this.check6x6);
            this.groupControl6.Controls.Add(this.check6x1);
            this.groupControl6.Controls.Add(this.check6x5);
            this.groupControl6.Controls.Add(this.check6x2);
            this.groupControl6.Controls.Add(this.check6x4);
            this.groupControl6.Controls.Add(this.check6x3);
            this.groupControl6.Location = new System.Drawing.Point(420, 10);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(268, 215);
            this.groupControl6.TabIndex = 15;
            this.groupControl6.Text = "Controlled aerators";
            // 
            // check6x12
            // 
            this.check6x12.Location = new System.Drawing.Point(138, 185);
            this.check6x12.Name = "check6x12";
            this.check6x12.Properties.Caption = "Aerator 1";
            this.check6x12.Size = new System.Drawing.Size(117, 20);
            this.check6x12.TabIndex = 13;
            // 
            // check6x7
            // 
            this.check6x7.Location = new System.Drawing.Point(138, 35);
            this.check6x7.Name = "check6x7";
            this.check6x7.Properties.Caption = "Aerator 123456789";
            this.check6x7.Size = new System.Drawing.Size(117, 20);
            this.check6x7.TabIndex = 8;
            // 
            // check6x11
            // 
            this.check6x11.Location = new System.Drawing.Point(138, 155);
            this.check6x11.Name = "check6x11";
            this.check6x11.Properties.Caption = "Aerator 1";
            this.check6x11.Size = new System.Drawing.Size(117, 20);
            this.check6x11.TabIndex = 12;
            // 
            // check6x8
            // 
            this.check6x8.Location = new System.Drawing.Point(138, 65);
            this.check6x8.Name = "check6x8";
            this.check6x8.Properties.Caption = "Aerator 1";
            this.check6x8.Size = new System.Drawing.Size(117, 20);
            this.check6x8.TabIndex = 9;
            // 
            // check6x10
            // 
            this.check6x10.Location = new System.Drawing.Point(138, 125);
            this.check6x10.Name = "check6x10";
            this.check6x10.Properties.Caption = "Aerator 1";
            this.check6x10.Size = new System.Drawing.Size(117, 20);
            this.check6x10.TabIndex = 11;
            // 
            // check6x9
            // 
            this.check6x9.Location = new System.Drawing.Point(138, 95);
            this.check6x9.Name = "check6x9";
            this.check6x9.Properties.Caption = "Aerator 1";
            this.check6x9.Size = new System.Drawing.Size(117, 20);
            this.check6x9.TabIndex = 10;
            // 
            // check6x6
            // 
            this.check6x6.Location = new System.Drawing.Point(15, 185);
            this.check6x6.Name = "check6x6";
            this.check6x6.Properties.Caption = "Aerator 1";
            this.check6x6.Size = new System.Drawing.Size(117, 20);
            this.check6x6.TabIndex = 7;
            // 
            // check6x1
            // 
            this.check6x1.Location = new System.Drawing.Point(15, 35);
            this.check6x1.Name = "check6x1";
            this.check6x1.Properties.Caption = "Aerator 123456789";
            this.check6x1.Size = new System.Drawing.Size(117, 20);
            this.check6x1.TabIndex = 2;
            // 
            // check6x5
            // 
            this.check6x5.Location = new System.Drawing.Point(15, 155);
            this.check6x5.Name = "check6x5";
            this.check6x5.Properties.Caption = "Aerator 1";
            this.check6x5.Size = new System.Drawing.Size(117, 20);
            this.check6x5.TabIndex = 6;
            // 
            // check6x2
            // 
            this.check6x2.Location = new System.Drawing.Point(15, 65);
            this.check6x2.Name = "check6x2";
            this.check6x2.Properties.Caption = "Aerator 1";
            this.check6x2.Size = new System.Drawing.Size(117, 20);
            this.check6x2.TabIndex = 3;
            // 
            // check6x4
            // 
            this.check6x4.Location = new System.Drawing.Point(15, 125);
            this.check6x4.Name = "check6x4";
            this.check6x4.Properties.Caption = "Aerator 1";
            this.check6x4.Size = new System.Drawing.Size(117, 20);
            this.check6x4.TabIndex = 5;
            // 
            // check6x3
            // 
            this.check6x3.Location = new System.Drawing.Point(15, 95);
            this.check6x3.Name = "check6x3";
            this.check6x3.Properties.Caption = "Aerator 1";
            this.check6x3.Size = new System.Drawing.Size(117, 20);
            this.check6x3.TabIndex = 4;
            // 
            // groupControl8
            // 
            this.groupControl8.Controls.Add(this.TimerType2);
            this.groupControl8.Location = new System.Drawing.Point(420, 231);
            this.groupControl8.Name = "groupControl8";
            this.groupControl8.Size = new System.Drawing.Size(160, 78);
            this.groupControl8.TabIndex = 15;
            this.groupControl8.Text = "Timer type";
            // 
            // TimerType2
            // 
            this.TimerType2.Location = new System.Drawing.Point(18, 36);
            this.TimerType2.MenuManager = this.barManager1;
            this.TimerType2.Name = "TimerType2";
            this.TimerType2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimerType2.Properties.Appearance.Options.UseFont = true;
            this.TimerType2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TimerType2.Properties.Items.AddRange(new object[] {
            "Single",
            "Daily",
            "Multi",
            "Split Pond Daily",
            "Split Pond Multi",
            "Daily Days"});
            this.TimerType2.Size = new System.Drawing.Size(129, 24);
            this.TimerType2.TabIndex = 14;
            this.TimerType2.EditValueChanged += new System.EventHandler(this.UpdateTimerView_Changed);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(450, 340);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(95, 23);
            this.simpleButton2.TabIndex = 14;
            this.simpleButton2.Text = "Re-Sync Timer";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(10, 185);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Aerator 1";
            this.checkEdit1.Size = new System.Drawing.Size(86, 20);
            this.checkEdit1.TabIndex = 7;
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new System.Drawing.Point(10, 35);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "Aerator 1";
            this.checkEdit2.Size = new System.Drawing.Size(86, 20);
            this.checkEdit2.TabIndex = 2;
            // 
            // checkEdit3
            // 
            this.checkEdit3.Location = new System.Drawing.Point(10, 155);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = "Aerator 1";
            this.checkEdit3.Size = new System.Drawing.Size(86, 20);
            this.checkEdit3.TabIndex = 6;
            // 
            // checkEdit4
            // 
            this.checkEdit4.Location = new System.Drawing.Point(10, 65);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = "Aerator 1";
            this.checkEdit4.Size = new System.Drawing.Size(86, 20);
            this.checkEdit4.TabIndex = 3;
            // 
            // checkEdit5
            // 
            this.checkEdit5.Location = new System.Drawing.Point(10, 125);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Caption = "Aerator 1";
            this.checkEdit5.Size = new System.Drawing.Size(86, 20);
            this.checkEdit5.TabIndex = 5;
            // 
            // checkEdit6
            // 
            this.checkEdit6.Location = new System.Drawing.Point(10, 95);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Caption = "Aerator 1";
            this.checkEdit6.Size = new System.Drawing.Size(86, 20);
            this.checkEdit6.TabIndex = 4;
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.Location = new System.Drawing.Point(18, 36);
            this.comboBoxEdit2.MenuManager = this.barManager1;
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.spinEdit2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // TimerForm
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
            this.Name = "TimerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Timers";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimerForm_FormClosing);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Enabled2.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Enabled1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x1.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Enabled3.Properties)).EndInit();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Enabled4.Properties)).EndInit();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Enabled5.Properties)).EndInit();
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Enabled6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimerPage)).EndInit();
            this.TimerPage.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
            this.groupControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QtimeP1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisabledColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check1x12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1x9.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).EndInit();
            this.groupControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QtimeP2.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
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
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check4x12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4x3.Properties)).EndInit();
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupUser1DailyDays)).EndInit();
            this.groupUser1DailyDays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.user1Sat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Fri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Sun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Thu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Mon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Wed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1Tue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check5x12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5x3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TimerType1.Properties)).EndInit();
            this.xtraTabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupUser2DailyDays)).EndInit();
            this.groupUser2DailyDays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.user2Sat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Fri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Sun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Thu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Mon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Wed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2Tue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.check6x12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6x3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
            this.groupControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TimerType2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
