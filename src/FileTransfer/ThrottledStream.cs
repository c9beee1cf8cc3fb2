using System;
using System.Globalization;
using System.IO;

namespace FileTransfer
{
    internal sealed class ThrottledStream : StreamWrapper
    {
        private StreamWrapper inner;
        private long totalLength;
        private int progressStart;
        private int progressEnd;
        private long bytesRead;
        private long lastReported;
        private long reportInterval;
        private object syncRoot;
        private UploadSession session;

        internal ThrottledStream(StreamWrapper inner, long totalLength, int progressStart, int progressEnd, UploadSession session, object syncRoot)
        {
            bytesRead = 0L;
            lastReported = 0L;
            this.inner = inner;
            this.totalLength = totalLength;
            this.progressStart = progressStart;
            this.progressEnd = progressEnd;
            this.session = session;
            this.syncRoot = syncRoot;
            if (progressEnd <= progressStart)
            {
                reportInterval = 1000000L;
            }
            else
            {
                reportInterval = this.totalLength / (progressEnd - progressStart);
            }
        }

        private void UpdateProgress(int count)
        {
            bytesRead = bytesRead + count;
            if (bytesRead - lastReported <= reportInterval)
            {
                return;
            }
            lock (syncRoot)
            {
                if (totalLength != 0L)
                {
                    session.RaiseProgress(progressStart + (int)(bytesRead * (progressEnd - progressStart) / totalLength));
                }
                lastReported = bytesRead;
            }
        }

        public override int ReadNextByte()
        {
            int value = inner.ReadNextByte();
            UpdateProgress(1);
            return value;
        }

        public override int ReadInto(byte[] buffer)
        {
            int count = inner.ReadInto(buffer);
            UpdateProgress(count);
            return count;
        }

        public override int ReadBlock(byte[] buffer, int offset, int count)
        {
            int read = inner.ReadBlock(buffer, offset, count);
            UpdateProgress(read);
            return read;
        }

        public override long SeekRelative(long offset)
        {
            long result = inner.SeekRelative(offset);
            bytesRead = bytesRead + offset;
            return result;
        }

        public override void CloseInner()
        {
            inner.CloseInner();
        }
    }
}
