/*
 * Builds and parses request/response text for a transfer session and keeps the parsed result as
 * headers, a cookie section and a list of history entries. Navigation and submit methods assemble
 * extra header text from postData and referrer, pick a content type, run a base transfer verb and
 * keep the transferred bytes in responseBytes. Some of them feed the reply through
 * ProcessResponse, which resets all state and reparses it into currentDocument. GetResponseBytes
 * rebuilds its output through BuildRequest only while the cookie manager or any history entry is
 * flagged modified. The event overrides forward to the owner when it implements IAtomComponent.
 */
using System;

namespace FileTransfer
{
    internal sealed class WebSession : TransferBase
	{
        /// <summary>
        /// ProcessResponse checks for this leading byte sequence and skips it before decoding the
        /// rest of the data.
        /// </summary>
        private static byte[] utf8Bom = new byte[] { 239, 187, 191 };
        /// <summary>
        /// Compared case-insensitively with each child node's full path in LoadDocument and
        /// ParseResponse to decide which children become history entries.
        /// </summary>
        private static string formName = StringTable.StringLookup.GetString(195554);
        /// <summary>
        /// EnsureDefaultHeader adds a declaration with this prefix when none exists, and
        /// BuildRequest leaves out the prefix segment for any header whose prefix equals it.
        /// </summary>
        private static string defaultPrefix = StringTable.StringLookup.GetString(296894);
        /// <summary>
        /// Local name of the default header, and also the current name that Reset gives both parser
        /// documents.
        /// </summary>
        private static string defaultLocalName = StringTable.StringLookup.GetString(296908);
        /// <summary>
        /// Reset clears this list in place, but ParseResponse and LoadDocument reassign the field
        /// to the document's attributes, so a list returned by GetHeaders before those calls may no
        /// longer be the one in use.
        /// </summary>
        private ExtendedArrayList headers;
        private FeedChannelRecord cookieManager;
        /// <summary>
        /// Stays null until Reset runs in the constructor; HasChanges and SetModified iterate it,
        /// so they depend on Reset having assigned it.
        /// </summary>
        private SyncedArrayList history;
        private ConfigFile currentEntry;
        /// <summary>
        /// Holds either the last transferred data or the text produced by BuildRequest;
        /// GetResponseBytes returns whichever was stored last.
        /// </summary>
        private byte[] responseBytes;
        protected internal MarkupScanner currentDocument;
        /// <summary>
        /// NavigatePost and NavigateGet parse the server reply here, which leaves the tree in
        /// currentDocument untouched.
        /// </summary>
        protected internal MarkupScanner spareDocument;
        private string currentUrl;
        private string referrer;
        private string postData;
        private string targetFrame;
        /// <summary>
        /// -1 means no cap on history entries; ResolveValue sets it, and the parse loops stop
        /// adding entries once the count reaches it.
        /// </summary>
        private int entryLimit;
        /// <summary>
        /// Null unless the owner implements IAtomComponent, in which case every event override
        /// forwards to it.
        /// </summary>
        private IAtomComponent component;

        public WebSession(object owner, object context)
			: base(owner, context)
        {
            headers = new ExtendedArrayList();
            cookieManager = new FeedChannelRecord();
            history = null;
            currentEntry = new ConfigFile();
            responseBytes = IEngineAccess.EmptyBytes;
            currentDocument = null;
            spareDocument = null;
            currentUrl = IEngineAccess.Empty;
            referrer = IEngineAccess.Empty;
            postData = IEngineAccess.Empty;
            targetFrame = IEngineAccess.Empty;
            entryLimit = -1;
            component = null;
            if (owner is IAtomComponent)
            {
                component = (IAtomComponent)owner;
            }
            SetTransferredDataLimit(0L);
            // Both documents must exist before Reset runs, because Reset calls ResetParser and
            // SetCurrentName on each of them.
            currentDocument = new MarkupScanner(this, context);
            spareDocument = new MarkupScanner(this, context);
            Codec.SetCharset(StringTable.StringLookup.GetString(212234));
            // Reset is the first place history is assigned; a ProtocolException from it is
            // swallowed so construction still completes.
            try
            {
                Reset();
            }
            catch (ProtocolException)
            {
            }
        }

        /// <summary>
        /// Disposes the parser documents before handing off to the base disposal.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (currentDocument != null)
            {
                currentDocument.Dispose();
            }
            if (currentDocument != null)
            {
                spareDocument.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the session to an empty state. It creates a fresh cookie manager and binds
        /// history to that manager's root section, so a manager passed to SetCookieManager is
        /// dropped whenever ProcessResponse or LoadDocument calls this.
        /// </summary>
        public void Reset()
        {
            cookieManager = new FeedChannelRecord();
            history = new SyncedArrayList(cookieManager.GetRootSection());
            currentEntry = new ConfigFile();
            responseBytes = IEngineAccess.EmptyBytes;
            headers.Clear();
            currentDocument.ResetParser();
            currentDocument.SetParsingDocument(true);
            spareDocument.ResetParser();
            spareDocument.SetParsingDocument(true);
            currentDocument.SetCurrentName(defaultLocalName);
            spareDocument.SetCurrentName(defaultLocalName);
        }

        /// <summary>
        /// Hands the data on to ProcessResponse, which resets the whole session before parsing.
        /// </summary>
        public void LoadFromBytes(byte[] data)
        {
            ProcessResponse(StringUtil.CopyOrEmpty(data));
        }

        /// <summary>
        /// Rebuilds the output only while HasChanges reports a change. If BuildRequest throws, the
        /// exception's message text is encoded and returned instead, and because BuildRequest
        /// clears the flags only at its end, the next call tries again.
        /// </summary>
        public byte[] GetResponseBytes()
        {
            if (HasChanges())
            {
                try
                {
                    BuildRequest();
                }
                catch (ProtocolException ex)
                {
                    responseBytes = Codec.EncodeToBytes(ex.GetMessageText());
                }
            }
            return responseBytes;
        }

        /// <summary>
        /// Returns true at the first sign of change; an unmodified manager with an empty history
        /// gives false.
        /// </summary>
        private bool HasChanges()
        {
            if (cookieManager.IsModified)
            {
                return true;
            }
            for (int i = 0; i < history.GetCount(); i++)
            {
                if (((ConfigFile)history.GetAt(i)).isDirty)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the same flag to the cookie manager and to every history entry, so that
        /// afterwards HasChanges reflects only later edits.
        /// </summary>
        private void SetModified(bool modified)
        {
            cookieManager.IsModified = modified;
            for (int i = 0; i < history.GetCount(); i++)
            {
                ((ConfigFile)history.GetAt(i)).isDirty = modified;
            }
        }

        public ExtendedArrayList GetHeaders()
        {
            return headers;
        }

        public FeedChannelRecord GetCookieManager()
        {
            return cookieManager;
        }

        /// <summary>
        /// Marks the new manager modified so the next GetResponseBytes rebuilds its output from it.
        /// </summary>
        public void SetCookieManager(FeedChannelRecord manager)
        {
            cookieManager = manager;
            cookieManager.IsModified = true;
        }

        public void SetTargetFrame(string frame)
        {
            targetFrame = frame;
        }

        public string GetTargetFrame()
        {
            return targetFrame;
        }

        public ExtendedArrayList GetHistory()
        {
            return history;
        }

        /// <summary>
        /// The stripped value forms the start of the extra header block built in
        /// BuildRequestHeaders. The byte-array SetPostData calls in the navigation methods resolve
        /// to another overload, because this one takes a string.
        /// </summary>
        public void SetPostData(string data)
        {
            postData = StringUtil.RemoveTrailingLineBreaks(data);
        }

        public string GetPostData()
        {
            return postData;
        }

        public string GetReferrer()
        {
            return referrer;
        }

        public void SetReferrer(string value)
        {
            referrer = value;
        }

        public ConfigFile GetCurrentEntry()
        {
            return currentEntry;
        }

        public void SetCurrentEntry(ConfigFile entry)
        {
            currentEntry = entry;
        }

        public string GetCurrentUrl()
        {
            return currentUrl;
        }

        public void SetCurrentUrl(string url)
        {
            currentUrl = url;
        }

        /// <summary>
        /// Handles one option name here and passes every other option to the base. The flag form
        /// reads the cap back as text (for example "-1" by default); the valued form stores the
        /// integer as the new cap and returns empty.
        /// </summary>
        protected internal override string ResolveValue(OptionSpec option)
        {
            if (option.MatchesName(StringTable.StringLookup.GetString(296194)))
            {
                if (option.IsFlag())
                {
                    return IEngineAccess.Empty + entryLimit;
                }
                entryLimit = option.ValueAsInt();
            }
            else
            {
                return base.ResolveValue(option);
            }
            return IEngineAccess.Empty;
        }

        /// <summary>
        /// Arguments go to the constructor in the same order EnsureDefaultHeader uses (local name,
        /// prefix), so value fills the local-name position and name the prefix position.
        /// </summary>
        public void AddHeader(string name, string value)
        {
            headers.Add(new NamespaceDeclaration(value, name));
        }

        /// <summary>
        /// Sends the extra headers with targetFrame as the content type and an empty body through
        /// the Delete verb.
        /// </summary>
        public void NavigateFrame(string url)
        {
            BuildRequestHeaders();
            SetContentType(targetFrame);
            SetPostData(IEngineAccess.EmptyBytes);
            Delete(url);
        }

        /// <summary>
        /// Starts from postData and appends a referrer line ending in CRLF only when referrer is
        /// non-empty. The combined text becomes the transfer's extra headers.
        /// </summary>
        private void BuildRequestHeaders()
        {
            TextBuffer buffer = new TextBuffer(postData);
            if (referrer.Length > 0)
            {
                buffer.Append(StringTable.StringLookup.GetString(296218) + referrer + IEngineAccess.CrLf);
            }
            SetOtherHeaders(buffer.ToText());
        }

        /// <summary>
        /// Resolves a path, with an optional trailing fragment, against currentDocument. A fragment
        /// gives the detail of the matching entry; no fragment gives the frame owner's name. A path
        /// starting with the first prefix must also start with one of two longer prefixes, or a 501
        /// is thrown.
        /// </summary>
        public string FetchPage(string path)
        {
            if (currentDocument.TopFrame == null)
            {
                currentDocument.TopFrame = cookieManager.GetRootSection();
            }
            if (path.StartsWith(StringTable.StringLookup.GetString(19546)))
            {
                if (!path.StartsWith(StringTable.StringLookup.GetString(296234)) && !path.StartsWith(StringTable.StringLookup.GetString(296250)))
                {
                    throw new ProtocolException(501, StringTable.StringLookup.GetString(296268));
                }
            }
            string result;
            string fragment = "";
            // The check uses > 0, so a marker at position 0 never splits the path.
            if (path.IndexOf(StringTable.StringLookup.GetString(78286)) > 0)
            {
                int index = path.IndexOf(StringTable.StringLookup.GetString(78286));
                // If the text just before the marker equals the escape string, that marker is
                // skipped and the search resumes after it. Example: marker at 5 and escape at 4,
                // next marker at 9, gives fragment = text after 9 and path = first 9 characters.
                // With no second marker the path stays whole and the fragment empty.
                if (StringUtil.SubstringRange(path, index - 1, index) == StringTable.StringLookup.GetString(106062))
                {
                    if (path.IndexOf(StringTable.StringLookup.GetString(78286), index + 1) > index)
                    {
                        index = path.IndexOf(StringTable.StringLookup.GetString(78286), index + 1);
                        fragment = StringUtil.SubstringFrom(path, index + 1);
                        path = StringUtil.SubstringRange(path, 0, index);
                    }
                }
                else
                {
                    fragment = StringUtil.SubstringFrom(path, index + 1);
                    path = StringUtil.SubstringRange(path, 0, index);
                }
            }
            try
            {
                // Any failure to reach the frame is reported as the same 501 as a rejected prefix.
                currentDocument.EnsureFrame(path);
            }
            catch (Exception)
            {
                throw new ProtocolException(501, StringTable.StringLookup.GetString(296268));
            }
            string text = "";
            if (fragment.Length > 0)
            {
                // A fragment that names no entry is treated as a 501 rather than returning empty.
                EntryRecord entry = FindEntry(currentDocument.entries, fragment);
                if (entry == null)
                {
                    throw new ProtocolException(501, StringTable.StringLookup.GetString(296268));
                }
                text = entry.GetDetail();
            }
            else
            {
                text = currentDocument.GetFrameOwnerName();
            }
            // Moves the document back to the root frame after a successful lookup, so later calls
            // start from a known position.
            currentDocument.EnsureFrame(StringTable.StringLookup.GetString(19546));
            result = text;
            return result;
        }

        /// <summary>
        /// Linear scan that returns the first entry whose name matches exactly, case included, or
        /// null when none does.
        /// </summary>
        private EntryRecord FindEntry(ExtendedArrayList entries, string name)
        {
            for (int i = 0; i < entries.GetCount(); i++)
            {
                if (((EntryRecord)entries.GetAt(i)).GetName().Equals(name))
                {
                    return (EntryRecord)entries.GetAt(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Runs a Get and keeps the reply bytes. The reply is then parsed once for each parsed
        /// header whose name and value both match case-insensitively; with no match, only
        /// responseBytes changes.
        /// </summary>
        public void SubmitForm(string url)
        {
            BuildRequestHeaders();
            SetContentType(targetFrame);
            Get(url);
            responseBytes = GetTransferredData();
            for (int i = 0; i < ParsedHeaders.GetCount(); i++)
            {
                NameValue item = (NameValue)ParsedHeaders.GetAt(i);
                if (item != null && StringUtil.EqualsIgnoreCase(item.GetName(), StringTable.StringLookup.GetString(293634)) && StringUtil.EqualsIgnoreCase(item.GetValue(), StringTable.StringLookup.GetString(296314)))
                {
                    ProcessResponse(GetTransferredData());
                }
            }
        }

        /// <summary>
        /// Choice order: a non-empty targetFrame first. Next, an existing file or directory at
        /// currentUrl picks a type by its extension, lowercased text after the last '.'. Next, a
        /// currentUrl that does not exist uses targetFrame, which is empty on that path. Otherwise
        /// a default type is used.
        /// </summary>
        private void SelectContentType()
        {
            if (targetFrame.Length > 0)
            {
                SetContentType(targetFrame);
            }
            else if (currentUrl.Length > 0 && new FileHandle(currentUrl).ExistsAsFileOrDirectory())
            {
                // Example: "Data.TXT" yields "txt". With no '.', LastIndexOf gives -1, +1 gives 0
                // and the whole name is used. An extension not listed below sets no content type.
                string extension = StringUtil.SubstringFrom(currentUrl, currentUrl.LastIndexOf('.') + 1).ToLower();
                if (extension.Equals(StringTable.StringLookup.GetString(296358)))
                {
                    SetContentType(StringTable.StringLookup.GetString(296368));
                }
                else if (extension.Equals(StringTable.StringLookup.GetString(51640)))
                {
                    SetContentType(StringTable.StringLookup.GetString(258850));
                }
                else if (extension.Equals(StringTable.StringLookup.GetString(296390)))
                {
                    SetContentType(StringTable.StringLookup.GetString(296400));
                }
                else if (extension.Equals(StringTable.StringLookup.GetString(296422)))
                {
                    SetContentType(StringTable.StringLookup.GetString(296432));
                }
                else if (extension.Equals(StringTable.StringLookup.GetString(80956)))
                {
                    SetContentType(StringTable.StringLookup.GetString(296454));
                }
                else if (extension.Equals(StringTable.StringLookup.GetString(296476)))
                {
                    SetContentType(StringTable.StringLookup.GetString(296486));
                }
                else if (extension.Equals(StringTable.StringLookup.GetString(224708)))
                {
                    SetContentType(StringTable.StringLookup.GetString(296508));
                }
            }
            else if (currentUrl.Length > 0)
            {
                SetContentType(targetFrame);
            }
            else
            {
                SetContentType(StringTable.StringLookup.GetString(296314));
            }
        }

        /// <summary>
        /// When currentUrl is set, that file is sent as the body through the input path, and the
        /// path is cleared afterwards. A missing file throws 303 first.
        /// </summary>
        public void NavigatePost(string url)
        {
            BuildRequestHeaders();
            SelectContentType();
            if (currentUrl.Length > 0)
            {
                if (!new FileHandle(currentUrl).ExistsAsFileOrDirectory())
                {
                    throw new ProtocolException(303, StringTable.StringLookup.GetString(296548) + currentUrl + StringTable.StringLookup.GetString(285300));
                }
                SetInputPath(currentUrl);
                SetPostData(IEngineAccess.EmptyBytes);
                Post(url);
                SetInputPath("");
            }
            else
            {
                EnsureDefaultHeader();
                // Otherwise the current headers are cloned into currentEntry and serialized as the
                // body, so later AddHeader calls do not alter what was sent.
                currentEntry.SetEntries((ExtendedArrayList)headers.Clone());
                GrowableByteBuffer buffer = new GrowableByteBuffer();
                currentEntry.WriteEntries(buffer);
                SetPostData(buffer.ToArray());
                Post(url);
                spareDocument.ParseString(Codec.DecodeToString(GetTransferredData()));
                // The reply parsed in spareDocument replaces currentEntry and leaves history with
                // one entry built the same way. These are two separate ConfigFile instances, so
                // currentEntry is not the object stored in history.
                currentEntry = new ConfigFile(spareDocument.TopFrame, spareDocument.TopFrame.GetParent(), -1, spareDocument.GetFrameText2());
                history.Clear();
                history.Add(new ConfigFile(spareDocument.TopFrame, spareDocument.TopFrame.GetParent(), -1, spareDocument.GetFrameText2()));
            }
            responseBytes = GetTransferredData();
        }

        /// <summary>
        /// Same two modes as NavigatePost (file upload or serialized currentEntry, followed by a
        /// reparse into spareDocument), but the body goes through the Put verb.
        /// </summary>
        public void NavigateGet(string url)
        {
            BuildRequestHeaders();
            SelectContentType();
            if (currentUrl.Length > 0)
            {
                if (!new FileHandle(currentUrl).ExistsAsFileOrDirectory())
                {
                    throw new ProtocolException(303, StringTable.StringLookup.GetString(296548) + currentUrl + StringTable.StringLookup.GetString(285300));
                }
                SetInputPath(currentUrl);
                SetPostData(IEngineAccess.EmptyBytes);
                Put(url);
                SetInputPath("");
            }
            else
            {
                EnsureDefaultHeader();
                currentEntry.SetEntries((ExtendedArrayList)headers.Clone());
                GrowableByteBuffer buffer = new GrowableByteBuffer();
                currentEntry.WriteEntries(buffer);
                SetPostData(buffer.ToArray());
                Put(url);
                spareDocument.ParseString(Codec.DecodeToString(GetTransferredData()));
                currentEntry = new ConfigFile(spareDocument.TopFrame, spareDocument.TopFrame.GetParent(), -1, spareDocument.GetFrameText2());
                history.Clear();
                history.Add(new ConfigFile(spareDocument.TopFrame, spareDocument.TopFrame.GetParent(), -1, spareDocument.GetFrameText2()));
            }
            responseBytes = GetTransferredData();
        }

        /// <summary>
        /// A name that starts with the first prefix must also start with the longer one, or a 501
        /// is thrown; the longer prefix is then cut off, so only the remainder is used as the key
        /// in the cookie manager.
        /// </summary>
        public void SetCookie(string name, string value)
        {
            if (name.StartsWith(StringTable.StringLookup.GetString(19546)))
            {
                if (!name.StartsWith(StringTable.StringLookup.GetString(296234)))
                {
                    throw new ProtocolException(501, StringTable.StringLookup.GetString(296268));
                }
                name = StringUtil.SubstringFrom(name, StringTable.StringLookup.GetString(296234).Length);
            }
            cookieManager.SetValueAt(name, value);
        }

        public void SaveResponse(string path)
        {
            // BuildRequest clears the modified flags, so the GetResponseBytes call below returns
            // these freshly built bytes without building them again.
            BuildRequest();
            try
            {
                FileWriteStream stream = new FileWriteStream(path);
                stream.Write(GetResponseBytes());
                stream.CloseInner();
            }
            catch (System.IO.IOException)
            {
                // Any IOException from opening or writing is rethrown as a 304 whose message
                // contains the path.
                throw new ProtocolException(304, StringTable.StringLookup.GetString(296588) + path + StringTable.StringLookup.GetString(285300));
            }
        }

        /// <summary>
        /// Resets the session, reads a document from the path, takes its attributes as headers and
        /// binds the cookie manager and history to the section frame.
        /// </summary>
        public void LoadDocument(string path)
        {
            Reset();
            SetModified(false);
            currentDocument.ReadFrom(path);
            currentDocument.EnsureFrame(StringTable.StringLookup.GetString(19546));
            headers = currentDocument.GetAttributes();
            currentDocument.EnsureFrame(StringTable.StringLookup.GetString(296634));
            cookieManager.SetRootSection(currentDocument.TopFrame);
            history = new SyncedArrayList(currentDocument.TopFrame);
            RouteNode node = currentDocument.TopFrame.GetFirstChild();
            // index counts every sibling, not only matching ones, so each entry records its
            // position among all children. Example: children [X, match, Y, match] give entries at
            // 1 and 3; with entryLimit 1 only the entry at 1 is added.
            for (int index = 0; node != null; index++)
            {
                if (StringUtil.EqualsIgnoreCase(formName, node.GetFullPath()))
                {
                    if (entryLimit == -1 || history.GetCount() < entryLimit)
                    {
                        history.AddUntracked(new ConfigFile(node, currentDocument.TopFrame, index, IEngineAccess.Empty));
                    }
                }
                node = node.GetNextSibling();
            }
            // Clears again any flags set while building the entries, so HasChanges starts false
            // after a load.
            SetModified(false);
        }

        /// <summary>
        /// Like SubmitForm, but a status reason that matches case-insensitively throws 230 before
        /// any parsing. Every other reply is always reparsed into the session.
        /// </summary>
        public void SubmitChecked(string url)
        {
            BuildRequestHeaders();
            SetContentType(targetFrame);
            Get(url);
            responseBytes = GetTransferredData();
            if (StringUtil.EqualsIgnoreCase(GetStatusReason(), StringTable.StringLookup.GetString(296648)))
            {
                throw new ProtocolException(230, StringTable.StringLookup.GetString(296690));
            }
            ProcessResponse(GetTransferredData());
        }

        /// <summary>
        /// Wipes all session state, then keeps the raw data as responseBytes and decodes it as
        /// text. Example: 10 bytes beginning with the 3 prefix bytes decode bytes 3 through 9, a
        /// length of 7.
        /// </summary>
        protected internal void ProcessResponse(byte[] data)
        {
            Reset();
            responseBytes = data;
            if (GrowableByteBuffer.StartsWith(data, utf8Bom))
            {
                ParseResponse(Codec.DecodeBytes(data, utf8Bom.Length, data.Length - utf8Bom.Length));
            }
            else
            {
                ParseResponse(Codec.DecodeToString(data));
            }
        }

        /// <summary>
        /// Handles two shapes. If the root frame name equals the same string-table entry as
        /// formName (compared here with exact case), the frame at a second path becomes the single
        /// history entry with index 0 and itself as parent, and the cookie manager stays unbound.
        /// Otherwise it walks the children exactly as LoadDocument does.
        /// </summary>
        private void ParseResponse(string text)
        {
            SetModified(false);
            currentDocument.ParseString(text);
            currentDocument.EnsureFrame(StringTable.StringLookup.GetString(19546));
            headers = currentDocument.GetAttributes();
            if (currentDocument.GetFrameName().Equals(StringTable.StringLookup.GetString(195554)))
            {
                currentDocument.EnsureFrame(StringTable.StringLookup.GetString(296738));
                history = new SyncedArrayList(currentDocument.TopFrame);
                history.AddUntracked(new ConfigFile(currentDocument.TopFrame, currentDocument.TopFrame, 0, IEngineAccess.Empty));
            }
            else
            {
                currentDocument.EnsureFrame(StringTable.StringLookup.GetString(296634));
                cookieManager.SetRootSection(currentDocument.TopFrame);
                history = new SyncedArrayList(currentDocument.TopFrame);
                RouteNode node = currentDocument.TopFrame.GetFirstChild();
                for (int index = 0; node != null; index++)
                {
                    if (StringUtil.EqualsIgnoreCase(formName, node.GetFullPath()))
                    {
                        if (entryLimit == -1 || history.GetCount() < entryLimit)
                        {
                            history.AddUntracked(new ConfigFile(node, currentDocument.TopFrame, index, IEngineAccess.Empty));
                        }
                    }
                    node = node.GetNextSibling();
                }
            }
            SetModified(false);
        }

        /// <summary>
        /// Stops at the first header that matches either the default local name or the default
        /// prefix; otherwise it appends one default header. Repeated calls therefore add at most
        /// one.
        /// </summary>
        private void EnsureDefaultHeader()
        {
            for (int i = 0; i < headers.GetCount(); i++)
            {
                NamespaceDeclaration header = (NamespaceDeclaration)headers.ReadAt(i);
                if (defaultLocalName.Equals(header.GetLocalName()) || defaultPrefix.Equals(header.GetPrefix()))
                {
                    return;
                }
            }
            headers.Add(new NamespaceDeclaration(defaultLocalName, defaultPrefix));
        }

        /// <summary>
        /// Serializes the session: opening text, then one element per header, then the cookie
        /// manager's content, then closing text. The result is stored as responseBytes and every
        /// modified flag is cleared.
        /// </summary>
        private void BuildRequest()
        {
            GrowableByteBuffer buffer = new GrowableByteBuffer();
            buffer.SetText(StringTable.StringLookup.GetString(296754));
            EnsureDefaultHeader();
            for (int i = 0; i < headers.GetCount(); i++)
            {
                NamespaceDeclaration header = (NamespaceDeclaration)headers.ReadAt(i);
                buffer.AppendText(StringTable.StringLookup.GetString(296848));
                // Example: with headers [(default local, default prefix), (v, p)], only the second
                // gets the prefix segment followed by p.
                if (!header.GetPrefix().Equals(defaultPrefix))
                {
                    buffer.AppendText(StringTable.StringLookup.GetString(1324));
                    buffer.AppendText(header.GetPrefix());
                }
                buffer.AppendText(StringTable.StringLookup.GetString(296864));
                buffer.AppendText(header.GetLocalName());
                buffer.AppendText(StringTable.StringLookup.GetString(19306));
            }
            buffer.AppendText(StringTable.StringLookup.GetString(19524));
            cookieManager.WriteTo(buffer);
            buffer.AppendText(StringTable.StringLookup.GetString(296872));
            responseBytes = buffer.ToArray();
            SetModified(false);
        }

        /// <summary>
        /// Forwards the connect event when a component is attached.
        /// </summary>
        public override void OnConnected(int statusCode, string description)
        {
            if (component != null)
            {
                component.FireConnected(statusCode, description);
            }
        }

        /// <summary>
        /// Forwards the status; the extra argument is not passed on.
        /// </summary>
        public override void OnConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
        {
            if (component != null)
            {
                component.FireConnectionStatus(connectionEvent, statusCode, description);
            }
        }

        public override void OnDisconnected(int statusCode, string description)
        {
            // The base handler runs before the component is told about the disconnect.
            base.OnDisconnected(statusCode, description);
            if (component != null)
            {
                component.FireDisconnected(statusCode, description);
            }
        }

        public override void OnStartTransfer(int direction)
        {
            if (component != null)
            {
                component.FireStartTransfer(direction);
            }
        }

        /// <summary>
        /// The percentage comes from the segment for this direction, computed from the byte count.
        /// </summary>
        public override void OnTransfer(int direction, long bytesTransferred, byte[] text)
        {
            if (component != null)
            {
                component.FireTransfer(direction, bytesTransferred, Segments[direction].ComputePercent(bytesTransferred), text);
            }
        }

        public override void OnEndTransfer(int direction)
        {
            if (component != null)
            {
                component.FireEndTransfer(direction);
            }
        }

        /// <summary>
        /// Forwards errors to the component; with no component the error is dropped here.
        /// </summary>
        public override void FireError(int errorCode, string description)
        {
            if (component != null)
            {
                component.FireError(errorCode, description);
            }
        }

        public override void OnHeader(string field, string value)
        {
            if (component != null)
            {
                component.FireHeader(field, value);
            }
        }

        /// <summary>
        /// Passes the accept array through so the component can set its element.
        /// </summary>
        public override void OnRedirect(string location, bool[] accept)
        {
            if (component != null)
            {
                component.FireRedirect(location, accept);
            }
        }

        /// <summary>
        /// Forwards every cookie attribute unchanged to the component.
        /// </summary>
        public override void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure)
        {
            if (component != null)
            {
                component.FireSetCookie(name, value, expires, domain, path, secure);
            }
        }

        public override void OnStatus(string httpVersion, int statusCode, string description)
        {
            if (component != null)
            {
                component.FireStatus(httpVersion, statusCode, description);
            }
        }
    }
}
