/*
 * Implements part of the main window: license checking and registration, pond icon layout on
 * resize, alternating autosave, a daily update check, MQTT status mapping, context help routing
 * and several menu and mouse handlers. CheckLicense runs from LicenseTimer_Tick with AllowReturn
 * false, so an invalid license ends in a registration dialog loop or in closing the form.
 * SaveTimer_Tick and LicenseTimer_Tick are timer callbacks that share form fields: AlternateSave
 * picks the save target, and LastLicenseCheck, LastCheckHour and CheckedForVersionToday hold hour
 * or day state between ticks. HelpSetup must run before the Form_HelpRequested overloads can find
 * topic IDs in the control Tags.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using System.Diagnostics;
using DevExpress.XtraBars;
using System.IO;
using System.Management;
using System.Drawing;
using System.Reflection;
using Infralution.Licensing;
using License_Info;
using System.Net.Security;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using Quaroza.View_Forms;
using System.Drawing.Imaging;
using System.Media;
using Quaroza.Licensing;
using Quaroza.Program_Forms;
using UpgradeManager;

namespace Quaroza
{
    public partial class Home : XtraForm
    {

        /// <summary>
        /// Loads the installed license and keeps it only if it matches this machine (evaluation
        /// licenses skip the ID check) and has not expired (lifetime licenses never expire). Any
        /// exception while loading sets license to null, which starts the registration loop below.
        /// </summary>
        private void CheckLicense(bool AllowReturn)
        {

			EncryptedLicenseProvider provider = new EncryptedLicenseProvider();
            EncryptedLicense license = null;
            LicenseInformation info = null;
            try
            {
				_LicenseStruct Lic = GetLicenseByFile(_licenseFile);
				license = Lic._license;
				info = Lic.License;
				if (!info.CompareID(ComputerID.ComputeID, ComputerID.ComputeAlternateID) && info.LicenseType != LicenseInformation.LicenseTypes.Evaluation)
				{
					license = null;
					info = null;
					XtraMessageBox.Show("Unable to use existing license file, please update your license.");
				}
				else if (DateTime.Now > info.Expiration && info.LicenseType != LicenseInformation.LicenseTypes.Lifetime)
				{
					license = null;
					info = null;
					XtraMessageBox.Show("License has expired.");
				}
				else if ((DateTime.Now.Hour == 2 || DateTime.Now.Hour == 16) && info.LicenseType != LicenseInformation.LicenseTypes.Lifetime && LastLicenseCheck != DateTime.Now.Hour)
				{

					try
					{
						string newKey = PrideLinLicenseSync.GetLicenseKey();
						// With no key or no internet, the method returns and keeps the license
						// already loaded.
						if (newKey == null || newKey == "-no-internet")
						{
							return;
						}
						else
						{
							// Dashes are stripped so the fetched key can be compared with
							// license.LicenseKey and parsed by GetLicenseByKey.
							newKey = newKey.Replace("-", "");
							Lic = GetLicenseByKey(newKey);
							LastLicenseCheck = DateTime.Now.Hour;
							// An expired replacement is ignored and the current license stays in
							// use.
							if (DateTime.Now > Lic.License.Expiration)
							{
								ProgLog.WriteProgLog(ProgLog.LogThread.None, "Replacement License expired, cancelling update.");
								return;
							}
							else if (license.LicenseKey != newKey)
							{
								license = Lic._license;
								info = Lic.License;

								//write the license to a file
								try
								{
									provider.InstallLicense(_licenseFile, license);
									ProgLog.WriteProgLog(ProgLog.LogThread.None, "New License key installed.");
								}
								catch (Exception e)
								{
									ProgLog.WriteProgLog(ProgLog.LogThread.None, "License did not install. " + e.ToString());
									return;
								}

							}
							else
							{
								ProgLog.WriteProgLog(ProgLog.LogThread.None, "License key is current.");
							}
						}
					}
					catch
					{
						// Any failure during the refresh leaves the current license in place
						// rather than forcing registration.
						return;
					}
				}
				else if (DateTime.Now.Hour != LastCheckHour && info.LicenseType != LicenseInformation.LicenseTypes.Lifetime)
				{
					if (DateTime.Now.AddDays(7) > info.Expiration)
					{
						LastCheckHour = DateTime.Now.Hour;
						PrideLinLicenseSync.SendExpirationEmail(this, info);
					}

				}
            }
            catch
            {
                license = null;
                info = null;
            }

            // Repeats the registration dialog until a key passes validation; each rejected key
            // resets license to null and shows the reason.
            while (license == null)
            {
                Quaroza.Licensing.Registration frm = new Quaroza.Licensing.Registration();
                if (frm.ShowDialog() == DialogResult.Cancel)
                {
					// With AllowReturn false, cancelling closes the form; ClosingOverride is set
					// first and DoEvents lets the close run before returning.
					if (AllowReturn)
					{
						return;
					}
					else
					{
						ClosingOverride = true;
						Close();
						Application.DoEvents();
						return;
					}
                }

                try
                {
                    // Entered keys are validated with LICENSE_PARAMETERS and then checked for
                    // machine ID and expiry just like the file license.
                    license = provider.ValidateLicenseKey(LICENSE_PARAMETERS, frm.KeyString);
					info = new LicenseInformation(license.ProductInfo);
					if (!info.CompareID(ComputerID.ComputeID, ComputerID.ComputeAlternateID) && info.LicenseType != LicenseInformation.LicenseTypes.Evaluation)
					{
						license = null;
						info = null;
						XtraMessageBox.Show("License not accepted, ID does not match");
					}else if (DateTime.Now > info.Expiration && info.LicenseType != LicenseInformation.LicenseTypes.Lifetime)
					{
						license = null;
						info = null;
						XtraMessageBox.Show("License has expired.");
					}
					else
					{
						if (info.LicenseType == LicenseInformation.LicenseTypes.Lifetime)
						{

							XtraMessageBox.Show("Thank you for registering Aerware Oxygen!");
						}
						else if (info.LicenseType == LicenseInformation.LicenseTypes.Leased)
						{
							XtraMessageBox.Show("Thank you for leasing Aerware Oxygen! \r Your expiration is " + info.Expiration.ToShortDateString());
						}
						else if (info.LicenseType == LicenseInformation.LicenseTypes.Evaluation)
						{
							XtraMessageBox.Show("Thank you for Evaluating Aerware Oxygen! \r Your expiration is " + info.Expiration.ToShortDateString());
						}

						try
						{
							// A failed install only reports the error; the validated license still
							// ends the loop for this session.
							provider.InstallLicense(_licenseFile, license);
						}
						catch (Exception ex)
						{
							XtraMessageBox.Show(ex.ToString());
						}

						// IVR stuff
						lock (AwConfig.IVR.ThreadLock)
						{
							// The IVR flag is shared with other threads, so it is written under
							// the IVR lock, and the snooze button is shown only when the license
							// includes IVR.
							AwConfig.IVR.Enabled = info.IVR;
						}
						if (info.IVR) { barIVRsnooze.Visibility = BarItemVisibility.Always; } else { barIVRsnooze.Visibility = BarItemVisibility.Never; }
					}
                }
                catch (Exception ex)
                {
                    license = null;
                    info = null;
					XtraMessageBox.Show("License not accepted\r\n" + ex.ToString());
                }

            }

        }

        // Event handler to relocate the panels when the main form is resized
		private void reSizeLayout()
        {
			// Recomputes Parkpoints for the new form size, then moves each of the 50 icon slots
			// onto its matching point; empty slots are skipped.
			Calculatepoints();
			int PondSize;
			lock (AwConfig.View.ThreadLock)
			{
				PondSize = AwConfig.View.PondIconSize;
			}
			int max = 50;
            for (int x=0; x<max; x++)
            {
				if (PondIcon[x] != null)
				{
					PondIcon[x].Location = Parkpoints[x];
					PondIcon[x].Invalidate();
				}
            }
        }

		private void Form1_SizeChanged(object sender, EventArgs e)
		{
			// Rapid resize events are throttled so the layout runs at most once every 100 ms.
			resizeThrottle.Throttle(100,
			(parm) =>
			{
				reSizeLayout();
			});
		}

        private void StatusText_Tick(object sender, EventArgs e)
        {
            // One-shot timer: it stops itself and clears the status caption, so a message stays on
            // screen for a single interval.
            StatusText.Enabled = false;
            StatusBar.Caption = "";
        }

        /// <summary>
        /// Writes primary and backup files on alternate ticks, so a crash during one write leaves
        /// the other set intact. Nothing is saved while IsInUse is true.
        /// </summary>
        private void SaveTimer_Tick(object sender, EventArgs e)
        {
			if (IsInUse)
			{
				return;
			}
            if (AlternateSave)
            {
                // The flag flips before saving so the next tick targets the backups; if a primary
                // save fails it is set back to true and the primaries are retried next time.
                AlternateSave = false;
				if (!SavePondFile(PondFilePath))
				{
					//failed
					AlternateSave = true;
				}
				if (!SaveTemp(TempFilePath))
				{
					//failed
					AlternateSave = true;
					return;
				}
            }
            else
            {
                // Backup tick: a failure sets the flag back to false so the backups are tried
                // again on the next tick.
                AlternateSave = true;
                if (!SavePondFile(PondBackupFilePath))
                {
                    AlternateSave = false;
                }
				if (!SaveTemp(TempFileBackupPath))
				{
					//failed
					AlternateSave = false;
				}
			}
        }

		private void Home_ResizeEnd(object sender, EventArgs e)
		{

			Saveconfiguration();
		}

		private void LicenseTimer_Tick(object sender, EventArgs e)
		{
			// The timer is stopped while the license check and download run, so a slow tick or a
			// modal registration dialog cannot re-enter, and it is restarted at the end.
			LicenseTimer.Enabled = false;
			CheckLicense(false);
			// The version check runs once during hour 13; CheckedForVersionToday is cleared in
			// every other hour so the next day's hour 13 checks again.
			if (DateTime.Now.Hour == 13)
			{
				if (!CheckedForVersionToday)
				{
					try
					{
						string latestVersion = "";
						// The web client is given a value of 30000, and any download or parse
						// failure is silently ignored.
						using (MyWebClient Client = new MyWebClient(30000))
						{
							latestVersion = Client.DownloadString("https://www.updates.example/utilities/LatestSoftware.txt");
						}
						if (CurrentVersionOlderThan(latestVersion))
						{
							barButtonUpdateAvailable.Visibility = BarItemVisibility.Always;
							barButtonUpdateAvailable.Caption = "Update to " + latestVersion;
							latestVersion = latestVersion.Replace(".", "_");
							UpgradeURL = "https://downloads.updates.example/AerwareOxygen/Setup_" + Uri.EscapeDataString(latestVersion) + ".exe";
						}
					}
					catch
					{
					}
				}
				CheckedForVersionToday = true;
			}
			else
			{
				CheckedForVersionToday = false;
			}
			LicenseTimer.Enabled = true;
		}

		private void mqttConnectionChanged(object sender, EventArgs e)
		{
			// Maps connection state to the MQTT indicator: 0 when disabled, 1 when connected, 2
			// when enabled but not connected.
			Mqtt.ConnectionArgs tmp = (Mqtt.ConnectionArgs)e;
			if (!tmp.enabled)
			{
				SetMqtt(0);
			}else if (tmp.connected)
			{
				SetMqtt(1);
			}
			else
			{
				SetMqtt(2);
			}
		}


		/// <summary>
		/// Compares a dotted web version with the running assembly version, field by field from
		/// major to revision. Fewer than four parts returns false, and non-numeric parts throw,
		/// which the caller catches.
		/// </summary>
		private bool CurrentVersionOlderThan(string WebVersion)
		{

			int Major, Minor, Build, Revision;

			string[] latestArray = WebVersion.Split('.');
			if (latestArray.Length < 4)
			{
				return false;
			}

			Major = Convert.ToInt32(latestArray[0]);
			Minor = Convert.ToInt32(latestArray[1]);
			Build = Convert.ToInt32(latestArray[2]);
			Revision = Convert.ToInt32(latestArray[3]);

			int major = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
			int minor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
			int build = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build;
			int revision=System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision;

			if (major < Major)
			{
				return true;
			}
			if (minor < Minor && major <= Major)
			{
				return true;
			}
			if (build < Build && minor <= Minor && major<=Major)
			{
				return true;
			}
			if (revision < Revision && build<=Build && minor<=Minor && major<=Major)
			{
				return true;
			}
			return false;
		}

		private void popupControlContainer1_CloseUp(object sender, EventArgs e)
		{
			panel1.Focus();
		}

		public void OpenHelpPopUp(object sender, ItemClickEventArgs e)
		{
			Point P;
			P = new Point();
			P = Location;
			// Places the help menu 175 pixels in from the form's right edge and 75 pixels below
			// its top, in screen coordinates taken from Location.
			P.X = P.X + Width - 175;
			P.Y = P.Y + 75;
			HelpMenu.ShowPopup(P);
		}

		private void HelpSetup()
		{

			// Tags hold help topic IDs as strings; the Form_HelpRequested handlers pass the Tag of
			// the control or item that raised help to Help.ShowHelp.
			this.GoQuickStart.Tag = "101";
			this.Tag = "101";
			this.InfoButton.Tag = "310";
			this.navBarControl1.Tag = "310";
			this.navBarControl1.Tag = "310";
			this.GoExplorer.Tag = "310";
			this.GoIcon.Tag = "410";
			this.HelpTopics.Tag = "100";
			this.GoAllTopics.Tag = "100";



			HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
			this.InfoButton.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
			this.navBarControl1.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);

		}

		internal void IconHelp(PondView3D pondView3D, HelpEventArgs hlpevent)
		{

			// Always opens topic 410, the icon topic, whatever the view or event.
			Help.ShowHelp(new Control(), MyHelp.Location(), HelpNavigator.TopicId, "410");
		}

		
		public void Form_HelpRequested(object sender, ItemClickEventArgs e)
		{
			// Items without a Tag show no help.
			if (e.Item.Tag != null)
			{
				Help.ShowHelp(new Control(), MyHelp.Location(), HelpNavigator.TopicId, e.Item.Tag);
			}
		}

		public void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Control c = (Control)sender;
			if (c.Tag != null)
			{
				Help.ShowHelp(new Control(), MyHelp.Location(), HelpNavigator.TopicId, c.Tag);
			}
		}

		public void Form_HelpRequested(object sender, EventArgs e)
		{

			Control c = (Control)sender;
			if (c.Tag != null)
			{
				Help.ShowHelp(new Control(), MyHelp.Location(), HelpNavigator.TopicId, c.Tag);
			}
		}

		private void panel1_MouseDown(object sender, MouseEventArgs e)
		{
			// A Tag of "Close" means quick charts are held open from the menu, so a press on the
			// panel does nothing; the same applies while the context menu is open.
			if ((string)barButtonQuickCharts.Tag == "Close")
			{
				return;
			}
			if (popupMenuQuaroza.Opened)
			{
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
                ShowQuickChart();
			}
			// Control plus right button shows the communication info, and releasing the right
			// button in panel1_MouseUp hides it again.
			if (((ModifierKeys & Keys.Control) == Keys.Control) && (e.Button == MouseButtons.Right))
			{
				// Both Keys Pressed
				ShowCommunicationInfo();
			}
		}

		private void panel1_MouseUp(object sender, MouseEventArgs e)
		{
			if (popupMenuQuaroza.Opened)
			{
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
                // Releasing the left button closes the quick chart and resets the menu button to
                // its "Open" state, undoing both the press here and an open made from the menu.
                CloseQuickChart();
                barButtonQuickCharts.Tag = "Open";
                barButtonQuickCharts.Caption = "Quick Charts";
			}
            if (e.Button == MouseButtons.Right)
			{
				HideCommunicationInfo();
			}
		}

		private void Home_Shown(object sender, EventArgs e)
		{
			lock (AwConfig.View.ThreadLock)
			{
				if (AwConfig.View.ScrollPosition > 0)
				{
					// The saved scroll position is capped at the panel's current maximum, because
					// setting Value beyond that range throws.
					panel1.VerticalScroll.Value = Math.Min(AwConfig.View.ScrollPosition, panel1.VerticalScroll.Maximum);
				}
			}
		}

		private void barButtonItemBuoy_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				// Opens the generated HTML page in its default handler; if it cannot be opened,
				// the user is told the logs do not exist yet.
				Process.Start(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\\Buoy\\BuoyInfo.html"));
			}
			catch
			{
				XtraMessageBox.Show("Buoy log views have not been created.  Please try again later.");
			}
		}

		private void barButtonItemConfigs_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				Process.Start(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\\Configs\\Configs.html"));
			}
			catch
			{
				XtraMessageBox.Show("Configs have not been created.  Please try again later.");
			}
		}

		private void barButtonUpdateAvailable_ItemClick(object sender, ItemClickEventArgs e)
		{
			// UpgradeURL is set only by LicenseTimer_Tick when a newer version is found; the
			// installer is opened in the default handler after the user is warned to close the
			// program.
			if (UpgradeURL != "")
			{
				XtraMessageBox.Show("Please shut down AerWare before running downloaded Setup.");
				Process.Start(UpgradeURL);
			}
			
		}

		private void barButtonDoSnooze_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Each dialog here is created, filled, shown modally and disposed on close, so no
			// state stays between openings.
			DoBoost myForm = new DoBoost(this);
			myForm.SetValues();
			myForm.ShowDialog();
			myForm.Dispose();
		}

		private void timer2_Tick(object sender, EventArgs e)
		{
			guiQueueWork();
		}

		private int calculateHBsize(int formSize)
		{
			// Integer arithmetic gives ten twelfths of the size, rounded down: 600 gives 500 and
			// 100 gives 83.
			return (formSize * 10 / 12);
		}
		private void AlarmViewBtn_ItemClick(object sender, ItemClickEventArgs e)
		{
			AlarmSetView setViews = new AlarmSetView(this);
			setViews.LoadForm();
			setViews.ShowDialog();
			setViews.Dispose();
		}

		private void barButtonVersions_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				Process.Start("Version Notes.txt");
			}
			catch (Exception) { XtraMessageBox.Show("Could not open file"); }
		}

		private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
		{
			BuoyLogBrowser BLB = new BuoyLogBrowser(this);
			BLB.ShowDialog();
			BLB.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			// Designer pattern: components are disposed only on explicit disposal, not from a
			// finalizer, and the base class always runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}


}
