using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace nsoftware.BribeNex {
internal sealed class UdpportExtraValues : LicenseProvider {
        /// <summary>
        /// Licence lookup for Udpport. A null context yields null rather than a licence. At runtime
        /// a key saved in the context wins and is returned at once. Otherwise the stored key at
        /// index 13 is copied into the context, and an empty LicenseKey is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override global::System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {int keyIndex = 0;FileTransfer.LicenseKey license = null;string key; Udpport component;if (null == context) {return null;}if (context.UsageMode == LicenseUsageMode.Runtime) {key = context.GetSavedLicenseKey(type, null);if (key != null) {license = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(key + StringTable.StringTable.GetString(6876)));component = (Udpport)instance;component.RuntimeLicense = key;}if (license != null) {return license;}}if (license == null) {key = null;try{key = FileTransfer.LicenseStore.GetSavedKey(13, type, ref keyIndex);}catch(Exception){}if (key != null) {context.SetSavedLicenseKey(type, key);}}return new FileTransfer.LicenseKey(null);}

	public UdpportExtraValues() {
		}


	}
[System.Runtime.InteropServices.ComVisible(false)]
public class AboutUdpportTypeEditor : FileTransfer.TypeEditorBase {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) {
                // Index 13 matches the one GetLicense passes to LicenseStore.GetSavedKey, so the
                // editor and the provider refer to the same entry.
                global::System.Object result = ShowAbout(13, context, provider, value);

                return result;
        }

	public AboutUdpportTypeEditor() {
		}
	}

} //end of root namespace
namespace nsoftware.BribeNex {

[Serializable]
public class BribeNexWebdavException : BribeNexException{

	public BribeNexWebdavException() {
		}

	public BribeNexWebdavException (string msg) : base(msg) {
		}

	public BribeNexWebdavException (string msg, Exception e) : base(msg, e) {
		}

/// <summary>
/// The serialization constructor is needed because the class is [Serializable]. Without it,
/// deserializing the exception fails.
/// </summary>
protected BribeNexWebdavException(SerializationInfo info, StreamingContext context) : base(info, context) {
}

/// <summary>
/// This override adds no fields. It passes straight to the base so the data stored by
/// BribeNexException round-trips unchanged.
/// </summary>
[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
public override void GetObjectData(SerializationInfo info, StreamingContext context) {
        base.GetObjectData(info, context);
}

	/// <summary>
	/// This wraps an internal ProtocolException so callers only see the public BribeNex exception
	/// type.
	/// </summary>
	internal BribeNexWebdavException(FileTransfer.ProtocolException e) : base(e) {
	}
}
/// <summary>
/// Event data types carry read-only public properties over internal fields. Only the component
/// assigns values, and handlers cannot change what they report, except Redirect's Accept.
/// </summary>
public class WebdavConnectedEventArgs: EventArgs {
	/// <summary>
	/// Charset is internal and filled in by the component before the event is raised. It is null
	/// until then.
	/// </summary>
	internal String Charset;

	internal int _StatusCode;
	/// <summary>
	/// The three-digit code returned by the server, such as "200".
	/// </summary>
	public int StatusCode {
		get {
			int value = _StatusCode;
			return value;
		}
	}


	internal String _Description;
	/// <summary>
	/// The description of the status code returned by the server, such as "OK".
	/// </summary>
	public String Description {
		get {
			String value = _Description;
			return value;
		}
	}

	/// <summary>
	/// Every field starts null or zero so an instance reused by the component begins with no values
	/// left over from an earlier event.
	/// </summary>
	public WebdavConnectedEventArgs() {
		Charset = null;
		_StatusCode = 0;
		_Description = null;
	}
}
public class WebdavConnectionStatusEventArgs: EventArgs {
	internal String Charset;

	internal String _ConnectionEvent;
	/// <summary>
	/// Name of the connection event that triggered the ConnectionStatus event
	/// </summary>
	public String ConnectionEvent {
		get {
			String value = _ConnectionEvent;
			return value;
		}
	}


	internal int _StatusCode;
	/// <summary>
	/// A numeric value indicating the type of information being passed.
	/// </summary>
	public int StatusCode {
		get {
			int value = _StatusCode;
			return value;
		}
	}


	internal String _Description;
	/// <summary>
	/// A text value indicating the type of information being passed.
	/// </summary>
	public String Description {
		get {
			String value = _Description;
			return value;
		}
	}

	public WebdavConnectionStatusEventArgs() {
		Charset = null;
		_ConnectionEvent = null;
		_StatusCode = 0;
		_Description = null;
	}
}
public class WebdavDirListEventArgs: EventArgs {
	internal String Charset;

	internal String _ResourceURI;
	/// <summary>
	/// The identifier for the enumerated resource.
	/// </summary>
	public String ResourceURI {
		get {
			String value = _ResourceURI;
			return value;
		}
	}


	internal String _DisplayName;
	/// <summary>
	/// The display name of the enumerated resource.
	/// </summary>
	public String DisplayName {
		get {
			String value = _DisplayName;
			return value;
		}
	}


	internal String _ContentLanguage;
	/// <summary>
	/// The language in which the enumerated resource's content is encoded.
	/// </summary>
	public String ContentLanguage {
		get {
			String value = _ContentLanguage;
			return value;
		}
	}


	/// <summary>
	/// This is kept as the server's text rather than parsed to a number. It may be null or empty
	/// when the listing omits the size.
	/// </summary>
	internal String _ContentLength;
	/// <summary>
	/// The size of the body of the resource in bytes.
	/// </summary>
	public String ContentLength {
		get {
			String value = _ContentLength;
			return value;
		}
	}


	internal String _ContentType;
	/// <summary>
	/// The Internet media type of the enumerated resource.
	/// </summary>
	public String ContentType {
		get {
			String value = _ContentType;
			return value;
		}
	}


	/// <summary>
	/// This is the server's date text as received. It is not converted to DateTime, so callers must
	/// parse it themselves.
	/// </summary>
	internal String _LastModified;
	/// <summary>
	/// The date and time the resource was last modified.
	/// </summary>
	public String LastModified {
		get {
			String value = _LastModified;
			return value;
		}
	}

	public WebdavDirListEventArgs() {
		Charset = null;
		_ResourceURI = null;
		_DisplayName = null;
		_ContentLanguage = null;
		_ContentLength = null;
		_ContentType = null;
		_LastModified = null;
	}
}
public class WebdavDisconnectedEventArgs: EventArgs {
	internal String Charset;

	internal int _StatusCode;
	/// <summary>
	/// The three-digit code returned by the server, if the disconnection was server-initiated. For client-initiated disconnections, this parameter has a value of 0.
	/// </summary>
	public int StatusCode {
		get {
			int value = _StatusCode;
			return value;
		}
	}


	internal String _Description;
	/// <summary>
	/// The description of the status code returned by the server, if the disconnection was server-initiated.
	/// </summary>
	public String Description {
		get {
			String value = _Description;
			return value;
		}
	}

	public WebdavDisconnectedEventArgs() {
		Charset = null;
		_StatusCode = 0;
		_Description = null;
	}
}
public class WebdavEndTransferEventArgs: EventArgs {
	internal String Charset;

	internal int _Direction;
	/// <summary>
	/// Indicates the direction of the transfer:
	/// 
	/// <list type="table">
	/// <item><term>0</term><description>Download</description></item>
	/// <item><term>1</term><description>Upload</description></item>
	/// </list>
	/// </summary>
	public int Direction {
		get {
			int value = _Direction;
			return value;
		}
	}

	public WebdavEndTransferEventArgs() {
		Charset = null;
		_Direction = 0;
	}
}
public class WebdavErrorEventArgs: EventArgs {
	internal String Charset;

	internal int _ErrorCode;
	/// <summary>
	/// The error code.
	/// </summary>
	public int ErrorCode {
		get {
			int value = _ErrorCode;
			return value;
		}
	}


	internal String _Description;
	/// <summary>
	/// A description of the error encountered by the control.
	/// </summary>
	public String Description {
		get {
			String value = _Description;
			return value;
		}
	}

	public WebdavErrorEventArgs() {
		Charset = null;
		_ErrorCode = 0;
		_Description = null;
	}
}
public class WebdavHeaderEventArgs: EventArgs {
	internal String Charset;

	internal String _Field;
	/// <summary>
	/// The name of the header field.
	/// </summary>
	public String Field {
		get {
			String value = _Field;
			return value;
		}
	}


	internal String _Value;
	/// <summary>
	/// The value of the header field.
	/// </summary>
	public String Value {
		get {
			String value = _Value;
			return value;
		}
	}

	public WebdavHeaderEventArgs() {
		Charset = null;
		_Field = null;
		_Value = null;
	}
}
public class WebdavRedirectEventArgs: EventArgs {
	internal String Charset;

	internal String _Location;
	/// <summary>
	/// The location specified in the Location header field.
	/// </summary>
	public String Location {
		get {
			String value = _Location;
			return value;
		}
	}


	/// <summary>
	/// This is the only member a handler can write. Its value after the handlers return is what the
	/// component reads to follow or abort the redirect.
	/// </summary>
	internal bool _Accept;
	/// <summary>
	/// Controls whether the control continues processing the request or aborts it.
	/// </summary>
	public bool Accept {
		get {
			bool value = _Accept;
			return value;
		}
		set {
			_Accept = value;
		}
	}

	public WebdavRedirectEventArgs() {
		Charset = null;
		_Location = null;
		// A redirect is declined unless a handler sets Accept to true.
		_Accept = false;
	}
}
public class WebdavResourcePropertiesEventArgs: EventArgs {
	internal String Charset;

	internal String _ResourceURI;
	/// <summary>
	/// The identifier for the enumerated resource.
	/// </summary>
	public String ResourceURI {
		get {
			String value = _ResourceURI;
			return value;
		}
	}


	/// <summary>
	/// All properties for the resource are delivered as one string. Callers split it themselves.
	/// </summary>
	internal String _ResourceProperties;
	/// <summary>
	/// The list of available properties for the resource.
	/// </summary>
	public String ResourceProperties {
		get {
			String value = _ResourceProperties;
			return value;
		}
	}

	public WebdavResourcePropertiesEventArgs() {
		Charset = null;
		_ResourceURI = null;
		_ResourceProperties = null;
	}
}
public class WebdavSetCookieEventArgs: EventArgs {
	internal String Charset;

	internal String _Name;
	/// <summary>
	/// The name of the cookie.
	/// </summary>
	public String Name {
		get {
			String value = _Name;
			return value;
		}
	}


	internal String _Value;
	/// <summary>
	/// The value of the cookie.
	/// </summary>
	public String Value {
		get {
			String value = _Value;
			return value;
		}
	}


	/// <summary>
	/// An empty value here means a session cookie, not a missing field.
	/// </summary>
	internal String _Expires;
	/// <summary>
	/// The expiration date of the cookie. This value is left empty if the cookie is a session cookie.
	/// </summary>
	public String Expires {
		get {
			String value = _Expires;
			return value;
		}
	}


	internal String _Domain;
	/// <summary>
	/// The domain for which the cookie is valid. If no domain is sent, the domain defaults to the site that set the cookie.
	/// </summary>
	public String Domain {
		get {
			String value = _Domain;
			return value;
		}
	}


	internal String _Path;
	/// <summary>
	/// URL path information on the domain for which the cookie is valid. If no path is sent, the default path is "/".
	/// </summary>
	public String Path {
		get {
			String value = _Path;
			return value;
		}
	}


	internal bool _Secure;
	/// <summary>
	/// Indicates whether a connection using the provided cookie is using a secure protocol (such as HTTPS).
	/// </summary>
	public bool Secure {
		get {
			bool value = _Secure;
			return value;
		}
	}

	public WebdavSetCookieEventArgs() {
		Charset = null;
		_Name = null;
		_Value = null;
		_Expires = null;
		_Domain = null;
		_Path = null;
		_Secure = false;
	}
}
public class WebdavStartTransferEventArgs: EventArgs {
	internal String Charset;

	internal int _Direction;
	/// <summary>
	/// Indicates the direction of the transfer:
	/// 
	/// <list type="table">
	/// <item><term>0</term><description>Download</description></item>
	/// <item><term>1</term><description>Upload</description></item>
	/// </list>
	/// </summary>
	public int Direction {
		get {
			int value = _Direction;
			return value;
		}
	}

	public WebdavStartTransferEventArgs() {
		Charset = null;
		_Direction = 0;
	}
}
public class WebdavStatusEventArgs: EventArgs {
	internal String Charset;

	internal String _HTTPVersion;
	/// <summary>
	/// HTTP's version (typically 1.1).
	/// </summary>
	public String HTTPVersion {
		get {
			String value = _HTTPVersion;
			return value;
		}
	}


	internal int _StatusCode;
	/// <summary>
	/// The three-digit code returned by the server, such as "404" (there was an error in the request) or "200" (the resource was found).
	/// </summary>
	public int StatusCode {
		get {
			int value = _StatusCode;
			return value;
		}
	}


	internal String _Description;
	/// <summary>
	/// The description of the status code returned by the server, such as "Not Found" or "OK".
	/// </summary>
	public String Description {
		get {
			String value = _Description;
			return value;
		}
	}

	public WebdavStatusEventArgs() {
		Charset = null;
		_HTTPVersion = null;
		_StatusCode = 0;
		_Description = null;
	}
}
public class WebdavTransferEventArgs: EventArgs {
	internal String Charset;

	internal int _Direction;
	/// <summary>
	/// Indicates the direction of the transfer:
	/// 
	/// <list type="table">
	/// <item><term>0</term><description>Download</description></item>
	/// <item><term>1</term><description>Upload</description></item>
	/// </list>
	/// </summary>
	public int Direction {
		get {
			int value = _Direction;
			return value;
		}
	}


	/// <summary>
	/// This is a long so that transfers past 2 GB do not overflow. PercentDone stays an int in the
	/// range 0 to 100.
	/// </summary>
	internal long _BytesTransferred;
	/// <summary>
	/// The number of bytes transferred so far.
	/// </summary>
	public long BytesTransferred {
		get {
			long value = _BytesTransferred;
			return value;
		}
	}


	internal int _PercentDone;
	/// <summary>
	/// The percentage complete of the transfer.
	/// </summary>
	public int PercentDone {
		get {
			int value = _PercentDone;
			return value;
		}
	}


	/// <summary>
	/// Raw transfer bytes, kept undecoded so binary content is not altered. Text decodes them on
	/// each read.
	/// </summary>
	internal byte[] _TextB;
	public byte[] TextB {
		get {
			byte[] value = _TextB;
			return value;
		}
	}

	public String Text {
		get {
			// Decoding uses the Charset set by the component. Each access decodes again, so
			// callers reading Text more than once should cache the result.
			String value = FileTransfer.TextCodec.DecodeText(TextB, Charset);
			return value;
		}
	}

	public WebdavTransferEventArgs() {
		Charset = null;
		_Direction = 0;
		_BytesTransferred = 0;
		_PercentDone = 0;
		_TextB = null;
	}
}
} //end of namespace
