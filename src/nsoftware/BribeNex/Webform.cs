/*
 * Wraps a DownloadSession engine as a Windows Forms component for building and submitting HTTP
 * form requests. Most properties forward to an engine getter or setter and turn a
 * ProtocolException into a BribeNexWebformException; the cookie, form-variable and header lists
 * throw BribeNexException instead. The engine is created with this object as its IDownloadListener
 * and calls back through the Fire methods. Each Fire method builds an event-args object, stamps it
 * with the engine charset, and runs the handlers either directly or through the InvokeThrough
 * control while holding eventLock, which it shares with the engine. Each public operation first
 * runs a one-time license check keyed by runtimeLicense.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets; 
using System.Runtime.CompilerServices;

using FileTransfer;

namespace nsoftware.BribeNex {
/// <summary>
/// Component exposed to the designer, with OnTransfer as its default event. It is also the listener
/// the engine reports to, so the public Fire methods are meant to be called by the engine rather
/// than by user code.
/// </summary>
[DefaultEvent("OnTransfer")]
[LicenseProvider(typeof(WebformExtraValues))]
public class Webform : System.ComponentModel.Component, IDownloadListener
{
  /// <summary>
  /// The one engine instance behind every property and method. It is created in the constructor and
  /// disposed in ReleaseResources, and all state such as URL, cookies and transferred data lives
  /// there rather than in this class.
  /// </summary>
  internal DownloadSession  engine;
  /// <summary>
  /// Lock object handed to the engine at construction and also taken by every Fire method while a
  /// handler runs on the InvokeThrough control's thread, so both sides synchronize on the same
  /// monitor.
  /// </summary>
  private  object eventLock;
  /// <summary>
  /// False until a license check passes. The constructor sets it when the component is pre-licensed
  /// or an explicit key was checked; otherwise the first public method call runs CheckLicense and
  /// sets it.
  /// </summary>
  private bool licensed;
  /// <summary>
  /// Backing delegates for the eleven events. A null field means no subscriber, and the matching
  /// Fire method then returns without even building its event args.
  /// </summary>
  private  OnConnectedHandler  onConnected;
  private  OnConnectionStatusHandler  onConnectionStatus;
  private  OnDisconnectedHandler  onDisconnected;
  private  OnEndTransferHandler  onEndTransfer;
  private  OnErrorHandler  onError;
  private  OnHeaderHandler  onHeader;
  private  OnRedirectHandler  onRedirect;
  private  OnSetCookieHandler  onSetCookie;
  private  OnStartTransferHandler  onStartTransfer;
  private  OnStatusHandler  onStatus;
  private  OnTransferHandler  onTransfer;
  /// <summary>
  /// Optional control used to marshal event handlers onto its thread. It is read afresh by every
  /// Fire method, so changing it takes effect on the next event.
  /// </summary>
  private  Control invokeThrough;
  /// <summary>
  /// License object returned by LicenseManager.Validate. It stays null on the pre-licensed and
  /// explicit-key paths and is disposed in ReleaseResources.
  /// </summary>
  private System.ComponentModel.License license;

  /// <summary>
  /// Chains to the full constructor with no container and no key, so licensing falls to the
  /// pre-licensed check or LicenseManager.Validate.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public Webform() : this(null, null)
  {
     
  }

  /// <summary>
  /// Chains with an explicit key, which is checked at once in the full constructor instead of
  /// lazily on the first method call.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public Webform(string rtk) : this(null, rtk)
  {
     
  }

  /// <summary>
  /// Designer constructor: registers with the container so the container disposes this component;
  /// no key is given.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public Webform(IContainer container) : this(container, null)
  {
     
  }

  /// <summary>
  /// Order matters here: container registration, then engine creation with defaults, then
  /// licensing. Only after that is the object ready for property access.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public Webform(IContainer container, string rtk)
  {
     
    // Starts unlicensed; the branches below or the first public method call flip this flag.
    licensed = false;
    // Adding to the container happens before the engine exists, so a container that inspects the
    // component at this point sees an engine-less object.
    if (container != null)
    {
container.Add(this);
    }
    // A ProtocolException thrown by any default setter skips the remaining setters and is dropped,
    // and construction goes on to licensing.
    try
    {
      // The lock must exist before the engine is built because the engine receives it as a
      // constructor argument.
      eventLock = new object();
      // The engine keeps this object as its listener, which is how the Fire methods below get
      // called.
      engine = new DownloadSession(this, eventLock);
      engine.SetAccept("");
      engine.SetAuthorization("");
      // Integer codes are stored directly. AuthScheme, Encoding (SubState) and FollowRedirects
      // read these back as enum casts of the same integers.
      engine.SetAuthScheme(0);
      engine.SetSubState(0);
      engine.SetFollowRedirects(0);
      engine.SetLocalFile("");
      engine.SetPassword("");
      // Timeout of 60 agrees with the DefaultValue(60) on the Timeout property, so the designer
      // treats a fresh component as unchanged.
      engine.SetTimeout(60);
      ((TransferBase)engine).SetTransferLimit(0L);
      engine.SetURL("");
      engine.SetUser("");
    }
    catch(ProtocolException)
    {
    }
    // Pre-licensed environments skip both the key check and LicenseManager, leaving license null
    // and runtimeLicense unset.
    if (IEngineAccess.IsPreLicensed())
    {
      licensed = true;
      return;
    }
    // An explicit key is stored before the check so RuntimeLicense returns it. licensed is set
    // only if CheckLicense returns normally.
    if (rtk != null)
    {
      runtimeLicense = rtk;
      LicenseStore.CheckLicense(49, typeof(Webform), rtk);
      licensed = true;
      return;
    }
    // Falling through leaves licensed false, so each public method below calls CheckLicense with
    // runtimeLicense on its first use.
    license = System.ComponentModel.LicenseManager.Validate(typeof(Webform), this);
  }

  /// <summary>
  /// Called from Dispose. The license is disposed and nulled, so a second call skips it. The engine
  /// reference is kept, so a second call disposes the engine again.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void ReleaseResources()
  {
    if (license != null)
    {
      license.Dispose();
      license = null;
    }
    if (engine != null)
    {
      engine.Dispose();
    }
  }

  /// <summary>
  /// Hidden from the property grid but serialized as content. The getter fills itself from the
  /// saved key store when nothing has been set.
  /// </summary>
  [Description("Runtime license key (derived automatically from the development license).")]
  [Category("WebForm")]
  [Browsable(false)]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public string RuntimeLicense
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      // A cached non-empty key wins; no store lookup happens once a key is held.
      if (runtimeLicense != null && runtimeLicense.Length > 0)
      {
  return runtimeLicense;
      }
      // Any exception from the store lookup is swallowed, so a failed lookup just falls through to
      // the null test below. rc is passed by ref and not read afterwards.
      try 
      {
        int rc = 0;
        runtimeLicense = LicenseStore.GetSavedKey(49, typeof(Webform), ref rc);
      } 
      catch (Exception) 
      {
      }

      // Never returns null: a missing key becomes an empty string, matching DefaultValue("").
      if (runtimeLicense != null)
      {
  return runtimeLicense;
      }
      else
      {
  return "";
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      // Null or empty assignments do not clear an existing key. This matters because the designer
      // may write back the empty default.
      if (value != null && value.Length > 0)
      {
runtimeLicense = value;
      }
      // Assigning this one fixed string clears the stored key, so the next get goes back to the
      // saved key store.
      if (value == System.Text.Encoding.UTF8.GetString(new byte[] { 98, 117, 105, 108, 116 }))
      {
runtimeLicense = null;
      }
    }
  }
  /// <summary>
  /// Backing field for RuntimeLicense. It is written by the constructor and setter, and it is the
  /// key every public method passes to CheckLicense on first use.
  /// </summary>
  private string runtimeLicense;

  /// <summary>
  /// try/finally guarantees base.Dispose runs, which detaches this component from its container,
  /// even if releasing the engine throws.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void Dispose(bool disposing)
  {
    try
    {ReleaseResources();}
    finally
    { base.Dispose(disposing); }
  }

  /// <summary>
  /// Designer-only information property. The getter returns a fixed string and the setter discards
  /// input, so serialization and editing never change anything.
  /// </summary>
  [ParenthesizePropertyName(true)]
  [DefaultValue("IP*Works! V9 - www.vendor.example")]
  [Editor(typeof(AboutWebformTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [Description("Information about the component. Click to visit the product web page.")]
  public string About
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      // Literal text is returned on every read; it is built fresh and not cached.
      string val = "IP*Works! V9 - www.vendor.example - An library item with more than 2\0";
      return val;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set{}
  }


  #region Event Declarations
  /// <summary>
  /// Each event uses explicit add/remove accessors over a private delegate field so the Fire
  /// methods can test the field for null and pass it to BeginInvoke.
  /// </summary>
  [Description("Fired immediately after a connection completes (or fails).")]
  public event OnConnectedHandler OnConnected
  {
    // Synchronized makes the accessor lock on this instance, so concurrent subscribe and
    // unsubscribe cannot lose a handler between reading and writing the field.
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      // Delegate.Combine returns a new delegate, so a Fire method that already read the old field
      // keeps invoking the old list.
      onConnected = (OnConnectedHandler)System.Delegate.Combine(onConnected, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                // Delegate.Remove returns the unchanged list when the handler was never added, and
                // null when the last one is removed.
                onConnected = (OnConnectedHandler)System.Delegate.Remove(onConnected, value);
    }
  }

  /// <summary>
  /// Raised by FireConnectionStatus, which passes a connection-event string together with a status
  /// code and description.
  /// </summary>
  [Description("Fired to indicate changes in connection state.")]
  public event OnConnectionStatusHandler OnConnectionStatus
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onConnectionStatus = (OnConnectionStatusHandler)System.Delegate.Combine(onConnectionStatus, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onConnectionStatus = (OnConnectionStatusHandler)System.Delegate.Remove(onConnectionStatus, value);
    }
  }

  /// <summary>
  /// Raised by FireDisconnected with the status code and description the engine supplies.
  /// </summary>
  [Description("Fired when a connection is closed.")]
  public event OnDisconnectedHandler OnDisconnected
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onDisconnected = (OnDisconnectedHandler)System.Delegate.Combine(onDisconnected, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onDisconnected = (OnDisconnectedHandler)System.Delegate.Remove(onDisconnected, value);
    }
  }

  [Description("Fired when a document finishes transferring.")]
  public event OnEndTransferHandler OnEndTransfer
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onEndTransfer = (OnEndTransferHandler)System.Delegate.Combine(onEndTransfer, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onEndTransfer = (OnEndTransferHandler)System.Delegate.Remove(onEndTransfer, value);
    }
  }

  /// <summary>
  /// Subscribing here also makes handler failures in other events visible. Each other Fire method
  /// forwards a wrapped exception to FireError only when this list is non-null.
  /// </summary>
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onError = (OnErrorHandler)System.Delegate.Combine(onError, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onError = (OnErrorHandler)System.Delegate.Remove(onError, value);
    }
  }

  [Description("Fired every time a header line comes in.")]
  public event OnHeaderHandler OnHeader
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onHeader = (OnHeaderHandler)System.Delegate.Combine(onHeader, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onHeader = (OnHeaderHandler)System.Delegate.Remove(onHeader, value);
    }
  }

  [Description("Fired when a redirection is received from the server.")]
  public event OnRedirectHandler OnRedirect
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onRedirect = (OnRedirectHandler)System.Delegate.Combine(onRedirect, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onRedirect = (OnRedirectHandler)System.Delegate.Remove(onRedirect, value);
    }
  }

  /// <summary>
  /// Raised once per FireSetCookie call, with name, value, expires, domain, path and the secure
  /// flag copied into the args.
  /// </summary>
  [Description("Fired for every cookie set by the server.")]
  public event OnSetCookieHandler OnSetCookie
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onSetCookie = (OnSetCookieHandler)System.Delegate.Combine(onSetCookie, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onSetCookie = (OnSetCookieHandler)System.Delegate.Remove(onSetCookie, value);
    }
  }

  /// <summary>
  /// Raised by FireStartTransfer with a direction code; FireEndTransfer raises the matching
  /// OnEndTransfer.
  /// </summary>
  [Description("Fired when a document starts transferring (after the headers).")]
  public event OnStartTransferHandler OnStartTransfer
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onStartTransfer = (OnStartTransferHandler)System.Delegate.Combine(onStartTransfer, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onStartTransfer = (OnStartTransferHandler)System.Delegate.Remove(onStartTransfer, value);
    }
  }

  [Description("Fired when the HTTP status line is received from the server.")]
  public event OnStatusHandler OnStatus
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onStatus = (OnStatusHandler)System.Delegate.Combine(onStatus, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onStatus = (OnStatusHandler)System.Delegate.Remove(onStatus, value);
    }
  }

  /// <summary>
  /// Raised by FireTransfer with the chunk bytes, running byte count and percent done.
  /// </summary>
  [Description("Fired while a document transfers (delivers document).")]
  public event OnTransferHandler OnTransfer
  {
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    add {
      onTransfer = (OnTransferHandler)System.Delegate.Combine(onTransfer, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    remove {
                onTransfer = (OnTransferHandler)System.Delegate.Remove(onTransfer, value);
    }
  }

  #endregion

  /// <summary>
  /// Listener callback. Handlers run with sender set to this component. Handler exceptions never
  /// propagate back to the engine; they are wrapped and reported instead.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireConnected(int statusCode, string description)
  {
      // The args object is only built when someone listens, so with no subscribers the callback
      // costs a single null check.
      if (onConnected != null)
      {
  WebformConnectedEventArgs e = new WebformConnectedEventArgs();
  // Charset is copied from the engine so the args can decode any byte fields consistently with
  // TransferredData.
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._StatusCode = statusCode;
  e._Description = description;
	try
	{
  // Marshal only when a control is set and the caller is on another thread. On the control's own
  // thread, or with no control, the handler runs inline.
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    // eventLock is held across the whole cross-thread call, and the wait loop uses the same lock,
    // so the engine side and the UI-thread handler coordinate through one monitor.
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onConnected, new object[] {this, e});
      // Polls completion in 10-unit waits on eventLock instead of blocking on the async handle.
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      // EndInvoke rethrows any exception the handler raised on the UI thread, so it reaches the
      // catch below just like an inline failure.
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onConnected(this, e);
  }
	}
	catch (System.Exception ex)
	{
    // Wraps the failure with error code -1 and a fixed prefix on the message, keeping the original
    // exception as the inner cause.
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    // Handler errors become an OnError event only when OnError has subscribers; otherwise they go
    // only to the engine.
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    // The engine is told about every handler failure, whether or not OnError fired.
    engine.ReportEventError(yp_ex);
	}
      }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireConnectionStatus(string connectionEvent, int statusCode, string description)
  {
      // Same dispatch pattern as FireConnected, with an extra connection-event string in the args.
      if (onConnectionStatus != null)
      {
  WebformConnectionStatusEventArgs e = new WebformConnectionStatusEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._ConnectionEvent = connectionEvent;
  e._StatusCode = statusCode;
  e._Description = description;
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onConnectionStatus, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onConnectionStatus(this, e);
  }
	}
	catch (System.Exception ex)
	{
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    engine.ReportEventError(yp_ex);
	}
      }
  }

  /// <summary>
  /// Same dispatch pattern as FireConnected. The args carry the status code and description of the
  /// closed connection.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDisconnected(int statusCode, string description)
  {
      if (onDisconnected != null)
      {
  WebformDisconnectedEventArgs e = new WebformDisconnectedEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._StatusCode = statusCode;
  e._Description = description;
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onDisconnected, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onDisconnected(this, e);
  }
	}
	catch (System.Exception ex)
	{
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    engine.ReportEventError(yp_ex);
	}
      }
  }

  /// <summary>
  /// Dispatches OnEndTransfer. Direction is passed through as the engine's integer code.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireEndTransfer(int direction)
  {
      if (onEndTransfer != null)
      {
  WebformEndTransferEventArgs e = new WebformEndTransferEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._Direction = direction;
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onEndTransfer, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onEndTransfer(this, e);
  }
	}
	catch (System.Exception ex)
	{
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    engine.ReportEventError(yp_ex);
	}
      }
  }

  /// <summary>
  /// Dispatches OnError. Unlike the other Fire methods, a failing OnError handler is only reported
  /// to the engine, which prevents an error handler from re-entering itself.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description)
  {
      if (onError != null)
      {
  WebformErrorEventArgs e = new WebformErrorEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._ErrorCode = errorCode;
  e._Description = description;
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onError, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onError(this, e);
  }
	}
	catch (System.Exception ex)
	{
    // No FireError call here; re-raising inside the error path would recurse on every failing
    // error handler.
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
    engine.ReportEventError(yp_ex);
	}
      }
  }

  /// <summary>
  /// Called once per received header line with the field name and value as separate strings.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireHeader(string field, string value)
  {
      if (onHeader != null)
      {
  WebformHeaderEventArgs e = new WebformHeaderEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._Field = field;
  e._Value = value;
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onHeader, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onHeader(this, e);
  }
	}
	catch (System.Exception ex)
	{
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    engine.ReportEventError(yp_ex);
	}
      }
  }

  /// <summary>
  /// accept is an in/out box. accept[0] seeds the args, and whatever a handler leaves in Accept is
  /// written back to accept[0] for the engine to read.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireRedirect(string location, bool[] accept)
  {
      if (onRedirect != null)
      {
  WebformRedirectEventArgs e = new WebformRedirectEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._Location = location;
  // Only element 0 is read, so the array must have at least one element; the engine supplies it.
  e._Accept = accept[0];
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onRedirect, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onRedirect(this, e);
  }
	}
	catch (System.Exception ex)
	{
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    engine.ReportEventError(yp_ex);
	}
  // Written back even when a handler threw, so a handler that changed Accept before failing still
  // has its choice applied. With no subscribers the array is not touched.
  accept[0] = e._Accept;
      }
  }

  /// <summary>
  /// Dispatches OnSetCookie. The secure flag and the four string fields are copied straight into
  /// the args.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure)
  {
      if (onSetCookie != null)
      {
  WebformSetCookieEventArgs e = new WebformSetCookieEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._Name = name;
  e._Value = value;
  e._Expires = expires;
  e._Domain = domain;
  e._Path = path;
  e._Secure = secure;
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onSetCookie, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onSetCookie(this, e);
  }
	}
	catch (System.Exception ex)
	{
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    engine.ReportEventError(yp_ex);
	}
      }
  }

  /// <summary>
  /// Dispatches OnStartTransfer with the same direction code later passed to FireEndTransfer.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireStartTransfer(int direction)
  {
      if (onStartTransfer != null)
      {
  WebformStartTransferEventArgs e = new WebformStartTransferEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._Direction = direction;
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onStartTransfer, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onStartTransfer(this, e);
  }
	}
	catch (System.Exception ex)
	{
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    engine.ReportEventError(yp_ex);
	}
      }
  }

  /// <summary>
  /// Receives the parsed status line pieces: the HTTP version string, the numeric status code and
  /// the reason text.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireStatus(string HTTPVersion, int statusCode, string description)
  {
      if (onStatus != null)
      {
  WebformStatusEventArgs e = new WebformStatusEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._HTTPVersion = HTTPVersion;
  e._StatusCode = statusCode;
  e._Description = description;
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onStatus, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onStatus(this, e);
  }
	}
	catch (System.Exception ex)
	{
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    engine.ReportEventError(yp_ex);
	}
      }
  }

  /// <summary>
  /// Per-chunk progress. text is stored as raw bytes (_TextB), and the args' Charset lets handlers
  /// decode it. With no subscribers the chunk is not wrapped.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
  {
      if (onTransfer != null)
      {
  WebformTransferEventArgs e = new WebformTransferEventArgs();
  e.Charset = ((IEngineAccess)engine).GetCharset();
  e._Direction = direction;
  e._BytesTransferred = bytesTransferred;
  e._PercentDone = percentDone;
  e._TextB = text;
	try
	{
  if (invokeThrough != null && invokeThrough.InvokeRequired)
  {
    lock(eventLock)
    {
      IAsyncResult iar = invokeThrough.BeginInvoke(onTransfer, new object[] {this, e});
      while (!iar.IsCompleted)
      {
        NetworkHelpers.WaitMonitor(eventLock, 10);
      }
      invokeThrough.EndInvoke(iar);
    }
  }
  else
  {
    this.onTransfer(this, e);
  }
	}
	catch (System.Exception ex)
	{
    ProtocolException yp_ex = new ProtocolException(ex, -1, "CSBD73536" + ex.Message);
  if (onError != null)
  {
    FireError(yp_ex.GetErrorCode(), yp_ex.GetMessageText());
  }
    engine.ReportEventError(yp_ex);
	}
      }
  }


  /// <summary>
  /// Builds a fresh HTTPCookieList around the engine's cookie store on every read. Engine failures
  /// surface as BribeNexException, not the Webform-specific type.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Category("WebForm")]
  [Description("Collection of cookies.")]
  public HTTPCookieList Cookies
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        return new HTTPCookieList(engine.GetCookies(), false);
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexException(ex);
      }
    }
  }

  /// <summary>
  /// Getter returns a new wrapper over the engine's settings, or null when the engine has none. The
  /// setter stores the unwrapped object or null.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Description("A set of properties related to firewall access.")]
  [Category("WebForm")]
  public Firewall Firewall
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        // The engine is cast to ProxySocketClient to reach GetSettings, so the engine type must
        // derive from it.
        ConnectionOptions fw = ((ProxySocketClient)engine).GetSettings();
        return fw == null ? null : new Firewall(fw);
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetFirewall(value == null ? null : value.Unwrap());
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }
  /// <summary>
  /// Designer serialization hook by naming convention: Firewall is written to the designer file
  /// only when the engine returns settings.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeFirewall()
  {
      return (this.Firewall != null);
  }

  /// <summary>
  /// Fresh FormVarList per read over engine.GetItems(). AddFormVar adds entries through
  /// engine.AddHeader.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Description("Form variables for the current request.")]
  [Category("WebForm")]
  public FormVarList FormVars
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        return new FormVarList(engine.GetItems(), false);
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexException(ex);
      }
    }
  }

  /// <summary>
  /// Fresh HeaderList per read over the engine's parsed headers from the last request, created with
  /// the flag set to true, unlike Cookies and FormVars.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Description("Collection of headers returned from the last request.")]
  [Category("WebForm")]
  public HeaderList ParsedHeaders
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        return new HeaderList(engine.GetParsedHeaders(), true);
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexException(ex);
      }
    }
  }

  /// <summary>
  /// Mirrors Firewall: null engine settings give a null Proxy, and setting null passes null to the
  /// engine.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Description("A set of properties related to proxy access.")]
  [Category("WebForm")]
  public Proxy Proxy
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        ConnectionSettings proxy = engine.GetProxy();
        return proxy == null ? null : new Proxy(proxy);
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetProxy(value == null ? null : value.Unwrap());
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }
  /// <summary>
  /// Lets the designer skip serializing Proxy when the engine reports no proxy settings.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeProxy()
  {
      return (this.Proxy != null);
  }

  /// <summary>
  /// Setting a control routes every event through it (see the Fire methods). Null keeps handlers on
  /// the engine's calling thread.
  /// </summary>
  [DefaultValue(null)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  [Browsable(true)]
  public Control InvokeThrough
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      // Plain field read with no locking; each Fire method performs its own read.
      Control r = invokeThrough;
      return r;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      invokeThrough = value;
    }
  }


  /// <summary>
  /// Both accessors go straight to the engine, so the lock object is the one the engine itself
  /// holds.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
  public object SyncRoot
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      object r = ((IEngineAccess)engine).GetSyncRoot();
      return r;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      ((IEngineAccess)engine).SetSyncRoot(value);
    }
  }

  [Category("WebForm")]
  [Description("A list of acceptable MIME types for the request.")]
  [Browsable(true)]
  [DefaultValue("")]
  public string Accept
  {
    // Simple pass-through; the constructor seeds the engine value with an empty string.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetAccept();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetAccept(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [Browsable(true)]
  [Description("The Authorization string to be sent to the server.")]
  [DefaultValue("")]
  public string Authorization
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetAuthorization();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetAuthorization(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  /// <summary>
  /// Stored in the engine as an integer and cast to and from the enum, so undefined integers
  /// round-trip unchanged.
  /// </summary>
  [Category("WebForm")]
  [Browsable(true)]
  [DefaultValue(WebformAuthSchemes.authBasic)]
  [Description("The authentication scheme to use when server authorization is required.")]
  public WebformAuthSchemes AuthScheme
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        WebformAuthSchemes r = (WebformAuthSchemes)engine.GetAuthScheme();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetAuthScheme((int)value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Shows whether the component is connected.")]
  [DefaultValue(false)]
  [Category("WebForm")]
  [Browsable(false)]
  public bool Connected
  {
    // Connection state is read from ProxySocketClient.ResetState on the engine; the setter goes to
    // SetConnected instead.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        bool r = ((ProxySocketClient)engine).ResetState();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetConnected(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Content type for posts and puts.")]
  [DefaultValue("")]
  [Category("WebForm")]
  [Browsable(false)]
  public string ContentType
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetContentType();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetContentType(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Browsable(true)]
  [Category("WebForm")]
  [DefaultValue(WebformEncodings.encURLEncoding)]
  [Description("The encoding type for the form data.")]
  public WebformEncodings Encoding
  {
    // The form encoding lives in the engine as its SubState integer; the constructor seeds it with
    // 0.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        WebformEncodings r = (WebformEncodings)engine.GetSubState();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetSubState((int)value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [Browsable(true)]
  [DefaultValue(WebformFollowRedirects.frNever)]
  [Description("Determines what happens when the server issues a redirect.")]
  public WebformFollowRedirects FollowRedirects
  {
    // Read and written as an integer in the engine; the constructor sets 0 before any user value.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        WebformFollowRedirects r = (WebformFollowRedirects)engine.GetFollowRedirects();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetFollowRedirects((int)value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [Browsable(false)]
  [Description("The email address of the HTTP agent (optional).")]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string From
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetFrom();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetFrom(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [Browsable(true)]
  [Description("The current status of the component.")]
  [ReadOnly(true)]
  [DefaultValue(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool Idle
  {
    // Read-only view of engine.IsIdle; there is no setter.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        bool r = engine.IsIdle();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Description("The path to a local file for downloading.  If the file exists, it is overwritten.")]
  [Category("WebForm")]
  [Browsable(true)]
  [DefaultValue("")]
  public string LocalFile
  {
    // The getter reads ProtocolChannel.AttachCurrentThread on the engine, while the setter writes
    // through SetLocalFile, so the two accessors reach different engine members.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = ((ProtocolChannel)engine).AttachCurrentThread();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetLocalFile(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [Browsable(true)]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
  public string LocalHost
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetLocalHost();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetLocalHost(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  /// <summary>
  /// Free-form header text passed through to the engine unchanged.
  /// </summary>
  [Category("WebForm")]
  [DefaultValue("")]
  [Description("Other headers as determined by the user (optional).")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string OtherHeaders
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetOtherHeaders();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetOtherHeaders(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Browsable(true)]
  [Description("A password if authentication is to be used.")]
  [Category("WebForm")]
  [DefaultValue("")]
  public string Password
  {
    // Stored in the engine as given; the constructor seeds it with an empty string.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetPassword();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetPassword(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [DefaultValue("")]
  [Description("Referer URL/document (optional).")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string Referer
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetReferer();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetReferer(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [ReadOnly(true)]
  [Description("The first line of the last server response.")]
  [Browsable(false)]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string StatusLine
  {
    // Read-only view of the engine's status line; it has no setter.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetStatusLine();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [Description("A timeout for the component.")]
  [Browsable(true)]
  [DefaultValue(60)]
  public int Timeout
  {
    // The getter reads TraceRecorder.GetAttempts on the engine, while the setter calls SetTimeout;
    // the constructor sets 60 through the setter path.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        int r = ((TraceRecorder)engine).GetAttempts();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetTimeout(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [Description("The contents of the last response from the server.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [ReadOnly(true)]
  [Browsable(false)]
  public byte[] TransferredDataB
  {
    // Raw response bytes straight from the engine. TransferredData below decodes the same bytes.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        byte[] r = engine.GetTransferredData();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("The contents of the last response from the server.")]
  public string TransferredData
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        // Decodes on every read using the engine's current charset, so a charset change between
        // reads gives different text for the same bytes.
        string r = TextCodec.DecodeText(engine.GetTransferredData(), ((IEngineAccess)engine).GetCharset());
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  /// <summary>
  /// Forwarded to TransferBase on the engine; the constructor sets 0L, matching DefaultValue(0L).
  /// </summary>
  [Browsable(true)]
  [Category("WebForm")]
  [DefaultValue(0L)]
  [Description("The maximum of data to be transferred.")]
  public long TransferredDataLimit
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        long r = engine.GetTransferLimit();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        ((TransferBase)engine).SetTransferLimit(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Category("WebForm")]
  [DefaultValue("")]
  [ReadOnly(true)]
  [Description("The full set of headers as received from the server.")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string TransferredHeaders
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetTransferredHeaders();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  /// <summary>
  /// Target used by Submit; SubmitTo passes its own URL to the engine instead.
  /// </summary>
  [DefaultValue("")]
  [Category("WebForm")]
  [Browsable(true)]
  [Description("The URL to post information to.")]
  public string URL
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetURL();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetURL(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  [Browsable(true)]
  [Category("WebForm")]
  [Description("A user name if authentication is to be used.")]
  [DefaultValue("")]
  public string User
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      try
      {
        string r = engine.GetUser();
        return r;
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
      try
      {
        engine.SetUser(value);
        
      }
      catch (ProtocolException ex)
      {
        throw new BribeNexWebformException(ex);
      }
    }
  }

  /// <summary>
  /// Runs the lazy license check before touching the engine. If CheckLicense throws, licensed stays
  /// false and the next call tries again.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void AddCookie(string cookieName, string cookieValue)
  {
    if (!licensed)
    {
      LicenseStore.CheckLicense(49, typeof(Webform), runtimeLicense);
      licensed = true;
    }
    try
    {
      engine.AddCookie(cookieName, cookieValue);
      
    }
    catch (ProtocolException ex)
    {
      throw new BribeNexWebformException(ex);
    }
  }

  /// <summary>
  /// Form variables are added through engine.AddHeader and read back through FormVars from
  /// engine.GetItems.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void AddFormVar(string varName, string varValue)
  {
    if (!licensed)
    {
      LicenseStore.CheckLicense(49, typeof(Webform), runtimeLicense);
      licensed = true;
    }
    try
    {
      engine.AddHeader(varName, varValue);
      
    }
    catch (ProtocolException ex)
    {
      throw new BribeNexWebformException(ex);
    }
  }

  /// <summary>
  /// The license check runs first, even for the special query below.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string Config(string configurationString)
  {
    if (!licensed)
    {
      LicenseStore.CheckLicense(49, typeof(Webform), runtimeLicense);
      licensed = true;
    }
    // One exact configuration string is answered from ConfigDefaults without consulting the
    // engine; every other string is passed to the engine's Config.
    if (configurationString == System.Text.Encoding.UTF8.GetString(new byte[] {65,114, 99, 104, 105, 116,101, 99,116,117,114,101,0}))
    {
                return ConfigDefaults.GetInfo();
    }
    try
    {
      return ((IEngineAccess)engine).Config(configurationString);
    }
    catch (ProtocolException ex)
    {
      throw new BribeNexWebformException(ex);
    }
  }

  /// <summary>
  /// Forwards to TraceRecorder.WaitBriefly on the engine after the license check.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void DoEvents()
  {
    if (!licensed)
    {
      LicenseStore.CheckLicense(49, typeof(Webform), runtimeLicense);
      licensed = true;
    }
    try
    {
      ((TraceRecorder)engine).WaitBriefly();
      
    }
    catch (ProtocolException ex)
    {
      throw new BribeNexWebformException(ex);
    }
  }

  /// <summary>
  /// Forwards to engine.Start after the license check.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Interrupt()
  {
    if (!licensed)
    {
      LicenseStore.CheckLicense(49, typeof(Webform), runtimeLicense);
      licensed = true;
    }
    try
    {
      engine.Start();
      
    }
    catch (ProtocolException ex)
    {
      throw new BribeNexWebformException(ex);
    }
  }

  /// <summary>
  /// Forwards to engine.Reset.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Reset()
  {
    if (!licensed)
    {
      LicenseStore.CheckLicense(49, typeof(Webform), runtimeLicense);
      licensed = true;
    }
    try
    {
      engine.Reset();
      
    }
    catch (ProtocolException ex)
    {
      throw new BribeNexWebformException(ex);
    }
  }

  /// <summary>
  /// Sends the form by calling engine.Continue. Progress and results arrive through the Fire
  /// callbacks and then the Transferred properties.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Submit()
  {
    if (!licensed)
    {
      LicenseStore.CheckLicense(49, typeof(Webform), runtimeLicense);
      licensed = true;
    }
    try
    {
      engine.Continue();
      
    }
    catch (ProtocolException ex)
    {
      throw new BribeNexWebformException(ex);
    }
  }

  /// <summary>
  /// Like Submit, but calls engine.ContinueWith with the URL argument.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SubmitTo(string URL)
  {
    if (!licensed)
    {
      LicenseStore.CheckLicense(49, typeof(Webform), runtimeLicense);
      licensed = true;
    }
    try
    {
      engine.ContinueWith(URL);
      
    }
    catch (ProtocolException ex)
    {
      throw new BribeNexWebformException(ex);
    }
  }

  #region Event Handler Delegates
  /// <summary>
  /// Handler signatures for the events above. sender is always this Webform instance, because every
  /// Fire method passes this.
  /// </summary>
  public delegate void OnConnectedHandler(object sender, WebformConnectedEventArgs e);
  public delegate void OnConnectionStatusHandler(object sender, WebformConnectionStatusEventArgs e);
  public delegate void OnDisconnectedHandler(object sender, WebformDisconnectedEventArgs e);
  public delegate void OnEndTransferHandler(object sender, WebformEndTransferEventArgs e);
  public delegate void OnErrorHandler(object sender, WebformErrorEventArgs e);
  public delegate void OnHeaderHandler(object sender, WebformHeaderEventArgs e);
  public delegate void OnRedirectHandler(object sender, WebformRedirectEventArgs e);
  public delegate void OnSetCookieHandler(object sender, WebformSetCookieEventArgs e);
  public delegate void OnStartTransferHandler(object sender, WebformStartTransferEventArgs e);
  public delegate void OnStatusHandler(object sender, WebformStatusEventArgs e);
  public delegate void OnTransferHandler(object sender, WebformTransferEventArgs e);
  #endregion
}



}
