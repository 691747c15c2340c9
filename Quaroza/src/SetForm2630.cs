/*
 * Edits the alert settings of one 2630 unit plus two pond-level re-alarm points. GetInformation
 * reads the unit's settings into the shared Settings object, and LoadData scales them into the
 * spin editors. LoadToStruct copies the editors back into Settings for sending, exporting, or
 * read-back checking. Settings must hold a successful read before LoadData, LoadToStruct or the
 * toolbar handlers run, because each of them dereferences it. CurrentID is set by LoadData and
 * names the pond that later writes, refreshes and imports apply to.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Quaroza
{
    public partial class SetForm2630 : XtraForm
    {
        /// <summary>
        /// Pond index recorded by LoadData; Write_Click, Refresh_Click, import_Click and the
        /// re-alarm handlers all act on this index.
        /// </summary>
        private int CurrentID;

        /// <summary>
        /// Host form supplying the comms channel, pond configuration, live pond info and the
        /// per-pond Datalock objects used below.
        /// </summary>
        private Home MP;

        /// <summary>
        /// Three rows by twelve aerators: row 0 holds the L editors (Low), row 1 the H editors
        /// (Mid) and row 2 the O editors (High), so AeratorLimits[r, j] maps to
        /// AeratorAmpLimits[j].
        /// </summary>
        private SpinEdit[,] AeratorLimits;

        /// <summary>
        /// Last configuration read from the unit, or imported from a file; it stays null until
        /// GetInformation succeeds, and every access goes through Settings.ThreadLock.
        /// </summary>
        private ZALNENO.AlertConf2630 Settings;

        /// <summary>
        /// Aerator name labels in index order 0 to 11, matching the columns of AeratorLimits.
        /// </summary>
        private LabelControl[] _AeratorLabels;

        private IContainer components;
        /// <summary>
        /// Designer-created controls; each SpinEdit maps to exactly one field of Settings through
        /// LoadData and LoadToStruct, or to a pond re-alarm point.
        /// </summary>
        private PanelControl panelControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private SpinEdit LowDo;
        private LabelControl labelControl2;
        private SpinEdit LowDoReset;
        private SpinEdit IntLowDo;
        private SpinEdit IntLowDoReset;
        private SpinEdit DoTrend;
        private SpinEdit DoTrendReset;
        private SpinEdit Prior24Do;
        private SpinEdit Prior24Temp;
        private LabelControl labelControl1;
        private LabelControl labelControl9;
        private LabelControl labelControl8;
        private LabelControl labelControl7;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private PanelControl panelControl2;
        private TableLayoutPanel tableLayoutPanel2;
        private LabelControl Buoy2Cal;
        private LabelControl Buoy2Test;
        private LabelControl Buoy1Cal;
        private LabelControl Buoy1Test;
        private LabelControl Aerator6;
        private LabelControl Aerator5;
        private LabelControl Aerator4;
        private LabelControl Aerator3;
        private LabelControl Aerator2;
        private SpinEdit L1;
        private SpinEdit L2;
        private SpinEdit L3;
        private SpinEdit L4;
        private SpinEdit L5;
        private SpinEdit L6;
        private SpinEdit BTL1;
        private SpinEdit BCL1;
        private SpinEdit BTL2;
        private LabelControl Aerator1;
        private SpinEdit H1;
        private SpinEdit BCH2;
        private SpinEdit O1;
        private SpinEdit H2;
        private SpinEdit O2;
        private SpinEdit O3;
        private SpinEdit H3;
        private SpinEdit H4;
        private SpinEdit H5;
        private SpinEdit O4;
        private SpinEdit O5;
        private SpinEdit H6;
        private SpinEdit O6;
        private SpinEdit BTO1;
        private SpinEdit BTH1;
        private SpinEdit BCH1;
        private SpinEdit BCO1;
        private SpinEdit BTO2;
        private SpinEdit BTH2;
        private SpinEdit BCO2;
        private SpinEdit BCL2;
        private LabelControl labelControl12;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private Bar bar1;
        private BarLargeButtonItem barWriteButton;
        private BarLargeButtonItem barLargeButtonItem2;
        private BarLargeButtonItem barRefreshButton;
        private BarButtonItem Question;
        private LabelControl Buoy1Label;
        private LabelControl Buoy2Label;
        private SpinEdit IntLowDoReset2;
        private SpinEdit IntLowDo2;
        private SpinEdit LowDoReset2;
        private SpinEdit LowDo2;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private SpinEdit ReAlarm2;
        private SpinEdit ReAlarm1;
        private SpinEdit Prior24Reset;
        private LabelControl labelControl15;
        private LabelControl labelControl16;
        private LabelControl labelControl17;
        private LabelControl labelControl18;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private PanelControl panelControl3;
        private LabelControl labelControl19;
        private TableLayoutPanel tableLayoutPanel3;
        private SpinEdit H7;
        private LabelControl Aerator12;
        private LabelControl Aerator11;
        private LabelControl Aerator10;
        private LabelControl Aerator9;
        private LabelControl Aerator8;
        private SpinEdit L8;
        private SpinEdit L9;
        private SpinEdit L10;
        private SpinEdit L11;
        private SpinEdit L12;
        private SpinEdit O7;
        private SpinEdit H8;
        private SpinEdit O8;
        private SpinEdit O9;
        private SpinEdit H9;
        private SpinEdit H10;
        private SpinEdit H11;
        private SpinEdit O10;
        private SpinEdit O11;
        private SpinEdit H12;
        private SpinEdit O12;
        private SpinEdit L7;
        private LabelControl Aerator7;
        private LabelControl labelControl30;
        private LabelControl labelControl31;
        private BarSubItem barSubItem1;
        private BarButtonItem importBarButton;
        private BarButtonItem exportBarButton;
        private SaveFileDialog saveFileDialog;
        private OpenFileDialog openFileDialog;

        /// <summary>
        /// Standard designer disposal: the components container is released only on an explicit
        /// dispose, then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        public SetForm2630(Home mp)
        {
            InitializeComponent();
            MP = mp;
            // Arrays let LoadData and LoadToStruct loop over the twelve aerators instead of naming
            // each control.
            _AeratorLabels = new LabelControl[] { this.Aerator1, this.Aerator2, this.Aerator3, this.Aerator4, this.Aerator5, this.Aerator6, this.Aerator7, this.Aerator8, this.Aerator9, this.Aerator10, this.Aerator11, this.Aerator12 };
            AeratorLimits = new SpinEdit[3, 12] { { L1, L2, L3, L4, L5, L6, L7, L8, L9, L10, L11, L12 }, { H1, H2, H3, H4, H5, H6, H7, H8, H9, H10, H11, H12 }, { O1, O2, O3, O4, O5, O6, O7, O8, O9, O10, O11, O12 } };

            barManager1.AllowShowToolbarsPopup = false;
            this.HelpRequested += mp.Form_HelpRequested;
            Question.ItemClick += mp.Form_HelpRequested;
            // The same tag value is assigned to both the help button and the form, so the F1 path
            // and the toolbar click path carry identical tags to mp.Form_HelpRequested.
            object tag = (Question.Tag = "491");
            base.Tag = tag;

            openFileDialog.AutoUpgradeEnabled = false;
        }

        /// <summary>
        /// Reads the unit's alert configuration with Read26x0(id, 0, 0). On success it replaces
        /// Settings and repopulates the editors through LoadData; on failure Settings is left
        /// unchanged, Error receives info.Info, and false is returned.
        /// </summary>
        public bool GetInformation(int id, ref string Error)
        {
            Wireless.WriteInfo info = MP.CommsProcess.Read26x0<ZALNENO.AlertConf2630>(id, 0, 0);
            if (info.Result)
            {
                Settings = (ZALNENO.AlertConf2630)(object)info.data;
                LoadData(id);
                return true;
            }

            Error = info.Info;
            return false;
        }

        /// <summary>
        /// Fills the editors from Settings and the pond config for pond ID. Most unit values are
        /// stored as integer tenths, so a stored Setpoint of 45 shows as 4.5. It takes
        /// Settings.ThreadLock first and then MP.Datalock[ID]; code that needs both locks should
        /// keep this order.
        /// </summary>
        public void LoadData(int ID)
        {
            CurrentID = ID;
            lock (Settings.ThreadLock)
            {
                LowDo.Value = (decimal)Settings.Buoy[0].LowDO.Setpoint * 0.1M;
                LowDo2.Value = (decimal)Settings.Buoy[1].LowDO.Setpoint * 0.1M;

                LowDoReset.Value = (decimal)Settings.Buoy[0].LowDO.Reset * 0.1M;
                LowDoReset2.Value = (decimal)Settings.Buoy[1].LowDO.Reset * 0.1M;

                IntLowDo.Value = (decimal)Settings.Buoy[0].IntLowDO.Setpoint * 0.1M;
                IntLowDo2.Value = (decimal)Settings.Buoy[1].IntLowDO.Setpoint * 0.1M;

                IntLowDoReset.Value = (decimal)Settings.Buoy[0].IntLowDO.Reset * 0.1M;
                IntLowDoReset2.Value = (decimal)Settings.Buoy[1].IntLowDO.Reset * 0.1M;

                DoTrend.Value = (decimal)Settings.DoTrend.Setpoint * 0.1M;
                DoTrendReset.Value = (decimal)Settings.DoTrend.Reset * 0.1M;

                Prior24Do.Value = (decimal)Settings.Prior24DO.Setpoint * 0.1M;
                Prior24Temp.Value = (decimal)Settings.Prior24Temp.Setpoint * 0.1M;
                Prior24Reset.Value = (decimal)Settings.Prior24Temp.Reset * 0.1M;

                // Pond names and re-alarm points belong to MP.PondConfig, not to the unit, so they
                // are read under the pond's own lock.
                lock (MP.Datalock[ID])
                {
                    Text = MP.PondConfig.Pond[ID].Name + " Warning limits";

                    // Re-alarm points are held as integer tenths in the pond config, so 29 shows
                    // as 2.9.
                    ReAlarm1.Value = (decimal)MP.PondConfig.Pond[ID].get_ReAlarmPoint(0) * 0.1M;
                    ReAlarm2.Value = (decimal)MP.PondConfig.Pond[ID].get_ReAlarmPoint(1) * 0.1M;

                    for (int i = 0; i < 12; i++)
                    {
                        _AeratorLabels[i].Text = MP.PondConfig.Pond[ID].get_AeratorName(i);
                    }

                    Buoy1Label.Text = MP.PondConfig.Pond[ID].Buoy1;
                    Buoy2Label.Text = MP.PondConfig.Pond[ID].Buoy2;
                    Buoy1Test.Text = MP.PondConfig.Pond[ID].Buoy1 + " test pump";
                    Buoy1Cal.Text = MP.PondConfig.Pond[ID].Buoy1 + " cal pump";
                    Buoy2Test.Text = MP.PondConfig.Pond[ID].Buoy2 + " test pump";
                    Buoy2Cal.Text = MP.PondConfig.Pond[ID].Buoy2 + " cal pump";

                    // Aerator limits are tenths in a ushort, so a stored Low of 123 shows as 12.3.
                    for (int j = 0; j < 12; j++)
                    {
                        AeratorLimits[0, j].Value = (decimal)Settings.AeratorAmpLimits[j].Low * 0.1M;
                        AeratorLimits[1, j].Value = (decimal)Settings.AeratorAmpLimits[j].Mid * 0.1M;
                        AeratorLimits[2, j].Value = (decimal)Settings.AeratorAmpLimits[j].High * 0.1M;
                    }

                    // Buoy test and cal pump limits use hundredths rather than tenths, so a stored
                    // 125 shows as 1.25.
                    BTL1.Value = (decimal)Settings.Buoy[0].testAmpLimit.Low * 0.01M;
                    BTH1.Value = (decimal)Settings.Buoy[0].testAmpLimit.Mid * 0.01M;
                    BTO1.Value = (decimal)Settings.Buoy[0].testAmpLimit.High * 0.01M;

                    BTL2.Value = (decimal)Settings.Buoy[1].testAmpLimit.Low * 0.01M;
                    BTH2.Value = (decimal)Settings.Buoy[1].testAmpLimit.Mid * 0.01M;
                    BTO2.Value = (decimal)Settings.Buoy[1].testAmpLimit.High * 0.01M;

                    BCL1.Value = (decimal)Settings.Buoy[0].calAmpLimit.Low * 0.01M;
                    BCH1.Value = (decimal)Settings.Buoy[0].calAmpLimit.Mid * 0.01M;
                    BCO1.Value = (decimal)Settings.Buoy[0].calAmpLimit.High * 0.01M;

                    BCL2.Value = (decimal)Settings.Buoy[1].calAmpLimit.Low * 0.01M;
                    BCH2.Value = (decimal)Settings.Buoy[1].calAmpLimit.Mid * 0.01M;
                    BCO2.Value = (decimal)Settings.Buoy[1].calAmpLimit.High * 0.01M;
                }
            }
        }

        /// <summary>
        /// Sends Settings exactly as it stands, so callers must run LoadToStruct first for the
        /// editors' values to be included; the returned value is the write result's Result flag.
        /// </summary>
        public bool SaveQuarozaAlertConfig(int id)
        {
            return MP.CommsProcess.Write26x0(id, Settings).Result;
        }

        /// <summary>
        /// Inverse of LoadData: it multiplies each editor back into integer units. Casting a
        /// decimal to byte or ushort drops the fraction, so 4.56 becomes 45, and throws
        /// OverflowException when the value is out of range. A byte field therefore holds at most
        /// 25.5 in tenths, or 2.55 in hundredths.
        /// </summary>
        private void LoadToStruct()
        {
            lock (Settings.ThreadLock)
            {
                Settings.Buoy[0].LowDO.Setpoint = (byte)(LowDo.Value * 10M);
                Settings.Buoy[1].LowDO.Setpoint = (byte)(LowDo2.Value * 10M);

                Settings.Buoy[0].LowDO.Reset = (byte)(LowDoReset.Value * 10M);
                Settings.Buoy[1].LowDO.Reset = (byte)(LowDoReset2.Value * 10M);

                Settings.Buoy[0].IntLowDO.Setpoint = (byte)(IntLowDo.Value * 10M);
                Settings.Buoy[1].IntLowDO.Setpoint = (byte)(IntLowDo2.Value * 10M);

                Settings.Buoy[0].IntLowDO.Reset = (byte)(IntLowDoReset.Value * 10m);
                Settings.Buoy[1].IntLowDO.Reset = (byte)(IntLowDoReset2.Value * 10M);

                Settings.DoTrend.Setpoint = (byte)(DoTrend.Value * 10M);
                Settings.DoTrend.Reset = (byte)(DoTrendReset.Value * 10M);

                Settings.Prior24DO.Setpoint = (byte)(Prior24Do.Value * 10M);
                Settings.Prior24Temp.Setpoint = (byte)(Prior24Temp.Value * 10M);
                Settings.Prior24Temp.Reset = (byte)(Prior24Reset.Value * 10M);

                for (int i = 0; i < 12; i++)
                {
                    Settings.AeratorAmpLimits[i].Low = (ushort)(AeratorLimits[0, i].Value * 10.0M);
                    Settings.AeratorAmpLimits[i].Mid = (ushort)(AeratorLimits[1, i].Value * 10.0M);
                    Settings.AeratorAmpLimits[i].High = (ushort)(AeratorLimits[2, i].Value * 10.0M);
                }

                Settings.Buoy[0].testAmpLimit.Low = (byte)(BTL1.Value * 100.0M);
                Settings.Buoy[0].testAmpLimit.Mid = (byte)(BTH1.Value * 100.0M);
                Settings.Buoy[0].testAmpLimit.High = (byte)(BTO1.Value * 100.0M);

                Settings.Buoy[1].testAmpLimit.Low = (byte)(BTL2.Value * 100.0M);
                Settings.Buoy[1].testAmpLimit.Mid = (byte)(BTH2.Value * 100.0M);
                Settings.Buoy[1].testAmpLimit.High = (byte)(BTO2.Value * 100.0M);

                Settings.Buoy[0].calAmpLimit.Low = (byte)(BCL1.Value * 100.0M);
                Settings.Buoy[0].calAmpLimit.Mid = (byte)(BCH1.Value * 100.0M);
                Settings.Buoy[0].calAmpLimit.High = (byte)(BCO1.Value * 100.0M);

                Settings.Buoy[1].calAmpLimit.Low = (byte)(BCL2.Value * 100.0M);
                Settings.Buoy[1].calAmpLimit.Mid = (byte)(BCH2.Value * 100.0M);
                Settings.Buoy[1].calAmpLimit.High = (byte)(BCO2.Value * 100.0M);
            }
        }

        /// <summary>
        /// Writes the editors to the unit, then confirms the write by reading it back. The toolbar
        /// button stays disabled and the cursor shows waiting until the end, because everything
        /// runs on the UI thread.
        /// </summary>
        private void Write_Click(object sender, ItemClickEventArgs e)
        {
            barWriteButton.Enabled = false;
            WriteProgress wp = new WriteProgress();
            wp.StartRadio();
            wp.SetCenter(this);
            wp.Show();
            Cursor = Cursors.WaitCursor;

            // Settings must be refreshed from the editors before sending; otherwise the unit would
            // receive the previously read values.
            LoadToStruct();
            if (SaveQuarozaAlertConfig(CurrentID))
            {
                wp.ShowSuccess();
                wp.Dispose();
            }
            else
            {
                wp.ShowError();
                wp.Dispose();
            }

            // Snapshot of what was just sent, taken before GetInformation replaces Settings with
            // the read-back. It is compared against the read-back below.
            ZALNENO.AlertConf2630 testAlertConf = new ZALNENO.AlertConf2630(Settings.ArrayFromStruct());

            // The re-alarm points are saved to the pond config whether or not the unit write
            // succeeded.
            lock (MP.Datalock[CurrentID])
            {
                MP.PondConfig.Pond[CurrentID].set_ReAlarmPoint(0, (int)(ReAlarm1.Value * 10M));
                MP.PondConfig.Pond[CurrentID].set_ReAlarmPoint(1, (int)(ReAlarm2.Value * 10M));
            }
            MP.Saveponds();

            string Error = "";
            if (!GetInformation(CurrentID, ref Error))
                XtraMessageBox.Show(Error);
            // The form closes only when the read-back succeeds and matches. Otherwise it stays open;
            // after a mismatch the edited values are discarded in favour of what the unit holds.
            else if (Settings.IsEqualTo(testAlertConf))
                Close();
            else
                XtraMessageBox.Show("Box did not accept settings.");

            Cursor = Cursors.Default;
            barWriteButton.Enabled = true;
        }

        /// <summary>
        /// Re-reads the unit and repopulates the editors, discarding unsaved edits. When the read
        /// fails, LoadData still runs from the old Settings, so the editors revert to the last
        /// values successfully read.
        /// </summary>
        private void Refresh_Click(object sender, ItemClickEventArgs e)
        {
            barRefreshButton.Enabled = false;
            Cursor = Cursors.WaitCursor;
            string Error = "";

            if (!GetInformation(CurrentID, ref Error))
                XtraMessageBox.Show(Error);
            LoadData(CurrentID);

            Cursor = Cursors.Default;
            barRefreshButton.Enabled = true;
        }

        /// <summary>
        /// Saves only the two pond re-alarm points and closes without sending anything to the unit;
        /// unit edits made in the editors are dropped.
        /// </summary>
        private void barLargeButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            lock (MP.Datalock[CurrentID])
            {
                MP.PondConfig.Pond[CurrentID].set_ReAlarmPoint(0, (int)(ReAlarm1.Value * 10M));
                MP.PondConfig.Pond[CurrentID].set_ReAlarmPoint(1, (int)(ReAlarm2.Value * 10M));
            }
            MP.Saveponds();
            Close();
        }

        /// <summary>
        /// Keeps each re-alarm point 0.1 below its buoy's Low DO setpoint; for example, with LowDo
        /// at 3.0 an entry of 3.2 is set back to 2.9. When the change did not come from a LowDo
        /// editor, a re-alarm point now below the pond's current DO clears that buoy's ReAlarmed
        /// flag.
        /// </summary>
        private void LowDoReAlarm_Properties_EditValueChanged(object sender, EventArgs e)
        {
            if ((decimal)ReAlarm1.EditValue >= (decimal)LowDo.EditValue)
            {
                ReAlarm1.EditValue = (decimal)LowDo.EditValue - 0.1M;
            }
            if ((decimal)ReAlarm2.EditValue >= (decimal)LowDo2.EditValue)
            {
                ReAlarm2.EditValue = (decimal)LowDo2.EditValue - 0.1M;
            }
            if (!(sender == LowDo || sender == LowDo2))
            {
                lock(MP.Datalock[CurrentID])
                {
                    // Comparison is in tenths: a re-alarm of 2.9 becomes 29, and if get_DO(0)
                    // returns 35 the flag for buoy 0 is cleared.
                    if ((int)((decimal)ReAlarm1.EditValue * 10M)  < MP.My_info.Pond[CurrentID].get_DO(0))
                    {
                        MP.My_info.Pond[CurrentID].ReAlarmed(0, false);
                    }
                    if ((int)((decimal)ReAlarm2.EditValue * 10M) < MP.My_info.Pond[CurrentID].get_DO(1))
                    {
                        MP.My_info.Pond[CurrentID].ReAlarmed(1, false);
                    }
                }
            }
            
        }

        /// <summary>
        /// Loads a settings file into Settings after checking its CRC on a separate parsed copy, so
        /// a corrupt file leaves Settings untouched. Imported values only reach the unit when Write
        /// is used later.
        /// </summary>
        private void import_Click(object sender, ItemClickEventArgs e)
        {
            openFileDialog.FileName = "PondSettingsConfig";
            openFileDialog.Filter = "Configuration (*.aerset2630)|*.aerset2630";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                byte[] data = System.IO.File.ReadAllBytes(openFileDialog.FileName);
                // Parsing into testFile first means only data with a valid CRC is copied into the
                // shared Settings.
                ZALNENO.AlertConf2630 testFile = new ZALNENO.AlertConf2630(data);
                if (testFile.CrcValid())
                {
                    lock (Settings.ThreadLock)
                    {
                        Settings.FillFromArray(data);
                    }
                }
                else
                {
                    XtraMessageBox.Show("Failed to import pond settings due to corrupted file.");
                    // This return skips LoadData, so the editors keep their current values after a
                    // CRC failure.
                    return;
                }
            }
            catch (System.IO.IOException)
            {
                XtraMessageBox.Show("Failed to import pond settings.");
            }
            catch (Exception)
            {
                XtraMessageBox.Show("Failed to import pond settings. The file may be corrupted.");
            }
            // Runs after a successful import and after either caught exception, redrawing the
            // editors from whatever Settings now holds.
            LoadData(CurrentID);
        }

        /// <summary>
        /// Saves the editors' current values to a file that import_Click can read back.
        /// LoadToStruct changes Settings even when the save dialog is then cancelled.
        /// </summary>
        private void export_Click(object sender, ItemClickEventArgs e)
        {
            LoadToStruct();
            // The CRC is set before serialising so the exported bytes carry it; import_Click
            // rejects files whose CRC does not match.
            Settings.SetCRC();
            byte[] data = Settings.ArrayFromStruct();
            saveFileDialog.FileName = "PondSettingsConfig";
            saveFileDialog.Filter = "Pond Settings (*.aerset2630)|*.aerset2630";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // File.OpenWrite does not truncate an existing file, so the old file is deleted
                // first to stop leftover bytes from a longer earlier file trailing the new data.
                System.IO.File.Delete(saveFileDialog.FileName);
                System.IO.FileStream writer = System.IO.File.OpenWrite(saveFileDialog.FileName);
                writer.Write(data, 0, data.Length);
                writer.Close();
            }
            catch
            {
                XtraMessageBox.Show("Unable to create file");
            }
        }
    }
}
