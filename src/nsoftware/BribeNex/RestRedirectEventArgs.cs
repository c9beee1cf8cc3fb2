/*
 * Event data for a redirect to Location.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestRedirectEventArgs : EventArgs {
		internal string Charset;



		internal string _Location;
		public string Location {
		  get { return _Location; }
		}
		/// <summary>
		/// Accept is the member a handler can set; Location stays read-only.
		/// </summary>
		internal bool _Accept;
		public bool Accept {
		  get { return _Accept; }
		  set { _Accept = value; }
		}

	}
}
