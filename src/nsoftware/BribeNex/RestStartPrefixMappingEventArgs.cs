/*
 * Event data for a prefix mapping that begins, giving the prefix and the URI it maps to.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestStartPrefixMappingEventArgs : EventArgs {
		internal string Charset;



		internal string _Prefix;
		public string Prefix {
		  get { return _Prefix; }
		}
		internal string _URI;
		public string URI {
		  get { return _URI; }
		}

	}
}
