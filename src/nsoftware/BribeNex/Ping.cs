using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Threading;

namespace nsoftware.BribeNex {
	/// <summary>The Ping component is used to ping hosts and check availability.</summary>
	/// <remarks><para>The Ping component is used to "ping" hosts and check their availability by sending an ICMP Echo Request packet and awaiting a reply from the remote host. It provides the application with the response time and the source of the reply.</para><para>To ping a host, call the <b>PingHost</b> method. Once complete, the <b>OnResponse</b> event will fire and <b>ResponseTime</b> will contain the time in milliseconds it took to receive the response. If any errors were encountered in this process, the <b>OnError</b> event will fire and inform the application of any errors.</para><para>Alternative to calling <b>PingHost</b>, the <b>WakeOnLAN</b> method may also be used.</para>This component may be used at design time by dropping it onto a form.</remarks>
	[DefaultEvent("OnResponse")]
	[LicenseProvider(typeof(nsoftware.BribeNex.PingExtraValues))]
	public class Ping : System.ComponentModel.Component, FileTransfer.IPingComponent {
		#region Events

		/// <summary>Information about errors during data delivery.</summary>
		///<remarks>Information about errors during data delivery.</remarks>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		public delegate void OnErrorHandler(object sender, PingErrorEventArgs e);

		/// <summary>Fired when a response packet is received.</summary>
		///<remarks>Fired when a response packet is received.</remarks>
		[Description("Fired when a response packet is received.")]
		public event OnResponseHandler OnResponse;
		public delegate void OnResponseHandler(object sender, PingResponseEventArgs e);

		#endregion

		#region Constructors
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Ping() : this(null, null) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Ping(string rtk) : this(null, rtk) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Ping(System.ComponentModel.IContainer container) : this(container, null) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Ping(System.ComponentModel.IContainer container, string rtk) {
			pInvoked = false;

			if (container != null)
				container.Add(this);

			try {
				fObj = new object();
				lPI = new FileTransfer.PingSession(this, fObj);
				lPI.ResizeBuffer(64);
				lPI.SetRemoteHostName("");
				lPI.SetAttempts(60);
			}
			catch (FileTransfer.ProtocolException) {}
			
			if (FileTransfer.IEngineAccess.IsPreAuthorized()) {
				pInvoked = true;
				return;
			}

			if (rtk != null) {
				rtkValue = rtk;
				FileTransfer.LicenseStore.Validate(44, typeof(nsoftware.BribeNex.Ping), rtk);
				pInvoked = true;
				return;
			}
				
			if (GetGuard() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				// Use the RTKEY to unlock
				lock (typeof(LicenseManager))
				{
					LicenseContext currentContext = LicenseManager.CurrentContext;
					
					try
					{
						LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
						LicenseManager.LockContext(licManagerLockObject);
						LicenseManager.Validate(typeof(nsoftware.BribeNex.Ping), this);
					}
					catch (Exception) { }
					finally
					{
						LicenseManager.UnlockContext(licManagerLockObject);
						LicenseManager.CurrentContext = currentContext;
					}
				}
			} 
			else 
			{
				// Otherwise, the design-time license has been installed.
				license = LicenseManager.Validate(typeof(nsoftware.BribeNex.Ping), this);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Cleanup()
		{
			if (license != null) 
			{
				license.Dispose();
				license = null;
			}
			if (lPI != null)
				lPI.Dispose();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			try
			{
				Cleanup();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Properties

#if !COMPACT_FRAMEWORK 
		/// <summary>Runtime license key (derived automatically from the development license).</summary>
		///<remarks>Runtime license key (derived automatically from the development license).</remarks>
		[Category("Ping")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[DefaultValue("")]
		public string RuntimeLicense 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				if (rtkValue == null || rtkValue.Length <= 0)
				{
					try 
					{
						int ipw_licres = 0;
						rtkValue = FileTransfer.LicenseStore.GetSavedKey(44, typeof(Ping), ref ipw_licres);
					}
					catch (Exception) {}
					return (rtkValue == null) ? "" : (string)rtkValue;
				}
				
				return (string)rtkValue;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				if (value != null && value.Length > 0)
					rtkValue = value;
				if (value == "REGKEY_BRIBENEX")
					rtkValue = null;
			}
		}
#endif

		/// <summary>Information about the component. Click to visit the product web page.</summary>
		///<remarks>Information about the component. Click to visit the product web page.</remarks>
		[Editor(typeof(AboutPingTypeEditor), typeof(UITypeEditor)), Description("Information about the component. Click to visit the product web page."), ParenthesizePropertyName(true), DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		public string About
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				string about = "51194B5231645A58424E5231633239794B6835735CE935CE9390B9F5A623D1B537802993C792A36137FBDBFBAA09C8F8A5CE935CE9390B9F5A623D14A42017F52516258024790B9F5A623D1C9F76E797133572393C792CC0FAB9DB5436E28EF201E144A6D8AB883A5C23EE02CF2047496C91A785BCA78AE25436E04D78E8843B8C8041723D10672";
				return about;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
		}

#if !COMPACT_FRAMEWORK
		[DefaultValue(null), Browsable(true), Description("If set to a valid Control, all event calls are synchronized through it.")]
		public Control InvokeThrough
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return pControl; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { pControl = value; }
		}
#endif

		/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
		///<remarks>Gets or sets an object that can be used to synchronize access to this component. </remarks> 
		[Browsable(false), Description("Gets or sets an object that can be used to synchronize access to this component."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot 
		{ 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ((FileTransfer.IEngineAccess)lPI).GetSyncRoot(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { lPI.SetSyncRoot(value); }
		}

		#endregion

		#region Methods

		/// <summary>Causes an OnError event to be fired.</summary>
		///<remarks>This method is for internal use only.  It can be called to cause an OnError event to fire.  Tipically, this can be used to make a component fire an event that usually doesn't fire.</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void FireError(int errorCode, string description)
		{
			if (OnError != null)
			{
				PingErrorEventArgs e = new PingErrorEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)lPI).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
#if !COMPACT_FRAMEWORK
				try
				{
				   	if (pControl != null && pControl.InvokeRequired)
					{
						lock (fObj)
						{
							IAsyncResult ar = pControl.BeginInvoke(this.OnError, new object[]{this, e});
							while (!ar.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(fObj, 10);
							}
							pControl.EndInvoke(ar);
						}
					}
					else
					{
						this.OnError(this, e);
					}
				}
				catch (Exception ex) { FileTransfer.ProtocolException xbd = new FileTransfer.ProtocolException(ex, -1, "FireError fires " + ex.Message); lPI.ReportError(xbd); }
#else
				{
					this.OnError(this, e);
				}
#endif
			}
		}

		/// <summary>Causes an OnResponse event to be fired.</summary>
		///<remarks>This method is for internal use only.  It can be called to cause an OnResponse event to fire.  Tipically, this can be used to make a component fire an event that usually doesn't fire.</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void FireResponse(int requestId, string responseSource, string responseStatus, int responseTime)
		{
			if (OnResponse != null)
			{
				PingResponseEventArgs e = new PingResponseEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)lPI).GetCharset();
				e._RequestId = requestId;
				e._ResponseSource = responseSource;
				e._ResponseStatus = responseStatus;
				e._ResponseTime = responseTime;
#if !COMPACT_FRAMEWORK
				try
				{
				   	if (pControl != null && pControl.InvokeRequired)
					{
						lock (fObj)
						{
							IAsyncResult ar = pControl.BeginInvoke(this.OnResponse, new object[]{this, e});
							while (!ar.IsCompleted)
							{
								FileTransfer.NetworkHelpers.WaitMonitor(fObj, 10);
							}
							pControl.EndInvoke(ar);
						}
					}
					else
					{
						this.OnResponse(this, e);
					}
				}
				catch (Exception ex) { FileTransfer.ProtocolException xbd = new FileTransfer.ProtocolException(ex, -1, "FireResponse fires " + ex.Message); if (OnError != null) { FireError(xbd.GetErrorCode(), xbd.GetMessageText()); } lPI.ReportError(xbd); }
#else
				{
					this.OnResponse(this, e);
				}
#endif
			}
		}
		#endregion

		#region Public Properties

		/// <summary>This property enables or disables data reception. Set Active to False in order to temporarily suspend the reception of data.</summary>
		///<remarks>Enables or disables receiving of data. Property not available at design time.</remarks>
		[DefaultValue(false), Browsable(false), Description("Enables or disables receiving of data."), Category("Ping"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Active 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.IsActive();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					lPI.SetActive2(value);
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}

		/// <summary>This property shows the current status of the component.</summary>
		///<remarks>The current status of the component.</remarks>
		[Category("Ping"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true), Browsable(true), Description("The current status of the component."), ReadOnly(true)]
		public bool Idle 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.HasNoPending();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}

		/// <summary>This property includes the name of the local host or IP interface through which the connection is established.<br /><br />This property can be set to the local host name or IP address (an empty string by default). When left empty, the component will use the default interface. To force a connection through a specific local network interface, set LocalHost to the IP address of the desired interface.</summary>
		///<remarks>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</remarks>
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), DefaultValue(""), Category("Ping"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true)]
		public string LocalHost 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.GetLocalAddress();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					lPI.SetLocalAddress(value);
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}

		/// <summary>The size of the ICMP packet to send as the ping request message.</summary>
		///<remarks>The size of the packet to send as the ping request.</remarks>
		[Description("The size of the packet to send as the ping request."), Browsable(true), DefaultValue(64), Category("Ping")]
		public int PacketSize 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.GetIcmpType();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					lPI.ResizeBuffer(value);
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}

		/// <summary>The address of the remote host.</summary>
		///<remarks>The address of the RemoteHost.  Domain names are resolved to IP addresses.</remarks>
		[Category("Ping"), Browsable(true), Description("The address of the RemoteHost.  Domain names are resolved to IP addresses."), DefaultValue("")]
		public string RemoteHost 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.GetRemoteHostName();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					lPI.SetRemoteHostName(value);
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}

		/// <summary>A unique identifier for outgoing packets.</summary>
		///<remarks>A unique identifier for outgoing packets.</remarks>
		[Category("Ping"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("A unique identifier for outgoing packets."), DefaultValue(0), Browsable(false), ReadOnly(true)]
		public int RequestId 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.GetMaxPayloadSize();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}

		/// <summary>The source of the last PING response.</summary>
		///<remarks>The source of the last PING response.</remarks>
		[Category("Ping"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The source of the last PING response."), Browsable(true), DefaultValue(""), ReadOnly(true)]
		public string ResponseSource 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.GetRemoteHost();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}
		/// <summary>The elapsed time in milliseconds between outgoing ping request and the ping response.</summary>
		///<remarks>Time elapsed between sending the original packet and the remote host reply.</remarks>
		[Category("Ping"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Time elapsed between sending the original packet and the remote host reply."), Browsable(true), DefaultValue(0), ReadOnly(true)]
		public int ResponseTime 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.GetRoundTripTime();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}

		/// <summary>A timeout for the component.</summary>
		///<remarks>A timeout for the component.</remarks>
		[Category("Ping"), Browsable(true), Description("A timeout for the component."), DefaultValue(60)]
		public int Timeout 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.GetAttempts();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					lPI.SetAttempts(value);
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}
		
		/// <summary>The Time To Live (TTL) value for the ICMP packets sent by the component.</summary>
		///<remarks>The time to live (TTL) value for the ICMP packets sent by the component.</remarks>
		[DefaultValue(0), Browsable(false), Description("The time to live (TTL) value for the ICMP packets sent by the component."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Ping")]
		public int TimeToLive 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.GetTimeToLive();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					lPI.SetTimeToLive(value);
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}

		/// <summary>The type of the ICMP message sent as a ping request.</summary>
		///<remarks>The type of the ICMP message sent as a ping request.</remarks>
		[Category("Ping"), DefaultValue(8), Browsable(false), Description("The type of the ICMP message sent as a ping request."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int TypeOfService 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return lPI.GetIcmpCode();
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					lPI.SetIcmpType(value);
				}
				catch (FileTransfer.ProtocolException e)
				{
					throw new BribeNexPingException(e);
				}
			}
		}
		#endregion

		#region Public Methods

		/// <summary>Sets or retrieves a configuration setting.</summary>
		///<remarks>Sets or retrieves a configuration setting.</remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string Config(string configurationString)
		{
			if (!pInvoked) {
				FileTransfer.LicenseStore.Validate(44, typeof(nsoftware.BribeNex.Ping), rtkValue);
				pInvoked = true;
			}

			if (configurationString == "REGKEY_BRIBENEX")
				return FileTransfer.ConfigDefaults.GetLicenseInfo();
			
			try
			{
				return lPI.Config(configurationString);
			}
			catch (FileTransfer.ProtocolException e)
			{
				throw new BribeNexPingException(e);
			}
		}

		/// <summary>Processes events from the internal message queue.</summary>
		///<remarks>Processes events from the internal message queue.</remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DoEvents()
		{
			if (!pInvoked) {
				FileTransfer.LicenseStore.Validate(44, typeof(nsoftware.BribeNex.Ping), rtkValue);
				pInvoked = true;
			}
			try
			{
				((FileTransfer.TraceRecorder)lPI).WaitBriefly();
			}
			catch (FileTransfer.ProtocolException e)
			{
				throw new BribeNexPingException(e);
			}
		}

		/// <summary>Interrupt the current method.</summary>
		///<remarks>Interrupt the current method.</remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Interrupt()
		{
			if (!pInvoked) {
				FileTransfer.LicenseStore.Validate(44, typeof(nsoftware.BribeNex.Ping), rtkValue);
				pInvoked = true;
			}
			try
			{
				lPI.Terminate();
			}
			catch (FileTransfer.ProtocolException e)
			{
				throw new BribeNexPingException(e);
			}
		}

		/// <summary>Sends an ICMP packet to the host and awaits response.</summary>
		///<remarks>This method sends an ICMP packet to the specified host and awaits a response packet. When a response packet is received, the OnResponse event will fire. If a timeout or other error occurs, the OnError event will fire.</remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void PingHost(string host)
		{
			if (!pInvoked) {
				FileTransfer.LicenseStore.Validate(44, typeof(nsoftware.BribeNex.Ping), rtkValue);
				pInvoked = true;
			}
			try
			{
				lPI.Connect(host);
			}
			catch (FileTransfer.ProtocolException e)
			{
				throw new BribeNexPingException(e);
			}
		}

		/// <summary>This method is used to send a "wake on LAN" command to the specified host.</summary>
		///<remarks>This method is used to send a "wake on LAN" command to the specified host.</remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WakeOnLAN(string remoteHost, string MACAddress)
		{
			if (!pInvoked) {
				FileTransfer.LicenseStore.Validate(44, typeof(nsoftware.BribeNex.Ping), rtkValue);
				pInvoked = true;
			}
			try
			{
				lPI.SendHandshake(remoteHost, MACAddress);
			}
			catch (FileTransfer.ProtocolException e)
			{
				throw new BribeNexPingException(e);
			}
		}

		#endregion
		#region Member Fields

		private static readonly object licManagerLockObject = new object();
		private FileTransfer.PingSession lPI;
		private object fObj;
		private string rtkValue;
		private bool pInvoked;
		private License license;
#if !COMPACT_FRAMEWORK
		private Control pControl;
#endif

		#endregion
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object CreateGuard()
		{
			object obj = null;
			return obj;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object GetGuard()
		{
			object obj;

			try
			{
				obj = CreateGuard();

			}
			catch
			{
				obj = null;
			}

			return obj;
		}
	}
}
