/*
 * Defines a serializable exception that adds no state of its own; each constructor passes its
 * arguments unchanged to BribeNexException.
 */
namespace nsoftware.BribeNex {
	using System;
	using System.Runtime.CompilerServices;
	using System.Resources;
	using FileTransfer;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	[Serializable]
	public class BribeNexXmlpException : BribeNexException {
		public BribeNexXmlpException() : base() { }

		public BribeNexXmlpException(string msg) : base(msg) { }

		public BribeNexXmlpException(String msg, System.Exception e) : base(msg, e) {}

		/// <summary>
		/// Serialization constructor that the runtime calls when deserializing; a [Serializable]
		/// exception needs it to round-trip.
		/// </summary>
		protected BribeNexXmlpException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Writes exactly what the base class writes and adds only the serialization-formatter
		/// permission demand.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}
		/// <summary>
		/// Internal, so only this assembly can wrap a ProtocolException in this public type.
		/// </summary>
		internal BribeNexXmlpException (FileTransfer.ProtocolException e) : base(e) { }
	}
}
