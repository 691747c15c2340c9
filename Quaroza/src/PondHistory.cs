using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// The oxygen tile above the pond chart: the buoy name, the DO now and a day ago (tenths of
    /// mg/L) and the change between them. With ShowIcon set (no second buoy) the tile shows the
    /// program icon instead of values.
    /// </summary>
    public class PondHistory : UserControl
    {
        private Label labelName;
        private Label labelValues;
        private PictureBox pictureIcon;
        private int newDoValue;
        private int oldDoValue;

        public PondHistory()
        {
            labelName = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold) };
            labelValues = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font.FontFamily, 12F) };
            pictureIcon = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.CenterImage, Visible = false };
            Controls.Add(labelValues);
            Controls.Add(pictureIcon);
            Controls.Add(labelName);
        }

        /// <summary>
        /// Formats a value in tenths: 105 gives "10.5" and -5 gives "-0.5".
        /// </summary>
        internal static string Tenths(int value)
        {
            string sign = value < 0 ? "-" : "";
            int v = System.Math.Abs(value);
            return sign + (v / 10).ToString() + "." + (v % 10).ToString();
        }

        public string NameText
        {
            get { return labelName.Text; }
            set { labelName.Text = value; }
        }

        public int NewDoValue
        {
            get { return newDoValue; }
            set { newDoValue = value; ShowValues(); }
        }

        public int OldDoValue
        {
            get { return oldDoValue; }
            set { oldDoValue = value; ShowValues(); }
        }

        public bool ShowIcon
        {
            get { return pictureIcon.Visible; }
            set
            {
                Form form = FindForm();
                if (value && form != null && form.Icon != null)
                    pictureIcon.Image = form.Icon.ToBitmap();
                pictureIcon.Visible = value;
                labelValues.Visible = !value;
                labelName.Visible = !value;
            }
        }

        private void ShowValues()
        {
            int change = newDoValue - oldDoValue;
            labelValues.Text = "DO " + Tenths(newDoValue) + "    yesterday " + Tenths(oldDoValue) + "    change " + (change > 0 ? "+" : "") + Tenths(change);
        }
    }
}
