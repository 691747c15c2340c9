/*
 * Renders a window of LocalLog.LogOrd entries as a chart: DO, temperature, optional CO2, solar,
 * pressure and voltage lines above a strip of per-aerator run bars, with scales, a legend and a
 * hover readout. OnPaint passes TimeStart and TimeRange to DrawChart. DrawChart picks ChartMod,
 * the number of log entries averaged into one screen column, and rebuilds MoveRectFind, one hit
 * rectangle per column. The mouse handlers read these two fields to turn drags into TimeStart
 * shifts, wheel turns into TimeRange changes and the pointer into the hover box, then invalidate.
 * A fast drag keeps MoveTimer stepping TimeStart after release.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZALNENO;
using System.Linq;
using System.IO;
using System.Drawing.Imaging;
using DevExpress.XtraEditors;

namespace Quaroza
{
    /// <summary>
    /// A user control whose whole surface is painted by DrawChart. It holds the view window
    /// (TimeStart, TimeRange), the scale limits, the colors, and the drag state that the mouse
    /// handlers and MoveTimer share.
    /// </summary>
    public class DOchart : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Source of every plotted value. DrawChart reads LogOrd from LocalTimeStart up to
        /// LocalTimeStart plus the sample count, so the log must already hold that many entries
        /// when the control paints. Any index past the end throws inside a try block, which then
        /// draws the exception text instead of that part of the chart.
        /// </summary>
        public ZALNENO.ComputerLog LocalLog = new ZALNENO.ComputerLog ();
        /// <summary>
        /// Coasting threshold. DOchart_MouseUp starts MoveTimer only when the last Velocity is
        /// below this value. A smaller Velocity means a faster drag, so only quick flicks coast.
        /// </summary>
        private const int MinMoveVelocity = 70;
        private const int MinMoveSpacing = 1;
        private const int MinPixelSpacing = 6;
        private const int MinHorizontalPixelSpacing = 6 * 10;
        /// <summary>
        /// Legend width in pixels for drawing areas 550 pixels wide or more. Narrower areas get 80
        /// pixels, and the legend then switches to short temperature labels.
        /// </summary>
        private const int LegendWidth = 110;
        /// <summary>
        /// True while OnPaint runs. The mouse and timer handlers skip Invalidate while it is set.
        /// DOchart_SizeChanged pumps messages until it clears.
        /// </summary>
        bool IsDrawing;
        /// <summary>
        /// One flag per aerator slot. DrawChart draws a row only for true slots, in slot order. Its
        /// row tables have room for 12 rows.
        /// </summary>
        private bool[] aerenables = new bool[12];
        private string[] aernames = new string[12];
        /// <summary>
        /// Pen widths in pixels. DOLW is used for the DO lines. TMLW is used for the temperature
        /// lines, the CO2 line and several legend and hover samples.
        /// </summary>
        private int DOLW = 3;
        private int TMLW = 2;
        /// <summary>
        /// Bounds on TimeRange when the wheel zooms. MaxZoom also caps TimeStart, so every drag,
        /// wheel or timer step leaves TimeStart plus TimeRange no larger than MaxZoom.
        /// </summary>
        private int minzoom = 48;
        private int maxzoom = 192;
        /// <summary>
        /// Set only when a press lands while column rectangles exist. DownPosition is the column
        /// last under the pointer and follows it during the drag.
        /// </summary>
        bool MouseIsDown = false;
        int DownPosition = 0;
        enum Direction { Stopped, Forward, Reverse };
        /// <summary>
        /// Direction MoveTimer keeps moving after release. Forward adds to TimeStart; any other
        /// value subtracts.
        /// </summary>
        Direction Dir = Direction.Stopped;
        /// <summary>
        /// Log entries averaged per screen column. DrawChart chooses it from the zoom level. The
        /// mouse handlers and timer multiply column moves by it, so they work in the units of the
        /// most recent draw.
        /// </summary>
        int ChartMod = 0;
        /// <summary>
        /// Columns moved per timer tick. Each drag step sets it to twice the number of columns
        /// jumped.
        /// </summary>
        int MoveSpacing = 1;
        /// <summary>
        /// Speed measure of the last drag step: milliseconds per column of that step, times four. A
        /// value of 100 marks no recent movement and keeps a release from coasting.
        /// </summary>
        int Velocity = 100;
        /// <summary>
        /// Time of the last drag step or press. Velocity is measured from it.
        /// </summary>
        DateTime Speed;
        /// <summary>
        /// Per screen column, X is the pixel position. Pos is the log index of the column's last
        /// sample whose Pos is a multiple of ChartMod. The hover box shows the entry at Pos.
        /// </summary>
        struct VertHelper { public int X; public int Pos; };
        /// <summary>
        /// Hit rectangles, one per column, rebuilt by each on-screen DrawChart. Index 0 is the
        /// rightmost column. The field is null until the first such draw, and the mouse handlers
        /// return early while it is.
        /// </summary>
        Rectangle[] MoveRectFind = null;
        /// <summary>
        /// Lookup table sizes in tenths. A value is plotted from a table only if it is below the
        /// size: DO up to 25.4, temperature up to 119.9, CO2 up to 49.9.
        /// </summary>
        const int MaxDo = 255;
        const int MaxTemp = 1200;
        const int MaxCo2 = 500;
        /// <summary>
        /// Last pointer position. The hover search compares it with each column's hit rectangle. A
        /// resize resets it to the origin, which lies left of the chart, so no hover box appears
        /// until the pointer moves again.
        /// </summary>
        Point MouseLocation = new Point(0, 0);
        /// <summary>
        /// Drives coasting after a fast drag. DOchart_MouseUp sets its interval, and each tick
        /// moves TimeStart by MoveSpacing columns.
        /// </summary>
        System.Windows.Forms.Timer MoveTimer = new System.Windows.Forms.Timer();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Default colors, each replaceable through a public property below. The chart area fill
        /// and the hover box gradient use fixed grays that are not among these.
        /// </summary>
        Color BGC = Color.FromArgb(150, 150, 150);
        Color D1C = Color.Black;
        Color D2C = Color.CornflowerBlue;
        Color D1T = Color.FromArgb(200, 76, 27);
        Color D2T = Color.FromArgb(200, 173, 58);
        Color POC = Color.Red;
        Color C2C = Color.FromArgb(200, 173, 58);
        Color DKH = Color.FromArgb(215, 215, 215);
        Color LTH = Color.FromArgb(230, 230, 230);
        Color TKC = Color.FromArgb(113, 113, 113);
        Color ARC = Color.FromArgb(0, 175, 0);
        Color ARCT = Color.FromArgb(0, 217, 0);
        Color ARCB = Color.FromArgb(0, 154, 0);
        Color VRTC = Color.FromArgb(190, 190, 190);
        Color DMK = Color.FromArgb(133, 133, 133);
        Color SOL = Color.FromArgb(180, 180, 50);
        Color PRES = Color.FromArgb(40, 40, 200);
        Color VOLTS = Color.FromArgb(220, 50, 220);
        public string[] Aeratornames = new string[12];

        /// <summary>
        /// Constructor.
        /// </summary>
        public DOchart()
        {
            InitializeComponent();
            // Every mouse move triggers a full repaint, so double buffering draws off-screen first
            // and avoids flicker.
            DoubleBuffered = true;
            // All interaction is wired here. The handlers only change view state and invalidate;
            // the drawing itself happens in OnPaint.
            this.MouseMove += new MouseEventHandler(DOchart_MouseMove);
            this.MouseWheel += new MouseEventHandler(DOchart_MouseWheel);
            this.MouseDown += new MouseEventHandler(DOchart_MouseDown);
            this.MouseUp += new MouseEventHandler(DOchart_MouseUp);
            this.SizeChanged += new EventHandler(DOchart_SizeChanged);
            this.MoveTimer.Tick += new EventHandler(MoveTimer_Tick);
            // Scale labels, aerator names and time labels use TextColor. Legend and hover text are
            // always drawn with a black brush.
            TextColor = Color.Black;
        }

        /// <summary>
        /// Recalculate and Invalidate when the parent object size changes.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void DOchart_SizeChanged(object sender, EventArgs e)
        {
            // The columns move with the new size, so the old pointer position no longer matches a
            // column and hover is cleared.
            MouseLocation = new Point(0, 0);
            // Processes pending messages until any paint in progress finishes, then requests a
            // repaint at the new size.
            while (IsDrawing)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            Invalidate();
        }

        /// <summary>
        /// Update and redraw when slide movement initiated and the timer increments.
        /// This is where the slide deceleration is handled
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void MoveTimer_Tick(Object sender, EventArgs e)
        {
            // Each tick moves the window by MoveSpacing columns, converted to log entries with
            // ChartMod. For example, MoveSpacing 6 with ChartMod 2 moves 12 entries per tick: up
            // for Forward, down otherwise.
            if (Dir == Direction.Forward)
            {
                TimeStart += MoveSpacing * ChartMod;
            }
            else
            {
                TimeStart -= MoveSpacing * ChartMod;
            }

            // Reaching either end clamps TimeStart and stops the timer, so coasting ends at the
            // first or last allowed window.
            if (TimeStart < 0)
            {
                TimeStart = 0;
                MoveTimer.Enabled = false;
            }
            // MaxZoom minus TimeRange is the last start that keeps the window within MaxZoom. For
            // example, MaxZoom 192 and TimeRange 96 allow starts up to 96.
            if (TimeStart > MaxZoom - TimeRange)
            {
                TimeStart = MaxZoom - TimeRange;
                MoveTimer.Enabled = false;
            }

            // A tick that arrives during a paint skips Invalidate. The next tick or mouse event
            // repaints with the updated TimeStart.
            if (!IsDrawing)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Stop movement, as from pressing button.
        /// </summary>
        public void StopMovement()
        {
            // Only halts coasting. TimeStart keeps the value the last tick gave it.
            MoveTimer.Enabled = false;
        }

        /// <summary>
        /// Operation to perform when the mouseclick goes up.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void DOchart_MouseUp(Object sender, MouseEventArgs e)
        {
            // Coasting starts only if the press landed while column rectangles existed and the
            // last drag step was fast. The interval is Velocity times MoveSpacing milliseconds.
            // For example, Velocity 20 and MoveSpacing 6 give a tick every 120 ms, each moving 6
            // columns.
            if (MouseIsDown && (Velocity < MinMoveVelocity))
            {
                MoveTimer.Interval = Velocity * MoveSpacing;
                MoveTimer.Enabled = true;
            }
            MouseIsDown = false;
        }

        /// <summary>
        /// Operation to perform when the mousebutton goes down.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void DOchart_MouseDown(Object sender, MouseEventArgs e)
        {
            // Before the first on-screen draw there are no column rectangles, so a press does
            // nothing and no drag starts.
            if (MoveRectFind == null)
            {
                return;
            }
            // A press stops any coasting and resets the speed measure. Velocity 100 keeps a click
            // without movement from coasting on release.
            MouseIsDown = true;
            Velocity = 100;
            MoveTimer.Enabled = false;
            Speed = DateTime.Now;
            // DownPosition becomes the column under the pointer. Outside every rectangle it keeps
            // its earlier value, but the drag still counts as started.
            for (int loop = 0; loop < MoveRectFind.Length; loop++)
            {
                if (MoveRectFind[loop].Contains(e.Location))
                {
                    DownPosition = loop;
                    return;
                }
            }
        }

        /// <summary>
        /// Operation to perform when the mouse moves over the control. Drag operation.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void DOchart_MouseMove(Object sender, MouseEventArgs e)
        {
            if (MoveRectFind == null)
            {
                return;
            }
            // While the button is held, entering a different column shifts the window by the
            // difference in columns.
            if (MouseIsDown)
            {
                for (int loop = 0; loop < MoveRectFind.Length; loop++)
                {
                    if (MoveRectFind[loop].Contains(e.Location))
                    {
                        if (loop != DownPosition)
                        {
                            // Columns count up from the right, so moving the pointer right gives a
                            // positive Delta and raises TimeStart. For example, pressing in column
                            // 10 and moving to column 7 gives Delta 3: TimeStart grows by 3 *
                            // ChartMod entries and MoveSpacing becomes 6.
                            int Delta = DownPosition - loop;
                            TimeStart += Delta * ChartMod;
                            DownPosition = loop;
                            MoveSpacing = Math.Abs(Delta) * 2;
                            if (MoveSpacing < 1)
                            {
                                MoveSpacing = 1;
                            }
                            // Velocity is the whole milliseconds since the last step divided by
                            // MoveSpacing, times four, with a floor of 5. For example, 30 ms with
                            // MoveSpacing 6 gives 5 * 4 = 20, below MinMoveVelocity, so releasing
                            // now would coast.
                            TimeSpan elapsed = DateTime.Now - Speed;
                            Velocity = (int)(elapsed.TotalMilliseconds / MoveSpacing) * 4;
                            if (Velocity < 5)
                            {
                                Velocity = 5;
                            }
                            Speed = DateTime.Now;
                            // The sign of Delta records which way the timer keeps moving after
                            // release.
                            if (Delta == 0)
                            {
                                Dir = Direction.Stopped;
                            }
                            else if (Delta > 0)
                            {
                                Dir = Direction.Forward;
                            }
                            else if (Delta < 0)
                            {
                                Dir = Direction.Reverse;
                            }
                        }
                        else
                        {
                            // Staying inside the same column resets Velocity, so pausing before
                            // release cancels coasting.
                            Velocity = 100;
                        }
                        // Same bounds as the timer uses, but without stopping anything: TimeStart
                        // is kept between 0 and MaxZoom - TimeRange.
                        if (TimeStart < 0)
                        {
                            TimeStart = 0;
                        }
                        if (TimeStart > MaxZoom - TimeRange)
                        {
                            TimeStart = MaxZoom - TimeRange;
                        }
                        // Neighbouring rectangles can overlap by a pixel, so only the first match
                        // counts, which is the column further right.
                        break;
                    }
                }
            }
            // Saved for the hover box, which the next DrawChart places at the column rectangle
            // containing this point.
            MouseLocation = e.Location;
            Application.DoEvents();                         // Jump the gun for the hover stuff.
            // Skipping Invalidate during a paint is harmless, because the position is already
            // stored for the next repaint.
            if (!IsDrawing)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Operation to perform on the mousewheel. Zoom in and out operations.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void DOchart_MouseWheel(Object sender, MouseEventArgs e)
        {
            // Without column rectangles the wheel has no column to zoom around.
            if (MoveRectFind == null)
            {
                return;
            }
            // Only a wheel turn over a column rectangle zooms. LocationGradient is that column's
            // share of the width, measured from the right edge. For example, column 50 of 100
            // gives 50 / 101, about 0.495.
            for (int loop = 0; loop < MoveRectFind.Length; loop++)
            {
                if (MoveRectFind[loop].Contains(e.Location))
                {
                    float LocationGradient = ((float)(1.0 / (MoveRectFind.Length + 1))) * loop;
                    // A wheel turn toward the user (negative Delta) widens TimeRange by 12
                    // columns' worth of entries. It lowers the start by the share of that growth
                    // that lies right of the pointer, so the time under the pointer stays about
                    // where it was. At MaxZoom the range is capped and the start is left as it is.
                    if (e.Delta < 0)
                    {
                        TimeRange += 12 * ChartMod;             // Zooms in and out smoother
                        if (TimeRange > MaxZoom)
                        {
                            TimeRange = MaxZoom;
                        }
                        else
                        {
                            // For example, ChartMod 2 and gradient 0.495 add 24 entries to the
                            // range and lower the start by about 11.9. Shifting the float keeps
                            // the fraction, so small repeated shifts add up instead of being
                            // truncated.
                            TimeStartFloat -= (12 * ChartMod) * LocationGradient;
                        }
                    }
                    else if (e.Delta > 0)
                    {
                        // Narrows the range and raises the start by the same share, so the time
                        // under the pointer stays in place. MinZoom is the lower limit, and at
                        // that limit the start does not move.
                        TimeRange -= 12 * ChartMod;
                        if (TimeRange < MinZoom)
                        {
                            TimeRange = MinZoom;
                        }
                        else
                        {
                            TimeStartFloat += (12 * ChartMod) * LocationGradient;
                        }
                    }
                    // These clamps go through the int TimeStart setter, so any fraction built up
                    // by the wheel is dropped when a bound applies.
                    if (TimeStart < 0)
                    {
                        TimeStart = 0;
                    }
                    if (TimeStart > MaxZoom - TimeRange)
                    {
                        TimeStart = MaxZoom - TimeRange;
                    }
                    break;
                }
            }
            // Repaints even when the wheel turned outside every column and nothing changed.
            Invalidate();
        }

        #region Properties

        /// <summary>
        /// Controls which of the 12 aerators are shown and displayed.
        /// </summary>
        public bool[] AerEnables
        {
            get
            {
                return aerenables;
            }
            set
            {
                // Stores the caller's array itself, not a copy. NumberAerators and the row loops
                // read its length and flags at each draw. Every true slot also indexes AerNames
                // and each log entry's Aerator list, so those must be at least as long.
                aerenables = value;
            }
        }

        /// <summary>
        /// Controls which of the 12 aerators names are given.
        /// </summary>
        public string[] AerNames
        {
            get
            {
                return aernames;
            }
            set
            {
                // Indexed by aerator slot, not by row. It needs an entry at every enabled slot,
                // even when earlier slots are disabled.
                aernames = value;
            }
        }

        /// <summary>
        /// Buoy 1 name.
        /// </summary>
        public string Buoy1 { get; set; }

        /// <summary>
        /// Buoy 2 name.
        /// </summary>
        public string Buoy2 { get; set; }

        /// <summary>
        /// Display CO2 value.
        /// </summary>
        public bool Co2 { get; set; }

        /// <summary>
        /// Use buoy number 2, can be DO also but needs Co2 false.
        /// </summary>
        public bool UseBuoy2 { get; set; }

        /// <summary>
        /// Show quaroza values.
        /// </summary>
        public bool QuarozaDisplay { get; set; }

        /// <summary>
        /// Dashed extra lines: solar and pressure over the main chart, voltage over the aerator
        /// area. Each adds a row to the hover box, and all three use QuarozaValid whatever
        /// QuarozaDisplay says.
        /// </summary>
        public bool showSolar { get; set; }
        public bool showPressure { get; set; }
        public bool showVoltage { get; set; }

        private int _tempBottom;
        /// <summary>
        /// Temperture scale bottom value.
        /// </summary>
        public int TempBottom
        {
            get
            {
                return _tempBottom;
            }
            set
            {
                // Clamped into 0 to MaxTemp - 1. For example, -5 becomes 0 and 1500 becomes 1199.
                // The value is then used in whole degrees, multiplied by 10, for the tempY index.
                if (value < 0)
                {
                    _tempBottom = 0;
                }
                else if (value >= MaxTemp)
                {
                    _tempBottom = MaxTemp - 1;
                }
                else
                {
                    _tempBottom = value;
                }
            }
        }

        private int temptop;
        /// <summary>
        /// Temperture scale top value.
        /// </summary>
        public int TempTop
        {
            get
            {
                return temptop;
            }
            set
            {
                // A top whose tenths exceed MaxTemp is replaced with MaxTemp / 10 - 1. For
                // example, 125 becomes 119, while 120 is kept because 1200 is not greater than
                // MaxTemp. Values below TempBottom are not rejected here.
                if ((value * 10) > MaxTemp)
                {
                    temptop = (MaxTemp / 10) - 1;
                }
                else
                {
                    temptop = value;
                }
            }
        }

        /// <summary>
        /// Temperature scale range.
        /// </summary>
        private int TempRange
        {
            get
            {
                // Never below 1, so the temperature scale divisions in DrawChart cannot divide by
                // zero when the top is not above the bottom.
                if (TempTop > TempBottom)
                {
                    return TempTop - TempBottom;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Do scale bottom value.
        /// </summary>
        public int DoBottom { get; set; }

        /// <summary>
        /// Do scale top value.
        /// </summary>
        public int DoTop { get; set; }

        /// <summary>
        /// Do scale range.
        /// </summary>
        private int DoRange
        {
            get
            {
                // Never below 1, so doScale and the DO label count stay finite when DoTop is not
                // above DoBottom.
                if (DoTop > DoBottom)
                {
                    return DoTop - DoBottom;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// CO2 scale bottom value.
        /// </summary>
        public int Co2Bottom { get; set; }

        /// <summary>
        /// CO2 scale top value.
        /// </summary>
        public int Co2Top { get; set; }

        /// <summary>
        /// CO2 scale range.
        /// </summary>
        private int Co2Range
        {
            get
            {
                // Never below 1, so co2Scale stays finite when Co2Top is not above Co2Bottom.
                if (Co2Top > Co2Bottom)
                {
                    return Co2Top - Co2Bottom;
                }
                else
                {
                    return 1;
                }
            }
        }

        // since timestart is incremented by floats but returns ints, owrk around this.
        // pixel resolution is sometimes a lot less than the time resolution.
        private float TimeStartFloat { get; set; }

        /// <summary>
        /// Time scale start.
        /// </summary>
        public int TimeStart
        {
            get
            {
                // Casting truncates toward zero, so a float start of 12.9 reads as 12.
                return (int)TimeStartFloat;
            }
            set
            {
                // Setting replaces the whole float, dropping any fraction built up by wheel
                // zooming.
                TimeStartFloat = value;
            }
        }

        /// <summary>
        /// Time scale end.
        /// </summary>
        public int TimeEnd
        {
            get
            {
                // One past the last entry in the window. With TimeStart 50 and TimeRange 96 it is
                // 146.
                return TimeStart + TimeRange;
            }
        }

        /// <summary>
        /// Time scale range.
        /// </summary>
        public int TimeRange { get; set; }

        /// <summary>
        /// Do line width
        /// </summary>
        public int DoLineWidth
        {
            get
            {
                return DOLW;
            }
            set
            {
                // Read when DrawChart builds its pens, so a change shows at the next paint.
                DOLW = value;
            }
        }

        /// <summary>
        /// Temperature line width.
        /// </summary>
        public int TempLineWidth
        {
            get
            {
                return TMLW;
            }
            set
            {
                TMLW = value;
            }
        }

        /// <summary>
        /// Zoom minimum setting.
        /// </summary>
        public int MinZoom
        {
            get
            {
                return minzoom;
            }
            set
            {
                // Not checked against MaxZoom or the current TimeRange. The wheel applies it the
                // next time it zooms in.
                minzoom = value;
            }
        }

        /// <summary>
        /// Zoom maximum setting.
        /// </summary>
        public int MaxZoom
        {
            get
            {
                return maxzoom;
            }
            set
            {
                // Serves both as the widest TimeRange and as the end of the scrollable range.
                // Windows reached by dragging, coasting or the wheel stay within MaxZoom entries,
                // so the log must hold at least that many.
                maxzoom = value;
            }
        }

        /// <summary>
        /// Background color.
        /// </summary>
        public Color BackGroundColor
        {
            get
            {
                return BGC;
            }
            set
            {
                // OnPaint passes this as the Back argument, and DrawChart fills the whole drawing
                // area with it first.
                BGC = value;
            }
        }

        /// <summary>
        /// Text color.
        /// </summary>
        public Color TextColor { get; set; }

        /// <summary>
        /// Do line 1 color.
        /// </summary>
        public Color Do1Color
        {
            get
            {
                return D1C;
            }
            set
            {
                D1C = value;
            }
        }

        /// <summary>
        /// Do line 2 color.
        /// </summary>
        public Color Do2Color
        {
            get
            {
                return D2C;
            }
            set
            {
                D2C = value;
            }
        }

        /// <summary>
        /// Temp line 1 color.
        /// </summary>
        public Color Temp1Color
        {
            get
            {
                return D1T;
            }
            set
            {
                D1T = value;
            }
        }

        /// <summary>
        /// Temp line 2 color.
        /// </summary>
        public Color Temp2Color
        {
            get
            {
                return D2T;
            }
            set
            {
                D2T = value;
            }
        }

        /// <summary>
        /// Off the chart (out of range) parts of a line.
        /// </summary>
        public Color PenOffChartColor
        {
            get
            {
                return POC;
            }
            set
            {
                // Used for the flat parts of a line that run along the top or bottom edge where
                // values were clipped.
                POC = value;
            }
        }

        /// <summary>
        /// CO2 line color.
        /// </summary>
        public Color Co2Color
        {
            get
            {
                return C2C;
            }
            set
            {
                C2C = value;
            }
        }

        /// <summary>
        /// Dark hatch color.
        /// </summary>
        public Color DarkHatch
        {
            get
            {
                return DKH;
            }
            set
            {
                // On screen it fills the legend, the aerator strip background and the alternate DO
                // bands; when printing those use white. Odd aerator rows always use it, even when
                // printing.
                DKH = value;
            }
        }

        /// <summary>
        /// Light hatch color.
        /// </summary>
        public Color LightHatch
        {
            get
            {
                return LTH;
            }
            set
            {
                // Fills the even DO bands, the band above the top DO label when the last band is
                // dark, and the even aerator rows.
                LTH = value;
            }
        }

        /// <summary>
        /// Tick mark color.
        /// </summary>
        public Color TickMarkColor
        {
            get
            {
                return TKC;
            }
            set
            {
                TKC = value;
            }
        }

        /// <summary>
        /// Aeration outline color.
        /// </summary>
        public Color AerationOutline
        {
            get
            {
                return ARC;
            }
            set
            {
                ARC = value;
            }
        }

        /// <summary>
        /// Aeration gradient top color.
        /// </summary>
        public Color AerationGradientTop
        {
            get
            {
                return ARCT;
            }
            set
            {
                // Bars and swatches fall back to this color, through periodColor, for any period
                // other than 1 to 4.
                ARCT = value;
            }
        }

        /// <summary>
        /// Aeration gradient bottom color.
        /// </summary>
        public Color AerationGradientBottom
        {
            get
            {
                return ARCB;
            }
            set
            {
                ARCB = value;
            }
        }

        /// <summary>
        /// Vertical line color.
        /// </summary>
        public Color VerticalLineColor
        {
            get
            {
                return VRTC;
            }
            set
            {
                // Grid lines at each labelled time, drawn through both the chart and the aerator
                // strip.
                VRTC = value;
            }
        }

        /// <summary>
        /// Vertical day mark color.
        /// </summary>
        public Color DayMarkColor
        {
            get
            {
                return DMK;
            }
            set
            {
                // Three-pixel midnight marks that cross the chart, the hour band and the aerator
                // strip.
                DMK = value;
            }
        }


        public Color solarColor
        {
            get
            {
                return SOL;
            }
            set
            {
                SOL = value;
            }
        }

        public Color PressureColor
        {
            get
            {
                return PRES;
            }
            set
            {
                PRES = value;
            }
        }

        public Color voltsColor
        {
            get
            {
                return VOLTS;
            }
            set
            {
                VOLTS = value;
            }
        }

        public Color Period_1_color { get; set; }
        public Color Period_2_color { get; set; }
        public Color Period_3_color { get; set; }
        public Color Period_4_color { get; set; }

        /// <summary>
        /// Maps periods 1 to 4 to their configurable colors. Any other value, including 0, falls
        /// back to AerationGradientTop. The strip dividers, the bar fills and the hover swatch all
        /// take their colors from here.
        /// </summary>
        public Color periodColor(UInt32 period)
        {
            switch(period)
            {
                case 1: return Period_1_color;
                case 2: return Period_2_color;
                case 3: return Period_3_color;
                case 4: return Period_4_color;
            }
            return AerationGradientTop;
        }

        /// <summary>
        /// We use the AeratorEnables to see how many there are.
        /// </summary>
        public int NumberAerators
        {
            // Counts the true slots in AerEnables on every read. For example, {true, false, true}
            // gives 2. DrawChart sizes the aerator strip and its rows from this count.
            get
            {
                int enabled = 0;
                for (int loop = 0; loop < AerEnables.Length; loop++)
                {
                    if (AerEnables[loop])
                    {
                        enabled++;
                    }
                }
                return enabled;
            }
        }

        #endregion

        #region Internal Stuff

        /// <summary>
        /// Creates a new pen.
        /// </summary>
        /// <param name="PenColor">Pen color to use.</param>
        /// <param name="CapType">Cap type.</param>
        /// <param name="Width">Width to use.</param>
        /// <returns>New pen reference.</returns>
        static Pen GetPen(Color PenColor, LineCap CapType, int Width)
        {
            // Returns a new Pen that the caller owns and must dispose. Both ends get CapType, so
            // the round caps used for the data lines join smoothly at the column points.
            Pen PenObj = new Pen(PenColor, Width);
            PenObj.EndCap = CapType;
            PenObj.StartCap = CapType;

            return PenObj;
        }

        /// <summary>
        /// Calculates the bottom color given the top color for the shading effect.
        /// </summary>
        /// <param name="top">Top color, bottom color is returned as function of this</param>
        /// <returns>bottom color.</returns>
        private Color getBottomGradient(Color top)
        {
            // Scales each channel to 70% with integer division and drops alpha, giving an opaque
            // darker shade. For example, (0, 217, 0) becomes (0, 151, 0).
            return Color.FromArgb(top.R * 70 / 100, top.G * 70 / 100, top.B * 70 / 100);
        }

        /// <summary>
        /// Converts a temperature in tenths of a degree Celsius to tenths of a degree Fahrenheit.
        /// </summary>
        /// <param name="celsius">Temperature in tenths of a degree Celsius.</param>
        /// <returns>Temperature in tenths of a degree Fahrenheit.</returns>
        private static int Fahrenheit(int celsius)
        {
            // Works in tenths of a degree. For example, 250 (25.0 C) gives 2250 / 5 + 320 = 770
            // (77.0 F). Integer division truncates anything below a tenth.
            return celsius * 9 / 5 + 320;
        }

        /// <summary>
        /// Draws one line segment, using the off chart pen when both ends sit on the same clipped edge.
        /// </summary>
        private static void DrawSegment(Graphics GR, Pen linePen, Pen offChartPen, Point from, Point to, bool offChart)
        {
            // A point at (0, 0) means there is no previous point, so the first point after a start
            // or a gap draws nothing. A flat segment ending at a clipped point uses the off-chart
            // pen. A segment that climbs from a normal point to a clipped one keeps the normal
            // pen.
            if (!from.IsEmpty)
            {
                if (offChart && from.Y == to.Y)
                {
                    GR.DrawLine(offChartPen, from, to);
                }
                else
                {
                    GR.DrawLine(linePen, from, to);
                }
            }
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Draws the whole chart: scales, measurement lines, aeration bars, legend and hover information.
        /// </summary>
        /// <param name="GR">Graphics to draw on.</param>
        /// <param name="Back">Background color.</param>
        /// <param name="DrawSize">Area to draw in.</param>
        /// <param name="LocalTimeStart">First log entry shown.</param>
        /// <param name="LocalTimeRange">Number of log entries shown.</param>
        /// <param name="ForPrint">True when drawing for a printout.</param>
        /// <param name="DPIadjust">Font scaling for the screen resolution.</param>
        public void DrawChart(Graphics GR, Color Back, Rectangle DrawSize, int LocalTimeStart, int LocalTimeRange, bool ForPrint, float DPIadjust)
        {
            int legendWidth;
            // Narrow areas get a slimmer legend, and the legend text switches to short temperature
            // labels at width 80.
            if (DrawSize.Width < 550)
            {
                legendWidth = 80;
            }
            else
            {
                legendWidth = LegendWidth;
            }
            Color hatchColor;
            // For print, white replaces the dark hatch in the legend, the aerator background and
            // the alternate DO bands.
            if (ForPrint)
            {
                hatchColor = Color.White;
            }
            else
            {
                hatchColor = DarkHatch;
            }

            // pen1, pen2 and pen3 serve as scratch variables and point to different pens as
            // drawing proceeds. Only the objects they hold at the end are disposed at the bottom.
            SolidBrush backBrush = new SolidBrush(Back);
            Pen pen1 = new Pen(Color.Black);
            Pen pen2 = new Pen(Color.Black);
            Pen pen3 = new Pen(Color.Black);
            Brush textBrush = new SolidBrush(TextColor);
            Brush blackBrush = new SolidBrush(Color.Black);
            // The label fonts scale with DPIadjust, which OnPaint sets to 96 divided by the screen
            // DPI. smallFont, which is used only for exception text, does not scale.
            Font smallFont = new Font("Tahoma", 6f);
            Font tempFont = new Font("Tahoma", 8f * DPIadjust);
            Font labelFont = new Font("Tahoma", 9f * DPIadjust);
            Font dayFont = new Font("Tahoma", 9f * DPIadjust);
            Font largeFont = new Font("Tahoma", 11f * DPIadjust);
            StringFormat centerFormat = new StringFormat();
            centerFormat.Alignment = StringAlignment.Center;
            centerFormat.LineAlignment = StringAlignment.Center;
            StringFormat nearFormat = new StringFormat();
            nearFormat.Alignment = StringAlignment.Near;
            nearFormat.LineAlignment = StringAlignment.Center;
            StringFormat farFormat = new StringFormat();
            farFormat.Alignment = StringAlignment.Far;
            farFormat.LineAlignment = StringAlignment.Center;

            // Fills the whole area, because each section below draws only its own parts.
            GR.FillRectangle(backBrush, DrawSize.X, DrawSize.Y, DrawSize.Width, DrawSize.Height);

            // Aeration area at the bottom, main chart above it.
            Point chartOrigin = new Point(DrawSize.X + 20, DrawSize.Y + 20);
            // The plot width leaves room for the DO labels on the left and for the temperature
            // scale and legend on the right. For example, an 800-wide area at x 0 with a 110
            // legend gives 800 - 110 - 50 - 20 = 620. The strip is 3.6% of the height per aerator.
            Size aerSize = new Size(DrawSize.Width - legendWidth - 50 - chartOrigin.X, (int)(NumberAerators * DrawSize.Height * 0.036));
            if (NumberAerators > 0)
            {
                // Makes height - 1 a multiple of the aerator count, so every row is a whole number
                // of pixels. For example, height 600 with 4 aerators gives 86; then 86 % 4 - 1 =
                // 1, leaving 85, and rows of (85 - 1) / 4 = 21.
                aerSize.Height -= aerSize.Height % NumberAerators - 1;
            }
            // The strip ends 20 pixels above the bottom. With height 600 and an 85-pixel strip it
            // starts at y 495.
            Point aerOrigin = new Point(chartOrigin.X, DrawSize.Y + DrawSize.Height - aerSize.Height - 20);
            Rectangle aerRect = new Rectangle(aerOrigin, aerSize);
            pen1 = GetPen(TickMarkColor, LineCap.Flat, 1);
            // With no aerators the strip has zero height and is neither filled nor outlined.
            if (NumberAerators > 0)
            {
                using (var fill = new SolidBrush(hatchColor)) GR.FillRectangle(fill, aerRect);
                GR.DrawRectangle(pen1, aerRect);
            }
            // The chart takes what remains after the top margin, the hour label band and the
            // bottom margin. Height 600 with an 85-pixel strip leaves 445, so the chart spans y 20
            // to 465, and the hour labels use the 30 pixels down to 495.
            Size chartSize = new Size(aerSize.Width, DrawSize.Height - aerRect.Height - 70);
            Rectangle chartRect = new Rectangle(chartOrigin, chartSize);
            // A fixed gray fill that does not depend on BackGroundColor or printing. The DO bands
            // are painted over it.
            using (var fill = new SolidBrush(Color.FromArgb(215, 215, 215))) GR.FillRectangle(fill, chartRect);
            GR.DrawRectangle(pen1, chartRect);

            // Scale label spacing.
            float pixelsPerScaleLabel = (chartSize.Height - 2) / 59f;
            int doLabelCount = (int)(DoRange / pixelsPerScaleLabel) + 1;
            int doStep = 1;
            switch (doLabelCount)
            {
                case 0:
                case 1:
                    doStep = 1;
                    break;
                case 2:
                    doStep = 2;
                    break;
                default:
                    doStep = 5;
                    break;
            }
            // Temperature uses only steps 2 and 5. With the same height, range 20 gives 2.66,
            // truncated plus 1 = 3, so step 2. Range 30 gives 5, so step 5.
            int tempStep = (int)(TempRange / pixelsPerScaleLabel) + 1;
            if (tempStep < 4)
            {
                tempStep = 2;
            }
            else
            {
                tempStep = 5;
            }

            // Time label spacing and averaging factor.
            float pixelsPerTimeLabel = (chartSize.Width - 2) / 5f;
            int timeLabelCount;
            if (QuarozaDisplay)
            {
                timeLabelCount = (int)(LocalTimeRange / pixelsPerTimeLabel) + 1;
            }
            else
            {
                // Other logs scale the window by 4/3 in integer arithmetic first, so they move to
                // coarser settings sooner. For example, with width 620, 192 entries give 256 /
                // 123.6 = 2.07, count 3: interval 12, ChartMod 3. With QuarozaDisplay the same
                // window gives count 2: interval 8, ChartMod 1.
                timeLabelCount = (int)(LocalTimeRange * 4 / 3 / pixelsPerTimeLabel) + 1;
            }
            int labelInterval = 0;
            int labelMode = 0;
            if (QuarozaDisplay)
            {
                // labelInterval is the step in Pos between labelled grid lines. labelMode 1 writes
                // the hour at each label. Mode 7 writes the weekday at each label. Mode 14 writes
                // the weekday only on Sunday, Wednesday and Friday.
                switch (timeLabelCount)
                {
                    case 0:
                    case 1:
                        labelInterval = 4; ChartMod = 1; labelMode = 1;
                        break;
                    case 2:
                        labelInterval = 8; ChartMod = 1; labelMode = 1;
                        break;
                    case 3:
                        labelInterval = 16; ChartMod = 2; labelMode = 1;
                        break;
                    case 4:
                        labelInterval = 24; ChartMod = 2; labelMode = 1;
                        break;
                    case 5:
                        labelInterval = 32; ChartMod = 4; labelMode = 1;
                        break;
                    case 6:
                        labelInterval = 48; ChartMod = 8; labelMode = 1;
                        break;
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        labelInterval = 96; ChartMod = 16; labelMode = 7;
                        break;
                    default:
                        labelInterval = 96; ChartMod = 16; labelMode = 14;
                        break;
                }
            }
            else
            {
                switch (timeLabelCount)
                {
                    case 0:
                    case 1:
                        labelInterval = 3; ChartMod = 1; labelMode = 1;
                        break;
                    case 2:
                        labelInterval = 6; ChartMod = 2; labelMode = 1;
                        break;
                    case 3:
                        labelInterval = 12; ChartMod = 3; labelMode = 1;
                        break;
                    case 4:
                        labelInterval = 24; ChartMod = 4; labelMode = 1;
                        break;
                    case 5:
                        labelInterval = 36; ChartMod = 6; labelMode = 1;
                        break;
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        labelInterval = 72; ChartMod = 16; labelMode = 7;
                        break;
                    default:
                        labelInterval = 72; ChartMod = 16; labelMode = 14;
                        break;
                }
            }

            // Value to pixel lookup tables.
            int[] doY = new int[MaxDo];
            float doScale = (chartSize.Height - 2) / (DoRange * 10f);
            int chartBottom = chartOrigin.Y + chartSize.Height;
            for (int loop = 0; loop < MaxDo; loop++)
            {
                // y rises doScale pixels per tenth above the chart bottom, counted from DoBottom.
                // For example, height 445, DoBottom 0 and DoTop 10 give doScale 4.43, so 5.0
                // (index 50) maps to 465 - 221.5 = 243.5, truncated to 243.
                doY[loop] = (int)(chartBottom - doScale * (loop - DoBottom * 10));
                // Values below DoBottom land on the bottom row and values above DoTop on the top
                // row, so table lookups always stay inside the chart.
                if (doY[loop] < chartOrigin.Y)
                {
                    doY[loop] = chartOrigin.Y;
                }
                if (doY[loop] > chartOrigin.Y + chartSize.Height - 1)
                {
                    doY[loop] = chartOrigin.Y + chartSize.Height - 1;
                }
            }
            // Same mapping for temperature, in tenths of whichever unit each entry is plotted in,
            // Celsius or Fahrenheit.
            int[] tempY = new int[MaxTemp];
            float tempScale = (chartSize.Height - 2) / (TempRange * 10f);
            for (int loop = 0; loop < MaxTemp; loop++)
            {
                tempY[loop] = (int)(chartBottom - tempScale * (loop - TempBottom * 10));
                if (tempY[loop] < chartOrigin.Y)
                {
                    tempY[loop] = chartOrigin.Y;
                }
                if (tempY[loop] > chartOrigin.Y + chartSize.Height - 1)
                {
                    tempY[loop] = chartOrigin.Y + chartSize.Height - 1;
                }
            }
            // Same mapping for CO2 tenths between Co2Bottom and Co2Top.
            int[] co2Y = new int[MaxCo2];
            float co2Scale = (chartSize.Height - 2) / (Co2Range * 10f);
            for (int loop = 0; loop < MaxCo2; loop++)
            {
                co2Y[loop] = (int)(chartBottom - co2Scale * (loop - Co2Bottom * 10));
                if (co2Y[loop] < chartOrigin.Y)
                {
                    co2Y[loop] = chartOrigin.Y;
                }
                if (co2Y[loop] > chartOrigin.Y + chartSize.Height - 1)
                {
                    co2Y[loop] = chartOrigin.Y + chartSize.Height - 1;
                }
            }

            // Row tops for up to 12 enabled aerators. Bars are 65% of a row and centered in it.
            // For example, a 21-pixel row gives a 13-pixel bar with a 4-pixel offset.
            int[] aerRowY = new int[12];
            float aerRowHeight = (float)(aerSize.Height - 1) / (float)NumberAerators;
            int aerBarHeight = (int)(aerRowHeight * 0.65);
            int aerBarOffset = (int)((aerRowHeight - aerBarHeight) / 2f);
            for (int loop = 0; loop < NumberAerators; loop++)
            {
                aerRowY[loop] = (int)(aerOrigin.Y + 1 + aerRowHeight * loop);
            }

            // Each column holds ChartMod log entries, and a partial column at the end of the
            // window is dropped. For example, TimeRange 190 with ChartMod 4 gives 47 columns
            // covering 188 entries.
            int columns = LocalTimeRange / ChartMod;
            int samples = columns * ChartMod;
            VertHelper[] verts = new VertHelper[columns];
            // Column 0 sits at the right edge, and the columns step left by columnSpacing. The
            // last column is placed on the left edge directly, so rounding leaves no gap. For
            // example, width 620 with 125 columns spaces them 618 / 124 = 4.98 pixels apart.
            float columnSpacing = (float)(chartSize.Width - 2) / (float)(columns - 1);
            for (int loop = 0; loop < columns - 1; loop++)
            {
                verts[loop].X = (int)(chartRect.Right - 1 - columnSpacing * loop);
            }
            verts[columns - 1].X = aerOrigin.X + 1;

            // Solar values 0 to 100 spread over the full chart height, independent of the DO and
            // temperature scales.
            int[] solarY = new int[101];
            float solarScale = (chartSize.Height - 2) / 101f;
            for (int loop = 0; loop < solarY.Length; loop++)
            {
                solarY[loop] = (int)(chartBottom - solarScale * loop);
                if (solarY[loop] < chartOrigin.Y)
                {
                    solarY[loop] = chartOrigin.Y;
                }
                if (solarY[loop] > chartOrigin.Y + chartSize.Height - 1)
                {
                    solarY[loop] = chartOrigin.Y + chartSize.Height - 1;
                }
            }
            // Pressure offsets 0 to 257 spread over the chart height, not tied to any scale
            // labels.
            int[] pressureY = new int[258];
            float pressureScale = (chartSize.Height - 2) / 258f;
            for (int loop = 0; loop < 258; loop++)
            {
                pressureY[loop] = (int)(chartBottom - pressureScale * loop);
                if (pressureY[loop] < chartOrigin.Y)
                {
                    pressureY[loop] = chartOrigin.Y;
                }
                if (pressureY[loop] > chartOrigin.Y + chartSize.Height - 1)
                {
                    pressureY[loop] = chartOrigin.Y + chartSize.Height - 1;
                }
            }
            // Voltage offsets 0 to 29 spread over the aerator strip height, so the dashed voltage
            // line is drawn over the bars.
            int[] voltsY = new int[30];
            float voltsScale = (aerRect.Height - 2) / 30f;
            for (int loop = 0; loop < 30; loop++)
            {
                voltsY[loop] = (int)(aerOrigin.Y + aerRect.Height - voltsScale * loop);
                if (voltsY[loop] < aerOrigin.Y)
                {
                    voltsY[loop] = aerOrigin.Y;
                }
                if (voltsY[loop] > aerOrigin.Y + aerRect.Height - 1)
                {
                    voltsY[loop] = aerOrigin.Y + aerRect.Height - 1;
                }
            }

            // DO scale with hatching.
            pen1 = GetPen(TickMarkColor, LineCap.Flat, 1);
            // The bottom label shows DoBottom at doY[0]. The clamp puts that on the bottom row
            // whenever DoBottom is zero or more.
            RectangleF scaleLabel = new RectangleF((float)(chartOrigin.X - 35), (float)(doY[0] - 20), 30f, 40f);
            GR.DrawString(DoBottom.ToString(), labelFont, textBrush, scaleLabel, farFormat);
            GR.DrawLine(pen1, chartOrigin.X - 1, doY[0], chartOrigin.X - 5, doY[0]);
            // Each band is one label step tall and hangs below the line of the level it starts at.
            Size hatchSize = new Size(chartSize.Width - 2, (int)(doScale * doStep * 10f));
            bool lastWasDark = false;
            int lastDarkTop = 0;
            // Goes through every whole level above DoBottom. Multiples of twice the step start a
            // light band, odd multiples of the step start a dark band, and other levels get a
            // short tick only. With step 2, levels 2, 6 and 10 start dark bands over 0-2, 4-6 and
            // 8-10. level * 10 must stay below MaxDo, which holds only while DoTop is 25 or less.
            for (int level = DoBottom + 1; level < DoTop + 1; level++)
            {
                if (level % (doStep * 2) == 0)
                {
                    Rectangle hatch = new Rectangle(new Point(chartOrigin.X + 1, doY[level * 10]), hatchSize);
                    // The lowest band is cut at the chart bottom when it would reach past it.
                    if (hatch.Bottom > chartRect.Bottom - 1)
                    {
                        hatch.Height = chartRect.Height - (hatch.Top - chartRect.Top) - 1;
                    }
                    using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, hatch);
                    lastWasDark = false;
                    scaleLabel.Y = (float)(doY[level * 10] - 20);
                    GR.DrawString(level.ToString(), labelFont, textBrush, scaleLabel, farFormat);
                    GR.DrawLine(pen1, chartOrigin.X - 1, doY[level * 10], chartOrigin.X - 5, doY[level * 10]);
                }
                else if (level % (doStep * 2) == doStep)
                {
                    Rectangle hatch = new Rectangle(new Point(chartOrigin.X + 1, doY[level * 10]), hatchSize);
                    if (hatch.Bottom > chartRect.Bottom - 1)
                    {
                        hatch.Height = chartRect.Height - (hatch.Top - chartRect.Top) - 1;
                    }
                    using (var fill = new SolidBrush(hatchColor)) GR.FillRectangle(fill, hatch);
                    lastWasDark = true;
                    lastDarkTop = hatch.Y;
                    scaleLabel.Y = (float)(doY[level * 10] - 20);
                    GR.DrawString(level.ToString(), labelFont, textBrush, scaleLabel, farFormat);
                    GR.DrawLine(pen1, chartOrigin.X - 1, doY[level * 10], chartOrigin.X - 5, doY[level * 10]);
                }
                else
                {
                    GR.DrawLine(pen1, chartOrigin.X - 1, doY[level * 10], chartOrigin.X - 3, doY[level * 10]);
                }
            }
            // If the last band drawn was dark, the space from the chart top down to it is filled
            // light, so the area above the highest label alternates too.
            if (lastWasDark)
            {
                int top = doY[254];
                if (top < chartOrigin.Y + 1)
                {
                    top = chartOrigin.Y + 1;
                }
                Rectangle hatch = new Rectangle(new Point(chartOrigin.X + 1, top), new Size(chartRect.Width - 2, lastDarkTop - chartRect.Y - 1));
                using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, hatch);
            }

            // Temperature scale on the right.
            try
            {
                pen1 = GetPen(TickMarkColor, LineCap.Flat, 1);
                // Temperature labels sit right of the plot. An index past tempY throws into the
                // catch below, which writes the exception onto the chart and lets the rest of the
                // drawing continue.
                int tempAxisX = chartOrigin.X + aerSize.Width;
                scaleLabel = new RectangleF((float)(tempAxisX + 1), (float)(tempY[0] - 20), 30f, 40f);
                GR.DrawLine(pen1, tempAxisX + 1, tempY[0], tempAxisX + 5, tempY[0]);
                // Labels go on every multiple of the step. Both branches draw the same label and
                // long tick, because this side has no bands.
                for (int level = TempBottom + 1; level < TempTop + 1; level++)
                {
                    if (level % (tempStep * 2) == 0)
                    {
                        scaleLabel.Y = (float)(tempY[level * 10] - 20);
                        GR.DrawString(level.ToString() + "°", tempFont, textBrush, scaleLabel, farFormat);
                        GR.DrawLine(pen1, tempAxisX + 1, tempY[level * 10], tempAxisX + 5, tempY[level * 10]);
                    }
                    else if (level % (tempStep * 2) == tempStep)
                    {
                        scaleLabel.Y = (float)(tempY[level * 10] - 20);
                        GR.DrawString(level.ToString() + "°", tempFont, textBrush, scaleLabel, farFormat);
                        GR.DrawLine(pen1, tempAxisX + 1, tempY[level * 10], tempAxisX + 5, tempY[level * 10]);
                    }
                    else
                    {
                        GR.DrawLine(pen1, tempAxisX + 1, tempY[level * 10], tempAxisX + 3, tempY[level * 10]);
                    }
                }
            }
            catch (Exception ex)
            {
                GR.DrawString("Temp scale exception - \r\n" + ex.ToString(), smallFont, textBrush, 50f, 50f);
            }

            // Aerator names and row hatching.
            hatchSize = new Size(chartSize.Width - 2, (int)aerRowHeight);
            int aerIndex = 0;
            for (int row = 0; row < NumberAerators; row++)
            {
                // Names sit right of the strip, under the temperature scale, one per row.
                Rectangle nameRect = new Rectangle(aerOrigin.X + aerSize.Width + 5, aerRowY[row], DrawSize.Width - (aerOrigin.X + aerSize.Width + 7), hatchSize.Height);
                if (nameRect.Bottom > aerRect.Bottom - 1)
                {
                    nameRect.Height = aerRect.Height - (nameRect.Top - aerRect.Top);
                }
                // Skips disabled slots, so row n shows the name of the n-th enabled slot. For
                // example, enables {false, true, true} give rows for slots 1 and 2.
                while (!AerEnables[aerIndex])
                {
                    aerIndex++;
                }
                GR.DrawString(AerNames[aerIndex], labelFont, textBrush, nameRect, nearFormat);
                aerIndex++;

                Rectangle hatch = new Rectangle(new Point(aerOrigin.X + 1, aerRowY[row]), hatchSize);
                if (hatch.Bottom > aerRect.Bottom - 1)
                {
                    hatch.Height = aerRect.Height - (hatch.Top - aerRect.Top) - 1;
                }
                // Even rows are light and odd rows dark, so neighbouring rows stay distinct.
                if (row % 2 == 0)
                {
                    using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, hatch);
                }
                else
                {
                    using (var fill = new SolidBrush(DarkHatch)) GR.FillRectangle(fill, hatch);
                }
            }

            // Vertical time lines, hour labels and day marks.
            try
            {
                pen1 = GetPen(TickMarkColor, LineCap.Flat, 1);
                pen2 = GetPen(VerticalLineColor, LineCap.Flat, 1);
                pen3 = GetPen(DayMarkColor, LineCap.Flat, 3);
                // Walks every sample in the window, placing each at the column it belongs to. This
                // pass also fills in each column's Pos for the hover box.
                for (int sample = 0; sample < samples; sample++)
                {
                    int logIndex = LocalTimeStart + sample;
                    var entry = LocalLog.LogOrd[logIndex];
                    // The last sample in a column whose Pos is a multiple of ChartMod sets the
                    // column's Pos. A column without such a sample keeps Pos 0, so hovering it
                    // shows entry 0.
                    if (entry.Pos % ChartMod == 0)
                    {
                        verts[sample / ChartMod].Pos = logIndex;
                    }
                    // At every labelled Pos this draws the label in the hour band, a grid line
                    // through the chart, ticks above and below the band, and a grid line through
                    // the aerator strip when it exists.
                    if (entry.Pos % labelInterval == 0)
                    {
                        int column = sample / ChartMod;
                        Rectangle labelRect = new Rectangle(verts[column].X - 25, chartOrigin.Y + chartSize.Height, 50, aerOrigin.Y - (chartRect.Y + chartSize.Height));
                        if (labelMode == 1)
                        {
                            GR.DrawString(entry.TimeDate.Hour.ToString(), largeFont, textBrush, labelRect, centerFormat);
                        }
                        else if (labelMode == 7)
                        {
                            GR.DrawString(entry.TimeDate.ToString("ddd"), largeFont, textBrush, labelRect, centerFormat);
                        }
                        else if (labelMode == 14)
                        {
                            if (entry.TimeDate.DayOfWeek == DayOfWeek.Sunday || entry.TimeDate.DayOfWeek == DayOfWeek.Wednesday || entry.TimeDate.DayOfWeek == DayOfWeek.Friday)
                            {
                                GR.DrawString(entry.TimeDate.ToString("ddd"), largeFont, textBrush, labelRect, centerFormat);
                            }
                        }
                        GR.DrawLine(pen2, verts[column].X, chartOrigin.Y + 1, verts[column].X, chartOrigin.Y + chartSize.Height - 1);
                        GR.DrawLine(pen1, verts[column].X, chartOrigin.Y + chartSize.Height + 1, verts[column].X, chartOrigin.Y + chartSize.Height + 3);
                        if (NumberAerators > 0)
                        {
                            GR.DrawLine(pen1, verts[column].X, aerOrigin.Y - 1, verts[column].X, aerOrigin.Y - 3);
                            GR.DrawLine(pen2, verts[column].X, aerOrigin.Y + 1, verts[column].X, aerOrigin.Y + aerSize.Height - 1);
                        }
                    }
                    // Midnight marks appear only on entries whose Pos is a multiple of 4 and whose
                    // hour is 0. In hour mode every midnight is marked; in the weekday modes only
                    // Mondays are. The date text needs the entry to be valid for the current mode,
                    // otherwise it reads No log.
                    if (entry.Pos % 4 == 0 && entry.TimeDate.Hour == 0)
                    {
                        if (labelMode == 1 || (labelMode >= 7 && entry.TimeDate.DayOfWeek == DayOfWeek.Monday))
                        {
                            int column = sample / ChartMod;
                            GR.DrawLine(pen3, verts[column].X, chartOrigin.Y - 2, verts[column].X, chartOrigin.Y + chartSize.Height + 4);
                            GR.DrawLine(pen3, verts[column].X, aerOrigin.Y - 3, verts[column].X, aerOrigin.Y + aerSize.Height);
                            Rectangle dayRect = new Rectangle(verts[column].X - 35, chartOrigin.Y - 25, 70, 30);
                            if ((QuarozaDisplay && entry.QuarozaValid) || (!QuarozaDisplay && entry.NorvizoValid))
                            {
                                GR.DrawString(entry.TimeDate.ToString("ddd") + " " + entry.TimeDate.ToString("M/dd"), dayFont, textBrush, dayRect, centerFormat);
                            }
                            else
                            {
                                GR.DrawString("No log", dayFont, textBrush, dayRect, centerFormat);
                            }
                        }
                    }
                }
                // The Hour caption goes in the hour band under the temperature axis, whatever the
                // label mode.
                Rectangle hourRect = new Rectangle(chartRect.X + chartRect.Width, chartOrigin.Y + chartSize.Height, 50, aerOrigin.Y - (chartRect.Y + chartSize.Height));
                GR.DrawString("Hour", largeFont, textBrush, hourRect, centerFormat);
            }
            catch (Exception ex)
            {
                // In the designer only a short note is drawn instead of the exception text.
                if (DesignMode)
                {
                    GR.DrawString("Design mode", smallFont, textBrush, 50f, 100f);
                }
                else
                {
                    string message = "Draw vertical lines:\r\n" + ex.ToString() + "\r\n ";
                    // The text from the first occurrence of line onward is appended once more
                    // after the full exception, so the tail of the message appears twice.
                    int lineAt = message.IndexOf("line ");
                    string lineText = "";
                    if (lineAt > 0)
                    {
                        lineText = message.Substring(lineAt);
                    }
                    message += lineText;
                    GR.DrawString(message, smallFont, textBrush, 50f, 100f);
                }
            }

            // Legend box.
            pen1 = GetPen(Color.Black, LineCap.Round, 1);
            // Two rows for DO and temperature, three with CO2, four with a second buoy. Co2 is
            // checked first, so it wins when both flags are set.
            int legendRows = 2;
            if (Co2)
            {
                legendRows = 3;
            }
            else if (UseBuoy2)
            {
                legendRows = 4;
            }
            // The legend sits at the top right, level with the chart top. Its x comes from
            // DrawSize.Width alone.
            Point legendOrigin = new Point(DrawSize.Width - legendWidth - 15, chartRect.Y);
            Size legendSize = new Size(legendWidth, legendRows * 20);
            GraphicsPath legendPath = RoundRect.Create(new Rectangle(legendOrigin, legendSize), 5);
            // Anti-aliasing is switched on only for the rounded outline and the sample lines, then
            // restored for the text and boxes.
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            using (var fill = new SolidBrush(hatchColor)) GR.FillPath(fill, legendPath);
            GR.DrawPath(pen1, legendPath);
            GR.SmoothingMode = SmoothingMode.Default;
            // Text rectangles for up to four 20-pixel rows, right of the 15-pixel sample lines.
            Rectangle legend1 = new Rectangle(legendOrigin.X + 25, legendOrigin.Y, legendSize.Width - 35, 20);
            Rectangle legend2 = new Rectangle(legendOrigin.X + 25, legendOrigin.Y + 20, legendSize.Width - 35, 20);
            Rectangle legend3 = new Rectangle(legendOrigin.X + 25, legendOrigin.Y + 40, legendSize.Width - 35, 20);
            Rectangle legend4 = new Rectangle(legendOrigin.X + 25, legendOrigin.Y + 60, legendSize.Width - 35, 20);
            if (Co2)
            {
                pen1 = GetPen(Do1Color, LineCap.Round, DoLineWidth);
                pen2 = GetPen(Temp1Color, LineCap.Round, TempLineWidth);
                pen3 = GetPen(Co2Color, LineCap.Round, TempLineWidth);
                GR.SmoothingMode = SmoothingMode.AntiAlias;
                GR.DrawLine(pen1, legendOrigin.X + 5, legendOrigin.Y + 10, legendOrigin.X + 20, legendOrigin.Y + 10);
                GR.DrawLine(pen2, legendOrigin.X + 5, legendOrigin.Y + 30, legendOrigin.X + 20, legendOrigin.Y + 30);
                GR.DrawLine(pen3, legendOrigin.X + 5, legendOrigin.Y + 50, legendOrigin.X + 20, legendOrigin.Y + 50);
                GR.SmoothingMode = SmoothingMode.Default;
                GR.DrawString("DO", labelFont, blackBrush, legend1, nearFormat);
                GR.DrawString("Temp", labelFont, blackBrush, legend2, nearFormat);
                GR.DrawString("CO2", labelFont, blackBrush, legend3, nearFormat);
            }
            else if (UseBuoy2)
            {
                pen1 = GetPen(Do1Color, LineCap.Round, DoLineWidth);
                pen2 = GetPen(Do2Color, LineCap.Round, DoLineWidth);
                GR.SmoothingMode = SmoothingMode.AntiAlias;
                GR.DrawLine(pen1, legendOrigin.X + 5, legendOrigin.Y + 10, legendOrigin.X + 20, legendOrigin.Y + 10);
                GR.DrawLine(pen2, legendOrigin.X + 5, legendOrigin.Y + 30, legendOrigin.X + 20, legendOrigin.Y + 30);
                pen1 = GetPen(Temp1Color, LineCap.Round, TempLineWidth);
                pen2 = GetPen(Temp2Color, LineCap.Round, TempLineWidth);
                GR.DrawLine(pen1, legendOrigin.X + 5, legendOrigin.Y + 50, legendOrigin.X + 20, legendOrigin.Y + 50);
                GR.DrawLine(pen2, legendOrigin.X + 5, legendOrigin.Y + 70, legendOrigin.X + 20, legendOrigin.Y + 70);
                GR.SmoothingMode = SmoothingMode.Default;
                GR.DrawString("DO 1", labelFont, blackBrush, legend1, nearFormat);
                GR.DrawString("DO 2", labelFont, blackBrush, legend2, nearFormat);
                // An 80-pixel legend is too narrow for the full labels, so shorter ones are used.
                if (legendWidth == 80)
                {
                    GR.DrawString("Tmp 1", labelFont, blackBrush, legend3, nearFormat);
                    GR.DrawString("Tmp 2", labelFont, blackBrush, legend4, nearFormat);
                }
                else
                {
                    GR.DrawString("Temp 1", labelFont, blackBrush, legend3, nearFormat);
                    GR.DrawString("Temp 2", labelFont, blackBrush, legend4, nearFormat);
                }
            }
            else
            {
                pen1 = GetPen(Do1Color, LineCap.Round, DoLineWidth);
                pen2 = GetPen(Temp1Color, LineCap.Round, TempLineWidth);
                GR.SmoothingMode = SmoothingMode.AntiAlias;
                GR.DrawLine(pen1, legendOrigin.X + 5, legendOrigin.Y + 10, legendOrigin.X + 20, legendOrigin.Y + 10);
                GR.DrawLine(pen2, legendOrigin.X + 5, legendOrigin.Y + 30, legendOrigin.X + 20, legendOrigin.Y + 30);
                GR.SmoothingMode = SmoothingMode.Default;
                GR.DrawString("DO", labelFont, blackBrush, legend1, nearFormat);
                GR.DrawString("Temp", labelFont, blackBrush, legend2, nearFormat);
            }

            // Measurement lines.
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            try
            {
                // Accumulators and drawing state shared by the loops below. Each line resets them
                // before its own loop.
                int sum = 0;
                int count = 0;
                Point lastPoint = new Point(0);
                Point nextPoint;
                bool offChart = false;
                bool restart = true;
                int value;
                float[] dashPattern = new float[] { 2f, 2f };

                // A dashed line of solarRadiance as a 0 to 100 value. Only Quaroza-valid entries
                // count, whatever the display mode.
                if (showSolar)
                {
                    pen1 = GetPen(solarColor, LineCap.Round, 1);
                    pen2 = GetPen(PenOffChartColor, LineCap.Round, 1);
                    pen1.DashPattern = dashPattern;
                    restart = true;
                    sum = count = 0;
                    // The loop runs from the last sample down to 0, so points go from the left
                    // edge to the right. Valid values are summed, and at each sample that is a
                    // multiple of ChartMod their mean is plotted in that column. For example,
                    // ChartMod 4 averages samples 7, 6, 5 and 4 into column 1.
                    for (int sample = samples - 1; sample >= 0; sample--)
                    {
                        var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                        value = (int)entry.gen2Interface.solarRadiance;
                        if (entry.QuarozaValid)
                        {
                            sum += value;
                            count++;
                        }
                        if (sample % ChartMod == 0)
                        {
                            // With no valid samples the mean becomes 0 rather than a division by
                            // zero, so the point plots at the scale bottom.
                            if (count == 0)
                            {
                                count = 1;
                            }
                            int column = sample / ChartMod;
                            value = sum / count;
                            count = 0;
                            sum = 0;
                            // An invalid boundary clears the previous point before its segment,
                            // and restart clears it again at the next boundary. So the segments on
                            // both sides of an invalid boundary are left out.
                            if (restart)
                            {
                                lastPoint = new Point(0);
                                restart = false;
                            }
                            if (!entry.QuarozaValid)
                            {
                                lastPoint = new Point(0);
                                restart = true;
                            }
                            // Means outside the table are drawn 2 pixels inside the top or bottom
                            // edge and flagged for the off-chart pen.
                            if (value >= solarY.Length)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Top + 2);
                                offChart = true;
                            }
                            else if (value < 0)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Bottom - 2);
                                offChart = true;
                            }
                            else
                            {
                                nextPoint = new Point(verts[column].X, solarY[value]);
                                offChart = false;
                            }
                            DrawSegment(GR, pen1, pen2, lastPoint, nextPoint, offChart);
                            lastPoint = nextPoint;
                        }
                    }
                }

                if (showPressure)
                {
                    pen1 = GetPen(PressureColor, LineCap.Round, 1);
                    pen2 = GetPen(PenOffChartColor, LineCap.Round, 1);
                    pen1.DashPattern = dashPattern;
                    restart = true;
                    sum = count = 0;
                    for (int sample = samples - 1; sample >= 0; sample--)
                    {
                        var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                        // Plotted as baroPressureInt minus 2864. Only positive offsets from
                        // Quaroza-valid entries are averaged.
                        value = entry.gen2Interface.baroPressureInt - 2864;
                        if (entry.QuarozaValid && value > 0)
                        {
                            sum += value;
                            count++;
                        }
                        if (sample % ChartMod == 0)
                        {
                            if (count == 0)
                            {
                                count = 1;
                            }
                            int column = sample / ChartMod;
                            value = sum / count;
                            count = 0;
                            sum = 0;
                            if (restart)
                            {
                                lastPoint = new Point(0);
                                restart = false;
                            }
                            if (!entry.QuarozaValid)
                            {
                                lastPoint = new Point(0);
                                restart = true;
                            }
                            // Offsets above MaxDo go to the top edge. Offsets from 0 to 255 index
                            // pressureY directly.
                            if (value > MaxDo)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Top + 2);
                                offChart = true;
                            }
                            else if (value < 0)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Bottom - 2);
                                offChart = true;
                            }
                            else
                            {
                                nextPoint = new Point(verts[column].X, pressureY[value]);
                                offChart = false;
                            }
                            DrawSegment(GR, pen1, pen2, lastPoint, nextPoint, offChart);
                            lastPoint = nextPoint;
                        }
                    }
                }

                // CO2 is read from the second DO channel. This loop runs forward from the right
                // edge and sums every sample, valid or not.
                if (Co2)
                {
                    pen1 = GetPen(Co2Color, LineCap.Round, TempLineWidth);
                    pen2 = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);
                    restart = true;
                    sum = 0;
                    count = 0;
                    // Going forward, sample 0 is plotted alone in column 0; with ChartMod 4,
                    // samples 1 to 4 then form column 1 and 5 to 8 column 2. count is never zero
                    // at a boundary, because every sample is counted.
                    for (int sample = 0; sample < samples; sample++)
                    {
                        var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                        sum += entry.DO[1].Value;
                        count++;
                        if (sample % ChartMod == 0)
                        {
                            int average = sum / count;
                            sum = 0;
                            count = 0;
                            int column = sample / ChartMod;
                            if (restart)
                            {
                                lastPoint = new Point(0);
                                restart = false;
                            }
                            // Only the boundary sample's validity in the current mode decides
                            // whether a gap is drawn.
                            bool valid = QuarozaDisplay ? entry.QuarozaValid : entry.NorvizoValid;
                            if (!valid)
                            {
                                lastPoint = new Point(0);
                                restart = true;
                            }
                            // Means not above zero or at or below Co2Bottom pin to the bottom
                            // edge. Means at or above Co2Top, or at or above MaxCo2, pin to the
                            // top edge.
                            if (average <= 0 || average <= Co2Bottom * 10)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Bottom - 2);
                                offChart = true;
                            }
                            else if (average >= Co2Top * 10 || average >= MaxCo2)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Top + 2);
                                offChart = true;
                            }
                            else
                            {
                                nextPoint = new Point(verts[column].X, co2Y[average]);
                                offChart = false;
                            }
                            DrawSegment(GR, pen1, pen2, lastPoint, nextPoint, offChart);
                            lastPoint = nextPoint;
                        }
                    }
                }

                if (UseBuoy2)
                {
                    // Buoy 2 temperature.
                    pen1 = GetPen(Temp2Color, LineCap.Round, TempLineWidth);
                    // Uses the second channel of WT. Averaging, gaps and edge pinning work as for
                    // the solar line.
                    pen2 = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);
                    restart = true;
                    sum = count = 0;
                    for (int sample = samples - 1; sample >= 0; sample--)
                    {
                        var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                        // Each entry carries its own Celsius flag, so a window can mix units.
                        // Fahrenheit entries are converted to tenths of a degree F before they are
                        // summed.
                        if (entry.Celsius)
                        {
                            value = entry.WT[1].Value;
                        }
                        else
                        {
                            value = Fahrenheit(entry.WT[1].Value);
                        }
                        bool valid = QuarozaDisplay ? entry.QuarozaValid : entry.NorvizoValid;
                        if (valid)
                        {
                            sum += value;
                            count++;
                        }
                        if (sample % ChartMod == 0)
                        {
                            if (count == 0)
                            {
                                count = 1;
                            }
                            int column = sample / ChartMod;
                            value = sum / count;
                            sum = count = 0;
                            if (restart)
                            {
                                lastPoint = new Point(0);
                                restart = false;
                            }
                            if (!valid)
                            {
                                lastPoint = new Point(0);
                                restart = true;
                            }
                            // A mean equal to TempTop or TempBottom already counts as off chart,
                            // and 0 or less always does.
                            if (value >= MaxTemp || value >= TempTop * 10)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Top + 2);
                                offChart = true;
                            }
                            else if (value <= 0 || value <= TempBottom * 10)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Bottom - 2);
                                offChart = true;
                            }
                            else
                            {
                                nextPoint = new Point(verts[column].X, tempY[value]);
                                offChart = false;
                            }
                            DrawSegment(GR, pen1, pen2, lastPoint, nextPoint, offChart);
                            lastPoint = nextPoint;
                        }
                    }

                    // Buoy 2 DO.
                    pen1 = GetPen(Do2Color, LineCap.Round, DoLineWidth);
                    // Second-channel DO uses the same averaging and edge rules as buoy 1 DO below.
                    pen2 = GetPen(PenOffChartColor, LineCap.Round, DoLineWidth);
                    restart = true;
                    sum = 0;
                    count = 0;
                    for (int sample = samples - 1; sample >= 0; sample--)
                    {
                        var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                        bool valid = QuarozaDisplay ? entry.QuarozaValid : entry.NorvizoValid;
                        if (valid)
                        {
                            sum += entry.DO[1].Value;
                            count++;
                        }
                        if (sample % ChartMod == 0)
                        {
                            if (count == 0)
                            {
                                count = 1;
                            }
                            int column = sample / ChartMod;
                            int average = sum / count;
                            sum = count = 0;
                            if (restart)
                            {
                                lastPoint = new Point(0);
                                restart = false;
                            }
                            if (!valid)
                            {
                                lastPoint = new Point(0);
                                restart = true;
                            }
                            // Means not above zero or at or below DoBottom pin to the bottom edge.
                            // Means at or above DoTop, or at or above MaxDo, pin to the top edge,
                            // so doY is only read inside the range.
                            if (average <= 0 || average <= DoBottom * 10)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Bottom - 2);
                                offChart = true;
                            }
                            else if (average >= DoTop * 10 || average >= MaxDo)
                            {
                                nextPoint = new Point(verts[column].X, chartRect.Top + 2);
                                offChart = true;
                            }
                            else
                            {
                                nextPoint = new Point(verts[column].X, doY[average]);
                                offChart = false;
                            }
                            DrawSegment(GR, pen1, pen2, lastPoint, nextPoint, offChart);
                            lastPoint = nextPoint;
                        }
                    }
                }

                // Buoy 1 temperature.
                pen1 = GetPen(Temp1Color, LineCap.Round, TempLineWidth);
                // Buoy 1 temperature uses the first WT channel and is drawn under buoy 1 DO.
                pen2 = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);
                restart = true;
                sum = count = 0;
                for (int sample = samples - 1; sample >= 0; sample--)
                {
                    var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                    if (entry.Celsius)
                    {
                        value = entry.WT[0].Value;
                    }
                    else
                    {
                        value = Fahrenheit(entry.WT[0].Value);
                    }
                    bool valid = QuarozaDisplay ? entry.QuarozaValid : entry.NorvizoValid;
                    if (valid)
                    {
                        sum += value;
                        count++;
                    }
                    if (sample % ChartMod == 0)
                    {
                        if (count == 0)
                        {
                            count = 1;
                        }
                        int column = sample / ChartMod;
                        value = sum / count;
                        count = 0;
                        sum = 0;
                        if (restart)
                        {
                            lastPoint = new Point(0);
                            restart = false;
                        }
                        if (!valid)
                        {
                            lastPoint = new Point(0);
                            restart = true;
                        }
                        if (value >= MaxTemp || value >= TempTop * 10)
                        {
                            nextPoint = new Point(verts[column].X, chartRect.Top + 2);
                            offChart = true;
                        }
                        else if (value <= 0 || value <= TempBottom * 10)
                        {
                            nextPoint = new Point(verts[column].X, chartRect.Bottom - 2);
                            offChart = true;
                        }
                        else
                        {
                            nextPoint = new Point(verts[column].X, tempY[value]);
                            offChart = false;
                        }
                        DrawSegment(GR, pen1, pen2, lastPoint, nextPoint, offChart);
                        lastPoint = nextPoint;
                    }
                }

                // Buoy 1 DO.
                pen1 = GetPen(Do1Color, LineCap.Round, DoLineWidth);
                // Buoy 1 DO is drawn last, on top of every other line.
                pen2 = GetPen(PenOffChartColor, LineCap.Round, DoLineWidth);
                restart = true;
                sum = 0;
                count = 0;
                for (int sample = samples - 1; sample >= 0; sample--)
                {
                    var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                    bool valid = QuarozaDisplay ? entry.QuarozaValid : entry.NorvizoValid;
                    if (valid)
                    {
                        sum += entry.DO[0].Value;
                        count++;
                    }
                    if (sample % ChartMod == 0)
                    {
                        if (count == 0)
                        {
                            count = 1;
                        }
                        int average = sum / count;
                        sum = 0;
                        count = 0;
                        int column = sample / ChartMod;
                        if (restart)
                        {
                            lastPoint = new Point(0);
                            restart = false;
                        }
                        if (!valid)
                        {
                            lastPoint = new Point(0);
                            restart = true;
                        }
                        if (average <= 0 || average <= DoBottom * 10)
                        {
                            nextPoint = new Point(verts[column].X, chartRect.Bottom - 2);
                            offChart = true;
                        }
                        else if (average >= DoTop * 10 || average >= MaxDo)
                        {
                            nextPoint = new Point(verts[column].X, chartRect.Top + 2);
                            offChart = true;
                        }
                        else
                        {
                            nextPoint = new Point(verts[column].X, doY[average]);
                            offChart = false;
                        }
                        DrawSegment(GR, pen1, pen2, lastPoint, nextPoint, offChart);
                        lastPoint = nextPoint;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the lines not yet drawn. The message is written near the top
                // left of the chart.
                if (DesignMode)
                {
                    GR.DrawString("Main chart design mode", smallFont, textBrush, 50f, 50f);
                }
                else
                {
                    string message = "Main chart exception:\r\n" + ex.ToString() + "\r\n ";
                    int lineAt = message.IndexOf("line");
                    string lineText = "";
                    if (lineAt > 0)
                    {
                        lineText = message.Substring(lineAt);
                    }
                    message += lineText;
                    GR.DrawString(message, smallFont, textBrush, 50f, 50f);
                }
            }
            // Restores the default mode, so the bars below are drawn without anti-aliasing.
            GR.SmoothingMode = SmoothingMode.Default;

            // Aeration bars, period marks and mains voltage.
            pen1 = GetPen(Color.DarkGray, LineCap.Flat, 1);
            try
            {
                // Shared state for the period pass, the bar rows and the voltage line.
                bool restart = true;
                bool inBar = false;
                bool valid = true;
                int barStart = 0;
                int barEnd = 0;
                int onCount = 0;
                uint period = 0u;
                int total = 0;
                bool periodChanged = false;

                // Visits boundary samples from the left edge to the right. period carries over
                // from column to column, so only changes are marked.
                for (int sample = samples - 1; sample >= 0; sample--)
                {
                    if (sample % ChartMod == 0)
                    {
                        var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                        int column = sample / ChartMod;
                        periodChanged = false;
                        // Period boundaries are drawn across the whole aerator area, only in
                        // QuarozaDisplay mode. period starts at 0, so the first valid nonzero
                        // period met also draws a boundary. Column 0 never gets one.
                        if (QuarozaDisplay && entry.QuarozaValid && entry.gen2Interface.timePeriod != period)
                        {
                            periodChanged = true;
                            period = entry.gen2Interface.timePeriod;
                        }
                        if (column > 0 && periodChanged && period != 0u)
                        {
                            pen2 = GetPen(periodColor(period), LineCap.Flat, 1);
                            GR.DrawLine(pen2, verts[column].X, aerRect.Y + 1, verts[column].X, aerRect.Y + aerRect.Height - 1);
                        }
                    }
                }

                aerIndex = 0;
                int row = 0;
                // One pass per enabled aerator, row by row. The slot is found by skipping disabled
                // ones, as in the name loop.
                while (row < NumberAerators)
                {
                    while (!AerEnables[aerIndex])
                    {
                        aerIndex++;
                    }
                    restart = true;
                    inBar = false;
                    onCount = 0;
                    total = 0;
                    period = 0u;
                    // Goes from the left edge to the right as the lines do, counting on samples
                    // per column. For each column it fills, outlines and splits the row's bar at
                    // period changes.
                    for (int sample = samples - 1; sample >= 0; sample--)
                    {
                        var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                        if (entry.Aerator[aerIndex].ON)
                        {
                            onCount++;
                        }
                        total++;
                        if (sample % ChartMod == 0)
                        {
                            bool running = false;
                            // A column counts as running when more than three tenths of its
                            // samples are on, in whole tenths. For example, with 4 samples, 2 on
                            // gives 20 / 4 = 5 and runs, while 1 on gives 2 and does not. With 3
                            // samples, 1 on gives 3 and does not run.
                            onCount = onCount * 10 / total;
                            if (onCount > 3)
                            {
                                running = true;
                            }
                            total = 0;
                            onCount = 0;
                            int column = sample / ChartMod;
                            if (restart)
                            {
                                restart = false;
                                inBar = false;
                            }
                            valid = QuarozaDisplay ? entry.QuarozaValid : entry.NorvizoValid;
                            periodChanged = false;
                            // Period is tracked per row regardless of QuarozaDisplay, and a change
                            // draws a divider inside a running bar.
                            if (entry.gen2Interface.timePeriod != period)
                            {
                                periodChanged = true;
                                period = entry.gen2Interface.timePeriod;
                            }
                            // Each valid running column is filled from its own x to the column on
                            // its right. Column 0 has no column to its right and is skipped. The
                            // fill is a gradient between the period color and its 70% shade.
                            if (column > 0 & valid & running)
                            {
                                Rectangle bar = new Rectangle(verts[column].X, aerRowY[row] + aerBarOffset, verts[column - 1].X - verts[column].X, aerBarHeight);
                                Color topColor = periodColor(period);
                                Color bottomColor = getBottomGradient(topColor);
                                using (Brush barBrush = new LinearGradientBrush(bar, bottomColor, topColor, LinearGradientMode.Vertical))
                                {
                                    GR.FillRectangle(barBrush, bar);
                                }
                                // A period change at a filled column draws a divider at the left
                                // edge of that fill.
                                if (periodChanged)
                                {
                                    GR.DrawLine(pen1, verts[column].X, aerRowY[row] + aerBarOffset, verts[column].X, aerRowY[row] + aerBarOffset + aerBarHeight);
                                }
                            }
                            // The first running column opens a bar, and the next column that is
                            // not running closes it with one outline over the whole run. Column 0
                            // never opens a bar, so a run still open at the right edge closes
                            // there.
                            if (valid & running && sample >= ChartMod)
                            {
                                if (!inBar)
                                {
                                    barStart = column;
                                    inBar = true;
                                }
                            }
                            else if (inBar)
                            {
                                barEnd = column;
                                Rectangle outline = new Rectangle(verts[barStart].X, aerRowY[row] + aerBarOffset, verts[barEnd].X - verts[barStart].X, aerBarHeight);
                                GR.DrawRectangle(pen1, outline);
                                inBar = false;
                            }
                        }
                    }
                    aerIndex++;
                    row++;
                }

                int sum = 0;
                int count = 0;
                Point lastPoint = new Point(0);
                Point nextPoint;
                bool offChart;
                int value;
                restart = true;
                float[] dashPattern = new float[] { 2f, 2f };
                if (showVoltage)
                {
                    pen1 = GetPen(voltsColor, LineCap.Round, 1);
                    pen1.DashPattern = dashPattern;
                    pen2 = GetPen(PenOffChartColor, LineCap.Round, 1);
                    restart = true;
                    sum = count = 0;
                    for (int sample = samples - 1; sample >= 0; sample--)
                    {
                        var entry = LocalLog.LogOrd[sample + LocalTimeStart];
                        // Plotted as mainsVoltage minus 105 on the aerator strip scale. Only
                        // positive offsets from Quaroza-valid entries are averaged. For example,
                        // 120 gives 15 of 0 to 29.
                        value = (int)entry.gen2Interface.mainsVoltage - 105;
                        if (entry.QuarozaValid && value > 0)
                        {
                            sum += value;
                            count++;
                        }
                        if (sample % ChartMod == 0)
                        {
                            if (count == 0)
                            {
                                count = 1;
                            }
                            int column = sample / ChartMod;
                            value = sum / count;
                            count = 0;
                            sum = 0;
                            if (restart)
                            {
                                lastPoint = new Point(0);
                                restart = false;
                            }
                            // A boundary reading of exactly 0 breaks the line, as an invalid entry
                            // does.
                            if (!entry.QuarozaValid || entry.gen2Interface.mainsVoltage == 0d)
                            {
                                lastPoint = new Point(0);
                                restart = true;
                            }
                            // Offsets of 30 or more pin to the top of the strip and negative ones
                            // to its bottom, both flagged for the off-chart pen.
                            if (value >= voltsY.Length)
                            {
                                nextPoint = new Point(verts[column].X, aerRect.Top + 2);
                                offChart = true;
                            }
                            else if (value < 0)
                            {
                                nextPoint = new Point(verts[column].X, aerRect.Bottom - 2);
                                offChart = true;
                            }
                            else
                            {
                                nextPoint = new Point(verts[column].X, voltsY[value]);
                                offChart = false;
                            }
                            DrawSegment(GR, pen1, pen2, lastPoint, nextPoint, offChart);
                            lastPoint = nextPoint;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here drops the remaining rows and the voltage line. The message is
                // written at the first row.
                GR.DrawString("Aeration draw exception:\r\n" + ex.ToString(), smallFont, textBrush, 50f, (float)aerRowY[0]);
            }

            // Hover areas and hover information.
            if (!ForPrint)
            {
                // The hit rectangles, hover box and cursor line exist only on screen. A print draw
                // leaves MoveRectFind as it was.
                int hoverIndex = 0;
                int hoverRows;
                // Hover box height in 20-pixel rows: 5 by default, 7 with CO2, 8 with buoy 2.
                if (Co2)
                {
                    hoverRows = 7;
                }
                else if (UseBuoy2)
                {
                    hoverRows = 8;
                }
                else
                {
                    hoverRows = 5;
                }
                // The hover box starts 15 pixels below the legend and has the same width.
                Point hoverOrigin = new Point(legendOrigin.X, legendOrigin.Y + legendSize.Height + 15);
                Size hoverSize = new Size(legendSize.Width, hoverRows * 20);
                // Hit rectangles are a column spacing plus a pixel wide, centered on each column,
                // and span 5% to 95% of the control height. For example, spacing 4.98 gives width
                // 5 and half-width 2, so a column at x 500 covers x 498 to 502.
                Size findSize = new Size((int)(columnSpacing + 1f), (int)(Height * 0.9));
                int findTop = (int)(Height * 0.05);
                int findHalf = (int)(columnSpacing / 2f);
                MoveRectFind = new Rectangle[verts.Length];
                for (int loop = 0; loop < verts.Length; loop++)
                {
                    MoveRectFind[loop] = new Rectangle(verts[loop].X - findHalf, findTop, findSize.Width, findSize.Height);
                }
                pen1 = GetPen(Color.Black, LineCap.Flat, 1);
                pen2 = GetPen(Do1Color, LineCap.Round, DoLineWidth);
                pen3 = GetPen(Temp1Color, LineCap.Round, TempLineWidth);
                // Finds the first column rectangle containing the pointer. A pointer left or right
                // of the chart ends the search at once.
                for (int column = 0; column < verts.Length; column++)
                {
                    hoverIndex = verts[column].Pos;
                    if (MouseLocation.X < chartRect.Left || MouseLocation.X > chartRect.Right)
                    {
                        break;
                    }
                    if (MoveRectFind[column].Contains(MouseLocation))
                    {
                        // A vertical cursor line with short end bars, from above the chart to
                        // below the aerator strip.
                        GR.DrawLine(pen1, new Point(verts[column].X, chartRect.Top - 3), new Point(verts[column].X, aerRect.Bottom + 3));
                        GR.DrawLine(pen1, new Point(verts[column].X - 4, chartRect.Top - 3), new Point(verts[column].X + 4, chartRect.Top - 3));
                        GR.DrawLine(pen1, new Point(verts[column].X - 4, aerRect.Bottom + 3), new Point(verts[column].X + 4, aerRect.Bottom + 3));
                        Rectangle hoverRect = new Rectangle(hoverOrigin, hoverSize);
                        GraphicsPath hoverPath = RoundRect.Create(hoverRect, 5);
                        // The same gradient brush fills the hover box and the extra box below it.
                        Brush hoverBrush = new LinearGradientBrush(hoverRect, Color.FromArgb(190, 190, 190), Color.FromArgb(215, 215, 215), LinearGradientMode.Vertical);
                        GR.SmoothingMode = SmoothingMode.AntiAlias;
                        GR.FillPath(hoverBrush, hoverPath);
                        GR.DrawPath(pen1, hoverPath);
                        GR.SmoothingMode = SmoothingMode.Default;
                        // Fixed 20-pixel rows: date and time take two, then the buoy 1 name, DO
                        // and temperature, then CO2 or buoy 2 rows.
                        Rectangle dateRect = new Rectangle(hoverOrigin.X + 5, hoverOrigin.Y, hoverRect.Width - 5, 40);
                        Rectangle buoy1Rect = new Rectangle(hoverOrigin.X + 5, hoverOrigin.Y + 40, hoverRect.Width - 5, 20);
                        Rectangle doRect = new Rectangle(hoverOrigin.X + 25, hoverOrigin.Y + 60, hoverRect.Width - 30, 20);
                        Rectangle tempRect = new Rectangle(hoverOrigin.X + 25, hoverOrigin.Y + 80, hoverRect.Width - 30, 20);
                        Rectangle buoy2Rect = new Rectangle(hoverOrigin.X + 5, hoverOrigin.Y + 100, hoverRect.Width - 5, 20);
                        Rectangle value2Rect = new Rectangle(hoverOrigin.X + 25, hoverOrigin.Y + 120, hoverRect.Width - 30, 20);
                        Rectangle temp2Rect = new Rectangle(hoverOrigin.X + 25, hoverOrigin.Y + 140, hoverRect.Width - 30, 20);
                        try
                        {
                            var entry = LocalLog.LogOrd[hoverIndex];
                            GR.DrawString(entry.TimeDate.ToString("ddd") + " " + entry.TimeDate.ToString("M/dd") + "\r\n" + entry.TimeDate.ToString("t"), labelFont, blackBrush, dateRect, centerFormat);
                            GR.DrawString(Buoy1, labelFont, blackBrush, buoy1Rect, nearFormat);
                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(pen2, new Point(hoverRect.X + 5, hoverRect.Y + 70), new Point(hoverRect.X + 20, hoverRect.Y + 70));
                            GR.SmoothingMode = SmoothingMode.Default;
                            // Values are in tenths, so 75 shows as 7.5 ppm. The #.0 format drops a
                            // leading zero, so 5 shows as .5 ppm.
                            GR.DrawString((entry.DO[0].Value * 0.1f).ToString("#.0") + " ppm", largeFont, blackBrush, doRect, nearFormat);
                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(pen3, new Point(hoverRect.X + 5, hoverRect.Y + 90), new Point(hoverRect.X + 20, hoverRect.Y + 90));
                            GR.SmoothingMode = SmoothingMode.Default;
                            string temp1Text;
                            string temp2Text;
                            // Both temperature texts are built in the entry's own unit. The second
                            // text is shown only with buoy 2.
                            if (entry.Celsius)
                            {
                                temp1Text = (entry.WT[0].Value * 0.1f).ToString("#.0");
                                temp1Text += "° C";
                                temp2Text = (entry.WT[1].Value * 0.1f).ToString("#.0");
                                temp2Text += "° C";
                            }
                            else
                            {
                                temp1Text = (Fahrenheit(entry.WT[0].Value) * 0.1f).ToString("#.0");
                                temp1Text += "° F";
                                temp2Text = (Fahrenheit(entry.WT[1].Value) * 0.1f).ToString("#.0");
                                temp2Text += "° F";
                            }
                            GR.DrawString(temp1Text, largeFont, blackBrush, tempRect, nearFormat);
                            // Tracks the bottom of the used rows for placing the extra box: 80 by
                            // default, 130 with CO2 and 150 with buoy 2.
                            int rowOffset = 80;
                            if (Co2)
                            {
                                GR.DrawString("CO2", labelFont, blackBrush, buoy2Rect, nearFormat);
                                GR.SmoothingMode = SmoothingMode.AntiAlias;
                                using (Pen co2Pen = GetPen(Co2Color, LineCap.Round, TempLineWidth))
                                {
                                    GR.DrawLine(co2Pen, new Point(hoverRect.X + 5, hoverRect.Y + 130), new Point(hoverRect.X + 20, hoverRect.Y + 130));
                                }
                                GR.SmoothingMode = SmoothingMode.Default;
                                GR.DrawString((entry.DO[1].Value * 0.1f).ToString("#.0") + " ppm", largeFont, blackBrush, value2Rect, nearFormat);
                                rowOffset = 130;
                            }
                            else if (UseBuoy2)
                            {
                                GR.DrawString(Buoy2, labelFont, blackBrush, buoy2Rect, nearFormat);
                                GR.SmoothingMode = SmoothingMode.AntiAlias;
                                using (Pen do2Pen = GetPen(Do2Color, LineCap.Round, TempLineWidth))
                                {
                                    GR.DrawLine(do2Pen, new Point(hoverRect.X + 5, hoverRect.Y + 130), new Point(hoverRect.X + 20, hoverRect.Y + 130));
                                }
                                GR.SmoothingMode = SmoothingMode.Default;
                                GR.DrawString((entry.DO[1].Value * 0.1f).ToString("#.0") + " ppm", largeFont, blackBrush, value2Rect, nearFormat);
                                GR.SmoothingMode = SmoothingMode.AntiAlias;
                                using (Pen temp2Pen = GetPen(Temp2Color, LineCap.Round, TempLineWidth))
                                {
                                    GR.DrawLine(temp2Pen, new Point(hoverRect.X + 5, hoverRect.Y + 150), new Point(hoverRect.X + 20, hoverRect.Y + 150));
                                }
                                GR.SmoothingMode = SmoothingMode.Default;
                                GR.DrawString(temp2Text, largeFont, blackBrush, temp2Rect, nearFormat);
                                rowOffset = 150;
                            }
                            // An extra box with solar, pressure and voltage rows, plus a period
                            // row when the period is above 0. It starts 35 pixels below rowOffset.
                            // In the default case that is 115 below the hover box top, 15 pixels
                            // under its 100-pixel height.
                            if (showSolar || showPressure || showVoltage)
                            {
                                int extraRows = (showSolar ? 1 : 0) + (showPressure ? 1 : 0) + (showVoltage ? 1 : 0);
                                int periodRows;
                                if (entry.gen2Interface.timePeriod <= 0u)
                                {
                                    periodRows = 0;
                                }
                                else
                                {
                                    periodRows = 1;
                                }
                                int boxRows = extraRows + periodRows;
                                Size extraSize = new Size(legendSize.Width, boxRows * 20);
                                Point extraOrigin = new Point(legendOrigin.X, hoverRect.Y + rowOffset + 35);
                                Rectangle extraRect = new Rectangle(extraOrigin, extraSize);
                                GraphicsPath extraPath = RoundRect.Create(extraRect, 5);
                                GR.SmoothingMode = SmoothingMode.AntiAlias;
                                GR.FillPath(hoverBrush, extraPath);
                                GR.DrawPath(pen1, extraPath);
                                // From here rowOffset counts rows inside the extra box.
                                rowOffset = 0;
                                if (showSolar)
                                {
                                    Rectangle solarRect = new Rectangle(extraOrigin.X + 25, extraOrigin.Y + rowOffset, extraRect.Width - 30, 20);
                                    GR.SmoothingMode = SmoothingMode.AntiAlias;
                                    using (Pen solarPen = GetPen(solarColor, LineCap.Round, TempLineWidth))
                                    {
                                        solarPen.DashPattern = new float[] { 2f, 2f };
                                        GR.DrawLine(solarPen, new Point(extraOrigin.X + 5, extraOrigin.Y + rowOffset + 10), new Point(extraOrigin.X + 20, extraOrigin.Y + rowOffset + 10));
                                    }
                                    GR.SmoothingMode = SmoothingMode.Default;
                                    GR.DrawString(entry.gen2Interface.solarRadiance.ToString() + "% Solar", largeFont, blackBrush, solarRect, nearFormat);
                                    rowOffset += 20;
                                }
                                if (showPressure)
                                {
                                    Rectangle pressureRect = new Rectangle(hoverOrigin.X + 25, extraOrigin.Y + rowOffset, extraRect.Width - 30, 20);
                                    GR.SmoothingMode = SmoothingMode.AntiAlias;
                                    using (Pen pressurePen = GetPen(PressureColor, LineCap.Round, TempLineWidth))
                                    {
                                        pressurePen.DashPattern = new float[] { 2f, 2f };
                                        GR.DrawLine(pressurePen, new Point(extraOrigin.X + 5, extraOrigin.Y + rowOffset + 10), new Point(extraOrigin.X + 20, extraOrigin.Y + rowOffset + 10));
                                    }
                                    GR.SmoothingMode = SmoothingMode.Default;
                                    // Shows baroPressure with two decimals, not the integer value
                                    // plotted on the chart.
                                    GR.DrawString(entry.gen2Interface.baroPressure.ToString("#.00") + " inHG", largeFont, blackBrush, pressureRect, nearFormat);
                                    rowOffset += 20;
                                }
                                if (showVoltage)
                                {
                                    Rectangle voltsRect = new Rectangle(extraOrigin.X + 25, extraOrigin.Y + rowOffset, extraRect.Width - 30, 20);
                                    GR.SmoothingMode = SmoothingMode.AntiAlias;
                                    using (Pen voltsPen = GetPen(voltsColor, LineCap.Round, TempLineWidth))
                                    {
                                        // A 3-1 dash here, while the chart's voltage line uses
                                        // 2-2.
                                        voltsPen.DashPattern = new float[] { 3f, 1f };
                                        GR.DrawLine(voltsPen, new Point(extraRect.X + 5, extraRect.Y + rowOffset + 10), new Point(extraRect.X + 20, extraRect.Y + rowOffset + 10));
                                    }
                                    GR.SmoothingMode = SmoothingMode.Default;
                                    GR.DrawString(entry.gen2Interface.mainsVoltage.ToString() + " VAC", largeFont, blackBrush, voltsRect, nearFormat);
                                    rowOffset += 20;
                                }
                                // The period row shows a swatch filled like the bars, so it
                                // matches the bar color on the strip.
                                if (entry.gen2Interface.timePeriod > 0u)
                                {
                                    Rectangle periodRect = new Rectangle(extraOrigin.X + 25, extraOrigin.Y + rowOffset, extraRect.Width - 30, 20);
                                    GR.SmoothingMode = SmoothingMode.AntiAlias;
                                    Color swatchColor = periodColor(entry.gen2Interface.timePeriod);
                                    Rectangle swatch = new Rectangle(extraRect.X + 5, extraRect.Y + rowOffset + 3, 15, 12);
                                    using (Brush swatchBrush = new LinearGradientBrush(swatch, getBottomGradient(swatchColor), swatchColor, LinearGradientMode.Vertical))
                                    {
                                        GR.FillRectangle(swatchBrush, swatch);
                                    }
                                    using (Pen swatchPen = GetPen(swatchColor, LineCap.Round, 1))
                                    {
                                        GR.DrawRectangle(swatchPen, swatch);
                                    }
                                    GR.SmoothingMode = SmoothingMode.Default;
                                    GR.DrawString("Period " + entry.gen2Interface.timePeriod.ToString(), largeFont, blackBrush, periodRect, nearFormat);
                                    rowOffset += 20;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure writes the message and moves on to the next column, which
                            // can also contain the pointer where rectangles overlap. On success
                            // the search stops at the first match.
                            GR.DrawString("Hover info:\r\n" + ex.ToString(), smallFont, blackBrush, 50f, 150f);
                            continue;
                        }
                        break;
                    }
                }
            }

            // Releases the brushes and fonts, and the pens still held in pen1, pen2 and pen3.
            backBrush.Dispose();
            pen1.Dispose();
            pen2.Dispose();
            pen3.Dispose();
            textBrush.Dispose();
            smallFont.Dispose();
            tempFont.Dispose();
            labelFont.Dispose();
            dayFont.Dispose();
            largeFont.Dispose();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Routine used to paint the chart display onto the UC.
        /// </summary>
        /// <param name="pe">Paint Event Arguments.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Set before drawing and cleared in finally, so the handlers never wait on a paint
            // that threw.
            IsDrawing = true;
            try
            {
                base.OnPaint(pe);
                Graphics GR = pe.Graphics;
                float DPIadjust;
                // At 96 DPI the factor is 1. At 120 DPI it is 0.8, turning the 9-point label font
                // into 7.2 points.
                using (Graphics screen = CreateGraphics()) DPIadjust = 96.0f / screen.DpiX;
                // The window is TimeStart and TimeRange as they stand, already clamped by the
                // mouse handlers and timer.
                DrawChart(GR, BackGroundColor, ClientRectangle, TimeStart, TimeRange, false, DPIadjust);
            }
            finally
            {
                IsDrawing = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is created in InitializeComponent, so it exists for every constructed
            // control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Creates the components container and sets font-based auto scaling. There are no child
        /// controls; everything is painted.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
