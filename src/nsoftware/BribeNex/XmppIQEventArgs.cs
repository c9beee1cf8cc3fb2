/*
 * Event data for one incoming IQ item: the raw Iq string, its Id, From and IqType. These four are
 * read-only. Ignore is the one value a handler can change, and it is stored in the internal field
 * for the assembly to read back.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppIQEventArgs : EventArgs {
		internal String Charset;
		internal String _Iq; public String Iq { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Iq; return azr_; } }
		internal String _Id; public String Id { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Id; return azr_; } }
		internal String _From; public String From { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _From; return azr_; } }
		internal String _IqType; public String IqType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _IqType; return azr_; } }
		/// <summary>
		/// Ignore is the only property with a setter. Whatever a handler assigns stays in _Ignore
		/// after the handler returns, so code that raised the event can inspect it; the effect of
		/// the flag is decided there.
		/// </summary>
		internal bool _Ignore; public bool Ignore { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { bool azr_ = _Ignore; return azr_; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _Ignore = value; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppIQEventArgs() { Charset = null;  _Iq = null;  _Id = null;  _From = null;  _IqType = null;  _Ignore = false; }
	}

}
