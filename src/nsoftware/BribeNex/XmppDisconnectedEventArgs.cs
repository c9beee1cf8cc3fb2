/*
 * Event data of a status code and a description, exposed read-only. Values are written only
 * through the internal fields by code in the same assembly.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppDisconnectedEventArgs : EventArgs {
		internal String Charset;
		internal int _StatusCode; public int StatusCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _StatusCode; return azr_; } }
		internal String _Description; public String Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Description; return azr_; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppDisconnectedEventArgs() { Charset = null;  _StatusCode = 0;  _Description = null; }
	}

}
