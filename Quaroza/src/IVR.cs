/*
 * Runs a telephone voice-response service for pond monitoring on a voice modem. A worker thread
 * runs StatusLoop, which keeps the modem open and initialised. It answers incoming calls by the
 * configured ring and caller-ID rules. In five-minute slots, or sooner when a power or radio
 * status is pending, it dials up to four contacts and two Sentinel managers to report alarms.
 * Pending alarms go into AlBits as (pond, bit) byte pairs while Say builds their spoken text, and
 * a callee's 1 or 3 turns those pairs into acknowledgements. Answered calls enter a DTMF menu tree
 * that shares MainCallTimer and CurrentCallValid. Other threads steer the loop through the
 * CMDLock-guarded command, test and port values and the abort flag.
 */
using static Quaroza.Logging;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Quaroza
{
    public class IVR
    {
        /// <summary>
        /// Folder under the common application-data directory where NormalCalls and AnswerPhone
        /// look for Outbound.txt and Inbound.txt; each greeting file is created here with default
        /// text the first time it is missing.
        /// </summary>
        public static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quaroza\\"); //public for setup form

        /// <summary>
        /// Set from outside to make MainLoop run the outbound check on its next pass instead of
        /// waiting for a new five-minute slot; MainLoop sets it back to false once that check has
        /// started.
        /// </summary>
        public bool DontWait5Min = false;
        public bool TestSentinel1 = false;
        public bool TestSentinel2 = false;

        /// <summary>
        /// Each stage of the loop and menus writes its label into Trace.Trace, and WatchDogKick is
        /// called on every StatusLoop pass and every DTMF event, so the last label shows where a
        /// stalled thread stopped.
        /// </summary>
        public TraceItem Trace = new TraceItem();

        /// <summary>
        /// Held by the menu methods while they add text to Say; the queueing and outbound call code
        /// locks MP.VoiceProcess.WavFileLock instead.
        /// </summary>
        public object WavFileLock = new object();

        public const int WaitCallPeriod = 10;
        /// <summary>
        /// EavesdropStart and EavesdropEnd bound the window, counted on LastInBoundRingTime, in
        /// which a call that has stopped ringing is treated as finished: MainLoop clears its caller
        /// ID there and, for the AutoEvesID style, picks up to listen for the eavesdrop code until
        /// EavesdropEnd.
        /// </summary>
        public const int EavesdropStart = 10;
        public const int EavesdropEnd = 30;
        /// <summary>
        /// A call counts as still ringing only while LastInBoundRingTime is below this value;
        /// MainLoop compares incoming ring counts against RingsID and RingsNoID only inside that
        /// window.
        /// </summary>
        public const int RingPeriod = 8;
        public const int CallClearPeriod = 20;
        public const int WaitForP1Period = 30;

        public const string ReviewAll="*#";

        /// <summary>
        /// The modem wrapper gets five candidate modem definitions; the set it works with is read
        /// back through CurrentModemSets for its display name (ModemType), its Ring_Offset
        /// (SendMessage) and its VTX_Codec (Init).
        /// </summary>
        private VoiceModem V_Modem = new VoiceModem(new Modem[] 
        {
            ModemDefs.Agere(),
            ModemDefs.IBMAgere(),
            ModemDefs.Conexant93010(),
            ModemDefs.MultiTech9234(),
            ModemDefs.MultiTech5656()
        });
        public string ModemType()
        {
            return V_Modem.CurrentModemSets.Display_value;
        }
        public string ModemLog 
        {
            get 
            {
                return V_Modem.ModemLog;
            }
        }

        /// <summary>
        /// The one speech builder used on every call path. It has a main buffer
        /// (OpenWavBuffer/SpeakText/GetMemoryStream) and a second one
        /// (OpenWavBuffer2/SpeakText2/GetMemoryStream2), so SendMessage can loop a short prompt in
        /// the second while the queued report waits in the main buffer.
        /// </summary>
        private VoiceCommands Say = new VoiceCommands();

        /// <summary>
        /// The Home form passed to Initialize; it supplies status output, pond data and its
        /// per-pond Datalock objects, the comms process used by the control menus, and the
        /// WavFileLock used while queueing.
        /// </summary>
        private Home MP;

        /// <summary>
        /// Must run before StatusLoop. It hooks the DTMF event and creates the _MissedCalls
        /// objects; until then the arrays hold null and any MaxCallsExceeded or
        /// AddMissedCallToMaxList call would throw.
        /// </summary>
        public void Initialize(Home mp)
        {
            MP = mp;

            Say.Escaped = true;

            // Each DTMF report from the modem kicks the watchdog and shows the digit on the form,
            // so key presses during a call keep the watchdog fed.
            V_Modem.NewDTMFEvent += new VoiceModem.NewDTMFHandler(V_Modem_NewDTMFEvent);

            for (int i = 0; i < 4; i++)
            {
                MissedCalls[i] = new _MissedCalls();
            }
            for(int i=0;i<2;i++)
            {
                MissedSentinelCalls[i] = new _MissedCalls();
            }
        }

        void V_Modem_NewDTMFEvent(string dtmf)
        {
            Trace.WatchDogKick();

            MP.PrintStatus(dtmf);
        }

        /// <summary>
        /// Written by Abort on another thread and read by every loop here; volatile makes each read
        /// see the latest value instead of a value cached by the polling loop.
        /// </summary>
        private volatile bool abort = false;

        /// <summary>
        /// Guards ivrcommand, ivrtest, TestLocation and pn, which the form reads and writes from
        /// its own thread through the accessor methods below.
        /// </summary>
        private object CMDLock = new object();
        /// <summary>
        /// True once Init has opened the port and initialised the modem. Cleared when the service
        /// is disabled, on a TryPort request, or when both InitModem and ResetModem fail in the
        /// five-minute check; Init then reopens everything on the next MainLoop pass.
        /// </summary>
        private bool IsInitialized = false;
        /// <summary>
        /// Holds one of the Commands codes. It carries requests in (TryPort, SendTest) and state
        /// out (Idle, InBound, OutBound, UnableToOpenPort, UnrecognizedModem), so a write from
        /// either side replaces the other's value.
        /// </summary>
        private int ivrcommand = 0;
        /// <summary>
        /// Progress of a test call started by SendTest, using the Commands test codes (Calling,
        /// Ringing, Answered, NoAnswer, VoiceMail, Talking, HungUp).
        /// </summary>
        private int ivrtest = 0;
        /// <summary>
        /// Index into AwConfig.IVR.CallList that SendTest dials; set through IVRSetTestLocation.
        /// </summary>
        private int TestLocation = 0;

        private string pn = "";
    
        /// <summary>
        /// Time of the last five-minute check that was let through by a pending power or radio
        /// status; MainLoop uses it to allow such extra checks at most once every 30 seconds.
        /// </summary>
        private DateTime LastPowerPass = DateTime.Now;     

        /// <summary>
        /// Getter and setter overloads copy ivrcommand under CMDLock so the form thread and the IVR
        /// thread never see a torn or stale value.
        /// </summary>
        public int IVRCommand()
        {
            int temp;
            lock (CMDLock)
            {
                temp = ivrcommand;
            }
            return temp;
        }
        public void IVRCommand(int value)
        {
            lock (CMDLock)
            {
                ivrcommand = value;
            }
        }
        public int IVRTest()
        {
            int temp;
            lock (CMDLock)
            {
                temp = ivrtest;
            }
            return temp;
        }
        public void IVRTest(int value)
        {
            lock (CMDLock)
            {
                ivrtest = value;
            }
        }

        public void IVRSetTestLocation(int value)
        {
            lock (CMDLock)
            {
                TestLocation = value;
            }
        }

        public string PortName
        {
            get
            {
                string temp;

                lock (CMDLock)
                {
                    temp = pn;
                }

                return temp;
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
        /// Only raises the flag. StatusLoop, the call routines and the menus each test it at their
        /// next poll and return, so a call in progress ends at its next check rather than at once.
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
        /// One miss history per contact slot, indexed like AwConfig.IVR.CallList (four) and
        /// AwConfig.Sentinel.Phone (two); NormalCalls and SentinelCalls use the same index to skip
        /// contacts that missed too often.
        /// </summary>
        private _MissedCalls[] MissedCalls = new _MissedCalls[4];
        private _MissedCalls[] MissedSentinelCalls = new _MissedCalls[2];
        /// <summary>
        /// A ring of 21 timestamps of missed calls. Each miss overwrites the next slot, so only the
        /// latest 21 misses are kept, and MaxCallsExceeded counts how many fall inside the
        /// configured period.
        /// </summary>
        public class _MissedCalls
        {
            private DateTime[] MissedCallTimes = new DateTime[21]; //1 call at start "anchor" for loop manageability, 20 calls max
            /// <summary>
            /// Next slot to overwrite, kept in the range 0 to 20.
            /// </summary>
            private int CallLoop;

            /// <summary>
            /// Stores the current time and advances the slot; for example, after writing slot 20
            /// CallLoop becomes 21 and is wrapped back to 0, so the oldest entry is replaced next.
            /// </summary>
            public void AddMissedCallToMaxList()
            {
                MissedCallTimes[CallLoop++] = DateTime.Now;

                if (CallLoop >= 21)
                {
                    CallLoop = 0;
                }
            }
            /// <summary>
            /// Backdates every slot by two days, so none counts as recent unless MaxCallPeriod is
            /// more than 48 hours. Called after a contact accepts a call or any inbound call is
            /// answered. A new instance holds DateTime.MinValue in each slot, which never counts
            /// either.
            /// </summary>
            public void ResetMaxCalls()
            {
                for (int i = 0; i < 21; i++)
                {
                    MissedCallTimes[i] = DateTime.Now.AddDays(-2);
                }
            }
            /// <summary>
            /// Reads the limits under the IVR config lock, then counts slots newer than now minus
            /// MaxCallPeriod hours. Example: MaxCalls 3, period 2, misses at 10:00, 10:30 and
            /// 11:15, now 11:45: the cutoff is 9:45, all three count, and 3 &gt;= 3 returns true. A
            /// MaxCalls of 0 makes every contact exceeded.
            /// </summary>
            public bool MaxCallsExceeded()
            {
                int MaxCalls = 0;
                int CallPeriod = 0;
                lock (AwConfig.IVR.ThreadLock)
                {
                    MaxCalls = AwConfig.IVR.MaxCalls;
                    CallPeriod = AwConfig.IVR.MaxCallPeriod;
                }

                int MissedCallCount = 0;
                DateTime MaxPeriod = DateTime.Now.AddHours(-CallPeriod);
                for (int i = 0; i < 21; i++)
                {
                    if (MissedCallTimes[i] > MaxPeriod)
                    {
                        MissedCallCount++;
                    }
                }
                if (MissedCallCount >= MaxCalls)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Body of the IVR worker thread; it returns only when abort is seen.
        /// SetThreadExecutionState with SYSTEM_REQUIRED and CONTINUOUS asks Windows not to sleep
        /// the machine while the thread runs, so the modem stays reachable.
        /// </summary>
        public void StatusLoop()
        {
            ProgLog.WriteThreadLog(ProgLog.LogThread.IVR, "IVR thread started");

            NativeMethods.SetThreadExecutionState(NativeMethods.ES.SYSTEM_REQUIRED | NativeMethods.ES.CONTINUOUS);

            bool enable;
            bool voicepaging;

            // The enable flags are read once before the loop only to show the snooze status at
            // start-up; the loop reads them again on every pass.
            lock (AwConfig.IVR.ThreadLock)
            {
                enable = AwConfig.IVR.Enabled;
                voicepaging = AwConfig.IVR.VoicePaging;
            }
            if (SnoozeIsOn() && enable && voicepaging)
            {
                MP.PrintSnoozeStatus("Phone Connect snoozed for " + SnoozedManagers());
            }
            // Each pass rereads Enabled and VoicePaging, so switching either off in the
            // configuration closes the port within one pass.
            while (true)
            {
                try
                {
                    Trace.WatchDogKick();
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        enable = AwConfig.IVR.Enabled;
                        voicepaging = AwConfig.IVR.VoicePaging;
                    }
                    // Enabled path: one MainLoop pass, abort checks before and after it, then a
                    // 100 ms pause and DoEvents to pump this thread's Windows messages before the
                    // next pass.
                    if (enable && voicepaging)
                    {
                        Trace.Trace = "TopMainLoop";

                        if (abort)
                        {
                            break;
                        }

                        MainLoop();

                        if (abort)
                        {
                            break;
                        }

                        Thread.Sleep(100);

                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                    {
                        // Disabled path: closing the port and clearing IsInitialized makes Init
                        // reopen and reinitialise the modem when the service is enabled again.
                        Trace.Trace = "IVR disabled";
                        V_Modem.ClosePort();
                        IsInitialized = false;
                        // Waits ten seconds in one-second steps so an Abort during the wait is
                        // seen within about one second.
                        for (int i = 0; i < 10; i++)
                        {
                            Thread.Sleep(1000);

                            if (abort)
                            {
                                return;
                            }
                        }
                        MP.PrintSnoozeStatus("");
                    }
                }
                catch (Exception e)
                {
                    // Any exception from a pass is logged and stored in the trace, and the modem
                    // is reset; the loop then carries on, so a single failed call or menu step
                    // does not stop the service.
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
                    V_Modem.ResetModem();
                }
            }
        }

        /// <summary>
        /// Timer6 holds the current minute and Timer5 the current five-minute slot (minute / 5, 0
        /// to 11). MainLoop acts when the stored value differs from the current one. Example: at
        /// 10:14 Timer5 is 2; at 10:15 minute / 5 is 3, so the five-minute check runs and stores 3.
        /// Both start at 0, so a start during minutes 0 to 4 waits for the next slot unless
        /// something else forces the check.
        /// </summary>
        private int Timer5 = 0;
        private int Timer6 = 0;

        /// <summary>
        /// Shared idle timer for the menus. Every wait loop ends the call once more than 30 seconds
        /// have passed since it, and each menu step resets it after handling input.
        /// </summary>
        DateTime MainCallTimer;
        /// <summary>
        /// Time since MainCallTimer, recomputed inside each wait loop before the 30-second test.
        /// </summary>
        TimeSpan CallLength;
        /// <summary>
        /// Set true by MainMenuIVR and cleared by any wait loop that times out or hears a dial tone
        /// or busy signal; every menu loop tests it, so clearing it unwinds the whole menu stack.
        /// </summary>
        bool CurrentCallValid;

        /// <summary>
        /// One pass of the service: keep the modem initialised, handle requests from the form,
        /// react to incoming rings, and in the five-minute slot place the outbound NormalCalls and
        /// SentinelCalls.
        /// </summary>
        private void MainLoop()
        {
            Trace.Trace = "BottomMainLoop";
            // Once per minute an UnrecognizedModem state is switched to TryPort. Init refuses to
            // run while the state is UnrecognizedModem, so this lets Init try the modem again
            // about once a minute instead of on every pass.
            if (Timer6 != DateTime.Now.Minute / 1)
            {
                Trace.Trace = "1 min re init try";
                //retry porting every minute, open port every minute
                Timer6 = DateTime.Now.Minute / 1;
                if (IVRCommand() == IVR.Commands.UnrecognizedModem)
                {
                    IVRCommand(IVR.Commands.TryPort);
                }
                // Both branches need Init; a false result ends this pass, so nothing below runs
                // without an open, initialised modem.
                if (!Init())
                {
                    return;
                }
            }
            else
            {
                if (!Init())
                {
                    return;
                }
            }

            // A test call requested from the form runs here, within the IVR thread, so it never
            // competes with another call for the modem.
            if (IVRCommand() == IVR.Commands.SendTest)
            {
                SendTest();
            }
            // A TryPort request forces Init to reopen the port on the next pass; the command stays
            // TryPort until Init replaces it with Idle or a failure code.
            if (IVRCommand() == IVR.Commands.TryPort)
            {
                IsInitialized = false;
            }

            if (abort)
            {
                return;
            }

            // Call style and ring thresholds are copied under the config lock so the lock is not
            // held while answering.
            AwConfig.IVR.CallType CallType;
            int RingsID;
            int RingsNoID;
            lock (AwConfig.IVR.ThreadLock)
            {
                CallType = AwConfig.IVR.CallStyle;
                RingsID = AwConfig.IVR.RingsID;
                RingsNoID = AwConfig.IVR.RingsNoID;
            }
            // A ring state older than 30 is stale; clearing caller ID and ring count keeps it from
            // being counted toward the next incoming call.
            if (V_Modem.CallInfo.LastInBoundRingTime > 30)
            {
                V_Modem.CallInfo.ClearCallerID();
                V_Modem.CallInfo.ClearIncomingRings();
            }
            // Ringing means a ring arrived within RingPeriod and at least one ring was counted;
            // only then are ring thresholds compared.
            if (V_Modem.CallInfo.LastInBoundRingTime < RingPeriod && V_Modem.CallInfo.IncomingRings > 0)
            {
                Trace.Trace = "Phone Ringing";
                if (V_Modem.CallInfo.CallerID != "")
                {
                    MP.PrintStatus("Call from " + V_Modem.CallInfo.CallerID);
                }
                else
                {
                    MP.PrintStatus("Incoming call");
                }

                // Example with RingsID 2 and RingsNoID 5: under IDonly a listed caller is answered
                // on ring 2 and others never; under AutoID and AutoEvesID a listed caller is
                // answered on ring 2 and anyone else on ring 5. Styles not listed here never
                // answer on rings.
                switch (CallType)
                {
                    // CheckID is called only once the ring count reaches RingsID, so a call
                    // without caller ID is never answered in this style.
                    case AwConfig.IVR.CallType.IDonly:
                        if (V_Modem.CallInfo.IncomingRings >= RingsID)
                        {
                            if (CheckID())
                            {
                                AnswerPhone(true);
                            }
                        }
                        break;
                    // Either condition answers: a listed caller after RingsID rings, or any caller
                    // after RingsNoID rings.
                    case AwConfig.IVR.CallType.AutoID:
                        if ((V_Modem.CallInfo.IncomingRings >= RingsID && CheckID()) || V_Modem.CallInfo.IncomingRings >= RingsNoID)
                        {
                            AnswerPhone(true);
                        }
                        break;
                    // The unconditional RingsNoID test comes first, so CheckID is consulted only
                    // between RingsID and RingsNoID rings.
                    case AwConfig.IVR.CallType.AutoEvesID:
                        if (V_Modem.CallInfo.IncomingRings >= RingsNoID)
                        {
                            AnswerPhone(true);
                        }
                        else if (V_Modem.CallInfo.IncomingRings >= RingsID)
                        {
                            if (CheckID())
                            {
                                AnswerPhone(true);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            // AutoEvesID also lets a caller who hung up reach the menu: after ringing has stopped
            // for more than EavesdropStart but less than EavesdropEnd, the modem picks up and
            // waits for the eavesdrop code.
            if (CallType == AwConfig.IVR.CallType.AutoEvesID)
            {
                if (V_Modem.CallInfo.LastInBoundRingTime > EavesdropStart && V_Modem.CallInfo.LastInBoundRingTime < EavesdropEnd && V_Modem.CallInfo.IncomingRings > 0)
                {
                    V_Modem.CallInfo.ClearCallerID();
                    V_Modem.CallInfo.ClearOutGoingRings();
                    // CheckForEavesCode has already taken the line off hook, so AnswerPhone is
                    // told not to answer again.
                    if (CheckForEavesCode())
                    {
                        AnswerPhone(false);
                    }
                }
            }

            // For every call style, ring state inside the eavesdrop window has its caller ID and
            // outgoing ring count cleared.
            if (V_Modem.CallInfo.LastInBoundRingTime > EavesdropStart && V_Modem.CallInfo.LastInBoundRingTime < EavesdropEnd && V_Modem.CallInfo.IncomingRings > 0)
            {
                V_Modem.CallInfo.ClearCallerID();
                V_Modem.CallInfo.ClearOutGoingRings();
            }

            // The outbound check runs when a new five-minute slot has started, when DontWait5Min
            // was set, or when Power_Radio_StatusCheck reports a power or radio message not yet
            // sent.
            if (Timer5 != DateTime.Now.Minute / 5 || DontWait5Min || Power_Radio_StatusCheck())
            {
                // Outbound calls are not placed while an incoming call still has rings counted, so
                // the line is left for that call.
                if (V_Modem.CallInfo.IncomingRings > 0)
                {
                    return;
                }

                // A pending power or radio status lets the check run at most once per 30 seconds;
                // within that time the pass returns, even when a new five-minute slot has begun.
                if (Power_Radio_StatusCheck())
                {
                    if ((DateTime.Now - LastPowerPass).TotalSeconds > 30)
                    {
                        LastPowerPass = DateTime.Now;
                    }
                    else
                    {
                        return;
                    }
                }

                // Cleared here rather than at the end, so a request made while the calls below are
                // running is honoured on a later pass.
                DontWait5Min = false;

                Trace.Trace = "5 min check";

                Timer5 = DateTime.Now.Minute / 5;

                // The modem is re-initialised before calling out; if both init and reset fail,
                // clearing IsInitialized makes the next pass reopen the port through Init.
                if (!V_Modem.InitModem())
                {
                    if (!V_Modem.ResetModem())
                    {
                        IsInitialized = false;
                    }
                }
                // The status line shows snooze before max calls, and is blanked when neither
                // applies.
                if (SnoozeIsOn())
                {
                    MP.PrintSnoozeStatus("Phone Connect snoozed for " + SnoozedManagers());
                }
                else if (GlobMaxCalls())
                {
                    MP.PrintSnoozeStatus("Max Phone Connect calls for " + MaxCallManagers());
                }
                else
                {
                    MP.PrintSnoozeStatus("");
                }

                // Normal alarm calls are placed before Sentinel reports, with an abort check
                // between the two.
                NormalCalls();
                
                if (abort)
                {
                    return;
                }

                SentinelCalls();
            }
        }

        /// <summary>
        /// Outbound alarm round. It builds the greeting from Outbound.txt and appends queued
        /// alarms; if anything is queued it calls contacts 0 to 3 in turn until one accepts.
        /// Snoozed contacts and those over their miss limit are skipped. Each unanswered contact
        /// gets a miss recorded and a 10 s pause. On acceptance the queued alarms are acknowledged
        /// and that caller enters the menu.
        /// </summary>
        private void NormalCalls()
        {
            lock (AwConfig.IVR.ThreadLock)
            {
                Say.OpenWavBuffer(AwConfig.IVR.ComputerVoice, AwConfig.IVR.VoiceRate, AwConfig.IVR.VoicePitch);
            }

            // The greeting file is read under the shared WAV lock; if it is missing, the default
            // text is spoken and written to it, and a failed write is ignored so the call still
            // goes ahead.
            string filename = FilePath + "Outbound.txt";
            string outmessage = "";
            lock (MP.VoiceProcess.WavFileLock)
            {
                if (File.Exists(filename))
                {
                    outmessage = File.ReadAllText(filename);
                }
                else
                {
                    try
                    {
                        outmessage = "Aerware oxygen reporting a problem";
                        File.WriteAllText(filename, outmessage);
                    }
                    catch { }
                }
            }
            Say.SpeakText(outmessage);

            // QueueMessage(true) fills AlBits and the speech text and returns false when nothing
            // is due, including when every alarm found is held back by its 10 s delay; then no
            // contact is called this round.
            if (QueueMessage(true))
            {
                lock (MP.VoiceProcess.WavFileLock)
                {
                    Say.SpeakText(" Press 1 or 3 to accept error report.");
                }
                IVRCommand(Commands.OutBound);

                // Numbers, nicknames and caller IDs are copied under the config lock so the lock
                // is not held during the calls.
                string[] _CallList = new string[4];
                string[] _NickName = new string[4];
                string[] _CIDList = new string[4];

                lock (AwConfig.IVR.ThreadLock)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        _CallList[i] = AwConfig.IVR.CallList[i];
                        _NickName[i] = AwConfig.IVR.NickName[i];
                        _CIDList[i] = AwConfig.IVR.CIDList[i];
                    }
                }

                if (_CallList[0] == "")
                {
                    _CallList[0] = AwConfig.IVR.CallList[0];
                }

                // NumAccepted records which contact accepted, so only that contact's miss history
                // is reset afterwards.
                bool AnyAccepted = false;
                int NumAccepted = 0;

                // Contacts are tried in list order and the loop stops at the first acceptance, so
                // later contacts are not called for alarms an earlier one accepted.
                for (int x = 0; x < 4; x++)
                {
                    // Per-contact snooze and miss limit are checked before dialling; a contact
                    // with an empty number is passed over without a recorded miss or the 10 s
                    // pause.
                    if (SnoozeIsOn(x))
                    {
                        MP.PrintStatus("Snooze on for " + _NickName[x]);
                        MP.AppendWindow("Snooze on for " + _NickName[x]);
                    }
                    else if (MissedCalls[x].MaxCallsExceeded())
                    {
                        MP.PrintStatus("Max calls for " + _NickName[x]);
                        MP.AppendWindow("Max calls for " + _NickName[x]);
                    }
                    else
                    {
                        if (_CallList[x] != "")
                        {
                            MP.PrintStatus("Calling " + _NickName[x]);
                            MP.AppendWindow("Calling " + _NickName[x]);

                            // SendMessage returns true only when the callee pressed 1 or 3 after
                            // hearing the report; it has also set the call's caller ID to this
                            // contact's CID, which the snooze menu later matches.
                            if (SendMessage(_CallList[x], _CIDList[x]))
                            {
                                MP.PrintStatus("Ok by " + _NickName[x]);
                                MP.AppendWindow("Ok by " + _NickName[x]);
                                NumAccepted = x;
                                AnyAccepted = true;
                                break;
                            }
                            // Any false result (no init, too many rings, voice mail, no key,
                            // timeout) counts as a miss toward MaxCallsExceeded.
                            MP.PrintStatus("No answer from " + _NickName[x]);
                            MP.AppendWindow("No answer from " + _NickName[x]);
                            MissedCalls[x].AddMissedCallToMaxList();
                            // Ten-second pause before the next contact is dialled.
                            Thread.Sleep(10000);
                        }

                        if (abort)
                        {
                            return;
                        }
                    }
                }
                if (AnyAccepted)  //ok was found on any IVR call
                {
                    // Acknowledging before the menu means the alarms just accepted are not queued
                    // again if the menu runs long or the call drops.
                    ClearOkBits();

                    // Closing and reopening the main buffer discards the report text, so only the
                    // confirmation is played next.
                    Say.CloseWavBuffer();
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        Say.OpenWavBuffer(AwConfig.IVR.ComputerVoice, AwConfig.IVR.VoiceRate, AwConfig.IVR.VoicePitch);
                    }

                    lock (MP.VoiceProcess.WavFileLock)
                    {
                        Say.SpeakText("Error report accepted, entering reporting.");
                    }
                    V_Modem.SpeakWav(Say.GetMemoryStream());
                    Say.CloseWavBuffer();

                    // The accepting contact now uses the same menu tree as an inbound caller, on
                    // the line that is still open.
                    MainMenuIVR();

                    IVRCommand(Commands.Idle);
                    MP.PrintStatus("Call Ended");
                    MP.AppendWindow("Call Ended");
                    V_Modem.HangUp();
                    V_Modem.ResetModem();

                    // Only the accepting contact's misses are cleared; misses recorded for
                    // contacts tried before it remain.
                    MissedCalls[NumAccepted].ResetMaxCalls();

                }//accepted?
            }
            // Reached whether or not anything was queued or accepted: the speech buffer is closed,
            // the AlBits pairs are released, and the modem is reset to Idle.
            Say.CloseWavBuffer();
            AlBits.Dispose();
            IVRCommand(Commands.Idle);
            V_Modem.ResetModem();
        }


        /// <summary>
        /// Sentinel report round. It does nothing unless at least one manager has IVR reports
        /// enabled and the time falls inside the Sentinel window. Each manager is handled in turn
        /// and both may be called in one round. SentinelIVR bits are shared, so pairs accepted by
        /// manager 0 are no longer queued for manager 1 in the same round.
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

            // SentinelPeriod returns true inside the configured daily window, or all day when
            // start and end minutes are equal.
            if (!SentinelPeriod())
            {
                return;
            }

            // The buffer is opened per manager because QueueSentinelMessage fills it with that
            // manager's enabled alarms only.
            for (int manager = 0; manager < 2; manager++)
            {
                lock (AwConfig.IVR.ThreadLock)
                {
                    Say.OpenWavBuffer(AwConfig.IVR.ComputerVoice, AwConfig.IVR.VoiceRate, AwConfig.IVR.VoicePitch);
                }

                Say.SpeakText("Sentinel report.");

                // QueueSentinelMessage returns false without queueing for a manager whose IVR
                // reports are disabled, and the else branch below only closes the buffer.
                if (QueueSentinelMessage(manager))
                {
                    // Ten-second pause after queueing and before dialling this manager.
                    Thread.Sleep(10000);

                    lock (MP.VoiceProcess.WavFileLock)
                    {
                        Say.SpeakText(" Press 1 or 3 to accept Sentinel report.");
                    }
                    IVRCommand(Commands.OutBound);

                    string Phone;
                    string name;
                    string CID;

                    lock (AwConfig.Sentinel.ThreadLock)
                    {
                        Phone = AwConfig.Sentinel.Phone[manager];
                        name = AwConfig.Sentinel.NickName[manager];
                        CID = AwConfig.Sentinel.CID[manager];
                    }

                    // A manager with no phone number set is called on the first number of the
                    // normal call list.
                    if (Phone == "")
                    {
                        lock (AwConfig.Sentinel.ThreadLock)
                        {
                            Phone = AwConfig.IVR.CallList[0];
                        }
                    }

                    // The miss limit is checked after the report has been built and the 10 s
                    // pause, so a manager over the limit is passed over without a call.
                    if (MissedSentinelCalls[manager].MaxCallsExceeded())
                    {
                        MP.PrintStatus("Max calls for Sentinel " + name);
                        MP.AppendWindow("Max calls for Sentinel " + name);
                    }
                    else
                    {
                        MP.PrintStatus("Calling " + name);
                        MP.AppendWindow("Calling " + name);

                        // Acceptance marks the queued pairs in SentinelIVR, plays the
                        // confirmation, enters the menu and clears this manager's miss history;
                        // failure records a miss and hangs up.
                        if (SendMessage(Phone, CID))
                        {
                            ClearSentinelBits();

                            Say.CloseWavBuffer();
                            lock (AwConfig.IVR.ThreadLock)
                            {
                                Say.OpenWavBuffer(AwConfig.IVR.ComputerVoice, AwConfig.IVR.VoiceRate, AwConfig.IVR.VoicePitch);
                            }

                            lock (MP.VoiceProcess.WavFileLock)
                            {
                                Say.SpeakText("Sentinel report accepted, entering user reporting.");
                            }
                            V_Modem.SpeakWav(Say.GetMemoryStream());
                            Say.CloseWavBuffer();

                            MainMenuIVR();

                            IVRCommand(Commands.Idle);
                            MP.PrintStatus("Call Ended");
                            MP.AppendWindow("Call Ended");
                            V_Modem.HangUp();
                            V_Modem.ResetModem();

                            MissedSentinelCalls[manager].ResetMaxCalls();
                            Say.CloseWavBuffer();
                        }
                        else
                        {
                            MissedSentinelCalls[manager].AddMissedCallToMaxList();

                            IVRCommand(Commands.Idle);
                            MP.PrintStatus("Call Ended");
                            MP.AppendWindow("Call Ended");
                            V_Modem.HangUp();
                            V_Modem.ResetModem();

                            Say.CloseWavBuffer();
                        }

                        if (abort)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Say.CloseWavBuffer();
                }
            }
            // AlBits holds only the last manager's pairs here; it is released along with the modem
            // reset to Idle.
            AlBits.Dispose();
            IVRCommand(Commands.Idle);
            V_Modem.ResetModem();
        }
        
        #region checks
        //check for max calls and snooze times
        private string SnoozedManagers()
        {
            // Nicknames of all snoozed contacts joined with two spaces, for the status line; empty
            // when nobody is snoozed.
            string temp = "";
            for (int i = 0; i < 4; i++)
            {
                if (SnoozeIsOn(i))
                {
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        temp += AwConfig.IVR.NickName[i] + "  ";
                    }
                }
            }
            return temp;
        }
        
        /// <summary>
        /// True when any of the four contacts is snoozed at this moment.
        /// </summary>
        private bool SnoozeIsOn()
        {
            for (int i = 0; i < 4; i++)
            {
                if (SnoozeIsOn(i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A contact is snoozed by a single snooze (a start and end time set from the phone menu)
        /// or by a daily window in minutes of the day. It runs under the config lock because it may
        /// also change the configuration.
        /// </summary>
        private bool SnoozeIsOn(int Manager)
        {
            lock (AwConfig.IVR.ThreadLock)
            {
                // A single snooze whose end has passed is switched off in the configuration
                // itself, so the snooze menu and the form see it as off from then on.
                if (DateTime.Now > AwConfig.IVR.SingleSnooze[Manager].EndSnooze && AwConfig.IVR.SingleSnooze[Manager].Enabled)
                {
                    AwConfig.IVR.SingleSnooze[Manager].Enabled = false;
                }
                
                // A single snooze counts only between its start and end times, even while Enabled
                // is true.
                if (AwConfig.IVR.SingleSnooze[Manager].Enabled && DateTime.Now > AwConfig.IVR.SingleSnooze[Manager].StartSnooze && AwConfig.IVR.SingleSnooze[Manager].EndSnooze > DateTime.Now)
                {
                    return true;
                }

                // Daily window in minutes since midnight, for example 22:00 is 1320.
                if (AwConfig.IVR.DailySnooze[Manager].Enabled)
                {
                    int now = DateTime.Now.Hour * 60 + DateTime.Now.Minute;

                    // When the start is later than the end the window crosses midnight. Example:
                    // start 1320 (22:00), end 360 (06:00); at 23:30 now is 1410 >= 1320, and at
                    // 05:00 now is 300 < 360, so both are snoozed, while 12:00 (720) is not.
                    if (AwConfig.IVR.DailySnooze[Manager].StartMinute > AwConfig.IVR.DailySnooze[Manager].EndMinute)
                    {
                        if (now >= AwConfig.IVR.DailySnooze[Manager].StartMinute || now < AwConfig.IVR.DailySnooze[Manager].EndMinute)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (now >= AwConfig.IVR.DailySnooze[Manager].StartMinute && now < AwConfig.IVR.DailySnooze[Manager].EndMinute)
                        {
                            return true;
                        }
                    }

                    // Equal start and end fail both tests above, so this case is read as a snooze
                    // for the whole day.
                    if (AwConfig.IVR.DailySnooze[Manager].StartMinute == AwConfig.IVR.DailySnooze[Manager].EndMinute)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Same minute-of-day test as the daily snooze, but true means Sentinel calls are allowed:
        /// inside the window, across midnight when start is later than end, and all day when they
        /// are equal.
        /// </summary>
        private bool SentinelPeriod()
        {
            lock(AwConfig.Sentinel.ThreadLock)
            {
                int now = DateTime.Now.Hour * 60 + DateTime.Now.Minute;

                if (AwConfig.Sentinel.StartMinute > AwConfig.Sentinel.EndMinute)
                {
                    if (now >= AwConfig.Sentinel.StartMinute || now < AwConfig.Sentinel.EndMinute)
                    {
                        return true;
                    }
                }
                else
                {
                    if (now >= AwConfig.Sentinel.StartMinute && now < AwConfig.Sentinel.EndMinute)
                    {
                        return true;
                    }
                }

                if (AwConfig.Sentinel.StartMinute == AwConfig.Sentinel.EndMinute)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True when any contact has reached its miss limit; used only for the status line.
        /// </summary>
        private bool GlobMaxCalls()
        {
            for (int i = 0; i < 4; i++)
            {
                if (MissedCalls[i].MaxCallsExceeded())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Nicknames of contacts over their miss limit joined with two spaces, for the status line.
        /// </summary>
        private string MaxCallManagers()
        {
            string temp = "";
            for (int i = 0; i < 4; i++)
            {
                if (MissedCalls[i].MaxCallsExceeded())
                {
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        temp += AwConfig.IVR.NickName[i] + "  ";
                    }
                }
            }
            return temp;
        }
        #endregion

        //IVR functions
        private void ClearOkBits()
        {
            // Acknowledges what the callee accepted by walking AlBits two bytes at a time. A pair
            // (255, 255) marks the power message sent, (254, 254) the radio message, and any other
            // pair is a pond slot and bit. Example: bytes 3, 17, 255, 255 set AL_OK and AL_IVRSent
            // for pond 3 bit 17 and mark the battery message sent.
            byte[] badge = AlBits.ToArray();

            // Length / 2 counts whole pairs; a trailing odd byte would be ignored.
            for (int i = 0; i < (badge.Length / 2); i++)
            {
                int index1 = badge[i * 2];
                int index2 = badge[(i * 2) + 1];

                if (index1 == 255)
                {
                    PowerStatusMessageSent = true;
                }
                else if (index1 == 254)
                {
                    RadioStatusMessageSent = true;
                }
                else
                {
                    // Each pond's bits are changed under that pond's Datalock, the same lock
                    // QueueMessage holds while reading them.
                    lock (MP.Datalock[index1])
                    {
                        MP.My_info.Pond[index1].AL_OK.set_Bit(index2, true);
                        MP.My_info.Pond[index1].AL_IVRSent.set_Bit(index2, true);
                    }
                }
            }
        }

        private void ClearSentinelBits()
        {
            // Sentinel version of the acknowledgement: pond pairs set SentinelIVR. The only marker
            // a Sentinel queue holds is the radio pair (254, 254), so that is the only special
            // case here.
            byte[] badge = AlBits.ToArray();

            for (int i = 0; i < (badge.Length / 2); i++)
            {
                int index1 = badge[i * 2];
                int index2 = badge[(i * 2) + 1];

                if (index1 == 254)
                {
                    RadioStatusSentinelSent = true;
                }
                else
                {
                    lock (MP.Datalock[index1])
                    {
                        MP.My_info.Pond[index1].SentinelIVR.set_Bit(index2, true);
                    }
                }
            }
        }

        /// <summary>
        /// Dials one contact and plays the report already built in Say's main buffer. It returns
        /// true only when 1 or 3 is heard within 30 seconds of a playback; * replays the report and
        /// restarts the 30 seconds. Every other outcome hangs up and returns false: a failed dial,
        /// too many rings, ring timeout, voice mail, no key, silence or abort.
        /// </summary>
        private bool SendMessage(string PhoneNumber, string CID)
        {
            if (PhoneNumber == "")
            {
                return false;
            }

            // Clearing all call state first keeps ring counts, DTMF and voice flags from the
            // previous call out of the tests below.
            V_Modem.CallInfo.ResetAll();

            bool voicedetector = false;
            lock (AwConfig.IVR.ThreadLock)
            {
                voicedetector = AwConfig.IVR.VoiceDetect;
            }

            // With voice detection on, the modem is asked to report an answering voice; without it
            // the callee must press a key to show a person answered.
            if (!V_Modem.Call(PhoneNumber, voicedetector))
            {
                V_Modem.HangUp();
                MP.PrintStatus("Modem did not init for " + PhoneNumber);
                MP.AppendWindow("Modem did not init for " + PhoneNumber);
                return false;  
            }

            if (abort)
            {
                return false;
            }

            int outRings;

            lock (AwConfig.IVR.ThreadLock)
            {
                outRings = AwConfig.IVR.OutBoundRings;
            }

            // The modem's Ring_Offset is taken off the configured ring limit. Example:
            // OutBoundRings 6 and Ring_Offset 1 hang up once 5 outgoing rings are counted.
            outRings -= V_Modem.CurrentModemSets.Ring_Offset;

            // Upper limit on LastOutBoundRingTime while waiting for an answer: 40 seconds, or 30
            // with voice detection.
            int maxRingLength = 40; // sec
            if (voicedetector)
            {
                maxRingLength = 30; // sec
            }
            // Waits until the ring-time limit passes, any key arrives or a voice is detected; the
            // checks inside may end the call earlier.
            while (V_Modem.CallInfo.LastOutBoundRingTime < maxRingLength && !V_Modem.CallInfo.DTMF.Contains("*") && V_Modem.CallInfo.DTMF.Length < 1 && !V_Modem.CallInfo.VoiceDetected)
            {
                Application.DoEvents();

                if (abort)
                {
                    return false;
                }

                // Reaching the ring limit is treated as no answer.
                if (V_Modem.CallInfo.OutGoingRings >= outRings)
                {
                    MP.PrintStatus("Excess rings on " + PhoneNumber);
                    MP.AppendWindow("Excess rings on " + PhoneNumber);
                    V_Modem.HangUp();
                    return false;
                }

                // Without voice detection the prompt is played over and over from the second
                // buffer while waiting; SpeakWavStopAny is used so a key press cuts the prompt
                // short.
                if (!voicedetector)
                {
                    Say.OpenWavBuffer2();
                    Say.SpeakText2("Press any key to hear message from AerWare");
                    V_Modem.SpeakWavStopAny(Say.GetMemoryStream2());
                    Say.CloseWavBuffer2();
                }

                Thread.Sleep(10);
            }

            // More than 3.5 seconds of detected voice is taken as a recorded greeting rather than
            // a person saying hello, and the call ends without the report.
            if (V_Modem.CallInfo.VoiceTime > 3.5)
            {
                V_Modem.HangUp();
                MP.PrintStatus("Voice mail detected, ending call");
                MP.AppendWindow("Voice mail detected, ending call");
                return false;
            }

            // Without voice detection a key press is the only sign of a person, so leaving the
            // loop with no key means nobody answered.
            if (!voicedetector)
            {
                if (V_Modem.CallInfo.DTMF.Length == 0)
                {
                    V_Modem.HangUp();
                    MP.PrintStatus("No key entry detected, ending call");
                    MP.AppendWindow("No key entry detected, ending call");
                    return false;
                }
            }

            // The key that proved a person answered is discarded so it is not read as 1 or 3
            // below.
            V_Modem.CallInfo.Clear_DTMF();
           
            MP.PrintStatus("Speaking to " + PhoneNumber);
            MP.AppendWindow("Speaking to " + PhoneNumber);

            // Each pass plays the whole report once and then listens for 30 seconds; only * sets
            // Repeat and starts another pass.
            bool Repeat = true;
            while (Repeat)
            {
                Repeat = false;
                V_Modem.SpeakWav(Say.GetMemoryStream());

                DateTime ListenTimer = DateTime.Now;

                TimeSpan elasped = DateTime.Now - ListenTimer;
                // The elapsed time is measured from the end of playback, so the 30 seconds are for
                // the callee's answer only.
                while (elasped.TotalSeconds < 30)
                {
                    if (abort)
                    {
                        return false;
                    }
                    if (V_Modem.CallInfo.DTMF.Contains("1"))
                    {
                        V_Modem.CallInfo.Clear_DTMF();
                        // The outbound call takes the contact's CID as its caller ID, so
                        // MenuIVRSnooze can match this callee against CIDList just as it does an
                        // inbound caller.
                        V_Modem.CallInfo.SetCallerID(CID);
                        return true;
                    }
                    else if (V_Modem.CallInfo.DTMF.Contains("3"))
                    {
                        V_Modem.CallInfo.Clear_DTMF();
                        V_Modem.CallInfo.SetCallerID(CID);
                        return true;
                    }
                    else if (V_Modem.CallInfo.DTMF.Contains("*"))
                    {
                        V_Modem.CallInfo.Clear_DTMF();
                        Repeat = true;
                        break;
                    }
                    elasped = DateTime.Now - ListenTimer;
                }
            }
            // No accepting key within 30 seconds: hang up and pause one second before returning
            // false.
            V_Modem.HangUp();

            if (abort)
            {
                return false;
            }
            Thread.Sleep(1000);

            return false;
        }

        private bool CheckForEavesCode()
        {
            // Takes the line off hook so the caller can key in the eavesdrop code.
            V_Modem.Answer();

            string eavescode;
            lock (AwConfig.IVR.ThreadLock)
            {
                eavescode = AwConfig.IVR.EavesdropCode;
            }

            // The configured code may appear anywhere in the keyed digits, so extra digits before
            // it are allowed; once LastInBoundRingTime reaches EavesdropEnd the line is hung up
            // and false is returned.
            while (V_Modem.CallInfo.LastInBoundRingTime < EavesdropEnd) //this is just in case no further info comes in, hang
            {
                if (V_Modem.CallInfo.DTMF.Contains(eavescode))
                {
                    V_Modem.CallInfo.Clear_DTMF();
                    return true;
                }
            }
            V_Modem.HangUp();

            return false;
        }

        /// <summary>
        /// Accepts the current caller ID when it equals any of the four contact CIDs or the two
        /// Sentinel CIDs.
        /// </summary>
        private bool CheckID()
        {
            Trace.Trace = "CheckID";

            bool result = false;

            // The IVR lock is taken first and the Sentinel lock inside it; other code that takes
            // both locks together would need the same order to avoid a deadlock.
            lock (AwConfig.IVR.ThreadLock)
            {
                lock (AwConfig.Sentinel.ThreadLock)
                {
                    if (V_Modem.CallInfo.CallerID == AwConfig.IVR.CIDList[0] || V_Modem.CallInfo.CallerID == AwConfig.IVR.CIDList[1] ||
                        V_Modem.CallInfo.CallerID == AwConfig.IVR.CIDList[2] || V_Modem.CallInfo.CallerID == AwConfig.IVR.CIDList[3] ||
                        V_Modem.CallInfo.CallerID == AwConfig.Sentinel.CID[0] || V_Modem.CallInfo.CallerID == AwConfig.Sentinel.CID[1])
                    {
                        result = true;
                    }
                }
            }

            // An empty caller ID would equal any contact slot left unset, so it is rejected after
            // the comparison.
            if (V_Modem.CallInfo.CallerID == "")
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Handles an inbound call through to hang-up. OffHook is false when CheckForEavesCode
        /// already picked up. It plays the Inbound.txt greeting, offers any queued alarms for
        /// acceptance (TestForQueued), runs the main menu, then clears caller ID, reports Idle and
        /// hangs up.
        /// </summary>
        private void AnswerPhone(bool OffHook)
        {
            Trace.Trace = "AnswerPhone";

            MP.PrintStatus("Answering call from " + V_Modem.CallInfo.CallerID);
            MP.AppendWindow("Answering call from " + V_Modem.CallInfo.CallerID);
            // Resets the per-call selection state before the call starts.
            V_Modem.CallInfo.ResetSelected();

            IVRCommand(Commands.InBound);

            if (abort)//look for abort before going forward with call
            {
                return;
            }

            // If the modem fails to answer, the call is dropped and the state returned to Idle
            // without playing anything.
            if (OffHook)
            {
                if (!V_Modem.Answer())
                {
                    V_Modem.HangUp();
                    IVRCommand(Commands.Idle);
                    return;
                }
            }

            // An inbound call clears every contact's miss history, so the next outbound round
            // calls each contact again.
            for (int i = 0; i < 4; i++)
            {
                MissedCalls[i].ResetMaxCalls();
            }

            lock (AwConfig.IVR.ThreadLock)
            {
                Say.OpenWavBuffer(AwConfig.IVR.ComputerVoice, AwConfig.IVR.VoiceRate, AwConfig.IVR.VoicePitch);
            }

            // Same create-if-missing rule as Outbound.txt: the default text is written once and a
            // failed write is ignored.
            string filename = FilePath + "Inbound.txt";
            string outmessage = "";
            lock (MP.VoiceProcess.WavFileLock)
            {
                if (File.Exists(filename))
                {
                    outmessage = File.ReadAllText(filename);
                }
                else
                {
                    try
                    {
                        outmessage = "Aerware oxygen reporting";
                        File.WriteAllText(filename, outmessage);
                    }
                    catch { }
                }
            }
            Say.SpeakText(outmessage);

            V_Modem.SpeakWav(Say.GetMemoryStream());
            Say.CloseWavBuffer();

            Say.OpenWavBuffer();
            // Queued alarms are offered here before the menu; a fresh main buffer is opened for it
            // and closed afterwards.
            TestForQueued();
            Say.CloseWavBuffer();

            MainMenuIVR();

            // Clearing the caller ID keeps this call's ID from matching the next call's CheckID or
            // snooze lookup.
            V_Modem.CallInfo.ClearCallerID();

            IVRCommand(Commands.Idle);
            MP.PrintStatus("Call Ended");
            MP.AppendWindow("Call Ended");
            V_Modem.HangUp();
        }

        /// <summary>
        /// Used on inbound calls and from menu option 5. QueueMessage(false) applies no 10 s delay,
        /// so every due alarm is included. When something is queued the report plays and the callee
        /// has 30 seconds to press 1 or 3 (accept and acknowledge) or * (replay); silence leaves
        /// the alarms unacknowledged for the next outbound round.
        /// </summary>
        private void TestForQueued()
        {
            // The report text goes into the buffer the caller opened, and this method closes it on
            // both paths.
            if (QueueMessage(false))
            {
                lock (MP.VoiceProcess.WavFileLock)
                {
                    Say.SpeakText("Press 1 or 3 to accept error report.");
                }

                bool KeyPress = false;
                bool Repeat = true;

                // Repeat is set only by *, so one playback plus 30 seconds of silence ends the
                // loop with KeyPress still false.
                while (Repeat)
                {
                    KeyPress = false;
                    Repeat = false;
                    V_Modem.SpeakWav(Say.GetMemoryStream(), new string[] {"1","3","*"});

                    DateTime ListenTimer = DateTime.Now;

                    TimeSpan elasped = DateTime.Now - ListenTimer;
                    // The 30-second window starts after playback; the abort check inside lets
                    // Abort end the wait.
                    while (elasped.TotalSeconds < 30)
                    {
                        if (abort)
                        {
                            return;
                        }
                        if (V_Modem.CallInfo.DTMF.Contains("1"))
                        {
                            V_Modem.CallInfo.Clear_DTMF();
                            KeyPress = true;
                            break;
                        }
                        else if (V_Modem.CallInfo.DTMF.Contains("3"))
                        {
                            V_Modem.CallInfo.Clear_DTMF();
                            KeyPress = true;
                            break;
                        }
                        else if (V_Modem.CallInfo.DTMF.Contains("*"))
                        {
                            V_Modem.CallInfo.Clear_DTMF();
                            Repeat = true;
                            break;
                        }
                        elasped = DateTime.Now - ListenTimer;
                    }
                }

                // Acceptance marks the queued pairs through ClearOkBits, and a fresh buffer
                // carries only the confirmation; the caller's name in the status line is the
                // caller ID.
                if (KeyPress)
                {
                    ClearOkBits();
                    MP.PrintStatus("Ok by " + V_Modem.CallInfo.CallerID);
                    MP.AppendWindow("Ok by " + V_Modem.CallInfo.CallerID);

                    Say.CloseWavBuffer();
                    Say.OpenWavBuffer();

                    lock (MP.VoiceProcess.WavFileLock)
                    {
                        Say.SpeakText("Error report accepted, entering reporting.");
                    }
                    V_Modem.SpeakWav(Say.GetMemoryStream());
                    Say.CloseWavBuffer();
                }
            }
            else
            {
                // Nothing queued: the callee hears one line and the buffer is closed.
                Say.SpeakText("There are no new alarms or alerts.");
                V_Modem.SpeakWav(Say.GetMemoryStream());
                Say.CloseWavBuffer();
            }
        }

        /// <summary>
        /// Top of the menu tree, used by inbound, outbound and test calls. Each round clears DTMF,
        /// speaks the menu with SpeakWavStopAny, waits for a key and dispatches on the exact DTMF
        /// string. It ends when the call goes idle for 30 seconds, a dial tone or busy signal is
        /// heard, or a submenu clears CurrentCallValid.
        /// </summary>
        private void MainMenuIVR()
        {
            Trace.Trace = "Main Menu";

            // Starting the timer at entry gives the caller 30 seconds from now for a first choice.
            MainCallTimer = DateTime.Now;
            CallLength = DateTime.Now - MainCallTimer;
            CurrentCallValid = true;
            while (CurrentCallValid)
            {
            
                // Cleared every round, so a * chosen in a submenu brings the caller back here and
                // no further.
                GoToHome = false;

                if (abort)
                {
                    return;
                }
                Thread.Sleep(5);
                Application.DoEvents();

                // Keys pressed before the menu starts are dropped, so only keys pressed during or
                // after the prompt are dispatched.
                V_Modem.CallInfo.Clear_DTMF();

                Say.OpenWavBuffer();
                lock (WavFileLock)
                {
                    Say.SpeakText("Main menu.  For pond information, press 1, Phone Connect snooze, 2, Pond control, 3," +
                        "Pond name list, 4, New alarms and alerts, 5.  To repeat this menu, 6.  Selection can be made at any time.");
                }
                V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
                Say.CloseWavBuffer();

                // Dial tone or busy means the far end has hung up, and the call is ended at once
                // rather than after the 30-second idle limit.
                while (V_Modem.CallInfo.DTMF.Length == 0)
                {
                    CallLength = DateTime.Now - MainCallTimer;
                    if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                    {
                        CurrentCallValid = false;
                        return;
                    }
                    Thread.Sleep(5);
                    Application.DoEvents();
                }

                // The whole DTMF string must match, so two keys pressed before the check, such as
                // "12", fall to the default case and are spoken as invalid.
                switch (V_Modem.CallInfo.DTMF)
                {
                    case "1":
                        MenuPondInformation();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    case "2":
                        MenuIVRSnooze();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    case "3":
                        MainControlEntry();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    case "4":
                        MenuPondListing();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    case "5":
                        MenuHearNewAA();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    // 6 restarts the round, which clears DTMF and replays the menu.
                    case "6":
                        MainCallTimer = DateTime.Now;
                        continue;
                    // An unknown entry plays "Invalid Entry" and starts the round again with a
                    // reset timer.
                    default:
                        MainCallTimer = DateTime.Now;
                        Say.OpenWavBuffer();
                        lock (WavFileLock)
                        {
                            Say.SpeakText("Invalid Entry");
                        }
                        V_Modem.SpeakWav(Say.GetMemoryStream());
                        Say.CloseWavBuffer();
                        continue;
                    case "":
                        break;
                }
                // A submenu that took more than 30 seconds since its last timer reset, or left a
                // dial tone or busy signal, ends the call here.
                CallLength = DateTime.Now - MainCallTimer;
                if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                {
                    CurrentCallValid = false;
                }
                
            }
        }

        /// <summary>
        /// Pond status by phone code. The caller keys digits and #; a second # (for example "7##")
        /// also reads that pond's current alarms, 99# reads every active pond, and * returns to the
        /// main menu. A code with no enabled pond, or digits that do not parse, raises an exception
        /// whose text is spoken before the prompt repeats.
        /// </summary>
        private void MenuPondInformation()
        {
            Trace.Trace = "MenuPondInformation";

            bool GetExistingAA = false;
            int Selection = -1;

            V_Modem.CallInfo.Clear_DTMF();

            while (CurrentCallValid)
            {
                Say.OpenWavBuffer();
                lock (WavFileLock)
                {
                    Say.SpeakText("Select pond followed by pound.");
                    Say.SpeakText("Use an additional pound key press to hear existing alarms and alerts.");
                    Say.SpeakText("99 pound for all ponds oxygen info.");
                    Say.SpeakText("Main Menu, Star.");
                }
                V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
                Say.CloseWavBuffer();

                // Waits for # or *; the idle, dial-tone and busy checks end the whole call.
                while (!V_Modem.CallInfo.DTMF.Contains("#") && !V_Modem.CallInfo.DTMF.Contains("*"))
                {
                    CallLength = DateTime.Now - MainCallTimer;
                    if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                    {
                        CurrentCallValid = false;
                        return;
                    }
                    Thread.Sleep(5);
                    Application.DoEvents();
                }
                // Any * wins, even after digits were keyed.
                if (V_Modem.CallInfo.DTMF.Contains("*"))
                {
                    return;
                }
                // The 750 ms pause lets a second # arrive before the ## test below.
                Thread.Sleep(750);

                if (V_Modem.CallInfo.DTMF.Contains("##"))
                {
                    GetExistingAA = true;
                }
                else
                {
                    GetExistingAA = false;
                }
                
                Selection = -1;
                // Every # is removed before parsing, so "7##" and "7#" both give 7, while "#"
                // alone gives an empty string that Convert.ToInt32 rejects.
                string MenuDTMF = V_Modem.CallInfo.DTMF.Replace("#", "");
                try
                {
                    int PondID = Convert.ToInt32(MenuDTMF);

                    // 99 is taken before the pond search, so a pond whose phone code is 99 is
                    // never selected here.
                    if (PondID == 99)
                    {
                        V_Modem.CallInfo.Clear_DTMF();
                        SayAll();
                        V_Modem.CallInfo.Clear_DTMF();
                        MainCallTimer = DateTime.Now;
                        continue;
                    }
                    // The first enabled pond among the 50 slots with a matching phone code wins;
                    // each slot is read under its own Datalock.
                    for (int slot = 0; slot < 50; slot++)
                    {
                        lock (MP.Datalock[slot])
                        {
                            if (MP.PondConfig.Pond[slot].TelephoneCode == PondID && MP.PondConfig.Pond[slot].Enabled)
                            {
                                Selection = slot;
                                break;
                            }
                        }
                    }
                    if (Selection != -1)
                    {
                        V_Modem.CallInfo.Clear_DTMF();
                        SayOne(Selection, true);

                        // GetExistingAAMessage is called with sayname false, since SayOne has just
                        // spoken the pond's name.
                        if (GetExistingAA)
                        {
                            Say.OpenWavBuffer();
                            Say.ClearSpeakString();
                            if (!GetExistingAAMessage(Selection))
                            {
                                Say.SpeakText("No Existing alarms or alerts.");
                            }
                            else
                            {
                                Say.SpeakCurrentString();
                            }
                            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
                            Say.CloseWavBuffer();
                        }
                    }
                    else
                    {
                        // Thrown only to reach the catch below, which speaks the exception text
                        // and asks again.
                        throw new Exception("No Matching Numbers");
                    }

                    MainCallTimer = DateTime.Now;
                }
                catch (Exception err)
                {
                    // Parsing errors and a missing pond end up here; the timer is reset and DTMF
                    // cleared so the next prompt starts clean.
                    Say.OpenWavBuffer();
                    lock (WavFileLock)
                    {
                        Say.SpeakText(err.ToString());
                    }
                    V_Modem.SpeakWav(Say.GetMemoryStream());
                    Say.CloseWavBuffer();
                    MainCallTimer = DateTime.Now;
                    V_Modem.CallInfo.Clear_DTMF();
                }
            }
        }

        /// <summary>
        /// Lets a known caller snooze their own outbound calls. The keyed value (in hours) must be
        /// 0 to 14; 0 switches the single snooze off, and any other value snoozes from now for that
        /// many hours. The caller is found by matching the call's caller ID against CIDList, so a
        /// call whose ID matches no contact hears "does not match" and goes back to the main menu.
        /// </summary>
        private void MenuIVRSnooze()
        {
            Trace.Trace = "MenuIVRSnooze";

            int minutes = -1;

            V_Modem.CallInfo.Clear_DTMF();

            while (CurrentCallValid)
            {
                Say.OpenWavBuffer();
                lock (WavFileLock)
                {
                    Say.SpeakText("Enter hours followed by pound.");
                    Say.SpeakText("Main Menu, Star.");
                }
                V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
                Say.CloseWavBuffer();


                // Waits for # or * within the idle limit; * returns to the main menu.
                while (!V_Modem.CallInfo.DTMF.Contains("#") && !V_Modem.CallInfo.DTMF.Contains("*"))
                {
                    CallLength = DateTime.Now - MainCallTimer;
                    if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                    {
                        CurrentCallValid = false;
                        return;
                    }
                    Thread.Sleep(5);
                    Application.DoEvents();
                }
                if (V_Modem.CallInfo.DTMF.Contains("*"))
                {
                    return;
                }

                // Reset before parsing so a failed parse never uses a value from an earlier try.
                minutes = -1;

                string MenuDTMF = V_Modem.CallInfo.DTMF.Replace("#", "");
                MainCallTimer = DateTime.Now;
                try
                {
                    minutes = Convert.ToInt32(MenuDTMF);
                    // Example: "3#" parses to 3 and sets a snooze from now to three hours later,
                    // spoken as "3 hours"; "15#" or a value that does not parse goes to the catch.
                    if (minutes < 15 && minutes > -1)
                    {
                        // 5 is an out-of-range marker: any value above 3 after the search means no
                        // contact matched.
                        int Manager = 5; // no match
                        lock (AwConfig.IVR.ThreadLock)
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                if (AwConfig.IVR.CIDList[i] != "")
                                {
                                    if (V_Modem.CallInfo.CallerID == AwConfig.IVR.CIDList[i])
                                    {
                                        Manager = i;
                                        break;
                                    }
                                }
                            }
                        }
                        // Sentinel caller IDs are not in CIDList, so a Sentinel manager always
                        // lands here.
                        if (Manager > 3)
                        {
                            MP.PrintSnoozeStatus("No matching ID");
                            Say.OpenWavBuffer();
                            lock (WavFileLock)
                            {
                                Say.SpeakText("Caller I D does not match.");
                            }
                            V_Modem.SpeakWav(Say.GetMemoryStream());
                            Say.CloseWavBuffer();

                            V_Modem.CallInfo.Clear_DTMF();
                            break;
                        }

                        string Name = "";
                        lock (AwConfig.IVR.ThreadLock)
                        {
                            Name = AwConfig.IVR.NickName[Manager];
                            // Start and end are always written; with 0 the snooze is switched off
                            // and its end equals its start.
                            if (minutes == 0)
                            {
                                AwConfig.IVR.SingleSnooze[Manager].Enabled = false;
                            }
                            else
                            {
                                AwConfig.IVR.SingleSnooze[Manager].Enabled = true;
                            }
                            AwConfig.IVR.SingleSnooze[Manager].StartSnooze = DateTime.Now;
                            // AddHours places the end that many hours after now; SnoozeIsOn later
                            // switches it off once this time passes.
                            AwConfig.IVR.SingleSnooze[Manager].EndSnooze = AwConfig.IVR.SingleSnooze[Manager].StartSnooze.AddHours(minutes);
                        }
                        if (minutes > 0)
                        {
                            MP.PrintSnoozeStatus("Phone Connect calls disabled for " + Name);
                        }

                        Say.OpenWavBuffer();
                        lock (WavFileLock)
                        {
                            string SpeakMessage = "Phone Connect snoozed for " + minutes.ToString();
                            if (minutes == 1)
                            {
                                SpeakMessage += " hour.";
                            }
                            else
                            {
                                SpeakMessage += " hours.";
                            }
                            Say.SpeakText(SpeakMessage);
                        }
                        V_Modem.SpeakWav(Say.GetMemoryStream());
                        Say.CloseWavBuffer();

                        V_Modem.CallInfo.Clear_DTMF();
                        MainCallTimer = DateTime.Now;
                        // Leaving the loop after a successful snooze returns the caller to the
                        // main menu.
                        break;
                    }
                    else
                    {
                        // Thrown only to reach the catch, which says "Unrecognized command" and
                        // prompts again.
                        throw new Exception("Invalid hour request for snooze");
                    }
                }
                catch (Exception)
                {
                    Say.OpenWavBuffer();
                    lock (WavFileLock)
                    {
                        Say.SpeakText("Unrecognized command.");
                    }
                    V_Modem.SpeakWav(Say.GetMemoryStream());
                    Say.CloseWavBuffer();
                    MainCallTimer = DateTime.Now;
                    V_Modem.CallInfo.Clear_DTMF();
                }
            }
        }

        /// <summary>
        /// Reads the name and phone code of every enabled pond in slot order, built into one buffer
        /// so a single key press cancels the rest.
        /// </summary>
        private void MenuPondListing()
        {
            Trace.Trace = "MenuPondListing";

            V_Modem.CallInfo.Clear_DTMF();

            Say.OpenWavBuffer();

            // The WAV lock is held around the whole list, with each pond's Datalock taken inside
            // it while its name and code are read.
            lock (WavFileLock)
            {
                Say.SpeakText("Press any key to cancel.");
                for (int i = 0; i < 50; i++)
                {
                    lock (MP.Datalock[i])
                    {
                        if (MP.PondConfig.Pond[i].Enabled)
                        {
                            Say.SpeakText(MP.PondConfig.Pond[i].Name + " Phone I D " + MP.PondConfig.Pond[i].TelephoneCode.ToString() + ".");
                        }
                    }
                }
            }

            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
            Say.CloseWavBuffer();
        }

        /// <summary>
        /// Option 5 offers the same queued-alarm report and acceptance an inbound caller hears on
        /// pick-up.
        /// </summary>
        private void MenuHearNewAA()
        {
            Trace.Trace = "MenuHearNewAA";

            V_Modem.CallInfo.Clear_DTMF();

            Say.OpenWavBuffer();
            TestForQueued();
            Say.CloseWavBuffer();

        }

        /// <summary>
        /// Picks a pond by phone code for the control menus, then runs MainControlChoice for it.
        /// Returning from MainControlChoice repeats the pond prompt, which is how a submenu's 7*
        /// leads back here. A * from any level (GoToHome) or the end of the call exits to the main
        /// menu.
        /// </summary>
        private void MainControlEntry()
        {
            Trace.Trace = "MainControlEntry";

            // Cleared at entry and on every round, so a 7* from a submenu takes effect only once.
            GoToPondSelect = false;

            int Selection = -1;

            V_Modem.CallInfo.Clear_DTMF();

            while (CurrentCallValid)
            {
                V_Modem.CallInfo.Clear_DTMF();
                GoToPondSelect = false;

                Say.OpenWavBuffer();
                lock (WavFileLock)
                {
                    Say.SpeakText("Select pond followed by pound.");
                    Say.SpeakText("Main Menu, Star.");
                }
                V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
                Say.CloseWavBuffer();

                while (!V_Modem.CallInfo.DTMF.Contains("#") && !V_Modem.CallInfo.DTMF.Contains("*"))
                {
                    CallLength = DateTime.Now - MainCallTimer;
                    if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                    {
                        CurrentCallValid = false;
                        return;
                    }
                    Thread.Sleep(5);
                    Application.DoEvents();
                }

                if (V_Modem.CallInfo.DTMF.Contains("*"))
                {
                    return;
                }
                Selection = -1;
                // # is stripped and the rest parsed as the phone code; unlike the information menu
                // there is no 99 shortcut here.
                string MenuDTMF = V_Modem.CallInfo.DTMF.Replace("#", "");
                try
                {
                    int PondID = Convert.ToInt32(MenuDTMF);

                    for (int slot = 0; slot < 50; slot++)
                    {
                        lock (MP.Datalock[slot])
                        {
                            if (MP.PondConfig.Pond[slot].TelephoneCode == PondID && MP.PondConfig.Pond[slot].Enabled)
                            {
                                Selection = slot;
                                break;
                            }
                        }
                    }
                    if (Selection != -1)
                    {
                        V_Modem.CallInfo.Clear_DTMF();
                        MainCallTimer = DateTime.Now;
                        // MainControlChoice returns for 9 (previous), 7* from a submenu, *, or the
                        // end of the call; only the last two leave this loop.
                        MainControlChoice(Selection);
                        if(GoToHome || !CurrentCallValid)
                        {
                            break;
                        }
                    }
                    else
                    {
                        throw new Exception("No Matching Numbers");
                    }
                }
                catch (Exception err)
                {
                    Say.OpenWavBuffer();
                    lock (WavFileLock)
                    {
                        Say.SpeakText(err.ToString());
                    }
                    V_Modem.SpeakWav(Say.GetMemoryStream());
                    Say.CloseWavBuffer();
                    MainCallTimer = DateTime.Now;
                    V_Modem.CallInfo.Clear_DTMF();
                }
            }
        }

        /// <summary>
        /// Control menu for one pond. The slot is stored in CurrentSelection, which every control
        /// submenu and MenuValidateWriteTimer use as their target pond. A 650 ms pause after the
        /// first key lets further keys arrive before the exact-string switch, so stray extra keys
        /// give "Invalid Entry".
        /// </summary>
        private void MainControlChoice(int slot)
        {
            Trace.Trace = "MainControlChoice";
            // Must be set before any submenu runs, since they index pond data and address writes
            // with it.
            CurrentSelection = slot;

            MainCallTimer = DateTime.Now;
            CallLength = DateTime.Now - MainCallTimer;
            while (CurrentCallValid)
            {
                if (abort)
                {
                    return;
                }
                Thread.Sleep(5);
                Application.DoEvents();

                V_Modem.CallInfo.Clear_DTMF();

                Say.OpenWavBuffer();
                lock (WavFileLock)
                {
                    lock (MP.Datalock[slot])
                    {
                        if (MP.PondConfig.Pond[slot].Enabled)
                        {
                            Say.SpeakText(MP.PondConfig.Pond[slot].Name + ".");
                        }
                    }
                    Say.SpeakText("For timers, press 1, Maintenance mode, 2, Seine mode, 3," +
                        "Clear alarms and alerts, 4,Reset Buoy breakers, 5, Reset Aerator breakers, 6, Previous menu, 9, Home menu, star.");
                    Say.SpeakText("Main Menu, Star.");
                }
                V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
                Say.CloseWavBuffer();

                while (V_Modem.CallInfo.DTMF.Length == 0)
                {
                    CallLength = DateTime.Now - MainCallTimer;
                    if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                    {
                        CurrentCallValid = false;
                        return;
                    }
                    Thread.Sleep(5);
                    Application.DoEvents();
                }
                Thread.Sleep(650);

                switch (V_Modem.CallInfo.DTMF)
                {
                    case "1":
                        MenuTimerControl();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    case "2":
                        MenuMaintenanceMode();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    case "3":
                        MenuSeineMode();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    case "4":
                        MenuClearAA();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    case "5":
                        MenuResetBuoys();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    case "6":
                        MenuResetAerators();
                        MainCallTimer = DateTime.Now;
                        V_Modem.CallInfo.Clear_DTMF();
                        break;
                    // 9 returns to pond selection without setting a flag.
                    case "9":
                        MainCallTimer = DateTime.Now;
                        return;
                    // * sets GoToHome, so MainControlEntry also exits and the caller lands in the
                    // main menu.
                    case "*":
                        MainCallTimer = DateTime.Now;
                        GoToHome = true;
                        return;
                    // An unknown entry is spoken as invalid and the menu repeats.
                    default:
                        MainCallTimer = DateTime.Now;
                        Say.OpenWavBuffer();
                        lock (WavFileLock)
                        {
                            Say.SpeakText("Invalid Entry");
                        }
                        V_Modem.SpeakWav(Say.GetMemoryStream());
                        Say.CloseWavBuffer();
                        continue;
                    case "":
                        break;
                }

                // A submenu's * (GoToHome), its 7* (GoToPondSelect) or the end of the call stops
                // this menu.
                if(GoToHome || !CurrentCallValid || GoToPondSelect)
                {
                    break;
                }

                CallLength = DateTime.Now - MainCallTimer;

                if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                {
                    CurrentCallValid = false;
                }

            }
        }

        /// <summary>
        /// Set by * in a control submenu and tested by MainControlChoice and MainControlEntry to
        /// unwind to the main menu; MainMenuIVR clears it each round.
        /// </summary>
        private bool GoToHome = false;
        /// <summary>
        /// Set by 7* in the maintenance and seine menus so MainControlChoice returns and
        /// MainControlEntry asks for a pond again.
        /// </summary>
        private bool GoToPondSelect = false;
        /// <summary>
        /// Pond slot chosen in MainControlEntry; -1 until a pond has been selected.
        /// </summary>
        private int CurrentSelection = -1;

        /// <summary>
        /// Sets timer 1 on the selected pond by phone: the caller keys hours, #, aerator digits, #.
        /// The entry is parsed, confirmed through MenuValidateWriteTimer, and the loop repeats
        /// after an invalid entry or when the caller asks to re-enter. 9* returns to the control
        /// menu and any other * to the main menu.
        /// </summary>
        private void MenuTimerControl()
        {
            Trace.Trace = "MenuTimerControl";

            while (true)
            {
                // The idle timer restarts at each prompt, so every attempt gets a full 30 seconds.
                MainCallTimer = DateTime.Now;
                V_Modem.CallInfo.Clear_DTMF();
                Say.OpenWavBuffer();
                lock (WavFileLock)
                {
                    Say.SpeakText("Enter hours followed by pound, then aerator numbers followed by pound.");
                    Say.SpeakText("Previous menu, 9 star.");
                    Say.SpeakText("Main Menu, Star.");
                }
                V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
                Say.CloseWavBuffer();

                // Waits for the second #; each poll recounts # over the whole DTMF string.
                int PoundCount = 0;
                while (PoundCount < 2)
                {
                    PoundCount = 0;
                    for (int i = 0; i < V_Modem.CallInfo.DTMF.Length; i++)
                    {
                        if (V_Modem.CallInfo.DTMF[i] == '#')
                        {
                            PoundCount++;
                        }
                    }
                    // 9* is checked first, so only a * without a 9 before it means home.
                    if (V_Modem.CallInfo.DTMF.Contains("9*"))
                    {
                        return;
                    }
                    else if (V_Modem.CallInfo.DTMF.Contains("*") && !V_Modem.CallInfo.DTMF.Contains("9*"))
                    {
                        GoToHome = true;
                        return;
                    }
                    CallLength = DateTime.Now - MainCallTimer;
                    if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                    {
                        CurrentCallValid = false;
                        return;
                    }
                    Thread.Sleep(5);
                    Application.DoEvents();
                }

                MainCallTimer = DateTime.Now;

                // Room for 12 aerators, but the digit check below admits only the first six.
                int Hours = 0;
                bool[] Aerators = new bool[12];
                bool AnyAeratorsSelected = false;
                for (int i = 0; i < 12; i++)
                {
                    Aerators[i] = false;
                }

                try
                {
                    // Split on #. For example "2#135#" gives "2", "135" and "" (three parts), and
                    // "0##" gives "0", "", "".
                    string[] Time_Aerators = V_Modem.CallInfo.DTMF.Split(new char[] { '#' });
                    if (Time_Aerators.Length < 3)
                    {
                        Hours = Convert.ToInt32(Time_Aerators[0]);
                        if (Hours != 0) //device access method can handle this
                        {
                            throw new Exception("Not two # to split selection");
                        }
                    }
                    else
                    {
                        // Hours 0 skips aerator parsing, and MenuValidateWriteTimer then disables
                        // timer 1.
                        Hours = Convert.ToInt32(Time_Aerators[0]);
                        if (Hours != 0) //device access method can handle this
                        {
                            for (int i = 0; i < Time_Aerators[1].Length; i++) // for 01# selection condition
                            {
                                // Convert.ToInt32 on a char gives its character code, so
                                // subtracting 49 maps '1'..'6' to 0..5. Example: "135" selects
                                // indexes 0, 2 and 4.
                                int AeratorNo = Convert.ToInt32(Time_Aerators[1][i]);
                                AeratorNo -= 49;  // 1 -> 0 ......
                                // '0' becomes -1 and '7' to '9' become 6 to 8, so both are
                                // rejected.
                                if (AeratorNo < 0 || AeratorNo > 5)
                                {
                                    throw new Exception("Aerator selection invalid");
                                }
                                Aerators[AeratorNo] = true;
                                AnyAeratorsSelected = true;
                            }
                            if (!AnyAeratorsSelected) //device access method can handle this for zero hours
                            {
                                throw new Exception("No aerators selected");
                            }
                            // The hours range is checked after the aerator digits, so an entry
                            // like "25#1#" fails here and gets the same "Invalid Entry" prompt.
                            if (Hours < 0 || Hours > 23)
                            {
                                throw new Exception("Hours out of range");
                            }
                        }
                    }

                    // False means the caller pressed 3 to re-enter; true means written, cancelled
                    // or timed out, and the menu returns.
                    if (!MenuValidateWriteTimer(Hours, Aerators))
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                catch
                {
                    // Any parse or range error is spoken as "Invalid Entry" and the loop prompts
                    // again.
                    Say.OpenWavBuffer();
                    lock (WavFileLock)
                    {
                        Say.SpeakText("Invalid Entry");
                    }
                    V_Modem.SpeakWav(Say.GetMemoryStream());
                    Say.CloseWavBuffer();
                }
            }
        }

        /// <summary>
        /// Reads back the request and waits for a key: 3 returns false (re-enter), 1 writes the
        /// timer, and any other key or a timeout returns true (leave). A timeout also clears
        /// CurrentCallValid. The write is a read-modify-write of the pond's Timers block, and a
        /// failed read or write goes through MenuRetryCancel.
        /// </summary>
        private bool MenuValidateWriteTimer(int Hours, bool[] Aerators)
        {
            V_Modem.CallInfo.Clear_DTMF();
            Say.OpenWavBuffer();
            lock (WavFileLock)
            {
                StringBuilder _sb = new StringBuilder();
                _sb.Append("Timer 1 set to run for " + Hours.ToString() + " ");
                if (Hours == 1)
                {
                    _sb.Append("Hour ");
                }
                else
                {
                    _sb.Append("Hours ");
                }
                // Aerator names are listed only for a non-zero run, and only for selected aerators
                // of an enabled pond.
                if (Hours > 0)
                {
                    _sb.Append("Using ");
                    lock (MP.Datalock[CurrentSelection])
                    {
                        for (int i = 0; i < 12; i++)
                        {
                            if (MP.PondConfig.Pond[CurrentSelection].Enabled && Aerators[i])
                            {
                                _sb.Append(MP.PondConfig.Pond[CurrentSelection].get_AeratorName(i) + ", ");
                            }
                        }
                    }
                }
                _sb.Append(". To continue press 1, to re enter, press 3, or press any other key to cancel.");
                Say.SpeakText(_sb.ToString());
            }
            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
            Say.CloseWavBuffer();

            // The idle check uses MainCallTimer, which MenuTimerControl reset after the entry was
            // keyed.
            while (V_Modem.CallInfo.DTMF.Length == 0)
            {
                CallLength = DateTime.Now - MainCallTimer;
                if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                {
                    CurrentCallValid = false;
                    return true;
                }
                Thread.Sleep(5);
                Application.DoEvents();
            }
            MainCallTimer = DateTime.Now;

            // 3 is tested first, so a string holding both 3 and 1 means re-enter.
            if (V_Modem.CallInfo.DTMF.Contains("3"))
            {
                return false;
            }
            else if (V_Modem.CallInfo.DTMF.Contains("1"))
            {
                while (true)
                {
                    // The current Timers block is read first so that fields other than timer 1 are
                    // written back unchanged.
                    Wireless.WriteInfo W = MP.CommsProcess.Read26x0<ZALNENO.Timers>(CurrentSelection, 0, 0);
                    ZALNENO.Timers timer;
                    if (W.Result)
                    {
                        timer = (ZALNENO.Timers)W.data;
                    }
                    else
                    {
                        // A read failure asks whether to retry; retry reads again, and anything
                        // else leaves without writing.
                        if (MenuRetryCancel())
                        {
                            continue;
                        }
                        else
                        {
                            return true;
                        }
                    }

                    if (Hours == 0)  // timer one runs zero hours when disabled
                    {
                        timer.Timer[0].Enabled = false;
                    }
                    else
                    {

                        // Start and end are minutes since midnight and wrap past midnight.
                        // Example: at 22:30 the start is 1350; 3 hours makes 1530, which is 1440
                        // or more, so the end becomes 90 (01:30). Hours are at most 23, so one
                        // subtraction is enough.
                        int temp_start = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
                        int temp_end = temp_start + (Hours * 60);
                        if (temp_end >= 1440)
                        {
                            temp_end -= 1440;
                        }

                        timer.Timer[0].Enabled = true;
                        // Started is cleared along with the new window.
                        timer.Timer[0].Started = false;
                        timer.Timer[0].Time[0].StartMinute = (short)temp_start;
                        timer.Timer[0].Time[0].EndMinute = (short)temp_end;

                        //6 aerator board has some bit mismatch, so must use individual method
                        for (int i = 0; i < 12; i++)
                        {
                            timer.Single1(i, Aerators[i]);
                        }
                    }

                    // The whole block is written back; a write failure asks whether to retry, and
                    // a retry reads the block again before writing.
                    W = MP.CommsProcess.Write26x0<ZALNENO.Timers>(CurrentSelection, timer);
                    if (!W.Result)
                    {
                        if (MenuRetryCancel())
                        {
                            continue;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    break; // success
                }

                // Success is spoken and the method returns true, so the caller leaves the timer
                // menu.
                V_Modem.CallInfo.Clear_DTMF();
                Say.OpenWavBuffer();
                lock (WavFileLock)
                {
                    Say.SpeakText("Transmission successfull.");
                }
                V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
                Say.CloseWavBuffer();

                MainCallTimer = DateTime.Now;
                return true;
            }
            else
            {
                // A key other than 1 or 3 cancels without writing.
                return true;
            }
        }

        /// <summary>
        /// Switches the selected pond's service mode: 1 sends the mode frame with value 1, 3 sends
        /// it with value 0, each retried through MenuRetryCancel. * goes home, 7* back to pond
        /// selection, and 9* or any other key to the control menu. The spoken state comes from the
        /// last pond data.
        /// </summary>
        private void MenuMaintenanceMode()
        {
            Trace.Trace = "MenuMaintenanceMode";

            V_Modem.CallInfo.Clear_DTMF();
            Say.OpenWavBuffer();
            lock (WavFileLock)
            {
                lock (MP.Datalock[CurrentSelection])
                {
                    // The prompt names only the key that changes the current state, but both 1 and
                    // 3 are accepted whatever the state.
                    if (MP.My_info.Pond[CurrentSelection].Maintenance)
                    {
                        Say.SpeakText("Service mode on.  To turn off press 3. ");
                    }
                    else
                    {
                        Say.SpeakText("Service mode off.  To turn on press 1. ");
                    }
                    Say.SpeakText("Pond selection menu 7 star. Previous menu, 9 star. Main Menu, Star.");
                }
            }
            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
            Say.CloseWavBuffer();

            MainCallTimer = DateTime.Now;
            // The idle timer was reset just above, so the caller has 30 seconds from the end of
            // the prompt.
            while (V_Modem.CallInfo.DTMF.Length == 0)
            {
                CallLength = DateTime.Now - MainCallTimer;
                if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                {
                    CurrentCallValid = false;
                    return;
                }

                Thread.Sleep(5);
                Application.DoEvents();
            }
            MainCallTimer = DateTime.Now;

            // The whole DTMF string must match, so a two-key choice such as 7* is recognised only
            // when both keys are present at this point.
            switch (V_Modem.CallInfo.DTMF)
            {
                case "1":
                    while (true)
                    {
                        // Each retry builds a new frame and writes it again; success speaks a
                        // confirmation and returns.
                        Wireless.setMode SM = new Wireless.setMode(0x4d, 1);  // m
                        if (MP.CommsProcess.Write26x0<Wireless.setMode>(CurrentSelection, SM).Result)
                        {
                            Say.OpenWavBuffer();
                            Say.SpeakText("Transmission successfull.");
                            V_Modem.SpeakWav(Say.GetMemoryStream());
                            Say.CloseWavBuffer();

                            MainCallTimer = DateTime.Now;
                            V_Modem.CallInfo.Clear_DTMF();
                            return;
                        }
                        // MenuRetryCancel returns false on anything but 3 or on timeout, ending
                        // the retries.
                        if (!MenuRetryCancel())
                        {
                            return;
                        }
                    }

                case "3":
                    while (true)
                    {
                        Wireless.setMode SM = new Wireless.setMode(0x4d, 0);
                        if (MP.CommsProcess.Write26x0<Wireless.setMode>(CurrentSelection, SM).Result)
                        {
                            Say.OpenWavBuffer();
                            Say.SpeakText("Transmission successfull.");
                            V_Modem.SpeakWav(Say.GetMemoryStream());
                            Say.CloseWavBuffer();

                            MainCallTimer = DateTime.Now;
                            V_Modem.CallInfo.Clear_DTMF();
                            return;
                        }
                        if (!MenuRetryCancel())
                        {
                            return;
                        }
                    }

                // Home: MainControlChoice sees GoToHome and unwinds to the main menu.
                case "*":
                    V_Modem.CallInfo.Clear_DTMF();
                    MainCallTimer = DateTime.Now;
                    GoToHome = true;
                    return;
                // Back to pond selection through GoToPondSelect.
                case "7*":
                    V_Modem.CallInfo.Clear_DTMF();
                    MainCallTimer = DateTime.Now;
                    GoToPondSelect = true;
                    return;
                // 9* and any unknown entry return to the control menu without a flag.
                case "9*":
                    MainCallTimer = DateTime.Now;
                    return;
                case "":
                    return;
                default:
                    MainCallTimer = DateTime.Now;
                    return;
            }
        }

        /// <summary>
        /// Switches the selected pond's seine mode. It refuses while service mode is on, since that
        /// must be turned off first, and then returns without waiting for a key. Otherwise keys
        /// work as in the maintenance menu, sending the seine frame with value 1 or 0.
        /// </summary>
        private void MenuSeineMode()
        {
            Trace.Trace = "MenuSeineMode";
            bool badentry = false;

            V_Modem.CallInfo.Clear_DTMF();
            Say.OpenWavBuffer();
            lock (WavFileLock)
            {
                lock (MP.Datalock[CurrentSelection])
                {
                    // badentry skips the key wait below, so the caller is sent straight back to
                    // the control menu.
                    if (MP.My_info.Pond[CurrentSelection].Maintenance)
                    {
                        Say.SpeakText("Service mode on, and must be disabled first.");
                        badentry = true;
                    }
                    else
                    {
                        if (MP.My_info.Pond[CurrentSelection].Seine_Mode)
                        {
                            Say.SpeakText("Seine mode on, to turn off press 3");
                        }
                        else
                        {
                            Say.SpeakText("Seine mode off, to turn on press 1");
                        }
                        Say.SpeakText("Pond selection menu 7 star. Previous menu, 9 star. Main Menu, Star.");
                    }
                }
            }
            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
            Say.CloseWavBuffer();

            MainCallTimer = DateTime.Now;
            if (badentry)
            {
                return;
            }
            while (V_Modem.CallInfo.DTMF.Length == 0)
            {
                CallLength = DateTime.Now - MainCallTimer;
                if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                {
                    CurrentCallValid = false;
                    return;
                }

                Thread.Sleep(5);
                Application.DoEvents();
            }
            // The 750 ms pause lets a second key arrive, so 7* and 9* can match as whole strings.
            Thread.Sleep(750);
            MainCallTimer = DateTime.Now;

            switch (V_Modem.CallInfo.DTMF)
            {
                case "1":
                    while (true)
                    {
                        // Retried through MenuRetryCancel like the maintenance frame.
                        Wireless.setMode Seine = new Wireless.setMode(0x53, 1);
                        if (MP.CommsProcess.Write26x0<Wireless.setMode>(CurrentSelection, Seine).Result)
                        {

                            Say.OpenWavBuffer();
                            Say.SpeakText("Transmission successfull.");
                            V_Modem.SpeakWav(Say.GetMemoryStream());
                            Say.CloseWavBuffer();

                            MainCallTimer = DateTime.Now;
                            V_Modem.CallInfo.Clear_DTMF();
                            return;
                        }
                        if (!MenuRetryCancel())
                        {
                            return;
                        }
                    }

                case "3":
                    while (true)
                    {
                        Wireless.setMode Seine = new Wireless.setMode(0x53, 0);
                        if (MP.CommsProcess.Write26x0<Wireless.setMode>(CurrentSelection, Seine).Result)
                        {
                            Say.OpenWavBuffer();
                            Say.SpeakText("Transmission successfull.");
                            V_Modem.SpeakWav(Say.GetMemoryStream());
                            Say.CloseWavBuffer();

                            MainCallTimer = DateTime.Now;
                            V_Modem.CallInfo.Clear_DTMF();
                            return;
                        }
                        if (!MenuRetryCancel())
                        {
                            return;
                        }
                    }

                case "*":
                    V_Modem.CallInfo.Clear_DTMF();
                    MainCallTimer = DateTime.Now;
                    GoToHome = true;
                    return;
                case "7*":
                    V_Modem.CallInfo.Clear_DTMF();
                    MainCallTimer = DateTime.Now;
                    GoToPondSelect = true;
                    return;
                case "9*":
                    MainCallTimer = DateTime.Now;
                    return;
                case "":
                    return;
                default:
                    MainCallTimer = DateTime.Now;
                    return;
            }
        }

        /// <summary>
        /// Clears every alarm and alert on the selected pond by writing all-zero ALARMS and ALERTS
        /// blocks. When the pond reports none, it says so and returns without waiting for a key.
        /// </summary>
        private void MenuClearAA()
        {
            Trace.Trace = "MenuClearAA";

            bool endcall = false;

            V_Modem.CallInfo.Clear_DTMF();
            Say.OpenWavBuffer();
            lock (WavFileLock)
            {
                Say.SpeakText("Clear alarms and alerts.");
                lock (MP.Datalock[CurrentSelection])
                {
                    // AlarmAlertExists comes from the pond data held locally, not from a fresh
                    // read.
                    if (!MP.My_info.Pond[CurrentSelection].AL_Values.AlarmAlertExists)
                    {
                        Say.SpeakText("No Existing alarms or alerts.");
                        endcall = true;
                    }
                    else
                    {
                        Say.SpeakText("To clear press 1.  Previous menu, 9 star. Main Menu, Star.");
                    }
                }
                
            }
            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
            Say.CloseWavBuffer();

            MainCallTimer = DateTime.Now;
            if (endcall)
            {
                return;
            }
            while (V_Modem.CallInfo.DTMF.Length == 0)
            {
                CallLength = DateTime.Now - MainCallTimer;
                if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                {
                    CurrentCallValid = false;
                    return;
                }

                Thread.Sleep(5);
                Application.DoEvents();
            }
            Thread.Sleep(750);
            MainCallTimer = DateTime.Now;

            switch (V_Modem.CallInfo.DTMF)
            {
                case "1":
                    while (true)
                    {
                        // New zeroed blocks are built on every retry; the clear counts as done
                        // only when both writes succeed, and a retry writes both again.
                        ZALNENO.ALARMS a = new ZALNENO.ALARMS();
                        ZALNENO.ALERTS l = new ZALNENO.ALERTS();
                        a.Allbits = 0;
                        l.Allbits = 0;

                        Wireless.WriteInfo W = MP.CommsProcess.Write26x0<ZALNENO.ALARMS>(CurrentSelection, a);
                        Wireless.WriteInfo W1 = MP.CommsProcess.Write26x0<ZALNENO.ALERTS>(CurrentSelection, l);

                        if (W.Result && W1.Result)
                        {
                            Say.OpenWavBuffer();
                            Say.SpeakText("Transmission successfull.");
                            V_Modem.SpeakWav(Say.GetMemoryStream());
                            Say.CloseWavBuffer();

                            MainCallTimer = DateTime.Now;
                            V_Modem.CallInfo.Clear_DTMF();

                            return;
                        }
                        if (!MenuRetryCancel())
                        {
                            return;
                        }
                    }

                case "*":
                    V_Modem.CallInfo.Clear_DTMF();
                    MainCallTimer = DateTime.Now;
                    GoToHome = true;
                    return;
                case "9*":
                    MainCallTimer = DateTime.Now;
                    return;
                case "":
                    return;
                default:
                    MainCallTimer = DateTime.Now;
                    return;
            }
        }

        /// <summary>
        /// Resets the calibration and test pump breakers on the buoys of the selected pond. It is
        /// offered only when one of the six pump bit ranges (two bits each) is set, and otherwise
        /// says that nothing needs a reset.
        /// </summary>
        private void MenuResetBuoys()
        {
            Trace.Trace = "MenuClearAA";

            bool endcall = false;

            V_Modem.CallInfo.Clear_DTMF();
            Say.OpenWavBuffer();
            lock (WavFileLock)
            {
                Say.SpeakText("Reset Buoy breakers.");

                lock (MP.Datalock[CurrentSelection])
                {
                    // Each BitRange call tests two consecutive bits starting at the named bit's
                    // location, one per buoy.
                    if (MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.CalLowAmp), 2) ||
                        MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.CalHighAmp), 2) ||
                        MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.CalOverLoad), 2) ||
                        MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.TestLowAmp), 2) ||
                        MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.TestHighAmp), 2) ||
                        MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.TestOverLoad), 2))
                    {
                        Say.SpeakText("To clear press 1.  Previous menu, 9 star. Main Menu, Star.");
                    }
                    else
                    {
                        Say.SpeakText("No breakers reset.");
                        endcall = true;
                    }
                }
            }
            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
            Say.CloseWavBuffer();

            MainCallTimer = DateTime.Now;
            if (endcall)
            {
                return;
            }
            while (V_Modem.CallInfo.DTMF.Length == 0)
            {
                CallLength = DateTime.Now - MainCallTimer;
                if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                {
                    CurrentCallValid = false;
                    return;
                }

                Thread.Sleep(5);
                Application.DoEvents();
            }
            Thread.Sleep(750);
            MainCallTimer = DateTime.Now;

            switch (V_Modem.CallInfo.DTMF)
            {
                case "1":
                    while (true)
                    {
                        // Read-modify-write of the Breaker block: only the buoy pump flags are
                        // cleared and the rest is written back as read. A failed read leaves
                        // W.Result false and goes to the retry prompt.
                        Wireless.WriteInfo W = MP.CommsProcess.Read26x0<ZALNENO.Breaker>(CurrentSelection, 0, 0);
                        if (W.Result)
                        {
                            ZALNENO.Breaker B = (ZALNENO.Breaker)W.data;
                            // Both buoys' calibration and test pumps get Low, Mid and High
                            // cleared.
                            for (int i = 0; i < 2; i++)
                            {
                                B.BuoyCalPump[i].Low = false;
                                B.BuoyCalPump[i].Mid = false;
                                B.BuoyCalPump[i].High = false;
                                B.BuoyTestPump[i].Low = false;
                                B.BuoyTestPump[i].Mid = false;
                                B.BuoyTestPump[i].High = false;
                            }

                            W = MP.CommsProcess.Write26x0<ZALNENO.Breaker>(CurrentSelection, B);
                        }
                        // W holds the write result after a good read, or the read result after a
                        // failed one, so one test covers both.
                        if (W.Result)
                        {
                            Say.OpenWavBuffer();
                            Say.SpeakText("Transmission successfull.");
                            V_Modem.SpeakWav(Say.GetMemoryStream());
                            Say.CloseWavBuffer();

                            MainCallTimer = DateTime.Now;
                            V_Modem.CallInfo.Clear_DTMF();

                            return;
                        }
                        if (!MenuRetryCancel())
                        {
                            return;
                        }
                    }

                case "*":
                    V_Modem.CallInfo.Clear_DTMF();
                    MainCallTimer = DateTime.Now;
                    GoToHome = true;
                    return;
                case "9*":
                    MainCallTimer = DateTime.Now;
                    return;
                case "":
                    return;
                default:
                    MainCallTimer = DateTime.Now;
                    return;
            }
        }

        /// <summary>
        /// Resets aerator breakers on the selected pond, offered only when a 12-bit range for low
        /// amps, overload, high amps or sensor error is set; the write clears all four flags for
        /// all 12 aerators.
        /// </summary>
        private void MenuResetAerators()
        {
            Trace.Trace = "MenuResetAerators";

            bool endcall = false;

            V_Modem.CallInfo.Clear_DTMF();
            Say.OpenWavBuffer();
            lock (WavFileLock)
            {
                Say.SpeakText("Reset aerators.");

                lock (MP.Datalock[CurrentSelection])
                {
                    // Each BitRange covers one bit per aerator, 12 in all, starting at that name's
                    // location.
                    if (MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.LowAmp), 12) ||
                        MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.OverLoad), 12) ||
                        MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.HighAmp), 12) ||
                        MP.My_info.Pond[CurrentSelection].AL_Values.BitRange(MP.My_info.BitInfo.Loc(ZALNENO.Names.SensorError), 12))
                    {
                        Say.SpeakText("To clear press 1.  Previous menu, 9 star. Main Menu, Star.");
                    }
                    else
                    {
                        Say.SpeakText("No breakers reset.");
                        endcall = true;
                    }
                }
            }
            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
            Say.CloseWavBuffer();

            MainCallTimer = DateTime.Now;
            if (endcall)
            {
                return;
            }
            while (V_Modem.CallInfo.DTMF.Length == 0)
            {
                CallLength = DateTime.Now - MainCallTimer;
                if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                {
                    CurrentCallValid = false;
                    return;
                }

                Thread.Sleep(5);
                Application.DoEvents();
            }
            Thread.Sleep(750);
            MainCallTimer = DateTime.Now;

            switch (V_Modem.CallInfo.DTMF)
            {
                case "1":
                    while (true)
                    {
                        Wireless.WriteInfo W = MP.CommsProcess.Read26x0<ZALNENO.Breaker>(CurrentSelection, 0, 0);
                        if (W.Result)
                        {
                            ZALNENO.Breaker B = (ZALNENO.Breaker)W.data;
                            // All 12 aerator entries are cleared, whichever ones tripped.
                            for (int i = 0; i < 12; i++)
                            {
                                B.Aerator[i].Low = false;
                                B.Aerator[i].Mid = false;
                                B.Aerator[i].High = false;
                                B.Aerator[i].Sensor = false;
                            }
                            W = MP.CommsProcess.Write26x0<ZALNENO.Breaker>(CurrentSelection, B);
                        }
                        if (W.Result)
                        {
                            Say.OpenWavBuffer();
                            Say.SpeakText("Transmission successfull.");
                            V_Modem.SpeakWav(Say.GetMemoryStream());
                            Say.CloseWavBuffer();

                            MainCallTimer = DateTime.Now;
                            V_Modem.CallInfo.Clear_DTMF();

                            return;
                        }
                        if (!MenuRetryCancel())
                        {
                            return;
                        }
                    }

                case "*":
                    V_Modem.CallInfo.Clear_DTMF();
                    MainCallTimer = DateTime.Now;
                    GoToHome = true;
                    return;
                case "9*":
                    MainCallTimer = DateTime.Now;
                    return;
                case "":
                    return;
                default:
                    MainCallTimer = DateTime.Now;
                    return;
            }
        }

        /// <summary>
        /// Asks whether to retry a failed write: true only when 3 is pressed. Any other key, or
        /// silence past the idle limit, returns false, and silence also ends the call.
        /// MainCallTimer is not reset here, so the 30 seconds count from the last reset before the
        /// failed write.
        /// </summary>
        private bool MenuRetryCancel()
        {
            V_Modem.CallInfo.Clear_DTMF();

            Say.OpenWavBuffer();
            lock (WavFileLock)
            {
                Say.SpeakText("Transmission failed. Press 3 to retry. Main Menu, Star.");
            }
            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
            Say.CloseWavBuffer();

            // DTMF was cleared at the start, so only a key pressed for this prompt is read.
            while (V_Modem.CallInfo.DTMF.Length == 0)
            {
                CallLength = DateTime.Now - MainCallTimer;
                if (CallLength.TotalSeconds > 30 || V_Modem.CallInfo.DialTone || V_Modem.CallInfo.BusySignal)
                {
                    CurrentCallValid = false;
                    return false;
                }
                Thread.Sleep(5);
                Application.DoEvents();
            }

            // A string with 3 anywhere in it counts as retry.
            if (V_Modem.CallInfo.DTMF.Contains("3"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region Say
        private void SayName(int slot)
        {
            Trace.Trace = "Say Name";

            Say.SpeakText(MP.PondConfig.Pond[slot].Name);
        }

        /// <summary>
        /// Builds and plays the status of one pond. The first matching state wins: a communication
        /// error gives the last poll time and oxygen, an uncertain oxygen bit gives the last good
        /// reading, and service mode is stated alone. Otherwise power, seine and buoy states come
        /// first, then readings. LongMessage adds temperatures and the state of the first six
        /// enabled aerators.
        /// </summary>
        private void SayOne(int slot, bool LongMessage)
        {    
            Trace.Trace = "Say One";

            Say.ClearSpeakString();

            bool c;

            // The unit setting is read before the pond lock is taken, so the two locks are never
            // held together.
            lock (AwConfig.View.ThreadLock)
            {
                c = AwConfig.View.Celsius;
            }

            Say.OpenWavBuffer();
            lock (MP.Datalock[slot])
            {
                Say.AddString(MP.PondConfig.Pond[slot].Name + " ,");
                // The communication-error message reports the stored first oxygen value with the
                // time of the last returned poll.
                if (MP.My_info.Pond[slot].CommunicationError)
                {
                    Say.AddString("No polls returned. The last returned poll was on ");
                    Say.AddString(MP.My_info.Pond[slot].LastPoll.ToString());
                    Say.AddString(" , with oxygen at ");
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_DO(0), 1) + ", ");
                }
                else if (MP.My_info.Pond[slot].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.AWTypeProblem)))
                {
                    Say.AddString("Current oxygen value uncertain.  The last known good reading was on ");
                    Say.AddString(MP.My_info.Pond[slot].Maint_Time.ToString());
                    Say.AddString(" , with oxygen at ");
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_DO(0), 1) + ", ");
                }
                else if (MP.My_info.Pond[slot].Maintenance)
                {
                    Say.AddString("In service mode. ");
                }
                else
                {
                    // These flags are added one after another, so a pond can report several of
                    // them before its readings.
                    if (!MP.My_info.Pond[slot].Power)
                    {
                        Say.AddString("Line power off, ");
                    }
                    if (MP.My_info.Pond[slot].Seine_Mode)
                    {
                        Say.AddString("In seine mode, ");
                    }
                    if (MP.My_info.Pond[slot].Buoy1IsOff)
                    {
                        Say.AddString("Buoy 1 is off, ");
                    }
                    if (MP.My_info.Pond[slot].Buoy2IsOff)
                    {
                        Say.AddString("Buoy 2 is off, ");
                    }

                    // With a second buoy both oxygen readings are spoken, each under its buoy
                    // name, with temperatures in long form.
                    if (MP.PondConfig.Pond[slot].UseBuoy2)
                    {
                        Say.AddString(MP.PondConfig.Pond[slot].Buoy1 + " oxygen ");
                        Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_DO(0), 1) + ", ");
                        if (LongMessage)
                        {
                            Say.AddString("Temp ");
                            // Temperatures are spoken as stored when the Celsius view is set,
                            // otherwise converted through VoiceCommands.Fahrenheit.
                            if (c)
                            {
                                Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_Temp(0), 1));
                            }
                            else
                            {
                                Say.AddString(VoiceCommands.IntToDecimalString(VoiceCommands.Fahrenheit(MP.My_info.Pond[slot].get_Temp(0)), 1));
                            }
                            Say.AddString(", ");
                        }
                        Say.AddString(MP.PondConfig.Pond[slot].Buoy2 + " oxygen ");
                        Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_DO(1), 1) + ", ");
                        if (LongMessage)
                        {
                            Say.AddString("Temp ");
                            if (c)
                            {
                                Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_Temp(1), 1));
                            }
                            else
                            {
                                Say.AddString(VoiceCommands.IntToDecimalString(VoiceCommands.Fahrenheit(MP.My_info.Pond[slot].get_Temp(1)), 1));
                            }
                            Say.AddString(", ");
                        }
                    }
                    else
                    if (MP.PondConfig.Pond[slot].CO2)
                    {
                        // For a CO2 pond the second channel of get_DO is spoken as the CO2 value,
                        // and it has no temperature of its own.
                        Say.AddString(" oxygen ");
                        Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_DO(0), 1) + ", ");
                        if (LongMessage)
                        {
                            Say.AddString("Temp ");
                            if (c)
                            {
                                Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_Temp(0), 1));
                            }
                            else
                            {
                                Say.AddString(VoiceCommands.IntToDecimalString(VoiceCommands.Fahrenheit(MP.My_info.Pond[slot].get_Temp(0)), 1));
                            }
                            Say.AddString(", ");
                        }
                        Say.AddString("C O 2 ");
                        Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_DO(1), 1) + ", ");
                    }
                    else
                    {
                        Say.AddString(" oxygen ");
                        Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_DO(0), 1) + ", ");
                        if (LongMessage)
                        {
                            Say.AddString("Temp ");
                            if (c)
                            {
                                Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[slot].get_Temp(0), 1));
                            }
                            else
                            {
                                Say.AddString(VoiceCommands.IntToDecimalString(VoiceCommands.Fahrenheit(MP.My_info.Pond[slot].get_Temp(0)), 1));
                            }
                            Say.AddString(", ");
                        }
                    }

                    // Aerator details only in the long form; disabled aerators are skipped.
                    if (LongMessage)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            if (MP.PondConfig.Pond[slot].get_EnabledAerators(i))
                            {
                                Say.AddString(MP.PondConfig.Pond[slot].get_AeratorName(i) + " ");
                                // Indicator codes 0 to 4 each add a phrase; any other code leaves
                                // only the aerator name.
                                switch ((int)MP.My_info.Pond[slot].Indicators(i))
                                {
                                    case 0:
                                        Say.AddString("Off ,");
                                        break;
                                    case 1:
                                        Say.AddString("On, ");
                                        // The amp value is divided by 10 before it is spoken.
                                        Say.AddString((MP.My_info.Pond[slot].AeratorAmps(i) / 10).ToString());
                                        Say.AddString(" Amps,");
                                        break;
                                    case 2:
                                        Say.AddString("On, ");
                                        Say.AddString((MP.My_info.Pond[slot].AeratorAmps(i) / 10).ToString());
                                        Say.AddString(" high amps,");
                                        break;
                                    case 3:
                                        Say.AddString(" reset, ");
                                        break;
                                    case 4:
                                        Say.AddString(" on hand, ");
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            // The built text becomes speech, plays with SpeakWavStopAny and the buffer is closed,
            // so each pond is a separate playback.
            Say.SpeakCurrentString();
            V_Modem.SpeakWavStopAny(Say.GetMemoryStream());
            Say.CloseWavBuffer();

        }

        /// <summary>
        /// Plays the short status of every enabled, in-service pond in slot order. It stops after
        /// the pond being spoken when any key has been pressed, so a caller can cut the list short.
        /// </summary>
        private void SayAll()
        {

            bool MarkedToSay = false;
            // The pond's lock is held only to read the flags and is released before SayOne, which
            // takes it again.
            for (int i = 0; i < 50; i++)
            {
                lock (MP.Datalock[i])
                {
                    if (MP.PondConfig.Pond[i].Enabled && MP.PondConfig.Pond[i].InService)
                    {
                        MarkedToSay = true;
                    }
                    else
                    {
                        MarkedToSay = false;
                    }
                }
                if (MarkedToSay)
                {
                    SayOne(i, false);
                }
                // Checked after each pond, so the pond being spoken finishes before the list
                // stops.
                if (V_Modem.CallInfo.DTMF.Length > 0)
                {
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// Test call from the form to CallList[TestLocation], reporting each stage through IVRTest
        /// so the form can show progress. The answer wait is limited to 20 on LastOutBoundRingTime,
        /// and voice mail is assumed above 2.2 seconds of voice. An answered test plays a fixed
        /// message and then enters the main menu.
        /// </summary>
        private void SendTest()
        {
            Trace.Trace = "Send Test";

            string PhoneNumber;

            bool VoiceDetect = false;
            lock (AwConfig.IVR.ThreadLock)
            {
                // The number and voice-detect flag are copied under the config lock; an empty
                // number returns to Idle without dialling.
                PhoneNumber = AwConfig.IVR.CallList[TestLocation];
                VoiceDetect = AwConfig.IVR.VoiceDetect;
            }

            if (PhoneNumber == "")
            {
                IVRCommand(Commands.Idle);
                return;
            }

            // Each stage overwrites ivrtest, so the form sees only the latest one.
            IVRTest(Commands.Calling);

            V_Modem.CallInfo.ResetAll();
            if (!V_Modem.Call(PhoneNumber, VoiceDetect))
            {
                IVRTest(Commands.NoAnswer);
                V_Modem.HangUp();
                IVRCommand(Commands.Idle);
                return;
            }

            if (abort)
            {
                return;
            }

            V_Modem.CallInfo.ClearOutGoingRings();

            // Same answer wait as SendMessage without a ring-count limit; Ringing is reported once
            // a ring has been counted.
            while (V_Modem.CallInfo.LastOutBoundRingTime < 20 && !V_Modem.CallInfo.DTMF.Contains("*") && V_Modem.CallInfo.DTMF.Length < 1 && !V_Modem.CallInfo.VoiceDetected)
            {
                if (V_Modem.CallInfo.OutGoingRings > 0)
                {
                    IVRTest(Commands.Ringing);
                }
                Application.DoEvents();
                if (abort)
                {
                    return;
                }
                if (!VoiceDetect)
                {
                    Say.OpenWavBuffer2();
                    Say.SpeakText2("Press any key to hear message from AerWare");
                    V_Modem.SpeakWavStopAny(Say.GetMemoryStream2());
                    Say.CloseWavBuffer2();
                }
            }

            // No ring and no key means the call never reached the far end, and it is reported as
            // NoAnswer.
            if (V_Modem.CallInfo.OutGoingRings == 0 && V_Modem.CallInfo.DTMF.Length == 0)
            {
                IVRTest(Commands.NoAnswer);
                V_Modem.HangUp();
                IVRCommand(Commands.Idle);
                return;
            }

            // Voice longer than 2.2 seconds is reported as voice mail and the call ends.
            if (V_Modem.CallInfo.VoiceTime > 2.2)
            {
                IVRTest(Commands.VoiceMail);
                V_Modem.HangUp();
                IVRCommand(Commands.Idle);
                return;
            }

            if (!VoiceDetect)
            {
                if (V_Modem.CallInfo.DTMF.Length == 0)
                {
                    V_Modem.HangUp();
                    MP.PrintStatus("No key entry detected, ending call");
                    MP.AppendWindow("No key entry detected, ending call");
                    IVRCommand(Commands.Idle);
                    return;
                }
            }

            V_Modem.CallInfo.Clear_DTMF();

            IVRTest(Commands.Answered);

            // The test message is played through the modem's own buffer
            // (OpenWavBuffer/SpeakBuffer), unlike the alarm reports that pass a stream from Say.
            V_Modem.OpenWavBuffer();

            Say.OpenWavBuffer();
            Say.SpeakText("This is a test message from AerWare Oxygen.");
            if (abort)
            {
                return;
            }
            V_Modem.SpeakBuffer();

            Say.CloseWavBuffer();

            // After the message the tester can try the menus as a real callee would.
            MainMenuIVR();

            IVRTest(Commands.Talking);
            V_Modem.CloseWavBuffer();
            V_Modem.HangUp();
            IVRTest(Commands.HungUp);
            V_Modem.ResetModem();
            IVRCommand(Commands.Idle);
        }

        /// <summary>
        /// Opens the port and initialises the modem once. Afterwards it returns true at once until
        /// IsInitialized is cleared. Each failure leaves a Commands code for the form and returns
        /// false, so MainLoop does no call work on that pass.
        /// </summary>
        private bool Init()
        {
            if (!IsInitialized)
            {
                // UnrecognizedModem is final until MainLoop's once-a-minute switch to TryPort.
                if (IVRCommand() == IVR.Commands.UnrecognizedModem)
                {
                    return false;
                }
                // With no port set, the 2 s pause keeps the 100 ms outer loop from repeating the
                // attempt on every pass.
                if (PortName == "")
                {
                    IVRCommand(Commands.UnableToOpenPort);
                    Trace.Trace = "No Port Set" + PortName;
                    Thread.Sleep(2000);
                    return false;
                }

                Trace.Trace = "Open Port Attempt " + PortName;
                // A failed open has the same 2 s pause and stays uninitialised, so it is tried
                // again on the next pass.
                if (!V_Modem.OpenPort(PortName))
                {
                    IVRCommand(Commands.UnableToOpenPort);
                    Thread.Sleep(2000);
                    return false;
                }

                // A modem that opens but does not answer initialisation is marked
                // UnrecognizedModem and a message is added on the form.
                if (!V_Modem.InitModem())
                {
                    IVRCommand(IVR.Commands.UnrecognizedModem);
                    MP.AppendMessage("Modem problem", "Unable to communicate with modem", " ", true);
                    return false;
                }
                // The speech codec must match the detected modem, so Say takes it from the modem
                // set before any audio is made.
                Say.CodecType = V_Modem.CurrentModemSets.VTX_Codec;
                IsInitialized = true;
                IVRCommand(Commands.Idle);
                // After success the state is Idle and the thread waits one second before any call
                // work.
                Thread.Sleep(1000);
                return true;
            }
            else
            {
                return true;
            }

        }
                
        /// <summary>
        /// Rebuilds AlBits and the speech text for every alarm or alert due for a phone report:
        /// power and radio messages first, then each pond bit that is set, not yet acknowledged and
        /// enabled for phone. Returns true when anything was queued. For outgoing calls, bits less
        /// than 10 seconds old are held back until a due bit is found.
        /// </summary>
        private bool QueueMessage(bool OutgoingCall)
        {
            Say.ClearSpeakString();
            Trace.Trace = "QueueMessage";
            // Any old pair list is released before a new one is made, so each call to this method
            // starts from an empty queue.
            if (AlBits != null)
            {
                AlBits.Dispose();
            }
            AlBits = new MemoryStream();
            // Temporary holding list of (pond, bit) pairs too new to report yet.
            MemoryStream AlBitsCallDelay = new MemoryStream();

            // Delay handling is active only for outgoing calls and stops after the first bit that
            // is old enough.
            bool TrySayingDelayed = OutgoingCall; // try delayed alarms only on outgoing

            // Refreshes the power and radio flags; its result is not used here.
            Power_Radio_StatusCheck();
            if (PowerMessageCheck())
            {
                RadioProblemCheck();
            }
            else
            {
                RadioProblemCheck();
            }
            // Ponds are scanned in slot order 0 to 49, and bits in bit order within each pond,
            // which is the order the alarms are spoken.
            for (int i = 0; i < 50; i++)
            {
                bool FirstToSay = true;
                lock (MP.Datalock[i])
                {
                    // The per-bit scan runs only for ponds whose alarms or alerts are not all
                    // acknowledged.
                    if (!MP.My_info.CheckAllAlarmOK(i) || !MP.My_info.CheckAllAlertOK(i))
                    {
                        for (int j = 0; j < ZALNENO.DispInfo.ABits; j++)
                        {
                            
                            // A bit counts when it is set in AL_Values and its AL_OK
                            // acknowledgement is clear.
                            if (MP.My_info.Pond[i].AL_Values.get_Bit(j) && !MP.My_info.Pond[i].AL_OK.get_Bit(j))
                            {
                                // Bits not enabled for phone are never queued; the else branch
                                // below marks them as sent instead.
                                if (AwConfig.Alarm.GetAlarmEnables(j,AwConfig.Alarm.PositionType.Phone))
                                {
                                    TimeSpan TSelapsed = DateTime.Now - MP.My_info.Pond[i].AL_Time(j);

                                    // Example: pond 2 bit 5 became active 4 s ago, so it is held
                                    // back. If pond 4 bit 9, active for 60 s, is found later, the
                                    // held (2, 5) is flushed first and then (4, 9) follows, so
                                    // both are reported. If only held bits are found, nothing is
                                    // queued from them and, unless a power or radio pair is
                                    // present, no call is made until a later pass.
                                    if ((OutgoingCall && TSelapsed.TotalSeconds < 10) && TrySayingDelayed)
                                    {
                                        Console.WriteLine("Min call period not met {0} < {1}", TSelapsed.TotalSeconds, 10);
                                        MP.PrintStatus("Call delayed");
                                        MP.AppendWindow("Call delayed");
                                        AlBitsCallDelay.WriteByte((byte)i);
                                        AlBitsCallDelay.WriteByte((byte)j);
                                    }
                                    else
                                    {
                                        // The first bit old enough stops the holding and triggers
                                        // a single flush of everything held so far.
                                        if (TrySayingDelayed) // did not go into queue delay loop
                                        {
                                            TrySayingDelayed = false;
                                            Console.WriteLine("Inserting bypassed alerts");

                                            // Held pairs go in ahead of the current bit, in the
                                            // order they were found.
                                            if (AlBitsCallDelay.Length > 0) //stuff delayed in, but maintain priority
                                            {
                                                byte[] badge = AlBitsCallDelay.ToArray();
                                                for (int b = 0; b < AlBitsCallDelay.Length; b += 2)
                                                {
                                                    byte index1 = badge[b];
                                                    byte index2 = badge[b + 1];

                                                    AlBits.WriteByte(index1);
                                                    AlBits.WriteByte(index2);
                                                    // The pond name is spoken for the first held pair
                                                    // and whenever the pond changes from the pair before
                                                    // it.
                                                    AddAL_MessageVoice(index1, index2, b == 0 || badge[b - 2] != index1);
                                                    // Left false when the last flushed pair belongs to
                                                    // the current pond, since its name has just been
                                                    // spoken.
                                                    FirstToSay = index1 != i;
                                                     
                                                }    
                                            }    
                                        }

                                        // The pair is recorded in AlBits before its text is added,
                                        // keeping the pair list and the spoken report in step.
                                        AlBits.WriteByte((byte)i);
                                        AlBits.WriteByte((byte)j);
                                        AddAL_MessageVoice(i, j, FirstToSay);
                                        if (FirstToSay)
                                        {
                                            FirstToSay = false;
                                        }
                                    }
                                }
                                else
                                {
                                    //do not send unless enabled
                                    MP.My_info.Pond[i].AL_IVRSent.set_Bit(j, true);
                                }
                            }
                        }
                    }
                }
                // One millisecond yield per pond, so a full scan of 50 ponds takes at least about
                // 50 ms.
                Thread.Sleep(1);
            }
            // Held pairs not flushed are dropped; they are found again on the next scan once they
            // are older.
            AlBitsCallDelay.Dispose();
            // SpeakCurrentString turns the text built with AddString into speech in the open
            // buffer; the result is true exactly when a pair or marker was queued.
            if (AlBits.Length > 0)
            {
                Say.SpeakCurrentString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sentinel version of QueueMessage for one manager: bits set in AL_Set and not yet marked
        /// in SentinelIVR are queued when enabled for this manager. There is no 10 s delay, and the
        /// only marker is the radio pair.
        /// </summary>
        private bool QueueSentinelMessage(int Manager)
        {
            lock (AwConfig.Sentinel.ThreadLock)
            {
                if (!AwConfig.Sentinel.IVREnabled[Manager])
                {
                    return false;
                }
            }

            // Speech text and pair list start empty for each manager.
            Say.ClearSpeakString();
            Trace.Trace = "QueueSentinelMessage";
            if (AlBits != null)
            {
                AlBits.Dispose();
            }
            AlBits = new MemoryStream();

            // Adds the radio-offline pair and text first when enabled for this manager and not yet
            // sent.
            RadioProblemCheckSentinel(Manager);

            for (int i = 0; i < 50; i++)
            {
                bool FirstToSay = true;
                lock (MP.Datalock[i])
                {
                    // CheckAllIvrOK decides which ponds are scanned bit by bit.
                    if (!MP.My_info.CheckAllIvrOK(i))
                    {
                        for (int j = 0; j < ZALNENO.DispInfo.ABits; j++)
                        {
                            // Sentinel uses AL_Set and SentinelIVR, separate from the AL_Values
                            // and AL_OK pair used by the normal calls, so the two report paths
                            // acknowledge independently.
                            if (MP.My_info.Pond[i].AL_Set.get_Bit(j) && !MP.My_info.Pond[i].SentinelIVR.get_Bit(j))
                            {
                                lock (AwConfig.Sentinel.ThreadLock)
                                {
                                    // Queued for this manager only when enabled for this manager.
                                    if (AwConfig.Sentinel.GetAlarmEnables(j, Manager))
                                    {
                                        AlBits.WriteByte((byte)i);
                                        AlBits.WriteByte((byte)j);
                                        AddAL_MessageVoice(i, j, FirstToSay);
                                        if (FirstToSay)
                                        {
                                            FirstToSay = false;
                                        }
                                    }
                                    // A bit enabled for neither manager is marked sent so it is
                                    // not checked again; a bit enabled only for the other manager
                                    // stays pending for that manager.
                                    if (!AwConfig.Sentinel.GetAlarmEnables(j, 0) && !AwConfig.Sentinel.GetAlarmEnables(j, 1))
                                    {
                                        MP.My_info.Pond[i].SentinelIVR.set_Bit(j, true);
                                    }
                                }
                            }
                        }
                    }
                }
                Thread.Sleep(1);
            }
            if (AlBits.Length > 0)
            {
                Say.SpeakCurrentString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Speaks every currently set AL_Values bit of one pond, acknowledged or not, without
        /// changing anything. It returns false when none is set so the caller can say there are
        /// none.
        /// </summary>
        private bool GetExistingAAMessage(int pond)
        {
            Trace.Trace = "GetExistingAAMessage";
            bool FoundSomething = false;
            // Kept false so the pond name, already spoken by SayOne, is not repeated.
            bool FirstToSay = false;
            lock (MP.Datalock[pond])
            {
                for (int j = 0; j < ZALNENO.DispInfo.ABits; j++)
                {
                    if (MP.My_info.Pond[pond].AL_Values.get_Bit(j))
                    {
                        AddAL_MessageVoice(pond, j, FirstToSay);
                        FoundSomething = true;
                    }
                }
            }
            return FoundSomething;
        }

        /// <summary>
        /// Adds the spoken text for one alarm or alert bit. BitInfo maps the bit to its Names entry
        /// and to an offset that picks the aerator or buoy name and reading. Unknown names speak a
        /// firmware-mismatch line with the raw bit number. Every entry ends with " . ", so entries
        /// are spoken as separate sentences.
        /// </summary>
        private void AddAL_MessageVoice(int pond, int Bit, bool sayname)
        {
            if (sayname)
            {
                Say.AddString(MP.PondConfig.Pond[pond].Name + ", ");
            }

            // number is the bit's offset within its group, for example which aerator or buoy the
            // bit belongs to.
            ZALNENO.Names name = MP.My_info.BitInfo.PositionName(Bit);
            int number = MP.My_info.BitInfo.OffsetOfBit(Bit);
            switch (name)
            {
                case ZALNENO.Names.HighAmp:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(number));
                    Say.AddString(" Over amp reset, ");
                    // The amp reading is added only when VdataRx is set for the pond; the message
                    // is spoken without it otherwise.
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString(Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(number), 1) + " amps, ");
                    }
                    break;
                case ZALNENO.Names.LowAmp:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(number));
                    Say.AddString(" Low amp reset, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString(Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(number), 1) + " amps, ");
                    }
                    break;
                case ZALNENO.Names.OverLoad:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(number));
                    Say.AddString(" High amps, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString(Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(number), 1) + " amps, ");
                    }
                    break;
                case ZALNENO.Names.SensorError:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(number));
                    Say.AddString(" amp sensor, ");
                    break;
                case ZALNENO.Names.BarometerOutRange:
                    Say.AddString(" Barometer out of range, ");
                    break;
                case ZALNENO.Names.BatteryProblem:
                    Say.AddString(" Failing battery, ");
                    break;
                case ZALNENO.Names.CalLowVoltageProblem:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Low calibration voltage");
                    break;
                case ZALNENO.Names.CalVoltageStabilityProblem:
                    Say.AddString(" Probe voltage unstabled during calibration, C 1, ");
                    break;
                case ZALNENO.Names.CalTemperatureStabilityProblem:
                    Say.AddString(" Probe temp unstabled during calibration, C 2, ");
                    break;
                case ZALNENO.Names.ADCResponseProblem:
                    Say.AddString(" Probe voltage low during calibration, C 3, ");
                    break;
                case ZALNENO.Names.Any_Cable_Error:
                    Say.AddString(" Cable error, C A B L, ");
                    break;
                case ZALNENO.Names.CalProbeSignalProblem:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Probe signal alert, ");
                    break;
                case ZALNENO.Names.BromineProblem:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Low Bromine, ");
                    break;
                case ZALNENO.Names.CalTemperatureSignalProblem:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Temp signal alert, ");
                    break;
                case ZALNENO.Names.CalOverLoad:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Calibration pump over amp reset, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString(Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].CalBlowAmps(number), 2) + " amps, ");
                    }
                    break;
                case ZALNENO.Names.CalLowAmp:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Calibration pump low amp reset, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString(Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].CalBlowAmps(number), 2) + " amps, ");
                    }
                    break;
                case ZALNENO.Names.CalHighAmp:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Calibration pump high amps, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString(Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].CalBlowAmps(number), 2) + " amps, ");
                    }
                    break;
                case ZALNENO.Names.ClockProblem:
                    Say.AddString(" System clock error, ");
                    break;
                case ZALNENO.Names.ClockOutOfSync:
                    Say.AddString(" Clock out of sync, ");
                    break;
                case ZALNENO.Names.CO2Problem:
                    Say.AddString(" C O 2 probe error, ");
                    break;
                case ZALNENO.Names.CommunicationError:
                    Say.AddString(" No polls returned, ");
                    break;
                case ZALNENO.Names.DigitalInProblem:
                    Say.AddString(" Digital input error, ");
                    break;
                case ZALNENO.Names.EPUVoltageError:
                    Say.AddString(" Probe voltage outside normal, E 1,");
                    break;
                case ZALNENO.Names.EPUTemperatureError:
                    Say.AddString(" Temperature outside of 0 to 50 celsius, E 2, ");
                    break;
                case ZALNENO.Names.EPUTemperaturePointError:
                    Say.AddString(" Temperature outside defined ranged, E 3, ");
                    break;
                case ZALNENO.Names.EPUADCError:
                    Say.AddString(" A D C unresponsive, E 4, ");
                    break;
                case ZALNENO.Names.EPURegulatedCalPump:
                    Say.AddString(" Calibration pump current, E R C P, ");
                    break;
                case ZALNENO.Names.EPURegulatedSamplePump:
                    Say.AddString(" Sample pump current out of tolerance, E R S P, ");
                    break;
                case ZALNENO.Names.Generator:
                    Say.AddString(" Generator is in operation, ");
                    break;
                case ZALNENO.Names.IntermediatelyLow:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Intermediate low D O, ");
                    // The current reading of the buoy named by the bit's offset is spoken with the
                    // alarm.
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].get_DO(number), 1));
                    break;
                case ZALNENO.Names.TooLow:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Low D O, ");
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].get_DO(number), 1));
                    break;
                case ZALNENO.Names.SevereDO_Alarm:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Critical Low D O, ");
                    // Critical low speaks the value stored when the alarm fired rather than the
                    // current reading.
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].LastDoAlarmValue(number), 1));
                    break;
                case ZALNENO.Names.Maintenance:
                    Say.AddString(" Service mode warning, ");
                    break;
                case ZALNENO.Names.CommunicationError_Alert:
                    Say.AddString(" No polls returned, ");
                    break;
                case ZALNENO.Names.LinePower:
                    Say.AddString(" Line power off, ");
                    break;
                case ZALNENO.Names.Power_SupplyProblem:
                    Say.AddString(" Power Supply low voltage, ");
                    break;
                case ZALNENO.Names.Prior24Comparison:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Prior 24 comparison, ");
                    break;
                case ZALNENO.Names.Probe_Out_of_Range:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Probe out of range, ");
                    break;
                case ZALNENO.Names.ProbeInstabilityProblem:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Unstable probe, ");
                    break;
                case ZALNENO.Names.RapidTrendDown:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Rapid D O trend, ");
                    break;
                case ZALNENO.Names.Probe_Unresponsive:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Probe unresponsive, ");
                    break;
                case ZALNENO.Names.CalChange_Excessive:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Cal change is excessive, ");
                    break;
                case ZALNENO.Names.HighAmp_Alert:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(number));
                    Say.AddString(" Amperage is above set point, ");
                    break;
                case ZALNENO.Names.LowAmp_Alert:
                    Say.AddString(MP.PondConfig.Pond[pond].get_AeratorName(number));
                    Say.AddString(" Amperage is below set point, ");
                    break;
                // Pond-level oxygen alerts always read the first buoy's value.
                case ZALNENO.Names.OxygenLow_Alert:
                    Say.AddString(" Intermediate low D O, ");
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].get_DO(0), 1));
                    break;
                case ZALNENO.Names.Seriously_Low_Oxygen:
                    Say.AddString(" Low D O, ");
                    Say.AddString(VoiceCommands.IntToDecimalString(MP.My_info.Pond[pond].get_DO(0), 1));
                    break;
                case ZALNENO.Names.AWTypeProblem:
                    Say.AddString(" Unknown oxygen value due to firmware or service, ");
                    break;
                case ZALNENO.Names.OnHand:
                    Say.AddString(" Aerator on hand, ");
                    break;
                case ZALNENO.Names.Seine_Mode:
                    // Example: Seine_Time 2.7 hours ago gives "enabled for 2 Hours", since the
                    // cast truncates; under a quarter hour only "enabled" is spoken.
                    double hours = (DateTime.Now - MP.My_info.Pond[pond].Seine_Time).TotalHours;
                    string temp = "";
                    if (hours < .25) //under 15 minutes, say enabled
                    {
                        temp=" Seine mode enabled";
                    }
                    else
                    {
                        temp=" Seine mode enabled for " + ((int)hours).ToString() + " Hours, ";
                    }
                    Say.AddString(temp);
                    break;
                case ZALNENO.Names.Temperature_Out_of_Range:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Temperature out of range, ");
                    break;
                case ZALNENO.Names.TestOverLoad:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Test pump over amp reset, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString(Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].TestBlowAmps(number), 2) + " amps, ");
                    }
                    break;
                case ZALNENO.Names.TestLowAmp:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Test pump low amps reset, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString(Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].TestBlowAmps(number), 2) + " amps, ");
                    }
                    break;
                case ZALNENO.Names.TestHighAmp:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Test pump high amps, ");
                    if (MP.My_info.Pond[pond].VdataRx)
                    {
                        Say.AddString(Logging.PondXmlFilter.NumToString(MP.My_info.Pond[pond].TestBlowAmps(number), 2) + " amps, ");
                    }
                    break;
                case ZALNENO.Names.UnlinkedSlave:
                    Say.AddString(" Unlinked remote aerator, ");
                    break;
                case ZALNENO.Names.AtLeastOneAeratorOff:
                    Say.AddString(" Last aerator down, ");
                    break;
                case ZALNENO.Names.CriticalAeration:
                    Say.AddString(" Critical aeration loss, ");
                    break;
                case ZALNENO.Names.Maintenance_Alert:
                    Say.AddString(" Service mode warning, ");
                    break;
                case ZALNENO.Names.WaterDetected:
                    Say.AddString(MP.PondConfig.Pond[pond].get_BuoyName(number));
                    Say.AddString(" Water inside buoy, ");
                    break;
                case ZALNENO.Names.TestForQueued:
                    Say.AddString("This is a test of the message system.");
                    break;
                case ZALNENO.Names.BackOnLinePower:
                    Say.AddString(" Line power back on");
                    break;
                case ZALNENO.Names.ExternalDevice:
                    Say.AddString(" Polling now active");
                    break;
                case ZALNENO.Names.HardwareError:
                    Say.AddString(" Hardware error");
                    break;
                case ZALNENO.Names.NeutralVoltage:
                    Say.AddString(" High Neutral Voltage");
                    break;
                case ZALNENO.Names.BatteryVoltage:
                    Say.AddString(" Low Clock Battery");
                    break;
                case ZALNENO.Names.DefaultConfigs:
                    Say.AddString(" New default configs");
                    break;
                // The raw bit number is spoken so an unmapped bit can still be identified on the
                // phone.
                default:
                    Say.AddString(" Aerware firmware mismatch ");
                    Say.AddString(Bit.ToString() + " ,");
                    break;
            }
            // Closes every entry so the next one starts as a new sentence.
            Say.AddString(" . ");
        }
        #region Power_Display

        /// <summary>
        /// BatteryLifePercent is multiplied by 100 and truncated; for example 0.425 gives 42, which
        /// is compared with BatteryAlarmLevel.
        /// </summary>
        private int BatteryLevel()
        {
            return ((int)(NativeMethods.GetPowerStatus().BatteryLifePercent * 100));
        }

        /// <summary>
        /// Only Online counts as plugged in; Unknown or any other status is treated as running on
        /// battery.
        /// </summary>
        private bool PluggedIn()
        {
            switch (NativeMethods.GetPowerStatus().PowerLineStatus)
            {
                case PowerLineStatus.Online:
                    return true;
                case PowerLineStatus.Offline:
                    return false;
                case PowerLineStatus.Unknown:
                    return false;
                default:
                    return false;
            }
        }

        #region queue message enceration
        /// <summary>
        /// Queue means the condition exists; Sent means a callee accepted the message (set by
        /// ClearOkBits or ClearSentinelBits). Both are cleared when the condition ends, so a later
        /// recurrence is reported again.
        /// </summary>
        private bool PowerStatusMessageQueue = false;
        /// <summary>
        /// Set when a callee accepts a queue holding the (255, 255) power pair.
        /// </summary>
        private bool PowerStatusMessageSent = false;
        private bool RadioStatusMessageQueue = false;
        private bool RadioStatusMessageSent = false;
        private bool RadioStatusSentinelQueue = false;
        private bool RadioStatusSentinelSent = false;


        /// <summary>
        /// The radio flags are raised only once more than 60 seconds have passed since this time,
        /// which is when the object was created.
        /// </summary>
        private DateTime ComErrorTimer = DateTime.Now;

        /// <summary>
        /// Updates the power and radio flags and returns true when any queued status has not yet
        /// been accepted. MainLoop uses the result to run the outbound check early, and
        /// QueueMessage calls it to refresh the flags first.
        /// </summary>
        private bool Power_Radio_StatusCheck()
        {
            int LevelToCompare;

            lock (AwConfig.Alarm.ThreadLock)
            {
                LevelToCompare = AwConfig.Alarm.BatteryAlarmLevel;
            }

            // Mains power clears both power flags, so a later unplug with a low battery queues a
            // new message.
            if (PluggedIn())
            {
                PowerStatusMessageQueue = false;
                PowerStatusMessageSent = false;
            }
            else
            {
                // Once queued the battery message stays queued until mains returns, even if the
                // level climbs above the setting.
                if (BatteryLevel() <= LevelToCompare)
                {
                    PowerStatusMessageQueue = true;
                }
            }
            // A communication error queues the radio message for both the normal and the Sentinel
            // calls; when the error clears, both are reset.
            if (MP.CommsProcess.CommunicationError())
            {
                if ((DateTime.Now - ComErrorTimer).TotalSeconds > 60)
                {
                    RadioStatusMessageQueue = true;
                    RadioStatusSentinelQueue = true;
                }
            }
            else
            {
                RadioStatusMessageQueue = false;
                RadioStatusMessageSent = false;
                RadioStatusSentinelQueue = false;
                RadioStatusSentinelSent = false;
            }
            // The three tests give true whenever any queued status is still unsent.
            if (PowerStatusMessageQueue && !PowerStatusMessageSent)
            {
                return true;
            }
            if (RadioStatusMessageQueue && !RadioStatusMessageSent)
            {
                return true;
            }
            if(RadioStatusSentinelQueue && !RadioStatusSentinelSent)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the (255, 255) power pair and its text to the current queue when the battery
        /// message is due, and puts a message on the form. AlBits must already have been created by
        /// QueueMessage.
        /// </summary>
        private bool PowerMessageCheck()
        {
            if (PowerStatusMessageQueue && !PowerStatusMessageSent)
            {
                AlBits.WriteByte(255);
                AlBits.WriteByte(255); // word to mark no delay for alert
                lock (MP.VoiceProcess.WavFileLock)
                {
                    Say.SpeakText(" Computer battery low, ");
                }
                MP.AppendMessage("Attention!", "Computer battery low!", "", true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the (254, 254) radio pair and its text when the radio message is due and the
        /// CommunicationError bit is enabled for phone; ClearOkBits treats that pair as the radio
        /// acknowledgement.
        /// </summary>
        private bool RadioProblemCheck()
        {
            if (AwConfig.Alarm.GetAlarmEnables(MP.My_info.BitInfo.Loc(ZALNENO.Names.CommunicationError), AwConfig.Alarm.PositionType.Phone))
            {
                if (RadioStatusMessageQueue && !RadioStatusMessageSent)
                {
                    AlBits.WriteByte(254);
                    AlBits.WriteByte(254); // word to mark no delay for alert
                    lock (MP.VoiceProcess.WavFileLock)
                    {
                        Say.SpeakText(" Communication radio offline, ");
                    }
                    MP.AppendMessage("Attention!", "No communication radio detected!", "", true);
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Sentinel version of the radio message, gated by this manager's setting for the
        /// CommunicationError bit and tracked by its own Queue and Sent flags; it puts no message
        /// on the form.
        /// </summary>
        private bool RadioProblemCheckSentinel(int Manager)
        {
            if (AwConfig.Sentinel.GetAlarmEnables(MP.My_info.BitInfo.Loc(ZALNENO.Names.CommunicationError), Manager))
            {
                if (RadioStatusSentinelQueue && !RadioStatusSentinelSent)
                {
                    AlBits.WriteByte(254);
                    AlBits.WriteByte(254); // word to mark no delay for alert
                    lock (MP.VoiceProcess.WavFileLock)
                    {
                        Say.SpeakText(" Communication radio offline, ");
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        #endregion

        #endregion

        /// <summary>
        /// Byte pairs (pond slot, bit) queued for the current report, with (255, 255) and (254,
        /// 254) as the power and radio markers. It is rebuilt by each Queue method, read by the
        /// Clear methods after acceptance, and released at the end of each outbound round.
        /// </summary>
        private MemoryStream AlBits = null;

        private class Snooze
        {
            public const string Wait0 = "*0#";
            public const string Wait1 = "*1#";
            public const string Wait2 = "*2#";
            public const string Wait3 = "*3#";
        }

        /// <summary>
        /// Codes exchanged through IVRCommand and IVRTest. Every value in the class is distinct, so
        /// the form can tell requests, port and modem failures, call states and test progress apart
        /// by value alone.
        /// </summary>
        public static class Commands
        {
            public const int TryPort = 192;
            public const int SendTest = 193;
            public const int Search = 194;
            public const int Found = 195;

            public const int UnableToOpenPort = 224;
            public const int UnrecognizedModem = 225;

            public const int NoAnswer = 227;
            public const int InBound = 161;
            public const int OutBound = 162;
            public const int Idle = 160;

            public const int StartTest = 176;
            public const int Calling = 177;
            public const int Ringing = 178;
            public const int Answered = 179;
            public const int Talking = 180;
            public const int HungUp = 181;
            public const int VoiceMail = 182;
        }
    }
}
