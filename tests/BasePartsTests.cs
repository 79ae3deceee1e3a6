/*
 * Tests several small pieces of the base libraries in isolation. They cover the icon chosen for a
 * MIME type, hash creation and checking, a Message's raw bytes and parsing them back, and the
 * values fixed in the customization presets. Each test builds its own input and shares no state
 * with the others, so they can run in any order.
 */
using System;
using System.IO;
using System.Text;
using Crypto;
using Xunit;

namespace Flexcrypt.Tests
{
    public class BasePartsTests
    {
        [Fact]
        public void MimeDetectGivesIconOfKnownTypeAndFallback()
        {
            Assert.Equal("photo_camera_32.gif", attachment.Mime.Detect("image", "png"));
            Assert.Equal("diskette_32.gif", attachment.Mime.Detect("application", "zip"));
            Assert.Equal("paper_clip_32.gif", attachment.Mime.Detect("application", "pdf"));
            // This differs from the png case above only in the capital letter, so the lookup is
            // case-sensitive and "Image" falls through to the same fallback icon as pdf.
            Assert.Equal("paper_clip_32.gif", attachment.Mime.Detect("Image", "png"));
        }

        [Theory]
        [InlineData(Crypto.HashAlgorithm.MD5, 16)]
        [InlineData(Crypto.HashAlgorithm.SHA1, 20)]
        [InlineData(Crypto.HashAlgorithm.SHA256, 32)]
        [InlineData(Crypto.HashAlgorithm.SHA512, 64)]
        public void HashChecksItsOwnHashAndRefusesAChangedOne(Crypto.HashAlgorithm algorithm, int length)
        {
            byte[] data = Encoding.UTF8.GetBytes("secret text");
            byte[] hash = Hash.GetHash(data, algorithm);
            // These are the standard digest sizes: 16 bytes for MD5, 20 for SHA-1, 32 for SHA-256
            // and 64 for SHA-512.
            Assert.Equal(length, hash.Length);
            Assert.True(Hash.CheckHash(data, hash, algorithm));
            // Flipping the lowest bit of a single byte must be enough to fail the check.
            hash[0] ^= 1;
            Assert.False(Hash.CheckHash(data, hash, algorithm));
            // A hash of the wrong length must give false rather than throw.
            Assert.False(Hash.CheckHash(data, new byte[3], algorithm));
        }

        [Fact]
        public void MessageWrittenWithItsHeaderReadsBack()
        {
            Message m = new Message();
            m.header.version = 2;
            m.header.MessageInformation = (byte)MessageType.PASSPHRASE;
            m.header.MessageEncryption = (byte)SymAlgorithm.AES;
            m.symmetricKey = new byte[] { 1, 2, 3 };
            m.hash = new byte[] { 9, 8 };
            m.cypherText = Encoding.ASCII.GetBytes("cypher");
            m.header.SymKeyLength = 3;
            m.header.hashLength = 2;
            m.header.DataLength = 6;

            byte[] raw = m.GetRawData();
            // The expected size is a 15-byte header plus the three declared lengths, 15 + 3 + 2 +
            // 6 = 26. This is why the header's length fields above are set to match the arrays.
            Assert.Equal(15 + 3 + 2 + 6, raw.Length);
            // The final byte is expected to be zero although the cypher text ends in 'r', so the
            // cypher text is not the last thing written.
            Assert.Equal(0, raw[raw.Length - 1]);
            Assert.Equal("sea", Encoding.ASCII.GetString(raw, 0, 3));

            Message back = new Message(raw);
            Assert.Equal(2, back.header.version);
            Assert.Equal((byte)SymAlgorithm.AES, back.header.MessageEncryption);
            Assert.Equal(m.symmetricKey, back.symmetricKey);
            Assert.Equal(m.hash, back.hash);
            Assert.Equal(m.cypherText, back.cypherText);
        }

        [Fact]
        public void CustomizationPresetsDifferWhereTheirCodeSays()
        {
            var full = new Customization.CustomizationManager().FlexcryptCustomization;
            Assert.Equal("Flexcrypt 2010", full.Name);
            Assert.True(full.EmailEncryptionEnabled && full.ImEncryptionEnabled && full.ServiceEnabled && full.FileAndShredEnabled);
            Assert.True(full.ShowBuildNumber);

            var noComm = Customization.Customization.GetNoCommCustomization();
            Assert.False(noComm.EmailEncryptionEnabled || noComm.ImEncryptionEnabled || noComm.ServiceEnabled);
            Assert.False(noComm.ShowBuildNumber);
            Assert.Equal(-1, noComm.DriveSize);

            // Only these three values of the computer-magazine preset are pinned here; its feature
            // switches are not checked.
            var lite = Customization.Customization.GetComputerMagazinesCustomization();
            Assert.Equal(90, lite.LookForUpgradeAfterDays);
            Assert.Equal(50, lite.DriveSize);
            Assert.False(lite.ShowLicenseInfo);
        }
    }
}
