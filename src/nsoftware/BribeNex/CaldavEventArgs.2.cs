using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.IO;
using System.Security.Permissions;
using System.Text;
using nsoftware.BribeNex;
using FileTransfer;


namespace nsoftware.BribeNex {
	/// <summary>A class representing CaldavConnected event data.</summary>
public class CaldavConnectedEventArgs : EventArgs {
	/// <summary>
	/// Charset is set to null in every constructor of these event data classes. Only
	/// CaldavTransferEventArgs reads it, in Text.
	/// </summary>
	internal string Charset;
	internal int _StatusCode;

	internal string _Description;

	public int StatusCode {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			int result =
			_StatusCode;
			return result;
		}
	}

	public string Description {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Description;
			return result;
		}
	}

	/// <summary>
	/// All fields start out null or zero; the creator sets them through the internal fields because
	/// the public properties are read-only.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavConnectedEventArgs() {
		Charset = null;
		_StatusCode = 0;
		_Description = null;
	}
}

	/// <summary>A class representing CaldavConnectionStatus event data.</summary>
public class CaldavConnectionStatusEventArgs : EventArgs {
	internal string Charset;
	internal string _ConnectionEvent;

	internal int _StatusCode;

	internal string _Description;

	public string ConnectionEvent {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_ConnectionEvent;
			return result;
		}
	}

	public int StatusCode {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			int result =
			_StatusCode;
			return result;
		}
	}

	public string Description {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Description;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavConnectionStatusEventArgs() {
		Charset = null;
		_ConnectionEvent = null;
		_StatusCode = 0;
		_Description = null;
	}
}

	/// <summary>A class representing CaldavDisconnected event data.</summary>
public class CaldavDisconnectedEventArgs : EventArgs {
	internal string Charset;
	internal int _StatusCode;

	internal string _Description;

	public int StatusCode {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			int result =
			_StatusCode;
			return result;
		}
	}

	public string Description {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Description;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavDisconnectedEventArgs() {
		Charset = null;
		_StatusCode = 0;
		_Description = null;
	}
}

	/// <summary>A class representing CaldavEndTransfer event data.</summary>
public class CaldavEndTransferEventArgs : EventArgs {
	internal string Charset;
	/// <summary>
	/// Direction is carried as an int. The meaning of each value is not defined here.
	/// </summary>
	internal int _Direction;

	public int Direction {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			int result =
			_Direction;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavEndTransferEventArgs() {
		Charset = null;
		_Direction = 0;
	}
}

	/// <summary>A class representing CaldavError event data.</summary>
public class CaldavErrorEventArgs : EventArgs {
	internal string Charset;
	internal int _ErrorCode;

	internal string _Description;

	public int ErrorCode {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			int result =
			_ErrorCode;
			return result;
		}
	}

	public string Description {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Description;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavErrorEventArgs() {
		Charset = null;
		_ErrorCode = 0;
		_Description = null;
	}
}

	/// <summary>A class representing CaldavEventDetails event data.</summary>
public class CaldavEventDetailsEventArgs : EventArgs {
	internal string Charset;
	internal string _ResourceURI;

	internal string _ResponseStatus;

	internal string _ETag;

	internal string _CalendarData;

	public string ResourceURI {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_ResourceURI;
			return result;
		}
	}

	public string ResponseStatus {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_ResponseStatus;
			return result;
		}
	}

	public string ETag {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_ETag;
			return result;
		}
	}

	public string CalendarData {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_CalendarData;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavEventDetailsEventArgs() {
		Charset = null;
		_ResourceURI = null;
		_ResponseStatus = null;
		_ETag = null;
		_CalendarData = null;
	}
}

	/// <summary>A class representing CaldavFreeBusy event data.</summary>
public class CaldavFreeBusyEventArgs : EventArgs {
	internal string Charset;
	internal string _BusyType;

	internal string _BusyRange;

	public string BusyType {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_BusyType;
			return result;
		}
	}

	public string BusyRange {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_BusyRange;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavFreeBusyEventArgs() {
		Charset = null;
		_BusyType = null;
		_BusyRange = null;
	}
}

	/// <summary>A class representing CaldavHeader event data.</summary>
public class CaldavHeaderEventArgs : EventArgs {
	internal string Charset;
	internal string _Field;

	internal string _Value;

	public string Field {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Field;
			return result;
		}
	}

	public string Value {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Value;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavHeaderEventArgs() {
		Charset = null;
		_Field = null;
		_Value = null;
	}
}

	/// <summary>A class representing CaldavRedirect event data.</summary>
public class CaldavRedirectEventArgs : EventArgs {
	internal string Charset;
	internal string _Location;

	/// <summary>
	/// Accept is the only writable value in these event classes, so a handler can change it; it
	/// starts false, so a redirect is refused unless the handler sets it to true.
	/// </summary>
	internal bool _Accept;

	public string Location {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Location;
			return result;
		}
	}

	public bool Accept {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			bool result =
			_Accept;
			return result;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { _Accept = value; }
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavRedirectEventArgs() {
		Charset = null;
		_Location = null;
		_Accept = false;
	}
}

	/// <summary>A class representing CaldavSetCookie event data.</summary>
public class CaldavSetCookieEventArgs : EventArgs {
	internal string Charset;
	internal string _Name;

	internal string _Value;

	internal string _Expires;

	internal string _Domain;

	internal string _Path;

	/// <summary>
	/// Secure starts false, and Expires, Domain and Path start null, until the creator fills them.
	/// </summary>
	internal bool _Secure;

	public string Name {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Name;
			return result;
		}
	}

	public string Value {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Value;
			return result;
		}
	}

	public string Expires {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Expires;
			return result;
		}
	}

	public string Domain {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Domain;
			return result;
		}
	}

	public string Path {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Path;
			return result;
		}
	}

	public bool Secure {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			bool result =
			_Secure;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavSetCookieEventArgs() {
		Charset = null;
		_Name = null;
		_Value = null;
		_Expires = null;
		_Domain = null;
		_Path = null;
		_Secure = false;
	}
}

	/// <summary>A class representing CaldavStartTransfer event data.</summary>
public class CaldavStartTransferEventArgs : EventArgs {
	internal string Charset;
	internal int _Direction;

	public int Direction {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			int result =
			_Direction;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavStartTransferEventArgs() {
		Charset = null;
		_Direction = 0;
	}
}

	/// <summary>A class representing CaldavStatus event data.</summary>
public class CaldavStatusEventArgs : EventArgs {
	internal string Charset;
	internal string _HTTPVersion;

	internal int _StatusCode;

	internal string _Description;

	public string HTTPVersion {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_HTTPVersion;
			return result;
		}
	}

	public int StatusCode {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			int result =
			_StatusCode;
			return result;
		}
	}

	public string Description {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			_Description;
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavStatusEventArgs() {
		Charset = null;
		_HTTPVersion = null;
		_StatusCode = 0;
		_Description = null;
	}
}

	/// <summary>A class representing CaldavTransfer event data.</summary>
public class CaldavTransferEventArgs : EventArgs {
	internal string Charset;
	internal int _Direction;

	/// <summary>
	/// BytesTransferred is a long so that large transfers do not overflow an int.
	/// </summary>
	internal long _BytesTransferred;

	internal int _PercentDone;

	/// <summary>
	/// The payload is kept as raw bytes; the text form is decoded only when Text is read.
	/// </summary>
	internal byte[] _TextB;

	public int Direction {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			int result =
			_Direction;
			return result;
		}
	}

	public long BytesTransferred {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			long result =
			_BytesTransferred;
			return result;
		}
	}

	public int PercentDone {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			int result =
			_PercentDone;
			return result;
		}
	}

	/// <summary>
	/// Returns the internal array itself, so a handler that changes its contents changes what Text
	/// later decodes.
	/// </summary>
	public byte[] TextB {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			byte[] result =
			_TextB;
			return result;
		}
	}

	/// <summary>
	/// Decodes on every read using Charset, which the constructor sets to null. The result on null
	/// bytes or a null charset depends on TextCodec.DecodeText.
	/// </summary>
	public string Text {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			string result =
			TextCodec.DecodeText(TextB, Charset);
			return result;
		}
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public CaldavTransferEventArgs() {
		Charset = null;
		_Direction = 0;
		_BytesTransferred = 0L;
		_PercentDone = 0;
		_TextB = null;
	}
}
}
