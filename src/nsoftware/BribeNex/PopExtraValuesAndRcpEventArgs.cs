/*
 * Holds the licensing, design-time About editing, exception and event-argument types for the Pop
 * and Rcp components. At runtime, PopExtraValues turns a saved license key into a license and
 * copies that key onto the Pop instance. Otherwise it looks up a key and stores it in the license
 * context. The event-argument classes expose read-only properties over internal fields, which the
 * component fills in before raising each event.
 */
using nsoftware.BribeNex;

using System;
using System.ComponentModel;
using System.Data;

namespace nsoftware.BribeNex {
internal sealed class PopExtraValues: LicenseProvider {
  public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
    int licenseStatus = 0;
    FileTransfer.LicenseInfo l = null;
    // Without a context no key can be read or saved, so no license is returned at all.
    if (context == null) return null;
    if (context.UsageMode == LicenseUsageMode.Runtime) {
      string key = context.GetSavedLicenseKey(type, null);
      if (key != null) {
        // The key is joined to a string-table entry and encoded with the system default code page,
        // so the license bytes depend on the machine's encoding.
        l = new FileTransfer.LicenseInfo(System.Text.Encoding.Default.GetBytes(key + StringTable.StringTable.GetString(6876)));
        // The instance must be a Pop, because any other type makes this cast throw
        // InvalidCastException.
        Pop ctl = (Pop) instance;
        ctl.RuntimeLicense = key;
      }
      if (l != null)
        return l;
    }
    if (l == null) {
      string warning = null;
      // Any lookup exception is swallowed and leaves warning null, so nothing gets saved to the
      // context.
      try{
        warning = FileTransfer.LicenseKeyLookup.GetSavedKey(24, type, ref licenseStatus);
      }catch(Exception){}
      if (warning != null)
        context.SetSavedLicenseKey(type, warning);
    }
    // This is reached at design time, or when no saved key existed, and the returned license
    // carries no key data.
    return new FileTransfer.LicenseInfo(null);
  }
}

}



namespace nsoftware.BribeNex {
  /// <summary>This type editor is used to configure the About property in the IDE.</summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class AboutPopTypeEditor: FileTransfer.TypeEditorBase {
    /// <summary>Override the Value Editor for the About properties in the IDE.</summary>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // The work is handed to the base class's ShowAbout with the same 24 that PopExtraValues
      // passes to key lookup, and its result is returned unchanged.
      object ret = base.ShowAbout(24, context,provider,value);
      return ret;
    }
  }

}


namespace nsoftware.BribeNex {
	[Serializable()]
	public class BribeNexRcpException : BribeNexException {
		
		public BribeNexRcpException():base(){}

		public BribeNexRcpException(string msg) : base(msg) {}

		public BribeNexRcpException(string msg, Exception e) : base(msg, e) {}

		/// <summary>
		/// This constructor lets the exception be rebuilt from serialized data, matching
		/// GetObjectData below.
		/// </summary>
		protected BribeNexRcpException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// This constructor builds the exception from the library's internal error record instead
		/// of a message string.
		/// </summary>
		internal BribeNexRcpException(FileTransfer.ErrorInfo e) : base(e) {}
	}
}

namespace nsoftware.BribeNex {
	/// <summary>
	/// Charset is kept internal and only Description and StatusCode are public, so handlers can
	/// read values but never change them.
	/// </summary>
	public class RcpConnectedEventArgs : EventArgs {
		internal String Charset;
		internal string _Description;
		public string Description {
			get{ 
				string retVal = _Description;
				return retVal;
			}
		}
		internal int _StatusCode;
		public int StatusCode {
			get{ 
				int retVal = _StatusCode;
				return retVal;
			}
		}

		public RcpConnectedEventArgs() {

			Charset = null;
			_Description = null;
			_StatusCode = 0;
			}
	}
}

namespace nsoftware.BribeNex {
	public class RcpConnectionStatusEventArgs : EventArgs {
		internal String Charset;
		internal string _ConnectionEvent;
		public string ConnectionEvent {
			get{ 
				string retVal = _ConnectionEvent;
				return retVal;
			}
		}
		internal string _Description;
		public string Description {
			get{ 
				string retVal = _Description;
				return retVal;
			}
		}
		internal int _StatusCode;
		public int StatusCode {
			get{ 
				int retVal = _StatusCode;
				return retVal;
			}
		}

		public RcpConnectionStatusEventArgs() {

			Charset = null;
			_ConnectionEvent = null;
			_Description = null;
			_StatusCode = 0;
			}
	}
}

namespace nsoftware.BribeNex {
	public class RcpDisconnectedEventArgs : EventArgs {
		internal String Charset;
		internal string _Description;
		public string Description {
			get{ 
				string retVal = _Description;
				return retVal;
			}
		}
		internal int _StatusCode;
		public int StatusCode {
			get{ 
				int retVal = _StatusCode;
				return retVal;
			}
		}

		public RcpDisconnectedEventArgs() {

			Charset = null;
			_Description = null;
			_StatusCode = 0;
			}
	}
}

namespace nsoftware.BribeNex {
	/// <summary>
	/// ErrorCode holds the numeric error and Description holds its text, and both stay at their
	/// defaults (0 and null) until the component sets them.
	/// </summary>
	public class RcpErrorEventArgs : EventArgs {
		internal String Charset;
		internal string _Description;
		public string Description {
			get{ 
				string retVal = _Description;
				return retVal;
			}
		}
		internal int _ErrorCode;
		public int ErrorCode {
			get{ 
				int retVal = _ErrorCode;
				return retVal;
			}
		}

		public RcpErrorEventArgs() {

			Charset = null;
			_Description = null;
			_ErrorCode = 0;
			}
	}
}

namespace nsoftware.BribeNex {
	/// <summary>
	/// PercentDone starts at 0, and its value is whatever the component assigns before raising the
	/// event.
	/// </summary>
	public class RcpProgressEventArgs : EventArgs {
		internal String Charset;
		internal int _PercentDone;
		public int PercentDone {
			get{ 
				int retVal = _PercentDone;
				return retVal;
			}
		}

		public RcpProgressEventArgs() {

			Charset = null;
			_PercentDone = 0;
			}
	}
}
