/*
 * A component that exposes host network settings and host, address and service lookups by handing
 * each property and method to a HostNetworkInfo engine built in the constructor. The constructor
 * creates the engine around a private sync object and sets its adapter and pending-request count
 * to 0. It then settles licensing: restricted mode or a supplied key marks licensing as done, and
 * otherwise LicenseManager validates the type. Each public method calls EnsureLicensed before
 * reaching the engine, and ProtocolExceptions from the engine reach callers as
 * BribeNexIpinfoException. The public Fire methods raise OnError and OnRequestComplete, either
 * directly or marshalled onto the InvokeThrough control's thread.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using FileTransfer;

namespace nsoftware.BribeNex
{
	/// <summary>
	/// Declared as a Component so it can sit in a designer container. Licensing is done through
	/// IpinfoExtraValues when LicenseManager.Validate runs in the constructor.
	/// </summary>
	[DefaultEvent("OnRequestComplete")]
	[LicenseProvider(typeof(IpinfoExtraValues))]
	public class Ipinfo : Component, INetworkComponent
	{
		/// <summary>
		/// Identifier passed to every LicenseStore call in this class to tag the key it registers
		/// or reads.
		/// </summary>
		private const int ComponentId = 15;

		/// <summary>
		/// Nearly every property and method forwards to this object. It stays null only if the
		/// HostNetworkInfo constructor itself throws a ProtocolException, which the constructor
		/// swallows.
		/// </summary>
		private HostNetworkInfo engine;
		/// <summary>
		/// Handed to the engine at construction and locked by both Fire methods while they wait for
		/// a marshalled handler to finish.
		/// </summary>
		private object syncObject;
		/// <summary>
		/// Holds the key from the constructor, the RuntimeLicense setter or a saved-key lookup.
		/// Null means no key is known yet, and EnsureLicensed registers whatever is here at that
		/// moment.
		/// </summary>
		private string runtimeLicense;
		/// <summary>
		/// True once registration is settled, either in the constructor or by the first
		/// EnsureLicensed call. After that, no further registration happens.
		/// </summary>
		private bool licenseChecked;
		/// <summary>
		/// Set only when LicenseManager.Validate runs, and released in ReleaseResources.
		/// </summary>
		private License license;
		private Control invokeThrough;

		public delegate void OnErrorHandler(object sender, IpinfoErrorEventArgs e);
		public delegate void OnRequestCompleteHandler(object sender, IpinfoRequestCompleteEventArgs e);

		#region Constructor / Dispose

		/// <summary>
		/// Chains to the full constructor with no container and no key, so licensing falls to
		/// LicenseManager.Validate unless restricted mode is on.
		/// </summary>
		public Ipinfo() : this((IContainer)null, (string)null)
		{
		}

		public Ipinfo(string rtk) : this((IContainer)null, rtk)
		{
		}

		public Ipinfo(IContainer container) : this(container, (string)null)
		{
		}

		/// <summary>
		/// Order matters here: the component joins its container, the engine is built, and only
		/// then is licensing decided. A licensing failure from Validate therefore leaves an engine
		/// already created.
		/// </summary>
		public Ipinfo(IContainer container, string rtk)
		{
			licenseChecked = false;
			if (container != null)
			{
				// Adding to the container lets the container dispose this component along with its
				// other members.
				container.Add(this);
			}
			// A ProtocolException during engine setup is swallowed, so construction still
			// succeeds. If it comes from SelectAdapter or TrimPendingRequests, the engine exists
			// but those settings may not have been applied.
			try
			{
				syncObject = new object();
				engine = new HostNetworkInfo(this, syncObject);
				// These are the same calls the AdapterIndex and PendingRequests setters make, here
				// with 0.
				engine.SelectAdapter(0);
				engine.TrimPendingRequests(0);
			}
			catch (ProtocolException)
			{
			}
			// In restricted mode, no key is stored or registered and Validate is skipped.
			if (IEngineAccess.IsRestricted())
			{
				licenseChecked = true;
			}
			else if (rtk != null)
			{
				// A key given here is registered at once, so EnsureLicensed later does nothing and
				// a later RuntimeLicense value is never registered.
				runtimeLicense = rtk;
				LicenseStore.Register(ComponentId, typeof(Ipinfo), rtk);
				licenseChecked = true;
			}
			else
			{
				// LicenseManager.Validate throws a LicenseException when no valid license is
				// found, which aborts construction. On success licenseChecked stays false, so the
				// first method call registers runtimeLicense, possibly null.
				license = LicenseManager.Validate(typeof(Ipinfo), this);
			}
		}

		/// <summary>
		/// The license is set to null after disposal, so a second disposal skips it.
		/// </summary>
		private void ReleaseResources()
		{
			if (license != null)
			{
				license.Dispose();
				license = null;
			}
			if (engine != null)
			{
				engine.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The finally block makes base.Dispose run even when releasing the license or engine
			// throws.
			try
			{
				ReleaseResources();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Only the first call registers the key, and it uses runtimeLicense as it is at that
		/// moment. For example, a key set through RuntimeLicense after the first Config call is
		/// never registered.
		/// </summary>
		private void EnsureLicensed()
		{
			if (!licenseChecked)
			{
				LicenseStore.Register(ComponentId, typeof(Ipinfo), runtimeLicense);
				licenseChecked = true;
			}
		}

		#endregion

		#region Component properties

		[Description("Runtime license key (derived automatically from the development license).")]
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("IPInfo")]
		public string RuntimeLicense
		{
			// A cached non-empty key is returned without another lookup. Otherwise the saved key
			// is fetched, the status value is ignored and any exception is swallowed, so the
			// getter returns the saved key or an empty string.
			get
			{
				if (runtimeLicense != null && runtimeLicense.Length > 0)
				{
					return runtimeLicense;
				}
				try
				{
					int status = 0;
					// A non-empty result is kept in the field, so later reads return it directly.
					runtimeLicense = LicenseStore.GetSavedKey(ComponentId, typeof(Ipinfo), ref status);
				}
				catch (Exception)
				{
				}
				return runtimeLicense != null ? runtimeLicense : "";
			}
			// Null or empty values never overwrite the key. The comparison runs after the
			// assignment, so a value equal to the table string at index 19368 always leaves the
			// field null, whatever the first step did.
			set
			{
				if (value != null && value.Length > 0)
				{
					runtimeLicense = value;
				}
				if (value == StringTable.StringTable.Get(19368))
				{
					runtimeLicense = null;
				}
			}
		}

		/// <summary>
		/// The getter always returns the same table string and the setter discards its value, so
		/// assignments, including designer serialization, have no effect.
		/// </summary>
		[DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutIpinfoTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About
		{
			get
			{
				return StringTable.StringTable.Get(112638);
			}
			set
			{
			}
		}

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		[Description("Fired after an asynchronous request completes.")]
		public event OnRequestCompleteHandler OnRequestComplete;

		/// <summary>
		/// When set and InvokeRequired is true on the calling thread, both Fire methods run
		/// handlers on this control's thread. When null, handlers run on the calling thread.
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue((string)null)]
		[Browsable(true)]
		public Control InvokeThrough
		{
			get
			{
				return invokeThrough;
			}
			set
			{
				invokeThrough = value;
			}
		}

		/// <summary>
		/// This reads and writes the engine's sync root, not the private syncObject field. The Fire
		/// methods keep locking syncObject whatever value is set here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		public object SyncRoot
		{
			get
			{
				return ((IEngineAccess)engine).GetSyncRoot();
			}
			set
			{
				engine.SetSyncRoot(value);
			}
		}

		#endregion

		#region Event raising

		/// <summary>
		/// With no subscribers it returns before building arguments or reading the engine's
		/// charset.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			if (OnError == null)
			{
				return;
			}
			IpinfoErrorEventArgs args = new IpinfoErrorEventArgs();
			args.Charset = ((IEngineAccess)engine).GetCharset();
			args._ErrorCode = errorCode;
			args._Description = description;
			try
			{
				// The handler is queued with BeginInvoke. The loop holds the syncObject lock and
				// calls NetworkHelpers.WaitMonitor with 10 until the call completes. EndInvoke
				// then rethrows any exception the handler threw, so that exception reaches the
				// catch block below.
				if (invokeThrough != null && invokeThrough.InvokeRequired)
				{
					lock (syncObject)
					{
						IAsyncResult result = invokeThrough.BeginInvoke(OnError, new object[] { this, args });
						while (!result.IsCompleted)
						{
							NetworkHelpers.WaitMonitor(syncObject, 10);
						}
						invokeThrough.EndInvoke(result);
					}
				}
				else
				{
					// Same-thread path: the handler runs synchronously on the caller's thread.
					OnError(this, args);
				}
			}
			catch (Exception ex)
			{
				// A handler exception becomes a ProtocolException with code -1 and a table-string
				// prefix before the handler's message. It is handed to the engine rather than
				// rethrown, and this method does not raise OnError again.
				ProtocolException error = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
				engine.ReportError(error);
			}
		}

		/// <summary>
		/// Builds event arguments only when a handler is attached, then delivers them the same way
		/// FireError does.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireRequestComplete(int requestId, int statusCode, string description)
		{
			if (OnRequestComplete == null)
			{
				return;
			}
			IpinfoRequestCompleteEventArgs args = new IpinfoRequestCompleteEventArgs();
			args.Charset = ((IEngineAccess)engine).GetCharset();
			args._RequestId = requestId;
			args._StatusCode = statusCode;
			args._Description = description;
			try
			{
				if (invokeThrough != null && invokeThrough.InvokeRequired)
				{
					lock (syncObject)
					{
						// The lock on syncObject is held for the whole wait, just as in FireError.
						IAsyncResult result = invokeThrough.BeginInvoke(OnRequestComplete, new object[] { this, args });
						while (!result.IsCompleted)
						{
							NetworkHelpers.WaitMonitor(syncObject, 10);
						}
						invokeThrough.EndInvoke(result);
					}
				}
				else
				{
					OnRequestComplete(this, args);
				}
			}
			catch (Exception ex)
			{
				// A failing completion handler is reported twice: first to OnError subscribers
				// through FireError, with code -1 and the prefixed message, and then to the
				// engine.
				ProtocolException error = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
				if (OnError != null)
				{
					FireError(error.GetErrorCode(), error.GetMessageText());
				}
				engine.ReportError(error);
			}
		}

		#endregion

		#region Network properties

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Description("The number of adapters in the system.")]
		[Category("IPInfo")]
		[DefaultValue(0)]
		public int AdapterCount
		{
			get
			{
				// Unlike the other properties, this getter checks restricted mode and throws with
				// a table message before it touches the engine.
				if (IEngineAccess.IsRestricted())
				{
					throw new BribeNexIpinfoException(StringTable.StringTable.Get(411958));
				}
				// Every property below follows the same pattern. Engine ProtocolExceptions are
				// rethrown as BribeNexIpinfoException, so callers only see the component's own
				// exception type.
				try
				{
					return engine.GetAdapterCount();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Browsable(true)]
		[Description("The description of the adapter identified by AdapterIndex.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("IPInfo")]
		[DefaultValue("")]
		[ReadOnly(true)]
		public string AdapterDescription
		{
			get
			{
				try
				{
					return engine.GetAdapterDescription();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(0)]
		[Description("The system index of the adapter identified by AdapterIndex.")]
		[ReadOnly(true)]
		[Category("IPInfo")]
		[Browsable(true)]
		public int AdapterDeviceIndex
		{
			get
			{
				try
				{
					return engine.GetAdapterIndex();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Category("IPInfo")]
		[DefaultValue(false)]
		[Description("Shows whether or not the adapter identified by AdapterIndex has DHCP Enabled.")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AdapterDHCPEnabled
		{
			get
			{
				try
				{
					return engine.IsAdapterUp();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Description("The DHCP server of the adapter identified by AdapterIndex.")]
		[DefaultValue("")]
		[Category("IPInfo")]
		[ReadOnly(true)]
		public string AdapterDHCPServer
		{
			get
			{
				try
				{
					return engine.GetAdapterDhcpServer();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Description("The DNS server list for the adapter identified by AdapterIndex.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("IPInfo")]
		[ReadOnly(true)]
		public string AdapterDNSServers
		{
			get
			{
				try
				{
					return engine.GetAdapterDnsSuffix();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DefaultValue("")]
		[Description("The default gateway of the adapter identified by AdapterIndex.")]
		[ReadOnly(true)]
		[Browsable(true)]
		[Category("IPInfo")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string AdapterGateway
		{
			get
			{
				try
				{
					return engine.GetAdapterMask();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Description("Sets the current adapter.")]
		[DefaultValue(0)]
		[Category("IPInfo")]
		[Browsable(true)]
		public int AdapterIndex
		{
			// The getter reads the engine's current selection, which starts at 0 from the
			// constructor.
			get
			{
				try
				{
					return engine.GetSelectedAdapterIndex();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
			set
			{
				try
				{
					// Changing the selection goes straight to the engine; failures surface as
					// BribeNexIpinfoException like every other engine error here.
					engine.SelectAdapter(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Description("The IP address of the adapter identified by AdapterIndex.")]
		[Category("IPInfo")]
		[ReadOnly(true)]
		[DefaultValue("")]
		public string AdapterIPAddress
		{
			get
			{
				try
				{
					return engine.GetAdapterPrimaryWins();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Description("The IPv6 address of the adapter identified by AdapterIndex.")]
		[Category("IPInfo")]
		[ReadOnly(true)]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string AdapterIPv6Address
		{
			get
			{
				try
				{
					return engine.GetAdapterSecondaryWins();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DefaultValue("")]
		[ReadOnly(true)]
		[Description("The expiration date and time of the lease obtained by the adapter identified by AdapterIndex.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("IPInfo")]
		public string AdapterLeaseExpires
		{
			get
			{
				try
				{
					return engine.GetAdapterMaskText();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The date and time of when the current lease was obtained by the adapter identified by AdapterIndex.")]
		[ReadOnly(true)]
		[Category("IPInfo")]
		[DefaultValue("")]
		public string AdapterLeaseObtained
		{
			get
			{
				try
				{
					return engine.GetAdapterIpAddressText();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Description("The name of the adapter identified by AdapterIndex.")]
		[DefaultValue("")]
		[Category("IPInfo")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		public string AdapterName
		{
			get
			{
				try
				{
					return engine.GetAdapterMacAddress();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Category("IPInfo")]
		[Description("Other IP addresses leased by the adapter specified by AdapterIndex , if any.")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Browsable(true)]
		public string AdapterOtherIPAddresses
		{
			get
			{
				try
				{
					return engine.GetAdapterIpList();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Category("IPInfo")]
		[Description("The physical address of the adapter identified by AdapterIndex.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string AdapterPhysicalAddress
		{
			get
			{
				try
				{
					return engine.GetAdapterGateway();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[ReadOnly(true)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("IPInfo")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The primary WINS server of the adapter identified by AdapterIndex.")]
		public string AdapterPrimaryWINSServer
		{
			get
			{
				try
				{
					return engine.GetAdapterDhcpList();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("IPInfo")]
		[Description("The secondary WINS server of the adapter identified by AdapterIndex.")]
		[DefaultValue("")]
		public string AdapterSecondaryWINSServer
		{
			get
			{
				try
				{
					return engine.GetAdapterDnsList();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Description("The subnet of the adapter identified by AdapterIndex.")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("IPInfo")]
		[DefaultValue("")]
		public string AdapterSubnetMask
		{
			get
			{
				try
				{
					return engine.GetAdapterGatewayList();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The type of adapter identified by AdapterIndex.")]
		[Category("IPInfo")]
		public string AdapterType
		{
			get
			{
				try
				{
					return engine.GetAdapterName();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[ReadOnly(true)]
		[DefaultValue(false)]
		[Description("Shows whether or not the adapter identified by AdapterIndex uses WINS.")]
		[Browsable(true)]
		[Category("IPInfo")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AdapterUsesWINS
		{
			get
			{
				try
				{
					return engine.IsAdapterDhcpBound();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[ReadOnly(true)]
		[Category("IPInfo")]
		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The zone Id of the adapter identified by AdapterIndex.")]
		[Browsable(true)]
		public int AdapterZoneId
		{
			get
			{
				try
				{
					return engine.GetAdapterMtu();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Browsable(true)]
		[Description("Shows whether the local computer is acting as an ARP proxy.")]
		[DefaultValue(false)]
		[ReadOnly(true)]
		[Category("IPInfo")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ARPProxy
		{
			get
			{
				try
				{
					return engine.IsProxyEnabled();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The DHCP Scope of the DHCP server.")]
		[Category("IPInfo")]
		public string DHCPScope
		{
			get
			{
				try
				{
					return engine.GetScopeId();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Description("Shows whether DNS is enabled on the local computer.")]
		[DefaultValue(false)]
		[Browsable(true)]
		[Category("IPInfo")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public bool DNSEnabled
		{
			get
			{
				try
				{
					return engine.IsDnsEnabled();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Category("IPInfo")]
		[Description("The address of the DNS Server.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Browsable(true)]
		[DefaultValue("")]
		public string DNSServer
		{
			get
			{
				try
				{
					return engine.GetDnsServer();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The current network domain on which the system resides.")]
		[ReadOnly(true)]
		[Category("IPInfo")]
		[Browsable(true)]
		public string DomainName
		{
			get
			{
				try
				{
					return engine.GetDomainName();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Description("An Internet Address in dotted format.  When set, it initiates a search for the corresponding host name.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Browsable(true)]
		[Category("IPInfo")]
		public string HostAddress
		{
			get
			{
				try
				{
					return engine.GetLookupAddress();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
			// Setting this does not store the value here; it starts BeginHostAddressLookup on the
			// engine. The getter reads GetLookupAddress back from the engine.
			set
			{
				try
				{
					engine.BeginHostAddressLookup(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Browsable(true)]
		[ReadOnly(true)]
		[Description("Other names corresponding to the host with the name HostName.")]
		[DefaultValue("")]
		[Category("IPInfo")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HostAliases
		{
			get
			{
				try
				{
					return engine.GetAliases();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("IPInfo")]
		[Description("The Domain Name of an Internet host.  When set, it initiates a search for the corresponding address(es).")]
		public string HostName
		{
			get
			{
				try
				{
					return engine.GetHostName();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
			// Like HostAddress, the setter hands the name to BeginHostNameLookup, and the getter
			// reads the engine's host name.
			set
			{
				try
				{
					engine.BeginHostNameLookup(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Browsable(true)]
		[ReadOnly(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The name of the local host.")]
		[Category("IPInfo")]
		public string LocalHost
		{
			get
			{
				try
				{
					return engine.GetLocalHostName();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("IPInfo")]
		[Description("The type of node for the system.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string NodeType
		{
			get
			{
				try
				{
					return engine.GetNodeTypeName();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("IPInfo")]
		[ReadOnly(true)]
		[Browsable(true)]
		[Description("Other addresses for the host identified by HostName (for multihomed hosts).")]
		[DefaultValue("")]
		public string OtherAddresses
		{
			get
			{
				try
				{
					return engine.GetAddressList();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("IPInfo")]
		[Browsable(false)]
		[Description("Other DNS servers configured for the host machine.")]
		[DefaultValue("")]
		[ReadOnly(true)]
		public string OtherDNSServers
		{
			get
			{
				try
				{
					return engine.GetOtherDnsServers();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Category("IPInfo")]
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("The number of requests awaiting completion.")]
		public int PendingRequests
		{
			get
			{
				try
				{
					return engine.GetPendingCount();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
			// The value goes to TrimPendingRequests, the same call the constructor makes with 0.
			// The getter reports GetPendingCount.
			set
			{
				try
				{
					engine.TrimPendingRequests(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Browsable(true)]
		[Description("The handle of the last request.")]
		[Category("IPInfo")]
		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public int RequestId
		{
			get
			{
				try
				{
					// The value comes from the engine's GetRequestCount; nothing in this class
					// tracks request handles.
					return engine.GetRequestCount();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		[ReadOnly(true)]
		[Description("Shows whether routing is enabled on the local computer.")]
		[Browsable(false)]
		[Category("IPInfo")]
		public bool RoutingEnabled
		{
			get
			{
				try
				{
					return engine.IsRoutingEnabled();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Category("IPInfo")]
		[Description("Other names by which the service specified by ServiceName / ServicePort is known.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[ReadOnly(true)]
		public string ServiceAliases
		{
			get
			{
				try
				{
					return engine.GetServiceAliases();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Category("IPInfo")]
		[Browsable(true)]
		[Description("A name for a service.  When set, it initiates a search for the corresponding port number and protocol.")]
		[DefaultValue("")]
		public string ServiceName
		{
			get
			{
				try
				{
					return engine.GetServiceName();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
			// All three service properties store their values through engine setters and read them
			// back from engine getters; this class keeps no copy.
			set
			{
				try
				{
					engine.SetServiceName(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[DefaultValue(0)]
		[Category("IPInfo")]
		[Browsable(true)]
		[Description("A port number for a service.  When set, it initiates a search for the corresponding service name and protocol.")]
		public int ServicePort
		{
			get
			{
				try
				{
					return engine.GetServicePort();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
			set
			{
				try
				{
					engine.SetServicePort(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		[Category("IPInfo")]
		[Description("The protocol of the service specified by ServiceName / ServicePort.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string ServiceProtocol
		{
			get
			{
				try
				{
					return engine.GetServiceProtocol();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
			set
			{
				try
				{
					engine.SetServiceProtocol(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexIpinfoException(ex);
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// EnsureLicensed runs before anything else, including the special-case check.
		/// </summary>
		public string Config(string configurationString)
		{
			EnsureLicensed();
			// A single table-defined input returns ConfigDefaults.GetDefaultConfig() without
			// calling the engine. Any other string goes to ApplyConfig, and its return value is
			// passed back.
			if (configurationString == StringTable.StringTable.Get(411942))
			{
				return ConfigDefaults.GetDefaultConfig();
			}
			try
			{
				return engine.ApplyConfig(configurationString);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexIpinfoException(ex);
			}
		}

		public void DHCPRelease()
		{
			// This is the only method that checks restricted mode; it throws before licensing is
			// registered.
			if (IEngineAccess.IsRestricted())
			{
				throw new BribeNexIpinfoException(StringTable.StringTable.Get(412064));
			}
			EnsureLicensed();
			try
			{
				engine.ApplyProxySettings();
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexIpinfoException(ex);
			}
		}

		public void DHCPRenew()
		{
			EnsureLicensed();
			// Unlike DHCPRelease, no restricted-mode check is made before licensing.
			try
			{
				engine.ApplyRoutingSettings();
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexIpinfoException(ex);
			}
		}

		/// <summary>
		/// Registers licensing if needed, then calls the engine's WaitBriefly once per call.
		/// </summary>
		public void DoEvents()
		{
			EnsureLicensed();
			try
			{
				engine.WaitBriefly();
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexIpinfoException(ex);
			}
		}

		/// <summary>
		/// Resolves the given IP address to a MAC address through the engine. Engine failures
		/// surface as BribeNexIpinfoException.
		/// </summary>
		public string GetMAC(string IPAddress)
		{
			EnsureLicensed();
			try
			{
				return engine.ResolveMacAddress(IPAddress);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexIpinfoException(ex);
			}
		}

		/// <summary>
		/// Forwards to ResetState5 on the engine. Properties kept only in the engine, such as
		/// AdapterIndex, are whatever that call leaves.
		/// </summary>
		public void Reset()
		{
			EnsureLicensed();
			try
			{
				engine.ResetState5();
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexIpinfoException(ex);
			}
		}

		/// <summary>
		/// Returns the engine's LookupHostAddress result directly, whereas setting HostAddress goes
		/// through BeginHostAddressLookup.
		/// </summary>
		public string ResolveAddress(string hostAddress)
		{
			EnsureLicensed();
			try
			{
				return engine.LookupHostAddress(hostAddress);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexIpinfoException(ex);
			}
		}

		/// <summary>
		/// Returns the engine's LookupHostName result directly, whereas setting HostName goes
		/// through BeginHostNameLookup.
		/// </summary>
		public string ResolveName(string hostName)
		{
			EnsureLicensed();
			try
			{
				return engine.LookupHostName(hostName);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexIpinfoException(ex);
			}
		}

		#endregion
	}
}
