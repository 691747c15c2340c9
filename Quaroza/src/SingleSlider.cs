/*
 * A WinForms user control that draws up to four side-by-side period columns. Each column has a
 * black ON line and a red OFF line, placed by integer set values between Min and Max, and the user
 * can drag those lines up and down. OnPaint turns set values into pixel rows in Ypoints and
 * records the ON and OFF handle rectangles. The mouse handlers hit-test those rectangles and map
 * the cursor back to set values through the same Ypoints, so dragging relies on a paint having
 * happened first. Mouse down arms a drag, mouse move picks a handle, moves it and repaints, and
 * mouse up ends the drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Quaroza
{
    public class SingleSlider : UserControl
    {

        // for sets

        const int MinWidthPerPeriod = 30;
        /// <summary>
        /// Pixel widths per period, scaled by NumPeriods in MinWidth and MaxWidth; for four periods
        /// these give 120 and 320.
        /// </summary>
        const int MaxWidthPerPeriod = 80;

        /// <summary>
        /// Top and bottom set values of the scale; the Max and Min setters keep them at least 10
        /// apart, with Max at most 200 and Min at least 0.
        /// </summary>
        int MaxSet = 100;
        int MinSet = 20;

        /// <summary>
        /// Backs ShowPeriod; when false OnPaint skips the label row and gives its height to the
        /// columns.
        /// </summary>
        bool showperiod = true;

        string Aname = "Aerator 1";

        /// <summary>
        /// IsMouseDown lasts from mouse down to mouse up. IsHandleMoving turns true once a move
        /// lands on a handle and stays true until mouse up, so one drag keeps the same handle even
        /// when the cursor leaves its rectangle.
        /// </summary>
        bool IsMouseDown;
        bool IsHandleMoving;
        //Determine if all periods are being moved (if true) otherwise only moving one period (if false)
        public bool GroupMovement;

        //Number of aerators
        int Anumber;

        /// <summary>
        /// Background colors are indexed by period number, not by column, so a color follows its
        /// period when FirstPeriod rotates the columns.
        /// </summary>
        Color[] PColors = new Color[4];
        Color linecolor = Color.FromArgb(220, 220, 220);

        /// <summary>
        /// Period index of the handle being dragged, set by the hit test in mouse move.
        /// </summary>
        int HandlePeriod;
        /// <summary>
        /// OnPaint turns on columns beyond the first only for 2, 3 or 4.
        /// </summary>
        int NumPeriods = 4;

        Point LastCursorPosition;

        /// <summary>
        /// The button sits at (2,2) and is sized on resize to fill the top band above the columns.
        /// </summary>
        SimpleButton NameButton = new SimpleButton();

        IContainer components;

        /// <summary>
        /// Raised from NameButton_Click with AeratorNumber as the argument.
        /// </summary>
        public event NewClickHandler NewClickEvent;

        public delegate void NewClickHandler(int Aerator);


        /// <summary>
        /// Holds the set values converted into y co-ordinate values
        /// </summary>
        int[] Ypoints = new int[201];

        /// <summary>
        /// ON and OFF set points for the four periods of the day.
        /// </summary>
        public int[] Pon = new int[4];
        /// <summary>
        /// OnPaint labels each value in tenths, so 52 shows as 5.2, and clamps values that fall
        /// outside the current Min and Max.
        /// </summary>
        public int[] Poff = new int[4];

        /// <summary>
        /// Holds the four ON and OFF slider handle locations
        /// </summary>
        Rectangle[] HandleRectON = new Rectangle[4];
        /// <summary>
        /// OnPaint fills these for each visible period and mouse move hit-tests them; ON rectangles
        /// hang below their line and OFF rectangles sit above theirs, both one handle size.
        /// </summary>
        Rectangle[] HandleRectOFF = new Rectangle[4];

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleSlider"/> class.
        /// </summary>
        public SingleSlider()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Double buffering keeps the repeated repaints during a drag from flickering.
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            PColors[0] = Color.FromArgb(143, 183, 143);    // Period colors
            PColors[1] = Color.FromArgb(196, 185, 131);
            PColors[2] = Color.FromArgb(141, 190, 203);
            PColors[3] = Color.FromArgb(141, 160, 203);
            for (int i = 0; i < 4; i++)
            {
                // Defaults start ON and OFF two apart and step by two per period: period 0 gets 50
                // and 52, period 3 gets 56 and 58.
                Pon[i] = 50 + (i * 2);
                Poff[i] = 52 + (i * 2);
            }

            MouseDown += new MouseEventHandler(SetPointsSlider_MouseDown);
            MouseUp += new MouseEventHandler(SetPointsSlider_MouseUp);
            MouseMove += new MouseEventHandler(SetPointsSlider_MouseMove);
            Resize += new EventHandler(Slider_Resize);
            // As a child control the button paints over the slider's top band, and clicks on it go
            // to the button rather than to the slider's mouse handlers.
            Controls.Add(NameButton);
            NameButton.Location = new Point(2, 2);
            NameButton.Click += new EventHandler(NameButton_Click);
        }

        private void NameButton_Click(object sender, EventArgs e)
        {
            // Raises the event with the current AeratorNumber, and only when a handler is
            // attached.
            if (NewClickEvent != null) NewClickEvent(AeratorNumber); // Raise or create altered event
        }

        public int AeratorNumber
        {
            get { return Anumber; }
            set { Anumber = value; }
        }

        public bool ShowPeriod
        {
            get { return showperiod; }
            set
            {
                showperiod = value;
                if (DesignMode) Invalidate();
            }
        }

        public int Max
        {
            get { return MaxSet; }
            set
            {
                // Max is limited by the current Min, so the order of assignment matters. With Min
                // 20, setting Max 25 gives 30. Ypoints has room for values up to the cap of 200.
                MaxSet = value;
                if (MaxSet > 200) MaxSet = 200;
                if (MaxSet < MinSet + 10) MaxSet = MinSet + 10;
                if (DesignMode) Invalidate();
            }
        }
        /// <summary>
        /// Min is held between 0 and Max minus 10, so with Max 100 a value of 95 becomes 90;
        /// setting Min before raising Max can leave it lower than asked.
        /// </summary>
        public int Min
        {
            get { return MinSet; }
            set
            {
                MinSet = value;
                if (MinSet < 0) MinSet = 0;
                if (MinSet > MaxSet - 10) MinSet = MaxSet - 10;
                if (DesignMode) Invalidate();
            }
        }

        /// <summary>
        /// The button caption changes only through this setter; the initial field value is not
        /// copied to the button by the constructor.
        /// </summary>
        public string AeratorName
        {
            get { return Aname; }
            set { Aname = value; NameButton.Text = value; }
        }

        /// <summary>
        /// These setters and the color setters repaint only in the designer; at run time the new
        /// value appears on the next paint, which may also clamp it.
        /// </summary>
        public int P1ON { get { return Pon[0]; } set { Pon[0] = value; if (DesignMode) Invalidate(); } }
        public int P1OFF { get { return Poff[0]; } set { Poff[0] = value; if (DesignMode) Invalidate(); } }
        public int P2ON { get { return Pon[1]; } set { Pon[1] = value; if (DesignMode) Invalidate(); } }
        public int P2OFF { get { return Poff[1]; } set { Poff[1] = value; if (DesignMode) Invalidate(); } }
        public int P3ON { get { return Pon[2]; } set { Pon[2] = value; if (DesignMode) Invalidate(); } }
        public int P3OFF { get { return Poff[2]; } set { Poff[2] = value; if (DesignMode) Invalidate(); } }
        public int P4ON { get { return Pon[3]; } set { Pon[3] = value; if (DesignMode) Invalidate(); } }
        public int P4OFF { get { return Poff[3]; } set { Poff[3] = value; if (DesignMode) Invalidate(); } }

        public Color Period1Color
        {
            get { return PColors[0]; }
            set { PColors[0] = value; if (DesignMode) Invalidate(); }
        }

        public Color Period2Color
        {
            get { return PColors[1]; }
            set { PColors[1] = value; if (DesignMode) Invalidate(); }
        }

        public Color Period3Color
        {
            get { return PColors[2]; }
            set { PColors[2] = value; if (DesignMode) Invalidate(); }
        }

        public Color Period4Color
        {
            get { return PColors[3]; }
            set { PColors[3] = value; if (DesignMode) Invalidate(); }
        }

        public Color LineColor
        {
            get { return linecolor; }
            set { linecolor = value; if (DesignMode) Invalidate(); }
        }

        public int NumberPeriods
        {
            get
            {
                return NumPeriods;
            }
            set
            {
                NumPeriods = value;
                // Unlike the other setters this one always repaints, because the column layout
                // depends on the count.
                Invalidate();
                if (DesignMode) Invalidate();
            }
        }

        int First_Period = 0;
        /// <summary>
        /// FirstPeriod is 1-based here but First_Period is 0-based, and it chooses which period
        /// fills the leftmost column. A value above NumPeriods picks the last period and 0 picks
        /// the first; with four periods, setting 3 stores 2 and reads back 3.
        /// </summary>
        public int FirstPeriod
        {
            get
            {
                return First_Period + 1;
            }
            set
            {
                if (value > NumPeriods) First_Period = NumPeriods - 1;
                else if (value == 0) First_Period = 0;
                else
                    First_Period = value - 1;
                Invalidate();
                if (DesignMode) Invalidate();
            }
        }

        /// <summary>
        /// With three periods MinWidth is 90 and MaxWidth is 240.
        /// </summary>
        public int MinWidth
        {
            get { return NumPeriods * MinWidthPerPeriod; }

        }

        public int MaxWidth
        {
            get { return NumPeriods * MaxWidthPerPeriod; }

        }
        /// <summary>
        /// Draws the columns, the grid and each visible period's ON and OFF lines with their
        /// labels. As a side effect it refills Ypoints and the handle rectangles that mouse move
        /// reads.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Set up a rectangle equal in size to the PictureBox display area.
            float AdjustTop = 0.09f;
            // The height is split into fractions: a 9% top band for the name button, the columns,
            // and a label row of about 5% that the columns take over when labels are hidden.
            float AdjustHeight = 0.86f;
            if (!showperiod) AdjustHeight = 0.91f;
            float AdjustSpace = 1 - AdjustHeight - AdjustTop;
            base.OnPaint(pe);

            Graphics g = pe.Graphics;
            SolidBrush b1 = new SolidBrush(Color.Black);
            SolidBrush b2;
            Pen LinePen = new Pen(b1);
            Pen LineSet = new Pen(linecolor);
            Pen BlackPen = new Pen(Color.Black);
            BlackPen.Width = 1;
            LinePen.Width = 1;

            // Label font height is half a column width less one pixel, at least 1 and capped at 26
            // below; a 300 px control with four periods gives 36.5, which becomes 26.
            Font af = new Font("Arial", Math.Max(1f, (float)this.Width / NumPeriods / 2 - 1), FontStyle.Regular, GraphicsUnit.Pixel);
            // Period label font is a thirty-second of the height, e.g. 12 px for a 400 px tall
            // control.
            Font smallFont = new Font("Arial", Math.Max(1, this.Height / 32), FontStyle.Regular, GraphicsUnit.Pixel);
            if (af.Size > 26) { af.Dispose(); af = new Font("Arial", 26, FontStyle.Regular, GraphicsUnit.Pixel); }
            Point BottomPoint = new Point(),
                TopPoint = new Point();

            Rectangle rb = new Rectangle();
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // Each handle is four pixels narrower than a column and 7% of the control height tall;
            // this size serves both as the text box and as the hit area.
            Size HandleSize = new Size((int)((float)this.Width / NumPeriods - 4), (int)(Height * 0.07));



            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // This local array hides the ShowPeriod property, which is why the label check below
            // goes through this.ShowPeriod.
            bool[] ShowPeriod = new bool[4];
            ShowPeriod[0] = true;
            switch (NumPeriods)
            {
                case 2:
                    ShowPeriod[1] = true;
                    ShowPeriod[2] = false;
                    ShowPeriod[3] = false;
                    break;
                case 3:
                    ShowPeriod[1] = true;
                    ShowPeriod[2] = true;
                    ShowPeriod[3] = false;
                    break;
                case 4:
                    ShowPeriod[1] = true;
                    ShowPeriod[2] = true;
                    ShowPeriod[3] = true;
                    break;
            }
            try
            {
                // Column starts are truncated multiples of Width / NumPeriods, and the fourth
                // column takes what remains less one pixel. For Width 300 with four periods the
                // starts are 0, 75, 150, 225 and the widths 75, 75, 75, 74.
                Point[] PeriodStart = new Point[4];
                int[] Width = new int[4];
                PeriodStart[0] = new Point(0, (int)(Height * AdjustTop));
                PeriodStart[1] = new Point((int)(((float)this.Width / (float)NumPeriods) * 1), (int)(Height * AdjustTop));
                PeriodStart[2] = new Point((int)(((float)this.Width / (float)NumPeriods) * 2), (int)(Height * AdjustTop));
                PeriodStart[3] = new Point((int)(((float)this.Width / (float)NumPeriods) * 3), (int)(Height * AdjustTop));
                Width[0] = (int)(((float)this.Width / (float)NumPeriods));
                Width[1] = PeriodStart[2].X - PeriodStart[1].X;
                Width[2] = PeriodStart[3].X - PeriodStart[2].X;
                Width[3] = this.Width - PeriodStart[3].X - 1;

                rb.Height = (int)(Height * AdjustHeight);
                rb.Width = (int)((float)this.Width / (float)NumPeriods);
                rb.Y = (int)(Height * AdjustTop);
                for (int i = 0; i < 4; i++)
                {
                    if (ShowPeriod[i])
                    {
                        // Columns are rotated by First_Period: with four periods and FirstPeriod
                        // 2, the columns show periods 1, 2, 3, 0, labelled #2, #3, #4, #1.
                        int CurPeriod = (i + First_Period) % NumPeriods;
                        SolidBrush b4 = new SolidBrush(PColors[CurPeriod]);
                        rb.X = PeriodStart[i].X;
                        rb.Width = Width[i] - 1;
                        g.FillRectangle(b4, rb);
                        b4.Dispose();
                        g.DrawRectangle(BlackPen, rb);
                        if (this.ShowPeriod)
                        {
                            // The label box sits two pixels below the column and spans the label
                            // band.
                            Rectangle rl = new Rectangle(PeriodStart[i].X, rb.Height + rb.Y + 2, Width[i] - 1, (int)(Height * AdjustSpace));
                            b2 = new SolidBrush(this.ForeColor);
                            g.DrawString("#" + (CurPeriod + 1), smallFont, b2, rl, sf);
                            b2.Dispose();
                        }
                    }
                }

                // Pixels per set unit over the column height, used to map values to rows below.
                double each = Height * AdjustHeight / (MaxSet - MinSet);


                TopPoint.X = 0;
                BottomPoint.X = this.Width;
                string st = "";
                Rectangle MainStatusField = new Rectangle(0, 0, this.Width, (int)(Height * 0.05));

                for (int i = MinSet; i <= MaxSet; i++)
                {
                    // Ypoints maps a set value to a y pixel, with higher values nearer the top.
                    // With Height 400, Max 100 and Min 20, each is 344/80 = 4.3, so value 50 lands
                    // at 50*4.3 + 36 = 251. Only MinSet to MaxSet are filled here, and mouse
                    // dragging reads these values from the last paint.
                    Ypoints[i] = (int)((MaxSet - i) * each + Height * AdjustTop);
                    TopPoint.Y = BottomPoint.Y = Ypoints[i];
                    // A grid line is drawn every 5 units, below the top edge.
                    if (i % 5 == 0 && i < MaxSet)
                    {
                        g.DrawLine(LineSet, TopPoint, BottomPoint);
                    }
                }

                //*********************** draw handle and markers
                rb.X = 0;
                rb.Y = 3;
                rb.Width = this.Width;
                rb.Height = (int)(Height * AdjustTop);
                LinePen.Width = 2;
                rb.Size = HandleSize;
                for (int i = 0; i < 4; i++)
                {
                    if (ShowPeriod[i])
                    {
                        int CurPeriod = (i + First_Period) % NumPeriods;
                        // Clamping here writes back into Pon and Poff, so painting itself can
                        // change the set values: ON is kept in MinSet+2 to MaxSet-1 and OFF in
                        // MinSet+1 to MaxSet. With Min 20 and Max 100, an ON of 10 becomes 22.
                        if (Pon[CurPeriod] > MaxSet - 1) Pon[CurPeriod] = MaxSet - 1;

                        if (Poff[CurPeriod] > MaxSet) Poff[CurPeriod] = MaxSet;
                        if (Pon[CurPeriod] < MinSet + 2) Pon[CurPeriod] = MinSet + 2;

                        if (Poff[CurPeriod] < MinSet + 1) Poff[CurPeriod] = MinSet + 1;
                        // inset and extra size the triangles at each end of a line, a third of the
                        // column wide and Height/90 + width/30 tall; height 400 and width 75 give
                        // inset 25 and extra 4 + 2 = 6.
                        int inset = Width[i] / 3;
                        int extra = Height / 90 + Width[i] / 30;
                        TopPoint.Y = BottomPoint.Y = Ypoints[Pon[CurPeriod]];
                        TopPoint.X = PeriodStart[i].X + 2;
                        BottomPoint.X = PeriodStart[i].X + Width[i] - 2;
                        // The ON hit rectangle starts at the left end of the line and extends
                        // downward; the text box is then shifted down by extra, after the
                        // rectangle is stored, so the text clears the triangles.
                        rb.Location = TopPoint;
                        HandleRectON[CurPeriod] = rb;
                        rb.Location = new Point(rb.Location.X, rb.Location.Y + extra);
                        LinePen.Color = Color.Black;
                        // Line thickness is a fiftieth of the column width, truncated, so columns
                        // under 50 px get a pen width of 0.
                        LinePen.Width = (int)(Width[i] / 50);
                        // Antialiasing is off only while the straight line is drawn and back on
                        // for the triangles and text.
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        g.DrawLine(LinePen, TopPoint, BottomPoint);
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                        using (var fill = new SolidBrush(Color.Black)) g.FillPolygon(fill, new Point[] { TopPoint, new Point(TopPoint.X + inset, TopPoint.Y), new Point(TopPoint.X + inset, TopPoint.Y + extra) });
                        using (var fill = new SolidBrush(Color.Black)) g.FillPolygon(fill, new Point[] { BottomPoint, new Point(BottomPoint.X - inset, BottomPoint.Y), new Point(BottomPoint.X - inset, BottomPoint.Y + extra) });

                        // One decimal place comes from splitting tenths: 52 becomes "5.2" and 100
                        // becomes "10.0".
                        st = Pon[CurPeriod] / 10 + "." + Pon[CurPeriod] % 10;
                        LinePen.Color = Color.Black;

                        g.DrawString(st, af, b1, rb, sf);
                        TopPoint.Y = BottomPoint.Y = Ypoints[Poff[CurPeriod]];
                        TopPoint.X = PeriodStart[i].X + 2;
                        BottomPoint.X = PeriodStart[i].X + Width[i] - 2;
                        rb.Location = TopPoint;
                        // The OFF box is lifted by its own height so it sits above the red line,
                        // mirroring the ON box below the black line; its triangles also point
                        // upward.
                        rb.Y = rb.Y - rb.Height;
                        LinePen.Color = Color.Red;
                        LinePen.Width = (int)(Width[i] / 50);
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        g.DrawLine(LinePen, TopPoint, BottomPoint);
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        using (var fill = new SolidBrush(Color.Red)) g.FillPolygon(fill, new Point[] { TopPoint, new Point(TopPoint.X + inset, TopPoint.Y), new Point(TopPoint.X + inset, TopPoint.Y - extra) });
                        using (var fill = new SolidBrush(Color.Red)) g.FillPolygon(fill, new Point[] { BottomPoint, new Point(BottomPoint.X - inset, BottomPoint.Y), new Point(BottomPoint.X - inset, BottomPoint.Y - extra) });
                        // The rectangle is stored before the text box is lifted by extra, so the
                        // hit area stays against the line.
                        HandleRectOFF[CurPeriod] = rb;
                        rb.Location = new Point(rb.Location.X, rb.Location.Y - extra);
                        LinePen.Color = Color.Black;
                        st = Poff[CurPeriod] / 10 + "." + Poff[CurPeriod] % 10;
                        g.DrawString(st, af, b1, rb, sf);
                    }
                }
                BlackPen.Width = 2;
                // The outer frame covers the top band and the columns but not the label row.
                g.DrawRectangle(BlackPen, 0, 0, this.Width - 1, (int)(Height * (AdjustHeight + AdjustTop)));

            }
            catch (Exception er)
            {
                // Any exception while drawing is shown as text at the top-left instead of being
                // thrown, and the disposals below still run.
                g.DrawString(er.ToString(), smallFont, b1, 0, 0);
            }
            b1.Dispose(); LinePen.Dispose(); LineSet.Dispose(); BlackPen.Dispose();
            af.Dispose(); smallFont.Dispose(); sf.Dispose();
        }

        /// <summary>
        /// A left press arms a drag, with Ctrl held choosing group movement; a right press always
        /// arms a group drag. Other buttons leave the state unchanged.
        /// </summary>
        private void SetPointsSlider_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IsMouseDown = true;
                LastCursorPosition = new Point(e.X, e.Y);
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    GroupMovement = true;
                }
                else
                {
                    GroupMovement = false;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                IsMouseDown = true;
                LastCursorPosition = new Point(e.X, e.Y);
                GroupMovement = true;
            }
        }

        private void SetPointsSlider_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends the drag, so the next drag must hit a handle again.
            IsMouseDown = false;
            IsHandleMoving = false;
        }

        /// <summary>
        /// HandleONOFF is 1 while an ON line is dragged and 0 for an OFF line.
        /// </summary>
        int HandleONOFF;

        /// <summary>
        /// Last set value applied in this drag, so hovering over the same rows does not reapply it;
        /// reset to 0 each time a handle is picked.
        /// </summary>
        int lastmoved;

        /// <summary>
        /// Moves the ON or OFF handle being dragged.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void SetPointsSlider_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsMouseDown)                                      // Slider handle being moved
            {
                int setdiff;
                int iy;
                int newy;
                // A handle is picked only while none is held, using period indices as stored by
                // OnPaint. If an ON and an OFF rectangle both contain the point, ON wins because
                // it is checked second; across periods the highest index wins.
                if (!IsHandleMoving)
                {
                    /************  Check if either On or OFF is clicked **********************/
                    for (int i = 0; i < NumPeriods; i++)                                        // determine closest handle to be moved
                    {
                        if (HandleRectOFF[i].Contains(e.Location))
                        {
                            lastmoved = 0;
                            HandlePeriod = i;
                            HandleONOFF = 0;
                            IsHandleMoving = true;
                        }
                        if (HandleRectON[i].Contains(e.Location))
                        {
                            lastmoved = 0;
                            HandlePeriod = i;
                            HandleONOFF = 1;
                            IsHandleMoving = true;
                        }
                    }
                }

                if (IsHandleMoving)
                {
                    if (HandleONOFF == 0)
                    {
                        // OFF snapping tries values MinSet+3 through MaxSet-4 from low (lower
                        // rows) upward, matching a value whose row is 0 to 4 pixels below the
                        // cursor; the first match that differs from lastmoved is applied.
                        for (int i = MinSet + 3; i < MaxSet - 3; i++)     // determine closest y draw point
                        {
                            if (e.Y == Ypoints[i] || e.Y + 1 == Ypoints[i] || e.Y + 2 == Ypoints[i] || e.Y + 3 == Ypoints[i] || e.Y + 4 == Ypoints[i])
                            {
                                if (lastmoved != i)
                                {
                                    if (!GroupMovement)
                                    {
                                        // A single OFF drag keeps the ON-to-OFF gap: with ON 50
                                        // and OFF 52, dragging OFF to 60 sets ON to 58, then
                                        // clamps ON to MinSet+2 through MaxSet-5.
                                        setdiff = Poff[HandlePeriod] - Pon[HandlePeriod];
                                        Poff[HandlePeriod] = i;
                                        newy = i - setdiff;
                                        if (newy < MinSet + 2) newy = MinSet + 2;
                                        if (newy > MaxSet - 5) newy = MaxSet - 5;
                                        Pon[HandlePeriod] = newy;
                                    }
                                    else
                                    {
                                        // A group OFF drag shifts all four periods' ON and OFF by
                                        // the same amount, whatever NumPeriods is. It then clamps
                                        // OFF to MinSet+7..MaxSet-5 and ON to MinSet+5..MaxSet-6,
                                        // which can narrow gaps near the ends.
                                        iy = i - Poff[HandlePeriod];
                                        for (int j = 0; j < 4; j++)
                                        {
                                            Poff[j] = Poff[j] + iy;
                                            Pon[j] = Pon[j] + iy;
                                            if (Poff[j] > MaxSet - 5) Poff[j] = MaxSet - 5;
                                            if (Pon[j] > MaxSet - 6) Pon[j] = MaxSet - 6;
                                            if (Poff[j] < MinSet + 7) Poff[j] = MinSet + 7;
                                            if (Pon[j] < MinSet + 5) Pon[j] = MinSet + 5;
                                        }
                                    }
                                    lastmoved = i;
                                    // The repaint refreshes Ypoints and the handle rectangles that
                                    // the next move uses; break stops after one applied value per
                                    // move.
                                    Invalidate();
                                    break;
                                }
                            }
                        }
                    }
                    if (HandleONOFF == 1)
                    {
                        // ON snapping mirrors the OFF case: values MinSet+2 through MaxSet-4,
                        // matching rows 0 to 4 pixels above the cursor.
                        for (int i = MinSet + 2; i < MaxSet - 3; i++)     // determine closest y draw point
                        {
                            if (e.Y == Ypoints[i] || e.Y - 1 == Ypoints[i] || e.Y - 2 == Ypoints[i] || e.Y - 3 == Ypoints[i] || e.Y - 4 == Ypoints[i])
                            {
                                if (lastmoved != i)
                                {
                                    if (!GroupMovement)
                                    {
                                        // A single ON drag pushes OFF to one above ON when it
                                        // would be at or below it; moving ON to 55 with OFF at 52
                                        // makes OFF 56.
                                        Pon[HandlePeriod] = i;
                                        if (Poff[HandlePeriod] <= i) Poff[HandlePeriod] = i + 1;
                                    }
                                    else
                                    {
                                        // A group ON drag shifts only the ON values. Each OFF is
                                        // raised to one above its ON before ON is clamped to
                                        // MinSet+5..MaxSet-5, and OFF values already higher stay
                                        // put.
                                        iy = i - Pon[HandlePeriod];
                                        for (int j = 0; j < 4; j++)
                                        {
                                            Pon[j] = Pon[j] + iy;
                                            if (Poff[j] <= Pon[j]) Poff[j] = Pon[j] + 1;
                                            if (Pon[j] > MaxSet - 5) Pon[j] = MaxSet - 5;
                                            if (Pon[j] < MinSet + 5) Pon[j] = MinSet + 5;
                                        }
                                    }
                                    lastmoved = i;
                                    Invalidate();
                                    break;
                                }
                            }
                        }

                    }
                }

            }
        }
        //end of function







        /// <summary>
        /// Slider_s the resize.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Slider_Resize(object sender, EventArgs e)
        {
            // The button is resized to the full width less 4 px and 8.5% of the height, inside the
            // 9% top band, with a font of Width/8 pixels, e.g. 30 px for a 240 px wide control.
            Invalidate();
            NameButton.Size = new Size(this.Width - 4, (int)(Height * 0.085));
            NameButton.Font = new Font("Arial", Width / 8f, FontStyle.Regular, GraphicsUnit.Pixel);

        }
        private static Color DarkenColor(Color Original)
        {
            // Halves each RGB channel and returns an opaque color, so (143,183,143) becomes
            // (71,91,71).
            return Color.FromArgb(Original.R / 2, Original.G / 2, Original.B / 2);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose; base.Dispose then
            // disposes child controls such as the name button.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize all components that are required for the control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
    //end of class
}
//end of namespace
