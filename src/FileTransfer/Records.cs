namespace FileTransfer
{
    using System;

    // The engine records behind the components' public items. Each holds the values its public
    // item shows, under the accessor names the item calls; defaults are the item's DefaultValue.

    /// <summary>A mail address: display name (scope), address (key), options (alias) and recipient type or list rank.</summary>
    internal class ScopedKey : ConfigBase
    {
        private string name = "";
        private string address = "";
        private string options = "";
        private int rank = 0;

        public ScopedKey() { }

        public ScopedKey(string address) { this.address = address ?? ""; }

        public ScopedKey(string address, int recipientType) : this(address) { this.rank = recipientType; }

        public ScopedKey(string name, string address, string options, int rank)
        {
            this.name = name ?? "";
            this.address = address ?? "";
            this.options = options ?? "";
            this.rank = rank;
        }

        public string GetKey() { return this.address; }
        public void SetKey(string value) { this.address = value ?? ""; }
        public string GetScope() { return this.name; }
        public void SetScope(string value) { this.name = value ?? ""; }
        public string GetAlias() { return this.options; }
        public void SetAlias(string value) { this.options = value ?? ""; }
        public int GetRank() { return this.rank; }
        public void SetRank(int value) { this.rank = value; }

        /// <summary>"name &lt;address&gt;", or the address alone when there is no name.</summary>
        public string FormatQualified()
        {
            return (this.name.Length > 0) ? this.name + " <" + this.address + ">" : this.address;
        }
    }

    /// <summary>A directory attribute: its type (name), value bytes and modification code (version).</summary>
    internal class Envelope : ConfigBase
    {
        private string name = "";
        private byte[] data = new byte[0];
        private int version = 0;

        public Envelope() { }

        public Envelope(string name) { this.name = name ?? ""; }

        public Envelope(string name, string value) : this(name, value, 0) { }

        public Envelope(string name, string value, int version) : this(name, TextCodec.EncodeText(value ?? "", "utf-8"), version) { }

        public Envelope(string name, byte[] data, int version)
        {
            this.name = name ?? "";
            this.data = data ?? new byte[0];
            this.version = version;
        }

        public string GetName() { return this.name; }
        public void SetName(string value) { this.name = value ?? ""; }
        public int GetVersion() { return this.version; }
        public void SetVersion(int value) { this.version = value; }
        public byte[] GetData() { return this.data; }
        public void SetData(byte[] value) { this.data = value ?? new byte[0]; }
        public void SetDataSlice(byte[] value, int offset, int length) { this.data = StringUtil.SafeSubarray(value, offset, length); }
        /// <summary>Directory values are UTF-8 text.</summary>
        public string GetCharset() { return "utf-8"; }

        public override object Clone()
        {
            Envelope copy = (Envelope) base.Clone();
            copy.data = (byte[]) this.data.Clone();
            return copy;
        }
    }

    /// <summary>A news article summary.</summary>
    internal class ArticleData : ConfigBase
    {
        private int number;
        private string subject = "";
        private string from = "";
        private string date = "";
        private string messageId = "";
        private string references = "";
        private int size;
        private int lines;
        private string otherHeaders = "";

        public ArticleData() { }

        public ArticleData(int number, string subject, string from, string date, string messageId, string references, int size, int lines, string otherHeaders)
        {
            this.number = number;
            this.subject = subject ?? "";
            this.from = from ?? "";
            this.date = date ?? "";
            this.messageId = messageId ?? "";
            this.references = references ?? "";
            this.size = size;
            this.lines = lines;
            this.otherHeaders = otherHeaders ?? "";
        }

        public int GetNumber() { return this.number; }
        public string GetSubject() { return this.subject; }
        public string GetFrom() { return this.from; }
        public string GetDate() { return this.date; }
        public string GetMessageId() { return this.messageId; }
        public string GetReferences() { return this.references; }
        public int GetSize() { return this.size; }
        public int GetLines() { return this.lines; }
        public string GetOtherHeaders() { return this.otherHeaders; }
    }

    /// <summary>A part of a mail message's structure.</summary>
    internal class MetaRecord : ConfigBase
    {
        private string id = "";
        private long size;
        private string contentType = "";
        private string filename = "";
        private string contentEncoding = "";
        private string parameters = "";
        private string multipartMode = "";
        private string contentId = "";
        private string contentDisposition = "";

        public MetaRecord() { }

        public MetaRecord(string id, long size, string contentType, string filename, string contentEncoding, string parameters, string multipartMode, string contentId, string contentDisposition)
        {
            this.id = id ?? "";
            this.size = size;
            this.contentType = contentType ?? "";
            this.filename = filename ?? "";
            this.contentEncoding = contentEncoding ?? "";
            this.parameters = parameters ?? "";
            this.multipartMode = multipartMode ?? "";
            this.contentId = contentId ?? "";
            this.contentDisposition = contentDisposition ?? "";
        }

        public string GetName() { return this.id; }
        public long GetTimestamp() { return this.size; }
        public string GetKind() { return this.contentType; }
        public string GetAuthor() { return this.filename; }
        public string GetKey() { return this.contentEncoding; }
        public string GetTarget() { return this.parameters; }
        public string GetSource() { return this.multipartMode; }
        public string GetDescription() { return this.contentId; }
        public string GetComment() { return this.contentDisposition; }
    }

    /// <summary>A mail message summary: id (host), subject (path), date (query), from (fragment), flags (user), size (port).</summary>
    internal class Endpoint : ConfigBase
    {
        private string messageId = "";
        private string subject = "";
        private string date = "";
        private string from = "";
        private string flags = "";
        private long size;

        public Endpoint() { }

        public Endpoint(string messageId, string subject, string date, string from, string flags, long size)
        {
            this.messageId = messageId ?? "";
            this.subject = subject ?? "";
            this.date = date ?? "";
            this.from = from ?? "";
            this.flags = flags ?? "";
            this.size = size;
        }

        public string GetHost() { return this.messageId; }
        public string GetPath() { return this.subject; }
        public string GetQuery() { return this.date; }
        public string GetFragment() { return this.from; }
        public string GetUser() { return this.flags; }
        public long GetPort() { return this.size; }
    }

    /// <summary>A mailbox: name, hierarchy separator and flags.</summary>
    internal class TriplePart : ConfigBase
    {
        private string name = "";
        private string separator = "";
        private string flags = "";

        public TriplePart() { }

        public TriplePart(string name, string separator, string flags)
        {
            this.name = name ?? "";
            this.separator = separator ?? "";
            this.flags = flags ?? "";
        }

        public string GetFirst() { return this.name; }
        public string GetSecond() { return this.separator; }
        public string GetThird() { return this.flags; }
    }

    /// <summary>A search reference: the URL the server points to.</summary>
    internal class TextNode : ConfigBase
    {
        private readonly string url;

        public TextNode() : this("") { }

        public TextNode(string url) { this.url = url ?? ""; }

        public string GetText() { return this.url; }
    }

    /// <summary>A name, a value and an attribute (a custom calendar property).</summary>
    internal class TextTriple : ConfigBase
    {
        private string first = "";
        private string second = "";
        private string third = "";

        public TextTriple() { }

        public TextTriple(string name, string value) : this(name, value, "") { }

        public TextTriple(string name, string value, string attribute)
        {
            this.first = name ?? "";
            this.second = value ?? "";
            this.third = attribute ?? "";
        }

        public string GetFirst() { return this.first; }
        public void SetFirst(string value) { this.first = value ?? ""; }
        public string GetSecond() { return this.second; }
        public void SetSecond(string value) { this.second = value ?? ""; }
        public string GetThird() { return this.third; }
        public void SetThird(string value) { this.third = value ?? ""; }
    }

    /// <summary>A free/busy entry: its type and its time range.</summary>
    internal class StringPair : ConfigBase
    {
        private string first = "";
        private string second = "";

        public StringPair() { }

        public StringPair(string type, string range)
        {
            this.first = type ?? "";
            this.second = range ?? "";
        }

        public string GetFirst() { return this.first; }
        public string GetSecond() { return this.second; }
    }

    /// <summary>A name, a value and attributes (a SOAP parameter): name (address), value (port), attributes (label).</summary>
    internal class ConnectionInfo : ConfigBase
    {
        private string name = "";
        private string value = "";
        private string attributes = "";

        public ConnectionInfo() { }

        public ConnectionInfo(string name, string value)
        {
            this.name = name ?? "";
            this.value = value ?? "";
        }

        public ConnectionInfo(string name, string value, string attributes) : this(name, value)
        {
            this.attributes = attributes ?? "";
        }

        public string GetAddress() { return this.name; }
        public void SetAddress(string value) { this.name = value ?? ""; }
        public string GetPort() { return this.value; }
        public void SetPort(string value) { this.value = value ?? ""; }
        public string GetLabel() { return this.attributes; }
        public void SetLabel(string value) { this.attributes = value ?? ""; }
    }

    /// <summary>
    /// An image of an HTML mail: its file (own label) and type (own source); the id is the
    /// triplet's source.
    /// </summary>
    internal class TextEntry : TextTriplet
    {
        private string file = "";
        private string imageType = "";

        public TextEntry() { }

        public TextEntry(string file) { this.file = file ?? ""; }

        public TextEntry(string file, string id, string imageType) : base("", id, "") { this.file = file ?? ""; this.imageType = imageType ?? ""; }

        public new string GetLabel() { return this.file; }
        public new void SetLabel(string value) { this.file = value ?? ""; }
        public new string GetSource() { return this.imageType; }
        public new void SetSource(string value) { this.imageType = value ?? ""; }
    }

    /// <summary>A cookie: name (key), value, domain, path, expiration and the secure flag.</summary>
    internal class StoredItem : ConfigBase
    {
        private string name = "";
        private string value = "";
        private string domain = "";
        private string path = "";
        private string expiration = "";
        private bool secure;

        public StoredItem() { }

        public StoredItem(string name, string value)
        {
            this.name = name ?? "";
            this.value = value ?? "";
        }

        public string GetKey() { return this.name; }
        public void SetKey(string value) { this.name = value ?? ""; }
        public string GetValue() { return this.value; }
        public void SetValue(string value) { this.value = value ?? ""; }
        public string GetDomain() { return this.domain; }
        public void SetDomain(string value) { this.domain = value ?? ""; }
        public string GetGroup() { return this.path; }
        public void SetGroup(string value) { this.path = value ?? ""; }
        public string GetPath() { return this.expiration; }
        public void SetPath(string value) { this.expiration = value ?? ""; }
        public bool IsSecure() { return this.secure; }
        public void SetSecure(bool value) { this.secure = value; }
    }

    /// <summary>A property of a data-service entry: name, value, type (tag), attributes (details), XPath (source), null flag (required).</summary>
    internal class ConfigItem : ConfigBase
    {
        private string name = "";
        private string value = "";
        private string type = "";
        private string attributes = "";
        private string xpath = "";
        private bool isNull;

        public ConfigItem() { }

        public ConfigItem(string name, string value)
        {
            this.name = name ?? "";
            this.value = value ?? "";
        }

        public string GetName() { return this.name; }
        public void SetName(string value) { this.name = value ?? ""; }
        public string GetValue() { return this.value; }
        public void SetValue(string value) { this.value = value ?? ""; }
        public string GetTag() { return this.type; }
        public void SetTag(string value) { this.type = value ?? ""; }
        public string GetDetails() { return this.attributes; }
        public void SetDetails(string value) { this.attributes = value ?? ""; }
        public string GetSource() { return this.xpath; }
        public void SetSource(string value) { this.xpath = value ?? ""; }
        public bool IsRequired() { return this.isNull; }
        public void SetRequired(bool value) { this.isNull = value; }
    }

    /// <summary>A lock on a calendar resource: type (note), owner (category), scope (description), timeout (priority), tokens (label).</summary>
    internal class SettingsProxy : ConfigBase
    {
        private string lockType = "write";
        private string owner = "";
        private string scope = "";
        private int timeout;
        private string tokens = "";

        public string GetNote() { return this.lockType; }
        public void SetNote(string value) { this.lockType = value ?? ""; }
        public string GetCategory() { return this.owner; }
        public void SetCategory(string value) { this.owner = value ?? ""; }
        public string GetDescription() { return this.scope; }
        public void SetDescription(string value) { this.scope = value ?? ""; }
        public int GetPriority() { return this.timeout; }
        public void SetPriority(int value) { this.timeout = value; }
        public string GetLabel() { return this.tokens; }
        public void SetLabel(string value) { this.tokens = value ?? ""; }
    }

    /// <summary>A recurrence: dates, exception dates, exception rule, recurrence id and rule.</summary>
    internal class TextRecord : ConfigBase
    {
        private string dates = "";
        private string exceptionDates = "";
        private string exceptionRule = "";
        private string recurrenceId = "";
        private string rule = "";

        public string GetPrimary() { return this.dates; }
        public void SetPrimary(string value) { this.dates = value ?? ""; }
        public string GetSecondary() { return this.exceptionDates; }
        public void SetSecondary(string value) { this.exceptionDates = value ?? ""; }
        public string GetTertiary() { return this.exceptionRule; }
        public void SetTertiary(string value) { this.exceptionRule = value ?? ""; }
        public string GetQuaternary() { return this.recurrenceId; }
        public void SetQuaternary(string value) { this.recurrenceId = value ?? ""; }
        public string GetQuinary() { return this.rule; }
        public void SetQuinary(string value) { this.rule = value ?? ""; }
    }
}
