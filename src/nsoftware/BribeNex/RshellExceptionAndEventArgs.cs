using System;
using System.Runtime.CompilerServices;
using nsoftware.BribeNex;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
/// <summary>
///   The exception that is thrown when a BribeNex Rshell error occurs.
/// </summary>
[Serializable]
public class BribeNexRshellException : BribeNexException {
	/// <summary>
	/// NoInlining keeps each member as its own method in stack traces.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BribeNexRshellException() {}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BribeNexRshellException(string msg) : base(msg) { }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BribeNexRshellException(string msg, Exception e)  : base(msg, e){}
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected BribeNexRshellException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	/// <summary>
	/// Adds no state, so base serialization already carries everything.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
	public override void GetObjectData(SerializationInfo info, StreamingContext context) {
		base.GetObjectData(info, context);
	}
	/// <summary>
	/// Wraps a protocol failure from the shared transfer layer as this component's exception type.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal BribeNexRshellException(FileTransfer.ProtocolException e) : base(e) { }
}
	/// <summary>
	///   The event args class for the Rshell class's Connected event.
	/// </summary>
	public class RshellConnectedEventArgs : EventArgs {
		/// <summary>
		/// Charset is not used by these getters and is kept only for parity with the stream event
		/// args.
		/// </summary>
		internal string Charset;
		internal int _StatusCode;
		/// <summary>
		///   The status code returned from the server.
		/// </summary>
		public int StatusCode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				int retVal = _StatusCode;
				return retVal;
			}
		}

		internal string _Description;
		/// <summary>
		///   A text description of the status code.
		/// </summary>
		public string Description {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string retVal = _Description;
				return retVal;
			}
		}

	}

	/// <summary>
	///   The event args class for the Rshell class's ConnectionStatus event.
	/// </summary>
	public class RshellConnectionStatusEventArgs : EventArgs {
		/// <summary>
		/// ConnectionEvent, StatusCode and Description may be empty when the event reports no
		/// status.
		/// </summary>
		internal string Charset;
		internal string _ConnectionEvent;
		/// <summary>
		///   The current status message (if any).
		/// </summary>
		public string ConnectionEvent {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string retVal = _ConnectionEvent;
				return retVal;
			}
		}

		internal int _StatusCode;
		/// <summary>
		///   The status code (if any).
		/// </summary>
		public int StatusCode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				int retVal = _StatusCode;
				return retVal;
			}
		}

		internal string _Description;
		/// <summary>
		///   A text description of the status code.
		/// </summary>
		public string Description {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string retVal = _Description;
				return retVal;
			}
		}

	}

	/// <summary>
	///   The event args class for the Rshell class's Disconnected event.
	/// </summary>
	public class RshellDisconnectedEventArgs : EventArgs {
		internal string Charset;
		internal int _StatusCode;
		/// <summary>
		///   The status code returned from the server.
		/// </summary>
		public int StatusCode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				int retVal = _StatusCode;
				return retVal;
			}
		}

		internal string _Description;
		/// <summary>
		///   A text description of the status code.
		/// </summary>
		public string Description {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string retVal = _Description;
				return retVal;
			}
		}

	}

	/// <summary>
	///   The event args class for the Rshell class's Error event.
	/// </summary>
	public class RshellErrorEventArgs : EventArgs {
		/// <summary>
		/// Raised for errors reported through the event, not thrown as exceptions.
		/// </summary>
		internal string Charset;
		internal int _ErrorCode;
		/// <summary>
		///   The error code.
		/// </summary>
		public int ErrorCode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				int retVal = _ErrorCode;
				return retVal;
			}
		}

		internal string _Description;
		/// <summary>
		///   A textual description of the error.
		/// </summary>
		public string Description {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string retVal = _Description;
				return retVal;
			}
		}

	}

	/// <summary>
	///   The event args class for the Rshell class's Stderr event.
	/// </summary>
	public class RshellStderrEventArgs : EventArgs {
		internal string Charset;
		/// <summary>
		/// Raw bytes as received, before any charset decoding.
		/// </summary>
		internal byte[] _TextB;
		/// <summary>
		///   The text received from the remote host.
		/// </summary>
		public byte[] TextB {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Returns the stored array itself, so changes made by a handler are visible to
				// anyone else reading this instance.
				byte[] retVal = _TextB;
				return retVal;
			}
		}
		/// <summary>
		///   The text received from the remote host.
		/// </summary>
		public string Text {
			// Text is decoded anew from TextB on every read using Charset, so repeated reads cost
			// a decode each time.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string retVal = FileTransfer.TextCodec.DecodeText(TextB, Charset);
				return retVal;
			}
		}
		/// <summary>
		/// False means the chunk ended mid-line and the rest arrives in a later event.
		/// </summary>
		internal bool _EOL;
		/// <summary>
		///   Whether the data ends in an end of line.
		/// </summary>
		public bool EOL {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				bool retVal = _EOL;
				return retVal;
			}
		}

	}

	/// <summary>
	///   The event args class for the Rshell class's Stdout event.
	/// </summary>
	public class RshellStdoutEventArgs : EventArgs {
		internal string Charset;
		/// <summary>
		/// Same layout as the Stderr args; keep the two in step when changing either.
		/// </summary>
		internal byte[] _TextB;
		/// <summary>
		///   The text received from the remote host.
		/// </summary>
		public byte[] TextB {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				byte[] retVal = _TextB;
				return retVal;
			}
		}
		/// <summary>
		///   The text received from the remote host.
		/// </summary>
		public string Text {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Each read decodes TextB with Charset; cache the result if a handler reads Text
				// more than once.
				string retVal = FileTransfer.TextCodec.DecodeText(TextB, Charset);
				return retVal;
			}
		}
		/// <summary>
		/// When false, join this chunk with the next one before treating it as a full line.
		/// </summary>
		internal bool _EOL;
		/// <summary>
		///   Whether the data ends in an end of line.
		/// </summary>
		public bool EOL {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				bool retVal = _EOL;
				return retVal;
			}
		}

	}
}
