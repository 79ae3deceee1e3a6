using System;
using Elnovik.Base;

namespace Elnovik.Mime
{
	/// <summary>
	/// FieldBody represents the body of a field within a MIME message.
	/// Instances of this class can be used to store the value as a ByteString
	/// and can return a "text" version by "unfolding" the field body, making
	/// for easy access when dealing with arbitrary fields, such as
	/// unstructured text.
	/// 
	/// Sub-classes can provide access methods that refine the field type,
	/// e.g. Address or AddressList for recipients, etc.
	/// </summary>
	public class FieldBody : Node
	{
		private bool mIsFoldingEnabled;

		// Save the unfolded version as "_Text"
		internal ByteString mText;

		//--------------------------------------------------------------------------
		// Constructors:
		//--------------------------------------------------------------------------
		#region Constructors
		/// <summary>
		/// Default Constructor
		/// 	Objects constructed with this method are guaranteed to have
		/// 	mIsFoldingEnabled set true.
		/// </summary>
		public FieldBody() : base()
		{
			mIsFoldingEnabled = true;
			mText = null;
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="other"></param>
		/// <remarks>
		/// 	The copy constructor cannot always "match"
		/// 	the behavior of the right object since there may be times
		/// 	when the object is never parsed.  In any case, the behavior
		/// 	will be consistent.
		/// </remarks>
		public FieldBody(FieldBody other) : base(other)
		{
			mIsFoldingEnabled = other.mIsFoldingEnabled;
			mText = null;
		}

		/// <summary>
		/// Create a FieldBody from a ByteString
		/// </summary>
		/// <param name="bstr">ByteString</param>
		public FieldBody(ByteString bstr) : base(bstr)
		{
			mIsFoldingEnabled = true;
			mText = null;
		}
		#endregion

		//--------------------------------------------------------------------------
		// Methods from Node:
		//--------------------------------------------------------------------------
		#region Methods from Node
		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>A Deep copy of the original</returns>
		/// <remarks>
		/// 	Since all we contain is a ByteString, return the FieldBody
		/// 			by using the copy constructor.
		/// </remarks>
		public override Object Clone()
		{
			return new FieldBody(this);
		}
		
		/// <summary>
		/// Parse this Object: only drops the cached unfolded text.
		/// </summary>
		public override void Parse()
		{
			mText = null;
		}

		/// <summary>
		/// Assemble - Assemble our message--really no-ops...
		/// </summary>
		public override void Assemble()
		{
		}
		#endregion

		//--------------------------------------------------------------------------
		// Accessors:
		//--------------------------------------------------------------------------
		#region Accessors
		/// <summary>
		/// Accessor for Text
		/// </summary>
		public ByteString Text
		{
			get
			{
				// The unfolded text is computed lazily and cached until Parse, Assemble or the
				// Text setter clears or replaces it.
				if (mText == null)
				{
					mText = Unfold(mString);
				}
				return mText;
			}
			set
			{
				mText = value;
				// The text is stored unfolded, then folded into the raw bytes, so both views come
				// from the same value.
				mString = mText;	// the String version is folded...
				MaybeFold();
				// The new bytes already match the text, so this node is clean; only the parent
				// must reassemble around it.
				mIsModified = false;
				if (mParent != null)
				{
					mParent.Modified = true;
				}
			}
		}
		/// <summary>
		/// This function folds the field body if EnableFolding is true.
		/// </summary>
		/// <remarks>Should be called after any modification of the field body.</remarks>
		protected void MaybeFold()
		{
			if (FoldingEnabled)
			{
				int offset = 0;
				// Unless this is a free-standing field body, add space for the name of the field,
				// which will be automatically prefixed to this field body.
				if ((mParent != null) && (mParent is Field))
				{
					Field f = (Field) mParent;
					// The field name and ": " share the first line, so a name of 7 characters
					// starts the line count at 9.
					offset = f.FieldName.Length + 2;	// 2 for the ": "
				}
				mString = Fold(mString, offset);
			}
		}
		/// <summary>
		/// Accessor for FoldingEnabled
		/// </summary>
		public bool FoldingEnabled
		{
			get
			{
				return mIsFoldingEnabled;
			}
			set
			{
				mIsFoldingEnabled = value;
			}
		}	
		#endregion

		//--------------------------------------------------------------------------
		// Miscellaneous Functions:
		//--------------------------------------------------------------------------
		#region Misc. Functions
		/// <summary>
		/// Fold - folds unwrapped ByteString into a wrapped ByteString
		/// </summary>
		/// <param name="unfolded">Unfolded ByteString</param>
		/// <param name="offset"></param>
		/// <returns>A "wrapped" ByteString that is CRLF delimited.  The
		///     delimited lines are no more than 76 characters long</returns>
		/// <remarks>
		/// For unstructured fields, "folding" is defined as not having lines longer than 76 characters.
		/// 	If there is a break to be inserted, the following line starts
		/// 	with two spaces.  Folding doesn't necessarily happen at the
		/// 	76th character if the words don't line up that way...they
		/// 	end at whole words.
		/// </remarks>
		public static ByteString Fold(ByteString unfolded, int offset)
		{

			ByteStringBuilder folded = new ByteStringBuilder();

			// get the buffer from the unfolded ByteString object
			byte[] buf = unfolded.Data;
			int uPos = unfolded.Offset, uEnd = uPos + unfolded.Length;
			// The first line begins already partly used by the prefix counted in offset;
			// continuation lines start at 2.
			int curLineLen = offset;
			int numTokens = 0;

			// be sure to tokenize on whitespace, w/ no intervening LWSP
			while (uPos < uEnd)
			{
				// scan ahead for whitespace
				uPos = TextUtil.SkipWhiteSpace(buf, uPos, uEnd);

				// mark beginning of word/token
				int begin = uPos;

				// scan past token
				uPos = TextUtil.SkipNonWhiteSpace(buf, uPos, uEnd);

				int length = uPos - begin;

				// check if anything to add
				if (length > 0)
				{
					// if inserting blank before token, account
					int addBlank = (numTokens > 0? 1 : 0);

					// time to fold?
					if (curLineLen + addBlank + length > 76)
					{
						// A break is only taken before a token, so a line never ends with a
						// separator space.
						folded.Append(TextUtil.EOL);
						folded.Append((byte) ' ');
						folded.Append((byte) ' ');
						curLineLen = 2;
						numTokens = 0;
					}

					if (numTokens > 0)
					{
						folded.Append((byte) ' ');
					}

					folded.Append(buf, begin, length);

					numTokens++;
					// Counts one separator even for the first token on a line, so the first line
					// runs one character short of the check above; for example, offset 9 plus a
					// 5-byte token gives 15.
					curLineLen += 1 + length;
				}
			}

			ByteString bstr = folded.ToByteString();

			return bstr;
		}

		/// <summary>
		/// Unfold - unfolds folded ByteString into an unwrapped ByteString
		/// </summary>
		/// <param name="folded">Folded ByteString</param>
		/// <returns>An "unwrapped" ByteString that is not delimited.</returns>
		/// <remarks>
		/// 	By definition, there is no strict unfolded line length...it's
		/// 	unwrapped, contiguous.
		/// </remarks>
		public static ByteString Unfold(ByteString folded)
		{
			ByteStringBuilder unfolded = new ByteStringBuilder();
			// get the ByteString's data
			byte[] buf = folded.Data;
			int fPos = folded.Offset, fEnd = fPos + folded.Length;
			int numTokens = 0;

			// be sure to tokenize on whitespace, w/ no intervening LWSP
			while (fPos < fEnd)
			{
				// scan ahead for whitespace
				fPos = TextUtil.SkipWhiteSpace(buf, fPos, fEnd);

				// mark beginning of word/token
				int begin = fPos;

				// scan past token
				fPos = TextUtil.SkipNonWhiteSpace(buf, fPos, fEnd);

				int length = fPos - begin;

				// check if anything to add
				if (length > 0)
				{
					if (numTokens > 0)
					{
						unfolded.Append((byte) ' ');
					}
					
					unfolded.Append(buf, begin, length);

					numTokens++;
				}
			}

			ByteString bstr = unfolded.ToByteString();

			return bstr;
		}
		#endregion
	}
}
