/*
 * Wraps a WhoisSession engine as a Windows Forms designer component that queries a Whois server.
 * Callers set DefaultServer, Server, Timeout and Firewall, call Query, then read the reply from
 * DomainInfo. Each property and method forwards to the session and turns ProtocolException into
 * BribeNexWhoisException. The public Fire methods, hidden from editors, build event arguments and
 * can marshal handlers onto the InvokeThrough control's thread. Handler failures go to OnError and
 * to the session's last error. Licensing is settled in the constructor or, after LicenseManager
 * validation, by the first Config, DoEvents, Interrupt or Query call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using FileTransfer;
using Microsoft.Win32;

namespace nsoftware.BribeNex {
	/// <summary>
	///   The Whois component is used to retrieve Whois information from a server.
	/// </summary>
	
	[DefaultEvent("OnError")]
	[LicenseProvider(typeof(WhoisExtraValues))]	public class Whois : System.ComponentModel.Component, IComponentEngine {
		/// <summary>
		/// Engine that every property and method delegates to. It is created in the constructor
		/// with this component and syncLock, and stays null only if its own constructor threw.
		/// </summary>
		private WhoisSession client;
		/// <summary>
		/// Lock object shared with the session at construction. The Fire methods hold it while
		/// waiting for a marshalled handler; SyncRoot reads and writes the session's root, not this
		/// field.
		/// </summary>
		private object syncLock;
		/// <summary>
		/// Runtime key that is given to the constructor, set through RuntimeLicense, or loaded
		/// lazily by its getter. It is passed to LicenseStore.ApplyRuntimeKey on first use while
		/// licenseChecked is false.
		/// </summary>
		private string runtimeLicense;
		/// <summary>
		/// False only when the constructor took the LicenseManager path. The first Config,
		/// DoEvents, Interrupt or Query then applies runtimeLicense and sets this to true, so those
		/// calls apply the key at most once.
		/// </summary>
		private bool licenseChecked;
		/// <summary>
		/// License returned by LicenseManager.Validate, which ReleaseResources disposes and clears.
		/// It stays null on the other constructor paths.
		/// </summary>
		private License license;

		/// <summary>
		/// Backing delegates for the four events. A null field means nobody subscribed, and the
		/// matching Fire method then does nothing, not even build its event arguments.
		/// </summary>
		private OnConnectedHandler connectedHandler;
		private OnConnectionStatusHandler connectionStatusHandler;
		private OnDisconnectedHandler disconnectedHandler;
		private OnErrorHandler errorHandler;
		/// <summary>
		/// When this is set and InvokeRequired is true on the firing thread, handlers run on this
		/// control's thread. Otherwise they run directly on the firing thread.
		/// </summary>
		private System.Windows.Forms.Control invokeThrough;
	
		/// <summary>
		/// Every public constructor chains to the two-argument one, whose body runs first. The
		/// session, defaults and licensing are therefore set up before the RuntimeInitializer call
		/// here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Whois() : this(null, null) {
			Bootstrap.RuntimeInitializer.Initialize();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Whois(String rtk) : this(null, rtk) {
			Bootstrap.RuntimeInitializer.Initialize();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Whois(IContainer container) : this(container, null) {
			Bootstrap.RuntimeInitializer.Initialize();
		}

		/// <summary>
		/// Registers with the designer container when given one and builds the session with its
		/// initial hosts and Timeout. It then settles licensing in one of three ways: no check
		/// required, an explicit runtime key, or LicenseManager validation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Whois(IContainer container, String rtk) {
			Bootstrap.RuntimeInitializer.Initialize();
			this.licenseChecked = false;
			if (container!=null) {
				container.Add(this);
			}

			// A ProtocolException while configuring the session is swallowed, so construction
			// still finishes. If the WhoisSession constructor itself threw, client stays null,
			// which ReleaseResources tolerates.
			try {
				this.syncLock = new Object();
				this.client = new WhoisSession(this, syncLock);
				this.client.SetDefaultHost(StringTable.StringTable.Get(359066));
				// Server starts empty, matching its DefaultValue attribute.
				this.client.SetActiveHost("");
				// SetAttempts is what the Timeout setter calls, so this gives Timeout its starting
				// value of 60, matching Timeout's DefaultValue.
				this.client.SetAttempts(60);
			} catch(ProtocolException) {
			}
			// When no check is required, the lazy key step in the public methods is skipped for
			// the component's whole life.
			if (!IEngineAccess.IsLicenseCheckRequired()) { 
				this.licenseChecked = true;
			} else {
			// An explicit key is stored for RuntimeLicense and applied at once, so the lazy check
			// in the public methods is skipped.
			if (rtk != null)	{
				this.runtimeLicense = rtk;
				LicenseStore.ApplyRuntimeKey(53, typeof(Whois), rtk);
				this.licenseChecked = true;
			} else {
				// Validation through LicenseManager leaves licenseChecked false. The returned
				// license is kept so that ReleaseResources can dispose it.
				this.license = LicenseManager.Validate(typeof(Whois), this);
			} }
		}

		/// <summary>
		/// Disposes the license before the session and nulls the license, so a second call skips
		/// it. Client is null-checked for the case where construction failed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReleaseResources() {
			if (this.license != null) {
				this.license.Dispose();
				this.license = null;
			}
			if (this.client != null)
				this.client.Dispose();
		}

		/// <summary>
		///   Runtime license key (derived automatically from the development license).
		/// </summary>
		[Browsable(false)]
		[Category("Whois")]
        [DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]		public String RuntimeLicense {
			// Loads a saved key only when none is held, whether null or empty. Any exception from
			// LicenseStore is ignored, and a missing key yields an empty string, so callers never
			// receive null.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
				if (this.runtimeLicense == null || this.runtimeLicense.Length <= 0) {
					try {
						// The value GetSavedKey writes through this ref parameter is not used.
						int a = 0;
						this.runtimeLicense = LicenseStore.GetSavedKey(53, typeof(Whois), ref a);
					} catch (Exception) {}
				}

				return this.runtimeLicense != null ? this.runtimeLicense : "";
			}
			// A non-empty value replaces the key, and a value equal to the StringTable entry
			// checked next resets it to null so the following get reloads the saved key. Any other
			// value leaves the key unchanged.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set {
				if (value != null && value.Length > 0)
					this.runtimeLicense = value;
				if (value == StringTable.StringTable.Get(19368))
					this.runtimeLicense = null;
			}
		}

		/// <summary>
		/// ReleaseResources runs whatever the disposing flag is. base.Dispose sits in the finally
		/// block, so the base component's cleanup still happens even if releasing throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			try {
				ReleaseResources();
			} finally {
				base.Dispose(disposing);
			}
		}
		/// <summary>
		/// The getter always returns a fixed StringTable entry and the setter discards its value,
		/// so About cannot be changed. The property grid only opens the type editor for it.
		/// </summary>
		[DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutWhoisTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]		public string About {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return StringTable.StringTable.Get(112638); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {}
		}

		/// <summary>
		/// Event add and remove accessors are Synchronized, so they lock this instance while
		/// combining or removing delegates. The Fire methods read the fields without that lock.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, WhoisConnectedEventArgs e);
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.connectedHandler = (OnConnectedHandler) System.Delegate.Combine(this.connectedHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.connectedHandler = (OnConnectedHandler) System.Delegate.Remove(this.connectedHandler, value); }
		}

		public delegate void OnConnectionStatusHandler(object sender, WhoisConnectionStatusEventArgs e);
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.connectionStatusHandler = (OnConnectionStatusHandler) System.Delegate.Combine(this.connectionStatusHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.connectionStatusHandler = (OnConnectionStatusHandler) System.Delegate.Remove(this.connectionStatusHandler, value); }
		}

		public delegate void OnDisconnectedHandler(object sender, WhoisDisconnectedEventArgs e);
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.disconnectedHandler = (OnDisconnectedHandler) System.Delegate.Combine(this.disconnectedHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.disconnectedHandler = (OnDisconnectedHandler) System.Delegate.Remove(this.disconnectedHandler, value); }
		}

		public delegate void OnErrorHandler(object sender, WhoisErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.errorHandler = (OnErrorHandler) System.Delegate.Combine(this.errorHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.errorHandler = (OnErrorHandler) System.Delegate.Remove(this.errorHandler, value); }
		}

		/// <summary>
		///   If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(true)] [Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return this.invokeThrough; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this.invokeThrough = value; }
		}

		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ((IEngineAccess)this.client).GetSyncRoot(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { ((IEngineAccess)this.client).SetSyncRoot(value); }
		}

		/// <summary>
		/// Builds event arguments with the session's charset and the given status, then invokes the
		/// handlers. When the control needs marshalling, it calls BeginInvoke while holding
		/// syncLock, calls WaitMonitor(syncLock, 10) until IsCompleted is true, and EndInvoke then
		/// rethrows any handler exception. A handler exception becomes a ProtocolException with
		/// code -1, with a StringTable prefix before the original message. It is reported through
		/// OnError when subscribed and always stored with SetLastError.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, String description) {
			if (this.connectedHandler != null) {
				WhoisConnectedEventArgs e = new WhoisConnectedEventArgs();
				e.Charset = ((IEngineAccess)this.client).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
						lock (this.syncLock) {
							IAsyncResult iar = this.invokeThrough.BeginInvoke(this.connectedHandler, new object[] { this, e });
							while (!iar.IsCompleted) NetworkHelpers.WaitMonitor(this.syncLock, 10);
							this.invokeThrough.EndInvoke(iar);					}					} else																					{ this.connectedHandler(this, e); }
				} catch (Exception exc) {
					ProtocolException exc2 = new ProtocolException(exc, -1, StringTable.StringTable.Get(411882) + exc.Message);
					if (this.errorHandler != null) {
						FireError(exc2.GetErrorCode(), exc2.GetMessageText());					}					this.client.SetLastError(exc2);				}
			}
		}
		
		/// <summary>
		/// Uses the same delivery and error path as FireConnected, with connectionEvent added to
		/// the arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, String description) {
			if (this.connectionStatusHandler != null) {
				WhoisConnectionStatusEventArgs e = new WhoisConnectionStatusEventArgs();
				e.Charset = ((IEngineAccess)this.client).GetCharset();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
						lock (this.syncLock) {
							IAsyncResult iar = this.invokeThrough.BeginInvoke(this.connectionStatusHandler, new object[] { this, e });
							while (!iar.IsCompleted) NetworkHelpers.WaitMonitor(this.syncLock, 10);
							this.invokeThrough.EndInvoke(iar);					}					} else																					{ this.connectionStatusHandler(this, e); }
				} catch (Exception exc) {
					ProtocolException exc2 = new ProtocolException(exc, -1, StringTable.StringTable.Get(411882) + exc.Message);
					if (this.errorHandler != null) {
						FireError(exc2.GetErrorCode(), exc2.GetMessageText());					}					this.client.SetLastError(exc2);				}
			}
		}
		
		/// <summary>
		/// Uses the same delivery and error path as FireConnected, for the disconnect notification.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, String description) {
			if (this.disconnectedHandler != null) {
				WhoisDisconnectedEventArgs e = new WhoisDisconnectedEventArgs();
				e.Charset = ((IEngineAccess)this.client).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
						lock (this.syncLock) {
							IAsyncResult iar = this.invokeThrough.BeginInvoke(this.disconnectedHandler, new object[] { this, e });
							while (!iar.IsCompleted) NetworkHelpers.WaitMonitor(this.syncLock, 10);
							this.invokeThrough.EndInvoke(iar);					}					} else																					{ this.disconnectedHandler(this, e); }
				} catch (Exception exc) {
					ProtocolException exc2 = new ProtocolException(exc, -1, StringTable.StringTable.Get(411882) + exc.Message);
					if (this.errorHandler != null) {
						FireError(exc2.GetErrorCode(), exc2.GetMessageText());					}					this.client.SetLastError(exc2);				}
			}
		}
		
		/// <summary>
		/// Unlike the other Fire methods, this one does not report a failing OnError handler
		/// through OnError again, which keeps a throwing error handler from re-entering itself. The
		/// failure is stored only with SetLastError.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, String description) {
			if (this.errorHandler != null) {
				WhoisErrorEventArgs e = new WhoisErrorEventArgs();
				e.Charset = ((IEngineAccess)this.client).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
						lock (this.syncLock) {
							IAsyncResult iar = this.invokeThrough.BeginInvoke(this.errorHandler, new object[] { this, e });
							while (!iar.IsCompleted) NetworkHelpers.WaitMonitor(this.syncLock, 10);
							this.invokeThrough.EndInvoke(iar);					}					} else																					{ this.errorHandler(this, e); }
				} catch (Exception exc) {
					ProtocolException exc2 = new ProtocolException(exc, -1, StringTable.StringTable.Get(411882) + exc.Message);
					this.client.SetLastError(exc2);				}
			}
		}

		/// <summary>
		///   A set of properties related to firewall access.
		/// </summary>
		[Browsable(true)] [Category("Whois")] [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A set of properties related to firewall access.")]		public Firewall Firewall {
			// Each get asks the session, viewed as ProxySocketClient, for its ConnectionOptions.
			// It wraps them in a new Firewall object, or returns null when there are none. The
			// setter passes the unwrapped options, or null, back to SetSettings.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					ConnectionOptions _val = ((ProxySocketClient)this.client).GetSettings();
					return _val == null ? null : new Firewall(_val); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { this.client.SetSettings(value != null ? value.Unwrap() : null); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
		}
		/// <summary>
		/// Designer serialization hook found by naming convention: Firewall is written to designer
		/// code only when the getter returns non-null. It calls the getter, so a session error
		/// surfaces here as BribeNexWhoisException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return this.Firewall != null;
		}

		/// <summary>
		///   The default server from which to retrieve registrar information.
		/// </summary>
        [DefaultValue("whois.internic.net")]
		[Category("Whois")] [Browsable(true)]
		[Description("The default server from which to retrieve registrar information.")]		public String DefaultServer {
			// Like every property here, it forwards to the session and rethrows ProtocolException
			// as BribeNexWhoisException. Other exception types pass through unchanged.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return this.client.GetDefaultHost(); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { this.client.SetDefaultHost(value); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
		}

		/// <summary>
		///   The information that is returned by the Server.
		/// </summary>
		[Category("Whois")] [Browsable(true)] [DefaultValue("")] [ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The information that is returned by the Server.")]		public String DomainInfo {
			// Read from the session's ReadResponse on every access rather than cached, and there
			// is no setter.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return this.client.ReadResponse(); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
		}

		/// <summary>
		///   The current status of the component.
		/// </summary>
		[Category("Whois")] [Browsable(true)] [ReadOnly(true)] [DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The current status of the component.")]		public bool Idle {
			// Reports the result of IsIdle7 from the session on each read.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return this.client.IsIdle7(); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
		}

		/// <summary>
		///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[DefaultValue("")]
		[Category("Whois")] [Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]		public String LocalHost {
			// Backed by the session's GetRemoteHost and SetRemoteHost pair.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return this.client.GetRemoteHost(); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { this.client.SetRemoteHost(value); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
		}

		/// <summary>
		///   The server to request domain information from.
		/// </summary>
		[DefaultValue("")]
		[Category("Whois")] [Browsable(true)]
		[Description("The server to request domain information from.")]		public String Server {
			// Backed by the session's active host, which the constructor sets empty, while
			// DefaultServer is backed by the separate default host.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return this.client.GetActiveHost(); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { this.client.SetActiveHost(value); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
		}

		/// <summary>
		///   The server port for Whois (default 43).
		/// </summary>
		[DefaultValue(43)]
		[Category("Whois")] [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The server port for Whois (default 43).")]		public int ServerPort {
			// Get returns the session's QueryStatus result and set passes the value to Pause. The
			// constructor calls neither, so the starting value comes from the session.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return this.client.QueryStatus(); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { this.client.Pause(value); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
		}

		/// <summary>
		///   A timeout for the component.
		/// </summary>
		[DefaultValue(60)]
		[Category("Whois")] [Browsable(true)]
		[Description("A timeout for the component.")]		public int Timeout {
			// Get reads GetAttempts through the TraceRecorder view of the session, and set calls
			// SetAttempts. The constructor's SetAttempts(60) gives the starting value.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return ((TraceRecorder)this.client).GetAttempts(); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { this.client.SetAttempts(value); }
				catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
			}
		}

        /// <summary>
        ///   Sets or retrieves a configuration setting.
        /// </summary>
        /// <remarks>Config is a generic method available in every BribeNex component that
        ///   sets and retrieves the value of a configuration setting.
        ///   
        ///   Configuration settings are similar to other properties but they are not
        ///   documented in the Properties list. They should be used only when
        ///   property functionality is not available.</remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string Config(string configurationString) {
			// Applies the runtime key once if the constructor left licensing pending. DoEvents,
			// Interrupt and Query begin with the same step.
			if (!this.licenseChecked) { 
				LicenseStore.ApplyRuntimeKey(53, typeof(Whois), this.runtimeLicense);
				this.licenseChecked = true;
			}
			// One particular StringTable entry is answered locally with version information and
			// never reaches the session. Every other string goes to ApplyConfig, whose result is
			// returned.
			if (configurationString == StringTable.StringTable.Get(411942))																{ return ConfigDefaults.GetVersionInfo(); }
			try { return ((IEngineAccess)this.client).ApplyConfig(configurationString);									}
			catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
		}

		/// <summary>
		///   Processes events from the internal message queue.
		/// </summary>
		/// <remarks>DoEvents is generally used in tight loops in order to provide
		///   execution time to the component. 
		///   
		///   DoEvents processes internal events and user
		///   input, and handles frozen connections.</remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DoEvents() {
			if (!this.licenseChecked) { 
				LicenseStore.ApplyRuntimeKey(53, typeof(Whois), this.runtimeLicense);
				this.licenseChecked = true;
			}
			// Delegates to WaitBriefly through the TraceRecorder view of the session and converts
			// its ProtocolException like the properties do.
			try { ((TraceRecorder)this.client).WaitBriefly();												}
			catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
		}
		/// <summary>
		///   Interrupt the current method.
		/// </summary>/// <remarks>If there is a method in progress, Interrupt
		///   will interrupt the method. 
		///   </remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Interrupt() {
			if (!this.licenseChecked) { 
				LicenseStore.ApplyRuntimeKey(53, typeof(Whois), this.runtimeLicense);
				this.licenseChecked = true;
			}
			// Delegates to the session's Terminate, with the same exception conversion.
			try { this.client.Terminate();													}
			catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
		}
		/// <summary>
		///   Retrieves a list of records from a Whois server.
		/// </summary>/// <remarks>
		///   Query retrieves information from a Whois server.  Any records returned by 
		///   the Whois server are returned in the DomainInfo property.
		///   </remarks>
		/// <param name="domain">The domain to query.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Query(String domain) {
			// Licensing is settled before Connect runs, so the pending key is applied first.
			if (!this.licenseChecked) { 
				LicenseStore.ApplyRuntimeKey(53, typeof(Whois), this.runtimeLicense);
				this.licenseChecked = true;
			}
			// Query passes the domain to Connect; results are then read through DomainInfo, and
			// failures surface as BribeNexWhoisException.
			try { this.client.Connect(domain);											}
			catch (ProtocolException e) { throw new BribeNexWhoisException(e); }
		}


		/// <summary>
		/// The static constructor runs RuntimeInitializer once for the type before first use.
		/// Instance constructors call it again for each new component.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static Whois() {Bootstrap.RuntimeInitializer.Initialize(); }
	}
}
