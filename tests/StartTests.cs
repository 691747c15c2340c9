using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Quaroza.Radio_Communication;
using Xunit;
using ZALNENO;

namespace Quaroza.Tests
{
    /// <summary>The start: the licence check before the main window, and the main window behind it.</summary>
    public class StartTests
    {
        /// <summary>A pond configuration file as the program saves it: 50 slots of 1024 bytes and a CRC.</summary>
        internal static void WritePonds(params string[] names)
        {
            byte[] file = new byte[50 * 1024 + 8];
            var config = new PondConfig(1);
            for (int i = 0; i < names.Length; i++)
            {
                config.Pond[0].CopyIn = new byte[PondConfig.SizeOfSingle()];
                config.Pond[0].Enabled = names[i] != null;
                config.Pond[0].Name = names[i] ?? "";
                config.Pond[0].PondID = 0x4044 + i;
                config.Pond[0].EA1 = true;
                Buffer.BlockCopy(config.Pond[0].CopyOut, 0, file, i * 1024, PondConfig.SizeOfSingle());
            }
            ulong crc = new CRC(0xffff).crctable(file, 0, 50 * 1024);
            Buffer.BlockCopy(BitConverter.GetBytes(crc), 0, file, 50 * 1024, 8);
            File.WriteAllBytes(Home.PondFilePath, file);
        }

        [Fact]
        public void WithoutALicenceMainNeverStartsTheProgram()
        {
            ProgramHost.NewMachine();
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            int registrations = 0;
            bool homeSeen = false;
            var main = new Thread(() =>
            {
                using (ProgramHost.Answer(seen, form =>
                {
                    homeSeen |= form is Home;
                    if (!(form is Quaroza.Licensing.Registration) || !form.Visible || !handled.Add(form)) return form is Quaroza.Licensing.Registration;
                    registrations++;
                    if (registrations == 1)
                    {
                        ProgramHost.Controls(form).OfType<TextBox>().First(t => !t.ReadOnly).Text = "ABCD-EFGH-IJKL-MNOP";
                        ProgramHost.Click(form, "OK");
                    }
                    else
                        ProgramHost.Click(form, "Cancel");
                    return true;
                }))
                {
                    typeof(Home).Assembly.EntryPoint.Invoke(null, new object[0]);
                }
            });
            main.SetApartmentState(ApartmentState.STA);
            main.Start();

            Assert.True(main.Join(TimeSpan.FromSeconds(60)), "Main did not return");
            Assert.Equal(2, registrations);
            Assert.Contains(seen, text => text.StartsWith("License not accepted"));
            Assert.False(homeSeen);
            Assert.False(File.Exists(Path.Combine(ProgramHost.DataFolder, "Quaroza.lic")));
        }

        [Fact]
        public void FirstRunTakesThePreSetupPathAndClosingSaves()
        {
            ProgramHost.NewMachine();
            Home home;
            using (var host = new ProgramHost())
            {
                home = host.Home;
                Assert.Contains("PreSetup", host.Dialogs);
                Assert.True(File.Exists(Path.Combine(ProgramHost.DataFolder, "Quaroza.db")));
                Assert.True(home.CommThread.IsAlive && home.AlarmThread.IsAlive && home.LogThread.IsAlive && home.WatchThread.IsAlive);
                Assert.Equal(new[] { "Pond 1" }, host.Ui(() => home.PondIcon.Where(p => p != null).Select(p => p.Pond_Name).ToArray()));
                File.Delete(Home.PondFilePath);
            }
            Assert.False(home.CommThread.IsAlive || home.AlarmThread.IsAlive || home.LogThread.IsAlive || home.WatchThread.IsAlive);
            Assert.True(File.Exists(Home.PondFilePath));
            Assert.True(File.Exists(Home.TempFilePath));
        }

        [Fact]
        public void GivenConfigurationIsLoadedAndItsPondsLaidOut()
        {
            ProgramHost.NewMachine();
            var old = new ConfigSaver();
            old.Radio.Port1name = "/dev/null/radio";
            old.Radio.LoopTime = 250;
            File.WriteAllBytes(Path.Combine(ProgramHost.DataFolder, "Quaroza.ini"), old.Serialize());
            WritePonds("North", null, "South");

            using (var host = new ProgramHost())
            {
                Assert.DoesNotContain("PreSetup", host.Dialogs);
                Assert.Equal(250, AwConfig.Radio.LoopTime);
                Assert.Equal("/dev/null/radio", AwConfig.Radio.Port1name);
                Assert.Equal(new[] { "North", "South" }, host.Ui(() => host.Home.PondIcon.Where(p => p != null).Select(p => p.Pond_Name).ToArray()));
            }
        }
    }
}
