/*
 * Event data of an integer error code and a description, exposed read-only to handlers. Code in
 * the same assembly writes them through the internal fields.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppErrorEventArgs : EventArgs {
		internal String Charset;
		internal int _ErrorCode; public int ErrorCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _ErrorCode; return azr_; } }
		internal String _Description; public String Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Description; return azr_; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppErrorEventArgs() { Charset = null;  _ErrorCode = 0;  _Description = null; }
	}

}
