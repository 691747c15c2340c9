/*
 * Edits the on/off setpoints of one pond's aerators and tractors, plus period times and dampening,
 * read from a remote unit. The constructor builds twelve aerator sliders and groups the designer's
 * tractor sliders and list boxes into arrays. GetInformation reads a ZALNENO.SetPoints record
 * through MP.CommsProcess into BoxSetPoints and then calls LoadData. LoadData copies that record,
 * together with names and flags from MP.PondConfig, into the grid, sliders, clock and lists, and
 * can rewrite the PC's aerator enable flags and save them. Reads of MP.PondConfig and MP.My_info
 * are made under MP.Datalock[ID], and reads of BoxSetPoints under BoxSetPoints.ThreadLock.
 */
using ZALNENO;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    public partial class Setpointsform : XtraForm
    {
        private bool[] AeratorCheck1 = new bool[6];
        private bool[] AeratorCheck2 = new bool[6];
        /// <summary>
        /// One slider per aerator, created in the constructor; index a matches
        /// BoxSetPoints.Aerator[a] and the slider's AeratorNumber.
        /// </summary>
        private SingleSlider[] AeratorSlides = new SingleSlider[12];
        /// <summary>
        /// Index i pairs each slider with BoxSetPoints.Tractor[i] when LoadData reads tractor
        /// timings.
        /// </summary>
        private SingleSlider[] TractorSlides = new SingleSlider[3];
        /// <summary>
        /// Indices 0 to 2 hold the main set-down lists and 3 to 5 the backup lists; LoadData clears
        /// and refills all six through this array.
        /// </summary>
        private ListBoxControl[] BoxFill = new ListBoxControl[6];
        private Home MP;
        /// <summary>
        /// Set to true for the whole of LoadData and reset to false at its end.
        /// </summary>
        private bool IsLoading;
        /// <summary>
        /// Holds the record read by GetInformation; LoadData and LoadRData both read it, so neither
        /// can run before a successful read.
        /// </summary>
        private ZALNENO.SetPoints BoxSetPoints;
        private ZALNENO.SetPoints UserSetPoints;
        /// <summary>
        /// Pond index of the last LoadData call, also used to index MP.Datalock and
        /// MP.PondConfig.Pond.
        /// </summary>
        private int CurrentID;
        /// <summary>
        /// Index of the aerator whose slider raised the last click; the starting value 20 lies
        /// outside the slider range 0 to 11.
        /// </summary>
        private int ContextClicker = 20;
        private CopyPaste CopyItem = new CopyPaste();
        private const int LayoutMargin = 5;
        private const int SpaceBetween = 5;
        private const int UpMargin = 40;
        private const int DownMargin = 40;
        /// <summary>
        /// True only while GetInformation runs LoadColors.
        /// </summary>
        private bool InitComponent;

        public Setpointsform(Home mp)
        {
            InitializeComponent();

            MP = mp;

            //Disable my preferences 
            barManager1.AllowShowToolbarsPopup = false;

            // The form and the Question button both route help to the same handler on Home.
            this.HelpRequested += new HelpEventHandler(mp.Form_HelpRequested);
            Question.ItemClick += mp.Form_HelpRequested;
            // One chained assignment gives the form and the button the same tag, so both help
            // paths carry the same value.
            this.Tag = (Question.Tag = "470");

            //Create user interface for sliders
            for (int a = 0; a < 12; a++)
            {
                AeratorSlides[a] = new SingleSlider();
                // Names are 1-based ("Aerator 1" to "Aerator 12"), while LoadData later replaces
                // them with the pond's configured names.
                AeratorSlides[a].AeratorName = "Aerator " + (a + 1);
                // The slider reports its own AeratorNumber through this event, which lets
                // SliderCallBackClickEvent know which aerator was clicked.
                AeratorSlides[a].NewClickEvent += new SingleSlider.NewClickHandler(SliderCallBackClickEvent);
                AeratorSlides[a].AeratorNumber = a;
            }
            // The sliders are added in index order, 0 through 11.
            xtraScrollableControl1.Controls.AddRange(AeratorSlides);

            TractorSlides[0] = singleSlider1;
            TractorSlides[1] = singleSlider2;
            TractorSlides[2] = singleSlider3;
            // The order set here fixes which index means main and which means backup in BoxFill.
            BoxFill[0] = ListBoxMain1;
            BoxFill[1] = ListBoxMain2;
            BoxFill[2] = ListBoxMain3;
            BoxFill[3] = ListBoxBackup1;
            BoxFill[4] = ListBoxBackup2;
            BoxFill[5] = ListBoxBackup3;

            // Changes in the period clock are handled by setpointclock1_PeriodChangedEvent.
            setpointclock1.PeriodChangedEvent += new Setpointclock.PeriodsChanged(setpointclock1_PeriodChangedEvent);
            xtraTabControl1.SelectedPageChanged += new TabPageChangedEventHandler(xtraTabControl1_SelectedPageChanged);
            openFileDialog.AutoUpgradeEnabled = false;
        }

        /// <summary>
        /// Scrolling aerator slider panel and updating panel controls.
        /// </summary>
        private void Setpointsform_Load(object sender, EventArgs e)
        {
            PanelLayout();
            //adjust layout control to fit entire panel
            layoutControl3.BestFit();
        }

        /// <summary>
        /// Create a context menu on right click for copy and paste features.
        /// </summary>
        private void SliderCallBackClickEvent(int Aerator)
        {
            // The clicked index is stored so that the copy and paste menu items know which aerator
            // they act on.
            ContextClicker = Aerator;
            // The popup position is the form location plus the slider location, with fixed
            // offsets; for example, a form at (100,200) and a slider at (0,120) give (150,390).
            Point pt = new Point(Location.X + AeratorSlides[Aerator].Location.X + 50, Location.Y + AeratorSlides[Aerator].Location.Y + 70);
            popupMenuCopyPaste.ShowPopup(pt);
        }

        public bool GetInformation(int id, ref string Error)
        {
            // InitComponent marks the LoadColors call, which runs before each read.
            InitComponent = true;
            LoadColors();
            InitComponent = false;

            Wireless.WriteInfo ret;
            // The record is read for pond id; if the read fails, BoxSetPoints keeps its earlier
            // value and LoadData is not called.
            ret = MP.CommsProcess.Read26x0<ZALNENO.SetPoints>(id, 0, 0);

            if (ret.Result)
            {
                BoxSetPoints = (ZALNENO.SetPoints)ret.data;
                LoadData(id);
                return true;
            }
            else
            {
                // The failure text from the comms layer reaches the caller through the ref
                // parameter.
                Error = ret.Info;
                return false;
            }
        }

        public void LoadData(int ID)
        {
            setpointclock1.Visible = true;
            panelClock.Visible = true;
            layoutControlGroup2.Visibility = LayoutVisibility.Always;
            layoutControl1.BestFit();

            // These tabs are shown again here because LoadRData hides them.
            xtraTabPageStepped.PageVisible = xtraTabPage3.PageVisible = xtraTabPage4.PageVisible = true;

            IsLoading = true;
            lock (AwConfig.View.ThreadLock)
            {
                // FirstPeriod is shared configuration, so it is read under its own view lock.
                spinEditFirstPeriod.Value = (decimal)AwConfig.View.FirstPeriod;
            }
            CurrentID = ID;

            bool OldFirm;
            lock (MP.Datalock[ID])
            {
                Text = MP.PondConfig.Pond[ID].Name;
                // Firmware older than MIN_ROLLOVER_SUPPORT decides which tabs and columns appear,
                // and whether tractor settings are loaded.
                OldFirm = MP.My_info.Pond[ID].FirmWare < FIRMWARE.MIN_ROLLOVER_SUPPORT;
            }

            bool[] RemoteAerators = new bool[12];

            bool MissMatch = false; //This is to ask to synchronize the pc to ARCmonitor display, which affects its parameters sent to everything.
            // The stepped tab is shown only for older firmware.
            xtraTabPageStepped.PageVisible = OldFirm;

            //Create Gridview Datasource
            ArrayList AL = new ArrayList();

            lock (BoxSetPoints.ThreadLock)
            {
                for (int a = 0; a < 12; a++)
                {
                    lock (MP.Datalock[ID])
                    {
                        // Each aerator's name in the record is overwritten with the PC-side name
                        // from PondConfig before the aerator becomes a grid row.
                        BoxSetPoints.Aerator[a].AeratorName = MP.PondConfig.Pond[ID].get_AeratorName(a);
                        AL.Add(BoxSetPoints.Aerator[a]);
                    }
                }
            }
            gridControl1.DataSource = AL;
            gridControl1.ForceInitialize();
            gridView1.PopulateColumns();
            // PopulateColumns makes a column for every property, so all are hidden first; setting
            // a VisibleIndex below shows only the listed columns, in index order.
            for (int k = 0; k < gridView1.Columns.Count; k++)
            {
                gridView1.Columns[k].Visible = false;
            }
            //Columns in the order to show them
            int wit = 70;
            gridView1.Columns["AeratorName"].MinWidth = wit;
            gridView1.Columns["AeratorName"].VisibleIndex = 1;
            gridView1.Columns["AeratorName"].Caption = "Name";
            lock (MP.Datalock[ID])
            {
                gridView1.Columns["Buoy1"].MinWidth = wit;
                gridView1.Columns["Buoy1"].VisibleIndex = 2;
                gridView1.Columns["Buoy1"].Caption = "Buoy 1 - " + MP.PondConfig.Pond[ID].get_BuoyName(0);
                gridView1.Columns["Buoy2"].MinWidth = wit;
                gridView1.Columns["Buoy2"].VisibleIndex = 3;
                gridView1.Columns["Buoy2"].Caption = "Buoy 2 - " + MP.PondConfig.Pond[ID].get_BuoyName(1);
                gridView1.Columns["Buoy2Circulate"].MinWidth = wit;
                gridView1.Columns["Buoy2Circulate"].VisibleIndex = 4;
                gridView1.Columns["Buoy2Circulate"].Caption = "Buoy 2 Circulate - " + MP.PondConfig.Pond[ID].get_BuoyName(1);
            }
            gridView1.Columns["Remote"].MinWidth = wit;
            gridView1.Columns["Remote"].VisibleIndex = 5;
            gridView1.Columns["Remote"].Caption = "Remote";
            gridView1.Columns["NoneAttached"].MinWidth = wit;
            gridView1.Columns["NoneAttached"].VisibleIndex = 6;
            gridView1.Columns["NoneAttached"].Caption = "None";
            gridView1.Columns["Emergency"].MinWidth = wit;
            gridView1.Columns["Emergency"].VisibleIndex = 7;
            gridView1.Columns["Emergency"].Caption = "Emergency";
            // Emergency gets a VisibleIndex like the others, but stays shown only for older
            // firmware.
            gridView1.Columns["Emergency"].Visible = OldFirm;
            gridView1.Columns["Generator"].MinWidth = wit;
            gridView1.Columns["Generator"].VisibleIndex = 8;
            gridView1.Columns["Generator"].Caption = "Generator";
            gridView1.Columns["MinRunTime"].MinWidth = wit;
            gridView1.Columns["MinRunTime"].VisibleIndex = 9;
            gridView1.Columns["MinRunTime"].Caption = "Minimum run time";
            gridView1.Columns["MinRunTime"].ColumnEdit = repositoryItemSpinEdit1;
            gridView1.Columns["Remote_Link"].MinWidth = wit;
            gridView1.Columns["Remote_Link"].VisibleIndex = 10;
            gridView1.Columns["Remote_Link"].Caption = "Remote link";
            gridView1.Columns["AlternateLink"].MinWidth = wit;
            gridView1.Columns["AlternateLink"].VisibleIndex = 11;
            gridView1.Columns["AlternateLink"].Caption = "Alternating aeration";
            gridView1.Columns["AlternateLink"].Visible = OldFirm;

            // The Buoy 1 box starts checked, which matches the slider filter just below.
            checkEditBuoy1.Checked = true;     //Default
            lock (BoxSetPoints.ThreadLock)     //Hide aerators not assigned to a buoy.
            {
                for (int y = 0; y < 12; y++)
                {
                    // A slider is visible only if its aerator is assigned to Buoy 1.
                    if (BoxSetPoints.Aerator[y].Buoy1)
                    {
                        AeratorSlides[y].Visible = true;
                    }
                    else
                    {
                        AeratorSlides[y].Visible = false;
                    }
                }
            }
            panelAerators.Invalidate();
            PanelLayout();
            lock (MP.Datalock[ID])
            {
                lock (BoxSetPoints.ThreadLock)
                {
                    Damp1.EditValue = BoxSetPoints.Dampen[0].Enabled;
                    Damp2.EditValue = BoxSetPoints.Dampen[1].Enabled;
                    Damp3.EditValue = BoxSetPoints.Dampen[2].Enabled;
                    Damp4.EditValue = BoxSetPoints.Dampen[3].Enabled;
                    // MaxRise is held in tenths, so a stored 25 appears as 2.5.
                    MaxRise1.Value = (decimal)(BoxSetPoints.Dampen[0].MaxRise * 0.1);
                    MaxRise2.Value = (decimal)(BoxSetPoints.Dampen[1].MaxRise * 0.1);
                    MaxRise3.Value = (decimal)(BoxSetPoints.Dampen[2].MaxRise * 0.1);
                    MaxRise4.Value = (decimal)(BoxSetPoints.Dampen[3].MaxRise * 0.1);

                    // All four period times are always copied, but only periods 3 and 4 have
                    // enable flags to load.
                    setpointclock1.PR1Time = BoxSetPoints.Period[0].Time;
                    setpointclock1.PR2Time = BoxSetPoints.Period[1].Time;
                    setpointclock1.PR3Time = BoxSetPoints.Period[2].Time;
                    setpointclock1.PR4Time = BoxSetPoints.Period[3].Time;
                    setpointclock1.PR3Enable = BoxSetPoints.Period[2].Enabled;
                    setpointclock1.PR4Enable = BoxSetPoints.Period[3].Enabled;
                    setpointclock1.Invalidate();
                    for (int a = 0; a < 12; a++)
                    {
                        //check enabled aerators against borg
                        if (MP.PondConfig.Pond[ID].get_EnabledAerators(a) && BoxSetPoints.Aerator[a].NoneAttached)
                        {
                            MissMatch = true;
                        }
                        if (!MP.PondConfig.Pond[ID].get_EnabledAerators(a) && !BoxSetPoints.Aerator[a].NoneAttached)
                        {
                            MissMatch = true;
                        }
                        if (BoxSetPoints.Aerator[a].Remote)
                        {
                            RemoteAerators[a] = true;
                            // Remote aerators are marked on their slider by a " *R" suffix on the
                            // name.
                            AeratorSlides[a].AeratorName = MP.PondConfig.Pond[ID].get_AeratorName(a) + " *R";
                        }
                        else
                        {
                            AeratorSlides[a].AeratorName = MP.PondConfig.Pond[ID].get_AeratorName(a);
                        }
                        for (int b = 0; b < 4; b++)
                        {
                            AeratorSlides[a].Poff[b] = BoxSetPoints.Aerator[a].Period[b].OFF;
                            AeratorSlides[a].Pon[b] = BoxSetPoints.Aerator[a].Period[b].ON;
                        }
                        // NumberPeriods is read from the clock after PR3Enable and PR4Enable are
                        // set, so the slider count follows the loaded enables.
                        AeratorSlides[a].NumberPeriods = setpointclock1.NumPeriods;
                    }
                    for (int a = 0; a < 6; a++)
                    {
                        BoxFill[a].Items.Clear();
                        // "Off" takes index 0, so after the loop below, index n in every box is
                        // the item "#n" for aerator n (1 to 12).
                        BoxFill[a].Items.Add("Off");
                    }
                    for (int a = 0; a < 12; a++)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            // All six boxes get the same twelve entries.
                            BoxFill[i].Items.Add("#" + (a + 1) + " " + MP.PondConfig.Pond[ID].get_AeratorName(a));
                        }
                    }
                    // Tractor timings and set-down or backup choices are read only for firmware
                    // older than MIN_ROLLOVER_SUPPORT. On newer firmware the sliders keep whatever
                    // they showed before, and the refilled boxes select nothing.
                    if (MP.My_info.Pond[ID].FirmWare < FIRMWARE.MIN_ROLLOVER_SUPPORT)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            TractorSlides[i].P1ON = BoxSetPoints.Tractor[i].ON;
                            TractorSlides[i].P1OFF = BoxSetPoints.Tractor[i].OFF;
                        }
                        // The list boxes are filled above, so each index selects its item.
                        ListBoxMain1.SelectedIndex = BoxSetPoints.get_TractorSetDownMain(0);
                        ListBoxMain2.SelectedIndex = BoxSetPoints.get_TractorSetDownMain(1);
                        ListBoxMain3.SelectedIndex = BoxSetPoints.get_TractorSetDownMain(2);
                        ListBoxBackup1.SelectedIndex = BoxSetPoints.get_TractorAeratorBackup(0);
                        ListBoxBackup2.SelectedIndex = BoxSetPoints.get_TractorAeratorBackup(1);
                        ListBoxBackup3.SelectedIndex = BoxSetPoints.get_TractorAeratorBackup(2);
                    }
                }//lock
                // The check box captions use the pond's buoy names; Buoy 2 reads "unused" when the
                // pond does not use it.
                checkEditBuoy1.Text = "Buoy 1 - " + MP.PondConfig.Pond[ID].Buoy1;
                if (MP.PondConfig.Pond[ID].UseBuoy2)
                {
                    checkEditBuoy2.Text = "Buoy 2 - " + MP.PondConfig.Pond[ID].Buoy2;
                }
                else
                {
                    checkEditBuoy2.Text = "Buoy 2 - unused";
                }
            }
            if (MissMatch == true)
            {
                // The radio wait is stopped before the modal question box opens.
                MP.StopWaitRadio();
                if (XtraMessageBox.Show("PC aerator enable settings do not match QuaroZa monitor.\r\nChange settings to match?", "Alert!", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    lock (MP.Datalock[ID])
                    {
                        lock (BoxSetPoints.ThreadLock)
                        {
                            for (int a = 0; a < 12; a++)
                            {
                                // On Yes, the PC is made to follow the unit: each attached aerator
                                // becomes enabled, and each NoneAttached one becomes disabled.
                                if (!BoxSetPoints.Aerator[a].NoneAttached)
                                {
                                    MP.PondConfig.Pond[ID].set_EnabledAerators(a, true);
                                }
                                else if (BoxSetPoints.Aerator[a].NoneAttached)
                                {
                                    MP.PondConfig.Pond[ID].set_EnabledAerators(a, false);
                                }
                            }
                        }
                    }
                    // The changed enable flags are written out by Home.
                    MP.Saveponds();
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Shows a reduced view with no clock, no period dampening group and no extra tabs, where
        /// only the first four aerators can appear, each with one period.
        /// </summary>
        private void LoadRData(int ID)
        {
            setpointclock1.Visible = false;
            panelClock.Visible = false;
            layoutControlGroup2.Visibility = LayoutVisibility.Never;
            xtraTabPageStepped.PageVisible = xtraTabPage3.PageVisible = xtraTabPage4.PageVisible = false;
            layoutControl1.BestFit();
            lock (MP.Datalock[ID])
            {
                for (int a = 0; a < 4; a++)
                {
                    // Aerators 0 to 3 are shown only if enabled on the PC; aerators 4 to 11 are
                    // always hidden here.
                    if (MP.PondConfig.Pond[ID].get_EnabledAerators(a))
                    {
                        AeratorSlides[a].Visible = true;
                        AeratorSlides[a].NumberPeriods = 1;
                    }
                    else
                    {
                        AeratorSlides[a].Visible = false;
                    }
                }
                for (int a = 4; a < 12; a++)
                {
                    AeratorSlides[a].Visible = false;
                }
            }
            lock (BoxSetPoints.ThreadLock)
            {
                lock (MP.Datalock[ID])
                {
                    for (int a = 0; a < 4; a++)
                    {
                        if (MP.PondConfig.Pond[ID].get_EnabledAerators(a))
                        {
                            AeratorSlides[a].AeratorName = MP.PondConfig.Pond[ID].get_AeratorName(a);
                            // Only period 0's on and off values are copied, to match NumberPeriods
                            // = 1.
                            AeratorSlides[a].Poff[0] = BoxSetPoints.Aerator[a].Period[0].OFF;
                            AeratorSlides[a].Pon[0] = BoxSetPoints.Aerator[a].Period[0].ON;
                        }
                    }
                }
            }
            PanelLayout();//update the layout of panels
            lock (MP.Datalock[ID])
            {
                // The first tab is captioned with the Buoy 1 name.
                xtraTabPage1.Text = MP.PondConfig.Pond[ID].Buoy1;
            }
            // SetCRC is called on BoxSetPoints as the last step, after the sliders have been
            // filled.
            BoxSetPoints.SetCRC();
        }

        private void barLargeButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The close button on the bar closes the form.
            Close();
        }
    }
}
