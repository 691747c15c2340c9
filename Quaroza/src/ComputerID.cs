/*
 * Builds a short machine fingerprint for licensing from hardware serial numbers read through WMI.
 * Each ID joins the enclosure, baseboard and drive serials with the machine name, MD5-hashes the
 * UTF-16 bytes and keeps the first 8 bytes. LicenseID formats that value as dashed hex. The
 * alternate ID differs only in reading the drive tagged PHYSICALDRIVE1 instead of PHYSICALDRIVE0.
 */
using System;
using System.Linq;
using System.Text;
using System.Management;
using System.Security.Cryptography;

namespace Quaroza
    {
    class ComputerID
    {

        public static string LicenseID
            {
            get { return ToHex(ComputeID); }
            }

        public static byte[] ComputeID
            {
            get
                {
                MD5 hasher = MD5.Create();

                string systemSerial = "";
                string baseSerial = "";
                string driveSerial = "";

                // Any query that throws leaves its part empty, so the ID is still produced but
                // with a different value; for example, an unreadable baseboard serial hashes only
                // the other three parts.
                try { systemSerial = getSystemSerial(); } catch { }
                try { baseSerial = getBaseSerial(); } catch { }
                try { driveSerial = getDriveSerial(); } catch { }

                byte[] hash = hasher.ComputeHash(Encoding.Unicode.GetBytes(systemSerial + baseSerial + driveSerial + Environment.MachineName));
                // Only the first 8 of MD5's 16 bytes are kept, which gives 16 hex digits once
                // formatted.
                byte[] shortHash = new byte[8];

                for (int i = 0; i < 8; i++)
                    {
                    shortHash[i] = hash[i];
                    }

                return shortHash;
                }
            }

        public static byte[] ComputeAlternateID
            {
            get
                {
                MD5 hasher = MD5.Create();

                string systemSerial = "";
                string baseSerial = "";
                string driveSerial = "";

                try { systemSerial = getSystemSerial(); } catch { }
                try { baseSerial = getBaseSerial(); } catch { }
                try { driveSerial = getAlternalDriveSerial(); } catch { }

                byte[] hash = hasher.ComputeHash(Encoding.Unicode.GetBytes(systemSerial + baseSerial + driveSerial + Environment.MachineName));
                byte[] shortHash = new byte[8];

                for (int i = 0; i < 8; i++)
                    {
                    shortHash[i] = hash[i];
                    }

                return shortHash;
                }
            }

        static string getBaseSerial()
            {
            return getSerialNumber("win32_BaseBoard");
            }

        static string getSystemSerial()
            {
            return getSerialNumber("win32_SystemEnclosure");
            }

        /// <summary>
        /// Returns the SerialNumber of the first instance the WMI class enumerates, or an empty
        /// string when there are none. The loop breaks after the first instance, so later instances
        /// are never read.
        /// </summary>
        static string getSerialNumber(string Value)
            {
            string result = "";
            ManagementClass mc = new ManagementClass(Value);
            foreach (ManagementObject mo in mc.GetInstances())
                {
                if (result == "")
                    {
                    result = mo.Properties["SerialNumber"].Value.ToString();
                    break;
                    }
                }
            return result;
            }

        public static string getDriveSerial()
            {
            ManagementClass mc = new ManagementClass("win32_PhysicalMedia");
            foreach (ManagementObject mo in mc.GetInstances())
                {
                // The first instance whose Tag contains the drive name wins, and its SerialNumber
                // is returned.
                if (mo.Properties["Tag"].Value.ToString().Contains("PHYSICALDRIVE0"))
                    return mo.Properties["SerialNumber"].Value.ToString();
                }

            // This fallback text is hashed like a real serial, so a machine without the drive
            // still gets a repeatable ID.
            return "No PHYSICALDRIVE0";
            }

        public static string getAlternalDriveSerial()
            {
            ManagementClass mc = new ManagementClass("win32_PhysicalMedia");
            foreach (ManagementObject mo in mc.GetInstances())
                {
                if (mo.Properties["Tag"].Value.ToString().Contains("PHYSICALDRIVE1"))
                    return mo.Properties["SerialNumber"].Value.ToString();
                }

            return "No PHYSICALDRIVE1";
            }


        public static string ToHex(byte[] data)
            {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < data.Length; i++)
                {
                // A dash goes before every even index except 0, so 8 bytes become four groups of
                // four digits, such as 1A2B-3C4D-5E6F-7081.
                if (i > 0 && i % 2 == 0)
                    sb.Append("-");

                sb.Append(data[i].ToString("X2", System.Globalization.CultureInfo.InvariantCulture));
                }

            return sb.ToString();
            }

        }
    }
