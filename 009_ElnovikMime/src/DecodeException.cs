/*
 * An ApplicationException that carries an integer error code alongside its message.
 */
using System;

namespace Elnovik.Mime
{
  public class DecodeException : ApplicationException
  {
    public DecodeException() { }
    public DecodeException(int errorCode, string message) : base(message)
      { mErrorCode = errorCode; }

    public int   ErrorCode
      { get { return mErrorCode; } }

		private int    mErrorCode;
  }
}
