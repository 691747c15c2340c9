using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Quaroza.Radio_Communication;
using Xunit;
using ZALNENO;

namespace Quaroza.Tests
{
    /// <summary>
    /// Alarms and notifications: the alarm process mailing through the local SMTP stand-in, the
    /// voice modem paging the modem stand-in, the web phone paging the HTTP stand-in, and the
    /// service records upload. Each test starts its own peers on free ports and its own ptys.
    /// </summary>
    public class NotifyTests
    {
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        /// <summary>The processes a test starts; all are stopped at the end.</summary>
        private sealed class Peers : IDisposable
        {
            private readonly List<Process> running = new List<Process>();
            public readonly StringBuilder Log = new StringBuilder();
            /// <summary>
            /// Eight hex characters of a new GUID give each Peers its own temporary folder.
            /// </summary>
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "qzn-" + Guid.NewGuid().ToString("N").Substring(0, 8));

            public Peers() { Directory.CreateDirectory(Folder); }

            public void Start(string file, string args)
            {
                var start = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                // LD_PRELOAD is emptied in the child's environment, so a library preloaded into
                // the test run is not loaded into the peers.
                start.EnvironmentVariables["LD_PRELOAD"] = "";
                var p = Process.Start(start);
                // The handlers run on other threads, so they append under the lock on Log; Text
                // reads under the same lock.
                p.OutputDataReceived += (s, e) => { lock (Log) Log.AppendLine(e.Data); };
                p.ErrorDataReceived += (s, e) => { lock (Log) Log.AppendLine(e.Data); };
                // Asynchronous reading drains both pipes as lines arrive and fills the log used in
                // failure messages.
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                running.Add(p);
            }

            /// <summary>A socat pty pair; returns once both links exist.</summary>
            public void PtyPair(string a, string b)
            {
                Start("socat", $"pty,raw,echo=0,link={a} pty,raw,echo=0,link={b}");
                // Both links must exist within 5 s, otherwise the assertion fails.
                Until(() => File.Exists(a) && File.Exists(b), 5, "no pty pair " + a);
            }

            public string Text { get { lock (Log) return Log.ToString(); } }

            public void Dispose()
            {
                foreach (Process p in running)
                {
                    // Each peer gets up to 5 s to exit after Kill; one that has already ended
                    // throws, which is ignored.
                    try { if (!p.HasExited) p.Kill(); p.WaitForExit(5000); } catch (SystemException) { } // gone already
                }
                // A folder still in use is left behind instead of failing the test.
                try { Directory.Delete(Folder, true); } catch (IOException) { }
            }
        }

        private static int FreePort()
        {
            // Binding to port 0 makes the system choose a free port; the listener is stopped so
            // that a peer can bind the port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            // The connection is closed at once; a refused connection raises SocketException and
            // yields false.
            try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; }
        }

        private static void Until(Func<bool> done, int seconds, string what, Peers peers = null, ProgramHost host = null)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                // A failed wait also shows the peers' output and the program's window text, when
                // they are given.
                Assert.True(watch.Elapsed.TotalSeconds < seconds, what + (peers == null ? "" : "\n" + peers.Text) + (host == null ? "" : "\n" + host.Home.ReadWindow()));
                Thread.Sleep(100);
            }
        }

        /// <summary>Ponds as the program saves them, enabled and in service, PondIDs 0x4044 on.</summary>
        private static void WritePonds(params string[] names)
        {
            // 50 one-KiB pond slots followed by an 8-byte CRC; for North and South the records
            // start at 0 and 1024, with PondIDs 0x4044 and 0x4045.
            byte[] file = new byte[50 * 1024 + 8];
            var config = new PondConfig(1);
            for (int i = 0; i < names.Length; i++)
            {
                // Loading a zeroed array before each pond resets every field, so nothing carries
                // over from the previous name.
                config.Pond[0].CopyIn = new byte[PondConfig.SizeOfSingle()];
                config.Pond[0].Enabled = true;
                config.Pond[0].InService = true;
                config.Pond[0].Name = names[i];
                config.Pond[0].PondID = 0x4044 + i;
                config.Pond[0].EA1 = true;
                Buffer.BlockCopy(config.Pond[0].CopyOut, 0, file, i * 1024, PondConfig.SizeOfSingle());
            }
            // The CRC over the 50 KiB of slots is stored in the 8 bytes after them.
            ulong crc = new CRC(0xffff).crctable(file, 0, 50 * 1024);
            Buffer.BlockCopy(BitConverter.GetBytes(crc), 0, file, 50 * 1024, 8);
            File.WriteAllBytes(Home.PondFilePath, file);
        }

        /// <summary>
        /// A new machine with the given ponds, the radio on /tmp/qzn-tr (the controller stand-in
        /// answering for each of the controllers ID:DO:TEMP:ALARMHEX:ALERTHEX) and, when given,
        /// the voice modem port; then the program behind the licence.
        /// </summary>
        private static ProgramHost StartFarm(Peers peers, string[] ponds, string[] controllers, string modemPort = "")
        {
            ProgramHost.NewMachine();
            var old = new ConfigSaver();
            if (controllers.Length > 0)
            {
                string device = Path.Combine(peers.Folder, "device");
                peers.PtyPair("/tmp/qzn-tr", device);
                peers.Start("mono", Path.Combine(Root, "stubs/device/bin/Debug/net48/device.exe") + " " + device + " " + string.Join(" ", controllers));
                old.Radio.Port1name = "/tmp/qzn-tr";
                old.Radio.Baud1 = 115200;
            }
            old.IVR.VoiceModemName = modemPort;
            // Voice paging is switched on only when a modem port is given.
            old.IVR.VoicePaging = modemPort != "";
            File.WriteAllBytes(Path.Combine(ProgramHost.DataFolder, "Quaroza.ini"), old.Serialize());
            WritePonds(ponds);
            return new ProgramHost();
        }

        private static bool Bit(ProgramHost host, int pond, Names name, Func<DispInfo._Access, DispInfo._BitAccess> bits = null)
        {
            Home home = host.Home;
            lock (home.Datalock[pond])
            {
                var p = home.My_info.Pond[pond];
                // The bits selector picks which alarm bit array to read; without one, AL_Values is
                // used. BitInfo.Loc maps the name to its bit index.
                return (bits == null ? p.AL_Values : bits(p)).get_Bit(home.My_info.BitInfo.Loc(name));
            }
        }

        /// <summary>E-mail to one manager through the local server, Low DO mailed to him.</summary>
        private static string MailSettings(int smtp, int pop)
        {
            // Low DO alarms are enabled for mail before the mail server settings are filled in.
            lock (AwConfig.Alarm.ThreadLock) AwConfig.Alarm.SetEnables(Names.Low_DO, AwConfig.Alarm.PositionType.ViaMail, true);
            lock (AwConfig.Email.ThreadLock)
            {
                AwConfig.Email.Server = "127.0.0.1";
                AwConfig.Email.Port = smtp;
                AwConfig.Email.InPort = pop;
                AwConfig.Email.Security = AwConfig.Email.SecurityTypes.None;
                AwConfig.Email.Username = "farm";
                AwConfig.Email.Password = "secret";
                AwConfig.Email.From = "alarms@farm.test";
                AwConfig.Email.To = "boss@farm.test";
                AwConfig.Email.Subject = "Test farm";
                AwConfig.Email.Enabled = true;
            }
            // The To address is returned so the caller can check the mail's header against it.
            return "boss@farm.test";
        }

        private static void Quiet()
        {
            // Mail and both kinds of paging are switched off, since the static settings would
            // otherwise persist into later tests in the same process.
            lock (AwConfig.Email.ThreadLock) AwConfig.Email.Enabled = false;
            lock (AwConfig.IVR.ThreadLock)
            {
                AwConfig.IVR.VoicePaging = false;
                AwConfig.IVR.WebAxessPaging = false;
            }
        }

        private static string[] Mails(Peers peers)
        {
            string sent = Path.Combine(peers.Folder, "mail/sent");
            return Directory.Exists(sent) ? Directory.GetFiles(sent, "*.eml").OrderBy(f => f).Select(File.ReadAllText).ToArray() : new string[0];
        }

        private static void StartMail(Peers peers, out int smtp, out int pop)
        {
            smtp = FreePort();
            pop = FreePort();
            peers.Start("/usr/bin/python3", $"{Root}/stubs/mail/mailstub.py --smtp {smtp} --pop {pop} --folder {peers.Folder}/mail");
            // An out parameter cannot be captured by a lambda, so the port is copied into a local
            // first.
            int s = smtp;
            Until(() => Listening(s), 10, "mail stand-in did not start", peers);
        }

        [Fact]
        public void LowDoStatusRaisesTheAlarmAndMailsThePondAndDo()
        {
            using (var peers = new Peers())
            {
                StartMail(peers, out int smtp, out int pop);
                // The controller reports DO 1.5 together with its alarm and alert hex fields, in
                // the ID:DO:TEMP:ALARMHEX:ALERTHEX form StartFarm describes.
                using (var host = StartFarm(peers, new[] { "South" }, new[] { "ABC:1.5:21.0:100000000000:0" }))
                {
                    try
                    {
                        // Mail is configured only after the Low DO alarm is set on pond 0.
                        Until(() => Bit(host, 0, Names.Low_DO, p => p.AL_Set), 30, "the Low DO alarm was never set", peers, host);
                        string to = MailSettings(smtp, pop);
                        // The flag is set just before waiting, so the mail pass can run within the
                        // 60 s allowed.
                        host.Home.AlarmsProccess.DontWait5Min = true;
                        Until(() => Mails(peers).Length > 0, 60, "no mail reached the SMTP stand-in", peers, host);
                        string mail = Mails(peers)[0];
                        Assert.Contains("To: " + to, mail);
                        Assert.Contains("Subject: Test farm", mail);
                        // The body names the pond, a time as h:m and Low DO with a value from 0.0
                        // to 2.9, which brackets the 1.5 reported.
                        Assert.Matches(new Regex(@"South - \d+:\d+ .*Low DO [0-2]\.\d"), mail);
                        // The first recipient's bit in AL_EmailSentArray must record the mailing.
                        Assert.True(Bit(host, 0, Names.Low_DO, p => p.AL_EmailSentArray[0]));
                    }
                    finally { Quiet(); }
                }
            }
        }

        [Fact]
        public void AnAcknowledgedAlarmIsNotMailedAgain()
        {
            using (var peers = new Peers())
            {
                StartMail(peers, out int smtp, out int pop);
                using (var host = StartFarm(peers, new[] { "North", "South" }, new[] { "ABC:1.5:21.0:100000000000:0", "ABD:1.5:21.0:100000000000:0" }))
                {
                    try
                    {
                        Until(() => Bit(host, 0, Names.Low_DO) && Bit(host, 1, Names.Low_DO), 30, "the Low DO status bits never came", peers, host);
                        // North's alarm is acknowledged, as ticking it in the alarm tree does.
                        lock (host.Home.Datalock[0]) host.Home.My_info.Pond[0].AL_OK.set_Bit(host.Home.My_info.BitInfo.Loc(Names.Low_DO), true);
                        // The acknowledgement counts as taken when the program marks North's alarm
                        // as mailed, which keeps it out of the mail, while South's alarm is still
                        // set.
                        Until(() => Bit(host, 0, Names.Low_DO, p => p.AL_EmailSent) && Bit(host, 1, Names.Low_DO, p => p.AL_Set), 30, "the acknowledgement was not taken");
                        MailSettings(smtp, pop);
                        host.Home.AlarmsProccess.DontWait5Min = true;
                        Until(() => Mails(peers).Length > 0, 60, "no mail reached the SMTP stand-in", peers, host);
                        Assert.Contains("South - ", Mails(peers)[0]);
                        Assert.DoesNotContain("North", Mails(peers)[0]);

                        // Once mailed, South's alarm is not sent again while it stays set.
                        int checks = Regex.Matches(peers.Text, "pop3: connection").Count;
                        host.Home.AlarmsProccess.DontWait5Min = true;
                        Until(() => Regex.Matches(peers.Text, "pop3: connection").Count > checks, 20, "no second pass");
                        // The extra second gives any mail from that pass time to arrive before
                        // counting.
                        Thread.Sleep(1000);
                        // Only the first mail may exist, so South's alarm was not sent a second
                        // time.
                        Assert.Single(Mails(peers));
                    }
                    finally { Quiet(); }
                }
            }
        }

        /// <summary>Low DO paged to the first number on the call list, once the alarm is 10 s old.</summary>
        private static void PageLowDo(ProgramHost host, Action start)
        {
            // The Low DO bit index is looked up once for the alarm time check below.
            int bit = host.Home.My_info.BitInfo.Loc(Names.Low_DO);
            Until(() => Bit(host, 0, Names.Low_DO, p => p.AL_Set), 30, "the Low DO status bit never came");
            lock (AwConfig.Alarm.ThreadLock) AwConfig.Alarm.SetEnables(Names.Low_DO, AwConfig.Alarm.PositionType.Phone, true);
            lock (AwConfig.IVR.ThreadLock)
            {
                AwConfig.IVR.CallList[0] = "5551234";
                AwConfig.IVR.NickName[0] = "Boss";
            }
            // The alarm must be more than 11 s old, one second past the 10 s the summary names.
            Until(() => { lock (host.Home.Datalock[0]) return (DateTime.Now - host.Home.My_info.Pond[0].AL_Time(bit)).TotalSeconds > 11; }, 20, "alarm time");
            // The caller's start action runs only after the call list and the phone enable are
            // set.
            start();
        }

        [Fact]
        public void OutboundPageEndsAcknowledgedAfterKeyOne()
        {
            using (var peers = new Peers())
            {
                string modem = Path.Combine(peers.Folder, "modem");
                peers.PtyPair("/tmp/qzn-tm", modem);
                peers.Start("/usr/bin/python3", $"{Root}/stubs/modem/modem.py {modem} --keys 1,1");
                // Passing the modem port makes StartFarm enable voice paging on that port.
                using (var host = StartFarm(peers, new[] { "South" }, new[] { "ABC:1.5:21.0:100000000000:0" }, "/tmp/qzn-tm"))
                {
                    try
                    {
                        PageLowDo(host, () => host.Home.VoiceProcess.DontWait5Min = true);
                        Until(() => Bit(host, 0, Names.Low_DO, p => p.AL_OK), 90, "the page was not acknowledged", peers);
                        Assert.True(Bit(host, 0, Names.Low_DO, p => p.AL_IVRSent));
                        Assert.Contains("> ATD5551234", peers.Text);
                        // The key that was pressed must appear in the log in the modem's
                        // DLE-prefixed form.
                        Assert.Contains("<DLE>1 key", peers.Text);
                    }
                    finally { Quiet(); }
                }
            }
        }

        [Fact]
        public void WebPageEndsAnswered()
        {
            using (var peers = new Peers())
            {
                int port = FreePort();
                peers.Start("/usr/bin/python3", $"{Root}/stubs/http/webstub.py {port} --folder {peers.Folder}/web --polls 1");
                using (var host = StartFarm(peers, new[] { "South" }, new[] { "ABC:1.5:21.0:100000000000:0" }))
                {
                    try
                    {
                        PageLowDo(host, () =>
                        {
                            lock (AwConfig.IVR.ThreadLock)
                            {
                                AwConfig.IVR.HostName = $"http://127.0.0.1:{port}/call";
                                AwConfig.IVR.WebAxessPaging = true;
                            }
                            host.Home.WebVoiceProcess.DontWait5Min = true;
                        });
                        Until(() => Bit(host, 0, Names.Low_DO, p => p.AL_OK), 60, "the web page was not answered", peers);
                        // The POST body must carry the call-list number and the pond name;
                        // Singleline lets .* span line breaks.
                        Assert.Matches(new Regex(@"POST /call \{.*""phone"": ?""5551234"".*South", RegexOptions.Singleline), peers.Text);
                        Assert.Contains(@"{""status"": ""answered""}", peers.Text);
                        // Once the call is answered, the program must delete it within 10 s.
                        Until(() => peers.Text.Contains("DELETE /call"), 10, "the call was not deleted", peers);
                    }
                    finally { Quiet(); }
                }
            }
        }

        /// <summary>A token of the form Mqtt.cs reads: a JWT whose claims name the farm and location.</summary>
        private static string Token()
        {
            // Each segment is Base64 without padding and with + and / replaced by - and _, the
            // URL-safe form JWT segments use.
            Func<string, string> part = json => Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            return part(@"{""alg"":""HS256"",""typ"":""JWT""}") + "." + part(@"{""farm_id"":12,""location_id"":3}") + ".c2ln";
        }

        [Fact]
        public void MqttConnectsToTheBrokerSetAndStaysOfflineOnAWrongPort()
        {
            using (var peers = new Peers())
            {
                int port = FreePort();
                string conf = Path.Combine(peers.Folder, "mosquitto.conf");
                // The broker listens only on loopback at the chosen port and accepts clients
                // without credentials.
                File.WriteAllText(conf, $"listener {port} 127.0.0.1\nallow_anonymous true\n");
                peers.Start("/usr/sbin/mosquitto", "-c " + conf);
                Until(() => Listening(port), 10, "the broker did not start", peers);
                // The program's MQTT thread, enabled with nothing listening at the broker's port.
                var mqtt = new Mqtt();
                lock (AwConfig.Mqtt.ThreadLock)
                {
                    // A second free port, which nothing listens on, so the first connection
                    // attempts must fail.
                    AwConfig.Mqtt.HostURL = "mqtt://127.0.0.1:" + FreePort();
                    AwConfig.Mqtt.GUID = "farm";
                    AwConfig.Mqtt.Token = Token();
                    AwConfig.Mqtt.Enabled = true;
                }
                try
                {
                    // A foreground thread, ended in the finally block by Abort.
                    new Thread(mqtt.ServiceLoop).Start();
                    // After 3 s of failing attempts the client must still be offline.
                    Thread.Sleep(3000);
                    Assert.False(mqtt.isConnected);
                    // The URL is changed while the thread runs, and the thread must pick up the
                    // new broker without a restart.
                    lock (AwConfig.Mqtt.ThreadLock) AwConfig.Mqtt.HostURL = "mqtt://127.0.0.1:" + port;
                    Until(() => mqtt.isConnected, 20, "MQTT did not connect to the broker", peers);
                }
                finally
                {
                    // Disabled, the thread stops its client before it ends.
                    lock (AwConfig.Mqtt.ThreadLock) AwConfig.Mqtt.Enabled = false;
                    // The thread must drop the connection within 10 s of the setting being
                    // disabled.
                    Until(() => !mqtt.isConnected, 10, "MQTT did not disconnect", peers);
                    mqtt.Abort();
                }
            }
        }

        [Fact]
        public void ServiceRecordsArePostedAndClearedOnOk()
        {
            using (var peers = new Peers())
            {
                int port = FreePort();
                peers.Start("/usr/bin/python3", $"{Root}/stubs/http/webstub.py {port} --folder {peers.Folder}/web");
                string records = Path.Combine(peers.Folder, "web/records.jsonl");
                // The controller's status reports maintenance records 0 and 2.
                using (var host = StartFarm(peers, new[] { "South" }, new[] { "ABC:7.5:21.0:0:0:5" }))
                {
                    // The service process as Home joins it; its first scan comes at once.
                    var service = new ServiceRecords();
                    // Initialize attaches the service process to the program's Home before its
                    // loop starts.
                    service.Initialize(host.Home);
                    var thread = new Thread(service.StatusLoop);
                    try
                    {
                        // IncomingRecordValue 5 is binary 101, so bits 0 and 2 are set, which are
                        // the two records the post later lists.
                        Until(() => { lock (host.Home.Datalock[0]) return host.Home.My_info.Pond[0].IncomingRecordValue == 5; }, 30, "no records in the status", peers);
                        lock (AwConfig.WebPage.ThreadLock) AwConfig.WebPage.RecordURL = $"http://127.0.0.1:{port}/service-api/monitor-records.php";
                        thread.Start();
                        Until(() => { lock (host.Home.Datalock[0]) return host.Home.My_info.Pond[0].OutgoingRecordValue == 0; }, 20, "the records were not cleared", peers);
                        // The next statuses carry the same records: nothing new to send.
                        Thread.Sleep(3000);
                        // After 3 s the outgoing value must still be 0, so the repeated records
                        // were not queued again.
                        lock (host.Home.Datalock[0]) Assert.Equal(0u, host.Home.My_info.Pond[0].OutgoingRecordValue);
                        string posted = File.ReadAllText(records);
                        Assert.Contains(@"""Name"": ""South""", posted);
                        Assert.Contains(@"""Records"": [""0"", ""2""]", posted);
                        Assert.Contains(@"""intValue"": 5", posted);
                    }
                    finally
                    {
                        // Abort stops the service loop; the join waits up to 5 s for the thread to
                        // end.
                        service.Abort();
                        thread.Join(5000);
                        // The static RecordURL is set back to the value later tests expect.
                        lock (AwConfig.WebPage.ThreadLock) AwConfig.WebPage.RecordURL = "https://monitor.example/service-api/monitor-records.php";
                    }
                }
            }
        }
    }
}
