using System;

namespace Elnovik.Mime {
	/**
	* ParseException is an exception that is thrown when a message or some
	* part of it is determined to be malformed.
	*/
  internal class ParseException : Exception {
		/// <summary>
		/// Internal, so code outside this assembly can catch it only as Exception.
		/// </summary>
		public ParseException() {
    }
		public ParseException(string message) : base(message) {
    }
	}
}
