/*
 * Drives the management dialogs against real native keydb files and copied config files: a
 * recipient editor fed from an in-memory grid, the communication log viewer, backup export and
 * import, two settings windows and the license window. Native databases are opened through Module1
 * with strings marshalled to unmanaged UTF-16, and some rows are first written with raw SQLite
 * calls so the dialogs read known data. Message boxes, file dialogs and child dialogs are answered
 * through the Ui helper, and the tests assert on the texts it returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanvoTor.LicenseManager;
using Management;
using Xunit;

namespace Flexcrypt.Tests
{
    public unsafe class ManagementDialogsTests
    {
        /// <summary>
        /// A new GUID per instance keeps each test's database and export files apart, since xUnit
        /// builds a new instance for every test.
        /// </summary>
        readonly string dir = Path.Combine(TestFolders.Root, "dlg-" + Guid.NewGuid().ToString("N"));

        public ManagementDialogsTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Copies s to unmanaged memory as UTF-16, the form the native Module1 calls take.
        /// </summary>
        static char* S(string s) { return (char*)Marshal.StringToHGlobalUni(s); }

        SqliteConnection* Open(string file) { return Module1.Open((SqliteConnection*)Module1.@new(12), S(file)); }

        /// <summary>
        /// Builds a two-row grid shaped like the recipient list the editor reads, with Encryption
        /// at column 3, PasswordClear at 6 and Type at 7. The Tag values on the Encryption and Type
        /// cells carry numeric settings alongside the shown text.
        /// </summary>
        static DataGridView EmailGrid()
        {
            var grid = new DataGridView { AllowUserToAddRows = false };
            foreach (string c in new[] { "id", "LineNumber", "Email", "Encryption", "Password", "Dirty", "PasswordClear", "Type" })
                grid.Columns.Add(c, c);
            grid.Rows.Add("1", "1", "ann@example.com", "On", "***", "", "annpw", "Winzip PK (.zip)");
            grid.Rows.Add("2", "2", "bob@example.com", "Off", "***", "", "bobpw", "Winzip AES (.zip)");
            grid.Rows[0].Cells[3].Tag = 1; grid.Rows[0].Cells[7].Tag = 3;
            grid.Rows[1].Cells[3].Tag = 3; grid.Rows[1].Cells[7].Tag = 2;
            return grid;
        }

        [Fact]
        public void AddResolverWindowInEditModeKeepsItsOwnAddressAndRefusesAnothers()
        {
            var grid = EmailGrid();
            // In edit mode the window fills its fields from the row, putting the clear password
            // into both password boxes; OK succeeds because the address only matches the row being
            // edited.
            var w = new AddResolverWindow(true, grid.Rows[0], grid, TestFolders.Language, null);
            Assert.Equal("ann@example.com", w.textBoxEmail.Text);
            Assert.Equal(1, w.comboBoxEncryptionType.SelectedIndex);
            Assert.Equal("annpw", w.textBoxPassword.Text);
            Assert.Equal("annpw", w.textBoxRetypePassword.Text);
            Ui.Call(w, "button1_Click");
            Assert.Equal(DialogResult.OK, w.DialogResult);

            var other = new AddResolverWindow(true, grid.Rows[1], grid, TestFolders.Language, null);
            Assert.Equal(1, other.comboBoxWhen.SelectedIndex);
            // The duplicate check ignores letter case: ANN@ still collides with ann@ on the first
            // row, and the message quotes the address as typed.
            other.textBoxEmail.Text = "ANN@example.com";
            var shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(other, "button1_Click"));
            Assert.StartsWith("The address 'ANN@example.com' is already in the list.", Assert.Single(shown));

            // With a unique address, a mismatched retype is the next refusal, and the dialog
            // result stays other than OK.
            other.textBoxEmail.Text = "robert@example.com";
            other.textBoxRetypePassword.Text = "typo";
            shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(other, "button1_Click"));
            Assert.Equal("The passwords do not match.", Assert.Single(shown));
            Assert.NotEqual(DialogResult.OK, other.DialogResult);
        }

        [Fact]
        public void CommLogShowsEachRowsProtocolAndDirectionAndExportsTheShownLog()
        {
            // Opening and closing through Module1 first prepares the database file, so the raw
            // INSERT below finds the comm_logs table.
            string file = Path.Combine(dir, "logs.db3");
            SqliteConnection* c = Open(file);
            Module1.Close(c);
            IntPtr db;
            sqlite3_open(file, out db);
            // The first row has direction 1 and the second direction 0, so each grid should end up
            // with one row.
            sqlite3_exec(db, "INSERT INTO comm_logs (protocol, type, date, time, sender, recipient, entry_text, direction) VALUES " +
                "('MSN', 0, '2026-12-01', '10:00', 'x@msn', 'me@msn', 'decrypted', 1), ('ICQ', 2, '2026-12-02', '11:00', '123', '456', 'failed', 0)",
                IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            sqlite3_close(db);
            c = Open(file);
            // In both grids column 5 shows the direction text and column 6 the protocol; direction
            // 1 lands in the incoming grid and 0 in the outgoing one.
            var w = new CommLogWindow("IM", "IM", c, TestFolders.Language);
            var incoming = Ui.Field<DataGridView>(w, "dataGridViewXLogsIn");
            var outgoing = Ui.Field<DataGridView>(w, "dataGridViewXLogsOut");
            Assert.Equal("Incoming", incoming.Rows[0].Cells[5].Value);
            Assert.Equal("MSN", incoming.Rows[0].Cells[6].Value);
            Assert.Equal("ICQ", outgoing.Rows[0].Cells[6].Value);

            string export = Path.Combine(dir, "out.txt");
            // The save dialog is answered with export, so the handler writes there: one
            // tab-separated line per shown row, with type 2 written as Error and date and time
            // joined by " | ".
            Ui.AnswerFileDialog(Ui.Field<SaveFileDialog>(w, "saveFileDialogExport"), export, () => Ui.Call(w, "buttonXExport_Click"));
            string[] lines = File.ReadAllLines(export);
            Assert.Equal(2, lines.Length);
            Assert.Equal("Error\t2026-12-02 | 11:00\t123\t456\tfailed\tOutgoing\tICQ", lines[1]);
        }

        /// <summary>
        /// Raw SQLCipher entry points, used to insert rows directly and bypass Module1.
        /// </summary>
        [DllImport("libsqlcipher.so.0")] static extern int sqlite3_open(string path, out IntPtr db);
        [DllImport("libsqlcipher.so.0")] static extern int sqlite3_exec(IntPtr db, string sql, IntPtr cb, IntPtr arg, IntPtr err);
        [DllImport("libsqlcipher.so.0")] static extern int sqlite3_close(IntPtr db);

        /// <summary>
        /// ListResolvers returns a native array and writes its length into n; the array is released
        /// before the count is returned.
        /// </summary>
        int Recipients(SqliteConnection* c) { int n; DBResolver* all = Module1.ListResolvers(c, &n); Module1.delete(all); return n; }

        [Fact]
        public void PasswordBackupIsRefusedWithoutItsPasswordAndRestoredWithIt()
        {
            string live = Path.Combine(dir, "keydb.db3");
            SqliteConnection* c = Open(live);
            // One EMAIL recipient is inserted with no passphrase (null), so the backup has a row
            // to restore.
            DBResolver* r = Module1.ConstructResolver((DBResolver*)Module1.@new(88));
            r->type = Module1.TypeId(c, S("EMAIL"));
            Module1.Assign(&r->email, S("saved@example.com"));
            Module1.InsertResolver(c, r, null);

            string backup = Path.Combine(dir, "backup.flexbak");
            var export = new ExportDBWindow(live);
            // Protecting the backup with a password makes the export write an encrypted copy,
            // which the direct open below confirms through IsDbEncrypted.
            Ui.Field<CheckBox>(export, "checkBoxXPasswordProtect").Checked = true;
            Ui.Field<TextBox>(export, "textBoxXPassword").Text = "backup pw";
            Ui.Field<TextBox>(export, "textBoxXRetype").Text = "backup pw";
            Ui.Field<TextBox>(export, "textBoxXOutputFile").Text = backup;
            var shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(export, "buttonXExport_Click"));
            Assert.Equal("Backup completed.", Assert.Single(shown));
            SqliteConnection* check = Open(backup);
            Assert.NotEqual(0, Module1.IsDbEncrypted(check));
            Module1.Close(check);

            // Deleting the recipient from the live database means a count of one after import can
            // only come from the backup.
            Module1.RemoveResolver(c, r->id);
            Assert.Equal(0, Recipients(c));

            var import = new ImportDBWindow(live, c);
            Ui.Field<TextBox>(import, "textBoxXBackupFrom").Text = backup;
            // The import first asks for the backup password through EnterDBPassWindow; a wrong one
            // is reported and the import window stays open.
            shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.AnswerDialogs<EnterDBPassWindow>(f => { f.textBoxPass.Text = "guess"; f.DialogResult = DialogResult.OK; },
                () => Ui.Call(import, "buttonXImport_Click")));
            Assert.Equal("Wrong password.", Assert.Single(shown));
            Assert.NotEqual(DialogResult.OK, import.DialogResult);

            // With the right password the import completes; the live file stays unencrypted and
            // holds the restored recipient.
            Ui.AnswerDialogs<EnterDBPassWindow>(f => { f.textBoxPass.Text = "backup pw"; f.DialogResult = DialogResult.OK; },
                () => Ui.Call(import, "buttonXImport_Click"));
            Assert.Equal(DialogResult.OK, import.DialogResult);
            c = Open(live);
            Assert.Equal(0, Module1.IsDbEncrypted(c));
            Assert.Equal(1, Recipients(c));
            Module1.Close(c);
        }

        [Fact]
        public void SettingsWindowsSaveWhatTheyEdit()
        {
            // A fresh application-data folder holding copies of the shipped system and POP3 filter
            // configs lets the windows save without touching the build files.
            string appData = TestFolders.NewAppData();
            string config = Path.Combine(appData, "LanvoTor", "Flexcrypt");
            Directory.CreateDirectory(Path.Combine(config, "filters"));
            File.Copy(Path.Combine(TestFolders.BuildDir, "config", "system.config"), Path.Combine(config, "system.config"));
            File.Copy(Path.Combine(TestFolders.BuildDir, "config", "filters", "FltPOP3.config"), Path.Combine(config, "filters", "FltPOP3.config"));
            var system = new SystemSettings();
            system.LoadXmlFromFile(Path.Combine(config, "system.config"));
            var pop3 = new FilterSettings();
            pop3.LoadXmlFromFile(Path.Combine(config, "filters", "FltPOP3.config"));

            var email = new EmailConfigWindow(system, null, pop3, null, null, config, "FREE", TestFolders.Language);
            // The POP3 filter yields one rule column, loaded as ALWAYS for known and ASK for
            // unknown, and loading does not mark it dirty.
            var column = Ui.Field<System.Collections.Generic.List<LanvoTor.FilterColumn>>(email, "filterColumns").Single();
            Assert.Equal(LanvoTor.FilterColumn.EncryptStatus.ALWAYS, column.encryptStatusKnown);
            Assert.Equal(LanvoTor.FilterColumn.EncryptStatus.ASK, column.encryptStatusUnknown);
            Assert.False(column.dirty);
            Ui.Call(column, "pictureBoxUnknownNo_Click");
            // OK saves the changed column into the filter file, so a fresh load sees the
            // unknown-status combo at index 1, the index the No click stores.
            Ui.Call(email, "buttonXOk_Click");
            var back = new FilterSettings();
            back.LoadXmlFromFile(Path.Combine(config, "filters", "FltPOP3.config"));
            Assert.Equal(1, ((ComboBox)((ConfigSetting)back.settings["processStatusUnknown"]).value).SelectedIndex);

            // The hotkey window shows the loaded first system key; OK writes the new second key
            // and letter into system.config at the path it was loaded from.
            var fqt = new FQTConfigWindow(system, TestFolders.Language);
            Assert.Equal("Control", fqt.comboBoxSysKey1.Text);
            fqt.comboBoxSysKey2.Text = "Shift";
            fqt.comboBoxAlphaKey.Text = "Q";
            Ui.Call(fqt, "buttonXOk_Click");
            Assert.Equal(DialogResult.OK, fqt.DialogResult);
            var saved = new SystemSettings();
            saved.LoadXmlFromFile(Path.Combine(config, "system.config"));
            Assert.Equal("Shift", ((ConfigSetting)saved.settings["SysKey2"]).value);
            Assert.Equal("Q", ((ConfigSetting)saved.settings["AlphaKey"]).value);
        }

        [Fact]
        public void LicenseWindowRefusesAKeyAndStaysOpen()
        {
            // The settings hold only a License entry, so the test can see whether validation
            // writes a key into it.
            var system = new SystemSettings();
            system.settings["License"] = new ConfigSetting("License", "", "");
            var license = new License(1, "Flexcrypt", 1, 0, "secret", "{00000000-0000-0000-0000-000000000000}");
            var w = new LicenseWindow(system, license, null, TestFolders.Language);
            Ui.Field<TextBox>(w, "textBoxXLicenseSegment1").Text = "AAAA-BBBB-CCCC";
            // A refused code shows one message, leaves the stored License value unchanged and does
            // not dispose the window, so the user can retry.
            var shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(w, "buttonXValidate_Click"));
            Assert.Equal("Invalid license code.", Assert.Single(shown));
            Assert.Equal("", ((ConfigSetting)system.settings["License"]).value);
            Assert.False(w.IsDisposed);
        }
    }
}
