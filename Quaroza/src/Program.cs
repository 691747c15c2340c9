using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Infralution.Licensing;
using License_Info;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Quaroza.Tests")]

namespace Quaroza
{
    static class Program
    {
        /// <summary>
        /// The licence check runs before the main window: only a licence that passes starts Home,
        /// which names the thread and shows the splash itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LicenseInformation info = Home.AcquireLicense();
            if (info != null)
                Application.Run(new Home(info));
        }
    }

    public partial class Home
    {
        /// <summary>
        /// CheckLicense's steps before a Home exists: the licence file, the machine-ID and expiry
        /// rules, then the Registration loop. Null when the user cancels.
        /// </summary>
        public static LicenseInformation AcquireLicense()
        {
            LicenseInformation info = GetLicenseByFile(_licenseFile).License;
            string refusal = info == null ? null : Refusal(info, "Unable to use existing license file, please update your license.");
            if (refusal != null)
            {
                info = null;
                XtraMessageBox.Show(refusal);
            }
            while (info == null)
            {
                Quaroza.Licensing.Registration frm = new Quaroza.Licensing.Registration();
                if (frm.ShowDialog() == DialogResult.Cancel)
                    return null;
                try
                {
                    _LicenseStruct Lic = GetLicenseByKey(frm.KeyString);
                    info = Lic.License;
                    refusal = info == null ? "License not accepted" : Refusal(info, "License not accepted, ID does not match");
                    if (refusal == null)
                        new EncryptedLicenseProvider().InstallLicense(_licenseFile, Lic._license);
                }
                catch (Exception ex)
                {
                    refusal = "License not accepted\r\n" + ex.Message;
                }
                if (refusal != null)
                {
                    info = null;
                    XtraMessageBox.Show(refusal);
                }
            }
            return info;
        }

        private static string Refusal(LicenseInformation info, string idMessage)
        {
            if (!info.CompareID(ComputerID.ComputeID, ComputerID.ComputeAlternateID) && info.LicenseType != LicenseInformation.LicenseTypes.Evaluation)
                return idMessage;
            if (DateTime.Now > info.Expiration && info.LicenseType != LicenseInformation.LicenseTypes.Lifetime)
                return "License has expired.";
            return null;
        }
    }
}
