using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Management;
using Xunit;

namespace Flexcrypt.Tests
{
    /// <summary>
    /// The program as it starts: Program.Main on a prepared install, config and database, the
    /// splash's steps, and the main window's own handlers once it is shown.
    /// </summary>
    public unsafe class StartTests
    {
        /// <summary>
        /// The schema comes from Module1, but the test rows are added with raw SQL through the
        /// SQLCipher library itself.
        /// </summary>
        [DllImport("libsqlcipher.so.0")] static extern int sqlite3_open(string path, out IntPtr db);
        [DllImport("libsqlcipher.so.0")] static extern int sqlite3_exec(IntPtr db, string sql, IntPtr cb, IntPtr arg, IntPtr err);
        [DllImport("libsqlcipher.so.0")] static extern int sqlite3_close(IntPtr db);

        readonly string common = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LanvoTor", "Flexcrypt");
        readonly string user;

        /// <summary>A registered user's system.config, and a keydb with two e-mail recipients and one MSN contact.</summary>
        public StartTests()
        {
            user = Path.Combine(TestFolders.NewAppData(), "LanvoTor", "Flexcrypt");
            TestFolders.InstallCommonTemplates();
            var settings = new SystemSettings();
            settings.LoadXmlFromFile(Path.Combine(common, "system.config"));
            ((ConfigSetting)settings.settings["Email"]).value = "ann@example.com";
            ((ConfigSetting)settings.settings["Registered"]).value = 1;
            // This is saved under the fresh folder from NewAppData, so no test sees another test's
            // config.
            settings.SaveXmlToFile(Path.Combine(user, "system.config"));

            string db = Path.Combine(common, "keydb.db3");
            // The old file is deleted so that Module1.Open leaves a new database behind; the
            // INSERTs below rely on it holding the resolvers and passphrases tables.
            File.Delete(db);
            Module1.Close(Module1.Open((SqliteConnection*)Module1.@new(12), (char*)Marshal.StringToHGlobalUni(db)));
            IntPtr h;
            sqlite3_open(db, out h);
            // Rows with type_id 1 appear in the mail grid and the row with type_id 3 in the IM
            // grid. The first test expects substitution_mode 1 shown as "On", 3 as "Off", and
            // encryption_type 3 as "Winzip PK (.zip)".
            sqlite3_exec(h, "INSERT INTO resolvers (id, type_id, identifier, nickname, substitution_mode) VALUES " +
                "(1, 1, 'bob@example.com', '', 1), (2, 1, 'carl@example.com', '', 3), (3, 3, 'dora@msn.example', 'Dora', 1);" +
                "INSERT INTO passphrases (resolver_id, encryption_type, passphrase) VALUES (1, 3, 'bobpw'), (2, 2, 'carlpw'), (3, 1, 'dorapw');",
                IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            sqlite3_close(h);
            // The seeded database is copied into the per-user folder, so both folders hold the
            // same three recipients.
            File.Copy(db, Path.Combine(user, "keydb.db3"), true);
        }

        /// <summary>Runs Program.Main; once the splash has closed, hands the shown main window to job, then exits.</summary>
        static void Start(Action<SISAfreeMain> job)
        {
            Exception failure = null;
            // A Windows Forms timer ticks on the UI thread inside the message loop Main runs.
            // Polling is needed because Main blocks until Application.Exit.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                SISAfreeMain main = Application.OpenForms.OfType<SISAfreeMain>().FirstOrDefault();
                // The job waits until the splash has closed and the main window is visible; until
                // then each tick returns and the timer keeps polling.
                if (main == null || !main.Visible || Application.OpenForms.OfType<SplashWindow>().Any())
                    return;
                timer.Stop();
                // An exception thrown inside Tick would reach the message loop. It is kept here
                // and rethrown once Main has returned.
                try { job(main); }
                catch (Exception e) { failure = e; }
                // Exit is reached whether the job passed or failed, so Main always returns.
                Application.Exit();
            };
            timer.Start();
            // Main is non-public and static, so it is reached by reflection and given an empty
            // argument array.
            typeof(SISAfreeMain).Assembly.GetType("Management.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new string[0] });
            timer.Dispose();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        static DataGridView Grid(SISAfreeMain main, string name) { return Ui.Field<DataGridView>(main, name); }

        [Fact]
        public void TheStartShowsTheFreeEditionsMainWindowWithTheRecipientsOfTheDatabase()
        {
            Start(main =>
            {
                Assert.Equal("Flexcrypt Free 2009", Ui.Field<NotifyIcon>(main, "notifyIconTray").Text);
                DataGridView mail = Grid(main, "dataGridViewMain"), im = Grid(main, "dataGridViewIM");
                // The mail grid holds the identifier in cell 2.
                Assert.Equal(new[] { "bob@example.com", "carl@example.com" }, mail.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                Assert.Equal(new object[] { "On", "Winzip PK (.zip)", "bobpw" }, new[] { mail.Rows[0].Cells[3].Value, mail.Rows[0].Cells[7].Value, mail.Rows[0].Cells[6].Value });
                Assert.Equal("Off", mail.Rows[1].Cells[3].Value);
                // The IM grid shows the nickname in cell 0 and keeps the identifier in that cell's
                // Tag.
                Assert.Equal(new object[] { "Dora", "MSN", "dora@msn.example" }, new[] { im.Rows[0].Cells[0].Value, im.Rows[0].Cells[1].Value, im.Rows[0].Cells[0].Tag });
            });
        }

        [Fact]
        public void AddingRecipientsStoresThemUntilTheFreeEditionsLimit()
        {
            Start(main =>
            {
                Ui.AnswerDialogs<AddResolverWindow>(w =>
                {
                    w.textBoxEmail.Text = "eve@example.com";
                    w.textBoxPassword.Text = "evepw";
                    w.textBoxRetypePassword.Text = "evepw";
                    Ui.Call(w, "button1_Click");
                }, () => Ui.Call(main, "buttonItemAdd_Click"));
                Ui.AnswerDialogs<AddIMResolverWindow>(w =>
                {
                    w.textBoxIMIdentifier.Text = "4711";
                    w.textBoxIMNickname.Text = "Finn";
                    w.textBoxPassword.Text = "finnpw";
                    w.textBoxRetypePassword.Text = "finnpw";
                    Ui.Call(w, "buttonOk_Click");
                }, () => Ui.Call(main, "buttonItemIMAdd_Click"));

                DataGridView mail = Grid(main, "dataGridViewMain");
                Assert.Equal("eve@example.com", mail.Rows[2].Cells[2].Value);
                Assert.Equal("4711", Grid(main, "dataGridViewIM").Rows[1].Cells[0].Tag);
                int count;
                // ListResolvers writes the number of stored recipients to count. The list is freed
                // again with delete.
                SqliteConnection* c = Module1.Open((SqliteConnection*)Module1.@new(12), (char*)Marshal.StringToHGlobalUni(Path.Combine(common, "keydb.db3")));
                Module1.delete(Module1.ListResolvers(c, &count));
                Module1.Close(c);
                // 5 = the three seeded recipients plus eve and 4711.
                Assert.Equal(5, count);

                // At five stored recipients, Add shows a message box mentioning "free" instead of
                // AddResolverWindow. The mail grid stays at three rows.
                bool asked = false;
                var shown = Ui.AnswerMessageBoxes(DialogResult.OK, () =>
                    Ui.AnswerDialogs<AddResolverWindow>(w => { asked = true; w.Close(); }, () => Ui.Call(main, "buttonItemAdd_Click")));
                Assert.False(asked);
                Assert.Contains("free", Assert.Single(shown), StringComparison.OrdinalIgnoreCase);
                Assert.Equal(3, mail.Rows.Count);
            });
        }

        [Fact]
        public void SwitchingLanguageRelabelsTheWindowAndIsSavedAndTheTrayBringsItBack()
        {
            Start(main =>
            {
                var license = Ui.Field<DevComponents.DotNetBar.RibbonTabItem>(main, "ribbonTabItemAbout");
                Ui.Call(main, "buttonItemGerman_Click");
                Assert.Equal("Lizenz", license.Text);
                Ui.Call(main, "buttonChinese_Click");
                Assert.Equal("许可证", license.Text);
                // The language choice is written to the per-user system.config.
                Assert.Contains(">Chinese<", File.ReadAllText(Path.Combine(user, "system.config")));

                main.Hide();
                Ui.Call(main, "notifyIconTray_DoubleClick");
                Assert.True(main.Visible);
                // The window is minimized before hiding, so the menu item is seen restoring it to
                // Normal.
                main.WindowState = FormWindowState.Minimized;
                main.Hide();
                Ui.Call(main, "openManagementToolToolStripMenuItem_Click");
                Assert.True(main.Visible);
                Assert.Equal(FormWindowState.Normal, main.WindowState);
            });
        }

        [Fact]
        public void ClosingTheWindowAsksThenHidesItInTheTrayAndAboutShowsItsText()
        {
            Start(main =>
            {
                bool asked = false;
                // Closing is answered in MinimizeWindow. OK leaves the window hidden with the tray
                // icon showing.
                Ui.AnswerDialogs<MinimizeWindow>(w => { asked = true; Ui.Click(w, "buttonOk"); }, () => main.Close());
                Assert.True(asked);
                Assert.False(main.Visible);
                Assert.True(Ui.Field<NotifyIcon>(main, "notifyIconTray").Visible);

                string text = null;
                Ui.AnswerDialogs<AboutWindow>(w => { text = Ui.Field<RichTextBox>(w, "richTextBox1").Text; w.Close(); }, () => Ui.Call(main, "buttonItemAbout_Click"));
                Assert.Contains("http://www.product.example", text);
            });
        }
    }
}
