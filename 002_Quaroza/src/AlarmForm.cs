using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Alarms of one pond, read from the controller's ZALNENO.ALARMS. Each active alarm is listed
    /// checked; unchecking it and pressing Write clears it on the controller. Power off and
    /// clock are shown but cannot be cleared from here.
    /// </summary>
    public class AlarmForm : Form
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
        private ZALNENO.ALARMS BoxAlarms;
        private CheckedListBox listAlarms;
        private Label labelNone;

        public AlarmForm(Home mp)
        {
            MP = mp;
            Text = "Alarms";
            ClientSize = new Size(420, 400);
            StartPosition = FormStartPosition.CenterParent;

            listAlarms = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            listAlarms.ItemCheck += listAlarms_ItemCheck;
            labelNone = new Label { Text = "No alarms.", Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = "Close" };
            Button write = new Button { Text = "Write" };
            Button refresh = new Button { Text = "Refresh" };
            close.Click += (s, e) => Close();
            write.Click += Write_Click;
            refresh.Click += Refresh_Click;
            buttons.Controls.AddRange(new Control[] { close, write, refresh });

            Controls.Add(listAlarms);
            Controls.Add(labelNone);
            Controls.Add(buttons);
        }

        public bool GetInformation(int id, ref string Error)
        {
            Wireless.WriteInfo ret = MP.CommsProcess.Read26x0<ZALNENO.ALARMS>(id, 0, 0);
            if (!ret.Result)
            {
                Error = ret.Info;
                return false;
            }
            BoxAlarms = (ZALNENO.ALARMS)ret.data;
            CurrentID = id;
            LoadData(id);
            return true;
        }

        private List<Item> AllItems(int id)
        {
            ZALNENO.ALARMS a = BoxAlarms;
            List<Item> items = new List<Item>();
            for (int i = 0; i < 12; i++)
            {
                int n = i;
                string name = MP.PondConfig.Pond[id].get_AeratorName(i);
                items.Add(new Item { Name = name + ": low amps", Get = () => a.AeratorLow(n), Set = v => a.AeratorLow(n, v) });
                items.Add(new Item { Name = name + ": high amps", Get = () => a.AeratorHigh(n), Set = v => a.AeratorHigh(n, v) });
                items.Add(new Item { Name = name + ": amp sensor", Get = () => a.AmpSensor(n), Set = v => a.AmpSensor(n, v) });
            }
            for (int b = 0; b < 2; b++)
            {
                int n = b;
                string name = b == 0 ? MP.PondConfig.Pond[id].Buoy1 : MP.PondConfig.Pond[id].Buoy2;
                items.Add(new Item { Name = name + ": low DO", Get = () => a.LowDo(n), Set = v => a.LowDo(n, v) });
                items.Add(new Item { Name = name + ": test pump low", Get = () => a.TestLow(n), Set = v => a.TestLow(n, v) });
                items.Add(new Item { Name = name + ": test pump high", Get = () => a.TestHigh(n), Set = v => a.TestHigh(n, v) });
                items.Add(new Item { Name = name + ": cal pump low", Get = () => a.CalLow(n), Set = v => a.CalLow(n, v) });
                items.Add(new Item { Name = name + ": cal pump high", Get = () => a.CalHigh(n), Set = v => a.CalHigh(n, v) });
                items.Add(new Item { Name = name + ": probe out of range", Get = () => a.ProbeRange(n), Set = v => a.ProbeRange(n, v) });
                items.Add(new Item { Name = name + ": probe test check", Get = () => a.ProbeTestSanity(n), Set = v => a.ProbeTestSanity(n, v) });
                items.Add(new Item { Name = name + ": probe cal check", Get = () => a.ProbeCalSanity(n), Set = v => a.ProbeCalSanity(n, v) });
                items.Add(new Item { Name = name + ": bromine", Get = () => a.Bromine(n), Set = v => a.Bromine(n, v) });
            }
            items.Add(new Item { Name = "Power is off", Get = () => a.PowerIsOff() });
            items.Add(new Item { Name = "Clock", Get = () => a.Clock() });
            items.Add(new Item { Name = "Battery", Get = () => a.Battery(), Set = v => a.Battery(v) });
            items.Add(new Item { Name = "Power supply", Get = () => a.PowerSupply(), Set = v => a.PowerSupply(v) });
            items.Add(new Item { Name = "Unlinked remote", Get = () => a.UnlinkedRemote(), Set = v => a.UnlinkedRemote(v) });
            items.Add(new Item { Name = "Last aerator down", Get = () => a.LastAeratorDown(), Set = v => a.LastAeratorDown(v) });
            items.Add(new Item { Name = "System error", Get = () => a.SystemError(), Set = v => a.SystemError(v) });
            return items;
        }

        private void LoadData(int id)
        {
            listAlarms.Items.Clear();
            lock (MP.Datalock[id])
            {
                Text = "Alarms - " + MP.PondConfig.Pond[id].Name;
                foreach (Item item in AllItems(id))
                {
                    if (item.Get())
                        listAlarms.Items.Add(item, true);
                }
            }
            labelNone.Visible = listAlarms.Items.Count == 0;
        }

        private void listAlarms_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Alarms with no clear bit stay checked.
            if (((Item)listAlarms.Items[e.Index]).Set == null)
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
            for (int i = 0; i < listAlarms.Items.Count; i++)
            {
                Item item = (Item)listAlarms.Items[i];
                if (!listAlarms.GetItemChecked(i) && item.Set != null)
                    item.Set(false);
            }

            Wireless.WriteInfo ret = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0<ZALNENO.ALARMS>(CurrentID, BoxAlarms));

            if (ret.Result)
                Close();
            else
                MessageBox.Show(ret.Info);
        }
    }
}
