using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using License_Info;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quaroza.Tests
{
    /// <summary>
    /// Runs the program's main window on its own UI thread, as Program.Main does after a licence
    /// passes, and answers the dialogs it opens. tests/run gives the process a private data folder.
    /// </summary>
    internal sealed class ProgramHost : IDisposable
    {
        public static readonly string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quaroza");

        public Home Home;
        public readonly List<string> Dialogs = new List<string>();
        private readonly Thread ui;

        /// <summary>The settings as the program starts with them, before any test changed one.</summary>
        private static readonly Dictionary<System.Reflection.FieldInfo, object> Defaults = Settings(typeof(AwConfig)).ToDictionary(f => f, f => Copy(f.GetValue(null)));

        private static IEnumerable<System.Reflection.FieldInfo> Settings(Type group)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            return group.GetFields(all).Where(f => !f.IsLiteral && !f.IsInitOnly).Concat(group.GetNestedTypes(all).SelectMany(Settings));
        }

        private static object Copy(object value)
        {
            return value is Array array ? array.Clone() : value;
        }

        /// <summary>
        /// Empties the data folder, as on a machine where the program never ran, and gives the
        /// settings their starting values again.
        /// </summary>
        public static void NewMachine()
        {
            foreach (var setting in Defaults) setting.Key.SetValue(null, Copy(setting.Value));
            Directory.CreateDirectory(DataFolder);
            foreach (string folder in Directory.GetDirectories(DataFolder)) Directory.Delete(folder, true);
            foreach (string file in Directory.GetFiles(DataFolder)) File.Delete(file);
        }

        /// <summary>A Retail licence with IVR for this machine, expiring in a year.</summary>
        public static LicenseInformation Licence()
        {
            return new LicenseInformation("Retail;" + DateTime.Now.AddYears(1).ToString("yyyy-MM-dd") + ";True;" + ComputerID.LicenseID);
        }

        public ProgramHost()
        {
            // The tests' own waits and their peers' redirected output hold pool threads, which
            // Mono adds only slowly: the program's timers are not to queue behind them.
            ThreadPool.SetMinThreads(32, 32);
            var shown = new ManualResetEventSlim();
            Exception failure = null;
            ui = new Thread(() =>
            {
                try
                {
                    using (Answer(Dialogs))
                    {
                        Home = new Home(Licence());
                        Home.Shown += (s, e) => shown.Set();
                        Application.Run(Home);
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                    shown.Set();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.Wait(TimeSpan.FromSeconds(90)), "Home did not come up");
            if (failure != null) throw failure;
        }

        public T Ui<T>(Func<T> work)
        {
            return (T)Home.Invoke(work);
        }

        /// <summary>Closes the main window as a user does, answering its question with Yes.</summary>
        public void Close()
        {
            if (!ui.IsAlive) return;
            // Home may be closing itself already: its licence re-check a minute in finds no file.
            try { Home.BeginInvoke(new Action(Home.Close)); } catch (InvalidOperationException) { }
            Assert.True(ui.Join(TimeSpan.FromSeconds(90)), "Home did not close");
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// A timer on the calling UI thread that answers the program's dialogs: the first-run
        /// choice takes one pond, a question takes Yes, a message is read and closed.
        /// </summary>
        public static System.Windows.Forms.Timer Answer(List<string> seen, Func<Form, bool> special = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 250 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.InvokeRequired) continue; // another test's window
                    if (special != null && special(form)) continue;
                    if (form is PreSetup)
                    {
                        seen.Add("PreSetup");
                        form.Close();
                    }
                    else if (form is Quaroza.Licensing.Registration)
                    {
                        // Home checks the licence file again after a minute: there is none, so
                        // the test ends as a user without a licence would.
                        seen.Add("Registration");
                        Click(form, "Cancel");
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        seen.Add(form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form) as string);
                        Click(form, "Yes", "OK");
                    }
                }
            };
            timer.Start();
            return timer;
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in Controls(c)) yield return child;
            }
        }

        public static void Click(Form form, params string[] captions)
        {
            foreach (string caption in captions)
            {
                Button button = Controls(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == caption);
                if (button != null)
                {
                    button.PerformClick();
                    return;
                }
            }
            form.Close();
        }
    }
}
