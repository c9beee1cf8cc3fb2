/*
 * Wraps one FileTransfer.TransformWriter engine as a designer-visible Component that builds an
 * email message, with HTML and plain text bodies, attachments, images and headers, and sends it or
 * writes it to a queue directory. Every property is a thin pass-through to one engine getter or
 * setter, and each public method makes one engine call after a one-time license step. Engine
 * ProtocolExceptions are rethrown as BribeNexHtmlmailerException, or as BribeNexException for the
 * collection properties. The engine gets this instance and the shared syncLock when it is created,
 * and it reports progress back through the Fire methods. Those methods raise the public events
 * either directly or marshalled through the InvokeThrough control. The constructor must run to
 * completion first, because it creates the engine, applies the defaults and settles the license
 * state that every later call relies on.
 */
using System;
using System.Runtime;
using System.IO;
using System.ComponentModel;
using System.Threading;
using FileTransfer;

namespace nsoftware.BribeNex {
    /// <summary>
    ///   The HTMLMailer component is used for constructing and sending email messages.
    /// </summary>
    [DefaultEvent("OnTransfer")]
    [LicenseProviderAttribute(typeof(HtmlmailerExtraValues))]
    public class Htmlmailer : Component, FileTransfer.IMailComponent {
    /// <summary>
    /// The single backend for all state and work. It is created once in the constructor and
    /// disposed in ReleaseResources, and every property and method reaches it, sometimes through a
    /// cast to SmtpSession, TraceRecorder, ProxySocketClient or IEngineAccess to select a
    /// particular overload.
    /// </summary>
    private FileTransfer.TransformWriter engine;
    
    /// <summary>
    /// Monitor object handed to the engine at construction. The Fire methods also lock on it while
    /// they wait for a handler marshalled to the InvokeThrough control, so engine work and event
    /// delivery share one lock.
    /// </summary>
    private object syncLock;
    
    // Distribution license key
    private string runtimeLicense;
    
    /// <summary>
    /// True once the license state is settled. While it is false, the first public method call
    /// saves runtimeLicense to the license store and then sets it, so each later call skips that
    /// step.
    /// </summary>
    private bool licenseChecked;

    /// <summary>
    /// Set only by the design-time LicenseManager.Validate branch of the constructor, and released
    /// by ReleaseResources.
    /// </summary>
    private License license;
    
    /// <summary>
    /// Static, so every instance passes the same object to LicenseManager.LockContext and
    /// UnlockContext while the process-wide license context is swapped.
    /// </summary>
    private static readonly object licenseLock = new object();

    /// <summary>
    /// Returns null as written; GetRuntimeMarker is its only caller.
    /// </summary>
    private static object LoadRuntimeMarker() {
      object obtained = null;
      return obtained;
    }

    /// <summary>
    /// Any exception from LoadRuntimeMarker turns into null. The constructor treats a non-null
    /// result as one of two conditions for validating under a temporary runtime license context.
    /// </summary>
    private static object GetRuntimeMarker() {
      object x;
      try {
        x = LoadRuntimeMarker();
      } catch {
        x = null;
      }
      return x;
    }

    /// <summary>
    /// The three shorter constructors all chain to the two-argument one, passing null for the
    /// container or the key they lack.
    /// </summary>
    public Htmlmailer() : this(null, null) {
    }

    public Htmlmailer(string rtk) : this(null, rtk) {
    }
    
    public Htmlmailer(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// Builds the engine, pushes default values into it and then settles licensing in one of four
    /// ways: the engine already reports a license, an explicit key is given, a runtime-context
    /// validation is run, or a plain LicenseManager.Validate call is made. Only the first two set
    /// licenseChecked here. In the other two, the first public method call saves runtimeLicense,
    /// which is null unless the RuntimeLicense property was set first.
    /// </summary>
    public Htmlmailer(IContainer container, string rtk) {
      // Starts false so that licensing is still pending unless one of the branches below settles
      // it.
      licenseChecked = false;
      // Registering with a container lets the container dispose this component, which reaches
      // ReleaseResources through Dispose.
      if (container != null)
        container.Add(this);
      
      // A ProtocolException from any setter below is swallowed. Construction continues, but the
      // defaults after the failing call are not applied.
      try {
        this.syncLock = new object();
        // The engine receives this component, so it can call the Fire methods, and the same
        // syncLock that those methods wait on.
        this.engine = new FileTransfer.TransformWriter(this, this.syncLock);
        // Default authentication mechanism, matching the DefaultValue of the AuthMechanism
        // property, whose setter also calls SetMode.
        this.engine.SetMode((int)HtmlmailerAuthMechanisms.amUserPassword);
        ((FileTransfer.SmtpSession)this.engine).SetArg2("");
        // This default and the empty-string defaults that follow match the DefaultValue("") of the
        // property whose setter calls the same engine method, for example SetArg1 for Cc and
        // SetHashValue for DeliveryNotificationTo.
        this.engine.SetArg1("");
        this.engine.SetHashValue("");
        this.engine.SetHostName("");
        this.engine.SetStylesheetPath("");
        // Importance starts unspecified through the same SetEncryptionMode call that the
        // Importance setter uses.
        this.engine.SetEncryptionMode((int)HtmlmailerImportances.miUnspecified);
        this.engine.SetFolder("");
        this.engine.SetSourceDir("");
        this.engine.SetArg2("");
        // ParseHTML starts true through SetUseWriter, matching its DefaultValue(true).
        this.engine.SetUseWriter(true);
        // Priority starts unspecified through SetCompressionMode, the call that the Priority
        // setter uses.
        this.engine.SetCompressionMode((int)HtmlmailerPriorities.epUnspecified);
        this.engine.SetRootDir("");
        this.engine.SetServerAddress("");
        this.engine.SetArg0("");
        // Sensitivity starts unspecified through SetVerifyMode, the call that the Sensitivity
        // setter uses.
        this.engine.SetVerifyMode((int)HtmlmailerSensitivities.esUnspecified);
        this.engine.SetServerPath("");
        // Timeout's setter calls SetAttempts, so this gives a fresh component Timeout = 60, the
        // same number as its DefaultValue attribute.
        this.engine.SetAttempts(60);
      } catch (FileTransfer.ProtocolException) {
      }
      
      // If the engine already reports a license, no key is stored and licensing counts as settled.
      if (FileTransfer.IEngineAccess.IsLicensed()) {
        licenseChecked = true;
      }
      else {
        // An explicit key is kept for the RuntimeLicense property and saved under slot 42 for this
        // type, so the store can return it later.
        if (rtk != null) {
          runtimeLicense = rtk;
          FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), rtk);
          licenseChecked = true;
        }
        else if ((GetRuntimeMarker() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime))   {
          // Locking on the LicenseManager type object serializes this swap of the process-wide
          // CurrentContext with other code that takes the same lock.
          Type licenseManager = typeof(LicenseManager);
          lock (licenseManager)   {
            LicenseContext licenseContext = LicenseManager.CurrentContext;
            try {
              // Validation runs against a FileTransfer.RuntimeLicenseContext, and LockContext
              // keeps other callers from replacing the context until UnlockContext runs.
              LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
              LicenseManager.LockContext(licenseLock);
              // Any exception from this validation is swallowed, and the returned license is not
              // kept, so construction carries on either way.
              LicenseManager.Validate(typeof(Htmlmailer), this);
            }
            catch (Exception) {
            }
            finally {
              // Done in finally, so the lock is released and the caller's original context is
              // restored even when Validate throws.
              LicenseManager.UnlockContext(licenseLock);
              LicenseManager.CurrentContext = licenseContext;
            }
          }
        }
        else {
          // This is the standard LicenseManager.Validate(Type, object) overload, which throws
          // LicenseException when no license can be granted, so in that case the constructor
          // fails. A granted license is kept for disposal.
          this.license = LicenseManager.Validate(typeof(Htmlmailer), this);
        }
      }
    }

    /// <summary>
    /// Frees the license first and then the engine. Nulling the license makes a repeated call skip
    /// that step.
    /// </summary>
    private void ReleaseResources() {
      if (this.license != null) {
        this.license.Dispose();
        this.license = null;
      }
      if (this.engine != null) {
        this.engine.Dispose();
      }
    }

  /// <summary>
  /// Runtime license key (derived automatically from the development license).
  /// </summary>
  [Description("Runtime license key (derived automatically from the development license).")]
  [DefaultValue("")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Category("HTMLMailer")]
  public string RuntimeLicense {
    // When no key is held, the getter asks the license store for the key saved under slot 42 and
    // caches it. The status output is ignored and any exception is swallowed, so a failed lookup
    // reads as "".
    get {
      if ((this.runtimeLicense == null) || this.runtimeLicense.Length <= 0) {
        try {
          int status = 0;
          this.runtimeLicense = FileTransfer.LicenseStore.GetSavedKey(42, typeof(Htmlmailer), ref status);
        } catch (Exception) {
        }
        // A null lookup result is returned as "", so callers never see null from this branch.
        return (this.runtimeLicense == null) ? "" : this.runtimeLicense;
      }
      return this.runtimeLicense;
    }
    // A null or empty value leaves the current key unchanged. A non-empty value replaces it, and a
    // value equal to table entry 19368 clears it to null instead.
    set {
      if (value != null && value.Length > 0) {
        this.runtimeLicense = value;
      }
      if (value == StringTable.StringTable.Get(19368)) {
        this.runtimeLicense = null;
      }
    }
  }

    /// <summary>
    /// The finally block guarantees that base.Dispose runs even if releasing the license or engine
    /// throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        ReleaseResources();
      } finally {
        base.Dispose(disposing);
      }
    }

  /// <summary>
  /// Information about the component. Click to visit the product web page.
  /// </summary>
  [Description("Information about the component. Click to visit the product web page.")]
  [DefaultValue("Mail Toolkit V9 - www.mailtoolkit.example")]
  [ParenthesizePropertyName(true)] 
  [Editor(typeof(AboutHtmlmailerTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  public string About {
    // The text always comes from string table entry 112638. The empty setter discards any assigned
    // value.
    get { return StringTable.StringTable.Get(112638); }
    set { }
  }
  /// <summary>
  ///   Fired to indicate changes in connection state.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A <see cref="nsoftware.BribeNex.HtmlmailerConnectionStatusEventArgs"/> that contains the event data. </param>
  [Description("Fired to indicate changes in connection state.")]
  public event OnConnectionStatusHandler OnConnectionStatus;
  /// <summary>
  /// Each of the six delegates below is raised only by its matching Fire method, with this
  /// component as sender.
  /// </summary>
  public delegate void OnConnectionStatusHandler(object sender, HtmlmailerConnectionStatusEventArgs e);
  /// <summary>
  ///   Fired when the message text completes transferring.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A <see cref="nsoftware.BribeNex.HtmlmailerEndTransferEventArgs"/> that contains the event data. </param>
  [Description("Fired when the message text completes transferring.")]
  public event OnEndTransferHandler OnEndTransfer;
  public delegate void OnEndTransferHandler(object sender, HtmlmailerEndTransferEventArgs e);
  /// <summary>
  ///   Information about errors during data delivery.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A <see cref="nsoftware.BribeNex.HtmlmailerErrorEventArgs"/> that contains the event data. </param>
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;
  public delegate void OnErrorHandler(object sender, HtmlmailerErrorEventArgs e);
  /// <summary>
  ///   Traces the commands sent to the mail server, and the respective replies.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A <see cref="nsoftware.BribeNex.HtmlmailerPITrailEventArgs"/> that contains the event data. </param>
  [Description("Traces the commands sent to the mail server, and the respective replies.")]
  public event OnPITrailHandler OnPITrail;
  public delegate void OnPITrailHandler(object sender, HtmlmailerPITrailEventArgs e);
  /// <summary>
  ///   Fired when the message text starts transferring.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A <see cref="nsoftware.BribeNex.HtmlmailerStartTransferEventArgs"/> that contains the event data. </param>
  [Description("Fired when the message text starts transferring.")]
  public event OnStartTransferHandler OnStartTransfer;
  public delegate void OnStartTransferHandler(object sender, HtmlmailerStartTransferEventArgs e);
  /// <summary>
  ///   Fired while the message text gets transferred to MailServer.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A <see cref="nsoftware.BribeNex.HtmlmailerTransferEventArgs"/> that contains the event data. </param>
  [Description("Fired while the message text gets transferred to MailServer.")]
  public event OnTransferHandler OnTransfer;
  public delegate void OnTransferHandler(object sender, HtmlmailerTransferEventArgs e);

    /// <summary>
    /// When set, and the calling thread is not the control's thread according to InvokeRequired,
    /// the Fire methods run handlers through this control instead of calling them directly.
    /// </summary>
    private System.Windows.Forms.Control invokeThrough;
    /// <summary>
    /// If set to a valid Control, all event calls are synchronized through it.
    /// </summary>
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [DefaultValue(null)]
    [Browsable(true)]
    public System.Windows.Forms.Control InvokeThrough {
      get { return invokeThrough; }
      set { invokeThrough = value; }
    }
  
    /// <summary>
    /// Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
    [Browsable(false)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
      // Both accessors go to the engine through IEngineAccess and do not read or write the
      // syncLock field.
      get { return ((FileTransfer.IEngineAccess)engine).GetSyncRoot(); }
      set { ((FileTransfer.IEngineAccess)engine).SetSyncRoot(value); }
    }
  
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
      // With no subscribers, nothing is built and nothing is raised.
      if (OnConnectionStatus != null) {
        HtmlmailerConnectionStatusEventArgs e = new HtmlmailerConnectionStatusEventArgs();
        e.Charset = ((FileTransfer.IEngineAccess)engine).GetCharset();
        e._ConnectionEvent = connectionEvent;
        e._StatusCode = statusCode;
        e._Description = description;
        try {
          // Marshalling is used only when a control is set and reports that the current thread is
          // not its own. Otherwise the handlers run on the engine's calling thread.
          if (invokeThrough != null && invokeThrough.InvokeRequired) {
            IAsyncResult ar;
            // BeginInvoke queues the handler on the control's thread. The loop then checks
            // IsCompleted after each WaitMonitor(syncLock, 10) call until the handler has run, so
            // the method returns only after delivery. EndInvoke finishes the asynchronous call.
            lock (syncLock) {
              ar = invokeThrough.BeginInvoke(OnConnectionStatus, new object[] {this, e});
              while (!ar.IsCompleted)
                FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
              invokeThrough.EndInvoke(ar);
              
            }
          }
          else
            OnConnectionStatus(this, e);
        } catch (Exception ex) {
          // A handler exception is wrapped with error code -1 and a message made of table entry
          // 411882 followed by the original message.
          FileTransfer.ProtocolException ipe = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
          // The wrapped failure is first offered to OnError subscribers and then passed to the
          // engine's RaiseError.
          if (OnError != null) {
            FireError(ipe.GetErrorCode(), ipe.GetMessageText());
          }
          engine.RaiseError(ipe);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (OnEndTransfer != null) {
        HtmlmailerEndTransferEventArgs e = new HtmlmailerEndTransferEventArgs();
        e.Charset = ((FileTransfer.IEngineAccess)engine).GetCharset();
        e._Direction = direction;
        try {
          if (invokeThrough != null && invokeThrough.InvokeRequired) {
            IAsyncResult ar;
            lock (syncLock) {
              ar = invokeThrough.BeginInvoke(OnEndTransfer, new object[] {this, e});
              while (!ar.IsCompleted)
                FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
              invokeThrough.EndInvoke(ar);
              
            }
          }
          else
            OnEndTransfer(this, e);
        } catch (Exception ex) {
          // A handler exception is reported through FireError and RaiseError, exactly as in
          // FireConnectionStatus.
          FileTransfer.ProtocolException ipe = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
          if (OnError != null) {
            FireError(ipe.GetErrorCode(), ipe.GetMessageText());
          }
          engine.RaiseError(ipe);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        HtmlmailerErrorEventArgs e = new HtmlmailerErrorEventArgs();
        e.Charset = ((FileTransfer.IEngineAccess)engine).GetCharset();
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          if (invokeThrough != null && invokeThrough.InvokeRequired) {
            IAsyncResult ar;
            lock (syncLock) {
              ar = invokeThrough.BeginInvoke(OnError, new object[] {this, e});
              while (!ar.IsCompleted)
                FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
              invokeThrough.EndInvoke(ar);
              
            }
          }
          else
            OnError(this, e);
        } catch (Exception ex) {
          // Only path for a failing error handler: wrap with code -1 and the table prefix, then
          // hand to the engine.
          FileTransfer.ProtocolException ipe = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
          engine.RaiseError(ipe);
          
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePITrail(int direction, string message) {
      if (OnPITrail != null) {
        HtmlmailerPITrailEventArgs e = new HtmlmailerPITrailEventArgs();
        e.Charset = ((FileTransfer.IEngineAccess)engine).GetCharset();
        e._Direction = direction;
        e._Message = message;
        try {
          if (invokeThrough != null && invokeThrough.InvokeRequired) {
            IAsyncResult ar;
            lock (syncLock) {
              ar = invokeThrough.BeginInvoke(OnPITrail, new object[] {this, e});
              while (!ar.IsCompleted)
                FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
              invokeThrough.EndInvoke(ar);
              
            }
          }
          else
            OnPITrail(this, e);
        } catch (Exception ex) {
          FileTransfer.ProtocolException ipe = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
          if (OnError != null) {
            FireError(ipe.GetErrorCode(), ipe.GetMessageText());
          }
          engine.RaiseError(ipe);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (OnStartTransfer != null) {
        HtmlmailerStartTransferEventArgs e = new HtmlmailerStartTransferEventArgs();
        e.Charset = ((FileTransfer.IEngineAccess)engine).GetCharset();
        e._Direction = direction;
        try {
          if (invokeThrough != null && invokeThrough.InvokeRequired) {
            IAsyncResult ar;
            lock (syncLock) {
              ar = invokeThrough.BeginInvoke(OnStartTransfer, new object[] {this, e});
              while (!ar.IsCompleted)
                FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
              invokeThrough.EndInvoke(ar);
              
            }
          }
          else
            OnStartTransfer(this, e);
        } catch (Exception ex) {
          FileTransfer.ProtocolException ipe = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
          if (OnError != null) {
            FireError(ipe.GetErrorCode(), ipe.GetMessageText());
          }
          engine.RaiseError(ipe);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone) {
      if (OnTransfer != null) {
        HtmlmailerTransferEventArgs e = new HtmlmailerTransferEventArgs();
        e.Charset = ((FileTransfer.IEngineAccess)engine).GetCharset();
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._PercentDone = percentDone;
        try {
          if (invokeThrough != null && invokeThrough.InvokeRequired) {
            IAsyncResult ar;
            lock (syncLock) {
              ar = invokeThrough.BeginInvoke(OnTransfer, new object[] {this, e});
              while (!ar.IsCompleted)
                FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
              invokeThrough.EndInvoke(ar);
              
            }
          }
          else
            OnTransfer(this, e);
        } catch (Exception ex) {
          FileTransfer.ProtocolException ipe = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
          if (OnError != null) {
            FireError(ipe.GetErrorCode(), ipe.GetMessageText());
          }
          engine.RaiseError(ipe);
        }
      }
    }

    /// <summary>
    ///   The paths of files to attach to the message.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("HTMLMailer")]
    [Description("The paths of files to attach to the message.")]
    public FileAttachmentList Attachments{
      get {
        try {
          // Each read builds a new FileAttachmentList around the engine's WaitRemaining() value
          // with false as the second argument. Failures surface as BribeNexException, not the
          // Htmlmailer variant.
          return new FileAttachmentList(engine.WaitRemaining(), false);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexException(exc);
        }
      }
    }
    /// <summary>
    ///   A set of properties related to firewall access.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("HTMLMailer")]
    [Description("A set of properties related to firewall access.")]
    [Browsable(true)]
    public Firewall Firewall{
      get {
        try {
          // The ProxySocketClient cast selects that GetSettings. A null settings object yields a
          // null Firewall, and any other value is wrapped in a new Firewall on each read.
          FileTransfer.ConnectionOptions ret = ((FileTransfer.ProxySocketClient) engine).GetSettings();
          return ret == null ? null : new Firewall(ret);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          // Null is passed through as null. Otherwise the engine receives the settings object
          // unwrapped from the Firewall wrapper.
          engine.SetSettings((value == null) ? null : value.Unwrap());
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }

    /// <summary>
    /// Follows the designer's ShouldSerialize&lt;Property&gt; naming pattern: Firewall is
    /// serialized only when its getter returns non-null, and any exception from that getter
    /// propagates out of this check.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return this.Firewall != null;
    }

    /// <summary>
    ///   The embedded images in the HTML message.
    /// </summary>
    [Description("The embedded images in the HTML message.")]
    [Category("HTMLMailer")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    public HTMLImageList Images{
      get {
        try {
          // Each read wraps the engine's GetProtocolTimeout() value in a new HTMLImageList, with
          // the same error mapping as Attachments.
          return new HTMLImageList(engine.GetProtocolTimeout(), false);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexException(exc);
        }
      }
    }
    /// <summary>
    ///   The collection of recipients of the message.
    /// </summary>
    [Category("HTMLMailer")]
    [Description("The collection of recipients of the message.")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public MessageRecipientList MessageRecipients{
      get {
        try {
          // The SmtpSession cast selects the GetProtocolLength overload whose result backs a new
          // MessageRecipientList on every read.
          return new MessageRecipientList(((FileTransfer.SmtpSession)engine).GetProtocolLength(), false);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexException(exc);
        }
      }
    }
    /// <summary>
    ///   Used when connecting to the mail server.
    /// </summary>
    [Category("HTMLMailer")]
    [Description("Used when connecting to the mail server.")]
    [DefaultValue(HtmlmailerAuthMechanisms.amUserPassword)]
    [Browsable(true)]
    public HtmlmailerAuthMechanisms AuthMechanism{
      get {
        try {
          // The getter casts the integer from IsTracking to the enum, and the setter sends the
          // enum's integer through SetMode.
          return (HtmlmailerAuthMechanisms)(engine.IsTracking());
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetMode((int)value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   A comma separated list of addresses for blind carbon copies (optional).
    /// </summary>
    [Category("HTMLMailer")]
    [Description("A comma separated list of addresses for blind carbon copies (optional).")]
    [DefaultValue("")]
    [Browsable(true)]
    public string BCc{
      get {
        try {
          // Read through GetArg2 on the engine. The setter below writes through the SmtpSession
          // cast's SetArg2.
          return engine.GetArg2();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          ((FileTransfer.SmtpSession)engine).SetArg2(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   A comma separated list of addresses for carbon copies (optional).
    /// </summary>
    [DefaultValue("")]
    [Description("A comma separated list of addresses for carbon copies (optional).")]
    [Category("HTMLMailer")]
    [Browsable(true)]
    public string Cc{
      get {
        try {
          // Cc goes straight to the engine's Arg1 accessors, which the constructor initialised to
          // "".
          return engine.GetArg1();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetArg1(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   Used to send additional commands directly to the server.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("HTMLMailer")]
    [DefaultValue("")]
    [Description("Used to send additional commands directly to the server.")]
    [Browsable(false)]
    public string Command{
      get {
        try {
          // The getter always returns "". Only the setter reaches the engine, through
          // SetStatusMessage.
          return "";
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetStatusMessage(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   Shows whether the component is connected.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("HTMLMailer")]
    [Description("Shows whether the component is connected.")]
    [DefaultValue(false)]
    [Browsable(false)]
    public bool Connected{
      get {
        try {
          // The getter reports ResetState() and the setter passes the flag to SetActive3. Connect
          // and Disconnect are separate methods further down.
          return engine.ResetState();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetActive3(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   Email address to send to which to send a delivery notification.
    /// </summary>
    [DefaultValue("")]
    [Description("Email address to send to which to send a delivery notification.")]
    [Browsable(true)]
    [Category("HTMLMailer")]
    public string DeliveryNotificationTo{
      get {
        try {
          // DeliveryNotificationTo is stored through the engine's HashValue accessors.
          return engine.GetHashValue();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetHashValue(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The email address of the sender (required).
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("HTMLMailer")]
    [Description("The email address of the sender (required).")]
    public string From{
      get {
        try {
          // From is stored through the engine's HostName accessors, initialised to "" by the
          // constructor.
          return engine.GetHostName();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetHostName(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The path to a local HTML file.
    /// </summary>
    [Description("The path to a local HTML file.")]
    [DefaultValue("")]
    [Browsable(true)]
    [Category("HTMLMailer")]
    public string HTMLFile{
      get {
        try {
          // The getter reads GetProtocolLength on the engine directly, without the SmtpSession
          // cast used by MessageRecipients, and the setter writes through SetStylesheetPath.
          return engine.GetProtocolLength();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetStylesheetPath(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The current status of the component.
    /// </summary>
    [Description("The current status of the component.")]
    [DefaultValue(true)]
    [Category("HTMLMailer")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    public bool Idle{
      get {
        try {
          // Read-only: there is no setter, and the value comes from the SmtpSession cast's
          // GetProtocolBuffer.
          return ((FileTransfer.SmtpSession)engine).GetProtocolBuffer();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   Importance of the mail message (optional).
    /// </summary>
    [Browsable(true)]
    [DefaultValue(HtmlmailerImportances.miUnspecified)]
    [Description("Importance of the mail message (optional).")]
    [Category("HTMLMailer")]
    public HtmlmailerImportances Importance{
      get {
        try {
          // The integer from GetEncryptionMode is cast to HtmlmailerImportances, and the setter
          // writes the enum's integer.
          return (HtmlmailerImportances)(engine.GetEncryptionMode());
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetEncryptionMode((int)value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The last reply from the server.
    /// </summary>
    [DefaultValue("")]
    [Category("HTMLMailer")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The last reply from the server.")]
    [Browsable(true)]
    [ReadOnly(true)]
    public string LastReply{
      get {
        try {
          // Read-only and hidden from designer serialization. The text comes from the engine's
          // IsSuspended accessor.
          return engine.IsSuspended();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
    /// </summary>
    [Category("HTMLMailer")]
    [DefaultValue("")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    public string LocalHost{
      get {
        try {
          // LocalHost is stored through the engine's RemoteHost accessors and is hidden from
          // designer serialization.
          return engine.GetRemoteHost();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetRemoteHost(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The server port for SMTP (default 25).
    /// </summary>
    [DefaultValue(25)]
    [Browsable(false)]
    [Category("HTMLMailer")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The server port for SMTP (default 25).")]
    public int MailPort{
      get {
        try {
          // The getter reads GetAttempt and the setter calls LogNumber with the port value. The
          // constructor does not set this value.
          return engine.GetAttempt();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.LogNumber(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The name or address of a mail server (mail relay).
    /// </summary>
    [Category("HTMLMailer")]
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The name or address of a mail server (mail relay).")]
    public string MailServer{
      get {
        try {
          // The getter reads GetDestination, while the setter and the constructor's default both
          // go through SetFolder.
          return engine.GetDestination();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetFolder(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   Date of the mail message (optional).
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Date of the mail message (optional).")]
    [DefaultValue("*")]
    [Category("HTMLMailer")]
    public string MessageDate{
      get {
        try {
          // MessageDate and MessageId below each pair a Get and Set accessor on the engine,
          // PrimaryDevice and SecondaryDevice respectively. The constructor sets neither.
          return engine.GetPrimaryDevice();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetPrimaryDevice(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The HTML version of the message.
    /// </summary>
    [Browsable(true)] 
    [Category("HTMLMailer")]
    [Description("The HTML version of the message.")]
    [DefaultValue("")]
    public string MessageHTML{
      get {
        try {
          // The getter reads GetProtocolRetry, and the setter and the constructor's "" default go
          // through SetSourceDir.
          return engine.GetProtocolRetry();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetSourceDir(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The Message Identifier for the message.
    /// </summary>
    [Category("HTMLMailer")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("The Message Identifier for the message.")]
    [DefaultValue("*")]
    public string MessageId{
      get {
        try {
          return engine.GetSecondaryDevice();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetSecondaryDevice(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The plain text version of the message.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [Category("HTMLMailer")]
    [Description("The plain text version of the message.")]
    public string MessageText{
      get {
        try {
          // The getter reads GetProtocolPosition and the setter writes SetArg2, both on the engine
          // without a cast.
          return engine.GetProtocolPosition();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetArg2(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   An RFC 822 compliant string consisting of extra headers.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("HTMLMailer")]
    [DefaultValue("")]
    [Description("An RFC 822 compliant string consisting of extra headers.")]
    [Browsable(false)]
    public string OtherHeaders{
      get {
        try {
          // OtherHeaders is kept through the engine's CurrentPath accessors and is hidden from
          // designer serialization.
          return engine.GetCurrentPath();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetCurrentPath(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   Controls the behavior of the MessageHTML property.
    /// </summary>
    [DefaultValue(true)]
    [Browsable(true)]
    [Description("Controls the behavior of the MessageHTML property.")]
    [Category("HTMLMailer")]
    public bool ParseHTML{
      get {
        try {
          // The getter reads GetTargetDir directly on the engine, and the setter writes
          // SetUseWriter, which the constructor set to true.
          return engine.GetTargetDir();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetUseWriter(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   A password for logon to the MailServer.
    /// </summary>
    [Category("HTMLMailer")]
    [DefaultValue("")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("A password for logon to the MailServer.")]
    public string Password{
      get {
        try {
          // Both accessors use the SmtpSession cast, which selects TargetDir overloads distinct
          // from the direct call in ParseHTML.
          return ((FileTransfer.SmtpSession)engine).GetTargetDir();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          ((FileTransfer.SmtpSession)engine).SetTargetDir(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   Priority of the mail message (optional).
    /// </summary>
    [Category("HTMLMailer")]
    [DefaultValue(HtmlmailerPriorities.epUnspecified)]
    [Browsable(true)]
    [Description("Priority of the mail message (optional).")]
    public HtmlmailerPriorities Priority{
      get {
        try {
          // Priority maps to the engine's CompressionMode as an integer in both directions.
          return (HtmlmailerPriorities)(engine.GetCompressionMode());
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetCompressionMode((int)value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   Email address to send a read receipt to.
    /// </summary>
    [Browsable(true)]
    [Category("HTMLMailer")]
    [Description("Email address to send a read receipt to.")]
    [DefaultValue("")]
    public string ReadReceiptTo{
      get {
        try {
          // ReadReceiptTo is stored through the engine's RootDir accessors, initialised to "" by
          // the constructor.
          return engine.GetRootDir();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetRootDir(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   A mail address to which to reply (optional).
    /// </summary>
    [Category("HTMLMailer")]
    [Description("A mail address to which to reply (optional).")]
    [DefaultValue("")]
    [Browsable(true)]
    public string ReplyTo{
      get {
        try {
          // The getter reads GetLocalName, while the setter and the constructor's default use
          // SetServerAddress.
          return engine.GetLocalName();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetServerAddress(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   A comma separated list of addresses for destinations (required).
    /// </summary>
    [DefaultValue("")]
    [Description("A comma separated list of addresses for destinations (required).")]
    [Category("HTMLMailer")]
    [Browsable(true)]
    public string SendTo{
      get {
        try {
          // SendTo maps directly to the engine's Arg0 accessors.
          return engine.GetArg0();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetArg0(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   Sensitivity of the mail message (optional).
    /// </summary>
    [Category("HTMLMailer")]
    [Description("Sensitivity of the mail message (optional).")]
    [DefaultValue(HtmlmailerSensitivities.esUnspecified)]
    [Browsable(true)]
    public HtmlmailerSensitivities Sensitivity{
      get {
        try {
          // Sensitivity maps to the engine's VerifyMode as an integer in both directions.
          return (HtmlmailerSensitivities)(engine.GetVerifyMode());
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetVerifyMode((int)value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   The subject of the mail message (optional).
    /// </summary>
    [Description("The subject of the mail message (optional).")]
    [DefaultValue("")]
    [Category("HTMLMailer")]
    [Browsable(true)]
    public string Subject{
      get {
        try {
          // Subject maps to the engine's ServerPath accessors, which the constructor initialised
          // to "".
          return engine.GetServerPath();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetServerPath(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   A timeout for the component.
    /// </summary>
    [Description("A timeout for the component.")]
    [DefaultValue(60)]
    [Browsable(true)]
    [Category("HTMLMailer")]
    public int Timeout{
      get {
        try {
          // Reads through the TraceRecorder cast's GetAttempts, while the setter calls SetAttempts
          // directly, as the constructor does with 60.
          return ((FileTransfer.TraceRecorder)engine).GetAttempts();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          engine.SetAttempts(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    /// <summary>
    ///   A user identifier to login as in the MailServer.
    /// </summary>
    [Category("HTMLMailer")]
    [DefaultValue("")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("A user identifier to login as in the MailServer.")]
    public string User{
      get {
        try {
          // Both accessors use the SmtpSession cast, which selects the overloads of
          // GetProtocolPosition and SetSourceDir distinct from those behind MessageText and
          // MessageHTML.
          return ((FileTransfer.SmtpSession)engine).GetProtocolPosition();
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
      set {
        try {
          ((FileTransfer.SmtpSession)engine).SetSourceDir(value);
        }catch(FileTransfer.ProtocolException exc) {
          throw new BribeNexHtmlmailerException(exc);
        }
      }
    }
    
  /// <summary>
  /// Adds a file to the Attachments collection to be applied to the Message.
  /// </summary>
  /// <param name="fileName">The filename (with optional path) of the file to be added.  </param>
  public void AddAttachment(string fileName) {
    
    // Every public method starts with this step: if licensing was not settled in the constructor,
    // the current runtimeLicense, possibly null, is saved under slot 42 once and the flag is set.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    try {
        // The file name is handed to AddText unchanged, and any path checks are left to the
        // engine.
        engine.AddText(fileName);
      }catch(FileTransfer.ProtocolException exc) {
        throw new BribeNexHtmlmailerException(exc);
      }
  }

  /// <summary>
  /// Sets or retrieves a configuration setting.
  /// </summary>
  /// <param name="configurationString">The configuration string to process.  </param>
  /// <returns>The value of the configuration setting.</returns>
  public string Config(string configurationString) {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    // A string equal to table entry 411942 is answered with ConfigDefaults.GetBuildInfo() and
    // never reaches the engine. Every other string goes to the engine's IEngineAccess.Config.
    if (configurationString == StringTable.StringTable.Get(411942)) {
      return FileTransfer.ConfigDefaults.GetBuildInfo();
    }
    try {
        return ((FileTransfer.IEngineAccess)engine).Config(configurationString);
      }catch(FileTransfer.ProtocolException exc) {
        throw new BribeNexHtmlmailerException(exc);
      }
  }

  /// <summary>
  /// Connect to a message transfer service.
  /// </summary>
  public void Connect() {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    try {
      // Engine failures surface as BribeNexHtmlmailerException, and progress arrives through
      // FireConnectionStatus and FirePITrail.
      engine.Connect();
    }catch(FileTransfer.ProtocolException exc) {
      throw new BribeNexHtmlmailerException(exc);
    }
  }

  /// <summary>
  /// Disconnect from the MailServer.
  /// </summary>
  public void Disconnect() {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    // Uses the SmtpSession cast's CaptureStartTicks, whereas Interrupt calls CaptureStartTicks on
    // the engine directly.
    try {
        ((FileTransfer.SmtpSession)engine).CaptureStartTicks();
      }catch(FileTransfer.ProtocolException exc) {
        throw new BribeNexHtmlmailerException(exc);
      }
  }

  /// <summary>
  /// This method processes events from the internal message queue.
  /// </summary>
  public void DoEvents() {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    // Delegates to WaitBriefly through the TraceRecorder cast.
    try {
        ((FileTransfer.TraceRecorder)engine).WaitBriefly();
      }catch(FileTransfer.ProtocolException exc) {
        throw new BribeNexHtmlmailerException(exc);
      }
  }

  /// <summary>
  /// Interrupt the current operation.
  /// </summary>
  public void Interrupt() {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    try {
        // Calls CaptureStartTicks on the engine without a cast, unlike Disconnect.
        engine.CaptureStartTicks();
      }catch(FileTransfer.ProtocolException exc) {
        throw new BribeNexHtmlmailerException(exc);
      }
  }

  /// <summary>
  /// Processes a directory containing message files using the current configuration.
  /// </summary>
  /// <param name="queueDir">The absolute path to the directory containing the message files.  </param>
  public void ProcessQueue(string queueDir) {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    try {
      // The directory path goes to PutFiles unchanged, and the engine's ProtocolException becomes
      // BribeNexHtmlmailerException.
      engine.PutFiles(queueDir);
    }catch(FileTransfer.ProtocolException exc) {
      throw new BribeNexHtmlmailerException(exc);
    }
  }

  /// <summary>
  /// Saves the message to a queue by writing its contents to a file within the specified queue directory.
  /// </summary>
  /// <param name="queueDir">The absolute path to the queue directory.  </param>
  /// <returns>The path to the message in the queue.</returns>
  public string Queue(string queueDir) {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    try {
        // The string returned by the SmtpSession cast's GetUniqueFileName is returned as the
        // queued message path.
        return ((FileTransfer.SmtpSession)engine).GetUniqueFileName(queueDir);
      }catch(FileTransfer.ProtocolException exc) {
        throw new BribeNexHtmlmailerException(exc);
      }
  }

  /// <summary>
  /// Resets all headers, addressing and so on.  Call this between sending sessions.
  /// </summary>
  public void ResetHeaders() {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    // Calls GetInitialPayload through the SmtpSession cast and discards its result.
    try {
        ((FileTransfer.SmtpSession)engine).GetInitialPayload();
      }catch(FileTransfer.ProtocolException exc) {
        throw new BribeNexHtmlmailerException(exc);
      }
  }

  /// <summary>
  /// Sends an email message.
  /// </summary>
  public void Send() {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    try {
      // The whole send runs through this call, and any ProtocolException is rethrown as
      // BribeNexHtmlmailerException.
      engine.Reset();
    }catch(FileTransfer.ProtocolException exc) {
      throw new BribeNexHtmlmailerException(exc);
    }
  }

  /// <summary>
  /// Loads the message HTML directly from a stream.
  /// </summary>
  /// <param name="messageStream">A stream that contains the HTML.  </param>
  public void SetMessageHTMLStream(System.IO.Stream messageStream) {
    
    // Same one-time license step as the other methods.
    if (!licenseChecked) {
      FileTransfer.LicenseStore.SaveKey(42, typeof(Htmlmailer), runtimeLicense); 
      licenseChecked = true;
    }
    try {
        // The cast goes through StreamWrapper's conversion from Stream, which wraps any stream.
        engine.SetInputStream2((FileTransfer.StreamWrapper)messageStream);
      }catch(FileTransfer.ProtocolException exc) {
        throw new BribeNexHtmlmailerException(exc);
      }
  }
  }
}
