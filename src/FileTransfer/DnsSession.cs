using System;
using System.Collections;

namespace FileTransfer
{
    /// <summary>The callbacks the DNS engine makes on its component (Dns).</summary>
    internal interface IDnsEngine
    {
        void FireError(int errorCode, string description);
        void FireResponse(int requestId, string domain, int statusCode, string description, bool authoritative);
    }

    /// <summary>
    /// The DNS client engine: on the resolver's UDP port (DnsResolver finds the server), it sends a
    /// query of the chosen type, waits for the answer with the same id, keeps the records of the
    /// chosen section (0 answer, 1 authority, 2 additional) as DnsRecord and raises the response.
    /// </summary>
    internal sealed class DnsSession : DnsResolver
    {
        private IDnsEngine events;
        private int queryType;
        private int recordSource;
        private bool recursive;
        private int statusCode;
        private string status;
        private ExtendedArrayList records;

        public DnsSession(object owner, object syncRoot) : base(owner, syncRoot)
        {
            events = owner as IDnsEngine;
            queryType = 1;
            recordSource = 0;
            recursive = true;
            statusCode = 0;
            status = IEngineAccess.EmptyText;
            records = new ExtendedArrayList();
        }

        #region Settings

        public void SetTarget(string server) { SetServer(server); }
        public string GetLocalHost() { return GetLocalAddress(); }
        public void SetLocalHost(string value) { SetLocalAddress(value); }

        /// <summary>The query type (1 is an address).</summary>
        public new int IsActive() { return queryType; }
        public void SetLevel(int value) { queryType = value; }

        /// <summary>The section whose records are kept.</summary>
        public new int GetAddressFamily() { return recordSource; }
        public void SetCurrentIndex(int value)
        {
            if (value < 0 || value > 2)
            {
                throw new ProtocolException(202, "The record source is outside of the valid range.");
            }
            recordSource = value;
        }

        /// <summary>Whether the server is asked to recurse.</summary>
        public new bool SelectAddress() { return recursive; }
        public void SetActive5(bool value) { recursive = value; }

        #endregion

        #region Result

        public new string CaptureStartTicks() { return status; }
        public new int IsBindingAllowed() { return statusCode; }

        /// <summary>The records of the last response.</summary>
        public new IList GetTypeOfService() { return records; }

        /// <summary>The text of one field of a record.</summary>
        public string ReadValue(int recordIndex, string fieldName)
        {
            if (recordIndex < 0 || recordIndex >= records.GetCount())
            {
                throw new ProtocolException(221, "No record at index " + recordIndex + ".");
            }
            return StringUtil.DecodeDefault(((DnsRecord)records.GetAt(recordIndex)).FindRdata(fieldName));
        }

        #endregion

        /// <summary>Sends a query and, with a timeout set, waits for its response.</summary>
        public void Request(string domain)
        {
            lock (SyncRoot)
            {
                if (pendingId > 0)
                {
                    throw new ProtocolException(530, "Another request is already in progress.");
                }
                records = new ExtendedArrayList();
                statusCode = 0;
                status = IEngineAccess.EmptyText;
                int id = messageId;
                GrowableByteBuffer packet = new GrowableByteBuffer();
                packet.AppendByte((byte)(id >> 8)).AppendByte((byte)id);
                packet.AppendByte((byte)(recursive ? 0x01 : 0x00)).AppendByte(0);
                packet.AppendByte(0).AppendByte(1).AppendByte(0).AppendByte(0).AppendByte(0).AppendByte(0).AppendByte(0).AppendByte(0);
                foreach (string label in StringUtil.StringOrEmpty(domain).TrimEnd('.').Split('.'))
                {
                    byte[] bytes = StringUtil.EncodeDefault(label);
                    if (bytes.Length == 0 || bytes.Length > 63)
                    {
                        throw new ProtocolException(202, "Invalid domain name.");
                    }
                    packet.AppendByte((byte)bytes.Length).Append(bytes);
                }
                packet.AppendByte(0);
                packet.AppendByte((byte)(queryType >> 8)).AppendByte((byte)queryType).AppendByte(0).AppendByte(1);

                messageId = (messageId + 1) & 0x7fff;
                if (messageId == 0)
                {
                    messageId = 1;
                }
                if (Attempts > 0)
                {
                    pendingId = id;
                }
                try
                {
                    long startTime = Utilities.GetUnixTimeMilliseconds();
                    if (!((UdpSocket)this).IsActive())
                    {
                        SetActive2(true);
                    }
                    Send(packet.ToArray());
                    while (((UdpSocket)this).IsActive() && pendingId != 0)
                    {
                        int remaining = (int)(startTime + Attempts * PollInterval - Utilities.GetUnixTimeMilliseconds());
                        if (remaining <= 0)
                        {
                            throw new ProtocolException(201, "Time out.");
                        }
                        WaitMilliseconds(remaining);
                    }
                }
                finally
                {
                    pendingId = 0;
                }
            }
        }

        /// <summary>Stops waiting for the pending response (the Interrupt method).</summary>
        public new void GetConnectToRemote()
        {
            lock (SyncRoot)
            {
                pendingId = 0;
                NetworkHelpers.PulseAll(SyncRoot);
            }
        }

        public override void OnDataReceived(byte[] b, string sender, int port)
        {
            if (b.Length < 12)
            {
                return;
            }
            int id = StringUtil.ReadBigEndianInt(b, 0, 2);
            bool authoritative = (b[2] & 0x04) != 0;
            int rcode = b[3] & 15;
            int[] counts = new int[4];
            for (int i = 0; i < 4; i++)
            {
                counts[i] = StringUtil.ReadBigEndianInt(b, 4 + 2 * i, 2);
            }
            int offset = 12;
            TextBuffer domain = new TextBuffer();
            for (int i = 0; i < counts[0]; i++)
            {
                offset = ReadName(b, offset, i == 0 ? domain : new TextBuffer()) + 4;
            }
            ExtendedArrayList found = new ExtendedArrayList();
            for (int section = 0; section < 3; section++)
            {
                for (int i = 0; i < counts[section + 1] && offset < b.Length; i++)
                {
                    TextBuffer name = new TextBuffer();
                    offset = ReadName(b, offset, name);
                    if (offset + 10 > b.Length)
                    {
                        offset = b.Length;
                        break;
                    }
                    int type = StringUtil.ReadBigEndianInt(b, offset, 2);
                    int recordClass = StringUtil.ReadBigEndianInt(b, offset + 2, 2);
                    int ttl = StringUtil.ReadBigEndianInt(b, offset + 4, 4);
                    int length = StringUtil.ReadBigEndianInt(b, offset + 8, 2);
                    offset += 10;
                    if (offset + length > b.Length)
                    {
                        offset = b.Length;
                        break;
                    }
                    if (section == recordSource)
                    {
                        found.Append(new DnsRecord(b, offset, length, name.ToText(), recordClass, ttl, type));
                    }
                    offset += length;
                }
            }
            lock (SyncRoot)
            {
                records = found;
                statusCode = rcode;
                switch (rcode)
                {
                    case 0: status = counts[1] == 0 ? IEngineAccess.NoAnswerText : IEngineAccess.EmptyText; break;
                    case 1: status = IEngineAccess.FormatErrorText; break;
                    case 2: status = IEngineAccess.ServerFailureText; break;
                    case 3: status = IEngineAccess.NameErrorText; break;
                    case 4: status = IEngineAccess.NotImplementedText; break;
                    case 5: status = IEngineAccess.RefusedText; break;
                    default: status = IEngineAccess.UnknownErrorText; break;
                }
                if (id == pendingId)
                {
                    pendingId = 0;
                    NetworkHelpers.PulseAll(SyncRoot);
                }
            }
            if (events != null)
            {
                events.FireResponse(id, domain.ToText(), rcode, status, authoritative);
            }
        }

        public override void FireError(int code, string description)
        {
            pendingId = 0;
            if (events != null)
            {
                events.FireError(code, description);
            }
        }

        /// <summary>An error thrown by an event handler is kept until the caller's next check.</summary>
        public void ReportError(ProtocolException error) { this.SetLastError(error); }
    }
}
