namespace nsoftware.BribeNex {
	using System;
	/// <summary>
	///   Signals the end of a transfer of data to/from the socket.
	/// </summary>
	public class PopEndTransferEventArgs : EventArgs {
		/// <summary>
		/// Null unless set inside the assembly; nothing in this type reads it.
		/// </summary>
		internal string Charset;

	
		internal int _Direction;
	
		/// <summary>
		///   The direction of the transfer. If 0, the transfer was incoming; if 1, it was
		///   outgoing.
		/// </summary>
		public int Direction { get { return _Direction; } }
	
		public PopEndTransferEventArgs() {
			Charset = null;

			// Zero means incoming, so an unset instance reports an incoming transfer.
			_Direction = 0;
		}
	}
}
