/*
 * Read-only presence data for one contact. It holds User, Domain and Resource as separate strings,
 * an integer Availability and a Status string, all written through internal fields by code in the
 * same assembly.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppPresenceEventArgs : EventArgs {
		internal String Charset;
		internal String _User; public String User { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _User; return azr_; } }
		internal String _Domain; public String Domain { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Domain; return azr_; } }
		internal String _Resource; public String Resource { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Resource; return azr_; } }
		/// <summary>
		/// Availability is a bare int with no enum here; its meaning comes from the code that
		/// assigns it, and it defaults to 0.
		/// </summary>
		internal int _Availability; public int Availability { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _Availability; return azr_; } }
		internal String _Status; public String Status { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Status; return azr_; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppPresenceEventArgs() { Charset = null;  _User = null;  _Domain = null;  _Resource = null;  _Availability = 0;  _Status = null; }
	}

}
