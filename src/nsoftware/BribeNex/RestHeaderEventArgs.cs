/*
 * Event data for one header, giving a field name and its value; both are read-only.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestHeaderEventArgs : EventArgs {
		internal string Charset;



		internal string _Field;
		public string Field {
		  get { return _Field; }
		}
		internal string _Value;
		public string Value {
		  get { return _Value; }
		}

	}
}
