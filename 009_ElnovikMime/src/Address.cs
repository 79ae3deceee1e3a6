using Elnovik.Base;

namespace Elnovik.Mime
{
	/// <summary>
	/// Base for the entries of an address list; Valid reports the flag held in mIsValid.
	/// </summary>
	public abstract class Address : FieldBody
	{
		internal bool mIsValid=false;

		//--------------------------------------------------------------------------
		// Constructors:
		//--------------------------------------------------------------------------
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		protected Address() : base()
		{
		}	

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="other">Other Address object to copy from</param>
		protected Address(Address other) : base(other)
		{
			// The flag is copied with the bytes, so a clone keeps its validity without being
			// parsed again.
			mIsValid = other.mIsValid;
		}

		/// <summary>
		/// Construct from a ByteString
		/// </summary>
		/// <param name="bstr">ByteString</param>
		protected Address(ByteString bstr) : base(bstr)
		{
		}
		#endregion

		#region Accessors...
		public bool Valid
		{
			get
			{
				return mIsValid;
			}
		}
		#endregion
	}
}
