/*
 * Carries a connection event name with its status code and description, letting handlers follow
 * each step of connecting; the charset field stays internal.
 */
using System;

namespace nsoftware.BribeNex {
	public class SoapConnectionStatusEventArgs : EventArgs {

		internal string Charset;

		internal string _ConnectionEvent;
		public string ConnectionEvent {
			get {
				return _ConnectionEvent;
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
