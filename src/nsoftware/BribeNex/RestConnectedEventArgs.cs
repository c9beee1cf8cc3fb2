/*
 * Event data for a connection, with a status code and description that handlers read but cannot
 * change.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestConnectedEventArgs : EventArgs {
		internal string Charset;



		internal int _StatusCode;
		public int StatusCode {
		  get { return _StatusCode; }
		}
		internal string _Description;
		public string Description {
		  get { return _Description; }
		}

	}
}
