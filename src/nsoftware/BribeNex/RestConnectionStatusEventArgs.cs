/*
 * Event data naming a connection event, with its status code and description; handlers can read
 * all three but change none.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestConnectionStatusEventArgs : EventArgs {
		internal string Charset;



		internal string _ConnectionEvent;
		public string ConnectionEvent {
		  get { return _ConnectionEvent; }
		}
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
