namespace nsoftware.BribeNex {
	using global::FileTransfer;
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Windows.Forms;

	/// <summary>The Pop component is used to retrieve messages from an Internet Mailbox.</summary>
	[DefaultEvent("OnTransfer")]
	[LicenseProvider(typeof(PopExtraValues))]
	public class Pop : System.ComponentModel.Component, IPopComponent {

		#region Runtime Licensing

		/// <summary>Runtime license key (derived automatically from the development license).</summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Content),Description("Runtime license key (derived automatically from the development license)."),DefaultValue(""),Category("POP")]
		public string RuntimeLicense {
			get {
				// A key that is set or already loaded wins; the saved store is consulted only
				// while no key is held.
				if (_runtimeLicense != null && _runtimeLicense.Length > 0) return _runtimeLicense;
				try {
					// The attempt counter is passed by reference and is local to this call, so
					// each read starts again from zero.
					int attempts = 0;
					_runtimeLicense = LicenseStore.GetSavedKey(24, typeof(Pop), ref attempts);
				} catch (Exception) {
				}
				// The getter never returns null, so callers can test Length directly.
				return _runtimeLicense != null ? _runtimeLicense : "";
			}
			set {
				// A null or empty assignment never overwrites a key that is already held.
				if (value != null && value.Length > 0) _runtimeLicense = value;
				// Assigning the string stored under this key clears the cached key, so the next
				// read falls back to the saved key. Any other empty or null value is ignored,
				// since the first check only stores non-empty values.
				if (value == StringTable.StringTable.Get(19368)) _runtimeLicense = null;
			}
		}

		private License LicenseRef;

		#endregion

		public Pop() : this((IContainer)null){}

		public Pop(String rtk) : this((IContainer)null, rtk){}

		public Pop(IContainer container) : this(container, null) {}

		public Pop(IContainer container, String rtk) {
			// Construction begins unlicensed. Each public method below runs the license check
			// once, on first use, when this flag is still false.
			_managed = false;

			if (container != null)
				container.Add(this);

			// Engine defaults are applied before any license check. A license failure thrown later
			// therefore leaves a fully initialised engine behind for Dispose to release.
			try {
				_SyncRoot = new object();
				_baseImplObject = new MailEngine(this, _SyncRoot);
				// Mode 0 matches amUserPassword, the DefaultValue declared on AuthMechanism, whose
				// setter goes through the same call.
				_baseImplObject.SetMode(0);
				_baseImplObject.set_includeHeaders(false);
				_baseImplObject.set_localFile("");
				_baseImplObject.set_maxLines(0);
				// Message numbering starts at 1, in line with the DefaultValue on MessageNumber.
				_baseImplObject.set_messageNumber(1);
				_baseImplObject.set_mailServer("");
				_baseImplObject.set_password("");
				// 60 here is the same value as the DefaultValue on Timeout, whose setter uses this
				// call. Change both together so designer serialisation stays correct.
				_baseImplObject.SetAttempts(60);
				_baseImplObject.set_user("");
			}
			catch ( ProtocolException ) { }

			// When the engine reports that the check is skipped, the instance is marked licensed
			// and no validation of any kind runs.
			if (IEngineAccess.IsLicenseCheckSkipped()) {
				_managed = true;
				return;
			}

			// An explicit runtime key is checked at once and marks the instance licensed. A
			// failure throws out of the constructor.
			if (rtk!=null){
				_runtimeLicense = rtk;
				LicenseStore.CheckLicense(24, typeof(Pop), rtk);
				_managed = true;
				return;
			}
			LicenseContext lc = null;

			// The runtime-context path is taken only when a runtime license object is found and
			// the current context is in runtime mode. Every other case falls through to plain
			// LicenseManager validation.
			if ((TryLookupRuntimeLicense() != null &&
					LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime))  {
				// Swapping LicenseManager.CurrentContext is process-wide, so it is serialised on
				// the LicenseManager type and the previous context is always restored in the
				// finally block.
				lock (typeof(LicenseManager)) {
					lc = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new RuntimeLicenseContext();
						// The context is locked with a private static key so no other code can
						// change it during validation. It must be unlocked before the old context
						// is restored, because setting CurrentContext fails while it is locked.
						LicenseManager.LockContext(contextLock);
						LicenseManager.Validate(typeof(Pop), this);
					} catch (Exception) {
					} finally {
						LicenseManager.UnlockContext(contextLock);
						LicenseManager.CurrentContext = lc;
					}
				}
			}
			else {
				// Any exception from Validate propagates out of the constructor. The returned
				// license is kept so Dispose can release it.
				LicenseRef = LicenseManager.Validate(typeof(Pop), this);
			}
		}

		private MailEngine _baseImplObject;

		private object _SyncRoot;

		private string _runtimeLicense;

		private bool _managed;

		private Control _invokeThrough;

		/// <summary>
		/// This lock object is shared by all instances, because the context it guards belongs to
		/// the whole process.
		/// </summary>
		private static readonly object contextLock = new object();

		private static object LookupRuntimeLicense() {
			object license = null;
			return license;
		}

		/// <summary>
		/// Wraps the lookup so that any failure counts the same as no license being found.
		/// </summary>
		private static object TryLookupRuntimeLicense() {
			object license;
			try {
				license = LookupRuntimeLicense();
			} catch {
				license = null;
			}
			return license;
		}

		/// <summary>
		/// The license and the engine are released before the base class disposes. The finally
		/// block makes sure base.Dispose runs even if one of them throws.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			try {
				if (LicenseRef != null) {
					LicenseRef.Dispose();
					// Cleared after disposal so that a second Dispose call does not release the
					// license again.
					LicenseRef = null;
				}
				if (_baseImplObject != null)
					_baseImplObject.Dispose();
			} finally {
				base.Dispose( disposing );
			}
		}

		/// <summary>Information about the component. Click to visit the product web page.</summary>
		[Description("Information about the component. Click to visit the product web page."), ParenthesizePropertyName(true), DefaultValue("IP*Works! V9 - www.vendor.example")]
		[Editor(typeof(AboutPopTypeEditor), typeof(UITypeEditor))]
		public String About
		{ get {
				// The setter is empty, so the value always comes from the string table and
				// assignments made by the designer have no effect.
				return StringTable.StringTable.Get(112638);
			} set { }}

		/// <summary>Fired to indicate changes in connection state.</summary>
		///
		/// <remarks>This event is fired to indicate changes in the state of the connection.</remarks>
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
		public delegate void OnConnectionStatusHandler(object sender, PopConnectionStatusEventArgs e);

		/// <summary>Fired when the message completes transferring.</summary>
		///
		/// <remarks>This event is fired unless an error has occurred.  This allows the application to perform any needed post-processing.  For example in retrieving a message it can now be parsed.</remarks>
		[Description("Fired when the message completes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		public delegate void OnEndTransferHandler(object sender, PopEndTransferEventArgs e);

		/// <summary>Information about errors during data delivery.</summary>
		///
		/// <remarks>This event is fired in case of an asynchronous error.</remarks>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		public delegate void OnErrorHandler(object sender, PopErrorEventArgs e);

		/// <summary>Fired for every message header being retrieved.</summary>
		///
		/// <remarks>This event is fired for every header being retrieved from the server when RetrieveHeaders is called.</remarks>
		[Description("Fired for every message header being retrieved.")]
		public event OnHeaderHandler OnHeader;
		public delegate void OnHeaderHandler(object sender, PopHeaderEventArgs e);

		/// <summary>Fired for every message listed by ListMessageSizes and/or ListMessageUIDs.</summary>
		[Description("Fired for every message listed by ListMessageSizes and/or ListMessageUIDs.")]
		public event OnMessageListHandler OnMessageList;
		public delegate void OnMessageListHandler(object sender, PopMessageListEventArgs e);

		/// <summary>Traces the commands sent to the mail server, and the respective replies.</summary>
		[Description("Traces the commands sent to the mail server, and the respective replies.")]
		public event OnPITrailHandler OnPITrail;
		public delegate void OnPITrailHandler(object sender, PopPITrailEventArgs e);

		/// <summary>Fired when the message starts transferring.</summary>
		///
		/// <remarks>This event is fired when the component starts processing a message.</remarks>
		[Description("Fired when the message starts transferring.")]
		public event OnStartTransferHandler OnStartTransfer;
		public delegate void OnStartTransferHandler(object sender, PopStartTransferEventArgs e);

		/// <summary>Fired while the message gets transferred from MailServer.</summary>
		///
		/// <remarks>This event is fired while a message is being retrieved.  BytesTransferred will show the progress of the transfer.</remarks>
		[Description("Fired while the message gets transferred from MailServer.")]
		public event OnTransferHandler OnTransfer;
		public delegate void OnTransferHandler(object sender, PopTransferEventArgs e);

		/// <summary>If set to a valid Control, all event calls are synchronized through it.</summary>
		[Browsable(true), DefaultValue(null), Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough {
			get {
				return _invokeThrough;
			}
			set {
				_invokeThrough = value;
			}
		}

		/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot { get { return ((IEngineAccess) _baseImplObject).getSyncObject(); } set { ((IEngineAccess) _baseImplObject).setSyncObject(value); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			// Event args are built only when a handler is attached, so an event with no
			// subscribers costs nothing beyond this check.
			if (OnConnectionStatus != null) {
				PopConnectionStatusEventArgs e = new PopConnectionStatusEventArgs();
				// The charset is copied onto every args object so its text properties can decode
				// bytes the same way the component does.
				e.Charset = ((IEngineAccess) _baseImplObject).get_charset();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					// Marshalling happens only when a control is set and the caller is on a thread
					// other than the control's. Otherwise the handler runs inline on the calling
					// thread.
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(_SyncRoot) {
							// BeginInvoke followed by a wait keeps the call synchronous for the
							// engine thread. Values a handler writes into the event args are
							// therefore in place before this method returns.
							IAsyncResult ar = InvokeThrough.BeginInvoke(OnConnectionStatus, new object[] { this, e });
							while(!ar.IsCompleted) System.Threading.Monitor.Wait(_SyncRoot, 10);
							InvokeThrough.EndInvoke(ar);
						}
					} else {
						OnConnectionStatus(this, e);
					}
				} catch (Exception ex) {
					// Any exception from handler code is wrapped with code -1 and a "Client Code
					// -" prefix. This keeps a handler failure apart from server or protocol
					// errors.
					ProtocolException exception  = new ProtocolException(ex, -1, "Client Code -" + ex.Message);
					if (OnError != null) {
						FireError(exception.GetErrorCode(), exception.GetMessageText());
					}
					// The wrapped exception is handed to the engine rather than thrown from here.
					// It therefore does not unwind through the engine's own call stack at this
					// point.
					_baseImplObject.SetEventException(exception);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (OnEndTransfer != null) {
				PopEndTransferEventArgs e = new PopEndTransferEventArgs();
				e.Charset = ((IEngineAccess) _baseImplObject).get_charset();
				e._Direction = direction;
				try {
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(_SyncRoot) {
							IAsyncResult ar = InvokeThrough.BeginInvoke(OnEndTransfer, new object[] { this, e });
							while(!ar.IsCompleted) System.Threading.Monitor.Wait(_SyncRoot, 10);
							InvokeThrough.EndInvoke(ar);
						}
					} else {
						OnEndTransfer(this, e);
					}
				} catch (Exception ex) {
					ProtocolException exception  = new ProtocolException(ex, -1, "Client Code -" + ex.Message);
					if (OnError != null) {
						FireError(exception.GetErrorCode(), exception.GetMessageText());
					}
					_baseImplObject.SetEventException(exception);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				PopErrorEventArgs e = new PopErrorEventArgs();
				e.Charset = ((IEngineAccess) _baseImplObject).get_charset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(_SyncRoot) {
							IAsyncResult ar = InvokeThrough.BeginInvoke(OnError, new object[] { this, e });
							while(!ar.IsCompleted) System.Threading.Monitor.Wait(_SyncRoot, 10);
							InvokeThrough.EndInvoke(ar);
						}
					} else {
						OnError(this, e);
					}
				} catch (Exception ex) {
					// Unlike the other Fire methods, a failure inside an OnError handler is not
					// reported through OnError again. This prevents endless recursion; the
					// exception is only handed to the engine.
					ProtocolException exception  = new ProtocolException(ex, -1, "Client Code -" + ex.Message);
					_baseImplObject.SetEventException(exception);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				PopHeaderEventArgs e = new PopHeaderEventArgs();
				e.Charset = ((IEngineAccess) _baseImplObject).get_charset();
				e._Field = field;
				e._Value = value;
				try {
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(_SyncRoot) {
							IAsyncResult ar = InvokeThrough.BeginInvoke(OnHeader, new object[] { this, e });
							while(!ar.IsCompleted) System.Threading.Monitor.Wait(_SyncRoot, 10);
							InvokeThrough.EndInvoke(ar);
						}
					} else {
						OnHeader(this, e);
					}
				} catch (Exception ex) {
					ProtocolException exception  = new ProtocolException(ex, -1, "Client Code -" + ex.Message);
					if (OnError != null) {
						FireError(exception.GetErrorCode(), exception.GetMessageText());
					}
					_baseImplObject.SetEventException(exception);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMessageList(int messageNumber, string messageUID, int messageSize) {
			if (OnMessageList != null) {
				PopMessageListEventArgs e = new PopMessageListEventArgs();
				e.Charset = ((IEngineAccess) _baseImplObject).get_charset();
				e._MessageNumber = messageNumber;
				e._MessageUID = messageUID;
				e._MessageSize = messageSize;
				try {
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(_SyncRoot) {
							IAsyncResult ar = InvokeThrough.BeginInvoke(OnMessageList, new object[] { this, e });
							while(!ar.IsCompleted) System.Threading.Monitor.Wait(_SyncRoot, 10);
							InvokeThrough.EndInvoke(ar);
						}
					} else {
						OnMessageList(this, e);
					}
				} catch (Exception ex) {
					ProtocolException exception  = new ProtocolException(ex, -1, "Client Code -" + ex.Message);
					if (OnError != null) {
						FireError(exception.GetErrorCode(), exception.GetMessageText());
					}
					_baseImplObject.SetEventException(exception);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePITrail(int direction, string message) {
			if (OnPITrail != null) {
				PopPITrailEventArgs e = new PopPITrailEventArgs();
				e.Charset = ((IEngineAccess) _baseImplObject).get_charset();
				e._Direction = direction;
				e._Message = message;
				try {
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(_SyncRoot) {
							IAsyncResult ar = InvokeThrough.BeginInvoke(OnPITrail, new object[] { this, e });
							while(!ar.IsCompleted) System.Threading.Monitor.Wait(_SyncRoot, 10);
							InvokeThrough.EndInvoke(ar);
						}
					} else {
						OnPITrail(this, e);
					}
				} catch (Exception ex) {
					ProtocolException exception  = new ProtocolException(ex, -1, "Client Code -" + ex.Message);
					if (OnError != null) {
						FireError(exception.GetErrorCode(), exception.GetMessageText());
					}
					_baseImplObject.SetEventException(exception);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer != null) {
				PopStartTransferEventArgs e = new PopStartTransferEventArgs();
				e.Charset = ((IEngineAccess) _baseImplObject).get_charset();
				e._Direction = direction;
				try {
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(_SyncRoot) {
							IAsyncResult ar = InvokeThrough.BeginInvoke(OnStartTransfer, new object[] { this, e });
							while(!ar.IsCompleted) System.Threading.Monitor.Wait(_SyncRoot, 10);
							InvokeThrough.EndInvoke(ar);
						}
					} else {
						OnStartTransfer(this, e);
					}
				} catch (Exception ex) {
					ProtocolException exception  = new ProtocolException(ex, -1, "Client Code -" + ex.Message);
					if (OnError != null) {
						FireError(exception.GetErrorCode(), exception.GetMessageText());
					}
					_baseImplObject.SetEventException(exception);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text, bool EOL) {
			if (OnTransfer != null) {
				PopTransferEventArgs e = new PopTransferEventArgs();
				e.Charset = ((IEngineAccess) _baseImplObject).get_charset();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				// The chunk array is stored as given, not copied. Text decodes it on each read
				// using the charset captured here.
				e._TextB = text;
				e._EOL = EOL;
				try {
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(_SyncRoot) {
							IAsyncResult ar = InvokeThrough.BeginInvoke(OnTransfer, new object[] { this, e });
							while(!ar.IsCompleted) System.Threading.Monitor.Wait(_SyncRoot, 10);
							InvokeThrough.EndInvoke(ar);
						}
					} else {
						OnTransfer(this, e);
					}
				} catch (Exception ex) {
					ProtocolException exception  = new ProtocolException(ex, -1, "Client Code -" + ex.Message);
					if (OnError != null) {
						FireError(exception.GetErrorCode(), exception.GetMessageText());
					}
					_baseImplObject.SetEventException(exception);
				}
			}
		}

		/// <summary>A set of properties related to firewall access.</summary>
		///
		/// <remarks>A set of properties related to firewall access.</remarks>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("POP"), Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			// A fresh Firewall wrapper is built on every read. Changing a property on one instance
			// affects the engine only if that wrapper writes through to the same settings object.
			get { try { ConnectionOptions val = ((ProxySocketClient) _baseImplObject).GetSettings(); if (val == null) return null; return new Firewall(val); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			// Assigning null passes null to the engine instead of unwrapping.
			set { try { _baseImplObject.SetSettings(value == null ? null : value.Unwrap()); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
			private bool ShouldSerializeFirewall() {return Firewall != null;}
		/// <summary>Collection of the message headers as retrieved from the server.</summary>
		///
		/// <remarks>The MessageHeader property will reflect the current message's (as indicated by MessageNumber) headers.</remarks>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("POP"), Description("Collection of the message headers as retrieved from the server.")]
		public HeaderList MessageHeaders {
			// Builds a new list on each read, reflecting the headers of the current MessageNumber
			// at that moment. The exception type here differs from the one the scalar properties
			// throw.
			get { try { return new HeaderList(_baseImplObject.get_messageHeaders(), true); } catch (ProtocolException ex) { throw new BribeNexException(ex); }}
		}

		/// <summary>A collection of recipients for the current message.</summary>
		///
		/// <remarks>A collection of recipients for the current message.</remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("POP"), Description("A collection of recipients for the current message.")]
		public MessageRecipientList MessageRecipients {
			// A new recipient list is built on each read; hold on to the result rather than
			// re-reading it inside a loop.
			get { try { return new MessageRecipientList(_baseImplObject.get_messageRecipients(), true); } catch (ProtocolException ex) { throw new BribeNexException(ex); }}
		}

		/// <summary>The authentication mechanism to be used when connecting to the mail server.</summary>
		[Browsable(true), Category("POP"), Description("The authentication mechanism to be used when connecting to the mail server."), DefaultValue(PopAuthMechanisms.amUserPassword)]
		public PopAuthMechanisms AuthMechanism {
			get { try { return (PopAuthMechanisms) _baseImplObject.get_authMechanism(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			// The enum value is passed as its integer, so new members must keep their numbers in
			// step with the engine's modes.
			set { try { _baseImplObject.SetMode((Int32) value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>Used to send additional commands directly to the server.</summary>
		///
		/// <remarks>This property may be used to issue POP commands directly to the server.  The server's response is stored in LastReply.</remarks>
		[Browsable(false), Category("POP"), Description("Used to send additional commands directly to the server."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue("")]
		public string Command {
			get { try { return ""; } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.set_command(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>Shows whether the component is connected.</summary>
		///
		/// <remarks>This property shows the connection status of the control.</remarks>
		[Browsable(false), Category("POP"), Description("Shows whether the component is connected."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(false)]
		public bool Connected {
			get { try { return _baseImplObject.get_connected(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			// Setting true or false goes through the engine's activation call, so assigning
			// Connected opens or closes the session.
			set { try { _baseImplObject.SetActive3(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The current status of the component.</summary>
		///
		/// <remarks>This property will return True when the component is in an idle state.</remarks>
		[Browsable(true), Category("POP"), Description("The current status of the component."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true), ReadOnly(true)]
		public bool Idle {
			get { try { return _baseImplObject.get_idle(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>Instructs the component to include the headers in the MessageText and LocalFile.</summary>
		///
		/// <remarks>The IncludeHeaders property will only affect the MessageText and LocalFile values.  This value is ignored when using RetrieveHeaders which will always return the full headers.</remarks>
		[Browsable(true), Category("POP"), Description("Instructs the component to include the headers in the MessageText and LocalFile."), DefaultValue(false)]
		public bool IncludeHeaders {
			get { try { return _baseImplObject.get_includeHeaders(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.set_includeHeaders(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The last reply from the server.</summary>
		///
		/// <remarks>This property will hold the last reply from the POP3 server.</remarks>
		[Browsable(true), Category("POP"), Description("The last reply from the server."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string LastReply {
			get { try { return _baseImplObject.get_lastReply(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The path to a local file for downloading the message body.  If the file exists, it is overwritten (optional).</summary>
		[Browsable(true), Category("POP"), Description("The path to a local file for downloading the message body.  If the file exists, it is overwritten (optional)."), DefaultValue("")]
		public string LocalFile {
			get { try { return _baseImplObject.get_localFile(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.set_localFile(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
		///
		/// <remarks>This property contains the name or IP address of the network interface to associate with the connection.
		/// 
		/// If the machine has multiple IP addresses, this property provides the ability to specify which address will be bound to.  By default the operating system will bind to the default address.
		/// 
		/// </remarks>
		[Browsable(true), Category("POP"), Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue("")]
		public string LocalHost {
			get { try { return _baseImplObject.GetRemoteHost(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.SetRemoteHost(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The server port for POP (default 110).</summary>
		///
		/// <remarks>This property specifies the POP server port.</remarks>
		[Browsable(false), Category("POP"), Description("The server port for POP (default 110)."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(110)]
		public int MailPort {
			get { try { return _baseImplObject.get_mailPort(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.set_mailPort(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The name or address of a mail server (internet post office server).</summary>
		///
		/// <remarks>This property contains the name of the mail server computer (or its IP address).</remarks>
		[Browsable(true), Category("POP"), Description("The name or address of a mail server (internet post office server)."), DefaultValue("")]
		public string MailServer {
			get { try { return _baseImplObject.get_mailServer(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.set_mailServer(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The maximum number of message lines besides headers to retrieve.</summary>
		///
		/// <remarks>Use this property to limit the number of message lines returned by the server for a given call to Retrieve or RetrieveHeaders.</remarks>
		[Browsable(true), Category("POP"), Description("The maximum number of message lines besides headers to retrieve."), DefaultValue(0)]
		public int MaxLines {
			get { try { return _baseImplObject.get_maxLines(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.set_maxLines(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>Provides the raw message content.</summary>
		///
		/// <remarks>This property is used to return a a raw message and headers if it as returned from the server.</remarks>
		[Browsable(false), Category("POP"), Description("Provides the raw message content."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ReadOnly(true)]
		public byte[] MessageB {
			get { try { return _baseImplObject.get_messageB(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>Provides the raw message content.</summary>
		///
		/// <remarks>This property is used to return a a raw message and headers if it as returned from the server.</remarks>
		[Browsable(true), Category("POP"), Description("Provides the raw message content."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue("")]
		public string Message {
			// Decoded from the raw bytes on each read, using the engine's current charset. Reading
			// MessageB avoids the decoding when only bytes are needed.
			get { try { return TextCodec.DecodeText(_baseImplObject.get_messageB(), ((IEngineAccess) _baseImplObject).get_charset()); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The value of the CC header of the last retrieved message.</summary>
		///
		/// <remarks>This property returns the CC (Carbon-Copy) header if it exists.</remarks>
		[Browsable(true), Category("POP"), Description("The value of the CC header of the last retrieved message."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string MessageCc {
			get { try { return _baseImplObject.get_messageCc(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The number of messages waiting in the mailbox.</summary>
		///
		/// <remarks>This property will reflect the number of messages in the mailbox after calling Connect.  The Pop Component does not track changes, so if the mailbox is modified after a connection, it will not be reflected in this property.</remarks>
		[Browsable(true), Category("POP"), Description("The number of messages waiting in the mailbox."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), ReadOnly(true)]
		public int MessageCount {
			// Valid only as of login; changes to the mailbox made afterwards do not show up here.
			get { try { return _baseImplObject.get_messageCount(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The value of the date header of the last retrieved message.</summary>
		///
		/// <remarks>The MessageDate will reflect the time the message was sent.</remarks>
		[Browsable(true), Category("POP"), Description("The value of the date header of the last retrieved message."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string MessageDate {
			get { try { return _baseImplObject.get_messageDate(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The value of the from header of the last retrieved message.</summary>
		///
		/// <remarks>This property will reflect the value of the from header from the message.</remarks>
		[Browsable(true), Category("POP"), Description("The value of the from header of the last retrieved message."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string MessageFrom {
			get { try { return _baseImplObject.get_messageFrom(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>A string representation of the full headers of the message as retrieved from the server.</summary>
		///
		/// <remarks>Use this property to read the server's headers as a string.  This will contain the full headers returned from the server, including Recieved headers.</remarks>
		[Browsable(true), Category("POP"), Description("A string representation of the full headers of the message as retrieved from the server."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string MessageHeadersString {
			get { try { return _baseImplObject.get_messageHeadersString(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>Current (selected) message.</summary>
		[Browsable(true), Category("POP"), Description("Current (selected) message."), DefaultValue(1)]
		public int MessageNumber {
			get { try { return _baseImplObject.get_messageNumber(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.set_messageNumber(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The value of the Reply-To header of the last retrieved message.</summary>
		///
		/// <remarks>This property returns the Reply-To header.</remarks>
		[Browsable(true), Category("POP"), Description("The value of the Reply-To header of the last retrieved message."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string MessageReplyTo {
			get { try { return _baseImplObject.get_messageReplyTo(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The size in bytes of the current message.</summary>
		///
		/// <remarks>Call ListMessageSizes to retrieve the sizes for all messages.</remarks>
		[Browsable(true), Category("POP"), Description("The size in bytes of the current message."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), ReadOnly(true)]
		public int MessageSize {
			get { try { return _baseImplObject.get_messageSize(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The value of the Subject header of the last retrieved message.</summary>
		///
		/// <remarks>This property will return the value of the "Subject:" header from the last retrieved message.</remarks>
		[Browsable(true), Category("POP"), Description("The value of the Subject header of the last retrieved message."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string MessageSubject {
			get { try { return _baseImplObject.get_messageSubject(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The full text of the message as retrieved from the server.</summary>
		///
		/// <remarks>The MessageText property returns the actual text of the message.  Message contains the full text, including headers.  To retrieve the body of the message call Retrieve with IncludeHeaders false.</remarks>
		[Browsable(true), Category("POP"), Description("The full text of the message as retrieved from the server."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string MessageText {
			get { try { return _baseImplObject.get_messageText(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The value of the To header of the last retrieved message.</summary>
		///
		/// <remarks>This property will return the value of the "To:" header from the last retrieved message.</remarks>
		[Browsable(true), Category("POP"), Description("The value of the To header of the last retrieved message."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string MessageTo {
			get { try { return _baseImplObject.get_messageTo(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The unique identifier of the message as specified by the server.</summary>
		///
		/// <remarks>Call ListMessageUIDs to retrieve a list containing the UIDs for all messages on the server.</remarks>
		[Browsable(true), Category("POP"), Description("The unique identifier of the message as specified by the server."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), ReadOnly(true)]
		public string MessageUID {
			get { try { return _baseImplObject.get_messageUID(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The password for the mailbox user.</summary>
		///
		/// <remarks>This property must be set with the password for the associated User in order to log into a mailbox.</remarks>
		[Browsable(true), Category("POP"), Description("The password for the mailbox user."), DefaultValue("")]
		public string Password {
			get { try { return _baseImplObject.get_password(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.set_password(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>A timeout for the component.</summary>
		[Browsable(true), Category("POP"), Description("A timeout for the component."), DefaultValue(60)]
		public int Timeout {
			// Read through the trace recorder view of the engine and written through the engine
			// itself. Both sides refer to the same value that the constructor set to 60.
			get { try { return ((TraceRecorder) _baseImplObject).GetAttempts(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.SetAttempts(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>Cumulative size in bytes of messages in the mailbox (including headers).</summary>
		[Browsable(true), Category("POP"), Description("Cumulative size in bytes of messages in the mailbox (including headers)."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0L), ReadOnly(true)]
		public long TotalSize {
			get { try { return _baseImplObject.get_totalSize(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}

		/// <summary>The user identifier for the mailbox.</summary>
		///
		/// <remarks>This property must be set with the User to identify the mailbox before logging in.</remarks>
		[Browsable(true), Category("POP"), Description("The user identifier for the mailbox."), DefaultValue("")]
		public string User {
			get { try { return _baseImplObject.get_user(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
			set { try { _baseImplObject.set_user(value); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }}
		}



		///<summary>
		///This method configures a particular aspect of the component.
		///</summary>
		/// <param name="configurationString">The configuration setting to assign.</param>
		public string Config(string configurationString) {
			// The license is checked at most once per instance. After the first successful call
			// the flag skips the check, and a failed check throws before the flag is set, so the
			// next call tries again.
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			// "About" is answered locally without reaching the engine. Any other string is passed
			// to the engine unchanged.
			if (configurationString == (String) "About")
				return ConfigDefaults.GetAboutText();
			// Protocol errors from the engine are rethrown as the component's own exception type.
			// The same wrapping is used by every member below.
			try { return ((IEngineAccess) _baseImplObject).Config(configurationString); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method establishes a connection.
		///</summary>
		///<remarks>
		///This method may be called before issuing commands to the POP3 server.  Connect uses the 
		///MailServer, Password and User properties to login in to the POP3 account.  
		///Call Disconnect to close an established connection.
		///</remarks>
		public void Connect() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			// Uses MailServer, User, Password and AuthMechanism as they are at the moment of the
			// call; changing them afterwards does not affect the open session.
			try { _baseImplObject.Connect(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method deletes a message from the mailbox.
		///</summary>
		///<remarks>
		///Specify which message to delete by assigning its 
		///number to the MessageNumber property before calling Delete.
		///</remarks>
		public void Delete() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			// Acts on the current MessageNumber, so set it first. A later Reset can undo the mark
			// while the session is still open.
			try { _baseImplObject.Delete(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method closes a previously established connection.
		///</summary>
		public void Disconnect() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			try { _baseImplObject.Disconnect(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method processes events in a preemptive mode.
		///</summary>
		///<remarks>
		///When called, DoEvents processes any pending component events that are in the event queue.  
		///</remarks>
		public void DoEvents() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			// Runs on the calling thread through the trace recorder view of the engine, to pump
			// pending events.
			try { ((TraceRecorder) _baseImplObject).WaitBriefly(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method interrupts processing of the connection.
		///</summary>
		public void Interrupt() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			// Cancels work the engine is doing. It can be called from another thread or from
			// inside an event handler.
			try { _baseImplObject.Terminate(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method retrieves the size of all the messages in the mailbox.
		///</summary>
		///<remarks>
		///During calls to ListMessageSizes, for each new message size retrieved, OnMessageList will fire with information
		///about the particular message being listed.
		///</remarks>
		public void ListMessageSizes() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			// Each listed message raises OnMessageList; with no handler attached, the sizes are
			// still read but nothing is reported.
			try { _baseImplObject.ListMessageSizes(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method obtains information on the mailbox.
		///</summary>
		///<remarks>
		///During calls to ListMessageUIDs, for each new message UID available, OnMessageList will fire with the current
		///information retrieved in the form of the MessageUID and MessageNumber.
		///</remarks>
		public void ListMessageUIDs() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			try { _baseImplObject.ListMessageUIDs(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///Converts a given message date to local time.
		///</summary>
		public string LocalizeDate(string dateTime) {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			try { return _baseImplObject.LocalizeDate(dateTime); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method resets the mailbox.
		///</summary>
		///<remarks>
		///After calling Reset, all messages in the mailbox that were marked as deleted become undeleted.
		///</remarks>
		public void Reset() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			// Undoes deletion marks made during the current session only.
			try { _baseImplObject.Reset(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method retrieves the current message from the mailbox.
		///</summary>
		///<remarks>
		///Set the current message in the MessageNumber property before retrieving the message.
		///</remarks>
		public void Retrieve() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			// Fetches the message selected by MessageNumber. The MaxLines, IncludeHeaders and
			// LocalFile values set at the time of the call shape the result.
			try { _baseImplObject.Retrieve(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///This method retrieves only the headers of the current message.
		///</summary>
		public void RetrieveHeaders() {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			// Each header line raises OnHeader. IncludeHeaders does not apply to this call.
			try { _baseImplObject.RetrieveHeaders(); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}


		///<summary>
		///Sets a user-provided stream for the MessageStream.
		///</summary>
		public void SetMessageStream(System.IO.Stream messageStream) {
			if (!_managed) {
				LicenseStore.CheckLicense(24, typeof(Pop), this._runtimeLicense);
				_managed = true;
			}
			try { _baseImplObject.SetMessageStream((StreamWrapper) messageStream); } catch (ProtocolException ex) { throw new BribeNexPopException(ex); }
		}
	}

	/// <summary>
	/// An enumeration containing the different authentication mechanisms available.
	/// </summary>
	public enum PopAuthMechanisms {
		/// <summary>
		/// Use the User and Password properties to supply credentials.
		/// </summary>
		amUserPassword = 0,
		/// <summary>
		/// Value 1 is passed straight to the engine's mode setter, like value 0.
		/// </summary>
		amSASLMDigest = 1
	}

   #region Event Handler Argument Classes
	public class PopConnectionStatusEventArgs : EventArgs {

		internal string Charset;

		/// <summary>
		/// The event being reported.
		/// </summary>
		public string ConnectionEvent {
			get {return _ConnectionEvent;}
		}
		internal string _ConnectionEvent;

		/// <summary>
		/// The event status code.
		/// </summary>
		public int StatusCode {
			get {return _StatusCode;}
		}
		internal int _StatusCode;

		/// <summary>
		/// Textual description of the event related to the status code.
		/// </summary>
		public string Description {
			get {return _Description;}
		}
		internal string _Description;

	/// Default constructor for PopConnectionStatusEventArgs.
		public PopConnectionStatusEventArgs() {
		}
	}
	public class PopEndTransferEventArgs : EventArgs {

		internal string Charset;

		/// <summary>
		/// The direction of the transfer.
		/// </summary>
		public int Direction {
			get {return _Direction;}
		}
		internal int _Direction;

	/// Default constructor for PopEndTransferEventArgs.
		public PopEndTransferEventArgs() {
		}
	}
	public class PopErrorEventArgs : EventArgs {

		internal string Charset;

		/// <summary>
		/// The error code as sent in the response.
		/// </summary>
		public int ErrorCode {
			get {return _ErrorCode;}
		}
		internal int _ErrorCode;

		/// <summary>
		/// The human-readable form of the ErrorCode.
		/// </summary>
		public string Description {
			get {return _Description;}
		}
		internal string _Description;

	/// Default constructor for PopErrorEventArgs.
		public PopErrorEventArgs() {
		}
	}
	public class PopHeaderEventArgs : EventArgs {

		internal string Charset;

		/// <summary>
		/// The field name as received in the header.
		/// </summary>
		public string Field {
			get {return _Field;}
		}
		internal string _Field;

		/// <summary>
		/// The value received for the header (if any).
		/// </summary>
		public string Value {
			get {return _Value;}
		}
		internal string _Value;

	/// Default constructor for PopHeaderEventArgs.
		public PopHeaderEventArgs() {
		}
	}
	public class PopMessageListEventArgs : EventArgs {

		internal string Charset;

		/// <summary>
		/// The number of the current message.
		/// </summary>
		public int MessageNumber {
			get {return _MessageNumber;}
		}
		internal int _MessageNumber;

		/// <summary>
		/// The UID assigned to the current message (blank if it does not exist).
		/// </summary>
		public string MessageUID {
			get {return _MessageUID;}
		}
		internal string _MessageUID;

		/// <summary>
		/// The size of the current message in bytes.
		/// </summary>
		public int MessageSize {
			get {return _MessageSize;}
		}
		internal int _MessageSize;

	/// Default constructor for PopMessageListEventArgs.
		public PopMessageListEventArgs() {
		}
	}
	public class PopPITrailEventArgs : EventArgs {

		internal string Charset;

		/// <summary>
		/// The direction the input data was sent.
		/// </summary>
		public int Direction {
			get {return _Direction;}
		}
		internal int _Direction;

		/// <summary>
		/// The communication string.
		/// </summary>
		public string Message {
			get {return _Message;}
		}
		internal string _Message;

	/// Default constructor for PopPITrailEventArgs.
		public PopPITrailEventArgs() {
		}
	}
	public class PopStartTransferEventArgs : EventArgs {

		internal string Charset;

		/// <summary>
		/// The direction of the transfer.
		/// </summary>
		public int Direction {
			get {return _Direction;}
		}
		internal int _Direction;

	/// Default constructor for PopStartTransferEventArgs.
		public PopStartTransferEventArgs() {
		}
	}
	public class PopTransferEventArgs : EventArgs {

		internal string Charset;

		/// <summary>
		/// The direction of the transfer.
		/// </summary>
		public int Direction {
			get {return _Direction;}
		}
		internal int _Direction;

		/// <summary>
		/// The total number of bytes transferred so far, not including headers if IncludeHeaders is False.
		/// </summary>
		public long BytesTransferred {
			get {return _BytesTransferred;}
		}
		internal long _BytesTransferred;

		/// <summary>
		/// The percent of the message transferred.  Will always be 0 if total size is unknown.
		/// </summary>
		public int PercentDone {
			get {return _PercentDone;}
		}
		internal int _PercentDone;

		/// <summary>
		/// A chunk of the message as it is downloaded.
		/// </summary>
		public string Text {
			// A null chunk gives an empty string rather than null. The text is decoded again on
			// every read.
			get {return _TextB == null ? "" : TextCodec.DecodeText(this._TextB, this.Charset);}
		}
		internal byte[] _TextB;

		///  Stream containing the retrieved data.
		public byte[] TextB {
			// Returns the same array the component passed in, not a copy.
			get {return _TextB;}
		}

		/// <summary>
		/// True if the Text contains an EndOfLine character.
		/// </summary>
		public bool EOL {
			get {return _EOL;}
		}
		internal bool _EOL;

	/// Default constructor for PopTransferEventArgs.
		public PopTransferEventArgs() {
		}
	}
#endregion
}
