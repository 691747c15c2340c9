#pragma warning disable 1591

namespace Quaroza
{
    partial class BuoyView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem4;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarLargeButtonItem OKbutton;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl BuoyState;
        private DevExpress.XtraEditors.SimpleButton NewCal;
        private DevExpress.XtraEditors.SimpleButton NewTest;
        private DevExpress.XtraEditors.SimpleButton CyclePumps;
        private DevExpress.XtraEditors.SimpleButton RefreshView;
        private System.Windows.Forms.Timer timer1;
        private BuoyChart buoyChart1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private BuoyCalChart buoyCalChart1;
        private System.Windows.Forms.Timer timer2;
        private DevExpress.XtraEditors.SimpleButton AutoLoadButton;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.OKbutton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barLargeButtonItem4 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.RefreshView = new DevExpress.XtraEditors.SimpleButton();
            this.CyclePumps = new DevExpress.XtraEditors.SimpleButton();
            this.NewTest = new DevExpress.XtraEditors.SimpleButton();
            this.NewCal = new DevExpress.XtraEditors.SimpleButton();
            this.BuoyState = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buoyChart1 = new Quaroza.BuoyChart();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.AutoLoadButton = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.buoyCalChart1 = new Quaroza.BuoyCalChart();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.OKbutton});
            this.barManager1.MaxItemId = 2;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.OKbutton)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // OKbutton
            // 
            this.OKbutton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.OKbutton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.OKbutton.Caption = "OK";
            this.OKbutton.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.OKbutton.Id = 1;
            this.OKbutton.MinSize = new System.Drawing.Size(100, 0);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.OKbutton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OKbutton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(709, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 449);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(709, 25);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 449);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(709, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 449);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barButtonItem1.Caption = "OK";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barLargeButtonItem4
            // 
            this.barLargeButtonItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barLargeButtonItem4.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barLargeButtonItem4.Caption = "OK";
            this.barLargeButtonItem4.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barLargeButtonItem4.Id = 4;
            this.barLargeButtonItem4.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barLargeButtonItem4.ItemAppearance.Normal.Options.UseFont = true;
            this.barLargeButtonItem4.MinSize = new System.Drawing.Size(100, 0);
            this.barLargeButtonItem4.Name = "barLargeButtonItem4";
            this.barLargeButtonItem4.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barLargeButtonItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barLargeButtonItem1.Caption = "OK";
            this.barLargeButtonItem1.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barLargeButtonItem1.Id = 4;
            this.barLargeButtonItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barLargeButtonItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barLargeButtonItem1.MinSize = new System.Drawing.Size(100, 0);
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // RefreshView
            // 
            this.RefreshView.Location = new System.Drawing.Point(123, 363);
            this.RefreshView.Name = "RefreshView";
            this.RefreshView.Size = new System.Drawing.Size(110, 50);
            this.RefreshView.TabIndex = 5;
            this.RefreshView.Text = "Refresh";
            this.RefreshView.Click += new System.EventHandler(this.RefreshView_Click);
            // 
            // CyclePumps
            // 
            this.CyclePumps.Location = new System.Drawing.Point(239, 363);
            this.CyclePumps.Name = "CyclePumps";
            this.CyclePumps.Size = new System.Drawing.Size(110, 50);
            this.CyclePumps.TabIndex = 6;
            this.CyclePumps.Text = "Cycle pumps";
            this.CyclePumps.Click += new System.EventHandler(this.CyclePumps_Click);
            // 
            // NewTest
            // 
            this.NewTest.Location = new System.Drawing.Point(355, 363);
            this.NewTest.Name = "NewTest";
            this.NewTest.Size = new System.Drawing.Size(110, 50);
            this.NewTest.TabIndex = 7;
            this.NewTest.Text = "New test";
            this.NewTest.Click += new System.EventHandler(this.NewTest_Click);
            // 
            // NewCal
            // 
            this.NewCal.Location = new System.Drawing.Point(471, 363);
            this.NewCal.Name = "NewCal";
            this.NewCal.Size = new System.Drawing.Size(110, 50);
            this.NewCal.TabIndex = 8;
            this.NewCal.Text = "New cal/test";
            this.NewCal.Click += new System.EventHandler(this.NewCal_Click);
            // 
            // BuoyState
            // 
            this.BuoyState.Location = new System.Drawing.Point(23, 25);
            this.BuoyState.Name = "BuoyState";
            this.BuoyState.Size = new System.Drawing.Size(0, 13);
            this.BuoyState.TabIndex = 9;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.BuoyState);
            this.groupControl1.Location = new System.Drawing.Point(7, 363);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(110, 50);
            this.groupControl1.TabIndex = 10;
            this.groupControl1.Text = "    Buoy state";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            // 
            // buoyChart1
            // 
            this.buoyChart1.AmpsBottom = 0;
            this.buoyChart1.AmpsTop = 250;
            this.buoyChart1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.buoyChart1.CalProbeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58)))));
            this.buoyChart1.CalPumpColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(76)))), ((int)(((byte)(27)))));
            this.buoyChart1.DarkHatch = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.buoyChart1.LightHatch = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.buoyChart1.Location = new System.Drawing.Point(3, 2);
            this.buoyChart1.MvBottom = 0;
            this.buoyChart1.MvTop = 200;
            this.buoyChart1.Name = "buoyChart1";
            this.buoyChart1.PenOffChartColor = System.Drawing.Color.LightGray;
            this.buoyChart1.Size = new System.Drawing.Size(697, 355);
            this.buoyChart1.TabIndex = 15;
            this.buoyChart1.TempLineWidth = 2;
            this.buoyChart1.TestProbeColor = System.Drawing.Color.OliveDrab;
            this.buoyChart1.TestPumpColor = System.Drawing.Color.Teal;
            this.buoyChart1.TickMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.buoyChart1.VerticalLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabControl1.Appearance.Options.UseBackColor = true;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(709, 449);
            this.xtraTabControl1.TabIndex = 20;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.AutoLoadButton);
            this.xtraTabPage1.Controls.Add(this.buoyChart1);
            this.xtraTabPage1.Controls.Add(this.groupControl1);
            this.xtraTabPage1.Controls.Add(this.NewCal);
            this.xtraTabPage1.Controls.Add(this.RefreshView);
            this.xtraTabPage1.Controls.Add(this.NewTest);
            this.xtraTabPage1.Controls.Add(this.CyclePumps);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(707, 426);
            this.xtraTabPage1.Text = "Buoy";
            // 
            // AutoLoadButton
            // 
            this.AutoLoadButton.Location = new System.Drawing.Point(587, 363);
            this.AutoLoadButton.Name = "AutoLoadButton";
            this.AutoLoadButton.Size = new System.Drawing.Size(110, 50);
            this.AutoLoadButton.TabIndex = 16;
            this.AutoLoadButton.Text = "Start auto load";
            this.AutoLoadButton.Click += new System.EventHandler(this.AutoLoadButton_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.buoyCalChart1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(707, 426);
            this.xtraTabPage2.Text = "Calibration logs";
            // 
            // buoyCalChart1
            // 
            this.buoyCalChart1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.buoyCalChart1.DarkHatch = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.buoyCalChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buoyCalChart1.INHGColor = System.Drawing.Color.CornflowerBlue;
            this.buoyCalChart1.LightHatch = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.buoyCalChart1.Location = new System.Drawing.Point(0, 0);
            this.buoyCalChart1.MvBottom = 0;
            this.buoyCalChart1.MvColor = System.Drawing.Color.Black;
            this.buoyCalChart1.MvTop = 300;
            this.buoyCalChart1.Name = "buoyCalChart1";
            this.buoyCalChart1.PenOffChartColor = System.Drawing.Color.Red;
            this.buoyCalChart1.ShowFahrenheit = true;
            this.buoyCalChart1.Size = new System.Drawing.Size(707, 426);
            this.buoyCalChart1.TabIndex = 0;
            this.buoyCalChart1.TempBottom = 0;
            this.buoyCalChart1.TempColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(76)))), ((int)(((byte)(27)))));
            this.buoyCalChart1.TempLineWidth = 2;
            this.buoyCalChart1.TempTop = 300;
            this.buoyCalChart1.TickMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.buoyCalChart1.VerticalLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            // 
            // timer2
            // 
            this.timer2.Interval = 10000;
            // 
            // BuoyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 474);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Image = global::Quaroza.Properties.Resources.favicon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuoyView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BuoyView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BuoyView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
