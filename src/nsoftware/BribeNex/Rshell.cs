/*
 * Wraps a ConnectionEventForwarder engine as a Windows Forms designer component that runs a
 * command on a remote host through the remote shell service and exposes that command's stdout and
 * stderr. Most properties and methods forward to a member of the single _ctl engine and turn any
 * ProtocolException into a BribeNexRshellException. The engine is handed this component and a
 * shared lock at construction. The public Fire methods build event args that carry the engine's
 * current charset and raise the matching event, marshalling it to the InvokeThrough control's
 * thread when one is set. Config and the command methods check the license lazily on first use,
 * unless the constructor already checked it or the check is bypassed. String properties are views
 * of engine byte buffers, encoded or decoded with the engine's charset on every access.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security;
using FileTransfer;

namespace nsoftware.BribeNex {
	/// <summary>
	/// LicenseManager.Validate, which the constructor calls when no runtime key is passed, consults
	/// the RshellExtraValues provider named here. DefaultEvent makes OnStdout the event a designer
	/// creates a handler for by default.
	/// </summary>
	[LicenseProvider(typeof(RshellExtraValues))]
	[DefaultEvent("OnStdout")]
	public class Rshell : System.ComponentModel.Component, IShellComponent {
	    /// <summary>
	    /// Engine holding all connection state; nearly every property accessor and method delegates
	    /// to it. It receives this component and the callback lock when it is constructed.
	    /// </summary>
	    private ConnectionEventForwarder _ctl;
	    /// <summary>
	    /// Lock shared with the engine. The Fire methods hold it while waiting for a marshalled
	    /// handler to finish, so cross-thread deliveries from this component run one at a time.
	    /// </summary>
	    private Object _callbackSyncObj;
	    /// <summary>
	    /// Key passed to the constructor or set through RuntimeLicense. It stays null until one is
	    /// supplied or loaded, and it is what LicenseStore.CheckKey receives on the first lazily
	    /// checked call.
	    /// </summary>
	    private string _runtimeLicense;
	    /// <summary>
	    /// Becomes true once a key check has run or the check is bypassed, so Config and the
	    /// command methods call LicenseStore.CheckKey at most once per instance.
	    /// </summary>
	    private bool _licenseChecked;
	    /// <summary>
	    /// Design-time license returned by LicenseManager.Validate. It is set only when no runtime
	    /// key was passed, and DoDispose disposes and clears it.
	    /// </summary>
	    private System.ComponentModel.License license;
		/// <summary>
		/// Each event has its own delegate type so its args carry only that event's fields; the
		/// Fire methods pass these delegates to BeginInvoke when marshalling.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, RshellConnectedEventArgs e);
		
		public delegate void OnConnectionStatusHandler(object sender, RshellConnectionStatusEventArgs e);
		
		public delegate void OnDisconnectedHandler(object sender, RshellDisconnectedEventArgs e);
		
		public delegate void OnErrorHandler(object sender, RshellErrorEventArgs e);
		
		public delegate void OnStderrHandler(object sender, RshellStderrEventArgs e);
		
		public delegate void OnStdoutHandler(object sender, RshellStdoutEventArgs e);
		
		
		/** <summary>Fired immediately after a connection completes (or fails).</summary> */
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		
		/** <summary>Fired to indicate changes in connection state.</summary> */
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
		
		/** <summary>Fired when a connection is closed.</summary> */
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
		
		/** <summary>Information about errors during data delivery.</summary> */
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		
		/** <summary>Fired when data (complete lines) come in through stderr.</summary> */
		[Description("Fired when data (complete lines) come in through stderr.")]
		public event OnStderrHandler OnStderr;
		/** <summary>Fired when data (complete lines) come in through stdout.</summary> */
		[Description("Fired when data (complete lines) come in through stdout.")]
		public event OnStdoutHandler OnStdout;
		
		
		
		
		/// <summary>
		/// When null, handlers run on whichever thread calls a Fire method. When set, calls made
		/// from another thread are marshalled to this control's thread.
		/// </summary>
		private System.Windows.Forms.Control _invokeControl;
    /// Gets or sets the System.Windows.Forms.Control used to synchronize event invocations.
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		public System.Windows.Forms.Control InvokeThrough {
			get { return _invokeControl; }
			// Each Fire call reads this field, so a change takes effect from the next event on.
			set { _invokeControl = value; }
		}
		
		
		/// Gets or sets an object that can be used to synchronize access to this component.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		public Object SyncRoot {
			// The lock object lives in the engine; this property only reads it there and replaces
			// it there.
			get { return ((IEngineAccess) _ctl).GetSyncObject(); }
			set { ((IEngineAccess) _ctl).SetSyncObject(value); }
		}
		
		/// <summary>
		/// Raised when a connection attempt ends. Args are built only when a handler is attached,
		/// so with no subscribers the call does nothing. Example: with InvokeThrough set and the
		/// call made on a worker thread, the handler is queued on the control's thread and this
		/// call returns only after the handler has run.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			if (OnConnected != null) {
				RshellConnectedEventArgs e = new RshellConnectedEventArgs();
				// The args take the engine's charset as it stands at the moment of firing.
				e.Charset = ((IEngineAccess) _ctl).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;
				
				try {
					// InvokeRequired is false on the control's own thread, so a call made there
					// runs the handler directly instead of queueing work and waiting on itself.
					if ((_invokeControl != null) && (_invokeControl.InvokeRequired)) {
						// Holding the callback lock makes a concurrent marshalled event wait until
						// this one completes.
						lock(_callbackSyncObj) {
							// BeginInvoke only queues the handler. The loop below polls
							// IsCompleted, calling NetworkHelpers.WaitMonitor on the callback lock
							// with an argument of 10 between checks, so the caller sees a
							// synchronous call.
							IAsyncResult ar = _invokeControl.BeginInvoke(OnConnected, new Object[] {this, e});
							while (!ar.IsCompleted) NetworkHelpers.WaitMonitor(_callbackSyncObj, 10); 
							// EndInvoke rethrows any exception the handler threw on the control's
							// thread, so it reaches the catch below just as an exception from a
							// direct call would.
							_invokeControl.EndInvoke(ar);
						}
           } else {
               OnConnected( this, e ); 
           }
				} catch ( Exception __ex ) {
					// A throwing handler is wrapped with error code -1 and a string-table prefix
					// placed before the original message. It is reported through OnError when that
					// has subscribers, and then handed to the engine's FireException instead of
					// propagating from here.
					ProtocolException wrapped = new ProtocolException( __ex, -1, StringTable.StringTable.Get(411882) + __ex.Message );
					if (OnError != null) {
						FireError(wrapped.GetErrorCode(), wrapped.GetMessageText());
					}
					_ctl.FireException(wrapped);
					return;
				}
			}
		}
		
		/// <summary>
		/// Follows the same delivery and error pattern as FireConnected. connectionEvent and
		/// description come from the engine and are copied into the args unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			if (OnConnectionStatus != null) {
				RshellConnectionStatusEventArgs e = new RshellConnectionStatusEventArgs();
				e.Charset = ((IEngineAccess) _ctl).GetCharset();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;
				
				try {
					if ((_invokeControl != null) && (_invokeControl.InvokeRequired)) {
						lock(_callbackSyncObj) {
							IAsyncResult ar = _invokeControl.BeginInvoke(OnConnectionStatus, new Object[] {this, e});
							while (!ar.IsCompleted) NetworkHelpers.WaitMonitor(_callbackSyncObj, 10); 
							_invokeControl.EndInvoke(ar);
						}
           } else {
               OnConnectionStatus( this, e ); 
           }
				} catch ( Exception __ex ) {
					ProtocolException wrapped = new ProtocolException( __ex, -1, StringTable.StringTable.Get(411882) + __ex.Message );
					if (OnError != null) {
						FireError(wrapped.GetErrorCode(), wrapped.GetMessageText());
					}
					_ctl.FireException(wrapped);
					return;
				}
			}
		}
		
		/// <summary>
		/// Follows the same delivery and error pattern as FireConnected and is raised for a closed
		/// connection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			if (OnDisconnected != null) {
				RshellDisconnectedEventArgs e = new RshellDisconnectedEventArgs();
				e.Charset = ((IEngineAccess) _ctl).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;
				
				try {
					if ((_invokeControl != null) && (_invokeControl.InvokeRequired)) {
						lock(_callbackSyncObj) {
							IAsyncResult ar = _invokeControl.BeginInvoke(OnDisconnected, new Object[] {this, e});
							while (!ar.IsCompleted) NetworkHelpers.WaitMonitor(_callbackSyncObj, 10); 
							_invokeControl.EndInvoke(ar);
						}
           } else {
               OnDisconnected( this, e ); 
           }
				} catch ( Exception __ex ) {
					ProtocolException wrapped = new ProtocolException( __ex, -1, StringTable.StringTable.Get(411882) + __ex.Message );
					if (OnError != null) {
						FireError(wrapped.GetErrorCode(), wrapped.GetMessageText());
					}
					_ctl.FireException(wrapped);
					return;
				}
			}
		}
		
		/// <summary>
		/// Follows the same delivery pattern. If an OnError handler throws, the exception is not
		/// reported through OnError again, which would recurse; it goes straight to the engine's
		/// FireException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				RshellErrorEventArgs e = new RshellErrorEventArgs();
				e.Charset = ((IEngineAccess) _ctl).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				
				try {
					if ((_invokeControl != null) && (_invokeControl.InvokeRequired)) {
						lock(_callbackSyncObj) {
							IAsyncResult ar = _invokeControl.BeginInvoke(OnError, new Object[] {this, e});
							while (!ar.IsCompleted) NetworkHelpers.WaitMonitor(_callbackSyncObj, 10); 
							_invokeControl.EndInvoke(ar);
						}
           } else {
               OnError( this, e ); 
           }
				} catch ( Exception __ex ) {
					ProtocolException wrapped = new ProtocolException( __ex, -1, StringTable.StringTable.Get(411882) + __ex.Message );
					_ctl.FireException(wrapped);
					return;
				}
			}
		}
		
		/// <summary>
		/// Delivers a chunk of stderr bytes. The array is placed in the args without a copy here,
		/// so handlers receive the same array the engine passed in.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStderr(byte[] text, bool EOL) {
			if (OnStderr != null) {
				RshellStderrEventArgs e = new RshellStderrEventArgs();
				e.Charset = ((IEngineAccess) _ctl).GetCharset();
				e._TextB = text;
				e._EOL = EOL;
				
				try {
					if ((_invokeControl != null) && (_invokeControl.InvokeRequired)) {
						lock(_callbackSyncObj) {
							IAsyncResult ar = _invokeControl.BeginInvoke(OnStderr, new Object[] {this, e});
							while (!ar.IsCompleted) NetworkHelpers.WaitMonitor(_callbackSyncObj, 10); 
							_invokeControl.EndInvoke(ar);
						}
           } else {
               OnStderr( this, e ); 
           }
				} catch ( Exception __ex ) {
					ProtocolException wrapped = new ProtocolException( __ex, -1, StringTable.StringTable.Get(411882) + __ex.Message );
					if (OnError != null) {
						FireError(wrapped.GetErrorCode(), wrapped.GetMessageText());
					}
					_ctl.FireException(wrapped);
					return;
				}
			}
		}
		
		/// <summary>
		/// Stdout counterpart of FireStderr, with the same no-copy handling of the byte array.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStdout(byte[] text, bool EOL) {
			if (OnStdout != null) {
				RshellStdoutEventArgs e = new RshellStdoutEventArgs();
				e.Charset = ((IEngineAccess) _ctl).GetCharset();
				e._TextB = text;
				e._EOL = EOL;
				
				try {
					if ((_invokeControl != null) && (_invokeControl.InvokeRequired)) {
						lock(_callbackSyncObj) {
							IAsyncResult ar = _invokeControl.BeginInvoke(OnStdout, new Object[] {this, e});
							while (!ar.IsCompleted) NetworkHelpers.WaitMonitor(_callbackSyncObj, 10); 
							_invokeControl.EndInvoke(ar);
						}
           } else {
               OnStdout( this, e ); 
           }
				} catch ( Exception __ex ) {
					ProtocolException wrapped = new ProtocolException( __ex, -1, StringTable.StringTable.Get(411882) + __ex.Message );
					if (OnError != null) {
						FireError(wrapped.GetErrorCode(), wrapped.GetMessageText());
					}
					_ctl.FireException(wrapped);
					return;
				}
			}
		}
		
		/* <summary>A set of properties related to firewall access.</summary> */
		[Description("A set of properties related to firewall access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Category("Rshell")]
		public Firewall Firewall {
		  // Each read builds a new Firewall wrapper around the engine's ConnectionOptions, so two
		  // reads return different wrapper objects. The getter returns null when the engine has no
		  // settings.
		  get {
		    try {
		      ConnectionOptions __fprop = ((ProxySocketClient) _ctl).GetSettings();
		      return  (__fprop == null) ? null : new Firewall(__fprop);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      // A null value is passed through to the engine as null; otherwise the engine
		      // receives whatever the wrapper's Unwrap returns.
		      _ctl.SetSettings((value == null) ? null : value.Unwrap());
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}
		/// <summary>
		/// ComponentModel serialization hook, matched to the Firewall property by name. It calls
		/// the getter, which builds and discards a wrapper, and it skips serialization when the
		/// engine has no settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return this.Firewall != null; }

		/* <summary>The number of bytes actually sent after an assignment to Stdin.</summary> */
		[Description("The number of bytes actually sent after an assignment to Stdin.")]
		[DefaultValue(0)]
		[Category("Rshell")]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int BytesSent {
		  get {
		    try {
		      // Stdin, StdinB and SetStdin all send through SendBytes2; this reads the engine's
		      // count.
		      return _ctl.GetBytesSent();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>The command to be sent to the remote host.</summary> */
		[Description("The command to be sent to the remote host.")]
		[DefaultValue("")]
		[Category("Rshell")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Command {
		  get {
		    try {
		      return _ctl.GetTarget();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      // Setting Command does not just store text here: it calls the engine's Open with the
		      // value. Reading goes through GetTarget.
		      _ctl.Open(value);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>Shows whether the component is connected.</summary> */
		[Description("Shows whether the component is connected.")]
		[DefaultValue(false)]
		[Category("Rshell")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Connected {
		  get {
		    try {
		      // Reads go through ResetState and writes go through SetActive3, so a read reflects
		      // what the engine reports rather than the last value assigned.
		      return _ctl.ResetState();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetActive3(value);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>If True, the connection has closed, and there is no buffered data available.</summary> */
		[Description("If True, the connection has closed, and there is no buffered data available.")]
		[DefaultValue(true)]
		[Category("Rshell")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EOF {
		  get {
		    try {
		      return _ctl.IsClosed();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>Used to break the stdout data stream into chunks separated by its value.</summary> */
		[Description("Used to break the stdout data stream into chunks separated by its value.")]
		[Category("Rshell")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] EOLB {
		  get {
		    try {
		      return _ctl.GetInitialPayload();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      // Clones the caller's array so later changes to it do not alter the stored
		      // separator; null is passed through as null.
		      _ctl.SetInitialPayload((value == null) ? null : (byte[]) value.Clone());
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>Used to break the stdout data stream into chunks separated by its value.</summary> */
		[Description("Used to break the stdout data stream into chunks separated by its value.")]
		[DefaultValue("ASCII code 10 (newline)")]
		[Category("Rshell")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string EOL {
		  get {
		    try {
		      // EOL and EOLB share one engine value, and the text form is decoded with the charset
		      // current at read time. Example: setting EOL to "\r\n" under an ASCII-compatible
		      // charset stores bytes 13 and 10, and EOLB then returns those two bytes.
		      return TextCodec.DecodeText(_ctl.GetInitialPayload(), ((IEngineAccess) _ctl).GetCharset());
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetInitialPayload(TextCodec.EncodeText(value, ((IEngineAccess) _ctl).GetCharset()));
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}
		/// <summary>
		/// Stores the bytes that StringUtil.SafeSubarray takes from value using offset and length.
		/// Unlike the EOLB setter, this path applies no Clone.
		/// </summary>
		public void SetEOL(byte[] value, int offset, int length) {
		  try {
		    _ctl.SetInitialPayload( StringUtil.SafeSubarray(value, offset, length) );
		  }
		  catch (ProtocolException __ex) {
		    throw new BribeNexRshellException(__ex);
		  }
		}

		/* <summary>Used to break the stderr data stream into chunks separated by its value.</summary> */
		[Description("Used to break the stderr data stream into chunks separated by its value.")]
		[Category("Rshell")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] ErrEOLB {
		  // ErrEOL and ErrEOLB share the engine's pending-data value, which is separate from the
		  // value behind EOL and EOLB.
		  get {
		    try {
		      return _ctl.GetPendingData();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetPendingData((value == null) ? null : (byte[]) value.Clone());
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>Used to break the stderr data stream into chunks separated by its value.</summary> */
		[Description("Used to break the stderr data stream into chunks separated by its value.")]
		[DefaultValue("ASCII code 10 (newline)")]
		[Category("Rshell")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ErrEOL {
		  get {
		    try {
		      return TextCodec.DecodeText(_ctl.GetPendingData(), ((IEngineAccess) _ctl).GetCharset());
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetPendingData(TextCodec.EncodeText(value, ((IEngineAccess) _ctl).GetCharset()));
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}
		/// <summary>
		/// Stderr counterpart of SetEOL, storing the slice into the pending-data value.
		/// </summary>
		public void SetErrEOL(byte[] value, int offset, int length) {
		  try {
		    _ctl.SetPendingData( StringUtil.SafeSubarray(value, offset, length) );
		  }
		  catch (ProtocolException __ex) {
		    throw new BribeNexRshellException(__ex);
		  }
		}

		/* <summary>The error message returned when any of the steps prior to command execution fail.</summary> */
		[Description("The error message returned when any of the steps prior to command execution fail.")]
		[DefaultValue("")]
		[Category("Rshell")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ErrorMessage {
		  get {
		    try {
		      return _ctl.GetErrorText();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary> */
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DefaultValue("")]
		[Category("Rshell")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
		  get {
		    try {
		      return _ctl.GetRemoteHost();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetRemoteHost(value);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>The TCP port in the local host where the component binds.</summary> */
		[Description("The TCP port in the local host where the component binds.")]
		[DefaultValue(0)]
		[Category("Rshell")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int LocalPort {
		  get {
		    try {
		      return _ctl.GetTimeout();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetTimeout(value);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>The identifier of the user on the local machine.</summary> */
		[Description("The identifier of the user on the local machine.")]
		[DefaultValue("")]
		[Category("Rshell")]
		[Browsable(true)]
		public string LocalUser {
		  get {
		    try {
		      // Reads go through GetReadLimit while writes go through SetLine, so a read returns
		      // what the engine reports there rather than the last value assigned.
		      return _ctl.GetReadLimit();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetLine(value);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>The address of the remote host.  Domain names are resolved to IP addresses.</summary> */
		[Description("The address of the remote host.  Domain names are resolved to IP addresses.")]
		[DefaultValue("")]
		[Category("Rshell")]
		[Browsable(true)]
		public string RemoteHost {
		  get {
		    try {
		      return _ctl.GetProxyHost();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetProxyHost(value);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>The remote shell service port (default is 514).</summary> */
		[Description("The remote shell service port (default is 514).")]
		[DefaultValue(514)]
		[Category("Rshell")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int RemotePort {
		  get {
		    try {
		      return _ctl.GetProxyPort();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetProxyPort(value);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>The id of the user on the remote host.</summary> */
		[Description("The id of the user on the remote host.")]
		[DefaultValue("")]
		[Category("Rshell")]
		[Browsable(true)]
		public string RemoteUser {
		  get {
		    try {
		      // The getter calls ClearTarget on _ctl. Disconnect also calls a ClearTarget, but
		      // through a cast to AsyncConnection.
		      return _ctl.ClearTarget();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetTarget(value);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>Returns the standard error output (stderr) from the remote application.</summary> */
		[Description("Returns the standard error output (stderr) from the remote application.")]
		[Category("Rshell")]
		[Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] StderrB {
		  get {
		    try {
		      return _ctl.GetOutputBuffer();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>Returns the standard error output (stderr) from the remote application.</summary> */
		[Description("Returns the standard error output (stderr) from the remote application.")]
		[DefaultValue("")]
		[Category("Rshell")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Stderr {
		  get {
		    try {
		      return TextCodec.DecodeText(_ctl.GetOutputBuffer(), ((IEngineAccess) _ctl).GetCharset());
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>A string of data to be sent to the remote host while connected.</summary> */
		[Description("A string of data to be sent to the remote host while connected.")]
		[Category("Rshell")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] StdinB {
		  get {
		    try {
		      // Reading always returns a fresh empty array; sent data is not kept here, so Stdin
		      // and StdinB act as write-only triggers for SendBytes2.
		      return new byte[0];
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      // Clones before sending, so changes the caller later makes to the array do not reach
		      // the engine through this call.
		      _ctl.SendBytes2((value == null) ? null : (byte[]) value.Clone());
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>A string of data to be sent to the remote host while connected.</summary> */
		[Description("A string of data to be sent to the remote host while connected.")]
		[DefaultValue("")]
		[Category("Rshell")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Stdin {
		  get {
		    try {
		      return @"";
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      // The text is encoded with the engine's current charset before sending, so a charset
		      // change through Config alters the bytes later assignments produce.
		      _ctl.SendBytes2(TextCodec.EncodeText(value, ((IEngineAccess) _ctl).GetCharset()));
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}
		/// <summary>
		/// Sends a slice of a buffer through the same SendBytes2 path, without the Clone that
		/// StdinB applies.
		/// </summary>
		public void SetStdin(byte[] value, int offset, int length) {
		  try {
		    _ctl.SendBytes2( StringUtil.SafeSubarray(value, offset, length) );
		  }
		  catch (ProtocolException __ex) {
		    throw new BribeNexRshellException(__ex);
		  }
		}

		/* <summary>Provides the standard output (stdout) from the remote application.</summary> */
		[Description("Provides the standard output (stdout) from the remote application.")]
		[Category("Rshell")]
		[Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] StdoutB {
		  get {
		    try {
		      // Stdout and StdoutB read the engine's input buffer, while Stderr and StderrB read
		      // its output buffer. Each string read decodes the whole buffer again.
		      return _ctl.GetInputBuffer();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>Provides the standard output (stdout) from the remote application.</summary> */
		[Description("Provides the standard output (stdout) from the remote application.")]
		[DefaultValue("")]
		[Category("Rshell")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Stdout {
		  get {
		    try {
		      return TextCodec.DecodeText(_ctl.GetInputBuffer(), ((IEngineAccess) _ctl).GetCharset());
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/* <summary>A timeout for the component.</summary> */
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		[Category("Rshell")]
		[Browsable(true)]
		public int Timeout {
		  get {
		    try {
		      // The cast binds GetAttempts to TraceRecorder's member, while the setter calls
		      // SetAttempts on _ctl directly. The constructor seeds this value with 60, which
		      // matches DefaultValue.
		      return ((TraceRecorder) _ctl).GetAttempts();
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		  set {
		    try {
		      _ctl.SetAttempts(value);
		    }
		    catch (ProtocolException __ex) {
		      throw new BribeNexRshellException(__ex);
		    }
		  }
		}

		/// <summary>Sets or retrieves configuration settings.</summary>
		public string Config(string configurationString) {
			// License check on first use when the constructor has not already done it. It uses
			// whatever _runtimeLicense holds at that moment, so a RuntimeLicense assignment must
			// come before the first Config or command call to be used here.
			if (!_licenseChecked) {
			  LicenseStore.CheckKey(21, typeof(Rshell), _runtimeLicense);
			  _licenseChecked = true;
			}
			// One reserved query string, compared by value with a string-table entry, returns the
			// ConfigDefaults summary without touching the engine. Any other string goes to
			// ApplyConfig, and its result is returned.
			if (configurationString == StringTable.StringTable.Get(411942)) { 
			    return ConfigDefaults.GetSummary();
			}
			try {
				return ((IEngineAccess) _ctl).ApplyConfig(configurationString);
			}
			catch(ProtocolException __ex) {
				throw new BribeNexRshellException(__ex);
			}
		}
		/// <summary>This method closes a running connection.</summary>
		public void Disconnect() {
			if (!_licenseChecked) {
			  LicenseStore.CheckKey(21, typeof(Rshell), _runtimeLicense);
			  _licenseChecked = true;
			}
			// The cast binds ClearTarget to AsyncConnection's declaration. If
			// ConnectionEventForwarder declares its own ClearTarget, this call and the RemoteUser
			// getter reach different members.
			try {
				((AsyncConnection) _ctl).ClearTarget();
			}
			catch(ProtocolException __ex) {
				throw new BribeNexRshellException(__ex);
			}
		}
		/// <summary>This method processes events quietly when called from the main thread. Otherwise it does nothing.</summary>
		public void DoEvents() {
			if (!_licenseChecked) {
			  LicenseStore.CheckKey(21, typeof(Rshell), _runtimeLicense);
			  _licenseChecked = true;
			}
			// Forwards to TraceRecorder.WaitBriefly through the cast; any main-thread test happens
			// inside that member, not here.
			try {
				((TraceRecorder) _ctl).WaitBriefly();
			}
			catch(ProtocolException __ex) {
				throw new BribeNexRshellException(__ex);
			}
		}
		/// <summary>Executes the specified command.</summary>
		public void Execute(string command) {
			if (!_licenseChecked) {
			  LicenseStore.CheckKey(21, typeof(Rshell), _runtimeLicense);
			  _licenseChecked = true;
			}
			// Binds to AsyncConnection.SetTarget through the cast, while the RemoteUser setter
			// calls SetTarget on _ctl and the Command setter calls Open.
			try {
				((AsyncConnection) _ctl).SetTarget(command);
			}
			catch(ProtocolException __ex) {
				throw new BribeNexRshellException(__ex);
			}
		}
		/// <summary>Sends an Interrupt (CTRL-C) signal to the remote program.</summary>
		public void Interrupt() {
			if (!_licenseChecked) {
			  LicenseStore.CheckKey(21, typeof(Rshell), _runtimeLicense);
			  _licenseChecked = true;
			}
			try {
				_ctl.Terminate();
			}
			catch(ProtocolException __ex) {
				throw new BribeNexRshellException(__ex);
			}
		}
		/// <summary>Sends data to the remote program.</summary>
		public void Send(byte[] text) {
			if (!_licenseChecked) {
			  LicenseStore.CheckKey(21, typeof(Rshell), _runtimeLicense);
			  _licenseChecked = true;
			}
			try {
				// The caller's array is passed to WriteBytes as given, without the Clone that the
				// StdinB setter applies.
				_ctl.WriteBytes(text);
			}
			catch(ProtocolException __ex) {
				throw new BribeNexRshellException(__ex);
			}
		}
		
		
		
		/// <summary>
		/// Chains to the full constructor with no container and no runtime key, so the license is
		/// validated through LicenseManager.
		/// </summary>
		public Rshell() : this(null, null) {}
        
		public Rshell(string rtk) : this(null, rtk) {}
        
		public Rshell(System.ComponentModel.IContainer container) : this(container, null) {}
        
		public Rshell(System.ComponentModel.IContainer container, string rtk) {
		    _licenseChecked = false;
            // Adding the component to the container lets the container dispose it along with its
            // other components.
            if (container != null) container.Add(this);
			
		    try {
		      // The lock is created before the engine because the engine receives this same
		      // object.
		      _callbackSyncObj = new object();
		      _ctl = new ConnectionEventForwarder(this, _callbackSyncObj);
		      // Seeds LocalUser, RemoteHost and RemoteUser with empty strings and Timeout with 60,
		      // through the same engine setters those properties use, to match their DefaultValue
		      // attributes. A ProtocolException raised during these steps is swallowed and
		      // construction continues.
		      _ctl.SetLine("");
		      _ctl.SetProxyHost("");
		      _ctl.SetTarget("");
		      _ctl.SetAttempts(60);
			}
			catch(ProtocolException) {
			}
			// When the license check is bypassed, no key is stored or validated and every later
			// lazy check is skipped.
			if (IEngineAccess.IsLicenseBypassed()) {
			  _licenseChecked = true;
			  return;
			}

			// A supplied key is stored and checked immediately, so later calls skip the check.
			// Without a key, LicenseManager.Validate runs here and _licenseChecked stays false, so
			// the first Config or command call still checks _runtimeLicense.
			if (rtk != null) {
			    _runtimeLicense = rtk;
			    LicenseStore.CheckKey(21, typeof(Rshell), rtk);
			    _licenseChecked = true;
			} else {
				license = System.ComponentModel.LicenseManager.Validate(typeof(Rshell), this);
			}
		
		}
		
		protected override void Dispose(bool disposing) {
			try {
				// DoDispose runs first, and the finally block still runs base.Dispose if DoDispose
				// throws.
				DoDispose(disposing);
			}
			finally {
				base.Dispose(disposing);
			}
		}

		void DoDispose(bool disposing) {
			if (license != null) {
				license.Dispose();
				// Clearing the reference keeps a repeated Dispose call from disposing the license
				// a second time.
				license = null;
			}
            if (_ctl != null) _ctl.Dispose();
		}
		
		
		[Browsable(false)]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		[Category("Rshell")]
		public string RuntimeLicense {
			get {
			  // A cached non-empty key is returned without consulting the store.
			  if (_runtimeLicense != null && _runtimeLicense.Length > 0) return _runtimeLicense;
			  try {
			    int _messageId = 0;
        // Otherwise the store is asked for a saved key. Any exception is ignored, and the message
        // id it reports is discarded.
        _runtimeLicense = LicenseStore.GetSavedKey(21, typeof(Rshell), ref _messageId);
			  }
			  catch(System.Exception) {}
				// Never returns null; a missing key reads as an empty string.
				return (_runtimeLicense != null) ? _runtimeLicense : "";
			}
			set {
			  // A null or empty value leaves the current key in place. A value equal to one
			  // reserved string-table entry clears the cache instead, so the next read reloads
			  // from the store. Example: assigning "" changes nothing.
			  if (value != null && value.Length > 0) _runtimeLicense = value;
			  if (value == StringTable.StringTable.Get(19368)) _runtimeLicense = null;
			}
		}
		
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutRshellTypeEditor), typeof(UITypeEditor))]
		[DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		[ParenthesizePropertyName(true)]
		public string About {
			get {
				// Returns a fixed string-table entry. The empty setter lets the designer show the
				// property with the About editor without storing anything.
				string result = StringTable.StringTable.Get(112638);
				return result;
			}
			set {}
		}

	}
}
