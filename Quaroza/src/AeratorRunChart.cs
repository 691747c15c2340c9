/*
 * Draws a 64-point amperage history chart for one aerator as a WinForms user control, with a
 * current-run trace and an error-run trace over a banded amp scale, a legend and an on-screen
 * hover readout. Mouse moves and resizes only store state and call Invalidate, and OnPaint hands
 * the client rectangle to DrawChart. DrawChart can also be called directly with another Graphics
 * and ForPrint true, which uses a white hatch and skips the hover readout. DrawChart first builds
 * two pixel lookup tables, VertMins (x per sample index) and HorzMins (y per raw amp value), and
 * every later drawing step reads from them. Log values are raw tenths: axis labels divide by 10
 * and the hover readout multiplies by 0.1.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;

using Quaroza;
using ZALNENO;

namespace Quaroza
{
    public partial class AeratorRunChart : UserControl
    {		
        private const int MinMoveVelocity = 70;
		private const int MinMoveSpacing = 1;
		private const int MinPixelSpacing = 6;
		/// <summary>
		/// Used in the hover readout as the divisor that splits a minute offset into its hour part,
		/// so changing it changes that label.
		/// </summary>
		private const int MinHorizontalPixelSpacing = 60;
        /// <summary>
        /// Pixel width of the legend column on the right; DrawChart also subtracts it from the
        /// chart width, along with a 30 px margin.
        /// </summary>
        private const int LegendWidth = 110;

        public int AeratorID { get; set; }

        /// <summary>
        /// Last mouse position in client coordinates. The (0,0) it is reset to lies left of the
        /// chart, which starts 30 px in, so the hover loop breaks at once and draws no readout.
        /// </summary>
        private Point MouseLocation = new Point(0, 0);

        /// <summary>
        /// Both logs are read by DrawChart through Amps(i) for i from 0 to 63. The error log also
        /// supplies the legend's time text through TimeValid and ReadTime.
        /// </summary>
        public AerRunLog LocalCurrentLog = new AerRunLog();
        public AerRunLog LocalErrorLog = new AerRunLog();
        /// <summary>
        /// True only while OnPaint runs. Mouse moves skip Invalidate while it is set, and a resize
        /// pumps messages until it clears.
        /// </summary>
        private bool IsDrawing;

        /// <summary>
        /// One hit rectangle per sample column, rebuilt on every screen draw. The hover loop tests
        /// MouseLocation against these rectangles.
        /// </summary>
        Rectangle[] MoveRectFind;

        /// <summary>
        /// Length of the HorzMins lookup, in raw units. Any value at or above it is pinned to the
        /// chart's top edge and drawn with the off-chart pen.
        /// </summary>
        const int MaxAmps = 750;        

        /// <summary>
        /// Bounds of the visible scale in raw log units. Values at or beyond either bound are
        /// pinned to that edge and drawn as off-chart.
        /// </summary>
        public int AmpsBottom {get;set;}
        public int AmpsTop { get; set; }
        /// <summary>
        /// Span used to scale pixels per raw unit. It returns 1 when AmpsTop is not above
        /// AmpsBottom, so the divisions in DrawChart never divide by zero: 600 and 100 give 500,
        /// while 300 and 300 give 1.
        /// </summary>
        private int AmpsRange
        {
            get
            {
                if (AmpsTop > AmpsBottom)
                {
                    return AmpsTop - AmpsBottom;
                }
                else
                {
                    return 1;
                }
            }
        }

        private float TimeStartFloat { get; set; }

        /// <summary>
        /// In VertMins, X holds a horizontal pixel position and Pos holds the sample index. In
        /// HorzMins, X holds a vertical y position for an amp value.
        /// </summary>
        private struct VertHelper
        {                        
            public int X;
            public int Pos;
            
        }


        /// <summary>
        /// Pen width for both traces and for the legend and hover sample lines.
        /// </summary>
        int TMLW = 2;        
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

        Color BGC = Color.FromArgb(150, 150, 150);
        public Color BackGroundColor
        {
            get
            {
                return BGC;
            }
            set
            {
                BGC = value;
            }
        }

        Color C1C = Color.Black;
        public Color CurrentRunColor
        {
            get
            {
                return C1C;
            }
            set
            {
                C1C = value;
            }
        }

        Color C2C = Color.FromArgb(200, 76, 27);
        public Color ErrorRunColor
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
        /// Colour of any trace segment whose end point was pinned to the top or bottom edge.
        /// </summary>
        Color POC = Color.Red;
        public Color PenOffChartColor
        {
            get
            {
                return POC;
            }
            set
            {
                POC = value;
            }
        }

        /// <summary>
        /// Colour of alternate scale bands and of the legend fill on screen; DrawChart swaps it for
        /// white when ForPrint is true.
        /// </summary>
        Color DKH = Color.FromArgb(215, 215, 215);
        public Color DarkHatch
        {
            get
            {
                return DKH;
            }
            set
            {
                DKH = value;
            }
        }

        /// <summary>
        /// Colour of the other scale bands and of the strip left above the last band.
        /// </summary>
        Color LTH = Color.FromArgb(230, 230, 230);
        public Color LightHatch
        {
            get
            {
                return LTH;
            }
            set
            {
                LTH = value;
            }
        }

        Color TKC = Color.FromArgb(113, 113, 113);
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

        Color VRTC = Color.FromArgb(190, 190, 190);
        public Color VerticalLineColor
        {
            get
            {
                return VRTC;
            }
            set
            {
                VRTC = value;
            }
        }


        /// <summary>
        /// Double buffering keeps the chart from flickering, since every mouse move repaints the
        /// whole chart.
        /// </summary>
        public AeratorRunChart()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.MouseMove += Chart_MouseMove;
            this.SizeChanged += Chart_SizeChanged;
        }

        /// <summary>
        /// Clears the hover position so no column is highlighted at stale coordinates after the
        /// layout changes. It then waits out any paint in progress before asking for a full redraw.
        /// </summary>
        private void Chart_SizeChanged(Object sender, EventArgs e)
        {
            MouseLocation = new Point(0, 0);
            while (IsDrawing)
            {
                Application.DoEvents();
            }
            this.Invalidate();
        }

        /// <summary>
        /// Only stores the position and requests a repaint; the highlighted column itself is worked
        /// out inside DrawChart from MouseLocation.
        /// </summary>
        private void Chart_MouseMove(Object sender, MouseEventArgs e)
        {
            MouseLocation = e.Location;
            Application.DoEvents();
            if (!IsDrawing)
            {
                this.Invalidate();
            }            
        }

        /// <summary>
        /// The try/finally clears IsDrawing even if drawing throws; otherwise the wait loop in
        /// Chart_SizeChanged would never end.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            IsDrawing = true;
            try
            {
                base.OnPaint(pe);

                Graphics GR = pe.Graphics;           

                DrawChart(GR, BackGroundColor, this.ClientRectangle, false);           
            }
            finally
            {
                IsDrawing = false;
            }
        }

        /// <summary>
        /// Steps run in order: background, chart frame, lookup tables, scale bands with labels,
        /// sample ticks, legend, error trace, current trace, then the hover readout on screen only.
        /// Later steps read VertMins and HorzMins, so the tables must be built first. Most steps
        /// catch exceptions and write the exception text onto the chart instead of throwing.
        /// </summary>
        public void DrawChart(Graphics GR, Color Back, Rectangle DrawSize, bool ForPrint)
        {
            // Number of samples plotted per log; index 0 sits at the chart's right edge and index
            // 63 at its left.
            int MaxMinutes = 64;

            Color Hatch;
            if (ForPrint)
                Hatch = Color.White;
            else
                Hatch = DarkHatch;

            SolidBrush BG = new SolidBrush(Back);
            Pen BlackPen = new Pen(Color.Black);
            Pen TickPen = new Pen(Color.Black);
            Pen VertPen = new Pen(Color.Black);
            Brush BlackBrush = new SolidBrush(Color.Black);
            Font SmallTextFont = new Font("Tahoma", 6);
            Font NormalTextFont = new Font("Tahoma", 9);
            Font InfoFont = new Font("Tahoma", 9);
            Font LargeFont = new Font("Tahoma", 11);
            StringFormat AmpAxisFormat = new StringFormat();
            AmpAxisFormat.Alignment = StringAlignment.Center;
            AmpAxisFormat.LineAlignment = StringAlignment.Center;
            StringFormat HorzFormat = new StringFormat();
            HorzFormat.Alignment = StringAlignment.Near;
            HorzFormat.LineAlignment = StringAlignment.Center;
            StringFormat InfoFormat = new StringFormat();
            InfoFormat.Alignment = StringAlignment.Far;
            InfoFormat.LineAlignment = StringAlignment.Center;
            GR.FillRectangle(BG, 0, 0, DrawSize.Width + DrawSize.X, DrawSize.Height + DrawSize.Height);
    
            // The chart sits 30 px in from the left and 20 px down from the top. For an 800x400
            // area at (0,0), ChartTopLeft is (30,20) and ChartSize is 800-110-30-30 = 630 wide by
            // 360 high.
            Point ChartTopLeft = new Point(DrawSize.X + 30, DrawSize.Y + 20);
            TickPen = GetPen(TickMarkColor, LineCap.Flat, 1);
            Size ChartSize = new Size(DrawSize.Width - LegendWidth - 30 - ChartTopLeft.X, DrawSize.Height - 40);
            Rectangle ChartRec = new Rectangle(ChartTopLeft, ChartSize);
            using (var fill = new SolidBrush(Color.FromArgb(215, 215, 215))) GR.FillRectangle(fill, ChartRec);
            GR.DrawRectangle(TickPen, ChartRec);
            
            float FPS;
            FPS = (float)(ChartSize.Height - 2) / (float)AmpsRange;

            float MinPixPerSpacing;
            // Band size is picked from how many raw units fit per roughly 6 px. With height 360
            // and AmpsRange 500: 358/59 ≈ 6.07, so 500/6.07 ≈ 82.4, plus 1 gives 83, which is
            // under 100, so SVal is 50 (5 amps per band).
            MinPixPerSpacing = (float)(ChartSize.Height - 2) / (59);

            int StepVal;
            StepVal = (int)((float)(AmpsRange / MinPixPerSpacing) + 1);

            int SVal;
            if (StepVal < 100)
            {
                SVal = 50;
            }
            else if (StepVal < 250)
            {
                SVal = 100;
            }
            else if (StepVal < 400)
            {
                SVal = 200;
            }
            else
            {
                SVal = 500;
            }


            float MinMove = (float)(ChartSize.Width - 2) / (MaxMinutes - 1);   

            int MDis;
            MDis = (int)(ChartSize.Width - 2) / 5;
          

            // BasePixel is the y of the chart's bottom edge. pps is pixels per raw unit; in the
            // example, 358/500 ≈ 0.716.
            int BasePixel = ChartTopLeft.Y + ChartSize.Height;
            float pps = (float)(ChartSize.Height - 2) / (AmpsRange);

            int PixPerViScale;

            PixPerViScale = (ChartSize.Height - 2) / AmpsRange;

            // Horizontal pixel positions
            VertHelper[] VertMins;

            // Horizontal spacing between samples; 628/63 ≈ 9.97 px in the example.
            float PPM = (float)(ChartSize.Width - 2) / 63;
            int RPP = ChartRec.Right - 1;
            
            VertMins = new VertHelper[MaxMinutes];

            // Positions run leftward from the right edge: with Right-1 = 659, index 0 is at 659
            // and index 1 at 649. Index 63 is set to the left edge +1 directly, so rounding cannot
            // move it outside the frame.
            for (int x = 0; x < 63; x++)
            {
                VertMins[x].X = (int)(RPP - (PPM * x));
            }
            VertMins[63].X = ChartRec.X + 1;

            // Amps pixel positions
            VertHelper[] HorzMins;

            HorzMins = new VertHelper[MaxAmps];
            
            // Y for every raw value from 0 to 749 is BasePixel - pps*(i - AmpsBottom), clamped
            // inside the chart. With AmpsBottom 100, value 350 gives 380 - 0.716*250 ≈ 201; values
            // below AmpsBottom clamp to the bottom row, 379.
            for (int i = 0; i < MaxAmps; i++)
            {
                HorzMins[i].X = (int)(BasePixel - (pps * (i- AmpsBottom)));
                if (HorzMins[i].X < ChartTopLeft.Y)
                {
                    HorzMins[i].X = ChartTopLeft.Y;
                }
                if (HorzMins[i].X> (ChartTopLeft.Y + ChartSize.Height - 1))
                {
                     HorzMins[i].X = (ChartTopLeft.Y + ChartSize.Height - 1);
                }
            }

            // Minimum marks left text
            try
            {

                TickPen = GetPen(TickMarkColor, LineCap.Flat, 1);

                RectangleF RetF;
                // A 30x40 label box left of the chart, centred on the tick's y. InfoFormat
                // right-aligns the text against the axis.
                RetF = new RectangleF(ChartTopLeft.X - 35, HorzMins[0].X - 20, 30, 40);


                GR.DrawString((this.AmpsBottom / 10).ToString(), NormalTextFont, BlackBrush, RetF, InfoFormat);
                GR.DrawLine(TickPen, ChartTopLeft.X - 1, HorzMins[0].X, ChartTopLeft.X - 5, HorzMins[0].X);
                // Each band is pps*SVal pixels tall and starts at its value's y, extending
                // downward over the SVal units below it.
                Size TSize = new Size(ChartSize.Width - 2, (int)(pps * SVal * 1));
                bool TPFlag = false;
                int TPY = 0;
                
                // Every multiple of SVal below AmpsTop starts a band. Even multiples of SVal get
                // LightHatch, odd multiples get Hatch; with SVal 50, value 50 is Hatch, 100
                // LightHatch, 150 Hatch. Bands that would spill past the bottom are shortened.
                for (int i = 1; i < this.AmpsTop && i < MaxAmps; i++)
                {

                    if ((i % (SVal * 2)) == 0)
                    {
                        Rectangle MinutesRec = new Rectangle(new Point(ChartTopLeft.X + 1, HorzMins[i].X), TSize);
                        if (MinutesRec.Bottom > ChartRec.Bottom - 1)
                            MinutesRec.Height = ChartRec.Height - (MinutesRec.Top - ChartRec.Top) - 1;
                     
                        using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, MinutesRec);
                        TPFlag = false;

                        RetF.Y = HorzMins[i].X - 20;
                        GR.DrawString((i / 10).ToString(), NormalTextFont, BlackBrush, RetF, InfoFormat);
                        GR.DrawLine(TickPen, ChartTopLeft.X - 1, HorzMins[i].X, ChartTopLeft.X - 5, HorzMins[i].X);
                    }
                    else if ((i % (SVal * 2)) == (SVal * 1))
                    {
                        Rectangle MinutesRec = new Rectangle(new Point(ChartTopLeft.X + 1, HorzMins[i].X), TSize);
                        if (MinutesRec.Bottom > ChartRec.Bottom - 1)
                            MinutesRec.Height = ChartRec.Height - (MinutesRec.Top - ChartRec.Top) - 1;
                        using (var fill = new SolidBrush(Hatch)) GR.FillRectangle(fill, MinutesRec);

                        // Records that the most recent band was a Hatch band, and where its top
                        // is, for the fill after the loop.
                        TPFlag = true;
                        TPY = MinutesRec.Y;
                        
                        RetF.Y = HorzMins[i].X - 20;
                        GR.DrawString((i / 10).ToString(), NormalTextFont, BlackBrush, RetF, InfoFormat);
                        GR.DrawLine(TickPen, ChartTopLeft.X - 1, HorzMins[i].X, ChartTopLeft.X - 5, HorzMins[i].X);
                    }

                }

                // If the topmost band drawn was Hatch, the gap from the chart top down to it is
                // filled LightHatch, so the alternation continues up to the frame.
                if (TPFlag)
                {
                    Rectangle Last = new Rectangle(new Point(ChartTopLeft.X + 1, ChartTopLeft.Y + 1), new Size(ChartRec.Width - 2, (TPY - ChartRec.Y - 1)));
                    using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, Last);
                                        
                }
            }
            catch (Exception E)
            {
                // The exception text is drawn on the chart so painting carries on with the other
                // steps.
                GR.DrawString("Hatch exception - \r\n" + E.ToString(), SmallTextFont, BlackBrush, 50, 50);
            }


            // Vertical lines
            try
            {
                TickPen = GetPen(TickMarkColor, LineCap.Flat, 1);
                VertPen = GetPen(VerticalLineColor, LineCap.Flat, 1);
                // Draws a 2 px tick below the chart's bottom edge at every sample x, and stores
                // each index in Pos.
                for (int i = 0; i < MaxMinutes; i++)
                {

                    VertMins[i].Pos = i;
                   
                    GR.DrawLine(TickPen, VertMins[i].X, ChartTopLeft.Y + ChartSize.Height + 1, VertMins[i].X, ChartTopLeft.Y + ChartSize.Height + 3);
                }
            }
            catch (Exception E)
            {
                GR.DrawString("Draw vertical lines \r\n" + E.ToString(), SmallTextFont, BlackBrush, 50, 100);
            }

            // Legend box
            BlackPen = GetPen(Color.Black, LineCap.Round, 1);

            // The legend has four 20 px rows, top-aligned with the chart. Rows one and two show
            // sample lines in the two run colours; rows three and four share one box holding the
            // error log time or "No error log".
            int Items = 4;
            
            Point LegendLoc = new Point(DrawSize.Width - LegendWidth - 15, ChartRec.Y);
            Size LegendSize = new Size(LegendWidth, Items * 20);

            GraphicsPath LegendPath = RoundRect.Create(new Rectangle(LegendLoc,LegendSize),5);

            GR.SmoothingMode = SmoothingMode.AntiAlias;
            using (var fill = new SolidBrush(Hatch)) GR.FillPath(fill, LegendPath);
            GR.DrawPath(BlackPen, LegendPath);
            GR.SmoothingMode = SmoothingMode.Default;

            Rectangle TextBoxRangeRec = new Rectangle(LegendLoc.X + 25, LegendLoc.Y, LegendSize.Width - 35, 20);
            Rectangle TextBoxErrRec = new Rectangle(LegendLoc.X + 25, LegendLoc.Y + 20, LegendSize.Width - 35, 20);
            Rectangle TextBoxTimeRec = new Rectangle(LegendLoc.X + 25, LegendLoc.Y + 40, LegendSize.Width - 35, 40);

            // Pens for legend box
            BlackPen = GetPen(CurrentRunColor, LineCap.Round, TempLineWidth);
            VertPen = GetPen(ErrorRunColor, LineCap.Round, TempLineWidth);

            // Legend items
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            GR.DrawLine(BlackPen, LegendLoc.X + 5, LegendLoc.Y + 10, LegendLoc.X + 20, LegendLoc.Y + 10);
            GR.DrawLine(VertPen, LegendLoc.X + 5, LegendLoc.Y + 30, LegendLoc.X + 20, LegendLoc.Y + 30);
            GR.SmoothingMode = SmoothingMode.Default;
            GR.DrawString("Last 5 min", NormalTextFont, BlackBrush, TextBoxRangeRec, HorzFormat);
            GR.DrawString("Last error", NormalTextFont, BlackBrush, TextBoxErrRec, HorzFormat);

            if (LocalErrorLog.TimeValid())
                GR.DrawString(LocalErrorLog.ReadTime().ToString(), NormalTextFont, BlackBrush, TextBoxTimeRec, HorzFormat);
            else
                GR.DrawString("No error log", NormalTextFont, BlackBrush, TextBoxTimeRec, HorzFormat);


            GR.SmoothingMode = SmoothingMode.AntiAlias;
            // Plot error log
            try
            {
                // For each sample, x comes from VertMins[i] and y from HorzMins when the value
                // lies strictly between AmpsBottom and AmpsTop, is above 0 and is below MaxAmps.
                // Any other value is pinned 2 px inside the top or bottom edge and flagged
                // off-chart.
                Point OldV = new Point(0);
                Point V1;
                bool OffChart;
                bool FirstPoint = true;
                VertPen = GetPen (ErrorRunColor, LineCap.Round, TempLineWidth);
                Pen LineOut;
                LineOut = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);
                FirstPoint = true;
                int Bit;
                for (int i = 0; i < MaxMinutes; i++)
                {
                    Bit = LocalErrorLog.Amps(i);

                    if (FirstPoint)
                    {
                        OldV = new Point(0);
                        FirstPoint = false;
                    }
                    // With AmpsTop 600, a value of 650 lands at Top+2, and the segment into it
                    // uses the off-chart pen.
                    if (Bit >= MaxAmps || Bit >= AmpsTop)
                    {
                        // Bit greater than maximum allowed on chart
                        V1 = new Point(VertMins[i].X, ChartRec.Top + 2);
                        OffChart = true;
                    }
                    else if (Bit <= 0 || Bit <= AmpsBottom)
                    {
                        // Bit smaller than lowest allowed on chart
                        V1 = new Point(VertMins[i].X, ChartRec.Bottom - 2);
                        OffChart = true;
                    }
                    else
                    {
                        V1 = new Point(VertMins[i].X, HorzMins[Bit].X);
                        OffChart = false;
                    }
                    // An empty OldV means there is no previous point yet, so the first sample only
                    // sets the start and draws nothing.
                    if (!OldV.IsEmpty)
                    {
                        if (OffChart)
                            GR.DrawLine(LineOut, OldV, V1);
                        else
                            GR.DrawLine(VertPen, OldV, V1);
                    }
                    OldV = V1;
                    LocalErrorLog.Valid(i);
                }

                // The current trace follows the same rules as the error trace. It is drawn second,
                // so it lies on top wherever the two overlap.
                BlackPen = GetPen(CurrentRunColor, LineCap.Round, TempLineWidth);
                LineOut = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);
                FirstPoint = true;
                for (int i = 0; i < MaxMinutes; i++)
                {
                    Bit = LocalCurrentLog.Amps(i);

                    if (FirstPoint)
                    {
                        OldV = new Point(0);
                        FirstPoint = false;
                    }
                    if (Bit >= MaxAmps || Bit >= AmpsTop)
                    {
                        // Bit greater than maximum allowed on chart
                        V1 = new Point(VertMins[i].X, ChartRec.Top + 2);
                        OffChart = true;
                    }
                    else if (Bit <= 0 || Bit <= AmpsBottom)
                    {
                        // Bit smaller than lowest allowed on chart
                        V1 = new Point(VertMins[i].X, ChartRec.Bottom - 2);
                        OffChart = true;
                    }
                    else
                    {
                        V1 = new Point(VertMins[i].X, HorzMins[Bit].X);
                        OffChart = false;
                    }
                    if (!OldV.IsEmpty)
                    {
                        if (OffChart)
                            GR.DrawLine(LineOut, OldV, V1);
                        else
                            GR.DrawLine(BlackPen, OldV, V1);
                    }
                    OldV = V1;
                    LocalCurrentLog.Valid(i);
                }
            }
            catch (Exception E)
            {
                GR.DrawString("Main chart exception:\r\n" + E.ToString(), SmallTextFont, BlackBrush, 50, 50);
            }           

            GR.SmoothingMode = SmoothingMode.Default;
 
            // The hover readout is drawn on screen only; printing leaves MoveRectFind as it was.
            if (!ForPrint)
            {
                int TDX;
                int TFX;
       
                TDX = 0; 
                TFX = 3;
        
                Point HighLightLoc = new Point(LegendLoc.X, LegendLoc.Y + LegendSize.Height + 15);
                Size HILSize = new Size(LegendSize.Width, TFX * 20);
                // Each hit box is PPM+1 wide and 90% of the control's height, starting 5% down.
                // CSize centres it on the column: with PPM ≈ 9.97, CSize is 4, so the column at x
                // 649 is hit from 645 to 655.
                Size TXSize = new Size((int)(PPM + 1), (int)(this.Height * 0.9));
                int TY2 = (int)((float)this.Height * 0.05);

                int CSize;
                CSize = (int)(PPM / 2);

                MoveRectFind = new Rectangle[VertMins.Length];
                for (int i = (63); i >= 0; --i)
                {
                    
                    MoveRectFind[i] = new Rectangle(VertMins[i].X - CSize, TY2, TXSize.Width, TXSize.Height);
                }

                BlackPen = GetPen(Color.Black, LineCap.Flat, 1);
                Pen CurrPen;
                Pen ErrPen;

                CurrPen = GetPen(CurrentRunColor, LineCap.Round, TempLineWidth);
                ErrPen = GetPen(ErrorRunColor, LineCap.Round, TempLineWidth);

                // If the mouse is outside the chart horizontally, the loop stops at once.
                // Otherwise the first column whose box holds the mouse gets a marker line with end
                // caps and a rounded box below the legend. After that the loop breaks, so at most
                // one column is highlighted unless drawing the text throws.
                for (int i = 0; i < VertMins.Length; i++)
                {
                    TDX = i;
                    Rectangle TextSize;
                    TextSize = new Rectangle(VertMins[i].X - CSize, TY2, TXSize.Width, TXSize.Height);
                    if ((MouseLocation.X < ChartRec.Left) || (MouseLocation.X > ChartRec.Right))
                    {
                        break;
                    }
                    if (MoveRectFind[i].Contains(MouseLocation))
                    {

                        GR.DrawLine(BlackPen, new Point(VertMins[i].X, ChartRec.Top - 3), new Point(VertMins[i].X, ChartRec.Bottom + 3));
                        GR.DrawLine(BlackPen, new Point(VertMins[i].X - 4, ChartRec.Top - 3), new Point(VertMins[i].X + 4, ChartRec.Top - 3));
                        GR.DrawLine(BlackPen, new Point(VertMins[i].X - 4, ChartRec.Bottom + 3), new Point(VertMins[i].X + 4, ChartRec.Bottom + 3));
                        Rectangle RetRec = new Rectangle(HighLightLoc, HILSize);
                        GraphicsPath MP = RoundRect.Create(RetRec, 5);

                        Brush SL1 = new LinearGradientBrush(RetRec, Color.FromArgb(190, 190, 190), Color.FromArgb(215, 215, 215), LinearGradientMode.Vertical);

                        GR.SmoothingMode = SmoothingMode.AntiAlias;
                        GR.FillPath(SL1, MP);
                        GR.DrawPath(BlackPen, MP);
                        GR.SmoothingMode = SmoothingMode.Default;

                        Rectangle StrSize;

                        StrSize = new Rectangle(HighLightLoc.X + 5, HighLightLoc.Y, RetRec.Width - 30, 20);

                        Rectangle CurrTextSize = new Rectangle(HighLightLoc.X + 25, HighLightLoc.Y + 20, RetRec.Width - 30, 20);

                        Rectangle ErrTextSize = new Rectangle(HighLightLoc.X + 25, HighLightLoc.Y + 40, RetRec.Width - 30, 20);


                        try
                        {
                            int StartMin;
                            // Each index is taken as 5 minutes back, shown as "-h:mm". Index 13
                            // gives 65, then 65/60 = 1 and 65%60 = 5, so the label reads "-1:05".
                            StartMin = (i * 5);

                            StringBuilder SB;
                            SB = new StringBuilder();
                            SB.Append("-" + (StartMin / MinHorizontalPixelSpacing).ToString("0"));
                            SB.Append(":" + (StartMin % 60).ToString("00"));
                            GR.DrawString(SB.ToString(), NormalTextFont, BlackBrush, StrSize, AmpAxisFormat);
                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(CurrPen, new Point(RetRec.X + 5, RetRec.Y + 30), new Point(RetRec.X + 20, RetRec.Y + 30));
                            GR.SmoothingMode = SmoothingMode.Default;

                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(ErrPen, new Point(RetRec.X + 5, RetRec.Y + 50), new Point(RetRec.X + 20, RetRec.Y + 50));
                            GR.SmoothingMode = SmoothingMode.Default;

                            // Raw tenths are scaled to amps and formatted with "#.0": 123 shows as
                            // "12.3 amps", and 5 shows as ".5 amps" because "#" drops a leading
                            // zero.
                            GR.DrawString((LocalCurrentLog.Amps(TDX) * (1 / 10f)).ToString("#.0") + " amps", LargeFont, BlackBrush, CurrTextSize, HorzFormat);
                            GR.DrawString((LocalErrorLog.Amps(TDX) * (1 / 10f)).ToString("#.0") + " amps", LargeFont, BlackBrush, ErrTextSize, HorzFormat);
                        }
                        catch (Exception E)
                        {
                            GR.DrawString("Hover info:\r\n" + E.ToString(), SmallTextFont, BlackBrush, 50, 150);
                            // On a failure the exception text is drawn and the search moves on to
                            // the next column instead of breaking.
                            continue;
                        }

                        break;
                    }
                }

            }

            BG.Dispose();
            BlackPen.Dispose();
            VertPen.Dispose();
            TickPen.Dispose();
            BlackBrush.Dispose();
            SmallTextFont.Dispose();
            NormalTextFont.Dispose();
            InfoFont.Dispose();
            LargeFont.Dispose();
        }

        /// <summary>
        /// Integer arithmetic multiplies before dividing, so truncation happens only once: 200
        /// gives 1800/5 = 360, plus 320, which is 680.
        /// </summary>
        static int Fahrenheit(int celsius)
        {
            return celsius * 9 / 5 + 320;
        }

        /// <summary>
        /// Builds a new pen with the same cap at both ends on every call; the caller owns it and
        /// must dispose it.
        /// </summary>
        static Pen GetPen(Color PenColor, LineCap CapType, int Width)
        {
            Pen RVal = new Pen(PenColor, Width)
            {
                EndCap = CapType,
                StartCap = CapType
            };
            return RVal;
        }
    }
}
