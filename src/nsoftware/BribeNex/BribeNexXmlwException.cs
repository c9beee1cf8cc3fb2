/*
 * Defines the exception the Xmlw component throws to callers. Each Xmlw member that catches an
 * engine ProtocolException rethrows it wrapped in this type. The standard constructors let it be
 * created and serialized like any other exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace nsoftware.BribeNex
{
    /// <summary>Represents the exception that is thrown when a component-specific error occurs.</summary>
    [Serializable()]
    public class BribeNexXmlwException : BribeNexException
    {
        /// <summary>
        /// Used by Xmlw to wrap engine errors; the base constructor takes the ProtocolException, so
        /// its details travel with the new exception.
        /// </summary>
        internal BribeNexXmlwException(FileTransfer.ProtocolException e) : base(e) {}
        public BribeNexXmlwException() : base() {}
        public BribeNexXmlwException(string msg) : base(msg) {}
        public BribeNexXmlwException(string msg, Exception e) : base(msg, e) {}
        protected BribeNexXmlwException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        /// <summary>
        /// Requires serialization-formatter permission from callers. It adds no fields of its own,
        /// so the base data is all that is written.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
