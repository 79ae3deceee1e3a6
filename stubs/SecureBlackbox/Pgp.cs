// Stand-in for SecureBlackbox's OpenPGP messages (SBPGP): encryption to public keys and decryption
// with secret keys, done by BouncyCastle.
using System;
using System.IO;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Security;
using SBPGPKeys;

namespace SBPGP
{
	public enum TSBPGPEncryptionType { etPublicKey, etPassphrase, etBoth }

	/// <summary>Encrypts data to the public keys of EncryptingKeys.</summary>
	public class TElPGPWriter
	{
		public TSBPGPEncryptionType EncryptionType { get; set; }
		public TElPGPKeyring EncryptingKeys { get; set; }
		public bool Armor { get; set; }
		public bool Compress { get; set; }
		public bool UseOldPackets { get; set; }
		public bool UseNewFeatures { get; set; }
		public DateTime Timestamp { get; set; } = DateTime.Now;
		public SBUtils.TElStringList ArmorHeaders { get; } = new SBUtils.TElStringList();
		public string ArmorBoundary { get; set; } = "PGP MESSAGE";

		/// <summary>Encrypts count bytes of input (0: all of it) into output.</summary>
		public void Encrypt(Stream input, Stream output, long count)
		{
			MemoryStream data = new MemoryStream();
			input.CopyTo(data);
			byte[] bytes = data.ToArray();
			if (count > 0 && count < bytes.Length)
				Array.Resize(ref bytes, (int)count);
			PgpData.Encrypt(bytes, EncryptingKeys, Armor ? ArmorHeaders : null, Compress, Timestamp, output);
		}
	}

	/// <summary>Decrypts a message with the secret keys of DecryptingKeys, asking OnKeyPassphrase for the passphrase.</summary>
	public class TElPGPReader
	{
		public TElPGPKeyring DecryptingKeys { get; set; }
		public Stream OutputStream { get; set; }
		public event SBPGPStreams.TSBPGPKeyPassphraseEvent OnKeyPassphrase;

		/// <summary>Writes the plain data to OutputStream; nothing when the passphrase is refused or cancelled.</summary>
		public void DecryptAndVerify(Stream input, long count)
		{
			byte[] plain = PgpData.Decrypt(input, DecryptingKeys, this, OnKeyPassphrase);
			if (plain != null)
				OutputStream.Write(plain, 0, plain.Length);
		}
	}

	internal static class PgpData
	{
		private static readonly SecureRandom random = new SecureRandom();

		/// <summary>Encrypts to every public key of keys, armored with the headers given (null: binary).</summary>
		public static void Encrypt(byte[] data, TElPGPKeyring keys, SBUtils.TElStringList armorHeaders, bool compress, DateTime timestamp, Stream output)
		{
			Stream target = armorHeaders != null ? armorHeaders.Armor(new NonClosing(output)) : (Stream)new NonClosing(output);
			PgpEncryptedDataGenerator encrypted = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, true, random);
			foreach (PgpPublicKey key in keys.EncryptionKeys())
				encrypted.AddMethod(key);
			using (Stream encryptedOut = encrypted.Open(target, new byte[1 << 16]))
			{
				PgpCompressedDataGenerator compressed = compress ? new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip) : null;
				Stream literalTarget = compressed != null ? compressed.Open(encryptedOut) : encryptedOut;
				PgpLiteralDataGenerator literal = new PgpLiteralDataGenerator();
				using (Stream literalOut = literal.Open(literalTarget, PgpLiteralData.Binary, "", data.Length, timestamp))
					literalOut.Write(data, 0, data.Length);
				if (compressed != null)
					compressed.Close();
			}
			target.Dispose();
		}

		/// <summary>
		/// Decrypts an armored or binary message with a secret key of keys, asking for its
		/// passphrase until it opens the key or the asker cancels (null then).
		/// </summary>
		public static byte[] Decrypt(Stream input, TElPGPKeyring keys, object sender, SBPGPStreams.TSBPGPKeyPassphraseEvent askPassphrase)
		{
			PgpObjectFactory factory = new PgpObjectFactory(PgpUtilities.GetDecoderStream(input));
			PgpObject o = factory.NextPgpObject();
			PgpEncryptedDataList list = o as PgpEncryptedDataList ?? (PgpEncryptedDataList)factory.NextPgpObject();
			foreach (PgpEncryptedData item in list.GetEncryptedDataObjects())
			{
				PgpPublicKeyEncryptedData data = item as PgpPublicKeyEncryptedData;
				TElPGPSecretKey secret = data == null ? null : keys.SecretKeyFor(data.KeyId);
				if (secret == null)
					continue;
				PgpPrivateKey privateKey = null;
				while (privateKey == null)
				{
					string passphrase = secret.Passphrase ?? "";
					bool cancel = false;
					if (askPassphrase != null)
						askPassphrase(sender, secret, ref passphrase, ref cancel);
					if (cancel)
						return null;
					try
					{
						privateKey = secret.Ring.GetSecretKey(data.KeyId).ExtractPrivateKey(passphrase.ToCharArray());
					}
					catch (PgpException)
					{
						if (askPassphrase == null)
							return null;
					}
				}
				return Literal(new PgpObjectFactory(data.GetDataStream(privateKey)), data);
			}
			throw new PgpException("No secret key for this message");
		}

		private static byte[] Literal(PgpObjectFactory factory, PgpPublicKeyEncryptedData data)
		{
			for (PgpObject o = factory.NextPgpObject(); o != null; o = factory.NextPgpObject())
			{
				if (o is PgpCompressedData compressed)
					factory = new PgpObjectFactory(compressed.GetDataStream());
				else if (o is PgpLiteralData literal)
				{
					MemoryStream ms = new MemoryStream();
					literal.GetInputStream().CopyTo(ms);
					if (data.IsIntegrityProtected() && !data.Verify())
						throw new PgpException("The message was changed");
					return ms.ToArray();
				}
			}
			throw new PgpException("The message holds no data");
		}
	}
}
