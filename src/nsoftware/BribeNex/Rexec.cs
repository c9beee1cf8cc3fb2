/*
 * Wraps a remote-exec client session as a Windows Forms component. Nearly every property and
 * method forwards to one FileTransfer.BufferedDataSession built in the constructor, and a
 * ProtocolException from it is rethrown as BribeNexRexecException. The session receives this
 * object as its host, and the Fire methods raise the matching events with args carrying the
 * session charset, marshalled through InvokeThrough when that control needs it. Text properties
 * encode or decode through TextCodec with the same charset, while the B-suffixed twins read and
 * write the same session storage as raw bytes. License state is settled in the constructor or, if
 * still unregistered, on the first call to Config, Disconnect, DoEvents, Execute, Interrupt or
 * Send.
 */
namespace nsoftware.BribeNex {
using System;
using System.ComponentModel;
using System.Windows.Forms;

    /// <summary>
    /// LicenseManager.Validate in the constructor finds its provider, RexecExtraValues, through
    /// this attribute; DefaultEvent makes OnStdout the event a designer wires up on double-click.
    /// </summary>
    [LicenseProvider(typeof(RexecExtraValues))]
    [DefaultEvent("OnStdout")]
    public class Rexec : System.ComponentModel.Component, FileTransfer.IRexecHost {
        /// <summary>
        /// All protocol state lives in this session. Every property below only forwards to it and
        /// converts its ProtocolException into BribeNexRexecException.
        /// </summary>
        private FileTransfer.BufferedDataSession session;
        /// <summary>
        /// Lock object handed to the session's constructor and also locked by every Fire method
        /// while it waits for a marshalled handler to finish, so the session and the event path
        /// share it.
        /// </summary>
        private object             syncLock;
        /// <summary>
        /// Null or empty means no key is known yet; the RuntimeLicense getter then fills it from
        /// LicenseStore, and Config and the other public methods pass this field, not the property,
        /// to LicenseStore.U.
        /// </summary>
        private string             runtimeLicense = null;
        /// <summary>
        /// Set once a key has been given to LicenseStore.U or the engine reports itself registered;
        /// the public methods check it so registration happens at most once per instance.
        /// </summary>
        private bool               licenseRegistered = false;
        /// <summary>
        /// Only assigned on the constructor's last branch from LicenseManager.Validate;
        /// ReleaseResources disposes it.
        /// </summary>
        private System.ComponentModel.License  license = null;
        /// <summary>
        /// LockContext and UnlockContext must receive the same object, so one static instance is
        /// shared by every constructor call.
        /// </summary>
        private static readonly object contextLockKey = new object();

        /// <summary>
        /// The license is set to null after disposal so a repeated call skips it; the session
        /// reference is not cleared.
        /// </summary>
        private void ReleaseResources() {
                if (license != null) { license.Dispose(); license = null; }
                if (session != null) { session.Dispose(); }
        }

        static private object GetRuntimeContext() { 
                return null; 
        }

        /// <summary>
        /// Any exception from GetRuntimeContext becomes null, and the constructor treats null as no
        /// runtime context and goes on to LicenseManager.Validate.
        /// </summary>
        static private object TryGetRuntimeContext() {
                try { return GetRuntimeContext();
                } catch ( Exception ) { return null; }
        }

        [Category("Rexec")]
        [Browsable(false)]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Runtime license key (derived automatically from the development license).")]
        public string RuntimeLicense {
                get {
                        // A missing or empty key is looked up in LicenseStore under id 22 for this
                        // type; any exception is swallowed, leaving the field as it was, and the
                        // creator value is discarded.
                        if (runtimeLicense == null || runtimeLicense.Length <= 0) {
                                try  { int creator=0; 
                                     runtimeLicense = FileTransfer.LicenseStore.GetSavedKey(22, typeof(Rexec), ref creator); }
                                catch ( Exception ) { }
                        }
                        // Callers never see null: an unknown key reads as an empty string.
                        return (runtimeLicense == null) ? "" : runtimeLicense;
                }
                set { 
                        // Null or empty assignments are ignored, so they cannot clear a stored
                        // key.
                        if (value != null && value.Length > 0) runtimeLicense = value;
                        // A value equal to a fixed string-table entry resets the field to null, so
                        // the next read goes back to LicenseStore.
                        if (value == StringTable.StringTable.GetString(19368)) runtimeLicense = null; 
                }
        }
        /// <summary>
        /// ReleaseResources runs first and the finally block makes sure the base Component dispose
        /// still runs, which removes the component from its container, even when releasing throws.
        /// </summary>
        protected override void Dispose( bool disposing ) {
                try { ;ReleaseResources();
                } finally { base.Dispose( disposing ); }
        }

        /// <summary>
        /// The setter discards every value, so the text shown always comes from the string table.
        /// </summary>
        [ParenthesizePropertyName(true)]
        [DefaultValue("IP*Works! V9 - www.componentvendor.example")]
        [Editor(typeof(AboutRexecTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Information about the component. Click to visit the product web page.")]
        public string About { get { return StringTable.StringTable.GetString(112638); } set { } }

        /// <summary>
        /// Each event below is raised only by the Fire method of the same name, which skips all
        /// work when nothing is subscribed.
        /// </summary>
        public delegate void OnConnectedHandler(object sender, RexecConnectedEventArgs e);
        [Description("Fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;

        public delegate void OnConnectionStatusHandler(object sender, RexecConnectionStatusEventArgs e);
        [Description("Fired to indicate changes in connection state.")]
        public event OnConnectionStatusHandler OnConnectionStatus;

        public delegate void OnDisconnectedHandler(object sender, RexecDisconnectedEventArgs e);
        [Description("Fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;

        public delegate void OnErrorHandler(object sender, RexecErrorEventArgs e);
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

        /// <summary>
        /// Stderr and stdout events get the raw bytes plus the EOL flag; the args also get the
        /// session charset for decoding.
        /// </summary>
        public delegate void OnStderrHandler(object sender, RexecStderrEventArgs e);
        [Description("Fired when data (complete lines) come in through stderr.")]
        public event OnStderrHandler OnStderr;

        public delegate void OnStdoutHandler(object sender, RexecStdoutEventArgs e);
        [Description("Fired when data (complete lines) come in through stdout.")]
        public event OnStdoutHandler OnStdout;

        /// <summary>
        /// When null, or when the caller is already on the control's thread, handlers run directly
        /// on the thread that called the Fire method.
        /// </summary>
        private System.Windows.Forms.Control invokeThrough = null;
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [DefaultValue(null)]
        [Browsable(true)]
        public System.Windows.Forms.Control InvokeThrough {
                get { return invokeThrough; }
                set { invokeThrough = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        public object SyncRoot {
                // The sync root lives in the session behind IEngineAccess; setting it does not
                // change the syncLock field that the Fire methods lock.
                get { return ((FileTransfer.IEngineAccess)session).GetSyncRoot();  } 
                set { ((FileTransfer.IEngineAccess)session).SetSyncRoot( value ); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, string description) {
                if ( OnConnected != null ) {
                        RexecConnectedEventArgs e = new RexecConnectedEventArgs();
                        e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
                        e._StatusCode = statusCode;
                        e._Description = description;
                                
                        // When the control needs marshalling, the handler is queued with
                        // BeginInvoke; otherwise it is called inline on this thread.
                        try { ;if (invokeThrough != null && invokeThrough.InvokeRequired) { 
                                        // Holding syncLock, the loop polls IsCompleted and calls
                                        // NetworkHelpers.WaitMonitor on syncLock with 10 between
                                        // checks; EndInvoke then rethrows any exception from the
                                        // handler, so both paths reach the catch below.
                                        lock (syncLock) {IAsyncResult rc; for (rc = invokeThrough.BeginInvoke(OnConnected, new Object[] {this, e} ); !rc.IsCompleted; FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10)) { } ; invokeThrough.EndInvoke(rc);}
                                } else OnConnected(this, e);
                        }
                        catch ( Exception ex ) {
                                // Handler failures are not rethrown: they become a
                                // ProtocolException with code -1 and a string-table prefix before
                                // the handler's message, e.g. a handler throwing "x" yields code
                                // -1 and that prefix plus "x".
                                FileTransfer.ProtocolException error = new FileTransfer.ProtocolException( ex, -1, StringTable.StringTable.GetString(411882) + ex.Message );
                                if (OnError != null) {
                                        FireError(error.GetErrorCode(), error.GetMessageText());
                                }
                                // The error is stored on the session as its last error whether or
                                // not OnError was raised, and the Fire method then returns
                                // normally.
                                session.SetLastError(error);
                        }
                }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
                if ( OnConnectionStatus != null ) {
                        RexecConnectionStatusEventArgs e = new RexecConnectionStatusEventArgs();
                        e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
                        e._ConnectionEvent = connectionEvent;
                        e._StatusCode = statusCode;
                        e._Description = description;
                                
                        try { ;if (invokeThrough != null && invokeThrough.InvokeRequired) { 
                                        lock (syncLock) {IAsyncResult rc; for (rc = invokeThrough.BeginInvoke(OnConnectionStatus, new Object[] {this, e} ); !rc.IsCompleted; FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10)) { } ; invokeThrough.EndInvoke(rc);}
                                } else OnConnectionStatus(this, e);
                        }
                        catch ( Exception ex ) {
                                FileTransfer.ProtocolException error = new FileTransfer.ProtocolException( ex, -1, StringTable.StringTable.GetString(411882) + ex.Message );
                                if (OnError != null) {
                                        FireError(error.GetErrorCode(), error.GetMessageText());
                                }
                                session.SetLastError(error);
                        }
                }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, string description) {
                if ( OnDisconnected != null ) {
                        RexecDisconnectedEventArgs e = new RexecDisconnectedEventArgs();
                        e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
                        e._StatusCode = statusCode;
                        e._Description = description;
                                
                        try { ;if (invokeThrough != null && invokeThrough.InvokeRequired) { 
                                        lock (syncLock) {IAsyncResult rc; for (rc = invokeThrough.BeginInvoke(OnDisconnected, new Object[] {this, e} ); !rc.IsCompleted; FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10)) { } ; invokeThrough.EndInvoke(rc);}
                                } else OnDisconnected(this, e);
                        }
                        catch ( Exception ex ) {
                                FileTransfer.ProtocolException error = new FileTransfer.ProtocolException( ex, -1, StringTable.StringTable.GetString(411882) + ex.Message );
                                if (OnError != null) {
                                        FireError(error.GetErrorCode(), error.GetMessageText());
                                }
                                session.SetLastError(error);
                        }
                }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
                if ( OnError != null ) {
                        RexecErrorEventArgs e = new RexecErrorEventArgs();
                        e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
                        e._ErrorCode = errorCode;
                        e._Description = description;
                                
                        try { ;if (invokeThrough != null && invokeThrough.InvokeRequired) { 
                                        lock (syncLock) {IAsyncResult rc; for (rc = invokeThrough.BeginInvoke(OnError, new Object[] {this, e} ); !rc.IsCompleted; FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10)) { } ; invokeThrough.EndInvoke(rc);}
                                } else OnError(this, e);
                        }
                        catch ( Exception ex ) {
                                FileTransfer.ProtocolException error = new FileTransfer.ProtocolException( ex, -1, StringTable.StringTable.GetString(411882) + ex.Message );
                                session.SetLastError(error);
                        }
                }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStderr(byte[] text, bool EOL) {
                if ( OnStderr != null ) {
                        RexecStderrEventArgs e = new RexecStderrEventArgs();
                        e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
                        e._TextB = text;
                        e._EOL = EOL;
                                
                        try { ;if (invokeThrough != null && invokeThrough.InvokeRequired) { 
                                        lock (syncLock) {IAsyncResult rc; for (rc = invokeThrough.BeginInvoke(OnStderr, new Object[] {this, e} ); !rc.IsCompleted; FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10)) { } ; invokeThrough.EndInvoke(rc);}
                                } else OnStderr(this, e);
                        }
                        catch ( Exception ex ) {
                                FileTransfer.ProtocolException error = new FileTransfer.ProtocolException( ex, -1, StringTable.StringTable.GetString(411882) + ex.Message );
                                if (OnError != null) {
                                        FireError(error.GetErrorCode(), error.GetMessageText());
                                }
                                session.SetLastError(error);
                        }
                }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStdout(byte[] text, bool EOL) {
                if ( OnStdout != null ) {
                        RexecStdoutEventArgs e = new RexecStdoutEventArgs();
                        e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
                        e._TextB = text;
                        e._EOL = EOL;
                                
                        try { ;if (invokeThrough != null && invokeThrough.InvokeRequired) { 
                                        lock (syncLock) {IAsyncResult rc; for (rc = invokeThrough.BeginInvoke(OnStdout, new Object[] {this, e} ); !rc.IsCompleted; FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10)) { } ; invokeThrough.EndInvoke(rc);}
                                } else OnStdout(this, e);
                        }
                        catch ( Exception ex ) {
                                FileTransfer.ProtocolException error = new FileTransfer.ProtocolException( ex, -1, StringTable.StringTable.GetString(411882) + ex.Message );
                                if (OnError != null) {
                                        FireError(error.GetErrorCode(), error.GetMessageText());
                                }
                                session.SetLastError(error);
                        }
                }
        }


        /// <summary>
        /// The short constructors chain to the full one, which already calls Initialize, and then
        /// call it again after it returns.
        /// </summary>
        public Rexec() : this( (System.ComponentModel.IContainer) null, (string) null ) { Bootstrap.RuntimeInitializer.Initialize(); }
        public Rexec(string rtk) : this( (System.ComponentModel.IContainer) null, rtk ) { Bootstrap.RuntimeInitializer.Initialize(); }
        public Rexec(System.ComponentModel.IContainer container) : this( container, (string) null ) { Bootstrap.RuntimeInitializer.Initialize(); }
        /// <summary>
        /// Order matters: the component is added to the container, the session is built and given
        /// defaults, and only then is the license settled.
        /// </summary>
        public Rexec(System.ComponentModel.IContainer container, string rtk) {
                Bootstrap.RuntimeInitializer.Initialize();
                licenseRegistered = false;

                // Adding to the container happens before session setup, so the component is sited
                // even if that setup fails.
                if (container != null) container.Add(this);
                try {
                        syncLock = new Object();
                        // This object is passed as the session's host, which is how the session
                        // reaches the Fire methods.
                        session = new FileTransfer.BufferedDataSession( this, syncLock );
                        // These four calls are the ones the RemoteHost, RemotePassword, RemoteUser
                        // and Timeout setters use, giving "", "", "" and 60 to match those
                        // properties' DefaultValue attributes.
                        session.SetProxyHost ("");
                        session.WriteLine ("");
                        session.SetTarget ("");
                        session.SetAttempts ((int)60);
                }
        catch( FileTransfer.ProtocolException ) {
        }

                // A registered engine needs no key, so no key is passed to LicenseStore on this
                // path.
                if( FileTransfer.IEngineAccess.I() ) {
                        licenseRegistered = true;
                }
                else  {
                // An explicit key wins: it is stored in the field and registered under id 22 right
                // away.
                if (rtk != null) {
                        runtimeLicense = rtk;
                        FileTransfer.LicenseStore.U(22, typeof(Rexec), rtk);
                        licenseRegistered = true;
                } else if (TryGetRuntimeContext() != null &&
                                System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
                        // Locking the LicenseManager type serializes the context swap; the current
                        // context is saved, a RuntimeLicenseContext is installed and locked, and
                        // Validate runs with exceptions swallowed and its result discarded, so
                        // license stays null here.
                        lock(typeof(System.ComponentModel.LicenseManager)) {
                                System.ComponentModel.LicenseContext currentContext = 
                                                System.ComponentModel.LicenseManager.CurrentContext;
                                try {
                                        System.ComponentModel.LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
                                        System.ComponentModel.LicenseManager.LockContext(contextLockKey);
                                        System.ComponentModel.LicenseManager.Validate(typeof(Rexec), this);
                                }
                                catch (Exception) { }
                                finally {
                                        // Unlocking comes before restoring because LicenseManager
                                        // refuses to change CurrentContext while a context lock is
                                        // held.
                                        System.ComponentModel.LicenseManager.UnlockContext(contextLockKey);
                                        System.ComponentModel.LicenseManager.CurrentContext = currentContext;
                                }
                        }
                } else {
                        // With no engine registration, key or runtime context, Validate's
                        // LicenseException is not caught and leaves the constructor.
                        license = System.ComponentModel.LicenseManager.Validate(
            typeof(Rexec), this);
                } }
        }


        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("A set of properties related to firewall access.")]
        [Browsable(true)]
        public Firewall Firewall {
                // Each read builds a new Firewall around the session's settings, or returns null
                // when there are none; the casts to ProxySocketClient and elsewhere are not
                // covered by the ProtocolException handlers.
                get {
                        try {
                                FileTransfer.ConnectionOptions f_ = ((FileTransfer.ProxySocketClient)session).GetSettings();
                                return (f_ == null) ? null : new Firewall(f_);
                        }
                        catch (FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try {
                                // Assigning null passes null to SetSettings; otherwise the wrapped
                                // settings object from Unwrap is given to the session.
                                session.SetSettings((value==null) ? null : value.Unwrap());
                        }
                        catch (FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall() {
                return !(this.Firewall == null);
        }

/******** Common Component Interface **********/
        [DefaultValue(0)]
        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("The number of bytes actually sent after an assignment to Stdin.")]
        public int BytesSent {
                // Read-only value taken from session.IsPumpDisabled().
                get {
                        try { ;return session.IsPumpDisabled();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("")]
        [Category("Rexec")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("The command to be sent to the remote host.")]
        public string Command {
                // Reading and writing use different session members: the getter returns GetTarget
                // and the setter calls Open with the value.
                get {
                        try { ;return session.GetTarget();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.Open(value);
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Shows whether the component is connected.")]
        public bool Connected {
                // The getter returns session.ResetState() and the setter passes the flag to
                // SetActive3.
                get {
                        try { ;return session.ResetState();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetActive3(value);
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("If True, the connection has closed, and there is no buffered data available.")]
        public bool EOF {
                // Read-only flag from session.IsClosed().
                get {
                        try { ;return session.IsClosed();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Used to break the stdout data stream into chunks separated by its value.")]
        public byte[] EOLB {
                get {
                        // Returns the session's array itself, while the setter stores a clone so
                        // later edits to the caller's array do not reach the session.
                        try { ;return session.GetInitialPayload();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetInitialPayload((value==null)?null:(byte[]) value.Clone());
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("ASCII code 10 (newline)")]
        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Used to break the stdout data stream into chunks separated by its value.")]
        public string EOL {
                // Shares its storage with EOLB; the getter decodes and the setter encodes with the
                // session charset as read at call time.
                get {
                        try { ;return FileTransfer.TextCodec.DecodeText(session.GetInitialPayload(), ((FileTransfer.IEngineAccess)session).GetCharset());
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetInitialPayload(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)session).GetCharset()));
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        /// <summary>
        /// Stores the slice SafeSubarray takes from value, so no separate array has to be built
        /// first; EOL and EOLB read back the result.
        /// </summary>
        public void SetEOL(byte[] value, int offset, int length) {
                try { session.SetInitialPayload(FileTransfer.StringUtil.SafeSubarray(value, offset, length));
                }
                catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
        }

        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Used to break the stderr data stream into chunks separated by its value.")]
        public byte[] ErrEOLB {
                // Same storage rules as EOLB, but backed by the session's pending data.
                get {
                        try { ;return session.GetPendingData();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetPendingData((value==null)?null:(byte[]) value.Clone());
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("ASCII code 10 (newline)")]
        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Used to break the stderr data stream into chunks separated by its value.")]
        public string ErrEOL {
                // Text view over the same pending data as ErrEOLB, converted with the session
                // charset.
                get {
                        try { ;return FileTransfer.TextCodec.DecodeText(session.GetPendingData(), ((FileTransfer.IEngineAccess)session).GetCharset());
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetPendingData(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)session).GetCharset()));
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        /// <summary>
        /// Slice counterpart of ErrEOLB, stored through SetPendingData.
        /// </summary>
        public void SetErrEOL(byte[] value, int offset, int length) {
                try { session.SetPendingData(FileTransfer.StringUtil.SafeSubarray(value, offset, length));
                }
                catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("The error message returned when any of the steps prior to command execution fail.")]
        public string ErrorMessage {
                get {
                        // Read-only text from session.GetErrorText().
                        try { ;return session.GetErrorText();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        public string LocalHost {
                // Backed by the session's GetRemoteHost and SetRemoteHost members.
                get {
                        try { ;return session.GetRemoteHost();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetRemoteHost(value);
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue(0)]
        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("The TCP port in the local host where the component binds.")]
        public int LocalPort {
                // Backed by the session's GetTimeout and SetTimeout members.
                get {
                        try { ;return session.GetTimeout();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetTimeout(value);
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Category("Rexec")]
        [Description("The address of the remote host.  Domain names are resolved to IP addresses.")]
        public string RemoteHost {
                // Backed by the proxy host members, which the constructor sets to an empty string.
                get {
                        try { ;return session.GetProxyHost();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetProxyHost(value);
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Category("Rexec")]
        [Description("The password of the user on the remote host.")]
        public string RemotePassword {
                // The getter returns GetReadLimit and the setter calls WriteLine, the same call
                // the constructor makes with an empty string.
                get {
                        try { ;return session.GetReadLimit();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.WriteLine(value);
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue(512)]
        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("The remote exec service port (default is 512).")]
        public int RemotePort {
                // Backed by the session's proxy port members.
                get {
                        try { ;return session.GetProxyPort();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetProxyPort(value);
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Category("Rexec")]
        [Description("The id of the user on the remote host.")]
        public string RemoteUser {
                // The getter returns ClearTarget and the setter calls SetTarget, which the
                // constructor calls with an empty string.
                get {
                        try { ;return session.ClearTarget();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetTarget(value);
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("Returns the standard error output (stderr) from the remote application.")]
        public byte[] StderrB {
                // Read-only bytes from GetOutputBuffer; Stderr decodes the same buffer.
                get {
                        try { ;return session.GetOutputBuffer();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Returns the standard error output (stderr) from the remote application.")]
        public string Stderr {
                get {
                        // Decoded with the charset current at the time of the read.
                        try { ;return FileTransfer.TextCodec.DecodeText(session.GetOutputBuffer(), ((FileTransfer.IEngineAccess)session).GetCharset());
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("A string of data to be sent to the remote host while connected.")]
        public byte[] StdinB {
                // Reading never touches the session and returns a new empty array each time;
                // writing clones the array and sends it with SendBytes2.
                get {
                        try { ;return new byte[0];
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SendBytes2((value==null)?null:(byte[]) value.Clone());
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("A string of data to be sent to the remote host while connected.")]
        public string Stdin {
                get {
                        // Reading always gives an empty string.
                        try { ;return "";
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        // The text is encoded with the session charset and then sent through the
                        // same SendBytes2 call as StdinB.
                        try { ;session.SendBytes2(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)session).GetCharset()));
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        public void SetStdin(byte[] value, int offset, int length)
        {
                // Sends only the slice from SafeSubarray, through the same SendBytes2 call as the
                // Stdin setters.
                try { session.SendBytes2(FileTransfer.StringUtil.SafeSubarray(value, offset, length));
                }
                catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
        }

        [Browsable(false)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("Provides the standard output (stdout) from the remote application.")]
        public byte[] StdoutB {
                get {
                        // Read-only bytes from GetInputBuffer; Stdout decodes the same buffer.
                        try { ;return session.GetInputBuffer();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Category("Rexec")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Provides the standard output (stdout) from the remote application.")]
        public string Stdout {
                get {
                        // Decoded with the charset current at the time of the read.
                        try { ;return FileTransfer.TextCodec.DecodeText(session.GetInputBuffer(), ((FileTransfer.IEngineAccess)session).GetCharset());
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        [DefaultValue(60)]
        [Browsable(true)]
        [Category("Rexec")]
        [Description("A timeout for the component.")]
        public int Timeout {
                get {
                        // The getter goes through a TraceRecorder cast, while the setter calls
                        // SetAttempts, which the constructor calls with 60.
                        try { ;return ((FileTransfer.TraceRecorder)session).GetAttempts();
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
                set {
                        try { ;session.SetAttempts(value);
                        }
                        catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
                }
        }

        public string Config(string configurationString) {
                // Registers lazily with the runtimeLicense field, which may still be null if the
                // RuntimeLicense getter never ran; the flag then stops later calls from
                // registering again.
                if (!licenseRegistered) { FileTransfer.LicenseStore.U(22, typeof(Rexec), runtimeLicense); licenseRegistered = true; }
                // One fixed string-table key returns ConfigDefaults.U() without reaching the
                // session; every other string is handed to the session's Config and its reply
                // returned.
                if (configurationString == StringTable.StringTable.GetString(411942)) return (FileTransfer.ConfigDefaults.U());
                
                try { return ((FileTransfer.IEngineAccess)session).Config(configurationString); 
                }
                catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
        }

        /// <summary>
        /// Disconnect forwards to the session to close the connection. Errors surface as
        /// BribeNexRexecException.
        /// </summary>
        public void Disconnect() {
                if (!licenseRegistered) { FileTransfer.LicenseStore.U(22, typeof(Rexec), runtimeLicense); licenseRegistered = true; }
                // Runs ClearTarget through an AsyncConnection cast of the session.
                try { ((FileTransfer.AsyncConnection)session).ClearTarget();
                }
                catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
        }

        public void DoEvents() {
                if (!licenseRegistered) { FileTransfer.LicenseStore.U(22, typeof(Rexec), runtimeLicense); licenseRegistered = true; }
                // Runs WaitBriefly through a TraceRecorder cast of the session; event handlers may
                // run during this call.
                try { ;((FileTransfer.TraceRecorder)session).WaitBriefly();
                }
                catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
        }

        public void Execute(string command) {
                if (!licenseRegistered) { FileTransfer.LicenseStore.U(22, typeof(Rexec), runtimeLicense); licenseRegistered = true; }
                // Passes the command to SetTarget through an AsyncConnection cast, a different
                // path from the Command setter, which calls Open.
                try { ((FileTransfer.AsyncConnection)session).SetTarget(command);
                }
                catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
        }

        public void Interrupt() {
                if (!licenseRegistered) { FileTransfer.LicenseStore.U(22, typeof(Rexec), runtimeLicense); licenseRegistered = true; }
                // Forwards to session.Terminate().
                try { ;session.Terminate();
                }
                catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
        }

        public void Send(byte[] text) {
                if (!licenseRegistered) { FileTransfer.LicenseStore.U(22, typeof(Rexec), runtimeLicense); licenseRegistered = true; }
                // Hands the caller's array to WriteBytes as is, without the clone that the StdinB
                // setter makes.
                try { session.WriteBytes(text);
                }
                catch(FileTransfer.ProtocolException be) { throw new BribeNexRexecException(be); }
        }

        /// <summary>
        /// Type initialization also runs Initialize, before any instance constructor does.
        /// </summary>
        static Rexec() { Bootstrap.RuntimeInitializer.Initialize(); }
    }


}
