/*
 * Event data carrying a single Text string, read-only to handlers.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestPIEventArgs : EventArgs {
		internal string Charset;



		internal string _Text;
		public string Text {
		  get { return _Text; }
		}

	}
}
