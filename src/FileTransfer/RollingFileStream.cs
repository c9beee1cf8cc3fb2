/*
 * Writes bytes to one output file or, when there is a positive maximum size and a '*' marker,
 * splits them across numbered files of at most maxFileSize bytes each. The constructor opens the
 * first file. WriteBlock cuts each block into chunks that fit the space left and opens the next
 * file as soon as one is full. Write(int) switches files before writing when the current one is
 * already full. bytesInFile and fileIndex carry the fill of the open file and the next part number
 * across calls. The string and byte-array overloads feed WriteBlock, while the long and char
 * overloads feed Write(int).
 */
using System;
using System.Linq;
using System.Text;

namespace FileTransfer
{
    internal sealed class RollingFileStream: StreamWrapper
    {
        internal FileWriteStream Target;

        private bool allowOverwrite;
        private string pathPattern;

        private long maxFileSize;
        private long bytesInFile;
        private int fileIndex;

        private void OpenNextFile(string path) {
            try {
                if (Target != null) {
                    Target.CloseInner();
                }
            } catch (System.IO.IOException) {
                throw new ProtocolException(304, "Failed to close file stream for" + path + ".");
            }

            // The byte count restarts for each newly opened file.
            bytesInFile = 0;

            // Numbering needs a positive size and a '*' after the first character. The marker is
            // '*' followed by a run of '?'. Example: "out*???.bin" with index 7 becomes
            // "out0007.bin", since the '*' is counted in both the marker and the padding.
            if (maxFileSize > 0 && path.IndexOf("*") > 0) {
                int markerIndex = path.IndexOf("*");
                int markerLength = 1;
                // The loop starts after the '*', so markerLength counts the '*' and the '?' run
                // that follows it. A lone '*' gives a length of one and is still replaced.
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
            // Every part is checked for an existing file, so a later part can also stop the write.
            if (allowOverwrite == false && file.ExistsAsFileOrDirectory()) {
                throw new ProtocolException(8, "The output file alread exists " + path + ". Use --force if you wish to overwrite");
            }

            try {
                Target = new FileWriteStream(path);
            } catch (System.IO.IOException) {
                throw new ProtocolException(3, "An error occurred opening the output file " + path + ".");
            }
        }

        /// <summary>
        /// Opening the first file here uses index 0, so a numbered pattern leaves fileIndex at 1.
        /// </summary>
        public RollingFileStream(string path, long maxSize, bool overwrite) {
            Target = null;
            allowOverwrite = false;
            pathPattern = "";
            maxFileSize = 0;
            bytesInFile = 0;
            fileIndex = 0;
            
            maxFileSize = maxSize;
            pathPattern = path;
            allowOverwrite = overwrite;
            OpenNextFile(path);
        }

        public override void Write(string text) {
            Write(StringUtil.DefaultEncoding().GetBytes(text));
        }

        public override void Write(long value) {
            Write((int)value);
        }

        public override void Write(char value) {
            Write((int)value);
        }

        public override void Write(byte[] buffer) {
            WriteBlock(buffer, 0, buffer.Length);
        }

        public override void WriteBlock(byte[] buffer, int offset, int count) {
            if (buffer == null) throw new System.NullReferenceException();
            // The negative-sum test catches offset + count overflowing int.
            if (offset < 0 || offset > buffer.Length || count < 0 || offset + count > buffer.Length || offset + count < 0) {
                throw new Exception();
            }

            if (count == 0) return;

            int chunk;
            do {
                chunk = count;
                if (maxFileSize > 0) {
                    // Example: with a limit of 100, 90 bytes written and count 25, the first chunk
                    // is 10. That fills the file, and the next pass writes the remaining 15 to the
                    // new file. The cast is within range because the chunk never exceeds count.
                    chunk = (int)Math.Min((long)count, maxFileSize - bytesInFile);
                }

                Target.WriteBlock(buffer, offset, chunk);
                offset += chunk;
                count -= chunk;

                bytesInFile += chunk;
                // The next file opens as soon as the limit is reached, so it exists even if
                // nothing more is written.
                if (maxFileSize > 0 && bytesInFile >= maxFileSize) {
                    OpenNextFile(pathPattern);
                }
            } while (count > 0);
        }

        /// <summary>
        /// Flushes only the file currently open.
        /// </summary>
        public override void FlushInner() {
            Target.FlushInner();
        }

        public override void CloseInner() {
            Target.CloseInner();
        }

        public override void Write(int value) {
            // After WriteBlock, a full file has already been replaced and bytesInFile reset, so
            // this check does not open a second new file.
            if (maxFileSize > 0 && bytesInFile >= maxFileSize) {
                OpenNextFile(pathPattern);
            }

            try {
                Target.Write(value);
            } catch (System.IO.IOException) {
                throw new ProtocolException(3, "An error occurred write to the file " + pathPattern + ".");
            }

            // Each call is counted as one byte toward the limit.
            bytesInFile++;
        }

        /// <summary>
        /// Returns the number the next numbered file will use, which equals the count of numbered
        /// files opened.
        /// </summary>
        public int GetFileIndex() {
            int index = fileIndex;
            return index;
        }
    }
}
