/*
 * Defines the exception raised for LDAP failures and the argument objects passed to LDAP event
 * handlers: connect, connection status, disconnect, error, extended response, result, search
 * complete, search page, search result and search result reference. Each argument class keeps its
 * data in internal backing fields that code inside the assembly fills in before raising the event.
 * Handlers read that data through public getters. The only writable member is CancelSearch on the
 * search page arguments, which the raising code can read back after the handler returns. Every
 * class also carries an internal Charset field, and in the shown code only the extended response
 * arguments read it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace nsoftware.BribeNex {

	/// <summary>
	/// Together with the protected serialization constructor and the GetObjectData override, this
	/// attribute lets the exception go through the runtime's serialization path.
	/// </summary>
	[Serializable]
	public class BribeNexLdapException : BribeNexException {
		public BribeNexLdapException() : base() { }
		public BribeNexLdapException(string msg) : base(msg) { }
		public BribeNexLdapException(string msg, Exception e) : base(msg, e) { }
		/// <summary>
		/// The runtime calls this when it deserializes the exception. It only forwards to the base,
		/// because this class adds no fields of its own.
		/// </summary>
		protected BribeNexLdapException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		
		/// <summary>
		/// Callers need the serialization formatter permission to invoke this method. The override
		/// stores nothing extra, so the base call records all the state.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}
		/// <summary>
		/// This constructor is internal, so only code in the assembly can wrap a
		/// FileTransfer.ProtocolException this way. It hands the protocol exception to the matching
		/// base constructor.
		/// </summary>
		internal BribeNexLdapException(FileTransfer.ProtocolException e) : base(e) { }
	}

	/// <summary>
	/// Carries a status code and description for the connected event. Neither value can be changed
	/// after the assembly code fills it in.
	/// </summary>
	public class LdapConnectedEventArgs : EventArgs {
		/// <summary>
		/// No member of this class reads this field. It is set the same way as the Charset field on
		/// every other argument class here.
		/// </summary>
		internal string Charset;

		#region Event Arg Properties
				
		internal int _StatusCode;
		public int StatusCode {
			// NoInlining makes the JIT emit a real call for this getter instead of folding the
			// field read into the caller. Every accessor in this file uses the same attribute.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _StatusCode; }
		}
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
		#endregion
	}

	/// <summary>
	/// Pairs a connection event string with a status code and description, all read-only to
	/// handlers.
	/// </summary>
	public class LdapConnectionStatusEventArgs : EventArgs {
		internal string Charset;

		#region Event Arg Properties
				
		internal string _ConnectionEvent;
		public string ConnectionEvent {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ConnectionEvent; }
		}
		internal int _StatusCode;
		public int StatusCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _StatusCode; }
		}
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
		#endregion
	}

	/// <summary>
	/// Carries the same two read-only values as the connected event arguments, for the disconnect
	/// event.
	/// </summary>
	public class LdapDisconnectedEventArgs : EventArgs {
		internal string Charset;

		#region Event Arg Properties
				
		internal int _StatusCode;
		public int StatusCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _StatusCode; }
		}
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
		#endregion
	}

	/// <summary>
	/// Reports an error through an error code rather than a status code, together with a
	/// description.
	/// </summary>
	public class LdapErrorEventArgs : EventArgs {
		internal string Charset;

		#region Event Arg Properties
				
		internal int _ErrorCode;
		public int ErrorCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ErrorCode; }
		}
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
		#endregion
	}

	/// <summary>
	/// Carries the outcome of an extended operation: the message id, DN, result code, description,
	/// a response name, and a response value kept as raw bytes.
	/// </summary>
	public class LdapExtendedResponseEventArgs : EventArgs {
		internal string Charset;

		#region Event Arg Properties
				
		internal int _MessageId;
		public int MessageId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _MessageId; }
		}
		internal string _DN;
		public string DN {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _DN; }
		}
		internal int _ResultCode;
		public int ResultCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ResultCode; }
		}
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
		internal string _ResponseName;
		public string ResponseName {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ResponseName; }
		}
		internal byte[] _ResponseValueB;
		/// <summary>
		/// Returns the stored array itself, not a copy. A handler that changes its contents also
		/// changes what later reads of ResponseValue decode.
		/// </summary>
		public byte[] ResponseValueB {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ResponseValueB; }
		}
		/// <summary>
		/// Nothing is cached here. Each read passes the current bytes and the Charset field to
		/// FileTransfer.TextCodec.DecodeText, so the text is rebuilt on every call.
		/// </summary>
		public string ResponseValue {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FileTransfer.TextCodec.DecodeText(ResponseValueB, Charset); }
		}
		#endregion
	}

	/// <summary>
	/// Holds the message id, DN, result code and description of a completed operation.
	/// </summary>
	public class LdapResultEventArgs : EventArgs {
		internal string Charset;

		#region Event Arg Properties
				
		internal int _MessageId;
		public int MessageId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _MessageId; }
		}
		internal string _DN;
		public string DN {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _DN; }
		}
		internal int _ResultCode;
		public int ResultCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ResultCode; }
		}
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
		#endregion
	}

	/// <summary>
	/// Holds the same four read-only values as the result arguments, for the end of a search.
	/// </summary>
	public class LdapSearchCompleteEventArgs : EventArgs {
		internal string Charset;

		#region Event Arg Properties
				
		internal int _MessageId;
		public int MessageId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _MessageId; }
		}
		internal string _DN;
		public string DN {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _DN; }
		}
		internal int _ResultCode;
		public int ResultCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ResultCode; }
		}
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
		#endregion
	}

	/// <summary>
	/// Reported for each page of a search, with the same read-only values as a search result plus a
	/// flag the handler can set.
	/// </summary>
	public class LdapSearchPageEventArgs : EventArgs {
		internal string Charset;

		#region Event Arg Properties
				
		internal int _MessageId;
		public int MessageId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _MessageId; }
		}
		internal string _DN;
		public string DN {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _DN; }
		}
		internal int _ResultCode;
		public int ResultCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ResultCode; }
		}
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
		internal bool _CancelSearch;
		/// <summary>
		/// This is the only setter in the file. A handler sets it to true so the code raising the
		/// event can read it after the handler returns, and it stays false unless something writes
		/// it.
		/// </summary>
		public bool CancelSearch {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _CancelSearch; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _CancelSearch = value; }
		}
		#endregion
	}

	/// <summary>
	/// Identifies one returned entry by message id and DN.
	/// </summary>
	public class LdapSearchResultEventArgs : EventArgs {
		internal string Charset;

		#region Event Arg Properties
				
		internal int _MessageId;
		public int MessageId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _MessageId; }
		}
		internal string _DN;
		public string DN {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _DN; }
		}
		#endregion
	}

	/// <summary>
	/// Pairs a message id with an LDAP URL string for a search result reference.
	/// </summary>
	public class LdapSearchResultReferenceEventArgs : EventArgs {
		internal string Charset;

		#region Event Arg Properties
				
		internal int _MessageId;
		public int MessageId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _MessageId; }
		}
		internal string _LdapUrl;
		public string LdapUrl {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _LdapUrl; }
		}
		#endregion
	}
}
