/*
 * Holds at most one deferred call to a ProxySocketClient, stored as a kind code with its error
 * and, for kind 7, a name. A Queue method records the call, Dispatch later performs it on the
 * owner and resets the kind to 0, and IsIdle reports whether anything is waiting. Queuing again
 * before Dispatch replaces the earlier entry.
 */
namespace FileTransfer
{
    internal sealed class PendingAction
    {
        private ProxySocketClient owner;
        /// <summary>
        /// 0 means idle; the Queue methods set 4, 5 or 7.
        /// </summary>
        private int pendingKind;
        private ProtocolException pendingError;
        private string pendingName;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal PendingAction(ProxySocketClient owner)
        {
            this.owner = owner;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void QueueOpen(ProtocolException error)
        {
            pendingKind = 4;
            pendingError = error;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void QueueNamed(string name, ProtocolException error)
        {
            pendingKind = 7;
            pendingName = name;
            pendingError = error;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void QueueClose(ProtocolException error)
        {
            pendingKind = 5;
            pendingError = error;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Dispatch()
        {
            // Kind 4 calls SetResult, 5 calls FailConnection and 7 calls ReportStatus. Kind 6 and
            // unknown codes do nothing, but every kind is reset to idle afterwards.
            int kind = pendingKind;
            switch (kind)
            {
                case 4:
                    owner.SetResult(pendingError);
                    break;
                case 5:
                    owner.FailConnection(pendingError);
                    break;
                case 6:
                    break;
                case 7:
                    owner.ReportStatus(pendingName, pendingError);
                    break;
            }
            pendingKind = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsIdle()
        {
            bool idle = pendingKind == 0;
            return idle;
        }
    }
}
