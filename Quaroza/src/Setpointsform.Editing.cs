/*
 * Edits the setpoints of one pond box, and keeps display options in AwConfig.View, always under
 * its ThreadLock. It pushes those options to the twelve aerator slides, the clocks and the three
 * single sliders, then calls MP.Saveconfiguration. LoadToStruct copies the screen into
 * BoxSetPoints, and writing, exporting and closing all call it first so they act on what the user
 * sees. PanelLayout sizes and places the visible slides and runs again after resizes, tab changes,
 * buoy filtering and pastes. Copy and paste move one slide's on/off values and the clock times
 * through CopyItem, and import and export move BoxSetPoints through a CRC-checked .aerspc byte
 * file.
 */
using ZALNENO;
using Quaroza;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    public partial class Setpointsform : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Restores the four default period colours. AwConfig.View is updated under its lock before
        /// MP.Saveconfiguration is called, and only after that are the slides, the clock and the
        /// colour editors repainted.
        /// </summary>
        private void ResetColor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Color silver = Color.Silver;
            Color springGreen = Color.SpringGreen;
            Color deepSkyBlue = Color.DeepSkyBlue;
            Color violet = Color.Violet;
            lock (AwConfig.View.ThreadLock)
            {
                AwConfig.View.Period1 = silver;
                AwConfig.View.Period2 = springGreen;
                AwConfig.View.Period3 = deepSkyBlue;
                AwConfig.View.Period4 = violet;
            }
            MP.Saveconfiguration();
            for (int i = 0; i < 12; i++)
            {
                this.AeratorSlides[i].Period1Color = silver;
                this.AeratorSlides[i].Period2Color = springGreen;
                this.AeratorSlides[i].Period3Color = deepSkyBlue;
                this.AeratorSlides[i].Period4Color = violet;
                this.AeratorSlides[i].Invalidate();
            }
            // Each chained assignment sets the clock colour and gives the same value to the
            // matching colour editor.
            this.Pr1Color.EditValue = (this.setpointclock1.Pr1Color = silver);
            this.Pr2Color.EditValue = (this.setpointclock1.Pr2Color = springGreen);
            this.Pr3Color.EditValue = (this.setpointclock1.Pr3Color = deepSkyBlue);
            this.Pr4Color.EditValue = (this.setpointclock1.Pr4Color = violet);
            this.setpointclock1.Invalidate();
        }

        private void Setpointsform_FormClosing(object sender, FormClosingEventArgs e)
        {
            // LoadToStruct runs before the CRC check so that BoxSetPoints holds the on-screen
            // values when it is tested.
            this.LoadToStruct();
            lock (AwConfig.View.ThreadLock)
            {
                // FirstPeriod is stored before the user is asked anything, so it is kept even when
                // the close is cancelled.
                AwConfig.View.FirstPeriod = (int)this.spinEditFirstPeriod.Value;
            }
            // Asks for confirmation only when BoxSetPoints.CrcValid() is false. Answering No
            // cancels the close. MP.Saveconfiguration below still runs in either case.
            if (!this.BoxSetPoints.CrcValid() && XtraMessageBox.Show("Changes made without writing.  Exit anyway?", "Confirm exit", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
            MP.Saveconfiguration();
        }

        /// <summary>
        /// Lays the visible slides out in one row. Every visible slide gets the panel height less
        /// 80 and the current first period. The width then depends on the free width: all at
        /// MaxWidth if there is room, all at MinWidth if even that does not fit, and otherwise a
        /// share of the free width.
        /// </summary>
        private void PanelLayout()
        {
            int num = 0;
            // Returns early while the slides have not been created yet.
            if (this.AeratorSlides[0] == null)
            {
                return;
            }
            int pixelOffSet = 5;
            int num2 = 5;
            int firstPeriod;
            lock (AwConfig.View.ThreadLock)
            {
                firstPeriod = AwConfig.View.FirstPeriod;
            }
            for (int i = 0; i < 12; i++)
            {
                if (this.AeratorSlides[i].Visible)
                {
                    num++;
                    // pixelOffSet adds up the narrowest row and num2 the widest, each slide adding
                    // 5 pixels of gap.
                    pixelOffSet += this.AeratorSlides[i].MinWidth + 5;
                    num2 += this.AeratorSlides[i].MaxWidth + 5;
                    this.AeratorSlides[i].Height = panelAerators.Height - 40 - 40;
                    this.AeratorSlides[i].FirstPeriod = firstPeriod;
                }
            }
            // Each line nets to minus 2. With three visible slides of MinWidth 40 and MaxWidth 80:
            // pixelOffSet = 5 + 3·45 − 2 = 138 and num2 = 5 + 3·85 − 2 = 258.
            pixelOffSet = pixelOffSet - 5 + 5 - 2;
            num2 = num2 - 5 + 5 - 2;
            if (num == 0)
            {
                return;
            }
            int num4 = 0;
            // num5 is the panel width inside its left and right padding.
            int num5 = panelAerators.Width - (panelAerators.Padding.Left + panelAerators.Padding.Right);
            if (num5 > num2)
            {
                for (int i = 0; i < 12; i++)
                {
                    // Hidden slides are resized as well, but only visible ones set the step num4,
                    // which ends up as the width of the last visible slide plus 5.
                    this.AeratorSlides[i].Width = this.AeratorSlides[i].MaxWidth;
                    if (this.AeratorSlides[i].Visible)
                    {
                        num4 = this.AeratorSlides[i].MaxWidth + 5;
                    }
                }
            }
            else if (num5 < pixelOffSet)
            {
                for (int i = 0; i < 12; i++)
                {
                    this.AeratorSlides[i].Width = this.AeratorSlides[i].MinWidth;
                    if (this.AeratorSlides[i].Visible)
                    {
                        num4 = this.AeratorSlides[i].MinWidth + 5;
                    }
                }
            }
            else
            {
                // Shares the free width between the visible slides. For example, with num5 = 200
                // and three slides (between 138 and 258 above): step num4 = 195/3 = 65 and width =
                // (200 − 5 − 15)/3 = 60, so the gap is 5.
                num4 = (num5 - 5) / num;
                int width = (num5 - 5 - 5 * num) / num;
                for (int i = 0; i < 12; i++)
                {
                    this.AeratorSlides[i].Width = width;
                }
            }
            int num6 = 0;
            for (int i = 0; i < 12; i++)
            {
                if (this.AeratorSlides[i].Visible)
                {
                    // Places the n-th visible slide at x = 5 + n·num4, shifted by
                    // AutoScrollPosition.X. That value is zero or negative once the control is
                    // scrolled, so the slides keep their place in the scrolled content. All slides
                    // sit 40 pixels from the top.
                    this.AeratorSlides[i].Location = new Point(5 + num6 * num4 + this.xtraScrollableControl1.AutoScrollPosition.X, 40);
                    num6++;
                }
            }
            this.xtraScrollableControl1.Invalidate();
            this.setpointclock1.Invalidate();
        }

        private void panelAerators_Resize(object sender, EventArgs e)
        {
            this.PanelLayout();
        }

        /// <summary>
        /// Gives every slide, hidden ones included, the period count the clock now shows.
        /// </summary>
        private void setpointclock1_PeriodChangedEvent()
        {
            int numPeriods = this.setpointclock1.NumPeriods;
            for (int i = 0; i < 12; i++)
            {
                this.AeratorSlides[i].NumberPeriods = numPeriods;
            }
        }

        /// <summary>
        /// Reads all four colour editors on each change, not only the first, so AwConfig.View, the
        /// slides, the clock and the dampening boxes always match the four editors as a set.
        /// Skipped while InitComponent is set. Each EditValue must hold a Color, because the
        /// unboxing cast throws otherwise.
        /// </summary>
        private void Pr1Color_EditValueChanged(object sender, EventArgs e)
        {
            if (this.InitComponent)
            {
                return;
            }
            lock (AwConfig.View.ThreadLock)
            {
                AwConfig.View.Period1 = (Color)this.Pr1Color.EditValue;
                AwConfig.View.Period2 = (Color)this.Pr2Color.EditValue;
                AwConfig.View.Period3 = (Color)this.Pr3Color.EditValue;
                AwConfig.View.Period4 = (Color)this.Pr4Color.EditValue;
            }
            MP.Saveconfiguration();
            for (int i = 0; i < 12; i++)
            {
                this.AeratorSlides[i].Period1Color = (Color)this.Pr1Color.EditValue;
                this.AeratorSlides[i].Period2Color = (Color)this.Pr2Color.EditValue;
                this.AeratorSlides[i].Period3Color = (Color)this.Pr3Color.EditValue;
                this.AeratorSlides[i].Period4Color = (Color)this.Pr4Color.EditValue;
                this.AeratorSlides[i].Invalidate();
            }
            this.setpointclock1.Pr1Color = (Color)this.Pr1Color.EditValue;
            this.setpointclock1.Pr2Color = (Color)this.Pr2Color.EditValue;
            this.setpointclock1.Pr3Color = (Color)this.Pr3Color.EditValue;
            this.setpointclock1.Pr4Color = (Color)this.Pr4Color.EditValue;
            this.setpointclock1.Invalidate();
            // Each period's MaxRise editor and group box take that period's colour.
            this.MaxRise1.BackColor = (this.groupControl1.BackColor = (Color)this.Pr1Color.EditValue);
            this.MaxRise2.BackColor = (this.groupControl2.BackColor = (Color)this.Pr2Color.EditValue);
            this.MaxRise3.BackColor = (this.groupControl3.BackColor = (Color)this.Pr3Color.EditValue);
            this.MaxRise4.BackColor = (this.groupControl4.BackColor = (Color)this.Pr4Color.EditValue);
        }

        /// <summary>
        /// Loads colours and the setpoint range from AwConfig.View while holding its lock for the
        /// whole method. The loop writes the same four colours to the clock and the editors on each
        /// pass, and to each slide once.
        /// </summary>
        private void LoadColors()
        {
            Color color;
            lock (AwConfig.View.ThreadLock)
            {
                for (int i = 0; i < 12; i++)
                {
                    setpointclock1.Pr1Color = color = (AeratorSlides[i].Period1Color = AwConfig.View.Period1);
                    Pr1Color.EditValue = color;
                    setpointclock1.Pr2Color = color = (AeratorSlides[i].Period2Color = AwConfig.View.Period2);
                    Pr2Color.EditValue = color;
                    setpointclock1.Pr3Color = color = (AeratorSlides[i].Period3Color = AwConfig.View.Period3);
                    Pr3Color.EditValue = color;
                    setpointclock1.Pr4Color = color = (AeratorSlides[i].Period4Color = AwConfig.View.Period4);
                    Pr4Color.EditValue = color;
                    // SetPointMin and SetPointMax are stored in tenths. The slides and sliders
                    // take them as they are, while the spin editors show them divided by 10: 25
                    // appears as 2.5.
                    AeratorSlides[i].Min = AwConfig.View.SetPointMin;
                    AeratorSlides[i].Max = AwConfig.View.SetPointMax;
                }
                MaxRise1.BackColor = groupControl1.BackColor = (color = AwConfig.View.Period1);
                MaxRise2.BackColor = groupControl2.BackColor = (color = AwConfig.View.Period2);
                MaxRise3.BackColor = groupControl3.BackColor = (color = AwConfig.View.Period3);
                MaxRise4.BackColor = groupControl4.BackColor = (color = AwConfig.View.Period4);
                SpinEditMin.EditValue = (decimal)AwConfig.View.SetPointMin / 10m;
                SpinEditMax.EditValue = (decimal)AwConfig.View.SetPointMax / 10m;
                singleSlider1.Min = AwConfig.View.SetPointMin;
                singleSlider1.Max = AwConfig.View.SetPointMax;
                singleSlider2.Min = AwConfig.View.SetPointMin;
                singleSlider2.Max = AwConfig.View.SetPointMax;
                singleSlider3.Min = AwConfig.View.SetPointMin;
                singleSlider3.Max = AwConfig.View.SetPointMax;
            }
        }

        /// <summary>
        /// Turns the minimum editor into tenths (2.5 becomes 25) and clamps it. Below 0 it becomes
        /// 0. Above the maximum less 1.0 it becomes the maximum less 1.0. The result is then
        /// stored, MP.Saveconfiguration is called, and the value is pushed to all slides and
        /// sliders.
        /// </summary>
        private void SetpointMin_EditValueChanged(object sender, EventArgs e)
        {
            if (this.InitComponent)
            {
                return;
            }
            int num = (int)((decimal)this.SpinEditMin.EditValue * 10m);
            if (num < 0)
            {
                num = 0;
                this.SpinEditMin.EditValue = 0m;
            }
            // Example: with a maximum of 3.0 the limit is 30 − 10 = 20. An entry of 2.7 gives 27 >
            // 20, so the editor is set to 2.0 and num becomes 20.
            if (num > (int)((decimal)this.SpinEditMax.EditValue * 10m - 10m))
            {
                // If setting EditValue raises this handler again, that pass finds the value
                // already in range.
                this.SpinEditMin.EditValue = (decimal)this.SpinEditMax.EditValue - 1m;
                num = (int)((decimal)this.SpinEditMin.EditValue * 10m);
            }
            lock (AwConfig.View.ThreadLock)
            {
                AwConfig.View.SetPointMin = num;
            }
            MP.Saveconfiguration();
            for (int i = 0; i < 12; i++)
            {
                this.AeratorSlides[i].Min = num;
                this.AeratorSlides[i].Invalidate();
            }
            this.singleSlider1.Min = num;
            this.singleSlider1.Invalidate();
            this.singleSlider2.Min = num;
            this.singleSlider2.Invalidate();
            this.singleSlider3.Min = num;
            this.singleSlider3.Invalidate();
        }

        /// <summary>
        /// Turns the maximum editor into tenths and keeps it between 10 and 250 (1.0 to 25.0).
        /// After that it must be at least the minimum plus 1.0.
        /// </summary>
        private void SetpointMax_EditValueChanged(object sender, EventArgs e)
        {
            if (this.InitComponent)
            {
                return;
            }
            int num = (int)((decimal)this.SpinEditMax.EditValue * 10m);
            if (num < 10)
            {
                num = 10;
                this.SpinEditMax.EditValue = 1m;
            }
            if (num > 250)
            {
                num = 250;
                this.SpinEditMax.EditValue = 25m;
            }
            // Example: with a minimum of 2.0, an entry of 2.5 is raised to 3.0 and num becomes 30.
            // This check runs after the 1.0 to 25.0 clamp and can push the value past 25.0 when
            // the minimum is above 24.0.
            if ((decimal)this.SpinEditMax.EditValue < (decimal)this.SpinEditMin.EditValue + 1m)
            {
                this.SpinEditMax.EditValue = (decimal)this.SpinEditMin.EditValue + 1m;
                num = (int)((decimal)this.SpinEditMax.EditValue * 10m);
            }
            lock (AwConfig.View.ThreadLock)
            {
                AwConfig.View.SetPointMax = num;
            }
            MP.Saveconfiguration();
            for (int i = 0; i < 12; i++)
            {
                this.AeratorSlides[i].Max = num;
                this.AeratorSlides[i].Invalidate();
            }
            this.singleSlider1.Max = num;
            this.singleSlider1.Invalidate();
            this.singleSlider2.Max = num;
            this.singleSlider2.Invalidate();
            this.singleSlider3.Max = num;
            this.singleSlider3.Invalidate();
        }

        /// <summary>
        /// Each time the grid shows a cell editor, hooks its MouseUp so that releasing the mouse
        /// closes the editor straight away.
        /// </summary>
        private void gridView1_ShownEditor(object sender, EventArgs e)
        {
            this.gridView1.ActiveEditor.MouseUp += this.ActiveEditor_MouseUp;
        }

        private void ActiveEditor_MouseUp(object sender, MouseEventArgs e)
        {
            this.gridView1.CloseEditor();
        }

        /// <summary>
        /// Shows only the slides that belong to the first checked option, tested in this order:
        /// Buoy1, Buoy2, circulate. If none is checked, visibility stays as it was. Skipped while
        /// IsLoading is set. The layout is redone afterwards because the number of visible slides
        /// may have changed.
        /// </summary>
        private void BuoySelection_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            if (this.checkEditBuoy1.Checked)
            {
                for (int i = 0; i < 12; i++)
                {
                    if (this.BoxSetPoints.Aerator[i].Buoy1)
                    {
                        this.AeratorSlides[i].Visible = true;
                    }
                    else
                    {
                        this.AeratorSlides[i].Visible = false;
                    }
                }
            }
            else if (this.checkEditBuoy2.Checked)
            {
                for (int j = 0; j < 12; j++)
                {
                    if (this.BoxSetPoints.Aerator[j].Buoy2)
                    {
                        this.AeratorSlides[j].Visible = true;
                    }
                    else
                    {
                        this.AeratorSlides[j].Visible = false;
                    }
                }
            }
            else if (this.checkEditCirculate.Checked)
            {
                for (int k = 0; k < 12; k++)
                {
                    if (this.BoxSetPoints.Aerator[k].Buoy2Circulate)
                    {
                        this.AeratorSlides[k].Visible = true;
                    }
                    else
                    {
                        this.AeratorSlides[k].Visible = false;
                    }
                }
            }
            this.PanelLayout();
        }

        private void xtraTabPage3_Leave(object sender, EventArgs e)
        {
        }

        private void xtraTabControl1_Selecting(object sender, TabPageCancelEventArgs e)
        {
            // Applies the buoy filter again whenever any tab is being selected.
            this.BuoySelection_CheckStateChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Keeps the refresh button disabled while GetInformation runs. On failure it shows the
        /// message that GetInformation returned through text.
        /// </summary>
        private void barLargeButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.barRefreshButton.Enabled = false;
            string text = "";
            if (!this.GetInformation(this.CurrentID, ref text))
            {
                XtraMessageBox.Show(text);
            }
            this.barRefreshButton.Enabled = true;
        }

        private void Write_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.barWriteButtonItem.Enabled = false;
            // LoadToStruct returns true when an enabled aerator has an ON value below 15 (tenths)
            // in an enabled period. In that case the user may cancel, and then only the button is
            // re-enabled.
            if (this.LoadToStruct() && XtraMessageBox.Show("Setpoints set below 1.5 DO.  Continue?", "Confirm setpoints", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                this.barWriteButtonItem.Enabled = true;
            }
            else
            {
                WriteProgress writeProgress = new WriteProgress();
                writeProgress.StartRadio();
                writeProgress.SetCenter(this);
                writeProgress.Show();
                this.Cursor = Cursors.WaitCursor;
                // .Result blocks the UI thread until Write26x0 has finished. The progress window
                // is disposed whichever way the write ends.
                if (!this.MP.CommsProcess.Write26x0(this.CurrentID, this.BoxSetPoints).Result)
                {
                    writeProgress.ShowError();
                    writeProgress.Dispose();
                }
                else
                {
                    writeProgress.ShowSuccess();
                    writeProgress.Dispose();
                }
                // Takes a snapshot of BoxSetPoints before GetInformation, which runs after both a
                // successful and a failed write. The form closes only when BoxSetPoints still
                // equals that snapshot after the read.
                this.UserSetPoints = new SetPoints(this.BoxSetPoints.ArrayFromStruct(), 0);
                string text = "";
                if (!this.GetInformation(this.CurrentID, ref text))
                {
                    XtraMessageBox.Show(text);
                }
                else
                {
                    SetPoints userSetPoints = this.UserSetPoints;
                    if (userSetPoints != null && userSetPoints.IsEqualTo(this.BoxSetPoints))
                    {
                        base.Close();
                    }
                    else
                    {
                        XtraMessageBox.Show("Box did not accept set points.");
                    }
                }
                // Also runs after base.Close(), so the button and cursor are restored whichever
                // way the write ends.
                this.barWriteButtonItem.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the editor state into BoxSetPoints and returns true if any setpoint is low enough
        /// to need confirmation. Both locks are held throughout: MP.Datalock for this pond first,
        /// then BoxSetPoints.ThreadLock.
        /// </summary>
        private bool LoadToStruct()
        {
            bool result = false;
            lock (this.MP.Datalock[this.CurrentID])
            {
                lock (this.BoxSetPoints.ThreadLock)
                {
                    // Periods 1 and 2 are always enabled. Periods 3 and 4 follow the clock's
                    // NumPeriods, and any count other than 2, 3 or 4 leaves them as they were.
                    this.BoxSetPoints.Period[0].Enabled = true;
                    this.BoxSetPoints.Period[1].Enabled = true;
                    int numPeriods = this.setpointclock1.NumPeriods;
                    switch (numPeriods)
                    {
                        case 2:
                            this.BoxSetPoints.Period[2].Enabled = false;
                            this.BoxSetPoints.Period[3].Enabled = false;
                            break;
                        case 3:
                            this.BoxSetPoints.Period[2].Enabled = true;
                            this.BoxSetPoints.Period[3].Enabled = false;
                            break;
                        case 4:
                            this.BoxSetPoints.Period[2].Enabled = true;
                            this.BoxSetPoints.Period[3].Enabled = true;
                            break;
                    }
                    for (int i = 0; i < 12; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            this.BoxSetPoints.Aerator[i].Period[j].OFF = this.AeratorSlides[i].Poff[j];
                            this.BoxSetPoints.Aerator[i].Period[j].ON = this.AeratorSlides[i].Pon[j];
                            // The low-setpoint test uses the period flags from the switch above.
                            // It counts only aerators enabled in PondConfig for this pond, and 15
                            // is in tenths (1.5).
                            if (this.BoxSetPoints.Aerator[i].Period[j].ON < 15 && this.BoxSetPoints.Period[j].Enabled && this.MP.PondConfig.Pond[this.CurrentID].get_EnabledAerators(i))
                            {
                                result = true;
                            }
                        }
                        // Emergency is always copied from CheckAttached and never taken from the
                        // screen.
                        this.BoxSetPoints.Aerator[i].Emergency = this.BoxSetPoints.Aerator[i].CheckAttached;
                    }
                    // MaxRise is stored in tenths: 0.3 becomes 3.
                    this.BoxSetPoints.Dampen[0].MaxRise = (int)(this.MaxRise1.Value * 10m);
                    this.BoxSetPoints.Dampen[1].MaxRise = (int)(this.MaxRise2.Value * 10m);
                    this.BoxSetPoints.Dampen[2].MaxRise = (int)(this.MaxRise3.Value * 10m);
                    this.BoxSetPoints.Dampen[3].MaxRise = (int)(this.MaxRise4.Value * 10m);
                    this.BoxSetPoints.Dampen[0].Enabled = (bool)this.Damp1.EditValue;
                    this.BoxSetPoints.Dampen[1].Enabled = (bool)this.Damp2.EditValue;
                    this.BoxSetPoints.Dampen[2].Enabled = (bool)this.Damp3.EditValue;
                    this.BoxSetPoints.Dampen[3].Enabled = (bool)this.Damp4.EditValue;
                    this.BoxSetPoints.Period[0].Time = this.setpointclock1.PR1Time;
                    this.BoxSetPoints.Period[1].Time = this.setpointclock1.PR2Time;
                    this.BoxSetPoints.Period[2].Time = this.setpointclock1.PR3Time;
                    this.BoxSetPoints.Period[3].Time = this.setpointclock1.PR4Time;
                    // These two lines overwrite the period 3 and 4 flags set by the switch with
                    // the clock's own enable flags. The flags stored in BoxSetPoints are therefore
                    // the clock's.
                    this.BoxSetPoints.Period[2].Enabled = this.setpointclock1.PR3Enable;
                    this.BoxSetPoints.Period[3].Enabled = this.setpointclock1.PR4Enable;
                    // Tractor setpoints and list choices are copied only for firmware below
                    // MIN_ROLLOVER_SUPPORT. Each SelectedIndex is passed on unchanged, including
                    // −1 when nothing is selected.
                    if (this.MP.My_info.Pond[this.CurrentID].FirmWare < FIRMWARE.MIN_ROLLOVER_SUPPORT)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            this.BoxSetPoints.Tractor[i].ON = this.TractorSlides[i].P1ON;
                            this.BoxSetPoints.Tractor[i].OFF = this.TractorSlides[i].P1OFF;
                        }
                        this.BoxSetPoints.set_TractorSetDownMain(0, this.ListBoxMain1.SelectedIndex);
                        this.BoxSetPoints.set_TractorSetDownMain(1, this.ListBoxMain2.SelectedIndex);
                        this.BoxSetPoints.set_TractorSetDownMain(2, this.ListBoxMain3.SelectedIndex);
                        this.BoxSetPoints.set_TractorAeratorBackup(0, this.ListBoxBackup1.SelectedIndex);
                        this.BoxSetPoints.set_TractorAeratorBackup(1, this.ListBoxBackup2.SelectedIndex);
                        this.BoxSetPoints.set_TractorAeratorBackup(2, this.ListBoxBackup3.SelectedIndex);
                    }
                }
            }
            return result;
        }

        private void Setpointsform_Shown(object sender, EventArgs e)
        {
            // Lays the slides out once the form is first displayed.
            this.PanelLayout();
        }

        private void barCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // PE[0] takes PR3Enable and PE[1] takes PR4Enable. Periods 1 and 2 have no flag. The
            // on/off values come from the slide at index ContextClicker.
            this.CopyItem.PE[0] = this.setpointclock1.PR3Enable;
            this.CopyItem.PE[1] = this.setpointclock1.PR4Enable;
            this.CopyItem.Time[0] = this.setpointclock1.PR1Time;
            this.CopyItem.Time[1] = this.setpointclock1.PR2Time;
            this.CopyItem.Time[2] = this.setpointclock1.PR3Time;
            this.CopyItem.Time[3] = this.setpointclock1.PR4Time;
            this.CopyItem.SetPoint.ON[0] = this.AeratorSlides[this.ContextClicker].P1ON;
            this.CopyItem.SetPoint.OFF[0] = this.AeratorSlides[this.ContextClicker].P1OFF;
            this.CopyItem.SetPoint.ON[1] = this.AeratorSlides[this.ContextClicker].P2ON;
            this.CopyItem.SetPoint.OFF[1] = this.AeratorSlides[this.ContextClicker].P2OFF;
            this.CopyItem.SetPoint.ON[2] = this.AeratorSlides[this.ContextClicker].P3ON;
            this.CopyItem.SetPoint.OFF[2] = this.AeratorSlides[this.ContextClicker].P3OFF;
            this.CopyItem.SetPoint.ON[3] = this.AeratorSlides[this.ContextClicker].P4ON;
            this.CopyItem.SetPoint.OFF[3] = this.AeratorSlides[this.ContextClicker].P4OFF;
        }

        private void barPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A ContextClicker below 20 is treated as meaning that a copy exists. It is also the
            // slide that receives the paste.
            if (this.ContextClicker < 20)
            {
                this.Paste(this.ContextClicker);
                this.PanelLayout();
                return;
            }
            XtraMessageBox.Show("Aerator must be copied before pasteing.");
        }

        private void barPasteAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.ContextClicker < 20)
            {
                // The clock is filled first, so each slide then takes NumPeriods as the clock
                // reports it after the paste.
                this.PasteToClock();
                for (int i = 0; i < 12; i++)
                {
                    this.Paste(i);
                    this.AeratorSlides[i].NumberPeriods = this.setpointclock1.NumPeriods;
                }
                this.PanelLayout();
                return;
            }
            XtraMessageBox.Show("Aerator must be copied before pasteing.");
        }

        /// <summary>
        /// Overwrites all four on/off pairs of slide To. It does not repaint or lay out, so callers
        /// run PanelLayout afterwards.
        /// </summary>
        private void Paste(int To)
        {
            this.AeratorSlides[To].P1ON = this.CopyItem.SetPoint.ON[0];
            this.AeratorSlides[To].P1OFF = this.CopyItem.SetPoint.OFF[0];
            this.AeratorSlides[To].P2ON = this.CopyItem.SetPoint.ON[1];
            this.AeratorSlides[To].P2OFF = this.CopyItem.SetPoint.OFF[1];
            this.AeratorSlides[To].P3ON = this.CopyItem.SetPoint.ON[2];
            this.AeratorSlides[To].P3OFF = this.CopyItem.SetPoint.OFF[2];
            this.AeratorSlides[To].P4ON = this.CopyItem.SetPoint.ON[3];
            this.AeratorSlides[To].P4OFF = this.CopyItem.SetPoint.OFF[3];
        }

        private void PasteToClock()
        {
            this.setpointclock1.PR3Enable = this.CopyItem.PE[0];
            this.setpointclock1.PR4Enable = this.CopyItem.PE[1];
            this.setpointclock1.PR1Time = this.CopyItem.Time[0];
            this.setpointclock1.PR2Time = this.CopyItem.Time[1];
            this.setpointclock1.PR3Time = this.CopyItem.Time[2];
            this.setpointclock1.PR4Time = this.CopyItem.Time[3];
        }

        private void spinEditFirstPeriod_EditValueChanged(object sender, EventArgs e)
        {
            if (this.IsLoading)
            {
                return;
            }
            // Caps the first period at the clock's number of periods. For example, with 3 periods
            // an entry of 4 becomes 3. Skipped while IsLoading is set.
            if ((int)this.spinEditFirstPeriod.Value > this.setpointclock1.NumPeriods)
            {
                this.spinEditFirstPeriod.Value = (decimal)this.setpointclock1.NumPeriods;
            }
            lock (AwConfig.View.ThreadLock)
            {
                try
                {
                    // The int cast throws an OverflowException for a decimal outside the int
                    // range, and FirstPeriod then falls back to 1.
                    AwConfig.View.FirstPeriod = (int)this.spinEditFirstPeriod.Value;
                }
                catch
                {
                    AwConfig.View.FirstPeriod = 1;
                }
            }
            this.PanelLayout();
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // When the fourth tab is selected, its clock takes the colours, enable flags and times
            // of the main clock. The layout is redone on every tab change.
            if (this.xtraTabControl1.SelectedTabPage == this.xtraTabPage4)
            {
                this.setpointclock2.Pr1Color = this.setpointclock1.Pr1Color;
                this.setpointclock2.Pr2Color = this.setpointclock1.Pr2Color;
                this.setpointclock2.Pr3Color = this.setpointclock1.Pr3Color;
                this.setpointclock2.Pr4Color = this.setpointclock1.Pr4Color;
                this.setpointclock2.PR4Enable = this.setpointclock1.PR4Enable;
                this.setpointclock2.PR3Enable = this.setpointclock1.PR3Enable;
                this.setpointclock2.PR1Time = this.setpointclock1.PR1Time;
                this.setpointclock2.PR2Time = this.setpointclock1.PR2Time;
                this.setpointclock2.PR3Time = this.setpointclock1.PR3Time;
                this.setpointclock2.PR4Time = this.setpointclock1.PR4Time;
            }
            this.PanelLayout();
        }

        private void importSetpoints_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.openFileDialog.FileName = "PondSetpointsConfig";
            this.openFileDialog.Filter = "Setpoints Configuration (*.aerspc)|*.aerspc";
            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The CRC is checked on a separate SetPoints built from the file bytes.
                // BoxSetPoints is filled only when that check passes, and under this pond's data
                // lock.
                byte[] array = System.IO.File.ReadAllBytes(this.openFileDialog.FileName);
                SetPoints setPoints = new SetPoints(array, 0);
                if (!setPoints.CrcValid())
                {
                    XtraMessageBox.Show("Failed to import set points from file due to file corruption.");
                    return;
                }
                lock (this.MP.Datalock[this.CurrentID])
                {
                    this.BoxSetPoints.FillFromArray(array, 0);
                }
            }
            catch (System.IO.IOException)
            {
                XtraMessageBox.Show("Failed to import set points from file.");
            }
            catch (Exception)
            {
                XtraMessageBox.Show("Failed to import set points from file. The file may be corrupted.");
            }
            // Reloads the form from CurrentID after both a successful import and a caught
            // exception. It is skipped only when the CRC check returns early.
            this.LoadData(this.CurrentID);
        }

        private void exportSetpoints_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Uses the same low-setpoint confirmation as writing. Cancel exports nothing.
            if (this.LoadToStruct() && XtraMessageBox.Show("Setpoints set below 1.5 DO.  Continue?", "Confirm setpoints", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // The CRC is set before the struct is turned into bytes, so the file carries the
            // checksum that import checks with CrcValid.
            this.BoxSetPoints.SetCRC();
            byte[] array = this.BoxSetPoints.ArrayFromStruct();
            this.saveFileDialog.FileName = "PondSetpointsConfig";
            this.saveFileDialog.Filter = "Setpoints Configuration (*.aerspc)|*.aerspc";
            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The file is deleted first because File.OpenWrite does not truncate an existing
                // file. File.Delete does not throw when the file does not exist. Any exception
                // here produces the single message below.
                System.IO.File.Delete(this.saveFileDialog.FileName);
                System.IO.FileStream fileStream = System.IO.File.OpenWrite(this.saveFileDialog.FileName);
                fileStream.Write(array, 0, array.Length);
                fileStream.Close();
            }
            catch
            {
                XtraMessageBox.Show("Unable to create file");
            }
        }

        /// <summary>
        /// Disposes the designer's component container only when called with disposing true, then
        /// passes the call to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
