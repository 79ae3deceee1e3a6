namespace Elnovik.Mime
{
	using Elnovik.Base;
	using System;

	/// <summary>
	/// Container class for Apple file information.
	/// 
	/// This class is intended to store information from Macintosh files.
	/// It can encapsulate an AppleSingle or AppleDouble formatted file.
	/// 
	/// You may use this class to encode a Macintosh file using either
	/// the AppleSingle or AppleDouble format.  And you may use it to 
	/// decode a file using the AppleSingle or AppleDouble format.
	///
	/// This class does not try to guess what mixture of data or resource
	/// forks you actually have -- you must know what you're doing when you
	/// use this class.
	/// </summary>
	public class AppleFile
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="AppleFile"/>
		/// class to its default state.
		/// </summary>
		public AppleFile()
		{
			// Every time starts at int.MinValue, which stands for "not set". The presence flags,
			// not these values, decide what Pack writes.
			mNumEntries = 0;
			mHasRealName = false;
			mHasFileDatesInfo = false;
			mHasResourceFork = false;
			mHasDataFork = false;
			mFormatType = AppleSingle;

			mCreateTime = int.MinValue;
			mModifyTime = int.MinValue;
			mBackupTime = int.MinValue;
			mAccessTime = int.MinValue;

			mRealName = ByteString.Empty;
			mResourceFork = ByteString.Empty;
			mDataFork = ByteString.Empty;
			mAppleFileChars = ByteString.Empty;
		}//AppleFile


		/// <summary>
		/// Gets or sets the format type of this object.
		/// This should be either <see cref="AppleSingle"/> or <see
		/// cref="AppleDouble"/>.
		/// </summary>
		/// <value>
		/// The object's format type.  This will be either <see
		/// cref="AppleSingle"/> or <see cref="AppleDouble"/>.
		/// </value>
		public int Format
		{
			get
			{
				return mFormatType;
			}

			set
			{
				// Any other value is ignored silently, so Format always holds one of the two
				// constants.
				if (value == AppleSingle
				    || value == AppleDouble)
				{
					mFormatType = value;
				}
			}
		}//Format


		/// <summary>
		/// Gets a value indicating whether this object has an original
		/// file name stored in its real-name field.
		/// </summary>
		/// <value>
		/// <c>true</c> if this object has an original file name; otherwise, <c>false</c>.
		/// </value>
		public bool HasFileName
		{
			get
			{
				return mHasRealName;
			}
		}//HasFileName


		/// <summary>
		/// Gets or sets the file name originally stored in the file
		/// that this object represents.
		/// </summary>
		/// <value>
		/// The file name stored by this object.  Set this to <see
		/// cref="ByteString.Empty"/> to remove the previous file name.
		/// </value>
		public ByteString FileName
		{
			get
			{
				return mRealName;
			}

			set
			{
				// Setting the name to null or Empty still marks a name as present, so Pack will
				// write a zero-length name entry.
				mHasRealName = true;

				if (value != null)
				{
					mRealName = value;
				}
				else
				{
					mRealName = ByteString.Empty;
				}
			}
		}//FileName


		/// <summary>
		/// Gets a value indicating whether this object has any of the
		/// file times set for it.
		/// </summary>
		/// <value>
		/// <c>true</c> if this object has at least one of the file times
		/// set; otherwise, <c>false</c>.
		/// </value>
		public bool HasFileTimes
		{
			get
			{
				return mHasFileDatesInfo;
			}
		}//HasFileTimes


		/// <summary>
		/// Gets or sets the time that the file this object represents
		/// was created.
		/// </summary>
		/// <value>
		/// The file creation time.
		/// </value>
		public int CreateTime
		{
			get
			{
				return mCreateTime;
			}

			set
			{
				// Setting any one time marks all four as present. The unset ones are then packed
				// with their current values, which start as int.MinValue.
				mHasFileDatesInfo = true;

				mCreateTime = value;
			}
		}//CreateTime


		/// <summary>
		/// Gets or sets the time that the file this object represents
		/// was last modifyed.
		/// </summary>
		/// <value>
		/// The file's modification time.
		/// </value>
		public int ModifyTime
		{
			get
			{
				return mModifyTime;
			}

			set
			{
				mHasFileDatesInfo = true;

				mModifyTime = value;
			}
		}//ModifyTime


		/// <summary>
		/// Gets or sets the time that the file this object represents
		/// was last backed-up.
		/// </summary>
		/// <value>
		/// The file's backup time.
		/// </value>
		public int BackupTime
		{
			get
			{
				return mBackupTime;
			}

			set
			{
				mHasFileDatesInfo = true;

				mBackupTime = value;
			}
		}//BackupTime


		/// <summary>
		/// Gets or sets the time that the file this object represents
		/// was last accessed.
		/// </summary>
		/// <value>
		/// The file's access time.
		/// </value>
		public int AccessTime
		{
			get
			{
				return mAccessTime;
			}

			set
			{
				mHasFileDatesInfo = true;

				mAccessTime = value;
			}
		}//AccessTime


		/// <summary>
		/// Gets a value indicating whether this object has a data
		/// fork stored in it.
		/// </summary>
		/// <value>
		/// <c>true</c> if this object has a data fork; otherwise, <c>false</c>.
		/// </value>
		public bool HasDataFork
		{
			get
			{
				return mHasDataFork;
			}
		}//HasDataFork


		/// <summary>
		/// Gets or sets the file's data fork.  
		/// </summary>
		/// <value>The file's data fork.</value>
		/// <remarks>
		/// You should only set this to non-empty data
		/// if this object is to be encoded in the AppleSingle
		/// file format.  The AppleDouble format does not permit
		/// data forks.
		/// Set this to <see cref="ByteString.Empty"/> to remove
		/// any data fork that has previously been set.
		/// </remarks>
		public ByteString DataFork
		{
			get
			{
				return mDataFork;
			}

			set
			{
				// A null value is stored as Empty, but the fork still counts as present.
				mHasDataFork = true;

				if (value != null)
				{
					mDataFork = value;
				}
				else
				{
					mDataFork = ByteString.Empty;
				}
			}
		}//DataFork


		/// <summary>
		/// Gets a value indicating whether this object has a resource fork stored
		/// in it.
		/// </summary>
		/// <value>
		/// <c>true</c> if this object has a resource fork; otherwise, <c>false</c>.
		/// </value>
		public bool HasResourceFork
		{
			get
			{
				return mHasResourceFork;
			}
		}//HasResourceFork


		/// <summary>
		/// Gets or sets the file's resource fork.
		/// </summary>
		/// <value>
		/// The file's resource fork.
		/// Set this to <see cref="ByteString.Empty"/> to remove
		/// any resource fork that has previously been set.
		/// </value>
		public ByteString ResourceFork
		{
			get
			{
				return mResourceFork;
			}

			set
			{
				mHasResourceFork = true;

				if (value != null)
				{
					mResourceFork = value;
				}
				else
				{
					mResourceFork = ByteString.Empty;
				}
			}
		}//ResourceFork


		/// <summary>
		/// Gets or sets the container's encoded data (AppleSingle or
		/// AppleDouble).
		/// </summary>
		/// <value>
		/// The object's encoded data (AppleSingle or AppleDouble). 
		/// Setting this property will clear all the fork data.  The Unpack
		/// method must be called if you want the fork data values to 
		/// be valid after setting this property.
		/// </value>
		public ByteString PackedData
		{
			get
			{
				return mAppleFileChars;
			}

			set
			{
				// Only the presence flags are cleared. The old field values stay in place until
				// Unpack resets them.
				mHasFileDatesInfo = false;
				mHasRealName = false;
				mHasResourceFork = false;
				mHasDataFork = false;

				if (value != null)
				{
					mAppleFileChars = value;
				}
				else
				{
					mAppleFileChars = ByteString.Empty;
				}
			}//PackedData
		}


		/// <summary>
		/// Encodes the object.
		/// 
		/// The data presented in the file characteristics is encoded,
		/// and the encoded data is stored in <see cref="PackedData"/>.
		/// </summary>
		public void Pack()
		{
			// Consider the available data and make sure we have
			// something to encode.
			mAppleFileChars = ByteString.Empty;

			// 90 is the fixed worst case: a 26-byte header, four 12-byte entry descriptors (48)
			// and the 16-byte dates block, so 26 + 48 + 16 = 90. Variable parts are added on top.
			int maxSize = 90
				+ mRealName.Length
				+ mResourceFork.Length;

			if (mFormatType == AppleSingle)
			{
				// The data fork takes space only in AppleSingle, because AppleDouble output never
				// writes a data fork entry.
				maxSize += mDataFork.Length;
			}

			byte[] buffer = new byte[maxSize];
			int index = 0;

			// The header information changes depending on the type we're making.
			if (mFormatType == AppleSingle)
			{
				buffer[index++] = 0;
				buffer[index++] = 5;
				buffer[index++] = 22;
				buffer[index++] = 0;
			}
			else
			{
				buffer[index++] = 0;
				buffer[index++] = 5;
				buffer[index++] = 22;
				buffer[index++] = 7;
			}

			// Version number.
			buffer[index++] = 0;
			buffer[index++] = 2;
			buffer[index++] = 0;
			buffer[index++] = 0;

			// Add in 16 filler bytes of junk.
			for (int i = 0; i < 16; i++)
			{
				buffer[index++] = 0;
			}

			// Now we have to write out the number of the entries the
			// header information.
			mNumEntries = 0;

			if (mHasRealName)
			{
				mNumEntries++;
			}

			if (mHasFileDatesInfo)
			{
				mNumEntries++;
			}

			if (mHasResourceFork)
			{
				mNumEntries++;
			}

			// The data fork is dropped from AppleDouble output even if it was set, both from the
			// count and from the entries below.
			if (mHasDataFork && mFormatType == AppleSingle)
			{
				mNumEntries++;
			}

			// The entry count is a 16-bit big-endian field, so more than 65535 entries could not
			// be written. At most four are ever produced here.
			buffer[index++] = (byte)((mNumEntries >> 8) & 0xff);
			buffer[index++] = (byte)(mNumEntries & 0xff);

			// Write out the dope info for the actual-name subheader
			// Remember the pointer to where the actual data offset 
			// gets stored, so we can set it later in this method.
			int nameDataPtr = 0;

			if (mHasRealName)
			{
				int entryID = kRealName;
				int entryOffset = 0;
				int length = mRealName.Length;

				buffer[index++] = (byte)((entryID >> 24) & 0xff);
				buffer[index++] = (byte)((entryID >> 16) & 0xff);
				buffer[index++] = (byte)((entryID >> 8) & 0xff);
				buffer[index++] = (byte)(entryID & 0xff);

				// The offset is not known until every descriptor has been written, so the slot
				// position is remembered and filled in after the data is placed.
				nameDataPtr = index;
				buffer[index++] = (byte)((entryOffset >> 24) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 16) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 8) & 0xff);
				buffer[index++] = (byte)(entryOffset & 0xff);

				buffer[index++] = (byte)((length >> 24) & 0xff);
				buffer[index++] = (byte)((length >> 16) & 0xff);
				buffer[index++] = (byte)((length >> 8) & 0xff);
				buffer[index++] = (byte)(length & 0xff);
			}

			// Write out the dope info for the finder-info subheader.
			// Remember the pointer to where the actual data offset gets
			// stored, so we can set it later in this method.
			int finderInfoDataPtr = 0;

			if (mHasFileDatesInfo)
			{
				int entryID = kFileDatesInfo;
				int entryOffset = 0;
				int length = 16;

				buffer[index++] = (byte)((entryID >> 24) & 0xff);
				buffer[index++] = (byte)((entryID >> 16) & 0xff);
				buffer[index++] = (byte)((entryID >> 8) & 0xff);
				buffer[index++] = (byte)(entryID & 0xff);

				finderInfoDataPtr = index;
				buffer[index++] = (byte)((entryOffset >> 24) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 16) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 8) & 0xff);
				buffer[index++] = (byte)(entryOffset & 0xff);

				buffer[index++] = (byte)((length >> 24) & 0xff);
				buffer[index++] = (byte)((length >> 16) & 0xff);
				buffer[index++] = (byte)((length >> 8) & 0xff);
				buffer[index++] = (byte)(length & 0xff);
			}

			// Write out the dope info for the resource fork (if any)
			// Remember the pointer to where the actual data offset 
			// gets stored, so we can set it later in this method.
			int resourceDataPtr = 0;

			if (mHasResourceFork)
			{
				int entryID = kResourceFork;
				int entryOffset = 0;
				int length = mResourceFork.Length;

				buffer[index++] = (byte)((entryID >> 24) & 0xff);
				buffer[index++] = (byte)((entryID >> 16) & 0xff);
				buffer[index++] = (byte)((entryID >> 8) & 0xff);
				buffer[index++] = (byte)(entryID & 0xff);

				resourceDataPtr = index;
				buffer[index++] = (byte)((entryOffset >> 24) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 16) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 8) & 0xff);
				buffer[index++] = (byte)(entryOffset & 0xff);

				buffer[index++] = (byte)((length >> 24) & 0xff);
				buffer[index++] = (byte)((length >> 16) & 0xff);
				buffer[index++] = (byte)((length >> 8) & 0xff);
				buffer[index++] = (byte)(length & 0xff);
			}

			// Write out the dope info for the data fork (if any)
			// Remember the pointer to where the actual data offset 
			// gets stored, so we can set it later in this method.
			int dataDataPtr = 0;

			if (mHasDataFork && mFormatType == AppleSingle)
			{
				int entryID = kDataFork;
				int entryOffset = 0;
				int length = mDataFork.Length;

				buffer[index++] = (byte)((entryID >> 24) & 0xff);
				buffer[index++] = (byte)((entryID >> 16) & 0xff);
				buffer[index++] = (byte)((entryID >> 8) & 0xff);
				buffer[index++] = (byte)(entryID & 0xff);

				dataDataPtr = index;
				buffer[index++] = (byte)((entryOffset >> 24) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 16) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 8) & 0xff);
				buffer[index++] = (byte)(entryOffset & 0xff);

				buffer[index++] = (byte)((length >> 24) & 0xff);
				buffer[index++] = (byte)((length >> 16) & 0xff);
				buffer[index++] = (byte)((length >> 8) & 0xff);
				buffer[index++] = (byte)(length & 0xff);
			}

			// Now write out the data for each subheader.
			if (mHasRealName)
			{
				// Data goes into the buffer in the same order as the descriptors: name, dates,
				// resource fork, data fork. Each one's offset is patched back into its descriptor
				// before it is copied.
				int entryOffset = index;
				index = nameDataPtr;

				buffer[index++] = (byte)((entryOffset >> 24) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 16) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 8) & 0xff);
				buffer[index++] = (byte)(entryOffset & 0xff);

				index = entryOffset;
				Array.Copy(mRealName.Data,
					mRealName.Offset,
					buffer,
					index,
					mRealName.Length);

				index += mRealName.Length;
			}

			if (mHasFileDatesInfo)
			{
				int entryOffset = index;
				index = finderInfoDataPtr;

				buffer[index++] = (byte)((entryOffset >> 24) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 16) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 8) & 0xff);
				buffer[index++] = (byte)(entryOffset & 0xff);

				// Each time is written as four bytes, most significant first. This matches the
				// order that GetFileDatesInfo reads back.
				index = entryOffset;
				buffer[index++] = (byte)((mCreateTime >> 24) & 0xff);
				buffer[index++] = (byte)((mCreateTime >> 16) & 0xff);
				buffer[index++] = (byte)((mCreateTime >> 8) & 0xff);
				buffer[index++] = (byte)(mCreateTime & 0xff);

				buffer[index++] = (byte)((mModifyTime >> 24) & 0xff);
				buffer[index++] = (byte)((mModifyTime >> 16) & 0xff);
				buffer[index++] = (byte)((mModifyTime >> 8) & 0xff);
				buffer[index++] = (byte)(mModifyTime & 0xff);

				buffer[index++] = (byte)((mBackupTime >> 24) & 0xff);
				buffer[index++] = (byte)((mBackupTime >> 16) & 0xff);
				buffer[index++] = (byte)((mBackupTime >> 8) & 0xff);
				buffer[index++] = (byte)(mBackupTime & 0xff);

				buffer[index++] = (byte)((mAccessTime >> 24) & 0xff);
				buffer[index++] = (byte)((mAccessTime >> 16) & 0xff);
				buffer[index++] = (byte)((mAccessTime >> 8) & 0xff);
				buffer[index++] = (byte)(mAccessTime & 0xff);
			}

			if (mHasResourceFork)
			{
				int entryOffset = index;
				index = resourceDataPtr;

				buffer[index++] = (byte)((entryOffset >> 24) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 16) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 8) & 0xff);
				buffer[index++] = (byte)(entryOffset & 0xff);

				index = entryOffset;
				Array.Copy(mResourceFork.Data,
					mResourceFork.Offset,
					buffer,
					index,
					mResourceFork.Length);

				index += mResourceFork.Length;
			}

			if (mHasDataFork && mFormatType == AppleSingle)
			{
				int entryOffset = index;
				index = dataDataPtr;

				buffer[index++] = (byte)((entryOffset >> 24) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 16) & 0xff);
				buffer[index++] = (byte)((entryOffset >> 8) & 0xff);
				buffer[index++] = (byte)(entryOffset & 0xff);

				index = entryOffset;
				Array.Copy(mDataFork.Data,
					mDataFork.Offset,
					buffer,
					index,
					mDataFork.Length);

				index += mDataFork.Length;
			}

			// Store the encoeded object in a new, compact array.
			mAppleFileChars = new ByteString(buffer, 0, index);
		}//Pack


		/// <summary>
		/// Decodes the object's encoded data contained in the <see cref="PackedData"/>
		/// property.
		/// </summary>
		/// <remarks>The decoded data is loaded into the object's data and metadata
		/// fields.  You must call the Unpack method before trying to access the
		/// decoded information.</remarks>
		public void Unpack()
		{
			// Destroy the decompressed state
			mNumEntries = 0;

			mHasFileDatesInfo = false;
			mHasRealName = false;
			mHasDataFork = false;
			mHasResourceFork = false;

			mCreateTime = int.MinValue;
			mModifyTime = int.MinValue;
			mBackupTime = int.MinValue;
			mAccessTime = int.MinValue;

			mRealName = ByteString.Empty;
			mResourceFork = ByteString.Empty;
			mDataFork = ByteString.Empty;

			// Perform the decoding
			CheckEntries();
			// These readers trust the offsets and lengths that CheckEntries has already validated.
			// They must run after it, and none of them rereads the header.
			GetFileDatesInfo();
			GetRealName();
			GetResourceFork();
			GetDataFork();
		}//Unpack


		/// <summary>
		/// Performs the standard translation from a Unix timestamp to Apple's
		/// Macintosh timestamp.
		/// </summary>
		/// <param name="unixTime">The unix time to convert.</param>
		/// <returns>The value of the converted time.</returns>
		public static int UnixTimeToAppleFileTime(int unixTime)
		{
			// This applies a fixed offset in seconds between the two timestamp bases. int
			// arithmetic is unchecked by default, so very small inputs wrap around.
			return unixTime - 946684800;
		}//UnixTimeToAppleFileTime


		/// <summary>
		/// Performs the standard translation from a Macintosh File timestamp to Unix's
		/// Unix timestamp.
		/// </summary>
		/// <param name="afTime">The apple file time to convert.</param>
		/// <returns>The value of the converted time.</returns>
		public static int AppleFileTimeToUnixTime(int afTime)
		{
			// Any value that would come out negative is clamped to 0 rather than returned.
			if (afTime < -946684800)
			{
				// We don't handle dates before Jan 1, 1970.
				return 0;
			}

			return afTime + 946684800;
		}//AppleFileTimeToUnixTime


		/// Check the resource forks to make sure things are OK.
		private void CheckEntries()
		{
			byte[] rpkt = mAppleFileChars.Data;
			int posn = mAppleFileChars.Offset;
			int len = mAppleFileChars.Length;

			// This is a pointer into the array so we can traverse
			// the original decoded data.
			int rp = posn;

			// 26 bytes is the fixed header: 4 magic, 4 version, 16 filler, 2 entry count.
			if (len < 26)
			{
				throw new DecodeException(TooShort, "File is too short");
			}

			// Read in the magic number (four bytes).
			int magicValue = 0;
			magicValue = (rpkt[rp++] & 0xff); magicValue <<= 8;
			magicValue |= (rpkt[rp++] & 0xff); magicValue <<= 8;
			magicValue |= (rpkt[rp++] & 0xff); magicValue <<= 8;
			magicValue |= (rpkt[rp++] & 0xff);

			// Depending on the type of archive we're decoding,
			// we need to check that this is the legit type.
			if (magicValue == 0x00051600)
			{
				mFormatType = AppleSingle;
			}
			else if (magicValue == 0x00051607)
			{
				mFormatType = AppleDouble;
			}
			else
			{
				throw new DecodeException(BadMagicNumber, "File has bad magic number");
			}

			// Read in the version number (four bytes).
			int versionValue = 0;
			versionValue = (rpkt[rp++] & 0xff); versionValue <<= 8;
			versionValue |= (rpkt[rp++] & 0xff); versionValue <<= 8;
			versionValue |= (rpkt[rp++] & 0xff); versionValue <<= 8;
			versionValue |= (rpkt[rp++] & 0xff);

			if (versionValue != 0x00020000)
			{
				throw new DecodeException(WrongVersion, "File version number not recognized");
			}

			// The filler is skipped without being checked, so any content is accepted.
			rp += 16; // Throw away filler.

			// Read in the number of subheaders (two bytes).
			mNumEntries = 0;
			mNumEntries = (rpkt[rp++] & 0xff); mNumEntries <<= 8;
			mNumEntries |= (rpkt[rp++] & 0xff);

			// Every descriptor is 12 bytes and they start right after the 26-byte header. With 3
			// entries the block must be at least 26 + 36 = 62 bytes, or the descriptor loop would
			// read past the end.
			if (len < (26 + (12 * mNumEntries)))
			{
				throw new DecodeException(CorruptData, "File has corrupt data");
			}

			// For each header entry, make sure that all of the data 
			// so far might be OK.
			int entryID = 0;
			int entryOffset = 0;
			int entryLength = 0;
			// Entry data may not start inside the header or the descriptor table. This is the
			// lowest legal offset.
			int headerOffset = 26 + (12 * mNumEntries);
			for (int i = 0; i < mNumEntries; i++)
			{
				// Each pass recomputes the position from the index, so a short read in one entry
				// cannot shift the next.
				rp = posn + 26 + i * 12;

				// Read the entry ID.
				entryID = (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff);

				// Read the entry offset.
				entryOffset = (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				// The top bit is masked off, so offsets and lengths stay non-negative.
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset &= 0x7fffffff;

				// Read the entry's length.
				entryLength = (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength &= 0x7fffffff;

				// Raise exception if the components don't look OK.
				if (entryOffset < headerOffset
				    || len - entryOffset < entryLength)
				{
					string msg = "File has corrupt data";
					throw new DecodeException(CorruptData, msg);
				}
			}
		}//CheckEntries


		/// Fetch the times from the resource fork
		private void GetFileDatesInfo()
		{
			byte[] rpkt = mAppleFileChars.Data;
			int posn = mAppleFileChars.Offset;

			// This is a pointer into the array so we can traverse
			// the original decoded data.
			int rp = posn;

			int entryID = 0;
			int entryOffset = 0;
			int entryLength = 0;

			// Go through the headers one at a time, until we find the file
			// dates entry.
			bool found = false;
			for (int i = 0; i < mNumEntries; i++)
			{
				rp = posn + 26 + i * 12;

				// Read the entry ID.
				entryID = (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff);

				// Read the entry offset.
				entryOffset = (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset &= 0x7fffffff;

				// Read the entry's length.
				entryLength = (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength &= 0x7fffffff;

				if (entryID == kFileDatesInfo)
				{
					found = true;
					break;
				}
			}//for each header

			// When an ID appears more than once, only its first descriptor is used. A missing
			// dates entry leaves the times at int.MinValue, which Unpack set.
			if (found)
			{
				mHasFileDatesInfo = true;

				// Pick up the 32-bit timestamps, which are stored
				// as 32-bit time values measured in seconds.
				rp = posn + entryOffset;

				mCreateTime = 0;
				mCreateTime = (rpkt[rp++] & 0xff); mCreateTime <<= 8;
				mCreateTime |= (rpkt[rp++] & 0xff); mCreateTime <<= 8;
				mCreateTime |= (rpkt[rp++] & 0xff); mCreateTime <<= 8;
				mCreateTime |= (rpkt[rp++] & 0xff);

				mModifyTime = 0;
				mModifyTime = (rpkt[rp++] & 0xff); mModifyTime <<= 8;
				mModifyTime |= (rpkt[rp++] & 0xff); mModifyTime <<= 8;
				mModifyTime |= (rpkt[rp++] & 0xff); mModifyTime <<= 8;
				mModifyTime |= (rpkt[rp++] & 0xff);

				mBackupTime = 0;
				mBackupTime = (rpkt[rp++] & 0xff); mBackupTime <<= 8;
				mBackupTime |= (rpkt[rp++] & 0xff); mBackupTime <<= 8;
				mBackupTime |= (rpkt[rp++] & 0xff); mBackupTime <<= 8;
				mBackupTime |= (rpkt[rp++] & 0xff);

				mAccessTime = 0;
				mAccessTime = (rpkt[rp++] & 0xff); mAccessTime <<= 8;
				mAccessTime |= (rpkt[rp++] & 0xff); mAccessTime <<= 8;
				mAccessTime |= (rpkt[rp++] & 0xff); mAccessTime <<= 8;
				mAccessTime |= (rpkt[rp++] & 0xff);
			}
		}//GetFileDatesInfo


		/// Fetch the real name from the file archive.
		private void GetRealName()
		{
			byte[] rpkt = mAppleFileChars.Data;
			int posn = mAppleFileChars.Offset;

			// This is a pointer into the array so we can traverse
			// the original decoded data.
			int rp = posn;

			int entryID = 0;
			int entryOffset = 0;
			int entryLength = 0;

			// Go through the headers one at a time, until we find the real name
			// entry.
			bool found = false;
			for (int i = 0; i < mNumEntries; i++)
			{
				rp = posn + 26 + i * 12;

				// Read the entry ID.
				entryID = (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff);

				// Read the entry offset.
				entryOffset = (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset &= 0x7fffffff;

				// Read the entry's length.
				entryLength = (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength &= 0x7fffffff;

				if (entryID == kRealName)
				{
					found = true;
					break;
				}
			}//for each header

			if (found)
			{
				mHasRealName = true;

				// Store a copy of the file name
				byte[] buffer = new byte[entryLength];
				// The name is copied into its own array, so it does not share storage with
				// PackedData.
				Array.Copy(rpkt, posn + entryOffset, buffer, 0, entryLength);
				mRealName = new ByteString(buffer);
			}
		}//GetRealName


		/// Fetch the resource data fork from the file archive.
		private void GetResourceFork()
		{
			byte[] rpkt = mAppleFileChars.Data;
			int posn = mAppleFileChars.Offset;

			// This is a pointer into the array so we can traverse
			// the original decoded data.
			int rp = posn;

			int entryID = 0;
			int entryOffset = 0;
			int entryLength = 0;

			// Go through the headers one at a time, until we find the resource
			// fork entry.
			bool found = false;
			for (int i = 0; i < mNumEntries; i++)
			{
				rp = posn + 26 + i * 12;

				// Read the entry ID.
				entryID = (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff);

				// Read the entry offset.
				entryOffset = (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset &= 0x7fffffff;

				// Read the entry's length.
				entryLength = (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength &= 0x7fffffff;

				if (entryID == kResourceFork)
				{
					found = true;
					break;
				}
			}

			if (found)
			{
				mHasResourceFork = true;
				// Unlike the name, the fork is a view over the packed array. Changing that array
				// changes the fork too.
				mResourceFork = new ByteString(rpkt, posn + entryOffset, entryLength);
			}
		}//GetResourceFork


		/// Fetch the data fork from the file archive.
		private void GetDataFork()
		{
			byte[] rpkt = mAppleFileChars.Data;
			int posn = mAppleFileChars.Offset;

			// This is a pointer into the array so we can traverse
			// the original decoded data.
			int rp = posn;

			int entryID = 0;
			int entryOffset = 0;
			int entryLength = 0;

			// Go through the headers one at a time, until we find the data
			// fork entry.
			bool found = false;
			for (int i = 0; i < mNumEntries; i++)
			{
				rp = posn + 26 + i * 12;

				// Read the entry ID.
				entryID = (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff); entryID <<= 8;
				entryID |= (rpkt[rp++] & 0xff);

				// Read the entry offset.
				entryOffset = (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset <<= 8;
				entryOffset |= (rpkt[rp++] & 0xff); entryOffset &= 0x7fffffff;

				// Read the entry's length.
				entryLength = (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength <<= 8;
				entryLength |= (rpkt[rp++] & 0xff); entryLength &= 0x7fffffff;

				if (entryID == kDataFork)
				{
					found = true;
					break;
				}
			}

			if (found)
			{
				mHasDataFork = true;
				mDataFork = new ByteString(rpkt, posn + entryOffset, entryLength);
			}
		}//GetDataFork


		/// <summary>
		/// Indicates that no error has occurred during decoding.
		/// </summary>
		public const int NoError = 0;


		/// <summary>
		/// Indicates that a file was too short for decoding
		/// </summary>
		public const int TooShort = 1;


		/// <summary>
		/// Indicates that a file to be decoded with an incorrect magic number
		/// </summary>
		public const int BadMagicNumber = 2;


		/// <summary>
		/// Indicates that a file has a wrong version number
		/// </summary>
		public const int WrongVersion = 3;


		/// <summary>
		/// Indicates that a file was corrupt
		/// </summary>
		public const int CorruptData = 4;


		/// <summary>
		/// The AppleSingle format.
		/// The AppleSingle format attempts to concatenate all the Mac data forks
		/// to make it easier for a non-Mac machine to handle Macintosh files.
		/// This format is preferred for transferring unknown data or resource
		/// fork data across non-Apple networks.
		/// </summary>
		public const int AppleSingle = 1;


		/// <summary>
		/// The AppleDouble format.
		/// The AppleDouble format splits the Mac file into two parts: 1) data
		/// fork, 2) everything else.  This makes the format not very useful
		/// for non-Mac machines, since Mac and non-Mac machines store their
		/// data differently.
		/// This format should be used between Mac machines.
		/// </summary>
		public const int AppleDouble = 2;
		
		
        // Tag constants
		private const int kDataFork = 0x1;
		private const int kResourceFork = 0x2;
		private const int kRealName = 0x3;
		private const int kComment = 0x4;
		private const int kIconBW = 0x5;
		private const int kIconColor = 0x6;
		/// <summary>
		/// Both spellings share the value 6.
		/// </summary>
		private const int kIconColour = 0x6;
		/// <summary>
		/// Value 7 is not defined here, so 8 is used for the dates entry.
		/// </summary>
		private const int kFileDatesInfo = 0x8; // same as file info in v 1.0
		private const int kFinderInfo = 0x9;
		private const int kMacintoshFileInfo = 0xa;
		private const int kProDosFileInfo = 0xb;
		private const int kMsDosFileInfo = 0xc;
		private const int kShortName = 0xd;


		// Variables for the size of the Apple information block.
		private int mNumEntries;

		// Subcomponent information
		private bool mHasRealName;
		private bool mHasFileDatesInfo;
		private bool mHasResourceFork;
		private bool mHasDataFork;

		// Format type
		private int mFormatType;

		// File dates
		private int mCreateTime;
		private int mModifyTime;
		private int mBackupTime;
		private int mAccessTime;

		// File name, resource fork, and data fork.
		private ByteString mRealName;
		private ByteString mResourceFork;
		private ByteString mDataFork;
		
		private ByteString mAppleFileChars;
	}//AppleFile
}//namespace
