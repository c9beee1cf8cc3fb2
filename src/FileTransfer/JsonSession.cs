/*
 * Wraps a transfer client so that a fetched response, a text string or a local file is parsed by a
 * JsonParser into a node tree, which callers then navigate by path. All three inputs go through
 * ParseText, which resets the parser before feeding text, so each load replaces the previous tree.
 * When the owner implements IJsonComponent, it receives the connection, header, cookie and status
 * callbacks and the parser's element callbacks; otherwise those callbacks do nothing. ResolveValue
 * reads or sets three options locally: parser capture, the paused flag and string unescaping.
 */
using System;
using System.IO;

namespace FileTransfer
{
    /// <summary>
    /// Client that fetches a response, parses it as JSON into a tree and forwards connection and
    /// parser events to the owner when it implements IJsonComponent.
    /// </summary>
    internal sealed class JsonSession : TransferBase, IJsonHandler
    {
        /// <summary>
        /// Created in the constructor with this session as its handler, so its element callbacks
        /// come back to StartElement, EndElement and the other forwarding methods below.
        /// </summary>
        private JsonParser parser;
        /// <summary>
        /// Null when the owner does not implement IJsonComponent; every forwarding method checks it
        /// before calling.
        /// </summary>
        private IJsonComponent eventSink;
        /// <summary>
        /// Path checked after each parse, where an empty value means no check. SetPendingPath sets
        /// it and Initialize clears it.
        /// </summary>
        private String pendingPath;
        /// <summary>
        /// When true, SendRequest rejects any reply whose content type lacks an expected marker
        /// string.
        /// </summary>
        private bool paused;

        public JsonSession(object owner, object state)
            : base(owner, state)
        {
            paused = false;
            if (owner is IJsonComponent)
            {
                eventSink = (IJsonComponent)owner;
            }
            // The parser must exist before Initialize runs, because Initialize calls parser.Reset.
            parser = new JsonParser(this, Settings);
            // A ProtocolException from Initialize is swallowed, so construction still succeeds if
            // setting the address, mode or accept type fails.
            try
            {
                this.Initialize();
            }
            catch (ProtocolException) { }
        }

        public override void Dispose(bool disposing)
        {
            // The parser is released before the base class disposes its own resources.
            if (parser != null)
            {
                parser.Dispose();
            }
            base.Dispose(disposing);
        }

        public bool IsPaused()
        {
            bool result = paused;
            return result;
        }

        public void SetPaused(bool value)
        {
            paused = value;
        }

        /// <summary>
        /// Handles three named options and passes every other name to the base class. For each one,
        /// a flag query returns the current value as text (Empty concatenated with a bool);
        /// otherwise the option's truthiness is applied and an empty string is returned. The third
        /// option is stored inverted: a truthy value turns string unescaping off, and a query
        /// reports the negation of IsUnescapingStrings.
        /// </summary>
        protected internal override String ResolveValue(OptionSpec option)
        {
            String result;
            if (option.MatchesName(StringTable.StringLookup.Get(324388)))
            {
                if (option.IsFlag())
                {
                    result = FileTransfer.IEngineAccess.Empty + parser.IsCapturing();
                    return result;
                }
                parser.SetCaptureEnabled(option.IsTruthy());
            }
            else
            {
                if (option.MatchesName(StringTable.StringLookup.Get(324416)))
                {
                    if (option.IsFlag())
                    {
                        result = FileTransfer.IEngineAccess.Empty + this.IsPaused();
                        return result;
                    }
                    this.SetPaused(option.IsTruthy());
                }
                else
                {
                    if (option.MatchesName(StringTable.StringLookup.Get(324464)))
                    {
                        if (option.IsFlag())
                        {
                            result = FileTransfer.IEngineAccess.Empty + !parser.IsUnescapingStrings();
                            return result;
                        }
                        parser.SetUnescapingStrings(!option.IsTruthy());
                    }
                    else
                    {
                        result = base.ResolveValue(option);
                        return result;
                    }
                }
            }
            // Reached only after a setter branch, and setters always report an empty result.
            result = FileTransfer.IEngineAccess.Empty;
            return result;
        }

        /// <summary>
        /// Restores default state: unknown content length (-1), no pending path, the default
        /// address, mode 4, a fixed accept type and an empty parser. The constructor calls it, and
        /// callers can call it again to reuse the session.
        /// </summary>
        public void Initialize()
        {
            base.SetContentLength(-1L);
            pendingPath = "";
            this.SetAddress(FileTransfer.IEngineAccess.DefaultAddress);
            this.SetMode(4);
            this.SetAcceptType(StringTable.StringLookup.Get(259574));
            parser.Reset();
        }

        /// <summary>
        /// Parses the text directly without any transfer, and the pending-path check in ParseText
        /// still applies.
        /// </summary>
        public void WriteText(String text)
        {
            ParseText(text);
        }

        /// <summary>
        /// Reads the whole file into memory before parsing, so the parser never sees part of a
        /// file.
        /// </summary>
        public void LoadFile(String path)
        {
            GrowableByteBuffer content = new GrowableByteBuffer();
            FileReadStream stream = null;
            try
            {
                stream = new FileReadStream(path);
                // Reads in 16 KB chunks, and the loop ends when ReadBlock returns zero or less.
                byte[] buffer = new byte[16384];
                for (int count = 0; (count = stream.ReadBlock(buffer, 0, buffer.Length)) > 0; )
                {
                    content.AppendRange(buffer, 0, count);
                }
            }
            catch (System.IO.IOException)
            {
                // Any IOException while opening or reading becomes ProtocolException 305 naming
                // the path, and the original exception is not kept.
                throw new ProtocolException(305, (StringTable.StringLookup.Get(324498) + path + StringTable.StringLookup.Get(285300)));
            }
            finally
            {
                if (stream != null)
                {
                    try
                    {
                        // Errors while closing are ignored, so they cannot replace a read error or
                        // undo a successful read.
                        stream.CloseInner();
                    }
                    catch (System.IO.IOException) { }
                }
            }
            // Decoding runs on the complete byte content, after the stream is closed.
            ParseText(content.DecodeWithEncoding());
        }

        /// <summary>
        /// Stores the URL and switches to mode 1 before reading the reply's content type and body.
        /// </summary>
        public override void SendRequest(String url)
        {
            this.SetUrl(url);
            this.SetMode(1);
            // When paused, a reply whose content type does not contain the expected marker raises
            // ProtocolException 10232 quoting that content type, and the body is not parsed.
            if (this.IsPaused())
            {
                if (this.GetReplyContentType().IndexOf(StringTable.StringLookup.Get(324536)) < 0)
                {
                    String message = (StringTable.StringLookup.Get(324548) + this.GetReplyContentType() + StringTable.StringLookup.Get(285300));
                    throw new ProtocolException(10232, message);
                }
            }
            // The body bytes go through Codec.Decode, whereas LoadFile uses the buffer's own
            // decoding.
            ParseText(Codec.Decode(this.GetResponseBytes()));
        }

        public bool ContainsSegment(String path)
        {
            bool result = parser.HasNode(path);
            return result;
        }

        /// <summary>
        /// Shared parse path for WriteText, LoadFile and SendRequest. Resetting first ensures no
        /// nodes from an earlier document remain.
        /// </summary>
        private void ParseText(String text)
        {
            parser.Reset();
            parser.FeedText(text);
            // If a pending path is set and present in the new tree, that node is selected and its
            // content is raised as a ProtocolException with code 0, so the caller receives the
            // content through the exception. A missing node lets the parse return normally.
            if (pendingPath.Length > 0)
            {
                if (parser.HasNode(pendingPath))
                {
                    parser.SelectRequiredNode(pendingPath);
                    throw new ProtocolException(0, parser.GetSelectedContent());
                }
            }
        }

        /// <summary>
        /// Reports the parser's tree-building flag, which SetFlag and Qm both set.
        /// </summary>
        public bool IsComplete()
        {
            bool result = parser.IsBuildingTree();
            return result;
        }

        public void SetFlag(bool value)
        {
            parser.SetBuildingTree(value);
        }

        /// <summary>
        /// Behaves exactly like SetFlag.
        /// </summary>
        public void Qm(bool value)
        {
            this.SetFlag(value);
        }

        /// <summary>
        /// These getters read the parser's current selection, so SetTarget or a pending-path hit
        /// must select a node first.
        /// </summary>
        public ExtendedArrayList GetResults()
        {
            ExtendedArrayList result = parser.GetSelectedChildren();
            return result;
        }

        public String GetLabel()
        {
            String result = parser.GetSelectedValue();
            return result;
        }

        public String GetBody()
        {
            String result = parser.GetSelectedChildName();
            return result;
        }

        public String GetSource()
        {
            String result = parser.GetCurrentPath();
            return result;
        }

        /// <summary>
        /// Selects the node that the getters around it read.
        /// </summary>
        public void SetTarget(String path)
        {
            parser.SelectRequiredNode(path);
        }

        public String GetVersion()
        {
            String result = parser.GetSelectedText();
            return result;
        }

        public String GetTitle()
        {
            String result = parser.GetSelectedContent();
            return result;
        }

        public String GetPendingPath()
        {
            String result = pendingPath;
            return result;
        }

        public void SetPendingPath(String path)
        {
            pendingPath = path;
        }

        public override void OnConnected(int statusCode, String description)
        {
            if (eventSink != null)
            {
                eventSink.FireConnected(statusCode, description);
            }
        }

        /// <summary>
        /// The detail argument is not passed on to the sink.
        /// </summary>
        public override void OnConnectionStatus(String connectionEvent, int statusCode, String description, String detail)
        {
            if (eventSink != null)
            {
                eventSink.FireConnectionStatus(connectionEvent, statusCode, description);
            }
        }

        public override void OnDisconnected(int statusCode, String description)
        {
            if (eventSink != null)
            {
                eventSink.FireDisconnected(statusCode, description);
            }
        }

        public override void FireError(int errorCode, String description)
        {
            if (eventSink != null)
            {
                eventSink.FireError(errorCode, description);
            }
        }

        /// <summary>
        /// Header events need both an event sink and the base class's Listener, and cookie events
        /// follow the same rule. The other connection events need only the sink.
        /// </summary>
        public override void OnHeader(String field, String value)
        {
            if (eventSink != null && Listener != null)
            {
                eventSink.FireHeader(field, value);
            }
        }

        public override void OnRedirect(String location, bool[] accept)
        {
            if (eventSink != null)
            {
                eventSink.FireRedirect(location, accept);
            }
        }

        public override void OnSetCookie(String name, String value, String expires, String domain, String path, bool secure)
        {
            if (eventSink != null && Listener != null)
            {
                eventSink.FireSetCookie(name, value, expires, domain, path, secure);
            }
        }

        public override void OnStatus(String httpVersion, int statusCode, String description)
        {
            if (eventSink != null)
            {
                eventSink.FireStatus(httpVersion, statusCode, description);
            }
        }

        /// <summary>
        /// IJsonHandler callbacks that the parser raises during FeedText, each forwarded to the
        /// sink when one is present.
        /// </summary>
        public void FireCharacters(byte[] text)
        {
            if (eventSink != null)
            {
                eventSink.FireCharacters(text);
            }
        }

        public void EndElement(String element)
        {
            if (eventSink != null)
            {
                eventSink.FireEndElement(element);
            }
        }

        public void FireIgnorableWhitespace(String text)
        {
            if (eventSink != null)
            {
                eventSink.FireIgnorableWhitespace(text);
            }
        }

        public void StartElement(String element)
        {
            if (eventSink != null)
            {
                eventSink.FireStartElement(element);
            }
        }
    }
}
