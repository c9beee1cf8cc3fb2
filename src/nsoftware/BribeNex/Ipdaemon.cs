/*
 * Wraps a socket-server engine as a designer-friendly Windows Forms component that listens for TCP
 * connections and raises connection, data, readiness and error events. The constructor builds the
 * engine, applies default settings and then runs one of several license checks; each public
 * operation repeats a lazy license registration before calling into the engine. Properties are
 * thin pass-throughs to engine getters and setters that turn ProtocolException into the
 * component's own exception types. Engine callbacks arrive through the Fire* methods, which either
 * run handlers directly or marshal them onto the InvokeThrough control's thread while holding the
 * shared sync lock.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using FileTransfer;

    
namespace nsoftware.BribeNex {
	/// <summary>
	/// LicenseManager.Validate looks up this attribute to choose the license provider type used for
	/// Ipdaemon.
	/// </summary>
	[LicenseProvider(typeof(IpdaemonExtraValues))] 
	[DefaultEvent("OnReadyToSend")] 
	public class Ipdaemon : System.ComponentModel.Component, IDaemonComponent {
		/// <summary>
		/// Every property, method and event argument charset goes through this engine; it is
		/// created once in the constructor and disposed in ReleaseResources.
		/// </summary>
		private SocketServer engine; 
		/// <summary>
		/// Passed to the engine at construction and locked by every Fire* method while it waits for
		/// a marshalled handler, so both sides share one monitor.
		/// </summary>
		private object syncLock; 
		/// <summary>
		/// Key passed to the constructor or the RuntimeLicense setter, or looked up lazily by the
		/// RuntimeLicense getter; the public methods pass this field, which may be null, to
		/// LicenseStore.Register.
		/// </summary>
		private string runtimeLicense; 
		/// <summary>
		/// Once true, the public methods skip their LicenseStore.Register call; set by the
		/// constructor or by the first public method call.
		/// </summary>
		private bool registered; 
		/// <summary>
		/// Holds only the license returned by the direct LicenseManager.Validate call, so
		/// ReleaseResources can dispose it.
		/// </summary>
		private System.ComponentModel.License license; 
		/// <summary>
		/// Key for LicenseManager.LockContext and UnlockContext; unlocking needs the same object
		/// that locked, so it is a single static instance.
		/// </summary>
		private static readonly object contextLock;     

		/// <summary>
		/// Handler signatures for the six events; each pairs the sender with its own event-args
		/// type filled in by the matching Fire* method.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, IpdaemonConnectedEventArgs e);
		public delegate void OnConnectionRequestHandler(object sender, IpdaemonConnectionRequestEventArgs e);
		public delegate void OnDataInHandler(object sender, IpdaemonDataInEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, IpdaemonDisconnectedEventArgs e);
		public delegate void OnErrorHandler(object sender, IpdaemonErrorEventArgs e);
		public delegate void OnReadyToSendHandler(object sender, IpdaemonReadyToSendEventArgs e);

	    
		/// <summary>
		/// Returns null; TryGetDesignContext wraps the call so that any exception is also reported
		/// as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object GetDesignContext(){
			object a = null;
			return a;
		}      
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object TryGetDesignContext() {
			object a;
			try {
				a = GetDesignContext();
			}
			catch{
				a = null;
			}
			return a;
		}

		/// <summary>
		/// The three shorter constructors all chain to the two-argument one, passing null for
		/// whatever is omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Ipdaemon() : this((System.ComponentModel.IContainer)null, (string)null) { 
		}
	    
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Ipdaemon(string rtk ) : this((System.ComponentModel.IContainer)null, rtk) { 
		}
	    
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Ipdaemon(System.ComponentModel.IContainer container) : this(container, (string)null) { 
		}
      
		/// <summary>
		/// Applies engine defaults first and licensing second, so a licensing exception thrown at
		/// the end leaves the engine already built and configured.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Ipdaemon(System.ComponentModel.IContainer container, string rtk) {
			registered = false;
			// Adding to the container lets the container dispose this component along with itself.
			if (container != null)
				container.Add(this);
			// A ProtocolException from any default setter is swallowed, leaving the later defaults
			// unapplied, and construction still goes on to licensing.
			try {
				syncLock = new object();
				this.engine = new SocketServer(this, syncLock);
				// These defaults back DefaultEOL (empty), DefaultMaxLineLength (2048),
				// DefaultSingleLineMode (false), DefaultTimeout (0), KeepAlive (false), Linger
				// (true) and LocalPort (0), matching those properties' DefaultValue attributes.
				this.engine.SetBuffer(new byte[] { });
				this.engine.SetPacketSize(2048);
				this.engine.SetVerbose(false);
				this.engine.SetBacklog2(0);
				this.engine.SetProtocolSecure(false);
				this.engine.SetProtocolOption(true);
				this.engine.SetTimeout(0);
			}
			catch (ProtocolException) {
			}

			// If the engine reports itself registered, no key or LicenseManager check is needed.
			if (IEngineAccess.IsRegistered()) {
				registered = true;
			}
			else {
	            
				// An explicit key registers immediately and is kept so the RuntimeLicense getter
				// returns it without a lookup.
				if (rtk != null) {
					this.runtimeLicense = rtk;
          			LicenseStore.Register(12, typeof(Ipdaemon), rtk);
					registered = true;
				}
				else {
	                
					// Runs only when a design context is found and the current license context is
					// in runtime mode; otherwise the else branch validates directly.
					if ((TryGetDesignContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {
	                    
						// Locking on the LicenseManager type serializes this swap of the global
						// CurrentContext with any other code that locks the same way.
						lock(typeof(System.ComponentModel.LicenseManager)) {
							System.ComponentModel.LicenseContext savedLicenseContext = System.ComponentModel.LicenseManager.CurrentContext;
							try {
	                        
								try {
									// Validation runs under a RuntimeLicenseContext, and any
									// exception it throws is discarded, so this path never fails
									// construction.
									System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
									// Locking the context keeps other code from replacing
									// CurrentContext until UnlockContext runs in the finally
									// block.
									System.ComponentModel.LicenseManager.LockContext(contextLock);
									System.ComponentModel.LicenseManager.Validate(typeof(Ipdaemon), this);
								}
								catch (System.Exception) {
								}
	                            
							}
							finally {
								// Unlock and restore happen in finally so the process-wide license
								// context is put back even if the inner block throws.
								System.ComponentModel.LicenseManager.UnlockContext(contextLock);
								System.ComponentModel.LicenseManager.CurrentContext = savedLicenseContext;
							}
						}
					}
					else {
						// LicenseManager.Validate throws LicenseException when no valid license is
						// found, which makes the constructor fail.
						license = System.ComponentModel.LicenseManager.Validate(typeof(Ipdaemon), this);
					}
				}
			}
		}
      
		/// <summary>
		/// Clears license after disposing it so a second call does not dispose it again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseResources() {
			if (license != null) {
				license.Dispose();
				license = null;
			}
			if (engine != null) {
				engine.Dispose();
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		[DefaultValue("")] 
		[Browsable(false)] 
		[Description("Runtime license key (derived automatically from the development license).")] 
		[Category("IPDaemon")]
		public string RuntimeLicense {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// A missing or empty key triggers a lookup of the saved key, and the result is
				// cached in the field for later reads and registrations.
				if ((runtimeLicense == null) || (runtimeLicense.Length <= 0)) {
	                
					int a;
					try {
						a = 0;
						// The lookup's exceptions are swallowed; the getter then returns whatever
						// the field holds, or "" when that is null, and never null.
						runtimeLicense = LicenseStore.GetSavedKey(12, typeof(Ipdaemon), ref a);
					}
					catch (System.Exception) {
					}
					return ((runtimeLicense == null) ? "" : runtimeLicense);
				}
				else {
					return runtimeLicense;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
	            
				// Null or empty values are ignored, so an existing key can't be blanked this way.
				if ((value != null) && (value.Length > 0)) {
					runtimeLicense = value;
				}
				// This one value clears the stored key instead, so the next get performs the
				// saved-key lookup again.
				if (value == "B3826F") {
					runtimeLicense = null;
				}
			}
		}
      
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing){
			// ReleaseResources runs inside try so base.Dispose still runs when releasing the
			// engine or license throws.
			try {
				ReleaseResources();
			}
			finally {
				base.Dispose(disposing);
			}
		}


		[DefaultValue("IP*Works! V9 - www.component-vendor.example")] 
		[Description("Information about the component. Click to visit the product web page.")] 
		[ParenthesizePropertyName(true)] 
		[Editor(typeof(BribeNex.AboutIpdaemonTypeEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		public string About {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {		    
				// The getter always returns this fixed string and the setter discards its value;
				// the setter only exists so the property is writable in a designer.
				string a = "IP*Works! V9 - www.nsoftware.com";
				return a;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
		    
			}	
		}
		/// <summary>
		/// Each event is raised only through its Fire* method, which does nothing when no handler
		/// is attached.
		/// </summary>
		[Description("Fired immediately after a connection completes (or fails).")] 
		public event OnConnectedHandler OnConnected;
		[Description("Fired when a request for connection comes from a remote host.")] 
		public event OnConnectionRequestHandler OnConnectionRequest;
		[Description("Fired when data (complete lines) comes in.")] 
		public event OnDataInHandler OnDataIn;
		[Description("Fired when a connection is closed.")] 
		public event OnDisconnectedHandler OnDisconnected;
		[Description("Information about errors during data delivery.")] 
		public event OnErrorHandler OnError;
		[Description("Fired when the component is ready to send data.")] 
		public event OnReadyToSendHandler OnReadyToSend;
		


		/// <summary>
		/// When set to a control whose InvokeRequired is true, every Fire* method marshals its
		/// handler onto that control's thread; null means handlers run on the calling thread.
		/// </summary>
		[Browsable(true)] 
		[DefaultValue(null)] 
		[Description("If set to a valid Control, all event calls are synchronized through it.")] 
		public System.Windows.Forms.Control InvokeThrough {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				System.Windows.Forms.Control control = this.invokeThrough;
				return control;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.invokeThrough = value;
			}	
		}

		private System.Windows.Forms.Control invokeThrough; 	
		/// <summary>
		/// Reads and writes go straight to the engine; this is separate from the syncLock field
		/// used by the Fire* methods.
		/// </summary>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		[Description("Gets or sets an object that can be used to synchronize access to this component.")] 
		public object SyncRoot {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return ((IEngineAccess)engine).GetSyncRoot();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				engine.SetSyncRoot(value);
			}
		}
      
		/// <summary>
		/// Raises OnConnected with the engine's current charset; a handler exception is wrapped
		/// with code -1, passed to OnError if attached, then reported to the engine.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(string connectionId, int statusCode, string description) {
			if (OnConnected != null) {
				IpdaemonConnectedEventArgs e = new IpdaemonConnectedEventArgs();
				e.Charset = ((IEngineAccess)engine).GetCharset();					
				e._ConnectionId = connectionId;
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					// Marshalling is skipped when the caller is already on the control's thread,
					// because the handler can then run directly.
					if (invokeThrough != null && invokeThrough.InvokeRequired) {
						lock(this.syncLock){
							IAsyncResult ar = invokeThrough.BeginInvoke(OnConnected, new object[] { this, e });
							// Polls in 10 ms waits on syncLock until the UI thread has run the
							// handler, so this method still returns only after the handler has
							// finished.
							while(!ar.IsCompleted) {
								NetworkHelpers.WaitMonitor(syncLock, 10);
							}
							// EndInvoke completes the marshalled call on this thread, so handler
							// failures can reach the catch below.
							invokeThrough.EndInvoke(ar);
						}
					}
					else {
						OnConnected(this, e);
					}
				}
				catch(System.Exception _e) {
					// The text names the event so OnError subscribers can tell which handler
					// failed; OnError gets a null connection id.
					ProtocolException _ce = new ProtocolException(_e, -1, " in OnConnected event: " + _e.Message);
					if (OnError != null) {
						FireError(null, _ce.GetErrorCode(), _ce.GetMessageText());
					}
					// The engine is told about the failure after OnError has had its turn.
					engine.ReportException(_ce);
				}
			}
		}
		/// <summary>
		/// accept acts as an in/out flag: index 0 seeds the args before the handler runs and
		/// receives the handler's choice afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionRequest(string address, int port, bool[] accept) {
			if (OnConnectionRequest != null) {
				IpdaemonConnectionRequestEventArgs e = new IpdaemonConnectionRequestEventArgs();
				e.Charset = ((IEngineAccess)engine).GetCharset();					
				e._Address = address;
				e._Port = port;
				// Read outside the try, so a null or empty array throws here instead of being
				// reported through OnError.
				e._Accept = accept[0];
				try {
					if (invokeThrough != null && invokeThrough.InvokeRequired) {
						lock(this.syncLock){
							IAsyncResult ar = invokeThrough.BeginInvoke(OnConnectionRequest, new object[] { this, e });
							while(!ar.IsCompleted) {
								NetworkHelpers.WaitMonitor(syncLock, 10);
							}
							invokeThrough.EndInvoke(ar);
						}
					}
					else {
						OnConnectionRequest(this, e);
					}
				}
				catch(System.Exception _e) {
					ProtocolException _ce = new ProtocolException(_e, -1, " in OnConnectionRequest event: " + _e.Message);
					if (OnError != null) {
						FireError(null, _ce.GetErrorCode(), _ce.GetMessageText());
					}
					engine.ReportException(_ce);
				}
				// Copied back even when the handler threw, so the caller sees whatever value the
				// args held at that point.
				accept[0] = e._Accept;
			}
		}
		/// <summary>
		/// text is stored in the args as given, with no copy, and EOL is passed through to the
		/// handler unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataIn(string connectionId, byte[] text, bool EOL) {
			if (OnDataIn != null) {
				IpdaemonDataInEventArgs e = new IpdaemonDataInEventArgs();
				e.Charset = ((IEngineAccess)engine).GetCharset();					
				e._ConnectionId = connectionId;
				e._TextB = text;
				e._EOL = EOL;
				try {
					if (invokeThrough != null && invokeThrough.InvokeRequired) {
						lock(this.syncLock){
							IAsyncResult ar = invokeThrough.BeginInvoke(OnDataIn, new object[] { this, e });
							while(!ar.IsCompleted) {
								NetworkHelpers.WaitMonitor(syncLock, 10);
							}
							invokeThrough.EndInvoke(ar);
						}
					}
					else {
						OnDataIn(this, e);
					}
				}
				catch(System.Exception _e) {
					ProtocolException _ce = new ProtocolException(_e, -1, " in OnDataIn event: " + _e.Message);
					if (OnError != null) {
						FireError(null, _ce.GetErrorCode(), _ce.GetMessageText());
					}
					engine.ReportException(_ce);
				}
			}
		}
		/// <summary>
		/// Same dispatch as FireConnected, carrying the status code and description of the closed
		/// connection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(string connectionId, int statusCode, string description) {
			if (OnDisconnected != null) {
				IpdaemonDisconnectedEventArgs e = new IpdaemonDisconnectedEventArgs();
				e.Charset = ((IEngineAccess)engine).GetCharset();					
				e._ConnectionId = connectionId;
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					if (invokeThrough != null && invokeThrough.InvokeRequired) {
						lock(this.syncLock){
							IAsyncResult ar = invokeThrough.BeginInvoke(OnDisconnected, new object[] { this, e });
							while(!ar.IsCompleted) {
								NetworkHelpers.WaitMonitor(syncLock, 10);
							}
							invokeThrough.EndInvoke(ar);
						}
					}
					else {
						OnDisconnected(this, e);
					}
				}
				catch(System.Exception _e) {
					ProtocolException _ce = new ProtocolException(_e, -1, " in OnDisconnected event: " + _e.Message);
					if (OnError != null) {
						FireError(null, _ce.GetErrorCode(), _ce.GetMessageText());
					}
					engine.ReportException(_ce);
				}
			}
		}
		/// <summary>
		/// Same dispatch as the other Fire* methods, but its catch does not raise OnError again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(string connectionId, int errorCode, string description) {
			if (OnError != null) {
				IpdaemonErrorEventArgs e = new IpdaemonErrorEventArgs();
				e.Charset = ((IEngineAccess)engine).GetCharset();					
				e._ConnectionId = connectionId;
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if (invokeThrough != null && invokeThrough.InvokeRequired) {
						lock(this.syncLock){
							IAsyncResult ar = invokeThrough.BeginInvoke(OnError, new object[] { this, e });
							while(!ar.IsCompleted) {
								NetworkHelpers.WaitMonitor(syncLock, 10);
							}
							invokeThrough.EndInvoke(ar);
						}
					}
					else {
						OnError(this, e);
					}
				}
				catch(System.Exception _e) {
					// A failing OnError handler goes only to the engine; calling FireError here
					// could repeat the failure without end.
					ProtocolException _ce = new ProtocolException(_e, -1, " in OnError event: " + _e.Message);
					engine.ReportException(_ce);
				}
			}
		}
		/// <summary>
		/// Carries only the connection id; follows the same marshalling and error path as
		/// FireConnected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireReadyToSend(string connectionId) {
			if (OnReadyToSend != null) {
				IpdaemonReadyToSendEventArgs e = new IpdaemonReadyToSendEventArgs();
				e.Charset = ((IEngineAccess)engine).GetCharset();					
				e._ConnectionId = connectionId;
				try {
					if (invokeThrough != null && invokeThrough.InvokeRequired) {
						lock(this.syncLock){
							IAsyncResult ar = invokeThrough.BeginInvoke(OnReadyToSend, new object[] { this, e });
							while(!ar.IsCompleted) {
								NetworkHelpers.WaitMonitor(syncLock, 10);
							}
							invokeThrough.EndInvoke(ar);
						}
					}
					else {
						OnReadyToSend(this, e);
					}
				}
				catch(System.Exception _e) {
					ProtocolException _ce = new ProtocolException(_e, -1, " in OnReadyToSend event: " + _e.Message);
					if (OnError != null) {
						FireError(null, _ce.GetErrorCode(), _ce.GetMessageText());
					}
					engine.ReportException(_ce);
				}
			}
		}
      
		/// <summary>
		/// Each read builds a new ConnectionMap from engine.CloseFile(); a ProtocolException
		/// becomes BribeNexException here, not the Ipdaemon-specific type the other members use.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		[Browsable(true)] 
		[Description("A collection of currently connected clients.")] 
		[Category("IPDaemon")]
		public ConnectionMap Connections {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return new ConnectionMap(engine.CloseFile());
				}
				catch (ProtocolException _e) {
					throw new BribeNexException(_e);
				}
			}				
		}
  
		/// <summary>
		/// Reads through a SocketListenerBase cast of the engine and writes through SetBacklog;
		/// errors are rethrown as BribeNexIpdaemonException.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		[DefaultValue(5)] 
		[Browsable(false)] 
		[Description("The maximum number of pending connections maintained by the TCP/IP subsystem.")] 
		[Category("IPDaemon")]
		public int ConnectionBacklog {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return ((SocketListenerBase)engine).GetInitialPayload();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					engine.SetBacklog(value);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
     
		/// <summary>
		/// Raw-byte form of the default end-of-line marker; DefaultEOL reads and writes the same
		/// engine buffer as text.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		[Browsable(false)] 
		[Description("A default EOL value to be used by incoming connections.")] 
		[Category("IPDaemon")]
		public byte[] DefaultEOLB {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return engine.CloseQuietly();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					// The incoming array is cloned so later changes by the caller don't alter the
					// stored marker; null is passed through as null.
					engine.SetBuffer(value == null ? null : (byte[])value.Clone());
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
		
		[DefaultValue("")] 
		[Browsable(true)] 
		[Description("A default EOL value to be used by incoming connections.")]
		[Category("IPDaemon")]
		public string DefaultEOL {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					// Bytes are decoded with the engine's current charset, so changing the charset
					// changes what this returns for the same stored bytes.
					return TextCodec.DecodeText(engine.CloseQuietly(), ((IEngineAccess)engine).GetCharset());
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					// Encoded with the charset in effect at set time, into the same buffer that
					// DefaultEOLB reads.
					engine.SetBuffer(TextCodec.EncodeText(value, ((IEngineAccess)engine).GetCharset()));
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}

		/// <summary>
		/// Stores the span chosen by offset and length from value as the default end-of-line
		/// marker, the same buffer that DefaultEOLB and DefaultEOL use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDefaultEOL(byte[] value, int offset, int length) {
			try {
				engine.SetBuffer(StringUtil.SafeSubarray(value, offset, length));
			}
			catch (ProtocolException _e) {
				throw new BribeNexIpdaemonException(_e);
			}
		}
     
		/// <summary>
		/// Reads engine.WaitRemaining and writes engine.SetPacketSize; the constructor's
		/// SetPacketSize(2048) supplies the default.
		/// </summary>
		[DefaultValue(2048)] 
		[Browsable(true)] 
		[Description("The default maximum line length value for inbound connections.")] 
		[Category("IPDaemon")]
		public int DefaultMaxLineLength {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return engine.WaitRemaining();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					engine.SetPacketSize(value);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
     
		/// <summary>
		/// Reads engine.IsPumpDisabled and writes engine.SetVerbose; the constructor sets false.
		/// </summary>
		[DefaultValue(false)] 
		[Browsable(true)] 
		[Description("Tells the component whether or not to treat new connections as line-oriented.")] 
		[Category("IPDaemon")]
		public bool DefaultSingleLineMode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return engine.IsPumpDisabled();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					engine.SetVerbose(value);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
     
		/// <summary>
		/// Reads engine.WaitBriefly and writes engine.SetBacklog2; the constructor sets 0.
		/// </summary>
		[DefaultValue(0)] 
		[Browsable(true)] 
		[Description("An initial timeout value to be used by incoming connections.")] 
		[Category("IPDaemon")]
		public int DefaultTimeout {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return engine.WaitBriefly();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					engine.SetBacklog2(value);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
     
		/// <summary>
		/// Reads engine.GetProtocolSecure and writes engine.SetProtocolSecure; the constructor sets
		/// false.
		/// </summary>
		[DefaultValue(false)] 
		[Browsable(true)] 
		[Description("When True, KEEPALIVE packets are enabled (for long connections).")] 
		[Category("IPDaemon")]
		public bool KeepAlive {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return engine.GetProtocolSecure();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					engine.SetProtocolSecure(value);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
     
		/// <summary>
		/// Reads through a ProxySocketClient cast of the engine and writes
		/// engine.SetProtocolOption; the constructor sets true.
		/// </summary>
		[DefaultValue(true)] 
		[Browsable(true)] 
		[Description("When set to True, connections are terminated gracefully.")] 
		[Category("IPDaemon")]
		public bool Linger {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return ((ProxySocketClient)engine).OpenFile();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					engine.SetProtocolOption(value);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
     
		/// <summary>
		/// Hidden from the designer, so its state is not serialized and listening is turned on only
		/// from code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		[DefaultValue(false)] 
		[Browsable(false)] 
		[Description("If True, the component accepts incoming connections on LocalPort.")] 
		[Category("IPDaemon")]
		public bool Listening {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					// The SocketListenerBase cast picks the WaitBriefly member seen through that
					// type, which DefaultTimeout's getter calls without a cast.
					return ((SocketListenerBase)engine).WaitBriefly();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					engine.SetListening(value);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
     
		/// <summary>
		/// Reads engine.GetRemoteHost and writes engine.SetRemoteHost; hidden from designer
		/// serialization.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		[DefaultValue("")] 
		[Browsable(true)] 
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")] 
		[Category("IPDaemon")]
		public string LocalHost {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return engine.GetRemoteHost();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					engine.SetRemoteHost(value);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
     
		/// <summary>
		/// Reads engine.GetTimeout and writes engine.SetTimeout; the constructor sets 0.
		/// </summary>
		[DefaultValue(0)] 
		[Browsable(true)] 
		[Description("The TCP port in the local host where the component listens.")] 
		[Category("IPDaemon")]
		public int LocalPort {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {	
				try {
					return engine.GetTimeout();
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}				
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {					
					engine.SetTimeout(value);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
		
		/// <summary>
		/// Like every public method below, registers lazily with the current runtimeLicense field
		/// on its first call and then passes its work to the engine.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Config(string configurationString) {
			if (!registered) {
				LicenseStore.Register(12, typeof(Ipdaemon), runtimeLicense);
				registered = true;
			}	
			// Only the exact empty string returns build information without touching the engine;
			// null is not equal to "" and goes to ApplyConfig.
			if (configurationString == "") {
				return ConfigDefaults.GetBuildInfo();
			}
			else {
				
				try {
					// The engine's return value is passed back to the caller unchanged.
					return engine.ApplyConfig(configurationString);
				}
				catch (ProtocolException _e) {
					throw new BribeNexIpdaemonException(_e);
				}
			}
		}
      
		/// <summary>
		/// Passes the id to engine.CloseConnection; Interrupt uses DisconnectClient instead, so the
		/// two close a connection through different engine calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Disconnect(string connectionId) {
			if (!registered) {
				LicenseStore.Register(12, typeof(Ipdaemon), runtimeLicense);
				registered = true;
			}	 
		
			try {
				engine.CloseConnection(connectionId);
			}
			catch (ProtocolException _e) {
				throw new BribeNexIpdaemonException(_e);
			}
		}
      
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DoEvents() {
			if (!registered) {
				LicenseStore.Register(12, typeof(Ipdaemon), runtimeLicense);
				registered = true;
			}	 
		
			// The engine is reached through a TraceRecorder cast, so the WaitBriefly member seen
			// through that type is the one called.
			try {
				((TraceRecorder)engine).WaitBriefly();
			}
			catch (ProtocolException _e) {
				throw new BribeNexIpdaemonException(_e);
			}
		}
      
		/// <summary>
		/// Passes the id to engine.DisconnectClient, with the same lazy registration and exception
		/// translation as Disconnect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Interrupt(string connectionId) {
			if (!registered) {
				LicenseStore.Register(12, typeof(Ipdaemon), runtimeLicense);
				registered = true;
			}	 
		
			try {
				engine.DisconnectClient(connectionId);
			}
			catch (ProtocolException _e) {
				throw new BribeNexIpdaemonException(_e);
			}
		}
      
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Send(string connectionId, byte[] text) {
			if (!registered) {
				LicenseStore.Register(12, typeof(Ipdaemon), runtimeLicense);
				registered = true;
			}	 
		
			try {
				// The byte array goes to the engine as given, with no copy or length check here.
				engine.SendBytes(connectionId, text);
			}
			catch (ProtocolException _e) {
				throw new BribeNexIpdaemonException(_e);
			}
		}
      
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendFile(string connectionId, string fileName) {
			if (!registered) {
				LicenseStore.Register(12, typeof(Ipdaemon), runtimeLicense);
				registered = true;
			}	 
		
			try {
				// The file name is passed to engine.SendText; this wrapper reads no file itself.
				engine.SendText(connectionId, fileName);
			}
			catch (ProtocolException _e) {
				throw new BribeNexIpdaemonException(_e);
			}
		}
      
		/// <summary>
		/// Forwards the text to engine.SendLine with the same registration and exception handling
		/// as Send.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendLine(string connectionId, string text) {
			if (!registered) {
				LicenseStore.Register(12, typeof(Ipdaemon), runtimeLicense);
				registered = true;
			}	 
		
			try {
				engine.SendLine(connectionId, text);
			}
			catch (ProtocolException _e) {
				throw new BribeNexIpdaemonException(_e);
			}
		}
      
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Shutdown() {
			if (!registered) {
				LicenseStore.Register(12, typeof(Ipdaemon), runtimeLicense);
				registered = true;
			}	 
		
			try {
				// Calls engine.CaptureStartTicks; like the others, a ProtocolException is rethrown
				// as BribeNexIpdaemonException.
				engine.CaptureStartTicks();
			}
			catch (ProtocolException _e) {
				throw new BribeNexIpdaemonException(_e);
			}
		}
	  
		/// <summary>
		/// Creates contextLock once, before any instance constructor can pass it to LockContext.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Ipdaemon() {
			contextLock = new object();
		}
	}
}
