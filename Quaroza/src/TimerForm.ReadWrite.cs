/*
 * Pushes the timer settings shown on this form to the box for CurrentID, reads them back, and
 * handles the form's toolbar, preset, quick-time, colour and nickname events. Write first calls
 * LoadToStruct, which copies the timer editors, enable checks, switch checks and user-timer
 * schedule types into the shared BoxTimers structure. SaveQuarozaSets then sends that structure,
 * and RefreshWindow runs after it. Editors hold times as 5-minute slots while BoxTimers holds
 * minutes, so each transfer multiplies or divides by 5. The closing handler reuses LoadToStruct
 * and the CRC check on BoxTimers to warn about unwritten changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using ZALNENO;
using DevExpress.XtraBars;

namespace Quaroza
{
    public partial class TimerForm : XtraForm
    {
        private void Write()
        {
            // The progress window is shown before any work starts and is disposed on both the
            // success and the error path, so it never outlives this method.
            WriteProgress WP = new WriteProgress();
            WP.StartRadio();
            WP.SetCenter(this);
            WP.Show();

            LoadToStruct();
            // Only the first two timers get Started cleared, and only when their enable box is
            // checked; the other four keep whatever Started value BoxTimers already holds.
            for (int i = 0; i < 2; i++)
            {
                if (Enables[i].Checked)
                    BoxTimers.Timer[i].Started = false;
            }

            bool OK = false;
            // SaveQuarozaSets waits for the send to finish, so this call holds the UI thread until
            // the box answers.
            if (SaveQuarozaSets(CurrentID))
            {
                WP.ShowSuccess();
                WP.Dispose();
                OK = true;
            }
            else
            {
                WP.ShowError();
                WP.Dispose();
            }

            // Captures the settings just written, before RefreshWindow runs, so BoxTimers can be
            // compared with them once the read-back is done.
            var WorkingResult = new Timers(BoxTimers.ArrayFromStruct(), 0);
            bool readOk = RefreshWindow();

            // The form closes only when the write and the read-back succeeded and every setting
            // matches. A failed write leaves the form open with just the progress error.
            if (OK && readOk)
            {
                // A mismatch keeps the form open and tells the user, so settings the box ignored
                // are not lost silently.
                if (BoxTimers.IsEqualTo(WorkingResult))
                    this.Close();
                else
                    XtraMessageBox.Show("Box did not accept all timer settings.");
            }
        }

        private void LoadToStruct()
        {

            // Timers 1-4 use a single time period
            for (int i = 0; i < 4; i++)
            {
                // A minute value is only overwritten when its 5-minute slot differs, so off-grid
                // minutes survive unchanged: StartMinute 62 with slot 12 gives 62/5 = 12 and is
                // kept, while slot 13 replaces it with 65.
                if (BoxTimers.Timer[i].Time[0].StartMinute / 5 != TimerArray[i].StartTime[0])
                    BoxTimers.Timer[i].Time[0].StartMinute = (short)(TimerArray[i].StartTime[0] * 5);

                if (BoxTimers.Timer[i].Time[0].EndMinute / 5 != TimerArray[i].StopTime[0])
                    BoxTimers.Timer[i].Time[0].EndMinute = (short)(TimerArray[i].StopTime[0] * 5);
            }

            // Timers 5-6 are User Timers 1 & 2
            for (int i = 4; i < 6; i++)
            {
                // Each of the two user timers has three start/stop periods, which is why j runs 0
                // to 2 here but only period 0 is used above.
                for (int j = 0; j < 3; j++)
                {
                    if (BoxTimers.Timer[i].Time[j].StartMinute / 5 != TimerArray[i].StartTime[j])
                        BoxTimers.Timer[i].Time[j].StartMinute = (short)(TimerArray[i].StartTime[j] * 5);

                    if (BoxTimers.Timer[i].Time[j].EndMinute / 5 != TimerArray[i].StopTime[j])
                        BoxTimers.Timer[i].Time[j].EndMinute = (short)(TimerArray[i].StopTime[j] * 5);
                }
            }

            // Enabled is copied for all six timers, regardless of the Started handling done in
            // Write.
            for (int i = 0; i < 6; i++)
            {
                BoxTimers.Timer[i].Enabled = Enables[i].Checked;
            }

            // Each timer has twelve switch flags; AeratorEnables row r holds the check boxes for
            // timer r+1, and each Box call sets switch i of one timer.
            for (int i = 0; i < 12; i++)
            {
                //Set timer 1 Switches
                BoxTimers.Single1(i, AeratorEnables[0, i].Checked);
                //Set timer 2 Switches
                BoxTimers.Single2(i, AeratorEnables[1, i].Checked);
                //Set timer 3 Switches
                BoxTimers.Daily1(i, AeratorEnables[2, i].Checked);
                //Set timer 4 Switches
                BoxTimers.Daily2(i, AeratorEnables[3, i].Checked);
                //Set user1 (timer 5) Switches
                BoxTimers.Multi1(i, AeratorEnables[4, i].Checked);
                //Set user2 (timer 6) Switches
                BoxTimers.Multi2(i, AeratorEnables[5, i].Checked);
            }

            //  Set timer 5 (User 1) days
            switch (TimerType1.SelectedIndex)
            {
                // Indexes 0 to 4 map straight onto a schedule type; any other index, such as -1
                // with nothing selected, leaves the timer's Type unchanged.
                case 0:
                    BoxTimers.Timer[4].Type = Timers.TimerTypes.Frequency;
                    break;
                case 1:
                    BoxTimers.Timer[4].Type = Timers.TimerTypes.Day;
                    break;
                case 2:
                    BoxTimers.Timer[4].Type = Timers.TimerTypes.Week;
                    break;
                case 3:
                    BoxTimers.Timer[4].Type = Timers.TimerTypes.BiWeek;
                    break;
                case 4:
                    BoxTimers.Timer[4].Type = Timers.TimerTypes.Month;
                    break;
                case 5:
                    // The seven weekday flags are stored before Type is switched to Weekdays, so
                    // the day set is in place when the type takes effect.
                    for (int i = 0; i < 7; i++)
                    {
                        BoxTimers.Timer[4].set_WeekDay(i, User1Days[i].Checked);
                    }
                    BoxTimers.Timer[4].Type = Timers.TimerTypes.Weekdays;
                    break;
            }

            //  Set timer 6 (User 2) days
            switch (TimerType2.SelectedIndex)
            {
                // Same index-to-type mapping as for user timer 1, applied to Timer[5] with the
                // User2Days boxes.
                case 0:
                    BoxTimers.Timer[5].Type = Timers.TimerTypes.Frequency;
                    break;
                case 1:
                    BoxTimers.Timer[5].Type = Timers.TimerTypes.Day;
                    break;
                case 2:
                    BoxTimers.Timer[5].Type = Timers.TimerTypes.Week;
                    break;
                case 3:
                    BoxTimers.Timer[5].Type = Timers.TimerTypes.BiWeek;
                    break;
                case 4:
                    BoxTimers.Timer[5].Type = Timers.TimerTypes.Month;
                    break;
                case 5:
                    for (int i = 0; i < 7; i++)
                    {
                        BoxTimers.Timer[5].set_WeekDay(i, User2Days[i].Checked);
                    }
                    BoxTimers.Timer[5].Type = Timers.TimerTypes.Weekdays;
                    break;
            }
        }


        public Boolean SaveQuarozaSets(int id)
        {
            // Returns the write result for the given id; BoxTimers must already be filled by
            // LoadToStruct or the box receives stale values.
            return MP.CommsProcess.Write26x0(id, BoxTimers).Result;
        }

        private void RefreshButton_Click(object sender, ItemClickEventArgs e)
        {
            // The toolbar button stays disabled while RefreshWindow runs and is enabled again once
            // the call returns.
            barRefreshButton.Enabled = false;
            RefreshWindow();
            barRefreshButton.Enabled = true;
        }

        private void WriteButton_Click(object sender, ItemClickEventArgs e)
        {
            // Same guard as the refresh button, kept around the whole write and read-back
            // sequence.
            barWriteButton.Enabled = false;
            Write();
            barWriteButton.Enabled = true;
        }

        private void Exit_Click(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Preset of three 4-hour periods in 5-minute slots: slot 48 is 48 × 5 = 240 minutes.
            timerSet5.StartTime[0] = 0;     //12AM
            timerSet5.StopTime[0] = 48;     //4AM
            timerSet5.StartTime[1] = 96;    //8AM
            timerSet5.StopTime[1] = 144;    //12PM
            timerSet5.StartTime[2] = 192;   //4PM
            timerSet5.StopTime[2] = 240;    //8PM
            // Invalidate repaints the editor so the preset is shown at once; nothing reaches the
            // box until Write.
            timerSet5.Invalidate();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            timerSet6.StartTime[0] = 0;     //12AM
            timerSet6.StopTime[0] = 48;     //4AM
            timerSet6.StartTime[1] = 96;    //8AM
            timerSet6.StopTime[1] = 144;    //12PM
            timerSet6.StartTime[2] = 192;   //4PM
            timerSet6.StopTime[2] = 240;    //8PM
            timerSet6.Invalidate();
        }

        private void Enabled_EditValueChanged(object sender, EventArgs e)
        {
            // The shared colour setting is written under the view's ThreadLock, then all six timer
            // editors are repainted with it.
            SetForeColor((Color)barEditEnabled.EditValue);
            lock (AwConfig.View.ThreadLock)
            {
                AwConfig.View.Enabled = (Color)barEditEnabled.EditValue;
            }
            timerSet1.Invalidate();
            timerSet2.Invalidate();
            timerSet3.Invalidate();
            timerSet4.Invalidate();
            timerSet5.Invalidate();
            timerSet6.Invalidate();
        }

        private void barEditDisabled_EditValueChanged(object sender, EventArgs e)
        {
            // Mirror of the enabled-colour handler for the disabled colour, with the same lock and
            // repaint steps.
            SetBackColor((Color)barEditDisabled.EditValue);
            lock (AwConfig.View.ThreadLock)
            {
                AwConfig.View.Disabled = (Color)barEditDisabled.EditValue;
            }
            timerSet1.Invalidate();
            timerSet2.Invalidate();
            timerSet3.Invalidate();
            timerSet4.Invalidate();
            timerSet5.Invalidate();
            timerSet6.Invalidate();
        }

        private void TimerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The editors are copied into BoxTimers first so the CRC check sees the current edits;
            // a failed check is treated as unwritten changes.
            LoadToStruct();
            if (!BoxTimers.CrcValid())
            {
                if (XtraMessageBox.Show("Changes made without writing.  Exit anyway?", "Confirm exit",
                            MessageBoxButtons.YesNo) == DialogResult.No)
                    e.Cancel = true;
            }

            // Configuration is saved on every close attempt, including one the user cancels with
            // No.
            MP.Saveconfiguration();
        }

        private void ResetColor_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both defaults are assigned and applied inside one lock, so the two colours are
            // updated together.
            lock (AwConfig.View.ThreadLock)
            {
                AwConfig.View.Disabled = Color.White;
                AwConfig.View.Enabled = Color.Lime;
                SetMyColors(AwConfig.View.Enabled, AwConfig.View.Disabled);
            }
            timerSet1.Invalidate();
            timerSet2.Invalidate();
            timerSet3.Invalidate();
            timerSet4.Invalidate();
            timerSet5.Invalidate();
            timerSet6.Invalidate();
        }

        private void QuickTime1_Click(object sender, EventArgs e)
        {
            // Ignored while the form is loading so the handler does not overwrite timer 1's loaded
            // times.
            if (Loading)
                return;

            // Start is the current time in minutes since midnight; at 22:30 it is 1350, giving
            // start slot 270.
            int NewStart = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
            timerSet1.StartTime[0] = (short)((NewStart) / 5);
            NewStart += (int)QtimeP1.Value * 60;
            // Wraps past midnight once: with QtimeP1 at 3, 1350 + 180 = 1530 becomes 90, giving
            // stop slot 18.
            if (NewStart >= 1440)
                NewStart -= 1440;
            timerSet1.StopTime[0] = (short) (NewStart / 5);
            timerSet1.Invalidate();
        }

        private void QuickTime2_Click(object sender, EventArgs e)
        {
            if (Loading)
                return;

            // Same quick-start calculation as QuickTime1, applied to timer 2 with its own hour
            // count QtimeP2.
            int NewStart = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
            timerSet2.StartTime[0] = (short)((NewStart) / 5);
            NewStart += (int)QtimeP2.Value * 60;
            if (NewStart >= 1440)
                NewStart -= 1440;
            timerSet2.StopTime[0] = (short) (NewStart / 5);
            timerSet2.Invalidate();
        }

        private void NickNameChanged(object sender, EventArgs e)
        {
            // Skipped during loading so filling the edit boxes does not write the same names back.
            if (Loading)
                return;

            // The sender is matched by reference against the six edit boxes; NickName1 maps to
            // nickname index 0, NickName6 to index 5.
            if (sender == NickName1)
            {
                MP.PondConfig.Pond[CurrentID].set_TimerNickName(0, NickName1.EditValue.ToString());
                // The tab title follows the stored nickname so the tab shows the new name
                // immediately.
                xtraTabPage1.Text = NickName1.EditValue.ToString();
            }

            if (sender == NickName2)
            {
                MP.PondConfig.Pond[CurrentID].set_TimerNickName(1, NickName2.EditValue.ToString());
                xtraTabPage2.Text = NickName2.EditValue.ToString();
            }

            if (sender == NickName3)
            {
                MP.PondConfig.Pond[CurrentID].set_TimerNickName(2, NickName3.EditValue.ToString());
                xtraTabPage3.Text = NickName3.EditValue.ToString();
            }

            if (sender == NickName4)
            {
                MP.PondConfig.Pond[CurrentID].set_TimerNickName(3, NickName4.EditValue.ToString());
                xtraTabPage4.Text = NickName4.EditValue.ToString();
            }

            if (sender == NickName5)
            {
                MP.PondConfig.Pond[CurrentID].set_TimerNickName(4, NickName5.EditValue.ToString());
                xtraTabPage5.Text = NickName5.EditValue.ToString();
            }

            if (sender == NickName6)
            {
                MP.PondConfig.Pond[CurrentID].set_TimerNickName(5, NickName6.EditValue.ToString());
                xtraTabPage6.Text = NickName6.EditValue.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from finalization,
            // before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
