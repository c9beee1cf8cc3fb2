/*
 * Passes AsyncConnection callbacks on to an optional IShellComponent sink. The sink is set only
 * when the first constructor argument implements that interface; otherwise every notification is
 * dropped. Sent data goes to the sink's stdout event and outgoing buffers to its stderr event.
 * SetTarget and ClearTarget wrap the base response-header accessors.
 */
using System;

namespace FileTransfer
{
    #region ConnectionEventForwarder

    internal sealed class ConnectionEventForwarder : AsyncConnection
    {
        IShellComponent sink;

        /// <summary>
        /// The second argument goes to the base class. A ProtocolException from SetProxyPort is
        /// swallowed, so construction still succeeds.
        /// </summary>
        public ConnectionEventForwarder(Object obj, Object obj2)
            : base(obj2)
        {
            sink = null;
            if (obj is IShellComponent)
            {
                sink = (IShellComponent)obj;
            }
            try
            {
                SetProxyPort(514);
            }
            catch (ProtocolException)
            {
            }
        }

        public String ClearTarget()
        {
            return this.GetResponseHeader();
        }
        public void SetTarget(String u1)
        {
            // The host header is filled with the same value only while it is still empty, so an
            // existing host header is kept.
            if (GetReadLimit().Length == 0)
            {
                SetLine(u1);
            }
            SetResponseHeader(u1);
        }
        public String GetReadLimit()
        {
            return GetHostHeader();
        }
        public void SetLine(String u1)
        {
            SetHostHeader(u1);
        }
        public override void NotifyConnected(int i, String s)
        {
            if (sink != null)
            {
                sink.FireConnected(i, s);
            }
        }
        /// <summary>
        /// The sink's FireConnectionStatus takes three arguments, so s2 is not forwarded.
        /// </summary>
        public override void NotifyConnectionStatus(string u1, int i, String s, String s2)
        {
            if (sink != null)
            {
                sink.FireConnectionStatus(u1, i, s);
            }
        }
        public override void NotifyDisconnected(int i, String s)
        {
            if (sink != null)
            {
                sink.FireDisconnected(i, s);
            }
        }
        
        public override void OnDataSent(byte[] abyte0, bool flag)
        {
            if (sink != null)
            {
                sink.FireStdout(abyte0, flag);
            }
        }

        /// <summary>
        /// The sink sees the data before the base class buffers it, and the base call runs whether
        /// or not a sink exists.
        /// </summary>
        public override void BufferOutgoing(byte[] abyte0, bool flag)
        {
            if (sink != null)
            {
                sink.FireStderr(abyte0, flag);
            }
            base.BufferOutgoing(abyte0, flag);
        }
        public override void FireError(int i, String s)
        {
            if (sink != null)
            {
                sink.FireError(i, s);
            }
        }
        
    }
    #endregion

}
