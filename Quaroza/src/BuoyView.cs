/*
 * Shows one buoy's logs and live state for one pond and lets the user send test commands to it.
 * GetInformation, or GetInformationSilent when timer2 drives auto load, reads the cal and test
 * logs, a calibration log once per form, and a firmware-dependent status record over
 * MP.CommsProcess. It stores the buoy state in MP.My_info and hands the logs to LoadData, which
 * fills both charts and scales their axes. LoadData also enables timer1, whose once-a-second tick
 * copies the stored state into the BuoyState label. A caller must run GetInformation first,
 * because CurrentID and CurrentBuoy stay 0 until then and the buttons and timers use them.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ZALNENO;

namespace Quaroza
{
    public partial class BuoyView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Owner form supplying the per-pond locks, pond configuration, live pond info and the
        /// comms process that every read and write goes through.
        /// </summary>
        private Home     MP;
        /// <summary>
        /// Pond index set by each GetInformation call and reused by the timers and buttons.
        /// </summary>
        private int      CurrentID;
        /// <summary>
        /// Zero-based buoy index; every device request adds 1 to it, so buoy 0 is sent as 1.
        /// </summary>
        private int      CurrentBuoy;
        /// <summary>
        /// Stays true until a CalLog read succeeds, so a failed first read is retried on the next
        /// refresh.
        /// </summary>
        private Boolean  First = true;
        /// <summary>
        /// Read once per form; later refreshes keep this copy even when called with a different ID
        /// or Buoy.
        /// </summary>
        private CalLog   Box_CalLog;
        private BuoyLog  MyCalLog;
        private BuoyLog  MyTestLog;

        public BuoyView(Home mp)
        {
            this.InitializeComponent();
            MP = mp;
            // Runs one tick before the handlers are attached so the label is filled at once; with
            // CurrentID and CurrentBuoy still 0, it shows pond 0, buoy 0. Neither timer is enabled
            // here: timer1 starts in LoadData and timer2 starts from AutoLoadButton.
            this.timer1_Tick(this, new EventArgs());
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.timer2.Tick += new EventHandler(this.timer2_Tick);
        }

        /// <summary>
        /// Fires every 10000 ms while auto load is on and re-reads the current buoy without message
        /// boxes, so a failed read just leaves the last data on screen.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            GetInformationSilent(CurrentID, CurrentBuoy);
        }


        /// <summary>
        /// Fires every 1000 ms once LoadData has run. It reads the state under the pond's Datalock
        /// and maps each known BuoyStates value to label text; any other value blanks the label.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            lock (MP.Datalock[CurrentID])
            {
                switch (MP.My_info.Pond[CurrentID].get_BuoyState(CurrentBuoy))
                {
                    case BuoyStates.POST_RUN_CAL:
                        this.BuoyState.Text = "Post run cal";
                        break;
                    case BuoyStates.POST_RUN_PAUSE:
                        this.BuoyState.Text = "Post run pause";
                        break;
                    case BuoyStates.TEST_RELAY:
                        this.BuoyState.Text = "Test Relay";
                        break;
                    case BuoyStates.CAL_RELAY:
                        this.BuoyState.Text = "Cal Relay";
                        break;
                    case BuoyStates.ROCK_STEP_1:
                        this.BuoyState.Text = "Rock step 1";
                        break;
                    case BuoyStates.ROCK_STEP_2:
                        this.BuoyState.Text = "Rock step 2";
                        break;
                    case BuoyStates.ROCK_STEP_3:
                        this.BuoyState.Text = "Rock step 3";
                        break;
                    case BuoyStates.ROCK_STEP_4:
                        this.BuoyState.Text = "Rock step 4";
                        break;
                    case BuoyStates.ROCK_STEP_5:
                        this.BuoyState.Text = "Rock step 5";
                        break;
                    case BuoyStates.ROCK_STEP_6:
                        this.BuoyState.Text = "Rock step 6";
                        break;
                    case BuoyStates.ROCK_STEP_7:
                        this.BuoyState.Text = "Rock step 7";
                        break;
                    case BuoyStates.ROCK_STEP_8:
                        this.BuoyState.Text = "Rock step 8";
                        break;
                    case BuoyStates.RUN_CAL:
                        this.BuoyState.Text = "Run cal";
                        break;
                    case BuoyStates.RUN_TEST:
                        this.BuoyState.Text = "Run test";
                        break;
                    case BuoyStates.START_CAL:
                        this.BuoyState.Text = "Start cal";
                        break;
                    case BuoyStates.START_TEST:
                        this.BuoyState.Text = "Start test";
                        break;
                    case BuoyStates.STOPPED:
                        this.BuoyState.Text = "Stopped";
                        break;
                    case BuoyStates.SAMPLING_CAL:
                        this.BuoyState.Text = "Cal sampling";
                        break;
                    case BuoyStates.TEST_SAMPLING:
                        this.BuoyState.Text = "Test sampling";
                        break;
                    case BuoyStates.SETTLE_CAL:
                        this.BuoyState.Text = "Settle cal";
                        break;
                    case BuoyStates.SETTLE_TEST:
                        this.BuoyState.Text = "Settle test";
                        break;
                    case BuoyStates.TEST_PUMP_TIMEOUT:
                        this.BuoyState.Text = "Test pump timeout";
                        break;
                    case BuoyStates.CAL_PUMP_TIMEOUT:
                        this.BuoyState.Text = "Cal pump timeout";
                        break;
                    default:
                        this.BuoyState.Text = "";
                        break;
                }
            }
        }

        //Get buoy log information
        public bool GetInformation(int ID, int Buoy)
        {
            // Each read either stores its result or shows A.Info and returns false at once. Fields
            // from earlier steps keep their new values, but LoadData is skipped. For example, if
            // the cal log succeeds and the test log fails, MyCalLog is replaced while the charts
            // still show the old data.
            Wireless.WriteInfo  A;
            byte                R;

            lock (MP.Datalock[ID])
            {
                this.Text = MP.PondConfig.Pond[ID].get_BuoyName(Buoy);
            }
            CurrentID     = ID;
            CurrentBuoy   = Buoy;
            // The third argument 0 fetches the log kept as MyCalLog, and 1 the log kept as
            // MyTestLog.
            A= MP.CommsProcess.Read26x0<BuoyLog>(ID, Buoy + 1, 0);
            if (A.Result)
                MyCalLog = ((BuoyLog)A.data);
            else
            {
                XtraMessageBox.Show(A.Info);
                return(false);
            }
            A = MP.CommsProcess.Read26x0<BuoyLog>(ID, Buoy + 1, 1);
            if (A.Result)
                MyTestLog = ((BuoyLog)A.data);
            else
            {
                XtraMessageBox.Show(A.Info);
                return(false);
            }
            // Box_CalLog
            if (First)
            {
                // Unlike the log reads, this call passes 64 and the zero-based Buoy as its
                // arguments rather than Buoy + 1.
                A = MP.CommsProcess.Read26x0<CalLog>(ID, 64, Buoy);
                if (A.Result)
                {
                    Box_CalLog = ((CalLog)A.data);
                    First = false;
                }
                else
                {
                    XtraMessageBox.Show(A.Info);
                    return (false);
                }
                
            }    
           
            // The status read takes a byte that is DO_BOOST when UseDoBoost is set and 0
            // otherwise; both values are read under the radio settings lock.
            R = 0;
            lock (AwConfig.Radio.ThreadLock)
            {
                if (AwConfig.Radio.UseDoBoost)
                    R = ((byte)AwConfig.Radio.DO_BOOST);
                else
                    R = 0;
            }

            // The status record type follows the firmware. Gen2Status is used for a 2630 at or
            // above MIN_2630_GEN2_API. Otherwise ExtStatusV1 is used when FirmWare is at least
            // MIN_2620_SYNC_SUPPORT and below MAX_2620_FIRMWARE, and ExtStatus in every other
            // case.
            if (MP.PondConfig.Pond[ID].Is2630 && MP.My_info.Pond[ID].firmware2630 >= FIRMWARE.MIN_2630_GEN2_API)
            {
                A = MP.CommsProcess.Read26x0<Gen2Status>(ID, R, 0);
            }
            else
            {
                if (MP.My_info.Pond[ID].FirmWare >= FIRMWARE.MIN_2620_SYNC_SUPPORT && MP.My_info.Pond[ID].FirmWare < FIRMWARE.MAX_2620_FIRMWARE)
                {
                    A = MP.CommsProcess.Read26x0<global::ZALNENO.ExtStatusV1>(ID, R, 0);
                }
                else
                {
                    A = MP.CommsProcess.Read26x0<global::ZALNENO.ExtStatus>(ID, R, 0);
                }
            }
            // Each record type exposes its own BuoyState(Buoy), so the data is cast to the type
            // requested above before the state is stored where timer1_Tick reads it.
            if (A.Result)
            {
                if (A.data is global::ZALNENO.Gen2Status)
                {
                    Gen2Status MCD = (global::ZALNENO.Gen2Status)A.data;
                    MP.My_info.Pond[CurrentID].set_BuoyState(Buoy, MCD.BuoyState(Buoy));
                }
                else if (A.data is global::ZALNENO.ExtStatusV1)
                {
                    global::ZALNENO.ExtStatusV1 MCD = (global::ZALNENO.ExtStatusV1)A.data;

                    MP.My_info.Pond[CurrentID].set_BuoyState(Buoy, MCD.BuoyState(Buoy));
                }
                else
                {
                    global::ZALNENO.ExtStatus MCD = (global::ZALNENO.ExtStatus)A.data;

                    MP.My_info.Pond[CurrentID].set_BuoyState(Buoy, MCD.BuoyState(Buoy));
                }
                LoadData(ID);
                return (true);
            }
            else
            {
                XtraMessageBox.Show(A.Info);
                return(false);
            }
        }
        /// <summary>
        /// Repeats GetInformation step for step but reports failure only through its return value,
        /// because it runs on a timer where dialogs would pile up.
        /// </summary>
        private bool GetInformationSilent(int ID, int Buoy)
        {
            Wireless.WriteInfo A;
            byte R;

            lock (MP.Datalock[ID])
            {
                this.Text = MP.PondConfig.Pond[ID].get_BuoyName(Buoy);
            }
            CurrentID = ID;
            CurrentBuoy = Buoy;
            A = MP.CommsProcess.Read26x0<BuoyLog>(ID, Buoy + 1, 0);
            if (A.Result)
                MyCalLog = ((BuoyLog)A.data);
            else
            {
                return (false);
            }
            A = MP.CommsProcess.Read26x0<BuoyLog>(ID, Buoy + 1, 1);
            if (A.Result)
                MyTestLog = ((BuoyLog)A.data);
            else
            {
                return (false);
            }
            // Box_CalLog
            if (First)
            {
                A = MP.CommsProcess.Read26x0<CalLog>(ID, 64, Buoy);
                if (A.Result)
                {
                    Box_CalLog = ((CalLog)A.data);
                    First = false;
                }
                else
                {
                    return (false);
                }

            }

            R = 0;
            lock (AwConfig.Radio.ThreadLock)
            {
                if (AwConfig.Radio.UseDoBoost)
                    R = ((byte)AwConfig.Radio.DO_BOOST);
                else
                    R = 0;
            }

            if (MP.PondConfig.Pond[ID].Is2630 && MP.My_info.Pond[ID].firmware2630 >= FIRMWARE.MIN_2630_GEN2_API)
            {
                A = MP.CommsProcess.Read26x0<Gen2Status>(ID, R, 0);
            }
            else
            {
                if (MP.My_info.Pond[ID].FirmWare >= FIRMWARE.MIN_2620_SYNC_SUPPORT && MP.My_info.Pond[ID].FirmWare < FIRMWARE.MAX_2620_FIRMWARE)
                {
                    A = MP.CommsProcess.Read26x0<global::ZALNENO.ExtStatusV1>(ID, R, 0);
                }
                else
                {
                    A = MP.CommsProcess.Read26x0<global::ZALNENO.ExtStatus>(ID, R, 0);
                }
            }
            if (A.Result)
            {
                if (A.data is global::ZALNENO.Gen2Status)
                {
                    Gen2Status MCD = (global::ZALNENO.Gen2Status)A.data;
                    MP.My_info.Pond[CurrentID].set_BuoyState(Buoy, MCD.BuoyState(Buoy));
                }
                else if (A.data is global::ZALNENO.ExtStatusV1)
                {
                    global::ZALNENO.ExtStatusV1 MCD = (global::ZALNENO.ExtStatusV1)A.data;

                    MP.My_info.Pond[CurrentID].set_BuoyState(Buoy, MCD.BuoyState(Buoy));
                }
                else
                {
                    global::ZALNENO.ExtStatus MCD = (global::ZALNENO.ExtStatus)A.data;

                    MP.My_info.Pond[CurrentID].set_BuoyState(Buoy, MCD.BuoyState(Buoy));
                }
                LoadData(ID);
                return (true);
            }
            else
            {
                return (false);
            }
        }
        private void LoadData(int ID)
        {
        
            // Turns on the once-a-second state label only after a successful read.
            this.timer1.Enabled = true;
            // A failed fill shows the exception and carries on, so the axes below are scaled from
            // whatever the chart logs hold.
            try
            {
                buoyChart1.LocalCalLog.FillFromArray(MyCalLog.CopyOut, 0);
                buoyChart1.LocalTestLog.FillFromArray(MyTestLog.CopyOut, 0);
                buoyCalChart1.LocalLog.CopyIn(Box_CalLog.CopyOut);
            }
            catch (Exception X)
            {
                XtraMessageBox.Show(X.ToString());
            }

            buoyChart1.BackGroundColor = this.BackColor;
            int MayVal = 0;
            int MaxCur = 0;

            // Takes the highest amps and mV over the 64 entries of both the cal and test logs.
            for (int i = 0; i < 64; i++)
            {
                if (buoyChart1.LocalCalLog.Amps(i) > MaxCur)
                    MaxCur = buoyChart1.LocalCalLog.Amps(i);
                if (buoyChart1.LocalCalLog.MV(i) > MayVal)
                    MayVal = buoyChart1.LocalCalLog.MV(i);
                if (buoyChart1.LocalTestLog.Amps(i) > MaxCur)
                    MaxCur = buoyChart1.LocalTestLog.Amps(i);
                if (buoyChart1.LocalTestLog.MV(i) > MayVal)
                    MayVal = buoyChart1.LocalTestLog.MV(i);
            }
            // Rounds each maximum up to the next step strictly above it. For example, mV 7350
            // becomes 9350, minus 1350, giving 8000, and amps 137 becomes 157, minus 17, giving
            // 140. A maximum already on a step moves up one step, so 6000 becomes 8000. Caps then
            // apply before MvTop is divided by 10, so 8000 gives 800.
            MayVal += 2000;
            MaxCur += 20;
            MayVal -= (MayVal % 2000);
            MaxCur -= (MaxCur % 20);
            if (MayVal > 20000) MayVal = 20000;
            if (MaxCur > 250) MaxCur = 250;
            buoyChart1.AmpsTop   = MaxCur;
            buoyChart1.MvTop     = (MayVal / 10);
            buoyChart1.Invalidate();

            // The Celsius setting is shared, so it is read under its lock.
            lock (AwConfig.View.ThreadLock)
            {
                buoyCalChart1.ShowFahrenheit = !AwConfig.View.Celsius;
            }
            buoyCalChart1.BackGroundColor = this.BackColor;
            MayVal    = 0;
            // Despite its name, MaxVal tracks the lowest CaMv, starting from 20000, while MinTemp
            // starts from 500 to track the lowest temperature.
            int MaxVal = 20000;
            int MaxTemp = 0;
            int MinTemp = 500;
            for (int i = 0; i < 64; i++)
            {
                if (buoyCalChart1.LocalLog.CaMv(i) > MayVal)
                    MayVal = buoyCalChart1.LocalLog.CaMv(i);
                if (buoyCalChart1.LocalLog.CaMv(i) < MaxVal)
                    MaxVal = buoyCalChart1.LocalLog.CaMv(i);
                if (buoyCalChart1.LocalLog.Temp(i) > MaxTemp)
                    MaxTemp = buoyCalChart1.LocalLog.Temp(i);
                if (buoyCalChart1.LocalLog.Temp(i) < MinTemp)
                    MinTemp = buoyCalChart1.LocalLog.Temp(i);
            }
            // Adds margins and snaps to steps. For example, a CaMv range of 3120 to 4210 gives
            // 2720 snapped to 2500 and 4810 snapped to 4500, so MvBottom is 250 and MvTop is 450.
            // A temperature range of 140 to 213 gives a top of 263 snapped to 260, and a bottom of
            // 65 plus its remainder 5, giving 70.
            MayVal  += 600;
            MaxVal  -= 400;
            MaxTemp += 50;
            MinTemp -= 75;
           
            MayVal  -= (MayVal % 500);
            MaxVal  -= (MaxVal % 500);
            MaxTemp -= (MaxTemp % 20);
            // Adding the remainder moves the bottom up, and a negative value gets a negative
            // remainder. For example, -45 plus -5 gives -50, which the clamp below then raises to
            // 0.
            MinTemp += (MinTemp % 20);
            if (MayVal  > 20000) MayVal  = 20000;
            if (MaxVal  < 0) MaxVal = 0;
            if (MaxTemp > 500) MaxTemp = 500;
            if (MinTemp < 0) MinTemp = 0;
            buoyCalChart1.TempTop    = MaxTemp;
            buoyCalChart1.TempBottom = MinTemp;
            buoyCalChart1.MvTop      = (MayVal / 10);
            buoyCalChart1.MvBottom   = (MaxVal /10);
            buoyCalChart1.Invalidate();
        }

        private void OKbutton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Stops both timers so no tick reads pond data or touches controls while the form closes.
        /// </summary>
        private void BuoyView_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.timer1.Enabled = false;
            this.timer2.Enabled = false;
        }

        /// <summary>
        /// Uses the variant with message boxes so a manual refresh reports why it failed.
        /// </summary>
        private void RefreshView_Click(object sender, EventArgs e)
        {
            GetInformation(CurrentID, CurrentBuoy);
        }

        /// <summary>
        /// Sends START_TEST to the device's buoy number CurrentBuoy + 1 on pond CurrentID and
        /// reports the write result. The displayed state changes only on a later read.
        /// </summary>
        private void NewTest_Click(object sender, EventArgs e)
        {
            SetTest A = new SetTest((CurrentBuoy + 1), SetTest.State.START_TEST);
            Wireless.WriteInfo B = MP.CommsProcess.Write26x0<SetTest>(CurrentID, A);
            if (B.Result)
                XtraMessageBox.Show("Started test");
            else
                XtraMessageBox.Show(B.Info);
        }

        /// <summary>
        /// Same write as NewTest_Click but with START_CAL.
        /// </summary>
        private void NewCal_Click(object sender, EventArgs e)
        {
            SetTest A = new SetTest((CurrentBuoy + 1), SetTest.State.START_CAL);
            Wireless.WriteInfo B = MP.CommsProcess.Write26x0<SetTest>(CurrentID, A);
            if (B.Result)
                XtraMessageBox.Show("Started cal/test");
            else
                XtraMessageBox.Show(B.Info);
        }

        /// <summary>
        /// Same write with CYCLE_PUMPS.
        /// </summary>
        private void CyclePumps_Click(object sender, EventArgs e)
        {
            SetTest A = new SetTest((CurrentBuoy + 1), SetTest.State.CYCLE_PUMPS);
            Wireless.WriteInfo B = MP.CommsProcess.Write26x0<SetTest>(CurrentID, A);
            if (B.Result)
                XtraMessageBox.Show("Started Pump cycle");
            else
                XtraMessageBox.Show(B.Info);
        }

        /// <summary>
        /// Toggles auto load and shows the next action on the button. The first silent refresh
        /// comes one full interval, 10000 ms, after enabling.
        /// </summary>
        private void AutoLoadButton_Click(object sender, EventArgs e)
        {
            if (timer2.Enabled == false)
            {
                timer2.Enabled = true;
                AutoLoadButton.Text = "Stop auto load";
            }
            else
            {
                timer2.Enabled = false;
                AutoLoadButton.Text = "Start auto load";
            }
        }

    }
}
