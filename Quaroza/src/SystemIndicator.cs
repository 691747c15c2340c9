/*
 * Builds a two-column, six-row table of captions and values. Three lamps are driven by callers
 * through the public AmpButton fields. Three labels get their text rebuilt each time the Battery,
 * RSSI or FarRSSI property is set. Each property keeps the last number in a field for its getter
 * and formats it for display. The constructor sets starting readings so the labels show text
 * before any data arrives.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// The pond screen's system tile: alarm, alert and power lamps, the controller battery and
    /// the signal strength heard here (RSSI) and at the far end (FarRSSI), both in dBm.
    /// </summary>
    public class SystemIndicator : UserControl
    {
        public AmpButton AlarmIndicator;
        public AmpButton AlertIndicator;
        public AmpButton PowerIndicator;
        private Label labelBattery;
        private Label labelRssi;
        private Label labelFarRssi;
        private ToolTip toolTip1;
        private int battery;
        private string batteryToolTip = "";
        private int rssi;
        private int farRssi;

        public SystemIndicator()
        {
            toolTip1 = new ToolTip();
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 6 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            // Six equal rows, each a sixth of the height.
            for (int i = 0; i < 6; i++)
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / 6));

            AlarmIndicator = NewLamp();
            AlertIndicator = NewLamp();
            PowerIndicator = NewLamp();
            labelBattery = NewValue();
            labelRssi = NewValue();
            labelFarRssi = NewValue();

            AddRow(table, 0, "Alarm", AlarmIndicator);
            AddRow(table, 1, "Alert", AlertIndicator);
            AddRow(table, 2, "Power", PowerIndicator);
            AddRow(table, 3, "Battery", labelBattery);
            AddRow(table, 4, "RSSI", labelRssi);
            AddRow(table, 5, "Far RSSI", labelFarRssi);
            Controls.Add(table);

            // The starting values go through the setters, so the labels read "0.00 V" and "-110
            // dBm".
            Battery = 0;
            RSSI = -110;
            FarRSSI = -110;
        }

        private static AmpButton NewLamp()
        {
            AmpButton lamp = new AmpButton();
            lamp.Dock = DockStyle.Fill;
            lamp.Margin = new Padding(2);
            lamp.TextValue = "";
            // Lamps start green with no text.
            lamp.State = AmpButton.IndicatorColors.Green;
            return lamp;
        }

        private static Label NewValue()
        {
            return new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        }

        private static void AddRow(TableLayoutPanel table, int row, string caption, Control value)
        {
            table.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, row);
            table.Controls.Add(value, 1, row);
        }

        /// <summary>
        /// Battery in hundredths of a volt: 1200 shows as "12.00 V".
        /// </summary>
        public int Battery
        {
            get { return battery; }
            set
            {
                battery = value;
                // Integer division gives the whole volts and the remainder is padded to two
                // digits. For example, 1205 becomes "12" + "." + "05" + " V", that is 12.05 V.
                labelBattery.Text = (value / 100).ToString() + "." + (value % 100).ToString("00") + " V";
            }
        }

        public string BatteryToolTip
        {
            get { return batteryToolTip; }
            set
            {
                batteryToolTip = value;
                // The tooltip is attached to the battery value label, not to its caption.
                toolTip1.SetToolTip(labelBattery, value);
            }
        }

        public int RSSI
        {
            get { return rssi; }
            set
            {
                rssi = value;
                // The number is shown as given, with no scaling: -87 shows as "-87 dBm".
                labelRssi.Text = value.ToString() + " dBm";
            }
        }

        public int FarRSSI
        {
            get { return farRssi; }
            set
            {
                farRssi = value;
                labelFarRssi.Text = value.ToString() + " dBm";
            }
        }
    }
}
