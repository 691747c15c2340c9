using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// Layout and value helpers shared by the small settings screens (alarm points, snoozes, DO
    /// boost, limits, temperature and the like), so each screen only lists its own rows.
    /// </summary>
    internal static class ScreenParts
    {
        /// <summary>
        /// Sets up a fixed dialog and gives it a filling table of rows above a bottom button bar.
        /// The table is added first so the docked button bar keeps its place at the bottom.
        /// </summary>
        public static TableLayoutPanel Dialog(Form form, string title, int width, int height, params Button[] buttons)
        {
            form.Text = title;
            form.Font = new Font("Tahoma", 9F);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(width, height);

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.AutoScroll = true;
            table.Padding = new Padding(8);
            form.Controls.Add(table);

            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Bottom;
            bar.FlowDirection = FlowDirection.RightToLeft;
            bar.Height = 38;
            bar.Padding = new Padding(4);
            for (int i = buttons.Length - 1; i >= 0; i--)
                bar.Controls.Add(buttons[i]);
            form.Controls.Add(bar);
            return table;
        }

        /// <summary>
        /// The bottom bar of a screen that reads and writes a controller: Close, Write and Refresh
        /// from the right, then any further buttons.
        /// </summary>
        public static FlowLayoutPanel ReadWriteBar(Form form, EventHandler write, EventHandler refresh, params Button[] more)
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = "Close" };
            Button writeButton = new Button { Text = "Write" };
            Button refreshButton = new Button { Text = "Refresh" };
            close.Click += (s, e) => form.Close();
            writeButton.Click += write;
            refreshButton.Click += refresh;
            bar.Controls.AddRange(new Control[] { close, writeButton, refreshButton });
            bar.Controls.AddRange(more);
            return bar;
        }

        public static Button Button(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.MinimumSize = new Size(80, 26);
            if (click != null)
                button.Click += click;
            return button;
        }

        /// <summary>
        /// Adds one row: a caption followed by the given controls, each in its own column.
        /// </summary>
        public static void Row(TableLayoutPanel table, string caption, params Control[] controls)
        {
            int row = table.RowCount;
            table.RowCount = row + 1;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            if (table.ColumnCount < controls.Length + 1)
                table.ColumnCount = controls.Length + 1;
            table.Controls.Add(Label(caption), 0, row);
            for (int i = 0; i < controls.Length; i++)
            {
                if (controls[i] != null)
                    table.Controls.Add(controls[i], i + 1, row);
            }
        }

        public static Label Label(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            label.Margin = new Padding(3, 6, 3, 3);
            return label;
        }

        public static NumericUpDown Number(decimal min, decimal max, int decimals)
        {
            NumericUpDown number = new NumericUpDown();
            number.Minimum = min;
            number.Maximum = max;
            number.DecimalPlaces = decimals;
            number.Increment = decimals == 0 ? 1m : (decimal)Math.Pow(0.1, decimals);
            number.Width = 90;
            return number;
        }

        /// <summary>
        /// Sets a value clipped to the control's range, since NumericUpDown throws outside it.
        /// </summary>
        public static void Set(NumericUpDown number, decimal value)
        {
            number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, value));
        }

        public static DateTimePicker TimeOfDay()
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "HH:mm";
            picker.ShowUpDown = true;
            picker.Width = 70;
            return picker;
        }

        public static DateTimePicker DateAndTime()
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "yyyy-MM-dd HH:mm";
            picker.Width = 140;
            return picker;
        }

        /// <summary>Minutes after midnight, as the snooze and sentinel settings store them.</summary>
        public static void SetMinutes(DateTimePicker picker, int minutes)
        {
            picker.Value = DateTime.Today.AddMinutes(((minutes % 1440) + 1440) % 1440);
        }

        public static int GetMinutes(DateTimePicker picker)
        {
            return picker.Value.Hour * 60 + picker.Value.Minute;
        }

        public static void SetDate(DateTimePicker picker, DateTime value)
        {
            if (value < picker.MinDate || value > picker.MaxDate)
                value = DateTime.Now;
            picker.Value = value;
        }

        /// <summary>
        /// Runs one radio read or write with the progress window shown over Home, as the other
        /// radio screens do, and reports the outcome on it before it closes.
        /// </summary>
        public static Wireless.WriteInfo Radio(Home mp, Func<Wireless.WriteInfo> job)
        {
            WriteProgress progress = new WriteProgress();
            progress.StartRadio();
            progress.SetCenter(mp);
            progress.Show();
            Cursor.Current = Cursors.WaitCursor;
            Wireless.WriteInfo result = job();
            Cursor.Current = Cursors.Default;
            if (result.Result)
                progress.ShowSuccess();
            else
                progress.ShowError();
            progress.Dispose();
            return result;
        }

        public static bool Celsius()
        {
            lock (AwConfig.View.ThreadLock)
                return AwConfig.View.Celsius;
        }

        /// <summary>
        /// Controllers report temperatures in tenths of a degree Celsius; this shows one in the
        /// unit the view settings ask for, e.g. 251 as "25.1 °C" or "77.2 °F".
        /// </summary>
        public static string Temperature(int tenthsCelsius)
        {
            if (Celsius())
                return (tenthsCelsius / 10.0).ToString("0.0") + " °C";
            return (tenthsCelsius * 9 / 50.0 + 32).ToString("0.0") + " °F";
        }
    }
}
