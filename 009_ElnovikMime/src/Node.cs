using System;
using Elnovik.Base;

namespace Elnovik.Mime
{
	/// <summary>
	/// Node serves as a common base for all parts of a MIME object.
	/// It may be used to deparse itself into a ByteString, or it
	/// may be provided as a ByteString to construct.
	/// </summary>
	public abstract class Node : ICloneable
	{
		protected ByteString mString;
		protected Node mParent;
		protected bool mIsModified;

		public abstract void Parse();
		public abstract void Assemble();

		//--------------------------------------------------------------------------
		// Constructors:
		//--------------------------------------------------------------------------
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public Node()
		{
			mString = ByteString.Empty;
			mParent = null;
			mIsModified = false;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="other">Other Node object to copy from</param>
		public Node(Node other)
		{
			// The parent is deliberately not copied: a copy starts detached until a container
			// adopts it.
			mString = other.mString;
			mParent = null;
			mIsModified = other.mIsModified;
		}

		/// <summary>
		/// Construct from a ByteString
		/// </summary>
		/// <param name="bstr">ByteString</param>
		public Node(ByteString bstr)
		{
			mString = bstr;
			mParent = null;
			mIsModified = false;
		}
		#endregion

		//--------------------------------------------------------------------------
		// Methods:
		//--------------------------------------------------------------------------
		#region Methods
		/// <summary>
		/// Clone is implemented in derived classes. If it throws up, it wasn't
		///    implemented for the specific class of interest.
		/// </summary>
		virtual public Object Clone()
		{
			// Subclasses that can be copied must override this; calling it on one that does not
			// always throws.
			throw new InvalidOperationException("Clone not implemented for Node");
		}
		#endregion

		//--------------------------------------------------------------------------
		// Accessors:
		//--------------------------------------------------------------------------
		#region Accessors
		/// <summary>
		/// Accessor for String
		/// </summary>
		public ByteString String
		{
			get
			{
				return mString;
			}
			set
			{
				mString = value;
				// Assigning raw bytes replaces any pending edit, so the node itself is marked
				// clean while the parent is told it must reassemble.
				mIsModified = false;
				if (mParent != null)
				{
					mParent.Modified = true;
				}
			}
		}
		/// <summary>
		/// Special put function for creating a shallow copy...used when cloning.
		/// </summary>
		/// <param name="bstr">ByteString</param>
		internal void PutString(ByteString bstr)
		{
			// Sets only the bytes, leaving the modified flag and the parent untouched, so a clone
			// does not dirty the tree it came from.
			mString = bstr;
		}

		/// <summary>
		/// Accessor for Parent
		/// </summary>
		public Node Parent
		{
			get
			{
				return mParent;
			}
			set
			{
				mParent = value;
			}
		}

		/// <summary>
		/// Accessor for Modified
		/// </summary>
		public bool Modified
		{
			get
			{
				return mIsModified;
			}
			set
			{
				// Only a true value propagates upward; clearing the flag on a child never clears
				// it on an ancestor, which may still hold other changes.
				mIsModified = value;
				if (value && mParent != null)
				{
					mParent.Modified = true;
				}
			}
		}
		#endregion

		//--------------------------------------------------------------------------
		// Standard methods:
		//--------------------------------------------------------------------------
		#region Standard methods

		/// <summary>
		/// Return the Node as a string.
		/// </summary>
		public override String ToString()
		{
			return mString.ToString();
		}
		#endregion
	}
}
