/*
 * Read-only event data describing a finished transfer. It holds an integer direction, a file id, a
 * filename and a success flag, all written through internal fields by code in the same assembly.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppEndTransferEventArgs : EventArgs {
		internal String Charset;
		/// <summary>
		/// Direction is a bare int with no enum here, so its meaning comes from the code that sets
		/// it.
		/// </summary>
		internal int _Direction; public int Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _Direction; return azr_; } }
		internal String _FileId; public String FileId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _FileId; return azr_; } }
		internal String _Filename; public String Filename { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Filename; return azr_; } }
		internal bool _Success; public bool Success { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { bool azr_ = _Success; return azr_; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppEndTransferEventArgs() { Charset = null;  _Direction = 0;  _FileId = null;  _Filename = null;  _Success = false;}
	}

}
