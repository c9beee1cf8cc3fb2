/*
 * Wraps a UDP engine object (DnsResolverBase) in a component that designers and forms can host.
 * Properties and methods pass their values to the engine. The engine is given this component as
 * its host when it is built. The public but editor-hidden Fire methods turn raw values into
 * event-args objects and raise OnDataIn, OnError or OnReadyToSend. When InvokeThrough names a
 * control on another thread, each event is posted to that control while the caller waits under the
 * lock object shared with the engine. The constructor settles the license, and Config, DoEvents
 * and Send run the check once more if no constructor branch marked it done.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;


using FileTransfer;
#endregion

namespace nsoftware.BribeNex{
/// <summary>
/// DefaultEvent picks the event a designer opens on double-click. LicenseProvider names the
/// provider that LicenseManager.Validate consults in the constructor's last two branches.
/// </summary>
[DefaultEvent("OnReadyToSend")]
[LicenseProvider(typeof(UdpportExtraValues))]
public class Udpport : System.ComponentModel.Component, FileTransfer.IComponentHost {
  /// <summary>
  /// Holds all socket state. It is created once in the constructor and disposed in
  /// ReleaseResources, so every property and method below relies on it being non-null.
  /// </summary>
  private DnsResolverBase engine;
  /// <summary>
  /// The same object is handed to the engine and locked by the Fire methods while they wait for a
  /// marshalled handler, so both sides serialize on one monitor.
  /// </summary>
  private object syncLock;
  private string runtimeLicense;
  /// <summary>
  /// Set to true by the embedded-license and rtk constructor branches. Otherwise it stays false
  /// until the first Config, DoEvents or Send runs LicenseStore.Check.
  /// </summary>
  private bool licenseChecked;

  /// <summary>
  /// Only the final constructor branch assigns this; ReleaseResources disposes it and clears the
  /// field.
  /// </summary>
  private System.ComponentModel.License license = null;

  /// <summary>
  /// Delegate chains behind the three events. Each Fire method checks its own chain for null first,
  /// so nothing is built or raised when there are no subscribers.
  /// </summary>
  private OnDataInHandler dataInHandler;
  private OnErrorHandler errorHandler;
  private OnReadyToSendHandler readyToSendHandler;

  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static System.Object GetLicenseHost()
{
System.Object a=null;
return a;
}
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static System.Object TryGetLicenseHost()
{
object c;
  try 
      {
      c=GetLicenseHost();
  }
   catch 
      {
      c=null;
  }
return c;
}

	/// <summary>
	/// The three shorter constructors all chain to the (container, rtk) overload with null for
	/// whatever they do not take.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public Udpport() : this(null, null){
	}

  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public Udpport(String rtk) : this(null, rtk){
	}

  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
 public Udpport(System.ComponentModel.IContainer container) : this(container, null){
	}

  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
 public Udpport(System.ComponentModel.IContainer container, String rtk) {
  licenseChecked = false;
  // Adding to the container lets the container's Dispose reach this component's Dispose(bool) and
  // release the engine.
  if (container != null)
    container.Add(this);

  // A ProtocolException from creating or configuring the engine is swallowed, so construction
  // still reaches the license step.
  try {
syncLock = new Object();
    engine = new DnsResolverBase(this, syncLock);

    // These starting values equal the DefaultValue attributes on LocalPort, RemoteHost, RemotePort
    // and TimeToLive. Designers skip serializing values equal to the default, so the two must stay
    // in step.
    engine.SetLocalPort(0);
    engine.SetRemoteHostName("");
    engine.SetRemotePort(0);
    engine.SetTimeToLive(0);
  }
  catch(ProtocolException) { 
  }

    // The license is settled by the first matching case: an embedded license, then an explicit
    // rtk, then a runtime-mode check through a swapped license context, and otherwise a plain
    // LicenseManager.Validate.
    if (IEngineAccess.IsEmbeddedLicense())
		licenseChecked = true;
    else if (rtk != null) {
		this.runtimeLicense = rtk;
		// The key is stored before the check, so the RuntimeLicense getter and the lazy checks
		// later read the same value.
		LicenseStore.Check(13, typeof(Udpport), rtk);
		licenseChecked = true;
	} else if (TryGetLicenseHost() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
			System.Type licenseManagerType = typeof(System.ComponentModel.LicenseManager);
			// Locking the LicenseManager type keeps two instances from interleaving the save, swap
			// and restore of the process-wide CurrentContext.
			System.Threading.Monitor.Enter(licenseManagerType);
		try {
			// The caller's context is saved so the inner finally can put it back whether Validate
			// succeeds or throws.
			System.ComponentModel.LicenseContext r = System.ComponentModel.LicenseManager.CurrentContext;
			try {
				System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
				// LockContext keyed by the static contextLock stops other code from replacing the
				// context until UnlockContext is called with the same object.
				System.ComponentModel.LicenseManager.LockContext(contextLock);
				// The returned License is discarded here, and any failure is swallowed by the
				// empty catch.
				System.ComponentModel.LicenseManager.Validate(typeof(Udpport), this);
			}
			catch (Exception)
            {
}
			finally { System.ComponentModel.LicenseManager.UnlockContext(contextLock);System.ComponentModel.LicenseManager.CurrentContext = r;
			}
		}
		finally {
            System.Threading.Monitor.Exit(licenseManagerType); }

	
} else {
		// LicenseManager.Validate throws LicenseException when no valid license is found, so
		// construction fails only in this branch.
		license = System.ComponentModel.LicenseManager.Validate(typeof(Udpport), this);
	}
}

  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void ReleaseResources() {
    // Releases the license before the engine. Clearing the field keeps a second Dispose from
    // disposing it twice.
    if (license != null)
{
      license.Dispose();
      license = null;
    }
    if (engine != null)
      engine.Dispose();
  }

  [DefaultValue("")]
  [Category("UDPPort")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(false)]
  [Description("Runtime license key (derived automatically from the development license).")]
 public string RuntimeLicense {

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {

      // A null or empty key is looked up from the saved keys on each read until one is found.
      // Lookup errors are swallowed and yield "".
      if (runtimeLicense == null || runtimeLicense.Length <= 0) {
        try {
          int keyIndex = 0;
          runtimeLicense = LicenseStore.GetSavedKey(13, typeof(Udpport), ref keyIndex);
        } 
        catch (Exception) {}
      }
      return runtimeLicense != null ? runtimeLicense : "";
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
	  // Null or empty values are ignored, so the stored key is kept. Only a value equal to the
	  // string-table entry compared on the next line clears it back to null.
	  if (value != null && value.Length > 0)
        runtimeLicense = value;
	  if (value == (StringTable.StringTable.GetString(19368))) runtimeLicense = null;
    }

  }

  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override void Dispose(bool disposing) {
    try {
      ReleaseResources();
    } finally {
      base.Dispose(disposing);
    }
  }

  [DefaultValue("IP*Works! V9 - www.vendor.example")]
  [ParenthesizePropertyName(true)]
  [Editor(typeof(AboutUdpportTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [Description("Information about the component. Click to visit the product web page.")]
 public string About {
    // The getter returns a fixed string-table entry. The empty setter drops whatever a designer
    // writes back.
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {return StringTable.StringTable.GetString(112638);}
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {}
  }

  public delegate void OnDataInHandler(object sender, UdpportDataInEventArgs e);
  [Description("Fired when data is received.")]
 public event OnDataInHandler OnDataIn {
    // MethodImplOptions.Synchronized locks the instance for each add or remove, so concurrent
    // subscriptions cannot lose a delegate in the += or -= update.
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { dataInHandler += value; }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { dataInHandler -= value; }
  }

  public delegate void OnErrorHandler(object sender, UdpportErrorEventArgs e);
  [Description("Information about errors during data delivery.")]
 public event OnErrorHandler OnError {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { errorHandler += value; }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { errorHandler -= value; }
  }

  public delegate void OnReadyToSendHandler(object sender, UdpportReadyToSendEventArgs e);
  [Description("Fired when the component is ready to send data.")]
 public event OnReadyToSendHandler OnReadyToSend {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { readyToSendHandler += value; }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { readyToSendHandler -= value; }
  }

  /// <summary>
  /// This is static, so every instance uses the same key for LicenseManager.LockContext and
  /// UnlockContext, which must match.
  /// </summary>
  private static readonly object contextLock = new object();

  /// <summary>
  /// Leave this null to raise events on the calling thread. Set it to a control so handlers run on
  /// that control's thread whenever InvokeRequired is true.
  /// </summary>
  [Browsable(true)]
  [DefaultValue(null)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  public Control InvokeThrough {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return invokeThrough; }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set { invokeThrough = value; }
  }
 private Control invokeThrough;

  /// <summary>
  /// Reads and writes go to the engine. The Fire methods lock the syncLock field created in the
  /// constructor, not whatever this property later returns.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
  public object SyncRoot {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return ((IEngineAccess)engine).GetSyncRoot(); }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set { engine.SetSyncRoot(value); }
  }

  /// <summary>
  /// Copies the datagram bytes, source address and source port into a new args object and raises
  /// OnDataIn either directly or through InvokeThrough.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataIn(byte[] datagram, string sourceAddress, int sourcePort) {
    if (dataInHandler != null) {
      UdpportDataInEventArgs e = new UdpportDataInEventArgs();
      // The engine's current charset is copied into the args object so it can convert the received
      // bytes to text on request.
      e.Charset = ((IEngineAccess)engine).GetCharset();
      e._DatagramB = datagram;
      e._SourceAddress = sourceAddress;
      e._SourcePort = sourcePort;

      try {
        if (invokeThrough != null && invokeThrough.InvokeRequired) {
          // The caller holds syncLock, posts the handler to the control's thread and then waits in
          // steps of 10 until the post completes. EndInvoke rethrows anything the handler threw,
          // so the catch below sees it.
          lock(syncLock) {
            System.IAsyncResult ar = invokeThrough.BeginInvoke(dataInHandler, new object[] {this, e});
            while(!ar.IsCompleted) {
              NetworkHelpers.WaitMonitor(syncLock, 10);
            }
            invokeThrough.EndInvoke(ar);
          }
        }
        else
          dataInHandler(this, e);
      }
      catch(Exception fU) { 
        // Handler failures do not escape. They become a ProtocolException with code -1 and a fixed
        // prefix before the handler's message.
        ProtocolException f = new ProtocolException(fU, -1, (StringTable.StringTable.GetString(411882) + fU.Message));
        // The failure is raised as OnError first when anyone listens, and it is always passed to
        // the engine.
        if (errorHandler != null) {
          FireError(f.GetErrorCode(), f.GetMessageText());
        }
        engine.ReportError(f);
      }
    }

  }

  /// <summary>
  /// Raises OnError with the given code and description through the same direct or marshalled path
  /// as FireDataIn.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description) {
    if (errorHandler != null) {
      UdpportErrorEventArgs e = new UdpportErrorEventArgs();
      e.Charset = ((IEngineAccess)engine).GetCharset();
      e._ErrorCode = errorCode;
      e._Description = description;

      try {
        if (invokeThrough != null && invokeThrough.InvokeRequired) {
          lock(syncLock) {
            System.IAsyncResult ar = invokeThrough.BeginInvoke(errorHandler, new object[] {this, e});
            while(!ar.IsCompleted) {
              NetworkHelpers.WaitMonitor(syncLock, 10);
            }
            invokeThrough.EndInvoke(ar);
          }
        }
        else
          errorHandler(this, e);
      }
      catch(Exception fU) { 
        // Unlike the other two Fire methods, this one does not call FireError for a failing
        // handler; it passes the failure only to the engine, which keeps OnError from raising
        // itself again.
        ProtocolException f = new ProtocolException(fU, -1, (StringTable.StringTable.GetString(411882) + fU.Message));
        engine.ReportError(f);
      }
    }

  }

  /// <summary>
  /// Raises OnReadyToSend with an args object that carries only the charset, using the same
  /// marshalling and error path as FireDataIn.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[EditorBrowsable(EditorBrowsableState.Never)]
  public void FireReadyToSend() {
    if (readyToSendHandler != null) {
      UdpportReadyToSendEventArgs e = new UdpportReadyToSendEventArgs();
      e.Charset = ((IEngineAccess)engine).GetCharset();

      try {
        if (invokeThrough != null && invokeThrough.InvokeRequired) {
          lock(syncLock) {
            System.IAsyncResult ar = invokeThrough.BeginInvoke(readyToSendHandler, new object[] {this, e});
            while(!ar.IsCompleted) {
              NetworkHelpers.WaitMonitor(syncLock, 10);
            }
            invokeThrough.EndInvoke(ar);
          }
        }
        else
          readyToSendHandler(this, e);
      }
      catch(Exception fU) { 
        ProtocolException f = new ProtocolException(fU, -1, (StringTable.StringTable.GetString(411882) + fU.Message));
        if (errorHandler != null) {
          FireError(f.GetErrorCode(), f.GetMessageText());
        }
        engine.ReportError(f);
      }
    }

  }

  /// <summary>
  /// Maps to the engine's receiving flag. When it is false, OnDataIn is not expected to fire.
  /// </summary>
  [DefaultValue(true)]
  [Category("UDPPort")]
  [Description("Enables or disables data reception (the DataIn event).")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool AcceptData {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // Engine ProtocolExceptions are rewrapped as BribeNexUdpportException so callers see one
        // exception type from every member.
        return engine.IsReceiving();
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        engine.SetReceiving(value);
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }

    }

  }

  /// <summary>
  /// Maps to the engine's active state. The setter goes through SetActive2, and any
  /// ProtocolException is rethrown as BribeNexUdpportException.
  /// </summary>
  [Browsable(false)]
  [DefaultValue(false)]
  [Category("UDPPort")]
  [Description("Enables or disables sending and receiving of data.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool Active {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return engine.IsActive();
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        engine.SetActive2(value);
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }

    }

  }

  /// <summary>
  /// The getter always returns a new empty array, since the property is meant for writing. Each
  /// write sends one datagram.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  [Category("UDPPort")]
  [Description("A string of data to be sent to the remote host.  Write-only property.")]
  public byte[] DataToSendB {
   
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return new byte[0];
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        // The array is cloned before sending, so the caller can change its buffer after the
        // assignment. Null is passed on as null.
        engine.Send(value == null ? null : (byte[])value.Clone());
       }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }

    }

  }

  /// <summary>
  /// The getter always returns "". Each write encodes the string and sends it as one datagram.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Category("UDPPort")]
  [Description("A string of data to be sent to the remote host.  Write-only property.")]
  [Browsable(false)]
  public string DataToSend {
  
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return "";
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        // The text is encoded with the engine's current charset, so the same string can give
        // different bytes after the charset changes.
        engine.Send(TextCodec.EncodeText(value, ((IEngineAccess)engine).GetCharset()));
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }

    }

  }

  /// <summary>
  /// Sends whatever StringUtil.SafeSubarray returns for the offset and length. No clone is made
  /// here, unlike the DataToSendB setter.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void SetDataToSend(byte[] value, int offset, int length) {
    try {
      engine.Send(StringUtil.SafeSubarray(value, offset, length));
    }
    catch(ProtocolException E) {
      throw new BribeNexUdpportException(E);
    }

  }

  [DefaultValue(false)]
  [Category("UDPPort")]
  [Description("If set to True, it forces the socket to send data directly to interface (no routing).")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool DontRoute {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return engine.WaitBriefly();
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

    // Forwards the flag to the engine's SetDontRoute.
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        engine.SetDontRoute(value);
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

  }

  /// <summary>
  /// Reads and writes the engine's local address, which is used when binding.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Category("UDPPort")]
  [DefaultValue("")]
  [Browsable(true)]
  [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
  public string LocalHost {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return engine.GetLocalAddress();
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        engine.SetLocalAddress(value);
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

  }

  /// <summary>
  /// Starts at 0, as the constructor sets it.
  /// </summary>
  [Category("UDPPort")]
  [DefaultValue(0)]
  [Browsable(true)]
  [Description("The UDP port in the local host where UDPPort binds.")]
  public int LocalPort {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return engine.GetLocalPort();
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        engine.SetLocalPort(value);
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

  }

  /// <summary>
  /// Stores the name through the engine's SetRemoteHostName. The constructor starts it as "".
  /// </summary>
  [DefaultValue("")]
  [Category("UDPPort")]
  [Description("The address of the remote host.  Domain names are resolved to IP addresses.")]
  [Browsable(true)]
  public string RemoteHost {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return engine.GetRemoteHostName();
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        engine.SetRemoteHostName(value);
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

  }

  /// <summary>
  /// Starts at 0 from the constructor, like LocalPort.
  /// </summary>
  [Category("UDPPort")]
  [DefaultValue(0)]
  [Browsable(true)]
  [Description("The UDP port in the remote host.")]
  public int RemotePort {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return engine.GetRemotePort();
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        engine.SetRemotePort(value);
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

  }

  /// <summary>
  /// Forwarded to the engine. The constructor sets it to 0, which matches the DefaultValue here.
  /// </summary>
  [DefaultValue(0)]
  [Category("UDPPort")]
  [Browsable(true)]
  [Description("The maximum number of subnets that a datagram can traverse.")]
  public int TimeToLive {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return engine.GetTimeToLive();
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        engine.SetTimeToLive(value);
      }
      catch(ProtocolException E) {
        throw new BribeNexUdpportException(E);
      }
    }

  }

  /// <summary>
  /// Runs the license check once using the runtimeLicense field as it stands, and does not trigger
  /// the saved-key lookup in the RuntimeLicense getter.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public string Config(string configurationString) {
    if (!licenseChecked) {
      LicenseStore.Check(13, typeof(Udpport), runtimeLicense);
      licenseChecked = true;
    }

    // One fixed configuration string returns the build information directly and never reaches the
    // engine. Every other string goes to engine.Configure.
    if (configurationString == (StringTable.StringTable.GetString(411942)))
      return ConfigDefaults.GetBuildInfo();
    try {
      return engine.Configure(configurationString);
    }
    catch(ProtocolException E) {
      throw new BribeNexUdpportException(E);
    }

  }

  /// <summary>
  /// Runs the once-only license check and then calls WaitBriefly on the engine through its
  /// TraceRecorder type.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void DoEvents() {

    if (!licenseChecked) {
      LicenseStore.Check(13, typeof(Udpport), runtimeLicense);
      licenseChecked = true;
    }

    try {
      ((TraceRecorder)engine).WaitBriefly();
    } catch(ProtocolException E) {
      throw new BribeNexUdpportException(E);
    }

  }

  /// <summary>
  /// After the once-only license check, the caller's array goes to engine.SendBytes without a copy.
  /// This differs from the DataToSendB setter, which clones and calls engine.Send.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Send(byte[] text) {

    if (!licenseChecked) {
      LicenseStore.Check(13, typeof(Udpport), runtimeLicense);
      licenseChecked = true;
    }

    try {
      engine.SendBytes(text);
    } catch(ProtocolException E) {
      throw new BribeNexUdpportException(E);
    }

  }

}
}
