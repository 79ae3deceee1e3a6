using System;
using System.IO;
using Microsoft.Win32;

namespace Flexcrypt.Tests
{
    /// <summary>
    /// Gives each test its own per-user folder (ApplicationData), and the test run its own Mono
    /// registry (MONO_REGISTRY_PATH, read once per process) with the install path set to build/.
    /// </summary>
    static class TestFolders
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "flexcrypt-tests", Guid.NewGuid().ToString("N"));
        public static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
        public static readonly string BuildDir = Path.Combine(RepoRoot, "build");

        static TestFolders()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\LanvoTor"))
                key.SetValue("path", BuildDir);
        }

        static Languages.LanguageManager language;

        /// <summary>A LanguageManager in English, reading build/Languages.dll.</summary>
        public static Languages.LanguageManager Language
        {
            get
            {
                if (language == null)
                    language = new Languages.LanguageManager(Languages.LanguageManager.m_EnglishCulture);
                language.ChangeLanguage(Languages.LanguageManager.m_EnglishCulture);
                return language;
            }
        }

        /// <summary>Puts the shipped templates in the common folder, as the installer does.</summary>
        public static void InstallCommonTemplates()
        {
            string common = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LanvoTor", "Flexcrypt");
            Directory.CreateDirectory(Path.Combine(common, "filters"));
            foreach (string file in Directory.GetFiles(Path.Combine(BuildDir, "config"), "*.config", SearchOption.AllDirectories))
                File.Copy(file, Path.Combine(common, file.Substring(Path.Combine(BuildDir, "config").Length + 1)), true);
        }

        public static string NewAppData()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, Guid.NewGuid().ToString("N")));
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Directory.CreateDirectory(Path.Combine(appData, "LanvoTor", "Flexcrypt"));
            return appData;
        }
    }
}
