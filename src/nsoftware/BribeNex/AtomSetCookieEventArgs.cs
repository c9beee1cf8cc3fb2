/*
 * Event data for one cookie: its name, value, expiry, domain, path and secure flag, all read-only
 * to handlers.
 */
namespace nsoftware.BribeNex {
	using System;

	public class AtomSetCookieEventArgs : EventArgs {
		internal string _Name;
		internal string _Value;
		internal string _Expires;
		internal string _Domain;
		internal string _Path;
		internal bool _Secure;
	
		internal string Charset;
	
		public string Name { get { return _Name; } }
		public string Value { get { return _Value; } }
		public string Expires { get { return _Expires; } }
		public string Domain { get { return _Domain; } }
		public string Path { get { return _Path; } }
		public bool Secure { get { return _Secure; } }
	
	} // class
	
} // end namespace
