/*
 * Wraps a time-query engine object in a Windows Forms component. The constructor builds the engine
 * with default settings, then settles the license state through one of four paths. Each property
 * and method forwards to that engine and rewraps its ProtocolException in the component's own
 * exception type. Methods first verify the runtime key if the constructor left the component
 * unlicensed. FireError raises OnError, marshalling the call through an optional control. A
 * license provider, an about-box editor, a serializable exception and two event-argument types
 * complete the component.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace nsoftware.BribeNex {
	[LicenseProvider(typeof(NetclockExtraValues))]
	[DefaultEvent("OnError")]
	public class Netclock : Component, FileTransfer.ErrorListener {
		/// <summary>
		/// Releases the held license and then the engine. base.Dispose runs in finally, so the
		/// container teardown still happens if either inner Dispose throws. The engine reference is
		/// not cleared, only disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				if (license != null) {
					license.Dispose();
					license = null;
				}
				if (m_NativeObject != null)
					m_NativeObject.Dispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}

		#region License

		/// <summary>
		/// Filled only by the plain LicenseManager.Validate branch of the constructor. Held so that
		/// Dispose can release it.
		/// </summary>
		private System.ComponentModel.License license = null;

		[Browsable(false)]
		[Category("NetClock")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// Loads the saved key lazily while the cached value is null or empty, ignoring
			// retCode. Any failure is swallowed, so the getter returns an empty string instead of
			// throwing. Once a non-empty key is cached, later reads skip the lookup.
			get {
				if (_RuntimeLicense == null || _RuntimeLicense.Length == 0) {
					try {
						int retCode = 0;
						_RuntimeLicense = FileTransfer.LicenseStore.GetSavedKey(43, typeof(Netclock), ref retCode);
					}
					catch(Exception) {}
				}
				string val = (_RuntimeLicense != null ? _RuntimeLicense : "");
				return val;
			}
			// A null or empty value leaves the cached key untouched. A value equal to one
			// string-table entry clears the cache, which makes the next get reload the saved key.
			// That clearing check runs after the assignment, so it wins when both apply.
			set {
				if (value != null && value.Length > 0)
					_RuntimeLicense = value;
				if (value == StringTable.StringTable.Get(19368))
					_RuntimeLicense = null;
			}
		}
		private string _RuntimeLicense;

		/// <summary>
		/// Key passed to LockContext and UnlockContext, so the temporary runtime context is locked
		/// and unlocked with the same object.
		/// </summary>
		private static readonly object _Lock = new object();

		#endregion

		#region Component Interface Implementation

		public Netclock() : this(null, null) 
		{ }
		
		public Netclock(System.ComponentModel.IContainer container) : this(container, null) 
		{ }

		public Netclock(string rtk) : this(null, rtk) 
		{ }
		
		/// <summary>
		/// All public constructors funnel here, and a non-null container takes ownership of the
		/// component. A ProtocolException during engine setup is swallowed, so construction still
		/// reaches the license step.
		/// </summary>
		public Netclock(System.ComponentModel.IContainer container, string rtk) {		
			if (container != null) {
				container.Add(this);
			}
			try {
				m_target = new object();
				m_NativeObject = new FileTransfer.TimeClient(this, m_target);
				// Seeds the engine defaults. The 60 passed to SetAttempts is the same value that
				// Timeout reads back and declares as its DefaultValue.
				m_NativeObject.SetVersion(0);
				m_NativeObject.SetAttempts(60);
				m_NativeObject.SetServer(StringTable.StringTable.Get(412164));
			}
			catch(FileTransfer.ProtocolException) {}

			// Design mode counts as licensed outright. An explicit key is stored and verified, and
			// m_licensed becomes true only if Verify returns, since its exception propagates out
			// of the constructor.
			if (FileTransfer.IEngineAccess.IsDesignMode()) {
				// Design Mode
				m_licensed = true;
			}
			else if (rtk != null) {
				// Deployment using specified key.
				_RuntimeLicense = rtk;
				FileTransfer.LicenseStore.Verify(43, typeof(Netclock), rtk);
				m_licensed = true;
			}
			else if (System.ComponentModel.LicenseManager.CurrentContext != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				// The runtime branch swaps in a RuntimeLicenseContext under a lock on the
				// LicenseManager type and validates. Failures are swallowed here, leaving
				// m_licensed false so the first method call verifies lazily. finally unlocks and
				// restores the previous context, so other code never sees the swapped context
				// afterwards.
				lock (typeof(System.ComponentModel.LicenseManager)) {
					System.ComponentModel.LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						System.ComponentModel.LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
						System.ComponentModel.LicenseManager.LockContext(_Lock);
						System.ComponentModel.LicenseManager.Validate(typeof(Netclock), this);
					}
					catch(Exception) {}
					finally {
						System.ComponentModel.LicenseManager.UnlockContext(_Lock);
						System.ComponentModel.LicenseManager.CurrentContext = oldContext;
					}
				}
			}
			else {
				// In this branch Validate's exceptions are not caught, so construction fails when
				// no license is granted.
				license = System.ComponentModel.LicenseManager.Validate(typeof(Netclock), this);
			}
		}

		#endregion

		#region Class Implementation

		#pragma warning disable 1591
		public delegate void OnErrorHandler(object sender, NetclockErrorEventArgs e);
		#pragma warning restore 1591

		#region NetclockErrorEventArgs

		/// <summary>
		/// An error has occurred during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		/// <summary>
		/// Does nothing when OnError has no subscribers. When InvokeThrough is set and the caller
		/// is off the control's thread, the handler is posted with BeginInvoke. The code then polls
		/// WaitMonitor on m_target, passing 10 each turn, until the call completes, and EndInvoke
		/// surfaces any handler exception. Otherwise the handler runs inline. Any exception from
		/// the handler path becomes a ProtocolException with code -1, which is reported to the
		/// engine rather than thrown to the caller.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if(OnError != null) {
				NetclockErrorEventArgs e = new NetclockErrorEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_NativeObject).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if (m_InvokeControl != null && m_InvokeControl.InvokeRequired) {
						lock (this.m_target) {
							IAsyncResult result = m_InvokeControl.BeginInvoke(this.OnError, new object[] {this, e});
							while (!result.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(this.m_target, 10);
							m_InvokeControl.EndInvoke(result);
						}
						return;
					}
					this.OnError(this, e);
				} catch (Exception ex) {
					FileTransfer.ProtocolException ipwEx = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					this.m_NativeObject.ReportError(ipwEx);
				}
			}
		}
		#endregion

		/// <summary>
		/// if set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		private Control m_InvokeControl = null;
		/// <summary>
		/// When null, or when no invoke is required, OnError handlers run on whatever thread called
		/// FireError.
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		[Browsable(true)]
		public Control InvokeThrough {
			get { return m_InvokeControl; }
			set { m_InvokeControl = value; }
		}



		/// <summary>
		/// Information about the component.
		/// </summary>
		[Editor(typeof(AboutNetclockTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("IP*Works! V9 - www.componentvendor.example")]
		public string About {
			// Always returns a fixed table string. The setter discards its value, so designer
			// writes have no effect.
			get { return StringTable.StringTable.Get(112638); }
			set {}
		}

		/// <summary>
		/// Created in the constructor and handed to the engine. FireError also locks on it while it
		/// waits for a marshalled handler.
		/// </summary>
		Object m_target = null;

		private FileTransfer.TimeClient m_NativeObject = null;

		/// <summary>
		/// Set by the design-mode and explicit-key paths. Otherwise the first public method
		/// verifies _RuntimeLicense and sets it, so verification is skipped once it has succeeded.
		/// If Verify throws, the flag stays false and the next call retries.
		/// </summary>
		private bool m_licensed = false;

		/// <summary>
		/// Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		public object SyncRoot {
			// Both accessors delegate to the engine, so the lock object lives there rather than in
			// this component.
			get { return ((FileTransfer.IEngineAccess)this.m_NativeObject).GetSyncRoot(); }
			set { m_NativeObject.SetSyncRoot(value); }
		}


		/// <summary>
		/// The current status of the component.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The current status of the component.")]
		[Browsable(true)]
		[DefaultValue(true)]
		[Category("NetClock")]
		[ReadOnly(true)]
		public bool Idle {
			// From Idle through TimeServer, each accessor forwards to the engine and rethrows a
			// ProtocolException as BribeNexNetclockException. Other exception types pass through
			// unchanged.
			get {
				try {
					return m_NativeObject.IsIdle();
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
		}

		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[Category("NetClock")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DefaultValue("")]
		public string LocalHost {
			get {
				try {
					return m_NativeObject.GetLocalAddress();
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
			set {
				try {
					m_NativeObject.SetLocalAddress(value);
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
		}

		/// <summary>
		/// The time returned by the TimeServer converted to local time.
		/// </summary>
		[Category("NetClock")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The time returned by the TimeServer converted to local time.")]
		[DefaultValue("")]
		[ReadOnly(true)]
		public string LocalTime {
			get {
				try {
					return m_NativeObject.GetLocalTime();
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
		}

		/// <summary>
		/// The protocol used by the component.
		/// </summary>
		[Category("NetClock")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Description("The protocol used by the component.")]
		[DefaultValue(NetclockProtocols.tpTime)]
		public NetclockProtocols Protocol {
			get {
				try {
					// A plain cast with no range check, so an engine value that the enum does not
					// name comes back as an unnamed NetclockProtocols value.
					return (NetclockProtocols) m_NativeObject.GetVersion();
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
			set {
				try {
					m_NativeObject.SetVersion( (int) value);
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
		    }
		}

		/// <summary>
		/// The time returned by the TimeServer.
		/// </summary>
		[Category("NetClock")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The time returned by the TimeServer.")]
		[DefaultValue("")]
		[ReadOnly(true)]
		public string ServerTime {
			get {
				try {
					return m_NativeObject.GetUtcTime();
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
		}

		/// <summary>
		/// The timeout for the component.
		/// </summary>
		[Browsable(true)]
		[Category("NetClock")]
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		public int Timeout {
			get {
				try {
					// Backed by the engine's attempts setting, the same value the constructor sets
					// to 60.
					return m_NativeObject.GetAttempts();
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
			set {
				try {
					m_NativeObject.SetAttempts(value);
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
		}

		/// <summary>
		/// The UDP port where the remote Time server is listening.
		/// </summary>
		[Category("NetClock")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The UDP port where the remote Time server is listening.")]
		[DefaultValue(37)]
		public int TimePort {
			get {
				try {
					// Reads and writes the engine's GetTimeout and SetTimeout values, not its
					// attempts setting.
					return m_NativeObject.GetTimeout();
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
			set {
				try {
					m_NativeObject.SetTimeout(value);
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
		}

		/// <summary>
		/// The time server from which to request the time.
		/// </summary>
		[Category("NetClock")]
		[Browsable(true)]
		[Description("The time server from which to request the time.")]
		[DefaultValue("nist1-ny.ustiming.org")]
		public string TimeServer {
			get {
				try {
					return m_NativeObject.GetServer();
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
			set {
				try {
					m_NativeObject.SetServer(value);
				}
				catch(FileTransfer.ProtocolException ex) {
					throw new BribeNexNetclockException(ex);
				}
			}
		}

		/// <summary>
		/// Set or retrieve the configuration settings of the control.
		/// </summary>
		public string Config(string configurationString) {
			// Same lazy license check as every method below. One specific table string is answered
			// from ConfigDefaults.GetInfo without touching the engine. Any other string goes to
			// the engine, and its reply is returned.
			if (!m_licensed) {
				FileTransfer.LicenseStore.Verify(43, typeof(Netclock), this._RuntimeLicense);
				m_licensed = true;
			}
			if (configurationString == StringTable.StringTable.Get(411942)) { 
				return FileTransfer.ConfigDefaults.GetInfo(); 
			}
			try {
				return m_NativeObject.Config(configurationString);
			}
			catch(FileTransfer.ProtocolException ex) {
				throw new BribeNexNetclockException(ex);
			}
		}

		/// <summary>
		/// Processes events from the internal message queue.
		/// </summary>
		public void DoEvents() {
			if (!m_licensed) {
				FileTransfer.LicenseStore.Verify(43, typeof(Netclock), this._RuntimeLicense);
				m_licensed = true;
			}
			try {
				((FileTransfer.TraceRecorder)m_NativeObject).WaitBriefly();
			}
			catch(FileTransfer.ProtocolException ex) {
				throw new BribeNexNetclockException(ex);
			}
		}

		/// <summary>
		/// Set the LocalTime of the machine to LocalTime.
		/// </summary>
		public void GetAndSetTime() {
			if (!m_licensed) {
				FileTransfer.LicenseStore.Verify(43, typeof(Netclock), this._RuntimeLicense);
				m_licensed = true;
			}
			try {
				// Returns nothing itself. It only drives the engine's QueryVersion2 call.
				m_NativeObject.QueryVersion2();
			}
			catch(FileTransfer.ProtocolException ex) {
				throw new BribeNexNetclockException(ex);
			}
		}

		/// <summary>
		/// Get the current time.
		/// </summary>
		/// <remarks>
		/// This method queries the Time server and returns the current date and time as returned by the server. 
		/// </remarks>
		public void GetTime() {
			if (!m_licensed) {
				FileTransfer.LicenseStore.Verify(43, typeof(Netclock), this._RuntimeLicense);
				m_licensed = true;
			}
			try {
				// Drives QueryVersion1. The method itself returns nothing.
				m_NativeObject.QueryVersion1();
			}
			catch(FileTransfer.ProtocolException ex) {
				throw new BribeNexNetclockException(ex);
			}
		}

		/// <summary>
		/// Interrupt the current method.
		/// </summary>
		public void Interrupt() {
			if (!m_licensed) {
				FileTransfer.LicenseStore.Verify(43, typeof(Netclock), this._RuntimeLicense);
				m_licensed = true;
			}
			try {
				// Asks the engine to stop its current operation through Terminate.
				m_NativeObject.Terminate();
			}
			catch(FileTransfer.ProtocolException ex) {
				throw new BribeNexNetclockException(ex);
			}
		}
		#endregion
	}

	#pragma warning disable 1591
	internal sealed class NetclockExtraValues : System.ComponentModel.LicenseProvider {
		/// <summary>
		/// A null context yields null. In runtime mode, a key saved in the context is encoded with
		/// the default code page plus a table suffix to build the returned LicenseKey, and the key
		/// is copied into the instance's RuntimeLicense. The instance is cast to Netclock, so any
		/// other instance type throws. Without a runtime key, the stored key is looked up and saved
		/// into the context. In that case the method returns a LicenseKey built from null.
		/// allowExceptions is not consulted.
		/// </summary>
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
			int retCode = 0;
			FileTransfer.LicenseKey lic = null;
			if (null == context)
				return null;
			if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				string key = context.GetSavedLicenseKey(type, null);
				if (key != null) {
					lic = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(key + StringTable.StringTable.Get(6876)));
					Netclock ctl = (Netclock)instance;
					ctl.RuntimeLicense = key;
				}
				if (lic != null)
					return lic;
			}
			if (lic == null) {
				string key = null;
				try {
					key = FileTransfer.LicenseStore.GetSavedKey(43, type, ref retCode);
				}
				catch(System.Exception) {}
				if (key != null)
					context.SetSavedLicenseKey(type, key);
			}
			return new FileTransfer.LicenseKey(null);
		}
	}
	#pragma warning restore 1591

	[ComVisible(false)]
	public class AboutNetclockTypeEditor : FileTransfer.TypeEditorBase {
		/// <summary>
		/// Delegates to the base dialog, passing 43, the same product number used in every license
		/// call, and returns whatever the dialog gives back.
		/// </summary>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,IServiceProvider provider,object value){
				object returnObj = ShowAboutDialog(43,context,provider,value);
				return returnObj;
		}
	}
	/// <summary>
	/// Follows the usual serializable exception pattern, and the internal constructor wraps an
	/// engine ProtocolException.
	/// </summary>
	[Serializable]
	public class BribeNexNetcodeException : BribeNexException {
		public BribeNexNetcodeException() : base() {}
		public BribeNexNetcodeException(string msg) : base(msg) {}
		public BribeNexNetcodeException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexNetcodeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Demands serialization-formatter permission and then adds no fields of its own.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { base.GetObjectData(info, context); }
		internal BribeNexNetcodeException(FileTransfer.ProtocolException e) : base(e) {}
  }

	/// <summary>
	/// The set of arguments passed to the OnError event.
	/// <para> </para>
	/// </summary>
	public class NetcodeErrorEventArgs : EventArgs{
		/// <summary>
		/// Internal, so only this assembly fills it. Handlers see only the read-only ErrorCode and
		/// Description.
		/// </summary>
		internal string Charset;

		/// <summary>
		/// The error code received from the server.
		/// </summary>
		public int ErrorCode { get { return _ErrorCode; } }
		internal int _ErrorCode;

		/// <summary>
		/// The error message received from the server.
		/// </summary>
		public string Description { get { return _Description; } }
		internal string _Description;

		/// <summary>
		/// Starts every field empty or zero. The component fills the internal fields after
		/// construction.
		/// </summary>
		public NetcodeErrorEventArgs() {
			Charset = null;
			_ErrorCode = 0;
			_Description = null;
		}
    }
		/// <summary>
		/// The set of arguments passed to the OnProgress event.
		/// <para> </para>
		/// </summary>
		public class NetcodeProgressEventArgs : EventArgs{
			/// <summary>
			/// Like the error arguments, only this assembly sets the backing fields. Handlers get a
			/// read-only PercentDone, which starts at 0.
			/// </summary>
			internal string Charset;

			/// <summary>
			/// The progress amount.
			/// </summary>
			public int PercentDone { get { return _PercentDone; } }
			internal int _PercentDone;

			public NetcodeProgressEventArgs() {
				Charset = null;
				_PercentDone = 0;
			}
    }
	}
