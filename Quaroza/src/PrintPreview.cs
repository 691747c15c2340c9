using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Shows rendered pages before printing. OK means print. When the page count can be changed,
    /// each change raises NewPageAmount so the owner renders that many pages and loads them back
    /// through LoadPreview.
    /// </summary>
    public class PrintPreview : Form
    {
        public enum PageOrientation
        {
            Landscape,
            Portrait
        }

        public delegate void NewPageEvent(int NumPages);
        public event NewPageEvent NewPageAmount;

        private FlowLayoutPanel panelPages;
        private NumericUpDown spinPages;
        private Image[] pages = new Image[0];
        private PageOrientation orientation = PageOrientation.Landscape;

        /// <param name="NumPages">the page count shown at first</param>
        /// <param name="PagesAdjustable">whether the user may change the page count</param>
        public PrintPreview(int NumPages, bool PagesAdjustable)
        {
            Text = "Print preview";
            ClientSize = new Size(760, 600);
            StartPosition = FormStartPosition.CenterParent;

            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, FlowDirection = FlowDirection.LeftToRight };
            Button print = new Button { Text = "Print", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Label label = new Label { Text = "Pages", AutoSize = true, Padding = new Padding(8, 6, 0, 0), Visible = PagesAdjustable };
            spinPages = new NumericUpDown { Minimum = 1, Maximum = 32, Width = 60, Value = Math.Max(1, Math.Min(32, NumPages)), Visible = PagesAdjustable };
            spinPages.ValueChanged += spinPages_ValueChanged;
            bar.Controls.AddRange(new Control[] { print, cancel, label, spinPages });

            panelPages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.DimGray };
            panelPages.Resize += (s, e) => ShowPages();
            Controls.Add(panelPages);
            Controls.Add(bar);
            AcceptButton = print;
            CancelButton = cancel;
        }

        public void LoadPreview(Image[] Pages, PageOrientation Orientation)
        {
            pages = Pages ?? new Image[0];
            orientation = Orientation;
            ShowPages();
        }

        private void ShowPages()
        {
            panelPages.SuspendLayout();
            panelPages.Controls.Clear();
            // Each page is scaled to the panel width, keeping the sheet's proportions.
            int width = Math.Max(100, panelPages.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 12);
            double ratio = orientation == PageOrientation.Landscape ? 850.0 / 1100.0 : 1100.0 / 850.0;
            foreach (Image page in pages)
            {
                PictureBox box = new PictureBox
                {
                    Image = page,
                    SizeMode = PictureBoxSizeMode.Zoom,
                    BackColor = Color.White,
                    Size = new Size(width, (int)(width * ratio)),
                    Margin = new Padding(3)
                };
                panelPages.Controls.Add(box);
            }
            panelPages.ResumeLayout();
        }

        private void spinPages_ValueChanged(object sender, EventArgs e)
        {
            if (NewPageAmount != null)
                NewPageAmount((int)spinPages.Value);
        }
    }
}
