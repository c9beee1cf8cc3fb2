namespace nsoftware.BribeNex {
	using System;
	/// <summary>
	///   Signals the beginning of a transfer of data to/from the socket.
	/// </summary>
	public class PopStartTransferEventArgs : EventArgs {
		/// <summary>
		/// Null by default; kept for parity with PopEndTransferEventArgs.
		/// </summary>
		internal string Charset;

	
		internal int _Direction;
	
		/// <summary>
		///   The direction of the transfer. If 0, the transfer is incoming; if 1, it is
		///   outgoing.
		/// </summary>
		public int Direction { get { return _Direction; } }
	
		public PopStartTransferEventArgs() {
			Charset = null;

			// Zero means incoming, matching the default of the end-transfer event.
			_Direction = 0;
		}
	}
}
