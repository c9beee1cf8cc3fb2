using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
/// <summary>
/// This exception is thrown when an exception occurs in IP*Works Nntp.<br/>
/// The exception's properties contain specific information about the condition of the error.
/// </summary>
[Serializable]
public class BribeNexNntpException : BribeNexException {
	/// <summary>
	/// Initializes a new instance of the BribeNexNntpException class.
	/// </summary>
	public BribeNexNntpException() {
	}

	/// <summary>
	/// Initializes a new instance of the BribeNexNntpException class with the specified message..
	/// </summary>
	/// <param name="msg">The error message describing the exception.</param>
	public BribeNexNntpException(string msg) : base(msg) {
	}

	/// <summary>
	/// Initializes a new instance of the BribeNexNntpException class with the specified message and inner exception.
	/// </summary>
	/// <param name="msg">The error message describing the exception.</param>
	/// <param name="e">The inner exception object.</param>
	public BribeNexNntpException(string msg, Exception e) : base(msg,e) {
	}

	///	<summary>Constructor for deserialization.</summary>
	protected BribeNexNntpException(SerializationInfo info, StreamingContext context) : base(info, context) {
	}

	///	<summary>Called by the .NET framework; should not be used directly.</summary>
	[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
	public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      // The base call must stay because it writes the inherited exception state; this class adds
      // no fields, so nothing more is stored.
      base.GetObjectData(info, context);
	}

	/// <summary>
	/// Lets code in this assembly build the exception straight from error information instead of a
	/// message string.
	/// </summary>
	internal BribeNexNntpException(FileTransfer.ErrorInfo e) : base(e) { }

}

}
