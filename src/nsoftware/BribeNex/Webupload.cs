/*
 * Wraps a WebUploadSession in a designer-friendly Component: the session's settings become
 * properties, its operations become methods, and its callbacks become events. The constructor
 * creates the session, gives it a reference to this instance and the shared event lock, fills in
 * its default settings and then checks the license. Methods that were not covered by that check
 * verify the license on their first call. Every accessor and method forwards to the session and
 * rethrows a ProtocolException as a BribeNex exception type. The public Fire methods raise the
 * events, can marshal a handler call onto a Windows Forms control's thread, and send handler
 * failures to OnError and to the session.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FileTransfer;

namespace nsoftware.BribeNex {

    /// <summary>
    /// The LicenseProvider attribute names the provider that LicenseManager.Validate asks for a
    /// license in the constructor. The DefaultEvent attribute makes OnUploadProgress the event a
    /// designer selects by default for this component.
    /// </summary>
    [LicenseProvider(typeof(WebuploadExtraValues))]
    [DefaultEvent("OnUploadProgress")]
    public class Webupload : Component, IUploadEngine {
        /// <summary>
        /// Holds every setting and does the transfers; all properties and methods below delegate to
        /// it. It is created in the constructor before anything else reads it, and it is disposed
        /// in ReleaseResources.
        /// </summary>
        private WebUploadSession session;
        /// <summary>
        /// The same object is passed into the session and is held by every Fire method while it
        /// polls a marshalled handler call for completion.
        /// </summary>
        private Object eventLock;
        /// <summary>
        /// Runtime key from the constructor, from the RuntimeLicense setter, or loaded by the
        /// RuntimeLicense getter. The first-call check in each method passes this field, not the
        /// property, to LicenseStore.Verify, so the value can still be null there.
        /// </summary>
        private String runtimeLicense;
        /// <summary>
        /// Becomes true in design mode, after the constructor verifies an explicit key, or after
        /// the first successful check in a method. It stays false after the LicenseManager.Validate
        /// branch, so the first method call also runs LicenseStore.Verify.
        /// </summary>
        private bool licenseChecked;
        /// <summary>
        /// Set only by the constructor's final LicenseManager.Validate branch and kept so that
        /// ReleaseResources can dispose it.
        /// </summary>
        private License license = null;
        private static readonly object licenseContextLock = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        static private object CreateLicenseProbe()
        {
            object o = null;
            return o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static private object GetLicenseProbe()
        {
            try {
                return CreateLicenseProbe();
            }
            catch(Exception) {
                return null;
            }
        }



        /// <summary>
        ///  Creates a new Webupload instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Webupload() : this(null, null)
        {
        }

        /// <summary>
        ///  Creates a new Webupload instance with the given license key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Webupload(String rtk) : this(null, rtk)
        {
        }

        /// <summary>
        ///  Creates a new Webupload instance in a .NET container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Webupload(System.ComponentModel.IContainer container) : this(container, null)
        {
        }

        /// <summary>
        ///  Creates a new Webupload instance with the given license key in a .NET container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Webupload(System.ComponentModel.IContainer container, String rtk) {
            // Begin as unchecked; only the design-mode and explicit-key branches below set the
            // flag before construction ends.
            licenseChecked = false;
            // Once added, the container owns the component and disposes it, and so the session,
            // when the container itself is disposed.
            if (container != null) container.Add(this);
            // A ProtocolException from any of the setters below ends the seeding early and is
            // swallowed. Settings not yet reached keep whatever the session started with, and
            // construction carries on to the license check.
            try {
                // The lock must exist before the session because the session constructor takes it
                // as an argument.
                eventLock = new Object();
                // The session receives this component and the lock; every property, method and
                // Fire method dereferences it afterwards.
                session = new WebUploadSession(this, eventLock);
                // Fills in defaults: empty strings for the text settings, 0 for the auth scheme,
                // redirect mode and transfer limit, and 60 for the value that Timeout reads back.
                // The string defaults, Timeout and TransferredDataLimit match their properties'
                // DefaultValue attributes, which designers compare against when deciding what to
                // serialize.
                session.SetAccept("");
                session.SetAuthorization("");
                session.SetAuthScheme(0);
                session.SetFollowRedirects(0);
                session.SetOutputPath2("");
                session.SetPassword("");
                session.SetAttempts(60);
                ((TransferBase)session).SetTransferLimit(0L);
                session.SetUrl("");
                session.SetUser("");
            }
            catch (ProtocolException) {}
            // At design time there is no runtime key to check. The instance is marked as checked
            // and the constructor returns before any license work.
            if(IEngineAccess.IsDesignMode()) {
              licenseChecked = true;
              return; //GUI Design-time
            }
            // An explicit key is stored first, so the RuntimeLicense getter returns it without
            // loading the saved key, and then it is verified. If Verify throws, the exception
            // leaves the constructor and licenseChecked stays false.
            if (rtk != null) {
              runtimeLicense = rtk;
              LicenseStore.Verify(51, typeof(Webupload), rtk);
              licenseChecked = true;
            }
            else if(GetLicenseProbe() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode ==
              System.ComponentModel.LicenseUsageMode.Runtime) {
              lock(typeof(System.ComponentModel.LicenseManager)) {
                System.ComponentModel.LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
                try {
                  System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
                  System.ComponentModel.LicenseManager.LockContext(licenseContextLock);
                  System.ComponentModel.LicenseManager.Validate(typeof(Webupload), this);
                }
                  catch(Exception) {}
                finally {
                    System.ComponentModel.LicenseManager.UnlockContext(licenseContextLock);
                    System.ComponentModel.LicenseManager.CurrentContext = oldContext;
                }
              }
            }
            else {
              // LicenseManager.Validate asks the class's LicenseProvider for a license and throws
              // LicenseException if none is granted. The returned license is kept only for
              // disposal. licenseChecked is left false here, so the first method call still runs
              // LicenseStore.Verify.
              license = System.ComponentModel.LicenseManager.Validate(typeof(Webupload), this);
            }
        }

        /// <summary>
        /// Releases what the constructor acquired: the LicenseManager license if that branch
        /// produced one, and then the session. The license reference is cleared after it is
        /// disposed, so a repeated call skips it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseResources() {
            if (license != null) {
                license.Dispose();
                license = null;
            }
            if (session != null) {
                session.Dispose();
            }
        }

        /// <summary>
        ///  Runtime license key (derived automatically from the development license).
        /// </summary>
        [Category("WebUpload")]
        [DefaultValue("")]
        [Browsable(false)]
        [Description("Runtime license key (derived automatically from the development license).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public string RuntimeLicense {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            // A non-empty cached key is returned at once; the saved key is looked up only when the
            // field is null or empty.
            if (runtimeLicense != null && runtimeLicense.Length > 0) return runtimeLicense;
            // Any exception from loading the saved key is swallowed and the field keeps its
            // previous value, so a failed lookup never surfaces from this getter.
            try {
              int keyState = 0;
              runtimeLicense = LicenseStore.GetSavedKey(51, typeof(Webupload), ref keyState);
            }
            catch(Exception) {}
            // Null becomes an empty string, so callers and the property grid never receive null.
            return (runtimeLicense != null) ? runtimeLicense : "";
          }
          // Null or empty values leave the stored key as it is. A value equal to string-table
          // entry 19368 is first assigned and then replaced by null, so the next get loads the
          // saved key again.
          [MethodImpl(MethodImplOptions.NoInlining)]
          set { if (value != null && value.Length > 0) runtimeLicense = value; if(value == StringTable.StringTable.Get(19368)) runtimeLicense = null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing){
          try {
  	        ReleaseResources();
          } finally {
            base.Dispose(disposing);
          }
        }

        /// <summary>
        ///  Information about the component.
        /// </summary>
        [ParenthesizePropertyName(true)]
        [Description("Information about the component. Click to visit the product web page.")]
        [DefaultValue("IP*Works! V9 - www.vendor.example")]
        [Editor(typeof(AboutWebuploadTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string About {
          // The getter always returns the same string-table entry, and the empty setter discards
          // anything assigned, so writing to About has no effect.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get { return StringTable.StringTable.Get(112638); }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set { }
        }

        #region Events

        /// <summary>
        /// Each event below has its own delegate and event-args type. Events are raised only
        /// through the matching public Fire method, and each Fire method returns without building
        /// args when no handler is attached.
        /// </summary>
        public delegate void OnConnectedHandler(object sender, WebuploadConnectedEventArgs e);
        /// <summary>
        ///  Fired immediately after a connection completes (or fails).
        /// </summary>
        #pragma warning disable
        [Description("Fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;
        #pragma warning restore

        public delegate void OnConnectionStatusHandler(object sender, WebuploadConnectionStatusEventArgs e);
        /// <summary>
        ///  Fired to indicate changes in connection state.
        /// </summary>
        #pragma warning disable
        [Description("Fired to indicate changes in connection state.")]
        public event OnConnectionStatusHandler OnConnectionStatus;
        #pragma warning restore

        public delegate void OnDisconnectedHandler(object sender, WebuploadDisconnectedEventArgs e);
        /// <summary>
        ///  Fired when a connection is closed.
        /// </summary>
        #pragma warning disable
        [Description("Fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;
        #pragma warning restore

        public delegate void OnEndTransferHandler(object sender, WebuploadEndTransferEventArgs e);
        /// <summary>
        ///  Fired when a document finishes transferring.
        /// </summary>
        #pragma warning disable
        [Description("Fired when a document finishes transferring.")]
        public event OnEndTransferHandler OnEndTransfer;
        #pragma warning restore

        /// <summary>
        /// Handlers receive errors passed directly to FireError and also failures thrown by any
        /// other event's handler, which the Fire methods wrap with code -1.
        /// </summary>
        public delegate void OnErrorHandler(object sender, WebuploadErrorEventArgs e);
        /// <summary>
        ///  Information about errors during data delivery.
        /// </summary>
        #pragma warning disable
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;
        #pragma warning restore

        public delegate void OnHeaderHandler(object sender, WebuploadHeaderEventArgs e);
        /// <summary>
        ///  Fired every time a header line comes in.
        /// </summary>
        #pragma warning disable
        [Description("Fired every time a header line comes in.")]
        public event OnHeaderHandler OnHeader;
        #pragma warning restore

        /// <summary>
        /// A handler can change the args' Accept value; FireRedirect copies it back to the caller's
        /// one-element array.
        /// </summary>
        public delegate void OnRedirectHandler(object sender, WebuploadRedirectEventArgs e);
        /// <summary>
        ///  Fired when a redirection is received from the server.
        /// </summary>
        #pragma warning disable
        [Description("Fired when a redirection is received from the server.")]
        public event OnRedirectHandler OnRedirect;
        #pragma warning restore

        public delegate void OnSetCookieHandler(object sender, WebuploadSetCookieEventArgs e);
        /// <summary>
        ///  Fired for every cookie set by the server.
        /// </summary>
        #pragma warning disable
        [Description("Fired for every cookie set by the server.")]
        public event OnSetCookieHandler OnSetCookie;
        #pragma warning restore

        public delegate void OnStartTransferHandler(object sender, WebuploadStartTransferEventArgs e);
        /// <summary>
        ///  Fired when a document starts transferring (after the headers).
        /// </summary>
        #pragma warning disable
        [Description("Fired when a document starts transferring (after the headers).")]
        public event OnStartTransferHandler OnStartTransfer;
        #pragma warning restore

        public delegate void OnStatusHandler(object sender, WebuploadStatusEventArgs e);
        /// <summary>
        ///  Fired when the HTTP status line is received from the server.
        /// </summary>
        #pragma warning disable
        [Description("Fired when the HTTP status line is received from the server.")]
        public event OnStatusHandler OnStatus;
        #pragma warning restore

        /// <summary>
        /// Transfer args carry the raw byte chunk together with the byte count and percentage.
        /// </summary>
        public delegate void OnTransferHandler(object sender, WebuploadTransferEventArgs e);
        /// <summary>
        ///  Fired while a document transfers (delivers document).
        /// </summary>
        #pragma warning disable
        [Description("Fired while a document transfers (delivers document).")]
        public event OnTransferHandler OnTransfer;
        #pragma warning restore

        public delegate void OnUploadProgressHandler(object sender, WebuploadUploadProgressEventArgs e);
        /// <summary>
        ///  Fired while the component is uploading files to the URL.
        /// </summary>
        #pragma warning disable
        [Description("Fired while the component is uploading files to the URL.")]
        public event OnUploadProgressHandler OnUploadProgress;
        #pragma warning restore

        #endregion

        #region Unique Properties
        /// <summary>
        /// When null, every handler runs directly on whichever thread calls a Fire method. When
        /// set, a call from another thread is posted to this control and the calling thread waits
        /// until the handler has finished.
        /// </summary>
        private System.Windows.Forms.Control invokeThrough = null;

        /// <summary>
        ///  If set to a valid Control, all event calls are synchronized through it.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        public System.Windows.Forms.Control InvokeThrough {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get { return this.invokeThrough; }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set { this.invokeThrough = value;  }
        }

        /// <summary>
        ///  Gets or sets an object that can be used to synchronize access to this component.
        /// </summary>
        [Browsable(false)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot {
          // The sync object lives in the session; both accessors only forward through the
          // session's IEngineAccess view, and the component keeps no copy.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get { return ((IEngineAccess)session).GetSyncRoot(); }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set { ((IEngineAccess)session).SetSyncRoot(value); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, string description) {
            // With no subscriber, no args object is built and nothing is marshalled.
            if (OnConnected != null) {
              WebuploadConnectedEventArgs e = new WebuploadConnectedEventArgs();
              // The args carry the session's charset as it is when the event fires, so a later
              // charset change does not affect an event already raised.
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._StatusCode = statusCode;
              e._Description = description;
              try {
                  // Marshal only if a control is set and the current thread is not the control's
                  // own. On the control's thread the handler is called directly, because waiting
                  // there for a posted call would block the very message loop that has to run it.
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      // Posts the handler to the control's message loop with the component as
                      // sender and the args as the second argument.
                      result = invokeThrough.BeginInvoke(OnConnected, new object[] {this, e});
                      // Completion is polled; between checks NetworkHelpers.WaitMonitor is called
                      // on eventLock with the value 10 while this thread holds the lock.
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      // EndInvoke finishes the posted call and rethrows on this thread any
                      // exception the handler threw on the control's thread, so it reaches the
                      // catch below just as a direct call's exception would.
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnConnected(this, e);
                  }
              }
              catch(Exception ex) {
                  // Every Fire method uses the same code -1 and the same message prefix for a
                  // handler failure, so OnError subscribers cannot tell which event's handler
                  // threw except from the message text.
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      // The failure reaches application code only through OnError, carrying the
                      // wrapped code and message text.
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  // The session is told about the failure whether or not an OnError handler
                  // exists.
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
            if (OnConnectionStatus != null) {
              WebuploadConnectionStatusEventArgs e = new WebuploadConnectionStatusEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._ConnectionEvent = connectionEvent;
              e._StatusCode = statusCode;
              e._Description = description;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnConnectionStatus, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnConnectionStatus(this, e);
                  }
              }
              catch(Exception ex) {
                  // A throwing status handler is reported like any other handler failure and does
                  // not stop the Fire call from returning normally.
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, string description) {
            if (OnDisconnected != null) {
              WebuploadDisconnectedEventArgs e = new WebuploadDisconnectedEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._StatusCode = statusCode;
              e._Description = description;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnDisconnected, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnDisconnected(this, e);
                  }
              }
              catch(Exception ex) {
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireEndTransfer(int direction) {
            if (OnEndTransfer != null) {
              WebuploadEndTransferEventArgs e = new WebuploadEndTransferEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._Direction = direction;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnEndTransfer, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnEndTransfer(this, e);
                  }
              }
              catch(Exception ex) {
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            if (OnError != null) {
              WebuploadErrorEventArgs e = new WebuploadErrorEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._ErrorCode = errorCode;
              e._Description = description;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnError, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnError(this, e);
                  }
              }
              catch(Exception ex) {
                  // Same code -1 wrapping as in the other Fire methods, but only the session is
                  // told.
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireHeader(string field, string value) {
            if (OnHeader != null) {
              WebuploadHeaderEventArgs e = new WebuploadHeaderEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._Field = field;
              e._Value = value;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnHeader, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnHeader(this, e);
                  }
              }
              catch(Exception ex) {
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireRedirect(string location, bool[] accept) {
            if (OnRedirect != null) {
              WebuploadRedirectEventArgs e = new WebuploadRedirectEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._Location = location;
              // Precondition: accept must be a non-null array with at least one element. It is
              // read before the try block, so a null or empty array throws straight to the caller
              // instead of reaching OnError.
              e._Accept = accept[0];
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnRedirect, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnRedirect(this, e);
                  }
              }
              catch(Exception ex) {
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
              // The copy-back happens after the try/catch, so the caller sees whatever Accept the
              // handler set, even if the handler threw afterwards. For example, if the caller
              // passes {false} and the handler sets Accept to true, accept[0] becomes true. With
              // no handler attached, the array is left as passed.
              accept[0] = e._Accept;
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
            if (OnSetCookie != null) {
              WebuploadSetCookieEventArgs e = new WebuploadSetCookieEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._Name = name;
              e._Value = value;
              e._Expires = expires;
              e._Domain = domain;
              e._Path = path;
              e._Secure = secure;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnSetCookie, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnSetCookie(this, e);
                  }
              }
              catch(Exception ex) {
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStartTransfer(int direction) {
            if (OnStartTransfer != null) {
              WebuploadStartTransferEventArgs e = new WebuploadStartTransferEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._Direction = direction;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnStartTransfer, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnStartTransfer(this, e);
                  }
              }
              catch(Exception ex) {
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStatus(string HTTPVersion, int statusCode, string description) {
            if (OnStatus != null) {
              WebuploadStatusEventArgs e = new WebuploadStatusEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._HTTPVersion = HTTPVersion;
              e._StatusCode = statusCode;
              e._Description = description;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnStatus, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnStatus(this, e);
                  }
              }
              catch(Exception ex) {
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
            if (OnTransfer != null) {
              WebuploadTransferEventArgs e = new WebuploadTransferEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._Direction = direction;
              e._BytesTransferred = bytesTransferred;
              e._PercentDone = percentDone;
              e._TextB = text;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnTransfer, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnTransfer(this, e);
                  }
              }
              catch(Exception ex) {
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
          }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireUploadProgress(int percentDone) {
            if (OnUploadProgress != null) {
              WebuploadUploadProgressEventArgs e = new WebuploadUploadProgressEventArgs();
              e.Charset = ((IEngineAccess)session).GetCharset();
              e._PercentDone = percentDone;
              try {
                  if (invokeThrough != null && invokeThrough.InvokeRequired) {
                    lock(eventLock) {
                      IAsyncResult result;
                      result = invokeThrough.BeginInvoke(OnUploadProgress, new object[] {this, e});
                      while (!result.IsCompleted) {
                          NetworkHelpers.WaitMonitor(eventLock, 10);
                      }
                      this.invokeThrough.EndInvoke(result);
                    }
                  }
                  else {
                      OnUploadProgress(this, e);
                  }
              }
              catch(Exception ex) {
                  ProtocolException iex = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                  if (OnError != null) {
                      FireError(iex.GetErrorCode(), iex.GetMessageText());
                  }
                  session.ReportEventError(iex);
              }
          }
        }

        #endregion    

        #region Properties

        /// <summary>
        ///  Collection of cookies.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [Description("Collection of cookies.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HTTPCookieList Cookies {
          // Each read wraps the session's cookie data in a new HTTPCookieList, so two reads return
          // two distinct list objects.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return new HTTPCookieList(session.GetCookies(), false);
            } catch(ProtocolException ex) {
                // Unlike most properties, the collection getters wrap errors in BribeNexException
                // rather than BribeNexWebuploadException.
                throw new nsoftware.BribeNex.BribeNexException(ex);
            }
          }
        }

        /// <summary>
        ///  Form variables for the current request.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [Description("Form variables for the current request.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormVarList FormVars {
          // Each read builds a new FormVarList over the session's fields and passes false as the
          // second argument, as Cookies and FileVars do.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return new FormVarList(session.GetFields(), false);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexException(ex);
            }
          }
        }

        /// <summary>
        ///  Collection of headers returned from the last request.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [Description("Collection of headers returned from the last request.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public HeaderList ParsedHeaders {
          // Unlike the other collection getters, this one passes true as the HeaderList
          // constructor's second argument.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return new HeaderList(session.GetHeaders(), true);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexException(ex);
            }
          }
        }

        /// <summary>
        ///  File variables for the current request.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [Description("File variables for the current request.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FileVarList FileVars {
          // A new FileVarList over the session's files on every read; a ProtocolException is
          // rethrown as BribeNexException, as in the other collection getters.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return new FileVarList(session.GetFiles(), false);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexException(ex);
            }
          }
        }

        /// <summary>
        ///  A set of properties related to firewall access.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [Description("A set of properties related to firewall access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Firewall Firewall {
          // Reads the settings through the session's ProxySocketClient view. A null settings
          // object gives a null Firewall; otherwise a new wrapper is built on each read.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                ConnectionOptions fld = ((ProxySocketClient)session).GetSettings();
                return (fld == null) ? null : new Firewall(fld);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                // Null is handed to the session as null; otherwise the wrapper's underlying
                // settings object is unwrapped and stored.
                session.SetSettings((value == null) ? null : value.Unwrap());
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        /// Designers find ShouldSerialize methods by name, even private ones, and write Firewall
        /// into generated code only when this returns true. Reading the property here builds a
        /// wrapper and can throw BribeNexWebuploadException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall(){
          return (this.Firewall != null);
        }

        /// <summary>
        ///  A set of properties related to proxy access.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [Description("A set of properties related to proxy access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Proxy Proxy {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Same mapping as Firewall: a null session value gives a null Proxy, and anything
                // else is wrapped anew on each read.
                ConnectionSettings fld = session.GetProxy();
                return (fld == null) ? null : new Proxy(fld);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                // Assigning null passes null to the session; a wrapper is unwrapped before it is
                // stored.
                session.SetProxy((value == null) ? null : value.Unwrap());
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        /// Designer hook for Proxy, mirroring ShouldSerializeFirewall: the proxy is serialized only
        /// while the session returns non-null settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy(){
          return (this.Proxy != null);
        }

        /// <summary>
        ///  A list of acceptable MIME types for the request.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [Description("A list of acceptable MIME types for the request.")]
        public string Accept {
          // Accept and the simple properties that follow keep no state in the component. Each get
          // and set goes straight to the session, and a ProtocolException becomes
          // BribeNexWebuploadException.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return session.GetAccept();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetAccept(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The Authorization string to be sent to the server.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [Description("The Authorization string to be sent to the server.")]
        public string Authorization {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // The string is returned as the session holds it, without any formatting here.
                return session.GetAuthorization();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetAuthorization(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The authentication scheme to use when server authorization is required.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue(WebuploadAuthSchemes.authBasic)]
        [Description("The authentication scheme to use when server authorization is required.")]
        public WebuploadAuthSchemes AuthScheme {
          // The session stores the scheme as an int. The cast back to WebuploadAuthSchemes does
          // not check that the value is a defined member, so an unknown int comes back as an
          // undefined enum value rather than an exception.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return (WebuploadAuthSchemes) session.GetAuthScheme();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                // The enum's numeric value is what reaches the session, so the enum's numbering
                // must stay in step with the session's.
                session.SetAuthScheme((int) value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  Shows whether the component is connected.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        [Description("Shows whether the component is connected.")]
        public bool Connected {
          // The getter reads ResetState through the session's ProxySocketClient view, and the
          // setter calls SetActive3 with the requested value; the component keeps no flag of its
          // own.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return ((ProxySocketClient)session).ResetState();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetActive3(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  Content type for posts and puts.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Content type for posts and puts.")]
        public string ContentType {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Hidden from the property grid and designer serialization, so it is only set from
                // code.
                return session.GetContentType();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetContentType(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  Determines what happens when the server issues a redirect.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue(WebuploadFollowRedirects.frNever)]
        [Description("Determines what happens when the server issues a redirect.")]
        public WebuploadFollowRedirects FollowRedirects {
          // Like AuthScheme, the int from the session is cast without validation; the constructor
          // seeds 0 for this setting.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return (WebuploadFollowRedirects) session.GetFollowRedirects();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetFollowRedirects((int) value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The email address of the HTTP agent (optional).
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("The email address of the HTTP agent (optional).")]
        public string From {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Passed through unchanged; the empty-string default is declared here but not
                // seeded by the constructor.
                return session.GetFrom();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetFrom(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The current status of the component.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("The current status of the component.")]
        public bool Idle {
          // Read-only: there is no setter, and ReadOnly(true) also stops the property grid from
          // editing it.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return session.GetIdle();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The path to a local file for downloading.  If the file exists, it is overwritten.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [Description("The path to a local file for downloading.  If the file exists, it is overwritten.")]
        public string LocalFile {
          // The getter reads AttachCurrentThread through the session's ProtocolChannel view, and
          // the setter writes through SetOutputPath2, the same call the constructor seeds with an
          // empty string.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return ((ProtocolChannel)session).AttachCurrentThread();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetOutputPath2(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        public string LocalHost {
          // Both accessors use the session's RemoteHost getter and setter.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return session.GetRemoteHost();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetRemoteHost(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  Other headers as determined by the user (optional).
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Other headers as determined by the user (optional).")]
        public string OtherHeaders {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Whatever string is set is stored by the session unchanged; no parsing or
                // validation happens in the component.
                return session.GetOtherHeaders();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetOtherHeaders(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  A password if authentication is to be used.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [Description("A password if authentication is to be used.")]
        public string Password {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Stored by the session in plain form and returned unchanged by this getter.
                return session.GetPassword();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetPassword(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  Referer URL/document (optional).
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Referer URL/document (optional).")]
        public string Referer {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Hidden from the designer; the value is read from and written to the session
                // without change.
                return session.GetReferer();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetReferer(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The first line of the last server response.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("The first line of the last server response.")]
        public string StatusLine {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Read-only view of the session's stored status line; there is no setter.
                return session.GetStatusLine();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  A timeout for the component.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue(60)]
        [Description("A timeout for the component.")]
        public int Timeout {
          // Read through the session's TraceRecorder view and written with SetAttempts. The
          // constructor's SetAttempts(60) is what makes DefaultValue(60) true for a new instance.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return ((TraceRecorder)session).GetAttempts();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetAttempts(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The contents of the last response from the server.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("The contents of the last response from the server.")]
        public byte[] TransferredDataB {
          // Returns the bytes the session holds, with no charset decoding.
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                return session.GetTransferredData();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The contents of the last response from the server.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("The contents of the last response from the server.")]
        public string TransferredData {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Decodes the same bytes as TransferredDataB using the session's current charset
                // on every read, so the text depends on the charset at read time, not at transfer
                // time.
                return TextCodec.DecodeText(session.GetTransferredData(), ((IEngineAccess)session).GetCharset());
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The maximum of data to be transferred.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue(0L)]
        [Description("The maximum of data to be transferred.")]
        public long TransferredDataLimit {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // The getter calls the session directly, while the setter goes through its
                // TransferBase view, the same view the constructor uses to seed 0.
                return session.GetTransferLimit();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                ((TransferBase)session).SetTransferLimit(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The full set of headers as received from the server.
        /// </summary>
        [Browsable(false)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Description("The full set of headers as received from the server.")]
        public string TransferredHeaders {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Returns the session's header text as one string; ParsedHeaders gives the
                // collection form.
                return session.GetTransferredHeaders();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  The URL to post information to.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [Description("The URL to post information to.")]
        public string URL {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Upload takes no URL argument, while UploadTo passes its own parameter to the
                // session.
                return session.GetUrl();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetUrl(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }

        /// <summary>
        ///  A user name if authentication is to be used.
        /// </summary>
        [Browsable(true)]
        [Category("WebUpload")]
        [DefaultValue("")]
        [Description("A user name if authentication is to be used.")]
        public string User {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
            try {
                // Paired with Password; both are seeded with empty strings by the constructor.
                return session.GetUser();
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
            try {
                session.SetUser(value);
            } catch(ProtocolException ex) {
                throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
            }
          }
        }
        #endregion

        #region Methods
        /// <summary>
        ///  Adds a cookie to the request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCookie(string cookieName, string cookieValue) {
          // First-call license check shared by every method. LicenseStore.Verify runs with the
          // runtimeLicense field, which is null unless a key came from the constructor, the
          // RuntimeLicense setter or an earlier read of its getter. The flag is set only after
          // Verify returns, so a failed check is tried again on the next call.
          if (!licenseChecked) { LicenseStore.Verify(51, typeof(Webupload), runtimeLicense); licenseChecked = true; }
          try {
            // Errors from the session are rethrown as BribeNexWebuploadException here and in the
            // methods below.
            session.AddCookie(cookieName, cookieValue);
          } catch(ProtocolException ex) {
            throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
          }
        }

        /// <summary>
        ///  Sets the name of the file to be posted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddFileVar(string fileVar, string fileName) {
          // Passes the form variable name and file name to session.AddFile after the license
          // check, with no checks of either string here.
          if (!licenseChecked) { LicenseStore.Verify(51, typeof(Webupload), runtimeLicense); licenseChecked = true; }
          try {
            session.AddFile(fileVar, fileName);
          } catch(ProtocolException ex) {
            throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
          }
        }

        /// <summary>
        ///  Sets a form variable that may be used in the request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddFormVar(string varName, string varValue) {
          // Passes the name and value to session.AddField unchanged; duplicates are handled, or
          // not, by the session.
          if (!licenseChecked) { LicenseStore.Verify(51, typeof(Webupload), runtimeLicense); licenseChecked = true; }
          try {
            session.AddField(varName, varValue);
          } catch(ProtocolException ex) {
            throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
          }
        }

        /// <summary>
        ///  Set or retrieve a configuration setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Config(string configurationString) {
          if (!licenseChecked) { LicenseStore.Verify(51, typeof(Webupload), runtimeLicense); licenseChecked = true; }
          // An empty string is answered from ConfigDefaults.GetAll() without consulting the
          // session, though only after the license check. Any other string, including null, goes
          // to the session's Config.
          if (configurationString == "")
              return ConfigDefaults.GetAll();
          try {
            return ((IEngineAccess)session).Config(configurationString);
          } catch(ProtocolException ex) {
            throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
          }
        }

        /// <summary>
        ///  Processes events from the internal message queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoEvents() {
          if (!licenseChecked) { LicenseStore.Verify(51, typeof(Webupload), runtimeLicense); licenseChecked = true; }
          // Calls WaitBriefly through the session's TraceRecorder view; a ProtocolException is
          // rethrown as in the other methods.
          try {
            ((TraceRecorder)session).WaitBriefly();
          } catch(ProtocolException ex) {
            throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
          }
        }

        /// <summary>
        ///  Interrupts the current operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Interrupt() {
          if (!licenseChecked) { LicenseStore.Verify(51, typeof(Webupload), runtimeLicense); licenseChecked = true; }
          // Delegates to the session's Start method after the license check.
          try {
            session.Start();
          } catch(ProtocolException ex) {
            throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
          }
        }

        /// <summary>
        ///  Resets the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset() {
          if (!licenseChecked) { LicenseStore.Verify(51, typeof(Webupload), runtimeLicense); licenseChecked = true; }
          // Delegates to session.Reset; the component's own fields, such as InvokeThrough and the
          // license state, are not touched.
          try {
            session.Reset();
          } catch(ProtocolException ex) {
            throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
          }
        }

        /// <summary>
        ///  Performs multi-part form upload of all known information.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Upload() {
          if (!licenseChecked) { LicenseStore.Verify(51, typeof(Webupload), runtimeLicense); licenseChecked = true; }
          // Calls session.Continue with no arguments, so the upload uses whatever the session
          // already holds.
          try {
            session.Continue();
          } catch(ProtocolException ex) {
            throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
          }
        }

        /// <summary>
        ///  Performs multi-part form upload of all known information.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UploadTo(string URL) {
          if (!licenseChecked) { LicenseStore.Verify(51, typeof(Webupload), runtimeLicense); licenseChecked = true; }
          // Inside this method, URL refers to the parameter, which shadows the URL property; it is
          // passed to ContinueWith without being stored in the property.
          try {
            session.ContinueWith(URL);
          } catch(ProtocolException ex) {
            throw new nsoftware.BribeNex.BribeNexWebuploadException(ex);
          }
        }

        #endregion

    }
}
