/*
 * Sets up an AmpsChart once in the constructor with fixed scales and colors, and LoadData refills
 * it for one pond. Under the download lock and that pond's data lock, it copies the aerator and
 * buoy names and enables, fills the chart's log from the array form of the given log, and sets the
 * visible and maximum time spans in log rows. The chart is repainted after both locks are
 * released.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Window for the amps chart of one pond: hosts AmpsChart and fills it from the downloaded
    /// log, showing the requested days and, for logging ponds, allowing the whole logged range.
    /// </summary>
    public class AmpsGraph : Form
    {
        private const int RowsPerDay = 96;

        private Home MP;
        private AmpsChart AmpsChart1;

        public AmpsGraph(Home mp)
        {
            MP = mp;
            Text = "Amps";
            ClientSize = new Size(800, 560);
            StartPosition = FormStartPosition.Manual;

            AmpsChart1 = new AmpsChart { Dock = DockStyle.Fill };
            AmpsChart1.BackGroundColor = Color.White;
            AmpsChart1.AmpBottom = 0;
            AmpsChart1.AmpTop = 50;
            AmpsChart1.PumpAmpBottom = 0;
            AmpsChart1.PumpAmpTop = 20;
            // Twelve aerator colors, one per aerator index, matching the twelve aerators that
            // LoadData copies.
            AmpsChart1.AeratorColors = new Color[] {
                Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Brown,
                Color.Teal, Color.Magenta, Color.Olive, Color.Navy, Color.Maroon, Color.DarkCyan };
            AmpsChart1.TestColors = new Color[] { Color.SteelBlue, Color.CadetBlue };
            AmpsChart1.CalColors = new Color[] { Color.IndianRed, Color.Salmon };
            Controls.Add(AmpsChart1);
        }

        public void LoadData(int id, int days, ZALNENO.ComputerLog log)
        {
            AmpsChart1.StopMovement();
            // Downloadlock is taken before Datalock[id]. Any code that holds both should take them
            // in the same order, so two threads cannot end up waiting on each other.
            lock (MP.Downloadlock)
            {
                lock (MP.Datalock[id])
                {
                    Text = MP.PondConfig.Pond[id].Name + " Amps";
                    for (int X = 0; X < 12; X++)
                    {
                        AmpsChart1.AerEnables[X] = MP.PondConfig.Pond[id].get_EnabledAerators(X);
                        AmpsChart1.AerNames[X] = MP.PondConfig.Pond[id].get_AeratorName(X);
                        AmpsChart1.Aeratornames[X] = AmpsChart1.AerNames[X];
                    }
                    AmpsChart1.UseBuoy2 = MP.PondConfig.Pond[id].UseBuoy2;
                    AmpsChart1.Buoy1 = MP.PondConfig.Pond[id].Buoy1;
                    AmpsChart1.Buoy2 = MP.PondConfig.Pond[id].Buoy2;

                    AmpsChart1.LocalLog.FillFromArray(log.ArrayFromStruct());
                    AmpsChart1.LocalLog.SetQuarozaReadLog();
                    AmpsChart1.QuarozaDisplay = true;
                    AmpsChart1.TimeStart = 0;
                    // The view opens on the requested days; a logging pond may zoom out to the
                    // whole log of 3 * 1024 rows.
                    AmpsChart1.TimeRange = days * RowsPerDay;
                    // At 96 rows a day, days = 2 gives 192 rows on screen. 3 * 1024 is 3072 rows,
                    // or 32 days, and a pond without logging cannot zoom out past the range it
                    // opened on.
                    if (MP.PondConfig.Pond[id].Logging)
                        AmpsChart1.MaxZoom = 3 * 1024;
                    else
                        AmpsChart1.MaxZoom = days * RowsPerDay;
                }
            }
            AmpsChart1.Invalidate();
        }
    }
}
