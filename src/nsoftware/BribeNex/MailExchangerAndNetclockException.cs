/*
 * Exposes a mail-server lookup component for forms designers. Every public property and method
 * forwards to one DnsResolver created in the constructor, and its ProtocolException is rethrown as
 * BribeNexMxException. Before the first Config, DoEvents, Interrupt or Resolve call, a license key
 * is handed over once, unless the constructor already did so. The MxExtraValues provider supplies
 * that key at runtime. Handler exceptions from FireError and FireResponse are wrapped and stored
 * on the resolver instead of escaping. The Netclock exception and event-args types at the end
 * follow the same initialization and wrapping pattern.
 */
using nsoftware.BribeNex;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace nsoftware.BribeNex
{
	/// <summary>
	/// DefaultEvent makes OnResponse the event a designer wires by default, and LicenseProvider
	/// makes LicenseManager.Validate consult MxExtraValues for this type.
	/// </summary>
	[DefaultEvent("OnResponse")]
	[LicenseProvider(typeof(MxExtraValues))]
	public class MailExchanger : System.ComponentModel.Component, FileTransfer.INetComponent
	{
	

		/// <summary>
		/// Does the actual work for this component. It is created with this instance and
		/// syncObject, and it stays null if its constructor throws a ProtocolException.
		/// </summary>
		private FileTransfer.DnsResolver dnsResolver;
		/// <summary>
		/// Lock shared with the resolver. The event methods hold it while they wait for a
		/// marshalled handler to finish.
		/// </summary>
		private Object syncObject;
		private String runtimeLicense;
		/// <summary>
		/// Once true, the public methods skip their deferred license hand-off, so LicenseStore.U
		/// runs at most once per instance through those methods.
		/// </summary>
		private bool licenseChecked = false;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Object GetLicenseHook()	{
			Object hook = null;
			return hook;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Object TryGetLicenseHook()	{
			
			try {
				return GetLicenseHook();
			}  catch (Exception e) {
				return null;
			} 
		}
		
		/// <summary>
		/// Kept only so ReleaseResources can dispose the license returned by
		/// LicenseManager.Validate.
		/// </summary>
		private System.ComponentModel.License license = null;

	
		/// <summary>
		/// Every public constructor chains to the two-argument one, which does all setup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MailExchanger() : this(null, null)
		{
			Bootstrap.RuntimeInitializer.Initialize();
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MailExchanger(String rtk) : this(null, rtk)
		{
			Bootstrap.RuntimeInitializer.Initialize();
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		public MailExchanger(IContainer container) : this(container, null)
		{
			Bootstrap.RuntimeInitializer.Initialize();
		}
		


		/// <summary>
		/// Joins the container first, so the container can dispose this component, then builds the
		/// resolver and settles licensing. A non-null rtk takes precedence over the LicenseManager
		/// path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MailExchanger(IContainer container, String rtk) {
			Bootstrap.RuntimeInitializer.Initialize();
			if (container != null) {
				container.Add(this);
			}
			
			// A ProtocolException here is swallowed and leaves dnsResolver null. ReleaseResources
			// allows for that with its null check.
			try	{
				syncObject = new Object();
				dnsResolver = new FileTransfer.DnsResolver(this, syncObject);
				// Starts at 60, which matches Timeout's DefaultValue, because Timeout reads and
				// writes the same GetAttempts and SetAttempts pair.
				dnsResolver.SetAttempts(60);
				
			}  catch (FileTransfer.ProtocolException e)	{
			}
			
			// When I() returns true, no key is passed and licenseChecked is set at once.
			if (FileTransfer.IEngineAccess.I())	{
				licenseChecked = true;
			}	 else	{
				// An explicit key is remembered for the RuntimeLicense getter and passed to
				// LicenseStore.U right away, so the public methods will not repeat the hand-off.
				if (rtk != null)	{
					runtimeLicense = rtk;
					FileTransfer.LicenseStore.U(29, typeof(MailExchanger), rtk);
					licenseChecked = true;
				}	 else if ((TryGetLicenseHook() != null) && (LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime))	{
					Type myType = typeof(LicenseManager);
					System.Threading.Monitor.Enter(myType);
					try	{
						LicenseContext savedLicenseContext = LicenseManager.CurrentContext;
						try	{
							LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
							LicenseManager.LockContext(licenseContextLock);
							LicenseManager.Validate(typeof(MailExchanger), this);
						}		
						catch (Exception e) {
						}
						finally	{
							LicenseManager.UnlockContext(licenseContextLock);
							LicenseManager.CurrentContext = savedLicenseContext;
						}
					}
					finally	{
						System.Threading.Monitor.Exit(myType);
					}
				}	 else	{
					
					// Validate asks MxExtraValues for a license and throws LicenseException if it
					// gets none. MxExtraValues returns null only for a null context.
					// licenseChecked stays false here, so the first public method call passes
					// runtimeLicense on.
					license = LicenseManager.Validate(typeof(MailExchanger), this);
				}
			}
		}

		

		/// <summary>
		/// Static, so every instance locks and unlocks LicenseManager's context with the same
		/// object. UnlockContext must receive the object that was passed to LockContext.
		/// </summary>
		private static readonly Object licenseContextLock =  new Object();


		/// <summary>
		/// Disposes the validated license at most once, because the field is cleared. It then
		/// disposes the resolver if construction created one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseResources() {
			if (license != null)	{
				license.Dispose();
				license = null;
			}
			if (dnsResolver != null)	{
				dnsResolver.Dispose();
			}
		}

		
		/// <summary>
		/// Runtime key for this instance. It can be set explicitly, by MxExtraValues from a
		/// context's saved key, or looked up lazily through LicenseStore.GetSavedKey.
		/// </summary>
		[Category("MX")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public String RuntimeLicense {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				int outCode = 0;
				// A cached non-empty key wins. Otherwise the store is queried, and a found key is
				// cached, so later reads skip the lookup.
				if (runtimeLicense != null && runtimeLicense.Length > 0)	{
					return runtimeLicense;
				}	 else	{
					// The status written to outCode is not examined. A lookup failure leaves
					// runtimeLicense unchanged, and the getter then returns "" rather than null.
					try	{
					runtimeLicense = FileTransfer.LicenseStore.GetSavedKey(29, typeof(MailExchanger), ref outCode);
					}  catch (Exception e)	{
					}
					return (runtimeLicense != null ? runtimeLicense : "");
				}
			}
			 [MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Null or empty values never overwrite a stored key.
				if (value != null && value.Length > 0)	{
					runtimeLicense = value;
				}
				// This test runs after the store, so a value equal to string-table entry 19368
				// ends with runtimeLicense null, even when the first branch just assigned it.
				if (value == StringTable.StringTable.GetString(19368))	{
					runtimeLicense = null;
				}
			}
		}
		

		/// <summary>
		/// The finally block lets base.Dispose run even if releasing the license or resolver
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			try	{
				ReleaseResources();
			} finally {
				base.Dispose(disposing);
			}
		}
		


		/// <summary>
		/// The getter reads a fixed string-table entry and the setter discards its value. The
		/// property is there for its designer editor, AboutMxTypeEditor.
		/// </summary>
		[DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		[Editor( typeof(AboutMxTypeEditor), typeof( System.Drawing.Design.UITypeEditor ) )]
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string about = StringTable.StringTable.GetString(112638);
				return about;
			}
			 [MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		

		/// <summary>
		/// Raised from FireError, and also from FireResponse when an OnResponse handler throws.
		/// </summary>
		public delegate void OnErrorHandler(object sender, MxErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		public delegate void OnResponseHandler(object sender, MxResponseEventArgs e);
		[Description("Fired for each MailServer accepting email for the domain.")]
		public event OnResponseHandler OnResponse;

		// Wrappers for event thread synchronization
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return invokeThrough;
			}
			 [MethodImpl(MethodImplOptions.NoInlining)]
			set {
				invokeThrough = value;
			}
		}


		/// <summary>
		/// When set and InvokeRequired is true, both event methods run handlers on this control's
		/// thread through BeginInvoke. Otherwise handlers run on the calling thread.
		/// </summary>
		private System.Windows.Forms.Control invokeThrough = null;

		/// <summary>
		/// Reads and writes go to the resolver. The syncObject field used by FireError and
		/// FireResponse keeps the object passed at construction, even after a new SyncRoot is set.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				object root = ((FileTransfer.IEngineAccess)dnsResolver).GetSyncRoot();
				return root;
			}
			 [MethodImpl(MethodImplOptions.NoInlining)]
			set {
				dnsResolver.SetSyncRoot(value);
			}
		}
		

		/// <summary>
		/// Does nothing, and builds no event args, when OnError has no subscribers. The charset
		/// comes from the resolver each time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
		
			MxErrorEventArgs e = null;

			if (OnError != null) {
				e = new MxErrorEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)dnsResolver).GetCharset();
				
				e._ErrorCode = errorCode;
				e._Description = description;
			
				try	{
					// Cross-thread case: the call blocks until the handler completes on the
					// control's thread, with short waits on syncObject between checks of
					// IsCompleted.
					if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
						lock(syncObject)	{
							IAsyncResult asyncResult = this.invokeThrough.BeginInvoke(OnError, new Object[]{this,e});
							while(!(asyncResult.IsCompleted))
							{
								FileTransfer.NetworkHelpers.WaitMonitor(syncObject, 10);
							}
							// EndInvoke rethrows an exception thrown by the handler, so that
							// exception reaches the catch below just like one from a direct call.
							this.invokeThrough.EndInvoke(asyncResult);
						}
					}	 else	{
						OnError(this, e);
					}
					
				}  catch (Exception ee) {
					// Handler failures become a ProtocolException with code -1 and the handler's
					// message appended to a fixed prefix, and they are stored as the resolver's
					// last error. Unlike FireResponse, this does not raise OnError again, so a
					// throwing error handler cannot re-enter itself.
					FileTransfer.ProtocolException error = new FileTransfer.ProtocolException(ee, -1, StringTable.StringTable.GetString(411882) + ee.Message);
					dnsResolver.SetLastError(error);
				}
			}
		}

		/// <summary>
		/// Copies all eight values into one MxResponseEventArgs and raises OnResponse with the same
		/// thread handling as FireError. Nothing happens when OnResponse has no subscribers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireResponse(int requestId, string domain, string mailServer, int precedence, int timeToLive, int statusCode, string description, bool authoritative) {
		
			MxResponseEventArgs e = null;

			if (OnResponse != null) {
				e = new MxResponseEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)dnsResolver).GetCharset();
				
				e._RequestId = requestId;
				e._Domain = domain;
				e._MailServer = mailServer;
				e._Precedence = precedence;
				e._TimeToLive = timeToLive;
				e._StatusCode = statusCode;
				e._Description = description;
				e._Authoritative = authoritative;
			
				try	{
					// Same marshal-and-wait sequence as in FireError, holding syncObject until
					// EndInvoke returns.
					if (this.invokeThrough != null && this.invokeThrough.InvokeRequired) {
						lock(syncObject)	{
							IAsyncResult asyncResult = this.invokeThrough.BeginInvoke(OnResponse, new Object[]{this,e});
							while(!(asyncResult.IsCompleted))
							{
								FileTransfer.NetworkHelpers.WaitMonitor(syncObject, 10);
							}
							this.invokeThrough.EndInvoke(asyncResult);
						}
					}	 else	{
						OnResponse(this, e);
					}
					
				}  catch (Exception ee) {
					// A handler exception is reported through OnError first and then handed to the
					// resolver.
					FileTransfer.ProtocolException error = new FileTransfer.ProtocolException(ee, -1, StringTable.StringTable.GetString(411882) + ee.Message);
					if (OnError != null) {
						FireError(error.GetErrorCode(), error.GetMessageText());
					}
					dnsResolver.SetLastError(error);
				}
			}
		}
		
		


		[Category("MX")]
		[Description("The port where the DNS server is listening.")]
		[DefaultValue(53)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DNSPort {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					// Each property forwards to the resolver and converts its protocol exceptions
					// into BribeNexMxException, so callers only see the public exception type.
					return dnsResolver.GetTypeOfService();
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
			 [MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					dnsResolver.SetTypeOfService(value);
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
		}

		


		/// <summary>
		/// Both accessors use the resolver's own method names as they stand. The getter reads
		/// IsActive() and the setter calls SetServer.
		/// </summary>
		[Category("MX")]
		[Description("The address of the DNS server.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DNSServer {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					return dnsResolver.IsActive();
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
			 [MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					dnsResolver.SetServer(value);
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
		}


		/// <summary>
		/// Read-only: there is no setter, and the value comes from the resolver's SelectAddress.
		/// </summary>
		[Category("MX")]
		[Description("The current status of the component.")]
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Idle {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					return dnsResolver.SelectAddress();
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
		}


		[Category("MX")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					return dnsResolver.GetLocalAddress();
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
			 [MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					dnsResolver.SetLocalAddress(value);
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
		}


		/// <summary>
		/// Read-only view of the resolver's IsBindingAllowed result. Its ReadOnly attribute keeps
		/// designers from offering an edit.
		/// </summary>
		[Category("MX")]
		[Description("Mail server with lowest precedence value (lowest cost to reach).")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MailServer {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					return dnsResolver.IsBindingAllowed();
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
		}


		/// <summary>
		/// The getter reads CaptureStartTicks while the setter calls SetMessageId. The two use
		/// different resolver members.
		/// </summary>
		[Category("MX")]
		[Description("Identifies each request.")]
		[DefaultValue(0)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int RequestId {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					return dnsResolver.CaptureStartTicks();
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
			 [MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					dnsResolver.SetMessageId(value);
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
		}


		/// <summary>
		/// Read-only, taken from the resolver's GetAddressFamily.
		/// </summary>
		[Category("MX")]
		[Description("Status of the request is empty while in progress, 'OK' or error message upon completion.")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Status {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					return dnsResolver.GetAddressFamily();
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
		}


		/// <summary>
		/// Shares its storage with the value 60 set in the constructor, so a fresh component
		/// reports 60 here.
		/// </summary>
		[Category("MX")]
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		[Browsable(true)]
		public int Timeout {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					return dnsResolver.GetAttempts();
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
			 [MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					dnsResolver.SetAttempts(value);
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
		}


		/// <summary>
		/// A string equal to string-table entry 411942 returns ConfigDefaults.U() without calling
		/// the resolver. Any other string, including null, goes to the resolver's Config.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Config(string configurationString) {
			
			// Deferred license hand-off, repeated in DoEvents, Interrupt and Resolve. With the
			// LicenseManager path, runtimeLicense may have been set by MxExtraValues, or it may
			// still be null.
			if (!licenseChecked) {
				FileTransfer.LicenseStore.U(29, typeof(MailExchanger), runtimeLicense);
				licenseChecked = true;
			}
			if (configurationString == StringTable.StringTable.GetString(411942)) {
				return FileTransfer.ConfigDefaults.U();
			}	 else	{
				
				
				try {
					return dnsResolver.Config(configurationString);
				}  catch (FileTransfer.ProtocolException e) {
					throw new BribeNexMxException(e);
				}
			}
		}

		/// <summary>
		/// Casts the resolver to TraceRecorder and calls WaitBriefly on it, wrapping protocol
		/// errors like the other members.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DoEvents() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.U(29, typeof(MailExchanger), runtimeLicense);
				licenseChecked = true;
			}
			
			try {
				((FileTransfer.TraceRecorder)dnsResolver).WaitBriefly();
			}  catch (FileTransfer.ProtocolException e)	{
				throw new BribeNexMxException(e);
			}
		}

		/// <summary>
		/// Forwards to the resolver's Terminate after the deferred license step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Interrupt() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.U(29, typeof(MailExchanger), runtimeLicense);
				licenseChecked = true;
			}
			try	{
				dnsResolver.Terminate();
			} catch (FileTransfer.ProtocolException e)	{
				throw new BribeNexMxException(e);
			}
			
		}

		/// <summary>
		/// The address is passed unchanged to SendQuery. Protocol failures raised there reach the
		/// caller as BribeNexMxException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Resolve(string emailAddress) {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.U(29, typeof(MailExchanger), runtimeLicense);
				licenseChecked = true;
			}
			try	{
				dnsResolver.SendQuery(emailAddress);
			} catch (FileTransfer.ProtocolException e)	{
				throw new BribeNexMxException(e);
			}
		}

		/// <summary>
		/// Runs once, before the first instance is built or a static member is used, so Initialize
		/// precedes every constructor body of this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static MailExchanger()
		{
			Bootstrap.RuntimeInitializer.Initialize();
		}
	}

	/// <summary>
	/// License provider named by MailExchanger's LicenseProvider attribute. It returns a license
	/// for every non-null context, and only the key it builds differs.
	/// </summary>
	internal sealed class MxExtraValues : LicenseProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
			int outRes = 0;
			FileTransfer.LicenseKey lic = null;
			
			// Without a context there is nothing to read, and the null return makes
			// LicenseManager.Validate reject the component.
			if (context == null) {
				return null;
			}	 else if (context.UsageMode == LicenseUsageMode.Runtime) {
				
				// At runtime, a key saved in the context produces the license and is also pushed
				// into the instance's RuntimeLicense. For example, a saved key K gives
				// RuntimeLicense K, which the first Resolve call passes to LicenseStore.U.
				String contextKey = context.GetSavedLicenseKey(type, null);
				if (contextKey != null)	{
					// The license bytes are the saved key followed by string-table entry 6876,
					// encoded with Encoding.Default.
					lic = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(contextKey + StringTable.StringTable.GetString(6876)));
					// The instance is cast without a check, so this path expects the MailExchanger
					// being validated.
					MailExchanger c = (MailExchanger)instance;
					c.RuntimeLicense = contextKey;
				}
				
				if (lic != null) {
					return lic;
				}
			}
			if (lic == null) {
				String packageKey = null;
				try	{
					// Reached at design time, or at runtime when the context holds no key. Lookup
					// errors are ignored, and the status in outRes is not read.
					packageKey = FileTransfer.LicenseStore.GetSavedKey(29, type, ref outRes);
				} catch (Exception)	{
				}
				if (packageKey != null)	{
					// Records the stored key through the context, so a context that keeps saved
					// keys can return it later from GetSavedLicenseKey.
					context.SetSavedLicenseKey(type, packageKey);
				}
			}
			// Returned on every path that did not already return a key-based license.
			return new FileTransfer.LicenseKey(null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MxExtraValues() {
			Bootstrap.RuntimeInitializer.Initialize();
		}
	}

	/// <summary>
	/// Designer editor for the About property. EditValue passes the same 29 that MailExchanger uses
	/// with LicenseStore, along with the designer's arguments, to the base azr and returns its
	/// result.
	/// </summary>
	[ComVisible(false)]
	public class AboutMxTypeEditor : FileTransfer.TypeEditorBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)	{
			Object result = this.azr(29, context, provider, value);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AboutMxTypeEditor() {
			Bootstrap.RuntimeInitializer.Initialize();
		}
	}

	/// <summary>
	/// Every constructor forwards to the matching BribeNexException constructor and then calls
	/// Bootstrap.RuntimeInitializer.Initialize.
	/// </summary>
	[Serializable()]
	public class BribeNexNetclockException : BribeNexException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexNetclockException() {
			Bootstrap.RuntimeInitializer.Initialize();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexNetclockException(String msg) : base(msg) {
			Bootstrap.RuntimeInitializer.Initialize();
		}
			

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexNetclockException(String msg, Exception e) : base(msg, e) {
			Bootstrap.RuntimeInitializer.Initialize();
		}
		
		/// <summary>
		/// With [Serializable], the runtime calls this constructor to rebuild the exception from
		/// serialized data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected BribeNexNetclockException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
			Bootstrap.RuntimeInitializer.Initialize();
		}

	    /// <summary>
	    /// Adds no state of its own. The SecurityPermission demand requires callers to hold
	    /// serialization-formatter permission before the base data is written.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
		[ System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand,SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Internal, so only code in this assembly can wrap a ProtocolException, the same way
		/// MailExchanger converts to BribeNexMxException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal BribeNexNetclockException(FileTransfer.ProtocolException e) : base(e) {
			Bootstrap.RuntimeInitializer.Initialize();
		}
	}

	/// <summary>
	/// Error details set through internal fields by code in this assembly and exposed to handlers
	/// only through read-only properties.
	/// </summary>
	public class NetclockErrorEventArgs : EventArgs
	{
		internal string Charset;
		internal int _ErrorCode = 0; //this is the default value
		internal string _Description = null; //this is the default value
		

		public int ErrorCode {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				int errorCode = _ErrorCode;
				return errorCode;
			}
		}
		

		public string Description {
			 [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string description = _Description;
				return description;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NetclockErrorEventArgs() {
			Bootstrap.RuntimeInitializer.Initialize();
		}
		}
}
