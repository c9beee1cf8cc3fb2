/*
 * Event data carrying ignorable whitespace text, read-only to handlers.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestIgnorableWhitespaceEventArgs : EventArgs {
		internal string Charset;



		internal string _Text;
		public string Text {
		  get { return _Text; }
		}

	}
}
