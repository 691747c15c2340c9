/*
 * Tests that drive the main window's jobs through ProgramHost. Each test first resets the settings
 * and data folder with NewMachine, then starts Home on its own UI thread and runs work there
 * through host.Ui. The wizard test changes the pond count and reads the grid's data source through
 * reflection. The tone test calls two private handlers by reflection and fails if either does not
 * return within a time limit.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace Quaroza.Tests
{
    /// <summary>Jobs of the main window: the startup wizard's pond list, the alarm tone tests.</summary>
    public class HomeJobsTests
    {
        /// <summary>
        /// Reads an instance field of any visibility by name through reflection, so tests can reach
        /// designer controls. If no field has that name, GetField returns null and the call throws.
        /// </summary>
        internal static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        [Fact]
        public void TheWizardListsAsManyPondsAsItsCount()
        {
            ProgramHost.NewMachine();
            using (var host = new ProgramHost())
            {
                // The wizard is built, shown and changed inside host.Ui because its controls
                // belong to Home's UI thread; Invoke carries the two counts back to the test.
                int[] rows = host.Ui(() =>
                {
                    using (var wizard = new StartupWizard(host.Home))
                    {
                        wizard.Show();
                        wizard.spinEdit1.Value = 2;
                        // The grid's rows are counted after each spin value, so 2 and then 3 rows
                        // show that the list follows the count.
                        int first = ((IList)((DevExpress.XtraGrid.GridControl)Field(wizard, "gridControl1")).DataSource).Count;
                        wizard.spinEdit1.Value = 3;
                        int second = ((IList)((DevExpress.XtraGrid.GridControl)Field(wizard, "gridControl1")).DataSource).Count;
                        wizard.Close();
                        return new[] { first, second };
                    }
                });
                Assert.Equal(new[] { 2, 3 }, rows);
                // After the wizard closes, the third pond (index 2) stays enabled under the name
                // "Pond 2".
                Assert.True(host.Home.PondConfig.Pond[2].Enabled);
                Assert.Equal("Pond 2", host.Home.PondConfig.Pond[2].Name);
            }
        }

        [Fact]
        public void TheToneTestsReturnWithoutASoundCard()
        {
            ProgramHost.NewMachine();
            using (var host = new ProgramHost())
            {
                foreach (string test in new[] { "Messaging_High_Test", "Messaging_Low_Test" })
                {
                    MethodInfo handler = typeof(Home).GetMethod(test, BindingFlags.Instance | BindingFlags.NonPublic);
                    // Task.Run keeps the test thread free, so the Wait below can time out even if
                    // the handler blocks the UI thread; sender and event args are passed as null.
                    Task click = Task.Run(() => host.Ui(() => handler.Invoke(host.Home, new object[] { null, null })));
                    Assert.True(click.Wait(TimeSpan.FromSeconds(15)), test + " did not return");
                }
            }
        }
    }
}
