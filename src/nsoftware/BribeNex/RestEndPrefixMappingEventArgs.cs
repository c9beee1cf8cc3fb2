/*
 * Event data naming the prefix whose mapping ends, read-only to handlers.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestEndPrefixMappingEventArgs : EventArgs {
		internal string Charset;



		internal string _Prefix;
		public string Prefix {
		  get { return _Prefix; }
		}

	}
}
