namespace FileTransfer
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// The RSS engine behind Rss: fetches a feed over HTTP and keeps it as a channel (a StringList
    /// holding the channel's elements), a list of items (FeedItemRecord) and the namespaces the root
    /// declares; builds the feed text back from them, sends it with PUT, reads and writes it as a
    /// file, and reads OPML files, raising OPMLHeader and OPMLOutline.
    /// </summary>
    internal sealed class OutlineClient : TransferBase
    {
        private const string FeedType = "application/rss+xml";

        private INativeComponent component;
        private StringList channel;
        private ExtendedArrayList items;
        private ExtendedArrayList namespaces;
        private int version;
        private RouteNode outline;

        public OutlineClient(object owner, object context) : base(owner, context)
        {
            if (owner is INativeComponent)
            {
                this.component = (INativeComponent)owner;
            }
            this.channel = new StringList();
            this.items = new ExtendedArrayList();
            this.namespaces = new ExtendedArrayList();
        }

        #region Feed data

        public StringList GetRoot() { return this.channel; }
        public void SetRoot(StringList value) { this.channel = value ?? new StringList(); }
        public ExtendedArrayList GetNodes() { return this.items; }
        public ExtendedArrayList GetEntries() { return this.namespaces; }

        /// <summary>The RSS version (RssRSSVersions); setting it sends nothing.</summary>
        public int GetMode() { return this.version; }
        public override void SetMode(int value) { this.version = value; }

        public long GetDataLimit() { return this.GetTransferredDataLimit(); }
        public void SetDataLimit(long value) { this.SetTransferredDataLimit(value); }

        public void AddItem(string title, string description, string link)
        {
            FeedItemRecord item = new FeedItemRecord();
            item.WriteIdentifier(title);
            item.WriteName(description);
            item.WriteOwner(link);
            this.items.Add(item);
        }

        public void AddEntry(string prefix, string namespaceUri)
        {
            this.namespaces.Add(new NamespaceDeclaration(namespaceUri, prefix));
        }

        /// <summary>
        /// A value of the feed: "channel/name", "item[n]/name" (n from 1) or a channel element's
        /// name alone; a name may end with the attribute part ConfigNode reads.
        /// </summary>
        public string GetValue(string propertyName)
        {
            string path;
            ConfigNode node = this.NodeFor(propertyName, out path);
            return (node == null) ? "" : (node.GetValueAt(path) ?? "");
        }

        public void SetValue(string propertyName, string propertyValue)
        {
            string path;
            ConfigNode node = this.NodeFor(propertyName, out path);
            if (node == null)
            {
                throw new ProtocolException(203, "No such item: " + propertyName);
            }
            node.SetValueAt(path, propertyValue ?? "");
        }

        private ConfigNode NodeFor(string propertyName, out string path)
        {
            path = propertyName ?? "";
            int slash = path.IndexOf('/');
            if (slash < 0)
            {
                return this.channel;
            }
            string head = path.Substring(0, slash);
            path = path.Substring(slash + 1);
            if (head.StartsWith("item"))
            {
                int open = head.IndexOf('[');
                int index = (open < 0) ? 1 : int.Parse(head.Substring(open + 1, head.Length - open - 2));
                return (index >= 1 && index <= this.items.GetCount()) ? (ConfigNode)this.items.GetAt(index - 1) : null;
            }
            return this.channel;
        }

        /// <summary>Clears the feed and the request headers.</summary>
        public void Reset()
        {
            this.channel = new StringList();
            this.items = new ExtendedArrayList();
            this.namespaces = new ExtendedArrayList();
            this.version = 0;
            this.ResetHeaders();
        }

        #endregion

        #region Feed text

        /// <summary>The feed as RSS text, built from the channel and the items.</summary>
        public string GetContent()
        {
            TextBuffer text = new TextBuffer();
            text.Append("<?xml version=\"1.0\"?>\r\n<rss version=\"2.0\"");
            for (int i = 0; i < this.namespaces.GetCount(); i++)
            {
                NamespaceDeclaration ns = (NamespaceDeclaration)this.namespaces.GetAt(i);
                text.Append(" xmlns").Append((ns.GetPrefix().Length > 0) ? ":" + ns.GetPrefix() : "").Append("=\"").Append(ns.GetLocalName()).Append('"');
            }
            text.Append(">\r\n<channel>\r\n");
            for (int i = 0; i < this.channel.GetCount(); i++)
            {
                this.channel.GetChild(i).WriteTo(text);
                text.Append("\r\n");
            }
            for (int i = 0; i < this.items.GetCount(); i++)
            {
                text.Append(((FeedItemRecord)this.items.GetAt(i)).GetKey()).Append("\r\n");
            }
            text.Append("</channel>\r\n</rss>\r\n");
            return text.ToText();
        }

        /// <summary>Replaces the feed with the one the RSS text holds.</summary>
        public void SetContent(string text)
        {
            MarkupScanner scanner = new MarkupScanner(null, this.engineLock);
            scanner.Parse(text ?? "", true);
            RouteNode root = Top(scanner);
            this.channel = new StringList();
            this.items = new ExtendedArrayList();
            this.namespaces = new ExtendedArrayList();
            for (int i = 0; i < root.Parameters.GetCount(); i++)
            {
                this.namespaces.Add(root.Parameters.GetAt(i));
            }
            RouteNode feed = Find(root, "channel") ?? root;
            for (RouteNode node = feed.GetFirstChild(); node != null; node = node.GetNextSibling())
            {
                if (node.GetName() == "item")
                {
                    this.items.Add(new FeedItemRecord(scanner, node, true));
                }
                else
                {
                    this.channel.Add(new ConfigNode(scanner, node, true));
                }
            }
            // RSS 1.0 keeps its items beside the channel, under the root.
            if (feed != root)
            {
                for (RouteNode node = root.GetFirstChild(); node != null; node = node.GetNextSibling())
                {
                    if (node.GetName() == "item")
                    {
                        this.items.Add(new FeedItemRecord(scanner, node, true));
                    }
                }
            }
        }

        public void LoadFile(string fileName)
        {
            this.SetContent(ReadText(fileName));
        }

        public void SaveFile(string fileName)
        {
            try
            {
                File.WriteAllText(fileName, this.GetContent(), Encoding.UTF8);
            }
            catch (IOException e)
            {
                throw new ProtocolException(304, e.Message);
            }
        }

        #endregion

        #region Requests

        /// <summary>Fetches a feed and keeps it.</summary>
        public void Refresh(string url)
        {
            this.Get(url);
            this.SetContent(StringUtil.DecodeDefault(this.GetTransferredData()));
        }

        /// <summary>Fetches a document as it is.</summary>
        public void Save(string url)
        {
            this.Get(url);
        }

        /// <summary>Sends the feed with PUT.</summary>
        public void AppendTo(string url)
        {
            this.SetPostData(Encoding.UTF8.GetBytes(this.GetContent()));
            this.SetContentType(FeedType);
            this.Put(url);
        }

        #endregion

        #region OPML

        /// <summary>Reads an OPML file: OPMLHeader for each header value, OPMLOutline for each outline.</summary>
        public void StoreValue(string opmlFile)
        {
            MarkupScanner scanner = new MarkupScanner(null, this.engineLock);
            scanner.Parse(ReadText(opmlFile), true);
            RouteNode root = Top(scanner);
            RouteNode head = Find(root, "head");
            if (head != null)
            {
                for (RouteNode node = head.GetFirstChild(); node != null; node = node.GetNextSibling())
                {
                    this.OnOpmlHeader(node.GetName(), node.GetBufferText());
                }
            }
            RouteNode body = Find(root, "body");
            if (body != null)
            {
                this.Outlines(body, 0);
            }
            this.outline = null;
        }

        private void Outlines(RouteNode parent, int level)
        {
            for (RouteNode node = parent.GetFirstChild(); node != null; node = node.GetNextSibling())
            {
                if (node.GetName() != "outline")
                {
                    continue;
                }
                this.outline = node;
                TextBuffer others = new TextBuffer();
                for (int i = 0; i < node.Rules.GetCount(); i++)
                {
                    EntryRecord attribute = (EntryRecord)node.Rules.GetAt(i);
                    if (Array.IndexOf(OutlineAttributes, attribute.GetName()) < 0)
                    {
                        others.Append(attribute.GetName()).Append("=\"").Append(attribute.GetDetail()).Append("\" ");
                    }
                }
                if (this.component != null)
                {
                    this.component.FireOPMLOutline(level, this.GetStoredValue("text"), this.GetStoredValue("type"), this.GetStoredValue("title"), this.GetStoredValue("url"), this.GetStoredValue("xmlUrl"), this.GetStoredValue("htmlUrl"), this.GetStoredValue("created"), this.GetStoredValue("description"), others.ToText().Trim());
                }
                this.Outlines(node, level + 1);
            }
        }

        private static readonly string[] OutlineAttributes = { "text", "type", "title", "url", "xmlUrl", "htmlUrl", "created", "description" };

        /// <summary>An attribute of the outline being reported; empty outside OPMLOutline.</summary>
        public string GetStoredValue(string attrName)
        {
            if (this.outline == null)
            {
                return "";
            }
            for (int i = 0; i < this.outline.Rules.GetCount(); i++)
            {
                EntryRecord attribute = (EntryRecord)this.outline.Rules.GetAt(i);
                if (attribute.GetName() == attrName)
                {
                    return attribute.GetDetail();
                }
            }
            return "";
        }

        private void OnOpmlHeader(string field, string value)
        {
            if (this.component != null)
            {
                this.component.FireOPMLHeader(field, value);
            }
        }

        #endregion

        #region Helpers

        private static RouteNode Top(MarkupScanner scanner)
        {
            RouteNode root = scanner.TopFrame;
            if (root == null)
            {
                throw new ProtocolException(1102, "No document was found.");
            }
            while (root.GetParent() != null)
            {
                root = root.GetParent();
            }
            return root;
        }

        /// <summary>The first element with the name given, the node itself included, depth first.</summary>
        private static RouteNode Find(RouteNode node, string name)
        {
            if (node.GetName() == name)
            {
                return node;
            }
            for (RouteNode child = node.GetFirstChild(); child != null; child = child.GetNextSibling())
            {
                RouteNode found = Find(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static string ReadText(string fileName)
        {
            try
            {
                return File.ReadAllText(fileName);
            }
            catch (IOException e)
            {
                throw new ProtocolException(303, e.Message);
            }
        }

        #endregion

        #region Events

        public override void OnConnected(int statusCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireConnected(statusCode, description);
            }
        }

        public override void OnConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
        {
            if (this.component != null)
            {
                this.component.FireConnectionStatus(connectionEvent, statusCode, description);
            }
        }

        public override void OnDisconnected(int statusCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireDisconnected(statusCode, description);
            }
        }

        public override void OnStatus(string httpVersion, int statusCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireStatus(httpVersion, statusCode, description);
            }
        }

        public override void OnHeader(string field, string value)
        {
            if (this.component != null)
            {
                this.component.FireHeader(field, value);
            }
        }

        public override void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure)
        {
            if (this.component != null)
            {
                this.component.FireSetCookie(name, value, expires, domain, path, secure);
            }
        }

        public override void OnRedirect(string location, bool[] accept)
        {
            if (this.component != null)
            {
                this.component.FireRedirect(location, accept);
            }
        }

        public override void OnStartTransfer(int direction)
        {
            if (this.component != null)
            {
                this.component.FireStartTransfer(direction);
            }
        }

        public override void OnTransfer(int direction, long bytesTransferred, byte[] text)
        {
            if (this.component != null)
            {
                this.component.FireTransfer(direction, bytesTransferred, this.Segments[direction].ComputePercent(bytesTransferred), text);
            }
        }

        public override void OnEndTransfer(int direction)
        {
            if (this.component != null)
            {
                this.component.FireEndTransfer(direction);
            }
        }

        public override void FireError(int errorCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireError(errorCode, description);
            }
        }

        #endregion
    }
}
