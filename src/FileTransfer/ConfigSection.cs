namespace FileTransfer
{
    /// <summary>
    /// An entry of a data-service (OData) feed, as the OData engine (SessionClient) keeps it: the
    /// feed entry ConfigFile reads and writes, plus the entry's label, its links, its properties
    /// (ConfigItem, with the path each value is read and set by) and its value in each page mode.
    /// </summary>
    internal sealed class ConfigSection : ConfigFile
    {
        private string content;
        private string[] parts;

        public ConfigSection() : this(null, null, -1, "", "")
        {
        }

        public ConfigSection(RouteNode root, RouteNode parentNode, int index, string text, string label) : base(root, parentNode, index, text)
        {
            this.content = label ?? "";
            this.parts = new string[] { "", "", "" };
        }

        /// <summary>The entry's label.</summary>
        public string GetContent() { return this.content; }
        public void SetContent(string value) { this.content = value ?? ""; }

        /// <summary>The entry's value in a page mode: mode 0 is the entry's XML text, the others as set.</summary>
        public string GetPart(int mode)
        {
            return (mode == 0) ? this.GetText() : this.parts[mode];
        }

        public void SetPart(int mode, string value)
        {
            if (mode == 0)
            {
                this.Load(value ?? "");
            }
            else
            {
                this.parts[mode] = value ?? "";
            }
        }

        /// <summary>The entry's own location: its edit link, or its label when it has none.</summary>
        public string GetLabel2()
        {
            ExtendedArrayList links = this.LoadFiles();
            for (int i = 0; i < links.GetCount(); i++)
            {
                ConfigItem link = (ConfigItem)links.GetAt(i);
                if (link.GetTag() == "edit")
                {
                    return link.GetValue();
                }
            }
            return this.content;
        }

        /// <summary>The entry's links: title (name), href (value) and rel (tag).</summary>
        public ExtendedArrayList LoadFiles()
        {
            ExtendedArrayList links = new ExtendedArrayList();
            for (RouteNode node = this.Root.GetFirstChild(); node != null; node = node.GetNextSibling())
            {
                if (node.GetName() == "link")
                {
                    ConfigItem link = new ConfigItem(Attribute(node, "title"), Attribute(node, "href"));
                    link.SetTag(Attribute(node, "rel"));
                    links.Add(link);
                }
            }
            return links;
        }

        /// <summary>
        /// The entry's properties: name, value, type (tag), null flag (required) and the path the
        /// value is read and set by (source).
        /// </summary>
        public ExtendedArrayList LoadItems()
        {
            ExtendedArrayList items = new ExtendedArrayList();
            string separator = StringTable.StringLookup.Get(19546);
            RouteNode content = this.Root.FindChild("content");
            RouteNode properties = (content != null) ? content.FindChild("properties") : null;
            string path = "content" + separator + "properties" + separator;
            if (properties == null)
            {
                properties = this.Root.FindChild("properties");
                path = "properties" + separator;
            }
            for (RouteNode node = (properties == null) ? null : properties.GetFirstChild(); node != null; node = node.GetNextSibling())
            {
                ConfigItem item = new ConfigItem(node.GetName(), node.GetBufferText());
                item.SetTag(Attribute(node, "type"));
                item.SetRequired(Attribute(node, "null") == "true");
                item.SetDetails(node.GetFullPath());
                item.SetSource(path + node.GetName());
                items.Add(item);
            }
            return items;
        }

        /// <summary>Sets the value at a property's path.</summary>
        public void AddEntry(string key, string value)
        {
            this.SetValue(key, value ?? "");
        }

        /// <summary>
        /// The entry as XML bytes with the namespaces given: as it was read or last written when
        /// asked for the text, else written afresh.
        /// </summary>
        public byte[] Serialize(ExtendedArrayList namespaces, bool asText)
        {
            this.SetEntries(namespaces);
            if (asText)
            {
                return StringUtil.EncodeDefault(this.GetText());
            }
            GrowableByteBuffer buffer = new GrowableByteBuffer();
            this.WriteEntries(buffer);
            return buffer.ToArray();
        }

        private static string Attribute(RouteNode node, string name)
        {
            for (int i = 0; i < node.Rules.GetCount(); i++)
            {
                EntryRecord attribute = (EntryRecord)node.Rules.GetAt(i);
                if (attribute.GetName() == name)
                {
                    return attribute.GetDetail();
                }
            }
            return "";
        }
    }
}
