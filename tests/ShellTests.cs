using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvviTix;
using EvviTix.GUI;
using Ionic.Zip;
using Xunit;
using EZShell = LogicNP.EZShellExtensions;
using Mt = MiniTools.UI.Explorer;

namespace Flexcrypt.Tests
{
    /// <summary>The Explorer extensions, driven through the stand-ins of their hosts, and RegisterCOM.</summary>
    public class ShellTests
    {
        /// <summary>
        /// A unique folder per instance, so archives and deletions from one test never meet
        /// another's files.
        /// </summary>
        readonly string dir = Path.Combine(TestFolders.Root, "shell-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for every test, so each starts from report.txt holding
        /// "report" and docs/a.txt and docs/sub/b.txt holding "a" and "b"; the archive checks
        /// compare against exactly these contents.
        /// </summary>
        public ShellTests()
        {
            TestFolders.NewAppData();
            Directory.CreateDirectory(Path.Combine(dir, "docs", "sub"));
            File.WriteAllText(Path.Combine(dir, "report.txt"), "report");
            File.WriteAllText(Path.Combine(dir, "docs", "a.txt"), "a");
            File.WriteAllText(Path.Combine(dir, "docs", "sub", "b.txt"), "b");
        }

        string P(string name) { return Path.Combine(dir, name); }

        /// <summary>Answers the encrypt form opened by click with the passwords, first mismatched if retype differs; the boxes shown.</summary>
        static List<string> Encrypt(string password, string retype, Action click, List<string> proposed)
        {
            var shown = new List<string>();
            // The handler runs when click opens an EncryptForm. It records the proposed archive
            // name before typing the passwords, presses OK through its click handler, and keeps
            // the text of every message box raised meanwhile, each answered with OK.
            Ui.AnswerDialogs<EncryptForm>(f =>
            {
                proposed.Add(f.textBoxXArchiveName.Text);
                f.textBoxXPassword.Text = password;
                f.textBoxXRetype.Text = retype;
                shown.AddRange(Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(f, "buttonXOk_Click")));
                // A form still open after OK means the input was refused; closing it ends the
                // dialog so that click can return.
                if (f.Visible)
                    f.Close();
            }, click);
            return shown;
        }

        static Dictionary<string, string> Open(string archive, string password)
        {
            // Maps each entry name to its UTF-8 text, asserting along the way that every entry is
            // WinZip AES-256. A wrong password makes extraction throw BadPasswordException, which
            // the first test relies on.
            using (ZipFile zip = ZipFile.Read(archive))
                return zip.Entries.ToDictionary(e => e.FileName, e =>
                {
                    Assert.Equal(EncryptionAlgorithm.WinZipAes256, e.Encryption);
                    var data = new MemoryStream();
                    e.ExtractWithPassword(data, password);
                    return System.Text.Encoding.UTF8.GetString(data.ToArray());
                });
        }

        [Fact]
        public void EncryptWritesAnAes256ExeOfTheSelectionAndRefusesMismatchedPasswordsAndAnExistingArchive()
        {
            var extension = new EZShellContextMenuExtension();
            string[] paths = { P("report.txt"), P("docs") };
            var menu = EZShell.Explorer.Menu(extension, paths);
            var proposed = new List<string>();

            // "secret" against "other" must give exactly one box and write no archive.
            var shown = Encrypt("secret", "other", () => EZShell.Explorer.Execute(extension, menu, "encrypt"), proposed);
            Assert.Equal("The passwords do not match. Please retype the password.", Assert.Single(shown));
            Assert.False(File.Exists(P("report.exe")));

            Assert.Empty(Encrypt("secret", "secret", () => EZShell.Explorer.Execute(extension, menu, "encrypt"), proposed));
            // Both attempts so far proposed "report", the first selected item without its
            // extension, and the good one wrote report.exe beside it.
            Assert.Equal(new[] { "report", "report" }, proposed);
            // Entries keep their path relative to the selection's folder, so a.txt inside docs
            // becomes "docs/a.txt".
            Assert.Equal(new Dictionary<string, string> { { "report.txt", "report" }, { "docs/a.txt", "a" }, { "docs/sub/b.txt", "b" } }, Open(P("report.exe"), "secret"));
            Assert.Throws<BadPasswordException>(() => Open(P("report.exe"), "wrong"));

            // The length is kept so the refused third attempt can be shown to have left the
            // archive unchanged.
            long written = new FileInfo(P("report.exe")).Length;
            shown = Encrypt("x", "x", () => EZShell.Explorer.Execute(extension, menu, "encrypt"), proposed);
            Assert.Equal("An archive with this name already exists. Please choose another name.", Assert.Single(shown));
            Assert.Equal(written, new FileInfo(P("report.exe")).Length);
        }

        [Fact]
        public void SecureDeleteAsksAboutTheSelectionAndOnYesOverwritesAndDeletesIt()
        {
            var extension = new EZShellContextMenuExtension();
            // Answering No must leave everything in place; the box names a single selected path,
            // and two paths are summed up as "these 2 items".
            Func<string[], List<string>> askNo = paths =>
                Ui.AnswerMessageBoxes(DialogResult.No, () => EZShell.Explorer.Execute(extension, EZShell.Explorer.Menu(extension, paths), "shred"));
            Assert.Contains(P("report.txt"), Assert.Single(askNo(new[] { P("report.txt") })));
            Assert.Contains(P("docs"), Assert.Single(askNo(new[] { P("docs") })));
            Assert.Contains("these 2 items", Assert.Single(askNo(new[] { P("report.txt"), P("docs") })));
            Assert.True(File.Exists(P("report.txt")) && File.Exists(P("docs/sub/b.txt")));

            // With Yes, the file and the whole docs tree, including its subfolder, are removed.
            Ui.AnswerMessageBoxes(DialogResult.Yes, () =>
                EZShell.Explorer.Execute(extension, EZShell.Explorer.Menu(extension, new[] { P("report.txt"), P("docs") }), "shred"));
            Assert.False(File.Exists(P("report.txt")));
            Assert.False(Directory.Exists(P("docs")));
        }

        [Fact]
        public void TheShredderOverwritesEachFileInSevenPassesWithAFiniteTimeLeftAndRemovesTheFolders()
        {
            // A zero-filled 200 KiB file whose progress reports are picked out below by name.
            File.WriteAllBytes(P("docs/small.bin"), new byte[200 * 1024]);
            Type shredderType = typeof(EZShellContextMenuExtension).Assembly.GetType("EvviTix.FileShredder");
            // Passing true lets Activator use a non-public parameterless constructor.
            object shredder = Activator.CreateInstance(shredderType, true);
            var reports = new List<ShredderProgressChangedEventArgs>();
            bool done = false;
            shredderType.GetEvent("ShredderProgressChanged").AddEventHandler(shredder,
                new EventHandler<ShredderProgressChangedEventArgs>((s, e) => reports.Add(e)));
            shredderType.GetEvent("ShredderCompleted").AddEventHandler(shredder,
                new System.ComponentModel.AsyncCompletedEventHandler((s, e) => done = true));
            var form = new Form();
            // ShredAsync starts only once the dialog's message loop is running; the 20 ms timer
            // polls the completion flag and closes the form, which makes ShowDialog return.
            form.Shown += delegate { shredderType.GetMethod("ShredAsync").Invoke(shredder, new object[] { new[] { P("docs") } }); };
            var timer = new Timer { Interval = 20 };
            timer.Tick += delegate { if (done) form.Close(); };
            timer.Start();
            form.ShowDialog();
            timer.Dispose();

            Assert.Null(shredderType.GetField("lastError").GetValue(shredder));
            Assert.False(Directory.Exists(P("docs")));
            var small = reports.Where(r => r.CurrentFile.EndsWith("small.bin")).ToList();
            // One report of -1 comes first, then one per pass: 14 times the pass number for passes
            // one to six, which is 100/7 in integer arithmetic, and 100 for the seventh.
            Assert.Equal(new[] { -1, 14, 28, 42, 56, 70, 84, 100 }, small.Select(r => r.PercentageCurrentFile));
            // Every estimate must be finite, including the earliest ones.
            Assert.All(reports, r => Assert.False(double.IsInfinity(r.TimeLeftSeconds) || double.IsNaN(r.TimeLeftSeconds)));

            // A file that can't be opened for writing is kept, and Shred says it failed.
            File.WriteAllText(P("locked.txt"), "kept");
            // This constructor takes a single FileInfo. The reader below shares the file for
            // reading only, so opening it for writing fails, Shred returns false and the text
            // survives.
            object single = Activator.CreateInstance(shredderType, new FileInfo(P("locked.txt")));
            using (new FileStream(P("locked.txt"), FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.False((bool)shredderType.GetMethod("Shred").Invoke(single, null));
            Assert.Equal("kept", File.ReadAllText(P("locked.txt")));
        }

        [Fact]
        public void TheMiniToolsEncryptItemEncryptsTheSelectionAndIsNotOfferedOnArchives()
        {
            var menu = new MyExplorerMenu.CustomMenu();
            File.WriteAllText(P("old.emcf"), "x");
            // An .emcf file gets only the decrypt item.
            Assert.Equal("Decrypt using Evvitix", Assert.Single(Mt.Explorer.Items(menu, new[] { P("old.emcf") })).Text);

            var items = Mt.Explorer.Items(menu, new[] { P("report.txt") });
            var proposed = new List<string>();
            Assert.Empty(Encrypt("pw", "pw", () => Mt.Explorer.Click(items, "Encrypt", new[] { P("report.txt") }), proposed));
            Assert.Equal("report", Assert.Single(proposed));
            Assert.Equal("report", Open(P("report.exe"), "pw")["report.txt"]);

            string[] apart = { P("docs/a.txt"), P("docs/sub/b.txt") };
            // Two files in different folders: the archive is named after the first file and
            // written into its folder, and the entries are relative to docs, so b.txt becomes
            // "sub/b.txt".
            Assert.Empty(Encrypt("pw", "pw", () => Mt.Explorer.Click(Mt.Explorer.Items(menu, apart), "Encrypt", apart), proposed));
            Assert.Equal(new Dictionary<string, string> { { "a.txt", "a" }, { "sub/b.txt", "b" } }, Open(P("docs/a.exe"), "pw"));
        }

        [Fact]
        public void TheMenuOffersNothingWhenTheEditionTurnsFileEncryptionOff()
        {
            var extension = new EZShellContextMenuExtension();
            // Separators are ignored here; once FileAndShredEnabled is false, the menu must be
            // entirely empty, separators included.
            Assert.Equal(new[] { "EVVITIX_ENCRYPT", "EVVITIX_SHREDDER" },
                EZShell.Explorer.Menu(extension, new[] { P("report.txt") }).Where(i => !i.Separator).Select(i => i.Verb));
            Ui.Field<Customization.CustomizationManager>(extension, "customizationManager").FlexcryptCustomization.FileAndShredEnabled = false;
            Assert.Empty(EZShell.Explorer.Menu(extension, new[] { P("report.txt") }));
        }

        static string Run(string exe, params string[] args)
        {
            // Each argument is wrapped in quotes so paths with spaces stay whole; only standard
            // output is captured.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(TestFolders.BuildDir, exe) + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process p = Process.Start(info))
            {
                // Reading to the end before WaitForExit keeps a full output pipe from stalling the
                // child.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void RegisterComRegistersTheExtensionThroughRegAsmSoThatExplorerOffersIt()
        {
            Install.Installer.Run(TestFolders.BuildDir);
            // Without arguments RegisterCOM must register nothing, so the encrypt verb is absent.
            Run("RegisterCOM.exe");
            Assert.DoesNotContain("EVVITIX_ENCRYPT", Run("LogicNP.EZShellExtensions.exe", "menu", P("report.txt")));

            Run("RegisterCOM.exe", "/file:" + Path.Combine(TestFolders.BuildDir, "EvviTix.dll"));
            string menu = "";
            // Registration can appear late, so the menu is queried up to 100 times with 200 ms
            // pauses, about 20 seconds, stopping as soon as the encrypt verb shows; the shred verb
            // must then be present as well.
            for (int i = 0; i < 100 && !menu.Contains("EVVITIX_ENCRYPT"); i++, System.Threading.Thread.Sleep(200))
                menu = Run("LogicNP.EZShellExtensions.exe", "menu", P("report.txt"));
            Assert.Contains("EVVITIX_SHREDDER", menu);
        }
    }
}
