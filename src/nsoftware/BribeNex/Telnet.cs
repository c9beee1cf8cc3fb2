/*
 * Wraps a FileTransfer.TelnetSession in a Windows Forms component. Its properties and methods
 * forward to the session and turn each FileTransfer.ProtocolException into a
 * BribeNexTelnetException. Many setters act as commands that send something at once instead of
 * storing a value. The session is built with this component and a shared eventLock, and the public
 * Fire methods raise the twelve On events, running them on the InvokeThrough control's thread when
 * needed. Licensing is settled in the constructor when it can be; if not, Config, Connect,
 * Disconnect, DoEvents and Send each apply the cached runtime key before they first use the
 * session.
 */
namespace nsoftware.BribeNex {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// The LicenseProvider attribute names the provider that LicenseManager.Validate consults in
    /// the constructor when no runtime key is given. The class implements
    /// FileTransfer.ITelnetComponent, and this instance is passed to the TelnetSession it owns.
    /// </summary>
    [LicenseProvider(typeof(TelnetExtraValues))]
    [DefaultEvent("OnWont")]
    public class Telnet : Component, FileTransfer.ITelnetComponent {
        /// <summary>
        /// The engine behind nearly every property and method. It is created in the constructor and
        /// disposed in ReleaseResources. If its construction throws a ProtocolException, this field
        /// stays null.
        /// </summary>
        private FileTransfer.TelnetSession session;
        /// <summary>
        /// A lock object shared with the session through its constructor. The Fire methods hold it
        /// while they wait for a marshalled handler, so the session and the event dispatch use one
        /// monitor.
        /// </summary>
        private object eventLock;
        /// <summary>
        /// The cached runtime key. It is set by the string constructor argument or the
        /// RuntimeLicense setter, or loaded on demand by the RuntimeLicense getter. The lazy
        /// license step in the public methods applies it, even when it is null.
        /// </summary>
        private string runtimeLicense;
        /// <summary>
        /// Records whether a key has already been applied. It is set in the constructor when the
        /// engine reports itself licensed or a key is supplied. Otherwise the first call to Config,
        /// Connect, Disconnect, DoEvents or Send applies runtimeLicense and sets it, so that step
        /// runs once per instance.
        /// </summary>
        private bool licenseApplied;
        /// <summary>
        /// Holds the License returned by LicenseManager.Validate when neither the engine check nor
        /// a runtime key settled licensing. ReleaseResources disposes it.
        /// </summary>
        private System.ComponentModel.License license;
        /// <summary>
        /// Handler types for the twelve events. Each takes the component as sender and a matching
        /// TelnetXxxEventArgs whose fields the corresponding Fire method fills in before it invokes
        /// the handler.
        /// </summary>
        public delegate void OnCommandHandler(object sender, TelnetCommandEventArgs e);
        public delegate void OnConnectedHandler(object sender, TelnetConnectedEventArgs e);
        public delegate void OnConnectionStatusHandler(object sender, TelnetConnectionStatusEventArgs e);
        public delegate void OnDataInHandler(object sender, TelnetDataInEventArgs e);
        public delegate void OnDisconnectedHandler(object sender, TelnetDisconnectedEventArgs e);
        public delegate void OnDoHandler(object sender, TelnetDoEventArgs e);
        public delegate void OnDontHandler(object sender, TelnetDontEventArgs e);
        public delegate void OnErrorHandler(object sender, TelnetErrorEventArgs e);
        public delegate void OnReadyToSendHandler(object sender, TelnetReadyToSendEventArgs e);
        public delegate void OnSubOptionHandler(object sender, TelnetSubOptionEventArgs e);
        public delegate void OnWillHandler(object sender, TelnetWillEventArgs e);
        public delegate void OnWontHandler(object sender, TelnetWontEventArgs e);
        /// <summary>
        /// Each event is raised only from its Fire method, and only when at least one handler is
        /// attached. Without subscribers, no event-args object is built at all.
        /// </summary>
        [Description("Fired when a Telnet command comes from the Telnet server.")]
        public event OnCommandHandler OnCommand;
        [Description("Fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;
        [Description("Fired to indicate changes in connection state.")]
        public event OnConnectionStatusHandler OnConnectionStatus;
        [Description("Fired when data is received from the remote host.")]
        public event OnDataInHandler OnDataIn;
        [Description("Fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;
        [Description("Fired when a Telnet DO OPTION command comes from the Telnet server.")]
        public event OnDoHandler OnDo;
        [Description("Fired when a Telnet DONT OPTION command comes from the Telnet server.")]
        public event OnDontHandler OnDont;
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;
        [Description("Fired when the component is ready to send data.")]
        public event OnReadyToSendHandler OnReadyToSend;
        [Description("Fired when a Telnet SubOption command comes from the Telnet server.")]
        public event OnSubOptionHandler OnSubOption;
        [Description("Fired when a Telnet WILL OPTION command comes from the Telnet server.")]
        public event OnWillHandler OnWill;
        [Description("Fired when a Telnet WONT OPTION command comes from the Telnet server.")]
        public event OnWontHandler OnWont;
        /// <summary>
        /// The parameterless, key-only and container-only constructors all chain to the
        /// two-argument constructor with null for whatever is missing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Telnet() : this(null, null) {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Telnet(string rtk) : this(null, rtk) {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Telnet(IContainer container) : this(container, null) {
        }
        /// <summary>
        /// Builds the session, seeds it with values matching the DefaultValue attributes of the
        /// properties below, and then settles licensing. The container is registered first, so the
        /// component joins it even if a later step throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Telnet(IContainer container, string rtk) : base() {
            licenseApplied = false;
            // Adding to a non-null container lets that container dispose this component together
            // with its other components.
            if (! (container == null)) container.Add(this);
            try {
                // The lock is created before the session because the session constructor receives
                // it, and both share the object from then on.
                eventLock = new object();
                session = new FileTransfer.TelnetSession(this, eventLock);
                // These six setters give the session the values that the matching properties
                // advertise as defaults. SetProtocolSecure(false) backs KeepAlive,
                // SetProtocolOption(true) backs Linger, SetTimeout(0) backs LocalPort,
                // SetProxyHost("") backs RemoteHost, SetAttempts(0) backs Timeout, and
                // SetBinaryMode(false) backs Transparent. A new instance therefore reads back the
                // same values the designer treats as unchanged.
                session.SetProtocolSecure(false);
                session.SetProtocolOption(true);
                session.SetTimeout(0);
                session.SetProxyHost("");
                session.SetAttempts(0);
                session.SetBinaryMode(false);
            }
            catch(FileTransfer.ProtocolException) {}
            // Licensing takes the first branch that applies. If the engine reports itself
            // licensed, nothing else is needed. Otherwise a supplied key is stored and applied
            // now. Otherwise the standard LicenseManager check runs.
            if (FileTransfer.IEngineAccess.IsLicensed()) {
                licenseApplied = true;
            } else {
                // A non-null key, even an empty one, takes this branch. It is stored so that the
                // RuntimeLicense getter returns it and later lazy applications reuse it.
                if (! (rtk == null)) {
                    runtimeLicense = rtk;
                    // The constant 19 and typeof(Telnet) are the same pair passed to every
                    // ApplyKey and GetSavedKey call in this class.
                    FileTransfer.LicenseStore.ApplyKey(19, typeof(Telnet), rtk);
                    licenseApplied = true;
                } else {
                    // LicenseManager.Validate throws a LicenseException when the provider cannot
                    // grant a license, so construction fails here in that case. licenseApplied is
                    // left false on this path, so the first licensed method call still applies
                    // runtimeLicense.
                    license = LicenseManager.Validate(typeof(Telnet), this);
                }
            }
        }
        /// <summary>
        /// Frees the two disposable resources this component owns. The license is set to null after
        /// it is disposed, so a repeated call skips it. The session is disposed only if its
        /// construction succeeded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReleaseResources() {
            if (! (license == null)) {
                license.Dispose();
                license = null;
            }
            if (! (session == null)) session.Dispose();
        }

        /// <summary>
        /// The release step runs inside try so that base.Dispose always runs, even if
        /// ReleaseResources throws. Component's own Dispose then removes the component from its
        /// site's container and raises Disposed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            try {
                ReleaseResources();
            }
            finally {
                base.Dispose(disposing);
            }
        }
        
        /// <summary>
        /// Hidden from the property grid, but serialized by the designer. The getter never returns
        /// null: an empty string means no key was cached or found.
        /// </summary>
        [DefaultValue("")]
        [Category("Telnet")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Runtime license key (derived automatically from the development license).")]
        public string RuntimeLicense {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // A non-empty cached key is returned without consulting the saved-key store again.
                if (!(runtimeLicense == null) && (runtimeLicense.Length > 0)) {
                    return runtimeLicense; } else {
                    // Every exception from the saved-key lookup is swallowed. The value of ret is
                    // discarded, and a failed lookup falls through to return an empty string.
                    try {
                        int ret = 0;
                        runtimeLicense = FileTransfer.LicenseStore.GetSavedKey(19, typeof(Telnet), ref ret);
                    } catch(Exception) {}
                    // Null from the store becomes "", so callers can test Length without a null
                    // check. The null stays in the field, and the next get tries the lookup again.
                    return (runtimeLicense != null) ? runtimeLicense : "";
                }
            }
            // Null or empty values are ignored, so assigning "" leaves any earlier key in place. A
            // value equal to the string-table entry is first stored and then replaced with null,
            // which clears the cache and makes the next get reload from GetSavedKey.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { if ((value != null) && (value.Length > 0)) runtimeLicense = value;
                if (value == StringTable.StringTable.GetString(19368)) runtimeLicense = null; }
        }
        
        /// <summary>
        /// A read-only text shown in the property grid through a custom type editor. The getter
        /// returns the string-table entry, and the empty setter discards any assigned value so that
        /// designer-serialized assignments do nothing.
        /// </summary>
        [Description("Information about the component. Click to visit the product web page.")]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutTelnetTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("IP*Works! V9 - www.nsoftware.com")]
        public string About {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return StringTable.StringTable.GetString(112638);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        
        /// <summary>
        /// When null, which is the default, or when InvokeRequired is false, the Fire methods call
        /// handlers directly on the thread that called them. Otherwise every handler is marshalled
        /// through this control with BeginInvoke, and the calling thread waits for it to finish.
        /// </summary>
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [Browsable(true)]
        [DefaultValue(null)] 
        public Control InvokeThrough {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return invokeThrough; } 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { invokeThrough = value; }
        } private Control invokeThrough = null;
        

        /// <summary>
        /// Reads and writes go straight to the session through its IEngineAccess interface, so the
        /// component keeps no copy of the sync object.
        /// </summary>
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((FileTransfer.IEngineAccess)this.session).GetSyncRoot(); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { ((FileTransfer.IEngineAccess)this.session).SetSyncRoot(value);}
        }

        
        /// <summary>
        /// Raises OnCommand with the received command code. The same steps are used by every Fire
        /// method except FireError. Only with subscribers does it build the args and copy the
        /// session's current charset into them. If it must marshal, it holds eventLock, starts the
        /// handler on the InvokeThrough control, waits until it completes and then calls EndInvoke.
        /// Any exception from the handler is caught, reported through OnError and handed to
        /// session.ReportException, so nothing propagates to the caller.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireCommand(int commandCode) {
            if (OnCommand != null) {
                TelnetCommandEventArgs e = new TelnetCommandEventArgs();
                // The charset is read again on each event, so a charset change on the session
                // affects the next event raised.
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._CommandCode = commandCode;
                try {
                    // InvokeRequired is checked for every event, so the same component can fire
                    // directly from the UI thread and marshal from a worker thread.
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            // BeginInvoke queues the handler on the control's thread and returns
                            // at once. The loop that follows keeps waiting through
                            // NetworkHelpers.WaitMonitor on eventLock, with an argument of 10,
                            // until IsCompleted is true. The lock is held for the whole wait.
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnCommand, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            // EndInvoke collects the result of the marshalled call and rethrows an
                            // exception raised by the handler on the UI thread, so the catch below
                            // handles both paths.
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnCommand(this, e);
                }
                catch(Exception ex) {
                    // The handler's exception is wrapped with error code -1 and a message made of
                    // a fixed string-table prefix followed by the original message. The wrapper
                    // keeps the original as its inner cause.
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    // OnError is raised through FireError only if it is subscribed. ReportException
                    // runs either way.
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    // The session receives the wrapped exception whether or not OnError is
                    // subscribed, so the engine learns of handler failures in every case.
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnConnected with the status code and description supplied by the caller.
        /// Subscription check, charset copy, optional marshalling and the handling of handler
        /// exceptions all match FireCommand.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireConnected(int statusCode, string description) {
            if (OnConnected != null) {
                TelnetConnectedEventArgs e = new TelnetConnectedEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._StatusCode = statusCode;
                e._Description = description;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnConnected, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnConnected(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnConnectionStatus with an event name string, a status code and a description,
        /// using the same dispatch and error routing as the other Fire methods.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
            if (OnConnectionStatus != null) {
                TelnetConnectionStatusEventArgs e = new TelnetConnectionStatusEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._ConnectionEvent = connectionEvent;
                e._StatusCode = statusCode;
                e._Description = description;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnConnectionStatus, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnConnectionStatus(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnDataIn with the received bytes. Dispatch and error handling match FireCommand.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireDataIn(byte[] text) {
            if (OnDataIn != null) {
                TelnetDataInEventArgs e = new TelnetDataInEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                // The array passed in is stored in the args as it is, without the Clone that the
                // outgoing byte setters perform.
                e._TextB = text;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnDataIn, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnDataIn(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnDisconnected with a status code and description. Dispatch and error handling
        /// match FireCommand.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireDisconnected(int statusCode, string description) {
            if (OnDisconnected != null) {
                TelnetDisconnectedEventArgs e = new TelnetDisconnectedEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._StatusCode = statusCode;
                e._Description = description;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnDisconnected, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnDisconnected(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnDo with the option code supplied by the caller, using the shared dispatch and
        /// error routing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireDo(int optionCode) {
            if (OnDo != null) {
                TelnetDoEventArgs e = new TelnetDoEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._OptionCode = optionCode;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnDo, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnDo(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnDont with the option code supplied by the caller, using the shared dispatch and
        /// error routing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireDont(int optionCode) {
            if (OnDont != null) {
                TelnetDontEventArgs e = new TelnetDontEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._OptionCode = optionCode;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnDont, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnDont(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnError itself. Dispatch matches the other Fire methods, but its catch block does
        /// not route back into FireError. A handler that throws here is only wrapped and passed to
        /// session.ReportException, so a failing error handler cannot start an endless chain of
        /// OnError calls.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireError(int errorCode, string description) {
            if (OnError != null) {
                TelnetErrorEventArgs e = new TelnetErrorEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._ErrorCode = errorCode;
                e._Description = description;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnError, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnError(this, e);
                }
                catch(Exception ex) {
                    // The wrapping is the same as in the other Fire methods: code -1, a
                    // string-table prefix plus the handler's message, and the original exception
                    // as the cause.
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnReadyToSend, which carries only the charset. Dispatch and error handling match
        /// FireCommand.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireReadyToSend() {
            if (OnReadyToSend != null) {
                TelnetReadyToSendEventArgs e = new TelnetReadyToSendEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnReadyToSend, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnReadyToSend(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnSubOption with the sub-option bytes, which are stored in the args without
        /// copying. Dispatch and error handling match FireCommand.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireSubOption(byte[] subOption) {
            if (OnSubOption != null) {
                TelnetSubOptionEventArgs e = new TelnetSubOptionEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._SubOptionB = subOption;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnSubOption, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnSubOption(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnWill with the option code supplied by the caller, using the shared dispatch and
        /// error routing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireWill(int optionCode) {
            if (OnWill != null) {
                TelnetWillEventArgs e = new TelnetWillEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._OptionCode = optionCode;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnWill, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnWill(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        /// <summary>
        /// Raises OnWont with the option code supplied by the caller, using the shared dispatch and
        /// error routing. It is also the class's DefaultEvent, so the designer opens this handler
        /// on a double-click.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireWont(int optionCode) {
            if (OnWont != null) {
                TelnetWontEventArgs e = new TelnetWontEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)this.session).GetCharset();
                e._OptionCode = optionCode;
                try {
                    if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
                        lock(eventLock) {
                            IAsyncResult _iar = invokeThrough.BeginInvoke(OnWont, new object[]{this, e});
                            while (!_iar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(eventLock, 10);
                            invokeThrough.EndInvoke(_iar);
                        }
                    } else OnWont(this, e);
                }
                catch(Exception ex) {
                    FileTransfer.ProtocolException _ex = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
                    if(OnError != null) {
						FireError(_ex.GetErrorCode(), _ex.GetMessageText());
                    }
                    this.session.ReportException(_ex);
                }
            }
        }

        
        /// <summary>
        /// Exposes the session's connection settings as a Firewall object. Designer serialization
        /// uses Content visibility, so the nested properties of the Firewall object are written
        /// out, not the object reference.
        /// </summary>
        [Category("Telnet")]
        [Description("A set of properties related to firewall access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public Firewall Firewall {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { 
                try {
                    // The session is cast to FileTransfer.ProxySocketClient to reach GetSettings.
                    // Each read wraps the returned ConnectionOptions in a new Firewall, so two
                    // reads give two different objects over the same settings.
                    FileTransfer.ConnectionOptions _retVal = ((FileTransfer.ProxySocketClient)session).GetSettings();
                    // Null settings stay null instead of becoming an empty Firewall.
                    return _retVal == null ? null : new Firewall(_retVal);
                }
                catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);}
            }
            // A null value is passed to SetSettings as null. Otherwise the Firewall's underlying
            // ConnectionOptions is passed on through Unwrap.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try {session.SetSettings(value == null ? null : value.Unwrap());} 
                  catch (FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);}}
        }
        /// <summary>
        /// The designer uses this ShouldSerialize method to decide whether to write Firewall. It
        /// returns true whenever the session has settings, and each call builds a throwaway
        /// Firewall through the getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall() {
            return (this.Firewall != null);
        }

        
        /// <summary>
        /// The getter reads session.CaptureStartTicks(), and the setter passes the flag to
        /// session.SetAutoReceive. The constructor does not set it, so its starting value is
        /// whatever the session starts with.
        /// </summary>
        [Category("Telnet")]
        [Description("Enables or disables data reception (the DataIn event).")]
        [DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AcceptData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.CaptureStartTicks(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetAutoReceive(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        [Category("Telnet")]
        [Description("The number of bytes actually sent after an assignment to DataToSend.")]
        [DefaultValue(0)]
        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BytesSent {
            // Read-only. The value comes straight from session.IsPumpDisabled(), and a
            // ProtocolException is rethrown as BribeNexTelnetException like everywhere else.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.IsPumpDisabled(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// A command-style property: assigning a code calls session.SendIacByte right away, and the
        /// getter always returns 0. Assigning the same value twice sends twice.
        /// </summary>
        [Category("Telnet")]
        [Description("A single character Telnet command code to be sent to the server.")]
        [DefaultValue(0)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Command {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return 0; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SendIacByte(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        [Category("Telnet")]
        [Description("Triggers a connection or disconnection.")]
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Connected {
            // The getter asks the session through ResetState(), and the setter passes the flag to
            // SetActive3. Both go straight to the session, so the value always reflects the
            // session and not a field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.ResetState(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetActive3(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// Assigning sends the bytes at once, and reading always gives a new empty array. The array
        /// is cloned before it is handed over, so later changes the caller makes to it cannot alter
        /// what is sent. Null is passed on as null.
        /// </summary>
        [Category("Telnet")]
        [Description("A string of data to be sent to the remote host.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte[] DataToSendB {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return new byte[0]; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SendData(value == null ? null : (byte[]) value.Clone()); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }

        /// <summary>
        /// The string form of DataToSendB. The text is encoded with the session's current charset
        /// through TextCodec.EncodeText and then sent through the same SendData call. Reading
        /// always returns "".
        /// </summary>
        [Category("Telnet")]
        [Description("A string of data to be sent to the remote host.")]
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DataToSend {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return ""; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SendData(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)session).GetCharset())); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }

        /// <summary>
        /// Sends only the slice chosen by offset and length. The slice is built by
        /// StringUtil.SafeSubarray before SendData is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDataToSend(byte[] value, int offset, int length) {
            try { session.SendData(FileTransfer.StringUtil.SafeSubarray(value, offset, length)); } 
            catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} 
        }

        /// <summary>
        /// Command-style: assigning an option code sends DONT for it at once through
        /// session.SendDont, and the getter always returns 0.
        /// </summary>
        [Category("Telnet")]
        [Description("A single character Telnet option code to be sent to the server with the Telnet DONT command.")]
        [DefaultValue(0)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DontOption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return 0; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SendDont(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// Command-style: assigning an option code sends DO through session.SendDo at once, and the
        /// getter always returns 0.
        /// </summary>
        [Category("Telnet")]
        [Description("A single character Telnet option code to be sent to the server with the Telnet DO command.")]
        [DefaultValue(0)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DoOption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return 0; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SendDo(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// Assigning hands a cloned copy of the bytes to session.SendSubNegotiation, or null if the
        /// value is null. Reading always returns a new empty array.
        /// </summary>
        [Category("Telnet")]
        [Description("A Telnet SubOption to send to the server with the SubOption command.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte[] DoSubOptionB {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return new byte[0]; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SendSubNegotiation(value == null ? null : (byte[]) value.Clone()); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }

        /// <summary>
        /// The string form of DoSubOptionB. It is encoded with the session's charset before
        /// SendSubNegotiation, and it always reads back as "".
        /// </summary>
        [Category("Telnet")]
        [Description("A Telnet SubOption to send to the server with the SubOption command.")]
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DoSubOption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return ""; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SendSubNegotiation(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)session).GetCharset())); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }

        /// <summary>
        /// Sends the sub-option bytes selected by offset and length, as cut out by
        /// StringUtil.SafeSubarray.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDoSubOption(byte[] value, int offset, int length) {
            try { session.SendSubNegotiation(FileTransfer.StringUtil.SafeSubarray(value, offset, length)); } 
            catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} 
        }

        /// <summary>
        /// Backed by the session's ProtocolSecure get and set pair. The constructor seeds it with
        /// false, which matches the DefaultValue of false.
        /// </summary>
        [Category("Telnet")]
        [Description("When True, KEEPALIVE packets are enabled (for long connections).")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool KeepAlive {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.GetProtocolSecure(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetProtocolSecure(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// The setter goes to session.SetProtocolOption, which the constructor seeds with true to
        /// match the default. The getter reads session.OpenFile(), so a read depends on that call
        /// and not on a field.
        /// </summary>
        [Category("Telnet")]
        [Description("When set to True, connections are terminated gracefully.")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool Linger {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.OpenFile(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetProtocolOption(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// Reads and writes go to the session's RemoteHost get and set pair. The constructor does
        /// not seed it, so its starting value comes from the session.
        /// </summary>
        [Category("Telnet")]
        [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        [DefaultValue("")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LocalHost {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.GetRemoteHost(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetRemoteHost(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// Backed by the session's Timeout get and set pair. The constructor calls SetTimeout(0),
        /// which gives the default of 0.
        /// </summary>
        [Category("Telnet")]
        [Description("The TCP port in the local host where IPPort binds.")]
        [DefaultValue(0)]
        [Browsable(true)]
        public int LocalPort {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.GetTimeout(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetTimeout(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// Backed by the session's ProxyHost get and set pair. The constructor seeds it with an
        /// empty string, matching the DefaultValue.
        /// </summary>
        [Category("Telnet")]
        [Description("The address of the remote host.  Domain names are resolved to IP addresses.")]
        [DefaultValue("")]
        [Browsable(true)]
        public string RemoteHost {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.GetProxyHost(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetProxyHost(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// Backed by the session's ProxyPort get and set pair. The constructor does not set a port,
        /// so a new instance reports whatever the session starts with.
        /// </summary>
        [Category("Telnet")]
        [Description("The Telnet port in the remote host (default is 23).")]
        [DefaultValue(23)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RemotePort {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.GetProxyPort(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetProxyPort(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// The setter calls session.SetAttempts, which the constructor seeds with 0. The getter
        /// reaches GetAttempts through a cast to FileTransfer.TraceRecorder.
        /// </summary>
        [Category("Telnet")]
        [Description("A timeout for the component.")]
        [DefaultValue(0)]
        [Browsable(true)]
        public int Timeout {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return ((FileTransfer.TraceRecorder)session).GetAttempts(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetAttempts(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// Backed by the session's BinaryMode get and set pair. The constructor calls
        /// SetBinaryMode(false), which gives the default of false.
        /// </summary>
        [Category("Telnet")]
        [Description("When True, Telnet command processing is disabled.")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool Transparent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return session.IsBinaryMode(); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SetBinaryMode(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        /// <summary>
        /// Assigning passes a clone of the bytes, or null, to session.WriteAll at once. Reading
        /// always returns a new empty array, so the property cannot be used to read back what was
        /// sent.
        /// </summary>
        [Category("Telnet")]
        [Description("A string of data to be sent urgently (out-of-band) to the remote host.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte[] UrgentDataB {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return new byte[0]; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.WriteAll(value == null ? null : (byte[]) value.Clone()); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }

        /// <summary>
        /// The string form of UrgentDataB. The text is encoded with the session's current charset
        /// and then written through WriteAll. It always reads back as "".
        /// </summary>
        [Category("Telnet")]
        [Description("A string of data to be sent urgently (out-of-band) to the remote host.")]
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UrgentData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return ""; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.WriteAll(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)session).GetCharset())); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }

        /// <summary>
        /// Writes the bytes selected by offset and length through WriteAll, after
        /// StringUtil.SafeSubarray has cut them out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetUrgentData(byte[] value, int offset, int length) {
            try {session.WriteAll(FileTransfer.StringUtil.SafeSubarray(value, offset, length)); } 
            catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} 
        }

        [Category("Telnet")]
        [Description("A single character Telnet option code to be sent to the server with the Telnet WILL command.")]
        [DefaultValue(0)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int WillOption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return 0; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SendWill(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }


        [Category("Telnet")]
        [Description("A single character Telnet option code to be sent to the server with the Telnet WONT command.")]
        [DefaultValue(0)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int WontOption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { try { return 0; } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { try { session.SendWont(value); } 
                  catch(FileTransfer.ProtocolException _ex) {throw new BribeNexTelnetException(_ex);} }
        }

        /// <summary>
        /// Applies the runtime key first if that has not yet happened. A configuration string equal
        /// to the string-table entry returns ConfigDefaults.GetInfo() without touching the session.
        /// Any other string is forwarded to the session's Config, and its result is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Config(string configurationString) {
            // The same lazy license step opens Connect, Disconnect, DoEvents and Send. It applies
            // runtimeLicense, which may be null if none was cached, and then sets the flag so that
            // later calls skip it.
            if (!licenseApplied) {
                FileTransfer.LicenseStore.ApplyKey(19, typeof(Telnet), runtimeLicense);
                licenseApplied = true;
            }
            // This comparison runs before the try block, so this special request is answered even
            // if the session would fail.
            if (configurationString == StringTable.StringTable.GetString(411942)) return FileTransfer.ConfigDefaults.GetInfo(); 
            try {
                return ((FileTransfer.IEngineAccess)session).Config(configurationString);
            }
            catch(FileTransfer.ProtocolException _ex) {
                throw new BribeNexTelnetException(_ex);
            }
        }

        /// <summary>
        /// Passes the host to session.SendLine2 after the lazy license step. A ProtocolException is
        /// rethrown as BribeNexTelnetException with the original as its cause.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Connect(string host) {
            if (!licenseApplied) {
                FileTransfer.LicenseStore.ApplyKey(19, typeof(Telnet), runtimeLicense);
                licenseApplied = true;
            }
            try {
                session.SendLine2(host);
            }
            catch(FileTransfer.ProtocolException _ex) {
                throw new BribeNexTelnetException(_ex);
            }
        }

        /// <summary>
        /// After the lazy license step, it calls IsFlushEnabled on the session through a
        /// ProxySocketClient cast and discards the result. Errors are rethrown as
        /// BribeNexTelnetException like the other methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Disconnect() {
            if (!licenseApplied) {
                FileTransfer.LicenseStore.ApplyKey(19, typeof(Telnet), runtimeLicense);
                licenseApplied = true;
            }
            try {
                ((FileTransfer.ProxySocketClient)session).IsFlushEnabled();
            }
            catch(FileTransfer.ProtocolException _ex) {
                throw new BribeNexTelnetException(_ex);
            }
        }

        /// <summary>
        /// After the lazy license step, it calls WaitBriefly on the session through a TraceRecorder
        /// cast. A ProtocolException from that call reaches the caller as BribeNexTelnetException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DoEvents() {
            if (!licenseApplied) {
                FileTransfer.LicenseStore.ApplyKey(19, typeof(Telnet), runtimeLicense);
                licenseApplied = true;
            }
            try {
                ((FileTransfer.TraceRecorder)session).WaitBriefly();
            }
            catch(FileTransfer.ProtocolException _ex) {
                throw new BribeNexTelnetException(_ex);
            }
        }

        /// <summary>
        /// Hands the caller's array to session.SendBytes as it is, without the Clone that
        /// DataToSendB does, after the lazy license step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Send(byte[] text) {
            if (!licenseApplied) {
                FileTransfer.LicenseStore.ApplyKey(19, typeof(Telnet), runtimeLicense);
                licenseApplied = true;
            }
            try {
                session.SendBytes(text);
            }
            catch(FileTransfer.ProtocolException _ex) {
                throw new BribeNexTelnetException(_ex);
            }
        }
    }
}
