using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Quaroza.Radio_Communication;
using Xunit;
using ZALNENO;

namespace Quaroza.Tests
{
    /// <summary>Logging of polled ponds, the web upload, pond configuration export and import, the watchdog.</summary>
    public class LoggingTests
    {
        /// <summary>A pond file with one enabled, in-service, logging pond at the controller ABC (0x4044).</summary>
        static void WriteLoggingPond(string name)
        {
            StartTests.WritePonds(name);
            byte[] file = File.ReadAllBytes(Home.PondFilePath);
            // Only pond 0's record, the first SizeOfSingle bytes of the file, is read into a
            // one-pond PondConfig, given its flags and copied back in place.
            var config = new PondConfig(1);
            config.Pond[0].CopyIn = file.Take(PondConfig.SizeOfSingle()).ToArray();
            config.Pond[0].InService = true;
            config.Pond[0].Logging = true;
            config.Pond[0].LogToCSV = true;
            Buffer.BlockCopy(config.Pond[0].CopyOut, 0, file, 0, PondConfig.SizeOfSingle());
            // The CRC covers the first 50 KiB and is stored as 8 bytes right after them, so it
            // must be recomputed after any change to a record.
            ulong crc = new CRC(0xffff).crctable(file, 0, 50 * 1024);
            Buffer.BlockCopy(BitConverter.GetBytes(crc), 0, file, 50 * 1024, 8);
            File.WriteAllBytes(Home.PondFilePath, file);
        }

        static Process Start(string file, string args)
        {
            return Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        }

        static void Stop(Process p)
        {
            // Kill on a process that has already ended throws, and that is ignored.
            try { if (!p.HasExited) p.Kill(); } catch (SystemException) { } // gone already
        }

        static void WaitFor(Func<bool> done, int seconds, string what)
        {
            // Polls every 200 ms; once the deadline passes, the assertion fails with the given
            // message.
            var until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < until, what);
                Thread.Sleep(200);
            }
        }

        /// <summary>Runs a private method of the logging process as its worker threads call it.</summary>
        static void Run(Logging log, string method)
        {
            // If the named method does not exist, GetMethod returns null and the Invoke call
            // throws, failing the test.
            typeof(Logging).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(log, null);
        }

        [Fact]
        public void LoggingPassWritesRingLogCsvXmlAndUploadsForAPolledPond()
        {
            string radio = "/tmp/qzl-tr", device = "/tmp/qzl-td", web = Path.Combine(Path.GetTempPath(), "qzl-web-" + Guid.NewGuid().ToString("N"));
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            Process socat = Start("socat", "pty,raw,echo=0,link=" + radio + " pty,raw,echo=0,link=" + device), dev = null, stub = null;
            try
            {
                WaitFor(() => File.Exists(device), 5, "no pty pair");
                dev = Start("mono", Path.Combine(repo, "stubs/device/bin/Debug/net48/device.exe") + " " + device + " ABC:7.5:21.0");
                stub = Start("python3", Path.Combine(repo, "stubs/http/webstub.py") + " 28081 --folder " + web);
                ProgramHost.NewMachine();
                var old = new ConfigSaver();
                old.Radio.Port1name = radio;
                // Settings are supplied as a Quaroza.ini in the older ConfigSaver form, with only
                // the radio port set, to the pty link.
                File.WriteAllBytes(Path.Combine(ProgramHost.DataFolder, "Quaroza.ini"), old.Serialize());
                WriteLoggingPond("North");

                using (var host = new ProgramHost())
                {
                    Home home = host.Home;
                    // A positive DO on pond 0, read under that pond's lock, shows the controller
                    // has been polled at least once.
                    WaitFor(() => { lock (home.Datalock[0]) return home.My_info.Pond[0].get_DO(0) > 0; }, 30, "pond not polled");
                    // The web settings are changed under their section's lock because the
                    // program's threads read them concurrently.
                    lock (AwConfig.WebPage.ThreadLock)
                    {
                        AwConfig.WebPage.HostName = "http://127.0.0.1:28081/upload";
                        AwConfig.WebPage.Enabled = true;
                    }
                    // The log thread at minute 1, 16, 31 or 46, then the web thread's chart and XML minutes.
                    Assert.False(home.CommsProcess.CommunicationError());
                    // Calling each pass directly runs it now, without waiting for the minutes it
                    // is scheduled for.
                    Run(home.LogProcess, "AerLoop");
                    Run(home.LogProcess, "ChartsOut");
                    Run(home.LogProcess, "XMLout");
                    Run(home.LogProcess, "PrintBuoyCharts");

                    // The ring log file has exactly the size of a whole serialized ComputerLog, so
                    // the file is written in full and not appended to.
                    Assert.Equal(new ComputerLog().ArrayFromStruct().Length, new FileInfo(Path.Combine(ProgramHost.DataFolder, "North.dat")).Length);
                    var ring = new ComputerLog();
                    ring.FillFromArray(File.ReadAllBytes(Path.Combine(ProgramHost.DataFolder, "North.dat")));
                    Assert.InRange(ring.Log.Count(s => s.DO[0].Value >= 70 && s.DO[0].Value <= 80), 1, 1);
                    string csv = File.ReadAllText(Directory.GetFiles(Path.Combine(ProgramHost.DataFolder, "Logs", "Pond Logs"), "North *.csv").Single());
                    // Each CSV row starts after CRLF with a date, a time and then the DO, here
                    // 7.x.
                    Assert.Matches(@"\r\n[0-9/]+,[0-9:]+,7\.[0-9],", csv);
                    Assert.True(new FileInfo(Path.Combine(ProgramHost.DataFolder, "Web", "North.png")).Length > 0);
                    Assert.Contains("North", File.ReadAllText(Path.Combine(ProgramHost.DataFolder, "Web", "PondInfo.xml")));
                    string page = File.ReadAllText(Path.Combine(ProgramHost.DataFolder, "Buoy", "BuoyInfo.html"));
                    Assert.Contains("<h2>North: ", page);
                    Assert.Contains(AwConfig.WebPage.FarmName, page);

                    Assert.Equal(File.ReadAllBytes(Path.Combine(ProgramHost.DataFolder, "Web", "North.png")), File.ReadAllBytes(Path.Combine(web, "North_P1.png")));
                    Assert.True(File.Exists(Path.Combine(web, "PingPongPic1.flag")));
                    Assert.Contains("North", File.ReadAllText(Path.Combine(web, "PondInfo1.xml")));
                    Assert.True(File.Exists(Path.Combine(web, "PingPong1.flag")));
                    // The expected URL carries the farm's user name with its space encoded as %20.
                    Assert.Equal("https://farms.example/farms/User%20Name", home.LogProcess.WebUrl);

                    // PondHome > Graphs > Update from Monitor: 8 days of the controller's DO and amps logs into the ring log.
                    File.Delete(Path.Combine(ProgramHost.DataFolder, "North.dat"));
                    // Deleting North.dat first means the file read afterwards holds only what the
                    // update wrote. CurrentID 0 selects North before the handler runs with null
                    // sender and arguments.
                    host.Ui(() =>
                    {
                        home.Pond_home.CurrentID = 0;
                        return typeof(PondHome).GetMethod("QuarozaUpdate_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(home.Pond_home, new object[] { null, null });
                    });
                    Assert.Contains("North has been logged to file.", host.Dialogs);
                    ring.FillFromArray(File.ReadAllBytes(Path.Combine(ProgramHost.DataFolder, "North.dat")));
                    // 7 × 96 to 8 × 96 is seven to eight days at 96 samples a day, one every 15
                    // minutes, matching log passes at minutes 1, 16, 31 and 46.
                    Assert.InRange(ring.Log.Count(s => s.QuarozaValid && s.Aerator[0].Amps >= 140), 7 * 96, 8 * 96);
                }
            }
            finally
            {
                // Peers are stopped in the reverse of their start order; null entries, left when a
                // start was never reached, are skipped.
                foreach (var p in new[] { stub, dev, socat })
                    if (p != null) Stop(p);
                if (Directory.Exists(web)) Directory.Delete(web, true);
            }
        }

        /// <summary>Runs a private menu handler of the main window on its UI thread.</summary>
        static void Menu(ProgramHost host, string handler)
        {
            host.Ui(() => typeof(Home).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host.Home, new object[] { null, null }));
        }

        static string[] PondNames(ProgramHost host)
        {
            // Empty slots in PondIcon are skipped, so the names come back in slot order.
            return host.Ui(() => host.Home.PondIcon.Where(p => p != null).Select(p => p.Pond_Name).ToArray());
        }

        /// <summary>Answers the main window's file dialogs with the given file, as a user typing its path.</summary>
        static void AnswerFileDialogs(ProgramHost host, string file)
        {
            host.Ui(() =>
            {
                // A WinForms timer ticks on the UI thread. Because the modal dialog's message loop
                // keeps pumping, the tick can fill in a dialog that is open.
                var timer = new System.Windows.Forms.Timer { Interval = 250 };
                timer.Tick += (s, e) =>
                {
                    foreach (string name in new[] { "saveFileDialog1", "openFileDialog1" })
                    {
                        // The dialogs and their parts are reached through private fields by name;
                        // a missing field gives null here and makes the tick throw.
                        var dialog = (FileDialog)typeof(Home).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host.Home);
                        var form = (Form)typeof(FileDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                        // A dialog that has not been created or is not shown is left alone, so
                        // only the one currently open is answered.
                        if (form == null || !form.Visible) continue;
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                    }
                };
                timer.Start();
                // The timer is not stopped, so it answers every file dialog for the rest of the
                // host's life, including those of the later imports.
                return timer;
            });
        }

        [Fact]
        public void ImportOfAnExportedPondConfigRestoresThePonds()
        {
            string file = Path.Combine(Path.GetTempPath(), "qzl-ponds-" + Guid.NewGuid().ToString("N") + ".ini");
            ProgramHost.NewMachine();
            File.WriteAllBytes(Path.Combine(ProgramHost.DataFolder, "Quaroza.ini"), new ConfigSaver().Serialize());
            StartTests.WritePonds("North", "South");
            try
            {
                using (var host = new ProgramHost())
                {
                    AnswerFileDialogs(host, file);
                    Menu(host, "ExportConfig_ItemClick");
                    // The export must be a byte-for-byte copy of the program's pond file.
                    Assert.Equal(File.ReadAllBytes(Home.PondFilePath), File.ReadAllBytes(file));

                    // Deleting slot 0 removes North, leaving South as the only pond.
                    host.Ui(() => { host.Home.Deletelocation(0); return 0; });
                    Assert.Equal(new[] { "South" }, PondNames(host));

                    Menu(host, "ImportConfig_ItemClick");
                    Assert.Contains("Import successfull", host.Dialogs);
                    Assert.Equal(new[] { "North", "South" }, PondNames(host));
                    // The import must bring back both ponds in their old order and rewrite the
                    // pond file to match the exported file exactly.
                    Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Home.PondFilePath));

                    // An addition appends the file's ponds after those present.
                    Menu(host, "ImportPartial_ItemClick");
                    // After a partial import the list holds four ponds, the file's pair added
                    // after the two present.
                    Assert.Equal(new[] { "North", "South", "North", "South" }, PondNames(host));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void WatchDogRestartsAWorkerThatStoppedKicking()
        {
            ProgramHost.NewMachine();
            using (var host = new ProgramHost())
            {
                Home home = host.Home;
                // The old Thread object is kept so that a restart can be told apart from the same
                // thread still running.
                Thread old = home.LogWebThread;
                // The web thread kicks every 10 s: a kick 20 minutes old is a hung thread.
                home.LogProcess.TraceWeb.WatchDogTimer = DateTime.UtcNow.AddMinutes(-20);
                // The program's watchdog checks once a minute: a second one, started now, checks at once.
                var watchDog = new WatchDog();
                // Initialize gives the watchdog the Home whose worker threads it checks and
                // restarts.
                watchDog.Initialize(home);
                var watcher = new Thread(watchDog.WatchDogStart) { IsBackground = true };
                watcher.Start();
                try
                {
                    // The wait is 70 s instead of 10 when the test starts in minute 0 of the hour.
                    WaitFor(() => home.LogWebThread != old && home.LogWebThread.IsAlive, DateTime.Now.Minute == 0 ? 70 : 10, "not restarted");
                    // The hung thread must be gone, not left running alongside its replacement.
                    Assert.False(old.IsAlive);
                }
                finally
                {
                    watcher.Abort();
                }
            }
        }
    }
}
