/*
 * Exception for Rest errors that adds no state of its own; every constructor, including the one
 * taking a FileTransfer.ErrorInfo, forwards to BribeNexException.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace nsoftware.BribeNex {
    [Serializable]
    public class BribeNexRestException : BribeNexException {
        public BribeNexRestException() : base() { }

        public BribeNexRestException(string msg) : base(msg) { }

        public BribeNexRestException(string msg, Exception e) : base(msg, e) { }

        /// <summary>
        /// Deserialization constructor, which lets a serialized instance be rebuilt as this type
        /// since the class is marked Serializable.
        /// </summary>
        protected BribeNexRestException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Internal, so only code in this assembly can build the exception from an ErrorInfo.
        /// </summary>
        internal BribeNexRestException(FileTransfer.ErrorInfo e) : base(e) { }

    }

}
