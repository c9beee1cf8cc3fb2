/*
 * Wraps an AldeRexnsferStream engine as a designer-friendly component that uuencodes and decodes
 * data held in byte buffers, files or streams. The data and setting properties forward to matching
 * engine accessors and rethrow any ProtocolException as BribeNexNetcodeException, so callers see
 * one exception type. The constructor seeds the engine with the same defaults the DefaultValue
 * attributes declare, then settles licensing. Config, Decode, Encode, ResetData and the two stream
 * setters first register the runtime key once if the constructor left _setup false. FireError and
 * FireProgress deliver the OnError and OnProgress events, either directly or on the InvokeThrough
 * control's thread, and record handler failures on the engine instead of throwing them.
 */
using System;
using System.ComponentModel;
using System.IO;
using FileTransfer;
namespace nsoftware.BribeNex{
/// <summary>
///   The Netcode component can be used to encode and decode (uuencode/uudecode) data files.
/// </summary>
[LicenseProvider(typeof(NetcodeExtraValues))]
[DefaultEvent("OnProgress")]
public class Netcode : System.ComponentModel.Component, INetcodeHost {

	/// <summary>
	/// Shared key passed to LicenseManager.LockContext and UnlockContext during the design-context
	/// validation; the unlock must use this same object, and because it is static it is one key for
	/// all instances.
	/// </summary>
	static internal readonly Object eventSink = new Object();
	
	//keep track of license and runtimelicense properties
	private License license = null;
	/// <summary>
	/// Runtime key from the rtk argument or the RuntimeLicense setter; it is registered again only
	/// if _setup is still false when the first operation method runs, so a value set after that
	/// point never reaches LicenseStore.
	/// </summary>
	private String runtimeLicense = null;

  /// <summary>
  /// Engine that holds every buffer, path and setting; the data properties and operations forward
  /// to it, and Dispose releases it.
  /// </summary>
  private AldeRexnsferStream nsoftware_bribenex_netcode;

  /// <summary>
  /// Monitor object handed to the engine at construction; FireError and FireProgress lock and wait
  /// on it while a marshalled handler runs.
  /// </summary>
  private Object _objectRef;
  /// <summary>
  /// Backing field for InvokeThrough; while it is null, handlers run on the thread that fires the
  /// event.
  /// </summary>
  private System.Windows.Forms.Control _controlInvokeRef;
  /// <summary>
  /// True once the runtime key has been dealt with; left false by the constructor paths that only
  /// validate through LicenseManager, so the first operation method registers runtimeLicense
  /// instead.
  /// </summary>
  private bool _setup;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private static object GetDesignContext() {
    object context = null;
    return context;
  }

	/// <summary>
	/// Calls GetDesignContext and turns any exception into null, so the constructor's licensing
	/// check can compare against null without a try block of its own.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private static object TryGetDesignContext() {
    object context;
    try {
      context = GetDesignContext();
    } catch {
      context = null;
    }
    return context;
  }

  /// <summary>
  ///   Creates a new instance of Netcode.
  /// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public Netcode() : this(null, null) { }
  
  /// <summary>
  ///   Creates a new instance of Netcode.
  /// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public Netcode(string rtk) : this(null, rtk) {}
  
/// <summary>
  ///   Creates a new instance of Netcode.
  /// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public Netcode(System.ComponentModel.IContainer container) : this(container, null) {}

  /// <summary>
  ///   Creates a new instance of Netcode.
  /// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public Netcode(System.ComponentModel.IContainer container, string rtk) {
    // Joining the container first lets it dispose this component along with the others it holds; a
    // null container skips this step.
    if (container != null) {
      container.Add(this);
    }
    
// Seeds the engine with the values the DefaultValue attributes declare: empty buffers and paths,
// uuencode format, header "0755", KeepOpen false and a progress step of 1. _objectRef is created
// first because the engine receives it as its shared monitor.
try{
      _objectRef = new object();
      nsoftware_bribenex_netcode = new AldeRexnsferStream(this, _objectRef);
      nsoftware_bribenex_netcode.SetOutputBytes(new byte[0]);
      nsoftware_bribenex_netcode.SetTargetPath("");
      nsoftware_bribenex_netcode.SetInputBytes(new byte[0]);
      nsoftware_bribenex_netcode.SetSourcePath("");
      nsoftware_bribenex_netcode.SetResultText("");
      nsoftware_bribenex_netcode.SetMode( ((int)(NetcodeFormats.fmtUUEncode)) );
      nsoftware_bribenex_netcode.SetHeaderName("0755");
      nsoftware_bribenex_netcode.SetKeepOpen(false);
      nsoftware_bribenex_netcode.SetProgressStep(1);
    }catch(ProtocolException ex){
      throw new BribeNexNetcodeException(ex);
    }
    
    // Licensing takes the first matching path: an already licensed engine, then an explicit rtk,
    // then the design-context validation, then a plain LicenseManager.Validate. Only the first two
    // set _setup.
    if (IEngineAccess.IsLicensed()) {
      _setup = true;
      return;
    }
    // Any non-null rtk, including an empty string, is stored and registered with LicenseStore
    // straight away.
    if (rtk!=null) {
      runtimeLicense = rtk;
      LicenseStore.SetRuntimeKey(14, typeof(Netcode), rtk);
      _setup = true;
      return;
    }
    // On this path validation runs under a temporary RuntimeLicenseContext and any failure is
    // swallowed, so construction succeeds either way.
    if (TryGetDesignContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
      // Locking on the LicenseManager type serializes this context swap across instances. The
      // finally block restores the previous context and unlocks with the same eventSink key, even
      // when Validate throws.
      lock (typeof(LicenseManager)) {
        LicenseContext oldContext = LicenseManager.CurrentContext;
        try { 
          LicenseManager.CurrentContext = new RuntimeLicenseContext(); 
          LicenseManager.LockContext(eventSink); 
          LicenseManager.Validate(typeof(Netcode), this); 
        } catch (Exception) {} 
        finally {
          LicenseManager.UnlockContext(eventSink); 
          LicenseManager.CurrentContext = oldContext; 
        }
      }
      return;
    }
    // LicenseManager.Validate throws a LicenseException when no valid license is found, and that
    // exception leaves the constructor; the returned License is kept so Dispose can release it.
    license = LicenseManager.Validate(typeof(Netcode), this);
  }

	/// <summary>
	/// Disposes and clears the license, then disposes the engine. The finally block makes
	/// base.Dispose run even if either of those throws, and both steps run whether disposing is
	/// true or false.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  protected override void Dispose(bool disposing) {
    try {
      if (license != null) {
        license.Dispose();
        license = null;
      }
      if (nsoftware_bribenex_netcode != null) {
        nsoftware_bribenex_netcode.Dispose();
      }
      
    }
    finally {
      base.Dispose(disposing);
    }
  }

  /// <summary>
  ///   This property displays the BribeNex version information.
  /// </summary>
  /// <remarks>
  ///   This property can be set simply to make sure the About box is accessible for the control. Its actual setting
  /// is irrelevent and queries against it will only return the version information for the component.
  /// </remarks>
  [
	   Editor(typeof(AboutNetcodeTypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
	   DefaultValue("IP*Works! V9 - www.componentvendor.example"),
	   ParenthesizePropertyName(true),
		 Description("Information about the component. Click to visit the product web page.")
  ]
  public string About {
    // Returns a fixed string; the setter discards any value, so a read never reflects an earlier
    // write.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get { return "IP*Works! V9 Componentware - www.nsoftware.com"; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set { return; }

  }

  /// <summary>
  ///   Used to unlock the distributed runtime.
  /// </summary>
  [
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    Category("NetCode"),
    DefaultValue(""),
    Description("Runtime license key (derived automatically from the development license)."),
    Browsable(false)
  ]
  public string RuntimeLicense {
    // When no key is cached, asks LicenseStore.GetSavedKey starting at index 0, caches the result
    // and swallows any exception. A null result is returned as an empty string, never as null; for
    // example, with no rtk and no saved key the getter yields "".
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get { if(runtimeLicense==null||runtimeLicense.Length==0) { try {int keyIndex = 0; runtimeLicense = LicenseStore.GetSavedKey(14, typeof(Netcode), ref keyIndex);}catch(System.Exception) {} return (runtimeLicense==null)?"":runtimeLicense; } else return runtimeLicense; }
    // A null or empty value leaves the current key in place. The literal "redist" is stored and
    // then cleared to null, so the next get reloads the saved key. For example, setting "abc" and
    // then "" keeps "abc".
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set { if(value!=null && value.Length > 0) runtimeLicense = value; if(value=="redist") runtimeLicense = null;
}
  }

  /// <summary>
  /// Backing delegate for OnError; it is null while nobody subscribes, and FireError and
  /// FireProgress test that before doing any work.
  /// </summary>
  private OnErrorHandler onErrorHandler;
  /// <summary>
  ///   Information about errors during data delivery.
  /// </summary>
  [Description("Information about errors during data delivery.")]
	public event OnErrorHandler OnError {
	// Synchronized makes add and remove lock on this instance, so concurrent subscriptions cannot
	// lose a handler between Delegate.Combine or Remove and the assignment.
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining|
		System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { onErrorHandler = (OnErrorHandler) System.Delegate.Combine(onErrorHandler, value); }
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining|
		System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { onErrorHandler = (OnErrorHandler) System.Delegate.Remove(onErrorHandler, value); }
  }
  /// <summary>
  /// Backing delegate for OnProgress, with the same null rule and the same locked add and remove as
  /// OnError.
  /// </summary>
  private OnProgressHandler onProgressHandler;
  /// <summary>
  ///   Occurs when PercentDone of the input is read.
  /// </summary>
  [Description("Occurs when PercentDone of the input is read.")]
	public event OnProgressHandler OnProgress {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining|
		System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { onProgressHandler = (OnProgressHandler) System.Delegate.Combine(onProgressHandler, value); }
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining|
		System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { onProgressHandler = (OnProgressHandler) System.Delegate.Remove(onProgressHandler, value); }
  }
  
  /// <summary>
  /// If set to a valid Control, all event calls are synchronized through it.
  /// </summary>
  [DefaultValue(null)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  [Browsable(true)]
  public System.Windows.Forms.Control InvokeThrough {
	  // Read each time an event fires; a control whose InvokeRequired is false has its handlers
	  // called directly on the current thread.
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get { return _controlInvokeRef; }
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set { _controlInvokeRef = value; }
  }

  /// <summary>
  /// Gets or sets an object that can be used to synchronize access to
  /// this component.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
  public object SyncRoot {
	  // Reads through the IEngineAccess view of the engine but writes through the engine's own
	  // setter, so both go to the engine's stored sync object.
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get { return ((IEngineAccess)nsoftware_bribenex_netcode).GetSyncRoot(); }
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set { nsoftware_bribenex_netcode.SetSyncRoot(value); }
  }

  /// <summary>
  ///   Fires an event.
  /// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description) {
    // With no subscribers nothing is built, so the charset is not even queried.
    if (onErrorHandler == null) return;
    NetcodeErrorEventArgs e = new NetcodeErrorEventArgs();
    // The charset is copied onto the arguments so handlers can decode text with the engine's
    // current setting.
    e.Charset = ((IEngineAccess)nsoftware_bribenex_netcode).GetCharset();
    e._ErrorCode = errorCode;
    e._Description = description;

    try {
      // When the control reports that a cross-thread call is needed, the handler is queued on the
      // control's thread. This thread then polls every 10 ms on _objectRef until the call
      // completes. Otherwise the handler runs inline.
      if (_controlInvokeRef != null && _controlInvokeRef.InvokeRequired == true) {
        lock (_objectRef) {
          // BeginInvoke takes the handler's parameters as an object array, so the sender and the
          // arguments are packed into one.
          System.IAsyncResult iar = _controlInvokeRef.BeginInvoke(onErrorHandler, new object[] {this, e});
          while (!iar.IsCompleted) NetworkHelpers.WaitMonitor(_objectRef, 10);
          _controlInvokeRef.EndInvoke(iar);
        }
      }
      else 
        onErrorHandler(this, e);
    }
    catch (System.Exception ex) {
      // A handler exception never leaves FireError: it is wrapped with code -1 and a prefixed
      // message, then stored as the engine's last error. For example, a handler that throws "boom"
      // is recorded as "Exception in FireError: boom".
      ProtocolException exNonProp = new ProtocolException(ex, -1, "Exception in FireError: " + ex.Message);
      nsoftware_bribenex_netcode.SetLastError(exNonProp);
    }
    return;
  }

  /// <summary>
  ///   Fires an event.
  /// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireProgress(int percentDone) {
    // Mirrors FireError: the same early exit, charset copy and marshalling, differing only in the
    // percentage it carries and in how a failure is reported.
    if (onProgressHandler == null) return;
    NetcodeProgressEventArgs e = new NetcodeProgressEventArgs();
    e.Charset = ((IEngineAccess)nsoftware_bribenex_netcode).GetCharset();
    e._PercentDone = percentDone;

    try {
      if (_controlInvokeRef != null && _controlInvokeRef.InvokeRequired == true) {
        lock (_objectRef) {
          System.IAsyncResult iar = _controlInvokeRef.BeginInvoke(onProgressHandler, new object[] {this, e});
          while (!iar.IsCompleted) NetworkHelpers.WaitMonitor(_objectRef, 10);
          _controlInvokeRef.EndInvoke(iar);
        }
      }
      else 
        onProgressHandler(this, e);
    }
    catch (System.Exception ex) {
      ProtocolException exNonProp = new ProtocolException(ex, -1, "Exception in FireProgress: " + ex.Message);
      // A failing Progress handler is first reported to Error subscribers with the wrapped code
      // and text, then to the engine.
      if (onErrorHandler != null) {
        FireError(exNonProp.GetErrorCode(), exNonProp.GetMessageText());
      }
      // The engine's last error is set whether or not anyone subscribes to Error, so the failure
      // is always recorded.
      nsoftware_bribenex_netcode.SetLastError(exNonProp);
    }
    return;
  }

  /// <summary>
  ///   The decoded data.
  /// </summary>
  [
    Category("NetCode"),
    Description("The decoded data."),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
  ]
  public byte[] DecodedDataB {
	  // The getter returns the engine's output buffer without making a copy here. The setter
	  // clones non-null arrays, so later changes to the caller's array do not reach the engine;
	  // null is passed through.
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return (byte[]) (nsoftware_bribenex_netcode.GetOutputBytes());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetOutputBytes((byte[]) ((value == null) ? null : (byte[])value.Clone()));
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   The decoded data.
  /// </summary>
  [
    Category("NetCode"),
    Description("The decoded data."),
    Browsable(true),
    DefaultValue("")
  ]
  public string DecodedData {
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // Text views of the buffer go through TextCodec with the engine's charset, so the same
        // bytes can read differently after the charset changes.
        return TextCodec.DecodeText(nsoftware_bribenex_netcode.GetOutputBytes(), ((IEngineAccess)nsoftware_bribenex_netcode).GetCharset());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        // Replaces the whole output buffer with the encoded text; DecodedData and DecodedDataB are
        // two views of one engine buffer.
        nsoftware_bribenex_netcode.SetOutputBytes(TextCodec.EncodeText(value, ((IEngineAccess)nsoftware_bribenex_netcode).GetCharset()));
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   Sets the decoded data from a part of the given array.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void SetDecodedData(byte[] value, int offset, int length) {
    try {
      // Unlike the DecodedDataB setter, no Clone is made here; the engine receives whatever
      // StringUtil.SafeSubarray returns for value, offset and length.
      nsoftware_bribenex_netcode.SetOutputBytes(StringUtil.SafeSubarray(value, offset, length));
    } catch(ProtocolException e) {
      throw new BribeNexNetcodeException(e);
    }
  }

  /// <summary>
  /// Maps to the engine's target path, the file counterpart of the output buffer.
  /// </summary>
  [
    Category("NetCode"),
    Description("The filename of the decoded data."),
    DefaultValue(""),
    Browsable(true)
  ]
  public string DecodedFile {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return (string) (nsoftware_bribenex_netcode.GetTargetPath());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetTargetPath(value);
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   An array containing the encoded data.
  /// </summary>
  [
    Category("NetCode"),
    Description("The encoded data."),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
  ]
  
  public byte[] EncodedDataB {
    // Counterpart of DecodedDataB for the engine's input buffer: the getter makes no copy here,
    // and the setter clones non-null arrays.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return (byte[]) (nsoftware_bribenex_netcode.GetInputBytes());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetInputBytes((byte[]) ((value == null) ? null : (byte[])value.Clone()));
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   An array containing the encoded data.
  /// </summary>
  [
    DefaultValue(""),
    Category("NetCode"),
    Description("The encoded data."),
    Browsable(true)
  ]
  
  public string EncodedData {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // The same charset-based text view as DecodedData, applied to the input buffer.
        return TextCodec.DecodeText(nsoftware_bribenex_netcode.GetInputBytes(), ((IEngineAccess)nsoftware_bribenex_netcode).GetCharset());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetInputBytes(TextCodec.EncodeText(value, ((IEngineAccess)nsoftware_bribenex_netcode).GetCharset()));
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   An array containing the encoded data.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  
  public void SetEncodedData(byte[] value, int offset, int length) {
    try {
      // The same slicing as SetDecodedData, applied to the input buffer.
      nsoftware_bribenex_netcode.SetInputBytes(StringUtil.SafeSubarray(value, offset, length));
    } catch(ProtocolException e) {
      throw new BribeNexNetcodeException(e);
    }
  }

  /// <summary>
  /// Maps to the engine's source path, the file counterpart of the input buffer.
  /// </summary>
  [
    DefaultValue(""),
    Category("NetCode"),
    Description("Filename of the encoded data."),
    Browsable(true)
  ]
  public string EncodedFile {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        return (string) (nsoftware_bribenex_netcode.GetSourcePath());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetSourcePath(value);
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   Contains the number of files the component has processed.
  /// </summary>
  [
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    DefaultValue(0),
    ReadOnly(true),
    Category("NetCode"),
    Description("Shows the number of encoded files the component has read from or written into."),
    Browsable(true)
  ]
  public int FileCnt {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // Read-only; reports the engine's result code as the count.
        return (int) (nsoftware_bribenex_netcode.GetResultCode());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   The file which will be used in the encoding process.
  /// </summary>
  [
    Category("NetCode"),
    Description("The destination filename for the encoded data."),
    DefaultValue(""),
    Browsable(true)
  ]
  public string FileName {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // Stored in the engine as its result text, which the constructor initialises to empty.
        return (string) (nsoftware_bribenex_netcode.GetResultText());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetResultText(value);
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   Chooses the encoding type to be used.
  /// </summary>
  [
    DefaultValue(NetcodeFormats.fmtUUEncode),
    Category("NetCode"),
    Description("The type of encoding to be used."),
    Browsable(true)
  ]
  public NetcodeFormats Format {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // The engine keeps the format as an int, and this cast accepts any stored int, even one
        // that matches no NetcodeFormats member.
        return (NetcodeFormats) (nsoftware_bribenex_netcode.GetMode());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetMode((int) (value));
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   The UNIX-style filemode to use with uuencoding (converted to a numeric value on uudecode).
  /// </summary>
  [
    DefaultValue("0755"),
    Category("NetCode"),
    Description("The UNIX-style filemode when uuencoding / uudecoding."),
    Browsable(true)
  ]
  public string Mode {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // Kept as the engine's header name string; the constructor default matches the
        // DefaultValue attribute, and nothing is parsed or checked here.
        return (string) (nsoftware_bribenex_netcode.GetHeaderName());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetHeaderName(value);
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   Whether the file(s) created by the component are overwritten if they exist already.
  /// </summary>
  /// <remarks>
  ///   When set to true, any existing files will be overwritten when encoded or decoded.
  /// </remarks>
  [
    DefaultValue(false),
    Category("NetCode"),
    Description("Controls whether created file(s) should overwrite already existing file(s)."),
    Browsable(true)
  ]
  public bool Overwrite {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // Backed by the engine's KeepOpen flag, which is false by default.
        return (bool) (nsoftware_bribenex_netcode.GetKeepOpen());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetKeepOpen((bool) (value));
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   Controls how often Netcode fires the Progress event.
  /// </summary>
  /// <remarks>
  ///   Used to control how often (in percent) the Progress event is fired.
  /// </remarks>
  [
    DefaultValue(1),
    Category("NetCode"),
    Description("Controls the granularity at which the Progress event is fired.  Values 0-100."),
    Browsable(true)
  ]
  public int ProgressStep {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // Passed to the engine unchanged; no range check happens here, so any limit on the value
        // is enforced by the engine, if at all.
        return (int) (nsoftware_bribenex_netcode.GetProgressStep());
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      try {
        nsoftware_bribenex_netcode.SetProgressStep(value);
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   Sets or retrieves configuration settings.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public string Config(string configurationString) {
    // The operation methods all start with this one-time step. If the constructor did not settle
    // licensing, runtimeLicense, possibly null, is registered now and _setup is set so the step
    // never repeats.
    if(!_setup) {
      LicenseStore.SetRuntimeKey(14, typeof(Netcode), runtimeLicense);
      _setup = true;
    }
    // Only an exact, case-sensitive "About" is answered locally without touching the engine; every
    // other string, including null, goes to the engine's config.
    if (configurationString == "About") {
      return ConfigDefaults.GetAboutText();
    } else {
      try {
        return (string) (nsoftware_bribenex_netcode.config(configurationString));
      } catch(ProtocolException e) {
        throw new BribeNexNetcodeException(e);
      }
    }
  }

  /// <summary>
  ///   Decodes the encoded input.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Decode() {
    if(!_setup) {
      LicenseStore.SetRuntimeKey(14, typeof(Netcode), runtimeLicense);
      _setup = true;
    }
    try {
      // Decoding is the engine's Begin call; a failure arrives as ProtocolException and leaves as
      // BribeNexNetcodeException.
      nsoftware_bribenex_netcode.Begin();
    } catch(ProtocolException e) {
      throw new BribeNexNetcodeException(e);
    }
  }

  /// <summary>
  ///   Encodes the binary input.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Encode() {
    if(!_setup) {
      LicenseStore.SetRuntimeKey(14, typeof(Netcode), runtimeLicense);
      _setup = true;
    }
    try {
      // Encoding is the engine's Finish call, with the same exception wrapping as Decode.
      nsoftware_bribenex_netcode.Finish();
    } catch(ProtocolException e) {
      throw new BribeNexNetcodeException(e);
    }
  }

  /// <summary>
  ///   Resets DecodedData and EncodedData.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void ResetData() {
    if(!_setup) {
      LicenseStore.SetRuntimeKey(14, typeof(Netcode), runtimeLicense);
      _setup = true;
    }
    try {
      nsoftware_bribenex_netcode.ResetBuffers();
    } catch(ProtocolException e) {
      throw new BribeNexNetcodeException(e);
    }
  }

  /// <summary>
  ///   This method sets an input stream.
  /// </summary>
  /// <remarks>
  ///   This method sets a stream from which the component will read data, rather than a buffer.
  /// </remarks>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void SetInputStream(System.IO.Stream inputStream) {
    if(!_setup) {
      LicenseStore.SetRuntimeKey(14, typeof(Netcode), runtimeLicense);
      _setup = true;
    }
    try {
      // The stream is wrapped in a StreamWrapper and registered as the engine's pending source; a
      // null stream is wrapped as is, since nothing checks it here.
      nsoftware_bribenex_netcode.SetPendingSource(new StreamWrapper(inputStream));
    } catch(ProtocolException e) {
      throw new BribeNexNetcodeException(e);
    }
  }

  /// <summary>
  ///   This method sets an output stream.
  /// </summary>
  /// <remarks>
  ///   This method sets a stream to which the component will write data, rather than a buffer.
  /// </remarks>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void SetOutputStream(System.IO.Stream outputStream) {
    if(!_setup) {
      LicenseStore.SetRuntimeKey(14, typeof(Netcode), runtimeLicense);
      _setup = true;
    }
    try {
      // Pending-sink counterpart of SetInputStream, used for output.
      nsoftware_bribenex_netcode.SetPendingSink(new StreamWrapper(outputStream));
    } catch(ProtocolException e) {
      throw new BribeNexNetcodeException(e);
    }
  }

	/// <summary>
	/// Handler signatures for the two events; when fired from FireError or FireProgress, the sender
	/// is this component.
	/// </summary>
	public delegate void OnErrorHandler(object sender, NetcodeErrorEventArgs e);
	public delegate void OnProgressHandler(object sender, NetcodeProgressEventArgs e);
}
}
