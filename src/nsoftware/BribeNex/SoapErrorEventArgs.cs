/*
 * Carries an error code and its description to handlers; all values are read-only.
 */
using System;

namespace nsoftware.BribeNex {
	public class SoapErrorEventArgs : EventArgs {

		internal string Charset;

		internal int _ErrorCode;
		public int ErrorCode {
			get {
				return _ErrorCode;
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
