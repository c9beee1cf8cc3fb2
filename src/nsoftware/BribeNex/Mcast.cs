/*
 * Wraps a MulticastUdpSocket as a designer component that sends and receives multicast UDP
 * datagrams. Almost every property and method forwards to the socket and rethrows its
 * ProtocolException as BribeNexMcastException. FireDataIn, FireError and FireReadyToSend build
 * event args from raw values and raise the public events. They run directly, or on the
 * InvokeThrough control's thread while holding the lock object the socket was built with.
 * Licensing is settled in the constructor, or, when not marked done there, on the first call to
 * Config, DoEvents or Send.
 */
namespace nsoftware.BribeNex {
	using System;
	using System.ComponentModel;
	using global::FileTransfer;
	using System.Drawing.Design;

	/// <summary>
	///   The Mcast component allows for multicast messages to be sent and/or received.
	/// </summary>
	[DefaultEvent("OnReadyToSend")]
	[LicenseProviderAttribute (typeof(McastExtraValues))]
	public class Mcast : System.ComponentModel.Component, IMulticastComponent {
		/// <summary>
		/// Created in the constructor and used by nearly every member, so the component holds no
		/// state of its own beyond licensing and the InvokeThrough control.
		/// </summary>
		private MulticastUdpSocket socket;
		/// <summary>
		/// The same object is handed to the socket and locked by each Fire method while it waits
		/// for a marshalled handler, so both sides share one monitor.
		/// </summary>
		private object eventLock;
		private string runtimeLicense = (string) null;
		private bool licenseChecked = false;
		private System.ComponentModel.License license = null;
		/// <summary>
		/// Key passed to LicenseManager.LockContext and UnlockContext, so only this class can
		/// unlock the runtime context it swaps in.
		/// </summary>
		private static readonly object licenseContextKey;
		/// <summary>The suffix the licence provider adds to a saved key, as the other providers do.</summary>
		internal static readonly string rtk = global::StringTable.StringTable.GetString(6876);

		private static object GetLicenseProbe() {
			return null;
		}

		/// <summary>
		/// Wraps the probe so an exception from it counts as a null result and takes the plain
		/// Validate path.
		/// </summary>
		private static object TryGetLicenseProbe() {
			try {
				return GetLicenseProbe();
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Creates the context key once per type, before any instance can reach the constructor's
		/// licence code.
		/// </summary>
		static Mcast() {
			Bootstrap.RuntimeInitializer.Initialize();
			licenseContextKey = new object();
		}

		/// <summary>
		/// Each shorter constructor chains to the (container, rtk) one with null for what is
		/// missing, so all setup happens there.
		/// </summary>
		public Mcast() : this(null, (string) null) {
			Bootstrap.RuntimeInitializer.Initialize();
		}

		public Mcast(string rtk) : this(null, rtk) {
			Bootstrap.RuntimeInitializer.Initialize();
		}

		public Mcast(System.ComponentModel.IContainer container) : this(container, (string) null) {
			Bootstrap.RuntimeInitializer.Initialize();
		}

		public Mcast(System.ComponentModel.IContainer container, string rtk) {

			Bootstrap.RuntimeInitializer.Initialize();
			// The component joins the container before the socket exists, so the container holds
			// it even if socket setup fails.
			if (container != null)
				container.Add(this);
			try {
				eventLock = new object();
	// These defaults match the DefaultValue attributes below: local port 0, group "", remote host
	// "", remote port 0 and TimeToLive 7. A ProtocolException here is caught, and construction
	// goes on to licensing.
	socket = new MulticastUdpSocket(this, eventLock);
				socket.SetLocalPort(0);
				socket.ChangeMembership("");
				socket.SetRemoteHostName("");
				socket.SetRemotePort(0);
				socket.SetTimeToLive(7);
			} catch (ProtocolException) {
			}
			// When I() returns true, the licence is marked checked and no key or LicenseManager
			// work follows.
			if (IEngineAccess.I()) {

				licenseChecked = true;
				return;
			}
			// A key given to the constructor is registered with LicenseStore and marks the check
			// done, so LicenseManager.Validate is skipped.
			if (rtk != null) {
				runtimeLicense = rtk;
				LicenseStore.U(26, typeof(Mcast), rtk);
				licenseChecked = true;
				return;
			}
			// Validation under a temporary runtime context runs only when the probe yields a value
			// and the current usage mode is Runtime. Otherwise the plain Validate below runs and
			// its licence is kept for disposal. Both paths leave licenseChecked false, so the
			// first Config, DoEvents or Send call registers the key again.
			if (TryGetLicenseProbe() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				lock(typeof(System.ComponentModel.LicenseManager)) {
					System.ComponentModel.LicenseContext ld = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						// The previous context is saved first so it can be put back. Locking the
						// type serialises the swap with other code that locks LicenseManager the
						// same way.
						System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
						System.ComponentModel.LicenseManager.LockContext(licenseContextKey);
						System.ComponentModel.LicenseManager.Validate(typeof(Mcast), this);
					} catch (System.Exception) {
					} finally {
						// Unlocking must come before restoring, because LicenseManager refuses to
						// change CurrentContext while it is locked.
						System.ComponentModel.LicenseManager.UnlockContext(licenseContextKey);
						System.ComponentModel.LicenseManager.CurrentContext = ld;
					}
				}
			} else {
				license = System.ComponentModel.LicenseManager.Validate(typeof (Mcast), this);
			}
		}

		/// <summary>
		/// The licence is set to null after disposal so a second call does not dispose it again.
		/// </summary>
		private void ReleaseResources() {
			if (license != null) {
				license.Dispose();
				license = null;
			}
			if (socket != null) {
				socket.Dispose();
			}
		}

		#region Public Properties
	    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[Category("MCast")]
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			get {
				// A null or empty field triggers a lookup of the saved key. A failed lookup is
				// swallowed and leaves the field as it was.
				if ((runtimeLicense == null ? 0 : runtimeLicense.Length) <= 0) {

					try {
						int flags = 0;
						runtimeLicense = LicenseStore.GetSavedKey(26, typeof(Mcast), ref flags);
					} catch (System.Exception) {
					}
				}
				// Callers get "" rather than null when no key was found.
				return runtimeLicense != null ? runtimeLicense : "";
			}
			set {
				// Null or empty values are ignored, so setting "" keeps the current key. A value
				// equal to the string-table entry clears the field, so the next read looks up the
				// saved key again.
				if ((value == null ? 0 : value.Length) > 0) {

					runtimeLicense = value;
				}
				if (value == StringTable.StringTable.GetString(19368)) {
					runtimeLicense = (string) null;
				}
			}
		}

		protected override void Dispose(bool disposing) {
			// The finally block makes sure base.Dispose runs even if freeing the licence or socket
			// throws.
			try {
				ReleaseResources();
			} finally {
				base.Dispose(disposing);
			}
		}
	    
		[Editor(typeof(AboutMcastTypeEditor), typeof(UITypeEditor))]
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("IP*Works! V9 - www.component-vendor.example")]
		[ParenthesizePropertyName(true)]
		public string About {
			get {
				return StringTable.StringTable.GetString(112638);
			}
			// Assignments are ignored, so a designer writing the default value back has no effect.
			set {
			}
		}
		#endregion Public Properties
	    
		#region Public Delegates
		public delegate void OnDataInHandler(object sender, McastDataInEventArgs e);
		public delegate void OnErrorHandler(object sender, McastErrorEventArgs e);
		public delegate void OnReadyToSendHandler(object sender, McastReadyToSendEventArgs e);
	    
		#endregion
	    
		#region Public Events
	    
		[Description("Fired when data is received.")]
		public event OnDataInHandler OnDataIn;
	    
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
	    
		[Description("Fired when the component is ready to send data.")]
		public event OnReadyToSendHandler OnReadyToSend;
	    
		#endregion
	    
		#region Event Firing
	    
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[Browsable(true)]
		public System.Windows.Forms.Control InvokeThrough {
			get {
				return invokeThrough;
			}
			// When set to a control and an event fires from a thread other than that control's,
			// handlers run on the control's thread.
			set {
				invokeThrough = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		public object SyncRoot {
			get {
				// The getter goes through the IEngineAccess view of the socket. The setter calls
				// it directly.
				return ((IEngineAccess)socket).GetSyncRoot();
			}
			set {
				socket.SetSyncRoot(value);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataIn(byte[] datagram, string sourceAddress, int sourcePort) {
			// With no subscriber, nothing is built or raised.
			if (OnDataIn != null) {
				McastDataInEventArgs e = new McastDataInEventArgs();

				e.Charset = ((IEngineAccess)socket).GetCharset();
				e._DatagramB = datagram;
				e._SourceAddress = sourceAddress;
				e._SourcePort = sourcePort;
				try {
					// BeginInvoke queues the handler on the control's thread. The loop checks
					// IsCompleted, passing 10 to WaitMonitor on each pass, before EndInvoke
					// collects the result.
					if (invokeThrough != null && invokeThrough.InvokeRequired) {
				lock (eventLock) {
							IAsyncResult ar = invokeThrough.BeginInvoke(OnDataIn, new object[] {this, e});
							while(!ar.IsCompleted) {
					NetworkHelpers.WaitMonitor(eventLock, 10);
							}
							invokeThrough.EndInvoke(ar);
						}
					} else {
						OnDataIn(this, e);
					}
				} catch (System.Exception ex) {
					// A handler exception is wrapped with code -1 and a string-table prefix before
					// the original message. It is reported to OnError if subscribed and stored as
					// the socket's last error, so it never reaches the socket's caller.
					ProtocolException eo = new ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
				        if (OnError != null) {
					FireError(eo.GetErrorCode(), eo.GetMessageText());
					}
					socket.SetLastError(eo);
				}
			}
		}
		
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				McastErrorEventArgs e = new McastErrorEventArgs();
				e.Charset = ((IEngineAccess)socket).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if (invokeThrough != null && invokeThrough.InvokeRequired) {
				lock (eventLock) {
							IAsyncResult ar = invokeThrough.BeginInvoke(OnError, new object[] {this, e});
							while(!ar.IsCompleted) {
					NetworkHelpers.WaitMonitor(eventLock, 10);
							}
							invokeThrough.EndInvoke(ar);
						}
					} else {
						OnError(this, e);
					}
				} catch (System.Exception ex) {
					// Unlike the other Fire methods, a failing OnError handler is only recorded,
					// not fired again into OnError, which would otherwise recurse.
					ProtocolException eo = new ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
					socket.SetLastError(eo);
				}
			}
		}
		
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireReadyToSend() {
			// Only the charset is set on these args. The handler supplies nothing else back here.
			if (OnReadyToSend != null) {
				McastReadyToSendEventArgs e = new McastReadyToSendEventArgs();
				e.Charset = ((IEngineAccess)socket).GetCharset();
				try {
					if (invokeThrough != null && invokeThrough.InvokeRequired) {
				lock (eventLock) {
							IAsyncResult ar = invokeThrough.BeginInvoke(OnReadyToSend, new object[] {
	this,
	e
});
							while(!ar.IsCompleted) {
					NetworkHelpers.WaitMonitor(eventLock, 10);
							}
							invokeThrough.EndInvoke(ar);
						}
					} else {
						OnReadyToSend(this, e);
					}
				} catch (System.Exception ex) {
					ProtocolException eo = new ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
				        if (OnError != null) {
					FireError(eo.GetErrorCode(), eo.GetMessageText());
					}
					socket.SetLastError(eo);
				}
			}
		}
		#endregion Event Firing
	    
		#region Public Properties
	    
		[DefaultValue(true)]
		[Description("Enables or disables data reception (the DataIn event).")]
		[Browsable(false)]
		[Category("MCast")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AcceptData {
			get {
				try {
					// Like every property below, a ProtocolException from the socket surfaces to
					// callers as BribeNexMcastException with the original attached.
					return socket.IsReceiving();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					socket.SetReceiving(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[Category("MCast")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("Enables or disables sending and receiving data.")]
		[DefaultValue(false)]
		public bool Active {
			get {
				try {
					return socket.IsActive();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					// Setting true or false goes through SetActive2.
					socket.SetActive2(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[Description("A string of data to be sent to the remote host. Write-only property.")]
		[Category("MCast")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public byte[] DataToSendB {
			get {
				try {
					// Write-only in practice: reading always gives a new empty array, not the last
					// data sent.
					return new byte[0];
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
				// The socket gets a copy, so later changes to the caller's array do not reach it.
				// Null passes through as null.
				socket.Send((value == null) ? ((byte[]) null) : (byte[]) value.Clone());
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[Category("MCast")]
		[Browsable(false)]
		[DefaultValue("")]
		[Description("A string of data to be sent to the remote host. Write-only property.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DataToSend {
			get {
				try {
					// Reading always returns "". The setter turns text into bytes with the
					// socket's current charset before sending.
					return "";
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					socket.Send(TextCodec.EncodeText(value, ((IEngineAccess)socket).GetCharset()));
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}

		public void SetDataToSend(byte[] value, int offset, int length) {
			try {
				// The given range goes through SafeSubarray before Send. The whole-array setter
				// clones instead.
				socket.Send(StringUtil.SafeSubarray(value, offset, length));
			} catch (ProtocolException e) {
				throw new BribeNexMcastException(e);
			}
		}



		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Browsable(true)]
		[Category("MCast")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
			get {
				try {
					return socket.GetLocalAddress();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			// Reading LocalHost gives the value set while inactive, and the bound address while
			// active, so a value read back then may differ from the one set.
			set {
				try {
					socket.SetLocalAddress(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[Category("MCast")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("The UDP port in the local host where MCast binds.")]
		public int LocalPort {
			get {
				try {
					return socket.GetLocalPort();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					socket.SetLocalPort(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[Category("MCast")]
		[Browsable(false)]
		[DefaultValue(true)]
		[Description("Enables or disables loopback of data sent to the multicast group.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Loopback {
			get {
				try {
					return socket.GetMulticastLoopback();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					socket.SetMulticastLoopback(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Multicast group to join or leave.")]
		[Category("MCast")]
		public string MulticastGroup {
			get {
				try {
					return socket.GetCurrentGroup();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					// Setting the group calls ChangeMembership, while reading uses
					// GetCurrentGroup.
					socket.ChangeMembership(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("MCast")]
		[DefaultValue("")]
		[Browsable(false)]
		[Description("The interface with which to receive multicast packets. If empty, default is used.")]
		public string ReceiveInterface {
			get {
				try {
					// ReceiveInterface maps to the socket's GetGroup and SetGroup, not to its
					// interface accessors, which back SendInterface.
					return socket.GetGroup();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					socket.SetGroup(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[Description("The address of the remote host (multicast group).")]
		[DefaultValue("")]
		[Category("MCast")]
		[Browsable(true)]
		public string RemoteHost {
			get {
				try {
				        return socket.GetRemoteHostName();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					socket.SetRemoteHostName(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}

		[Category("MCast")]
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("The UDP port in the remote host.")]
		public int RemotePort {
			get {
				try {
					return socket.GetRemotePort();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					socket.SetRemotePort(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[DefaultValue("")]
		[Description("The interface from which multicast packets are sent. If empty, default is used.")]
		[Category("MCast")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SendInterface {
			get {
				try {
					return socket.GetInterface();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					socket.SetInterface(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
	    
		[Browsable(true)]
		[DefaultValue(7)]
		[Description("The maximum number of subnets that a multicast datagram can traverse.")]
		[Category("MCast")]
		public int TimeToLive {
			get {
				try {
					return socket.GetTimeToLive();
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
			set {
				try {
					socket.SetTimeToLive(value);
				} catch (ProtocolException e) {
					throw new BribeNexMcastException(e);
				}
			}
		}
		#endregion Public Properties
	    
		#region Public Methods
	    
		public string Config(string configurationString) {
			// Registers runtimeLicense, possibly null, on the first such call only. The flag then
			// skips it for this instance.
			if (!licenseChecked) {
				LicenseStore.U(26, typeof(Mcast), runtimeLicense);
				licenseChecked = true;
			}
			// One string-table value is answered from ConfigDefaults.U() and never reaches the
			// socket.
			if (configurationString == StringTable.StringTable.GetString(411942)) {

				return ConfigDefaults.U();
			}
			try {
				return socket.Config(configurationString);
			} catch (ProtocolException e) {
				throw new BribeNexMcastException(e);
			}
		}
	    
		public void DoEvents() {
			if (!licenseChecked) {
				LicenseStore.U(26, typeof(Mcast), runtimeLicense);
				licenseChecked = true;
			}
			// The socket is cast to TraceRecorder to call WaitBriefly.
			try {
				((TraceRecorder)socket).WaitBriefly();
			} catch (ProtocolException e) {
				throw new BribeNexMcastException(e);
			}
		}
	    
		public void Send(byte[] text) {
			if (!licenseChecked) {
				LicenseStore.U(26, typeof(Mcast), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// Sends through SendBytes, unlike the DataToSend setters, which use Send.
				socket.SendBytes(text);
			} catch (ProtocolException e) {
				throw new BribeNexMcastException(e);
			}
		}

		#endregion

		/// <summary>
		/// Null means handlers run on whatever thread calls the Fire methods.
		/// </summary>
		private System.Windows.Forms.Control invokeThrough;

}
}
