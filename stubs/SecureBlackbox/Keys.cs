// Stand-in for SecureBlackbox's OpenPGP keys (SBUtils, SBPGPKeys, SBPGPStreams): only the members
// the project calls, the OpenPGP work done by BouncyCastle. A key here is a whole key ring (primary
// key with its user id and subkeys), as the program treats it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Agreement;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;

namespace SBUtils
{
	public static class __Global
	{
		/// <summary>Keeps no licence state: the stand-in has nothing to unlock.</summary>
		public static void SetLicenseKey(byte[] key) { }

		public static byte[] BytesOfString(string s) { return Encoding.ASCII.GetBytes(s); }
	}

	/// <summary>Lines of text, such as armor headers ("Name: value").</summary>
	public class TElStringList
	{
		private readonly List<string> lines = new List<string>();

		public int Count { get { return lines.Count; } }
		public string this[int index] { get { return lines[index]; } }
		public void Add(string line) { lines.Add(line); }
		public void Clear() { lines.Clear(); }

		public string Text
		{
			get { return string.Join("\r\n", lines); }
			set { lines.Clear(); lines.AddRange((value ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)); }
		}

		/// <summary>An armored output stream carrying these lines as its headers.</summary>
		internal ArmoredOutputStream Armor(Stream output)
		{
			ArmoredOutputStream armored = new ArmoredOutputStream(new SBPGPKeys.CrLf(output));
			// Only these lines: BouncyCastle's own Version header is dropped.
			armored.SetHeader(ArmoredOutputStream.HeaderVersion, null);
			foreach (string line in lines)
			{
				int colon = line.IndexOf(':');
				if (colon > 0)
					armored.SetHeader(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
			}
			return armored;
		}
	}
}

namespace SBPGPStreams
{
	/// <summary>Asks for the passphrase of a secret key; setting cancel gives up.</summary>
	public delegate void TSBPGPKeyPassphraseEvent(object sender, SBPGPKeys.TElPGPCustomSecretKey key, ref string passphrase, ref bool cancel);
}

namespace SBPGPKeys
{
	/// <summary>A public key ring: primary key, user ids, subkeys.</summary>
	public class TElPGPPublicKey
	{
		internal PgpPublicKeyRing Ring;

		public TElPGPPublicKey() { }

		internal TElPGPPublicKey(PgpPublicKeyRing ring) { Ring = ring; }

		public SBUtils.TElStringList ArmorHeaders { get; } = new SBUtils.TElStringList();

		public long KeyID { get { return Ring.GetPublicKey().KeyId; } }

		public string UserID
		{
			get { foreach (string id in Ring.GetPublicKey().GetUserIds()) return id; return ""; }
		}

		/// <summary>Writes the key, armored ("PGP PUBLIC KEY BLOCK") when asked.</summary>
		public void SaveToStream(Stream stream, bool armor)
		{
			if (armor)
			{
				using (ArmoredOutputStream armored = ArmorHeaders.Armor(new NonClosing(stream)))
					Ring.Encode(armored);
			}
			else
				Ring.Encode(stream);
		}

		/// <summary>Reads the first public key of the (armored or binary) stream; throws when it holds none.</summary>
		public void LoadFromStream(Stream stream)
		{
			PgpPublicKeyRingBundle bundle = new PgpPublicKeyRingBundle(PgpUtilities.GetDecoderStream(stream));
			foreach (PgpPublicKeyRing ring in bundle.GetKeyRings())
			{
				Ring = ring;
				return;
			}
			throw new PgpException("No public key in the data");
		}

		/// <summary>The key that encrypts for this ring: an encryption subkey, else the primary key.</summary>
		internal PgpPublicKey EncryptionKey
		{
			get
			{
				PgpPublicKey found = null;
				foreach (PgpPublicKey key in Ring.GetPublicKeys())
					if (key.IsEncryptionKey && (found == null || found.IsMasterKey))
						found = key;
				if (found == null)
					throw new PgpException("The key can't encrypt");
				return found;
			}
		}
	}

	/// <summary>A secret key with its passphrase.</summary>
	public class TElPGPCustomSecretKey
	{
		internal PgpSecretKeyRing Ring;

		public string Passphrase { get; set; }

		/// <summary>True when Passphrase opens the key.</summary>
		public bool PassphraseValid()
		{
			try
			{
				return Ring.GetSecretKey().ExtractPrivateKey((Passphrase ?? "").ToCharArray()) != null;
			}
			catch (PgpException)
			{
				return false;
			}
		}

		internal bool Holds(long keyId) { return Ring.GetSecretKey(keyId) != null; }
	}

	/// <summary>A secret key ring: made with Generate, or loaded into a keyring.</summary>
	public class TElPGPSecretKey : TElPGPCustomSecretKey
	{
		private static readonly SecureRandom random = new SecureRandom();

		public TElPGPSecretKey() { }

		internal TElPGPSecretKey(PgpSecretKeyRing ring) { Ring = ring; }

		public SBUtils.TElStringList ArmorHeaders { get; } = new SBUtils.TElStringList();

		/// <summary>Its public part.</summary>
		public TElPGPPublicKey PublicKey
		{
			get
			{
				MemoryStream ms = new MemoryStream();
				foreach (PgpPublicKey key in Ring.GetPublicKeys())
				{
					byte[] packets = key.GetEncoded();
					// A secret ring's subkeys encode as primary key packets (tag 6); in a public
					// ring they are public subkey packets (tag 14).
					if (!key.IsMasterKey)
						packets[0] = (packets[0] & 0x40) == 0 ? (byte)((packets[0] & 0x83) | (14 << 2)) : (byte)(0xC0 | 14);
					ms.Write(packets, 0, packets.Length);
				}
				return new TElPGPPublicKey(new PgpPublicKeyRing(ms.ToArray()));
			}
		}

		/// <summary>Makes an RSA key (algorithm 1) of bits for userId, protected by passphrase.</summary>
		public void Generate(string passphrase, int bits, int algorithm, string userId, bool useOldFormat, int expires)
		{
			if (algorithm != (int)PublicKeyAlgorithmTag.RsaGeneral)
				throw new ArgumentException("Only RSA (1) keys are made with one algorithm");
			RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
			generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(0x10001), random, bits, 80));
			PgpKeyPair master = new PgpKeyPair(PublicKeyAlgorithmTag.RsaGeneral, generator.GenerateKeyPair(), DateTime.UtcNow);
			Make(master, null, userId, passphrase);
		}

		/// <summary>Makes a DSA (17) signing key with an Elgamal (16) encryption subkey for userId.</summary>
		public void Generate(string passphrase, int bits, int algorithm, int subkeyBits, int subkeyAlgorithm, string userId, int expires)
		{
			if (algorithm != (int)PublicKeyAlgorithmTag.Dsa || subkeyAlgorithm != (int)PublicKeyAlgorithmTag.ElGamalEncrypt)
				throw new ArgumentException("Only DSA (17) with an Elgamal (16) subkey is made with two algorithms");
			DsaParametersGenerator dsaParameters;
			if (bits <= 1024)
			{
				dsaParameters = new DsaParametersGenerator();
				dsaParameters.Init(bits, 80, random);
			}
			else
			{
				dsaParameters = new DsaParametersGenerator(new Sha256Digest());
				dsaParameters.Init(new DsaParameterGenerationParameters(bits, 256, 80, random));
			}
			DsaKeyPairGenerator dsa = new DsaKeyPairGenerator();
			dsa.Init(new DsaKeyGenerationParameters(random, dsaParameters.GenerateParameters()));
			ElGamalKeyPairGenerator elgamal = new ElGamalKeyPairGenerator();
			elgamal.Init(new ElGamalKeyGenerationParameters(random, ElGamalGroup(subkeyBits)));
			DateTime now = DateTime.UtcNow;
			Make(new PgpKeyPair(PublicKeyAlgorithmTag.Dsa, dsa.GenerateKeyPair(), now),
				new PgpKeyPair(PublicKeyAlgorithmTag.ElGamalEncrypt, elgamal.GenerateKeyPair(), now), userId, passphrase);
		}

		// The published MODP groups of RFC 2409/3526 for the usual sizes; other sizes are generated.
		private static ElGamalParameters ElGamalGroup(int bits)
		{
			DHParameters group = bits == 1024 ? DHStandardGroups.rfc2409_1024 : bits == 1536 ? DHStandardGroups.rfc3526_1536
				: bits == 2048 ? DHStandardGroups.rfc3526_2048 : null;
			if (group != null)
				return new ElGamalParameters(group.P, group.G);
			ElGamalParametersGenerator generator = new ElGamalParametersGenerator();
			generator.Init(bits, 20, random);
			return generator.GenerateParameters();
		}

		private void Make(PgpKeyPair master, PgpKeyPair encryption, string userId, string passphrase)
		{
			PgpSignatureSubpacketGenerator hashed = new PgpSignatureSubpacketGenerator();
			hashed.SetKeyFlags(false, encryption == null
				? PgpKeyFlags.CanCertify | PgpKeyFlags.CanSign | PgpKeyFlags.CanEncryptCommunications | PgpKeyFlags.CanEncryptStorage
				: PgpKeyFlags.CanCertify | PgpKeyFlags.CanSign);
			hashed.SetPreferredSymmetricAlgorithms(false, new[] { (int)SymmetricKeyAlgorithmTag.Aes256, (int)SymmetricKeyAlgorithmTag.Aes128, (int)SymmetricKeyAlgorithmTag.TripleDes });
			hashed.SetPreferredHashAlgorithms(false, new[] { (int)HashAlgorithmTag.Sha256, (int)HashAlgorithmTag.Sha1 });
			PgpKeyRingGenerator generator = new PgpKeyRingGenerator(PgpSignature.PositiveCertification, master, userId,
				SymmetricKeyAlgorithmTag.Aes256, HashAlgorithmTag.Sha256, (passphrase ?? "").ToCharArray(), true, hashed.Generate(), null, random);
			if (encryption != null)
			{
				PgpSignatureSubpacketGenerator subkey = new PgpSignatureSubpacketGenerator();
				subkey.SetKeyFlags(false, PgpKeyFlags.CanEncryptCommunications | PgpKeyFlags.CanEncryptStorage);
				generator.AddSubKey(encryption, subkey.Generate(), null, HashAlgorithmTag.Sha256);
			}
			Ring = generator.GenerateSecretKeyRing();
			Passphrase = passphrase;
		}

		internal void Save(Stream stream, bool armor)
		{
			if (armor)
			{
				using (ArmoredOutputStream armored = ArmorHeaders.Armor(new NonClosing(stream)))
					Ring.Encode(armored);
			}
			else
				Ring.Encode(stream);
		}
	}

	/// <summary>Public and secret keys, loaded from and saved to key files or streams.</summary>
	public class TElPGPKeyring
	{
		private readonly List<TElPGPPublicKey> publicKeys = new List<TElPGPPublicKey>();
		private readonly List<TElPGPSecretKey> secretKeys = new List<TElPGPSecretKey>();

		public SBUtils.TElStringList ArmorHeaders { get; } = new SBUtils.TElStringList();

		public int PublicCount { get { return publicKeys.Count; } }
		public int SecretCount { get { return secretKeys.Count; } }

		public IReadOnlyList<TElPGPPublicKey> PublicKeys { get { return publicKeys; } }
		public IReadOnlyList<TElPGPSecretKey> SecretKeys { get { return secretKeys; } }

		public TElPGPPublicKey get_PublicKeys(int index) { return publicKeys[index]; }
		public TElPGPSecretKey get_SecretKeys(int index) { return secretKeys[index]; }

		public void Clear()
		{
			publicKeys.Clear();
			secretKeys.Clear();
		}

		public void AddPublicKey(TElPGPPublicKey key)
		{
			publicKeys.RemoveAll(k => k.KeyID == key.KeyID);
			publicKeys.Add(key);
		}

		/// <summary>Adds a secret key, and its public part when the keyring lacks it.</summary>
		public void AddSecretKey(TElPGPSecretKey key)
		{
			secretKeys.Add(key);
			TElPGPPublicKey pub = key.PublicKey;
			if (!publicKeys.Exists(k => k.KeyID == pub.KeyID))
				publicKeys.Add(pub);
		}

		/// <summary>Reads public and secret keys (armored or binary) from the streams given.</summary>
		public void Load(Stream publicKeys, Stream secretKeys, bool clear)
		{
			if (clear)
				Clear();
			// Each stream gives the keys of its kind; keys of the other kind in it are passed over.
			if (publicKeys != null)
				foreach (PgpObject o in new PgpObjectFactory(PgpUtilities.GetDecoderStream(publicKeys)).AllPgpObjects())
					if (o is PgpPublicKeyRing ring)
						AddPublicKey(new TElPGPPublicKey(ring));
			if (secretKeys != null)
				foreach (PgpObject o in new PgpObjectFactory(PgpUtilities.GetDecoderStream(secretKeys)).AllPgpObjects())
					if (o is PgpSecretKeyRing ring)
						AddSecretKey(new TElPGPSecretKey(ring));
		}

		/// <summary>Reads the key files given (null or empty skips one).</summary>
		public void Load(string publicKeyFile, string secretKeyFile, bool clear)
		{
			using (Stream pub = string.IsNullOrEmpty(publicKeyFile) ? null : File.OpenRead(publicKeyFile))
			using (Stream sec = string.IsNullOrEmpty(secretKeyFile) ? null : File.OpenRead(secretKeyFile))
				Load(pub, sec, clear);
		}

		/// <summary>Writes the public keys to one file and the secret keys to the other (empty skips one).</summary>
		public void Save(string publicKeyFile, string secretKeyFile, bool armor)
		{
			if (!string.IsNullOrEmpty(publicKeyFile))
				using (FileStream fs = File.Create(publicKeyFile))
					Write(fs, armor, s => { foreach (TElPGPPublicKey k in publicKeys) k.Ring.Encode(s); });
			if (!string.IsNullOrEmpty(secretKeyFile))
				using (FileStream fs = File.Create(secretKeyFile))
					Write(fs, armor, s => { foreach (TElPGPSecretKey k in secretKeys) k.Ring.Encode(s); });
		}

		private void Write(Stream stream, bool armor, Action<Stream> encode)
		{
			if (!armor)
			{
				encode(stream);
				return;
			}
			using (ArmoredOutputStream armored = ArmorHeaders.Armor(new NonClosing(stream)))
				encode(armored);
		}

		internal PgpPublicKey[] EncryptionKeys()
		{
			return publicKeys.ConvertAll(k => k.EncryptionKey).ToArray();
		}

		internal TElPGPSecretKey SecretKeyFor(long keyId)
		{
			return secretKeys.Find(k => k.Holds(keyId));
		}
	}

	/// <summary>Writes armor text with CRLF line ends (a bare LF becomes CRLF), leaving the stream it wraps open.</summary>
	internal class CrLf : NonClosing
	{
		private bool lastWasCr;
		public CrLf(Stream inner) : base(inner) { }
		public override void Write(byte[] buffer, int offset, int count)
		{
			for (int i = offset; i < offset + count; i++)
			{
				if (buffer[i] == (byte)'\n' && !lastWasCr)
					base.Write(new[] { (byte)'\r' }, 0, 1);
				base.Write(buffer, i, 1);
				lastWasCr = buffer[i] == (byte)'\r';
			}
		}
	}

	/// <summary>A stream that leaves the one it wraps open when it is closed.</summary>
	internal class NonClosing : Stream
	{
		private readonly Stream inner;
		public NonClosing(Stream inner) { this.inner = inner; }
		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		public override void Flush() { inner.Flush(); }
		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
		public override void Write(byte[] buffer, int offset, int count) { inner.Write(buffer, offset, count); }
	}
}
