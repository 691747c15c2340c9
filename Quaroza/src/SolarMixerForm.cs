/*
 * Edits the settings of three day mixers for one pond and writes them back to the monitor.
 * GetInformation reads a ZALNENO.SolarMixers block into BoxSettings, and LoadData copies it into
 * each mixer's tab. The user edits the timer dial, enable, full-period, run-time and DO set-point
 * controls and the twelve aerator check boxes. Write moves the controls back into BoxSettings with
 * LoadToStruct, sends them, re-reads the block and compares the two. GetInformation must succeed
 * before the form is used, because LoadData, LoadToStruct and the closing handler all read
 * BoxSettings.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;

namespace Quaroza
{
    public partial class SolarMixerForm : XtraForm
    {
        const int MIXER_MASK_1 = 0x01;
        const int MIXER_MASK_2 = 0x02;
        const int MIXER_MASK_3 = 0x04;
        /// <summary>
        /// Pond index of the loaded settings; LoadData sets it, and refresh, write and validation
        /// use it.
        /// </summary>
        int CurrentID;
        /// <summary>
        /// Indexed [mixer, aerator]: 3 rows of 12 check boxes, one row per tab.
        /// </summary>
        CheckEdit[,] AeratorEnables;
        CheckEdit[] Enables, RunFullPeriod;
        DevExpress.XtraTab.XtraTabPage[] TabPageArray;
        SpinEdit[] RunTimes, DOsetPoints;
        TimerSet[] TimerArray;
        Home MP;
        ZALNENO.SolarMixers BoxSettings;
        /// <summary>
        /// Set by LoadData when a stored start or end time lands outside one day.
        /// </summary>
        bool timersInvalid;
        public SolarMixerForm(Home mp)
        {
            InitializeComponent();
            MP = mp;
            InitCheckBoxes();
            barManager1.AllowShowToolbarsPopup = false;

            // HELP Information
            this.HelpRequested += new HelpEventHandler(mp.Form_HelpRequested);
            // The help button and F1 both go to the same handler on Home, and both carry the topic
            // tag "480".
            Question.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mp.Form_HelpRequested);
            Object topic = Question.Tag = this.Tag = "480";
        }

        /// <summary>
        /// On success it replaces BoxSettings and loads it into the controls. On failure it leaves
        /// BoxSettings and the controls as they were and passes the read's Info text out through
        /// Error.
        /// </summary>
        public bool GetInformation(int id, ref string Error)
        {
            var read = MP.CommsProcess.Read26x0<ZALNENO.SolarMixers>(id, 0, 0);
            if (read.Result)
            {
                BoxSettings = (ZALNENO.SolarMixers)read.data;
                LoadData(id);
            }
            else
            {
                Error = read.Info;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Gathers the designer controls into arrays indexed by mixer (0..2) so that the load and
        /// store loops can treat the three tabs alike.
        /// </summary>
        void InitCheckBoxes()
        {
            TimerArray = new TimerSet[] { timerSet1, timerSet2, timerSet3 };
            Enables = new CheckEdit[] { Enabled1, Enabled2, Enabled3 };

            RunFullPeriod = new CheckEdit[] { checkEditRunPeriod1, checkEditRunPeriod2, checkEditRunPeriod3 };
            RunTimes = new SpinEdit[] { RunTime1, RunTime2, RunTime3 };
            DOsetPoints = new SpinEdit[] { doSetting1, doSetting2, doSetting3 };
            AeratorEnables = new CheckEdit[,] {
			    {check1x1, check1x2,check1x3,check1x4,check1x5,check1x6,
				    check1x7,check1x8,check1x9,check1x10,check1x11,check1x12 },
			    {check2x1, check2x2,check2x3,check2x4,check2x5,check2x6,
				    check2x7,check2x8,check2x9,check2x10,check2x11,check2x12 },
			    {check3x1, check3x2,check3x3,check3x4,check3x5,check3x6,
				    check3x7,check3x8,check3x9,check3x10,check3x11,check3x12 }
		    };
            TabPageArray = new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, xtraTabPage2, xtraTabPage3 };
        }
        internal void LoadData(int currentID)
        {
            // Lets pending window messages run before the pond lock is taken.
            Application.DoEvents();

            // Controlled Aerator Enables
            lock (MP.Datalock[currentID])
            {
                this.Text = "Day Mixers - " + MP.PondConfig.Pond[currentID].Name;
                // Each aerator index gets the same caption and visibility on all three tabs. A box
                // is shown if any mixer in the box settings has that aerator attached, so an
                // attached aerator stays visible even when the pond no longer enables it.
                // Otherwise it is shown only if the pond enables it.
                for (int i = 0; i < 12; i++)
                    for (int ix = 0; ix < 3; ix++)
                    {
                        AeratorEnables[ix, i].Text = MP.PondConfig.Pond[currentID].get_AeratorName(i);
                        if (BoxSettings.Mixer1_attached(i) || BoxSettings.Mixer2_attached(i) || BoxSettings.Mixer3_attached(i))
                        {
                            AeratorEnables[ix, i].Visible = true;
                        }
                        else
                             AeratorEnables[ix, i].Visible = MP.PondConfig.Pond[currentID].get_EnabledAerators(i);
                    }
            }
            // CurrentID is set only after the pond lookups, so it holds the pond whose data is now
            // shown.
            CurrentID = currentID;

            // Initialize Timer Settings
            timersInvalid = false;
            for (int i = 0; i < 3; i++)
            {
                // Times are stored in minutes, and the dial works in 5-minute slots, giving 24*12
                // = 288 slots a day. For example, StartMinute 1445 gives slot 289, which flags the
                // settings as invalid and wraps to 289 % 288 = 1.
                TimerArray[i].StartTime[0] = BoxSettings.Mixer[i].Time.StartMinute / 5;
                TimerArray[i].StopTime[0] = BoxSettings.Mixer[i].Time.EndMinute / 5;
                if (TimerArray[i].StartTime[0] >= 24 * 12 || TimerArray[i].StopTime[0] >= 24 * 12)
                {
                    timersInvalid = true;
                    TimerArray[i].StartTime[0] %= 24 * 12;
                    TimerArray[i].StopTime[0] %= 24 * 12;
                }
            }

            // Initialize parameters
            for (int i = 0; i < 3; i++)
            {
                Enables[i].Checked = BoxSettings.Mixer[i].Enabled;
                RunFullPeriod[i].Checked = BoxSettings.Mixer[i].RunToPeriod;
                RunTimes[i].Value = BoxSettings.Mixer[i].RunTime;
                // The set point is stored in tenths, so 65 shows as 6.5. The designer limits the
                // editor to 6.0..25.5.
                DOsetPoints[i].Value = BoxSettings.Mixer[i].SetPoint / 10M;
            }
            for (int i = 0; i < 12; i++)
            {
                AeratorEnables[0, i].Checked = BoxSettings.Mixer1_attached(i);
                AeratorEnables[1, i].Checked = BoxSettings.Mixer2_attached(i);
                AeratorEnables[2, i].Checked = BoxSettings.Mixer3_attached(i);
            }

            // Set colors for enabled timers
            UserLookAndFeel uLAF = DevExpress.LookAndFeel.UserLookAndFeel.Default;
            // Enabled mixers get a bold red header and disabled ones a regular black header. The
            // "Aerware Dark" skin swaps black for white, and "MyBlack" uses tomato instead of red.
            Color Red, Black;   // ENABLE_COLOR
            Red = Color.Red;    // ENABLE_COLOR
            Black = Color.Black;    // ENABLE_COLOR
            if (uLAF.ActiveSkinName == "Aerware Dark")
            {
                Red = Color.Red;
                Black = Color.White;
            }   // ENABLE_COLOR
            if (uLAF.ActiveSkinName == "MyBlack")
            {
                Red = Color.Tomato;
                Black = Color.Black;
            }   // ENABLE_COLOR
            if (Enables[0].Checked)
            {   // ENABLE_COLOR
                xtraTabPage1.Appearance.Header.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
                xtraTabPage1.Appearance.Header.ForeColor = Red;
            }   // ENABLE_COLOR
            else
            {   // ENABLE_COLOR
                xtraTabPage1.Appearance.Header.Font = new Font("Tahoma", 8.25F, FontStyle.Regular);
                xtraTabPage1.Appearance.Header.ForeColor = Black;
            }   // ENABLE_COLOR
            if (Enables[1].Checked)
            {   // ENABLE_COLOR
                xtraTabPage2.Appearance.Header.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
                xtraTabPage2.Appearance.Header.ForeColor = Red;
            }   // ENABLE_COLOR
            else
            {   // ENABLE_COLOR
                xtraTabPage2.Appearance.Header.Font = new Font("Tahoma", 8.25F, FontStyle.Regular);
                xtraTabPage2.Appearance.Header.ForeColor = Black;
            }   // ENABLE_COLOR
            if (Enables[2].Checked)
            {   // ENABLE_COLOR
                xtraTabPage3.Appearance.Header.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
                xtraTabPage3.Appearance.Header.ForeColor = Red;
            }   // ENABLE_COLOR
            else
            {   // ENABLE_COLOR
                xtraTabPage3.Appearance.Header.Font = new Font("Tahoma", 8.25F, FontStyle.Regular);
                xtraTabPage3.Appearance.Header.ForeColor = Black;
            }   // ENABLE_COLOR

            // Show colors
            lock (AwConfig.View.ThreadLock)
            {
                // The shared view colours are read under their lock so that the timer dials and
                // the colour editors get the same pair.
                SetMyColors(AwConfig.View.Enabled, AwConfig.View.Disabled);
                barEditDisabled.EditValue = AwConfig.View.Disabled;
                barEditEnabled.EditValue = AwConfig.View.Enabled;
            }
            // The warning comes after every control is loaded, so the wrapped times can be seen
            // behind the message box.
            if (timersInvalid)
            {
                this.Cursor = Cursors.Default;
                XtraMessageBox.Show("Aerware received invalid mixer settings from the Monitor. You may want to double-check your mixer settings and reset them as necessary.");
            }
        }

        /// <summary>
        /// The On colour paints the Timer Enabled boxes and the enabled part of each dial. The Off
        /// colour fills the dial circles.
        /// </summary>
        private void SetMyColors(Color On, Color Off)
        {
            SetForeColor(On);
            SetBackColor(Off);
        }
        private void SetBackColor(Color color)
        {
            timerSet1.CircleBackColor = timerSet2.CircleBackColor = timerSet3.CircleBackColor = color;
        }
        private void SetForeColor(Color color)
        {
            Enabled1.BackColor = Enabled2.BackColor = Enabled3.BackColor = timerSet1.TimerEnabledColor = timerSet2.TimerEnabledColor = timerSet3.TimerEnabledColor = color;
        }

        /// <summary>
        /// On success the dials are invalidated so they redraw the reloaded times. On failure the
        /// read error is shown and the current edits stay in the controls.
        /// </summary>
        bool RefreshWindow()
        {
            this.Cursor = Cursors.WaitCursor;
            string error = "";
            if (GetInformation(CurrentID, ref error))
            {
                this.Cursor = Cursors.Default;
                LoadData(CurrentID);
                Invalidate();
                timerSet1.Invalidate();
                timerSet2.Invalidate();
                timerSet3.Invalidate();
                return true;
            }
            else
            {
                this.Cursor = Cursors.Default;
                XtraMessageBox.Show(error);
                return false;
            }
        }

        void Write()
        {
            // The limit check comes first, so an over-limit selection sends nothing and leaves the
            // form unchanged.
            if (!validateAerationCount())
            {
                XtraMessageBox.Show("Day mixing is limited to 50% or less of available aeration.");
                return;
            }
            var progressForm = new WriteProgress();
            progressForm.StartRadio();
            progressForm.SetCenter(this);
            progressForm.Show();

            // This runs after the progress form is shown and before the send, so exactly the
            // edited values are written.
            LoadToStruct();

            bool closeIfSuccess = false;
            if (SaveQuarozaSets(CurrentID))
            {
                progressForm.ShowSuccess();
                progressForm.Dispose();
                closeIfSuccess = true;
            }
            else
            {
                progressForm.ShowError();
                progressForm.Dispose();
            }

            // The sent values are copied before RefreshWindow overwrites BoxSettings with the
            // read-back, so the two can be compared afterwards.
            var boxSettings = new ZALNENO.SolarMixers(BoxSettings.ArrayFromStruct(), 0);   // This is a dirty trick,
            bool readOk = RefreshWindow();  // existing filters may reject settings that are otherwise valid.
            // The form closes only when the write and the read-back succeeded and the read-back
            // equals what was sent. After a failed write it stays open with no mismatch message.
            if (closeIfSuccess && readOk)
                if (BoxSettings.IsEqualTo(boxSettings))
                    Close();
                else
                    XtraMessageBox.Show("Box did not accept all mixer settings.");
        }

        /// <summary>
        /// Each mixer may control at most half of the pond's enabled aerators, rounded down. With 7
        /// enabled the limit is 3, so a fourth check fails. With 0 or 1 enabled, any checked
        /// aerator fails.
        /// </summary>
        private bool validateAerationCount()
        {
            int enabledAerators = 0;
            int[] checkedAerators = new int[3] { 0, 0, 0 };
            lock (MP.Datalock[CurrentID])
            {
                for (int i = 0; i < 12; i++)
                {
                    if (MP.PondConfig.Pond[CurrentID].get_EnabledAerators(i))
                        enabledAerators++;
                }
            }
            for (int i = 0; i < 12; i++)
            {
                checkedAerators[0] += AeratorEnables[0, i].Checked ? 1 : 0;
                checkedAerators[1] += AeratorEnables[1, i].Checked ? 1 : 0;
                checkedAerators[2] += AeratorEnables[2, i].Checked ? 1 : 0;
            }
            // The count includes every checked box, hidden ones too, on the three tabs.
            if (checkedAerators[0] > (enabledAerators / 2))
                return false;
            if (checkedAerators[1] > (enabledAerators / 2))
                return false;
            if (checkedAerators[2] > (enabledAerators / 2))
                return false;
            return true;
        }

        /// <summary>
        /// Copies the controls into BoxSettings so that the same structure can be sent or checked.
        /// </summary>
        private void LoadToStruct()
        {
            // Initialize Timer Settings
            for (int i = 0; i < 3; i++)
            {
                // A time is rewritten only when its 5-minute slot has changed. This keeps minutes
                // that are not a multiple of 5: 362 stays 362 instead of becoming 360 when slot 72
                // is unchanged.
                if (BoxSettings.Mixer[i].Time.StartMinute / 5 != TimerArray[i].StartTime[0])
                    BoxSettings.Mixer[i].Time.StartMinute = (short)(TimerArray[i].StartTime[0] * 5);
                if (BoxSettings.Mixer[i].Time.EndMinute / 5 != TimerArray[i].StopTime[0])
                    BoxSettings.Mixer[i].Time.EndMinute = (short)(TimerArray[i].StopTime[0] * 5);
            }

            // Initialize parameters
            for (int i = 0; i < 3; i++)
            {
                BoxSettings.Mixer[i].Enabled = Enables[i].Checked;
                BoxSettings.Mixer[i].RunToPeriod = RunFullPeriod[i].Checked;
                BoxSettings.Mixer[i].RunTime = (uint)RunTimes[i].Value;
                // 6.5 is stored as 65, the reverse of the divide-by-ten in LoadData.
                BoxSettings.Mixer[i].SetPoint = (uint)(DOsetPoints[i].Value * 10);
            }
            for (int i = 0; i < 12; i++)
            {
                BoxSettings.Mixer1_attached(i, AeratorEnables[0, i].Checked);
                BoxSettings.Mixer2_attached(i, AeratorEnables[1, i].Checked);
                BoxSettings.Mixer3_attached(i, AeratorEnables[2, i].Checked);
            }
        }

        public bool SaveQuarozaSets(int id)
        {
            // Only the success flag of the write is returned.
            return (MP.CommsProcess.Write26x0(id, BoxSettings).Result);
        }

        private void RefreshButton_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The button stays disabled during the synchronous refresh, so a click handled through
            // LoadData's DoEvents cannot start a second one.
            barRefreshButton.Enabled = false;
            RefreshWindow();
            barRefreshButton.Enabled = true;
        }

        private void WriteButton_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same guard as the refresh button, here for the whole write, read-back and compare.
            barWriteButton.Enabled = false;
            Write();
            barWriteButton.Enabled = true;
        }
        private void Exit_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Closing goes through TimerForm_FormClosing, which checks for unwritten edits.
            Close();
        }
        private void TimerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The controls are copied into BoxSettings first so that CrcValid judges the values on
            // screen. If CrcValid is false and the user answers No, the close is cancelled.
            // Saveconfiguration runs in every case, even when the close is cancelled.
            LoadToStruct();
            if (!BoxSettings.CrcValid())
                if (XtraMessageBox.Show("Changes made without writing.  Exit anyway?", "Confirm exit", MessageBoxButtons.YesNo) == DialogResult.No)
                    e.Cancel = true;
            MP.Saveconfiguration();
        }

        private void QuickTime2_Click(object sender, EventArgs e)
        {

        }
    }
}
