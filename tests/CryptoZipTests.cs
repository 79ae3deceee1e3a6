/*
 * Tests the passphrase encryption classes: a round trip through RijndaelCrypto, and CWinZipCrypto
 * turning a raw mail into a password-protected zip that DotNetZip reads back. The zip tests use
 * two inputs: a multipart HTML mail with a base64 attachment and a plain-text mail. They check the
 * archive's entry names and encryption method, the HTML built from plain text, and the refusal of
 * wrong passwords and of input that is not a zip.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Crypto;
using Ionic.Zip;
using Xunit;

namespace Flexcrypt.Tests
{
    public class CryptoZipTests
    {
        const string HtmlMail =
            "From: ann@example.com\r\nTo: bob@example.com\r\nSubject: Plans\r\nMIME-Version: 1.0\r\n" +
            "Content-Type: multipart/mixed; boundary=\"b1\"\r\n\r\n" +
            "--b1\r\nContent-Type: text/html; charset=utf-8\r\n\r\n<p>The plans</p>\r\n" +
            "--b1\r\nContent-Type: application/octet-stream; name=plan.bin\r\nContent-Disposition: attachment; filename=plan.bin\r\n" +
            "Content-Transfer-Encoding: base64\r\n\r\nAQIDBA==\r\n--b1--\r\n";

        const string PlainMail =
            "From: ann@example.com\r\nTo: bob@example.com\r\nSubject: Hi\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nPlain <text>\r\n";

        /// <summary>
        /// Passphrases are handed over as UTF-16 bytes, yet DotNetZip opens the archives with the
        /// plain string "pw". EncryptZipFile therefore turns these bytes back into that text for
        /// the zip password.
        /// </summary>
        static byte[] Pass(string p) { return Encoding.Unicode.GetBytes(p); }

        [Fact]
        public void RijndaelGivesBackTheDataOnlyWithTheRightPassphrase()
        {
            byte[] data = Encoding.UTF8.GetBytes("attack at dawn, 1234567890");
            var aes = new RijndaelCrypto();
            byte[] cypher = aes.Encrypt(data, Encoding.UTF8.GetBytes("pass"));
            Assert.NotEqual(data, cypher);
            // Decryption uses a separate instance that is told the data was written by version
            // 2.0, so the round trip does not rely on state left in the encrypting instance.
            var reader = new RijndaelCrypto { versionEncryptedWith = 2.0 };
            Assert.Equal(data, reader.Decrypt(cypher, Encoding.UTF8.GetBytes("pass")));
            byte[] wrong = reader.Decrypt(cypher, Encoding.UTF8.GetBytes("other"));
            // A wrong passphrase may yield null or different bytes, and either passes; only
            // getting the original back is ruled out.
            Assert.True(wrong == null || !wrong.SequenceEqual(data));
        }

        [Theory]
        [InlineData(true, EncryptionAlgorithm.WinZipAes256)]
        [InlineData(false, EncryptionAlgorithm.PkzipWeak)]
        public void EncryptZipFileMakesAProtectedArchiveOfTheMail(bool aes, EncryptionAlgorithm algorithm)
        {
            byte[] zip = new CWinZipCrypto().EncryptZipFile(Encoding.ASCII.GetBytes(HtmlMail), Pass("pw"), aes);
            using (ZipFile zf = ZipFile.Read(new MemoryStream(zip)))
            {
                // Every entry, not only the mail, must use the chosen method: WinZip AES-256 when
                // aes is true, the old PKZip scheme otherwise.
                Assert.All(zf, e => Assert.Equal(algorithm, e.Encryption));
                var names = zf.Select(e => e.FileName).ToList();
                Assert.Contains("Email.eml", names);
                Assert.Contains("Email.html", names);
                Assert.Contains("Attachments/plan.bin", names);
                var ms = new MemoryStream();
                zf["Attachments/plan.bin"].ExtractWithPassword(ms, "pw");
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, ms.ToArray());
                // DotNetZip reports a wrong password by throwing BadPasswordException.
                Assert.Throws<BadPasswordException>(() => zf["Email.eml"].ExtractWithPassword(new MemoryStream(), "nope"));
            }
        }

        [Fact]
        public void PlainMailIsWrappedInPreAndDecryptsBack()
        {
            var crypto = new CWinZipCrypto();
            byte[] zip = crypto.EncryptZipFile(Encoding.ASCII.GetBytes(PlainMail), Pass("pw"), true);
            using (ZipFile zf = ZipFile.Read(new MemoryStream(zip)))
            {
                var ms = new MemoryStream();
                zf["Email.html"].ExtractWithPassword(ms, "pw");
                string html = Encoding.UTF8.GetString(ms.ToArray());
                Assert.Contains("<title>Hi</title>", html);
                // The plain body is HTML-escaped inside a pre block, and the Subject header
                // becomes the page title.
                Assert.Contains("<pre>Plain &lt;text&gt;", html);
            }
            // DecryptZipFile gives back the original mail byte for byte.
            Assert.Equal(PlainMail, Encoding.ASCII.GetString(crypto.DecryptZipFile(zip, Pass("pw"))));
            Assert.Null(crypto.DecryptZipFile(zip, Pass("wrong")));
            // A wrong passphrase and bytes that are no zip at all must both give null rather than
            // an exception.
            Assert.Null(crypto.DecryptZipFile(Encoding.ASCII.GetBytes("no zip"), Pass("pw")));
        }
    }
}
