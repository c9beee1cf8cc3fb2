/*
 * Wraps a file-transfer protocol engine in a designer-friendly component that forwards each
 * property and action to that engine. The constructor builds the engine with a private lock object
 * and default settings, then checks the license along one of several paths. Config, DoEvents, the
 * transfer methods, Interrupt and the stream setters each run the license validation first if no
 * earlier step has set licenseChecked. The public Fire methods, hidden from editor browsing, build
 * event-argument objects stamped with the engine's charset and call the handlers directly or
 * marshal them through a Windows Forms control. A handler that throws is rewrapped, reported
 * through OnError where that applies, and stored on the engine as its last error.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace nsoftware.BribeNex {
	/// <summary>
	///   The Tftp component uses TFTP to interact with other Internet hosts.
	/// </summary>
	[System.ComponentModel.DefaultEvent("OnTransfer")]
	[System.ComponentModel.LicenseProvider(typeof(TftpExtraValues))]
	public class Tftp : System.ComponentModel.Component, FileTransfer.ITftpComponent {
		/// <summary>
		/// Engine that receives every property read and write and every action; it is created once
		/// in the constructor and disposed in ReleaseResources.
		/// </summary>
		private FileTransfer.TransferProtocol protocol;
		/// <summary>
		/// Lock shared with the engine at construction; the Fire methods hold it while waiting for
		/// a marshalled handler to finish.
		/// </summary>
		private object syncLock;
		/// <summary>
		/// Key passed to the constructor or assigned through RuntimeLicense; the lazy validation in
		/// the action methods uses it when licenseChecked is still false.
		/// </summary>
		private string runtimeLicense;
		/// <summary>
		/// Set once a validation path has run; after that, the action methods skip validation for
		/// this instance.
		/// </summary>
		private Boolean licenseChecked = false;
		/// <summary>
		/// Only the final LicenseManager.Validate branch of the constructor sets this;
		/// ReleaseResources disposes it and sets it to null.
		/// </summary>
		private System.ComponentModel.License license;
		/// <summary>
		/// Static lock handed to LicenseManager.LockContext so that the temporary license context
		/// cannot be replaced while validation runs.
		/// </summary>
		private static readonly object contextLock;

		/// <summary>
		/// Backing delegates for the four events; the add and remove accessors change them and the
		/// Fire methods read them.
		/// </summary>
		private OnEndTransferHandler onEndTransfer;
		private OnErrorHandler onError;
		private OnStartTransferHandler onStartTransfer;
		private OnTransferHandler onTransfer;
		/// <summary>
		/// When non-null and called from another thread, the Fire methods use BeginInvoke on this
		/// control instead of a direct call.
		/// </summary>
		private System.Windows.Forms.Control invokeThrough = null;

		/// <summary>
		/// The NoInlining attribute here and on the members below keeps each method as a separate
		/// frame.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object GetLicenseHook() { object a = null; return a; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object TryGetLicenseHook() { try { return GetLicenseHook(); } catch { return null; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Tftp() {
			// Runs the runtime initializer before the static lock is created, and so before any
			// instance constructor runs.
			Bootstrap.RuntimeInitializer.Initialize();
			contextLock = new object();
		}

		/// <summary>
		/// Chains to the full constructor, whose body runs first, then calls the initializer again
		/// after it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Tftp() : this(null, null) { Bootstrap.RuntimeInitializer.Initialize(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Tftp(string rtk) : this(null, rtk) { Bootstrap.RuntimeInitializer.Initialize(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Tftp(System.ComponentModel.IContainer container) : this(container, null) { Bootstrap.RuntimeInitializer.Initialize(); }
		
		/// <summary>
		/// The full constructor does three things in order: it registers with the container, builds
		/// and configures the engine, then validates the license.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Tftp(System.ComponentModel.IContainer container, string rtk) {
			Bootstrap.RuntimeInitializer.Initialize();

			// A null container is allowed; the component is then tracked only by the caller.
			if (container != null)
				container.Add(this);

			try {
				// The lock must exist before the engine is created because the engine receives it
				// at construction.
				syncLock = new object();
				protocol = new FileTransfer.TransferProtocol(this, syncLock);
				// Defaults: empty local file, 3 retries, empty remote file, 5-second retransmit
				// wait, empty server and 60 for the Timeout property, matching the DefaultValue
				// attributes on those properties.
				protocol.SetFileName("");
				protocol.SetMaxRetries(3);
				protocol.SetRemoteName("");
				protocol.SetTimeoutSeconds(5);
				protocol.SetPathName("");
				protocol.SetAttempts(60);
			} catch (FileTransfer.ProtocolException) {}


			// First path: if the engine reports itself licensed, no key is needed and the flag is
			// set immediately.
			if (FileTransfer.IEngineAccess.IsLicensed()) {
				licenseChecked = true;
			}
			else {
				// Second path: an explicit key is stored for later use and validated at once with
				// product identifier 46, the same number each lazy check uses.
				if (rtk != null) {
					runtimeLicense = rtk;
					FileTransfer.LicenseStore.Validate(46, typeof(Tftp), rtk);
					licenseChecked = true;
				}
				else {
					// Third path, taken only when the hook yields an object and the current
					// license context is in runtime mode; otherwise the last else calls standard
					// LicenseManager validation.
					if ((TryGetLicenseHook() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {
						// Runtime with no key set
						Type licenseManagerType = typeof(System.ComponentModel.LicenseManager);	
						// Locking the LicenseManager type serialises this save, swap and restore
						// sequence among threads that run this constructor.
						lock(licenseManagerType) {
							// The process-wide context is saved so the finally block can put it
							// back whether validation succeeds or throws.
							System.ComponentModel.LicenseContext savedLicenseContext = System.ComponentModel.LicenseManager.CurrentContext; // Save the current Context
							try {
								System.ComponentModel.LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
								System.ComponentModel.LicenseManager.LockContext(contextLock);
								// Any exception from this validation is swallowed by the empty
								// catch that follows, and licenseChecked stays false, so the first
								// action method validates again.
								System.ComponentModel.LicenseManager.Validate(typeof(Tftp), this);
							}
							catch (System.Exception) {} 
							finally {
								// Unlocking must come before restoring, since LicenseManager does
								// not allow the context to change while it is locked with this
								// object.
								System.ComponentModel.LicenseManager.UnlockContext(contextLock);
								System.ComponentModel.LicenseManager.CurrentContext = savedLicenseContext;
							}
						}
					} else {
						// Unlike the runtime branch, exceptions here are not caught and propagate
						// out of the constructor; the returned license is kept for disposal.
						license = System.ComponentModel.LicenseManager.Validate(typeof(Tftp), this);
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReleaseResources() {
			if (license != null) {
				license.Dispose();
				license = null;
			}

			// The engine reference is left in place after disposal, so later property access
			// reaches a disposed engine.
			if (protocol != null)  protocol.Dispose();
		}

		[System.ComponentModel.Category("TFTP")]
		[System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Browsable(false)]
		public string RuntimeLicense {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// When no key is set, the saved key is looked up lazily and cached in the field; a
				// lookup failure is ignored and "" is returned.
				if (runtimeLicense == null || runtimeLicense.Length <= 0) {
					try { int status = 0; runtimeLicense = FileTransfer.LicenseStore.GetSavedKey(46, typeof(Tftp), ref status); } catch (System.Exception) {}
					return runtimeLicense ?? "";
				}
				return runtimeLicense;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { if (value != null && value.Length > 0) runtimeLicense = value; if (value == StringTable.StringTable.Get(19368)) runtimeLicense = null; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			// The finally block makes sure base.Dispose runs even if releasing the license or the
			// engine throws.
			try { ReleaseResources(); } finally { base.Dispose(disposing); }
		}

		[System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
		[System.ComponentModel.DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		[System.ComponentModel.ParenthesizePropertyName(true)]
		[System.ComponentModel.Editor(typeof(AboutTftpTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return StringTable.StringTable.Get(112638); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
		}

		// Events

		/// <summary>
		///   Fired when a file completes downloading/uploading.
		/// </summary>
		[System.ComponentModel.Description("Fired when a file completes downloading/uploading.")] 
		public event OnEndTransferHandler OnEndTransfer {
			// Synchronized accessors lock on this instance, so concurrent subscribe and
			// unsubscribe calls cannot lose a delegate while combining.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized|System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] add { onEndTransfer = (OnEndTransferHandler)MulticastDelegate.Combine(onEndTransfer, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized|System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] remove { onEndTransfer = (OnEndTransferHandler)MulticastDelegate.Remove(onEndTransfer, value); }
		}
		/// <summary>
		///   Information about errors during data delivery.
		/// </summary>
		[System.ComponentModel.Description("Information about errors during data delivery.")] 
		public event OnErrorHandler OnError {
			// Same locked combine and remove pattern as OnEndTransfer; FireError reads this field
			// without the lock.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized|System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] add { onError = (OnErrorHandler)MulticastDelegate.Combine(onError, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized|System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] remove { onError = (OnErrorHandler)MulticastDelegate.Remove(onError, value); }
		}
		/// <summary>
		///   Fired when a file starts downloading/uploading.
		/// </summary>
		[System.ComponentModel.Description("Fired when a file starts downloading/uploading.")] 
		public event OnStartTransferHandler OnStartTransfer {
			// Same locked combine and remove pattern; FireStartTransfer checks this field for null
			// before building its arguments.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized|System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] add { onStartTransfer = (OnStartTransferHandler)MulticastDelegate.Combine(onStartTransfer, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized|System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] remove { onStartTransfer = (OnStartTransferHandler)MulticastDelegate.Remove(onStartTransfer, value); }
		}
		/// <summary>
		///   Fired during file download/upload.
		/// </summary>
		[System.ComponentModel.Description("Fired during file download/upload.")] 
		public event OnTransferHandler OnTransfer {
			// Same locked combine and remove pattern; FireTransfer may run once for each progress
			// update, so handlers should return quickly.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized|System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] add { onTransfer = (OnTransferHandler)MulticastDelegate.Combine(onTransfer, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized|System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] remove { onTransfer = (OnTransferHandler)MulticastDelegate.Remove(onTransfer, value); }
		}


		/// <summary>
		///  If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[System.ComponentModel.DefaultValue(null), System.ComponentModel.Browsable(true), System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return invokeThrough; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { invokeThrough = value; }
		}
	
		/// <summary>
		///   Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component."), System.ComponentModel.Browsable(false)]
		public object SyncRoot {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ((FileTransfer.IEngineAccess)protocol).GetSyncRoot(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { protocol.SetSyncRoot(value); }
		}

		// Delegates
		public delegate void OnEndTransferHandler(object sender, TftpEndTransferEventArgs e);
		/// <summary>
		/// Every delegate receives this component as sender and an event-argument object whose
		/// fields are filled by the matching Fire method.
		/// </summary>
		public delegate void OnErrorHandler(object sender, TftpErrorEventArgs e);
		public delegate void OnStartTransferHandler(object sender, TftpStartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, TftpTransferEventArgs e);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]		
		public void FireEndTransfer(int direction) {
			if (onEndTransfer != null) {
				TftpEndTransferEventArgs en = new TftpEndTransferEventArgs();
				// Each event-argument object takes the engine's current charset at the moment the
				// event fires.
				en.Charset = ((FileTransfer.IEngineAccess)protocol).GetCharset();
				en._Direction = direction;

				try { 
					// InvokeRequired is true only when the caller's thread differs from the
					// control's thread; on the UI thread the handler runs directly.
					if ((invokeThrough != null) && invokeThrough.InvokeRequired) {
						lock (syncLock) {
							// The delegate is queued on the control's thread, and this thread
							// polls every 10 ms until it completes, so the call still blocks like
							// a direct call.
							IAsyncResult asyncResult = invokeThrough.BeginInvoke(onEndTransfer, new object[] {this, en});
							while (!asyncResult.IsCompleted)
								FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
							// EndInvoke re-raises an exception thrown by the handler on the UI
							// thread, so the catch below handles it too.
							invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
						onEndTransfer(this, en);
				} catch (System.Exception ex) {
					// A handler exception becomes a ProtocolException with code -1, a string-table
					// prefix and the original message; it is reported and stored, not thrown.
					FileTransfer.ProtocolException e = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (onError != null) {
	        			// Reported through FireError and then stored with SetLastError, so the
	        			// error is visible even when no OnError handler exists.
	        			FireError(e.GetErrorCode(), e.GetMessageText());
					}
					protocol.SetLastError(e);
				}
			}
		}
	
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]		
		public void FireError(int errorCode, string description) {
			// Same marshalling pattern as the other Fire methods, carrying an error code and
			// description instead of a direction.
			if (onError != null) {
				TftpErrorEventArgs en = new TftpErrorEventArgs();
				en.Charset = ((FileTransfer.IEngineAccess)protocol).GetCharset();
				en._ErrorCode = errorCode;
				en._Description = description;

				try { 
					if ((invokeThrough != null) && invokeThrough.InvokeRequired) {
						lock (syncLock) {
							IAsyncResult asyncResult = invokeThrough.BeginInvoke(onError, new object[] {this, en});
							while (!asyncResult.IsCompleted)
								FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
							invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
						onError(this, en);
				} catch (System.Exception ex) {
					// A failing error handler is only stored as the last error; it does not call
					// FireError again, which would re-enter the same failing handler.
					FileTransfer.ProtocolException e = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					protocol.SetLastError(e);
				}
			}
		}
	
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]		
		public void FireStartTransfer(int direction) {
			// Built like FireEndTransfer: the direction value is passed through unchanged for the
			// handler to read.
			if (onStartTransfer != null) {
				TftpStartTransferEventArgs en = new TftpStartTransferEventArgs();
				en.Charset = ((FileTransfer.IEngineAccess)protocol).GetCharset();
				en._Direction = direction;

				try { 
					if ((invokeThrough != null) && invokeThrough.InvokeRequired) {
						lock (syncLock) {
							IAsyncResult asyncResult = invokeThrough.BeginInvoke(onStartTransfer, new object[] {this, en});
							while (!asyncResult.IsCompleted)
								FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
							invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
						onStartTransfer(this, en);
				} catch (System.Exception ex) {
					// A handler failure is handled like one in FireEndTransfer: reported through
					// OnError when attached, then stored on the engine.
					FileTransfer.ProtocolException e = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (onError != null) {
	        			FireError(e.GetErrorCode(), e.GetMessageText());
					}
					protocol.SetLastError(e);
				}
			}
		}
	
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]		
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			// Progress data is copied into the arguments as given: direction, running byte count,
			// percentage and the raw byte buffer, without decoding.
			if (onTransfer != null) {
				TftpTransferEventArgs en = new TftpTransferEventArgs();
				en.Charset = ((FileTransfer.IEngineAccess)protocol).GetCharset();
				en._Direction = direction;
				en._BytesTransferred = bytesTransferred;
				en._PercentDone = percentDone;
				// The byte array is assigned by reference, so a handler sees the same buffer the
				// caller passed.
				en._TextB = text;

				try { 
					if ((invokeThrough != null) && invokeThrough.InvokeRequired) {
						lock (syncLock) {
							IAsyncResult asyncResult = invokeThrough.BeginInvoke(onTransfer, new object[] {this, en});
							while (!asyncResult.IsCompleted)
								FileTransfer.NetworkHelpers.WaitMonitor(syncLock, 10);
							invokeThrough.EndInvoke(asyncResult);
						}
					}
					else
						onTransfer(this, en);
				} catch (System.Exception ex) {
					// Progress handler failures follow the same report-then-store path, and
					// control returns to the caller, which may call FireTransfer again.
					FileTransfer.ProtocolException e = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
					if (onError != null) {
	        			FireError(e.GetErrorCode(), e.GetMessageText());
					}
					protocol.SetLastError(e);
				}
			}
		}
	
		/// <summary>
		///   The current status of the component.
		/// </summary>
		[System.ComponentModel.Category("TFTP"), System.ComponentModel.Description("The current status of the component."), System.ComponentModel.DefaultValue(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true)]
		public bool Idle {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Engine exceptions are rewrapped so callers only see BribeNexTftpException. The
				// same pattern applies to every property and method below.
				try { return protocol.IsIdle(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
		}
	
		/// <summary>
		///   The file on the local host to transfer the data to/from.
		/// </summary>
		[System.ComponentModel.Description("The file on the local host to transfer the data to/from."), System.ComponentModel.Category("TFTP"), System.ComponentModel.DefaultValue(""), System.ComponentModel.Browsable(true)]
		public string LocalFile {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return protocol.GetFileName(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				// Setters pass values straight to the engine, which decides whether an empty or
				// invalid value raises a ProtocolException.
				try { protocol.SetFileName(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
		}

		/// <summary>
		///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[System.ComponentModel.Category("TFTP"), System.ComponentModel.Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue("")]
		public string LocalHost {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return protocol.GetLocalAddress(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { protocol.SetLocalAddress(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
		}

		/// <summary>
		///   The number of times to retry sending a failed packet before disconnecting.
		/// </summary>
		[System.ComponentModel.Category("TFTP"), System.ComponentModel.Browsable(true), System.ComponentModel.Description("The number of times to retry sending a failed packet before disconnecting."), System.ComponentModel.DefaultValue(3)]
		public int MaxRetransmits {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return protocol.GetMaxRetries(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { protocol.SetMaxRetries(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
		}
	
		/// <summary>
		///   The file on the remote host.
		/// </summary>
		[System.ComponentModel.Category("TFTP"), System.ComponentModel.Description("The file on the remote host."), System.ComponentModel.DefaultValue(""), System.ComponentModel.Browsable(true)]
		public string RemoteFile {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return protocol.GetRemoteName(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { protocol.SetRemoteName(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
		}
	
		/// <summary>
		///   Maximum time in seconds to wait for a reply packet from the server before retransmitting the last packet.
		/// </summary>
		[System.ComponentModel.Category("TFTP"), System.ComponentModel.Description("Maximum time in seconds to wait for a reply packet from the server before retransmitting the last packet."), System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(5)]
		public int RetransmitTimeout {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return protocol.GetTimeoutSeconds(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { protocol.SetTimeoutSeconds(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
		}

		/// <summary>
		///   The UDP port where the remote TFTP server is listening.
		/// </summary>
		[System.ComponentModel.Category("TFTP"), System.ComponentModel.Description("The UDP port where the remote TFTP server is listening."), System.ComponentModel.DefaultValue(69), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public int TFTPPort {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return protocol.GetBlockSize(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { protocol.SetBlockSize(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
		}
	
		/// <summary>
		///   The address of the TFTP server to exchange files with.
		/// </summary>
		[System.ComponentModel.Category("TFTP"), System.ComponentModel.Description("The address of the TFTP server to exchange files with."), System.ComponentModel.DefaultValue(""), System.ComponentModel.Browsable(true)]
		public string TFTPServer {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return protocol.GetDisplayName(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { protocol.SetPathName(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
		}

		/// <summary>
		///   A timeout for the component.
		/// </summary>
		[System.ComponentModel.Description("A timeout for the component."), System.ComponentModel.Category("TFTP"), System.ComponentModel.DefaultValue(60), System.ComponentModel.Browsable(true)]
		public int Timeout {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try { return protocol.GetAttempts(); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try { protocol.SetAttempts(value); }
				catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string Config(string configurationString) {
			// The lazy license check is repeated at the top of each action method; it validates
			// once with the stored key and then marks the instance as checked.
			if (!licenseChecked) {
				FileTransfer.LicenseStore.Validate(46, typeof(Tftp), runtimeLicense);
				licenseChecked = true;
			}

			// One configuration string, read from the string table, is answered locally with the
			// about text and never reaches the engine.
			if (configurationString == StringTable.StringTable.Get(411942))
				return FileTransfer.ConfigDefaults.GetAboutText();

			try { 
				// Any other string goes to the engine, whose returned string is passed straight to
				// the caller.
				return protocol.Configure(configurationString);
			} catch (FileTransfer.ProtocolException e) {
				throw new BribeNexTftpException(e);
			}
		}
	
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DoEvents() {
			if (!licenseChecked) {
				 FileTransfer.LicenseStore.Validate(46, typeof(Tftp), runtimeLicense);
				 licenseChecked = true;
			}
			// Casts the engine to its TraceRecorder role and lets it wait briefly; a failure is
			// rewrapped like those of the properties.
			try { ((FileTransfer.TraceRecorder)protocol).WaitBriefly(); } 
			catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
		}
	
		/// <summary>
		///   This method retrieves a file from a remote TFTP server.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetFile() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.Validate(46, typeof(Tftp), runtimeLicense);
				licenseChecked = true;
			}
			// Starts the engine's StartSend operation after the license check; engine failures are
			// rewrapped as BribeNexTftpException.
			try { protocol.StartSend(); } 
			catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
		}
	
		/// <summary>
		///   This method interrupts any blocking TFTP operation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Interrupt() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.Validate(46, typeof(Tftp), runtimeLicense);
				licenseChecked = true;
			}
			// Asks the engine to terminate; the lazy license check still runs first, even though
			// this call only stops work.
			try { protocol.Terminate(); } 
			catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
		}
	
		/// <summary>
		///   This method uploads a file to a remote TFTP server.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void PutFile() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.Validate(46, typeof(Tftp), runtimeLicense);
				licenseChecked = true;
			}
			// Starts the engine's StartReceive operation after the same lazy check as GetFile.
			try { protocol.StartReceive(); } 
			catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
		}
	
		/// <summary>
		///   Specify a stream to download the data to.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetDownloadStream(Stream downloadStream) {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.Validate(46, typeof(Tftp), runtimeLicense);
				licenseChecked = true;
			}
			// The stream is handed to the engine through SetSendStream; this method does not check
			// it for null.
			try { protocol.SetSendStream(downloadStream); } 
			catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
		}
	
		/// <summary>
		///   Specify a stream containing the data being uploaded.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetUploadStream(Stream uploadStream) {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.Validate(46, typeof(Tftp), runtimeLicense);
				licenseChecked = true;
			}
			// The stream is handed to the engine through SetReceiveStream, and a ProtocolException
			// from that call is rewrapped for the caller.
			try { protocol.SetReceiveStream(uploadStream); } 
			catch(FileTransfer.ProtocolException e) { throw new BribeNexTftpException(e); }
		}
	}
}
