/*
 * Exception type for TFTP errors: the public constructors pass straight to BribeNexException, and
 * an internal constructor wraps a ProtocolException.
 */
using System;
using System.Runtime.Serialization;
using FileTransfer;

namespace nsoftware.BribeNex {
    [Serializable]
    public class BribeNexTftpException: BribeNexException {
        public BribeNexTftpException() : base() {}
        public BribeNexTftpException(string msg) : base(msg) {}
        public BribeNexTftpException(string msg, Exception e) : base(msg, e) {}

        /// <summary>
        /// Deserialization constructor, used when a serialized instance is rebuilt.
        /// </summary>
        protected BribeNexTftpException(SerializationInfo info, StreamingContext context) : base (info, context){}

        /// <summary>
        /// Adds no fields of its own, so serialized data is only what the base class writes.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
        }

        internal BribeNexTftpException(ProtocolException e) : base(e){}
    }
}
