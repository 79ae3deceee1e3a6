// Stand-in for the QLM licence library, whose licence server and key format can't be had here.
// It refuses every key, always: no key, setting or date makes a key valid, and nothing can be
// configured to change that.
namespace QlmLicenseLib
{
	/// <summary>The licence of one product version, checked key by key.</summary>
	public class QlmLicense
	{
		public QlmLicense(int productId, string productName, int majorVersion, int minorVersion, string encryptionKey, string productGuid)
		{
			ProductId = productId;
			ProductName = productName;
			MajorVersion = majorVersion;
			MinorVersion = minorVersion;
		}

		public int ProductId { get; private set; }
		public string ProductName { get; private set; }
		public int MajorVersion { get; private set; }
		public int MinorVersion { get; private set; }

		/// <summary>Checks a key: always refused, with no days left and no features.</summary>
		public bool Validate(string key, out int daysLeft, out int features)
		{
			daysLeft = 0;
			features = 0;
			return false;
		}
	}
}
