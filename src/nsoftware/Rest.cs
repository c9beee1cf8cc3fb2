/*
 * Wraps an EventRelaySession in a designer-friendly component that exposes HTTP request settings,
 * request methods, XML response navigation and parser events. The constructor creates a lock
 * object that it shares with the session, applies the session defaults and then settles licensing.
 * If licensing is still unsettled, each public method makes a one-time LicenseStore.U call before
 * it forwards to the session. Properties and methods pass straight through to session members and
 * rethrow any ProtocolException as one of the component's own exception types. The public Fire
 * methods build event arguments carrying the session charset and raise each event either directly
 * or through the InvokeThrough control while holding the shared lock. Exceptions thrown by
 * handlers are reported through OnError and stored on the session with SetLastError.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Threading;
using FileTransfer;

namespace nsoftware
{
namespace BribeNex
{
		/// <summary>
		///   The bribenex type.
		/// </summary>
	[LicenseProvider(typeof(RestExtraValues))]
	[DefaultEvent("OnStatus")]
	public class Rest : System.ComponentModel.Component, FileTransfer.IRestComponent
	{
		/// <summary>
		/// Static key given to LicenseManager.LockContext and UnlockContext, so the temporary
		/// runtime license context installed by the constructor can only be unlocked with this same
		/// object.
		/// </summary>
		static private readonly Object licenseLock = new Object();
		/// <summary>
		/// Holds every setting and result; all properties, collections and methods forward to it.
		/// It is created once in the constructor and disposed in ReleaseResources.
		/// </summary>
		private FileTransfer.EventRelaySession session;
		/// <summary>
		/// Created in the constructor and handed to the session, so the session and the Fire
		/// methods synchronize on the same monitor while an event is marshaled to InvokeThrough.
		/// </summary>
		private object syncLock;
		/// <summary>
		/// True once licensing is settled. The constructor sets it on the IEngineAccess.I() path
		/// and the runtime-key path; otherwise it stays false until the first public method makes
		/// the LicenseStore.U call.
		/// </summary>
		private bool licenseChecked;
		/// <summary>
		/// Key supplied through the constructor or the RuntimeLicense setter. The lazy
		/// LicenseStore.U call in every public method passes this value, and the getter can refill
		/// it from the saved key.
		/// </summary>
		private String runtimeLicense;
		/// <summary>
		/// Set only on the plain LicenseManager.Validate path. ReleaseResources disposes it and
		/// clears it.
		/// </summary>
		private License license;

		/// <summary>
		/// When set, Fire methods raise events through this control instead of calling the handlers
		/// on the current thread.
		/// </summary>
		private System.Windows.Forms.Control invokeThrough;
		#region Constructor

		/// <summary>
		/// Supplies the object that the constructor tests before choosing the runtime-context
		/// validation path; the body shown returns null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static Object GetDesignContext()
		{
			return null;
		}

		/// <summary>
		/// Turns any exception from GetDesignContext into null, so the constructor's test cannot
		/// throw from here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static Object SafeGetDesignContext()
		{
			Object obj;
			try
			{
				obj = GetDesignContext();
			}
			catch (Exception)
			{
				obj = null;
			}
			return obj;
		}


		/// <summary>
		/// No container and no runtime key, so licensing falls through to the LicenseManager checks
		/// in the full constructor.
		/// </summary>
		public Rest() : this(null, null)
		{
		}

		/// <summary>
		/// Supplying a non-null key takes the LicenseStore.U path, which marks licensing as settled
		/// at construction.
		/// </summary>
		public Rest(String rtk) : this(null, rtk)
		{
		}

		/// <summary>
		/// Registers with the container but supplies no key.
		/// </summary>
		public Rest(IContainer container) : this(container, null)
		{
		}

		/// <summary>
		/// Order matters: register with the container, build the session with the shared lock,
		/// apply defaults, then choose exactly one licensing path and return from the first one
		/// that applies.
		/// </summary>
		public Rest(IContainer container, String rtk) {
			licenseChecked = false;
        
			// Adding to an IContainer means the container's Dispose will also dispose this
			// component, which reaches ReleaseResources.
			if (container != null) {
				container.Add(this);
			}
        
			// A ProtocolException from any setter below is caught. The setters after the failing
			// one are then skipped, and construction still goes on to licensing.
			try {
				// The lock must exist before the session is built, because the session receives it
				// and keeps using it.
				syncLock = new Object();
				session = new EventRelaySession(this, syncLock);
				// These defaults line up with the DefaultValue attributes on the properties. For
				// example, SetMode(true) backs BuildDOM's true, SetAttempts(60) backs Timeout's
				// 60, and SetTransferredDataLimit(0) backs TransferredDataLimit's 0L.
				session.SetAccept((String)(""));
				session.SetAuthorization((String)(""));
				session.SetAuthScheme((int)(0));
				session.SetMode((bool)(true));
				session.SetFollowRedirects((int)(0));
				session.SetOutputPath2((String)(""));
				session.SetPassword((String)(""));
				session.SetAttempts((int)(60));
				session.SetTransferredDataLimit((long)(0));
				session.SetUrl((String)(""));
				session.SetUser((String)(""));
				// SetFlag(true) is the value the Validate property writes, matching its
				// DefaultValue(true). SetPendingName and SetCurrent start XErrorPath and XPath as
				// empty strings.
				session.SetFlag((bool)(true));
				session.SetPendingName((String)(""));
				session.SetCurrent((String)(""));
			}
			catch (ProtocolException) {
			}
			// When IEngineAccess.I() reports true, the component skips both the key and the
			// LicenseManager checks and counts as licensed.
			if (IEngineAccess.I()) {
				licenseChecked = true;
				return;
			}
			// An explicit key wins over LicenseManager validation. It is stored so the
			// RuntimeLicense getter returns it without reading the saved key.
			if (rtk != null) {
				runtimeLicense = rtk;
				// This is the same LicenseStore.U call, with the same 34 and type, that public
				// methods make lazily when licenseChecked is false.
				LicenseStore.U(34, typeof(Rest), rtk);
				licenseChecked = true;
				return;
			}
			// This branch is taken only when a design context object exists and LicenseManager is
			// in runtime mode. In every other case the else branch calls LicenseManager.Validate,
			// which throws LicenseException when no valid license is found, and leaves
			// licenseChecked false.
			if (SafeGetDesignContext() != null && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime))
			{
				// LicenseManager.CurrentContext is process-wide, so the swap below is serialized
				// on the LicenseManager type object across threads creating components.
				Type t = typeof(LicenseManager);
				Monitor.Enter(t);
				try
				{
					// The previous context is saved so the finally block can restore it whether
					// validation succeeds or throws.
					LicenseContext licCtx = LicenseManager.CurrentContext;
					// Any exception from validation here is discarded. The license field stays
					// null and licenseChecked stays false, so the first method call still makes
					// the lazy LicenseStore.U call.
					try
					{
						// Validation then runs against a runtime license context, regardless of
						// the ambient one.
						LicenseManager.CurrentContext = new RuntimeLicenseContext();
						// After LockContext, LicenseManager.CurrentContext cannot be changed until
						// UnlockContext is called with the same licenseLock object.
						LicenseManager.LockContext(licenseLock);
						LicenseManager.Validate(typeof(Rest), this);
					}
					catch (Exception)
					{
					}
					finally
					{
						// Unlocking must come before restoring the context, because setting
						// LicenseManager.CurrentContext while it is locked throws
						// InvalidOperationException.
						LicenseManager.UnlockContext(licenseLock);
						LicenseManager.CurrentContext = licCtx;
					}
				}
				finally
				{
					// Released in its own finally, so the LicenseManager type monitor is freed
					// even if restoring the context throws.
					Monitor.Exit(t);
				}
			}
			else
				license = LicenseManager.Validate(typeof(Rest), this);
		}

		/// <summary>
		/// Each resource is checked for null first. The license is disposed and cleared; the
		/// session is disposed and its field is left as it is.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ReleaseResources()
		{
			if (license != null)
			{
				license.Dispose();
				license = null;
			}
			if (session != null)
			{
				session.Dispose();
			}
		}

		/// <summary>
		/// Resolved lazily: an explicit key takes priority over a key read back from LicenseStore.
		/// </summary>
		[Category("REST")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		[Browsable(false)] 
		[Description("Runtime license key (derived automatically from the development license).")]
		public String RuntimeLicense {
			get {
				// A non-empty cached key is returned without touching LicenseStore. This covers a
				// key passed to the constructor or set earlier.
				if ((runtimeLicense != null) && (runtimeLicense.Length > 0)) {
					return runtimeLicense;
				}
				// GetSavedKey also reports a size through iSize, which is not used here. Any
				// exception leaves runtimeLicense as it was, usually null.
				try {
					int iSize = 0;
					runtimeLicense = LicenseStore.GetSavedKey(34, typeof(Rest), ref iSize);
				}
				catch (Exception) {
				}
				// Null is mapped to an empty string, so callers never receive null from this
				// getter.
				return ((runtimeLicense != null) ? runtimeLicense : "");
			}
			set {
				// Null or empty input is ignored and keeps the previous key, so clearing the key
				// takes the special value handled next.
				if ((value != null) && (value.Length > 0)) {
					runtimeLicense = value;
				}
				// Assigning this one fixed string clears the cached key. The next get then reads
				// the saved key from LicenseStore again.
				if (value == ("liu11O0GXV#16JfXO315JtF0K#2XRbO324p6ll5lFcE685CAlX025p#16A")) {
					runtimeLicense = null;
				}
			}
		}
		/// <summary>
		/// The finally block makes base.Dispose run even if releasing the license or session
		/// throws.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			try {
				ReleaseResources( );
			}
			finally {
				base.Dispose( disposing );
			}
		}
		#endregion
		#region Properties
		/// <summary>
		/// Design-time information property: the custom type editor handles its display, and it
		/// holds no state.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutRestTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		public string About {
			get {
				// Every call returns the same fixed string, and the setter below discards whatever
				// is assigned.
				String val = ("17mD7UYS7_178VDCESi48J");
				return val;
			}
			set {
			}
		}
		
		#endregion

		#region Events
		/// <summary>
		/// Inside this class, each event is raised only by its matching Fire method, which checks
		/// for subscribers before building any arguments.
		/// </summary>
		public delegate void OnCharactersHandler(object sender, RestCharactersEventArgs e);
		[Description("Fired for plain text segments of the input stream.")]
		public event OnCharactersHandler OnCharacters;

		public delegate void OnCommentHandler(object sender, RestCommentEventArgs e);
		[Description("Fired when a comment section is encountered.")]
		public event OnCommentHandler OnComment;

		/// <summary>
		/// Raised through FireConnected with the status code and description passed by the caller.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, RestConnectedEventArgs e);
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;

		public delegate void OnConnectionStatusHandler(object sender, RestConnectionStatusEventArgs e);
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;

		public delegate void OnDisconnectedHandler(object sender, RestDisconnectedEventArgs e);
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;

		public delegate void OnEndElementHandler(object sender, RestEndElementEventArgs e);
		[Description("Fired when an end-element tag is encountered.")]
		public event OnEndElementHandler OnEndElement;

		public delegate void OnEndPrefixMappingHandler(object sender, RestEndPrefixMappingEventArgs e);
		[Description("Fired when leaving the scope of a namespace declaration.")]
		public event OnEndPrefixMappingHandler OnEndPrefixMapping;

		/// <summary>
		/// Raised by FireError. Besides explicit calls, every other Fire method calls FireError
		/// when one of its own handlers throws.
		/// </summary>
		public delegate void OnErrorHandler(object sender, RestErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		/// <summary>
		/// Handlers may change the Value on the arguments; FireEvalEntity copies it back into the
		/// caller's one-element array.
		/// </summary>
		public delegate void OnEvalEntityHandler(object sender, RestEvalEntityEventArgs e);
		[Description("Fired every time an entity needs to be evaluated.")]
		public event OnEvalEntityHandler OnEvalEntity;

		public delegate void OnHeaderHandler(object sender, RestHeaderEventArgs e);
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;

		public delegate void OnIgnorableWhitespaceHandler(object sender, RestIgnorableWhitespaceEventArgs e);
		[Description("Fired when a section of ignorable whitespace is encountered.")]
		public event OnIgnorableWhitespaceHandler OnIgnorableWhitespace;

		public delegate void OnMetaHandler(object sender, RestMetaEventArgs e);
		[Description("Fired when a meta section is encountered.")]
		public event OnMetaHandler OnMeta;

		public delegate void OnPIHandler(object sender, RestPIEventArgs e);
		[Description("Fired when a processing instruction section is encountered.")]
		public event OnPIHandler OnPI;

		/// <summary>
		/// Handlers may change Accept on the arguments; FireRedirect copies it back into the
		/// caller's one-element array.
		/// </summary>
		public delegate void OnRedirectHandler(object sender, RestRedirectEventArgs e);
		[Description("Fired when a redirection is received from the server.")]
		public event OnRedirectHandler OnRedirect;

		/// <summary>
		/// Raised through FireSetCookie, which passes name, value, expires, domain, path and the
		/// secure flag unchanged.
		/// </summary>
		public delegate void OnSetCookieHandler(object sender, RestSetCookieEventArgs e);
		[Description("Fired for every cookie set by the server.")]
		public event OnSetCookieHandler OnSetCookie;

		public delegate void OnSpecialSectionHandler(object sender, RestSpecialSectionEventArgs e);
		[Description("Fired when a special section is encountered.")]
		public event OnSpecialSectionHandler OnSpecialSection;

		public delegate void OnStartElementHandler(object sender, RestStartElementEventArgs e);
		[Description("Fired when a begin-element tag is encountered in the document.")]
		public event OnStartElementHandler OnStartElement;

		public delegate void OnStartPrefixMappingHandler(object sender, RestStartPrefixMappingEventArgs e);
		[Description("Fired when entering the scope of a namespace declaration.")]
		public event OnStartPrefixMappingHandler OnStartPrefixMapping;

		/// <summary>
		/// This is the component's DefaultEvent, the one the designer wires first.
		/// </summary>
		public delegate void OnStatusHandler(object sender, RestStatusEventArgs e);
		[Description("Fired when the HTTP status line is received from the server.")]
		public event OnStatusHandler OnStatus;
		#endregion

		/// <summary>
		/// Checked on every event. Marshaling happens only if the control reports InvokeRequired,
		/// so calls already on the control's thread go direct.
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		[Browsable(true)]
		public System.Windows.Forms.Control InvokeThrough {
			get { return invokeThrough; }
			set { invokeThrough = value; }
		}

		/// <summary>
		///   Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			// Reads and writes the session's own sync-root setting through IEngineAccess. The
			// syncLock field is not touched.
			get { return ((IEngineAccess)session).GetSyncRoot(); }
			set { ((IEngineAccess)session).SetSyncRoot(value); }
		}

		#region FireEvent Methods
		/// <summary>
		///   Fires <see cref="OnCharacters">OnCharacters</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireCharacters(byte[] text) {
			// A shared pattern that every Fire method follows. With no subscribers nothing is
			// built or raised. Otherwise the args get the current session charset plus the
			// parameters, and the handler runs. Any handler exception is wrapped, reported through
			// OnError if subscribed, and stored with SetLastError instead of propagating to the
			// caller.
			if (OnCharacters != null) {
				RestCharactersEventArgs args = new RestCharactersEventArgs();
				// The charset is read from the session on every event, so a charset change between
				// events is reflected in later argument objects.
				args.Charset = ((IEngineAccess)session).GetCharset();
				// Only the array reference is stored, so a handler that writes into the bytes
				// changes the caller's buffer.
				args._TextB = text;
				try {
					// Marshaling needs both a control and a caller on another thread. A null
					// control or a call on the UI thread invokes the handlers directly.
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						// The shared lock is held for the whole marshaled call. Other code
						// synchronizing on syncLock, including the session, therefore waits until
						// the handler finishes.
						lock(syncLock) {
							// BeginInvoke queues the event delegate with sender and args on the
							// control's thread; the loop below then waits for it.
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnCharacters, new object[] {this, args});
							// Completion is polled, with NetworkHelpers.WaitMonitor(syncLock, 10)
							// called between checks, until the queued handler has run.
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							// EndInvoke ends the asynchronous call once IsCompleted is true.
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnCharacters(this, args);
				}				
				catch (Exception oee) {
					// The handler's exception becomes the inner exception with code -1. For
					// example, a handler throwing "bad data" yields "Error in OnCharacters event
					// handler: bad data".
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnCharacters event handler: " + oee.Message));
					// OnError is raised only when someone is subscribed. The error is stored on
					// the session by the next line in either case.
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					// Recording the error on the session lets the failure surface after the event
					// returns, since nothing is thrown back to the caller here.
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnComment">OnComment</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireComment(string text) {
			// Same pattern as FireCharacters, carrying the comment text as a string rather than
			// bytes.
			if (OnComment != null) {
				RestCommentEventArgs args = new RestCommentEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Text = text;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnComment, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnComment(this, args);
				}				
				catch (Exception oee) {
					// Example message for a handler throwing "x": "Error in OnComment event
					// handler: x".
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnComment event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnConnected">OnConnected</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			// Same dispatch pattern, passing the status code and description.
			if (OnConnected != null) {
				RestConnectedEventArgs args = new RestConnectedEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._StatusCode = statusCode;
				args._Description = description;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnConnected, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnConnected(this, args);
				}				
				catch (Exception oee) {
					// The code and text from this wrapper are what an OnError subscriber receives.
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnConnected event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnConnectionStatus">OnConnectionStatus</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			// Same dispatch pattern, passing the connection event name with the status code and
			// description.
			if (OnConnectionStatus != null) {
				RestConnectionStatusEventArgs args = new RestConnectionStatusEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._ConnectionEvent = connectionEvent;
				args._StatusCode = statusCode;
				args._Description = description;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnConnectionStatus, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnConnectionStatus(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnConnectionStatus event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnDisconnected">OnDisconnected</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			// Same dispatch pattern for the closing notification, passing the status code and
			// description.
			if (OnDisconnected != null) {
				RestDisconnectedEventArgs args = new RestDisconnectedEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._StatusCode = statusCode;
				args._Description = description;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnDisconnected, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnDisconnected(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnDisconnected event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnEndElement">OnEndElement</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndElement(string nameSpace, string element, string QName, bool isEmpty) {
			// Same dispatch pattern, passing namespace, local name, qualified name and the isEmpty
			// flag.
			if (OnEndElement != null) {
				RestEndElementEventArgs args = new RestEndElementEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Namespace = nameSpace;
				args._Element = element;
				args._QName = QName;
				args._IsEmpty = isEmpty;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnEndElement, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnEndElement(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnEndElement event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnEndPrefixMapping">OnEndPrefixMapping</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndPrefixMapping(string prefix) {
			// Same dispatch pattern, passing only the prefix that goes out of scope.
			if (OnEndPrefixMapping != null) {
				RestEndPrefixMappingEventArgs args = new RestEndPrefixMappingEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Prefix = prefix;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnEndPrefixMapping, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnEndPrefixMapping(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnEndPrefixMapping event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnError">OnError</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			// Unlike the other Fire methods, a throwing OnError handler is not reported through
			// FireError again. It is only stored with SetLastError, which stops the error
			// reporting from recursing.
			if (OnError != null) {
				RestErrorEventArgs args = new RestErrorEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._ErrorCode = errorCode;
				args._Description = description;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnError, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnError(this, args);
				}				
				catch (Exception oee) {
					// Example: an OnError handler throwing "oops" stores "Error in OnError event
					// handler: oops" on the session.
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnError event handler: " + oee.Message));
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnEvalEntity">OnEvalEntity</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEvalEntity(string entity, string[] value) {
			// value is an in/out parameter: element 0 goes in as the starting Value and receives
			// the handler's result.
			if (OnEvalEntity != null) {
				RestEvalEntityEventArgs args = new RestEvalEntityEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Entity = entity;
				// Element 0 is read before the try block. An empty array throws
				// IndexOutOfRangeException to the caller before any handler runs, and a null array
				// throws NullReferenceException.
				args._Value = value[0];
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnEvalEntity, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnEvalEntity(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnEvalEntity event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
				// The write-back happens after the try/catch, so a Value set before a handler
				// threw is still returned. With no subscribers, value[0] is left unchanged.
				value[0] = args._Value;
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnHeader">OnHeader</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			// Same dispatch pattern, passing one header field name and its value.
			if (OnHeader != null) {
				RestHeaderEventArgs args = new RestHeaderEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Field = field;
				args._Value = value;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnHeader, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnHeader(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnHeader event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnIgnorableWhitespace">OnIgnorableWhitespace</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireIgnorableWhitespace(string text) {
			// Same dispatch pattern, passing the whitespace text.
			if (OnIgnorableWhitespace != null) {
				RestIgnorableWhitespaceEventArgs args = new RestIgnorableWhitespaceEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Text = text;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnIgnorableWhitespace, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnIgnorableWhitespace(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnIgnorableWhitespace event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnMeta">OnMeta</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMeta(string text) {
			// Same dispatch pattern, passing the meta section text.
			if (OnMeta != null) {
				RestMetaEventArgs args = new RestMetaEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Text = text;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnMeta, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnMeta(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnMeta event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnPI">OnPI</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePI(string text) {
			// Same dispatch pattern, passing the processing instruction text.
			if (OnPI != null) {
				RestPIEventArgs args = new RestPIEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Text = text;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnPI, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnPI(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnPI event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnRedirect">OnRedirect</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireRedirect(string location, bool[] accept) {
			// accept is an in/out parameter: element 0 goes in as the starting Accept and receives
			// the handler's decision.
			if (OnRedirect != null) {
				RestRedirectEventArgs args = new RestRedirectEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Location = location;
				// As in FireEvalEntity, an empty or null array fails here, outside the try block,
				// so the exception reaches the caller.
				args._Accept = accept[0];
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnRedirect, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnRedirect(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnRedirect event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
				// The copy back runs even after a handler exception, so an Accept set before the
				// throw is kept.
				accept[0] = args._Accept;
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnSetCookie">OnSetCookie</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
			// Same dispatch pattern, passing all six cookie fields unchanged.
			if (OnSetCookie != null) {
				RestSetCookieEventArgs args = new RestSetCookieEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Name = name;
				args._Value = value;
				args._Expires = expires;
				args._Domain = domain;
				args._Path = path;
				args._Secure = secure;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnSetCookie, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnSetCookie(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnSetCookie event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnSpecialSection">OnSpecialSection</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSpecialSection(string sectionId, string text) {
			// Same dispatch pattern, passing the section identifier and its text.
			if (OnSpecialSection != null) {
				RestSpecialSectionEventArgs args = new RestSpecialSectionEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._SectionId = sectionId;
				args._Text = text;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnSpecialSection, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnSpecialSection(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnSpecialSection event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnStartElement">OnStartElement</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartElement(string nameSpace, string element, string QName, bool isEmpty) {
			// Same dispatch pattern as FireEndElement, with the same four values.
			if (OnStartElement != null) {
				RestStartElementEventArgs args = new RestStartElementEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Namespace = nameSpace;
				args._Element = element;
				args._QName = QName;
				args._IsEmpty = isEmpty;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnStartElement, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnStartElement(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnStartElement event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnStartPrefixMapping">OnStartPrefixMapping</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartPrefixMapping(string prefix, string URI) {
			// Same dispatch pattern, passing the prefix and the namespace URI it maps to.
			if (OnStartPrefixMapping != null) {
				RestStartPrefixMappingEventArgs args = new RestStartPrefixMappingEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._Prefix = prefix;
				args._URI = URI;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnStartPrefixMapping, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnStartPrefixMapping(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnStartPrefixMapping event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		
		/// <summary>
		///   Fires <see cref="OnStatus">OnStatus</see> event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string HTTPVersion, int statusCode, string description) {
			// Same dispatch pattern, passing the HTTP version, status code and description.
			if (OnStatus != null) {
				RestStatusEventArgs args = new RestStatusEventArgs();
				args.Charset = ((IEngineAccess)session).GetCharset();
				args._HTTPVersion = HTTPVersion;
				args._StatusCode = statusCode;
				args._Description = description;
				try {
					if ((this.invokeThrough != null) && this.invokeThrough.InvokeRequired) {
						lock(syncLock) {
							IAsyncResult res =
								this.invokeThrough.BeginInvoke(OnStatus, new object[] {this, args});
							while (!res.IsCompleted)
								NetworkHelpers.WaitMonitor(syncLock, 10);
							this.invokeThrough.EndInvoke(res);
						}
					}
					else OnStatus(this, args);
				}				
				catch (Exception oee) {
					ProtocolException yp = new ProtocolException(oee, -1,  ("Error in OnStatus event handler: " + oee.Message));
					if (OnError != null) {
						FireError(yp.GetErrorCode(), yp.GetMessageText());
					}
					session.SetLastError(yp);
				}
			}
		}
		#endregion
		#region Collections
		/// <summary> Collection of cookies. </summary>
		[Category("REST")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection of cookies.")]
		public HTTPCookieList Cookies {
			// Every read wraps session.GetCookies in a new HTTPCookieList, so a loop should keep
			// one instance in a local variable. A failure here throws BribeNexException, not
			// BribeNexRestException.
			get {
				try {
					return new HTTPCookieList(session.GetCookies(), false);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}
		#endregion
		#region Firewall
		/// <summary> A set of properties related to firewall access. </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("REST")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					// Settings are read through the ProxySocketClient view of the session. Null
					// settings give a null Firewall rather than an empty one.
					FileTransfer.ConnectionOptions val = ((ProxySocketClient)session).GetSettings();
					return (val == null) ? null : new Firewall(val);
				} catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					// Assigning null passes null through; otherwise the wrapped settings object
					// from Unwrap is handed to the session.
					session.SetSettings((value == null) ? null : value.Unwrap());
				} catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool HasFirewall() {
			// Goes through the property getter, so it can throw BribeNexRestException instead of
			// returning false.
			return (this.Firewall != null);
		}
		#endregion

		#region Namespaces
		/// <summary> A collection of namespaces in the current stack. </summary>
		[Category("REST")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("A collection of namespaces in the current stack.")]
		public XMLNamespaceList Namespaces {
			// A new XMLNamespaceList over session.GetRecords is built on each read, and failures
			// throw BribeNexException.
			get {
				try {
					return new XMLNamespaceList(session.GetRecords(), true);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}
		#endregion
		#region ParsedHeaders
		/// <summary> Collection of headers returned from the last request. </summary>
		[Category("REST")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders {
			get {
				try {
					// A new HeaderList over session.GetParsedHeaders is built on each read, and
					// failures throw BribeNexException.
					return new HeaderList(session.GetParsedHeaders(), true);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}
		#endregion
		#region Proxy
		/// <summary> A set of properties related to proxy access. </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("REST")]
		[Description("A set of properties related to proxy access.")]
		public Proxy Proxy {
			get {
				try {
					// Null proxy settings from the session give a null Proxy; otherwise they are
					// wrapped in a new Proxy object.
					FileTransfer.ConnectionSettings val = session.GetProxy();
					return (val == null) ? null : new Proxy(val);
				} catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					// Null is passed through to the session; otherwise the unwrapped settings
					// object is stored.
					session.SetProxy((value == null) ? null : value.Unwrap());
				} catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}
		
		/// <summary>
		/// Proxy is null only when session.GetProxy returns null. A ProtocolException from the
		/// getter surfaces as BribeNexRestException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool HasProxy() {
			return (this.Proxy != null);
		}
		#endregion
		#region XAttributes
		/// <summary> A collection of attributes of the current element. </summary>
		[Category("REST")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("A collection of attributes of the current element.")]
		public XMLAttributeList XAttributes {
			get {
				try {
					// A new XMLAttributeList over session.GetEntries is built on each read, and
					// failures throw BribeNexException.
					return new XMLAttributeList(session.GetEntries(), true);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}
		#endregion
		#region XChildren
		/// <summary> Collection of child elements of the current element. </summary>
		[Category("REST")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Collection of child elements of the current element.")]
		public XMLElementList XChildren {
			get {
				try {
					// A new XMLElementList over session.GetItems is built on each read, and
					// failures throw BribeNexException.
					return new XMLElementList(session.GetItems(), true);
				}
				catch (ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}
		#endregion

		#region Config Settings (not for design-time use)
		/// <summary> A list of acceptable MIME types for the request. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("A list of acceptable MIME types for the request.")]
		public string Accept {
			// The scalar properties from here on share one shape: forward to a session getter or
			// setter and rethrow ProtocolException as BribeNexRestException.
			get { 
				try {
			        return session.GetAccept();
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
			        session.SetAccept(value);
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}

		}

		/// <summary> The Authorization string to be sent to the server. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("The Authorization string to be sent to the server.")]
		public string Authorization {
			get { 
				try {
			        return session.GetAuthorization();
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
			        session.SetAuthorization(value);
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}

		}

		/// <summary> The authentication scheme to use when server authorization is required. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue(RestAuthSchemes.authBasic)]
		[Description("The authentication scheme to use when server authorization is required.")]
		public RestAuthSchemes AuthScheme {
			get { 
				try {
			        // Casting an int to an enum performs no range check, so a session value
			        // outside RestAuthSchemes comes back as an unnamed enum value.
			        return (RestAuthSchemes) session.GetAuthScheme();
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
			        // The enum's numeric value is what the session stores. The constructor's
			        // SetAuthScheme(0) supplies the starting value.
			        session.SetAuthScheme((int) value);
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}

		}

		/// <summary> When True, an internal object model of the XML document is created. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue(true)]
		[Description("When True, an internal object model of the XML document is created.")]
		public bool BuildDOM {
			get { 
				try {
			        // Read through session.IsOpen and written through session.SetMode; the
			        // constructor's SetMode(true) supplies the default.
			        return session.IsOpen();
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
			        session.SetMode(value);
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}

		}

		/// <summary> Shows whether the component is connected. </summary>
		[Browsable(false)]
		[Category("REST")]
		[DefaultValue(false)]
		[Description("Shows whether the component is connected.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Connected {
			get { 
				try {
					// Read through the ProxySocketClient view using ResetState, and written
					// through SetActive3 below.
					return ((ProxySocketClient)session).ResetState();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetActive3((bool)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> Content type for posts and puts. </summary>
		[Browsable(false)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("Content type for posts and puts.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ContentType {
			get { 
				try {
					return session.GetContentType();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetContentType((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> Determines what happens when the server issues a redirect. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue(RestFollowRedirects.frNever)]
		[Description("Determines what happens when the server issues a redirect.")]
		public RestFollowRedirects FollowRedirects {
			get { 
				try {
					// The getter casts without validation, just like AuthScheme. The constructor's
					// SetFollowRedirects(0) supplies the starting value.
					return (RestFollowRedirects) session.GetFollowRedirects();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetFollowRedirects((int)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The email address of the HTTP agent (optional). </summary>
		[Browsable(false)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("The email address of the HTTP agent (optional).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string From {
			get { 
				try {
					return session.GetFrom();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetFrom((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The HTTP method used for the request. </summary>
		[Browsable(false)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("The HTTP method used for the request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HTTPMethod {
			get { 
				try {
					return session.GetHttpMethod();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetHttpMethod((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The current status of the component. </summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("REST")]
		[DefaultValue(true)]
		[Description("The current status of the component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Idle {
			get { 
				try {
					// Read-only: no setter is defined, and the value comes from session.GetIdle.
					return session.GetIdle();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> A date determining the maximum age of the desired document. </summary>
		[Browsable(false)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("A date determining the maximum age of the desired document.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string IfModifiedSince {
			get { 
				try {
					return session.GetIfModifiedSince();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetIfModifiedSince((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The path to a local file for downloading.  If the file exists, it is overwritten. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("The path to a local file for downloading.  If the file exists, it is overwritten.")]
		public string LocalFile {
			get { 
				try {
					// Read through the ProtocolChannel view using AttachCurrentThread, and written
					// through SetOutputPath2, which the constructor initializes to an empty
					// string.
					return ((ProtocolChannel)session).AttachCurrentThread();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetOutputPath2((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The name of the local host or user-assigned IP interface through which connections are initiated or accepted. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
			get { 
				try {
					// Both directions use the session's RemoteHost members.
					return session.GetRemoteHost();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetRemoteHost((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> Other headers as determined by the user (optional). </summary>
		[Browsable(false)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("Other headers as determined by the user (optional).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OtherHeaders {
			get { 
				try {
					return session.GetOtherHeaders();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			// The setter goes through the TransferBase view of the session, while the getter uses
			// the session directly.
			set {
				try {
					((TransferBase)session).SetOtherHeaders((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> A password if authentication is to be used. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("A password if authentication is to be used.")]
		public string Password {
			get { 
				try {
					return session.GetPassword();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetPassword((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The data to post with the URL if the POST method is used. </summary>
		[Browsable(false)]
		[Category("REST")]
		[Description("The data to post with the URL if the POST method is used.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] PostDataB {
			get {
				try {
					return session.GetPostData();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					// The array is cloned before storing, so later changes to the caller's array
					// do not alter the data to be posted.
					session.SetPostData(value == null ? null : (byte[])(value.Clone()));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			
		}
		[DefaultValue("")]
		[Browsable(false)]
		[Category("REST")]
		[Description("The data to post with the URL if the POST method is used.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PostData {
			get {
				try {
					// The stored bytes are decoded with the session charset read at call time; the
					// byte view of the same data is PostDataB.
					return FileTransfer.TextCodec.DecodeText(session.GetPostData(), ((IEngineAccess)session).GetCharset());
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					// The text is encoded with the current session charset before being stored as
					// the same post data that PostDataB exposes.
					session.SetPostData(FileTransfer.TextCodec.EncodeText(value, ((IEngineAccess)session).GetCharset()));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}
		
		/// <summary>
		/// Stores only the part of value selected by offset and length, as computed by
		/// StringUtil.SafeSubarray.
		/// </summary>
		public void SetPostData(byte[] value, int offset, int length) {
			try {
				session.SetPostData(FileTransfer.StringUtil.SafeSubarray(value, offset, length));
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}

		/// <summary> Referer URL/document (optional). </summary>
		[Browsable(false)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("Referer URL/document (optional).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Referer {
			get { 
				try {
					return session.GetReferer();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetReferer((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The first line of the last server response. </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("The first line of the last server response.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string StatusLine {
			get { 
				try {
					return session.GetStatusLine();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> A timeout for the component. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue(60)]
		[Description("A timeout for the component.")]
		public int Timeout {
			get { 
				try {
					// Read through the TraceRecorder view with GetAttempts and written through
					// SetAttempts. The constructor sets 60 to match DefaultValue(60).
					return ((TraceRecorder)session).GetAttempts();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetAttempts((int)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The contents of the last response from the server. </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("REST")]
		[ReadOnly(true)]
		[Description("The contents of the last response from the server.")]
		public byte[] TransferredDataB {
			get { 
				try {
			        // Raw response bytes; TransferredData below decodes the same data to text.
			        return session.GetTransferredData();
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}

		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("The contents of the last response from the server.")]
		public string TransferredData {
			get { 
				try {
					// Decoded with the session charset at the time of reading, so it reflects the
					// charset current when it is read.
					return FileTransfer.TextCodec.DecodeText(session.GetTransferredData(), ((IEngineAccess)session).GetCharset());
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}

		}


		/// <summary> The maximum of bytes of data to be transferred. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue(0L)]
		[Description("The maximum of bytes of data to be transferred.")]
		public long TransferredDataLimit {
			get { 
				try {
			        // The constructor sets this to 0, matching DefaultValue(0L).
			        return session.GetTransferredDataLimit();
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
			        session.SetTransferredDataLimit(value);
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}

		}

		/// <summary> The full set of headers as received from the server. </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("REST")]
		[DefaultValue("")]
		[ReadOnly(true)]
		[Description("The full set of headers as received from the server.")]
		public string TransferredHeaders {
			get { 
				try {
			        // Read-only: the headers text comes from session.GetTransferredHeaders.
			        return session.GetTransferredHeaders();
				}catch(ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}

		}

		/// <summary> The URL to which information is posted. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("The URL to which information is posted.")]
		public string URL {
			get { 
				try {
					// Both directions use the session's Url members; the constructor starts it as
					// an empty string.
					return session.GetUrl();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetUrl((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> A user name if authentication is to be used. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("A user name if authentication is to be used.")]
		public string User {
			get { 
				try {
					// Both directions use the session's User members; the constructor starts it as
					// an empty string.
					return session.GetUser();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetUser((string)(value));
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> When True, the parser checks that the document consists of well-formed XML. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue(true)]
		[Description("When True, the parser checks that the document consists of well-formed XML.")]
		public bool Validate {
			get { 
				try {
					// Read through session.CheckReady and written through session.SetFlag, which
					// the constructor sets to true.
					return session.CheckReady();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetFlag(value);
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The name of the current element. </summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("XPath")]
		[DefaultValue("")]
		[Description("The name of the current element.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XElement {
			get { 
				try {
					// Comes from session.GetCurrent, while the XPath setter writes through
					// session.SetCurrent. Follow these session members when tracing, not the
					// property names.
					return session.GetCurrent();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> An XPath to check the server response for errors. </summary>
		[Browsable(true)]
		[Category("REST")]
		[DefaultValue("")]
		[Description("An XPath to check the server response for errors.")]
		public string XErrorPath {
			get { 
				try {
					// Read and written through the session's PendingName members, which the
					// constructor starts as an empty string.
					return session.GetPendingName();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetPendingName(value);
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The namespace of the current element. </summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("XPath")]
		[DefaultValue("")]
		[Description("The namespace of the current element.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XNamespace {
			get { 
				try {
					// Read-only value from session.GetHeader.
					return session.GetHeader();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The parent of the current element. </summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("XPath")]
		[DefaultValue("")]
		[Description("The parent of the current element.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XParent {
			get { 
				try {
					// Read-only value from session.GetStatus.
					return session.GetStatus();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> Provides a way to point to a specific element in the response. </summary>
		[Browsable(true)]
		[Category("XPath")]
		[DefaultValue("")]
		[Description("Provides a way to point to a specific element in the response.")]
		public string XPath {
			get { 
				try {
					// Read through session.GetLabel, while the setter below writes through
					// session.SetCurrent.
					return session.GetLabel();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
			set {
				try {
					session.SetCurrent(value);
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> The prefix of the current element. </summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("XPath")]
		[DefaultValue("")]
		[Description("The prefix of the current element.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XPrefix {
			get { 
				try {
					// Read-only value from session.GetMessage.
					return session.GetMessage();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		/// <summary> A snapshot of the current element in the document. </summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("XPath")]
		[DefaultValue("")]
		[Description("A snapshot of the current element in the document.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XSubTree {
			get { 
				try {
					// Read-only value from session.GetDetail.
					return session.GetDetail();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}


		/// <summary> The text of the current element. </summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("XPath")]
		[DefaultValue("")]
		[Description("The text of the current element.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XText {
			get { 
				try {
					// Read-only value from session.GetDescription.
					return session.GetDescription();
				}
				catch (ProtocolException e) {
					throw new BribeNexRestException(e);
				}
			}
		}

		#endregion


		#region Methods

		/// <summary>
		/// Every public method begins with this guard. If the constructor left licensing unsettled,
		/// the first call passes runtimeLicense, possibly null, to LicenseStore.U and sets the
		/// flag, so later calls skip it. The call itself is then forwarded, and ProtocolException
		/// is rethrown as BribeNexRestException.
		/// </summary>
		public void AddCookie(string cookieName, string cookieValue) {
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			try {
				session.AddCookie(cookieName, cookieValue);
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}


		/// <summary> Fetches the value of the specified attribute for the current element. </summary>
		public string Attr(string attrName) {
			// After the license guard, the attribute value comes from session.GetValue for the
			// given name.
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			try {
				return session.GetValue(attrName);
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}


		/// <summary> Sets or retrieves a configuration setting. </summary>
		public string Config(string configurationString) {
			// The guard runs even for the empty-string query below, so licensing is settled before
			// any configuration read.
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			// An empty string returns ConfigDefaults.U() without consulting the session. A null
			// string is not equal to "" and goes to the session.
			if (configurationString == "")
				return ConfigDefaults.U();
			try {
				// All other strings are passed unchanged to the session's Config through
				// IEngineAccess, and its result is returned.
				return ((IEngineAccess)session).Config(configurationString);
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}
		

		/// <summary> Sends the DELETE method to the server. </summary>
		public void Delete(string URL) {
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// The URL argument goes straight to session.Delete.
				session.Delete(URL);
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}
		

		/// <summary> Allows the component to process events received from a remote host. </summary>
		public void DoEvents() {
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			// Forwards to WaitBriefly through the TraceRecorder view of the session.
			try {
				((TraceRecorder)session).WaitBriefly();
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}
		

		/// <summary> Sends the GET method to the server. </summary>
		public void Get(string URL) {
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// The GET request is sent through session.SendUser with the given URL.
				session.SendUser(URL);
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}
		

		/// <summary> Checks to see if the specified XPath exists in the response. </summary>
		public bool HasXPath(string xpath) {
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// The result is session.HasKey for the given path; a ProtocolException becomes
				// BribeNexRestException rather than false.
				return session.HasKey(xpath);
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}
		

		/// <summary> Interrupt the current method. </summary>
		public void Interrupt() {
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// Forwards to session.Terminate.
				session.Terminate();
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}
		

		/// <summary> Sends the POST method to the server. </summary>
		public void Post(string URL) {
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// The POST request is sent through session.SendPassword with the given URL.
				session.SendPassword(URL);
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}
		

		/// <summary> Sends the PUT method to the server. </summary>
		public void Put(string URL) {
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// The PUT request is sent through session.SendCommand with the given URL.
				session.SendCommand(URL);
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}
		

		/// <summary> Reset the REST client. </summary>
		public void Reset() {
			if (licenseChecked == false) {
				LicenseStore.U(34, typeof(Rest), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// Forwards to session.Initialize; the license field and licenseChecked are left as
				// they are.
				session.Initialize();
			}
			catch (ProtocolException e) {
				throw new BribeNexRestException(e);
			}
		}
		

		#endregion

    }
}
}
