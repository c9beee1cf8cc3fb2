/*
 * An exception type with no state of its own: every constructor and the serialization override
 * pass straight through to BribeNexException.
 */
using FileTransfer;

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace nsoftware.BribeNex {

    [Serializable]
    public class BribeNexMimeException: BribeNexException {
        public BribeNexMimeException() : base(){}
        public BribeNexMimeException(String msg) : base(msg){}
        public BribeNexMimeException(String msg, Exception e) : base(msg, e){}
        protected BribeNexMimeException(SerializationInfo info, StreamingContext context) : base(info, context){}

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }

        /// <summary>
        /// Lets code inside the assembly wrap a ProtocolException by giving it to the matching base
        /// constructor.
        /// </summary>
        internal BribeNexMimeException(ProtocolException e) : base(e){ }
    }
}
