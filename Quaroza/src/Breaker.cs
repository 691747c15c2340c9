/*
 * A Windows Forms control that draws a square breaker indicator and toggles between normal and
 * faulted when clicked. OnPaint reads Faulted and the error color to draw either a green inner
 * square or a red or yellow one crossed by an X. A click passes through Resettable, then
 * CheckChanging, flips Faulted, calls Invalidate so OnPaint redraws, and finally raises Changed.
 * The constructor must call InitializeComponent, which attaches the click handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Quaroza
{
    /// <summary>
    /// Clickable breaker indicator that shows a normal or faulted state.
    /// </summary>
    public class Breaker : System.Windows.Forms.Control
    {
        /// <summary>
        /// Writing this field directly neither repaints the control nor raises Changed, so callers
        /// must call Invalidate themselves.
        /// </summary>
        public bool Faulted = false;
        public enum ErrorColors
        {
            Red,
            Yellow
        };

        /// <summary>
        /// When false, Breaker_Click returns before CheckChanging is raised, so clicks do nothing.
        /// </summary>
        bool resettable = true;
        Color errorcolor = Color.Red;

        /// <summary>
        /// Scratch values overwritten on every paint with the side length of the square drawing
        /// area.
        /// </summary>
        private int thisWidth = 0;
        private int thisHeight = 0;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Breaker()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public bool Resettable
        {
            get
            {
                return resettable;
            }
            set
            {
                resettable = value;

            }
        }
        public ErrorColors ErrorColor
        {
            get
            {
                // Any stored color other than yellow reports as Red.
                if (errorcolor == Color.Yellow)
                {
                    return ErrorColors.Yellow;
                }
                else
                {
                    return ErrorColors.Red;
                }
            }
            set
            {
                // An enum value outside Red and Yellow matches neither case and leaves the current
                // color unchanged.
                switch (value)
                {
                    case ErrorColors.Red:
                        errorcolor = Color.Red;
                        break;
                    case ErrorColors.Yellow:
                        errorcolor = Color.Yellow;
                        break;
                }
            }
        }

        public delegate void CheckedChanged(object sender, EventArgs e);

        public event CheckedChanged Changed;

        public delegate void CheckedChanging(object sender, CancelEventArgs e);

        /// <summary>
        /// Raised before the toggle; a handler that sets Cancel stops Faulted from changing.
        /// </summary>
        public event CheckedChanging CheckChanging;

        protected override void OnPaint(PaintEventArgs pe)
        {

            // Call the OnPaint method of the base class.
            base.OnPaint(pe);

            // Any exception while drawing is swallowed, leaving whatever was painted up to that
            // point.
            try
            {
                thisWidth = Width;
                thisHeight = Height;

                // Both sides are clamped to the smaller dimension, so a 40x30 control draws a
                // 30x30 square anchored at the top-left.
                if (thisWidth > thisHeight) thisWidth = thisHeight;
                if (thisHeight > thisWidth) thisHeight = thisWidth;

                Graphics graphicsObj;
                graphicsObj = pe.Graphics;

                // Creates solid brush.
                SolidBrush BackBrush = new SolidBrush(Color.FromArgb(222, 222, 222));
                SolidBrush BlackBrush = new SolidBrush(Color.Black);
                SolidBrush ErrBrush = new SolidBrush(errorcolor);
                SolidBrush FaultedBrush = new SolidBrush(Color.FromArgb(143, 183, 143));
                // Creates outline pen for rectangle.
                Pen outlinePen = new Pen(BlackBrush);
                Pen graypen = new Pen(Color.DarkGray);
                Pen blackpen = new Pen(Color.Black);

                blackpen.Width = 3;
                outlinePen.Width = 1;


                Point point1 = new Point();
                Point point2 = new Point();
                // Creates location and size of the rectangles.
                Rectangle rect1 = new Rectangle(1, 1, (thisWidth - 2), (thisHeight - 2));
                Rectangle rect2 = new Rectangle(5, 5, (thisWidth - 10), (thisHeight - 10));


                // Draws rectangle to screen.
                graphicsObj.FillRectangle(BackBrush, rect1);
                graphicsObj.DrawRectangle(outlinePen, rect1);



                if (!Faulted)
                {
                    graphicsObj.FillRectangle(FaultedBrush, rect2);
                    graphicsObj.DrawRectangle(outlinePen, rect2);
                }
                else
                {

                    // The diagonals run from 6 to side minus 6, one pixel inside rect2's edges, so
                    // the X stays within the colored square.
                    point1.X = 6;
                    point1.Y = 6;
                    point2.X = thisWidth - 6;
                    point2.Y = thisHeight - 6;
                    graphicsObj.FillRectangle(ErrBrush, rect2);
                    graphicsObj.DrawRectangle(outlinePen, rect2);

                    // Widened only after rect2's outline is drawn, so the border stays 1 pixel and
                    // just the X lines are 2 pixels wide.
                    outlinePen.Width = 2;
                    graphicsObj.DrawLine(outlinePen, point1, point2);
                    point1.X = thisWidth - 6;
                    point1.Y = 6;
                    point2.X = 6;
                    point2.Y = thisHeight - 6;

                    graphicsObj.DrawLine(outlinePen, point1, point2);
                }

                // Releases the GDI objects created for this paint call, since a new set is made on
                // every repaint.
                BackBrush.Dispose();
                BlackBrush.Dispose();
                ErrBrush.Dispose();
                FaultedBrush.Dispose();
                outlinePen.Dispose();
                graypen.Dispose();
                blackpen.Dispose();
            }
            catch { }
        }

        private void Breaker_Click(object sender, System.EventArgs e)
        {
            // A new CancelEventArgs starts with Cancel false, so without a handler the toggle
            // always proceeds.
            CancelEventArgs c = new CancelEventArgs();
            if (!resettable) return;
            if (CheckChanging != null)
            {
                CheckChanging(this, c);
                if (c.Cancel) return;
            }
            if (Faulted)
            {
                Faulted = false;
            }
            else
            {
                Faulted = true;
            }
            // Schedules a repaint so OnPaint draws the new Faulted state; Changed is then raised
            // with the original click arguments.
            Invalidate();
            if (Changed != null)
            {
                Changed(this, e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, not on the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            // 
            // Breaker
            // 
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Click += new System.EventHandler(this.Breaker_Click);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
