/*
 * Exception type that adds no state of its own: every constructor, including the internal one that
 * wraps a FileTransfer.ProtocolException, hands its arguments straight to BribeNexException.
 */
namespace nsoftware.BribeNex {
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Security;




	[Serializable]	
	public class BribeNexIcmpportException : BribeNexException
	{
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public BribeNexIcmpportException() : base() {}
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public BribeNexIcmpportException(string msg) : base(msg) {}
		[MethodImplAttribute(MethodImplOptions.NoInlining)]public BribeNexIcmpportException(string msg, Exception e) : base(msg, e) {}
		/// <summary>
		/// This deserialization constructor is needed because the class is marked Serializable; it
		/// restores only what the base class wrote.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]protected BribeNexIcmpportException(SerializationInfo info, StreamingContext context) : base (info, context) {}

		/// <summary>
		/// Callers must hold serialization-formatter permission; the override then just delegates,
		/// because the class has no fields of its own to add.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]internal BribeNexIcmpportException(FileTransfer.ProtocolException e) : base(e) {}

	}

}
