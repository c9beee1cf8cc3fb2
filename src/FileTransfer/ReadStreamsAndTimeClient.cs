/*
 * Three pieces are defined here. DelimitedReadStream reads from an inner stream through a buffer
 * and splits the bytes at a delimiter sequence, returning -2 at each delimiter and -1 at end of
 * input. LimitedStream skips a leading byte count on an inner stream and then hands out at most a
 * given number of bytes. TimeClient sends a time request, blocks until OnDataReceived fills the
 * UTC and local result strings, and in mode 2 also sets the system clock.
 */
using System;
using System.Globalization;
using System.IO;

namespace FileTransfer
{
    /// <summary>
    /// The buffer holds unread bytes from position up to end; all delimiter matching is done inside
    /// that window, so a match is only found once all of its bytes are buffered.
    /// </summary>
    internal sealed class DelimitedReadStream : StreamWrapper
    {
        private StreamWrapper inner;
        private bool innerHasData;
        private byte[] delimiter;
        private int capacity;
        private int totalRead;
        private int position;
        /// <summary>
        /// Buffer index where the next delimiter starts, or end + 1 when the window holds none, so
        /// position can never equal it by accident.
        /// </summary>
        private int delimiterIndex;
        /// <summary>
        /// First position at which a full delimiter can no longer fit in the buffered bytes;
        /// reading up to here needs a refill so a delimiter split across two reads is not missed.
        /// </summary>
        private int refillLimit;
        private int end;
        private byte[] buffer;
        /// <summary>
        /// A failed inner read is kept here and thrown by the next ReadNextByte or ReadBlock call.
        /// </summary>
        internal IOException ReadError;

        /// <summary>
        /// refillLimit and end start at 0, so the first ReadNextByte refills at once, and the first
        /// ReadBlock grows the buffer before reading.
        /// </summary>
        internal DelimitedReadStream(StreamWrapper inner, byte[] delimiter)
        {
            innerHasData = true;
            capacity = 20000;
            totalRead = 0;
            position = 0;
            delimiterIndex = 20001;
            refillLimit = 0;
            end = 0;
            buffer = new byte[20000];
            ReadError = null;
            this.inner = inner;
            this.delimiter = delimiter;
        }

        /// <summary>
        /// With a 4-byte delimiter and end 20000, refillLimit becomes 19997: the last index where 4
        /// bytes still fit.
        /// </summary>
        private void FindDelimiter()
        {
            refillLimit = end - delimiter.Length + 1;
            int index = GrowableByteBuffer.IndexOfSequence(buffer, delimiter, position, end);
            delimiterIndex = index == -1 ? end + 1 : index;
        }

        /// <summary>
        /// If fewer bytes than the new delimiter's length are buffered, a refill runs first so a
        /// match starting at position can be seen.
        /// </summary>
        internal void SetDelimiter(byte[] delimiter)
        {
            this.delimiter = delimiter;
            if (position + delimiter.Length > end)
            {
                Refill();
            }
            FindDelimiter();
        }

        /// <summary>
        /// Shifts the unread bytes to the front and fills the rest of the fixed-capacity buffer;
        /// callers run FindDelimiter afterwards, because the stored indexes are stale after the
        /// shift.
        /// </summary>
        private void Refill()
        {
            int remaining = end - position;
            Utilities.CopyArray(buffer, position, buffer, 0, remaining);
            refillLimit = refillLimit - position;
            position = 0;
            try
            {
                int count = inner.ReadBlock(buffer, remaining, capacity - remaining);
                // The inner ReadBlock returning -1 marks end of input; count is then treated as 0,
                // so end covers only the carried-over bytes.
                innerHasData = count != -1;
                if (!innerHasData)
                {
                    count = 0;
                }
                end = remaining + count;
                totalRead = totalRead + count;
            }
            catch (IOException ex)
            {
                ReadError = ex;
            }
        }

        /// <summary>
        /// Like Refill, but first replaces the buffer with one of the given size. ReadBlock calls
        /// it only when size exceeds the unread count, so the copied bytes always fit; e.g.
        /// position 100, end 20000, size 20004 keeps 19900 bytes and reads up to 104 more.
        /// </summary>
        private void Grow(int size)
        {
            int remaining = end - position;
            byte[] old = buffer;
            capacity = size;
            buffer = new byte[size];
            Utilities.CopyArray(old, position, buffer, 0, remaining);
            position = 0;
            try
            {
                int count = inner.ReadBlock(buffer, remaining, size - remaining);
                innerHasData = count != -1;
                if (!innerHasData)
                {
                    count = 0;
                }
                end = remaining + count;
                totalRead = totalRead + count;
            }
            catch (IOException ex)
            {
                ReadError = ex;
            }
        }

        /// <summary>
        /// Returns one byte (0–255), -2 when position reaches a delimiter, or -1 at end of input.
        /// </summary>
        public override int ReadNextByte()
        {
            if (ReadError != null)
            {
                throw ReadError;
            }
            // Once the inner stream has reported its end, buffered bytes are returned as they are
            // and -1 follows when they run out; the delimiter checks below apply only while more
            // input can arrive.
            if (!innerHasData)
            {
                if (position >= end)
                {
                    return -1;
                }
                return buffer[position++];
            }
            // The delimiter bytes are consumed and never returned; the caller sees only -2, and
            // the next call continues with the byte after the delimiter.
            if (position == delimiterIndex)
            {
                position = position + delimiter.Length;
                FindDelimiter();
                return -2;
            }
            // The recursive call re-runs the checks against the refilled buffer and the new
            // delimiter index.
            if (position == refillLimit)
            {
                Refill();
                FindDelimiter();
                return ReadNextByte();
            }
            return buffer[position++];
        }

        /// <summary>
        /// Returns the number of bytes copied, -2 when positioned at a delimiter, or -1 once input
        /// is exhausted. A read never crosses a delimiter.
        /// </summary>
        public override int ReadBlock(byte[] target, int offset, int count)
        {
            if (ReadError != null)
            {
                throw ReadError;
            }
            if (!innerHasData)
            {
                int available = count >= end - position ? end - position : count;
                if (available == 0)
                {
                    return -1;
                }
                Utilities.CopyArray(buffer, position, target, offset, available);
                position = position + available;
                return available;
            }
            if (position == delimiterIndex)
            {
                position = position + delimiter.Length;
                FindDelimiter();
                return -2;
            }
            // A delimiter falls inside the requested span, so only the bytes before it are copied;
            // e.g. position 10, delimiterIndex 25, count 100 copies 15 bytes, and the next call
            // returns -2.
            if (position + count >= delimiterIndex && delimiterIndex < end)
            {
                int length = delimiterIndex - position;
                Utilities.CopyArray(buffer, position, target, offset, length);
                position = delimiterIndex;
                return length;
            }
            // The buffer must hold the requested bytes plus a full delimiter's length to rule out
            // a delimiter in that span, so it is enlarged to exactly that size.
            if (position + count + delimiter.Length > end)
            {
                Grow(count + delimiter.Length);
                FindDelimiter();
                return ReadBlock(target, offset, count);
            }
            // Copying past refillLimit could skip over a delimiter that is only partly buffered,
            // so the buffer is refilled and the checks are repeated.
            if (position + count > refillLimit)
            {
                Refill();
                FindDelimiter();
                return ReadBlock(target, offset, count);
            }
            Utilities.CopyArray(buffer, position, target, offset, count);
            position = position + count;
            return count;
        }

        /// <summary>
        /// Collects bytes until the read reports a negative value, so it stops at the next
        /// delimiter or at end of input, and decodes them with the given encoder. IO failures are
        /// rethrown wrapped in ProtocolException.
        /// </summary>
        internal string ReadString(MimeHeaderEncoder encoder)
        {
            byte[] chunk = new byte[20000];
            GrowableByteBuffer result = new GrowableByteBuffer();
            try
            {
                int count;
                while ((count = ReadInto(chunk)) >= 0)
                {
                    result.AppendRange(chunk, 0, count);
                }
                return encoder.DecodeToString(result.ToArray());
            }
            catch (IOException ex)
            {
                throw new ProtocolException((Exception)ex);
            }
        }

        /// <summary>
        /// Same loop as ReadString, but returns the raw bytes up to the next delimiter or the end.
        /// </summary>
        internal byte[] ReadBytes()
        {
            byte[] chunk = new byte[20000];
            GrowableByteBuffer result = new GrowableByteBuffer();
            try
            {
                int count;
                while ((count = ReadInto(chunk)) >= 0)
                {
                    result.AppendRange(chunk, 0, count);
                }
                return result.ToArray();
            }
            catch (IOException ex)
            {
                throw new ProtocolException((Exception)ex);
            }
        }

        /// <summary>
        /// Offset in the inner stream of the next unread byte: total bytes read minus those still
        /// buffered, e.g. 50000 - (20000 - 5000) = 35000.
        /// </summary>
        internal long GetPosition()
        {
            return totalRead - (end - position);
        }

        internal long GetBytesRead()
        {
            return totalRead;
        }

        /// <summary>
        /// Discards everything up to and including the next delimiter.
        /// </summary>
        internal bool SkipToDelimiter()
        {
            byte[] chunk = new byte[20000];
            int count;
            try
            {
                do
                {
                    count = ReadInto(chunk);
                }
                while (count >= 0);
            }
            catch (IOException)
            {
                throw new ProtocolException(305, StringTable.StringLookup.GetString(313312));
            }
            // The loop exits on the first negative result, so true means a delimiter was reached
            // and false means input ended first.
            return count == -2;
        }

        public override void CloseInner()
        {
            inner.CloseInner();
        }
    }

    /// <summary>
    /// Presents a window of an inner stream: a skipped prefix, then a byte limit, where -1 means no
    /// limit.
    /// </summary>
    internal sealed class LimitedStream : StreamWrapper
    {
        private StreamWrapper inner;
        private long remaining;
        private IOException pendingError;
        private bool closeInner;

        /// <summary>
        /// Errors in skipping are not thrown here; they are stored and raised by the first read.
        /// </summary>
        internal LimitedStream(StreamWrapper inner, long skip, long length, bool closeInner)
        {
            pendingError = null;
            this.inner = inner;
            try
            {
                // Fewer bytes skipped than asked for counts as an error too.
                if (inner.SeekRelative(skip) != skip)
                {
                    pendingError = new IOException();
                }
            }
            catch (IOException ex)
            {
                pendingError = ex;
            }
            remaining = length;
            this.closeInner = closeInner;
        }

        /// <summary>
        /// count is clamped to the space left in buffer, and bytes are pulled one at a time, so
        /// each one goes through the limit check in ReadNextByte.
        /// </summary>
        public override int ReadBlock(byte[] buffer, int offset, int count)
        {
            if (offset + count > buffer.Length)
            {
                count = buffer.Length - offset;
            }
            int read = 0;
            while (read < count)
            {
                int value = ReadNextByte();
                if (value == -1)
                {
                    break;
                }
                buffer[offset++] = (byte)value;
                read = read + 1;
            }
            // -1 only when bytes were asked for and none came; a zero count returns 0.
            if (read == 0 && count > 0)
            {
                return -1;
            }
            return read;
        }

        public override int ReadNextByte()
        {
            if (pendingError != null)
            {
                throw pendingError;
            }
            // -1 is the unlimited case: reads pass straight through without counting.
            if (remaining == -1L)
            {
                return inner.ReadNextByte();
            }
            if (remaining > 0L)
            {
                remaining = remaining - 1L;
                return inner.ReadNextByte();
            }
            return -1;
        }

        public override void CloseInner()
        {
            if (closeInner)
            {
                inner.CloseInner();
            }
        }
    }

    /// <summary>
    /// A query runs synchronously: RunQuery sends a request and waits, while OnDataReceived, called
    /// as a response arrives, parses it and fills the result strings that end that wait.
    /// </summary>
    internal sealed class TimeClient : DnsResolverBase
    {
        protected internal int Version;
        private int requestMode;
        private string utcTime;
        private string localTime;
        private int remotePort;
        private string server;
        private bool showFraction;
        private ErrorListener errorListener;

        public TimeClient(object owner, object context) : base(owner, context)
        {
            Version = 0;
            requestMode = 0;
            utcTime = "";
            localTime = "";
            remotePort = 37;
            server = StringTable.StringLookup.GetString(327862);
            showFraction = false;
            errorListener = owner as ErrorListener;
        }

        public void QueryVersion2()
        {
            Query(2);
        }

        public void QueryVersion1()
        {
            Query(1);
        }

        /// <summary>
        /// Handles one named option: a flag query returns the current showFraction value as text,
        /// and a value sets it; every other option goes to the base class.
        /// </summary>
        protected internal override string ProcessCommand(OptionSpec option)
        {
            if (!option.MatchesName(StringTable.StringLookup.GetString(327894)))
            {
                return base.ProcessCommand(option);
            }
            if (option.IsFlag())
            {
                return showFraction.ToString();
            }
            showFraction = option.IsTruthy();
            return IEngineAccess.EmptyResult;
        }

        /// <summary>
        /// Clears both result strings before the base state, so a new wait in RunQuery starts from
        /// empty.
        /// </summary>
        internal void ResetState2()
        {
            localTime = "";
            utcTime = "";
            ((TraceRecorder)this).ResetState();
        }

        /// <summary>
        /// Clears the results and wakes all threads waiting on SyncRoot, under the same lock the
        /// wait uses.
        /// </summary>
        internal override void ReportFailure()
        {
            lock (SyncRoot)
            {
                base.ReportFailure();
                localTime = "";
                utcTime = "";
                NetworkHelpers.PulseAll(SyncRoot);
            }
        }

        /// <summary>
        /// requestMode is nonzero only while RunQuery is running.
        /// </summary>
        public bool IsIdle()
        {
            return requestMode == 0;
        }

        public void Query(int mode)
        {
            RunQuery(mode);
        }

        /// <summary>
        /// Mode 0 reports failure instead of querying; mode 2 also sets the system clock when the
        /// reply is parsed.
        /// </summary>
        private void RunQuery(int mode)
        {
            if (mode == 0)
            {
                ReportFailure();
                return;
            }
            lock (SyncRoot)
            {
                // Only one query may run at a time; a second concurrent call fails with code 1000
                // rather than waiting.
                if (requestMode != 0)
                {
                    throw new ProtocolException(1000, StringTable.StringLookup.GetString(327940));
                }
                ResetState2();
                requestMode = mode;
            }
            SetRemotePort(remotePort);
            SetRemoteHostName(server);
            GrowableByteBuffer request = new GrowableByteBuffer();
            try
            {
                // Version 1 sends a 48-byte request whose first byte is 27 and whose other bytes
                // are zero; any other version sends an encoded string from the string table.
                if (Version == 1)
                {
                    request.AppendByte(27);
                    for (int i = 1; i < 48; i++)
                    {
                        request.AppendByte(0);
                    }
                }
                else
                {
                    request.Append(StringUtil.EncodePlatform(StringTable.StringLookup.GetString(328028)));
                }
                SetActive2(true);
                Send(request.ToArray());
                lock (SyncRoot)
                {
                    // The loop exits only after OnDataReceived stores a non-empty UTC string; it
                    // is checked again each time WaitRemaining returns.
                    while (utcTime.Length == 0)
                    {
                        ((TraceRecorder)this).WaitRemaining();
                    }
                }
            }
            finally
            {
                // Runs even when sending or waiting throws, so the client becomes idle again and
                // can accept a new query.
                requestMode = 0;
                SetActive2(false);
            }
        }

        public string GetLocalTime()
        {
            return localTime;
        }

        public string GetUtcTime()
        {
            return utcTime;
        }

        /// <summary>
        /// Despite the name, this is the port passed to SetRemotePort by RunQuery.
        /// </summary>
        public int GetTimeout()
        {
            return remotePort;
        }

        public void SetTimeout(int value)
        {
            remotePort = value;
        }

        public string GetServer()
        {
            return server;
        }

        public void SetServer(string value)
        {
            server = value;
        }

        public int GetVersion()
        {
            return Version;
        }

        /// <summary>
        /// Only versions 0 and 1 are accepted, and each resets the port to 37 or 123, overwriting
        /// any custom value, so set the version before calling SetTimeout.
        /// </summary>
        public void SetVersion(int value)
        {
            if (value < 0 || value > 1)
            {
                throw new ProtocolException(202, StringTable.StringLookup.GetString(328042));
            }
            Version = value;
            if (value == 1)
            {
                SetTimeout(123);
            }
            else
            {
                SetTimeout(37);
            }
        }

        /// <summary>
        /// Errors are forwarded only when the owner passed to the constructor implements
        /// ErrorListener; otherwise they are dropped.
        /// </summary>
        public override void FireError(int code, string description)
        {
            if (errorListener != null)
            {
                errorListener.FireError(code, description);
            }
        }

        /// <summary>
        /// Version 1 replies need at least 44 bytes and others at least 4; shorter or null replies
        /// are ignored, which leaves RunQuery still waiting.
        /// </summary>
        public override void OnDataReceived(byte[] data, string host, int port)
        {
            if (data == null || data.Length < (Version == 1 ? 44 : 4))
            {
                return;
            }
            try
            {
                // Failures in turning the connection off are ignored so that parsing still goes
                // ahead.
                SetActive2(false);
            }
            catch (ProtocolException)
            {
            }
            int secondsOffset = 0;
            int fractionOffset = -1;
            if (Version == 1)
            {
                secondsOffset = 40;
                fractionOffset = 44;
            }
            // Reads 4 bytes at offset 0, or 40 for version 1, masked to an unsigned 32-bit second
            // count.
            long seconds = StringUtil.ReadLittleEndianLong(data, secondsOffset, 4) & 4294967295L;
            long fraction = 0L;
            // The fraction is only read when the reply has at least 48 bytes; otherwise it stays
            // 0.
            if (fractionOffset > 0 && data.Length >= fractionOffset + 4)
            {
                fraction = StringUtil.ReadLittleEndianLong(data, fractionOffset, 4) & 4294967295L;
                // Dividing by 2^32 gives a fraction of a second, rounded to four digits:
                // 2147483648 gives 0.5, then (0.5 + 0.00005) * 10000 = 5000.5, which is truncated
                // to 5000.
                double part = fraction / 4.294967296e+09;
                fraction = (long)((part + 5e-05) * 10000d);
            }
            CultureInfo culture = new CultureInfo(StringTable.StringLookup.GetString(299442), false);
            // The seconds count from this epoch; e.g. 3600 seconds adds 3,600,000 ms, one hour
            // after it.
            DateTime utc = new DateTime(1900, 1, 1, 0, 0, 0, 0, culture.Calendar);
            utc = utc.AddMilliseconds((double)(seconds * 1000L));
            DateTime local = utc.ToLocalTime();
            try
            {
                // A failure to set the clock is reported as error 700, but the result strings are
                // still filled.
                if (requestMode == 2)
                {
                    nsoftware.Sys.Internal.Public.CSystemTime.SetSystemTime(local);
                }
            }
            catch (Exception ex)
            {
                string message = StringTable.StringLookup.GetString(328080) + ProtocolException.MessageOf(ex);
                ReportException(new ProtocolException(700, message));
            }
            // Assigning a non-empty string here is what lets RunQuery's wait loop finish.
            utcTime = utc.ToString(StringTable.StringLookup.GetString(298650));
            if (showFraction)
            {
                utcTime = utcTime + StringTable.StringLookup.GetString(2440) + fraction.ToString(StringTable.StringLookup.GetString(328138));
            }
            localTime = local.ToString(StringTable.StringLookup.GetString(298650));
        }
    }
}
