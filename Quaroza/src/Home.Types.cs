/*
 * Declares the helper types, shared file locations and delegate signatures used by the Home form.
 * A guiHelper pairs a worktype with a payload held as object; its typed accessors only cast that
 * payload, so the caller must store the type matching the accessor it reads. Every path is built
 * from the machine-wide common application data folder when the type initializes, and most files
 * have a primary and a Backup counterpart. The delegates take either nothing, a string or an int
 * id.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using MQTTnet;
using MQTTnet.Client;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using Infralution.Licensing;
using System.Net.Mail;
using System.Net.Mime;
using System.Security.Cryptography.X509Certificates;
using MQTTnet.Extensions.ManagedClient;
using System.Security.Authentication;
using MQTTnet.Client.Options;
using System.Security.Cryptography;

namespace Quaroza
{
    public partial class Home : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sequential layout keeps the fields in the declared order, with the encrypted licence
        /// first and the licence information second.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _LicenseStruct
        {
            public EncryptedLicense _license;
            public License_Info.LicenseInformation License;
        }

        /// <summary>
        /// Holds one user-facing message. The constructor stores its arguments as given, so any of
        /// the strings may be null.
        /// </summary>
        private class guiMessage
        {
            public string caption;
            public string text;
            public string link;
            public bool beep;

            public guiMessage(string _caption, string _text, string _link, bool _beep)
            {
                this.caption = _caption;
                this.text = _text;
                this.link = _link;
                this.beep = _beep;
            }
        }

        /// <summary>
        /// Carries one unit of work as a kind plus an untyped payload.
        /// </summary>
        private class guiHelper
        {
            public enum worktype
            {
                setPolledWork,
                setUpdatePondWork,
                AppendMessage,
                AppendPopUpMessage,
                AppendWindow,
                PrintSnooze,
                PrintStatus,
                FlashTx,
                FlashRx,
                FlashBadRx,
                SetMQTT,
            };

            public worktype Work;
            /// <summary>
            /// The payload is boxed here; which runtime type it holds is decided only by whoever
            /// builds the guiHelper.
            /// </summary>
            public object Value;

            /// <summary>
            /// Each accessor is a plain cast. For example, new guiHelper(worktype.PrintStatus,
            /// "Idle").text returns "Idle", but .number on that object throws InvalidCastException.
            /// A null Value yields null from text and message, while number throws
            /// NullReferenceException when unboxing it.
            /// </summary>
            public string text { get { return (string)Value; } }
            /// <summary>
            /// Unboxing needs an exact int, so a boxed long or short also throws here.
            /// </summary>
            public int number { get { return (int)Value; } }
            public guiMessage message { get { return (guiMessage)Value; } }

            public guiHelper(worktype work, object obj)
            {
                this.Work = work;
                this.Value = obj;
            }
        }

        public static readonly string MainThreadName = "Main UI";

        /// <summary>
        /// Path.Combine does not check that the folder exists, so these fields resolve even on a
        /// machine where nothing has been created yet.
        /// </summary>
        public static readonly string WebPicturePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\\Web\\");

        /// <summary>
        /// The .db pair sits alongside the .ini pairs in the same Quaroza folder and differs only
        /// by file extension.
        /// </summary>
        public static readonly string NewConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\Quaroza.db");

        public static readonly string NewConfigFileBackupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\QuarozaBackup.db");

        public static readonly string ConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\Quaroza.ini");

        public static readonly string ConfigFileBackupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\QuarozaBackup.ini");

        public static readonly string OldConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\Quaroza.ini");

        public static readonly string OldConfigFileBackupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\QuarozaBackup.ini");

        public static readonly string TempFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\Status.backup");

        public static readonly string TempFileBackupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\StatusBackup.backup");

        /// <summary>
        /// The .xml pond files and the .ini pond files use the same base names and differ only by
        /// extension.
        /// </summary>
        public static readonly string OldPondFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\PondConfiguration.xml");

        public static readonly string OldPondBackupFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\PondBackupConfig.xml");

        public static readonly string PondFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\PondConfiguration.ini");

        public static readonly string PondBackupFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\PondBackupConfig.ini");

        /// <summary>
        /// The trailing separator lets a file name be concatenated directly onto this folder path.
        /// </summary>
        public static readonly string LogPaths = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Quaroza\Logs\");

        /// <summary>
        /// Kept in a different folder from every other path here, so moving the Quaroza data
        /// folder does not move the licence.
        /// </summary>
        private static string _licenseFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Quaroza\Quaroza.lic";

        /// <summary>
        /// The signature takes only the text to display.
        /// </summary>
        private delegate void AddSnooze(string text);

        private delegate void Addstatus(string text);

        // handle the BLink of the rx display
        private delegate void FlashRx();

        // handle the BLink of the tx display
        private delegate void FlashTx();

        /// <summary>
        /// Unlike the other delegates, this one takes an int id instead of text.
        /// </summary>
        private delegate void Pondopener(int id);
    }
}
