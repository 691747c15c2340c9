/*
 * Runs a background loop that scans pond alarm state and places voice-message phone calls through
 * a web service, escalating through up to four configured managers and, separately, two sentinel
 * contacts. StatusLoop repeatedly calls MainLoop, which does a full pass when a new five-minute
 * clock bucket starts, when DontWait5Min is set, or when a power or radio problem is pending.
 * QueueMessage or QueueSentinelMessage fills AlBits with (pond, bit) byte pairs and the spoken
 * text. SendMessage then posts the text and polls the server until the call is answered or fails.
 * On success the queued pairs are marked as handled in the shared pond data. Command and test
 * status codes live behind CMDLock so other threads can read call progress.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Quaroza.HttpUpload;

using static Quaroza.Logging;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Console = System.Console;


namespace Quaroza
{
    // 193 = send test
    //
    // 224 = unable to open web
    // 225 = Bad URL
    // 226 = Auth Error
    // 227 = No answer
    // 228 = Busy
    // 177 = Calling
    // 178 = Ringing
    // 179 = Speaking
    // 180 = Answered
    // 181 = Hung up
    // 162 = Out bound

    
    public class WebPhone
    {
        /// <summary>
        /// Status codes written through WebPhoneCommand and WebPhoneTest; the calling thread and
        /// any reader of WebPhoneCommand() or IVRTest() share these numbers.
        /// </summary>
        public static class Commands
        {
            /// <summary>
            /// Placed in the command slot to ask MainLoop for a test call; MainLoop compares
            /// against the literal 193.
            /// </summary>
            public const int SendTest = 193;

            public const int UnableToOpenWeb = 224;
            public const int BadUrl = 225;
            public const int AuthError = 226;
            public const int NoAnswer = 227;
            public const int Busy = 228;

            public const int OutBound = 162;

            public const int Idle = 0;
            public const int StartTest = 176;
            public const int Calling = 177;
            public const int Ringing = 178;
            public const int Speaking = 179;
            public const int Answered = 180;
            public const int HungUp = 181;
        }


        /// <summary>
        /// Holds keypad strings that nothing in this class reads.
        /// </summary>
        private class Snooze
        {
            public const string Wait0 = "*0#";
            public const string Wait1 = "*1#";
            public const string Wait2 = "*2#";
            public const string Wait3 = "*3#";
        }

        /// <summary>
        /// Deserialization target for the server's poll reply; only the JSON "status" field is
        /// read.
        /// </summary>
        private class webReply
        {
            /// <summary>
            /// Compared by SendMessage against calling, ringing, speaking, answered, busy and
            /// no-answer; null or any other value counts as still in progress.
            /// </summary>
            public string status;
        }

        /// <summary>
        /// Missed-call history for one contact, used to stop calling someone who has not answered
        /// too many times within a recent window.
        /// </summary>
        public class _MissedCalls
        {
            /// <summary>
            /// Ring buffer of the last 21 missed-call times; unused slots hold DateTime.MinValue,
            /// which is older than any window and never counts.
            /// </summary>
            private DateTime[] MissedCallTimes = new DateTime[21];
            /// <summary>
            /// Next slot to overwrite; wraps from 21 back to 0, so the 22nd miss replaces the 1st.
            /// </summary>
            private int CallLoop;

            public void AddMissedCallToMaxList()
            {
                // Stores the time and advances the index before the wrap test, so CallLoop stays
                // within 0..20 between calls.
                MissedCallTimes[CallLoop++] = DateTime.Now;
                if (CallLoop >= 21) CallLoop = 0;
            }

            /// <summary>
            /// Run after a call is answered; moves every slot two days back so none falls inside a
            /// window shorter than 48 hours.
            /// </summary>
            public void ResetMaxCalls()
            {
                for (int x = 0; x < 21; x++)
                {
                    MissedCallTimes[x] = DateTime.Now.AddDays(-2);
                }
            }

            /// <summary>
            /// Counts misses newer than MaxCallPeriod hours ago and reports true when the count
            /// reaches MaxCalls. Example: MaxCalls 3, MaxCallPeriod 2, misses at 40, 70 and 100
            /// minutes ago gives count 3 and returns true. With MaxCalls 0 it returns true even
            /// with no misses, and with MaxCalls above 21 it never does, because at most 21 times
            /// are kept.
            /// </summary>
            public bool MaxCallsExceeded()
            {
                int allowed = 0;
                int hours = 0;

                // Copies both settings under the config lock so the loop below works from one
                // consistent pair.
                lock (AwConfig.IVR.ThreadLock)
                {
                    allowed = AwConfig.IVR.MaxCalls;
                    hours = AwConfig.IVR.MaxCallPeriod;
                }

                int count = 0;
                // Cut-off time; only misses strictly later than this are counted.
                DateTime dt = DateTime.Now.AddHours(-hours);
                for (int x = 0; x < 21; x++)
                {
                    if (MissedCallTimes[x] > dt) count++;
                }

                if (count >= allowed) return true;
                return false;
            }
        }

        /// <summary>
        /// Path of the program's folder under the machine-wide application data folder, ending in a
        /// backslash.
        /// </summary>
        public static readonly String FilePath = System.IO.Path.Combine(
            Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Quaroza\");

        /// <summary>
        /// Progress marker and watchdog; each stage writes a label to Trace.Trace and StatusLoop
        /// kicks the watchdog once per iteration.
        /// </summary>
        public TraceItem Trace = new TraceItem();

        /// <summary>
        /// Speech text builder shared by the queueing, voice and sending methods; each call pass
        /// clears it and appends to it in order.
        /// </summary>
        private VoiceCommands Say = new VoiceCommands();

        public object WavFileLock = new object();

        /// <summary>
        /// When set, the next MainLoop iteration does a full pass without waiting for the
        /// five-minute boundary; MainLoop clears it once that pass starts.
        /// </summary>
        public bool DontWait5Min;

        public bool TestSentinel1;
        public bool TestSentinel2;
        /// <summary>
        /// Seconds an alarm must have existed before QueueMessage lets it start an outgoing call.
        /// </summary>
        public const int WaitCallPeriod = 10;

        public const int EavesdropStart = 10;
        public const int EavesdropEnd = 30;
        public const int RingPeriod = 8;

        public const int CallClearPeriod = 20;

        public const int WaitForP1Period = 30;


        public const string ReviewAll = "*#";

        private Home MP;

        /// <summary>
        /// Guards ivrcommand, ivrtest, TestLocation and pn, which are read and written from more
        /// than one thread.
        /// </summary>
        object CMDLock = new object();
        /// <summary>
        /// Current command or call state, one of the Commands values.
        /// </summary>
        private int ivrcommand;
        /// <summary>
        /// Progress of a test call, updated by SendMessage when testReporting is true.
        /// </summary>
        private int ivrtest;
        /// <summary>
        /// Index into the IVR call list for the number that SendTest dials.
        /// </summary>
        private int TestLocation;

        private string pn = "";

        /// <summary>
        /// Volatile so a stop request written by another thread through Abort is seen by the
        /// polling loops without locking.
        /// </summary>
        private volatile bool abort;
        /// <summary>
        /// Must run before StatusLoop, because MissedCalls and MissedSentinelCalls hold null
        /// entries until it fills them, and MainLoop indexes them on every pass.
        /// </summary>
        public void Initialize(Home mp)
        {
            MP = mp;
            Say.Escaped = true;
            for (int x = 0; x < 4; x++)
            {
                MissedCalls[x] = new _MissedCalls();
            }
            for (int x = 0; x < 2; x++)
            {
                MissedSentinelCalls[x] = new _MissedCalls();
            }
        }

        /// <summary>
        /// Reads the command code under CMDLock; the overload taking an int writes it.
        /// </summary>
        public int WebPhoneCommand()
        {
            int ret = 0;
            lock (CMDLock)
            {
                ret = ivrcommand;
            }
            return ret;
        }
        public void WebPhoneCommand(int value)
        {
            lock (CMDLock)
            {
                ivrcommand = value;
            }
        }
        /// <summary>
        /// Returns the test progress code last written through WebPhoneTest.
        /// </summary>
        public int IVRTest()
        {
            int ret;
            lock (CMDLock)
            {
                ret = ivrtest;
            }
            return ret;
        }
        public void WebPhoneTest(int value)
        {
            lock (CMDLock)
            {
                ivrtest = value;
            }
        }
        /// <summary>
        /// Sets which call-list entry SendTest dials; read later on the status thread.
        /// </summary>
        public void IVRSetTestLocation(int value)
        {
            lock (CMDLock)
            {
                TestLocation = value;
            }
        }

        /// <summary>
        /// Stored under CMDLock; not used by the call logic here.
        /// </summary>
        public string PortName
        {
            get
            {
                string ret;
                lock (CMDLock)
                {
                    ret = pn;
                }
                return ret;
            }
            set
            {
                lock (CMDLock)
                {
                    pn = value;
                }
            }
        }

        /// <summary>
        /// Last five-minute bucket handled, computed as minute / 5, so it ranges 0..11.
        /// </summary>
        private int Timer5;
        /// <summary>
        /// Pairs of bytes (pond index, alarm bit) for the message being sent, with 255,255 marking
        /// the battery message and 254,254 the radio message. Each Queue method replaces it, and
        /// the Clear methods read it back after a successful call.
        /// </summary>
        private MemoryStream AlBits;

        /// <summary>
        /// Only sets the flag; loops notice it at their next check, which can be up to about a
        /// second later while SendMessage is polling.
        /// </summary>
        public void Abort()
        {
            abort = true;
        }

        private void CheckAbort()
        {
            if (abort)
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Thread body: runs until Abort is requested, doing a MainLoop pass about every 100 ms
        /// while phone paging is enabled. Any exception from a pass is logged and stored in
        /// Trace.ExceptionTrace, and the loop carries on.
        /// </summary>
        public void StatusLoop()
        {
            ProgLog.WriteThreadLog(ProgLog.LogThread.WebIVR, "Web Phone thread started");

            // Win32 execution-state request that keeps the system from sleeping while this thread
            // is running.
            NativeMethods.SetThreadExecutionState(
                NativeMethods.ES_CONTINUOUS
                // no sleep
                | NativeMethods.ES_SYSTEM_REQUIRED);

            bool enabled;
            bool webAccess;
            lock (AwConfig.IVR.ThreadLock)
            {
                enabled = AwConfig.IVR.Enabled;
                webAccess = AwConfig.IVR.WebAxessPaging;
            }

            // Shows the snooze banner at startup only when paging is enabled and at least one
            // manager is snoozed.
            if (SnoozeIsOn() && enabled && webAccess)
            {
                MP.PrintSnoozeStatus("Phone Connect snoozed for " + SnoozedManagers());
            }
            while (true)
            {
                try
                {
                    // Kicked at the top of every iteration, including while paging is disabled, so
                    // a stall inside MainLoop is what stops the kicks.
                    Trace.WatchDogKick();

                    // Settings are read again on each iteration so turning paging on or off takes
                    // effect without restarting the thread.
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        enabled = AwConfig.IVR.Enabled;
                        webAccess = AwConfig.IVR.WebAxessPaging;
                    }
                    if (enabled && webAccess)
                    {
                        Trace.Trace = "TopMainLoop";

                       
                        if (abort)
                        {
                            break;
                        }
                        // Abort is checked before and after the pass so a stop requested during a
                        // long call ends the loop at once.
                        MainLoop();
                        if (abort)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(100);
                        // Processes pending Windows messages on this thread between passes.
                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                    {
                        Trace.Trace = "Web phone disabled";
                        // While disabled, waits 10 s in one-second steps so a stop request is seen
                        // within about a second.
                        for (int x = 0; x < 10; x++)
                        {
                            System.Threading.Thread.Sleep(1000);
                            if (abort)
                            {
                                return;
                            }
                        }

                        // Clears the snooze banner while paging is off.
                        MP.PrintSnoozeStatus("");
                    }

                }
                catch (Exception e)
                {
                    // An exception ends only the current pass; the while loop starts a new one.
                    ProgLog.WriteProgLog(ProgLog.LogThread.IVR, e.ToString());
                    if (abort)
                    {
                        break;
                    }
                    Trace.ExceptionTrace = e.ToString();
                    if (abort)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Time of the last full pass forced by a power or radio problem, used to space such passes
        /// at least 30 s apart.
        /// </summary>
        DateTime LastPowerPass = DateTime.Now;
        /// <summary>
        /// Missed-call history per manager slot 0..3, filled by Initialize.
        /// </summary>
        private _MissedCalls[] MissedCalls = new _MissedCalls[4];
        /// <summary>
        /// Missed-call history per sentinel slot 0..1, filled by Initialize.
        /// </summary>
        private _MissedCalls[] MissedSentinelCalls = new _MissedCalls[2];

        /// <summary>
        /// Time of the last status check that saw no communication error; a radio problem is queued
        /// only after errors persist more than 60 s past it.
        /// </summary>
        private DateTime ComErrorTimer = DateTime.Now;

        /// <summary>
        /// Queue flags mean a power or radio condition is present; Sent flags mean it has already
        /// been spoken in an answered call. Together they keep the same announcement from repeating
        /// until the condition clears and comes back.
        /// </summary>
        private bool PowerStatusMessageQueue;
        private bool PowerStatusMessageSent;
        private bool RadioStatusMessageQueue;
        private bool RadioStatusMessageSent;

        private bool RadioStatusSentinelQueue;
        private bool RadioStatusSentinelSent;

        /// <summary>
        /// One scheduling step: handle a test request, then decide whether a full call pass is due.
        /// A pass runs when the five-minute bucket changes (10:14 gives 2, 10:15 gives 3), when
        /// DontWait5Min is set, or when Power_Radio_StatusCheck reports an unsent problem.
        /// </summary>
        private void MainLoop()
        {
            Trace.Trace = "BottomMainLoop";

            // 193 is Commands.SendTest; the test call runs before the scheduled pass in the same
            // iteration.
            if (WebPhoneCommand() == 193)
            {
                SendTest();
            }

            if (abort)
            {
                return;
            }


            // If the bucket changed, short-circuit evaluation skips the status check in this
            // condition, but the inner check below still runs it.
            if (Timer5 != DateTime.Now.Minute / 5 || DontWait5Min || Power_Radio_StatusCheck())
            {
                // this is to get around the weird thing when clock
                // is changed system calls thread while equipment
                // is down.
                // normal 5 min check should be about 5 min apart
                if (Power_Radio_StatusCheck())
                {
                    // A pending power or radio problem forces passes at most once per 30 s.
                    // Returning early leaves Timer5 unchanged, so a bucket change in the meantime
                    // is still handled on a later iteration.
                    if ((DateTime.Now - LastPowerPass).TotalSeconds > 30)
                    {
                        LastPowerPass = DateTime.Now;
                    }
                    else
                    {
                        return;
                    }
                }
                

                DontWait5Min = false;
                Trace.Trace = "5 min check";
                // Recording the bucket before calling means the next scheduled pass waits for the
                // next five-minute boundary, however long this one takes.
                Timer5 = DateTime.Now.Minute / 5;

                // The banner shows snoozed managers first; the max-calls list appears only when
                // nobody is snoozed.
                if(SnoozeIsOn())
                {
                    MP.PrintSnoozeStatus("Phone Connect snoozed for " + SnoozedManagers());
                }
                else if(GlobMaxCalls())
                {
                    MP.PrintSnoozeStatus("Max Phone Connect calls for " + MaxCallManagers());
                }
                else
                {
                    MP.PrintSnoozeStatus("");
                }

                NormalCalls();
                if (abort)
                {
                    return;
                }

                // Sentinel calls come after the managers in the same pass, and both share AlBits
                // and Say.
                SentinelCalls();
            }
        }

        /// <summary>
        /// Builds the alarm message and calls managers 0..3 in order, stopping at the first one who
        /// answers. Snoozed managers and those over their missed-call limit are passed over, and
        /// each unanswered call is added to that manager's history. When nobody answers, the alarm
        /// bits are not acknowledged, so the same alarms are queued again on the next pass.
        /// </summary>
        private void NormalCalls()
        {
            String StartPage;
            // The greeting is built from the farm name under the web-page config lock and becomes
            // the start of the spoken text.
            lock (AwConfig.WebPage.ThreadLock)
            {
                StartPage = "Aerware oxygen reporting a problem at " +
                    AwConfig.WebPage.FarmName +
                    ". ";
            }

            Say.ClearSpeakString();
            Say.AddString(StartPage);
            // QueueMessage appends the alarm phrases after the greeting and returns false when
            // nothing is due, in which case no call is made.
            if (QueueMessage(true))
            {
                // Taking and releasing the voice process lock waits until whoever holds it lets go
                // before the call starts.
                lock (MP.VoiceProcess.WavFileLock)
                {
                }

                // Reports an outgoing call in progress until Idle is written back.
                WebPhoneCommand(Commands.OutBound);

                // Snapshots of the four numbers and nicknames, copied under the lock so the loop
                // below does not hold it during the calls.
                string[] cl = new string[4];
                string[] nn = new string[4];

                lock (AwConfig.IVR.ThreadLock)
                {
                    for (int x = 0; x < 4; x++)
                    {
                        cl[x] = AwConfig.IVR.CallList[x];
                        nn[x] = AwConfig.IVR.NickName[x];
                    }
                }

                if (cl[0] == "")
                {
                    cl[0] = AwConfig.IVR.CallList[0];
                }

                bool messageReceived = false;
                int messageReceivedByNumber = 0;
                // Escalation order is slot order; a slot with an empty number is skipped without
                // counting as a miss.
                for (int x = 0; x < 4; x++)
                {
                    if (SnoozeIsOn(x))
                    {
                        MP.PrintStatus("Snooze on for " + nn[x]);
                        MP.AppendWindow("Snooze on for " + nn[x]);
                    }
                    else if (MissedCalls[x].MaxCallsExceeded())
                    {
                        MP.PrintStatus("Max calls for " + nn[x]);
                        MP.AppendWindow("Max calls for " + nn[x]);
                    }
                    else
                    {
                        if (cl[x] != "")
                        {
                            MP.PrintStatus("Calling " + nn[x]);
                            MP.AppendWindow("Calling " + nn[x]);
                            // SendMessage blocks until the server reports answered, busy or
                            // no-answer, the poll timeout passes, or an abort occurs.
                            if (SendMessage(cl[x]))
                            {
                                MP.PrintStatus("Ok by " + nn[x]);
                                MP.AppendWindow("Ok by " + nn[x]);
                                messageReceivedByNumber = x;
                                messageReceived = true;
                                // Breaking here means later managers are not called once someone
                                // answers.
                                break;
                            }
                            else
                            {
                                MP.PrintStatus("No answer from " + nn[x]);
                                MP.AppendWindow("No answer from " + nn[x]);
                                // Counts toward MaxCallsExceeded, which can stop calls to this
                                // manager on later passes.
                                MissedCalls[x].AddMissedCallToMaxList();
                            }
                        }

                        // Checked after each manager so a stop request does not wait for the rest
                        // of the list.
                        if (abort)
                        {
                            return;
                        }
                    }
                }

                if (messageReceived)
                {
                    // Acknowledges every alarm in AlBits so QueueMessage will not pick them up
                    // again.
                    ClearOkBits();
                    WebPhoneCommand(Commands.Idle);
                    MP.PrintStatus("Call Ended");
                    MP.AppendWindow("Call Ended");
                    // An answer clears that manager's missed-call history.
                    MissedCalls[messageReceivedByNumber].ResetMaxCalls();
                }
            }

            // Releases the pair buffer once the pass is over; the next Queue method creates a new
            // one.
            AlBits.Dispose();
            WebPhoneCommand(Commands.Idle);
        }

        /// <summary>
        /// Calls each sentinel contact whose alarms are due, independently of the managers. Unlike
        /// NormalCalls, both contacts can be called in one pass. It runs only when at least one
        /// sentinel is enabled and the current time is inside the sentinel window.
        /// </summary>
        private void SentinelCalls()
        {
            lock (AwConfig.Sentinel.ThreadLock)
            {
                if (!AwConfig.Sentinel.IVREnabled[0] && !AwConfig.Sentinel.IVREnabled[1])
                {
                    return;
                }
            }

            if (!SentinelPeriod())
            {
                return;
            }

            // Each sentinel gets its own message built from scratch. The acknowledgment bits are
            // shared, so alarms acknowledged by sentinel 0 are not queued again for sentinel 1 in
            // the same pass.
            for (int x = 0; x < 2; x++)
            {
                String StartPage = "";

                lock (AwConfig.WebPage.ThreadLock)
                {
                    StartPage = "Sentinel report from " +
                    AwConfig.WebPage.FarmName +
                    ". ";
                }

                Say.ClearSpeakString();
                Say.AddString(StartPage);
                // Returns false when this sentinel is disabled or nothing enabled for it is
                // pending.
                if (QueueSentinelMessage(x))
                {

                    WebPhoneCommand(Commands.OutBound);

                    string cl;
                    string nn;

                    lock (AwConfig.Sentinel.ThreadLock)
                    {
                        cl = AwConfig.Sentinel.Phone[x];
                        nn = AwConfig.Sentinel.NickName[x];
                    }

                    // With no sentinel number set, the first IVR call-list number is used.
                    if (cl == "")
                    {
                        lock (AwConfig.Sentinel.ThreadLock)
                        {
                            cl = AwConfig.IVR.CallList[0];
                        }
                    }

                    // The max-calls check comes after the message is queued; if it blocks the
                    // call, the queued bits stay pending for the next pass.
                    if (MissedSentinelCalls[x].MaxCallsExceeded())
                    {
                        MP.PrintStatus("Max calls for Sentinel " + nn);
                        MP.AppendWindow("Max calls for Sentinel " + nn);
                    }
                    else
                    {

                        MP.PrintStatus("Calling " + nn);
                        MP.AppendWindow("Calling " + nn);
                        if (SendMessage(cl))
                        {
                            // Marks the queued alarms as reported to the sentinel and records that
                            // the radio message was spoken.
                            ClearSentinelBits();
                            WebPhoneCommand(Commands.Idle);
                            MP.PrintStatus("Call Ended");
                            MP.AppendWindow("Call Ended");

                            // An answer clears this sentinel's missed-call history; a failure
                            // below adds to it.
                            MissedSentinelCalls[x].ResetMaxCalls();
                        }
                        else
                        {
                            MissedSentinelCalls[x].AddMissedCallToMaxList();
                            WebPhoneCommand(Commands.Idle);
                            MP.PrintStatus("Call Ended");
                            MP.AppendWindow("Call Ended");
                        }
                        if (abort)
                        {
                            return;
                        }
                    }
                }
            }

            AlBits.Dispose();
            WebPhoneCommand(Commands.Idle);
        }

        /// <summary>
        /// Returns the nicknames of snoozed managers, each followed by two spaces, for the status
        /// banner.
        /// </summary>
        private string SnoozedManagers()
        {
            string ret = "";

            for (int x = 0; x < 4; x++)
            {
                if (SnoozeIsOn(x))
                {
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        ret += AwConfig.IVR.NickName[x] + "  ";
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// True when any of the four managers is snoozed right now.
        /// </summary>
        private bool SnoozeIsOn()
        {
            for (int x = 0; x < 4; x++)
            {
                if (SnoozeIsOn(x))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether one manager is snoozed now, from either a one-time range or a daily
        /// window. An expired one-time snooze is switched off in the shared config, so this check
        /// also changes settings.
        /// </summary>
        private bool SnoozeIsOn(int Manager)
        {
            lock (AwConfig.IVR.ThreadLock)
            {
                // turn off single snooze
                if (DateTime.Now > AwConfig.IVR.SingleSnooze[Manager].EndSnooze &&
                    AwConfig.IVR.SingleSnooze[Manager].Enabled)
                {
                    // Turning off an expired single snooze here means it stays off even if its
                    // start and end are later moved.
                    AwConfig.IVR.SingleSnooze[Manager].Enabled = false;
                }

                // The single snooze is active only strictly between its start and end times.
                if (AwConfig.IVR.SingleSnooze[Manager].Enabled &&
                    DateTime.Now > AwConfig.IVR.SingleSnooze[Manager].StartSnooze &&
                    AwConfig.IVR.SingleSnooze[Manager].EndSnooze > DateTime.Now)
                {
                    return true;
                }

                if (AwConfig.IVR.DailySnooze[Manager].Enabled)
                {
                    // Minutes since midnight, 0..1439, compared against the daily window.
                    int mins = DateTime.Now.Hour * 60 + DateTime.Now.Minute;

                    // A start later than the end means the window wraps past midnight. Example:
                    // start 1320 (22:00) and end 360 (06:00) snooze at 23:30 (1410) and at 05:00
                    // (300), but not at 12:00 (720).
                    if (AwConfig.IVR.DailySnooze[Manager].StartMinute > AwConfig.IVR.DailySnooze[Manager].EndMinute)
                    {
                        if (mins >= AwConfig.IVR.DailySnooze[Manager].StartMinute ||
                            mins < AwConfig.IVR.DailySnooze[Manager].EndMinute)
                        {
                            return true;
                        }

                    }
                    else if (mins >= AwConfig.IVR.DailySnooze[Manager].StartMinute &&
                        mins < AwConfig.IVR.DailySnooze[Manager].EndMinute)
                    {
                        return true;
                    }
                    // Equal start and end means the snooze covers the whole day.
                    if (AwConfig.IVR.DailySnooze[Manager].StartMinute ==
                        AwConfig.IVR.DailySnooze[Manager].EndMinute)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Same window rule as the daily snooze, but here a true result allows sentinel calls. A
        /// start after the end wraps past midnight, and equal start and end allows calls all day.
        /// </summary>
        private bool SentinelPeriod()
        {
            lock (AwConfig.Sentinel.ThreadLock)
            {
                int mins = DateTime.Now.Hour * 60 + DateTime.Now.Minute;

                if (AwConfig.Sentinel.StartMinute > AwConfig.Sentinel.EndMinute)
                {
                    if (mins >= AwConfig.Sentinel.StartMinute ||
                        mins < AwConfig.Sentinel.EndMinute)
                    {
                        return true;
                    }

                }
                else if (mins >= AwConfig.Sentinel.StartMinute &&
                    mins < AwConfig.Sentinel.EndMinute)
                {
                    return true;
                }
                if (AwConfig.Sentinel.StartMinute ==
                    AwConfig.Sentinel.EndMinute)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True when at least one manager has reached the missed-call limit; used only for the
        /// status banner.
        /// </summary>
        private bool GlobMaxCalls()
        {
            for (int x = 0; x < 4; x++)
            {
                if (MissedCalls[x].MaxCallsExceeded())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Nicknames of managers over the missed-call limit, each followed by two spaces, for the
        /// status banner.
        /// </summary>
        private string MaxCallManagers()
        {
            string ret = "";

            for (int x = 0; x < 4; x++)
            {
                if (MissedCalls[x].MaxCallsExceeded())
                {
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        ret += AwConfig.IVR.NickName[x] + "  ";
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// Runs after a manager answers. It walks AlBits two bytes at a time: marker 255 records
        /// that the battery message was delivered, 254 records the radio message, and any other
        /// first byte is a pond whose alarm bit is marked both OK and IVR-sent. An odd trailing
        /// byte, if present, is ignored by the Length / 2 loop bound.
        /// </summary>
        private void ClearOkBits()
        {
            // ToArray copies the buffer, so reading it here does not depend on the stream
            // position.
            byte[] data = AlBits.ToArray();

            // record the bits that are bypassed for ok reset
            for (int x = 0; x < data.Length / 2; x++)
            {
                int pond = data[x * 2];
                int bit = data[x * 2 + 1];
                // ignore these special cases
                if (pond == 255)
                {
                    PowerStatusMessageSent = true;
                }
                else if (pond == 254)
                {
                    RadioStatusMessageSent = true;
                }
                else
                {
                    // Each pond's flags are changed under that pond's own data lock, the same lock
                    // QueueMessage holds while reading them.
                    lock (MP.Datalock[pond])
                    {
                        MP.My_info.Pond[pond].AL_OK.set_Bit(bit, true);
                        MP.My_info.Pond[pond].AL_IVRSent.set_Bit(bit, true);
                    }
                }
            }
        }

        /// <summary>
        /// Sentinel version of ClearOkBits: 254 records the radio message as delivered, and any
        /// other pair sets the pond's SentinelIVR bit. It has no 255 case because the sentinel
        /// queue never adds the battery marker.
        /// </summary>
        private void ClearSentinelBits()
        {
            byte[] data = AlBits.ToArray();

            // record the bits that are bypassed for ok reset
            for (int x = 0; x < data.Length / 2; x++)
            {
                int pond = data[x * 2];
                int bit = data[x * 2 + 1];
                if (pond == 254)
                {
                    RadioStatusSentinelSent = true;
                }
                else
                {
                    lock (MP.Datalock[pond])
                    {
                        MP.My_info.Pond[pond].SentinelIVR.set_Bit(bit, true);
                    }
                }
            }
        }

        /// <summary>
        /// Normal call without test status updates.
        /// </summary>
        private bool SendMessage(String PhoneNumber)
        {
            return SendMessage(PhoneNumber, false);
        }

        /// <summary>
        /// Places one call through the web service and waits for its outcome. It returns true only
        /// when the server reports "answered". Empty number, empty host, failed POST, non-200
        /// reply, lost poll, busy, no-answer, timeout and abort all return false. When
        /// testReporting is true, each stage is also written to the test status through
        /// WebPhoneTest.
        /// </summary>
        private bool SendMessage(String PhoneNumber, bool testReporting)
        {
            if (PhoneNumber == "")
            {
                return false;
            }

            bool ok = false;

            // test abort
            if (abort)
            {
                return ok;
            }

            // Request body: number, a fresh GUID that identifies this call in later polls, the
            // current spoken text and the account credentials.
            JObject post = new JObject();
            post["phone"] = PhoneNumber;
            post["guid"] = Guid.NewGuid();
            post["message"] = Say.GetSpeakString();

            string url;
            lock (AwConfig.WebPage.ThreadLock)
            {
                post["user"] = AwConfig.WebPage.Username;
                post["password"] = AwConfig.WebPage.Password;

                // The host name is read while holding the web-page lock, not the IVR lock.
                url = AwConfig.IVR.HostName;
            }


            // The same JSON text is sent again with the final DELETE.
            string json = post.ToString();

            // An empty host reports UnableToOpenWeb even when this is not a test call.
            if (url == "")
            {
                WebPhoneTest(Commands.UnableToOpenWeb);
                return false;
            }

            if (testReporting)
            {
                WebPhoneTest(Commands.Calling);
            }

            MP.PrintStatus("Calling " + PhoneNumber);
            MP.AppendWindow("Calling " + PhoneNumber);

            // A null response is treated as no connection to the server.
            GenericHttp.Response r = GenericHttp.HttpPost(url, json, "application/json");
            if (r == null)
            {
                if (testReporting)
                {
                    WebPhoneTest(Commands.BadUrl);
                }
                ProgLog.WriteProgLog(ProgLog.LogThread.WebIVR, "Unable to connect to server.");
                return false;
            }

            // 401 is reported as an authentication error; every other non-200 status is reported
            // as a bad URL, and both are logged with the reply text.
            if (r.StatusCode != HttpStatusCode.OK)
            {
                if (r.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.AuthError);
                    }
                    ProgLog.WriteProgLog(ProgLog.LogThread.WebIVR, "Unauthorized call: " + r.Text);
                    return false;
                }
                else
                {
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.BadUrl);
                    }
                    ProgLog.WriteProgLog(ProgLog.LogThread.WebIVR, "Send message err: " + r.Text);
                    return false;
                }
            }

            // Start of polling. The timeout below is measured from here and is never reset.
            DateTime timedOut = DateTime.Now;
            // Polls once a second with the call GUID and maps each reported state to a test
            // status. The limit is 60 s from the first poll, raised to 120 s only for an iteration
            // whose reply is "speaking", because sixtyTimeOut is set again every time round. For
            // example, a reply of "speaking" at 90 s keeps polling, but a reply of "ringing" at 90
            // s ends the wait.
            do
            {
                // long way time out to 60 seconds on all calls
                int sixtyTimeOut = 60;

                r = GenericHttp.HttpGet(url + "?guid=" + (string)post["guid"]);
                if (r == null)
                {
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.UnableToOpenWeb);
                    }
                    ProgLog.WriteProgLog(ProgLog.LogThread.WebIVR, "Lost connection to server.");
                    return false;
                }

                webReply reply = null;
                try
                {
                    // A reply that is not valid JSON leaves reply null and is treated below like
                    // an unknown status, so polling continues until the timeout.
                    reply = JsonConvert.DeserializeObject<webReply>(r.Text);
                }
                catch (JsonException)
                {
                }
                if (reply == null)
                {
                    reply = new webReply();
                }
                if (reply.status == "calling")
                {
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.Calling);
                    }
                }
                else if (reply.status == "ringing")
                {
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.Ringing);
                    }
                }
                else if (reply.status == "speaking")
                {
                    sixtyTimeOut = 120;
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.Speaking);
                    }
                }
                else if (reply.status == "answered")
                {
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.Answered);
                    }
                    // Only "answered" sets ok; busy and no-answer leave the loop with false.
                    ok = true;
                    break;
                }
                else if (reply.status == "busy")
                {
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.Busy);
                    }
                    break;
                }
                else if (reply.status == "no-answer")
                {
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.NoAnswer);
                    }
                    break;
                }

                // Timeout also counts as no answer in the test status.
                if ((DateTime.Now - timedOut).TotalSeconds > sixtyTimeOut)
                {
                    if (testReporting)
                    {
                        WebPhoneTest(Commands.NoAnswer);
                    }
                    break;
                }

                System.Threading.Thread.Sleep(1000);
            }
            while (!abort);

            // On abort the DELETE below is skipped, and the call's server record is left in place.
            if (abort)
            {
                return ok;
            }

            // Test calls end with HungUp set between two short pauses.
            if (testReporting)
            {
                System.Threading.Thread.Sleep(500);
                WebPhoneTest(Commands.HungUp);
                System.Threading.Thread.Sleep(250);
            }

            // redundant delete on top of phone reading call after
            // computer reads status = no-answer
            r = GenericHttp.HttpDelete(url, json, "application/json");
            // A failed DELETE is only logged and does not change the result.
            if (r == null)
            {
                ProgLog.WriteProgLog(ProgLog.LogThread.WebIVR, "Unable to delete old message.");
            }
            else if (r.StatusCode != HttpStatusCode.OK)
            {
                ProgLog.WriteProgLog(ProgLog.LogThread.WebIVR, "Unable to delete old message. ERR " + r.StatusCode);
            }

            return ok;
        }

        /// <summary>
        /// Places a test call to the call-list entry chosen by IVRSetTestLocation. The spoken text
        /// is replaced with a test greeting before SendMessage, which builds its own request from
        /// that text. The command returns to Idle afterwards; with an empty number it returns to
        /// Idle at once.
        /// </summary>
        private void SendTest()
        {
            Trace.Trace = "Send Test";
            string cl;
            lock (AwConfig.IVR.ThreadLock)
            {
                cl = AwConfig.IVR.CallList[TestLocation];
            }
            if (cl == "")
            {
                WebPhoneCommand(Commands.Idle);
                return;
            }

            JObject post = new JObject();
            post["recipient"] = cl;
            post["guid"] = Guid.NewGuid();
            post["message"] = Say.GetSpeakString();

            string farmName = "";
            lock (AwConfig.WebPage.ThreadLock)
            {
                post["user"] = AwConfig.WebPage.Username;
                post["password"] = AwConfig.WebPage.Password;
                farmName = AwConfig.WebPage.FarmName;
            }

            string json = post.ToString();

            // Clearing and refilling Say here means SendMessage speaks only the test greeting.
            Say.ClearSpeakString();
            Say.AddString("This is a test message from AerWare Oxygen from " +
                farmName + ".");

            // Calling is shown before SendMessage posts, then updated as the server reports
            // progress.
            WebPhoneTest(Commands.Calling);

            SendMessage(cl, true);
            System.Threading.Thread.Sleep(1000);
            WebPhoneCommand(Commands.Idle);
        }

        /// <summary>
        /// Rebuilds AlBits and appends a spoken phrase for every unacknowledged alarm that is
        /// enabled for phone calls across ponds 0..49, starting with any pending battery and radio
        /// messages. It returns true when anything was queued.
        /// </summary>
        private bool QueueMessage(bool OutgoingCall)
        {
            Trace.Trace = "QueueMessage";
            if (AlBits != null)
            {
                AlBits.Dispose();
            }
            // A new stream per pass, so only alarms from this pass are acknowledged after an
            // answer.
            AlBits = new MemoryStream();

            // for min call period
            MemoryStream msDelayed = new MemoryStream();

            // Stays true until the first alarm old enough to place the call is found. While it is
            // true, alarms younger than WaitCallPeriod are set aside in msDelayed instead of being
            // queued.
            bool order = OutgoingCall;

            // Refreshes the power and radio flags just before they are read.
            Power_Radio_StatusCheck();


            // Both branches call RadioProblemCheck, so the radio message always follows the
            // battery message check whatever it returns.
            if (PowerMessageCheck())
            {
                RadioProblemCheck();
            }
            else
            {
                RadioProblemCheck();
            }

            // Pond indexes 0..49 are written to AlBits as single bytes and read back by
            // ClearOkBits.
            for (int x = 0; x < 50; x++)
            {
                bool say = true;

                // Each pond's alarm flags are read and changed while holding that pond's data
                // lock.
                lock (MP.Datalock[x])
                {

                    // Bits are scanned only for ponds with at least one alarm or alert not yet OK.
                    if (!MP.My_info.CheckAllAlarmOK(x) ||
                        !MP.My_info.CheckAllAlertOK(x))
                    {
                        for (int y = 0; y < ZALNENO.DispInfo.ABits; y++)
                        {
                            #region Alarms
                            // Candidates are alarm bits that are set and not yet acknowledged.
                            if (MP.My_info.Pond[x].AL_Values.get_Bit(y) &&
                                !MP.My_info.Pond[x].AL_OK.get_Bit(y))
                            {
                                if (AwConfig.Alarm.GetAlarmEnables(y,
                                    AwConfig.Alarm.PositionType.Phone))
                                {
                                    // Age of the alarm, compared with WaitCallPeriod (10 s) below.
                                    TimeSpan ts =
                                DateTime.Now - MP.My_info.Pond[x].AL_Time(y);

                                    // Example: pond 2 bit 5 raised 4 s ago is set aside. Then pond
                                    // 3 bit 1, raised 40 s ago, ends the delay phase: (2,5) is
                                    // queued first and (3,1) after it. If no alarm is ever older
                                    // than 10 s, the delayed ones are dropped and no call is made
                                    // this pass.
                                    if ((OutgoingCall && ts.TotalSeconds < WaitCallPeriod)
                                        && order)
                                    {
                                        Console.WriteLine("Min call period not met {0} < {1}",
                                            ts.TotalSeconds, WaitCallPeriod);
                                        MP.PrintStatus("Call delayed");
                                        MP.AppendWindow("Call delayed");

                                        msDelayed.WriteByte((byte)x);
                                        msDelayed.WriteByte((byte)y);
                                        // Skips queueing this bit; it is held in msDelayed in case
                                        // an older alarm later starts the call.
                                        continue;
                                    }
                                    else
                                    {
                                        if (order)
                                        {
                                            // Once one alarm qualifies, later fresh alarms in this
                                            // pass are queued without waiting.
                                            order = false;
                                            Console.WriteLine("Inserting bypassed alerts");
                                            // now insert the delayed min call period
                                            if (msDelayed.Length > 0)
                                            {
                                                byte[] dat = msDelayed.ToArray();

                                                // Replays the set-aside pairs in the order they were
                                                // found, ahead of the qualifying alarm.
                                                for (int z = 0; z < msDelayed.Length; z += 2)
                                                {
                                                    byte pond = dat[z];
                                                    byte alarm = dat[z + 1];
                                                    AlBits.WriteByte(pond);
                                                    AlBits.WriteByte(alarm);

                                                    // The pond name is spoken for the first delayed
                                                    // entry and whenever the pond differs from the
                                                    // previous delayed entry.
                                                    AddAL_MessageVoice(pond, alarm, z == 0 || dat[z - 2] != pond);
                                                    // If the last delayed entry belonged to the current
                                                    // pond, its name was already spoken, so it is not
                                                    // repeated for this alarm.
                                                    say = pond != x;
                                                }
                                            }
                                        }

                                        AlBits.WriteByte((byte)x);
                                        AlBits.WriteByte((byte)y);

                                        AddAL_MessageVoice(x, y, say);
                                        // The pond name is spoken only before the first phrase
                                        // queued for a pond.
                                        if (say) say = false;

                                    }
                                }
                                else
                                {
                                    // Alarms not enabled for phone are marked IVR-sent without
                                    // being queued or acknowledged.
                                    MP.My_info.Pond[x].AL_IVRSent.set_Bit(y, true);
                                }
                            }

                            #endregion
                        }
                    }
                }

                // Adds a short pause after every pond, so a scan does not run straight through all
                // 50.
                System.Threading.Thread.Sleep(1);
            }

            // Pairs still held here were never queued; they stay unacknowledged and are looked at
            // again next pass.
            msDelayed.Dispose();


            if (AlBits.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the message for one sentinel from alarms whose AL_Set bit is on and whose
        /// SentinelIVR bit is still off, limited to positions that sentinel has enabled. The radio
        /// message comes first when pending. It returns false at once if the sentinel is disabled.
        /// </summary>
        private bool QueueSentinelMessage(int Manager)
        {
            bool sayName;
            lock (AwConfig.Sentinel.ThreadLock)
            {
                if (!AwConfig.Sentinel.IVREnabled[Manager])
                {
                    return false;
                }
            }

            Trace.Trace = "QueueSentinelMessage";
            if (AlBits != null)
            {
                AlBits.Dispose();
            }
            // As in QueueMessage, AlBits is replaced so only this sentinel's pairs are cleared
            // after an answer.
            AlBits = new MemoryStream();


            RadioProblemCheckSentinel(Manager);

            for (int x = 0; x < 50; x++)
            {
                // The pond name is spoken before the first alarm queued from each pond.
                sayName = true;

                lock (MP.Datalock[x])
                {

                    // Bit scanning is skipped for ponds that report all IVR flags OK.
                    if (!MP.My_info.CheckAllIvrOK(x))
                    {
                        for (int y = 0; y < ZALNENO.DispInfo.ABits; y++)
                        {
                            #region Alarms
                            if (MP.My_info.Pond[x].AL_Set.get_Bit(y) &&
                                !MP.My_info.Pond[x].SentinelIVR.get_Bit(y))
                            {
                                // The sentinel config lock is taken inside the pond lock while
                                // enables are read.
                                lock (AwConfig.Sentinel.ThreadLock)
                                {
                                    if (AwConfig.Sentinel.GetAlarmEnables(y, Manager))
                                    {
                                        AlBits.WriteByte((byte)x);
                                        AlBits.WriteByte((byte)y);

                                        AddAL_MessageVoice(x, y, sayName);
                                        if (sayName) sayName = false;
                                    }

                                    // if no sentinel enables, clear so it won't
                                    // hold a com error. Sentinel will still
                                    // activate on an alarm if the position is 
                                    // enabled
                                    if (!AwConfig.Sentinel.GetAlarmEnables(y, 0)
                                        && !AwConfig.Sentinel.GetAlarmEnables(y, 1))
                                    {
                                        // Positions enabled for neither sentinel are marked as
                                        // done, so they do not stay pending.
                                        MP.My_info.Pond[x].SentinelIVR.set_Bit(y, true);
                                    }
                                }

                            }

                            #endregion
                        }
                    }
                }

                System.Threading.Thread.Sleep(1);
            }


            if (AlBits.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends the spoken phrase for one alarm bit, prefixed by the pond name when sayname is
        /// true. The bit is mapped to an alarm type and an offset; the offset selects which aerator
        /// or buoy name and reading to use. Amp readings are added only when VdataRx is set for the
        /// pond. Every phrase ends with " . ".
        /// </summary>
        private void AddAL_MessageVoice(int pond, int Bit, bool sayname)
        {
            if (sayname)
            {
                Say.AddString(MP.PondConfig.Pond[pond].Name + ", ");
            }

            // The bit's alarm type decides the phrase; types not listed below fall to the default.
            ZALNENO.Names alarm = MP.My_info.BitInfo.PositionName(Bit);
            // Offset within the alarm type, used as the aerator or buoy index for names and
            // readings.
            int loc = MP.My_info.BitInfo.OffsetOfBit(Bit);

            switch (alarm)
            {
                case ZALNENO.Names.HighOver:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(loc));
                    Say.AddString(" Over amp reset, ");
                    // Aerator amps use one decimal place; the calibration and test pump cases
                    // below use two.
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString((Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(loc), 1) +
                            " amps, "));
                    }
                    break;
                case ZALNENO.Names.HighLow:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(loc));
                    Say.AddString(" Low amp reset, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString((Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(loc), 1) +
                            " amps, "));
                    }
                    break;
                case ZALNENO.Names.HighManual:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(loc));
                    Say.AddString(" High amps, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString((Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(loc), 1) +
                            " amps, "));
                    }
                    break;
                case ZALNENO.Names.HighSensor:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(loc));
                    Say.AddString(" amp sensor, ");
                    break;
                case ZALNENO.Names.Barometer:
                    Say.AddString(" Barometer out of range, ");
                    break;
                case ZALNENO.Names.Battery:
                    Say.AddString(" Failing battery, ");
                    break;
                case ZALNENO.Names.SCalVolt:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Low calibration voltage");
                    break;
                case ZALNENO.Names.SCal1:
                    Say.AddString(" Probe voltage unstabled during calibration, C 1, ");
                    break;
                case ZALNENO.Names.SCal2:
                    Say.AddString(" Probe temp unstabled during calibration, C 2, ");
                    break;
                case ZALNENO.Names.SCal3:
                    Say.AddString(" Probe voltage low during calibration, C 3, ");
                    break;
                case ZALNENO.Names.SCalCable:
                    Say.AddString(" Cable error, C A B L, ");
                    break;
                case ZALNENO.Names.SCalSignal:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Probe signal alert, ");
                    break;
                case ZALNENO.Names.SCalBromine:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Low Bromine, ");
                    break;
                case ZALNENO.Names.SCalT2:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Temp signal alert, ");
                    break;
                case ZALNENO.Names.HighOver2:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Calibration pump over amp reset, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString((
                            Logging.PondXmlFilter.NumToString(
                            MP.My_info.Pond[pond].CalBlowAmps(loc), 2) +
                            " amps, ")
                            );
                    }
                    break;
                case ZALNENO.Names.HighLow2:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Calibration pump low amp reset, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString((
                            Logging.PondXmlFilter.NumToString(
                            MP.My_info.Pond[pond].CalBlowAmps(loc), 2) +
                            " amps, ")
                            );
                    }
                    break;
                case ZALNENO.Names.HighManual2:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Calibration pump high amps, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString((
                            Logging.PondXmlFilter.NumToString(
                            MP.My_info.Pond[pond].CalBlowAmps(loc), 2) +
                            " amps, ")
                            );
                    }
                    break;
                case ZALNENO.Names.Clock:
                    Say.AddString(" System clock error, ");
                    break;
                case ZALNENO.Names.ClockAlert:
                    Say.AddString(" Clock out of sync, ");
                    break;
                case ZALNENO.Names.CO2:
                    Say.AddString(" C O 2 probe error, ");
                    break;
                case ZALNENO.Names.NoPolls:
                    Say.AddString(" No polls returned, ");
                    break;
                case ZALNENO.Names.DigIn:
                    Say.AddString(" Digital input error, ");
                    break;
                case ZALNENO.Names.E1:
                    Say.AddString(" Probe voltage outside normal, E 1,");
                    break;
                case ZALNENO.Names.E2:
                    Say.AddString(" Temperature outside of 0 to 50 celsius, E 2, ");
                    break;
                case ZALNENO.Names.E3:
                    Say.AddString(" Temperature outside defined ranged, E 3, ");
                    break;
                case ZALNENO.Names.E4:
                    Say.AddString(" A D C unresponsive, E 4, ");
                    break;
                case ZALNENO.Names.SCalPumpError:
                    Say.AddString(" Calibration pump current, E R C P, ");
                    break;
                case ZALNENO.Names.SPumpError:
                    Say.AddString(" Sample pump current out of tolerance, E R S P, ");
                    break;
                case ZALNENO.Names.GenPower:
                    Say.AddString(" Generator is in operation, ");
                    break;
                case ZALNENO.Names.LowIntermediate:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Intermediate low D O, ");
                    // The DO reading is spoken through IntToDecimalString with one digit passed to
                    // it.
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].get_DO(loc), 1));
                    break;
                case ZALNENO.Names.LowDo1:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Low D O, ");
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].get_DO(loc), 1));
                    break;
                case ZALNENO.Names.LowCritical:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Critical Low D O, ");
                    // Critical low speaks the last DO alarm value rather than the current reading.
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].LastDoAlarmValue(loc), 1));
                    break;
                case ZALNENO.Names.ServiceClock:
                    Say.AddString(" Service mode warning, ");
                    break;
                case ZALNENO.Names.NoPoll:
                    Say.AddString(" No polls returned, ");
                    break;
                case ZALNENO.Names.LinePowerOff:
                    Say.AddString(" Line power off, ");
                    break;
                case ZALNENO.Names.PowerAlert:
                    Say.AddString(" Power Supply low voltage, ");
                    break;
                case ZALNENO.Names.Velocity:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Prior 24 comparison, ");
                    break;
                case ZALNENO.Names.SCalOutOfRange:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Probe out of range, ");
                    break;
                case ZALNENO.Names.SCalUnstable:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Unstable probe, ");
                    break;
                case ZALNENO.Names.DoTrend:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Rapid D O trend, ");
                    break;
                case ZALNENO.Names.SCalNoResponse:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Probe unresponsive, ");
                    break;
                case ZALNENO.Names.CalDrift:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Cal change is excessive, ");
                    break;
                case ZALNENO.Names.ExcessAmp:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(loc));
                    Say.AddString(" Amperage is above set point, ");
                    break;
                case ZALNENO.Names.InadequateAmp:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(loc));
                    Say.AddString(" Amperage is below set point, ");
                    break;
                case ZALNENO.Names.BuoyLowIntermediate:
                    Say.AddString(" Intermediate low D O, ");
                    // The buoy-level DO cases always read DO index 0 instead of the bit's offset.
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].get_DO(0), 1));
                    break;
                case ZALNENO.Names.BuoyLowDo:
                    Say.AddString(" Low D O, ");
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].get_DO(0), 1));
                    break;
                case ZALNENO.Names.ClostOutUnknown:
                    Say.AddString(" Unknown oxygen value due to firmware or service, ");
                    break;
                case ZALNENO.Names.AeratorOnHand:
                    Say.AddString(" Aerator on hand, ");
                    break;
                case ZALNENO.Names.SeineMode:
                    {
                        // Time since seine mode began, in hours.
                        double hours = (
                            DateTime.Now - MP.My_info.Pond[pond].Seine_Time).TotalHours;

                        string str;
                        // Under 15 minutes only the mode is spoken. Otherwise whole hours are
                        // spoken, truncated, so 2.7 hours is said as 2.
                        if (hours < 1.0 / 4.0)
                        {
                            str = " Seine mode enabled";
                        }
                        else
                        {
                            str = " Seine mode enabled for " +
                                ((int)hours).ToString() + " Hours, ";
                        }
                        Say.AddString(str);
                        break;
                    }
                case ZALNENO.Names.SCalT1:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Temperature out of range, ");
                    break;
                case ZALNENO.Names.HighOver3:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Test pump over amp reset, ");
                    if(MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString((
                            Logging.PondXmlFilter.NumToString(
                            MP.My_info.Pond[pond].TestBlowAmps(loc), 2) +
                            " amps, ")
                            );
                    }
                    break;
                case ZALNENO.Names.HighLow3:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Test pump low amps reset, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString((
                            Logging.PondXmlFilter.NumToString(
                            MP.My_info.Pond[pond].TestBlowAmps(loc), 2) +
                            " amps, ")
                            );
                    }
                    break;
                case ZALNENO.Names.HighManual3:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Test pump high amps, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString((
                            Logging.PondXmlFilter.NumToString(
                            MP.My_info.Pond[pond].TestBlowAmps(loc), 2) +
                            " amps, ")
                            );
                    }
                    break;
                case ZALNENO.Names.UnlinkedRemote:
                    Say.AddString(" Unlinked remote aerator, ");
                    break;
                case ZALNENO.Names.LastRemote:
                    Say.AddString(" Last aerator down, ");
                    break;
                case ZALNENO.Names.Dclost:
                    Say.AddString(" Critical aeration loss, ");
                    break;
                case ZALNENO.Names.ServiceAlarm:
                    Say.AddString(" Service mode warning, ");
                    break;
                case ZALNENO.Names.WaterInBuoy:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(loc));
                    Say.AddString(" Water inside buoy, ");
                    break;
                case ZALNENO.Names.Test:
                    Say.AddString("This is a test of the message system.");
                    break;
                case ZALNENO.Names.LinePowerOn:
                    Say.AddString(" Line power back on");
                    break;
                case ZALNENO.Names.PollReset:
                    Say.AddString(" Polling now active");
                    break;
                case ZALNENO.Names.HardwareError:
                    Say.AddString(" Hardware error");
                    break;
                case ZALNENO.Names.HighNvError:
                    Say.AddString(" High Neutral Voltage");
                    break;
                case ZALNENO.Names.LowClockBattery:
                    Say.AddString(" Low Clock Battery");
                    break;
                case ZALNENO.Names.UsingDefaults:
                    Say.AddString(" New default configs");
                    break;
                // For unrecognized types the raw bit number is spoken.
                default:
                    Say.AddString(" Aerware firmware mismatch ");
                    Say.AddString(Bit + " ,");
                    break;

            }
            Say.AddString(" . ");
        }

        /// <summary>
        /// The power status fraction times 100, truncated to an integer percent; 0.357 gives 35.
        /// </summary>
        private int BatteryLevel()
        {
            return (int)(NativeMethods.GetPowerStatus().BatteryLifePercent * 100);
        }

        /// <summary>
        /// Only Online counts as plugged in; Offline, Unknown and any other value count as on
        /// battery.
        /// </summary>
        private bool PluggedIn()
        {
            switch (NativeMethods.GetPowerStatus().PowerLineStatus)
            {
                case System.Windows.Forms.PowerLineStatus.Online:
                    
                     return true;
                case System.Windows.Forms.PowerLineStatus.Offline:
                    return false;
                case System.Windows.Forms.PowerLineStatus.Unknown:
                    return false;

            }
            return false;
        }

        /// <summary>
        /// Updates the power and radio flags and reports whether any problem is queued but not yet
        /// spoken. Being plugged in clears the power flags. On battery at or below
        /// BatteryAlarmLevel, the power message is queued. A communication error must last more
        /// than 60 s past the last clean check before the radio flags are set. Once communication
        /// is clean, every radio flag is cleared.
        /// </summary>
        private bool Power_Radio_StatusCheck()
        {
            int ab=0;
            lock(AwConfig.Alarm.ThreadLock)
            {
                ab = AwConfig.Alarm.BatteryAlarmLevel;
            }
            // Going back on line power resets Sent as well, so a later drop is announced again.
            if (PluggedIn())
            {
                PowerStatusMessageQueue = false;
                PowerStatusMessageSent = false;
            }
            else if (BatteryLevel() <= ab)
            {
                PowerStatusMessageQueue = true;
            }

            // Example: last clean check at 10:00:00; errors from then on set the radio queue flags
            // only after 10:01:00.
            if (MP.CommsProcess.CommunicationError())
            {
                // wait for no clepsydra error for radio error or all possible polles failed
                if ((DateTime.Now - ComErrorTimer).TotalSeconds > 60)
                {
                    RadioStatusMessageQueue = true;
                    RadioStatusSentinelQueue = true;
                }
            }
            else
            {
                // Each clean check moves the 60 s reference forward.
                ComErrorTimer = DateTime.Now;
                RadioStatusMessageQueue = false;
                RadioStatusMessageSent = false;

                RadioStatusSentinelQueue = false;
                RadioStatusSentinelSent = false;
            }

            // Problems already spoken in an answered call do not force extra passes.
            if (PowerStatusMessageQueue && !PowerStatusMessageSent)
            {
                return true;
            }

            if (RadioStatusMessageQueue && !RadioStatusMessageSent)
            {
                return true;
            }
            
            if (RadioStatusSentinelQueue && !RadioStatusSentinelSent)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Queues the battery message with marker pair 255,255 and posts an on-screen notice when a
        /// battery problem is pending and not yet spoken.
        /// </summary>
        private bool PowerMessageCheck()
        {
            if (PowerStatusMessageQueue && !PowerStatusMessageSent)
            {
                // ClearOkBits treats pond 255 as this marker and sets PowerStatusMessageSent.
                AlBits.WriteByte(255);
                AlBits.WriteByte(255);
                Say.AddString(" Computer battery low, ");
                MP.AppendMessage("Attention!", "Computer battery low!", "", true);
                return true;
                
            }
            return false;
        }

        /// <summary>
        /// Queues the radio-offline message with marker pair 254,254 only if the NoPolls position
        /// is enabled for phone calls and a radio problem is pending and not yet spoken.
        /// </summary>
        private bool RadioProblemCheck()
        {

            // The enable is read without the alarm config lock.
            if (AwConfig.Alarm.GetAlarmEnables(MP.My_info.BitInfo.Loc(ZALNENO.Names.NoPolls), 
                AwConfig.Alarm.PositionType.Phone))
            {
                if (RadioStatusMessageQueue && !RadioStatusMessageSent)
                {
                    AlBits.WriteByte(254);
                    AlBits.WriteByte(254);
                    Say.AddString(" Communication radio offline, ");
                    MP.AppendMessage("Attention!", "No communication radio detected!", "", true);
                    return true;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// Sentinel version of the radio check, gated by this sentinel's NoPolls enable and the
        /// sentinel flags. It adds no on-screen notice.
        /// </summary>
        private bool RadioProblemCheckSentinel(int Manager)
        {

            if (AwConfig.Sentinel.GetAlarmEnables(MP.My_info.BitInfo.Loc(ZALNENO.Names.NoPolls), 
                Manager))
            {
                if (RadioStatusSentinelQueue && !RadioStatusSentinelSent)
                {
                    AlBits.WriteByte(254);
                    AlBits.WriteByte(254);
                    Say.AddString(" Communication radio offline, ");
                    return true;
                }

                return false;
            }
            return false;
        }
    }
}
