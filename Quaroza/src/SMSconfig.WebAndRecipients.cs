namespace Quaroza
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraTab;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public partial class SMSconfig : XtraForm
    {
        private void WebPage_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            if (checkEditWebPage.Checked == false)
            {
                if (XtraMessageBox.Show("Disable WebAxess?", "Confirm change", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    checkEditWebPage.Checked = true;
                    return;
                }
            }
            lock (AwConfig.WebPage.ThreadLock)
            {
                AwConfig.WebPage.Enabled = checkEditWebPage.Checked;
            }
            MP.Saveconfiguration();
        }

        private void PhoneUrl_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.IVR.ThreadLock)
            {
                AwConfig.IVR.HostName = PhoneConnectUrl.Text;
            }
            MP.Saveconfiguration();
        }

        private void WebHostName_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.WebPage.ThreadLock)
            {
                AwConfig.WebPage.HostName = WebHostName.Text;
            }
            MP.Saveconfiguration();
        }

        private void WebUserName_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.WebPage.ThreadLock)
            {
                AwConfig.WebPage.Username = WebUserName.Text;
            }
            MP.Saveconfiguration();
        }
        private void WebPassWord_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.WebPage.ThreadLock)
            {
                AwConfig.WebPage.Password = WebPassWord.Text;
            }
            MP.Saveconfiguration();
        }

        private void listBoxUpdateFreq_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.WebPage.ThreadLock)
            {
                AwConfig.WebPage.UpdateFreq = listBoxUpdateFreq.SelectedIndex;
            }
            MP.Saveconfiguration();
        }

        private void listBoxChartUpdateFreq_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.WebPage.ThreadLock)
            {
                AwConfig.WebPage.ChartUpdateFreq = (AwConfig.WebPage.ChartFreq)listBoxChartUpdateFreq.SelectedIndex;
            }
            MP.Saveconfiguration();
        }

        private void WebDisplayName_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.WebPage.ThreadLock)
            {
                AwConfig.WebPage.FarmName = WebDisplayName.Text;
            }
            MP.Saveconfiguration();
        }

        private void ViaMailSecurityType_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.Email.ThreadLock)
            {
                AwConfig.Email.Security = (AwConfig.Email.SecurityTypes)ViaMailSecurity.SelectedIndex;
            }
            MP.Saveconfiguration();
        }

        private void ChartHours_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.WebPage.ThreadLock)
            {
                AwConfig.WebPage.ChartHours = Convert.ToInt32(ChartHours.Value);
            }
            MP.Saveconfiguration();
        }

        private void checkEditDebugLog_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            lock (AwConfig.WebPage.ThreadLock)
            {
                AwConfig.WebPage.DebugToLog = checkEditDebugLog.Checked;
            }
            MP.Saveconfiguration();
        }

        void UploadSite_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string UserName;
            string Password;
            string HostName;
            bool Debug;

            lock (AwConfig.WebPage.ThreadLock)
            {
                UserName = AwConfig.WebPage.Username;
                Password = AwConfig.WebPage.Password;
                HostName = AwConfig.WebPage.HostName;
                Debug = AwConfig.WebPage.DebugToLog;
            }

            HttpUploader s = new HttpUploader(UserName, Password, HostName);
            s.Computer_ID = ComputerID.ToHex(ComputerID.ComputeID) + "-U";

            s.LogToFile = true;
            s.LogFileName = HTTPErrorLogPath;

            UpdateProgress(0, "");
            UploadProgress.Visible = true;
            FileTransferring.Text = "";
            FileTransferring.Visible = true;

            ArrayList Actions = new ArrayList();
            Actions.Add(new HttpUploader.ServerAction(Application.StartupPath + "\\Web\\PingPong1.flag", "PingPong1.flag"));
            Actions.Add(new HttpUploader.ServerAction(Application.StartupPath + "\\Web\\PingPongPic1.flag", "PingPongPic1.flag"));
            s.NewProgressEvent += new HttpUploader.NewProgressHandler(UL_NewProgressEvent);

            string[] Results = s.PhpServerActions(Actions);
            for (int i = 0; i < Results.Length; i++)
            {
                if (Results[i].Contains("Error"))
                {
                    XtraMessageBox.Show(Results[i]);
                    break;
                }
            }

            this.Cursor = Cursors.Default;
            UploadProgress.Visible = false;
            FileTransferring.Visible = false;
        }
        private void UL_NewProgressEvent(int Progress)
        {
            UpdateProgress(Progress, "");
        }
        public void UpdateProgress(int progress, string Name)
        {
            if (this.InvokeRequired)
            {
                ProgressUpdater d = new ProgressUpdater(UpdateProgress);
                this.BeginInvoke(d, new object[] { progress, Name });
                return;
            }
            UploadProgress.Position = progress;
            FileTransferring.Text = "Transferring - " + Name;
            Application.DoEvents();
        }

        private void SetupAlarms()
        {
            bool IVR;

            lock (AwConfig.IVR.ThreadLock)
            {
                IVR = AwConfig.IVR.Enabled;
            }

            UpdateAL_IVR(IVR);

            UpdateAL_Text(false);

            lock (AwConfig.Alarm.ThreadLock)
            {
                for (int i = 0; i < AL.Count; i++)
                {
                    AL[i].PhoneConnect = AwConfig.Alarm.GetEnables(AL[i].AlName, AwConfig.Alarm.PositionType.Phone);
                    AL[i].ViaMail = AwConfig.Alarm.GetEnables(AL[i].AlName, AwConfig.Alarm.PositionType.ViaMail);
                    AL[i].ViaMail2 = AwConfig.Alarm.GetEnables(AL[i].AlName, AwConfig.Alarm.PositionType.ViaMail2);
                    AL[i].ViaMail3 = AwConfig.Alarm.GetEnables(AL[i].AlName, AwConfig.Alarm.PositionType.ViaMail3);
                    AL[i].ViaMail4 = AwConfig.Alarm.GetEnables(AL[i].AlName, AwConfig.Alarm.PositionType.ViaMail4);
                    AL[i].HighTone = AwConfig.Alarm.GetEnables(AL[i].AlName, AwConfig.Alarm.PositionType.High);
                    AL[i].LowTone = AwConfig.Alarm.GetEnables(AL[i].AlName, AwConfig.Alarm.PositionType.Low);
                }
            }
            gridControl3.RefreshDataSource();
            gridView4.RefreshData();
        }

        private void UpdateAL_IVR(bool IVR)
        {
            lock (AwConfig.Alarm.ThreadLock)
            {
                for (int i = 0; i < AL.Count; i++)
                {
                    AL[i].IVRenabled = IVR;
                }
            }
        }
        private void UpdateAL_Text(bool Text)
        {
            lock (AwConfig.Alarm.ThreadLock)
            {
                for (int i = 0; i < AL.Count; i++)
                {
                    AL[i].Textenabled = Text;
                }
            }
        }

        private void InitAL()
        {
            SetStruct.Level DispMode = SetStruct.Level.Critical;
            AL.Add(new SetStruct(DispMode, "Line power off", ZALNENO.Names.Mains_Power_Loss, ref SD));
            AL.Add(new SetStruct(DispMode, "Power Supply", ZALNENO.Names.Transformer_Fault, ref SD));
            AL.Add(new SetStruct(DispMode, "Last Aerator Down", ZALNENO.Names.Last_Aerator, ref SD));
            AL.Add(new SetStruct(DispMode, "Critical Aeration Loss", ZALNENO.Names.Aeration_Critical, ref SD));
            AL.Add(new SetStruct(DispMode, "No Polls", ZALNENO.Names.Failures, ref SD));
            AL.Add(new SetStruct(DispMode, "Low DO", ZALNENO.Names.DO_Low, ref SD));
            AL.Add(new SetStruct(DispMode, "Re alarmed Low DO", ZALNENO.Names.DO_Relow, ref SD));
            AL.Add(new SetStruct(DispMode, "Probe Unresponsive", ZALNENO.Names.Weak_Link, ref SD));
            AL.Add(new SetStruct(DispMode, "Radio unplugged", ZALNENO.Names.Radio_Removed, ref SD));
            AL.Add(new SetStruct(DispMode, "PC low battery", ZALNENO.Names.PC_Battery_Low, ref SD));
            AL.Add(new SetStruct(DispMode, "Clock error", ZALNENO.Names.Computer_Time, ref SD));
            AL.Add(new SetStruct(DispMode, "Hardware error", ZALNENO.Names.Electronics, ref SD));

            DispMode = SetStruct.Level.Level1;
            AL.Add(new SetStruct(DispMode, "Low Bromine", ZALNENO.Names.Bromine_Low, ref SD));
            AL.Add(new SetStruct(DispMode, "Aerator High", ZALNENO.Names.Amp_User_High, ref SD));
            AL.Add(new SetStruct(DispMode, "Aerator Low", ZALNENO.Names.Amp_User_Low, ref SD));
            AL.Add(new SetStruct(DispMode, "Amp sensor", ZALNENO.Names.Amp_Hardware_Fault, ref SD));
            AL.Add(new SetStruct(DispMode, "Unlinked remote", ZALNENO.Names.Remote_Lost, ref SD));
            AL.Add(new SetStruct(DispMode, "Probe Range", ZALNENO.Names.DO_Hardware_Fault, ref SD));
            AL.Add(new SetStruct(DispMode, "Seine mode", ZALNENO.Names.Seiner, ref SD));
            AL.Add(new SetStruct(DispMode, "Service mode", ZALNENO.Names.NumberFormat, ref SD));
            AL.Add(new SetStruct(DispMode, "Buoy pump Cal High", ZALNENO.Names.DO_Uncal_High, ref SD));
            AL.Add(new SetStruct(DispMode, "Buoy pump Cal Low", ZALNENO.Names.DO_Uncal_Low, ref SD));
            AL.Add(new SetStruct(DispMode, "Buoy pump Test High", ZALNENO.Names.Buoy_Bad_High, ref SD));
            AL.Add(new SetStruct(DispMode, "Buoy pump Test Low", ZALNENO.Names.Buoy_Bad_Low, ref SD));
            AL.Add(new SetStruct(DispMode, "Temp range", ZALNENO.Names.Temp_Range, ref SD));
            AL.Add(new SetStruct(DispMode, "Cal change excessive", ZALNENO.Names.DO_Cal_Change, ref SD));
            AL.Add(new SetStruct(DispMode, "Battery low", ZALNENO.Names.Battery_Low, ref SD));

            DispMode = SetStruct.Level.Level2;
            AL.Add(new SetStruct(DispMode, "Int low DO", ZALNENO.Names.Int_DO_Low, ref SD));
            AL.Add(new SetStruct(DispMode, "Aerator on hand", ZALNENO.Names.Aerator_On_Hand, ref SD));
            AL.Add(new SetStruct(DispMode, "Buoy service", ZALNENO.Names.Buoy_Service, ref SD));
            AL.Add(new SetStruct(DispMode, "Probe unstable", ZALNENO.Names.DO_Wild, ref SD));
            AL.Add(new SetStruct(DispMode, "Clock sync", ZALNENO.Names.Aer_TOD_Sync, ref SD));
            AL.Add(new SetStruct(DispMode, "Aerator Mid", ZALNENO.Names.Amp_User_Middle, ref SD));
            AL.Add(new SetStruct(DispMode, "Prior 24", ZALNENO.Names.Prior_24, ref SD));
            AL.Add(new SetStruct(DispMode, "Rapid DO", ZALNENO.Names.Fast_DO, ref SD));
            AL.Add(new SetStruct(DispMode, "New Configs", ZALNENO.Names.New_Config, ref SD));

            DispMode = SetStruct.Level.Level3;
            AL.Add(new SetStruct(DispMode, "Generator", ZALNENO.Names.Generator_Run, ref SD));
            AL.Add(new SetStruct(DispMode, "Barometer", ZALNENO.Names.Baro_Range, ref SD));
            AL.Add(new SetStruct(DispMode, "Water in buoy", ZALNENO.Names.Humidity, ref SD));
            AL.Add(new SetStruct(DispMode, "Buoy pump Test Mid", ZALNENO.Names.Buoy_Bad_Mid, ref SD));
            AL.Add(new SetStruct(DispMode, "Buoy pump Cal Mid", ZALNENO.Names.DO_Uncal_Middle, ref SD));
            AL.Add(new SetStruct(DispMode, "CO2 probe", ZALNENO.Names.DO_Volts_Bad, ref SD));
            AL.Add(new SetStruct(DispMode, "Cable temp", ZALNENO.Names.Temperature_Wire, ref SD));
            AL.Add(new SetStruct(DispMode, "Cable probe", ZALNENO.Names.DO_Wire, ref SD));
            AL.Add(new SetStruct(DispMode, "Test message", ZALNENO.Names.Force_Polls, ref SD));
            AL.Add(new SetStruct(DispMode, "Line power on", ZALNENO.Names.Mains_OK, ref SD));
            AL.Add(new SetStruct(DispMode, "Re Polls", ZALNENO.Names.Reset_Delay, ref SD));
            AL.Add(new SetStruct(DispMode, "High Neutral", ZALNENO.Names.Neutral_High, ref SD));
            AL.Add(new SetStruct(DispMode, "Low Clock Battery", ZALNENO.Names.Clock_Battery_Low, ref SD));

            DispMode = SetStruct.Level.Norvizo;
            AL.Add(new SetStruct(DispMode, "9300* Low DO", ZALNENO.Names.Norvizo_Low_DO, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* Int low DO", ZALNENO.Names.Norvizo_Int_DO_Low, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* Low Amps", ZALNENO.Names.Norvizo_Low_Amp, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* High amps", ZALNENO.Names.Norvizo_High_Amp, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* E1", ZALNENO.Names.Norvizo_RapidCal, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* E2", ZALNENO.Names.Norvizo_BuoyPump, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* E3", ZALNENO.Names.Norvizo_PhaseLow, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* E4", ZALNENO.Names.Norvizo_DO_Error, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* UOV", ZALNENO.Names.Norvizo_Surge, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* C1", ZALNENO.Names.Norvizo_Surge_PG, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* C2", ZALNENO.Names.Norvizo_ProbeBad, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* C3", ZALNENO.Names.Norvizo_Ref_Bad, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* ERSP", ZALNENO.Names.Norvizo_Low_RPM, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* ERCP", ZALNENO.Names.Norvizo_High_RPM, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* Digital input error", ZALNENO.Names.Norvizo_Digital, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* CABL", ZALNENO.Names.Cable_Error, ref SD));
            AL.Add(new SetStruct(DispMode, "9300* Firmware glitch", ZALNENO.Names.Firmware_Glitch, ref SD));

            gridControl3.DataSource = AL;

            int GridIndex = 0;

            this.gridView4.Bands.Clear();
            var setBand = this.gridView4.Bands.Add();
            setBand.Caption = "";
            var soundBand = this.gridView4.Bands.Add();
            soundBand.Caption = "Computer Volume";
            var scrollBand = this.gridView4.Bands.Add();
            scrollBand.Caption = "Outgoing Method";
            gridView4.IndicatorWidth = 27;
            this.gridView4.Columns["AlarmName"].Width = 150;
            this.gridView4.Columns["AlarmName"].VisibleIndex = GridIndex++;
            this.gridView4.Columns["AlarmName"].Caption = "Alarms - Alerts";
            this.gridView4.Columns["AlarmName"].OwnerBand = setBand;

            this.gridView4.Columns["HighTone"].Width = 70;
            this.gridView4.Columns["HighTone"].VisibleIndex = GridIndex++;
            this.gridView4.Columns["HighTone"].Caption = "High tone";
            this.gridView4.Columns["HighTone"].AppearanceCell.BackColor = Color.FromArgb(195, 195, 195);
            this.gridView4.Columns["HighTone"].OwnerBand = soundBand;

            this.gridView4.Columns["LowTone"].Width = 70;
            this.gridView4.Columns["LowTone"].VisibleIndex = GridIndex++;
            this.gridView4.Columns["LowTone"].Caption = "Low tone";
            this.gridView4.Columns["LowTone"].AppearanceCell.BackColor = Color.FromArgb(215, 215, 215);
            this.gridView4.Columns["LowTone"].OwnerBand = soundBand;

            this.gridView4.Columns["PhoneConnect"].Width = 70;
            this.gridView4.Columns["PhoneConnect"].VisibleIndex = GridIndex++;
            this.gridView4.Columns["PhoneConnect"].Caption = "Phone";
            this.gridView4.Columns["PhoneConnect"].OwnerBand = scrollBand;

            this.gridView4.Columns["ViaMail"].Width = 70;
            this.gridView4.Columns["ViaMail"].VisibleIndex = GridIndex++;
            this.gridView4.Columns["ViaMail"].Caption = "Via Mail";
            this.gridView4.Columns["ViaMail"].OwnerBand = scrollBand;

            this.gridView4.Columns["ViaMail2"].Width = 70;
            this.gridView4.Columns["ViaMail2"].VisibleIndex = GridIndex++;
            this.gridView4.Columns["ViaMail2"].Caption = "Via mail #2";
            this.gridView4.Columns["ViaMail2"].OwnerBand = scrollBand;

            this.gridView4.Columns["ViaMail3"].Width = 70;
            this.gridView4.Columns["ViaMail3"].VisibleIndex = GridIndex++;
            this.gridView4.Columns["ViaMail3"].Caption = "Via mail #3";
            this.gridView4.Columns["ViaMail3"].OwnerBand = scrollBand;

            this.gridView4.Columns["ViaMail4"].Width = 70;
            this.gridView4.Columns["ViaMail4"].VisibleIndex = GridIndex++;
            this.gridView4.Columns["ViaMail4"].Caption = "Via mail #4";
            this.gridView4.Columns["ViaMail4"].OwnerBand = scrollBand;

            // check box
            RepositoryItemCheckEdit CE = new RepositoryItemCheckEdit();
            CE.CheckBoxOptions.Style = CheckBoxStyle.SvgToggle2;
            CE.CheckBoxOptions.SvgColorUnchecked = System.Drawing.Color.Transparent;

            gridView4.Columns["PhoneConnect"].ColumnEdit = CE;
            gridView4.Columns["ViaMail"].ColumnEdit = CE;
            gridView4.Columns["ViaMail2"].ColumnEdit = CE;
            gridView4.Columns["ViaMail3"].ColumnEdit = CE;
            gridView4.Columns["ViaMail4"].ColumnEdit = CE;
            gridView4.Columns["HighTone"].ColumnEdit = CE;
            gridView4.Columns["LowTone"].ColumnEdit = CE;


            CE.EditValueChanged += selectnew_CheckedChanged;

            // sort and group

            gridView4.BeginSort();
            gridView4.ClearGrouping();
            gridView4.Columns["Group"].GroupIndex = 0;
            gridView4.EndSort();
            gridView4.ExpandAllGroups();
            gridView4.OptionsView.ShowGroupExpandCollapseButtons = true;
            gridView4.GroupFormat = "{1}";
        }
        private void selectnew_CheckedChanged(object sender, EventArgs e)
        {
            this.gridView4.PostEditor();
        }

        private void updateRecipTab()
        {
            bool UseLight = false;

            Color Dark = Color.FromArgb(195, 195, 195);
            Color Light = Color.FromArgb(215, 215, 215);
            Color Back = Color.FromArgb(240, 240, 240);

            gridView4.Appearance.Row.BackColor = Back;
            gridView4.Appearance.Empty.BackColor = Back;


            lock (AwConfig.Email.ThreadLock)
            {
                gridView4.Columns["ViaMail"].Caption = AwConfig.Email.NickName[0] == "" ? "Via Mail" : AwConfig.Email.NickName[0];
                gridView4.Columns["ViaMail2"].Caption = AwConfig.Email.NickName[1] == "" ? "Via Mail #2" : AwConfig.Email.NickName[1];
                gridView4.Columns["ViaMail3"].Caption = AwConfig.Email.NickName[2] == "" ? "Via Mail #3" : AwConfig.Email.NickName[2];
                gridView4.Columns["ViaMail4"].Caption = AwConfig.Email.NickName[3] == "" ? "Via Mail #4" : AwConfig.Email.NickName[3];
            }

            if (VoicePagingCheck.Checked || WebPagingCheck.Checked)
            {
                gridView4.Columns["PhoneConnect"].Visible = true;
                gridView4.Columns["PhoneConnect"].AppearanceCell.BackColor = UseLight ? Light : Dark;
                UseLight = !UseLight;
            } else
            {
                gridView4.Columns["PhoneConnect"].Visible = false;
            }
            if (EmailEnable.Checked)
            {
                gridView4.Columns["ViaMail"].Visible = true;
                gridView4.Columns["ViaMail"].AppearanceCell.BackColor = UseLight ? Light : Dark;
                UseLight = !UseLight;
                if (checkEditMail2.Checked)
                {
                    gridView4.Columns["ViaMail2"].Visible = true;
                    gridView4.Columns["ViaMail2"].AppearanceCell.BackColor = UseLight ? Light : Dark;
                    UseLight = !UseLight;
                }
                else
                {
                    gridView4.Columns["ViaMail2"].Visible = false;
                }
                if (checkEditMail3.Checked)
                {
                    gridView4.Columns["ViaMail3"].Visible = true;
                    gridView4.Columns["ViaMail3"].AppearanceCell.BackColor = UseLight ? Light : Dark;
                    UseLight = !UseLight;
                }
                else
                {
                    gridView4.Columns["ViaMail3"].Visible = false;
                }
                if (checkEditMail4.Checked)
                {
                    gridView4.Columns["ViaMail4"].Visible = true;
                    gridView4.Columns["ViaMail4"].AppearanceCell.BackColor = UseLight ? Light : Dark;
                    UseLight = !UseLight;
                }
                else
                {
                    gridView4.Columns["ViaMail4"].Visible = false;
                }
            }
            else
            {
                gridView4.Columns["ViaMail"].Visible = false;
                gridView4.Columns["ViaMail2"].Visible = false;
                gridView4.Columns["ViaMail3"].Visible = false;
                gridView4.Columns["ViaMail4"].Visible = false;
            }
        }
        private void xtraTabControl1_Selected(object sender, TabPageEventArgs e)
        {
            if (e.Page == xtraTabSetup)
            {
                updateRecipTab();
            }
        }
        private void gridView4_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            this.gridControl3.RefreshDataSource();
        }
        private void gridView4_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) { }
        private void gridView4_CustomRowFilter(object sender, RowFilterEventArgs e) { }
        private void gridView4_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        private void gridView4_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if ((e.IsForGroupRow) && (((SetStruct.Level)e.Value) == SetStruct.Level.Critical))
            {
                e.DisplayText = "Critical Alarms";
            }
            else if ((e.IsForGroupRow) && (((SetStruct.Level)e.Value) == SetStruct.Level.Level1))
            {
                e.DisplayText =  "Level 1 Alarms";
            }
            else if ((e.IsForGroupRow) && (((SetStruct.Level)e.Value) == SetStruct.Level.Level2))
            {
                e.DisplayText = "Level 2 Alerts";
            }
            else if ((e.IsForGroupRow) && (((SetStruct.Level)e.Value) == SetStruct.Level.Level3))
            {
                e.DisplayText = "Notifications";
            }
            else if ((e.IsForGroupRow) && (((SetStruct.Level)e.Value) == SetStruct.Level.Norvizo))
            {
                e.DisplayText = "Norvizo System";
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
