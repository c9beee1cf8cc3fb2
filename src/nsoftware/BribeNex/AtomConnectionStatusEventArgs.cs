/*
 * Event data for a connection status change: the event name, a status code and a description, all
 * read-only to handlers.
 */
namespace nsoftware.BribeNex {
	using System;

	public class AtomConnectionStatusEventArgs : EventArgs {
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;
	
		internal string Charset;
	
		public string ConnectionEvent { get { return _ConnectionEvent; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	
	} // class
	
} // end namespace
