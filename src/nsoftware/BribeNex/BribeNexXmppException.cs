/*
 * Exception subclass that adds no state of its own: every constructor only forwards to
 * BribeNexException, so the message, inner exception and serialized data are all handled by the
 * base class.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace nsoftware.BribeNex {
	[Serializable()]
	public class BribeNexXmppException : BribeNexException {

		public BribeNexXmppException() : base() { }

		public BribeNexXmppException(string msg) : base(msg) { }

		public BribeNexXmppException(string msg, Exception e) : base(msg, e) { }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected BribeNexXmppException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>
		/// GetObjectData only calls the base, so there are no extra fields to serialize; the Demand
		/// attribute keeps the formatter-permission check on this override.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// The base constructor decides how the ErrorInfo record becomes the exception's contents.
		/// </summary>
		internal BribeNexXmppException(FileTransfer.ErrorInfo e) : base(e) { }
	}
}
