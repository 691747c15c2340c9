using System;
using System.Globalization;
using Quaroza;

namespace License_Info
{
    /// <summary>
    /// What a licence grants, read from the product information that the licence carries:
    /// "type;expiration (yyyy-MM-dd);IVR (True/False);computer ID", e.g.
    /// "Leased;2027-06-30;True;0011-2233-4455-6677". A text of another form throws.
    /// </summary>
    public class LicenseInformation
    {
        public enum LicenseTypes { Retail, Evaluation, Leased, Lifetime, Demo }

        public LicenseTypes LicenseType = LicenseTypes.Demo;
        public DateTime Expiration = DateTime.MinValue;
        public bool IVR;
        public string ComputerID = "";

        public LicenseInformation()
        {
        }

        public LicenseInformation(string productInfo)
        {
            string[] parts = productInfo.Split(';');
            if (parts.Length != 4) throw new FormatException("Unknown licence information");
            LicenseType = (LicenseTypes)Enum.Parse(typeof(LicenseTypes), parts[0], true);
            Expiration = DateTime.ParseExact(parts[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            IVR = bool.Parse(parts[2]);
            ComputerID = parts[3];
        }

        /// <summary>True when the licence was issued for either ID of this computer.</summary>
        public bool CompareID(byte[] id, byte[] altId)
        {
            return string.Equals(ComputerID, Quaroza.ComputerID.ToHex(id), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ComputerID, Quaroza.ComputerID.ToHex(altId), StringComparison.OrdinalIgnoreCase);
        }
    }
}
