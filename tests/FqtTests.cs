/*
 * Tests the FQT text encryption: the armored package format and its detection, the password check
 * in DecryptForm, the key-name parser, and TextHandler. TextHandler encrypts or decrypts the text
 * of the focused text box in place. Its test shows a real form and focuses a box before each call,
 * then fills in and confirms each password dialog the call opens. It also checks that a read-only
 * box keeps its text while the result appears in a separate ReadOnlyForm, and that RTF is reduced
 * to plain text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FQT;
using Xunit;

namespace Flexcrypt.Tests
{
    public class FqtTests
    {
        [Fact]
        public void PackageDecryptsThroughDecryptFormWithItsPasswordOnly()
        {
            var crypto = new FQTCrypto();
            string package = crypto.Encrypt("Meet me at ten – ünïcode\r\nsecond line", "pw");
            Assert.StartsWith("-----BEGIN FQT MESSAGE-----\n", package);
            // The package uses LF line ends only, with no CR anywhere.
            Assert.DoesNotContain("\r", package);
            Assert.True(crypto.IsFQTPackage(package));
            // Detection finds a package inside quoted text, even after its line ends were changed
            // to CRLF and with more text after it.
            Assert.True(crypto.IsFQTPackage("> quoted:\r\n" + package.Replace("\n", "\r\n") + "\r\nbye"));
            Assert.False(crypto.IsFQTPackage("Meet me at ten"));
            // The armor lines alone are not enough; a body that is not base64 is refused.
            Assert.False(crypto.IsFQTPackage("-----BEGIN FQT MESSAGE-----\nnot base64!\n-----END FQT MESSAGE-----"));

            var form = new DecryptForm(package, TestFolders.Language);
            form.textBoxXPassword.Text = "other";
            var shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(form, "buttonXDecrypt_Click"));
            Assert.Equal("The password is wrong.", Assert.Single(shown));
            Assert.Null(form.fqtDecrypted);
            // A wrong password shows one message, leaves fqtDecrypted null and does not close the
            // form with OK.
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            form.textBoxXPassword.Text = "pw";
            Ui.Call(form, "buttonXDecrypt_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // The text comes back exactly, CRLF and non-ASCII characters included.
            Assert.Equal("Meet me at ten – ünïcode\r\nsecond line", form.fqtDecrypted);
        }

        [Theory]
        [InlineData("None", null)]
        [InlineData("", null)]
        [InlineData("Control", Keys.Control)]
        [InlineData("ctrl", Keys.Control)]
        [InlineData("Shift", Keys.Shift)]
        [InlineData("ALT", Keys.Alt)]
        [InlineData("E", Keys.E)]
        [InlineData("f5", Keys.F5)]
        [InlineData("NoSuchKey", null)]
        public void KeyHelperMapsTheNames(string name, Keys? key)
        {
            // Names match without regard to case, and "ctrl" is accepted for Control. None, an
            // empty string and unknown names all give null.
            Assert.Equal(key, KeyHelper.GetKeyFromString(name));
        }

        [Fact]
        public void TextHandlerEncryptsPlainTextAndDecryptsPackagesInPlace()
        {
            var form = new Form();
            var box = new TextBox { Multiline = true, Text = "plain words" };
            form.Controls.Add(box);
            form.Show();
            form.Activate();
            form.ActiveControl = box;
            // DoEvents lets the show, activation and focus take effect before the handler is
            // created and used.
            Application.DoEvents();
            var handler = new TextHandler(form, TestFolders.Language);

            // The first call sees plain text, opens EncryptForm and replaces the box contents with
            // a package.
            Ui.AnswerDialogs<EncryptForm>(f =>
            {
                f.textBoxXPassword.Text = "pw";
                Ui.Field<TextBox>(f, "textBoxXRetype").Text = "pw";
                Ui.Call(f, "buttonXEncrypt_Click");
            }, () => handler.EncryptDecryptText(null, EventArgs.Empty));
            Assert.True(new FQTCrypto().IsFQTPackage(box.Text));
            Assert.Equal(TextHandler.TextKind.FQTPackage, TextHandler.Classify(box.Text));

            box.SelectAll();
            box.Focus();
            Application.DoEvents();
            // With the package selected, the same call opens DecryptForm instead and restores the
            // original words.
            Ui.AnswerDialogs<DecryptForm>(f => { f.textBoxXPassword.Text = "pw"; Ui.Call(f, "buttonXDecrypt_Click"); },
                () => handler.EncryptDecryptText(null, EventArgs.Empty));
            Assert.Equal("plain words", box.Text);

            Assert.Equal(TextHandler.TextKind.PGPMessage, TextHandler.Classify("-----BEGIN PGP MESSAGE-----\r\n\r\nhQ\r\n-----END PGP MESSAGE-----"));
            // A BEGIN line without the rest of the armor is treated as plain text.
            Assert.Equal(TextHandler.TextKind.PlainText, TextHandler.Classify("-----BEGIN PGP MESSAGE----- only"));

            box.ReadOnly = true;
            box.SelectAll();
            box.Focus();
            Application.DoEvents();
            Ui.AnswerDialogs<EncryptForm>(f =>
            {
                f.textBoxXPassword.Text = "pw";
                Ui.Field<TextBox>(f, "textBoxXRetype").Text = "pw";
                Ui.Call(f, "buttonXEncrypt_Click");
            }, () => handler.EncryptDecryptText(null, EventArgs.Empty));
            // A read-only box keeps its text, and the package appears in exactly one ReadOnlyForm
            // instead.
            Assert.Equal("plain words", box.Text);
            var shownResult = Assert.Single(Application.OpenForms.Cast<Form>().OfType<ReadOnlyForm>());
            Assert.True(new FQTCrypto().IsFQTPackage(Ui.Field<TextBox>(shownResult, "textBoxData").Text));
            // Both forms are closed so that no ReadOnlyForm stays among the application's open
            // forms, where it would break the Single check of a later run.
            shownResult.Close();
            form.Close();
        }

        [Fact]
        public void RtfFromTheClipboardBecomesItsText()
        {
            // The font and colour tables are dropped, the \'f6 escape becomes ö and \par becomes
            // Environment.NewLine.
            Assert.Equal("Hello wörld" + Environment.NewLine + "next",
                TextHandler.PlainText(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}{\colortbl;\red0\green0\blue0;}\f0 Hello w\'f6rld\par next}"));
        }
    }
}
