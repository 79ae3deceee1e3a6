using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Crypto;
using Management;
using SBPGPKeys;
using Xunit;

namespace Flexcrypt.Tests
{
    /// <summary>One key pair made by the program's own wizard, shared by the PGP tests.</summary>
    public class PgpKeys
    {
        public readonly string Dir = Path.Combine(TestFolders.Root, "pgp-" + Guid.NewGuid().ToString("N"));
        public readonly string PublicFile, SecretFile;
        public readonly TElPGPKeyring Ring = new TElPGPKeyring();

        public PgpKeys()
        {
            Directory.CreateDirectory(Dir);
            PublicFile = Path.Combine(Dir, "pub.asc");
            SecretFile = Path.Combine(Dir, "sec.asc");
            var wizard = new MyPGPKeyWizard(true, Ring, TestFolders.Language, "bob@example.com");
            Ui.Field<TextBox>(wizard, "textBoxXName").Text = "Bob Builder";
            Ui.Field<TextBox>(wizard, "textBoxXPassphrase").Text = "bob's passphrase";
            Ui.Field<ComboBox>(wizard, "comboBoxExBitLength").SelectedIndex = 1;
            wizard.radioButtonCreateNew.Checked = true;
            RunWorker(wizard);
            Summary = Ui.Field<TextBox>(wizard, "textBoxXSummary").Text;

            wizard.radioButtonExport.Checked = true;
            Ui.Field<TextBox>(wizard, "textBoxXPublicExport").Text = PublicFile;
            Ui.Field<TextBox>(wizard, "textBoxXPrivateExport").Text = SecretFile;
            RunWorker(wizard);
        }

        public readonly string Summary;

        /// <summary>The wizard's work and its completion, in the order its BackgroundWorker raises them.</summary>
        static void RunWorker(MyPGPKeyWizard wizard)
        {
            var work = new System.ComponentModel.DoWorkEventArgs(null);
            typeof(MyPGPKeyWizard).GetMethod("backgroundWorker_DoWork", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(wizard, new object[] { null, work });
            typeof(MyPGPKeyWizard).GetMethod("backgroundWorker_RunWorkerCompleted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(wizard, new object[] { null, new System.ComponentModel.RunWorkerCompletedEventArgs(work.Result, null, false) });
        }

        public byte[] PublicText { get { return Encoding.Unicode.GetBytes(File.ReadAllText(PublicFile)); } }
        public byte[] SecretText { get { return Encoding.Unicode.GetBytes(File.ReadAllText(SecretFile)); } }
    }

    public class PgpTests : IClassFixture<PgpKeys>
    {
        readonly PgpKeys keys;

        public PgpTests(PgpKeys keys) { this.keys = keys; }

        const string Mail = "From: Ann <ann@example.com>\r\nTo: bob@example.com\r\nSubject: Plans\r\nX-Mailer: Outlook\r\nMIME-Version: 1.0\r\n" +
            "Content-Type: text/plain; charset=utf-8\r\n\r\nThe plans are ready.\r\n";

        [Fact]
        public void WizardMakesAKeyPairAndExportsIt()
        {
            Assert.Equal("Your key pair has been created for bob@example.com", keys.Summary);
            Assert.Equal(1, keys.Ring.SecretCount);
            Assert.Equal("Bob Builder <bob@example.com>", keys.Ring.get_PublicKeys(0).UserID);
            keys.Ring.SecretKeys[0].Passphrase = "bob's passphrase";
            Assert.True(keys.Ring.SecretKeys[0].PassphraseValid());
            Assert.StartsWith("-----BEGIN PGP PUBLIC KEY BLOCK-----\r\nVersion: FlexCrypt 1\r\n", File.ReadAllText(keys.PublicFile));
            Assert.StartsWith("-----BEGIN PGP PRIVATE KEY BLOCK-----", File.ReadAllText(keys.SecretFile));
        }

        [Fact]
        public void WizardImportsAPairOnlyWithItsPassphrase()
        {
            var ring = new TElPGPKeyring();
            var wizard = new MyPGPKeyWizard(false, ring, TestFolders.Language, "");
            wizard.radioButtonImport.Checked = true;
            Ui.Field<TextBox>(wizard, "textBoxXImportPublic").Text = keys.PublicFile;
            Ui.Field<TextBox>(wizard, "textBoxXImportPrivate").Text = keys.SecretFile;
            Ui.Field<TextBox>(wizard, "textBoxXImportPassword").Text = "wrong";
            var next = typeof(MyPGPKeyWizard).GetMethod("wizardPageImport_NextButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => next.Invoke(wizard, new object[] { null, new System.ComponentModel.CancelEventArgs() }));
            Assert.Equal("The passphrase does not open the private key.", Assert.Single(shown));
            Ui.Field<TextBox>(wizard, "textBoxXImportPassword").Text = "";
            shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => next.Invoke(wizard, new object[] { null, new System.ComponentModel.CancelEventArgs() }));
            Assert.Equal("The passphrase does not open the private key.", Assert.Single(shown));
            Assert.False(wizard.updateKeys);
            Assert.Equal(0, ring.SecretCount);

            Ui.Field<TextBox>(wizard, "textBoxXImportPassword").Text = "bob's passphrase";
            next.Invoke(wizard, new object[] { null, new System.ComponentModel.CancelEventArgs() });
            Assert.True(wizard.updateKeys);
            Assert.Equal(1, ring.SecretCount);
            Assert.Equal(keys.Ring.get_PublicKeys(0).KeyID, ring.get_PublicKeys(0).KeyID);
        }

        [Fact]
        public void PgpMimeMessageOpensWithTheRecipientsSecretKeyOnly()
        {
            var crypto = new CPGPMimeCrypto();
            byte[] encrypted = crypto.Encrypt(Encoding.ASCII.GetBytes(Mail), keys.PublicText, false);
            string text = Encoding.ASCII.GetString(encrypted);
            Assert.Contains("multipart/encrypted", text);
            Assert.Contains("application/pgp-encrypted", text);
            Assert.Contains("-----BEGIN PGP MESSAGE-----", text);
            Assert.DoesNotContain("The plans are ready", text);
            Assert.Contains("Subject: Plans", text);

            byte[] plain = new CPGPMimeCrypto().Decrypt(encrypted, keys.SecretText, "bob's passphrase");
            string back = Encoding.UTF8.GetString(plain);
            Assert.Contains("The plans are ready.", back);
            Assert.Contains("Subject: Plans", back);
            Assert.Contains("X-Mailer: Outlook", back);
            Assert.Contains("X-Encryption-Type: NONE", back);

            Assert.Null(new CPGPMimeCrypto().Decrypt(encrypted, keys.SecretText, "wrong"));
            Assert.Null(new CPGPMimeCrypto().Decrypt(encrypted, null, "bob's passphrase"));
            Assert.Null(new CPGPMimeCrypto().Encrypt(Encoding.ASCII.GetBytes(Mail), null, false));
        }

        [Fact]
        public void InlineMessageAndTextDecryptWithTheKeyFile()
        {
            byte[] armored = new CPGPMimeCrypto().Encrypt(Encoding.UTF8.GetBytes("Meet at noon – ünïcode"), keys.PublicText, true);
            string message = Encoding.ASCII.GetString(armored);
            Assert.StartsWith("-----BEGIN PGP MESSAGE-----\r\nVersion: Galtatec 1\r\n", message);

            bool badKey = false, badPassphrase = false;
            var crypto = new CPGPMimeCrypto();
            Assert.Equal("Meet at noon – ünïcode", crypto.DecryptText(message, keys.SecretFile, "bob's passphrase", ref badKey, ref badPassphrase));
            Assert.False(badKey || badPassphrase);

            Assert.Equal("", crypto.DecryptText(message, keys.SecretFile, "wrong", ref badKey, ref badPassphrase));
            Assert.True(badPassphrase);
            Assert.Equal("", crypto.DecryptText(message, keys.PublicFile, "bob's passphrase", ref badKey, ref badPassphrase));
            Assert.True(badKey);

            string inlineMail = Mail.Replace("The plans are ready.\r\n", message);
            string back = Encoding.UTF8.GetString(new CPGPMimeCrypto().Decrypt(Encoding.UTF8.GetBytes(inlineMail), keys.SecretText, "bob's passphrase"));
            Assert.Contains("Meet at noon", back);
            Assert.Contains("X-Encryption-Type: NONE", back);
        }

        [Fact]
        public void SetPGPDataFormTakesAPastedKeyAndRefusesOtherText()
        {
            var form = new SetPGPDataForm(TestFolders.Language, "bob@example.com", null);
            Ui.Field<TextBox>(form, "textBoxXPGPData").Text = "not a key";
            var shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(form, "buttonOk_Click"));
            Assert.Equal("This is not a valid PGP public key.", Assert.Single(shown));
            Assert.Null(form.importedKey);

            Ui.Field<TextBox>(form, "textBoxXPGPData").Text = File.ReadAllText(keys.PublicFile);
            Ui.Call(form, "buttonOk_Click");
            Assert.Equal(keys.Ring.get_PublicKeys(0).KeyID, form.importedKey.KeyID);
            Assert.Equal(File.ReadAllText(keys.PublicFile), form.importedKeyString);

            var shownAgain = new SetPGPDataForm(TestFolders.Language, "bob@example.com", form.importedKey);
            Assert.Contains("BEGIN PGP PUBLIC KEY BLOCK", Ui.Field<TextBox>(shownAgain, "textBoxXPGPData").Text);
        }
    }
}
