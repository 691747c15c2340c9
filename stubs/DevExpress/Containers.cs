// Stand-in for DevExpress: tabs (DevExpress.XtraTab), tree list (DevExpress.XtraTreeList),
// navigation bar (DevExpress.XtraNavBar), wizard (DevExpress.XtraWizard) and layout
// (DevExpress.XtraLayout), built on TabControl, TreeView and panels.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageEventArgs : EventArgs
    {
        public TabPageEventArgs(XtraTabPage page) { Page = page; }
        public XtraTabPage Page { get; private set; }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public class TabPageCancelEventArgs : CancelEventArgs
    {
        public TabPageCancelEventArgs(XtraTabPage page) { Page = page; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public delegate void TabPageCancelEventHandler(object sender, TabPageCancelEventArgs e);

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly List<XtraTabPage> allPages = new List<XtraTabPage>();
        private XtraTabPage pendingPage, lastPage;
        private bool loading;

        public XtraTabControl() { Appearance = AppearanceObject.For(this); }

        public new AppearanceObject Appearance { get; private set; }

        public new event TabPageEventHandler Selected;
        public new event TabPageCancelEventHandler Selecting;
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && !TabPages.Contains(value)) pendingPage = value;
                else SelectedTab = value;
            }
        }

        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }

        // Shows a page again at its place among the pages that were added.
        internal void ShowPage(XtraTabPage page, bool visible)
        {
            if (!allPages.Contains(page)) return;
            if (!visible) { TabPages.Remove(page); return; }
            if (TabPages.Contains(page)) return;
            int index = 0;
            foreach (XtraTabPage other in allPages)
            {
                if (other == page) break;
                if (TabPages.Contains(other)) index++;
            }
            TabPages.Insert(index, page);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XtraTabPage page = e.Control as XtraTabPage;
            if (page == null) return;
            if (!allPages.Contains(page)) allPages.Add(page);
            page.Owner = this;
            if (!page.PageVisible && !loading) BeginInvokeOrNow(() => ShowPage(page, false));
            if (pendingPage == page) { pendingPage = null; SelectedTab = page; }
        }

        private void BeginInvokeOrNow(Action action)
        {
            if (IsHandleCreated) BeginInvoke(action);
            else action();
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            TabPageCancelEventArgs args = new TabPageCancelEventArgs(e.TabPage as XtraTabPage);
            Selecting?.Invoke(this, args);
            if (args.Cancel) e.Cancel = true;
        }

        protected override void OnSelected(TabControlEventArgs e)
        {
            base.OnSelected(e);
            Selected?.Invoke(this, new TabPageEventArgs(e.TabPage as XtraTabPage));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage previous = lastPage;
            lastPage = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, lastPage));
        }

        public void BeginInit() { loading = true; }

        public void EndInit()
        {
            loading = false;
            foreach (XtraTabPage page in allPages.ToArray()) if (!page.PageVisible) ShowPage(page, false);
            if (pendingPage != null && TabPages.Contains(pendingPage)) SelectedTab = pendingPage;
        }
    }

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;

        public XtraTabPage()
        {
            UseVisualStyleBackColor = false;
            Appearance = new AppearanceSet();
            Appearance.Changed += name =>
            {
                if (name == "PageClient" && !Appearance.PageClient.BackColor.IsEmpty) BackColor = Appearance.PageClient.BackColor;
                // The Header appearance is put on the whole page, so it changes the font and
                // colours of the page's contents rather than only its tab; in DevExpress, Header
                // styles the tab header alone.
                if (name == "Header") Appearance.Header.ApplyTo(this);
            };
        }

        internal XtraTabControl Owner { get; set; }
        public AppearanceSet Appearance { get; private set; }

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                pageVisible = value;
                if (Owner != null) Owner.ShowPage(this, value);
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>
    /// Column settings are only stored, because the TreeView shows no columns; DevExpress draws
    /// each visible column with its caption, width and cell appearance.
    /// </summary>
    public class TreeListColumn
    {
        public TreeListColumn()
        {
            OptionsColumn = new TreeListOptionsColumn();
            AppearanceCell = new AppearanceObject();
        }

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int MinWidth { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns) { base.AddRange(columns); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    // A tree row; the value of the first column is its text.
    public class TreeListNode : TreeNode
    {
        private readonly Dictionary<object, object> values = new Dictionary<object, object>();

        public bool Selected
        {
            get { return TreeView != null && TreeView.SelectedNode == this; }
            set
            {
                if (TreeView == null) return;
                if (value) TreeView.SelectedNode = this;
                else if (TreeView.SelectedNode == this) TreeView.SelectedNode = null;
            }
        }

        public void SetValue(object column, object value)
        {
            values[column] = value;
            DevExpress.XtraTreeList.Columns.TreeListColumn treeColumn = column as DevExpress.XtraTreeList.Columns.TreeListColumn;
            // Only the first column's value becomes visible text; the other values are kept but
            // never shown, whereas DevExpress shows each column's value in its own cell.
            bool first = column is int ? (int)column == 0 : treeColumn == null || (TreeView is TreeList && ((TreeList)TreeView).Columns.IndexOf(treeColumn) <= 0);
            if (first) Text = value == null ? "" : value.ToString();
        }

        public object GetValue(object column)
        {
            object value;
            return values.TryGetValue(column, out value) ? value : null;
        }
    }
}

namespace DevExpress.XtraTreeList
{
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;

    public enum DefaultNodeCheckBoxStyle { Default, Check, Radio }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column)
        {
            Node = node;
            Column = column;
            Appearance = new AppearanceObject();
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class TreeListOptionsView
    {
        private readonly TreeList owner;
        private bool showCheckBoxes;

        internal TreeListOptionsView(TreeList owner) { this.owner = owner; }

        public bool ShowCheckBoxes { get { return showCheckBoxes; } set { showCheckBoxes = value; owner.CheckBoxes = value; } }
        /// <summary>
        /// Stored only: the nodes always show plain check boxes, while DevExpress draws radio
        /// buttons for the Radio style.
        /// </summary>
        public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }
        public bool ShowColumns { get; set; } = true;
        /// <summary>
        /// ShowColumns, ShowHorzLines, ShowVertLines and ShowIndicator change nothing here, since a
        /// TreeView draws no column headers, grid lines or indicator; in DevExpress they hide or
        /// show those parts.
        /// </summary>
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        public TreeList()
        {
            Columns = new TreeListColumnCollection();
            OptionsView = new TreeListOptionsView(this);
            Appearance = new AppearanceSet();
            HideSelection = false;
        }

        public TreeListColumnCollection Columns { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public AppearanceSet Appearance { get; private set; }
        public int RowHeight { get { return ItemHeight; } set { ItemHeight = Math.Max(1, value); } }

        // State images would replace the check boxes of a TreeView, so they are only kept.
        public new ImageList StateImageList { get; set; }

        public event NodeEventHandler AfterCheckNode;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode();
            object[] data = nodeData as object[];
            if (data != null) for (int i = 0; i < data.Length; i++) node.SetValue(i, data[i]);
            if (parentNode != null) parentNode.Nodes.Add(node);
            else Nodes.Add(node);
            return node;
        }

        public void ForceInitialize()
        {
            if (Columns.Count > 0 && Columns[0].AppearanceCell.Font != null) Font = Columns[0].AppearanceCell.Font;
            ApplyNodeStyles(Nodes);
        }

        private void ApplyNodeStyles(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                TreeListNode listNode = node as TreeListNode;
                if (listNode != null && NodeCellStyle != null)
                {
                    GetCustomNodeCellStyleEventArgs args = new GetCustomNodeCellStyleEventArgs(listNode, Columns.Count > 0 ? Columns[0] : null);
                    NodeCellStyle(this, args);
                    // Only the BackColor of the first column's style is used, and this event is
                    // raised only from ForceInitialize and after a user check; DevExpress raises
                    // NodeCellStyle each time a cell is painted and applies the whole appearance.
                    node.BackColor = Opaque(args.Appearance.BackColor);
                }
                ApplyNodeStyles(node.Nodes);
            }
        }

        // TreeView rows take no transparency: blend the colour over the tree's background.
        private Color Opaque(Color color)
        {
            if (color.IsEmpty || color.A == 255) return color;
            Color back = BackColor;
            int a = color.A;
            return Color.FromArgb((color.R * a + back.R * (255 - a)) / 255, (color.G * a + back.G * (255 - a)) / 255, (color.B * a + back.B * (255 - a)) / 255);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            // Only the user's checks are reported, not those made by code.
            if (e.Action == TreeViewAction.Unknown) return;
            AfterCheckNode?.Invoke(this, new NodeEventArgs(e.Node as TreeListNode));
            ApplyNodeStyles(Nodes);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraNavBar
{
    public enum NavBarViewKind { Default, ExplorerBar, NavigationPane }
    public enum NavBarGroupStyle { Default, ControlContainer }

    public class NavBarGroupControlContainer : Panel { }

    public class NavBarGroup : Component
    {
        public NavBarGroup() { Appearance = new AppearanceObject(); }

        internal NavBarControl Owner { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Caption { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public int GroupClientHeight { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public AppearanceObject Appearance { get; private set; }

        // A navigation pane shows one group: expanding a group makes it the shown one.
        public bool Expanded
        {
            get { return Owner == null ? expanded : Owner.ActiveGroup == this; }
            set
            {
                expanded = value;
                if (value && Owner != null) Owner.ActiveGroup = this;
            }
        }

        private bool expanded;
    }

    public class NavBarGroupCollection : List<NavBarGroup>
    {
        private readonly NavBarControl owner;

        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }

        public void AddRange(NavBarGroup[] groups)
        {
            foreach (NavBarGroup group in groups) group.Owner = owner;
            base.AddRange(groups);
            owner.BuildButtons();
        }
    }

    /// <summary>
    /// These options are only stored and change nothing in this stub, unlike DevExpress, where they
    /// set the pane's expanded width, expand button and overflow panel.
    /// </summary>
    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
        public bool ShowExpandButton { get; set; }
        public bool ShowOverflowPanel { get; set; }
    }

    public class NavBarOptionsLayout
    {
        public bool StoreAppearance { get; set; }
    }

    // Navigation pane: the shown group's caption on top, its container below, and a button for
    // each group at the bottom.
    public class NavBarControl : Panel, ISupportInitialize
    {
        private readonly Label title = new Label { Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Panel buttons = new Panel { Dock = DockStyle.Bottom };
        private NavBarGroup activeGroup;

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            OptionsNavPane = new NavPaneOptions();
            OptionsLayout = new NavBarOptionsLayout();
            Appearance = new AppearanceSet();
            Appearance.Changed += name => ApplyAppearance();
            Controls.Add(title);
            Controls.Add(buttons);
        }

        public NavBarGroupCollection Groups { get; private set; }
        public NavPaneOptions OptionsNavPane { get; private set; }
        public NavBarOptionsLayout OptionsLayout { get; private set; }
        public AppearanceSet Appearance { get; private set; }
        /// <summary>
        /// Stored only: the control always lays out as a navigation pane, while DevExpress draws an
        /// ExplorerBar view with all groups stacked and collapsible.
        /// </summary>
        public NavBarViewKind PaintStyleKind { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }
        public string ContentButtonHint { get; set; }

        public NavBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set { activeGroup = value; ShowActive(); }
        }

        internal void BuildButtons()
        {
            buttons.Controls.Clear();
            foreach (NavBarGroup group in Groups)
            {
                NavBarGroup target = group;
                Button button = new Button { Text = group.Caption, Dock = DockStyle.Top, Height = 30, Tag = group };
                button.Click += (s, e) => ActiveGroup = target;
                buttons.Controls.Add(button);
                button.BringToFront();
            }
            buttons.Height = 30 * Groups.Count;
            ApplyAppearance();
            ShowActive();
        }

        private void ApplyAppearance()
        {
            if (Appearance.NavigationPaneHeader.Font != null) title.Font = Appearance.NavigationPaneHeader.Font;
            foreach (Control button in buttons.Controls)
            {
                NavBarGroup group = (NavBarGroup)button.Tag;
                button.Text = group.Caption;
                Font font = group.Appearance.Font ?? Appearance.GroupHeader.Font;
                if (font != null) button.Font = font;
            }
        }

        private void ShowActive()
        {
            if (activeGroup == null && Groups.Count > 0) activeGroup = Groups[0];
            title.Text = activeGroup == null ? "" : activeGroup.Caption;
            foreach (NavBarGroup group in Groups)
            {
                NavBarGroupControlContainer container = group.ControlContainer;
                if (container == null) continue;
                if (container.Parent != this) Controls.Add(container);
                container.Dock = DockStyle.Fill;
                container.Visible = group == activeGroup;
                if (group == activeGroup) container.BringToFront();
            }
        }

        public void BeginInit() { }
        public void EndInit() { ApplyAppearance(); ShowActive(); }
    }
}

namespace DevExpress.XtraWizard
{
    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Dock = DockStyle.Fill; }
    }

    public class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; }
    }

    public class CompletionWizardPage : BaseWizardPage { }

    public class WizardPageCollection : List<BaseWizardPage>
    {
        private readonly WizardControl owner;

        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }

        public void AddRange(BaseWizardPage[] pages)
        {
            base.AddRange(pages);
            owner.ShowPage(0);
        }
    }

    // Shows one page at a time, with its title and text above and Back/Next/Finish below.
    public class WizardControl : UserControl, ISupportInitialize
    {
        private readonly Label header = new Label { Dock = DockStyle.Top, Height = 56, Padding = new Padding(8) };
        private readonly Panel footer = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        private readonly Button back = new Button { Text = "< Back", Width = 80 };
        private readonly Button next = new Button { Text = "Next >", Width = 80 };
        private readonly Button cancel = new Button { Text = "Cancel", Width = 80 };
        private int index = -1;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            LookAndFeel = new UserLookAndFeel();
            footer.Controls.AddRange(new Control[] { back, next, cancel });
            footer.Resize += (s, e) => LayoutButtons();
            back.Click += (s, e) => ShowPage(index - 1);
            next.Click += (s, e) =>
            {
                if (index < Pages.Count - 1) ShowPage(index + 1);
                else Close(DialogResult.OK);
            };
            cancel.Click += (s, e) => Close(DialogResult.Cancel);
            Controls.Add(header);
            Controls.Add(footer);
        }

        public WizardPageCollection Pages { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        internal void ShowPage(int page)
        {
            if (page < 0 || page >= Pages.Count) return;
            index = page;
            for (int i = 0; i < Pages.Count; i++)
            {
                BaseWizardPage shown = Pages[i];
                if (shown.Parent != this) Controls.Add(shown);
                shown.Visible = i == page;
                if (i == page) shown.BringToFront();
            }
            BaseWizardPage current = Pages[page];
            string text = current is WizardPage ? ((WizardPage)current).DescriptionText : current is WelcomeWizardPage ? ((WelcomeWizardPage)current).IntroductionText : null;
            header.Text = current.Text + (string.IsNullOrEmpty(text) ? "" : Environment.NewLine + text);
            back.Enabled = page > 0;
            next.Text = page == Pages.Count - 1 ? "Finish" : "Next >";
        }

        private void LayoutButtons()
        {
            int x = footer.Width - 8;
            foreach (Button button in new[] { cancel, next, back })
            {
                x -= button.Width;
                button.Location = new Point(x, 8);
                x -= 6;
            }
        }

        private void Close(DialogResult result)
        {
            Form form = FindForm();
            if (form == null) return;
            form.DialogResult = result;
            form.Close();
        }

        public void BeginInit() { }
        public void EndInit() { ShowPage(Math.Max(0, index)); }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}

namespace DevExpress.XtraLayout
{
    using DevExpress.XtraLayout.Utils;

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    /// <summary>
    /// Layout items only keep their values, and nothing here places controls by their Location,
    /// Size or Visibility; DevExpress arranges the controls according to their layout items.
    /// </summary>
    public class BaseLayoutItem : Component
    {
        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public LayoutVisibility Visibility { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem, ISupportInitialize
    {
        public LayoutControlGroup() { OptionsItemText = new OptionsItemText(); }
        public bool TextVisible { get; set; }
        public OptionsItemText OptionsItemText { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class EmptySpaceItem : BaseLayoutItem, ISupportInitialize
    {
        public bool AllowHotTrack { get; set; }
        public Size TextSize { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // A panel that sizes itself to fit its controls.
    public class LayoutControl : Panel, ISupportInitialize
    {
        public void BestFit()
        {
            Size size = Size.Empty;
            foreach (Control child in Controls)
                if (child.Visible) size = new Size(Math.Max(size.Width, child.Right), Math.Max(size.Height, child.Bottom));
            if (!size.IsEmpty && Dock == DockStyle.None) ClientSize = size;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
