/*
 * Progress event data for a transfer. Handlers can read the direction, file id, filename, byte
 * count, percent done and raw data bytes, and can set Cancel. Text is not stored: it is decoded
 * from TextB with Charset each time it is read.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	using System;

	public class XmppTransferEventArgs : EventArgs {
		internal String Charset;
		internal int _Direction; public int Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _Direction; return azr_; } }
		internal String _FileId; public String FileId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _FileId; return azr_; } }
		internal String _Filename; public String Filename { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Filename; return azr_; } }
		/// <summary>
		/// BytesTransferred is a long, while PercentDone is a separate int; this class does not
		/// derive one from the other.
		/// </summary>
		internal long _BytesTransferred; public long BytesTransferred { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { long azr_ = _BytesTransferred; return azr_; } }
		internal int _PercentDone; public int PercentDone { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _PercentDone; return azr_; } }
		/// <summary>
		/// The getter returns the stored array itself, not a copy, so changing its bytes also
		/// changes what Text decodes afterwards.
		/// </summary>
		internal byte[] _TextB; public byte[] TextB { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { byte[] azr_ = _TextB; return azr_; } }
		/// <summary>
		/// Text is computed on every read by passing TextB and Charset to
		/// FileTransfer.TextCodec.DecodeText, with no caching. Two reads cost two decodes, and the
		/// result follows any later change to Charset or the array.
		/// </summary>
		public String Text { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = FileTransfer.TextCodec.DecodeText(TextB, Charset); return azr_; } }
		/// <summary>
		/// Cancel is the only settable member. A handler's value stays in _Cancel for the raising
		/// code to check.
		/// </summary>
		internal bool _Cancel; public bool Cancel { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { bool azr_ = _Cancel; return azr_; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _Cancel = value; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppTransferEventArgs() { Charset = null;  _Direction = 0;  _FileId = null;  _Filename = null;  _BytesTransferred = 0L;  _PercentDone = 0;  _TextB = null;  _Cancel = false; }
	}

}
