/*
 * Event data pairing a connection-event string with a status code and a description. All three are
 * read-only to handlers and are written by code in the same assembly through the internal fields.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppConnectionStatusEventArgs : EventArgs {
		internal String Charset;
		internal String _ConnectionEvent; public String ConnectionEvent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _ConnectionEvent; return azr_; } }
		internal int _StatusCode; public int StatusCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _StatusCode; return azr_; } }
		internal String _Description; public String Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Description; return azr_; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppConnectionStatusEventArgs() { Charset = null;   _ConnectionEvent = null;   _StatusCode = 0;   _Description = null; }
	}

}
