using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Quaroza.Radio_Communication;
using Xunit;
using ZALNENO;

namespace Quaroza.Tests
{
    /// <summary>
    /// Talking to controllers over the radio: the program's own Radio and Wireless as Home joins
    /// them, against the controller stand-in (stubs/device) on a socat pty pair.
    /// </summary>
    public class RadioTests : IDisposable
    {
        // Own pty paths for each test, so runs side by side do not meet; the .ini keeps 16 characters.
        readonly string RadioPort = "/tmp/qzr-" + Guid.NewGuid().ToString("N").Substring(0, 6) + "r";
        /// <summary>
        /// The "N" format yields only hex digits, so TrimEnd removes just the appended 'r'. Both
        /// paths are 9 + 6 + 1 = 16 characters.
        /// </summary>
        string DevicePort { get { return RadioPort.TrimEnd('r') + "d"; } }
        static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        Process socat, device;
        readonly StringWriter deviceLog = new StringWriter();

        /// <summary>
        /// Starts the pty pair and the stand-in with the given controllers, and lays out a new
        /// machine whose radio is the pty and whose enabled, in-service ponds are at 0x4044, 0x4045...
        /// </summary>
        void Start(string[] ponds, params string[] controllers)
        {
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + RadioPort + " pty,raw,echo=0,link=" + DevicePort) { UseShellExecute = false });
            WaitFor(() => File.Exists(DevicePort), 5, "socat made no pty pair");
            var listening = new ManualResetEventSlim();
            device = new Process { StartInfo = new ProcessStartInfo("mono", Path.Combine(Repo, "stubs/device/bin/Debug/net48/device.exe") + " " + DevicePort + " " + string.Join(" ", controllers)) { UseShellExecute = false, RedirectStandardOutput = true } };
            device.OutputDataReceived += (s, e) =>
            {
                // Output arrives on another thread while tests read the log, so both sides lock
                // deviceLog. Data is null at the end of the stream.
                lock (deviceLog) deviceLog.WriteLine(e.Data);
                if (e.Data != null && e.Data.Contains("listening")) listening.Set();
            };
            device.Start();
            device.BeginOutputReadLine();
            Assert.True(listening.Wait(TimeSpan.FromSeconds(20)), "the device stand-in did not start");

            // The folder is reset before the .ini and pond file are written into it; doing it
            // later would delete them.
            ProgramHost.NewMachine();
            var old = new ConfigSaver();
            old.Radio.Port1name = RadioPort;
            File.WriteAllBytes(Path.Combine(ProgramHost.DataFolder, "Quaroza.ini"), old.Serialize());
            // The file holds 50 slots of 1024 bytes each, with pond i at offset i * 1024 (South at
            // 1024), followed by 8 bytes for the CRC.
            byte[] file = new byte[50 * 1024 + 8];
            var config = new PondConfig(1);
            for (int i = 0; i < ponds.Length; i++)
            {
                // One PondConfig entry is reused for every pond, and a fresh zeroed block keeps
                // the previous pond's fields from carrying over.
                config.Pond[0].CopyIn = new byte[PondConfig.SizeOfSingle()];
                config.Pond[0].Enabled = config.Pond[0].InService = config.Pond[0].EA1 = true;
                config.Pond[0].Name = ponds[i];
                // Ponds get consecutive IDs: North is 0x4044 and South is 0x4045.
                config.Pond[0].PondID = 0x4044 + i;
                Buffer.BlockCopy(config.Pond[0].CopyOut, 0, file, i * 1024, PondConfig.SizeOfSingle());
            }
            // The CRC covers the first 51200 bytes and goes into the trailing 8 bytes.
            Buffer.BlockCopy(BitConverter.GetBytes(new CRC(0xffff).crctable(file, 0, 50 * 1024)), 0, file, 50 * 1024, 8);
            File.WriteAllBytes(Home.PondFilePath, file);
        }

        public void Dispose()
        {
            foreach (Process p in new[] { device, socat })
            {
                try { if (p != null && !p.HasExited) { p.Kill(); p.WaitForExit(5000); } } catch (SystemException) { } // gone already
            }
            // Kill leaves socat no time to remove its pty links.
            File.Delete(RadioPort);
            File.Delete(DevicePort);
        }

        static void WaitFor(Func<bool> done, int seconds, string what)
        {
            // Checks every 200 ms and fails with the given message once the deadline has passed.
            var until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < until, what);
                Thread.Sleep(200);
            }
        }

        /// <summary>A radio job as a screen runs it: blocking until the radio loop served it, here bounded.</summary>
        static Wireless.WriteInfo Job(Func<Wireless.WriteInfo> job)
        {
            // The job runs on a pool thread so that a job which blocks on the radio loop fails
            // after 30 seconds instead of hanging the test.
            Task<Wireless.WriteInfo> task = Task.Run(job);
            Assert.True(task.Wait(TimeSpan.FromSeconds(30)), "the radio loop did not serve the job");
            return task.Result;
        }

        static T Pond<T>(ProgramHost host, int pond, Func<DispInfo._Access, T> read)
        {
            // Reads happen under the pond's Datalock object from Home, the same lock this file
            // uses when it sets pond fields.
            lock (host.Home.Datalock[pond])
                return read(host.Home.My_info.Pond[pond]);
        }

        [Fact]
        public void PollShowsEachControllersDoTemperatureAndAmps()
        {
            Start(new[] { "North", "South" }, "ABC:7.5:21.0", "ABD:6.2:20.5");
            using (var host = new ProgramHost())
            {
                // Waits until both ponds have reported a non-zero DO before checking the ranges.
                WaitFor(() => Pond(host, 0, p => p.get_DO(0)) > 0 && Pond(host, 1, p => p.get_DO(0)) > 0, 30, "no status from the controllers");
                // Tenths, within the stand-in's slow drift.
                Assert.InRange(Pond(host, 0, p => p.get_DO(0)), 69, 81);
                Assert.InRange(Pond(host, 0, p => p.get_Temp(0)), 206, 214);
                Assert.InRange(Pond(host, 1, p => p.get_DO(0)), 56, 68);
                Assert.InRange(Pond(host, 1, p => p.get_Temp(0)), 201, 209);
                Assert.InRange(Pond(host, 0, p => p.AeratorAmps(0)), 140, 160);
            }
        }

        [Fact]
        public void SetPointWriteReachesTheControllerAndReadsBack()
        {
            Start(new[] { "North" }, "ABC:7.5:21.0");
            using (var host = new ProgramHost())
            {
                Wireless.WriteInfo read = Job(() => host.Home.CommsProcess.Read26x0<SetPoints>(0, 0, 0));
                Assert.True(read.Result, read.Info + "\n" + deviceLog);
                var points = (SetPoints)read.data;
                // Checking that the value is not already 45 makes the later read-back prove the
                // write rather than a default.
                Assert.NotEqual(45, points.Aerator[0].Period[0].ON);
                points.Aerator[0].Period[0].ON = 45;
                // This tractor set-down choice is checked at the end through the set points form.
                points.set_TractorSetDownMain(0, 3);

                Wireless.WriteInfo write = Job(() => host.Home.CommsProcess.Write26x0(0, points));
                Assert.True(write.Result, write.Info);
                WaitFor(() => { lock (deviceLog) return deviceLog.ToString().Contains("ABC: stored Points (176 bytes)"); }, 5, "the stand-in stored no set points");

                read = Job(() => host.Home.CommsProcess.Read26x0<SetPoints>(0, 0, 0));
                Assert.True(read.Result, read.Info + "\n" + deviceLog);
                Assert.Equal(45, ((SetPoints)read.data).Aerator[0].Period[0].ON);

                // Opened for a controller older than the rolling set points, the form shows the
                // stored tractor set-down choice.
                int shown = host.Ui(() =>
                {
                    Setpointsform form = host.Home.Pond_home.SetPointsForm;
                    string error = "";
                    Assert.True(form.GetInformation(0, ref error), error);
                    lock (host.Home.Datalock[0])
                    {
                        // The older firmware is set under the pond lock just before LoadData, so
                        // the form takes the path for controllers without rolling set points.
                        host.Home.My_info.Pond[0].FirmWare = FIRMWARE.MIN_ROLLOVER_SUPPORT - 1;
                        form.LoadData(0);
                    }
                    // The list box is private, so it is read through reflection; its index should
                    // be the 3 written above.
                    return ((DevExpress.XtraEditors.ListBoxControl)HomeJobsTests.Field(form, "ListBoxMain1")).SelectedIndex;
                });
                Assert.Equal(3, shown);
            }
        }

        [Fact]
        public void A2630FirmwareImageIsLoadedCheckedAndProgrammed()
        {
            Start(new[] { "North" }, "ABC:7.5:21.0");
            using (var host = new ProgramHost())
            {
                lock (host.Home.Datalock[0]) host.Home.PondConfig.Pond[0].Is2630 = true;
                // As the 2630 firmware screen opens a file and starts Load and Upgrade for the pond.
                var image = new byte[500];
                // A seeded generator makes the 500-byte image the same on every run.
                new Random(1).NextBytes(image);
                Update2630Info info = host.Home.CommsProcess.upGrd2630Info;
                info.FirmwareFile = image;
                info.fileCrc = global::UpgradeManager.FirmwareFile.Crc32(image);
                info.sessionID = 77;
                info.FileIsLoaded = true;
                Update2630Info.TargetInfo target = info.pgInfo[0];
                // Target 0 is pond 0's controller at 0x4044, marked for both a firmware load and
                // an upgrade.
                target.active2630 = target.Firmware = target.Upgrade = true;
                target.HexID = 0x4044;
                info.UpdateSpeed = Update2630Info.Update_Speed.Fast;
                // Go_Done is set only after the image, CRC, session and target are all in place.
                info.Go_Done = true;
                // The wait ends when the target reaches "Remote Programming" or when Go_Done
                // clears, which covers a failed run.
                WaitFor(() => target.UpdateStatus == "Remote Programming" || !info.Go_Done, 40, "the update did not end");
                lock (deviceLog)
                {
                    Assert.True(target.UpdateStatus == "Remote Programming", target.UpdateStatus + "\n" + deviceLog);
                    Assert.Contains("ABC: firmware write 2: ACK", deviceLog.ToString());
                    Assert.Contains("ABC: firmware crc: ACK crc " + info.fileCrc.ToString("X8"), deviceLog.ToString());
                    Assert.Contains("ABC: new firmware programmed", deviceLog.ToString());
                }
            }
        }

        [Fact]
        public void AHarvestBuoysHeartbeatShowsItsDoAndTemperature()
        {
            Start(new[] { "Harvest" }, "harvest:ABC:5.8:24.0");
            using (var host = new ProgramHost())
            {
                // The pond is marked as a harvest buoy after Home starts, under the pond lock.
                lock (host.Home.Datalock[0]) host.Home.PondConfig.Pond[0].HarvestBuoy = true;
                WaitFor(() => Pond(host, 0, p => p.get_DO(0)) > 0, 20, "no heartbeat reached the pond");
                Assert.InRange(Pond(host, 0, p => p.get_DO(0)), 52, 64);
                Assert.InRange(Pond(host, 0, p => p.get_Temp(0)), 236, 244);
                // A negative average shows that the heartbeat's RSSI was added to the history.
                Assert.True(Pond(host, 0, p => p.RssiAverage) < 0, "the heartbeat's signal strength is not in the history");
            }
        }

        [Fact]
        public void AFrameWithAnEmptyPayloadDoesNotStopTheFramesAfterIt()
        {
            // The decoder is used on its own, with every packet and error recorded in arrival
            // order.
            var decoder = new Packet.APIDecoder();
            var received = new System.Collections.Generic.List<string>();
            decoder.NewPacketEvent += p => received.Add(p.RFdataToString);
            decoder.PacketErrorEvent += e => received.Add(e.ToString());
            // Received-data frames from 0x4044 at RSSI 80: ID, source, RSSI, options, payload, and
            // a checksum that brings their sum to 0xFF.
            decoder.StreamInput("\x7E\x00\x05\x81\x40\x44\x50\x00\xAA");
            // The checksums work out as follows: 0x81 + 0x40 + 0x44 + 0x50 + 0x00 ends in 0x55,
            // and 0xFF - 0x55 = 0xAA. Adding "OK" (0x4F + 0x4B) gives 0xEF, and 0xFF - 0xEF =
            // 0x10.
            decoder.StreamInput("\x7E\x00\x07\x81\x40\x44\x50\x00OK\x10");
            Assert.Equal(new[] { "", "OK" }, received);
        }

        [Fact]
        public void AControllerThatDoesNotAnswerSetsThePollError()
        {
            // The time is taken before Start, so any poll answered during the test is later than
            // it.
            DateTime started = DateTime.Now;
            // Two ponds but only one controller: "Lost", at 0x4045, never answers.
            Start(new[] { "North", "Lost" }, "ABC:7.5:21.0");
            using (var host = new ProgramHost())
            {
                // The wait ends once pond 0 has data and pond 1 has missed at least one poll.
                WaitFor(() => Pond(host, 0, p => p.get_DO(0)) > 0 && Pond(host, 1, p => p.PollPercent) < 100, 30, "no poll round");
                Assert.Equal(100, Pond(host, 0, p => p.PollPercent));
                Assert.True(Pond(host, 0, p => p.LastPoll) >= started);
                // Lost's last answered poll is before the start, so none was answered during the
                // test.
                Assert.True(Pond(host, 1, p => p.LastPoll) < started);
                Wireless.WriteInfo read = Job(() => host.Home.CommsProcess.Read26x0<SetPoints>(1, 0, 0));
                // A job addressed to the pond with no controller reports failure instead of data.
                Assert.False(read.Result);
            }
        }
    }
}
