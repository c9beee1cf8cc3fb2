/*
 * Exception type for the Udpport component that adds no state of its own; every constructor and
 * the serialization override pass straight through to BribeNexException.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using FileTransfer;

namespace nsoftware.BribeNex
{
	[Serializable]
	public class BribeNexUdpportException : BribeNexException
	{
		public BribeNexUdpportException()
			: base()
		{
		}

		public BribeNexUdpportException(string msg)
			: base(msg)
		{
		}

        public BribeNexUdpportException(string msg, Exception e)
            : base(msg, e)
        {
        }

		/// <summary>
		/// Deserialization constructor; only base state is restored because this class holds no
		/// extra fields.
		/// </summary>
		protected BribeNexUdpportException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Wraps a FileTransfer ProtocolException by handing it whole to the base constructor.
		/// </summary>
		internal BribeNexUdpportException(ProtocolException e) : base (e)
		{
		}
	}

}
