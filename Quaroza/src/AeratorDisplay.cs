/*
 * Builds a single-column grid of twelve rows in which aerator i gets its label in row 2i and its
 * amp button directly below in row 2i+1, so Labels[i] and Buttons[i] always describe the same
 * aerator.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// A column of six aerator tiles on the pond screen: Labels[i] names aerator i and
    /// Buttons[i] shows its amps and state.
    /// </summary>
    public class AeratorDisplay : UserControl
    {
        public AmpButton[] Buttons = new AmpButton[6];
        public Label[] Labels = new Label[6];

        public AeratorDisplay()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 12 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            for (int i = 0; i < 6; i++)
            {
                // Label rows size to their text and the six button rows share the rest of the
                // height equally. Each button starts gray with "----" until its owner sets the
                // state and text.
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / 6));
                Labels[i] = new Label { Dock = DockStyle.Fill, AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };
                Buttons[i] = new AmpButton { Dock = DockStyle.Fill, Margin = new Padding(2), TextValue = "----" };
                Buttons[i].State = AmpButton.IndicatorColors.Gray;
                table.Controls.Add(Labels[i], 0, i * 2);
                table.Controls.Add(Buttons[i], 0, i * 2 + 1);
            }
            Controls.Add(table);
        }
    }
}
