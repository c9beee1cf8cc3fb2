/*
 * Serializable exception for Ipdaemon errors with no state of its own; every constructor,
 * including the internal one wrapping a ProtocolException, forwards to BribeNexException.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using FileTransfer;

namespace nsoftware.BribeNex
{
	[System.Serializable]
	public class BribeNexIpdaemonException : BribeNexException
	{
		public BribeNexIpdaemonException() {}
		public BribeNexIpdaemonException(string msg) : base(msg) {}
		public BribeNexIpdaemonException(string msg, Exception e) : base(msg, e) {}
		/// <summary>
		/// Deserialization constructor that a [Serializable] exception needs in order to be rebuilt
		/// from SerializationInfo.
		/// </summary>
		protected BribeNexIpdaemonException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Adds no fields, so serialization is left entirely to the base class.
			base.GetObjectData(info, context);
		}
		internal BribeNexIpdaemonException(ProtocolException e) : base (e) {}
	}
}
