/*
 * Event data holding one read-only index, BuddyIdx. Code in the same assembly writes the internal
 * field, handlers only read it, and a fresh instance reports 0.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppBuddyUpdateEventArgs : EventArgs {
		internal String Charset;
		internal int _BuddyIdx; public int BuddyIdx { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _BuddyIdx; return azr_; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppBuddyUpdateEventArgs() { Charset = null;  _BuddyIdx = 0; }
	}

}
