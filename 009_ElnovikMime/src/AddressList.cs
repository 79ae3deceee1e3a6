using System;
using Elnovik.Base;

namespace Elnovik.Mime
{
	/// <summary>
	/// AddressList is a field class that depicts a montage of Address specific
	/// objects.  It contains a list of Address objects such as Mailbox
	/// or Group.
	/// </summary>
	public class AddressList : FieldBody
	{
		// Cached list of addresses
		private int mNumAddresses;
		/// <summary>
		/// Only the first mNumAddresses slots are in use; slots past the count are kept null.
		/// </summary>
		private Address[] mAddresses;

		//--------------------------------------------------------------------------
		// Constructors:
		//--------------------------------------------------------------------------
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public AddressList() : base()
		{
			mNumAddresses = 0;
			// start w/ capacity for 10 addresses
			mAddresses = new Address[10];
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="other">Other AddressList object to copy from</param>
		public AddressList(AddressList other) : base(other)
		{
			mNumAddresses = 0;
			// start w/ capacity for 10 addresses
			mAddresses = new Address[10];

			// Each address is cloned, so the copy owns its entries and edits to them do not reach
			// the original.
			_copyAddresses(other);
		}

		/// <summary>
		/// Construct from a ByteString
		/// </summary>
		/// <param name="bstr">ByteString</param>
		public AddressList(ByteString bstr) : base(bstr)
		{
			mNumAddresses = 0;
			// start w/ capacity for 10 addresses
			mAddresses = new Address[10];
		}
		#endregion

		//--------------------------------------------------------------------------
		// Methods from Node & FieldBody:
		//--------------------------------------------------------------------------
		#region Methods from Node
		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>A Deep copy of the original</returns>
		/// <remarks>
		/// 	Since all we contain is a ByteString, return the AddressList
		/// 			by using the copy constructor.
		/// </remarks>
		public override Object Clone()
		{
			return new AddressList(this);
		}
		
		/// <summary>
		/// Parse this Object.
		/// 	
		/// </summary>
		public override void Parse()
		{
			mIsModified = false;
			mText = null;

			// Old entries are dropped before reparsing, so parsing the same bytes twice never
			// duplicates addresses.
			_deleteAllAddresses();

			AddressListParser parser = new AddressListParser(mString);

			int addrType=parser.ParseNext();
			int addrBegin=parser.AddressBeginPos;
			int addrEnd=parser.AddressEndPos;
			// Parsing stops at the first error; addresses already found are kept and later text is
			// ignored.
			while(addrType != AddressListParser.ERROR && addrType != AddressListParser.END)
			{
				switch(addrType)
				{
					case AddressListParser.MAILBOX:
					{
						ByteString bstr = mString.Substring(addrBegin, addrEnd-addrBegin);
						Address addr = new Mailbox(bstr);
						// The parent is set before parsing so the child can reach this list during
						// its own Parse.
						addr.Parent = this;

						addr.Parse();

						_addAddress(addr);

					}
					break;

					case AddressListParser.GROUP:
					{
						ByteString bstr = mString.Substring(addrBegin, addrEnd-addrBegin);
						Address addr = new Group(bstr);
						addr.Parent = this;

						addr.Parse();

						_addAddress(addr);
					}
					break;
				}

				addrType=parser.ParseNext();

				addrBegin=parser.AddressBeginPos;
				addrEnd=parser.AddressEndPos;
			} // while(...)
		}

		/// <summary>
		/// Assemble - Assemble our message
		/// 	mText is assembled from the addresses held in the
		/// 	mAddresses array.  mString is reassembled
		/// 	for wrapping.
		/// </summary>
		public override void Assemble()
		{
			// An unmodified list keeps its original bytes, so parsed input is written back
			// unchanged.
			if (mIsModified)
			{
				mString = ByteString.Empty;
				mText = null;
				// 	Assemble each Address,  then join each address together.
				ByteStringBuilder assembler = new ByteStringBuilder();

				int addrCount = 0;
				for( int i = 0; i < mNumAddresses; i++ )
				{
					Address addr = mAddresses[i];

					addr.Assemble();

					// Addresses that assemble to nothing are skipped so the output never holds
					// empty entries or doubled commas.
					if( addr.String.Length > 0 )
					{
						if( addrCount > 0 )
						{
							assembler.Append(", ");
						}

						assembler.Append( addr.String );
						addrCount ++;
					}
				}

				// The joined text is cached unfolded while the bytes get folded, matching the Text
				// setter.
				mText = assembler.ToByteString();
				mString = mText;
				MaybeFold();
				mIsModified = false;
			}
		}
		#endregion
		#region Accessors

		/// <summary>
		/// Accessor for NumAddresses
		/// </summary>
		public int NumAddresses
		{
			get
			{
				return mNumAddresses;
			}
		}
		#endregion
		#region Misc...
		/// <summary>
		/// Add an address
		/// </summary>
		/// <param name="address"></param>
		public void AddAddress(Address address)
		{
			if (address!=null)
			{
				_addAddress(address);
				// Marking the list modified makes the next Assemble rebuild the bytes from the
				// entries; a null address is ignored and leaves the flag as it was.
				Modified = true;
			}
		}

		/// <summary>
		/// Delete all the addresses
		/// </summary>
		public void DeleteAllAddresses()
		{
			_deleteAllAddresses();
			Modified = true;
		}

		/// <summary>
		/// Return an address from the list. 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Address AddressAt(int index)
		{
			if (index < 0 || index >= mNumAddresses)
			{
				throw new ArgumentOutOfRangeException();
			}
			return mAddresses[index];
		}

		/// <summary>
		/// Insert an address at a location
		/// </summary>
		/// <param name="index"></param>
		/// <param name="address"></param>
		public void InsertAddressAt(int index, Address address)
		{
			if (address!=null)
			{
				_insertAddressAt(index, address);
				Modified = true;
			}	
		}

		/// <summary>
		/// Remove an address at a location
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Address RemoveAddressAt(int index)
		{
			Address addr = _removeAddressAt(index);
			Modified = true;
			return addr;
		}

		private void _addAddress(Address address)
		{
			int numAddr = mNumAddresses;
			_insertAddressAt(numAddr, address);
		}
 
		private void _insertAddressAt(int index, Address address)
		{
			// Index may equal the count, which appends at the end.
			if (index<0 || index>mNumAddresses)
			{
				throw new ArgumentOutOfRangeException();
			}

			// Check if we need to expand our address array
			if (mNumAddresses == mAddresses.Length)
			{
				// Capacity doubles when full, for example from 10 to 20 then 40; a zero-length
				// array restarts at 10.
				int cap = 2*mAddresses.Length;
				if (cap == 0)
					cap = 10;

				Address[] newAddrList = new Address[cap];
				Array.Copy(mAddresses, 0, newAddrList, 0, mNumAddresses);
				mAddresses = newAddrList;
			}

			// Open a hole at the address location
			Array.Copy(mAddresses, index, mAddresses, index+1, mNumAddresses-index);
			// Put the new address in the hole
			mAddresses[index] = address;
			// Inc the address count
			mNumAddresses++;

			// Set the parent
			address.Parent = this;

		}

		private Address _removeAddressAt(int index)
		{
			if (index<0 || index>=mNumAddresses)
			{
				throw new ArgumentOutOfRangeException();
			}

			// save the old address
			Address addr = mAddresses[index];
			// The removed address is detached so a later change to it no longer marks this list
			// modified.
			addr.Parent = null;

			Array.Copy(mAddresses, index+1, mAddresses, index, mNumAddresses-index-1);
			mNumAddresses--;
			// Clears the freed last slot so the array does not keep a reference to the moved
			// entry.
			mAddresses[mNumAddresses] = null;

			return addr;
		}

		private void _deleteAllAddresses()
		{
			for (int i=0; i<mNumAddresses; i++)
			{
				mAddresses[i]=null;
			}
			mNumAddresses=0;
		}

		private void _copyAddresses(AddressList addrList)
		{
			int numAddr = addrList.NumAddresses;
			for (int i=0; i<numAddr; i++)
			{
				Address addr = (Address) addrList.AddressAt(i).Clone();
				_addAddress(addr);
			}
		}
		#endregion
	}

	class AddressListParser
	{
		public const int	ERROR	= 0;
		public const int	GROUP	= 1;
		public const int	MAILBOX	= 2;
		public const int	NULL	= 3;
		public const int	END		= 4;

		private const byte	COMMA = (byte) ',';
		private const byte COLON = (byte) ':';
		private const byte SEMI_COLON = (byte) ';';
		private const byte LESS_THAN = (byte) '<';
		private const byte GREATER_THAN = (byte) '>';

		private const int TOP_LEVEL		= 0;
		private const int IN_GROUP		= 1;
		private const int IN_ROUTE_ADDR	= 2;

		/// <summary>
		/// Nonzero when the tokenizer's type code shares any bit with this mask; a zero code means
		/// the header ended.
		/// </summary>
		private const int MATCH = 31;

		private byte[] mByteArray;
		private int mByteArrayOffset;
		private int mAddressBeginPos, mAddressEndPos;

		private Rfc822Tokenizer mTokenizer = null;

		private int mAddressType = ERROR;

		public			AddressListParser(ByteString bstr)
		{
			mByteArray = bstr.Data;
			int offset = bstr.Offset;
			int length = bstr.Length;
			mByteArrayOffset = offset;
			mTokenizer = new Rfc822Tokenizer(mByteArray, offset, offset + length );
			mAddressType = NULL;
			mAddressBeginPos = offset;
			mAddressEndPos = offset;
		}

		public int AddressType
		{
			get
			{
				return mAddressType;
			}
		}

		public int AddressBeginPos
		{
			get
			{
				return mAddressBeginPos-mByteArrayOffset;
			}
		}

		public int AddressEndPos
		{
			get
			{
				return mAddressEndPos-mByteArrayOffset;
			}
		}


		public int ParseNext()
		{
			int t = mTokenizer.ParseNext();
			int tokenBegin = mTokenizer.TokenBegin;
			int tokenEnd = mTokenizer.TokenEnd;

			mAddressType = END;
			mAddressBeginPos = tokenBegin;
			// Begin and end start equal, so a list holding no tokens reports END with an empty
			// range.
			mAddressEndPos = tokenBegin;

			if (   (t & MATCH) != 0)
			{
				int level = TOP_LEVEL;

				mAddressType = MAILBOX;

				bool done = false;

				while (!done)
				{

					if (t == 0)			// end of header
					{
						done = true;
					}
					else if (t == 1)	// special character
					{
						byte c = mByteArray[tokenBegin];
						switch (level)
						{

							case TOP_LEVEL:
								switch (c)
								{
									// A stray semicolon outside a group is part of the current
									// entry, not a separator.
									case SEMI_COLON:
										break;

									// Only a comma at the top level ends an entry; commas inside
									// angle brackets or a group are kept inside it.
									case COMMA:
										done = true;
										break;

									case LESS_THAN:
										level = IN_ROUTE_ADDR;
										break;

									case COLON:
										// A colon at the top level turns the entry into a group
										// that runs to its closing semicolon.
										mAddressType = GROUP;
										level = IN_GROUP;
										break;
								}
								break;

							case IN_ROUTE_ADDR:
								if (c == GREATER_THAN)
								{
									level = TOP_LEVEL;
								}
								break;

							case IN_GROUP:
								if (c == SEMI_COLON)
								{
									level = TOP_LEVEL;
								}
								break;
						}
					}

					if (!done)
					{
						// The end only advances over tokens that belong to the entry, so the
						// terminating comma is left out of its range.
						mAddressEndPos = tokenEnd;
						t = mTokenizer.ParseNext();
						tokenBegin = mTokenizer.TokenBegin;
						tokenEnd = mTokenizer.TokenEnd;
					}
				}

				// An entry with no content, as between two adjacent commas, is reported as NULL,
				// which Parse skips.
				if (mAddressBeginPos == mAddressEndPos)
				{
					mAddressType = NULL;
				}
			}

			return mAddressType;
		}
	}
}
