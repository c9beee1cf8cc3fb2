/*
 * Delivers one header as a field name and value pair, both read-only.
 */
using System;

namespace nsoftware.BribeNex {
	public class SoapHeaderEventArgs : EventArgs {

		internal string Charset;

		internal string _Field;
		public string Field {
			get {
				return _Field;
			}
		}

		internal string _Value;
		public string Value {
			get {
				return _Value;
			}
		}

    }
}
