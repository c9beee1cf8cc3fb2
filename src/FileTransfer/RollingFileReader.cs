/*
 * Reads bytes from a single file, or from a run of numbered files when the path has a '*' marker
 * after its first character. It moves to the next file whenever the current one has no bytes left.
 * The constructor opens the first file, and ReadNextByte and RemainingLength advance through
 * OpenNextFile. ReadBlock builds on ReadNextByte one byte at a time. fileIndex is shared state:
 * each numbered open increments it, and a failed open of a later part decrements it and clears
 * isSequence, which ends the data.
 */
using System;
using System.IO.Compression;

namespace FileTransfer
{
    sealed class RollingFileReader: StreamWrapper
    {
        private FileReadStream currentStream;
        private string pathPattern;
        private bool isSequence;
        private int fileIndex;

        /// <summary>
        /// Closes the current part first, then builds the path. A '*' and the '?' run after it are
        /// replaced by fileIndex, zero-padded to the marker length. Example: "in*??.dat" with index
        /// 0 gives marker length 3 and "in000.dat".
        /// </summary>
        private void OpenNextFile(string path) {
            try {
                if (currentStream != null) {
                    currentStream.CloseInner();
                }
            } catch (System.IO.IOException) {
                throw new ProtocolException(304, "Failed to close file stream for" + path + ".");
            }

            if (path.IndexOf("*") > 0) {
                isSequence = true;
                int markerIndex = path.IndexOf("*");
                int markerLength = 1;
                for (int i = markerIndex + 1; i < path.Length; i++) {
                    if (path[i] == '?') {
                        markerLength++;
                    } else {
                        break;
                    }
                }

                string number = "" + fileIndex;
                while (markerLength > number.Length) {
                    number = "0" + number;
                }

                path = StringUtil.SubstringRange(path, 0, markerIndex) + number + StringUtil.SubstringFrom(path, markerIndex + markerLength);

                fileIndex++;
            }

            FileHandle file = new FileHandle(path);
            // An unnumbered path reaches this with fileIndex 0. A numbered path has already
            // incremented it, so its first part arrives with fileIndex 1.
            if (fileIndex <= 1 && file.ExistsAsFileOrDirectory() == false) {
                throw new ProtocolException(4, "The Input file " + path + " does not exists.");
            }

            try {
                currentStream = new FileReadStream(path);
            } catch (System.IO.IOException) {
                // Failing to open a later part marks the end of the sequence: the stream becomes
                // null, numbering stops and the index returns to the count of parts opened.
                if (fileIndex > 1) {
                    currentStream = null;
                    isSequence = false;
                    fileIndex--;
                } else {
                    throw new ProtocolException(4, "An error occured while attempting to read the input file " + path + ".");
                }
            }
        }

        public RollingFileReader(string path) {
            pathPattern = "";
            isSequence = false;
            fileIndex = 0;

            pathPattern = path;
            OpenNextFile(path);
        }

        public override int ReadNextByte() {
            // RemainingLength already moves past an exhausted part; this check opens one more part
            // when the newly opened one is also empty.
            if (isSequence && RemainingLength() == 0) {
                OpenNextFile(pathPattern);
            }
            int value;
            // A null stream after the last part gives -1, the end of data.
            value = (currentStream != null) ? currentStream.ReadNextByte() : -1;
            return value;
        }

        public override int ReadInto(byte[] buffer) {
            int read = ReadBlock(buffer, 0, buffer.Length);
            return read;
        }

        public override int ReadBlock(byte[] buffer, int offset, int count) {
            if (buffer == null) throw new System.NullReferenceException();
            // The negative-sum test catches offset + count overflowing int.
            if (offset < 0 || offset > buffer.Length || count < 0 || offset + count > buffer.Length || offset + count < 0) {
                throw new Exception();
            }

            if (count == 0) return 0;

            int value = ReadNextByte();
            // -1 is returned only when no byte could be read. Otherwise the result is the number
            // of bytes stored, which may be less than count at the end of the data.
            if (value == -1) return -1;

            buffer[offset] = (byte)value;
            int read = 1;

            // An IOException after the first byte ends the loop, and the bytes already stored are
            // still reported.
            try {
                for (; read < count; read++) {
                    value = ReadNextByte();
                    if (value == -1) break;
                    if (buffer != null) {
                        buffer[offset + read] = (byte)value;
                    }
                }
            } catch (System.IO.IOException) {
                // ignored
            }

            int result = read;
            return result;
        }

        /// <summary>
        /// Seeks only within the currently open part.
        /// </summary>
        public override long SeekRelative(long distance) {
            long position = currentStream.SeekRelative(distance);
            return position;
        }

        public override int RemainingLength() {
            // isSequence is cleared whenever currentStream is set to null, so this dereference
            // only runs while a part is open.
            if (isSequence && currentStream.RemainingLength() == 0) {
                OpenNextFile(pathPattern);
            }
            int remaining;
            remaining = (currentStream != null) ? currentStream.RemainingLength() : 0;
            return remaining;
        }

        public override void CloseInner() {
            if (currentStream != null) {
                currentStream.CloseInner();
            }
        }

        public override bool IsSeekable() {
            bool seekable = currentStream.IsSeekable();
            return seekable;
        }

        /// <summary>
        /// Returns the number of the next part to open, which equals the count of numbered parts
        /// opened. An unnumbered path gives 0.
        /// </summary>
        public int GetFileIndex() {
            int index = fileIndex;
            return index;
        }
    }
}
