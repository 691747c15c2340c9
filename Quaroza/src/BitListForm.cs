/*
 * Reads and edits one pond's block of controller flags of type T. GetInformation reads the block
 * over the radio and keeps it with the pond id, and LoadData lists only those items from the
 * subclass's AllItems whose Get reports true, all of them checked. Unchecking an item that has a
 * Set and pressing Write calls Set(false) on the held block and writes the whole block back, while
 * Refresh rereads it and drops unsent edits. GetInformation must succeed before Write or Refresh
 * are of use, since both rely on the stored block and id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// The alarm or alert bits of one pond, read from the controller as a T (ZALNENO.ALARMS or
    /// ALERTS). Each active bit is listed checked; unchecking it and pressing Write clears it on
    /// the controller. Bits with no clear are shown but stay checked.
    /// </summary>
    public abstract class BitListForm<T> : Form
    {
        /// <summary>
        /// Get and Set read and clear one bit of the held block; a null Set marks a bit that cannot
        /// be cleared from this form.
        /// </summary>
        protected class Item
        {
            public string Name;
            public Func<bool> Get;
            public Action<bool> Set;
            public override string ToString() { return Name; }
        }

        protected Home MP;
        private readonly string title;
        private int CurrentID;
        private T Box;
        private CheckedListBox list;
        private Label labelNone;

        protected BitListForm(Home mp, string title)
        {
            MP = mp;
            this.title = title;
            Text = title;
            ClientSize = new Size(420, 400);
            StartPosition = FormStartPosition.CenterParent;

            list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            list.ItemCheck += list_ItemCheck;
            labelNone = new Label { Text = "No " + title.ToLower() + ".", Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };

            FlowLayoutPanel buttons = ScreenParts.ReadWriteBar(this, Write_Click, Refresh_Click);

            // The filling list is added first, so the top label and the button bar, docked later,
            // claim their edges and the list fills what remains.
            Controls.Add(list);
            Controls.Add(labelNone);
            Controls.Add(buttons);
        }

        /// <summary>Every bit the form knows, with its name, its reading and, where it has one, its clear.</summary>
        protected abstract List<Item> AllItems(T box, int id);

        public bool GetInformation(int id, ref string Error)
        {
            Wireless.WriteInfo ret = MP.CommsProcess.Read26x0<T>(id, 0, 0);
            if (!ret.Result)
            {
                Error = ret.Info;
                return false;
            }
            Box = (T)ret.data;
            CurrentID = id;
            LoadData(id);
            return true;
        }

        private void LoadData(int id)
        {
            list.Items.Clear();
            lock (MP.Datalock[id])
            {
                Text = title + " - " + MP.PondConfig.Pond[id].Name;
                foreach (Item item in AllItems(Box, id))
                {
                    // Inactive bits are not listed at all, so an empty list means no bit is set
                    // and the "No ..." label is shown instead.
                    if (item.Get())
                        list.Items.Add(item, true);
                }
            }
            labelNone.Visible = list.Items.Count == 0;
        }

        private void list_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Forcing the new state back to Checked stops a click from unchecking a bit that has
            // no clear.
            if (((Item)list.Items[e.Index]).Set == null)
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
            for (int i = 0; i < list.Items.Count; i++)
            {
                Item item = (Item)list.Items[i];
                // Only unchecked items that have a clear change the block; every other bit goes
                // back to the controller as it was read.
                if (!list.GetItemChecked(i) && item.Set != null)
                    item.Set(false);
            }

            Wireless.WriteInfo ret = ScreenParts.Radio(MP, () => MP.CommsProcess.Write26x0<T>(CurrentID, Box));

            if (ret.Result)
                Close();
            else
                MessageBox.Show(ret.Info);
        }
    }
}
