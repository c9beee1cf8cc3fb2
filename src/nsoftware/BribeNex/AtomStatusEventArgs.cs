/*
 * Event data for a status line: the HTTP version, the status code and the description.
 */
namespace nsoftware.BribeNex {
	using System;

	public class AtomStatusEventArgs : EventArgs {
		internal string _HTTPVersion;
		internal int _StatusCode;
		internal string _Description;
	
		internal string Charset;
	
		public string HTTPVersion { get { return _HTTPVersion; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	
	} // class
	
} // end namespace
