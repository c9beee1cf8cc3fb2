using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Design;
using FileTransfer;

namespace nsoftware.BribeNex {
	[Serializable]
	public class BribeNexPingException  : BribeNexException  {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexPingException() {
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexPingException(String msg) : base(msg) {
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexPingException(String msg, Exception e) : base(msg, e) {
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected BribeNexPingException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// No extra fields are added, so the base data is all that is serialized.
			base.GetObjectData(info, context);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal BribeNexPingException(ProtocolException e) : base(e) {
		}
	}

	/// <summary>Information about errors during a ping operation.</summary>
	public class PingErrorEventArgs : EventArgs {
		internal String Charset;
		internal int _ErrorCode;
		/// <summary>The error that was encountered.</summary>
		public int ErrorCode { [MethodImpl(MethodImplOptions.NoInlining)] get { return _ErrorCode; } }
		internal String _Description;
		/// <summary>The description of the error.</summary>
		public String Description { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Description; } }

		/// <summary>Creates a new PingErrorEventArgs.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PingErrorEventArgs() {
			Charset = null;
			_ErrorCode = 0;
			_Description = null;
		}
	}

	/// <summary>Response received from an ping request.</summary>
	public class PingResponseEventArgs : EventArgs {
		internal String Charset;
		internal int _RequestId;
		/// <summary>The identifier of the request.</summary>
		public int RequestId { [MethodImpl(MethodImplOptions.NoInlining)] get { return _RequestId; } }
		internal String _ResponseSource;
		/// <summary>The source or IP address of the incoming response.</summary>
		public String ResponseSource { [MethodImpl(MethodImplOptions.NoInlining)] get { return _ResponseSource; } }
		internal String _ResponseStatus;
		/// <summary>The response status of the requested host.</summary>
		public String ResponseStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _ResponseStatus; } }
		internal int _ResponseTime;
		/// <summary>The time between the request and the response.</summary>
		public int ResponseTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return _ResponseTime; } }

		/// <summary>Creates a new PingResponseEventArgs.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PingResponseEventArgs() {
			Charset = null;
			_RequestId = 0;
			_ResponseSource = null;
			_ResponseStatus = null;
			_ResponseTime = 0;
		}
	}
}
