/*
 * Event data for a transfer offer. Direction, FileId, the peer's User, Domain and Resource,
 * Datetime and a long Size are read-only, while Filename and Accept have setters. A handler can
 * therefore change the filename and answer the offer, and the calling code reads both back from
 * the internal fields after the handler returns.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	using System;

	public class XmppStartTransferEventArgs : EventArgs {
		internal String Charset;
		internal int _Direction; public int Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _Direction; return azr_; } }
		internal String _FileId; public String FileId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _FileId; return azr_; } }
		internal String _User; public String User { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _User; return azr_; } }
		internal String _Domain; public String Domain { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Domain; return azr_; } }
		internal String _Resource; public String Resource { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Resource; return azr_; } }
		/// <summary>
		/// Filename can be both read and written. A handler's assignment replaces the value stored
		/// in _Filename, which is what the code that raised the event sees afterwards.
		/// </summary>
		internal String _Filename; public String Filename { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Filename; return azr_; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _Filename = value; } }
		/// <summary>
		/// Datetime is kept as a string; no parsing or format check happens here.
		/// </summary>
		internal String _Datetime; public String Datetime { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Datetime; return azr_; } }
		/// <summary>
		/// Size is a long, so values larger than int range are held without overflow.
		/// </summary>
		internal long _Size; public long Size { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { long azr_ = _Size; return azr_; } }
		/// <summary>
		/// Accept is only a stored flag; what accepting or declining does is handled by the code
		/// that reads it.
		/// </summary>
		internal bool _Accept; public bool Accept { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { bool azr_ = _Accept; return azr_; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _Accept = value; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppStartTransferEventArgs() { Charset = null;  _Direction = 0;  _FileId = null;  _User = null;  _Domain = null;  _Resource = null;  _Filename = null;  _Datetime = null;  _Size = 0L;  _Accept = false; }
	}

}
