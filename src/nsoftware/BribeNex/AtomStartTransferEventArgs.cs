/*
 * Event data holding only the direction of a transfer that is starting.
 */
namespace nsoftware.BribeNex {
	using System;

	public class AtomStartTransferEventArgs : EventArgs {
		internal int _Direction;
	
		internal string Charset;
	
		public int Direction { get { return _Direction; } }
	
	} // class
	
} // end namespace
