using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Quaroza
{
    public partial  class AmpsChart : XtraUserControl
    {
        /// <summary>
        /// Inertial scrolling after release starts only when Velocity is below this.
        /// </summary>
        private const int MinMoveVelocity = 70; // velocity must be less than this for continuous move
        private const int MinMoveSpacing = 1; // if no movement in timer tick at this velocity - no continuous
        /// <summary>
        /// The upper bound for TimeRange and for TimeStart + TimeRange.
        /// </summary>
        public int MaxZoom = 768 * 4; // Also variable but that would not be good for the longest ranges
        /// <summary>
        /// Lower bound on TimeRange when zooming in with the wheel.
        /// </summary>
        private const int MinZoom = 48; // '8 hours
        private const int MinPixelSpacing = 6;
        private const int MinHorizontalPixelSpacing = 60;
        private const int LegendWidth = 110;

#region "Variables"
        // Movement variables
        private bool IsDrawing; // since the windows message pump is shared and we get windows events WHILE drawing, allowing the draw routine to change state (timestart) really messes us up.
        private bool MouseIsDown;
        private int DownPosition;
        /// <summary>
        /// Number of log readings merged into one plotted column. Each draw sets it, including
        /// print draws, and drag, wheel and timer steps are scaled by it.
        /// </summary>
        private int ChartMod; // from paate chart to spread over zoom
        private System.Windows.Forms.Timer MoveTimer = new System.Windows.Forms.Timer();
        private int Velocity = 100;
        private enum Direction
        {
            Stopped = 0,
            Forward = 1,
            Reverse = 2
        }
        private struct VertHelper
        {
            public int X;
            public int Pos;
        }
        private int MoveSpacing;
        private Direction Dir; // 0 stopped, 1 forward, 2 reverse
        private DateTime Speed;
        /// <summary>
        /// Rebuilt on every screen paint, one rectangle per plotted column, with index 0 at the
        /// right edge. Mouse handlers map positions to columns through it. If no rectangle contains
        /// the point, DownPosition keeps its old value.
        /// </summary>
        private Rectangle[] MoveRectFind; // rectangle to lookout for a match in mouse events

        // Chart variables
        private const int MaxAmps = 550;
        private const int MaxPumpAmps = 250;
        public ZALNENO.ComputerLog LocalLog = new ZALNENO.ComputerLog();
        private bool[] aerenables = new bool[12];
        private string[] aernames = new string[12];
        private Point MouseLocation;
        private int DOLW = 3; // aerator amps line width
        private int TMLW = 2; // pump line width
        private Color[] ACLS = new Color[12]; // Aerator line color color scheme
        private Color[] BTCLS = new Color[2]; // pump Test line color color scheme
        private Color[] BCCLS = new Color[2]; // pump Calibrate line color scheme
        private Color BGC = Color.FromArgb(150, 150, 150); // '(240, 240, 240)
        private Color POC = Color.Red; // Pen off chart color -- color to use when the pump exceed the boundary
        private Color DKH = Color.FromArgb(215, 215, 215);
        private Color LTH = Color.FromArgb(230, 230, 230);
        private Color TKC = Color.FromArgb(113, 113, 113); // ticket color, also used for border lines
        private Color ARC = Color.FromArgb(0, 175, 0); // shaded boxes on the x-axis indicating aeration color
        private Color VRTC = Color.FromArgb(190, 190, 190); // Vertical line color (Hour lines and aeration lines)
        private Color DMK = Color.FromArgb(133, 133, 133); // Day mark color
        public string[] Aeratornames = new string[12];
        #endregion

#region "Constructor"
        public AmpsChart()
        {
            InitializeComponent();
            this.DoubleBuffered = true;            // doesn't flicker while redrawing
                                                   // Adding event handler for Resize
            this.MouseMove += new MouseEventHandler(Ampschart_MouseMove);
            this.MouseWheel += new MouseEventHandler(Ampschart_MouseWheel);
            this.MouseDown += new MouseEventHandler(Ampschart_MouseDown);
            this.MouseUp += new MouseEventHandler(DOchart_MouseUp);
            this.SizeChanged += new EventHandler(Ampschart_SizeChanged);
            MoveTimer.Tick += new System.EventHandler(MoveTimer_Tick);
        }
#endregion

#region "Chart interface code"

        // Chart resized - refresh
        private void Ampschart_SizeChanged(object sender, EventArgs e)
        {
            // (0,0) lies left of the chart, whose left edge is at least 20 px in. The hover
            // readout is therefore hidden until the mouse moves again.
            MouseLocation = new Point(0, 0);
            // Waits for a paint in progress to finish, pumping messages meanwhile, before asking
            // for a new one.
            while (IsDrawing)
                Application.DoEvents();
            this.Invalidate(); // re-draw that sucker
        }

        // Timer event for after the dragging is released -- display continues at some decreasing rate hopefully
        private void MoveTimer_Tick(object sender, EventArgs e)
        {
            // The timer is only enabled after a drag that set Dir to Forward or Reverse. The
            // interval never changes here, so motion continues at a fixed rate until a bound is
            // reached, StopMovement is called, or the mouse goes down.
            if (Dir == Direction.Forward)
            {
                this.TimeStart += MoveSpacing * ChartMod;
            }
            else // reverse
            {
                this.TimeStart -= MoveSpacing * ChartMod;
            }

            // check boundaries

            if (this.TimeStart < 0)
            {
                this.TimeStart = 0;
                MoveTimer.Enabled = false;
            }
            // MaxZoom - TimeRange is the largest start that keeps the window ending at MaxZoom.
            if (this.TimeStart > MaxZoom - this.TimeRange)
            {
                this.TimeStart = MaxZoom - this.TimeRange;
                MoveTimer.Enabled = false;
            }
            if (!IsDrawing) // should guard against timer ticking while drawing. Don't freak when new ranges are set!
                this.Invalidate(); // trigger repaint
        }

        // external call to kill elastic scrolling! Usually due to a navigation event
        public void StopMovement()
        {
            MoveTimer.Enabled = false;
        }

        // Drag the chart with the mouse, last one stops trasversing
        private void DOchart_MouseUp(object sender, MouseEventArgs e)
        {
            // Switch to a new timer mode
            if (MouseIsDown)
            {
                // calculate the
                if (Velocity < MinMoveVelocity)
                {
                    // Velocity is at least 5 and MoveSpacing at least 2 after any column change,
                    // so the interval is at least 10 ms. Velocity is reset to 100 on mouse down
                    // and when the mouse stays in one column. A release without fresh movement
                    // therefore never starts the timer.
                    MoveTimer.Interval = Velocity * MoveSpacing;
                    MoveTimer.Enabled = true;
                }
            }
            MouseIsDown = false;
        }

        // Mouse down turns movement on
        private void Ampschart_MouseDown(object sender, MouseEventArgs e)
        {
            MouseIsDown = true;
            Velocity = 100;
            // Pressing the mouse ends any inertial scrolling.
            MoveTimer.Enabled = false; // kill continuous drag timing
            Speed = DateTime.Now;
            for (int i = 0; i < MoveRectFind.Length; i++)
            {
                if (MoveRectFind[i].Contains(e.Location))
                {
                    DownPosition = i;
                    break;
                }
            }
        }

        // Mouse moving updates the chart via the movement rectangles
        private void Ampschart_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseIsDown)
            {
                for (int i = 0; i < MoveRectFind.Length; i++)
                {
                    if (MoveRectFind[i].Contains(e.Location))
                    {
                        if (i != DownPosition)
                        {
                            // Column 0 is at the right edge and indices grow leftward. Dragging
                            // right therefore gives a positive delta and raises TimeStart by
                            // delta*ChartMod log entries.
                            int delta = DownPosition - i;
                            // The start may leave its bounds here; the clamps below restore it.
                            this.TimeStart += delta * ChartMod;
                            DownPosition = i;
                            MoveSpacing = System.Math.Abs(delta) * 2; // '2 scales to horizontal visible points
                            if (MoveSpacing < 1)
                                MoveSpacing = 1;
                            // initialize elastic timer
                            TimeSpan ts = DateTime.Now - Speed;
                            // The elapsed time is truncated per column before the multiply by 4,
                            // and the result is floored at 5. For example, 40 ms for a 2-column
                            // move gives MoveSpacing 4 and Velocity (40/4)*4 = 40. That is below
                            // MinMoveVelocity, so release starts the timer at 40*4 = 160 ms per
                            // step.
                            Velocity = (int)(ts.TotalMilliseconds / MoveSpacing) * 4;
                            if (Velocity < 5)
                                Velocity = 5;
                            Speed = DateTime.Now;
                            if (delta == 0)
                            {
                                Dir = Direction.Stopped;
                            }
                            else if (delta > 0)
                            {
                                Dir = Direction.Forward;
                            }
                            else if (delta < 0)
                            {
                                Dir = Direction.Reverse;
                            }
                        }
                        else
                        {
                            // 100 is not below MinMoveVelocity, so releasing here does not start
                            // inertial scrolling.
                            Velocity = 100; // '100% stopped
                        }
                        if (TimeStart < 0) // fine checking bounds, these will be hit a lot when dragging
                            this.TimeStart = 0;
                        if (TimeStart > MaxZoom - TimeRange)
                            this.TimeStart = MaxZoom - TimeRange;
                        break;
                    }
                }
            }
            // draw hover
            MouseLocation = e.Location;
            // Pumps pending messages so a queued paint can run first. The invalidate is skipped
            // while a draw is still in progress.
            Application.DoEvents();
            if (!IsDrawing)
                this.Invalidate();
        }

        // Mouse wheel on the chart is zoom operation
        private void Ampschart_MouseWheel(object sender, MouseEventArgs e)
        {
            // Zoom : In additon to imposing range, also do shifting to make sure times at extreme ends don't go over
            for (int i = 0; i < MoveRectFind.Length; i++)
            {
                if (MoveRectFind[i].Contains(e.Location))
                {
                    // This is the fraction of the way from the right edge to the left edge of the
                    // column under the cursor. For example, 95 columns with the cursor on column
                    // 48 gives 48/96 = 0.5.
                    float pct = 1.0f / (MoveRectFind.Length + 1) * i;
                    if (e.Delta < 0)
                    { // Zooming OUT
                        this.TimeRange += 12 * ChartMod;
                        // When the range hits a limit, no shift is applied, so the start only
                        // moves when the range actually changed.
                        if (this.TimeRange > MaxZoom)
                        {
                            this.TimeRange = MaxZoom;
                        }
                        else
                        {
                            // Shifting the start by the same fraction of the added span keeps the
                            // time under the cursor roughly in place. With ChartMod 2 and pct 0.5,
                            // the range grows by 24 and the start moves back 12. The float start
                            // lets fractional shifts add up across wheel notches instead of
                            // truncating each time.
                            this.TimeStartFloat -= 12 * ChartMod * pct;
                        }
                    }
                    else if (e.Delta > 0)
                    { // Zooming IN
                        this.TimeRange -= 12 * ChartMod;
                        if (this.TimeRange < MinZoom)
                        {
                            this.TimeRange = MinZoom;
                        }
                        else
                        {
                            this.TimeStartFloat += 12 * ChartMod * pct;
                        }
                    }

                    // Make sure offsets are in bounds of the data
                    if (this.TimeStart < 0)
                        this.TimeStart = 0;
                    if (this.TimeStart > MaxZoom - TimeRange)
                        this.TimeStart = MaxZoom - TimeRange;
                    break;
                }
            }
            this.Invalidate(); // trigger repaint
        }
#endregion

#region "Properties"
        public bool[] AerEnables
        {
            get { return aerenables; }
            set { aerenables = value; }
        }

        public string[] AerNames
        {
            get { return aernames; }
            set { aernames = value; }
        }

        public string Buoy1 { get; set; }
        public string Buoy2 { get; set; }
        public bool UseBuoy2 { get; set; }
        public bool QuarozaDisplay { get; set; }

        public int PumpAmpBottom { get; set; }
        public int PumpAmpTop { get; set; }
        /// <summary>
        /// Same fallback as AmpRange, for the pump axis.
        /// </summary>
        private int PumpAmpRange
        {
            get
            {
                if (PumpAmpTop > PumpAmpBottom)
                {
                    return PumpAmpTop - PumpAmpBottom;
                }
                else
                {
                    return 1;
                }
            }
        }

        public int AmpBottom { get; set; }
        public int AmpTop { get; set; }
        /// <summary>
        /// Falls back to 1 when the top is not above the bottom, so pixel-per-unit divisions stay
        /// finite.
        /// </summary>
        private int AmpRange
        {
            get
            {
                if (AmpTop > AmpBottom)
                {
                    return AmpTop - AmpBottom;
                }
                else
                {
                    return 1;
                }
            }
        }

        // Internally used TimeStart offset
        private float TimeStartFloat { get; set; }

        public int TimeStart
        {
            // x Axis
            get
            {
                return (int)(TimeStartFloat);
            }

            set
            {
                TimeStartFloat = value;
            }
        }

        public int TimeEnd
        {
            get
            {
                return TimeStart + TimeRange;
            }
        }
        public int TimeRange { get; set; }

        public int AmpLineWidth
        {
            // Line widths
            get { return DOLW; }
            set { DOLW = value; }
        }

        public int PumpLineWidth
        {
            get { return TMLW; }
            set { TMLW = value; }
        }

        // Colors
        public Color[] AeratorColors
        {
            get { return ACLS; }
            set { ACLS = value; }
        }

        public Color[] TestColors
        {
            get { return BTCLS; }
            set { BTCLS = value; }
        }

        public Color[] CalColors
        {
            get { return BCCLS; }
            set { BCCLS = value; }
        }

        public Color BackGroundColor
        {
            get { return BGC; }
            set { BGC = value; }
        }

        public Color PenOffChartColor
        {
            get { return POC; }
            set { POC = value; }
        }

        public Color DarkHatch
        {
            get { return DKH; }
            set { DKH = value; }
        }

        public Color LightHatch
        {
            get { return LTH; }
            set { LTH = value; }
        }

        public Color TickMarkColor
        {
            get { return TKC; }
            set { TKC = value; }
        }

        public Color AerationOutline
        {
            get { return ARC; }
            set { ARC = value; }
        }

        public Color VerticalLineColor
        {
            get { return VRTC; }
            set { VRTC = value; }
        }

        public Color DayMarkColor
        {
            get { return DMK; }
            set { DMK = value; }
        }
        #endregion

        // Number of enabled aerators
        public int NumberAerators
        {
            get
            {
                int total = 0;
                for (int i = 0; i < AerEnables.Length; i++)
                {
                    if (AerEnables[i])
                        total += 1;
                }
                return total;
            }
        }

#region "Drawing logic"
        // Paint the chart
        protected override void OnPaint(PaintEventArgs pe)
        {
            IsDrawing = true;
            try
            {
                base.OnPaint(pe);
                Graphics GR = pe.Graphics;
                // Have to make this draw on a bitmap and then copy it - better looking and faster! ? Not really
                DrawAmpChart(GR, BackGroundColor, this.ClientRectangle, TimeStart, TimeRange, false);
            }
            finally
            {
                IsDrawing = false;
            }
        }

        // '---------------------------------------
        // '   The good stuff: draw the chart
        // '---------------------------------------
        public void DrawAmpChart(Graphics GR, Color Back, Rectangle DrawSize, int LocalTimeStart, int LocalTimeRange, bool ForPrint)
        {
            // draw chart
            // axis style:
            // first y-tick directly in center or thin line through y-axis, y-ticks only one side
            // no labels for x or y axis, use tool hover for x axis
            // Ticks instead of labels on y-axis, vary distance based on range
            // ---vary x-tick spacing based on range
            // ---Use y-axis as labels: 8.1, 8.2....

            int LegendWidth = AmpsChart.LegendWidth;
            Color DarkH;
            if (ForPrint)
            {
                DarkH = Color.White;
            }
            else
            {
                DarkH = DarkHatch;
            }
            SolidBrush BackB = new SolidBrush(Back);
            Pen TickPen = new Pen(Color.Black);
            Pen VerticalLine = new Pen(Color.Black);
            Pen DayVerticalLine = new Pen(Color.Black);
            Brush BB = new SolidBrush(Color.Black);
            Font LF = new Font("Tahoma", 6);
            Font LI = new Font("Tahoma", 9);
            Font HI = new Font("Tahoma", 9);
            Font HL = new Font("Tahoma", 11);
            StringFormat DStringF = new StringFormat();
            DStringF.Alignment = StringAlignment.Center;
            DStringF.LineAlignment = StringAlignment.Center;
            StringFormat LeftF = new StringFormat();
            LeftF.Alignment = StringAlignment.Near;
            LeftF.LineAlignment = StringAlignment.Center;
            StringFormat RightF = new StringFormat();
            RightF.Alignment = StringAlignment.Far;
            RightF.LineAlignment = StringAlignment.Center;
            // Must find the boundaries of the legend/keys. This is used often when printing.
            if (ForPrint)
            {
                // Print output leaves no room for the legend box.
                LegendWidth = 20;
            }
            // Border around the drawing
            GR.FillRectangle(BackB, DrawSize.X + 20, DrawSize.Y + 20, DrawSize.Width, DrawSize.Height);


            Point AerRectLoc = new Point(DrawSize.X + 20, DrawSize.Y + 20);// top-left corner
            // The aerator strip takes 3.6% of the height per enabled aerator. Its width leaves
            // room for the legend. For example, an 800 px wide control on screen gives 800 - 110 -
            // 30 - 20 = 640; in print, with a legend width of 20, it gives 730.
            Size AerRectSize = new Size(DrawSize.Width - LegendWidth - 30 - AerRectLoc.X, (int)(NumberAerators * DrawSize.Height * 0.036));// rectangle
            // Forcefully adjust the height so all enabled aerators can be displayed
            if (NumberAerators > 0)
                AerRectSize.Height -= AerRectSize.Height % NumberAerators - 1;
            Point AeratorLoc = new Point(AerRectLoc.X, DrawSize.Y + DrawSize.Height - AerRectSize.Height - 20);// top-left corner
            Rectangle AeratorRect = new Rectangle(AeratorLoc, AerRectSize);// rectangle

            // Draw the box around the aerator legend
            TickPen = GetPen(TickMarkColor, LineCap.Flat, 1);
            if (NumberAerators > 0)
            {
                using (var fill = new SolidBrush(DarkH)) GR.FillRectangle(fill, AeratorRect);
                GR.DrawRectangle(TickPen, AeratorRect);
            }

            // Graph will be limited to this many spaces: (1-1023)
            Size ChartSize = new Size(AerRectSize.Width, DrawSize.Height - AeratorRect.Height - 70);// Max width is PixelSpacing*385
            Rectangle ChartRect = new Rectangle(AerRectLoc, ChartSize);// rectangle
            using (var fill = new SolidBrush(Color.FromArgb(215, 215, 215))) GR.FillRectangle(fill, ChartRect);
            GR.DrawRectangle(TickPen, ChartRect);

            // calculate spacings for pixel locations with seperate ranges for each axis
            // the x axis move must come from readapting based on pixel position and new range, not from holding pixels constant

            float DOYSpacing = (float)(ChartSize.Height - 2) / (float)AmpRange;// how many pixels per DO reading 
            // This picks how many amps one hatch band spans. For example, height 400 and range 50
            // give 398/59 = 6.75, 50/6.75 = 7 + 1 = 8, and the default modifier of 5. A range of
            // 10 gives 1 + 1 = 2 and a modifier of 2.
            float DOYLargeSpacing = (ChartSize.Height - 2) / 59.0f;// How many y pixels would make a large spacing
            int DOYMinLargeSpacing = (int)(AmpRange / DOYLargeSpacing) + 1;// Minimum large (x2) DO chart ticks we are shooting for
            int DOYModifier = 1;// how many DO tick marks do we have to skip for a large scale tickmark?
            switch (DOYMinLargeSpacing)
            {
                case 0:
                case  // These will both truncate to 0- must mod to at least 1
                    1
              :
                    {
                        DOYModifier = 1;
                        break;
                    }

                case 2:
                    {
                        DOYModifier = 2;// 2 < 2.718 is the first time we will have a clear 1x200 and 2x100 increment
                        break;
                    }

                case 3:
                    {
                        DOYModifier = 5;// 3 < 3.14  and 5*1.2 = 6 > 3.14 means 5 is the first increment that will fit 200 2x100 and a partial 5x40.
                        break;
                    }

                default:
                    {
                        DOYModifier = 5;
                        break; // Hopefully this addresses 4 and 5, where 5x2x40 partials will be draw! I hope they don't complain.
                    }
            }

            float XSpacing = (float)(ChartSize.Width - 2) / (float)(LocalTimeRange - 1);// Localtimerange is how many readings
            // The large-tick count drives both label spacing and ChartMod. For example, width 802
            // and range 192 give 800/5 = 160, 192/160 = 1 + 1 = 2, which means large ticks every 8
            // readings and 2 readings per column on the 15-minute log.
            float XLargeSpacing = (ChartSize.Width - 2) / 5.0f;// How many x pixels would make a large spacing
            int XMinLargeSpacing;// Minimum large ticks we are shooting for
            if (QuarozaDisplay)
            {
                XMinLargeSpacing = (int)(LocalTimeRange / XLargeSpacing) + 1;// Minimum large ticks we are shooting for
            }
            else
            {
                // Integer math: the range is multiplied by 4 and divided by 3 before dividing by
                // the pixel spacing.
                XMinLargeSpacing = (int)(LocalTimeRange * 4 / 3 / XLargeSpacing) + 1;// Minimum large ticks we are shooting for
            }
            int columndiv = (int)(LocalTimeRange / XMinLargeSpacing);// how many columns to skip to achieve this...

            // x axis marks modifier: since we are trying to hit the minimum size, we have to force round tick marks 1 2 4 6 12 24 48 72
            // Scale: 
            // '1 = every 4 columns
            // '2 = 8
            // '3 = 16
            // '4 = 24
            // '5 = 48 (8 hours)
            // '6 = 72 (12 hours)
            // '7=      96 (16 hours)

            int XLargeModifier = 0;
            // 1 labels each large tick with its hour. 7 labels every large tick with the weekday
            // name. 14 labels only Sunday, Wednesday and Friday. At 7 and 14, day lines are drawn
            // only on Mondays.
            int ShowAllLabels = 0; //flag to show all labels, used at higher zooms
            if (QuarozaDisplay)
            { // quaroza logs every 15m
                switch (XMinLargeSpacing)
                {
                    case 0:
                        {
                            XLargeModifier = 4;
                            ChartMod = 1;//every single reading
                            ShowAllLabels = 1;
                            break;
                        }

                    case 1:
                        {
                            XLargeModifier = 4;
                            ChartMod = 1;//every single reading
                            ShowAllLabels = 1;
                            break;
                        }

                    case 2:
                        {
                            XLargeModifier = 8;
                            ChartMod = 2;//every other reading
                            ShowAllLabels = 1;
                            break;
                        }

                    case 3:
                        {
                            XLargeModifier = 16;
                            ChartMod = 2;//every other reading
                            ShowAllLabels = 1;
                            break;
                        }

                    case 4:
                        {
                            XLargeModifier = 24;
                            ChartMod = 4;//every 4 readings
                            ShowAllLabels = 1;
                            break;
                        }

                    case 5:
                        {
                            XLargeModifier = 48;
                            ChartMod = 8;//every 8 readings
                            ShowAllLabels = 1;
                            break;
                        }

                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        {
                            XLargeModifier = 96;
                            ChartMod = 16;//every 16 readings
                            ShowAllLabels = 7;
                            break;
                        }
                    default:
                        {
                            XLargeModifier = 96;
                            ChartMod = 16;//every 16 readings
                            ShowAllLabels = 14;
                            break;
                        }
                }
            }
            else
            {
                switch (XMinLargeSpacing)
                {
                    case 0:
                        {
                            XLargeModifier = 3;
                            ChartMod = 1;//every single reading
                            ShowAllLabels = 1;
                            break;
                        }

                    case 1:
                        {
                            XLargeModifier = 3;
                            ChartMod = 1;//every single reading
                            ShowAllLabels = 1;
                            break;
                        }

                    case 2:
                        {
                            XLargeModifier = 6;
                            ChartMod = 2;//every other reading
                            ShowAllLabels = 1;
                            break;
                        }

                    case 3:
                        {
                            XLargeModifier = 12;
                            ChartMod = 3;//every 3 readings
                            ShowAllLabels = 1;
                            break;
                        }

                    case 4:
                        {
                            XLargeModifier = 24;
                            ChartMod = 4;//every 4 readings
                            ShowAllLabels = 1;
                            break;
                        }

                    case 5:
                        {
                            XLargeModifier = 36;
                            ChartMod = 6;//every 6 readings
                            ShowAllLabels = 1;
                            break;
                        }

                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        {
                            XLargeModifier = 72;
                            ChartMod = 16;//every 16 readings
                            ShowAllLabels = 7;
                            break;
                        }
                    default:
                        {
                            XLargeModifier = 72;
                            ChartMod = 16;//every 16 readings
                            ShowAllLabels = 14;
                            break;
                        }
                }
            }

            int[] YPositions = new int[MaxAmps];// pixel locations of individual DO readings
            // Pixels per tenth of an amp. YPositions is indexed by reading in tenths, offset by
            // AmpBottom*10. For example, an inner height of 400 and a range of 0..40 gives 1 px
            // per tenth.
            float YSpacing = (ChartSize.Height - 2) / (AmpRange * 10.0f);// how many pixels per half DO reading 
            int ChartHeight = AmpTop - AmpBottom;
            int ChartBottom = ChartRect.Y + ChartSize.Height;// bottom pixel
            for (int A = 0; A < MaxAmps; A++)
            {
                YPositions[A] = (int)(ChartBottom - YSpacing * (A - (AmpBottom * 10)));
                // Values outside the axis are clamped to the chart borders, so out-of-range
                // indices still give in-chart pixels.
                if (YPositions[A] < ChartRect.Y)
                    YPositions[A] = ChartRect.Y;
                if (YPositions[A] > ChartRect.Y + ChartSize.Height - 1)
                    YPositions[A] = ChartRect.Y + ChartSize.Height - 1;
            }

            int[] YPumpPositions = new int[MaxPumpAmps];// pixel locations of pump readings
            float YPumpSpacing = (ChartSize.Height - 2) / (PumpAmpRange * 10.0f);// how many pixels per half temperature reading 
            for (int A = 0; A < MaxPumpAmps; A++)
            {
                YPumpPositions[A] = (int)(ChartBottom - YPumpSpacing * (A - (PumpAmpBottom * 10)));
                if (YPumpPositions[A] < ChartRect.Y)
                    YPumpPositions[A] = ChartRect.Y;
                if (YPumpPositions[A] > ChartRect.Y + ChartSize.Height - 1)
                    YPumpPositions[A] = ChartRect.Y + ChartSize.Height - 1;
            }

            int[] AerYPositions = new int[12];
            float AerSpacing = (float)(AeratorRect.Height - 1) / (float)NumberAerators;// how many pixels per aerator reading
            // The bar fills 65% of a row and is centered. For example, an 18 px row gives an 11 px
            // bar with a 3 px offset.
            int AerFill = (int)(AerSpacing * 0.65);
            int AerOffset = (int)(AerSpacing - AerFill) / 2;
            for (int A = 0; A < NumberAerators; A++)
            {
                // Rows are indexed by position among enabled aerators, not by aerator number.
                // AerCounter in the shading pass follows the same order.
                AerYPositions[A] = (int)(AeratorLoc.Y + 1 + AerSpacing * A);
            }

            // Populate the vertical line locations
            int HowMany = LocalTimeRange / ChartMod;
            // Readings beyond a whole number of columns are dropped. For example, range 100 with
            // ChartMod 3 gives 33 columns covering 99 readings.
            int MaxHowMany = HowMany * ChartMod;
            VertHelper[] HelperArray = new VertHelper[HowMany];
            // Columns are spread evenly across the chart width, from the right border leftward,
            // and the last one is pinned to the left border. For example, width 642 with 97
            // columns gives 640/96 = 6.67 px spacing.
            float HelperSpacing = (float)(ChartSize.Width - 2) / (float)(HowMany - 1);// 
            for (int i = 0; i < HowMany - 1; i++)
            {
                HelperArray[i].X = (int)(ChartRect.Right - 1 - HelperSpacing * i);
            }
            HelperArray[HowMany - 1].X = AerRectLoc.X + 1;

            // Labels on the left for DoY, scalable: 1x200 2x100 or 5x40+partials.
            TickPen = GetPen(TickMarkColor, LineCap.Flat, 1);
            // Right-aligned 30x40 box left of the axis, placed at Y - 20 so the label centers on
            // its tick.
            RectangleF Temp = new RectangleF(AerRectLoc.X - 35, YPositions[0] - 20, 30, 40);// need a temporary rectangle to move around for the strings
            GR.DrawString(AmpBottom.ToString(), LI, BB, Temp, RightF);
            GR.DrawLine(TickPen, AerRectLoc.X - 1, YPositions[0], AerRectLoc.X - 5, YPositions[0]);
            Size ModSize = new Size(ChartSize.Width - 2, (int)(YSpacing * DOYModifier * 10));
            bool LastMod = false;
            int LastModY = 0;
            // Labels and ticks index YPositions[DOY*10], which has MaxAmps entries. AmpTop must
            // therefore stay at 54 or below.
            for (int DOY = AmpBottom + 1; DOY < AmpTop + 1; DOY++)
            {
                // Labels sit on multiples of the modifier. Bands alternate every modifier amps:
                // light bands start at even multiples and dark bands at odd ones.
                if (DOY % (DOYModifier * 2) == 0)
                { // Always draw on even modifications: Light hatch, then Dark hatch
                    Rectangle SmallMod = new Rectangle(new Point(AerRectLoc.X + 1, YPositions[DOY * 10]), ModSize);
                    if (SmallMod.Bottom > ChartRect.Bottom - 1)
                        SmallMod.Height = ChartRect.Height - (SmallMod.Top - ChartRect.Top) - 1;
                    using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, SmallMod);
                    LastMod = false;
                    Temp.Y = YPositions[DOY * 10] - 20;
                    GR.DrawString(DOY.ToString(), LI, BB, Temp, RightF);
                    GR.DrawLine(TickPen, AerRectLoc.X - 1, YPositions[DOY * 10], AerRectLoc.X - 5, YPositions[DOY * 10]);

                }
                else if (DOY % (DOYModifier * 2) == DOYModifier)
                {
                    Rectangle SmallMod = new Rectangle(new Point(AerRectLoc.X + 1, YPositions[DOY * 10]), ModSize);
                    if (SmallMod.Bottom > ChartRect.Bottom - 1)
                        SmallMod.Height = ChartRect.Height - (SmallMod.Top - ChartRect.Top) - 1;
                    using (var fill = new SolidBrush(DarkH)) GR.FillRectangle(fill, SmallMod);
                    LastMod = true;
                    LastModY = SmallMod.Y;
                    Temp.Y = YPositions[DOY * 10] - 20;
                    GR.DrawString(DOY.ToString(), LI, BB, Temp, RightF);
                    GR.DrawLine(TickPen, AerRectLoc.X - 1, YPositions[DOY * 10], AerRectLoc.X - 5, YPositions[DOY * 10]);

                }
                else
                {
                    GR.DrawLine(TickPen, AerRectLoc.X - 1, YPositions[DOY * 10], AerRectLoc.X - 3, YPositions[DOY * 10]);
                }
            }
            // If the topmost band drawn was dark, the strip from it up to the chart top is filled
            // light. YPositions[MaxAmps - 1] is clamped to the chart top, so this rectangle starts
            // just inside the border.
            if (LastMod)
            {
                Rectangle SmallMod = new Rectangle(new Point(AerRectLoc.X + 1, YPositions[MaxAmps - 1] + 1), new Size(ChartRect.Width - 1, (int)(LastModY - ChartRect.Y - 1)));
                using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, SmallMod);
            }


            // Labels for aerator: alternating
            ModSize = new Size(ChartSize.Width - 2, (int)AerSpacing);
            int currentaer = 0;
            for (int AL = 0; AL < NumberAerators; AL++)
            {
                Rectangle SmallMod = new Rectangle((AeratorLoc.X + AerRectSize.Width) + 5, AerYPositions[AL], DrawSize.Width - ((AeratorLoc.X + AerRectSize.Width) + 7 - DrawSize.X), ModSize.Height);
                if (SmallMod.Bottom > AeratorRect.Bottom - 1)
                    SmallMod.Height = AeratorRect.Height - (SmallMod.Top - AeratorRect.Top);
                // Draw aerator labels here
                while (!AerEnables[currentaer])
                {
                    currentaer += 1;
                }
                if (AerEnables[currentaer])
                {
                    GR.DrawString(AerNames[currentaer], LI, BB, (RectangleF)SmallMod, LeftF);
                    currentaer += 1;
                }

                if (AL % 2 == 0)
                {
                    Rectangle SmallMod2 = new Rectangle(new Point(AeratorLoc.X + 1, AerYPositions[AL]), ModSize);
                    if (SmallMod2.Bottom > AeratorRect.Bottom - 1)
                        SmallMod2.Height = AeratorRect.Height - (SmallMod2.Top - AeratorRect.Top) - 1;
                    using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, SmallMod2);
                }
                else
                {
                    Rectangle SmallMod2 = new Rectangle(new Point(AeratorLoc.X + 1, AerYPositions[AL]), ModSize);
                    if (SmallMod2.Bottom > AeratorRect.Bottom - 1)
                        SmallMod2.Height = AeratorRect.Height - (SmallMod2.Top - AeratorRect.Top) - 1;
                    using (var fill = new SolidBrush(DarkH)) GR.FillRectangle(fill, SmallMod2);
                }
            }

            // Labels for x: Ticks along the bottom that don't go through center of screen *** DONT CARE MORE ABOUT DOs SO MARKED IN THE MIDDLE
            // Vertical lines through each tick: Hours are light, Days are relevant, Weeks would be dark
            try
            {
                TickPen = GetPen(TickMarkColor, LineCap.Flat, 1);
                VerticalLine = GetPen(VerticalLineColor, LineCap.Flat, 1);
                DayVerticalLine = GetPen(DayMarkColor, LineCap.Flat, 3);
                Rectangle M;
                for (int X = 0; X < MaxHowMany; X++)
                {// Note the local values are limited to the range given, so it's OK to access any value here. The total length of the log should remain the same.
                    int LocalIndex = LocalTimeStart + X;
                    // track the first position
                    if (LocalLog.LogOrd[LocalIndex].Pos % ChartMod == 0)
                        HelperArray[X / ChartMod].Pos = LocalIndex;
                    // only put dates on the x axis
                    if (LocalLog.LogOrd[LocalIndex].Pos % XLargeModifier == 0)
                    {
                        // Maps the reading offset to its column in HelperArray.
                        int ValidatedTime = X / ChartMod;// need to validate the index, unclear why this is necessary
                        M = new Rectangle(HelperArray[ValidatedTime].X - 25, ChartRect.Y + ChartSize.Height, 50, AeratorRect.Y - (ChartRect.Y + ChartSize.Height));
                        if (ShowAllLabels != 1)
                        {
                            if (ShowAllLabels == 7)
                            {
                                GR.DrawString(LocalLog.LogOrd[LocalIndex].TimeDate.ToString("ddd"), HL, BB, (RectangleF)M, DStringF);
                            }
                            else if (ShowAllLabels == 14)
                            {
                                if (LocalLog.LogOrd[LocalIndex].TimeDate.DayOfWeek == DayOfWeek.Sunday || LocalLog.LogOrd[LocalIndex].TimeDate.DayOfWeek == DayOfWeek.Wednesday || LocalLog.LogOrd[LocalIndex].TimeDate.DayOfWeek == DayOfWeek.Friday)
                                { // Sunday was Monday!
                                    GR.DrawString(LocalLog.LogOrd[LocalIndex].TimeDate.ToString("ddd"), HL, BB, (RectangleF)M, DStringF);
                                }
                            }
                        }
                        else
                        {
                            GR.DrawString(LocalLog.LogOrd[LocalIndex].TimeDate.Hour.ToString(), HL, BB, (RectangleF)M, DStringF);
                        }
                        GR.DrawLine(VerticalLine, HelperArray[ValidatedTime].X, ChartRect.Y + 1, HelperArray[ValidatedTime].X, ChartRect.Y + ChartSize.Height - 1);// vertical line through axis
                        GR.DrawLine(TickPen, HelperArray[ValidatedTime].X, ChartRect.Y + ChartSize.Height + 1, HelperArray[ValidatedTime].X, ChartRect.Y + ChartSize.Height + 3);// tick down
                        if (NumberAerators > 0)
                        {
                            GR.DrawLine(TickPen, HelperArray[ValidatedTime].X, AeratorLoc.Y - 1, HelperArray[ValidatedTime].X, AeratorLoc.Y - 3);// tick up
                            GR.DrawLine(VerticalLine, HelperArray[ValidatedTime].X, AeratorLoc.Y + 1, HelperArray[ValidatedTime].X, AeratorLoc.Y + AerRectSize.Height - 1);// vertical line
                        }
                    }
                    // finer lines and days: 4 is way below zero
                    if (LocalLog.LogOrd[LocalIndex].Pos % (2 * 2) == 0)
                    {
                        if (LocalLog.LogOrd[LocalIndex].TimeDate.Hour == 0) // Midnight!
                        {
                            if (ShowAllLabels != 1)
                            {
                                if (ShowAllLabels < 7)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (LocalLog.LogOrd[LocalIndex].TimeDate.DayOfWeek != DayOfWeek.Monday)
                                    {
                                        continue;
                                    }
                                }
                            }
                            int ValidatedTime = X / ChartMod;

                            GR.DrawLine(DayVerticalLine, HelperArray[ValidatedTime].X, ChartRect.Y - 2, HelperArray[ValidatedTime].X, ChartRect.Y + ChartSize.Height + 4);// vertical line through axis
                            GR.DrawLine(DayVerticalLine, HelperArray[ValidatedTime].X, AeratorLoc.Y - 3, HelperArray[ValidatedTime].X, AeratorLoc.Y + AerRectSize.Height);// vertical line
                            Rectangle R = new Rectangle(HelperArray[ValidatedTime].X - 35, ChartRect.Y - 25, 70, 30);
                            GR.DrawString(LocalLog.LogOrd[LocalIndex].TimeDate.ToString("ddd") + " " + LocalLog.LogOrd[LocalIndex].TimeDate.ToString("M/dd"), HI, BB, (RectangleF)R, DStringF);

                        }
                    }
                }
                Rectangle LegendR = new Rectangle(ChartRect.X + ChartRect.Width + 5, ChartRect.Y + ChartSize.Height, 50, AeratorRect.Y - (ChartRect.Y + ChartSize.Height));
                GR.DrawString("Hour", HL, BB, (RectangleF)LegendR, DStringF);
            }
            catch (Exception Ex)
            {
                // Failures are drawn as text on the control instead of propagating out of paint.
                GR.DrawString("Draw vertical lines \r\n" + Ex.ToString(), LF, BB, 50, 100);
            }

            // Now draw data: 
            Point LegendLoc = new Point(DrawSize.Width - LegendWidth - 15, ChartRect.Y);
            GR.SmoothingMode = SmoothingMode.AntiAlias; // better looking pen
            int LastY = 0;
            try
            {
                int LineSum = 0;
                int LineCount = 0;
                Point LastPoint = new Point(0);
                Point ThisPoint;
                bool OffChart;
                bool StartOver = true;
                int CalAmps;
                // Runs once, or twice when UseBuoy2 is set. TestColors and CalColors need two
                // entries in that case.
                for (int Color = 0; Color < 1 + (UseBuoy2 == true ? 1 : 0); Color++)
                { // loop thru two buoy sets
                    TickPen = GetPen(TestColors[Color], LineCap.Round, PumpLineWidth);
                    VerticalLine = GetPen(PenOffChartColor, LineCap.Round, PumpLineWidth);
                    StartOver = true;
                    //same as aerators, using since this is a small function:
                    LastY = 0;
                    LineSum = LineCount = 0;
                    // The scan runs right to left, from the highest reading index down. Readings
                    // accumulate until A % ChartMod == 0, and then one averaged point is emitted
                    // for column A / ChartMod. With ChartMod 4, readings 7..4 are averaged and
                    // plotted at column 1.
                    for (int A = MaxHowMany - 1; A >= 0; A--) // From right to left
                    {
                        int LocalIndex = A + LocalTimeStart;
                        if (LocalLog.LogOrd[LocalIndex].QuarozaValid)
                        {
                            LineSum += LocalLog.LogOrd[LocalIndex].BT[Color].Amps;
                            LineCount += 1;
                        }
                        // apply Chart mod
                        if (A % ChartMod == 0)
                        {
                            int LocalA = A / ChartMod;
                            // Now the average (we are sampling 0.5 minute bins, the log is filed with 15 minutes bins)
                            if (LineCount > 0)
                            {
                                CalAmps = LineSum / LineCount;
                            }
                            else
                            {
                                CalAmps = 0;
                            }
                            // Reset average for next bin
                            LineCount = 0;
                            LineSum = 0;
                            if (StartOver)
                            { // Reset at the end of the y axis
                                LastPoint = new Point(0);
                                StartOver = false;
                            }


                            // Here, we break up the path if the data is not valid (May need to break up the Y pos too)
                            if (QuarozaDisplay)
                            {
                                // An invalid entry at the emitting index clears LastPoint, so no
                                // segment is drawn into this point. StartOver then clears
                                // LastPoint again on the next emission, so the segment leaving it
                                // is skipped as well. Only the validity of the emitting index
                                // counts here; the average uses every valid reading in the group.
                                if (!LocalLog.LogOrd[LocalIndex].QuarozaValid)
                                {
                                    LastPoint = new Point(0);
                                    StartOver = true;
                                }
                            }
                            else
                            {
                                if (!LocalLog.LogOrd[LocalIndex].NorvizoValid)
                                {
                                    LastPoint = new Point(0);
                                    StartOver = true;
                                }
                            }

                            // analog display limited to within chart area
                            if (CalAmps >= MaxPumpAmps || CalAmps >= PumpAmpTop * 10)
                            {
                                ThisPoint = new Point(HelperArray[LocalA].X, ChartRect.Top + 2);
                                OffChart = true;
                            }
                            else if (CalAmps <= 0 || CalAmps <= PumpAmpBottom * 10)
                            {
                                if (LastY > 0)
                                {
                                    ThisPoint = new Point(HelperArray[LocalA].X, YPumpPositions[Math.Min(LastY, MaxPumpAmps - 1)]);
                                }
                                else
                                {
                                    ThisPoint = new Point(HelperArray[LocalA].X, ChartRect.Bottom - 2);
                                }
                                OffChart = false;
                            }
                            else
                            {
                                ThisPoint = new Point(HelperArray[LocalA].X, YPumpPositions[CalAmps]);
                                OffChart = false;
                            }
                            // draw
                            if ((!LastPoint.IsEmpty) && LastY != 0)
                            {
                                if (OffChart)
                                    GR.DrawLine(VerticalLine, LastPoint, ThisPoint);
                                else
                                    GR.DrawLine(TickPen, LastPoint, ThisPoint);
                            }
                            LastPoint = ThisPoint;
                            LastY = CalAmps;
                        }
                    }
                    TickPen = GetPen(CalColors[Color], LineCap.Round, PumpLineWidth);
                    VerticalLine = GetPen(PenOffChartColor, LineCap.Round, PumpLineWidth);
                    StartOver = true;
                    //same as aerators, using since this is a small function:
                    LastY = 0;
                    LineSum = LineCount = 0;
                    for (int A = MaxHowMany - 1; A >= 0; A--) // From right to left
                    {
                        int LocalIndex = A + LocalTimeStart;
                        if (LocalLog.LogOrd[LocalIndex].QuarozaValid)
                        {
                            LineSum += LocalLog.LogOrd[LocalIndex].BC[Color].Amps;
                            LineCount += 1;
                        }
                        // apply Chart mod
                        if (A % ChartMod == 0)
                        {
                            int LocalA = A / ChartMod;
                            // Now the average (we are sampling 0.5 minute bins, the log is filed with 15 minutes bins)
                            if (LineCount > 0)
                            {
                                CalAmps = LineSum / LineCount;
                            }
                            else
                            {
                                CalAmps = 0;
                            }
                            // Reset average for next bin
                            LineCount = 0;
                            LineSum = 0;
                            if (StartOver)
                            { // Reset at the end of the y axis
                                LastPoint = new Point(0);
                                StartOver = false;
                            }


                            // Here, we break up the path if the data is not valid (May need to break up the Y pos too)
                            if (QuarozaDisplay)
                            {
                                if (!LocalLog.LogOrd[LocalIndex].QuarozaValid)
                                {
                                    LastPoint = new Point(0);
                                    StartOver = true;
                                }
                            }
                            else
                            {
                                if (!LocalLog.LogOrd[LocalIndex].NorvizoValid)
                                {
                                    LastPoint = new Point(0);
                                    StartOver = true;
                                }
                            }

                            // analog display limited to within chart area
                            if (CalAmps >= MaxPumpAmps || CalAmps >= PumpAmpTop * 10)
                            {
                                ThisPoint = new Point(HelperArray[LocalA].X, ChartRect.Top + 2);
                                OffChart = true;
                            }
                            else if (CalAmps <= 0 || CalAmps <= PumpAmpBottom * 10)
                            {
                                if (LastY > 0)
                                {
                                    ThisPoint = new Point(HelperArray[LocalA].X, YPumpPositions[Math.Min(LastY, MaxPumpAmps - 1)]);
                                }
                                else
                                {
                                    ThisPoint = new Point(HelperArray[LocalA].X, ChartRect.Bottom - 2);
                                }
                                OffChart = false;
                            }
                            else
                            {
                                ThisPoint = new Point(HelperArray[LocalA].X, YPumpPositions[CalAmps]);
                                OffChart = false;
                            }
                            // draw
                            if ((!LastPoint.IsEmpty) && LastY != 0)
                            {
                                if (OffChart)
                                    GR.DrawLine(VerticalLine, LastPoint, ThisPoint);
                                else
                                    GR.DrawLine(TickPen, LastPoint, ThisPoint);
                            }
                            LastPoint = ThisPoint;
                            LastY = CalAmps;
                        }
                    }
                }
                // Draw aerators: 
                int currentaer2 = 0;
                for (int AL = 0; AL < NumberAerators; AL++)
                {
                    while (!AerEnables[currentaer2])
                    {
                        currentaer2 += 1;
                    }
                    TickPen = GetPen(AeratorColors[currentaer2], LineCap.Round, AmpLineWidth);
                    VerticalLine = GetPen(PenOffChartColor, LineCap.Round, AmpLineWidth);
                    StartOver = true;
                    LastY = 0;
                    LineSum = LineCount = 0;
                    for (int A = MaxHowMany - 1; A >= 0; A--) // From right to left
                    {
                        int LocalIndex = A + LocalTimeStart;
                        // Only readings where the aerator is on and the entry is valid count
                        // toward the average, so off periods average to 0.
                        if (LocalLog.LogOrd[LocalIndex].Aerator[currentaer2].ON && LocalLog.LogOrd[LocalIndex].QuarozaValid)
                        {
                            LineSum += LocalLog.LogOrd[LocalIndex].Aerator[currentaer2].Amps;
                            LineCount += 1;
                        }
                        // apply Chart mod
                        if (A % ChartMod == 0)
                        {
                            int LocalA = A / ChartMod;
                            if (LocalA >= HelperArray.Length)
                                LocalA = HelperArray.Length - 1;
                            // Now the average (we are sampling 0.5 minute bins, the log is filed with 15 minutes bins)
                            if (LineCount > 0)
                            {
                                CalAmps = LineSum / LineCount;
                            }
                            else
                            {
                                CalAmps = 0;
                            }
                            // Reset average for next bin
                            LineCount = 0;
                            LineSum = 0;
                            if (StartOver)
                            { // Reset at the end of the y axis
                                LastPoint = new Point(0);
                                StartOver = false;
                            }


                            // Here, we break up the path if the data is not valid (May need to break up the Y pos too)
                            if (QuarozaDisplay)
                            {
                                if (!LocalLog.LogOrd[LocalIndex].QuarozaValid)
                                {
                                    LastPoint = new Point(0);
                                    StartOver = true;
                                }
                            }
                            else
                            {
                                if (!LocalLog.LogOrd[LocalIndex].NorvizoValid)
                                {
                                    LastPoint = new Point(0);
                                    StartOver = true;
                                }
                            }

                            // analog display limited to within chart area
                            if (CalAmps >= MaxAmps || CalAmps >= AmpTop * 10)
                            {
                                ThisPoint = new Point(HelperArray[LocalA].X, ChartRect.Top + 2);
                                OffChart = true;
                            }
                            else if (CalAmps <= 0 || CalAmps <= AmpBottom * 10)
                            {
                                if (LastY > 0)
                                {
                                    ThisPoint = new Point(HelperArray[LocalA].X, YPositions[Math.Min(LastY, MaxAmps - 1)]);
                                }
                                else
                                {
                                    ThisPoint = new Point(HelperArray[LocalA].X, ChartRect.Bottom - 2);
                                }
                                OffChart = false;
                            }
                            else
                            {
                                ThisPoint = new Point(HelperArray[LocalA].X, YPositions[CalAmps]);
                                OffChart = false;
                            }
                            // draw
                            if ((!LastPoint.IsEmpty) && LastY != 0)
                            {
                                if (OffChart)
                                    GR.DrawLine(VerticalLine, LastPoint, ThisPoint);
                                else
                                    GR.DrawLine(TickPen, LastPoint, ThisPoint);
                            }
                            LastPoint = ThisPoint;
                            LastY = CalAmps;
                        }
                    }
                    currentaer2 += 1;
                }

            }
            catch (Exception Ex)
            {
                GR.DrawString("Main chart exception:\r\n" + Ex.ToString(), LF, BB, 50, 50);
            }

            // Draw aeration events
            GR.SmoothingMode = SmoothingMode.Default;
            try
            {
                bool StartOver = true;
                bool Shading = false;
                bool ValidData = true;
                int ShadeEnd = 0;
                int ShadeStart = 0;
                int currentaer3 = 0;
                int AerCounter = 0;
                for (int AL = 0; AL < NumberAerators; AL++)
                {
                    while (!AerEnables[currentaer3])
                    {
                        currentaer3 += 1;
                    }
                    TickPen = GetPen(AeratorColors[currentaer3], LineCap.Flat, 1);
                    // A vertical gradient runs from the first color at the top to the second, so
                    // bars are lighter at the top.
                    Color AeratorShade = ChangeColor(AeratorColors[currentaer3], 1.05f);
                    Color AeratorShade2 = ChangeColor(AeratorColors[currentaer3], 1.2f);
                    StartOver = true;
                    Shading = false;
                    int AeratorON = 0;
                    int TestLength = 0;
                    for (int A = MaxHowMany - 1; A >= 0; A--) // From right to left
                    {
                        int LocalIndex = A + LocalTimeStart;
                        if (LocalLog.LogOrd[LocalIndex].Aerator[currentaer3].ON)
                            AeratorON += 1;
                        TestLength += 1;
                        // apply Chart mod
                        if (A % ChartMod == 0)
                        {
                            bool Test1 = false;
                            // Converts the on-count into tenths of the group. Integer division
                            // means "> 3" needs at least 4 tenths. With ChartMod 4, an aerator on
                            // in 2 of 4 readings gives 20/4 = 5 and is shaded; on in 1 of 4 gives
                            // 10/4 = 2 and is not. With ChartMod 1, any on reading gives 10.
                            AeratorON = AeratorON * 10 / TestLength; // find fraction of time ON
                            if (AeratorON > 3)
                            {
                                Test1 = true;
                            }
                            TestLength = 0;
                            AeratorON = 0;
                            int LocalA = A / ChartMod;
                            if (StartOver)
                            { // Reset at the end of the y axis
                                Shading = false;
                                StartOver = false;
                            }

                            // Validate log
                            if (QuarozaDisplay)
                            {
                                if (!LocalLog.LogOrd[LocalIndex].QuarozaValid)
                                {
                                    ValidData = false;
                                }
                                else
                                {
                                    ValidData = true;
                                }
                            }
                            else
                            {
                                if (!LocalLog.LogOrd[LocalIndex].NorvizoValid)
                                {
                                    ValidData = false;
                                }
                                else
                                {
                                    ValidData = true;
                                }
                            }
                            // A >= ChartMod excludes column 0, the left edge. A run that is still
                            // on when the scan reaches the left edge is therefore closed there and
                            // drawn. An invalid log entry also ends a run.
                            if (ValidData && Test1 && A >= ChartMod)
                            { // Aerator is ON
                                if (!Shading)
                                { // aerator has been on for awhile
                                    // Scanning right to left, the start column is the rightmost
                                    // column of the run.
                                    ShadeStart = LocalA;
                                    Shading = true;
                                }
                            }
                            else
                            {// Must look at 4 readings to find a sustained break 
                                if (Shading)
                                {
                                    ShadeEnd = LocalA;
                                    Rectangle M = new Rectangle(HelperArray[ShadeStart].X, AerYPositions[AerCounter] + AerOffset, HelperArray[ShadeEnd].X - HelperArray[ShadeStart].X, AerFill);
                                    using (Brush AeratorB = new LinearGradientBrush(M, AeratorShade2, AeratorShade, LinearGradientMode.Vertical))
                                    {
                                        GR.FillRectangle(AeratorB, M);
                                    }
                                    GR.DrawRectangle(TickPen, M);

                                    Shading = false;
                                }
                            }
                        }
                    }
                    currentaer3 += 1;
                    AerCounter += 1;
                }
            }
            catch (Exception Ex)
            {
                GR.DrawString("Aeration draw exception:\r\n" + Ex.ToString(), LF, BB, 50, AerYPositions[0]);
            }

            // Draw hover
            if (!ForPrint)
            {
                int HelperPos = 0;
                // find the size of the window: must be bigger for dual buoy deployments
                int LinesNeeded;
                if (UseBuoy2)
                {
                    // Date and time take 2 rows, then the buoy name, test, cal, and the "Aerator
                    // amps" header: 6 rows. A second buoy adds name, test and cal for 9. Each
                    // enabled aerator adds one row.
                    LinesNeeded = 9 + NumberAerators; // time and date are 3 lines of text
                }
                else
                {
                    LinesNeeded = 6 + NumberAerators; // time and date are 3 lines of text
                }
                // ToolTip point is relative to media, not window
                Point ToolLocation = LegendLoc;
                Size ToolRect = new Size(LegendWidth, LinesNeeded * 20);// each line is 20 pixels!
                Size HoverRect = new Size((int)(HelperSpacing + 1), (int)(DrawSize.Height * 0.9));
                int HoverY = (int)(DrawSize.Height * 0.05);// always the same location
                int MoveHelperRect = (int)(HelperSpacing / 2);
                // Hit rectangles are only rebuilt for screen draws, since printing passes other
                // bounds.
                MoveRectFind = new Rectangle[HelperArray.Length];
                for (int H = 0; H < HelperArray.Length; H++)
                {
                    // Create move points
                    MoveRectFind[H] = new Rectangle(HelperArray[H].X - MoveHelperRect, HoverY, HoverRect.Width, HoverRect.Height);
                }
                TickPen = GetPen(Color.Black, LineCap.Flat, 1);// Dark borders around everything
                Pen HoverLine = GetPen(TestColors[0], LineCap.Round, AmpLineWidth);
                Pen HoverLine2 = GetPen(CalColors[0], LineCap.Round, PumpLineWidth);
                for (int H = 0; H < HelperArray.Length; H++)
                {
                    // Use MoveTestRect as the hover trigger, and show a wide surface so the box doesn't always appear right next to mouse
                    HelperPos = HelperArray[H].Pos;
                    Rectangle MoveTestRect = new Rectangle(HelperArray[H].X - MoveHelperRect, HoverY, HoverRect.Width, HoverRect.Height);

                    // Outside the chart horizontally, no column can match, so the scan ends.
                    if (MouseLocation.X < ChartRect.Left || MouseLocation.X > ChartRect.Right)
                        break;
                    if (MoveTestRect.Contains(MouseLocation))
                    {

                        // Draw line
                        GR.DrawLine(TickPen, new Point(HelperArray[H].X, ChartRect.Top - 3), new Point(HelperArray[H].X, AeratorRect.Bottom + 3));
                        // Short 8 px caps at each end of the hover line.
                        GR.DrawLine(TickPen, new Point(HelperArray[H].X - 4, ChartRect.Top - 3), new Point(HelperArray[H].X + 4, ChartRect.Top - 3));
                        GR.DrawLine(TickPen, new Point(HelperArray[H].X - 4, AeratorRect.Bottom + 3), new Point(HelperArray[H].X + 4, AeratorRect.Bottom + 3));
                        // Draw hover transparent background
                        Rectangle ToolTipR = new Rectangle(ToolLocation, ToolRect);// Tooltips are a fixed width...font is also a constant size.
                        GraphicsPath GR_Path = RoundRect.Create(ToolTipR, 5); // with arc of radius 5
                        Brush ToolTipB = new LinearGradientBrush(ToolTipR, Color.FromArgb(190, 190, 190), Color.FromArgb(215, 215, 215), LinearGradientMode.Vertical);// Gradient for box
                        GR.SmoothingMode = SmoothingMode.AntiAlias; // better looking pen
                        GR.FillPath(ToolTipB, GR_Path);
                        GR.DrawPath(TickPen, GR_Path);
                        GR.SmoothingMode = SmoothingMode.Default;
                        // Write text: indented sum/date at start:
                        Rectangle ToolHoverRect = new Rectangle(ToolLocation.X + 5, ToolLocation.Y, ToolRect.Width - 5, 2 * 20);// hover data is two lines (date is 2 lines)
                        Rectangle ToolAerHoverRect = new Rectangle(ToolLocation.X + 5, ToolLocation.Y + 40, ToolRect.Width - 5, 1 * 20);// The amounts are at one lines
                        // 70 is the center of the fourth 20 px row. Text rectangles start at BarY
                        // - 10 with height 20, so text centers on its color bar.
                        int BarY = 70;
                        try
                        {
                            // The "t" pattern gives the current culture's short time.
                            GR.DrawString(LocalLog.LogOrd[HelperPos].TimeDate.ToString("ddd") + " " + LocalLog.LogOrd[HelperPos].TimeDate.ToString("M/dd") + "\r\n" + LocalLog.LogOrd[HelperPos].TimeDate.ToString("t"), LI, BB, (RectangleF)ToolHoverRect, DStringF);// Month/day hour:min
                            GR.DrawString(Buoy1, LI, BB, (RectangleF)ToolAerHoverRect, LeftF);
                            GR.SmoothingMode = SmoothingMode.AntiAlias; // better looking pen
                            GR.DrawLine(HoverLine, new Point(ToolLocation.X + 5, ToolLocation.Y + BarY), new Point(ToolLocation.X + 20, ToolLocation.Y + BarY));
                            GR.SmoothingMode = SmoothingMode.Default;
                            ToolAerHoverRect = new Rectangle(ToolLocation.X + 25, ToolLocation.Y + BarY - 10, ToolRect.Width - 30, 20);
                            // The stored value is scaled by 0.01. With "#.00", values under 1 show
                            // no leading zero, for example 45 becomes ".45".
                            GR.DrawString((LocalLog.LogOrd[HelperPos].BT[0].Amps * 0.01F).ToString("#.00") + " test", HL, BB, (RectangleF)ToolAerHoverRect, LeftF);
                            BarY += 20;

                            GR.SmoothingMode = SmoothingMode.AntiAlias; // better looking pen
                            GR.DrawLine(HoverLine2, new Point(ToolLocation.X + 5, ToolLocation.Y + BarY), new Point(ToolLocation.X + 20, ToolLocation.Y + BarY));
                            GR.SmoothingMode = SmoothingMode.Default;
                            ToolAerHoverRect = new Rectangle(ToolLocation.X + 25, ToolLocation.Y + BarY - 10, ToolRect.Width - 30, 20);
                            GR.DrawString((LocalLog.LogOrd[HelperPos].BC[0].Amps * 0.01F).ToString("#.00") + " cal", HL, BB, (RectangleF)ToolAerHoverRect, LeftF);
                            // Buoy 2 if appropriate
                            if (UseBuoy2)
                            {
                                BarY += 20;
                                ToolAerHoverRect = new Rectangle(ToolLocation.X + 5, ToolLocation.Y + BarY - 10, ToolRect.Width - 5, 20);
                                GR.DrawString(Buoy2, LI, BB, (RectangleF)ToolAerHoverRect, LeftF);
                                BarY += 20;

                                GR.SmoothingMode = SmoothingMode.AntiAlias; // better looking pen
                                using (Pen BuoyTestHover = GetPen(TestColors[1], LineCap.Round, PumpLineWidth))
                                {
                                    GR.DrawLine(BuoyTestHover, new Point(ToolLocation.X + 5, ToolLocation.Y + BarY), new Point(ToolLocation.X + 20, ToolLocation.Y + BarY));
                                }
                                GR.SmoothingMode = SmoothingMode.Default;
                                ToolAerHoverRect = new Rectangle(ToolLocation.X + 25, ToolLocation.Y + BarY - 10, ToolRect.Width - 30, 20);
                                GR.DrawString((LocalLog.LogOrd[HelperPos].BT[1].Amps * 0.01F).ToString("#.00") + " test", HL, BB, (RectangleF)ToolAerHoverRect, LeftF);

                                GR.SmoothingMode = SmoothingMode.AntiAlias; // better looking pen
                                BarY += 20;
                                using (Pen BuoyCalHover = GetPen(CalColors[1], LineCap.Round, PumpLineWidth))
                                {
                                    GR.DrawLine(BuoyCalHover, new Point(ToolLocation.X + 5, ToolLocation.Y + BarY), new Point(ToolLocation.X + 20, ToolLocation.Y + BarY));
                                }
                                ToolAerHoverRect = new Rectangle(ToolLocation.X + 25, ToolLocation.Y + BarY - 10, ToolRect.Width - 30, 20);
                                GR.SmoothingMode = SmoothingMode.Default;
                                ToolAerHoverRect = new Rectangle(ToolLocation.X + 25, ToolLocation.Y + BarY - 10, ToolRect.Width - 30, 20);
                                GR.DrawString((LocalLog.LogOrd[HelperPos].BC[1].Amps * 0.01F).ToString("#.00") + " cal", HL, BB, (RectangleF)ToolAerHoverRect, LeftF);
                            }
                            // Aerator labels
                            BarY += 20;
                            ToolAerHoverRect = new Rectangle(ToolLocation.X + 5, ToolLocation.Y + BarY - 10, ToolRect.Width - 5, 20);
                            GR.DrawString("Aerator amps", LI, BB, (RectangleF)ToolAerHoverRect, LeftF);

                            int currentaer4 = 0;
                            for (int AL = 0; AL < NumberAerators; AL++)
                            {
                                while (!AerEnables[currentaer4])
                                {
                                    currentaer4 += 1;
                                }
                                BarY += 20;
                                ToolAerHoverRect = new Rectangle(ToolLocation.X + 25, ToolLocation.Y + BarY - 10, ToolRect.Width - 30, 20);
                                // Color Squares
                                GR.SmoothingMode = SmoothingMode.AntiAlias; // better looking pen
                                using (Pen AeratorColorSquares = GetPen(AeratorColors[currentaer4], LineCap.Round, PumpLineWidth))
                                {
                                    GR.DrawLine(AeratorColorSquares, new Point(ToolLocation.X + 5, ToolLocation.Y + BarY), new Point(ToolLocation.X + 20, ToolLocation.Y + BarY));
                                }
                                // Aerator amps are shown in tenths, matching the tenth-amp axis
                                // above.
                                GR.DrawString((LocalLog.LogOrd[HelperPos].Aerator[currentaer4].Amps * 0.1F).ToString("#.0"), HL, BB, (RectangleF)ToolAerHoverRect, LeftF);
                                GR.SmoothingMode = SmoothingMode.Default;
                                currentaer4 += 1;
                            }
                        }
                        catch (Exception Ex)
                        {
                            GR.DrawString("Hover info:\r\n" + Ex.ToString(), LF, BB, 50, 150);
                            // If drawing this column's readout throws, the next column whose
                            // rectangle also holds the mouse is tried.
                            continue;
                        }
                        // Only one readout is drawn per paint.
                        break;
                    }
                }
            }

            // Cleanup
            BackB.Dispose();
            TickPen.Dispose();
            VerticalLine.Dispose();
            DayVerticalLine.Dispose();
            BB.Dispose();
            LF.Dispose();
            LI.Dispose();
            HI.Dispose();
            HL.Dispose();

        }

        /// <summary>
        /// Returns a new Pen on each call, with the same cap at both ends. The caller owns it.
        /// </summary>
        private static Pen GetPen(Color PenColor, LineCap CapType, int Width)
        {
            // color, cap, width
            Pen P_old = new Pen(PenColor, Width);
            {
                P_old.EndCap = CapType;
                P_old.StartCap = CapType;
            }
            return P_old;
        }

        /// <summary>
        /// Scales each channel by V and caps it at 255. The result is opaque whatever the input
        /// alpha was. For example, (0,175,0) at 1.2 gives (0,210,0).
        /// </summary>
        private static Color ChangeColor(Color C, float V)
        {
            // For shading and highlighting
            int R = (int)(C.R * V);
            int G = (int)(C.G * V);
            int B = (int)(C.B * V);
            if (R > 255)
                R = 255;
            if (G > 255)
                G = 255;
            if (B > 255)
                B = 255;

            return Color.FromArgb(R, G, B);
        }
        #endregion

        
    }
}
