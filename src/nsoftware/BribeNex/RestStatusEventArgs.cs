/*
 * Event data for a status line: the HTTP version string, the numeric status code and the
 * description, each set inside the assembly and read-only to handlers.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestStatusEventArgs : EventArgs {
		internal string Charset;



		internal string _HTTPVersion;
		public string HTTPVersion {
		  get { return _HTTPVersion; }
		}
		internal int _StatusCode;
		public int StatusCode {
		  get { return _StatusCode; }
		}
		internal string _Description;
		public string Description {
		  get { return _Description; }
		}

	}
}
