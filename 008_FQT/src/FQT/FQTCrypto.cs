using System;
using System.Text;
using Crypto;

namespace FQT
{
	/// <summary>
	/// Text encryption with a password. A package is the product's message container (Crypto.Message:
	/// header, SHA-256 hash of the text, AES cypher text from RijndaelCrypto) in Base64, between
	/// armor lines, so it can be pasted into a mail. Its lines end with a bare "\n".
	/// </summary>
	public class FQTCrypto
	{
		private const string Begin = "-----BEGIN FQT MESSAGE-----";
		private const string End = "-----END FQT MESSAGE-----";
		// Version 2.0 (high nibble 2, low 0): the key is derived with PBKDF2 (RijndaelCrypto).
		private const byte Version = 0x20;

		/// <summary>True when the text holds a whole package.</summary>
		public bool IsFQTPackage(string text)
		{
			return Unpack(text) != null;
		}

		/// <summary>Encrypts text with password into a package.</summary>
		public string Encrypt(string text, string password)
		{
			byte[] clear = Encoding.UTF8.GetBytes(text ?? "");
			Message message = new Message();
			message.header.version = Version;
			message.header.MessageInformation = (byte)((byte)MessageType.PASSPHRASE | (byte)Crypto.HashAlgorithm.SHA256);
			message.header.MessageEncryption = (byte)SymAlgorithm.AES;
			message.hash = Hash.GetHash(clear, Crypto.HashAlgorithm.SHA256);
			message.cypherText = new RijndaelCrypto().Encrypt(clear, Encoding.UTF8.GetBytes(password));
			message.header.hashLength = (ushort)message.hash.Length;
			message.header.DataLength = (uint)message.cypherText.Length;
			string base64 = Convert.ToBase64String(message.GetRawData());
			StringBuilder package = new StringBuilder(Begin + "\n");
			for (int i = 0; i < base64.Length; i += 64)
				package.Append(base64.Substring(i, Math.Min(64, base64.Length - i))).Append('\n');
			return package.Append(End).ToString();
		}

		/// <summary>The text of a package, or null when the password is wrong or it is no package.</summary>
		public string Decrypt(string package, string password)
		{
			Message message = Unpack(package);
			if (message == null)
				return null;
			RijndaelCrypto aes = new RijndaelCrypto();
			aes.versionEncryptedWith = (message.header.version >> 4) + (message.header.version & 0x0F) / 10.0;
			byte[] clear = aes.Decrypt(message.cypherText, Encoding.UTF8.GetBytes(password ?? ""));
			if (clear == null || !Hash.CheckHash(clear, message.hash, Crypto.HashAlgorithm.SHA256))
				return null;
			return Encoding.UTF8.GetString(clear);
		}

		// The message between the armor lines, or null.
		private static Message Unpack(string text)
		{
			if (text == null)
				return null;
			int begin = text.IndexOf(Begin, StringComparison.Ordinal);
			int end = text.IndexOf(End, StringComparison.Ordinal);
			if (begin < 0 || end < begin)
				return null;
			try
			{
				string base64 = text.Substring(begin + Begin.Length, end - begin - Begin.Length).Replace("\r", "").Replace("\n", "").Trim();
				byte[] raw = Convert.FromBase64String(base64);
				if (raw.Length < 15 || Encoding.ASCII.GetString(raw, 0, 3) != "sea")
					return null;
				return new Message(raw);
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
