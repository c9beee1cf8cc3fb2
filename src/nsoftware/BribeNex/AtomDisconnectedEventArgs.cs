/*
 * Event data with a status code and description for a disconnect event, both read-only to
 * handlers.
 */
namespace nsoftware.BribeNex {
	using System;

	public class AtomDisconnectedEventArgs : EventArgs {
		internal int _StatusCode;
		internal string _Description;
	
		internal string Charset;
	
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	
	} // class
	
} // end namespace
