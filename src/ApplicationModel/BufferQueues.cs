/*
 * Three sealed, thread-safe FIFO queues that give names to ConcurrentQueue instantiations for
 * async socket buffers, socket buffers and raw byte arrays. They add no behaviour beyond the base
 * queue.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace ApplicationModel
{
/*
 * AsyncBufferQ
*/
    public sealed class AsyncBufferQ:ConcurrentQueue<AsyncSocketBuffer>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AsyncBufferQ()
            : base()
        {

        }
    }

/*
 * SocketBufferQ
*/
    public sealed class SocketBufferQ : ConcurrentQueue<SocketBuffer>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SocketBufferQ()
            : base()
        {

        }
    }

/*
 * ByteDataQ
*/
    public sealed class ByteDataQ: ConcurrentQueue<byte[]>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ByteDataQ()
            : base()
        {

        }
    }
}
