using System;
using System.Collections;
using System.Text;
using Elnovik.Base;

namespace Elnovik.Mime
{
	/// <summary>The typed headers of an entity that CWinZipCrypto reads.</summary>
	public class Headers
	{
		public MediaType ContentType = new MediaType();
		public DispositionType ContentDisposition = new DispositionType();
		public TransferEncodingType ContentTransferEncoding = new TransferEncodingType();
		public MsgId ContentId = new MsgId();
	}

	/// <summary>A MIME entity: its headers and its body.</summary>
	public class Entity
	{
		public Headers Headers = new Headers();
		public Body Body = new Body();
	}

	/// <summary>A whole message, the top-level entity.</summary>
	public class Message : Entity
	{
	}

	/// <summary>An entity's body: its raw text (String), and its parts when it is multipart.</summary>
	public class Body : FieldBody
	{
		private ArrayList mParts = new ArrayList();

		public int NumBodyParts { get { return mParts.Count; } }

		public Entity BodyPartAt(int index) { return (Entity)mParts[index]; }

		public void AddBodyPart(Entity part) { mParts.Add(part); }
	}

	/// <summary>Decodes base64 content; characters outside the alphabet are skipped.</summary>
	public class Base64Decoder
	{
		public ByteString Decode(ByteString encoded)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in encoded.ToString())
				if (char.IsLetterOrDigit(c) || c == '+' || c == '/' || c == '=')
					sb.Append(c);
			return new ByteString(Convert.FromBase64String(sb.ToString()));
		}
	}

	/// <summary>Decodes quoted-printable content (RFC 2045 6.7), soft line breaks included.</summary>
	public class QuotedPrintableDecoder
	{
		public ByteString Decode(ByteString encoded)
		{
			ByteStringBuilder sb = new ByteStringBuilder();
			for (int i = 0; i < encoded.Length; i++)
			{
				byte c = encoded[i];
				if (c == '=' && i + 2 < encoded.Length && encoded[i + 1] == '\r' && encoded[i + 2] == '\n')
					i += 2;
				else if (c == '=' && i + 1 < encoded.Length && encoded[i + 1] == '\n')
					i += 1;
				else if (c == '=' && i + 2 < encoded.Length && Uri.IsHexDigit((char)encoded[i + 1]) && Uri.IsHexDigit((char)encoded[i + 2]))
				{
					sb.Append((byte)Convert.ToInt32(((char)encoded[i + 1]).ToString() + (char)encoded[i + 2], 16));
					i += 2;
				}
				else
					sb.Append(c);
			}
			return sb.ToByteString();
		}
	}
}
