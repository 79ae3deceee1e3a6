// Stand-in for SecureBlackbox's MIME messages (SBMIME) and their PGP/MIME handler (SBPGPMIME):
// parsing and assembly done by MimeKit, encryption by the OpenPGP stand-in (RFC 3156
// multipart/encrypted). Result codes: 0 success, 8 failure, 9 failure with the handler's ErrorText.
using System;
using System.IO;
using System.Linq;
using MimeKit;
using SBPGPKeys;

namespace SBMIME
{
	public static class __Global
	{
		public static void Initialize() { }
	}

	public enum TElHeaderEncoding { he8bit, heQuotedPrintable, heBase64 }

	/// <summary>What a part's handler did: its decoded part and its error.</summary>
	public class TElMessagePartHandler
	{
		public string ErrorText { get; protected set; } = "";
		public bool IsError { get; protected set; }
		public TElMessagePart DecodedPart { get; set; }
	}

	/// <summary>One MIME entity of a message, with the handler that decodes or encodes it.</summary>
	public class TElMessagePart
	{
		internal MimeEntity Entity;

		internal TElMessagePart(MimeEntity entity) { Entity = entity; }

		public TElMessagePartHandler MessagePartHandler { get; set; }

		/// <summary>True once its handler has decoded it.</summary>
		public bool IsActivatedMessagePartHandler { get { return MessagePartHandler != null && MessagePartHandler.DecodedPart != null; } }

		public bool IsMultipart() { return Entity is Multipart; }

		/// <summary>The decoded text of a text part, with CRLF line ends; 0 on success.</summary>
		public int GetText(ref string text)
		{
			TextPart part = Entity as TextPart;
			if (part == null)
				return 8;
			// Mail text has CRLF line ends (RFC 5322), whatever MimeKit hands back.
			text = System.Text.RegularExpressions.Regex.Replace(part.Text, "\r?\n", "\r\n");
			return 0;
		}

		public void SetText(string text)
		{
			TextPart part = Entity as TextPart;
			if (part != null)
				part.SetText("utf-8", text);
		}
	}

	/// <summary>A whole message: its headers and main part.</summary>
	public class TElMessage
	{
		internal MimeMessage Message = new MimeMessage();
		private readonly string mailer;

		public TElMessage(string mailer) { this.mailer = mailer; }

		public TElMessagePart MainPart { get; private set; }

		/// <summary>
		/// Parses a message; a PGP/MIME encrypted body gets its handler, not yet decoded. 0 on
		/// success; a message that is no MIME throws.
		/// </summary>
		public int ParseMessage(Stream stream, string boundary, string charset, int flags, bool ignoreHeaders, bool ignoreBody, bool activate)
		{
			Message = MimeMessage.Load(stream);
			MainPart = new TElMessagePart(Message.Body);
			if (Message.Body is Multipart multipart && multipart.ContentType.IsMimeType("multipart", "encrypted")
				&& string.Equals(multipart.ContentType.Parameters["protocol"], "application/pgp-encrypted", StringComparison.OrdinalIgnoreCase))
				MainPart.MessagePartHandler = new SBPGPMIME.TElMessagePartHandlerPGPMime(null) { Part = MainPart };
			return 0;
		}

		public string get_CustomHeaders(string name) { return Message.Headers[name] ?? ""; }

		public void set_CustomHeaders(string name, string value) { Message.Headers[name] = value; }

		public void SetCustomHeader(string name, string value) { Message.Headers[name] = value; }

		public void SetMainPart(TElMessagePart part, bool keep)
		{
			Message.Body = part.Entity;
			MainPart = part;
		}

		/// <summary>Writes the message, encrypting its main part first when its PGP/MIME handler is set to; 0 on success.</summary>
		public int AssembleMessage(Stream stream, string charset, TElHeaderEncoding headerEncoding, string bodyEncoding, string attachEncoding, bool keep)
		{
			SBPGPMIME.TElMessagePartHandlerPGPMime pgp = MainPart == null ? null : MainPart.MessagePartHandler as SBPGPMIME.TElMessagePartHandlerPGPMime;
			if (pgp != null && pgp.Encrypt)
			{
				if (!pgp.EncryptPart(MainPart))
					return 9;
				Message.Body = MainPart.Entity;
			}
			return AssembleMessage(stream, keep);
		}

		public int AssembleMessage(Stream stream, bool keep)
		{
			Message.WriteTo(stream);
			return 0;
		}
	}
}

namespace SBPGPMIME
{
	public static class __Global
	{
		public static void Initialize() { }
	}

	/// <summary>Encrypts a part to PGP/MIME (RFC 3156) and decodes one with a secret key.</summary>
	public class TElMessagePartHandlerPGPMime : SBMIME.TElMessagePartHandler
	{
		public TElMessagePartHandlerPGPMime(object owner) { }

		internal SBMIME.TElMessagePart Part;

		public TElPGPKeyring EncryptingKeys { get; set; }
		public TElPGPKeyring DecryptingKeys { get; set; }
		public bool Encrypt { get; set; }
		public event SBPGPStreams.TSBPGPKeyPassphraseEvent OnKeyPassphrase;

		internal bool EncryptPart(SBMIME.TElMessagePart part)
		{
			try
			{
				MemoryStream inner = new MemoryStream();
				part.Entity.WriteTo(inner);
				MemoryStream armored = new MemoryStream();
				SBUtils.TElStringList headers = new SBUtils.TElStringList();
				SBPGP.PgpData.Encrypt(inner.ToArray(), EncryptingKeys, headers, false, DateTime.Now, armored);
				Multipart encrypted = new Multipart("encrypted");
				encrypted.ContentType.Parameters["protocol"] = "application/pgp-encrypted";
				encrypted.Add(new MimePart("application", "pgp-encrypted") { Content = new MimeContent(new MemoryStream(System.Text.Encoding.ASCII.GetBytes("Version: 1\r\n"))) });
				encrypted.Add(new MimePart("application", "octet-stream") { Content = new MimeContent(new MemoryStream(armored.ToArray())), FileName = "encrypted.asc" });
				part.Entity = encrypted;
				return true;
			}
			catch (Exception e)
			{
				IsError = true;
				ErrorText = e.Message;
				return false;
			}
		}

		/// <summary>Decrypts the encrypted part into DecodedPart; 0 on success, 9 with ErrorText on failure.</summary>
		public int Decode(bool all)
		{
			try
			{
				MimePart payload = ((Multipart)Part.Entity).OfType<MimePart>().FirstOrDefault(p => p.ContentType.IsMimeType("application", "octet-stream"));
				if (payload == null)
					throw new FormatException("No encrypted part");
				MemoryStream data = new MemoryStream();
				payload.Content.DecodeTo(data);
				data.Position = 0;
				byte[] plain = SBPGP.PgpData.Decrypt(data, DecryptingKeys, this, OnKeyPassphrase);
				if (plain == null)
					throw new UnauthorizedAccessException("No passphrase opens the secret key");
				DecodedPart = new SBMIME.TElMessagePart(MimeEntity.Load(new MemoryStream(plain)));
				return 0;
			}
			catch (Exception e)
			{
				IsError = true;
				ErrorText = e.Message;
				return 9;
			}
		}
	}
}
