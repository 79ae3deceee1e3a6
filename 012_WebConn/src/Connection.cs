using System;
using System.IO;
using System.Net;
using System.Text;
using System.Net.NetworkInformation;
using WebConn.Properties;

namespace WebConn
{
	/// <summary>
	/// This class provides connection methods
	/// </summary>
	public class Connection
	{
		public Connection()
		{
		}

        public static string pass = "YOUR_PASSWORD";

        // Ticker: registers activities of a user under a PC
        public static bool PerformTicker(int messageTicks, int installTicks, int imMessageTicks)
        {
            string that = Settings.Default.WebConn_TickerBaseUrl + "ticker.php" + "?data=";
            string mac;
            string str;
            try
            {
                mac = "DUMMYMAC";
                // Fields are joined with '_' as install, message, IM message, MAC. For example,
                // installTicks 3, messageTicks 12 and imMessageTicks 5 give "SEMSEC_3_12_5_DUMMYMAC".
                str = "SEMSEC_" + installTicks + "_" + messageTicks + "_" + imMessageTicks + "_" + mac;

                // The data is escaped, so a field holding '&', '#' or '+' reaches the server whole.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(that + Uri.EscapeDataString(str));
                req.MaximumAutomaticRedirections = 4;
                // This limit is in kilobytes, so response headers may total 4 KB.
                req.MaximumResponseHeadersLength = 4;
                req.ReadWriteTimeout = 10000;
                // Both timeouts are in milliseconds, giving 10 seconds each.
                req.Timeout = 10000;
                req.Credentials = CredentialCache.DefaultCredentials;
                HttpWebResponse resp2 = (HttpWebResponse)req.GetResponse();
                Stream receiveStream2 = resp2.GetResponseStream();
                StreamReader readStream2 = new StreamReader(receiveStream2, Encoding.UTF8);
                string ret2 = readStream2.ReadToEnd();
                resp2.Close();
                readStream2.Close();

                // Only a body of "SUCCESS", ignoring surrounding whitespace, counts. An error
                // status or a timeout throws and also yields false.
                if (ret2.Trim() != "SUCCESS")
                    return false;

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public static bool PerformRegistration(string fName, string lName, string cName, string email, string use)
        {
            string that, mac, str;

            try
            {
                that = Settings.Default.WebConn_TickerBaseUrl + "register.php" + "?data=";
                mac = "DUMMYMAC";

                // An empty company name is sent as "N/A" so that no field between separators is
                // blank.
                if (cName == "")
                {
                    cName = "N/A";
                }

                // '!' separates the fields below, so it is replaced in these values to keep each
                // one a single field. A null argument throws here and yields false.
                fName = fName.Replace('!', '_');
                lName = lName.Replace('!', '_');
                cName = cName.Replace('!', '_');
                email = email.Replace('!', '_');

                str = "SEMSEC!" + fName + "!" + lName + "!" + cName + "!" + email + "!" + use + "!" + mac;

                // The data is escaped, so a field holding '&', '#' or '+' reaches the server whole.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(that + Uri.EscapeDataString(str));
                req.MaximumAutomaticRedirections = 4;
                req.MaximumResponseHeadersLength = 4;
                req.ReadWriteTimeout = 10000;
                req.Timeout = 10000;
                req.Credentials = CredentialCache.DefaultCredentials;
                HttpWebResponse resp2 = (HttpWebResponse)req.GetResponse();
                Stream receiveStream2 = resp2.GetResponseStream();
                StreamReader readStream2 = new StreamReader(receiveStream2, Encoding.UTF8);
                string ret2 = readStream2.ReadToEnd();
                resp2.Close();
                readStream2.Close();

                if (ret2.Trim() != "SUCCESS")
                    return false;

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        // Version check: the server answers the newest build number on its first line and the
        // text to show on the rest. Network errors throw; the caller catches them.
        public static VersionData GetNewestVersionOfFlexcrypt()
        {
            WebClient client = new WebClient();
            string[] lines = client.DownloadString(Settings.Default.WebConn_TickerBaseUrl + "version.php").Split(new char[] { '\n' }, 2);
            VersionData data = new VersionData();
            data.build = int.Parse(lines[0].Trim());
            data.information = lines.Length > 1 ? lines[1].Trim() : "";
            return data;
        }

        public static bool PerformInvite(string from, string to)
        {
            bool ret = true;
            try
            {
                com.flexcrypt.www.FlexcryptService srv = new com.flexcrypt.www.FlexcryptService();
                // The service's result is returned as is. Any exception gives false.
                ret = srv.Send("YOUR_SERVICE_KEY", from, to, "Invitation to start using FlexcryptFree");
            }
            catch (Exception e)
            {
                ret = false;
            }
            return ret;
        }

        public static bool PerformInviteWithBizLicense(string from, string to)
        {
            bool ret = true;
            try
            {
                com.flexcrypt.www.FlexcryptService srv = new com.flexcrypt.www.FlexcryptService();
                ret = srv.SendWithBizLicense("YOUR_SERVICE_KEY", from, to, "Invitation to start using FlexcryptBiz");
            }
            catch (Exception e)
            {
                ret = false;
            }
            return ret;
        }
    }

    /// <summary>
    /// The newest version offered by the vendor: its build number and a text for the user.
    /// </summary>
    public class VersionData
    {
        public int build;
        public string information;
    }
}
