/*
 * Shows and manages one monitored pond. Data read from the remote unit through MP.CommsProcess is
 * cached in fields, then drawn into the indicator panels, the aerator buttons and the DO chart.
 * The expected order is LoadPondData first, which fills VitalData, Status, QuarozaTime, ArqInfo
 * and DownLoad, then LoadData, which draws them; the Refresh item runs both. Menu handlers open
 * child dialogs for CurrentID behind the ItemClicked flag, with MP.StartWaitRadio and
 * MP.StopWaitRadio around each remote read. Shared data is guarded by MP.Datalock[id],
 * MP.Downloadlock and the AwConfig thread locks. Where these nest, Downloadlock is taken before
 * Datalock, and Datalock before AwConfig.View.ThreadLock.
 */
using ZALNENO;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// One instance is reused across opens: the constructor builds the child dialogs once, and each
    /// refresh overwrites the cached readings in place rather than making new objects.
    /// </summary>
    public class PondHome : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The owning Home. It supplies the pond configuration and firmware info, the per-pond and
        /// download locks, the comms and log processes, the wait indicator, the DPI scale and the
        /// shared help handler.
        /// </summary>
        private Home MP;
        /// <summary>
        /// True only while LoadData runs. barCheckAutoTemp_CheckedChanged checks it, so setting the
        /// check box from AwConfig during a load does not write the same value back into AwConfig.
        /// </summary>
        private bool IsLoading;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Local time stamped in rxQuarozaData right after the box time read returns.
        /// LoadQuarozaData subtracts it from the box time to show the clock difference.
        /// </summary>
        private DateTime MontitorTimeLoaded;
        /// <summary>
        /// Last Vdata read by rxQuarozaData. It is the source for battery, per-aerator amps, buoy
        /// test and cal amps, and the blow-amps figures in tooltips; it is null until the first
        /// successful read.
        /// </summary>
        private Vdata VitalData;
        /// <summary>
        /// Per-aerator run-reason flags from the last read, turned into tooltip text by
        /// BuildArqInfo.
        /// </summary>
        private ArqInfo ArqInfo;
        /// <summary>
        /// Holds the box time read in rxQuarozaData. SyncTimeButton_ItemClick also uses this same
        /// object as the payload it sets and writes back, so it must have been read at least once
        /// first.
        /// </summary>
        private GmtTimeSet QuarozaTime;
        /// <summary>
        /// Debug timing trace: prints the label and the span between the StopWatch mark and now, in
        /// milliseconds, to the console, then moves the mark to now. Calls in the constructor use
        /// it to time setup steps.
        /// </summary>
        public void ShowTime(string Location)
        {
            // ET is a field, so the last span stays available after the call.
            ET = StopWatch - DateTime.Now;
            System.Console.WriteLine(Location + " " + ET.TotalMilliseconds.ToString());
            StopWatch = DateTime.Now;

        }
        /// <summary>
        /// Only one of the three status objects is refreshed per read, the one matching the pond
        /// firmware; the other two keep whatever they held before. LoadQuarozaData picks which one
        /// to read RSSI from with the same firmware test.
        /// </summary>
        private ExtStatus BoxStatus;
        private ExtStatusV1 BoxStatusV1;
        private Gen2Status BoxG2Status;
        /// <summary>
        /// Points at whichever status object rxQuarozaData filled last. LoadData passes it to
        /// LoadQuarozaData, so it must be set before LoadData is first called.
        /// </summary>
        private I_MonitorStatus Status;
        /// <summary>
        /// Local copy of the pond log. It is filled from the log file by MP.LogProcess or slot by
        /// slot by syncRemoteLog, and handed to GraphView, AmpsGraphView, the chart and the file
        /// writer. Writers hold MP.Downloadlock.
        /// </summary>
        private ComputerLog DownLoad = new ComputerLog();


        /// <summary>
        /// Bar manager, bars and bar items built by InitializeComponent; handlers and
        /// LoadQuarozaData change their captions, visibility and edit values at run time.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barAlerts;
        private DevExpress.XtraBars.BarButtonItem barAlarms;
        private DevExpress.XtraBars.BarSubItem barQuarozaGraphs;
        private DevExpress.XtraBars.BarButtonItem barSetpoints;
        private DevExpress.XtraBars.BarButtonItem barTimers;
        private DevExpress.XtraBars.BarButtonItem barResets;
        private DevExpress.XtraBars.BarButtonItem barRefresh;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraBars.BarButtonItem barButtonSettings;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraBars.BarEditItem RangeTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinTop;
        private DevExpress.XtraBars.BarEditItem RangeBottom;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinBottom;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem Amps24Button;
        private DevExpress.XtraBars.BarButtonItem QuarozaUpdate;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarStaticItem Ampslettering;
        private DevExpress.XtraBars.BarEditItem barEditItem8;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit4;
        private DevExpress.XtraBars.BarEditItem barEditItem9;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItem4;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private DevExpress.XtraBars.BarListItem barListItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItem6;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItem7;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarEditItem AerGraphDays;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.BarButtonItem ViewDoGraph;
        private DevExpress.XtraBars.BarButtonItem ViewAmpsGraph;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemDays;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private DevExpress.XtraBars.BarStaticItem BoxTime;
        private DevExpress.XtraBars.BarLargeButtonItem SyncTimeButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.PopupMenu HelpMenu;
        private DevExpress.XtraBars.BarSubItem Information;
        private DevExpress.XtraBars.BarButtonItem MenuItemsHelp;
        private DevExpress.XtraBars.BarButtonItem barHelpAutoRange;
        private DevExpress.XtraBars.BarButtonItem barHelpAlerts;
        private DevExpress.XtraBars.BarButtonItem barHelpAlarms;
        private DevExpress.XtraBars.BarButtonItem BarHelpGraphs;
        private DevExpress.XtraBars.BarButtonItem barHelpSetpoints;
        private DevExpress.XtraBars.BarButtonItem barHelpMaint;
        private DevExpress.XtraBars.BarButtonItem barHelpTimers;
        private DevExpress.XtraBars.BarButtonItem barHelpSettings;
        private DevExpress.XtraBars.BarButtonItem barHelpResets;
        private DevExpress.XtraBars.BarButtonItem ThisScreenHelp;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarEditItem barEditItem10;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit2;
        private DevExpress.XtraBars.BarEditItem barEditItem11;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem5;
        private DevExpress.XtraBars.BarEditItem TempTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit5;
        private DevExpress.XtraBars.BarEditItem TempBottom;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit6;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
        private DevExpress.XtraBars.BarStaticItem Co2Label;
        private DevExpress.XtraBars.BarEditItem CO2Top;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinCo2Top;
        private DevExpress.XtraBars.BarEditItem barEditItem12;
        private DevExpress.XtraBars.BarEditItem Co2Bottom;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinCo2Bottom;
        private DevExpress.XtraBars.BarButtonItem barBuoy1;
        private DevExpress.XtraBars.BarButtonItem barBuoy2;
        private DevExpress.XtraBars.BarSubItem barSubItemBuoy;
        /// <summary>
        /// Main chart. LoadData and LoadQuarozaData set its colours, ranges, buoy and aerator names
        /// and its log on every load, so designer values are only the initial look.
        /// </summary>
        private DOchart DoChart1;
        /// <summary>
        /// Returns the absolute standard UTC offset in whole hours. In daylight time one hour is
        /// taken off first. Example: at local offset −4 in daylight time, −4 − 1 = −5, and Math.Abs
        /// gives 5; at +1 with no daylight time the result is 1.
        /// </summary>
        private int UTC_OFFSET()
        {
            DateTime localTime = System.DateTime.Now;
            // GetUtcOffset includes the daylight shift for the given moment, which is why the next
            // step removes it.
            double utcOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(localTime).TotalHours;
            if (localTime.IsDaylightSavingTime() == true)
                utcOffset--;

            // The sign is dropped, so east and west offsets of the same size give the same value;
            // SyncTimeButton_ItemClick passes this and a separate daylight flag to SetUtcTime.
            return (int)Math.Abs(utcOffset);
        }
        /// <summary>
        /// Status panel showing power, alarm, alert, battery and both signal strengths;
        /// LoadQuarozaData refreshes all of them.
        /// </summary>
        private SystemIndicator systemIndicator1;
        /// <summary>
        /// Child dialogs are created once in the constructor and kept, so their state and window
        /// geometry carry over between opens.
        /// </summary>
        public GeneralGraph GraphView;
        public AmpsGraph AmpsGraphView;
        /// <summary>
        /// Two setpoint dialogs exist side by side; LoadSetPointsMenu picks one by firmware and
        /// copies the size and position of the one just closed onto the other.
        /// </summary>
        public Setpointsform SetPointsForm;
        public Setpoints2630 SetPoints2630;
        private DevExpress.XtraBars.BarCheckItem barCheckAutoTemp;
        /// <summary>
        /// Panel for the second buoy (index 1); hidden when the pond does not use buoy 2.
        /// </summary>
        private BuoyInfoDisplay buoyInfoDisplay2;
        /// <summary>
        /// Panel for the first buoy (index 0): temperatures plus test and cal amp indicators.
        /// </summary>
        private BuoyInfoDisplay buoyInfoDisplay1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarSubItem barAerators;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarEditItem barEditItem13;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        /// <summary>
        /// Guard against re-entry: while a menu action is running, handlers that test it return at
        /// once, so a second click cannot start a second remote read or dialog.
        /// </summary>
        private bool ItemClicked;
        /// <summary>
        /// Buttons and labels for aerators 0 to 5.
        /// </summary>
        private AeratorDisplay aeratorDisplay1;
        /// <summary>
        /// Old and new DO values for buoy 1.
        /// </summary>
        private PondHistory pondHistory1;
        private MyTableLayout tableLayoutPanelMaster;
        /// <summary>
        /// Buttons and labels for aerators 6 to 11, shown only when at least one of them is
        /// enabled.
        /// </summary>
        private AeratorDisplay aeratorDisplay2;
        private MyTableLayout tableLayoutPanelLeft;
        private MyTableLayout tableLayoutPanelRight;
        /// <summary>
        /// Old and new DO values for buoy 2; when buoy 2 is not in use it shows its icon instead.
        /// </summary>
        private PondHistory pondHistory2;
        private DevExpress.XtraEditors.PanelControl Chartpanel;
        /// <summary>
        /// Last span measured by ShowTime.
        /// </summary>
        private System.TimeSpan ET;
        /// <summary>
        /// Set at the end of each LoadQuarozaData. Every menu handler acts on this pond, and it is 0
        /// before the first load.
        /// </summary>
        public int CurrentID;
        /// <summary>
        /// Reused timer dialog opened by LoadTimersForm.
        /// </summary>
        public TimerForm Timerform;
        public SolarMixerForm SolMixForm;
        public SmartAeration SmartAerationForm;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        /// <summary>
        /// Reused resets dialog opened by LoadBreakersForm.
        /// </summary>
        private BreakersForm ResetsForm;
        private AlarmForm AlarmsForm;
        private AlertForm AlertsForm;
        /// <summary>
        /// Mark that ShowTime measures from; the constructor resets it before building the form.
        /// </summary>
        private DateTime StopWatch = System.DateTime.Now;

        /// <summary>
        /// Builds the controls, scales the minimum height by the host DPI, creates every reused
        /// child dialog with the same Home, and routes F1 and both help menu items to
        /// MP.Form_HelpRequested. No pond data is read here; LoadPondData and LoadData must follow.
        /// </summary>
        public PondHome(Home mp)
        {
            StopWatch = System.DateTime.Now;
            InitializeComponent();

            ShowTime("Pond home Initialized");
            MP = mp;
            
            // Replaces the designer minimum size: the width stays 800 and the height scales, for
            // example 600 × 1.5 = 900 when DPIY is 1.5.
            this.MinimumSize = new System.Drawing.Size(800, (int)(600 * MP.DPIY));

            ShowTime("Misc pond home");

            // Each dialog receives MP and fetches its own data later through GetInformation.
            SetPointsForm = new Setpointsform(MP);
            SetPoints2630 = new Setpoints2630(MP);
            ShowTime("Pond home Setpointsform");
            ResetsForm = new BreakersForm(MP);
            GraphView = new GeneralGraph(MP);
            Timerform = new TimerForm(MP);
            SolMixForm = new SolarMixerForm(MP);
            SmartAerationForm = new SmartAeration(MP);
            AlarmsForm = new AlarmForm(MP);
            AlertsForm = new AlertForm(MP);
            AmpsGraphView = new AmpsGraph(MP);

            // The form and both items share one handler; the Tag strings set below are what differ
            // between them.
            this.HelpRequested += new HelpEventHandler(MP.Form_HelpRequested);
            ThisScreenHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(MP.Form_HelpRequested);
            MenuItemsHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(MP.Form_HelpRequested);
            ThisScreenHelp.Tag = "430";
            MenuItemsHelp.Tag = "400";

            // The form's own Tag matches ThisScreenHelp, so F1 and "This screen" carry the same
            // value.
            Tag = "430";
        }
        /// <summary>
        /// Redraws the form for pond id from data already cached by rxQuarozaData; it reads nothing
        /// remote. IsLoading brackets the work so that control changes made here are not written
        /// back as user edits.
        /// </summary>
        public void LoadData(int id)
        {
            IsLoading = true;

            lock (AwConfig.View.ThreadLock)
            {
                // Read under the view lock because AwConfig.View is also read and written by other
                // handlers.
                barCheckAutoTemp.Checked = AwConfig.View.AutoRange;
            }
             
         
            DoChart1.StopMovement();
            // Chart colours follow the active skin, so the chart matches the form whenever the
            // look and feel changes between loads.
            Skin currentSkin = CommonSkins.GetSkin(base.LookAndFeel);
            DoChart1.BackGroundColor = currentSkin.Colors.GetColor(CommonColors.Control);
            DoChart1.TextColor = currentSkin.Colors.GetColor(CommonColors.ControlText);

            // Passes the cached Status field, not fresh data; if LoadPondData has never succeeded,
            // that field is still null.
            LoadQuarozaData(id, Status);
            IsLoading = false;
        }
        /// <summary>
        /// Fills every indicator from the cached readings and from stats. Alarm and alert colours,
        /// DO, temperature and running state come from stats; amps, battery and blow amps from
        /// VitalData; run reasons from ArqInfo; old values from DownLoad. Work on MP.Datalock[id]
        /// is done in short locked sections, and most of it runs inside MP.Downloadlock.
        /// </summary>
        public void LoadQuarozaData(int id, I_MonitorStatus stats)
        {

            
            // Alarm and alert objects are taken once and used for every colour decision below.
            ALARMS Alarms = stats.AlarmObj();
            ALERTS Alerts = stats.AlertObj();

            // These items are made visible on every load; only buoy 2, "Update from Monitor" and
            // the CO2 range items depend on the pond.
            barQuarozaGraphs.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barResets.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barTimers.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barAerators.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barAlarms.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barAlerts.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            SyncTimeButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            BoxTime.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barSubItemBuoy.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

            // Copied under the data lock so the caption can be built later, after that lock is
            // released.
            string Fw = "";
            lock (MP.Datalock[id])
            {
                // The buoy 2 menu entry appears only for ponds that use it, with the configured
                // name as caption.
                if (MP.PondConfig.Pond[id].UseBuoy2)
                {
                    barBuoy2.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBuoy2.Caption = MP.PondConfig.Pond[id].Buoy2;

                }
                else
                {
                    barBuoy2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                barBuoy1.Caption = MP.PondConfig.Pond[id].Buoy1;

                // The firmware text shown in the status bar comes from a different field for 2630
                // units.
                if (MP.PondConfig.Pond[id].Is2630)
                {
                    Fw = MP.My_info.Pond[id].firmwareGen2;
                }
                else
                {
                    Fw = MP.My_info.Pond[id].FirmWareString;
                }


                // "Update from Monitor" writes a log file, so it is offered only for ponds with
                // Logging set.
                if (MP.PondConfig.Pond[id].Logging==true)
                {
                    QuarozaUpdate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    QuarozaUpdate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                DoChart1.showPressure = MP.PondConfig.Pond[id].Is2630;
                DoChart1.showVoltage = MP.PondConfig.Pond[id].Is2630;

                // Solar traces need both a 2630 unit and solar enabled in the unit info.
                DoChart1.showSolar = MP.My_info.Pond[id].solarEna && MP.PondConfig.Pond[id].Is2630;
             
                // Nested inside Datalock; elsewhere in this method the view lock is likewise taken
                // inside Datalock, never the other way round.
                lock (AwConfig.View.ThreadLock)
                {
                    DoChart1.Period_1_color = AwConfig.View.Period1;
                    DoChart1.Period_2_color = AwConfig.View.Period2;
                    DoChart1.Period_3_color = AwConfig.View.Period3;
                    DoChart1.Period_4_color = AwConfig.View.Period4;
                }
                   
                // The CO2 chart trace and its three range items switch on and off together.
                if (MP.PondConfig.Pond[id].CO2)
                {
                    DoChart1.Co2 = true;
                    Co2Label.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    CO2Top.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    Co2Bottom.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    DoChart1.Co2 = false;
                    Co2Label.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    CO2Top.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    Co2Bottom.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }
           
                       
            // Held for the rest of the method because DownLoad is read here and syncRemoteLog
            // writes it under the same lock.
            lock (MP.Downloadlock)
            {
                try
                {
                    // Everything in this try shares one catch: if reading the box time or an RSSI
                    // value throws, the caption becomes "Incorrect time setting." and FarRSSI
                    // keeps its previous value.
                    DateTime BoxTimeD = QuarozaTime.TimeDateBox();
                    // 100 ms is added to the local stamp before subtracting. Example: box
                    // 12:00:05.000, stamp 12:00:04.500, so 12:00:05.000 − 12:00:04.600 = 0.4 s,
                    // shown as "0.4".
                    TimeSpan TimeDiff = (BoxTimeD - MontitorTimeLoaded.AddMilliseconds(100));

                    // Example caption: "Firmware V" + Fw + " Time - " + short date and time + "
                    // Difference 0.4 seconds".
                    BoxTime.Caption = "Firmware V" + Fw + " Time - " + BoxTimeD.ToShortDateString() + " " + BoxTimeD.ToShortTimeString() + "    Difference " + TimeDiff.TotalSeconds.ToString("0.0") + " seconds";

                    // Must mirror the status selection in rxQuarozaData. Only the status object
                    // read for this firmware holds current data. The rssi() values are negated for
                    // display, and −110 is shown when none of these status types applies.
                    if (MP.PondConfig.Pond[id].Is2630 && MP.My_info.Pond[id].firmware2630 >= FIRMWARE.MIN_2630_GEN2_API)
                    {
                        systemIndicator1.FarRSSI = -BoxG2Status.rssi();
                    }
                    else if (MP.My_info.Pond[id].FirmWare >= FIRMWARE.MIN_2620_SYNC_SUPPORT && MP.My_info.Pond[id].FirmWare < FIRMWARE.MAX_2620_FIRMWARE)
                    {
                        systemIndicator1.FarRSSI = -BoxStatusV1.rssi();
                    }
                    else
                    {
                        systemIndicator1.FarRSSI = -110;
                    }
                        
                }
                catch
                {
                    BoxTime.Caption = "Incorrect time setting.";
                }

                // Set here on each load, so every menu handler afterwards acts on the pond last
                // shown.
                CurrentID = id;
                systemIndicator1.Battery = VitalData.Battery();
                // The near-end RSSI comes from the comms process, not from the unit's status
                // object.
                systemIndicator1.RSSI = MP.CommsProcess.getLastRSSI(id);

                // The old value comes from entry 95 of DownLoad.LogOrd; 95 is the highest index of
                // a 96-record block, the size a one-day read uses elsewhere. The new value comes
                // from the live status.
                pondHistory1.OldDoValue = DownLoad.LogOrd[95].DO[0].Value;
                pondHistory1.NewDoValue = stats.DO(0);
                
                if (AwConfig.View.Celsius)
                {
                    buoyInfoDisplay1.OldTemperature = DownLoad.LogOrd[95].WT[0].Value;
                    buoyInfoDisplay1.NewTemperature = stats.WT(0);
                }
                else
                {
                    // Celsius-to-Fahrenheit with the 32 offset scaled by ten, in integer
                    // arithmetic. Example: 250 × 9 = 2250, / 5 = 450, + 320 = 770.
                    buoyInfoDisplay1.OldTemperature = DownLoad.LogOrd[95].WT[0].Value * 9 / 5 + 320;
                    buoyInfoDisplay1.NewTemperature = stats.WT(0) * 9 / 5 + 320;
                }
                        
                // Per-pond config is read again under its own lock; this section nests inside
                // Downloadlock.
                lock (MP.Datalock[id])
                {
                    // For buoy 2 the same old/new pattern as buoy 1 applies. When buoy 2 is
                    // unused, only its icon is turned on and its values are left as they were.
                    if (MP.PondConfig.Pond[id].UseBuoy2)
                    {
                        pondHistory2.Visible = true;
                        pondHistory2.ShowIcon = false;
                        pondHistory2.OldDoValue = DownLoad.LogOrd[95].DO[1].Value;
                        pondHistory2.NewDoValue = stats.DO(1);
                        if (AwConfig.View.Celsius)
                        {
                            buoyInfoDisplay2.OldTemperature = DownLoad.LogOrd[95].WT[1].Value;
                            buoyInfoDisplay2.NewTemperature = stats.WT(1);
                        }
                        else
                        {
                            buoyInfoDisplay2.OldTemperature = DownLoad.LogOrd[95].WT[1].Value * 9 / 5 + 320;
                            buoyInfoDisplay2.NewTemperature = stats.WT(1) * 9 / 5 + 320;
                        }
                    }
                    else
                    {
                        pondHistory2.ShowIcon = true;
                    }

                    // Indices 0 to 5 map straight to aeratorDisplay1. A disabled aerator shows
                    // "----" and an empty label instead of amps.
                    for (int i = 0; i < 6; i++)
                    {

                        if (MP.PondConfig.Pond[id].get_EnabledAerators(i))
                        {
                            aeratorDisplay1.Buttons[i].Amps = VitalData.Amps(i);
                            aeratorDisplay1.Labels[i].Text = MP.PondConfig.Pond[id].get_AeratorName(i);
                        }
                        else
                        {
                            aeratorDisplay1.Buttons[i].TextValue = "----";
                            aeratorDisplay1.Labels[i].Text = "";
                            
                        }
                           
                    }
                    bool EnabledAeratorFound = false;
                    // Indices 6 to 11 map to aeratorDisplay2 button i − 6, so aerator 8 is button
                    // 2.
                    for (int i = 6; i < 12; i++)
                    {

                        if (MP.PondConfig.Pond[id].get_EnabledAerators(i))
                        {
                            EnabledAeratorFound = true;
                            aeratorDisplay2.Buttons[i - 6].Amps = VitalData.Amps(i);
                            aeratorDisplay2.Labels[i - 6].Text = MP.PondConfig.Pond[id].get_AeratorName(i);
                        }
                        else
                        {
                            aeratorDisplay2.Buttons[i - 6].TextValue = "----";
                            aeratorDisplay2.Labels[i - 6].Text = "";

                        }

                    }

                    // The second column is shown only if at least one aerator from 6 to 11 is
                    // enabled.
                    if(EnabledAeratorFound)
                        aeratorDisplay2.Visible = true;
                    else
                        aeratorDisplay2.Visible = false;
                    // Test and cal amps are set for both buoys every load, whether or not buoy 2
                    // is in use.
                    buoyInfoDisplay1.TestIndicator.Amps = VitalData.BuoyTestAmp(0);
                    buoyInfoDisplay1.CalIndicator.Amps = VitalData.BouyCalAmp(0);
                    buoyInfoDisplay2.TestIndicator.Amps = VitalData.BuoyTestAmp(1);
                    buoyInfoDisplay2.CalIndicator.Amps = VitalData.BouyCalAmp(1);

                }
                // Any set alarm bit turns the overall alarm lamp red; zero means green.
                if (Alarms.Allbits > 0)
                {
                    systemIndicator1.AlarmIndicator.State = AmpButton.IndicatorColors.Red;
                }
                else
                {
                    systemIndicator1.AlarmIndicator.State = AmpButton.IndicatorColors.Green;
                }

                // The power lamp follows only the power-off alarm, independently of the overall
                // alarm lamp.
                if (Alarms.PowerIsOff())
                {
                    systemIndicator1.PowerIndicator.State = AmpButton.IndicatorColors.Red;
                }
                else
                {
                    systemIndicator1.PowerIndicator.State = AmpButton.IndicatorColors.Green;
                }

               
                if (Alerts.Allbits > 0)
                {
                    systemIndicator1.AlertIndicator.State = AmpButton.IndicatorColors.Yellow;
                }
                else
                {
                    systemIndicator1.AlertIndicator.State = AmpButton.IndicatorColors.Green;
                }

                // Precedence is red for a high or low test alarm, then yellow for a mid alert,
                // then green. Blow amps are shown divided by 100, for example 1250 → "12.5".
                if (Alarms.TestHigh(0) || Alarms.TestLow(0))
                {
                    buoyInfoDisplay1.TestIndicator.State = AmpButton.IndicatorColors.Red;
                    buoyInfoDisplay1.TestIndicator.Amps = VitalData.BuoyTestAmp(0);
                    buoyInfoDisplay1.TestIndicator.tooltip = "Reset amps " + ((Decimal)VitalData.TestBlowAmps(0) / 100).ToString();
                }
                else if (Alerts.TestMid(0))
                {
                    buoyInfoDisplay1.TestIndicator.State = AmpButton.IndicatorColors.Yellow;
                    buoyInfoDisplay1.TestIndicator.tooltip = "High amps " + ((Decimal)VitalData.TestBlowAmps(0) / 100).ToString();
                }
                else
                {
                    buoyInfoDisplay1.TestIndicator.tooltip = "";
                    buoyInfoDisplay1.TestIndicator.State = AmpButton.IndicatorColors.Green;
                }

                // Same precedence and scaling as the test indicator, applied to the cal indicator
                // of buoy 1.
                if (Alarms.CalHigh(0) || Alarms.CalLow(0))
                {
                    buoyInfoDisplay1.CalIndicator.State = AmpButton.IndicatorColors.Red;
                    buoyInfoDisplay1.CalIndicator.Amps = VitalData.BouyCalAmp(0);
                    buoyInfoDisplay1.CalIndicator.tooltip = "Reset amps " + ((Decimal)VitalData.CalBlowAmps(0) / 100).ToString();
                }
                else if (Alerts.CalMid(0))
                {
                    buoyInfoDisplay1.CalIndicator.State = AmpButton.IndicatorColors.Yellow;
                    buoyInfoDisplay1.CalIndicator.tooltip = "High amps " + ((Decimal)VitalData.CalBlowAmps(0) / 100).ToString();
                }
                else
                {
                    buoyInfoDisplay1.CalIndicator.State = AmpButton.IndicatorColors.Green;
                    buoyInfoDisplay1.CalIndicator.tooltip = "";
                }

                // Buoy 2 indicators are evaluated only when the pond uses buoy 2; otherwise its
                // panel is hidden and the left column drops to two rows.
                if (MP.PondConfig.Pond[id].UseBuoy2)
                {
                    buoyInfoDisplay2.Visible = true;
                    // The left table's row count follows the number of panels shown: status plus
                    // one or two buoys.
                    tableLayoutPanelLeft.RowCount = 3;

                    if (Alarms.TestHigh(1) || Alarms.TestLow(1))
                    {
                        buoyInfoDisplay2.TestIndicator.State = AmpButton.IndicatorColors.Red;
                        buoyInfoDisplay2.TestIndicator.Amps = VitalData.BuoyTestAmp(1);
                        buoyInfoDisplay2.TestIndicator.tooltip = "Reset amps " + ((Decimal)VitalData.TestBlowAmps(1) / 100).ToString();
                    }
                    else if (Alerts.TestMid(1))
                    {
                        buoyInfoDisplay2.TestIndicator.State = AmpButton.IndicatorColors.Yellow;
                        buoyInfoDisplay2.TestIndicator.tooltip = "High amps " + ((Decimal)VitalData.TestBlowAmps(1) / 100).ToString();
                    }
                    else
                    {
                        buoyInfoDisplay2.TestIndicator.tooltip = "";
                        buoyInfoDisplay2.TestIndicator.State = AmpButton.IndicatorColors.Green;
                    }

                    if (Alarms.CalHigh(1) || Alarms.CalLow(1))
                    {
                        buoyInfoDisplay2.CalIndicator.State = AmpButton.IndicatorColors.Red;
                        buoyInfoDisplay2.CalIndicator.Amps = VitalData.BouyCalAmp(1);
                        buoyInfoDisplay2.CalIndicator.tooltip = "Reset amps " + ((Decimal)VitalData.CalBlowAmps(1) / 100).ToString();
                    }
                    else if (Alerts.CalMid(1))
                    {
                        buoyInfoDisplay2.CalIndicator.State = AmpButton.IndicatorColors.Yellow;
                        buoyInfoDisplay2.CalIndicator.tooltip = "High amps " + ((Decimal)VitalData.CalBlowAmps(1) / 100).ToString();
                    }
                    else
                    {
                        buoyInfoDisplay2.CalIndicator.State = AmpButton.IndicatorColors.Green;
                        buoyInfoDisplay2.CalIndicator.tooltip = "";
                    }
                }
                else
                {
                    buoyInfoDisplay2.Visible = false;
                    tableLayoutPanelLeft.RowCount = 2;
                }

                // Second pass over the aerators, done inside Datalock again, that sets button
                // text, enablement, colour and tooltip.
                lock (MP.Datalock[id])
                {

                    for (int i = 0; i < 6; i++)
                    {
                        if (MP.PondConfig.Pond[id].get_EnabledAerators(i))
                        {
                            aeratorDisplay1.Buttons[i].Text = MP.PondConfig.Pond[id].get_AeratorName(i);
                            aeratorDisplay1.Buttons[i].Enabled = true;

                            // A running aerator is red on a low or sensor alarm, yellow on a mid
                            // alert, green otherwise, and its tooltip lists run reasons.
                            // AeratorHigh alone does not make a running aerator red.
                            if (stats.AeratorRunning(i))
                            {
                                if (Alarms.AeratorLow(i) || Alarms.AmpSensor(i))
                                {
                                    aeratorDisplay1.Buttons[i].State = AmpButton.IndicatorColors.Red;
                                }
                                else if (Alerts.AeratorMid(i))
                                {
                                    aeratorDisplay1.Buttons[i].State = AmpButton.IndicatorColors.Yellow;
                                }
                                else
                                {
                                    aeratorDisplay1.Buttons[i].State = AmpButton.IndicatorColors.Green;
                                }
                                aeratorDisplay1.Buttons[i].tooltip = BuildArqInfo(i);
                            }
                            else
                            {
                                // A stopped aerator is red on a low, high or sensor alarm, yellow
                                // on a mid alert, and gray otherwise; its tooltip starts empty.
                                if (Alarms.AeratorLow(i) || Alarms.AeratorHigh(i) || Alarms.AmpSensor(i))
                                {
                                    aeratorDisplay1.Buttons[i].State = AmpButton.IndicatorColors.Red;
                                }
                                else if (Alerts.AeratorMid(i))
                                {
                                    aeratorDisplay1.Buttons[i].State = AmpButton.IndicatorColors.Yellow;
                                }
                                else
                                {
                                    aeratorDisplay1.Buttons[i].State = AmpButton.IndicatorColors.Gray;
                                }
                                aeratorDisplay1.Buttons[i].tooltip = "";

                            }

                            // Appended after the running or stopped branch, so a high alarm on a
                            // running aerator still adds this line. Aerator blow amps are divided
                            // by 10, for example 235 → "Reset amps 23.5".
                            if (Alarms.AeratorHigh(i) || Alarms.AeratorLow(i))
                            {
                                aeratorDisplay1.Buttons[i].tooltip += "\r\nReset amps " + ((Decimal)VitalData.AeratorBlowAmps(i) / 10).ToString();
                            }
                            else if (Alerts.AeratorMid(i))
                            {
                                aeratorDisplay1.Buttons[i].tooltip += "\r\nHigh amps " + ((Decimal)VitalData.AeratorBlowAmps(i) / 10).ToString();
                            }
                        }
                        else
                        {
                            // Disabled aerators get a blank caption, gray state and a disabled
                            // button, so they cannot be clicked.
                            aeratorDisplay1.Buttons[i].Text = " ";
                            aeratorDisplay1.Buttons[i].State = AmpButton.IndicatorColors.Gray;
                            aeratorDisplay1.Buttons[i].Enabled = false;
                        }
                    }

                    // Same rules as the first six, with j = i − 6 for the button index while
                    // alarms, alerts and amps use the real aerator index i.
                    for (int i = 6; i < 12; i++)
                    {
                        int j = i - 6;
                        if (MP.PondConfig.Pond[id].get_EnabledAerators(i))
                        {
                            aeratorDisplay2.Buttons[j].Text = MP.PondConfig.Pond[id].get_AeratorName(i);
                            aeratorDisplay2.Buttons[j].Enabled = true;

                            if (stats.AeratorRunning(i))
                            {
                                if (Alarms.AeratorLow(i) || Alarms.AmpSensor(i))
                                {
                                    aeratorDisplay2.Buttons[j].State = AmpButton.IndicatorColors.Red;
                                }
                                else if (Alerts.AeratorMid(i))
                                {
                                    aeratorDisplay2.Buttons[j].State = AmpButton.IndicatorColors.Yellow;
                                }
                                else
                                {
                                    aeratorDisplay2.Buttons[j].State = AmpButton.IndicatorColors.Green;
                                }
                                aeratorDisplay2.Buttons[j].tooltip = BuildArqInfo(i);
                            }
                            else
                            {
                                if (Alarms.AeratorLow(i) || Alarms.AeratorHigh(i) || Alarms.AmpSensor(i))
                                {
                                    aeratorDisplay2.Buttons[j].State = AmpButton.IndicatorColors.Red;
                                }
                                else if (Alerts.AeratorMid(i))
                                {
                                    aeratorDisplay2.Buttons[j].State = AmpButton.IndicatorColors.Yellow;
                                }
                                else
                                {
                                    aeratorDisplay2.Buttons[j].State = AmpButton.IndicatorColors.Gray;
                                }
                                aeratorDisplay2.Buttons[j].tooltip = "";

                            }

                            if (Alarms.AeratorHigh(i) || Alarms.AeratorLow(i))
                            {
                                aeratorDisplay2.Buttons[j].tooltip += "\r\nReset amps " + ((Decimal)VitalData.AeratorBlowAmps(i) / 10).ToString();
                            }
                            else if (Alerts.AeratorMid(i))
                            {
                                aeratorDisplay2.Buttons[j].tooltip += "\r\nHigh amps " + ((Decimal)VitalData.AeratorBlowAmps(i) / 10).ToString();
                            }
                        }
                        else
                        {
                            aeratorDisplay2.Buttons[j].Text = " ";
                            aeratorDisplay2.Buttons[j].State = AmpButton.IndicatorColors.Gray;
                            aeratorDisplay2.Buttons[j].Enabled = false;
                        }
                    }

                    // Window title and both buoy names come from the pond config; each chained
                    // assignment sets the history and buoy panels together.
                    this.Text = MP.PondConfig.Pond[id].Name;
                    pondHistory2.NameText = buoyInfoDisplay2.NameText = MP.PondConfig.Pond[id].Buoy2;
                    pondHistory1.NameText = buoyInfoDisplay1.NameText = MP.PondConfig.Pond[id].Buoy1;
                
                    // The Celsius flag is copied under the view lock, then applied to all 3072 log
                    // slots after that lock is released.
                    bool Celsius;
                    lock (AwConfig.View.ThreadLock)
                    {
                        Celsius = AwConfig.View.Celsius;
                        DoChart1.Co2Bottom = AwConfig.View.Co2Bottom;
                        DoChart1.Co2Top = AwConfig.View.Co2Top;
                        DoChart1.DoBottom = AwConfig.View.DoBottom;
                        DoChart1.DoTop = AwConfig.View.DoTop;
                        DoChart1.TempTop = AwConfig.View.TempTop;
                        DoChart1.TempBottom = AwConfig.View.TempBottom;
                    }  
                    
                    // The chart receives the buoy names and all 12 aerator enables and names, so
                    // its legend matches the buttons.
                    DoChart1.UseBuoy2 = MP.PondConfig.Pond[id].UseBuoy2;
                    DoChart1.Buoy1 = MP.PondConfig.Pond[id].Buoy1;
                    DoChart1.Buoy2 = MP.PondConfig.Pond[id].Buoy2;
                    for (int I = 0; I < 12; I++)
                    {
                        DoChart1.AerEnables[I] = MP.PondConfig.Pond[id].get_EnabledAerators(I);
                        DoChart1.AerNames[I] = MP.PondConfig.Pond[id].get_AeratorName(I);
                    }
                    // Every slot of DownLoad.Log is flagged before the array is copied, so the
                    // chart sees one unit for the whole log.
                    for (int i = 0; i < 3072; i++)
                        DownLoad.Log[i].Celsius = Celsius;

                    // The chart keeps its own copy built from DownLoad, then is switched to the
                    // same read-log mode that syncRemoteLog sets on DownLoad.
                    DoChart1.LocalLog.FillFromArray(DownLoad.ArrayFromStruct());
                    DoChart1.LocalLog.SetQuarozaReadLog();
                             
                    DoChart1.QuarozaDisplay = true;
                    // The view starts at position 0 with 96 points. MaxZoom is 3072 points (32 ×
                    // 96, the largest day choice in the Days combo) for logging ponds, and 96
                    // otherwise.
                    DoChart1.TimeStart = 0;
                    DoChart1.TimeRange = 96;
                    if (MP.PondConfig.Pond[id].Logging)
                        DoChart1.MaxZoom = 3072;
                    else
                        DoChart1.MaxZoom = 96;
                }
            }
            // Restores the cursor that refreshToolStripMenuItem_Click set to wait.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Builds the tooltip text for one aerator from the ArqInfo flags, in a fixed order.
        /// Example: Buoy1 and Daily_1 set gives "Run command: Buoy1 - Daily Timer 1 - "; with no
        /// flags set the result is just "Run command: ".
        /// </summary>
        private string BuildArqInfo(int Aerator)
        {
            StringBuilder Info = new StringBuilder();
            Info.Append("Run command: ");
            if (ArqInfo.Buoy1(Aerator))
                Info.Append("Buoy1 - ");
            if (ArqInfo.Buoy2(Aerator))
                Info.Append("Buoy2 - ");
            if (ArqInfo.Single_1(Aerator))
                Info.Append("One shot 1 - ");
            if (ArqInfo.Single_2(Aerator))
                Info.Append("One shot 2 -");
            if (ArqInfo.Daily_1(Aerator))
                Info.Append("Daily Timer 1 - ");
            if (ArqInfo.Daily_2(Aerator))
                Info.Append("Daily Timer 2 - ");
            if (ArqInfo.Multi_1(Aerator))
                Info.Append("User Timer 1 - ");
            if (ArqInfo.Multi_2(Aerator))
                Info.Append("User Timer 2 - ");
            if (ArqInfo.ER(Aerator))
                Info.Append("Emergency - ");
            if (ArqInfo.MinRun(Aerator))
                Info.Append("Minimum run - ");

            return Info.ToString();
        }
        /// <summary>
        /// Full refresh: reads fresh data over the link, then redraws. If the read fails its
        /// message is shown, yet LoadData still runs with whatever the cached fields hold.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            string err = "";
            // rxQuarozaData stops at the first failed read, so fields read before that point hold
            // new values and later ones keep the old.
            if (!LoadPondData(CurrentID, ref err))
                DevExpress.XtraEditors.XtraMessageBox.Show(err);
            LoadData(CurrentID);
            
            this.Cursor = System.Windows.Forms.Cursors.Default;
            ItemClicked = false;

        }
        /// <summary>
        /// Starts the wait indicator; LoadSetPointsMenu stops it on both its success and failure
        /// paths.
        /// </summary>
        private void setpointsToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            if (ItemClicked)
                return;
            ItemClicked = true;
            MP.StartWaitRadio(this);
            LoadSetPointsMenu(CurrentID);           
            this.Cursor = System.Windows.Forms.Cursors.Default;
            ItemClicked = false;
        }
        /// <summary>
        /// Chooses the setpoint dialog with the same firmware test used for the status type,
        /// fetches its data, then shows it modally or shows the error. The wait indicator is
        /// stopped before the dialog or message appears.
        /// </summary>
        public void LoadSetPointsMenu(int ID)
        {
            string Error = "";
            bool OneThirtyT = false;

            lock (MP.Datalock[ID])
            {
                if (MP.PondConfig.Pond[ID].Is2630 && MP.My_info.Pond[ID].firmware2630 >= FIRMWARE.MIN_2630_GEN2_API)
                {
                    OneThirtyT = true;
                }
            }

            if (OneThirtyT)
            {
                if (SetPoints2630.GetInformation(ID, ref Error))
                {
                    MP.StopWaitRadio();
                    SetPoints2630.ShowDialog();
                    // After the dialog closes, its size and position are copied onto the other
                    // setpoint dialog, so whichever opens next appears in the same place.
                    SetPointsForm.Size = SetPoints2630.Size;
                    SetPointsForm.Location = SetPoints2630.Location;
                }
                else
                {
                    MP.StopWaitRadio();
                    DevExpress.XtraEditors.XtraMessageBox.Show(Error);
                }
            }
            else
            {
                if (SetPointsForm.GetInformation(ID, ref Error))
                {
                    MP.StopWaitRadio();
                    SetPointsForm.ShowDialog();
                    SetPoints2630.Size = SetPointsForm.Size;
                    SetPoints2630.Location = SetPointsForm.Location;
                }
                else
                {
                    MP.StopWaitRadio();
                    DevExpress.XtraEditors.XtraMessageBox.Show(Error);
                }
            }
        }
        /// <summary>
        /// Starts the wait indicator; LoadBreakersForm stops it.
        /// </summary>
        private void breakersToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            MP.StartWaitRadio(this);
            LoadBreakersForm(CurrentID);
            ItemClicked = false;
        }
        /// <summary>
        /// Fetches reset data for pond ID, then shows the reused dialog or the error. It always
        /// calls StopWaitRadio, so the caller must have started the indicator.
        /// </summary>
        public void LoadBreakersForm(int ID)
        {
            string Error = "";
            if (ResetsForm.GetInformation(ID, ref Error))
            {
                MP.StopWaitRadio();
                ResetsForm.ShowDialog();
            }
            else
            {
                MP.StopWaitRadio();
                DevExpress.XtraEditors.XtraMessageBox.Show(Error);
            }
        }
        /// <summary>
        /// Same pattern as LoadBreakersForm for the reused alarm dialog.
        /// </summary>
        public void LoadAlarmsForm(int ID)
        {
            string Error = "";
            if (AlarmsForm.GetInformation(ID, ref Error))
            {
                MP.StopWaitRadio();
                AlarmsForm.ShowDialog();
            }
            else
            {
                MP.StopWaitRadio();
                DevExpress.XtraEditors.XtraMessageBox.Show(Error);
            }
        }
        /// <summary>
        /// Same pattern as LoadBreakersForm for the reused alert dialog.
        /// </summary>
        public void LoadAlertsForm(int ID)
        {
            string Error = "";
            if (AlertsForm.GetInformation(ID, ref Error))
            {
                MP.StopWaitRadio();
                AlertsForm.ShowDialog();
            }
            else
            {
                MP.StopWaitRadio();
                DevExpress.XtraEditors.XtraMessageBox.Show(Error);
            }
        }
        /// <summary>
        /// Reads Days × 96 DO log records over the link, for example 7 days → 672, and merges them
        /// into DownLoad through syncRemoteLog. On failure it shows the comms message and returns
        /// false.
        /// </summary>
        public bool LoadPondGraph(int id, int Days)
        {
            
            // The second argument is the record count; the read starts at 0.
            Wireless.WriteInfo rx_log = MP.CommsProcess.Read26x0<ZALNENO.Log>(id, Days * 96, 0);
            if (rx_log.Result)
            {
                syncRemoteLog(id, (ZALNENO.Log)rx_log.data, Days * 96);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(rx_log.Info);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Amps counterpart of LoadPondGraph: reads Days × 96 AmpLog records and merges them into
        /// DownLoad through the AmpLog overload of syncRemoteLog.
        /// </summary>
        public bool LoadAmpsGraph(int id, int Days)
        {
            Wireless.WriteInfo rx_log = MP.CommsProcess.Read26x0<ZALNENO.AmpLog>(id, Days * 96, 0);
            if (rx_log.Result)
            {
                syncRemoteLog(id, (ZALNENO.AmpLog)rx_log.data, Days * 96);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(rx_log.Info);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts the wait indicator before LoadTimersForm, which does its own ItemClicked check.
        /// </summary>
        private void timersToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            MP.StartWaitRadio(this);

            LoadTimersForm(CurrentID);
        }
        /// <summary>
        /// Guarded by ItemClicked, sets the application wait cursor, fetches timer data for pond
        /// ID, then shows the reused dialog or the error. It stops the wait indicator on both
        /// paths.
        /// </summary>
        public void LoadTimersForm(int ID)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            System.Windows.Forms.Application.UseWaitCursor = true;
            string Error = "";
            if (Timerform.GetInformation(ID, ref Error))
            {
                MP.StopWaitRadio();
                Timerform.ShowDialog();
            }
            else
            {
                MP.StopWaitRadio();
                DevExpress.XtraEditors.XtraMessageBox.Show(Error);
            }
            ItemClicked = false;
        }
        private void mixersToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MP.StartWaitRadio(this);
            LoadSolarMixersForm(CurrentID);
        }
        /// <summary>
        /// Only 2630 units have this dialog. For any other unit the method clears ItemClicked,
        /// stops the wait indicator and returns without a message.
        /// </summary>
        public void LoadSolarMixersForm(int ID)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            System.Windows.Forms.Application.UseWaitCursor = true;
            lock (MP.Datalock[ID])
            {
                if (!MP.PondConfig.Pond[ID].Is2630)
                {
                    ItemClicked = false;
                    MP.StopWaitRadio();
                    return;
                }
            }
            string Error = "";
            if (SolMixForm.GetInformation(ID, ref Error))
            {
                MP.StopWaitRadio();
                SolMixForm.ShowDialog();
            }
            else
            {
                MP.StopWaitRadio();
                DevExpress.XtraEditors.XtraMessageBox.Show(Error);
            }
            ItemClicked = false;
        }

        /// <summary>
        /// Same guard and 2630-only rule as LoadSolarMixersForm, applied to the reused
        /// SmartAeration dialog.
        /// </summary>
        public void LoadSmartAerationForm(int ID)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            System.Windows.Forms.Application.UseWaitCursor = true;
            lock (MP.Datalock[ID])
            {
                if (!MP.PondConfig.Pond[ID].Is2630)
                {
                    ItemClicked = false;
                    MP.StopWaitRadio();
                    return;
                }
            }
            string Error = "";
            if (SmartAerationForm.GetInformation(ID, ref Error))
            {
                MP.StopWaitRadio();
                SmartAerationForm.ShowDialog();
            }
            else
            {
                MP.StopWaitRadio();
                DevExpress.XtraEditors.XtraMessageBox.Show(Error);
            }
            ItemClicked = false;
        }



        /// <summary>
        /// Opens maintenance for the current pond; no wait indicator is started for it.
        /// </summary>
        private void aeratorsToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            LoadMaintenanceForm(CurrentID );
            ItemClicked = false;
        }
        /// <summary>
        /// Creates a fresh MaintForm on each call, shows it only if GetInformation succeeds, and
        /// disposes it after the dialog closes.
        /// </summary>
        public void LoadMaintenanceForm(int ID)
        {
            MaintForm MatForm = new MaintForm(MP);
            if (MatForm.GetInformation(ID))
            {
                MatForm.ShowDialog();
                MatForm.Dispose();
            }
        }
        /// <summary>
        /// Starts the wait indicator; LoadAlertsForm stops it.
        /// </summary>
        private void barAlerts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            MP.StartWaitRadio(this);
            LoadAlertsForm(CurrentID);
            ItemClicked = false;
        }

        /// <summary>
        /// Starts the wait indicator; LoadAlarmsForm stops it.
        /// </summary>
        private void barAlarms_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            MP.StartWaitRadio(this);
            LoadAlarmsForm(CurrentID);
            ItemClicked = false;
        }

        /// <summary>
        /// Formats a fixed-point amp value into a label. DP 1 means tenths and any other DP
        /// hundredths; 5000 gives an empty label and any negative value gives "----". Example: 123
        /// with DP 1 → "12.3"; 1234 with another DP → "12.34".
        /// </summary>
        void FillLabelAmps(DevExpress.XtraEditors.LabelControl Fill, int Amps, int DP)
        {
            string WorkingString;
            if (DP == 1)
            {
                if (Amps == 5000)
                    WorkingString = "";
                else if (Amps >= 0)
                {
                    WorkingString = (Amps / 10).ToString();
                    WorkingString += "." + (Amps % 10).ToString();
                }
                else
                    WorkingString = "----";
            }
            else
            {
                if (Amps == 5000)
                    WorkingString = "";
                else if (Amps >= 0)
                {
                    WorkingString = (Amps / 100).ToString();
                    WorkingString += "." + (Amps % 100).ToString();
                }
                else
                    WorkingString = "----";
            }
            Fill.Text = WorkingString;
        }

        /// <summary>
        /// Sets the wait cursor and opens settings for the current pond; LoadSettingsForm calls
        /// StopWaitRadio on both paths.
        /// </summary>
        private void barButtonSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            System.Windows.Forms.Application.UseWaitCursor = true;
            LoadSettingsForm(CurrentID);
            ItemClicked = false;
        }
        /// <summary>
        /// Chooses SetForm2630 or SetForm with the firmware test used for status, creates a new
        /// instance, and fetches with GetInformation. On success it runs LoadData, shows the dialog
        /// and disposes it; on failure it shows the error.
        /// </summary>
        public void LoadSettingsForm(int ID)
        {
            bool OneThirtyT = false;
            string Err = "";
            lock (MP.Datalock[ID])
            {
                if (MP.PondConfig.Pond[ID].Is2630 && MP.My_info.Pond[ID].firmware2630 >= FIRMWARE.MIN_2630_GEN2_API)
                {
                    OneThirtyT = true;
                }
            }
            if (OneThirtyT)
            {
                SetForm2630 SetForm = new SetForm2630(MP);
                if (SetForm.GetInformation(ID, ref Err))
                {
                    SetForm.LoadData(ID);
                    MP.StopWaitRadio();
                    SetForm.ShowDialog();
                    SetForm.Dispose();
                }
                else
                {
                    MP.StopWaitRadio();
                    DevExpress.XtraEditors.XtraMessageBox.Show(Err);
                }
            }
            else
            {
                SetForm SetForm = new SetForm(MP);
                if (SetForm.GetInformation(ID, ref Err))
                {
                    SetForm.LoadData(ID);
                    MP.StopWaitRadio();
                    SetForm.ShowDialog();
                    SetForm.Dispose();
                }
                else
                {
                    MP.StopWaitRadio();
                    DevExpress.XtraEditors.XtraMessageBox.Show(Err);
                }
            }
        }

        /// <summary>
        /// When the Chart range menu opens, its six editors are filled from the saved view ranges
        /// so they show the current values.
        /// </summary>
        private void barSubItem4_Popup(object sender, System.EventArgs e)
        {
            lock (AwConfig.View.ThreadLock)
            {
                RangeTop.EditValue = AwConfig.View.DoTop;
                RangeBottom.EditValue = AwConfig.View.DoBottom;
                TempTop.EditValue = AwConfig.View.TempTop;
                TempBottom.EditValue = AwConfig.View.TempBottom;
                CO2Top.EditValue = AwConfig.View.Co2Top;
                Co2Bottom.EditValue = AwConfig.View.Co2Bottom;
            }  
        }

        /// <summary>
        /// When the Chart range menu closes, the six editor values are written back, the
        /// configuration is saved, and the form is redrawn so the chart uses the new ranges.
        /// </summary>
        private void barSubItem4_CloseUp(object sender, System.EventArgs e)
        {
            lock (AwConfig.View.ThreadLock)
            {
                // Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to
                // the even value, and also parses string edit values such as the designer's "100".
                AwConfig.View.DoTop = System.Convert.ToInt32(RangeTop.EditValue);
                AwConfig.View.DoBottom = System.Convert.ToInt32(RangeBottom.EditValue);
                AwConfig.View.TempTop = System.Convert.ToInt32(TempTop.EditValue);
                AwConfig.View.TempBottom = System.Convert.ToInt32(TempBottom.EditValue);
                AwConfig.View.Co2Top = System.Convert.ToInt32(CO2Top.EditValue);
                AwConfig.View.Co2Bottom = System.Convert.ToInt32(Co2Bottom.EditValue);
            }
            MP.Saveconfiguration();
            // Redraw only; nothing is read from the unit.
            LoadData(CurrentID);
        }

        /// <summary>
        /// Keeps the DO range ordered: when the top editor opens, it is limited from the current
        /// bottom value up to 25; for example bottom 4 allows 4 to 25.
        /// </summary>
        private void RangeTop_ShowingEditor(object sender, DevExpress.XtraBars.ItemCancelEventArgs e)
        {
            repositoryItemSpinTop.MinValue = System.Convert.ToDecimal(RangeBottom.EditValue);
            repositoryItemSpinTop.MaxValue = 25;
        }

        /// <summary>
        /// Limits the bottom editor from 0 up to the current top value.
        /// </summary>
        private void RangeBottom_ShowingEditor(object sender, DevExpress.XtraBars.ItemCancelEventArgs e)
        {
            repositoryItemSpinBottom.MaxValue = System.Convert.ToDecimal(RangeTop.EditValue);
            repositoryItemSpinBottom.MinValue = 0;
        }

        /// <summary>
        /// The CO2 top editor is limited from the current CO2 bottom up to 25, replacing the
        /// designer maximum of 40 each time the editor opens.
        /// </summary>
        private void CO2Top_ShowingEditor(object sender, DevExpress.XtraBars.ItemCancelEventArgs e)
        {
            repositoryItemSpinCo2Top.MinValue = System.Convert.ToDecimal(Co2Bottom.EditValue);
            repositoryItemSpinCo2Top.MaxValue = 25;
        }

        /// <summary>
        /// Limits the CO2 bottom editor from 0 up to the current CO2 top value.
        /// </summary>
        private void CO2Bottom_ShowingEditor(object sender, DevExpress.XtraBars.ItemCancelEventArgs e)
        {
            repositoryItemSpinCo2Bottom.MaxValue = System.Convert.ToDecimal(CO2Top.EditValue);
            repositoryItemSpinCo2Bottom.MinValue = 0;
        }

        /// <summary>
        /// The status bar OK button just closes the form.
        /// </summary>
        private void barLargeButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the DO graph for the current pond. Logging ponds load DownLoad from their file;
        /// others read the chosen number of days over the link. Then GraphView is filled and shown
        /// modally.
        /// </summary>
        private void ViewDoGraph_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // The Days combo starts at "1" and offers 2, 7 and 32; its text is converted to a day
            // count.
            int Days = System.Convert.ToInt32(AerGraphDays.EditValue);

            bool logging;
            string pondName = "";
            lock (MP.Datalock[CurrentID])
            {
                logging = MP.PondConfig.Pond[CurrentID].Logging;
                pondName = MP.PondConfig.Pond[CurrentID].Name;
            }
            if (logging)
            {
                // For logging ponds a missing file only produces a message; the graph still opens
                // with whatever DownLoad already holds.
                if (!MP.LogProcess.LoadDownLoadFromFile(CurrentID, ref DownLoad))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(" No log file found for " + pondName + ".");
                }
            }
            else
            {
                // On a failed read the cursor and guard are reset before the message, and no graph
                // is shown.
                if (!LoadPondGraph(CurrentID, Days))
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    ItemClicked = false;
                    DevExpress.XtraEditors.XtraMessageBox.Show(pondName + " did not respond to log request.");
                    return;
                }
            }

            GraphView.LoadData(CurrentID, Days, DownLoad);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            GraphView.ShowDialog();
            ItemClicked = false;
        }
        /// <summary>
        /// Opens the DO graph for pond id with a given day count. Harvest-buoy ponds must have a
        /// log file or the call ends. Logging ponds fall back to a radio read if the user agrees.
        /// All other ponds read over the link.
        /// </summary>
        public void LoadQuarozaExt(int id, int days)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            bool logging;
            string pondName = "";
            lock (MP.Datalock[id])
            {
                logging = MP.PondConfig.Pond[id].Logging;
                pondName = MP.PondConfig.Pond[id].Name;
            }

            // HarvestBuoy is tested before Logging, so a harvest-buoy pond never offers the radio
            // fallback.
            if (MP.PondConfig.Pond[id].HarvestBuoy)
            {
                if (!MP.LogProcess.LoadDownLoadFromFile(id, ref DownLoad))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(" No log file found for " + pondName);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    ItemClicked = false;
                    return;
                }
            }
            else if (logging)
            {
                if (!MP.LogProcess.LoadDownLoadFromFile(id, ref DownLoad))
                {
                    // Answering No ends the call without showing the graph.
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(" No log file found for " + pondName + ".\r\nLoad this time using wireless?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (!LoadPondGraph(id, days))
                        {
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                            ItemClicked = false;
                            DevExpress.XtraEditors.XtraMessageBox.Show(pondName + " did not respond to log request.");
                            return;
                        }
                    }
                    else
                    {
                        ItemClicked = false;
                        return;
                    }
                }
            }
            else
            {
                if (!LoadPondGraph(id, days))
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    ItemClicked = false;
                    DevExpress.XtraEditors.XtraMessageBox.Show(pondName + " did not respond to log request.");
                    return;
                }
            }
            // Reached only when DownLoad was loaded from a file or a radio read succeeded.
            GraphView.LoadData(id, days, DownLoad);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            GraphView.ShowDialog();
            ItemClicked = false;
        }
        /// <summary>
        /// Amps counterpart of ViewDoGraph_ItemClick: logging ponds use the file, other ponds read
        /// AmpLog over the link, then AmpsGraphView is filled and shown modally.
        /// </summary>
        private void ViewAmpsGraph_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            int Days = System.Convert.ToInt32(AerGraphDays.EditValue);

            bool logging;
            string pondName = "";
            lock (MP.Datalock[CurrentID])
            {
                logging = MP.PondConfig.Pond[CurrentID].Logging;
                pondName = MP.PondConfig.Pond[CurrentID].Name;
            }

            if (logging)
            {
                if (!MP.LogProcess.LoadDownLoadFromFile(CurrentID, ref DownLoad))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(" No log file found for " + pondName + ".");
                }
            }
            else
            {

                if (!LoadAmpsGraph(CurrentID, Days))
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    ItemClicked = false;
                    DevExpress.XtraEditors.XtraMessageBox.Show(pondName + " did not respond to log request.");
                    return;
                }
            }
                AmpsGraphView.LoadData(CurrentID, Days, DownLoad);
                this.Cursor = System.Windows.Forms.Cursors.Default;
                AmpsGraphView.ShowDialog();
            ItemClicked = false;
        }

        /// <summary>
        /// Reads 8 days of amps and then 8 days of DO (8 × 96 = 768 records each) into DownLoad,
        /// then has MP.LogProcess write DownLoad to the pond's log file. Either failed read stops
        /// before anything is written.
        /// </summary>
        private void QuarozaUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            string pondName = "";
            lock (MP.Datalock[CurrentID])
            {
                pondName = MP.PondConfig.Pond[CurrentID].Name;
            }

            if (!LoadAmpsGraph(CurrentID, 8))
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                ItemClicked = false;
                DevExpress.XtraEditors.XtraMessageBox.Show(pondName + " did not respond to amps log request.");
                return;
            }
            if (!LoadPondGraph(CurrentID, 8))
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                ItemClicked = false;
                DevExpress.XtraEditors.XtraMessageBox.Show(pondName + " did not respond to log request.");
                return;
            }

            // The result message reports whether the file write succeeded.
            if (MP.LogProcess.LoadFileFromDownload(CurrentID, DownLoad))
                DevExpress.XtraEditors.XtraMessageBox.Show(pondName + " has been logged to file.");
            else
                DevExpress.XtraEditors.XtraMessageBox.Show(pondName + " could not write to file.");
            this.Cursor = System.Windows.Forms.Cursors.Default;
            ItemClicked = false;
        }
        
        /// <summary>
        /// Sets the unit's clock: fills QuarozaTime with the current UTC time plus 750 ms, the
        /// UTC_OFFSET hours and the local daylight flag, then writes it with Write26x0. Only a
        /// failure produces a message.
        /// </summary>
        private void SyncTimeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ItemClicked)
                return;
            ItemClicked = true;
            QuarozaTime.SetUtcTime(System.DateTime.UtcNow.AddMilliseconds(750), UTC_OFFSET(), System.DateTime.Now.IsDaylightSavingTime());
            Wireless.WriteInfo Result = MP.CommsProcess.Write26x0<ZALNENO.GmtTimeSet>(CurrentID, QuarozaTime);
            if (!Result.Result)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(Result.Info);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            ItemClicked = false;
        }

        /// <summary>
        /// Clicking the status group only sounds a beep.
        /// </summary>
        private void StatusGroup_Click(object sender, EventArgs e)
        {
            Microsoft.VisualBasic.Interaction.Beep();
        }

        /// <summary>
        /// Opens the help popup near the form's top right. Example: form at (25, 25) with width 992
        /// gives (25 + 992 − 165, 25 + 65) = (852, 90).
        /// </summary>
        private void Help_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Point WorkingPoint;
            WorkingPoint = this.Location;
            WorkingPoint.X += this.Width - 165;
            WorkingPoint.Y += 65;
            HelpMenu.ShowPopup(WorkingPoint);
        }

        private void R_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A new BuoyView for buoy index 0 of the current pond is shown only if its data loads, and
        /// is disposed in either case.
        /// </summary>
        private void barBuoy1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BuoyView View = new BuoyView(MP);
            if (View.GetInformation(CurrentID, 0))
            {
                View.ShowDialog();
            }
            View.Dispose();
        }

        /// <summary>
        /// Same as barBuoy1_ItemClick for buoy index 1.
        /// </summary>
        private void barBuoy2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BuoyView View = new BuoyView(MP);
            if (View.GetInformation(CurrentID, 1))
            {
                View.ShowDialog();
            }
            View.Dispose();
        }

        private void dOchart1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the Auto check state in the view config, but only for user changes; LoadData sets
        /// IsLoading while it sets the box itself.
        /// </summary>
        private void barCheckAutoTemp_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsLoading)
                return;

            lock (AwConfig.View.ThreadLock)
            {
                AwConfig.View.AutoRange = barCheckAutoTemp.Checked;
            }
        }

        /// <summary>
        /// A new AeratorLogView is created for CurrentID, shown only if its data loads, and
        /// disposed in either case.
        /// </summary>
        private void BarRunChart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Bring up the run chart for the currently active pond

            AeratorLogView View = new AeratorLogView(MP, CurrentID);
            if (View.GetInformation())
            {
                View.ShowDialog();
            }
            View.Dispose();
        }

        /// <summary>
        /// Public entry point for reading a pond; returns false with the reason in Error.
        /// </summary>
        public bool LoadPondData(int id, ref string Error)
        {
           return rxQuarozaData(id, ref Error);
        }

        /// <summary>
        /// Reads, in order: vital data, the status type that matches the firmware, the box time,
        /// the run reasons, and finally the log (file first, else one day over the link). The first
        /// failure returns false with that read's message in Error, so the later fields keep their
        /// old values.
        /// </summary>
        private bool rxQuarozaData(int id, ref string Error)
        {
            string pondName;
            // Only the name is taken under the lock; it is used in the missing-file message.
            lock (MP.Datalock[id])
            {
                pondName = MP.PondConfig.Pond[id].Name;
            }

            // Vital data is read first; if it fails nothing else is read.
            Wireless.WriteInfo Result = MP.CommsProcess.Read26x0<Vdata>(id, 0, 0);
            if (Result.Result)
            {
                VitalData = (Vdata)Result.data;
            }
            else
            {
                Error = Result.Info;
                return false;
            }
            byte doBoost = 0;
            // DO boost is taken from the radio config under its lock and is 0 when boosting is
            // off.
            lock (AwConfig.Radio.ThreadLock)
            {
                if (AwConfig.Radio.UseDoBoost)
                {
                    doBoost = (byte)AwConfig.Radio.DO_BOOST;
                }
                else
                {
                    doBoost = 0;
                }
            }

            // The status type is chosen by firmware. LoadQuarozaData repeats exactly this test to
            // decide which status object to take RSSI from, so the two tests must change together.
            if (MP.PondConfig.Pond[id].Is2630 && MP.My_info.Pond[id].firmware2630 >= FIRMWARE.MIN_2630_GEN2_API)
            {
                // For status reads the second argument carries doBoost, where log reads pass a
                // record count.
                Result = MP.CommsProcess.Read26x0<Gen2Status>(id, doBoost, 0);
            }
            else if (MP.My_info.Pond[id].FirmWare >= FIRMWARE.MIN_2620_SYNC_SUPPORT && MP.My_info.Pond[id].FirmWare < FIRMWARE.MAX_2620_FIRMWARE)
            {
                Result = MP.CommsProcess.Read26x0<ExtStatusV1>(id, doBoost, 0);
            }
            else
            {
                Result = MP.CommsProcess.Read26x0<ExtStatus>(id, doBoost, 0);
            }
            // The concrete type of the returned data decides which typed field is filled; Status
            // points at that same object.
            if (Result.Result)
            {
                if (Result.data is Gen2Status)
                {
                    BoxG2Status = (Gen2Status)Result.data;
                    Status = BoxG2Status;
                }

                else if (Result.data is ExtStatusV1)
                {
                    BoxStatusV1 = (ExtStatusV1)Result.data;
                    Status = BoxStatusV1;
                }
                else
                {
                    BoxStatus = (ExtStatus)Result.data;
                    Status = BoxStatus;
                }
            }
            else
            {
                Error = Result.Info;
                return false;
            }

            // The box time read; QuarozaTime keeps the returned object for display and for the
            // Sync Time write.
            Result = MP.CommsProcess.Read26x0<GmtTimeSet>(id, 0, 0);
            // The stamp is taken after the time read returns and before its result is checked.
            // LoadQuarozaData compares the box time against this moment.
            MontitorTimeLoaded = System.DateTime.Now;
            if (Result.Result)
            {
                QuarozaTime = (GmtTimeSet)Result.data;
            }
            else
            {
                Error = Result.Info;
                return false;
            }

            if (!Result.Result)
            {
                Error = Result.Info;
                return false;
            }

            // Run-reason flags used by BuildArqInfo for running aerators.
            Result = MP.CommsProcess.Read26x0<ArqInfo>(id, 0, 0);
            if (Result.Result)
            {
                ArqInfo = (ArqInfo)Result.data;
            }
            else
            {
                Error = Result.Info;
                return false;
            }

            // With no log file, a message is shown and one day (96 records) is read over the link
            // instead. Failure of that read fails the whole refresh.
            if (!MP.LogProcess.LoadDownLoadFromFile(id, ref DownLoad))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(" No log file found for " + pondName + ".");
                Result = MP.CommsProcess.Read26x0<ZALNENO.Log>(id, 96, 0);
                if (Result.Result)
                {
                    syncRemoteLog(id, (ZALNENO.Log)Result.data, 96);
                }
                else
                {
                    Error = Result.Info;
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Merges DO log records into DownLoad by time slot: each record's time plus one minute
        /// picks the slot through UTLS.GetQuarozaSlotFromDate. The slot receives the 12 aerator on
        /// flags, both DO and temperature values, the UTC flag and the raw record time. Records
        /// that fall in the same slot overwrite each other. Any exception ends the merge silently,
        /// keeping the slots already written.
        /// </summary>
        private void syncRemoteLog(int pondIndex, Log log, int LogLength)
        {
            try
            {

                // Lock order is Downloadlock first, then Datalock[pondIndex]. LoadQuarozaData nests
                // them the same way, so reversing the order in either place risks a deadlock
                // between the two paths.
                lock (MP.Downloadlock)
                {
                    // Switches DownLoad to read-log mode before any slot is written.
                    DownLoad.SetQuarozaReadLog();
                    lock (MP.Datalock[pondIndex])
                    {
                        int Slot;

                        // FirmWare 2055 and above sets GenTen; its record times go to the slot
                        // lookup as read, while older firmware converts them to universal time
                        // first.
                        bool GenTen = MP.My_info.Pond[pondIndex].FirmWare >= 2055;
                        for (int i = 0; i < LogLength; i++)
                        {
                            DateTime Temp;
                            // Sync local time for 2630
                            if (GenTen)
                            {
                                Temp = log.ReadTime(i);
                                Slot = UTLS.GetQuarozaSlotFromDate(Temp.AddMinutes((double)1));
                            }
                            else
                            {
                                Temp = log.ReadTime(i);
                                Temp = Temp.AddMinutes(1);
                                // ToUniversalTime treats the read time as local time unless its
                                // Kind says otherwise.
                                Slot = UTLS.GetQuarozaSlotFromDate(Temp.ToUniversalTime());
                            }
                            for (int j = 0; j < 12; j++)
                                DownLoad.Log[Slot].Aerator[j].ON = log.Aerator(i, j);

                            // Values are cast to ushort, so the slot keeps only the low 16 bits of
                            // each reading.
                            DownLoad.Log[Slot].DO[0].Value = (ushort)log.Oxgyen(i, 0);
                            DownLoad.Log[Slot].DO[1].Value = (ushort)log.Oxgyen(i, 1);
                            DownLoad.Log[Slot].WT[0].Value = (ushort)log.Temp(i, 0);
                            DownLoad.Log[Slot].WT[1].Value = (ushort)log.Temp(i, 1);
                            // Records which path chose the slot, so later users know whether the
                            // slot time came from a GenTen record.
                            DownLoad.Log[Slot].UTC = GenTen;
                            // The stored time is the record time as read, without the extra minute
                            // used for the slot lookup.
                            DownLoad.Log[Slot].TimeDate = log.ReadTime(i);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Merges amps log records into DownLoad, using the same slot rule as the DO overload but
        /// with no firmware or universal-time branch. Aerator, test and cal amps are multiplied by
        /// 10, for example 23 → 230. Lock order and silent exception handling match the DO
        /// overload.
        /// </summary>
        private void syncRemoteLog(int pondIndex, AmpLog log, int LogLength)
        {
            try
            {

                lock (MP.Downloadlock)
                {
                    DownLoad.SetQuarozaReadLog();
                    lock (MP.Datalock[pondIndex])
                    {
                        
                        int Slot;
                        for (int i = 0; i < LogLength; i++)
                        {
                            Slot = UTLS.GetQuarozaSlotFromDate(log.ReadTime(i).AddMinutes(1));

                            // All 12 aerator amp channels of the slot are replaced, including
                            // those of disabled aerators.
                            for (int j = 0; j < 12; j++)
                                DownLoad.Log[Slot].Aerator[j].Amps = log.AeratorAmps(i, j) * 10;

                            DownLoad.Log[Slot].BT[0].Amps = log.TestAmps(i, 0) * 10;
                            DownLoad.Log[Slot].BT[1].Amps = log.TestAmps(i, 1) * 10;
                            DownLoad.Log[Slot].BC[0].Amps = log.CalAmps(i, 0) * 10;
                            DownLoad.Log[Slot].BC[1].Amps = log.CalAmps(i, 1) * 10;
                            DownLoad.Log[Slot].TimeDate = log.ReadTime(i);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Disposes the designer component container; the reused child dialogs created in the
        /// constructor are not in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the bars, menus, range editors, indicator panels, table layouts
        /// and the chart with its starting colours and ranges. Many of these values are replaced at
        /// run time: LoadQuarozaData resets the chart ranges, names and visibilities, the
        /// constructor resets the minimum size, and "Update from Monitor" starts hidden until a
        /// logging pond is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PondHome));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.DoChart1 = new Quaroza.DOchart();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.RangeTop = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinTop = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.RangeBottom = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinBottom = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barStaticItem5 = new DevExpress.XtraBars.BarStaticItem();
            this.TempTop = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.TempBottom = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barCheckAutoTemp = new DevExpress.XtraBars.BarCheckItem();
            this.Co2Label = new DevExpress.XtraBars.BarStaticItem();
            this.CO2Top = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinCo2Top = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.Co2Bottom = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinCo2Bottom = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barAlerts = new DevExpress.XtraBars.BarButtonItem();
            this.barAlarms = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemBuoy = new DevExpress.XtraBars.BarSubItem();
            this.barBuoy1 = new DevExpress.XtraBars.BarButtonItem();
            this.barBuoy2 = new DevExpress.XtraBars.BarButtonItem();
            this.barQuarozaGraphs = new DevExpress.XtraBars.BarSubItem();
            this.AerGraphDays = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.ViewDoGraph = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.ViewAmpsGraph = new DevExpress.XtraBars.BarButtonItem();
            this.QuarozaUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.barSetpoints = new DevExpress.XtraBars.BarButtonItem();
            this.barAerators = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barTimers = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barResets = new DevExpress.XtraBars.BarButtonItem();
            this.barRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.BoxTime = new DevExpress.XtraBars.BarStaticItem();
            this.SyncTimeButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barEditItem3 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.Amps24Button = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.Ampslettering = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItem4 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barListItem1 = new DevExpress.XtraBars.BarListItem();
            this.barEditItem5 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem6 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.barEditItem7 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.barEditItem8 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.barEditItem9 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.Information = new DevExpress.XtraBars.BarSubItem();
            this.barHelpAutoRange = new DevExpress.XtraBars.BarButtonItem();
            this.barHelpAlerts = new DevExpress.XtraBars.BarButtonItem();
            this.barHelpAlarms = new DevExpress.XtraBars.BarButtonItem();
            this.BarHelpGraphs = new DevExpress.XtraBars.BarButtonItem();
            this.barHelpSetpoints = new DevExpress.XtraBars.BarButtonItem();
            this.barHelpMaint = new DevExpress.XtraBars.BarButtonItem();
            this.barHelpTimers = new DevExpress.XtraBars.BarButtonItem();
            this.barHelpSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barHelpResets = new DevExpress.XtraBars.BarButtonItem();
            this.MenuItemsHelp = new DevExpress.XtraBars.BarButtonItem();
            this.ThisScreenHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem10 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPopupContainerEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.barEditItem11 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem13 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemDays = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.HelpMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barEditItem12 = new DevExpress.XtraBars.BarEditItem();
            this.systemIndicator1 = new Quaroza.SystemIndicator();
            this.buoyInfoDisplay1 = new Quaroza.BuoyInfoDisplay();
            this.buoyInfoDisplay2 = new Quaroza.BuoyInfoDisplay();
            this.aeratorDisplay1 = new Quaroza.AeratorDisplay();
            this.pondHistory1 = new Quaroza.PondHistory();
            this.tableLayoutPanelMaster = new Quaroza.MyTableLayout();
            this.aeratorDisplay2 = new Quaroza.AeratorDisplay();
            this.tableLayoutPanelLeft = new Quaroza.MyTableLayout();
            this.tableLayoutPanelRight = new Quaroza.MyTableLayout();
            this.pondHistory2 = new Quaroza.PondHistory();
            this.Chartpanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinCo2Top)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinCo2Bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).BeginInit();
            this.tableLayoutPanelMaster.SuspendLayout();
            this.tableLayoutPanelLeft.SuspendLayout();
            this.tableLayoutPanelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Chartpanel)).BeginInit();
            this.Chartpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DoChart1
            // 
            this.DoChart1.AerationGradientBottom = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(154)))), ((int)(((byte)(0)))));
            this.DoChart1.AerationGradientTop = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(217)))), ((int)(((byte)(0)))));
            this.DoChart1.AerationOutline = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(0)))));
            this.DoChart1.QuarozaDisplay = false;
            this.DoChart1.AerEnables = new bool[] {
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false};
            this.DoChart1.AerNames = new string[] {
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null};
            this.DoChart1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.DoChart1.Buoy1 = "Fish cell";
            this.DoChart1.Buoy2 = "Waste cell";
            this.DoChart1.Co2 = false;
            this.DoChart1.Co2Bottom = 0;
            this.DoChart1.Co2Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58)))));
            this.DoChart1.Co2Top = 10;
            this.DoChart1.DarkHatch = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.DoChart1.DayMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.DoChart1.Do1Color = System.Drawing.Color.Black;
            this.DoChart1.Do2Color = System.Drawing.Color.CornflowerBlue;
            this.DoChart1.DoBottom = 0;
            this.DoChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DoChart1.DoLineWidth = 3;
            this.DoChart1.DoTop = 16;
            this.DoChart1.LightHatch = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.DoChart1.Location = new System.Drawing.Point(2, 2);
            this.DoChart1.MaxZoom = 192;
            this.DoChart1.MinZoom = 48;
            this.DoChart1.Name = "DoChart1";
            this.DoChart1.PenOffChartColor = System.Drawing.Color.Red;
            this.DoChart1.Period_1_color = System.Drawing.Color.Empty;
            this.DoChart1.Period_2_color = System.Drawing.Color.Empty;
            this.DoChart1.Period_3_color = System.Drawing.Color.Empty;
            this.DoChart1.Period_4_color = System.Drawing.Color.Empty;
            this.DoChart1.PressureColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(200)))));
            this.DoChart1.showPressure = false;
            this.DoChart1.showSolar = false;
            this.DoChart1.showVoltage = false;
            this.DoChart1.Size = new System.Drawing.Size(610, 438);
            this.DoChart1.solarColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(50)))));
            this.DoChart1.TabIndex = 0;
            this.DoChart1.Temp1Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(76)))), ((int)(((byte)(27)))));
            this.DoChart1.Temp2Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58)))));
            this.DoChart1.TempBottom = 70;
            this.DoChart1.TempLineWidth = 2;
            this.DoChart1.TempTop = 90;
            this.DoChart1.TextColor = System.Drawing.Color.Black;
            this.DoChart1.TickMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.DoChart1.TimeRange = 96;
            this.DoChart1.TimeStart = 0;
            this.DoChart1.UseBuoy2 = true;
            this.DoChart1.VerticalLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.DoChart1.voltsColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(50)))), ((int)(((byte)(220)))));
            this.DoChart1.Load += new System.EventHandler(this.dOchart1_Load);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar1});
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Help", new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33"))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barAlerts,
            this.barAlarms,
            this.barQuarozaGraphs,
            this.barSetpoints,
            this.barTimers,
            this.barResets,
            this.barRefresh,
            this.barButtonSettings,
            this.barSubItem1,
            this.barEditItem1,
            this.barEditItem2,
            this.barEditItem3,
            this.barSubItem4,
            this.barCheckItem1,
            this.RangeTop,
            this.RangeBottom,
            this.barLargeButtonItem1,
            this.barStaticItem1,
            this.barStaticItem2,
            this.Amps24Button,
            this.barStaticItem3,
            this.Ampslettering,
            this.QuarozaUpdate,
            this.barEditItem4,
            this.barListItem1,
            this.barEditItem5,
            this.barEditItem6,
            this.barEditItem7,
            this.barEditItem8,
            this.barEditItem9,
            this.AerGraphDays,
            this.ViewDoGraph,
            this.ViewAmpsGraph,
            this.BoxTime,
            this.SyncTimeButton,
            this.barButtonItem9,
            this.Information,
            this.MenuItemsHelp,
            this.barHelpAutoRange,
            this.barHelpAlerts,
            this.barHelpAlarms,
            this.BarHelpGraphs,
            this.barHelpSetpoints,
            this.barHelpMaint,
            this.barHelpTimers,
            this.barHelpSettings,
            this.barHelpResets,
            this.ThisScreenHelp,
            this.barStaticItem4,
            this.barEditItem10,
            this.barEditItem11,
            this.barStaticItem5,
            this.TempTop,
            this.TempBottom,
            this.barLargeButtonItem2,
            this.Co2Label,
            this.CO2Top,
            this.Co2Bottom,
            this.barBuoy1,
            this.barBuoy2,
            this.barSubItemBuoy,
            this.barCheckAutoTemp,
            this.barButtonItem1,
            this.barAerators,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barEditItem13,
            this.barButtonItem4});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 115;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemSpinEdit1,
            this.repositoryItemSpinEdit2,
            this.repositoryItemCheckEdit2,
            this.repositoryItemSpinTop,
            this.repositoryItemSpinBottom,
            this.repositoryItemSpinEdit3,
            this.repositoryItemTextEdit1,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemSpinEdit4,
            this.repositoryItemButtonEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemDays,
            this.repositoryItemComboBox4,
            this.repositoryItemPopupContainerEdit2,
            this.repositoryItemTextEdit2,
            this.repositoryItemSpinEdit5,
            this.repositoryItemSpinEdit6,
            this.repositoryItemSpinCo2Top,
            this.repositoryItemSpinCo2Bottom,
            this.repositoryItemButtonEdit2});
            this.barManager1.ShowScreenTipsInToolbars = false;
            this.barManager1.ShowShortcutInScreenTips = false;
            this.barManager1.StatusBar = this.bar1;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barAlerts),
            new DevExpress.XtraBars.LinkPersistInfo(this.barAlarms),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemBuoy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barQuarozaGraphs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSetpoints),
            new DevExpress.XtraBars.LinkPersistInfo(this.barAerators),
            new DevExpress.XtraBars.LinkPersistInfo(this.barTimers),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.barResets),
            new DevExpress.XtraBars.LinkPersistInfo(this.barRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Chart range";
            this.barSubItem4.Id = 34;
            this.barSubItem4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItem4.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem4, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.RangeTop),
            new DevExpress.XtraBars.LinkPersistInfo(this.RangeBottom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem5, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.TempTop),
            new DevExpress.XtraBars.LinkPersistInfo(this.TempBottom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckAutoTemp),
            new DevExpress.XtraBars.LinkPersistInfo(this.Co2Label, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CO2Top),
            new DevExpress.XtraBars.LinkPersistInfo(this.Co2Bottom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem2, true)});
            this.barSubItem4.Name = "barSubItem4";
            this.barSubItem4.CloseUp += new System.EventHandler(this.barSubItem4_CloseUp);
            this.barSubItem4.Popup += new System.EventHandler(this.barSubItem4_Popup);
            // 
            // barStaticItem4
            // 
            this.barStaticItem4.Caption = "DO";
            this.barStaticItem4.Id = 93;
            this.barStaticItem4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.barStaticItem4.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // RangeTop
            // 
            this.RangeTop.Caption = "Top";
            this.RangeTop.Edit = this.repositoryItemSpinTop;
            this.RangeTop.EditValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.RangeTop.Id = 37;
            this.RangeTop.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.RangeTop.ItemAppearance.Normal.Options.UseFont = true;
            this.RangeTop.Name = "RangeTop";
            this.RangeTop.ShowingEditor += new DevExpress.XtraBars.ItemCancelEventHandler(this.RangeTop_ShowingEditor);
            // 
            // repositoryItemSpinTop
            // 
            this.repositoryItemSpinTop.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.repositoryItemSpinTop.Appearance.Options.UseFont = true;
            this.repositoryItemSpinTop.AutoHeight = false;
            this.repositoryItemSpinTop.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinTop.MaxValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.repositoryItemSpinTop.Name = "repositoryItemSpinTop";
            // 
            // RangeBottom
            // 
            this.RangeBottom.Caption = "Bottom";
            this.RangeBottom.Edit = this.repositoryItemSpinBottom;
            this.RangeBottom.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.RangeBottom.Id = 38;
            this.RangeBottom.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.RangeBottom.ItemAppearance.Normal.Options.UseFont = true;
            this.RangeBottom.Name = "RangeBottom";
            this.RangeBottom.ShowingEditor += new DevExpress.XtraBars.ItemCancelEventHandler(this.RangeBottom_ShowingEditor);
            // 
            // repositoryItemSpinBottom
            // 
            this.repositoryItemSpinBottom.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.repositoryItemSpinBottom.Appearance.Options.UseFont = true;
            this.repositoryItemSpinBottom.AutoHeight = false;
            this.repositoryItemSpinBottom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinBottom.MaxValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.repositoryItemSpinBottom.Name = "repositoryItemSpinBottom";
            // 
            // barStaticItem5
            // 
            this.barStaticItem5.Caption = "Temp";
            this.barStaticItem5.Id = 96;
            this.barStaticItem5.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.barStaticItem5.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem5.Name = "barStaticItem5";
            // 
            // TempTop
            // 
            this.TempTop.Caption = "Top";
            this.TempTop.Edit = this.repositoryItemSpinEdit5;
            this.TempTop.EditValue = "100";
            this.TempTop.Id = 97;
            this.TempTop.Name = "TempTop";
            // 
            // repositoryItemSpinEdit5
            // 
            this.repositoryItemSpinEdit5.AutoHeight = false;
            this.repositoryItemSpinEdit5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit5.Name = "repositoryItemSpinEdit5";
            // 
            // TempBottom
            // 
            this.TempBottom.Caption = "Bottom";
            this.TempBottom.Edit = this.repositoryItemSpinEdit6;
            this.TempBottom.EditValue = "0";
            this.TempBottom.Id = 98;
            this.TempBottom.Name = "TempBottom";
            // 
            // repositoryItemSpinEdit6
            // 
            this.repositoryItemSpinEdit6.AutoHeight = false;
            this.repositoryItemSpinEdit6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit6.Name = "repositoryItemSpinEdit6";
            // 
            // barCheckAutoTemp
            // 
            this.barCheckAutoTemp.Caption = "Auto";
            this.barCheckAutoTemp.Id = 108;
            this.barCheckAutoTemp.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barCheckAutoTemp.ItemAppearance.Normal.Options.UseFont = true;
            this.barCheckAutoTemp.Name = "barCheckAutoTemp";
            this.barCheckAutoTemp.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckAutoTemp_CheckedChanged);
            // 
            // Co2Label
            // 
            this.Co2Label.Caption = "Co2";
            this.Co2Label.Id = 100;
            this.Co2Label.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.Co2Label.ItemAppearance.Normal.Options.UseFont = true;
            this.Co2Label.Name = "Co2Label";
            // 
            // CO2Top
            // 
            this.CO2Top.Caption = "Top";
            this.CO2Top.Edit = this.repositoryItemSpinCo2Top;
            this.CO2Top.EditValue = "30";
            this.CO2Top.Id = 101;
            this.CO2Top.Name = "CO2Top";
            this.CO2Top.ShowingEditor += new DevExpress.XtraBars.ItemCancelEventHandler(this.CO2Top_ShowingEditor);
            // 
            // repositoryItemSpinCo2Top
            // 
            this.repositoryItemSpinCo2Top.AutoHeight = false;
            this.repositoryItemSpinCo2Top.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinCo2Top.MaxValue = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.repositoryItemSpinCo2Top.Name = "repositoryItemSpinCo2Top";
            // 
            // Co2Bottom
            // 
            this.Co2Bottom.Caption = "Bottom";
            this.Co2Bottom.Edit = this.repositoryItemSpinCo2Bottom;
            this.Co2Bottom.EditValue = "0";
            this.Co2Bottom.Id = 102;
            this.Co2Bottom.Name = "Co2Bottom";
            this.Co2Bottom.ShowingEditor += new DevExpress.XtraBars.ItemCancelEventHandler(this.CO2Bottom_ShowingEditor);
            // 
            // repositoryItemSpinCo2Bottom
            // 
            this.repositoryItemSpinCo2Bottom.AutoHeight = false;
            this.repositoryItemSpinCo2Bottom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinCo2Bottom.Name = "repositoryItemSpinCo2Bottom";
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barLargeButtonItem2.Caption = "OK";
            this.barLargeButtonItem2.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barLargeButtonItem2.Id = 99;
            this.barLargeButtonItem2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barLargeButtonItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barLargeButtonItem2.MinSize = new System.Drawing.Size(50, 0);
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            // 
            // barAlerts
            // 
            this.barAlerts.Caption = "Alerts";
            this.barAlerts.Id = 1;
            this.barAlerts.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barAlerts.ItemAppearance.Normal.Options.UseFont = true;
            this.barAlerts.Name = "barAlerts";
            this.barAlerts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAlerts_ItemClick);
            // 
            // barAlarms
            // 
            this.barAlarms.Caption = "Alarms";
            this.barAlarms.Id = 2;
            this.barAlarms.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barAlarms.ItemAppearance.Normal.Options.UseFont = true;
            this.barAlarms.Name = "barAlarms";
            this.barAlarms.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAlarms_ItemClick);
            // 
            // barSubItemBuoy
            // 
            this.barSubItemBuoy.Caption = "Buoy";
            this.barSubItemBuoy.Id = 107;
            this.barSubItemBuoy.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSubItemBuoy.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItemBuoy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBuoy1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBuoy2)});
            this.barSubItemBuoy.Name = "barSubItemBuoy";
            // 
            // barBuoy1
            // 
            this.barBuoy1.Caption = "Buoy 1";
            this.barBuoy1.Id = 105;
            this.barBuoy1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barBuoy1.ItemAppearance.Normal.Options.UseFont = true;
            this.barBuoy1.Name = "barBuoy1";
            this.barBuoy1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBuoy1_ItemClick);
            // 
            // barBuoy2
            // 
            this.barBuoy2.Caption = "Buoy 2";
            this.barBuoy2.Id = 106;
            this.barBuoy2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barBuoy2.ItemAppearance.Normal.Options.UseFont = true;
            this.barBuoy2.Name = "barBuoy2";
            this.barBuoy2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBuoy2_ItemClick);
            // 
            // barQuarozaGraphs
            // 
            this.barQuarozaGraphs.Caption = "Graphs";
            this.barQuarozaGraphs.Id = 4;
            this.barQuarozaGraphs.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barQuarozaGraphs.ItemAppearance.Normal.Options.UseFont = true;
            this.barQuarozaGraphs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.AerGraphDays),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewDoGraph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewAmpsGraph),
            new DevExpress.XtraBars.LinkPersistInfo(this.QuarozaUpdate, true)});
            this.barQuarozaGraphs.Name = "barQuarozaGraphs";
            // 
            // AerGraphDays
            // 
            this.AerGraphDays.AutoHideEdit = false;
            this.AerGraphDays.Caption = "Days";
            this.AerGraphDays.Edit = this.repositoryItemComboBox2;
            this.AerGraphDays.EditValue = "1";
            this.AerGraphDays.Id = 68;
            this.AerGraphDays.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.AerGraphDays.ItemAppearance.Normal.Options.UseFont = true;
            this.AerGraphDays.Name = "AerGraphDays";
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Items.AddRange(new object[] {
            "2",
            "7",
            "32"});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "DO";
            this.barStaticItem2.Id = 43;
            this.barStaticItem2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.barStaticItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem2.Name = "barStaticItem2";
            // 
            // ViewDoGraph
            // 
            this.ViewDoGraph.Caption = "View graph";
            this.ViewDoGraph.Id = 69;
            this.ViewDoGraph.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ViewDoGraph.ItemAppearance.Normal.Options.UseFont = true;
            this.ViewDoGraph.Name = "ViewDoGraph";
            this.ViewDoGraph.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewDoGraph_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "Amps";
            this.barStaticItem1.Id = 42;
            this.barStaticItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.barStaticItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // ViewAmpsGraph
            // 
            this.ViewAmpsGraph.Caption = "View graph";
            this.ViewAmpsGraph.Id = 70;
            this.ViewAmpsGraph.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ViewAmpsGraph.ItemAppearance.Normal.Options.UseFont = true;
            this.ViewAmpsGraph.Name = "ViewAmpsGraph";
            this.ViewAmpsGraph.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewAmpsGraph_ItemClick);
            // 
            // QuarozaUpdate
            // 
            this.QuarozaUpdate.Caption = "Update from Monitor";
            this.QuarozaUpdate.Id = 59;
            this.QuarozaUpdate.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.QuarozaUpdate.ItemAppearance.Normal.Options.UseFont = true;
            this.QuarozaUpdate.Name = "QuarozaUpdate";
            this.QuarozaUpdate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.QuarozaUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.QuarozaUpdate_ItemClick);
            // 
            // barSetpoints
            // 
            this.barSetpoints.Caption = "Setpoints";
            this.barSetpoints.Id = 5;
            this.barSetpoints.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barSetpoints.ItemAppearance.Normal.Options.UseFont = true;
            this.barSetpoints.Name = "barSetpoints";
            this.barSetpoints.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.setpointsToolStripMenuItem_Click);
            // 
            // barAerators
            // 
            this.barAerators.Caption = "Aerators";
            this.barAerators.Id = 110;
            this.barAerators.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barAerators.ItemAppearance.Normal.Options.UseFont = true;
            this.barAerators.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.barAerators.Name = "barAerators";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Maintenance";
            this.barButtonItem2.Id = 111;
            this.barButtonItem2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.aeratorsToolStripMenuItem_Click);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Run charts";
            this.barButtonItem3.Id = 112;
            this.barButtonItem3.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barButtonItem3.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarRunChart_ItemClick);
            // 
            // barTimers
            // 
            this.barTimers.Caption = "Timers";
            this.barTimers.Id = 7;
            this.barTimers.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barTimers.ItemAppearance.Normal.Options.UseFont = true;
            this.barTimers.Name = "barTimers";
            this.barTimers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.timersToolStripMenuItem_Click);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Mixing";
            this.barButtonItem4.Id = 114;
            this.barButtonItem4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonItem4.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mixersToolStripMenuItem_Click);
            // 
            // barButtonSettings
            // 
            this.barButtonSettings.Caption = "Settings";
            this.barButtonSettings.Id = 29;
            this.barButtonSettings.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barButtonSettings.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonSettings.Name = "barButtonSettings";
            this.barButtonSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSettings_ItemClick);
            // 
            // barResets
            // 
            this.barResets.Caption = "Resets";
            this.barResets.Id = 9;
            this.barResets.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barResets.ItemAppearance.Normal.Options.UseFont = true;
            this.barResets.Name = "barResets";
            this.barResets.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.breakersToolStripMenuItem_Click);
            // 
            // barRefresh
            // 
            this.barRefresh.Caption = "Refresh";
            this.barRefresh.Id = 10;
            this.barRefresh.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barRefresh.ItemAppearance.Normal.Options.UseFont = true;
            this.barRefresh.Name = "barRefresh";
            this.barRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Far;
            this.barButtonItem9.Caption = "?";
            this.barButtonItem9.Id = 78;
            this.barButtonItem9.ImageOptions.Image = global::Quaroza.Properties.Resources.Question;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Help_ItemClick);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 3";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BoxTime),
            new DevExpress.XtraBars.LinkPersistInfo(this.SyncTimeButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 3";
            // 
            // BoxTime
            // 
            this.BoxTime.Caption = "10:10pm";
            this.BoxTime.Id = 75;
            this.BoxTime.Name = "BoxTime";
            // 
            // SyncTimeButton
            // 
            this.SyncTimeButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.SyncTimeButton.Caption = "Sync Time";
            this.SyncTimeButton.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.SyncTimeButton.Id = 77;
            this.SyncTimeButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.SyncTimeButton.ItemAppearance.Normal.Options.UseFont = true;
            this.SyncTimeButton.MinSize = new System.Drawing.Size(100, 0);
            this.SyncTimeButton.Name = "SyncTimeButton";
            this.SyncTimeButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.SyncTimeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SyncTimeButton_ItemClick);
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Far;
            this.barLargeButtonItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barLargeButtonItem1.Caption = "OK";
            this.barLargeButtonItem1.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barLargeButtonItem1.Id = 40;
            this.barLargeButtonItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.barLargeButtonItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barLargeButtonItem1.MinSize = new System.Drawing.Size(100, 0);
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barLargeButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlTop.Size = new System.Drawing.Size(992, 26);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 565);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlBottom.Size = new System.Drawing.Size(992, 29);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 539);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(992, 26);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 539);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Autorange";
            this.barSubItem1.Id = 30;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem3)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "On";
            this.barEditItem1.Edit = this.repositoryItemCheckEdit1;
            this.barEditItem1.Id = 31;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // barEditItem2
            // 
            this.barEditItem2.Caption = "Bottom";
            this.barEditItem2.Edit = this.repositoryItemSpinEdit1;
            this.barEditItem2.Id = 32;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // barEditItem3
            // 
            this.barEditItem3.Caption = "Top";
            this.barEditItem3.Edit = this.repositoryItemSpinEdit2;
            this.barEditItem3.Id = 33;
            this.barEditItem3.Name = "barEditItem3";
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit2.MaxValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "Enabled";
            this.barCheckItem1.Id = 35;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // Amps24Button
            // 
            this.Amps24Button.Caption = "24 Hours";
            this.Amps24Button.Id = 44;
            this.Amps24Button.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Amps24Button.ItemAppearance.Normal.Options.UseFont = true;
            this.Amps24Button.Name = "Amps24Button";
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Caption = "DO";
            this.barStaticItem3.Id = 51;
            this.barStaticItem3.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.barStaticItem3.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem3.Name = "barStaticItem3";
            // 
            // Ampslettering
            // 
            this.Ampslettering.Caption = "Amps";
            this.Ampslettering.Id = 52;
            this.Ampslettering.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.Ampslettering.ItemAppearance.Normal.Options.UseFont = true;
            this.Ampslettering.Name = "Ampslettering";
            this.Ampslettering.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barEditItem4
            // 
            this.barEditItem4.Caption = "barEditItem4";
            this.barEditItem4.Edit = this.repositoryItemSpinEdit3;
            this.barEditItem4.Id = 60;
            this.barEditItem4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barEditItem4.ItemAppearance.Normal.Options.UseFont = true;
            this.barEditItem4.Name = "barEditItem4";
            // 
            // repositoryItemSpinEdit3
            // 
            this.repositoryItemSpinEdit3.AutoHeight = false;
            this.repositoryItemSpinEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
            // 
            // barListItem1
            // 
            this.barListItem1.Caption = "barListItem1";
            this.barListItem1.Id = 61;
            this.barListItem1.Name = "barListItem1";
            // 
            // barEditItem5
            // 
            this.barEditItem5.Caption = "barEditItem5";
            this.barEditItem5.Edit = this.repositoryItemTextEdit1;
            this.barEditItem5.Id = 62;
            this.barEditItem5.Name = "barEditItem5";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barEditItem6
            // 
            this.barEditItem6.Caption = "barEditItem6";
            this.barEditItem6.Edit = this.repositoryItemLookUpEdit1;
            this.barEditItem6.Id = 63;
            this.barEditItem6.Name = "barEditItem6";
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // barEditItem7
            // 
            this.barEditItem7.Caption = "barEditItem7";
            this.barEditItem7.Edit = this.repositoryItemPopupContainerEdit1;
            this.barEditItem7.Id = 64;
            this.barEditItem7.Name = "barEditItem7";
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            // 
            // barEditItem8
            // 
            this.barEditItem8.Caption = "Days";
            this.barEditItem8.Edit = this.repositoryItemSpinEdit4;
            this.barEditItem8.Id = 65;
            this.barEditItem8.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.barEditItem8.ItemAppearance.Normal.Options.UseFont = true;
            this.barEditItem8.Name = "barEditItem8";
            // 
            // repositoryItemSpinEdit4
            // 
            this.repositoryItemSpinEdit4.AutoHeight = false;
            this.repositoryItemSpinEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit4.Name = "repositoryItemSpinEdit4";
            // 
            // barEditItem9
            // 
            this.barEditItem9.Caption = "barEditItem9";
            this.barEditItem9.Edit = this.repositoryItemButtonEdit1;
            this.barEditItem9.Id = 66;
            this.barEditItem9.Name = "barEditItem9";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // Information
            // 
            this.Information.Caption = "Information items";
            this.Information.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.Information.Id = 81;
            this.Information.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpAutoRange),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpAlerts),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpAlarms),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarHelpGraphs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpSetpoints),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpMaint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpTimers),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpResets)});
            this.Information.Name = "Information";
            // 
            // barHelpAutoRange
            // 
            this.barHelpAutoRange.Caption = "Autorange";
            this.barHelpAutoRange.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.barHelpAutoRange.Id = 83;
            this.barHelpAutoRange.Name = "barHelpAutoRange";
            // 
            // barHelpAlerts
            // 
            this.barHelpAlerts.Caption = "Alerts";
            this.barHelpAlerts.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.barHelpAlerts.Id = 84;
            this.barHelpAlerts.Name = "barHelpAlerts";
            // 
            // barHelpAlarms
            // 
            this.barHelpAlarms.Caption = "Alarms";
            this.barHelpAlarms.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.barHelpAlarms.Id = 85;
            this.barHelpAlarms.Name = "barHelpAlarms";
            // 
            // BarHelpGraphs
            // 
            this.BarHelpGraphs.Caption = "Graphs";
            this.BarHelpGraphs.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.BarHelpGraphs.Id = 86;
            this.BarHelpGraphs.Name = "BarHelpGraphs";
            // 
            // barHelpSetpoints
            // 
            this.barHelpSetpoints.Caption = "Setpoints";
            this.barHelpSetpoints.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.barHelpSetpoints.Id = 87;
            this.barHelpSetpoints.Name = "barHelpSetpoints";
            // 
            // barHelpMaint
            // 
            this.barHelpMaint.Caption = "Maintenance";
            this.barHelpMaint.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.barHelpMaint.Id = 88;
            this.barHelpMaint.Name = "barHelpMaint";
            // 
            // barHelpTimers
            // 
            this.barHelpTimers.Caption = "Timers";
            this.barHelpTimers.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.barHelpTimers.Id = 89;
            this.barHelpTimers.Name = "barHelpTimers";
            // 
            // barHelpSettings
            // 
            this.barHelpSettings.Caption = "Settings";
            this.barHelpSettings.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.barHelpSettings.Id = 90;
            this.barHelpSettings.Name = "barHelpSettings";
            // 
            // barHelpResets
            // 
            this.barHelpResets.Caption = "Resets";
            this.barHelpResets.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.barHelpResets.Id = 91;
            this.barHelpResets.Name = "barHelpResets";
            // 
            // MenuItemsHelp
            // 
            this.MenuItemsHelp.Caption = "Menu items";
            this.MenuItemsHelp.CategoryGuid = new System.Guid("62cc7cbd-217b-456d-a6d3-4c9c048def33");
            this.MenuItemsHelp.Id = 82;
            this.MenuItemsHelp.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.MenuItemsHelp.ItemAppearance.Normal.Options.UseFont = true;
            this.MenuItemsHelp.Name = "MenuItemsHelp";
            // 
            // ThisScreenHelp
            // 
            this.ThisScreenHelp.Caption = "This screen";
            this.ThisScreenHelp.Id = 92;
            this.ThisScreenHelp.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ThisScreenHelp.ItemAppearance.Normal.Options.UseFont = true;
            this.ThisScreenHelp.Name = "ThisScreenHelp";
            // 
            // barEditItem10
            // 
            this.barEditItem10.Caption = "barEditItem10";
            this.barEditItem10.Edit = this.repositoryItemPopupContainerEdit2;
            this.barEditItem10.Id = 94;
            this.barEditItem10.Name = "barEditItem10";
            // 
            // repositoryItemPopupContainerEdit2
            // 
            this.repositoryItemPopupContainerEdit2.AutoHeight = false;
            this.repositoryItemPopupContainerEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit2.Name = "repositoryItemPopupContainerEdit2";
            // 
            // barEditItem11
            // 
            this.barEditItem11.Caption = "barEditItem11";
            this.barEditItem11.Edit = this.repositoryItemTextEdit2;
            this.barEditItem11.Id = 95;
            this.barEditItem11.Name = "barEditItem11";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 109;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barEditItem13
            // 
            this.barEditItem13.Caption = "barEditItem13";
            this.barEditItem13.Edit = this.repositoryItemButtonEdit2;
            this.barEditItem13.Id = 113;
            this.barEditItem13.Name = "barEditItem13";
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "15 min",
            "Hour"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemDays
            // 
            this.repositoryItemDays.AutoHeight = false;
            this.repositoryItemDays.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDays.Items.AddRange(new object[] {
            "1",
            "8",
            "16",
            "32"});
            this.repositoryItemDays.Name = "repositoryItemDays";
            // 
            // repositoryItemComboBox4
            // 
            this.repositoryItemComboBox4.AutoHeight = false;
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox4.Items.AddRange(new object[] {
            "20 min",
            "Hour"});
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.AllowHotTrack = false;
            this.emptySpaceItem10.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem10.Location = new System.Drawing.Point(0, 30);
            this.emptySpaceItem10.Name = "emptySpaceItem6";
            this.emptySpaceItem10.Size = new System.Drawing.Size(108, 11);
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup6.Location = new System.Drawing.Point(100, 93);
            this.layoutControlGroup6.Name = "layoutControlGroup5";
            this.layoutControlGroup6.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup6.Size = new System.Drawing.Size(128, 82);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "AerWare_logo_border.PNG");
            // 
            // HelpMenu
            // 
            this.HelpMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ThisScreenHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuItemsHelp)});
            this.HelpMenu.Manager = this.barManager1;
            this.HelpMenu.MenuAppearance.MenuCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.HelpMenu.MenuAppearance.MenuCaption.Options.UseFont = true;
            this.HelpMenu.MenuCaption = "Help";
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.ShowCaption = true;
            // 
            // barEditItem12
            // 
            this.barEditItem12.Caption = "Top";
            this.barEditItem12.Edit = this.repositoryItemSpinEdit5;
            this.barEditItem12.EditValue = "100";
            this.barEditItem12.Id = 97;
            this.barEditItem12.Name = "barEditItem12";
            // 
            // systemIndicator1
            // 
            this.systemIndicator1.Battery = 1200;
            this.systemIndicator1.BatteryToolTip = "12.00";
            this.systemIndicator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemIndicator1.Location = new System.Drawing.Point(0, 0);
            this.systemIndicator1.Margin = new System.Windows.Forms.Padding(0);
            this.systemIndicator1.Name = "systemIndicator1";
            this.systemIndicator1.Padding = new System.Windows.Forms.Padding(3);
            this.systemIndicator1.RSSI = -100;
            this.systemIndicator1.Size = new System.Drawing.Size(122, 176);
            this.systemIndicator1.TabIndex = 49;
            // 
            // buoyInfoDisplay1
            // 
            this.buoyInfoDisplay1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buoyInfoDisplay1.Location = new System.Drawing.Point(0, 176);
            this.buoyInfoDisplay1.Margin = new System.Windows.Forms.Padding(0);
            this.buoyInfoDisplay1.Name = "buoyInfoDisplay1";
            this.buoyInfoDisplay1.NameText = "Buoy Name";
            this.buoyInfoDisplay1.NewTemperature = 756;
            this.buoyInfoDisplay1.OldTemperature = 726;
            this.buoyInfoDisplay1.Padding = new System.Windows.Forms.Padding(3);
            this.buoyInfoDisplay1.Size = new System.Drawing.Size(122, 176);
            this.buoyInfoDisplay1.TabIndex = 54;
            // 
            // buoyInfoDisplay2
            // 
            this.buoyInfoDisplay2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buoyInfoDisplay2.Location = new System.Drawing.Point(0, 352);
            this.buoyInfoDisplay2.Margin = new System.Windows.Forms.Padding(0);
            this.buoyInfoDisplay2.Name = "buoyInfoDisplay2";
            this.buoyInfoDisplay2.NameText = "Buoy Name";
            this.buoyInfoDisplay2.NewTemperature = 0;
            this.buoyInfoDisplay2.OldTemperature = 0;
            this.buoyInfoDisplay2.Padding = new System.Windows.Forms.Padding(3);
            this.buoyInfoDisplay2.Size = new System.Drawing.Size(122, 177);
            this.buoyInfoDisplay2.TabIndex = 55;
            // 
            // aeratorDisplay1
            // 
            this.aeratorDisplay1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aeratorDisplay1.Location = new System.Drawing.Point(127, 5);
            this.aeratorDisplay1.Margin = new System.Windows.Forms.Padding(0);
            this.aeratorDisplay1.Name = "aeratorDisplay1";
            this.aeratorDisplay1.Padding = new System.Windows.Forms.Padding(3);
            this.aeratorDisplay1.Size = new System.Drawing.Size(120, 529);
            this.aeratorDisplay1.TabIndex = 60;
            // 
            // pondHistory1
            // 
            this.pondHistory1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pondHistory1.Location = new System.Drawing.Point(0, 0);
            this.pondHistory1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.pondHistory1.Name = "pondHistory1";
            this.pondHistory1.NameText = "Buoy Name";
            this.pondHistory1.NewDoValue = 105;
            this.pondHistory1.OldDoValue = 111;
            this.pondHistory1.ShowIcon = false;
            this.pondHistory1.Size = new System.Drawing.Size(304, 75);
            this.pondHistory1.TabIndex = 65;
            // 
            // tableLayoutPanelMaster
            // 
            this.tableLayoutPanelMaster.ColumnCount = 4;
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMaster.Controls.Add(this.aeratorDisplay2, 2, 0);
            this.tableLayoutPanelMaster.Controls.Add(this.aeratorDisplay1, 1, 0);
            this.tableLayoutPanelMaster.Controls.Add(this.tableLayoutPanelLeft, 0, 0);
            this.tableLayoutPanelMaster.Controls.Add(this.tableLayoutPanelRight, 3, 0);
            this.tableLayoutPanelMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMaster.Location = new System.Drawing.Point(0, 26);
            this.tableLayoutPanelMaster.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMaster.Name = "tableLayoutPanelMaster";
            this.tableLayoutPanelMaster.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanelMaster.RowCount = 1;
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMaster.Size = new System.Drawing.Size(992, 539);
            this.tableLayoutPanelMaster.TabIndex = 70;
            // 
            // aeratorDisplay2
            // 
            this.aeratorDisplay2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aeratorDisplay2.Location = new System.Drawing.Point(247, 5);
            this.aeratorDisplay2.Margin = new System.Windows.Forms.Padding(0);
            this.aeratorDisplay2.Name = "aeratorDisplay2";
            this.aeratorDisplay2.Padding = new System.Windows.Forms.Padding(3);
            this.aeratorDisplay2.Size = new System.Drawing.Size(120, 529);
            this.aeratorDisplay2.TabIndex = 61;
            // 
            // tableLayoutPanelLeft
            // 
            this.tableLayoutPanelLeft.ColumnCount = 1;
            this.tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLeft.Controls.Add(this.systemIndicator1, 0, 0);
            this.tableLayoutPanelLeft.Controls.Add(this.buoyInfoDisplay1, 0, 1);
            this.tableLayoutPanelLeft.Controls.Add(this.buoyInfoDisplay2, 0, 2);
            this.tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeft.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeft.Name = "tableLayoutPanelLeft";
            this.tableLayoutPanelLeft.RowCount = 3;
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLeft.Size = new System.Drawing.Size(122, 529);
            this.tableLayoutPanelLeft.TabIndex = 62;
            // 
            // tableLayoutPanelRight
            // 
            this.tableLayoutPanelRight.ColumnCount = 2;
            this.tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelRight.Controls.Add(this.pondHistory2, 1, 0);
            this.tableLayoutPanelRight.Controls.Add(this.Chartpanel, 0, 1);
            this.tableLayoutPanelRight.Controls.Add(this.pondHistory1, 0, 0);
            this.tableLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRight.Location = new System.Drawing.Point(370, 8);
            this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
            this.tableLayoutPanelRight.RowCount = 2;
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRight.Size = new System.Drawing.Size(614, 523);
            this.tableLayoutPanelRight.TabIndex = 63;
            // 
            // pondHistory2
            // 
            this.pondHistory2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pondHistory2.Location = new System.Drawing.Point(310, 0);
            this.pondHistory2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pondHistory2.Name = "pondHistory2";
            this.pondHistory2.NameText = "Buoy Name";
            this.pondHistory2.NewDoValue = 105;
            this.pondHistory2.OldDoValue = 111;
            this.pondHistory2.ShowIcon = false;
            this.pondHistory2.Size = new System.Drawing.Size(304, 75);
            this.pondHistory2.TabIndex = 66;
            // 
            // Chartpanel
            // 
            this.tableLayoutPanelRight.SetColumnSpan(this.Chartpanel, 2);
            this.Chartpanel.Controls.Add(this.DoChart1);
            this.Chartpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Chartpanel.Location = new System.Drawing.Point(0, 81);
            this.Chartpanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Chartpanel.Name = "Chartpanel";
            this.Chartpanel.Size = new System.Drawing.Size(614, 442);
            this.Chartpanel.TabIndex = 0;
            // 
            // PondHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 594);
            this.Controls.Add(this.tableLayoutPanelMaster);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.IconOptions.Image = global::Quaroza.Properties.Resources.favicon;
            this.Location = new System.Drawing.Point(25, 25);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 599);
            this.Name = "PondHome";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Pond home screen";
            this.SizeChanged += new System.EventHandler(this.R_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinCo2Top)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinCo2Bottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).EndInit();
            this.tableLayoutPanelMaster.ResumeLayout(false);
            this.tableLayoutPanelLeft.ResumeLayout(false);
            this.tableLayoutPanelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Chartpanel)).EndInit();
            this.Chartpanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

       
    }
}
