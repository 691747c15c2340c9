// Stand-in for DevExpress: appearance, tooltips, look-and-feel and skins (DevExpress.Utils,
// DevExpress.LookAndFeel, DevExpress.Skins), built on plain WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;

        internal TextOptions(AppearanceObject owner) { this.owner = owner; }

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; owner.OnChanged(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; owner.OnChanged(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; owner.OnChanged(); } }

        internal ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            if (hAlignment == HorzAlignment.Default && vAlignment == VertAlignment.Default) return fallback;
            int col = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : 0;
            int row = vAlignment == VertAlignment.Center ? 1 : vAlignment == VertAlignment.Bottom ? 2 : 0;
            // ContentAlignment values are bit flags: TopLeft = 1, and each step right or down shifts left.
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    // Font, colours and image that DevExpress draws with. Controls that mirror them on the
    // WinForms control listen to Changed.
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;
        private Image image;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        internal event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public LinearGradientMode GradientMode { get; set; }

        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Image Image { get { return image; } set { image = value; OnChanged(); } }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Applies any font or colour that is set, whether or not its Options flag is on; in
        /// DevExpress, setting a property also turns on its Use flag, and a property whose flag is
        /// off is not used.
        /// </summary>
        internal void ApplyTo(Control control)
        {
            if (font != null) control.Font = font;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (!backColor.IsEmpty) control.BackColor = backColor;
        }

        internal void ApplyTo(ToolStripItem item)
        {
            if (font != null) item.Font = font;
            if (!foreColor.IsEmpty) item.ForeColor = foreColor;
            if (!backColor.IsEmpty) item.BackColor = backColor;
        }

        // Hooks a control so that what the code sets here shows on it.
        internal static AppearanceObject For(Control control)
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Changed += (s, e) => appearance.ApplyTo(control);
            return appearance;
        }
    }

    // Several named appearances of one control (Header, PageClient, Row, ...).
    public class AppearanceSet
    {
        private readonly Dictionary<string, AppearanceObject> items = new Dictionary<string, AppearanceObject>();

        internal AppearanceObject Get(string name)
        {
            AppearanceObject appearance;
            if (!items.TryGetValue(name, out appearance))
            {
                appearance = new AppearanceObject();
                appearance.Changed += (s, e) => OnChanged(name);
                items.Add(name, appearance);
            }
            return appearance;
        }

        internal event Action<string> Changed;

        private void OnChanged(string name)
        {
            Changed?.Invoke(name);
        }

        public AppearanceObject Normal { get { return Get("Normal"); } }
        public AppearanceObject Header { get { return Get("Header"); } }
        public AppearanceObject PageClient { get { return Get("PageClient"); } }
        public AppearanceObject Row { get { return Get("Row"); } }
        public AppearanceObject Empty { get { return Get("Empty"); } }
        public AppearanceObject HeaderPanel { get { return Get("HeaderPanel"); } }
        public AppearanceObject MenuCaption { get { return Get("MenuCaption"); } }
        public AppearanceObject GroupHeader { get { return Get("GroupHeader"); } }
        public AppearanceObject NavPaneContentButton { get { return Get("NavPaneContentButton"); } }
        public AppearanceObject NavigationPaneHeader { get { return Get("NavigationPaneHeader"); } }
        public AppearanceObject CustomizationFormHint { get { return Get("CustomizationFormHint"); } }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class ToolTipTitleItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItemCollection : List<object>
    {
        public new void Add(object item) { base.Add(item); }
    }

    // Rich tooltip: its items are read each time it shows, so later changes show too.
    public class SuperToolTip
    {
        public SuperToolTip() { Items = new ToolTipItemCollection(); }

        public ToolTipItemCollection Items { get; private set; }

        internal string GetText()
        {
            StringBuilder text = new StringBuilder();
            foreach (object item in Items)
            {
                string line = item is ToolTipTitleItem ? ((ToolTipTitleItem)item).Text : Convert.ToString(item);
                if (text.Length > 0) text.Append(Environment.NewLine);
                text.Append(line);
            }
            return text.ToString();
        }
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs(string toolTip) { ToolTip = toolTip; }
        public string ToolTip { get; set; }
    }

    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    // Shows a WinForms ToolTip on hover; the text is asked for at that moment.
    public class ToolTipController : Component
    {
        private static ToolTipController defaultController;
        private readonly ToolTip tip = new ToolTip();
        private readonly Dictionary<Control, Func<string>> texts = new Dictionary<Control, Func<string>>();

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        public static ToolTipController Default
        {
            get { return defaultController ?? (defaultController = new ToolTipController()); }
        }

        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        internal void SetText(Control control, Func<string> text)
        {
            if (text == null)
            {
                texts.Remove(control);
                return;
            }
            if (!texts.ContainsKey(control))
            {
                control.MouseHover += OnHover;
                control.MouseLeave += (s, e) => tip.Hide(control);
            }
            texts[control] = text;
        }

        private void OnHover(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            Func<string> source;
            if (!texts.TryGetValue(control, out source)) return;
            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs(source());
            // Text that a BeforeShow handler writes into args.ToolTip is thrown away here, because
            // the text is read again from the source; in DevExpress, changing e.ToolTip changes
            // the tooltip that is shown.
            BeforeShow?.Invoke(this, args);
            string text = source();
            if (string.IsNullOrEmpty(text)) return;
            Point at = control.PointToClient(Cursor.Position);
            tip.Show(text, control, at.X + 12, at.Y + 18, 5000);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController() { DefaultController = new ToolTipController(); }
        public DefaultToolTipController(IContainer container) : this() { container?.Add(this); }

        public ToolTipController DefaultController { get; private set; }

        /// <summary>
        /// This stub ignores the call, so tooltip text is always plain; in DevExpress it turns HTML
        /// formatting on or off for that control's tooltips.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { }

        public void SetSuperTip(Control control, SuperToolTip tip)
        {
            DefaultController.SetText(control, tip == null ? (Func<string>)null : tip.GetText);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    // Kept as values only: plain WinForms draws itself.
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel { UseDefaultLookAndFeel = false, SkinName = "DevExpress Style" };

        public UserLookAndFeel() { UseDefaultLookAndFeel = true; }

        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public string SkinName { get; set; }
        public string ActiveSkinName
        {
            get { return UseDefaultLookAndFeel || SkinName == null ? defaultLookAndFeel.SkinName : SkinName; }
        }

        /// <summary>
        /// paletteName is ignored in this stub; in DevExpress it selects the colour palette of the
        /// skin.
        /// </summary>
        public void SetSkinStyle(string skinName, string paletteName)
        {
            SkinName = skinName;
            Style = LookAndFeelStyle.Skin;
            UseDefaultLookAndFeel = false;
        }
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    public static class CommonColors
    {
        public const string Control = "Control";
        public const string ControlText = "ControlText";
    }

    public class SkinColors
    {
        private readonly bool dark;

        internal SkinColors(bool dark) { this.dark = dark; }

        /// <summary>
        /// Returns fixed colours for only two names, chosen by whether the skin name contains
        /// "dark" or "black", and Color.Empty for any other name; DevExpress reads the colours from
        /// the skin's own data.
        /// </summary>
        public Color GetColor(string name)
        {
            if (name == CommonColors.ControlText) return dark ? Color.WhiteSmoke : SystemColors.ControlText;
            if (name == CommonColors.Control) return dark ? Color.FromArgb(45, 45, 48) : SystemColors.Control;
            return Color.Empty;
        }
    }

    public class Skin
    {
        internal Skin(string name)
        {
            Name = name;
            string lower = (name ?? "").ToLowerInvariant();
            Colors = new SkinColors(lower.Contains("dark") || lower.Contains("black"));
        }

        public string Name { get; private set; }
        public SkinColors Colors { get; private set; }
    }

    public static class CommonSkins
    {
        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return new Skin((lookAndFeel ?? UserLookAndFeel.Default).ActiveSkinName);
        }
    }

    // Registers the skins that an assembly's DevExpress.UserSkins classes name in their
    // SkinInfoN properties (element 0 of each is the skin name).
    public class SkinManager
    {
        private static readonly SkinManager defaultManager = new SkinManager();
        private readonly List<string> skinNames = new List<string>();

        public static SkinManager Default { get { return defaultManager; } }

        internal IList<string> SkinNames { get { return skinNames; } }

        public void RegisterAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.Namespace != "DevExpress.UserSkins" || !type.IsClass || type.IsAbstract) continue;
                if (type.GetConstructor(Type.EmptyTypes) == null) continue;
                object skin = null;
                foreach (PropertyInfo property in type.GetProperties())
                {
                    if (!property.Name.StartsWith("SkinInfo") || property.PropertyType != typeof(string[])) continue;
                    if (skin == null) skin = Activator.CreateInstance(type);
                    string[] info = (string[])property.GetValue(skin, null);
                    if (info != null && info.Length > 0 && !skinNames.Contains(info[0])) skinNames.Add(info[0]);
                }
            }
        }
    }
}
