/*
 * Supervises a fixed set of worker threads owned by a Home instance. It logs their trace state and
 * restarts any that die or stop reporting. Initialize must run first to build WatchList from the
 * Home's threads and trace objects. WatchDogStart then loops on its own thread, dumping every
 * thread's trace once per hour and checking for dead or timed-out threads once per minute. A
 * thread flagged AbortThread is aborted if needed, waited on, rebuilt through InitNewThread (which
 * writes the new thread back into Home) and started again. Abort sets a flag that the loop polls,
 * after which CheckAbort waits for the workers to end.
 */
using System;
using System.Threading;

namespace Quaroza
{
    public class WatchDog
    {
        /// <summary>
        /// Written by Abort from another thread and read by the watchdog loop, hence volatile so
        /// the loop sees the change.
        /// </summary>
        private volatile bool abort;

        Home MP;

        /// <summary>
        /// These timeouts are in minutes, because they are compared against TotalMinutes elapsed
        /// since each trace's WatchDogTimer.
        /// </summary>
        private const int AlarmTimeout = 5;
        private const int WirelessTimeout = 5;
        private const int IVRTimeout = 10;
        private const int LogThreadTimeout = 15;
        private const int WebThreadTimeout = 15;

        WatchItem[] WatchList;

        public void Abort()
        {
            abort = true;
        }

        public void Initialize(Home mp)
        {
            MP = mp;

            My_Alarms A = MP.AlarmsProccess;
            Wireless C = MP.CommsProcess;

            // Each entry pairs a thread with its TraceItem. All but the main UI thread are marked
            // for abort and restart, while MainUI, with a 3 minute limit, is only logged.
            WatchList = new WatchItem[] {
            // thread, timeout, trace, type, abortthread
             new WatchItem(MP.AlarmThread, AlarmTimeout, A.Trace, ProgLog.LogThread.Alarms, true),
             new WatchItem(MP.CommThread, WirelessTimeout, C.Trace, ProgLog.LogThread.Wireless, true),
             new WatchItem(MP.IVRThread, IVRTimeout, MP.VoiceProcess.Trace, ProgLog.LogThread.IVR, true),
             new WatchItem(MP.WebIVRThread, IVRTimeout, MP.WebVoiceProcess.Trace, ProgLog.LogThread.WebIVR, true),
             new WatchItem(MP.ServiceThread, IVRTimeout, MP.ServiceProcess.Trace, ProgLog.LogThread.ServiceRecords, true),
             new WatchItem(MP.LogThread, LogThreadTimeout, MP.LogProcess.TraceLog, ProgLog.LogThread.Logs, true),
             new WatchItem(MP.LogWebThread, WebThreadTimeout, MP.LogProcess.TraceWeb, ProgLog.LogThread.WebLogs, true),
             new WatchItem(MP.MPthread, 3, MP.TraceMainUI, ProgLog.LogThread.MainUI, false)
            };
        }

        public void WatchDogStart()
        {
            // Both trackers start at 0, so the hourly dump and minute check run on the first pass
            // unless the current hour or minute is already 0. For example, if the watchdog starts
            // at 00:00, the first dump waits until 01:00.
            int HourTracker = 0;
            int MinTracker = 0;

            ProgLog.WriteThreadLog(ProgLog.LogThread.WatchDog, "Watchdog thread started");
            // Win32 call that keeps the system from sleeping; ES_CONTINUOUS keeps the setting in
            // force until it is changed.
            NativeMethods.SetThreadExecutionState(NativeMethods.ES_SYSTEM_REQUIRED | NativeMethods.ES_CONTINUOUS);

            while (true)
            {
                try
                {
                    if (HourTracker != DateTime.Now.Hour)
                    {
                        HourTracker = DateTime.Now.Hour;
                        // Log rotation is driven from here once per hour, before the trace dump.
                        ProgLog.LogRotate();

                        for (int J = 0; J < WatchList.Length; ++J)
                        {
                            if (WatchList[J].thread.IsAlive)
                                ProgLog.WriteThreadLog(WatchList[J].ThreadType, "<trace>" + WatchList[J].Trace.Trace + "<exception>" + WatchList[J].Trace.ExceptionTrace);
                            else
                                ProgLog.WriteThreadLog(WatchList[J].ThreadType, "!DEAD!<trace>" + WatchList[J].Trace.Trace + "<exception>" + WatchList[J].Trace.ExceptionTrace);

                            // Clears the exception trace once it is logged, so the next dump shows
                            // only exceptions recorded after it.
                            WatchList[J].Trace.ExceptionTrace = "";
                        }
                    }

                    if (MinTracker != DateTime.Now.Minute)
                    {
                        MinTracker = DateTime.Now.Minute;

                        #region CheckForTimeOuts
                        for (int J = 0; J < WatchList.Length; ++J)
                        {
                            WatchItem item = WatchList[J];
                            string T = "";
                            // WatchDogTimer is compared against UTC now, so it must hold a UTC
                            // time. Example: Alarms has a 5 minute limit, so a timer 6 minutes old
                            // gives 6 > 5, a timeout; at exactly 5.0 minutes nothing happens.
                            if ((!item.thread.IsAlive) ||
                                ((DateTime.Now.ToUniversalTime() - item.Trace.WatchDogTimer).TotalMinutes > item.Timeout))
                            {
                                // A dead thread takes this branch only, so it is logged and
                                // restarted without an Abort call.
                                if (!item.thread.IsAlive)
                                    T = "!DEAD!";
                                else
                                if ((DateTime.Now.ToUniversalTime() - item.Trace.WatchDogTimer).TotalMinutes > item.Timeout)
                                {
                                    item.Trace.WatchDogKick();
                                    T = "Timeout! :";
                                    if (item.AbortThread)
                                        item.thread.Abort();
                                }

                                ProgLog.WriteThreadLog(item.ThreadType, T + "<trace>" + WatchList[J].Trace.Trace + "<exception>" + WatchList[J].Trace.ExceptionTrace);
                                WatchList[J].Trace.ExceptionTrace = "";

                                // Restart runs for both dead and timed-out threads when
                                // AbortThread is set. The loop polls every millisecond until the
                                // old thread has ended, and the watchdog does nothing else until
                                // then.
                                if (item.AbortThread)
                                {
                                    // wait until dead
                                    while (item.thread.IsAlive)
                                        Thread.Sleep(1);

                                    // reinit!
                                    InitNewThread(item.ThreadType, ref item.thread);

                                    // start up
                                    item.thread.Start();

                                    // inform
                                    ProgLog.WriteThreadLog(item.ThreadType, "Thread restarted " + item.thread.IsAlive.ToString());
                                }
                            }
                        }
                        #endregion 
                    }

                    // Sleeping in four 500 ms steps makes each pass last about 2 seconds while
                    // still noticing Abort within about half a second.
                    if (CheckAbort()) break;
                    Thread.Sleep(500);
                    if (CheckAbort()) break;
                    Thread.Sleep(500);
                    if (CheckAbort()) break;
                    Thread.Sleep(500);
                    if (CheckAbort()) break;
                    Thread.Sleep(500);
                }
                catch (Exception exc)
                {
                    // An exception in a pass is logged here and the loop carries on with the next
                    // pass.
                    ProgLog.WriteThreadLog(ProgLog.LogThread.WatchDog, exc.ToString());
                }
            }
        }

        /// <summary>
        /// Returns false at once unless Abort was called. Otherwise it blocks until every
        /// AbortThread worker has ended or 60 seconds pass, then returns true so the main loop
        /// breaks.
        /// </summary>
        bool CheckAbort()
        {
            if (abort)
            {
                DateTime start = DateTime.Now;

                while (true)
                {
                    // check timeout, 60 seconds
                    if ((DateTime.Now - start).TotalSeconds > 60) // somethings hung. seriously 
                    {
                        // abort all
                        for (int J = 0; J < WatchList.Length; ++J)
                        {
                            WatchItem item = WatchList[J];
                            // After 60 seconds, every thread still running, including MainUI which
                            // the normal shutdown wait ignores, is logged as hung and aborted.
                            if (item.thread.IsAlive)
                            {
                                ProgLog.WriteThreadLog(item.ThreadType, "Thread hung<trace>" + item.Trace.Trace + "<exception>" + item.Trace.ExceptionTrace);
                                item.thread.Abort();
                            }
                        }

                        ProgLog.WriteProgLog(ProgLog.LogThread.WatchDog, "Program closed with errors");
                        break;
                    }

                    // check threads
                    bool running = false;
                    for (int J = 0; J < WatchList.Length; ++J)
                    {
                        // Only threads marked AbortThread count here, so a MainUI thread that is
                        // still running does not hold up shutdown.
                        if (WatchList[J].AbortThread && WatchList[J].thread.IsAlive)
                        {
                            running = true;
                            break;
                        }
                    }

                    if (!running)
                    {
                        ProgLog.WriteProgLog(ProgLog.LogThread.WatchDog, "Program closed correctly");
                        break;
                    }

                    // Thread.Sleep takes milliseconds, so this polls every 10 ms.
                    Thread.Sleep(IVRTimeout);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a new Thread on the same loop method, stores it in the matching Home field and
        /// hands it back through the ref parameter. Because the caller passes item.thread and
        /// WatchItem is a class, the WatchList entry is updated too. MainUI, FirebaseDB and
        /// unlisted values leave UpdateThread unchanged.
        /// </summary>
        void InitNewThread(ProgLog.LogThread T, ref Thread UpdateThread)
        {
            switch (T)
            {
                case ProgLog.LogThread.MainUI:
                    break;

                case ProgLog.LogThread.Wireless:
                    MP.CommThread = new Thread(MP.CommsProcess.MainLoop);
                    UpdateThread = MP.CommThread;
                    break;

                case ProgLog.LogThread.Alarms:
                    MP.AlarmThread = new Thread(MP.AlarmsProccess.MainLoop);
                    UpdateThread = MP.AlarmThread;
                    break;

                case ProgLog.LogThread.WebIVR:
                    MP.WebIVRThread = new Thread(MP.WebVoiceProcess.StatusLoop);
                    UpdateThread = MP.WebIVRThread;
                    break;

                case ProgLog.LogThread.IVR:
                    MP.IVRThread = new Thread(MP.VoiceProcess.StatusLoop);
                    UpdateThread = MP.IVRThread;
                    break;

                case ProgLog.LogThread.Logs:
                    MP.LogThread = new Thread(MP.LogProcess.MainLoop);
                    UpdateThread = MP.LogThread;
                    break;

                case ProgLog.LogThread.WebLogs:
                    MP.LogWebThread = new Thread(MP.LogProcess.WebPageLoop);
                    UpdateThread = MP.LogWebThread;
                    break;

                case ProgLog.LogThread.ServiceRecords:
                    MP.ServiceThread = new Thread(MP.ServiceProcess.StatusLoop);
                    UpdateThread = MP.ServiceThread;
                    break;

                case ProgLog.LogThread.FirebaseDB:
                    break;
            }
        }

        /// <summary>
        /// Mutable record of one supervised thread: its log category, its timeout in minutes, its
        /// trace source and whether the watchdog may abort and restart it.
        /// </summary>
        public class WatchItem
        {
            public ProgLog.LogThread ThreadType = ProgLog.LogThread.MainUI;
            public Thread thread = null;
            public int Timeout;
            public TraceItem Trace;
            public bool AbortThread;

            public WatchItem(Thread T, int TO, TraceItem TR, ProgLog.LogThread TT, bool _AbortThread)
            {
                thread = T;
                Timeout = TO;
                Trace = TR;
                ThreadType = TT;
                AbortThread = _AbortThread;
            }

        }
    }
}
