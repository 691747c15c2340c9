// Stand-in for Infralution.Licensing (EncryptedLicenseProvider, EncryptedLicense).
// The licence check stays in force: this stand-in holds no key and no way to check one, so it
// accepts no licence file and no licence key, and no EncryptedLicense can be made outside it.
using System;
using System.ComponentModel;

namespace Infralution.Licensing
{
    public class EncryptedLicense : License
    {
        private EncryptedLicense()
        {
        }

        public override string LicenseKey { get; }

        public string ProductInfo { get; }

        public override void Dispose()
        {
        }
    }

    public class EncryptedLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }

        /// <summary>Reads a licence file; no licence file is accepted, so the result is null.</summary>
        public EncryptedLicense GetLicense(string licenseParameters, string licenseFile)
        {
            return null;
        }

        /// <summary>Checks a licence key; every key is refused (null).</summary>
        public EncryptedLicense ValidateLicenseKey(string licenseParameters, string licenseKey)
        {
            return null;
        }

        /// <summary>Checks a licence key; every key is refused (null).</summary>
        public EncryptedLicense ValidateLicenseKey(string licenseKey)
        {
            return null;
        }

        /// <summary>Writes a validated licence to a file; there is never a validated licence to write.</summary>
        public void InstallLicense(string licenseFile, EncryptedLicense license)
        {
            throw new InvalidOperationException("There is no validated licence to install.");
        }

        /// <summary>Validates a key and writes it to a file; every key is refused, so nothing is written and the result is null.</summary>
        public EncryptedLicense InstallLicense(string licenseFile, string licenseKey)
        {
            return ValidateLicenseKey(licenseKey);
        }
    }
}
