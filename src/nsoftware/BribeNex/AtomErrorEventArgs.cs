/*
 * Event data carrying an error code and its description, both read-only to handlers.
 */
namespace nsoftware.BribeNex {
	using System;

	public class AtomErrorEventArgs : EventArgs {
		internal int _ErrorCode;
		internal string _Description;
	
		internal string Charset;
	
		public int ErrorCode { get { return _ErrorCode; } }
		public string Description { get { return _Description; } }
	
	} // class
	
} // end namespace
