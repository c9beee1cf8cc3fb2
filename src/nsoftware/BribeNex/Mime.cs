/*
 * Exposes MIME encoding and decoding as a designer-friendly component, with almost all state held
 * in one FileTransfer.UploadSession. Most properties and methods pass straight through to that
 * session and turn its ProtocolException into a BribeNex exception type. The constructor fills the
 * session with empty defaults and then settles licensing by one of four routes. Config and the
 * encode, decode and reset methods apply the stored runtime key once if no route has already
 * marked the license as checked. FireError, FireHeader and FireProgress raise events, can marshal
 * them onto a Windows Forms control, and hold the shared syncLock object while waiting for a
 * marshalled handler.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;

namespace nsoftware.BribeNex {
	/// <summary>
	/// 	The Mime component is used to encode and decode MIME strings and files.
	/// </summary>
	[LicenseProvider(typeof(nsoftware.BribeNex.MimeExtraValues))]
	[DefaultEvent("OnProgress")]
	public class Mime : System.ComponentModel.Component, FileTransfer.IComponentCore {
		#region Runtime
		
		/// <summary>
		/// Returns null on every call, so the result of TryGetLicenseHost depends only on this
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object GetLicenseHost() {
			object a = null;
			return a;
		}
		
		/// <summary>
		/// Turns any exception from GetLicenseHost into null, so the constructor treats a failed
		/// lookup the same as having no host.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object TryGetLicenseHost() {
			object a;
			try {
				a = GetLicenseHost();
			} catch {
				a = null;
			}
			return a;
		}

		/// <summary>
		/// Clears the license field after disposing it, so a second call does not dispose it twice.
		/// The session field stays set and is checked only for null, because the session may not
		/// exist if its constructor threw.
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			// Releasing runs inside try so that base.Dispose still runs even if a license or
			// session Dispose throws.
			try {
				ReleaseResources();
			}
			finally {
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// The three shorter constructors all pass into the two-argument one, using null for any
		/// container or key they do not take.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Mime() 
			: this(null, null) {
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Mime(string rtk) 
			: this(null, rtk) {
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Mime(IContainer container) 
			: this(container, null) {
		}
		
		/// <summary>
		/// Licensing is decided in this order: an engine that is already licensed, an explicit
		/// runtime key, a swapped LicenseManager context when a license host exists at runtime, and
		/// otherwise plain LicenseManager.Validate. That last call throws LicenseException on
		/// failure, and the license it returns is kept for Dispose.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Mime(IContainer container, string rtk) {
			licenseChecked = false;
			// The component joins the container before the session is built, so disposing the
			// container reaches this instance even if a later step fails.
			if (container != null) {
				container.Add(this);
			}
			try {
				// syncLock has to exist before the session is created, because the session
				// receives it and the Fire methods lock on the same object.
				syncLock = new object();
				// If the session constructor or any of the empty-value setters throws
				// ProtocolException, the catch below swallows it and construction goes on. If the
				// constructor itself failed, session stays null.
				session = new FileTransfer.UploadSession(this, syncLock);
				session.SetLabel("");
				session.SetPath("");
				session.SetDescription("");
				session.SetContent(new byte[] {});
				session.SetRawValue("");
			}
			catch (FileTransfer.ProtocolException ) {
			}
			// A pre-licensed engine needs no key, so licenseChecked is set and the later lazy
			// checks are skipped.
			if (FileTransfer.IEngineAccess.IsPreLicensed()) {
				licenseChecked = true;
			}
			else if (rtk != null) {
				// The key is stored in the field and applied right away. The lazy checks in the
				// public methods apply the same type id and field.
				this.runtimeLicense = rtk;
				FileTransfer.LicenseStore.ApplyRuntimeKey(28, typeof(Mime), rtk);
				licenseChecked = true;
			}
			else if (TryGetLicenseHost() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Locking on the LicenseManager type stops instances from swapping the
				// process-wide CurrentContext at the same time. The finally block unlocks and
				// restores the earlier context even when Validate throws. Failures in this branch
				// are swallowed, and no license object is stored.
				lock(typeof(System.ComponentModel.LicenseManager)) {
					LicenseContext current = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						System.ComponentModel.LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
						// While the context is locked with the static licenseContextLock, other
						// code cannot change CurrentContext until UnlockContext is called with the
						// same object.
						System.ComponentModel.LicenseManager.LockContext(licenseContextLock);
						System.ComponentModel.LicenseManager.Validate(typeof(Mime), this);
					}
					catch (Exception) {
					}
					finally {
						System.ComponentModel.LicenseManager.UnlockContext(licenseContextLock);
						System.ComponentModel.LicenseManager.CurrentContext = current;
					}
				}
			}
			else {
				license = System.ComponentModel.LicenseManager.Validate(typeof(Mime), this);
			}
		}
		
		#endregion
		
		#region Events
		
		/// <summary>
		/// Handlers get the error code and description through MimeErrorEventArgs, along with the
		/// session's charset.
		/// </summary>
		public delegate void OnErrorHandler(object sender, MimeErrorEventArgs e);
		/// <summary>
		/// 	Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// The add and remove accessors are synchronized on the instance, so handlers that
			// subscribe at the same time are combined without losing any.
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add { errorHandler += value; }
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove { errorHandler -= value; }
		}
		
		public delegate void OnHeaderHandler(object sender, MimeHeaderEventArgs e);
		/// <summary>
		/// 	Fired every time a header is parsed.
		/// </summary>
		[Description("Fired every time a header is parsed.")]
		public event OnHeaderHandler OnHeader {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add { headerHandler += value; }
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove { headerHandler -= value; }
		}
		
		public delegate void OnProgressHandler(object sender, MimeProgressEventArgs e);
		/// <summary>
		/// 	Shows the progress of decoding/encoding the input data.
		/// </summary>
		[Description("Shows the progress of decoding/encoding the input data.")]
		public event OnProgressHandler OnProgress {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add { progressHandler += value; }
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove { progressHandler -= value; }
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// 	Runtime license key (derived automatically from the development license).
		/// </summary>
		[Category("MIME")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Browsable(false)]
		[DefaultValue("")]

		public string RuntimeLicense {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// The saved key is looked up only while the field is null or empty. Any exception
				// from the lookup is swallowed, so this getter returns "" instead of throwing when
				// no key is found.
				if (runtimeLicense == null || runtimeLicense.Length <= 0) {
					try {
						int exceptionThrown = 0;
						runtimeLicense = FileTransfer.LicenseStore.GetSavedKey(28, typeof(Mime), ref exceptionThrown);
					}
					catch (Exception)
					{
					}
				}
				return runtimeLicense != null ? runtimeLicense : "";
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Assigning null or an empty string leaves the current key in place. Only the one
				// exact literal below clears the field back to null, which lets the next get look
				// up the saved key again.
				if (value != null && value.Length > 0)
					this.runtimeLicense = value;
				if (value == "190910111051195311854115410181179910553120111021189849738090N032100117121057117114")
					this.runtimeLicense = null;
			}
		}
		
		/// <summary>
		/// 	Information about the component.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("IP*Works! V9 - www.vendor.example")]
		[Editor(typeof(AboutMimeTypeEditor), typeof(UITypeEditor))]

		public string About {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Always returns the same fixed string, and the setter ignores assigned values, so
				// designer serialization cannot change it.
				return "19810112010810411411510153110119811011712159"+
							"495110210010811751807057121";
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {}
		}
		
		/// <summary>
		/// 	Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]

		public object SyncRoot {
			// Both accessors go through the session. The setter does not change the private
			// syncLock field that the Fire methods lock on.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return ((FileTransfer.IEngineAccess)session).GetSyncRoot(); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { session.SetSyncRoot(value); }
		}
		/// <summary>
		/// 	If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]

		public Control InvokeThrough {
			// This is a plain field. Each Fire method reads it again on every event, so changing
			// it takes effect from the next event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return invokeThrough; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { invokeThrough = value; }
		}
		#endregion
		
		#region Agent
		/// <summary>
		/// Holds all MIME data: the boundary, content type, attributes, message bytes, raw headers
		/// and parsed parts. It is created only in the constructor.
		/// </summary>
		private FileTransfer.UploadSession session;

		/// <summary>
		/// Builds the event arguments only when a handler is subscribed, and takes the charset from
		/// the session. If the handler throws, the exception is wrapped with code -1 and only
		/// reported to the session. Unlike the other Fire methods, this one does not raise OnError
		/// again for its own handler's failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError( int errorCode, string description) {
			if (this.errorHandler != null) {
				MimeErrorEventArgs e = new MimeErrorEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					
					// When the control's thread differs from the caller's, the handler is posted
					// with BeginInvoke. Otherwise it runs directly on the current thread.
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(this.syncLock) {
							// While holding syncLock, this polls IsCompleted and calls WaitMonitor
							// on syncLock with 10 between checks until the UI thread has run the
							// handler.
							IAsyncResult asyncResult = InvokeThrough.BeginInvoke(errorHandler, new object[] {this, e});
			
							while(!asyncResult.IsCompleted)
								FileTransfer.NetworkHelpers.WaitMonitor(this.syncLock, 10);
							// EndInvoke finishes the marshalled call and passes any exception from
							// the handler on to the catch below.
							InvokeThrough.EndInvoke(asyncResult);
						}
					} else {
						errorHandler(this, e);
					}
				} catch (Exception ex) {
					// The message is the fixed prefix followed by the handler's own exception
					// message, and the error code is always -1.
					FileTransfer.ProtocolException error = new FileTransfer.ProtocolException(ex, -1, "19910191741181061122032711511011140861051045510 9127" + ex.Message);
					session.ReportError(error);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader( int partIndex, string field, byte[] value) {
			if (this.headerHandler != null) {
				MimeHeaderEventArgs e = new MimeHeaderEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
				e._PartIndex = partIndex;
				e._Field = field;
				e._ValueB = value;
			try {
				if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(this.syncLock) {
							IAsyncResult asyncResult = InvokeThrough.BeginInvoke(headerHandler, new object[] {this, e});
			
							while(!asyncResult.IsCompleted)
								FileTransfer.NetworkHelpers.WaitMonitor(this.syncLock, 10);
							InvokeThrough.EndInvoke(asyncResult);
						}
					} else {
						headerHandler(this, e);
					}
				} catch (Exception ex) {
					// A failing header handler is reported twice: to OnError if it has
					// subscribers, and then to the session in every case.
					FileTransfer.ProtocolException error = new FileTransfer.ProtocolException(ex, -1, "19910191741181061122032711511011140861051045510 9127" + ex.Message);
					if (this.errorHandler != null) {
						FireError(error.GetErrorCode(), error.GetMessageText());
					}
					session.ReportError(error);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int percentDone) {
			if (this.progressHandler != null) {
				MimeProgressEventArgs e = new MimeProgressEventArgs();
				e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
				e._PercentDone = percentDone;
				try {
					
					if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
						lock(this.syncLock) {
							IAsyncResult asyncResult =InvokeThrough.BeginInvoke(progressHandler, new object[] {this, e});
			
							while(!asyncResult.IsCompleted)
								FileTransfer.NetworkHelpers.WaitMonitor(this.syncLock, 10);
							InvokeThrough.EndInvoke(asyncResult);
						}
					} else {
						progressHandler(this, e);
					}
				} catch (Exception ex) {
					FileTransfer.ProtocolException error = new FileTransfer.ProtocolException(ex, -1, "19910191741181061122032711511011140861051045510 9127" + ex.Message);
					if (this.errorHandler != null) {
						FireError(error.GetErrorCode(), error.GetMessageText());
					}
					session.ReportError(error);
				}
			}
		}
		
		/// <summary>
		/// 	The headers of the MIME message.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("MIME")]
		[Browsable(true)]
		[Description("The headers of the MIME message.")]
		public HeaderList MessageHeaders {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					// Each read builds a new HeaderList over the session's items, so callers
					// should not expect the same wrapper object from one read to the next.
					return new HeaderList(session.GetItems(), false);
				} catch (FileTransfer.ProtocolException ex) {
					// This getter and Parts throw BribeNexException, while the scalar properties
					// below throw BribeNexMimeException. Callers may need to catch both types.
					throw new BribeNexException(ex);
				}
			}
		}
		
		/// <summary>
		/// 	Contains information about all parts of a MIME message.
		/// </summary>
		[Description("Contains information about all parts of a MIME message.")]
		[Category("MIME")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MIMEPartList Parts {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					// Like MessageHeaders, this returns a new MIMEPartList wrapper on every get.
					return new MIMEPartList(session.GetItemList(), false);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}

		/// <summary>
		/// 	The boundary separating the MIME parts. Maximum length of 80 bytes.
		/// </summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The boundary separating the MIME parts. Maximum length of 80 bytes.")]
		[Category("MIME")]
		public string Boundary {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					// The getter reads the session's target name, but the setter writes the
					// session label, which is the value ContentType's getter returns.
					return session.GetTargetName();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					session.SetLabel(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
		}
		
		/// <summary>
		/// 	The value of the content-type header of the message which was encoded/decoded.
		/// </summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The value of the content-type header of the message which was encoded/decoded.")]
		[Category("MIME")]
		public string ContentType {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					// The getter returns the session label. The setter writes the session path,
					// which is the value ContentTypeAttr's getter reads.
					return session.GetLabel();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					session.SetPath(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
		}
		
		/// <summary>
		/// 	The attributes for content-type header of the message which was encoded/decoded.
		/// </summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The attributes for content-type header of the message which was encoded/decoded.")]
		[Category("MIME")]
		public string ContentTypeAttr {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					// The getter returns the session path. The setter writes the session
					// description.
					return session.GetPath();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					session.SetDescription(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
		}
		
		/// <summary>
		/// 	Contains the encoded message text or a path to a file which contains the encoded message text.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Contains the encoded message text or a path to a file which contains the encoded message text.")]
		[Browsable(false)]
		[Category("MIME")]
		public byte[] MessageB {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					// Returns whatever ReadContent gives back, without copying it here.
					return session.ReadContent();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					// The array is cloned so that later changes to the caller's array do not reach
					// the session. A null value is passed through as null.
					session.SetContent((value == null) ? null : (byte[])value.Clone());
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
		}
		
		/// <summary>
		/// 	Contains the encoded message text or a path to a file which contains the encoded message text.
		/// </summary>
		[Description("Contains the encoded message text or a path to a file which contains the encoded message text.")]
		[Browsable(true)]
		[Category("MIME")]
		[DefaultValue("")]
		public string Message {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					// The text is decoded with the session's current charset, and the setter
					// encodes with the same one. A round trip is lossless only for text that this
					// charset can represent.
					return FileTransfer.TextCodec.DecodeText(session.ReadContent(), ((FileTransfer.IEngineAccess)session).GetCharset());
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					session.SetContent(FileTransfer.TextCodec.EncodeText(value, ((FileTransfer.IEngineAccess)session).GetCharset()));
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
		}

		/// <summary>
		/// 	String version of the MIME message headers.
		/// </summary>
		[Category("MIME")]
		[Browsable(true)]
		[Description("String version of the MIME message headers.")]
		[DefaultValue("")]

		public string MessageHeadersString {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					// The raw header text is read and written through the session's raw value,
					// which the constructor sets to "".
					return session.GetRawValue();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					session.SetRawValue(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexMimeException(ex);
				}
			}
		}
		#endregion
		
		#region Methods
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMessage(byte[] value, int offset, int length) {
			try {
				// Passes only the slice from offset with the given length. Unlike the methods that
				// follow, this one does not run the lazy license check.
				session.SetContent(FileTransfer.StringUtil.SafeSubarray(value, offset, length));
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexMimeException(ex);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Config(string configurationString) {
			// Uses the runtimeLicense field as it currently is, which may be null. The saved-key
			// lookup in the RuntimeLicense getter is not run from here. Once the check has run, it
			// is not repeated for this instance.
			if (!licenseChecked) {
				FileTransfer.LicenseStore.ApplyRuntimeKey(28, typeof(Mime), runtimeLicense);
				licenseChecked = true;
			}
			// This one exact literal returns FileTransfer.ConfigDefaults.Describe() and never
			// reaches the session. Any other string is passed to session.Config.
			if (configurationString == "03211610910110510111511149115101114495103101110") 
				return FileTransfer.ConfigDefaults.Describe();
			try {
				return session.Config(configurationString);
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexMimeException(ex);
			}
		}
		
		/// <summary>
		/// 	Decodes a MIME message from a file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DecodeFromFile() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.ApplyRuntimeKey(28, typeof(Mime), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// The decode runs entirely through session.BeginEncode, using whatever input state
				// the properties have already placed in the session.
				session.BeginEncode();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexMimeException(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DecodeFromStream(Stream inputStream) {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.ApplyRuntimeKey(28, typeof(Mime), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// The cast is a plain C# cast: a Stream that is not a FileTransfer.StreamWrapper
				// throws InvalidCastException, which this catch does not convert, while null
				// passes through.
				session.SetInputStream((FileTransfer.StreamWrapper)inputStream);
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexMimeException(ex);
			}
		}

		/// <summary>
		/// 	Decodes a MIME message contained in a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DecodeFromString() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.ApplyRuntimeKey(28, typeof(Mime), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// Decoding from the string is done by session.BeginDecode, using the content set
				// through Message, MessageB or SetMessage.
				session.BeginDecode();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexMimeException(ex);
			}
		}

		/// <summary>
		/// 	Encodes a MIME message to a file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EncodeToFile() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.ApplyRuntimeKey(28, typeof(Mime), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// Encoding to a file is done by session.RunMemoryWrite.
				session.RunMemoryWrite();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexMimeException(ex);
			}
		}

		/// <summary>
		/// 	Encodes a MIME message to the given Stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EncodeToStream(Stream outputStream) {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.ApplyRuntimeKey(28, typeof(Mime), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// Same cast rule as DecodeFromStream: only a FileTransfer.StreamWrapper or null
				// gets past this line.
				session.SetOutputStream((FileTransfer.StreamWrapper)outputStream);
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexMimeException(ex);
			}
		}

		/// <summary>
		/// 	Encodes a MIME message to a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EncodeToString() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.ApplyRuntimeKey(28, typeof(Mime), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// Encoding to a string is done by session.RunFileWrite. The result is read back
				// through Message or MessageB.
				session.RunFileWrite();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexMimeException(ex);
			}
		}

		/// <summary>
		/// 	Resets the component to factory default settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetData() {
			if (!licenseChecked) {
				FileTransfer.LicenseStore.ApplyRuntimeKey(28, typeof(Mime), runtimeLicense);
				licenseChecked = true;
			}
			try {
				// The reset is done by session.RunSeek, after the lazy license check, like the
				// other operations.
				session.RunSeek();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexMimeException(ex);
			}
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Mime() {
			// A single static lock object is shared by all instances, so LockContext and
			// UnlockContext in every constructor use the same key.
			licenseContextLock = new object();
		}

		#region Default Events
		/// <summary>
		/// Each handler field is null while no one is subscribed, and the Fire methods use that to
		/// skip building event arguments.
		/// </summary>
		private OnErrorHandler errorHandler;
		private OnHeaderHandler headerHandler;
		private OnProgressHandler progressHandler;
		#endregion
		
		/// <summary>
		/// Created once per instance and shared with the session. A Fire method holds it for the
		/// whole time it waits for a marshalled handler.
		/// </summary>
		private object syncLock;
		private string runtimeLicense;
		/// <summary>
		/// Set to true by any licensing route in the constructor or by the first lazy check, and
		/// never reset to false.
		/// </summary>
		private bool licenseChecked;
		/// <summary>
		/// Set only by the final LicenseManager.Validate branch of the constructor, and released in
		/// ReleaseResources.
		/// </summary>
		private System.ComponentModel.License license;
		private static readonly object licenseContextLock;
		private Control invokeThrough;
	}
}
