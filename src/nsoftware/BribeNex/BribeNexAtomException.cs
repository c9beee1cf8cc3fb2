/*
 * Exception type for this component, derived from BribeNexException, with the usual constructors
 * plus an internal one that takes a FileTransfer.ProtocolException.
 */
namespace nsoftware.BribeNex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    [Serializable]
    public class BribeNexAtomException : BribeNexException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexAtomException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexAtomException(string msg) : base(msg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexAtomException(string msg, Exception e) : base(msg, e)
        {
        }

        /// <summary>
        /// Deserialization constructor, which a [Serializable] exception needs in order to be
        /// rebuilt from a SerializationInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BribeNexAtomException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Adds no data of its own; it passes straight to the base while demanding the
        /// SerializationFormatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true), MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BribeNexAtomException(FileTransfer.ProtocolException e) : base(e)
        {
        }
    }
}
