using System;
using System.Collections;
using System.Text;

namespace FileTransfer
{
    /// <summary>The callbacks the SMPP engine makes on its component (Smpp).</summary>
    internal interface IRuntimeComponent
    {
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireError(int errorCode, string description);
        void FireMessageIn(string sourceAddress, string scheduleDeliveryTime, string validityPeriod, string message, int messagePart, int messagePartCount, int messagePartReference, string destinationAddress, int[] responseErrorCode);
        void FireMessageStatus(string messageId, int messageState, int messageError, string finalDate);
        void FirePITrail(int direction, byte[] PDU, int commandLength, int commandId, string commandDescription, string commandStatus, int sequenceNumber);
        void FireReadyToSend();
    }

    /// <summary>
    /// The SMPP client engine (ESME): binds as a transceiver to the SMSC, sends submit_sm (or
    /// submit_multi for several recipients), data_sm, query_sm, cancel_sm, replace_sm,
    /// enquire_link and any other command, each waiting for its response; answers the SMSC's
    /// deliver_sm, enquire_link and unbind. Every PDU in or out is shown to the component.
    /// </summary>
    internal sealed class SmppEngine : ProxySocketClient
    {
        private const uint BindTransceiver = 0x09, Unbind = 0x06, SubmitSm = 0x04, DeliverSm = 0x05, QuerySm = 0x03,
            CancelSm = 0x08, ReplaceSm = 0x07, EnquireLink = 0x15, SubmitMulti = 0x21, DataSm = 0x103, Response = 0x80000000;

        private static readonly byte[] Versions = new byte[] { 0x50, 0x34, 0x33 };
        private static readonly string[] ServiceTypes = new string[] { "", "CMT", "CPT", "VMN", "VMA", "WAP", "USSD" };

        private IRuntimeComponent events;
        private ExtendedArrayList recipients;
        private string expiration, scheduled, messageId, password, sender, server, systemType, userId;
        private int priority, serviceType, port, version, protocol;
        private bool bound;
        private int sequence;
        private Hashtable responses;
        private GrowableByteBuffer incoming;

        public SmppEngine(object owner, object syncRoot) : base(null, syncRoot)
        {
            events = owner as IRuntimeComponent;
            recipients = new ExtendedArrayList();
            expiration = scheduled = messageId = password = sender = server = systemType = userId = IEngineAccess.EmptyText;
            priority = 1;
            port = 2775;
            responses = new Hashtable();
            incoming = new GrowableByteBuffer();
        }

        #region Settings

        public IList GetRecipients() { return recipients; }
        public bool IsConnected() { return bound && ResetState(); }
        public bool IsNotWaiting() { return !waiting; }
        public string GetExpiration() { return expiration; }
        public void SetExpiration(string value) { expiration = StringUtil.StringOrEmpty(value); }
        public string GetMessageId() { return messageId; }
        public void SetScheduled(string value) { scheduled = StringUtil.StringOrEmpty(value); }
        public string GetScheduled() { return scheduled; }
        public int GetPriority() { return priority; }
        public void SetPriority(int value) { priority = value; }
        public int GetServiceType() { return serviceType; }
        public void SetServiceType(int value) { serviceType = value; }
        public string GetSystemType() { return systemType; }
        public void SetSystemType(string value) { systemType = StringUtil.StringOrEmpty(value); }
        public string GetPassword() { return password; }
        public void SetPassword(string value) { password = StringUtil.StringOrEmpty(value); }
        public int GetPort() { return port; }
        public void SetPort(int value) { port = value; }
        public int GetProtocol() { return protocol; }
        public void SetProtocol(int value) { protocol = value; }
        public string GetSender() { return sender; }
        public void SetSender(string value) { sender = StringUtil.StringOrEmpty(value); }
        public string GetServer() { return server; }
        public void SetServer(string value) { server = StringUtil.StringOrEmpty(value); }
        public string GetUserId() { return userId; }
        public void SetUserId(string value) { userId = StringUtil.StringOrEmpty(value); }
        public int GetVersion() { return version; }
        public void SetVersion(int value) { version = value; }

        /// <summary>Adds a recipient (type 0 an address, 1 a distribution list).</summary>
        public void AddRecipient(int recipientType, string address) { recipients.Append(new NamedLevel(address, recipientType)); }

        #endregion

        #region Operations

        /// <summary>Connects to the SMSC and binds as a transceiver.</summary>
        public void Connect(string user, string secret)
        {
            userId = StringUtil.StringOrEmpty(user);
            password = StringUtil.StringOrEmpty(secret);
            lock (SyncRoot)
            {
                SetProxyHost(server);
                SetProxyPort(port);
                SetActive3(true);
                while (IsHandshaking())
                {
                    ((TraceRecorder)this).WaitRemaining();
                }
                if (!ResetState())
                {
                    throw PendingError ?? new ProtocolException(32000, "Connection failed.");
                }
                GrowableByteBuffer body = new GrowableByteBuffer();
                CString(body, userId);
                CString(body, password);
                CString(body, systemType);
                body.AppendByte(version >= 0 && version < Versions.Length ? Versions[version] : (byte)version);
                body.AppendByte(0).AppendByte(0);
                CString(body, "");
                try
                {
                    Request(BindTransceiver, body.ToArray());
                }
                catch (ProtocolException)
                {
                    CloseQuietly();
                    throw;
                }
                bound = true;
            }
        }

        /// <summary>Unbinds and disconnects.</summary>
        public void Disconnect()
        {
            lock (SyncRoot)
            {
                try
                {
                    if (bound && ResetState())
                    {
                        Request(Unbind, IEngineAccess.EmptyBytes);
                    }
                }
                finally
                {
                    bound = false;
                    SetActive3(false);
                }
            }
        }

        /// <summary>Sends a message to the recipients; returns its id.</summary>
        public string SendMessage(string message)
        {
            if (recipients.GetCount() == 0)
            {
                throw new ProtocolException(2, "No recipients.");
            }
            byte[] text = TextCodec.EncodeText(message, GetCharset());
            GrowableByteBuffer body = new GrowableByteBuffer();
            CString(body, ServiceType());
            body.AppendByte(0).AppendByte(0);
            CString(body, sender);
            uint command = SubmitSm;
            if (recipients.GetCount() == 1)
            {
                body.AppendByte(0).AppendByte(0);
                CString(body, ((NamedLevel)recipients.GetAt(0)).GetName());
            }
            else
            {
                command = SubmitMulti;
                body.AppendByte((byte)recipients.GetCount());
                for (int i = 0; i < recipients.GetCount(); i++)
                {
                    NamedLevel recipient = (NamedLevel)recipients.GetAt(i);
                    if (recipient.GetLevel() == 0)
                    {
                        body.AppendByte(1).AppendByte(0).AppendByte(0);
                    }
                    else
                    {
                        body.AppendByte(2);
                    }
                    CString(body, recipient.GetName());
                }
            }
            body.AppendByte(0).AppendByte(0).AppendByte((byte)priority);
            CString(body, scheduled);
            CString(body, expiration);
            body.AppendByte(0).AppendByte(0).AppendByte(0).AppendByte(0);
            AppendShortMessage(body, text);
            return SetMessageId(Request(command, body.ToArray()));
        }

        /// <summary>Sends data to the first recipient with data_sm; returns the message id.</summary>
        public string SendDataMessage(byte[] data)
        {
            if (recipients.GetCount() == 0)
            {
                throw new ProtocolException(2, "No recipients.");
            }
            GrowableByteBuffer body = new GrowableByteBuffer();
            CString(body, ServiceType());
            body.AppendByte(0).AppendByte(0);
            CString(body, sender);
            body.AppendByte(0).AppendByte(0);
            CString(body, ((NamedLevel)recipients.GetAt(0)).GetName());
            body.AppendByte(0).AppendByte(0).AppendByte(0);
            AppendPayload(body, StringUtil.CopyOrEmpty(data));
            return SetMessageId(Request(DataSm, body.ToArray()));
        }

        /// <summary>Asks the state of a message; the answer comes as a message status.</summary>
        public void QueryMessage(string id)
        {
            GrowableByteBuffer body = new GrowableByteBuffer();
            CString(body, id);
            body.AppendByte(0).AppendByte(0);
            CString(body, sender);
            byte[] reply = Request(QuerySm, body.ToArray());
            int offset = 0;
            string replyId = ReadCString(reply, ref offset);
            string finalDate = ReadCString(reply, ref offset);
            int state = offset < reply.Length ? reply[offset] : 0;
            int error = offset + 1 < reply.Length ? reply[offset + 1] : 0;
            if (events != null)
            {
                events.FireMessageStatus(replyId, state, error, finalDate);
            }
        }

        /// <summary>Cancels a message sent to the first recipient.</summary>
        public void CancelMessage(string id)
        {
            GrowableByteBuffer body = new GrowableByteBuffer();
            CString(body, ServiceType());
            CString(body, id);
            body.AppendByte(0).AppendByte(0);
            CString(body, sender);
            body.AppendByte(0).AppendByte(0);
            CString(body, recipients.GetCount() > 0 ? ((NamedLevel)recipients.GetAt(0)).GetName() : "");
            Request(CancelSm, body.ToArray());
        }

        /// <summary>Replaces the text of a message not yet delivered.</summary>
        public void ReplaceMessage(string id, string message)
        {
            GrowableByteBuffer body = new GrowableByteBuffer();
            CString(body, id);
            body.AppendByte(0).AppendByte(0);
            CString(body, sender);
            CString(body, scheduled);
            CString(body, expiration);
            body.AppendByte(0).AppendByte(0);
            byte[] text = TextCodec.EncodeText(message, GetCharset());
            if (text.Length > 254)
            {
                throw new ProtocolException(2, "The message is too long to replace.");
            }
            body.AppendByte((byte)text.Length).Append(text);
            Request(ReplaceSm, body.ToArray());
        }

        /// <summary>Checks that the link is alive.</summary>
        public void CheckLink() { Request(EnquireLink, IEngineAccess.EmptyBytes); }

        /// <summary>Sends any command; returns the body of its response.</summary>
        public byte[] SendCommand(int commandId, byte[] payload) { return Request((uint)commandId, StringUtil.CopyOrEmpty(payload)); }

        #endregion

        #region PDUs

        private bool waiting;

        private byte[] Request(uint commandId, byte[] body)
        {
            lock (SyncRoot)
            {
                if (!ResetState())
                {
                    throw new ProtocolException(1117, "Not connected.");
                }
                int seq = sequence = (sequence % 0x7fffffff) + 1;
                bool resetNeeded = Attempts > 0 && StartTicks == 0;
                if (resetNeeded)
                {
                    ResetProtocol();
                }
                waiting = true;
                try
                {
                    Send(commandId, 0, seq, body);
                    while (!responses.ContainsKey(seq))
                    {
                        if (!ResetState())
                        {
                            throw PendingError ?? new ProtocolException(32000, "The connection closed.");
                        }
                        ((TraceRecorder)this).WaitRemaining();
                    }
                }
                finally
                {
                    waiting = false;
                    if (resetNeeded)
                    {
                        StartTicks = 0;
                    }
                }
                byte[] pdu = (byte[])responses[seq];
                responses.Remove(seq);
                int status = ReadInt(pdu, 8);
                if (status != 0)
                {
                    throw new ProtocolException(status, "SMPP command " + Describe((uint)ReadInt(pdu, 4)) + " failed with status 0x" + status.ToString("X8") + ".");
                }
                return StringUtil.SafeSubarray(pdu, 16, pdu.Length - 16);
            }
        }

        private void Send(uint commandId, int status, int seq, byte[] body)
        {
            GrowableByteBuffer pdu = new GrowableByteBuffer();
            AppendInt(pdu, 16 + body.Length);
            AppendInt(pdu, (int)commandId);
            AppendInt(pdu, status);
            AppendInt(pdu, seq);
            pdu.Append(body);
            byte[] bytes = pdu.ToArray();
            Trail(0, bytes);
            SendData(bytes);
        }

        public override void NotifyDataIn(byte[] text, bool endOfLine)
        {
            incoming.Append(text);
            while (incoming.Length() >= 16)
            {
                byte[] head = incoming.Slice(0, 4);
                int length = ReadInt(head, 0);
                if (incoming.Length() < length)
                {
                    break;
                }
                byte[] pdu = incoming.Slice(0, Math.Max(length, 16));
                incoming.RemoveRange(0, Math.Max(length, 16));
                Trail(1, pdu);
                Handle(pdu);
            }
        }

        private void Handle(byte[] pdu)
        {
            uint commandId = (uint)ReadInt(pdu, 4);
            int seq = ReadInt(pdu, 12);
            if ((commandId & Response) != 0)
            {
                lock (SyncRoot)
                {
                    responses[seq] = pdu;
                    NetworkHelpers.PulseAll(SyncRoot);
                }
                return;
            }
            switch (commandId)
            {
                case DeliverSm:
                case DataSm:
                    int[] status = new int[] { 0 };
                    try
                    {
                        Deliver(commandId, pdu, status);
                    }
                    catch (Exception)
                    {
                        status[0] = 0x08;
                    }
                    Send(commandId | Response, status[0], seq, new byte[] { 0 });
                    break;
                case EnquireLink:
                    Send(EnquireLink | Response, 0, seq, IEngineAccess.EmptyBytes);
                    break;
                case Unbind:
                    Send(Unbind | Response, 0, seq, IEngineAccess.EmptyBytes);
                    bound = false;
                    CloseQuietly();
                    break;
                default:
                    Send(Response, 0x03, seq, IEngineAccess.EmptyBytes);
                    break;
            }
        }

        /// <summary>Raises a message the SMSC delivers.</summary>
        private void Deliver(uint commandId, byte[] pdu, int[] status)
        {
            int offset = 16;
            ReadCString(pdu, ref offset);
            offset += 2;
            string source = ReadCString(pdu, ref offset);
            offset += 2;
            string destination = ReadCString(pdu, ref offset);
            string schedule = IEngineAccess.EmptyText, validity = IEngineAccess.EmptyText;
            byte[] text = IEngineAccess.EmptyBytes;
            if (commandId == DeliverSm)
            {
                offset += 3;
                schedule = ReadCString(pdu, ref offset);
                validity = ReadCString(pdu, ref offset);
                offset += 4;
                int length = pdu[offset++];
                text = StringUtil.SafeSubarray(pdu, offset, length);
                offset += length;
            }
            else
            {
                offset += 3;
            }
            int reference = 0, count = 0, part = 0;
            while (offset + 4 <= pdu.Length)
            {
                int tag = (pdu[offset] << 8) | pdu[offset + 1];
                int length = (pdu[offset + 2] << 8) | pdu[offset + 3];
                byte[] value = StringUtil.SafeSubarray(pdu, offset + 4, length);
                offset += 4 + length;
                switch (tag)
                {
                    case 0x0424: text = value; break;
                    case 0x020C: reference = value.Length >= 2 ? (value[0] << 8) | value[1] : 0; break;
                    case 0x020E: count = value.Length > 0 ? value[0] : 0; break;
                    case 0x020F: part = value.Length > 0 ? value[0] : 0; break;
                }
            }
            if (events != null)
            {
                events.FireMessageIn(source, schedule, validity, TextCodec.DecodeText(text, GetCharset()), part, count, reference, destination, status);
            }
        }

        private void Trail(int direction, byte[] pdu)
        {
            if (events != null)
            {
                int status = ReadInt(pdu, 8);
                events.FirePITrail(direction, pdu, ReadInt(pdu, 0), ReadInt(pdu, 4), Describe((uint)ReadInt(pdu, 4)), "0x" + status.ToString("X8"), ReadInt(pdu, 12));
            }
        }

        private static string Describe(uint commandId)
        {
            string name;
            switch (commandId & ~Response)
            {
                case BindTransceiver: name = "bind_transceiver"; break;
                case Unbind: name = "unbind"; break;
                case SubmitSm: name = "submit_sm"; break;
                case DeliverSm: name = "deliver_sm"; break;
                case QuerySm: name = "query_sm"; break;
                case CancelSm: name = "cancel_sm"; break;
                case ReplaceSm: name = "replace_sm"; break;
                case EnquireLink: name = "enquire_link"; break;
                case SubmitMulti: name = "submit_multi"; break;
                case DataSm: name = "data_sm"; break;
                case 0: name = "generic_nack"; break;
                default: name = "0x" + commandId.ToString("X8"); break;
            }
            return (commandId & Response) != 0 && commandId != Response ? name + "_resp" : name;
        }

        #endregion

        #region Helpers

        private string ServiceType()
        {
            return serviceType >= 0 && serviceType < ServiceTypes.Length ? ServiceTypes[serviceType] : "";
        }

        private string SetMessageId(byte[] reply)
        {
            int offset = 0;
            messageId = ReadCString(reply, ref offset);
            return messageId;
        }

        /// <summary>Up to 254 bytes go in short_message; more go in the message_payload parameter.</summary>
        private static void AppendShortMessage(GrowableByteBuffer body, byte[] text)
        {
            if (text.Length <= 254)
            {
                body.AppendByte((byte)text.Length).Append(text);
            }
            else
            {
                body.AppendByte(0);
                AppendPayload(body, text);
            }
        }

        private static void AppendPayload(GrowableByteBuffer body, byte[] data)
        {
            body.AppendByte(0x04).AppendByte(0x24).AppendByte((byte)(data.Length >> 8)).AppendByte((byte)data.Length).Append(data);
        }

        private static void CString(GrowableByteBuffer body, string value)
        {
            body.Append(Encoding.ASCII.GetBytes(value ?? "")).AppendByte(0);
        }

        private static string ReadCString(byte[] data, ref int offset)
        {
            int start = Math.Min(offset, data.Length);
            int end = Array.IndexOf(data, (byte)0, start);
            if (end < 0)
            {
                end = data.Length;
            }
            offset = end + 1;
            return Encoding.ASCII.GetString(data, start, end - start);
        }

        private static void AppendInt(GrowableByteBuffer buffer, int value)
        {
            buffer.AppendByte((byte)(value >> 24)).AppendByte((byte)(value >> 16)).AppendByte((byte)(value >> 8)).AppendByte((byte)value);
        }

        private static int ReadInt(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }

        #endregion

        public override void NotifyConnected(int statusCode, string description) { if (events != null) { events.FireConnected(statusCode, description); } }
        public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra) { if (events != null) { events.FireConnectionStatus(connectionEvent, statusCode, description); } }
        public override void NotifyReadyToSendEvent() { if (events != null) { events.FireReadyToSend(); } }
        public override void FireError(int errorCode, string description) { if (events != null) { events.FireError(errorCode, description); } }

        public override void NotifyDisconnected(int statusCode, string description)
        {
            bound = false;
            incoming.Reset();
            if (events != null) { events.FireDisconnected(statusCode, description); }
        }
    }
}
