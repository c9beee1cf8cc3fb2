using System;
using System.Collections;
using System.IO;
using System.Text;

namespace FileTransfer
{
    /// <summary>The callbacks the MIME engine makes on its component (Mime).</summary>
    internal interface IComponentCore
    {
        void FireError(int errorCode, string description);
        void FireHeader(int partIndex, string field, byte[] value);
        void FireProgress(int percentDone);
    }

    /// <summary>
    /// The MIME engine: encodes a list of parts (LinkDescriptor) into a multipart body and the
    /// headers that go with it, and decodes such a message back into its headers and parts. The
    /// part headers are those LinkDescriptor builds and reads; the transfer encoding follows the
    /// part's type index (1 quoted-printable, 2 base64, any other as it is). Decoded parts load
    /// their content from the message only when it is asked for (Transfer).
    /// </summary>
    internal sealed class UploadSession : TraceRecorder
    {
        private static readonly byte[] Dashes = new byte[] { (byte)'-', (byte)'-' };

        private IComponentCore events;
        private LinkDescriptor top;
        private ExtendedArrayList headers;
        private ExtendedArrayList parts;
        private byte[] content;
        private byte[] source;
        private StreamWrapper inputStream;
        private int maxItems;
        private bool reportProgress;

        public UploadSession(object owner, object syncRoot) : base(syncRoot)
        {
            events = owner as IComponentCore;
            maxItems = -1;
            reportProgress = true;
            RunSeek();
        }

        #region Message settings

        /// <summary>The boundary between parts; one is made at encoding when none is set.</summary>
        public string GetTargetName() { return top.Fragment2(); }
        public void SetLabel(string value) { top.SetFragment(value); }

        /// <summary>The message's content type.</summary>
        public string GetLabel() { return top.Scheme2(); }
        public void SetPath(string value) { top.Scheme = StringUtil.StringOrEmpty(value); }

        /// <summary>The content type's other attributes.</summary>
        public string GetPath() { return top.Options; }
        public void SetDescription(string value) { top.ParseOptions(StringUtil.StringOrEmpty(value)); }

        /// <summary>The encoded body, or the name of the file to decode from or encode to.</summary>
        public byte[] ReadContent() { return content; }
        public void SetContent(byte[] value) { content = StringUtil.CopyOrEmpty(value); }

        /// <summary>The message headers.</summary>
        public IList GetItems() { return headers; }
        public string GetRawValue() { return HeaderFieldList.ToHeaderString(headers); }
        public void SetRawValue(string value) { HeaderFieldList.ParseHeaders(headers, value); }

        /// <summary>The parts.</summary>
        public ExtendedArrayList GetItemList() { return parts; }

        /// <summary>The most parts a decoding keeps; -1 keeps all.</summary>
        public void SetMaxItems(int value) { maxItems = value; }
        public void SetReportProgress(bool value) { reportProgress = value; }

        /// <summary>Boundary attributes are written quoted.</summary>
        public bool GetSuspended() { return false; }

        #endregion

        #region Part settings

        private LinkDescriptor Part(int index)
        {
            if (index < 0 || index >= parts.GetCount())
            {
                throw new ProtocolException(1001, "No part at index " + index + ".");
            }
            return (LinkDescriptor)parts.GetAt(index);
        }

        public byte[] GetItemContent(int index) { return Part(index).GetContent(); }
        public void SetItemContent(int index, byte[] value) { Part(index).SetContent(value); }
        public void SetItemName(int index, string contentType) { Part(index).ParseScheme(contentType); }
        public void SetItemValue(int index, string attributes) { Part(index).ParseOptions(attributes); }
        public void SetItemNumber(int index, int encoding) { Part(index).SetTypeIndex(encoding); }
        public void SetItemHeader(int index, string fileName) { Part(index).Open(fileName); }
        public void SetItemTitle(int index, string contentId) { Part(index).SetLabel(contentId); }
        public void SetItemLabel(int index, string disposition) { Part(index).ParseAuthority(disposition); }
        public void SetItemPath(int index, string partHeaders) { Part(index).LoadEntries(partHeaders); }

        /// <summary>Drops the parts from the index on.</summary>
        public void RemoveItem(int index)
        {
            if (index >= 0 && index < parts.GetCount())
            {
                parts.RemoveRange(index, parts.GetCount() - index);
            }
        }

        #endregion

        #region Operations

        /// <summary>0 decodes from file, 1 from the string, 3 encodes to file, 4 to the string, 5 resets.</summary>
        public void RunOperation(int operation)
        {
            switch (operation)
            {
                case 0: BeginEncode(); break;
                case 1: BeginDecode(); break;
                case 3: RunMemoryWrite(); break;
                case 4: RunFileWrite(); break;
                case 5: RunSeek(); break;
            }
        }

        /// <summary>Decodes the message in the file that the content names.</summary>
        public void BeginEncode()
        {
            StreamWrapper file;
            try
            {
                file = new FileReadStream(StringUtil.DecodeDefault(content));
            }
            catch (IOException e)
            {
                throw new ProtocolException(303, ProtocolException.MessageOf(e));
            }
            Decode(ReadMessage(file, true));
        }

        /// <summary>Decodes the message held in the content.</summary>
        public void BeginDecode()
        {
            Decode(content);
        }

        /// <summary>Decodes the message the stream holds.</summary>
        public void SetInputStream(StreamWrapper stream)
        {
            inputStream = stream;
            Decode(ReadMessage(stream, false));
        }

        /// <summary>Encodes into the file that the content names.</summary>
        public void RunMemoryWrite()
        {
            StreamWrapper file;
            try
            {
                file = new FileWriteStream(StringUtil.DecodeDefault(content));
            }
            catch (IOException e)
            {
                throw new ProtocolException(303, ProtocolException.MessageOf(e));
            }
            try
            {
                Encode(file);
            }
            finally
            {
                file.CloseInner();
            }
        }

        /// <summary>Encodes into the content.</summary>
        public void RunFileWrite()
        {
            MemoryStream memory = new MemoryStream();
            Encode(new StreamWrapper(memory));
            content = memory.ToArray();
        }

        /// <summary>Encodes into the stream.</summary>
        public void SetOutputStream(StreamWrapper stream)
        {
            Encode(stream);
            stream.FlushInner();
        }

        /// <summary>Clears the message, its headers and parts.</summary>
        public void RunSeek()
        {
            top = new LinkDescriptor(true, this);
            headers = new ExtendedArrayList();
            parts = new ExtendedArrayList();
            content = IEngineAccess.EmptyBytes;
            source = null;
            inputStream = null;
        }

        #endregion

        #region Encoding

        private void Encode(StreamWrapper output)
        {
            if (top.Fragment2().Length == 0)
            {
                top.SetFragment(Guid.NewGuid().ToString("N"));
            }
            if (top.Scheme2().Length == 0)
            {
                // A message without a content type of its own is a mixed multipart.
                top.Scheme = StringTable.StringLookup.GetString(320232);
            }
            byte[] boundary = StringUtil.EncodeDefault(top.Fragment2());
            byte[] crlf = IEngineAccess.CrLfBytes;
            int count = parts.GetCount();
            try
            {
                RaiseProgress(0);
                for (int i = 0; i < count; i++)
                {
                    LinkDescriptor part = (LinkDescriptor)parts.GetAt(i);
                    output.Write(Dashes);
                    output.Write(boundary);
                    output.Write(crlf);
                    output.Write(StringUtil.EncodeDefault(part.Serialize()));
                    output.Write(crlf);
                    output.Write(EncodeBody(ReadPart(part), part.TypeIndex2()));
                    output.Write(crlf);
                    RaiseProgress((i + 1) * 100 / (count + 1));
                }
                output.Write(Dashes);
                output.Write(boundary);
                output.Write(Dashes);
                output.Write(crlf);
                RaiseProgress(100);
            }
            catch (IOException e)
            {
                throw new ProtocolException(304, ProtocolException.MessageOf(e));
            }
            top.Parameters.Clear();
            headers = new ExtendedArrayList(top.Entries());
        }

        /// <summary>A part's bytes: its stream, else its file, else its content.</summary>
        private static byte[] ReadPart(LinkDescriptor part)
        {
            if (part.GetInput() != null)
            {
                return ReadAll(part.GetInput(), false);
            }
            if (part.Content.Length == 0 && part.Url.Length > 0)
            {
                try
                {
                    return ReadAll(new FileReadStream(part.Url), true);
                }
                catch (IOException e)
                {
                    throw new ProtocolException(303, ProtocolException.MessageOf(e));
                }
            }
            return part.GetContent();
        }

        private static byte[] EncodeBody(byte[] data, int encoding)
        {
            switch (encoding)
            {
                case 1: return EncodeQuotedPrintable(data);
                case 2: return StringUtil.EncodeDefault(Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks));
                default: return data;
            }
        }

        private static byte[] EncodeQuotedPrintable(byte[] data)
        {
            StringBuilder text = new StringBuilder();
            int lineLength = 0;
            for (int i = 0; i < data.Length; i++)
            {
                byte b = data[i];
                if (b == '\r' && i + 1 < data.Length && data[i + 1] == '\n')
                {
                    text.Append("\r\n");
                    lineLength = 0;
                    i++;
                    continue;
                }
                bool lineEnd = i + 1 == data.Length || data[i + 1] == '\r';
                string piece = (b >= 33 && b <= 126 && b != '=') || ((b == ' ' || b == '\t') && !lineEnd)
                    ? ((char)b).ToString()
                    : "=" + b.ToString("X2");
                if (lineLength + piece.Length > 75)
                {
                    text.Append("=\r\n");
                    lineLength = 0;
                }
                text.Append(piece);
                lineLength += piece.Length;
            }
            return StringUtil.EncodeDefault(text.ToString());
        }

        #endregion

        #region Decoding

        private void Decode(byte[] message)
        {
            source = message ?? IEngineAccess.EmptyBytes;
            parts = new ExtendedArrayList();
            int bodyStart = 0;
            if (headers.GetCount() == 0)
            {
                int end = IndexOf(source, StringUtil.EncodeDefault("\r\n\r\n"), 0);
                if (end >= 0)
                {
                    HeaderFieldList.ParseHeaders(headers, StringUtil.DecodeDefault(StringUtil.SafeSubarray(source, 0, end)));
                    bodyStart = end + 4;
                }
            }
            string headerText = GetRawValue();
            top = new LinkDescriptor(true, this);
            top.LoadEntries(headerText);
            FireHeaders(-1, headers);

            string boundaryText = top.Fragment2();
            if (boundaryText.Length == 0)
            {
                // The boundary attribute is read through the header texts; when it does not come
                // out of them, the body's first delimiter line gives it.
                int dashes = IndexOf(source, Dashes, bodyStart);
                int lineEnd = dashes < 0 ? -1 : IndexOf(source, IEngineAccess.CrLfBytes, dashes);
                if (dashes >= 0 && lineEnd > dashes + 2 && (dashes == bodyStart || (source[dashes - 1] == '\n' && source[dashes - 2] == '\r')))
                {
                    boundaryText = StringUtil.DecodeDefault(StringUtil.SafeSubarray(source, dashes + 2, lineEnd - dashes - 2));
                    top.SetFragment(boundaryText);
                }
            }
            if (boundaryText.Length == 0)
            {
                AddPart(headerText, bodyStart, source.Length);
            }
            else
            {
                byte[] delimiter = StringUtil.EncodeDefault("--" + boundaryText);
                int position = IndexOf(source, delimiter, bodyStart);
                while (position >= 0)
                {
                    int lineEnd = IndexOf(source, IEngineAccess.CrLfBytes, position);
                    bool last = position + delimiter.Length + 1 < source.Length
                        && source[position + delimiter.Length] == '-' && source[position + delimiter.Length + 1] == '-';
                    if (last || lineEnd < 0 || (maxItems >= 0 && parts.GetCount() >= maxItems))
                    {
                        break;
                    }
                    int partStart = lineEnd + 2;
                    int next = IndexOf(source, delimiter, partStart);
                    int partEnd = next < 0 ? source.Length : next;
                    // The line break before the next delimiter belongs to the delimiter.
                    if (partEnd - 2 >= partStart && source[partEnd - 2] == '\r' && source[partEnd - 1] == '\n')
                    {
                        partEnd -= 2;
                    }
                    // The part's headers end at its first empty line.
                    string partHeaders = IEngineAccess.EmptyText;
                    int contentStart = partStart;
                    int headersEnd = IndexOf(source, StringUtil.EncodeDefault("\r\n\r\n"), partStart);
                    if (partEnd - partStart >= 2 && source[partStart] == '\r' && source[partStart + 1] == '\n')
                    {
                        contentStart = partStart + 2;
                    }
                    else if (headersEnd >= 0 && headersEnd < partEnd)
                    {
                        partHeaders = StringUtil.DecodeDefault(StringUtil.SafeSubarray(source, partStart, headersEnd - partStart));
                        contentStart = headersEnd + 4;
                    }
                    AddPart(partHeaders, contentStart, partEnd);
                    position = next;
                }
            }
            RaiseProgress(100);
        }

        private void AddPart(string partHeaders, int start, int end)
        {
            LinkDescriptor part = new LinkDescriptor(false, this);
            part.LoadEntries(partHeaders);
            part.StartOffset = start;
            part.Size = Math.Max(0, end - start);
            parts.Append(part);
            FireHeaders(parts.GetCount() - 1, part.Entries());
        }

        private void FireHeaders(int partIndex, ExtendedArrayList list)
        {
            if (events == null)
            {
                return;
            }
            for (int i = 0; i < list.GetCount(); i++)
            {
                NameValue header = (NameValue)list.GetAt(i);
                events.FireHeader(partIndex, header.GetName(), StringUtil.EncodeDefault(header.GetValue()));
            }
        }

        /// <summary>Fills a decoded part's content from the message.</summary>
        public void Transfer(LinkDescriptor part, bool encoded)
        {
            if (source == null || part.StartOffset < 0)
            {
                return;
            }
            byte[] raw = StringUtil.SafeSubarray(source, (int)part.StartOffset, (int)part.Size);
            switch (part.TypeIndex2())
            {
                case 1: part.Content = DecodeQuotedPrintable(raw); break;
                case 2: part.Content = StringUtil.DecodeBase64Bytes(raw); break;
                default: part.Content = raw; break;
            }
        }

        private static byte[] DecodeQuotedPrintable(byte[] data)
        {
            MemoryStream result = new MemoryStream();
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != '=')
                {
                    result.WriteByte(data[i]);
                }
                else if (i + 2 < data.Length && data[i + 1] == '\r' && data[i + 2] == '\n')
                {
                    i += 2;
                }
                else if (i + 2 < data.Length && Uri.IsHexDigit((char)data[i + 1]) && Uri.IsHexDigit((char)data[i + 2]))
                {
                    result.WriteByte((byte)Convert.ToInt32(((char)data[i + 1]).ToString() + (char)data[i + 2], 16));
                    i += 2;
                }
                else
                {
                    result.WriteByte(data[i]);
                }
            }
            return result.ToArray();
        }

        #endregion

        #region Helpers

        /// <summary>Reads a message in, reporting progress while its length is known.</summary>
        private byte[] ReadMessage(StreamWrapper input, bool close)
        {
            long length = input.IsSeekable() ? input.RemainingLength() : 0;
            return ReadAll(length > 0 ? new ThrottledStream(input, length, 0, 100, this, SyncRoot) : input, close);
        }

        /// <summary>Reads a stream to its end.</summary>
        private static byte[] ReadAll(StreamWrapper input, bool close)
        {
            MemoryStream data = new MemoryStream();
            byte[] buffer = new byte[8192];
            try
            {
                int count;
                while ((count = input.ReadBlock(buffer, 0, buffer.Length)) > 0)
                {
                    data.Write(buffer, 0, count);
                }
            }
            catch (IOException e)
            {
                throw new ProtocolException(305, ProtocolException.MessageOf(e));
            }
            finally
            {
                if (close)
                {
                    input.CloseInner();
                }
            }
            return data.ToArray();
        }

        private static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            return GrowableByteBuffer.IndexOfSequence(data, pattern, start, data.Length);
        }

        /// <summary>Reports progress to the component (ThrottledStream calls it while reading).</summary>
        public void RaiseProgress(int percent)
        {
            if (reportProgress && events != null)
            {
                events.FireProgress(percent);
            }
        }

        public override void FireError(int errorCode, string description)
        {
            if (events != null)
            {
                events.FireError(errorCode, description);
            }
        }

        /// <summary>An error thrown by an event handler is kept until the caller's next check.</summary>
        public void ReportError(ProtocolException error) { this.SetLastError(error); }

        #endregion
    }
}
