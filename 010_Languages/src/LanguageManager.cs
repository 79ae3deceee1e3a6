using System;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Resources;
using Microsoft.Win32;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace Languages
{
    public class LanguageManager
    {
        // Resource manager for the localized strings.
        private ResourceManager m_ResourceManager;

        // Culture for all supported languages
        public static CultureInfo m_EnglishCulture = new CultureInfo("en-US");
        public static CultureInfo m_FrenchCulture = new CultureInfo("fr-FR");
        public static CultureInfo m_SpanishCulture = new CultureInfo("es-ES");
        public static CultureInfo m_GermanCulture = new CultureInfo("de-DE");
        public static CultureInfo m_ChineseCulture = new CultureInfo("zh-CN");

        // Retrieves language constraint given an input string.
        public static CultureInfo GetLanguageFromString(string language)
        {
            // Unrecognised names give English. Matching ignores case, and each test is
            // independent, so the last matching test decides.
            CultureInfo cultureInfo = m_EnglishCulture;
            // English is the default.
            if (language.ToLower() == "english")
            {
                cultureInfo = m_EnglishCulture;
            }
            if (language.ToLower() == "spanish")
            {
                cultureInfo = m_SpanishCulture;
            }

            if (language.ToLower() == "german")
            {
                    cultureInfo = m_GermanCulture;
            }

            if (language.ToLower() == "chinese")
            {
                cultureInfo = m_ChineseCulture;
             }

            return cultureInfo;
        }


        // Retrieves the installation path of the system
        // from the registry.
        private static string GetSystemPath()
        {
            RegistryKey rk = Registry.LocalMachine;
            // The native registry view is read first. When it has no path value, the 32-bit
            // redirected view under WoW6432Node is tried.
            RegistryKey sk1 = rk.OpenSubKey("SOFTWARE\\LanvoTor", false);
            string path = sk1 == null ? null : (string)sk1.GetValue("path");
            if (path == null)
            {
                sk1 = rk.OpenSubKey("SOFTWARE\\WoW6432Node\\LanvoTor", false);
                path = (string)sk1.GetValue("path");
            }
            // Null when neither view has a path value.
            return path;
        }

        public LanguageManager(CultureInfo culture)
        {
            // Get installation path for software, the language
            // assembly is located in the install directory.
            string path = GetSystemPath();

             // The base name must match the resource embedded in Languages.dll, which is loaded
             // from the install folder read from the registry.
             m_ResourceManager = new ResourceManager("Languages.Language",
                                 Assembly.LoadFrom(path + @"\Languages.dll"));
      
            // Sets the UI culture of the calling thread only. GetString reads CurrentUICulture, so
            // lookups on other threads use their own culture.
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        //Retrieves the preferred language that the user has selected, 
		// the default is english language.
        public static CultureInfo GetPreferredLanguage() 
        {
            // Default is english always.
            CultureInfo cinfo = m_EnglishCulture;
            // Any failure reading or parsing the settings file, including a missing file, leaves
            // English as the result.
            try 
            {
                // Get the path of the settings file.
                String path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                String configpath;

                // For example, this resolves to the roaming AppData folder followed by
                // \LanvoTor\Flexcrypt\system.config.
                configpath = path + @"\LanvoTor\Flexcrypt";
                configpath = configpath + @"\system.config";

				// Get language option.
                string langOption = GetSettingValue(configpath, "Language");
                
                if (langOption == null)
                    cinfo = m_EnglishCulture;
                else
                {
                    // Check the value contained in the entry.
                    if (langOption.ToLower() == "english")
                    {
                        cinfo = m_EnglishCulture;
                    }

                    if (langOption.ToLower() == "spanish")
                    {
                        cinfo = m_SpanishCulture;
                    }

                    if (langOption.ToLower() == "german")
                    {
                        cinfo = m_GermanCulture;
                    }

                    if (langOption.ToLower() == "chinese")
                    {
                        cinfo = m_ChineseCulture;
                    }

                }

             } catch (Exception)
            {
                // Make sure to return english as the default.
                cinfo = m_EnglishCulture;
            }

            return cinfo;
        }

        // Base on the name of the xml settings file, gets the
        // options from there.
        static string GetSettingValue(string path, string key)
        {
            // Create a new XmlDocument
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // file.
            doc.XmlResolver = null;
            doc.Load(path);

            XmlNodeList nodes;
            // Create a new XmlNode and set it to the document root element
            XmlNode rootNode = doc.DocumentElement;
            XmlNode node = null;

            // Set up a nodelist containing the children of rootNode
            nodes = rootNode.SelectNodes("/System/Settings");

            // if nodes returns is greater than 0 then there is something to process
            if (nodes.Count > 0)
            {
                Console.Out.WriteLine("nodes:" + nodes.Item(0).ChildNodes.Count);
                for (int i = 0; i < (nodes.Item(0).ChildNodes.Count); i++)
                {
                    node = nodes.Item(0).ChildNodes[i];
                    // The comparison is exact and case-sensitive. The first child whose name
                    // attribute matches wins, so later duplicates are ignored.
                    if (node.Attributes["name"].Value.Equals(key))
                    {
                        return node.InnerText;
                    }
                }
            }
            // Null means the key was not found, and the caller treats that as English.
            return null;
        }

        public void ChangeLanguage(CultureInfo culture)
        {
            // Affects only the calling thread, the same as the constructor.
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        public CultureInfo GetCurrentLanguage()
        {
            return Thread.CurrentThread.CurrentUICulture;
        }

        // Gets a localized string.  
        public string GetLocalizedString(string entryName)
        {
            // Both fallback paths always produce non-null text, so the Replace below never sees
            // null.
            string value = null;
       
                try
                {
                    // Load string from the resource primarily
                    // first
                    value = m_ResourceManager.GetString(entryName);

                    // If result was null, try to get it again.
                    if (value == null)
                        value = GetStandardEnglishEntry(entryName);
                }
                catch (Exception)
                {
                    // In this case try to get it again.
                    value = GetStandardEnglishEntry(entryName);
                }

                // Every $$NL$$ marker becomes the platform line break. For example, "A$$NL$$B"
                // becomes A and B on separate lines.
                value = value.Replace("$$NL$$", Environment.NewLine);

            // Substitute the newline commands that we use in the strings.

            return value;
        }

        // Will look for the entry once more.  This function is used
        // if we cannot find a particular entry, and returns an error
        // text if it still cannot be found.
        private string GetStandardEnglishEntry(string entryName)
        {
            string entryValue = null;
            // Save current culture
            CultureInfo previousCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Try to load it again.
                try
                {
                    // Returns the error text, never null, so callers can use the result directly.
                    entryValue = m_ResourceManager.GetString(entryName);
                    if (entryValue == null)
                        entryValue = "Error: Could not get string.";
                }
                catch(Exception)
                {
                    entryValue = "Error: Could not get string.";
                }
            }
            finally
            {
                // Reset back to the previous UI, inside the finaly block so 
                // that even the event of an exception the correct operation
                // takes place.
                Thread.CurrentThread.CurrentUICulture = previousCulture;
            }

            // Return string that we found.
            return entryValue;
        }


    }
}
