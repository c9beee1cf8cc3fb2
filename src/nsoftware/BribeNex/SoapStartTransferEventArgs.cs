/*
 * Reports the direction of a starting transfer as a read-only integer.
 */
using System;

namespace nsoftware.BribeNex {
	public class SoapStartTransferEventArgs : EventArgs {

		internal string Charset;

		internal int _Direction;
		public int Direction {
			get {
				return _Direction;
			}
		}

    }
}
