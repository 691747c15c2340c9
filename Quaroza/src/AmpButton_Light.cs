/*
 * Shows a number, such as a current reading, centred on a rounded tile with a gradient fill.
 * AmpButton docks a DevExpress label inside a CustomPanelLight and turns its settings into what is
 * drawn: an integer reading becomes fixed-point text, an IndicatorColors state becomes the panel's
 * two gradient colours (and sometimes the label colour), and the control width sets the font size.
 * CustomPanelLight paints its own background: each paint recomputes the corner radius from its
 * size, builds a rounded path with GetPath, fills it with a vertical gradient and can outline it
 * in black. DecimalPoints and SoftColors only take effect on the next Amps or State assignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quaroza {
	/// <summary>
	/// Indicator tile whose label fills the panel, and the panel fills the control, so the label's
	/// size tracks the control's size.
	/// </summary>
	public class AmpButton : DevExpress.XtraEditors.XtraUserControl {

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Draws the rounded gradient background, and the label sits inside it.
		/// </summary>
		private CustomPanelLight customPanel1;
		/// <summary>
		/// Public so callers can reach the label directly; TextValue, Amps and State all write to
		/// it.
		/// </summary>
		public DevExpress.XtraEditors.LabelControl labelControl1;

		public AmpButton() {
			InitializeComponent();
		}

		private bool renderfast = false;
		/// <summary>
		/// Only changes the panel's smoothing mode, HighSpeed or AntiAlias; the panel does not
		/// repaint here, so the change shows on its next repaint.
		/// </summary>
		public bool RenderFast {
			get { return renderfast; }
			set {
				renderfast = value;
				if (value) {
					this.customPanel1.Smoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
				} else {
					this.customPanel1.Smoothing = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				}
			}
		}

		/// <summary>
		/// Stored on the label itself, which covers the whole tile, so the tip appears anywhere
		/// over the control.
		/// </summary>
		public string HoverTip {
			get { return this.labelControl1.ToolTip; }
			set {
				this.labelControl1.ToolTip = value;
			}
		}

		/// <summary>
		/// Reads and writes HoverTip, so both names refer to the same tooltip text.
		/// </summary>
		public string tooltip {
			get { return HoverTip; }
			set { HoverTip = value; }
		}

		string text = "Text";
		/// <summary>
		/// Writes the label directly, and a later Amps assignment overwrites this text.
		/// </summary>
		public string TextValue {
			get { return text; }
			set {
				text = value;
				labelControl1.Text = text;
			}
		}

		int amps = 0;
		/// <summary>
		/// Formats the integer as fixed-point text using dp as the number of implied decimal
		/// places; for example, with dp 1, 355 becomes "35" + "." + "5" = "35.5". The text is built
		/// here, so DecimalPoints must be set before Amps.
		/// </summary>
		public int Amps {
			get { return amps; }
			set {
				amps = value;
				string s;
				if (dp == 0) s = amps.ToString();
				else if (dp == 1) {
					s = (amps / 10).ToString();
					s += ".";
					s += (amps % 10).ToString();
				} else {
					// Any dp other than 0 or 1 takes this two-decimal path; for example, 1205
					// gives "12", then ".", then a padding "0" because 1205 % 100 = 5 is below 10,
					// then "5", giving "12.05".
					s = (amps / 100).ToString();
					s += ".";
					if (amps < 10 || (amps % 100) < 10) s += "0";
					s += (amps % 100).ToString();
				}
				text = s;
				labelControl1.Text = text;
			}
		}

		float wp = 2.4F;
		/// <summary>
		/// The divisor for the font size: the pixel size is control width / wp, so the default 2.4
		/// on a 300-pixel-wide control gives 125 px, the size the designer sets.
		/// </summary>
		public float FontWidth {
			get { return wp; }
			set {
				wp = value;
				labelControl1.Font = new Font("Arial", (float)(this.Width / wp), FontStyle.Regular, GraphicsUnit.Pixel);
			}
		}

		private bool bor = true;
		/// <summary>
		/// Turns the panel's black outline on or off; the panel is not invalidated here, so the
		/// change shows on its next repaint.
		/// </summary>
		public bool DefineBorder {
			get { return bor; }
			set {
				bor = value;
				if (bor) {
					customPanel1.Ring = true;
				} else {
					customPanel1.Ring = false;
				}
			}
		}

		public enum IndicatorColors {
			Gray,
			Green,
			Yellow,
			Red,
			Blue
		}

		private bool col = true;
		/// <summary>
		/// Chooses which colour table the next State assignment uses; changing it alone does not
		/// recolour the tile.
		/// </summary>
		public bool SoftColors {
			get { return col; }
			set { col = value; }
		}

		IndicatorColors state = IndicatorColors.Green;
		/// <summary>
		/// Sets both gradient colours for the state, then invalidates the panel, because the
		/// panel's colour setters only invalidate in design mode. The soft branch leaves the
		/// label's text colour as it was, while the other branch sets it for every state (white on
		/// red, black otherwise).
		/// </summary>
		public IndicatorColors State {
			get { return state; }
			set {
				state = value;
				if (col) {
					switch (value) {
						case IndicatorColors.Gray:
							customPanel1.BackColor = System.Drawing.Color.Gray;
							customPanel1.BackColor2 = System.Drawing.Color.LightGray;
							break;
						case IndicatorColors.Green:
							customPanel1.BackColor = System.Drawing.Color.DarkSeaGreen;
							customPanel1.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 192);
							break;
						case IndicatorColors.Yellow:
							customPanel1.BackColor = System.Drawing.Color.Yellow;
							customPanel1.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 192);
							break;
						case IndicatorColors.Red:
							customPanel1.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
							customPanel1.BackColor2 = System.Drawing.Color.Tomato;
							break;
						case IndicatorColors.Blue:
							customPanel1.BackColor = System.Drawing.Color.FromArgb(153, 204, 255);
							customPanel1.BackColor2 = System.Drawing.Color.FromArgb(128, 191, 255);
							break;
						default:
							break;
					}
				} else {
					switch (value) {
						case IndicatorColors.Gray:
							customPanel1.BackColor = System.Drawing.Color.Gray;
							customPanel1.BackColor2 = System.Drawing.Color.LightGray;
							labelControl1.ForeColor = Color.Black;
							break;
						case IndicatorColors.Green:
							customPanel1.BackColor = System.Drawing.Color.Green;
							customPanel1.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 192);
							labelControl1.ForeColor = Color.Black;
							break;
						case IndicatorColors.Yellow:
							customPanel1.BackColor = System.Drawing.Color.FromArgb(233, 233, 0);
							customPanel1.BackColor2 = System.Drawing.Color.FromArgb(249, 249, 0);
							labelControl1.ForeColor = Color.Black;
							break;
						case IndicatorColors.Red:
							customPanel1.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
							customPanel1.BackColor2 = System.Drawing.Color.Tomato;
							labelControl1.ForeColor = Color.White;
							break;
						case IndicatorColors.Blue:
							customPanel1.BackColor = System.Drawing.Color.FromArgb(153, 204, 255);
							customPanel1.BackColor2 = System.Drawing.Color.FromArgb(128, 191, 255);
							labelControl1.ForeColor = Color.Black;
							break;
						default:
							break;
					}
				}
				customPanel1.Invalidate();
			}
		}

		int dp = 1;
		/// <summary>
		/// Only stores the value; the displayed text changes on the next Amps assignment.
		/// </summary>
		public int DecimalPoints {
			get { return dp; }
			set {
				dp = value;
			}
		}

		/// <summary>
		/// Rescales the font whenever the label is resized, with the same width / wp formula as
		/// FontWidth. A zero width gives a zero size, which the Font constructor rejects, so the
		/// empty catch keeps the previous font.
		/// </summary>
		private void labelControl1_Resize(object sender, EventArgs e) {
			try {
				Font f = new Font("Arial", (float)(this.Width / wp), FontStyle.Regular, GraphicsUnit.Pixel);
				labelControl1.Font = f;
			} catch {

			}
		}

		/// <summary>
		/// Disposes the designer container when one exists, then lets the base class release the
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.customPanel1 = new CustomPanelLight();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.customPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// customPanel1
			// 
			this.customPanel1.BackColor = System.Drawing.Color.DarkGreen;
			this.customPanel1.BackColor2 = System.Drawing.Color.FromArgb(0, 192, 0);
			this.customPanel1.Controls.Add(this.labelControl1);
			this.customPanel1.Curvature = 22;
			this.customPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customPanel1.Location = new System.Drawing.Point(0, 0);
			this.customPanel1.Name = "customPanel1";
			this.customPanel1.Ring = true;
			this.customPanel1.Size = new System.Drawing.Size(300, 150);
			this.customPanel1.Smoothing = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.customPanel1.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Arial", 125F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControl1.Location = new System.Drawing.Point(0, 0);
			this.labelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.labelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(300, 150);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "35.5";
			this.labelControl1.Resize += new System.EventHandler(this.labelControl1_Resize);
			// 
			// AmpButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.customPanel1);
			this.Name = "AmpButton";
			this.Size = new System.Drawing.Size(300, 150);
			this.customPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}


	// ====================================================


	[ToolboxBitmap(typeof(Panel))]
	public class CustomPanelLight : Panel {

		/// <summary>
		/// Smoothing mode applied to the Graphics before the background is filled and outlined.
		/// </summary>
		System.Drawing.Drawing2D.SmoothingMode sm = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

		public System.Drawing.Drawing2D.SmoothingMode Smoothing {
			get { return this.sm; }
			set { this.sm = value; }
		}

		/// <summary>
		/// When true, the background path gets a 1-pixel black outline.
		/// </summary>
		bool ring = true;

		public bool Ring {
			get { return this.ring; }
			set { this.ring = value; }
		}

		#region " Attributes "

		#region " Colour "

		private Color _BackColour1 = SystemColors.Window;
		private Color _BackColour2 = SystemColors.Window;
		private Color _BorderColour = SystemColors.WindowFrame;
		private Color _Border2Colour = SystemColors.WindowFrame;

		/// <summary>
		/// Hides Control.BackColor, so the base background colour is never set through this
		/// property; the value is only used as the top colour of the gradient.
		/// </summary>
		[DefaultValue(typeof(Color), "Window")]
		[Category("Appearance")]
		[Description("The primary background color used to display text and graphics in the control.")]
		public new Color BackColor {
			get {
				return this._BackColour1;
			}
			set {
				this._BackColour1 = value;
				if (this.DesignMode) {
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Bottom colour of the vertical gradient.
		/// </summary>
		[DefaultValue(typeof(Color), "Window")]
		[Category("Appearance")]
		[Description("The secondary background color used to paint the control.")]
		public Color BackColor2 {
			get {
				return this._BackColour2;
			}
			set {
				this._BackColour2 = value;
				if (this.DesignMode) {
					this.Invalidate();
				}
			}
		}

		#endregion

		#region " Integers "

		/// <summary>
		/// Corner radius; OnPaintBackground overwrites it on every paint, so a value set through
		/// Curvature lasts only until the next paint.
		/// </summary>
		private int _Curvature;

		[DefaultValue(typeof(int), "0")]
		[Category("Appearance")]
		[Description("The radius of the curve used to paint the corners of the control.")]
		public int Curvature {
			get {
				return _Curvature;
			}

			set {
				this._Curvature = value;
				if (this.DesignMode) {
					this.Invalidate();
				}
			}
		}
		#endregion

		#endregion

		#region " Internal Attribs "

		/// <summary>The curvature adjusted to fit the size of the control</summary>
		int adjustedCurve {
			// Returns the stored curvature unchanged; GetPath reads the radius through this
			// property.
			get {
				int curvature = this._Curvature;
				return curvature;
			}
		}

		#endregion

		#region " Constructor "

		/// <summary>
		/// Initializes a new instance of the custompanel class.
		/// </summary>
		public CustomPanelLight() {
			// Styles are set before DoubleBuffered, and both request double buffering.
			this.SetDefaultControlStyles();
			this.customInitialisation();
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// Enables control styles known to be 'best practice' for <see cref="CustomPanelLight"/> controls.
		/// </summary>
		private void SetDefaultControlStyles() {
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// UserPaint together with ResizeRedraw makes the rounded background repaint whenever
			// the panel is resized.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Performs final control initialisation when constructing a new instance.
		/// </summary>
		private void customInitialisation() {
			this.SuspendLayout();
			this.ResumeLayout( false );
		}
		#endregion

		#region " Paint "

		/// <summary>
		/// Raises the System.Windows.Forms.Control.PaintBackground event.
		/// </summary>
		/// <param name="pevent">A System.Windows.Forms.PaintEventArgs that contains the event data.</param>
		protected override void OnPaintBackground( PaintEventArgs pevent ) {
			// The base background is painted first, and the rounded gradient shape is painted over
			// it.
			base.OnPaintBackground( pevent );

			// set smoothing
			pevent.Graphics.SmoothingMode = this.sm;

			// keep curvature in proportion.
			_Curvature = (this.Width + this.Height) / 2 / 10;

			// create a curved rectangle showing the border and background of the panel
			System.Drawing.Drawing2D.GraphicsPath gp = GetPath();

			// create a brush for the background
			System.Drawing.Drawing2D.LinearGradientBrush brush;
			// Copied so the 1-pixel padding below changes only the brush rectangle, not the area
			// that is filled.
			System.Drawing.Rectangle rect = this.ClientRectangle;
			// a gradient brush needs a non-empty width
			if (this.ClientRectangle.Width == 0) rect.Width += 1;
			// a gradient brush needs a non-empty height
			if (this.ClientRectangle.Height == 0) rect.Height += 1;

			// Vertical mode puts _BackColour1 at the top and _BackColour2 at the bottom of the
			// client rectangle.
			brush = new System.Drawing.Drawing2D.LinearGradientBrush( rect, _BackColour1, _BackColour2, System.Drawing.Drawing2D.LinearGradientMode.Vertical );


			// draw the background

			pevent.Graphics.FillPath( brush, gp );


			// The outline uses the same path as the fill, so it follows the rounded corners
			// exactly.
			if (ring) {
				SolidBrush br2 = new SolidBrush(Color.Black);
				// create an outline
				Pen p = new Pen( br2, (float)(1.0f) );

				pevent.Graphics.DrawPath( p, gp );

				p.Dispose();
				br2.Dispose();
			}

			// dispose the brush
			brush.Dispose();

			// The path is created by GetPath for each paint, and disposing it here ends its use.
			gp.Dispose();
		}

		#endregion

		#region " Generate Control Path for Derived Classes"

		/// <summary>
		/// Calculates a <see cref="System.Drawing.Drawing2D.GraphicsPath"/> which represents the outer edge of the control.
		/// </summary>
		/// <returns>A curved <see cref="System.Drawing.Drawing2D.GraphicsPath"/> of this CustomPanelLight.</returns>
		protected System.Drawing.Drawing2D.GraphicsPath GetPath() {
			// The caller owns the returned path and must dispose it, as OnPaintBackground does.
			System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

			try {
				int curve = 0;
				var rect = this.ClientRectangle;
				// Border inset, currently zero, so the path runs along the client edge.
				int bw = 0;

				curve = this.adjustedCurve;

				// A radius of zero gives a plain rectangle, which happens on a panel smaller than
				// 10 pixels in width plus height.
				if (curve == 0) {
					// add a normal rectangle as the curvature is nil
					gp.AddRectangle(System.Drawing.Rectangle.Inflate(rect, -bw, -bw));
				} else {
					// The last pixel column and row are width-1 and height-1; with the 300x150
					// default and a radius of 22, the arcs are 44 px squares ending at x 299 and y
					// 149.
					int rightedge = rect.Width - 1 - bw;
					int bottomedge = rect.Height - 1 - bw;
					int curveSize = curve * 2;

					// top-right arc
					gp.AddArc( rightedge - curveSize, bw, curveSize, curveSize, 270.0F, 90.0F );

					// bottom-right arc
					gp.AddArc( rightedge - curveSize, bottomedge - curveSize, curveSize, curveSize, 0.0F, 90.0F );

					// bottom-left arc
					gp.AddArc( bw, bottomedge - curveSize, curveSize, curveSize, 90.0F, 90.0F );

					// top-left arc
					gp.AddArc( bw, bw, curveSize, curveSize, 180.0F, 90.0F );

					// close
					gp.CloseFigure();
				}
			} catch (Exception) {
				// If building the arcs throws, the shape falls back to the full client rectangle,
				// so painting still has a path to fill.
				gp.AddRectangle( this.ClientRectangle );
			}

			return gp;
		}
		#endregion

		#region " Private Methods "


		// ===========================================
		public static int DoubleToInt(double value) {
			// Converts through the value's string form to decimal and floors it, so 3.7 gives 3
			// and -3.7 gives -4, rounding toward negative infinity rather than toward zero.
			return Decimal.ToInt32(Decimal.Floor(Decimal.Parse(value.ToString())));
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			this.ResumeLayout(false);
		}

		#endregion

	}
}
