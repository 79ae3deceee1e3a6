using QlmLicenseLib;

namespace LanvoTor.LicenseManager
{
    /// <summary>
    /// The product's licence: ValidateLicense checks a key with the QLM licence library and keeps
    /// its answer; GetDaysLeft and GetFeatures report on the last key checked (0 when it was
    /// refused).
    /// </summary>
    public class License
    {
        public bool validLicense;
        private readonly QlmLicense qlm;
        private int daysLeft;
        private int features;

        public License(int productId, string productName, int majorVersion, int minorVersion, string encryptionKey, string productGuid)
        {
            qlm = new QlmLicense(productId, productName, majorVersion, minorVersion, encryptionKey, productGuid);
        }

        public bool ValidateLicense(string key)
        {
            validLicense = qlm.Validate(key, out daysLeft, out features);
            if (!validLicense)
            {
                daysLeft = 0;
                features = 0;
            }
            return validLicense;
        }

        public int GetDaysLeft()
        {
            return daysLeft;
        }

        public int GetFeatures()
        {
            return features;
        }
    }
}
