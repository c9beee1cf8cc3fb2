/*
 * Carries a redirect location; Accept is the only writable value, so a handler can change it.
 */
using System;

namespace nsoftware.BribeNex {
	public class SoapRedirectEventArgs : EventArgs {

		internal string Charset;

		internal string _Location;
		public string Location {
			get {
				return _Location;
			}
		}

		internal bool _Accept;
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}

    }
}
