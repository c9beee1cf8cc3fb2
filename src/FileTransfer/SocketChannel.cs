/*
 * Adapts TcpSocketClient callbacks to a ProxySocketClient by forwarding each overridden callback,
 * with its arguments unchanged, to one owner method. The same owner is also passed to the base
 * constructor together with the socket and state. None of the callbacks keeps state or handles the
 * call itself, so the owner alone decides what happens on errors, frames and completion.
 */
using System;
using System.Net.Sockets;

namespace FileTransfer
{
    internal sealed class SocketChannel : TcpSocketClient
    {
        private ProxySocketClient owner;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SocketChannel(ProxySocketClient owner, Socket socket, Object state)
            : base(owner, socket, state)
        {
            this.owner = owner;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void NotifyError(ProtocolException error)
        {
            owner.HandleResult(error);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void NotifyFailure(ProtocolException error)
        {
            owner.FinishWithError(error);
        }

        /// <summary>
        /// Each received frame and its last-fragment flag go straight to ProcessIncoming.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DeliverFrame(byte[] data, bool last)
        {
            owner.ProcessIncoming(data, last);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnAbort(ProtocolException error)
        {
            owner.ReportError(error);
        }

        /// <summary>
        /// Completion is reported to the owner as readiness to send.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void NotifyComplete()
        {
            owner.NotifyReadyToSend();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ReportBytes(int count, byte[] data)
        {
            owner.OnRawData(count, data);
        }
    }
}
