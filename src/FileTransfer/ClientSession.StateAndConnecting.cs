using System;
using System.Collections;
using System.Text;

namespace FileTransfer
{
    /// <summary>
    /// The XMPP engine's state and the members the Xmpp component calls: the constructor, the
    /// settings, connecting (stream, SASL PLAIN or the legacy digest login, resource binding,
    /// session), the roster, presence, subscriptions, messages, registration and raw commands.
    /// The stanzas the other parts of this class build and read use the numbered texts; the ones
    /// written here use the XMPP names.
    /// </summary>
    internal sealed partial class ClientSession : ProtocolChannel, ContentHandler
    {
        #region Fixed texts

        private static string TextSlotA;
        private static byte[] ByteSlotA;
        private static string TextSlotB, TextSlotC, TextSlotD, TextSlotE, TextSlotF, TextSlotG, TextSlotH,
            TextSlotI, TextSlotJ, TextSlotK, TextSlotL, TextSlotM, TextSlotN, TextSlotO;
        private static string[] ListSlotA, ListSlotB, ListSlotC, ListSlotD, ListSlotE, ListSlotF, ListSlotG,
            ListSlotH, ListSlotI, ListSlotJ, ListSlotK;
        private static string[] DefaultMechanismsA, MechanismNames, EmptyStringList, Defaults;
        internal static string[] HeaderNames;
        private static string LabelA, LabelB, LabelC, LabelD, LabelE, LabelF, LabelG;
        private static string DefaultAllowedFirst, DefaultAllowedSecond;

        // Feature namespaces of the stream.
        private static readonly string SaslNamespace = "urn:ietf:params:xml:ns:xmpp-sasl";
        private static readonly string IqAuthNamespace = "http://jabber.org/features/iq-auth";
        private static readonly string SessionNamespace = "urn:ietf:params:xml:ns:xmpp-session";
        private static readonly string TlsNamespace = "urn:ietf:params:xml:ns:xmpp-tls";
        private static readonly string CompressNamespace = "http://jabber.org/features/compress";

        /// <summary>Presence show values and their descriptions, by presence code.</summary>
        private static readonly string[] PresenceShows = new string[] { "", "chat", "away", "xa", "dnd" };
        private static readonly string[] PresenceDescriptions = new string[] { "Offline", "Available", "Away", "Extended away", "Do not disturb" };

        // Expected-answer lists compared by reference: none (a plain iq result), and the two
        // after which a closed connection counts as the end of the exchange.
        private static readonly string[] NoAnswers = new string[0];
        private static readonly string[] StreamEndAnswers = new string[0];
        private static readonly string[] RemovalAnswers = new string[0];

        #endregion

        #region State

        private IEventHost context;
        private MarkupScanner session;
        private TextCaptureWriter pipe;
        private TextCaptureWriter outgoingWriter;
        private MarkupScanner elementContext;
        private TextBuffer textBuffer;
        private TextBuffer challengeBuffer;
        private bool insideScript;
        private IStreamTransform activeSession;
        private IStreamTransform outgoingTransform;
        private ExtendedArrayList entryList;
        private ExtendedArrayList activeJobs;
        private ExtendedArrayList allowedList;
        private ExtendedArrayList compressionMethods;
        private Hashtable userInfo;
        private string hostList;
        private string sourcePath, sourceName, httpMethod;
        private StreamWrapper sourceStream, receiveWriter;
        private bool isCompleted;
        private int presenceCode;
        private string presenceStatus;
        private QualifiedName boundJid;
        private int requestCounter, secondaryCounter;
        private string lastRequestId;
        private string[] allowedFrom, allowedTo;
        private bool filtersApplied;
        private int retryCount;
        private bool mechanismScanDone, bindOffered, sessionOffered, startTlsSupported, featuresRead, notifySubscriptionRequests;
        private string currentStatus, certificate, activeHost;
        private bool hasHeaders, initialized;
        private string authDomain, mechanismList, imServer, resource, serverDomain, userName, userDomain;
        private int imPort;
        private string messageHtml, messageOther, messageSubject, messageText, messageThread;
        private int messageType;

        // The same state under the names other parts of the class use.
        private object stateLock { get { return engineLock; } }
        private string lastWrittenText { get { return textBuffer == null ? IEngineAccess.Empty : textBuffer.ToText(); } }

        /// <summary>A transform of the stream's bytes, such as stream compression (none is negotiated here).</summary>
        internal interface IStreamTransform
        {
            byte[] Transform(byte[] data, int offset, int count);
            byte[] TransformOutgoing(byte[] data);
            void Close();
        }

        #endregion

        public ClientSession(object owner, object syncRoot) : base(null, syncRoot)
        {
            context = owner as IEventHost;
            session = new MarkupScanner(null, syncRoot);
            pipe = new TextCaptureWriter(this, syncRoot);
            outgoingWriter = new TextCaptureWriter(null, syncRoot);
            elementContext = new MarkupScanner(this, syncRoot);
            entryList = new ExtendedArrayList();
            activeJobs = new ExtendedArrayList();
            allowedList = new ExtendedArrayList();
            compressionMethods = new ExtendedArrayList();
            userInfo = new Hashtable();
            hostList = IEngineAccess.Empty;
            sourcePath = sourceName = httpMethod = IEngineAccess.Empty;
            presenceCode = 1;
            presenceStatus = IEngineAccess.Empty;
            boundJid = new QualifiedName(IEngineAccess.Empty);
            lastRequestId = IEngineAccess.Empty;
            notifySubscriptionRequests = true;
            currentStatus = certificate = activeHost = IEngineAccess.Empty;
            authDomain = mechanismList = imServer = resource = serverDomain = userName = userDomain = IEngineAccess.Empty;
            imPort = 5222;
            messageHtml = messageOther = messageSubject = messageText = messageThread = IEngineAccess.Empty;
            SetInitialPayload(IEngineAccess.EmptyBytes);
        }

        #region Settings

        public string GetPassword() { return authDomain; }
        public void SetPassword(string value) { authDomain = StringUtil.StringOrEmpty(value); }
        public string GetMechanismText() { return mechanismList; }
        public void SetMechanismList(string value) { mechanismList = StringUtil.StringOrEmpty(value); }
        public int GetIMPort() { return imPort; }
        public void SetIMPort(int value) { imPort = value; }
        public string GetMechanism() { return imServer; }
        public void ApplyDomainRule(string value) { imServer = StringUtil.StringOrEmpty(value); }
        public string GetRequestMethod() { return httpMethod; }
        public void SetRequestMethod(string value) { httpMethod = StringUtil.StringOrEmpty(value); }
        public string GetRequestUri() { return sourcePath; }
        public void SetRequestUri(string value) { sourcePath = StringUtil.StringOrEmpty(value); }
        public string GetChallenge() { return messageHtml; }
        public void SetChallenge(string value) { messageHtml = StringUtil.StringOrEmpty(value); }
        public string GetPendingData() { return messageOther; }
        public void SetPendingData(string value) { messageOther = StringUtil.StringOrEmpty(value); }
        public string GetLastError() { return messageSubject; }
        public void SetLastError(string value) { messageSubject = StringUtil.StringOrEmpty(value); }
        public string GetServerNonce() { return messageText; }
        public void SetServerNonce(string value) { messageText = StringUtil.StringOrEmpty(value); }
        public string GetStatusText() { return messageThread; }
        public void SetStatusText(string value) { messageThread = StringUtil.StringOrEmpty(value); }
        public int GetRetryCount() { return messageType; }
        public void SetRetryCount(int value) { messageType = value; }
        public string GetCertificate() { return certificate; }
        public void SetCertificate(string value) { certificate = StringUtil.StringOrEmpty(value); }
        public int GetSelectedIndex() { return presenceCode; }
        public void SelectMechanism(int value) { presenceCode = value; }
        public string GetNonce() { return resource; }
        public void SetNonce(string value) { resource = StringUtil.StringOrEmpty(value); }
        public string GetDomain() { return serverDomain.Length > 0 ? serverDomain : (userDomain.Length > 0 ? userDomain : imServer); }
        public void SetDomain(string value) { serverDomain = StringUtil.StringOrEmpty(value); }
        public string GetCurrentMechanism() { return presenceStatus; }
        public void SetCurrentMechanism(string value) { presenceStatus = StringUtil.StringOrEmpty(value); }
        public string GetUserName() { return userName; }
        public void SetUserName(string value) { userName = StringUtil.StringOrEmpty(value); }
        public string GetRealm() { return userDomain; }
        public void SetRealm(string value) { userDomain = StringUtil.StringOrEmpty(value); }

        /// <summary>The roster.</summary>
        public IList GetEntryList() { return entryList; }

        /// <summary>The registration fields, by name.</summary>
        public IDictionary GetTable() { return userInfo; }

        public void AddRosterEntry(string field, string value) { userInfo[field] = new TextPair(field, value); }

        /// <summary>An error thrown by an event handler is kept until the caller's next check.</summary>
        public void SetError(ProtocolException error) { SetLastError(error); }

        #endregion

        #region Connecting

        /// <summary>Our address: user@domain/resource once bound, else as configured.</summary>
        private string GetOpaque()
        {
            if (boundJid.Key.Length > 0)
            {
                return boundJid.ExpandedName;
            }
            string jid = userName + "@" + (userDomain.Length > 0 ? userDomain : GetDomain());
            return resource.Length > 0 ? jid + "/" + resource : jid;
        }

        public void ConnectIfNeeded(bool value)
        {
            if (value)
            {
                Connect(userName, certificate);
            }
            else
            {
                Disconnect();
            }
        }

        public void Connect(string user, string password)
        {
            lock (engineLock)
            {
                userName = StringUtil.StringOrEmpty(user);
                certificate = StringUtil.StringOrEmpty(password);
                boundJid = new QualifiedName(IEngineAccess.Empty);
                SetProxyHost(imServer.Length > 0 ? imServer : GetDomain());
                SetProxyPort(imPort);
                SetActive3(true);
                while (IsHandshaking())
                {
                    ((TraceRecorder)this).WaitRemaining();
                }
                if (!ResetState())
                {
                    throw Pending ?? new ProtocolException(32000, "Connection failed.");
                }
                OpenStream();
                if (HasMechanism("PLAIN"))
                {
                    byte[] credentials = StringUtil.EncodeDefault("\0" + userName + "\0" + certificate);
                    ExecuteSingle("<auth xmlns='" + SaslNamespace + "' mechanism='PLAIN'>" + Convert.ToBase64String(credentials) + "</auth>",
                        "success", SaslNamespace, false);
                    OpenStream();
                }
                else
                {
                    ExecuteCommand("<iq type='set' id='" + NextRequestId() + "'><query xmlns='jabber:iq:auth'><username>" + EscapeXml(userName)
                        + "</username><digest>" + BuildToken() + "</digest><resource>" + EscapeXml(resource) + "</resource></query></iq>");
                }
                if (bindOffered)
                {
                    ExecuteCommand("<iq type='set' id='" + NextRequestId() + "'><bind xmlns='" + TextSlotD + "'>"
                        + (resource.Length > 0 ? "<resource>" + EscapeXml(resource) + "</resource>" : "") + "</bind></iq>");
                }
                if (sessionOffered)
                {
                    ExecuteCommand("<iq type='set' id='" + NextRequestId() + "'><session xmlns='" + SessionNamespace + "'/></iq>");
                }
                SendPrintQueue();
            }
        }

        /// <summary>Opens the stream and waits for its features.</summary>
        private void OpenStream()
        {
            pipe.Reset();
            initialized = false;
            featuresRead = false;
            bindOffered = sessionOffered = mechanismScanDone = false;
            allowedList.Clear();
            compressionMethods.Clear();
            ExecuteSingle("<?xml version='1.0'?><stream:stream to='" + EscapeXml(GetDomain()) + "' xmlns='jabber:client' xmlns:stream='"
                + TextSlotF + "' version='1.0'>", StringTable.StringLookup.GetString(370438), TextSlotF, false);
        }

        private bool HasMechanism(string name)
        {
            if (mechanismList.Length > 0 && mechanismList.IndexOf(name, StringComparison.OrdinalIgnoreCase) < 0)
            {
                return false;
            }
            foreach (string offered in allowedList)
            {
                if (StringUtil.EqualsIgnoreCase(offered, name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Ends the stream and waits for the server to close the connection.</summary>
        public void Disconnect()
        {
            lock (engineLock)
            {
                try
                {
                    if (ResetState())
                    {
                        OnError(0, TextSlotA);
                        SendData(ByteSlotA);
                        SetExpectedAnswers(StreamEndAnswers, StreamEndAnswers);
                        while (ResetState())
                        {
                            ((TraceRecorder)this).WaitRemaining();
                        }
                    }
                }
                catch (ProtocolException)
                {
                }
                finally
                {
                    ResetState9();
                    SetActive3(false);
                }
            }
        }

        /// <summary>The server ended the stream.</summary>
        private void Close()
        {
            CloseQuietly();
        }

        /// <summary>Ends the session with an error.</summary>
        private void Terminate(ProtocolException error)
        {
            SetLastError(error);
            Terminate();
        }

        /// <summary>A stream error while nothing waited for one.</summary>
        private void RaiseConnectionError(bool refresh)
        {
            HandleTimeout(refresh);
        }

        /// <summary>An exchange that may fail quietly is dropped.</summary>
        private void ResetState9()
        {
            allowedFrom = allowedTo = null;
            filtersApplied = false;
        }

        /// <summary>The stream's features.</summary>
        private void ScanRemoteFiles()
        {
            AnalyzeDisplays();
        }

        /// <summary>A presence.</summary>
        private void ProcessListing()
        {
            HandleErrors();
        }

        /// <summary>The bound address.</summary>
        private void UpdateCredentials(string jid, string unused1, string unused2)
        {
            boundJid = new QualifiedName(jid);
        }

        /// <summary>An error answer to the request being waited for fails that request.</summary>
        private void CheckRemoteFolder()
        {
            if (filtersApplied && StringUtil.EqualsIgnoreCase(session.LookupValue(StringTable.StringLookup.GetString(297532)), lastRequestId))
            {
                try
                {
                    ThrowMessageError();
                }
                catch (ProtocolException error)
                {
                    SetLastError(error);
                    NetworkHelpers.PulseAll(engineLock);
                }
            }
        }

        private void SendCommand(string command) { Send(command); }

        #endregion

        #region Frames of the stanza read last

        private bool IsNameMatch(string name, string nameSpace) { return Matches(name, nameSpace); }
        private bool IsCurrentDirectory(string name) { return StringUtil.EqualsIgnoreCase(session.GetFrameName(), name); }
        private bool IsCurrentUser(string nameSpace) { return MatchesDisplay(nameSpace); }
        private QualifiedName CreateCredential(string name) { return new QualifiedName(name); }

        /// <summary>The registration form: each field of the answer becomes a user info entry.</summary>
        private void LoadRoster()
        {
            userInfo.Clear();
            int count = session.GetParentEntries().GetCount();
            for (int i = 1; i <= count; i++)
            {
                session.EnsureFrame(StringTable.StringLookup.GetString(106062) + i + StringTable.StringLookup.GetString(42262));
                string field = session.GetFrameName();
                userInfo[field] = new TextPair(field, session.GetFrameOwnerName());
                session.EnsureFrame(StringTable.StringLookup.GetString(317818));
            }
        }

        #endregion

        #region Roster

        private int GetEntryCount() { return entryList.GetCount(); }
        private DownloadItem GetEntryAt(int index) { return (DownloadItem)entryList.GetAt(index); }
        private void SetEntryAt(int index, DownloadItem item) { entryList.SetAt(item, index); }

        private DownloadItem FindRecord(QualifiedName name)
        {
            for (int i = 0; i < entryList.GetCount(); i++)
            {
                DownloadItem item = (DownloadItem)entryList.GetAt(i);
                if (item.Group != null && item.Group.Equals(name))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>Stores a roster item (its name and groups) on the server.</summary>
        internal void WriteRecord(DownloadItem item)
        {
            UpdateRecord(item.Group.ExpandedName, item.Label, item.Name);
        }

        /// <summary>Adds or changes a roster item (groups separated by commas) and asks for its presence.</summary>
        public void UpdateRecord(string jid, string name, string groups)
        {
            StringBuilder command = new StringBuilder();
            command.Append("<iq type='set' id='").Append(NextRequestId()).Append("'><query xmlns='").Append(TextSlotI)
                .Append("'><item jid='").Append(EscapeXml(CreateCredential(jid).ExpandedName)).Append("'");
            if (!string.IsNullOrEmpty(name))
            {
                command.Append(" name='").Append(EscapeXml(name)).Append("'");
            }
            command.Append(">");
            foreach (string group in StringUtil.StringOrEmpty(groups).Split(','))
            {
                if (group.Trim().Length > 0)
                {
                    command.Append("<group>").Append(EscapeXml(group.Trim())).Append("</group>");
                }
            }
            command.Append("</item></query></iq>");
            ExecuteCommand(command.ToString());
            WriteEnabled(jid);
        }

        /// <summary>Asks for the roster.</summary>
        public void WriteReturnCode()
        {
            ExecuteCommand("<iq type='get' id='" + NextRequestId() + "'><query xmlns='" + TextSlotI + "'/></iq>");
        }

        #endregion

        #region Presence and subscriptions

        private void SendPresence(string jid, string type)
        {
            Send("<presence to='" + EscapeXml(CreateCredential(jid).ExpandedName) + "' type='" + type + "'/>");
        }

        public void WriteEnabled(string jid) { SendPresence(jid, "subscribe"); }
        public void WriteDefault(string jid) { SendPresence(jid, "unsubscribe"); }
        public void WriteDisabled(string jid) { SendPresence(jid, "unsubscribed"); }
        public void WriteEntry(string jid) { SendPresence(jid, "subscribed"); }

        #endregion

        #region Messages, registration and raw commands

        /// <summary>Sends a message; returns its id. Without text, the text of the HTML is sent.</summary>
        public string RenderEntry(string jid)
        {
            string id = NextSecondaryId();
            string text = messageText;
            string html = IEngineAccess.Empty;
            if (messageHtml.Length > 0)
            {
                textBuffer = new TextBuffer();
                challengeBuffer = new TextBuffer();
                elementContext.Reset();
                elementContext.Parse(messageHtml, true);
                html = challengeBuffer.ToText();
                if (text.Length == 0)
                {
                    text = textBuffer.ToText().Trim();
                }
                textBuffer = challengeBuffer = null;
            }
            StringBuilder command = new StringBuilder();
            command.Append("<message to='").Append(EscapeXml(CreateCredential(jid).ExpandedName)).Append("' id='").Append(id).Append("'");
            if (messageType > 0 && messageType < HeaderNames.Length)
            {
                command.Append(" type='").Append(HeaderNames[messageType]).Append("'");
            }
            command.Append(">");
            if (messageSubject.Length > 0)
            {
                command.Append("<subject>").Append(EscapeXml(messageSubject)).Append("</subject>");
            }
            if (messageThread.Length > 0)
            {
                command.Append("<thread>").Append(EscapeXml(messageThread)).Append("</thread>");
            }
            command.Append("<body>").Append(EscapeXml(text)).Append("</body>");
            if (html.Length > 0)
            {
                command.Append("<html xmlns='http://jabber.org/protocol/xhtml-im'><body xmlns='http://www.w3.org/1999/xhtml'>").Append(html).Append("</body></html>");
            }
            command.Append(messageOther).Append("</message>");
            Send(command.ToString());
            return id;
        }

        /// <summary>Asks a server for its registration form.</summary>
        public void SendRaw(string server)
        {
            ExecuteCommand("<iq type='get' to='" + EscapeXml(server) + "' id='" + NextRequestId() + "'><query xmlns='" + TextSlotH + "'/></iq>");
        }

        /// <summary>Registers on a server with the user info fields.</summary>
        public void Broadcast(string server)
        {
            StringBuilder command = new StringBuilder();
            command.Append("<iq type='set' to='").Append(EscapeXml(server)).Append("' id='").Append(NextRequestId()).Append("'><query xmlns='").Append(TextSlotH).Append("'>");
            foreach (TextPair field in userInfo.Values)
            {
                command.Append("<").Append(field.GetFirst()).Append(">").Append(EscapeXml(field.GetSecond())).Append("</").Append(field.GetFirst()).Append(">");
            }
            command.Append("</query></iq>");
            ExecuteCommand(command.ToString());
        }

        /// <summary>Removes our account from the server.</summary>
        public void Announce()
        {
            Execute("<iq type='set' id='" + NextRequestId() + "'><query xmlns='" + TextSlotH + "'><remove/></query></iq>", NoAnswers, RemovalAnswers, false);
        }

        /// <summary>Sends a command as it is.</summary>
        public void WriteLine(string command) { Send(command); }

        #endregion
    }
}
