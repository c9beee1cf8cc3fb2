/*
 * Event data describing one cookie: name, value, expiry, domain, path and a Secure flag. Expires
 * is kept as a string, not a parsed date, and no member can be set by a handler.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestSetCookieEventArgs : EventArgs {
		internal string Charset;



		internal string _Name;
		public string Name {
		  get { return _Name; }
		}
		internal string _Value;
		public string Value {
		  get { return _Value; }
		}
		internal string _Expires;
		public string Expires {
		  get { return _Expires; }
		}
		internal string _Domain;
		public string Domain {
		  get { return _Domain; }
		}
		internal string _Path;
		public string Path {
		  get { return _Path; }
		}
		internal bool _Secure;
		public bool Secure {
		  get { return _Secure; }
		}

	}
}
