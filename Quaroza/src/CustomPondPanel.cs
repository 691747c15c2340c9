/*
 * Draws a rounded panel shaped like a ring: a filled outer shape with a black outline, optional
 * coloured corner marks at the top left and top right, an inner rounded "pond" inset by a tenth of
 * the width, and optional status and warning text scaled to the panel size. All drawing happens in
 * OnPaintBackground, which gets its GraphicsPath outlines from GetOuterPath and GetCornerPath,
 * built from the clamped radius in adjustedCurve and an inset derived from BorderWidth. The stored
 * Curvature is recomputed from the size and CurvePercent at construction and on every Resize while
 * PercentBased is true. Some property setters repaint at all times, others only in the designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace Quaroza
{
    /// <summary>
    /// Shows the standard Panel icon for this control in the designer toolbox.
    /// </summary>
    [ToolboxBitmap(typeof(Panel))]
    public class CustomPondPanel : Panel
    {
        #region Custom Declarations
        /// <summary>
        /// Fill colour of the inner pond drawn last in OnPaintBackground, exposed as
        /// BackgroundColor.
        /// </summary>
        private Color _BackColour1;
        private Color _outerRingColor;
        /// <summary>
        /// Pen width of the black outlines; values above 1 also pull every path inward by half the
        /// width so the stroke stays inside the client area.
        /// </summary>
        private int _BorderWidth = 1;
        /// <summary>
        /// Requested corner radius before adjustedCurve clamps it to half the width and half the
        /// height.
        /// </summary>
        private int _Curvature;
        /// <summary>
        /// When true, CustomPanel_Resize overwrites _Curvature from the new size, so a value set
        /// through Curvature only lasts until the next resize.
        /// </summary>
        private Boolean percentbased = true;
        private float percentcurve = 5;
        private Color _leftCornerColor;
        private Color _rightCornerColor;
        /// <summary>
        /// Both label strings start empty, so a visible label with no text set draws nothing.
        /// </summary>
        private String _warning = "";
        private String _status = "";

        /// <summary>
        /// Decides which corners GetOuterPath rounds and, through its TopRight flag, how large the
        /// corner arcs in GetCornerPath are; None makes adjustedCurve return 0.
        /// </summary>
        private CornerCurveMode _CurveMode = CornerCurveMode.All;
        /// <summary>
        /// Picks which top corner GetCornerPath outlines.
        /// </summary>
        protected enum cornerMark
        {
            left,
            right
        }

        /// <summary>
        /// Applied to the Graphics in OnPaintBackground before any path is filled; the backing
        /// field sm starts as AntiAlias.
        /// </summary>
        public System.Drawing.Drawing2D.SmoothingMode Smoothing
        {
            get { return sm; }
            set { sm = value; }
        }
        #endregion
        #region Properties
        /// <summary>
        /// The label text. 
        /// </summary>
        public string WarningLabel
        {
            get
            {
                return _warning;
            }
            set
            {
                // Unlike most setters here, the label and ring colour setters repaint outside
                // design mode too.
                _warning = value;
                Invalidate();
            }
        }

        public string StatusLabel
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                Invalidate();
            }
        }

        public bool StatusLabelVisible { get; set; }

        public bool rightIndicator { get; set; }
        public bool leftIndicator { get; set; }

        /// <summary>
        /// Whether to show the label or not.
        /// </summary>
        public bool WarningLabelVisible { get; set; }


        /// <summary>
        /// Percentage curve (5% default). 
        /// </summary>
        public float CurvePercent
        {
            get
            {
                return percentcurve;
            }
            set
            {
                percentcurve = value;
                // Outside the designer the new value is not drawn until something else invalidates
                // the control; it also only affects _Curvature on the next resize.
                if (DesignMode)
                    Invalidate();
            }
        }

        /// <summary>
        /// The fill color of the inner pond. 
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                return _BackColour1;
            }
            set
            {
                _BackColour1 = value;
                if (DesignMode)
                    Invalidate();
            }
        }

        /// <summary>
        /// The color of the left corner border. 
        /// </summary>
        public Color LeftIndicatorColor
        {
            get
            {
                return _leftCornerColor;
            }
            set
            {
                _leftCornerColor = value;
                if (DesignMode)
                    Invalidate();
            }
        }

        /// <summary>
        /// The color of the right corner border. 
        /// </summary>
        public Color RightIndicatorColor
        {
            get
            {
                return _rightCornerColor;
            }
            set
            {
                _rightCornerColor = value;
                if (DesignMode)
                    Invalidate();
            }
        }

        /// <summary>
        /// Whether the curvature is recalculated from the size on resize. 
        /// </summary>
        public bool PercentBased
        {
            get
            {
                return percentbased;
            }
            set
            {
                // Turning this off keeps the current _Curvature; turning it on has no effect until
                // the next Resize event.
                percentbased = value;
                if (DesignMode)
                    Invalidate();
            }
        }

        /// <summary>
        /// The color of the outer ring. 
        /// </summary>
        public Color OuterRingColor
        {
            get
            {
                return _outerRingColor;
            }
            set
            {
                _outerRingColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The width of the border.
        /// </summary>
        public int BorderWidth
        {
            get
            {
                return _BorderWidth;
            }
            set
            {
                _BorderWidth = value;
                if (DesignMode)
                    Invalidate();
            }
        }



        /// <summary>
        /// The amount of curvature on the corners. 
        /// </summary>
        public int Curvature
        {
            get
            {
                return _Curvature;
            }
            set
            {
                // With PercentBased true this value is replaced on the next resize.
                _Curvature = value;
                if (DesignMode)
                    Invalidate();
            }
        }
        #endregion
        #region Internal Properties
        /// <summary>
        /// The curvature to use, adjusted to the panel size.
        /// </summary>
        private int adjustedCurve
        {
            get
            {
                // Stays 0 when no corner is curved, which makes both path builders fall back to
                // plain rectangles.
                int curvature2 = 0;
                if (_CurveMode != CornerCurveMode.None)
                {
                    // Integer division clamps to half the size: Curvature 80 on a 101 x 60 client
                    // gives 101/2 = 50, then 60/2 = 30, so 30 is returned.
                    if (_Curvature > (ClientRectangle.Width / 2))
                    {
                        curvature2 = DoubleToInt(ClientRectangle.Width / 2);
                    }
                    else
                    {
                        curvature2 = _Curvature;
                    }
                    if (curvature2 > (ClientRectangle.Height / 2))
                    {
                        curvature2 = DoubleToInt(ClientRectangle.Height / 2);
                    }
                }
                return curvature2;
            }
        }
        #endregion
        //
        // Public Methods
        //
        #region Public Methods
        /// <summary>
        /// The default constructor.
        /// </summary>
        public CustomPondPanel()
        {
            // Styles are set before the size-based curvature is computed, and the Resize handler
            // keeps that value in step with the size afterwards.
            SetDefaultControlStyles();
            customInitialisation();
            // (Width + Height) / 2 is integer division before the float math: 300 x 201 gives 250,
            // times 5 / 100 is 12.5, cast down to 12.
            _Curvature = (int)((Width + Height) / 2 * CurvePercent / 100);
            Resize += new EventHandler(CustomPanel_Resize);
        }
        #endregion

        SmoothingMode sm = SmoothingMode.AntiAlias;

        private void SetDefaultControlStyles()
        {
            // UserPaint plus the double-buffer flags let OnPaintBackground paint every layer off
            // screen, and ResizeRedraw repaints the whole control after each resize.
            this.DoubleBuffered = true;
            SetStyle(
                ControlStyles.ContainerControl |
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);
        }

        private void customInitialisation()
        {
            //Gets around some odd painting issues and allows the user to set background color to transparent
            this.SuspendLayout();

            // With no Panel border, the only outline is the black path drawn in OnPaintBackground.
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ResumeLayout(false);
        }

        #region Overriden Methods

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Copying the parent's BackColor makes the area outside the rounded outline blend with
            // the parent; a top-level panel with no parent keeps its own colour.
            if (Parent != null)
            {
                if (BackColor != Parent.BackColor)
                    BackColor = Parent.BackColor;
            }

            using (var fill = new SolidBrush(BackColor)) pevent.Graphics.FillRectangle(fill, ClientRectangle);
            // Set after the plain rectangle fill and before every path is filled or stroked.
            pevent.Graphics.SmoothingMode = sm;
            GraphicsPath borderPath = GetOuterPath(adjustedCurve, 0);
            Rectangle clientRect = ClientRectangle;
            // A zero size is bumped to 1 only in this copy, so the font size computed below stays
            // above zero and the Font constructor does not get an empty size.
            if (ClientRectangle.Width == 0) clientRect.Width += 1;
            if (ClientRectangle.Height == 0) clientRect.Height += 1;


            // Layers are painted in order, each over the last: ring fill, corner marks, black
            // outline, then the inner pond and the text.
            using (var fill = new SolidBrush(_outerRingColor)) pevent.Graphics.FillPath(fill, borderPath);



            if (rightIndicator)
            {
                // Corner marks are filled with no outline of their own; the black border drawn
                // next runs over their outer edges.
                GraphicsPath gg = GetCornerPath(adjustedCurve, 0, cornerMark.right);
                using (var fill = new SolidBrush(_rightCornerColor)) pevent.Graphics.FillPath(fill, gg);
                gg.Dispose();
            }

            if (leftIndicator)
            {
                GraphicsPath gg = GetCornerPath(adjustedCurve, 0, cornerMark.left);
                using (var fill = new SolidBrush(_leftCornerColor)) pevent.Graphics.FillPath(fill, gg);
                gg.Dispose();
            }


            
            // The same pen strokes both the outer outline and the pond outline.
            Pen borderPen = new Pen(Color.Black, _BorderWidth);
            pevent.Graphics.DrawPath(borderPen, borderPath);


            //draw Mini Pond
            borderPath.Dispose();
            // The pond uses a quarter of the outer radius and an extra inset of a tenth of the
            // width: a 300-wide client with BorderWidth 1 gives an inset of 30 on every side,
            // including top and bottom.
            borderPath = GetOuterPath(adjustedCurve/4, (int)(clientRect.Width / 10));
            using (var fill = new SolidBrush(_BackColour1)) pevent.Graphics.FillPath(fill, borderPath);
            pevent.Graphics.DrawPath(borderPen, borderPath);




            StringFormat textFormatter = new StringFormat();
            textFormatter.Alignment = StringAlignment.Center;
            textFormatter.LineAlignment = StringAlignment.Center;
            textFormatter.Trimming = StringTrimming.EllipsisWord;
            textFormatter.FormatFlags = StringFormatFlags.NoWrap;

            // Layout is scaled from a 500-pixel reference: a 250 x 250 client gives 250 / 500 =
            // 0.5, so a 17-pixel font, the status box at (27, 226) sized 195 x 21 and the warning
            // box at (27, 3).
            float percentFontSize = ((clientRect.Width + clientRect.Height) / 2);
            percentFontSize = percentFontSize / 500;
            Font labelFont = new Font("Arial", 34 * percentFontSize, FontStyle.Regular, GraphicsUnit.Pixel);
            Brush brush = new SolidBrush(Color.Black);


            if (StatusLabelVisible)
            {
                Rectangle rect2 = new Rectangle((int)(55*percentFontSize), (int)(453 * percentFontSize), (int)(390 * percentFontSize), (int)(43 * percentFontSize));
                // The status line is drawn through TextRenderer with its own flags, so
                // textFormatter applies only to the warning line.
                TextRenderer.DrawText(pevent.Graphics, _status, labelFont, rect2, Color.Black, TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            if (WarningLabelVisible)
            {
                Rectangle rect3 = new Rectangle((int)(55*percentFontSize), (int)(7 * percentFontSize), (int)(390 * percentFontSize), (int)(43 * percentFontSize));
                pevent.Graphics.DrawString(_warning, labelFont, brush, rect3, textFormatter);
            }

            // Objects made in this method are released here once drawing is done; the using blocks
            // above already released their brushes.
            borderPen.Dispose();
            brush.Dispose();
            textFormatter.Dispose();
            labelFont.Dispose();
            borderPath.Dispose();
        }

        #endregion
        #region Helper Methods
        /// <summary>
        /// Returns the outline of the outside rounded rectangle.
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        protected GraphicsPath GetOuterPath(int curve, int distance)
        {
            // Any exception while building the outline is caught and replaced by the full client
            // rectangle, so callers always get a path to draw.
            GraphicsPath borderPath = new GraphicsPath();
            try
            {
                Rectangle borderRect = ClientRectangle;

                int borderAdjust = 0;
                if (_BorderWidth > 1)
                {
                    // The stroke of a pen is centred on the path, so half the width is taken off
                    // each side: BorderWidth 5 gives 2, and with distance 30 the inset becomes 32.
                    borderAdjust = DoubleToInt((double)BorderWidth / 2);
                }

                borderAdjust = borderAdjust + distance;
                if (curve == 0)
                {
                    // A zero curve yields the inset rectangle; curve and distance both come from
                    // OnPaintBackground.
                    borderPath.AddRectangle(Rectangle.Inflate(borderRect, -borderAdjust, -borderAdjust));
                }
                else
                {
                    // The right and bottom edges are measured from Width - 1 and Height - 1 so the
                    // outline lies on the last visible pixel row and column before the inset.
                    int x2 = (borderRect.Width - 1) - borderAdjust;
                    int y2 = (borderRect.Height - 1) - borderAdjust;
                    // Each corner whose CornerCurveMode flag is set gets an arc of diameter curve
                    // * 2; unset corners get a 1 px arc (RoundRect.Create draws the outline).
                    using (GraphicsPath rounded = RoundRect.Create(Rectangle.FromLTRB(borderAdjust, borderAdjust, x2, y2), curve, _CurveMode))
                    {
                        borderPath.AddPath(rounded, false);
                    }
                }
            }
            catch (Exception)
            {
                borderPath.AddRectangle(ClientRectangle);
            }
            return borderPath;
        }


        /// <summary>
        /// Returns the outline of a corner indicator.
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="distance"></param>
        /// <param name="corner">The corner to outline.</param>
        /// <returns></returns>
        protected GraphicsPath GetCornerPath(int curve, int distance, cornerMark corner)
        {
            // Fills a wedge in one top corner: a quarter arc at the corner, then two half-size
            // arcs joined by CloseFigure, reaching down a seventh of the height and across a
            // seventh of the width; exceptions fall back to the full client rectangle.
            GraphicsPath borderPath = new GraphicsPath();
            try
            {
                Rectangle borderRect = ClientRectangle;

                int borderAdjust = 0;
                if (_BorderWidth > 1)
                {
                    borderAdjust = DoubleToInt((double)BorderWidth / 2);
                }

                borderAdjust = borderAdjust + distance;
                if (curve == 0)
                {
                    // With no curvature the mark is the whole inset rectangle, so an enabled
                    // indicator then covers the full panel face.
                    borderPath.AddRectangle(Rectangle.Inflate(borderRect, -borderAdjust, -borderAdjust));
                }
                else
                {
                    int x2 = (borderRect.Width - 1) - borderAdjust;
                    int y2 = (borderRect.Height - 1) - borderAdjust;
                    int num5 = 1;

                    // The TopRight flag sets the arc size for both the left and the right mark:
                    // curve 20 gives 40 pixels, otherwise 1.
                    if ((_CurveMode & CornerCurveMode.TopRight) != 0)
                    {
                        num5 = curve * 2;
                    }
                    else
                    {
                        num5 = 1;
                    }

                    if (corner == cornerMark.right)
                    {
                        // Arcs are joined in the order added: the corner quarter arc from 270 to
                        // 360 degrees, a half-size arc on the right edge a seventh of the way
                        // down, then one on the top edge a seventh of the way in.
                        borderPath.AddArc(x2 - num5, borderAdjust, num5, num5, 270f, 90f);
                        // Halving: 40 becomes 20; with y2 = 199 the side arc sits at y = 199 / 7 =
                        // 28.
                        num5 = (int)num5 / 2;
                        borderPath.AddArc(x2 - num5, (int)(y2 / 7), num5, num5, 0f, 135f);

                        borderPath.AddArc(x2 - num5 - (int)(x2 / 7), borderAdjust, num5, num5, 135f, 135f);
                    }
                    else
                    {
                        // Mirror of the right mark: corner arc from 180 to 270 degrees, then arcs
                        // a seventh of the way along the top edge and down the left edge.
                        borderPath.AddArc(borderAdjust, borderAdjust, num5, num5, 180f, 90f);
                        num5 = (int)num5 / 2;
                        borderPath.AddArc((int)(x2 / 7), borderAdjust, num5, num5, 270f, 135f);

                        borderPath.AddArc(borderAdjust, (int)(y2 / 7), num5, num5, 45f, 135f);
                    }

                    borderPath.CloseFigure();
                }
            }
            catch (Exception)
            {
                borderPath.AddRectangle(ClientRectangle);
            }
            return borderPath;
        }

        /// <summary>
        /// Truncates the double value into an integer value.
        /// </summary>
        /// <param name="value">The value to truncate.</param>
        /// <returns>The truncated value as an integer.</returns>
        public static Int32 DoubleToInt(double value)
        {
            // The value is formatted as text, parsed as decimal and floored, so 12.9 gives 12 and
            // -2.5 gives -3, rounding down rather than toward zero.
            return Decimal.ToInt32(Decimal.Floor(Decimal.Parse(value.ToString())));
        }
        #endregion
        #region Instantiation
        /// <summary>
        /// Sets a zero margin and attaches CustomPanel_Resize, the same handler the constructor
        /// attaches.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            Margin = new Padding(0);
            //
            // CustomPanel
            //
            this.Resize += new System.EventHandler(CustomPanel_Resize);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs from the Resize event, before the repaint that ResizeRedraw requests, so the next
        /// paint uses the new curvature; with PercentBased false the curvature is left as it is.
        /// </summary>
        private void CustomPanel_Resize(object sender, EventArgs e)
        {
            if (PercentBased)
                _Curvature = (int)((Width + Height) / 2 * CurvePercent / 100);
        }
        #endregion

    }
}
