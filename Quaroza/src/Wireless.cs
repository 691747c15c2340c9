/*
 * Polls up to 50 pond controllers over a shared radio, and serves read and write requests for them
 * from a single loop thread. MainLoop walks the pond slots. When this station is the configured
 * master, or has taken over as a temporary one, it calls Poll for each slot, fits hardship tasks
 * (amps, buoy and calibration logs, clock set) and queued commands into the slot, and then does
 * the mastership bookkeeping. Other threads call Write26x0 or Read26x0, which queue a ZALNENO.CMD
 * and block on its semaphore until CheckCommandQueue runs the matching _rx or _tx handler on the
 * loop thread. Status packets received in CheckQuaroza update pond state, and CRC comparison keeps
 * a database copy and per-pond config files in step with each controller's settings. Initialize
 * must come before Start, and the same loop also runs 2620 bootloader flashing and a stepwise 2630
 * firmware update.
 */
using Quaroza.Radio_Communication;
using static Quaroza.Radio_Communication.Packet;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace Quaroza
{
    /// <summary>
    /// Other threads touch only a few members. polling is read and written under Looplock, abort
    /// and the volatile error flags are single reads and writes, and the command queue is locked on
    /// itself. Nearly everything else is read and written on the MainLoop thread, including the
    /// handlers that the queue dispatches to.
    /// </summary>
    public class Wireless
    {
        #region Public Variables
        /// <summary>
        /// Length of one poll slot in milliseconds. Poll uses it as the answer window and as the
        /// time left to wait. MasterActivities derives its takeover and step-down delays from it.
        /// SetLooptime rescales it from hundredths of a second.
        /// </summary>
        public int loopPeriod = 1000;

        /// <summary>
        /// Each of these folders ends in a separator, so log and config file names are added by
        /// plain string concatenation instead of Path.Combine.
        /// </summary>
        public static readonly string BuoyLogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quaroza\\\\Buoy\\\\");
        public static readonly string ConfigStorePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quaroza\\\\Configs\\\\");
        /// <summary>
        /// The database file and its backup are handed to dbPondData in Initialize, before its Init
        /// call.
        /// </summary>
        public static readonly string PondDataFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quaroza\\pond_data.db");
        public static readonly string PondDataFileBackupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quaroza\\pond_data.bak.db");
        #endregion Public Variables

        #region Private Variables
        /// <summary>
        /// The first round ends once FirstRoundCounts exceeds this value, checked at the end of
        /// each pass in MainLoop.
        /// </summary>
        const int InitPollsAllowed = 3;
        const int GlobalTries = 7;
        /// <summary>
        /// Total wait of sendFirmPacket, and the per-try wait of TXRXcommand, in milliseconds.
        /// </summary>
        const int GlobalTimeout = 500;
        /// <summary>
        /// Age in minutes, 720 or 12 hours, after which Box2620ConfigHandler for ExtStatus re-reads
        /// a setting type. A random extra of 0 to 35 minutes is added on each check.
        /// </summary>
        const int SYNC_TIMEOUT_MINUTES = 720;

        /// <summary>
        /// Assigned in Initialize under Looplock, together with MyRadio, which is taken from it.
        /// Pond configuration, pond info, locks and display calls all go through it.
        /// </summary>
        private Home MP;

        /// <summary>
        /// Commands queued by Write2610 wait here. Every access locks the queue object itself. Only
        /// the loop thread dequeues, in CheckCommandQueue.
        /// </summary>
        Queue<ZALNENO.CMD> cmdQueue = new Queue<ZALNENO.CMD>();

        private Radio_Communication.Radio MyRadio;

        private TimeSpan ElapsedTime;
        /// <summary>
        /// Time of the last transmission to a pond or the last finished command. MasterActivities
        /// compares it with loopPeriod, and RequestTime waits a set time after it before asking for
        /// mastership.
        /// </summary>
        private DateTime PreviousPoll;
        /// <summary>
        /// Time of the last received packet, or of activity counted as such. A passive station
        /// takes over when it grows old. A lent mastership is reclaimed 2000 ms after it.
        /// </summary>
        private DateTime PreviousRX;
        /// <summary>
        /// Time of the last command exchange. A passive station that borrowed mastership hands it
        /// back once this is 500 ms old and the queue is empty.
        /// </summary>
        private DateTime LastCmd;
        /// <summary>
        /// Pond slot where polling stopped when mastership was lent on an rqma request. MainLoop
        /// resumes from this slot when the lend ends.
        /// </summary>
        private int Holdposition;
        /// <summary>
        /// Set when the borrowing station sends rqrt, which ends a lend at once instead of after
        /// 2000 ms of silence.
        /// </summary>
        private bool ReturnedFlag;
        /// <summary>
        /// True while this poller has lent mastership. The pond loop then sends nothing until the
        /// lend ends.
        /// </summary>
        private bool MasterTransferred;
        /// <summary>
        /// True while a passive station polls in place of an absent master. It is cleared by a
        /// heard rETM, by detecting another poller in MasterActivities, or when the station becomes
        /// the configured master.
        /// </summary>
        private bool TempMaster;
        /// <summary>
        /// Latched from comError after each slot. On an active poller it makes the station send the
        /// reclaim message once and then clears.
        /// </summary>
        private bool comerrortoggle;
        /// <summary>
        /// True only while UpdateFirmware runs the 2620 flash on the loop thread. No pond is polled
        /// during that time.
        /// </summary>
        private bool firmwaredisable;
        /// <summary>
        /// Counts finished passes while this station polls. Reaching InitPollsAllowed + 1 ends the
        /// first round.
        /// </summary>
        private int FirstRoundCounts = 0;
        private bool polling;
        /// <summary>
        /// Set when a send throws or the ports are cycled, and cleared by the next send that
        /// succeeds. While it is set, Poll reopens the ports and stretches the slot to 10000 ms.
        /// </summary>
        private volatile bool comError;
        /// <summary>
        /// Set when no packet has arrived for the whole alarm Poll_Timeout, in minutes.
        /// CommunicationError reports it together with comError.
        /// </summary>
        private volatile bool comTimeout;
        /// <summary>
        /// Set by Abort from another thread. It is checked in CheckLock, in Poll, in the pond loop
        /// and at the end of each pass, so the loop ends after its current exchange.
        /// </summary>
        private volatile bool abort;
        /// <summary>
        /// Filled by the automatic buoy and calibration reads and written to files by
        /// BuoyLogHandler. Each successful read replaces the object, so a file always gets the most
        /// recent read.
        /// </summary>
        ZALNENO.BuoyLog Auto_BuoyTestInfoLog = new ZALNENO.BuoyLog();
        ZALNENO.BuoyLog Auto_BuoyCalInfoLog = new ZALNENO.BuoyLog();
        ZALNENO.CalLog Auto_Box_CalLog = new ZALNENO.CalLog(1);
        /// <summary>
        /// Source of the IV, page-start and frame packets used by both 2620 flash routines.
        /// </summary>
        public ZALNENO.BootLoad BootLoadFile = new ZALNENO.BootLoad();
        /// <summary>
        /// Position of each pond slot in the 2620 setting-type rotation that Box2620ConfigHandler
        /// steps through on every ExtStatus packet.
        /// </summary>
        private ZALNENO.ExtStatusV1.SENT_TYPES[] configTracker = new ZALNENO.ExtStatusV1.SENT_TYPES[50];
        /// <summary>
        /// Last signal strength per pond slot, updated by TXRXBlock and the status reads.
        /// getLastRSSI throws for an index outside 0 to 49.
        /// </summary>
        private int[] lastRSSI = new int[50];
        /// <summary>
        /// Control and progress for the 2620 update. While Go_Done is set, the pond loop breaks and
        /// the next pass calls UpdateFirmware. Clearing it stops a flash before its next page.
        /// </summary>
        public UpdateInfo BootLoadUpdateInfo = new UpdateInfo();
        /// <summary>
        /// Control and progress for the 2630 update. firmware2630Tasks advances it one exchange at
        /// a time from the slot wait in MainLoop.
        /// </summary>
        public Update2630Info upGrd2630Info = new Update2630Info();

        /// <summary>
        /// Guards polling, and the MP and MyRadio assignment in Initialize.
        /// </summary>
        private object Looplock = new Object();
        /// <summary>
        /// Reset whenever a packet is read and whenever the ports are cycled. More than half of
        /// Poll_Timeout without either makes MainLoop reopen both ports.
        /// </summary>
        private DateTime SerialTimeOut = DateTime.Now;
        /// <summary>
        /// Reset whenever a packet is read. The full Poll_Timeout without one sets comTimeout.
        /// </summary>
        private DateTime SerialLastComms = DateTime.Now;
        /// <summary>
        /// Used only by Pause. ST_2 times the slot wait after each poll in MainLoop.
        /// </summary>
        private Stopwatch ST = new Stopwatch();
        private Stopwatch ST_2 = new Stopwatch();
        /// <summary>
        /// Recomputed from MasterLevel at startup and after each pass, and true only for level 1.
        /// </summary>
        private bool Master = true;
        /// <summary>
        /// Starts true, so the first command sent by a passive station asks for mastership first.
        /// </summary>
        private bool SlaveRequestTimeout = true;
        /// <summary>
        /// Read through FirstRound by other code. MainLoop clears it once, and nothing here sets it
        /// back.
        /// </summary>
        private volatile bool intialPollRound = true;
        /// <summary>
        /// Set only when the object is created. A station that never polls ends its first round two
        /// minutes after this time.
        /// </summary>
        private DateTime NonMasterTime = DateTime.Now;

        /// <summary>
        /// Records the current step name and the last exception text. WatchDogKick is called once
        /// per pond slot and once per flash page.
        /// </summary>
        public TraceItem Trace = new TraceItem();
        #endregion Variables
        /// <summary>
        /// True until the loop has finished enough passes, as counted at the end of each pass in
        /// MainLoop.
        /// </summary>
        public bool FirstRound
        {
            get
            {
                return intialPollRound;
            }
        }

        /// <summary>
        /// True while the 2620 flash is running. Polling is suspended for that time because the
        /// loop thread is inside UpdateFirmware.
        /// </summary>
        public bool FirmWareDisable()
        {
            return firmwaredisable;
        }

        public void SetLooptime(int pollPeriod_100)
        {
            // The poll period is given in hundredths of a second: 100 gives a 1000 ms loop.
            loopPeriod = pollPeriod_100 * 10;
        }

        /// <summary>
        /// True when a send threw or the ports were just cycled (comError), or when no packet
        /// arrived for Poll_Timeout minutes (comTimeout).
        /// </summary>
        public bool CommunicationError()
        {
            return comError || comTimeout;
        }

        public int getLastRSSI(int pondIndex)
        {
            return lastRSSI[pondIndex];
        }

        /// <summary>
        /// Only sets the flag. The loop thread sees it at its next check and finishes its current
        /// radio exchange first.
        /// </summary>
        public void Abort()
        {
            abort = true;
        }

        /// <summary>
        /// Must run before Start. CheckLock keeps MainLoop from sending anything until Start sets
        /// polling.
        /// </summary>
        public void Initialize(Home frm1)
        {
            lock (Looplock)
            {
                polling = false;
                MP = frm1;
                MyRadio = MP.Digi;
            }

            dbPondData.dbFileName = PondDataFilePath;
            dbPondData.dbFileNameBackup = PondDataFileBackupPath;

            dbPondData.Init();
        }

        /// <summary>
        /// Lets MainLoop past CheckLock. The loop thread picks this up within about 10 ms.
        /// </summary>
        public void Start()
        {
            lock (Looplock)
            {
                polling = true;
            }
        }

        /// <summary>
        /// Takes effect at the next CheckLock, which runs several times per pond slot. An exchange
        /// in progress finishes first.
        /// </summary>
        public void Stop()
        {
            lock (Looplock)
            {
                polling = false;
            }
        }

        /// <summary>
        /// Runs on its own thread until Abort. Each pass walks slots 0 to 49: poll, hardship task,
        /// slot wait while serving commands, then master bookkeeping and queue draining. After the
        /// pass it updates the first round, re-reads the master level and runs the two radio
        /// watchdogs. An exception ends only the current pass, and the next pass starts again at
        /// slot 0.
        /// </summary>
        public void MainLoop()
        {
            Thread.Sleep(1);
            ProgLog.WriteThreadLog(ProgLog.LogThread.Wireless, "Mainloop started");

            //Setup prevent sleep
            NativeMethods.SetThreadExecutionState(NativeMethods.ES_CONTINUOUS + NativeMethods.ES_SYSTEM_REQUIRED);

            // Waits here until Start has been called, so nothing goes out on the radio before
            // Initialize has set up the radio and database.
            CheckLock();

            // All three times start now, so startup is not taken for radio silence by
            // MasterActivities or by the hand-back check in CheckCommandQueue.
            PreviousPoll = DateTime.Now;
            PreviousRX = DateTime.Now;
            LastCmd = DateTime.Now;

            int j;

            int MasterTest;

            int Timeout;

            lock (AwConfig.Radio.ThreadLock) { MasterTest = AwConfig.Radio.MasterLevel; }
            // MasterLevel 1 makes this station the master. It announces itself at once, so a
            // station that took over stops polling.
            if (MasterTest == 1)
            {
                Master = true;
                ReturnMaster();
            }
            else
                Master = false;

            do
            {
                try
                {
                    Trace.Trace = "Start loop";

                    // A 2620 update requested during a pass breaks the pond loop below, and starts
                    // here at the next pass. It blocks polling until every target has been tried.
                    if (BootLoadUpdateInfo.Go_Done == true)
                    {
                        UpdateFirmware();
                    }

                    // The 50 slots match the per-pond arrays used here and in the handlers. j can
                    // also jump back to Holdposition after a lent mastership ends.
                    for (j = 0; j < 50; j++)
                    {
                        if (abort == true)
                            break;
                        Trace.WatchDogKick();

                        // Leaving the pond loop here lets the next pass reach UpdateFirmware
                        // without finishing the remaining slots.
                        if (BootLoadUpdateInfo.Go_Done == true)
                            break;

                        Trace.Trace = "CheckLock1 @ " + j.ToString();
                        // A Stop request pauses here, before anything is sent for this slot.
                        CheckLock();

                        // Only an active poller, configured or temporary, sends polls. A passive
                        // station goes straight to MasterActivities and receive handling for every
                        // slot.
                        if (Master || TempMaster)
                        {
                            // While mastership is lent out, nothing is sent, which leaves the
                            // channel to the borrowing station.
                            if (!MasterTransferred)
                            {
                                // The loop does not poll harvest buoys. Their state comes from the
                                // heartbeats handled in CheckQuaroza.
                                if (MP.PondConfig.Pond[j].HarvestBuoy == false)
                                {

                                    Trace.Trace = "Poll @ " + j.ToString();
                                    bool AnswerStatus = false;
                                    // Poll returns how much of the slot is left. It is 0 for a
                                    // disabled pond or on abort, so the wait below is then
                                    // skipped.
                                    Timeout = Poll(j, ref AnswerStatus);

                                    if (abort == true)
                                        break;
                                    
                                    
                                    //only do hardship questions if we have an answer and nothing is queued
                                    if (Master == true && AnswerStatus && !CommandWaiting() && !comError && !MP.My_info.Pond[j].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.FirmwareVersion)))
                                    {
                                        //upload Amps on boot
                                        if (!BoxGetVdata(j))
                                            if (!BuoyLogHandler(j))
                                                TimeUpdateHandler(j);
                                    }

                                    // The slot wait is timed from here, after Poll and the
                                    // hardship task. Time spent on those adds to the slot instead
                                    // of being taken from it.
                                    ST_2.Reset();
                                    ST_2.Start();
                                    Trace.Trace = "Wait pause @ " + j.ToString();
                                    // Spends what is left of the poll slot still serving queued
                                    // commands, received packets and 2630 firmware steps. The slot
                                    // shrinks each time Poll waits, and it becomes 10000 ms while
                                    // the radio is in error.
                                    while (ST_2.ElapsedMilliseconds < Timeout)
                                    {
                                        CheckCommandQueue();
                                        CheckRx(j);
                                        // Each call makes at most one 2630 firmware exchange,
                                        // paced by its own speed setting. Several 50 ms rounds can
                                        // pass between packets.
                                        firmware2630Tasks();
                                        Thread.Sleep(50);
                                        CheckLock();
                                    }
                                    ST_2.Stop();

                                    Trace.Trace = "EndPoll @ " + j.ToString();
                                }
                            }
                        }

                        // Runs for every slot, polled or not, so a passive station keeps checking
                        // whether to take over, and a temporary poller keeps checking whether to
                        // stop.
                        MasterActivities();

                        // The latch outlives the reset of comError by the next successful send, so
                        // the reclaim below still happens.
                        if (comError)
                            comerrortoggle = true;

                        if (Master || TempMaster)
                        {
                            if (comerrortoggle)
                            {
                                comerrortoggle = false;
                                // Announces this station again after a radio fault, so a station
                                // that took over while this one could not send stops polling.
                                ReturnMaster();
                            }
                        }

                        if (Master || TempMaster)
                        {
                            if (MasterTransferred == true)
                            {
                                ElapsedTime = DateTime.Now.Subtract(PreviousRX);
                                if ((ElapsedTime.TotalMilliseconds > 2000) || ReturnedFlag == true)
                                {
                                    MasterTransferred = false;
                                    // Picks up polling at the pond that was current when
                                    // mastership was lent out, because Holdposition was saved on
                                    // the rqma request. The request is dropped after 2000 ms
                                    // without received traffic, or as soon as rqrt comes back.
                                    j = Holdposition;
                                }
                            }
                        }

                        Trace.Trace = "CheckLock2 @ " + j.ToString();
                        CheckLock();
                        // On a passive station, this is where status packets from another poller
                        // are read. At most one packet is taken per call.
                        CheckRx(j);
                        Trace.Trace = "CommandWaiting() @ " + j.ToString();

                        // Queued commands are drained before moving to the next pond, so a caller
                        // of Write2610 waits at most one poll slot plus its own exchange.
                        while (CommandWaiting())
                        {
                            CheckCommandQueue();
                            Thread.Sleep(50);
                        }
                    }
                    // Without this pause, a passive station with an empty queue would run passes
                    // back to back, because its pond loop does not wait.
                    Thread.Sleep(10);

                    // FirstRound stays true until more than InitPollsAllowed full passes have run,
                    // which is 4 passes with the value 3. A passive station never polls, so it
                    // ends the first round after 2 minutes of not being master.
                    if (FirstRoundCounts > InitPollsAllowed)
                        intialPollRound = false;
                    else if (Master || TempMaster)
                        FirstRoundCounts++;
                    else if ((DateTime.Now - NonMasterTime).TotalMinutes >= 2)
                        FirstRoundCounts = InitPollsAllowed + 1;

                    lock (AwConfig.Radio.ThreadLock) { MasterTest = AwConfig.Radio.MasterLevel; }
                    if (MasterTest == 1)
                    {
                        // A station that has just been promoted to level 1 announces itself once.
                        if (!Master)    //Reset message send if changed
                            ReturnMaster();
                        // Master is set after ReturnMaster, so !Master above tells a fresh
                        // promotion from a station that was already master.
                        Master = true;
                    }
                    else
                        Master = false;

                    int sleepTimeout;
                    // Poll_Timeout is in minutes and drives both watchdogs below: half of it for
                    // cycling the ports, all of it for the traffic warning.
                    lock (AwConfig.Alarm.ThreadLock) { sleepTimeout = AwConfig.Alarm.Poll_Timeout; }

                    //radio Watchdog block
                    if ((int)(DateTime.Now - SerialTimeOut).TotalMinutes > (sleepTimeout / 2))
                    {
                        // Both sides are whole minutes. With Poll_Timeout 30 the ports are cycled
                        // after 16 full minutes without a packet, because 15 > 15 is false.
                        SerialTimeOut = DateTime.Now; //reset the timer
                        MyRadio.Openport();
                        MyRadio.Openport2();
                        MP.AppendWindow("No radio action detected.  Cycling communication ports." + DateTime.Now.ToString());
                        // Marks the radio as faulted. The next Poll reopens the ports again and
                        // uses a 10000 ms slot, and the latch after the next slot sends the
                        // reclaim message.
                        comError = true;
                    }



                    //commsError detector
                    if ((DateTime.Now - SerialLastComms).TotalMinutes >= sleepTimeout)
                    {
                        // The warning is shown once, on the change from false to true. It is shown
                        // again only after traffic has come back in between.
                        if (comTimeout == false)
                            MP.AppendWindow("No radio traffic, check communications.");
                        comTimeout = true;
                    }
                    else
                        comTimeout = false;
                }
                catch (Exception ex)
                {
                    // Logging comes first, so an exception during shutdown is still recorded
                    // before abort ends the loop.
                    ProgLog.WriteProgLog(ProgLog.LogThread.Wireless, ex.ToString());

                    if (abort == true)
                            break;
                    Trace.ExceptionTrace = ex.ToString();
                    if (abort == true)
                        break;

                }
            } while (abort == false);  // end do
        }

        /// <summary>
        /// Makes at most one buoy or calibration fetch per call, in the order test log 1, test log
        /// 2, calibration log 1, calibration log 2. It returns true when it tried one, so MainLoop
        /// skips the clock update on that poll. The pond must be enabled, in service and report
        /// firmware 2015 or above.
        /// </summary>
        private bool BuoyLogHandler(int pond)
        {
            lock (MP.Datalock)
            {
                if (MP.PondConfig.Pond[pond].Enabled == false || MP.PondConfig.Pond[pond].InService == false
                    || MP.My_info.Pond[pond].FirmWare < 2015)
                    return false;
            }

            // Created on first use, so the File.WriteAllBytes calls below do not fail on a missing
            // folder.
            if (!Directory.Exists(BuoyLogPath))
                Directory.CreateDirectory(BuoyLogPath);

            DateTime SetTime = DateTime.Now;
            // Between 08:00 and 08:31, and between 20:00 and 20:31, both buoy test flags are
            // cleared and nothing is fetched. Outside those windows each buoy log is fetched once
            // until the next window, so a log is collected at most once per half day.
            if (SetTime.Minute < 32 && (SetTime.Hour == 8 || SetTime.Hour == 20))
            {
                MP.My_info.Pond[pond].set_BuoyLogRx(0, false);
                MP.My_info.Pond[pond].set_BuoyLogRx(1, false);
            }
            else if (MP.My_info.Pond[pond].get_BuoyLogRx(0) == false)
            {
                // The name is copied under the pond's lock and used outside it, so SetPolled is
                // never called while that lock is held.
                string localpond = "";
                lock (MP.Datalock[pond])
                    localpond = MP.PondConfig.Pond[pond].Name;
                MP.SetPolled(("Logging " + localpond));
                MP.FlashTX();
                // Auto_BuoyRun_rx also returns false when a command is queued or mastership could
                // not be borrowed. The flag then stays false and the log is fetched on a later
                // poll.
                if (Auto_BuoyRun_rx(pond, 0))
                {
                    MP.FlashRX();
                    SetTime = DateTime.Now;
                    // Rounds the hour down to the 8 or 20 half-day slot used in the file name. At
                    // hour 14 it gives 14 - 6 % 12 = 8, and at hour 22 it gives 22 - 14 % 12 = 20.
                    // C# % keeps the sign of a negative left operand, so at hour 3 it gives 3 -
                    // (-5) = 8.
                    int Test1Hour = SetTime.Hour - ((SetTime.Hour - 8) % 12);
                    // The name holds only the 8 or 20 slot, so each half-day's file overwrites the
                    // one from the same slot on the previous day.
                    File.WriteAllBytes(BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Test1_" + Test1Hour.ToString() + ".bin", Auto_BuoyTestInfoLog.CopyOut);
                    MP.My_info.Pond[pond].set_BuoyLogRx(0, true);
                }

                // Returns true even when the fetch failed, so the caller skips the time update on
                // this pass. The flag stays false and the fetch is tried again on a later poll.
                return true;
            }
            else if (MP.PondConfig.Pond[pond].UseBuoy2 == true && MP.My_info.Pond[pond].get_BuoyLogRx(1) == false)
            {
                // Buoy 2 is tried only when the pond uses a second buoy and buoy 1's log for this
                // half day is already in.
                string localpond = "";
                lock (MP.Datalock[pond])
                    localpond = MP.PondConfig.Pond[pond].Name;
                MP.SetPolled(("Logging " + localpond));
                MP.FlashTX();
                if (Auto_BuoyRun_rx(pond, 1))
                {
                    MP.FlashRX();
                    SetTime = DateTime.Now;
                    int Test2Hour = SetTime.Hour - ((SetTime.Hour - 8) % 12);
                    // Same slot rule as Test1, so Test2_8 and Test2_20 are the only two files per
                    // pond for buoy 2.
                    File.WriteAllBytes(BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Test2_" + Test2Hour.ToString() + ".bin", Auto_BuoyTestInfoLog.CopyOut);
                    MP.My_info.Pond[pond].set_BuoyLogRx(1, true);
                }

                return true;
            }

            SetTime = DateTime.Now;
            // The calibration flags are cleared only in the 08:00 to 08:31 window, so calibration
            // logs are fetched at most once per day. This block is reached only when neither buoy
            // test log is pending, because the test branches above return first.
            if (SetTime.Minute < 32 && SetTime.Hour == 8)
            {
                MP.My_info.Pond[pond].set_DailyCalLogRx(0, false);
                MP.My_info.Pond[pond].set_DailyCalLogRx(1, false);
            }
            else if (MP.My_info.Pond[pond].get_DailyCalLogRx(0) == false)
            {
                string localpond = "";
                lock (MP.Datalock[pond])
                    localpond = MP.PondConfig.Pond[pond].Name;
                MP.SetPolled(("Logging " + localpond));
                MP.FlashTX();
                if (AutoCalLog_rx(pond, 0))
                {
                    MP.FlashRX();
                    // Both names come from the current pond name. Renaming a pond starts a new
                    // file pair instead of updating the old one.
                    string Cal1FileName = BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Cal1.bin";
                    string Cal1PriorFileName = BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Cal1Prior.bin";
                    // The previous calibration file is copied to the Prior name before it is
                    // overwritten, so one earlier day is kept. The copy overwrites any older Prior
                    // file.
                    if (File.Exists(Cal1FileName))
                        File.Copy(Cal1FileName, Cal1PriorFileName, true);
                    File.WriteAllBytes(Cal1FileName, Auto_BuoyCalInfoLog.CopyOut);
                    // The history file is overwritten each day, without a Prior copy.
                    File.WriteAllBytes(BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_CalHistory1.bin", Auto_Box_CalLog.CopyOut);
                    MP.My_info.Pond[pond].set_DailyCalLogRx(0, true);
                }

                return true;
            }
            else if (MP.PondConfig.Pond[pond].UseBuoy2 == true && MP.My_info.Pond[pond].get_DailyCalLogRx(1) == false)
            {
                string localpond = "";
                lock (MP.Datalock[pond])
                    localpond = MP.PondConfig.Pond[pond].Name;
                MP.SetPolled(("Logging " + localpond));
                MP.FlashTX();
                if (AutoCalLog_rx(pond, 1))
                {
                    MP.FlashRX();
                    // Buoy 2 calibration is fetched only when buoy 1's calibration for today is
                    // already in, following the same order as the test logs.
                    string Cal2FileName = BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Cal2.bin";
                    string Cal2PriorFileName = BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Cal2Prior.bin";
                    if (File.Exists(Cal2FileName))
                        File.Copy(Cal2FileName, Cal2PriorFileName, true);

                    File.WriteAllBytes(Cal2FileName, Auto_BuoyCalInfoLog.CopyOut);
                    File.WriteAllBytes(BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_CalHistory2.bin", Auto_Box_CalLog.CopyOut);
                    MP.My_info.Pond[pond].set_DailyCalLogRx(1, true);
                }

                return true;
            }

            // Nothing is pending or due, so MainLoop moves on to TimeUpdateHandler for this poll.
            return false;
        }

        private bool TimeUpdateHandler(int pond)
        {
            // Only hardship tasks reach this: MainLoop calls it when BoxGetVdata and
            // BuoyLogHandler both returned false.
            if (MP.My_info.Pond[pond].FirmWare >= 2055)
            {
                // During hour 9 the flag is cleared without sending anything. From 10:00 on the
                // clock is set once, and a failed send leaves the flag false so it is retried on
                // later polls. Controllers with firmware below 2055 are never sent a clock set
                // here.
                if (DateTime.Now.Hour == 9)
                {
                    MP.My_info.Pond[pond].GmtTimeRx = false;
                    return false;
                }
                else if (MP.My_info.Pond[pond].GmtTimeRx == false)
                {
                    string localpond = "";
                    lock (MP.Datalock[pond])
                        localpond = MP.PondConfig.Pond[pond].Name;
                    MP.SetPolled("Set time @ " + localpond);
                    MP.FlashTX();
                    // AutoGmtTime_tx sends the clock with two write tries. It returns false
                    // without sending when a command is queued or mastership could not be
                    // borrowed.
                    if (AutoGmtTime_tx(pond))
                    {
                        MP.FlashRX();
                        MP.My_info.Pond[pond].GmtTimeRx = true;
                        ProgLog.Write2620Log(ProgLog.LogThread.Wireless, MP.PondConfig.Pond[pond].Pond_ID, "Time updated successfully");
                    }
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Rebuilds the .2630 config file for one pond from the six setting blocks in the database.
        /// The first block that fails its CRC is logged to the console and stops the rebuild.
        /// Exceptions are logged and swallowed, so callers see no failure.
        /// </summary>
        private void BuildConfigFile2630(int pondIndex)
        {
            // Id and name are copied under the pond's lock. The database reads below still use
            // PondID and firmware2630 directly.
            string pond_id = "";
            string pond_name = "";
            lock (MP.Datalock[pondIndex])
            {
                pond_id = MP.PondConfig.Pond[pondIndex].Pond_ID;
                pond_name = MP.PondConfig.Pond[pondIndex].Name;
            }

            try
            {
                // All six setting blocks must be in the database with valid CRCs. Missing any one
                // leaves the earlier config file as it was.
                ZALNENO.SetPoints2630 sp = new ZALNENO.SetPoints2630(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.Gen2Status.SENT_TYPES.SENT_SETPOINTS));
                if (!sp.CrcValid())
                {
                    Console.WriteLine("2630 {0} Invalid DB sp", pond_id);
                    return;
                }

                ZALNENO.Timers timers = new ZALNENO.Timers(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.Gen2Status.SENT_TYPES.SENT_TIMERS));
                if (!timers.CrcValid())
                {
                    Console.WriteLine("2630 {0} Invalid DB tm", pond_id);
                    return;
                }

                ZALNENO.SolarMixers mixers = new ZALNENO.SolarMixers(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.Gen2Status.SENT_TYPES.SENT_SOLARMIX));
                if (!mixers.CrcValid())
                {
                    Console.WriteLine("2630 {0} Invalid DB smx", pond_id);
                    return;
                }

                ZALNENO.SmartAeration smartAeration = new ZALNENO.SmartAeration(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.Gen2Status.SENT_TYPES.SENT_SMART_AER));
                if (!smartAeration.CrcValid())
                {
                    Console.WriteLine("2630 {0} Invalid DB sma", pond_id);
                    return;
                }

                ZALNENO.SysConf2630 mainSets = new ZALNENO.SysConf2630(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.Gen2Status.SENT_TYPES.SENT_SYSTEM));
                if (!mainSets.CrcValid())
                {
                    Console.WriteLine("2630 {0} Invalid DB sys", pond_id);
                    return;
                }

                ZALNENO.AlertConf2630 localSets = new ZALNENO.AlertConf2630(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.Gen2Status.SENT_TYPES.SENT_ALERTS));
                if (!localSets.CrcValid())
                {
                    Console.WriteLine("2630 {0} Invalid DB alConf", pond_id);
                    return;
                }

                // Serialize also gets the firmware2630 value last reported by the pond. A null
                // result means no file is written and the older file stays.
                byte[] data = ZALNENO.ConfigBuilder2630.Serialize(MP.My_info.Pond[pondIndex].firmware2630, sp, mainSets, timers, localSets, mixers, smartAeration);
                if (data == null)
                {
                    Console.WriteLine("2630 {0} Invalid DB serialize", pond_id);
                    return;
                }

                if (!Directory.Exists(ConfigStorePath))
                    Directory.CreateDirectory(ConfigStorePath);
                // The file name is built from the pond name through BuildName, and the file is
                // overwritten on every rebuild.
                File.WriteAllBytes(ConfigStorePath + Logging.PondFileNameBuilder.BuildName(pond_name) + ".2630", data);

                Console.WriteLine("2630 {0} Saved config", pond_id);
                ProgLog.Write2620Log(ProgLog.LogThread.Wireless, MP.PondConfig.Pond[pondIndex].Pond_ID, "2630 Configuration updated");
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Called from CheckQuaroza while that pond's Datalock is held. The radio read and file
        /// rebuild therefore run under that lock, and the nested lock in BuildConfigFile2630 passes
        /// because Monitor locks are re-entrant.
        /// </summary>
        private void Box2630ConfigHandler(int pond, ZALNENO.Gen2Status status)
        {
            // The local copy counts as current only when both the CRC and the reversed CRC from
            // the status match the database. Otherwise that one setting type is read and the 2630
            // file rebuilt.
            if (status.settingCrc() != dbPondData.ReadConfigCrc((ushort)MP.PondConfig.Pond[pond].PondID, status.settingIndex(), false) ||
                status.settingCrcRev() != dbPondData.ReadConfigCrc((ushort)MP.PondConfig.Pond[pond].PondID, status.settingIndex(), true))
            {
                MP.SetPolled("Config changed " + MP.PondConfig.Pond[pond].Name);
                MP.FlashTX();
                // Auto_2630Config_rx stores the new block in the database first. Only after it
                // succeeds is the file rebuilt from the database.
                if (Auto_2630Config_rx(pond, status.settingIndex()))
                {
                    MP.FlashRX();
                    BuildConfigFile2630(pond);
                }
            }
        }

        /// <summary>
        /// Stores a 2630 setting block just read from or written to a pond, chosen by its runtime
        /// type, and rebuilds the config file when the stored CRCs differ. Called by the _rx and
        /// _tx handlers after a good exchange. Exceptions are logged and swallowed.
        /// </summary>
        private void Box2630SyncHandler(int pondIndex, Object config)
        {
            ushort pond_id;

            lock (MP.Datalock[pondIndex])
            {
                pond_id = (ushort)MP.PondConfig.Pond[pondIndex].PondID;
            }

            try
            {
                // The type tests choose the Gen2Status storage slot. Timers reach this method only
                // through Timers_rx or Timers_tx for a 2630 with the gen2 API.
                if (config is ZALNENO.SetPoints2630)
                {
                    ZALNENO.SetPoints2630 set = (ZALNENO.SetPoints2630)config;
                    // Writes and rebuilds only when a CRC differs, so repeated reads of the same
                    // settings do not rewrite the database or file.
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_SETPOINTS, false) != set.crc() || 
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_SETPOINTS, true) != set.crc_rev())
                    {
                        // The row gets the struct bytes with both CRC forms, and later status
                        // packets are compared against these in Box2630ConfigHandler.
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.Gen2Status.SENT_TYPES.SENT_SETPOINTS, set.crc(), set.crc_rev());
                        BuildConfigFile2630(pondIndex);
                    }
                }
                else if (config is ZALNENO.Timers)
                {
                    ZALNENO.Timers set = (ZALNENO.Timers)config;
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_TIMERS, false) != set.crc() ||
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_TIMERS, true) != set.crc_rev())
                    {
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.Gen2Status.SENT_TYPES.SENT_TIMERS, set.crc(), set.crc_rev());
                        BuildConfigFile2630(pondIndex);
                    }
                }
                else if (config is ZALNENO.SolarMixers)
                {
                    ZALNENO.SolarMixers set = (ZALNENO.SolarMixers)config;
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_SOLARMIX, false) != set.crc() ||
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_SOLARMIX, true) != set.crc_rev())
                    {
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.Gen2Status.SENT_TYPES.SENT_SOLARMIX, set.crc(), set.crc_rev());
                        BuildConfigFile2630(pondIndex);
                    }
                }
                else if (config is ZALNENO.SmartAeration)
                {
                    ZALNENO.SmartAeration set = (ZALNENO.SmartAeration)config;
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_SMART_AER, false) != set.crc() ||
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_SMART_AER, true) != set.crc_rev())
                    {
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.Gen2Status.SENT_TYPES.SENT_SMART_AER, set.crc(), set.crc_rev());
                        BuildConfigFile2630(pondIndex);
                    }
                }
                else if (config is ZALNENO.SysConf2630)
                {
                    ZALNENO.SysConf2630 set = (ZALNENO.SysConf2630)config;
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_SYSTEM, false) != set.crc() ||
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_SYSTEM, true) != set.crc_rev())
                    {
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.Gen2Status.SENT_TYPES.SENT_SYSTEM, set.crc(), set.crc_rev());
                        BuildConfigFile2630(pondIndex);
                    }
                }
                else if (config is ZALNENO.AlertConf2630)
                {
                    ZALNENO.AlertConf2630 set = (ZALNENO.AlertConf2630)config;
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_ALERTS, false) != set.crc() ||
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.Gen2Status.SENT_TYPES.SENT_ALERTS, true) != set.crc_rev())
                    {
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.Gen2Status.SENT_TYPES.SENT_ALERTS, set.crc(), set.crc_rev());
                        BuildConfigFile2630(pondIndex);
                    }
                }
                else
                {
                    // Any other object type is a mistake by the caller. It is logged and, when a
                    // debugger is attached, stops there.
                    Console.WriteLine("Unhandled object type");
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the two 2620 config files for one pond from the four blocks stored under the
        /// ExtStatusV1 types. The first block that fails its CRC stops the rebuild and leaves the
        /// old files. Exceptions are logged and swallowed.
        /// </summary>
        private void BuildConfigFile2620(int pondIndex)
        {
            string pond_id = "";
            string pond_name = "";
            lock (MP.Datalock[pondIndex])
            {
                pond_id = MP.PondConfig.Pond[pondIndex].Pond_ID;
                pond_name = MP.PondConfig.Pond[pondIndex].Name;
            }

            try
            {
                ZALNENO.SetPoints sp = new ZALNENO.SetPoints(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_SETPOINTS));
                if (!sp.CrcValid())
                {
                    Console.WriteLine("2620 {0} Invalid DB sp", pond_id);
                    return;
                }

                ZALNENO.Timers timers = new ZALNENO.Timers(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_TIMERS));
                if (!timers.CrcValid())
                {
                    Console.WriteLine("2620 {0} Invalid DB tm", pond_id);
                    return;
                }

                ZALNENO.MainSettings mainSets = new ZALNENO.MainSettings(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_MAINSETTINGS));
                if (!mainSets.CrcValid())
                {
                    Console.WriteLine("2620 {0} Invalid DB ms", pond_id);
                    return;
                }

                ZALNENO.PicSettings localSets = new ZALNENO.PicSettings(dbPondData.ReadBinaryFromDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_PICSETTINGS));
                if (!localSets.CrcValid())
                {
                    Console.WriteLine("2620 {0} Invalid DB loc", pond_id);
                    return;
                }

                // SaveConfigSet lays the four blocks out for the two output files.
                SaveConfigSet sync = new SaveConfigSet();
                sync.Config_SetPoints = sp;
                sync.Config_Timers = timers;
                sync.Config_MainSets = mainSets;
                sync.Config_LocalSets = localSets;

                // The full file holds local, main, timer and set-point blocks in that order. A
                // separate file holds just the main settings.
                if (sync.AllValid())
                {
                    if (!Directory.Exists(ConfigStorePath))
                        Directory.CreateDirectory(ConfigStorePath);
                    File.WriteAllBytes(ConfigStorePath + Logging.PondFileNameBuilder.BuildName(pond_name) + ".bin", sync.CompleteArray());
                    File.WriteAllBytes(ConfigStorePath + Logging.PondFileNameBuilder.BuildName(pond_name) + ".sets.bin", sync.MainSets());

                    Console.WriteLine("2620 {0} Saved config", pond_id);
                    ProgLog.Write2620Log(ProgLog.LogThread.Wireless, MP.PondConfig.Pond[pondIndex].Pond_ID, "2620 Configuration updated");
                }
                else
                {
                    Console.WriteLine("2620 {0} Invalid DB serialize", pond_id);
                    return;
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// For the V1 status, which carries one setting index and its CRC pair, a change triggers a
        /// read of that one type and a file rebuild. It runs under the pond's Datalock from
        /// CheckQuaroza.
        /// </summary>
        private void Box2620ConfigHandler(int pond, ZALNENO.ExtStatusV1 status)
        {
            DateTime lastSetFromTime = dbPondData.ReadConfigLastSync((ushort)MP.PondConfig.Pond[pond].PondID, status.settingIndex());

            // Same check as for the 2630, driven by the setting index reported in each status.
            if (status.settingCrc() != dbPondData.ReadConfigCrc((ushort)MP.PondConfig.Pond[pond].PondID, status.settingIndex(), false) ||
                status.settingCrcRev() != dbPondData.ReadConfigCrc((ushort)MP.PondConfig.Pond[pond].PondID, status.settingIndex(), true))
            {
                MP.SetPolled("Config changed " + MP.PondConfig.Pond[pond].Name);
                MP.FlashTX();
                if (Auto_2620Config_rx(pond, status.settingIndex()))
                {
                    MP.FlashRX();
                    BuildConfigFile2620(pond);
                }
            }
        }

        /// <summary>
        /// This overload is chosen for ExtStatus packets. Unlike the V1 path, it works on the age
        /// of each type's last sync instead of a reported CRC.
        /// </summary>
        private void Box2620ConfigHandler(int pond, ZALNENO.ExtStatus status)
        {
            // configTracker holds one entry per pond slot, 50 in all, the same as the pond loop
            // range. It starts at the zero enum value, so the first call moves on to the next
            // type.
            configTracker[pond]++;
            if (configTracker[pond] >= ZALNENO.ExtStatusV1.SENT_TYPES.SENT_LENGTH)
                configTracker[pond] = ZALNENO.ExtStatusV1.SENT_TYPES.SENT_SETPOINTS;

            DateTime lastSetFromTime = dbPondData.ReadConfigLastSync((ushort)MP.PondConfig.Pond[pond].PondID, configTracker[pond]);

            Random rnd = new Random();

            // A type whose last sync is 740 minutes old is re-read only when the random part comes
            // out below 20, because 740 > 720 + r needs r < 20.
            if ((DateTime.Now - lastSetFromTime).TotalMinutes > (SYNC_TIMEOUT_MINUTES + rnd.Next(36)))
            {
                MP.SetPolled("Config Update " + MP.PondConfig.Pond[pond].Name);
                MP.FlashTX();
                if (Auto_2620Config_rx(pond, configTracker[pond]))
                {
                    MP.FlashRX();
                    BuildConfigFile2620(pond);
                }
            }
        }

        /// <summary>
        /// 2620 counterpart of Box2630SyncHandler, storing under the ExtStatusV1 setting types. The
        /// four types handled are the same four that BuildConfigFile2620 reads back.
        /// </summary>
        private void Box2620SyncHandler(int pondIndex, Object config)
        {
            ushort pond_id;

            lock (MP.Datalock[pondIndex])
            {
                pond_id = (ushort)MP.PondConfig.Pond[pondIndex].PondID;
            }

            try
            {
                if (config is ZALNENO.SetPoints)
                {
                    ZALNENO.SetPoints set = (ZALNENO.SetPoints)config;
                    // Writes and rebuilds only when a stored CRC differs, so reading the same
                    // settings again leaves the database and files untouched.
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_SETPOINTS, false) != set.crc() ||
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_SETPOINTS, true) != set.crc_rev())
                    {
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.ExtStatusV1.SENT_TYPES.SENT_SETPOINTS, set.crc(), set.crc_rev());
                        BuildConfigFile2620(pondIndex);
                    }
                }
                else if (config is ZALNENO.Timers)
                {
                    ZALNENO.Timers set = (ZALNENO.Timers)config;
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_TIMERS, false) != set.crc() ||
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_TIMERS, true) != set.crc_rev())
                    {
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.ExtStatusV1.SENT_TYPES.SENT_TIMERS, set.crc(), set.crc_rev());
                        BuildConfigFile2620(pondIndex);
                    }
                }
                else if (config is ZALNENO.MainSettings)
                {
                    ZALNENO.MainSettings set = (ZALNENO.MainSettings)config;
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_MAINSETTINGS, false) != set.crc() ||
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_MAINSETTINGS, true) != set.crc_rev())
                    {
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.ExtStatusV1.SENT_TYPES.SENT_MAINSETTINGS, set.crc(), set.crc_rev());
                        BuildConfigFile2620(pondIndex);
                    }
                }
                else if (config is ZALNENO.PicSettings)
                {
                    ZALNENO.PicSettings set = (ZALNENO.PicSettings)config;
                    if (dbPondData.ReadConfigCrc(pond_id, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_PICSETTINGS, false) != set.crc() ||
                        dbPondData.ReadConfigCrc(pond_id, ZALNENO.ExtStatusV1.SENT_TYPES.SENT_PICSETTINGS, true) != set.crc_rev())
                    {
                        dbPondData.WriteBinaryToDb(pond_id, set.ArrayFromStruct(), ZALNENO.ExtStatusV1.SENT_TYPES.SENT_PICSETTINGS, set.crc(), set.crc_rev());
                        BuildConfigFile2620(pondIndex);
                    }
                }
                else
                {
                    Console.WriteLine("Unhandled object type");
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Fetches blower amps for a pond until VdataRx is set. It returns true whenever a fetch
        /// was tried, so MainLoop skips the other hardship tasks on that poll. A failed fetch
        /// leaves VdataRx false, and it is tried again on the next poll.
        /// </summary>
        private bool BoxGetVdata(int pond)
        {
            lock (MP.Datalock)
            {
                if (MP.PondConfig.Pond[pond].Enabled == false || MP.PondConfig.Pond[pond].InService == false)
                    return false;
            }

            if (MP.My_info.Pond[pond].VdataRx == false)
            {
                string localpond = "";
                lock (MP.Datalock[pond])
                    localpond = MP.PondConfig.Pond[pond].Name;
                MP.SetPolled("Amps @ " + localpond);
                MP.FlashTX();
                // Also returns false without sending when a command is queued or mastership could
                // not be borrowed.
                if (Auto_Vdata_rx(pond))
                {
                    MP.FlashRX();
                    MP.My_info.Pond[pond].VdataRx = true;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends one 2630 firmware packet and waits about 500 ms for the matching reply. It returns
        /// null on timeout or when the reply cannot be parsed. firmware2630Tasks counts each null
        /// as a missed attempt.
        /// </summary>
        private ZALNENO.pktFirmwareRx sendFirmPacket(ushort TargetId, ZALNENO.pktFirmwareTx txPkt)
        {
            byte[] data = txPkt.ArrayFromStruct();

            // Frame header: "AER", the top and sub command bytes, then three zero bytes, 8 bytes
            // in all. Replies use the same layout, which is why payloads are read from offset 8.
            byte[] header = {
                    (byte)'A',
                    (byte)'E',
                    (byte)'R',
                    (byte)(ZALNENO.CMD.Top.Write),
                    (byte)(ZALNENO.CMD.cmd.FirmwareTx),
                    0x00,
                    0x00,
                    0x00
                };

            MemoryStream ms = new MemoryStream();
            ms.Write(header, 0, header.Length);
            ms.Write(data, 0, data.Length);

            MyRadio.SendPacket(new API_TX(TargetId, (ushort)0xFF00, ms.ToArray()));
            ms.Dispose();

            // The first check comes 50 ms after the send, which is why the counter below starts at
            // 50 rather than 0.
            Thread.Sleep(50);

            int timeout = 50;

            do
            {
                if (MyRadio.QuarozaMessageCount > 0)
                {
                    API_RX rxPacket = MyRadio.GetQuarozaMessage;
                    // A reply counts only when it comes from the target and is exactly the 8-byte
                    // header plus one pktFirmwareRx. Other packets pulled from the queue in
                    // between are dropped.
                    if (rxPacket.Source_address == TargetId && rxPacket.Length == (ZALNENO.pktFirmwareRx.SizeOf() + 8))
                    {
                        try
                        {
                            // Parsing starts after the 8-byte header. A parse exception is logged
                            // and treated the same as no reply.
                            return new ZALNENO.pktFirmwareRx(rxPacket.RFdata, 8);
                        }
                        catch (System.Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                        }
                        return null;
                    }
                }

                // After the first 50 ms sleep, polls every 25 ms while the counter, starting at
                // 50, is below GlobalTimeout 500. That is 18 polls, about 500 ms in all.
                Thread.Sleep(25);
                timeout += 25;
            } while (timeout < GlobalTimeout);

            return null;
        }

        /// <summary>
        /// Turns a reply state into the short word used in status and log text. Any other state
        /// shows as four dots.
        /// </summary>
        private string StatusFmwrString(ZALNENO.pktFirmwareRx.FIRMWARE_STATE state)
        {
            switch (state)
            {
                case ZALNENO.pktFirmwareRx.FIRMWARE_STATE.ACK:
                    return "ack";
                case ZALNENO.pktFirmwareRx.FIRMWARE_STATE.NAK:
                    return "nak";
                case ZALNENO.pktFirmwareRx.FIRMWARE_STATE.Error:
                    return "error";
            }

            return "....";
        }

        /// <summary>
        /// Sends one line to both the console and the wireless thread log, so update progress shows
        /// up in both places.
        /// </summary>
        private void logFirmStatus(string log)
        {
            Console.WriteLine(log);
            ProgLog.WriteThreadLog(ProgLog.LogThread.Wireless, log);
        }

        /// <summary>
        /// Stops after 10 misses in a row. From 10 errors on, it also stops once errors reach 35 %
        /// of sends: 10 errors in 25 sends is 40 % and stops, 10 in 40 is 25 % and goes on.
        /// </summary>
        private bool maxAttemptsCalc(ref Update2630Info.TargetInfo target)
        {
            if (target.missedAttempts >= 10)        //max misses
                return true;

            // In the callers, each ErrorCount increment follows a txCount increment, so txCount is
            // at least 10 here and the division is not by zero.
            if (target.ErrorCount >= 10)            //max errors and if we have 35% error ratio abort
                return ((double)target.ErrorCount / (double)target.txCount) * 100 >= 35;

            return false;
        }

        #region 2.6.30 firmware

        /// <summary>
        /// Advances the 2630 firmware update by at most one radio exchange per call. Firmware moves
        /// a target through Wait, Start (Open), Program (192-byte chunks), Validate, CheckCRC and
        /// ReadyProgram. A later Upgrade request sends UpgradeFirmware. Called from the slot wait
        /// in MainLoop, so firmware packets share slot time with polling.
        /// </summary>
        private void firmware2630Tasks()
        {
            try
            {
                if (upGrd2630Info.Go_Done == false)
                    return;

                // Sets the pacing between 2630 firmware packets: Low waits 2000 ms, Medium 1000 ms
                // and Fast 500 ms since the last one. Any other speed is not throttled.
                switch (upGrd2630Info.UpdateSpeed)
                {
                    case Update2630Info.Update_Speed.Low:
                        if ((DateTime.Now - upGrd2630Info.LastTx).TotalMilliseconds < 2000)
                            return;
                        break;
                    case Update2630Info.Update_Speed.Medium:
                        if ((DateTime.Now - upGrd2630Info.LastTx).TotalMilliseconds < 1000)
                            return;
                        break;
                    case Update2630Info.Update_Speed.Fast:
                        if ((DateTime.Now - upGrd2630Info.LastTx).TotalMilliseconds < 500)
                            return;
                        break;
                }

                // Picks the first active pond, by index, with a Firmware or Upgrade request.
                // Clearing targetIndex to -1 at the end of each target moves on to the next one.
                if (upGrd2630Info.targetIndex == -1)
                {
                    for (int i = 0; i < 50; i++)
                    {
                        if (upGrd2630Info.pgInfo[i].active2630)
                        {
                            if (upGrd2630Info.pgInfo[i].Firmware || upGrd2630Info.pgInfo[i].Upgrade)
                            {
                                upGrd2630Info.targetIndex = i;
                                upGrd2630Info.CurrentTarget = upGrd2630Info.pgInfo[i].name;
                                break;
                            }
                        }
                    }
                }

                // No pond has a request left, so clearing Go_Done ends the run and later calls
                // return at once.
                if (upGrd2630Info.targetIndex == -1)
                {
                    BootLoadUpdateInfo.CurrentTarget = "None";
                    upGrd2630Info.Go_Done = false;
                    return;
                }

                // LastTx is set before the exchange, so pacing counts from the start of a send.
                // With Fast, a send that times out after about 500 ms leaves the next call free to
                // send right away.
                upGrd2630Info.LastTx = DateTime.Now;
                Update2630Info.TargetInfo target = upGrd2630Info.pgInfo[upGrd2630Info.targetIndex];

                upGrd2630Info.ElapsedTime = DateTime.Now - upGrd2630Info.StartTime;

                if (target.Firmware)
                {
                    switch (target.programProgress)
                    {
                        // The first call for a target only resets its counters and status. The
                        // Open packet goes out on the next call.
                        case Update2630Info.TargetInfo.progress.Wait:
                            target.programProgress = Update2630Info.TargetInfo.progress.Start;
                            logFirmStatus(string.Format("Starting upgrade [{0}] to {1}", target.ID, upGrd2630Info.FileName));
                            target.updatestatus = "Opening device";
                            upGrd2630Info.StartTime = DateTime.Now;
                            target.programTime = new TimeSpan(0);
                            upGrd2630Info.LoadPercent = 0;
                            target.reset();
                            break;
                        case Update2630Info.TargetInfo.progress.Start:
                            //send firmware open file
                            {
                                // Open announces the image length, its CRC and the session ID.
                                // Every later packet in this update repeats the session ID.
                                ZALNENO.pktFirmwareTx tx = new ZALNENO.pktFirmwareTx();
                                tx.cmd = ZALNENO.pktFirmwareTx.FIRMWARE_CMD.Open;
                                tx.length = (uint)upGrd2630Info.FirmwareFile.Length;
                                tx.openFileCRC = upGrd2630Info.fileCrc;
                                tx.sessionID = upGrd2630Info.sessionID;
                                tx.SetCRC();

                                ZALNENO.pktFirmwareRx rx = sendFirmPacket(target.HexID, tx);
                                target.txCount++;
                                // Program time runs from the StartTime set in Wait, so it covers
                                // all steps of this target.
                                target.programTime = DateTime.Now - upGrd2630Info.StartTime;

                                if (rx == null)
                                {
                                    target.ErrorCount++;
                                    // The Open step uses its own limit. The post-increment
                                    // compares the old value, so the 12th miss in a row stops the
                                    // upgrade. The other steps use maxAttemptsCalc instead.
                                    if (target.missedAttempts++ > 10)
                                    {
                                        target.updatestatus = "Remote upgrade max attempts";
                                        target.stopWait();
                                        upGrd2630Info.targetIndex = -1;
                                        logFirmStatus(string.Format("Stopped upgrade [{0}] max attempts {1}", target.ID, target.missedAttempts));
                                    }
                                }
                                else
                                {
                                    // Only ACK moves on. NAK or Error from the remote stops this
                                    // target at once, without retries.
                                    if (rx.state == ZALNENO.pktFirmwareRx.FIRMWARE_STATE.ACK)
                                    {
                                        target.missedAttempts = 0;
                                        target.updatestatus = "Programming";
                                        target.programProgress = Update2630Info.TargetInfo.progress.Program;
                                    }
                                    else
                                    {
                                        target.updatestatus = string.Format("Remote upgrade {0}", StatusFmwrString(rx.state));
                                        logFirmStatus(string.Format("Stopped upgrade [{0}] failed {1}", target.ID, StatusFmwrString(rx.state)));
                                        target.stopWait();
                                        upGrd2630Info.targetIndex = -1;
                                    }
                                }
                            }
                            break;
                        case Update2630Info.TargetInfo.progress.Program:
                            // An index at or past the file length means every chunk has been
                            // acknowledged, so this call only switches to Validate and sends
                            // nothing.
                            target.programTime = DateTime.Now - upGrd2630Info.StartTime;

                            // Firmware is sent in 192-byte chunks. tx.index is the chunk number:
                            // byte 960 is chunk 5. For a 1000-byte file, chunks 0 to 4 are 192
                            // bytes and the last is 1000 % 192 = 40 bytes with last set. For a
                            // 960-byte file, the chunk at byte 768 ends exactly at 960 and is sent
                            // as a full 192 with last set.
                            if (target.programIndex >= upGrd2630Info.FirmwareFile.Length)
                            {
                                target.updatestatus = "Validating";
                                target.programProgress = Update2630Info.TargetInfo.progress.Validate;
                            }
                            else
                            {
                                ZALNENO.pktFirmwareTx tx = new ZALNENO.pktFirmwareTx();
                                tx.cmd = ZALNENO.pktFirmwareTx.FIRMWARE_CMD.Program;
                                tx.index = (uint)target.programIndex / 192;

                                if ((target.programIndex + 192) < upGrd2630Info.FirmwareFile.Length)
                                {
                                    tx.length = 192;
                                }
                                else if ((target.programIndex + 192) == upGrd2630Info.FirmwareFile.Length)
                                {
                                    tx.length = 192;
                                    tx.last = 1;
                                }
                                else
                                {
                                    tx.length = (uint)upGrd2630Info.FirmwareFile.Length % 192;
                                    tx.last = 1;
                                }

                                // The final chunk buffer is sized to its length, so a short last
                                // chunk is not padded.
                                byte[] buff = new byte[tx.length];
                                // Copies tx.length bytes from programIndex. For the last chunk of
                                // a 1000-byte file that is 40 bytes from offset 960.
                                Array.Copy(upGrd2630Info.FirmwareFile, target.programIndex, buff, 0, tx.length);
                                tx.SetData(buff);
                                tx.sessionID = upGrd2630Info.sessionID;
                                tx.SetCRC();

                                ZALNENO.pktFirmwareRx rx = sendFirmPacket(target.HexID, tx);

                                target.txCount++;

                                // A lost reply counts as an error and a miss. The same chunk is
                                // sent again on a later call, and the status shows the chunk where
                                // it is retrying.
                                if (rx == null)
                                {
                                    target.ErrorCount++;
                                    target.missedAttempts++;

                                    if (maxAttemptsCalc(ref target))
                                    {
                                        target.updatestatus = "Remote upgrade max attempts @ Program " + (target.programIndex / 192);
                                        logFirmStatus(string.Format("Stopped upgrade [{0}] max attempts {1} {2}/{3} @ {4}", target.ID, target.missedAttempts, target.ErrorCount, target.txCount, target.programIndex / 192));
                                        target.stopWait();
                                        upGrd2630Info.targetIndex = -1;
                                    }
                                    else
                                    {
                                        target.updatestatus = "Programming " + (target.programIndex / 192) + " / " + (upGrd2630Info.FirmwareFile.Length / 192);
                                        // Percent counts acknowledged bytes: 9600 of 48000 gives
                                        // 20.
                                        double fp = ((double)target.programIndex / (double)upGrd2630Info.FirmwareFile.Length) * 100d;
                                        upGrd2630Info.LoadPercent = (int)fp;
                                    }
                                }
                                else
                                {
                                    if (rx.state == ZALNENO.pktFirmwareRx.FIRMWARE_STATE.ACK)
                                    {
                                        // The index moves on only after an ACK, so a lost reply
                                        // resends the same chunk on the next call.
                                        target.programIndex += (int)tx.length;
                                        target.missedAttempts = 0;
                                        target.updatestatus = "Programming " + (target.programIndex / 192) + " / " + (upGrd2630Info.FirmwareFile.Length / 192);
                                        double fp = ((double)target.programIndex / (double)upGrd2630Info.FirmwareFile.Length) * 100d;
                                        upGrd2630Info.LoadPercent = (int)fp;
                                    }
                                    else
                                    {
                                        target.updatestatus = string.Format("Remote upgrade {0} @ {1}", StatusFmwrString(rx.state), target.programIndex / 192);
                                        logFirmStatus(string.Format("Stopped upgrade [{0}] failed {1} @ {2}", target.ID, StatusFmwrString(rx.state), target.programIndex / 192));
                                        target.stopWait();
                                        upGrd2630Info.targetIndex = -1;
                                    }
                                }
                            }
                            break;
                        // Validate carries the file CRC in crc32 along with the session ID.
                        case Update2630Info.TargetInfo.progress.Validate:
                            {
                                target.programTime = DateTime.Now - upGrd2630Info.StartTime;

                                ZALNENO.pktFirmwareTx tx = new ZALNENO.pktFirmwareTx();
                                tx.cmd = ZALNENO.pktFirmwareTx.FIRMWARE_CMD.Validate;
                                tx.crc32 = upGrd2630Info.fileCrc;
                                tx.sessionID = upGrd2630Info.sessionID;
                                tx.SetCRC();

                                ZALNENO.pktFirmwareRx rx = sendFirmPacket(target.HexID, tx);

                                target.txCount++;

                                if (rx == null)
                                {
                                    target.ErrorCount++;
                                    target.missedAttempts++;

                                    if (maxAttemptsCalc(ref target))
                                    {
                                        target.updatestatus = "Remote upgrade max attempts @ Validate";
                                        logFirmStatus(string.Format("Stopped validate [{0}] max attempts {1} {2}/{3} @ {4}", target.ID, target.missedAttempts, target.ErrorCount, target.txCount, target.programIndex / 192));
                                        target.stopWait();
                                        upGrd2630Info.targetIndex = -1;
                                    }
                                }
                                else
                                {
                                    if (rx.state == ZALNENO.pktFirmwareRx.FIRMWARE_STATE.ACK)
                                    {
                                        target.missedAttempts = 0;
                                        target.updatestatus = "Validating";
                                        // ACK to Validate moves on to CheckCRC, where the CRC the
                                        // remote computed is read back and compared.
                                        target.programProgress = Update2630Info.TargetInfo.progress.CheckCRC;
                                    }
                                    else
                                    {
                                        target.updatestatus = string.Format("Validate {0} @ {1}", StatusFmwrString(rx.state), target.programIndex / 192);
                                        logFirmStatus(string.Format("Stopped validate [{0}] failed {1} @ {2}", target.ID, StatusFmwrString(rx.state), target.programIndex / 192));
                                        target.stopWait();
                                        upGrd2630Info.targetIndex = -1;
                                    }
                                }
                            }
                            break;
                        case Update2630Info.TargetInfo.progress.CheckCRC:
                            {
                                // CheckCRC carries only the session ID, and the reply brings the
                                // remote's CRC in rx.crc.
                                target.programTime = DateTime.Now - upGrd2630Info.StartTime;
                                ZALNENO.pktFirmwareTx tx = new ZALNENO.pktFirmwareTx();
                                tx.cmd = ZALNENO.pktFirmwareTx.FIRMWARE_CMD.CheckCRC;
                                tx.sessionID = upGrd2630Info.sessionID;
                                tx.SetCRC();

                                ZALNENO.pktFirmwareRx rx = sendFirmPacket(target.HexID, tx);
                                target.txCount++;

                                if (rx == null)
                                {
                                    target.ErrorCount++;
                                    target.missedAttempts++;

                                    if (maxAttemptsCalc(ref target))
                                    {
                                        target.updatestatus = "Remote upgrade max attempts @ CheckCRC";
                                        logFirmStatus(string.Format("Stopped validate [{0}] max attempts {1} {2}/{3} @ {4}", target.ID, target.missedAttempts, target.ErrorCount, target.txCount, target.programIndex / 192));
                                        target.stopWait();
                                        upGrd2630Info.targetIndex = -1;
                                    }
                                }
                                else
                                {
                                    if (rx.state == ZALNENO.pktFirmwareRx.FIRMWARE_STATE.ACK)
                                    {
                                        target.missedAttempts = 0;
                                        // An ACK alone is not enough: the CRC the remote reports
                                        // must equal the file CRC before the image counts as
                                        // ready. A mismatch clears both requests so it is not
                                        // retried.
                                        if (rx.crc == upGrd2630Info.fileCrc)
                                        {
                                            target.updatestatus = "Remote image is valid";
                                            target.programProgress = Update2630Info.TargetInfo.progress.ReadyProgram;
                                            logFirmStatus(string.Format("Remote image valid [{0}] program time {1:mm\\:ss}", target.ID, upGrd2630Info.ElapsedTime));
                                        }
                                        else
                                        {
                                            target.updatestatus = "Invalid Remote Image 0x" + rx.crc.ToString("X8") + " != 0x" + upGrd2630Info.fileCrc.ToString("X8");
                                            logFirmStatus(string.Format("Stopped validate [{0}] {1}", target.ID, target.updatestatus));
                                            // Back to Wait with both requests cleared, so this
                                            // pond is not picked again until a new request is set.
                                            target.programProgress = Update2630Info.TargetInfo.progress.Wait;
                                            target.Firmware = false;
                                            target.Upgrade = false;
                                            upGrd2630Info.targetIndex = -1;
                                        }
                                    }
                                    else
                                    {
                                        target.updatestatus = string.Format("CRC Check {0} @ {1}", StatusFmwrString(rx.state), target.programIndex / 192);
                                        logFirmStatus(string.Format("Stopped crc check [{0}] failed {1} @ {2}", target.ID, StatusFmwrString(rx.state), target.programIndex / 192));
                                        target.stopWait();
                                        upGrd2630Info.targetIndex = -1;
                                    }
                                }
                            }
                            break;
                        // Firmware is cleared, but the state stays ReadyProgram, which a later
                        // Upgrade request requires.
                        case Update2630Info.TargetInfo.progress.ReadyProgram:
                            target.updatestatus = "Ready for Upgrade";
                            target.Firmware = false;
                            upGrd2630Info.targetIndex = -1;
                            break;
                    }
                }
                else if (target.Upgrade)
                {
                    // Upgrade is sent only to a target that has finished the Firmware steps
                    // through ReadyProgram. Any other state resets the target to Wait.
                    if (target.programProgress != Update2630Info.TargetInfo.progress.ReadyProgram)
                    {
                        logFirmStatus(string.Format("Target [{0}] not ready", target.ID));
                        target.programProgress = Update2630Info.TargetInfo.progress.Wait;
                        target.updatestatus = "Target not ready";
                        target.Upgrade = false;
                        upGrd2630Info.targetIndex = -1;
                        return;
                    }

                    {
                        // UpgradeFirmware carries only the session ID. The image must already be
                        // validated on the remote.
                        ZALNENO.pktFirmwareTx tx = new ZALNENO.pktFirmwareTx();
                        tx.cmd = ZALNENO.pktFirmwareTx.FIRMWARE_CMD.UpgradeFirmware;
                        tx.sessionID = upGrd2630Info.sessionID;
                        tx.SetCRC();
                        ZALNENO.pktFirmwareRx rx = sendFirmPacket(target.HexID, tx);
                        target.txCount++;

                        if (rx == null)
                        {
                            target.ErrorCount++;
                            target.missedAttempts++;

                            if (maxAttemptsCalc(ref target))
                            {
                                target.updatestatus = "Remote upgrade max attempts @ Program";
                                logFirmStatus(string.Format("Stopped Program [{0}] max attempts {1}", target.ID, target.missedAttempts));
                                target.stopWait();
                                upGrd2630Info.targetIndex = -1;
                            }
                        }
                        else
                        {
                            if (rx.state == ZALNENO.pktFirmwareRx.FIRMWARE_STATE.ACK)
                            {
                                target.missedAttempts = 0;
                                target.updatestatus = "Remote Programming";
                                // Success also ends with stopWait and clears targetIndex, so the
                                // next call looks for another pond with a request.
                                target.stopWait();
                                upGrd2630Info.targetIndex = -1;
                            }
                            else
                            {
                                target.updatestatus = string.Format("Remote Program {0}", StatusFmwrString(rx.state));
                                logFirmStatus(string.Format("Programming [{0}] failed {1}", target.ID, StatusFmwrString(rx.state)));
                                target.stopWait();
                                upGrd2630Info.targetIndex = -1;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception stops the whole 2630 run, not just the current target.
                upGrd2630Info.Go_Done = false;
                // The message carries the full exception text in both the console and the thread
                // log.
                logFirmStatus(string.Format("2630 Firmware exception {0}", ex.ToString()));
            }
        }
        #endregion 2.6.30 firmware

        #region 2.6.20 firmware
        /// <summary>
        /// Flashes each pond with a 2620 firmware request, one after another, on the loop thread,
        /// so nothing is polled until it returns. It keeps running time, per-unit averages and
        /// percent in BootLoadUpdateInfo, and it ends by clearing Go_Done so MainLoop does not
        /// start it again.
        /// </summary>
        private void UpdateFirmware()
        {
            // Only Loc is used from this descriptor: it gives the bit index of FirmwareVersion in
            // AL_Values for the check below.
            ZALNENO._Descriptor ControllerBit = new ZALNENO._Descriptor(256);

            // Marks the ponds whose LastPoll is refreshed after the run, as chosen in the first
            // loop.
            bool[] UpdateStatus = new bool[50];

            firmwaredisable = true;

            TimeSpan Cumulative = new TimeSpan(0);

            DateTime TotalWriteTimeStart;
            TimeSpan TotalWriteTimeToCheck;

            BootLoadUpdateInfo.StartTime = DateTime.Now;

            int Completed = 0;
            BootLoadUpdateInfo.AveragePerUnit = new TimeSpan(0);

            int TotalFirmware = 0;

            // The first pass counts the 2620 targets for the percent figure. Ponds flagged Is2630
            // are left to firmware2630Tasks.
            for (int j = 0; j < 50; j++)
            {
                if (BootLoadUpdateInfo.ProgramInfo[j].Firmware == true && MP.PondConfig.Pond[j].Is2630 == false)
                    TotalFirmware++;

                // Ponds in service that reported a status are marked so their LastPoll is
                // refreshed after the run. Time spent flashing then does not count as a missed
                // poll.
                if (MP.PondConfig.Pond[j].Enabled && MP.PondConfig.Pond[j].InService && !MP.My_info.Pond[j].AL_Values.get_Bit(ControllerBit.Loc(ZALNENO.Names.FirmwareVersion)))    //flag for update
                    UpdateStatus[j] = true;
            }

            for (int j = 0; j < 50; j++)
            {
                Trace.WatchDogKick();
                // Clearing Go_Done from outside stops the run before the next pond. A unit already
                // being flashed stops at its next page.
                if (!BootLoadUpdateInfo.Go_Done)
                    break;
                string ErrorMessage = "";
                if (BootLoadUpdateInfo.ProgramInfo[j].Firmware == true && MP.PondConfig.Pond[j].Is2630 == false)
                {
                    // The request is cleared before flashing, so a unit that fails is not tried
                    // again in this run.
                    BootLoadUpdateInfo.ProgramInfo[j].Firmware = false;
                    lock (MP.Datalock[j])
                        BootLoadUpdateInfo.CurrentTarget = MP.PondConfig.Pond[j].Name;
                    // Completed counts units attempted, not units written, so with 4 targets the
                    // percent reaches 100 even when some fail.
                    Completed++;
                    string SpecificError = "";
                    TotalWriteTimeStart = DateTime.Now;
                    // Low speed waits for an acknowledgement on every frame. Other speeds send a
                    // page's 16 frames as a chain and check for acknowledgements as they come.
                    if (BootLoadUpdateInfo.UpdateSpeed == UpdateInfo.Update_Speed.Low)
                    {
                        WriteFlash_Click(j, ref SpecificError);
                    }
                    else
                    {
                        WriteChainFlash(j, ref SpecificError);
                    }

                    TotalWriteTimeToCheck = DateTime.Now - TotalWriteTimeStart;
                    Cumulative = Cumulative.Add(TotalWriteTimeToCheck);

                    // Running average over the units done so far: 3 units in 9 minutes gives 3
                    // minutes each.
                    BootLoadUpdateInfo.AveragePerUnit = new TimeSpan(Cumulative.Ticks / (long)Completed);
                    ErrorMessage = SpecificError + ErrorMessage;
                    LogToRadioLog(ErrorMessage);
                    BootLoadUpdateInfo.ProgramInfo[j].version = "New";
                }
                if (TotalFirmware > 0)
                    BootLoadUpdateInfo.TotalPercent = (Completed * 100) / TotalFirmware;

                // Every slot's status is written, so a pond not flashed in this run gets an empty
                // status.
                BootLoadUpdateInfo.ProgramInfo[j].updatestatus = ErrorMessage;

                BootLoadUpdateInfo.ElapsedTime = DateTime.Now - BootLoadUpdateInfo.StartTime;
            }

            // Cleared before the LastPoll refresh, so MainLoop does not re-enter the update on its
            // next pass.
            BootLoadUpdateInfo.Go_Done = false;

            for (int j = 0; j < 50; j++)
            {
                if (UpdateStatus[j])
                {
                    lock (MP.Datalock[j])
                        MP.My_info.Pond[j].LastPoll = DateTime.Now;
                }
            }

            firmwaredisable = false;
        }

        /// <summary>
        /// Flashes one 2620 unit, waiting for an acknowledgement of every packet: reset and boot
        /// request, IV, erase, then up to 112 pages of 16 frames, each page opened by a page-build
        /// command. Returns true only on LoadZ, and ErrorMessage gets the reason either way.
        /// </summary>
        private bool WriteFlash_Click(int Pond, ref string ErrorMessage)
        {
            if (!MyRadio.Uart_IsOpen)            //handle com port not open            
            {
                // Clearing Go_Done ends the run. The page loop below checks it and returns false
                // before the first page is sent.
                BootLoadUpdateInfo.ProgramInfo[Pond].updatestatus = "Radio error";
                BootLoadUpdateInfo.Go_Done = false;
            }

            byte[] FlashCommand;
            API_RX Reply;

            int TargetHexID = BootLoadUpdateInfo.ProgramInfo[Pond].HexID;
            // Up to three rounds of Reset followed by the boot request. Only the third failed
            // round gives up.
            for (int j = 0; j < 3; j++)
            {
                FlashCommand = Encoding.UTF8.GetBytes("Reset");
                // Reset is sent without waiting for a reply. The 100 ms pause comes before the
                // boot request.
                MyRadio.SendPacket(new API_TX(TargetHexID, 0xFF00, FlashCommand));

                Thread.Sleep(100);

                //prepare box for flashing
                FlashCommand = Encoding.UTF8.GetBytes("Bootr---    ");
                // BoxDelay is packed little-endian into bytes 8 to 11 of the 12-byte boot request,
                // overwriting the four trailing spaces.
                FlashCommand[8] = (byte)(BootLoadUpdateInfo.BoxDelay & 0xff);
                FlashCommand[9] = (byte)((BootLoadUpdateInfo.BoxDelay >> 8) & 0xff);
                FlashCommand[10] = (byte)((BootLoadUpdateInfo.BoxDelay >> 16) & 0xff);
                FlashCommand[11] = (byte)((BootLoadUpdateInfo.BoxDelay >> 24) & 0xff);



                // Waits for Loadr followed by a carriage return from this unit: 5 sends with
                // windows of a little over 100 ms.
                Reply = SendFirmCommand(TargetHexID, FlashCommand, "Loadr--\r", 100, 5);
                if (Reply == null)
                {
                    if (j == 2)
                    {
                        ErrorMessage = "Did not respond to Response time request.";
                        BootLoadUpdateInfo.LoadPercent = 0;
                        return false;
                    }
                }
                else
                    break;
            }

            BootLoadUpdateInfo.ElapsedTime = DateTime.Now - BootLoadUpdateInfo.StartTime;
            //Now send IV  


            FlashCommand = BootLoadFile.Set_IV_Command();
            // IV gets windows of a little over 200 ms and up to 10 sends.
            Reply = SendFirmCommand(TargetHexID, FlashCommand, "LoadI--\r", 200, 10);

            if (Reply == null)
            {

                ErrorMessage = "Did not respond to IV command.";
                BootLoadUpdateInfo.LoadPercent = 0;
                return false;
            }
            BootLoadUpdateInfo.ElapsedTime = DateTime.Now - BootLoadUpdateInfo.StartTime;

            FlashCommand = Encoding.UTF8.GetBytes("BootE---");
            // Erase gets the longest windows here, a little over 2000 ms each, with up to 10
            // sends.
            Reply = SendFirmCommand(TargetHexID, FlashCommand, "LoadE--\r", 2000, 10);

            if (Reply == null)
            {
                ErrorMessage = "Did not respond Erase flash command.";
                BootLoadUpdateInfo.LoadPercent = 0;
                return false;
            }
            BootLoadUpdateInfo.ElapsedTime = DateTime.Now - BootLoadUpdateInfo.StartTime;

            DateTime PageStart = DateTime.Now;
            // Up to 112 pages of 16 frames. LoadZ, which ends the image, is the only success path,
            // so reaching the end of the loop counts as a failure.
            for (int Page = 0; Page < 112; Page++)
            {
                Trace.WatchDogKick();
                if (!BootLoadUpdateInfo.Go_Done)
                {
                    BootLoadUpdateInfo.LoadPercent = 0;
                    return false;
                }
                FlashCommand = BootLoadFile.StartPageBuild(Page);
                // LoadF!- is also accepted as the reply to starting a page build.
                Reply = SendFirmCommand(TargetHexID, FlashCommand, new string[] { "LoadF--\r", "LoadF!-\r" }, 300, 7);

                if (Reply == null)
                {
                    ErrorMessage = "Did not respond to Flash Build command at page " + Page.ToString();
                    BootLoadUpdateInfo.LoadPercent = 0;
                    return false;
                }

                for (int i = 0; i < 16; i++)
                {
                    // Each frame also waits BoxDelay inside SendFirmCommand before it goes out, so
                    // a page costs at least 17 BoxDelay waits on this path: one for the page start
                    // and 16 for the frames.
                    FlashCommand = BootLoadFile.BuildFlash(Page, i);
                    Reply = SendFirmCommand(TargetHexID, FlashCommand, new string[] { "LoadW--\r", "Load!M-\r", "LoadZ--\r", "LoadW!-\r" }, 300, 5);
                    if (Reply == null)
                    {
                        ErrorMessage = "Did not respond to Flash Build command at page " + Page.ToString() + " and frame " + i.ToString();
                        BootLoadUpdateInfo.LoadPercent = 0;
                        return false;
                    }
                    else if (Reply.RFdataToString.Contains("Load!M-\r"))
                    {
                        ErrorMessage = "Master CRC did not match.";
                        BootLoadUpdateInfo.LoadPercent = 0;
                        return false;
                    }
                    else if (Reply.RFdataToString.Contains("LoadZ--\r"))
                    {
                        ErrorMessage = "Firmware written successfully.";
                        BootLoadUpdateInfo.LoadPercent = 0;
                        return true;
                    }
                }

                BootLoadUpdateInfo.ElapsedTime = DateTime.Now - BootLoadUpdateInfo.StartTime;
                BootLoadUpdateInfo.PagePeriod = DateTime.Now - PageStart;
                PageStart = DateTime.Now;

                // LoadPercent holds the page number here, not a percentage: page 55 shows 55, and
                // the highest is 111.
                BootLoadUpdateInfo.LoadPercent = Page;
            }

            ErrorMessage = "End of file without successful write.";
            BootLoadUpdateInfo.LoadPercent = 0;
            return false;
        }

        /// <summary>
        /// Same start sequence as WriteFlash_Click except for a longer IV window. Each page is then
        /// sent as a chain through SendChain instead of waiting on every frame. Returns true only
        /// when SendChain reports the image complete.
        /// </summary>
        private bool WriteChainFlash(int Pond, ref string ErrorMessage)
        {
            if (!MyRadio.Uart_IsOpen)            //handle com port not open            
            {
                BootLoadUpdateInfo.ProgramInfo[Pond].updatestatus = "Radio error";
                BootLoadUpdateInfo.Go_Done = false;
            }

            byte[] FlashCommand;

            API_RX Reply;

            int TargetHexID = BootLoadUpdateInfo.ProgramInfo[Pond].HexID;

            for (int j = 0; j < 3; j++)
            {
                FlashCommand = Encoding.UTF8.GetBytes("Reset");
                MyRadio.SendPacket(new API_TX(TargetHexID, 0xFF00, FlashCommand));

                Thread.Sleep(100);

                //prepare box for flashing

                FlashCommand = Encoding.UTF8.GetBytes("Bootr---    ");
                FlashCommand[8] = (byte)(BootLoadUpdateInfo.BoxDelay & 0xff);
                FlashCommand[9] = (byte)((BootLoadUpdateInfo.BoxDelay >> 8) & 0xff);
                FlashCommand[10] = (byte)((BootLoadUpdateInfo.BoxDelay >> 16) & 0xff);
                FlashCommand[11] = (byte)((BootLoadUpdateInfo.BoxDelay >> 24) & 0xff);

                Reply = SendFirmCommand(TargetHexID, FlashCommand, "Loadr--\r", 100, 5);
                if (Reply == null)
                {
                    if (j == 2)
                    {
                        ErrorMessage = "Did not respond to Response time request.";
                        BootLoadUpdateInfo.LoadPercent = 0;
                        return false;
                    }
                }
                else
                    break;
            }

            BootLoadUpdateInfo.ElapsedTime = DateTime.Now - BootLoadUpdateInfo.StartTime;
            //Now send IV  

            FlashCommand = BootLoadFile.Set_IV_Command();
            // IV uses windows of a little over 300 ms here, against 200 ms on the acknowledged
            // path.
            Reply = SendFirmCommand(TargetHexID, FlashCommand, "LoadI--\r", 300, 10);

            if (Reply == null)
            {

                ErrorMessage = "Did not respond to IV command.";
                BootLoadUpdateInfo.LoadPercent = 0;
                return false;
            }
            BootLoadUpdateInfo.ElapsedTime = DateTime.Now - BootLoadUpdateInfo.StartTime;

            FlashCommand = Encoding.UTF8.GetBytes("BootE---");
            Reply = SendFirmCommand(TargetHexID, FlashCommand, "LoadE--\r", 2000, 10);

            if (Reply == null)
            {
                ErrorMessage = "Did not respond Erase flash command.";
                BootLoadUpdateInfo.LoadPercent = 0;
                return false;
            }
            BootLoadUpdateInfo.ElapsedTime = DateTime.Now - BootLoadUpdateInfo.StartTime;

            bool Success = false;

            DateTime PageStart = DateTime.Now;
            for (int Page = 0; Page < 112; Page++)
            {
                Trace.WatchDogKick();
                if (!BootLoadUpdateInfo.Go_Done)
                {
                    BootLoadUpdateInfo.LoadPercent = 0;
                    return false;
                }
                FlashCommand = BootLoadFile.StartChainedPageBuild(Page);
                // The page start gets up to 8 sends here, one more than on the acknowledged path.
                Reply = SendFirmCommand(TargetHexID, FlashCommand, new string[] { "LoadF--\r", "LoadF!-\r" }, 300, 8);

                if (Reply == null)
                {
                    ErrorMessage = "Did not respond to Flash Build command at page " + Page.ToString();
                    BootLoadUpdateInfo.LoadPercent = 0;
                    return false;
                }
                // SendChain gets 12 end-of-page prompts. A false return ends the flash, while
                // Success set means LoadZ arrived and the image is complete.
                if (!SendChain(TargetHexID, Page, 12, ref Success, ref ErrorMessage))
                {
                    BootLoadUpdateInfo.LoadPercent = 0;
                    return false;
                }
                else if (Success)
                {
                    BootLoadUpdateInfo.LoadPercent = 0;
                    return true;
                }

                BootLoadUpdateInfo.ElapsedTime = DateTime.Now - BootLoadUpdateInfo.StartTime;
                BootLoadUpdateInfo.PagePeriod = DateTime.Now - PageStart;
                PageStart = DateTime.Now;
                BootLoadUpdateInfo.LoadPercent = Page;

            }

            ErrorMessage = "End of file without successful write.";
            BootLoadUpdateInfo.LoadPercent = 0;
            return false;
        }

        /// <summary>
        /// Sends the 16 frames of one page without waiting for each acknowledgement, then up to
        /// Tries end-of-page prompts, reading replies during each frame's wait. Returns true when
        /// the page is done, with Success set if the image ended. FrameTries fixes the loop length,
        /// while late acknowledgements and resyncs count down Tries.
        /// </summary>
        private bool SendChain(int TargetId, int page, int Tries, ref bool Success, ref string ErrorMessage)
        {
            //This function sends the write command until it gets an acknowledge or fails the attempts.
            Success = false;

            byte[] Command;
            int FrameTries = Tries;

            // BoxDelay is waited once before the chain. The frames then go out back to back, each
            // given at least ChainDelay ms to collect replies.
            Thread.Sleep(BootLoadUpdateInfo.BoxDelay);

            DateTime TimeSent = DateTime.Now;
            int delay = BootLoadUpdateInfo.ChainDelay;
            int residence = delay;
            DateTime FrameWriteStart = DateTime.Now;
            TimeSpan TimeWaited = new TimeSpan(0);
            // 16 data frames, then up to Tries Bootw commands. They give the unit time to answer
            // for the finished page.
            for (int f = 0; f < (16 + FrameTries); f++)
            {
                //now we are sending the frames.  It doesn't matter if we are waiting for an Ack for a specific frame number or if we are getting ready to do the checksum.
                //wait moved to front but still sends on 16 frames.  
                if (f < 16)
                {
                    Command = BootLoadFile.BuildFlash(page, f);
                }
                else
                {
                    Command = Encoding.UTF8.GetBytes("Bootw--\r");

                }

                // From frame 15 on, the wait is tripled to give the end-of-page reply time to
                // arrive. With ChainDelay 40, that is 120 ms instead of 40.
                if (f > 14)
                    residence = delay * 3;
                else
                    residence = delay;     //return to medium speed after we have reached our last frame for a write.

                TimeSent = DateTime.Now;

                MyRadio.SendPacket(new API_TX(TargetId, 0xFF00, Command));
                FrameWriteStart = DateTime.Now;

                TimeWaited = DateTime.Now - FrameWriteStart;
                // Waits until Uart1Finished reports true and at least residence ms have passed
                // since the send. Replies are read while waiting.
                while (MyRadio.Uart1Finished() == false || TimeWaited.TotalMilliseconds < residence)
                {
                    if (MyRadio.QuarozaMessageCount > 0)
                    {
                        API_RX Reply = MyRadio.GetQuarozaMessage;

                        // Packets from other addresses are taken off the queue and dropped here.
                        if (Reply.Source_address == TargetId)
                        {
                            if (Reply.RFdataToString.Contains("LoadW--\r"))
                            {
                                // LoadW after frame 14 completes the page. At frame 0 it is a late
                                // acknowledgement of the previous page and costs one try. Anywhere
                                // else it means the chain is out of step.
                                if (f > 14)
                                {
                                    return true;
                                }
                                else if (f == 0)
                                {
                                    BootLoadUpdateInfo.ErrorCount++;
                                    Tries--;
                                }
                                else
                                {
                                    ErrorMessage = "Out of sync at page " + page.ToString() + " and frame " + f.ToString();
                                    return false;
                                }
                            }
                            else if (Reply.RFdataToString.Contains("Load!L"))       //out of sync error respond
                            {
                                // For three times the delay, only the latest Load!L is kept, so
                                // the resync starts from the newest frame number the unit reports.
                                DateTime WaitForReplies = DateTime.Now;
                                while ((DateTime.Now - WaitForReplies).TotalMilliseconds < (delay * 3))
                                {
                                    if (MyRadio.QuarozaMessageCount > 0)
                                    {
                                        API_RX SubReply = MyRadio.GetQuarozaMessage;
                                        if (SubReply.RFdataToString.Contains("Load!L"))
                                        {
                                            Reply = SubReply;
                                        }
                                    }
                                }
                                // A resync is refused once the tries are used up, which ends the
                                // page with an error.
                                if (Tries == 0)
                                {
                                    ErrorMessage = "Device out of chain sync.";
                                    return false;
                                }
                                BootLoadUpdateInfo.ErrorCount++;
                                Tries--;
                                // Byte 6 is an ASCII digit, so subtracting 0x30 gives the frame to
                                // resend. It is set to one less because the loop increment moves
                                // it back up: a report of frame 5 resumes at f = 5.
                                int bufrec = Reply.RFdata[6] - 0x30;
                                LogToRadioLog("Frame re sync at page " + page.ToString() + " and frame " + f.ToString() + " back to frame " + bufrec.ToString());
                                // A reported frame of 16 or more cannot belong to this page, so
                                // the page ends with an error.
                                if (bufrec < 16)
                                    f = bufrec - 1;
                                else
                                {
                                    ErrorMessage = "Device returned out of range sync frame.";
                                    return false;
                                }
                            }
                            else if (Reply.RFdataToString.Contains("Load!M-\r"))
                            {
                                ErrorMessage = "Program Flash validation failed.";
                                return false;

                            }
                            else if (Reply.RFdataToString.Contains("LoadZ--\r"))
                            {
                                Success = true;
                                ErrorMessage = "Firmware written successfully.";
                                return true;
                            }
                        }
                    }

                    TimeWaited = DateTime.Now - FrameWriteStart;
                }
            }

            // Reached when all 16 frames and every prompt went out without LoadW or LoadZ.
            ErrorMessage = "Device did not respond at page " + page.ToString();
            return false;
        }


        /// <summary>
        /// The first send comes after BoxDelay. Each window lasts a little more than WaitMS, in 10
        /// ms steps, before a resend. With Tries 5, the command goes out at most 5 times and about
        /// 5 windows pass before null is returned.
        /// </summary>
        private API_RX SendFirmCommand(int TargetId, byte[] command, string reply, int WaitMS, int Tries)
        {
            Thread.Sleep(BootLoadUpdateInfo.BoxDelay);
            DateTime time = DateTime.Now;
            MyRadio.SendPacket(new API_TX(TargetId, 0xFF00, command));
            int time_spent = 0;
            while (Tries > 0)
            {
                if (MyRadio.QuarozaMessageCount > 0)
                {
                    API_RX NewData = MyRadio.GetQuarozaMessage;
                    // Only a packet from TargetId that contains the expected text counts. Anything
                    // else is taken off the queue and dropped.
                    if (NewData.RFdataToString.Contains(reply) && NewData.Source_address == TargetId)
                    {
                        return NewData;
                    }
                }
                Thread.Sleep(10);
                time_spent += 10;
                // Each resend adds one to the shared ErrorCount for the update.
                if (time_spent > WaitMS && Tries > 0)
                {
                    time_spent = 0;
                    Tries--;
                    if (Tries > 0)
                    {
                        MyRadio.SendPacket(new API_TX(TargetId, 0xFF00, command));
                        time = DateTime.Now;
                        BootLoadUpdateInfo.ErrorCount++;
                    }
                    else
                        return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Same timing and retry rules as the single-reply overload. A packet from TargetId that
        /// contains any entry of replies is returned.
        /// </summary>
        private API_RX SendFirmCommand(int TargetId, byte[] command, string[] replies, int WaitMS, int Tries)
        {
            Thread.Sleep(BootLoadUpdateInfo.BoxDelay);
            DateTime time = DateTime.Now;
            MyRadio.SendPacket(new API_TX(TargetId, 0xFF00, command));
            int time_spent = 0;
            while (Tries > 0)
            {
                if (MyRadio.QuarozaMessageCount > 0)
                {
                    API_RX NewData = MyRadio.GetQuarozaMessage;
                    for (int i = 0; i < replies.Length; i++)
                    {
                        if (NewData.RFdataToString.Contains(replies[i]) && NewData.Source_address == TargetId)
                        {
                            return NewData;
                        }
                    }
                }
                Thread.Sleep(10);
                time_spent += 10;
                if (time_spent > WaitMS && Tries > 0)
                {
                    time_spent = 0;
                    Tries--;
                    if (Tries > 0)
                    {
                        time = DateTime.Now;
                        MyRadio.SendPacket(new API_TX(TargetId, 0xFF00, command));
                        BootLoadUpdateInfo.ErrorCount++;
                    }
                    else
                        return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends a timestamped line to the hourly radio log. The time and the text are joined
        /// with no separator, for example 14:03:07:123Firmware written successfully. Any I/O
        /// exception is swallowed, so logging cannot end a flash.
        /// </summary>
        private void LogToRadioLog(string Text)
        {
            try
            {
                // One radio log file per hour, named by month, day, year and 12-hour clock hour.
                string BuildTime = DateTime.Now.ToString("MMM dd yyyy hhtt");
                // The log folder comes from Home.LogPaths, and the Radio logs subfolder is created
                // on first use.
                string DTF = Home.LogPaths + "Radio logs\\" + BuildTime + ".txt";

                if (!System.IO.Directory.Exists(Path.GetDirectoryName(DTF)))
                    System.IO.Directory.CreateDirectory(Path.GetDirectoryName(DTF));

                System.IO.File.AppendAllText(DTF, DateTime.Now.ToString("HH:mm:ss:fff") + Text + "\r\n", Encoding.ASCII);
            }
            catch
            {

            }
        }
        #endregion 2.6.20 firmware
        #region LoopTasks

        /// <summary>
        /// Takes at most one received packet, through CheckQuaroza, for the slot being served.
        /// </summary>
        private void CheckRx(int position)
        {
            CheckQuaroza(position);
        }

        /// <summary>
        /// Takes about one second, because each of the four sends is followed by Pause(250).
        /// comError ends up reflecting only the last send.
        /// </summary>
        private void ReturnMaster()
        {
            int my_id;

            lock (AwConfig.Radio.ThreadLock)
                my_id = AwConfig.Radio.MY_ID;

            for (int i = 0; i < 4; i++)
            {
                try
                {
                    // Sends the reclaim message to every station four times, 250 ms apart, so a
                    // station polling in its place hears it and stops. Any successful send clears
                    // comError.
                    MyRadio.SendPacket(new API_TX(0xFF00, my_id, "rETM"));
                    comError = false;
                }
                catch
                {
                    comError = true;
                }

                Pause(250);
            }
        }
        /// <summary>
        /// Decides, once per slot, whether a temporary poller steps down or a passive station
        /// starts temporary polling.
        /// </summary>
        private void MasterActivities()
        {
            //If we are no longer master then shut down polling if it has recently transmitted else stay on
            if (!Master && TempMaster)
            {
                ElapsedTime = DateTime.Now.Subtract(PreviousPoll);
                if (ElapsedTime.TotalMilliseconds > loopPeriod)
                {
                    ElapsedTime = DateTime.Now.Subtract(PreviousRX);
                    // Temporary polling stops only when this station has not polled for a full
                    // loopPeriod and yet heard traffic within 70 % of it. With a 1000 ms loop that
                    // means a packet in the last 700 ms, which points to another poller being
                    // active.
                    if (ElapsedTime.TotalMilliseconds < loopPeriod * 7 / 10)
                    {
                        TempMaster = false;

                        MP.PrintStatus("Main Master poller detected. Polling Stopped.");
                    }
                }
            }

            // A configured master never runs in temporary mode, so the takeover logic above cannot
            // stop it.
            if (Master)
                TempMaster = false;

            //otherwise if we are not master then watch if we should become master
            if (!Master && !TempMaster)
            {
                int evaluation;
                lock (AwConfig.Radio.ThreadLock)
                {
                    evaluation = AwConfig.Radio.MasterLevel;
                }

                // A passive station takes over when nothing has been heard for MasterLevel × 2 ×
                // loopPeriod ms. Level 2 with a 1000 ms loop waits 4000 ms and level 3 waits 6000
                // ms, so a higher level takes over later. Level 1 is master from the start and
                // never reaches this.
                int MasterMS = evaluation * (loopPeriod * 2);

                ElapsedTime = DateTime.Now.Subtract(PreviousRX);
                if (ElapsedTime.TotalMilliseconds > MasterMS)       //use the MasterLevel value * Pausetime * 2
                {
                    TempMaster = true;                              //Wait this * the pausetime odd command with 2 master levels set but the oldest box dropped off    
                    MP.PrintStatus("Now polling.  Main Master poller off line");
                }
            }
        }

        /// <summary>
        /// Sends one status request to the pond in slot Number and waits about loopPeriod for its
        /// answer. If none came and nothing is queued, it resends once. It returns the slot time
        /// left for MainLoop to wait, or 0 for a disabled pond or on abort.
        /// </summary>
        private int Poll(int Number, ref bool AnswerStatus)
        {
            int Timeout;
            byte DoBoostByte;
            int ID;
            ZALNENO.CMD cmd;

            lock (MP.Datalock[Number])
            {
                // A disabled or out-of-service pond returns 0, so MainLoop moves straight to the
                // next slot.
                if (!MP.PondConfig.Pond[Number].Enabled || !MP.PondConfig.Pond[Number].InService)
                    return 0;
                ID = (int)MP.PondConfig.Pond[Number].PondID;
            }

            DoBoostByte = 0x00;

            lock (AwConfig.Radio.ThreadLock)
            {
                ID = AwConfig.Radio.MY_ID;
                DoBoostByte = 0;

                // Only the boost value is copied under the radio config lock, and 0 is sent when
                // boost is off.
                if (AwConfig.Radio.UseDoBoost)
                    DoBoostByte = (byte)AwConfig.Radio.DO_BOOST;
            }

            lock (MP.Datalock[Number])
            {
                // A 2630 gets Gen2Status, a 2620 from MIN_2620_SYNC_SUPPORT up to but not
                // including MAX_2620_FIRMWARE gets Status2, and any other version gets Exstatus2.
                // The local daylight-saving flag goes with each form.
                if (MP.PondConfig.Pond[Number].Is2630)
                    cmd = new ZALNENO.CMD(Number, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Gen2Status, DoBoostByte, DateTime.Now.IsDaylightSavingTime() ? (byte)1 : (byte)0, 1);
                else if (MP.My_info.Pond[Number].FirmWare >= ZALNENO.FIRMWARE.MIN_2620_SYNC_SUPPORT &&
                    MP.My_info.Pond[Number].FirmWare < ZALNENO.FIRMWARE.MAX_2620_FIRMWARE)
                    cmd = new ZALNENO.CMD(Number, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Status2, DoBoostByte, DateTime.Now.IsDaylightSavingTime() ? (byte)1 : (byte)0, 1);
                else
                    cmd = new ZALNENO.CMD(Number, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Exstatus2, 187, DoBoostByte, DateTime.Now.IsDaylightSavingTime());
            }

            SendPacket(cmd);
            // Marks the time of sending, which MasterActivities uses to judge whether this station
            // is still polling.
            PreviousPoll = DateTime.Now;

            if (Master)
            {
                Timeout = loopPeriod;
            }
            else
            {
                // A passive station keeps a slot 1.5 times longer: 1500 ms for a 1000 ms loop.
                Timeout = loopPeriod * 15 / 10;
            }

            //if in a communication fault, use up a lot of time to cycle ports before transmitting
            if (comError)
            {
                // The slot becomes 10000 ms, which is the time MainLoop then waits while serving
                // commands and received packets.
                Timeout = 10000;
                MyRadio.Openport();
                MyRadio.Openport2();
            }

            string TArgetWait;
            lock (MP.Datalock[Number])
                TArgetWait = MP.PondConfig.Pond[Number].Name;
            // The pond name is copied under its lock, and the display call comes after the lock is
            // released.
            MP.SetPolled("Polling " + TArgetWait);
            MP.FlashTX();


            //Wait for answer 1 second total. Do not answer again if command from another pink box is detected.
            int loopDelay = loopPeriod / 10;
            AnswerStatus = false;

            // Runs loopDelay rounds of about 10 ms, so the first answer window is about loopPeriod
            // ms. Each round without an answer takes 10 ms off Timeout: a master with a 1000 ms
            // loop and no answer returns about 0, while a passive station returns about 500.
            for (int i = 0; i < loopDelay; i++)
            {
                Pause(10);

                // Reads queued packets until one answers this pond. Replies from other ponds are
                // still applied to their own slots as they pass.
                while (MyRadio.QuarozaMessageCount > 0 && !AnswerStatus)
                {
                    AnswerStatus = CheckQuaroza(Number);
                }

                // A queued command also ends the wait. Without an answer, the pond status is left
                // unchanged and the retry below is skipped so the command goes out first.
                if (AnswerStatus || CommandWaiting())
                {
                    if (!AnswerStatus)
                        break;
                    lock (MP.Datalock[Number])
                        MP.My_info.Pond[Number].SetPollStatus(true);

                    break;
                }

                Timeout = Timeout - 10;
            }

            //Send another command and wait up to 3 seconds for answer
            if (!AnswerStatus && !CommandWaiting())
            {
                // The pond is marked unanswered before the retry, and an answer to the retry sets
                // it back.
                lock (MP.Datalock[Number])
                    MP.My_info.Pond[Number].SetPollStatus(false);

                // The retry window is again loopDelay rounds of about 10 ms, about loopPeriod in
                // all.
                SendPacket(cmd);
                PreviousPoll = DateTime.Now;

                if (Master)
                {
                    Timeout = loopPeriod;
                }
                else
                {
                    Timeout = loopPeriod * 15 / 10;
                }

                //if in a communication fault, use up a lot of time to cycle ports before transmitting
                if (comError)
                {
                    Timeout = 10000;
                    MyRadio.Openport();
                    MyRadio.Openport2();
                }

                MP.FlashTX();

                // Unlike the first wait, only one packet is read per round, and a packet that is
                // not this pond's answer ends the retry wait early.
                for (int x = 0; x < loopDelay; x++)
                {
                    Pause(10);

                    if (MyRadio.QuarozaMessageCount > 0)
                    {
                        AnswerStatus = CheckQuaroza(Number);
                        if (!AnswerStatus)
                            break;
                        lock (MP.Datalock[Number])
                            MP.My_info.Pond[Number].SetPollStatus(true);

                        break;
                    }

                    Timeout = Timeout - 10;

                    if (abort == true)
                        return 0;

                    if (CommandWaiting())
                    {
                        break;
                    }
                }
            }
            return Timeout;
        }

        //Process Quaroza protocol messages. Return true when answer is received for current position
        private bool CheckQuaroza(int position)
        {
            // Takes one packet from the receive queue and handles it. System addresses carry the
            // mastership messages, and other addresses carry pond traffic. Returns true only when
            // the packet is a status from the pond in slot position.
            bool AnswerStatus = false;

            Trace.Trace = "CheckQuaroza @ " + position.ToString();

            //Check if Quaroza message has been reeived
            //get reply status byte and address if not last byte, else do nothing

            if (MyRadio.QuarozaMessageCount < 1)
                return false;

            //clear the no comms counter after we input a radio packet
            SerialTimeOut = DateTime.Now;
            // Both watchdogs in MainLoop restart here on any packet, even one that is then
            // dropped.
            SerialLastComms = DateTime.Now;

            Trace.Trace = "CheckQuarozaMessage @ " + position.ToString();
            MP.FlashRX();
            int Readposition;
            int j = 0;
            bool NewStuff = false;
            // Any packet counts as traffic for MasterActivities and for ending a lent mastership.
            PreviousRX = DateTime.Now;

            //Read next message
            API_RX RxMsg;
            RxMsg = MyRadio.GetQuarozaMessage;


            //dist 0-9 are reserved for system messages not boxes
            if (RxMsg.Source_address >= 0xff00 && RxMsg.Source_address <= 0xff09)
            {
                //stop being master if another requests rETM
                if (RxMsg.RFdataToString.Contains("rETM") && TempMaster)
                {
                    // Only a temporary poller gives way. A configured master that hears another
                    // station's reclaim keeps polling.
                    TempMaster = false;
                    MP.PrintStatus("Main Master poller on line. Polling stopped.");
                    return false;
                }

                if (RxMsg.RFdataToString.Contains("rqma"))
                {
                    // A passive station ignores rqma, so only the station that is polling grants
                    // it.
                    if ((Master || TempMaster))
                    {
                        int my_id;

                        lock (AwConfig.Radio.ThreadLock)
                            my_id = AwConfig.Radio.MY_ID;

                        byte[] MyCommand = { 0x72, 0x51, 0x4D, 0x41 }; //rQMA;
                        // Lending mastership: MasterTransferred stops this station polling until
                        // ReturnedFlag or 2000 ms of radio silence. Holdposition keeps the place
                        // in the pond loop.
                        MasterTransferred = true;
                        ReturnedFlag = false;
                        Holdposition = position;
                        try
                        {
                            // The grant goes straight back to the requesting station's address.
                            MyRadio.SendPacket(new API_TX(RxMsg.Source_address, my_id, MyCommand));
                            comError = false;
                        }
                        catch
                        {
                            comError = true;
                        }

                        return false; // right here we break to where we are no longer in the poll loop and not checking the respond to the poll loop
                    }
                }

                if (RxMsg.RFdataToString.Contains("rqrt") && (Master || TempMaster))
                {
                    // Only an active poller acts on rqrt. MainLoop resumes polling at Holdposition
                    // on its next check.
                    ReturnedFlag = true;
                    return false;
                }
            }
            else
            {
                // Headers are tested case-sensitively: St for ExtStatus, Sv for V1, ST for Gen2,
                // and StaB anywhere for a heartbeat. A packet starting with StaB also matches St,
                // and the heartbeat branch below is checked first.
                bool heartbeat = RxMsg.RFdataToString.Contains("StaB");    
                bool exStat1Head = RxMsg.RFdataToString.StartsWith("St");
                bool exStat0Head = RxMsg.RFdataToString.StartsWith("Sv");
                bool exStat2_6_30Head = RxMsg.RFdataToString.StartsWith("ST");

                if (exStat2_6_30Head)
                {
                    try
                    {
                        // Status headers with a CRC are checked before any pond lookup, so a
                        // corrupted packet never updates pond state.
                        ZALNENO.Gen2Status chk = new ZALNENO.Gen2Status(RxMsg.RFdata, 0);
                        if (!chk.CrcValid())
                        {
                            Console.WriteLine("Bad packet CRC");
                            MP.FlashRX(true);
                            return false;
                        }
                    }
                    catch
                    {
                        MP.FlashRX(true);
                        return false;
                    }
                }
                else if (exStat0Head)
                {
                    try
                    {
                        // Packets with the St prefix and heartbeats are not CRC-checked at this
                        // point.
                        ZALNENO.ExtStatusV1 chk = new ZALNENO.ExtStatusV1(RxMsg.RFdata, 0);
                        if (!chk.CrcValid())
                        {
                            Console.WriteLine("Bad packet CRC");
                            MP.FlashRX(true);
                            return false;
                        }
                    }
                    catch
                    {
                        MP.FlashRX(true);
                        return false;
                    }
                }

                // A TIME request from a pond is answered straight away with a clock set, and the
                // packet does no more.
                if (RxMsg.RFdataToString.Contains("TIME"))
                {
                    // The sender is matched by radio address across all 50 slots, and an unknown
                    // sender is ignored. The reply goes out at once, even during another pond's
                    // slot.
                    for (Readposition = 0; Readposition < 50; Readposition++)
                    {
                        lock (MP.Datalock[Readposition])
                        {
                            if (MP.PondConfig.Pond[Readposition].PondID == RxMsg.Source_address)
                            {
                                AutoGmtTime_tx(Readposition);
                                break; //break for loop and start dowork

                            }
                        }
                    }
                    return false;
                }
                else if (!(exStat1Head || heartbeat || exStat2_6_30Head || exStat0Head))
                {
                    // Besides the known headers, only a 96-byte packet containing StaE is
                    // processed. Anything else is dropped without touching pond state.
                    if (!RxMsg.RFdataToString.Contains("StaE") || RxMsg.Length != 96)
                        return false;
                }


                string dispName = "";

                int find = RxMsg.Source_address;
                if (heartbeat)
                {
                    try
                    {
                        // A heartbeat that cannot be parsed is dropped before any pond lookup.
                        ZALNENO.HbStatus testPkt = new ZALNENO.HbStatus(RxMsg.RFdata, 0);
                        // A harvest buoy heartbeat may name its own source id. Zero means the
                        // radio source address is used for the lookup.
                        if (testPkt.SourceID() != 0)
                            find = testPkt.SourceID();
                    }
                    catch
                    {
                        return false;
                    }
                }

                // The first slot with a matching id wins. Later slots with the same id are not
                // updated.
                for (Readposition = 0; Readposition < 50; Readposition++)
                {
                    lock (MP.Datalock[Readposition])
                    {
                        // Heartbeats are matched only against ponds flagged as harvest buoys, so a
                        // heartbeat never updates a controller pond that has the same id.
                        if (heartbeat && MP.PondConfig.Pond[Readposition].HarvestBuoy == false)
                            continue;

                        if (MP.PondConfig.Pond[Readposition].PondID == find)		//means a valid message was received.
                        {
                            NewStuff = true;
                            j = Readposition;
                            if (Readposition == position)
                                AnswerStatus = true;
                            // LastPoll is updated for any pond heard, so a passive station keeps
                            // pond times current from another poller's traffic.
                            MP.My_info.Pond[Readposition].LastPoll = DateTime.Now;
                            if (!Master && !(TempMaster))
                                dispName = MP.PondConfig.Pond[Readposition].Name;       //See if setting display name is supported
                            break;
                        }
                    }
                }

                if (NewStuff)
                {
                    try
                    {
                        // The whole update for this pond, including the config checks that may use
                        // the radio, runs under its Datalock.
                        lock (MP.Datalock[j])
                        {
                            if (heartbeat && MP.PondConfig.Pond[j].HarvestBuoy)
                            {
                                ZALNENO.HbStatus _hbstat = new ZALNENO.HbStatus(RxMsg.RFdata, 0);

                                // The buoy's state and signal strength are stored before the sleep
                                // flag is checked.
                                MP.My_info.SetFromQuarozaHarvestBuoy(j, ref _hbstat, RxMsg.RSSI);

                                // InService follows the buoy's sleep flag, and the config is saved
                                // only when the flag changes.
                                if (_hbstat.Sleep())
                                {
                                    if (MP.PondConfig.Pond[j].InService)
                                    {
                                        MP.PondConfig.Pond[j].InService = false;
                                        MP.AppendMessage("Harvest buoy", MP.PondConfig.Pond[j].Name + " powered down");
                                        MP.Saveponds();
                                    }
                                }
                                else
                                {
                                    if (!MP.PondConfig.Pond[j].InService)                               //only changed from change from powered down to powered up
                                    {
                                        MP.PondConfig.Pond[j].InService = true;
                                        MP.AppendMessage("Harvest buoy", MP.PondConfig.Pond[j].Name + " powered up");
                                        MP.Saveponds();
                                    }
                                }

                                // FirmwareVersion is cleared whenever any status is applied.
                                // MainLoop checks it before running hardship tasks, and
                                // UpdateFirmware uses it to choose whose LastPoll to refresh.
                                MP.My_info.Pond[j].AL_Values.set_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.FirmwareVersion), false);
                            }
                            else if (exStat1Head)
                            {
                                ZALNENO.ExtStatus _stat2 = new ZALNENO.ExtStatus(RxMsg.RFdata, 0);

                                // The last argument is true only when the packet came from the
                                // pond being polled in this slot.
                                MP.My_info.SetFromQuarozaStruct(j, ref _stat2, RxMsg.RSSI, (j == position));

                                // Firmware 3010 and above on a pond not flagged Is2630 is only
                                // reported. The pond is still handled as a 2620 here.
                                if (_stat2.IntVersion() >= 3010 && MP.PondConfig.Pond[j].Is2630 == false)
                                {
                                    MP.AppendMessage("2630 ", MP.PondConfig.Pond[j].Name + " detected", "", false);
                                }
                                SyncAttachments(_stat2, j);                                 //2630's use gen2 so there is no need to sync to a gen1 box.

                                MP.My_info.Pond[j].AL_Values.set_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.FirmwareVersion), false);

                                // With an ExtStatus, the config check is time based. This overload
                                // is picked by the static type of _stat2.
                                Box2620ConfigHandler(j, _stat2);
                            }
                            else if (exStat0Head)
                            {
                                ZALNENO.ExtStatusV1 _stat = new ZALNENO.ExtStatusV1(RxMsg.RFdata, 0);

                                MP.My_info.SetFromQuarozaStruct(j, ref _stat, RxMsg.RSSI);

                                SyncAttachments(_stat, j);

                                MP.My_info.Pond[j].AL_Values.set_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.FirmwareVersion), false);

                                // A V1 status names one setting type and its CRCs, so only that
                                // type is compared and, when it differs, read.
                                Box2620ConfigHandler(j, _stat);
                            }
                            else if (exStat2_6_30Head)
                            {
                                ZALNENO.Gen2Status _stat2 = new ZALNENO.Gen2Status(RxMsg.RFdata, 0);
                                MP.My_info.SetFromGen2Struct(j, ref _stat2, RxMsg.RSSI);
                                MP.My_info.Pond[j].AL_Values.set_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.FirmwareVersion), false);
                                SyncAttachments(_stat2, j);

                                // A 2630 that reports firmware below MIN_2630_GEN2_API gets its
                                // status stored, but its settings are never compared or pulled.
                                if (MP.My_info.Pond[j].firmware2630 >= ZALNENO.FIRMWARE.MIN_2630_GEN2_API)
                                {
                                    Box2630ConfigHandler(j, _stat2);
                                }
                            }


                            // Marks this pond as updated after its new values are stored.
                            MP.SetUpdatePond(j);
                        }

                        // The display call comes after the Datalock block because SetPolled may
                        // need the UI thread, which could be waiting on the same lock.
                        if (!Master && !TempMaster)     //must set display out of the lock portion becuase it would lock up
                        {
                            MP.SetPolled("Reading " + dispName);
                        }
                    }
                    catch
                    {
                        // A failure while applying the packet is swallowed, and the display shows
                        // Reading! with whatever name was found.
                        MP.SetPolled("Reading! " + dispName);
                    }
                }
            }
            return AnswerStatus;
        }

        /// <summary>
        /// An aerator counts as enabled when its attachment state is anything other than Inactive.
        /// Called under the pond's Datalock from CheckQuaroza, so Saveponds runs while that lock is
        /// held.
        /// </summary>
        private void SyncAttachments(ZALNENO.I_MonitorStatus Status, int pond)
        {
            bool Syncfailed = false;
            // A mismatch on any of the 12 aerator slots copies all 12 from the controller into the
            // pond config and saves it, so the controller always wins.
            for (int i = 0; i < 12; i++)
            {
                if (MP.PondConfig.Pond[pond].get_EnabledAerators(i) == true && Status.Attachments(i) == ZALNENO.AttachStates.Inactive)
                    Syncfailed = true;
                if (MP.PondConfig.Pond[pond].get_EnabledAerators(i) == false && Status.Attachments(i) != ZALNENO.AttachStates.Inactive)
                    Syncfailed = true;
            }
            if (Syncfailed == true)
            {
                for (int i = 0; i < 12; i++)
                {
                    if (Status.Attachments(i) != ZALNENO.AttachStates.Inactive)
                        MP.PondConfig.Pond[pond].set_EnabledAerators(i, true);
                    else if (Status.Attachments(i) == ZALNENO.AttachStates.Inactive)
                        MP.PondConfig.Pond[pond].set_EnabledAerators(i, false);
                }

                MP.Saveponds();
                MP.AppendMessage("Syncronized ", MP.PondConfig.Pond[pond].Name + " attach sync");
            }
        }

        /// <summary>
        /// Same rule for a Gen2Status packet, used for 2630 status from CheckQuaroza.
        /// </summary>
        private void SyncAttachments(ZALNENO.Gen2Status Status, int pond)
        {
            bool Syncfailed = false;
            for (int i = 0; i < 12; i++)
            {
                if (MP.PondConfig.Pond[pond].get_EnabledAerators(i) == true && Status.Attachments(i) == ZALNENO.AttachStates.Inactive)
                    Syncfailed = true;
                if (MP.PondConfig.Pond[pond].get_EnabledAerators(i) == false && Status.Attachments(i) != ZALNENO.AttachStates.Inactive)
                    Syncfailed = true;
            }
            if (Syncfailed == true)
            {
                for (int i = 0; i < 12; i++)
                {
                    if (Status.Attachments(i) != ZALNENO.AttachStates.Inactive)
                        MP.PondConfig.Pond[pond].set_EnabledAerators(i, true);
                    else if (Status.Attachments(i) == ZALNENO.AttachStates.Inactive)
                        MP.PondConfig.Pond[pond].set_EnabledAerators(i, false);
                }

                MP.Saveponds();
                MP.AppendMessage("Syncronized ", MP.PondConfig.Pond[pond].Name + " attach sync");
            }
        }

        /// <summary>
        /// Returns at once while running. Otherwise it blocks the loop thread, in 10 ms steps,
        /// until Start or Abort.
        /// </summary>
        private void CheckLock()
        {
            if (abort == true)
                return;
            bool LockedPolling;
            lock (Looplock)
            {
                LockedPolling = polling;
            }

            if (LockedPolling)
                return;

            // Both times are refreshed before and during the wait, so the pause is not seen as
            // silence.
            PreviousPoll = DateTime.Now;
            PreviousRX = DateTime.Now;

            // While stopped, the poll and receive times are kept current. That way
            // MasterActivities does not see the paused time as silence and take over as soon as
            // polling resumes.
            while (!LockedPolling)
            {
                Thread.Sleep(10);
                lock (Looplock)
                {
                    LockedPolling = polling;
                }

                PreviousPoll = DateTime.Now;
                PreviousRX = DateTime.Now;

                if (abort == true)
                    return;
            }
        }

        /// <summary>
        /// Reads the count under the same queue lock that Write2610 takes to enqueue.
        /// </summary>
        private bool CommandWaiting()
        {
            lock (cmdQueue)
                return cmdQueue.Count > 0;
        }

        /// <summary>
        /// Serves one queued command on the loop thread. It borrows mastership if needed, runs the
        /// handler for the command's direction and sub-command, then releases the waiting caller.
        /// Handlers report through cmd.Main, where Ready means success and NoResponse or Failed
        /// mean failure.
        /// </summary>
        private void CheckCommandQueue()
        {
            ZALNENO.CMD cmd;

            if (!Master && !TempMaster)
            {
                ElapsedTime = DateTime.Now.Subtract(LastCmd);
                // After 500 ms with an empty queue, a passive station hands polling back once and
                // sets SlaveRequestTimeout again. The next command then has to ask for mastership
                // again.
                if (!CommandWaiting() && ElapsedTime.TotalMilliseconds > 500 && !SlaveRequestTimeout)
                {
                    SlaveRequestTimeout = true;
                    int my_id;
                    lock (AwConfig.Radio.ThreadLock)
                        my_id = AwConfig.Radio.MY_ID;

                    byte[] MyCommand = { 0x72, 0x71, 0x72, 0x74 };
                    try
                    {
                        // Goes out the same way as the reclaim message in ReturnMaster, and a send
                        // exception only sets comError.
                        MyRadio.SendPacket(new API_TX(0xFF00, my_id, MyCommand));
                        comError = false;
                    }
                    catch
                    {
                        comError = true;
                    }

                    // Refreshed so the hand-back itself is not taken for silence by
                    // MasterActivities.
                    PreviousPoll = DateTime.Now;
                    PreviousRX = DateTime.Now;
                    LastCmd = DateTime.Now;
                }
            }

            // One queued command per call. Callers loop while CommandWaiting to drain the rest.
            lock (cmdQueue)
            {
                if (cmdQueue.Count == 0)
                    return;

                cmd = cmdQueue.Dequeue();
            }

            // When mastership cannot be borrowed, the command fails and its caller is released
            // without any radio traffic.
            if (!MasterTransfer())
            {
                LastCmd = DateTime.Now;
                cmd.semaphore.Release();
                cmd.Main = ZALNENO.CMD.Top.Failed;
                return;
            }

            try
            {
                switch (cmd.Main)
                {
                    case ZALNENO.CMD.Top.Ready:
                    case ZALNENO.CMD.Top.Failed:
                    case ZALNENO.CMD.Top.NoResponse:
                        return;
                    // Each read sub-command has its own handler that sets Main, and a sub-command
                    // not listed here fails.
                    case ZALNENO.CMD.Top.Read:
                        switch (cmd.Sub)
                        {
                            case ZALNENO.CMD.cmd.Mode:
                                MainSettings_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Points:
                                SetPoints_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Limits:
                                LocalLimit_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Times:
                                Timers_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.SolarStruct:
                                Mixers_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.xBuoyRun:
                                BuoyRun_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Exstatus:
                                Status_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Gen2Status:
                                Status_Gen2_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Unixtime:
                                Time_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Log:
                                Log_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.AmpLog:
                                AmpLog_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Maintenance:
                                Maintenance_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Vdata:
                                Vdata_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Checked_Breaker:
                                Breaker_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Syslog:
                                SystemLog_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.xSysLogLine:
                                SysLogLine_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Alarms:
                                Alarm_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Alerts:
                                Alert_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.TempAdjust:
                                TempAdjust_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.CalLog:
                                CalLog_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.arq:
                                ARQ_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Exstatus2:
                                ExtStatus_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Status2:
                                ExtStatusV0_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.AerRunReasonLog:
                                AeratorLog_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Localsets:
                                PicSettings_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.SmartStats:
                                SmartStats_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.SmartAeration:
                                SmartAeration_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.SetPoint2630:
                                SetPointsGen2_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.AlertConf:
                                AlertConfGen2_rx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.SystemConf:
                                SystemConfGen2_rx(cmd);
                                break;
                            default:
                                cmd.Main = ZALNENO.CMD.Top.Failed;
                                break;
                        } break;
                    // Only the sub-commands listed here can be written. Read-only ones such as Log
                    // fall to default and fail.
                    case ZALNENO.CMD.Top.Write:
                        switch (cmd.Sub)
                        {
                            case ZALNENO.CMD.cmd.Mode:
                                MainSettings_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Points:
                                SetPoints_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Limits:
                                LocalLimit_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.GlobalLimits:
                                GlobalLimit_tx(cmd);
                                break;
                            // Test goes to SetMode_tx and xModeChange to SetTest_tx, matching what
                            // Write26x0 builds for setMode and for SetTest.
                            case ZALNENO.CMD.cmd.Test:
                                SetMode_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.xModeChange:
                                SetTest_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Times:
                                Timers_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.SolarStruct:
                                Mixers_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Unixtime:
                                Time_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Maintenance:
                                Maintenance_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Checked_Breaker:
                                Breaker_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Alarms:
                                Alarm_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.Alerts:
                                Alert_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.TempAdjust:
                                TempAdjust_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.PickAndChoose:
                                PickChoose_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.SmartAeration:
                                SmartAeration_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.SetPoint2630:
                                SetPointsGen2_tx(cmd);
                                break;
                            case ZALNENO.CMD.cmd.AlertConf:
                                AlertConfGen2_tx(cmd);
                                break;
                            default:
                                cmd.Main = ZALNENO.CMD.Top.Failed;
                                break;
                        } break;
                    default:
                        cmd.Main = ZALNENO.CMD.Top.Failed;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // A handler exception fails the command instead of ending the loop pass.
                Console.WriteLine(ex.ToString());
                cmd.Main = ZALNENO.CMD.Top.Failed;
            }

            // Each finished command counts as radio activity, so a passive station's takeover
            // timer and the slave hand-back delay restart from here.
            PreviousPoll = DateTime.Now;
            PreviousRX = DateTime.Now;
            LastCmd = DateTime.Now;

            cmd.semaphore.Release();
        }

        /// <summary>
        /// Asks the current poller for permission to transmit and waits for the rQMA grant. It can
        /// block the loop thread for about 10 × 210 ms after the initial delay. It returns true
        /// only when a send threw, which fails the command.
        /// </summary>
        private bool RequestTime()
        {
            int my_id;
            lock (AwConfig.Radio.ThreadLock)
                my_id = AwConfig.Radio.MY_ID;

            // Each resend uses up one of these 10 requests.
            int masterWait = 10;            //max number of time mastership requested
            int pause = 0;           //timouts while waiting for response
            int newTimeout;

            ElapsedTime = DateTime.Now.Subtract(PreviousPoll);

            int evaluation;
            lock (AwConfig.Radio.ThreadLock)
            {
                evaluation = AwConfig.Radio.MasterLevel;
            }
            // Waits 250 ms plus 50 ms per MasterLevel after the last poll before asking, with a
            // busy loop. Level 3 waits 400 ms, so stations with different levels do not ask at the
            // same moment.
            newTimeout = 250 + (evaluation * 50);

            while (ElapsedTime.TotalMilliseconds < newTimeout)     //allow 250ms to pass so master's messages can pass before request
            {
                ElapsedTime = DateTime.Now.Subtract(PreviousPoll);
            }
            byte[] MyCommand = { 0x72, 0x71, 0x6D, 0x61 }; //rqma

            try
            {
                MyRadio.SendPacket(new API_TX(0xFF00, my_id, MyCommand));
                comError = false;
            }
            catch
            {
                comError = true;
                return true;
            }

            Thread.Sleep(100);          //no master transfer possible
            // Asks up to 10 times. The request is resent after every 21 idle 10 ms sleeps, about
            // 210 ms, or right away when a packet came that was not the grant and the queue is
            // then empty. Only an rQMA from a system address between 0xFF00 and 0xFF09 counts as
            // the grant.
            while (masterWait > 0)
            {
                if (MyRadio.QuarozaMessageCount > 0)
                {
                    // Packets other than the grant are taken off the queue and dropped while
                    // waiting.
                    var RxMsg = MyRadio.GetQuarozaMessage;

                    if (RxMsg.Source_address >= 0xff00 && RxMsg.Source_address <= 0xff09
                        && RxMsg.RFdataToString.Contains("rQMA"))
                    {
                        LastCmd = DateTime.Now;
                        SlaveRequestTimeout = false;
                        return false;       //grant mastership
                    }

                    if (MyRadio.QuarozaMessageCount < 1)
                    {
                        masterWait--;
                        try
                        {
                            MyRadio.SendPacket(new API_TX(0xFF00, my_id, MyCommand));
                            comError = false;
                        }
                        catch
                        {
                            comError = true;
                            return true;
                        }
                    }
                }

                Thread.Sleep(10);
                pause++;
                if (pause > 20)
                {
                    masterWait--;
                    pause = 0;
                    try
                    {
                        MyRadio.SendPacket(new API_TX(0xFF00, my_id, MyCommand));
                        comError = false;
                    }
                    catch
                    {
                        comError = true;
                        return true;
                    }
                }
            }

            // After a timeout the times are reset, so MasterActivities does not take over at once.
            // Clearing SlaveRequestTimeout lets the following commands go out without asking
            // again.
            PreviousPoll = DateTime.Now;
            PreviousRX = DateTime.Now;
            LastCmd = DateTime.Now;
            SlaveRequestTimeout = false;
            //overriding host, so use up the time.
            MP.DiagnosticsForm.SetTraffic("No reply time override");
            // Returns false after timing out as well, so MasterTransfer still lets the command go
            // out. It returns true, which blocks the command, only when a send threw.
            return false;       //timed out and will enter as slave
        }
        #endregion LoopTasks
        #region Read/Write API

        /// <summary>
        /// Result of a queued read or write: the text, a success flag and, on success, the
        /// command's target object.
        /// </summary>
        public class WriteInfo
        {
            public string Info;
            public bool Result;

            public object data;

            public WriteInfo(string info, bool result)
            {
                Info = info;
                Result = result;
            }

            public WriteInfo(string info, bool result, object data)
            {
                Info = info;
                Result = result;
                this.data = data;
            }
        }

        /// <summary>
        /// The four 2620 setting blocks bundled for file output in BuildConfigFile2620.
        /// </summary>
        public class SaveConfigSet
        {
            public ZALNENO.PicSettings Config_LocalSets = new ZALNENO.PicSettings();
            public ZALNENO.MainSettings Config_MainSets = new ZALNENO.MainSettings();
            public ZALNENO.Timers Config_Timers = new ZALNENO.Timers();
            public ZALNENO.SetPoints Config_SetPoints = new ZALNENO.SetPoints();

            /// <summary>
            /// Each block is written at its SizeOf length with no header, so the file length is the
            /// sum of the four sizes.
            /// </summary>
            public byte[] CompleteArray()
            {
                MemoryStream ms = new MemoryStream();
                ms.Write(Config_LocalSets.ArrayFromStruct(), 0, ZALNENO.PicSettings.SizeOf());
                ms.Write(Config_MainSets.ArrayFromStruct(), 0, ZALNENO.MainSettings.SizeOf());
                ms.Write(Config_Timers.ArrayFromStruct(), 0, ZALNENO.Timers.SizeOf());
                ms.Write(Config_SetPoints.ArrayFromStruct(), 0, ZALNENO.SetPoints.SizeOf());
                byte[] result = ms.ToArray();
                ms.Dispose();
                return result;
            }

            public byte[] MainSets()
            {
                MemoryStream ms = new MemoryStream();
                ms.Write(Config_MainSets.ArrayFromStruct(), 0, ZALNENO.MainSettings.SizeOf());
                byte[] result = ms.ToArray();
                ms.Dispose();
                return result;
            }

            /// <summary>
            /// True only when all four blocks pass their own CRC checks.
            /// </summary>
            public bool AllValid()
            {
                return Config_LocalSets.CrcValid() && Config_MainSets.CrcValid() && Config_Timers.CrcValid() && Config_SetPoints.CrcValid();
            }
        }

        /// <summary>
        /// Maps the type argument to a write sub-command, queues the command and blocks until the
        /// loop thread has served it. An unlisted type returns Invalid request without any radio
        /// traffic. Must not be called from the loop thread.
        /// </summary>
        public WriteInfo Write26x0<T>(int pondIndex, T data)
        {
            ZALNENO.CMD.cmd cmdM;

            if (typeof(T) == typeof(ZALNENO.ALARMS))
            { cmdM = ZALNENO.CMD.cmd.Alarms; }
            else if (typeof(T) == typeof(ZALNENO.ALERTS))
            { cmdM = ZALNENO.CMD.cmd.Alerts; }
            else if (typeof(T) == typeof(ZALNENO.AlertConf2630))
            { cmdM = ZALNENO.CMD.cmd.AlertConf; }
            else if (typeof(T) == typeof(ZALNENO.Breaker))
            { cmdM = ZALNENO.CMD.cmd.Checked_Breaker; }
            else if (typeof(T) == typeof(ZALNENO.GmtTimeSet))
            { cmdM = ZALNENO.CMD.cmd.Unixtime; }
            else if (typeof(T) == typeof(ZALNENO.Limits))
            { cmdM = ZALNENO.CMD.cmd.Limits; }
            else if (typeof(T) == typeof(ZALNENO.MainSettings))
            { cmdM = ZALNENO.CMD.cmd.Mode; }
            else if (typeof(T) == typeof(ZALNENO.Maintenance))
            { cmdM = ZALNENO.CMD.cmd.Maintenance; }
            else if (typeof(T) == typeof(ZALNENO.PickAndChoose))
            { cmdM = ZALNENO.CMD.cmd.PickAndChoose; }
            else if (typeof(T) == typeof(setMode))
            {
                // setMode is sent as two command bytes instead of a payload, so it gets its own
                // command here.
                setMode _sm = (setMode)(object)data;
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Write, ZALNENO.CMD.cmd.Test, _sm.mode, _sm.value);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.SetPoints))
            { cmdM = ZALNENO.CMD.cmd.Points; }
            else if (typeof(T) == typeof(ZALNENO.SetPoints2630))
            { cmdM = ZALNENO.CMD.cmd.SetPoint2630; }
            else if (typeof(T) == typeof(ZALNENO.SetTest))
            { cmdM = ZALNENO.CMD.cmd.xModeChange; }
            else if (typeof(T) == typeof(ZALNENO.SmartAeration))
            { cmdM = ZALNENO.CMD.cmd.SmartAeration; }
            else if (typeof(T) == typeof(ZALNENO.SmartAerStats))
            { cmdM = ZALNENO.CMD.cmd.SmartStats; }
            else if (typeof(T) == typeof(ZALNENO.SolarMixers))
            { cmdM = ZALNENO.CMD.cmd.SolarStruct; }
            else if (typeof(T) == typeof(ZALNENO.SysConf2630))
            { cmdM = ZALNENO.CMD.cmd.SystemConf; }
            else if (typeof(T) == typeof(ZALNENO.TempAdjust))
            { cmdM = ZALNENO.CMD.cmd.TempAdjust; }
            else if (typeof(T) == typeof(ZALNENO.Timers))
            { cmdM = ZALNENO.CMD.cmd.Times; }
            else
            {
                return new WriteInfo("Invalid request", false);
            }

            ZALNENO.CMD cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Write, cmdM);
            // The payload object travels in target, and the _tx handler serializes it.
            cmd.target = data;
            return Write2610(cmd);
        }







        /// <summary>
        /// Maps the type argument to a read sub-command with optional param0 and param1, queues it
        /// and blocks. On success the parsed object comes back in WriteInfo.data. An unlisted type
        /// returns Invalid request.
        /// </summary>
        public WriteInfo Read26x0<T>(int pondIndex, int param0 = 0, int param1 = 0)
        {

            if (typeof(T) == typeof(ZALNENO.AerRunLog))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.AerRunReasonLog, (byte)param0, (byte)param1);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.ALARMS))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Alarms);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.ALERTS))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Alerts);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.AlertConf2630))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.AlertConf);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.AmpLog))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.AmpLog, (ushort)0, param0);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.ArqInfo))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.arq);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.Breaker))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Checked_Breaker);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.BuoyLog))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.xBuoyRun, (byte)param0, (byte)param1);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.CalLog))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.CalLog, (byte)param0, (byte)param1);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.ExtStatus))
            {
                // Rotates this pond through the setting types one per status, wrapping to
                // SETPOINT_2620 at MAX_TYPES. A type is re-read when its last sync is older than
                // SYNC_TIMEOUT_MINUTES plus 0 to 35 random minutes, so it comes due after 720 to
                // 755 minutes. The random part keeps stations and ponds from all coming due on the
                // same poll.
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Exstatus2, 187, (byte)param0, DateTime.Now.IsDaylightSavingTime());
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.ExtStatusV1))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Status2, (byte)param0, DateTime.Now.IsDaylightSavingTime() ? (byte)1 : (byte)0, 1);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.Gen2Status))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Gen2Status, (byte)param0, DateTime.Now.IsDaylightSavingTime() ? (byte)1 : (byte)0, 1);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.GmtTimeSet))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Unixtime);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.Limits))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Limits);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.Log))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Log, 0, param0);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.MainSettings))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Mode);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.Maintenance))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Maintenance);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.PickAndChoose))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.PickAndChoose);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.PicSettings))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Localsets);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.SetPoints))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Points);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.SetPoints2630))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.SetPoint2630);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.SmartAeration))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.SmartAeration);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.SmartAerStats))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.SmartStats);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.SolarMixers))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.SolarStruct);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.Status))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Exstatus);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.SysLog))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Syslog, (ushort)0, 20);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(sysLogLines))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.xSysLogLine, (ushort)param0, param1);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.TempAdjust))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.TempAdjust);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.Timers))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Times);
                return Write2610(_cmd);
            }
            else if (typeof(T) == typeof(ZALNENO.Vdata))
            {
                ZALNENO.CMD _cmd = new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Vdata);
                return Write2610(_cmd);
            }

            // Reached by any type with no branch above.
            return new WriteInfo("Invalid request", false);
        }

        /// <summary>
        /// Mode and value bytes for a Test write, built by Write26x0 into the command itself.
        /// </summary>
        public class setMode
        {
            public byte mode;
            public byte value;

            public setMode(byte mode, byte value)
            {
                this.mode = mode;
                this.value = value;
            }
        }

        /// <summary>
        /// Wraps the text collected by SysLogLine_rx, so the read API can return it as a typed
        /// object.
        /// </summary>
        public class sysLogLines
        {
            public string log;
            public sysLogLines(string value)
            {
                log = value;
            }
        }

        /// <summary>
        /// Blocks the caller until the loop thread dequeues the command and releases its semaphore.
        /// The queue is served only inside MainLoop, so this must not be called from that thread.
        /// </summary>
        private WriteInfo Write2610(ZALNENO.CMD cmd)
        {
            // The direction is saved before queuing because the handler overwrites Main with the
            // outcome.
            ZALNENO.CMD.Top requested = cmd.Main;
            lock (cmdQueue)
                this.cmdQueue.Enqueue(cmd);
            // Released by CheckCommandQueue once the handler has finished, or at once when
            // mastership could not be borrowed.
            cmd.semaphore.Wait();

            // A handler reports success by setting Main to Ready. Anything else, including a
            // sub-command with no handler, becomes a failure message built from the requested
            // direction, the pond name and the sub-command.
            if (cmd.Main != ZALNENO.CMD.Top.Ready)
            {
                string infoResponse = "";
                switch (requested)
                {
                    case ZALNENO.CMD.Top.Read:
                        infoResponse = "Read from ";
                        break;
                    case ZALNENO.CMD.Top.Write:
                        infoResponse = "Write to ";
                        break;
                }

                // The pond name for the message is read under that pond's lock.
                lock (MP.Datalock[cmd.Pond])
                {
                    infoResponse = infoResponse + MP.PondConfig.Pond[cmd.Pond].Name + " for ";
                }

                switch (cmd.Sub)
                {
                    case ZALNENO.CMD.cmd.AmpLog:
                        infoResponse = infoResponse + "Amp logs";
                        break;
                    case ZALNENO.CMD.cmd.Alarms:
                        infoResponse = infoResponse + "Alarms";
                        break;
                    case ZALNENO.CMD.cmd.Alerts:
                        infoResponse = infoResponse + "Alerts";
                        break;
                    case ZALNENO.CMD.cmd.Checked_Breaker:
                        infoResponse = infoResponse + "Breakers";
                        break;
                    case ZALNENO.CMD.cmd.xBuoyRun:
                        infoResponse = infoResponse + "Buoy run chart";
                        break;
                    case ZALNENO.CMD.cmd.Limits:
                        infoResponse = infoResponse + "Local settings";
                        break;
                    case ZALNENO.CMD.cmd.GlobalLimits:
                        infoResponse = infoResponse + "Global settings";
                        break;
                    case ZALNENO.CMD.cmd.Log:
                        infoResponse = infoResponse + "Log";
                        break;
                    case ZALNENO.CMD.cmd.Mode:
                        infoResponse = infoResponse + "Main settings";
                        break;
                    case ZALNENO.CMD.cmd.Maintenance:
                        infoResponse = infoResponse + "Seine/Service mode";
                        break;
                    case ZALNENO.CMD.cmd.Test:
                        infoResponse = infoResponse + "Set mode";
                        break;
                    case ZALNENO.CMD.cmd.Points:
                        infoResponse = infoResponse + "Set points";
                        break;
                    case ZALNENO.CMD.cmd.xModeChange:
                        infoResponse = infoResponse + "Set tests";
                        break;
                    case ZALNENO.CMD.cmd.Exstatus:
                        infoResponse = infoResponse + "Status";
                        break;
                    case ZALNENO.CMD.cmd.Syslog:
                        infoResponse = infoResponse + "System log";
                        break;
                    case ZALNENO.CMD.cmd.xSysLogLine:
                        infoResponse = infoResponse + "Syslog line";
                        break;
                    case ZALNENO.CMD.cmd.Unixtime:
                        infoResponse = infoResponse + "time";
                        break;
                    case ZALNENO.CMD.cmd.Times:
                        infoResponse = infoResponse + "Timers";
                        break;
                    case ZALNENO.CMD.cmd.SolarStruct:
                        infoResponse = infoResponse + "Mixers";
                        break;
                    case ZALNENO.CMD.cmd.TempAdjust:
                        infoResponse = infoResponse + "Temperature adjustment";
                        break;
                    case ZALNENO.CMD.cmd.Vdata:
                        infoResponse = infoResponse + "Amp data";
                        break;
                    case ZALNENO.CMD.cmd.CalLog:
                        infoResponse = infoResponse + "Calibration log";
                        break;
                    case ZALNENO.CMD.cmd.arq:
                        infoResponse = infoResponse + "Aeration run reasons";
                        break;
                    case ZALNENO.CMD.cmd.Exstatus2:
                        infoResponse = infoResponse + "Status*";
                        break;
                    case ZALNENO.CMD.cmd.PickAndChoose:
                        infoResponse = infoResponse + "Global settings";
                        break;
                    case ZALNENO.CMD.cmd.AerRunReasonLog:
                        infoResponse = infoResponse + "Aerator log";
                        break;
                    case ZALNENO.CMD.cmd.SmartAeration:
                        infoResponse = infoResponse + "Smart aeration";
                        break;
                    case ZALNENO.CMD.cmd.SmartStats:
                        infoResponse = infoResponse + "Smart Stats";
                        break;
                    case ZALNENO.CMD.cmd.SetPoint2630:
                        infoResponse = infoResponse + "Set points G2";
                        break;
                    case ZALNENO.CMD.cmd.AlertConf:
                        infoResponse = infoResponse + "Alert conf";
                        break;
                    case ZALNENO.CMD.cmd.SystemConf:
                        infoResponse = infoResponse + "System conf";
                        break;
                }

                infoResponse = infoResponse + " failed.";
                return new WriteInfo(infoResponse, false);
            }

            // The target holds the parsed reply for reads, or the object sent for writes.
            return new WriteInfo("Success", true, cmd.target);
        }
        #endregion Read/Write API
        #region SendAndRX

        /// <summary>
        /// Sends a command string to the pond's radio id with this station's id. A send exception
        /// sets comError instead of propagating. The send also counts as a poll and a command for
        /// the timing checks.
        /// </summary>
        private void SendPacket(ZALNENO.CMD cmd)
        {
            Trace.Trace = "SendPacket";
            LastCmd = DateTime.Now;

            PreviousPoll = DateTime.Now;

            int my_id;
            lock (AwConfig.Radio.ThreadLock)
                my_id = AwConfig.Radio.MY_ID;

            ushort hexID;
            lock (MP.Datalock[cmd.Pond])
                hexID = (ushort)MP.PondConfig.Pond[cmd.Pond].PondID;

            try
            {
                MyRadio.SendPacket(new API_TX(hexID, my_id, cmd.CmdStr()));
                comError = false;
            }
            catch
            {
                comError = true;
            }
        }

        /// <summary>
        /// Sends the 8-byte AER header, built from the command's Main and Sub, followed by the
        /// first Quantity bytes of source.
        /// </summary>
        private void SendWriteCommand(ZALNENO.CMD Comnd, int Quantity, byte[] source)
        {

            Trace.Trace = "WriteCommand";
            int my_id;

            lock (AwConfig.Radio.ThreadLock)
                my_id = AwConfig.Radio.MY_ID;

            ushort hexID;
            // 0xFFFF as the pond index sends to address 0xFFFF instead of looking up a pond.
            if (Comnd.Pond == 0xFFFF)
            {
                hexID = 0xFFFF;
            }
            else
            {
                lock (MP.Datalock[Comnd.Pond])
                    hexID = (ushort)MP.PondConfig.Pond[Comnd.Pond].PondID;
            }

            LastCmd = DateTime.Now;
            PreviousPoll = DateTime.Now;

            byte[] command = {
                (byte)'A',
                (byte)'E',
                (byte)'R',
                (byte)Comnd.Main,
                (byte)Comnd.Sub,
                0x00,
                0x00,
                0x00,
            };

            MemoryStream ms = new MemoryStream();
            ms.Write(command, 0, 8);
            // Quantity must not exceed source's length, or MemoryStream.Write throws. That
            // exception reaches the catch in CheckCommandQueue and fails the command.
            ms.Write(source, 0, Quantity);

            try
            {
                MyRadio.SendPacket(new API_TX(hexID, my_id, ms.ToArray()));
                comError = false;
            }
            catch
            {
                comError = true;
            }
            ms.Dispose();
        }

        /// <summary>
        /// Default of 7 tries, used by the user-requested writes.
        /// </summary>
        private API_RX TXRXWritecommand(ZALNENO.CMD Comnd, int Quantity, byte[] source)
        {
            return TXRXWritecommand(Comnd, Quantity, source, 7);
        }

        /// <summary>
        /// Sends a write and waits for a reply from the pond whose first byte echoes the
        /// sub-command. It makes up to Tries rounds, each with about 500 ms of waiting, and returns
        /// null when none matches.
        /// </summary>
        private API_RX TXRXWritecommand(ZALNENO.CMD cmd, int Quantity, byte[] source, int Tries)
        {
            int Pond;

            lock (MP.Datalock[cmd.Pond])
                Pond = MP.PondConfig.Pond[cmd.Pond].PondID;
            LastCmd = DateTime.Now;

            // Clears old packets, so an earlier reply with the same first byte cannot be taken as
            // this write's acknowledgement.
            MyRadio.ClearQuarozaMessages();

            for (int i = 0; i < Tries; i ++)

            {
                SendWriteCommand(cmd, Quantity, source);
                Thread.Sleep(10);

                // Each try waits up to 50 rounds of 10 ms for a reply whose first byte echoes the
                // sub-command. A non-matching packet that leaves the queue empty triggers an extra
                // resend within the same try.
                for (int j = 0; j < 50; j++)
                {
                    if (MyRadio.QuarozaMessageCount > 0)
                    {
                        API_RX rx = MyRadio.GetQuarozaMessage;

                        if (rx.RFdata[0] == (byte)cmd.Sub && rx.Source_address == Pond)
                            return rx;

                        if (MyRadio.QuarozaMessageCount < 1)
                            SendWriteCommand(cmd, Quantity, source);
                    }

                    Thread.Sleep(10);
                }
            }
            return null;
        }

        /// <summary>
        /// Seven tries of 500 ms each, used by most user-requested reads.
        /// </summary>
        private API_RX TXRXcommand(ZALNENO.CMD cmd)
        {
            return TXRXBlock(cmd, 7, GlobalTimeout);
        }

        /// <summary>
        /// Seven tries of 250 ms each, used by the block reads of logs and the short reads.
        /// </summary>
        private API_RX TXRXBlock(ZALNENO.CMD cmd)
        {
            return TXRXBlock(cmd, 7, 250);
        }

        /// <summary>
        /// Clears the receive queue first, so an older reply cannot be taken for this one. Each try
        /// waits Timeout / 10 rounds of 10 ms: 7 tries of 500 ms for TXRXcommand, 250 ms for
        /// TXRXBlock.
        /// </summary>
        private API_RX TXRXBlock(ZALNENO.CMD cmd, int Tries, int Timeout)
        {
            ushort Pond;

            lock (MP.Datalock[cmd.Pond])
                Pond = (ushort)MP.PondConfig.Pond[cmd.Pond].PondID;

            LastCmd = DateTime.Now;
            MyRadio.ClearQuarozaMessages();

            for (int i = 0; i < Tries; i ++)
            {
                SendPacket(cmd);
                Thread.Sleep(10);

                for (int j = 0; j < (Timeout / 10); j ++)
                {
                    if (MyRadio.QuarozaMessageCount > 0)
                    {
                        API_RX rx = MyRadio.GetQuarozaMessage;
                        // Any packet from the pond updates lastRSSI, even one the length checks
                        // below then reject.
                        if (rx.Source_address == Pond)
                        {
                            // The signal strength is recorded from any packet from the pond, even
                            // one the length checks below then reject.
                            lastRSSI[cmd.Pond] = rx.RSSI;

                            switch (cmd.Sub)
                            {
                                case ZALNENO.CMD.cmd.Log:
                                    if (rx.RFdata.Length == ZALNENO.Log.SizeOf())
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.AmpLog:
                                    if (rx.RFdata.Length == ZALNENO.AmpLog.SizeOf())
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.Syslog:
                                    // Structured replies are accepted only when the length is the
                                    // 8-byte header plus the struct size and byte 0 echoes the
                                    // sub-command. Log, AmpLog, BuoyLog and CalLog replies are
                                    // checked on the whole RFdata length only.
                                    if ((rx.RFdata.Length == (ZALNENO.SysLog.SizeOf() + 8)) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.xBuoyRun:
                                    if (rx.RFdata.Length == (ZALNENO.BuoyLog.SizeOf()))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.CalLog:
                                    if (rx.RFdata.Length == (ZALNENO.CalLog.SizeOf()))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.arq:
                                    if ((rx.RFdata.Length == (ZALNENO.ArqInfo.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.Localsets:
                                    if ((rx.RFdata.Length == (ZALNENO.PicSettings.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.SystemConf:
                                    if ((rx.RFdata.Length == (ZALNENO.SysConf2630.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.AlertConf:
                                    if ((rx.RFdata.Length == (ZALNENO.AlertConf2630.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.Mode:
                                    if ((rx.RFdata.Length == (ZALNENO.MainSettings.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.Times:
                                    if ((rx.RFdata.Length == (ZALNENO.Timers.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;

                                case ZALNENO.CMD.cmd.SolarStruct:
                                    if ((rx.RFdata.Length == (ZALNENO.SolarMixers.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;

                                case ZALNENO.CMD.cmd.Points:
                                    if ((rx.RFdata.Length == (ZALNENO.SetPoints.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.SetPoint2630:
                                    if ((rx.RFdata.Length == (ZALNENO.SetPoints2630.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.Vdata:
                                    if ((rx.RFdata.Length == (ZALNENO.Vdata.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.SmartStats:
                                    if ((rx.RFdata.Length == (ZALNENO.SmartAerStats.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.SmartAeration:
                                    if ((rx.RFdata.Length == (ZALNENO.SmartAeration.SizeOf()) + 8) && (rx.RFdata[0] == (byte)cmd.Sub))
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.Exstatus2:
                                    // Accepts either StaE or StaT in a 96-byte packet as the
                                    // extended status reply.
                                    if (rx.RFdataToString.Contains("StaE") || rx.RFdataToString.Contains("StaT"))
                                        if (rx.Length == 96)
                                            return rx;
                                    break;
                                case ZALNENO.CMD.cmd.Status2:
                                    // A Status2 request is answered by an 88-byte packet starting
                                    // with Sv.
                                    if (rx.RFdataToString.Substring(0, 2) == "Sv" && rx.Length == 88)
                                        return rx;
                                    break;
                                case ZALNENO.CMD.cmd.Gen2Status:
                                    // A Gen2Status reply starts with ST and is 88 or 92 bytes
                                    // long.
                                    if (rx.RFdataToString.Substring(0, 2) == "ST" && (rx.Length == 88 || rx.Length == 92))
                                        return rx;
                                    break;
                                default:
                                    // Any sub-command not listed is accepted on the echo in byte 0
                                    // alone, whatever its length.
                                    if (rx.RFdata[0] == (byte)cmd.Sub)
                                        return rx;
                                    break;
                            }
                        }
                    }

                    Thread.Sleep(10);
                }
            }
            return null;
        }

        #endregion SendAndRX
        #region Writes

        /// <summary>
        /// Sent as a plain command, not a payload write. A reply starting with aewrnak fails it.
        /// </summary>
        private void SetMode_tx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }
            else if (RXData.RFdataToString.StartsWith("aewrnak"))
            {
                cmd.Main = ZALNENO.CMD.Top.Failed;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        private void SetTest_tx(ZALNENO.CMD cmd)
        {
            // Sends the 2 bytes from SetTest.ToArray, and any echo of the sub-command counts as
            // success.
            API_RX RXData = this.TXRXWritecommand(cmd, 2, ((ZALNENO.SetTest)cmd.target).ToArray());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// Reads limits, parsed after the 8-byte header. A CRC failure and a parse exception both
        /// give Failed.
        /// </summary>
        private void LocalLimit_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.Limits(RXData.RFdata, 8);

                if (((ZALNENO.Limits)cmd.target).CrcValid())
                {
                    cmd.Main = ZALNENO.CMD.Top.Ready;
                    return;
                }
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// The CRC is set on the object just before its bytes are taken for the payload.
        /// </summary>
        private void LocalLimit_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.Limits)cmd.target).SetCRC();
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.Limits.SizeOf(), ((ZALNENO.Limits)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        private void GlobalLimit_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.Limits)cmd.target).SetCRC();
            // Global limits go out with the Limits sub-command. Main stays Write, so only the
            // payload, not the command id, distinguishes the two writes.
            cmd.Sub = ZALNENO.CMD.cmd.Limits;
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.Limits.SizeOf(), ((ZALNENO.Limits)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// The CRC is set before sending, and any echo of the sub-command counts as success.
        /// </summary>
        private void PickChoose_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.PickAndChoose)cmd.target).SetCRC();
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.PickAndChoose.SizeOf(), ((ZALNENO.PickAndChoose)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// A valid read also refreshes the database and the 2620 config file through
        /// Box2620SyncHandler.
        /// </summary>
        private void SetPoints_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.SetPoints(RXData.RFdata, 8);

                if (((ZALNENO.SetPoints)cmd.target).CrcValid())
                {
                    cmd.Main = ZALNENO.CMD.Top.Ready;
                    Box2620SyncHandler(cmd.Pond, cmd.target);
                    return;
                }
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// An acknowledged write that is not refused with aewrnak stores the written values as the
        /// new database copy.
        /// </summary>
        private void SetPoints_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.SetPoints)cmd.target).SetCRC();
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.SetPoints.SizeOf(), ((ZALNENO.SetPoints)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }
            else if (RXData.RFdataToString.StartsWith("aewrnak"))
            {
                cmd.Main = ZALNENO.CMD.Top.Failed;
                return;
            }

            Box2620SyncHandler(cmd.Pond, cmd.target);

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// A valid read refreshes the database and the 2630 config file through Box2630SyncHandler.
        /// </summary>
        private void SetPointsGen2_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.SetPoints2630(RXData.RFdata, 8);

                if (((ZALNENO.SetPoints2630)cmd.target).CrcValid())
                {
                    cmd.Main = ZALNENO.CMD.Top.Ready;
                    Box2630SyncHandler(cmd.Pond, cmd.target);
                    return;
                }
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }


        /// <summary>
        /// Same checks as SetPoints_tx, with the values stored under the 2630 types.
        /// </summary>
        private void SetPointsGen2_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.SetPoints2630)cmd.target).SetCRC();
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.SetPoints2630.SizeOf(), ((ZALNENO.SetPoints2630)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }
            else if (RXData.RFdataToString.StartsWith("aewrnak"))
            {
                cmd.Main = ZALNENO.CMD.Top.Failed;
                return;
            }

            Box2630SyncHandler(cmd.Pond, cmd.target);

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// A valid read refreshes the 2620 database copy and config files.
        /// </summary>
        private void MainSettings_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.MainSettings(RXData.RFdata, 8);

                if (((ZALNENO.MainSettings)cmd.target).CrcValid())
                {
                    cmd.Main = ZALNENO.CMD.Top.Ready;
                    Box2620SyncHandler(cmd.Pond, cmd.target);
                    return;
                }
            }
            catch
            {
            }
            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// The written settings become the stored copy only when the write is not refused with
        /// aewrnak.
        /// </summary>
        private void MainSettings_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.MainSettings)cmd.target).SetCRC();
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.MainSettings.SizeOf(), ((ZALNENO.MainSettings)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }
            else if (RXData.RFdataToString.StartsWith("aewrnak"))
            {
                cmd.Main = ZALNENO.CMD.Top.Failed;
                return;
            }

            Box2620SyncHandler(cmd.Pond, cmd.target);

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// A valid read refreshes the 2630 database copy and config file.
        /// </summary>
        private void AlertConfGen2_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.AlertConf2630(RXData.RFdata, 8);

                if (((ZALNENO.AlertConf2630)cmd.target).CrcValid())
                {
                    cmd.Main = ZALNENO.CMD.Top.Ready;
                    Box2630SyncHandler(cmd.Pond, cmd.target);
                    return;
                }
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// No aewrnak check here, so any echo counts as success before the values are stored.
        /// </summary>
        private void AlertConfGen2_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.AlertConf2630)cmd.target).SetCRC();
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.AlertConf2630.SizeOf(), ((ZALNENO.AlertConf2630)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
            Box2630SyncHandler(cmd.Pond, cmd.target);
        }

        /// <summary>
        /// A valid read refreshes the 2630 database copy and config file.
        /// </summary>
        private void SystemConfGen2_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.SysConf2630(RXData.RFdata, 8);

                if (((ZALNENO.SysConf2630)cmd.target).CrcValid())
                {
                    cmd.Main = ZALNENO.CMD.Top.Ready;
                    Box2630SyncHandler(cmd.Pond, cmd.target);
                    return;
                }
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// No CRC check: any reply that parses is Ready.
        /// </summary>
        private void TempAdjust_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.TempAdjust(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        private void TempAdjust_tx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.TempAdjust.SizeOf(), ((ZALNENO.TempAdjust)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        private void Timers_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.Timers(RXData.RFdata, 8);

                if (((ZALNENO.Timers)cmd.target).CrcValid())
                {
                    cmd.Main = ZALNENO.CMD.Top.Ready;

                    // Timers are shared by both generations. They are stored under the 2630 types
                    // only for a 2630 with the gen2 API, otherwise under the 2620 types.
                    bool gen2 = false;

                    lock (MP.Datalock[cmd.Pond])
                    {
                        int pondID = MP.PondConfig.Pond[cmd.Pond].PondID;
                        gen2 = MP.PondConfig.Pond[cmd.Pond].Is2630 && (MP.My_info.Pond[cmd.Pond].firmware2630 >= ZALNENO.FIRMWARE.MIN_2630_GEN2_API);
                    }
                    
                    if (gen2)
                    {
                        Box2630SyncHandler(cmd.Pond, cmd.target);
                    }
                    else
                    {
                        Box2620SyncHandler(cmd.Pond, cmd.target);
                    }
                    
                    return;
                }
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        private void Timers_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.Timers)cmd.target).SetCRC();
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.Timers.SizeOf(), ((ZALNENO.Timers)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;

            bool gen2 = false;

            lock (MP.Datalock[cmd.Pond])
            {
                int pondID = MP.PondConfig.Pond[cmd.Pond].PondID;
                gen2 = MP.PondConfig.Pond[cmd.Pond].Is2630 && (MP.My_info.Pond[cmd.Pond].firmware2630 >= ZALNENO.FIRMWARE.MIN_2630_GEN2_API);
            }

            if (gen2)
            {
                Box2630SyncHandler(cmd.Pond, cmd.target);
            }
            else
            {
                Box2620SyncHandler(cmd.Pond, cmd.target);
            }
        }

        /// <summary>
        /// Solar mixers are stored only under the 2630 types, so they always go to
        /// Box2630SyncHandler.
        /// </summary>
        private void Mixers_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.SolarMixers(RXData.RFdata, 8);

                if (((ZALNENO.SolarMixers)cmd.target).CrcValid())
                {
                    cmd.Main = ZALNENO.CMD.Top.Ready;
                    Box2630SyncHandler(cmd.Pond, cmd.target);
                    return;
                }
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Any echo counts as success, and the written values are then stored under the 2630 types.
        /// </summary>
        private void Mixers_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.SolarMixers)cmd.target).SetCRC();
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.SolarMixers.SizeOf(), ((ZALNENO.SolarMixers)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;

            Box2630SyncHandler(cmd.Pond, cmd.target);
        }

        /// <summary>
        /// Uses the 250 ms TXRXBlock and parses from offset 0, since TXRXBlock accepts a buoy log
        /// reply by its whole length.
        /// </summary>
        private void BuoyRun_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXBlock(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.BuoyLog(RXData.RFdata, 0);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Here the sync runs before Main is set to Ready. The caller is released only after both,
        /// at the end of CheckCommandQueue.
        /// </summary>
        private void PicSettings_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.PicSettings(RXData.RFdata, 8);

                if (((ZALNENO.PicSettings)cmd.target).CrcValid())
                {
                    Box2620SyncHandler(cmd.Pond, cmd.target);
                    cmd.Main = ZALNENO.CMD.Top.Ready;
                    return;
                }
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Automatic amp read for the hardship tasks. It gives way to any queued command, borrows
        /// mastership if needed and stores the amps directly into the pond's info under its lock.
        /// </summary>
        private bool Auto_Vdata_rx(int ID)
        {
            if (CommandWaiting())
                return false;

            if (!MasterTransfer())
                return false;
            ZALNENO.CMD cmd = new ZALNENO.CMD(ID, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Vdata);
            // Automatic reads use only 2 tries of 200 ms so a silent pond holds up the poll loop
            // for about half a second at most.
            API_RX Reply = TXRXBlock(cmd, 2, 200);      //get amps 2 tries

            //Did we receive an answer at all?
            if (Reply == null)
            {
                return false;
            }
            else
            {
                try
                {
                    lock (MP.Datalock[ID])
                    {
                        MP.My_info.Pond[ID].FillBlowAmpsFromArray(Reply.RFdata, 8);
                    }

                    return true;

                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Replaces Auto_BuoyTestInfoLog only when the reply parses, and BuoyLogHandler writes that
        /// object to the test file.
        /// </summary>
        private bool Auto_BuoyRun_rx(int ID, int Buoy)
        {
            if (CommandWaiting())
                return false;

            if (!MasterTransfer())
                return false;
            // Buoy numbers are sent one-based: buoy 0 is requested as 1.
            ZALNENO.CMD cmd = new ZALNENO.CMD(ID, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.xBuoyRun, (byte)(Buoy + 1), (byte)1);

            API_RX Reply = TXRXBlock(cmd, 2, 200);      //get buoy info 2 tries.  if fails the settings will still be valid
            //Did we receive an answer at all?
            if (Reply == null)
                return false;
            else
            {
                try
                {
                    Auto_BuoyTestInfoLog = new ZALNENO.BuoyLog(Reply.RFdata, 0);
                    return true;

                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the 64-byte calibration history for one buoy block by block, then the buoy record
        /// asked for with flag 0. Returns true only when both parts arrive, and BuoyLogHandler
        /// writes the files only on true.
        /// </summary>
        private bool AutoCalLog_rx(int ID, int Buoy)
        {
            if (CommandWaiting())
                return false;

            if (!MasterTransfer())
                return false;

            ZALNENO.CMD cmd = new ZALNENO.CMD(ID, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.CalLog, 64, (byte)Buoy);
            int bufferSize = 64;
            // The history is replaced before reading, so a failed read leaves it partly filled.
            // BuoyLogHandler does not write it because this method returns false.
            Auto_Box_CalLog = new ZALNENO.CalLog(bufferSize);

            // Reads the 64-byte calibration history in BlockSize pieces. MemLoc1 is a byte, so the
            // offset must stay below 256.
            int BlocksNeeded = bufferSize / ZALNENO.CalLog.BlockSize;
            for (int j = 0; j < BlocksNeeded; j++)
            {
                if (CommandWaiting())
                    return false;

                // A queued user command cancels an automatic multi-block read between blocks, so
                // the caller gets the radio sooner.
                API_RX Reply = TXRXBlock(cmd, 2, 200);      //get buoy info 2 tries.  if fails the settings will still be valid
                //Did we receive an answer at all?
                if (Reply == null)
                {
                    return false;
                }
                else
                {
                    try
                    {
                        Auto_Box_CalLog.FillBlockFromArray(Reply.RFdata, j);
                    }
                    catch
                    {
                        return false;
                    }
                }
                cmd.MemLoc1 = (byte)(cmd.MemLoc1 + ZALNENO.CalLog.BlockSize);
            }

            // The buoy record with flag 0 is stored as the calibration info log. The automatic
            // test log asks with flag 1.
            cmd = new ZALNENO.CMD(ID, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.xBuoyRun, (byte)(Buoy + 1), (byte)0);
            // The buoy record uses TXRXBlock's 7 tries of 250 ms, longer than the 2 tries used for
            // the history blocks.
            API_RX LogInfo = TXRXBlock(cmd);
            //Did we receive an answer at all?
            if (LogInfo == null)
            {
                return false;
            }
            else
            {
                try
                {
                    Auto_BuoyCalInfoLog = new ZALNENO.BuoyLog(LogInfo.RFdata, 0);
                    return true;

                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Reads one 2620 setting type with 2 tries of 400 ms and stores it in the database when
        /// its CRC is valid. Returns false on no reply, a bad CRC or a parse error.
        /// </summary>
        private bool Auto_2620Config_rx(int pondIndex, ZALNENO.ExtStatusV1.SENT_TYPES type)
        {
            if (CommandWaiting())
                return false;

            if (!MasterTransfer())
                return false;

            API_RX Reply = null;

            switch (type)
            {
                case ZALNENO.ExtStatusV1.SENT_TYPES.SENT_SETPOINTS:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Points), 2, 400);     
                    break;
                case ZALNENO.ExtStatusV1.SENT_TYPES.SENT_TIMERS:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Times), 2, 400);      
                    break;
                case ZALNENO.ExtStatusV1.SENT_TYPES.SENT_MAINSETTINGS:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Mode), 2, 400);
                    break;
                case ZALNENO.ExtStatusV1.SENT_TYPES.SENT_PICSETTINGS:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Localsets), 2, 400);
                    break;
                // Types this method cannot fetch return true, so the caller still rebuilds the
                // config file from what the database holds.
                default:
                    return true;
            }

            //Did we receive an answer at all?
            if (Reply == null)
            {
                return false;
            }
            else
            {
                try
                {
                    switch (type)
                    {
                        case ZALNENO.ExtStatusV1.SENT_TYPES.SENT_SETPOINTS:
                            ZALNENO.SetPoints new_pt = new ZALNENO.SetPoints(Reply.RFdata, 8);
                            if (new_pt.CrcValid())
                            {
                                // The database row keeps both CRC forms. The config handlers
                                // compare them to the values in each status to detect a change.
                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_pt.ArrayFromStruct(), type, new_pt.crc(), new_pt.crc_rev());


                                Console.WriteLine("2620 {0} RX Setpoints", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }
                            break;
                        case ZALNENO.ExtStatusV1.SENT_TYPES.SENT_TIMERS:
                            ZALNENO.Timers new_tm = new ZALNENO.Timers(Reply.RFdata, 8);
                            if (new_tm.CrcValid())
                            {

                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_tm.ArrayFromStruct(), type, new_tm.crc(), new_tm.crc_rev());

                                Console.WriteLine("2620 {0} RX Timers", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }
                            break;
                        case ZALNENO.ExtStatusV1.SENT_TYPES.SENT_MAINSETTINGS:
                            ZALNENO.MainSettings new_ms = new ZALNENO.MainSettings(Reply.RFdata, 8);
                            if (new_ms.CrcValid())
                            {
                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_ms.ArrayFromStruct(), type, new_ms.crc(), new_ms.crc_rev());

                                Console.WriteLine("2620 {0} RX Mainsets", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }
                            break;
                        case ZALNENO.ExtStatusV1.SENT_TYPES.SENT_PICSETTINGS:
                            ZALNENO.PicSettings new_ls = new ZALNENO.PicSettings(Reply.RFdata, 8);
                            if (new_ls.CrcValid())
                            {
                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_ls.ArrayFromStruct(), type, new_ls.crc(), new_ls.crc_rev());


                                Console.WriteLine("2620 {0} RX Localsets", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }
                            break;
                        default:
                            return false;
                    }

                    return false;
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Reads one 2630 setting type with 2 tries of 400 ms and stores it in the database when
        /// its CRC is valid. Unknown types return true, as in the 2620 version.
        /// </summary>
        private bool Auto_2630Config_rx(int pondIndex, ZALNENO.Gen2Status.SENT_TYPES type)
        {
            if (CommandWaiting())
                return false;

            if (!MasterTransfer())
                return false;
            API_RX Reply = null;

            switch (type)
            {
                case ZALNENO.Gen2Status.SENT_TYPES.SENT_SETPOINTS:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.SetPoint2630), 2, 400);        //get buoy info 2 tries.  if fails the settings will still be valid
                    break;
                case ZALNENO.Gen2Status.SENT_TYPES.SENT_TIMERS:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.Times), 2, 400);      //get buoy info 2 tries.  if fails the settings will still be valid
                    break;
                case ZALNENO.Gen2Status.SENT_TYPES.SENT_SOLARMIX:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.SolarStruct), 2, 400);      //get buoy info 2 tries.  if fails the settings will still be valid
                    break;
                case ZALNENO.Gen2Status.SENT_TYPES.SENT_SMART_AER:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.SmartAeration), 2, 400);
                    break;
                case ZALNENO.Gen2Status.SENT_TYPES.SENT_SYSTEM:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.SystemConf), 2, 400);
                    break;
                case ZALNENO.Gen2Status.SENT_TYPES.SENT_ALERTS:
                    Reply = TXRXBlock(new ZALNENO.CMD(pondIndex, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.AlertConf), 2, 400);
                    break;
                default:
                    return true;
            }

            //Did we receive an answer at all?
            if (Reply == null)
            {
                return false;
            }
            else
            {
                try
                {
                    switch (type)
                    {
                        case ZALNENO.Gen2Status.SENT_TYPES.SENT_SETPOINTS:
                            ZALNENO.SetPoints2630 new_pt = new ZALNENO.SetPoints2630(Reply.RFdata, 8);
                            if (new_pt.CrcValid())
                            {
                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_pt.ArrayFromStruct(), type, new_pt.crc(), new_pt.crc_rev());

                                Console.WriteLine("2630 {0} RX Setpoints", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }
                            break;
                        case ZALNENO.Gen2Status.SENT_TYPES.SENT_TIMERS:
                            ZALNENO.Timers new_tm = new ZALNENO.Timers(Reply.RFdata, 8);
                            if (new_tm.CrcValid())
                            {
                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_tm.ArrayFromStruct(), type, new_tm.crc(), new_tm.crc_rev());

                                Console.WriteLine("2630 {0} RX Timers", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }
                            break;
                        case ZALNENO.Gen2Status.SENT_TYPES.SENT_SOLARMIX:
                            ZALNENO.SolarMixers new_mx = new ZALNENO.SolarMixers(Reply.RFdata, 8);
                            if (new_mx.CrcValid())
                            {
                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_mx.ArrayFromStruct(), type, new_mx.crc(), new_mx.crc_rev());

                                Console.WriteLine("2630 {0} RX Solar", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }

                            break;
                        case ZALNENO.Gen2Status.SENT_TYPES.SENT_SMART_AER:
                            ZALNENO.SmartAeration new_sa = new ZALNENO.SmartAeration(Reply.RFdata, 8);
                            if (new_sa.CrcValid())
                            {
                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_sa.ArrayFromStruct(), type, new_sa.crc(), new_sa.crc_rev());

                                Console.WriteLine("2630 {0} RX Smart", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }
                            break;
                        case ZALNENO.Gen2Status.SENT_TYPES.SENT_SYSTEM:
                            ZALNENO.SysConf2630 new_ms = new ZALNENO.SysConf2630(Reply.RFdata, 8);
                            if (new_ms.CrcValid())
                            {
                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_ms.ArrayFromStruct(), type, new_ms.crc(), new_ms.crc_rev());

                                Console.WriteLine("2630 {0} RX System", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }

                            break;
                        case ZALNENO.Gen2Status.SENT_TYPES.SENT_ALERTS:
                            ZALNENO.AlertConf2630 new_ls = new ZALNENO.AlertConf2630(Reply.RFdata, 8);
                            if (new_ls.CrcValid())
                            {
                                dbPondData.WriteBinaryToDb((ushort)MP.PondConfig.Pond[pondIndex].PondID, new_ls.ArrayFromStruct(), type, new_ls.crc(), new_ls.crc_rev());

                                Console.WriteLine("2630 {0} RX Alerts", MP.PondConfig.Pond[pondIndex].Pond_ID);
                                return true;
                            }
                            break;
                        default:
                            return false;
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Sets a pond's clock, for TimeUpdateHandler and for TIME requests. Unlike Time_tx, it
        /// builds the time from the local clock and tries only twice.
        /// </summary>
        private bool AutoGmtTime_tx(int ID)
        {
            if (CommandWaiting())
                return false;

            if (!MasterTransfer())
                return false;

            ZALNENO.GmtTimeSet timeSet = new ZALNENO.GmtTimeSet();

            // UTC_OFFSET is passed together with the daylight-saving flag, and the hour is not
            // counted twice.
            timeSet.SetUtcTime(DateTime.UtcNow, UTC_OFFSET(), DateTime.Now.IsDaylightSavingTime());

            return TXRXWritecommand(new ZALNENO.CMD(ID, ZALNENO.CMD.Top.Write, ZALNENO.CMD.cmd.Unixtime), ZALNENO.GmtTimeSet.SizeOf(), timeSet.ArrayFromStruct(), 2) != null;
        }

        /// <summary>
        /// Uses the 250 ms TXRXBlock, which accepts only an ArqInfo-sized reply that echoes arq.
        /// </summary>
        private void ARQ_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXBlock(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.ArqInfo(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Uses the 250 ms TXRXBlock. No CRC check is made on the statistics.
        /// </summary>
        private void SmartStats_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXBlock(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.SmartAerStats(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// A reply that parses but fails its CRC is Failed, and only a valid one is stored.
        /// </summary>
        private void SmartAeration_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.SmartAeration(RXData.RFdata, 8);

                if (!((ZALNENO.SmartAeration)cmd.target).CrcValid())
                {
                    cmd.Main = ZALNENO.CMD.Top.Failed;
                    return;
                }
                cmd.Main = ZALNENO.CMD.Top.Ready;
                Box2630SyncHandler(cmd.Pond, cmd.target);
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Any echo counts as success, and the values sent are then stored under the 2630 types.
        /// </summary>
        private void SmartAeration_tx(ZALNENO.CMD cmd)
        {
            ((ZALNENO.SmartAeration)cmd.target).SetCRC();
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.SmartAeration.SizeOf(), ((ZALNENO.SmartAeration)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }
            Box2630SyncHandler(cmd.Pond, cmd.target);
            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// Parsed from offset 0 and returned to the caller only. Pond info is not updated here,
        /// unlike the other status reads.
        /// </summary>
        private void Status_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.Status(RXData.RFdata, 0);
                lastRSSI[cmd.Pond] = RXData.RSSI;
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Also applies the status to pond info, the same as a polled Gen2 packet would.
        /// </summary>
        private void Status_Gen2_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                ZALNENO.Gen2Status st = new ZALNENO.Gen2Status(RXData.RFdata, 0);
                cmd.target = st;
                MP.My_info.SetFromGen2Struct(cmd.Pond, ref st, RXData.RSSI);
                lastRSSI[cmd.Pond] = RXData.RSSI;
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Status2 replies are parsed as ExtStatusV1 and applied to pond info.
        /// </summary>
        private void ExtStatusV0_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                ZALNENO.ExtStatusV1 st = new ZALNENO.ExtStatusV1(RXData.RFdata, 0);
                cmd.target = st;
                MP.My_info.SetFromQuarozaStruct(cmd.Pond, ref st, RXData.RSSI);
                lastRSSI[cmd.Pond] = RXData.RSSI;
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// The last argument marks this status as the answer for the pond being read.
        /// </summary>
        private void ExtStatus_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                ZALNENO.ExtStatus st = new ZALNENO.ExtStatus(RXData.RFdata, 0);
                cmd.target = st;
                MP.My_info.SetFromQuarozaStruct(cmd.Pond, ref st, RXData.RSSI, true);
                lastRSSI[cmd.Pond] = RXData.RSSI;
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Reads the controller's clock settings, parsed after the 8-byte header.
        /// </summary>
        private void Time_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.GmtTimeSet(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Sends the caller's GmtTimeSet as given, while AutoGmtTime_tx builds one from the local
        /// clock.
        /// </summary>
        private void Time_tx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.GmtTimeSet.SizeOf(), ((ZALNENO.GmtTimeSet)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        private void Log_rx(ZALNENO.CMD cmd)
        {
            int bufferSize = cmd.LogLength;

            ZALNENO.Log log = new ZALNENO.Log(bufferSize);
            cmd.target = log;

            // Whole blocks only: a LogLength that is not a multiple of BlockSize leaves the
            // remainder unread.
            int BlocksNeeded = bufferSize / ZALNENO.Log.BlockSize;

            // A copy of the command is advanced block by block, so cmd keeps its original location
            // and length.
            ZALNENO.CMD LogCmd = new ZALNENO.CMD(cmd);
            for (int j = 0; j < BlocksNeeded; j++)
            {
                API_RX Reply = TXRXBlock(LogCmd);

                //Did we receive an answer at all?
                if (Reply == null)
                {
                    cmd.Main = ZALNENO.CMD.Top.NoResponse;
                    return;
                }
                else
                {
                    try
                    {
                        log.FillBlockFromArray(Reply.RFdata, j);
                    }
                    catch
                    {
                        cmd.Main = ZALNENO.CMD.Top.Failed;
                        return;
                    }
                }
                // MemLoc moves by BlockSize per block. For example, starting at 0 with a block
                // size of 32, three blocks are requested at 0, 32 and 64.
                LogCmd.MemLoc = (ushort)(LogCmd.MemLoc + ZALNENO.Log.BlockSize);
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// The buffer size comes from MemLoc1, and the copy's MemLoc1 is then advanced as the read
        /// offset.
        /// </summary>
        private void CalLog_rx(ZALNENO.CMD cmd)
        {
            int bufferSize = cmd.MemLoc1;

            ZALNENO.CalLog log = new ZALNENO.CalLog(bufferSize);
            cmd.target = log;

            int BlocksNeeded = bufferSize / ZALNENO.CalLog.BlockSize;

            ZALNENO.CMD LogCmd = new ZALNENO.CMD(cmd);
            for (int j = 0; j < BlocksNeeded; j++)
            {
                API_RX Reply = TXRXBlock(LogCmd);

                //Did we receive an answer at all?
                if (Reply == null)
                {
                    cmd.Main = ZALNENO.CMD.Top.NoResponse;
                    return;
                }
                else
                {
                    try
                    {
                        log.FillBlockFromArray(Reply.RFdata, j);
                    }
                    catch
                    {
                        cmd.Main = ZALNENO.CMD.Top.Failed;
                        return;
                    }
                }
                LogCmd.MemLoc1 = (byte)(LogCmd.MemLoc1 + ZALNENO.CalLog.BlockSize);
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// Same block scheme as Log_rx, with the AmpLog block size and a reply length checked in
        /// TXRXBlock.
        /// </summary>
        private void AmpLog_rx(ZALNENO.CMD cmd)
        {
            int bufferSize = cmd.LogLength;

            ZALNENO.AmpLog log = new ZALNENO.AmpLog(bufferSize);
            cmd.target = log;

            int BlocksNeeded = bufferSize / ZALNENO.AmpLog.BlockSize;

            ZALNENO.CMD LogCmd = new ZALNENO.CMD(cmd);
            for (int j = 0; j < BlocksNeeded; j++)
            {
                API_RX Reply = TXRXBlock(LogCmd);

                //Did we receive an answer at all?
                if (Reply == null)
                {
                    cmd.Main = ZALNENO.CMD.Top.NoResponse;
                    return;
                }
                else
                {
                    try
                    {
                        log.FillBlockFromArray(Reply.RFdata, j);
                    }
                    catch
                    {
                        cmd.Main = ZALNENO.CMD.Top.Failed;
                        return;
                    }
                }
                LogCmd.MemLoc = (ushort)(LogCmd.MemLoc + ZALNENO.AmpLog.BlockSize);
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// Reads the maintenance block after the 8-byte header. No CRC check is made.
        /// </summary>
        private void Maintenance_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.Maintenance(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Any echo of the sub-command counts as success.
        /// </summary>
        private void Maintenance_tx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.Maintenance.SizeOf(), ((ZALNENO.Maintenance)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// Manual amp read that returns a Vdata object, while the automatic path writes amps
        /// straight into pond info.
        /// </summary>
        private void Vdata_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.Vdata(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        private void Breaker_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.Breaker(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Any echo of the sub-command counts as success.
        /// </summary>
        private void Breaker_tx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.Breaker.SizeOf(), ((ZALNENO.Breaker)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        private void Alarm_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.ALARMS(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Any echo of the sub-command counts as success.
        /// </summary>
        private void Alarm_tx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.ALARMS.SizeOf(), ((ZALNENO.ALARMS)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        private void Alert_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.ALERTS(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }

        /// <summary>
        /// Any echo of the sub-command counts as success.
        /// </summary>
        private void Alert_tx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXWritecommand(cmd, ZALNENO.ALERTS.SizeOf(), ((ZALNENO.ALERTS)cmd.target).ArrayFromStruct());

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// Fills each block from offset 8. TXRXBlock accepts only replies of SysLog size plus 8
        /// that echo Syslog.
        /// </summary>
        private void SystemLog_rx(ZALNENO.CMD cmd)
        {
            int bufferSize = cmd.LogLength;

            cmd.target = new ZALNENO.SysLog(bufferSize);

            int BlocksNeeded = bufferSize / ZALNENO.SysLog.BlockSize;

            ZALNENO.CMD LogSysCmd = new ZALNENO.CMD(cmd);

            for (int j = 0; j < BlocksNeeded; j++)
            {
                API_RX Reply = TXRXBlock(LogSysCmd);

                //Did we receive an answer at all?
                if (Reply == null)
                {
                    cmd.Main = ZALNENO.CMD.Top.NoResponse;
                    return;
                }
                else
                {
                    try
                    {
                        ((ZALNENO.SysLog)cmd.target).FillBlockFromArray(Reply.RFdata, 8, j);
                    }
                    catch
                    {
                        cmd.Main = ZALNENO.CMD.Top.Failed;
                        return;
                    }
                }
                LogSysCmd.MemLoc = (ushort)(LogSysCmd.MemLoc + ZALNENO.SysLog.BlockSize);
            }

            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        private void SysLogLine_rx(ZALNENO.CMD cmd)
        {
            int NumLines = cmd.LogLength;
            bool first = (cmd.MemLoc == 0);

            string accString = "";

            // Lines are prepended, so the accumulated text ends up in the reverse of the order
            // received. Only the first request has its first parameter 0, and the rest use 1.
            for (int j = 0; j < NumLines; j++)
            {
                ZALNENO.CMD LogSysCmd = new ZALNENO.CMD(cmd.Pond, ZALNENO.CMD.Top.Read, ZALNENO.CMD.cmd.xSysLogLine, first ? (byte)0 : (byte)1, (byte)0);
                first = false;

                API_RX bytesIn = TXRXBlock(LogSysCmd);

                //Did we receive an answer at all?
                if (bytesIn == null)
                {
                    cmd.Main = ZALNENO.CMD.Top.NoResponse;
                    return;
                }
                else
                {
                    try
                    {
                        //Fill build string with incoming data
                        accString = Encoding.Default.GetString(bytesIn.RFdata, 8, bytesIn.RFdata.Length - 8) + accString;
                    }
                    catch
                    {
                        cmd.Main = ZALNENO.CMD.Top.Failed;
                        return;
                    }
                }
            }

            // The text is returned only after all lines arrived. A missing line loses the lines
            // collected so far.
            cmd.target = new sysLogLines(accString);
            cmd.Main = ZALNENO.CMD.Top.Ready;
        }

        /// <summary>
        /// The log is filled from offset 8 of a single reply. No CRC check is made.
        /// </summary>
        private void AeratorLog_rx(ZALNENO.CMD cmd)
        {
            API_RX RXData = this.TXRXcommand(cmd);

            if (RXData == null)
            {
                cmd.Main = ZALNENO.CMD.Top.NoResponse;
                return;
            }

            try
            {
                cmd.target = new ZALNENO.AerRunLog();
                ((ZALNENO.AerRunLog)cmd.target).FillFromArray(RXData.RFdata, 8);
                cmd.Main = ZALNENO.CMD.Top.Ready;
                return;
            }
            catch
            {
            }

            cmd.Main = ZALNENO.CMD.Top.Failed;
        }
        #endregion Writes
        #region LoopSupport
        /// <summary>
        /// Waits with 5 ms sleeps against a stopwatch, so the real pause is at least the requested
        /// time and may run over by one sleep.
        /// </summary>
        private void Pause(int milliseconds)    // CAREFUL! This subroutine NEEDS TO BE AS QUICK AS POSSIBLE.  NO comments, calls, conditionals, etc!!!
        {
            ST.Reset();
            ST.Start();
            while (ST.ElapsedMilliseconds < milliseconds)
            {
                Thread.Sleep(5);
            }
            ST.Stop();
        }

        /// <summary>
        /// A passive station must borrow mastership before it transmits. When SlaveRequestTimeout
        /// is false, mastership is taken as already held: RequestTime clears it, and
        /// CheckCommandQueue sets it again once the queue has been idle 500 ms and sends the
        /// hand-back packet.
        /// </summary>
        private bool MasterTransfer()
        {
            if (!Master && !TempMaster)
            {
                if (SlaveRequestTimeout)
                {
                    if (RequestTime())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the standard-time offset as a whole number of hours, without its sign: UTC-5
        /// gives 5 in winter, and -4 - 1 = -5, so again 5, in summer.
        /// </summary>
        private int UTC_OFFSET()
        {
            DateTime dt = DateTime.Now;
            double totalOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(dt).TotalHours;

            if (dt.IsDaylightSavingTime())
                totalOffset = totalOffset - 1;

            return (int)Math.Abs(totalOffset);
        }
        #endregion LoopSupport
    }
}
