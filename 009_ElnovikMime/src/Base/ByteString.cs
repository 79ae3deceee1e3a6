using System;
using System.Text;

namespace Elnovik.Base
{
	/// <summary>
	/// An immutable run of bytes, possibly a view into a larger buffer (Data, Offset, Length).
	/// Bytes and chars map one to one (Latin-1).
	/// </summary>
	public sealed class ByteString
	{
		public static readonly ByteString Empty = new ByteString(new byte[0]);

		private readonly byte[] mData;
		private readonly int mOffset;
		private readonly int mLength;

		public ByteString(byte[] data) : this(data, 0, data.Length)
		{
		}

		public ByteString(byte[] data, int offset, int length)
		{
			if (offset < 0 || length < 0 || offset + length > data.Length)
				throw new ArgumentOutOfRangeException();
			mData = data;
			mOffset = offset;
			mLength = length;
		}

		public ByteString(string str) : this(Latin1.GetBytes(str))
		{
		}

		public byte[] Data { get { return mData; } }
		public int Offset { get { return mOffset; } }
		public int Length { get { return mLength; } }

		public byte this[int index]
		{
			get
			{
				if (index < 0 || index >= mLength)
					throw new IndexOutOfRangeException();
				return mData[mOffset + index];
			}
		}

		/// <summary>A view of length bytes from start, counted from this string's Offset.</summary>
		public ByteString Substring(int start, int length)
		{
			if (start < 0 || length < 0 || start + length > mLength)
				throw new ArgumentOutOfRangeException();
			return new ByteString(mData, mOffset + start, length);
		}

		public byte[] ToByteArray()
		{
			byte[] copy = new byte[mLength];
			Array.Copy(mData, mOffset, copy, 0, mLength);
			return copy;
		}

		public override string ToString()
		{
			return Latin1.GetString(mData, mOffset, mLength);
		}

		internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
	}

	/// <summary>Builds a ByteString by appending bytes and Latin-1 text.</summary>
	public class ByteStringBuilder
	{
		private byte[] mBuffer = new byte[64];
		private int mLength;

		public int Length { get { return mLength; } }

		public ByteStringBuilder Append(byte b)
		{
			Reserve(1);
			mBuffer[mLength++] = b;
			return this;
		}

		public ByteStringBuilder Append(byte[] data, int offset, int length)
		{
			Reserve(length);
			Array.Copy(data, offset, mBuffer, mLength, length);
			mLength += length;
			return this;
		}

		public ByteStringBuilder Append(ByteString bstr)
		{
			return Append(bstr.Data, bstr.Offset, bstr.Length);
		}

		public ByteStringBuilder Append(string str)
		{
			byte[] bytes = ByteString.Latin1.GetBytes(str);
			return Append(bytes, 0, bytes.Length);
		}

		public ByteString ToByteString()
		{
			byte[] data = new byte[mLength];
			Array.Copy(mBuffer, data, mLength);
			return new ByteString(data);
		}

		private void Reserve(int more)
		{
			if (mLength + more > mBuffer.Length)
				Array.Resize(ref mBuffer, Math.Max(2 * mBuffer.Length, mLength + more));
		}
	}

	/// <summary>Byte scanning helpers for header text.</summary>
	public class TextUtil
	{
		/// <summary>The line break of RFC 822 text.</summary>
		public const string EOL = "\r\n";

		public static bool IsWhiteSpace(byte b)
		{
			return b == ' ' || b == '\t' || b == '\r' || b == '\n';
		}

		/// <summary>Returns the position of the first byte at or after pos that is no white space, or end.</summary>
		public static int SkipWhiteSpace(byte[] buf, int pos, int end)
		{
			while (pos < end && IsWhiteSpace(buf[pos]))
				pos++;
			return pos;
		}

		/// <summary>Returns the position of the first white space byte at or after pos, or end.</summary>
		public static int SkipNonWhiteSpace(byte[] buf, int pos, int end)
		{
			while (pos < end && !IsWhiteSpace(buf[pos]))
				pos++;
			return pos;
		}
	}
}
