/*
 * Defines a Netdial-specific exception with no members of its own: every constructor forwards to
 * BribeNexException, so callers can catch it separately.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace nsoftware.BribeNex
{
    using FileTransfer;

    #pragma warning disable 1591

    [Serializable]
    public class BribeNexNetdialException : BribeNexException 
    {
                
		public BribeNexNetdialException(): base() {}

		public BribeNexNetdialException(string msg): base(msg) {}

		public BribeNexNetdialException(string msg, Exception e): base(msg, e) {}

		/// <summary>
		/// Deserialization constructor, used by the runtime formatter to rebuild the exception.
		/// </summary>
		protected BribeNexNetdialException (SerializationInfo info, StreamingContext context) : base(info, context) {}
		
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            base.GetObjectData (info, context);
        }
        
        /// <summary>
        /// Wraps a ProtocolException from FileTransfer; the base constructor decides how its
        /// details become the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BribeNexNetdialException (ProtocolException e): base(e) {}     
	}
}
