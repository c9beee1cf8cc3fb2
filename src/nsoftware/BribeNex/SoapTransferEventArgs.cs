/*
 * Reports transfer progress: direction, bytes moved so far and percent done, all read-only.
 */
using System;

namespace nsoftware.BribeNex {
	public class SoapTransferEventArgs : EventArgs {

		internal string Charset;

		internal int _Direction;
		public int Direction {
			get {
				return _Direction;
			}
		}

		/// <summary>
		/// A long, so large transfers fit without overflowing the count.
		/// </summary>
		internal long _BytesTransferred;
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}

		internal int _PercentDone;
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}

    }
}
