/*
 * Event data holding only the direction of a finished transfer.
 */
namespace nsoftware.BribeNex {
	using System;

	public class AtomEndTransferEventArgs : EventArgs {
		internal int _Direction;
	
		internal string Charset;
	
		public int Direction { get { return _Direction; } }
	
	} // class
	
} // end namespace
