/*
 * Event data for a subscription request: read-only From and Domain strings plus a settable Accept
 * flag, which the raising code reads back from _Accept after handlers run.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	using System;

	public class XmppSubscriptionRequestEventArgs : EventArgs {
		internal String Charset;
		internal String _From; public String From { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _From; return azr_; } }
		internal String _Domain; public String Domain { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Domain; return azr_; } }
		internal bool _Accept; public bool Accept { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { bool azr_ = _Accept; return azr_; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _Accept = value; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppSubscriptionRequestEventArgs() { Charset = null;  _From = null;  _Domain = null;  _Accept = false; }
	}

}
