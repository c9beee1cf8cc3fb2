using System;

namespace nsoftware.BribeNex {
	public class IpportConnectedEventArgs : System.EventArgs {
		/// <summary>
		/// Only the data-in event reads the charset; the other event types carry it but never use
		/// it.
		/// </summary>
		internal string Charset;
		/// <summary>
		/// Zero after construction until the component fills it in; properties here are read-only
		/// for handlers.
		/// </summary>
		internal int _StatusCode;
		internal string _Description;

		public int StatusCode {
			get { return _StatusCode; }
		}

		public string Description {
			get { return _Description; }
		}

		public IpportConnectedEventArgs() {
			//Put this here to get rid of "never used" warnings from the compiler.
			Charset = null;
			_StatusCode = 0;
			_Description = null;

		}
	}

	public class IpportConnectionStatusEventArgs : System.EventArgs {
		internal string Charset;
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;

		public string ConnectionEvent {
			get { return _ConnectionEvent; }
		}

		public int StatusCode {
			get { return _StatusCode; }
		}

		public string Description {
			get { return _Description; }
		}

		public IpportConnectionStatusEventArgs() {
			//Put this here to get rid of "never used" warnings from the compiler.
			Charset = null;
			_ConnectionEvent = null;
			_StatusCode = 0;
			_Description = null;

		}
	}

	public class IpportDataInEventArgs : System.EventArgs {
		internal string Charset;
		internal byte[] _TextB;
		internal bool _EOL;

		/// <summary>
		/// Returns the stored array itself, not a copy, so changes made by a handler are seen by
		/// anyone else holding this object.
		/// </summary>
		public byte[] TextB {
			get { return _TextB; }
		}

		/// <summary>
		/// Decoded again on every read from the raw bytes using Charset, so the text follows
		/// whatever bytes and charset the instance holds at that moment; reuse TextB when the raw
		/// data is enough.
		/// </summary>
		public string Text {
			get { return FileTransfer.TextCodec.DecodeText(TextB, Charset); }
		}

		public bool EOL {
			get { return _EOL; }
		}

		public IpportDataInEventArgs() {
			//Put this here to get rid of "never used" warnings from the compiler.
			Charset = null;
			_TextB = null;
			_EOL = false;

		}
	}

	public class IpportDisconnectedEventArgs : System.EventArgs {
		internal string Charset;
		internal int _StatusCode;
		internal string _Description;

		public int StatusCode {
			get { return _StatusCode; }
		}

		public string Description {
			get { return _Description; }
		}

		public IpportDisconnectedEventArgs() {
			//Put this here to get rid of "never used" warnings from the compiler.
			Charset = null;
			_StatusCode = 0;
			_Description = null;

		}
	}

	public class IpportErrorEventArgs : System.EventArgs {
		internal string Charset;
		/// <summary>
		/// Kept apart from StatusCode in the other events because it reports a failure rather than
		/// a status change.
		/// </summary>
		internal int _ErrorCode;
		internal string _Description;

		public int ErrorCode {
			get { return _ErrorCode; }
		}

		public string Description {
			get { return _Description; }
		}

		public IpportErrorEventArgs() {
			//Put this here to get rid of "never used" warnings from the compiler.
			Charset = null;
			_ErrorCode = 0;
			_Description = null;

		}
	}

	/// <summary>
	/// Carries no data; the event itself is the signal that more can be sent.
	/// </summary>
	public class IpportReadyToSendEventArgs : System.EventArgs {
		internal string Charset;

		public IpportReadyToSendEventArgs() {
			//Put this here to get rid of "never used" warnings from the compiler.
			Charset = null;

		}
	}
}
