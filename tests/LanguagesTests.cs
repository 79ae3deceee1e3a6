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
            Assert.Equal("en-US", LanguageManager.GetLanguageFromString("French").Name);
        }

        [Fact]
        public void PreferredLanguageComesFromSystemConfig()
        {
            string home = TestFolders.NewAppData();
            File.WriteAllText(Path.Combine(home, "LanvoTor", "Flexcrypt", "system.config"),
                "<System><Settings><Setting name=\"Email\">a@b.c</Setting><Setting name=\"Language\">German</Setting></Settings></System>");
            Assert.Equal("de-DE", LanguageManager.GetPreferredLanguage().Name);

            File.Delete(Path.Combine(home, "LanvoTor", "Flexcrypt", "system.config"));
            Assert.Equal("en-US", LanguageManager.GetPreferredLanguage().Name);
        }
    }
}
