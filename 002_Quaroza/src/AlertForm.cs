using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Alerts of one pond, read from the controller's ZALNENO.ALERTS. Each active alert is listed
    /// checked; unchecking it and pressing Write clears it on the controller. Barometer,
    /// generator and on-hand are shown but cannot be cleared from here.
    /// </summary>
    public class AlertForm : Form
    {
        private class Item
        {
            public string Name;
            public Func<bool> Get;
            public Action<bool> Set;
            public override string ToString() { return Name; }
        }

        private Home MP;
        private int CurrentID;
        private ZALNENO.ALERTS BoxAlerts;
        private CheckedListBox listAlerts;
        private Label labelNone;

        public AlertForm(Home mp)
        {
            MP = mp;
            Text = "Alerts";
            ClientSize = new Size(420, 400);
            StartPosition = FormStartPosition.CenterParent;

            listAlerts = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            listAlerts.ItemCheck += listAlerts_ItemCheck;
            labelNone = new Label { Text = "No alerts.", Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = "Close" };
            Button write = new Button { Text = "Write" };
            Button refresh = new Button { Text = "Refresh" };
            close.Click += (s, e) => Close();
            write.Click += Write_Click;
            refresh.Click += Refresh_Click;
            buttons.Controls.AddRange(new Control[] { close, write, refresh });

            Controls.Add(listAlerts);
            Controls.Add(labelNone);
            Controls.Add(buttons);
        }

        public bool GetInformation(int id, ref string Error)
        {
            Wireless.WriteInfo ret = MP.CommsProcess.Read26x0<ZALNENO.ALERTS>(id, 0, 0);
            if (!ret.Result)
            {
                Error = ret.Info;
                return false;
            }
            BoxAlerts = (ZALNENO.ALERTS)ret.data;
            CurrentID = id;
            LoadData(id);
            return true;
        }

        private List<Item> AllItems(int id)
        {
            ZALNENO.ALERTS a = BoxAlerts;
            List<Item> items = new List<Item>();
            for (int i = 0; i < 12; i++)
            {
                int n = i;
                string name = MP.PondConfig.Pond[id].get_AeratorName(i);
                items.Add(new Item { Name = name + ": high amps warning", Get = () => a.AeratorMid(n), Set = v => a.AeratorMid(n, v) });
            }
            for (int b = 0; b < 2; b++)
            {
                int n = b;
                string name = b == 0 ? MP.PondConfig.Pond[id].Buoy1 : MP.PondConfig.Pond[id].Buoy2;
                items.Add(new Item { Name = name + ": intermediate low DO", Get = () => a.IntLowDo(n), Set = v => a.IntLowDo(n, v) });
                items.Add(new Item { Name = name + ": rapid DO drop", Get = () => a.RapidDo(n), Set = v => a.RapidDo(n, v) });
                items.Add(new Item { Name = name + ": below prior 24 hours", Get = () => a.Prior24(n), Set = v => a.Prior24(n, v) });
                items.Add(new Item { Name = name + ": test pump warning", Get = () => a.TestMid(n), Set = v => a.TestMid(n, v) });
                items.Add(new Item { Name = name + ": cal pump warning", Get = () => a.CalMid(n), Set = v => a.CalMid(n, v) });
                items.Add(new Item { Name = name + ": probe unstable", Get = () => a.ProbeUnstable(n), Set = v => a.ProbeUnstable(n, v) });
                items.Add(new Item { Name = name + ": temperature out of range", Get = () => a.TempRange(n), Set = v => a.TempRange(n, v) });
                items.Add(new Item { Name = name + ": probe cable", Get = () => a.CableProbe(n), Set = v => a.CableProbe(n, v) });
                items.Add(new Item { Name = name + ": temperature cable", Get = () => a.CableTemp(n), Set = v => a.CableTemp(n, v) });
                items.Add(new Item { Name = name + ": water in buoy", Get = () => a.WaterInBuoy(n), Set = v => a.WaterInBuoy(n, v) });
                items.Add(new Item { Name = name + ": buoy service", Get = () => a.BuoyService(n), Set = v => a.BuoyService(n, v) });
            }
            items.Add(new Item { Name = "CO2", Get = () => a.CO2(), Set = v => a.CO2(v) });
            items.Add(new Item { Name = "Coin cell", Get = () => a.CoinCell(), Set = v => a.CoinCell(v) });
            items.Add(new Item { Name = "Configuration error", Get = () => a.ConfigError(), Set = v => a.ConfigError(v) });
            items.Add(new Item { Name = "Neutral high", Get = () => a.NeutralHigh(), Set = v => a.NeutralHigh(v) });
            items.Add(new Item { Name = "Barometer", Get = () => a.Barometer() });
            items.Add(new Item { Name = "Generator running", Get = () => a.Generator() });
            items.Add(new Item { Name = "On hand", Get = () => a.OnHand() });
            return items;
        }

        private void LoadData(int id)
        {
            listAlerts.Items.Clear();
            lock (MP.Datalock[id])
            {
                Text = "Alerts - " + MP.PondConfig.Pond[id].Name;
                foreach (Item item in AllItems(id))
                {
                    if (item.Get())
                        listAlerts.Items.Add(item, true);
                }
            }
            labelNone.Visible = listAlerts.Items.Count == 0;
        }

        private void listAlerts_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Alerts with no clear bit stay checked.
            if (((Item)listAlerts.Items[e.Index]).Set == null)
                e.NewValue = CheckState.Checked;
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
            for (int i = 0; i < listAlerts.Items.Count; i++)
            {
                Item item = (Item)listAlerts.Items[i];
                if (!listAlerts.GetItemChecked(i) && item.Set != null)
                    item.Set(false);
            }

            Wireless.WriteInfo ret = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0<ZALNENO.ALERTS>(CurrentID, BoxAlerts));

            if (ret.Result)
                Close();
            else
                MessageBox.Show(ret.Info);
        }
    }
}
