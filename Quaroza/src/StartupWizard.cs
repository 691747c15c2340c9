/*
 * A four-page setup wizard: choose how many ponds to create, edit each pond's names and options in
 * a grid, set other options, then finish. Changing the pond count runs LoadForm, which gives
 * default values to unnamed ponds and resets their poll and maintenance times, each under that
 * pond's lock in Home. It then binds the grid to the first N pond entries and shows a fixed set of
 * columns in a fixed order. The temperature checkbox is kept in step with AwConfig.View.Celsius
 * under AwConfig.View.ThreadLock, and two buttons open the radio and text settings dialogs.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quaroza
{
    public partial class StartupWizard : XtraForm
    {
        /// <summary>
        /// Supplies the pond configuration, live pond info, per-pond locks and the SMS dialog that
        /// this form reads, writes and opens.
        /// </summary>
        private Home MP;
        private IContainer components;

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private DevExpress.XtraWizard.WizardPage wizardPage3;
        private CheckEdit checkEdit1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Grid editor that limits aerator names to 16 characters.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit16Limit;
        /// <summary>
        /// Grid editor that limits pond and buoy names to 12 characters.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit12Limit;
        /// <summary>
        /// Holds the pond count as a whole number from 0 to 125, as set in InitializeComponent;
        /// each edit rebuilds the grid through LoadForm.
        /// </summary>
        public SpinEdit spinEdit1;

        public StartupWizard(Home mp)
        {
            InitializeComponent();
            // MP is set only after InitializeComponent. This works because the spin editor gets
            // its starting value before its change handler is attached, so LoadForm does not run
            // while MP is still null.
            MP = mp;
        }

        /// <summary>
        /// Setting Checked here raises checkEdit1_CheckedChanged if the value changes. That handler
        /// writes back the same setting, so the stored value stays as it was.
        /// </summary>
        private void StartupWizard_Load(object sender, EventArgs e)
        {
            // The setting is shared with other threads, so it is read and written under
            // ThreadLock.
            lock (AwConfig.View.ThreadLock)
            {
                // The box is captioned for Fahrenheit while the setting stores Celsius, so the
                // value is inverted here and in checkEdit1_CheckedChanged.
                checkEdit1.Checked = !AwConfig.View.Celsius;
            }
        }

        /// <summary>
        /// Rebuilds the pond grid for the first spinEdit1.Value ponds. For example, lowering the
        /// count from 5 to 3 lists ponds 0 to 2 only, while ponds 3 and 4 keep their names and
        /// settings in PondConfig.
        /// </summary>
        public void LoadForm()
        {
            int i;
            int a;
            int b;

            // A new list is built on each call, so the grid shows exactly the current count and no
            // rows left over from an earlier count.
            ArrayList pl = new ArrayList();

            for (i = 0; i < spinEdit1.Value; i++)
            {
                // Indexes run from 0 to spinEdit1.Value - 1, and the spin editor allows up to 125,
                // so Datalock, PondConfig.Pond and My_info.Pond must each hold at least 125
                // entries.
                lock (MP.Datalock[i])
                {
                    // Defaults are written only to ponds with no name, so ponds that already have
                    // a name keep their edits when LoadForm runs again with a different count.
                    if (MP.PondConfig.Pond[i].Name == "" || MP.PondConfig.Pond[i].Name == null)
                    {
                        // A new pond starts enabled but not in service, with its second buoy
                        // unused.
                        MP.PondConfig.Pond[i].Enabled = true;
                        MP.PondConfig.Pond[i].UseBuoy2 = false;
                        MP.PondConfig.Pond[i].InService = false;
                        // The number is zero-based, so the first pond is named "Pond 0" and the
                        // fifth is "Pond 4".
                        MP.PondConfig.Pond[i].Name = "Pond " + i.ToString();
                        MP.PondConfig.Pond[i].Aerator1 = "Aerator 1";
                        MP.PondConfig.Pond[i].Aerator2 = "Aerator 2";
                        MP.PondConfig.Pond[i].Aerator3 = "Aerator 3";
                        MP.PondConfig.Pond[i].Aerator4 = "Aerator 4";
                        MP.PondConfig.Pond[i].Aerator5 = "Aerator 5";
                        MP.PondConfig.Pond[i].Aerator6 = "Aerator 6";
                        MP.PondConfig.Pond[i].Buoy1 = "Buoy 1";
                        MP.PondConfig.Pond[i].Buoy2 = "Buoy 2";
                        // Each new pond gets this same PondID.
                        MP.PondConfig.Pond[i].PondID = 16452;
                        // All six aerator flags start on.
                        MP.PondConfig.Pond[i].EA1 = true;
                        MP.PondConfig.Pond[i].EA2 = true;
                        MP.PondConfig.Pond[i].EA3 = true;
                        MP.PondConfig.Pond[i].EA4 = true;
                        MP.PondConfig.Pond[i].EA5 = true;
                        MP.PondConfig.Pond[i].EA6 = true;
                        // Both SMS options start off for a new pond.
                        MP.PondConfig.Pond[i].DailySMS = false;
                        MP.PondConfig.Pond[i].OnetimeSMS = false;
                        // Re-alarm point slots 0 and 1 both start at 12.
                        MP.PondConfig.Pond[i].set_ReAlarmPoint(0, 12);
                        MP.PondConfig.Pond[i].set_ReAlarmPoint(1, 12);
                    }
                    // This runs for every listed pond, named or not, so both times are reset to
                    // now on each call.
                    MP.My_info.Pond[i].LastPoll = MP.My_info.Pond[i].Maint_Time = DateTime.Now;
                    // Named and new ponds are both added, so the grid lists every pond from 0 to
                    // the count minus one, in index order.
                    pl.Add(MP.PondConfig.Pond[i]);
                }
            }

            gridControl1.DataSource = pl;
            // The grid is made ready before PopulateColumns, which builds the columns from the
            // properties of the bound items.
            gridControl1.ForceInitialize();
            gridView1.PopulateColumns();

            // PopulateColumns makes a column for every property. Hiding them all first means only
            // the columns named below appear.
            for (i = 0; i < gridView1.Columns.Count; i++)
            {
                gridView1.Columns[i].Visible = false;
            }

            // a is the minimum width for text and value columns. b is the maximum width for the
            // narrow checkbox columns.
            a = 70;
            b = 22;

            // Columns are looked up by property name, so renaming a pond property means changing
            // the string here as well.
            gridView1.Columns["Enabled"].Visible = true;
            gridView1.Columns["Name"].Visible = true;
            gridView1.Columns["Pond_ID"].Visible = true;
            gridView1.Columns["InService"].Visible = true;

            gridView1.Columns["Aerator1"].Visible = true;
            gridView1.Columns["EA1"].Visible = true;
            gridView1.Columns["Aerator2"].Visible = true;
            gridView1.Columns["EA2"].Visible = true;
            gridView1.Columns["Aerator3"].Visible = true;
            gridView1.Columns["EA3"].Visible = true;
            gridView1.Columns["Aerator4"].Visible = true;
            gridView1.Columns["EA4"].Visible = true;
            gridView1.Columns["Aerator5"].Visible = true;
            gridView1.Columns["EA5"].Visible = true;
            gridView1.Columns["Aerator6"].Visible = true;
            gridView1.Columns["EA6"].Visible = true;
            gridView1.Columns["Buoy1"].Visible = true;
            gridView1.Columns["Buoy2"].Visible = true;
            gridView1.Columns["B2"].Visible = true;

            // VisibleIndex fixes the left-to-right order, and the designer turns off column moving
            // so users cannot change it. Each EA column follows the aerator it belongs to, and B2
            // follows Buoy2.
            gridView1.Columns["Enabled"].MinWidth = a;
            gridView1.Columns["Enabled"].VisibleIndex = 0;

            gridView1.Columns["Name"].MinWidth = a;
            gridView1.Columns["Name"].VisibleIndex = 1;
            // Pond and buoy names are limited to 12 characters, and aerator names to 16.
            gridView1.Columns["Name"].ColumnEdit = repositoryItemTextEdit12Limit;

            gridView1.Columns["Pond_ID"].MinWidth = a;
            gridView1.Columns["Pond_ID"].VisibleIndex = 2;
            gridView1.Columns["Pond_ID"].Caption = "Pond ID";

            gridView1.Columns["InService"].MinWidth = a;
            gridView1.Columns["InService"].VisibleIndex = 3;
            gridView1.Columns["InService"].Caption = "In service";

            // Indexes 4 and 5 are not used, and the aerator columns start at 6. The grid orders
            // the visible columns by these values.
            gridView1.Columns["Aerator1"].MinWidth = a;
            gridView1.Columns["Aerator1"].VisibleIndex = 6;
            gridView1.Columns["Aerator1"].ColumnEdit = repositoryItemTextEdit16Limit;

            // The checkbox columns get a one-space caption and a 22-pixel cap so they stay narrow
            // beside their name column.
            gridView1.Columns["EA1"].MaxWidth = b;
            gridView1.Columns["EA1"].VisibleIndex = 7;
            gridView1.Columns["EA1"].Caption = " ";

            gridView1.Columns["Aerator2"].MinWidth = a;
            gridView1.Columns["Aerator2"].VisibleIndex = 8;
            gridView1.Columns["Aerator2"].ColumnEdit = repositoryItemTextEdit16Limit;

            gridView1.Columns["EA2"].MaxWidth = b;
            gridView1.Columns["EA2"].VisibleIndex = 9;
            gridView1.Columns["EA2"].Caption = " ";

            gridView1.Columns["Aerator3"].MinWidth = a;
            gridView1.Columns["Aerator3"].VisibleIndex = 10;
            gridView1.Columns["Aerator3"].ColumnEdit = repositoryItemTextEdit16Limit;

            gridView1.Columns["EA3"].MaxWidth = b;
            gridView1.Columns["EA3"].VisibleIndex = 11;
            gridView1.Columns["EA3"].Caption = " ";

            gridView1.Columns["Aerator4"].MinWidth = a;
            gridView1.Columns["Aerator4"].VisibleIndex = 12;
            gridView1.Columns["Aerator4"].ColumnEdit = repositoryItemTextEdit16Limit;

            gridView1.Columns["EA4"].MaxWidth = b;
            gridView1.Columns["EA4"].VisibleIndex = 13;
            gridView1.Columns["EA4"].Caption = " ";

            gridView1.Columns["Aerator5"].MinWidth = a;
            gridView1.Columns["Aerator5"].VisibleIndex = 14;
            gridView1.Columns["Aerator5"].ColumnEdit = repositoryItemTextEdit16Limit;

            gridView1.Columns["EA5"].MaxWidth = b;
            gridView1.Columns["EA5"].VisibleIndex = 15;
            gridView1.Columns["EA5"].Caption = " ";

            gridView1.Columns["Aerator6"].MinWidth = a;
            gridView1.Columns["Aerator6"].VisibleIndex = 16;
            gridView1.Columns["Aerator6"].ColumnEdit = repositoryItemTextEdit16Limit;

            gridView1.Columns["EA6"].MaxWidth = b;
            gridView1.Columns["EA6"].VisibleIndex = 17;
            gridView1.Columns["EA6"].Caption = " ";

            gridView1.Columns["Buoy1"].MinWidth = a;
            gridView1.Columns["Buoy1"].VisibleIndex = 18;
            gridView1.Columns["Buoy1"].ColumnEdit = repositoryItemTextEdit12Limit;

            gridView1.Columns["Buoy2"].MinWidth = a;
            gridView1.Columns["Buoy2"].VisibleIndex = 19;
            gridView1.Columns["Buoy2"].ColumnEdit = repositoryItemTextEdit12Limit;

            gridView1.Columns["B2"].MaxWidth = b;
            gridView1.Columns["B2"].VisibleIndex = 20;
            gridView1.Columns["B2"].Caption = " ";
        }

        /// <summary>
        /// Each change of the pond count rebuilds the grid. Because LoadForm skips ponds that
        /// already have a name, earlier edits survive a change of count.
        /// </summary>
        private void spinEdit1_EditValueChanged(object sender, EventArgs e)
        {
            LoadForm();
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            lock (AwConfig.View.ThreadLock)
            {
                // This is written under the same lock that StartupWizard_Load uses to read the
                // setting.
                AwConfig.View.Celsius = !checkEdit1.Checked;
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The radio settings dialog gets the same Home instance as this form.
            var frm = new ComSet(MP);
            // The port list is filled before the dialog opens so it shows the current ports.
            frm.Listcomports();
            frm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frm.Dispose();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // The text-message settings come from Home's own dialog.
            MP.ShowSMS();
        }

        /// <summary>
        /// This handler is attached in InitializeComponent and does nothing when the form closes.
        /// </summary>
        private void StartupWizard_FormClosed(object sender, FormClosedEventArgs e) { }

        private void StartupWizard_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Opens help topic "2125" by ID in the help file whose path MyHelp.Location returns.
            // The new Control only serves as the parent argument.
            Help.ShowHelp(new Control(), MyHelp.Location(), HelpNavigator.TopicId, "2125");
            // Cancelling stops the default context-help cursor and shows only the help topic.
            e.Cancel = true;
        }

        /// <summary>
        /// Releases components only when disposing from code, then lets the base form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The wizard pages are added to Controls in one order, but Pages.AddRange sets the order
        /// the wizard steps through: welcome, pond grid, other settings, completion. The grid does
        /// not let users sort, filter, group, move or resize columns, so the layout set in LoadForm
        /// stays as it is.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemTextEdit16Limit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit12Limit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.wizardPage3 = new DevExpress.XtraWizard.WizardPage();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit16Limit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit12Limit)).BeginInit();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            this.wizardControl1.Controls.Add(this.wizardPage3);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.LookAndFeel.SkinName = "Dark Side";
            this.wizardControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage2,
            this.wizardPage3,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(567, 404);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.spinEdit1);
            this.welcomeWizardPage1.IntroductionText = "Select total number of ponds to create";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(350, 249);
            this.welcomeWizardPage1.Text = "Welcome to the Quaroza Software startup wizard";
            // 
            // spinEdit1
            // 
            this.spinEdit1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit1.Location = new System.Drawing.Point(52, 47);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spinEdit1.Properties.Appearance.Options.UseFont = true;
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit1.Properties.IsFloatValue = false;
            this.spinEdit1.Properties.Mask.EditMask = "N00";
            this.spinEdit1.Properties.MaxValue = new decimal(new int[] {
            125,
            0,
            0,
            0});
            this.spinEdit1.Size = new System.Drawing.Size(75, 32);
            this.spinEdit1.TabIndex = 1;
            this.spinEdit1.EditValueChanged += new System.EventHandler(this.spinEdit1_EditValueChanged);
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(350, 272);
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.gridControl1);
            this.wizardPage2.DescriptionText = "Rename and enable desired options";
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(535, 261);
            this.wizardPage2.Text = "Edit Pond information";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit16Limit,
            this.repositoryItemTextEdit12Limit});
            this.gridControl1.Size = new System.Drawing.Size(535, 261);
            this.gridControl1.TabIndex = 51;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemTextEdit16Limit
            // 
            this.repositoryItemTextEdit16Limit.AutoHeight = false;
            this.repositoryItemTextEdit16Limit.MaxLength = 16;
            this.repositoryItemTextEdit16Limit.Name = "repositoryItemTextEdit16Limit";
            // 
            // repositoryItemTextEdit12Limit
            // 
            this.repositoryItemTextEdit12Limit.AutoHeight = false;
            this.repositoryItemTextEdit12Limit.MaxLength = 12;
            this.repositoryItemTextEdit12Limit.Name = "repositoryItemTextEdit12Limit";
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.simpleButton2);
            this.wizardPage3.Controls.Add(this.simpleButton1);
            this.wizardPage3.Controls.Add(this.checkEdit1);
            this.wizardPage3.DescriptionText = "Select option to configure.";
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(535, 261);
            this.wizardPage3.Text = "Other settings";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(15, 110);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(170, 40);
            this.simpleButton2.TabIndex = 2;
            this.simpleButton2.Text = "Configure text communication";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(15, 50);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(170, 40);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "Configure radio communication";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(15, 10);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "View temperature in Fahrenheit";
            this.checkEdit1.Size = new System.Drawing.Size(180, 24);
            this.checkEdit1.TabIndex = 0;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // StartupWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 404);
            this.Controls.Add(this.wizardControl1);
            this.HelpButton = true;
            this.IconOptions.Image = global::Quaroza.Properties.Resources.favicon;
            this.Name = "StartupWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Startup Wizard";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.StartupWizard_HelpButtonClicked);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StartupWizard_FormClosed);
            this.Load += new System.EventHandler(this.StartupWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit16Limit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit12Limit)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
