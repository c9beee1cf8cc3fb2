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
	// Support Classes 
	internal sealed class MimeExtraValues : LicenseProvider {
	    /// <summary>
	    /// Supplies the licence for a Mime component. A null context yields no licence; otherwise a
	    /// licence object is always returned.
	    /// </summary>
	    public override License GetLicense(LicenseContext context, Type type, 
	      Object instance, bool allowExceptions) 
	    {
			int licenseState = 0;
			License lic = null;
			if (context == null) return null;
			
			// At run time, a key saved in the license context takes priority over the key store.
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string key = context.GetSavedLicenseKey(type, null);
				if (key != null) {
					// The saved key is combined with a fixed table string before its bytes are
					// taken with the system default encoding.
					lic = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(key + StringTable.StringTable.GetString(6876)));
					// The cast expects the licensed instance to be a Mime and throws
					// InvalidCastException for any other type. The raw key is then kept on the
					// component.
					Mime o = (Mime) instance;
					o.RuntimeLicense = key;
				}
				// If no saved key exists at run time, the code falls through to the key store
				// lookup below.
				if (lic != null) return lic;
			}
			
			if (lic == null)
			{
				string key = null;
				try {
					// Any failure in the store lookup is swallowed and leaves the key null. The
					// value 28 is the same identifier passed to the about box.
					key = FileTransfer.LicenseStore.GetSavedKey(28, type, ref licenseState);
				} catch (Exception) {}
				if (key != null) {
					// Saving the found key in the context lets a later runtime call read it back
					// through GetSavedLicenseKey.
					context.SetSavedLicenseKey(type, key);
				}
				// On this path the licence is built without key bytes, whether or not a key was
				// found.
				lic = new FileTransfer.LicenseKey(null);
			}
	        return lic;
	    }
	}
	
	[ComVisibleAttribute(false)]
	public class AboutMimeTypeEditor : FileTransfer.TypeEditorBase 
	{
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
		{
			// The about box is shown for product identifier 28, matching the licence store lookup.
			Object result = ShowAboutBox(28, context, provider, value);
			return result;      
		}
	}
	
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
