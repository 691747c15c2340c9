using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Quaroza
{
    partial class Setpointsform
    {
        /// <summary>
        /// A colour chooser button: EditValue holds the Color, the button shows it, and a click
        /// opens the colour dialog.
        /// </summary>
        private class ColorEdit : Button
        {
            private object editValue = Color.Empty;

            public event EventHandler EditValueChanged;

            public object EditValue
            {
                get { return editValue; }
                set
                {
                    if (Equals(editValue, value))
                        return;
                    editValue = value;
                    BackColor = value is Color ? (Color)value : Color.Empty;
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                using (ColorDialog dialog = new ColorDialog())
                {
                    if (editValue is Color)
                        dialog.Color = (Color)editValue;
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                        EditValue = dialog.Color;
                }
            }
        }

        private System.ComponentModel.IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem Question;
        private BarLargeButtonItem barRefreshButton;
        private BarLargeButtonItem barWriteButtonItem;
        private BarButtonItem importSetpoints;
        private BarButtonItem exportSetpoints;
        private BarButtonItem ResetColor;
        private BarLargeButtonItem barLargeButtonItem3;
        private BarButtonItem barCopy;
        private BarButtonItem barPaste;
        private BarButtonItem barPasteAll;
        private PopupMenu popupMenuCopyPaste;
        private Setpointclock setpointclock1;
        private Setpointclock setpointclock2;
        private SingleSlider singleSlider1;
        private SingleSlider singleSlider2;
        private SingleSlider singleSlider3;
        private CheckEdit Damp1;
        private CheckEdit Damp2;
        private CheckEdit Damp3;
        private CheckEdit Damp4;
        private SpinEdit MaxRise1;
        private SpinEdit MaxRise2;
        private SpinEdit MaxRise3;
        private SpinEdit MaxRise4;
        private ColorEdit Pr1Color;
        private ColorEdit Pr2Color;
        private ColorEdit Pr3Color;
        private ColorEdit Pr4Color;
        private SpinEdit SpinEditMin;
        private SpinEdit SpinEditMax;
        private SpinEdit spinEditFirstPeriod;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private ListBoxControl ListBoxMain1;
        private ListBoxControl ListBoxMain2;
        private ListBoxControl ListBoxMain3;
        private ListBoxControl ListBoxBackup1;
        private ListBoxControl ListBoxBackup2;
        private ListBoxControl ListBoxBackup3;
        private CheckEdit checkEditBuoy1;
        private CheckEdit checkEditBuoy2;
        private CheckEdit checkEditCirculate;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private GroupControl groupControl1;
        private GroupControl groupControl2;
        private GroupControl groupControl3;
        private GroupControl groupControl4;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private PanelControl panelAerators;
        private PanelControl panelClock;
        private XtraScrollableControl xtraScrollableControl1;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage3;
        private XtraTabPage xtraTabPage4;
        private XtraTabPage xtraTabPageStepped;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;

        /// <summary>
        /// Tabs: Setpoints (the period clock, the dampening of each period, the buoy choice and
        /// the aerator sliders), Aerators (the attachment grid), Display (slider range, first
        /// period, period colours and a copy of the clock) and Stepped (tractor setpoints and
        /// set-down choices of older firmware).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barRefreshButton = new BarLargeButtonItem();
            this.barWriteButtonItem = new BarLargeButtonItem();
            this.importSetpoints = new BarButtonItem();
            this.exportSetpoints = new BarButtonItem();
            this.ResetColor = new BarButtonItem();
            this.Question = new BarButtonItem();
            this.barLargeButtonItem3 = new BarLargeButtonItem();
            this.barCopy = new BarButtonItem();
            this.barPaste = new BarButtonItem();
            this.barPasteAll = new BarButtonItem();
            this.popupMenuCopyPaste = new PopupMenu(this.components);
            this.setpointclock1 = new Setpointclock();
            this.setpointclock2 = new Setpointclock();
            this.singleSlider1 = new SingleSlider();
            this.singleSlider2 = new SingleSlider();
            this.singleSlider3 = new SingleSlider();
            this.Damp1 = new CheckEdit();
            this.Damp2 = new CheckEdit();
            this.Damp3 = new CheckEdit();
            this.Damp4 = new CheckEdit();
            this.MaxRise1 = new SpinEdit();
            this.MaxRise2 = new SpinEdit();
            this.MaxRise3 = new SpinEdit();
            this.MaxRise4 = new SpinEdit();
            this.Pr1Color = new ColorEdit();
            this.Pr2Color = new ColorEdit();
            this.Pr3Color = new ColorEdit();
            this.Pr4Color = new ColorEdit();
            this.SpinEditMin = new SpinEdit();
            this.SpinEditMax = new SpinEdit();
            this.spinEditFirstPeriod = new SpinEdit();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ListBoxMain1 = new ListBoxControl();
            this.ListBoxMain2 = new ListBoxControl();
            this.ListBoxMain3 = new ListBoxControl();
            this.ListBoxBackup1 = new ListBoxControl();
            this.ListBoxBackup2 = new ListBoxControl();
            this.ListBoxBackup3 = new ListBoxControl();
            this.checkEditBuoy1 = new CheckEdit();
            this.checkEditBuoy2 = new CheckEdit();
            this.checkEditCirculate = new CheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new GroupControl();
            this.groupControl2 = new GroupControl();
            this.groupControl3 = new GroupControl();
            this.groupControl4 = new GroupControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.panelAerators = new PanelControl();
            this.panelClock = new PanelControl();
            this.xtraScrollableControl1 = new XtraScrollableControl();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.xtraTabPage3 = new XtraTabPage();
            this.xtraTabPage4 = new XtraTabPage();
            this.xtraTabPageStepped = new XtraTabPage();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.barManager1.BeginInit();
            this.xtraTabControl1.BeginInit();
            this.SuspendLayout();
            // 
            // barManager1: one toolbar, and the copy/paste menu of the sliders
            // 
            this.barRefreshButton.Caption = "Refresh";
            this.barRefreshButton.Name = "barRefreshButton";
            this.barRefreshButton.ItemClick += new ItemClickEventHandler(this.barLargeButtonItem1_ItemClick);
            this.barWriteButtonItem.Caption = "Write";
            this.barWriteButtonItem.Name = "barWriteButtonItem";
            this.barWriteButtonItem.ItemClick += new ItemClickEventHandler(this.Write_ItemClick);
            this.importSetpoints.Caption = "Import";
            this.importSetpoints.Name = "importSetpoints";
            this.importSetpoints.ItemClick += new ItemClickEventHandler(this.importSetpoints_ItemClick);
            this.exportSetpoints.Caption = "Export";
            this.exportSetpoints.Name = "exportSetpoints";
            this.exportSetpoints.ItemClick += new ItemClickEventHandler(this.exportSetpoints_ItemClick);
            this.ResetColor.Caption = "Reset colors";
            this.ResetColor.Name = "ResetColor";
            this.ResetColor.ItemClick += new ItemClickEventHandler(this.ResetColor_ItemClick);
            this.Question.Caption = "?";
            this.Question.Name = "Question";
            this.barLargeButtonItem3.Caption = "Close";
            this.barLargeButtonItem3.Name = "barLargeButtonItem3";
            this.barLargeButtonItem3.ItemClick += new ItemClickEventHandler(this.barLargeButtonItem3_ItemClick);
            this.barCopy.Caption = "Copy";
            this.barCopy.Name = "barCopy";
            this.barCopy.ItemClick += new ItemClickEventHandler(this.barCopy_ItemClick);
            this.barPaste.Caption = "Paste";
            this.barPaste.Name = "barPaste";
            this.barPaste.ItemClick += new ItemClickEventHandler(this.barPaste_ItemClick);
            this.barPasteAll.Caption = "Paste to all";
            this.barPasteAll.Name = "barPasteAll";
            this.barPasteAll.ItemClick += new ItemClickEventHandler(this.barPasteAll_ItemClick);
            this.bar1.BarName = "Tools";
            this.bar1.Text = "Tools";
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.barRefreshButton),
                new LinkPersistInfo(this.barWriteButtonItem),
                new LinkPersistInfo(this.importSetpoints, true),
                new LinkPersistInfo(this.exportSetpoints),
                new LinkPersistInfo(this.ResetColor, true),
                new LinkPersistInfo(this.Question),
                new LinkPersistInfo(this.barLargeButtonItem3, true)});
            this.barManager1.Bars.Add(this.bar1);
            this.barManager1.Items.AddRange(new BarItem[] {
                this.barRefreshButton, this.barWriteButtonItem, this.importSetpoints, this.exportSetpoints,
                this.ResetColor, this.Question, this.barLargeButtonItem3, this.barCopy, this.barPaste, this.barPasteAll});
            this.barManager1.Form = this;
            this.popupMenuCopyPaste.Manager = this.barManager1;
            this.popupMenuCopyPaste.Name = "popupMenuCopyPaste";
            this.popupMenuCopyPaste.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.barCopy),
                new LinkPersistInfo(this.barPaste),
                new LinkPersistInfo(this.barPasteAll)});
            // 
            // xtraTabPage1: clock and dampening on the left, aerator sliders on the right
            // 
            this.setpointclock1.Name = "setpointclock1";
            this.setpointclock1.Dock = DockStyle.Fill;
            this.panelClock.Name = "panelClock";
            this.panelClock.Size = new Size(300, 300);
            this.panelClock.Dock = DockStyle.Top;
            this.panelClock.Controls.Add(this.setpointclock1);
            InitPeriod(this.groupControl1, "Period 1", this.Damp1, this.MaxRise1);
            InitPeriod(this.groupControl2, "Period 2", this.Damp2, this.MaxRise2);
            InitPeriod(this.groupControl3, "Period 3", this.Damp3, this.MaxRise3);
            InitPeriod(this.groupControl4, "Period 4", this.Damp4, this.MaxRise4);
            this.checkEditBuoy1.Name = "checkEditBuoy1";
            this.checkEditBuoy1.Text = "Buoy 1";
            this.checkEditBuoy2.Name = "checkEditBuoy2";
            this.checkEditBuoy2.Text = "Buoy 2";
            this.checkEditCirculate.Name = "checkEditCirculate";
            this.checkEditCirculate.Text = "Buoy 2 circulate";
            // The three buoy choices act as one radio group.
            foreach (CheckEdit buoy in new CheckEdit[] { this.checkEditBuoy1, this.checkEditBuoy2, this.checkEditCirculate })
            {
                buoy.Properties.RadioGroupIndex = 0;
                buoy.AutoSize = true;
                buoy.CheckStateChanged += new EventHandler(this.BuoySelection_CheckStateChanged);
            }
            FlowLayoutPanel buoys = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 56, FlowDirection = FlowDirection.TopDown, WrapContents = true };
            buoys.Controls.AddRange(new Control[] { this.checkEditBuoy1, this.checkEditBuoy2, this.checkEditCirculate });
            FlowLayoutPanel periods = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            periods.Controls.AddRange(new Control[] { this.groupControl1, this.groupControl2, this.groupControl3, this.groupControl4 });
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Dock = DockStyle.Left;
            this.layoutControl1.Width = 310;
            this.layoutControl1.Controls.Add(periods);
            this.layoutControl1.Controls.Add(buoys);
            this.layoutControl1.Controls.Add(this.panelClock);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Dock = DockStyle.Fill;
            this.panelAerators.Name = "panelAerators";
            this.panelAerators.Dock = DockStyle.Fill;
            this.panelAerators.Controls.Add(this.xtraScrollableControl1);
            this.panelAerators.Resize += new EventHandler(this.panelAerators_Resize);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Text = "Setpoints";
            this.xtraTabPage1.Controls.Add(this.panelAerators);
            this.xtraTabPage1.Controls.Add(this.layoutControl1);
            // 
            // xtraTabPage3: aerator attachments
            // 
            this.repositoryItemSpinEdit1.MinValue = 0m;
            this.repositoryItemSpinEdit1.MaxValue = 225m;
            this.repositoryItemSpinEdit1.Increment = 15m;
            this.repositoryItemSpinEdit1.IsFloatValue = false;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.RepositoryItems.Add(this.repositoryItemSpinEdit1);
            this.gridControl1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.gridView1_ShownEditor);
            this.gridView1.Name = "gridView1";
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Text = "Aerators";
            this.xtraTabPage3.Controls.Add(this.gridControl1);
            this.xtraTabPage3.Leave += new EventHandler(this.xtraTabPage3_Leave);
            // 
            // xtraTabPage4: slider range, first period and period colours
            // 
            this.SpinEditMin.Name = "SpinEditMin";
            this.SpinEditMin.Properties.Increment = 0.1m;
            this.SpinEditMin.Properties.MinValue = 0m;
            this.SpinEditMin.Properties.MaxValue = 24m;
            this.SpinEditMin.EditValueChanged += new EventHandler(this.SetpointMin_EditValueChanged);
            this.SpinEditMax.Name = "SpinEditMax";
            this.SpinEditMax.Properties.Increment = 0.1m;
            this.SpinEditMax.Properties.MinValue = 1m;
            this.SpinEditMax.Properties.MaxValue = 25m;
            this.SpinEditMax.EditValueChanged += new EventHandler(this.SetpointMax_EditValueChanged);
            this.spinEditFirstPeriod.Name = "spinEditFirstPeriod";
            this.spinEditFirstPeriod.Properties.IsFloatValue = false;
            this.spinEditFirstPeriod.Properties.MinValue = 1m;
            this.spinEditFirstPeriod.Properties.MaxValue = 4m;
            this.spinEditFirstPeriod.EditValueChanged += new EventHandler(this.spinEditFirstPeriod_EditValueChanged);
            this.Pr1Color.Name = "Pr1Color";
            this.Pr2Color.Name = "Pr2Color";
            this.Pr3Color.Name = "Pr3Color";
            this.Pr4Color.Name = "Pr4Color";
            TableLayoutPanel display = new TableLayoutPanel { Dock = DockStyle.Left, Width = 260, ColumnCount = 2, RowCount = 7 };
            AddRow(display, "Lowest setpoint", this.SpinEditMin);
            AddRow(display, "Highest setpoint", this.SpinEditMax);
            AddRow(display, "First period", this.spinEditFirstPeriod);
            AddRow(display, "Period 1 color", this.Pr1Color);
            AddRow(display, "Period 2 color", this.Pr2Color);
            AddRow(display, "Period 3 color", this.Pr3Color);
            AddRow(display, "Period 4 color", this.Pr4Color);
            foreach (ColorEdit color in new ColorEdit[] { this.Pr1Color, this.Pr2Color, this.Pr3Color, this.Pr4Color })
                color.EditValueChanged += new EventHandler(this.Pr1Color_EditValueChanged);
            this.setpointclock2.Name = "setpointclock2";
            this.setpointclock2.Dock = DockStyle.Fill;
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.Dock = DockStyle.Fill;
            this.layoutControl3.Controls.Add(this.setpointclock2);
            this.layoutControl3.Controls.Add(display);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Text = "Display";
            this.xtraTabPage4.Controls.Add(this.layoutControl3);
            // 
            // xtraTabPageStepped: three tractor sliders, each with its set-down and backup aerator
            // 
            TableLayoutPanel stepped = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 4 };
            stepped.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            stepped.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            stepped.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            stepped.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            SingleSlider[] tractors = { this.singleSlider1, this.singleSlider2, this.singleSlider3 };
            ListBoxControl[] mains = { this.ListBoxMain1, this.ListBoxMain2, this.ListBoxMain3 };
            ListBoxControl[] backups = { this.ListBoxBackup1, this.ListBoxBackup2, this.ListBoxBackup3 };
            for (int i = 0; i < 3; i++)
            {
                stepped.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
                tractors[i].Name = "singleSlider" + (i + 1);
                tractors[i].AeratorName = "Tractor " + (i + 1);
                tractors[i].NumberPeriods = 1;
                tractors[i].Dock = DockStyle.Fill;
                mains[i].Dock = DockStyle.Fill;
                backups[i].Dock = DockStyle.Fill;
                stepped.Controls.Add(tractors[i], i, 0);
                stepped.Controls.Add(new Label { Text = "Set down / backup aerator", AutoSize = true }, i, 1);
                stepped.Controls.Add(mains[i], i, 2);
                stepped.Controls.Add(backups[i], i, 3);
            }
            this.ListBoxMain1.Name = "ListBoxMain1";
            this.ListBoxMain2.Name = "ListBoxMain2";
            this.ListBoxMain3.Name = "ListBoxMain3";
            this.ListBoxBackup1.Name = "ListBoxBackup1";
            this.ListBoxBackup2.Name = "ListBoxBackup2";
            this.ListBoxBackup3.Name = "ListBoxBackup3";
            this.xtraTabPageStepped.Name = "xtraTabPageStepped";
            this.xtraTabPageStepped.Text = "Stepped";
            this.xtraTabPageStepped.Controls.Add(stepped);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.TabPages.AddRange(new TabPage[] { this.xtraTabPage1, this.xtraTabPage3, this.xtraTabPage4, this.xtraTabPageStepped });
            this.xtraTabControl1.Selecting += new TabPageCancelEventHandler(this.xtraTabControl1_Selecting);
            // 
            // Setpointsform
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(940, 640);
            this.Controls.Add(this.xtraTabControl1);
            this.MinimumSize = new Size(700, 500);
            this.Name = "Setpointsform";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Setpoints";
            this.FormClosing += new FormClosingEventHandler(this.Setpointsform_FormClosing);
            this.Load += new EventHandler(this.Setpointsform_Load);
            this.Shown += new EventHandler(this.Setpointsform_Shown);
            this.xtraTabControl1.EndInit();
            this.barManager1.EndInit();
            this.ResumeLayout(false);
        }

        private static void InitPeriod(GroupControl group, string text, CheckEdit damp, SpinEdit maxRise)
        {
            group.Text = text;
            group.Size = new Size(140, 76);
            damp.Text = "Dampen DO";
            damp.Location = new Point(8, 20);
            damp.AutoSize = true;
            // The rise limit is in mg/L with one decimal; it is stored in tenths, 0 to 127.
            maxRise.Properties.Increment = 0.1m;
            maxRise.Properties.MinValue = 0m;
            maxRise.Properties.MaxValue = 12.7m;
            maxRise.Location = new Point(8, 44);
            maxRise.Width = 70;
            group.Controls.Add(damp);
            group.Controls.Add(maxRise);
            group.Controls.Add(new Label { Text = "max rise", Location = new Point(82, 47), AutoSize = true });
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.Controls.Count / 2);
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            table.Controls.Add(control, 1, table.Controls.Count / 2);
        }
    }
}
