/*
 * Exposes the HTTP engine FileTransfer.TransferBase as a System.ComponentModel component with
 * designer-visible properties, events and request methods. The constructor builds the engine
 * around a private lock object, seeds its defaults and then settles licensing through one of four
 * branches. Properties and methods forward to the engine and turn its ProtocolException into a
 * BribeNex exception, and the methods in the Methods region repeat a runtime key check until it
 * first succeeds. In the other direction, the engine calls the public Fire methods, which wrap the
 * arguments in event-args objects, can run the handlers on the InvokeThrough control's thread, and
 * send any handler exception through OnError and back to the engine.
 */
namespace nsoftware.BribeNex {
	using System;
	using System.IO;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Security.Permissions;

	/// <summary>
	/// The Http component is used to fetch and upload documents identified 
	///  by URLs.
	/// </summary>
	[System.ComponentModel.LicenseProviderAttribute(typeof(HttpExtraValues))]
	[System.ComponentModel.DefaultEvent("OnTransfer")]
	public class Http : System.ComponentModel.Component, FileTransfer.IHttpComponent
	{
		#region Event Handling

		/// <summary>
		/// Each delegate matches one event declared below; every Fire method passes this Http
		/// instance as the sender, with an args object it has just built.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, HttpConnectedEventArgs e);
        public delegate void OnConnectionStatusHandler(object sender, HttpConnectionStatusEventArgs e);
        public delegate void OnDisconnectedHandler(object sender, HttpDisconnectedEventArgs e);
        public delegate void OnEndTransferHandler(object sender, HttpEndTransferEventArgs e);
        public delegate void OnErrorHandler(object sender, HttpErrorEventArgs e);
        public delegate void OnHeaderHandler(object sender, HttpHeaderEventArgs e);
        public delegate void OnRedirectHandler(object sender, HttpRedirectEventArgs e);
        public delegate void OnSetCookieHandler(object sender, HttpSetCookieEventArgs e);
        public delegate void OnStartTransferHandler(object sender, HttpStartTransferEventArgs e);
        public delegate void OnStatusHandler(object sender, HttpStatusEventArgs e);
        public delegate void OnTransferHandler(object sender, HttpTransferEventArgs e);

		#endregion

		#region Private Fields

		/// <summary>
		/// Engine that holds every setting and performs the transfers; created once in the
		/// constructor with this component and m_sync, used by every property, method and Fire
		/// method, and disposed by CleanupResources. In a constructed instance it is null only if
		/// the TransferBase constructor threw a ProtocolException, which the constructor swallows.
		/// </summary>
		FileTransfer.TransferBase m_iObj;
		/// <summary>
		/// Lock object handed to the engine at construction and locked by each Fire method while it
		/// waits for a handler run through InvokeThrough; it is separate from the SyncRoot value,
		/// which the engine keeps.
		/// </summary>
		object m_sync;
		/// <summary>
		/// Runtime license key, taken from the constructor's rtk argument or the RuntimeLicense
		/// setter, or loaded by the RuntimeLicense getter. Whatever it holds when a method in the
		/// Methods region is first called, null included, is the value passed to
		/// ValidateRuntimeKey.
		/// </summary>
		string m_key = null;
		/// <summary>
		/// Whether runtime licensing is settled: set true by the constructor's runtime-instance and
		/// rtk branches, or by the first method in the Methods region whose ValidateRuntimeKey call
		/// returns without throwing; while false, each of those methods repeats the validation
		/// before using the engine.
		/// </summary>
		bool m_bRTK = false;
		/// <summary>
		/// License granted by LicenseManager.Validate in the constructor's last branch; the other
		/// branches leave it null, and CleanupResources disposes and clears it.
		/// </summary>
		System.ComponentModel.License m_lic = null;

		/// <summary>
		/// Key passed to both LicenseManager.LockContext and UnlockContext; the unlock must use the
		/// same object as the lock, and being static it is shared by all instances.
		/// </summary>
		static readonly object m_licenseLock = new object();

		#endregion

		#region Constructors

        /// <summary>
        /// Parameterless constructor: no container and no runtime key, so licensing falls to the
        /// runtime-instance check or to LicenseManager.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Http() : this(null, null) {}

        /// <summary>
        /// Supplies a runtime key without a container; unless the engine class reports a runtime
        /// instance, the key is validated during construction, and any exception from that
        /// validation escapes the constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Http(string rtk) : this(null, rtk) {}

        /// <summary>
        /// Registers the component with a container but gives no runtime key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Http(System.ComponentModel.IContainer container) : this(container, null) {}

        /// <summary>
        /// Main constructor, reached by the other three with nulls for what they lack. The engine
        /// is created and seeded first, then exactly one licensing branch runs: the first whose
        /// condition holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Http(System.ComponentModel.IContainer container, string rtk) {
			// Starts unsettled; only the runtime-instance and rtk branches below set it true.
			m_bRTK = false;
			// A non-null container takes over the component's lifetime: disposing the container
			// disposes this instance, and Component.Dispose removes it from the container again.
			if (container != null) {
				container.Add(this);
			}
      
			// A ProtocolException from the engine constructor or from any default setter is
			// swallowed: the remaining defaults are skipped and construction goes on to licensing,
			// possibly with m_iObj still null.
			try {
				// Created before the engine because the engine receives it, and the Fire methods
				// lock the same object.
				m_sync = new object();
				m_iObj = new FileTransfer.TransferBase(this, m_sync);
				// Seeds empty strings for Accept, Authorization, LocalFile, Password, Range, URL
				// and User and false for AllowHTTPCompression, which agree with those properties'
				// DefaultValue attributes.
				m_iObj.SetAccept("");			
				m_iObj.SetAllowHttpCompression(Convert.ToBoolean(0));			
				m_iObj.SetAuthorization("");			
				// AuthScheme and FollowRedirects are seeded with the raw int 0, the same int
				// setters the enum properties use after casting.
				m_iObj.SetAuthScheme((int)(0));
				m_iObj.SetFollowRedirects((int)(0));
				m_iObj.SetOutputPath2("");			
				m_iObj.SetPassword("");			
				m_iObj.SetRange("");			
				// Timeout reads and writes through GetAttempts and SetAttempts, so this 60 is what
				// Timeout reports at first, matching its DefaultValue(60).
				m_iObj.SetAttempts((int)(60));			
				// Zero converted to a long with the invariant culture, agreeing with
				// TransferredDataLimit's DefaultValue(0L).
				m_iObj.SetTransferredDataLimit(Convert.ToInt64(0, System.Globalization.CultureInfo.InvariantCulture));
				m_iObj.SetUrl("");			
				m_iObj.SetUser("");			
			} catch(FileTransfer.ProtocolException) {

			} 

			// Static check on the engine class; when it reports a runtime instance, neither the
			// key nor LicenseManager is consulted and the methods never validate.
			if (FileTransfer.IEngineAccess.IsRuntimeInstance()) {
				m_bRTK = true;
			} else if (rtk != null) {
				// An explicit key takes precedence over LicenseManager: it is kept for the
				// RuntimeLicense getter and validated now, outside any try, so a throwing
				// validation aborts construction.
				m_key = rtk;
        FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), rtk);

				// Reached only when validation returned normally, so the methods skip their own
				// check.
				m_bRTK = true;
			} else if ((System.ComponentModel.LicenseManager.CurrentContext != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {
      // Runtime usage mode with no key: validation is repeated under a
      // FileTransfer.RuntimeLicenseContext. Locking the LicenseManager Type object serialises this
      // swap and restore of the global context with any other code that locks the same Type.
      Type type = typeof(System.ComponentModel.LicenseManager);
          lock(type) {
          // The caller's context is saved so that the finally block restores it whether Validate
          // returns or throws.
          System.ComponentModel.LicenseContext savedLicenseContext = System.ComponentModel.LicenseManager.CurrentContext;
   				try {
          // Replaces the process-wide context only for the duration of the Validate call below.
          System.ComponentModel.LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();

     					// Keeps other code from replacing CurrentContext until the matching
     					// UnlockContext with the same key in the finally block.
     					System.ComponentModel.LicenseManager.LockContext(m_licenseLock);
						// The returned license is discarded and any exception is swallowed, so
						// this branch sets neither m_lic nor m_bRTK; the first method call then
						// runs ValidateRuntimeKey with m_key, which is still null here.
						System.ComponentModel.LicenseManager.Validate(typeof(Http), this);
					} catch(Exception) {
 					} finally {
            // Unlocking comes first, so the context is no longer locked when the saved one is put
            // back on the next line.
            System.ComponentModel.LicenseManager.UnlockContext(m_licenseLock);
            System.ComponentModel.LicenseManager.CurrentContext = savedLicenseContext;
          }
          }
			} else {
				// Any other case, such as design-time use: LicenseManager.Validate throws
				// LicenseException when no license is granted, and that exception escapes the
				// constructor; a granted license is kept for disposal and m_bRTK stays false.
				m_lic = System.ComponentModel.LicenseManager.Validate(typeof(Http), this) ;
			}
		}

        /// <summary>
        /// Releases the license and the engine. The license field is cleared, so a second call
        /// skips it, while m_iObj keeps its reference and is disposed again on each call; the null
        /// check covers an engine constructor that threw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CleanupResources() {
			if (m_lic != null) {
				m_lic.Dispose();
				m_lic = null;
			}
			if (m_iObj != null) {
				m_iObj.Dispose();
			}
		}

		#endregion

        #region BribeNexRuntime

        /// <summary>
        /// Reads or replaces m_key; the getter and setter below handle the empty, null and clearing
        /// cases.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Browsable(false)]
		public string RuntimeLicense {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				// A null or empty key triggers a lookup of a saved key; a key already held is
				// returned as is, with no lookup.
				if (m_key == null || m_key.Length <= 0){
					try {
						// Passed by ref to GetSavedKey; whatever the call leaves in it is not
						// used.
						int unlockDataToken = 0;
						// If GetSavedKey throws, the assignment does not happen and the catch
						// below swallows the exception, so m_key keeps its old value and the
						// getter does not throw.
						m_key = FileTransfer.LicenseStore.GetSavedKey(18, typeof(Http), ref unlockDataToken);
					}
					catch(Exception) {}
					// Null is returned as an empty string. Because an empty result leaves m_key
					// empty, the lookup is repeated on each read until it yields a non-empty key.
					return (m_key == null) ? "" : m_key;
				} else {
					return m_key;
				}
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { 
				// Null and empty values are ignored and keep the current key. Setting a key does
				// not reset m_bRTK, so a new key is not validated again after a check has passed.
				if (value != null && value.Length > 0)
					m_key = value;
				// A value equal to string-table entry 19368 clears the key to null, after the line
				// above may already have stored it.
				if (value == StringTable.StringTable.Get(19368))
					m_key = null;
			}
		}

		#endregion

        /// <summary>
        /// Runs for both values of disposing; the finally block makes sure base.Dispose runs even
        /// when engine or license disposal throws, and when disposing is true, base.Dispose removes
        /// the component from its container and raises Disposed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
			try {
				CleanupResources();
			} finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// The getter returns string-table entry 112638 and the empty setter discards any
		/// assignment, so the text cannot be changed; the property grid opens it through
		/// AboutHttpTypeEditor.
		/// </summary>
		[System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
		[System.ComponentModel.ParenthesizePropertyName(true)]
		[System.ComponentModel.DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		[System.ComponentModel.Editor(typeof(AboutHttpTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return StringTable.StringTable.Get(112638); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
		} // property About

		#region Events

		#region OnConnected

		/// <summary>
        /// Fired immediately after a connection completes (or fails).
		/// </summary>
		[System.ComponentModel.Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;	
	
        /// <summary>
        /// Called by the engine with a status code and a description. As in every Fire method, an
        /// args object is built only when there are subscribers, the handlers run on the
        /// InvokeThrough control's thread when that is required and directly otherwise, and a
        /// handler exception is routed to OnError and to the engine instead of being thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, string description) {
			// With no subscribers, no args object is built and the engine's charset is not read.
			if (OnConnected == null) return;
			HttpConnectedEventArgs e = new HttpConnectedEventArgs();
				// Each args object carries the engine's charset at the time the event fires,
				// alongside the raw values.
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;

			try {
				// InvokeRequired is true when this call comes from a thread other than the one
				// that owns the control's handle; the handlers are then queued on that thread with
				// BeginInvoke.
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					// The wait holds m_sync and polls IsCompleted, calling WaitMonitor on m_sync
					// with 10 between checks, so the engine's thread does not continue until the
					// control's thread has run the handlers.
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnConnected, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						// EndInvoke rethrows on this thread any exception the handler threw on the
						// control's thread, so the failure reaches the catch below.
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					// No control set, or already on its thread: the handlers run synchronously on
					// the thread that called this method.
					OnConnected(this, e);
				}
            }catch(Exception ex){
                // A handler failure becomes a ProtocolException with code -1; for example, a
                // handler that throws with the message "boom" produces the text "The event handler
                // OnConnected threw an exception: boom".
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnConnected" + " threw an exception: " + ex.Message));
                // OnError subscribers are told first, through FireError and its own marshalling.
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                // Reported to the engine even when there are no OnError subscribers.
                m_iObj.ReportEventError(exc);
			}
			
		} // FireConnected
		#endregion	

		#region OnConnectionStatus

		/// <summary>
        /// Fired to indicate changes in connection state.
		/// </summary>
		[System.ComponentModel.Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;	
	
        /// <summary>
        /// Carries a connection-event name with a status code and description; building the args,
        /// marshalling and error routing follow FireConnected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			if (OnConnectionStatus == null) return;
			HttpConnectionStatusEventArgs e = new HttpConnectionStatusEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnConnectionStatus, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnConnectionStatus(this, e);
				}
            }catch(Exception ex){
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnConnectionStatus" + " threw an exception: " + ex.Message));
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                m_iObj.ReportEventError(exc);
			}
			
		} // FireConnectionStatus
		#endregion	

		#region OnDisconnected

		/// <summary>
        /// Fired when a connection is closed.
		/// </summary>
		[System.ComponentModel.Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;	
	
        /// <summary>
        /// Takes the same status-code and description pair as FireConnected and follows its flow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, string description) {
			if (OnDisconnected == null) return;
			HttpDisconnectedEventArgs e = new HttpDisconnectedEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnDisconnected, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnDisconnected(this, e);
				}
            }catch(Exception ex){
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnDisconnected" + " threw an exception: " + ex.Message));
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                m_iObj.ReportEventError(exc);
			}
			
		} // FireDisconnected
		#endregion	

		#region OnEndTransfer

		/// <summary>
        /// Fired when a document finishes transferring.
		/// </summary>
		[System.ComponentModel.Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;	
	
        /// <summary>
        /// Takes only the direction code, which is stored on the args as given, without mapping to
        /// any enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireEndTransfer(int direction) {
			if (OnEndTransfer == null) return;
			HttpEndTransferEventArgs e = new HttpEndTransferEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._Direction = direction;

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnEndTransfer, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnEndTransfer(this, e);
				}
            }catch(Exception ex){
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnEndTransfer" + " threw an exception: " + ex.Message));
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                m_iObj.ReportEventError(exc);
			}
			
		} // FireEndTransfer
		#endregion	

		#region OnError

		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		[System.ComponentModel.Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;	
	
        /// <summary>
        /// Sends engine errors to OnError with the same marshalling as the other Fire methods. A
        /// handler exception here goes only to ReportEventError and is never passed back into
        /// FireError, so an OnError handler that throws cannot re-enter this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
			// The other Fire methods check OnError before calling here; this check covers direct
			// calls from the engine.
			if (OnError == null) return;
			HttpErrorEventArgs e = new HttpErrorEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnError, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnError(this, e);
				}
            }catch(Exception ex){
                // Unlike the other catch blocks, this one has no OnError step; that is what ends
                // the chain when an OnError handler fails.
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnError" + " threw an exception: " + ex.Message));
                m_iObj.ReportEventError(exc);
			}
			
		} // FireError
		#endregion	

		#region OnHeader

		/// <summary>
		/// Fired every time a header line comes in.
		/// </summary>
		[System.ComponentModel.Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;	
	
        /// <summary>
        /// Takes one header line, with the field name and the value as separate strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireHeader(string field, string value) {
			if (OnHeader == null) return;
			HttpHeaderEventArgs e = new HttpHeaderEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._Field = field;
				e._Value = value;

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnHeader, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnHeader(this, e);
				}
            }catch(Exception ex){
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnHeader" + " threw an exception: " + ex.Message));
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                m_iObj.ReportEventError(exc);
			}
			
		} // FireHeader
		#endregion	

		#region OnRedirect

		/// <summary>
        /// Fired when a redirection is received from the server.
		/// </summary>
		[System.ComponentModel.Description("Fired when a redirection is received from the server.")]
		public event OnRedirectHandler OnRedirect;	
	
        /// <summary>
        /// accept is an in/out flag: its first element starts e._Accept, and the handlers' final
        /// value is written back, so the engine can read the answer for this location.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireRedirect(string location, bool[] accept) {
			// With no subscribers, this returns before the write-back, and accept[0] keeps the
			// engine's value.
			if (OnRedirect == null) return;
			HttpRedirectEventArgs e = new HttpRedirectEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._Location = location;
				// accept needs at least one element; this read is outside the try, so an empty
				// array throws straight to the engine.
				e._Accept = accept[0];

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnRedirect, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnRedirect(this, e);
				}
            }catch(Exception ex){
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnRedirect" + " threw an exception: " + ex.Message));
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                m_iObj.ReportEventError(exc);
			}
			// Runs after the try, so the flag is written back even when a handler threw, holding
			// whatever e._Accept was when the handler stopped.
			accept[0] = e._Accept;
		} // FireRedirect
		#endregion	

		#region OnSetCookie

		/// <summary>
		/// Fired for every cookie set by the server.
		/// </summary>
		[System.ComponentModel.Description("Fired for every cookie set by the server.")]
		public event OnSetCookieHandler OnSetCookie;	
	
        /// <summary>
        /// Copies all six cookie attributes, including the secure flag, onto the args unchanged,
        /// then follows the FireConnected flow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
			if (OnSetCookie == null) return;
			HttpSetCookieEventArgs e = new HttpSetCookieEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._Name = name;
				e._Value = value;
				e._Expires = expires;
				e._Domain = domain;
				e._Path = path;
				e._Secure = secure;

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnSetCookie, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnSetCookie(this, e);
				}
            }catch(Exception ex){
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnSetCookie" + " threw an exception: " + ex.Message));
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                m_iObj.ReportEventError(exc);
			}
			
		} // FireSetCookie
		#endregion	

		#region OnStartTransfer

		/// <summary>
        /// Fired when a document starts transferring (after the headers).
		/// </summary>
		[System.ComponentModel.Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;	
	
        /// <summary>
        /// Takes the direction code as FireEndTransfer does and follows the same flow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireStartTransfer(int direction) {
			if (OnStartTransfer == null) return;
			HttpStartTransferEventArgs e = new HttpStartTransferEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._Direction = direction;

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnStartTransfer, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnStartTransfer(this, e);
				}
            }catch(Exception ex){
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnStartTransfer" + " threw an exception: " + ex.Message));
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                m_iObj.ReportEventError(exc);
			}
			
		} // FireStartTransfer
		#endregion	

		#region OnStatus

		/// <summary>
        /// Fired when the HTTP status line is received from the server.
		/// </summary>
		[System.ComponentModel.Description("Fired when the HTTP status line is received from the server.")]
		public event OnStatusHandler OnStatus;	
	
        /// <summary>
        /// Takes the version text, numeric code and description of a status line as three separate
        /// values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireStatus(string HTTPVersion, int statusCode, string description) {
			if (OnStatus == null) return;
			HttpStatusEventArgs e = new HttpStatusEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._HTTPVersion = HTTPVersion;
				e._StatusCode = statusCode;
				e._Description = description;

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnStatus, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnStatus(this, e);
				}
            }catch(Exception ex){
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnStatus" + " threw an exception: " + ex.Message));
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                m_iObj.ReportEventError(exc);
			}
			
		} // FireStatus
		#endregion	

		#region OnTransfer

		/// <summary>
        /// Fired while a document transfers (delivers document).
		/// </summary>
		[System.ComponentModel.Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;	
	
        /// <summary>
        /// Takes the direction, the running byte count as a long, a percentage and the text bytes,
        /// all stored unchanged on the args.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer == null) return;
			HttpTransferEventArgs e = new HttpTransferEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)m_iObj).GetCharset();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;

			try {
				if (m_delegateControl != null && m_delegateControl.InvokeRequired) {
					lock(m_sync) {
						IAsyncResult ar = m_delegateControl.BeginInvoke(OnTransfer, this, e);
						while(!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_sync, 10);
						m_delegateControl.EndInvoke(ar);
					}
				}
				else {
					OnTransfer(this, e);
				}
            }catch(Exception ex){
                FileTransfer.ProtocolException exc = new FileTransfer.ProtocolException(ex, -1, ("The event handler " + "OnTransfer" + " threw an exception: " + ex.Message));
                if ( this.OnError != null ) {
                    FireError(exc.GetErrorCode(), exc.GetMessageText());
                }
                m_iObj.ReportEventError(exc);
			}
			
		} // FireTransfer
		#endregion	

		#endregion // Events

		#region Invoke support

		/// <summary>
		/// Null by default; until InvokeThrough is set, every Fire method calls its handlers
		/// directly on the calling thread.
		/// </summary>
		System.Windows.Forms.Control m_delegateControl = null;

		/// <summary>
		/// Set to a Windows Forms control to have handlers run on the thread that owns its handle;
		/// the setter stores any value, null included, without checks.
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		[System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
		[System.ComponentModel.Browsable(true)]
        public System.Windows.Forms.Control InvokeThrough { get { return m_delegateControl; } set { m_delegateControl = value; }}

		#endregion

        #region SynchronizationSupport
		/// <summary>
		/// Reads and writes a sync object held by the engine, not m_sync; the Fire methods never
		/// lock this value.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[System.ComponentModel.Browsable(false)]
		public object SyncRoot {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ((FileTransfer.IEngineAccess)m_iObj).GetSyncRoot(); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { ((FileTransfer.IEngineAccess)m_iObj).SetSyncRoot(value); }
		}
		#endregion

		#region Properties

		/// <summary>
		/// Collection of cookies.
		/// </summary>
		[System.ComponentModel.Description("Collection of cookies.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public HTTPCookieList Cookies {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					// Each read builds a new HTTPCookieList over the engine's cookies, with false
					// as the second argument; errors surface as BribeNexException rather than the
					// BribeNexHttpException used by most properties.
					return new nsoftware.BribeNex.HTTPCookieList(m_iObj.GetCookies(), false);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexException(e);}
			}
		}



		/// <summary>
		/// A set of properties related to firewall access.
		/// </summary>
		[System.ComponentModel.Description("A set of properties related to firewall access.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(true)]
		public Firewall Firewall {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
                    // Firewall settings are read through the engine's ProxySocketClient view; null
                    // settings give a null Firewall, otherwise each read makes a new wrapper.
                    FileTransfer.ConnectionOptions __val = ((FileTransfer.ProxySocketClient)m_iObj).GetSettings();
                    return (__val == null) ? null : new Firewall(__val);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					// Null is passed through; otherwise Unwrap hands the engine the settings
					// object the wrapper holds.
					m_iObj.SetSettings((value == null) ? null : value.Unwrap());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

        /// <summary>
        /// Found by name by designer serialisation: Firewall is written to designer code whenever
        /// its getter returns a wrapper, and because this reads the property, an engine error here
        /// raises BribeNexHttpException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall() {
            return (this.Firewall != null);
        }

		/// <summary>
		/// Collection of headers returned from the last request.
		/// </summary>
		[System.ComponentModel.Description("Collection of headers returned from the last request.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public HeaderList ParsedHeaders {
			get {
				try {
					// Each read builds a new HeaderList over the engine's parsed headers, with
					// true as the second argument where Cookies passes false; errors surface as
					// BribeNexException.
					return new nsoftware.BribeNex.HeaderList(m_iObj.GetParsedHeaders(), true);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexException(e);}
			}
		}



		/// <summary>
		/// A set of properties related to proxy access.
		/// </summary>
		[System.ComponentModel.Description("A set of properties related to proxy access.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(true)]
		public Proxy Proxy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
                    // Same pattern as Firewall, but read from m_iObj directly, with the engine's
                    // ConnectionSettings wrapped in a new Proxy.
                    FileTransfer.ConnectionSettings __val = m_iObj.GetProxy();
                    return (__val == null) ? null : new Proxy(__val);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_iObj.SetProxy((value == null) ? null : value.Unwrap());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

        /// <summary>
        /// Same rule as for Firewall: Proxy is serialised whenever its getter returns non-null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy() {
            return (this.Proxy != null);
        }

		/// <summary>
		/// A list of acceptable MIME types for the request.
		/// </summary>
		[System.ComponentModel.Description("A list of acceptable MIME types for the request.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
		public string Accept {
			get {
				try {
					// Each simple property from here on forwards to one engine getter or setter
					// and turns a ProtocolException into BribeNexHttpException, so engine
					// rejections reach callers as that type.
					return (string) (m_iObj.GetAccept());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetAccept(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// Enables HTTP compression for receiving data.
		/// </summary>
		[System.ComponentModel.Description("Enables HTTP compression for receiving data.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool AllowHTTPCompression {
			get {
				try {
					return (bool) (m_iObj.GetAllowHttpCompression());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetAllowHttpCompression(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// A file to append to PostData if the POST or PUT methods are used.
		/// </summary>
		[System.ComponentModel.Description("A file to append to PostData if the POST or PUT methods are used.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string AttachedFile {
			get {
				try {
					// The getter reads through the engine's ProtocolChannel view with PopThread,
					// while the setter writes with SetInputPath; the two directions use different
					// engine calls.
					return (string) (((FileTransfer.ProtocolChannel)m_iObj).PopThread());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetInputPath(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The Authorization string to be sent to the server.
		/// </summary>
		[System.ComponentModel.Description("The Authorization string to be sent to the server.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
		public string Authorization {
			get {
				try {
					return (string) (m_iObj.GetAuthorization());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetAuthorization(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The authentication scheme to use when server authorization is required.
		/// </summary>
		[System.ComponentModel.Description("The authentication scheme to use when server authorization is required.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(HttpAuthSchemes.authBasic)]
		public HttpAuthSchemes AuthScheme {
			get {
				try {
					// Cast from the engine's int; a value with no matching enum member comes back
					// as that raw number, because C# enum casts do not check the range.
					return (HttpAuthSchemes) (m_iObj.GetAuthScheme());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					// Any enum value, defined or not, is passed to the engine as its int.
					m_iObj.SetAuthScheme((int)value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// Shows whether the component is connected.
		/// </summary>
		[System.ComponentModel.Description("Shows whether the component is connected.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.DefaultValue(false)]
		public bool Connected {
			get {
				try {
					// The getter reads through the engine's ProxySocketClient view with
					// ResetState; the setter passes the flag straight to SetActive3.
					return (bool) (((FileTransfer.ProxySocketClient)m_iObj).ResetState());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetActive3(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}
		/// <summary>
		/// Content type for posts and puts.
		/// </summary>
		[System.ComponentModel.Description("Content type for posts and puts.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string ContentType {
			get {
				try {
					return (string) (m_iObj.GetContentType());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetContentType(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// Determines what happens when the server issues a redirect.
		/// </summary>
		[System.ComponentModel.Description("Determines what happens when the server issues a redirect.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(HttpFollowRedirects.frNever)]
		public HttpFollowRedirects FollowRedirects {
			get {
				try {
					// Same raw int round trip as AuthScheme, starting from the 0 the constructor
					// seeds.
					return (HttpFollowRedirects) (m_iObj.GetFollowRedirects());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetFollowRedirects((int)value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The email address of the HTTP agent (optional).
		/// </summary>
		[System.ComponentModel.Description("The email address of the HTTP agent (optional).")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string From {
			get {
				try {
					return (string) (m_iObj.GetFrom());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetFrom(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The HTTP method used for the request.
		/// </summary>
		[System.ComponentModel.Description("The HTTP method used for the request.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string HTTPMethod {
			get {
				try {
					return (string) (m_iObj.GetHttpMethod());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetHttpMethod(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The current status of the component.
		/// </summary>
		[System.ComponentModel.Description("The current status of the component.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.ReadOnly(true)]
		public bool Idle {
			get {
				try {
					// Read-only: there is no setter, and each read asks the engine again.
					return (bool) (m_iObj.GetIdle());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
		}
		/// <summary>
		/// A date determining the maximum age of the desired document.
		/// </summary>
		[System.ComponentModel.Description("A date determining the maximum age of the desired document.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string IfModifiedSince {
			get {
				try {
					// Passed to the engine as plain text; no date parsing or formatting happens
					// here.
					return (string) (m_iObj.GetIfModifiedSince());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetIfModifiedSince(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The path to a local file for downloading.  If the file exists, it is overwritten.
		/// </summary>
		[System.ComponentModel.Description("The path to a local file for downloading.  If the file exists, it is overwritten.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("")]
		public string LocalFile {
			get {
				try {
					// Reads through the ProtocolChannel view with AttachCurrentThread and writes
					// with SetOutputPath2, the setter the constructor seeds with an empty string.
					return (string) (((FileTransfer.ProtocolChannel)m_iObj).AttachCurrentThread());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetOutputPath2(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[System.ComponentModel.Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.DefaultValue("")]
		public string LocalHost {
			get {
				try {
					// Read and written through the engine's GetRemoteHost and SetRemoteHost calls.
					return (string) (m_iObj.GetRemoteHost());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetRemoteHost(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// Other headers as determined by the user (optional).
		/// </summary>
		[System.ComponentModel.Description("Other headers as determined by the user (optional).")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string OtherHeaders {
			get {
				try {
					return (string) (m_iObj.GetOtherHeaders());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetOtherHeaders(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// A password if authentication is to be used.
		/// </summary>
		[System.ComponentModel.Description("A password if authentication is to be used.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
		public string Password {
			get {
				try {
					// Starts empty because the constructor seeds it; the value is stored and
					// returned by the engine as given.
					return (string) (m_iObj.GetPassword());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetPassword(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The data to post with the URL if the POST method is used.
		/// </summary>
		[System.ComponentModel.Description("The data to post with the URL if the POST method is used.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public byte[] PostDataB {
			get {
				try {
					// Returns the post buffer as the engine supplies it; PostData below reads the
					// same buffer as text.
					return (byte[]) (m_iObj.GetPostData());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					// The clone means later changes to the caller's array do not reach the engine;
					// null is passed through without cloning.
					m_iObj.SetPostData((value == null) ? null : (byte[])value.Clone());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The data to post with the URL if the POST method is used.
		/// </summary>
		[System.ComponentModel.Description("The data to post with the URL if the POST method is used.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string PostData {
			get {
				try {
					// Decodes the buffer PostDataB exposes with the charset current at read time,
					// so text set under one charset reads back differently if the charset changes
					// in between.
					return (string) (FileTransfer.TextCodec.DecodeText(m_iObj.GetPostData(), ((FileTransfer.IEngineAccess)m_iObj).GetCharset()));
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					// Encodes with the charset current at assignment and replaces the whole post
					// buffer, the same one PostDataB sets.
					m_iObj.SetPostData(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)m_iObj).GetCharset()));
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

        /// <summary>
        /// Stores the part of value chosen by offset and length, through StringUtil.SafeSubarray,
        /// as post data. Unlike the methods in the Methods region, it runs no runtime-license check
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetPostData(byte[] value, int offset, int length) {
			try {
				m_iObj.SetPostData(FileTransfer.StringUtil.SafeSubarray(value, offset, length));
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}


		/// <summary>
		/// A browser/server specific header line (optional).
		/// </summary>
		[System.ComponentModel.Description("A browser/server specific header line (optional).")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string Pragma {
			get {
				try {
					return (string) (m_iObj.GetPragma());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetPragma(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The byte-range to be sent to the server.
		/// </summary>
		[System.ComponentModel.Description("The byte-range to be sent to the server.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
		public string Range {
			get {
				try {
					// Seeded empty by the constructor; the text goes to the engine without checks
					// here.
					return (string) (m_iObj.GetRange());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetRange(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// Referer URL/document (optional).
		/// </summary>
		[System.ComponentModel.Description("Referer URL/document (optional).")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string Referer {
			get {
				try {
					return (string) (m_iObj.GetReferer());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetReferer(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The first line of the last server response.
		/// </summary>
		[System.ComponentModel.Description("The first line of the last server response.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.DefaultValue("")]
		public string StatusLine {
			get {
				try {
					// Read-only; each read returns the engine's stored status line.
					return (string) (m_iObj.GetStatusLine());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
		}
		/// <summary>
		/// A timeout for the component.
		/// </summary>
		[System.ComponentModel.Description("A timeout for the component.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue(60)]
        [System.ComponentModel.Browsable(true)]
		public int Timeout {
			get {
				try {
					// Reads through the engine's TraceRecorder view with GetAttempts and writes
					// with SetAttempts, the value the constructor seeds with 60.
					return (int) (((FileTransfer.TraceRecorder)m_iObj).GetAttempts());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetAttempts(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The contents of the last response from the server.
		/// </summary>
		[System.ComponentModel.Description("The contents of the last response from the server.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.ReadOnly(true)]
		public byte[] TransferredDataB {
			get {
				try {
					// Read-only raw bytes of the last response, as the engine supplies them.
					return (byte[]) (m_iObj.GetTransferredData());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
		}

		/// <summary>
		/// The contents of the last response from the server.
		/// </summary>
		[System.ComponentModel.Description("The contents of the last response from the server.")]
		[System.ComponentModel.Category("HTTP")]
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string TransferredData {
			get {
				try {
					// Decodes the same bytes as TransferredDataB with the engine's charset on
					// every read, so each read of a large response decodes it again.
					return (string) (FileTransfer.TextCodec.DecodeText(m_iObj.GetTransferredData(), ((FileTransfer.IEngineAccess)m_iObj).GetCharset()));
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
		}
		/// <summary>
		/// The maximum of data to be transferred.
		/// </summary>
		[System.ComponentModel.Description("The maximum of data to be transferred.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0L)]
		public long TransferredDataLimit {
			get {
				try {
					// A long limit seeded with 0 by the constructor; the property applies no range
					// check of its own.
					return (long) (m_iObj.GetTransferredDataLimit());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetTransferredDataLimit(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The full set of headers as received from the server.
		/// </summary>
		[System.ComponentModel.Description("The full set of headers as received from the server.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.DefaultValue("")]
		public string TransferredHeaders {
			get {
				try {
					return (string) (m_iObj.GetTransferredHeaders());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
		}
		/// <summary>
		/// The URL to fetch.
		/// </summary>
		[System.ComponentModel.Description("The URL to fetch.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("")]
		public string URL {
			get {
				try {
					// URL and the URLPath, URLPort, URLScheme and URLServer properties each
					// forward to their own engine getter and setter.
					return (string) (m_iObj.GetUrl());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetUrl(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The path for the URL.
		/// </summary>
		[System.ComponentModel.Description("The path for the URL.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.DefaultValue("")]
		public string URLPath {
			get {
				try {
					return (string) (m_iObj.GetUrlPath());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetUrlPath(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}
		/// <summary>
		/// The port for the URL.
		/// </summary>
		[System.ComponentModel.Description("The port for the URL.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.DefaultValue(80)]
		public int URLPort {
			get {
				try {
					// Forwarded as an int with no range check here; the attribute default is 80.
					return (int) (m_iObj.GetUrlPort());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetUrlPort(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The scheme for the URL.
		/// </summary>
		[System.ComponentModel.Description("The scheme for the URL.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.DefaultValue("http")]
		public string URLScheme {
			get {
				try {
					return (string) (m_iObj.GetUrlScheme());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetUrlScheme(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// The server for the URL.
		/// </summary>
		[System.ComponentModel.Description("The server for the URL.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.DefaultValue("")]
		public string URLServer {
			get {
				try {
					return (string) (m_iObj.GetUrlServer());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetUrlServer(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		/// <summary>
		/// A user name if authentication is to be used.
		/// </summary>
		[System.ComponentModel.Description("A user name if authentication is to be used.")]
		[System.ComponentModel.Category("HTTP")]
        [System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("")]
		public string User {
			get {
				try {
					return (string) (m_iObj.GetUser());
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
			}
			set {
				try {
					m_iObj.SetUser(value);
				} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Add a cookie to the current session.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddCookie(string cookieName, string cookieValue) {
			// License check shared by each method in this region: while m_bRTK is false, m_key is
			// validated, and the flag is set only when that call returns normally, so a throwing
			// validation is tried again on the next call.
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				m_iObj.AddCookie(cookieName, cookieValue);
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Set or retrieve a configuration setting.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string Config(string configurationString) {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			// An exact, case-sensitive match: only "About" is answered from ConfigDefaults without
			// reaching the engine, and only after the license check; "about" or "About=x" goes on
			// to the engine.
			if (configurationString == "About") return FileTransfer.ConfigDefaults.GetAboutText();
			try {

				// Any other string is passed whole to the engine's Config through its
				// IEngineAccess view, and the engine's result is returned as is.
				return (string) (((FileTransfer.IEngineAccess)m_iObj).Config(configurationString));
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Performs the DELETE method on the URL.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Delete(string URL) {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				// The URL argument is handed to the engine unchanged; engine failures come back as
				// BribeNexHttpException.
				m_iObj.Delete(URL);
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// This method processes events from the Internet.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DoEvents() {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			// Runs one WaitBriefly call on the engine's TraceRecorder view, after the same license
			// check as the other methods.
			try {

				((FileTransfer.TraceRecorder)m_iObj).WaitBriefly();
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Performs the GET method on the URL.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Get(string URL) {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				m_iObj.Get(URL);
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Performs the HEAD method on the URL.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Head(string URL) {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				m_iObj.Head(URL);
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Sends an interrupt to the current processing loop.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Interrupt() {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				// Interrupt maps to the engine's Terminate call.
				m_iObj.Terminate();
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Performs the POST method on the URL.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Post(string URL) {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				m_iObj.Post(URL);
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Performs the PUT method on the URL.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Put(string URL) {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				m_iObj.Put(URL);
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Resets the Headers collection to emptiness.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ResetHeaders() {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				m_iObj.ResetHeaders();
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Set the output stream to which downloaded data (e.g. files, images) will be written.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetDownloadStream(System.IO.Stream downloadStream) {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				// The cast goes through StreamWrapper's conversion from Stream, which wraps any stream.
				m_iObj.SetDownloadStream((FileTransfer.StreamWrapper)downloadStream);
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		/// <summary>
		/// Set the input stream from which files will be uploaded (e.g. with a POST or a PUT request).
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetUploadStream(System.IO.Stream uploadStream) {
			if (!m_bRTK) {
				FileTransfer.LicenseStore.ValidateRuntimeKey(18, typeof(Http), m_key);
				m_bRTK = true;
			}
			try {

				// The same conversion as in SetDownloadStream wraps any stream.
				m_iObj.SetUploadStream((FileTransfer.StreamWrapper)uploadStream);
				return;
			} catch (FileTransfer.ProtocolException e) {throw new BribeNexHttpException(e);}
		}

		#endregion

    } // End of class
} // End of namespace
