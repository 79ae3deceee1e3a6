using System;
using System.IO;
using System.Windows.Forms;
using Management;
using Xunit;

namespace Flexcrypt.Tests
{
    public class SettingsTests
    {
        static string Template(string name) { return Path.Combine(TestFolders.BuildDir, "config", name); }

        [Fact]
        public void SystemConfigLoadsAndAChangedValueReadsBack()
        {
            string file = Path.Combine(TestFolders.NewAppData(), "LanvoTor", "Flexcrypt", "system.config");
            File.Copy(Template("system.config"), file);
            var s = new SystemSettings();
            s.LoadXmlFromFile(file);
            Assert.Equal("1.0", s.version);
            Assert.Equal(new object[] { "FltPOP3.dll", "FltIMAP.dll", "FltSMTP.dll", "FltMSN.dll", "FltICQ.dll" }, s.installedFilters.ToArray());
            Assert.Equal("English", ((ConfigSetting)s.settings["Language"]).value);
            Assert.Equal(true, ((ConfigSetting)s.settings["AskMinimize"]).value);
            Assert.Equal(0, ((ConfigSetting)s.settings["Registered"]).value);

            ((ConfigSetting)s.settings["Language"]).value = "German";
            ((ConfigSetting)s.settings["CompanyName"]).value = "Smith & <Sons>";
            ((ConfigSetting)s.settings["AskMinimize"]).value = false;
            ((ConfigSetting)s.settings["MessageTick"]).value = 7;
            s.SaveXmlToFile();

            var back = new SystemSettings();
            back.LoadXmlFromFile(file);
            Assert.Equal("Smith & <Sons>", ((ConfigSetting)back.settings["CompanyName"]).value);
            Assert.Equal(false, ((ConfigSetting)back.settings["AskMinimize"]).value);
            Assert.Equal(7, ((ConfigSetting)back.settings["MessageTick"]).value);
            Assert.Equal(5, back.installedFilters.Count);
            Assert.Equal(s.settings.Count, back.settings.Count);
            Assert.Equal("de-DE", Languages.LanguageManager.GetPreferredLanguage().Name);
        }

        [Fact]
        public void UpdateMakesTheFirstCopyAndMergesANewerTemplate()
        {
            string appData = TestFolders.NewAppData();
            TestFolders.InstallCommonTemplates();
            string user = appData + "\\LanvoTor\\Flexcrypt\\system.config";
            Assert.True(SystemSettings.needsUpdating(user, Template("system.config")));
            Assert.True(SystemSettings.update(user, Template("system.config")));
            Assert.True(File.Exists(Path.Combine(appData, "LanvoTor", "Flexcrypt", "filters", "FltMSN.config")));
            Assert.False(SystemSettings.needsUpdating(user, Template("system.config")));

            var mine = new SystemSettings();
            mine.LoadXmlFromFile(user);
            ((ConfigSetting)mine.settings["Email"]).value = "me@example.com";
            mine.settings.Remove("CompMode");
            mine.SaveXmlToFile();

            string newer = Path.Combine(appData, "newer.config");
            File.WriteAllText(newer, File.ReadAllText(Template("system.config")).Replace("<System version=\"1.0\">", "<System version=\"1.5\">")
                .Replace("<Filter>FltICQ.dll</Filter>", ""));
            Assert.True(SystemSettings.needsUpdating(user, newer));
            Assert.True(SystemSettings.update(user, newer));
            var merged = new SystemSettings();
            merged.LoadXmlFromFile(user);
            Assert.Equal("1.5", merged.version);
            Assert.Equal(4, merged.installedFilters.Count);
            Assert.Equal("me@example.com", ((ConfigSetting)merged.settings["Email"]).value);
            Assert.Equal("default", ((ConfigSetting)merged.settings["CompMode"]).value);
        }

        [Fact]
        public void FilterConfigLoadsAndUpdateMergesIt()
        {
            var f = new FilterSettings();
            f.LoadXmlFromFile(Template("filters\\FltPOP3.config"));
            Assert.Equal("POP3 Filter", f.filterName);
            Assert.Equal("1.0", f.filterVersion);
            Assert.Equal(true, ((ConfigSetting)f.settings["Active"]).value);
            Assert.Equal(110, ((ConfigSetting)f.settings["Port"]).value);
            var known = (ComboBox)((ConfigSetting)f.settings["processStatusKnown"]).value;
            Assert.Equal("Always", known.SelectedItem);
            Assert.Equal(2, ((ComboBox)((ConfigSetting)f.settings["processStatusUnknown"]).value).SelectedIndex);

            string dir = Path.Combine(TestFolders.NewAppData(), "filters");
            string user = Path.Combine(dir, "FltPOP3.config");
            Assert.True(FilterSettings.update(user, Template("filters/FltPOP3.config")));
            var mine = new FilterSettings();
            mine.LoadXmlFromFile(user);
            ((ComboBox)((ConfigSetting)mine.settings["processStatusKnown"]).value).SelectedIndex = 1;
            mine.settings.Remove("Port");
            mine.SaveXmlToFile();

            string newer = Path.Combine(dir, "template.config");
            File.WriteAllText(newer, File.ReadAllText(Template("filters/FltPOP3.config")).Replace("version=\"1.0\" name", "version=\"2.0\" name"));
            Assert.True(FilterSettings.update(user, newer));
            var merged = new FilterSettings();
            merged.LoadXmlFromFile(user);
            Assert.Equal("2.0", merged.version);
            Assert.Equal(110, ((ConfigSetting)merged.settings["Port"]).value);
            Assert.Equal(1, ((ComboBox)((ConfigSetting)merged.settings["processStatusKnown"]).value).SelectedIndex);
        }

        [Fact]
        public void MissingFilesFailAsTheCodeReports()
        {
            string missing = Path.Combine(TestFolders.NewAppData(), "none.config");
            Assert.ThrowsAny<IOException>(() => new SystemSettings().LoadXmlFromFile(missing));
            Assert.ThrowsAny<IOException>(() => new FilterSettings().LoadXmlFromFile(missing));
            Assert.False(FilterSettings.update(missing, missing + ".template"));
            Assert.False(SystemSettings.update(missing, missing + ".template"));
        }
    }
}
