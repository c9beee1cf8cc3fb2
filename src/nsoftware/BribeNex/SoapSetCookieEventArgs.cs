/*
 * Describes one cookie: its name and value, expiry, domain, path and secure flag, all read-only,
 * with an internal charset.
 */
using System;

namespace nsoftware.BribeNex {
	public class SoapSetCookieEventArgs : EventArgs {

		internal string Charset;

		internal string _Name;
		public string Name {
			get {
				return _Name;
			}
		}

		internal string _Value;
		public string Value {
			get {
				return _Value;
			}
		}

		/// <summary>
		/// Expires is kept as a plain string and is not parsed into a date.
		/// </summary>
		internal string _Expires;
		public string Expires {
			get {
				return _Expires;
			}
		}

		internal string _Domain;
		public string Domain {
			get {
				return _Domain;
			}
		}

		internal string _Path;
		public string Path {
			get {
				return _Path;
			}
		}

		internal bool _Secure;
		public bool Secure {
			get {
				return _Secure;
			}
		}

    }
}
