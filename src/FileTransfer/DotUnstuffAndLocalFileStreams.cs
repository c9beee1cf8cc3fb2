using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Messaging;
using Microsoft.Win32;
namespace FileTransfer {
    #region DotUnstuffStream
    /// <summary>
    /// Reads from another StreamWrapper through a carry-over buffer; bytes fetched but not yet
    /// returned stay in pending between calls.
    /// </summary>
    internal sealed class DotUnstuffStream : FileTransfer.StreamWrapper {
        internal StreamWrapper innerStream;
        private byte[] pending;
        int pendingOffset;
        private int pendingCount;
        private bool atLineStart;
        #region Constructor
        internal DotUnstuffStream(StreamWrapper stream) {
            pending = new byte[0];
            pendingOffset = 0;
            pendingCount = 0;
            atLineStart = true;
            this.innerStream = stream;
        }
        #endregion Constructor
        #region Method
        #region read
        public override int ReadNextByte() {
            byte[] oneByte = new byte[1];
            return (ReadBlock(oneByte, 0, 1) != -1) ? (((int) oneByte[0] ) & 0xFF) : -1;
        }
        #region ReadBlock
        public override int ReadBlock(byte[] buffer, int offset, int count) {
            byte[] previous;
            // The buffer is refilled only when fewer than count bytes are held, and it is sized to
            // count so carried bytes plus a fresh read always fit.
            if(count > pendingCount) {
                previous = pending;
                pending = new byte[count];
                // Carried bytes move to the front of the new buffer so the fresh read can append
                // after them.
                Utilities.CopyArray(previous, pendingOffset, pending, 0, pendingCount);
                int read = this.innerStream.ReadBlock(pending, pendingCount, count - pendingCount);
                // End of input returns -1 only when nothing is carried; otherwise the remaining
                // bytes are still handed out.
                if(read == -1) {
                    if(pendingCount == 0) {
                        return -1;
                    }
                } else {
                    pendingCount += read;
                }
                // Fill position is reset because the carried bytes now start at index zero.
                pendingOffset = 0;
            }
            int written = 0;
            int end = pendingOffset + pendingCount;
            while (written < count && pendingOffset < end) {
                // A dot (0x2e) at the start of a line is written once more without advancing
                // pendingOffset, so the same dot is copied again on the next pass; ".x" after a
                // newline comes out as "..x".
                if (pending[pendingOffset] == 0x2e) {
                    if (atLineStart) {
                        buffer[offset + written++] = 0x2e;
                        // Clearing the flag before continue stops the second pass over the same
                        // dot from doubling it again.
                        atLineStart = false;
                        continue;
                    }
                }
                // Only a line feed (0x0a) starts a new line; a lone carriage return does not.
                atLineStart = pending[pendingOffset] == 0x0a;
                buffer[offset + written++] = pending[pendingOffset++];
            }
            // Whatever was not copied because buffer filled up is kept for the next call.
            pendingCount = end - pendingOffset;
            return written;
        }
        #endregion ReadBlock
        #endregion read
        #region CloseInner
        public override void CloseInner() {
            innerStream.CloseInner();
        }
        #endregion CloseInner
        #endregion Method
    }
    #endregion DotUnstuffStream
    #region LocalFileStream
    /// <summary>
    /// Thin wrapper over a System.IO.Stream that reports end of data as -1 rather than 0.
    /// </summary>
    internal sealed class LocalFileStream {
        private System.IO.Stream stream;
        #region Constructor
        /// <summary>
        /// Mode is matched against three looked-up strings for read, write and read-write; any
        /// other value throws IOException.
        /// </summary>
        private void OpenFile(string path, string mode) {
            try {
                if(mode.Equals(StringTable.StringLookup.GetString(27554))) {
                    stream = File.OpenRead(path);
                } else if(mode.Equals(StringTable.StringLookup.GetString(76848))) {
                    stream = File.OpenWrite(path);
                } else if(mode.Equals(StringTable.StringLookup.GetString(337506))) {
                    // This mode creates the file when it is missing and keeps existing contents.
                    stream = File.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                } else {
                    throw new System.IO.IOException(StringTable.StringLookup.GetString(337514));
                }
            } catch (System.UnauthorizedAccessException e) {
                // Access denial is rethrown as IOException so callers handle one exception type.
                throw new System.IO.IOException(e.Message);
            }
        }
        internal LocalFileStream() {
        }
        internal LocalFileStream(string path, string mode) {
            OpenFile(path, mode);
        }
        #endregion Constructor
        #region Method
        #region file_r
        #region Close
        public void Close() {
            stream.Close();
        }
        #endregion Close
        #region Read
        public int Read(byte[] buffer, int offset, int count) {
            // A zero-byte request returns 0, so 0 is never confused with the -1 end marker.
            if(count == 0) {
                return 0;
            }
            int read = stream.Read(buffer, offset, count);
            return (read != 0) ? read : -1;
        }
        #endregion Read
        #region ReadLine
        /// <summary>
        /// Reads one line ending in LF, CR or CRLF, without the terminator; at end of input it
        /// returns whatever was collected, possibly empty.
        /// </summary>
        public string ReadLine() {
            int value;
            GrowableByteBuffer line = new GrowableByteBuffer();
            while ((value = stream.ReadByte()) != -1) {
                if (value == 13) {
                    // A CR not followed by LF steps back one byte so the next read sees that byte;
                    // this needs a seekable stream.
                    if ((value = stream.ReadByte()) != 10 && value != -1) {
                        stream.Position -= 1;
                    }
                    break;
                } else if (value == 10) {
                    break;
                }
                line.AppendByte((byte) value);
            }
            return StringUtil.DecodeDefault(line.ToArray());
        }
        #endregion ReadLine
        #endregion file_r
        #region Seek
        public void Seek(long position) {
            stream.Seek(position, System.IO.SeekOrigin.Begin);
        }
        #endregion Seek
        #region SetLength
        public void SetLength(long length) {
            try {
                stream.SetLength(length);
            } catch (Exception e) {
                // A failure is ignored when the file already has the requested length.
                if (stream.Length != length) {
                    throw e;
                }
            }
        }
        #endregion SetLength
        #region file_w
        #region WriteAll
        public void WriteAll(byte[] buffer) {
            Write(buffer, 0, buffer.Length);
        }
        #endregion WriteAll
        #region Write
        public void Write(byte[] buffer, int offset, int count) {
            stream.Write(buffer, offset, count);
        }
        #endregion Write
        #endregion file_w
        #endregion Method
    }
    #endregion LocalFileStream
}
