/*
 * Lists the enabled ponds out of a fixed 50 slots and lets the user edit or delete the selected
 * one. LoadForm must be called to fill the list, because the constructor only builds the controls.
 * Each row's Tag keeps the zero-based slot index, which SelectedPond passes to the Edit and Delete
 * handlers. Both handlers reload the list afterwards, so the rows and their indexes match the
 * settings again. Each pond is read under its own MP.Datalock entry.
 */
using System;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Pond list: every configured pond with its radio ID and state. Edit opens the pond setup
    /// window for the chosen pond, Delete removes it (Home.Deletelocation moves the later ponds
    /// up), and the list is read again after either.
    /// </summary>
    public class SetupForm : Form
    {
        private Home MP;
        private ListView List = new ListView();

        public SetupForm(Home mp)
        {
            MP = mp;
            Text = "Pond list";
            Size = new System.Drawing.Size(620, 460);
            StartPosition = FormStartPosition.CenterParent;

            List.Dock = DockStyle.Fill;
            List.View = View.Details;
            List.FullRowSelect = true;
            List.MultiSelect = false;
            List.HideSelection = false;
            List.Columns.Add("#", 40);
            List.Columns.Add("Pond", 160);
            List.Columns.Add("Radio ID", 80);
            List.Columns.Add("Type", 90);
            List.Columns.Add("In service", 80);
            List.Columns.Add("Logging", 70);
            // Double-clicking a row does the same as the Edit button.
            List.DoubleClick += Edit_Click;

            var edit = new Button { Text = "Edit", AutoSize = true };
            edit.Click += Edit_Click;
            var delete = new Button { Text = "Delete", AutoSize = true };
            delete.Click += Delete_Click;
            var close = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            // With right-to-left flow the first button added sits rightmost, so the buttons read
            // Edit, Delete, Close from left to right.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(close);
            buttons.Controls.Add(delete);
            buttons.Controls.Add(edit);
            Controls.Add(List);
            Controls.Add(buttons);
            // Close has DialogResult Cancel, so it and the Escape key close the form when it is
            // shown as a dialog.
            CancelButton = close;
        }

        public void LoadForm()
        {
            List.BeginUpdate();
            List.Items.Clear();
            for (int i = 0; i < 50; i++)
            {
                lock (MP.Datalock[i])
                {
                    // Disabled slots are skipped, so the # column can have gaps: with slots 0 and
                    // 2 enabled it shows 1 and 3.
                    var pond = MP.PondConfig.Pond[i];
                    if (!pond.Enabled)
                        continue;
                    // HarvestBuoy takes precedence over Is2630, and a pond with neither flag is
                    // shown as 2620.
                    string type = pond.HarvestBuoy ? "Harvest buoy" : pond.Is2630 ? "2630" : "2620";
                    var item = new ListViewItem(new[] { (i + 1).ToString(), pond.Name, pond.Pond_ID, type,
                        pond.InService ? "Yes" : "No", pond.Logging ? "Yes" : "No" });
                    item.Tag = i;
                    List.Items.Add(item);
                }
            }
            List.EndUpdate();
        }

        private int SelectedPond()
        {
            // Returns -1 when nothing is selected; otherwise it returns the slot index stored in
            // the Tag, not the row position.
            if (List.SelectedItems.Count == 0)
                return -1;
            return (int)List.SelectedItems[0].Tag;
        }

        private void Edit_Click(object sender, EventArgs e)
        {
            int id = SelectedPond();
            if (id < 0)
                return;
            MP.POND_SETUP.Setopeningdata(id, false);
            MP.POND_SETUP.ShowDialog(this);
            LoadForm();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            int id = SelectedPond();
            if (id < 0)
                return;
            // The confirmation names the pond from the Pond column of the selected row.
            if (MessageBox.Show("Delete " + List.SelectedItems[0].SubItems[1].Text + "?", "Confirm Delete", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            MP.Deletelocation(id);
            LoadForm();
        }
    }
}
