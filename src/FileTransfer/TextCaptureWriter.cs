/*
 * Feeds scanned markup to a ClientSession in chunks. Every character the scanner appends is also
 * copied into capture, and element depth decides when the copied text is handed over. The start of
 * the outermost element passes everything captured so far to BeginSession. Each closed direct
 * child goes to ProcessCommand, and closing the outermost element sends the text to SendRequest.
 */
namespace FileTransfer
{
    internal sealed class TextCaptureWriter : MarkupScanner
    {
        private static string streamNamespace = StringTable.StringLookup.GetString(370956);

        private ClientSession session;
        private int depth;
        private TextBuffer capture;

        public TextCaptureWriter(ClientSession session, object owner)
            : base(null, owner)
        {
            this.session = null;
            depth = 0;
            capture = null;
            SetCaptureEnabled(false);
            // Without a session, capture stays null and both Emit methods return at once, so
            // TakeCapturedText is only reached when capture exists.
            this.session = session;
            if (session != null)
            {
                capture = new TextBuffer();
            }
        }

        protected internal override void AppendChar(char c)
        {
            if (capture != null)
            {
                capture.Append(c);
            }
            base.AppendChar(c);
            ((IEngineAccess)this).CheckEvents();
        }

        public override void Reset()
        {
            depth = 0;
            if (capture != null)
            {
                capture.Truncate(0);
            }
            base.Reset();
        }

        private string TakeCapturedText()
        {
            string text = capture.ToText();
            capture.Truncate(0);
            return text;
        }

        public override void EmitStartElement(string namespaceUri, string localName, string qualifiedName, bool isEmpty)
        {
            if (session == null)
            {
                return;
            }

            if (depth == 0)
            {
                // A wrong root name or namespace records error 603, yet BeginSession still runs
                // and depth still rises.
                if (!(StringUtil.EqualsIgnoreCase(localName, StringTable.StringLookup.GetString(190634))
                      && StringUtil.EqualsIgnoreCase(namespaceUri, streamNamespace)))
                {
                    string message = StringTable.StringLookup.GetString(372058) + localName + StringTable.StringLookup.GetString(285300);
                    this.SetLastError(new ProtocolException(603, message));
                }
                session.BeginSession(TakeCapturedText());
            }
            depth++;
        }

        public override void EmitEndElement(string namespaceUri, string localName, string qualifiedName, bool isEmpty)
        {
            if (session == null)
            {
                return;
            }

            // Depth drops before the test, so depth 1 here means a direct child of the root just
            // closed; deeper ends only decrement, so a child's text, descendants included, goes
            // out as one chunk.
            depth--;
            if (depth == 0)
            {
                if (!(StringUtil.EqualsIgnoreCase(localName, StringTable.StringLookup.GetString(190634))
                      && StringUtil.EqualsIgnoreCase(namespaceUri, streamNamespace)))
                {
                    string message = StringTable.StringLookup.GetString(372180) + localName + StringTable.StringLookup.GetString(285300);
                    this.SetLastError(new ProtocolException(603, message));
                }
                session.SendRequest(TakeCapturedText());
            }
            else if (depth == 1)
            {
                session.ProcessCommand(TakeCapturedText());
            }
        }
    }
}
