/*
 * Exposes a socket client engine, held in m_ptrObject, as a Windows Forms component. Most
 * properties and methods are thin forwards to one engine call each, rethrowing the engine's
 * ProtocolException as BribeNexIpportException. The engine is given this component when it is
 * built, and the public Fire methods raise the six events: each builds an args object carrying the
 * engine charset, can marshal the handler onto a control's thread, and turns a handler exception
 * into an OnError call plus the engine's last error. Licensing is settled either in the
 * constructor or, lazily, by the first public method call, tracked by doRegEvents.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using System.Threading;

using System.ComponentModel;
using System.Security.Permissions;

using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
  using System.Collections.Generic;
  
/// <summary>
/// OnReadyToSend is the default event a designer wires on double-click, and the LicenseProvider
/// attribute names the provider that LicenseManager.Validate consults in the constructor when no
/// runtime key is given.
/// </summary>
[DefaultEvent("OnReadyToSend")]
[System.ComponentModel.LicenseProvider(typeof(IpportExtraValues))]
public class Ipport : System.ComponentModel.Component, FileTransfer.IIpportEngine
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void Dispose(bool disposing) {
    // Ipport_Destroy runs inside try so that base.Dispose still runs in the finally block even if
    // releasing the license or the engine throws.
    try {
      Ipport_Destroy();
    }
    finally {
      base.Dispose(disposing);
    }
  }
	 
  #region Runtime License
  
    /// <summary>
    /// Holds the runtime license key; the designer does not show it, and an empty string is its
    /// default.
    /// </summary>
    [Category("IPPort")]
	[Description("Runtime license key (derived automatically from the development license).")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Browsable(false)]
    [DefaultValue("")]
    public string RuntimeLicense {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // The saved key is looked up only while the field is null or empty; a lookup that throws
        // or returns nothing leaves the field unset, so each later read repeats the lookup.
        if ((this.runtimeLicense == null) || (runtimeLicense.Length <= 0)) {
          try {
            int codeLen = 0;
            this.runtimeLicense = FileTransfer.LicenseStore.GetSavedKey(11, typeof(Ipport), ref codeLen);
          } catch (Exception) {
          }
          return (this.runtimeLicense != null)? this.runtimeLicense : "";
        }
        return this.runtimeLicense;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        // Null or empty input is ignored and keeps whatever key was stored before.
        if (value != null && value.Length > 0) {
          this.runtimeLicense = value;
        }
        // One fixed key value acts as a reset: it was just stored by the check above, and is then
        // cleared to null so the next get falls back to the saved-key lookup.
        if (value == "7727O5O2-9485FV2UA40-A5O5A7L2D7K7G5B5B216C2O6J6G5Z55533101P5O5A7L2D7K7G5B5B216C2O6J6G5Z55533101P60YK9Q80YFPAQSHCFHU3T700000086") {
            this.runtimeLicense = null;
        }
      }
    }
    
    private string runtimeLicense = null;
	
  #endregion

  #region Locals

    /// <summary>
    /// The engine every property and method forwards to; it is created once in the constructor and
    /// disposed in Ipport_Destroy.
    /// </summary>
    private FileTransfer.ProxySocketClient m_ptrObject;
    /// <summary>
    /// Lock object created in the constructor and handed to the engine; the Fire methods lock on
    /// this field, and the SyncRoot setter does not replace it.
    /// </summary>
    private object m_SyncRoot;
    
	private System.ComponentModel.License license;
    /// <summary>
    /// False until a license check has passed; each public method tests it and, while false, runs
    /// LicenseStore.Check with the stored runtimeLicense field before doing its work.
    /// </summary>
    private bool doRegEvents = false;
	
    /// <summary>
    /// Backing delegates for the six events, combined and removed under the instance lock by the
    /// event accessors and read without that lock by the Fire methods.
    /// </summary>
    private OnConnectedHandler m_OnConnected;
    private OnConnectionStatusHandler m_OnConnectionStatus;
    private OnDataInHandler m_OnDataIn;
    private OnDisconnectedHandler m_OnDisconnected;
    private OnErrorHandler m_OnError;
    private OnReadyToSendHandler m_OnReadyToSend;
    
    /// <summary>
    /// When set and its InvokeRequired is true, the Fire methods run handlers through this
    /// control's BeginInvoke instead of on the calling thread.
    /// </summary>
    private Control _InvokeControl = null;

  #endregion
  
  #region Constructors

    
    /// <summary>
    /// Each of these three constructors delegates to the two-argument constructor, passing null for
    /// whichever of container and runtime key it lacks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ipport() : this(null, null) {
      
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ipport(string rtk) : this(null, rtk) {
      
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ipport(System.ComponentModel.IContainer container) : this(container, null) {
      
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ipport(System.ComponentModel.IContainer container, string rtk) {
      doRegEvents = false;
    
      // Adding to the container lets the container dispose this component together with its other
      // components.
      if (container != null) {
        container.Add(this);
        
        
      }
      try {
      
  
        m_SyncRoot = new object();
        m_ptrObject = new FileTransfer.ProxySocketClient(this, m_SyncRoot);
        
        // Seeds the engine with values that match the DefaultValue attributes of the properties
        // reading them back: SetInitialPayload backs EOL, SetProtocolSecure backs KeepAlive,
        // SetProtocolOption backs Linger, SetTimeout backs LocalPort, SetProxyHost and
        // SetProxyPort back RemoteHost and RemotePort, and SetAttempts backs Timeout.
        m_ptrObject.SetInitialPayload(new byte[] { });
        m_ptrObject.SetProtocolSecure(false);
        m_ptrObject.SetProtocolOption(true);
        m_ptrObject.SetTimeout(0);
        m_ptrObject.SetProxyHost("");
        m_ptrObject.SetProxyPort(0);
        m_ptrObject.SetAttempts(0);
            
      }
      catch (FileTransfer.ProtocolException) {
        
      }

      // License resolution order: an engine that already reports itself licensed wins, then an
      // explicit runtime key, then LicenseManager; only the first two set doRegEvents here.
      if (FileTransfer.IEngineAccess.IsLicensed()) { doRegEvents = true; return; }

      if (rtk != null) {
        this.runtimeLicense = rtk;
        // The key is stored before Check runs, so if Check throws, the field still holds the key
        // and doRegEvents stays false.
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), rtk);
        doRegEvents = true;
        return;
      }
      
      // The returned license object is kept only so that Ipport_Destroy can dispose it;
      // doRegEvents stays false, so the first public method call still runs LicenseStore.Check.
      license = System.ComponentModel.LicenseManager.Validate(typeof(Ipport), this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Ipport_Destroy() {
      // The license is nulled after disposal so a second Dispose does not dispose it again.
      if (license != null) {
        license.Dispose();
        license = null;
      }

    	if (m_ptrObject != null) m_ptrObject.Dispose();
    }

  #endregion

    /// <summary>
    /// Returns a fixed banner string and ignores assignments, so a designer can show the value and
    /// open its editor without persisting anything.
    /// </summary>
    [DefaultValue("IP*Works! V9 - www.vendor.example")]
    [Editor(typeof(AboutIpportTypeEditor), typeof(UITypeEditor))]
    [Description("Information about the component. Click to visit the product web page.")]
    [ParenthesizePropertyName(true)]
    public string About {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return "IP*Works! V9 - www.vendor.example"; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { }
    }
  
  #region Events

    /// <summary>
    /// Each event accessor is Synchronized, so add and remove lock on this instance; removing a
    /// handler that was never added leaves the list unchanged, and removing the last one sets the
    /// field to null, which makes the matching Fire method return at once.
    /// </summary>
    [Description("Fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected {
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]        
      add { 
        m_OnConnected = (OnConnectedHandler)System.Delegate.Combine(m_OnConnected, value); 
      }      
        
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      remove {        
        m_OnConnected = (OnConnectedHandler)System.Delegate.Remove(m_OnConnected, value);
      }
    }

    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus {
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]        
      add { 
        m_OnConnectionStatus = (OnConnectionStatusHandler)System.Delegate.Combine(m_OnConnectionStatus, value); 
      }      
        
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      remove {        
        m_OnConnectionStatus = (OnConnectionStatusHandler)System.Delegate.Remove(m_OnConnectionStatus, value);
      }
    }

    [Description("Fired when data (complete lines) comes in.")]
    public event OnDataInHandler OnDataIn {
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]        
      add { 
        m_OnDataIn = (OnDataInHandler)System.Delegate.Combine(m_OnDataIn, value); 
      }      
        
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      remove {        
        m_OnDataIn = (OnDataInHandler)System.Delegate.Remove(m_OnDataIn, value);
      }
    }

    [Description("Fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected {
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]        
      add { 
        m_OnDisconnected = (OnDisconnectedHandler)System.Delegate.Combine(m_OnDisconnected, value); 
      }      
        
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      remove {        
        m_OnDisconnected = (OnDisconnectedHandler)System.Delegate.Remove(m_OnDisconnected, value);
      }
    }

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]        
      add { 
        m_OnError = (OnErrorHandler)System.Delegate.Combine(m_OnError, value); 
      }      
        
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      remove {        
        m_OnError = (OnErrorHandler)System.Delegate.Remove(m_OnError, value);
      }
    }

    [Description("Fired when IPPort is ready to send data.")]
    public event OnReadyToSendHandler OnReadyToSend {
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]        
      add { 
        m_OnReadyToSend = (OnReadyToSendHandler)System.Delegate.Combine(m_OnReadyToSend, value); 
      }      
        
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      remove {        
        m_OnReadyToSend = (OnReadyToSendHandler)System.Delegate.Remove(m_OnReadyToSend, value);
      }
    }

    /// <summary>
    /// A null value, or a control whose InvokeRequired is false, makes handlers run directly on the
    /// thread that raised the event.
    /// </summary>
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [DefaultValue(null)]
	[Browsable(true)]
    public Control InvokeThrough {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _InvokeControl; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _InvokeControl = value; }
    }
     
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [Browsable(false)]     
    public object SyncRoot {
      // The getter and setter both go to the engine; the object returned can differ from
      // m_SyncRoot once a caller has assigned a new one.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return ((FileTransfer.IEngineAccess)m_ptrObject).GetSyncRoot();
      }
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        m_ptrObject.SetSyncRoot(value);
      }    
    }
    
    /// <summary>
    /// Pattern shared by all six Fire methods: return early when nothing is subscribed, build the
    /// args with the engine's current charset, call the handler either directly or through
    /// InvokeThrough, and catch any exception the handler throws so it does not reach the caller.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FireConnected(int statusCode, string description) {
      if (m_OnConnected == null) return;

      IpportConnectedEventArgs e = new IpportConnectedEventArgs();
      e.Charset = ((FileTransfer.IEngineAccess)m_ptrObject).GetCharset();
      e._StatusCode = statusCode;
      e._Description = description;
    
      try
      {
        // On the marshalled path the handler is queued with BeginInvoke while m_SyncRoot is held,
        // IsCompleted is polled with a WaitMonitor call taking 10 between checks, and EndInvoke
        // finishes the call, so this method still returns only after the handler has completed.
        if (_InvokeControl != null && _InvokeControl.InvokeRequired) {
          System.IAsyncResult ar;
          lock(m_SyncRoot) {
            ar = _InvokeControl.BeginInvoke(m_OnConnected, new object[] {this, e});          
            while(!ar.IsCompleted)
              FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
            _InvokeControl.EndInvoke(ar);
          }
        }
        else
          this.m_OnConnected(this, e);
      }
      catch (Exception E) {
        // A handler exception is wrapped with error code -1 and the prefix "Error in user event
        // handler: ", so a handler throwing with message "boom" is reported as "Error in user
        // event handler: boom".
        FileTransfer.ProtocolException e2 = new FileTransfer.ProtocolException(E, -1, "Error in user event handler: " + E.Message);
        
        if (m_OnError != null) {
          // OnError is raised only when it has subscribers, and the same wrapped exception is then
          // stored as the engine's last error whether or not OnError fired.
          FireError(e2.GetErrorCode(), e2.GetMessageText());
        }
        m_ptrObject.SetLastError(e2);
      }
    }
    
    /// <summary>
    /// Same dispatch pattern as FireConnected, adding the connectionEvent string to the args.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
      if (m_OnConnectionStatus == null) return;

      IpportConnectionStatusEventArgs e = new IpportConnectionStatusEventArgs();
      e.Charset = ((FileTransfer.IEngineAccess)m_ptrObject).GetCharset();
      e._ConnectionEvent = connectionEvent;
      e._StatusCode = statusCode;
      e._Description = description;
    
      try
      {
        if (_InvokeControl != null && _InvokeControl.InvokeRequired) {
          System.IAsyncResult ar;
          lock(m_SyncRoot) {
            ar = _InvokeControl.BeginInvoke(m_OnConnectionStatus, new object[] {this, e});          
            while(!ar.IsCompleted)
              FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
            _InvokeControl.EndInvoke(ar);
          }
        }
        else
          this.m_OnConnectionStatus(this, e);
      }
      catch (Exception E) {
        FileTransfer.ProtocolException e2 = new FileTransfer.ProtocolException(E, -1, "Error in user event handler: " + E.Message);
        
        if (m_OnError != null) {
          FireError(e2.GetErrorCode(), e2.GetMessageText());
        }
        m_ptrObject.SetLastError(e2);
      }
    }
    
    /// <summary>
    /// Same dispatch pattern; the received bytes and the EOL flag go into the args, and the args
    /// also carry the charset for any text view of those bytes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FireDataIn(byte[] text, bool EOL) {
      if (m_OnDataIn == null) return;

      IpportDataInEventArgs e = new IpportDataInEventArgs();
      e.Charset = ((FileTransfer.IEngineAccess)m_ptrObject).GetCharset();
      e._TextB = text;
      e._EOL = EOL;
    
      try
      {
        if (_InvokeControl != null && _InvokeControl.InvokeRequired) {
          System.IAsyncResult ar;
          lock(m_SyncRoot) {
            ar = _InvokeControl.BeginInvoke(m_OnDataIn, new object[] {this, e});          
            while(!ar.IsCompleted)
              FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
            _InvokeControl.EndInvoke(ar);
          }
        }
        else
          this.m_OnDataIn(this, e);
      }
      catch (Exception E) {
        FileTransfer.ProtocolException e2 = new FileTransfer.ProtocolException(E, -1, "Error in user event handler: " + E.Message);
        
        if (m_OnError != null) {
          FireError(e2.GetErrorCode(), e2.GetMessageText());
        }
        m_ptrObject.SetLastError(e2);
      }
    }
    
    /// <summary>
    /// Same dispatch pattern as FireConnected, with the status code and description of the closed
    /// connection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FireDisconnected(int statusCode, string description) {
      if (m_OnDisconnected == null) return;

      IpportDisconnectedEventArgs e = new IpportDisconnectedEventArgs();
      e.Charset = ((FileTransfer.IEngineAccess)m_ptrObject).GetCharset();
      e._StatusCode = statusCode;
      e._Description = description;
    
      try
      {
        if (_InvokeControl != null && _InvokeControl.InvokeRequired) {
          System.IAsyncResult ar;
          lock(m_SyncRoot) {
            ar = _InvokeControl.BeginInvoke(m_OnDisconnected, new object[] {this, e});          
            while(!ar.IsCompleted)
              FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
            _InvokeControl.EndInvoke(ar);
          }
        }
        else
          this.m_OnDisconnected(this, e);
      }
      catch (Exception E) {
        FileTransfer.ProtocolException e2 = new FileTransfer.ProtocolException(E, -1, "Error in user event handler: " + E.Message);
        
        if (m_OnError != null) {
          FireError(e2.GetErrorCode(), e2.GetMessageText());
        }
        m_ptrObject.SetLastError(e2);
      }
    }
    
    /// <summary>
    /// Unlike the other Fire methods, a handler exception here is only stored as the engine's last
    /// error and never re-raised through OnError, so a throwing OnError handler cannot recurse into
    /// itself.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FireError(int errorCode, string description) {
      if (m_OnError == null) return;

      IpportErrorEventArgs e = new IpportErrorEventArgs();
      e.Charset = ((FileTransfer.IEngineAccess)m_ptrObject).GetCharset();
      e._ErrorCode = errorCode;
      e._Description = description;
    
      try
      {
        if (_InvokeControl != null && _InvokeControl.InvokeRequired) {
          System.IAsyncResult ar;
          lock(m_SyncRoot) {
            ar = _InvokeControl.BeginInvoke(m_OnError, new object[] {this, e});          
            while(!ar.IsCompleted)
              FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
            _InvokeControl.EndInvoke(ar);
          }
        }
        else
          this.m_OnError(this, e);
      }
      catch (Exception E) {
        FileTransfer.ProtocolException e2 = new FileTransfer.ProtocolException(E, -1, "Error in user event handler: " + E.Message);
        m_ptrObject.SetLastError(e2);
      }
    }
    
    /// <summary>
    /// Same dispatch pattern; the args carry only the charset.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FireReadyToSend() {
      if (m_OnReadyToSend == null) return;

      IpportReadyToSendEventArgs e = new IpportReadyToSendEventArgs();
      e.Charset = ((FileTransfer.IEngineAccess)m_ptrObject).GetCharset();
    
      try
      {
        if (_InvokeControl != null && _InvokeControl.InvokeRequired) {
          System.IAsyncResult ar;
          lock(m_SyncRoot) {
            ar = _InvokeControl.BeginInvoke(m_OnReadyToSend, new object[] {this, e});          
            while(!ar.IsCompleted)
              FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
            _InvokeControl.EndInvoke(ar);
          }
        }
        else
          this.m_OnReadyToSend(this, e);
      }
      catch (Exception E) {
        FileTransfer.ProtocolException e2 = new FileTransfer.ProtocolException(E, -1, "Error in user event handler: " + E.Message);
        
        if (m_OnError != null) {
          FireError(e2.GetErrorCode(), e2.GetMessageText());
        }
        m_ptrObject.SetLastError(e2);
      }
    }

  #endregion

  #region Properties

    /// <summary>
    /// Each get builds a new Firewall wrapper around the engine's current settings, or returns null
    /// when the engine has none; set passes the unwrapped settings, or null, straight to the
    /// engine.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("A set of properties related to firewall access.")]
    [Browsable(true)]
    [Category("IPPort")]
    public Firewall Firewall {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          FileTransfer.ConnectionOptions pST = m_ptrObject.GetSettings();
          return pST == null? null : new Firewall(pST);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetSettings(value==null? null : value.Unwrap());
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    /// <summary>
    /// Found by name by the designer's serializer: Firewall is written out only when the getter
    /// returns non-null, and each call goes through the engine's GetSettings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool ShouldSerializeFirewall() {
      return (Firewall != null);
    }

    /// <summary>
    /// The getter reads CaptureStartTicks and the setter writes SetAutoReceive; both are engine
    /// calls, and engine errors are rethrown as BribeNexIpportException.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("IPPort")]
    [Description("Enables or disables data reception (the DataIn event).")]
    [Browsable(false)]
    [DefaultValue(true)]
    public bool AcceptData {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.CaptureStartTicks();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetAutoReceive(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    //These properties are read-only and not available at design time
    [Description("The number of bytes actually sent after an assignment to DataToSend.")]
    [Browsable(false)]
    [Category("IPPort")]
    [ReadOnly(true)]
    [DefaultValue(0)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int BytesSent {
      // Read-only; the value comes from the engine's IsPumpDisabled call.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try
        {
          return m_ptrObject.IsPumpDisabled();
        }
        catch (FileTransfer.ProtocolException e)
        {
          throw new BribeNexIpportException(e);
        }
      }
    }

    [Description("Triggers a connection or disconnection.")]
    [Browsable(false)]
    [Category("IPPort")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(false)]
    public bool Connected {
      // Reading calls ResetState on the engine and assigning calls SetActive3 with the new value.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.ResetState();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetActive3(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    [Category("IPPort")]
    [Description("A string of data to be sent to the remote host.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] DataToSendB {
      // DataToSendB and DataToSend are effectively write-only: their getters return a new empty
      // array or an empty string and never touch the engine.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return new byte[] { };
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          // The array is cloned before it is handed to SendData, so changing the caller's buffer
          // afterwards cannot alter what is sent; null is passed through as null.
          m_ptrObject.SendData(value==null? null : (byte[])value.Clone());
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }
        

    [Category("IPPort")]
    [Description("A string of data to be sent to the remote host.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    public string DataToSend {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return "";
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          // The text is turned into bytes with the engine's current charset before SendData, so
          // text and byte sends end up on the same engine path.
          m_ptrObject.SendData(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)m_ptrObject).GetCharset()));
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    /// <summary>
    /// Sends only the part of value chosen by offset and length, cut out by SafeSubarray, through
    /// the same SendData call as the DataToSend setters.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDataToSend(byte[] value, int offset, int length) {
      try {
        m_ptrObject.SendData(FileTransfer.StringUtil.SafeSubarray(value,offset,length));
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Used to break the incoming data stream into chunks separated by EOL.")]
    [Browsable(false)]
    [Category("IPPort")]
    public byte[] EOLB {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.GetInitialPayload();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetInitialPayload(value==null? null : (byte[])value.Clone());
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }
        

    [Category("IPPort")]
    [Description("Used to break the incoming data stream into chunks separated by EOL.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string EOL {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          // The stored bytes are decoded with the charset current when this getter runs, so text
          // read here matches text written only while the charset is unchanged.
          return FileTransfer.TextCodec.DecodeText(m_ptrObject.GetInitialPayload(), ((FileTransfer.IEngineAccess)m_ptrObject).GetCharset());
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetInitialPayload(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)m_ptrObject).GetCharset()));
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    /// <summary>
    /// Byte-range form of the EOL setters: SafeSubarray selects the slice of value given by offset
    /// and length before it is stored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEOL(byte[] value, int offset, int length) {
      try {
        m_ptrObject.SetInitialPayload(FileTransfer.StringUtil.SafeSubarray(value,offset,length));
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    [Category("IPPort")]
    [Description("When True, KEEPALIVE packets are enabled (for long connections).")]
    [Browsable(true)]
    [DefaultValue(false)]
    public bool KeepAlive {
      // Backed by GetProtocolSecure and SetProtocolSecure on the engine; the constructor sets it
      // to false.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.GetProtocolSecure();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetProtocolSecure(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    [Description("When set to True, connections are terminated gracefully.")]
    [Browsable(true)]
    [Category("IPPort")]
    [DefaultValue(true)]
    public bool Linger {
      // The getter reads OpenFile and the setter writes SetProtocolOption; the constructor seeds
      // that option with true, matching the DefaultValue.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.OpenFile();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetProtocolOption(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }
    
    [Category("IPPort")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [DefaultValue("")]
    public string LocalHost {
      // Forwards to GetRemoteHost and SetRemoteHost on the engine.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.GetRemoteHost();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetRemoteHost(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    [Description("The TCP port in the local host where IPPort binds.")]
    [Browsable(true)]
    [Category("IPPort")]
    [DefaultValue(0)]
    public int LocalPort {
      // Stored through GetTimeout and SetTimeout on the engine, which the constructor sets to 0.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.GetTimeout();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetTimeout(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    [Category("IPPort")]
    [Description("The address of the remote host.  Domain names are resolved to IP addresses.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string RemoteHost {
      // Stored through GetProxyHost and SetProxyHost on the engine, which the constructor sets to
      // an empty string.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.GetProxyHost();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetProxyHost(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    [Description("The TCP port in the remote host.")]
    [Browsable(true)]
    [Category("IPPort")]
    [DefaultValue(0)]
    public int RemotePort {
      // Stored through GetProxyPort and SetProxyPort on the engine, which the constructor sets to
      // 0.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.GetProxyPort();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetProxyPort(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("Special mode for line-oriented protocols.")]
	[DefaultValue(false)]
    [Category("IPPort")]
    public bool SingleLineMode {
      // The getter reads GetActive and the setter calls SetConnecting.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return m_ptrObject.GetActive();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetConnecting(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }
     

    [Category("IPPort")]
    [Browsable(true)]
    [Description("A timeout for the component.")]
    [DefaultValue(0)]
    public int Timeout {
      // The getter reads GetAttempts through the engine's TraceRecorder view, and the setter calls
      // SetAttempts, which the constructor sets to 0.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return ((FileTransfer.TraceRecorder)m_ptrObject).GetAttempts();
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          m_ptrObject.SetAttempts(value);
        }
        catch (FileTransfer.ProtocolException e) {
          throw new BribeNexIpportException(e);
        }
      }
    }

  #endregion

  #region Methods
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Config(string configurationString) {
      // Lazy license check shared by every method below; doRegEvents is set only after Check
      // returns, so a failing check leaves it false and the next call checks again.
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      // "RegInfo" is answered locally with the banner and never reaches the engine, though the
      // license check above still runs first.
      if (configurationString == "RegInfo") return FileTransfer.ConfigDefaults.GetBanner();
      try {
        return m_ptrObject.Config(configurationString);
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Connect(
        string host
      , int port
    ) {
      // After the license check, host and port go to the engine's Configure call.
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        // Errors from the engine surface as BribeNexIpportException, as in every public member.
        m_ptrObject.Configure( host, port );
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Disconnect(
    ) {
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        // Disconnect consists only of the engine's IsFlushEnabled call, and its result is
        // discarded.
        m_ptrObject.IsFlushEnabled();
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoEvents() {
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        ((FileTransfer.TraceRecorder)m_ptrObject).WaitBriefly();
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetLine(
    ) {
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        // The line returned is whatever string the engine's ConnectAndWait call produces.
        return ( m_ptrObject.ConnectAndWait() );
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Interrupt(
    ) {
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        // Calls the engine's Terminate.
        m_ptrObject.Terminate();
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Send(
        byte[] text
    ) {
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        // Unlike the DataToSendB setter, the array is handed to SendBytes without being cloned
        // first.
        m_ptrObject.SendBytes( text );
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendFile(
        string fileName
    ) {
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        // The file name is handed as a string to the engine's SendText.
        m_ptrObject.SendText( fileName );
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendLine(
        string text
    ) {
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        // Forwards the text to the engine's SendLine; any charset or line-ending handling happens
        // inside the engine.
        m_ptrObject.SendLine( text );
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetReceiveStream(
        Stream receiveStream
    ) {
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        // The caller's stream is wrapped in a new StreamWrapper on each call and registered with
        // SetDataSource.
        m_ptrObject.SetDataSource( new FileTransfer.StreamWrapper(receiveStream) );
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSendStream(
        Stream sendStream
    ) {
      if (!doRegEvents) {
        FileTransfer.LicenseStore.Check(11, typeof(Ipport), this.runtimeLicense);
        doRegEvents = true;
      }
      try {
        // The caller's stream is wrapped in a StreamWrapper and handed to SendFromSource.
        m_ptrObject.SendFromSource( new FileTransfer.StreamWrapper(sendStream) );
      }
      catch (FileTransfer.ProtocolException e) {
        throw new BribeNexIpportException(e);
      }
    }
    

  #endregion

  /// <summary>
  /// The handler delegates are nested in Ipport, so outside code names them as
  /// Ipport.OnConnectedHandler and so on; each takes the sender, which the Fire methods always pass
  /// as this component, and its own args type.
  /// </summary>
  public delegate void OnConnectedHandler(object sender, IpportConnectedEventArgs e);
  public delegate void OnConnectionStatusHandler(object sender, IpportConnectionStatusEventArgs e);
  public delegate void OnDataInHandler(object sender, IpportDataInEventArgs e);
  public delegate void OnDisconnectedHandler(object sender, IpportDisconnectedEventArgs e);
  public delegate void OnErrorHandler(object sender, IpportErrorEventArgs e);
  public delegate void OnReadyToSendHandler(object sender, IpportReadyToSendEventArgs e);
}
}
