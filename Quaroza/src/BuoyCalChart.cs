namespace Quaroza
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public class BuoyCalChart : UserControl
    {
        #region testing log

        // for testing purposes
        public class TestLog
        {
            // for testing purposes
            public DateTime ReadTime(int log)
            {
                // Log n is dated n days before now, so index 0 is the newest and is the one drawn
                // at the right edge.
                return DateTime.Now.AddDays(-log);
            }

            // for testing purposes
            public int CaMv(int log)
            {
                // Each test array has 64 entries, one per log index 0..63. Any other index throws
                // IndexOutOfRangeException.
                return RandomMv[log];
            }

            // for testing purposes
            public int Temp(int log)
            {
                return RandomTemp[log];
            }

            // for testing purposes
            public int Pressure(int log)
            {
                return RandomPressure[log];
            }

            // for testing purposes
            public int CalcSolu(int log)
            {
                // This is derived from the mv sample: 1500 / 20 = 75, which the hover box shows as
                // 0.75% Sat.
                return RandomMv[log] / 20;
            }

            // these are used to fake the movement of a buoy
            int[] RandomMv = new int[] { 1500, 1550, 1560, 1570, 1580, 1590, 1600, 1595, 1600, 1610, 1620, 1630, 1640, 1650, 1660, 1670,
                                         1700, 1750, 1760, 1770, 1780, 1790, 1800, 1895, 1800, 1810, 1820, 1830, 1840, 1850, 1860, 1870,
                                         1400, 1450, 1460, 1470, 1480, 1490, 1500, 1495, 1500, 1510, 1520, 1530, 1540, 1550, 1560, 1570,
                                         1600, 1650, 1660, 1670, 1680, 1690, 1600, 1695, 1600, 1610, 1620, 1630, 1640, 1650, 1660, 1670 };
            int[] RandomPressure = new int[]
                                       {2900, 2901, 2902, 2903, 2904, 2905, 2906, 2907, 2908, 2909, 2910, 2911, 2912, 2913, 2914, 2915,
                                        2850, 2901, 2902, 2903, 2904, 2905, 2906, 2907, 2908, 2909, 2910, 2911, 2912, 2913, 2914, 2915,
                                        2950, 2901, 2902, 2903, 2904, 2905, 2906, 2907, 2908, 2909, 2910, 2911, 2912, 2913, 2914, 2915,
                                        3000, 3001, 3002, 3003, 3004, 3005, 3006, 3007, 3008, 3009, 3010, 3011, 3012, 3013, 3014, 3015 };

            int[] RandomTemp = new int[]
                                   { 250, 251, 252, 253, 254, 255, 256, 257, 258, 259, 260, 261, 262, 263, 264, 265,
                                    262, 260, 258, 260, 259, 230, 220, 210, 200, 205, 195, 220, 210, 215, 250, 300,
                                    250, 251, 252, 253, 254, 255, 256, 257, 258, 259, 260, 261, 262, 263, 264, 265,
                                    262, 260, 258, 260, 259, 230, 220, 210, 200, 205, 195, 220, 210, 215, 250, 300 };
        }
        #endregion
        /// <summary>
        /// Built with 64, the same count DrawChart reads and lays out, one column per entry.
        /// </summary>
        public ZALNENO.CalLog LocalLog = new ZALNENO.CalLog(64);

        public BuoyCalChart()
        {
            InitializeComponent();
            // Double buffering keeps the full redraw on every mouse move from flickering.
            DoubleBuffered = true;
            MouseMove += DOchart_MouseMove;
            SizeChanged += DOchart_SizeChanged;
        }

        const int MinMoveVelocity = 70;
        const int MinMoveSpacing = 1;

        const int MinPixelSpacing = 6;

        const int MinHorizontalPixelSpacing = 60;

        const int LegendWidth = 110;

        bool IsDrawing;

        System.Drawing.Rectangle[] MoveRectFind;

        private void DOchart_SizeChanged(object sender, EventArgs e)
        {
            MouseLocation = new System.Drawing.Point(0, 0);
            // Pending messages are pumped until any paint in progress ends. MouseLocation (0,0)
            // lies left of the chart, so the next paint draws no hover box at a stale position.
            while (IsDrawing)
            {
                Application.DoEvents();
            }

            Invalidate();
        }

        private void DOchart_MouseMove(object sender, MouseEventArgs e)
        {
            MouseLocation = e.Location;
            // The mouse position is always recorded, but a repaint is requested only when no paint
            // is running.
            Application.DoEvents();
            if (!IsDrawing)
            {
                Invalidate();
            }
        }

        Point MouseLocation = new System.Drawing.Point(0, 0);

        private int TMLW = 2;

        /// <summary> </summary>
        public int TempBottom { get; set; }

        private const int MaxMV = 200;

        private const int MaxTemp = 400;

        private const int INHGTop = 310;

        private const int INHGBottom = 285;

        private int temptop;

        /// <summary> </summary>
        public int TempTop
        {
            get
            {
                return temptop;
            }
            set
            {
                // TempTop is clamped to MaxTemp - 1 (399) because the temperature scale indexes
                // TpY, which has MaxTemp entries, up to and including TempTop.
                if (value >= MaxTemp)
                {
                    temptop = MaxTemp - 1;
                }
                else
                {
                    temptop = value;
                }
            }
        }

        private int TempRange
        {
            get
            {
                // When top is not above bottom, the range falls back to 1, so the per-pixel
                // divisions never divide by zero. Both this range and MvRange work this way.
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

        /// <summary> </summary>
        public int MvBottom { get; set; }

        /// <summary> </summary>
        public int MvTop { get; set; }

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

        /// <summary> </summary>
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

        private Color BGC = Color.FromArgb(150, 150, 150);

        private Color D1C = Color.Black;

        private Color D2C = Color.CornflowerBlue;

        private Color D1T = Color.FromArgb(200, 76, 27);

        private Color POC = Color.Red;

        private Color DKH = Color.FromArgb(215, 215, 215);

        private Color LTH = Color.FromArgb(230, 230, 230);

        private Color TKC = Color.FromArgb(113, 113, 113);

        private Color VRTC = Color.FromArgb(190, 190, 190);

        /// <summary> </summary>
        public bool ShowFahrenheit { get; set; } // Optional, if false show Celsius

        /// <summary> Specifies the color of the background for the control</summary>
        public Color BackGroundColor
        {
            get { return BGC; }
            set { BGC = value; }
        }

        /// <summary> Specifies the color to use when drawing the primary data line</summary>
        public Color MvColor
        {
            get { return D1C; }
            set { D1C = value; }
        }

        /// <summary> </summary>
        public Color INHGColor
        {
            get { return D2C; }
            set { D2C = value; }
        }

        /// <summary> Specifies the color to use when drawing the secondary data line</summary>
        public Color TempColor
        {
            get { return D1T; }
            set { D1T = value; }
        }

        /// <summary> Specifies the color to use when drawing the out of bounds data line</summary>
        public Color PenOffChartColor
        {
            get { return POC; }
            set { POC = value; }
        }

        /// <summary> Specifies the color to use when drawing the darker background shading</summary>
        public Color DarkHatch
        {
            get { return DKH; }
            set { DKH = value; }
        }

        /// <summary> Specifies the color to use when drawing the lighter background shading</summary>
        public Color LightHatch
        {
            get { return LTH; }
            set { LTH = value; }
        }

        /// <summary> Specifies the color to use when drawing the tick marks</summary>
        public Color TickMarkColor
        {
            get { return TKC; }
            set { TKC = value; }
        }

        /// <summary> Specifies the color to use when drawing the vertical lines</summary>
        public Color VerticalLineColor
        {
            get { return VRTC; }
            set { VRTC = value; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Both mouse and resize handlers read IsDrawing. It is cleared in finally, so an
            // exception in DrawChart cannot leave it set.
            IsDrawing = true;
            try
            {
                base.OnPaint(pe);
                Graphics Gr = pe.Graphics;
                DrawChart(Gr, BackGroundColor, ClientRectangle, false);
            }
            finally
            {
                IsDrawing = false;
            }
        }

        /// <summary>
        /// X is the pixel column of a log slot, and Pos is that slot's log index.
        /// </summary>
        struct VertHelper
        {
            public int X;
            public int Pos;
        }

        /// <summary>
        /// Draw the graph.
        /// </summary>
        /// <param name="GR">Graphics object to use in the drawing</param>
        /// <param name="Back">Color to use when drawing the background</param>
        /// <param name="DrawSize">Defining the area of GR in which to draw</param>
        /// <param name="ForPrint">Indicates if this version of the graph is for printing, which determines some coloring and whether the hover display is drawn.</param>
        public void DrawChart(Graphics GR, Color Back, Rectangle DrawSize, bool ForPrint)
        {
            // DataAmount indexes LogVertLoc, which has 64 entries, and reads LocalLog, so it must
            // not exceed 64.
            int DataAmount = 64; // Set based on the amount of data we are working with currently
            Color DarkBGC;
            if (ForPrint)
            {
                DarkBGC = System.Drawing.Color.White;
            }
            else
            {
                DarkBGC = DarkHatch;
            }

            SolidBrush BackBrush = new SolidBrush(Back); // Brush for the background
            Pen GrayPen = new Pen(Color.Black); // Used for drawing grid
            Pen BluPen = new Pen(Color.Black);
            Pen RedPen = new Pen(Color.Black);
            Brush TextBrush = new SolidBrush(Color.Black); // Used for drawng text
            Font MetricFont = new Font("Tahoma", 6); // Used for drawing text
            Font BtmFont = new Font("Tahoma", 8); // Used for drawing text
            Font TxtFont = new Font("Tahoma", 9); // Used for drawing text
            Font ValFont = new Font("Tahoma", 9); // Used for drawing values
            Font HvrFont = new Font("Tahoma", 11); // Used for drawing hover text

            StringFormat TcS = new StringFormat();
            TcS.Alignment = StringAlignment.Center;
            TcS.LineAlignment = StringAlignment.Center;
            StringFormat FL = new StringFormat();
            FL.Alignment = StringAlignment.Near;
            FL.LineAlignment = StringAlignment.Center;
            StringFormat FR = new StringFormat();
            FR.Alignment = StringAlignment.Far;
            FR.LineAlignment = StringAlignment.Center;

            // Initialize
            GR.FillRectangle(BackBrush, 0, 0, DrawSize.Width + DrawSize.X, DrawSize.Height + DrawSize.Height);
            System.Drawing.Point ChartLocation = new System.Drawing.Point(DrawSize.X + 30, DrawSize.Y + 20);

            // Draw border and back, then chart around that for the max area we can Get
            GrayPen = GetPen(TickMarkColor, LineCap.Flat, 1);
            // The chart width leaves room for the right-hand scales and the legend. Example:
            // DrawSize 800x400 at (0,0) puts ChartLocation at (30,20) and gives a chart of 800 -
            // 110 - 45 - 30 = 615 by 360.
            Size ChartSize = new Size((DrawSize.Width - LegendWidth - 45) - ChartLocation.X, DrawSize.Height - 40);
            System.Drawing.Rectangle ChartRect = new System.Drawing.Rectangle(ChartLocation, ChartSize);
            GR.FillRectangle(new SolidBrush(Color.FromArgb(215, 215, 215)), ChartRect);
            GR.DrawRectangle(GrayPen, ChartRect);

            // The 2 pixels taken off the height are for the border. MvHeight is pixels per mv
            // index unit.
            float MvHeight = (ChartSize.Height - 2) / (float)MvRange;

            // The drawable height is split into 59 steps, and OneThirdHgRange counts mv units per
            // step plus one. Example: 358/59 ≈ 6.07. An MvRange of 1000 gives 165, which is under
            // MaxMV, so HatchBlockCount is 100.
            float VerticalPixelSpacing = (ChartSize.Height - 2) / 59f;
            int OneThirdHgRange = (int)(MvRange / VerticalPixelSpacing) + 1;

            int HatchBlockCount;
            if (OneThirdHgRange < 35)
            {
                HatchBlockCount = 20;
            }
            else if (OneThirdHgRange < 100)
            {
                HatchBlockCount = 50;
            }
            else if (OneThirdHgRange < MaxMV)
            {
                HatchBlockCount = 100;
            }
            else
            {
                HatchBlockCount = 250;
            }

            float HorizontalPixelSpacing = (ChartSize.Width - 2) / (float)(DataAmount - 1);

            float HorizontalTickSpace = (ChartSize.Width - 2) / 5f;

            // A temperature label falls every 20 or 50 tenths, chosen the same way. TempRange 399
            // on a 358 px chart gives 66, so labels fall every 50 (5 degrees).
            int TemperatureGradSpacing = (int)(TempRange / VerticalPixelSpacing) + 1;
            if (TemperatureGradSpacing < 40)
            {
                TemperatureGradSpacing = 20;
            }
            else
            {
                TemperatureGradSpacing = 50;
            }

            // 25 is INHGTop - INHGBottom. On a 358 px chart, 25/6.07 + 1 = 5, which is under 40,
            // so a pressure label falls every 5 units. The 10-unit spacing needs a very short
            // chart.
            int WetTestGradSpacing = (int)(25 / VerticalPixelSpacing) + 1;
            if (WetTestGradSpacing < 40)
            {
                WetTestGradSpacing = 5;
            }
            else
            {
                WetTestGradSpacing = 10;
            }

            int[] MvY = new int[MaxMV * 10];
            float InMvPerPixel = (ChartSize.Height - 2) / (float)MvRange;
            int AdjBottom = ChartLocation.Y + ChartSize.Height;

            for (int I = 0; I < MaxMV * 10; I++)
            {
                // This is a lookup from mv index (0..MaxMV*10-1) to pixel row, clamped to the
                // chart's top and bottom rows. Example: chart at Y 20, height 360, MvBottom 1000,
                // MvTop 2000 gives MvHeight 358/1000 = 0.358. MvY[1500] = 380 - 0.358*500 = 201,
                // and MvY[1000] = 380 is clamped to 379.
                MvY[I] = (int)(AdjBottom - (MvHeight * (I - MvBottom)));
                if (MvY[I] < ChartLocation.Y)
                {
                    MvY[I] = ChartLocation.Y;
                }

                if (MvY[I] > ChartLocation.Y + ChartSize.Height - 1)
                {
                    MvY[I] = ChartLocation.Y + ChartSize.Height - 1;
                }
            }

            int[] TpY = new int[MaxTemp];
            float InTpPerPixel = (ChartSize.Height - 2) / (float)TempRange;
            for (int I = 0; I < MaxTemp; I++)
            {
                TpY[I] = (int)(AdjBottom - (InTpPerPixel * (I - TempBottom)));
                if (TpY[I] < ChartLocation.Y)
                {
                    TpY[I] = ChartLocation.Y;
                }

                if (TpY[I] > ChartLocation.Y + ChartSize.Height - 1)
                {
                    TpY[I] = ChartLocation.Y + ChartSize.Height - 1;
                }
            }

            int[] INHGpY = new int[INHGTop];

            float InPressurePerPixel = (ChartSize.Height - 2) / 25;
            for (int I = 0; I < INHGTop; I++)
            {
                INHGpY[I] = (int)(AdjBottom - (InPressurePerPixel * (I - INHGBottom)));
                if (INHGpY[I] < ChartLocation.Y)
                {
                    INHGpY[I] = ChartLocation.Y;
                }

                if (INHGpY[I] > ChartLocation.Y + ChartSize.Height - 1)
                {
                    INHGpY[I] = ChartLocation.Y + ChartSize.Height - 1;
                }
            }

            // There are 64 columns. Entry 0 is at the right edge and each later entry moves
            // InHrPerPixel to the left. Example: a chart 615 wide gives 613/63 ≈ 9.73 px per
            // entry. Entry 63 is pinned to the left edge so rounding cannot shift it.
            var LogVertLoc = new VertHelper[64];

            float InHrPerPixel = (ChartSize.Width - 2) / 63f;
            for (int I = 0; I < 63; I++)
            {
                LogVertLoc[I].X = (int)(ChartRect.Right - 1 - InHrPerPixel * I);
            }

            LogVertLoc[63].X = ChartRect.X + 1;

            // Draw scales
            try
            {
                GrayPen = GetPen(TickMarkColor, LineCap.Flat, 1);
                RectangleF LitBox = new RectangleF(ChartLocation.X - 35, MvY[0] - 20, 30, 40);
                GR.DrawString((MvBottom / 10).ToString(), TxtFont, TextBrush, LitBox, FR);
                GR.DrawLine(GrayPen, ChartLocation.X - 1, MvY[0], ChartLocation.X - 5, MvY[0]);

                Size TickSize = new Size(ChartSize.Width - 2, (int)(MvHeight * HatchBlockCount * 1)); // small area to hightlight every minorHG
                bool LitHighlighted = false;
                int TicklocY = 0;
                // Hatch bands alternate every HatchBlockCount units. Multiples of
                // 2*HatchBlockCount start a light band, and odd multiples start a dark one. Each
                // band hangs down from its row by TickSize and is clipped at the chart bottom.
                // With 100, the light band at 1200 covers down to 1100, and the dark band at 1100
                // covers down to 1000.
                for (int I = MvBottom + 1; I < MvTop; I++)
                {
                    if ((I % (HatchBlockCount * 2)) == 0)
                    {
                        System.Drawing.Rectangle TickRect = new System.Drawing.Rectangle(new System.Drawing.Point(ChartLocation.X + 1, MvY[I]), TickSize);
                        if (TickRect.Bottom > ChartRect.Bottom - 1)
                        {
                            TickRect.Height = ChartRect.Height - (TickRect.Top - ChartRect.Top) - 1;
                        }

                        GR.FillRectangle(new SolidBrush(LightHatch), TickRect);
                        LitHighlighted = false;
                        LitBox.Y = MvY[I] - 20;
                        GR.DrawString((I / 10).ToString(), TxtFont, TextBrush, LitBox, FR);
                        GR.DrawLine(GrayPen, ChartLocation.X - 1, MvY[I], ChartLocation.X - 5, MvY[I]);
                    }
                    else if ((I % (HatchBlockCount * 2)) == HatchBlockCount)
                    {
                        System.Drawing.Rectangle TickRect = new System.Drawing.Rectangle(new System.Drawing.Point(ChartLocation.X + 1, MvY[I]), TickSize);
                        if (TickRect.Bottom > ChartRect.Bottom - 1)
                        {
                            TickRect.Height = ChartRect.Height - (TickRect.Top - ChartRect.Top) - 1;
                        }

                        GR.FillRectangle(new SolidBrush(DarkBGC), TickRect);
                        LitHighlighted = true;
                        TicklocY = TickRect.Y;
                        LitBox.Y = MvY[I] - 20;
                        GR.DrawString((I / 10).ToString(), TxtFont, TextBrush, LitBox, FR);
                        GR.DrawLine(GrayPen, ChartLocation.X - 1, MvY[I], ChartLocation.X - 5, MvY[I]);
                    }
                }

                // If the topmost band drawn was dark, the strip from the chart top down to that
                // band is filled light so the alternation carries on to the top.
                if (LitHighlighted == true)
                {
                    System.Drawing.Rectangle TickRect = new System.Drawing.Rectangle(new System.Drawing.Point(ChartLocation.X + 1, ChartLocation.Y + 1), new Size(ChartRect.Width - 2, TicklocY - ChartRect.Y - 1));
                    GR.FillRectangle(new SolidBrush(LightHatch), TickRect);
                }
            }
            catch (Exception Ex)
            {
                // Each drawing section catches its own exception and prints it onto the chart, so
                // one failing section does not stop the later ones.
                GR.DrawString("Hatch exception - \r\n" + Ex.ToString(), MetricFont, TextBrush, 50, 50);
            }

            // right side of chart INHG scale
            try
            {
                GrayPen = GetPen(INHGColor, LineCap.Flat, 1);
                int ScaleStart = ChartLocation.X + ChartSize.Width;
                RectangleF LitBox = new RectangleF(ScaleStart + 32, INHGpY[0] - 20, 25, 40);
                GR.DrawLine(GrayPen, ScaleStart + 1, INHGpY[0], ScaleStart + 5, INHGpY[0]);

                for (int I = INHGBottom + 1; I < INHGTop - 1; I++)
                {
                    // Labels and the long ticks are drawn only on rows lower than y 120.
                    if (((I % WetTestGradSpacing) == 0) && (INHGpY[I] > 120))
                    {
                        LitBox.Y = INHGpY[I] - 20;
                        GR.DrawString(Logging.PondXmlFilter.NumToString(I, 1), BtmFont, TextBrush, LitBox, FR);
                        GR.DrawLine(GrayPen, ScaleStart + 1, INHGpY[I], ScaleStart + 27, INHGpY[I]);
                    }
                }
            }
            catch (Exception Ex)
            {
                GR.DrawString("INHG scale exception - \r\n" + Ex.ToString(), MetricFont, TextBrush, 50, 50);
            }

            // right side of chart temperature scale
            try
            {
                GrayPen = GetPen(TickMarkColor, LineCap.Flat, 1);
                int ScaleStart = ChartLocation.X + ChartSize.Width;
                RectangleF LitBox = new RectangleF(ScaleStart + 1, TpY[0] - 20, 25, 40);
                GR.DrawLine(GrayPen, ScaleStart + 1, TpY[0], ScaleStart + 5, TpY[0]);
                // The loop runs up to TempTop inclusive. That is within TpY only because TempTop
                // is clamped below MaxTemp.
                for (int I = (TempBottom + 1); I < (TempTop + 1); I++)
                {
                    if ((I % TemperatureGradSpacing) == 0)
                    {
                        LitBox.Y = TpY[I] - 20;
                        GR.DrawString((I / 10).ToString() + "°", BtmFont, TextBrush, LitBox, FR);
                        GR.DrawLine(GrayPen, ScaleStart + 1, TpY[I], ScaleStart + 5, TpY[I]);
                    }
                }
            }
            catch (Exception Ex)
            {
                GR.DrawString("Temp scale exception - \r\n" + Ex.ToString(), MetricFont, TextBrush, 50, 50);
            }

            // bottom scale ticks
            try
            {
                int ScaleStart = ChartLocation.Y + ChartSize.Height;
                GrayPen = GetPen(TickMarkColor, LineCap.Flat, 1);
                BluPen = GetPen(VerticalLineColor, LineCap.Flat, 1);
                // Each column's log index is recorded, and a short tick is drawn just under the
                // chart.
                for (int TickTime = 0; TickTime <= DataAmount - 1; TickTime++)
                {
                    LogVertLoc[TickTime].Pos = TickTime;
                    GR.DrawLine(GrayPen, LogVertLoc[TickTime].X, ScaleStart + 1, LogVertLoc[TickTime].X, ScaleStart + 3);
                }
            }
            catch (Exception Ex)
            {
                GR.DrawString("Draw vertical lines " + "\r\n" + Ex.ToString(), MetricFont, TextBrush, 50, 100);
            }

            // Draw legend
            GrayPen = GetPen(Color.Black, LineCap.Round, 1);
            int LegCount = 3;
            // The legend sits right of the chart at the chart's top, with three 20 px rows for MV,
            // Temp and INHG.
            System.Drawing.Point LegPt = new System.Drawing.Point(DrawSize.Width - LegendWidth - 15, ChartRect.Y);
            Size LegSz = new Size(LegendWidth, LegCount * 20);
            GraphicsPath LargePath = RoundRect.Create(new Rectangle(LegPt, LegSz), 5);
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            GR.FillPath(new SolidBrush(DarkBGC), LargePath);
            GR.DrawPath(GrayPen, LargePath);
            GR.SmoothingMode = SmoothingMode.Default;

            Rectangle FirstLegOne = new Rectangle(LegPt.X + 25, LegPt.Y, LegSz.Width - 35, 20);
            Rectangle FirstLegTwo = new Rectangle(LegPt.X + 25, LegPt.Y + 20, LegSz.Width - 35, 20);
            Rectangle FirstLegThree = new Rectangle(LegPt.X + 25, LegPt.Y + 40, LegSz.Width - 35, 20);

            GrayPen = GetPen(MvColor, LineCap.Round, TempLineWidth);
            BluPen = GetPen(TempColor, LineCap.Round, TempLineWidth);
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            GR.DrawLine(GrayPen, LegPt.X + 5, LegPt.Y + 10, LegPt.X + 20, LegPt.Y + 10);
            GR.DrawLine(BluPen, LegPt.X + 5, LegPt.Y + 30, LegPt.X + 20, LegPt.Y + 30);
            GR.SmoothingMode = SmoothingMode.Default;
            GR.DrawString("MV", TxtFont, TextBrush, FirstLegOne, FL);
            GR.DrawString("Temp", TxtFont, TextBrush, FirstLegTwo, FL);

            GrayPen = GetPen(INHGColor, LineCap.Round, TempLineWidth);
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            GR.DrawLine(GrayPen, LegPt.X + 5, LegPt.Y + 50, LegPt.X + 20, LegPt.Y + 50);
            GR.SmoothingMode = SmoothingMode.Default;
            GR.DrawString("INHG", TxtFont, TextBrush, FirstLegThree, FL);

            // draw main line graphs
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            try
            {
                System.Drawing.Point PrevPF = new System.Drawing.Point(0);
                System.Drawing.Point CurPF;
                bool OffBool;
                bool NoLastPoint = true;

                GrayPen = GetPen(INHGColor, LineCap.Round, TempLineWidth);
                BluPen = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);

                NoLastPoint = true;

                for (int TimeCount = 0; TimeCount < DataAmount; TimeCount++)
                {
                    // Pressure is divided by 10 to index INHGpY. Pressure 2905 gives index 290,
                    // and the hover box shows 29.05 INHG. Values at or beyond INHGTop (310) or
                    // INHGBottom (285) are pinned to the chart's top or bottom edge.
                    int CurMv = (LocalLog.Pressure(TimeCount) / 10);
                    // The first point has no segment into it: PrevPF is reset to (0,0), and
                    // IsEmpty is true only for (0,0). A real point always has X inside the chart,
                    // so it never reads as empty.
                    if (NoLastPoint)
                    {
                        PrevPF = new System.Drawing.Point(0);
                        NoLastPoint = false;
                    }

                    if (CurMv >= 3100 || CurMv >= INHGTop)
                    {
                        CurPF = new System.Drawing.Point(LogVertLoc[TimeCount].X, ChartRect.Top + 2);
                        OffBool = true;
                    }
                    else if (CurMv <= 0 || CurMv <= INHGBottom)
                    {
                        CurPF = new System.Drawing.Point(LogVertLoc[TimeCount].X, ChartRect.Bottom - 2);
                        OffBool = true;
                    }
                    else
                    {
                        CurPF = new System.Drawing.Point(LogVertLoc[TimeCount].X, INHGpY[CurMv]);
                        OffBool = false;
                    }

                    // A segment takes its pen from the point it ends on, so a segment running into
                    // an off-chart point is drawn whole in PenOffChartColor.
                    if (!(PrevPF.IsEmpty)) // Only not if no previous
                    {
                        if (OffBool == true)
                        {
                            GR.DrawLine(BluPen, PrevPF, CurPF);
                        }
                        else
                        {
                            GR.DrawLine(GrayPen, PrevPF, CurPF);
                        }
                    }

                    PrevPF = CurPF;
                }

                GrayPen = GetPen(TempColor, LineCap.Round, TempLineWidth);
                BluPen = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);

                NoLastPoint = true;

                for (int TimeCount = 0; TimeCount < DataAmount; TimeCount++)
                {
                    // Temperature is used directly as the TpY index, in tenths of a degree.
                    // Readings at or above TempTop, or at or below TempBottom, are pinned to an
                    // edge rather than indexed.
                    int CurMv = LocalLog.Temp(TimeCount);
                    if (NoLastPoint)
                    {
                        PrevPF = new System.Drawing.Point(0);
                        NoLastPoint = false;
                    }

                    if (CurMv >= MaxTemp || CurMv >= TempTop)
                    {
                        CurPF = new System.Drawing.Point(LogVertLoc[TimeCount].X, ChartRect.Top + 2);
                        OffBool = true;
                    }
                    else if (CurMv <= 0 || CurMv <= TempBottom)
                    {
                        CurPF = new System.Drawing.Point(LogVertLoc[TimeCount].X, ChartRect.Bottom - 2);
                        OffBool = true;
                    }
                    else
                    {
                        CurPF = new System.Drawing.Point(LogVertLoc[TimeCount].X, TpY[CurMv]);
                        OffBool = false;
                    }

                    if (!(PrevPF.IsEmpty)) // Only not if no previous
                    {
                        if (OffBool == true)
                        {
                            GR.DrawLine(BluPen, PrevPF, CurPF);
                        }
                        else
                        {
                            GR.DrawLine(GrayPen, PrevPF, CurPF);
                        }
                    }

                    PrevPF = CurPF;
                }

                GrayPen = GetPen(MvColor, LineCap.Round, TempLineWidth);
                BluPen = GetPen(PenOffChartColor, LineCap.Round, TempLineWidth);

                NoLastPoint = true;
                for (int TimeCount = 0; TimeCount < DataAmount; TimeCount++)
                {
                    // CaMv is divided by 10 to index MvY. CaMv 1500 gives index 150, the scale
                    // labels that row 15 (I / 10), and the hover box shows 15.00mv (CaMv * 0.01).
                    // Drawn last, so the mv line sits on top.
                    int CurMv = LocalLog.CaMv(TimeCount) / 10;
                    if (NoLastPoint)
                    {
                        PrevPF = new System.Drawing.Point(0);
                        NoLastPoint = false;
                    }

                    if (CurMv >= (MaxMV * 10) || CurMv >= MvTop)
                    {
                        CurPF = new System.Drawing.Point(LogVertLoc[TimeCount].X, ChartRect.Top + 2);
                        OffBool = true;
                    }
                    else if (CurMv <= 0 || CurMv <= MvBottom)
                    {
                        CurPF = new System.Drawing.Point(LogVertLoc[TimeCount].X, ChartRect.Bottom - 2);
                        OffBool = true;
                    }
                    else
                    {
                        CurPF = new System.Drawing.Point(LogVertLoc[TimeCount].X, MvY[CurMv]);
                        OffBool = false;
                    }

                    if (!(PrevPF.IsEmpty)) // Only not if no previous
                    {
                        if (OffBool == true)
                        {
                            GR.DrawLine(BluPen, PrevPF, CurPF);
                        }
                        else
                        {
                            GR.DrawLine(GrayPen, PrevPF, CurPF);
                        }
                    }

                    PrevPF = CurPF;
                }
            }
            catch (Exception Ex)
            {
                GR.DrawString("Main chart exception:\r\n" + Ex.ToString(), MetricFont, TextBrush, 50, 50);
            }

            GR.SmoothingMode = SmoothingMode.Default;

            // The hover display is drawn only on screen, never when printing.
            if (!ForPrint)
            {
                int TimeCount = 0;
                int MoveSize = MinPixelSpacing;

                // position and size of the data display in-chart...
                System.Drawing.Point MovePt = new System.Drawing.Point(LegPt.X, LegPt.Y + LegSz.Height + 15);
                // The box is MinPixelSpacing * 21 = 126 px tall and holds the time row plus four
                // value rows. MinHorizontalPixelSpacing (60) and MinMoveVelocity (70) are used
                // below as row offsets inside it, so changing those constants moves the
                // temperature row.
                Size MoveSz = new Size(LegSz.Width, MoveSize * 21);

                // area to be searched for each point
                Size RectFindSz = new Size((int)(InHrPerPixel + 1), (int)(Height * 0.9));
                int RectFindVert = (int)(Height * 0.05);
                int InHalfInHr = (int)(InHrPerPixel / 2);

                MoveRectFind = new System.Drawing.Rectangle[LogVertLoc.Length];
                for (int PointLoopCount = 0; PointLoopCount < LogVertLoc.Length; PointLoopCount++)
                {
                    MoveRectFind[PointLoopCount] = new System.Drawing.Rectangle(LogVertLoc[PointLoopCount].X - InHalfInHr, RectFindVert, RectFindSz.Width, RectFindSz.Height);
                }

                // On line, do display...
                GrayPen = GetPen(Color.Black, LineCap.Flat, 1);
                BluPen = GetPen(INHGColor, LineCap.Round, TempLineWidth); // 1
                RedPen = GetPen(MvColor, LineCap.Round, TempLineWidth); // 2
                for (int PointLoopCount = 0; PointLoopCount < LogVertLoc.Length; PointLoopCount++)
                {
                    TimeCount = PointLoopCount;
                    System.Drawing.Rectangle CurMoveRect = new System.Drawing.Rectangle(LogVertLoc[PointLoopCount].X - InHalfInHr, RectFindVert, RectFindSz.Width, RectFindSz.Height);
                    if (DesignMode) // Forcing this will allow them to see the control in the designer
                    {
                        MouseLocation.X = ChartRect.Left + 300;
                        MouseLocation.Y = ChartRect.Top + 100;
                    }

                    // With the mouse left or right of the chart, no column can match, so the
                    // search stops at once.
                    if (MouseLocation.X < ChartRect.Left || MouseLocation.X > ChartRect.Right)
                    {
                        break;
                    }
                    // No other points can match this test

                    if (MoveRectFind[PointLoopCount].Contains(MouseLocation)) // Draw hover area for this point only
                    {
                        GR.DrawLine(GrayPen, new System.Drawing.Point(LogVertLoc[PointLoopCount].X, ChartRect.Top - 3), new System.Drawing.Point(LogVertLoc[PointLoopCount].X, ChartRect.Bottom + 3));
                        GR.DrawLine(GrayPen, new System.Drawing.Point(LogVertLoc[PointLoopCount].X - 4, ChartRect.Top - 3), new System.Drawing.Point(LogVertLoc[PointLoopCount].X + 4, ChartRect.Top - 3));
                        GR.DrawLine(GrayPen, new System.Drawing.Point(LogVertLoc[PointLoopCount].X - 4, ChartRect.Bottom + 3), new System.Drawing.Point(LogVertLoc[PointLoopCount].X + 4, ChartRect.Bottom + 3));

                        System.Drawing.Rectangle LogRect = new System.Drawing.Rectangle(MovePt, MoveSz);
                        GraphicsPath BottomPath = RoundRect.Create(LogRect, 5);
                        Brush PathGradient = new LinearGradientBrush(LogRect, Color.FromArgb(190, 190, 190), Color.FromArgb(215, 215, 215), LinearGradientMode.Vertical);
                        GR.SmoothingMode = SmoothingMode.AntiAlias;
                        GR.FillPath(PathGradient, BottomPath);
                        GR.DrawPath(GrayPen, BottomPath);
                        GR.SmoothingMode = SmoothingMode.Default;

                        System.Drawing.Rectangle OutRectOne = new System.Drawing.Rectangle(MovePt.X + 5, MovePt.Y, LogRect.Width - 30, 40);
                        System.Drawing.Rectangle OutRectTwo = new System.Drawing.Rectangle(MovePt.X + 25, MovePt.Y + 40, LogRect.Width - 30, 20);
                        System.Drawing.Rectangle OutRectThree = new System.Drawing.Rectangle(MovePt.X + 25, MovePt.Y + MinHorizontalPixelSpacing, LogRect.Width - 30, 20);
                        System.Drawing.Rectangle OutRectFour = new System.Drawing.Rectangle(MovePt.X + 25, MovePt.Y + 80, LogRect.Width - 30, 20);
                        System.Drawing.Rectangle OutRectFive = new System.Drawing.Rectangle(MovePt.X + 25, MovePt.Y + 100, LogRect.Width - 5, 20);

                        try
                        {
                            StringBuilder toShow = new StringBuilder();

                            toShow.Append(LocalLog.ReadTime(TimeCount).ToString("MM-dd HH:mm"));
                            GR.DrawString(toShow.ToString(), TxtFont, TextBrush, OutRectOne, TcS);

                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(GetPen(MvColor, LineCap.Round, TempLineWidth), new System.Drawing.Point(LogRect.X + 5, LogRect.Y + 50), new System.Drawing.Point(LogRect.X + 20, LogRect.Y + 50));
                            GR.SmoothingMode = SmoothingMode.Default;
                            GR.DrawString((LocalLog.CaMv(TimeCount) * 0.01f).ToString("#.00") + "mv", HvrFont, TextBrush, OutRectTwo, FL);
                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(GetPen(TempColor, LineCap.Round, TempLineWidth), new System.Drawing.Point(LogRect.X + 5, LogRect.Y + MinMoveVelocity), new System.Drawing.Point(LogRect.X + 20, LogRect.Y + MinMoveVelocity));
                            GR.SmoothingMode = SmoothingMode.Default;

                            string TemperatureToShow;
                            if (ShowFahrenheit == true)
                            {
                                TemperatureToShow = (Fahrenheit(LocalLog.Temp(TimeCount)) * 0.1f).ToString("#.0") + "°F";
                            }
                            else
                            {
                                TemperatureToShow = (LocalLog.Temp(TimeCount) * 0.1f).ToString("#.0") + "°C";
                            }

                            GR.DrawString(TemperatureToShow, HvrFont, TextBrush, OutRectThree, FL);

                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.DrawLine(GetPen(INHGColor, LineCap.Round, TempLineWidth), new System.Drawing.Point(LogRect.X + 5, LogRect.Y + 90), new System.Drawing.Point(LogRect.X + 20, LogRect.Y + 90));
                            GR.SmoothingMode = SmoothingMode.Default;
                            GR.DrawString((LocalLog.Pressure(TimeCount) * 0.01f).ToString("#.00") + " INHG", HvrFont, TextBrush, OutRectFour, FL);

                            GR.SmoothingMode = SmoothingMode.AntiAlias;
                            GR.SmoothingMode = SmoothingMode.Default;
                            GR.DrawString((LocalLog.CalcSolu(TimeCount) * 0.01f).ToString("#.00") + "% Sat", HvrFont, TextBrush, OutRectFive, FL);
                        }
                        catch (Exception Ex)
                        {
                            GR.DrawString("Hover info:\r\n" + Ex.ToString(), MetricFont, TextBrush, 50, 150);
                            continue;
                        }

                        // Only the first column under the mouse gets a hover box. If drawing its
                        // text throws, the loop goes on to try the next column.
                        break;
                    }
                }
            }

            BackBrush.Dispose();
            GrayPen.Dispose();
            BluPen.Dispose();
            RedPen.Dispose();
            TextBrush.Dispose();
            MetricFont.Dispose();
            BtmFont.Dispose();
            TxtFont.Dispose();
            ValFont.Dispose();
            HvrFont.Dispose();
        }

        private static int Fahrenheit(int celsius)
        {
            // This works in tenths of a degree, and 320 is the 32.0 offset. Example: 250 (25.0 °C)
            // * 9 / 5 = 450, plus 320 gives 770 (77.0 °F). Integer division truncates, so 251 also
            // gives 771.
            return ((celsius * 9) / 5) + 320;
        }

        private static Pen GetPen(Color PenColor, LineCap CapType, int Width)
        {
            // Each call creates a new Pen with both caps set to CapType. The caller owns it.
            var P = new Pen(PenColor, Width);
            P.EndCap = CapType;
            P.StartCap = CapType;
            return P;
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BuoyChart";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
