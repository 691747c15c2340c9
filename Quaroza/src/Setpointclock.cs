/*
 * Draws a 24-hour dial split into up to four coloured periods and lets the user drag each period's
 * start handle around the rim. Each period start is held as a slot index from 0 to 95, one slot
 * per 15 minutes, and exposed in minutes through the PR*Time properties. OnPaint draws the face
 * and also fills the Locations and RecLocations tables that the mouse handlers read, so hit
 * testing only works after at least one paint. A mouse press arms a drag, the first move over a
 * handle's hit square selects it, and later moves push neighbouring handles to keep a one-hour
 * gap. The drag ends on release. The embedded radio group switches between 2, 3 and 4 periods.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Quaroza
{

    public class Setpointclock : Control
    {
        public delegate void PeriodsChanged();
        public delegate void ValuesChanged();
        /// <summary>
        /// Raised only when the user picks an item in the radio group; the PR3Enable and PR4Enable
        /// setters suppress it through SetToggle.
        /// </summary>
        public event PeriodsChanged PeriodChangedEvent;
        /// <summary>
        /// Raised from MouseUp after a drag that actually moved a handle, not on every intermediate
        /// move.
        /// </summary>
        public event PeriodsChanged ValueChangedEvent;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Minutes per slot: 96 slots of 15 minutes cover 1440 minutes, so each slot spans 360/96 =
        /// 3.75 degrees of the dial.
        /// </summary>
        const int MinPerPrd = 15;
        private bool P3Enable = true;
        private bool P4Enable = true;
        /// <summary>
        /// Derived from the two enable flags rather than stored, so P4Enable wins even if P3Enable
        /// were false.
        /// </summary>
        public int NumPeriods { get
            {
                if (P4Enable) return 4;
                if (P3Enable) return 3;
                return 2;
            } }
        private DevExpress.XtraEditors.RadioGroup radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
        /// <summary>
        /// Set while a property setter changes the radio group's selection, so the
        /// SelectedIndexChanged handler ignores the echo instead of rewriting the flags and raising
        /// PeriodChangedEvent.
        /// </summary>
        private bool SetToggle = false;
        
        /// <summary>
        /// Only a true value touches the child controls, removing the radio group; the flag also
        /// makes the mouse handlers return early and stops OnPaint from drawing spokes and handles.
        /// </summary>
        public bool DisableMovement { get => disablemovement; set 
            {
                if(value)
                {
                    Controls.Remove(radioGroup1);
                }
                disablemovement = value; 
            } }
        private bool disablemovement = false;
        /// <summary>
        /// Index 0, 1 and 2 match the items "2", "3" and "4" added in the constructor, so the
        /// chosen item sets how many periods are drawn and can be dragged.
        /// </summary>
        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SetToggle) return;
            if (radioGroup1.SelectedIndex == 0) { P3Enable = false; P4Enable = false; }
            if (radioGroup1.SelectedIndex == 1) { P3Enable = true; P4Enable = false; }
            if (radioGroup1.SelectedIndex == 2) { P4Enable = true; P3Enable = true; }
            PeriodChangedEvent?.Invoke();
            Invalidate();
        }
        /// <summary>
        /// Font size follows the mean of width and height, for example a 200 by 200 control gives
        /// 200 / 25 = 8 pixels; the group sits in a 20-pixel strip along the bottom edge, Width /
        /// 2.5 wide (80 pixels at width 200).
        /// </summary>
        private void SetPointsClock_Resize(object sender, EventArgs e)
        {
            int DevReturn = (Width + Height) / 2;
            var font = new Font("Arial", DevReturn / 25f,
                                              FontStyle.Regular, GraphicsUnit.Pixel);
            radioGroup1.Location = new Point(0, Height - 20);
            radioGroup1.Font = font;
            radioGroup1.Size = new Size((int)(Width / 2.5), 20);
        }
        Color Period1Color = Color.FromArgb(143,183,143);
        Color Period2Color = Color.FromArgb(196,185,131);
        Color Period3Color = Color.FromArgb(141,190, 203);
        Color Period4Color = Color.FromArgb(220, 190, 50);
        /// <summary>
        /// At run time these setters do not repaint, so a caller changing a colour must invalidate
        /// the control to see it.
        /// </summary>
        public Color Pr1Color { get => Period1Color; set { Period1Color = value; if (this.DesignMode) { Invalidate(); } } }
        public Color Pr2Color { get => Period2Color; set { Period2Color = value; if (this.DesignMode) { Invalidate(); } } }

        public Color Pr3Color { get => Period3Color; set { Period3Color = value; if (this.DesignMode) { Invalidate(); } } }
        public Color Pr4Color { get => Period4Color; set { Period4Color = value; if (this.DesignMode) { Invalidate(); } } }

        /// <summary>
        /// False selects item "2" and clears both flags; true selects item "3" and sets only
        /// P3Enable, leaving P4Enable as it was. Because SetToggle is set, no event is raised and
        /// no repaint is requested here.
        /// </summary>
        public bool PR3Enable
        {
            get => P3Enable;
            set
            {
                SetToggle = true;
                if (!value)
                {
                    radioGroup1.SelectedIndex = 0;
                    P3Enable = P4Enable = value;
                }
                else
                {
                    radioGroup1.SelectedIndex = 1;
                    P3Enable = value;
                }
                SetToggle = false;
            }
        }
        /// <summary>
        /// True selects item "4" and turns on both periods 3 and 4; false clears only P4Enable and
        /// leaves the radio group selection unchanged.
        /// </summary>
        public bool PR4Enable
        {
            get => P4Enable; set
            {
                SetToggle = true;
                if (value)
                {
                    radioGroup1.SelectedIndex = 2;
                    P3Enable = P4Enable = value;
                }
                else
                {
                    P4Enable = value;
                }
                SetToggle = false;
            }
        }
        /// <summary>
        /// Slot indexes of each period's start. The drawing and drag code assume Pr2 &lt; Pr3 &lt;
        /// Pr4 &lt; Pr1, with period 1 wrapping past midnight back to Pr2; the defaults are 00:00,
        /// 05:00, 10:00 and 15:00.
        /// </summary>
        private int Pr1 = 60;
        private int Pr2 = 0;
        private int Pr3 = 20;
        private int Pr4 = 40;

        /// <summary>
        /// Times are minutes after midnight. Values of 1440 or more are ignored, and others are
        /// truncated to a whole slot, so setting 905 stores slot 60 and reads back as 900. The
        /// setters neither repaint nor enforce the slot order.
        /// </summary>
        public int PR1Time { get => Pr1 * MinPerPrd; set { if (value < 1440) Pr1 = value / MinPerPrd; } }

        public int PR2Time { get => Pr2 * MinPerPrd; set { if (value < 1440) Pr2 = value / MinPerPrd; } }

        public int PR3Time { get => Pr3 * MinPerPrd; set { if (value < 1440) Pr3 = value / MinPerPrd; } }

        public int PR4Time
        {
            get => Pr4 * MinPerPrd;
            set { if (value < 1440) Pr4 = value / MinPerPrd; }
        }

        enum PLoc
        {
            P1, P2, P3, P4, None
        }

        /// <summary>
        /// IsMouseDown tracks a held left button; IsHandleMoving and HandleMoving record which
        /// handle the current drag has captured.
        /// </summary>
        private bool IsMouseDown = false, IsHandleMoving = false;
        /// <summary>
        /// Rim point of each of the 96 slots, recomputed on every paint from the current size.
        /// </summary>
        Point[] Locations = new Point[96];
        /// <summary>
        /// Hit squares centred on each rim point, 12% of the dial side wide, so they are larger
        /// than the drawn handles and overlap their neighbours.
        /// </summary>
        Rectangle[] RecLocations = new Rectangle[96];
        Rectangle HandleP1 = new Rectangle(),
                  HandleP2 = new Rectangle(),
                  HandleP3 = new Rectangle(),
                  HandleP4 = new Rectangle();
        /// <summary>
        /// Both are reduced to the shorter side during painting, so the dial stays circular and
        /// fits inside a non-square control.
        /// </summary>
        int ThisWidth = 200, ThisHeight = 200;
        Size Handlesize;
        public bool Norvizo = false;
        PLoc HandleMoving = PLoc.None;

        /// <summary>
        /// InitializeComponent must run first because it attaches the mouse and resize handlers
        /// that the control relies on.
        /// </summary>
        public Setpointclock()
        {
            // This call is required by the designer.
            InitializeComponent();

            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            if(disablemovement) return;
            if (this.DesignMode && disablemovement) return;
            // Uses the height at construction time; SetPointsClock_Resize moves and resizes the
            // group whenever the control's size changes.
            radioGroup1.Location = new Point(5, Height - 20);
            radioGroup1.Name = "radioGroup1";
            radioGroup1.Properties.Appearance.BackColor = Color.Transparent;
            radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "2"), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "3"), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "4")});
            radioGroup1.Size = new Size(100, 20);
            radioGroup1.TabIndex = 4;
            radioGroup1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroup1.ToolTip = "Period enables";
            radioGroup1.ShowToolTips = true;
            this.Controls.Add(radioGroup1);
            // The handler is attached after the items are added, so filling the group does not
            // fire it.
            radioGroup1.SelectedIndexChanged += radioGroup1_SelectedIndexChanged;

        }

        /// <summary>
        /// Paints the period pies, rim rings, hour numbers, hands, spokes, handles and period
        /// labels in that order, so later items draw over earlier ones. Along the way it rebuilds
        /// the slot geometry used for hit testing.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            ThisWidth = Width;
            ThisHeight = Height;
            if (ThisWidth > ThisHeight) ThisWidth = ThisHeight;
            if (ThisHeight > ThisWidth) ThisHeight = ThisWidth;
            base.OnPaint(pe);
            Graphics e = pe.Graphics;
            try
            {
                SolidBrush P1 = new SolidBrush(Period1Color);
                SolidBrush P2 = new SolidBrush(Period2Color);
                SolidBrush P3 = new SolidBrush(Period3Color);
                SolidBrush P4 = new SolidBrush(Period4Color);
                SolidBrush SilverBrush = new SolidBrush(Color.FromArgb(194, 194, 194));
                Pen BlackPen = new Pen(Color.Black);
                Pen BrownPen = new Pen(Color.Brown);
                BrownPen.Width = 2;
                SolidBrush BlackBrush = new SolidBrush(Color.Black);
                Pen BlackPen4 = new Pen(BlackBrush);
                BlackPen4.Width = 4;

                BlackPen.Width = 5;

                var font = new Font("Arial", Math.Max(1, ThisHeight / 20),
                                              FontStyle.Regular, GraphicsUnit.Pixel);
                var smallFont = new Font("Arial", Math.Max(1, ThisHeight / 16),
                                              FontStyle.Bold, GraphicsUnit.Pixel);
                Point p1 = new Point();
                Point p2 = new Point();
                Size s1 = new Size();
                Point center = new Point(Width / 2, Height / 2);
                // The coloured face fills 78% of the square's side, centred in the control,
                // leaving a margin for the handles that sit outside it.
                Size size = new Size((int)(ThisWidth * 0.78), (int)(ThisHeight * 0.78));
                Point topLeft = new Point(center.X - (size.Width / 2), center.Y - (size.Height / 2));
                Rectangle r = new Rectangle(topLeft, size);
                int[] Points = new int[4];
                int dia = (int)(ThisWidth * 0.1);
                RectangleF[] dr = new RectangleF[4];
                Handlesize.Width = Handlesize.Height = (int)(ThisWidth * 0.05);
                s1.Width = s1.Height = (int)(ThisHeight * 0.12);
                float startingAngle;
                float degAngle;
                // start Pr1
                startingAngle = Pr1 * 3.75f - 90;
                // GDI+ measures angles clockwise from 3 o'clock, so subtracting 90 puts slot 0 at
                // the top. With Pr1 = 60 and Pr2 = 0 the pie starts at 60 * 3.75 - 90 = 135
                // degrees and sweeps (96 - 60 + 0) * 3.75 = 135 degrees, wrapping through
                // midnight.
                degAngle = (96 - Pr1 + Pr2) * 3.75f;
                e.FillPie(P1, r, startingAngle, degAngle);
                // Midpoint slot of the wrapping period 1, used for its label. Adding 96 before
                // halving keeps it on the correct arc: (60 + 0 + 96) / 2 = 78, then 78 % 96 = 78.
                Points[0] = ((Pr1 + (Pr2 + 96)) / 2) % 96;
                if (P4Enable)
                {
                    Points[1] = (Pr2 + Pr3) / 2;
                    Points[2] = (Pr3 + Pr4) / 2;
                    Points[3] = (Pr4 + Pr1) / 2;
                    startingAngle = Pr2 * 3.75f - 90;
                    degAngle = (Pr3 - Pr2) * 3.75f;
                    e.FillPie(P2, r, startingAngle, degAngle);
                    startingAngle = Pr3 * 3.75f - 90;
                    degAngle = (Pr4 - Pr3) * 3.75f;
                    e.FillPie(P3, r, startingAngle, degAngle);
                    startingAngle = Pr4 * 3.75f - 90;
                    degAngle = (Pr1 - Pr4) * 3.75f;
                    e.FillPie(P4, r, startingAngle, degAngle);
                }
                else if (P3Enable)
                {
                    Points[1] = (Pr2 + Pr3) / 2;
                    Points[2] = (Pr3 + Pr1) / 2;
                    // Disabled periods get slot 0 as their label midpoint; their labels are
                    // computed but not drawn.
                    Points[3] = 0;
                    startingAngle = Pr2 * 3.75f - 90;
                    degAngle = (Pr3 - Pr2) * 3.75f;
                    e.FillPie(P2, r, startingAngle, degAngle);
                    startingAngle = Pr3 * 3.75f - 90;
                    degAngle = (Pr1 - Pr3) * 3.75f;
                    e.FillPie(P3, r, startingAngle, degAngle);
                }
                else
                {
                    Points[1] = (Pr2 + Pr1) / 2;
                    Points[2] = 0;
                    Points[3] = 0;
                    startingAngle = Pr2 * 3.75f - 90;
                    degAngle = (Pr1 - Pr2) * 3.75f;
                    e.FillPie(P2, r, startingAngle, degAngle);
                }
                // optionally cover the face in silver
                if(Norvizo)
                e.FillEllipse(SilverBrush, r);
                // draw clock
                int ring1 = (int)ThisWidth / 30;
                int ring2 = (int)ThisWidth / 37;
                int ring3 = (int)ThisWidth / 50;
                int ring4 = (int)ThisWidth / 75;
                int ring5 = (int)ThisWidth / 150;
                e.SmoothingMode = SmoothingMode.AntiAlias;
                // The five rings share one circle, each narrower and lighter than the last, drawn
                // on top of each other to give the rim a bevelled look. At a 300-pixel side their
                // widths are 10, 8, 6, 4 and 2.
                BlackPen.Width = ring1;
                BlackPen.Color = Color.FromArgb(0, 0, 0);
                e.DrawArc(BlackPen, r, 0, 360);
                BlackPen.Width = ring2;
                BlackPen.Color = Color.FromArgb(40, 40, 40);
                e.DrawArc(BlackPen, r, 0, 360);
                BlackPen.Width = ring3;
                BlackPen.Color = Color.FromArgb(80, 80, 80);
                e.DrawArc(BlackPen, r, 0, 360);
                BlackPen.Width = ring4;
                BlackPen.Color = Color.FromArgb(120, 120, 120);
                e.DrawArc(BlackPen, r, 0, 360);
                BlackPen.Width = ring5;
                BlackPen.Color = Color.FromArgb(160, 160, 160);
                e.DrawArc(BlackPen, r, 0, 360);
                BlackPen.Color = Color.Black;
                Brush ForeBrush;
                ForeBrush = new SolidBrush(this.ForeColor);

                float x, y;
                float angle = 15.0f;
                // Hour numbers sit at 34% of the side from the centre, inside the 39% face radius.
                int offset = (int)(ThisWidth * 0.34);
                var SF = new StringFormat();
                SF.Alignment = StringAlignment.Center;
                SF.LineAlignment = StringAlignment.Center;
                // draw hour numebrs
                for (int i = 0; i < 24; i++)
                {
                    // Adding 90 degrees and negating both offsets puts hour 0 at the top and runs
                    // clockwise. Hour 6 gives cos 180 = -1, so the label lands offset pixels to
                    // the right of the centre.
                    x = (GetCos(i * angle + 90) * offset);
                    y = (GetSin(i * angle + 90) * offset);
                    e.DrawString(i.ToString(), font, ForeBrush, -x + center.X, -y + center.Y, SF);
                }
                // calculate handle locations
                offset = (int)(ThisWidth * 0.465);
                // The 3.75-degree step set here is also used by the period-label loop below, so
                // that loop depends on this assignment coming first.
                angle = 3.75f;
                for (int i = 0; i < 96; i++)
                {
                    x = (GetCos(i * angle + 90) * offset);
                    y = (GetSin(i * angle + 90) * offset);
                    p1.X = (int)(-x);
                    p1.Y = (int)(-y);
                    p1.X += center.X;
                    p1.Y += center.Y;
                    Locations[i] = p1;
                    // Each hit square is s1 wide and centred on its rim point; the X and Y
                    // assignments override the corner set just before them.
                    RecLocations[i].Location = p1;
                    RecLocations[i].Size = s1;
                    RecLocations[i].X = p1.X - (s1.Width / 2);
                    RecLocations[i].Y = p1.Y - (s1.Width / 2);
                }
                // calculate locations for period numbers
                offset = (int)(ThisWidth * 0.445);
                // Period labels sit at 44.5% of the side, just inside the handle ring at 46.5%,
                // each in a square dia pixels wide.
                for (int i = 0; i < 4; i++)
                {
                    x = (GetCos(Points[i] * angle + 90) * offset);
                    y = (GetSin(Points[i] * angle + 90) * offset);
                    x = -x;
                    x += center.X;
                    y = -y;
                    y += center.Y;
                    dr[i] = new RectangleF(x - (dia / 2), y - (dia / 2), dia, dia);
                }
                offset = (int)(ThisWidth * 0.30);
                // The hour hand turns once per 24 hours: minutes since midnight divided by 4 gives
                // degrees, so 18:00 = 1080 minutes gives 270, pointing left. Integer division
                // moves it in 4-minute steps.
                int timer = (DateTime.Now.Hour * 60) + DateTime.Now.Minute;
                x = (GetCos((timer / 4) + 90) * offset);
                y = (GetSin((timer / 4) + 90) * offset);
                p1.X = (int)(-x);
                p1.Y = (int)(-y);
                p1.X += center.X;
                p1.Y += center.Y;
                p2.X = center.X;
                p2.Y = center.Y;
                e.DrawLine(BlackPen4, p1, p2);
                offset = (int)(ThisWidth * 0.35);
                // The minute hand turns 6 degrees per minute. The hands show the time at the
                // moment of painting, and nothing in this class repaints on a timer.
                timer = (DateTime.Now.Minute) * 6;
                x = (GetCos(timer + 90) * offset);
                y = (GetSin(timer + 90) * offset);
                p1.X = (int)(-x);
                p1.Y = (int)(-y);
                p1.X += center.X;
                p1.Y += center.Y;
                p2.X = center.X;
                p2.Y = center.Y;
                e.DrawLine(BrownPen, p1, p2);
                BlackPen.Width = 1;

                // Drawn handles are 5% of the side, centred on the rim point of their slot; they
                // are only drawn, while dragging uses the larger RecLocations squares.
                HandleP1.Size = Handlesize;
                HandleP1.X = Locations[Pr1].X - (HandleP1.Width / 2);
                HandleP1.Y = Locations[Pr1].Y - (HandleP1.Width / 2);

                HandleP2.Size = Handlesize;
                HandleP2.X = Locations[Pr2].X - (HandleP2.Width / 2);
                HandleP2.Y = Locations[Pr2].Y - (HandleP2.Width / 2);

                HandleP3.Size = Handlesize;
                HandleP3.X = Locations[Pr3].X - (HandleP3.Width / 2);
                HandleP3.Y = Locations[Pr3].Y - (HandleP3.Width / 2);

                HandleP4.Size = Handlesize;
                HandleP4.X = Locations[Pr4].X - (HandleP4.Width / 2);
                HandleP4.Y = Locations[Pr4].Y - (HandleP4.Width / 2);
                BlackPen.Width = 2;
                // p2 still holds the centre from drawing the minute hand, so each spoke runs from
                // the centre to a handle.
                if (!disablemovement)
                {
                    e.DrawLine(BlackPen, p2, Locations[Pr1]);
                    e.DrawLine(BlackPen, p2, Locations[Pr2]);
                    if (P3Enable) e.DrawLine(BlackPen, p2, Locations[Pr3]);
                    if (P4Enable) e.DrawLine(BlackPen, p2, Locations[Pr4]);
                    e.FillEllipse(P1, HandleP1);
                    e.FillEllipse(P2, HandleP2);
                    if (P3Enable) e.FillEllipse(P3, HandleP3);
                    if (P4Enable) e.FillEllipse(P4, HandleP4);


                    // Three outlines of decreasing width and lighter grey repeat the rim's bevel
                    // effect on each handle.
                    BlackPen.Width = ring3;
                    BlackPen.Color = Color.FromArgb(0, 0, 0);
                    e.DrawEllipse(BlackPen, HandleP1);
                    e.DrawEllipse(BlackPen, HandleP2);
                    if (P3Enable) e.DrawEllipse(BlackPen, HandleP3);
                    if (P4Enable) e.DrawEllipse(BlackPen, HandleP4);
                    BlackPen.Width = ring4;
                    BlackPen.Color = Color.FromArgb(80, 80, 80);
                    e.DrawEllipse(BlackPen, HandleP1);
                    e.DrawEllipse(BlackPen, HandleP2);
                    if (P3Enable) e.DrawEllipse(BlackPen, HandleP3);
                    if (P4Enable) e.DrawEllipse(BlackPen, HandleP4);
                    BlackPen.Width = ring5;
                    BlackPen.Color = Color.FromArgb(160, 160, 160);
                    e.DrawEllipse(BlackPen, HandleP1);
                    e.DrawEllipse(BlackPen, HandleP2);
                    if (P3Enable) e.DrawEllipse(BlackPen, HandleP3);
                    if (P4Enable) e.DrawEllipse(BlackPen, HandleP4);

                }

                // The labels for periods 1 and 2 are always drawn; 3 and 4 only when enabled.
                e.DrawString("1", smallFont, ForeBrush, dr[0], SF);
                e.DrawString("2", smallFont, ForeBrush, dr[1], SF);
                if (P4Enable) e.DrawString("4", smallFont, ForeBrush, dr[3], SF);
                if (P3Enable) e.DrawString("3", smallFont, ForeBrush, dr[2], SF);
                e.FillEllipse(BlackBrush, (Width / 2) - 5, (Height / 2) - 5, 10, 10);
                // These GDI objects are created anew on each paint and released here once drawing
                // succeeds.
                P1.Dispose(); P2.Dispose(); P3.Dispose(); P4.Dispose();
                SilverBrush.Dispose(); BlackBrush.Dispose(); ForeBrush.Dispose();
                BlackPen.Dispose(); BrownPen.Dispose(); BlackPen4.Dispose();
                font.Dispose(); smallFont.Dispose(); SF.Dispose();

            }
            catch (Exception ex)
            {
                // If painting throws, the exception text is drawn near the top-left corner in
                // place of the dial.
                var SF = new StringFormat();
                SF.Alignment = StringAlignment.Center;
                SF.LineAlignment = StringAlignment.Center;
                var font = new Font("Arial", Math.Max(1, ThisHeight / 20),
                                              FontStyle.Regular, GraphicsUnit.Pixel);
                Brush ForeBrush;
                ForeBrush = new SolidBrush(this.ForeColor);
                e.DrawString(ex.ToString(), font, ForeBrush, 10, 10, SF);
                font.Dispose(); ForeBrush.Dispose(); SF.Dispose();
            }
        }
        /// <summary>
        /// Halves each channel and returns an opaque colour, for example (200, 100, 50) becomes
        /// (100, 50, 25).
        /// </summary>
        private static Color DarkenColor(Color Original)
        {
            return Color.FromArgb(Original.R / 2, Original.G / 2, Original.B / 2);
        }
        /// <summary>
        /// Converts degrees to radians before calling Math.Sin; GetCos does the same for Math.Cos.
        /// </summary>
        private static float GetSin(float degAngle)
        {
            return (float)Math.Sin(degAngle * Math.PI / 180);
        }
        private static float GetCos(float degAngle)
        {
            return (float)Math.Cos(degAngle * Math.PI / 180);
        }
        /// <summary>
        /// Returns the bearing of xy around origin in degrees, clockwise from straight up, in
        /// screen coordinates where Y grows downward. A point 10 pixels right of and 10 above the
        /// origin gives atan(10 / 10) = 45.
        /// </summary>
        private float XYToDegrees(Point xy, Point origin)
        {
            double R = 0;
            if (xy.Y < origin.Y)
            {
                if (xy.X > origin.X)
                {
                    R = (double)(xy.X - origin.X) / (origin.Y - xy.Y);
                    R = Math.Atan(R);
                    R = (R * 180 / Math.PI);
                }
                else if (xy.X < origin.X)
                {
                    // Above-left: the ratio is negative, so 360 plus a negative angle lands
                    // between 270 and 360.
                    R = (double)(origin.X - xy.X) / (xy.Y - origin.Y);
                    R = Math.Atan(R);
                    R = 360 + (R * 180 / Math.PI);
                }
                else if (xy.X == origin.X)
                {
                    return 0f;
                }
            }
            else if (xy.Y > origin.Y)
            {
                if (xy.X > origin.X)
                {
                    // Below-right: the negative ratio gives 180 minus up to 90, so the result lies
                    // between 90 and 180; the below-left branch adds a positive angle to 180.
                    R = (double)(origin.X - xy.X) / (xy.Y - origin.Y);
                    R = Math.Atan(R);
                    R = 180 + (R * 180 / Math.PI);
                }
                else if (xy.X < origin.X)
                {
                    R = (double)(xy.X - origin.X) / (origin.Y - xy.Y);
                    R = Math.Atan(R);
                    R = 180 + (R * 180 / Math.PI);
                }
                else if (xy.X == origin.X)
                {
                    return 180f;
                }
            }
            else if (xy.Y == origin.Y)
            {
                // On the horizontal line, a point at the origin itself falls into the else branch
                // and is reported as 270.
                if (xy.X > origin.X)
                {
                    return 90f;
                }
                else
                {
                    return 270f;
                }
            }
            return (float)R;
        }

        /// <summary>
        /// Ends a press. ValueChangedEvent fires only if a handle was captured during this press,
        /// and the drag state is cleared for the next one.
        /// </summary>
        private void Setpointclock_MouseUp(object sender, MouseEventArgs e)
        {
            if(disablemovement) return;
            IsMouseDown = false;
            if (IsHandleMoving)
            {
                try
                {
                    // Invoked without a null check; the empty catch absorbs the exception when
                    // there are no subscribers, and it also hides anything a subscriber throws.
                    ValueChangedEvent();
                }
                catch { }
            }
            IsHandleMoving = false;
            HandleMoving = PLoc.None;
        }

        /// <summary>
        /// Only the left button arms a drag; capturing a handle waits for MouseMove.
        /// </summary>
        private void Setpointclock_MouseDown(object sender, MouseEventArgs e)
        {
            if (disablemovement) return;
            if (e.Button == MouseButtons.Left)
            { 
                IsMouseDown = true; 
            }
        }

        /// <summary>
        /// While the button is held, the first step finds which handle the cursor is over; every
        /// move after that converts the cursor's angle to a slot and moves that handle there,
        /// pushing its neighbours.
        /// </summary>
        private void Setpointclock_MouseMove(object sender, MouseEventArgs e)
        {
            if (disablemovement) return;
            if (IsMouseDown)
            {
                if (!IsHandleMoving)
                {
                    // Overlapping hit squares may contain the cursor for several slots, so the
                    // loop stops once a handle is captured. When handles share a slot, the order
                    // of the checks below decides which one is taken: P1, then P2, then P3 and P4
                    // if enabled.
                    for (int i = 0; i < 96; i++)
                    {
                        if (IsHandleMoving) break;
                        if (RecLocations[i].Contains(e.Location))
                        {
                            if (i == Pr1)
                            {
                                HandleMoving = PLoc.P1;
                                Invalidate();
                                IsHandleMoving = true;
                            }
                            else if (i == Pr2)
                            {
                                HandleMoving = PLoc.P2;
                                Invalidate();
                                IsHandleMoving = true;
                            }
                            else if (i == Pr3 && P3Enable)
                            {
                                HandleMoving = PLoc.P3;
                                Invalidate();
                                IsHandleMoving = true;
                            }
                            else if (i == Pr4 && P4Enable)
                            {
                                HandleMoving = PLoc.P4;
                                Invalidate();
                                IsHandleMoving = true;
                            }
                        }
                    }
                }
                if (IsHandleMoving)
                {
                    Point orig = new Point(Width / 2, Height / 2);
                    // Truncating the bearing divided by 3.75 gives the slot under the cursor, from
                    // 0 to 95; 45 degrees gives slot 12.
                    int pos = (int)(XYToDegrees(e.Location, orig) / 3.75f);
                    switch (HandleMoving)
                    {
                        case PLoc.P1:
                            // Period 1's start is confined to slots 40 to 92. An out-of-range
                            // position returns without repainting, so the handle stays at its last
                            // accepted slot.
                            if (pos < 40) return;
                            if (pos > 92) return;
                            Pr1 = pos;
                            if (P4Enable)
                            {
                                // Earlier handles are pushed back to keep at least 4 slots, one
                                // hour, between starts. With four periods and Pr4 = 40, dragging
                                // Pr1 to 42 moves Pr4 to 38, then Pr3 and Pr2 only if they are now
                                // too close.
                                if (Pr1 <= (Pr4 + 4)) Pr4 = (Pr1 - 4);
                                if (Pr4 <= (Pr3 + 4)) Pr3 = (Pr4 - 4);
                                if (Pr3 <= (Pr2 + 4)) Pr2 = (Pr3 - 4);
                            }
                            else if (P3Enable)
                            {
                                if (Pr1 <= (Pr3 + 4)) Pr3 = (Pr1 - 4);
                                if (Pr3 <= (Pr2 + 4)) Pr2 = (Pr3 - 4);

                            }
                            else
                            if (Pr2 >= (Pr1 - 4)) Pr2 = (Pr1 - 4);
                            Invalidate();
                            break;
                        case PLoc.P2:
                            // Capping period 2 at slot 80 leaves room for the forward pushes. At
                            // 80, Pr3 becomes at least 84, Pr4 at least 88 and Pr1 at least 92,
                            // the top of period 1's range.
                            if (pos > 80) return;
                            Pr2 = pos;
                            if (P4Enable)
                            {
                                if (Pr3 <= (Pr2 + 4)) Pr3 = (Pr2 + 4);
                                if (Pr4 <= (Pr3 + 4)) Pr4 = (Pr3 + 4);
                                if (Pr1 <= (Pr4 + 4)) Pr1 = (Pr4 + 4);
                            }
                            else if (P3Enable)
                            {
                                if (Pr3 <= (Pr2 + 4)) Pr3 = (Pr2 + 4);
                                if (Pr1 <= (Pr3 + 4)) Pr1 = (Pr3 + 4);
                            }
                            else
                            if (Pr1 <= (Pr2 + 4)) Pr1 = (Pr2 + 4);
                            Invalidate();
                            break;
                        case PLoc.P3:
                            if (pos > 80) return;
                            Pr3 = pos;
                            if (P4Enable)
                            {
                                // Period 3 is held at slot 4 or more, so pushing Pr2 back to Pr3 -
                                // 4 cannot go below 0. Later handles are pushed forward and Pr2
                                // backward to keep the one-hour gaps.
                                if (Pr3 < 4) Pr3 = 4;
                                if (Pr3 >= (Pr4 - 4)) Pr4 = (Pr3 + 4);
                                if (Pr4 >= (Pr1 - 4)) Pr1 = (Pr4 + 4);
                                if (Pr3 <= (Pr2 + 4)) Pr2 = (Pr3 - 4);
                            }
                            else if (P3Enable)
                            {
                                if (Pr3 < 4) Pr3 = 4;
                                if (Pr3 >= (Pr1 - 4)) Pr1 = (Pr3 + 4);
                                if (Pr3 <= (Pr2 + 4)) Pr2 = (Pr3 - 4);
                            }
                            Invalidate();
                            break;
                        case PLoc.P4:
                            if (pos > 80) return;
                            Pr4 = pos;
                            // The lower limit of 8 lets Pr3 and Pr2 each be pushed back by 4 slots
                            // without going below slot 0.
                            if (Pr4 < 8) Pr4 = 8;
                            if (Pr4 >= (Pr1 - 4)) Pr1 = (Pr4 + 4);
                            if (Pr4 <= (Pr3 + 4)) Pr3 = (Pr4 - 4);
                            if (Pr3 <= (Pr2 + 4)) Pr2 = (Pr3 - 4);
                            Invalidate();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container when disposing from code, then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches the mouse and resize handlers inside a suspended layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Setpointclock_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Setpointclock_MouseDown);
            this.Resize += new System.EventHandler(this.SetPointsClock_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Setpointclock_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
