/*
 * Turns parsed protocol frames into a list of download entries and relays session activity to a
 * listener. Incoming bytes go through NotifyDataIn, through activeSession's transform when one is
 * set, and into pipe. ProcessCommand parses each line with session, checks the frame against the
 * one-shot allowedTo/allowedFrom filters and dispatches on the frame name. Roster refreshes walk
 * session's frames with EnsureFrame, build entries with CreateEntry, merge them into entryList and
 * then call NotifySync. The event relays forward to context only when it is set. The
 * content-handler callbacks fill textBuffer and challengeBuffer, with FireEvalEntity's marker
 * characters carrying entities through.
 */
using System;

namespace FileTransfer
{
    sealed partial class ClientSession : ProtocolChannel, ContentHandler
    {
        /// <summary>
        /// Rebuilds or merges the entry list from session's parent entries, then calls NotifySync
        /// whatever the action. The count is read once, before CreateEntry starts moving session's
        /// frame cursor. With the first table action the list is cleared and every entry is
        /// appended in order. With the second, each entry is merged through UpdateEntry. With any
        /// other action the entries are still built, which runs CreateEntry's checks and can throw,
        /// but they are discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RefreshEntries(string action)
        {
            int count = session.GetParentEntries().GetCount();
            int index;

            DownloadItem item;
            if (StringUtil.EqualsIgnoreCase(action, StringTable.StringLookup.Get(47586)))
            {
                // The clear happens once, before the loop, so the list ends up holding exactly the
                // entries built in this pass.
                entryList.Clear();
            }
            for (index = 0; index < count; index++)
            {
                item = CreateEntry(index);
                if (StringUtil.EqualsIgnoreCase(action, StringTable.StringLookup.Get(47586)))
                {
                    entryList.Add(item);
                }
                else if (StringUtil.EqualsIgnoreCase(action, StringTable.StringLookup.Get(301950)))
                {
                    UpdateEntry(item);
                }
            }
            NotifySync();
        }

        /// <summary>
        /// Builds one entry from the element at a zero-based index, using session as a cursor over
        /// the frame tree. The index is turned into a one-based frame path, so index 0 selects
        /// element 1. The method reads the entry's fields from that frame, then visits each child
        /// frame to build Name. It throws ProtocolException 603, naming the current frame, if any
        /// frame it enters is not the expected kind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        DownloadItem CreateEntry(int index)
        {
            string message;

            DownloadItem item = new DownloadItem(this);
            session.EnsureFrame(StringTable.StringLookup.Get(106062) + (index + 1) + StringTable.StringLookup.Get(42262));
            // This check must follow EnsureFrame, because IsCurrentDirectory tests whichever frame
            // the cursor now points at.
            if (!IsCurrentDirectory(StringTable.StringLookup.Get(338852)))
            {
                message = StringTable.StringLookup.Get(370148) + session.GetFrameName() + StringTable.StringLookup.Get(285300);
                throw new ProtocolException(603, message);
            }
            item.Group = CreateCredential(session.LookupValue(StringTable.StringLookup.Get(367534)));
            item.Label = session.LookupValue(StringTable.StringLookup.Get(194726));
            item.Path = session.LookupValue(StringTable.StringLookup.Get(370256));
            item.Url = session.LookupValue(StringTable.StringLookup.Get(370266));
            string priority = session.LookupValue(StringTable.StringLookup.Get(370286));
            int priorityIndex;

            // The loop does not stop at a match, so if several Defaults entries match, the last
            // one wins. If none match, Priority keeps the value DownloadItem gives it.
            for (priorityIndex = 0; priorityIndex < Defaults.Length; priorityIndex++)
            {
                if (StringUtil.EqualsIgnoreCase(priority, Defaults[priorityIndex]))
                {
                    item.Priority = priorityIndex;
                }
            }
            // Read after entering the element's frame, so this counts the children of the current
            // frame rather than the top-level entries.
            int childCount = session.GetParentEntries().GetCount();
            int child;

            for (child = 1; child <= childCount; child++)
            {
                session.EnsureFrame(StringTable.StringLookup.Get(106062) + child + StringTable.StringLookup.Get(42262));
                if (!IsCurrentDirectory(StringTable.StringLookup.Get(370314)))
                {
                    message = StringTable.StringLookup.Get(370328) + session.GetFrameName() + StringTable.StringLookup.Get(285300);
                    throw new ProtocolException(603, message);
                }
                DownloadItem target = item;
                string currentName = item.Name;
                string separator;
                // The separator goes only before the second and later owner names. With owners "a"
                // and "b", Name gains "a", then separator plus "b".
                if (child <= 1)
                {
                    separator = "";
                }
                else
                {
                    separator = StringTable.StringLookup.Get(1280);
                }
                target.Name = currentName + separator + session.GetFrameOwnerName();
                // Steps the cursor back with the fixed path after each child, so the next
                // one-based child path resolves from the element again.
                session.EnsureFrame(StringTable.StringLookup.Get(317818));
            }
            // A final step back with the same path leaves the cursor where RefreshEntries can
            // select the next element.
            session.EnsureFrame(StringTable.StringLookup.Get(317818));
            DownloadItem result = item;
            return result;
        }

        /// <summary>
        /// Merges one entry into the list by Equals. A linear search leaves index equal to the
        /// count when nothing matches. Priority 4 means removal: an unknown entry is ignored, and a
        /// known one is replaced, announced and then removed. Any other priority replaces the
        /// match, or appends at the end. For example, with three entries and no match, index is 3,
        /// a placeholder makes the count 4, and SetEntryAt(3, item) fills it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void UpdateEntry(DownloadItem item)
        {
            int index = 0;
            while (index < GetEntryCount() && !GetEntryAt(index).Equals(item))
            {
                index++;
            }

            if (item.Priority != 4)
            {
                if (index == GetEntryCount())
                {
                    // SetEntryAt needs an existing slot, so a placeholder is added first and
                    // overwritten straight away.
                    entryList.Add(new DownloadItem(this));
                }
                SetEntryAt(index, item);
                NotifyBuddyUpdate(index);
            }
            else
            {
                if (index == entryList.GetCount())
                {
                    return;
                }
                SetEntryAt(index, item);
                // Listeners are told before the removal, so the index they get still refers to the
                // changed entry.
                NotifyBuddyUpdate(index);
                entryList.RemoveAtIndex(index);
            }
        }

        /// <summary>
        /// Derives a token from currentStatus followed by certificate. The text is encoded to
        /// bytes, put through DecryptBytes with mode 7 and then mode 8, in that order, and decoded
        /// back to text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string BuildToken()
        {
            byte[] data = StringUtil.EncodeDefault(currentStatus + certificate);
            data = StringUtil.DecryptBytes(7, data);
            data = StringUtil.DecryptBytes(8, data);
            string token = StringUtil.DecodeDefault(data);
            return token;
        }

        /// <summary>
        /// Entry point for raw received bytes. When activeSession is set, the whole buffer is
        /// transformed first. The bytes are then decoded with Codec and fed to pipe as text. A
        /// ProtocolException from either step ends the session through Terminate instead of
        /// reaching the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void NotifyDataIn(byte[] data, bool isEnd)
        {
            try
            {
                if (activeSession != null)
                {
                    data = activeSession.Transform(data, 0, data.Length);
                }
                pipe.FeedString(Codec.GetString(data));
            }
            catch (ProtocolException ex)
            {
                Terminate(ex);
            }
        }

        /// <summary>
        /// Handles the session's opening line. The line is first passed to the trail with direction
        /// 1, and currentStatus is read from pipe. The mode is compared case-sensitively here,
        /// unlike the other comparisons in this class. On a match only retryCount is set. Otherwise
        /// the two default allowed values go into allowedList, second before first, and hasHeaders
        /// is set. initialized is set last, after these fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BeginSession(string line)
        {
            OnError(1, line);
            currentStatus = pipe.LookupValue(StringTable.StringLookup.Get(297532));
            string mode = pipe.LookupValue(StringTable.StringLookup.Get(339094));
            if (mode.Equals(StringTable.StringLookup.Get(296150)))
            {
                retryCount = 1;
            }
            else
            {
                allowedList.Add(DefaultAllowedSecond);
                allowedList.Add(DefaultAllowedFirst);
                hasHeaders = true;
            }
            initialized = true;
        }

        /// <summary>
        /// Passes the line to the trail with direction 1, then closes the channel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SendRequest(string line)
        {
            OnError(1, line);
            Close();
        }

        /// <summary>
        /// Parses one protocol line, decides whether it is authorized and dispatches on the frame
        /// name. When filtersApplied is off, authorized stays false. The frame name, data and kind
        /// are captured before the filter check moves session's cursor, so dispatch still sees the
        /// parsed frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ProcessCommand(string line)
        {
            this.CurrentLine = line;
            OnError(1, line);
            session.Parse(line, true);
            string frameName = session.GetFrameName();
            string frameData = session.GetFrameData();
            string frameKind = session.GetFrameKind();
            bool authorized = false;
            if (filtersApplied)
            {
                if (allowedFrom != null && allowedFrom.Length > 0 || allowedTo != null && allowedTo.Length > 0)
                {
                    // allowedTo and allowedFrom are parallel arrays: entry i authorizes the frame
                    // when its kind matches allowedTo[i] and its name matches allowedFrom[i]. A
                    // kind match with a wrong name leaves authorized false and the search goes on.
                    for (int i = 0; i < allowedTo.Length && !authorized; i++)
                    {
                        if (StringUtil.EqualsIgnoreCase(frameKind, allowedTo[i]))
                        {
                            authorized = StringUtil.EqualsIgnoreCase(frameName, allowedFrom[i]);
                        }
                    }
                }
                else
                {
                    session.EnsureFrame(StringTable.StringLookup.Get(19546));
                    if (IsCurrentDirectory(StringTable.StringLookup.Get(361766)))
                    {
                        string scheme = session.LookupValue(StringTable.StringLookup.Get(297532));
                        string state = session.LookupValue(StringTable.StringLookup.Get(210492));
                        // Without explicit filters, an element is accepted when its scheme equals
                        // lastRequestId and its state matches the fixed value. Elements lacking that
                        // child frame are accepted outright.
                        authorized = StringUtil.EqualsIgnoreCase(scheme, lastRequestId)
                            && StringUtil.EqualsIgnoreCase(state, StringTable.StringLookup.Get(47586));
                    }
                    else
                    {
                        authorized = true;
                    }
                }
            }
            try
            {
                // Only the first matching branch runs. The branch for table entry 366848 runs only
                // for unauthorized frames, and the last branch tests the frame data instead of the
                // name.
                if (StringUtil.EqualsIgnoreCase(frameName, StringTable.StringLookup.Get(370438)))
                {
                    ScanRemoteFiles();
                }
                else if (StringUtil.EqualsIgnoreCase(frameName, StringTable.StringLookup.Get(370472)))
                {
                    ProcessListing();
                }
                else if (StringUtil.EqualsIgnoreCase(frameName, StringTable.StringLookup.Get(257974)))
                {
                    RunSession();
                }
                else if (StringUtil.EqualsIgnoreCase(frameName, StringTable.StringLookup.Get(361766)))
                {
                    DispatchCommand();
                }
                else if (StringUtil.EqualsIgnoreCase(frameName, StringTable.StringLookup.Get(366848)) && !authorized)
                {
                    RaiseConnectionError(false);
                }
                else if (StringUtil.EqualsIgnoreCase(frameData, StringTable.StringLookup.Get(370492)))
                {
                    string message = StringTable.StringLookup.Get(370522) + session.GetFrameName() + StringTable.StringLookup.Get(285300);
                    Terminate(new ProtocolException(603, message));
                }
            }
            catch (ProtocolException ex)
            {
                // Failures on authorized frames end the session, while failures on other frames
                // are only reported and the session keeps running.
                if (authorized)
                {
                    Terminate(ex);
                }
                else
                {
                    ReportError(ex);
                }
            }
            // The filters are one-shot: the first authorized frame clears both arrays and turns
            // filtering off.
            if (filtersApplied && authorized)
            {
                allowedFrom = (allowedTo = null);
                filtersApplied = false;
            }
            // Wakes any thread waiting on stateLock. This line runs after every line that does not
            // throw anything other than a ProtocolException.
            NetworkHelpers.PulseAll(stateLock);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyBuddyUpdate(int index)
        {
            if (context != null)
            {
                context.FireBuddyUpdate(index);
            }
        }

        /// <summary>
        /// Only the first three arguments are forwarded; extra is not passed to context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
        {
            if (context != null)
            {
                context.FireConnectionStatus(connectionEvent, statusCode, description);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void NotifyConnected(int statusCode, string description)
        {
            if (context != null)
            {
                context.FireConnected(statusCode, description);
            }
        }

        /// <summary>
        /// activeSession is closed and cleared before listeners hear of the disconnect. After that,
        /// NotifyDataIn feeds received bytes to pipe without transforming them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void NotifyDisconnected(int statusCode, string description)
        {
            if (activeSession != null)
            {
                activeSession.Close();
                activeSession = null;
            }
            if (context != null)
            {
                context.FireDisconnected(statusCode, description);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void NotifyReadyToSendEvent()
        {
            if (context != null)
            {
                context.FireReadyToSend();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void FireError(int errorCode, string description)
        {
            if (context != null)
            {
                context.FireError(errorCode, description);
            }
        }

        /// <summary>
        /// The sender address is split by QualifiedName, and its Prefix, LocalName and Namespace
        /// are passed as separate arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyMessageIn(string messageId, string from, int messageType, string subject, string messageThread, string messageText, string messageHtml, string other)
        {
            if (context != null)
            {
                QualifiedName sender = new QualifiedName(from);
                context.FireMessageIn(messageId, sender.Prefix, sender.LocalName, sender.Namespace, messageType, subject, messageThread, messageText, messageHtml, other);
            }
        }

        /// <summary>
        /// Forwards the direction and text to context's FirePITrail. The line handlers call this
        /// with direction 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnError(int direction, string text)
        {
            if (context != null)
            {
                context.FirePITrail(direction, text);
            }
        }

        /// <summary>
        /// The ignore array is passed as is, so a listener can set its elements for the caller to
        /// read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyIQ(string iq, string id, string from, string iqType, bool[] ignore)
        {
            if (context != null)
            {
                context.FireIQ(iq, id, from, iqType, ignore);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifySync()
        {
            if (context != null)
            {
                context.FireSync();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyPresence(string user, int status, string statusText)
        {
            if (context != null)
            {
                QualifiedName name = new QualifiedName(user);
                context.FirePresence(name.Prefix, name.LocalName, name.Namespace, status, statusText);
            }
        }

        /// <summary>
        /// Only the prefix and local name of the sender are passed. The accept array carries the
        /// listener's answer back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifySubscriptionRequest(string from, bool[] accept)
        {
            if (context != null)
            {
                QualifiedName name = new QualifiedName(from);
                context.FireSubscriptionRequest(name.Prefix, name.LocalName, accept);
            }
        }

        /// <summary>
        /// The fileName and accept arrays are passed as is, so a listener can change their elements
        /// for the caller to read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyStartTransfer(int direction, string fileId, string user, string[] fileName, string description, long fileSize, bool[] accept)
        {
            if (context != null)
            {
                QualifiedName name = new QualifiedName(user);
                context.FireStartTransfer(direction, fileId, name.Prefix, name.LocalName, name.Namespace, fileName, description, fileSize, accept);
            }
        }

        /// <summary>
        /// The cancel array goes to the listener as is, so a listener can set its elements to ask
        /// the caller to stop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyTransfer(int direction, string fileId, string fileName, long bytesTransferred, int percentDone, byte[] text, bool[] cancel)
        {
            if (context != null)
            {
                context.FireTransfer(direction, fileId, fileName, bytesTransferred, percentDone, text, cancel);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyEndTransfer(int direction, string fileId, string fileName, bool errorOccurred)
        {
            if (context != null)
            {
                context.FireEndTransfer(direction, fileId, fileName, errorOccurred);
            }
        }

        /// <summary>
        /// Replaces the five characters ", &amp;, ', &lt; and &gt; with table strings and copies
        /// every other character unchanged. For example, "a&lt;b" becomes "a", the '&lt;'
        /// replacement, then "b".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string EscapeXml(string text)
        {
            // Each character is looked at once, and replacements are never rescanned. Existing
            // entities are therefore escaped again, for example "&amp;" becomes "&amp;amp;".
            TextBuffer result = new TextBuffer();
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                switch (ch)
                {
                    case '"':
                        result.Append(StringTable.StringLookup.Get(297146));
                        break;
                    case '&':
                        result.Append(StringTable.StringLookup.Get(297132));
                        break;
                    case '\'':
                        result.Append(StringTable.StringLookup.Get(305644));
                        break;
                    case '<':
                        result.Append(StringTable.StringLookup.Get(297108));
                        break;
                    case '>':
                        result.Append(StringTable.StringLookup.Get(297120));
                        break;
                    default:
                        result.Append(ch);
                        break;
                }
            }
            string escaped = result.ToText();
            return escaped;
        }

        /// <summary>
        /// Both helpers do nothing when the buffer is null, so either textBuffer or challengeBuffer
        /// can be left unset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AppendText(TextBuffer buffer, string text)
        {
            if (buffer != null)
            {
                buffer.Append(text);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AppendChar(TextBuffer buffer, char ch)
        {
            if (buffer != null)
            {
                buffer.Append(ch);
            }
        }

        /// <summary>
        /// Writes character data to two buffers. Each byte becomes the char with the same code, 0
        /// to 255. Markers 1 to 5 come from FireEvalEntity: textBuffer gets the plain character and
        /// challengeBuffer gets the escaped table string. Outside script, each run of whitespace
        /// becomes one space in textBuffer, while challengeBuffer keeps the raw characters. For
        /// example, "a \n b" writes "a b" to textBuffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireCharacters(byte[] text)
        {
            bool collapsed = false;

            // collapsed starts true when lastWrittenText ends in a space or newline, so whitespace
            // at the start of the data adds no second space.
            if (lastWrittenText.Length > 0)
            {
                char last = lastWrittenText[lastWrittenText.Length - 1];
                if (last == ' ' || last == '\n')
                {
                    collapsed = true;
                }
            }

            for (int i = 0; i < text.Length; i++)
            {
                char ch = (char)text[i];
                switch (ch)
                {
                    case '\u0001':
                        AppendChar(textBuffer, '<');
                        collapsed = false;
                        AppendText(challengeBuffer, StringTable.StringLookup.Get(297108));
                        break;
                    case '\u0002':
                        AppendChar(textBuffer, '>');
                        collapsed = false;
                        AppendText(challengeBuffer, StringTable.StringLookup.Get(297120));
                        break;
                    case '\u0003':
                        AppendChar(textBuffer, '&');
                        collapsed = false;
                        AppendText(challengeBuffer, StringTable.StringLookup.Get(297132));
                        break;
                    case '\u0004':
                        AppendChar(textBuffer, ' ');
                        // The marker writes a space to textBuffer and sets collapsed, so
                        // whitespace straight after it adds nothing more there.
                        collapsed = true;
                        AppendText(challengeBuffer, StringTable.StringLookup.Get(320770));
                        break;
                    case '\u0005':
                        AppendChar(textBuffer, '"');
                        collapsed = false;
                        AppendText(challengeBuffer, StringTable.StringLookup.Get(297146));
                        break;
                    case '\t':
                    case '\n':
                    case '\r':
                    case ' ':
                        {
                            // challengeBuffer always gets the raw whitespace character, whether or
                            // not textBuffer does.
                            AppendChar(challengeBuffer, ch);

                            if (insideScript)
                            {
                                AppendChar(textBuffer, ch);
                            }
                            else if (!collapsed)
                            {
                                AppendChar(textBuffer, ' ');
                            }

                            collapsed = true;
                        }
                        break;

                    default:
                        AppendChar(textBuffer, ch);
                        collapsed = false;
                        AppendChar(challengeBuffer, ch);
                        break;
                }
            }
        }

        /// <summary>
        /// Prefix mappings are accepted and ignored, and both mapping callbacks leave all state
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireStartPrefixMapping(string prefix, string uri)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireEndPrefixMapping(string prefix)
        {
        }

        /// <summary>
        /// textBuffer gets one space only when lastWrittenText is non-empty and does not already
        /// end in a space or newline. challengeBuffer always gets the raw text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireIgnorableWhitespace(string text)
        {
            if (lastWrittenText.Length > 0)
            {
                char last = lastWrittenText[lastWrittenText.Length - 1];
                if (last != ' ' && last != '\n')
                {
                    AppendChar(textBuffer, ' ');
                }
            }

            AppendText(challengeBuffer, text);
        }

        /// <summary>
        /// Maps five entity names, case-insensitively, to the marker characters 1 to 5, which
        /// FireCharacters later expands. An unknown entity leaves value[0] as it was.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireEvalEntity(string entity, string[] value)
        {
            if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.Get(320786)))
            {
                value[0] = "" + '\u0001';
            }
            else if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.Get(320794)))
            {
                value[0] = "" + '\u0002';
            }
            else if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.Get(320802)))
            {
                value[0] = "" + '\u0003';
            }
            else if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.Get(320812)))
            {
                value[0] = "" + '\u0004';
            }
            else if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.Get(320824)))
            {
                value[0] = "" + '\u0005';
            }
        }
    }
}
