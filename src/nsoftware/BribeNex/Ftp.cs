 /*
  * Wraps an FtpControlSession in a Windows Forms component: each public property forwards to a
  * getter or setter on that session and turns a ProtocolException into a BribeNexFtpException, and
  * each public method runs a one-time license key check before it calls into the session. The
  * session reports progress back through the Fire methods, since this class is its
  * ITransferListener. Each Fire method builds an event-args object, stamps it with the session's
  * charset, and raises the event either directly or marshalled onto the thread of InvokeThrough.
  * The constructor creates the session and its shared lock, seeds default values and then resolves
  * licensing; Dispose releases the license and the session. The fields runtimeLicense and
  * licenseChecked carry the licensing state shared by the constructor, the RuntimeLicense property
  * and every public method.
  */
 using System;
 using System.Runtime.CompilerServices;
 using System.ComponentModel;
 using System.Windows.Forms;
 using FileTransfer;
 using System.IO;
 using System.Text;


 namespace nsoftware.BribeNex {
 /// <summary>   The Ftp component can be used to download and upload files to FTP (File Transfer Protocol) servers. </summary>
[DefaultEvent("OnTransfer")]
[LicenseProvider(typeof(FtpExtraValues))]
public class Ftp : System.ComponentModel.Component, ITransferListener {
    /// <summary>
    /// Created once in the constructor, with this instance as the listener. Members cast it to
    /// ProxySocketClient, TraceRecorder and IEngineAccess, so the object must implement each of
    /// those, or the cast throws InvalidCastException.
    /// </summary>
    internal FtpControlSession session = null;
    /// <summary>
    /// Handed to the session when it is built, and locked by every Fire method while it waits for a
    /// marshalled handler, so the session and the event path share one monitor.
    /// </summary>
    internal Object sessionLock = null;

    /// <summary>
    /// Key passed to LicenseStore.CheckKey. It is set from the constructor's rtk argument or the
    /// RuntimeLicense setter, or loaded lazily by the RuntimeLicense getter.
    /// </summary>
    internal String runtimeLicense = null;
    /// <summary>
    /// Once true, the public methods skip CheckKey. It is set in the constructor's first two
    /// license branches or by the first public method call.
    /// </summary>
    internal bool licenseChecked = false;
    /// <summary>
    /// Set only by the constructor's last branch, from LicenseManager.Validate, and kept so
    /// ReleaseResources can dispose it.
    /// </summary>
    System.ComponentModel.License license = null;
    
    /// <summary>
    /// Static key for LicenseManager.LockContext and UnlockContext, created in the static
    /// constructor before any instance exists.
    /// </summary>
    private static readonly Object cachedLicenseLock;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Object GetHostObject () {
        Object host = null;
        return host;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Object TryGetHostObject () {
        // Turns any exception from GetHostObject into null. The constructor needs a non-null
        // result here, together with runtime usage mode, before it takes the runtime-context
        // license branch.
        Object hostObj;
        try{
            hostObj = GetHostObject();
        }catch(System.Exception){
            hostObj = null;
        }
        return hostObj;
    }


    /// <summary>
    /// Chains to the full constructor with no container and no key, so licensing falls to the
    /// engine check or to LicenseManager. Initialize runs inside the chained constructor and then
    /// again here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ftp() : this((System.ComponentModel.IContainer) null, (string) null) {
        Bootstrap.RuntimeInitializer.Initialize();
    }

    /// <summary>
    /// A non-null rtk selects the explicit-key branch in the full constructor, so the key is
    /// checked during construction rather than on the first public method call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ftp(String rtk) : this((System.ComponentModel.IContainer) null, rtk) {
        Bootstrap.RuntimeInitializer.Initialize();
    }

    /// <summary>
    /// Adds the component to the container through the full constructor, with no explicit key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ftp(System.ComponentModel.IContainer container)  : this(container, (string) null) {
        Bootstrap.RuntimeInitializer.Initialize();
    }

    /// <summary>
    /// Order matters here: register with the container, build the session and seed its defaults,
    /// then resolve the license.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ftp(System.ComponentModel.IContainer container, String rtk) {
        Bootstrap.RuntimeInitializer.Initialize();
        // Reset explicitly so that only a license branch below can mark the instance as checked.
        licenseChecked = false;

        if (container != null) {
            // Container.Add lets the container dispose this component, which in turn runs
            // ReleaseResources through Dispose.
            container.Add(this);
        }

        try {
            // The lock must exist before the session is constructed, because the session receives
            // it as an argument.
            sessionLock = new Object();
            session = new FtpControlSession(this, sessionLock);
            
            // Seeds the value behind Account. The calls below each seed the value behind one
            // property: SetUserName backs the LocalFile setter, SetKeepAlive backs the Overwrite
            // setter, SetSessionMessage backs Password, SetLastCommand backs RemoteFile, and
            // SetCurrentDirectory backs User.
            session.SetLastResponse("");
            session.SetUserName("");
            session.SetKeepAlive(false);
            // Passive reads this value back through IsTransferActive, so true matches its
            // DefaultValue(true).
            session.SetTransferActive(true);
            session.SetSessionMessage("");
            session.SetLastCommand("");
            ((ProxySocketClient)session).SetProxyHost("");
            // Seeds the value behind the RemotePath setter with an empty string.
            session.SendText("");
            // Backs Timeout, so 60 matches that property's DefaultValue(60).
            session.SetAttempts(60);
            // Backs TransferMode, and 0 is the value that property's description gives for the
            // default server mode.
            session.SetTransferMode(0);
            session.SetCurrentDirectory("");
        }
        catch (ProtocolException) {
        }

        // A ProtocolException from the setup calls above is swallowed, leaving the remaining
        // defaults unset. If the FtpControlSession constructor itself threw, session stays null. License
        // resolution then runs in this order: an already licensed engine, then an explicit key,
        // then the runtime host context, otherwise standard LicenseManager validation.
        if (IEngineAccess.IsLicensed()) {
            licenseChecked = true;
        } else if (rtk != null) {
            // Kept so the RuntimeLicense getter returns this key and does not look up a saved one.
            runtimeLicense = rtk;
            // Product id 17 is passed to every CheckKey call in this class, along with
            // typeof(Ftp).
            LicenseStore.CheckKey(17, typeof(Ftp), rtk);
            licenseChecked = true;
        } else if (TryGetHostObject() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
            // LicenseManager.CurrentContext is process-wide, so this lock serializes the swap,
            // validate and restore steps against other threads that enter here.
            lock (typeof(System.ComponentModel.LicenseManager)) {
                // Saved so the finally block can restore the caller's context whatever Validate
                // does.
                System.ComponentModel.LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
                try {
                    try {
                        // The context must be replaced before LockContext, because once the
                        // context is locked only the holder of cachedLicenseLock can change it.
                        System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
                        System.ComponentModel.LicenseManager.LockContext(cachedLicenseLock);
                        // The returned license is not kept in this branch, and any exception from
                        // validation is swallowed, so construction goes on.
                        System.ComponentModel.LicenseManager.Validate(typeof(Ftp), this);
                    }catch (System.Exception){}
                } finally {
                    // Unlocks with the same key object used to lock, which LicenseManager
                    // requires, and does so before the old context is written back.
                    System.ComponentModel.LicenseManager.UnlockContext(cachedLicenseLock);
                    System.ComponentModel.LicenseManager.CurrentContext = oldContext;
                }
            }
        } else {
            // LicenseManager.Validate throws LicenseException when no valid license is found, so
            // in this branch an unlicensed construction fails here.
            license = System.ComponentModel.LicenseManager.Validate(typeof(Ftp), this);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReleaseResources () {
        if (license != null) {
            license.Dispose();
            // Cleared so that a second Dispose does not dispose the same license object again.
            license = null;
        }

        if (session != null) {
            session.Dispose();
        }
    }


    /// <summary>   A provider-supplied key that grants development-specific privileges, such as ignoring the trial limitations. </summary>
    [Category("FTP")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public String RuntimeLicense {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Treats null and "" alike, and only then tries to load a saved key for product 17.
            if (runtimeLicense == null || runtimeLicense.Length <= 0) {
                try {
                    int keyLength = 0;
                    // The keyLength result is not used. On success the key is cached in the field,
                    // so later reads skip the lookup.
                    runtimeLicense = LicenseStore.GetSavedKey(17, typeof(Ftp), ref keyLength);
                } catch (System.Exception) {
                }
                // Any lookup exception is swallowed, and a null result becomes "", so callers
                // never get null. A null result means the next read tries the lookup again.
                return (runtimeLicense != null ? runtimeLicense : "");
            }
            return runtimeLicense;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            // A null or empty value is ignored, which keeps any key already stored.
            if (value != null && value.Length > 0) {
                runtimeLicense = value;
            }
            // Assigning the value of this particular string-table entry clears the key, so the
            // next read goes back to the saved-key lookup.
            if (value == StringTable.StringTable.GetString(19368))
            {
                runtimeLicense = null;
            }
        }
    }

    
    // <summary>      Clean up the resources associated with this object. </summary>
    // <param name="disposing">    If true, free managed resources as well. </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing) {
        try {
            // The finally below makes sure base.Dispose runs even if releasing the license or the
            // session throws.
            ReleaseResources();
        }
        finally {
            base.Dispose(disposing);
        }
    }


    /// <summary>   Information about the component </summary>
    [Editor(typeof(AboutFtpTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("IP*Works! V9 - www.nsoftware.com")]
    [ParenthesizePropertyName(true)]

    public String About {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return StringTable.StringTable.GetString(112638); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }
    /// <summary>        This event is fired to indicate changes in the connection. </summary>
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus;
    /// <summary>
    /// The Fire methods pass this instance as sender, together with the matching args type. Each
    /// event below follows the same pattern.
    /// </summary>
    public delegate void OnConnectionStatusHandler(object sender, FtpConnectionStatusEventArgs e);

    /// <summary>   This event is fired when a directory entry is received. </summary>
    [Description("Fired when a directory entry is received.")]
    public event OnDirListHandler OnDirList;
    public delegate void OnDirListHandler(object sender, FtpDirListEventArgs e);

    /// <summary>   This event fires when a file has completed downloading/uploading. </summary>
    [Description("Fired when a file completes downloading/uploading.")]
    public event OnEndTransferHandler OnEndTransfer;
    public delegate void OnEndTransferHandler(object sender, FtpEndTransferEventArgs e);

    /// <summary>   Information about errors during data delivery. </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    public delegate void OnErrorHandler(object sender, FtpErrorEventArgs e);

    /// <summary>   This event traces the commands sent to the server. </summary>
    [Description("Traces the commands sent to the server, and the respective replies.")]
    public event OnPITrailHandler OnPITrail;
    public delegate void OnPITrailHandler(object sender, FtpPITrailEventArgs e);

    /// <summary>   This event fires when a file is about to begin downloading/uploading. </summary>
    [Description("Fired when a file starts downloading/uploading.")]
    public event OnStartTransferHandler OnStartTransfer;
    public delegate void OnStartTransferHandler(object sender, FtpStartTransferEventArgs e);

    /// <summary>   This event is fired while a file is being downloaded/uploaded. </summary>
    [Description("Fired during file download/upload.")]
    public event OnTransferHandler OnTransfer;
    public delegate void OnTransferHandler(object sender, FtpTransferEventArgs e);

    /// <summary>A control through which event calls are synchronized.</summary>
    /// <remarks>
    ///  If this property is not set to a valid Control, all events come on on the worker thread.
    ///  If the property is set to a valid Control (typically the main form), the events
    ///  come on that control's thread.
    /// </remarks>

    [Browsable(true), DefaultValue(null),
    Description("If set to a valid Control, all event calls are synchronized through it.")]
    public Control InvokeThrough
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return invokeThrough; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { invokeThrough = value; }
    }
    private Control invokeThrough;


    /// <summary>   An object that can be used to synchronize access to this component. </summary>
    [Browsable(false),
    Description("Gets or sets an object that can be used to synchronize access to this component."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return ((IEngineAccess)session).GetSyncRoot(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { ((IEngineAccess)session).SetSyncRoot(value); }
    }

    /// <summary>
    /// Called by the session. With no subscribers it returns at once and builds no args object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
        if (OnConnectionStatus != null) {
            FtpConnectionStatusEventArgs args = new FtpConnectionStatusEventArgs();

            // Every args object gets the session's current charset at the moment the event fires.
            args.Charset = ((IEngineAccess)this.session).GetCharset();
            args._ConnectionEvent = connectionEvent;
            args._StatusCode = statusCode;
            args._Description = description;

            try {
                // InvokeRequired is true when the calling thread is not the control's thread. Only
                // then is the call marshalled; otherwise the handler runs on the calling thread.
                if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock (sessionLock) {
                        // BeginInvoke queues the handler on the control's thread and returns at
                        // once. The loop below then polls for completion in 10 ms waits on
                        // sessionLock, so the calling thread blocks until the handler has run.
                        IAsyncResult r = invokeThrough.BeginInvoke(this.OnConnectionStatus, new Object[] { this, args } );
                        while (!r.IsCompleted) {
                            NetworkHelpers.WaitMonitor(sessionLock, 10);
                        }
                        // EndInvoke completes the call and passes an exception from the handler on
                        // to the catch below.
                        invokeThrough.EndInvoke(r);
                    }
                } else {
                    // Direct call on the current thread, which is the session's thread whenever
                    // InvokeThrough is null.
                    OnConnectionStatus(this, args);
                }
            } catch (Exception e) {
                // Any handler exception, marshalled or not, is wrapped as a ProtocolException with
                // code -1 and raised through FireError, so it follows InvokeThrough. The error is
                // then also reported to the session.
                ProtocolException ipwe = new ProtocolException(e, -1, StringTable.StringTable.GetString(411882) + e.Message);
                if (OnError != null) {
                    FireError(ipwe.GetErrorCode(), ipwe.GetMessageText());
                }
                this.session.ReportError(ipwe);
            }
        }
    }

    /// <summary>
    /// Raised once for each directory entry the session parses. The raw entry text is passed
    /// together with the name, directory flag, size and time taken from it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDirList(string dirEntry, string fileName, bool isDir, long fileSize, string fileTime) {
        if (OnDirList != null) {
            FtpDirListEventArgs args = new FtpDirListEventArgs();

            args.Charset = ((IEngineAccess)this.session).GetCharset();
            args._DirEntry = dirEntry;
            args._FileName = fileName;
            args._IsDir = isDir;
            args._FileSize = fileSize;
            args._FileTime = fileTime;

            try {
                // Same marshalling as FireConnectionStatus: BeginInvoke, 10 ms polling waits on
                // sessionLock, then EndInvoke.
                if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock (sessionLock) {
                        IAsyncResult r = invokeThrough.BeginInvoke(this.OnDirList, new Object[] { this, args } );
                        while (!r.IsCompleted) {
                            NetworkHelpers.WaitMonitor(sessionLock, 10);
                        }
                        invokeThrough.EndInvoke(r);
                    }
                } else {
                    OnDirList(this, args);
                }
            } catch (Exception e) {
                // A handler exception is raised as OnError and then reported to the session, just
                // as in FireConnectionStatus.
                ProtocolException ipwe = new ProtocolException(e, -1, StringTable.StringTable.GetString(411882) + e.Message);
                if (OnError != null) {
                    FireError(ipwe.GetErrorCode(), ipwe.GetMessageText());
                }
                this.session.ReportError(ipwe);
            }
        }
    }

    /// <summary>
    /// Raised at the end of a transfer, with only the direction passed to the handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
        if (OnEndTransfer != null) {
            FtpEndTransferEventArgs args = new FtpEndTransferEventArgs();

            args.Charset = ((IEngineAccess)this.session).GetCharset();
            args._Direction = direction;

            try {
                // Same marshalled-or-direct dispatch as the other Fire methods.
                if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock (sessionLock) {
                        IAsyncResult r = invokeThrough.BeginInvoke(this.OnEndTransfer, new Object[] { this, args } );
                        while (!r.IsCompleted) {
                            NetworkHelpers.WaitMonitor(sessionLock, 10);
                        }
                        invokeThrough.EndInvoke(r);
                    }
                } else {
                    OnEndTransfer(this, args);
                }
            } catch (Exception e) {
                // The handler exception is wrapped with code -1, raised through FireError, then
                // reported to the session.
                ProtocolException ipwe = new ProtocolException(e, -1, StringTable.StringTable.GetString(411882) + e.Message);
                if (OnError != null) {
                    FireError(ipwe.GetErrorCode(), ipwe.GetMessageText());
                }
                this.session.ReportError(ipwe);
            }
        }
    }

    /// <summary>
    /// Also the target of the other Fire methods' catch blocks, so an error raised by a failing
    /// handler follows the same InvokeThrough rule.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
        if (OnError != null) {
            FtpErrorEventArgs args = new FtpErrorEventArgs();

            args.Charset = ((IEngineAccess)this.session).GetCharset();
            args._ErrorCode = errorCode;
            args._Description = description;

            try {
                // Same dispatch pattern, but an OnError handler that throws is not fed back into
                // OnError.
                if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock (sessionLock) {
                        IAsyncResult r = invokeThrough.BeginInvoke(this.OnError, new Object[] { this, args } );
                        while (!r.IsCompleted) {
                            NetworkHelpers.WaitMonitor(sessionLock, 10);
                        }
                        invokeThrough.EndInvoke(r);
                    }
                } else {
                    OnError(this, args);
                }
            } catch (Exception e) {
                // Only reported to the session, so an OnError handler that throws cannot make
                // FireError call itself again.
                ProtocolException ipwe = new ProtocolException(e, -1, StringTable.StringTable.GetString(411882) + e.Message);
                this.session.ReportError(ipwe);
            }
        }
    }

    /// <summary>
    /// Called for each protocol command or reply. The direction value tells the handler which way
    /// the message went.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePITrail(int direction, string message) {
        if (OnPITrail != null) {
            FtpPITrailEventArgs args = new FtpPITrailEventArgs();

            args.Charset = ((IEngineAccess)this.session).GetCharset();
            args._Direction = direction;
            args._Message = message;

            try {
                // Marshalled through InvokeThrough when needed, as in the other Fire methods.
                if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock (sessionLock) {
                        IAsyncResult r = invokeThrough.BeginInvoke(this.OnPITrail, new Object[] { this, args } );
                        while (!r.IsCompleted) {
                            NetworkHelpers.WaitMonitor(sessionLock, 10);
                        }
                        invokeThrough.EndInvoke(r);
                    }
                } else {
                    OnPITrail(this, args);
                }
            } catch (Exception e) {
                // A throwing PITrail handler turns into an OnError event plus a session error
                // report.
                ProtocolException ipwe = new ProtocolException(e, -1, StringTable.StringTable.GetString(411882) + e.Message);
                if (OnError != null) {
                    FireError(ipwe.GetErrorCode(), ipwe.GetMessageText());
                }
                this.session.ReportError(ipwe);
            }
        }
    }

    /// <summary>
    /// Raised before a transfer starts, with only its direction passed to the handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
        if (OnStartTransfer != null) {
            FtpStartTransferEventArgs args = new FtpStartTransferEventArgs();

            args.Charset = ((IEngineAccess)this.session).GetCharset();
            args._Direction = direction;

            try {
                // Dispatch and wait loop are the same as in the other Fire methods.
                if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock (sessionLock) {
                        IAsyncResult r = invokeThrough.BeginInvoke(this.OnStartTransfer, new Object[] { this, args } );
                        while (!r.IsCompleted) {
                            NetworkHelpers.WaitMonitor(sessionLock, 10);
                        }
                        invokeThrough.EndInvoke(r);
                    }
                } else {
                    OnStartTransfer(this, args);
                }
            } catch (Exception e) {
                // Same wrapping of a handler exception with code -1 as in the other Fire methods.
                ProtocolException ipwe = new ProtocolException(e, -1, StringTable.StringTable.GetString(411882) + e.Message);
                if (OnError != null) {
                    FireError(ipwe.GetErrorCode(), ipwe.GetMessageText());
                }
                this.session.ReportError(ipwe);
            }
        }
    }

    /// <summary>
    /// Called repeatedly during a transfer. The chunk is handed over as raw bytes in _TextB,
    /// together with the byte count, the percentage and the charset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
        if (OnTransfer != null) {
            FtpTransferEventArgs args = new FtpTransferEventArgs();

            args.Charset = ((IEngineAccess)this.session).GetCharset();
            args._Direction = direction;
            args._BytesTransferred = bytesTransferred;
            args._PercentDone = percentDone;
            args._TextB = text;

            try {
                // When marshalled, the transfer thread blocks until the UI handler finishes, so a
                // slow handler slows every chunk.
                if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock (sessionLock) {
                        IAsyncResult r = invokeThrough.BeginInvoke(this.OnTransfer, new Object[] { this, args } );
                        while (!r.IsCompleted) {
                            NetworkHelpers.WaitMonitor(sessionLock, 10);
                        }
                        invokeThrough.EndInvoke(r);
                    }
                } else {
                    OnTransfer(this, args);
                }
            } catch (Exception e) {
                // The handler exception goes to OnError and to the session, like every other Fire
                // method except FireError.
                ProtocolException ipwe = new ProtocolException(e, -1, StringTable.StringTable.GetString(411882) + e.Message);
                if (OnError != null) {
                    FireError(ipwe.GetErrorCode(), ipwe.GetMessageText());
                }
                this.session.ReportError(ipwe);
            }
        }
    }


    /// <summary>   Collection of entries resulting in the last directory listing. </summary>
    [Category("FTP")]
    [Description("Collection of entries resulting in the last directory listing.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(false)]
    public DirEntryList DirList {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Each read builds a new DirEntryList over the session's entries. Errors surface as
            // BribeNexException, not the BribeNexFtpException that the other members throw.
            try { return new DirEntryList(session.GetDirectoryEntries(), true); }
            catch (ProtocolException e) { throw new BribeNexException(e); }
        }
    }


    /// <summary>   A set of properties related to firewall access. </summary>

    [Category("FTP")]
    [Description("A set of properties related to firewall access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
    public Firewall Firewall {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            try {
                // Each read wraps the session's current settings in a new Firewall object. When
                // the session has no settings, the getter returns null.
                ConnectionOptions val = ((ProxySocketClient)this.session).GetSettings();
                return val == null ? null : new Firewall(val);
            }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            // A null assignment passes null to the session. Otherwise the wrapped
            // ConnectionOptions object is handed over through Unwrap.
            try { this.session.SetSettings(value == null ? null : value.Unwrap()); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool HasFirewall() {
        // Reads the Firewall property, so it can throw BribeNexFtpException just as that getter
        // can.
        return !(Firewall == null);
    }

    /// <summary>   The user account to login with. </summary>
    [Browsable(true), DefaultValue(""), Category("FTP"),
    Description("The user account to login with.")]
    public string Account {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Reads the value the constructor seeded through SetLastResponse, and the setter below
            // writes that same value.
            try { return session.GetLastResponse(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetLastResponse(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   Used to send additional commands directly to the server. </summary>
    [Browsable(false), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("FTP"),
    Description("Used to send additional commands directly to the server.")]
    public string Command {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Reading always yields "", so Command is write-only in effect; the setter passes the
            // value to SetPendingCommand.
            try { return ""; }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetPendingCommand(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   Shows whether the component is connected. </summary>
    [DefaultValue(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("FTP"),
    Description("Shows whether the component is connected.")]
    public bool Connected {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Reads the state through ResetState, while the setter changes it through SetOnline;
            // the getter and setter use different session methods.
            try { return session.ResetState(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetOnline(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   Returns True if the file specified by RemoteFile exists on the remote server. </summary>
    [DefaultValue(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("FTP"),
    Description("Returns True if the file specified by RemoteFile exists on the remote server."), ReadOnly(true)]
    public bool FileExists {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Read-only and asked of the session on every access; there is no cached result in
            // this class.
            try { return session.GetProtocolPosition(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The size of the file pointed to by RemoteFile. </summary>
    [DefaultValue((long)0), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("FTP"),
    Description("The size of the file pointed to by RemoteFile."), ReadOnly(true)]
    public long FileSize {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Read-only; the value comes from the session's TryReadFileSize on each access.
            try { return session.TryReadFileSize(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The last modification time of the file pointed to by RemoteFile. </summary>
    [DefaultValue(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("FTP"),
    Description("The last modification time of the file pointed to by RemoteFile."), ReadOnly(true)]
    public string FileTime {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Read-only; the time comes back as a string from TryReadModifiedTime.
            try { return session.TryReadModifiedTime(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The current status of the component. </summary>
    [DefaultValue(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("FTP"),
    Description("The current status of the component."), ReadOnly(true)]
    public bool Idle {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Read-only. DefaultValue(true) only describes the designer default; the session
            // supplies the actual value.
            try { return session.IsIdle6(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The last reply from the server. </summary>
    [DefaultValue(""), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("FTP"),
    Description("The last reply from the server."), ReadOnly(true)]
    public string LastReply {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Read-only; the text comes from the session's IsSuspended on each access.
            try { return session.IsSuspended(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The path to a local file for download/upload.  If the file exists, it is overwritten. </summary>
    [Browsable(true), DefaultValue(""), Category("FTP"),
    Description("The path to a local file for download/upload.  If the file exists, it is overwritten.")]
    public string LocalFile {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // The getter reads through AttachCurrentThread, while the setter writes through
            // SetUserName, which the constructor seeded with "".
            try { return session.AttachCurrentThread(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetUserName(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The name of the local host or user-assigned IP interface through which connections are initiated or accepted. </summary>
    [Browsable(true), DefaultValue(""), Category("FTP"),
    Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Reads and writes through GetRemoteHost and SetRemoteHost. The constructor seeds
            // nothing for this value.
            try { return session.GetRemoteHost(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetRemoteHost(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   Indicates whether or not the component should overwrite files during transfer. </summary>
    [DefaultValue(false), Browsable(true), Category("FTP"),
    Description("Indicates whether or not the component should overwrite files during transfer.")]
    public bool Overwrite {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Read through GetProtocolBuffer and written through SetKeepAlive, which the
            // constructor seeded with false.
            try { return session.GetProtocolBuffer(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetKeepAlive(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   Controls whether to direct the server into passive mode.  Recommended if behind a firewall. </summary>
    [DefaultValue(true), Browsable(true), Category("FTP"),
    Description("Controls whether to direct the server into passive mode.  Recommended if behind a firewall.")]
    public bool Passive {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Read through IsTransferActive and written through SetTransferActive, which the
            // constructor seeded with true.
            try { return session.IsTransferActive(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetTransferActive(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The password to log in. </summary>
    [Browsable(true), Category("FTP"),
    Description("The password to log in."), DefaultValue("")]
    public string Password {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Stored in the session through SetSessionMessage, and read back with
            // GetSessionMessage.
            try { return session.GetSessionMessage(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetSessionMessage(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The name of the remote file for uploading, downloading, etc. </summary>
    [Browsable(true), DefaultValue(""), Category("FTP"),
    Description("The name of the remote file for uploading, downloading, etc.")]
    public string RemoteFile {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Stored in the session through SetLastCommand, and read back with GetLastCommand.
            try { return session.GetLastCommand(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetLastCommand(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The domain name or IP address of the FTP server. </summary>
    [Browsable(true), DefaultValue(""), Category("FTP"),
    Description("The domain name or IP address of the FTP server.")]
    public string RemoteHost {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Read through GetProxyHost, and written through the ProxySocketClient view of the
            // session.
            try { return session.GetProxyHost(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { ((ProxySocketClient) session).SetProxyHost(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The current path in the FTP server. </summary>
    [Browsable(true), DefaultValue(""), Category("FTP"),
    Description("The current path in the FTP server.")]
    public string RemotePath {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Read through ReadReplyText and written through SendText, which the constructor
            // seeded with "".
            try { return session.ReadReplyText(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SendText(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The port for the FTP service (default is 21). </summary>
    [DefaultValue(21), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("FTP"),
    Description("The port for the FTP service (default is 21).")]
    public int RemotePort {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // The constructor seeds no port, so any initial value comes from the session itself;
            // the attribute only says 21.
            try { return session.GetProxyPort(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetProxyPort(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The byte index in RemoteFile and LocalFile from which to start the transmission. </summary>
    [DefaultValue("0"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("FTP"),
    Description("The byte index in RemoteFile and LocalFile from which to start the transmission.")]
    public string StartByte {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Kept as a string in both directions, so any parsing of the offset happens in the
            // session.
            try { return session.GetRestartOffset(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetRestartOffset(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   A timeout for the component. </summary>
    [DefaultValue(60), Category("FTP"),
    Description("A timeout for the component."), Browsable(true)]
    public int Timeout {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Reads through the TraceRecorder view of the session, while the setter uses
            // SetAttempts directly; the constructor sets 60.
            try { return ((TraceRecorder) session).GetAttempts(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetAttempts(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }

   
    /// <summary>   The transfer mode (ASCII or Binary).  If the value is 0 (default), the initial server mode will be used. </summary>
    [Browsable(true), DefaultValue(FtpTransferModes.tmDefault), Category("FTP"),
    Description("The transfer mode (ASCII or Binary).  If the value is 0 (default), the initial server mode will be used.")]
    public FtpTransferModes TransferMode {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // An enum cast does not validate, so an int the session returns outside
            // FtpTransferModes still comes back as that raw value.
            try { return (FtpTransferModes) session.GetTransferMode(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            // The enum is passed on as its int value; the constructor seeded 0.
            try { session.SetTransferMode((int) value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   The user identifier to use for login. </summary>
    [Browsable(true), DefaultValue(""), Category("FTP"),
    Description("The user identifier to use for login.")]
    public string User {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Stored through SetCurrentDirectory, which the constructor seeded with "", and read
            // back with GetCurrentDirectory.
            try { return session.GetCurrentDirectory(); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set {
            try { session.SetCurrentDirectory(value); }
            catch (ProtocolException e) { throw new BribeNexFtpException(e); }
        }
    }


    /// <summary>   Cancels an upload/download operation in progress. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Abort() {
        // The key check runs at most once per instance: on the first public call, and only if the
        // constructor did not already set licenseChecked. runtimeLicense may still be null here.
        // Only ProtocolException is rewrapped as BribeNexFtpException; other exceptions pass
        // through unchanged.
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The abort request is passed to the session through CaptureStartTicks.
        try { session.CaptureStartTicks(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Appends the local file to RemoteFile. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Append() {
        // The same one-time check as in Abort. Every public method below opens with it, so
        // whichever one is called first performs it.
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The append is carried out by the session's GetInitialPayload.
        try { session.GetInitialPayload(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Processes an FTP configuration string. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Config(string configurationString)
    {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // This one configuration string is answered by ConfigDefaults.GetInfo, without touching
        // the session.
        if (configurationString == StringTable.StringTable.GetString(411942)) {
            return ConfigDefaults.GetInfo();
        }

	    // Any other string goes to the session through IEngineAccess, and its reply is returned to
	    // the caller.
	    try {return ((IEngineAccess)this.session).ApplyConfig(configurationString);}
	    catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Deletes a file on the server. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DeleteFile(string fileName)
    {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


	    // The file name is passed to the session's ListDirectory; the method returns nothing to
	    // the caller.
	    try {this.session.ListDirectory(fileName);}
	    catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Processes events from the internal message queue. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoEvents() {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // Reached through the TraceRecorder cast. ListDirectoryLong calls WaitBriefly on the
        // session directly.
        try { ((TraceRecorder) session).WaitBriefly(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Downloads a file from the FTP server. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Download() {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The download runs through the session's CloseQuietly.
        try { session.CloseQuietly(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Interrupts the current method. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Interrupt() {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The interrupt is delegated to the session's Terminate.
        try { session.Terminate(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Returns a listing of the files residing in the current path on the server. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ListDirectory() {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The return value of IsPumpDisabled is discarded; listing results arrive through
        // OnDirList and DirList.
        try { session.IsPumpDisabled(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Returns a text listing of the files in the current directory. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ListDirectoryLong() {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // Calls WaitBriefly on the session directly, without the TraceRecorder cast that DoEvents
        // uses.
        try { session.WaitBriefly(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Closes a connection to an FTP server. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Logoff() {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The logoff is carried out by the session's WaitRemaining.
        try { session.WaitRemaining(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Initiates a connection to an FTP server. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Logon() {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The logon is delegated to the session's OpenFile.
        try { session.OpenFile(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Creates a directory on the server. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MakeDirectory(string newDir)
    {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


	    // The new directory name is passed on unchanged; null handling is up to the session.
	    try {this.session.MakeDirectory(newDir);}
	    catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Removes a directory on the server. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveDirectory(string dirName)
    {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


	    // The directory name goes to the session's ChangeDirectory.
	    try {this.session.ChangeDirectory(dirName);}
	    catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Renames a directory or file on the server. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RenameFile(string newName)
    {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


	    // Only the new name is passed; the session supplies whatever else the rename needs.
	    try {this.session.RenameFile(newName);}
	    catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Associates a stream with the file to be downloaded. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDownloadStream(Stream downloadStream) {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The cast requires a StreamWrapper. Any other Stream throws InvalidCastException, which
        // is not a ProtocolException and so escapes without wrapping. A null stream passes the
        // cast and reaches the session as null.
        try { session.ConnectWithRoute((StreamWrapper)downloadStream); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Associates a stream with the file to be uploaded. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetUploadStream(Stream uploadStream) {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // Same cast rule as SetDownloadStream; the stream is handed to ConnectTo.
        try { session.ConnectTo((StreamWrapper)uploadStream); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Instructs the FTP server to create a unique filename. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StoreUnique() {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The request is carried out by the session's CloseFile.
        try { session.CloseFile(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }


    /// <summary>   Uploads a file to the FTP server. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Upload() {
        if (!licenseChecked) {
            LicenseStore.CheckKey(17, typeof(Ftp), runtimeLicense);
            licenseChecked = true;
        }


        // The upload is delegated to the session's GetProtocolAuth.
        try { session.GetProtocolAuth(); }
        catch (ProtocolException e) { throw new BribeNexFtpException(e); }
    }

    /// <summary>
    /// Runs once, before the first instance, so cachedLicenseLock exists before any constructor
    /// passes it to LockContext.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static Ftp () {
        Bootstrap.RuntimeInitializer.Initialize();
        cachedLicenseLock = new Object();
    }
}

}
