namespace FileTransfer
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Text;

    /// <summary>
    /// The HTTP engine: Http creates it directly, and the other web engines (Rest, Json, Soap, Atom,
    /// Webform, Webupload, Webdav, CalDAV, RSS, OData) are built on it. It keeps the request
    /// properties, opens the connection through the socket classes below it, writes the request
    /// line, the headers and the body, reads the status line, the headers and the body (by length,
    /// chunked or up to the close), follows redirects and raises the owner's events through the
    /// On* hooks, which the subclasses override.
    /// </summary>
    internal class TransferBase : ProtocolChannel
    {
        // Request methods, as the subclasses pass them to SetMethod and its other names.
        internal const int MethodGet = 1;
        internal const int MethodPost = 2;
        internal const int MethodHead = 3;
        internal const int MethodReset = 4;
        internal const int MethodPut = 5;
        internal const int MethodDelete = 6;

        private static readonly string[] MethodNames = { "", "GET", "POST", "HEAD", "", "PUT", "DELETE" };

        private IHttpComponent component;

        private string url;
        private string accept;
        private string authorization;
        private int authScheme;
        private string contentType;
        private string replyContentType;
        private string from;
        private string customMethod;
        private string ifModifiedSince;
        private string otherHeaders;
        private string pragma;
        private string range;
        private string referer;
        private string user;
        private string password;
        private string option;
        private byte[] postData;
        private int followRedirects;
        private bool allowCompression;
        private long transferredDataLimit;
        private long contentLength;
        private long startOffset;
        private ConnectionSettings proxy;
        private ExtendedArrayList cookies;

        private string statusLine;
        private string transferredHeaders;
        private ExtendedArrayList parsedHeaders;
        private MemoryStream transferredData;
        private bool busy;

        // The connection the last response left open, and whether it may be used again.
        private string connectedHost;
        private int connectedPort;
        private bool keepAlive;

        // State of the body being read; NotifyDataIn feeds it while readingBody is set.
        private bool readingBody;
        private bool bodyDone;
        private bool chunked;
        private long bodyRemaining;
        private long bodyReceived;
        private int chunkState;
        private StringBuilder chunkLine;
        private MemoryStream compressedBody;
        private bool writeToFile;

        /// <summary>The owner the engine was created for; header and cookie events need one.</summary>
        protected internal object Listener;

        public TransferBase(object owner, object context) : base(owner, context)
        {
            this.Listener = owner;
            if (owner is IHttpComponent)
            {
                this.component = (IHttpComponent)owner;
            }
            this.url = "";
            this.accept = "";
            this.authorization = "";
            this.contentType = "";
            this.replyContentType = "";
            this.from = "";
            this.customMethod = "";
            this.ifModifiedSince = "";
            this.otherHeaders = "";
            this.pragma = "";
            this.range = "";
            this.referer = "";
            this.user = "";
            this.password = "";
            this.option = "";
            this.postData = IEngineAccess.EmptyBytes;
            this.contentLength = -1L;
            this.cookies = new ExtendedArrayList();
            this.statusLine = "";
            this.transferredHeaders = "";
            this.parsedHeaders = new ExtendedArrayList();
            this.transferredData = new MemoryStream();
            this.connectedHost = "";
            this.chunkLine = new StringBuilder();
        }

        #region Disposal

        public override void HandleStateChange(bool disposing)
        {
            this.Dispose(disposing);
        }

        /// <summary>The disposal hook of the web engines; the base closes the connection.</summary>
        public virtual void Dispose(bool disposing)
        {
            base.HandleStateChange(disposing);
        }

        #endregion

        #region Shared names of the engine's state

        /// <summary>The headers of the last response.</summary>
        protected internal ExtendedArrayList ParsedHeaders { get { return this.parsedHeaders; } }

        protected internal ExtendedArrayList ResponseHeaders { get { return this.parsedHeaders; } }

        #endregion

        #region Request properties

        public string GetUrl() { return this.url; }

        public void SetUrl(string value)
        {
            this.url = StringUtil.StringOrEmpty(value);
        }

        public string GetURL() { return this.GetUrl(); }
        public void SetURL(string value) { this.SetUrl(value); }

        public string GetUrlScheme() { return SplitUrl(this.url)[0]; }
        public void SetUrlScheme(string value) { this.SetUrlPart(0, value); }
        public string GetUrlServer() { return SplitUrl(this.url)[1]; }
        public void SetUrlServer(string value) { this.SetUrlPart(1, value); }

        public int GetUrlPort()
        {
            string[] parts = SplitUrl(this.url);
            return (parts[2].Length > 0) ? int.Parse(parts[2]) : DefaultPort(parts[0]);
        }

        public void SetUrlPort(int value) { this.SetUrlPart(2, value.ToString()); }
        public string GetUrlPath() { return SplitUrl(this.url)[3]; }
        public void SetUrlPath(string value) { this.SetUrlPart(3, value); }

        private void SetUrlPart(int index, string value)
        {
            string[] parts = SplitUrl(this.url);
            parts[index] = StringUtil.StringOrEmpty(value);
            if (index == 3 && parts[3].Length > 0 && !parts[3].StartsWith("/"))
            {
                parts[3] = "/" + parts[3];
            }
            this.url = JoinUrl(parts);
        }

        public string GetAccept() { return this.accept; }
        public void SetAccept(string value) { this.accept = StringUtil.StringOrEmpty(value); }
        public void SetAcceptType(string value) { this.SetAccept(value); }

        public bool GetAllowHttpCompression() { return this.allowCompression; }
        public void SetAllowHttpCompression(bool value) { this.allowCompression = value; }

        public string GetAuthorization() { return this.authorization; }
        public void SetAuthorization(string value) { this.authorization = StringUtil.StringOrEmpty(value); }

        /// <summary>0 sends the user and password as basic credentials; other schemes send only Authorization.</summary>
        public int GetAuthScheme() { return this.authScheme; }
        public void SetAuthScheme(int value) { this.authScheme = value; }

        /// <summary>The content type of the body sent.</summary>
        public string GetContentType() { return this.contentType; }
        public void SetContentType(string value) { this.contentType = StringUtil.StringOrEmpty(value); }

        /// <summary>The content type of the last response received.</summary>
        public string GetReplyContentType() { return this.replyContentType; }

        public string GetFrom() { return this.from; }
        public void SetFrom(string value) { this.from = StringUtil.StringOrEmpty(value); }

        /// <summary>A method name that replaces the one the request would use; empty for none.</summary>
        public string GetHttpMethod() { return this.customMethod; }
        public void SetHttpMethod(string value) { this.customMethod = StringUtil.StringOrEmpty(value); }
        public void SetCustomMethod(string value) { this.SetHttpMethod(value); }

        public string GetIfModifiedSince() { return this.ifModifiedSince; }
        public void SetIfModifiedSince(string value) { this.ifModifiedSince = StringUtil.StringOrEmpty(value); }

        /// <summary>Header lines added to each request as given.</summary>
        public string GetOtherHeaders() { return this.otherHeaders; }
        public void SetOtherHeaders(string value) { this.otherHeaders = StringUtil.StringOrEmpty(value); }
        public string GetExtraHeaders() { return this.GetOtherHeaders(); }
        public void SetExtraHeaders(string value) { this.SetOtherHeaders(value); }

        public string GetPassword() { return this.password; }
        public void SetPassword(string value) { this.password = StringUtil.StringOrEmpty(value); }

        public string GetUser() { return this.user; }
        public void SetUser(string value) { this.user = StringUtil.StringOrEmpty(value); }

        public byte[] GetPostData() { return this.postData; }
        public void SetPostData(byte[] value) { this.postData = StringUtil.CopyOrEmpty(value); }
        public byte[] GetOutgoingData() { return this.GetPostData(); }
        public void SetOutgoingData(byte[] value) { this.SetPostData(value); }
        public void SetRequestBody(byte[] value) { this.SetPostData(value); }

        /// <summary>The length sent for the body; -1 sends the length of the body itself.</summary>
        public void SetContentLength(long value) { this.contentLength = value; }

        public string GetPragma() { return this.pragma; }
        public void SetPragma(string value) { this.pragma = StringUtil.StringOrEmpty(value); }

        public string GetRange() { return this.range; }
        public void SetRange(string value) { this.range = StringUtil.StringOrEmpty(value); }

        public string GetReferer() { return this.referer; }
        public void SetReferer(string value) { this.referer = StringUtil.StringOrEmpty(value); }
        public string GetRefererUrl() { return this.GetReferer(); }
        public void SetRefererUrl(string value) { this.SetReferer(value); }

        /// <summary>0 never follows a redirect, 1 always, 2 only to the same scheme; the Redirect event may decide otherwise.</summary>
        public int GetFollowRedirects() { return this.followRedirects; }
        public void SetFollowRedirects(int value) { this.followRedirects = value; }

        /// <summary>The HTTP proxy requests go through; null or an empty host for none.</summary>
        public ConnectionSettings GetProxy() { return this.proxy; }
        public void SetProxy(ConnectionSettings value) { this.proxy = value; }
        public ConnectionSettings GetProxySettings() { return this.GetProxy(); }
        public void SetProxySettings(ConnectionSettings value) { this.SetProxy(value); }

        /// <summary>The most bytes of a response kept in TransferredData; 0 or less keeps all.</summary>
        public long GetTransferredDataLimit() { return this.transferredDataLimit; }
        public void SetTransferredDataLimit(long value) { this.transferredDataLimit = value; }
        public long GetTransferLimit() { return this.GetTransferredDataLimit(); }
        public void SetTransferLimit(long value) { this.SetTransferredDataLimit(value); }

        /// <summary>The offset a download to LocalFile resumes at; 0 overwrites the file.</summary>
        public void SetStartOffset(long value) { this.startOffset = value; }

        /// <summary>The local interface connections start from.</summary>
        public void SetAddress(string value) { this.SetRemoteHost(value); }
        public string GetLocalHost() { return this.GetRemoteHost(); }
        public void SetLocalHost(string value) { this.SetRemoteHost(value); }

        /// <summary>Opens (true) or closes (false) the connection to the URL's server.</summary>
        public void SetConnected(bool value) { this.SetActive3(value); }

        public void SetFirewall(ConnectionOptions options) { this.SetSettings(options); }

        public string GetOption() { return this.option; }
        public void SetOption(string value) { this.option = StringUtil.StringOrEmpty(value); }

        /// <summary>The request mode kept with the engine (ProtocolChannel's mode), without sending.</summary>
        public void SetRequestMode(int value) { base.SetMode(value); }

        public void SetLocalFile(string path) { this.SetOutputPath2(path); }

        public void SetDownloadStream(StreamWrapper stream) { this.SetOutputStream(stream); }
        public void SetUploadStream(StreamWrapper stream) { this.SetInputStream(stream); }

        #endregion

        #region Cookies

        /// <summary>Cookies sent with each request; those the server sets are added.</summary>
        public ExtendedArrayList GetCookies() { return this.cookies; }
        public ExtendedArrayList GetCookieList() { return this.GetCookies(); }

        public void AddCookie(string name, string value)
        {
            this.cookies.Add(new StoredItem(name, value));
        }

        public void StoreCookie(string name, string value) { this.AddCookie(name, value); }

        private void KeepCookie(string name, string value, string expires, string domain, string path, bool secure)
        {
            for (int i = 0; i < this.cookies.GetCount(); i++)
            {
                StoredItem old = (StoredItem)this.cookies.GetAt(i);
                if (old != null && old.GetKey() == name)
                {
                    this.cookies.RemoveAtIndex(i);
                    break;
                }
            }
            StoredItem cookie = new StoredItem(name, value);
            cookie.SetPath(expires);
            cookie.SetDomain(domain);
            cookie.SetGroup(path);
            cookie.SetSecure(secure);
            this.cookies.Add(cookie);
        }

        #endregion

        #region Response

        public string GetStatusLine() { return this.statusLine; }

        /// <summary>The status code of a status line, as text ("" when there is none).</summary>
        public string GetStatusCode(string line)
        {
            string[] parts = StringUtil.StringOrEmpty(line).Split(new char[] { ' ' }, 3);
            return (parts.Length > 1) ? parts[1] : "";
        }

        /// <summary>The reason text of the last status line.</summary>
        public string GetStatusReason()
        {
            string[] parts = this.statusLine.Split(new char[] { ' ' }, 3);
            return (parts.Length > 2) ? parts[2] : "";
        }

        public string GetTransferredHeaders() { return this.transferredHeaders; }

        public ExtendedArrayList GetParsedHeaders() { return this.parsedHeaders; }
        public ExtendedArrayList GetHeaders() { return this.GetParsedHeaders(); }

        /// <summary>The body of the last response, unless it went to a file or stream.</summary>
        public byte[] GetTransferredData() { return this.transferredData.ToArray(); }
        public byte[] GetResponseBody() { return this.GetTransferredData(); }
        public byte[] GetResponseBytes() { return this.GetTransferredData(); }
        public byte[] GetIncomingData() { return this.GetTransferredData(); }
        public string GetRawResponse() { return StringUtil.DecodeDefault(this.GetTransferredData()); }

        public void SetTransferredData(byte[] value)
        {
            this.transferredData = new MemoryStream();
            byte[] data = StringUtil.CopyOrEmpty(value);
            this.transferredData.Write(data, 0, data.Length);
        }

        /// <summary>True while no request is running.</summary>
        public bool GetIdle() { return !this.busy; }
        public bool GetIdleState() { return this.GetIdle(); }

        #endregion

        #region Requests

        public void Get(string url) { this.SendWith(url, MethodGet); }
        public virtual void SendRequest(string url) { this.Get(url); }
        public virtual void SendUser(string url) { this.Get(url); }

        public void Post(string url) { this.SendWith(url, MethodPost); }
        public virtual void SendPassword(string url) { this.Post(url); }

        public void Put(string url) { this.SendWith(url, MethodPut); }
        public virtual void SendCommand(string url) { this.Put(url); }

        public void Delete(string url) { this.SendWith(url, MethodDelete); }

        public void Head(string url) { this.SendWith(url, MethodHead); }

        private void SendWith(string url, int method)
        {
            this.SetUrl(url);
            this.SetMethod(method);
        }

        /// <summary>
        /// Sends the request for URL with the method given (1 GET, 2 POST, 3 HEAD, 5 PUT,
        /// 6 DELETE; HttpMethod replaces the name sent); 4 resets the request headers instead.
        /// </summary>
        public void SetMethod(int method)
        {
            if (method == MethodReset)
            {
                this.ResetHeaders();
                return;
            }
            this.Execute(method);
        }

        public void SetTransferMode(int method) { this.SetMethod(method); }
        public void SendRequest(int method) { this.SetMethod(method); }

        public override void SetMode(int method)
        {
            base.SetMode(method);
            this.SetMethod(method);
        }

        /// <summary>Clears the request headers, the credentials, the body, the method and the proxy; cookies stay.</summary>
        public void ResetHeaders()
        {
            this.accept = "";
            this.authorization = "";
            this.contentType = "";
            this.from = "";
            this.customMethod = "";
            this.ifModifiedSince = "";
            this.otherHeaders = "";
            this.pragma = "";
            this.range = "";
            this.referer = "";
            this.user = "";
            this.password = "";
            this.postData = IEngineAccess.EmptyBytes;
            this.proxy = null;
            this.SetInputPath("");
            this.SetOutputPath2("");
        }

        public void ResetClient() { this.ResetHeaders(); }

        public void Interrupt() { this.Terminate(); }

        /// <summary>An error an event handler threw: the running request fails with it.</summary>
        public void ReportEventError(ProtocolException error) { this.RaiseError(error); }
        public void LibFireException(ProtocolException error) { this.ReportEventError(error); }
        public void HandleEventError(ProtocolException error) { this.ReportEventError(error); }

        /// <summary>Header lines a subclass adds to each request.</summary>
        protected internal virtual void AppendExtra(TextBuffer buffer)
        {
        }

        private void Execute(int method)
        {
            lock (this.engineLock)
            {
                if (this.busy)
                {
                    throw new ProtocolException(103, "A request is already in progress.");
                }
                this.busy = true;
                this.ResetTimer();
            }
            try
            {
                string target = this.url;
                int redirects = 0;
                while (true)
                {
                    if (target.Length == 0)
                    {
                        throw new ProtocolException(112, "No URL given.");
                    }
                    int status = this.Exchange(method, target);
                    string location = this.HeaderValue("Location");
                    if (status >= 300 && status < 400 && location.Length > 0 && redirects < 20)
                    {
                        string next = ResolveUrl(target, location);
                        bool[] accept = new bool[] { this.followRedirects == 1 || (this.followRedirects == 2 && SplitUrl(next)[0] == SplitUrl(target)[0]) };
                        this.OnRedirect(next, accept);
                        this.CheckEvents();
                        if (accept[0])
                        {
                            // 303, and 301/302 after a POST, go on with GET and no body.
                            if (status == 303 || ((status == 301 || status == 302) && method == MethodPost))
                            {
                                method = MethodGet;
                            }
                            target = next;
                            redirects++;
                            continue;
                        }
                    }
                    if (status >= 400)
                    {
                        throw new ProtocolException(status, this.statusLine);
                    }
                    break;
                }
            }
            finally
            {
                lock (this.engineLock)
                {
                    this.busy = false;
                    this.readingBody = false;
                    this.StartTicks = 0L;
                    if (this.Suspended)
                    {
                        ((ProxySocketClient)this).AttachCurrentThread();
                    }
                }
            }
        }

        /// <summary>Starts the timeout of an operation a subclass runs itself.</summary>
        public void StartOperationTimer() { this.ResetTimer(); }

        private void ResetTimer()
        {
            // Starts the timeout and clears a pending error, as ProxySocketClient does for its calls.
            this.ResetProtocol();
        }

        /// <summary>One request and its response; returns the status code.</summary>
        private int Exchange(int method, string target)
        {
            string[] parts = SplitUrl(target);
            string host = parts[1];
            int port = (parts[2].Length > 0) ? int.Parse(parts[2]) : DefaultPort(parts[0]);
            bool viaProxy = this.proxy != null && this.proxy.GetHost().Length > 0;
            string connectHost = viaProxy ? this.proxy.GetHost() : host;
            int connectPort = viaProxy ? this.proxy.GetPort() : port;

            this.Connect(connectHost, connectPort);

            bool sendsBody = method == MethodPost || method == MethodPut;
            string verb = (this.customMethod.Length > 0) ? this.customMethod : MethodNames[method];
            bool hasFile = this.InputStream != null || this.InputPath.Length > 0;
            long fileLength = (sendsBody && hasFile) ? this.ConnectAndWait() : 0L;
            long bodyLength = sendsBody ? this.postData.Length + fileLength : 0L;

            TextBuffer request = new TextBuffer();
            request.Append(verb).Append(' ').Append(viaProxy ? target : ((parts[3].Length > 0) ? parts[3] : "/")).Append(" HTTP/1.1\r\n");
            request.Append("Host: ").Append(host);
            if (port != DefaultPort(parts[0]))
            {
                request.Append(':').Append(port.ToString());
            }
            request.Append("\r\n");
            AppendHeader(request, "Accept", this.accept);
            if (this.allowCompression)
            {
                AppendHeader(request, "Accept-Encoding", "gzip, deflate");
            }
            if (this.authorization.Length > 0)
            {
                AppendHeader(request, "Authorization", this.authorization);
            }
            else if (this.user.Length > 0 && this.authScheme == 0)
            {
                AppendHeader(request, "Authorization", BasicCredentials(this.user, this.password));
            }
            if (viaProxy && this.proxy.GetAccount().Length > 0)
            {
                AppendHeader(request, "Proxy-Authorization", BasicCredentials(this.proxy.GetAccount(), this.proxy.GetKey()));
            }
            AppendHeader(request, "Cookie", this.CookieHeader());
            AppendHeader(request, "From", this.from);
            AppendHeader(request, "If-Modified-Since", this.ifModifiedSince);
            AppendHeader(request, "Pragma", this.pragma);
            AppendHeader(request, "Range", this.range);
            AppendHeader(request, "Referer", this.referer);
            if (sendsBody)
            {
                AppendHeader(request, "Content-Type", this.contentType);
                AppendHeader(request, "Content-Length", ((this.contentLength >= 0L) ? this.contentLength : bodyLength).ToString());
            }
            this.AppendExtra(request);
            string extra = this.otherHeaders;
            if (extra.Length > 0)
            {
                request.Append(extra);
                if (!extra.EndsWith("\n"))
                {
                    request.Append("\r\n");
                }
            }
            request.Append("\r\n");

            this.SendData(StringUtil.EncodeDefault(request.ToText()));
            if (sendsBody)
            {
                this.SendBody(bodyLength);
            }
            return this.ReadResponse(method);
        }

        /// <summary>Opens the connection, or keeps the one the last response left open to the same place.</summary>
        private void Connect(string host, int port)
        {
            lock (this.engineLock)
            {
                if (this.ResetState() && (!this.keepAlive || host != this.connectedHost || port != this.connectedPort))
                {
                    this.StartProtocol(false, true);
                }
                if (!this.ResetState())
                {
                    this.SetProxyHost(host);
                    this.SetProxyPort(port);
                    this.SetAutoReceive(false);
                    this.SetInitialPayload(IEngineAccess.LineDelimiter);
                    this.ReceiveBuffer.Reset();
                    this.StartProtocol(true, true);
                    this.connectedHost = host;
                    this.connectedPort = port;
                }
            }
        }

        private void SendBody(long length)
        {
            long sent = 0L;
            this.Segments[0].TotalLength = length;
            this.OnStartTransfer(0);
            if (this.postData.Length > 0)
            {
                this.SendData(this.postData);
                sent += this.postData.Length;
                this.OnTransfer(0, sent, this.postData);
            }
            if (this.InputStream != null || this.InputPath.Length > 0)
            {
                StreamWrapper source = this.InputStream;
                try
                {
                    if (source == null)
                    {
                        source = new FileReadStream(this.InputPath);
                    }
                    byte[] buffer = new byte[65536];
                    int count;
                    while ((count = source.ReadBlock(buffer, 0, buffer.Length)) > 0)
                    {
                        this.WriteData(buffer, 0, count);
                        sent += count;
                        this.OnTransfer(0, sent, StringUtil.SafeSubarray(buffer, 0, count));
                    }
                }
                catch (IOException e)
                {
                    throw new ProtocolException(303, e.Message);
                }
                finally
                {
                    // A stream the caller set stays open unless the engine is told to close it.
                    if (source != null && (this.InputStream == null || ((ProxySocketClient)this).PopThread()))
                    {
                        try
                        {
                            source.CloseInner();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            this.OnEndTransfer(0);
        }

        /// <summary>Reads the status line, the headers and the body; returns the status code.</summary>
        private int ReadResponse(int method)
        {
            int status;
            this.parsedHeaders = new ExtendedArrayList();
            this.transferredData = new MemoryStream();
            TextBuffer raw = new TextBuffer();
            // Interim (1xx) responses are read and passed over.
            do
            {
                this.statusLine = this.ReadLine();
                while (this.statusLine.Length == 0)
                {
                    this.statusLine = this.ReadLine();
                }
                raw.Truncate(0);
                this.parsedHeaders.Clear();
                string[] parts = this.statusLine.Split(new char[] { ' ' }, 3);
                if (parts.Length < 2 || !int.TryParse(parts[1], out status))
                {
                    throw new ProtocolException(151, "Bad status line: " + this.statusLine);
                }
                this.OnStatus(parts[0], status, (parts.Length > 2) ? parts[2] : "");
                this.ReadHeaders(raw);
            }
            while (status >= 100 && status < 200);
            this.transferredHeaders = raw.ToText();

            this.replyContentType = this.HeaderValue("Content-Type");
            this.keepAlive = !EqualsIgnoreCase(this.HeaderValue("Connection"), "close") && !this.statusLine.StartsWith("HTTP/1.0");
            for (int i = 0; i < this.parsedHeaders.GetCount(); i++)
            {
                NameValue header = (NameValue)this.parsedHeaders.GetAt(i);
                this.OnHeader(header.GetName(), header.GetValue());
                if (EqualsIgnoreCase(header.GetName(), "Set-Cookie"))
                {
                    this.SetCookieFrom(header.GetValue());
                }
            }
            this.CheckEvents();

            bool noBody = method == MethodHead || status == 204 || status == 304;
            if (!noBody)
            {
                this.ReadBody(status);
            }
            if (!this.keepAlive)
            {
                lock (this.engineLock)
                {
                    if (this.ResetState())
                    {
                        this.StartProtocol(false, true);
                    }
                }
            }
            this.CheckEvents();
            return status;
        }

        private void ReadHeaders(TextBuffer raw)
        {
            NameValue last = null;
            while (true)
            {
                string line = this.ReadLine();
                if (line.Length == 0)
                {
                    return;
                }
                raw.Append(line).Append("\r\n");
                if ((line[0] == ' ' || line[0] == '\t') && last != null)
                {
                    last.AppendValue(" " + line.Trim());
                    continue;
                }
                int colon = line.IndexOf(':');
                if (colon <= 0)
                {
                    continue;
                }
                last = new NameValue(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
                this.parsedHeaders.Add(last);
            }
        }

        /// <summary>The next line of the response, without its line end.</summary>
        private string ReadLine()
        {
            this.ProcessPending();
            string line = this.CurrentLine ?? "";
            return line.EndsWith("\r") ? line.Substring(0, line.Length - 1) : line;
        }

        private void ReadBody(int status)
        {
            string length = this.HeaderValue("Content-Length");
            string encoding = this.HeaderValue("Content-Encoding").ToLowerInvariant();
            this.chunked = this.HeaderValue("Transfer-Encoding").ToLowerInvariant().IndexOf("chunked") >= 0;
            this.bodyRemaining = -1L;
            if (!this.chunked && length.Length > 0)
            {
                this.bodyRemaining = long.Parse(length);
            }
            if (!this.chunked && this.bodyRemaining < 0L)
            {
                // A body without a length ends when the server closes the connection.
                this.keepAlive = false;
            }
            this.Segments[1].TotalLength = (this.bodyRemaining > 0L) ? this.bodyRemaining : 0L;
            this.compressedBody = (this.allowCompression && (encoding == "gzip" || encoding == "deflate")) ? new MemoryStream() : null;
            this.writeToFile = this.OutputStream == null && this.OutputPath.Length > 0;
            if (this.writeToFile)
            {
                this.OpenOutputFile(this.startOffset);
            }
            this.bodyReceived = 0L;
            this.chunkState = 0;
            this.chunkLine.Length = 0;
            this.bodyDone = this.bodyRemaining == 0L;
            this.OnStartTransfer(1);
            try
            {
                // Whatever was read past the headers is body already.
                if (this.ReceiveBuffer.Length() > 0)
                {
                    byte[] early = this.ReceiveBuffer.ToArray();
                    this.ReceiveBuffer.Reset();
                    this.ConsumeBody(early, 0, early.Length);
                }
                lock (this.engineLock)
                {
                    this.readingBody = true;
                    this.SetInitialPayload(IEngineAccess.EmptyBytes);
                    this.SetAutoReceive(true);
                }
                while (!this.bodyDone)
                {
                    if (!this.ResetState())
                    {
                        if (this.bodyRemaining < 0L && !this.chunked)
                        {
                            break;
                        }
                        throw this.Pending ?? new ProtocolException(32000, "Connection closed before the response was complete.");
                    }
                    ((TraceRecorder)this).WaitRemaining();
                }
                this.CheckEvents();
            }
            finally
            {
                lock (this.engineLock)
                {
                    this.readingBody = false;
                    this.SetAutoReceive(false);
                    this.SetInitialPayload(IEngineAccess.LineDelimiter);
                }
                if (this.compressedBody != null)
                {
                    byte[] data = Inflate(this.compressedBody.ToArray(), this.HeaderValue("Content-Encoding").ToLowerInvariant());
                    this.compressedBody = null;
                    this.Deliver(data, 0, data.Length);
                }
                if (this.writeToFile)
                {
                    this.SendAndReadReply();
                }
            }
            this.OnEndTransfer(1);
        }

        public override void NotifyDataIn(byte[] data, bool isFinal)
        {
            if (!this.readingBody)
            {
                base.NotifyDataIn(data, isFinal);
                return;
            }
            this.ConsumeBody(data, 0, data.Length);
            if (this.bodyDone)
            {
                this.SetAutoReceive(false);
            }
        }

        /// <summary>Takes body bytes as they come, undoing the chunked coding.</summary>
        private void ConsumeBody(byte[] data, int offset, int count)
        {
            int end = offset + count;
            while (offset < end && !this.bodyDone)
            {
                if (!this.chunked)
                {
                    int take = (this.bodyRemaining < 0L) ? end - offset : (int)Math.Min(this.bodyRemaining, end - offset);
                    this.Deliver(data, offset, take);
                    offset += take;
                    if (this.bodyRemaining >= 0L)
                    {
                        this.bodyRemaining -= take;
                        this.bodyDone = this.bodyRemaining == 0L;
                    }
                    continue;
                }
                if (this.chunkState == 1)
                {
                    int take = (int)Math.Min(this.bodyRemaining, end - offset);
                    this.Deliver(data, offset, take);
                    offset += take;
                    this.bodyRemaining -= take;
                    if (this.bodyRemaining == 0L)
                    {
                        this.chunkState = 2;
                    }
                    continue;
                }
                // States 0 (size line), 2 (line end after the data) and 3 (trailer lines) read lines.
                char c = (char)data[offset++];
                if (c != '\n')
                {
                    this.chunkLine.Append(c);
                    continue;
                }
                string line = this.chunkLine.ToString().Trim();
                this.chunkLine.Length = 0;
                if (this.chunkState == 2)
                {
                    this.chunkState = 0;
                }
                else if (this.chunkState == 0)
                {
                    int semicolon = line.IndexOf(';');
                    this.bodyRemaining = Convert.ToInt64((semicolon >= 0) ? line.Substring(0, semicolon) : line, 16);
                    this.chunkState = (this.bodyRemaining == 0L) ? 3 : 1;
                }
                else if (line.Length == 0)
                {
                    this.bodyDone = true;
                }
            }
        }

        /// <summary>Hands body bytes to the file, the stream or TransferredData, and raises Transfer.</summary>
        private void Deliver(byte[] data, int offset, int count)
        {
            if (count <= 0)
            {
                return;
            }
            if (this.compressedBody != null)
            {
                this.compressedBody.Write(data, offset, count);
                return;
            }
            if (this.OutputStream != null || this.writeToFile)
            {
                this.WriteSegment(data, offset, count, IEngineAccess.EmptyBytes);
            }
            else
            {
                long room = (this.transferredDataLimit > 0L) ? this.transferredDataLimit - this.transferredData.Length : count;
                if (room > 0L)
                {
                    this.transferredData.Write(data, offset, (int)Math.Min(room, count));
                }
            }
            this.bodyReceived += count;
            this.OnTransfer(1, this.bodyReceived, StringUtil.SafeSubarray(data, offset, count));
        }

        private static byte[] Inflate(byte[] data, string encoding)
        {
            try
            {
                using (MemoryStream input = new MemoryStream(data))
                using (Stream unpack = (encoding == "gzip") ? (Stream)new GZipStream(input, CompressionMode.Decompress) : OpenDeflate(input, data))
                using (MemoryStream output = new MemoryStream())
                {
                    unpack.CopyTo(output);
                    return output.ToArray();
                }
            }
            catch (InvalidDataException e)
            {
                throw new ProtocolException(152, e.Message);
            }
        }

        private static Stream OpenDeflate(MemoryStream input, byte[] data)
        {
            // A zlib header (two bytes) may come before the deflate data.
            if (data.Length > 1 && (data[0] & 0x0F) == 8 && ((data[0] << 8) | data[1]) % 31 == 0)
            {
                input.Position = 2;
            }
            return new DeflateStream(input, CompressionMode.Decompress);
        }

        #endregion

        #region Helpers

        private string HeaderValue(string name)
        {
            for (int i = 0; i < this.parsedHeaders.GetCount(); i++)
            {
                NameValue header = (NameValue)this.parsedHeaders.GetAt(i);
                if (EqualsIgnoreCase(header.GetName(), name))
                {
                    return header.GetValue();
                }
            }
            return "";
        }

        private string CookieHeader()
        {
            TextBuffer text = new TextBuffer();
            for (int i = 0; i < this.cookies.GetCount(); i++)
            {
                StoredItem cookie = (StoredItem)this.cookies.GetAt(i);
                if (cookie == null)
                {
                    continue;
                }
                if (text.GetLength() > 0)
                {
                    text.Append("; ");
                }
                text.Append(cookie.GetKey()).Append('=').Append(cookie.GetValue());
            }
            return text.ToText();
        }

        private void SetCookieFrom(string header)
        {
            string[] parts = header.Split(';');
            int equals = parts[0].IndexOf('=');
            if (equals <= 0)
            {
                return;
            }
            string expires = "", domain = "", path = "";
            bool secure = false;
            for (int i = 1; i < parts.Length; i++)
            {
                int at = parts[i].IndexOf('=');
                string name = ((at < 0) ? parts[i] : parts[i].Substring(0, at)).Trim().ToLowerInvariant();
                string value = (at < 0) ? "" : parts[i].Substring(at + 1).Trim();
                if (name == "expires")
                {
                    expires = value;
                }
                else if (name == "domain")
                {
                    domain = value;
                }
                else if (name == "path")
                {
                    path = value;
                }
                else if (name == "secure")
                {
                    secure = true;
                }
            }
            string cookieName = parts[0].Substring(0, equals).Trim();
            string cookieValue = parts[0].Substring(equals + 1).Trim().Trim('"');
            this.OnSetCookie(cookieName, cookieValue, expires, domain, path, secure);
            this.KeepCookie(cookieName, cookieValue, expires, domain, path, secure);
        }

        private static void AppendHeader(TextBuffer request, string name, string value)
        {
            if (value != null && value.Length > 0)
            {
                request.Append(name).Append(": ").Append(value).Append("\r\n");
            }
        }

        private static string BasicCredentials(string user, string password)
        {
            return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
        }

        private static bool EqualsIgnoreCase(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static int DefaultPort(string scheme)
        {
            return EqualsIgnoreCase(scheme, "https") ? 443 : 80;
        }

        /// <summary>Splits a URL into scheme, server, port (empty for the default) and path with query.</summary>
        internal static string[] SplitUrl(string url)
        {
            string[] parts = new string[] { "http", "", "", "" };
            string rest = StringUtil.StringOrEmpty(url);
            int fragment = rest.IndexOf('#');
            if (fragment >= 0)
            {
                rest = rest.Substring(0, fragment);
            }
            int scheme = rest.IndexOf("://");
            if (scheme > 0)
            {
                parts[0] = rest.Substring(0, scheme).ToLowerInvariant();
                rest = rest.Substring(scheme + 3);
            }
            int slash = rest.IndexOfAny(new char[] { '/', '?' });
            string authority = (slash >= 0) ? rest.Substring(0, slash) : rest;
            parts[3] = (slash >= 0) ? rest.Substring(slash) : "";
            if (parts[3].StartsWith("?"))
            {
                parts[3] = "/" + parts[3];
            }
            int at = authority.LastIndexOf('@');
            if (at >= 0)
            {
                authority = authority.Substring(at + 1);
            }
            int colon = authority.LastIndexOf(':');
            if (colon >= 0 && authority.IndexOf(']', colon) < 0)
            {
                parts[2] = authority.Substring(colon + 1);
                authority = authority.Substring(0, colon);
            }
            parts[1] = authority;
            return parts;
        }

        private static string JoinUrl(string[] parts)
        {
            return parts[0] + "://" + parts[1] + ((parts[2].Length > 0) ? ":" + parts[2] : "") + parts[3];
        }

        /// <summary>A Location resolved against the URL it came from.</summary>
        private static string ResolveUrl(string current, string location)
        {
            if (location.IndexOf("://") > 0)
            {
                return location;
            }
            string[] parts = SplitUrl(current);
            if (location.StartsWith("/"))
            {
                parts[3] = location;
            }
            else
            {
                string path = parts[3];
                int query = path.IndexOf('?');
                if (query >= 0)
                {
                    path = path.Substring(0, query);
                }
                parts[3] = path.Substring(0, path.LastIndexOf('/') + 1) + location;
            }
            return JoinUrl(parts);
        }

        /// <summary>Escapes a text for a URL; a path keeps its slashes, a query value does not.</summary>
        public string EncodeUrl(string text, bool queryValue)
        {
            string escaped = Uri.EscapeDataString(StringUtil.StringOrEmpty(text));
            return queryValue ? escaped : escaped.Replace("%2F", "/");
        }

        #endregion

        #region Events

        public override void NotifyConnected(int statusCode, string description)
        {
            this.OnConnected(statusCode, description);
        }

        public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
        {
            this.OnConnectionStatus(connectionEvent, statusCode, description, extra);
        }

        public override void NotifyDisconnected(int statusCode, string description)
        {
            this.OnDisconnected(statusCode, description);
        }

        public virtual void OnConnected(int statusCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireConnected(statusCode, description);
            }
        }

        public virtual void OnConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
        {
            if (this.component != null)
            {
                this.component.FireConnectionStatus(connectionEvent, statusCode, description);
            }
        }

        public virtual void OnDisconnected(int statusCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireDisconnected(statusCode, description);
            }
        }

        public virtual void OnStatus(string httpVersion, int statusCode, string description)
        {
            if (this.component != null)
            {
                this.component.FireStatus(httpVersion, statusCode, description);
            }
        }

        public virtual void OnHeader(string field, string value)
        {
            if (this.component != null)
            {
                this.component.FireHeader(field, value);
            }
        }

        public virtual void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure)
        {
            if (this.component != null)
            {
                this.component.FireSetCookie(name, value, expires, domain, path, secure);
            }
        }

        public virtual void OnRedirect(string location, bool[] accept)
        {
            if (this.component != null)
            {
                this.component.FireRedirect(location, accept);
            }
        }

        public virtual void OnStartTransfer(int direction)
        {
            if (this.component != null)
            {
                this.component.FireStartTransfer(direction);
            }
        }

        public virtual void OnTransfer(int direction, long bytesTransferred, byte[] text)
        {
            if (this.component != null)
            {
                this.component.FireTransfer(direction, bytesTransferred, this.Segments[direction].ComputePercent(bytesTransferred), text);
            }
        }

        public virtual void OnEndTransfer(int direction)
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

        #region Configuration

        protected internal override string ProcessCommand(OptionSpec option)
        {
            return this.ResolveValue(option);
        }

        /// <summary>The settings hook of the web engines; settings no layer knows go to the socket layer.</summary>
        protected internal virtual string ResolveValue(OptionSpec option)
        {
            return base.ProcessCommand(option);
        }

        #endregion
    }
}
