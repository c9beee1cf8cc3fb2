/*
 * Exposes an Atom feed client as a designer-friendly Component by forwarding every property and
 * method to one WebSession engine. Public methods first run a deferred license check once, then
 * call the engine, turning its ProtocolException into BribeNexAtomException (BribeNexException for
 * the collection getters). The Fire* methods build an event-args object stamped with the engine's
 * charset and run the handler. They do this either directly or through the InvokeThrough control
 * while holding the lock shared with the engine. A handler exception is reported through OnError
 * when one is attached and then passed to the engine's LibFireException.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using FileTransfer;

namespace nsoftware.BribeNex {
	/// <summary>
	/// LicenseProvider names AtomExtraValues as the provider that LicenseManager.Validate consults
	/// for this type in the constructor's two LicenseManager branches.
	/// </summary>
	[System.ComponentModel.DefaultEvent("OnTransfer")]
	[System.ComponentModel.LicenseProvider(typeof(AtomExtraValues))]
	public class Atom : System.ComponentModel.Component, IAtomComponent {

		/// <summary>
		/// Engine behind every property and method. It is created in the constructor and disposed
		/// through __dummyCoreRTCheck when the component is disposed.
		/// </summary>
		private WebSession m_TheProxy;
		/// <summary>
		/// Lock object handed to the WebSession at construction. The Fire* methods hold it while
		/// they wait for a handler marshalled to the InvokeThrough control, and pass it to
		/// NetworkHelpers.WaitMonitor.
		/// </summary>
		private Object m_TheLocker;

		/// <summary>
		/// One delegate type per event, all shaped (sender, args); the Fire* methods pass this
		/// component as sender.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, AtomConnectedEventArgs e);
		public delegate void OnConnectionStatusHandler(object sender, AtomConnectionStatusEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, AtomDisconnectedEventArgs e);
		public delegate void OnEndTransferHandler(object sender, AtomEndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, AtomErrorEventArgs e);
		public delegate void OnHeaderHandler(object sender, AtomHeaderEventArgs e);
		public delegate void OnRedirectHandler(object sender, AtomRedirectEventArgs e);
		public delegate void OnSetCookieHandler(object sender, AtomSetCookieEventArgs e);
		public delegate void OnStartTransferHandler(object sender, AtomStartTransferEventArgs e);
		public delegate void OnStatusHandler(object sender, AtomStatusEventArgs e);
		public delegate void OnTransferHandler(object sender, AtomTransferEventArgs e);

		/// <summary>
		/// Each event is null until a handler is attached. The matching Fire method tests it first
		/// and returns without building arguments or touching the engine when it is null.
		/// </summary>
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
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
		[Description("Fired for every cookie set by the server.")]
		public event OnSetCookieHandler OnSetCookie;
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		[Description("Fired when the HTTP status line is received from the server.")]
		public event OnStatusHandler OnStatus;
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;

		/// <summary>
		/// Dispatch pattern shared by every Fire method: build args, pick direct or marshalled
		/// invocation, and route handler exceptions to OnError and the engine. The other Fire
		/// methods differ only in the fields they copy, except FireError and FireRedirect.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			if (OnConnected != null) {
				AtomConnectedEventArgs e__1 = new AtomConnectedEventArgs();

				// The engine's current charset is copied into the args so that text-decoding
				// members, such as AtomTransferEventArgs.Text, use the charset in force when the
				// event fires.
				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._StatusCode = statusCode;
				e__1._Description = description;

				try {
					// Marshalling happens only when InvokeThrough is set and reports
					// InvokeRequired, meaning the caller is not on the control's thread. Otherwise
					// the handler runs synchronously on the calling thread.
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							// BeginInvoke queues the handler with (this, args) on the control's
							// thread. The loop below keeps this thread waiting on m_TheLocker in
							// 10-unit steps until the call completes.
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnConnected, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							// EndInvoke rethrows an exception raised by the handler on the
							// control's thread. A marshalled failure therefore reaches the catch
							// block the same way as one from a direct call.
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnConnected(this, e__1);
					}
				}
				catch (Exception e__2) {
					// The handler's exception is wrapped with error code -1 and a message made of
					// a fixed string-table prefix followed by the original message.
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						// OnError is raised first, and only if someone listens. The wrapped
						// exception is then always handed to the engine.
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			// Same dispatch as FireConnected, carrying the connection event text along with a
			// status code and description.
			if (OnConnectionStatus != null) {
				AtomConnectionStatusEventArgs e__1 = new AtomConnectionStatusEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._ConnectionEvent = connectionEvent;
				e__1._StatusCode = statusCode;
				e__1._Description = description;

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnConnectionStatus, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnConnectionStatus(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			// Same dispatch as FireConnected, with the status code and description of the closed
			// connection.
			if (OnDisconnected != null) {
				AtomDisconnectedEventArgs e__1 = new AtomDisconnectedEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._StatusCode = statusCode;
				e__1._Description = description;

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnDisconnected, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnDisconnected(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			// Same dispatch as FireConnected; the direction value is passed through unchanged.
			if (OnEndTransfer != null) {
				AtomEndTransferEventArgs e__1 = new AtomEndTransferEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._Direction = direction;

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnEndTransfer, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnEndTransfer(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		/// <summary>
		/// Same dispatch as the other Fire methods. Its catch block skips re-raising OnError, since
		/// a throwing OnError handler would otherwise call FireError again and repeat without end.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				AtomErrorEventArgs e__1 = new AtomErrorEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._ErrorCode = errorCode;
				e__1._Description = description;

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnError, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnError(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			// Same dispatch as FireConnected, with one header field name and value per call.
			if (OnHeader != null) {
				AtomHeaderEventArgs e__1 = new AtomHeaderEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._Field = field;
				e__1._Value = value;

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnHeader, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnHeader(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireRedirect(string location, bool[] accept) {
			if (OnRedirect != null) {
				AtomRedirectEventArgs e__1 = new AtomRedirectEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._Location = location;
				// An empty accept array throws here, before the try block, so the exception goes
				// straight to the caller instead of through OnError.
				e__1._Accept = accept[0];

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnRedirect, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnRedirect(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
				// Written back after the try/catch, so the value is copied out even when the
				// handler threw after changing Accept.
				accept[0] = e__1.Accept;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
			// Same dispatch as FireConnected, copying all six cookie attributes into the args.
			if (OnSetCookie != null) {
				AtomSetCookieEventArgs e__1 = new AtomSetCookieEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._Name = name;
				e__1._Value = value;
				e__1._Expires = expires;
				e__1._Domain = domain;
				e__1._Path = path;
				e__1._Secure = secure;

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnSetCookie, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnSetCookie(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			// Same dispatch as FireConnected; the direction value is passed through as with
			// FireEndTransfer.
			if (OnStartTransfer != null) {
				AtomStartTransferEventArgs e__1 = new AtomStartTransferEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._Direction = direction;

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnStartTransfer, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnStartTransfer(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireStatus(string HTTPVersion, int statusCode, string description) {
			// Same dispatch as FireConnected, carrying the HTTP version, status code and
			// description from the status line.
			if (OnStatus != null) {
				AtomStatusEventArgs e__1 = new AtomStatusEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._HTTPVersion = HTTPVersion;
				e__1._StatusCode = statusCode;
				e__1._Description = description;

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnStatus, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnStatus(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				AtomTransferEventArgs e__1 = new AtomTransferEventArgs();

				e__1.Charset = ((IEngineAccess)m_TheProxy).GetCharset();
				e__1._Direction = direction;
				e__1._BytesTransferred = bytesTransferred;
				e__1._PercentDone = percentDone;
				e__1._TextB = text;

				try {
					if (m_InvokeTarget != null && m_InvokeTarget.InvokeRequired) {
						lock (this.m_TheLocker) {
							IAsyncResult i__1 = m_InvokeTarget.BeginInvoke(OnTransfer, new object[]{this, e__1});
							while (!i__1.IsCompleted) NetworkHelpers.WaitMonitor(m_TheLocker, 10);
							m_InvokeTarget.EndInvoke(i__1);
						}
					}
					else {
						OnTransfer(this, e__1);
					}
				}
				catch (Exception e__2) {
					ProtocolException e__3 = new ProtocolException(e__2, -1, StringTable.StringTable.Get(411882) + e__2.Message);
					if (this.OnError != null) {
						FireError(e__3.GetErrorCode(), e__3.GetMessageText());
					}
					m_TheProxy.LibFireException(e__3);
				}
			}
		}

		/// <summary>
		/// License returned by LicenseManager.Validate in the constructor's last branch. It is
		/// disposed and cleared by __dummyCoreRTCheck.
		/// </summary>
		private License m_CoreRuntimeLicense;
		/// <summary>
		/// Key passed to LicenseManager.LockContext and UnlockContext. No other code can replace
		/// the temporary license context while this type is being validated.
		/// </summary>
		private static readonly object LicenseLock = new object();

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object QueryHostContext() {
			object host = null;
			return host;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object GetHostContext() {
			object host;
			try {
				host = QueryHostContext();
			}
			catch {
				host = null;
			}
			return host;
		}

		/// <summary>
		/// The three shorter constructors all forward to the (container, rtk) constructor, passing
		/// null for whichever argument they lack.
		/// </summary>
		public Atom() : this(null, null) {
		}

		public Atom(string rtk) : this(null, rtk) {
		}

		public Atom(IContainer container) : this(container, null) {
		}

		/// <summary>
		/// Order matters: register with the container, build and configure the engine, then
		/// license. Every early return clears licenseCheckNeeded except the two LicenseManager
		/// branches, which leave the deferred check to the first public method call.
		/// </summary>
		public Atom(IContainer container, string rtk) {
			licenseCheckNeeded = true;

			// Adding to the container lets the designer surface track the component and dispose it
			// with the container.
			if (container != null) //For support of design surface.
				container.Add(this);

			try {
				// The lock must exist before the WebSession, which receives it in its constructor.
				m_TheLocker = new Object();
				m_TheProxy = new WebSession(this, m_TheLocker);

				// These defaults line up with the DefaultValue attributes of the properties that
				// read them back. For example, SetAttempts(60) backs Timeout's default of 60,
				// SetTransferredDataLimit(0L) backs TransferredDataLimit's default of 0, and the
				// empty strings back Accept, Authorization, LocalFile, Password, Slug, UpdateFile
				// and User.
				m_TheProxy.SetAccept("");
				m_TheProxy.SetAuthorization("");
				m_TheProxy.SetAuthScheme(0);
				m_TheProxy.SetFollowRedirects(0);
				((ProtocolChannel)m_TheProxy).SetOutputPath2("");
				m_TheProxy.SetPassword("");
				m_TheProxy.SetReferrer("");
				m_TheProxy.SetAttempts(60);
				m_TheProxy.SetTransferredDataLimit(0L);
				m_TheProxy.SetCurrentUrl("");
				m_TheProxy.SetUser("");
			}
			catch(ProtocolException) {}

			// When IEngineAccess.IsLicensed() reports true, no license check is done now or later.
			if (IEngineAccess.IsLicensed()) {
				licenseCheckNeeded = false;
				return;
			}

			// An explicit runtime key is stored for later checks and validated at once. If
			// CheckLicense throws, the constructor throws and the flag stays set.
			if (rtk != null) {
				rtkField = rtk;
				LicenseStore.CheckLicense(69, typeof(Atom), rtk);
				licenseCheckNeeded = false;
				return;
			}


			// This path needs a non-null host context and runtime usage mode. It validates under a
			// fresh RuntimeLicenseContext and swallows any validation failure. The lock on
			// typeof(LicenseManager) serializes this swap of the global context among callers that
			// lock the same object.
			if (GetHostContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				Type t__ = typeof(LicenseManager);
				lock (t__) {
					LicenseContext currentContext__ = LicenseManager.CurrentContext;
					try {
						try {
							LicenseManager.CurrentContext = new RuntimeLicenseContext();
							LicenseManager.LockContext(LicenseLock);
							LicenseManager.Validate(typeof(Atom), this);
						}
						catch (Exception) {}
					} finally {
						// Unlocking must precede restoring the old context, because LicenseManager
						// refuses to change CurrentContext while it is locked.
						LicenseManager.UnlockContext(LicenseLock);
						LicenseManager.CurrentContext = currentContext__;
					}
				}
				return;
			}
			else {
				// Default path: LicenseManager.Validate throws a LicenseException when no valid
				// license is found, which fails the constructor. The returned License is kept so
				// it can be disposed later.
				m_CoreRuntimeLicense = LicenseManager.Validate(typeof(Atom), this);
				return;
			}
		}

		/// <summary>
		/// Cleanup run by Dispose: disposes the stored License, then the engine. The License
		/// reference is cleared so a repeated call skips it.
		/// </summary>
		private void __dummyCoreRTCheck() {
			if (m_CoreRuntimeLicense != null) {
				m_CoreRuntimeLicense.Dispose();
				m_CoreRuntimeLicense = null;
			}
			if (m_TheProxy != null) {
				m_TheProxy.Dispose();
			}
		}

		/// <summary>
		/// Runtime key set by the constructor or the RuntimeLicense setter. Every deferred
		/// LicenseStore.CheckLicense call passes it, so it may be null there.
		/// </summary>
		private string rtkField;
		/// <summary>
		/// True until a license check succeeds or is found unnecessary. If CheckLicense throws in a
		/// public method, the flag stays true and the next call checks again.
		/// </summary>
		private bool licenseCheckNeeded;

		[System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("Atom")]
		[System.ComponentModel.DefaultValue("")]
		public string RuntimeLicense {
			get {
				// An empty or missing key triggers a lookup of a saved key, whose result is cached
				// in rtkField. Failures and the returned error code are ignored. For example, if
				// GetSavedKey throws, the getter returns "", rtkField stays null, and the next
				// read tries again.
				if (rtkField == null || rtkField.Length <= 0) {
					try {
						int ccxErrCode__ = 0;
						rtkField = LicenseStore.GetSavedKey(69, typeof(Atom), ref ccxErrCode__);
					}
					catch (Exception) {}
					return rtkField != null ? rtkField : "";
				}
				else {
					return rtkField;
				}
			}
			set {
				// Null or empty values are ignored and keep the current key. A value equal to the
				// special string-table entry ends with rtkField null, even though the first branch
				// may have stored it a moment before.
				if (value != null && value.Length > 0) {
					rtkField = value;
				}
				
				if (value == StringTable.StringTable.Get(19368)) {
					rtkField = null;
				}
				
			}
		}

		/// <summary>
		/// The finally block makes base.Dispose run even when releasing the license or the engine
		/// throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				__dummyCoreRTCheck();
			}
			finally {
				base.Dispose(disposing);
			}
		}

		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutAtomTypeEditor), typeof(UITypeEditor))]
		[DefaultValue("IP*Works! V9 - www.vendor.example")]
		[ParenthesizePropertyName(true)]
		public string About {	
			get {
				// Fixed text from the string table. The empty setter lets the designer show the
				// property with its editor while ignoring edits.
				string ccxRetVal = StringTable.StringTable.Get(112638);
				
				return ccxRetVal;
			}
			set {}
		}

		/// <summary>
		/// Control used to marshal event handlers. It is null by default, which makes every Fire
		/// method call handlers on the engine's calling thread.
		/// </summary>
		private Control m_InvokeTarget;

		[System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
		[Browsable(true)]
		[DefaultValue(null)]
		public Control InvokeThrough {
			get {
				Control ccxRetVal = m_InvokeTarget;

				return ccxRetVal;
			}
			set {
				m_InvokeTarget = value;
			}
		}

		[System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object SyncRoot {
			get {
				// Reads and writes go straight to the engine's sync root; nothing is stored in
				// this class.
				object ccxRetVal = ((IEngineAccess)m_TheProxy).GetSyncRoot();

				return ccxRetVal;
			}
			set {
				((IEngineAccess)m_TheProxy).SetSyncRoot(value);
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeChannel() {
			bool ccxRetVal = (Channel != null);

			return ccxRetVal;
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("The feed elements of a feed.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public AtomChannel Channel {
			get {
				try {
					// A new AtomChannel is built around the engine's FeedChannelRecord on each
					// read. When the engine has no record, null is returned instead of a wrapper.
					FeedChannelRecord TheProxyRes = m_TheProxy.GetCookieManager();
					if (TheProxyRes == null) return null;
					AtomChannel retObj = new AtomChannel(TheProxyRes);

					return retObj;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					// A null value is passed through as null; otherwise the record inside the
					// wrapper is handed to the engine.
					m_TheProxy.SetCookieManager(value == null ? null : value.Unwrap());
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("Collection of cookies.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public HTTPCookieList Cookies {
			get {
				try {
					// Unlike the single-object properties, the list getters (Cookies, Entries,
					// Namespaces, ParsedHeaders) rethrow as BribeNexException rather than
					// BribeNexAtomException.
					HTTPCookieList retObj = new HTTPCookieList(m_TheProxy.GetCookies(), false);

					return retObj;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexException(e__2);
				}
			}
		}


		[Category("Atom")]
		[Browsable(true)]
		[Description("A collection of entries in the current Atom feed.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public AtomEntryList Entries {
			get {
				try {
					AtomEntryList retObj = new AtomEntryList(m_TheProxy.GetHistory(), false);

					return retObj;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexException(e__2);
				}
			}
		}


		[Category("Atom")]
		[Browsable(true)]
		[Description("A set of properties related to firewall access.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public Firewall Firewall {
			get {
				try {
					// The engine is viewed as a ProxySocketClient to read its settings. Null
					// settings give a null Firewall, and otherwise a new wrapper is built on each
					// read.
					ConnectionOptions TheProxyRes = ((ProxySocketClient)m_TheProxy).GetSettings();
					if (TheProxyRes == null) return null;
					Firewall retObj = new Firewall(TheProxyRes);

					return retObj;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					// Null clears the engine's settings; otherwise the wrapped settings object is
					// passed in.
					m_TheProxy.SetSettings(value == null ? null : value.Unwrap());
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			bool ccxRetVal = (Firewall != null);

			return ccxRetVal;
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("A collection of namespaces in the current namespace stack.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public XMLNamespaceList Namespaces {
			get {
				try {
					// Namespaces are built from the engine's GetHeaders result, with the same
					// false flag passed by Cookies and Entries.
					XMLNamespaceList retObj = new XMLNamespaceList(m_TheProxy.GetHeaders(), false);

					return retObj;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexException(e__2);
				}
			}
		}


		[Category("Atom")]
		[Browsable(false)]
		[Description("Collection of headers returned from the last request.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public HeaderList ParsedHeaders {
			get {
				try {
					// ParsedHeaders is the only list built with a true flag.
					HeaderList retObj = new HeaderList(m_TheProxy.GetParsedHeaders(), true);

					return retObj;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexException(e__2);
				}
			}
		}


		[Category("Atom")]
		[Browsable(true)]
		[Description("A set of properties related to proxy access.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public Proxy Proxy {
			get {
				try {
					// A null engine proxy setting gives null; otherwise a new Proxy wrapper is
					// built on each read.
					ConnectionSettings TheProxyRes = m_TheProxy.GetProxy();
					if (TheProxyRes == null) return null;
					Proxy retObj = new Proxy(TheProxyRes);

					return retObj;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetProxy(value == null ? null : value.Unwrap());
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			bool ccxRetVal = (Proxy != null);

			return ccxRetVal;
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("An Atom entry to be updated, deleted or created.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public AtomEntry UpdateEntry {
			get {
				try {
					// Same wrapping as Channel: a new AtomEntry around the engine's current entry
					// on each read, or null when there is none.
					ConfigFile TheProxyRes = m_TheProxy.GetCurrentEntry();
					if (TheProxyRes == null) return null;
					AtomEntry retObj = new AtomEntry(TheProxyRes);

					return retObj;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetCurrentEntry(value == null ? null : value.Unwrap());
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeUpdateEntry() {
			bool ccxRetVal = (UpdateEntry != null);

			return ccxRetVal;
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("A list of acceptable MIME types for the request.")]
		[DefaultValue("")]
		public string Accept {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetAccept();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetAccept(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("The complete content of the Atom resource.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public byte[] AtomDataB {
			get {
				try {
					// The getter returns the engine's array as is.
					byte[] ccxRetVal = m_TheProxy.GetResponseBytes();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					// The setter loads a clone, so later changes the caller makes to its own array
					// do not reach the loaded data.
					m_TheProxy.LoadFromBytes(value == null ? null : (byte[])(value.Clone()));
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("The complete content of the Atom resource.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string AtomData {
			get {
				try {
					// Text is decoded and encoded with the engine's current charset. A string set
					// and read back under the same charset therefore round-trips.
					string ccxRetVal = TextCodec.DecodeText(m_TheProxy.GetResponseBytes(), ((IEngineAccess)m_TheProxy).GetCharset());

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.LoadFromBytes(TextCodec.EncodeText(value, ((IEngineAccess)m_TheProxy).GetCharset()));
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		/// <summary>
		/// Loads only a slice. With a 10-byte value, offset 2 and length 5, the bytes at indexes 2
		/// to 6 are passed to LoadFromBytes.
		/// </summary>
		public void SetAtomData(byte[] value, int offset, int length) {
			try {
				m_TheProxy.LoadFromBytes(StringUtil.SafeSubarray(value, offset, length));
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}


		[Category("Atom")]
		[Browsable(true)]
		[Description("The Authorization string to be sent to the server.")]
		[DefaultValue("")]
		public string Authorization {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetAuthorization();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetAuthorization(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("The authentication scheme to use when server authorization is required.")]
		[DefaultValue(AtomAuthSchemes.authBasic)]
		public AtomAuthSchemes AuthScheme {
			get {
				try {
					// The engine keeps the scheme as an int, and the enum is cast to and from it
					// with no range check here.
					AtomAuthSchemes ccxRetVal = (AtomAuthSchemes)m_TheProxy.GetAuthScheme();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetAuthScheme((int)(value));
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("Shows whether the component is connected.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		public bool Connected {
			get {
				try {
					// Reading Connected returns the result of the engine's ResetState, viewed
					// through ProxySocketClient; writing it calls SetActive3.
					bool ccxRetVal = ((ProxySocketClient)m_TheProxy).ResetState();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetActive3(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("Content type for posts and puts.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("application/atom+xml")]
		public string ContentType {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetTargetFrame();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetTargetFrame(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("Determines what happens when the server issues a redirect.")]
		[DefaultValue(AtomFollowRedirects.frNever)]
		public AtomFollowRedirects FollowRedirects {
			get {
				try {
					AtomFollowRedirects ccxRetVal = (AtomFollowRedirects)m_TheProxy.GetFollowRedirects();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetFollowRedirects((int)(value));
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("The current status of the component.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[DefaultValue(true)]
		public bool Idle {
			get {
				try {
					bool ccxRetVal = m_TheProxy.GetIdle();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("A date determining the maximum age of the desired document.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string IfModifiedSince {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetIfModifiedSince();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetIfModifiedSince(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("The path to a local file for downloading.  If the file exists, it is overwritten.")]
		[DefaultValue("")]
		public string LocalFile {
			get {
				try {
					// LocalFile reads back through AttachCurrentThread and writes through
					// SetOutputPath2, both on the ProtocolChannel view of the engine.
					string ccxRetVal = ((ProtocolChannel)m_TheProxy).AttachCurrentThread();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					((ProtocolChannel)m_TheProxy).SetOutputPath2(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string LocalHost {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetRemoteHost();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetRemoteHost(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("Other headers as determined by the user (optional).")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string OtherHeaders {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetPostData();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetPostData(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("A password if authentication is to be used.")]
		[DefaultValue("")]
		public string Password {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetPassword();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetPassword(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("Referer URL/document (optional).")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string Referer {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetRefererUrl();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetRefererUrl(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("A header added to the HTTP request.")]
		[DefaultValue("")]
		public string Slug {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetReferrer();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetReferrer(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		public int Timeout {
			get {
				try {
					// Timeout reads through the TraceRecorder view and writes with SetAttempts,
					// the same call the constructor uses for the default of 60.
					int ccxRetVal = ((TraceRecorder)m_TheProxy).GetAttempts();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetAttempts(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("The contents of the last response from the server.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public byte[] TransferredDataB {
			get {
				try {
					byte[] ccxRetVal = m_TheProxy.GetTransferredData();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("The contents of the last response from the server.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string TransferredData {
			get {
				try {
					// Decodes the last transferred bytes with the engine's charset, as AtomData
					// does for the loaded content.
					string ccxRetVal = TextCodec.DecodeText(m_TheProxy.GetTransferredData(), ((IEngineAccess)m_TheProxy).GetCharset());

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("The maximum of bytes of data to be transferred.")]
		[DefaultValue(0L)]
		public long TransferredDataLimit {
			get {
				try {
					long ccxRetVal = m_TheProxy.GetTransferredDataLimit();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetTransferredDataLimit(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(false)]
		[Description("The full set of headers as received from the server.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[DefaultValue("")]
		public string TransferredHeaders {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetTransferredHeaders();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("A resource to be updated, deleted or created.")]
		[DefaultValue("")]
		public string UpdateFile {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetCurrentUrl();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetCurrentUrl(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		[Category("Atom")]
		[Browsable(true)]
		[Description("A user name if authentication is to be used.")]
		[DefaultValue("")]
		public string User {
			get {
				try {
					string ccxRetVal = m_TheProxy.GetUser();

					return ccxRetVal;
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
			set {
				try {
					m_TheProxy.SetUser(value);
				}
				catch (ProtocolException e__2) {
					throw new BribeNexAtomException(e__2);
				}
			}
		}

		/// <summary>
		/// Every public method starts with this deferred check. It runs only while
		/// licenseCheckNeeded is set and clears the flag after CheckLicense returns, so a
		/// successful check is not repeated.
		/// </summary>
		public void AddCookie(string cookieName, string cookieValue) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				((TransferBase)m_TheProxy).AddCookie(cookieName, cookieValue);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void AddNamespace(string prefix, string namespaceURI) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// The prefix and namespace URI are passed to the engine's AddHeader.
				m_TheProxy.AddHeader(prefix, namespaceURI);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public string Config(string configurationString) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			string ccxRetVal__dummy0;
			// One specific configuration string is answered locally from
			// ConfigDefaults.SetupCompany() without reaching the engine.
			if (configurationString == StringTable.StringTable.Get(411942)) {
				return ConfigDefaults.SetupCompany();
			}
			
			try {
				// All other configuration strings go to the engine. Its ProtocolException is
				// rethrown as BribeNexAtomException, like everywhere else in this class.
				ccxRetVal__dummy0 = ((IEngineAccess)m_TheProxy).Config(configurationString);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}

			return ccxRetVal__dummy0;
		}

		public void DeleteResource(string URL) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// DeleteResource passes the URL to the engine's NavigateFrame.
				m_TheProxy.NavigateFrame(URL);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void DoEvents() {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				((TraceRecorder)m_TheProxy).WaitBriefly();
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void GetFeed(string URL) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// GetFeed passes the URL to the engine's SubmitChecked.
				m_TheProxy.SubmitChecked(URL);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public string GetProperty(string propertyName) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			string ccxRetVal;
			try {
				// GetProperty returns whatever the engine's FetchPage returns for the property
				// name.
				ccxRetVal = m_TheProxy.FetchPage(propertyName);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}

			return ccxRetVal;
		}

		public void GetResource(string URL) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// GetResource passes the URL to the engine's SubmitForm.
				m_TheProxy.SubmitForm(URL);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void Interrupt() {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// Interrupt calls the engine's Terminate.
				m_TheProxy.Terminate();
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void PostResource(string URL) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// PostResource passes the URL to the engine's NavigatePost.
				m_TheProxy.NavigatePost(URL);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void Put(string URL) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// Put is the one request method whose engine call shares its name.
				m_TheProxy.Put(URL);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void PutResource(string URL) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// PutResource passes the URL to the engine's NavigateGet.
				m_TheProxy.NavigateGet(URL);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void ReadFile(string fileName) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// ReadFile passes the file name to the engine's LoadDocument.
				m_TheProxy.LoadDocument(fileName);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void Reset() {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// Reset calls the engine's Reset.
				m_TheProxy.Reset();
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void SetProperty(string propertyName, string propertyValue) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// SetProperty passes the name and value pair to the engine's SetCookie.
				m_TheProxy.SetCookie(propertyName, propertyValue);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

		public void WriteFile(string filename) {
			if (licenseCheckNeeded) {
				LicenseStore.CheckLicense(69, typeof(Atom), rtkField);
				licenseCheckNeeded = false;
			}	

			try {
				// WriteFile passes the file name to the engine's SaveResponse.
				m_TheProxy.SaveResponse(filename);
			}
			catch (ProtocolException e__2) {
				throw new BribeNexAtomException(e__2);
			}
		}

	}

}
