/*
 * A fixed tile of five rows and two columns: a bold name across both columns, then label and value
 * rows for the current and day-old temperature and for the test and calibration pump indicators.
 * The temperature properties keep the integer they are given and rebuild their label through
 * PondHistory.Tenths with a degree sign appended. The two indicators are public fields, so the
 * owning screen sets their state on them directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// A buoy tile on the pond screen: the buoy name, the water temperature now and a day ago
    /// (tenths of a degree, already in the unit shown), and the test and calibration pump lamps.
    /// </summary>
    public class BuoyInfoDisplay : UserControl
    {
        public AmpButton TestIndicator;
        public AmpButton CalIndicator;
        private Label labelName;
        private Label labelNew;
        private Label labelOld;
        /// <summary>
        /// Kept as the raw integers last assigned, so the getters return what was set rather than
        /// parsing the label text.
        /// </summary>
        private int newTemperature;
        private int oldTemperature;

        public BuoyInfoDisplay()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            // Five equal rows of 20 percent each, so the tile's height is shared evenly as it is
            // resized.
            for (int i = 0; i < 5; i++)
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));

            // The bold font is derived from the control's font as it stands when the constructor
            // runs.
            labelName = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font, FontStyle.Bold) };
            labelNew = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            labelOld = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            TestIndicator = new AmpButton { Dock = DockStyle.Fill, Margin = new Padding(2), DecimalPoints = 2 };
            CalIndicator = new AmpButton { Dock = DockStyle.Fill, Margin = new Padding(2), DecimalPoints = 2 };

            table.Controls.Add(labelName, 0, 0);
            // The name spans both columns so it sits centred over the whole tile.
            table.SetColumnSpan(labelName, 2);
            table.Controls.Add(new Label { Text = "Temp now", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, 1);
            table.Controls.Add(labelNew, 1, 1);
            table.Controls.Add(new Label { Text = "Yesterday", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, 2);
            table.Controls.Add(labelOld, 1, 2);
            table.Controls.Add(new Label { Text = "Test pump", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, 3);
            table.Controls.Add(TestIndicator, 1, 3);
            table.Controls.Add(new Label { Text = "Cal pump", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, 4);
            table.Controls.Add(CalIndicator, 1, 4);
            Controls.Add(table);
        }

        public string NameText
        {
            get { return labelName.Text; }
            set { labelName.Text = value; }
        }

        public int NewTemperature
        {
            get { return newTemperature; }
            // Assigning updates the label at once; there is no separate refresh step.
            set { newTemperature = value; labelNew.Text = PondHistory.Tenths(value) + "°"; }
        }

        public int OldTemperature
        {
            get { return oldTemperature; }
            set { oldTemperature = value; labelOld.Text = PondHistory.Tenths(value) + "°"; }
        }
    }
}
