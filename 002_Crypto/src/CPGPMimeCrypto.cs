/*
 * Wraps the SecureBlackbox PGP and MIME classes to encrypt a byte array for a public key, and to
 * decrypt either armored text or a MIME message with a secret key. Encrypt either parses the input
 * as a MIME message and reassembles it through a PGP/MIME part handler, or writes it as an armored
 * PGP message. DecryptText and Decrypt store the passphrase in instance fields and register
 * MIMEKeyPassphrase with the reader or handler, which reads those fields when a key asks for its
 * passphrase. Decrypt first tries armored text in a single-part body, and otherwise decodes
 * through the message's part handler, restores saved headers and reassembles. Library codes 0 and
 * 1 count as success, and failures mostly return null or an empty string.
 */
using System;
using System.Linq;
using SBUtils;
using SBMIME;
using SBPGP;
using SBPGPKeys;
using SBPGPMIME;
using System.Text;
using System.IO;

namespace Crypto
{
    /// <summary>
    /// Encrypts bytearray using given PGP key. Also has functions for decryption.
    /// Uses SecureBlackBox by Eldos Company.
    /// </summary>
    public class CPGPMimeCrypto
    {
        /// <summary>
        /// Passed to each TElMessage constructor here, and written as the X-Mailer header when a
        /// message being encrypted has none.
        /// </summary>
        private const string cXMailer = "Galtatec";
        /// <summary>
        /// Passphrase that MIMEKeyPassphrase hands to the library; DecryptText and Decrypt set it
        /// before any decryption starts.
        /// </summary>
        private string KeyPassphrase = "";
        /// <summary>
        /// Last passphrase handed out by MIMEKeyPassphrase. It is reset to null before each
        /// decryption, so the current passphrase is offered once and a repeated request is
        /// cancelled.
        /// </summary>
        private string RecentPassphrase = null;

        /// <summary>
        /// Static constructor. Unlocks SecureBlackbox with a provided key.
        /// </summary>
        static CPGPMimeCrypto()
        {
            // Runs once, before the first instance is created, so the license is set and the MIME
            // and PGP/MIME modules are initialized before any method builds a message or handler.
            SBUtils.__Global.SetLicenseKey(SBUtils.__Global.BytesOfString(
                "YOUR_SECUREBLACKBOX_LICENSE_KEY"));
            SBMIME.__Global.Initialize();
            SBPGPMIME.__Global.Initialize();

        }

        /// <summary>
        /// Encrypt bytearray using pgp key.
        /// </summary>
        /// <param name="InputData">Data to be encrypted</param>
        /// <param name="PKey">Public PGP key data</param>
        /// <param name="bInline">Use inline PGP instead of PGP/MIME</param>
        /// <returns>Encrypted data</returns>
        public byte[] Encrypt(byte[] InputData, byte[] PKey, bool bInline)
        {
            int errorCode = 0;
            byte[] result = null;
            string errorMsg = "";
            SBPGPKeys.TElPGPKeyring pubKeyring = new SBPGPKeys.TElPGPKeyring();
            if (PKey != null)
            {
                // The key text must arrive as UTF-16LE bytes: it is decoded to a string and
                // re-encoded as ASCII. For example, 0x41 0x00 becomes "A" and then 0x41, while
                // non-ASCII characters become '?'.
                string s = Encoding.Unicode.GetString(PKey);
                pubKeyring.Load(new MemoryStream(Encoding.ASCII.GetBytes(s)), null, true);
            }
            else
            {
                // A null key returns null before InputData is touched.
                return null;
            }
            if (!bInline)
            {
                SBMIME.TElMessage msg = new SBMIME.TElMessage(cXMailer);
                // InputData must be a complete MIME message. The stream is built outside the try,
                // so a null InputData throws out of the method.
                MemoryStream stream = new MemoryStream(InputData);
                try
                {
                    // Exceptions are mapped to code 8, so one code check below covers both thrown
                    // and returned failures.
                    errorCode = msg.ParseMessage(stream, "", "", 7, false, false, true);
                }
                catch (Exception e)
                {
                    errorMsg = e.Message;
                    errorCode = 8;
                }
                stream.Close();
                // Any code other than 0 or 1 returns null.
                if ((errorCode != 0) && (errorCode != 1))
                {
                    if (errorMsg != "")
                        errorMsg = "Message: \"" + errorMsg + "\"";
                    else if (errorCode == 9)
                        if (msg.MainPart.MessagePartHandler != null)
                            errorMsg = "Message: \"" + msg.MainPart.MessagePartHandler.ErrorText + "\"";
                    errorMsg = string.Format("Error parsing mime message.\r\nElMime error code: {0:D}\r\n{1}",
                        errorCode, errorMsg);
                    return result;
                }
                SBPGPMIME.TElMessagePartHandlerPGPMime pgpHandler = new SBPGPMIME.TElMessagePartHandlerPGPMime(null);
                // The handler and its keys must be set up before AssembleMessage, which writes the
                // main part through this handler.
                msg.MainPart.MessagePartHandler = pgpHandler;
                // An X-Mailer header already in the input is kept.
                if (msg.get_CustomHeaders("X-Mailer") == "")
                    msg.SetCustomHeader("X-Mailer", cXMailer);
                pgpHandler.EncryptingKeys = pubKeyring;
                pgpHandler.Encrypt = true;
                stream = new MemoryStream();
                try
                {
                    // Headers are written as UTF-8 with base64 header encoding, and bodies use
                    // base64 transfer encoding.
                    errorCode = msg.AssembleMessage(stream, "utf-8", SBMIME.TElHeaderEncoding.heBase64, "base64", "base64", false);
                }
                catch (Exception e)
                {
                    errorMsg = e.Message;
                    errorCode = 8;
                }
                if ((errorCode == 0) || (errorCode == 1))
                    errorMsg = "Message encrypted and assembled OK";
                else
                {
                    if (errorMsg != "")
                        errorMsg = "Message: \"" + errorMsg + "\"";
                    else if (errorCode == 9)
                        errorMsg = "Message: \"" + pgpHandler.ErrorText + "\"";
                    errorMsg = string.Format("Failed to assemble a message.\r\nElMime error code: {0:D}\r\n{1}",
                        errorCode, errorMsg);
                    // The assembled bytes are returned only when assembly succeeded; a failed
                    // assembly yields a null result.
                    stream.Close();
                    return result;
                }
                // ToArray copies the whole buffer whatever the stream position, so no rewind is
                // needed first.
                result = stream.ToArray();
                stream.Close();
                return result;
            }
            else
            {
                // The inline branch has no try block, so exceptions from the writer reach the
                // caller.
                SBPGP.TElPGPWriter writer = new SBPGP.TElPGPWriter();
                writer.EncryptionType = SBPGP.TSBPGPEncryptionType.etPublicKey;
                writer.EncryptingKeys = pubKeyring;
                // Output is ASCII-armored and uncompressed, framed by the "PGP MESSAGE" boundary,
                // and carries the one armor header added below.
                writer.Armor = true;
                writer.Compress = false;
                writer.UseOldPackets = false;
                writer.UseNewFeatures = false;
                // The packet timestamp uses local time.
                writer.Timestamp = DateTime.Now;
                writer.ArmorHeaders.Clear();
                writer.ArmorHeaders.Add("Version: Galtatec 1");
                writer.ArmorBoundary = "PGP MESSAGE";
                MemoryStream fileStream = new MemoryStream(InputData);
                MemoryStream result1 = new MemoryStream();
                writer.Encrypt(fileStream, result1, 0);
                result = result1.ToArray();
                fileStream.Close();
                result1.Close();

                return result;
            }
        }

        /// <summary>
        /// Supplies KeyPassphrase the first time it is asked, then cancels if asked again with the
        /// same value. For example, with "x": the first call sees null ≠ "x", hands out "x" and
        /// records it, and the second call sees "x" = "x" and cancels. If KeyPassphrase is null
        /// while RecentPassphrase is null, the first call already cancels.
        /// </summary>
        private void MIMEKeyPassphrase(object Sender, SBPGPKeys.TElPGPCustomSecretKey Key, ref string Passphrase, ref bool Cancel)
        {
            if (RecentPassphrase != KeyPassphrase)
            {
                Passphrase = KeyPassphrase;
                RecentPassphrase = KeyPassphrase;
                Cancel = false;
            }
            else
                Cancel = true;
        }

        /// <summary>
        /// Decrypt PGP armored text using a secret key file
        /// </summary>
        public string DecryptText(string InputData, string KeyFile, string Password, ref bool bInvalidKey, ref bool bInvalidPassword)
        {
            // An empty string is returned for every failure, including a wrong key or password.
            string result = "";

            SBPGPKeys.TElPGPKeyring skeyring = new SBPGPKeys.TElPGPKeyring();
            bInvalidKey = false;
            bInvalidPassword = false;
            try
            {
                // The key file path goes in the second argument, the slot Decrypt also uses for
                // secret key data, while Encrypt uses the first slot for public keys.
                skeyring.Load(null, KeyFile, true);
                // A keyring with no secret keys sets bInvalidKey and returns "".
                if (skeyring.SecretCount == 0)
                {
                    bInvalidKey = true;
                    return result;
                }
                (skeyring.get_SecretKeys(0) as SBPGPKeys.TElPGPCustomSecretKey).Passphrase = Password;
                // Only the first secret key gets the password and is checked. A wrong password
                // sets bInvalidPassword and returns "".
                if (!(skeyring.get_SecretKeys(0) as SBPGPKeys.TElPGPCustomSecretKey).PassphraseValid())
                {
                    bInvalidPassword = true;
                    return result;
                }
                // Resetting before storing the password lets the callback offer it exactly once
                // during this read.
                RecentPassphrase = null;

                KeyPassphrase = Password;
                // Both markers must use CRLF line breaks. Armor with LF-only line breaks skips
                // decryption and returns "" with both flags still false.
                if (InputData.Contains("-----BEGIN PGP MESSAGE-----\r\n") && InputData.Contains("\r\n-----END PGP MESSAGE-----"))
                {
                    SBPGP.TElPGPReader reader = new SBPGP.TElPGPReader();
                    reader.DecryptingKeys = skeyring;
                    reader.OnKeyPassphrase += new SBPGPStreams.TSBPGPKeyPassphraseEvent(this.MIMEKeyPassphrase);
                    reader.OutputStream = new System.IO.MemoryStream();
                    reader.DecryptAndVerify(new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes(InputData)), 0);

                    // If decryption wrote nothing, "" is returned.
                    if (reader.OutputStream.Length == 0)
                        return result;

                    // Writing left the position at the end, so the stream is rewound before it is
                    // read as text.
                    reader.OutputStream.Seek(0, System.IO.SeekOrigin.Begin);
                    System.IO.StreamReader outputReader = new System.IO.StreamReader(reader.OutputStream);
                    result = outputReader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                // Any exception, including one from loading the key file, yields "". The flags
                // keep the values they had when the exception was thrown.
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Decrypt mime part and assemble it
        /// </summary>
        /// <param name="InputData">Encrypted data</param>
        /// <param name="SKey">Secret PGP key data</param>
        /// <param name="SKeyPassphrase">Secret PGP key passphrase</param>
        /// <returns>Decrypted data</returns>
        public byte[] Decrypt(byte[] InputData, byte[] SKey, string SKeyPassphrase)
        {
            int errorCode = 0;
            byte[] result = null;
            string errorMsg = "";
            string sXMailer = "";
            string sFrom = "", sEncFrom = "";
            string sEncTo = "", sTo = "";
            string sSubject = "", sReplyTo = "";
            string sRetPath = "";
            // Resetting here lets the callback offer SKeyPassphrase once, whether the inline
            // reader or the part handler asks.
            RecentPassphrase = null;

            SBPGPKeys.TElPGPKeyring skeyring = new SBPGPKeys.TElPGPKeyring();
            if (SKey != null)
            {
                // The same UTF-16-to-ASCII conversion as in Encrypt, but the secret key data goes
                // in the second Load argument.
                string s = Encoding.Unicode.GetString(SKey);
                skeyring.Load(null, new MemoryStream(Encoding.ASCII.GetBytes(s)), true);
            }
            else
            {
                return null;
            }

            // Set before parsing, because both decryption paths below get the passphrase through
            // MIMEKeyPassphrase.
            KeyPassphrase = SKeyPassphrase;

            SBMIME.TElMessage msg = new SBMIME.TElMessage(cXMailer);
            MemoryStream stream = new MemoryStream(InputData);
            try
            {
                // A parse code other than 0 or 1 returns null.
                errorCode = msg.ParseMessage(stream, "", "", 15, false, false, false);
                if ((errorCode != 0) && (errorCode != 1))
                    return result;

                // A single-part body holding CRLF-framed armored text is decrypted in place. Any
                // other body falls through to the part-handler path below.
                if (msg.MainPart.IsMultipart() == false)
                {
                    string b = "";
                    if (msg.MainPart.GetText(ref b) == 0)
                    {
                        if (b != "")
                            if(b.Contains("-----BEGIN PGP MESSAGE-----\r\n") && b.Contains("\r\n-----END PGP MESSAGE-----"))
                            {
                                SBPGP.TElPGPReader reader = new SBPGP.TElPGPReader();
                                reader.DecryptingKeys = skeyring;
                                reader.OnKeyPassphrase += new SBPGPStreams.TSBPGPKeyPassphraseEvent(this.MIMEKeyPassphrase);
                                reader.OutputStream = new System.IO.MemoryStream();
                                reader.DecryptAndVerify(new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes(b)), 0);

                                if (reader.OutputStream.Length == 0)
                                    return result;

                                reader.OutputStream.Seek(0, System.IO.SeekOrigin.Begin);
                                System.IO.StreamReader outputReader = new System.IO.StreamReader(reader.OutputStream);
                                string bodyStr = outputReader.ReadToEnd();
                                // The plaintext replaces the body and the message is marked
                                // unencrypted. It is then reassembled with the shorter
                                // AssembleMessage overload, and the bytes are returned on code 0
                                // or 1, otherwise null.
                                msg.MainPart.SetText(bodyStr);
                                msg.set_CustomHeaders("X-Encryption-Type", "NONE");
                                MemoryStream destStream = new MemoryStream();
                                errorCode = msg.AssembleMessage(destStream, false);
                                if (errorCode == 0 || errorCode == 1)
                                {
                                    destStream.Seek(0, SeekOrigin.Begin);
                                    result = destStream.ToArray();
                                    destStream.Close();
                                    return result;
                                }
                                else
                                    return result;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                // Control continues after the catch, so the handler checks below still run with
                // code 8 set.
                errorMsg = e.Message;
                errorCode = 8;
            }
            // Returns null when there is no main part, no handler, or the handler is already
            // activated. Only a message with a handler not yet activated goes on to Decode.
            if (msg.MainPart == null || ((msg.MainPart != null) && 
                (msg.MainPart.MessagePartHandler == null)) || 
                msg.MainPart.IsActivatedMessagePartHandler)
            {
                stream.Close();
                return result;
            }
            {
                // A handler already in error gives code 8 with its ErrorText.
                if (msg.MainPart.MessagePartHandler.IsError)
                {
                    errorMsg = msg.MainPart.MessagePartHandler.ErrorText;
                    errorCode = 8;
                }
                else
                {
                    // Headers are read now, before SetMainPart replaces the main part. Each is
                    // written back only if it is non-empty.
                    sXMailer = msg.get_CustomHeaders("X-Mailer");
                    sEncFrom = msg.get_CustomHeaders("X-Encrypted-From");
                    sEncTo = msg.get_CustomHeaders("X-Encrypted-To");
                    sFrom = msg.get_CustomHeaders("From");
                    sTo = msg.get_CustomHeaders("To");
                    sSubject = msg.get_CustomHeaders("Subject");
                    sReplyTo = msg.get_CustomHeaders("Reply-To");
                    sRetPath = msg.get_CustomHeaders("Return-path");
                    // Only a PGP/MIME handler is decoded. Any other handler type gives code 8.
                    if (msg.MainPart.MessagePartHandler is SBPGPMIME.TElMessagePartHandlerPGPMime)
                    {

                        SBPGPMIME.TElMessagePartHandlerPGPMime pgpHandler =
                            msg.MainPart.MessagePartHandler as SBPGPMIME.TElMessagePartHandlerPGPMime;
                        pgpHandler.DecryptingKeys = skeyring;
                        pgpHandler.OnKeyPassphrase += new SBPGPStreams.TSBPGPKeyPassphraseEvent(this.MIMEKeyPassphrase);
                        try
                        {
                            // Decode's code goes through the same 0 or 1 success test, and an
                            // exception becomes code 8.
                            errorCode = pgpHandler.Decode(true);
                        }
                        catch (Exception e)
                        {
                            errorMsg = e.Message;
                            errorCode = 8;
                        }
                    }
                    else
                    {
                        errorMsg = "Unknown message handler.";
                        errorCode = 8;
                    }
                }
            }
            stream.Close();
            // Any failure from parsing, the handler or Decode returns null here.
            if ((errorCode != 0) && (errorCode != 1))
            {
                if (errorMsg != "")
                    errorMsg = "Message: \"" + errorMsg + "\"";
                else if (errorCode == 9)
                    if (msg.MainPart.MessagePartHandler != null)
                        errorMsg = "Message: \"" + msg.MainPart.MessagePartHandler.ErrorText + "\"";
                errorMsg = string.Format("Error parsing mime message.\r\nElMime error code: {0:D}\r\n{1}",
                    errorCode, errorMsg);
                return result;
            }
            // The decoded part is taken from the handler and detached from it, then installed as
            // the new main part.
            SBMIME.TElMessagePart decodedPart = msg.MainPart.MessagePartHandler.DecodedPart;
            msg.MainPart.MessagePartHandler.DecodedPart = null;
            msg.SetMainPart(decodedPart, false);
            if (sXMailer != "")
                msg.SetCustomHeader("X-Mailer", sXMailer);
            if (sEncFrom != "")
                msg.SetCustomHeader("X-Encrypted-From", sEncFrom);
            if (sEncTo != "")
                msg.SetCustomHeader("X-Encrypted-To", sEncTo);
            if (sFrom != "")
                msg.SetCustomHeader("From", sFrom);
            if (sTo != "")
                msg.SetCustomHeader("To", sTo);
            if (sSubject != "")
                msg.SetCustomHeader("Subject", sSubject);
            if (sReplyTo != "")
                msg.SetCustomHeader("Reply-To", sReplyTo);
            if (sRetPath != "")
                msg.SetCustomHeader("Return-path", sRetPath);
            // Marks the reassembled message as unencrypted, as the inline path does.
            msg.set_CustomHeaders("X-Encryption-Type", "NONE");
            stream = new MemoryStream();
            try
            {
                // Uses the same charset and encodings as Encrypt.
                errorCode = msg.AssembleMessage(stream, "utf-8", SBMIME.TElHeaderEncoding.heBase64, "base64", "base64", false);
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                errorCode = 8;
            }
            if ((errorCode == 0) || (errorCode == 1))
                errorMsg = "Message decrypted and assembled OK";
            else
            {
                if (errorMsg != "")
                    errorMsg = "Message: \"" + errorMsg + "\"";
                else if (errorCode == 9)
                    if (msg.MainPart.MessagePartHandler != null)
                        errorMsg = "Message: \"" + msg.MainPart.MessagePartHandler.ErrorText + "\"";
                errorMsg = string.Format("Failed to assemble a message.\r\nElMime error code: {0:D}\r\n{1}",
                    errorCode, errorMsg);
                // As in Encrypt, the bytes are returned only when assembly succeeded.
                stream.Close();
                return result;
            }
            // Only the assembled bytes of a successful assembly are returned.
            result = stream.ToArray();
            stream.Close();
            return result;
        }
    }
}
