/*
 * Read-only event data for one received message. It carries the message id, the sender split into
 * From, Domain and Resource strings, an integer MessageType, and a subject, thread, plain text,
 * HTML body and an Other string. Code in the same assembly writes every field through its internal
 * backing store, and handlers can only read them.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppMessageInEventArgs : EventArgs {
		internal String Charset;
		internal String _MessageId; public String MessageId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _MessageId; return azr_; } }
		/// <summary>
		/// From, Domain and Resource are three separate strings, each set on its own; nothing in
		/// this class joins or splits them.
		/// </summary>
		internal String _From; public String From { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _From; return azr_; } }
		internal String _Domain; public String Domain { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Domain; return azr_; } }
		internal String _Resource; public String Resource { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Resource; return azr_; } }
		/// <summary>
		/// MessageType is a plain int with no enum here, so its values are defined by the code that
		/// fills it; a fresh instance reads 0.
		/// </summary>
		internal int _MessageType; public int MessageType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int azr_ = _MessageType; return azr_; } }
		internal String _Subject; public String Subject { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Subject; return azr_; } }
		internal String _MessageThread; public String MessageThread { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _MessageThread; return azr_; } }
		/// <summary>
		/// Plain text and HTML bodies are kept in separate fields. Either can stay null if only the
		/// other is assigned, so handlers must check both.
		/// </summary>
		internal String _MessageText; public String MessageText { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _MessageText; return azr_; } }
		internal String _MessageHTML; public String MessageHTML { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _MessageHTML; return azr_; } }
		/// <summary>
		/// Other is an extra string that this class neither parses nor validates.
		/// </summary>
		internal String _Other; public String Other { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { string azr_ = _Other; return azr_; } }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppMessageInEventArgs() { Charset = null;  _MessageId = null;  _From = null;  _Domain = null;  _Resource = null;  _MessageType = 0;  _Subject = null;  _MessageThread = null;  _MessageText = null;  _MessageHTML = null;  _Other = null; }
	}

}
