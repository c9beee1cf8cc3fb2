/*
 * Event data pairing an error code with its description; handlers can read both but change
 * neither.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestErrorEventArgs : EventArgs {
		internal string Charset;



		internal int _ErrorCode;
		public int ErrorCode {
		  get { return _ErrorCode; }
		}
		internal string _Description;
		public string Description {
		  get { return _Description; }
		}

	}
}
