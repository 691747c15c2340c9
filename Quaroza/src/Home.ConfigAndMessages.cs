
/*
 * Loads saved settings into the Home form's ports, voice processes and window layout, fills the 50
 * pond configuration slots with defaults, and routes GUI updates through a locked queue. Other
 * code calls the public setters such as SetPolled, AppendMessage and FlashTX, which only enqueue a
 * guiHelper. guiQueueWork later drains that queue and applies each item to the bar items, the
 * alert control and the message window. Each AwConfig section is read under its own ThreadLock,
 * each pond slot under Datalock[i], and the message window text under WindowLock. The remaining
 * handlers open setup dialogs, show or install license details, test alarm sounds and toggle the
 * quick charts.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using License_Info;
using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Text;
using System.Windows.Forms;
using Clipboard = System.Windows.Forms.Clipboard;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Quaroza
{
    public partial class Home : XtraForm
    {
        #region Config and Com ports

        /// <summary>
        /// Load in the configuration settings from the AwConfig files
        /// </summary>
        private void LoadConfigValues()
        {
            // All radio settings are copied under the Radio section's lock, so port names, baud
            // rates and loop time come from one consistent snapshot.
            lock (AwConfig.Radio.ThreadLock)
            {
                Digi.Comenable2 = AwConfig.Radio.ComEnable2;
                Digi.SetPort(1, AwConfig.Radio.Port1name, AwConfig.Radio.Baud1);
                // The second port is configured only when ComEnable2 is set; otherwise port 2
                // keeps whatever settings Digi already has.
                if (Digi.Comenable2)
                {
                    Digi.SetPort(2, AwConfig.Radio.Port2name, AwConfig.Radio.Baud2);
                }
                CommsProcess.SetLooptime(AwConfig.Radio.LoopTime);
            }
            lock (AwConfig.IVR.ThreadLock)
            {
                VoiceProcess.PortName = AwConfig.IVR.VoiceModemName;
                WebVoiceProcess.PortName = AwConfig.IVR.HostName;
            }
            // All five size items are cleared first, so a stored PondIconSize other than 100, 125,
            // 175, 225 or 275 leaves every size item unchecked.
            size_icon.Checked = false;
            size_small.Checked = false;
            size_medium.Checked = false;
            size_large.Checked = false;
            size_miniplus.Checked = false;
            lock (AwConfig.View.ThreadLock)
            {
                switch (AwConfig.View.PondIconSize)
                {
                    case 100:
                        size_icon.Checked = true;
                        break;

                    case 125:
                        size_miniplus.Checked = true;
                        break;

                    case 175:
                        size_small.Checked = true;
                        break;

                    case 225:
                        size_medium.Checked = true;
                        break;

                    case 275:
                        size_large.Checked = true;
                        break;
                }
                // The two temperature items are set as opposites from the single Celsius flag, so
                // exactly one of them is checked.
                temp_fahr.Checked = !AwConfig.View.Celsius;
                temp_celsius.Checked = AwConfig.View.Celsius;
                // The fallback is used only when both dimensions are too small; for example, a
                // stored 700 x 900 size is kept because its height is not below 600.
                if ((AwConfig.View.Sizes.Home.Width < 800) && (AwConfig.View.Sizes.Home.Height < 600))
                {
                    Size = new Size(800, 600);
                    Location = new Point(50, 50);
                }
                else
                {
                    Size = AwConfig.View.Sizes.Home;
                    Location = AwConfig.View.Locations.Home;
                    if (AwConfig.View.HomeMaximized == true)
                    {
                        WindowState = FormWindowState.Maximized;
                        // Once the form is maximized, the size assigned is 100 pixels smaller in
                        // each dimension than the stored one, so a stored 1280 x 1024 becomes 1180
                        // x 924.
                        Size = new Size(AwConfig.View.Sizes.Home.Width - 100, AwConfig.View.Sizes.Home.Height - 100);
                    }
                }
                Pond_home.Size = AwConfig.View.Sizes.PondHome;
                Pond_home.Location = AwConfig.View.Locations.PondHome;
                Pond_home.SetPointsForm.Size = AwConfig.View.Sizes.SetPoint;
                Pond_home.SetPointsForm.Location = AwConfig.View.Locations.SetPoint;
                Pond_home.SetPoints2630.Size = AwConfig.View.Sizes.SetPoint;
                Pond_home.SetPoints2630.Location = AwConfig.View.Locations.SetPoint;
                Pond_home.GraphView.Size = AwConfig.View.Sizes.Graph;
                // A stored graph position is applied only if the working area of at least one
                // current screen contains it, which keeps a position saved on a screen that is no
                // longer attached from placing the window out of view.
                Screen[] screen = Screen.AllScreens;
                for (int i = 0; i < screen.Length; i++)
                {
                    if (screen[i].WorkingArea.Contains(AwConfig.View.Locations.Graph))
                    {
                        Pond_home.GraphView.Location = AwConfig.View.Locations.Graph;
                        break;
                    }
                }
                for (int i = 0; i < screen.Length; i++)
                {
                    if (screen[i].WorkingArea.Contains(AwConfig.View.Locations.AmpsGraph))
                    {
                        Pond_home.AmpsGraphView.Location = AwConfig.View.Locations.AmpsGraph;
                        break;
                    }
                }
                // The first loop above takes the stored graph position only when it falls inside some
                // screen's working area; otherwise the graph keeps its current position. AmpsGraphView
                // gets the same test, then this line sets it to (10, 10).
                Pond_home.AmpsGraphView.Location = new Point(10, 10);
            }
        } //end of load_config_values

        /// <summary>
        /// Check user version of the program against the latest
        /// </summary>
        /// <param name="MyVersion"></param>
        /// <returns></returns>
        private bool LastVersionOlderThan(string MyVersion)
        {
            string[] strings;
            strings = MyVersion.Split('.');
            // A string with fewer than four dot-separated parts counts as newer, so the caller
            // treats it as needing an update; parts after the fourth are ignored.
            if (strings.Length < 4)
            {
                return true; // invalid, so update
            }
            // Convert.ToInt32 throws a FormatException on a part that is not a whole number, and
            // that exception is not caught here.
            int LATEST_VERSION_MAJ = Convert.ToInt32(strings[0]);
            int LATEST_VERSION_MIN = Convert.ToInt32(strings[1]);
            int LATEST_VERSION_CONSTRUCT = Convert.ToInt32(strings[2]);
            int LATEST_VERSION_REV = Convert.ToInt32(strings[3]);
            // These four values are the stored version in AwConfig.View.Version, compared field by
            // field against the parsed string.
            int last_version = AwConfig.View.Version.Major;
            int last_major = AwConfig.View.Version.Minor;
            int last_build = AwConfig.View.Version.Build;
            int last_rev = AwConfig.View.Version.Revision;
            if (last_version < LATEST_VERSION_MAJ)
                return true;
            if (last_major < LATEST_VERSION_MIN && last_version <= LATEST_VERSION_MAJ)
            {
                return true;
            }
            if (last_build < LATEST_VERSION_CONSTRUCT && last_major <= LATEST_VERSION_MIN && last_version <= LATEST_VERSION_MAJ)
            {
                return true;
            }
            if (last_rev < LATEST_VERSION_REV && last_build <= LATEST_VERSION_CONSTRUCT && last_major <= LATEST_VERSION_MIN && last_version <= LATEST_VERSION_MAJ)
            {
                return true;
            }
            return false;
        }
        #endregion Config and Com ports

        #region Pond Configuration

        /// <summary>
        /// After an upgrade, build a new Pond Config file with default values
        /// </summary>
        private void CreateNewConfigs()
        {
            // Slot 0 becomes the single enabled pond, with default names, a fixed PondID and all
            // six EA flags on, so a fresh configuration has one usable pond.
            lock (Datalock[0])
            {
                PondConfig.Pond[0].Enabled = true;
                PondConfig.Pond[0].UseBuoy2 = false;
                PondConfig.Pond[0].InService = false;
                PondConfig.Pond[0].Name = "Pond 1";
                PondConfig.Pond[0].Aerator1 = "Aerator 1";
                PondConfig.Pond[0].Aerator2 = "Aerator 2";
                PondConfig.Pond[0].Aerator3 = "Aerator 3";
                PondConfig.Pond[0].Aerator4 = "Aerator 4";
                PondConfig.Pond[0].Aerator5 = "Aerator 5";
                PondConfig.Pond[0].Aerator6 = "Aerator 6";
                PondConfig.Pond[0].Buoy1 = "Buoy 1";
                PondConfig.Pond[0].Buoy2 = "Buoy 2";
                PondConfig.Pond[0].PondID = 0x4044;
                PondConfig.Pond[0].EA1 = true;
                PondConfig.Pond[0].EA2 = true;
                PondConfig.Pond[0].EA3 = true;
                PondConfig.Pond[0].EA4 = true;
                PondConfig.Pond[0].EA5 = true;
                PondConfig.Pond[0].EA6 = true;
                PondConfig.Pond[0].DailySMS = false;
                PondConfig.Pond[0].OnetimeSMS = false;
            }
            // Slots 1 to 49 are blanked one at a time, each under its own Datalock entry, so code
            // holding the lock of one pond never sees that pond half reset.
            for (int i = 1; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    PondConfig.Pond[i].Enabled = false;
                    PondConfig.Pond[i].UseBuoy2 = false;
                    PondConfig.Pond[i].InService = false;
                    PondConfig.Pond[i].Name = "";
                    PondConfig.Pond[i].Aerator1 = "";
                    PondConfig.Pond[i].Aerator2 = "";
                    PondConfig.Pond[i].Aerator3 = "";
                    PondConfig.Pond[i].Aerator4 = "";
                    PondConfig.Pond[i].Aerator5 = "";
                    PondConfig.Pond[i].Aerator6 = "";
                    PondConfig.Pond[i].Buoy1 = "";
                    PondConfig.Pond[i].Buoy2 = "";
                    PondConfig.Pond[i].PondID = 0;
                    PondConfig.Pond[i].EA1 = false;
                    PondConfig.Pond[i].EA2 = false;
                    PondConfig.Pond[i].EA3 = false;
                    PondConfig.Pond[i].EA4 = false;
                    PondConfig.Pond[i].EA5 = false;
                    PondConfig.Pond[i].EA6 = false;
                    PondConfig.Pond[i].DailySMS = false;
                    PondConfig.Pond[i].OnetimeSMS = false;
                }
            }
            // The defaults are written to storage only after all 50 slots have been filled in.
            Saveponds();
        } //end of create_new_configs

        /// <summary>
        /// After upgrade, add new ponds and configs if there are existing ponds
        /// </summary>
        /// <param name="existing"></param>
        private void CreateNewConfigs(int existing)
        {
            // Only slots from existing through 49 are blanked, which keeps the ponds already
            // configured. When existing is 50 or more the loop does not run, but the ponds are
            // still saved.
            for (int i = existing; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    PondConfig.Pond[i].Enabled = false;
                    PondConfig.Pond[i].UseBuoy2 = false;
                    PondConfig.Pond[i].InService = false;
                    PondConfig.Pond[i].Name = "";
                    PondConfig.Pond[i].Aerator1 = "";
                    PondConfig.Pond[i].Aerator2 = "";
                    PondConfig.Pond[i].Aerator3 = "";
                    PondConfig.Pond[i].Aerator4 = "";
                    PondConfig.Pond[i].Aerator5 = "";
                    PondConfig.Pond[i].Aerator6 = "";
                    PondConfig.Pond[i].Buoy1 = "";
                    PondConfig.Pond[i].Buoy2 = "";
                    PondConfig.Pond[i].PondID = 0;
                    PondConfig.Pond[i].EA1 = false;
                    PondConfig.Pond[i].EA2 = false;
                    PondConfig.Pond[i].EA3 = false;
                    PondConfig.Pond[i].EA4 = false;
                    PondConfig.Pond[i].EA5 = false;
                    PondConfig.Pond[i].EA6 = false;
                    PondConfig.Pond[i].DailySMS = false;
                    PondConfig.Pond[i].OnetimeSMS = false;
                }
            }
            Saveponds();
        }
        #endregion Pond Configuration

        #region Gui Helpers

        /// <summary>
        /// Callers on any thread use this to hand work to guiQueueWork; the queue is only changed
        /// while guiQueueThreadLock is held.
        /// </summary>
        private void guiQueueWrite(guiHelper.worktype type, object value)
        {
            lock (guiQueueThreadLock)
            {
                guiQueue.Enqueue(new guiHelper(type, value));
            }
        }

        /// <summary>
        /// Handle gui updates from the queue so it always executes in the proper thread
        /// </summary>
        private void guiQueueWork()
        {
            // Each pass dequeues one item while holding the lock and handles it after releasing
            // the lock, so producers are not blocked while controls update. The loop ends on the
            // first pass that finds the queue empty.
            bool loop = true;
            guiHelper help = null;
            while (loop)
            {
                lock (guiQueueThreadLock)
                {
                    if (guiQueue.Count > 0)
                    {
                        loop = true;
                        help = (guiHelper)guiQueue.Dequeue();
                    }
                    else
                    {
                        loop = false;
                    }
                }
                // Items enqueued while this loop runs, including the AppendWindow item that the
                // AppendMessage case adds, are handled in the same drain before it returns.
                if (loop)
                {
                    switch (help.Work)
                    {
                        case guiHelper.worktype.SetMQTT:
                            // 0 hides the MQTT indicator, 1 shows it with image 5, and any other
                            // value, including 2, shows it with image 6.
                            switch (help.number)
                            {
                                case 0:
                                    mqttStatus.Visibility = BarItemVisibility.Never;
                                    mqttStatus.ImageIndex = 4;
                                    break;

                                case 1:
                                    mqttStatus.Visibility = BarItemVisibility.Always;
                                    mqttStatus.ImageIndex = 5;
                                    break;

                                case 2:
                                default:
                                    mqttStatus.Visibility = BarItemVisibility.Always;
                                    mqttStatus.ImageIndex = 6;
                                    break;
                            }
                            break;

                        case guiHelper.worktype.setPolledWork:
                            barStaticItem1.Caption = help.text; // set the comm display
                            break;

                        case guiHelper.worktype.setUpdatePondWork:
                            UpdateSinglePond(help.number);
                            break;

                        // A full message shows a pop-up, may beep, and then also queues the text
                        // with the current time for the message window; AppendPopUpMessage does
                        // the same without the window entry.
                        case guiHelper.worktype.AppendMessage:
                            lock (AwConfig.Alarm.ThreadLock)
                            {
                                switch (AwConfig.Alarm.PopUpLocation)
                                {
                                    case AwConfig.Alarm.PopLocation.LowerRight:
                                        alertControl1.FormLocation = AlertFormLocation.BottomRight;
                                        break;

                                    case AwConfig.Alarm.PopLocation.LowerLeft:
                                        alertControl1.FormLocation = AlertFormLocation.BottomLeft;
                                        break;
                                }
                                // PopUpTime is in seconds and AutoFormDelay is in milliseconds, so
                                // a PopUpTime of 5 gives 5000. A PopUpLocation other than
                                // LowerRight or LowerLeft leaves the previous FormLocation in
                                // place.
                                alertControl1.AutoFormDelay = AwConfig.Alarm.PopUpTime * 1000;
                            }
                            // The link is stored in the alert's Tag so that code handling the
                            // alert later can read it back.
                            AlertInfo info = new AlertInfo(help.message.caption, help.message.text);
                            info.Tag = help.message.link;
                            alertControl1.Show(null, info);
                            lock (AwConfig.Alarm.ThreadLock)
                            {
                                if (AwConfig.Alarm.PopUpBeep)
                                {
                                    Microsoft.VisualBasic.Interaction.Beep(); // beep
                                }
                            }
                            AppendWindow(help.message.text + "\r\n" + DateTime.Now.ToString());
                            break;

                        // This case repeats the pop-up and beep settings of AppendMessage but adds
                        // nothing to the message window or the logs.
                        case guiHelper.worktype.AppendPopUpMessage:
                            lock (AwConfig.Alarm.ThreadLock)
                            {
                                switch (AwConfig.Alarm.PopUpLocation)
                                {
                                    case AwConfig.Alarm.PopLocation.LowerRight:
                                        alertControl1.FormLocation = AlertFormLocation.BottomRight;
                                        break;

                                    case AwConfig.Alarm.PopLocation.LowerLeft:
                                        alertControl1.FormLocation = AlertFormLocation.BottomLeft;
                                        break;
                                }
                                alertControl1.AutoFormDelay = AwConfig.Alarm.PopUpTime * 1000;
                            }                            
                            AlertInfo Info = new AlertInfo(help.message.caption, help.message.text);
                            Info.Tag = help.message.link;
                            alertControl1.Show(null, Info);
                            lock (AwConfig.Alarm.ThreadLock)
                            {
                                if (AwConfig.Alarm.PopUpBeep)
                                {
                                    Microsoft.VisualBasic.Interaction.Beep(); // beep
                                }
                            }
                            break;

                        case guiHelper.worktype.AppendWindow:
                            // WindowLock is the same lock that ReadWindow and the clear button
                            // use, so the text is never read or cleared while it is being
                            // rewritten and trimmed.
                            lock (WindowLock)
                            {
                                // New text goes on top, so the newest entries come first and the
                                // trimming below drops the oldest lines at the bottom.
                                MessageWindow.Text = help.text + "\r\n" + MessageWindow.Text;
                                string[] list;
                                if (MessageWindow.Lines.Length > 250)
                                {
                                    list = new string[250];
                                    for (int i = 0; i < list.Length; i++)
                                    {
                                        list[i] = MessageWindow.Lines[i];
                                    }
                                    MessageWindow.Lines = list;
                                }
                                // The LogProgram flag is copied under the View lock and tested
                                // after the lock is released, so the file write does not hold that
                                // lock.
                                bool logenabled = false;
                                lock (AwConfig.View.ThreadLock)
                                {
                                    logenabled = AwConfig.View.LogProgram;
                                }
                                if (logenabled == true)
                                {
                                    try
                                    {
                                        // LogPaths is joined directly with the relative folder, so
                                        // it is expected to end with a path separator. The
                                        // directory is created the first time it is needed.
                                        string filename = LogPaths + @"Program Log\Log.txt";
                                        if (!Directory.Exists(Path.GetDirectoryName(filename)))
                                        {
                                            Directory.CreateDirectory(Path.GetDirectoryName(filename));
                                        }
                                        // The write is ASCII, so characters outside that range are
                                        // stored as question marks. Any failure to create the
                                        // folder or write the file is ignored, so logging never
                                        // stops the queue from draining.
                                        File.AppendAllText(filename, help.text + "\r\n", Encoding.ASCII);
                                    }
                                    catch { }
                                }
                                // This log call runs whether or not LogProgram is set.
                                ProgLog.WriteProgLog(ProgLog.LogThread.None, help.text);
                            }
                            break;

                        case guiHelper.worktype.PrintSnooze:
                            SnoozeText.Caption = help.text; // set the snooze display
                            break;

                        case guiHelper.worktype.PrintStatus:
                            // Switching Enabled off and on before setting a 60000 ms (60 s)
                            // Interval restarts StatusText's count, so every new status starts a
                            // fresh period.
                            StatusText.Enabled = false;
                            StatusText.Enabled = true;
                            StatusText.Interval = 60000;
                            StatusBar.Caption = help.text; // set the comm display
                            break;

                        case guiHelper.worktype.FlashTx:
                            // Image 0 marks activity; timertx fires after 400 ms and its handler
                            // restores image 1 and stops the timer, so each call gives one short
                            // flash.
                            BarTX.ImageIndex = 0;
                            timertx.Interval = 400;
                            timertx.Enabled = true;
                            break;

                        case guiHelper.worktype.FlashRx:
                            BarRX.ImageIndex = 0;
                            timerrx.Interval = 400;
                            timerrx.Enabled = true;
                            break;

                        case guiHelper.worktype.FlashBadRx:
                            // A bad receive uses image 3 instead of 0 but the same 400 ms timer,
                            // so timerrx_Elapsed resets it to image 1 in the same way.
                            BarRX.ImageIndex = 3;
                            timerrx.Interval = 400;
                            timerrx.Enabled = true;
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each public setter below only enqueues work; the change shows up when guiQueueWork next
        /// drains the queue.
        /// </summary>
        public void SetMqtt(int Value)
        {
            guiQueueWrite(guiHelper.worktype.SetMQTT, Value);
        }

        public void SetPolled(string text)
        {
            guiQueueWrite(guiHelper.worktype.setPolledWork, text);
        }

        public void SetUpdatePond(int Pond)
        {
            guiQueueWrite(guiHelper.worktype.setUpdatePondWork, Pond);
        }

        /// <summary>
        /// The beep argument is stored in the guiMessage, but guiQueueWork decides on beeping from
        /// AwConfig.Alarm.PopUpBeep.
        /// </summary>
        public void AppendMessage(string caption, string text, string link = "", bool beep = false)
        {
            guiQueueWrite(guiHelper.worktype.AppendMessage, new guiMessage(caption, text, link, beep));
        }
        public void AppendPopUpMessage(string caption, string text, string link, bool beep)
        {
            guiQueueWrite(guiHelper.worktype.AppendPopUpMessage, new guiMessage(caption, text, link, beep));
        }

        public void AppendWindow(string text)
        {
            guiQueueWrite(guiHelper.worktype.AppendWindow, text);
        }

        public void PrintSnoozeStatus(string text)
        {
            guiQueueWrite(guiHelper.worktype.PrintSnooze, text);
        }

        /// <summary>
        /// The text is read directly under WindowLock, not through the queue, so entries still
        /// waiting in the queue are not included yet.
        /// </summary>
        public string ReadWindow()
        {
            string ret;
            lock (WindowLock)
            {
                ret = MessageWindow.Text;
            }
            return ret;
        }

        public void PrintStatus(string text)
        {
            guiQueueWrite(guiHelper.worktype.PrintStatus, text);
        }

        public void FlashRX()
        {
            guiQueueWrite(guiHelper.worktype.FlashRx, true);
        }

        public void FlashRX(bool bad)
        {
            guiQueueWrite(guiHelper.worktype.FlashBadRx, true);
        }

        public void FlashTX()
        {
            guiQueueWrite(guiHelper.worktype.FlashTx, true);
        }

        /// <summary>
        /// A name other than MainThreadName is only written to the console; the icon is still reset
        /// and the timer stopped.
        /// </summary>
        private void timerrx_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (System.Threading.Thread.CurrentThread.Name != MainThreadName)
            {
                Console.WriteLine("Thread problem {0}", System.Threading.Thread.CurrentThread.Name);
            }
            BarRX.ImageIndex = 1;
            timerrx.Enabled = false;
        }

        private void timertx_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (System.Threading.Thread.CurrentThread.Name != MainThreadName)
            {
                Console.WriteLine("Thread problem {0}", System.Threading.Thread.CurrentThread.Name);
            }
            BarTX.ImageIndex = 1;
            timertx.Enabled = false;
        }
        #endregion Gui Helpers

        #region Handlers

        //___________________________________________________________________
        //
        //               Program/Form/Control Methods and handlers
        //___________________________________________________________________

        private void radioToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Menu Handler Configure Msg
        /// Menu Handler called from the menu item on the menu bar
        /// </summary>
        private void textSMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The SMS settings are refreshed before the modal dialog opens so that it shows
            // current values; ShowSMS does the same.
            Smsconfig.UpdateAll();
            Smsconfig.ShowDialog();
        }

        /// <summary>
        /// Menu Handler - clear message window Handler
        /// Menu Handler called from the editMessage Window button on the menu bar
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Clearing is done under WindowLock so it cannot interleave with the read-modify-write
            // in the AppendWindow case.
            lock (WindowLock)
            {
                MessageWindow.Text = "";
            }
        }

        /// <summary>
        /// Set Menu Colors Handler
        /// Show a color dialog.
        /// </summary>
        private void menuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.ShowDialog();
        }

        /// <summary>
        /// Handler from Menu - Show the about info with current program versions
        /// </summary>
        private void help_about_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            HelpAbout box = new HelpAbout();
            box.StartPosition = FormStartPosition.CenterScreen;
            Infralution.Licensing.EncryptedLicenseProvider elp = new Infralution.Licensing.EncryptedLicenseProvider();
            Infralution.Licensing.EncryptedLicense license;
            // Reading the license file is serialized with other license code through LicenseLock.
            lock (LicenseLock)
            {
                license = elp.GetLicense(LICENSE_PARAMETERS, _licenseFile);
            }
            // A null license is shown as unregistered; a license whose product info fails to parse
            // falls to the catch below and shows "Unregistered" with no expiration.
            if (license == null)
            {
                box.labelRegisteredTo.Text = "Unregistered Version";
            }
            else
            {
                try
                {
                    LicenseInformation info = new LicenseInformation(license.ProductInfo);
                    box.labelRegisteredTo.Text = "Registered to " + Environment.MachineName;
                    string str = "";
                    // A license type other than Retail, Evaluation or Leased leaves the expiration
                    // text empty.
                    if (info.LicenseType == LicenseInformation.LicenseTypes.Retail)
                        str = "No expiration";
                    else if (info.LicenseType == LicenseInformation.LicenseTypes.Evaluation)
                        str = "Evaluation expiration " + info.Expiration.ToShortDateString();
                    else if (info.LicenseType == LicenseInformation.LicenseTypes.Leased)
                        str = "Lease expiration " + info.Expiration.ToShortDateString();
                    box.Expiration.Text = str;
                    if (info.IVR)
                    {
                        box.IVR.Text = "PhoneConnect enabled";
                    }
                    else
                    {
                        box.IVR.Text = "";
                    }
                }
                catch
                {
                    box.labelRegisteredTo.Text = "Unregistered";
                    box.Expiration.Text = "";
                }
            }
            box.AutoClose = true;
            box.Show();
        }

        /// <summary>
        /// Handler from Menu - Show the registration screen until a valid license is entered
        /// or the user cancels.
        /// </summary>
        private void help_register_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Infralution.Licensing.EncryptedLicenseProvider elp = new Infralution.Licensing.EncryptedLicenseProvider();
            Infralution.Licensing.EncryptedLicense license = null;
            // The registration dialog comes back after each rejected key and the loop ends only
            // when a key is accepted or the user cancels; a new Registration form is created on
            // each pass.
            while (license == null)
            {
                Infralution.Licensing.EncryptedLicenseProvider elpValidate = new Infralution.Licensing.EncryptedLicenseProvider();
                Licensing.Registration Reg = new Licensing.Registration();
                DialogResult retval = Reg.ShowDialog();
                LicenseInformation info = new LicenseInformation();
                if (retval == DialogResult.Cancel) 
                    return;
                try
                {
                    license = elpValidate.ValidateLicenseKey(LICENSE_PARAMETERS, Reg.KeyString);
                    info = new LicenseInformation(license.ProductInfo);
                    // A machine ID mismatch rejects every license except an evaluation, and a past
                    // expiration rejects every license except a retail one. Setting license back
                    // to null keeps the loop going.
                    if (!info.CompareID(ComputerID.ComputeID, ComputerID.ComputeAlternateID) && info.LicenseType != LicenseInformation.LicenseTypes.Evaluation)
                    {
                        license = null;
                        info = null;
                        XtraMessageBox.Show("License not accepted, ID does not match");
                    }
                    else if (DateTime.Now > info.Expiration && info.LicenseType != LicenseInformation.LicenseTypes.Retail)
                    {
                        license = null;
                        info = null;
                        XtraMessageBox.Show("License has expired.");
                    }
                    else
                    {
                        if (info.LicenseType == LicenseInformation.LicenseTypes.Retail)
                        {
                            XtraMessageBox.Show("Thank you for registering Aerware Oxygen!"); // inform user of acceptance.
                            help_register.Caption = "Change License"; // change menu to remove "register" option
                        }
                        else if (info.LicenseType == LicenseInformation.LicenseTypes.Leased)
                        {
                            XtraMessageBox.Show("Thank you for leasing Aerware Oxygen! \r Your expiration is " + info.Expiration.ToShortDateString()); // inform user of acceptance.
                            help_register.Caption = "Update License";
                        }
                        else if (info.LicenseType == LicenseInformation.LicenseTypes.Evaluation)
                        {
                            XtraMessageBox.Show("Thank you for Evaluating Aerware Oxygen! \r Your expiration is " + info.Expiration.ToShortDateString()); // inform user of acceptance.
                            help_register.Caption = "Register";
                        }
                        // If installing the license file fails, the error is shown, but the IVR
                        // setting below is still applied and the loop still ends because license
                        // is not null.
                        try
                        {
                            elpValidate.InstallLicense(_licenseFile, license);  // send the file on its way
                        }
                        catch (Exception ex)
                        {
                            XtraMessageBox.Show(ex.ToString());
                        }
                        // The IVR flag in the configuration and the visibility of the IVR snooze
                        // item both follow the IVR flag of the accepted license.
                        lock (AwConfig.IVR.ThreadLock)
                        {
                            AwConfig.IVR.Enabled = info.IVR; // enable IVR if licensed for it
                        }
                        if (info.IVR)
                        {
                            barIVRsnooze.Visibility = BarItemVisibility.Always; // enable the IVR menu item
                        }
                        else
                        {
                            barIVRsnooze.Visibility = BarItemVisibility.Never;
                        }
                    }
                }
                catch (Exception ex)
                {
                    license = null;
                    info = null;
                    XtraMessageBox.Show("License not accepted\r\n" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Handler from Menu - make a new pond by popping up the Setup window in new pond mode
        /// </summary>
        private void Setup_newpond_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // findemptyconfig returns 0xFFF when it finds no free slot, and in that case no setup
            // dialog is opened.
            int id = findemptyconfig();
            if (id == 0xFFF)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Maximum number of ponds");
                return;
            }
            // Setopeningdata is called under the chosen slot's Datalock, with true passed for a
            // new pond.
            lock (Datalock[id])
            {
                POND_SETUP.Setopeningdata(id, true);
            }
            // The setup fields are then reset to blank defaults, with an ID of 000 (hex 0000) and
            // twelve aerator names.
            POND_SETUP.Pondname.Text = "Pond ";
            POND_SETUP.OutOfService.Checked = false;
            POND_SETUP.Buoyenable.Checked = false;
            POND_SETUP.ID.Text = "000";
            POND_SETUP.IDhex.Text = "0000";
            POND_SETUP.A1name.Text = "Aerator 1";
            POND_SETUP.A2name.Text = "Aerator 2";
            POND_SETUP.A3name.Text = "Aerator 3";
            POND_SETUP.A4name.Text = "Aerator 4";
            POND_SETUP.A5name.Text = "Aerator 5";
            POND_SETUP.A6name.Text = "Aerator 6";
            POND_SETUP.A7name.Text = "Aerator 7";
            POND_SETUP.A8name.Text = "Aerator 8";
            POND_SETUP.A9name.Text = "Aerator 9";
            POND_SETUP.A10name.Text = "Aerator 10";
            POND_SETUP.A11name.Text = "Aerator 11";
            POND_SETUP.A12name.Text = "Aerator 12";
            POND_SETUP.Buoy1name.Text = "Buoy 1";
            POND_SETUP.Buoy2name.Text = "Buoy 2";
            // Only six check boxes are set here, all checked.
            POND_SETUP.checkBox1.Checked = true;
            POND_SETUP.checkBox2.Checked = true;
            POND_SETUP.checkBox3.Checked = true;
            POND_SETUP.checkBox4.Checked = true;
            POND_SETUP.checkBox5.Checked = true;
            POND_SETUP.checkBox6.Checked = true;
            POND_SETUP.ShowDialog();
        }

        /// <summary>
        /// Handler from Menu - make a new config by popping up the main pond list window in new pond mode
        /// </summary>
        private void setup_pondlist_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each of these setup handlers creates a fresh form, loads it where needed, shows it
            // modally and disposes it once the dialog closes.
            SetupForm pl = new SetupForm(this);
            pl.LoadForm();
            pl.ShowDialog();
            pl.Dispose();
        }

        /// <summary>
        /// Handler from Menu - show the text schedule form
        /// </summary>
        private void setup_page_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Text_Schedule t = new Text_Schedule(this);
            t.Loadall();
            t.ShowDialog();
            t.Dispose();
        }

        /// <summary>
        /// Handler from Menu - show the battery monitor form
        /// </summary>
        private void setup_power_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BatteryMonitorForm batt = new BatteryMonitorForm(this)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            batt.ShowDialog();
            batt.Dispose();
        }

        /// <summary>
        /// Handler from Menu - show the port setting form
        /// </summary>
        private void setup_portsettings_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ComSet com = new ComSet(this);
            com.Listcomports();
            com.ShowDialog();
            com.Dispose();
        }

        /// <summary>
        /// Handler from Menu - show the messaging form as the user has requested
        /// </summary>
        private void setup_alarm_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowSMS();
        }

        /// <summary>
        /// Handler from Menu - Test the sound config for the high Alarm
        /// </summary>
        private void Messaging_High_Test(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // PlaySync blocks the UI thread until the sound finishes. A missing or unreadable file
            // makes it throw. Under Mono without a sound card it never finishes (the silent device
            // takes no samples), so the test sound is stopped after 2 s.
            var player = new System.Media.SoundPlayer
            {
                SoundLocation = SoundTestHigh
            };
            System.Threading.Tasks.Task.Delay(2000).ContinueWith(t => player.Stop());
            player.PlaySync();
        }
        /// <summary>
        /// Handler from Menu - Test the sound config for the low Alarm
        /// </summary>
        private void Messaging_Low_Test(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var player = new System.Media.SoundPlayer
            {
                SoundLocation = SoundTestLow
            };
            // The low-alarm test uses the same 2-second stop as the high-alarm test.
            System.Threading.Tasks.Task.Delay(2000).ContinueWith(t => player.Stop());
            player.PlaySync();
        }

        /// <summary>
        /// Show the SMS Dialog with the extra check for updated values
        /// </summary>
        public void ShowSMS()
        {
            Smsconfig.UpdateAll();
            Smsconfig.ShowDialog();
        }

        private void ViewQuickChartClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The button's Tag holds the next action. "Open" shows the charts and switches the Tag
            // to "Close"; any other value, including a null Tag, resets it to "Open" and closes
            // the charts.
            if((string)barButtonQuickCharts.Tag == "Open")
            {
                ShowQuickChart();
                barButtonQuickCharts.Tag = "Close";
                barButtonQuickCharts.Caption = "Close Charts";
            }
            else
            {
                barButtonQuickCharts.Tag = "Open";
                barButtonQuickCharts.Caption = "Quick Charts";
                CloseQuickChart();
            }
        }
        #endregion Handlers
    }
}
