using System;
using Elnovik.Base;

namespace Elnovik.Mime
{
	/// <summary>
	/// Splits header text into tokens. Token codes: 0 end, 1 special (delimiter), 2 atom,
	/// 4 comment, 8 quoted string, 16 domain literal, 32 error (an unterminated comment, quoted
	/// string or literal). A token's range includes its quotes, parentheses or brackets.
	/// </summary>
	public abstract class Tokenizer
	{
		public const int END = 0;
		public const int DELIM = 1;
		public const int ATOM = 2;
		public const int COMMENT = 4;
		public const int QUOTED = 8;
		public const int LITERAL = 16;
		public const int ERROR = 32;

		protected byte[] mBuf;
		protected int mPos, mEnd;
		private int mTokenBegin, mTokenEnd, mTokenType;

		protected Tokenizer(byte[] buf, int begin, int end)
		{
			mBuf = buf;
			mPos = begin;
			mEnd = end;
			mTokenBegin = mTokenEnd = begin;
		}

		public int TokenBegin { get { return mTokenBegin; } }
		public int TokenEnd { get { return mTokenEnd; } }
		public int TokenType { get { return mTokenType; } }

		protected abstract bool IsSpecial(byte c);

		public int ParseNext()
		{
			mPos = TextUtil.SkipWhiteSpace(mBuf, mPos, mEnd);
			mTokenBegin = mPos;
			if (mPos >= mEnd)
				mTokenType = END;
			else
			{
				byte c = mBuf[mPos];
				if (c == '(')
					mTokenType = ScanDelimited((byte)'(', (byte)')', COMMENT);
				else if (c == '"')
					mTokenType = ScanDelimited((byte)'"', (byte)'"', QUOTED);
				else if (c == '[')
					mTokenType = ScanDelimited((byte)'[', (byte)']', LITERAL);
				else if (IsSpecial(c))
				{
					mPos++;
					mTokenType = DELIM;
				}
				else
				{
					while (mPos < mEnd && !TextUtil.IsWhiteSpace(mBuf[mPos]) && !IsSpecial(mBuf[mPos])
						&& mBuf[mPos] != '(' && mBuf[mPos] != '"' && mBuf[mPos] != '[')
						mPos++;
					mTokenType = ATOM;
				}
			}
			mTokenEnd = mPos;
			return mTokenType;
		}

		// Scans from an opening byte to its closing one, over backslash escapes; comments nest.
		private int ScanDelimited(byte open, byte close, int type)
		{
			int depth = 0;
			mPos++;
			while (mPos < mEnd)
			{
				byte c = mBuf[mPos++];
				if (c == '\\')
					mPos++;
				else if (c == close && depth == 0)
					return type;
				else if (c == close)
					depth--;
				else if (c == open && type == COMMENT)
					depth++;
			}
			mPos = mEnd;
			return ERROR;
		}

		/// <summary>
		/// Appends the contents of a quoted string or comment token without its delimiters;
		/// backslash escapes are resolved unless keepEscapes is true.
		/// </summary>
		public static void AppendDelimited(ByteStringBuilder sb, byte[] buf, int begin, int end, bool keepEscapes)
		{
			for (int i = begin + 1; i < end - 1; i++)
			{
				if (buf[i] == '\\' && !keepEscapes && i + 1 < end - 1)
					i++;
				sb.Append(buf[i]);
			}
		}
	}

	/// <summary>Tokenizer for RFC 822 structured fields (addresses, message ids).</summary>
	public class Rfc822Tokenizer : Tokenizer
	{
		public Rfc822Tokenizer(byte[] buf, int begin, int end) : base(buf, begin, end) { }

		protected override bool IsSpecial(byte c)
		{
			return "()<>@,;:\\\".[]".IndexOf((char)c) >= 0;
		}
	}

	/// <summary>Tokenizer for MIME fields: RFC 2045 tspecials, so '=', ';' and '/' delimit.</summary>
	public class MimeTokenizer : Tokenizer
	{
		public MimeTokenizer(byte[] buf, int begin, int end) : base(buf, begin, end) { }

		protected override bool IsSpecial(byte c)
		{
			return IsTSpecial(c);
		}

		private static bool IsTSpecial(byte c)
		{
			return "()<>@,;:\\\"/[]?=".IndexOf((char)c) >= 0;
		}

		/// <summary>Returns the value quoted when it is empty or holds white space, controls or tspecials.</summary>
		public static ByteString QuoteIfNecessary(ByteString value)
		{
			bool quote = value.Length == 0;
			for (int i = 0; i < value.Length && !quote; i++)
				quote = value[i] <= ' ' || value[i] >= 127 || IsTSpecial(value[i]);
			if (!quote)
				return value;
			ByteStringBuilder sb = new ByteStringBuilder();
			sb.Append((byte)'"');
			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] == '"' || value[i] == '\\')
					sb.Append((byte)'\\');
				sb.Append(value[i]);
			}
			sb.Append((byte)'"');
			return sb.ToByteString();
		}
	}
}
