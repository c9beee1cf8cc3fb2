/*
 * Event data with no public members; only the internal Charset field, which starts null.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppSyncEventArgs : EventArgs {
		internal String Charset;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppSyncEventArgs() { Charset = null; }
	}

}
