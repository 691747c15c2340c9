/*
 * Declares the shared file locations and the per-alarm notification settings for the SMS
 * configuration form. Paths are built under the machine-wide application data folder. A small
 * private holder pairs a name with an ID capped at 999. SetStruct records how one alarm is routed
 * (phone, text, four mail flags, tone) and fixes its alert type from a descriptor at construction.
 * Its properties keep phone delivery tied to IVRenabled and keep the two tones from both being on.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Security.Cryptography;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Microsoft.Win32;
using DevExpress.XtraWizard;
using System.Net.Sockets;
using DevExpress.XtraEditors.Controls;
using static Quaroza.SMSconfig.SetStruct;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using System.Security.Cryptography.X509Certificates;
using DevExpress.XtraGrid.Columns;
using System.Runtime.Remoting.Channels;

namespace Quaroza
{
    public partial class SMSconfig : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The trailing separator lets callers append a file name directly to this path.
        /// </summary>
        public static readonly string FilePath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Quaroza\\");
        /// <summary>
        /// The doubled backslashes in the literal put two separators in the path; Windows tolerates
        /// this, so the file still lands under Quaroza\Logs.
        /// </summary>
        public static readonly string FTPErrorLogPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Quaroza\\\\Logs\\\\FTPLogs.txt");
        public static readonly string HTTPErrorLogPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Quaroza\\\\Logs\\\\HTTPLogs.txt");

        private delegate void FinishedDelegate(IAsyncResult asyncResult);
        private delegate void ProgressUpdater(int progress, string Name);

        /// <summary>
        /// The name is read-only through the property, but both fields are public and can be set
        /// directly.
        /// </summary>
        private class PondPhoneSetup
        {
            public string name;
            public int id;

            public string Name
            {
                get { return name; }
            }

            public int ID
            {
                get { return id; }
                // Values above 999 are stored as 999, so 1200 becomes 999; zero and negative
                // values are stored unchanged.
                set
                {
                    if (value > 999)
                        id = 999;
                    else
                        id = value;
                }
            }
        }

        public class SetStruct
        {
            public enum Level
            {
                Critical = 0,
                Level1 = 1,
                Level2 = 2,
                Level3 = 3,
                Norvizo = 4
            }
            string aname;
            public bool phone, text;
            bool HighT, LowT;
            public bool IVRenabled, Textenabled;
            ZALNENO.ItemType AL;
            public ZALNENO.Names AlName;

            /// <summary>
            /// AL is looked up from the descriptor once, here, and no member shown changes it
            /// afterwards.
            /// </summary>
            public SetStruct(Level group, string alarmname, ZALNENO.Names alname, ref ZALNENO._Descriptor  sd)
            {
                aname = alarmname;
                AlName = alname;
                AL = sd.AlertLevel(sd.Loc(alname));
                this.Group = group;
            }

            public string AlarmName
            {
                get
                {
                    return aname;
                }
            }

            public Level Group { get; set ; }
            /// <summary>
            /// When IVRenabled is false, this reads false whatever phone holds. The setter then
            /// stores false, so IVRenabled must be set first. For example, with IVRenabled false,
            /// setting this to true stores false, and it still reads false after IVR is enabled
            /// until it is set again.
            /// </summary>
            public bool PhoneConnect
            {
                get
                {
                    if (!IVRenabled)
                        return false;
                    return phone;
                }
                set
                {
                    if (!IVRenabled)
                        phone = false;
                    else
                        phone = value;
                }
            }
            public bool ViaMail { get; set; }
            public bool ViaMail2 { get; set; }
            public bool ViaMail3 { get; set; }
            public bool ViaMail4 { get; set; }
            /// <summary>
            /// Setting either tone to true clears the other, and setting false leaves the other
            /// alone. So through these properties both can be off, but never both on.
            /// </summary>
            public bool HighTone
            {
                get { return HighT; }
                set
                {
                    HighT = value;
                    if (value == true)
                        LowT = false;
                }
            }
            public bool LowTone
            {
                get { return LowT; }
                set
                {
                    LowT = value;
                    if (value == true)
                        HighT = false;
                }
            }
            /// <summary>
            /// Maps the alert level fixed in the constructor to a label; any value other than Alert
            /// or Alarm gives an empty string.
            /// </summary>
            private string Type
            {
                get
                {
                    switch (AL)
                    {
                        case ZALNENO.ItemType.Alert:
                            return "Alert";
                        case ZALNENO.ItemType.Alarm:
                            return "Alarm";
                        default:
                            return "";
                    }
                }
            }
        }
    }
}
