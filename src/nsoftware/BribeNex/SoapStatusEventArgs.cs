/*
 * Carries the HTTP version, status code and description of a status line, all read-only to
 * handlers, with an internal charset.
 */
using System;

namespace nsoftware.BribeNex {
	public class SoapStatusEventArgs : EventArgs {

		internal string Charset;

		internal string _HTTPVersion;
		public string HTTPVersion {
			get {
				return _HTTPVersion;
			}
		}

		internal int _StatusCode;
		public int StatusCode {
			get {
				return _StatusCode;
			}
		}

		internal string _Description;
		public string Description {
			get {
				return _Description;
			}
		}

    }
}
