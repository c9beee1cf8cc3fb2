/*
 * Wraps an SMPP client engine as a designer-visible .NET component. Public properties and methods
 * forward to one FileTransfer.SmppEngine created in the constructor, and engine ProtocolExceptions
 * are rethrown as component exceptions. The public Fire* methods raise events: each builds an
 * event-args object, stamps it with the engine's charset, and calls the handlers either directly
 * or on the thread of the InvokeThrough control. The license is checked in the constructor; if
 * that does not settle it, the first method call checks it through the validated flag. The engine
 * and the Fire* methods share the syncobj lock, and disposal releases both the license and the
 * engine.
 */
namespace nsoftware.BribeNex
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	/// <summary>
	/// The designer uses OnReadyToSend as the default event. LicenseManager.Validate asks the
	/// provider named in the LicenseProvider attribute for the license.
	/// </summary>
	[System.ComponentModel.DefaultEvent("OnReadyToSend")]
	[System.ComponentModel.LicenseProvider(typeof(nsoftware.BribeNex.SmppExtraValues))]
	public class Smpp : System.ComponentModel.Component, FileTransfer.IRuntimeComponent
	{
		/// <summary>
		/// Each event has its own delegate type, so handlers receive the strongly typed args class
		/// that the matching Fire* method builds.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, SmppConnectedEventArgs e);
		public delegate void OnConnectionStatusHandler(object sender, SmppConnectionStatusEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, SmppDisconnectedEventArgs e);
		public delegate void OnErrorHandler(object sender, SmppErrorEventArgs e);
		public delegate void OnMessageInHandler(object sender, SmppMessageInEventArgs e);
		public delegate void OnMessageStatusHandler(object sender, SmppMessageStatusEventArgs e);
		public delegate void OnPITrailHandler(object sender, SmppPITrailEventArgs e);
		public delegate void OnReadyToSendHandler(object sender, SmppReadyToSendEventArgs e);

		//basic implementation of bribenex
		private FileTransfer.SmppEngine bribenex;
		/// <summary>
		/// This one lock object is passed to the engine's constructor and is also locked by every
		/// Fire* method while it waits for a marshalled handler. The engine and the event dispatch
		/// therefore serialize on the same monitor.
		/// </summary>
		private object syncobj;

		//licensing stuff
		private string rtkey;

		/// <summary>
		/// This static key is shared by all instances. The constructor takes the context-swapping
		/// license branch only when this is non-null and the current license usage mode is Runtime.
		/// </summary>
		private static object processrtkey = null;

		/// <summary>
		/// This key must be the same object for LicenseManager.LockContext and UnlockContext. A
		/// fresh object would fail to unlock the context.
		/// </summary>
		private static readonly object contextKey = new object();

		/// <summary>
		/// This flag is set once a license path has run. While it is false, every public method
		/// first registers rtkey with LicenseStore and then sets it, so that registration happens
		/// at most once per instance.
		/// </summary>
		private bool validated;

		/// <summary>
		/// This holds the license returned by LicenseManager.Validate in the default constructor
		/// path. CleanUp disposes it and sets it to null.
		/// </summary>
		private System.ComponentModel.License license;

		/// <summary>
		/// The convenience constructors all chain to the (container, key) constructor, passing null
		/// for whatever they omit.
		/// </summary>
		public Smpp() : this(null,null)
		{
		}

		public Smpp(string rtk) : this(null,rtk)
		{
		}

		public Smpp(IContainer container) : this(container,null)
		{
		}

		/// <summary>
		/// The engine is set up before any license check. A license failure thrown from
		/// LicenseManager.Validate therefore leaves an already-built engine in a component the
		/// caller never receives.
		/// </summary>
		public Smpp(IContainer container, string rtk)
		{
			validated = false;

			System.ComponentModel.LicenseContext vcontext;
			// The component is added to the container first, so the container will dispose it
			// along with its other components.
			if (container != null)
				container.Add(this);
			// All engine defaults are set inside one try block. If any setter throws
			// ProtocolException, the remaining defaults are skipped and construction continues
			// without an error.
			try
			{
				syncobj = new object();
				bribenex = new FileTransfer.SmppEngine(this,syncobj);
				bribenex.SetExpiration("");
				bribenex.SetPriority(1);
				bribenex.SetPassword("");
				bribenex.SetProtocol(0);
				bribenex.SetScheduled("");
				bribenex.SetSender("");
				bribenex.SetServiceType(0);
				// Port 2775 and a timeout of 60 (the attempts value) match the DefaultValue
				// attributes on SMPPPort and Timeout. The designer therefore treats these starting
				// values as unchanged and does not serialize them.
				bribenex.SetPort(2775);
				bribenex.SetServer("");
				bribenex.SetVersion(0);
				bribenex.SetSystemType("");
				bribenex.SetAttempts(60);
				bribenex.SetUserId("");
			}
			catch (FileTransfer.ProtocolException)
			{
			}

			// When this engine-level check returns true, no license work is done and the instance
			// counts as validated.
			if (FileTransfer.IEngineAccess.I())
			{
				validated = true;
				return;
			}

			// An explicitly supplied runtime key is registered immediately with LicenseStore,
			// using the same constant 71 that every method uses. It is also kept in rtkey for
			// RuntimeLicense to return.
			if (rtk != null)
			{
				// handle explicitly checked
				rtkey = rtk;
				FileTransfer.LicenseStore.U(71, typeof(Smpp), rtk);
				validated = true;
				return;
			}

			if (processrtkey != null
				&& System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
			{
				// LicenseManager.CurrentContext is process-wide static state. Locking on the
				// LicenseManager type serializes this swap-validate-restore sequence across
				// threads.
				lock(typeof(System.ComponentModel.LicenseManager))
				{
					vcontext = System.ComponentModel.LicenseManager.CurrentContext;
					try
					{
						// Validation runs under a temporary RuntimeLicenseContext. LockContext
						// stops other code from replacing CurrentContext until the matching
						// UnlockContext in the finally block.
						System.ComponentModel.LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
						System.ComponentModel.LicenseManager.LockContext(contextKey);
						// The result is not stored, and any exception is swallowed, so this branch
						// never fails construction. It leaves validated false, so the lazy
						// LicenseStore registration runs on the first method call.
						System.ComponentModel.LicenseManager.Validate(typeof(Smpp), this);
					}
					catch (System.Exception)
					{
					}
					finally
					{
						System.ComponentModel.LicenseManager.UnlockContext(contextKey);
						// Restoring the saved context in finally puts the caller's context back,
						// even when Validate throws.
						System.ComponentModel.LicenseManager.CurrentContext = vcontext;
					}
				}
			}
			else
				license = System.ComponentModel.LicenseManager.Validate(typeof(Smpp), this);
		}

		/// <summary>
		/// CleanUp can run more than once. The license field is cleared after it is disposed, but
		/// the engine reference is kept, so a second call disposes the engine again.
		/// </summary>
		private void CleanUp()
		{
			if (license != null)
			{
				license.Dispose();
				license = null;
			}
			if (bribenex != null)
				bribenex.Dispose();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("SMPP")]
		public string RuntimeLicense
		{
			get
			{
				// A missing or empty key is looked up in the persisted store. The result is cached
				// in rtkey, so later reads skip the lookup when a key was found.
				if (rtkey == null || rtkey.Length <= 0)
				{
					//attempt to resolve from persisted runtime licenses
					try
					{
						int methodResult = 0;
						// The status that GetSavedKey writes into methodResult is ignored. Any
						// exception from the store is swallowed, and the getter then returns an
						// empty string.
						rtkey = FileTransfer.LicenseStore.GetSavedKey(71, typeof(Smpp),ref methodResult);
					}
					catch (System.Exception)
					{
					}
					return (rtkey != null) ? rtkey : "";
				}
				return rtkey;
			}
			// A null or empty value normally leaves the current key unchanged. The key is cleared
			// only when the value equals the string ConfigDefaults.U() returns, and that check
			// runs after the assignment, so it wins.
			set
			{
				if (value != null && value.Length > 0)
				{
					rtkey = value;
				}
				if (value == FileTransfer.ConfigDefaults.U())
				{
					rtkey = null;
				}
			}
		}

		/// <summary>
		/// CleanUp runs whatever the value of disposing. base.Dispose sits in finally, so the
		/// component is still removed from its container and Disposed is raised even if releasing
		/// the license or engine throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try 
			{
				CleanUp();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutSmppTypeEditor),typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About
			{
			get
			{
				return "IP*Works! V9 - www.nsoftware.com";
			}
			set {  }
		}

		#region Events

		[Description("This event is fired after a successful bind operation.")]
		public event OnConnectedHandler OnConnected;

		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;

		[Description("This event is fired when connection to the SMS service is lost.")]
		public event OnDisconnectedHandler OnDisconnected;

		[Description("This event is fired when the server detects an error.")]
		public event OnErrorHandler OnError;

		[Description("This event is fired upon receipt of a message.")]
		public event OnMessageInHandler OnMessageIn;

		[Description("This event is fired upon receipt of a message.")]
		public event OnMessageStatusHandler OnMessageStatus;

		[Description("This event is fired once for each PDU sent between the client and server.")]
		public event OnPITrailHandler OnPITrail;

		[Description("Fired when IPPort is ready to send data.")]
		public event OnReadyToSendHandler OnReadyToSend;

		#endregion

		#region Properties

		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		[Browsable(true)]
		public System.Windows.Forms.Control InvokeThrough
		{
			// When this control is non-null and InvokeRequired is true on the raising thread,
			// every Fire* method marshals its handler call onto the control's thread.
			get { return invokeControl; }
			set { invokeControl = value; }
		}
		private System.Windows.Forms.Control invokeControl;

		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot
		{
			// Both directions go straight to the engine, which owns the sync-root value; the
			// component keeps no copy of its own. Reading it goes through the IEngineAccess
			// interface.
			get { return ((FileTransfer.IEngineAccess)bribenex).GetSyncRoot(); }
			set { bribenex.SetSyncRoot(value); }
		}
		#endregion

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description)
		{
			if (OnConnected == null) return;
			SmppConnectedEventArgs e = new SmppConnectedEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)bribenex).GetCharset();
			e._StatusCode = statusCode;
			e._Description = description;
			try
			{
				// For marshalled calls, BeginInvoke queues the handler on the UI thread. The loop
				// then polls IsCompleted, calling WaitMonitor on syncobj with 10 between checks,
				// all while holding syncobj. EndInvoke then rethrows any exception the handler
				// raised, so the catch block below handles it.
				if (invokeControl != null && invokeControl.InvokeRequired)
				{
					lock(syncobj)
					{
						IAsyncResult invokeResult = invokeControl.BeginInvoke(OnConnected, new Object[] { this, e }); 
						while(!invokeResult.IsCompleted) {
							FileTransfer.NetworkHelpers.WaitMonitor(syncobj, 10);
						}
						invokeControl.EndInvoke(invokeResult);
					}
				}
				else OnConnected(this, e);
			}
			catch(Exception ex)
			{
				// A handler exception is never passed back to the engine. It is wrapped with error
				// code -1 and a message prefixed "Unhandled Exception: ", reported through OnError
				// if that event has subscribers, and always recorded with SetLastError.
				FileTransfer.ProtocolException ix = new FileTransfer.ProtocolException(ex, -1, 
					"Unhandled Exception: " + ex.Message);
				if (OnError != null)
				{
					FireError(ix.GetErrorCode(), ix.GetMessageText());
				}
				bribenex.SetLastError(ix);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description)
		{
			if (OnConnectionStatus == null) return;
			SmppConnectionStatusEventArgs e = new SmppConnectionStatusEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)bribenex).GetCharset();
			e._ConnectionEvent = connectionEvent;
			e._StatusCode = statusCode;
			e._Description = description;
			try
			{
				if (invokeControl != null && invokeControl.InvokeRequired)
				{
					lock(syncobj)
					{
						IAsyncResult invokeResult = invokeControl.BeginInvoke(OnConnectionStatus, new Object[] { this, e }); 
						while(!invokeResult.IsCompleted) {
							FileTransfer.NetworkHelpers.WaitMonitor(syncobj, 10);
						}
						invokeControl.EndInvoke(invokeResult);
					}
				}
				else OnConnectionStatus(this, e);
			}
			catch(Exception ex)
			{
				FileTransfer.ProtocolException ix = new FileTransfer.ProtocolException(ex, -1, 
					"Unhandled Exception: " + ex.Message);
				if (OnError != null)
				{
					FireError(ix.GetErrorCode(), ix.GetMessageText());
				}
				bribenex.SetLastError(ix);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description)
		{
			if (OnDisconnected == null) return;
			SmppDisconnectedEventArgs e = new SmppDisconnectedEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)bribenex).GetCharset();
			e._StatusCode = statusCode;
			e._Description = description;
			try
			{
				if (invokeControl != null && invokeControl.InvokeRequired)
				{
					lock(syncobj)
					{
						IAsyncResult invokeResult = invokeControl.BeginInvoke(OnDisconnected, new Object[] { this, e }); 
						while(!invokeResult.IsCompleted) {
							FileTransfer.NetworkHelpers.WaitMonitor(syncobj, 10);
						}
						invokeControl.EndInvoke(invokeResult);
					}
				}
				else OnDisconnected(this, e);
			}
			catch(Exception ex)
			{
				FileTransfer.ProtocolException ix = new FileTransfer.ProtocolException(ex, -1, 
					"Unhandled Exception: " + ex.Message);
				if (OnError != null)
				{
					FireError(ix.GetErrorCode(), ix.GetMessageText());
				}
				bribenex.SetLastError(ix);
			}
		}

		/// <summary>
		/// FireError uses the same dispatch as the other Fire* methods. When its own handler
		/// throws, it only records the error and does not raise OnError again, which prevents
		/// recursion.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			if (OnError == null) return;
			SmppErrorEventArgs e = new SmppErrorEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)bribenex).GetCharset();
			e._ErrorCode = errorCode;
			e._Description = description;
			try
			{
				if (invokeControl != null && invokeControl.InvokeRequired)
				{
					lock(syncobj)
					{
						IAsyncResult invokeResult = invokeControl.BeginInvoke(OnError, new Object[] { this, e }); 
						while(!invokeResult.IsCompleted) {
							FileTransfer.NetworkHelpers.WaitMonitor(syncobj, 10);
						}
						invokeControl.EndInvoke(invokeResult);
					}
				}
				else OnError(this, e);
			}
			catch(Exception ex)
			{
				FileTransfer.ProtocolException ix = new FileTransfer.ProtocolException(ex, -1, 
					"Unhandled Exception: " + ex.Message);
				bribenex.SetLastError(ix);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMessageIn(string sourceAddress, string scheduleDeliveryTime, string validityPeriod, string message, int messagePart, int messagePartCount, int messagePartReference, string destinationAddress, int[] responseErrorCode)
		{
			if (OnMessageIn == null) return;
			SmppMessageInEventArgs e = new SmppMessageInEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)bribenex).GetCharset();
			e._SourceAddress = sourceAddress;
			e._ScheduleDeliveryTime = scheduleDeliveryTime;
			e._ValidityPeriod = validityPeriod;
			e._Message = message;
			e._MessagePart = messagePart;
			e._MessagePartCount = messagePartCount;
			e._MessagePartReference = messagePartReference;
			e._DestinationAddress = destinationAddress;
			e._ResponseErrorCode = responseErrorCode[0];
			try
			{
				if (invokeControl != null && invokeControl.InvokeRequired)
				{
					lock(syncobj)
					{
						IAsyncResult invokeResult = invokeControl.BeginInvoke(OnMessageIn, new Object[] { this, e }); 
						while(!invokeResult.IsCompleted) {
							FileTransfer.NetworkHelpers.WaitMonitor(syncobj, 10);
						}
						invokeControl.EndInvoke(invokeResult);
					}
				}
				else OnMessageIn(this, e);
			}
			catch(Exception ex)
			{
				FileTransfer.ProtocolException ix = new FileTransfer.ProtocolException(ex, -1, 
					"Unhandled Exception: " + ex.Message);
				if (OnError != null)
				{
					FireError(ix.GetErrorCode(), ix.GetMessageText());
				}
				bribenex.SetLastError(ix);
			}
			// The handler's response code is written back after the try/catch, so it reaches the
			// caller even when the handler threw. Example: a caller passes {0}, the handler sets
			// 8, and the caller then reads {8}.
			responseErrorCode[0] = e._ResponseErrorCode;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMessageStatus(string messageId, int messageState, int messageError, string finalDate)
		{
			if (OnMessageStatus == null) return;
			SmppMessageStatusEventArgs e = new SmppMessageStatusEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)bribenex).GetCharset();
			e._MessageId = messageId;
			e._MessageState = messageState;
			e._MessageError = messageError;
			e._FinalDate = finalDate;
			try
			{
				if (invokeControl != null && invokeControl.InvokeRequired)
				{
					lock(syncobj)
					{
						IAsyncResult invokeResult = invokeControl.BeginInvoke(OnMessageStatus, new Object[] { this, e }); 
						while(!invokeResult.IsCompleted) {
							FileTransfer.NetworkHelpers.WaitMonitor(syncobj, 10);
						}
						invokeControl.EndInvoke(invokeResult);
					}
				}
				else OnMessageStatus(this, e);
			}
			catch(Exception ex)
			{
				FileTransfer.ProtocolException ix = new FileTransfer.ProtocolException(ex, -1, 
					"Unhandled Exception: " + ex.Message);
				if (OnError != null)
				{
					FireError(ix.GetErrorCode(), ix.GetMessageText());
				}
				bribenex.SetLastError(ix);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePITrail(int direction, byte[] PDU, int commandLength, int commandId, string commandDescription, string commandStatus, int sequenceNumber)
		{
			if (OnPITrail == null) return;
			SmppPITrailEventArgs e = new SmppPITrailEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)bribenex).GetCharset();
			e._Direction = direction;
			// The PDU array is handed to the args object unchanged; the args store it in a field
			// named _PDUB.
			e._PDUB = PDU;
			e._CommandLength = commandLength;
			e._CommandId = commandId;
			e._CommandDescription = commandDescription;
			e._CommandStatus = commandStatus;
			e._SequenceNumber = sequenceNumber;
			try
			{
				if (invokeControl != null && invokeControl.InvokeRequired)
				{
					lock(syncobj)
					{
						IAsyncResult invokeResult = invokeControl.BeginInvoke(OnPITrail, new Object[] { this, e }); 
						while(!invokeResult.IsCompleted) {
							FileTransfer.NetworkHelpers.WaitMonitor(syncobj, 10);
						}
						invokeControl.EndInvoke(invokeResult);
					}
				}
				else OnPITrail(this, e);
			}
			catch(Exception ex)
			{
				FileTransfer.ProtocolException ix = new FileTransfer.ProtocolException(ex, -1, 
					"Unhandled Exception: " + ex.Message);
				if (OnError != null)
				{
					FireError(ix.GetErrorCode(), ix.GetMessageText());
				}
				bribenex.SetLastError(ix);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireReadyToSend()
		{
			if (OnReadyToSend == null) return;
			SmppReadyToSendEventArgs e = new SmppReadyToSendEventArgs();
			e.Charset = ((FileTransfer.IEngineAccess)bribenex).GetCharset();
			try
			{
				if (invokeControl != null && invokeControl.InvokeRequired)
				{
					lock(syncobj)
					{
						IAsyncResult invokeResult = invokeControl.BeginInvoke(OnReadyToSend, new Object[] { this, e }); 
						while(!invokeResult.IsCompleted) {
							FileTransfer.NetworkHelpers.WaitMonitor(syncobj, 10);
						}
						invokeControl.EndInvoke(invokeResult);
					}
				}
				else OnReadyToSend(this, e);
			}
			catch(Exception ex)
			{
				FileTransfer.ProtocolException ix = new FileTransfer.ProtocolException(ex, -1, 
					"Unhandled Exception: " + ex.Message);
				if (OnError != null)
				{
					FireError(ix.GetErrorCode(), ix.GetMessageText());
				}
				bribenex.SetLastError(ix);
			}
		}

		[Description("A set of properties related to firewall access.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("SMPP")]
		public Firewall Firewall
		{
			// Each read builds a new Firewall wrapper around the engine's current
			// ConnectionOptions. Changes made through an old wrapper only reach the engine if that
			// wrapper's options object is still the one the engine uses. The getter returns null
			// when the engine has no settings.
			get
			{
				try
				{
					FileTransfer.ConnectionOptions options = bribenex.GetSettings();
					return (options == null ? null : new Firewall(options));
				}
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				// Assigning null passes null to the engine. Otherwise the engine receives the
				// unwrapped options object from the Firewall wrapper.
				try { bribenex.SetSettings((value == null ? null : value.Unwrap())); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {return !(this.Firewall == null) ;}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A list of message recipients.")]
		[Browsable(true)]
		[Category("SMPP")]
		public SMPPRecipientList Recipients
		{
			get
			{
				// This getter wraps engine errors in BribeNexException, while every other member
				// uses BribeNexSmppException. Callers that catch only the SMPP type will miss
				// these.
				try { return new SMPPRecipientList(bribenex.GetRecipients(),false); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexException(e); }
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Indicates whether or not the component is bound.")]
		[DefaultValue(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[Category("SMPP")]
		public bool Connected
		{
			get
			{
				try { return bribenex.IsConnected(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[Description("The current status of the component.")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Category("SMPP")]
		public bool Idle
		{
			get
			{
				try { return bribenex.IsNotWaiting(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue("")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Category("SMPP")]
		public string LocalHost
		{
			get
			{
				// The value is read from and written to the engine's GetRemoteHost/SetRemoteHost
				// pair.
				try { return bribenex.GetRemoteHost(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetRemoteHost(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}

		[DefaultValue("")]
		[Description("Denotes the validity period of the current message.")]
		[Browsable(true)]
		[Category("SMPP")]
		public string MessageExpiration
		{
			get
			{
				try { return bribenex.GetExpiration(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetExpiration(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue("")]
		[Description("The identifier of the most recently sent message.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Browsable(false)]
		[Category("SMPP")]
		public string MessageId
		{
			get
			{
				try { return bribenex.GetMessageId(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue(SmppMessagePriorities.smppMessagePriorityNormal)]
		[Description("The priority level of the current message.")]
		[Browsable(true)]
		[Category("SMPP")]
		public SmppMessagePriorities MessagePriority
		{
			get
			{
				// Enum properties cross the engine boundary as plain ints, so an int the engine
				// returns is cast to the enum even when no named member matches it.
				try { return (SmppMessagePriorities)bribenex.GetPriority(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetPriority((int)value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue("")]
		[Description("Contains the user's password.")]
		[Browsable(true)]
		[Category("SMPP")]
		public string Password
		{
			get
			{
				try { return bribenex.GetPassword(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetPassword(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}

		[DefaultValue(SmppProtocols.smppSMPP)]
		[Description("The SMPP protocol to be used.")]
		[Browsable(true)]
		[Category("SMPP")]
		public SmppProtocols Protocol
		{
			get
			{
				try { return (SmppProtocols)bribenex.GetProtocol(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetProtocol((int)value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue("")]
		[Description("Tells the server when to deliver the current message.")]
		[Browsable(true)]
		[Category("SMPP")]
		public string ScheduledDelivery
		{
			get
			{
				try { return bribenex.GetScheduled(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetScheduled(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}

		[DefaultValue("")]
		[Description("The address of the ESME.")]
		[Browsable(true)]
		[Category("SMPP")]
		public string SenderAddress
		{
			get
			{
				try { return bribenex.GetSender(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetSender(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue(SmppServiceTypes.smppServiceDefault)]
		[Description("Indicates the type of service for the current message.")]
		[Browsable(true)]
		[Category("SMPP")]
		public SmppServiceTypes ServiceType
		{
			get
			{
				try { return (SmppServiceTypes)bribenex.GetServiceType(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetServiceType((int)value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue(2775)]
		[Description("The server port for SMPP (default 2775).")]
		[Browsable(true)]
		[Category("SMPP")]
		public int SMPPPort
		{
			get
			{
				try { return bribenex.GetPort(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetPort(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}

		[DefaultValue("")]
		[Description("The SMPP entity to which the component will connect.")]
		[Browsable(true)]
		[Category("SMPP")]
		public string SMPPServer
		{
			get
			{
				try { return bribenex.GetServer(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetServer(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue(SmppSMPPVersions.smppVersion50)]
		[Description("The SMPP version to be used throughout the connection.")]
		[Browsable(true)]
		[Category("SMPP")]
		public SmppSMPPVersions SMPPVersion
		{
			get
			{
				try { return (SmppSMPPVersions)bribenex.GetVersion(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetVersion((int)value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}

		[DefaultValue("")]
		[Description("A string representing the type of system during a connection.")]
		[Browsable(true)]
		[Category("SMPP")]
		public string SystemType
		{
			get
			{
				try { return bribenex.GetSystemType(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetSystemType(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue(60)]
		[Description("A timeout for the component.")]
		[Browsable(true)]
		[Category("SMPP")]
		public int Timeout
		{
			get
			{
				// Timeout is stored in the engine as its attempts value, set through SetAttempts.
				// The getter reads it back through the TraceRecorder view of the same engine.
				try { return ((FileTransfer.TraceRecorder)bribenex).GetAttempts(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetAttempts(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}


		[DefaultValue("")]
		[Description("Used for identification with the SMPP service.")]
		[Browsable(true)]
		[Category("SMPP")]
		public string UserId
		{
			get
			{
				try { return bribenex.GetUserId(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
			set
			{
				try { bribenex.SetUserId(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
			}
		}

		//methodtypes
		public void AddRecipient(int recipientType, string recipientAddress)
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			try { bribenex.AddRecipient(recipientType, recipientAddress); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public void CancelMessage(string messageId)
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			try { bribenex.CancelMessage(messageId); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public void CheckLink()
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			try { bribenex.CheckLink(); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public void CheckMessageStatus(string messageId)
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			// Checking a message's status is carried out by the engine's QueryMessage call.
			try { bribenex.QueryMessage(messageId); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public string Config(string configurationString)
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			// An empty string returns ConfigDefaults.U() without reaching the engine. A null
			// string is not caught by this test and is passed to engine.Config.
			if (configurationString == "")
				return FileTransfer.ConfigDefaults.U();
			else
				try { return bribenex.Config(configurationString); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public void Connect(string userId, string password)
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			try { bribenex.Connect(userId, password); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public void Disconnect()
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			try { bribenex.Disconnect(); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public void DoEvents()
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			// DoEvents calls WaitBriefly on the engine's TraceRecorder view and passes no
			// arguments.
			try { ((FileTransfer.TraceRecorder)bribenex).WaitBriefly(); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public void Interrupt()
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			// Interrupt is implemented by the engine's Terminate call.
			try { bribenex.Terminate(); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public void ReplaceMessage(string messageId, string newMessage)
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			try { bribenex.ReplaceMessage(messageId, newMessage); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public byte[] SendCommand(int commandId, byte[] payload)
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			// The engine's reply bytes are returned as is. Failures come back as
			// BribeNexSmppException.
			try { return bribenex.SendCommand(commandId, payload); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public string SendData(byte[] data)
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			// The string returned for a data message comes straight from the engine's
			// SendDataMessage.
			try { return bribenex.SendDataMessage(data); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}

		public string SendMessage(string message)
		{
			if (!validated)
			{
				FileTransfer.LicenseStore.U(71, typeof(Smpp), this.rtkey);
				validated = true;
			}

			// The engine's return value is passed back unchanged. The MessageId property reads its
			// value from the engine separately through GetMessageId.
			try { return bribenex.SendMessage(message); }
			catch(FileTransfer.ProtocolException e) { throw new BribeNexSmppException(e); }
		}



	}
}
