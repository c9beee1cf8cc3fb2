using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Messaging;
using Newtonsoft.Json;
using System.Xml.Serialization;
using RestSharp;
using System.Runtime.InteropServices;
using System.Management;
using System.Text;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms;
using nsoftware.BribeNex;
using FileTransfer;
using System.ServiceModel;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Linq;

namespace nsoftware.BribeNex
{
	
    /**************************************************************************
    BribeNexMxException
    **************************************************************************/
    [System.Serializable]
	public class BribeNexMxException : BribeNexException {
		public BribeNexMxException() : base() {}
		public BribeNexMxException(string msg) : base(msg) {}
		public BribeNexMxException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexMxException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		/// <summary>
		/// Adds no state of its own; the override exists to carry the serialization permission
		/// demand.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
		/// <summary>
		/// Wraps a native protocol failure so callers see the Mx-specific exception type.
		/// </summary>
		internal BribeNexMxException(FileTransfer.ProtocolException e) : base(e) {}
	}
	
	/// <summary>
	/// Arguments reported in the Error event.
	/// </summary>
	public class MxErrorEventArgs : System.EventArgs {
		internal string Charset;

		/// <summary>
		/// Response Code from the MX server that caused the error.
		/// </summary>
		internal int _ErrorCode; public int ErrorCode { get { return _ErrorCode; } }

		/// <summary>
		/// Text description of the error.
		/// </summary>
		internal string _Description; public string Description { get { return _Description; } }
	}

	/// <summary>
	/// Arguments reported in the Response event.
	/// </summary>
	public class MxResponseEventArgs : System.EventArgs {
		internal string Charset;

		/// <summary>
		/// The Request's <i>RequestId</i> property provided in the associated GetMailServer method call. 
		/// </summary>
		internal int _RequestId; public int RequestId { get { return _RequestId; } }

		/// <summary>
		/// The domain name whose MX records are being queried.
		/// </summary>
		internal string _Domain; public string Domain { get { return _Domain; } }

		/// <summary>
		/// The hostname of an MX server.
		/// </summary>
		internal string _MailServer; public string MailServer { get { return _MailServer; } }

		/// <summary>
		/// The precedence of this MX server.
		/// </summary>
		internal int _Precedence; public int Precedence { get { return _Precedence; } }

		/// <summary>
		/// The duration (in seconds) for which these MX records are valid.
		/// </summary>
		internal int _TimeToLive; public int TimeToLive { get { return _TimeToLive; } }

		internal int _StatusCode; public int StatusCode { get { return _StatusCode; } }

		internal string _Description; public string Description { get { return _Description; } }

		/// <summary>
		/// If True, the response is from an Authoritative Domain Server.
		/// </summary>
		internal bool _Authoritative; public bool Authoritative { get { return _Authoritative; } }
	}
}
