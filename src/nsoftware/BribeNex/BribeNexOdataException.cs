/*
 * Defines the exception type for OData errors, derived from BribeNexException. It has public
 * constructors for an empty, message-only and wrapped error, a protected constructor for
 * deserialization, and an internal constructor that assembly code builds from a
 * FileTransfer.ErrorInfo record.
 */
#region Using directives

using System;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Runtime.Serialization;

#endregion

namespace nsoftware.BribeNex {
	/// <summary>
	/// Error type for the OData client. It adds no fields, so every constructor defers to
	/// BribeNexException and serialization carries only the base state.
	/// </summary>
	[Serializable()] public class BribeNexOdataException : BribeNexException { 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public BribeNexOdataException() : base() { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public BribeNexOdataException(string msg) : base(msg) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public BribeNexOdataException(string msg, Exception e) : base(msg, e) { }
		/// <summary>
		/// The formatter calls this constructor to rebuild the exception after deserialization.
		/// Without it, a serialized instance could not be read back as this type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected BribeNexOdataException(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// The Demand requires callers up the stack to hold serialization-formatter permission. On
		/// a runtime that enforces code access security, a caller without it gets a
		/// SecurityException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)] public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The base call writes the inherited exception state. Dropping it would leave the
			// serialized data without that state.
			base.GetObjectData(info, context);
		}
		/// <summary>
		/// Only code in this assembly can raise the exception from an error record.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal BribeNexOdataException(FileTransfer.ErrorInfo e) : base(e) { }
    }
}
