/*
 * Parses and rebuilds single mailboxes and named groups of mailboxes. Mailbox.Parse makes one
 * token pass to gather the local part and the domain. When angle brackets appear, it makes a
 * second pass over the same bytes to get the display name. Group.Parse hands the text between its
 * first colon and its last semicolon to an AddressList, and the validity of those entries decides
 * the group's own. Both Assemble methods write text from the parsed parts.
 */
using System;
using System.Collections;
using Elnovik.Base;

namespace Elnovik.Mime
{
	/// <summary>
	/// One mailbox: an addr-spec (local@domain), optionally with a display name and angle
	/// brackets ("Name &lt;local@domain&gt;"). Valid when both the local part and the domain were found.
	/// </summary>
	public class Mailbox : Address
	{
		private string mFullName = "";
		private string mLocalPart = "";
		private string mDomain = "";

		public Mailbox() : base() { }

		public Mailbox(Mailbox other) : base(other)
		{
			mFullName = other.mFullName;
			mLocalPart = other.mLocalPart;
			mDomain = other.mDomain;
		}

		public Mailbox(ByteString bstr) : base(bstr) { }

		public override Object Clone() { return new Mailbox(this); }

		public string FullName { get { return mFullName; } set { mFullName = value; Modified = true; } }
		public string LocalPart { get { return mLocalPart; } set { mLocalPart = value; Modified = true; } }
		public string Domain { get { return mDomain; } set { mDomain = value; Modified = true; } }

		public override void Parse()
		{
			mIsModified = false;
			mText = null;
			mFullName = mLocalPart = mDomain = "";
			byte[] buf = mString.Data;
			Rfc822Tokenizer tokenizer = new Rfc822Tokenizer(buf, mString.Offset, mString.Offset + mString.Length);
			// Words before '<' (or before '@' without brackets) are the phrase or the local part.
			ArrayList words = new ArrayList();
			ByteStringBuilder local = new ByteStringBuilder(), domain = new ByteStringBuilder();
			bool inAngle = false, afterAt = false, bracketed = false, error = false;
			for (int t = tokenizer.ParseNext(); t != Tokenizer.END; t = tokenizer.ParseNext())
			{
				int b = tokenizer.TokenBegin, e = tokenizer.TokenEnd;
				// An unterminated comment, quoted string or literal makes the mailbox invalid and
				// ends the pass.
				if (t == Tokenizer.ERROR) { error = true; break; }
				if (t == Tokenizer.COMMENT) continue;
				// Inside brackets, ':' ends a route, so "<@relay:user@host>" first puts "relay" in
				// the domain, then resets both parts and yields "user" and "host". Any delimiter
				// not handled below, such as ';' or a second '@', makes the mailbox invalid.
				if (t == Tokenizer.DELIM)
				{
					byte c = buf[b];
					// The first '<' throws away what had gathered as the local part, because those
					// words were the display name.
					if (c == '<' && !bracketed) { inAngle = bracketed = true; local = new ByteStringBuilder(); afterAt = false; }
					else if (c == '>' && inAngle) inAngle = false;
					else if (c == '@' && !afterAt && (inAngle || !bracketed)) afterAt = true;
					else if (c == '.' && (inAngle || !bracketed)) (afterAt ? domain : local).Append(c);
					else if (c == ':' && inAngle) { local = new ByteStringBuilder(); domain = new ByteStringBuilder(); afterAt = false; } // end of a route
					else if (c == ',' && inAngle) { }
					else { error = true; break; }
					continue;
				}
				// Any word after '>' is an error.
				if (bracketed && !inAngle) { error = true; break; }
				if (!bracketed && !afterAt)
					words.Add(new ByteString(buf, b, e - b));
				// Quoted strings and literals keep their quotes or brackets here, because a
				// token's range includes them.
				if (afterAt) domain.Append(buf, b, e - b);
				else local.Append(buf, b, e - b);
			}
			if (bracketed)
			{
				ByteStringBuilder name = new ByteStringBuilder();
				tokenizer = new Rfc822Tokenizer(buf, mString.Offset, mString.Offset + mString.Length);
				// The name runs over atoms, quoted strings and dots up to the first other token,
				// normally '<', and comments are skipped.
				for (int t = tokenizer.ParseNext(); t == Tokenizer.ATOM || t == Tokenizer.QUOTED || t == Tokenizer.COMMENT
					|| (t == Tokenizer.DELIM && buf[tokenizer.TokenBegin] == '.'); t = tokenizer.ParseNext())
				{
					if (t == Tokenizer.COMMENT) continue;
					// A space goes before each word but not before a dot, so "J. Doe" stays "J.
					// Doe". A quoted name such as "\"Doe, John\"" gives Doe, John with its quotes
					// and escapes removed.
					if (name.Length > 0 && t != Tokenizer.DELIM) name.Append((byte)' ');
					if (t == Tokenizer.QUOTED) Tokenizer.AppendDelimited(name, buf, tokenizer.TokenBegin, tokenizer.TokenEnd, false);
					else name.Append(buf, tokenizer.TokenBegin, tokenizer.TokenEnd - tokenizer.TokenBegin);
				}
				mFullName = name.ToByteString().ToString();
			}
			mLocalPart = local.ToByteString().ToString();
			mDomain = domain.ToByteString().ToString();
			mIsValid = !error && !inAngle && mLocalPart.Length > 0 && mDomain.Length > 0;
		}

		public override void Assemble()
		{
			if (!mIsModified)
				return;
			ByteStringBuilder sb = new ByteStringBuilder();
			if (mFullName.Length > 0)
			{
				sb.Append(MimeTokenizer.QuoteIfNecessary(new ByteString(mFullName)));
				sb.Append(" <");
			}
			sb.Append(mLocalPart);
			sb.Append((byte)'@');
			sb.Append(mDomain);
			if (mFullName.Length > 0)
				sb.Append((byte)'>');
			mText = sb.ToByteString();
			mString = mText;
			mIsValid = mLocalPart.Length > 0 && mDomain.Length > 0;
			mIsModified = false;
		}
	}

	/// <summary>
	/// A named group of mailboxes: "Name: a@b, c@d;". Valid when it has a name and every mailbox
	/// in it is valid.
	/// </summary>
	public class Group : Address
	{
		private string mGroupName = "";
		private AddressList mMailboxList = new AddressList();

		public Group() : base() { }

		public Group(Group other) : base(other)
		{
			mGroupName = other.mGroupName;
			mMailboxList = new AddressList(other.mMailboxList);
		}

		public Group(ByteString bstr) : base(bstr) { }

		public override Object Clone() { return new Group(this); }

		public string GroupName { get { return mGroupName; } set { mGroupName = value; Modified = true; } }

		public AddressList MailboxList { get { return mMailboxList; } }

		public override void Parse()
		{
			mIsModified = false;
			mText = null;
			mGroupName = "";
			mMailboxList = new AddressList();
			string text = mString.ToString();
			int colon = text.IndexOf(':');
			int semi = text.LastIndexOf(';');
			// "Team: a@b, c@d;" passes this test. "Team: a@b" fails it, though its mailboxes are
			// still parsed up to the end.
			mIsValid = colon > 0 && semi > colon;
			if (colon < 0)
				return;
			mGroupName = text.Substring(0, colon).Trim().Trim('"');
			int end = semi > colon ? semi : text.Length;
			mMailboxList = new AddressList(mString.Substring(colon + 1, end - colon - 1));
			mMailboxList.Parent = this;
			mMailboxList.Parse();
			// An empty list, as in "Undisclosed:;", leaves validity to the name alone.
			for (int i = 0; i < mMailboxList.NumAddresses; i++)
				mIsValid = mIsValid && mMailboxList.AddressAt(i).Valid;
			mIsValid = mIsValid && mGroupName.Length > 0;
		}

		public override void Assemble()
		{
			if (!mIsModified)
				return;
			// Folding is turned off so the members are written as one run between ": " and ';'.
			mMailboxList.FoldingEnabled = false;
			mMailboxList.Assemble();
			ByteStringBuilder sb = new ByteStringBuilder();
			sb.Append(mGroupName);
			sb.Append(": ");
			sb.Append(mMailboxList.String);
			sb.Append((byte)';');
			mText = sb.ToByteString();
			mString = mText;
			mIsModified = false;
		}
	}
}
