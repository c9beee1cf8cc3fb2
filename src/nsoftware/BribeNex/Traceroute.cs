/*
 * Exposes a network trace as a designer-friendly component over an AsyncHostResolver engine that
 * is built with this component and a shared lock object. Each property forwards to an engine
 * getter or setter and rethrows engine ProtocolExceptions as library exceptions. The public Fire
 * methods build event arguments and call the user's handlers, either directly or marshalled onto
 * the thread of the InvokeThrough control, while the caller waits. Handler exceptions are stored
 * as the engine's last error. Licensing is checked in the constructor, or on the first call to
 * Config, DoEvents, Interrupt or TraceTo if the constructor did not complete it.
 */
namespace nsoftware.BribeNex {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;
    using FileTransfer;
    
    /// <summary>
    /// Makes the LicenseManager.Validate call in the constructor consult TracerouteExtraValues,
    /// defined at the end of this file.
    /// </summary>
    [LicenseProviderAttribute(typeof(nsoftware.BribeNex.TracerouteExtraValues))]
    [DefaultEvent("OnHopResolved")]
    public class Traceroute : System.ComponentModel.Component, ITracerouteEngine {
        /// <summary>
        /// The engine behind every property and method. It is created in the constructor and
        /// disposed with the component.
        /// </summary>
        private AsyncHostResolver m_traceroute;
        /// <summary>
        /// The run-time key, set from the constructor argument, from the RuntimeLicense setter, or
        /// lazily from the license store. It is used when validation is deferred.
        /// </summary>
        private string m_sLicenseKey;
        /// <summary>
        /// True once a license check has run. While it is false, each public method validates
        /// m_sLicenseKey under id 48 before doing any work.
        /// </summary>
        private bool m_made;
        
        /// <summary>
        /// Only set on the LicenseManager path of the constructor, and released in Dispose.
        /// </summary>
        private System.ComponentModel.License license;

        public Traceroute()
            : this(null, null) {
        }

        public Traceroute(string rtk)
            : this(null, rtk) {
        }

        public Traceroute(System.ComponentModel.IContainer container) 
            : this(container, null) {
        }
        
        /// <summary>
        /// All other constructors end here. The component joins the container first, then builds
        /// the engine, then picks one of three license paths.
        /// </summary>
        public Traceroute(System.ComponentModel.IContainer container, string rtk) {
            
            if (container != null)
                container.Add(this);
            try {
                // The lock object is created before the engine so the engine and the Fire methods
                // share the same monitor.
                syncRoot = new object();
                this.m_traceroute = new AsyncHostResolver(this, syncRoot);
                
                // These start values match the DefaultValue attributes of HopLimit (64),
                // HopTimeout (10), ResolveNames (false) and Timeout (60), through the same engine
                // setters those properties use.
                this.m_traceroute.SetMaxConcurrent(64);
                this.m_traceroute.SetIcmpType(10);
                this.m_traceroute.SetAsyncResolve(false);
                this.m_traceroute.SetAttempts(60);
            }
            catch (ProtocolException) {
            }

            // When the engine is already licensed, no key is needed. When a key is passed, it is
            // stored and validated under id 48 at once. Otherwise LicenseManager.Validate asks the
            // provider, and m_made stays false, so the first method call validates again.
            if (IEngineAccess.IsLicensed()) {
                m_made = true;
            }
            else if (rtk != null) {
                m_sLicenseKey = rtk;
                LicenseStore.ValidateKey(48, typeof(Traceroute), rtk);
                m_made = true;
            }
            else {
                license = LicenseManager.Validate(typeof (Traceroute), this);
            }
        }
        
        [Description("Runtime license key (derived automatically from the development license).")]
[Category("TraceRoute")]
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[DefaultValue("")]
        public string RuntimeLicense {
            // An empty or null key triggers a store lookup under id 48, and a found key is cached
            // in m_sLicenseKey. Lookup failures are ignored, and the getter returns an empty
            // string instead of null.
            get {
                if ((m_sLicenseKey == null) || (m_sLicenseKey.Length <= 0)) {
                    try {
                        int pdwError = 0;
                        this.m_sLicenseKey = LicenseStore.GetSavedKey(48, typeof(Traceroute), ref pdwError);
                    }
                    catch (Exception) {
                    }
                    return (m_sLicenseKey == null) ? "" : m_sLicenseKey;
                }
                else
                    return this.m_sLicenseKey;
            }
            // Null or empty values leave the current key unchanged. One literal value clears the
            // key, so the next get falls back to the store.
            set {
                if ((value != null) && (value.Length > 0))
                    this.m_sLicenseKey = value;
                if (value == "ALTERNIDE") this.m_sLicenseKey = null;
            }
        }
        
        /// <summary>
        /// The finally block makes sure the base Component disposal runs even if releasing the
        /// license or the engine throws. The null checks cover a constructor whose engine setup
        /// failed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (license != null) {
                    license.Dispose();
                    license = null;
                }
                if (m_traceroute != null) m_traceroute.Dispose();
            }
            finally {
                base.Dispose(disposing);
            }
        }
        
        [DefaultValue("IP*Works! V9 - www.nsoftware.com")]
        [Description("Information about the component. Click to visit the product web page.")]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(nsoftware.BribeNex.AboutTracerouteTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string About {
            // A fixed value. The setter is empty so the designer can attach its editor while
            // assignments have no effect.
            get { return "IP*Works! V9 - www.nsoftware.com"; }
            set { }
        }
        
        /// <summary>
        /// Information about errors during data delivery.
        /// </summary>
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;
        public delegate void OnErrorHandler(object sender, TracerouteErrorEventArgs e);
        
        
        /// <summary>
        /// Fired for each hop in the trace to the RemoteHost.
        /// </summary>
        [Description("Fired for each hop in the trace to the RemoteHost.")]
        public event OnHopHandler OnHop;
        public delegate void OnHopHandler(object sender, TracerouteHopEventArgs e);
        
        
        /// <summary>
        /// Fired when the name of a hop address is found.
        /// </summary>
        [Description("Fired when the name of a hop address is found.")]
        public event OnHopResolvedHandler OnHopResolved;
        public delegate void OnHopResolvedHandler(object sender, TracerouteHopResolvedEventArgs e);
        
        /// <summary>
        /// When this is set and an event is raised off that control's thread, handlers run on the
        /// control's thread.
        /// </summary>
        private Control ctlInvoke = null;
        protected object syncRoot;

        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [Browsable(true)]
        [DefaultValue(null)]
        public Control InvokeThrough {
            get { return this.ctlInvoke; }
            set { this.ctlInvoke = value; }
        }
        
        [Browsable(false)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot {
            // Reads and writes the engine's lock object. The syncRoot field used by the Fire
            // methods is the one created in the constructor.
            get { return ((IEngineAccess)this.m_traceroute).GetSyncRoot(); }
            set { this.m_traceroute.SetSyncRoot(value); }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            if (OnError != null) {
                TracerouteErrorEventArgs e = new TracerouteErrorEventArgs();
                e.Charset = ((IEngineAccess)m_traceroute).GetCharset();
                e._ErrorCode = errorCode;
                e._Description = description;
                try {
                    // The handler is queued with BeginInvoke, and the caller then waits on
                    // syncRoot in steps of 10 until it completes. EndInvoke rethrows any exception
                    // from the handler, so the catch below sees handler failures on both paths.
                    if (ctlInvoke != null && ctlInvoke.InvokeRequired) {
                        lock (syncRoot) {
                            IAsyncResult ar = ctlInvoke.BeginInvoke(OnError, new object[]{this, e});
                            while(!ar.IsCompleted) NetworkHelpers.WaitMonitor(syncRoot, 10);
                            ctlInvoke.EndInvoke(ar);
                        }
                    } else {
                        OnError(this, e);
                    }
                }
                catch (Exception exception) {
                    // A handler exception becomes a ProtocolException with code -1 and is stored
                    // as the engine's last error rather than thrown back to the caller.
                    ProtocolException ex = new ProtocolException(
                        exception, - 1, "User Error in OnError event: " + exception.Message);
                    m_traceroute.SetLastError(ex);
                }   }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireHop(int hopNumber, string hostAddress, int duration) {
            if (OnHop != null) {
                TracerouteHopEventArgs e = new TracerouteHopEventArgs();
                e.Charset = ((IEngineAccess)m_traceroute).GetCharset();
                e._HopNumber = hopNumber;
                e._HostAddress = hostAddress;
                e._Duration = duration;
                try {
                    if (ctlInvoke != null && ctlInvoke.InvokeRequired) {
                        lock (syncRoot) {
                            IAsyncResult ar = ctlInvoke.BeginInvoke(OnHop, new object[]{this, e});
                            while(!ar.IsCompleted) NetworkHelpers.WaitMonitor(syncRoot, 10);
                            ctlInvoke.EndInvoke(ar);
                        }
                    } else {
                        OnHop(this, e);
                    }
                }
                catch (Exception exception) {
                    // Same marshalling as FireError. If the handler throws, OnError is also
                    // raised through FireError.
                    ProtocolException ex = new ProtocolException(
                        exception, - 1, "User Error in OnError event: " + exception.Message);
                    // FireError catches its own handler's exceptions, so a throwing OnError
                    // handler cannot escape from here. The hop failure is still stored as the last
                    // error.
                    if (OnError != null) {
                        FireError(ex.GetErrorCode(), ex.GetMessageText());
                    }
                    m_traceroute.SetLastError(ex);
                }   }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireHopResolved(int hopNumber, int statusCode, string hopHostName) {
            if (OnHopResolved != null) {
                TracerouteHopResolvedEventArgs e = new TracerouteHopResolvedEventArgs();
                e.Charset = ((IEngineAccess)m_traceroute).GetCharset();
                e._HopNumber = hopNumber;
                e._StatusCode = statusCode;
                e._HopHostName = hopHostName;
                try {
                    if (ctlInvoke != null && ctlInvoke.InvokeRequired) {
                        lock (syncRoot) {
                            IAsyncResult ar = ctlInvoke.BeginInvoke(OnHopResolved, new object[]{this, e});
                            while(!ar.IsCompleted) NetworkHelpers.WaitMonitor(syncRoot, 10);
                            ctlInvoke.EndInvoke(ar);
                        }
                    } else {
                        OnHopResolved(this, e);
                    }
                }
                catch (Exception exception) {
                    ProtocolException ex = new ProtocolException(
                        exception, - 1, "User Error in OnError event: " + exception.Message);
                    if (OnError != null) {
                        FireError(ex.GetErrorCode(), ex.GetMessageText());
                    }
                    m_traceroute.SetLastError(ex);
                }   }
        }

        
        
        
[Category("TraceRoute")]
[Description("A collection of hops to the RemoteHost.")]
[Browsable(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TraceHopList Hops {
            // Each read builds a new TraceHopList from the engine, so callers should keep the
            // result rather than read the property repeatedly.
            get {
                try {
                    return new TraceHopList(this.m_traceroute.GetIcmpCode(), true);
                }
                catch (ProtocolException e) {
                    throw new BribeNexException(e);
                }
            }
        }
[Category("TraceRoute")]
[Description("The maximum number of hops to allow for a trace.")]
[Browsable(true)]
[DefaultValue(64)]
        public int HopLimit {
            // An engine ProtocolException is rethrown as BribeNexTracerouteException, as in every
            // property from here down.
            get {
                try {
                    return this.m_traceroute.GetMaxPayloadSize();
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
            
            set {
                try {
                    this.m_traceroute.SetMaxConcurrent(value);
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
        }
[Category("TraceRoute")]
[Description("Maximum amount of time to wait for an individual hop to complete.")]
[Browsable(true)]
[DefaultValue(10)]
        public int HopTimeout {
            get {
                try {
                    return this.m_traceroute.GetTimeoutCount();
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
            
            set {
                try {
                    this.m_traceroute.SetIcmpType(value);
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
        }
[Category("TraceRoute")]
[Description("The current status of the component.")]
[Browsable(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[ReadOnly(true)]
[DefaultValue(true)]
        public bool Idle {
            // Read-only state that reports whether the engine is idle. It is hidden from designer
            // serialization, so it is never saved with a form.
            get {
                try {
                    return this.m_traceroute.IsIdle();
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
        }
[Category("TraceRoute")]
[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
[Browsable(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[DefaultValue("")]
        public string LocalHost {
            get {
                try {
                    return this.m_traceroute.GetLocalAddress();
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
            
            set {
                try {
                    this.m_traceroute.SetLocalAddress(value);
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
        }
[Category("TraceRoute")]
[Description("The address of a host to trace to.")]
[Browsable(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[DefaultValue("")]
        public string RemoteHost {
            get {
                try {
                    return this.m_traceroute.GetRemoteHostName();
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
            
            // The host text goes to the engine's ResolveHosts; the getter reads back the engine's
            // remote host name.
            set {
                try {
                    this.m_traceroute.ResolveHosts(value);
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
        }
[Category("TraceRoute")]
[Description("Determines whether the component resolves the host name for each host during the trace.")]
[Browsable(true)]
[DefaultValue(false)]
        public bool ResolveNames {
            get {
                try {
                    return this.m_traceroute.IsAsyncResolve();
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
            
            set {
                try {
                    this.m_traceroute.SetAsyncResolve(value);
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
        }
[Category("TraceRoute")]
[Description("A timeout for the component.")]
[Browsable(true)]
[DefaultValue(60)]
        public int Timeout {
            get {
                try {
                    return this.m_traceroute.GetAttempts();
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
            
            set {
                try {
                    this.m_traceroute.SetAttempts(value);
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
        }
        
        /// <summary>
        /// Validates the license first if that is still pending, even for the special "DoEvents"
        /// query. That query is answered by ConfigDefaults.ProcessEvents without reaching the
        /// engine, and every other string is passed to the engine's GetConfig.
        /// </summary>
        public string Config(string configurationString) {
            {
                if (!m_made) {
                    LicenseStore.ValidateKey(48, typeof(Traceroute), this.m_sLicenseKey);
                    m_made = true;
                }
                if (configurationString == "DoEvents") {
                    return ConfigDefaults.ProcessEvents();
                }
                try {
                    return this.m_traceroute.GetConfig(configurationString);
                }
                catch (ProtocolException e) {
                    throw new BribeNexTracerouteException(e);
                }
            }
        }

        /// <summary>
        /// Performs the pending license check, then lets the engine wait briefly through its
        /// TraceRecorder view.
        /// </summary>
        public void DoEvents() {
            if (!m_made) {
                LicenseStore.ValidateKey(48, typeof(Traceroute), this.m_sLicenseKey);
                m_made = true;
            }
            try {
                ((TraceRecorder)this.m_traceroute).WaitBriefly();
            }
            catch (ProtocolException e) {
                throw new BribeNexTracerouteException(e);
            }
        }
        
        /// <summary>
        /// After the pending license check, tells the engine to terminate its current work.
        /// </summary>
        public void Interrupt() {
            if (!m_made) {
                LicenseStore.ValidateKey(48, typeof(Traceroute), this.m_sLicenseKey);
                m_made = true;
            }
            try {
                this.m_traceroute.Terminate();
            }
            catch (ProtocolException e) {
                throw new BribeNexTracerouteException(e);
            }
        }
        
        /// <summary>
        /// After the pending license check, passes the host to the engine's Resolve. Engine
        /// failures surface as BribeNexTracerouteException.
        /// </summary>
        public void TraceTo(string host) {
            if (!m_made) {
                LicenseStore.ValidateKey(48, typeof(Traceroute), this.m_sLicenseKey);
                m_made = true;
            }
            try {
                this.m_traceroute.Resolve(host);
            }
            catch (ProtocolException e) {
                throw new BribeNexTracerouteException(e);
            }
        }
    }
    
    internal sealed class TracerouteExtraValues : LicenseProvider {
        /// <summary>
        /// Works the same way as the Tftp provider, but it uses id 48 and a fixed suffix, and
        /// copies the key into a Traceroute. The method returns null only without a context, and
        /// otherwise returns a LicenseKey even when no key was found.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            int pdwError = 0;
            
            if (null == context)
            {
                return null;
            }
            
            if (context.UsageMode == LicenseUsageMode.Runtime) {
                string rtk = context.GetSavedLicenseKey (type, null);
                LicenseKey lic = null;
                if (rtk != null) {
                    // The key bytes are the saved key plus a fixed suffix in the default encoding.
                    // The cast requires the instance to be a Traceroute.
                    lic = new LicenseKey (System.Text.Encoding.Default.GetBytes (rtk + "alternide"));
                    ((Traceroute)instance).RuntimeLicense = rtk;
                }
                if (lic != null) return lic;
            }

            string edition = null;
            try {
                // Lookup errors are swallowed, so a missing store entry simply leaves edition
                // null.
                edition = LicenseStore.GetSavedKey(48, type, ref pdwError);
            }
            catch (Exception) {
            }
            // Recording the store key in the context lets later run-time validation find it
            // through GetSavedLicenseKey.
            if (edition != null) context.SetSavedLicenseKey(type, edition);

            return new LicenseKey(null);
        }
    }
}
