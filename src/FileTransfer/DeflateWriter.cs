/*
 * Buffers bytes and forwards them to a StreamWrapper, a DataSink, or both, whichever is non-null.
 * Single bytes collect in a 1000-byte buffer, while WriteBytes flushes that buffer first and then
 * passes its range straight through, which keeps output order. When only a seekable stream is
 * attached, MarkEntry records named positions, SeekEntry jumps to one after saving the current
 * position, and Rewind returns there. Finish flushes the stream; Complete closes it only after
 * SetFinal(true).
 */
namespace FileTransfer
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;

    internal sealed class DeflateWriter : StreamWriterBase
    {
        /// <summary>
        /// Parallel lists: a name and the stream position recorded for it share an index.
        /// </summary>
        internal ExtendedArrayList EntryNames;
        internal ExtendedArrayList EntryOffsets;
        /// <summary>
        /// Position saved by SeekEntry for Rewind; it stays 0 until the first SeekEntry call.
        /// </summary>
        internal long StartPosition;
        private StreamWrapper output;
        private DataSink sink;
        internal byte[] WriteBuffer;
        internal int BufferCount;
        private bool closeOnComplete;

        /// <summary>
        /// Decides whether Complete closes the inner stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFinal(bool value)
        {
            this.closeOnComplete = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeflateWriter(StreamWrapper output, DataSink sink)
        {
            this.EntryNames = new ExtendedArrayList();
            this.EntryOffsets = new ExtendedArrayList();
            this.StartPosition = 0L;
            this.WriteBuffer = new byte[0x3e8];
            this.BufferCount = 0;
            this.closeOnComplete = false;
            this.output = output;
            this.sink = sink;
        }

        /// <summary>
        /// Called with a null buffer and a count of 0, this only flushes the pending bytes, which
        /// is how the other methods flush.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteBytes(byte[] buffer, int offset, int count)
        {
            if (this.BufferCount > 0)
            {
                if (this.output != null)
                {
                    this.output.WriteBlock(this.WriteBuffer, 0, this.BufferCount);
                }
                if (this.sink != null)
                {
                    this.sink.Write(this.WriteBuffer, 0, this.BufferCount);
                }
                this.BufferCount = 0;
            }
            if (count != 0)
            {
                if (this.output != null)
                {
                    this.output.WriteBlock(buffer, offset, count);
                }
                if (this.sink != null)
                {
                    this.sink.Write(buffer, offset, count);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteByte(int value)
        {
            // Flushes before storing only when the buffer is full, so a full buffer waits for the
            // next write or flush.
            if (this.BufferCount == this.WriteBuffer.Length)
            {
                if (this.output != null)
                {
                    this.output.WriteBlock(this.WriteBuffer, 0, this.WriteBuffer.Length);
                }
                if (this.sink != null)
                {
                    this.sink.Write(this.WriteBuffer, 0, this.WriteBuffer.Length);
                }
                this.BufferCount = 0;
            }
            this.WriteBuffer[this.BufferCount++] = (byte) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Finish()
        {
            this.WriteBytes(null, 0, 0);
            if (this.output != null)
            {
                this.output.FlushInner();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Complete()
        {
            this.WriteBytes(null, 0, 0);
            if ((this.output != null) && this.closeOnComplete)
            {
                this.output.CloseInner();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkEntry(string name)
        {
            // An absolute stream position is recorded, so marking is silently skipped when a sink
            // also receives the data or the stream cannot seek.
            if ((this.output != null) && (this.sink == null) && this.output.InnerStream.CanSeek)
            {
                // Flushes first so the recorded Position counts the bytes still in the buffer.
                this.WriteBytes(null, 0, 0);
                this.EntryNames.Add(name);
                // Stored boxed as a long; SeekEntry unboxes it with a long cast, so the type must
                // stay long.
                this.EntryOffsets.Add(this.output.InnerStream.Position);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SeekEntry(string name)
        {
            // With a sink attached, the method returns false without flushing.
            if ((this.sink != null) || (this.output == null))
            {
                return false;
            }
            if (!this.output.InnerStream.CanSeek)
            {
                return false;
            }
            this.WriteBytes(null, 0, 0);
            // The position before the jump is saved even when the name turns out not to be found.
            this.StartPosition = this.output.InnerStream.Position;
            // Searches from the newest mark, so when names repeat the last one marked wins.
            int index = this.EntryNames.GetCount() - 1;
            while (index >= 0)
            {
                if (((string) this.EntryNames.ReadAt(index)).Equals(name))
                {
                    this.output.InnerStream.Seek((long) this.EntryOffsets.ReadAt(index), SeekOrigin.Begin);
                    return true;
                }
                index--;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Rewind()
        {
            if ((this.sink == null) && ((this.output != null) && this.output.InnerStream.CanSeek))
            {
                this.WriteBytes(null, 0, 0);
                this.output.InnerStream.Seek(this.StartPosition, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// True in exactly the cases where MarkEntry and Rewind do nothing and SeekEntry returns
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CannotSeek()
        {
            return !((this.sink == null) && ((this.output != null) && this.output.InnerStream.CanSeek));
        }
    }
}
