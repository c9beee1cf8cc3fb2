/*
 * Event data of a status code and a description, both read-only to handlers. Code in the same
 * assembly fills the internal fields, and handlers see them only through getters.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppConnectedEventArgs : EventArgs {
		internal String Charset;
		internal int _StatusCode; public int StatusCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _StatusCode; return azr_; } }
		internal String _Description; public String Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Description; return azr_; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppConnectedEventArgs() { Charset = null;  _StatusCode = 0;  _Description = null; }
	}

}
