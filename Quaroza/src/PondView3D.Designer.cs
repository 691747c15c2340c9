namespace Quaroza
{
    partial class PondView3D
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.pondPanel = new CustomPondPanel();
            this.progressBarBatt = new DevExpress.XtraEditors.ProgressBarControl();
            this.IND6 = new AmpButton();
            this.IND5 = new AmpButton();
            this.IND4 = new AmpButton();
            this.IND3 = new AmpButton();
            this.IND2 = new AmpButton();
            this.IND1 = new AmpButton();
            this.TempLabel = new DevExpress.XtraEditors.LabelControl();
            this.DOlabel = new DevExpress.XtraEditors.LabelControl();
            this.PondName = new DevExpress.XtraEditors.LabelControl();
            this.pondPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarBatt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.DefaultController.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.defaultToolTipController1_DefaultController_BeforeShow);
            // 
            // pondPanel
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.pondPanel, DevExpress.Utils.DefaultBoolean.Default);
            this.pondPanel.BackColor = System.Drawing.SystemColors.Control;
            this.pondPanel.BackgroundColor = System.Drawing.Color.LightGray;
            this.pondPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pondPanel.BorderWidth = 0;
            this.pondPanel.Controls.Add(this.progressBarBatt);
            this.pondPanel.Controls.Add(this.IND6);
            this.pondPanel.Controls.Add(this.IND5);
            this.pondPanel.Controls.Add(this.IND4);
            this.pondPanel.Controls.Add(this.IND3);
            this.pondPanel.Controls.Add(this.IND2);
            this.pondPanel.Controls.Add(this.IND1);
            this.pondPanel.Controls.Add(this.TempLabel);
            this.pondPanel.Controls.Add(this.DOlabel);
            this.pondPanel.Controls.Add(this.PondName);
            this.pondPanel.Curvature = 15;
            this.pondPanel.CurvePercent = 3F;
            this.pondPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pondPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pondPanel.leftIndicator = false;
            this.pondPanel.LeftIndicatorColor = System.Drawing.Color.Empty;
            this.pondPanel.Location = new System.Drawing.Point(0, 0);
            this.pondPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pondPanel.Name = "pondPanel";
            this.pondPanel.OuterRingColor = System.Drawing.Color.Green;
            this.pondPanel.PercentBased = true;
            this.pondPanel.rightIndicator = false;
            this.pondPanel.RightIndicatorColor = System.Drawing.Color.Empty;
            this.pondPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pondPanel.Size = new System.Drawing.Size(500, 500);
            this.pondPanel.Smoothing = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.pondPanel.StatusLabel = "";
            this.pondPanel.StatusLabelVisible = false;
            this.pondPanel.TabIndex = 0;
            this.pondPanel.WarningLabel = "";
            this.pondPanel.WarningLabelVisible = false;
            this.pondPanel.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PondView3D_HelpRequested);
            this.pondPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.pondPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.pondPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.pondPanel.MouseEnter += new System.EventHandler(this.PondView_MouseEnter);
            this.pondPanel.MouseLeave += new System.EventHandler(this.PondView_MouseLeave);
            this.pondPanel.MouseHover += new System.EventHandler(this.PondView_MouseHover);
            this.pondPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.pondPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // progressBarBatt
            // 
            this.progressBarBatt.EditValue = 165;
            this.progressBarBatt.Location = new System.Drawing.Point(366, 126);
            this.progressBarBatt.Name = "progressBarBatt";
            this.progressBarBatt.Properties.Maximum = 180;
            this.progressBarBatt.Properties.Minimum = 100;
            this.progressBarBatt.Properties.ProgressKind = DevExpress.XtraEditors.Controls.ProgressKind.Vertical;
            this.progressBarBatt.Size = new System.Drawing.Size(51, 244);
            this.progressBarBatt.TabIndex = 17;
            // 
            // IND6
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.IND6, DevExpress.Utils.DefaultBoolean.Default);
            this.IND6.Amps = 0;
            this.IND6.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.IND6.Appearance.Options.UseBackColor = true;
            this.IND6.DecimalPoints = 1;
            this.IND6.DefineBorder = false;
            this.IND6.FontWidth = 2.4F;
            this.IND6.HoverTip = "";
            this.IND6.Location = new System.Drawing.Point(324, 376);
            this.IND6.Name = "IND6";
            this.IND6.RenderFast = false;
            this.IND6.Size = new System.Drawing.Size(93, 44);
            this.IND6.SoftColors = false;
            this.IND6.State = AmpButton.IndicatorColors.Green;
            this.IND6.TabIndex = 14;
            this.IND6.TextValue = "Text";
            this.IND6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.IND6.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.IND6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.IND6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.IND6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // IND5
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.IND5, DevExpress.Utils.DefaultBoolean.Default);
            this.IND5.Amps = 0;
            this.IND5.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.IND5.Appearance.Options.UseBackColor = true;
            this.IND5.DecimalPoints = 1;
            this.IND5.DefineBorder = false;
            this.IND5.FontWidth = 2.4F;
            this.IND5.HoverTip = "";
            this.IND5.Location = new System.Drawing.Point(324, 326);
            this.IND5.Name = "IND5";
            this.IND5.RenderFast = false;
            this.IND5.Size = new System.Drawing.Size(93, 44);
            this.IND5.SoftColors = false;
            this.IND5.State = AmpButton.IndicatorColors.Green;
            this.IND5.TabIndex = 13;
            this.IND5.TextValue = "Text";
            this.IND5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.IND5.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.IND5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.IND5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.IND5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // IND4
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.IND4, DevExpress.Utils.DefaultBoolean.Default);
            this.IND4.Amps = 0;
            this.IND4.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.IND4.Appearance.Options.UseBackColor = true;
            this.IND4.DecimalPoints = 1;
            this.IND4.DefineBorder = false;
            this.IND4.FontWidth = 2.4F;
            this.IND4.HoverTip = "";
            this.IND4.Location = new System.Drawing.Point(324, 276);
            this.IND4.Name = "IND4";
            this.IND4.RenderFast = false;
            this.IND4.Size = new System.Drawing.Size(93, 44);
            this.IND4.SoftColors = false;
            this.IND4.State = AmpButton.IndicatorColors.Green;
            this.IND4.TabIndex = 12;
            this.IND4.TextValue = "Text";
            this.IND4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.IND4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.IND4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.IND4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.IND4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // IND3
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.IND3, DevExpress.Utils.DefaultBoolean.Default);
            this.IND3.Amps = 0;
            this.IND3.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.IND3.Appearance.Options.UseBackColor = true;
            this.IND3.DecimalPoints = 1;
            this.IND3.DefineBorder = false;
            this.IND3.FontWidth = 2.4F;
            this.IND3.HoverTip = "";
            this.IND3.Location = new System.Drawing.Point(324, 226);
            this.IND3.Name = "IND3";
            this.IND3.RenderFast = false;
            this.IND3.Size = new System.Drawing.Size(93, 44);
            this.IND3.SoftColors = false;
            this.IND3.State = AmpButton.IndicatorColors.Green;
            this.IND3.TabIndex = 11;
            this.IND3.TextValue = "Text";
            this.IND3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.IND3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.IND3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.IND3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.IND3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // IND2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.IND2, DevExpress.Utils.DefaultBoolean.Default);
            this.IND2.Amps = 0;
            this.IND2.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.IND2.Appearance.Options.UseBackColor = true;
            this.IND2.DecimalPoints = 1;
            this.IND2.DefineBorder = false;
            this.IND2.FontWidth = 2.4F;
            this.IND2.HoverTip = "";
            this.IND2.Location = new System.Drawing.Point(324, 176);
            this.IND2.Name = "IND2";
            this.IND2.RenderFast = false;
            this.IND2.Size = new System.Drawing.Size(93, 44);
            this.IND2.SoftColors = false;
            this.IND2.State = AmpButton.IndicatorColors.Green;
            this.IND2.TabIndex = 10;
            this.IND2.TextValue = "Text";
            this.IND2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.IND2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.IND2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.IND2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.IND2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // IND1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.IND1, DevExpress.Utils.DefaultBoolean.Default);
            this.IND1.Amps = 0;
            this.IND1.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.IND1.Appearance.Options.UseBackColor = true;
            this.IND1.DecimalPoints = 1;
            this.IND1.DefineBorder = false;
            this.IND1.FontWidth = 2.4F;
            this.IND1.HoverTip = "";
            this.IND1.Location = new System.Drawing.Point(324, 126);
            this.IND1.Name = "IND1";
            this.IND1.RenderFast = false;
            this.IND1.Size = new System.Drawing.Size(93, 44);
            this.IND1.SoftColors = false;
            this.IND1.State = AmpButton.IndicatorColors.Green;
            this.IND1.TabIndex = 9;
            this.IND1.TextValue = "Text";
            this.IND1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.IND1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.IND1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.IND1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.IND1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // TempLabel
            // 
            this.TempLabel.Appearance.Font = new System.Drawing.Font("Arial", 80F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TempLabel.Appearance.Options.UseFont = true;
            this.TempLabel.Appearance.Options.UseTextOptions = true;
            this.TempLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TempLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TempLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.TempLabel.Location = new System.Drawing.Point(90, 300);
            this.TempLabel.Name = "TempLabel";
            this.TempLabel.Size = new System.Drawing.Size(219, 99);
            this.TempLabel.TabIndex = 2;
            this.TempLabel.Text = "81°";
            this.TempLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.TempLabel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.TempLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.TempLabel.MouseEnter += new System.EventHandler(this.PondView_MouseEnter);
            this.TempLabel.MouseLeave += new System.EventHandler(this.PondView_MouseLeave);
            this.TempLabel.MouseHover += new System.EventHandler(this.PondView_MouseHover);
            this.TempLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.TempLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // DOlabel
            // 
            this.DOlabel.Appearance.Font = new System.Drawing.Font("Arial", 100F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.DOlabel.Appearance.Options.UseFont = true;
            this.DOlabel.Appearance.Options.UseTextOptions = true;
            this.DOlabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DOlabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.DOlabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.DOlabel.Location = new System.Drawing.Point(70, 130);
            this.DOlabel.Name = "DOlabel";
            this.DOlabel.Size = new System.Drawing.Size(210, 124);
            this.DOlabel.TabIndex = 1;
            this.DOlabel.Text = "12.3";
            this.DOlabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.DOlabel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.DOlabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.DOlabel.MouseEnter += new System.EventHandler(this.PondView_MouseEnter);
            this.DOlabel.MouseLeave += new System.EventHandler(this.PondView_MouseLeave);
            this.DOlabel.MouseHover += new System.EventHandler(this.PondView_MouseHover);
            this.DOlabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.DOlabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // PondName
            // 
            this.PondName.Appearance.Font = new System.Drawing.Font("Arial", 52F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.PondName.Appearance.ForeColor = System.Drawing.Color.Black;
            this.PondName.Appearance.Options.UseFont = true;
            this.PondName.Appearance.Options.UseForeColor = true;
            this.PondName.Appearance.Options.UseTextOptions = true;
            this.PondName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PondName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PondName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.PondName.Location = new System.Drawing.Point(55, 55);
            this.PondName.Name = "PondName";
            this.PondName.Size = new System.Drawing.Size(390, 74);
            this.PondName.TabIndex = 0;
            this.PondName.Text = "Pond Name up";
            this.PondName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseClick);
            this.PondName.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDoubleClick);
            this.PondName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.PondName.MouseEnter += new System.EventHandler(this.PondView_MouseEnter);
            this.PondName.MouseLeave += new System.EventHandler(this.PondView_MouseLeave);
            this.PondName.MouseHover += new System.EventHandler(this.PondView_MouseHover);
            this.PondName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.PondName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            // 
            // PondView3D
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pondPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(500, 500);
            this.Name = "PondView3D";
            this.Size = new System.Drawing.Size(500, 500);
            this.SizeChanged += new System.EventHandler(this.PondView3D_SizeChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PondView3D_HelpRequested);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseDown);
            this.MouseEnter += new System.EventHandler(this.PondView_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.PondView_MouseLeave);
            this.MouseHover += new System.EventHandler(this.PondView_MouseHover);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PondView_MouseUp);
            this.pondPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarBatt.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private CustomPondPanel pondPanel;
        private DevExpress.XtraEditors.LabelControl PondName;
        private DevExpress.XtraEditors.LabelControl TempLabel;
        private DevExpress.XtraEditors.LabelControl DOlabel;
        private AmpButton IND1;
        private AmpButton IND6;
        private AmpButton IND5;
        private AmpButton IND4;
        private AmpButton IND3;
        private AmpButton IND2;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarBatt;
    }
}
