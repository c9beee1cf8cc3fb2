namespace nsoftware.BribeNex {
	using System;
	/// <summary>
	///   Fires when a block of a message is received.
	/// </summary>
	public class PopTransferEventArgs : EventArgs {
		/// <summary>
		/// Passed to TextCodec.DecodeText on every read of Text; null selects whatever default that
		/// codec uses.
		/// </summary>
		internal string Charset;

	
		internal int _Direction;
		internal long _BytesTransferred;
		internal int _PercentDone;
		/// <summary>
		/// The array is returned to callers as is, so a change made through TextB is seen by later
		/// reads of Text.
		/// </summary>
		internal byte[] _TextB;
		internal bool _EOL;
	
		/// <summary>
		///   The direction of the transfer. If 0, it is an incoming transfer; if 1, it is
		///   outgoing.
		/// </summary>
		public int Direction { get { return _Direction; } }
	
		/// <summary>
		///   When applicable, the current number of bytes transferred, otherwise 0.
		/// </summary>
		public long BytesTransferred { get { return _BytesTransferred; } }
	
		/// <summary>
		///   When applicable, the current progress in percent, otherwise 0.
		/// </summary>
		public int PercentDone { get { return _PercentDone; } }
	
		/// <summary>
		///   The current block of bytes received.
		/// </summary>
		public byte[] TextB { get { return _TextB; } }

		/// <summary>
		///   The current block of bytes decoded with Charset.
		/// </summary>
		public string Text { get { return FileTransfer.TextCodec.DecodeText(TextB, Charset); } }
	
		/// <summary>
		///   True if the current block ended with an end of line; otherwise false.
		/// </summary>
		public bool EOL { get { return _EOL; } }
	
		/// <summary>
		/// With TextB null, Text decodes a null block; BytesTransferred and PercentDone read 0, the
		/// value documented as "not applicable".
		/// </summary>
		public PopTransferEventArgs() {
			Charset = null;

			_Direction = 0;
			_BytesTransferred = 0L;
			_PercentDone = 0;
			_TextB = null;
			// False until set, so an unset block does not claim to end a line.
			_EOL = false;
		}
	}
}
