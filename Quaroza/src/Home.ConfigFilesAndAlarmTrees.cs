/*
 * Runs the home form's per-pond menu actions, configuration file transfers, pond tooltip text and
 * the alarm and alert trees. Most actions act on the pond whose index is in ContextClicker. Each
 * read or write of a pond's PondConfig or My_info entry is wrapped in that pond's Datalock entry,
 * and file copies and imports hold ConfigurationLock. The two tree builders raise isloading so
 * that the check handlers ignore the Checked changes they make, while those handlers write user
 * acknowledgements back into AL_OK. Openpond uses PondClicked and LastClick to refuse repeat opens
 * while the pond form is loading or open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using Quaroza.Radio_Communication;

namespace Quaroza
{
    public partial class Home : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sends a buoy 2 enable or disable command only when the checkbox and the reported
        /// Buoy2IsOff state disagree, after the user confirms. The device is written through
        /// CommsProcess.Write26x0, and the returned WriteInfo decides which message is shown.
        /// </summary>
        private void barCheckBuoy2Disable_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
           
            // When StopChecks is true, the handler compares nothing and sends nothing.
            if (StopChecks) return;
            string pondname = "";
            // Only the comparison and the pond name are read under the lock, so the confirmation
            // dialog and the radio write run without holding it.
            lock (Datalock[ContextClicker])
            {
                // These two checks stop the handler when nothing would change. For example,
                // checked with Buoy2IsOff already true returns before any prompt.
                if (barCheckBuoy2Disable.Checked && My_info.Pond[ContextClicker].Buoy2IsOff) return;
                if (!barCheckBuoy2Disable.Checked && !My_info.Pond[ContextClicker].Buoy2IsOff) return;
                pondname = PondConfig.Pond[ContextClicker].Name;
            }
            if (barCheckBuoy2Disable.Checked)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Disable " + PondConfig.Pond[ContextClicker].Buoy2 + "?", pondname, MessageBoxButtons.YesNo) == DialogResult.No) return;
                // Both branches pass the same first argument. Only the second differs: 1 here for
                // disable and 0 in the enable branch.
                Wireless.setMode SetOperation = new Wireless.setMode(98, 1);
                // Result is true on success. On failure, Info holds the text shown to the user,
                // and the disable branch adds the daily timer hint to it.
                Wireless.WriteInfo writebit = CommsProcess.Write26x0(ContextClicker, SetOperation);
                if (writebit.Result) DevExpress.XtraEditors.XtraMessageBox.Show(PondConfig.Pond[ContextClicker].Buoy2 + " has been disabled!");
                else DevExpress.XtraEditors.XtraMessageBox.Show(writebit.Info + "\r\nDouble check that the daily timer\r\nis set from at least 20:00 to 8:00.");
            }
            else if (!barCheckBuoy2Disable.Checked)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Enable " + PondConfig.Pond[ContextClicker].Buoy2 + "?", pondname, MessageBoxButtons.YesNo) == DialogResult.No) return;
                Wireless.setMode SetOperation = new Wireless.setMode(98, 0);
                Wireless.WriteInfo writebit = CommsProcess.Write26x0(ContextClicker, SetOperation);
                if (writebit.Result) DevExpress.XtraEditors.XtraMessageBox.Show(PondConfig.Pond[ContextClicker].Buoy2 + " has been enabled.");
                else DevExpress.XtraEditors.XtraMessageBox.Show(writebit.Info);
            }
        }

        /// <summary>
        /// The dialog is shown only if GetInformation for the context pond returns true, and it is
        /// disposed in either case.
        /// </summary>
        private void LimitsResets_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Quaroza.LimitsResets AdjForm = new Quaroza.LimitsResets(this);
            if (AdjForm.GetInformation(ContextClicker))
                AdjForm.ShowDialog();
            AdjForm.Dispose();
        }

        /// <summary>
        /// Follows the same GetInformation, ShowDialog and Dispose pattern as LimitsResets.
        /// </summary>
        private void TempAdjust_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Quaroza.TempChange AdjForm = new TempChange(this);
            if (AdjForm.GetInformation(ContextClicker))
                AdjForm.ShowDialog();
            AdjForm.Dispose();
        }

        /// <summary>
        /// Returns the size of the local standard-time UTC offset in whole hours. One hour is taken
        /// off while daylight saving is active, and the sign is dropped. For example, a -5 h offset
        /// during daylight saving gives -6, so 6 is returned. A +5.5 h zone gives 5.5, and the int
        /// cast truncates it to 5.
        /// </summary>
        int UTC_OFFSET()
        {
            int returnme;
            DateTime now = DateTime.Now;
            TimeSpan offset = TimeZone.CurrentTimeZone.GetUtcOffset(now);
            Double sign_test = offset.TotalHours;
            if (now.IsDaylightSavingTime()) sign_test = sign_test - 1;
            returnme = (int)Math.Abs(sign_test);
            return returnme;
        }
        
        /// <summary>
        /// Sends the current UTC time to every pond that is enabled, in service and not a harvest
        /// buoy, one pond after another on the UI thread. A line of "name----&lt;tab&gt;True/False"
        /// is collected for each pond the write was attempted on.
        /// </summary>
        private void ClockSyncButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            bool isharvest = false;
            Wireless.WriteInfo writebit;
            ZALNENO.GmtTimeSet timeset = new ZALNENO.GmtTimeSet();
            int r = 0;
            string results = "";
            string pondname = "";
            bool Isenabled = false;

            for (r = 0; r < 50; r++)
            {
                // Only the flags and the name are copied out under the lock, so the radio write
                // below runs unlocked.
                lock (Datalock[r])
                {
                    isharvest = PondConfig.Pond[r].HarvestBuoy;
                    pondname = PondConfig.Pond[r].Name;
                    if (PondConfig.Pond[r].Enabled && PondConfig.Pond[r].InService) Isenabled = true;
                    else Isenabled = false;
                    // Pads the name to a column of at least 16 characters. "Pond 3" becomes "Pond
                    // 3 " plus 9 dashes. Names of 16 or more characters only gain the trailing
                    // space.
                    pondname = pondname + " ";
                    while (pondname.Length < 16) pondname = pondname + "-";
                }
                if ((!isharvest) && Isenabled)
                {
                    // The time is taken again for each pond, so a later pond in the loop gets the
                    // time at its own write rather than the loop's start time.
                    timeset.SetUtcTime(DateTime.UtcNow, UTC_OFFSET(), DateTime.Now.IsDaylightSavingTime());

                    writebit = CommsProcess.Write26x0(r, timeset);
                    results = results + pondname + "\t" + writebit.Result.ToString() + "\r\n";
                }
            }
            this.Cursor = Cursors.Default;
            // If no pond qualified, the message box body is empty.
            DevExpress.XtraEditors.XtraMessageBox.Show(results, "Time sync results");
        }
        
        /// <summary>
        /// Chooses between two log viewers by firmware. A 2630 unit at or above
        /// MIN_2630_LOG_LINE_SUPPORT, or a non-2630 unit with FirmWare at or above
        /// MIN_2620_SYSLOG_SUPPORT and below MAX_2620_FIRMWARE, gets SystemLogLines. All others get
        /// SystemLog, which shows only if GetInformation succeeds.
        /// </summary>
        private void SystemLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool above4020 = false;
            lock (Datalock[ContextClicker])
            {
                if (PondConfig.Pond[ContextClicker].Is2630 && My_info.Pond[ContextClicker].firmware2630 >= ZALNENO.FIRMWARE.MIN_2630_LOG_LINE_SUPPORT)
                    above4020 = true;
                if (!PondConfig.Pond[ContextClicker].Is2630 && My_info.Pond[ContextClicker].FirmWare >= ZALNENO.FIRMWARE.MIN_2620_SYSLOG_SUPPORT && My_info.Pond[ContextClicker].FirmWare < ZALNENO.FIRMWARE.MAX_2620_FIRMWARE)
                    above4020 = true;
            }
            if (above4020)
            {
                SystemLogLines AlarmChanges = new SystemLogLines(this, ContextClicker);
                AlarmChanges.ShowDialog();
                AlarmChanges.Dispose();
                return;
            }

            Quaroza.SystemLog AlarmChanges1020 = new Quaroza.SystemLog(this);
            if (AlarmChanges1020.GetInformation(ContextClicker))
                AlarmChanges1020.ShowDialog();
            AlarmChanges1020.Dispose();
        }

        /// <summary>
        /// Exports the pond configuration by copying the file at Home.PondFilePath to the chosen
        /// path. The copy runs under ConfigurationLock, so it does not overlap other configuration
        /// file work that takes the same lock.
        /// </summary>
        private void ExportConfig_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            saveFileDialog1.FileName = "QuarozaConfiguration";
            saveFileDialog1.Filter = "Configuration (*.ini)|*.ini";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            lock (ConfigurationLock)
            {
                try
                {
                    // File.Delete does nothing when the target is absent. Removing an existing
                    // target lets File.Copy, which would refuse to overwrite, succeed.
                    System.IO.File.Delete(saveFileDialog1.FileName);
                    System.IO.File.Copy(Home.PondFilePath, saveFileDialog1.FileName);
                }
                catch
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Unable to create file");
                    return;
                }
            }
        }
        
        /// <summary>
        /// Replaces all 50 pond configurations from an exported file. The file holds 50 slots of
        /// 1024 bytes followed by an 8-byte CRC, 51208 bytes in all. The first SizeOfSingle bytes
        /// of each slot are that pond's record, so pond 3 starts at byte 3072. Each pond's status
        /// is cleared and its maintenance and poll times are reset to now.
        /// </summary>
        private void ImportConfig_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            openFileDialog1.FileName = "QuarozaConfiguration";
            openFileDialog1.Filter = "Configuration (*.ini)|*.ini";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            lock (ConfigurationLock)
            {
                int size_pond = ZALNENO.PondConfig.SizeOfSingle();
                int size_mystatus = 1024;
                try
                {
                    CRC checkme = new CRC(0xffff);
                    byte[] buffer = System.IO.File.ReadAllBytes(openFileDialog1.FileName);
                    // The CRC covers bytes 0 to 51199 and is compared with the UInt64 stored at
                    // offset 51200. A file too short to hold that value makes BitConverter throw,
                    // which ends in the catch below.
                    UInt64 test1 = checkme.crctable(buffer, 0, 50 * size_mystatus);
                    UInt64 test2 = BitConverter.ToUInt64(buffer, 50 * size_mystatus);
                    if (test1 != test2) throw new Exception("File crc incorrect");

                    byte[] pond = new byte[size_pond];
                    // A correct CRC is not enough: trailing bytes beyond 51208 are also rejected.
                    if (buffer.Length != ((50 * size_mystatus) + 8)) throw new Exception("File length incorrect");

                    for (int i = 0; i < 50; i++)
                    {
                        Buffer.BlockCopy(buffer, i * size_mystatus, pond, 0, size_pond);
                        lock (Datalock[i])
                        {
                            PondConfig.Pond[i].CopyIn = pond;
                            // Resetting both timestamps and calling ClearAll makes the pond start
                            // from a fresh status under its new configuration.
                            My_info.Pond[i].Maint_Time = DateTime.Now;
                            My_info.Pond[i].LastPoll = DateTime.Now;
                            My_info.Pond[i].ClearAll();
                        }
                    }
                }
                catch (Exception l)
                {
                    // The shown text includes the full exception, stack trace and all. No pond is
                    // redrawn or saved on this path.
                    DevExpress.XtraEditors.XtraMessageBox.Show("Unable to import file - " + l.ToString());
                    return;
                }
                DevExpress.XtraEditors.XtraMessageBox.Show("Import successfull");
                // The pond view is redrawn first, then Saveponds persists the imported
                // configuration.
                UpdatePondView();
                Saveponds();
            }
        }
        
        /// <summary>
        /// Appends ponds from an exported file after the ponds already in use. With t =
        /// Totalpondforms(), imported record 0 goes to slot t, record 1 to slot t+1, and so on up
        /// to slot 49. Copying stops at the first imported record that is not Enabled. For example,
        /// with t = 10 and record 5 disabled, only slots 10 to 14 change. Unlike the full import,
        /// status is not cleared.
        /// </summary>
        private void ImportPartial_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            openFileDialog1.FileName = "QuarozaConfiguration";
            openFileDialog1.Filter = "Configuration (*.ini)|*.ini";

            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            int sz_ms = 1024;
            int t = Totalpondforms();
            int size_pond = ZALNENO.PondConfig.SizeOfSingle();
            lock (ConfigurationLock)
            {
                try
                {
                    CRC checkme = new CRC(0xffff);
                    byte[] buffer = System.IO.File.ReadAllBytes(openFileDialog1.FileName);
                    // The CRC and length rules are the same as in ImportConfig_ItemClick.
                    UInt64 test1 = checkme.crctable(buffer, 0, 50 * sz_ms);
                    UInt64 test2 = BitConverter.ToUInt64(buffer, 50 * sz_ms);
                    if (test1 != test2) throw new Exception("File crc incorrect");


                    int x = 0;
                    byte[] pond = new byte[size_pond];
                    if (buffer.Length != ((50 * sz_ms) + 8)) throw new Exception("File length incorrect");
                    // All 50 records are first parsed into a separate PondConfig, so their Enabled
                    // flags can be read before any live slot is touched.
                    ZALNENO.PondConfig imported = new ZALNENO.PondConfig(50);

                    for (x = 0; x < 50; x++)
                    {
                        // The literal 1024 is the same slot size as sz_ms.
                        Buffer.BlockCopy(buffer, x * 1024, pond, 0, size_pond);
                        lock (Datalock[x]) imported.Pond[x].CopyIn = pond;
                    }
                    for (int i = t; i < 50; i++)
                    {
                        lock (Datalock[i])
                        {
                            int x1 = i - t;
                            // Because this is a break and not a continue, enabled records after
                            // the first disabled one are never copied.
                            if (imported.Pond[x1].Enabled == false) break;
                            PondConfig.Pond[i].CopyIn = imported.Pond[x1].CopyOut;
                            My_info.Pond[i].Maint_Time = DateTime.Now;
                            My_info.Pond[i].LastPoll = DateTime.Now;
                        }
                    }
                    // The redraw and save run inside the try, so an exception from either is also
                    // reported as an invalid pond configuration file.
                    UpdatePondView();
                    Saveponds();
                }
                catch (Exception l)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Invalid pond configuration file. - " + l.ToString());
                    return;
                }
            }
            DevExpress.XtraEditors.XtraMessageBox.Show("Import successfull");
        }

        /// <summary>
        /// Exports the system configuration database by copying the file at NewConfigFilePath to
        /// the chosen path, deleting any existing target first, as ExportConfig_ItemClick does.
        /// </summary>
        private void SaveSystemConfig_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            saveFileDialog1.FileName = "QuarozaSystemConfig";
            saveFileDialog1.Filter = "Configuration (*.db)|*.db";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            lock (ConfigurationLock)
            {
                try
                {
                    System.IO.File.Delete(saveFileDialog1.FileName);
                    System.IO.File.Copy(Home.NewConfigFilePath, saveFileDialog1.FileName);
                }
                catch
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Unable to create file");
                    return;
                }
            }
        }

        /// <summary>
        /// Loads a system configuration by file type. An .ini file is treated as the older format:
        /// after confirmation it is validated, read into MyOldConfig, imported into dbConfig, saved
        /// and applied. Any other file replaces the database at NewConfigFilePath and is reloaded.
        /// If that load fails, the backup is restored and loaded.
        /// </summary>
        private void LoadSystemConfig_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            openFileDialog1.FileName = "QuarozaSystemConfig";
            openFileDialog1.Filter = "Configuration (*.ini, *.db)|*.ini;*.db";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            // The comparison is an exact string match against ".ini".
            if (System.IO.Path.GetExtension(openFileDialog1.FileName) == ".ini")
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Import 1.4 style configuration?", "", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                lock (ConfigurationLock)
                {
                    try
                    {
                        // Nothing is read or imported unless ImportedConfigIsGood accepts the
                        // file, which leaves the current configuration unchanged.
                        if (ImportedConfigIsGood(openFileDialog1.FileName))
                        {
                            ReadOldConfig(openFileDialog1.FileName);
                            dbConfig.Import(MyOldConfig);
                            dbConfig.Save();
                            LoadConfigValues();
                        }
                        else DevExpress.XtraEditors.XtraMessageBox.Show("Invalid configuration file");

                    }
                    catch
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Unable to copy file");
                        return;
                    }
                }

                return;
            }
            lock (ConfigurationLock)
            {
                try
                {
                    // The live database file is replaced before dbConfig loads it, so a file that
                    // fails to load is handled through the backup.
                    System.IO.File.Delete(NewConfigFilePath);
                    System.IO.File.Copy(openFileDialog1.FileName, NewConfigFilePath);
                    if (!dbConfig.Load(false))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Bad file, restoring from backup.");
                        dbConfig.RestoreBackup();
                        if (!dbConfig.Load(false)) DevExpress.XtraEditors.XtraMessageBox.Show("Backup did not restore, please contact support.");
                    }
                    // LoadConfigValues runs whether or not the backup restore loaded.
                    LoadConfigValues();
                }
                catch
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Unable to import file.");
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the multi-line tooltip text for one pond, all under its lock. Ponds that are not
        /// harvest buoys get system status, 2630 sensor values, buoy state, poll rate and rollover
        /// counts. Enabled ponds then get their active alarms and alerts. A disabled harvest buoy
        /// returns an empty string.
        /// </summary>
        public string GetPondHoverInfo(int pond)
        {
            string hoverinfo = "";
            lock (Datalock[pond])
            {
                if (!PondConfig.Pond[pond].HarvestBuoy)
                {
                    // "Normal run" requires all four flags to be clear. Otherwise only the
                    // service, seine and buoy 1 flags are listed.
                    if (!My_info.Pond[pond].Maintenance && !My_info.Pond[pond].Seine_Mode && !My_info.Pond[pond].Buoy1IsOff && !My_info.Pond[pond].Buoy2IsOff)
                        hoverinfo = "System : Normal run" + "\r\n";
                    else
                    {
                        hoverinfo = "System : ";
                        if (My_info.Pond[pond].Maintenance) hoverinfo += "Service mode" + "\r\n";
                        if (My_info.Pond[pond].Seine_Mode) hoverinfo += "Seine Mode" + "\r\n";
                        if (My_info.Pond[pond].Buoy1IsOff) hoverinfo += "Buoy 1 off" + "\r\n";
                    }
                    if (PondConfig.Pond[pond].Is2630)
                    {
                        hoverinfo = hoverinfo + "Mains " + My_info.Pond[pond].mainsVoltage.ToString() + " VAC" + "\r\n";
                        hoverinfo = hoverinfo + "Pressure "+My_info.Pond[pond].baroPressureFl.ToString() + " INHG" + "\r\n";
                        if (My_info.Pond[pond].solarEna) hoverinfo = hoverinfo + "Radiance " + My_info.Pond[pond].solarRadiance.ToString()+"%" + "\r\n";
                        // smartBoost is shown in tenths. A value of 25 shows "2.5", and 5 shows
                        // "0.5" because "#0.0" keeps one integer digit.
                        if (My_info.Pond[pond].smartBoost != 0) hoverinfo = hoverinfo + "Smart Boost " + (My_info.Pond[pond].smartBoost*0.1f).ToString("#0.0") + "\r\n";
                    }
                    hoverinfo += "Buoy State : ";
                    // Only the state at index 0 is shown. A state not listed below leaves the line
                    // as "Buoy State : " with nothing after it.
                    switch (My_info.Pond[pond].get_BuoyState(0))
                    {
                        case ZALNENO.BuoyStates.PostRunCalibrate: hoverinfo += "Post run cal"; break;
                        case ZALNENO.BuoyStates.PostRunPause: hoverinfo += "Post run pause"; break;
                        case ZALNENO.BuoyStates.TestDoRelay: hoverinfo += "Test Relay"; break;
                        case ZALNENO.BuoyStates.CalDoRelay: hoverinfo += "Cal Relay"; break;
                        case ZALNENO.BuoyStates.DORockStep1: hoverinfo += "Rock step 1"; break;
                        case ZALNENO.BuoyStates.DORockStep2: hoverinfo += "Rock step 2"; break;
                        case ZALNENO.BuoyStates.DORockStep3: hoverinfo += "Rock step 3"; break;
                        case ZALNENO.BuoyStates.DORockStep4: hoverinfo += "Rock step 4"; break;
                        case ZALNENO.BuoyStates.DORockStep5: hoverinfo += "Rock step 5"; break;
                        case ZALNENO.BuoyStates.DORockStep6: hoverinfo += "Rock step 6"; break;
                        case ZALNENO.BuoyStates.DORockStep7: hoverinfo += "Rock step 7"; break;
                        case ZALNENO.BuoyStates.DORockStep8: hoverinfo += "Rock step 8"; break;
                        case ZALNENO.BuoyStates.RunCalibrate: hoverinfo += "Run cal"; break;
                        case ZALNENO.BuoyStates.RunTest: hoverinfo += "Run test"; break;
                        case ZALNENO.BuoyStates.StartCalibrate: hoverinfo += "Start cal"; break;
                        case ZALNENO.BuoyStates.StartTest: hoverinfo += "Start test"; break;
                        case ZALNENO.BuoyStates.Stopped: hoverinfo += "Stopped"; break;
                        case ZALNENO.BuoyStates.CalSampling: hoverinfo += "Cal sampling"; break;
                        case ZALNENO.BuoyStates.TestSampling: hoverinfo += "Test sampling"; break;
                        case ZALNENO.BuoyStates.CalSettle: hoverinfo += "Settle cal"; break;
                        case ZALNENO.BuoyStates.SettleTest: hoverinfo += "Settle test"; break;
                        case ZALNENO.BuoyStates.ProbeCheck: hoverinfo += "Probe check"; break;
                        case ZALNENO.BuoyStates.PCTestPumpTimeout: hoverinfo += "Test pump timeout"; break;
                        case ZALNENO.BuoyStates.PCCalPumpTimeout: hoverinfo += "Cal pump timeout"; break;
                        default: hoverinfo = hoverinfo ?? ""; break;
                    }
                    hoverinfo += "\r\nPoll: " + My_info.Pond[pond].PollPercent.ToString() + "%\r\n";
                    // Rollover counts appear only from MIN_ROLLOVER_SUPPORT firmware on, and only
                    // when above zero, with a leading minus sign.
                    if (My_info.Pond[pond].FirmWare >= ZALNENO.FIRMWARE.MIN_ROLLOVER_SUPPORT)
                    {
                        if (My_info.Pond[pond].get_RolloverMissing(0) > 0)
                            hoverinfo += "Rollover(#1): -" + My_info.Pond[pond].get_RolloverMissing(0).ToString() + "\r\n";
                        if (My_info.Pond[pond].get_RolloverMissing(1) > 0)
                            hoverinfo += "Rollover(#2): -" + My_info.Pond[pond].get_RolloverMissing(1).ToString() + "\r\n";
                    }
                }
                if (PondConfig.Pond[pond].Enabled)
                {
                    if (My_info.Pond[pond].Alarm)
                    {
                        // QuarozaBits gives the bit indexes of this item type. Each one set in
                        // AL_Values adds its time and message.
                        int[] index = My_info.BitInfo.QuarozaBits(ZALNENO.ItemType.Alarm);
                        for (int i = 0; i < index.Length; i++)
                        {
                            if (My_info.Pond[pond].AL_Values.get_Bit(index[i]))
                            {
                                hoverinfo += My_info.Pond[pond].AL_Time(index[i]).ToShortTimeString() + " ";
                                hoverinfo += AlarmsProccess.Al_Message(pond, index[i], false) + "\r\n";
                            }
                        }
                    }
                    else hoverinfo += "No Alarms" + "\r\n";
                    // Alerts use the same AL_Values bit set as alarms, with the bit indexes for
                    // ItemType.Alert.
                    if (My_info.Pond[pond].Alert)
                    {

                        int[] index1 = My_info.BitInfo.QuarozaBits(ZALNENO.ItemType.Alert);
                        for (int i = 0; i < index1.Length; i++)
                        {
                            if (My_info.Pond[pond].AL_Values.get_Bit(index1[i]))
                            {
                                hoverinfo += My_info.Pond[pond].AL_Time(index1[i]).ToShortTimeString() + " ";
                                hoverinfo += AlarmsProccess.Al_Message(pond, index1[i], false) + "\r\n";
                            }
                        }
                    }
                    else hoverinfo += "No Alerts" + "\r\n";
                }
            }
            return hoverinfo;
        }
        
        /// <summary>
        /// Unacknowledged items, whose tags carry ",new", get a semi-transparent magenta background
        /// (alpha 80).
        /// </summary>
        private void AlarmList_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Tag != null && e.Node.Tag.ToString().Contains("new")) e.Appearance.BackColor = Color.FromArgb(80, 255, 0, 255);
        }

        /// <summary>
        /// Rebuilds the alarm tree from scratch. Each enabled pond with Alarm set gets a parent
        /// node tagged "pond,99". Each set alarm bit gets a child node tagged "pond,bit", with
        /// ",new" added while its AL_OK bit is clear. A child is checked only when acknowledged,
        /// and the parent is checked only if every child is. isloading is held true throughout, so
        /// Click_Changed_Alarm ignores these Checked changes.
        /// </summary>
        public void LoadAlarmTree()
        {
            isloading = true;
            string Alarm_message = "";
            bool IsFilled = true;
            TreeListNode newChild = null;
            AlarmList.Nodes.Clear();
            for (int i = 0; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    IsFilled = true;
                    if (My_info.Pond[i].Alarm && PondConfig.Pond[i].Enabled)
                    {
                        // newChild is never assigned, so each pond's parent is created at the root
                        // level.
                        TreeListNode parentNode = AlarmList.AppendNode(null, newChild);
                        parentNode.SetValue(0, PondConfig.Pond[i].Name);
                        parentNode.Tag = i.ToString() + ",99";
                        int[] index = My_info.BitInfo.QuarozaBits(ZALNENO.ItemType.Alarm);
                        for (int x = 0; x < index.Length; x++)
                        {
                            if (My_info.Pond[i].AL_Values.get_Bit(index[x]))
                            {
                                TreeListNode newChild1 = AlarmList.AppendNode(null, parentNode);
                                // For example, a 14:05 alarm on 7 March shows as "3/07 14:05 "
                                // ahead of the message. Pond 4 with unacknowledged bit 12 gets the
                                // tag "4,12,new".
                                Alarm_message = My_info.Pond[i].AL_Time(index[x]).ToString("M/dd HH:mm") + " ";
                                newChild1.Tag = i.ToString() + "," + index[x].ToString();
                                newChild1.SetValue(0, Alarm_message + AlarmsProccess.Al_Message(i, index[x], false));
                                if (!My_info.Pond[i].AL_OK.get_Bit(index[x]))
                                {
                                    newChild1.Tag = newChild1.Tag +",new";
                                    IsFilled = false;
                                    newChild1.Checked = false;
                                    // State image 0 marks an unacknowledged node, and -1 shows no
                                    // image.
                                    newChild1.StateImageIndex = 0; //false
                                }
                                else
                                {
                                    newChild1.Checked = true;
                                    newChild1.StateImageIndex = -1; //true
                                }
                            }
                        }
                        if (IsFilled)
                        {
                            parentNode.Checked = true;
                            parentNode.StateImageIndex = -1;
                        }
                        else
                        {
                            parentNode.Checked = false;
                            parentNode.StateImageIndex = 0;
                        }
                        parentNode.Selected = false;
                    }
                }
            }
            // The view options are applied again after every rebuild, then ForceInitialize is
            // called, and isloading is cleared last.
            AlarmList.OptionsView.ShowCheckBoxes = true;
            AlarmList.OptionsView.ShowColumns = false;
            AlarmList.RowHeight = 20;
            AlarmList.OptionsView.ShowIndicator = false;
            AlarmList.OptionsView.ShowHorzLines = false;
            AlarmList.OptionsView.ShowVertLines = false;
            AlarmList.ForceInitialize();
            isloading = false;
        }

        /// <summary>
        /// Mirrors LoadAlarmTree for alerts. It uses the Alert flag, the ItemType.Alert bit indexes
        /// and the same AL_Values, AL_OK and tag scheme on AlertList.
        /// </summary>
        public void LoadAlertTree()
        {
            isloading = true;
            string Alert_message = "";
            bool IsFilled = true;
            TreeListNode newChild = null;

            AlertList.Nodes.Clear();
            for (int i = 0; i < 50; i++)
            {
                lock (Datalock[i])
                {
                    IsFilled = true;
                    if (My_info.Pond[i].Alert && PondConfig.Pond[i].Enabled)
                    {

                        TreeListNode parentNode = AlertList.AppendNode(null, newChild);
                        parentNode.SetValue(0, PondConfig.Pond[i].Name);
                        parentNode.Tag = i.ToString() + ",99";
                        int[] index = My_info.BitInfo.QuarozaBits(ZALNENO.ItemType.Alert);
                        for (int x = 0; x < index.Length; x++)
                        {
                            if (My_info.Pond[i].AL_Values.get_Bit(index[x]))
                            {
                                TreeListNode newChild1 = AlertList.AppendNode(null, parentNode);
                                Alert_message = My_info.Pond[i].AL_Time(index[x]).ToString("M/dd HH:mm") + " ";
                                newChild1.Tag = i.ToString() + "," + index[x].ToString();
                                newChild1.SetValue(0, Alert_message + AlarmsProccess.Al_Message(i, index[x], false));
                                if (!My_info.Pond[i].AL_OK.get_Bit(index[x]))
                                {
                                    IsFilled = false;
                                    newChild1.Tag = newChild1.Tag + ",new";
                                    newChild1.Checked = false;
                                    newChild1.StateImageIndex = 0; //false
                                }
                                else
                                {
                                    newChild1.Checked = true;
                                    newChild1.StateImageIndex = -1; //true
                                }
                            }
                        }
                        parentNode.Selected = false;
                        if (IsFilled)
                        {
                            parentNode.Checked = true;
                            parentNode.StateImageIndex = -1;
                        }
                        else
                        {
                            parentNode.Checked = false;
                            parentNode.StateImageIndex = 0;
                        }
                    }
                }
            }
            AlertList.OptionsView.ShowCheckBoxes = true;
            AlertList.OptionsView.ShowColumns = false;
            AlertList.RowHeight = 20;
            AlertList.OptionsView.ShowIndicator = false;
            AlertList.OptionsView.ShowHorzLines = false;
            AlertList.OptionsView.ShowVertLines = false;
            AlertList.ForceInitialize();
            isloading = false;
        }

        /// <summary>
        /// Records a user check change as an acknowledgement. The tag is parsed into the pond and
        /// the item index, and any third ",new" part is ignored. A parent node (index 99) is
        /// expanded, and all its children are checked with their AL_OK bits set, whatever the
        /// parent's new state. Finally, the node's own index in AL_OK is set to match its Checked
        /// state.
        /// </summary>
        private void Click_Changed_Alarm(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Changes made while a tree is being rebuilt are not user actions and are skipped.
            if (isloading) return;
            string[] tag = e.Node.Tag.ToString().Split(',');
            int pond = Convert.ToInt32(tag[0]);
            int alarm = Convert.ToInt32(tag[1]);
            if (alarm == 99)
            {
                e.Node.ExpandAll();
                int children = e.Node.Nodes.Count;
                for (int i = 0; i < children; i++)
                {
                    e.Node.Nodes[i].Checked = true;
                    int alarm1 = Convert.ToInt32(e.Node.Nodes[i].Tag.ToString().Split(',')[1]);
                    My_info.Pond[pond].AL_OK.set_Bit(alarm1, true);
                }
            }
            lock (Datalock[pond])
            {
                if (e.Node.Checked) My_info.Pond[pond].AL_OK.set_Bit(alarm, true);
                else My_info.Pond[pond].AL_OK.set_Bit(alarm, false);
            }
        }

        /// <summary>
        /// Same handling as Click_Changed_Alarm, applied to the alert tree.
        /// </summary>
        private void Click_Changed_Alert(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if (isloading) return;
            string[] tag = e.Node.Tag.ToString().Split(',');
            int pond = Convert.ToInt32(tag[0]);
            int alert = Convert.ToInt32(tag[1]);
            if (alert == 99)
            {
                e.Node.ExpandAll();
                int children = e.Node.Nodes.Count;
                for (int i = 0; i < children; i++)
                {
                    e.Node.Nodes[i].Checked = true;
                    int alarm1 = Convert.ToInt32(e.Node.Nodes[i].Tag.ToString().Split(',')[1]);
                    My_info.Pond[pond].AL_OK.set_Bit(alarm1, true);
                }
            }
            lock (Datalock[pond])
            {
                if (e.Node.Checked) My_info.Pond[pond].AL_OK.set_Bit(alert, true);
                else My_info.Pond[pond].AL_OK.set_Bit(alert, false);
            }
        }

        /// <summary>
        /// Before the alarm popup opens, each group's expanded state is restored from its Tag,
        /// which must hold a bool. If any Tag does not, the catch expands Alarms, and groups
        /// already set before the failure keep their values. Hitsnooze is then called, and both
        /// trees are rebuilt so the popup shows current data.
        /// </summary>
        private void popupControlContainer1_Popup(object sender, EventArgs e)
        {
            try
            {
                Alarms.Expanded = (bool)Alarms.Tag;
                Alerts.Expanded = (bool)Alerts.Tag;
                ProgramLog.Expanded = (bool)ProgramLog.Tag;
            }
            catch { Alarms.Expanded = true; }
            AlarmsProccess.Hitsnooze();
            LoadAlarmTree();
            LoadAlertTree();
        }
        
        /// <summary>
        /// Opens the detail form for pond id on the UI thread. A call from another thread is
        /// re-posted with BeginInvoke and returns at once. A second open while PondClicked is set
        /// only beeps. The flag is also cleared when more than 20 s have passed since the previous
        /// call. Harvest buoys are never opened, and StartWaitRadio must succeed before anything
        /// loads.
        /// </summary>
        public void Openpond(int id)
        {
            if (Pond_home.InvokeRequired)               //Call pond form is another process thread it happens.
            {
                Pondopener tmp = new Pondopener(Openpond);
                this.BeginInvoke(tmp, id);
                return;
            }

            TimeSpan tested = DateTime.Now - LastClick;
            // LastClick is updated even for a refused call. After an open at 0 s and a beep at 5
            // s, a call at 24 s still beeps, because only 19 s have passed since the last call.
            if (tested.TotalMilliseconds > 20000) PondClicked = false;
            LastClick = DateTime.Now;
            if (PondClicked)
            {
                Microsoft.VisualBasic.Interaction.Beep();
                return;
            }
            if (PondConfig.Pond[id].HarvestBuoy) return;
            // Returning here happens before PondClicked is set, so no flag or cursor needs
            // undoing.
            if (!StartWaitRadio()) return;              

            PondClicked = true;
            PondIcon[id].Cursor = Cursors.WaitCursor;
            string ErrorMessage="";
            // On a load failure, the cursor, the flag and the radio wait are all restored before
            // the error is shown.
            if (!Pond_home.LoadPondData(id, ref ErrorMessage))
            {
                PondIcon[id].Cursor = Cursors.Default;
                PondClicked = false;
                StopWaitRadio();
                DevExpress.XtraEditors.XtraMessageBox.Show(ErrorMessage);
                return;
            }
            // The radio wait ends as soon as the data has loaded, before the modal form opens, and
            // PondClicked stays set until the form closes.
            StopWaitRadio();
            Pond_home.LoadData(id);
            PondIcon[id].Cursor = Cursors.Default;
            Pond_home.ShowDialog();
            PondClicked = false;
        }
    }
}
