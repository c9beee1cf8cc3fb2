namespace nsoftware.BribeNex {
	using FileTransfer;
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Design;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Windows.Forms;
	
	[LicenseProviderAttribute(typeof(IpmonitorExtraValues))]
	[DefaultEvent("OnIPPacket")]
	public class Ipmonitor: Component, IIpmonitorHost {
		
		#region Events declaration and delegates
		
		public delegate void OnErrorHandler(object sender, IpmonitorErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		
		public delegate void OnIPAddressHandler(object sender, IpmonitorIPAddressEventArgs e);
		[Description("Fired for each valid IP address on this host.")]
		public event OnIPAddressHandler OnIPAddress;
		
		public delegate void OnIPPacketHandler(object sender, IpmonitorIPPacketEventArgs e);
		[Description("Fired whenever a packet is received.")]
		public event OnIPPacketHandler OnIPPacket;
		#endregion
		
		#region Control Internal Properties
		private Control controlInstance;
		
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		[Browsable(true)]
		public Control InvokeThrough {
			get {
				return this.controlInstance;
			}
			set {
				this.controlInstance = value;
			}
		}
		#endregion
		
		#region Externalize Events
		/// <summary>
		/// This Sub serves as a hook.  When information about errors during data delivery becomes available, the component will call this function instead of throwing an event.
		/// </summary>
		/// <param name="errorCode">An error code.</param>
		/// <param name="description">A description of the error.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", Justification="We've chosen to use the same parameter names as are used in other components.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="long", Justification="We need the same event parameters as other components.")]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				IpmonitorErrorEventArgs e = new IpmonitorErrorEventArgs();
				e.Charset = ((IEngineAccess)m_IpmonitorImpl).GetCharset();
				e._ErrorCode = (int)errorCode;
				e._Description = description;
				try {
					if(this.controlInstance != null && this.controlInstance.InvokeRequired) {
						lock (this.m_objSyncRoot) {
							// The lock is held while the UI thread runs the handler; WaitMonitor
							// releases m_objSyncRoot for up to 10 ms per pass, so the UI thread
							// can still take the same lock while this thread polls for completion.
							IAsyncResult arControl = this.controlInstance.BeginInvoke(OnError, new object[] {this, e});
							while (!arControl.IsCompleted) {
								NetworkHelpers.WaitMonitor(this.m_objSyncRoot, 10);
							}
							// EndInvoke rethrows any exception from the handler on this thread, so
							// the catch below logs it instead of losing it on the UI thread.
							this.controlInstance.EndInvoke(arControl);
						}
					} else {
						OnError(this, e);
					}
				} catch (Exception ex) {
					// Errors raised inside OnError itself are only logged, never re-raised through
					// OnError, so a failing error handler cannot recurse.
					ProtocolException err = new ProtocolException(ex, -1, "FireError" + ex.Message);
					m_IpmonitorImpl.SetLastError(err);
				}
			}
		}

		/// <summary>
		/// This Sub serves as a hook.  When each valid IP address on this host becomes available, the component will call this function instead of throwing an event.
		/// </summary>
		/// <param name="ipAddress">An IP address.</param>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", Justification="We've chosen to use the same parameter names as are used in other components.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireIPAddress(string ipAddress) {
			if (OnIPAddress != null) {
				IpmonitorIPAddressEventArgs e = new IpmonitorIPAddressEventArgs();
				e.Charset = ((IEngineAccess)m_IpmonitorImpl).GetCharset();
				e._IpAddress = ipAddress;
				try {
					if(this.controlInstance != null && this.controlInstance.InvokeRequired) {
						lock (this.m_objSyncRoot) {
							IAsyncResult arControl = this.controlInstance.BeginInvoke(OnIPAddress, new object[] {this, e});
							while (!arControl.IsCompleted) {
								NetworkHelpers.WaitMonitor(this.m_objSyncRoot, 10);
							}
							this.controlInstance.EndInvoke(arControl);
						}
					} else {
						OnIPAddress(this, e);
					}
				} catch (Exception ex) {
					// A failing address handler is reported through OnError as well as logged;
					// OnError is raised through FireError, so it follows InvokeThrough like any
					// other error event.
					ProtocolException err = new ProtocolException(ex, -1, "FireIPAddress" + ex.Message);
					if (OnError != null) {
						FireError(err.GetErrorCode(), err.GetMessageText());
					}
					m_IpmonitorImpl.SetLastError(err);
				}
			}
		}

		/// <summary>
		/// This Sub serves as a hook.  When a packet becomes available, the component will call this function instead of throwing an event.
		/// </summary>
		/// <param name="sourceAddress">The source address of the packet.</param>
		/// <param name="sourcePort">The source port of the packet.</param>
		/// <param name="destinationAddress">The destination address of the packet.</param>
		/// <param name="destinationPort">The destination port of the packet.</param>
		/// <param name="IPVersion">The IP version of the packet.</param>
		/// <param name="TOS">The Type of Service of the packet.</param>
		/// <param name="id">The IP identification number.</param>
		/// <param name="flags">The IP flags.</param>
		/// <param name="offset">The offset if the packet was fragmented.</param>
		/// <param name="TTL">The Time to Live. </param>
		/// <param name="checksum">The packet checksum.</param>
		/// <param name="IPProtocol">The IP protocol.</param>
		/// <param name="payload">The payload of the packet.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", Justification="We've chosen to use the same parameter names as are used in other components.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="long", Justification="We need the same event parameters as other components.")]
		[SuppressMessage("Microsoft.Design", "CA1062:FxCopRule", Justification="FxCopBugNorecommendation.")]
		public void FireIPPacket(string sourceAddress, int sourcePort, string destinationAddress, int destinationPort, int IPVersion, int TOS, int id, int flags, int offset, int TTL, int checksum, int IPProtocol, byte[] payload) {
			if (OnIPPacket != null) {
				IpmonitorIPPacketEventArgs e = new IpmonitorIPPacketEventArgs();
				e.Charset = ((IEngineAccess)m_IpmonitorImpl).GetCharset();
				e._SourceAddress = sourceAddress;
				e._SourcePort = (int)sourcePort;
				e._DestinationAddress = destinationAddress;
				e._DestinationPort = (int)destinationPort;
				e._IPVersion = (int)IPVersion;
				e._TOS = (int)TOS;
				e._Id = (int)id;
				e._Flags = (int)flags;
				e._Offset = (int)offset;
				e._TTL = (int)TTL;
				e._Checksum = (int)checksum;
				e._IPProtocol = (int)IPProtocol;
				// The payload array is handed over as is; the handler sees the same array instance
				// that was passed in.
				e._PayloadB = payload;
				try {
					if(this.controlInstance != null && this.controlInstance.InvokeRequired) {
						lock (this.m_objSyncRoot) {
							IAsyncResult arControl = this.controlInstance.BeginInvoke(OnIPPacket, new object[] {this, e});
							while (!arControl.IsCompleted) {
								NetworkHelpers.WaitMonitor(this.m_objSyncRoot, 10);
							}
							this.controlInstance.EndInvoke(arControl);
						}
					} else {
						OnIPPacket(this, e);
					}
				} catch (Exception ex) {
					// Same rule as for addresses: the handler's exception goes to OnError through
					// FireError, then to the log.
					ProtocolException err = new ProtocolException(ex, -1, "FireIPPacket" + ex.Message);
					if (OnError != null) {
						FireError(err.GetErrorCode(), err.GetMessageText());
					}
					m_IpmonitorImpl.SetLastError(err);
				}
			}
		}
		#endregion
		
		#region Control Properties
		private RawIpSocket m_IpmonitorImpl;
		private Object m_objSyncRoot;
		private String licenseKey;
		private bool isCoreConfigured;
		private License licenseInformation;
		
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("IPMonitor")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Browsable(false)]
		public string RuntimeLicense {
			get {
				// A key already held is returned as is; otherwise a saved key is looked up once,
				// and lookup failures are swallowed so reading this property never throws.
				if(this.licenseKey != null && this.licenseKey.Length > 0)
					return this.licenseKey;
				
				try	{
					int result = 0;
					this.licenseKey = LicenseStore.GetSavedKey(60, typeof(Ipmonitor), ref result);
				} catch (Exception) {
				}
				
				// Never returns null; an absent key reads as an empty string.
				return this.licenseKey != null ? this.licenseKey : "";
			}
			set {
				// Null or empty values are ignored, so assigning "" does not clear a key already
				// set.
				if (value != null && value.Length > 0)
					this.licenseKey = value;
				if (value == "029420237NANN2332ABAA")
					this.licenseKey = null;
			}
		}
		
		/// <summary>
		/// Releases resources before the process unloads.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1816", Justification="Silences TaskList warning 1591 for this function.")]
		protected override void Dispose( bool disposing )
		{
			try {
				// The licence is disposed and cleared first so a second Dispose call does not
				// dispose it again.
				if(licenseInformation != null) {
					licenseInformation.Dispose();
					licenseInformation = null;
				}
				if (m_IpmonitorImpl != null)
					m_IpmonitorImpl.Dispose();
			}
			finally {
				// Runs even if disposing the licence or the socket throws.
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// Information about the component. Click to visit the product web page.
		/// </summary>
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutIpmonitorTypeEditor),typeof(UITypeEditor))]
		[DefaultValue("IP*Works! V9 - www.vendor.example")]
		[ParenthesizePropertyName(true)]
		public string About
		{
			// Always reads empty and ignores writes; the property exists only so the designer can
			// show the About editor.
			get { return ""; }
			set { }
		}
		
		/// <summary>
		/// A value indicating whether data reception should be enabled or disabled.
		/// </summary>
		
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Enables or disables data reception (the IPPacket event).")]
		[Category("IPMonitor")]
		[Browsable(false)]
		public bool AcceptData
		{
			get {
				try {
					// ProtocolException from the socket is rewrapped as BribeNexIpmonitorException
					// so callers see one exception type; every property and method below follows
					// the same rule.
					return this.m_IpmonitorImpl.IsReceiving();
				}	
				catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
			}
			set {
				try {
					this.m_IpmonitorImpl.SetReceiving(value);
				}	
				catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
			}
		}
		
		/// <summary>
		/// A value indicating whether network monitoring should be enabled or disabled.
		/// </summary>
		
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Enables or disables network monitoring.")]
		[Category("IPMonitor")]
		[Browsable(false)]
		public bool Active
		{
			get {
				try {
					return this.m_IpmonitorImpl.IsActive();
				}	
				catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
			}
			set {
				try {
					this.m_IpmonitorImpl.SetActive2(value);
				}	
				catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
			}
		}
		
		/// <summary>
		/// The contents of the current packet.
		/// </summary>
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The contents of the current packet.")]
		[Category("IPMonitor")]
		[ReadOnly(true)]
		[Browsable(false)]
		public byte[] IPPacketB
		{
			get {
				try {
					return this.m_IpmonitorImpl.GetReceiveBuffer();
				}	
				catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
			}
		}
		
		/// <summary>
		/// The contents of the current packet.
		/// </summary>
		
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The contents of the current packet.")]
		[Category("IPMonitor")]
		[Browsable(false)]
		public string IPPacket
		{
			get {
				try {
					// Decodes the same receive buffer as IPPacketB, using the socket's current
					// charset.
					return TextCodec.DecodeText(this.m_IpmonitorImpl.GetReceiveBuffer(),((IEngineAccess)this.m_IpmonitorImpl).GetCharset());
				}	
				catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
			}
		}
		
		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Category("IPMonitor")]
		[Browsable(true)]
		public string LocalHost
		{
			get {
				try {
					return this.m_IpmonitorImpl.GetLocalAddress();
				}	
				catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
			}
			set {
				try {
					// The getter reads this value back while inactive, the bound address while active.
					this.m_IpmonitorImpl.SetLocalAddress(value);
				}	
				catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
			}
		}
		
		/// <summary>
		/// An object that can be used to synchronize access to this component.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public Object SyncRoot {
			// The sync root is owned by the socket, not by m_objSyncRoot; setting it replaces the
			// socket's object.
			get { return ((IEngineAccess)this.m_IpmonitorImpl).GetSyncRoot(); }
			set { this.m_IpmonitorImpl.SetSyncRoot(value); }
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Ipmonitor(): this((IContainer)null, (string)null) {}
		public Ipmonitor(string rtk): this((IContainer)null, rtk) {}
		public Ipmonitor(IContainer container): this(container, (string)null) {}
		public Ipmonitor(IContainer container, string rtk)
		{
			// Stays false until a key is applied; the public methods check it and configure lazily
			// on first use.
			isCoreConfigured = false;
			if (container != null)
				container.Add(this);
			
			try {
				// Created before the socket so the socket and the event-marshalling code share one
				// lock object.
				this.m_objSyncRoot = new Object();
				// A ProtocolException here is swallowed, leaving m_IpmonitorImpl null; later
				// members then fail with NullReferenceException.
				this.m_IpmonitorImpl = new RawIpSocket(this, this.m_objSyncRoot);
			} catch(ProtocolException)	{}
			
			// When the core is already in use no key is needed; otherwise an explicit key
			// configures it now, and with no key the licence provider is asked to validate.
			if (IEngineAccess.UsingCore()) {
				this.isCoreConfigured = true;
			} else {
				if (rtk != null) {
					this.licenseKey = rtk;
					LicenseStore.ConfigureCore(60, typeof(Ipmonitor), rtk);
					this.isCoreConfigured = true;
				}
				else {
					licenseInformation = LicenseManager.Validate(typeof(Ipmonitor), this);
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Causes the control to check for new capture device interfaces and IP Addresses.
		/// </summary>
		
		public void ListIPAddresses() {
			// Lazy configuration covers instances created without a key, where the constructor
			// only validated through LicenseManager; licenseKey may still be null at this point.
			if (!this.isCoreConfigured) {
				LicenseStore.ConfigureCore(60, typeof(Ipmonitor), licenseKey);
				this.isCoreConfigured = true;
			}
			try {
				// Raises OnIPAddress once for each address the socket finds.
				this.m_IpmonitorImpl.FireAddresses();
			}
			catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
		}
		
		/// <summary>
		/// Processes events from the internal message queue.
		/// </summary>
		
		public void DoEvents() {
			if (!this.isCoreConfigured) {
				LicenseStore.ConfigureCore(60, typeof(Ipmonitor), licenseKey);
				this.isCoreConfigured = true;
			}
			try {
				((TraceRecorder)this.m_IpmonitorImpl).WaitBriefly();
			}
			catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
		}
		
		/// <summary>
		/// Sets or retrieves a configuration setting.
		/// </summary>
		public string Config(string configurationString) {
			if (!this.isCoreConfigured) {
				LicenseStore.ConfigureCore(60, typeof(Ipmonitor), licenseKey);
				this.isCoreConfigured = true;
			}
			// This one string is handled here and never reaches the socket's Config.
			if (configurationString == "AboutDialog") {
				return ConfigDefaults.ShowAbout();
			}
			try {
				return this.m_IpmonitorImpl.Config(configurationString);
			}
			catch(ProtocolException e)	{ throw (new BribeNexIpmonitorException(e)); }
		}
	}
	
	#region LicenseProvider
	
	/// <summary>
	/// Licence provider named by the attribute on Ipmonitor; at runtime it prefers a key saved in
	/// the licence context.
	/// </summary>
	sealed class IpmonitorExtraValues : LicenseProvider
	{
		[SuppressMessage("Microsoft.Maintainability", "CA1502", Justification="The function may be long to maximize performance.")]
		[SuppressMessage("Microsoft.Design", "CA1031", Justification="We don't want to force clients to catch an exception here.")]
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			int result = 0;
			LicenseKey k = null;
			
			// With no context there is nothing to read or save, so no licence is issued.
			if (null == context)
				return null;
			
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				// A saved runtime key is also copied into the component's RuntimeLicense so later
				// lazy configuration uses it.
				string key = context.GetSavedLicenseKey(type, null);
				if (key != null)
				{
					k = new LicenseKey((System.Text.Encoding.Default.GetBytes(key + "lfnmhc8Wnsyht")));
					// Assumes instance is an Ipmonitor; any other type throws InvalidCastException
					// here.
					Ipmonitor c = (Ipmonitor) instance;
					c.RuntimeLicense = key;
				}
				
				if (k != null)
					return k;
			}
			
			// Reached at design time, or at runtime when no key is saved; a key found in the store
			// is saved into the context for later runtime use.
			if (k == null)
			{
				string lic = null;
				try	{
					// Store failures are swallowed so validation never throws for a missing key.
					lic = LicenseStore.GetSavedKey(60, type, ref result);
				} catch (Exception) {}

				if (lic != null)
				{
					context.SetSavedLicenseKey(type, lic);
				}
			}
			
			// A key object is always returned on this path, so validation does not fail even when
			// no key was found.
			return new LicenseKey(null);
		}
	}
	#endregion
}
namespace nsoftware.BribeNex {
	using FileTransfer;
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Design;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Windows.Forms;
	
		#region Editors
	/// <summary>
	/// Shows an about dialog for the control.
	/// </summary>
	[ComVisible(false)]
	public class AboutIpmonitorTypeEditor : TypeEditorBase
    {
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// Shows the shared About dialog for this component's product number.
			return EditAboutValue(60, context, provider, value);
		}
	}
	
	#endregion
	
	
	/// <summary>  
	/// The exception that is thrown when an BribeNexIpport error occurs.
	/// </summary>
	[Serializable]
	public class BribeNexIpportException : BribeNexException
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public BribeNexIpportException() : base() {}
		/// <summary>
		/// Initializes the BribeNexIpportException with a message.
		/// </summary>
		/// <param name="msg">The message that describes the BribeNexIpportException. </param>
		public BribeNexIpportException(string msg) : base(msg) {}
		/// <summary>
		/// Initializes the BribeNexIpportException with a message.
		/// </summary>
		/// <param name="msg">The message that describes the BribeNexIpportException. </param>
		/// <param name="e">An inner exception that is the cause of the current exception.</param>
		public BribeNexIpportException(string msg, Exception e) : base(msg, e) {}
		/// <summary>
		/// Used during serialization and deserialization.
		/// </summary>
	    protected BribeNexIpportException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		/// <summary>
		/// Sets the SerializationInfo with information about the exception.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }
		
		/// <summary>
		/// Internal so that only component code can wrap its ProtocolException this way.
		/// </summary>
		internal BribeNexIpportException(ProtocolException e) : base(e) {}
	}

}
