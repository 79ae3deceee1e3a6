using System;
using System.IO;

namespace Flexcrypt.Tests
{
    /// <summary>Gives each test its own per-user folder (ApplicationData) and registry.</summary>
    static class TestFolders
    {
        public static string NewAppData()
        {
            string root = Path.Combine(Path.GetTempPath(), "flexcrypt-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Directory.CreateDirectory(Path.Combine(appData, "LanvoTor", "Flexcrypt"));
            return appData;
        }
    }
}
