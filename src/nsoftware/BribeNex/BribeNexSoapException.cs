/*
 * Exception type for SOAP errors that adds no state of its own; every constructor, including the
 * internal one taking a ProtocolException, forwards straight to BribeNexException.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using FileTransfer;

namespace nsoftware.BribeNex
{
    [Serializable()]
	public class BribeNexSoapException : BribeNexException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexSoapException() : base() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexSoapException(string msg) : base(msg) {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexSoapException(string msg, Exception e) : base(msg, e) {}

		/// <summary>
		/// Called when an instance is deserialized; it restores only what the base class stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected BribeNexSoapException(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Adds nothing to the serialized data, so the base class alone decides what round-trips;
		/// callers need serialization-formatter permission.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Lets library code wrap a ProtocolException in this public type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal BribeNexSoapException(ProtocolException err) : base(err) {}
	}
}
