using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Quaroza
{
	partial class SetForm2630 : DevExpress.XtraEditors.XtraForm
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			panelControl1 = new PanelControl();
			Buoy2Label = new LabelControl();
			Buoy1Label = new LabelControl();
			tableLayoutPanel1 = new TableLayoutPanel();
			ReAlarm2 = new SpinEdit();
			ReAlarm1 = new SpinEdit();
			Prior24Reset = new SpinEdit();
			IntLowDo2 = new SpinEdit();
			LowDoReset2 = new SpinEdit();
			LowDo2 = new SpinEdit();
			labelControl4 = new LabelControl();
			labelControl3 = new LabelControl();
			labelControl2 = new LabelControl();
			IntLowDo = new SpinEdit();
			IntLowDoReset = new SpinEdit();
			labelControl9 = new LabelControl();
			labelControl8 = new LabelControl();
			labelControl7 = new LabelControl();
			Prior24Do = new SpinEdit();
			labelControl6 = new LabelControl();
			DoTrendReset = new SpinEdit();
			DoTrend = new SpinEdit();
			labelControl5 = new LabelControl();
			LowDoReset = new SpinEdit();
			Prior24Temp = new SpinEdit();
			LowDo = new SpinEdit();
			IntLowDoReset2 = new SpinEdit();
			labelControl13 = new LabelControl();
			labelControl14 = new LabelControl();
			labelControl15 = new LabelControl();
			labelControl16 = new LabelControl();
			labelControl17 = new LabelControl();
			labelControl18 = new LabelControl();
			labelControl1 = new LabelControl();
			panelControl2 = new PanelControl();
			labelControl12 = new LabelControl();
			tableLayoutPanel2 = new TableLayoutPanel();
			H1 = new SpinEdit();
			Buoy1Cal = new LabelControl();
			Buoy1Test = new LabelControl();
			Aerator6 = new LabelControl();
			Aerator5 = new LabelControl();
			Aerator4 = new LabelControl();
			Aerator3 = new LabelControl();
			Aerator2 = new LabelControl();
			L2 = new SpinEdit();
			L3 = new SpinEdit();
			L4 = new SpinEdit();
			L5 = new SpinEdit();
			L6 = new SpinEdit();
			BTL1 = new SpinEdit();
			BCL1 = new SpinEdit();
			O1 = new SpinEdit();
			H2 = new SpinEdit();
			O2 = new SpinEdit();
			O3 = new SpinEdit();
			H3 = new SpinEdit();
			H4 = new SpinEdit();
			H5 = new SpinEdit();
			O4 = new SpinEdit();
			O5 = new SpinEdit();
			H6 = new SpinEdit();
			O6 = new SpinEdit();
			BTO1 = new SpinEdit();
			BTH1 = new SpinEdit();
			BCH1 = new SpinEdit();
			BCO1 = new SpinEdit();
			L1 = new SpinEdit();
			Aerator1 = new LabelControl();
			labelControl10 = new LabelControl();
			labelControl11 = new LabelControl();
			Buoy2Cal = new LabelControl();
			Buoy2Test = new LabelControl();
			BCH2 = new SpinEdit();
			BTL2 = new SpinEdit();
			BTO2 = new SpinEdit();
			BTH2 = new SpinEdit();
			BCO2 = new SpinEdit();
			BCL2 = new SpinEdit();
			barManager1 = new BarManager(components);
			bar1 = new Bar();
			Question = new BarButtonItem();
			barSubItem1 = new BarSubItem();
			importBarButton = new BarButtonItem();
			exportBarButton = new BarButtonItem();
			barRefreshButton = new BarLargeButtonItem();
			barWriteButton = new BarLargeButtonItem();
			barLargeButtonItem2 = new BarLargeButtonItem();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			panelControl3 = new PanelControl();
			labelControl19 = new LabelControl();
			tableLayoutPanel3 = new TableLayoutPanel();
			H7 = new SpinEdit();
			Aerator12 = new LabelControl();
			Aerator11 = new LabelControl();
			Aerator10 = new LabelControl();
			Aerator9 = new LabelControl();
			Aerator8 = new LabelControl();
			L8 = new SpinEdit();
			L9 = new SpinEdit();
			L10 = new SpinEdit();
			L11 = new SpinEdit();
			L12 = new SpinEdit();
			O7 = new SpinEdit();
			H8 = new SpinEdit();
			O8 = new SpinEdit();
			O9 = new SpinEdit();
			H9 = new SpinEdit();
			H10 = new SpinEdit();
			H11 = new SpinEdit();
			O10 = new SpinEdit();
			O11 = new SpinEdit();
			H12 = new SpinEdit();
			O12 = new SpinEdit();
			L7 = new SpinEdit();
			Aerator7 = new LabelControl();
			labelControl30 = new LabelControl();
			labelControl31 = new LabelControl();
			saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			openFileDialog = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
			panelControl1.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(ReAlarm2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(ReAlarm1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(Prior24Reset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(IntLowDo2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(LowDoReset2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(LowDo2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(IntLowDo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(IntLowDoReset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(Prior24Do.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(DoTrendReset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(DoTrend.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(LowDoReset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(Prior24Temp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(LowDo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(IntLowDoReset2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
			panelControl2.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(H1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BTL1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BCL1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BTO1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BTH1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BCH1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BCO1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BCH2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BTL2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BTO2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BTH2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BCO2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(BCL2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).BeginInit();
			xtraTabControl1.SuspendLayout();
			xtraTabPage1.SuspendLayout();
			xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(panelControl3)).BeginInit();
			panelControl3.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(H7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L9.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L10.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L11.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L12.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O7.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O8.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O9.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H9.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H10.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H11.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O10.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O11.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(H12.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(O12.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(L7.Properties)).BeginInit();
			SuspendLayout();
			// 
			// panelControl1
			// 
			panelControl1.Controls.Add(Buoy2Label);
			panelControl1.Controls.Add(Buoy1Label);
			panelControl1.Controls.Add(tableLayoutPanel1);
			panelControl1.Location = new System.Drawing.Point(3, 3);
			panelControl1.Name = "panelControl1";
			panelControl1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
			panelControl1.Size = new System.Drawing.Size(350, 370);
			panelControl1.TabIndex = 0;
			// 
			// Buoy2Label
			// 
			Buoy2Label.Location = new System.Drawing.Point(265, 1);
			Buoy2Label.Name = "Buoy2Label";
			Buoy2Label.Size = new System.Drawing.Size(33, 13);
			Buoy2Label.TabIndex = 12;
			Buoy2Label.Text = "Buoy 2";
			// 
			// Buoy1Label
			// 
			Buoy1Label.Location = new System.Drawing.Point(180, 1);
			Buoy1Label.Name = "Buoy1Label";
			Buoy1Label.Size = new System.Drawing.Size(33, 13);
			Buoy1Label.TabIndex = 11;
			Buoy1Label.Text = "Buoy 1";
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.14814F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.92593F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.92593F));
			tableLayoutPanel1.Controls.Add(ReAlarm2, 2, 4);
			tableLayoutPanel1.Controls.Add(ReAlarm1, 1, 4);
			tableLayoutPanel1.Controls.Add(Prior24Reset, 0, 9);
			tableLayoutPanel1.Controls.Add(IntLowDo2, 2, 2);
			tableLayoutPanel1.Controls.Add(LowDoReset2, 2, 1);
			tableLayoutPanel1.Controls.Add(LowDo2, 2, 0);
			tableLayoutPanel1.Controls.Add(labelControl4, 0, 3);
			tableLayoutPanel1.Controls.Add(labelControl3, 0, 2);
			tableLayoutPanel1.Controls.Add(labelControl2, 0, 1);
			tableLayoutPanel1.Controls.Add(IntLowDo, 1, 2);
			tableLayoutPanel1.Controls.Add(IntLowDoReset, 1, 3);
			tableLayoutPanel1.Controls.Add(labelControl9, 0, 9);
			tableLayoutPanel1.Controls.Add(labelControl8, 0, 8);
			tableLayoutPanel1.Controls.Add(labelControl7, 0, 7);
			tableLayoutPanel1.Controls.Add(Prior24Do, 1, 7);
			tableLayoutPanel1.Controls.Add(labelControl6, 0, 6);
			tableLayoutPanel1.Controls.Add(DoTrendReset, 1, 6);
			tableLayoutPanel1.Controls.Add(DoTrend, 1, 5);
			tableLayoutPanel1.Controls.Add(labelControl5, 0, 5);
			tableLayoutPanel1.Controls.Add(LowDoReset, 1, 1);
			tableLayoutPanel1.Controls.Add(Prior24Temp, 1, 8);
			tableLayoutPanel1.Controls.Add(LowDo, 1, 0);
			tableLayoutPanel1.Controls.Add(IntLowDoReset2, 2, 3);
			tableLayoutPanel1.Controls.Add(labelControl13, 0, 4);
			tableLayoutPanel1.Controls.Add(labelControl14, 2, 5);
			tableLayoutPanel1.Controls.Add(labelControl15, 2, 6);
			tableLayoutPanel1.Controls.Add(labelControl16, 2, 7);
			tableLayoutPanel1.Controls.Add(labelControl17, 2, 8);
			tableLayoutPanel1.Controls.Add(labelControl18, 2, 9);
			tableLayoutPanel1.Controls.Add(labelControl1, 0, 0);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(12, 22);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 10;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			tableLayoutPanel1.Size = new System.Drawing.Size(326, 336);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// ReAlarm2
			// 
			ReAlarm2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			ReAlarm2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			ReAlarm2.Location = new System.Drawing.Point(253, 135);
			ReAlarm2.Name = "ReAlarm2";
			ReAlarm2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			ReAlarm2.Properties.Appearance.Options.UseFont = true;
			ReAlarm2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			ReAlarm2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			ReAlarm2.Properties.Mask.EditMask = "#0.0";
			ReAlarm2.Properties.Mask.UseMaskAsDisplayFormat = true;
			ReAlarm2.Size = new System.Drawing.Size(60, 30);
			ReAlarm2.TabIndex = 30;
			ReAlarm2.EditValueChanged += LowDoReAlarm_Properties_EditValueChanged;
			// 
			// ReAlarm1
			// 
			ReAlarm1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			ReAlarm1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			ReAlarm1.Location = new System.Drawing.Point(168, 135);
			ReAlarm1.Name = "ReAlarm1";
			ReAlarm1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			ReAlarm1.Properties.Appearance.Options.UseFont = true;
			ReAlarm1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			ReAlarm1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			ReAlarm1.Properties.Mask.EditMask = "#0.0";
			ReAlarm1.Properties.Mask.UseMaskAsDisplayFormat = true;
			ReAlarm1.Size = new System.Drawing.Size(60, 30);
			ReAlarm1.TabIndex = 29;
			ReAlarm1.EditValueChanged += LowDoReAlarm_Properties_EditValueChanged;
			// 
			// Prior24Reset
			// 
			Prior24Reset.Anchor = System.Windows.Forms.AnchorStyles.Top;
			Prior24Reset.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			Prior24Reset.Location = new System.Drawing.Point(168, 300);
			Prior24Reset.Name = "Prior24Reset";
			Prior24Reset.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			Prior24Reset.Properties.Appearance.Options.UseFont = true;
			Prior24Reset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			Prior24Reset.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			Prior24Reset.Properties.Mask.EditMask = "#0.0";
			Prior24Reset.Properties.Mask.UseMaskAsDisplayFormat = true;
			Prior24Reset.Size = new System.Drawing.Size(60, 30);
			Prior24Reset.TabIndex = 28;
			// 
			// IntLowDo2
			// 
			IntLowDo2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			IntLowDo2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			IntLowDo2.Location = new System.Drawing.Point(253, 69);
			IntLowDo2.Name = "IntLowDo2";
			IntLowDo2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			IntLowDo2.Properties.Appearance.Options.UseFont = true;
			IntLowDo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			IntLowDo2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			IntLowDo2.Properties.Mask.EditMask = "#0.0";
			IntLowDo2.Properties.Mask.UseMaskAsDisplayFormat = true;
			IntLowDo2.Size = new System.Drawing.Size(60, 30);
			IntLowDo2.TabIndex = 20;
			// 
			// LowDoReset2
			// 
			LowDoReset2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			LowDoReset2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			LowDoReset2.Location = new System.Drawing.Point(253, 36);
			LowDoReset2.Name = "LowDoReset2";
			LowDoReset2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			LowDoReset2.Properties.Appearance.Options.UseFont = true;
			LowDoReset2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			LowDoReset2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			LowDoReset2.Properties.Mask.EditMask = "#0.0";
			LowDoReset2.Properties.Mask.UseMaskAsDisplayFormat = true;
			LowDoReset2.Size = new System.Drawing.Size(60, 30);
			LowDoReset2.TabIndex = 19;
			// 
			// LowDo2
			// 
			LowDo2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			LowDo2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			LowDo2.Location = new System.Drawing.Point(253, 3);
			LowDo2.Name = "LowDo2";
			LowDo2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			LowDo2.Properties.Appearance.Options.UseFont = true;
			LowDo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			LowDo2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			LowDo2.Properties.Mask.EditMask = "#0.0";
			LowDo2.Properties.Mask.UseMaskAsDisplayFormat = true;
			LowDo2.Size = new System.Drawing.Size(60, 30);
			LowDo2.TabIndex = 18;
			LowDo2.EditValueChanged += LowDoReAlarm_Properties_EditValueChanged;
			// 
			// labelControl4
			// 
			labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl4.Appearance.Options.UseFont = true;
			labelControl4.Location = new System.Drawing.Point(3, 102);
			labelControl4.Name = "labelControl4";
			labelControl4.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl4.Size = new System.Drawing.Size(137, 24);
			labelControl4.TabIndex = 12;
			labelControl4.Text = "DO alert reset (hrs)";
			// 
			// labelControl3
			// 
			labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl3.Appearance.Options.UseFont = true;
			labelControl3.Location = new System.Drawing.Point(3, 69);
			labelControl3.Name = "labelControl3";
			labelControl3.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl3.Size = new System.Drawing.Size(59, 24);
			labelControl3.TabIndex = 11;
			labelControl3.Text = "DO alert";
			// 
			// labelControl2
			// 
			labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl2.Appearance.Options.UseFont = true;
			labelControl2.Location = new System.Drawing.Point(3, 36);
			labelControl2.Name = "labelControl2";
			labelControl2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl2.Size = new System.Drawing.Size(101, 24);
			labelControl2.TabIndex = 10;
			labelControl2.Text = "DO reset (hrs)";
			// 
			// IntLowDo
			// 
			IntLowDo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			IntLowDo.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			IntLowDo.Location = new System.Drawing.Point(168, 69);
			IntLowDo.Name = "IntLowDo";
			IntLowDo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			IntLowDo.Properties.Appearance.Options.UseFont = true;
			IntLowDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			IntLowDo.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			IntLowDo.Properties.Mask.EditMask = "#0.0";
			IntLowDo.Properties.Mask.UseMaskAsDisplayFormat = true;
			IntLowDo.Size = new System.Drawing.Size(60, 30);
			IntLowDo.TabIndex = 2;
			// 
			// IntLowDoReset
			// 
			IntLowDoReset.Anchor = System.Windows.Forms.AnchorStyles.Top;
			IntLowDoReset.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			IntLowDoReset.Location = new System.Drawing.Point(168, 102);
			IntLowDoReset.Name = "IntLowDoReset";
			IntLowDoReset.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			IntLowDoReset.Properties.Appearance.Options.UseFont = true;
			IntLowDoReset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			IntLowDoReset.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			IntLowDoReset.Properties.Mask.EditMask = "#0.0";
			IntLowDoReset.Properties.Mask.UseMaskAsDisplayFormat = true;
			IntLowDoReset.Size = new System.Drawing.Size(60, 30);
			IntLowDoReset.TabIndex = 3;
			// 
			// labelControl9
			// 
			labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl9.Appearance.Options.UseFont = true;
			labelControl9.Location = new System.Drawing.Point(3, 300);
			labelControl9.Name = "labelControl9";
			labelControl9.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl9.Size = new System.Drawing.Size(135, 24);
			labelControl9.TabIndex = 17;
			labelControl9.Text = "Prior 24 reset (hrs)";
			// 
			// labelControl8
			// 
			labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl8.Appearance.Options.UseFont = true;
			labelControl8.Location = new System.Drawing.Point(3, 267);
			labelControl8.Name = "labelControl8";
			labelControl8.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl8.Size = new System.Drawing.Size(134, 24);
			labelControl8.TabIndex = 16;
			labelControl8.Text = "Prior 24 temp limit";
			// 
			// labelControl7
			// 
			labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl7.Appearance.Options.UseFont = true;
			labelControl7.Location = new System.Drawing.Point(3, 234);
			labelControl7.Name = "labelControl7";
			labelControl7.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl7.Size = new System.Drawing.Size(121, 24);
			labelControl7.TabIndex = 15;
			labelControl7.Text = "Prior 24 DO limit";
			// 
			// Prior24Do
			// 
			Prior24Do.Anchor = System.Windows.Forms.AnchorStyles.Top;
			Prior24Do.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			Prior24Do.Location = new System.Drawing.Point(168, 234);
			Prior24Do.Name = "Prior24Do";
			Prior24Do.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			Prior24Do.Properties.Appearance.Options.UseFont = true;
			Prior24Do.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			Prior24Do.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			Prior24Do.Properties.Mask.EditMask = "#0.0";
			Prior24Do.Properties.Mask.UseMaskAsDisplayFormat = true;
			Prior24Do.Size = new System.Drawing.Size(60, 30);
			Prior24Do.TabIndex = 6;
			// 
			// labelControl6
			// 
			labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl6.Appearance.Options.UseFont = true;
			labelControl6.Location = new System.Drawing.Point(3, 201);
			labelControl6.Name = "labelControl6";
			labelControl6.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl6.Size = new System.Drawing.Size(143, 24);
			labelControl6.TabIndex = 14;
			labelControl6.Text = "DO trend reset (hrs)";
			// 
			// DoTrendReset
			// 
			DoTrendReset.Anchor = System.Windows.Forms.AnchorStyles.Top;
			DoTrendReset.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			DoTrendReset.Location = new System.Drawing.Point(168, 201);
			DoTrendReset.Name = "DoTrendReset";
			DoTrendReset.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			DoTrendReset.Properties.Appearance.Options.UseFont = true;
			DoTrendReset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			DoTrendReset.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			DoTrendReset.Properties.Mask.EditMask = "#0.0";
			DoTrendReset.Properties.Mask.UseMaskAsDisplayFormat = true;
			DoTrendReset.Size = new System.Drawing.Size(60, 30);
			DoTrendReset.TabIndex = 5;
			// 
			// DoTrend
			// 
			DoTrend.Anchor = System.Windows.Forms.AnchorStyles.Top;
			DoTrend.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			DoTrend.Location = new System.Drawing.Point(168, 168);
			DoTrend.Name = "DoTrend";
			DoTrend.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			DoTrend.Properties.Appearance.Options.UseFont = true;
			DoTrend.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			DoTrend.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			DoTrend.Properties.Mask.EditMask = "#0.0";
			DoTrend.Properties.Mask.UseMaskAsDisplayFormat = true;
			DoTrend.Size = new System.Drawing.Size(60, 30);
			DoTrend.TabIndex = 4;
			// 
			// labelControl5
			// 
			labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl5.Appearance.Options.UseFont = true;
			labelControl5.Location = new System.Drawing.Point(3, 168);
			labelControl5.Name = "labelControl5";
			labelControl5.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl5.Size = new System.Drawing.Size(65, 24);
			labelControl5.TabIndex = 13;
			labelControl5.Text = "DO trend";
			labelControl5.ToolTip = "Points change allowed per hour.";
			// 
			// LowDoReset
			// 
			LowDoReset.Anchor = System.Windows.Forms.AnchorStyles.Top;
			LowDoReset.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			LowDoReset.Location = new System.Drawing.Point(168, 36);
			LowDoReset.Name = "LowDoReset";
			LowDoReset.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			LowDoReset.Properties.Appearance.Options.UseFont = true;
			LowDoReset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			LowDoReset.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			LowDoReset.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			LowDoReset.Properties.Mask.EditMask = "#0.0";
			LowDoReset.Properties.Mask.UseMaskAsDisplayFormat = true;
			LowDoReset.Size = new System.Drawing.Size(60, 30);
			LowDoReset.TabIndex = 1;
			// 
			// Prior24Temp
			// 
			Prior24Temp.Anchor = System.Windows.Forms.AnchorStyles.Top;
			Prior24Temp.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			Prior24Temp.Location = new System.Drawing.Point(168, 267);
			Prior24Temp.Name = "Prior24Temp";
			Prior24Temp.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			Prior24Temp.Properties.Appearance.Options.UseFont = true;
			Prior24Temp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			Prior24Temp.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			Prior24Temp.Properties.Mask.EditMask = "#0.0";
			Prior24Temp.Properties.Mask.UseMaskAsDisplayFormat = true;
			Prior24Temp.Size = new System.Drawing.Size(60, 30);
			Prior24Temp.TabIndex = 7;
			// 
			// LowDo
			// 
			LowDo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			LowDo.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			LowDo.Location = new System.Drawing.Point(168, 3);
			LowDo.Name = "LowDo";
			LowDo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			LowDo.Properties.Appearance.Options.UseFont = true;
			LowDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			LowDo.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			LowDo.Properties.Mask.EditMask = "#0.0";
			LowDo.Properties.Mask.UseMaskAsDisplayFormat = true;
			LowDo.Size = new System.Drawing.Size(60, 30);
			LowDo.TabIndex = 0;
			LowDo.EditValueChanged += LowDoReAlarm_Properties_EditValueChanged;
			// 
			// IntLowDoReset2
			// 
			IntLowDoReset2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			IntLowDoReset2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			IntLowDoReset2.Location = new System.Drawing.Point(253, 102);
			IntLowDoReset2.Name = "IntLowDoReset2";
			IntLowDoReset2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			IntLowDoReset2.Properties.Appearance.Options.UseFont = true;
			IntLowDoReset2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			IntLowDoReset2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			IntLowDoReset2.Properties.Mask.EditMask = "#0.0";
			IntLowDoReset2.Properties.Mask.UseMaskAsDisplayFormat = true;
			IntLowDoReset2.Size = new System.Drawing.Size(60, 30);
			IntLowDoReset2.TabIndex = 21;
			// 
			// labelControl13
			// 
			labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl13.Appearance.Options.UseFont = true;
			labelControl13.Location = new System.Drawing.Point(3, 135);
			labelControl13.Name = "labelControl13";
			labelControl13.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl13.Size = new System.Drawing.Size(122, 24);
			labelControl13.TabIndex = 22;
			labelControl13.Text = "Low DO re-alarm";
			labelControl13.ToolTip = "Points change allowed per hour.";
			// 
			// labelControl14
			// 
			labelControl14.Anchor = System.Windows.Forms.AnchorStyles.None;
			labelControl14.Location = new System.Drawing.Point(261, 175);
			labelControl14.Name = "labelControl14";
			labelControl14.Size = new System.Drawing.Size(44, 13);
			labelControl14.TabIndex = 23;
			labelControl14.Text = "<< 1 && 2";
			// 
			// labelControl15
			// 
			labelControl15.Anchor = System.Windows.Forms.AnchorStyles.None;
			labelControl15.Location = new System.Drawing.Point(261, 208);
			labelControl15.Name = "labelControl15";
			labelControl15.Size = new System.Drawing.Size(44, 13);
			labelControl15.TabIndex = 24;
			labelControl15.Text = "<< 1 && 2";
			// 
			// labelControl16
			// 
			labelControl16.Anchor = System.Windows.Forms.AnchorStyles.None;
			labelControl16.Location = new System.Drawing.Point(261, 241);
			labelControl16.Name = "labelControl16";
			labelControl16.Size = new System.Drawing.Size(44, 13);
			labelControl16.TabIndex = 25;
			labelControl16.Text = "<< 1 && 2";
			// 
			// labelControl17
			// 
			labelControl17.Anchor = System.Windows.Forms.AnchorStyles.None;
			labelControl17.Location = new System.Drawing.Point(261, 274);
			labelControl17.Name = "labelControl17";
			labelControl17.Size = new System.Drawing.Size(44, 13);
			labelControl17.TabIndex = 26;
			labelControl17.Text = "<< 1 && 2";
			// 
			// labelControl18
			// 
			labelControl18.Anchor = System.Windows.Forms.AnchorStyles.None;
			labelControl18.Location = new System.Drawing.Point(261, 310);
			labelControl18.Name = "labelControl18";
			labelControl18.Size = new System.Drawing.Size(44, 13);
			labelControl18.TabIndex = 27;
			labelControl18.Text = "<< 1 && 2";
			// 
			// labelControl1
			// 
			labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			labelControl1.Appearance.Options.UseFont = true;
			labelControl1.Location = new System.Drawing.Point(3, 3);
			labelControl1.Name = "labelControl1";
			labelControl1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			labelControl1.Size = new System.Drawing.Size(68, 24);
			labelControl1.TabIndex = 9;
			labelControl1.Text = "DO alarm";
			// 
			// panelControl2
			// 
			panelControl2.Controls.Add(labelControl12);
			panelControl2.Controls.Add(tableLayoutPanel2);
			panelControl2.Controls.Add(labelControl10);
			panelControl2.Controls.Add(labelControl11);
			panelControl2.Location = new System.Drawing.Point(3, 3);
			panelControl2.Name = "panelControl2";
			panelControl2.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
			panelControl2.Size = new System.Drawing.Size(390, 369);
			panelControl2.TabIndex = 1;
			// 
			// labelControl12
			// 
			labelControl12.Location = new System.Drawing.Point(320, 5);
			labelControl12.Name = "labelControl12";
			labelControl12.Size = new System.Drawing.Size(44, 13);
			labelControl12.TabIndex = 10;
			labelControl12.Text = "Overload";
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 4;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel2.Controls.Add(H1, 2, 0);
			tableLayoutPanel2.Controls.Add(Buoy1Cal, 0, 7);
			tableLayoutPanel2.Controls.Add(Buoy1Test, 0, 6);
			tableLayoutPanel2.Controls.Add(Aerator6, 0, 5);
			tableLayoutPanel2.Controls.Add(Aerator5, 0, 4);
			tableLayoutPanel2.Controls.Add(Aerator4, 0, 3);
			tableLayoutPanel2.Controls.Add(Aerator3, 0, 2);
			tableLayoutPanel2.Controls.Add(Aerator2, 0, 1);
			tableLayoutPanel2.Controls.Add(L2, 1, 1);
			tableLayoutPanel2.Controls.Add(L3, 1, 2);
			tableLayoutPanel2.Controls.Add(L4, 1, 3);
			tableLayoutPanel2.Controls.Add(L5, 1, 4);
			tableLayoutPanel2.Controls.Add(L6, 1, 5);
			tableLayoutPanel2.Controls.Add(BTL1, 1, 6);
			tableLayoutPanel2.Controls.Add(BCL1, 1, 7);
			tableLayoutPanel2.Controls.Add(O1, 3, 0);
			tableLayoutPanel2.Controls.Add(H2, 2, 1);
			tableLayoutPanel2.Controls.Add(O2, 3, 1);
			tableLayoutPanel2.Controls.Add(O3, 3, 2);
			tableLayoutPanel2.Controls.Add(H3, 2, 2);
			tableLayoutPanel2.Controls.Add(H4, 2, 3);
			tableLayoutPanel2.Controls.Add(H5, 2, 4);
			tableLayoutPanel2.Controls.Add(O4, 3, 3);
			tableLayoutPanel2.Controls.Add(O5, 3, 4);
			tableLayoutPanel2.Controls.Add(H6, 2, 5);
			tableLayoutPanel2.Controls.Add(O6, 3, 5);
			tableLayoutPanel2.Controls.Add(BTO1, 3, 6);
			tableLayoutPanel2.Controls.Add(BTH1, 2, 6);
			tableLayoutPanel2.Controls.Add(BCH1, 2, 7);
			tableLayoutPanel2.Controls.Add(BCO1, 3, 7);
			tableLayoutPanel2.Controls.Add(L1, 1, 0);
			tableLayoutPanel2.Controls.Add(Aerator1, 0, 0);
			tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel2.Location = new System.Drawing.Point(12, 22);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 10;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel2.Size = new System.Drawing.Size(366, 335);
			tableLayoutPanel2.TabIndex = 0;
			// 
			// H1
			// 
			H1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H1.Location = new System.Drawing.Point(223, 3);
			H1.Name = "H1";
			H1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H1.Properties.Appearance.Options.UseFont = true;
			H1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H1.Properties.Mask.EditMask = "#0.0";
			H1.Properties.Mask.UseMaskAsDisplayFormat = true;
			H1.Size = new System.Drawing.Size(65, 30);
			H1.TabIndex = 19;
			// 
			// Buoy1Cal
			// 
			Buoy1Cal.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Buoy1Cal.Appearance.Options.UseFont = true;
			Buoy1Cal.Location = new System.Drawing.Point(3, 234);
			Buoy1Cal.Name = "Buoy1Cal";
			Buoy1Cal.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Buoy1Cal.Size = new System.Drawing.Size(66, 22);
			Buoy1Cal.TabIndex = 16;
			Buoy1Cal.Text = "Buoy1Cal";
			// 
			// Buoy1Test
			// 
			Buoy1Test.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Buoy1Test.Appearance.Options.UseFont = true;
			Buoy1Test.Location = new System.Drawing.Point(3, 201);
			Buoy1Test.Name = "Buoy1Test";
			Buoy1Test.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Buoy1Test.Size = new System.Drawing.Size(74, 22);
			Buoy1Test.TabIndex = 15;
			Buoy1Test.Text = "Buoy1Test";
			// 
			// Aerator6
			// 
			Aerator6.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator6.Appearance.Options.UseFont = true;
			Aerator6.Location = new System.Drawing.Point(3, 168);
			Aerator6.Name = "Aerator6";
			Aerator6.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator6.Size = new System.Drawing.Size(134, 22);
			Aerator6.TabIndex = 14;
			Aerator6.Text = "Aerator690123456";
			// 
			// Aerator5
			// 
			Aerator5.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator5.Appearance.Options.UseFont = true;
			Aerator5.Location = new System.Drawing.Point(3, 135);
			Aerator5.Name = "Aerator5";
			Aerator5.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator5.Size = new System.Drawing.Size(62, 22);
			Aerator5.TabIndex = 13;
			Aerator5.Text = "Aerator5";
			// 
			// Aerator4
			// 
			Aerator4.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator4.Appearance.Options.UseFont = true;
			Aerator4.Location = new System.Drawing.Point(3, 102);
			Aerator4.Name = "Aerator4";
			Aerator4.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator4.Size = new System.Drawing.Size(62, 22);
			Aerator4.TabIndex = 12;
			Aerator4.Text = "Aerator4";
			// 
			// Aerator3
			// 
			Aerator3.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator3.Appearance.Options.UseFont = true;
			Aerator3.Location = new System.Drawing.Point(3, 69);
			Aerator3.Name = "Aerator3";
			Aerator3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator3.Size = new System.Drawing.Size(62, 22);
			Aerator3.TabIndex = 11;
			Aerator3.Text = "Aerator3";
			// 
			// Aerator2
			// 
			Aerator2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator2.Appearance.Options.UseFont = true;
			Aerator2.Location = new System.Drawing.Point(3, 36);
			Aerator2.Name = "Aerator2";
			Aerator2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator2.Size = new System.Drawing.Size(62, 22);
			Aerator2.TabIndex = 10;
			Aerator2.Text = "Aerator2";
			// 
			// L2
			// 
			L2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L2.Location = new System.Drawing.Point(150, 36);
			L2.Name = "L2";
			L2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L2.Properties.Appearance.Options.UseFont = true;
			L2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			L2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L2.Properties.Mask.EditMask = "#0.0";
			L2.Properties.Mask.UseMaskAsDisplayFormat = true;
			L2.Size = new System.Drawing.Size(65, 30);
			L2.TabIndex = 1;
			// 
			// L3
			// 
			L3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L3.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L3.Location = new System.Drawing.Point(150, 69);
			L3.Name = "L3";
			L3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L3.Properties.Appearance.Options.UseFont = true;
			L3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L3.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L3.Properties.Mask.EditMask = "#0.0";
			L3.Properties.Mask.UseMaskAsDisplayFormat = true;
			L3.Size = new System.Drawing.Size(65, 30);
			L3.TabIndex = 2;
			// 
			// L4
			// 
			L4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L4.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L4.Location = new System.Drawing.Point(150, 102);
			L4.Name = "L4";
			L4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L4.Properties.Appearance.Options.UseFont = true;
			L4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L4.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L4.Properties.Mask.EditMask = "#0.0";
			L4.Properties.Mask.UseMaskAsDisplayFormat = true;
			L4.Size = new System.Drawing.Size(65, 30);
			L4.TabIndex = 3;
			// 
			// L5
			// 
			L5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L5.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L5.Location = new System.Drawing.Point(150, 135);
			L5.Name = "L5";
			L5.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L5.Properties.Appearance.Options.UseFont = true;
			L5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L5.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L5.Properties.Mask.EditMask = "#0.0";
			L5.Properties.Mask.UseMaskAsDisplayFormat = true;
			L5.Size = new System.Drawing.Size(65, 30);
			L5.TabIndex = 4;
			// 
			// L6
			// 
			L6.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L6.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L6.Location = new System.Drawing.Point(150, 168);
			L6.Name = "L6";
			L6.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L6.Properties.Appearance.Options.UseFont = true;
			L6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L6.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L6.Properties.Mask.EditMask = "#0.0";
			L6.Properties.Mask.UseMaskAsDisplayFormat = true;
			L6.Size = new System.Drawing.Size(65, 30);
			L6.TabIndex = 5;
			// 
			// BTL1
			// 
			BTL1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BTL1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BTL1.Location = new System.Drawing.Point(150, 201);
			BTL1.Name = "BTL1";
			BTL1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BTL1.Properties.Appearance.Options.UseFont = true;
			BTL1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BTL1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BTL1.Properties.Mask.EditMask = "#0.00";
			BTL1.Properties.Mask.UseMaskAsDisplayFormat = true;
			BTL1.Size = new System.Drawing.Size(65, 30);
			BTL1.TabIndex = 6;
			// 
			// BCL1
			// 
			BCL1.AllowDrop = true;
			BCL1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BCL1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BCL1.Location = new System.Drawing.Point(150, 234);
			BCL1.Name = "BCL1";
			BCL1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BCL1.Properties.Appearance.Options.UseFont = true;
			BCL1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BCL1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BCL1.Properties.Mask.EditMask = "#0.00";
			BCL1.Properties.Mask.UseMaskAsDisplayFormat = true;
			BCL1.Size = new System.Drawing.Size(65, 30);
			BCL1.TabIndex = 7;
			// 
			// O1
			// 
			O1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O1.EditValue = new decimal(new int[] { 500, 0, 0, 65536 });
			O1.Location = new System.Drawing.Point(296, 3);
			O1.Name = "O1";
			O1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O1.Properties.Appearance.Options.UseFont = true;
			O1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O1.Properties.Mask.EditMask = "#0.0";
			O1.Properties.Mask.UseMaskAsDisplayFormat = true;
			O1.Size = new System.Drawing.Size(65, 30);
			O1.TabIndex = 20;
			// 
			// H2
			// 
			H2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H2.Location = new System.Drawing.Point(223, 36);
			H2.Name = "H2";
			H2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H2.Properties.Appearance.Options.UseFont = true;
			H2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H2.Properties.Mask.EditMask = "#0.0";
			H2.Properties.Mask.UseMaskAsDisplayFormat = true;
			H2.Size = new System.Drawing.Size(65, 30);
			H2.TabIndex = 22;
			// 
			// O2
			// 
			O2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O2.Location = new System.Drawing.Point(296, 36);
			O2.Name = "O2";
			O2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O2.Properties.Appearance.Options.UseFont = true;
			O2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O2.Properties.Mask.EditMask = "#0.0";
			O2.Properties.Mask.UseMaskAsDisplayFormat = true;
			O2.Size = new System.Drawing.Size(65, 30);
			O2.TabIndex = 23;
			// 
			// O3
			// 
			O3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O3.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O3.Location = new System.Drawing.Point(296, 69);
			O3.Name = "O3";
			O3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O3.Properties.Appearance.Options.UseFont = true;
			O3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O3.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O3.Properties.Mask.EditMask = "#0.0";
			O3.Properties.Mask.UseMaskAsDisplayFormat = true;
			O3.Size = new System.Drawing.Size(65, 30);
			O3.TabIndex = 24;
			// 
			// H3
			// 
			H3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H3.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H3.Location = new System.Drawing.Point(223, 69);
			H3.Name = "H3";
			H3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H3.Properties.Appearance.Options.UseFont = true;
			H3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H3.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H3.Properties.Mask.EditMask = "#0.0";
			H3.Properties.Mask.UseMaskAsDisplayFormat = true;
			H3.Size = new System.Drawing.Size(65, 30);
			H3.TabIndex = 21;
			// 
			// H4
			// 
			H4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H4.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H4.Location = new System.Drawing.Point(223, 102);
			H4.Name = "H4";
			H4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H4.Properties.Appearance.Options.UseFont = true;
			H4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H4.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H4.Properties.Mask.EditMask = "#0.0";
			H4.Properties.Mask.UseMaskAsDisplayFormat = true;
			H4.Size = new System.Drawing.Size(65, 30);
			H4.TabIndex = 25;
			// 
			// H5
			// 
			H5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H5.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H5.Location = new System.Drawing.Point(223, 135);
			H5.Name = "H5";
			H5.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H5.Properties.Appearance.Options.UseFont = true;
			H5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H5.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H5.Properties.Mask.EditMask = "#0.0";
			H5.Properties.Mask.UseMaskAsDisplayFormat = true;
			H5.Size = new System.Drawing.Size(65, 30);
			H5.TabIndex = 27;
			// 
			// O4
			// 
			O4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O4.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O4.Location = new System.Drawing.Point(296, 102);
			O4.Name = "O4";
			O4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O4.Properties.Appearance.Options.UseFont = true;
			O4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O4.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O4.Properties.Mask.EditMask = "#0.0";
			O4.Properties.Mask.UseMaskAsDisplayFormat = true;
			O4.Size = new System.Drawing.Size(65, 30);
			O4.TabIndex = 28;
			// 
			// O5
			// 
			O5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O5.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O5.Location = new System.Drawing.Point(296, 135);
			O5.Name = "O5";
			O5.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O5.Properties.Appearance.Options.UseFont = true;
			O5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O5.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O5.Properties.Mask.EditMask = "#0.0";
			O5.Properties.Mask.UseMaskAsDisplayFormat = true;
			O5.Size = new System.Drawing.Size(65, 30);
			O5.TabIndex = 33;
			// 
			// H6
			// 
			H6.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H6.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H6.Location = new System.Drawing.Point(223, 168);
			H6.Name = "H6";
			H6.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H6.Properties.Appearance.Options.UseFont = true;
			H6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H6.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H6.Properties.Mask.EditMask = "#0.0";
			H6.Properties.Mask.UseMaskAsDisplayFormat = true;
			H6.Size = new System.Drawing.Size(65, 30);
			H6.TabIndex = 31;
			// 
			// O6
			// 
			O6.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O6.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O6.Location = new System.Drawing.Point(296, 168);
			O6.Name = "O6";
			O6.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O6.Properties.Appearance.Options.UseFont = true;
			O6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O6.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O6.Properties.Mask.EditMask = "#0.0";
			O6.Properties.Mask.UseMaskAsDisplayFormat = true;
			O6.Size = new System.Drawing.Size(65, 30);
			O6.TabIndex = 30;
			// 
			// BTO1
			// 
			BTO1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BTO1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BTO1.Location = new System.Drawing.Point(296, 201);
			BTO1.Name = "BTO1";
			BTO1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BTO1.Properties.Appearance.Options.UseFont = true;
			BTO1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BTO1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BTO1.Properties.Mask.EditMask = "#0.00";
			BTO1.Properties.Mask.UseMaskAsDisplayFormat = true;
			BTO1.Size = new System.Drawing.Size(65, 30);
			BTO1.TabIndex = 32;
			// 
			// BTH1
			// 
			BTH1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BTH1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BTH1.Location = new System.Drawing.Point(223, 201);
			BTH1.Name = "BTH1";
			BTH1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BTH1.Properties.Appearance.Options.UseFont = true;
			BTH1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BTH1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BTH1.Properties.Mask.EditMask = "#0.00";
			BTH1.Properties.Mask.UseMaskAsDisplayFormat = true;
			BTH1.Size = new System.Drawing.Size(65, 30);
			BTH1.TabIndex = 29;
			// 
			// BCH1
			// 
			BCH1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BCH1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BCH1.Location = new System.Drawing.Point(223, 234);
			BCH1.Name = "BCH1";
			BCH1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BCH1.Properties.Appearance.Options.UseFont = true;
			BCH1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BCH1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BCH1.Properties.Mask.EditMask = "#0.00";
			BCH1.Properties.Mask.UseMaskAsDisplayFormat = true;
			BCH1.Size = new System.Drawing.Size(65, 30);
			BCH1.TabIndex = 34;
			// 
			// BCO1
			// 
			BCO1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BCO1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BCO1.Location = new System.Drawing.Point(296, 234);
			BCO1.Name = "BCO1";
			BCO1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BCO1.Properties.Appearance.Options.UseFont = true;
			BCO1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BCO1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BCO1.Properties.Mask.EditMask = "#0.00";
			BCO1.Properties.Mask.UseMaskAsDisplayFormat = true;
			BCO1.Size = new System.Drawing.Size(65, 30);
			BCO1.TabIndex = 35;
			// 
			// L1
			// 
			L1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L1.Location = new System.Drawing.Point(150, 3);
			L1.Name = "L1";
			L1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L1.Properties.Appearance.Options.UseFont = true;
			L1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L1.Properties.DisplayFormat.FormatString = "#0.0";
			L1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			L1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			L1.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L1.Properties.Mask.EditMask = "#0.0";
			L1.Size = new System.Drawing.Size(65, 30);
			L1.TabIndex = 0;
			// 
			// Aerator1
			// 
			Aerator1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator1.Appearance.Options.UseFont = true;
			Aerator1.Location = new System.Drawing.Point(3, 3);
			Aerator1.Name = "Aerator1";
			Aerator1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator1.Size = new System.Drawing.Size(67, 22);
			Aerator1.TabIndex = 9;
			Aerator1.Text = "Aerator 1";
			// 
			// labelControl10
			// 
			labelControl10.Location = new System.Drawing.Point(187, 5);
			labelControl10.Name = "labelControl10";
			labelControl10.Size = new System.Drawing.Size(19, 13);
			labelControl10.TabIndex = 8;
			labelControl10.Text = "Low";
			// 
			// labelControl11
			// 
			labelControl11.Location = new System.Drawing.Point(258, 5);
			labelControl11.Name = "labelControl11";
			labelControl11.Size = new System.Drawing.Size(21, 13);
			labelControl11.TabIndex = 9;
			labelControl11.Text = "High";
			// 
			// Buoy2Cal
			// 
			Buoy2Cal.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Buoy2Cal.Appearance.Options.UseFont = true;
			Buoy2Cal.Location = new System.Drawing.Point(3, 234);
			Buoy2Cal.Name = "Buoy2Cal";
			Buoy2Cal.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Buoy2Cal.Size = new System.Drawing.Size(66, 22);
			Buoy2Cal.TabIndex = 18;
			Buoy2Cal.Text = "Buoy2Cal";
			// 
			// Buoy2Test
			// 
			Buoy2Test.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Buoy2Test.Appearance.Options.UseFont = true;
			Buoy2Test.Location = new System.Drawing.Point(3, 201);
			Buoy2Test.Name = "Buoy2Test";
			Buoy2Test.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Buoy2Test.Size = new System.Drawing.Size(74, 22);
			Buoy2Test.TabIndex = 17;
			Buoy2Test.Text = "Buoy2Test";
			// 
			// BCH2
			// 
			BCH2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BCH2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BCH2.Location = new System.Drawing.Point(223, 234);
			BCH2.Name = "BCH2";
			BCH2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BCH2.Properties.Appearance.Options.UseFont = true;
			BCH2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BCH2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BCH2.Properties.Mask.EditMask = "#0.00";
			BCH2.Properties.Mask.UseMaskAsDisplayFormat = true;
			BCH2.Size = new System.Drawing.Size(65, 30);
			BCH2.TabIndex = 40;
			// 
			// BTL2
			// 
			BTL2.AllowDrop = true;
			BTL2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BTL2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BTL2.Location = new System.Drawing.Point(150, 201);
			BTL2.Name = "BTL2";
			BTL2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BTL2.Properties.Appearance.Options.UseFont = true;
			BTL2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BTL2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BTL2.Properties.Mask.EditMask = "#0.00";
			BTL2.Properties.Mask.UseMaskAsDisplayFormat = true;
			BTL2.Size = new System.Drawing.Size(65, 30);
			BTL2.TabIndex = 8;
			// 
			// BTO2
			// 
			BTO2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BTO2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BTO2.Location = new System.Drawing.Point(296, 201);
			BTO2.Name = "BTO2";
			BTO2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BTO2.Properties.Appearance.Options.UseFont = true;
			BTO2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BTO2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BTO2.Properties.Mask.EditMask = "#0.00";
			BTO2.Properties.Mask.UseMaskAsDisplayFormat = true;
			BTO2.Size = new System.Drawing.Size(65, 30);
			BTO2.TabIndex = 36;
			// 
			// BTH2
			// 
			BTH2.AllowDrop = true;
			BTH2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BTH2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BTH2.Location = new System.Drawing.Point(223, 201);
			BTH2.Name = "BTH2";
			BTH2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BTH2.Properties.Appearance.Options.UseFont = true;
			BTH2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BTH2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BTH2.Properties.Mask.EditMask = "#0.00";
			BTH2.Properties.Mask.UseMaskAsDisplayFormat = true;
			BTH2.Size = new System.Drawing.Size(65, 30);
			BTH2.TabIndex = 37;
			// 
			// BCO2
			// 
			BCO2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BCO2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BCO2.Location = new System.Drawing.Point(296, 234);
			BCO2.Name = "BCO2";
			BCO2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BCO2.Properties.Appearance.Options.UseFont = true;
			BCO2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BCO2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BCO2.Properties.Mask.EditMask = "#0.00";
			BCO2.Properties.Mask.UseMaskAsDisplayFormat = true;
			BCO2.Size = new System.Drawing.Size(65, 30);
			BCO2.TabIndex = 38;
			// 
			// BCL2
			// 
			BCL2.AllowDrop = true;
			BCL2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			BCL2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			BCL2.Location = new System.Drawing.Point(150, 234);
			BCL2.Name = "BCL2";
			BCL2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			BCL2.Properties.Appearance.Options.UseFont = true;
			BCL2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			BCL2.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			BCL2.Properties.Mask.EditMask = "#0.00";
			BCL2.Properties.Mask.UseMaskAsDisplayFormat = true;
			BCL2.Size = new System.Drawing.Size(65, 30);
			BCL2.TabIndex = 39;
			// 
			// barManager1
			// 
			barManager1.Bars.AddRange(new Bar[] { bar1 });
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new BarItem[] { barWriteButton, barLargeButtonItem2, barRefreshButton, Question, barSubItem1, importBarButton, exportBarButton });
			barManager1.MaxItemId = 8;
			barManager1.StatusBar = bar1;
			// 
			// bar1
			// 
			bar1.BarName = "Custom 2";
			bar1.CanDockStyle = BarCanDockStyle.Bottom;
			bar1.DockCol = 0;
			bar1.DockRow = 0;
			bar1.DockStyle = BarDockStyle.Bottom;
			bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(Question), new LinkPersistInfo(barSubItem1), new LinkPersistInfo(barRefreshButton), new LinkPersistInfo(barWriteButton), new LinkPersistInfo(barLargeButtonItem2) });
			bar1.OptionsBar.AllowQuickCustomization = false;
			bar1.OptionsBar.DisableCustomization = true;
			bar1.OptionsBar.DrawDragBorder = false;
			bar1.OptionsBar.UseWholeRow = true;
			bar1.Text = "Custom 2";
			// 
			// Question
			// 
			Question.Caption = "❓";
			Question.Id = 4;
			Question.ImageOptions.Image = Properties.Resources.Question;
			Question.Name = "Question";
			// 
			// barSubItem1
			// 
			barSubItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			barSubItem1.Caption = "Import/Export";
			barSubItem1.Id = 5;
			barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(importBarButton), new LinkPersistInfo(exportBarButton) });
			barSubItem1.Name = "barSubItem1";
			// 
			// importBarButton
			// 
			importBarButton.Caption = "Import";
			importBarButton.Id = 6;
			importBarButton.Name = "importBarButton";
			importBarButton.ItemClick += import_Click;
			// 
			// exportBarButton
			// 
			exportBarButton.Caption = "Export";
			exportBarButton.Id = 7;
			exportBarButton.Name = "exportBarButton";
			exportBarButton.ItemClick += export_Click;
			// 
			// barRefreshButton
			// 
			barRefreshButton.Alignment = BarItemLinkAlignment.Right;
			barRefreshButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			barRefreshButton.Caption = "Refresh";
			barRefreshButton.CaptionAlignment = BarItemCaptionAlignment.Right;
			barRefreshButton.Id = 3;
			barRefreshButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
			barRefreshButton.ItemAppearance.Normal.Options.UseFont = true;
			barRefreshButton.MinSize = new System.Drawing.Size(100, 0);
			barRefreshButton.Name = "barRefreshButton";
			barRefreshButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			barRefreshButton.ItemClick += Refresh_Click;
			// 
			// barWriteButton
			// 
			barWriteButton.Alignment = BarItemLinkAlignment.Right;
			barWriteButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			barWriteButton.Caption = "Write";
			barWriteButton.CaptionAlignment = BarItemCaptionAlignment.Right;
			barWriteButton.Id = 1;
			barWriteButton.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
			barWriteButton.ItemAppearance.Normal.Options.UseFont = true;
			barWriteButton.MinSize = new System.Drawing.Size(100, 0);
			barWriteButton.Name = "barWriteButton";
			barWriteButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			barWriteButton.ItemClick += Write_Click;
			// 
			// barLargeButtonItem2
			// 
			barLargeButtonItem2.Alignment = BarItemLinkAlignment.Right;
			barLargeButtonItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			barLargeButtonItem2.Caption = "OK";
			barLargeButtonItem2.CaptionAlignment = BarItemCaptionAlignment.Right;
			barLargeButtonItem2.Id = 2;
			barLargeButtonItem2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F);
			barLargeButtonItem2.ItemAppearance.Normal.Options.UseFont = true;
			barLargeButtonItem2.MinSize = new System.Drawing.Size(100, 0);
			barLargeButtonItem2.Name = "barLargeButtonItem2";
			barLargeButtonItem2.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			barLargeButtonItem2.ItemClick += barLargeButtonItem2_ItemClick;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			barDockControlTop.Location = new System.Drawing.Point(0, 5);
			barDockControlTop.Manager = barManager1;
			barDockControlTop.Size = new System.Drawing.Size(800, 0);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			barDockControlBottom.Location = new System.Drawing.Point(0, 412);
			barDockControlBottom.Manager = barManager1;
			barDockControlBottom.Size = new System.Drawing.Size(800, 29);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			barDockControlLeft.Location = new System.Drawing.Point(0, 5);
			barDockControlLeft.Manager = barManager1;
			barDockControlLeft.Size = new System.Drawing.Size(0, 407);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			barDockControlRight.Location = new System.Drawing.Point(800, 5);
			barDockControlRight.Manager = barManager1;
			barDockControlRight.Size = new System.Drawing.Size(0, 407);
			// 
			// xtraTabControl1
			// 
			xtraTabControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			xtraTabControl1.Appearance.Options.UseBackColor = true;
			xtraTabControl1.Location = new System.Drawing.Point(3, 5);
			xtraTabControl1.Name = "xtraTabControl1";
			xtraTabControl1.SelectedTabPage = xtraTabPage1;
			xtraTabControl1.Size = new System.Drawing.Size(797, 404);
			xtraTabControl1.TabIndex = 0;
			xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, xtraTabPage2 });
			// 
			// xtraTabPage1
			// 
			xtraTabPage1.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			xtraTabPage1.Appearance.PageClient.Options.UseBackColor = true;
			xtraTabPage1.Controls.Add(panelControl1);
			xtraTabPage1.Name = "xtraTabPage1";
			xtraTabPage1.Size = new System.Drawing.Size(795, 379);
			xtraTabPage1.Text = "Alarm/alerts";
			// 
			// xtraTabPage2
			// 
			xtraTabPage2.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			xtraTabPage2.Appearance.PageClient.Options.UseBackColor = true;
			xtraTabPage2.Controls.Add(panelControl3);
			xtraTabPage2.Controls.Add(panelControl2);
			xtraTabPage2.Name = "xtraTabPage2";
			xtraTabPage2.Size = new System.Drawing.Size(795, 379);
			xtraTabPage2.Text = "Amp limits";
			// 
			// panelControl3
			// 
			panelControl3.Controls.Add(labelControl19);
			panelControl3.Controls.Add(tableLayoutPanel3);
			panelControl3.Controls.Add(labelControl30);
			panelControl3.Controls.Add(labelControl31);
			panelControl3.Location = new System.Drawing.Point(399, 3);
			panelControl3.Name = "panelControl3";
			panelControl3.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
			panelControl3.Size = new System.Drawing.Size(390, 369);
			panelControl3.TabIndex = 2;
			// 
			// labelControl19
			// 
			labelControl19.Location = new System.Drawing.Point(318, 5);
			labelControl19.Name = "labelControl19";
			labelControl19.Size = new System.Drawing.Size(44, 13);
			labelControl19.TabIndex = 10;
			labelControl19.Text = "Overload";
			// 
			// tableLayoutPanel3
			// 
			tableLayoutPanel3.ColumnCount = 4;
			tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			tableLayoutPanel3.Controls.Add(H7, 2, 0);
			tableLayoutPanel3.Controls.Add(Buoy2Cal, 0, 7);
			tableLayoutPanel3.Controls.Add(BCH2, 2, 7);
			tableLayoutPanel3.Controls.Add(Aerator12, 0, 5);
			tableLayoutPanel3.Controls.Add(Buoy2Test, 0, 6);
			tableLayoutPanel3.Controls.Add(Aerator11, 0, 4);
			tableLayoutPanel3.Controls.Add(Aerator10, 0, 3);
			tableLayoutPanel3.Controls.Add(Aerator9, 0, 2);
			tableLayoutPanel3.Controls.Add(Aerator8, 0, 1);
			tableLayoutPanel3.Controls.Add(L8, 1, 1);
			tableLayoutPanel3.Controls.Add(L9, 1, 2);
			tableLayoutPanel3.Controls.Add(L10, 1, 3);
			tableLayoutPanel3.Controls.Add(L11, 1, 4);
			tableLayoutPanel3.Controls.Add(L12, 1, 5);
			tableLayoutPanel3.Controls.Add(O7, 3, 0);
			tableLayoutPanel3.Controls.Add(H8, 2, 1);
			tableLayoutPanel3.Controls.Add(O8, 3, 1);
			tableLayoutPanel3.Controls.Add(BTL2, 1, 6);
			tableLayoutPanel3.Controls.Add(O9, 3, 2);
			tableLayoutPanel3.Controls.Add(H9, 2, 2);
			tableLayoutPanel3.Controls.Add(H10, 2, 3);
			tableLayoutPanel3.Controls.Add(H11, 2, 4);
			tableLayoutPanel3.Controls.Add(O10, 3, 3);
			tableLayoutPanel3.Controls.Add(O11, 3, 4);
			tableLayoutPanel3.Controls.Add(H12, 2, 5);
			tableLayoutPanel3.Controls.Add(O12, 3, 5);
			tableLayoutPanel3.Controls.Add(L7, 1, 0);
			tableLayoutPanel3.Controls.Add(Aerator7, 0, 0);
			tableLayoutPanel3.Controls.Add(BTH2, 2, 6);
			tableLayoutPanel3.Controls.Add(BTO2, 3, 6);
			tableLayoutPanel3.Controls.Add(BCO2, 3, 7);
			tableLayoutPanel3.Controls.Add(BCL2, 1, 7);
			tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel3.Location = new System.Drawing.Point(12, 22);
			tableLayoutPanel3.Name = "tableLayoutPanel3";
			tableLayoutPanel3.RowCount = 10;
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			tableLayoutPanel3.Size = new System.Drawing.Size(366, 335);
			tableLayoutPanel3.TabIndex = 0;
			// 
			// H7
			// 
			H7.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H7.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H7.Location = new System.Drawing.Point(223, 3);
			H7.Name = "H7";
			H7.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H7.Properties.Appearance.Options.UseFont = true;
			H7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H7.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H7.Properties.Mask.EditMask = "#0.0";
			H7.Properties.Mask.UseMaskAsDisplayFormat = true;
			H7.Size = new System.Drawing.Size(65, 30);
			H7.TabIndex = 19;
			// 
			// Aerator12
			// 
			Aerator12.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator12.Appearance.Options.UseFont = true;
			Aerator12.Location = new System.Drawing.Point(3, 168);
			Aerator12.Name = "Aerator12";
			Aerator12.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator12.Size = new System.Drawing.Size(71, 22);
			Aerator12.TabIndex = 14;
			Aerator12.Text = "Aerator12";
			// 
			// Aerator11
			// 
			Aerator11.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator11.Appearance.Options.UseFont = true;
			Aerator11.Location = new System.Drawing.Point(3, 135);
			Aerator11.Name = "Aerator11";
			Aerator11.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator11.Size = new System.Drawing.Size(71, 22);
			Aerator11.TabIndex = 13;
			Aerator11.Text = "Aerator11";
			// 
			// Aerator10
			// 
			Aerator10.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator10.Appearance.Options.UseFont = true;
			Aerator10.Location = new System.Drawing.Point(3, 102);
			Aerator10.Name = "Aerator10";
			Aerator10.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator10.Size = new System.Drawing.Size(71, 22);
			Aerator10.TabIndex = 12;
			Aerator10.Text = "Aerator10";
			// 
			// Aerator9
			// 
			Aerator9.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator9.Appearance.Options.UseFont = true;
			Aerator9.Location = new System.Drawing.Point(3, 69);
			Aerator9.Name = "Aerator9";
			Aerator9.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator9.Size = new System.Drawing.Size(62, 22);
			Aerator9.TabIndex = 11;
			Aerator9.Text = "Aerator9";
			// 
			// Aerator8
			// 
			Aerator8.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator8.Appearance.Options.UseFont = true;
			Aerator8.Location = new System.Drawing.Point(3, 36);
			Aerator8.Name = "Aerator8";
			Aerator8.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator8.Size = new System.Drawing.Size(62, 22);
			Aerator8.TabIndex = 10;
			Aerator8.Text = "Aerator8";
			// 
			// L8
			// 
			L8.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L8.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L8.Location = new System.Drawing.Point(150, 36);
			L8.Name = "L8";
			L8.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L8.Properties.Appearance.Options.UseFont = true;
			L8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L8.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			L8.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L8.Properties.Mask.EditMask = "#0.0";
			L8.Properties.Mask.UseMaskAsDisplayFormat = true;
			L8.Size = new System.Drawing.Size(65, 30);
			L8.TabIndex = 1;
			// 
			// L9
			// 
			L9.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L9.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L9.Location = new System.Drawing.Point(150, 69);
			L9.Name = "L9";
			L9.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L9.Properties.Appearance.Options.UseFont = true;
			L9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L9.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L9.Properties.Mask.EditMask = "#0.0";
			L9.Properties.Mask.UseMaskAsDisplayFormat = true;
			L9.Size = new System.Drawing.Size(65, 30);
			L9.TabIndex = 2;
			// 
			// L10
			// 
			L10.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L10.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L10.Location = new System.Drawing.Point(150, 102);
			L10.Name = "L10";
			L10.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L10.Properties.Appearance.Options.UseFont = true;
			L10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L10.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L10.Properties.Mask.EditMask = "#0.0";
			L10.Properties.Mask.UseMaskAsDisplayFormat = true;
			L10.Size = new System.Drawing.Size(65, 30);
			L10.TabIndex = 3;
			// 
			// L11
			// 
			L11.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L11.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L11.Location = new System.Drawing.Point(150, 135);
			L11.Name = "L11";
			L11.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L11.Properties.Appearance.Options.UseFont = true;
			L11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L11.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L11.Properties.Mask.EditMask = "#0.0";
			L11.Properties.Mask.UseMaskAsDisplayFormat = true;
			L11.Size = new System.Drawing.Size(65, 30);
			L11.TabIndex = 4;
			// 
			// L12
			// 
			L12.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L12.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L12.Location = new System.Drawing.Point(150, 168);
			L12.Name = "L12";
			L12.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L12.Properties.Appearance.Options.UseFont = true;
			L12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L12.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L12.Properties.Mask.EditMask = "#0.0";
			L12.Properties.Mask.UseMaskAsDisplayFormat = true;
			L12.Size = new System.Drawing.Size(65, 30);
			L12.TabIndex = 5;
			// 
			// O7
			// 
			O7.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O7.EditValue = new decimal(new int[] { 500, 0, 0, 65536 });
			O7.Location = new System.Drawing.Point(296, 3);
			O7.Name = "O7";
			O7.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O7.Properties.Appearance.Options.UseFont = true;
			O7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O7.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O7.Properties.Mask.EditMask = "#0.0";
			O7.Properties.Mask.UseMaskAsDisplayFormat = true;
			O7.Size = new System.Drawing.Size(65, 30);
			O7.TabIndex = 20;
			// 
			// H8
			// 
			H8.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H8.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H8.Location = new System.Drawing.Point(223, 36);
			H8.Name = "H8";
			H8.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H8.Properties.Appearance.Options.UseFont = true;
			H8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H8.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H8.Properties.Mask.EditMask = "#0.0";
			H8.Properties.Mask.UseMaskAsDisplayFormat = true;
			H8.Size = new System.Drawing.Size(65, 30);
			H8.TabIndex = 22;
			// 
			// O8
			// 
			O8.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O8.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O8.Location = new System.Drawing.Point(296, 36);
			O8.Name = "O8";
			O8.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O8.Properties.Appearance.Options.UseFont = true;
			O8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O8.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O8.Properties.Mask.EditMask = "#0.0";
			O8.Properties.Mask.UseMaskAsDisplayFormat = true;
			O8.Size = new System.Drawing.Size(65, 30);
			O8.TabIndex = 23;
			// 
			// O9
			// 
			O9.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O9.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O9.Location = new System.Drawing.Point(296, 69);
			O9.Name = "O9";
			O9.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O9.Properties.Appearance.Options.UseFont = true;
			O9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O9.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O9.Properties.Mask.EditMask = "#0.0";
			O9.Properties.Mask.UseMaskAsDisplayFormat = true;
			O9.Size = new System.Drawing.Size(65, 30);
			O9.TabIndex = 24;
			// 
			// H9
			// 
			H9.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H9.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H9.Location = new System.Drawing.Point(223, 69);
			H9.Name = "H9";
			H9.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H9.Properties.Appearance.Options.UseFont = true;
			H9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H9.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H9.Properties.Mask.EditMask = "#0.0";
			H9.Properties.Mask.UseMaskAsDisplayFormat = true;
			H9.Size = new System.Drawing.Size(65, 30);
			H9.TabIndex = 21;
			// 
			// H10
			// 
			H10.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H10.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H10.Location = new System.Drawing.Point(223, 102);
			H10.Name = "H10";
			H10.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H10.Properties.Appearance.Options.UseFont = true;
			H10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H10.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H10.Properties.Mask.EditMask = "#0.0";
			H10.Properties.Mask.UseMaskAsDisplayFormat = true;
			H10.Size = new System.Drawing.Size(65, 30);
			H10.TabIndex = 25;
			// 
			// H11
			// 
			H11.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H11.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H11.Location = new System.Drawing.Point(223, 135);
			H11.Name = "H11";
			H11.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H11.Properties.Appearance.Options.UseFont = true;
			H11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H11.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H11.Properties.Mask.EditMask = "#0.0";
			H11.Properties.Mask.UseMaskAsDisplayFormat = true;
			H11.Size = new System.Drawing.Size(65, 30);
			H11.TabIndex = 27;
			// 
			// O10
			// 
			O10.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O10.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O10.Location = new System.Drawing.Point(296, 102);
			O10.Name = "O10";
			O10.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O10.Properties.Appearance.Options.UseFont = true;
			O10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O10.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O10.Properties.Mask.EditMask = "#0.0";
			O10.Properties.Mask.UseMaskAsDisplayFormat = true;
			O10.Size = new System.Drawing.Size(65, 30);
			O10.TabIndex = 28;
			// 
			// O11
			// 
			O11.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O11.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O11.Location = new System.Drawing.Point(296, 135);
			O11.Name = "O11";
			O11.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O11.Properties.Appearance.Options.UseFont = true;
			O11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O11.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O11.Properties.Mask.EditMask = "#0.0";
			O11.Properties.Mask.UseMaskAsDisplayFormat = true;
			O11.Size = new System.Drawing.Size(65, 30);
			O11.TabIndex = 33;
			// 
			// H12
			// 
			H12.Anchor = System.Windows.Forms.AnchorStyles.Top;
			H12.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			H12.Location = new System.Drawing.Point(223, 168);
			H12.Name = "H12";
			H12.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			H12.Properties.Appearance.Options.UseFont = true;
			H12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			H12.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			H12.Properties.Mask.EditMask = "#0.0";
			H12.Properties.Mask.UseMaskAsDisplayFormat = true;
			H12.Size = new System.Drawing.Size(65, 30);
			H12.TabIndex = 31;
			// 
			// O12
			// 
			O12.Anchor = System.Windows.Forms.AnchorStyles.Top;
			O12.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			O12.Location = new System.Drawing.Point(296, 168);
			O12.Name = "O12";
			O12.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			O12.Properties.Appearance.Options.UseFont = true;
			O12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			O12.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			O12.Properties.Mask.EditMask = "#0.0";
			O12.Properties.Mask.UseMaskAsDisplayFormat = true;
			O12.Size = new System.Drawing.Size(65, 30);
			O12.TabIndex = 30;
			// 
			// L7
			// 
			L7.Anchor = System.Windows.Forms.AnchorStyles.Top;
			L7.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			L7.Location = new System.Drawing.Point(150, 3);
			L7.Name = "L7";
			L7.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
			L7.Properties.Appearance.Options.UseFont = true;
			L7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			L7.Properties.DisplayFormat.FormatString = "#0.0";
			L7.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			L7.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			L7.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			L7.Properties.Mask.EditMask = "#0.0";
			L7.Size = new System.Drawing.Size(65, 30);
			L7.TabIndex = 0;
			// 
			// Aerator7
			// 
			Aerator7.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			Aerator7.Appearance.Options.UseFont = true;
			Aerator7.Location = new System.Drawing.Point(3, 3);
			Aerator7.Name = "Aerator7";
			Aerator7.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			Aerator7.Size = new System.Drawing.Size(67, 22);
			Aerator7.TabIndex = 9;
			Aerator7.Text = "Aerator 7";
			// 
			// labelControl30
			// 
			labelControl30.Location = new System.Drawing.Point(188, 5);
			labelControl30.Name = "labelControl30";
			labelControl30.Size = new System.Drawing.Size(19, 13);
			labelControl30.TabIndex = 8;
			labelControl30.Text = "Low";
			// 
			// labelControl31
			// 
			labelControl31.Location = new System.Drawing.Point(258, 5);
			labelControl31.Name = "labelControl31";
			labelControl31.Size = new System.Drawing.Size(21, 13);
			labelControl31.TabIndex = 9;
			labelControl31.Text = "High";
			// 
			// openFileDialog
			// 
			openFileDialog.FileName = "openFileDialog1";
			// 
			// SetForm2630
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(800, 441);
			Controls.Add(xtraTabControl1);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			IconOptions.Image = Properties.Resources.favicon;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SetForm2630";
			Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Warning limits";
			((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
			panelControl1.ResumeLayout(false);
			panelControl1.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(ReAlarm2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(ReAlarm1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(Prior24Reset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(IntLowDo2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(LowDoReset2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(LowDo2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(IntLowDo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(IntLowDoReset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(Prior24Do.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(DoTrendReset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(DoTrend.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(LowDoReset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(Prior24Temp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(LowDo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(IntLowDoReset2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
			panelControl2.ResumeLayout(false);
			panelControl2.PerformLayout();
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(H1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BTL1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BCL1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BTO1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BTH1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BCH1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BCO1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BCH2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BTL2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BTO2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BTH2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BCO2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(BCL2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).EndInit();
			xtraTabControl1.ResumeLayout(false);
			xtraTabPage1.ResumeLayout(false);
			xtraTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(panelControl3)).EndInit();
			panelControl3.ResumeLayout(false);
			panelControl3.PerformLayout();
			tableLayoutPanel3.ResumeLayout(false);
			tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(H7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L11.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L12.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H11.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O11.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(H12.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(O12.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(L7.Properties)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}
	}
}
