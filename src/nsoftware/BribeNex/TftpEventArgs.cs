using FileTransfer;

namespace nsoftware.BribeNex {

	/// <summary>
	/// The information about an incoming TFTP error.
	/// </summary>
	public class TftpErrorEventArgs : System.EventArgs {
        /// <summary>
        /// Charset is set by the library and used only by Text below to decode bytes.
        /// </summary>
        internal string Charset ;

		internal int  _ErrorCode;
		internal string  _Description;

		/// <summary>
		/// The error code of the error.
		/// </summary>
		public int ErrorCode {
			get {
				// Read-only to handlers; the library fills the internal fields before raising the
				// event.
				int retval = _ErrorCode;
				return retval;
			}
		}

		/// <summary>
		/// The description of the error.
		/// </summary>
		public string Description {
			get {
				string retval = _Description;
				return retval;
			}
		}


	}

	/// <summary>
	/// The information about a completed file transfer.
	/// </summary>
	public class TftpEndTransferEventArgs : System.EventArgs {
        internal string Charset ;

		internal int  _Direction;

		/// <summary>
		/// The direction of the transfer.
		/// </summary>
		public int Direction {
			get {
				int retval = _Direction;
				return retval;
			}
		}


	}

	/// <summary>
	/// Report on the status of the transfer.
	/// </summary>
	public class TftpTransferEventArgs : System.EventArgs {
        internal string Charset ;

		internal int  _Direction;
		internal long  _BytesTransferred;
		internal int  _PercentDone;
		internal byte[]  _TextB;

		/// <summary>
		/// The direction of the transfer.
		/// </summary>
		public int Direction {
			get {
				int retval = _Direction;
				return retval;
			}
		}

		/// <summary>
		/// The number of bytes transferred so far.
		/// </summary>
		public long BytesTransferred {
			get {
				long retval = _BytesTransferred;
				return retval;
			}
		}

		/// <summary>
		/// The percent of the transfer that is complete.
		/// </summary>
		public int PercentDone {
			get {
				int retval = _PercentDone;
				return retval;
			}
		}

		/// <summary>
		/// A chunk of the transfer that is ready to be read.
		/// </summary>
		public byte[] TextB {
			get {
				byte[] retval = _TextB;
				return retval;
			}
		}

		/// <summary>
		/// A chunk of the transfer that is ready to be read.
		/// </summary>
		public string Text {
			get {
                // Decoded on every access with the charset set for this event. Repeated reads
                // decode again, so cache the string if it is needed more than once.
                string retval = TextCodec.DecodeText(TextB, Charset);
				return retval;
			}
		}


	}

	/// <summary>
	/// The information about an initiated file transfer.
	/// </summary>
	public class TftpStartTransferEventArgs : System.EventArgs {
        internal string Charset ;

		internal int  _Direction;

		/// <summary>
		/// The direction of the transfer.
		/// </summary>
		public int Direction {
			get {
				int retval = _Direction;
				return retval;
			}
		}


	}
}
