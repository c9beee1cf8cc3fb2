/*
 * Defines the FTP error type as a thin subclass of BribeNexException that holds no fields of its
 * own, so every constructor forwards its arguments unchanged to the base. Library code builds it
 * from a FileTransfer.ErrorInfo through the internal constructor, while callers use the usual
 * message and inner-exception forms.
 */
namespace nsoftware.BribeNex {
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

/// <summary>BribeNex Ftp Exception</summary>
[Serializable]
public class BribeNexFtpException: BribeNexException
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public BribeNexFtpException() : base() { }
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public BribeNexFtpException(String msg) : base(msg) { }
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public BribeNexFtpException(String msg, Exception e) : base(msg, e) { }
	
	/// <summary>
	/// Deserialization calls this constructor, as the Serializable attribute requires.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected BribeNexFtpException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	
	/// <summary>
	/// Demands serialization-formatter permission, then lets the base write its data; this type has
	/// nothing extra to add.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]public override void GetObjectData(SerializationInfo info, StreamingContext context) {
		base.GetObjectData(info, context);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal BribeNexFtpException(FileTransfer.ErrorInfo e): base(e) { }
	
} /*BribeNexFtpException*/
}
