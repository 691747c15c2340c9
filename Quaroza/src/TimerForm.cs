/*
 * Edits the six timers of one pond's controller: four timers with a single on/off window each, and
 * two user timers whose type the user can change. GetInformation reads a ZALNENO.Timers block
 * through the Home object's comms process and passes it to LoadData. LoadData fills the tab names,
 * the timer-by-aerator check grid, the dial start and stop times, the enable boxes and the weekday
 * boxes from that block. Changing a user-timer type combo writes the new type straight back into
 * the shared BoxTimers and re-runs SetTimerView, which decides how many windows and whether
 * weekday boxes show. RefreshWindow repeats the read for the pond last loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;

namespace Quaroza
{
	public partial class TimerForm : XtraForm

    {
        /// <summary>
        /// Tab captions used when a timer has no nickname, indexed like TimerArray: two one-shot,
        /// two daily and two user timers, in the same order as the rows of AeratorEnables.
        /// </summary>
        private readonly string[] DefaultNames = { "One shot #1", "One shot #2", "Daily #1", "Daily #2", "User #1", "User #2" };
        /// <summary>
        /// One bit per timer, in the same order as DefaultNames, from bit 0 for the first timer to
        /// bit 5 for the sixth.
        /// </summary>
        private const int Cshot1 = 0x1;
        private const int Cshot2 = 0x2;
        private const int Cdaily1 = 0x4;
        private const int Cdaily2 = 0x8;
        private const int Cmulti1 = 0x10;
        private const int Cmulti2 = 0x20;
        private const int READSET = 0xf6;
        private const int WRITESET = 0xaf;
        private const int COMPLETED = 0;
        /// <summary>
        /// Pond index last passed to LoadData; RefreshWindow reads again for this pond, so it only
        /// has meaning after a first load.
        /// </summary>
        private int CurrentID;
        private bool Loading;
        /// <summary>
        /// Aerator check boxes indexed [timer, aerator], six timers by twelve aerators; each
        /// designer field checkTxA sits at [T-1, A-1].
        /// </summary>
        private CheckEdit[,] AeratorEnables;
        private CheckEdit[] Enables;
        private BarEditItem[] NickNameArray;
        private DevExpress.XtraTab.XtraTabPage[] TabPageArray;
        private CheckEdit[] User1Days;
        private CheckEdit[] User2Days;
        /// <summary>
        /// Dial controls for the six timers in tab order; LoadData writes their start and stop
        /// slots.
        /// </summary>
        private TimerSet[] TimerArray;
        private Home MP;
        /// <summary>
        /// Timer block last read from the board; LoadData copies it into the controls, and
        /// UpdateTimerView_Changed writes user-timer types back into it.
        /// </summary>
        private ZALNENO.Timers BoxTimers;
        /// <summary>
        /// Set by LoadData when any start or stop slot read from the board falls outside one day
        /// and had to be wrapped.
        /// </summary>
        private bool timersInvalid;
        /// <summary>
        /// Raised while LoadData sets the type combos in code, so UpdateTimerView_Changed ignores
        /// those changes.
        /// </summary>
        private volatile bool Updating;
        private IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private TimerSet timerSet2;
        private CheckEdit Enabled2;
        private System.Windows.Forms.Panel panel1;
        private TimerSet timerSet1;
        private CheckEdit Enabled1;
        private CheckEdit check1x6;
        private CheckEdit check1x5;
        private CheckEdit check1x4;
        private CheckEdit check1x3;
        private CheckEdit check1x2;
        private CheckEdit check1x1;
        private System.Windows.Forms.Panel panel3;
        private TimerSet timerSet3;
        private CheckEdit Enabled3;
        private System.Windows.Forms.Panel panel6;
        private TimerSet timerSet4;
        private CheckEdit Enabled4;
        private System.Windows.Forms.Panel panel7;
        private TimerSet timerSet5;
        private CheckEdit Enabled5;
        private System.Windows.Forms.Panel panel8;
        private TimerSet timerSet6;
        private CheckEdit Enabled6;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraTab.XtraTabControl TimerPage;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private GroupControl groupControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit3;
        private CheckEdit checkEdit4;
        private CheckEdit checkEdit5;
        private CheckEdit checkEdit6;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarLargeButtonItem barRefreshButton;
        private DevExpress.XtraBars.BarLargeButtonItem barWriteButton;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem4;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarEditItem barEditEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit EnabledColor;
        private DevExpress.XtraBars.BarEditItem barEditDisabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit DisabledColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem Question;
        private GroupControl groupControl7;
        private ComboBoxEdit TimerType1;
        private GroupControl groupControl8;
        private ComboBoxEdit TimerType2;
        private ComboBoxEdit comboBoxEdit2;
        private SpinEdit QtimeP1;
        private SimpleButton simpleButton3;
        private GroupControl groupControl9;
        private GroupControl groupControl10;
        private SpinEdit QtimeP2;
        private SimpleButton simpleButton5;
        private SpinEdit spinEdit2;
        private CheckEdit check1x12;
        private CheckEdit check1x7;
        private CheckEdit check1x11;
        private CheckEdit check1x8;
        private CheckEdit check1x10;
        private CheckEdit check1x9;
        private GroupControl groupControl2;
        private CheckEdit check2x12;
        private CheckEdit check2x7;
        private CheckEdit check2x11;
        private CheckEdit check2x8;
        private CheckEdit check2x10;
        private CheckEdit check2x9;
        private CheckEdit check2x6;
        private CheckEdit check2x1;
        private CheckEdit check2x5;
        private CheckEdit check2x2;
        private CheckEdit check2x4;
        private CheckEdit check2x3;
        private GroupControl groupControl3;
        private CheckEdit check3x12;
        private CheckEdit check3x7;
        private CheckEdit check3x11;
        private CheckEdit check3x8;
        private CheckEdit check3x10;
        private CheckEdit check3x9;
        private CheckEdit check3x6;
        private CheckEdit check3x1;
        private CheckEdit check3x5;
        private CheckEdit check3x2;
        private CheckEdit check3x4;
        private CheckEdit check3x3;
        private GroupControl groupControl4;
        private CheckEdit check4x12;
        private CheckEdit check4x7;
        private CheckEdit check4x11;
        private CheckEdit check4x8;
        private CheckEdit check4x10;
        private CheckEdit check4x9;
        private CheckEdit check4x6;
        private CheckEdit check4x1;
        private CheckEdit check4x5;
        private CheckEdit check4x2;
        private CheckEdit check4x4;
        private CheckEdit check4x3;
        private GroupControl groupControl5;
        private CheckEdit check5x12;
        private CheckEdit check5x7;
        private CheckEdit check5x11;
        private CheckEdit check5x8;
        private CheckEdit check5x10;
        private CheckEdit check5x9;
        private CheckEdit check5x6;
        private CheckEdit check5x1;
        private CheckEdit check5x5;
        private CheckEdit check5x2;
        private CheckEdit check5x4;
        private CheckEdit check5x3;
        private GroupControl groupControl6;
        private CheckEdit check6x12;
        private CheckEdit check6x7;
        private CheckEdit check6x11;
        private CheckEdit check6x8;
        private CheckEdit check6x10;
        private CheckEdit check6x9;
        private CheckEdit check6x6;
        private CheckEdit check6x1;
        private CheckEdit check6x5;
        private CheckEdit check6x2;
        private CheckEdit check6x4;
        private CheckEdit check6x3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraBars.BarEditItem NickName1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarEditItem NickName2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraBars.BarEditItem NickName3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraBars.BarEditItem NickName4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
        private DevExpress.XtraBars.BarEditItem NickName5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit7;
        private DevExpress.XtraBars.BarEditItem NickName6;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit10;
        private DevExpress.XtraBars.BarEditItem barEditItem5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit6;
        private DevExpress.XtraBars.BarEditItem barEditItem7;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit8;
        private DevExpress.XtraBars.BarEditItem barEditItem8;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit9;
		private GroupControl groupUser1DailyDays;
		private CheckEdit user1Sat;
		private CheckEdit user1Fri;
		private CheckEdit user1Sun;
		private CheckEdit user1Thu;
		private CheckEdit user1Mon;
		private CheckEdit user1Wed;
		private CheckEdit user1Tue;
		private GroupControl groupUser2DailyDays;
		private CheckEdit user2Sat;
		private CheckEdit user2Fri;
		private CheckEdit user2Sun;
		private CheckEdit user2Thu;
		private CheckEdit user2Mon;
		private CheckEdit user2Wed;
		private CheckEdit user2Tue;

		public TimerForm(Home mp)
        {
            // Must run first: InitCheckBoxes copies the designer-created control references into
            // arrays, and before InitializeComponent those fields are still null.
            InitializeComponent();
            MP = mp;
            InitCheckBoxes();
            // Stops the bar manager from offering its toolbar customization popup.
            barManager1.AllowShowToolbarsPopup = false;
            // F1 on the form and a click on the Question bar item both go to the same handler on
            // the Home form.
            HelpRequested += mp.Form_HelpRequested;
            Question.ItemClick += mp.Form_HelpRequested;
            var q = Question;
            // The same string is stored as Tag on both the Question item and the form, so either
            // source of the shared help handler carries the same value.
            string f = "480";
            object t = f;
            q.Tag = f;
            Tag = t;
          
        }

        /// <summary>
        /// Reads the pond's timer block from the board. On success it stores the block in
        /// BoxTimers, fills the form through LoadData and returns true. On failure BoxTimers and
        /// the controls keep their earlier contents, Error receives the comms layer's Info text and
        /// false is returned. Error is left untouched on success.
        /// </summary>
        public bool GetInformation(int id, ref string Error)
        {
            // The read is typed by ZALNENO.Timers, but the data comes back untyped and is cast
            // below.
            Wireless.WriteInfo readResult = MP.CommsProcess.Read26x0<ZALNENO.Timers>(id, 0, COMPLETED);

            if (readResult.Result)
            {
                BoxTimers = (ZALNENO.Timers)readResult.data;
                LoadData(id);
                return true;
            }
            Error = readResult.Info;
            return false;

        }

        /// <summary>
        /// Gathers the designer's individually named controls into arrays so the rest of the form
        /// can address them by timer, aerator and weekday index. Index order matters: timers run
        /// one-shot, daily, user as in DefaultNames, and weekdays run Sunday to Saturday to match
        /// get_WeekDay.
        /// </summary>
        private void InitCheckBoxes()
        {
            TimerArray = new TimerSet[6] { timerSet1, timerSet2, timerSet3, timerSet4, timerSet5, timerSet6 };
            Enables = new CheckEdit[6] { Enabled1, Enabled2, Enabled3, Enabled4, Enabled5, Enabled6 };
            User1Days = new CheckEdit[] { user1Sun, user1Mon, user1Tue, user1Wed, user1Thu, user1Fri, user1Sat };
            User2Days = new CheckEdit[] { user2Sun, user2Mon, user2Tue, user2Wed, user2Thu, user2Fri, user2Sat };
            AeratorEnables = new CheckEdit[6, 12] {
                { check1x1, check1x2, check1x3,check1x4,check1x5,check1x6,check1x7,check1x8,check1x9,check1x10,check1x11, check1x12  }  ,
                { check2x1, check2x2, check2x3,check2x4,check2x5,check2x6,check2x7,check2x8,check2x9,check2x10,check2x11, check2x12  }  ,
                { check3x1, check3x2, check3x3,check3x4,check3x5,check3x6,check3x7,check3x8,check3x9,check3x10,check3x11, check3x12  }  ,
                { check4x1, check4x2, check4x3,check4x4,check4x5,check4x6,check4x7,check4x8,check4x9,check4x10,check4x11, check4x12  }  ,
                { check5x1, check5x2, check5x3,check5x4,check5x5,check5x6,check5x7,check5x8,check5x9,check5x10,check5x11, check5x12  }  ,
                { check6x1, check6x2, check6x3,check6x4,check6x5,check6x6,check6x7,check6x8,check6x9,check6x10,check6x11, check6x12  } ,
                };
			NickNameArray = new BarEditItem[6] { NickName1, NickName2, NickName3, NickName4, NickName5, NickName6 };
            TabPageArray = new DevExpress.XtraTab.XtraTabPage[6] { xtraTabPage1, xtraTabPage2, xtraTabPage3, xtraTabPage4, xtraTabPage5, xtraTabPage6 };

        }
        /// <summary>
        /// Fills every control from BoxTimers for the given pond, so BoxTimers must already hold a
        /// block, as set by GetInformation. Pond, nickname and aerator names are read under that
        /// pond's Datalock. Times, enables, aerator assignments, weekdays and user-timer types are
        /// then copied from the block, and tab headers and dial colours are restyled. Any
        /// out-of-range time is wrapped and reported in a message box at the end.
        /// </summary>
        internal void LoadData(int currentID)
        {
            
            Loading = true;
            QtimeP1.Value = 0;
            QtimeP2.Value = 0;
            // Lets pending window messages run so the reset spin values are shown before the lock
            // below is taken.
            Application.DoEvents();
            // The lists are cleared first because LoadData runs on every refresh, and AddRange
            // would otherwise append the items again.
            TimerType1.Properties.Items.Clear();
            TimerType2.Properties.Items.Clear();

            // Pond name, nicknames and aerator names come from shared config for this pond and are
            // read under its Datalock.
            lock (MP.Datalock[currentID])
            {
                this.Text = MP.PondConfig.Pond[currentID].Name;
                TimerType1.Properties.Items.AddRange(new string[] { "Single", "Daily", "Multi", "Split Pond Daily", "Split Pond Multi" });
                TimerType2.Properties.Items.AddRange(new string[] { "Single", "Daily", "Multi", "Split Pond Daily", "Split Pond Multi" });
                // Firmware 2093 and later gets a sixth choice, Daily Days, which is index 5 in
                // UpdateTimerView_Changed; older firmware only offers indices 0 to 4.
                if (MP.My_info.Pond[currentID].FirmWare >= 2093)
                {
                    TimerType1.Properties.Items.Add("Daily Days");
                    TimerType2.Properties.Items.Add("Daily Days");
                }

                for (int i = 0; i < 6; i++)
                {
                    NickNameArray[i].EditValue = MP.PondConfig.Pond[currentID].get_TimerNickName(i);
                    // An empty nickname falls back to the default caption; for example, timer
                    // index 2 with no nickname shows "Daily #1".
                    if ((string)NickNameArray[i].EditValue == "")
                    {
                        TabPageArray[i].Text = DefaultNames[i];
                    }
                    else
                    {
                        TabPageArray[i].Text = (string)NickNameArray[i].EditValue;
                    }

                }

                for(int aerator = 0; aerator < 12; aerator++)
                {
                    for (int timer = 0; timer < 6; timer++)
                    {
                        // Every timer's row labels an aerator with the same pond-configured name.
                        AeratorEnables[timer, aerator].Text = MP.PondConfig.Pond[currentID].get_AeratorName(aerator);
                        // An aerator checked on any of the six timers stays visible on every tab
                        // even if the pond config does not enable it, so the assignment can still
                        // be seen and cleared. Otherwise visibility follows the pond's
                        // enabled-aerator setting. The result is the same for all six timers of
                        // one aerator.
                        if ((BoxTimers.Single1(aerator)) || (BoxTimers.Single2(aerator)) || (BoxTimers.Daily1(aerator)) || (BoxTimers.Daily2(aerator)) || (BoxTimers.Multi1(aerator)) || (BoxTimers.Multi2(aerator)))
                        {
                            AeratorEnables[timer, aerator].Visible = true;
                        }
                        else
                        {
                            AeratorEnables[timer, aerator].Visible = MP.PondConfig.Pond[currentID].get_EnabledAerators(aerator);
                        }

                    }
                }
            }

            // Recorded here so RefreshWindow can re-read the same pond.
            CurrentID = currentID;
            timersInvalid = false;
            // The first four timers have one window each, so only slot 0 is loaded.
            for (int i = 0; i < 4; i++)
            {
                // The board counts minutes, while the dial works in five-minute slots, 288 per
                // 1440-minute day. For example, a start minute of 1450 gives slot 290, which is at
                // least 288, so it is wrapped to 2 and the timers are flagged invalid.
                TimerArray[i].StartTime[0] = BoxTimers.Timer[i].Time[0].StartMinute / 5;
                TimerArray[i].StopTime[0] = BoxTimers.Timer[i].Time[0].EndMinute / 5;
                if (TimerArray[i].StartTime[0] >= 288 || TimerArray[i].StopTime[0] >= 288)
                {
                    timersInvalid = true;
                    // Both values are wrapped even if only one was out of range; a valid value is
                    // unchanged by % 288.
                    TimerArray[i].StartTime[0] %= 288;
                    TimerArray[i].StopTime[0] %= 288;
                }
            }
            // The two user timers carry three windows each, read into slots 0 to 2 whether or not
            // their current type shows them.
            for (int i = 4; i < 6; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    TimerArray[i].StartTime[j] = BoxTimers.Timer[i].Time[j].StartMinute / 5;
                    TimerArray[i].StopTime[j] = BoxTimers.Timer[i].Time[j].EndMinute / 5;
                    if (TimerArray[i].StartTime[j] >= 288 || TimerArray[i].StopTime[j] >= 288)
                    {
                        timersInvalid = true;
                        TimerArray[i].StartTime[j] %= 288;
                        TimerArray[i].StopTime[j] %= 288;
                    }
                }

            }

            for (int i = 0; i < 6; i++)
            {
                // Enable flags for all six timers, in tab order.
                Enables[i].Checked = BoxTimers.Timer[i].Enabled;
            }

            // This row order fixes the meaning of each AeratorEnables row: rows 0 to 5 are
            // Single1, Single2, Daily1, Daily2, Multi1 and Multi2 in the block.
            for (int aerator = 0; aerator < 12; aerator++)
            {
                AeratorEnables[0, aerator].Checked = BoxTimers.Single1(aerator);
                AeratorEnables[1, aerator].Checked = BoxTimers.Single2(aerator);
                AeratorEnables[2, aerator].Checked = BoxTimers.Daily1(aerator);
                AeratorEnables[3, aerator].Checked = BoxTimers.Daily2(aerator);
                AeratorEnables[4, aerator].Checked = BoxTimers.Multi1(aerator);
                AeratorEnables[5, aerator].Checked = BoxTimers.Multi2(aerator);
            }

			// Weekday flags of the two user timers, with day 0 being Sunday, as User1Days and
			// User2Days are ordered.
			for (int day=0; day<7; day++)
			{
                User1Days[day].Checked = BoxTimers.Timer[4].get_WeekDay(day);
                User2Days[day].Checked = BoxTimers.Timer[5].get_WeekDay(day);
			}

            // The combo index is the stored type minus one, the reverse of the switch in
            // UpdateTimerView_Changed; a stored value of 3 selects index 2, listed as "Multi".
            Updating = true;
            TimerType1.SelectedIndex =(int) (BoxTimers.Timer[4].Type - 1);
            TimerType2.SelectedIndex = (int)(BoxTimers.Timer[5].Type - 1);
            Updating = false;
            // Sets window count and weekday visibility for the loaded types, since the guarded
            // change handler returns without doing so while Updating is raised.
            SetTimerView();

            Color On;
            Color Off;
            // Tab header colours for enabled and disabled timers depend on the active skin name;
            // any skin other than the two named ones gets red and black.
            if (DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName =="Aerware Dark")
            {
                On = Color.Red;
                Off = Color.White;
            }
            else if (DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName == "MyBlack")
            {
                On = Color.Tomato;
                Off = Color.Black;
            }
			else
			{
                On = Color.Red;
                Off = Color.Black;
            }

            // Each tab header is bold in the On colour when its timer is enabled, and regular in
            // the Off colour otherwise.
            if (Enables[0].Checked)
            {
                xtraTabPage1.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
                xtraTabPage1.Appearance.Header.ForeColor = On;
            }
            else
            {
                xtraTabPage1.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
                xtraTabPage1.Appearance.Header.ForeColor = Off;
            }


            if (Enables[1].Checked)
            {
                xtraTabPage2.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
                xtraTabPage2.Appearance.Header.ForeColor = On;
            }
            else
            {
                xtraTabPage2.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
                xtraTabPage2.Appearance.Header.ForeColor = Off;
            }

            if (Enables[2].Checked)
            {
                xtraTabPage3.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
                xtraTabPage3.Appearance.Header.ForeColor = On;
            }
            else
            {
                xtraTabPage3.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
                xtraTabPage3.Appearance.Header.ForeColor = Off;
            }

            if (Enables[3].Checked)
            {
                xtraTabPage4.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
                xtraTabPage4.Appearance.Header.ForeColor = On;
            }
            else
            {
                xtraTabPage4.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
                xtraTabPage4.Appearance.Header.ForeColor = Off;
            }

            if (Enables[4].Checked)
            {
                xtraTabPage5.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
                xtraTabPage5.Appearance.Header.ForeColor = On;
            }
            else
            {
                xtraTabPage5.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
                xtraTabPage5.Appearance.Header.ForeColor = Off;
            }

            if (Enables[5].Checked)
            {
                xtraTabPage6.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
                xtraTabPage6.Appearance.Header.ForeColor = On;
            }
            else
            {
                xtraTabPage6.Appearance.Header.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
                xtraTabPage6.Appearance.Header.ForeColor = Off;
            }
            // The shared view colours are read under their own lock. Enabled drives the check
            // boxes and the dial highlight, Disabled drives the dial circle background, and both
            // are mirrored into the toolbar colour editors.
            lock (AwConfig.View.ThreadLock)
            {
                SetMyColors(AwConfig.View.Enabled, AwConfig.View.Disabled);
                barEditDisabled.EditValue = AwConfig.View.Disabled;
                barEditEnabled.EditValue = AwConfig.View.Enabled;
            }
           
            // Loading is cleared before any message box, so the form is not left marked as loading
            // while the box waits.
            Loading = false;
            if (timersInvalid)
            {
                // The cursor is reset first because a caller such as RefreshWindow still has the
                // wait cursor up while GetInformation runs LoadData.
                Cursor = Cursors.Default;
                XtraMessageBox.Show("Program received invalid timer settings from the board. You may want to double-check your timer settings and reset them as necessary.");
            }
        }

        /// <summary>
        /// Applies the view colour pair: On goes to the enable check boxes and the enabled colour
        /// of all six dials, and Off goes to the dials' circle background.
        /// </summary>
        private void SetMyColors(Color On, Color Off)
        {
            SetForeColor(On);
            SetBackColor(Off);
        }

        private void SetBackColor(Color color)
        {
            timerSet1.CircleBackColor = timerSet2.CircleBackColor = timerSet3.CircleBackColor = timerSet4.CircleBackColor = timerSet5.CircleBackColor = timerSet6.CircleBackColor = color;
        }

        private void SetForeColor(Color color)
        {
            Enabled1.BackColor = Enabled2.BackColor = Enabled3.BackColor = Enabled4.BackColor = Enabled5.BackColor = Enabled6.BackColor =
                timerSet1.TimerEnabledColor = timerSet2.TimerEnabledColor = timerSet3.TimerEnabledColor = timerSet4.TimerEnabledColor = timerSet5.TimerEnabledColor = timerSet6.TimerEnabledColor = color;
        }
        /// <summary>
        /// Handles a change on either user-timer type combo by rewriting both user timers' types
        /// from their current selections, then updating and repainting the two user dials. An index
        /// with no case, such as -1 when nothing is selected, leaves that timer's type as it was.
        /// Returns at once while LoadData is setting the combos.
        /// </summary>
        private void UpdateTimerView_Changed(object sender, EventArgs e)
        {
            if (Updating)
                return;


            switch (TimerType1.SelectedIndex)
            {
                // Index order matches the items added in LoadData; index 5 only exists on firmware
                // that got the Daily Days item.
                case 0: BoxTimers.Timer[4].Type = ZALNENO.Timers.TimerTypes.Single; break;
                case 1: BoxTimers.Timer[4].Type = ZALNENO.Timers.TimerTypes.Daily; break;
                case 2: BoxTimers.Timer[4].Type = ZALNENO.Timers.TimerTypes.Multi; break;
                case 3: BoxTimers.Timer[4].Type = ZALNENO.Timers.TimerTypes.SplitPondDaily; break;
                case 4: BoxTimers.Timer[4].Type = ZALNENO.Timers.TimerTypes.SplitPondMulti; break;
                case 5: BoxTimers.Timer[4].Type = ZALNENO.Timers.TimerTypes.DailyDays; break;


            }
            switch (TimerType2.SelectedIndex)
            {
                case 0: BoxTimers.Timer[5].Type = ZALNENO.Timers.TimerTypes.Single; break;
                case 1: BoxTimers.Timer[5].Type = ZALNENO.Timers.TimerTypes.Daily; break;
                case 2: BoxTimers.Timer[5].Type = ZALNENO.Timers.TimerTypes.Multi; break;
                case 3: BoxTimers.Timer[5].Type = ZALNENO.Timers.TimerTypes.SplitPondDaily; break;
                case 4: BoxTimers.Timer[5].Type = ZALNENO.Timers.TimerTypes.SplitPondMulti; break;
                case 5: BoxTimers.Timer[5].Type = ZALNENO.Timers.TimerTypes.DailyDays; break;
            }
            SetTimerView();
            // Dials 5 and 6 are repainted because their window count may have changed.
            timerSet5.Invalidate();
            timerSet6.Invalidate();

        }
        /// <summary>
        /// Configures the two user-timer dials from their types in BoxTimers. Multi and
        /// SplitPondMulti show windows 2 and 3, Daily Days shows one window plus the weekday boxes,
        /// and every other type shows one window with the weekday boxes hidden.
        /// </summary>
        private void SetTimerView()
        {
            switch (BoxTimers.Timer[4].Type)
            {
                case ZALNENO.Timers.TimerTypes.DailyDays:
                    timerSet5.Timer2 = false;
                    timerSet5.Timer3 = false;
					groupUser1DailyDays.Visible = true;
					break;
                case ZALNENO.Timers.TimerTypes.Multi:
                case ZALNENO.Timers.TimerTypes.SplitPondMulti:
                    timerSet5.Timer2 = true;
                    timerSet5.Timer3 = true;
					groupUser1DailyDays.Visible = false;
					break;
                default:
                    timerSet5.Timer2 = false;
                    timerSet5.Timer3 = false;
					groupUser1DailyDays.Visible = false;
					break;

            }
            switch (BoxTimers.Timer[5].Type)
            {
                case ZALNENO.Timers.TimerTypes.DailyDays:
                    timerSet6.Timer2 = false;
                    timerSet6.Timer3 = false;
					groupUser2DailyDays.Visible = true;
					break;
                case ZALNENO.Timers.TimerTypes.Multi:
                case ZALNENO.Timers.TimerTypes.SplitPondMulti:
                    timerSet6.Timer2 = true;
                    timerSet6.Timer3 = true;
					groupUser2DailyDays.Visible = false;
					break;
                default:
                    timerSet6.Timer2 = false;
                    timerSet6.Timer3 = false;
					groupUser2DailyDays.Visible = false;
					break;

            }

        }


        /// <summary>
        /// Re-reads the timers for CurrentID, so an earlier LoadData must have set that pond. On
        /// success the form is reloaded, every dial is repainted and true is returned. On failure
        /// the comms error is shown and false is returned, with the previous block and controls
        /// left as they were.
        /// </summary>
        private bool RefreshWindow()
        {
            Cursor = Cursors.WaitCursor;
            string Error = "";
            // The wait cursor stays up across the read and across the load that GetInformation
            // performs inside it.
            if (GetInformation(CurrentID, ref Error))
            {
                Cursor = Cursors.Default;
                LoadData(CurrentID);
                Invalidate();
                timerSet1.Invalidate();
                timerSet2.Invalidate();
                timerSet3.Invalidate();
                timerSet4.Invalidate();
                timerSet5.Invalidate();
                timerSet6.Invalidate();
                return true;
            }
            else
            {
                Cursor = Cursors.Default;
                XtraMessageBox.Show(Error);
                return false;
            }


        }
    }
}
