/*
 * Event data carrying a read-only completion percentage that internal code sets, starting at 0.
 */
using System;

namespace nsoftware.BribeNex {
	
	public class MimeProgressEventArgs : EventArgs {
		internal string Charset;

		internal int _PercentDone;
		public int PercentDone { 
			get { return _PercentDone; }
		}
		
		public MimeProgressEventArgs() : base() {
            Charset = null;
			_PercentDone = 0;
		}
	}
}
