/*
 * Holds a growing run of bytes in an array that may be longer than the data, with count marking
 * how many leading bytes are valid. Set methods replace the contents and Append methods add at
 * count, calling EnsureCapacity first so the array grows with room to spare. Text goes in and out
 * through StringUtil using the stored encoding name, except DecodeAll, which uses the default
 * decoding. Static helpers search for and compare byte sequences, and the instance search methods
 * apply them to the valid region only.
 */
using System;

namespace FileTransfer
{
    sealed class GrowableByteBuffer
    {
        /// <summary>
        /// Backing array; only the first count bytes hold data, and the rest is spare capacity left
        /// from earlier growth or earlier contents.
        /// </summary>
        byte[] buffer;
        int count;
        string encodingName;
        /// <summary>
        /// Array size that Reset returns to; -1 means Reset keeps the current array.
        /// </summary>
        int resetSize;
        /// <summary>
        /// When true, each growth of the array is followed by a full garbage collection.
        /// </summary>
        bool collectOnGrow;
        internal GrowableByteBuffer()
        {
            encodingName = StringUtil.DefaultEncoding().WebName;
            collectOnGrow = false;
            // Starts with 256 bytes of capacity and no data.
            buffer = new byte[256];
            resetSize = -1;
        }
        internal GrowableByteBuffer SetEncoding(string name)
        {
            // Affects only later SetText, AppendText, DecodeRange and DecodeWithEncoding calls;
            // bytes already stored are not re-encoded.
            encodingName = name;
            GrowableByteBuffer result = this;
            return result;
        }
        internal void Reset()
        {
            // Clearing count is enough to empty the buffer, since every read and search is limited
            // by count; old bytes stay in the array.
            count = 0;
            if (resetSize != -1 && buffer.Length != resetSize)
            {
                buffer = new byte[resetSize];
            }
        }
        internal GrowableByteBuffer SetBytesRange(byte[] data, int offset, int length)
        {
            // Reuses the current array only when it is strictly larger than the incoming length;
            // otherwise the array is replaced by the result of SafeSubarray for that range.
            if (buffer.Length > length)
            {
                Utilities.CopyArray(data, offset, buffer, 0, length);
            }
            else
            {
                buffer = StringUtil.SafeSubarray(data, offset, length);
            }
            // Older contents past the new length are dropped by resetting count, not by clearing
            // bytes.
            count = length;
            GrowableByteBuffer result = this;
            return result;
        }
        internal GrowableByteBuffer SetBytesCount(byte[] data, int length)
        {
            GrowableByteBuffer result = this.SetBytesRange(data, 0, length);
            return result;
        }
        internal GrowableByteBuffer SetBytes(byte[] data)
        {
            GrowableByteBuffer result = this.SetBytesCount(data, data.Length);
            return result;
        }
        internal GrowableByteBuffer SetText(string text)
        {
            GrowableByteBuffer result = this.SetBytes(StringUtil.EncodeText(text, encodingName));
            return result;
        }
        internal GrowableByteBuffer SetOrAppend(byte[] data)
        {
            GrowableByteBuffer result;
            // An empty buffer takes the data through SetBytes, which replaces the array when the
            // data is at least as long as the current capacity.
            if (count != 0)
            {
                result = this.Append(data);
            }
            else
            {
                result = this.SetBytes(data);
            }
            return result;
        }
        internal GrowableByteBuffer SetOrAppendRange(byte[] data, int offset, int length)
        {
            GrowableByteBuffer result;
            if (count != 0)
            {
                // AppendRange takes an end index rather than a length, so the end is offset +
                // length; e.g. offset 4 and length 6 append bytes 4 through 9.
                result = this.AppendRange(data, offset, offset + length);
            }
            else
            {
                result = this.SetBytesRange(data, offset, length);
            }
            return result;
        }
        internal GrowableByteBuffer AppendText(string text)
        {
            GrowableByteBuffer result = this.Append(StringUtil.EncodeText(text, encodingName));
            return result;
        }
        internal GrowableByteBuffer Append(byte[] data)
        {
            GrowableByteBuffer result = this.AppendRange(data, 0, data.Length);
            return result;
        }
        internal GrowableByteBuffer AppendRange(byte[] data, int start, int end)
        {
            // A null array appends nothing and still returns this buffer for chaining.
            if (data != null)
            {
                int length = end - start;
                EnsureCapacity(length);
                Utilities.CopyArray(data, start, buffer, count, length);
                count += length;
            }
            GrowableByteBuffer result = this;
            return result;
        }
        internal GrowableByteBuffer AppendInt32(int number)
        {
            // How many bytes a number takes depends on IntToMinimalBytes, while AppendInt64 asks
            // LongToBigEndianBytes for a width of 8.
            GrowableByteBuffer result = this.Append(StringUtil.IntToMinimalBytes(number));
            return result;
        }
        internal GrowableByteBuffer AppendInt64(long number)
        {
            GrowableByteBuffer result = this.Append(StringUtil.LongToBigEndianBytes(number, 8));
            return result;
        }
        internal GrowableByteBuffer AppendByte(byte value)
        {
            EnsureCapacity(1);
            // Grows first so the write at index count is in range, then advances count.
            buffer[count++] = value;
            GrowableByteBuffer result = this;
            return result;
        }
        internal GrowableByteBuffer RemoveRange(int start, int end)
        {
            // Ranges that are empty, reversed or reach past the valid data are ignored without
            // error.
            if (0 <= start && start < end && end <= count)
            {
                // Shifts the tail left over the removed bytes; e.g. with count 10, RemoveRange(2,
                // 5) copies the 5 bytes from index 5 to index 2 and leaves count 7.
                Utilities.CopyArray(buffer, end, buffer, start, count - end);
                count -= end - start;
            }
            GrowableByteBuffer result = this;
            return result;
        }
        internal GrowableByteBuffer RemoveFrom(int start)
        {
            GrowableByteBuffer result = this.RemoveRange(start, count);
            return result;
        }
        void EnsureCapacity(int extra)
        {
            int required = count + extra;
            if (buffer.Length < required)
            {
                // Grows to the required size plus a quarter; e.g. count 250 and extra 10 give
                // required 260 and a new array of 325 bytes.
                byte[] grown = new byte[required + required / 4];
                // Only the valid bytes are copied; spare bytes beyond count are not carried over.
                Utilities.CopyArray(buffer, 0, grown, 0, count);
                buffer = grown;
                if (collectOnGrow)
                {
                    GC.Collect();
                }
            }
        }
        /// <summary>Whether the data begins with the bytes given (a byte-order mark, say).</summary>
        internal static bool BytesEqual(byte[] data, byte[] prefix)
        {
            return StartsWith(data, prefix);
        }

        internal static bool StartsWith(byte[] data, byte[] prefix)
        {
            // A prefix longer than the data can't match, and this check also keeps the loop below
            // inside the data array.
            if (data.Length < prefix.Length)
            {
                return false;
            }
            for (int index = 0; index < prefix.Length; index++)
            {
                if (data[index] != prefix[index])
                {
                    return false;
                }
            }
            return true;
        }
        internal static int IndexOfSequence(byte[] data, byte[] pattern, int start, int end)
        {
            // limit is one past the last position where a whole pattern still fits; e.g. end 10
            // and a 3-byte pattern give limit 8, so the last try compares bytes 7 to 9.
            int limit = end - pattern.Length + 1;
            // Empty patterns and patterns longer than the range return -1, and the length check
            // runs before pattern[0] is read.
            if (pattern.Length == 0 || limit < 0)
            {
                return -1;
            }
            byte first = pattern[0];
            for (int position = start; position < limit; position++)
            {
                // Compares the rest of the pattern only where the first byte already matches.
                if (data[position] == first)
                {
                    int matched;
                    for (matched = 1; matched < pattern.Length && data[position + matched] == pattern[matched]; matched++)
                    {
                    }
                    if (matched == pattern.Length)
                    {
                        return position;
                    }
                }
            }
            return -1;
        }
        internal int IndexOfFrom(byte[] pattern, int start)
        {
            // The search stops at count, so stale bytes in spare capacity never match.
            int result = IndexOfSequence(buffer, pattern, start, count);
            return result;
        }
        internal int IndexOf(byte[] pattern)
        {
            int result = IndexOfSequence(buffer, pattern, 0, count);
            return result;
        }
        internal static int LastIndexOfSequence(byte[] data, byte[] pattern, int start, int stop)
        {
            // Moves the start back so a whole pattern fits before it ends; e.g. start 9 with a
            // 3-byte pattern begins at 7, covering bytes 7 to 9.
            start -= pattern.Length - 1;
            if (start < 0)
            {
                return -1;
            }
            byte first = pattern[0];
            // stop is exclusive, so position stop itself is never tested.
            for (int position = start; position > stop; position--)
            {
                if (data[position] == first)
                {
                    int matched;
                    for (matched = 1; matched < pattern.Length && data[position + matched] == pattern[matched]; matched++)
                    {
                    }
                    if (matched == pattern.Length)
                    {
                        return position;
                    }
                }
            }
            return -1;
        }
        internal int LastIndexOf(byte[] pattern)
        {
            // Passes count - 1 as the last byte index and -1 as the exclusive lower bound, so
            // position 0 is still checked.
            int result = LastIndexOfSequence(buffer, pattern, count - 1, -1);
            return result;
        }
        internal byte ByteAt(int index)
        {
            byte result = buffer[index];
            return result;
        }
        internal byte[] ToArray()
        {
            // Returns a new array holding just the valid bytes, unlike GetBuffer.
            byte[] array = new byte[count];
            Utilities.CopyArray(buffer, 0, array, 0, count);
            return array;
        }
        internal byte[] Slice(int start, int end)
        {
            // end is exclusive; e.g. Slice(2, 5) returns bytes 2, 3 and 4.
            byte[] array = new byte[end - start];
            Utilities.CopyArray(buffer, start, array, 0, end - start);
            return array;
        }
        internal byte[] SliceFrom(int start)
        {
            byte[] result = this.Slice(start, count);
            return result;
        }
        internal int Length()
        {
            int result = count;
            return result;
        }
        internal byte[] GetBuffer()
        {
            // Returns the live backing array, which may be longer than the data; callers need
            // Length() for the valid part, and later growth or SetBytesRange may put a different
            // array in its place.
            byte[] result = buffer;
            return result;
        }
        internal static bool SequenceEquals(byte[] first, byte[] second)
        {
            // Null on either side counts as unequal, even when both are null.
            if (first == null || second == null || first.Length != second.Length)
            {
                return false;
            }
            for (int index = 0; index < first.Length; index++)
            {
                if (first[index] != second[index])
                {
                    return false;
                }
            }
            return true;
        }
        public string DecodeAll()
        {
            // Uses the default decoding regardless of the name set with SetEncoding.
            string result = StringUtil.DecodeDefaultRange(buffer, 0, count);
            return result;
        }
        public string DecodeRange(int start, int end)
        {
            // end is exclusive and is turned into a length for DecodeText.
            string result = StringUtil.DecodeText(buffer, start, end - start, encodingName);
            return result;
        }
        public string DecodeWithEncoding()
        {
            string result = StringUtil.DecodeText(buffer, 0, count, encodingName);
            return result;
        }
    }
}
