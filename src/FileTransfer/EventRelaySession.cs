using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
namespace FileTransfer {
    #region EventRelaySession
    /// <summary>
    /// Fetches a resource and relays its XML or JSON reply, plus connection events, to the owning
    /// IRestComponent when there is one.
    /// </summary>
    internal sealed class EventRelaySession: TransferBase, ContentHandler, IJsonHandler {
        #region Fields
        #region public
        /// <summary>
        /// isRemote picks which parser answers the getters: true for the markup scanner, false for
        /// the JSON parser.
        /// </summary>
        protected internal MarkupScanner remoteStore;
        protected internal bool isRemote;
        #endregion public
        #region private
        private JsonParser jsonParser;
        private IRestComponent listener;
        private string pendingName;
        #endregion private
        #endregion Fields
        #region Constructor
        public EventRelaySession(object owner, object context) : base(owner, context) {
            isRemote = true;
            if(owner is IRestComponent) {
                listener = (IRestComponent)owner;
            }
            // Both parsers get this object as handler, so their parse events come back through the
            // Fire methods below.
            remoteStore = new MarkupScanner(this, engineLock);
            jsonParser = new JsonParser(this, engineLock);
            try {
                // Initialization protocol errors are swallowed so construction always completes.
                this.Initialize();
            } catch (ProtocolException) {}
        }
        #endregion Constructor
        #region Method
        #region System
        #region HandleStateChange
        /// <summary>
        /// Parsers are disposed before the base so they release resources while the session is
        /// still intact.
        /// </summary>
        public override void HandleStateChange(bool disposing) {
            if(remoteStore != null) {
                remoteStore.Dispose();
            }
            if(jsonParser != null) {
                jsonParser.Dispose();
            }
            base.HandleStateChange(disposing);
        }
        #endregion HandleStateChange
        #region ResolveValue
        /// <summary>
        /// Handles three named options and passes all others to the base; reading an option returns
        /// its value as a string, and setting one returns the empty value.
        /// </summary>
        protected internal override string ResolveValue(OptionSpec option) {
            if(option.MatchesName(StringTable.StringLookup.GetString(141030))) {
                if(option.IsFlag()) {
                    return IEngineAccess.Empty + this.GetOption();
                } else {
                    this.SetOption(option.GetRawValue());
                }
            } else if (option.MatchesName(StringTable.StringLookup.GetString(324388))) {
                if(option.IsFlag()) {
                    return IEngineAccess.Empty + remoteStore.IsCaptureEnabled();
                } else {
                    remoteStore.SetCaptureEnabled(option.IsTruthy());
                }
            } else if (option.MatchesName(StringTable.StringLookup.GetString(337616))) {
                if(!option.IsFlag()) {
                    // Setting this option re-parses the current response body as JSON; reading it
                    // does nothing.
                    ParseJsonResponse();
                }
            } else {
                return base.ResolveValue(option);
            }
            return IEngineAccess.Empty;
        }
        #endregion ResolveValue
        #endregion System
        #region Initialize
        public void Initialize() {
            this.SetTransferLimit(-1);
            pendingName = "";
            this.SetCharset(IEngineAccess.DefaultCharset);
            // Method 4 is the default request method until a send call replaces it.
            this.SetMethod(4);
            this.SetAcceptType(StringTable.StringLookup.GetString(259574));
            remoteStore.ResetParser();
            jsonParser.Reset();
        }
        #endregion Initialize
        #region SendUser
        public override void SendUser(string url) {
            SendRequest(url, 1);
        }
        #endregion SendUser
        #region SendPassword
        public override void SendPassword(string url) {
            SendRequest(url, 2);
        }
        #endregion SendPassword
        #region SendCommand
        public override void SendCommand(string url) {
            SendRequest(url, 5);
        }
        #endregion SendCommand
        #region SendRequest
        /// <summary>
        /// Each send sets URL and method, then routes the reply by content type: markup to the
        /// scanner, JSON to the JSON parser, anything else raw to FireCharacters.
        /// </summary>
        private void SendRequest(string url, int method) {
            this.SetUrl(url);
            this.SetMethod(method);
            if(this.GetReplyContentType().IndexOf(StringTable.StringLookup.GetString(312496)) >= 0) {
                this.CompleteRemote();
            } else if(this.GetReplyContentType().IndexOf(StringTable.StringLookup.GetString(324536)) >= 0) {
                ParseJsonResponse();
            } else {
                FireCharacters(this.GetResponseBody());
            }
        }
        #endregion SendRequest
        #region CompleteRemote
        protected internal void CompleteRemote() {
            isRemote = true;
            remoteStore.ResetParser();
            remoteStore.ParseString(StringUtil.DecodeDefault(this.GetResponseBody()));
            // When a pending name is set and appears in the reply, parsing is turned into a
            // ProtocolException carrying that element's owner name.
            if (pendingName.Length > 0) {
                if (remoteStore.HasFrame(pendingName)) {
                    remoteStore.EnsureFrame(pendingName);
                    throw new ProtocolException(0, remoteStore.GetFrameOwnerName());
                }
            }
        }
        #endregion CompleteRemote
        #region ParseJsonResponse
        private void ParseJsonResponse() {
            // The flag is cleared before parsing so the getters read JSON results afterward.
            isRemote = false;
            jsonParser.Reset();
            jsonParser.FeedText(StringUtil.DecodeDefault(this.GetResponseBody()));
            // Same rule as for markup: a matching node becomes a ProtocolException carrying its
            // content.
            if (pendingName.Length > 0) {
                if (jsonParser.HasNode(pendingName)) {
                    jsonParser.SelectRequiredNode(pendingName);
                    throw new ProtocolException(0, jsonParser.GetSelectedContent());
                }
            }
        }
        #endregion ParseJsonResponse
        #region GetValue
        public string GetValue(string name) {
            // Values exist only for markup replies; JSON mode always gives the empty value.
            return (!isRemote) ? IEngineAccess.Empty : remoteStore.LookupValue(name);
        }
        #endregion GetValue
        #region HasKey
        public bool HasKey(string name) {
            return (!isRemote) ? jsonParser.HasNode(name) : remoteStore.IsKnownEntity(name);
        }
        #endregion HasKey
        #region CheckReady
        public bool CheckReady() {
            return remoteStore.GetValidateStructure();
        }
        #endregion CheckReady
        #region SetFlag
        public void SetFlag(bool value) {
            remoteStore.SetValidateStructure(value);
        }
        #endregion SetFlag
        #region IsOpen
        public bool IsOpen() {
            return (!isRemote) ? jsonParser.IsBuildingTree() : remoteStore.IsParsingDocument();
        }
        #endregion IsOpen
        #region SetMode
        /// <summary>
        /// Sets both parsers at once so the mode holds whichever format the next reply uses.
        /// </summary>
        public void SetMode(bool value) {
            remoteStore.SetParsingDocument(value);
            jsonParser.SetBuildingTree(value);
        }
        #endregion SetMode
        #region GetRecords
        public ExtendedArrayList GetRecords() {
            // JSON replies have no attribute list, so an empty list is returned instead of null.
            return (!isRemote) ? new ExtendedArrayList() : remoteStore.GetAttributes();
        }
        #endregion GetRecords
        #region GetItems
        public ExtendedArrayList GetItems() {
            ExtendedArrayList children,items;
            if (isRemote) {
                return remoteStore.GetParentEntries();
            }
            // JSON child nodes are wrapped as RouteNode objects so callers get the same item type
            // in both modes.
            children = jsonParser.GetSelectedChildren();
            items = new ExtendedArrayList();
            for (int i = 0; i < children.GetCount(); ++i) {
                TreeNode child = (TreeNode) children.ReadAt(i);
                RouteNode node = new RouteNode(null, "", child.GetLabel(), "", "", new ExtendedArrayList(), new ExtendedArrayList(), 0, 0);
                node.SetBufferText(child.GetValue());
                items.Add(node);
            }
            return items;
        }
        #endregion GetItems
        #region GetCurrent
        public string GetCurrent() {
            return (!isRemote) ? jsonParser.GetSelectedValue() : remoteStore.GetFrameName();
        }
        #endregion GetCurrent
        #region GetHeader
        public string GetHeader() {
            return (!isRemote) ? IEngineAccess.Empty : remoteStore.GetFrameKind();
        }
        #endregion GetHeader
        #region GetStatus
        public string GetStatus() {
            return (!isRemote) ? jsonParser.GetSelectedChildName() : remoteStore.GetFrameParentName();
        }
        #endregion GetStatus
        #region GetLabel
        public string GetLabel() {
            return (!isRemote) ? jsonParser.GetCurrentPath() : remoteStore.GetLocation();
        }
        #endregion GetLabel
        #region SetCurrent
        /// <summary>
        /// Selecting a path that does not exist is left to the active parser, which may throw.
        /// </summary>
        public void SetCurrent(string path) {
            if(isRemote) {
                remoteStore.EnsureFrame(path);
            } else {
                jsonParser.SelectRequiredNode(path);
            }
        }
        #endregion SetCurrent
        #region GetMessage
        public string GetMessage() {
            return (!isRemote) ? IEngineAccess.Empty : remoteStore.GetFrameData();
        }
        #endregion GetMessage
        #region GetDetail
        public string GetDetail() {
            return (!isRemote) ? jsonParser.GetSelectedText() : remoteStore.GetFrameText1();
        }
        #endregion GetDetail
        #region GetDescription
        public string GetDescription() {
            return (!isRemote) ? jsonParser.GetSelectedContent() : remoteStore.GetFrameOwnerName();
        }
        #endregion GetDescription
        #region GetEntries
        public ExtendedArrayList GetEntries() {
            return (!isRemote) ? new ExtendedArrayList() : remoteStore.GetCurrentEntries();
        }
        #endregion GetEntries
        #region GetPendingName
        public string GetPendingName() {
            return pendingName;
        }
        #endregion GetPendingName
        #region SetPendingName
        public void SetPendingName(string name) {
            pendingName = name;
        }
        #endregion SetPendingName
        #region OnConnected
        public override void OnConnected(int statusCode, string description) {
            if(listener != null) {
                listener.FireConnected(statusCode, description);
            }
        }
        #endregion OnConnected
        #region OnConnectionStatus
        public override void OnConnectionStatus(string connectionEvent, int statusCode, string description, string extra) {
            if(listener != null) {
                listener.FireConnectionStatus(connectionEvent, statusCode, description);
            }
        }
        #endregion OnConnectionStatus
        #region OnRedirect
        public override void OnRedirect(string location, bool[] accept) {
            if(listener != null) {
                listener.FireRedirect(location, accept);
            }
        }
        #endregion OnRedirect
        #region OnDisconnected
        public override void OnDisconnected(int statusCode, string description) {
            if(listener != null) {
                listener.FireDisconnected(statusCode, description);
            }
        }
        #endregion OnDisconnected
        #region OnHeader
        public override void OnHeader(string field, string value) {
            // Headers and cookies are forwarded only when there is no pending error.
            if(listener != null && Pending == null) {
                listener.FireHeader(field, value);
            }
        }
        #endregion OnHeader
        #region OnSetCookie
        public override void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
            if(listener != null && Pending == null) {
                listener.FireSetCookie(name, value, expires, domain, path, secure);
            }
        }
        #endregion OnSetCookie
        #region FireError
        public override void FireError(int errorCode, string description) {
            if(listener != null) {
                listener.FireError(errorCode, description);
            }
        }
        #endregion FireError
        #region OnStatus
        public override void OnStatus(string httpVersion, int statusCode, string description) {
            if(listener != null) {
                listener.FireStatus(httpVersion, statusCode, description);
            }
        }
        #endregion OnStatus
        #region FireCharacters
        public void FireCharacters(byte[] text) {
            if(listener != null) {
                listener.FireCharacters(text);
            }
        }
        #endregion FireCharacters
        #region FireComment
        public void FireComment(string text) {
            if(listener != null) {
                listener.FireComment(text);
            }
        }
        #endregion FireComment
        #region FireEndElement
        public void FireEndElement(string nameSpace, string element, string qName, bool isEmpty) {
            if(listener != null) {
                listener.FireEndElement(nameSpace, element, qName, isEmpty);
            }
        }
        #endregion FireEndElement
        #region EndElement
        /// <summary>
        /// Short form of FireEndElement with empty namespace and qualified name, and isEmpty false.
        /// </summary>
        public void EndElement(string element) {
            if(listener != null) {
                listener.FireEndElement("", element, "", false);
            }
        }
        #endregion EndElement
        #region FireEndPrefixMapping
        public void FireEndPrefixMapping(string prefix) {
            if(listener != null) {
                listener.FireEndPrefixMapping(prefix);
            }
        }
        #endregion FireEndPrefixMapping
        #region FireEvalEntity
        public void FireEvalEntity(string entity, string[] value) {
            if(listener != null) {
                listener.FireEvalEntity(entity, value);
            }
        }
        #endregion FireEvalEntity
        #region FireIgnorableWhitespace
        public void FireIgnorableWhitespace(string text) {
            if(listener != null) {
                listener.FireIgnorableWhitespace(text);
            }
        }
        #endregion FireIgnorableWhitespace
        #region FireMeta
        public void FireMeta(string text) {
            if(listener != null) {
                listener.FireMeta(text);
            }
        }
        #endregion FireMeta
        #region FirePI
        public void FirePI(string text) {
            if(listener != null) {
                listener.FirePI(text);
            }
        }
        #endregion FirePI
        #region FireSpecialSection
        public void FireSpecialSection(string sectionId, string text) {
            if(listener != null) {
                listener.FireSpecialSection(sectionId, text);
            }
        }
        #endregion FireSpecialSection
        #region FireStartElement
        public void FireStartElement(string nameSpace, string element, string qName, bool isEmpty) {
            if(listener != null) {
                listener.FireStartElement(nameSpace, element, qName, isEmpty);
            }
        }
        #endregion FireStartElement
        #region StartElement
        /// <summary>
        /// Short form of FireStartElement with empty namespace and qualified name, and isEmpty
        /// false.
        /// </summary>
        public void StartElement(string element) {
            if(listener != null) {
                listener.FireStartElement("", element, "", false);
            }
        }
        #endregion StartElement
        #region FireStartPrefixMapping
        public void FireStartPrefixMapping(string prefix, string uri) {
            if(listener != null) {
                listener.FireStartPrefixMapping(prefix, uri);
            }
        }
        #endregion FireStartPrefixMapping
        #endregion Method
    }
    #endregion EventRelaySession
}
