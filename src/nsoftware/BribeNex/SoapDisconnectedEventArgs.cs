/*
 * Carries the status code and description reported on disconnection, plus an internal charset.
 */
using System;

namespace nsoftware.BribeNex {
	public class SoapDisconnectedEventArgs : EventArgs {

		internal string Charset;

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
