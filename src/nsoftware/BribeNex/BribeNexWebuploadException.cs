/*
 * Defines the exception raised for Webupload errors. Every constructor forwards its arguments to
 * BribeNexException, so the message, the inner exception and the serialized state are handled
 * there.
 */
using System;

namespace nsoftware.BribeNex {
    using service = FileTransfer;

    /// <summary>
    ///  The exception that is thrown when a Webupload-related error occurs.
    /// 
    /// 
    /// </summary>
    [Serializable]
    public class BribeNexWebuploadException : BribeNexException {
        public BribeNexWebuploadException() : base() {}

        public BribeNexWebuploadException(String msg) : base(msg) {}

        public BribeNexWebuploadException(String msg, Exception e) : base(msg, e) {}

        /// <summary>
        /// Rebuilds a serialized instance; the runtime needs this constructor to deserialize a
        /// Serializable exception.
        /// </summary>
        protected BribeNexWebuploadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

        /// <summary>
        /// Callers without the SerializationFormatter permission cannot read the exception's state
        /// through this method.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Wraps a protocol-level error from the service layer.
        /// </summary>
        internal BribeNexWebuploadException(service.ProtocolException e) : base(e) {}
    }
}
