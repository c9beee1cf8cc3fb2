/*
 * Wraps a TransferClient engine in a designer-friendly WebDAV component. Each property and method
 * forwards to the engine and turns ProtocolException into a BribeNex exception. Each engine
 * callback comes back through a public Fire method, which builds an event-args object, stamps it
 * with the engine's charset, and hands it to RaiseEvent. RaiseEvent either calls the subscriber
 * directly or marshals the call through the InvokeThrough control. License state is settled in the
 * constructor or deferred to EnsureLicense, which every public method calls before touching the
 * engine.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using FileTransfer;

namespace nsoftware.BribeNex
{
    /// <summary>
    /// The LicenseProvider attribute names the provider that LicenseManager.Validate consults in
    /// the constructor's fallback path; OnTransfer is the event a designer opens by default.
    /// </summary>
    [DefaultEvent("OnTransfer")]
    [LicenseProvider(typeof(WebdavExtraValues))]
    public class Webdav : Component, IWebdavComponent
    {
        /// <summary>
        /// The engine that owns every setting, connection and result. It is created once in the
        /// constructor and disposed in ReleaseResources; all properties and methods read and write
        /// through it rather than keeping their own copies.
        /// </summary>
        private TransferClient client;
        /// <summary>
        /// This object is handed to the engine at construction, so both sides share it. RaiseEvent
        /// locks it while it waits for a marshaled handler to finish.
        /// </summary>
        private object syncLock;
        /// <summary>
        /// Holds a key given to the constructor or set through RuntimeLicense. EnsureLicense passes
        /// it to LicenseStore.CheckLicense, and it may still be null at that point.
        /// </summary>
        private string runtimeLicense;
        /// <summary>
        /// Once true, EnsureLicense does nothing, so the license check runs at most once per
        /// instance after it succeeds.
        /// </summary>
        private bool licenseChecked;
        /// <summary>
        /// Only set on the LicenseManager.Validate path; ReleaseResources disposes it and clears it
        /// to null.
        /// </summary>
        private License license;
        /// <summary>
        /// When set, events raised from a thread other than this control's UI thread are marshaled
        /// onto that thread.
        /// </summary>
        private Control invokeThrough;

        /// <summary>
        /// The parameterless, key-only and container-only constructors all chain to the
        /// four-argument form, passing null for whatever is missing.
        /// </summary>
        public Webdav() : this(null, null)
        {
        }

        public Webdav(string rtk) : this(null, rtk)
        {
        }

        public Webdav(IContainer container) : this(container, null)
        {
        }

        /// <summary>
        /// Wires up the engine with its starting values, then settles licensing in one of three
        /// ways. The order matters here: the engine must exist before licensing, because a failed
        /// license check leaves nothing else to initialize.
        /// </summary>
        public Webdav(IContainer container, string rtk)
        {
            licenseChecked = false;
            // Joining the container means disposing the container also disposes this component
            // through Component.Dispose.
            if (container != null)
            {
                container.Add(this);
            }

            // A ProtocolException thrown while the engine is built or seeded is swallowed.
            // Construction then goes on to the license check with whatever state the engine
            // reached.
            try
            {
                syncLock = new object();
                client = new TransferClient(this, syncLock);
                // These setters seed the engine slots that the public properties read back.
                // SetState backs Depth, SetStatusMessage backs LocalFile, SetModifiedText backs
                // LockOwner, SetRemoteName backs LockScope, SetRangeHeader backs LockTimeout,
                // SetFileName backs LockTokens and SetGroupName backs LockType.
                client.SetAccept("");
                client.SetAuthorization("");
                client.SetAuthScheme(0);
                client.SetState(0);
                client.SetFollowRedirects(0);
                client.SetStatusMessage("");
                client.SetModifiedText("");
                client.SetRemoteName("");
                client.SetRangeHeader(0);
                client.SetFileName("");
                client.SetGroupName(StringTable.StringTable.Get(301936));
                client.SetPassword("");
                // SetAttempts is the slot Timeout reads back, so 60 here matches that property's
                // DefaultValue of 60.
                client.SetAttempts(60);
                // A limit of 0 matches TransferredDataLimit's DefaultValue of 0L.
                client.SetTransferredDataLimit(0L);
                client.SetUserName("");
            }
            catch (ProtocolException)
            {
            }

            // Skipped check: mark as licensed. Explicit key: check it now and mark as licensed, so
            // later calls skip EnsureLicense's work. Neither: LicenseManager.Validate consults the
            // attribute's provider and throws LicenseException if no valid license results, and
            // licenseChecked stays false so the first method call still runs CheckLicense.
            if (IEngineAccess.IsLicenseCheckSkipped())
            {
                licenseChecked = true;
            }
            else if (rtk != null)
            {
                // The key is stored before the check so RuntimeLicense reports it even though
                // EnsureLicense will not run again.
                runtimeLicense = rtk;
                LicenseStore.CheckLicense(61, typeof(Webdav), rtk);
                licenseChecked = true;
            }
            else
            {
                // licenseChecked is left false on this path on purpose, so EnsureLicense still
                // performs a CheckLicense with runtimeLicense on first use.
                license = LicenseManager.Validate(typeof(Webdav), this);
            }
        }

        /// <summary>
        /// Shared teardown called from Dispose. The license object is nulled after disposal, so a
        /// second call skips it. The client reference is kept, so a second call disposes the engine
        /// again.
        /// </summary>
        private void ReleaseResources()
        {
            if (license != null)
            {
                license.Dispose();
                license = null;
            }
            if (client != null)
            {
                client.Dispose();
            }
        }

        /// <summary>
        /// Every public method calls this before reaching the engine. It sits outside those
        /// methods' try blocks, so any exception from CheckLicense reaches the caller unwrapped
        /// rather than as BribeNexWebdavException.
        /// </summary>
        private void EnsureLicense()
        {
            if (!licenseChecked)
            {
                LicenseStore.CheckLicense(61, typeof(Webdav), runtimeLicense);
                licenseChecked = true;
            }
        }

        /// <summary>
        /// Reads the engine's current charset. Each Fire method stores it on its event args, and
        /// TransferredData uses it for decoding, so text is always decoded with the charset in
        /// force at the moment of the read or event.
        /// </summary>
        private string GetCharset()
        {
            return ((IEngineAccess)client).GetCharset();
        }

        /// <summary>
        /// Browsable(false) hides this property from the property grid. The Content visibility
        /// still lets a designer persist the key into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue("")]
        [Description("Runtime license key (derived automatically from the development license).")]
        [Browsable(false)]
        [Category("WebDAV")]
        public string RuntimeLicense
        {
            get
            {
                // A non-empty cached key wins. An empty string is treated like null and triggers a
                // fresh lookup.
                if (runtimeLicense != null && runtimeLicense.Length > 0)
                {
                    return runtimeLicense;
                }
                // Any exception from the saved-key lookup is ignored, so the getter never throws
                // and falls back to returning "".
                try
                {
                    int status = 0;
                    // 61 is the same product code used by both CheckLicense calls, so the lookup
                    // and the check refer to one key slot. status is required by the ref signature
                    // and is not read afterwards.
                    runtimeLicense = LicenseStore.GetSavedKey(61, typeof(Webdav), ref status);
                }
                catch (Exception)
                {
                }
                // Callers never see null; a missing key reads as "".
                return runtimeLicense ?? "";
            }
            set
            {
                // A null or empty value leaves the stored key unchanged, so assigning "" does not
                // clear it.
                if (value != null && value.Length > 0)
                {
                    runtimeLicense = value;
                }
                // Comparing with one specific string-table entry is the only way to clear the key.
                // If that entry is non-empty, the first branch stores it and this one immediately
                // resets the field to null, so the next get falls back to the saved-key lookup.
                if (value == StringTable.StringTable.Get(19368))
                {
                    runtimeLicense = null;
                }
            }
        }

        /// <summary>
        /// The finally block ensures base.Dispose still runs if releasing the engine throws. That
        /// keeps container removal and the Disposed event intact.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                ReleaseResources();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [Editor(typeof(AboutWebdavTypeEditor), typeof(UITypeEditor))]
        [Description("Information about the component. Click to visit the product web page.")]
        [DefaultValue("IP*Works! V9 - www.nsoftware.example")]
        [ParenthesizePropertyName(true)]
        public string About
        {
            // The getter always returns the same string-table entry. The setter discards its
            // value, so designer-generated assignments have no effect.
            get { return StringTable.StringTable.Get(112638); }
            set { }
        }

        /// <summary>
        /// Each event below is raised only by its matching Fire method. That method returns before
        /// building any args when the event has no subscribers.
        /// </summary>
        [Description("Fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;

        [Description("Fired to indicate changes in connection state.")]
        public event OnConnectionStatusHandler OnConnectionStatus;

        [Description("Fires for each entry returned in a directory listing.")]
        public event OnDirListHandler OnDirList;

        [Description("Fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;

        [Description("Fired when a document finishes transferring.")]
        public event OnEndTransferHandler OnEndTransfer;

        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

        [Description("Fired every time a header line comes in.")]
        public event OnHeaderHandler OnHeader;

        [Description("Fired when a redirection is received from the server.")]
        public event OnRedirectHandler OnRedirect;

        [Description("Fires for each entry returned through a property search.")]
        public event OnResourcePropertiesHandler OnResourceProperties;

        [Description("Fired for every cookie set by the server.")]
        public event OnSetCookieHandler OnSetCookie;

        [Description("Fired when a document starts transferring (after the headers).")]
        public event OnStartTransferHandler OnStartTransfer;

        [Description("Fired when the HTTP status line is received from the server.")]
        public event OnStatusHandler OnStatus;

        [Description("Fired while a document transfers (delivers document).")]
        public event OnTransferHandler OnTransfer;

        /// <summary>
        /// The setter is a plain field assignment with no validation. RaiseEvent checks
        /// InvokeRequired on every event, so this may be changed between events.
        /// </summary>
        [Browsable(true)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [DefaultValue((string)null)]
        public Control InvokeThrough
        {
            get { return invokeThrough; }
            set { invokeThrough = value; }
        }

        [Browsable(false)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot
        {
            // This reads and writes the engine's sync root. RaiseEvent locks the private syncLock
            // field, not the value returned here.
            get { return ((IEngineAccess)client).GetSyncRoot(); }
            set { ((IEngineAccess)client).SetSyncRoot(value); }
        }

        /// <summary>
        /// Central dispatch for all Fire methods. handler is the delegate to marshal;
        /// invokeDirectly is the same call as a closure for the same-thread path. notifyErrorEvent
        /// controls whether a throwing handler also raises OnError. Exceptions from either path
        /// never propagate to the engine's calling code; they are converted and reported instead.
        /// </summary>
        private void RaiseEvent(Delegate handler, object args, Action invokeDirectly, bool notifyErrorEvent)
        {
            try
            {
                // Marshaling is used only when a control is set and the current thread is not its
                // owner. Otherwise, including when InvokeThrough is null, the handler runs on the
                // calling thread.
                if (invokeThrough != null && invokeThrough.InvokeRequired)
                {
                    // The lock is held for the whole wait, so other threads that lock syncLock are
                    // held off until the UI thread finishes the handler.
                    lock (syncLock)
                    {
                        IAsyncResult result = invokeThrough.BeginInvoke(handler, new object[] { this, args });
                        // BeginInvoke is asynchronous, so this loop turns it into a blocking call.
                        // It calls NetworkHelpers.WaitMonitor on syncLock with an argument of 10
                        // between IsCompleted checks.
                        while (!result.IsCompleted)
                        {
                            NetworkHelpers.WaitMonitor(syncLock, 10);
                        }
                        // EndInvoke rethrows any exception the handler raised on the UI thread, so
                        // it lands in the same catch as a direct-call failure.
                        invokeThrough.EndInvoke(result);
                    }
                }
                else
                {
                    invokeDirectly();
                }
            }
            catch (Exception ex)
            {
                // The original exception is wrapped with error code -1 and a string-table prefix
                // before its message. For example, a handler throwing "boom" produces a
                // description of that prefix followed by "boom".
                ProtocolException error = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                // OnError is copied into a local before the null check, so an unsubscribe between
                // the check and the call cannot leave a null delegate.
                OnErrorHandler errorHandler = OnError;
                if (notifyErrorEvent && errorHandler != null)
                {
                    // FireError itself passes false for notifyErrorEvent. If an OnError handler
                    // throws, this branch is not re-entered and the recursion stops after one
                    // level.
                    FireError(error.GetErrorCode(), error.GetMessageText());
                }
                // This runs whether or not OnError was raised, so the engine always learns that a
                // handler failed.
                client.ReportEventError(error);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, string description)
        {
            OnConnectedHandler handler = OnConnected;
            if (handler == null)
            {
                return;
            }
            WebdavConnectedEventArgs args = new WebdavConnectedEventArgs();
            // Charset has no public getter on most args types. It is carried so args that expose
            // text, such as WebdavTransferEventArgs.Text, can decode bytes.
            args.Charset = GetCharset();
            args._StatusCode = statusCode;
            args._Description = description;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnectionStatus(string connectionEvent, int statusCode, string description)
        {
            OnConnectionStatusHandler handler = OnConnectionStatus;
            if (handler == null)
            {
                return;
            }
            WebdavConnectionStatusEventArgs args = new WebdavConnectionStatusEventArgs();
            args.Charset = GetCharset();
            args._ConnectionEvent = connectionEvent;
            args._StatusCode = statusCode;
            args._Description = description;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDirList(string resourceURI, string displayName, string contentLanguage, string contentLength, string contentType, string lastModified)
        {
            OnDirListHandler handler = OnDirList;
            if (handler == null)
            {
                return;
            }
            WebdavDirListEventArgs args = new WebdavDirListEventArgs();
            args.Charset = GetCharset();
            args._ResourceURI = resourceURI;
            args._DisplayName = displayName;
            args._ContentLanguage = contentLanguage;
            args._ContentLength = contentLength;
            args._ContentType = contentType;
            args._LastModified = lastModified;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, string description)
        {
            OnDisconnectedHandler handler = OnDisconnected;
            if (handler == null)
            {
                return;
            }
            WebdavDisconnectedEventArgs args = new WebdavDisconnectedEventArgs();
            args.Charset = GetCharset();
            args._StatusCode = statusCode;
            args._Description = description;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireEndTransfer(int direction)
        {
            OnEndTransferHandler handler = OnEndTransfer;
            if (handler == null)
            {
                return;
            }
            WebdavEndTransferEventArgs args = new WebdavEndTransferEventArgs();
            args.Charset = GetCharset();
            args._Direction = direction;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description)
        {
            OnErrorHandler handler = OnError;
            if (handler == null)
            {
                return;
            }
            WebdavErrorEventArgs args = new WebdavErrorEventArgs();
            args.Charset = GetCharset();
            args._ErrorCode = errorCode;
            args._Description = description;
            // false here means a throwing OnError handler is only reported to the engine and does
            // not raise OnError again.
            RaiseEvent(handler, args, () => handler(this, args), false);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireHeader(string field, string value)
        {
            OnHeaderHandler handler = OnHeader;
            if (handler == null)
            {
                return;
            }
            WebdavHeaderEventArgs args = new WebdavHeaderEventArgs();
            args.Charset = GetCharset();
            args._Field = field;
            args._Value = value;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireRedirect(string location, bool[] accept)
        {
            OnRedirectHandler handler = OnRedirect;
            if (handler == null)
            {
                return;
            }
            WebdavRedirectEventArgs args = new WebdavRedirectEventArgs();
            args.Charset = GetCharset();
            args._Location = location;
            args._Accept = accept[0];
            RaiseEvent(handler, args, () => handler(this, args), true);
            // This write-back also runs when the handler threw, because RaiseEvent swallows the
            // exception. The engine then gets whatever Accept held when the handler stopped.
            accept[0] = args._Accept;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireResourceProperties(string resourceURI, string resourceProperties)
        {
            OnResourcePropertiesHandler handler = OnResourceProperties;
            if (handler == null)
            {
                return;
            }
            WebdavResourcePropertiesEventArgs args = new WebdavResourcePropertiesEventArgs();
            args.Charset = GetCharset();
            args._ResourceURI = resourceURI;
            args._ResourceProperties = resourceProperties;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure)
        {
            OnSetCookieHandler handler = OnSetCookie;
            if (handler == null)
            {
                return;
            }
            WebdavSetCookieEventArgs args = new WebdavSetCookieEventArgs();
            args.Charset = GetCharset();
            args._Name = name;
            args._Value = value;
            args._Expires = expires;
            args._Domain = domain;
            args._Path = path;
            args._Secure = secure;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStartTransfer(int direction)
        {
            OnStartTransferHandler handler = OnStartTransfer;
            if (handler == null)
            {
                return;
            }
            WebdavStartTransferEventArgs args = new WebdavStartTransferEventArgs();
            args.Charset = GetCharset();
            args._Direction = direction;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStatus(string HTTPVersion, int statusCode, string description)
        {
            OnStatusHandler handler = OnStatus;
            if (handler == null)
            {
                return;
            }
            WebdavStatusEventArgs args = new WebdavStatusEventArgs();
            args.Charset = GetCharset();
            args._HTTPVersion = HTTPVersion;
            args._StatusCode = statusCode;
            args._Description = description;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
        {
            OnTransferHandler handler = OnTransfer;
            if (handler == null)
            {
                return;
            }
            WebdavTransferEventArgs args = new WebdavTransferEventArgs();
            args.Charset = GetCharset();
            args._Direction = direction;
            args._BytesTransferred = bytesTransferred;
            args._PercentDone = percentDone;
            args._TextB = text;
            RaiseEvent(handler, args, () => handler(this, args), true);
        }

        [Category("WebDAV")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [Description("Collection of cookies.")]
        public HTTPCookieList Cookies
        {
            // Each read builds a new HTTPCookieList wrapper around the engine's current cookies.
            // The collection getters pass false here and for Namespaces and Properties, and true
            // for ParsedHeaders and Resources.
            get
            {
                try
                {
                    return new HTTPCookieList(client.GetCookies(), false);
                }
                catch (ProtocolException ex)
                {
                    // Collection getters throw the base BribeNexException. Scalar properties and
                    // methods throw BribeNexWebdavException.
                    throw new BribeNexException(ex);
                }
            }
        }

        [Description("A set of properties related to firewall access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Category("WebDAV")]
        public Firewall Firewall
        {
            // Returns null when the engine has no settings object. Otherwise it returns a new
            // Firewall wrapper on every read.
            get
            {
                try
                {
                    ConnectionOptions options = ((ProxySocketClient)client).GetSettings();
                    return options == null ? null : new Firewall(options);
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexWebdavException(ex);
                }
            }
            set
            {
                try
                {
                    // Assigning null passes null through to the engine. A non-null value is
                    // unwrapped into the engine's settings type before it is stored.
                    client.SetSettings(value == null ? null : value.Unwrap());
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexWebdavException(ex);
                }
            }
        }

        /// <summary>
        /// The designer finds this by the ShouldSerialize-plus-property-name convention. Firewall
        /// is written to generated code only when the getter returns non-null, which also means
        /// each check builds one throwaway wrapper.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall()
        {
            return this.Firewall != null;
        }

        /// <summary>
        /// Namespaces, ParsedHeaders, Properties and Resources follow the same rule as Cookies: a
        /// fresh wrapper per read, and ProtocolException surfaces as the base BribeNexException.
        /// </summary>
        [Description("Collection of namespaces in the current stack.")]
        [Category("WebDAV")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public XMLNamespaceList Namespaces
        {
            get
            {
                try
                {
                    return new XMLNamespaceList(client.GetEntries(), false);
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
        }

        [Category("WebDAV")]
        [Browsable(false)]
        [Description("Collection of headers returned from the last request.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public HeaderList ParsedHeaders
        {
            get
            {
                try
                {
                    return new HeaderList(client.GetParsedHeaders(), true);
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
        }

        [Browsable(true)]
        [Category("WebDAV")]
        [Description("A collection of WebDAV properties.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DAVPropertyList Properties
        {
            get
            {
                try
                {
                    return new DAVPropertyList(client.GetItems(), false);
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
        }

        [Category("WebDAV")]
        [Description("A set of properties related to proxy access.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Proxy Proxy
        {
            get
            {
                try
                {
                    // This mirrors Firewall: a null settings object maps to a null Proxy,
                    // otherwise a new wrapper is built on each read.
                    ConnectionSettings settings = ((TransferBase)client).GetProxy();
                    return settings == null ? null : new Proxy(settings);
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexWebdavException(ex);
                }
            }
            set
            {
                try
                {
                    client.SetProxy(value == null ? null : value.Unwrap());
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexWebdavException(ex);
                }
            }
        }

        /// <summary>
        /// Same convention as ShouldSerializeFirewall, so Proxy is serialized only when it is
        /// non-null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy()
        {
            return this.Proxy != null;
        }

        [Browsable(true)]
        [Description("Collection of resources resulting from the last directory listing.")]
        [Category("WebDAV")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DAVResourceList Resources
        {
            get
            {
                try
                {
                    return new DAVResourceList(client.GetListing(), true);
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
        }

        /// <summary>
        /// The scalar properties from here on share one shape: a getter and setter that forward to
        /// one engine slot. ProtocolException is rethrown as BribeNexWebdavException, and no value
        /// is cached on this component.
        /// </summary>
        [Description("A list of acceptable MIME types for the request.")]
        [Browsable(true)]
        [Category("WebDAV")]
        [DefaultValue("")]
        public string Accept
        {
            get
            {
                try { return client.GetAccept(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetAccept(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [DefaultValue("")]
        [Category("WebDAV")]
        [Browsable(true)]
        [Description("The Authorization string to be sent to the server.")]
        public string Authorization
        {
            get
            {
                try { return client.GetAuthorization(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetAuthorization(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [DefaultValue(WebdavAuthSchemes.authBasic)]
        [Description("The authentication scheme to use when server authorization is required.")]
        [Category("WebDAV")]
        [Browsable(true)]
        public WebdavAuthSchemes AuthScheme
        {
            get
            {
                // The enum and the engine's int are converted with plain casts and no range check.
                // A number outside WebdavAuthSchemes passes through unchanged in both directions.
                try { return (WebdavAuthSchemes)client.GetAuthScheme(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetAuthScheme((int)value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Description("Shows whether the component is connected.")]
        [Category("WebDAV")]
        [Browsable(false)]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Connected
        {
            get
            {
                // The getter reports the value of ResetState on the engine, and the setter calls
                // SetActive3 with the requested state.
                try { return ((ProxySocketClient)client).ResetState(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { ((ProxySocketClient)client).SetActive3(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [DefaultValue(WebdavDepths.dpUnspecified)]
        [Description("The depth associated with the current operation.")]
        [Browsable(true)]
        [Category("WebDAV")]
        public WebdavDepths Depth
        {
            get
            {
                // Depth shares the engine's state slot, which the constructor sets to 0.
                try { return (WebdavDepths)client.GetState(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetState((int)value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Category("WebDAV")]
        [Browsable(true)]
        [Description("Determines what happens when the server issues a redirect.")]
        [DefaultValue(WebdavFollowRedirects.frNever)]
        public WebdavFollowRedirects FollowRedirects
        {
            get
            {
                try { return (WebdavFollowRedirects)client.GetFollowRedirects(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetFollowRedirects((int)value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [ReadOnly(true)]
        [Category("WebDAV")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        [Description("The current status of the component.")]
        [Browsable(true)]
        public bool Idle
        {
            // Read-only, with no setter, and hidden from generated code by the Hidden visibility.
            get
            {
                try { return ((TransferBase)client).IsIdle(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Browsable(true)]
        [DefaultValue("")]
        [Description("The path to a local file used for DAV operations.")]
        [Category("WebDAV")]
        public string LocalFile
        {
            get
            {
                // LocalFile is stored in the engine's status-message slot, which the constructor
                // clears to "".
                try { return client.GetStatusMessage(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetStatusMessage(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("WebDAV")]
        [DefaultValue("")]
        [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        [Browsable(true)]
        public string LocalHost
        {
            get
            {
                // LocalHost reads and writes the engine's remote-host slot. It is not seeded in
                // the constructor.
                try { return client.GetRemoteHost(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetRemoteHost(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Browsable(true)]
        [DefaultValue("")]
        [Description("The principle that owns the current resource lock.")]
        [Category("WebDAV")]
        public string LockOwner
        {
            get
            {
                try { return client.GetModifiedText(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetModifiedText(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Description("The scope of the current resource lock.")]
        [Category("WebDAV")]
        public string LockScope
        {
            get
            {
                try { return client.GetRemoteName(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetRemoteName(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Category("WebDAV")]
        [Browsable(true)]
        [Description("The time to live for the current resource lock.")]
        [DefaultValue(0)]
        public int LockTimeout
        {
            get
            {
                // Read through ParseRangeOffset and written through SetRangeHeader, the same slot
                // the constructor sets to 0.
                try { return client.ParseRangeOffset(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetRangeHeader(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Description("The lock string to be used when submitting operations on a locked resource.")]
        [Category("WebDAV")]
        public string LockTokens
        {
            get
            {
                try { return client.GetFileName(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetFileName(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [DefaultValue("write")]
        [Browsable(true)]
        [Category("WebDAV")]
        [Description("The type of the current resource lock.")]
        public string LockType
        {
            get
            {
                // The slot is seeded from a string-table entry at construction, while the designer
                // default is "write".
                try { return client.GetGroupName(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetGroupName(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Category("WebDAV")]
        [DefaultValue("")]
        [Description("Other headers as determined by the user (optional).")]
        public string OtherHeaders
        {
            get
            {
                try { return client.GetDirectory(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetDirectory(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Description("A password if authentication is to be used.")]
        [DefaultValue("")]
        [Category("WebDAV")]
        [Browsable(true)]
        public string Password
        {
            get
            {
                try { return client.GetPassword(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetPassword(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Description("Referer URL/document (optional).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Browsable(false)]
        [Category("WebDAV")]
        public string Referer
        {
            get
            {
                try { return client.GetReferer(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetReferer(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [ReadOnly(true)]
        [Category("WebDAV")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Description("The first line of the last server response.")]
        [Browsable(false)]
        public string StatusLine
        {
            get
            {
                try { return client.GetStatusLine(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Browsable(true)]
        [Description("A timeout for the component.")]
        [DefaultValue(60)]
        [Category("WebDAV")]
        public int Timeout
        {
            get
            {
                // The cast selects the TraceRecorder view of the engine to read the attempts
                // value. The plain SetAttempts call below writes the same slot the constructor set
                // to 60.
                try { return ((TraceRecorder)client).GetAttempts(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetAttempts(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Category("WebDAV")]
        [Description("The contents of the last response from the server.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [ReadOnly(true)]
        public byte[] TransferredDataB
        {
            get
            {
                // Returns the engine's byte array as given, with no decoding.
                try { return client.GetTransferredData(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("WebDAV")]
        [Description("The contents of the last response from the server.")]
        [DefaultValue("")]
        public string TransferredData
        {
            get
            {
                // Decodes the same bytes as TransferredDataB using the charset current at read
                // time. Reading after the charset changes gives a different string for the same
                // bytes.
                try { return TextCodec.DecodeText(client.GetTransferredData(), GetCharset()); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [DefaultValue(0L)]
        [Browsable(true)]
        [Description("The maximum of data to be transferred.")]
        [Category("WebDAV")]
        public long TransferredDataLimit
        {
            get
            {
                try { return client.GetTransferredDataLimit(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetTransferredDataLimit(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Category("WebDAV")]
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("The full set of headers as received from the server.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        public string TransferredHeaders
        {
            get
            {
                try { return client.GetTransferredHeaders(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        [Browsable(true)]
        [Description("A user name if authentication is to be used.")]
        [Category("WebDAV")]
        [DefaultValue("")]
        public string User
        {
            get
            {
                try { return client.GetUserName(); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
            set
            {
                try { client.SetUserName(value); }
                catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
            }
        }

        /// <summary>
        /// The methods below share one shape: EnsureLicense first, then one engine call, with
        /// ProtocolException converted to BribeNexWebdavException. Results arrive through the Fire
        /// methods and the collection properties rather than as return values, except for Config
        /// and GetProperty.
        /// </summary>
        public void AddCookie(string cookieName, string cookieValue)
        {
            EnsureLicense();
            try { client.AddCookie(cookieName, cookieValue); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void AddNamespace(string prefix, string namespaceURI)
        {
            EnsureLicense();
            try { client.AddEntry(prefix, namespaceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public string Config(string configurationString)
        {
            EnsureLicense();
            // One specific string-table entry is answered locally from ConfigDefaults without
            // reaching the engine. Every other string is forwarded.
            if (configurationString == StringTable.StringTable.Get(411942))
            {
                return ConfigDefaults.GetInfo();
            }
            try { return ((IEngineAccess)client).Config(configurationString); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void CopyResource(string sourceResourceURI, string destinationResourceURI)
        {
            EnsureLicense();
            // The source and destination URIs are passed to the engine in that order; MoveResource
            // uses SendRawCommandQuiet with the same pair.
            try { client.SendRawCommand(sourceResourceURI, destinationResourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void DeleteResource(string resourceURI)
        {
            EnsureLicense();
            try { client.RemoveFile(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void DoEvents()
        {
            EnsureLicense();
            // The cast selects the TraceRecorder view of the engine for WaitBriefly.
            try { ((TraceRecorder)client).WaitBriefly(); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void FindProperties(string resourceURI)
        {
            EnsureLicense();
            try { client.ListDirectory(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void FindPropertyNames(string resourceURI)
        {
            EnsureLicense();
            try { client.SendSiteCommand(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public string GetProperty(string propertyName)
        {
            EnsureLicense();
            // Returns the engine's value for the named property. This and Config are the only
            // methods here that return data directly.
            try { return client.FindItemValue(propertyName); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void GetResource(string resourceURI)
        {
            EnsureLicense();
            try { client.SendResumeCommand(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void Interrupt()
        {
            EnsureLicense();
            // Calls Terminate on the engine.
            try { client.Terminate(); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void ListDirectory(string resourceURI)
        {
            EnsureLicense();
            try { client.ListDirectoryQuick(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void LockResource(string resourceURI)
        {
            EnsureLicense();
            try { client.StoreFile(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void MakeDirectory(string resourceURI)
        {
            EnsureLicense();
            try { client.ExecuteCommand(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void MoveResource(string sourceResourceURI, string destinationResourceURI)
        {
            EnsureLicense();
            try { client.SendRawCommandQuiet(sourceResourceURI, destinationResourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void PatchProperties(string resourceURI)
        {
            EnsureLicense();
            try { client.ListNames(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void PostToResource(string resourceURI, byte[] postData)
        {
            EnsureLicense();
            // postData goes to the engine as given; its bytes are not checked or copied here.
            try { client.UploadBytes(resourceURI, postData); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void PutResource(string resourceURI)
        {
            EnsureLicense();
            try { client.SendCommandLine(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void Reset()
        {
            EnsureLicense();
            // This resets the client; Initialize brings back the constructor's defaults.
            try { client.Initialize(); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void SetDownloadStream(Stream downloadStream)
        {
            EnsureLicense();
            // The cast goes through StreamWrapper's conversion from Stream, which wraps any stream.
            try { client.ResetWith((StreamWrapper)downloadStream); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void SetProperty(string propertyName, string propertyValue)
        {
            EnsureLicense();
            try { client.AddOrUpdateItem(propertyName, propertyValue); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void SetUploadStream(Stream uploadStream)
        {
            EnsureLicense();
            // The same conversion as in SetDownloadStream wraps any stream.
            try { client.InitializeWith((StreamWrapper)uploadStream); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        public void UnLockResource(string resourceURI)
        {
            EnsureLicense();
            try { client.AppendFile(resourceURI); }
            catch (ProtocolException ex) { throw new BribeNexWebdavException(ex); }
        }

        /// <summary>
        /// Every Fire method passes this component as sender, on the UI thread when InvokeThrough
        /// marshals and on the raising thread otherwise.
        /// </summary>
        public delegate void OnConnectedHandler(object sender, WebdavConnectedEventArgs e);
        public delegate void OnConnectionStatusHandler(object sender, WebdavConnectionStatusEventArgs e);
        public delegate void OnDirListHandler(object sender, WebdavDirListEventArgs e);
        public delegate void OnDisconnectedHandler(object sender, WebdavDisconnectedEventArgs e);
        public delegate void OnEndTransferHandler(object sender, WebdavEndTransferEventArgs e);
        public delegate void OnErrorHandler(object sender, WebdavErrorEventArgs e);
        public delegate void OnHeaderHandler(object sender, WebdavHeaderEventArgs e);
        public delegate void OnRedirectHandler(object sender, WebdavRedirectEventArgs e);
        public delegate void OnResourcePropertiesHandler(object sender, WebdavResourcePropertiesEventArgs e);
        public delegate void OnSetCookieHandler(object sender, WebdavSetCookieEventArgs e);
        public delegate void OnStartTransferHandler(object sender, WebdavStartTransferEventArgs e);
        public delegate void OnStatusHandler(object sender, WebdavStatusEventArgs e);
        public delegate void OnTransferHandler(object sender, WebdavTransferEventArgs e);
    }
}
