/*
 * Event data carrying one comment string, read-only to handlers.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestCommentEventArgs : EventArgs {
		internal string Charset;



		internal string _Text;
		public string Text {
		  get { return _Text; }
		}

	}
}
