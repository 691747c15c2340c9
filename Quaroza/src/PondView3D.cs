/*
 * Renders one pond as a fixed 500-by-500 tile with a heading, a large primary reading, a secondary
 * reading or temperature, six indicator buttons, a battery bar and an outer ring whose color
 * reflects the pond's state. Callers push values through the properties. Aerator colors, amp texts
 * and tips are only stored in twelve-slot arrays until ShowAeration copies them onto the
 * indicators. SizeAdjusted positions every child from the panel size in one of three layouts:
 * graph, full or icon. Mouse, help and tooltip events are forwarded to the parent Home form, and a
 * Ctrl-drag lets the user move the tile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using System.Threading;
using System.Security.Permissions;
using DevExpress.XtraEditors;
using MQTTnet.Protocol;

using UTLS = ZALNENO.UTLS;

namespace Quaroza
{
    public partial class PondView3D : UserControl
    {
        /// <summary>
        /// Receives every user action this tile forwards (open, context menu, bump, hover tooltip
        /// and help), so it must be set before any mouse event arrives.
        /// </summary>
        private Home MP; // parent form
        /// <summary>
        /// Picture box placed above the pond panel. It stays hidden except in the ViewGraph layout
        /// of SizeAdjusted, which sizes it and rescales its image.
        /// </summary>
        PictureBox GraphView = new PictureBox();// constructs new canvas
        /// <summary>
        /// Backing store for ShiftPoint; it is only read and written through that property.
        /// </summary>
        private Point loc = new Point(0, 0);

        /// <summary>
        /// Tile state levels. Setcolor turns each one into an outer ring color; LowFlash dims the
        /// current ring instead of choosing a fixed color.
        /// </summary>
        public enum Boxcolor
        {
            Green = 0,
            Yellow = 1,
            Orange = 2,
            Red = 3,
            Grey = 4,
            Seine = 5,
            Maintenance = 6,
            LowFlash = 7,
            Generator = 8,
        }

        /// <summary>
        /// Last value applied by Setcolor. It lets Setcolor skip repeated calls, so applying
        /// LowFlash twice in a row dims the ring only once.
        /// </summary>
        public Boxcolor Indicator_color;

        // Drag & Drop Parameters
        private DateTime TimeDown;
        /// <summary>
        /// Time of the last accepted drag step, used by PondView_MouseMove to allow at most one
        /// move every 60 ms.
        /// </summary>
        private DateTime FrameSpacer;
        /// <summary>
        /// Scratch value shared by MouseUp and MouseMove for press-duration and throttle checks.
        /// </summary>
        private TimeSpan TimeElapsed;
        public int RSSI;
        /// <summary>
        /// Pointer position at the press, relative to the control that raised it; each drag step
        /// moves the tile by the pointer's offset from this point.
        /// </summary>
        private Point LastCursorPosition;
        private bool IsMouseDown = false;
        /// <summary>
        /// When set, the tile acts as a hover popup: dragging, bumping and hover forwarding are
        /// off, and entering or leaving the tile pauses or resumes the fade timer.
        /// </summary>
        private bool istooltip;
        /// <summary>
        /// Super tip for the primary reading label, rebuilt by SetTip.
        /// </summary>
        private DevExpress.Utils.SuperToolTip SuperTip1 = new DevExpress.Utils.SuperToolTip();
        /// <summary>
        /// Super tip for the secondary label, rebuilt by SetTip in two-buoy or CO2 mode.
        /// </summary>
        private DevExpress.Utils.SuperToolTip SuperTip2 = new DevExpress.Utils.SuperToolTip();
        /// <summary>
        /// Super tip attached to the whole panel by SetInfo.
        /// </summary>
        private DevExpress.Utils.SuperToolTip SuperTipInfo = new DevExpress.Utils.SuperToolTip();
        /// <summary>
        /// Title items are reused across calls; SetTip clears the tips' item lists before adding
        /// them again.
        /// </summary>
        private DevExpress.Utils.ToolTipTitleItem titleItem1 = new DevExpress.Utils.ToolTipTitleItem();
        private DevExpress.Utils.ToolTipTitleItem titleItem2 = new DevExpress.Utils.ToolTipTitleItem();
        private DevExpress.Utils.ToolTipTitleItem titleItem3 = new DevExpress.Utils.ToolTipTitleItem();
        private DevExpress.Utils.ToolTipTitleItem titleItemInfo = new DevExpress.Utils.ToolTipTitleItem();
        bool renderfast;
        /// <summary>
        /// The six indicators in slot order IND1..IND6. ShowAeration indexes this array, so slot i
        /// of a page always lands on the i-th button.
        /// </summary>
        AmpButton[] _Indicators;
        /// <summary>
        /// Chooses which page of six aerators ShowAeration shows when any of slots 6..11 is
        /// enabled; each ShowAeration(true) call flips it.
        /// </summary>
        private bool AlternateAeration;
        /// <summary>
        /// Twelve aerator slots: 0..5 make the first page and 6..11 the second. A disabled slot is
        /// drawn gray with "Not used".
        /// </summary>
        public bool[] AeratorEnables = new bool[12];
        /// <summary>
        /// Buffered indicator state per slot. It only reaches the buttons when ShowAeration runs.
        /// </summary>
        AmpButton.IndicatorColors[] AeratorColors = new AmpButton.IndicatorColors[12];
        string[] AeratorAmps = new string[12];
        string[] AeratorToolTips = new string[12];

        /// <summary>
        /// Builds the designer layout, then adds the graph box, ring color and indicator defaults.
        /// The parent form is stored for the event callbacks.
        /// </summary>
        public PondView3D(Home mp)
        {
            InitializeComponent();
            // Added after InitializeComponent so that BringToFront can lift the graph box above
            // the already docked pond panel.
            this.Controls.Add(GraphView);
            GraphView.BringToFront();
            GraphView.Visible = false;
            MP = mp;
            this.DoubleBuffered = true;
            this.Cursor = Cursors.Default;
            // Goes through RingColor so that the panel's outer ring and the rcolor field start out
            // equal.
            RingColor = System.Drawing.Color.Green;
            // Fixes the indicator order used by ShowAeration; changing it changes which aerator
            // appears on which button.
            _Indicators = new AmpButton[] { IND1, IND2, IND3, IND4, IND5, IND6 };
            // Corner marker colors. setCornerAlarm and setCornerAlert only switch these markers on
            // or off, so the colors chosen here stay in effect.
            pondPanel.RightIndicatorColor = System.Drawing.Color.Yellow;
            pondPanel.LeftIndicatorColor = System.Drawing.Color.Red;
            for (int i = 0; i < 6; i++)
            {
                // Indicators start gray and blank until ShowAeration fills them from the buffered
                // arrays.
                _Indicators[i].State = AmpButton.IndicatorColors.Gray;
                _Indicators[i].TextValue = "";
                _Indicators[i].MouseDoubleClick += PondView_MouseDoubleClick;
                _Indicators[i].MouseClick += PondView_MouseClick;
                _Indicators[i].MouseDown += PondView_MouseDown;
                _Indicators[i].MouseMove += PondView_MouseMove;
                _Indicators[i].MouseUp += PondView_MouseUp;
                // Hover and leave are hooked here so that hover forwarding and the tooltip fade
                // also work while the pointer is over a button.
                _Indicators[i].MouseHover += PondView_MouseHover;
                _Indicators[i].MouseLeave += PondView_MouseLeave;
            }
        }

        /// <summary>
        /// Text of the panel's status line. SizeAdjusted shows the line in the graph and full
        /// layouts and hides it in the icon layout.
        /// </summary>
        public string Status
        {
            get
            {
                return pondPanel.StatusLabel;
            }
            set
            {
                pondPanel.StatusLabel = value;
            }
        }

        /// <summary>
        /// Text of the panel's warning line, shown or hidden by SizeAdjusted the same way as
        /// Status.
        /// </summary>
        public string Warning
        {
            get
            {
                return pondPanel.WarningLabel;
            }
            set
            {
                pondPanel.WarningLabel = value;
            }
        }

        /// <summary>
        /// Selects the graph layout the next time SizeAdjusted runs. A GraphImage must be set
        /// first, because that layout reads the image's size.
        /// </summary>
        public bool ViewGraph
        {
            get;
            set;
        }

        public bool IsToolTip
        {
            get
            {
                return istooltip;
            }
            set
            {
                istooltip = value;
            }
        }

        /// <summary>
        /// Image shown in the graph layout. SizeAdjusted replaces it with a copy scaled to the box
        /// whenever the sizes differ.
        /// </summary>
        public Image GraphImage
        {
            get
            {
                return GraphView.Image;
            }
            set
            {
                this.GraphView.Image = value;
            }
        }

        /// <summary>
        /// Switches the panel between high-speed and anti-aliased smoothing and passes the same
        /// flag to all six indicators, so the whole tile draws in one quality mode.
        /// </summary>
        public bool RenderFast
        {
            get
            {
                return renderfast;
            }
            set
            {
                renderfast = value;
                if (value==true) {
                    pondPanel.Smoothing = SmoothingMode.HighSpeed;
                    IND1.RenderFast = true;
                    IND2.RenderFast = true;
                    IND3.RenderFast = true;
                    IND4.RenderFast = true;
                    IND5.RenderFast = true;
                    IND6.RenderFast = true;
                }
                else {
                    pondPanel.Smoothing = SmoothingMode.AntiAlias;
                    IND1.RenderFast = false;
                    IND2.RenderFast = false;
                    IND3.RenderFast = false;
                    IND4.RenderFast = false;
                    IND5.RenderFast = false;
                    IND6.RenderFast = false;
                }
            }
        }

        /// <summary>
        /// Stores the color for aerator slot 0..11 by casting one enum to the other. The two enums
        /// must keep matching underlying values, and the color only shows after ShowAeration.
        /// </summary>
        public void SetIndicators(int Aerator, UTLS.IndicatorColors MyColor)
        {
            AeratorColors[Aerator] = (AmpButton.IndicatorColors)MyColor;
        }
        /// <summary>
        /// Slot 5 is the one ShowAeration uses for the single visible indicator in harvest-buoy
        /// mode.
        /// </summary>
        public void SetHarvestIndicator(UTLS.IndicatorColors MyColor)
        {
            AeratorColors[5] = (AmpButton.IndicatorColors)MyColor;
        }

        /// <summary>
        /// Stores the amp text for slot 0..11; ShowAeration adds a "*" suffix when it shows a
        /// second-page slot.
        /// </summary>
        public void SetAmps(int Aerator, string Value)
        {
            AeratorAmps[Aerator] = Value;

        }
        public void SetAeratorToolTip(int Aerator, string Value)
        {
            AeratorToolTips[Aerator] = Value;
        }
        /// <summary>
        /// Copies the buffered slot data onto the six buttons. Harvest-buoy mode is checked before
        /// icon mode, so a tile with both flags gets the harvest layout. With Toggle true and a
        /// second page present, every call switches the page shown.
        /// </summary>
        public void ShowAeration(bool Toggle)
        {
            if (ishb)
            {
                // Harvest mode shows only the battery bar and IND6, and IND6 takes its color from
                // slot 5. IND6's text comes from HarvestBuoyCalWT, not from the amp array.
                progressBarBatt.Visible = true;
                IND6.Visible = true;
                for (int i = 0; i < 5; i++)
                {
                    _Indicators[i].Visible = false;
                    _Indicators[i].Invalidate();
                }
                _Indicators[5].State = AeratorColors[5];
                _Indicators[5].Invalidate();
            }
            else if (isicon)
            {
                // Icon mode hides all six buttons; SizeAdjusted's icon layout hides them as well.
                progressBarBatt.Visible = false;
                for (int i = 0; i < 6; i++)
                {
                    _Indicators[i].Visible = false;
                    _Indicators[i].Invalidate();
                }
            }
            else
            {
                progressBarBatt.Visible = false;
                // A second page exists if any slot from 6 to 11 is enabled. If none is, paging is
                // skipped and AlternateAeration keeps its old value.
                bool hasSecondPage = false;
                for (int j = 6; j < 12; j++)
                {
                    if (AeratorEnables[j] == true)
                    {
                        hasSecondPage = true;
                        break;
                    }
                }
                if (hasSecondPage == true)
                {
                    if (Toggle == true)
                    {
                        if (AlternateAeration == true)
                        {
                            AlternateAeration = false;
                        }
                        else
                        {
                            AlternateAeration = true;
                        }
                    }
                    // Second page: button i shows slot i+6. Example: with slot 8 enabled and amps
                    // "12.4", button 2 shows "12.4*" in slot 8's color.
                    if (AlternateAeration == true)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            if (AeratorEnables[i + 6] == true)
                            {
                                _Indicators[(int)i].State = AeratorColors[6 + i];
                                _Indicators[(int)i].TextValue = AeratorAmps[6 + i] + "*";
                                _Indicators[(int)i].HoverTip = AeratorToolTips[(int)(6 + i)];
                                _Indicators[(int)i].Visible = true;
                                _Indicators[(int)i].Invalidate();
                            }
                            else
                            {
                                // A disabled slot still shows a gray, visible button, so all six
                                // buttons stay on screen in normal mode.
                                _Indicators[i].State = AmpButton.IndicatorColors.Gray;
                                _Indicators[(int)i].TextValue = "";
                                _Indicators[(int)i].HoverTip = "Not used";
                                _Indicators[(int)i].Visible = true;
                                _Indicators[(int)i].Invalidate();
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            if (AeratorEnables[i] == true)
                            {
                                _Indicators[(int)i].State = AeratorColors[i];
                                _Indicators[(int)i].TextValue = AeratorAmps[i];
                                _Indicators[(int)i].HoverTip = AeratorToolTips[(int)i];
                                _Indicators[(int)i].Visible = true;
                                _Indicators[(int)i].Invalidate();
                            }
                            else
                            {
                                _Indicators[(int)i].State = AmpButton.IndicatorColors.Gray;
                                _Indicators[(int)i].TextValue = "";
                                _Indicators[(int)i].HoverTip = "Not used";
                                _Indicators[(int)i].Visible = true;
                                _Indicators[(int)i].Invalidate();
                            }
                        }
                    }

                }
                else
                {
                    // Single page: button i always shows slot i, and Toggle has no effect.
                    for (int i = 0; i < 6; i++)
                    {
                        if (AeratorEnables[i] == true)
                        {
                            _Indicators[(int)i].State = AeratorColors[i];
                            _Indicators[(int)i].TextValue = AeratorAmps[i];
                            _Indicators[(int)i].HoverTip = AeratorToolTips[(int)i];
                            _Indicators[(int)i].Visible = true;
                            _Indicators[(int)i].Invalidate();
                        }
                        else
                        {
                            _Indicators[(int)i].State = AmpButton.IndicatorColors.Gray;
                            _Indicators[(int)i].TextValue = "";
                            _Indicators[(int)i].HoverTip = "Not used";
                            _Indicators[(int)i].Visible = true;
                            _Indicators[(int)i].Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Private wrappers for indicator state and text. Each setter redraws its button at once.
        /// </summary>
        private AmpButton.IndicatorColors A1
        {
            get { return IND1.State; }
            set { IND1.State = value; IND1.Invalidate(); }
        }
        private AmpButton.IndicatorColors A2
        {
            get { return IND2.State; }
            set { IND2.State = value; IND2.Invalidate(); }
        }
        private AmpButton.IndicatorColors A3
        {
            get { return IND3.State; }
            set { IND3.State = value; IND3.Invalidate(); }
        }
        private AmpButton.IndicatorColors A4
        {
            get { return IND4.State; }
            set { IND4.State = value; IND4.Invalidate(); }
        }
        private AmpButton.IndicatorColors A5
        {
            get { return IND5.State; }
            set { IND5.State = value; IND5.Invalidate(); }
        }
        private AmpButton.IndicatorColors A6
        {
            get { return IND6.State; }
            set { IND6.State = value; IND6.Invalidate(); }
        }
        private string AMP1
        {
            get { return IND1.TextValue; }
            set { IND1.TextValue = value; IND1.Invalidate(); }
        }
        private string AMP2
        {
            get { return IND2.TextValue; }
            set { IND2.TextValue = value; IND2.Invalidate(); }
        }
        private string AMP3
        {
            get { return IND3.TextValue; }
            set { IND3.TextValue = value; IND3.Invalidate(); }
        }
        private string AMP4
        {
            get { return IND4.TextValue; }
            set { IND4.TextValue = value; IND4.Invalidate(); }
        }
        private string AMP5
        {
            get { return IND5.TextValue; }
            set { IND5.TextValue = value; IND5.Invalidate(); }
        }
        private string AMP6
        {
            get { return IND6.TextValue; }
            set { IND6.TextValue = value; IND6.Invalidate(); }
        }

        /// <summary>
        /// Clamps the bar to its designer range of 100..180, while the tooltip uses the unclamped
        /// value in tenths of a volt. Example: 165 puts the bar at 165 with the tip "16.5V"; 90
        /// puts it at 100 with the tip "9.0V".
        /// </summary>
        public int HarvestBuoyBattery
        {
            get
            {
                return this.progressBarBatt.Position;
            }
            set
            {
                if (value < this.progressBarBatt.Properties.Minimum)
                {
                    this.progressBarBatt.Position = this.progressBarBatt.Properties.Minimum;
                }
                else if (value > this.progressBarBatt.Properties.Maximum)
                {
                    this.progressBarBatt.Position = this.progressBarBatt.Properties.Maximum;
                }
                else
                {
                    this.progressBarBatt.Position = value;
                }
                float t = value;
                t /= 10;
                string s;
                s = t.ToString("0.0") + "V";
                this.progressBarBatt.ToolTip = s;
                this.progressBarBatt.Invalidate();
            }
        }
        int harvestBuoyCalWT=0;
        /// <summary>
        /// Shows a tenths value on IND6 and its hover tip. Example: 253 gives "25.3°" and the tip
        /// "Cal Water Temp 25.3°".
        /// </summary>
        public int HarvestBuoyCalWT
        {
            get
            {
                return this.harvestBuoyCalWT;
            }
            set
            {
                harvestBuoyCalWT = value;


                string s;
                s = (harvestBuoyCalWT/10).ToString();
                s += "." + (harvestBuoyCalWT % 10).ToString();
                s += "°";
                this.IND6.TextValue = s;
                IND6.HoverTip = "Cal Water Temp " + s;
            }
        }

        /// <summary>
        /// Returns at once when the state is unchanged. Otherwise it sets the ring through
        /// RingColor, which repaints the panel's outer ring.
        /// </summary>
        public void Setcolor(Boxcolor color)
        {
            if (this.Indicator_color == color) return;
            Indicator_color = color;
            switch (color)
            {
                case Boxcolor.Green:
                    RingColor = System.Drawing.Color.Green;
                    break;
                case Boxcolor.Yellow:
                    RingColor = System.Drawing.Color.Yellow;
                    break;
                case Boxcolor.Orange:
                    RingColor = System.Drawing.Color.FromArgb(255, 128, 0);
                    break;
                case Boxcolor.Red:
                    RingColor = System.Drawing.Color.Red;
                    break;
                case Boxcolor.Grey:
                    RingColor = System.Drawing.Color.Gray;
                    break;
                case Boxcolor.Seine:
                    RingColor = System.Drawing.Color.DeepSkyBlue;
                    break;
                case Boxcolor.Maintenance:
                    RingColor = System.Drawing.Color.White;
                    break;
                case Boxcolor.LowFlash:
                    // Dims the current ring by dividing each channel by 1.5. Example: Green
                    // (0,128,0) becomes (0,85,0). Because of the early return above, LowFlash only
                    // dims when the previous state was something else.
                    RingColor = System.Drawing.Color.FromArgb((int)(RingColor.R / 1.5), (int)(RingColor.G / 1.5), (int)(RingColor.B / 1.5));
                    break;
                case Boxcolor.Generator:
                    RingColor = System.Drawing.Color.Lime;
                    break;
            }

        }

        /// <summary>
        /// Turns the panel's left corner marker on or off; the constructor set its color to red.
        /// </summary>
        public void setCornerAlarm(bool value)
        {
            this.pondPanel.leftIndicator = value;
        }

        /// <summary>
        /// Turns the panel's right corner marker on or off; the constructor set its color to
        /// yellow.
        /// </summary>
        public void setCornerAlert(bool value)
        {
            this.pondPanel.rightIndicator = value;

        }

        /// <summary>
        /// Writes the color to the panel's outer ring and keeps a copy in rcolor, which the getter
        /// returns.
        /// </summary>
        public Color RingColor
        {
            get
            {
                return rcolor;
            }
            set
            {
                pondPanel.OuterRingColor = value;
                rcolor = value;
            }
        }

        int dolevel;
        int dolevel2;
        /// <summary>
        /// Takes the reading in tenths and shows it in the large label. Example: 123 gives "12.3",
        /// and -15 gives "-1.5" because the remainder uses its absolute value.
        /// </summary>
        public int DO
        {
            get
            {
                return dolevel;
            }
            set
            {
                string s;

                s = (value / 10).ToString();
                s = s + "." + (Math.Abs(value) % 10).ToString();
                this.Oxygen.Text = s;
                Oxygen.Invalidate();
                dolevel = value;
            }
        }

        /// <summary>
        /// Used to set a DO Question Mark.
        /// </summary>
        public int DoQestion
        {
            // Shows the whole part followed by ".?" in the primary label. Example: 57 gives "5.?".
            set
            {
                string s;
                s = (value / 10).ToString();
                s = s + ".?";
                this.Oxygen.Text = s;
                Oxygen.Invalidate();
                dolevel = value;
            }
        }

        /// <summary>
        /// Used to set a DO2 Question Mark.
        /// </summary>
        public int Do2Qestion
        {
            // Same as DoQestion but writes to the secondary (temperature) label and stores the
            // value as the second reading.
            set
            {
                string s;
                s = (value / 10).ToString();
                s += ".?";
                this.TemperatureLabel.Text = s;
                TemperatureLabel.Invalidate();
                dolevel2 = value;
            }
        }

        /// <summary>
        /// Forces a DO color.
        /// </summary>
        public Color DOColor
        {
            // Overrides the primary label's text color; nothing in this class resets it.
            get
            {
                return this.Oxygen.ForeColor;
            }
            set
            {
                this.Oxygen.ForeColor = value;
            }
        }

        /// <summary>
        /// Provides a direct text string to DO label
        /// </summary>
        public string DOString {
            // Writes the text to the primary label exactly as given, without tenths formatting.
            set
            {
                this.Oxygen.Text = value;
                Oxygen.Invalidate();
            }
        }

        /// <summary>
        /// Provides a direct text string to DO2 label
        /// </summary>
        public string DO2String
        {
            // Writes the text to the secondary label exactly as given. In single-buoy, non-CO2
            // mode this label also shows the temperature, so a later Temperature set overwrites
            // it.
            set
            {
                this.TemperatureLabel.Text = value;
                TemperatureLabel.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets the dampened Do for the pond
        /// </summary>
        /// 
        int DDO;
        /// <summary>
        /// Dampened readings in tenths. They are only stored here and shown by SetTip under the
        /// "Dampened DO" title.
        /// </summary>
        int DDO2;
        /// <summary>
        /// Stores the second reading in tenths and writes it to the secondary label only in
        /// two-buoy or CO2 mode. Example: 84 gives "8.4"; in single-buoy mode the label is left
        /// alone.
        /// </summary>
        public int DO2
        {
            get
            {
                return dolevel2;
            }
            set
            {
                if (TwoBuoy == true)
                {

                    this.TemperatureLabel.Text = ((decimal)value / 10).ToString("0.0");
                    TemperatureLabel.Invalidate();

                }
                // CO2 mode splits the tenths with integer division. The two branches cannot both
                // run, because each mode's setter clears the other flag.
                if (_Co2 == true)
                {
                    string s;
                    s = (value / 10).ToString();
                    s = s + "." + (value % 10).ToString();
                    this.TemperatureLabel.Text = s;
                    TemperatureLabel.Invalidate();
                }
                dolevel2 = value;
            }
        }

        public int DampenedDO
        {
            get { return DDO; }
            set
            {
                DDO = value;
            }
        }

        public int DampenedDO2
        {
            get { return DDO2; }
            set
            {
                DDO2 = value;
            }
        }
        /// <summary>
        /// Reads and writes the heading label's text and redraws it.
        /// </summary>
        public string Pond_Name
        {
            get
            {
                return Heading.Text;
            }
            set
            {
                this.Heading.Text = value;
                this.Heading.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets the system type stating that this panel is to show a Co2 sensor.
        /// </summary>
        bool _Co2;
        /// <summary>
        /// Turning CO2 on clears two-buoy mode. The setter then reruns the layout, because the
        /// secondary label changes size and style.
        /// </summary>
        public bool UseCo2
        {
            get { return _Co2; }
            set
            {
                _Co2 = value;
                if (value == true) twobuoy = false;
                SizeAdjusted();
                Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets if this panel is to show two buoys.
        /// </summary>
        bool twobuoy;
        /// <summary>
        /// Turning two-buoy on clears CO2 mode, and the layout is rerun. Turning it off leaves CO2
        /// off.
        /// </summary>
        public bool TwoBuoy
        {
            get { return twobuoy; }
            set
            {
                if(value==true)_Co2 = false;
                twobuoy = value;
                SizeAdjusted();

                Invalidate();
            }
        }

        /// <summary>
        /// Harvest-buoy flag. Its setter only stores the value, so Renew and ShowAeration must be
        /// called before the layout and indicators follow it.
        /// </summary>
        bool ishb;
        /// <summary>
        /// Sets/Gets if this panel shows a harvest buoy.
        /// </summary>
        public bool IsHarvestBuoy
        {
            get { return ishb; }
            set
            {
                ishb = value;
                return;

            }
        }

        /// <summary>
        /// Gets and assigns the panel's shift point.
        /// </summary>
        public Point ShiftPoint
        {
            get
            {
                return loc;
            }
            set
            {
                loc = value;
            }
        }

        /// <summary>
        /// Icon flag. Like IsHarvestBuoy, it takes effect only on the next SizeAdjusted or
        /// ShowAeration call.
        /// </summary>
        bool isicon;
        /// <summary>
        /// Sets/Gets if this panel is shown as an icon.
        /// </summary>
        public bool IsIcon
        {
            get { return isicon; }
            set
            {
                isicon = value;
                return;

            }
        }

        bool norvizo;
        public bool Norvizo
        {
            get { return norvizo; }
            set
            {
                norvizo = value;
            }
        }

        int temperature = 0;
        /// <summary>
        /// Takes a tenths value. In single-buoy, non-CO2 mode the value appears in the secondary
        /// label, for example 812 as "81.2°". In the other modes that label holds the second
        /// reading, so the temperature goes to the primary label's tooltip instead.
        /// </summary>
        public int Temperature
        {
            get
            {
                return this.temperature;
            }
            set
            {
                temperature = value;
                if (!TwoBuoy && !_Co2)
                {

                    string s;
                    s = (temperature / 10).ToString();
                    s = s + "." + (Math.Abs(temperature) % 10).ToString();
                    s += "°";
                    this.TemperatureLabel.Text = s;
                    TemperatureLabel.Invalidate();
                    this.DOlabel.ToolTip = "";
                }
                else
                {
                    string s;
                    s = (temperature / 10).ToString();
                    s = s + "." + (Math.Abs(temperature) % 10).ToString();
                    s += "°";
                    this.DOlabel.ToolTip = s;
                }
            }
        }

        int temperature2 = 0;
        /// <summary>
        /// The second sensor's temperature in tenths. It is shown only as the secondary label's
        /// tooltip, and only in two-buoy mode.
        /// </summary>
        public int Temperature2
        {
            get
            {
                return this.temperature2;
            }
            set
            {
                this.temperature2 = value;
                string s;
                s = (temperature2 / 10).ToString();
                s = s + "." + (temperature2 % 10).ToString();
                s += "°";
                if (TwoBuoy)
                {
                    this.TemperatureLabel.ToolTip = s;
                }
            }
        }

        System.Drawing.Color rcolor;

        /// <summary>
        /// Attaches the info tip to the whole panel and replaces its contents with a single title
        /// line.
        /// </summary>
        public void SetInfo(string NewInfo)
        {
            this.defaultToolTipController1.SetSuperTip(this.pondPanel, SuperTipInfo);
            SuperTipInfo.Items.Clear();
            this.titleItemInfo.Text = NewInfo;
            SuperTipInfo.Items.Add(this.titleItemInfo);
        }

        /// <summary>
        /// Rebuilds the hover tips of the two reading labels. B1 and B2 are values in tenths, shown
        /// under "Prior 24". Dampened values and temperatures come from the stored fields, so
        /// DampenedDO, DampenedDO2, Temperature and Temperature2 should be set before this is
        /// called.
        /// </summary>
        public void SetTip(int B1, int B2, bool Logging, bool DDOEnable)
        {
            this.titleItem1.Text = "Prior 24";
            this.titleItem2.Text = "Temp";
            this.titleItem3.Text = "Dampened DO";
            // Example: a DDO of 57 gives "5.7" here.
            string TileItemData3 = ((decimal)(DDO * .1)).ToString("0.0");
            string TileItemData312 = ((decimal)(DDO2 * .1)).ToString("0.0");
            string TileItemData1;
            TileItemData1 = (B1 / 10).ToString();
            TileItemData1 = TileItemData1 + "." + (B1 % 10).ToString();
            string TileItemData2;
            TileItemData2 = (B2 / 10).ToString();
            TileItemData2 = TileItemData2 + "." + (B2 % 10).ToString();
            string TileItemData1t;
            TileItemData1t = (temperature / 10).ToString();
            TileItemData1t = TileItemData1t + "." + (temperature % 10).ToString();
            TileItemData1t += "°";
            string TileItemData2t;
            TileItemData2t = (temperature2 / 10).ToString();
            TileItemData2t = TileItemData2t + "." + (temperature2 % 10).ToString();
            TileItemData2t += "°";
            // Single buoy: the primary tip lists the dampened value (unless this is a harvest
            // buoy) and the prior-24 value when logging is on, only the dampened value when
            // logging is off, and nothing when both are off.
            if (TwoBuoy == false)
            {
                this.TempLabel.SuperTip = null;
                if (Logging == true)
                {
                    this.DOlabel.SuperTip = SuperTip1;
                    SuperTip1.Items.Clear();
                    if (DDOEnable == true && IsHarvestBuoy == false)
                    {
                        SuperTip1.Items.Add(this.titleItem3);
                        SuperTip1.Items.Add(TileItemData3);
                    }
                    SuperTip1.Items.Add(this.titleItem1);
                    SuperTip1.Items.Add(TileItemData1);
                }else if (DDOEnable == true)
                {
                    this.DOlabel.SuperTip = SuperTip1;
                    SuperTip1.Items.Clear();
                    SuperTip1.Items.Add(this.titleItem3);
                    SuperTip1.Items.Add(TileItemData3);
                }
                else
                {
                    this.DOlabel.SuperTip = null;
                }
                // In CO2 mode the secondary label shows CO2, so the first temperature moves into
                // that label's tip.
                if (_Co2 == true)
                {
                    this.TempLabel.SuperTip = SuperTip2;
                    SuperTip2.Items.Clear();
                    SuperTip2.Items.Add(this.titleItem2);
                    SuperTip2.Items.Add(TileItemData1t);
                }
            }
            else
            {
                // Two buoys: each label gets its own tip, built from its own dampened value,
                // prior-24 value and temperature. Prior-24 lines appear only when logging is on.
                if (Logging == true)
                {
                    this.DOlabel.SuperTip = SuperTip1;
                    SuperTip1.Items.Clear();
                    if (DDOEnable == true)
                    {
                        SuperTip1.Items.Add(this.titleItem3);
                        SuperTip1.Items.Add(TileItemData3);
                    }
                    SuperTip1.Items.Add(this.titleItem1);
                    SuperTip1.Items.Add(TileItemData1);
                    SuperTip1.Items.Add(this.titleItem2);
                    SuperTip1.Items.Add(TileItemData1t);

                    this.TempLabel.SuperTip = SuperTip2;
                    SuperTip2.Items.Clear();
                    if (DDOEnable == true)
                    {
                        SuperTip2.Items.Add(this.titleItem3);
                        SuperTip2.Items.Add(TileItemData312);
                    }
                    SuperTip2.Items.Add(this.titleItem1);
                    SuperTip2.Items.Add(TileItemData2);
                    SuperTip2.Items.Add(this.titleItem2);
                    SuperTip2.Items.Add(TileItemData2t);
                }
                else
                {
                    this.DOlabel.SuperTip = SuperTip1;
                    SuperTip1.Items.Clear();
                    if (DDOEnable == true)
                    {
                        SuperTip1.Items.Add(this.titleItem3);
                        SuperTip1.Items.Add(TileItemData3);
                    }
                    SuperTip1.Items.Add(this.titleItem2);
                    SuperTip1.Items.Add(TileItemData1t);

                    this.TempLabel.SuperTip = SuperTip2;
                    SuperTip2.Items.Clear();
                    if (DDOEnable == true)
                    {
                        SuperTip2.Items.Add(this.titleItem3);
                        SuperTip2.Items.Add(TileItemData312);
                    }
                    SuperTip2.Items.Add(this.titleItem2);
                    SuperTip2.Items.Add(TileItemData2t);
                }
            }

        }

        /// <summary>
        /// Clears only the heading's super tip; the tips set by SetTip and SetInfo stay in place.
        /// </summary>
        public void ClearTip()
        {
            this.PondName.SuperTip = null;
        }
        /// <summary>
        /// Public entry to the layout pass. Callers use it after changing IsIcon, IsHarvestBuoy or
        /// ViewGraph, whose setters do not trigger a layout themselves.
        /// </summary>
        public void Renew()
        {
            SizeAdjusted();
            return;
        }

        /// <summary>
        /// These return the designer labels, and most members of this class reach the labels
        /// through them.
        /// </summary>
        public LabelControl Heading
        {
            get
            {
                return this.PondName;
            }
            set
            {
                this.PondName = value;
            }
        }
        public LabelControl Oxygen
        {
            get
            {
                return this.DOlabel;
            }
            set
            {
                this.DOlabel = value;
            }
        }
        public LabelControl TemperatureLabel
        {
            get
            {
                return this.TempLabel;
            }
            set
            {
                this.TempLabel = value;
            }
        }

        /// <summary>
        /// Lays out every child from the pond panel's size, which is designed at 500 by 500. Any
        /// exception ends the pass silently, so a failing step leaves the remaining children where
        /// they were.
        /// </summary>
        private void SizeAdjusted()
        {
            // Adjusts the objects on the pond panels.

            try
            {

                float Scale;
                // Averages width and height in integer arithmetic before dividing. Example: a
                // 250-by-250 panel gives a scale of 0.5; a 251-by-250 panel gives 250, also 0.5.
                Scale = (pondPanel.Size.Width + pondPanel.Size.Height) / 2;
                Scale /= (float)500.0;
                int Border = 0;
                // With the designer's BorderWidth of 0 and a width of 500, Border is 50 and the
                // heading width is 500 - 100 - 2 = 398.
                Border = pondPanel.BorderWidth * 2 + pondPanel.Size.Width / 10;
                int Width = pondPanel.Size.Width - (Border * 2) - 2;
                // Half the difference between the control's width and the panel's width. The panel
                // is docked to fill, so this is normally 0.
                int shift = (this.Width - pondPanel.Size.Width) / 2;
                // Graph layout: the graph box is 376 by 300 at (62,126), all scaled. The image is
                // rescaled into a new bitmap only when its size differs, so repeated passes at one
                // size keep the same image. A null image throws here, and the catch ends the pass.
                if (ViewGraph == true)
                {
                    //376 x 300
                    this.GraphView.Size = new Size((int)(376.0f * Scale), (int)(300.0f * Scale));
                    this.GraphView.Location = new Point((int)(62.0f * Scale) + shift, (int)(126.0f * Scale) + shift);
                    if (this.GraphView.Image.Size != this.GraphView.Size)
                    {
                        this.GraphView.Image = new Bitmap(this.GraphView.Image, this.GraphView.Size);
                    }
                    this.Heading.Location = new Point(Border, (int)(55.0f * Scale));
                    this.Heading.Size = new Size(Width, (int)(75.0f * Scale));
                    this.Heading.Font = new Font("Arial", 52.0f * Scale, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
                    this.GraphView.Visible = true;
                    // The graph layout hides all six indicators; a later ShowAeration call in
                    // normal mode makes them visible again.
                    this.IND1.Visible = false;
                    this.IND2.Visible = false;
                    this.IND3.Visible = false;
                    this.IND4.Visible = false;
                    this.IND5.Visible = false;
                    this.IND6.Visible = false;
                    pondPanel.WarningLabelVisible = true;
                    pondPanel.StatusLabelVisible = true;

                }
                else if (IsIcon == false)
                {
                    this.GraphView.Visible = false;
                    this.Heading.Location = new Point(Border, (int)(55.0f * Scale));
                    this.Heading.Size = new Size(Width, (int)(75.0f * Scale));
                    this.Heading.Font = new Font("Arial", 52.0f * Scale, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
                    // The harvest layout places the battery bar at the right and moves the primary
                    // reading from x 70 to x 110 to make room.
                    if (IsHarvestBuoy == true)
                    {
                        //366:126:51:244
                        progressBarBatt.Location = new Point((int)(366.0f * Scale), (int)(126.0f * Scale));
                        progressBarBatt.Size = new Size((int)(51.0f * Scale), (int)(244.0f * Scale));
                        Oxygen.Location = new Point((int)(110.0f * Scale), (int)(130.0f * Scale));
                    }
                    else
                    {
                        Oxygen.Location = new Point((int)(70.0f * Scale), (int)(130.0f * Scale));
                    }
                    Oxygen.Size = new Size((int)(250.0f * Scale), (int)(150.0f * Scale));

                    Oxygen.Font = new Font("Arial", 100.0f * Scale, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                    pondPanel.StatusLabelVisible = true;
                    pondPanel.WarningLabelVisible = true;
                    // The small black temperature style is used unless the tile is a two-buoy tile
                    // that is not a harvest buoy. That case uses the large blue style for the
                    // second reading.
                    if (twobuoy == false || IsHarvestBuoy == true)
                    {
                        if (IsHarvestBuoy == true)
                        {
                            TemperatureLabel.Location = new Point((int)(130.0f * Scale), (int)(300.0f * Scale));
                        }
                        else
                            TemperatureLabel.Location = new Point((int)(90.0f * Scale), (int)(300.0f * Scale));
                        TemperatureLabel.Size = new Size((int)(220.0f * Scale), (int)(100.0f * Scale));
                        TemperatureLabel.Font = new Font("Arial", 80.0f * Scale, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
                        TemperatureLabel.ForeColor = Color.Black;
                        TemperatureLabel.Visible = true;
                    }
                    else
                    {
                        TemperatureLabel.Location = new Point((int)(70.0f * Scale), (int)(270.0f * Scale));
                        TemperatureLabel.Size = new Size((int)(250.0f * Scale), (int)(150.0f * Scale));
                        TemperatureLabel.Font = new Font("Arial", 100.0f * Scale, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        TemperatureLabel.ForeColor = Color.Blue;
                        TemperatureLabel.Visible = true;
                    }

                    // The indicator column sits at x 324, starting at y 126 and spaced 50 apart,
                    // all scaled. Example: at scale 0.5, IND3 lands at (162,113) with size 46 by
                    // 22.
                    Size Isize = new Size((int)(93.0f * Scale), (int)(44.0f * Scale));
                    IND1.Location = new Point((int)(324.0f * Scale), (int)(126.0f * Scale));
                    IND1.Size = Isize;
                    IND2.Location = new Point((int)(324.0f * Scale), (int)(176.0f * Scale));
                    IND2.Size = Isize;
                    IND3.Location = new Point((int)(324.0f * Scale), (int)(226.0f * Scale));
                    IND3.Size = Isize;
                    IND4.Location = new Point((int)(324.0f * Scale), (int)(276.0f * Scale));
                    IND4.Size = Isize;
                    IND5.Location = new Point((int)(324.0f * Scale), (int)(326.0f * Scale));
                    IND5.Size = Isize;
                    IND6.Location = new Point((int)(324.0f * Scale), (int)(376.0f * Scale));
                    IND6.Size = Isize;
                }
                else
                {
                    // Icon layout: larger digits, no indicators and no status or warning lines.
                    // The heading spans the full panel width.
                    this.GraphView.Visible = false;
                    this.Heading.Location = new Point(0, (int)(70.0f * Scale));
                    this.Heading.Size = new Size(this.pondPanel.Size.Width, (int)(75.0f * Scale));
                    this.Heading.Font = new Font("Arial", 55.0f * Scale, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
                    // A single buoy uses one 180-pixel reading and hides the secondary label; two
                    // buoys stack two 160-pixel readings.
                    if (twobuoy == false)
                    {
                        Oxygen.Location = new Point((int)(70.0f * Scale), (int)(140.0f * Scale));
                        Oxygen.Size = new Size((int)(360.0f * Scale), (int)(260.0f * Scale));
                        Oxygen.Font = new Font("Arial", 180.0f * Scale, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        this.TemperatureLabel.Visible = false;
                    }
                    else
                    {
                        Oxygen.Location = new Point((int)(70.0f * Scale), (int)(130.0f * Scale));
                        Oxygen.Size = new Size((int)(360.0f * Scale), (int)(150.0f * Scale));
                        Oxygen.Font = new Font("Arial", 160.0f * Scale, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        TemperatureLabel.Location = new Point((int)(70.0f * Scale), (int)(286.0f * Scale));
                        TemperatureLabel.Size = new Size((int)(360.0f * Scale), (int)(150.0f * Scale));
                        TemperatureLabel.Font = new Font("Arial", 160.0f * Scale, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        TemperatureLabel.ForeColor = Color.Blue;
                        TemperatureLabel.Visible = true;
                    }
                    this.IND1.Visible = false;
                    this.IND2.Visible = false;
                    this.IND3.Visible = false;
                    this.IND4.Visible = false;
                    this.IND5.Visible = false;
                    this.IND6.Visible = false;
                    pondPanel.WarningLabelVisible = false;
                    pondPanel.StatusLabelVisible = false;
                }
                // Repaints the whole control after the children move.
                this.Invalidate();

            }
            catch { }
        }

        /// <summary>
        /// Opens the pond whose number is held in this control's Text, which must parse as an
        /// integer. Resetting TimeDown makes the release that follows a double click measure from
        /// here, so it does not count as a long press.
        /// </summary>
        private void PondView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.IsMouseDown = false;
            MP.Openpond(Convert.ToInt32(this.Text));
            TimeDown = DateTime.Now;
        }

        /// <summary>
        /// A right click asks the parent for this pond's context menu at the click position.
        /// </summary>
        private void PondView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                MP.PondContextMenu(e, this.Text);
            }
        }

        /// <summary>
        /// A left release more than 250 ms after the press tells the parent the tile was moved or
        /// held, and passes the tile's current location. Tooltip tiles ignore the release.
        /// </summary>
        private void PondView_MouseUp(object sender, MouseEventArgs e)
        {
            if (istooltip == true) return;
            this.IsMouseDown = false;
            if (e.Button == MouseButtons.Left)
            {
                TimeElapsed = DateTime.Now.Subtract(TimeDown);
                if (TimeElapsed.TotalMilliseconds > 250)
                {
                    MP.BumpView(this.Location, this.Text);
                }
            }

        }
        /// <summary>
        /// Records the press time and the pointer position, marks the drag as started and raises
        /// the tile above its siblings, so it stays on top while it is dragged.
        /// </summary>
        private void PondView_MouseDown(object sender, MouseEventArgs e)
        {
            if (istooltip == true) return;
            TimeDown = DateTime.Now;
            if (e.Button == MouseButtons.Left)
            {
                FrameSpacer = DateTime.Now;
                this.IsMouseDown = true;
                this.LastCursorPosition = new Point(e.X, e.Y);
                this.BringToFront();

            }
        }

        /// <summary>
        /// The tile moves only while Ctrl is held and the left button is down. Moves are throttled
        /// to one step every 60 ms and begin only 150 ms after the press. Each step shifts the tile
        /// by the pointer's offset from the press point.
        /// </summary>
        private void PondView_MouseMove(object sender, MouseEventArgs e)
        {
            if (istooltip == true) return;
             if ((Control.ModifierKeys & Keys.Control) != Keys.Control) return;

            if (this.IsMouseDown)
            {
                TimeElapsed = DateTime.Now.Subtract(FrameSpacer);
                if (TimeElapsed.TotalMilliseconds < 60)
                {
                    return;
                }
                FrameSpacer = DateTime.Now;
                TimeElapsed = DateTime.Now.Subtract(TimeDown);
                if (TimeElapsed.TotalMilliseconds > 150)
                {
                    // Example: pressed at (40,40) and now at (55,30), the tile moves 15 pixels
                    // right and 10 pixels up.
                    this.Location = new System.Drawing.Point(this.Left - (this.LastCursorPosition.X - e.X), this.Top - (this.LastCursorPosition.Y - e.Y));
                }
            }

        }

        /// <summary>
        /// Any resize of the control reruns the layout.
        /// </summary>
        private void PondView3D_SizeChanged(object sender, EventArgs e)
        {
            SizeAdjusted();

        }

        /// <summary>
        /// Copies the parent's background before painting, so the area around the rounded panel
        /// matches whatever the tile sits on.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if ((this.Parent != null) && (BackColor != Parent.BackColor))
            {
                this.BackColor = Parent.BackColor;
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// In the icon layout, hovering without Ctrl asks the parent to show this pond's tooltip.
        /// Tooltip tiles and Ctrl-drags do not trigger it.
        /// </summary>
        private void PondView_MouseHover(object sender, EventArgs e)
        {
            if (istooltip == true) return;
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control) return;
            if (isicon == true) MP.ShowToolTip(this.Text);
        }

        //FadeOut
        System.Windows.Forms.Timer Fader;
        /// <summary>
        /// Set when Fadeout starts; nothing else in this class reads it.
        /// </summary>
        private DateTime TimeFade;

        /// <summary>
        /// Starts a one-second timer immediately. Its first tick hides and disposes the tile,
        /// unless the pointer enters the tile first and pauses it.
        /// </summary>
        public void Fadeout()
        {
            Fader = new System.Windows.Forms.Timer();
            Fader.Interval = 1000;
            Fader.Enabled = true;
            Fader.Tick += Fader_Tick;
            TimeFade = DateTime.Now;

        }

        /// <summary>
        /// Hides the tile, then releases the timer and the tile itself. After this the tile must
        /// not be used again.
        /// </summary>
        private void Fader_Tick(object sender, EventArgs e)
        {
            Visible = false;
            Fader.Dispose();
            this.Dispose();
        }

        /// <summary>
        /// Only tooltip tiles resume the fade when the pointer leaves, and only after Fadeout has
        /// created the timer.
        /// </summary>
        private void PondView_MouseLeave(object sender, EventArgs e)
        {
            if (istooltip == false) return;
            if (Fader != null)
            {
                this.Fader.Start();
            }
        }

        /// <summary>
        /// Entering a tooltip tile stops the fade, so the tile stays up while the pointer is over
        /// it.
        /// </summary>
        private void PondView_MouseEnter(object sender, EventArgs e)
        {
            if (istooltip == false) return;
            if (Fader != null)
            {
                this.Fader.Stop();
            }
        }

        /// <summary>
        /// Passes the help request and this tile to the parent to handle.
        /// </summary>
        private void PondView3D_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            MP.IconHelp(this, hlpevent);
        }

        /// <summary>
        /// Lets the parent refresh this pond's data just before a tooltip is displayed.
        /// </summary>
        private void defaultToolTipController1_DefaultController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            MP.PondHoverShowingUpdate(this.Text);
        }
    }
}
