/*
 * Splits header fields into a name and a typed body and writes them back as bytes. Field.Parse
 * cuts "Name: body", asks the shared Factory for the body type that matches the name, and has that
 * body parse itself from a view over the same byte buffer. MediaType.Parse then reads the type,
 * the subtype and the parameters with MimeTokenizer. Each Assemble rebuilds its text only when the
 * modified flag is set, so an unchanged part keeps the bytes it was parsed from.
 */
using System;
using Elnovik.Base;

namespace Elnovik.Mime
{
	/// <summary>Values of a Content-Disposition type.</summary>
	public enum DType { Null, Unknown, Inline, Attachment }

	/// <summary>Creates the typed body for a header field name.</summary>
	public interface FieldBodyFactory
	{
		FieldBody CreateFieldBody(string fieldName, ByteString fieldBodyStr);
	}

	/// <summary>
	/// One header field, "Name: body"; Parse splits it and gives the body the type the factory
	/// chooses for the name.
	/// </summary>
	public class Field : Node
	{
		/// <summary>
		/// Shared by every Field, so replacing it changes the body type that all later Parse calls
		/// choose.
		/// </summary>
		public static FieldBodyFactory Factory = new DefaultFieldBodyFactory();

		private string mFieldName = "";
		private FieldBody mFieldBody;

		public Field() : base() { }

		public Field(ByteString bstr) : base(bstr) { }

		public string FieldName { get { return mFieldName; } set { mFieldName = value; Modified = true; } }

		public FieldBody FieldBody
		{
			get { return mFieldBody; }
			set { mFieldBody = value; if (value != null) value.Parent = this; Modified = true; }
		}

		public override void Parse()
		{
			mIsModified = false;
			string text = mString.ToString();
			int colon = text.IndexOf(':');
			// Only the first colon splits, so "X-Time: 12:30" gives the name "X-Time". With no
			// colon the whole text becomes the name and the body is empty.
			mFieldName = (colon < 0 ? text : text.Substring(0, colon)).Trim();
			int start = colon < 0 ? mString.Length : colon + 1;
			// Leading spaces and tabs and trailing CR/LF are left out of the body, so "Subject:
			// Hi\r\n" gives a body view of just "Hi" over the same buffer.
			while (start < mString.Length && (mString[start] == ' ' || mString[start] == '\t'))
				start++;
			int end = mString.Length;
			while (end > start && (mString[end - 1] == '\r' || mString[end - 1] == '\n'))
				end--;
			mFieldBody = Factory.CreateFieldBody(mFieldName, mString.Substring(start, end - start));
			mFieldBody.Parent = this;
			mFieldBody.Parse();
		}

		public override void Assemble()
		{
			if (!mIsModified)
				return;
			ByteStringBuilder sb = new ByteStringBuilder();
			sb.Append(mFieldName);
			sb.Append(": ");
			if (mFieldBody != null)
			{
				mFieldBody.Assemble();
				sb.Append(mFieldBody.String);
			}
			mString = sb.ToByteString();
			mIsModified = false;
		}
	}

	/// <summary>Unstructured text (Subject).</summary>
	public class Text : FieldBody
	{
		public Text() : base() { }
		public Text(ByteString bstr) : base(bstr) { }
	}

	/// <summary>A Received trace field, kept as text.</summary>
	public class Stamp : FieldBody
	{
		public Stamp() : base() { }
		public Stamp(ByteString bstr) : base(bstr) { }
	}

	/// <summary>Content-Transfer-Encoding: a single token such as "base64"; ToString gives it.</summary>
	public class TransferEncodingType : FieldBody
	{
		public TransferEncodingType() : base() { }
		public TransferEncodingType(ByteString bstr) : base(bstr) { }

		public override string ToString()
		{
			return mString.ToString().Trim().ToLowerInvariant();
		}
	}

	/// <summary>Content-Type: type "/" subtype with parameters (charset, name, ...).</summary>
	public class MediaType : FieldBody
	{
		private string mType = "", mSubtype = "";
		private System.Collections.ArrayList mParameters = new System.Collections.ArrayList();

		public MediaType() : base() { }
		public MediaType(ByteString bstr) : base(bstr) { }

		public string Type { get { return mType; } set { mType = value; Modified = true; } }
		public string Subtype { get { return mSubtype; } set { mSubtype = value; Modified = true; } }

		/// <summary>The charset parameter; us-ascii when none is given (RFC 2045).</summary>
		public string Charset
		{
			// The lookup is case-insensitive and takes the first match, and a charset parameter
			// that is present but empty also gives us-ascii.
			get { string c = ParameterValue("charset"); return c.Length > 0 ? c : "us-ascii"; }
		}

		public string Name { get { return ParameterValue("name"); } }

		private string ParameterValue(string name)
		{
			foreach (Parameter p in mParameters)
				if (string.Compare(p.Name, name, true) == 0)
					return p.Value;
			return "";
		}

		public override void Parse()
		{
			mIsModified = false;
			mText = null;
			mType = mSubtype = "";
			mParameters.Clear();
			byte[] buf = mString.Data;
			int offset = mString.Offset;
			MimeTokenizer tokenizer = new MimeTokenizer(buf, offset, offset + mString.Length);
			if (tokenizer.ParseNext() != MimeTokenizer.ATOM)
				return;
			// Token positions are absolute indexes into the shared buffer, not counts from Offset,
			// so each slice is cut from buf directly.
			mType = new ByteString(buf, tokenizer.TokenBegin, tokenizer.TokenEnd - tokenizer.TokenBegin).ToString();
			// Without a "/" and a subtype atom the parse stops here, leaving Subtype empty and
			// reading no parameters.
			if (tokenizer.ParseNext() != MimeTokenizer.DELIM || buf[tokenizer.TokenBegin] != '/'
				|| tokenizer.ParseNext() != MimeTokenizer.ATOM)
				return;
			mSubtype = new ByteString(buf, tokenizer.TokenBegin, tokenizer.TokenEnd - tokenizer.TokenBegin).ToString();
			int t = tokenizer.ParseNext();
			// Each parameter runs from just after one ';' to the next ';' or to the end of the
			// field. A quoted string is a single token, so "text/plain; name=\"a;b\"" yields one
			// parameter, " name=\"a;b\"". Any token other than ';' right after the subtype means
			// no parameters are read.
			while (t == MimeTokenizer.DELIM && buf[tokenizer.TokenBegin] == ';')
			{
				int begin = tokenizer.TokenEnd;
				do t = tokenizer.ParseNext();
				while (t != MimeTokenizer.END && !(t == MimeTokenizer.DELIM && buf[tokenizer.TokenBegin] == ';'));
				int end = t == MimeTokenizer.END ? offset + mString.Length : tokenizer.TokenBegin;
				Parameter p = new Parameter(new ByteString(buf, begin, end - begin));
				p.Parse();
				p.Parent = this;
				mParameters.Add(p);
			}
		}

		public override void Assemble()
		{
			if (!mIsModified)
				return;
			ByteStringBuilder sb = new ByteStringBuilder();
			// Each parameter is written after "; " from its own assembled text, and MaybeFold runs
			// on the finished value.
			sb.Append(mType + "/" + mSubtype);
			foreach (Parameter p in mParameters)
			{
				p.Assemble();
				sb.Append("; ");
				sb.Append(p.String);
			}
			mText = sb.ToByteString();
			mString = mText;
			MaybeFold();
			mIsModified = false;
		}
	}
}
