/*
 * Defines an exception type for the paging protocol side of the library that adds no state of its
 * own. Every constructor and the serialization override only forward to the shared base exception.
 */
namespace nsoftware.BribeNex
{
    using FileTransfer;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    [Serializable]
    public class BribeNexSnppException : BribeNexException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexSnppException() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexSnppException(string msg) : base(msg) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexSnppException(string msg, Exception e) : base(msg, e) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BribeNexSnppException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// The override adds nothing beyond the base data, but demands serialization formatter
        /// permission before the base writes its fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Internal entry point that wraps a ProtocolException in this public type; the base
        /// constructor decides what is carried over.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BribeNexSnppException(ProtocolException e) : base(e) { }

    }
}
