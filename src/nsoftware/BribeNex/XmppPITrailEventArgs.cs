/*
 * Event data of an integer Direction and a Pi string, both read-only to handlers and written by
 * assembly code through the internal fields.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppPITrailEventArgs : EventArgs {
		internal String Charset;
		internal int _Direction; public int Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _Direction; return azr_; } }
		internal String _Pi; public String Pi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Pi; return azr_; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppPITrailEventArgs() { Charset = null;  _Direction = 0;  _Pi = null; }
	}

}
