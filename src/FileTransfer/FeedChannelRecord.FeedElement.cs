namespace FileTransfer
{
    using System;
    using System.Net;

    /// <summary>
    /// The feed element behind the channel values, as the Atom engine reads and writes it: the
    /// feed's element tree (its entries among its children), the values set by element path, the
    /// text written for the feed's children, and whether anything changed since.
    /// </summary>
    internal partial class FeedChannelRecord
    {
        private RouteNode root;

        /// <summary>Set when a value changed since the feed was last read or written.</summary>
        internal bool IsModified;

        /// <summary>The feed element; an empty one until a feed is read.</summary>
        public RouteNode GetRootSection()
        {
            if (this.root == null)
            {
                this.root = new RouteNode(null, "", "feed", "", "feed", new ExtendedArrayList(), new ExtendedArrayList(), -1, -1);
            }
            return this.root;
        }

        /// <summary>Takes a feed element read from a document; the channel values come from its children.</summary>
        public void SetRootSection(RouteNode node)
        {
            this.root = node;
            for (RouteNode child = (node == null) ? null : node.GetFirstChild(); child != null; child = child.GetNextSibling())
            {
                string name = child.GetName();
                if (name == "author" || name == "contributor")
                {
                    for (RouteNode part = child.GetFirstChild(); part != null; part = part.GetNextSibling())
                    {
                        this.SetField(name + "/" + part.GetName(), part.GetBufferText());
                    }
                }
                else if (name == "category" || name == "link")
                {
                    for (int i = 0; i < child.Rules.GetCount(); i++)
                    {
                        EntryRecord attribute = (EntryRecord)child.Rules.GetAt(i);
                        this.SetField(name + "@" + attribute.GetName(), attribute.GetDetail());
                    }
                }
                else
                {
                    this.SetField(name, child.GetBufferText());
                }
            }
            this.IsModified = false;
        }

        /// <summary>Sets a channel value by its path ("title", "author/name", "link@href").</summary>
        public void SetValueAt(string path, string value)
        {
            if (!this.SetField(path, value ?? ""))
            {
                throw new ProtocolException(501, "Unknown channel value: " + path);
            }
            this.IsModified = true;
        }

        private bool SetField(string path, string value)
        {
            switch (path)
            {
                case "author/email": this.fAuthorEmail = value; break;
                case "author/name": this.fAuthorName = value; break;
                case "author/uri": this.fAuthorUri = value; break;
                case "category@label": this.fCategoryLabel = value; break;
                case "category@scheme": this.fCategoryScheme = value; break;
                case "category@term": this.fCategoryTerm = value; break;
                case "contributor/email": this.fContributorEmail = value; break;
                case "contributor/name": this.fContributorName = value; break;
                case "contributor/uri": this.fContributorUri = value; break;
                case "generator": this.fGenerator = value; break;
                case "icon": this.fIcon = value; break;
                case "id": this.fId = value; break;
                case "link@href": this.fLinkHref = value; break;
                case "link@hreflang": this.fLinkHrefLang = value; break;
                case "link@length": this.fLinkLength = value; break;
                case "link@rel": this.fLinkRel = value; break;
                case "link@title": this.fLinkTitle = value; break;
                case "link@type": this.fLinkType = value; break;
                case "logo": this.fLogo = value; break;
                case "rights": this.fRights = value; break;
                case "subtitle": this.fSubtitle = value; break;
                case "title": this.fTitle = value; break;
                case "updated": this.fUpdated = value; break;
                default: return false;
            }
            return true;
        }

        /// <summary>Writes the channel values, then the feed's other children (its entries among them).</summary>
        public void WriteTo(GrowableByteBuffer buffer)
        {
            Element(buffer, "title", this.fTitle);
            Element(buffer, "subtitle", this.fSubtitle);
            Element(buffer, "id", this.fId);
            Element(buffer, "updated", this.fUpdated);
            Element(buffer, "rights", this.fRights);
            Element(buffer, "generator", this.fGenerator);
            Element(buffer, "icon", this.fIcon);
            Element(buffer, "logo", this.fLogo);
            Person(buffer, "author", this.fAuthorName, this.fAuthorEmail, this.fAuthorUri);
            Person(buffer, "contributor", this.fContributorName, this.fContributorEmail, this.fContributorUri);
            Empty(buffer, "category", new string[] { "term", this.fCategoryTerm, "scheme", this.fCategoryScheme, "label", this.fCategoryLabel });
            Empty(buffer, "link", new string[] { "href", this.fLinkHref, "rel", this.fLinkRel, "type", this.fLinkType, "hreflang", this.fLinkHrefLang, "title", this.fLinkTitle, "length", this.fLinkLength });
            for (RouteNode child = (this.root == null) ? null : this.root.GetFirstChild(); child != null; child = child.GetNextSibling())
            {
                if (Array.IndexOf(ChannelElements, child.GetName()) < 0)
                {
                    Write(buffer, child);
                }
            }
            this.IsModified = false;
        }

        private static readonly string[] ChannelElements = { "title", "subtitle", "id", "updated", "rights", "generator", "icon", "logo", "author", "contributor", "category", "link" };

        private static void Element(GrowableByteBuffer buffer, string name, string value)
        {
            if (value.Length > 0)
            {
                buffer.AppendText("\r\n<" + name + ">" + WebUtility.HtmlEncode(value) + "</" + name + ">");
            }
        }

        private static void Person(GrowableByteBuffer buffer, string name, string person, string email, string uri)
        {
            if (person.Length + email.Length + uri.Length == 0)
            {
                return;
            }
            buffer.AppendText("\r\n<" + name + ">");
            Element(buffer, "name", person);
            Element(buffer, "email", email);
            Element(buffer, "uri", uri);
            buffer.AppendText("\r\n</" + name + ">");
        }

        private static void Empty(GrowableByteBuffer buffer, string name, string[] attributes)
        {
            string text = "";
            for (int i = 0; i < attributes.Length; i += 2)
            {
                if (attributes[i + 1].Length > 0)
                {
                    text += " " + attributes[i] + "=\"" + WebUtility.HtmlEncode(attributes[i + 1]) + "\"";
                }
            }
            if (text.Length > 0)
            {
                buffer.AppendText("\r\n<" + name + text + "/>");
            }
        }

        /// <summary>An element of the tree as XML text, with its attributes, text and children.</summary>
        private static void Write(GrowableByteBuffer buffer, RouteNode node)
        {
            buffer.AppendText("\r\n<" + node.GetFullPath());
            for (int i = 0; i < node.Rules.GetCount(); i++)
            {
                EntryRecord attribute = (EntryRecord)node.Rules.GetAt(i);
                string name = (attribute.GetPrefix().Length > 0) ? attribute.GetPrefix() + ":" + attribute.GetName() : attribute.GetName();
                buffer.AppendText(" " + name + "=\"" + WebUtility.HtmlEncode(attribute.GetDetail()) + "\"");
            }
            if (node.GetChildCount() == 0 && node.GetBufferText().Length == 0)
            {
                buffer.AppendText("/>");
                return;
            }
            buffer.AppendText(">" + WebUtility.HtmlEncode(node.GetBufferText()));
            for (RouteNode child = node.GetFirstChild(); child != null; child = child.GetNextSibling())
            {
                Write(buffer, child);
            }
            buffer.AppendText("</" + node.GetFullPath() + ">");
        }
    }
}
