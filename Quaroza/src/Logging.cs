/*
 * Runs the two background loops of a pond-monitoring program and the file and upload work they
 * drive. MainLoop records each logging pond's dissolved-oxygen, temperature and aerator readings
 * into a 32-day ring file and a monthly CSV at minutes 1, 16, 31 and 46, then redraws that pond's
 * chart. WebPageLoop prints buoy diagnostic charts and pages at set hours and sends status XML,
 * chart images, diagnostics and configuration copies to a web server through HttpUploader. Both
 * loops wake about every ten seconds, act at most once per wall-clock minute by remembering the
 * last minute handled, and return within about a second of Abort. Per-pond data is read under
 * MP.Datalock[pond]. The single LocalLog buffer is reused for every pond, and Initialize must run
 * before either loop because it sets MP and creates the uploader.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;


namespace Quaroza
{
    /// <summary>
    /// Owns the state shared by the logging thread and the web thread. This includes the chart
    /// renderers, the LocalLog buffer, the uploader and the per-loop minute markers. One instance
    /// serves all 50 pond indices, so any method that fills LocalLog or a chart object overwrites
    /// what the previous pond left there.
    /// </summary>
    public class Logging
    {
        /// <summary>
        /// Created in Initialize. LoadHttpSettings refreshes its credentials, host and log settings
        /// before each upload. DataUsage reads its byte counter.
        /// </summary>
        private HttpUploader _http;
        /// <summary>
        /// Set by Abort from another thread and polled each second in both loops and between ponds.
        /// Because it is volatile, the loops see the change without taking a lock.
        /// </summary>
        private volatile bool abort;
        /// <summary>
        /// Minute of the clock when MainLoop last checked its schedule. It lets AerLoop run once in
        /// a matching minute even though the loop wakes about six times per minute. It starts at 0,
        /// so a thread started during minute 0 does nothing until the minute changes.
        /// </summary>
        private int Timer1;
        /// <summary>
        /// Last minute handled by the diagnostic block of WebPageLoop, which prints buoy charts and
        /// starts config and diagnostics uploads. It is kept apart from ChartTimer and XML_Timer so
        /// each schedule fires on its own.
        /// </summary>
        private int DiagTimer;
        /// <summary>
        /// Last minute handled by the chart-upload block of WebPageLoop. This block only runs while
        /// the web page is enabled.
        /// </summary>
        private int ChartTimer;
        /// <summary>
        /// Last minute handled by the XML upload block of WebPageLoop. It is compared with the
        /// configured update interval.
        /// </summary>
        private int XML_Timer;
        /// <summary>
        /// The owning Home object, set in Initialize. It supplies the pond configuration, live pond
        /// values, per-pond locks, the comms process and alarm messages.
        /// </summary>
        private Home MP;
        /// <summary>
        /// Reads an embedded text resource. The name must include the default namespace and folder,
        /// as in "Quaroza.WebTemplates.DiagPageTemplate.html". Callers catch the failure when the
        /// resource is absent.
        /// </summary>
        private string ReadTextResourceFromAssembly(string name)
        {
            // GetManifestResourceStream returns null for a name that is not embedded, and the
            // StreamReader constructor then throws ArgumentNullException. That exception is the
            // failure callers catch.
            using (Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                StreamReader reader = new StreamReader(s);
                return reader.ReadToEnd();
            }
        }
        /// <summary>
        /// Formats the uploader's byte count with one truncated decimal, for example 2,345,678
        /// gives "Usage:2.3 MB" and 45,678 gives "Usage:45.6 KB". A count of zero or less yields an
        /// empty string.
        /// </summary>
        public string DataUsage
        {
            get
            {
                if (_http.DataUsage > 0)
                {
                    // The test is strictly greater, so exactly 1,000,000 bytes is shown as
                    // "Usage:1000.0 KB". The tenths digit comes from the remainder divided by
                    // 100000 (or 100), so it is cut off, not rounded.
                    if (_http.DataUsage > 1000000)
                        return ("Usage:" + (_http.DataUsage / 1000000).ToString()).ToString() + "." + ((_http.DataUsage % 1000000) / 100000).ToString() + " MB";
                    else
                        return ("Usage:" + (_http.DataUsage / 1000).ToString()).ToString() + "." + ((_http.DataUsage % 1000) / 100).ToString() + " KB";
                }
                return "";
            }
        }
        public string WebUrl { get; set; }
        /// <summary>
        /// Maps the current UTC time to a slot in a 3072-entry ring of 15-minute entries: 96 per
        /// day for 32 days. For example, a span of 40 days, 7 hours and 35 minutes from SlotDate
        /// gives day 40 &amp; 31 = 8 and time 35/15 + 7*4 = 30, so slot 8*96 + 30 = 798. Results
        /// range from 0 to 3071.
        /// </summary>
        int GetQuarozaSlot()
        {
            TimeSpan ts = DateTime.UtcNow - SlotDate;

            // Masking with 0x1F keeps the day count modulo 32, so day 32 reuses the slots of day 0
            // and the file never grows.
            int DateSlot = ((int)ts.TotalDays) & 0x01F;
            // ts.Hours and ts.Minutes are components of the span, not the clock, so slot
            // boundaries are measured from the time of day of SlotDate.
            int TimeSlot = (ts.Minutes / 15) + (ts.Hours * 4);
            return ((DateSlot * 96) + TimeSlot);
        }
        /// <summary>
        /// Same mapping as GetQuarozaSlot for a given time. Pass a UTC time so it matches the
        /// slots written by WriteSlot.
        /// </summary>
        int GetQuarozaSlotFromDate(DateTime DTime)
        {
            // Uses the same arithmetic as GetQuarozaSlot, so a given time maps to the same index
            // that WriteSlot used for it.
            TimeSpan ts = DTime - SlotDate;

            int DateSlot = ((int)ts.TotalDays) & 0x01F;
            int TimeSlot = (ts.Minutes / 15) + (ts.Hours * 4);
            return ((DateSlot * 96) + TimeSlot);
        }
        /// <summary>
        /// Ring index for the 20-minute log: 72 slots a day over 32 days, 2304 entries, which is
        /// the 32 * 24 * 3 used by LogNorvizoPond.
        /// </summary>
        int GetNorvizoSlot()
        {
            TimeSpan ts = DateTime.UtcNow - SlotDate;

            int DateSlot = ((int)ts.TotalDays) & 0x01F;
            // For example, a span of 13 hours and 45 minutes into a day gives 45/20 + 13*3 = 41.
            // Adding the masked day times 72 gives a range of 0 to 2303.
            int TimeSlot = (ts.Minutes / 20) + (ts.Hours * 3);
            return ((DateSlot * 72) + TimeSlot);
        }
        /// <summary>
        /// Same 20-minute mapping as GetNorvizoSlot for a supplied time. Pass a UTC time so the
        /// index lines up with slots written from DateTime.UtcNow.
        /// </summary>
        int GetNorvizoSlotFromDate(DateTime DTime)
        {
            TimeSpan ts = DTime - SlotDate;

            int DateSlot = ((int)ts.TotalDays) & 0x01F;
            int TimeSlot = (ts.Minutes / 20) + (ts.Hours * 3);
            return ((DateSlot * 72) + TimeSlot);
        }
        /// <summary>
        /// Only raises the flag. Each loop notices it within about one second of sleep, or at the
        /// next pond boundary in AerLoop and PrintBuoyCharts.
        /// </summary>
        public void Abort()
        {
            abort = true;
        }
        /// <summary>
        /// Aborts the calling thread when the flag is set, instead of returning normally the way
        /// the loops do.
        /// </summary>
        void CheckAbort()
        {
            if (abort)
                Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Must be called before MainLoop or WebPageLoop. Every pond access goes through MP, and
        /// every upload and DataUsage read goes through _http.
        /// </summary>
        public void Initialize(Home mp)
        {
            MP = mp;
            WebUrl = "";
            // The four buoy chart colours are set once here, not per chart, so every buoy PNG
            // drawn later by PrintSavePngBuoyChart uses them.
            BuoyChartPix.CalProbeColor = Color.FromArgb(200, 173, 58);
            BuoyChartPix.CalPumpColor = Color.FromArgb(200, 76, 27);
            BuoyChartPix.TestProbeColor = Color.OliveDrab;
            BuoyChartPix.TestPumpColor = Color.Teal;
            // Creates the Logs folder that holds FTPErrorLogPath. HTTPErrorLogPath, which
            // LoadHttpSettings passes to the uploader, lives in the same folder.
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(FTPErrorLogPath)))
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FTPErrorLogPath));
           

            _http = new HttpUploader();
            

        }
        /// <summary>
        /// Web thread body. Each pass reads the web settings, runs the timed diagnostic work, and
        /// uploads charts and XML when the page is enabled, then sleeps about ten seconds.
        /// Exceptions are logged and the loop continues. It returns when abort is seen.
        /// </summary>
        public void WebPageLoop()
        {
            Thread.Sleep(1);
            ProgLog.WriteThreadLog(ProgLog.LogThread.WebLogs, "Web Page log thread started");
            // Asks Windows to keep the system awake for as long as this thread runs. ES_CONTINUOUS
            // makes the request last until it is changed.
            NativeMethods.SetThreadExecutionState(NativeMethods.EXECUTION_STATE.ES_SYSTEM_REQUIRED | NativeMethods.EXECUTION_STATE.ES_CONTINUOUS);

            while (true)
            {
                try
                {
                   
                    // Signals the watchdog once per pass, roughly every ten seconds. A pass stuck
                    // in a long upload delays the next kick.
                    TraceWeb.WatchDogKick();
                    bool Enabled;
                    int UpdateFreq;
                    AwConfig.WebPage.ChartFreq webChartUpdate;
                    // Copies the web settings into locals under the config lock and acts on them
                    // outside it. Slow uploads therefore never hold AwConfig.WebPage.ThreadLock.
                    lock (AwConfig.WebPage.ThreadLock)
                    {
                        Enabled = AwConfig.WebPage.Enabled;
                        // Turns the stored choice into an interval in minutes: 0 gives 1, 1 gives
                        // 5, 2 and any other value give 15.
                        switch (AwConfig.WebPage.UpdateFreq)
                        {
                            case 0:
                                UpdateFreq = 1;
                                break;
                            case 1:
                                UpdateFreq = 5;
                                break;
                            case 2:
                                UpdateFreq = 15;
                                break;
                            default:
                                UpdateFreq = 15;
                                break;
                        }
                        webChartUpdate = AwConfig.WebPage.ChartUpdateFreq;
                    }
                    if(abort)
                        break;

                    // Runs once per new minute. The prints at minute 5 happen even when the web
                    // page is disabled, while the uploads at minute 10 need Enabled.
                    if (DiagTimer != DateTime.Now.Minute)
                    {
                        DiagTimer = DateTime.Now.Minute;
                        //print buoy charts at 9 and 10 am and at 9 and 10 pm
                        if (DiagTimer == 5)
                        {
                           
                            switch (DateTime.Now.Hour)
                            {
                                   case 9:
                                   case 10:
                                   case 21:
                                   case 22:
                                    PrintBuoyCharts();
                                    break;
                            }
                        }
                        // At minute 10, configs are sent at hours 1, 7, 13 and 20, and diagnostics
                        // at hours 2, 8, 14 and 21. The 21:10 diagnostics upload therefore follows
                        // the 21:05 chart print, while the others send files from the earlier
                        // prints.
                        if (Enabled && DiagTimer == 10)
                            switch (DateTime.Now.Hour)
                            {
                                case 1:
                                case 7:
                                case 13:
                                case 20:
                                    PrepUploadPondConfigs();
                                    break;
                                case 2:
                                case 8:
                                case 14:
                                case 21:
                                    PrepUploadDiagnostics();
                                    break;
                            }
                    }

                    if (Enabled)
                    {
                        //Buoy chart uploads
                        if (ChartTimer != DateTime.Now.Minute)
                        {
                            ChartTimer = DateTime.Now.Minute;
                            // In ONLY_AT_NICE_TIMES mode, charts go up at minutes 2, 17, 32 and
                            // 47, or sooner if more than 20 minutes have passed since the last
                            // send. In the other mode, they go up at minute 2 or after more than
                            // 65 minutes.
                            if (webChartUpdate == AwConfig.WebPage.ChartFreq.ONLY_AT_NICE_TIMES)
                            {
                                if (ChartTimer == 2 || ChartTimer == 17 || ChartTimer == 32 || ChartTimer == 47 || (DateTime.Now - LastChartsOutTimer).TotalMinutes > 20)
                                {
                                    ChartsOut();
                                    LastChartsOutTimer = DateTime.Now;
                                }
                            }
                            else
                                if (ChartTimer == 2 || (DateTime.Now - LastChartsOutTimer).TotalMinutes > 65)
                            {
                                ChartsOut();
                                LastChartsOutTimer = DateTime.Now;
                            }
                        }
                        //XML upload timer
                        if (XML_Timer != DateTime.Now.Minute)
                        {
                            XML_Timer = DateTime.Now.Minute;
                            // Uploads XML when the minute is a multiple of the interval. For
                            // example, with 5 the uploads happen at minutes 0, 5, 10 and so on,
                            // and with 1 they happen every minute.
                            if ((XML_Timer % UpdateFreq) == 0)
                            {
                                XMLout();
                            }
                        }
                    }
                    // Ten one-second sleeps instead of one ten-second sleep, so Abort ends the
                    // thread within about a second.
                    for (int i = 0; i < 10; i++)
                    {
                        Thread.Sleep(1000);
                        if (abort)
                            return;
                    }
                    
                }
                catch (Exception e)
                {
                    // The exception text goes to the program log and to TraceWeb for display. The
                    // while loop then starts a new pass, so one failing upload does not stop the
                    // thread.
                    ProgLog.WriteProgLog(ProgLog.LogThread.WebLogs, e.ToString());
                    TraceWeb.ExceptionTrace = e.ToString();
                }
            }
   
        }
        /// <summary>
        /// Logging thread body. It first loads the 24-hour-ago values for every logging pond, then
        /// every ten seconds checks whether a new minute is one of 1, 16, 31 or 46, and if so
        /// records all ponds through AerLoop. It returns when abort is set.
        /// </summary>
        public void MainLoop()
        {
            ProgLog.WriteThreadLog(ProgLog.LogThread.Logs, "Log thread started");
            NativeMethods.SetThreadExecutionState(NativeMethods.EXECUTION_STATE.ES_SYSTEM_REQUIRED | NativeMethods.EXECUTION_STATE.ES_CONTINUOUS);
            
            // PreLoad24 takes the same Datalock again. C# lock is re-entrant on one thread, so
            // holding it here does not deadlock.
            for (int pond = 0; pond < 50; pond++)
            {
                lock (MP.Datalock[pond])
                {
                    if (MP.PondConfig.Pond[pond].Logging && MP.PondConfig.Pond[pond].Enabled)
                        PreLoad24(pond);
                }
            }
 
            while (true)
            {
                try
                {
                   
                    TraceLog.WatchDogKick();
                    if (Timer1 != DateTime.Now.Minute)
                    {
                        Timer1 = DateTime.Now.Minute;
                        // A comms error skips the whole recording pass. Those quarter-hour slots
                        // keep whatever the ring file held from 32 days earlier.
                        if (!MP.CommsProcess.CommunicationError())
                            if (Timer1 == 1 || Timer1 == 16 || Timer1 == 31 || Timer1 == 46)
                                AerLoop();
                    }

                    for (int i = 0; i < 10; i++)
                    {
                        Thread.Sleep(1000);
                        if (abort)
                            return;
                    }
                }
                catch (Exception e)
                {
                    ProgLog.WriteProgLog(ProgLog.LogThread.Logs, e.ToString());
                    TraceLog.ExceptionTrace = e.ToString();
                }
            }
        }

        /// <summary>
        /// Visits all 50 pond indices, holding each pond's Datalock while its ring log and CSV are
        /// written. Abort is checked between ponds, so a stop request waits for at most one pond.
        /// </summary>
        void AerLoop()
        {
            for (int p = 0; p < 50; p++)
            {
                if (abort)
                    return;
                lock (MP.Datalock[p])
                {
                    if (MP.PondConfig.Pond[p].Logging && MP.PondConfig.Pond[p].Enabled)
                    {
                        LogQuarozaPond(p);
                       
                    }
                    if (MP.PondConfig.Pond[p].LogToCSV && MP.PondConfig.Pond[p].Enabled)
                    {
                        LogQuarozaPondToCSV(p);
                    }
                }
            }
        }
        /// <summary>
        /// Loads the pond's ring file into LocalLog, writes the current reading into the current
        /// 15-minute slot, and saves the whole ring back. It then pushes the value from about a day
        /// earlier into the live pond data and redraws the pond's chart. The whole sequence holds
        /// LogLock because LocalLog is shared by every pond.
        /// </summary>
        void LogQuarozaPond(int pond)
        {
            // LogLock keeps ConvertPond, which also fills LocalLog, from running in the middle of
            // this read-modify-write.
            lock (LogLock)
            {
                try
                {
                    //Load old file if it has a valid size, else create a new log and fill it with empty slots.
                    byte[] NewFile = ReadFile(SavePath + MP.PondConfig.Pond[pond].Name + ".dat");
                    LocalLog.FillFromArray(NewFile);
                }
                catch
                {
                    // On any exception from reading or filling, the 3072 slots get zero DO and
                    // temperature on both channels and are marked not valid. WriteSlot then fills
                    // one slot and the rest are saved as empty.
                    for (int i = 0; i < 32 * 96; i++)
                    {
                        LocalLog.Log[i].DO[0].Value = 0;
                        LocalLog.Log[i].DO[1].Value = 0;
                        LocalLog.Log[i].WT[0].Value = 0;
                        LocalLog.Log[i].WT[1].Value = 0;
                        LocalLog.Log[i].QuarozaValid = false;
                    }
                }
                //put in the new data slot
                WriteSlot(GetQuarozaSlot(), pond);
                //write the entire local file

                WriteFile(SavePath + MP.PondConfig.Pond[pond].Name + ".dat", LocalLog.ArrayFromStruct());

                //get the values from 24 hours ago and put them in Pond (for use by DO-Display)
                int TimeClock;
                // Looks back 95 slots in the 96-per-day ring and wraps below zero. For example,
                // current slot 10 gives 10 - 95 = -85, then -85 + 3072 = 2987.
                TimeClock = GetQuarozaSlot() - 95;
                if (TimeClock < 0)
                    TimeClock += (32 * 96);

                // Copies raw log values, kept in the same units as the live readings, into the
                // pond's 24-hour fields used by the display and by the DO24 tags of SaveXmlInfo.
                MP.My_info.Pond[pond].set_DO24(0, LocalLog.Log[TimeClock].DO[0].Value);
                MP.My_info.Pond[pond].set_DO24(1, LocalLog.Log[TimeClock].DO[1].Value);
                MP.My_info.Pond[pond].set_Temp24(0, LocalLog.Log[TimeClock].WT[0].Value);
                MP.My_info.Pond[pond].set_Temp24(1, LocalLog.Log[TimeClock].WT[1].Value);

                //------------------------------------
                //print and save a chart for the pond.
                //------------------------------------

                int MyChartHours;
                // A harvest-buoy pond always charts 12 hours. Otherwise the configured hours are
                // used, and a stored 0 is replaced by 24 and written back to AwConfig under the
                // lock.
                lock (AwConfig.WebPage.ThreadLock)
                {
                    MyChartHours = AwConfig.WebPage.ChartHours;
                    if (MP.PondConfig.Pond[pond].HarvestBuoy)
                        MyChartHours = 12;
                    else
                    {
                        if (MyChartHours == 0)
                            MyChartHours = AwConfig.WebPage.ChartHours = 24;
                    }

                }
                if (MP.PondConfig.Pond[pond].Logging)
                {
                    // Chart drawing holds UploadLock as well as LogLock, so chart files are
                    // written under that lock.
                    lock (UploadLock)
                    {
                        PrintSavePngDoChart(pond,MyChartHours);
                    }
                }
            }
        }
        /// <summary>
        /// Appends one row for the pond to a per-month CSV under PondLogPath. The file name is the
        /// cleaned pond name plus month and two-digit year, so a new file starts each month. Any
        /// exception is swallowed, so a locked or unwritable file loses that row silently.
        /// </summary>
        void LogQuarozaPondToCSV(int pond)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                bool celsius;
                lock (AwConfig.View.ThreadLock)
                    celsius = AwConfig.View.Celsius;
                //build file name.
                string filename = PondLogPath + PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + DateTime.Now.ToString(" M-yy") + ".csv";
                if (!Directory.Exists(System.IO.Path.GetDirectoryName(filename)))
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(filename));
                // The header is written only when the file does not exist yet. Toggling UseBuoy2
                // mid-month leaves rows whose column count differs from the header.
                if (!File.Exists(filename))
                {
                    if (MP.PondConfig.Pond[pond].UseBuoy2)
                        sb.Append("Date,Time,DO,Temp,DO 2, Temp 2,");
                    else
                        sb.Append("Date,Time,DO,Temp,");
                    // All 12 aerator names are listed whether or not they are enabled, matching
                    // the 12 amp values each data row carries.
                    for (int i = 0; i < 12; i++)
                        sb.Append(MP.PondConfig.Pond[pond].get_AeratorName(i) + ",");
                    sb.Append("\r\n");
                }
                //add record
                sb.Append(DateTime.Now.ToString("M/dd/yyyy") + ",");
                sb.Append(DateTime.Now.ToString("H:mm:ss")+",");
                //is radio ok?
                if (!MP.My_info.Pond[pond].CommunicationError)
                {
                    // Live values are in tenths. A DO of 65 prints "6.5". A temperature of 253
                    // prints "25.3" in Celsius or, through *9/5 + 32, "77.5" in Fahrenheit.
                    sb.Append((MP.My_info.Pond[pond].get_DO(0) * 0.1).ToString("0.0") + ",");
                    if (celsius)
                        sb.Append((MP.My_info.Pond[pond].get_Temp(0) * 0.1).ToString("0.0") + ",");
                    else
                        sb.Append((((MP.My_info.Pond[pond].get_Temp(0) * 0.1) * 9.0 / 5.0) + 32.0).ToString("0.0") + ",");
                    if (MP.PondConfig.Pond[pond].UseBuoy2)
                    {
                        sb.Append((MP.My_info.Pond[pond].get_DO(1) * 0.1).ToString("0.0") + ",");
                        if (celsius)
                            sb.Append((MP.My_info.Pond[pond].get_Temp(1) * 0.1).ToString("0.0") + ",");
                        else
                            sb.Append((((MP.My_info.Pond[pond].get_Temp(1) * 0.1) * 9.0 / 5.0) + 32.0).ToString("0.0") + ",");
                    }

                    for (int i = 0; i < 12; i++)
                        sb.Append((MP.My_info.Pond[pond].AeratorAmps(i) * 0.1).ToString("0.0") + ",");
                    sb.Append("\r\n");
                }
                else
                    sb.Append("Radio error,\r\n");

                // AppendAllText creates the file when missing. It writes header and row in one
                // call, so a new file's header is never separated from its first row.
                File.AppendAllText(filename, sb.ToString());
            }
            catch
            {
            }
        }
        /// <summary>
        /// Loads the pond's config and the view settings into the shared ChartPix, then copies
        /// LocalLog into it. It draws a 500x380 PNG and saves the PNG plus an ordered .dat extract
        /// under SavePath\Web, named after the cleaned pond name. UploadPixHTTP sends these two
        /// files under the same names.
        /// </summary>
        void PrintSavePngDoChart(int pond, int ChartHours)
        {
            ChartPix.UseBuoy2 = MP.PondConfig.Pond[pond].UseBuoy2;
            ChartPix.Co2 = MP.PondConfig.Pond[pond].CO2;

            bool Celsuis;
            // Scale limits and period colours are read under the view lock, so a chart never mixes
            // values from two edits of the settings.
            lock (AwConfig.View.ThreadLock)
            {
                Celsuis = AwConfig.View.Celsius;
                ChartPix.Co2Bottom = AwConfig.View.Co2Bottom;
                ChartPix.Co2Top = AwConfig.View.Co2Top;
                ChartPix.DoBottom = AwConfig.View.DoBottom;
                ChartPix.DoTop = AwConfig.View.DoTop;
                ChartPix.TempTop = AwConfig.View.TempTop;
                ChartPix.TempBottom = AwConfig.View.TempBottom;
                ChartPix.Period_1_color = AwConfig.View.Period1;
                ChartPix.Period_2_color = AwConfig.View.Period2;
                ChartPix.Period_3_color = AwConfig.View.Period3;
                ChartPix.Period_4_color = AwConfig.View.Period4;
            }
            
            ChartPix.Buoy1 = MP.PondConfig.Pond[pond].Buoy1;
            ChartPix.Buoy2 = MP.PondConfig.Pond[pond].Buoy2;
            // Copies all 12 aerator enables and names. ChartPix keeps arrays of at least 12
            // entries.
            for (int i = 0; i < 12; i++)
            {
                ChartPix.AerEnables[i] = MP.PondConfig.Pond[pond].get_EnabledAerators(i);
                ChartPix.AerNames[i] = MP.PondConfig.Pond[pond].get_AeratorName(i);
            }
            // Stamps the current unit choice into every slot before the copy, so the chart's copy
            // carries it per slot.
            for (int i = 0; i < 32 * 96; i++)
                LocalLog.Log[i].Celsius = Celsuis;

            // Copied through a byte array so the chart gets its own copy and can reorder it with
            // SetQuarozaReadLogIm without disturbing LocalLog.
            ChartPix.LocalLog.FillFromArray(LocalLog.ArrayFromStruct());
            ChartPix.LocalLog.SetQuarozaReadLogIm();
            ChartPix.QuarozaDisplay = true;
            ChartPix.TimeStart = 0;
            // TimeRange counts 15-minute slots, four per hour, so 24 hours gives 96 and a harvest
            // buoy's 12 hours gives 48.
            ChartPix.TimeRange = ChartHours * 4;
            // Pressure and voltage lines appear only for Is2630 ponds. Solar also needs the live
            // solarEna flag.
            ChartPix.showPressure = MP.PondConfig.Pond[pond].Is2630;
            ChartPix.showVoltage = MP.PondConfig.Pond[pond].Is2630;
            ChartPix.showSolar = MP.My_info.Pond[pond].solarEna && MP.PondConfig.Pond[pond].Is2630;
            if (!Directory.Exists(SavePath + "Web\\"))
                Directory.CreateDirectory(SavePath + "Web\\");

            Bitmap ChartBitmap = new Bitmap(500, 380);
            Graphics ChartGraph = Graphics.FromImage(ChartBitmap);

            try
            {
                ChartPix.DrawChart(ChartGraph, System.Drawing.Color.FromArgb(224, 224, 224), new Rectangle(new Point(0, 0), ChartBitmap.Size), 0, ChartHours * 4, false, 1.0f);
                using (FileStream png = File.Create(SavePath + "Web\\" + PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + ".png")) ChartBitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png); // a stream: libgdiplus would take the '\' path literally
                // The .dat holds 24*32 = 768 entries taken from the reordered chart copy, not from
                // LocalLog.
                File.WriteAllBytes(SavePath + "Web\\" + PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + ".dat", ChartPix.LocalLog.ArrayFromLogOrd(24*32));
                
            }
            catch(Exception e)
            {
                // Draw or save errors are recorded with the pond file name in TraceLog. The bitmap
                // and graphics are disposed after the catch, so both paths release them.
                TraceLog.ExceptionTrace = PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + " : " + e.ToString();
            }

            ChartBitmap.Dispose();
            ChartGraph.Dispose();
        }
        /// <summary>
        /// Draws the calibration-history chart of one buoy into BuoyLogPath. Buoy is 0-based on
        /// entry, and the temperature and mV limits come from PrintBuoyCharts so every pond shares
        /// one scale.
        /// </summary>
        void PrintSavePngCalLogChart(int pond, int Buoy, int TempTop, int TempBottom, int MvTop)
        {
            // Turns the 0-based buoy index into the 1 or 2 used in file names such as
            // Name_CalHistory1.bin.
            Buoy++;
            lock (AwConfig.View.ThreadLock)
            {
                CalChartPix.ShowFahrenheit = !AwConfig.View.Celsius;
            }
            CalChartPix.TempTop = TempTop;
            CalChartPix.TempBottom = TempBottom;
            // The limit is divided by 10 before charting, so a MaxMv of 4500 from PrintBuoyCharts
            // sets the top at 450.
            CalChartPix.MvTop = MvTop / 10;
            CalChartPix.MvBottom = 0;
            if (!Directory.Exists(BuoyLogPath))
                Directory.CreateDirectory(BuoyLogPath);

            try
            {
                string filename = BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name);
                // A missing or unreadable history file returns before any bitmap is made, so no
                // PNG is written and any older PNG stays in place.
                CalChartPix.LocalLog.CopyIn(System.IO.File.ReadAllBytes(filename + "_CalHistory" + Buoy.ToString() + ".bin"));
            
            }
            catch
            {
                return;
            }

            Bitmap ChartBitmap = new Bitmap(500, 380);
            Graphics ChartGraph = Graphics.FromImage(ChartBitmap);
            CalChartPix.DrawChart(ChartGraph, System.Drawing.Color.FromArgb(224, 224, 224), new Rectangle(new Point(0, 0), ChartBitmap.Size),  false);
            using (FileStream png = File.Create(BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) +"_CalHistory" + Buoy.ToString() + ".png")) ChartBitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png); // a stream: libgdiplus would take the '\' path literally
            ChartBitmap.Dispose();
            ChartGraph.Dispose();
        }
        /// <summary>
        /// Draws one buoy's test run over its calibration run as Name_Buoy{n}_{Hour}.png. Buoy is
        /// 0-based on entry, and Hour selects the test file, 8 or 20 as used by PrintBuoyCharts.
        /// </summary>
        void PrintSavePngBuoyChart(int pond, int Buoy, int Hour, int AmpsTop, int MvTop, bool Prior)
        {
            BuoyChartPix.AmpsTop = AmpsTop;
            BuoyChartPix.MvTop = MvTop / 10;
            BuoyChartPix.MvBottom = 0;
            Buoy++;
            
            
            try
            {
                string filename = BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name);
                string calPrior = filename + "_Cal" + Buoy.ToString() + "Prior.bin";
                // With Prior set, Name_Cal{n}Prior.bin is used when it exists, otherwise the
                // current Name_Cal{n}.bin. PrintBuoyCharts sets Prior only for the hour-20 chart.
                if (Prior && File.Exists(calPrior))
                    BuoyChartPix.LocalCalLog.FillFromArray(System.IO.File.ReadAllBytes(filename + "_Cal" + Buoy.ToString() + "Prior.bin"), 0);
                else
                    BuoyChartPix.LocalCalLog.FillFromArray(System.IO.File.ReadAllBytes(filename + "_Cal" + Buoy.ToString() + ".bin"), 0);
                
                // If either the cal or the test file is missing, the return in the catch leaves
                // the old PNG untouched.
                BuoyChartPix.LocalTestLog.FillFromArray(System.IO.File.ReadAllBytes(filename + "_Test" + Buoy.ToString() + "_" + Hour.ToString() + ".bin"), 0);
            }
            catch
            {
                return;
            }

            Bitmap ChartBitmap = new Bitmap(500, 380);
            Graphics ChartGraph = Graphics.FromImage(ChartBitmap);
            BuoyChartPix.DrawChart(ChartGraph, System.Drawing.Color.FromArgb(224, 224, 224), new Rectangle(new Point(0, 0), ChartBitmap.Size), false);
            using (FileStream png = File.Create(BuoyLogPath + Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Buoy" + Buoy.ToString() + "_" + Hour.ToString() + ".png")) ChartBitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png); // a stream: libgdiplus would take the '\' path literally
            ChartBitmap.Dispose();
            ChartGraph.Dispose();
        }
        /// <summary>
        /// Works in two passes over the ponds. The first pass builds BuoyInfo.html from templates,
        /// writes CSVs from each buoy's calibration and test files, and tracks the largest and
        /// smallest values. The second pass rounds those extremes into shared limits and draws
        /// every buoy PNG with them, so charts of different ponds use one scale.
        /// </summary>
        void PrintBuoyCharts()
        {
            // This routine does two things, it prints diagnostic & buoy charts to the disk, 
            //and builds a diagnostic , farm html page, that is loaded into computer diagnostics.

            ZALNENO.CalLog Pondlog = new ZALNENO.CalLog(64);
            ZALNENO.BuoyLog Calbuoylog = new ZALNENO.BuoyLog();
            ZALNENO.BuoyLog testBuoylog = new ZALNENO.BuoyLog();
            // These accumulators span all ponds. MinTemp starts high and the maxima start at zero,
            // so the first value read replaces them.
            int MaxMv = 0;
            int MinTemp = 500;
            int MaxTemp = 0;
            int MaxMvBuoy = 0;
            int MaxAmpsBuoy = 0;
            bool Celsius;
            lock (AwConfig.View.ThreadLock)
            {
                Celsius = AwConfig.View.Celsius;
            }
            StringBuilder html = new StringBuilder();
            StringBuilder ThePondHtml = new StringBuilder();
            
            string PondCalTableHtml;
            string PondHtml;
            try
            {
                // The page header comes from an embedded resource and the per-buoy block from
                // Web\BodyTemplate.html beside the executable. If either read fails, both are
                // replaced by short placeholder text and the page is still written.
                PondCalTableHtml = ReadTextResourceFromAssembly("Quaroza.WebTemplates.DiagPageTemplate.html");
                
                PondHtml = System.IO.File.ReadAllText(Application.StartupPath + "\\Web\\BodyTemplate.html");
                
            
            }
            catch
            {
                PondCalTableHtml = "Missing Header template";
                PondHtml = "Missing Body template";
            }
           
            lock (AwConfig.WebPage.ThreadLock)
            {
                // FarmNameHere and VersionInfoHere are replaced once in the header. The body
                // tokens are filled per buoy below.
                html.Append(PondCalTableHtml.Replace("FarmNameHere", AwConfig.WebPage.FarmName));
                html.Replace("VersionInfoHere", AwConfig.View.Version.VersionString());
            }

            for (int pond = 0; pond < 50; pond++)
            {
                // This local string holds the cleaned pond name and hides the nested class of the
                // same name. Inside this loop the class is reached as Logging.PondFileNameBuilder.
                string PondFileNameBuilder = Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name);
                string Buoy1Test8Name = BuoyLogPath + PondFileNameBuilder + "_Test1_8";
                string Buoy1Test20Name = BuoyLogPath + PondFileNameBuilder + "_Test1_20";
                string Buoy1CalHistory = BuoyLogPath + PondFileNameBuilder + "_CalHistory1";
                string Buoy1Cal = BuoyLogPath + PondFileNameBuilder + "_Cal1";
                string Buoy1Prior = BuoyLogPath + PondFileNameBuilder + "_Cal1Prior";


                string Buoy2Test8Name = BuoyLogPath + PondFileNameBuilder + "_Test2_8";
                string Buoy2Test20Name = BuoyLogPath + PondFileNameBuilder + "_Test2_20";
                string Buoy2CalHistory = BuoyLogPath + PondFileNameBuilder + "_CalHistory2";
                string Buoy2Cal = BuoyLogPath + PondFileNameBuilder + "_Cal2";

                // Abort is checked before each pond, so a stop leaves BuoyInfo.html unwritten for
                // this run.
                if (abort)
                    return;
                lock (MP.Datalock[pond])
                {
                    // Only enabled, in-service ponds that are not harvest buoys get a page block
                    // and CSVs. Disabled ponds still go through the chart pass below.
                    if (MP.PondConfig.Pond[pond].Enabled && MP.PondConfig.Pond[pond].InService  && !MP.PondConfig.Pond[pond].HarvestBuoy)
                    {
                        //buoy 1
                        StringBuilder ThePond2Html = new StringBuilder(PondHtml.Replace("PondNameHere", MP.PondConfig.Pond[pond].Name));
                        // Each Replace swaps every copy of a literal token in the template block.
                        // The tokens point the block's links and images at this pond's buoy 1
                        // files, for example Name_Test1_8.csv and Name_Buoy1_8.png.
                        ThePond2Html.Replace("BuoyNameHere", MP.PondConfig.Pond[pond].Buoy1);
                        ThePond2Html.Replace("DivIdHere", Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name));
                        ThePond2Html.Replace("Test_8", PondFileNameBuilder + "_Test1_8");
                        ThePond2Html.Replace("Test_20", PondFileNameBuilder + "_Test1_20");
                        ThePond2Html.Replace("CalHistory", PondFileNameBuilder + "_CalHistory1");
                        ThePond2Html.Replace("Buoy1_8", Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Buoy1_8");
                        ThePond2Html.Replace("Buoy1_20", Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Buoy1_20");
                        ThePond2Html.Replace("Cal_History", PondFileNameBuilder + "_CalHistory1");
                        // For a file that does not exist, File.GetLastWriteTime returns a fixed
                        // placeholder time instead of throwing, so the page shows that time rather
                        // than failing.
                        ThePond2Html.Replace("Buoy-1_8-Date", File.GetLastWriteTime(Buoy1Test8Name + ".bin").ToString("MM-dd-yy HH:mm"));
                        // " P cal" marks that the hour-20 chart is drawn against the prior
                        // calibration file, matching the Prior choice in PrintSavePngBuoyChart.
                        if (System.IO.File.Exists(Buoy1Prior + ".bin"))
                            ThePond2Html.Replace("Buoy-1_20-Date", File.GetLastWriteTime(Buoy1Test20Name + ".bin").ToString("MM-dd-yy HH:mm") + " P cal");
                        else
                            ThePond2Html.Replace("Buoy-1_20-Date", File.GetLastWriteTime(Buoy1Test20Name + ".bin").ToString("MM-dd-yy HH:mm"));
                        ThePond2Html.Replace("Cal-History-Date", File.GetLastWriteTime(Buoy1CalHistory + ".bin").ToString("MM-dd-yy HH:mm"));
                        ThePondHtml.Append(ThePond2Html.ToString());
                        // Reads the 64-entry calibration history and writes it as
                        // Name_CalHistory1.csv. If the .bin is missing, the catch skips both the
                        // CSV and the scale updates for it.
                        try
                        {
                            Pondlog.CopyIn(File.ReadAllBytes(Buoy1CalHistory + ".bin"));
                            //pitch a csv file
                            StringBuilder sb = new StringBuilder();
                            sb.Append("Mv,Temp,Pressure,Date,\r\n");
                            for (int i = 0; i < 64; i++)
                            {
                                // mV and pressure are stored in hundredths and temperature in
                                // tenths. A CaMv of 1234 prints "12.34", and a Temp of 253 prints
                                // "25.3C" or "77.5F".
                                sb.Append((Pondlog.CaMv(i) * 0.01).ToString("0.00") + ",");
                                if (Celsius)
                                    sb.Append((Pondlog.Temp(i) * 0.1).ToString("0.0") + "C,");
                                else
                                    sb.Append((Pondlog.Temp(i) * 0.1 * 9.0 / 5.0 + 32.0).ToString("0.0") + "F,");
                                sb.Append((Pondlog.Pressure(i) * 0.01).ToString("0.00") + ",");
                                sb.Append(Pondlog.ReadTime(i).ToString() + ",\r\n");
                                // Raw values feed the shared limits, before any scaling, and MaxMv
                                // and the temperature range end up as PrintSavePngCalLogChart's
                                // limits.
                                if (Pondlog.Temp(i) > MaxTemp)
                                    MaxTemp = Pondlog.Temp(i);
                                if (Pondlog.Temp(i) < MinTemp)
                                    MinTemp = Pondlog.Temp(i);
                                if (Pondlog.CaMv(i) > MaxMv)
                                    MaxMv = Pondlog.CaMv(i);
                            }
                            System.IO.File.WriteAllText(Buoy1CalHistory + ".csv", sb.ToString());
                        }
                        catch
                        {
                            //do no more
                        }

                        try
                        {
                            // Pairs the current calibration run with the hour-8 test run, 64
                            // samples each, into Name_Test1_8.csv. The sample peaks also widen the
                            // shared amp and mV limits.
                            Calbuoylog.FillFromArray(System.IO.File.ReadAllBytes(Buoy1Cal + ".bin"), 0); ;
                            testBuoylog.FillFromArray(System.IO.File.ReadAllBytes(Buoy1Test8Name + ".bin"), 0);
                            StringBuilder buoysb = new StringBuilder();
                            buoysb.Append("Test pump,Test MV,Test time,Cal Pump,Cal Mv,Cal time,\r\n");
                            for (int i = 0; i < 64; i++)
                            {
                                buoysb.Append((testBuoylog.Amps(i) * 0.01).ToString("0.00") + ",");
                                buoysb.Append((testBuoylog.MV(i) * 0.01).ToString("0.00") + ",");
                                // The time column counts tenths of a second, 600 per minute, at 34
                                // per test sample and 56 per cal sample. At i = 20, test gives
                                // 680, printed "1:8.0", and cal gives 1120, printed "1:52.0".
                                int period = (i * 34);
                                buoysb.Append((period / 600).ToString("0"));
                                buoysb.Append(":" + ((period % 600) * 0.1).ToString("0.0"));
                                buoysb.Append(",");

                                buoysb.Append((Calbuoylog.Amps(i) * 0.01).ToString("0.00") + ",");
                                buoysb.Append((Calbuoylog.MV(i) * 0.01).ToString("0.00") + ",");
                                period = (i * 56);
                                buoysb.Append((period / 600).ToString("0"));
                                buoysb.Append(":" + ((period % 600) * 0.1).ToString("0.0"));
                                buoysb.Append(",\r\n");

                                if (Calbuoylog.MV(i) > MaxMvBuoy)
                                    MaxMvBuoy = Calbuoylog.MV(i);
                                if (testBuoylog.MV(i) > MaxMvBuoy)
                                    MaxMvBuoy = testBuoylog.MV(i);
                                if (Calbuoylog.Amps(i) > MaxAmpsBuoy)
                                    MaxAmpsBuoy = Calbuoylog.Amps(i);
                                if (testBuoylog.Amps(i) > MaxAmpsBuoy)
                                    MaxAmpsBuoy = testBuoylog.Amps(i);

                            }
                            System.IO.File.WriteAllText(Buoy1Test8Name + ".csv", buoysb.ToString());
                        }
                        catch
                        {
                            //no file present
                        }
                        // Same layout for the hour-20 test, but against the prior calibration when
                        // Name_Cal1Prior.bin exists, as the hour-20 chart does.
                        try
                        {
                            if (System.IO.File.Exists(Buoy1Prior + ".bin"))
                                Calbuoylog.FillFromArray(System.IO.File.ReadAllBytes(Buoy1Prior + ".bin"), 0);
                            else
                                Calbuoylog.FillFromArray(System.IO.File.ReadAllBytes(Buoy1Cal + ".bin"), 0);
                            testBuoylog.FillFromArray(System.IO.File.ReadAllBytes(Buoy1Test20Name + ".bin"), 0);
                            StringBuilder buoysb = new StringBuilder();
                            buoysb.Append("Test pump,Test MV,Test time,Cal Pump,Cal Mv,Cal time,\r\n");
                            for (int i = 0; i < 64; i++)
                            {
                                buoysb.Append((testBuoylog.Amps(i) * 0.01).ToString("0.00") + ",");
                                buoysb.Append((testBuoylog.MV(i) * 0.01).ToString("0.00") + ",");
                                int period = (i * 34);
                                buoysb.Append((period / 600).ToString("0"));
                                buoysb.Append(":" + ((period % 600) * 0.1).ToString("0.0"));
                                buoysb.Append(",");

                                buoysb.Append((Calbuoylog.Amps(i) * 0.01).ToString("0.00") + ",");
                                buoysb.Append((Calbuoylog.MV(i) * 0.01).ToString("0.00") + ",");
                                period = (i * 56);
                                buoysb.Append((period / 600).ToString("0"));
                                buoysb.Append(":" + ((period % 600) * 0.1).ToString("0.0"));
                                buoysb.Append(",\r\n");

                                if(Calbuoylog.MV(i) > MaxMvBuoy )
                                    MaxMvBuoy = Calbuoylog.MV(i);
                                if (testBuoylog.MV(i) > MaxMvBuoy)
                                    MaxMvBuoy = testBuoylog.MV(i);
                                if (Calbuoylog.Amps(i) > MaxAmpsBuoy)
                                    MaxAmpsBuoy = Calbuoylog.Amps(i);
                                if (testBuoylog.Amps(i) > MaxAmpsBuoy)
                                    MaxAmpsBuoy = testBuoylog.Amps(i);

                            }
                            System.IO.File.WriteAllText(Buoy1Test20Name + ".csv", buoysb.ToString());
                        }
                        catch
                        {
                            //no file present
                        }
                        //buoy 2
                        if (MP.PondConfig.Pond[pond].UseBuoy2)
                        {
                            // Buoy 2 gets its own page block with the same tokens, using _2 in the
                            // div id and the Test2, CalHistory2 and Buoy2 file names.
                            StringBuilder ThePond3Html = new StringBuilder(PondHtml.Replace("PondNameHere", MP.PondConfig.Pond[pond].Name));
                            ThePond3Html.Replace("BuoyNameHere", MP.PondConfig.Pond[pond].Buoy2);
                            ThePond3Html.Replace("DivIdHere", Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_2");
                            ThePond3Html.Replace("Test_8", PondFileNameBuilder + "_Test2_8");
                            ThePond3Html.Replace("Test_20", PondFileNameBuilder + "_Test2_20");
                            ThePond3Html.Replace("CalHistory", PondFileNameBuilder + "_CalHistory2");
                            ThePond3Html.Replace("Buoy1_8", Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Buoy2_8");
                            ThePond3Html.Replace("Buoy1_20", Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + "_Buoy2_20");
                            ThePond3Html.Replace("Cal_History", PondFileNameBuilder + "_CalHistory2");
                            ThePond3Html.Replace("Buoy-1_8-Date", File.GetLastWriteTime(Buoy2Test8Name + ".bin").ToString("MM-dd-yy HH:mm"));
                            ThePond3Html.Replace("Buoy-1_20-Date", File.GetLastWriteTime(Buoy2Test20Name + ".bin").ToString("MM-dd-yy HH:mm"));
                            ThePond3Html.Replace("Cal-History-Date", File.GetLastWriteTime(Buoy2CalHistory + ".bin").ToString("MM-dd-yy HH:mm"));

                            ThePondHtml.Append(ThePond3Html.ToString());
                        
                                //buoy 2

                            try
                            {
                                // Buoy 2's history CSV reuses Pondlog and adds to the same limits
                                // as buoy 1.
                                Pondlog.CopyIn(File.ReadAllBytes(Buoy2CalHistory + ".bin"));
                                //pitch a csv file
                                StringBuilder sb = new StringBuilder();
                                sb.Append("Mv,Temp,Pressure,Date,\r\n");
                                for (int i = 0; i < 64; i++)
                                {
                                    sb.Append((Pondlog.CaMv(i) * 0.01).ToString("0.00") + ",");
                                    if (Celsius)
                                        sb.Append((Pondlog.Temp(i) * 0.1).ToString("0.0") + "C,");
                                    else
                                        sb.Append((Pondlog.Temp(i) * 0.1 * 9.0 / 5.0 + 32.0).ToString("0.0") + "F,");

                                    sb.Append((Pondlog.Pressure(i) * 0.01).ToString("0.00") + ",");
                                    sb.Append(Pondlog.ReadTime(i).ToString() + ",\r\n");
                                    if (Pondlog.Temp(i) > MaxTemp)
                                        MaxTemp = Pondlog.Temp(i);
                                    if (Pondlog.CaMv(i) > MaxMv)
                                        MaxMv = Pondlog.CaMv(i);
                                }
                                System.IO.File.WriteAllText(Buoy2CalHistory + ".csv", sb.ToString());
                            }
                            catch
                            {
                                //do no more
                            }

                            try
                            {
                                // Buoy 2's hour-8 and hour-20 CSVs always pair with the current
                                // Name_Cal2.bin. No prior file is checked for buoy 2.
                                Calbuoylog.FillFromArray(System.IO.File.ReadAllBytes(Buoy2Cal + ".bin"), 0); ;
                                testBuoylog.FillFromArray(System.IO.File.ReadAllBytes(Buoy2Test8Name + ".bin"), 0);
                                StringBuilder buoysb = new StringBuilder();
                                buoysb.Append("Test pump,Test MV,Test time,Cal Pump,Cal Mv,Cal time,\r\n");
                                for (int i = 0; i < 64; i++)
                                {
                                    buoysb.Append((testBuoylog.Amps(i) * 0.1).ToString("0.0") + ",");
                                    buoysb.Append((testBuoylog.MV(i) * 0.01).ToString("0.00") + ",");
                                    int period = (i * 34);
                                    buoysb.Append((period / 600).ToString("0"));
                                    buoysb.Append(":" + ((period % 600) * 0.1).ToString("0.0"));
                                    buoysb.Append(",");

                                    buoysb.Append((Calbuoylog.Amps(i) * 0.1).ToString("0.0") + ",");
                                    buoysb.Append((Calbuoylog.MV(i) * 0.01).ToString("0.00") + ",");
                                    period = (i * 56);
                                    buoysb.Append((period / 600).ToString("0"));
                                    buoysb.Append(":" + ((period % 600) * 0.1).ToString("0.0"));
                                    buoysb.Append(",\r\n,");

                                    if (Calbuoylog.MV(i) > MaxMvBuoy)
                                        MaxMvBuoy = Calbuoylog.MV(i);
                                    if (testBuoylog.MV(i) > MaxMvBuoy)
                                        MaxMvBuoy = testBuoylog.MV(i);
                                    if (Calbuoylog.Amps(i) > MaxAmpsBuoy)
                                        MaxAmpsBuoy = Calbuoylog.Amps(i);
                                    if (testBuoylog.Amps(i) > MaxAmpsBuoy)
                                        MaxAmpsBuoy = testBuoylog.Amps(i);
                                }
                                System.IO.File.WriteAllText(Buoy2Test8Name + ".csv", buoysb.ToString());
                            }
                            catch
                            {
                                //no file present
                            }
                            try
                            {
                                Calbuoylog.FillFromArray(System.IO.File.ReadAllBytes(Buoy2Cal + ".bin"), 0); ;
                                testBuoylog.FillFromArray(System.IO.File.ReadAllBytes(Buoy2Test20Name + ".bin"), 0);
                                StringBuilder buoysb = new StringBuilder();
                                buoysb.Append("Test pump,Test MV,Test time,Cal Pump,Cal Mv,Cal time,\r\n");
                                for (int i = 0; i < 64; i++)
                                {
                                    buoysb.Append((testBuoylog.Amps(i) * 0.1).ToString("0.0") + ",");
                                    buoysb.Append((testBuoylog.MV(i) * 0.01).ToString("0.00") + ",");
                                    int period = (i * 34);
                                    buoysb.Append((period / 600).ToString("0"));
                                    buoysb.Append(":" + ((period % 600) * 0.1).ToString("0.0"));
                                    buoysb.Append(",");

                                    buoysb.Append((Calbuoylog.Amps(i) * 0.1).ToString("0.0") + ",");
                                    buoysb.Append((Calbuoylog.MV(i) * 0.01).ToString("0.00") + ",");
                                    period = (i * 56);
                                    buoysb.Append((period / 600).ToString("0"));
                                    buoysb.Append(":" + ((period % 600) * 0.1).ToString("0.0"));
                                    buoysb.Append(",\r\n,");

                                    if (Calbuoylog.MV(i) > MaxMvBuoy)
                                        MaxMvBuoy = Calbuoylog.MV(i);
                                    if (testBuoylog.MV(i) > MaxMvBuoy)
                                        MaxMvBuoy = testBuoylog.MV(i);
                                    if (Calbuoylog.Amps(i) > MaxAmpsBuoy)
                                        MaxAmpsBuoy = Calbuoylog.Amps(i);
                                    if (testBuoylog.Amps(i) > MaxAmpsBuoy)
                                        MaxAmpsBuoy = testBuoylog.Amps(i);
                                }
                                System.IO.File.WriteAllText(Buoy2Test20Name + ".csv", buoysb.ToString());
                            }
                            catch
                            {
                                //no file present
                            }

                        }//end if
                   }//
                } //lock on this pond
            }//end for each pond

            // The collected blocks of all ponds go into HtmlBodyHere in one step.
            html.Replace("HtmlBodyHere", ThePondHtml.ToString());
            try
            {
                Directory.CreateDirectory(BuoyLogPath); // on a new machine the chart pass below makes it only after this
                System.IO.File.WriteAllText(BuoyLogPath + "BuoyInfo.html", html.ToString());
            }
            catch
            {
                //all hope is lost
            }

            // The image, style sheets and icon the page refers to are copied from the program's
            // Web folder only when missing. A later change to those files in the Web folder does
            // not reach BuoyLogPath.
            if (!System.IO.File.Exists(BuoyLogPath + "QuaroZa_WebAxess.jpg"))
            {
                try
                {
                    System.IO.File.Copy(Application.StartupPath + "\\Web\\QuaroZa_WebAxess.jpg", BuoyLogPath + "QuaroZa_WebAxess.jpg");
                }
                catch
                {
                }
            }
            if (!System.IO.File.Exists(BuoyLogPath + "StyleSheet.css"))
            {
                try
                {
                    System.IO.File.Copy(Application.StartupPath + "\\Web\\StyleSheet.css", BuoyLogPath + "StyleSheet.css");
                }
                catch
                {

                }
            }
            if (!System.IO.File.Exists(BuoyLogPath + "StyleSheetPrint.css"))
            {
                try
                {
                    System.IO.File.Copy(Application.StartupPath + "\\Web\\StyleSheetPrint.css", BuoyLogPath + "StyleSheetPrint.css");
                }
                catch
                {

                }
            }
            if (!System.IO.File.Exists(BuoyLogPath + "Quaroza Icon.ico"))
            {
                try
                {
                    System.IO.File.Copy(Application.StartupPath + "\\Web\\Quaroza Icon.ico", BuoyLogPath + "Quaroza Icon.ico");
                }
                catch
                {

                }
            }


            // Turns the extremes into round chart limits: add headroom, then drop to a multiple.
            // Amps 137 becomes 167, then 160. Buoy mV 4210 becomes 4735, then 4500. MaxTemp 312
            // becomes 320 and stays 320.
            MaxAmpsBuoy += 30;
            MaxMvBuoy += 525;
            MinTemp -= 8;
            MaxTemp += 8;
            MaxMv += 525;

           
            MaxAmpsBuoy -= MaxAmpsBuoy % 20;
            MaxMvBuoy -= MaxMvBuoy % 500;
            // MinTemp is lowered by 8, then has its remainder modulo 5 added. For example, 250
            // becomes 242, then 244. If no history was read, MinTemp goes from 500 to 494 and
            // MaxTemp from 0 to 5.
            MinTemp += MinTemp % 5;
            MaxTemp -= MaxTemp % 5;
            MaxMv -= MaxMv % 500;
            //set limits
            if (MaxMv > 10000) MaxMv = 10000;
            // The caps keep MaxMv at or under 10000, temperature within 0 to 500, and amps at or
            // under 250, whatever the files held.
            if (MaxTemp > 500) MaxTemp = 500;
            if (MinTemp < 0) MinTemp = 0;
            if (MaxAmpsBuoy > 250) MaxAmpsBuoy = 250;
            //do all printouts
            for (int pond = 0; pond < 50; pond++)
            {
                // The chart pass visits all 50 indices without checking Enabled. Ponds without
                // buoy files return early from the print helpers.
                if (abort)
                    return;
                lock (MP.Datalock[pond])
                {
                    //buoy 1
                    PrintSavePngBuoyChart(pond,0, 8, MaxAmpsBuoy, MaxMvBuoy, false);
                    // Hour 8 is drawn against the current calibration and hour 20 against the
                    // prior one when present. These match the two hour CSVs and the date labels on
                    // the page.
                    PrintSavePngBuoyChart(pond,0, 20, MaxAmpsBuoy, MaxMvBuoy, true);
                    PrintSavePngCalLogChart(pond,0, MaxTemp, MinTemp, MaxMv);
                    if (MP.PondConfig.Pond[pond].UseBuoy2)
                    {
                        PrintSavePngBuoyChart(pond,1, 8, MaxAmpsBuoy, MaxMvBuoy, false);
                        PrintSavePngBuoyChart(pond,1, 20, MaxAmpsBuoy, MaxMvBuoy, true);
                        PrintSavePngCalLogChart(pond,1, MaxTemp, MinTemp, MaxMv);
                    }
                }
            }
        }

        /// <summary>
        /// Single-buoy version of LogQuarozaPond on a 2304-slot ring of 20-minute entries. It loads
        /// or resets the ring, writes the current slot, saves it, sets the one-day-back DO and
        /// temperature on channel 0, and draws a chart using only the first four aerators.
        /// </summary>
        void LogNorvizoPond(int pond)
        {
           
            try
            {
                //Load old file if it has a valid size, else create a new log and fill it with empty slots.
                byte[] NewFile = ReadFile(SavePath + MP.PondConfig.Pond[pond].Name + ".dat");
                LocalLog.FillFromArray(NewFile);
            }
            catch
            {
                // The reset clears channel 0 and the valid flag across 32 * 24 * 3 = 2304 slots.
                for (int i = 0; i < 32 * 24 * 3; i++)
                {
                    LocalLog.Log[i].DO[0].Value = 0;
                    LocalLog.Log[i].WT[0].Value = 0;
                    LocalLog.Log[i].NorvizoValid = false;
                }
            }
            //put in the new data slot
            WriteSlot(GetNorvizoSlot(), pond);
            //write the entire local file

            WriteFile(SavePath + MP.PondConfig.Pond[pond].Name + ".dat", LocalLog.ArrayFromStruct());

            //get the values from 24 hours ago and put them in Pond (for use by DO-Display)
            int TimeClock;
            // 71 slots back on the 72-per-day ring, wrapped by 2304. For example, slot 5 gives 5 -
            // 71 = -66, then 2238.
            TimeClock = GetNorvizoSlot() - 71;
            if (TimeClock < 0)
                TimeClock += (32 * 24 * 3);

            MP.My_info.Pond[pond].set_DO24(0, LocalLog.Log[TimeClock].DO[0].Value);
            MP.My_info.Pond[pond].set_Temp24(0, LocalLog.Log[TimeClock].WT[0].Value);
            //------------------------------------
            //print and save a chart for the pond.
            //------------------------------------

            int MyChartHours;
            lock (AwConfig.WebPage.ThreadLock)
            {
                MyChartHours = AwConfig.WebPage.ChartHours;
            }
            if (MP.PondConfig.Pond[pond].Logging)
            {
                // This chart has no second buoy and no CO2. The scale limits are read under the
                // view lock, but the unit and colour settings copied in PrintSavePngDoChart are
                // not.
                ChartPix.UseBuoy2 = false;
                ChartPix.Co2 = false;
                lock (AwConfig.View.ThreadLock)
                {
                    bool Celsuis = AwConfig.View.Celsius;
                    ChartPix.Co2Bottom = AwConfig.View.Co2Bottom;
                    ChartPix.Co2Top = AwConfig.View.Co2Top;
                    ChartPix.DoBottom = AwConfig.View.DoBottom;
                    ChartPix.DoTop = AwConfig.View.DoTop;
                    ChartPix.TempTop = AwConfig.View.TempTop;
                    ChartPix.TempBottom = AwConfig.View.TempBottom;
                }
                ChartPix.Buoy1 = MP.PondConfig.Pond[pond].Buoy1;
                // Aerators 0 to 3 are copied and 4 and 5 are switched off. Entries 6 to 11 keep
                // whatever an earlier chart left in ChartPix.
                for (int i = 0; i < 4; i++)
                {
                    ChartPix.AerEnables[i] = MP.PondConfig.Pond[pond].get_EnabledAerators(i);
                    ChartPix.AerNames[i] = MP.PondConfig.Pond[pond].get_AeratorName(i);
                }
                for (int i = 4; i < 6; i++)
                    ChartPix.AerEnables[i] = false;
                ChartPix.LocalLog.FillFromArray(LocalLog.ArrayFromStruct());
                ChartPix.LocalLog.SetNorvizoReadLogIm();
                ChartPix.QuarozaDisplay = false;
                ChartPix.TimeStart = 0;
                // Three 20-minute slots per hour, so 24 hours charts 72 slots.
                ChartPix.TimeRange = MyChartHours * 3;

                if (!Directory.Exists(SavePath + "Web\\"))
                    Directory.CreateDirectory(SavePath + "Web\\");

                Bitmap ChartBitmap = new Bitmap(500, 380);
                Graphics ChartGraph = Graphics.FromImage(ChartBitmap);
                ChartPix.DrawChart(ChartGraph, System.Drawing.Color.FromArgb(224, 224, 224), new Rectangle(new Point(0, 0), ChartBitmap.Size), 0, MyChartHours * 3, false, 1.0f);
                try
                {
                    using (FileStream png = File.Create(SavePath + "Web\\" + PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + ".png")) ChartBitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png); // a stream: libgdiplus would take the '\' path literally
                    // The .dat written next to the PNG holds 576 ordered entries from the chart
                    // copy.
                    File.WriteAllBytes(SavePath + "Web\\" + PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + ".dat", ChartPix.LocalLog.ArrayFromLogOrd(576));
               }
                catch(Exception e)
                {
                    Console.WriteLine(e.ToString());
                }

                ChartBitmap.Dispose();
                ChartGraph.Dispose();
            }
        }
        /// <summary>
        /// Returns whether bit BP of value is set. With value 0x05 and BP 2, the mask is 4 and 5
        /// &amp; 4 = 4, so the result is true. BP 1 gives 0, so false.
        /// </summary>
        bool BCV(int BP, byte value)
        {
            int x = 1 << BP;
            if ((value & x) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Fills the first qty slots of LocalLog from 32-byte records. Bytes 0 to 7 hold four
        /// 16-bit DO and temperature values, 8 to 19 six 16-bit aerator amps, 20 to 23 four test
        /// and cal amp bytes, 26 the aerator on bits, and 27 to 31 year-2000, month, day, hour and
        /// minute. Bytes 24 and 25 are not read. The array must hold at least qty * 32 bytes.
        /// </summary>
        void ReadFillArrary(byte[] FileArray, int qty)
        {
            // This fills the local log from a file array.
            int Slot;
            for (int i = 0; i < qty; i++)
            {
                Slot = i * 32;
                LocalLog.Log[i].DO[0].Value = BitConverter.ToUInt16(FileArray, Slot);
                LocalLog.Log[i].DO[1].Value = BitConverter.ToUInt16(FileArray, Slot + 2);
                // Stored temperatures are doubled on load. The cast to ushort keeps the low 16
                // bits of the product.
                LocalLog.Log[i].WT[0].Value = (ushort)(BitConverter.ToUInt16(FileArray, Slot+4) * 2);
                LocalLog.Log[i].WT[1].Value = (ushort)(BitConverter.ToUInt16(FileArray, Slot+6) * 2);
                LocalLog.Log[i].Aerator[0].Amps = BitConverter.ToInt16(FileArray, Slot + 8);
                LocalLog.Log[i].Aerator[1].Amps = BitConverter.ToInt16(FileArray, Slot + 10);
                LocalLog.Log[i].Aerator[2].Amps = BitConverter.ToInt16(FileArray, Slot + 12);
                LocalLog.Log[i].Aerator[3].Amps = BitConverter.ToInt16(FileArray, Slot + 14);
                LocalLog.Log[i].Aerator[4].Amps = BitConverter.ToInt16(FileArray, Slot + 16);
                LocalLog.Log[i].Aerator[5].Amps = BitConverter.ToInt16(FileArray, Slot + 18);
                // These records carry only six aerators, so aerators 6 to 11 are zeroed and
                // switched off.
                LocalLog.Log[i].Aerator[6].Amps = 0;
                LocalLog.Log[i].Aerator[7].Amps = 0;
                LocalLog.Log[i].Aerator[8].Amps = 0;
                LocalLog.Log[i].Aerator[9].Amps = 0;
                LocalLog.Log[i].Aerator[10].Amps = 0;
                LocalLog.Log[i].Aerator[11].Amps = 0;
                // Each amp byte is doubled and cast to byte, which keeps only the low 8 bits. A
                // stored 100 becomes 200, and a stored 130 becomes 260 - 256 = 4.
                LocalLog.Log[i].BT[0].Amps = (byte)(FileArray[Slot + 20] * 2);
                LocalLog.Log[i].BC[0].Amps = (byte)(FileArray[Slot + 21] * 2);
                LocalLog.Log[i].BT[1].Amps = (byte)(FileArray[Slot + 22] * 2);
                LocalLog.Log[i].BC[1].Amps = (byte)(FileArray[Slot + 23] * 2);
                // Bit n of byte 26 gives aerator n's on state, for n from 0 to 5, through BCV.
                LocalLog.Log[i].Aerator[0].ON = BCV(0, FileArray[Slot + 26]);
                LocalLog.Log[i].Aerator[1].ON = BCV(1, FileArray[Slot + 26]);
                LocalLog.Log[i].Aerator[2].ON = BCV(2, FileArray[Slot + 26]);
                LocalLog.Log[i].Aerator[3].ON = BCV(3, FileArray[Slot + 26]);
                LocalLog.Log[i].Aerator[4].ON = BCV(4, FileArray[Slot + 26]);
                LocalLog.Log[i].Aerator[5].ON = BCV(5, FileArray[Slot + 26]);
                LocalLog.Log[i].Aerator[6].ON = false;
                LocalLog.Log[i].Aerator[7].ON = false;
                LocalLog.Log[i].Aerator[8].ON = false;
                LocalLog.Log[i].Aerator[9].ON = false;
                LocalLog.Log[i].Aerator[10].ON = false;
                LocalLog.Log[i].Aerator[11].ON = false;
                try
                {
                    // A record whose bytes do not form a valid date, such as month 0, gets
                    // default(DateTime) instead of failing the whole load.
                    LocalLog.Log[i].TimeDate = new DateTime(FileArray[Slot + 27] + 2000, FileArray[Slot + 28], FileArray[Slot + 29], FileArray[Slot + 30], FileArray[Slot + 31], 0);
                }
                catch
                {
                    LocalLog.Log[i].TimeDate = new DateTime();
                }
            }
        }
        /// <summary>
        /// Writes the current live reading of one pond into LocalLog at Slot. The caller supplies
        /// the slot from GetQuarozaSlot or GetNorvizoSlot, and the caller saves the ring
        /// afterwards.
        /// </summary>
        void WriteSlot(int Slot, int pond)
        {
            //write pond data to local log.
            bool Celsius;
            lock (AwConfig.View.ThreadLock)
            {
                Celsius = AwConfig.View.Celsius;
            }
            // Every written slot is stamped with UTC time and flagged UTC, so the stamp is in the
            // same clock as the slot index.
            LocalLog.Log[Slot].UTC = true;
            LocalLog.Log[Slot].TimeDate = DateTime.UtcNow;
            //is communication good?
            if (!MP.My_info.Pond[pond].CommunicationError && MP.PondConfig.Pond[pond].InService)
            {
                // Both buoy channels are copied even for a pond without a second buoy.
                for (int i = 0; i < 2; i++)
                {
                    LocalLog.Log[Slot].DO[i].Value = (ushort)MP.My_info.Pond[pond].get_DO(i);
                    LocalLog.Log[Slot].WT[i].Value = (ushort)MP.My_info.Pond[pond].get_Temp(i);
                    LocalLog.Log[Slot].BT[i].Amps = MP.My_info.Pond[pond].TestAmps[i];
                    LocalLog.Log[Slot].BC[i].Amps = MP.My_info.Pond[pond].Calamps[i];
                }
                // Gen2 fields come from the live data only for Is2630 ponds. Other ponds get zero
                // period, voltage and solar and a fixed pressure value of 2992.
                if (MP.PondConfig.Pond[pond].Is2630)
                {
                    LocalLog.Log[Slot].gen2Interface.timePeriod = MP.My_info.Pond[pond].timePeriod;
                    LocalLog.Log[Slot].gen2Interface.mainsVoltage = MP.My_info.Pond[pond].mainsVoltage;
                    LocalLog.Log[Slot].gen2Interface.solarRadiance = (uint)MP.My_info.Pond[pond].solarRadiance;
                    LocalLog.Log[Slot].gen2Interface.baroPressureInt = (int)MP.My_info.Pond[pond].baroPressure;
                }
                else
                {
                    LocalLog.Log[Slot].gen2Interface.timePeriod = 0;
                    LocalLog.Log[Slot].gen2Interface.mainsVoltage = 0.0;
                    LocalLog.Log[Slot].gen2Interface.solarRadiance = 0;
                    LocalLog.Log[Slot].gen2Interface.baroPressureInt = 2992;
                }
                for (int i = 0; i < 12; i++)
                {
                    LocalLog.Log[Slot].Aerator[i].Amps = MP.My_info.Pond[pond].AeratorAmps(i);
                    // An aerator counts as on when its amps exceed 10. Amps are kept in tenths, as
                    // the CSV's *0.1 shows, so that is above 1.0.
                    LocalLog.Log[Slot].Aerator[i].ON = MP.My_info.Pond[pond].AeratorAmps(i) > 10 ? true : false;
                }
            }
            else //all to zero!  mark the slot as bad
            {
                // A comms error or an out-of-service pond zeroes DO, temperature, buoy amps and
                // all aerators in the slot, though the time stamp is still written.
                for (int i = 0; i < 2; i++)
                {
                    LocalLog.Log[Slot].DO[i].Value = 0;
                    LocalLog.Log[Slot].WT[i].Value = 0;
                    LocalLog.Log[Slot].BC[i].Amps = 0;
                    LocalLog.Log[Slot].BT[i].Amps = 0;
                }
                for (int i = 0; i < 12; i++)
                {
                    LocalLog.Log[Slot].Aerator[i].Amps = 0;
                    LocalLog.Log[Slot].Aerator[i].ON = false;
                }

            }
        }
        /// <summary>
        /// Replaces the file's contents: FileMode.Create truncates an existing file. It returns
        /// false and writes the exception to the console on any failure.
        /// </summary>
        bool WriteFile(string _FileName, byte[] ByteArray)
        {
            try
            {
                FileStream MyFileStream;
                MyFileStream = new FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                MyFileStream.Write(ByteArray, 0, ByteArray.Length);
                MyFileStream.Close();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception caught in process: {0}", e.ToString());
            }
            return false;
        }
        /// <summary>
        /// Returns the whole file, or null on any exception, for example a missing file. Callers
        /// check for null or size before use.
        /// </summary>
        byte[] ReadFile(string filename)
        {
            try
            {
                FileStream MyFileStream;
                MyFileStream = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                byte[] FileArray = new byte[MyFileStream.Length];
                MyFileStream.Read(FileArray, 0, Convert.ToInt32(MyFileStream.Length));
                MyFileStream.Close();

                return FileArray;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Loads a pond's ring file into Download for a caller outside the loops, holding that
        /// pond's Datalock. It returns false for a missing file, any size other than 147456 bytes,
        /// or a failed fill.
        /// </summary>
        public bool LoadDownLoadFromFile(int pond, ref ZALNENO.ComputerLog Download)
        {
            //lock my data
            lock (MP.Datalock[pond])
            {
                byte[] NewFile = ReadFile(Logging.SavePath + MP.PondConfig.Pond[pond].Name + ".dat");
                if (NewFile == null)
                    return false;
                // Only files of the current ring size are accepted. A 98304-byte file of the older
                // layout is refused here and is converted only by PreLoad24.
                if (NewFile.Length != 147456)
                    return false;
                try
                {
                    Download.FillFromArray(NewFile);
                    Download.SetQuarozaReadLog();
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
       

        /// <summary>
        /// Called at start-up for each logging pond. It upgrades an older-format file if needed,
        /// then sets the pond's 24-hour-ago DO and temperature from the ring, as LogQuarozaPond
        /// does after each write.
        /// </summary>
        public bool PreLoad24(int pond)
        {
            //lock my data
            lock (MP.Datalock[pond])
            {
                try
                {
                    String filename = SavePath + MP.PondConfig.Pond[pond].Name + ".dat";
                    
                    //get my data from file
                    Byte[] NewFile = ReadFile(filename);
                    //check its size
                    if (NewFile.Length == 98304)
                    {
                        // A 98304-byte file is 3072 records of 32 bytes, the layout ReadFillArrary
                        // reads. It is converted into LocalLog, saved in the current layout and
                        // read back. A missing file leaves NewFile null, so Length throws and the
                        // catch returns false.
                        ConvertPond(pond, NewFile);
                        WriteFile(filename,LocalLog.ArrayFromStruct());
                        NewFile = ReadFile(filename);
                    }
                    if ((NewFile == null) || (NewFile.Length != 147456))
                        return false;
                    // Downloadlock guards the LocalLog fill and lookup here, and
                    // LoadFileFromDownload also takes it.
                    lock (MP.Downloadlock)
                    {
                        LocalLog.FillFromArray(NewFile);
                        int TimeClock;
                        TimeClock = GetQuarozaSlot() - 95;
                        if (TimeClock < 0)
                            TimeClock += (32 * 96);

                        MP.My_info.Pond[pond].set_DO24(0, LocalLog.Log[TimeClock].DO[0].Value);
                        MP.My_info.Pond[pond].set_DO24(1, LocalLog.Log[TimeClock].DO[1].Value);
                        MP.My_info.Pond[pond].set_Temp24(0, LocalLog.Log[TimeClock].WT[0].Value);
                        MP.My_info.Pond[pond].set_Temp24(1, LocalLog.Log[TimeClock].WT[1].Value);
                    }
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills LocalLog from 32-byte records under the pond lock and LogLock. It always returns
        /// true, and a short array throws to the caller.
        /// </summary>
        public bool ConvertPond(int pond, byte[] ByteArray)
        {
            //lock my data
            lock (MP.Datalock[pond])
            {
                lock (LogLock)
                {
                    ///Convert an array into a pond local struct
                    ReadFillArrary(ByteArray, 32 * 96);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes a downloaded log to the pond's ring file, replacing it. It holds the pond lock
        /// and Downloadlock so MainLoop's PreLoad24 does not read a half-written file. It returns
        /// WriteFile's result.
        /// </summary>
        public bool LoadFileFromDownload(int pond, ZALNENO.ComputerLog DownLoad)
        {
            //Write and local struct into a file
            
            String filename = SavePath + MP.PondConfig.Pond[pond].Name + ".dat";
            //lock my data
            lock (MP.Datalock[pond])
            {
                lock (MP.Downloadlock)
                {
                    if (!WriteFile(filename, DownLoad.ArrayFromStruct()))
                        return false;
                    return true;
                }
            }
        }
        //Communications----------------
        void XMLout()
        {
            // The save must come first, since the upload sends the PondInfo.xml file written here.
            SaveXmlInfo();
            UploadXML();
        }
        /// <summary>
        /// Builds the farm status XML: farm name, comms, PC power, update time, chart options, then
        /// one Pond element per enabled, in-service, logging pond with alarms, aerators and buoy
        /// readings. The text passes through PondXmlFilter.Filter before it is written to
        /// SavePath\Web\PondInfo.xml.
        /// </summary>
        void SaveXmlInfo()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n\n");
            builder.Append("<FarmInfo>\n");
            builder.Append("\t<Name>");
            lock (AwConfig.WebPage.ThreadLock)
            {
                builder.Append(AwConfig.WebPage.FarmName + "</Name>\n");
                // UpdateFreq 0, the one-minute setting, writes 90, and any other setting writes
                // 150.
                if (AwConfig.WebPage.UpdateFreq == 0)
                    builder.Append("\t<UpdateFreq>90</UpdateFreq>\n");
                else
                    builder.Append("\t<UpdateFreq>150</UpdateFreq>\n");
            }
            builder.Append("\t<CommStatus>");
            if (MP.CommsProcess.CommunicationError())
                builder.Append("ERROR");
            else
                builder.Append("OK");
            builder.Append("</CommStatus>\n");
            builder.Append("\t<Power>\n");
            builder.Append("\t\t<State>");
            // Power state comes from the PC's power status. Online, Offline and Unknown map to
            // text, and any other value leaves State empty.
            PowerStatus status = NativeMethods.GetPowerStatus();
            switch (status.PowerLineStatus)
            {
                case PowerLineStatus.Online:
                    builder.Append("Powered");
                    break;
                case PowerLineStatus.Offline:
                    builder.Append("Un-powered");
                    break;
                case PowerLineStatus.Unknown:
                    builder.Append("Unknown");
                    break;
            }
            builder.Append("</State>\n");
            builder.Append("\t\t<Status>");
            builder.Append(status.BatteryChargeStatus.ToString());
            builder.Append("</Status>\n");
            builder.Append("\t\t<BatteryPercent>");
              // BatteryLifePercent is a fraction, so 0.87 becomes 87 and prints "87%".
              int BatPer = (int)(status.BatteryLifePercent * 100);
            builder.Append(BatPer.ToString() + "%");
            builder.Append("</BatteryPercent>\n");
            builder.Append("\t\t<BatterySeconds>");
              // BatteryLifeRemaining is -1 when Windows cannot estimate it, such as on mains
              // power, and that -1 is sent as is.
              int BatSec = status.BatteryLifeRemaining;
            builder.Append(BatSec.ToString());
            builder.Append("</BatterySeconds>\n");
            builder.Append("\t</Power>\n");
            builder.Append("\t<LastUpdate>Last update " + DateTime.Now.ToString("ddd") + " " + DateTime.Now.ToString("M/dd/yyyy") + " " + DateTime.Now.ToString("t") + "</LastUpdate>\n");
            
            // Whole seconds since the Unix epoch in UTC, cut to int.
            int SecondsSince = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
            builder.Append("\t<LastUpdateUnix>" + (SecondsSince).ToString() + "</LastUpdateUnix>\n");
            builder.Append("\t<ChartOptions>\n");
            lock (AwConfig.View.ThreadLock)
            {
                builder.Append("\t\t<Celsius>");
                if (AwConfig.View.Celsius)
                    builder.Append("true");
                else
                    builder.Append("false");
                builder.Append("</Celsius>\n");
                builder.Append("\t\t<Co2Bottom>" + AwConfig.View.Co2Bottom + "</Co2Bottom>\n");
                builder.Append("\t\t<Co2Top>" + AwConfig.View.Co2Top + "</Co2Top>\n");
                builder.Append("\t\t<DoBottom>" + AwConfig.View.DoBottom + "</DoBottom>\n");
                builder.Append("\t\t<DoTop>" + AwConfig.View.DoTop + "</DoTop>\n");
                builder.Append("\t\t<TempTop>" + AwConfig.View.TempTop + "</TempTop>\n");
                builder.Append("\t\t<TempBottom>" + AwConfig.View.TempBottom + "</TempBottom>\n");
            }
            lock (AwConfig.WebPage.ThreadLock)
            {
                builder.Append("\t\t<ChartHours>" + AwConfig.WebPage.ChartHours + "</ChartHours>\n");
            }
            builder.Append("\t</ChartOptions>\n");
            for (int pond = 0; pond < 50; pond++)
            {
                lock (MP.Datalock[pond])
                {
                    if (MP.PondConfig.Pond[pond].Enabled && MP.PondConfig.Pond[pond].InService && MP.PondConfig.Pond[pond].Logging)
                    {
                        builder.Append("\t<Pond>\n");
                        builder.Append("\t\t<Name>" + MP.PondConfig.Pond[pond].Name + "</Name>\n");
                        builder.Append("\t\t<HB20>" + MP.PondConfig.Pond[pond].HarvestBuoy.ToString() + "</HB20>\n");
                        builder.Append("\t\t<Is2630>" + MP.PondConfig.Pond[pond].Is2630.ToString() + "</Is2630>\n");
                        // The harvest-buoy battery is in tenths, so 124 prints "12.4". Power reads
                        // OFF when either the communication-error bit or the mains-lost bit is
                        // set.
                        float v = MP.My_info.Pond[pond].HarvestBattery;
                        v /= 10.0f;
                        builder.Append("\t\t<HB20Battery>" + v.ToString("0.0") + "</HB20Battery>\n");

                        //if no comm than no power status.
                        if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.COMMUNICATION_ERROR)))//test for communication error bit.
                            builder.Append("\t\t<Power>OFF</Power>\n");
                        else
                            if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc( ZALNENO.Names.MAINS_POWER_LOST)))//test for mains power lost bit.
                            builder.Append("\t\t<Power>OFF</Power>\n");
                        else
                            builder.Append("\t\t<Power>ON</Power>\n");
                        builder.Append("\t\t<SystemMessage>");
                        if (MP.My_info.Pond[pond].Maintenance)
                            builder.Append(" - service mode");
                        if (MP.My_info.Pond[pond].Generator)
                            builder.Append(" - Generator");
                        if (MP.My_info.Pond[pond].Seine_Mode)
                            builder.Append(" - Seine");
                        if (MP.PondConfig.Pond[pond].HarvestBuoy)
                            builder.Append(" - Harvest Buoy");
                        builder.Append("</SystemMessage>\n");
                        builder.Append("\t\t<PriorityRing>\n");
                        // The ring colour is picked by the first matching rule in a fixed order:
                        // maintenance, the two comm-fault priorities, seine, no-poll, no-comm,
                        // sensor, high-risk, generator, DO alarms, harvest buoy, then green.
                        // Moving a rule changes which state wins when several hold at once.
                        ZALNENO.alarmPriorities info = MP.My_info.BitInfo.findHighPriority(MP.My_info.Pond[pond].AL_Values.allbits);
                        string Color;
                        string AlternateColor;
                        if (MP.My_info.Pond[pond].Maintenance)
                        {
                            Color = "Maintenance";
                            AlternateColor = "LowFlash";
                        }
                        else if (info == ZALNENO.alarmPriorities.COMM_IP_FAULT_0F) //programming comm error first
                        {
                            Color = "Red";
                            AlternateColor = "Yellow";
                        }
                        else if (info == ZALNENO.alarmPriorities.COMM_INT_FAULT_0E_0F)
                        {
                            Color = "Red";
                            AlternateColor = "LowFlash";
                        }
                        else if (MP.My_info.Pond[pond].Seine_Mode)
                        {
                            Color = "Seine";
                            AlternateColor = "LowFlash";
                        } 
                        //test for a priority 8 alarm
                        //If found then show grey alternation otherwise a constant red priority.
                        else if (info == ZALNENO.alarmPriorities.NO_POLL_08)
                        {
                            // A no-poll alarm alternates red and grey while a pending OK bit of
                            // that priority exists, and is steady red otherwise. The sensor rule
                            // below does the same with orange.
                            if (MP.My_info.BitInfo.priorityFound(MP.My_info.pendingOkBits(pond), ZALNENO.alarmPriorities.NO_POLL_08))
                            {
                                Color = "Red";
                                AlternateColor = "Grey";
                            }
                            else
                                Color = AlternateColor = "Red";
                        }
                        //just plain no comms
                        else if (MP.My_info.BitInfo.priorityNakCompare(MP.My_info.Pond[pond].AL_Values.allbits, MP.My_info.Pond[pond].AL_OK.allbits, ZALNENO.alarmPriorities.NO_COMM_04))
                        {
                            Color = "Red";
                            AlternateColor = "Grey";
                        }
                        //test for a priority 7 alarm
                        //If found then show grey alternation otherwise just a constant orange
                        else if (info == ZALNENO.alarmPriorities.SENSOR_FDTD_07)
                        {
                            if (MP.My_info.BitInfo.priorityFound(MP.My_info.pendingOkBits(pond), ZALNENO.alarmPriorities.SENSOR_FDTD_07))
                            {
                                Color = "Orange";
                                AlternateColor = "Grey";
                            }
                            else
                                Color = AlternateColor = "Orange";
                        }
                        else if (MP.My_info.BitInfo.priorityNakCompare(MP.My_info.Pond[pond].AL_Values.allbits, MP.My_info.Pond[pond].AL_OK.allbits, ZALNENO.alarmPriorities.HIGH_RISK_03))
                              Color = AlternateColor = "Red";
                        else
                            if (MP.My_info.Pond[pond].Generator)
                              Color =  AlternateColor = "Generator";
                        else if (info ==  ZALNENO.alarmPriorities.DO_ALARMS_05)
                                Color =  AlternateColor = "Yellow";
                        else if(MP.PondConfig.Pond[pond].HarvestBuoy)
                                Color = AlternateColor = "Seine";
                            else
                                Color = AlternateColor = "Green";

                        builder.Append(string.Format("\t\t\t<Color>{0}</Color>\n", Color));
                        builder.Append(string.Format("\t\t\t<AltColor>{0}</AltColor>\n", AlternateColor));
                        // The corner flags are bools formatted as True or False. The left one is
                        // set by any no-comm, no-poll or sensor alarm, and the right one by any DO
                        // alarm.
                        builder.Append(string.Format("\t\t\t<LeftCorner>{0}</LeftCorner>\n", (MP.My_info.BitInfo.priorityFound(MP.My_info.Pond[pond].AL_Values.allbits, ZALNENO.alarmPriorities.NO_COMM_04) || MP.My_info.BitInfo.priorityFound(MP.My_info.Pond[pond].AL_Values.allbits, ZALNENO.alarmPriorities.NO_POLL_08)) || MP.My_info.BitInfo.priorityFound(MP.My_info.Pond[pond].AL_Values.allbits, ZALNENO.alarmPriorities.SENSOR_FDTD_07)));
                        builder.Append(string.Format("\t\t\t<RightCorner>{0}</RightCorner>\n", MP.My_info.BitInfo.priorityFound(MP.My_info.Pond[pond].AL_Values.allbits, ZALNENO.alarmPriorities.DO_ALARMS_05)));

                        builder.Append("\t\t</PriorityRing>\n");
                        // Ring repeats the primary colour outside PriorityRing.
                        builder.Append(string.Format("\t\t<Ring>{0}</Ring>\n", Color));
                        FillAlerts(builder, pond);
                        FillAlarms(builder, pond);
                        builder.Append("\t\t<LastPoll>" + MP.My_info.Pond[pond].LastPoll.ToString("ddd") + " " + MP.My_info.Pond[pond].LastPoll.ToString("M/dd/yyyy") + " " + MP.My_info.Pond[pond].LastPoll.ToString("T") + "</LastPoll>\n");
                        builder.Append("\t\t<Aeration>\n");
                        // Only enabled aerators are listed. Index keeps each one's position out of
                        // 12, so gaps in the list still map to the right aerator.
                        for (int i = 0; i < 12; i++)
                        {
                            if (MP.PondConfig.Pond[pond].get_EnabledAerators(i))
                            {
                                builder.Append("\t\t\t<Names>" + MP.PondConfig.Pond[pond].get_AeratorName(i) + "</Names>\n");
                                builder.Append("\t\t\t<Index>" + i + "</Index>\n");
                                // During a radio failure, the message is either high amps for a
                                // red indicator or "No Polls".
                                if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.RADIO_FAIL)))
                                {
                                    if (MP.My_info.Pond[pond].Indicators(i) == ZALNENO.UTLS.IndicatorColors.red)
                                        builder.Append("\t\t\t<Messages>Off - High Amps " + PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(i), 1) + "</Messages>\n");
                                    else
                                        builder.Append("\t\t\t<Messages>Off - No Polls</Messages>\n");
                                }
                                else if (MP.My_info.Pond[pond].Indicators(i) == ZALNENO.UTLS.IndicatorColors.gray)
                                    builder.Append("\t\t\t<Messages>Off</Messages>\n");
                                else if (MP.My_info.Pond[pond].Indicators(i) == ZALNENO.UTLS.IndicatorColors.leafs)
                                    builder.Append("\t\t\t<Messages>On Hand</Messages>\n");
                                else if (MP.My_info.Pond[pond].Indicators(i) == ZALNENO.UTLS.IndicatorColors.green)
                                    builder.Append("\t\t\t<Messages>On</Messages>\n");
                                else if (MP.My_info.Pond[pond].Indicators(i) == ZALNENO.UTLS.IndicatorColors.yellow)
                                    if (MP.My_info.Pond[pond].Relay_State(i))
                                        builder.Append("\t\t\t<Messages>On - High amps " + PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(i), 1) + "</Messages>\n");
                                    else
                                        builder.Append("\t\t\t<Messages>Off - High amps " + PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(i), 1) + "</Messages>\n");
                                else if (MP.My_info.Pond[pond].Indicators(i) == ZALNENO.UTLS.IndicatorColors.red)
                                {
                                    builder.Append("\t\t\t<Messages>");
                                    if (MP.My_info.Pond[pond].Relay_State(i))
                                        builder.Append("On - ");
                                    else
                                        builder.Append("Off - ");
                                    if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.HIGH_LOW_NO_RELAY_AMPS_PRIOR_0) + i))
                                        builder.Append("Low amps " + PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(i), 1));
                                    else
                                        if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.OVER_AMPS_PRIOR_1) + i))
                                        builder.Append("Over amps " + PondXmlFilter.NumToString(MP.My_info.Pond[pond].AeratorBlowAmps(i), 1));
                                    else
                                            if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.NO_AMP_SENSOR_PRIOR_6) + i))
                                        builder.Append("Amp sensor");
                                    else
                                        builder.Append("Unspecified error");
                                    builder.Append("</Messages>\n");
                                }
                                // Zero amps prints "Off". Other values are tenths, so 153 prints
                                // "15.3".
                                if (MP.My_info.Pond[pond].AeratorAmps(i) == 0)
                                    builder.Append("\t\t\t<Amps>Off</Amps>\n");
                                else
                                    builder.Append("\t\t\t<Amps>" + (MP.My_info.Pond[pond].AeratorAmps(i) * 0.1M).ToString("0.0") + "</Amps>\n");


                                builder.Append("\t\t\t<Indicators>");
                                // During a radio failure, every indicator except red is reported
                                // as Gray. Otherwise, leafs is reported as Yellow.
                                if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.RADIO_FAIL)))
                                {
                                    switch (MP.My_info.Pond[pond].Indicators(i))
                                    {
                                        case ZALNENO.UTLS.IndicatorColors.gray:
                                            builder.Append("Gray");
                                            break;
                                        case ZALNENO.UTLS.IndicatorColors.green:
                                            builder.Append("Gray");
                                            break;
                                        case ZALNENO.UTLS.IndicatorColors.yellow:
                                            builder.Append("Gray");
                                            break;
                                        case ZALNENO.UTLS.IndicatorColors.leafs:
                                            builder.Append("Gray");
                                            break;
                                        case ZALNENO.UTLS.IndicatorColors.red:
                                            builder.Append("Red");
                                            break;
                                    }

                                }
                                else
                                {
                                    switch (MP.My_info.Pond[pond].Indicators(i))
                                    {
                                        case ZALNENO.UTLS.IndicatorColors.gray:
                                            builder.Append("Gray");
                                            break;
                                        case ZALNENO.UTLS.IndicatorColors.green:
                                            builder.Append("Green");
                                            break;
                                        case ZALNENO.UTLS.IndicatorColors.yellow:
                                            builder.Append("Yellow");
                                            break;
                                        case ZALNENO.UTLS.IndicatorColors.leafs:
                                            builder.Append("Yellow");
                                            break;
                                        case ZALNENO.UTLS.IndicatorColors.red:
                                            builder.Append("Red");
                                            break;
                                    }
                                }
                                builder.Append("</Indicators>\n");
                            }
                        }
                        builder.Append("\t\t</Aeration>\n");
                        builder.Append("\t\t<BuoyInfo>\n");
                        builder.Append("\t\t\t<Names>" + MP.PondConfig.Pond[pond].Buoy1 + "</Names>\n");
                        // ActiveDDO is sent as a lowercase literal, unlike the True and False of
                        // the bool tags above.
                        if (MP.My_info.Pond[pond].ActiveDDO)
                            builder.Append("\t\t\t<ActiveDDO>true</ActiveDDO>\n");
                        else
                            builder.Append("\t\t\t<ActiveDDO>false</ActiveDDO>\n");
                        // A buoy switched off sends "N.B". A buoy with no comms sends its last DO
                        // as whole units plus ".?", using integer division, so 65 becomes "6.?".
                        if (MP.My_info.Pond[pond].Buoy1IsOff)
                        {
                            builder.Append("\t\t\t<DO>N.B</DO>\n");
                            builder.Append("\t\t\t<DDO>N.B</DDO>\n");
                        }
                        else if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.BUOY_NO_COM_1_47)))
                        {
                            builder.Append("\t\t\t<DO>" + (MP.My_info.Pond[pond].get_DO(0) / 10) + ".?</DO>\n");
                        }
                        else if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.RADIO_FAIL)))
                        {
                            builder.Append("\t\t\t<DO>" + (MP.My_info.Pond[pond].get_DO(0) / 10) + ".?</DO>\n");
                            builder.Append("\t\t\t<DDO>" + (MP.My_info.Pond[pond].get_DDO(0) / 10) + ".?</DDO>\n");

                        }
                        else
                        {
                            builder.Append("\t\t\t<DO>" + (MP.My_info.Pond[pond].get_DO(0) / 10.0f).ToString("0.0") + "</DO>\n");
                            builder.Append("\t\t\t<DDO>" + (MP.My_info.Pond[pond].get_DDO(0) / 10.0f).ToString("0.0") + "</DDO>\n");
                        }
                        // DO24 is the one-day-back value set by LogQuarozaPond or PreLoad24.
                        builder.Append("\t\t\t<DO24>" + (MP.My_info.Pond[pond].get_DO24(0) / 10.0f).ToString("0.0") + "</DO24>\n");
                        builder.Append("\t\t\t<Temp>");
                        if (AwConfig.View.Celsius)
                            builder.Append((MP.My_info.Pond[pond].get_Temp(0) / 10.0f).ToString("0.0"));
                        else
                        {
                            // Fahrenheit in tenths with integer math: 253 gives 253*9/5 = 455,
                            // plus 320 makes 775, printed "77.5".
                            int Temp = MP.My_info.Pond[pond].get_Temp(0) * 9 / 5 + 320;
                            builder.Append((Temp / 10.0f).ToString("0.0"));
                        }
                        builder.Append("</Temp>\n");

                        if (MP.PondConfig.Pond[pond].UseBuoy2)
                        {
                            builder.Append("\t\t\t<Names>" + MP.PondConfig.Pond[pond].Buoy2 + "</Names>\n");
                            if (MP.My_info.Pond[pond].Buoy2IsOff)
                            {
                                builder.Append("\t\t\t<DO>N.B</DO>\n");
                                builder.Append("\t\t\t<DDO>N.B</DDO>\n");
                            }
                            else if (MP.My_info.Pond[pond].AL_Values.get_Bit(MP.My_info.BitInfo.Loc(ZALNENO.Names.BUOY_NO_COM_1_47)))// no radio comms with this buoy
                            {
                                builder.Append("\t\t\t<DO>" + (MP.My_info.Pond[pond].get_DO(1) / 10) + ".?</DO>\n");
                                builder.Append("\t\t\t<DDO>" + (MP.My_info.Pond[pond].get_DDO(1) / 10) + ".?</DDO>\n");
                            }
                            else
                            {
                                builder.Append("\t\t\t<DO>" + (MP.My_info.Pond[pond].get_DO(1) / 10.0f).ToString("0.0") + "</DO>\n");
                                builder.Append("\t\t\t<DDO>" + (MP.My_info.Pond[pond].get_DDO(1) / 10.0f).ToString("0.0") + "</DDO>\n");
                            }
                            builder.Append("\t\t\t<DO24>" + (MP.My_info.Pond[pond].get_DO24(1) / 10.0f).ToString("0.0") + "</DO24>\n");
                            builder.Append("\t\t\t<Temp>");
                            if (AwConfig.View.Celsius)
                                builder.Append((MP.My_info.Pond[pond].get_Temp(1) / 10.0f).ToString("0.0"));
                            else
                            {
                                int Temp = ((MP.My_info.Pond[pond].get_Temp(1) * 9 / 5) + 320);
                                builder.Append((Temp / 10.0f).ToString("0.0"));
                            }
                            builder.Append("</Temp>\n");
                        }
                        //if we have a carbon dioxide, add it to the info
                        if (MP.PondConfig.Pond[pond].CO2)
                        {
                            // CO2 is sent from the second DO channel, scaled by tenths like DO.
                            builder.Append("\t\t\t<CO2>" + (MP.My_info.Pond[pond].get_DO(1) / 10.0f).ToString("0.0") + "</CO2>\n");
                        }
                        builder.Append("\t\t</BuoyInfo>\n");
                        builder.Append("\t</Pond>\n");
                    }
                }
            }
            builder.Append("</FarmInfo>\n");
            // Filter escapes every ampersand in the finished document. Text appended to the
            // builder must not already contain escaped entities, or they are escaped a second
            // time.
            if (!Directory.Exists(SavePath + "Web\\"))
                Directory.CreateDirectory(SavePath + "Web\\");
            System.IO.File.WriteAllText(SavePath + "Web\\PondInfo.xml", PondXmlFilter.Filter(builder.ToString()));
        }
        void SaveHTML5ChartInfo()
        {
            for (int pond = 0; pond < 50; pond++)
            {
                lock (MP.Datalock[pond])
                {
                    if (MP.PondConfig.Pond[pond].Enabled && MP.PondConfig.Pond[pond].InService && MP.PondConfig.Pond[pond].Logging)
                    {
                        PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the file-name form of a pond name, used for every per-pond chart, CSV and upload
        /// name. Characters invalid in file names and spaces become underscores, so "North 3/A"
        /// becomes "North_3_A". Two names that differ only in such characters map to the same
        /// files.
        /// </summary>
        static public class PondFileNameBuilder
        {
            public static string BuildName(string Name)
            {
                StringBuilder temp = new StringBuilder(Name);
                foreach (char C in System.IO.Path.GetInvalidFileNameChars())
                    temp.Replace(C, '_');
                temp.Replace(" ", "_");
                return temp.ToString();
            }
        }

        static public class PondXmlFilter
        {
            /// <summary>
            /// Replaces only "&amp;" with "&amp;amp;". Other characters pass through unchanged.
            /// </summary>
            public static string Filter(string value)
            {
                StringBuilder filter = new StringBuilder(value);
                filter.Replace("&", "&amp;");
                return filter.ToString();
            }

            /// <summary>
            /// Moves an integer with implied decimals into text. With Value 1234 and ImpliedDecimal
            /// 1, the value is divided by 10 and formatted "#0.0", giving "123.4".
            /// </summary>
            public static string NumToString(int Value, int ImpliedDecimal)
            {
                double myValue = Value;
                myValue /= Math.Pow(10.0, ImpliedDecimal);
                String format = "#0.";
                for (int i = 0; i < ImpliedDecimal; i++)
                    format += "0";
                return myValue.ToString(format);
            }
        }
        /// <summary>
        /// Writes the Alerts element. Green means no alert. Yellow lists every set alert bit, each
        /// with its message and the time the bit was set, in short date-time form.
        /// </summary>
        private void FillAlerts(StringBuilder XML, int p)
        {

            XML.Append("\t\t<Alerts>\n");
            XML.Append("\t\t\t<Color>");
            if (!MP.My_info.Pond[p].Alert)
                XML.Append("Green</Color>\n");
            else
            {
                XML.Append("Yellow</Color>\n");

                // QuarozaBits lists the bit positions of the alert type, and each is tested in
                // AL_Values.
                int[] BitIndex = MP.My_info.BitInfo.QuarozaBits(ZALNENO.ItemType.Alert);
                for (int i = 0; i < BitIndex.Length; i++)
                {
                    if (MP.My_info.Pond[p].AL_Values.get_Bit(BitIndex[i]))
                    {
                        XML.Append("\t\t\t<Messages>");
                        XML.Append(MP.AlarmsProccess.Al_Message(p, BitIndex[i], false) + " " + MP.My_info.Pond[p].AL_Time(BitIndex[i]).ToString("g"));
                        XML.Append("</Messages>\n");
                    }
                }
            }
            XML.Append("\t\t</Alerts>\n");
        }

        /// <summary>
        /// Same layout as FillAlerts for alarm bits, with Red instead of Yellow when the pond's
        /// Alarm flag is set.
        /// </summary>
        void FillAlarms(StringBuilder XML, int p)
        {

            XML.Append("\t\t<Alarms>\n");
            XML.Append("\t\t\t<Color>");
            if (!MP.My_info.Pond[p].Alarm)
                XML.Append("Green</Color>\n");
            else
            {
                XML.Append("Red</Color>\n");

                int[] BitIndex = MP.My_info.BitInfo.QuarozaBits(ZALNENO.ItemType.Alarm);
                for (int i = 0; i < BitIndex.Length; i++)
                {
                    if (MP.My_info.Pond[p].AL_Values.get_Bit(BitIndex[i]))
                    {
                        XML.Append("\t\t\t<Messages>");
                        XML.Append(MP.AlarmsProccess.Al_Message(p, BitIndex[i], false) + " " + MP.My_info.Pond[p].AL_Time(BitIndex[i]).ToString("g"));
                        XML.Append("</Messages>\n");
                    }
                }
            }
            XML.Append("\t\t</Alarms>\n");
        }
        /// <summary>
        /// Lists the diagnostic files for every enabled, in-service pond: BuoyInfo.html, history
        /// and test CSVs, and history and buoy PNGs. It then uploads them from BuoyLogPath. Names
        /// must match those PrintBuoyCharts writes.
        /// </summary>
        void PrepUploadDiagnostics()
        {

            StringBuilder FileList = new StringBuilder();
            
            FileList.Append("BuoyInfo.html,");
            for (int pond = 0; pond < 50; pond++)
            {
                lock (MP.Datalock[pond])
                {
                    string PondFileNameBuilder = Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name);
                    string Buoy1Test8Name = PondFileNameBuilder + "_Test1_8";
                    string Buoy1Test20Name = PondFileNameBuilder + "_Test1_20";
                    string Buoy1CalHistory = PondFileNameBuilder + "_CalHistory1";


                    string Buoy2Test8Name = PondFileNameBuilder + "_Test2_8";
                    string Buoy2Test20Name = PondFileNameBuilder + "_Test2_20";
                    string Buoy2CalHistory = PondFileNameBuilder + "_CalHistory2";
                    if (MP.PondConfig.Pond[pond].Enabled && MP.PondConfig.Pond[pond].InService)
                    {
                        // add the csv.

                        FileList.Append(Buoy1CalHistory + ".csv,");
                        FileList.Append(Buoy1CalHistory + ".png,");
                        FileList.Append(Buoy1Test8Name + ".csv,");
                        FileList.Append(Buoy1Test20Name + ".csv,");

                        FileList.Append(PondFileNameBuilder + "_Buoy1_8.png,");
                        FileList.Append(PondFileNameBuilder + "_Buoy1_20.png,");

                        if (MP.PondConfig.Pond[pond].UseBuoy2)
                        {
                            // add the csv.
                            FileList.Append(Buoy2CalHistory + ".csv,");
                            FileList.Append(Buoy2CalHistory + ".png,");
                            FileList.Append(Buoy2Test8Name + ".csv,");
                            FileList.Append(Buoy2Test20Name + ".csv,");

                            FileList.Append(PondFileNameBuilder + "_Buoy2_8.png,");
                            FileList.Append(PondFileNameBuilder + "_Buoy2_20.png,");
                        }
                    }
                }
            }
            // Each name ends with a comma, so the split leaves an empty last entry. The existence
            // check in UploadBuoyListHTTP skips it.
            string[] temp = FileList.ToString().Split(new Char[] { ',' });
            UploadBuoyList(temp);

        }
        /// <summary>
        /// Builds Configs.html with one table row per enabled, in-service pond, and stores it in
        /// ConfigStorePath with the version bytes and day-named copies of the config database and
        /// pond file. It then uploads them and each pond's .bin or .2630 file. Assets are copied
        /// only when missing.
        /// </summary>
        void PrepUploadPondConfigs()
        {
            if (!Directory.Exists(ConfigStorePath))
                Directory.CreateDirectory(ConfigStorePath);
          


            if (!File.Exists(ConfigStorePath + "QuaroZa_WebAxess.jpg"))
            {
                try
                {
                    File.Copy(Application.StartupPath + "\\Web\\QuaroZa_WebAxess.jpg", ConfigStorePath + "QuaroZa_WebAxess.jpg");
                }
                catch
                {
                }
            }
            if (!File.Exists(ConfigStorePath + "StyleSheet.css"))
            {
                try
                {
                    File.Copy(Application.StartupPath + "\\Web\\StyleSheet.css", ConfigStorePath + "StyleSheet.css");
                }
                catch
                {

                }
            }
            if (!File.Exists(ConfigStorePath + "StyleSheetPrint.css"))
            {
                try
                {
                    File.Copy(Application.StartupPath + "\\Web\\StyleSheetPrint.css", ConfigStorePath + "StyleSheetPrint.css");
                }
                catch
                {

                }
            }
            if (!File.Exists(ConfigStorePath + "Quaroza Icon.ico"))
            {
                try
                {
                    File.Copy(Application.StartupPath + "\\Web\\Quaroza Icon.ico", ConfigStorePath + "Quaroza Icon.ico");
                }
                catch
                {

                }
            }
            StringBuilder html = new StringBuilder();
            StringBuilder FarmHTML = new StringBuilder();
            StringBuilder bodyList = new StringBuilder();
            string ThePondCalTableHtml;
            try
            {
                ThePondCalTableHtml = ReadTextResourceFromAssembly("Quaroza.WebTemplates.DiagPageTemplate.html");

            }
            catch
            {
                ThePondCalTableHtml = "Missing Header template";
            }
            // Built-in table frame. Its BodyTemplateHere token receives the per-pond rows, and the
            // frame then goes into the header's HtmlBodyHere.
            string ConfigHtml = "<div class=\"PondWide GreenBorder\"><table width=\"100%\"><tr><td>Config</td><td>Firmware</td><td>RSSI AW </td><td>RSSI MN </td><td>Success</td><td>Repeater</td><td>RN</td></tr>BodyTemplateHere</table></div>";
            try
            {
               
                string ConfigListTableHtml = System.IO.File.ReadAllText(Application.StartupPath + "\\Web\\ConfigTableTemplate.html");
            }
            catch {

            }
            lock (AwConfig.WebPage.ThreadLock)
            {
                html.Append(ThePondCalTableHtml.Replace("FarmNameHere", AwConfig.WebPage.FarmName));
                html.Replace("VersionInfoHere", AwConfig.View.Version.VersionString());
            }

     
              for (int pond = 0; pond < 50; pond++)
            {
                lock (MP.Datalock[pond])
                {
                    if (MP.PondConfig.Pond[pond].Enabled && MP.PondConfig.Pond[pond].InService)
                    {
                       
                        string rssiRepeater = "..";
                        string rn = "..";
                        // Ponds with firmware 2092 or above report RF mode and RN. Older ones keep
                        // ".." in both columns.
                        if (MP.My_info.Pond[pond].FirmWare >= 2092) //wireless Radio
                        {
                            rn = MP.My_info.Pond[pond].RfRn.ToString();
                            switch (MP.My_info.Pond[pond].RfMode)
                            {
                                case ZALNENO.RfModes.repeater:
                                    rssiRepeater = "Repeater";
                                    break;
                                case ZALNENO.RfModes.node:
                                    rssiRepeater = "--Node--";
                                    break;
                                default:
                                    rssiRepeater = "...";
                                    break;
                            }
                        }
                        //Write the line here
                        string version;
                        if (MP.PondConfig.Pond[pond].Is2630)
                            version = MP.My_info.Pond[pond].firmwareGen2;
                        else
                            version = MP.My_info.Pond[pond].FirmWareString;
                        // Gen2-capable Is2630 ponds link to a .2630 file and show the far RSSI.
                        // Others link to .bin and show "..". The upload list below follows the
                        // same rule.
                        if (MP.PondConfig.Pond[pond].Is2630 && MP.My_info.Pond[pond].firmware2630 >= ZALNENO.FIRMWARE.MIN_2630_GEN2_API)
                        {
                            String buffer = String.Format("<tr><td><a href=\"{0}.2630\">{1}</a></td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td></tr>",
                                PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name),
                                PondXmlFilter.Filter(MP.PondConfig.Pond[pond].Name),
                                PondXmlFilter.Filter(version),
                                PondXmlFilter.Filter((MP.My_info.Pond[pond].RssiAverage).ToString()),
                                PondXmlFilter.Filter((MP.My_info.Pond[pond].FarRSSIAverage).ToString()),
                                PondXmlFilter.Filter(MP.My_info.Pond[pond].PollPercent.ToString() + "%"),
                                rssiRepeater, rn);
                            bodyList.Append(buffer);
                        }
                        else
                        {
                            String buffer = String.Format("<tr><td><a href=\"{0}.bin\">{1}</a></td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td></tr>",
                                PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name),
                                PondXmlFilter.Filter(MP.PondConfig.Pond[pond].Name),
                                PondXmlFilter.Filter(version),
                                PondXmlFilter.Filter((MP.My_info.Pond[pond].RssiAverage).ToString()),
                                PondXmlFilter.Filter("." + "."),
                                PondXmlFilter.Filter(MP.My_info.Pond[pond].PollPercent.ToString() + "%"),
                                rssiRepeater, rn);
                            bodyList.Append(buffer);
                        }

                    }
                }
            }
            FarmHTML.Append(ConfigHtml.Replace("BodyTemplateHere", bodyList.ToString()));
            html.Replace("HtmlBodyHere", FarmHTML.ToString());

            try
            {
                System.IO.File.WriteAllText(ConfigStorePath + "Configs.html", html.ToString());
                File.WriteAllBytes(ConfigStorePath + "VersionInfo.txt", AwConfig.View.Version.VersionBytes());
                // Copies are named by weekday and overwrite, so the folder keeps at most seven
                // rolling copies of each file.
                File.Copy(Home.NewConfigFilePath, ConfigStorePath + "Quaroza_" + DateTime.Now.DayOfWeek.ToString() + ".db", true);
                File.Copy(Home.PondFilePath, ConfigStorePath + "PondConfig_" + DateTime.Now.DayOfWeek.ToString() + ".ini", true);
            }
            catch(Exception e)
            {
                Console.WriteLine(e.ToString());
            }

            // Lists the files written above and each pond's config file. A file missing from
            // ConfigStorePath is logged and skipped during upload.
            StringBuilder Config = new StringBuilder();
            Config.Append("Configs.html,VersionInfo.txt,");
            Config.Append("Quaroza_" + DateTime.Now.DayOfWeek.ToString() + ".db,");
            Config.Append("PondConfig_" + DateTime.Now.DayOfWeek.ToString() + ".ini,");

            for (int pond = 0; pond < 50; pond++)
            {
                lock (MP.Datalock[pond])
                {
                    if (MP.PondConfig.Pond[pond].Enabled && MP.PondConfig.Pond[pond].InService)
                    {
                        if (MP.PondConfig.Pond[pond].Is2630 && MP.My_info.Pond[pond].firmware2630 >= ZALNENO.FIRMWARE.MIN_2630_GEN2_API)
                        {
                            Config.Append(PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + ".2630,");
                        }
                        else
                        {
                            Config.Append(PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name) + ".bin,");
                        }
                    }
                }
            }
            string[] ConfigList = Config.ToString().Split(new Char[] { ',' });
            UploadConfigList(ConfigList);
        }
        /// <summary>
        /// Collects the cleaned names of enabled, in-service, logging ponds and uploads each one's
        /// PNG and .dat. Nothing is sent when no pond qualifies.
        /// </summary>
        void ChartsOut()
        {
            // build the list of pond file names.
            StringBuilder FileList = new StringBuilder();
            int QtyPonds = 0;
            for (int pond = 0; pond < 50; pond++)
            {
                lock (MP.Datalock[pond])
                {
                    if (MP.PondConfig.Pond[pond].Enabled && MP.PondConfig.Pond[pond].InService && MP.PondConfig.Pond[pond].Logging)
                    {
                        if (QtyPonds > 0)
                            FileList.Append(",");
                        FileList.Append(Logging.PondFileNameBuilder.BuildName(MP.PondConfig.Pond[pond].Name));
                        QtyPonds++;
                    }
                }
            }
            if (QtyPonds > 0)
            {
                string[] temp = FileList.ToString().Split(new Char[] { ',' });
                UploadPix(temp);
            }
        }
        /// <summary>
        /// Settings are reloaded before each upload, so host or credential edits apply on the next
        /// send.
        /// </summary>
        void UploadBuoyList(string[] FileList)
        {
            LoadHttpSettings();
            UploadBuoyListHTTP(FileList);
        }
        /// <summary>
        /// Queues one server action per existing file under BuoyLogPath and sends them in one
        /// batch. Missing files and error replies are logged through the uploader, not thrown.
        /// </summary>
        void UploadBuoyListHTTP(string[] FileList)
        {
           
            try
            {
                ArrayList Actions = new ArrayList();
                for (int i = 0; i < FileList.Length; i++)
                {
                    if (!File.Exists(BuoyLogPath + FileList[i]))
                    {
                        _http.LOG("File Missing :" + BuoyLogPath + FileList[i]);
                        continue;
                    }
                    Actions.Add(new HttpUploader.ServerAction(BuoyLogPath + FileList[i], FileList[i]));
                }
                if (Actions.Count > 0)
                {
                    // Results are read by the same index as Actions, one reply per queued action.
                    string[] Results = _http.PhpServerActions(Actions);
                    for (int i = 0; i < Actions.Count; i++)
                        if (Results[i].Contains("Error"))
                        {
                            _http.LOG("Error at " + i.ToString());
                        }
                }
            }
            catch (Exception e)
            {
             _http.LOG(e.ToString());
            }
        }

        /// <summary>
        /// Reloads the HTTP settings, then sends the config file list.
        /// </summary>
        void UploadConfigList(string[] FileList)
        {
            LoadHttpSettings();
            UploadConfigListHTTP(FileList);
        }

        /// <summary>
        /// Same batch pattern as UploadBuoyListHTTP, reading files from ConfigStorePath.
        /// </summary>
        void UploadConfigListHTTP(string[] FileList)
        {
            try
            {
                ArrayList Actions = new ArrayList();
                _http.LOG("*******  Upload config list  ********");
                for (int i = 0; i < FileList.Length; i++)
                {
                    if (!File.Exists(ConfigStorePath + FileList[i]))
                    {
                        _http.LOG("File Missing :" + ConfigStorePath + FileList[i]);
                        continue;
                    }
                    Actions.Add(new HttpUploader.ServerAction(ConfigStorePath + FileList[i], FileList[i]));
                }
                if (Actions.Count > 0)
                {
                    string[] Results = _http.PhpServerActions(Actions);
                    for (int i = 0; i < Actions.Count; i++)
                        if (Results[i].Contains("Error"))
                        {
                            _http.LOG("Error at " + i.ToString());
                        }
                }
            }
            catch (Exception e)
            {
                _http.LOG(e.ToString());
            }
        }
        /// <summary>
        /// Reloads the HTTP settings, then sends the chart files.
        /// </summary>
        void UploadPix(string[] FileList)
        {
            LoadHttpSettings();
            UploadPixHTTP(FileList);
        }
        /// <summary>
        /// Sends the chart set using two flag files on the server. Each flag's reply is a number,
        /// and a value above -1 means the flag exists. The upload writes the other numbered set,
        /// then moves the flag to name it, so after a full batch the flag names the set written
        /// last.
        /// </summary>
        void UploadPixHTTP(string[] FileList)
        {
            string SaveLocation = Logging.SavePath + "Web\\";
            
            try
            {
                _http.LOG("****** Checking for file flags *****");
                ArrayList Actions = new ArrayList();
                // The first batch only asks for the two flag files, and an error in either reply
                // ends the upload.
                Actions.Add(new HttpUploader.ServerAction("PingPongPic1.flag"));
                Actions.Add(new HttpUploader.ServerAction("PingPongPic2.flag"));
                string[] Results = _http.PhpServerActions(Actions);
                if (Results[0].Contains("Error") || Results[1].Contains("Error"))
                {
                    return;
                }
                Actions.Clear();
                bool Ping = Convert.ToInt32(Results[0]) > -1;
                bool Pong = Convert.ToInt32(Results[1]) > -1;
                _http.LOG("*****   Upload PIX  *********");
                
                // With flag 1 present, files go up as _P2, an existing flag 2 is deleted first,
                // and flag 1 is renamed to flag 2 as the last action.
                if (Ping)
                {
                    
                    // delete the pong if present
                    if (Pong)
                    {
                        Actions.Add(new HttpUploader.ServerAction(HttpUploader.ServerAction.Action.delete, "PingPongPic2.flag", ""));
                    }
                    //send the set.
                    for (int i = 0; i < FileList.Length; i++)
                    {
                        Actions.Add(new HttpUploader.ServerAction(SaveLocation + FileList[i] + ".png", FileList[i] + "_P2.png", true));
                        Actions.Add(new HttpUploader.ServerAction(SaveLocation + FileList[i] + ".dat", FileList[i] + "_P2.dat", true));
                    }
                    //and the flag to rename the pong file to pong.
                    Actions.Add(new HttpUploader.ServerAction(HttpUploader.ServerAction.Action.rename, "PingPongPic1.flag", "PingPongPic2.flag"));
                    Results = _http.PhpServerActions(Actions);
                    for (int i = 0; i < Results.Length; i++)
                        if (Results[i].Contains("Error"))
                        {
                            _http.LOG("Error at " + i.ToString());
                        }

                }
                else if (Pong)
                {
                  
                    //delete the ping if present
                    if (Ping)
                    {
                        Actions.Add(new HttpUploader.ServerAction(HttpUploader.ServerAction.Action.delete, "PingPongPic1.flag", ""));
                    }
                    //send the set
                    for (int i = 0; i < FileList.Length; i++)
                    {
                        // The pong case mirrors the ping case with _P1 and the flags swapped.
                        Actions.Add(new HttpUploader.ServerAction(SaveLocation + FileList[i] + ".png", FileList[i] + "_P1.png", true));
                        Actions.Add(new HttpUploader.ServerAction(SaveLocation + FileList[i] + ".dat", FileList[i] + "_P1.dat", true));
                    }
                    //and the flag to rename the ping file to Ping.
                    Actions.Add(new HttpUploader.ServerAction(HttpUploader.ServerAction.Action.rename, "PingPongPic2.flag", "PingPongPic1.flag"));
                    Results = _http.PhpServerActions(Actions);
                    for (int i = 0; i < Results.Length; i++)
                        if (Results[i].Contains("Error"))
                        {
                            _http.LOG("Error at " + i.ToString());
                        }

                }
                else 
                {
                    // With neither flag, the set goes up as _P1 and the local
                    // Web\PingPongPic1.flag file is uploaded to create flag 1.
                    for (int i = 0; i < FileList.Length; i++)
                    {
                        Actions.Add(new HttpUploader.ServerAction(SaveLocation + FileList[i] + ".png", FileList[i] + "_P1.png", true));
                        Actions.Add(new HttpUploader.ServerAction(SaveLocation + FileList[i] + ".dat", FileList[i] + "_P1.dat", true));
                    }
                    //and the flag to rename the pong file to pong.
                    Actions.Add(new HttpUploader.ServerAction(Application.StartupPath + "\\Web\\PingPongPic1.flag", "PingPongPic1.flag"));
                    Results = _http.PhpServerActions(Actions);
                    for (int i = 0; i < Results.Length; i++)
                        if (Results[i].Contains("Error"))
                        {
                            _http.LOG("Error at " + i.ToString());
                        }
                    
                }
            }
            catch (Exception e)
            {
                 _http.LOG(e.ToString());
            }
        }
        /// <summary>
        /// Reloads the HTTP settings, then sends PondInfo.xml.
        /// </summary>
        void UploadXML()
        {
            LoadHttpSettings();
            UploadXMLHTTP();
        }
        /// <summary>
        /// Sends PondInfo.xml with the same two-flag scheme as UploadPixHTTP, using PingPong1.flag
        /// and PingPong2.flag and target names PondInfo1.xml and PondInfo2.xml. The same first
        /// batch also asks for the farm's link.
        /// </summary>
        void UploadXMLHTTP()
        {
            string SaveLocation = SavePath + "Web\\PondInfo.xml";
            try
            {
                //get the flag files and the web url
                _http.LOG("****** Checking for file flags *****");
                ArrayList Actions = new ArrayList();
                Actions.Add(new HttpUploader.ServerAction("PingPong1.flag"));
                Actions.Add(new HttpUploader.ServerAction("PingPong2.flag"));
                // The third action's reply is the path that is appended to a fixed site prefix to
                // set WebUrl.
                Actions.Add(new HttpUploader.ServerAction(HttpUploader.ServerAction.Action.link, "",""));
                string[] Results = _http.PhpServerActions(Actions);
                if (Results[0].Contains("Error") || Results[1].Contains("Error"))
                {
                    return;
                }
                // WebUrl is updated only when both flag replies are free of errors.
                WebUrl = "https://farms.example/"+Results[2];
                Actions.Clear();
              
                _http.LOG("**********   Upload XML  *********************");

                //check to see which files are there.
                bool Ping = Convert.ToInt32(Results[0]) > -1;
                bool Pong = Convert.ToInt32(Results[1]) > -1;
                if (Ping)
                {
                    // if both are there, delete the pong
                    if (Pong)
                    {
                        Actions.Add(new HttpUploader.ServerAction(HttpUploader.ServerAction.Action.delete, "PingPong2.flag", ""));
                    }
                    //send the file.
                    Actions.Add(new HttpUploader.ServerAction(SaveLocation, "PondInfo2.xml", true));
                    //and the flag to rename the pong file to pong.
                    Actions.Add(new HttpUploader.ServerAction(HttpUploader.ServerAction.Action.rename, "PingPong1.flag", "PingPong2.flag"));
                    Results = _http.PhpServerActions(Actions);
                }
                else if (Pong)
                {
                    //if both are there, delete the ping
                    if (Ping)
                    {
                        Actions.Add(new HttpUploader.ServerAction(HttpUploader.ServerAction.Action.delete, "PingPong1.flag", ""));
                    }
                    //send the file
                    Actions.Add(new HttpUploader.ServerAction(SaveLocation, "PondInfo1.xml", true));
                    //and the flag to rename the ping file to Ping.
                    Actions.Add(new HttpUploader.ServerAction(HttpUploader.ServerAction.Action.rename, "PingPong2.flag", "PingPong1.flag"));
                    Results = _http.PhpServerActions(Actions);
                }
                else // no flags
                {
                    Actions.Add(new HttpUploader.ServerAction(SaveLocation, "PondInfo1.xml", true));
                    //and the flag to rename the pong file to pong.
                    Actions.Add(new HttpUploader.ServerAction(Application.StartupPath + "\\Web\\PingPong1.flag", "PingPong1.flag"));
                    Results = _http.PhpServerActions(Actions);

                }
                if (Results[0].Contains("Error") || Results[0].Contains("Error"))
                {
                    Console.WriteLine("** Upload Error **");
                }

           }
            catch (Exception e)
            {
                _http.LOG(e.ToString());
                Console.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// Copies the user name, password, host and debug flag into the uploader under the web
        /// config lock, then points its log at HTTPErrorLogPath.
        /// </summary>
        void LoadHttpSettings()
        {
            lock (AwConfig.WebPage.ThreadLock)
            {
                _http.Username = AwConfig.WebPage.Username;
                _http.Password = AwConfig.WebPage.Password;
                _http.URL = AwConfig.WebPage.HostName;
                _http.LogToFile = AwConfig.WebPage.DebugToLog;
          
            }

            _http.LogFileName = HTTPErrorLogPath;

        }
        /// <summary>
        /// All storage lives under the machine-wide application data folder, in a Quaroza folder,
        /// and each path ends with a separator so file names are appended directly.
        /// </summary>
        public static readonly string SavePath =  Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Quaroza\");
        public static readonly string BuoyLogPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Quaroza\\Buoy\\");
        public static readonly string PondLogPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Quaroza\\Logs\\Pond Logs\\");
        public static readonly string FTPErrorLogPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),@"Quaroza\\Logs\\FTPLogs.txt");
        public static readonly string ConfigStorePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Quaroza\\Configs\\");
        /// <summary>
        /// Chart renderers reused for every chart. ChartPix is used by the logging thread;
        /// CalChartPix and BuoyChartPix by PrintBuoyCharts on the web thread.
        /// </summary>
        private DOchart ChartPix = new DOchart();
        private BuoyCalChart CalChartPix = new BuoyCalChart();
        private BuoyChart BuoyChartPix = new BuoyChart();
        /// <summary>
        /// Guards LocalLog while LogQuarozaPond and ConvertPond fill and save it.
        /// </summary>
        private object LogLock = new object(); 
        /// <summary>
        /// Held around PrintSavePngDoChart's chart drawing and file writes.
        /// </summary>
        private object UploadLock = new object();
        public static readonly string HTTPErrorLogPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"Quaroza\\Logs\\HTTPLogs.txt");
        /// <summary>
        /// Single working copy of a pond's ring log. Each pond's file is loaded into it, changed
        /// and saved in turn, so no pond's data stays in it between calls.
        /// </summary>
        ZALNENO.ComputerLog LocalLog = new ZALNENO.ComputerLog();
        /// <summary>
        /// TraceLog holds the logging thread's watchdog and last exception, TraceWeb the web
        /// thread's.
        /// </summary>
        public TraceItem TraceLog = new TraceItem();
        public TraceItem TraceWeb = new TraceItem();
	    /// <summary>
	    /// Reference instant for all slot arithmetic. Changing it shifts every slot index, so
	    /// existing ring files would no longer line up with the times they were written.
	    /// </summary>
	    private DateTime SlotDate = new DateTime(2010, 1, 1, 0, 1, 0);
        /// <summary>
        /// Starts at construction time, so the 20- and 65-minute fallbacks in WebPageLoop do not
        /// send charts right after start-up.
        /// </summary>
        private DateTime LastChartsOutTimer = DateTime.Now;
        private DateTime TraceStopper = DateTime.Now;
    }
}
