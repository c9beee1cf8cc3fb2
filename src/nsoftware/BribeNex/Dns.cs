/*
 * Wraps a DNS query session as a Windows Forms component: the constructor creates a
 * FileTransfer.DnsSession, and the properties and methods forward to it, rethrowing its
 * ProtocolException as a component exception. Licensing is settled in the constructor, or else
 * later inside Config, DoEvents, GetFieldValue, Interrupt and Query, which validate the stored
 * runtime key until one validation succeeds. DnsExtraValues is the LicenseProvider that
 * System.ComponentModel.LicenseManager consults for this type. FireError and FireResponse build
 * event argument objects and raise OnError and OnResponse, marshalling to the InvokeThrough
 * control's thread when it needs it. Dispose releases the license object and the session.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using nsoftware.BribeNex;


namespace nsoftware.BribeNex {
	/// <summary>
	/// LicenseProvider makes every LicenseManager.Validate call for this type go through
	/// DnsExtraValues.GetLicense, and DefaultEvent tells the designer to open OnResponse on
	/// double-click.
	/// </summary>
	[LicenseProvider(typeof(nsoftware.BribeNex.DnsExtraValues))]
	[DefaultEvent("OnResponse")]
	public class Dns : System.ComponentModel.Component, FileTransfer.IDnsEngine {
	
		#region LicenseProvider

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object GetLicenseHook() { object RET = null; return RET; }

		/// <summary>
		/// Wraps GetLicenseHook so that any exception it throws becomes a null result; the
		/// constructor treats null as the signal to use the plain LicenseManager.Validate path.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object TryGetLicenseHook()
		{
			object RET;
			try { RET = GetLicenseHook(); }
			catch { RET = null; }
			return RET;
		}
		#endregion
	
		/// <summary>
		/// Runs once per type, before any instance exists, so the shared lock object is ready for
		/// the constructor's LockContext and UnlockContext calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Dns() {
			Bootstrap.RuntimeInitializer.Initialize();
			LicenseContextLock = new object();
		}

		/// <summary>
		/// The three shorter constructors chain to the two-argument one, filling the missing
		/// container or runtime key with null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Dns() : this(null, null) {
			
			Bootstrap.RuntimeInitializer.Initialize();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Dns(string rtk) : this(null, rtk) {
			
			Bootstrap.RuntimeInitializer.Initialize();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Dns(System.ComponentModel.IContainer container) : this(container, null) {
			
			Bootstrap.RuntimeInitializer.Initialize();
		}

		/// <summary>
		/// Registers with the container first, then creates the session, then settles licensing in
		/// one of three ways: a process-wide license, the given runtime key, or LicenseManager.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Dns(System.ComponentModel.IContainer container, string rtk)	{
		
			
			Bootstrap.RuntimeInitializer.Initialize();

			rlicense = false;

			if (container != null) container.Add(this);
			
			try {
				// ctlobj is shared with the session and serves as the monitor that FireError and
				// FireResponse lock and wait on while a marshalled handler runs.
				ctlobj = new object();
				
				ipwcore = new FileTransfer.DnsSession(this, ctlobj);
				// The session starts with a value of 60, which is what the Timeout getter reports
				// until it is changed, matching its DefaultValue of 60.
				ipwcore.SetAttempts(60);
				
			} catch (FileTransfer.ProtocolException e) {
				// Session construction failures reach the caller as BribeNexDnsException, not as
				// the session's own exception type.
				throw new BribeNexDnsException(e);
			}
			
			if (FileTransfer.IEngineAccess.IsLicensed()) rlicense = true;
			else {
				if (rtk != null) {
					runtimeKey = rtk;
					// If Validate throws, the exception leaves the constructor and rlicense stays
					// false; otherwise the key is kept in runtimeKey for later checks.
					FileTransfer.LicenseStore.Validate(58, typeof(Dns), rtk);
					rlicense = true;
				} else {
					// The alternative path swaps in a FileTransfer.RuntimeLicenseContext under a
					// lock on the LicenseManager type, so no other thread sees the temporary
					// context, and restores the saved context in finally even when Validate
					// throws.
					if ((TryGetLicenseHook() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {						lock(typeof(System.ComponentModel.LicenseManager)) {
							var savedContext = System.ComponentModel.LicenseManager.CurrentContext;
							try {
								System.ComponentModel.LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();									
								System.ComponentModel.LicenseManager.LockContext(LicenseContextLock);
								System.ComponentModel.LicenseManager.Validate(typeof(Dns), this);
							} catch (System.Exception e) {
							} finally {
								System.ComponentModel.LicenseManager.UnlockContext(LicenseContextLock);
								System.ComponentModel.LicenseManager.CurrentContext = savedContext;
							}
					    }
					} else {
						// LicenseManager.Validate throws LicenseException when no valid license is
						// granted; the returned License is kept so ReleaseResources can dispose
						// it.
						LicenseManagerPlus = System.ComponentModel.LicenseManager.Validate(typeof(Dns), this);
					}
				}
			}
		}

        /// <summary>
        /// Disposes the license object and clears the field so a second call skips it; the session
        /// is disposed whenever it was created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReleaseResources()
        {
            if (LicenseManagerPlus != null)
            {
                LicenseManagerPlus.Dispose();
                LicenseManagerPlus = null;
            }
            if (ipwcore != null) ipwcore.Dispose();
        }
	
		private FileTransfer.DnsSession ipwcore;
		private object ctlobj;
		private string runtimeKey;
		private bool rlicense;
		/// <summary>
		/// Holds the License returned by LicenseManager.Validate in the constructor; it stays null
		/// on the other licensing paths.
		/// </summary>
		private System.ComponentModel.License LicenseManagerPlus;
		/// <summary>
		/// Key object passed to LockContext and UnlockContext; LicenseManager only unlocks its
		/// context for the same object that locked it.
		/// </summary>
		private static readonly object LicenseContextLock;

		#region Delegate Definitions
		public delegate void OnErrorHandler(object sender, DnsErrorEventArgs e);
		public delegate void OnResponseHandler(object sender, DnsResponseEventArgs e);
		#endregion
		
		[DefaultValue("")]
		[Category("DNS")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				if ((runtimeKey != null) && (runtimeKey.Length > 0)) return runtimeKey;
				int t;
				try {
					t = 0;
					runtimeKey = FileTransfer.LicenseStore.GetSavedKey(58, typeof(Dns), ref t);
				} catch (System.Exception e) {
					
				}
				
				// Callers never see null: an absent key is reported as an empty string.
				return ((runtimeKey != null) ? runtimeKey : "");
			}		
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if ((value != null) && (value.Length > 0)) runtimeKey = value;
				if (value == StringTable.StringTable.GetString(19368)) runtimeKey = null;
			}
		}
		
		/// <summary>
		/// The release step sits in try so that base.Dispose still runs if disposing the license or
		/// session throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			try {
				ReleaseResources();
			} finally {
				base.Dispose(disposing);
			}
    	}

		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutDnsTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[DefaultValue("IP*Works! V9 - www.vendor.example")]
		public string About {
			// The getter always returns a fixed string-table entry and the setter discards its
			// value, so assignments made in the designer have no effect.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return StringTable.StringTable.GetString(112638); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
		}

		#region Events
		/// <summary>
		/// Synchronized add and remove accessors lock the instance, so subscribing from several
		/// threads does not lose handlers.
		/// </summary>
		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		
		[method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[Description("Fires after a DNS query.")]
		public event OnResponseHandler OnResponse;
		#endregion
		
        [DefaultValue(null)]
        [Browsable(true)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_InvokeThrough; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { m_InvokeThrough = value; }
		}
		/// <summary>
		/// Null by default, which makes both Fire methods call handlers directly on the raising
		/// thread.
		/// </summary>
		System.Windows.Forms.Control m_InvokeThrough;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ((FileTransfer.IEngineAccess)ipwcore).GetSyncRoot(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { ipwcore.SetSyncRoot(value); }
		}

		/// <summary>
		/// Builds the event arguments only when a handler is attached, using the session's current
		/// charset.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			if(OnError != null)
			{
				DnsErrorEventArgs e = new DnsErrorEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)ipwcore).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				
				try
				{
					// When the control needs invoking, the handler is queued on its thread while
					// ctlobj is held, and the loop calls WaitMonitor on ctlobj with 10 until the
					// async result completes, so this thread blocks until the handler has run.
					if (m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                        lock(ctlobj) {
							System.IAsyncResult result = m_InvokeThrough.BeginInvoke(OnError, new object[] { this, e });

							while (!result.IsCompleted) {
								FileTransfer.NetworkHelpers.WaitMonitor(ctlobj, 10);
						  	}
							
							m_InvokeThrough.EndInvoke(result);
					    }
					} else 
						OnError(this, e);
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException pe = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
					ipwcore.ReportError(pe);
				}
			}
		}		
		
		/// <summary>
		/// Copies all five values into one DnsResponseEventArgs and delivers it the same way
		/// FireError does, on the InvokeThrough thread when required.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireResponse(int requestId, string domain, int statusCode, string description, bool authoritative)
		{
			if(OnResponse != null)
			{
				DnsResponseEventArgs e = new DnsResponseEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)ipwcore).GetCharset();
				e._RequestId = requestId;
				e._Domain = domain;
				e._StatusCode = statusCode;
				e._Description = description;
				e._Authoritative = authoritative;
				
				try
				{
					if (m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                        lock(ctlobj) {
							System.IAsyncResult result = m_InvokeThrough.BeginInvoke(OnResponse, new object[] { this, e });

							while (!result.IsCompleted) {
								FileTransfer.NetworkHelpers.WaitMonitor(ctlobj, 10);
						  	}
							
							m_InvokeThrough.EndInvoke(result);
					    }
					} else 
						OnResponse(this, e);
				}
				catch (Exception ex)
				{
					FileTransfer.ProtocolException pe = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.GetString(411882) + ex.Message);
					// A failing response handler is also reported through OnError, raised by
					// FireError so that it follows InvokeThrough.
					if (OnError != null)
					{
						FireError(pe.GetErrorCode(), pe.GetMessageText());
					}
					ipwcore.ReportError(pe);
				}
			}
		}	

		/// <summary>
		/// Until a validation has succeeded, each call first validates runtimeKey; if that throws,
		/// rlicense stays false and the next call tries again.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string Config(string configurationString) {
			if (!rlicense) {
				FileTransfer.LicenseStore.Validate(58, typeof(Dns), runtimeKey);
				rlicense = true;
			}
			
			// One particular configuration string returns the default configuration from
			// ConfigDefaults without passing through the session.
			if ((configurationString == StringTable.StringTable.GetString(411942))) return FileTransfer.ConfigDefaults.GetDefaults();
			try {
				return ipwcore.ApplyConfig(configurationString);
			} catch (FileTransfer.ProtocolException e) {
				// Session exceptions are rewrapped so that callers only see BribeNexDnsException
				// from methods.
				throw new BribeNexDnsException(e);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DoEvents() {
			if (!rlicense) {
				FileTransfer.LicenseStore.Validate(58, typeof(Dns), runtimeKey);
				rlicense = true;
			}
			
			try {
				((FileTransfer.TraceRecorder)ipwcore).WaitBriefly();
			} catch (FileTransfer.ProtocolException e) {
				throw new BribeNexDnsException(e);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetFieldValue( int recordIndex, string fieldName ) {
			if (!rlicense) {
				FileTransfer.LicenseStore.Validate(58, typeof(Dns), runtimeKey);
				rlicense = true;
			}
			try {
				return ipwcore.ReadValue( recordIndex, fieldName );
			} catch (FileTransfer.ProtocolException e) {
				throw new BribeNexDnsException(e);
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Interrupt() {
			if (!rlicense) {
				FileTransfer.LicenseStore.Validate(58, typeof(Dns), runtimeKey);
				rlicense = true;
			}
			
			try {
				ipwcore.GetConnectToRemote();
			} catch (FileTransfer.ProtocolException e) {
				throw new BribeNexDnsException(e);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Query(string domain) {
			if (!rlicense) {
				FileTransfer.LicenseStore.Validate(58, typeof(Dns), runtimeKey);
				rlicense = true;
			}
			
			try {
				ipwcore.Request(domain);
			} catch (FileTransfer.ProtocolException e) {
				throw new BribeNexDnsException(e);
			}
		}

		#region Properties
		/// <summary>
		/// Unlike the methods above, property accessors do not run the license check and go
		/// straight to the session.
		/// </summary>
		[Category("DNS")]
		[Description("Collection of records in the last response.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DNSRecordList Records {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return new DNSRecordList(ipwcore.GetTypeOfService(),true);
				}
				catch (FileTransfer.ProtocolException e) {
					// Unlike the other properties, this getter wraps errors in the base
					// BribeNexException.
					throw new BribeNexException(e);
				}
			}
		}

		[DefaultValue(53)]
		[Browsable(false)]
		[Category("DNS")]
		[Description("The port to connect to on the DNS Server.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DNSPort {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					// The cast matters: the session exposes members of the same name through
					// DnsSession and through FileTransfer.DnsResolver with different results, and
					// here the DnsResolver one gives the port as an int.
					return ((FileTransfer.DnsResolver)ipwcore).GetTypeOfService();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			} 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					((FileTransfer.DnsResolver)ipwcore).SetTypeOfService(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[DefaultValue("")]
		[Browsable(false)]
		[Category("DNS")]
		[Description("The address of the DNS server.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DNSServer {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					// Cast to DnsResolver, IsActive yields the server string; the uncast IsActive
					// in QueryType yields a number, so removing the cast changes which member
					// runs.
					return ((FileTransfer.DnsResolver)ipwcore).IsActive();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			} 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					ipwcore.SetTarget(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[DefaultValue(true)]
		[ReadOnly(true)]
		[Category("DNS")]
		[Description("The current status of the component.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Idle {
			// Read-only, with no setter; the value comes from the DnsResolver view of
			// SelectAddress, while Recursive reads the uncast one.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return ((FileTransfer.DnsResolver)ipwcore).SelectAddress();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[DefaultValue("")]
		[Category("DNS")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return ipwcore.GetLocalHost();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					ipwcore.SetLocalHost(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[DefaultValue(DnsQueryTypes.qtAddress)]
		[Browsable(false)]
		[Category("DNS")]
		[Description("The record type to query.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DnsQueryTypes QueryType {
			// The stored int is cast to the enum, and C# allows values with no named member, so
			// the getter can return an undefined DnsQueryTypes value.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return (DnsQueryTypes) ipwcore.IsActive();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			} 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					ipwcore.SetLevel((int) value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[DefaultValue(DnsRecordSources.rsAnswerSection)]
		[Browsable(false)]
		[Category("DNS")]
		[Description("The source of records provided in the Records properties.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DnsRecordSources RecordSource {
			// Round-trips through int in the same way as QueryType: the setter stores (int)value
			// through SetCurrentIndex and the getter casts GetAddressFamily back.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return (DnsRecordSources) ipwcore.GetAddressFamily();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			} 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					ipwcore.SetCurrentIndex((int) value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[DefaultValue(true)]
		[Browsable(false)]
		[Category("DNS")]
		[Description("Determines whether to ask the DNSServer to recursively query other servers.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Recursive {
			// The getter reads the session's uncast SelectAddress and the setter writes
			// SetActive5; both map to the same recursion flag here.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return ipwcore.SelectAddress();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			} 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					ipwcore.SetActive5(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[DefaultValue(1)]
		[Browsable(false)]
		[Category("DNS")]
		[Description("The ID of the current DNS request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int RequestId {
			// The int request id comes from the DnsResolver view of CaptureStartTicks, while
			// Status below calls the uncast CaptureStartTicks for its string.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return ((FileTransfer.DnsResolver)ipwcore).CaptureStartTicks();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			} 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					ipwcore.SetMessageId(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}
		
		[DefaultValue("")]
		[Browsable(false)]
		[Category("DNS")]
		[Description("A standard string interpretation of StatusCode.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string Status {
			// Read-only text from the session, paired with StatusCode, which reads
			// IsBindingAllowed.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return ipwcore.CaptureStartTicks();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[DefaultValue(0)]
		[Browsable(false)]
		[Category("DNS")]
		[Description("The success or error code for the DNS query.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public int StatusCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return ipwcore.IsBindingAllowed();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

        [DefaultValue(60)]
        [Browsable(true)]
        [Category("DNS")]
		[Description("A timeout for the component.")]
		public int Timeout {
			// Reads and writes the same session value that the constructor initialises to 60.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				try {
					return ipwcore.GetAttempts();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			} 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					ipwcore.SetAttempts(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		#endregion
	}

    #region LicenseExtension

    /// <summary>
    /// The license provider LicenseManager uses for Dns; it is internal and sealed and is reached
    /// only through the LicenseProvider attribute on the component.
    /// </summary>
    internal sealed class DnsExtraValues : LicenseProvider {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DnsExtraValues() {
			Bootstrap.RuntimeInitializer.Initialize();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, object instance,	bool allowExceptions) {
            if (null == context) { return null; }
            FileTransfer.LicenseKey l = null;
            String s;
            // At run time, a key saved in the context is combined with a string-table suffix,
            // encoded with Encoding.Default and wrapped in a LicenseKey; the key is also copied
            // into the component's RuntimeLicense.
            if (context.UsageMode == LicenseUsageMode.Runtime) {
                s = context.GetSavedLicenseKey(type, null);
                if (null != s) {
                    l = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(s + StringTable.StringTable.GetString(6876)));

                    // The cast throws InvalidCastException if instance is not a Dns; a null
                    // instance makes the cast yield null and the assignment below throw
                    // NullReferenceException.
                    Dns c = (Dns)instance;
                    c.RuntimeLicense = s;
                }
                
                if (null != l) return l;
            }
                
            // Reached when no key came from the context, either at design time or at run time
            // without a saved key; a key found in the license store is saved into the context,
            // ignoring lookup errors.
            if (null == l) {
                int t = 0;
                s = null;
                try {
                    s = FileTransfer.LicenseStore.GetSavedKey(58, type, ref t);
                } catch (System.Exception e) {
                    
                }
			
                if (null != s) {
                    context.SetSavedLicenseKey(type, s);
		    	}
            }
                
        	// This path always returns a LicenseKey built from null, whether or not a stored key
        	// was found and saved.
        	return new FileTransfer.LicenseKey(null);
		}
	}
	#endregion
}
