/*
 * Tests the language support: mapping language names to cultures, reading the preferred language
 * from system.config, and looking up texts per culture. The last test scans the program's own
 * sources for literal keys and checks that each one exists in every culture of the built
 * Languages.dll. The preferred-language and text tests call TestFolders.NewAppData first.
 */
using System;
using System.Globalization;
using System.IO;
using Languages;
using Xunit;

namespace Flexcrypt.Tests
{
    public class LanguagesTests
    {
        [Fact]
        public void LanguageNamesMapToTheirCultures()
        {
            Assert.Equal("es-ES", LanguageManager.GetLanguageFromString("Spanish").Name);
            Assert.Equal("de-DE", LanguageManager.GetLanguageFromString("german").Name);
            Assert.Equal("zh-CN", LanguageManager.GetLanguageFromString("CHINESE").Name);
            Assert.Equal("en-US", LanguageManager.GetLanguageFromString("English").Name);
            // Names are matched without regard to case. A name with no culture of its own, such as
            // French, falls back to en-US.
            Assert.Equal("en-US", LanguageManager.GetLanguageFromString("French").Name);
        }

        [Fact]
        public void PreferredLanguageComesFromSystemConfig()
        {
            string home = TestFolders.NewAppData();
            // File.WriteAllText creates no folders, so this relies on LanvoTor\Flexcrypt already
            // existing under the returned folder. The language is taken from the Setting named
            // Language, not from the first Setting.
            File.WriteAllText(Path.Combine(home, "LanvoTor", "Flexcrypt", "system.config"),
                "<System><Settings><Setting name=\"Email\">a@b.c</Setting><Setting name=\"Language\">German</Setting></Settings></System>");
            Assert.Equal("de-DE", LanguageManager.GetPreferredLanguage().Name);

            File.Delete(Path.Combine(home, "LanvoTor", "Flexcrypt", "system.config"));
            // Without system.config the preferred language falls back to en-US.
            Assert.Equal("en-US", LanguageManager.GetPreferredLanguage().Name);
        }
    }
}

namespace Flexcrypt.Tests
{
    public class LanguageTextsTests
    {
        [Fact]
        public void TextsComeFromLanguagesDllInTheCurrentLanguage()
        {
            TestFolders.NewAppData();
            var lm = new LanguageManager(LanguageManager.m_EnglishCulture);
            Assert.Equal("Cancel", lm.GetLocalizedString("Cancel"));
            Assert.Equal("The following components are not online:" + Environment.NewLine,
                lm.GetLocalizedString("Flexcrypt.MainForm.Text.FollowingComponents"));
            // An unknown key gives this fixed error text instead of throwing or returning null.
            Assert.Equal("Error: Could not get string.", lm.GetLocalizedString("No.Such.Key"));

            lm.ChangeLanguage(LanguageManager.m_SpanishCulture);
            // ChangeLanguage switches the same instance, so later lookups come from the new
            // culture.
            Assert.Equal("Cancelar", lm.GetLocalizedString("Cancel"));
            lm.ChangeLanguage(LanguageManager.m_GermanCulture);
            Assert.Equal("Abbrechen", lm.GetLocalizedString("Cancel"));
            lm.ChangeLanguage(LanguageManager.m_ChineseCulture);
            Assert.Equal("取消", lm.GetLocalizedString("Cancel"));
            lm.ChangeLanguage(LanguageManager.m_EnglishCulture);
        }

        [Fact]
        public void EveryKeyTheCodeAsksForIsInEveryLanguage()
        {
            var keys = new System.Collections.Generic.SortedSet<string>();
            // Only calls with a single string literal are collected. Files under any tests folder
            // are skipped, so keys used only by tests do not count.
            foreach (string file in System.IO.Directory.GetFiles(TestFolders.RepoRoot, "*.cs", System.IO.SearchOption.AllDirectories))
                if (!file.Contains(System.IO.Path.DirectorySeparatorChar + "tests" + System.IO.Path.DirectorySeparatorChar))
                    foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(
                        File.ReadAllText(file), "GetLocalizedString\\s*\\(\\s*\"([^\"]+)\"\\s*\\)"))
                        keys.Add(m.Groups[1].Value);
            // Guards against a scan that finds nothing, for example from a wrong repository root,
            // which would let the check below pass with no keys.
            Assert.True(keys.Count > 300);

            var rm = new System.Resources.ResourceManager("Languages.Language",
                System.Reflection.Assembly.LoadFrom(Path.Combine(TestFolders.BuildDir, "Languages.dll")));
            foreach (string culture in new[] { "", "es-ES", "de-DE", "zh-CN" })
            {
                // tryParents is false, so each culture's own set must hold every key. A gap cannot
                // be hidden by falling back to the neutral resources, which the empty culture name
                // loads.
                var set = rm.GetResourceSet(new CultureInfo(culture), true, false);
                Assert.NotNull(set);
                var missing = new System.Collections.Generic.List<string>();
                foreach (string key in keys)
                    if (string.IsNullOrEmpty(set.GetString(key)))
                        missing.Add(key);
                // The failure message lists every key missing for that culture.
                Assert.True(missing.Count == 0, culture + " lacks " + string.Join(", ", missing));
            }
        }
    }
}
