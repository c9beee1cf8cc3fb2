/*
 * Wraps a FileTransfer.TransferSession in a designer-visible Component that builds, sends and
 * reads SOAP packets, and raises the session's progress and result notifications as .NET events.
 * Nearly every property and method forwards to one session member and turns a
 * FileTransfer.ProtocolException into a BribeNexSoapException; the five collection properties use
 * BribeNexException instead. The component is passed to the session as its listener, and each
 * public Fire method fills an event-args object and calls the handler, either directly or
 * marshalled through the InvokeThrough control while holding the lock object it shares with the
 * session. Licensing is settled in the constructor, or lazily on the first public method call when
 * only the design-time license was validated.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;
#pragma warning disable 1591

using System.Windows.Forms;
using System.Drawing.Design;

namespace nsoftware.BribeNex {
	/// <summary>
	/// OnTransfer is the event a designer double-click wires up, and SoapExtraValues is the
	/// provider LicenseManager.Validate consults in the constructor when neither an engine license
	/// nor a runtime key is present.
	/// </summary>
	[DefaultEvent("OnTransfer")]
  [LicenseProvider(typeof(SoapExtraValues))]
  public class Soap : Component  , FileTransfer.ISessionListener {
		/// <summary>
		/// Every property, method and Fire helper goes through this session, so it must exist
		/// before any of them is used; the constructor creates it and Dispose disposes it.
		/// </summary>
		private FileTransfer.TransferSession m_session;
		/// <summary>
		/// One lock object, created in the constructor and handed to the session, so the session
		/// and the Fire helpers' cross-thread marshalling serialize on the same monitor.
		/// </summary>
		private object m_syncObject;
		/// <summary>
		/// Runtime key from the constructor or the RuntimeLicense setter; it may stay null, and it
		/// is the key the lazy check in the public methods validates.
		/// </summary>
		private string m_runtimeLicense;
		/// <summary>
		/// True once a license is accepted; when false, the next public method call validates
		/// m_runtimeLicense and sets it, so each instance validates at most once after a success.
		/// </summary>
		private bool m_licenseChecked;
		/// <summary>
		/// Set only when LicenseManager.Validate is reached in the constructor; DisposeInternal
		/// disposes and clears it.
		/// </summary>
		private System.ComponentModel.License m_license;
		/// <summary>
		/// Each event has a public delegate type and a private backing field; the explicit add and
		/// remove accessors below combine into these fields, and the Fire methods read them.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, SoapConnectedEventArgs e);
		private OnConnectedHandler m_onConnected;
		public delegate void OnConnectionStatusHandler(object sender, SoapConnectionStatusEventArgs e);
		private OnConnectionStatusHandler m_onConnectionStatus;
		public delegate void OnDisconnectedHandler(object sender, SoapDisconnectedEventArgs e);
		private OnDisconnectedHandler m_onDisconnected;
		public delegate void OnEndTransferHandler(object sender, SoapEndTransferEventArgs e);
		private OnEndTransferHandler m_onEndTransfer;
		public delegate void OnErrorHandler(object sender, SoapErrorEventArgs e);
		private OnErrorHandler m_onError;
		public delegate void OnHeaderHandler(object sender, SoapHeaderEventArgs e);
		private OnHeaderHandler m_onHeader;
		public delegate void OnRedirectHandler(object sender, SoapRedirectEventArgs e);
		private OnRedirectHandler m_onRedirect;
		public delegate void OnSetCookieHandler(object sender, SoapSetCookieEventArgs e);
		private OnSetCookieHandler m_onSetCookie;
		public delegate void OnStartTransferHandler(object sender, SoapStartTransferEventArgs e);
		private OnStartTransferHandler m_onStartTransfer;
		public delegate void OnStatusHandler(object sender, SoapStatusEventArgs e);
		private OnStatusHandler m_onStatus;
		public delegate void OnTransferHandler(object sender, SoapTransferEventArgs e);
		private OnTransferHandler m_onTransfer;
		/// <summary>
		/// When set, the Fire helpers marshal handler calls onto this control's thread whenever
		/// InvokeRequired is true; when null, handlers run on the thread that calls the Fire
		/// method.
		/// </summary>
		private Control m_invokeThrough;
		/// <summary>
		/// The parameterless, key-only and container-only constructors all funnel into the
		/// two-argument constructor with null for whatever they omit.
		/// </summary>
		public Soap() : this(null, null)
		{
		}
		public Soap(string rtk) : this(null, rtk)
		{
		}
		public Soap(IContainer container) : this(container, null)
		{
		}
		/// <summary>
		/// Registers with the container, builds the session and stores its defaults, then settles
		/// licensing by the first of three routes that applies: an engine-wide license, an explicit
		/// runtime key, or the design-time LicenseManager check.
		/// </summary>
		public Soap(IContainer container, string rtk) {
			this.m_licenseChecked = false;
			// Adding to the container first means the container disposes this component with the
			// rest, which ends in DisposeInternal.
			if (container != null) {
				container.Add(this);
			}
			// Any ProtocolException from a default setter is swallowed, so construction continues;
			// the setters after the one that threw are then skipped and their properties keep
			// whatever the session holds.
			try {
				this.m_syncObject = new object();
				// The component itself is the listener and m_syncObject is shared, so the session
				// and the Fire helpers lock on the same object.
				this.m_session = new FileTransfer.TransferSession(this, this.m_syncObject);
				// Empty strings and zeros match the DefaultValue attributes on the string
				// properties and on TransferredDataLimit, so the designer treats a fresh instance
				// as unchanged.
				this.m_session.SetAccept("");
				this.m_session.SetFullPath("");
				this.m_session.SetAuthorization("");
				this.m_session.SetAuthScheme(0);
				this.m_session.SetFollowRedirects(0);
				this.m_session.SetOutputPath2("");
				this.m_session.SetFileName("");
				this.m_session.SetDirectory("");
				this.m_session.SetPassword("");
				// SOAPEncoding's initial value comes from the string table; its getter reads back
				// GetTarget.
				this.m_session.SetTarget(StringTable.StringTable.Get(354524));
				// This is the value the Timeout property reads and writes, and 60 matches its
				// DefaultValue(60).
				this.m_session.SetAttempts(60);
				this.m_session.SetTransferLimit(0L);
				this.m_session.SetUrl("");
				this.m_session.SetUser("");
				this.m_session.SetCoreLine("");
			}
			catch (FileTransfer.ProtocolException)
			{
			}
			// With the engine already licensed, the flag is set and the method returns, skipping
			// both the runtime key and LicenseManager; the key, if given, is not stored.
			if (FileTransfer.IEngineAccess.IsLicensed())
			{
				this.m_licenseChecked = true;
				return;
			}
			// A non-null runtime key is kept for RuntimeLicense and checked at once against
			// product id 55; if ValidateKey throws, construction fails and the flag is never set.
			if (rtk != null)
			{
				this.m_runtimeLicense = rtk;
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), rtk);
				this.m_licenseChecked = true;
				return;
			}
			// Reached only with no engine license and no key; m_licenseChecked stays false, so the
			// first public method call also runs ValidateKey with m_runtimeLicense.
			this.m_license = LicenseManager.Validate(typeof(Soap), this);
		}
		/// <summary>
		/// Releases the license object first and nulls it so a second call skips it; the session is
		/// disposed but the field keeps its reference.
		/// </summary>
		private void DisposeInternal() {
			if (this.m_license != null)
			{
				this.m_license.Dispose();
				this.m_license = null;
			}
			if (this.m_session != null)
			{
				this.m_session.Dispose();
			}
		}
		/// <summary>
		/// Hidden from the property grid yet serialized by content, so a key typed into code or
		/// derived at design time is persisted with the form.
		/// </summary>
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("SOAP")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			get {
				string result;
				// A non-empty cached key is returned as is, so the saved-key lookup runs at most
				// once per instance once it succeeds.
				if (this.m_runtimeLicense != null && this.m_runtimeLicense.Length > 0)
				{
					result = this.m_runtimeLicense;
				}
				else
				{
					// Asks the license store for the key saved for product 55; flags is passed by
					// reference and then ignored, and any exception leaves the field as it was.
					try
					{
						int flags = 0;
						this.m_runtimeLicense = FileTransfer.LicenseStore.GetSavedKey(55, typeof(Soap), ref flags);
					}
					catch (Exception)
					{
					}
					// Never returns null: when no key was cached or found the getter yields an
					// empty string, matching DefaultValue("").
					result = ((this.m_runtimeLicense != null) ? this.m_runtimeLicense : "");
				}
				return result;
			}
			set {
				// A null or empty value does not clear an existing key; it is simply ignored by
				// this branch.
				if (value != null && value.Length > 0)
				{
					this.m_runtimeLicense = value;
				}
				// Assigning the value that equals this string-table entry clears the cache, so the
				// next get looks up the saved key again.
				if (value == StringTable.StringTable.Get(19368))
				{
					this.m_runtimeLicense = null;
				}
			}
		}
		/// <summary>
		/// The finally block runs base.Dispose even if releasing the license or the session throws,
		/// so container removal and the Disposed event still happen.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				this.DisposeInternal();
			}
			finally {
				base.Dispose(disposing);
			}
		}
		/// <summary>
		/// Read-only in practice: the getter returns a fixed string-table entry and the setter
		/// discards its value, which lets the designer assign the property without effect, while
		/// the Editor attribute supplies the grid's about-box editor.
		/// </summary>
		[Description("Information about the component. Click to visit the product web page.")]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutSoapTypeEditor), typeof(UITypeEditor))]
		[DefaultValue("IP*Works! V9 - www.vendor.example")]
		public string About {
			get {
				return StringTable.StringTable.Get(112638);
			}
			set {
			}
		}
		/// <summary>
		/// Synchronized accessors lock on this instance, so concurrent subscriptions cannot lose
		/// each other; the Fire helpers read the field without that lock, relying on delegates
		/// being immutable.
		/// </summary>
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected {
			// Delegate.Combine with a null field returns the new handler alone, so the first
			// subscription needs no special case.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onConnected = (OnConnectedHandler)Delegate.Combine(this.m_onConnected, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onConnected = (OnConnectedHandler)Delegate.Remove(this.m_onConnected, value);
			}
		}
		/// <summary>
		/// Same synchronized combine and remove pattern as OnConnected, over m_onConnectionStatus.
		/// </summary>
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onConnectionStatus = (OnConnectionStatusHandler)Delegate.Combine(this.m_onConnectionStatus, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onConnectionStatus = (OnConnectionStatusHandler)Delegate.Remove(this.m_onConnectionStatus, value);
			}
		}
		/// <summary>
		/// Same pattern, over m_onDisconnected.
		/// </summary>
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onDisconnected = (OnDisconnectedHandler)Delegate.Combine(this.m_onDisconnected, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onDisconnected = (OnDisconnectedHandler)Delegate.Remove(this.m_onDisconnected, value);
			}
		}
		/// <summary>
		/// Same pattern, over m_onEndTransfer.
		/// </summary>
		[Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onEndTransfer = (OnEndTransferHandler)Delegate.Combine(this.m_onEndTransfer, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onEndTransfer = (OnEndTransferHandler)Delegate.Remove(this.m_onEndTransfer, value);
			}
		}
		/// <summary>
		/// OnError is also raised from the catch block of every other Fire helper, so a subscriber
		/// here sees exceptions thrown by other handlers.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onError = (OnErrorHandler)Delegate.Combine(this.m_onError, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onError = (OnErrorHandler)Delegate.Remove(this.m_onError, value);
			}
		}
		/// <summary>
		/// Same pattern, over m_onHeader.
		/// </summary>
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onHeader = (OnHeaderHandler)Delegate.Combine(this.m_onHeader, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onHeader = (OnHeaderHandler)Delegate.Remove(this.m_onHeader, value);
			}
		}
		/// <summary>
		/// Same pattern; a handler can change the Accept value that FireRedirect copies back to its
		/// caller.
		/// </summary>
		[Description("Fired when a redirection is received from the server.")]
		public event OnRedirectHandler OnRedirect {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onRedirect = (OnRedirectHandler)Delegate.Combine(this.m_onRedirect, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onRedirect = (OnRedirectHandler)Delegate.Remove(this.m_onRedirect, value);
			}
		}
		/// <summary>
		/// Same pattern, over m_onSetCookie.
		/// </summary>
		[Description("Fired for every cookie set by the server.")]
		public event OnSetCookieHandler OnSetCookie {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onSetCookie = (OnSetCookieHandler)Delegate.Combine(this.m_onSetCookie, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onSetCookie = (OnSetCookieHandler)Delegate.Remove(this.m_onSetCookie, value);
			}
		}
		/// <summary>
		/// Same pattern, over m_onStartTransfer.
		/// </summary>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onStartTransfer = (OnStartTransferHandler)Delegate.Combine(this.m_onStartTransfer, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onStartTransfer = (OnStartTransferHandler)Delegate.Remove(this.m_onStartTransfer, value);
			}
		}
		/// <summary>
		/// Same pattern, over m_onStatus.
		/// </summary>
		[Description("Fired when the HTTP status line is received from the server.")]
		public event OnStatusHandler OnStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onStatus = (OnStatusHandler)Delegate.Combine(this.m_onStatus, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onStatus = (OnStatusHandler)Delegate.Remove(this.m_onStatus, value);
			}
		}
		/// <summary>
		/// Same pattern, over m_onTransfer.
		/// </summary>
		[Description("Fired while the response transfers.")]
		public event OnTransferHandler OnTransfer {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this.m_onTransfer = (OnTransferHandler)Delegate.Combine(this.m_onTransfer, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this.m_onTransfer = (OnTransferHandler)Delegate.Remove(this.m_onTransfer, value);
			}
		}
		/// <summary>
		/// Plain field access with no validation; a control that has no handle yet still counts,
		/// and the check happens per event through InvokeRequired.
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		[Browsable(true)]
		public Control InvokeThrough {
			get {
				return this.m_invokeThrough;
			}
			set {
				this.m_invokeThrough = value;
			}
		}
		/// <summary>
		/// Delegates both directions to the session through IEngineAccess, so the value is the
		/// session's sync root, not m_syncObject unless the session makes them the same.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			get {
				return ((FileTransfer.IEngineAccess)this.m_session).GetSyncRoot();
			}
			set {
				((FileTransfer.IEngineAccess)this.m_session).SetSyncRoot(value);
			}
		}
		/// <summary>
		/// Raises OnConnected; the other Fire helpers follow the same steps. With no subscriber it
		/// returns at once and builds no args. Otherwise it fills the args, runs the handler on the
		/// caller's thread or through InvokeThrough, and turns any handler exception into a
		/// ProtocolException that goes to OnError and then to the session.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			// The null test also avoids the GetCharset call when nobody listens.
			if (this.m_onConnected != null)
			{
				SoapConnectedEventArgs soapConnectedEventArgs = new SoapConnectedEventArgs();
				// Charset is read from the session at fire time, so handlers decode strings with
				// the session's current setting.
				soapConnectedEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapConnectedEventArgs._StatusCode = statusCode;
				soapConnectedEventArgs._Description = description;
				try
				{
					// Marshalling happens only when a control is set and reports that the current
					// thread is not its owner; on the UI thread the handler is called directly,
					// which avoids waiting on itself.
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						// The shared lock is held for the whole marshalled call, so the session
						// cannot interleave other work on this object until the handler has
						// finished.
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onConnected, new object[] { this, soapConnectedEventArgs });
							// Polls the async result, waiting on m_syncObject with a value of 10
							// between checks, until the UI thread has run the handler; the call is
							// therefore synchronous from the session's point of view.
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							// EndInvoke rethrows an exception raised by the marshalled handler,
							// which sends it to the catch block below just like a direct call.
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						// Direct path: the handler runs on the calling thread, and its exceptions
						// go straight to the catch block.
						this.m_onConnected(this, soapConnectedEventArgs);
					}
				}
				catch (Exception ex)
				{
					// Wraps the handler's exception with error code -1 and a message made of a
					// string-table prefix followed by the original text.
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						// OnError is raised before the session learns of the failure; FireError is
						// called only when OnError has a subscriber.
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					// The session always receives the wrapped error, whether or not OnError was
					// raised.
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// Same steps as FireConnected, adding the connection event name to the args.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			if (this.m_onConnectionStatus != null)
			{
				SoapConnectionStatusEventArgs soapConnectionStatusEventArgs = new SoapConnectionStatusEventArgs();
				soapConnectionStatusEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapConnectionStatusEventArgs._ConnectionEvent = connectionEvent;
				soapConnectionStatusEventArgs._StatusCode = statusCode;
				soapConnectionStatusEventArgs._Description = description;
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onConnectionStatus, new object[] { this, soapConnectionStatusEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onConnectionStatus(this, soapConnectionStatusEventArgs);
					}
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// Same steps as FireConnected, with the disconnect status code and description.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			if (this.m_onDisconnected != null)
			{
				SoapDisconnectedEventArgs soapDisconnectedEventArgs = new SoapDisconnectedEventArgs();
				soapDisconnectedEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapDisconnectedEventArgs._StatusCode = statusCode;
				soapDisconnectedEventArgs._Description = description;
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onDisconnected, new object[] { this, soapDisconnectedEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onDisconnected(this, soapDisconnectedEventArgs);
					}
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// Same steps as FireConnected; only the transfer direction is passed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (this.m_onEndTransfer != null)
			{
				SoapEndTransferEventArgs soapEndTransferEventArgs = new SoapEndTransferEventArgs();
				soapEndTransferEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapEndTransferEventArgs._Direction = direction;
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onEndTransfer, new object[] { this, soapEndTransferEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onEndTransfer(this, soapEndTransferEventArgs);
					}
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// Same marshalling as the other helpers, but its catch block never calls FireError again,
		/// so an exception in an OnError handler cannot recurse; it only reaches the session.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (this.m_onError != null)
			{
				SoapErrorEventArgs soapErrorEventArgs = new SoapErrorEventArgs();
				soapErrorEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapErrorEventArgs._ErrorCode = errorCode;
				soapErrorEventArgs._Description = description;
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onError, new object[] { this, soapErrorEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onError(this, soapErrorEventArgs);
					}
				}
				catch (Exception ex)
				{
					// Errors thrown by OnError handlers are wrapped the same way and reported only
					// to the session.
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// Same steps as FireConnected, once per header field and value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (this.m_onHeader != null)
			{
				SoapHeaderEventArgs soapHeaderEventArgs = new SoapHeaderEventArgs();
				soapHeaderEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapHeaderEventArgs._Field = field;
				soapHeaderEventArgs._Value = value;
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onHeader, new object[] { this, soapHeaderEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onHeader(this, soapHeaderEventArgs);
					}
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// The single-element accept array carries an in-out flag: its value seeds the args, a
		/// handler may change it, and it is written back afterwards.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireRedirect(string location, bool[] accept) {
			if (this.m_onRedirect != null)
			{
				SoapRedirectEventArgs soapRedirectEventArgs = new SoapRedirectEventArgs();
				soapRedirectEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapRedirectEventArgs._Location = location;
				// accept must have at least one element; a null or empty array throws here, before
				// the try block.
				soapRedirectEventArgs._Accept = accept[0];
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onRedirect, new object[] { this, soapRedirectEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onRedirect(this, soapRedirectEventArgs);
					}
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					this.m_session.ReportEventError(ex2);
				}
				// Written back after the catch too, so a change a handler made before throwing
				// still reaches the caller. Example: accept[0] is true, the handler sets Accept to
				// false, so accept[0] becomes false. With no subscriber the array is left
				// untouched.
				accept[0] = soapRedirectEventArgs._Accept;
			}
		}
		/// <summary>
		/// Same steps as FireConnected; all six cookie attributes are copied into the args
		/// unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
			if (this.m_onSetCookie != null)
			{
				SoapSetCookieEventArgs soapSetCookieEventArgs = new SoapSetCookieEventArgs();
				soapSetCookieEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapSetCookieEventArgs._Name = name;
				soapSetCookieEventArgs._Value = value;
				soapSetCookieEventArgs._Expires = expires;
				soapSetCookieEventArgs._Domain = domain;
				soapSetCookieEventArgs._Path = path;
				soapSetCookieEventArgs._Secure = secure;
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onSetCookie, new object[] { this, soapSetCookieEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onSetCookie(this, soapSetCookieEventArgs);
					}
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// Same steps as FireConnected; only the direction is passed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (this.m_onStartTransfer != null)
			{
				SoapStartTransferEventArgs soapStartTransferEventArgs = new SoapStartTransferEventArgs();
				soapStartTransferEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapStartTransferEventArgs._Direction = direction;
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onStartTransfer, new object[] { this, soapStartTransferEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onStartTransfer(this, soapStartTransferEventArgs);
					}
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// Same steps as FireConnected, with the HTTP version, status code and description from the
		/// status line.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string HTTPVersion, int statusCode, string description) {
			if (this.m_onStatus != null)
			{
				SoapStatusEventArgs soapStatusEventArgs = new SoapStatusEventArgs();
				soapStatusEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapStatusEventArgs._HTTPVersion = HTTPVersion;
				soapStatusEventArgs._StatusCode = statusCode;
				soapStatusEventArgs._Description = description;
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onStatus, new object[] { this, soapStatusEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onStatus(this, soapStatusEventArgs);
					}
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// Same steps as FireConnected; bytesTransferred is a long, so counts beyond int range pass
		/// through intact.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone) {
			if (this.m_onTransfer != null)
			{
				SoapTransferEventArgs soapTransferEventArgs = new SoapTransferEventArgs();
				soapTransferEventArgs.Charset = ((FileTransfer.IEngineAccess)this.m_session).GetCharset();
				soapTransferEventArgs._Direction = direction;
				soapTransferEventArgs._BytesTransferred = bytesTransferred;
				soapTransferEventArgs._PercentDone = percentDone;
				try
				{
					if (this.m_invokeThrough != null && this.m_invokeThrough.InvokeRequired)
					{
						object obj = this.m_syncObject;
						lock (obj)
						{
							IAsyncResult asyncResult = this.m_invokeThrough.BeginInvoke(this.m_onTransfer, new object[] { this, soapTransferEventArgs });
							while (!asyncResult.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(this.m_syncObject, 10);
							}
							this.m_invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
					{
						this.m_onTransfer(this, soapTransferEventArgs);
					}
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException ex2 = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (this.m_onError != null)
					{
						FireError(ex2.GetErrorCode(), ex2.GetMessageText());
					}
					this.m_session.ReportEventError(ex2);
				}
			}
		}
		/// <summary>
		/// Hidden from the grid but serialized by content, so the designer persists the items of
		/// the returned list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection of cookies.")]
		[Browsable(false)]
		[Category("SOAP")]
		public HTTPCookieList Cookies {
			get {
				HTTPCookieList result;
				try
				{
					// Each read builds a new HTTPCookieList over the session's list, so the
					// wrapper object differs between reads; the false flag differs from the true
					// passed by ParsedHeaders and XAttributes.
					result = new HTTPCookieList(this.m_session.GetCookieList(), false);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Visible in the grid and serialized by content; the object comes from the session's
		/// settings through a ProxySocketClient view of it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("SOAP")]
		[Description("A set of properties related to firewall access.")]
		[Browsable(true)]
		public Firewall Firewall {
			get {
				FileTransfer.ConnectionOptions options;
				Firewall result;
				try
				{
					// A null settings object yields a null Firewall instead of an empty wrapper.
					options = ((FileTransfer.ProxySocketClient)this.m_session).GetSettings();
					result = ((options != null) ? new Firewall(options) : null);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					// Null is passed through as null; otherwise the wrapper's underlying settings
					// go to the session.
					this.m_session.SetSettings((value != null) ? value.Unwrap() : null);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Designer convention: Firewall is written to generated code only when the getter returns
		/// non-null, and the getter can throw BribeNexSoapException here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return (Firewall != null);
		}
		/// <summary>
		/// Wraps the list the session returns from GetCookies; a new wrapper is made on each read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A collection of namespaces in the current stack.")]
		[Browsable(false)]
		[Category("SOAP")]
		public XMLNamespaceList Namespaces {
			get {
				XMLNamespaceList result;
				try
				{
					result = new XMLNamespaceList(this.m_session.GetCookies(), false);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Wraps the session's entry list; AddParam adds to the same store, and a new wrapper is
		/// made on each read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A collection of parameters for the SOAP Method.")]
		[Browsable(false)]
		[Category("SOAP")]
		public SOAPParamList Params {
			get {
				SOAPParamList result;
				try
				{
					result = new SOAPParamList(this.m_session.GetEntries(), false);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Serialized as Visible rather than Content and wrapped with the true flag, like
		/// XAttributes.
		/// </summary>
		[Browsable(false)]
		[Description("Collection of headers returned from the last request.")]
		[Category("SOAP")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public HeaderList ParsedHeaders {
			get {
				HeaderList result;
				try
				{
					result = new HeaderList(this.m_session.GetParsedHeaders(), true);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Same shape as Firewall, built from GetProxy; a null result from the session gives a null
		/// Proxy.
		/// </summary>
		[Description("A set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("SOAP")]
		[Browsable(true)]
		public Proxy Proxy {
			get {
				FileTransfer.ConnectionSettings settings;
				Proxy result;
				try
				{
					// Unlike Firewall, the proxy settings are read straight from the session
					// without a cast.
					settings = this.m_session.GetProxy();
					result = ((settings != null) ? new Proxy(settings) : null);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetProxy((value != null) ? value.Unwrap() : null);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Writes Proxy to designer code only when it is non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return Proxy != null;
		}
		/// <summary>
		/// Attributes of the element XPath currently selects, wrapped with the true flag and
		/// rebuilt on each read.
		/// </summary>
		[Description("A collection of attributes of the current element.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("SOAP")]
		public XMLAttributeList XAttributes {
			get {
				XMLAttributeList result;
				try
				{
					result = new XMLAttributeList(this.m_session.GetCoreList(), true);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// From here on the scalar properties are thin forwarders: each get or set calls one
		/// session member and rethrows its ProtocolException as BribeNexSoapException.
		/// </summary>
		[Category("SOAP")]
		[Description("A list of acceptable MIME types for the request.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Accept {
			get {
				string result;
				try
				{
					result = this.m_session.GetAccept();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetAccept(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Stored in the session's full-path slot; the constructor clears it to an empty string.
		/// </summary>
		[Description("The value of the SOAP-Action header.")]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("SOAP")]
		public string ActionURI {
			get {
				string result;
				try
				{
					result = this.m_session.GetFullPath();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetFullPath(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Forwards to the session's authorization value, emptied by the constructor.
		/// </summary>
		[Description("The Authorization string to be sent to the server.")]
		[DefaultValue("")]
		[Browsable(true)]
		[Category("SOAP")]
		public string Authorization {
			get {
				string result;
				try
				{
					result = this.m_session.GetAuthorization();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetAuthorization(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Stored in the session as an int; the getter casts back, so a number with no named member
		/// comes out as an unnamed SoapAuthSchemes value.
		/// </summary>
		[Description("The authentication scheme to use when server authorization is required.")]
		[DefaultValue(SoapAuthSchemes.authBasic)]
		[Category("SOAP")]
		[Browsable(true)]
		public SoapAuthSchemes AuthScheme {
			get {
				SoapAuthSchemes result;
				try
				{
					result = (SoapAuthSchemes)this.m_session.GetAuthScheme();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetAuthScheme((int)value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Hidden and never serialized; the getter reads ResetState through a ProxySocketClient
		/// view of the session, while the setter calls SetActive3.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		[Description("Shows whether the component is connected.")]
		[Category("SOAP")]
		[Browsable(false)]
		public bool Connected {
			get {
				bool result;
				try
				{
					result = ((FileTransfer.ProxySocketClient)this.m_session).ResetState();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetActive3(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Hidden from the grid and not serialized, so a value set in code is not written by the
		/// designer.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Category("SOAP")]
		[DefaultValue("text/xml")]
		[Description("Content type for SOAP request data.")]
		public string ContentType {
			get {
				string result;
				try
				{
					result = this.m_session.GetContentType();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetContentType(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// FaultActor, FaultCode and FaultString are read-only views of the last response's fault
		/// parts, taken from three different session readers.
		/// </summary>
		[Description("Actor of any faults returned by the SOAP server.")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("SOAP")]
		[DefaultValue("")]
		[Browsable(true)]
		public string FaultActor {
			get {
				string result;
				try
				{
					result = this.m_session.ReadSecondPart();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Read from the session's primary line.
		/// </summary>
		[Category("SOAP")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Description("Code of any faults returned by the SOAP server.")]
		[Browsable(true)]
		public string FaultCode {
			get {
				string result;
				try
				{
					result = this.m_session.ReadPrimaryLine();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Read from the session's first part.
		/// </summary>
		[ReadOnly(true)]
		[DefaultValue("")]
		[Description("Textual description of any faults returned by the SOAP server.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Category("SOAP")]
		public string FaultString {
			get {
				string result;
				try
				{
					result = this.m_session.ReadFirstPart();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Stored as an int like AuthScheme; the constructor stores 0.
		/// </summary>
		[Description("Determines what happens when the server issues a redirect.")]
		[DefaultValue(SoapFollowRedirects.frNever)]
		[Browsable(true)]
		[Category("SOAP")]
		public SoapFollowRedirects FollowRedirects {
			get {
				SoapFollowRedirects result;
				try
				{
					result = (SoapFollowRedirects)this.m_session.GetFollowRedirects();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetFollowRedirects((int)value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Read-only and not serialized, so it always reflects the session at read time.
		/// </summary>
		[Description("The current status of the component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[Browsable(true)]
		[Category("SOAP")]
		public bool Idle {
			get {
				bool result;
				try
				{
					result = this.m_session.IsIdle();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Forwards to the session's if-modified-since value; hidden and not serialized.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue("")]
		[Description("A date determining the maximum age of the desired document.")]
		[Category("SOAP")]
		public string IfModifiedSince {
			get {
				string result;
				try
				{
					result = this.m_session.GetIfModifiedSince();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetIfModifiedSince(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// The getter reads through a ProtocolChannel view with AttachCurrentThread, while the
		/// setter writes SetOutputPath2, the slot the constructor empties.
		/// </summary>
		[Category("SOAP")]
		[DefaultValue("")]
		[Description("The path to a local file for downloading.  If the file exists, it is overwritten.")]
		[Browsable(true)]
		public string LocalFile {
			get {
				string result;
				try
				{
					result = ((FileTransfer.ProtocolChannel)this.m_session).AttachCurrentThread();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetOutputPath2(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Maps to the session's remote-host getter and setter.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("SOAP")]
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public string LocalHost {
			get {
				string result;
				try
				{
					result = this.m_session.GetRemoteHost();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetRemoteHost(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// The method name lives in the session's file-name slot, emptied by the constructor.
		/// </summary>
		[Browsable(true)]
		[Category("SOAP")]
		[Description("The remote Method.")]
		[DefaultValue("")]
		public string Method {
			get {
				string result;
				try
				{
					result = this.m_session.GetFileName();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetFileName(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// The method URI lives in the session's directory slot, emptied by the constructor.
		/// </summary>
		[DefaultValue("")]
		[Description("The URI corresponding to the SOAP Method.")]
		[Browsable(true)]
		[Category("SOAP")]
		public string MethodURI {
			get {
				string result;
				try
				{
					result = this.m_session.GetDirectory();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetDirectory(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// The setter goes through a TransferBase view of the session, while the getter calls the
		/// session directly.
		/// </summary>
		[Description("Other headers as determined by the user (optional).")]
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("SOAP")]
		public string OtherHeaders {
			get {
				string result;
				try
				{
					result = this.m_session.GetOtherHeaders();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					((FileTransfer.TransferBase)this.m_session).SetOtherHeaders(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Forwards to the session's password, emptied by the constructor; hidden from neither grid
		/// nor designer.
		/// </summary>
		[Category("SOAP")]
		[Description("A password if authentication is to be used.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string Password {
			get {
				string result;
				try
				{
					result = this.m_session.GetPassword();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetPassword(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		[Description("A browser/server specific header line (optional).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Browsable(false)]
		[Category("SOAP")]
		public string Pragma {
			get {
				string result;
				try
				{
					result = this.m_session.GetPragma();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetPragma(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Forwards to the session's referer value; hidden and not serialized.
		/// </summary>
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("SOAP")]
		[Description("Referer URL/document (optional).")]
		public string Referer {
			get {
				string result;
				try
				{
					result = this.m_session.GetReferer();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetReferer(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Read-only: the first entry value of the session's entry store.
		/// </summary>
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Value returned by the SOAP Method.")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("SOAP")]
		public string ReturnValue {
			get {
				string result;
				try
				{
					result = this.m_session.GetFirstEntryValue();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Read and written through the session's target slot; the constructor seeds it from the
		/// string table.
		/// </summary>
		[DefaultValue("http://schemas.xmlsoap.org/soap/encoding/")]
		[Description("The type of SOAP Encoding used for SOAP requests.")]
		[Browsable(true)]
		[Category("SOAP")]
		public string SOAPEncoding {
			get {
				string result;
				try
				{
					result = this.m_session.GetTarget();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetTarget(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Forwards to the session's leading text.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("SOAP")]
		[Browsable(false)]
		[DefaultValue("")]
		[Description("Contents of the optional SOAP header sent to the server.")]
		public string SOAPHeader {
			get {
				string result;
				try
				{
					result = this.m_session.GetLeadingText();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetLeadingText(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// The whole packet as a string; setting it replaces the session's payload string.
		/// </summary>
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("Full contents of the SOAP packet.")]
		[Category("SOAP")]
		public string SOAPPacket {
			get {
				string result;
				try
				{
					result = this.m_session.GetPayloadString();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetPayloadString(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Read-only view of the session's status line; hidden and not serialized.
		/// </summary>
		[DefaultValue("")]
		[Category("SOAP")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The first line of the last server response.")]
		public string StatusLine {
			get {
				string result;
				try
				{
					result = this.m_session.GetStatusLine();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Read through a TraceRecorder view of the session but written directly; both go to the
		/// attempts value the constructor sets to 60.
		/// </summary>
		[Category("SOAP")]
		[Description("A timeout for the component.")]
		[Browsable(true)]
		[DefaultValue(60)]
		public int Timeout {
			get {
				int result;
				try
				{
					// The cast affects only which member is called; both sides act on the same
					// session object.
					result = ((FileTransfer.TraceRecorder)this.m_session).GetAttempts();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetAttempts(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Raw response bytes as the session returns them, with no decoding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Description("The contents of the last response from the server.")]
		[Browsable(false)]
		[Category("SOAP")]
		public byte[] TransferredDataB {
			get {
				byte[] result;
				try
				{
					result = this.m_session.GetTransferredData();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Fetches the same bytes as TransferredDataB and decodes them with the session charset on
		/// every read, so repeated reads decode again.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The contents of the last response from the server.")]
		[DefaultValue("")]
		[Browsable(false)]
		[Category("SOAP")]
		public string TransferredData {
			get {
				string result;
				try
				{
					// Because the charset is read at call time, changing it between reads changes
					// the decoded text of the same bytes.
					result = FileTransfer.TextCodec.DecodeText(this.m_session.GetTransferredData(), ((FileTransfer.IEngineAccess)this.m_session).GetCharset());
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Stored as a long; the constructor sets 0, matching DefaultValue(0L).
		/// </summary>
		[DefaultValue(0L)]
		[Description("The maximum of data to be transferred.")]
		[Browsable(true)]
		[Category("SOAP")]
		public long TransferredDataLimit {
			get {
				long result;
				try
				{
					result = this.m_session.GetTransferLimit();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetTransferLimit(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Read-only copy of the headers as the session received them; ParsedHeaders is the list
		/// form.
		/// </summary>
		[ReadOnly(true)]
		[Category("SOAP")]
		[DefaultValue("")]
		[Description("The full set of headers as received from the server.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string TransferredHeaders {
			get {
				string result;
				try
				{
					result = this.m_session.GetTransferredHeaders();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Forwards to the session's URL, emptied by the constructor.
		/// </summary>
		[Category("SOAP")]
		[Description("The URL to fetch.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string URL {
			get {
				string result;
				try
				{
					result = this.m_session.GetUrl();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetUrl(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Forwards to the session's user name, emptied by the constructor.
		/// </summary>
		[Category("SOAP")]
		[Browsable(true)]
		[Description("A user name if authentication is to be used.")]
		[DefaultValue("")]
		public string User {
			get {
				string result;
				try
				{
					result = this.m_session.GetUser();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetUser(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Stored as an int encoding mode; the getter's cast behaves as AuthScheme's does for
		/// numbers without a named member.
		/// </summary>
		[Category("SOAP")]
		[Browsable(true)]
		[Description("Format of data returned or set.")]
		[DefaultValue(SoapValueFormats.vfFullXML)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SoapValueFormats ValueFormat {
			get {
				SoapValueFormats result;
				try
				{
					// Not checked against the SoapValueFormats members.
					result = (SoapValueFormats)this.m_session.GetEncodingMode();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					this.m_session.SetEncodingMode((int)value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// XChildren, XElement, XNamespace, XParent, XPrefix and XText are read-only views of the
		/// element XPath selects; each maps to its own session getter.
		/// </summary>
		[DefaultValue(0)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Description("The number of children of the element pointed to by XPath.")]
		[Category("XPath")]
		public int XChildren {
			get {
				int result;
				try
				{
					result = this.m_session.GetCount();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Read from the session's host getter.
		/// </summary>
		[Category("XPath")]
		[Description("The name of the element pointed to by XPath.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[DefaultValue("")]
		[Browsable(true)]
		public string XElement {
			get {
				string result;
				try
				{
					result = this.m_session.GetHost();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Read from the session's core message.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("XPath")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The namespace of the element pointed to by XPath.")]
		public string XNamespace {
			get {
				string result;
				try
				{
					result = this.m_session.GetCoreMessage();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Read from the session's core target.
		/// </summary>
		[Description("The parent of the element pointed to by XPath.")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("XPath")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XParent {
			get {
				string result;
				try
				{
					result = this.m_session.GetCoreTarget();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// The getter reads GetCoreDetail while the setter calls SetCoreLine; setting it changes
		/// what the X views above return.
		/// </summary>
		[DefaultValue("")]
		[Category("XPath")]
		[Description("A path into the SOAPPacket received by the server.")]
		[Browsable(true)]
		public string XPath {
			get {
				string result;
				try
				{
					result = this.m_session.GetCoreDetail();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
			set {
				try
				{
					// The constructor empties this slot too.
					this.m_session.SetCoreLine(value);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
		}
		/// <summary>
		/// Read from the session's core output.
		/// </summary>
		[Category("XPath")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The prefix of the element pointed to by XPath.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XPrefix {
			get {
				string result;
				try
				{
					result = this.m_session.GetCoreOutput();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// Built on each read by the session's BuildOutput.
		/// </summary>
		[Description("The text of the element pointed to by XPath.")]
		[Browsable(true)]
		[Category("XPath")]
		[DefaultValue("")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XText {
			get {
				string result;
				try
				{
					result = this.m_session.BuildOutput();
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
				return result;
			}
		}
		/// <summary>
		/// All public methods start with the same lazy license check: the first call validates
		/// m_runtimeLicense for product 55 and sets the flag; if validation throws, the flag stays
		/// false, the session is not touched, and the next call validates again.
		/// </summary>
		public void AddCookie(string cookieName, string cookieValue) {
			if (!this.m_licenseChecked)
			{
				// m_runtimeLicense may still be null here when the constructor took the
				// LicenseManager route; that value is passed as is.
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				// Forwards the cookie to the session's cookie store.
				this.m_session.StoreCookie(cookieName, cookieValue);
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check, then adds the prefix and URI through the session.
		/// </summary>
		public void AddNamespace(string prefix, string namespaceURI) {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				this.m_session.AddNamespace(prefix, namespaceURI);
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check, then appends to the entry store that Params and Value read.
		/// </summary>
		public void AddParam(string paramName, string paramValue) {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				this.m_session.AddEntry(paramName, paramValue);
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check, then returns the session's ReadHeader result for the attribute name.
		/// </summary>
		public string Attr(string attrName) {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			string result;
			try
			{
				result = this.m_session.ReadHeader(attrName);
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
			return result;
		}
		/// <summary>
		/// Same license check, then calls the session's StartRequest.
		/// </summary>
		public void BuildPacket() {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				this.m_session.StartRequest();
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check first, even for the information query, so an unlicensed call throws
		/// before either branch.
		/// </summary>
		public string Config(string configurationString) {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			string result;
			// A string equal to this string-table entry is answered by ConfigDefaults.GetInfo
			// without the session, and that branch has no ProtocolException translation.
			if (configurationString == StringTable.StringTable.Get(411942))
			{
				result = FileTransfer.ConfigDefaults.GetInfo();
			}
			else
			{
				try
				{
					result = ((FileTransfer.IEngineAccess)this.m_session).Config(configurationString);
				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexSoapException(ex);
				}
			}
			return result;
		}
		/// <summary>
		/// Same license check, then WaitBriefly through a TraceRecorder view of the session.
		/// </summary>
		public void DoEvents() {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				((FileTransfer.TraceRecorder)this.m_session).WaitBriefly();
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check, then calls the session's StartListing.
		/// </summary>
		public void EvalPacket() {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				this.m_session.StartListing();
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check, then returns the session's HasHeader result for the path.
		/// </summary>
		public bool HasXPath(string xpath) {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			bool result;
			try
			{
				result = this.m_session.HasHeader(xpath);
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
			return result;
		}
		/// <summary>
		/// Same license check, then calls the session's StopSession.
		/// </summary>
		public void Interrupt() {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				this.m_session.StopSession();
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check, then calls the session's ResetSession.
		/// </summary>
		public void Reset() {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				this.m_session.ResetSession();
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check, then calls the session's StartUpload.
		/// </summary>
		public void SendPacket() {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				this.m_session.StartUpload();
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check, then calls the session's StartSession.
		/// </summary>
		public void SendRequest() {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			try
			{
				this.m_session.StartSession();
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
		}
		/// <summary>
		/// Same license check, then looks the name up with FindValueByName in the entry store that
		/// AddParam fills.
		/// </summary>
		public string Value(string paramName) {
			if (!this.m_licenseChecked)
			{
				FileTransfer.LicenseStore.ValidateKey(55, typeof(Soap), this.m_runtimeLicense);
				this.m_licenseChecked = true;
			}
			string result;
			try
			{
				result = this.m_session.FindValueByName(paramName);
			}
			catch (FileTransfer.ProtocolException ex)
			{
				throw new BribeNexSoapException(ex);
			}
			return result;
		}
	}
}
