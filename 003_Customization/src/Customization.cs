/*
 * Holds a set of feature switches, display options and settings as plain properties, each backed
 * by a private field with no checks. Three static factory methods each build and return a new,
 * separately filled instance. The presets differ in which features are on, the name text, the
 * upgrade-day value, the drive size, the license key and what is shown. Because every call creates
 * a fresh object, changing a returned instance never affects later calls. No value is validated,
 * so any long, int or string, null included, is stored as given.
 */
namespace Customization
{
    public class Customization
    {
        /// <summary>
        /// The presets set this to -1 or 50; nothing in this class interprets the value or checks
        /// its range.
        /// </summary>
        private long driveSize;
        private string startText;
        /// <summary>
        /// The presets use 0 or 90; like every field, it is 0 on an instance built with new rather
        /// than through a preset.
        /// </summary>
        private int lookForUpgradeAfterDays;
        /// <summary>
        /// On a bare new instance, bool fields start false and string fields start null, so only
        /// the factory methods turn features on.
        /// </summary>
        private bool fileAndShredEnabled;
        private bool nagScreenEnabled;
        private bool serviceEnabled;
        private bool imEncryptionEnabled;
        private bool emailEncryptionEnabled;
        private bool textEncryptionEnabled;
        private bool driveEncryptionEnabled;
        private string name;       
        private string licenseKey;
        private bool showBuildNumber;
        private bool showLicenseInfo;
        
        public bool ShowLicenseInfo
        {
            get { return showLicenseInfo; }
            set { showLicenseInfo = value; }
        }

        public bool ShowBuildNumber
        {
            get { return showBuildNumber; }
            set { showBuildNumber = value; }
        }
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }


        public long DriveSize
        {
            get { return driveSize; }
            set { driveSize = value; }
        }

        public string StartText
        {
            get { return startText; }
            set { startText = value; }
        }

        public int LookForUpgradeAfterDays
        {
            get { return lookForUpgradeAfterDays; }
            set { lookForUpgradeAfterDays = value; }
        }
                
        public bool FileAndShredEnabled
        {
            get { return fileAndShredEnabled; }
            set { fileAndShredEnabled = value; }
        }

        public bool NagScreenEnabled
        {
            get { return nagScreenEnabled; }
            set { nagScreenEnabled = value; }
        }

        public bool ServiceEnabled
        {
            get { return serviceEnabled; }
            set { serviceEnabled = value; }
        }

        public bool ImEncryptionEnabled
        {
            get { return imEncryptionEnabled; }
            set { imEncryptionEnabled = value; }
        }

        public bool EmailEncryptionEnabled
        {
            get { return emailEncryptionEnabled; }
            set { emailEncryptionEnabled = value; }
        }

        public bool TextEncryptionEnabled
        {
            get { return textEncryptionEnabled; }
            set { textEncryptionEnabled = value; }
        }

        public bool DriveEncryptionEnabled
        {
            get { return driveEncryptionEnabled; }
            set { driveEncryptionEnabled = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// This preset turns on drive, text and file-and-shred features plus the nag screen, and
        /// leaves email, IM and service off. ShowBuildNumber is never assigned here, so it keeps
        /// its default of false.
        /// </summary>
        public static Customization GetNoCommCustomization()
        {
            Customization c = new Customization();

            c.DriveEncryptionEnabled = true;
            c.EmailEncryptionEnabled = false;
            c.FileAndShredEnabled = true;
            c.ImEncryptionEnabled = false;
            c.NagScreenEnabled = true;
            c.ServiceEnabled = false;
            c.TextEncryptionEnabled = true;
            c.Name = "Flexcrypt 2010 Without Com-Crypto";
            // Writing the fields directly has the same effect as using the properties, because
            // each setter only stores the value.
            c.lookForUpgradeAfterDays = 0;
            c.startText = null;
            c.DriveSize = -1;
            c.licenseKey = null;
            c.ShowLicenseInfo = true;
            return c;
        }

        /// <summary>
        /// This preset turns every feature switch on, shows the build number and license info, and
        /// leaves the license key and start text null. CustomizationManager uses this one.
        /// </summary>
        public static Customization GetNoCumstomization()
        {

            Customization c = new Customization();

            c.DriveEncryptionEnabled = true;
            c.EmailEncryptionEnabled = true;
            c.FileAndShredEnabled = true;
            c.ImEncryptionEnabled = true;
            c.NagScreenEnabled = true;
            c.ServiceEnabled = true;
            c.TextEncryptionEnabled = true;
            c.Name = "Flexcrypt 2010";
            c.lookForUpgradeAfterDays = 0;
            c.startText = null;
            c.DriveSize = -1;
            c.LicenseKey = null;
            c.ShowBuildNumber = true;
            c.ShowLicenseInfo = true;
            return c;
        }

        /// <summary>
        /// This preset has the same feature switches as GetNoCommCustomization, but sets the
        /// upgrade value to 90, the drive size to 50 and a fixed license key string, and hides both
        /// the build number and the license info.
        /// </summary>
        public static Customization GetComputerMagazinesCustomization()
        {
            Customization c = new Customization();

            c.DriveEncryptionEnabled = true;
            c.EmailEncryptionEnabled = false;
            c.FileAndShredEnabled = true;
            c.ImEncryptionEnabled = false;
            c.NagScreenEnabled = true;
            c.ServiceEnabled = false;
            c.TextEncryptionEnabled = true;
            c.Name = "Flexcrypt Lite";
            c.LookForUpgradeAfterDays = 90;
            c.StartText = null;
            c.DriveSize = 50;
            c.LicenseKey = "YOUR_LICENSE_KEY";
            c.ShowLicenseInfo = false;
            c.ShowBuildNumber = false;
            return c;
        }

    }
   
}
