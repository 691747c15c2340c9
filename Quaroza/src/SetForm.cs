/*
 * Edits the warning limits of one pond unit. The form reads a MainSettings block from the unit
 * through MP.CommsProcess and shows its scaled integer fields in spin editors. On Write it
 * converts the editors back into the same block, sends it, reads it back and compares the two.
 * Settings is the shared state: GetInformation replaces it, LoadData copies it into the controls,
 * and LoadToStruct copies the controls back into it under Settings.ThreadLock. Re-alarm points and
 * names come from MP.PondConfig rather than from the unit, and are saved locally through
 * MP.Saveponds. Import and export move the same block to and from .aerset files, checked by its
 * CRC.
 */
using ZALNENO;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using static Quaroza.Wireless;

namespace Quaroza
{
  public partial class SetForm : XtraForm
  {
    /// <summary>
    /// Pond index used for every read and write to the unit and for the MP.Datalock and
    /// PondConfig.Pond lookups; it is set only in LoadData.
    /// </summary>
    private int CurrentID;
    private Home MP;
    /// <summary>
    /// Aerator amp editors indexed [row, aerator]: row 0 maps to AeratorAmpLimit Low, row 1 to Mid
    /// and row 2 to High, and column i matches _AeratorLabels[i].
    /// </summary>
    private SpinEdit[,] AeratorLimits;
    /// <summary>
    /// Holds the last block read from the unit or imported from file. It is null until
    /// GetInformation first succeeds, and LoadData, LoadToStruct, import and export all lock on its
    /// ThreadLock, so they need that first read.
    /// </summary>
    private MainSettings Settings;
    /// <summary>
    /// Name labels for the twelve aerator columns, filled from PondConfig in LoadData.
    /// </summary>
    private LabelControl[] _AeratorLabels;
    private System.ComponentModel.IContainer components;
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
    /// <summary>
    /// The L, H and O editors are gathered into AeratorLimits by the constructor. The BT and BC
    /// editors hold the two buoys' test-pump and cal-pump limits in hundredths.
    /// </summary>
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
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.BarLargeButtonItem barWriteButton;
    private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
    private DevExpress.XtraBars.BarLargeButtonItem barRefreshButton;
    private DevExpress.XtraBars.BarButtonItem Question;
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
    private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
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
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarButtonItem importBarButton;
    private DevExpress.XtraBars.BarButtonItem exportBarButton;
    private SaveFileDialog saveFileDialog;
    private OpenFileDialog openFileDialog;

    public SetForm(Home mp)
    {
      this.InitializeComponent();
      this.MP = mp;
      // Array position is the aerator index that get_AeratorName and AeratorAmpLimit use, so this
      // order must match the on-screen columns.
      this._AeratorLabels = new LabelControl[]
      {
        this.Aerator1,
        this.Aerator2,
        this.Aerator3,
        this.Aerator4,
        this.Aerator5,
        this.Aerator6,
        this.Aerator7,
        this.Aerator8,
        this.Aerator9,
        this.Aerator10,
        this.Aerator11,
        this.Aerator12
      };
      // Rows must stay in the order Low, Mid, High, and columns in aerator order, because LoadData
      // and LoadToStruct address these editors only by index.
      this.AeratorLimits = new SpinEdit[,]
      {
        {
          this.L1,
          this.L2,
          this.L3,
          this.L4,
          this.L5,
          this.L6,
          this.L7,
          this.L8,
          this.L9,
          this.L10,
          this.L11,
          this.L12
        },
        {
          this.H1,
          this.H2,
          this.H3,
          this.H4,
          this.H5,
          this.H6,
          this.H7,
          this.H8,
          this.H9,
          this.H10,
          this.H11,
          this.H12
        },
        {
          this.O1,
          this.O2,
          this.O3,
          this.O4,
          this.O5,
          this.O6,
          this.O7,
          this.O8,
          this.O9,
          this.O10,
          this.O11,
          this.O12
        }
      };
      this.barManager1.AllowShowToolbarsPopup = false;
      // Both the form's F1 help event and the Question bar button go to the same handler on Home.
      // The same Tag value is placed on the button and on the form.
      base.HelpRequested += new HelpEventHandler(mp.Form_HelpRequested);
      this.Question.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mp.Form_HelpRequested);
      this.Question.Tag = (this.Tag = "491");
      // Turns off the newer dialog style, so the classic open dialog is shown.
      this.openFileDialog.AutoUpgradeEnabled = false;
    }

    /// <summary>
    /// Reads the settings block for pond id from the unit. On success it replaces Settings with the
    /// new object and refreshes every control through LoadData. On failure it leaves Settings and
    /// the controls unchanged and passes the comms message back in Error.
    /// </summary>
    public bool GetInformation(int id, ref string Error)
    {
      var writeInfo = this.MP.CommsProcess.Read26x0<MainSettings>(id, 0, 0);
      if (writeInfo.Result)
      {
        this.Settings = (MainSettings)writeInfo.data;
        this.LoadData(id);
        return true;
      }

      Error = writeInfo.Info;
      return false;
    }

    public void LoadData(int ID)
    {
      this.CurrentID = ID;
      lock (this.Settings.ThreadLock)
      {
        // Stored DO values are integers in tenths, so a set point of 35 shows as 3.5.
        this.LowDo.Value = (decimal)(0.1 * this.Settings.LowDO[0].SetPoint);
        this.LowDo2.Value = (decimal)(0.1 * this.Settings.LowDO[1].SetPoint);
        this.LowDoReset.Value = (decimal)(0.1 * this.Settings.LowDO[0].Reset);
        this.LowDoReset2.Value = (decimal)(0.1 * this.Settings.LowDO[1].Reset);
        this.IntLowDo.Value = (decimal)(0.1 * this.Settings.IntLowDO[0].SetPoint);
        this.IntLowDo2.Value = (decimal)(0.1 * this.Settings.IntLowDO[1].SetPoint);
        this.IntLowDoReset.Value = (decimal)(0.1 * this.Settings.IntLowDO[0].Reset);
        this.IntLowDoReset2.Value = (decimal)(0.1 * this.Settings.IntLowDO[1].Reset);
        this.DoTrend.Value = (decimal)(0.1 * this.Settings.DoTrend.SetPoint);
        this.DoTrendReset.Value = (decimal)(0.1 * this.Settings.DoTrend.Reset);
        this.Prior24Do.Value = (decimal)(0.1 * this.Settings.Prior24DO.SetPoint);
        this.Prior24Temp.Value = (decimal)(0.1 * this.Settings.Prior24Temp.SetPoint);
        this.Prior24Reset.Value = (decimal)(0.1 * this.Settings.Prior24Temp.Reset);
        // The pond lock is nested inside Settings.ThreadLock here; the other methods take the pond
        // lock on its own, so they never hold both locks.
        lock (this.MP.Datalock[ID])
        {
          this.Text = this.MP.PondConfig.Pond[ID].Name + " Warning limits";
          // Re-alarm points are also in tenths, but they come from the local pond configuration,
          // not from Settings.
          this.ReAlarm1.Value = (decimal)(0.1 * this.MP.PondConfig.Pond[ID].get_ReAlarmPoint(0));
          this.ReAlarm2.Value = (decimal)(0.1 * this.MP.PondConfig.Pond[ID].get_ReAlarmPoint(1));
          for (var i = 0; i < 12; i++)
          {
            this._AeratorLabels[i].Text = this.MP.PondConfig.Pond[ID].get_AeratorName(i);
          }
          this.Buoy1Label.Text = this.MP.PondConfig.Pond[ID].Buoy1;
          this.Buoy2Label.Text = this.MP.PondConfig.Pond[ID].Buoy2;
          this.Buoy1Test.Text = this.MP.PondConfig.Pond[ID].Buoy1 + " test pump";
          this.Buoy1Cal.Text = this.MP.PondConfig.Pond[ID].Buoy1 + " cal pump";
          this.Buoy2Test.Text = this.MP.PondConfig.Pond[ID].Buoy2 + " test pump";
          this.Buoy2Cal.Text = this.MP.PondConfig.Pond[ID].Buoy2 + " cal pump";
        }

        for (var i = 0; i < 12; i++)
        {
          // Aerator amp limits are in tenths: a stored Low of 125 shows as 12.5.
          this.AeratorLimits[0, i].Value = (decimal)(0.1 * this.Settings.AeratorAmpLimit[i].Low);
          this.AeratorLimits[1, i].Value = (decimal)(0.1 * this.Settings.AeratorAmpLimit[i].Mid);
          this.AeratorLimits[2, i].Value = (decimal)(0.1 * this.Settings.AeratorAmpLimit[i].High);
        }
        // Buoy pump limits are in hundredths instead: a stored 150 shows as 1.50.
        this.BTL1.Value = (decimal)(0.01 * this.Settings.TestAmpLimits[0].Low);
        this.BTH1.Value = (decimal)(0.01 * this.Settings.TestAmpLimits[0].Mid);
        this.BTO1.Value = (decimal)(0.01 * this.Settings.TestAmpLimits[0].High);
        this.BTL2.Value = (decimal)(0.01 * this.Settings.TestAmpLimits[1].Low);
        this.BTH2.Value = (decimal)(0.01 * this.Settings.TestAmpLimits[1].Mid);
        this.BTO2.Value = (decimal)(0.01 * this.Settings.TestAmpLimits[1].High);
        this.BCL1.Value = (decimal)(0.01 * this.Settings.CalAmpLimits[0].Low);
        this.BCH1.Value = (decimal)(0.01 * this.Settings.CalAmpLimits[0].Mid);
        this.BCO1.Value = (decimal)(0.01 * this.Settings.CalAmpLimits[0].High);
        this.BCL2.Value = (decimal)(0.01 * this.Settings.CalAmpLimits[1].Low);
        this.BCH2.Value = (decimal)(0.01 * this.Settings.CalAmpLimits[1].Mid);
        this.BCO2.Value = (decimal)(0.01 * this.Settings.CalAmpLimits[1].High);
      }
    }

    /// <summary>
    /// Sends Settings as it stands, so callers must run LoadToStruct first for the form's edits to
    /// be included. Only the success flag is returned; the comms message is not passed back.
    /// </summary>
    public bool SaveQuarozaSetPoints(int id)
    {
        return this.MP.CommsProcess.Write26x0<MainSettings>(id, this.Settings).Result;
    }

    /// <summary>
    /// Reverses LoadData for the unit's fields. Re-alarm points are not touched here; callers store
    /// them separately in PondConfig.
    /// </summary>
    private void LoadToStruct()
    {
      lock (this.Settings.ThreadLock)
      {
        // DO values pass through byte. The decimal-to-byte cast truncates toward zero and throws
        // OverflowException outside 0 to 255, so these editors must stay within 0 to 25.5. For
        // example, 3.47 becomes 34.7 and is stored as 34.
        this.Settings.LowDO[0].SetPoint = (uint)(byte)(this.LowDo.Value * 10m);
        this.Settings.LowDO[1].SetPoint = (uint)(byte)(this.LowDo2.Value * 10m);
        this.Settings.LowDO[0].Reset = (uint)(byte)(this.LowDoReset.Value * 10m);
        this.Settings.LowDO[1].Reset = (uint)(byte)(this.LowDoReset2.Value * 10m);
        this.Settings.IntLowDO[0].SetPoint = (uint)(byte)(this.IntLowDo.Value * 10m);
        this.Settings.IntLowDO[1].SetPoint = (uint)(byte)(this.IntLowDo2.Value * 10m);
        this.Settings.IntLowDO[0].Reset = (uint)(byte)(this.IntLowDoReset.Value * 10m);
        this.Settings.IntLowDO[1].Reset = (uint)(byte)(this.IntLowDoReset2.Value * 10m);
        this.Settings.DoTrend.SetPoint = (uint)(byte)(this.DoTrend.Value * 10m);
        this.Settings.DoTrend.Reset = (uint)(byte)(this.DoTrendReset.Value * 10m);
        this.Settings.Prior24DO.SetPoint = (uint)(byte)(this.Prior24Do.Value * 10m);
        this.Settings.Prior24Temp.SetPoint = (uint)(byte)(this.Prior24Temp.Value * 10m);
        this.Settings.Prior24Temp.Reset = (uint)(byte)(this.Prior24Reset.Value * 10m);
        for (var i = 0; i < 12; i++)
        {
          // Amp limits skip the byte step and convert straight to uint, so they can go above 25.5,
          // but a negative value throws. For example, 12.56 is stored as 125.
          this.Settings.AeratorAmpLimit[i].Low = (uint)(this.AeratorLimits[0, i].Value * 10m);
          this.Settings.AeratorAmpLimit[i].Mid = (uint)(this.AeratorLimits[1, i].Value * 10m);
          this.Settings.AeratorAmpLimit[i].High = (uint)(this.AeratorLimits[2, i].Value * 10m);
        }
        // Values are in hundredths: 1.505 is stored as 150.
        this.Settings.TestAmpLimits[0].Low = (uint)(this.BTL1.Value * 100m);
        this.Settings.TestAmpLimits[0].Mid = (uint)(this.BTH1.Value * 100m);
        this.Settings.TestAmpLimits[0].High = (uint)(this.BTO1.Value * 100m);
        this.Settings.TestAmpLimits[1].Low = (uint)(this.BTL2.Value * 100m);
        this.Settings.TestAmpLimits[1].Mid = (uint)(this.BTH2.Value * 100m);
        this.Settings.TestAmpLimits[1].High = (uint)(this.BTO2.Value * 100m);
        this.Settings.CalAmpLimits[0].Low = (uint)(this.BCL1.Value * 100m);
        this.Settings.CalAmpLimits[0].Mid = (uint)(this.BCH1.Value * 100m);
        this.Settings.CalAmpLimits[0].High = (uint)(this.BCO1.Value * 100m);
        this.Settings.CalAmpLimits[1].Low = (uint)(this.BCL2.Value * 100m);
        this.Settings.CalAmpLimits[1].Mid = (uint)(this.BCH2.Value * 100m);
        this.Settings.CalAmpLimits[1].High = (uint)(this.BCO2.Value * 100m);
      }
    }

    /// <summary>
    /// Runs the write in this order: copy the editors into Settings, send, take a snapshot of what
    /// was sent, save the re-alarm points locally, read back and compare. The progress window is
    /// disposed as soon as its success or error state is shown, before the read-back starts.
    /// </summary>
    private void Write_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      var writeProgress = new WriteProgress();
      writeProgress.StartRadio();
      writeProgress.SetCenter(this);
      this.barWriteButton.Enabled = false;
      writeProgress.Show();
      this.Cursor = Cursors.WaitCursor;
      this.LoadToStruct();
      bool success = this.SaveQuarozaSetPoints(this.CurrentID);
      if (success) {
        writeProgress.ShowSuccess();
        writeProgress.Dispose();
      } else {
        writeProgress.ShowError();
        writeProgress.Dispose();
      }

      // Copies the sent block through its byte form. GetInformation below replaces Settings with a
      // new object, and the comparison needs the values that were sent.
      var mainSettings = new MainSettings(this.Settings.ArrayFromStruct(), 0);
      lock (this.MP.Datalock[this.CurrentID])
      {
        // Re-alarm points are stored and saved even when the write to the unit failed.
        this.MP.PondConfig.Pond[this.CurrentID].set_ReAlarmPoint(0, (int)(this.ReAlarm1.Value * 10m));
        this.MP.PondConfig.Pond[this.CurrentID].set_ReAlarmPoint(1, (int)(this.ReAlarm2.Value * 10m));
      }

      this.MP.Saveponds();
      string error = "";
      // If this read fails, Settings still holds the values just sent. The readOk test then skips
      // IsEqualTo, and the user sees both the comms error and the rejection message.
      bool readOk = this.GetInformation(this.CurrentID, ref error);
      if (!readOk)
      {
        XtraMessageBox.Show(error);
      }

      // The form closes only when the read-back succeeds and matches what was sent. After a
      // mismatch it stays open with the unit's values loaded.
      if (readOk && this.Settings.IsEqualTo(mainSettings))
      {
        base.Close();
      }
      else
      {
        XtraMessageBox.Show("Box did not accept settings.");
      }
      this.Cursor = Cursors.Default;
      this.barWriteButton.Enabled = true;
    }

    /// <summary>
    /// Reloads from the unit. If the read fails, LoadData still repaints the controls from the
    /// previous Settings, which discards unsaved edits. If it succeeds, the controls are loaded
    /// twice, once inside GetInformation and once here.
    /// </summary>
    private void Refresh_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.barRefreshButton.Enabled = false;
      this.Cursor = Cursors.WaitCursor;
      string error = "";
      if (!this.GetInformation(this.CurrentID, ref error))
      {
        XtraMessageBox.Show(error);
      }
      this.LoadData(this.CurrentID);
      this.Cursor = Cursors.Default;
      this.barRefreshButton.Enabled = true;
    }

    /// <summary>
    /// Saves only the two re-alarm points to the pond configuration and closes the form. Nothing is
    /// sent to the unit, and edits to the other limits are dropped.
    /// </summary>
    private void barLargeButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      lock (this.MP.Datalock[this.CurrentID])
      {
        this.MP.PondConfig.Pond[this.CurrentID].set_ReAlarmPoint(0, (int)(this.ReAlarm1.Value * 10m));
        this.MP.PondConfig.Pond[this.CurrentID].set_ReAlarmPoint(1, (int)(this.ReAlarm2.Value * 10m));
      }
      this.MP.Saveponds();
      this.Close();
    }

    /// <summary>
    /// Keeps each re-alarm point at least 0.1 below its low DO set point. With LowDo at 4.0 and
    /// ReAlarm1 at 4.2, ReAlarm1 becomes 3.9. Both pairs are checked whichever control raised the
    /// event.
    /// </summary>
    private void LowDoReAlarm_Properties_EditValueChanged(object sender, EventArgs e)
    {
            if ((decimal)this.ReAlarm1.EditValue >= (decimal)this.LowDo.EditValue)
            {
                this.ReAlarm1.EditValue = (decimal)this.LowDo.EditValue - 0.1m;
            }

            if ((decimal)this.ReAlarm2.EditValue >= (decimal)this.LowDo2.EditValue)
            {
                this.ReAlarm2.EditValue = (decimal)this.LowDo2.EditValue - 0.1m;
            }

            // A change to a low DO set point stops after the clamping; only other senders go on to
            // clear re-alarm states.
            if (sender == this.LowDo || sender == this.LowDo2)
            {
                return;
            }

            lock (this.MP.Datalock[this.CurrentID])
            {
                // The comparison is in tenths against the value get_DO returns for that index. A
                // re-alarm of 3.9 becomes 39, and if get_DO returns more than 39, ReAlarmed(0,
                // false) is called.
                if ((int)((decimal)this.ReAlarm1.EditValue * 10m) < this.MP.My_info.Pond[this.CurrentID].get_DO(0))
                {
                    this.MP.My_info.Pond[this.CurrentID].ReAlarmed(0, false);
                }

                if ((int)((decimal)this.ReAlarm2.EditValue * 10m) < this.MP.My_info.Pond[this.CurrentID].get_DO(1))
                {
                    this.MP.My_info.Pond[this.CurrentID].ReAlarmed(1, false);
                }
            }
    }

    /// <summary>
    /// Loads a .aerset file into Settings and the controls without sending anything; Write must be
    /// used afterwards to apply it to the unit.
    /// </summary>
    private void import_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.openFileDialog.FileName = "PondSettingsConfig";
      this.openFileDialog.Filter = "Configuration (*.aerset)|*.aerset";
      if (this.openFileDialog.ShowDialog() != DialogResult.OK)
      {
        return;
      }
      try
      {
        byte[] arrayToRead = System.IO.File.ReadAllBytes(this.openFileDialog.FileName);
        // The file is parsed into a separate object first, so a bad CRC leaves Settings untouched.
        // Only after the check passes is the same byte array copied into Settings under its lock.
        MainSettings imported_settings = new MainSettings(arrayToRead, 0);
        if (!imported_settings.CrcValid()) {
          XtraMessageBox.Show("Failed to import pond settings due to corrupted file.");
          return;
        }
        lock (Settings.ThreadLock)
        {
          Settings.FillFromArray(arrayToRead, 0);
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
      // Runs after a successful import and after either caught exception, but not after a cancel
      // or a CRC failure, which return early.
      this.LoadData(this.CurrentID);
    }

    /// <summary>
    /// Exports the form's current values, not only what was last read. LoadToStruct and SetCRC
    /// update Settings before the save dialog opens, so Settings changes even if the user cancels.
    /// SetCRC gives the file the CRC that import checks with CrcValid.
    /// </summary>
    private void export_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.LoadToStruct();

      this.Settings.SetCRC();

      var arrayToWrite = this.Settings.ArrayFromStruct();

      this.saveFileDialog.FileName = "PondSettingsConfig";
      this.saveFileDialog.Filter = "Pond Settings (*.aerset)|*.aerset";
      if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
      {
        return;
      }

      try
      {
        // File.OpenWrite does not truncate an existing file, so the old file is deleted first;
        // otherwise a longer earlier file would leave trailing bytes. File.Delete does nothing
        // when the file does not exist.
        System.IO.File.Delete(this.saveFileDialog.FileName);

        var file = System.IO.File.OpenWrite(this.saveFileDialog.FileName);
        file.Write(arrayToWrite, 0, arrayToWrite.Length);
        file.Close();
      }
      catch
      {
        XtraMessageBox.Show("Unable to create file");
        return;
      }
    }

    /// <summary>
    /// Releases the components the form created for its controls, then lets the base form dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
