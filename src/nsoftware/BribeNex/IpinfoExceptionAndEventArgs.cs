/*
 * Defines the exception and the two event-argument types for an ipinfo component's errors and
 * finished requests. The exception adds no state of its own: each constructor and the
 * serialization override pass straight to BribeNexException. Each event-args class keeps its
 * values in internal fields, so only code inside this assembly can set them. Its public read-only
 * properties just return those fields, letting outside callers read the values but not change
 * them.
 */
namespace nsoftware.BribeNex
{
    using FileTransfer;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;


    /// <summary>
    /// [Serializable] together with the protected SerializationInfo constructor lets instances be
    /// serialized and rebuilt, with all the work done by the base class.
    /// </summary>
    [Serializable]
    public class BribeNexIpinfoException : BribeNexException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexIpinfoException()
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly can wrap a ProtocolException; outside callers
        /// use the message-based constructors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BribeNexIpinfoException(ProtocolException e) : base(e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexIpinfoException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// The Demand requires callers to hold serialization-formatter permission before the base
        /// class writes its data.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true), MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexIpinfoException(string msg, Exception e) : base(msg, e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BribeNexIpinfoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    public class IpinfoErrorEventArgs : EventArgs
    {
        internal string Charset;
        internal int _ErrorCode;
        internal string _Description;

        /// <summary>
        /// Until the internal fields are assigned, ErrorCode reads 0 and Description reads null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IpinfoErrorEventArgs()
        {
            this.Charset = null;
            this._ErrorCode = 0;
            this._Description = null;
        }

        public int ErrorCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int num = this._ErrorCode;
                return num;
            }
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string desc = this._Description;
                return desc;
            }
        }
    }

    public class IpinfoRequestCompleteEventArgs : EventArgs
    {
        internal string Charset;
        internal int _RequestId;
        internal int _StatusCode;
        internal string _Description;

        /// <summary>
        /// Until the internal fields are assigned, RequestId and StatusCode read 0 and Description
        /// reads null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IpinfoRequestCompleteEventArgs()
        {
            this.Charset = null;
            this._RequestId = 0;
            this._StatusCode = 0;
            this._Description = null;
        }

        public int RequestId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int num = this._RequestId;
                return num;
            }
        }

        public int StatusCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int num = this._StatusCode;
                return num;
            }
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string desc = this._Description;
                return desc;
            }
        }
    }
}
