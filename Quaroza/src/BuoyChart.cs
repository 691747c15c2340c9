/*
 * Draws a WinForms chart of two ZALNENO.BuoyLog series, test and cal, over 64 sample columns: pump
 * amps are scaled on the right axis and probe MV, divided by 10, on the left axis. OnPaint passes
 * the client area to DrawChart, which can also be called directly with ForPrint true to draw onto
 * another Graphics without the hover box and with white bands. DrawChart first builds lookup
 * tables that turn each value and each sample index into a clamped pixel position, then draws the
 * shaded bands, axis labels, legend and four traces from those tables. Mouse moves store the
 * pointer position and repaint, so the column under the pointer gets a cursor line and a box with
 * its readings. Callers set the AmpsTop/AmpsBottom and MvTop/MvBottom scale limits and fill the
 * two logs before the control repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Text;
using static Quaroza.Logging;

namespace Quaroza
{
    public class BuoyChart : UserControl
    {
        private const int MaxMV = 200;
        /// <summary>
        /// Size of the amps lookup table; an amps value of 300 or more is drawn pinned to the top
        /// edge of the chart.
        /// </summary>
        private const int MaxAmps = 300;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// DrawChart reads these logs at indexes 0 to 63 through Amps, MV, Last and Mark; index 0
        /// is drawn at the left edge and index 63 at the right.
        /// </summary>
        public ZALNENO.BuoyLog LocalTestLog = new ZALNENO.BuoyLog();
        public ZALNENO.BuoyLog LocalCalLog = new ZALNENO.BuoyLog();

        /// <summary>
        /// Used only as a vertical offset of 70 pixels, which is the y position of the cal probe
        /// sample line in both the legend and the hover box.
        /// </summary>
        private const int MinMoveVelocity = 70;

        private const int MinMoveSpacing = 1;       // Pixels index must change before redrawing data
        private const int MinPixelSpacing = 6;      // Pixels index must change before redrawing data
        /// <summary>
        /// Used only as a vertical offset of 60 pixels, which is the top of the fourth text row in
        /// the legend and in the hover box.
        /// </summary>
        private const int MinHorizontalPixelSpacing = 60;
        /// <summary>
        /// Width of the legend and hover boxes; the hover box also uses it as the 110-pixel y
        /// offset of its cal pump sample line.
        /// </summary>
        private const int LegendWidth = 110;

        /// <summary>
        /// Last pointer position over the control. The value (0,0) lies left of the plot, whose
        /// left edge is at least 30 pixels in, so no hover box is drawn for it.
        /// </summary>
        private Point MouseLocation = new Point(0, 0);

        private int TMLW = 2;

        private Color BGC = Color.FromArgb(150, 150, 150);
        private Color D1C = Color.Black;
        private Color D2C = Color.CornflowerBlue;
        private Color D1T = Color.FromArgb(200, 76, 27);
        private Color D2T = Color.FromArgb(200, 173, 58);
        private Color POC = Color.Red;
        private Color DKH = Color.FromArgb(215, 215, 215);
        private Color LTH = Color.FromArgb(230, 230, 230);
        private Color TKC = Color.FromArgb(113, 113, 113);
        private Color VRTC = Color.FromArgb(190, 190, 190);

        /// <summary>
        /// True while OnPaint runs. Mouse moves skip Invalidate while it is set, and a resize pumps
        /// messages until it is cleared.
        /// </summary>
        private bool IsDrawing = false;
        /// <summary>
        /// Hit rectangles, one per sample column, rebuilt on every screen draw and tested against
        /// the pointer to find the hovered column.
        /// </summary>
        private Rectangle[] MoveRectFind;

        public BuoyChart()
        {
            InitializeComponent();
            // The whole chart is repainted on every mouse move, so double buffering avoids visible
            // redraw of each layer.
            DoubleBuffered = true;
            MouseMove += DOchart_MouseMove;
            SizeChanged += DOchart_SizeChanged;
        }

        /// <summary>
        /// Resets the pointer to (0,0) so the hover box is hidden after a resize until the mouse
        /// moves again. It then processes messages until any paint in progress has finished before
        /// requesting a repaint.
        /// </summary>
        private void DOchart_SizeChanged(Object sender, EventArgs e)
        {
            MouseLocation = new Point(0, 0);
            while (IsDrawing) { Application.DoEvents(); }
            Invalidate();
        }

        /// <summary>
        /// Stores the pointer position and processes pending messages. A repaint is requested only
        /// when no paint is in progress, so the next paint uses the stored location.
        /// </summary>
        private void DOchart_MouseMove(Object sender, MouseEventArgs e)
        {
            MouseLocation = e.Location;
            Application.DoEvents();
            if (!IsDrawing) { Invalidate(); }
        }

        public int AmpsBottom { get; set; }

        public int AmpsTop { get; set; }

        /// <summary>
        /// Span of the amps scale used as a divisor in DrawChart. Top 250 and bottom 50 give 200;
        /// when top is not above bottom it returns 1, so the division never hits zero.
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

        public int MvBottom { get; set; }

        public int MvTop { get; set; }

        /// <summary>
        /// Same rule as AmpsRange, for the MV scale: top 100 and bottom 0 give 100, and an empty or
        /// inverted range gives 1.
        /// </summary>
        private int MvRange
        {
            get
            {
                if (MvTop > MvBottom)
                {
                    return MvTop - MvBottom;
                }
                else
                {
                    return 1;
                }
            }
        }

        private float TimeStartFloat { get; set; }

        /// <summary>
        /// Width of every trace pen and of the legend and hover sample lines.
        /// </summary>
        public int TempLineWidth
        {
            get { return TMLW; }
            set { TMLW = value; }
        }

        public Color BackGroundColor
        {
            get { return BGC; }
            set { BGC = value; }
        }

        public Color TestPumpColor
        {
            get { return D1C; }
            set { D1C = value; }
        }

        public Color TestProbeColor
        {
            get { return D2C; }
            set { D2C = value; }
        }

        public Color CalPumpColor
        {
            get { return D1T; }
            set { D1T = value; }
        }

        public Color CalProbeColor
        {
            get { return D2T; }
            set { D2T = value; }
        }

        /// <summary>
        /// Colour of a trace segment whose end point is outside the scale and has been pinned to
        /// the top or bottom edge.
        /// </summary>
        public Color PenOffChartColor
        {
            get { return POC; }
            set { POC = value; }
        }

        /// <summary>
        /// Colour of alternate MV bands and of the legend fill on screen; DrawChart uses white in
        /// its place when drawing for print.
        /// </summary>
        public Color DarkHatch
        {
            get { return DKH; }
            set { DKH = value; }
        }

        /// <summary>
        /// Colour of the other MV bands and of the area above the highest dark band.
        /// </summary>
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

        public Color VerticalLineColor
        {
            get { return VRTC; }
            set { VRTC = value; }
        }

        /// <summary>
        /// The finally block clears IsDrawing even if drawing throws, so mouse moves can trigger
        /// repaints again and resizes stop waiting.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            IsDrawing = true;
            try
            {
                base.OnPaint(pe);
                Graphics GR = pe.Graphics;
                DrawChart(GR, BackGroundColor, ClientRectangle, false);
            }
            finally
            {
                IsDrawing = false;
            }
        }

        /// <summary>
        /// Per-column record: X is the pixel column of a sample, and Pos is set to the column
        /// number while the bottom ticks are drawn.
        /// </summary>
        private struct VertHelper
        {
            public int X;
            public int Pos;
        }

        /// <summary>
        /// Draws the whole chart into DrawSize on GR, using Back as the outer background. The scale
        /// limits and both logs must be set before the call. With ForPrint true the bands and
        /// legend use white and the hover box is skipped, so MouseLocation and MoveRectFind are
        /// left unchanged.
        /// </summary>
        public void DrawChart(Graphics GR, Color Back, Rectangle DrawSize, bool ForPrint)
        {
            // Sample column count; the four trace loops hard-code 0..63 and the log index 63 - X,
            // so they rely on this being 64.
            int numBuoyMinutes = 64;
            Color hatchColor;
            if (ForPrint)
            {
                hatchColor = Color.White;
            }
            else
            {
                hatchColor = DarkHatch;
            }

            var Grey = new SolidBrush(Back);
            var TickMark = new Pen(Color.Black);
            var PostCode = new Pen(Color.Black);
            var WallCode = new Pen(Color.Black);
            var BlackBrush = new SolidBrush(Color.Black);
            var LittleF = new Font("Tahoma", 6f);
            var NumberF = new Font("Tahoma", 7.7f);
            var Medium = new Font("Tahoma", 9f);
            var SN = new Font("Tahoma", 9f);
            var TimeF = new Font("Tahoma", 11f);

            var CF = new StringFormat();
            CF.Alignment = StringAlignment.Center;
            CF.LineAlignment = StringAlignment.Center;

            var RF = new StringFormat();
            RF.Alignment = StringAlignment.Near;
            RF.LineAlignment = StringAlignment.Center;

            var RR = new StringFormat();
            RR.Alignment = StringAlignment.Far;
            RR.LineAlignment = StringAlignment.Center;

            // background
            GR.FillRectangle(Grey, 0, 0, DrawSize.Width + DrawSize.X, DrawSize.Height + DrawSize.Height);

            // Leaves 30 pixels at the left for MV labels and 20 at the top.
            var AxisOffset = new Point(DrawSize.X + 30, DrawSize.Y + 20);

            // thin axis of main chart (like tic marks)
            TickMark = GetPen(TickMarkColor, LineCap.Flat, 1);

            Rectangle FullMainChartRect;
            // The plot takes the width left after the legend, a 45-pixel gap and the left margin,
            // and loses 40 pixels of height. Example: a 600x400 area at (0,0) gives a plot of
            // 415x360 starting at (30,20).
            Size FullMainChartSize = new Size(DrawSize.Width - LegendWidth - 45 - AxisOffset.X, DrawSize.Height - 40);
            FullMainChartRect = new Rectangle(AxisOffset, FullMainChartSize);

            // fill the background of main area
            using (var fill = new SolidBrush(Color.FromArgb(215, 215, 215))) GR.FillRectangle(fill, FullMainChartRect);
            GR.DrawRectangle(TickMark, FullMainChartRect);

            // Pixels per MV unit; with a 360-pixel plot and a range of 100 this is 358/100 = 3.58.
            float MvMarkSpacing = (FullMainChartSize.Height - 2) / (float)MvRange;
            // R is the plot height split into 59 steps, and JV is roughly the number of MV units
            // per step plus one; K, the band height in MV units, is chosen from JV. Example: a
            // 360-pixel plot gives R = 6.07, so a range of 100 gives JV = 16 + 1 = 17, which is
            // under 100, so K = 50.
            float R = (FullMainChartSize.Height - 2) / 59f;
            int JV = (int)(MvRange / R) + 1;
            int K = 1;
            if (JV < 100)
            {
                K = 50;
            }
            else if (JV < 250)
            {
                K = 100;
            }
            else if (JV < 400)
            {
                K = 200;
            }
            else
            {
                K = 500;
            }

            // Horizontal distance between sample columns: 63 gaps across the plot, so 413/63 =
            // 6.56 pixels for a 415-pixel plot.
            float AmpMarkSpacing = (FullMainChartSize.Width - 2) / (float)(numBuoyMinutes - 1);

            // Row lookup for MV values 0 to 1999, indexed by MV/10. MvTop is capped at 2000, which
            // writes back to the public property.
            int[] YArray = new int[2000];
            if (MvTop > 2000)
            {
                MvTop = 2000;
            }

            float YMar = (float)(FullMainChartSize.Height - 2) / (float)MvRange;
            int YStart = AxisOffset.Y + FullMainChartSize.Height;

            // Each value maps to YStart minus YMar times (value - MvBottom), then is clamped to
            // the plot interior, so values outside the scale sit on the top or bottom edge.
            // Example: bottom 0, top 100, 360-pixel plot at y 20: value 50 gives 380 - 179 = 201,
            // and value 0 gives 380, which is clamped to 379.
            for (int Y = 0, loopTo = 2000 - 1; Y <= loopTo; Y++)
                {
                YArray[Y] = (int)(YStart - YMar * (Y - MvBottom));
                if (YArray[Y] < AxisOffset.Y)
                    YArray[Y] = AxisOffset.Y;
                if (YArray[Y] > AxisOffset.Y + FullMainChartSize.Height - 1)
                    YArray[Y] = AxisOffset.Y + FullMainChartSize.Height - 1;
            }

            // Same mapping as YArray for amps values 0 to 299, scaled between AmpsBottom and
            // AmpsTop.
            var YAmps = new int[MaxAmps];

            float AmpsYMar = (float)(FullMainChartSize.Height - 2) / (float)AmpsRange;
            for (int Y = 0, loopTo1 = MaxAmps - 1; Y <= loopTo1; Y++)
            {
                YAmps[Y] = (int)(YStart - AmpsYMar * (Y - AmpsBottom));
                if (YAmps[Y] < AxisOffset.Y)
                    YAmps[Y] = AxisOffset.Y;
                if (YAmps[Y] > AxisOffset.Y + FullMainChartSize.Height - 1)
                    YAmps[Y] = AxisOffset.Y + FullMainChartSize.Height - 1;
            }

            // x positions of the vertical tic marks, one per sample
            var XArray = new VertHelper[numBuoyMinutes];
            // Columns run from the right edge leftwards, so column 0 is at the right. The last
            // column is set directly to the left edge + 1 so rounding cannot leave it off the
            // border. Example: right edge 445 and spacing 6.56 put column 0 at 444, column 62 at
            // 37 and column 63 at 31.
            float Z = (FullMainChartSize.Width - 2) / (float)(numBuoyMinutes - 1);
            for (int X = 0, loopTo2 = numBuoyMinutes - 2; X <= loopTo2; X++)
                XArray[X].X = (int)(FullMainChartRect.Right - 1 - Z * X);

            XArray[numBuoyMinutes - 1].X = FullMainChartRect.X + 1;

            try
            {
                // small tick marks on the left
                TickMark = GetPen(TickMarkColor, LineCap.Flat, 1);
                RectangleF TempRectF;
                // Label box 30 pixels wide, left of the axis and vertically centred on the row of
                // value 0; RR aligns its text to the right, against the axis.
                TempRectF = new RectangleF(AxisOffset.X - 35, YArray[0] - 20, 30f, 40f);
                GR.DrawString(MvBottom.ToString(), Medium, BlackBrush, TempRectF, RR);
                GR.DrawLine(TickMark, AxisOffset.X - 1, YArray[0], AxisOffset.X - 5, YArray[0]);

                // A band is K MV units tall and hangs down from its starting row; 3.58 pixels per
                // unit times K = 50 gives 179 pixels.
                var ShadeSize = new Size(FullMainChartSize.Width - 2, (int)(MvMarkSpacing * K * 1));
                bool ShadingAdded = false;
                int LastShadeLine = 0;

                // Walks the MV values below MvTop. At each even multiple of K it draws a light
                // band, and at each odd multiple a band in hatchColor; every band gets a tick and
                // the label Y/10. Example with K = 50 and MvTop 100: only Y = 50 matches, so one
                // dark band is drawn from row 201 down, labelled "5".
                for (int Y = 1; Y < MvTop; Y++)
                {
                    if (Y % (K * 2) == 0)
                    {
                        var ShadeRect = new Rectangle(new Point(AxisOffset.X + 1, YArray[Y]), ShadeSize);
                        // reduce the last step to make sure the hatch rectangle is inside the original rectangle
                        if (ShadeRect.Bottom > FullMainChartRect.Bottom - 1)
                        {
                            ShadeRect.Height = FullMainChartRect.Height - (ShadeRect.Top - FullMainChartRect.Top) - 1;
                        }

                        using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, ShadeRect);
                        // Records whether the most recent band was dark and, for a dark band, its
                        // top row, so the space above it can be filled afterwards.
                        ShadingAdded = false;
                        TempRectF.Y = YArray[Y] - 20;
                        GR.DrawString((Y / 10).ToString(), Medium, BlackBrush, TempRectF, RR);
                        GR.DrawLine(TickMark, AxisOffset.X - 1, YArray[Y], AxisOffset.X - 5, YArray[Y]);
                    }
                    else if (Y % (K * 2) == K)
                    {
                        var ShadeRect = new Rectangle(new Point(AxisOffset.X + 1, YArray[Y]), ShadeSize);
                        // reduce the last step to make sure the hatch rectangle is inside the original rectangle
                        if (ShadeRect.Bottom > FullMainChartRect.Bottom - 1)
                        {
                            ShadeRect.Height = FullMainChartRect.Height - (ShadeRect.Top - FullMainChartRect.Top) - 1;
                        }

                        using (var fill = new SolidBrush(hatchColor)) GR.FillRectangle(fill, ShadeRect);
                        ShadingAdded = true;
                        LastShadeLine = ShadeRect.Y;
                        TempRectF.Y = YArray[Y] - 20;
                        GR.DrawString((Y / 10).ToString(), Medium, BlackBrush, TempRectF, RR);
                        GR.DrawLine(TickMark, AxisOffset.X - 1, YArray[Y], AxisOffset.X - 5, YArray[Y]);
                    }
                }

                // When the highest band drawn was dark, the area from the top of the plot down to
                // that band is filled light, so the alternation carries on above it. In the K = 50
                // example, rows 21 to 199 are filled.
                if (ShadingAdded)
                {
                    var ShadeRect = new Rectangle(new Point(AxisOffset.X + 1, AxisOffset.Y + 1), new Size(FullMainChartRect.Width - 2, LastShadeLine - FullMainChartRect.Y - 1));
                    using (var fill = new SolidBrush(LightHatch)) GR.FillRectangle(fill, ShadeRect);
                }
            }

            catch (Exception ex)
            {
                GR.DrawString("Hatch exception - \r\n" + ex.ToString(), LittleF, BlackBrush, 50f, 50f);
            }

            // Amps labels and ticks appear at every multiple of 10.
            int BigStep = 10; // MUST match the shading

            // small tick marks on the right
            TickMark = GetPen(TickMarkColor, LineCap.Flat, 1);
            int RightYAxis = AxisOffset.X + FullMainChartSize.Width;
            RectangleF TempRect;
            // Label box placed just right of the right axis and centred on the row of amps value
            // 0.
            TempRect = new RectangleF(RightYAxis + 1, YAmps[0] - 20, 25f, 40f);
            GR.DrawLine(TickMark, RightYAxis + 1, YAmps[0], RightYAxis + 5, YAmps[0]);

            // YAmps has MaxAmps entries, so this loop keeps Y between 0 and MaxAmps - 1.
            for (int Y = Math.Max(AmpsBottom + 1, 0), loopTo3 = Math.Min(AmpsTop - 2, MaxAmps - 1); Y <= loopTo3; Y++)
            {
                if (Y % BigStep == 0)
                {
                    TempRect.Y = YAmps[Y] - 20;
                    GR.DrawString(Logging.PondXmlFilter.NumToString(Y, 2), NumberF, BlackBrush, TempRect, RR);
                    GR.DrawLine(TickMark, RightYAxis + 1, YAmps[Y], RightYAxis + 5, YAmps[Y]);
                }
            }

            try
            {
                // tic marks on the bottom where the vertical lines are
                TickMark = GetPen(TickMarkColor, LineCap.Flat, 1);
                WallCode = GetPen(VerticalLineColor, LineCap.Flat, 1);
                // Draws a short tick below the plot under every sample column.
                for (int X = 0, loopTo4 = numBuoyMinutes - 1; X <= loopTo4; X++)
                {
                        XArray[X].Pos = X;
                        GR.DrawLine(TickMark, XArray[X].X, AxisOffset.Y + FullMainChartSize.Height + 1, XArray[X].X, AxisOffset.Y + FullMainChartSize.Height + 3);
                    }
                }

            catch (Exception ex)
            {
                GR.DrawString("Draw vertical lines \r\n" + ex.ToString(), LittleF, BlackBrush, 50f, 100f);
            }

            TickMark = GetPen(Color.Black, LineCap.Round, 1);
            // The legend has four 20-pixel rows, so its box is 110 by 80 and sits right of the
            // plot, level with its top.
            int numLegends = 4;

            var LegendPos = new Point(DrawSize.Width - LegendWidth - 15, FullMainChartRect.Y);
            var LegendSize = new Size(LegendWidth, numLegends * 20);
            var LegendRect = RoundRect.Create(new Rectangle(LegendPos, LegendSize), 5);
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            using (var fill = new SolidBrush(hatchColor)) GR.FillPath(fill, LegendRect);
            GR.DrawPath(TickMark, LegendRect);
            GR.SmoothingMode = SmoothingMode.Default;

            // Text in each legend row starts 25 pixels in, after a 15-pixel sample line drawn from
            // x + 5 to x + 20. The rows start at offsets 0, 20, 40 and 60, and their sample lines
            // are at 10, 30, 50 and 70.
            var TestPumpTicRect = new Rectangle(LegendPos.X + 25, LegendPos.Y, LegendSize.Width - 35, 20);
            var CalPumpTicRect = new Rectangle(LegendPos.X + 25, LegendPos.Y + 20, LegendSize.Width - 35, 20);
            var TestProbeTicRect = new Rectangle(LegendPos.X + 25, LegendPos.Y + 40, LegendSize.Width - 35, 20);
            var CalProbeTicRect = new Rectangle(LegendPos.X + 25, LegendPos.Y + MinHorizontalPixelSpacing, LegendSize.Width - 35, 20);

            TickMark = GetPen(TestPumpColor, LineCap.Round, TempLineWidth);
            WallCode = GetPen(CalPumpColor, LineCap.Round, TempLineWidth);
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            GR.DrawLine(TickMark, LegendPos.X + 5, LegendPos.Y + 10, LegendPos.X + 20, LegendPos.Y + 10);
            GR.DrawLine(WallCode, LegendPos.X + 5, LegendPos.Y + 30, LegendPos.X + 20, LegendPos.Y + 30);
            GR.SmoothingMode = SmoothingMode.Default;
            GR.DrawString("Test pump", Medium, BlackBrush, TestPumpTicRect, RF);
            GR.DrawString("Cal pump", Medium, BlackBrush, CalPumpTicRect, RF);

            TickMark = GetPen(TestProbeColor, LineCap.Round, TempLineWidth);
            WallCode = GetPen(CalProbeColor, LineCap.Round, TempLineWidth);
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            GR.DrawLine(TickMark, LegendPos.X + 5, LegendPos.Y + 50, LegendPos.X + 20, LegendPos.Y + 50);
            GR.DrawLine(WallCode, LegendPos.X + 5, LegendPos.Y + MinMoveVelocity, LegendPos.X + 20, LegendPos.Y + MinMoveVelocity);
            GR.SmoothingMode = SmoothingMode.Default;
            GR.DrawString("Test probe", Medium, BlackBrush, TestProbeTicRect, RF);
            GR.DrawString("Cal probe", Medium, BlackBrush, CalProbeTicRect, RF);

            // main chart
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            try
            {
                    // Each trace uses its own colour for in-range segments and PenOffChartColor
                    // for segments that end at a pinned point.
                    PostCode = GetPen(CalPumpColor, LineCap.Round, TempLineWidth);
                    WallCode = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);

                    // A Point of (0,0) counts as empty, so no segment is drawn to the first
                    // sample. MustStart is set true before each trace, so that reset happens only
                    // at its first column.
                    Point LastPoint = new Point(0);
                    Point NewPoint;
                    bool Secondary;
                    bool MustStart = true;

                    for (int X = 0, loopTo5 = 63; X <= loopTo5; X++)
                    {
                        int NumOfAmps = LocalCalLog.Amps(63 - X);
                        if (MustStart)
                        {
                            LastPoint = new Point(0);
                            MustStart = false;
                        }

                        // Values at or above MaxAmps or AmpsTop are pinned 2 pixels below the top
                        // edge, and values at or below 0 or AmpsBottom are pinned 2 pixels above
                        // the bottom edge. Only values strictly inside both limits index YAmps, so
                        // the index stays within 1..298. Example: with AmpsTop 250, a value of 270
                        // is drawn at the top in PenOffChartColor.
                        if (NumOfAmps >= MaxAmps || NumOfAmps >= AmpsTop)
                        {
                            NewPoint = new Point(XArray[X].X, FullMainChartRect.Top + 2);
                            Secondary = true;
                        }
                        else if (NumOfAmps <= 0 || NumOfAmps <= AmpsBottom)
                        {
                            NewPoint = new Point(XArray[X].X, FullMainChartRect.Bottom - 2);
                            Secondary = true;
                        }
                        else
                        {
                            NewPoint = new Point(XArray[X].X, YAmps[NumOfAmps]);
                            Secondary = false;
                        }

                        // The pen is chosen by the new point only, so a segment running from a
                        // pinned point back into range uses the normal colour.
                        if (!LastPoint.IsEmpty)
                        {
                            if (Secondary)
                            {
                                GR.DrawLine(WallCode, LastPoint, NewPoint);
                            }
                            else
                            {
                                GR.DrawLine(PostCode, LastPoint, NewPoint);
                            }

                        }

                        LastPoint = NewPoint;
                    // When Last is true for the sample, an 8-pixel vertical tick in the trace
                    // colour is drawn through its point.
                    if (LocalCalLog.Last(63 - X))
                    {
                            GR.DrawLine(PostCode, new Point(XArray[X].X, NewPoint.Y - 4), new Point(XArray[X].X, NewPoint.Y + 4));
                        }
                    }

                    // The test pump trace repeats the cal pump rules, with the test log and the
                    // test pump colour.
                    PostCode = GetPen(TestPumpColor, LineCap.Round, TempLineWidth);
                    WallCode = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);

                    MustStart = true;

                    for (int X = 0; X <= 63; X++)
                    {
                        int NumOfAmps = LocalTestLog.Amps(63 - X);
                        if (MustStart)
                        {
                            LastPoint = new Point(0);
                            MustStart = false;
                        }

                        if (NumOfAmps >= MaxAmps || NumOfAmps >= AmpsTop)
                        {
                            NewPoint = new Point(XArray[X].X, FullMainChartRect.Top + 2);
                            Secondary = true;
                        }
                        else if (NumOfAmps <= 0 || NumOfAmps <= AmpsBottom)
                        {
                            NewPoint = new Point(XArray[X].X, FullMainChartRect.Bottom - 2);
                            Secondary = true;
                        }
                        else
                        {
                            NewPoint = new Point(XArray[X].X, YAmps[NumOfAmps]);
                            Secondary = false;
                        }

                        if (!LastPoint.IsEmpty)
                        {
                            if (Secondary)
                            {
                                GR.DrawLine(WallCode, LastPoint, NewPoint);
                            }
                            else
                            {
                                GR.DrawLine(PostCode, LastPoint, NewPoint);
                            }

                        }
                        LastPoint = NewPoint;

                    if (LocalTestLog.Last(63 - X))
                    {
                            GR.DrawLine(PostCode, new Point(XArray[X].X, NewPoint.Y - 4), new Point(XArray[X].X, NewPoint.Y + 4));

                        }
                }

                // MV
                PostCode = GetPen(CalProbeColor, LineCap.Round, TempLineWidth);
                // MV traces divide the log value by 10 before the row lookup, truncating: 1234
                // becomes 123 and is drawn at YArray[123]. The 2000 limit keeps the index inside
                // YArray.
                WallCode = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);
                MustStart = true;

                for (int X = 0; X <= 63; X++)
                {
                    int NumOfMV = LocalCalLog.MV(63 - X) / 10;
                    if (MustStart)
                    {
                        LastPoint = new Point(0);
                        MustStart = false;
                    }

                    if (NumOfMV >= 2000 || NumOfMV >= MvTop)
                    {
                        NewPoint = new Point(XArray[X].X, FullMainChartRect.Top + 2);
                        Secondary = true;
                    }
                    else if (NumOfMV <= 0 || NumOfMV <= MvBottom)
                    {
                        NewPoint = new Point(XArray[X].X, FullMainChartRect.Bottom - 2);
                        Secondary = true;
                    }
                    else
                    {
                        NewPoint = new Point(XArray[X].X, YArray[NumOfMV]);
                        Secondary = false;
                    }

                    if (!LastPoint.IsEmpty)
                    {
                        if (Secondary)
                        {
                            GR.DrawLine(WallCode, LastPoint, NewPoint);
                        }
                        else
                        {
                            GR.DrawLine(PostCode, LastPoint, NewPoint);
                        }
                    }

                    // When Mark is true for the sample, a 4-pixel circle in the trace colour is
                    // drawn on its point.
                    if (LocalCalLog.Mark(63 - X))
                    {
                            GR.DrawEllipse(PostCode, NewPoint.X - 2, NewPoint.Y - 2, 4, 4);
                        }

                        LastPoint = NewPoint;
                    }

                // MV
                PostCode = GetPen(TestProbeColor, LineCap.Round, TempLineWidth);
                WallCode = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);
                MustStart = true;

                for (int X = 0; X <= 63; X++)
                {
                    int NumOfMV = LocalTestLog.MV(63 - X) / 10;
                    if (MustStart) { LastPoint = new Point(0); MustStart = false; }

                    if (NumOfMV >= 2000 || NumOfMV >= MvTop)
                    {
                        NewPoint = new Point(XArray[X].X, FullMainChartRect.Top + 2);
                        Secondary = true;
                    }
                    else if (NumOfMV <= 0 || NumOfMV <= MvBottom)
                    {
                        NewPoint = new Point(XArray[X].X, FullMainChartRect.Bottom - 2);
                        Secondary = true;
                    }
                    else
                    {
                        NewPoint = new Point(XArray[X].X, YArray[NumOfMV]);
                        Secondary = false;
                    }

                    if (!LastPoint.IsEmpty)
                    {
                        if (Secondary)
                        {
                            GR.DrawLine(WallCode, LastPoint, NewPoint);
                        }
                        else
                        {
                            GR.DrawLine(PostCode, LastPoint, NewPoint);
                        }
                    }

                    if (LocalTestLog.Mark(63 - X))
                    {
                        GR.DrawEllipse(PostCode, NewPoint.X - 2, NewPoint.Y - 2, 4, 4);
                    }

                    LastPoint = NewPoint;
                }
            }
            catch (Exception ex)
            {
                // An exception in any trace stops the remaining traces and is drawn as text at
                // (50,50).
                GR.DrawString("Main chart exception:\r\n" + ex.ToString(), LittleF, BlackBrush, 50f, 50f);
            }

            GR.SmoothingMode = SmoothingMode.Default;

            int RectIndex = 0;

            // Hover handling runs only on screen, because it depends on the stored pointer
            // position.
            if (!ForPrint)
            {
                int dx = 6;
                Point FullInfoPoint = new Point(LegendPos.X, LegendPos.Y + LegendSize.Height + 15);
                // The info box has six 20-pixel rows, 120 pixels in all, and sits 15 pixels below
                // the legend.
                Size FullInfoSize = new Size(LegendSize.Width, dx * 20);

                // Each column's hit area is one column spacing plus one pixel wide, centred on the
                // column, and covers 90 percent of the control height starting 5 percent down.
                // Example: a spacing of 6.56 gives a width of 7 with an offset of 3.
                Size MoveRectSize = new Size((int)(AmpMarkSpacing + 1), (int)(Height * 0.9));
                int TopMoveRect = (int)(Height * 0.05);
                int MoveRectOffset = (int)(AmpMarkSpacing / 2);
                MoveRectFind = new Rectangle[XArray.Length];

                for (int X = 0, loopTo7 = XArray.Length - 1; X <= loopTo7; X++)
                {
                    MoveRectFind[X] = new Rectangle(XArray[X].X - MoveRectOffset, TopMoveRect, MoveRectSize.Width, MoveRectSize.Height);
                }

                TickMark = GetPen(Color.Black, LineCap.Flat, 1);
                PostCode = GetPen(TestProbeColor, LineCap.Round, TempLineWidth);
                WallCode = GetPen(CalProbeColor, LineCap.Round, TempLineWidth);


                for (int X = 0, loopTo8 = XArray.Length - 1; X <= loopTo8; X++)
                {
                    // Converts the column back to its log index, the same 63 - X mapping the
                    // traces use.
                    RectIndex = (numBuoyMinutes - 1) - X;

                    // A pointer left or right of the plot ends the loop on its first pass, so no
                    // hover box is drawn.
                    if (MouseLocation.X < FullMainChartRect.Left || MouseLocation.X > FullMainChartRect.Right)
                    {
                        break;
                    }

                    // The first column whose hit area holds the pointer gets a vertical cursor
                    // line reaching 3 pixels past the plot, capped by short horizontal lines at
                    // both ends, followed by the info box.
                    if (MoveRectFind[X].Contains(MouseLocation))
                    {
                        GR.DrawLine(TickMark, new Point(XArray[X].X, FullMainChartRect.Top - 3), new Point(XArray[X].X, FullMainChartRect.Bottom + 3));
                        GR.DrawLine(TickMark, new Point(XArray[X].X - 4, FullMainChartRect.Top - 3), new Point(XArray[X].X + 4, FullMainChartRect.Top - 3));
                        GR.DrawLine(TickMark, new Point(XArray[X].X - 4, FullMainChartRect.Bottom + 3), new Point(XArray[X].X + 4, FullMainChartRect.Bottom + 3));

                        var FullInfoRect = new Rectangle(FullInfoPoint, FullInfoSize);
                        var FullInfoPath = RoundRect.Create(FullInfoRect, 5);
                        Brush FullInfoFill = new LinearGradientBrush(FullInfoRect, Color.FromArgb(190, 190, 190), Color.FromArgb(215, 215, 215), LinearGradientMode.Vertical);
                        GR.SmoothingMode = SmoothingMode.AntiAlias;
                        GR.FillPath(FullInfoFill, FullInfoPath);
                        GR.DrawPath(TickMark, FullInfoPath);
                        GR.SmoothingMode = SmoothingMode.Default;

                        var TimeRect = new Rectangle(FullInfoPoint.X + 5, FullInfoPoint.Y, FullInfoRect.Width - 30, 40);
                        var TestProbeRect = new Rectangle(FullInfoPoint.X + 25, FullInfoPoint.Y + 40, FullInfoRect.Width - 30, 20);
                        var CalProbeRect = new Rectangle(FullInfoPoint.X + 25, FullInfoPoint.Y + MinHorizontalPixelSpacing, FullInfoRect.Width - 30, 20);
                        var TestPumpRect = new Rectangle(FullInfoPoint.X + 25, FullInfoPoint.Y + 80, FullInfoRect.Width - 30, 20);
                        var CalPumpRect = new Rectangle(FullInfoPoint.X + 25, FullInfoPoint.Y + 100, FullInfoRect.Width - 5, 20);

                        try
                        {
                            // The index is multiplied by 34 for test and by 56 for cal; the
                            // product divided by 600 is printed before the colon, and the
                            // remainder times 0.1 after it, without zero padding. Example: index
                            // 20 gives 680, printed as "1:8.0 test", and 1120, printed as "1:52.0
                            // cal".
                            int Seconds = RectIndex * 34;
                            int NewSeconds = RectIndex * 56;

                            var TimeString = new StringBuilder();

                            TimeString.Append((Seconds / 600).ToString("0"));
                            TimeString.Append(":" + ((Seconds % 600) * 0.1).ToString("0.0"));
                            TimeString.Append(" test\r\n");
                            TimeString.Append((NewSeconds / 600).ToString("0"));
                            TimeString.Append(":" + ((NewSeconds % 600) * 0.1).ToString("0.0"));
                            TimeString.Append(" cal");

                            GR.DrawString(TimeString.ToString(), Medium, BlackBrush, TimeRect, CF);

                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(PostCode, new Point(FullInfoRect.X + 5, FullInfoRect.Y + 50), new Point(FullInfoRect.X + 20, FullInfoRect.Y + 50));
                            GR.SmoothingMode = SmoothingMode.Default;
                            // Readings are scaled by 0.01 and shown with the "#.00" format: 1234
                            // becomes "12.34mv", and 0 becomes ".00mv" because that format drops a
                            // leading zero.
                            GR.DrawString(((float)LocalTestLog.MV(RectIndex) * 0.01f).ToString("#.00") + "mv", TimeF, BlackBrush, TestProbeRect, RF);
                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(WallCode, new Point(FullInfoRect.X + 5, FullInfoRect.Y + MinMoveVelocity), new Point(FullInfoRect.X + 20, FullInfoRect.Y + MinMoveVelocity));
                            GR.SmoothingMode = SmoothingMode.Default;
                            GR.DrawString(((float)LocalCalLog.MV(RectIndex) * 0.01f).ToString("#.00") + "mv", TimeF, BlackBrush, CalProbeRect, RF);
                        PostCode = GetPen(TestPumpColor, LineCap.Round, TempLineWidth);
                        WallCode = GetPen(CalPumpColor, LineCap.Round, TempLineWidth);

                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(PostCode, new Point(FullInfoRect.X + 5, FullInfoRect.Y + 90), new Point(FullInfoRect.X + 20, FullInfoRect.Y + 90));
                            GR.SmoothingMode = SmoothingMode.Default;
                            GR.DrawString(((float)LocalTestLog.Amps(RectIndex) * 0.01f).ToString("#.00") + " amps", TimeF, BlackBrush, TestPumpRect, RF);
                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(WallCode, new Point(FullInfoRect.X + 5, FullInfoRect.Y + LegendWidth), new Point(FullInfoRect.X + 20, FullInfoRect.Y + LegendWidth));
                            GR.SmoothingMode = SmoothingMode.Default;
                            GR.DrawString(((float)LocalCalLog.Amps(RectIndex) * 0.01f).ToString("#.00") + " amps", TimeF, BlackBrush, CalPumpRect, RF);
                        }

                        catch (Exception ex)
                        {
                            GR.DrawString("Hover info:\r\n" + ex.ToString(), LittleF, BlackBrush, 50f, 150f);
                            // If building the box fails, the error is drawn at (50,150) and the
                            // search continues with the next column; on success, the break after
                            // the catch stops at the first match.
                            continue;
                        }

                        break;
                    }
                }
            }

            Grey.Dispose();
            TickMark.Dispose();
            PostCode.Dispose();
            WallCode.Dispose();
            BlackBrush.Dispose();
            LittleF.Dispose();
            NumberF.Dispose();
            Medium.Dispose();
            SN.Dispose();
            TimeF.Dispose();
        }

        /// <summary>
        /// Integer arithmetic with truncating division: 100 gives 900 / 5 + 320 = 500, and -1 gives
        /// -9 / 5 = -1, plus 320, which is 319.
        /// </summary>
        private static int Fahrenheit(int celsius)
        {
            return celsius * 9 / 5 + 320;
        }

        /// <summary>
        /// Returns a new pen with the same cap on both ends on every call; the caller owns it and
        /// is responsible for disposing it.
        /// </summary>
        private static Pen GetPen(Color PenColor, LineCap CapType, int Width)
        {
            return new Pen(PenColor, Width) { EndCap = CapType, StartCap = CapType };
        }

        /// <summary>
        /// When called from Dispose, this releases the designer component container before the base
        /// control's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font-based autoscaling with a 6 by 13 base size and names the control; layout is
        /// suspended while these properties change.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "BuoyChart";
            ResumeLayout(false);
        }
    }
}
