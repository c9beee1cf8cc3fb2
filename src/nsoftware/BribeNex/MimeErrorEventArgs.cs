/*
 * Event data for an error: a code and a description set internally, read-only to handlers, and
 * starting as 0 and null.
 */
using System;

namespace nsoftware.BribeNex {
	
	public class MimeErrorEventArgs : EventArgs {
		internal string Charset;

		internal int _ErrorCode;
		public int ErrorCode { 
			get { return _ErrorCode; }
		}

		internal string _Description;
		public string Description { 
			get { return _Description; }
		}
		
		public MimeErrorEventArgs() : base() {
            Charset = null;
			_ErrorCode = 0;
			_Description = null;
		}
	}
}
