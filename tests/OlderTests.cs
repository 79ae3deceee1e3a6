/*
 * Drives the filter settings window and the encrypted-drive windows through real dialogs,
 * answering their message boxes and child dialogs with the Ui helper. Settings come from copies of
 * the shipped config files, and the filter window is edited through its property grid by setting
 * entry values. Message texts are turned back into resource keys, so the assertions do not depend
 * on the English wording.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Management;
using Xunit;

namespace Flexcrypt.Tests
{
    /// <summary>The classes of the older version: the filter and drive windows.</summary>
    public class OlderTests
    {
        readonly string dir = Path.Combine(TestFolders.Root, "older-" + Guid.NewGuid().ToString("N"));

        public OlderTests() { Directory.CreateDirectory(dir); }

        FilterSettings Pop3()
        {
            // File.Copy does not overwrite, so Pop3 can run only once per test instance.
            string file = Path.Combine(dir, "FltPOP3.config");
            File.Copy(Path.Combine(TestFolders.BuildDir, "config", "filters", "FltPOP3.config"), file);
            var fs = new FilterSettings();
            fs.LoadXmlFromFile(file);
            return fs;
        }

        /// <summary>Edits the grid entry labelled label as a user would (Mono's GridEntry.SetValue).</summary>
        static void Edit(PropertyGrid grid, string label, object value)
        {
            // Climbs from the selected item to the root so that every entry is searched, not only
            // the selected branch.
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            // First throws if no entry carries that label, which fails the test.
            GridItem item = Flatten(root).First(i => i.Label == label);
            // SetValue's second parameter is an out string; C# evaluates arguments left to right,
            // so args[1] is read after Invoke has filled it and serves as the assertion message
            // when the call returns false.
            object[] args = { value, null };
            Assert.True((bool)item.GetType().GetMethod("SetValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new[] { typeof(object), typeof(string).MakeByRefType() }, null).Invoke(item, args), (string)args[1]);
        }

        /// <summary>
        /// Walks the tree depth-first, yielding each item before its children.
        /// </summary>
        static IEnumerable<GridItem> Flatten(GridItem item)
        {
            yield return item;
            foreach (GridItem child in item.GridItems)
                foreach (GridItem i in Flatten(child))
                    yield return i;
        }

        static ConfigSetting Setting(FilterSettings fs, string name) { return (ConfigSetting)fs.settings[name]; }

        [Fact]
        public void FilterConfigWindowWritesEditedValuesBackIntoTheFiltersSettings()
        {
            FilterSettings fs = Pop3();
            var w = new FilterConfigWindow(fs);
            // Edits are made while the dialog is showing; closing it writes them into fs, where
            // Port becomes 995 and the Ask choice becomes combo index 2.
            Ui.ShowDialog(w, f =>
            {
                var grid = Ui.Field<LanvoTor.CustomPropertyGrid>(f, "propGridFilterSettings");
                Edit(grid, "PortProperty", 995);
                Edit(grid, "processStatusKnownProperty", "Ask");
                f.Close();
            });
            Assert.Equal(995, Setting(fs, "Port").value);
            Assert.Equal(2, ((ComboBox)Setting(fs, "processStatusKnown").value).SelectedIndex);
        }

        [Fact]
        public void DriveConfigWindowMakesAMissingDriveWithAConfirmedPasswordAndTheOldOneChangesIt()
        {
            var settings = new SystemSettings();
            settings.LoadXmlFromFile(Path.Combine(TestFolders.BuildDir, "config", "system.config"));
            // The settings are read from the build copy, but fullFileName points into the test
            // folder, so the window's save lands there and File.Exists can check it.
            settings.fullFileName = Path.Combine(dir, "system.config");
            string image = Path.Combine(dir, "drive.img");
            // The image does not exist yet, so the window shows the NoDisk message, answered Yes,
            // before asking for a password.
            var w = new DriveConfigWindow(settings, TestFolders.Language, null, image, "FREE");
            var refused = new List<string>();
            var shown = Ui.AnswerMessageBoxes(DialogResult.Yes, () =>
                Ui.AnswerDialogs<InitPasswordDriveWindow>(p =>
                {
                    // Three tries in order: a mismatched pair gives the Confirm message, a
                    // matching three-letter pair gives Short, and a matching four-letter pair is
                    // accepted.
                    foreach (var pair in new[] { new[] { "abcd", "abce" }, new[] { "abc", "abc" }, new[] { "abcd", "abcd" } })
                    {
                        Ui.Field<DevComponents.DotNetBar.Controls.TextBoxX>(p, "textBoxXPassword").Text = pair[0];
                        p.textBoxXConfirmPassword.Text = pair[1];
                        Ui.Call(p, "buttonOk_Click");
                    }
                }, () => Ui.ShowDialog(w, f =>
                {
                    Assert.Equal("50.00 Mb", Ui.Field<DevComponents.DotNetBar.LabelX>(f, "labelXCapacityMb").Text);
                    Ui.Call(f, "buttonOk_Click");
                })));
            // The message order follows the steps above: missing disk, then mismatch, then too
            // short.
            Assert.Equal(new[] { "Flexcrypt.DriveConfigForm.MSG.NoDisk", "Flexcrypt.ChangePasswordDriveForm.MSG.Confirm", "Flexcrypt.ChangePasswordDriveForm.MSG.Short" },
                shown.Select(t => Key(t)));
            Assert.True(File.Exists(settings.fullFileName));

            // The drive is reopened from the image; ChangePassword with the same old and new
            // password returns true only if abcd is now its password.
            var drive = new Flexcrypt.FlexcryptDrive(image);
            Assert.True(drive.ChangePassword("abcd", "abcd"));
            var change = new ChangePasswordDriveWindow(drive, TestFolders.Language);
            // Each try fills in the given old password and the same new password twice, then
            // presses OK.
            Action<string> tryOld = old =>
            {
                Ui.Field<DevComponents.DotNetBar.Controls.TextBoxX>(change, "textBoxXOld").Text = old;
                Ui.Field<DevComponents.DotNetBar.Controls.TextBoxX>(change, "textBoxXPassword").Text = "wxyz";
                Ui.Field<DevComponents.DotNetBar.Controls.TextBoxX>(change, "textBoxXConfirmPassword").Text = "wxyz";
                Ui.Call(change, "buttonOk_Click");
            };
            // A wrong old password reports NotChanged; the right one reports Changed, after which
            // wxyz opens the image.
            Assert.Equal("Flexcrypt.ChangePasswordDriveForm.MSG.NotChanged", Key(Assert.Single(Ui.AnswerMessageBoxes(DialogResult.OK, () => tryOld("nope")))));
            Assert.Equal("Flexcrypt.ChangePasswordDriveForm.MSG.Changed", Key(Assert.Single(Ui.AnswerMessageBoxes(DialogResult.OK, () => tryOld("abcd")))));
            Assert.True(new Flexcrypt.FlexcryptDrive(image).ChangePassword("wxyz", "wxyz"));
        }

        /// <summary>The key of an English text of Language.resx.</summary>
        static string Key(string text)
        {
            // Compares each candidate key's localized text with the shown text; an unmatched text
            // is returned as is, so an unexpected message appears verbatim in the failure.
            foreach (string key in new[] { "Flexcrypt.DriveConfigForm.MSG.NoDisk", "Flexcrypt.ChangePasswordDriveForm.MSG.Confirm", "Flexcrypt.ChangePasswordDriveForm.MSG.Short",
                "Flexcrypt.ChangePasswordDriveForm.MSG.NotChanged", "Flexcrypt.ChangePasswordDriveForm.MSG.Changed" })
                if (TestFolders.Language.GetLocalizedString(key) == text)
                    return key;
            return text;
        }
    }
}
