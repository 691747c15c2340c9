using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Resets: one breaker per enabled aerator and per buoy test and cal pump, read from the
    /// controller's ZALNENO.Breaker block. A tripped breaker (low, high or sensor; yellow when only
    /// the mid level is set) can be clicked to reset it, and Write sends the cleared trips back.
    /// </summary>
    public class BreakersForm : Form
    {
        private Home MP;
        private int CurrentID;
        private ZALNENO.Breaker BoxBreakers;
        private TableLayoutPanel table;
        // One entry per breaker shown, with the trip record it resets.
        private Breaker[] breakers = new Breaker[0];
        private ZALNENO.Breaker._BRTP[] records = new ZALNENO.Breaker._BRTP[0];

        public BreakersForm(Home mp)
        {
            MP = mp;
            Text = "Resets";
            ClientSize = new Size(420, 520);
            StartPosition = FormStartPosition.CenterParent;

            table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            Button resetAll = new Button { Text = "Reset all", AutoSize = true };
            resetAll.Click += ResetAll_Click;
            FlowLayoutPanel buttons = ScreenParts.ReadWriteBar(this, Write_Click, Refresh_Click, resetAll);

            Controls.Add(table);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Reads the breakers of the pond; on failure Error gets the radio's message.
        /// </summary>
        public bool GetInformation(int id, ref string Error)
        {
            Wireless.WriteInfo ret = MP.CommsProcess.Read26x0<ZALNENO.Breaker>(id, 0, 0);
            if (!ret.Result)
            {
                Error = ret.Info;
                return false;
            }
            BoxBreakers = (ZALNENO.Breaker)ret.data;
            CurrentID = id;
            LoadData(id);
            return true;
        }

        private void LoadData(int id)
        {
            table.SuspendLayout();
            table.Controls.Clear();
            table.RowStyles.Clear();
            System.Collections.Generic.List<Breaker> shown = new System.Collections.Generic.List<Breaker>();
            System.Collections.Generic.List<ZALNENO.Breaker._BRTP> trips = new System.Collections.Generic.List<ZALNENO.Breaker._BRTP>();
            lock (MP.Datalock[id])
            {
                Text = "Resets - " + MP.PondConfig.Pond[id].Name;
                for (int i = 0; i < 12; i++)
                {
                    if (MP.PondConfig.Pond[id].get_EnabledAerators(i))
                        AddBreaker(MP.PondConfig.Pond[id].get_AeratorName(i), BoxBreakers.Aerator[i], shown, trips);
                }
                int buoys = MP.PondConfig.Pond[id].UseBuoy2 ? 2 : 1;
                for (int b = 0; b < buoys; b++)
                {
                    string buoy = b == 0 ? MP.PondConfig.Pond[id].Buoy1 : MP.PondConfig.Pond[id].Buoy2;
                    AddBreaker(buoy + " test pump", BoxBreakers.BuoyTestPump[b], shown, trips);
                    AddBreaker(buoy + " cal pump", BoxBreakers.BuoyCalPump[b], shown, trips);
                }
            }
            breakers = shown.ToArray();
            records = trips.ToArray();
            // An empty last row takes the spare height, so the last breaker keeps its 38 pixels.
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.RowCount = table.RowStyles.Count;
            table.ResumeLayout();
        }

        private void AddBreaker(string name, ZALNENO.Breaker._BRTP trip, System.Collections.Generic.List<Breaker> shown, System.Collections.Generic.List<ZALNENO.Breaker._BRTP> trips)
        {
            Breaker breaker = new Breaker { Size = new Size(32, 32), Margin = new Padding(3) };
            breaker.Faulted = trip.Low || trip.High || trip.Sensor || trip.Mid;
            breaker.ErrorColor = (trip.Low || trip.High || trip.Sensor) ? Breaker.ErrorColors.Red : Breaker.ErrorColors.Yellow;
            // A click may only reset a tripped breaker, never trip one.
            breaker.CheckChanging += (s, e) => { e.Cancel = !((Breaker)s).Faulted; };
            string reason = trip.Sensor ? "sensor" : trip.High ? "high amps" : trip.Low ? "low amps" : trip.Mid ? "mid amps" : "ok";
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            table.Controls.Add(breaker, 0, table.RowStyles.Count - 1);
            table.Controls.Add(new Label { Text = name + " (" + reason + ")", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 1, table.RowStyles.Count - 1);
            shown.Add(breaker);
            trips.Add(trip);
        }

        private void ResetAll_Click(object sender, EventArgs e)
        {
            foreach (Breaker breaker in breakers)
            {
                breaker.Faulted = false;
                breaker.Invalidate();
            }
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string Error = "";
            if (!GetInformation(CurrentID, ref Error))
                MessageBox.Show(Error);
            Cursor = Cursors.Default;
        }

        private void Write_Click(object sender, EventArgs e)
        {
            // Every breaker the user reset has its trip bits cleared; the others are sent as read.
            for (int i = 0; i < breakers.Length; i++)
            {
                if (!breakers[i].Faulted)
                {
                    records[i].Low = false;
                    records[i].Mid = false;
                    records[i].High = false;
                    records[i].Sensor = false;
                }
            }

            Wireless.WriteInfo ret = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0<ZALNENO.Breaker>(CurrentID, BoxBreakers));

            if (ret.Result)
                Close();
            else
                MessageBox.Show(ret.Info);
        }
    }
}
