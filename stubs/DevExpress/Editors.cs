// Stand-in for DevExpress: editors (DevExpress.XtraEditors and .Controls), each built on the
// plain WinForms control that does the same job.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Imitates DevExpress editor controls and their repository items, each built on the WinForms
    /// control that does the same job. A RepositoryItem holds the settings and raises Changed when
    /// one is set, except between BeginInit and EndInit. An editor made from the item subscribes to
    /// Changed in its constructor and copies the settings onto its WinForms base control. Value
    /// changes are reported both through the editor's own EditValueChanged and through the item's
    /// EditValueChanged. The item lists of combo boxes and radio groups raise Changed too, so the
    /// control rebuilds its items or buttons whenever a list changes.
    /// </summary>
    public enum BorderStyles { Default, NoBorder, Simple }
    public enum ButtonPredefines { Glyph, Combo }
    public enum CheckStyles { Standard, Radio, Default }
    public enum CheckBoxStyle { Default, SvgToggle2 }
    public enum ProgressKind { Horizontal, Vertical }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Combo) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { base.AddRange(buttons); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    // Lists that tell their owner when they change, so the control can mirror them.
    public class NotifyingCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items) Items.Add(item);
            OnChanged();
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ComboBoxItemCollection : NotifyingCollection<object> { }
    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem> { }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, MiddleCenter }
    public enum DropDownArrowStyle { Default, Show, Hide }

    // Image settings of buttons and bar items.
    public class ImageOptions
    {
        private Image image;
        private int imageIndex = -1;

        internal event EventHandler Changed;

        public Image Image { get { return image; } set { image = value; OnChanged(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; OnChanged(); } }
        public int LargeImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public ImageLocation Location { get; set; }
        public Icon Icon { get; set; }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class FormIconOptions
    {
        private readonly Form form;
        private Image image;

        internal FormIconOptions(Form form) { this.form = form; }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Bitmap bitmap = value as Bitmap;
                if (bitmap == null) return;
                try { form.Icon = Icon.FromHandle(bitmap.GetHicon()); }
                catch (Exception) { }
            }
        }

        public Icon Icon { get { return form.Icon; } set { if (value != null) form.Icon = value; } }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
            Appearance = AppearanceObject.For(this);
            LookAndFeel = new UserLookAndFeel();
        }

        public FormIconOptions IconOptions { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public Image BackgroundImageStore { get { return BackgroundImage; } set { BackgroundImage = value; } }
        public ImageLayout BackgroundImageLayoutStore { get { return BackgroundImageLayout; } set { BackgroundImageLayout = value; } }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance = AppearanceObject.For(this); }
        public AppearanceObject Appearance { get; private set; }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Each overload shows the plain WinForms MessageBox here, not the skinned message form
        /// that DevExpress shows.
        /// </summary>
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }

    public static class WindowsFormsSettings
    {
        public static UserLookAndFeel DefaultLookAndFeel { get { return UserLookAndFeel.Default; } }
    }

    public class SpinEdit : NumericUpDown, DevExpress.XtraBars.IEditValue
    {
        private object pendingValue;

        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }

        internal SpinEdit(RepositoryItemSpinEdit properties)
        {
            Properties = properties;
            properties.Changed += (s, e) => ApplyProperties();
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
            ApplyProperties();
        }

        public RepositoryItemSpinEdit Properties { get; private set; }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            set
            {
                decimal number = Convert.ToDecimal(value ?? 0m);
                if (Properties.IsLoading && (number < Minimum || number > Maximum)) pendingValue = number;
                else Value = number;
            }
        }

        /// <summary>A value outside the editor's range is brought to its nearest end.</summary>
        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Min(Maximum, Math.Max(Minimum, value)); }
        }

        private void ApplyProperties()
        {
            RepositoryItemSpinEdit p = Properties;
            if (p.IsLoading) return;
            bool unlimited = p.MinValue == 0 && p.MaxValue == 0;
            // In DevExpress, MinValue and MaxValue both zero means no limit. This stub uses a
            // fixed range from minus to plus 999,999,999 instead.
            Minimum = unlimited ? -999999999m : p.MinValue;
            Maximum = unlimited ? 999999999m : Math.Max(p.MinValue, p.MaxValue);
            if (p.Increment > 0) Increment = p.Increment;
            DecimalPlaces = p.IsFloatValue ? p.GetDecimalPlaces() : 0;
            if (pendingValue != null)
            {
                object value = pendingValue;
                pendingValue = null;
                EditValue = value;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
            Properties.RaiseEditValueChanged(this, e);
        }
    }

    public class CheckEdit : CheckBox, DevExpress.XtraBars.IEditValue
    {
        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }

        internal CheckEdit(RepositoryItemCheckEdit properties)
        {
            Properties = properties;
            properties.Changed += (s, e) => ApplyProperties();
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool ? (bool)value : value != null && Convert.ToBoolean(value); }
        }

        private void ApplyProperties()
        {
            if (Properties.Caption != null) Text = Properties.Caption;
            AutoCheck = Properties.RadioGroupIndex < 0;
        }

        protected override void OnClick(EventArgs e)
        {
            // In a radio group a click checks this box; it never unchecks it.
            if (Properties.RadioGroupIndex >= 0) Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    CheckEdit other = sibling as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex) other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, e);
            Properties.RaiseEditValueChanged(this, e);
        }
    }

    public class TextEdit : TextBox, DevExpress.XtraBars.IEditValue
    {
        private string toolTip;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        internal TextEdit(RepositoryItemTextEdit properties)
        {
            Properties = properties;
            // In DevExpress, a MaxLength of zero means no limit. Here it falls back to the
            // WinForms TextBox limit of 32767 characters.
            properties.Changed += (s, e) => MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemTextEdit Properties { get; private set; }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; ToolTipController.Default.SetText(this, () => toolTip); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
            Properties.RaiseEditValueChanged(this, e);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit()) { }

        internal MemoEdit(RepositoryItemMemoEdit properties) : base(properties)
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            WordWrap = true;
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    public class ComboBoxEdit : ComboBox, DevExpress.XtraBars.IEditValue
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        internal ComboBoxEdit(RepositoryItemComboBox properties)
        {
            Properties = properties;
            properties.Items.Changed += (s, e) => SyncItems();
            properties.Changed += (s, e) => DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
            SyncItems();
        }

        public RepositoryItemComboBox Properties { get; private set; }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return SelectedItem ?? Text; }
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index >= 0) SelectedIndex = index;
                else Text = value == null ? "" : value.ToString();
            }
        }

        private void SyncItems()
        {
            object selected = SelectedItem;
            BeginUpdate();
            Items.Clear();
            foreach (object item in Properties.Items) Items.Add(item);
            EndUpdate();
            if (selected != null && Items.Contains(selected)) SelectedItem = selected;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
            Properties.RaiseEditValueChanged(this, e);
        }
    }

    public class LabelControl : Label
    {
        private string toolTip;
        private SuperToolTip superTip;
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
            BackColor = Color.Transparent;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) =>
            {
                Appearance.ApplyTo(this);
                TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.TopLeft);
            };
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
            set { base.BorderStyle = value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None; }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            // Vertical only turns AutoSize off in this stub, so the label neither wraps its text
            // nor grows in height. In DevExpress, Vertical wraps the text and grows the label
            // downward.
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; UpdateTip(); }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; UpdateTip(); }
        }

        private void UpdateTip()
        {
            ToolTipController.Default.SetText(this, () => superTip != null ? superTip.GetText() : toolTip);
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = AppearanceObject.For(this);
            ImageOptions = new ImageOptions();
            ImageOptions.Changed += (s, e) =>
            {
                Image = ImageOptions.Image;
                if (ImageOptions.Location == ImageLocation.MiddleCenter) ImageAlign = ContentAlignment.MiddleCenter;
            };
        }

        public AppearanceObject Appearance { get; private set; }
        public ImageOptions ImageOptions { get; private set; }
    }

    public class DropDownButton : SimpleButton
    {
        private const int ArrowWidth = 16;

        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public object DropDownControl { get; set; }
        public object MenuManager { get; set; }

        public void ShowDropDown()
        {
            DevExpress.XtraBars.PopupMenu menu = DropDownControl as DevExpress.XtraBars.PopupMenu;
            if (menu != null) menu.ShowPopup(PointToScreen(new Point(0, Height)));
            DevExpress.XtraBars.PopupControlContainer container = DropDownControl as DevExpress.XtraBars.PopupControlContainer;
            if (container != null) container.ShowPopup(PointToScreen(new Point(0, Height)));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && e.X >= Width - ArrowWidth) ShowDropDown();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DropDownControl == null || DropDownArrowStyle == DropDownArrowStyle.Hide) return;
            int x = Width - ArrowWidth / 2, y = Height / 2;
            using (SolidBrush brush = new SolidBrush(ForeColor))
                e.Graphics.FillPolygon(brush, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            Appearance = AppearanceObject.For(this);
        }

        public AppearanceObject Appearance { get; private set; }
    }

    // Items added through the control keep the chosen sort order, descending included.
    public class ListBoxItemCollection
    {
        private readonly ListBoxControl owner;

        internal ListBoxItemCollection(ListBoxControl owner) { this.owner = owner; }

        private ListBox.ObjectCollection Inner { get { return ((ListBox)owner).Items; } }

        public int Count { get { return Inner.Count; } }
        public object this[int index] { get { return Inner[index]; } set { Inner[index] = value; } }

        public int Add(object item) { Inner.Add(item); owner.SortItems(); return Inner.IndexOf(item); }
        public void AddRange(object[] items) { Inner.AddRange(items); owner.SortItems(); }
        public void Clear() { Inner.Clear(); }
        public void Remove(object item) { Inner.Remove(item); }
        public bool Contains(object item) { return Inner.Contains(item); }
        public int IndexOf(object item) { return Inner.IndexOf(item); }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private SortOrder sortOrder = SortOrder.None;

        public ListBoxControl() { Items = new ListBoxItemCollection(this); }

        /// <summary>An index past the items selects none.</summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = value < base.Items.Count ? value : -1; }
        }

        public new ListBoxItemCollection Items { get; private set; }

        public SortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; SortItems(); }
        }

        internal void SortItems()
        {
            if (sortOrder == SortOrder.None) return;
            ObjectCollection inner = base.Items;
            object selected = SelectedItem;
            List<object> items = new List<object>();
            foreach (object item in inner) items.Add(item);
            items.Sort((a, b) => string.Compare(GetItemText(a), GetItemText(b), StringComparison.CurrentCulture));
            if (sortOrder == SortOrder.Descending) items.Reverse();
            BeginUpdate();
            inner.Clear();
            inner.AddRange(items.ToArray());
            EndUpdate();
            if (selected != null) SelectedItem = selected;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    // A row of radio buttons, one for each item.
    public class RadioGroup : Panel, DevExpress.XtraBars.IEditValue
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private string toolTip;
        private int selectedIndex = -1;

        public RadioGroup() : this(new RepositoryItemRadioGroup()) { }

        internal RadioGroup(RepositoryItemRadioGroup properties)
        {
            Properties = properties;
            properties.Items.Changed += (s, e) => BuildButtons();
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
            BuildButtons();
        }

        public RepositoryItemRadioGroup Properties { get; private set; }
        public bool ShowToolTips { get; set; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; ToolTipController.Default.SetText(this, () => ShowToolTips ? toolTip : null); }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= buttons.Count || value == selectedIndex) return;
                selectedIndex = value;
                for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get { return selectedIndex < 0 ? null : Properties.Items[selectedIndex].Value; }
            set
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (Equals(Properties.Items[i].Value, value)) { SelectedIndex = i; return; }
            }
        }

        private void BuildButtons()
        {
            SuspendLayout();
            foreach (RadioButton button in buttons) { Controls.Remove(button); button.Dispose(); }
            buttons.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                RadioButton button = new RadioButton { Text = Properties.Items[i].Description, AutoCheck = false, BackColor = Color.Transparent };
                int index = i;
                button.Click += (s, e) => SelectedIndex = index;
                buttons.Add(button);
                Controls.Add(button);
            }
            if (selectedIndex >= buttons.Count) selectedIndex = -1;
            LayoutButtons();
            ResumeLayout();
        }

        private void LayoutButtons()
        {
            if (buttons.Count == 0) return;
            int width = ClientSize.Width / buttons.Count;
            for (int i = 0; i < buttons.Count; i++)
                buttons[i].SetBounds(i * width, 0, width, ClientSize.Height);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            LayoutButtons();
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        private string toolTip;

        public ProgressBarControl() : this(new RepositoryItemProgressBar()) { }

        internal ProgressBarControl(RepositoryItemProgressBar properties)
        {
            Properties = properties;
            properties.Changed += (s, e) =>
            {
                Minimum = Math.Min(properties.Minimum, properties.Maximum);
                Maximum = properties.Maximum;
            };
        }

        public RepositoryItemProgressBar Properties { get; private set; }
        public object MenuManager { get; set; }

        public int Position
        {
            get { return Value; }
            set { Value = Math.Min(Maximum, Math.Max(Minimum, value)); }
        }

        public object EditValue { get { return Position; } set { Position = Convert.ToInt32(value ?? 0); } }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; ToolTipController.Default.SetText(this, () => toolTip); }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    // Settings of an editor. An editor made from it follows its changes.
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool autoHeight = true;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
        }

        internal event EventHandler Changed;

        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public bool AutoHeight { get { return autoHeight; } set { autoHeight = value; OnChanged(); } }
        internal bool IsLoading { get; private set; }

        public event EventHandler EditValueChanged;

        internal void RaiseEditValueChanged(object sender, EventArgs e)
        {
            EditValueChanged?.Invoke(sender, e);
        }

        protected void OnChanged()
        {
            if (!IsLoading) Changed?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { IsLoading = true; }
        public void EndInit() { IsLoading = false; OnChanged(); }

        // Makes the WinForms editor that this item describes (bar edit items, grid cells).
        internal virtual Control CreateEditor() { return new TextEdit(new RepositoryItemTextEdit()); }
    }

    /// <summary>
    /// The mask is never applied to typed input in this stub and is read only for a spin editor's
    /// decimal places. DevExpress restricts input to the mask.
    /// </summary>
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        public int MaxLength { get { return maxLength; } set { maxLength = value; OnChanged(); } }
        public MaskProperties Mask { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }

        internal override Control CreateEditor() { return new TextEdit(this); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        internal override Control CreateEditor() { return new MemoEdit(this); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); }

        /// <summary>
        /// No buttons are drawn from this list in this stub. A DevExpress ButtonEdit shows them
        /// beside the text.
        /// </summary>
        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnChanged(); } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue, maxValue, increment = 1m;
        private bool isFloatValue = true;

        public decimal MinValue { get { return minValue; } set { minValue = value; OnChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnChanged(); } }
        public decimal Increment { get { return increment; } set { increment = value; OnChanged(); } }
        public bool IsFloatValue { get { return isFloatValue; } set { isFloatValue = value; OnChanged(); } }

        // Decimal places from the mask ("n2", "f1", "0.00"), else from the increment.
        internal int GetDecimalPlaces()
        {
            string mask = Mask.EditMask ?? DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(mask))
            {
                int places;
                char kind = char.ToLowerInvariant(mask[0]);
                if ((kind == 'n' || kind == 'f') && int.TryParse(mask.Substring(1), out places)) return Math.Min(places, 10);
                int dot = mask.IndexOf('.');
                if (dot >= 0) return mask.Length - dot - 1;
                if (kind == 'n' || kind == 'f' || kind == 'd' || kind == '0' || kind == '#') return 0;
            }
            decimal step = increment;
            int digits = 0;
            while (step != decimal.Truncate(step) && digits < 10) { step *= 10; digits++; }
            return digits;
        }

        internal override Control CreateEditor() { return new SpinEdit(this); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); }
        public ComboBoxItemCollection Items { get; private set; }
        internal override Control CreateEditor() { return new ComboBoxEdit(this); }
    }

    /// <summary>
    /// Editors made from these three items are plain TextEdit text boxes here. They have no color
    /// picker, lookup list or popup container as in DevExpress.
    /// </summary>
    public class RepositoryItemColorEdit : RepositoryItemButtonEdit { }
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit { }
    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit { }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
        public Color SvgColorUnchecked { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;
        private int radioGroupIndex = -1;

        public RepositoryItemCheckEdit() { CheckBoxOptions = new CheckBoxOptions(); }

        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public int RadioGroupIndex { get { return radioGroupIndex; } set { radioGroupIndex = value; OnChanged(); } }
        public CheckStyles CheckStyle { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public CheckBoxOptions CheckBoxOptions { get; private set; }

        internal override Control CreateEditor() { return new CheckEdit(this); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        internal override Control CreateEditor()
        {
            return new PictureBox { Image = Appearance.Image, SizeMode = PictureBoxSizeMode.Zoom };
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(); }
        public RadioGroupItemCollection Items { get; private set; }
        public HorzAlignment GlyphAlignment { get; set; }
        internal override Control CreateEditor() { return new RadioGroup(this); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum, maximum = 100;

        public int Minimum { get { return minimum; } set { minimum = value; OnChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnChanged(); } }
        /// <summary>
        /// ProgressKind is stored only, and the bar is always horizontal. DevExpress draws a
        /// vertical bar for Vertical.
        /// </summary>
        public ProgressKind ProgressKind { get; set; }
        internal override Control CreateEditor() { return new ProgressBarControl(this); }
    }
}
