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
	/// <summary>
	/// Supplies licenses for Odata, either from a saved runtime key or by looking one up and saving
	/// it.
	/// </summary>
	internal sealed class OdataExtraValues : LicenseProvider {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			int keyStatus = 0;
			LicenseKey license = null;
			String key;
			Odata component;
			// Without a context there is nowhere to read or save a key, so no license is returned.
			if(null==context) {
				return null;
			}
			if(context.UsageMode==LicenseUsageMode.Runtime) {
				key = context.GetSavedLicenseKey(type, null);
				if(key!=null) {
					// The saved key is combined with a string-table value before it becomes
					// license bytes; the component's RuntimeLicense receives the bare key, not the
					// combined value.
					license=new LicenseKey(System.Text.Encoding.Default.GetBytes(key+StringTable.StringTable.GetString(6876)));
					// This cast assumes the instance being licensed is an Odata; any other
					// instance type throws InvalidCastException here.
					component = (Odata)instance;
					component.RuntimeLicense = key;
				}
				if(license!=null) {
					return license;
				}
			}
			// This is reached at design time, or at runtime when no key was saved.
			if(license == null) {
				key = null;
				try {
					// Any exception from the store lookup is swallowed, so a failed lookup behaves
					// like a missing key.
					key = LicenseStore.GetSavedKey(81, type, ref keyStatus);
				} catch (Exception){
				}
				if(key!=null) {
					// Storing the key in the context lets a later runtime call read it back
					// through GetSavedLicenseKey.
					context.SetSavedLicenseKey(type, key);
				}
			}
			// Every path that gets this far returns a license with null bytes, whether or not a
			// key was found or stored.
			return new LicenseKey(null);
		}
	}
	[ComVisible(false)]
	public class AboutOdataTypeEditor : TypeEditorBase {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// The same 81 identifier is passed to the license store lookup above.
			object result = ShowAboutDialog(81, context, provider, value);
			return result;
		}
	}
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
