/*
 * Handles the Home form's menu, popup and alert clicks: view options, logging and alarm-popup
 * settings, dialogs for the pond picked in ContextClicker, and mode changes sent to a pond's unit.
 * Settings handlers change shared AwConfig values only inside that section's ThreadLock, then call
 * Saveconfiguration after the lock is released. Several pond menu handlers first take the single
 * RadioWaitLock through StartWaitRadio, which shows a WriteProgress indicator; StopWaitRadio
 * removes the indicator and clears the lock. The mode checkboxes compare their new state with the
 * pond's state under that pond's Datalock, ask for confirmation, then write through
 * CommsProcess.Write26x0 and report the WriteInfo.
 */
using Quaroza.Program_Forms;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Quaroza
{
  public partial class Home : XtraForm
  {
    /// <summary>
    /// Maps the clicked caption to a square icon size in pixels, stores it in
    /// AwConfig.View.PondIconSize, saves it, and lays out every pond icon again. For example,
    /// "Small" gives 175, so each non-null icon becomes 175×175 with IsIcon false; only "Mini"
    /// (100) sets IsIcon true. A caption that matches none of the five leaves PondIconSize
    /// unchanged and no size item checked, and height keeps its default of 100, so the icons are
    /// laid out in the Mini style.
    /// </summary>
    private void iconsize(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;
      // All five size items are cleared first so that only the one matched below ends up checked,
      // which makes them act as a radio group.
      this.size_icon.Checked = false;
      this.size_small.Checked = false;
      this.size_medium.Checked = false;
      this.size_large.Checked = false;
      this.size_miniplus.Checked = false;
      int height = 100;
      // The caption chain runs under the view lock because PondIconSize is shared AwConfig state.
      // The local height copy lets the layout below run without holding the lock.
      lock (AwConfig.View.ThreadLock)
      {
        if (e.Item.Caption == "Mini")
        {
          height = AwConfig.View.PondIconSize = 100;
          this.size_icon.Checked = true;
        }
        if (e.Item.Caption == "Mini +")
        {
          height = AwConfig.View.PondIconSize = 125;
          this.size_miniplus.Checked = true;
        }
        if (e.Item.Caption == "Small")
        {
          height = AwConfig.View.PondIconSize = 175;
          this.size_small.Checked = true;
        }
        if (e.Item.Caption == "Medium")
        {
          height = AwConfig.View.PondIconSize = 225;
          this.size_medium.Checked = true;
        }
        if (e.Item.Caption == "Large")
        {
          height = AwConfig.View.PondIconSize = 275;
          this.size_large.Checked = true;
        }
      }
      // Calculatepoints runs before the loops, which read Parkpoints afterwards to place each
      // icon.
      this.Saveconfiguration();
      this.Calculatepoints();
      // The form keeps 50 icon slots, and empty slots are null and skipped. Every icon is hidden
      // before any is resized or moved, so no icon stays visible at its old place while the others
      // move.
      for (int index = 0; index < 50; ++index)
      {
        if (this.PondIcon[index] != null)
          this.PondIcon[index].Visible = false;
      }
      for (int index = 0; index < 50; ++index)
      {
        if (this.PondIcon[index] != null)
        {
          if (height == 100)
          {
            this.PondIcon[index].IsIcon = true;
          }
          else
          {
            this.PondIcon[index].IsIcon = false;
          }
          // The harvest-buoy flag is refreshed from PondConfig at the same index, so the PondIcon
          // and PondConfig.Pond arrays must line up slot for slot.
          this.PondIcon[index].IsHarvestBuoy = this.PondConfig.Pond[index].HarvestBuoy;
          if (this.PondIcon[index].Height != height || this.PondIcon[index].Width != height)
            this.PondIcon[index].Size = new Size(height, height);
          if (this.PondIcon[index].IsHarvestBuoy)
          {
            int num = calculateHBsize(height);
            if (this.PondIcon[index].Height != height || this.PondIcon[index].Width != height)
            {
              this.PondIcon[index].Size = new Size(height, height);
              this.PondIcon[index].Padding = new Padding((height - num) / 2);
            }
          }
          else if (this.PondIcon[index].Height != height || this.PondIcon[index].Width != height)
          {
            this.PondIcon[index].Size = new Size(height, height);
            this.PondIcon[index].Padding = new Padding(0);
          }
          this.PondIcon[index].Location = this.Parkpoints[index];
          this.PondIcon[index].Visible = true;
        }
      }
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Switches the temperature unit from the clicked caption. Both items are unchecked first so
    /// they behave as a pair. A caption other than "Fahrenheit" or "Celsius" leaves both unchecked
    /// and AwConfig.View.Celsius unchanged, yet the configuration is still saved.
    /// </summary>
    private void temp(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      lock (AwConfig.View.ThreadLock)
      {
        this.temp_fahr.Checked = false;
        this.temp_celsius.Checked = false;
        if (e.Item.Caption == "Fahrenheit")
        {
          this.temp_fahr.Checked = true;
          AwConfig.View.Celsius = false;
        }
        if (e.Item.Caption == "Celsius")
        {
          this.temp_celsius.Checked = true;
          AwConfig.View.Celsius = true;
        }
      }
      this.Saveconfiguration();
    }

    /// <summary>
    /// Routes a click on a popup alert by the string in its Info.Tag. A null tag matches no case
    /// and does nothing, as does any unlisted tag; a tag that is not a string throws at the cast.
    /// </summary>
    private void alertControl1_AlertClick(object sender, DevExpress.XtraBars.Alerter.AlertClickEventArgs e)
    {
      switch ((string)e.Info.Tag)
      {
        case "ComError":
          // ComSet gets its port list filled before the modal dialog opens. ShowDialog does not
          // dispose a form when it closes, so the form is disposed here.
          ComSet comSet = new ComSet(this);
          comSet.Listcomports();
          comSet.ShowDialog();
          comSet.Dispose();
          break;

        case "Alert":
        case "Alarm":
          // Alerts and alarms share one target, the info button's drop-down.
          this.InfoButton.ShowDropDown();
          break;

        case "Email":
          this.ShowSMS();
          break;

        case "Volume":
          // Windows' volume mixer: where there is none (as under Mono) the click does nothing.
          try { Process.Start("SndVol.exe"); } catch (System.ComponentModel.Win32Exception) { }
          break;
      }
    }

    /// <summary>
    /// Takes the single radio-busy flag and shows a new WriteProgress indicator centered on this
    /// form. If the flag is already set, the call beeps and returns false, so callers must check
    /// the result and stop. A true result means the caller now holds the flag until StopWaitRadio
    /// runs.
    /// </summary>
    private bool StartWaitRadio()
    {
      if (this.RadioWaitLock)
      {
        Microsoft.VisualBasic.Interaction.Beep();
        return false;
      }
      Application.UseWaitCursor = true;
      this.RadioWaitLock = true;
      this.RadioWriteIndicator = new WriteProgress();
      this.RadioWriteIndicator.StartRadio();
      this.RadioWriteIndicator.SetCenter((XtraForm) this);
      this.RadioWriteIndicator.Show();
      return true;
    }

    /// <summary>
    /// Same as the private overload, except the indicator is centered on the given form, so it can
    /// sit over a form other than Home.
    /// </summary>
    public bool StartWaitRadio(XtraForm Parent)
    {
      if (this.RadioWaitLock)
      {
        Microsoft.VisualBasic.Interaction.Beep();
        return false;
      }
      Application.UseWaitCursor = true;
      this.RadioWaitLock = true;
      this.RadioWriteIndicator = new WriteProgress();
      this.RadioWriteIndicator.StartRadio();
      this.RadioWriteIndicator.SetCenter(Parent);
      this.RadioWriteIndicator.Show();
      return true;
    }

    /// <summary>
    /// Releases what StartWaitRadio took: it disposes the indicator if one was made, then clears
    /// RadioWaitLock and the application-wide wait cursor. Nothing checks the flag first, so a call
    /// clears it no matter which caller set it.
    /// </summary>
    public void StopWaitRadio()
    {
      if (this.RadioWriteIndicator != null)
        this.RadioWriteIndicator.Dispose();
      this.RadioWaitLock = false;
      Application.UseWaitCursor = false;
    }

    /// <summary>
    /// Each of these pond menu handlers takes the radio flag first, then opens the matching
    /// Pond_home form for ContextClicker, which is the index used throughout for the pond the menu
    /// acts on. When the flag is already held, the beep from StartWaitRadio is the only response.
    /// Releasing the flag is left to StopWaitRadio, which these handlers do not call.
    /// </summary>
    private void Alarm_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!this.StartWaitRadio())
        return;
      this.Pond_home.LoadAlarmsForm(this.ContextClicker);
    }

    private void Alert_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!this.StartWaitRadio())
        return;
      this.Pond_home.LoadAlertsForm(this.ContextClicker);
    }

    private void Setpoints_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!this.StartWaitRadio())
        return;
      this.Pond_home.LoadSetPointsMenu(this.ContextClicker);
    }

    private void Timers_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!this.StartWaitRadio())
        return;
      this.Pond_home.LoadTimersForm(this.ContextClicker);
    }

    private void SolarMixer_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!this.StartWaitRadio())
        return;
      this.Pond_home.LoadSolarMixersForm(this.ContextClicker);
    }

    private void SmartAeration_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!this.StartWaitRadio())
        return;
      this.Pond_home.LoadSmartAerationForm(this.ContextClicker);
    }

    private void Resets_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!this.StartWaitRadio())
        return;
      this.Pond_home.LoadBreakersForm(this.ContextClicker);
    }

    /// <summary>
    /// The pond is deleted only on an explicit Yes; any other answer keeps it.
    /// </summary>
    private void Delete_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (XtraMessageBox.Show("Delete this pond?", "Confirm Delete", MessageBoxButtons.YesNo) != DialogResult.Yes)
        return;
      this.Deletelocation(this.ContextClicker);
    }

    /// <summary>
    /// POND_SETUP is one form held by Home and reused. Setopeningdata loads the clicked pond into
    /// it before each modal show.
    /// </summary>
    private void Edit_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.POND_SETUP.Setopeningdata(this.ContextClicker, false);
      this.POND_SETUP.ShowDialog();
    }

    /// <summary>
    /// Holding Ctrl opens a new RTV window without blocking. A plain click starts the trace on the
    /// shared DiagnosticsForm and shows it modally.
    /// </summary>
    private void Diagnostics_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if ((ModifierKeys & Keys.Control) == Keys.Control)
      {
        Quaroza.Program_Forms.RTV rtv = new Quaroza.Program_Forms.RTV(this);
        rtv.Show();
      }
      else
      {
        this.DiagnosticsForm.StartTrace();
        this.DiagnosticsForm.ShowDialog();
      }
    }

    /// <summary>
    /// A new HarvestBuoy form is loaded with the clicked pond's data and shown modally each time.
    /// </summary>
    private void LoadHarvestBuoy(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      HarvestBuoy harvestBuoy = new HarvestBuoy(this);
      harvestBuoy.LoadData(this.ContextClicker);
      harvestBuoy.ShowDialog();
    }

    /// <summary>
    /// Unlike the handlers above, this settings form opens without taking the radio flag.
    /// </summary>
    private void LoadPondHome(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      this.Pond_home.LoadSettingsForm(this.ContextClicker);
    }

    /// <summary>
    /// Does nothing, without beeping, while the radio flag is held. It does not take the flag
    /// itself before asking Pond_home to load the extension view with 8.
    /// </summary>
    private void LoadQuaroza8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (this.RadioWaitLock)
        return;
      this.Pond_home.LoadQuarozaExt(this.ContextClicker, (byte) 8);
    }

    /// <summary>
    /// For a harvest-buoy pond the view opens with 2 even while the radio flag is held. Any other
    /// pond gets the same silent flag check as the 8 variant.
    /// </summary>
    private void LoadQuaroza2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (this.PondConfig.Pond[this.ContextClicker].HarvestBuoy)
      {
        this.Pond_home.LoadQuarozaExt(this.ContextClicker, (byte) 2);
      }
      else
      {
        if (this.RadioWaitLock)
          return;
        this.Pond_home.LoadQuarozaExt(this.ContextClicker, (byte) 2);
      }
    }

    /// <summary>
    /// Launches the driver installer from the Drivers folder beside the executable. The "runas"
    /// verb asks Windows for elevation and only works with UseShellExecute true. Any failure,
    /// including a missing file or a declined elevation prompt, is shown as the full exception
    /// text.
    /// </summary>
    private void FTDIdriver_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        Process process = new Process();
        process.EnableRaisingEvents = false;
        string directoryName = Path.GetDirectoryName(Application.ExecutablePath);
        process.StartInfo.Verb = "runas";
        process.StartInfo.FileName = directoryName + "\\Drivers\\CDM21228_Setup.exe";
        process.StartInfo.UseShellExecute = true;
        process.Start();
      }
      catch (Exception ex)
      {
        int num = (int) XtraMessageBox.Show(ex.ToString());
      }
    }

    private void OtherAlarmSetup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      AlarmPoints alarmPoints = new AlarmPoints(this);
      alarmPoints.LoadValues();
      alarmPoints.ShowDialog();
      alarmPoints.Dispose();
    }

    /// <summary>
    /// Runs as the help drop-down opens. Holding Ctrl reveals the service items and refreshes the
    /// two logging checks from AwConfig.View; a plain open hides the items again. Because the
    /// checks are refreshed only on the Ctrl path, they are read from config each time they become
    /// visible.
    /// </summary>
    private void HelpAboutDropDown(object sender, EventArgs e)
    {
      if ((ModifierKeys & Keys.Control) == Keys.Control)
      {
        this.barButtonDiagnostics.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.FTDIdriverbutton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.help_register.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barStaticID.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.SentinelButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barButtonAlertTest.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barLogMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barButtonConfigs.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        lock (AwConfig.View.ThreadLock)
        {
          this.barCheckLogProgram.Checked = AwConfig.View.LogProgram;
          this.barCheckLogRadio.Checked = AwConfig.View.LogRadioTraffic;
        }
        this.barButtonUpgradeManager.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barButton2630Upgrade.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barButtonGlobalLimits.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barButtonVersions.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barButtonMCSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
      }
      else
      {
        this.barButtonDiagnostics.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.FTDIdriverbutton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.SentinelButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barStaticID.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barButtonAlertTest.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barLogMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barButtonUpgradeManager.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barButton2630Upgrade.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barButtonGlobalLimits.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barButtonConfigs.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barButtonVersions.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barButtonMCSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      }
    }

    /// <summary>
    /// Makes sure the parent directory of LogPaths exists before asking Explorer to open LogPaths.
    /// </summary>
    private void barViewLogFolderClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!Directory.Exists(Path.GetDirectoryName(LogPaths)))
        Directory.CreateDirectory(Path.GetDirectoryName(LogPaths));
      try { Process.Start("explorer.exe", LogPaths); }
      catch (System.ComponentModel.Win32Exception) { XtraMessageBox.Show("Log folder: " + LogPaths); } // no explorer (Mono)
    }

    /// <summary>
    /// The two logging toggles copy their check state into AwConfig.View under its lock and save
    /// once the lock is released. They save on every click, whether or not the value changed.
    /// </summary>
    private void barCheckLogRadio_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      lock (AwConfig.View.ThreadLock)
        AwConfig.View.LogRadioTraffic = this.barCheckLogRadio.Checked;
      this.Saveconfiguration();
    }

    private void barCheckLogProgram_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      lock (AwConfig.View.ThreadLock)
        AwConfig.View.LogProgram = this.barCheckLogProgram.Checked;
      this.Saveconfiguration();
    }

    /// <summary>
    /// Refreshes the messaging menu from config each time it opens. barButtonSchText is enabled
    /// only when email is enabled, and the alarm popup items mirror AwConfig.Alarm. A PopUpLocation
    /// other than LowerLeft or LowerRight leaves both location checks as they were.
    /// </summary>
    private void MessagingDropDown(object sender, EventArgs e)
    {
      lock (AwConfig.Email.ThreadLock)
      {
        if (AwConfig.Email.Enabled)
          this.barButtonSchText.Enabled = true;
        else
          this.barButtonSchText.Enabled = false;
      }
      lock (AwConfig.Alarm.ThreadLock)
      {
        this.barCheckPopUpBeep.Checked = AwConfig.Alarm.PopUpBeep;
        this.barEditPopUpLength.EditValue = (object) AwConfig.Alarm.PopUpTime;
        this.barCheckSoundWarning.Checked = AwConfig.Alarm.SoundWarning;
        switch (AwConfig.Alarm.PopUpLocation)
        {
          case AwConfig.Alarm.PopLocation.LowerLeft:
            this.barCheckLocationLeft.Checked = true;
            this.barCheckLocationRight.Checked = false;
            break;

          case AwConfig.Alarm.PopLocation.LowerRight:
            this.barCheckLocationLeft.Checked = false;
            this.barCheckLocationRight.Checked = true;
            break;
        }
      }
    }

    /// <summary>
    /// Saves only when the check differs from the stored value. If setting Checked from
    /// MessagingDropDown raises this event, the values already match and nothing is written.
    /// </summary>
    private void barCheckSoundWarning_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      bool flag = false;
      lock (AwConfig.Alarm.ThreadLock)
      {
        if (this.barCheckSoundWarning.Checked != AwConfig.Alarm.SoundWarning)
        {
          AwConfig.Alarm.SoundWarning = this.barCheckSoundWarning.Checked;
          flag = true;
        }
      }
      if (!flag)
        return;
      this.Saveconfiguration();
    }

    /// <summary>
    /// Follows the same compare-then-save pattern as the sound warning: the save happens outside
    /// the alarm lock and only on a real change.
    /// </summary>
    private void barCheckPopUpBeep_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      bool flag = false;
      lock (AwConfig.Alarm.ThreadLock)
      {
        if (this.barCheckPopUpBeep.Checked != AwConfig.Alarm.PopUpBeep)
        {
          AwConfig.Alarm.PopUpBeep = this.barCheckPopUpBeep.Checked;
          flag = true;
        }
      }
      if (!flag)
        return;
      this.Saveconfiguration();
    }

    /// <summary>
    /// Left takes precedence when it is checked and config is not already LowerLeft. For example,
    /// with both checks set and config already LowerLeft, the first test fails and the second
    /// switches config to LowerRight. With neither checked, nothing changes.
    /// </summary>
    private void barCheckPopUpLocation_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      bool flag = false;
      lock (AwConfig.Alarm.ThreadLock)
      {
        if (this.barCheckLocationLeft.Checked && AwConfig.Alarm.PopUpLocation != AwConfig.Alarm.PopLocation.LowerLeft)
        {
          AwConfig.Alarm.PopUpLocation = AwConfig.Alarm.PopLocation.LowerLeft;
          flag = true;
        }
        else if (this.barCheckLocationRight.Checked && AwConfig.Alarm.PopUpLocation != AwConfig.Alarm.PopLocation.LowerRight)
        {
          AwConfig.Alarm.PopUpLocation = AwConfig.Alarm.PopLocation.LowerRight;
          flag = true;
        }
      }
      if (!flag)
        return;
      this.Saveconfiguration();
    }

    /// <summary>
    /// Convert.ToInt32 returns 0 for a null EditValue, so an empty editor stores a popup time of 0.
    /// A string that is not a whole number throws FormatException.
    /// </summary>
    private void barCheckPopUpTime_Changed(object sender, EventArgs e)
    {
      bool flag = false;
      lock (AwConfig.Alarm.ThreadLock)
      {
        if (Convert.ToInt32(this.barEditPopUpLength.EditValue) != AwConfig.Alarm.PopUpTime)
        {
          AwConfig.Alarm.PopUpTime = Convert.ToInt32(this.barEditPopUpLength.EditValue);
          flag = true;
        }
      }
      if (!flag)
        return;
      this.Saveconfiguration();
    }

    /// <summary>
    /// Snooze dialogs are filled by SetValues before the modal show and disposed after they close.
    /// </summary>
    private void IvrSnoozeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      IVRsnooze ivRsnooze = new IVRsnooze(this);
      ivRsnooze.SetValues();
      ivRsnooze.ShowDialog();
      ivRsnooze.Dispose();
    }

    private void EmailSnoozeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      EmailSnooze emailSnooze = new EmailSnooze(this);
      emailSnooze.SetValues();
      emailSnooze.ShowDialog();
      emailSnooze.Dispose();
    }

    /// <summary>
    /// The configuration is saved after the Sentinel dialog closes, whatever its result.
    /// </summary>
    private void Sentinel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Sentinel sentinel = new Sentinel();
      sentinel.ShowDialog();
      this.Saveconfiguration();
    }

    /// <summary>
    /// Only one MessageTest window is kept: an earlier one is disposed before a new non-modal one
    /// replaces it in MessageTesting.
    /// </summary>
    private void AlertSystem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (this.MessageTesting != null)
        this.MessageTesting.Dispose();
      this.MessageTesting = new MessageTest(this);
      this.MessageTesting.Show();
    }

    /// <summary>
    /// The upgrade managers and the global limits dialog are created fresh and shown modally, and
    /// their results are not used.
    /// </summary>
    private void barButtonUpgradeManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      UpgradeManager upgradeManager = new UpgradeManager(this);
      upgradeManager.ShowDialog();
    }

    private void barButton2630Upgrade_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      UpgradeManage2630 upgradeManage2630 = new UpgradeManage2630(this);
      upgradeManage2630.ShowDialog();
    }

    private void barButtonGlobalLimits_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      int num = (int) new GlobalLimitsResets(this).ShowDialog();
    }

    /// <summary>
    /// CMALSetView is loaded before it is shown and disposed after the modal dialog closes; the
    /// result is discarded.
    /// </summary>
    private void barButtonMC_Setup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      CMALSetView cmalSetView = new CMALSetView(this);
      cmalSetView.LoadForm();
      int num = (int) cmalSetView.ShowDialog();
      cmalSetView.Dispose();
    }

    /// <summary>
    /// Runs before the pond popup opens. Ctrl reveals the limit, calibration and buoy-disable
    /// items; a plain open hides them along with SmartAeration.
    /// </summary>
    private void popupMenuQuaroza_BeforePopup(object sender, CancelEventArgs e)
    {
      if ((ModifierKeys & Keys.Control) == Keys.Control)
      {
        this.LimitsResets.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.TempCalibration.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barCheckBuoy1Disable.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        this.barCheckBuoy2Disable.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
      }
      else
      {
        this.LimitsResets.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.TempCalibration.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.SmartAeration.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barCheckBuoy1Disable.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.barCheckBuoy2Disable.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      }
    }

    /// <summary>
    /// Turns the pond's service mode on or off to match the check, and returns at once while
    /// StopChecks is set. Under the pond's Datalock, the check is compared with the Maintenance
    /// flag in My_info; when they agree, nothing is sent. The pond name is read inside the lock, so
    /// the confirmation box shown afterwards does not hold it.
    /// </summary>
    private void barCheckServiceMode_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (this.StopChecks)
        return;
      string pondName = "";
      lock (this.Datalock[this.ContextClicker])
      {
        if (this.barCheckServiceMode.Checked && this.My_info.Pond[this.ContextClicker].Maintenance || !this.barCheckServiceMode.Checked && !this.My_info.Pond[this.ContextClicker].Maintenance)
          return;
        pondName = this.PondConfig.Pond[this.ContextClicker].Name;
      }
      // Unchecked means stop. After a Yes, a setMode with code 77 and value 0 is written to the
      // pond, and either a success message or WriteInfo.Info is shown. Answering No sends nothing.
      if (!this.barCheckServiceMode.Checked)
      {
        if (XtraMessageBox.Show("Stop service mode?", pondName, MessageBoxButtons.YesNo) == DialogResult.No)
          return;
        Wireless.setMode mode = new Wireless.setMode((byte) 77, (byte) 0);
        Wireless.WriteInfo writeInfo = this.CommsProcess.Write26x0<Wireless.setMode>(this.ContextClicker, mode);
        if (writeInfo.Result)
          XtraMessageBox.Show("Service mode stopped.");
        else
          XtraMessageBox.Show(writeInfo.Info);
      }
      else
      {
        if (!this.barCheckServiceMode.Checked || XtraMessageBox.Show("Start service mode?", pondName, MessageBoxButtons.YesNo) == DialogResult.No)
          return;
        // Starting mirrors stopping, with value 1 instead of 0.
        Wireless.setMode mode = new Wireless.setMode((byte) 77, (byte) 1);
        Wireless.WriteInfo writeInfo = this.CommsProcess.Write26x0<Wireless.setMode>(this.ContextClicker, mode);
        if (writeInfo.Result)
          XtraMessageBox.Show("Service mode started.");
        else
          XtraMessageBox.Show(writeInfo.Info);
      }
    }

    /// <summary>
    /// Turns seine mode on or off for the pond, following the same shape as service mode with two
    /// additions. Entering is refused while the pond is in service mode, and a status read follows
    /// each successful write.
    /// </summary>
    private void barCheckSeineMode_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (this.StopChecks)
        return;
      string pondName = "";
      byte num1 = 0;
      // The first byte passed to the status reads is the DO_BOOST value when UseDoBoost is set,
      // and 0 otherwise. It is read under the radio lock before the pond lock is taken.
      lock (AwConfig.Radio.ThreadLock)
      {
        if (AwConfig.Radio.UseDoBoost)
          num1 = (byte) AwConfig.Radio.DO_BOOST;
        else
          num1 = (byte) 0;
      }
      lock (this.Datalock[this.ContextClicker])
      {
        // An attempt to enter seine mode while Maintenance is set is refused, and the check is
        // cleared back.
        if (this.barCheckSeineMode.Checked && this.My_info.Pond[this.ContextClicker].Maintenance)
        {
          int num2 = (int) XtraMessageBox.Show("Service mode must be disabled first!");
          this.barCheckSeineMode.Checked = false;
          return;
        }
        if (this.barCheckSeineMode.Checked && this.My_info.Pond[this.ContextClicker].Seine_Mode || !this.barCheckSeineMode.Checked && !this.My_info.Pond[this.ContextClicker].Seine_Mode)
          return;
        pondName = this.PondConfig.Pond[this.ContextClicker].Name;
      }
      if (!this.barCheckSeineMode.Checked)
      {
        if (XtraMessageBox.Show("Exit seine mode?\r\nHave you confirmed that no personnel are near machinery?", pondName, MessageBoxButtons.YesNo) == DialogResult.No)
          return;
        Wireless.setMode mode = new Wireless.setMode((byte) 83, (byte) 0);
        Wireless.WriteInfo writeInfo = this.CommsProcess.Write26x0<Wireless.setMode>(this.ContextClicker, mode);
        // The status type to read is chosen by firmware. For example, a pond with Is2630 false and
        // FirmWare equal to MAX_2620_FIRMWARE fails the exclusive upper bound and reads ExtStatus,
        // while one at MIN_2620_SYNC_SUPPORT reads ExtStatusV1. A 2630 below the Gen2 minimum
        // falls through to the same FirmWare tests.
        if (writeInfo.Result)
        {
          if (this.PondConfig.Pond[this.ContextClicker].Is2630 && (long) this.My_info.Pond[this.ContextClicker].firmware2630 >= (long) ZALNENO.FIRMWARE.MIN_2630_GEN2_API)
            this.CommsProcess.Read26x0<ZALNENO.Gen2Status>(this.ContextClicker, num1, (byte) 0);
          else if (this.My_info.Pond[this.ContextClicker].FirmWare >= ZALNENO.FIRMWARE.MIN_2620_SYNC_SUPPORT && this.My_info.Pond[this.ContextClicker].FirmWare < ZALNENO.FIRMWARE.MAX_2620_FIRMWARE)
            this.CommsProcess.Read26x0<ZALNENO.ExtStatusV1>(this.ContextClicker, num1, (byte) 0);
          else
            this.CommsProcess.Read26x0<ZALNENO.ExtStatus>(this.ContextClicker, num1, (byte) 0);
          XtraMessageBox.Show("Seine mode exited.");
        }
        else
          XtraMessageBox.Show(writeInfo.Info);
      }
      else
      {
        if (!this.barCheckSeineMode.Checked || XtraMessageBox.Show("Enter Seine mode?", pondName, MessageBoxButtons.YesNo) == DialogResult.No)
          return;
        Wireless.setMode mode = new Wireless.setMode((byte) 83, (byte) 1);
        Wireless.WriteInfo writeInfo = this.CommsProcess.Write26x0<Wireless.setMode>(this.ContextClicker, mode);
        if (writeInfo.Result)
        {
          // As on exit: a 2630 at or above MIN_2630_GEN2_API reads Gen2Status, 2620 firmware in
          // [MIN_2620_SYNC_SUPPORT, MAX_2620_FIRMWARE) reads ExtStatusV1, anything else ExtStatus.
          if (this.PondConfig.Pond[this.ContextClicker].Is2630 && (long) this.My_info.Pond[this.ContextClicker].firmware2630 >= (long) ZALNENO.FIRMWARE.MIN_2630_GEN2_API)
            this.CommsProcess.Read26x0<ZALNENO.Gen2Status>(this.ContextClicker, num1, (byte) 0);
          else if (this.My_info.Pond[this.ContextClicker].FirmWare >= ZALNENO.FIRMWARE.MIN_2620_SYNC_SUPPORT && this.My_info.Pond[this.ContextClicker].FirmWare < ZALNENO.FIRMWARE.MAX_2620_FIRMWARE)
            this.CommsProcess.Read26x0<ZALNENO.ExtStatusV1>(this.ContextClicker, num1, (byte) 0);
          else
            this.CommsProcess.Read26x0<ZALNENO.ExtStatus>(this.ContextClicker, num1, (byte) 0);
          XtraMessageBox.Show("Seine mode entered.");
        }
        else
          XtraMessageBox.Show(writeInfo.Info);
      }
    }

    /// <summary>
    /// Disables or re-enables the pond's first buoy using the same compare, confirm and write steps
    /// as service mode, but compares against Buoy1IsOff. Checked means disabled: code 66 with value
    /// 1 disables the buoy and value 0 enables it. The Buoy1 text from PondConfig names the buoy in
    /// the prompts and results.
    /// </summary>
    private void barCheckBuoy1Disable_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (this.StopChecks)
        return;
      string pondName = "";
      lock (this.Datalock[this.ContextClicker])
      {
        if (this.barCheckBuoy1Disable.Checked && this.My_info.Pond[this.ContextClicker].Buoy1IsOff || !this.barCheckBuoy1Disable.Checked && !this.My_info.Pond[this.ContextClicker].Buoy1IsOff)
          return;
        pondName = this.PondConfig.Pond[this.ContextClicker].Name;
      }
      if (this.barCheckBuoy1Disable.Checked)
      {
        if (XtraMessageBox.Show("Disable " + this.PondConfig.Pond[this.ContextClicker].Buoy1 + "?", pondName, MessageBoxButtons.YesNo) == DialogResult.No)
          return;
        Wireless.setMode mode = new Wireless.setMode((byte) 66, (byte) 1);
        Wireless.WriteInfo writeInfo = this.CommsProcess.Write26x0<Wireless.setMode>(this.ContextClicker, mode);
        if (writeInfo.Result)
          XtraMessageBox.Show(this.PondConfig.Pond[this.ContextClicker].Buoy1 + " has been disabled!");
        else
          XtraMessageBox.Show(writeInfo.Info + "\r\nDouble check that the daily timer\r\nis set from at least 20:00 to 8:00.");
      }
      else
      {
        if (this.barCheckBuoy1Disable.Checked || XtraMessageBox.Show("Enable " + this.PondConfig.Pond[this.ContextClicker].Buoy1 + "?", pondName, MessageBoxButtons.YesNo) == DialogResult.No)
          return;
        Wireless.setMode mode = new Wireless.setMode((byte) 66, (byte) 0);
        Wireless.WriteInfo writeInfo = this.CommsProcess.Write26x0<Wireless.setMode>(this.ContextClicker, mode);
        if (writeInfo.Result)
          XtraMessageBox.Show(this.PondConfig.Pond[this.ContextClicker].Buoy1 + " has been enabled.");
        else
          XtraMessageBox.Show(writeInfo.Info);
      }
    }

  }
}
