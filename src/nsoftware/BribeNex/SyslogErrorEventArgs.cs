namespace nsoftware.BribeNex {
using System;

/// <summary>
/// Information related to a protocol error or validation warning.
/// </summary>
public class SyslogErrorEventArgs : EventArgs {


	/// <summary>
	/// Holds the character set used for this event's text.
	/// </summary>
	internal string Charset;

	#region Other Properties

	/// <summary>
	/// The event sets this field; handlers can only read it.
	/// </summary>
	internal int _ErrorCode;
	/// <summary>
	/// The error code.
	/// </summary>
	public int ErrorCode {
		get{
			return _ErrorCode;}
		
	}

	internal string _Description;
	/// <summary>
	/// The error description.
	/// </summary>
	public string Description {
		get{
			return _Description;}
		
	}

	#endregion
}
}
