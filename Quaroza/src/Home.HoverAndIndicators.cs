/*
 * Drives the pond map on the Home form: it builds a popup tooltip and a right-click menu for a
 * pond, refreshes a pond icon's hover data, and recolours every icon on a fast flashing timer. It
 * also runs the window-closing shutdown, a timer that keeps the form on its screen, two endless
 * volume-check loops, and two helpers that load a license. Pond data lives in My_info, PondConfig,
 * PondIcon and Parkpoints, all indexed by pond number. Each method that reads one pond first takes
 * Datalock for that pond, so a pond is read under its own lock. Ponds are passed in as strings and
 * parsed with Convert.ToInt32.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZALNENO;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Infralution.Licensing;
using License_Info;
using Newtonsoft.Json;

namespace Quaroza
{
    public partial class Home : XtraForm
    {
        #region Fields

        #endregion Fields

        #region Methods

        /// <summary>
        /// Builds a new PondView3D popup for the pond whose index is given as text and fills it
        /// from live data and configuration while holding that pond's Datalock. It then adds the
        /// popup to panel1 above the other controls. No range check is made on the index, so a
        /// non-numeric or out-of-range value throws before or at Datalock[c].
        /// </summary>
        internal void ShowToolTip(string from)
        {
            bool local_Celsius;
            int c;
            // The Celsius flag is copied under the view-config lock, and that lock is released
            // before the pond lock is taken below, so the two locks are never held together.
            lock (AwConfig.View.ThreadLock)
            {
                local_Celsius = AwConfig.View.Celsius;
            }
            c = Convert.ToInt32(from);
            // Only one tooltip exists at a time: the earlier instance is disposed before MyToolTip
            // points at the new one.
            if (MyToolTip != null)
                MyToolTip.Dispose();
            MyToolTip = new PondView3D(this);
            MyToolTip.Text = from;
            MyToolTip.IsIcon = false;
            lock (Datalock[c])
            {
                string strout = "";
                MyToolTip.Size = new System.Drawing.Size(300, 300);
                MyToolTip.IsToolTip = true;
                // Parkpoints holds the icon's position in the panel's scrolled content, and
                // AutoScrollPosition is zero or negative, so adding it gives the visible position.
                // Example: an icon at X=900 with the panel scrolled 300 to the right ends at
                // X=600.
                Point tipLocation = Parkpoints[c];
                tipLocation.X += panel1.AutoScrollPosition.X;
                tipLocation.Y += panel1.AutoScrollPosition.Y;
                // Keeps the 300-pixel-wide tip from running off the right side. On a 1000-wide
                // form, an anchor at X=800 is past 750, so it moves 200 left to X=600.
                if (tipLocation.X > this.Width * 0.75)
                    tipLocation.X -= 200;
                MyToolTip.Location = tipLocation;
                MyToolTip.IsHarvestBuoy = PondIcon[c].IsHarvestBuoy;
                MyToolTip.RingColor = PondIcon[c].RingColor;
                MyToolTip.Pond_Name = PondConfig.Pond[c].Name;
                // When the first reading can't be taken at face value, because of a communication
                // error, service mode or the pending-oxygen-limit alarm bit, the value goes to
                // DoQestion instead of DO. Otherwise a switched-off buoy shows the text "N.B" in
                // place of a number.
                if (My_info.Pond[c].CommunicationError || My_info.Pond[c].Maintenance || My_info.Pond[c].AL_Values.get_Bit(My_info.BitInfo.Loc(ZALNENO.Names.AL_PendingOxygenLimit)))
                    MyToolTip.DoQestion = My_info.Pond[c].get_DO(0);
                else
                {
                    if (My_info.Pond[c].Buoy1IsOff)
                        MyToolTip.DOString = "N.B";
                    else
                        MyToolTip.DO = My_info.Pond[c].get_DO(0);
                }
                MyToolTip.TwoBuoy = PondConfig.Pond[c].UseBuoy2;
                MyToolTip.UseCo2 = PondConfig.Pond[c].CO2;
                // The second buoy follows the same pattern with a narrower test: only a
                // communication error on a pond configured to use buoy 2 routes the value to
                // Do2Qestion.
                if (My_info.Pond[c].CommunicationError && PondConfig.Pond[c].UseBuoy2)
                    MyToolTip.Do2Qestion = My_info.Pond[c].get_DO(1);
                else
                {
                    if (My_info.Pond[c].Buoy2IsOff)
                        MyToolTip.DO2String = "N.B";
                    else
                        MyToolTip.DO2 = My_info.Pond[c].get_DO(1);
                }
                // The status text is the first match in this order, so service mode hides an
                // alarm, an alarm hides generator or alert, and so on. "Alarm/Seine" is the only
                // combined label, and an in-service pond with none of the flags gets an empty
                // status.
                if (My_info.Pond[c].Maintenance)
                    MyToolTip.Status = "Service mode";
                else if (My_info.Pond[c].Alarm)
                {
                    if (My_info.Pond[c].Seine_Mode)
                        MyToolTip.Status = "Alarm/Seine";
                    else
                        MyToolTip.Status = "Alarm";
                }
                else if (My_info.Pond[c].Seine_Mode)
                    MyToolTip.Status = "Seine mode";
                else if (My_info.Pond[c].Generator)
                    MyToolTip.Status = "Generator";
                else if (My_info.Pond[c].Alert)
                    MyToolTip.Status = "Alert";               
                else if (!PondConfig.Pond[c].InService)
                    MyToolTip.Status = "Out of service";
                else
                    MyToolTip.Status = "";
                MyToolTip.Norvizo = false;

                // The temperature comes from the first sensor. The Celsius flag copied above
                // decides whether the raw value is shown or the converted one.
                if (local_Celsius)
                    MyToolTip.Temperature = My_info.Pond[c].get_Temp(0);
                else
                    MyToolTip.Temperature = (My_info.Pond[c].get_Temp(0) * 9 / 5) + 320;
                
                // Walks the twelve aerator slots, and only enabled slots get an amps text and
                // indicator state. The raw amps value is divided by ten and shown with one
                // decimal, so 57 shows as "5.7", while zero shows as "off".
                for (int i = 0; i < 12; ++i)
                {
                    if (PondConfig.Pond[c].get_EnabledAerators(i))
                    {
                        MyToolTip.AeratorEnables[(int)i] = true;
                        if (My_info.Pond[c].AeratorAmps(i) == 0)
                            strout = "off";
                        else if (PondConfig.Pond[c].get_EnabledAerators(i))
                            strout = (My_info.Pond[c].AeratorAmps(i) / 10.0).ToString("0.0");
                        else
                            strout = "---";
                        MyToolTip.SetAmps(i, strout);
                        MyToolTip.SetIndicators(i, My_info.Pond[c].Indicators(i));
                    }
                    else
                        MyToolTip.AeratorEnables[(int)i] = false;
                }
                MyToolTip.ShowAeration(false);

                // The same four values (both 24-hour DO series, the logging flag and ActiveDDO)
                // are passed to SetTip on the pond icon in PondHoverShowingUpdate, so the tooltip
                // and the icon are fed the same data.
                MyToolTip.SetTip(My_info.Pond[c].get_DO24(0), My_info.Pond[c].get_DO24(1), PondConfig.Pond[c].Logging, My_info.Pond[c].ActiveDDO);
                MyToolTip.Refresh();
                MyToolTip.Focus();
                MyToolTip.Fadeout();
                // The popup is added to panel1 rather than to the form, so it shares the panel's
                // scroll coordinates used for tipLocation. BringToFront puts it above the pond
                // icons.
                panel1.Controls.Add(MyToolTip);
                MyToolTip.BringToFront();
            }
        }

        /// <summary>
        /// Shows one of two popup menus for a clicked pond, where e holds the click offset inside
        /// the icon. The parsed index stays in the ContextClicker field after the menu opens. Any
        /// exception, such as a non-numeric caller, is swallowed by the empty catch, and then no
        /// menu appears.
        /// </summary>
        internal void PondContextMenu(MouseEventArgs e, string caller)
        {
            try
            {
                ContextClicker = Convert.ToInt32(caller);
                // Valid pond indices run from 0 to 124. Anything outside that range returns before
                // Datalock is indexed.
                if (ContextClicker < 0 || ContextClicker > 124)
                    return;
                lock (Datalock[ContextClicker])
                {
                    Point tempPoint = new Point();
                    // The screen point adds the icon position, the form location and the click
                    // offset, then 50 pixels down, then the scroll offset. Example: icon
                    // (100,200), form at (10,20), click (5,5), scroll (0,-100) gives X=115 and
                    // Y=200+20+5+50-100=175.
                    tempPoint.X = Parkpoints[ContextClicker].X + this.Location.X + e.X;
                    tempPoint.Y = Parkpoints[ContextClicker].Y + this.Location.Y + e.Y;
                    tempPoint.Y += 50;
                    tempPoint.X += panel1.AutoScrollPosition.X;
                    tempPoint.Y += panel1.AutoScrollPosition.Y;
                    // Harvest-buoy ponds get their own menu and skip all of the item updates
                    // below.
                    if (PondConfig.Pond[ContextClicker].HarvestBuoy)
                    {
                        popupMenuHarvest.ShowPopup(tempPoint);
                    }
                    else
                    {
                        // Picks the image on the reset item by checking runs of alarm bits that
                        // start at the named locations: 12 bits for the per-aerator groups and 2
                        // for the others. Aerator fail or over-amp, generator, starter, UPS or
                        // power give image 3. Otherwise oxygen warning, temperature or humidity
                        // give image 2, and anything else gives -1.
                        if (My_info.Pond[ContextClicker].AL_Values.BitRange(My_info.BitInfo.Loc(ZALNENO.Names.AL_aeratorFail01Limit), 12) ||
                            My_info.Pond[ContextClicker].AL_Values.BitRange(My_info.BitInfo.Loc(ZALNENO.Names.AL_aeratorOverAmpLimit), 12) ||
                            My_info.Pond[ContextClicker].AL_Values.BitRange(My_info.BitInfo.Loc(ZALNENO.Names.AL_Generator), 2) ||
                            My_info.Pond[ContextClicker].AL_Values.BitRange(My_info.BitInfo.Loc(ZALNENO.Names.AL_Starter), 2) ||
                            My_info.Pond[ContextClicker].AL_Values.BitRange(My_info.BitInfo.Loc(ZALNENO.Names.AL_Ups), 2) ||
                            My_info.Pond[ContextClicker].AL_Values.BitRange(My_info.BitInfo.Loc(ZALNENO.Names.AL_Power), 2))
                            barButtonItemResets.ImageIndex = 3;
                        else if (My_info.Pond[ContextClicker].AL_Values.BitRange(My_info.BitInfo.Loc(ZALNENO.Names.AL_OxygenWarningLimit), 12) ||
                                 My_info.Pond[ContextClicker].AL_Values.BitRange(My_info.BitInfo.Loc(ZALNENO.Names.AL_Temperature), 2) ||
                                 My_info.Pond[ContextClicker].AL_Values.BitRange(My_info.BitInfo.Loc(ZALNENO.Names.AL_Humidity), 2))
                            barButtonItemResets.ImageIndex = 2;
                        else
                            barButtonItemResets.ImageIndex = -1;

                        // StopChecks is true only while the four check items are set to match the
                        // pond's seine, service and buoy states, and it goes back to false once
                        // they are set.
                        StopChecks = true;
                        if (My_info.Pond[ContextClicker].Seine_Mode)
                            barCheckSeineMode.Checked = true;
                        else
                            barCheckSeineMode.Checked = false;
                        if (My_info.Pond[ContextClicker].Maintenance)
                            barCheckServiceMode.Checked = true;
                        else
                            barCheckServiceMode.Checked = false;

                        if (My_info.Pond[ContextClicker].Buoy1IsOff)
                            barCheckBuoy1Disable.Checked = true;
                        else
                            barCheckBuoy1Disable.Checked = false;

                        if (My_info.Pond[ContextClicker].Buoy2IsOff)
                            barCheckBuoy2Disable.Checked = true;
                        else
                            barCheckBuoy2Disable.Checked = false;
                        StopChecks = false;

                        // The solar mixing item is shown only for Is2630 ponds. The smart aeration
                        // item is visible in both branches.
                        if (PondConfig.Pond[ContextClicker].Is2630)
                        {
                            SolarMixing.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                            SmartAeration.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        }
                        else
                        {
                            SolarMixing.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                            SmartAeration.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        }
                        popupMenuQuaroza.ShowPopup(tempPoint);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Refreshes a pond icon's own hover data in place and creates no tooltip. SetTip gets the
        /// same values as in ShowToolTip, and GetPondHoverInfo supplies the info text. It uses the
        /// same 0 to 124 bound as PondContextMenu, and every exception is swallowed.
        /// </summary>
        internal void PondHoverShowingUpdate(string c)
        {
            try
            {
                int pond = Convert.ToInt32(c);
                if (pond < 0 || pond > 124)
                    return;
                lock (Datalock[pond])
                {
                    PondIcon[pond].SetTip(
                        My_info.Pond[pond].get_DO24(0),
                        My_info.Pond[pond].get_DO24(1),
                        PondConfig.Pond[pond].Logging,
                        My_info.Pond[pond].ActiveDDO
                        );
                    PondIcon[pond].SetInfo(GetPondHoverInfo(pond));
                    PondIcon[pond].Refresh();
                }
            }
            catch { }
        }

        /// <summary>
        /// Holding Ctrl while closing sets ClosingOverride, which skips the confirmation. The
        /// prompt appears only for a user-initiated close, and answering No cancels the close
        /// before any shutdown work starts.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                ClosingOverride = true;

            if (!ClosingOverride && e.CloseReason == CloseReason.UserClosing && XtraMessageBox.Show("Close AerWare Oxygen?", "Warning", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
           
            // Detaches the resize-end handler, so Home_ResizeEnd does not run while the form is
            // being torn down.
            this.ResizeEnd -= Home_ResizeEnd;// handle resizeend;

            // The splash box stays open for the whole shutdown and shows which process is being
            // waited on.
            SplashBox stop_Box = new SplashBox();
            stop_Box.InitNew();
            stop_Box.Show();

            stop_Box.PrintInfo("Stopping processes");
            // Abort is called on all eight process objects before any waiting begins. The loops
            // below then wait on each thread in turn, in a fixed order.
            CommsProcess.Abort();
            AlarmsProccess.Abort();
            MqttProccess.Abort();
            LogProcess.Abort();
            VoiceProcess.Abort();
            WebVoiceProcess.Abort();
            WatchDogProcess.Abort();
            ServiceProcess.Abort();

            stop_Box.WaitFadeIn();

            stop_Box.PrintInfo("Stopping alarm process");
            // Each wait spins on IsAlive while pumping messages with Application.DoEvents, so the
            // splash text keeps repainting. Closing does not finish until the thread has ended.
            while (AlarmThread.IsAlive)
                Application.DoEvents();

            stop_Box.PrintInfo("Stopping mqtt process");
            while (MqttThread.IsAlive)
                Application.DoEvents();

            stop_Box.PrintInfo("Stopping communication process");
            while (CommThread.IsAlive)
                Application.DoEvents();

            stop_Box.PrintInfo("Stopping logging process");
            while (LogThread.IsAlive)
                Application.DoEvents();

            stop_Box.PrintInfo("Stopping Web uploader process");
            while (LogWebThread.IsAlive)
                Application.DoEvents();

            stop_Box.PrintInfo("Stopping IVR process");
            while (IVRThread.IsAlive)
                Application.DoEvents();

            stop_Box.PrintInfo("Stopping Web IVR process");
            while (WebIVRThread.IsAlive)
                Application.DoEvents();

            stop_Box.PrintInfo("Stopping Records process");
            while (ServiceThread.IsAlive)
                Application.DoEvents();

            stop_Box.PrintInfo("Stopping Watchdog process");
            while (WatchThread.IsAlive)
                Application.DoEvents();
        
            // Temp data, ponds and configuration are saved only on a user close, and only after
            // every waited thread has ended.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Savetempdata();
                Saveponds();
                Saveconfiguration();
            }

            stop_Box.WaitFadeOut();
            stop_Box.Close();
            stop_Box.Dispose();
        }

        /// <summary>
        /// Runs UpdatePondView on each tick, sets the tick interval to 10 seconds, and then pulls
        /// the form back within the working area of the screen that contains it.
        /// </summary>
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            UpdatePondView();
            
            timer1.Interval = 10000;

            //if we accidentally move the window off the screen... move it back on
            Screen sc = Screen.FromControl(this);
            // If the top-left corner lies past the right or bottom edge of the working area, the
            // form is moved to 10 pixels inside the area's top-left corner.
            if (this.Location.X > sc.WorkingArea.X + sc.WorkingArea.Width ||
                this.Location.Y > sc.WorkingArea.Y + sc.WorkingArea.Height)
            {
                this.Location = new Point(sc.WorkingArea.X + 10, sc.WorkingArea.Y + 10);
            }
            // Compares the bottom-right corners of the form and the working area. An overshoot is
            // trimmed from the size plus 10 pixels. Example: form right edge at 1930 and screen
            // edge at 1920 reduce the width by 20, leaving the edge 10 pixels inside.
            Point Current_Br = new Point(this.Location.X + this.Size.Width, this.Location.Y + this.Size.Height);
            Point Screen_Br = new Point(sc.WorkingArea.Location.X + sc.WorkingArea.Size.Width,
                sc.WorkingArea.Location.Y + sc.WorkingArea.Size.Height);

            if (Current_Br.X >= Screen_Br.X)
            {
                int diffx = (Current_Br.X - Screen_Br.X) + 10;
                this.Size = new Size(this.Width - diffx, this.Height);
            }
            if (Current_Br.Y >= Screen_Br.Y)
            {
                int diffy = (Current_Br.Y - Screen_Br.Y) + 10;
                this.Size = new Size(this.Width, this.Height - diffy);
            }
        }

        private void CheckVistaVolume()
        {
            // RunWorkerAsync throws InvalidOperationException if this worker is still busy from an
            // earlier start.
            backgroundWorker1.RunWorkerAsync();
        }

        private void CheckXPVolume()
        {
            backgroundWorker2.RunWorkerAsync();
        }

        /// <summary>
        /// An endless loop that checks system audio once a minute, re-reading SoundWarning under
        /// the alarm-config lock on each pass so a changed setting takes effect on the next check.
        /// Master mute is only reported. An app-level mute is reported and then undone. A master or
        /// app volume below 0.4 is reported only when neither mute applies.
        /// </summary>
        private void backgroundWorkerVistaVolume_DoWork(object sender,
                                        DoWorkEventArgs e)
        {
            Volume.VolumeControl vc = new Volume.VolumeControl();
            bool soundWarning = true;

            // A thread's name can be set only once, so the name is assigned only if none is set
            // yet.
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = "VolumeWorkerThread";
            while (true)
            {
                lock (AwConfig.Alarm.ThreadLock)
                {
                    soundWarning = AwConfig.Alarm.SoundWarning;
                }
                if (soundWarning)
                {
                    if (vc.GetMasterMute())
                        AppendPopUpMessage("Warning", "Master mute on.  Click here for Sound manager.", "Volume", true);
                    else if (vc.GetMute())
                    {
                        AppendPopUpMessage("Warning", "Sounds muted, now unmuting", "", true);
                        vc.SetMute(false);
                    }
                    else if (vc.GetMasterVolume() < 0.4 || vc.GetVolume() < 0.4)
                        AppendPopUpMessage("Warning", "Sounds volume low.  Click here for Sound manager.", "Volume", true);
                }
                Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// An endless once-a-minute check of the WinMM wave-out volume. The low 16 bits hold the
        /// left channel and the high 16 bits the right, each out of 65535. Example: 0x3E803E80 is
        /// 16000 on both sides and raises no warning, while 15999 on either side does.
        /// </summary>
        private void backgroundWorkerXP_DoWork(object sender,
                                        DoWorkEventArgs e)
        {
            while (true)
            {
                UInt32 Vol = 0;
                WinMM.NativeMethods.waveOutGetVolume(IntPtr.Zero, ref Vol);
                if ((Vol & 0xFFFF) < 16000 || (Vol >> 16) < 16000)
                {
                    AppendMessage("Warning", "Sounds volume low.", "", true);
                }
                Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// The main blink loop, expected on the UI thread and only logging if the thread name
        /// differs. Each tick kicks the UI watchdog, updates the clock, resets the interval to 750
        /// ms, recolours icons for ponds 0 to 49, then sets the InfoButton text and colours.
        /// </summary>
        private void Flasher_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            bool alarm_up = false;
            bool alert_up = false;
            bool pok_activable = false;
            bool palert_activable = false;
            Int32 ponds;
            if (Thread.CurrentThread.Name!=MainThreadName)
                Console.WriteLine("Thread problem {0}", Thread.CurrentThread.Name);

            /*
             * We need to indicator that the main UI didn't lock up
             */
            TraceMainUI.WatchDogKick();


            // Get Time
            barStaticClock.Caption = DateTime.Now.ToString("H:mm:ss");

            Flasher.Interval = 750;
            
            // Flashon flips each tick, so each flashing colour pair swaps every 750 ms and one
            // full blink takes 1.5 s.
            if (Flashon == true)
                Flashon = false;	//	No Flash on this time
            else
                Flashon = true;		//	Flash on this time!!! Moo Yeah  :-)
            bool toggleFlashCnt = false;
            // FlashCnt counts ticks, and when it passes 5 it resets to 0 and sets toggleFlashCnt.
            // So ShowAeration(true) runs on every sixth tick, about every 4.5 s.
            ++FlashCnt;
            if (FlashCnt > 5)
            {
                FlashCnt = 0;
                toggleFlashCnt = true;
            }
            
            for (ponds = 0; ponds < 50; ++ponds)
            {
                // Icons that were never created are skipped, and each existing pond is read under
                // its own Datalock.
                if (this.PondIcon[ponds] != null)
                {
                    lock (Datalock[ponds])
                    {
                        if (toggleFlashCnt)
                            this.PondIcon[ponds].ShowAeration(true);
                        // Any pond with an alarm or alert not yet OK'd sets the "activable" flags.
                        // Any pond with an Alarm or Alert flag sets alarm_up or alert_up. These
                        // four flags pick the InfoButton state after the loop.
                        if (!My_info.CheckAllAlarmOK(ponds))
                            pok_activable = true;
                        if (!My_info.CheckAllAlertOK(ponds))
                            palert_activable = true;
                            
                        if (My_info.Pond[ponds].Alarm)
                            alarm_up = true;
                        if (My_info.Pond[ponds].Alert)
                            alert_up = true;

                        // The icon colour comes from the first match, starting with service mode.
                        // Next come the lockout and bit_hl_alarm priorities, which flash red
                        // against yellow and LowFlash respectively, and seine mode, which flashes
                        // its own colour. Steady colours come later in the chain.
                        alarmPriorities priority = My_info.BitInfo.findHighPriority(My_info.Pond[ponds].AL_Values.allbits);
                        if (My_info.Pond[ponds].Maintenance)
                        {
                            if (Flashon)
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Maintenance);
                            else
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.LowFlash);

                        }
                        else if (priority == alarmPriorities.bit_lockout)
                        {
                            if (Flashon)
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Red);
                            else
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Yellow);
                        }
                        else if (priority == alarmPriorities.bit_hl_alarm)
                        {
                            if (Flashon)
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Red);
                            else
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.LowFlash);
                        }
                        else if (My_info.Pond[ponds].Seine_Mode)
                        {
                            if (Flashon)
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Seine);
                            else
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.LowFlash);
                        }
                        else if (priority == alarmPriorities.bit_pin_Pending_alarm)
                        {
                            // A pending alarm flashes red against grey only while pendingOkBits
                            // holds that priority. Otherwise the icon stays solid red on every
                            // tick.
                            if (Flashon || !My_info.BitInfo.priorityFound(My_info.pendingOkBits(ponds), alarmPriorities.bit_pin_Pending_alarm))
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Red);
                            else
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Grey);
                        }
                        else if (My_info.BitInfo.priorityNakCompare(My_info.Pond[ponds].AL_Values.allbits, My_info.Pond[ponds].AL_OK.allbits, alarmPriorities.bit_lca_alarm))
                        {
                            if (Flashon)
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Red);
                            else
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Grey);
                        }
                        else if (priority == alarmPriorities.bit_pin_lowox_Pending_alarm)
                        {
                            // The same rule as the pending alarm above, but using orange and the
                            // bit_pin_lowox_Pending_alarm priority.
                            if (Flashon || !My_info.BitInfo.priorityFound(My_info.pendingOkBits(ponds), alarmPriorities.bit_pin_lowox_Pending_alarm))
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Orange);
                            else
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Grey);
                        }
                        else if (My_info.BitInfo.priorityNakCompare(My_info.Pond[ponds].AL_Values.allbits, My_info.Pond[ponds].AL_OK.allbits, alarmPriorities.bit_lowox_alarm))
                        {
                            // From here on the colours are steady: red for the lowox comparison,
                            // the generator colour, yellow for bit_pin_alert, and otherwise the
                            // seine colour for harvest buoys or green.
                            this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Red);
                        }
                        else if (My_info.Pond[ponds].Generator)
                        {
                            this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Generator);
                        }
                        else if (priority == alarmPriorities.bit_pin_alert)
                        {
                            this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Yellow);
                        }
                        else
                        {
                            if (PondConfig.Pond[ponds].HarvestBuoy)
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Seine);
                            else
                                this.PondIcon[ponds].Setcolor(PondView3D.Boxcolor.Green);
                        }
                        // The corner markers are worked out from the raw alarm bits, separately
                        // from the colour chosen above, so a pond in service mode can still show
                        // an alarm corner.
                        this.PondIcon[ponds].setCornerAlarm(My_info.BitInfo.priorityFound(My_info.Pond[ponds].AL_Values.allbits, alarmPriorities.bit_alarm) ||
                                                       My_info.BitInfo.priorityFound(My_info.Pond[ponds].AL_Values.allbits, alarmPriorities.bit_lowox_alarm) ||
                                                       My_info.BitInfo.priorityFound(My_info.Pond[ponds].AL_Values.allbits, alarmPriorities.bit_lca_alarm));
                        this.PondIcon[ponds].setCornerAlert(My_info.BitInfo.priorityFound(My_info.Pond[ponds].AL_Values.allbits, alarmPriorities.bit_alert));
                    }
                }
            }

            // The InfoButton state is the first match: radio disconnected, new alarms and alerts,
            // new alarms, new alerts, existing alarms and alerts, existing alarms, existing
            // alerts, none. Every branch but the last sets exactly one of Alarms, Alerts and
            // ProgramLog to true, and the last leaves the tags unchanged.
            if (CommsProcess.CommunicationError())
            {
                Alarms.Tag = false;
                Alerts.Tag = false;
                ProgramLog.Tag = true;
                InfoButton.Text = "Radio disconnected!";
                // Flashing swaps red with a fully transparent back colour, FromArgb(0,0,0,0), in
                // step with the icons.
                if (!Flashon)
                    InfoButton.Appearance.BackColor = System.Drawing.Color.Red;
                else
                    InfoButton.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            }
            else if (palert_activable && pok_activable)
            {
                Alarms.Tag = true;
                Alerts.Tag = false;
                ProgramLog.Tag = false;
                InfoButton.Text = "View new alarms/alerts";
                InfoButton.ForeColor = System.Drawing.Color.Black;

                if (!Flashon)
                    InfoButton.Appearance.BackColor = System.Drawing.Color.Red;
                else
                    InfoButton.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            }
            else if (pok_activable)
            {
                Alarms.Tag = true;
                Alerts.Tag = false;
                ProgramLog.Tag = false;
                InfoButton.Text = "View new alarms";
                InfoButton.ForeColor = System.Drawing.Color.Black;
                if (!Flashon)
                    InfoButton.Appearance.BackColor = System.Drawing.Color.Red;
                else
                    InfoButton.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            }
            else if (palert_activable)
            {
                Alarms.Tag = false;
                Alerts.Tag = true;
                ProgramLog.Tag = false;
                InfoButton.Text = "View new alerts";
                InfoButton.ForeColor = System.Drawing.Color.Black;
                // New alerts alone get solid yellow with no flashing.
                InfoButton.Appearance.BackColor = System.Drawing.Color.Yellow;
            }
            else if (alarm_up && alert_up)
            {
                Alarms.Tag = true;
                Alerts.Tag = false;
                ProgramLog.Tag = false;
                InfoButton.Text = "View existing alarms/alerts";
                InfoButton.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                InfoButton.ForeColor = System.Drawing.Color.Red;
            }
            else if (alarm_up)
            {
                Alarms.Tag = true;
                Alerts.Tag = false;
                ProgramLog.Tag = false;
                InfoButton.Text = "View existing alarms";
                InfoButton.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                InfoButton.ForeColor = System.Drawing.Color.Black;
            }
            else if (alert_up)
            {
                Alarms.Tag = false;
                Alerts.Tag = true;
                ProgramLog.Tag = false;
                InfoButton.Text = "View existing alerts";
                InfoButton.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                InfoButton.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                InfoButton.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                InfoButton.ForeColor = System.Drawing.Color.Black;
                InfoButton.Text = "No alarms/alerts";
            }
            // A snooze replaces the text and colour chosen above but keeps the back colour. The
            // singular "Minute" is used when SnoozeTimeLeft is 1 or less.
            if (AlarmsProccess.Snooze == true)
            {
                if (AlarmsProccess.SnoozeTimeLeft > 1)
                    InfoButton.Text = "Silenced: " + AlarmsProccess.SnoozeTimeLeft.ToString() + " Minutes remaining";
                else
                    InfoButton.Text = "Silenced: " + AlarmsProccess.SnoozeTimeLeft.ToString() + " Minute remaining";
                InfoButton.ForeColor = System.Drawing.Color.OrangeRed;
            }
        }

        /// <summary>
        /// Loads a license from a file with the Infralution provider under LicenseLock and parses
        /// its ProductInfo. If GetLicense returns null, the dereference throws; if parsing throws,
        /// the catch runs as well. In either case both fields come back null, so the returned pair
        /// is either fully set or fully null.
        /// </summary>
        private static _LicenseStruct GetLicenseByFile(String licenseFile)
        {
            EncryptedLicenseProvider encryptedLicenseProvider = new EncryptedLicenseProvider();
            EncryptedLicense license;
            LicenseInformation ea = null;

            lock (LicenseLock)
            {
                license = (EncryptedLicense)encryptedLicenseProvider.GetLicense(LICENSE_PARAMETERS, licenseFile);
                
            }
            try
            {
                ea = new LicenseInformation(license.ProductInfo);
            }
            catch
            {
                ea = null;
                license = null;
            }

            _LicenseStruct temp;
            temp._license = license;
            temp.License = ea;
            return temp;
        }

        /// <summary>
        /// Works like GetLicenseByFile but checks a key string with ValidateLicenseKey. It returns
        /// both fields set, or both null when the key gives no license or its ProductInfo fails to
        /// parse.
        /// </summary>
        private static _LicenseStruct GetLicenseByKey(String licenseKey)
        {
            EncryptedLicenseProvider encryptedLicenseProvider = new EncryptedLicenseProvider();
            EncryptedLicense license;
            LicenseInformation ea = null;

            lock (LicenseLock)
            {
                license = (EncryptedLicense)encryptedLicenseProvider.ValidateLicenseKey(LICENSE_PARAMETERS, licenseKey);
            }
            try
            {
                ea = new LicenseInformation(license.ProductInfo);
            }
            catch
            {
                ea = null;
                license = null;
            }

            _LicenseStruct temp;
            temp._license = license;
            temp.License = ea;
            return temp;
        }
        #endregion Methods
    }
}
