/*
 * Wraps one JsonSession engine as a designer-ready component that sends HTTP requests and parses
 * JSON, exposing engine state as properties, engine operations as methods and engine callbacks as
 * events. Every property accessor and public method forwards to the single m_JsonControl instance.
 * A ProtocolException from the engine comes back to the caller as a component-level exception. The
 * engine calls the Fire* methods, which build an event-args object carrying the engine's current
 * charset, then run the handler inline or marshal it to the InvokeThrough control's thread;
 * handler exceptions go to the Error event and the engine's last error. Licensing is settled in
 * the constructor or deferred: while the selected flag is false, the first public method call
 * registers the stored runtime key before doing its work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Runtime.CompilerServices;
using FileTransfer;

namespace nsoftware.BribeNex
{
	/// <summary>
	/// JSON Component
	/// </summary>
	[DefaultEvent("OnStatus")]
	[LicenseProvider(typeof(JsonExtraValues))]
	public partial class Json : Component, IJsonComponent
	{


		/// <summary>
		/// The engine holding all request, response and parse state. Each property and method below
		/// forwards to it, it receives the inv object at construction, and ReleaseResources
		/// disposes it.
		/// </summary>
		private JsonSession m_JsonControl;
		/// <summary>
		/// Plain object created before the engine and handed to it. Each Fire* method locks on it
		/// while waiting for a marshaled handler and passes it to NetworkHelpers.WaitMonitor as the
		/// object to wait on.
		/// </summary>
		private object inv;
		/// <summary>
		/// Runtime key supplied to the constructor or the RuntimeLicense setter. Every public
		/// method passes it to LicenseStore.U on its first call when licensing was not settled at
		/// construction, so it may be null at that point.
		/// </summary>
		private string runtimeLicense;
		/// <summary>
		/// True once licensing is settled, either in the constructor or by the first public method
		/// call. While false, each public method registers runtimeLicense and then sets it, so the
		/// registration happens at most once per instance.
		/// </summary>
		private bool selected;
		/// <summary>
		/// License returned by the direct LicenseManager.Validate path in the constructor; it stays
		/// null on every other path. ReleaseResources disposes it and sets it back to null.
		/// </summary>
		private License license;
		/// <summary>
		/// Token passed to both LicenseManager.LockContext and UnlockContext. Only a caller holding
		/// this same object can unlock the context, so the unlock in the constructor must use this
		/// field and not a new object.
		/// </summary>
		private static readonly object licenseKey = new object();
		// The configuration string answered with the component information, as the other components read it.
		private static readonly string optionsConfigString = StringTable.StringTable.Get(411942);

		/// <summary>
		/// Backing field for InvokeThrough. When it is null, each event handler runs on whichever
		/// thread called the Fire* method.
		/// </summary>
		private Control invokeControl;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object Localize()
		{
			object throwObject = null;
	return throwObject;
		}

		/// <summary>
		/// Calls Localize and turns any exception it throws into null. The constructor reads a null
		/// result as the signal to skip the guarded RuntimeLicenseContext path and validate
		/// directly instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object TryLocalize()
		{
			object r;
			try 
			{
				r = Localize();
			}
			catch
			{
				r = null;
			}
			return r;
		}

		/// <summary>
		/// No container and no runtime key, so the main constructor decides licensing from
		/// IEngineAccess.I(), TryLocalize and the LicenseManager usage mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Json() : this(null,null) 
		{
		}

		/// <summary>
		/// Supplies a runtime key. Unless IEngineAccess.I() settles licensing first, the main
		/// constructor registers this key at once and marks licensing as settled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Json(String rtk) : this(null,rtk) 
		{
		}

		/// <summary>
		/// Form used when the component is placed in a container, such as a form's components
		/// collection. No runtime key is given, so licensing goes through the validation branches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Json(System.ComponentModel.IContainer container) : this(container,null) 
		{
		}

		/// <summary>
		/// Order matters here: container registration first, then engine creation and default
		/// values, then licensing. This way the engine exists even if license validation throws at
		/// the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Json(System.ComponentModel.IContainer container, string rtk)
		{
			// Starts false so that, if no branch below settles licensing, the first public method
			// call registers runtimeLicense through LicenseStore.
			selected = false;
			// Adding to the container ties this component's disposal to the container, so
			// ReleaseResources runs when the container is disposed.
			if (container != null)
				container.Add(this);
			try 
			{
				// inv has to exist before JsonSession is built, because the engine receives this
				// same object and the Fire* methods lock and wait on it.
				inv = new object();
				m_JsonControl = new JsonSession(this,inv);
				// These seeds match the DefaultValue attributes on the properties, so the designer
				// sees unchanged defaults. Examples: Timeout is 60 through SetAttempts(60),
				// BuildDOM is true through Qm(true), TransferredDataLimit is 0, and the string
				// properties are "".
				m_JsonControl.SetAccept("");
				m_JsonControl.SetAuthorization("");
				m_JsonControl.SetAuthScheme(0);
				m_JsonControl.Qm(true);
				m_JsonControl.SetFollowRedirects(0);
				m_JsonControl.SetOutputPath2("");
				m_JsonControl.SetPassword("");
				m_JsonControl.SetAttempts(60);
				((TransferBase) m_JsonControl).SetTransferredDataLimit(0L);
				m_JsonControl.SetUrl("");
				m_JsonControl.SetUser("");
				m_JsonControl.SetPendingPath("");
				m_JsonControl.SetTarget("");
			}
			catch(ProtocolException ) {}
			// When IEngineAccess.I() returns true, licensing counts as settled: no key is
			// registered, nothing is validated, and the method returns early.
			if (IEngineAccess.I())
			{
				selected = true;
				return;
			}
			// A non-null key, even "", is stored and registered with LicenseStore right away,
			// using the same arguments every public method uses for deferred registration. Setting
			// selected then stops that deferred step from running again.
			if (rtk != null) 
			{
				this.runtimeLicense = rtk;
				LicenseStore.U(68, typeof(Json), rtk);
				selected = true;
			}
			else
			{
			// Without a key, the path depends on two things. A non-null TryLocalize result in
			// Runtime usage mode takes the guarded RuntimeLicenseContext branch; every other
			// combination validates directly through LicenseManager.
			if (TryLocalize() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
{
	// LicenseManager.CurrentContext is process-wide. Locking on the LicenseManager type serializes
	// this temporary swap with any other code that takes the same lock.
	Type type = typeof(System.ComponentModel.LicenseManager);
	Monitor.Enter(type);
	try
	{
		// The previous context is saved so that the inner finally can put it back even when
		// Validate throws.
		System.ComponentModel.LicenseContext old = System.ComponentModel.LicenseManager.CurrentContext;
		try
		{
			// The context is replaced before LockContext is called, because LicenseManager rejects
			// changes to CurrentContext while it is locked.
			System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
			System.ComponentModel.LicenseManager.LockContext(licenseKey);
			// On this path the validation result is discarded and any exception is swallowed by
			// the catch below. Construction therefore never fails here, and the license field
			// stays null.
			System.ComponentModel.LicenseManager.Validate(typeof(Json), this);
		}
		catch(System.Exception) {}
		finally
		{
			// The unlock has to come before the context is restored, because setting
			// CurrentContext while it is still locked would throw.
			System.ComponentModel.LicenseManager.UnlockContext(licenseKey);
			System.ComponentModel.LicenseManager.CurrentContext = old;
		}
	}
	finally
	{
		// Released in its own finally, so the type lock is dropped even if restoring the context
		// throws.
		Monitor.Exit(type);
	}
}
else
{
	// The one branch that can fail construction: LicenseManager.Validate throws LicenseException
	// when the JsonExtraValues provider grants no license. A granted license is kept so
	// ReleaseResources can dispose it.
	license = System.ComponentModel.LicenseManager.Validate(typeof(Json), this);
}
			}
		}

		/// <summary>
		/// Cleanup used by Dispose. The license is disposed and then nulled, so a later call finds
		/// nothing to dispose. The engine field is left set, so each call disposes it again
		/// whenever it is non-null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ReleaseResources()
		{
			if (license != null)
{
				license.Dispose();
				license = null;
			}
			if (m_JsonControl != null) 
			{
				m_JsonControl.Dispose();
			}
		}

		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("JSON")]
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public string RuntimeLicense
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// With no key held, the getter looks up the key saved in LicenseStore and caches
				// the result in runtimeLicense. A failed lookup is ignored and the getter reports
				// "".
				if (runtimeLicense == null ||  runtimeLicense.Length <= 0)
				{
					try
					{
						// GetSavedKey fills written through ref; its value is not used here.
						int written = 0;
						runtimeLicense = LicenseStore.GetSavedKey(68, typeof(Json), ref written);
					}
					catch (Exception){ }
					// Null becomes "", so a caller always gets a string back.
					return runtimeLicense != null ? runtimeLicense : ""; 
				}
				else return runtimeLicense;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Null and empty values are ignored, so assigning "" can't clear a key that is
				// already held.
				if (value != null && value.Length > 0)
					this.runtimeLicense = value;
				// One fixed key value is not kept. Assigning it clears the field, so the getter
				// falls back to the saved key and deferred registration receives null.
				if (value == "BRIBENEX90JSN80228Y546CG197B3")
					runtimeLicense = null;
			}
		}

		/// <summary>
		/// Releases the license and the engine, then always calls the base Dispose. When disposing
		/// is true, the base call also removes the component from its container.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Runs whether disposing is true or false, so a call from the Component finalizer
				// also disposes the license and the engine.
				ReleaseResources();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Information about the component.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutJsonTypeEditor), typeof(UITypeEditor))]
		[DefaultValue("IP*Works! V9 - www.component-vendor.example")]
		public string About
		{
			// Returns a fixed build description that does not depend on engine state.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {string retVal = "17.0.8175 ((EL)) (May 13 2022)"; return retVal;}
			// Assignments are ignored, so About always reads the same string.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {}
		}

		// Event handling
		#region Event Handling

		/// <summary>
		/// Delegate for Characters event handling.
		/// </summary>
		public delegate void OnCharactersHandler(object sender, JsonCharactersEventArgs e);
		/// <summary>
		/// Subscribed OnCharacters handlers. A null value means no subscriber, and FireCharacters
		/// then skips building event args entirely.
		/// </summary>
		OnCharactersHandler m_OnCharactersHandler = null;
		/// <summary>
		/// Fired for plain text segments of the input stream.
		/// </summary>
		[Description("Fired for plain text segments of the input stream.")]
		public event OnCharactersHandler OnCharacters
		{
			// Synchronized makes add and remove lock on this instance. Two threads subscribing at
			// the same time therefore can't both read the old field value and lose one of the
			// handlers.
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnCharactersHandler = (OnCharactersHandler) System.Delegate.Combine(this.m_OnCharactersHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnCharactersHandler = (OnCharactersHandler) System.Delegate.Remove(this.m_OnCharactersHandler, value);}
		}
		/// <summary>
		/// Delegate for Connected event handling.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, JsonConnectedEventArgs e);
		/// <summary>
		/// Subscribed OnConnected handlers, checked by FireConnected before any event args are
		/// built.
		/// </summary>
		OnConnectedHandler m_OnConnectedHandler = null;
		/// <summary>
		/// Fired immediately after a connection completes (or fails).
		/// </summary>
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnConnectedHandler = (OnConnectedHandler) System.Delegate.Combine(this.m_OnConnectedHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnConnectedHandler = (OnConnectedHandler) System.Delegate.Remove(this.m_OnConnectedHandler, value);}
		}
		/// <summary>
		/// Delegate for ConnectionStatus event handling.
		/// </summary>
		public delegate void OnConnectionStatusHandler(object sender, JsonConnectionStatusEventArgs e);
		/// <summary>
		/// Subscribed OnConnectionStatus handlers, checked by FireConnectionStatus.
		/// </summary>
		OnConnectionStatusHandler m_OnConnectionStatusHandler = null;
		/// <summary>
		/// Fired to indicate changes in connection state.
		/// </summary>
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnConnectionStatusHandler = (OnConnectionStatusHandler) System.Delegate.Combine(this.m_OnConnectionStatusHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnConnectionStatusHandler = (OnConnectionStatusHandler) System.Delegate.Remove(this.m_OnConnectionStatusHandler, value);}
		}
		/// <summary>
		/// Delegate for Disconnected event handling.
		/// </summary>
		public delegate void OnDisconnectedHandler(object sender, JsonDisconnectedEventArgs e);
		/// <summary>
		/// Subscribed OnDisconnected handlers, checked by FireDisconnected.
		/// </summary>
		OnDisconnectedHandler m_OnDisconnectedHandler = null;
		/// <summary>
		/// Fired when a connection is closed.
		/// </summary>
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnDisconnectedHandler = (OnDisconnectedHandler) System.Delegate.Combine(this.m_OnDisconnectedHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnDisconnectedHandler = (OnDisconnectedHandler) System.Delegate.Remove(this.m_OnDisconnectedHandler, value);}
		}
		/// <summary>
		/// Delegate for EndElement event handling.
		/// </summary>
		public delegate void OnEndElementHandler(object sender, JsonEndElementEventArgs e);
		/// <summary>
		/// Subscribed OnEndElement handlers, checked by FireEndElement.
		/// </summary>
		OnEndElementHandler m_OnEndElementHandler = null;
		/// <summary>
		/// Fired when an end-element tag is encountered.
		/// </summary>
		[Description("Fired when an end-element tag is encountered.")]
		public event OnEndElementHandler OnEndElement
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnEndElementHandler = (OnEndElementHandler) System.Delegate.Combine(this.m_OnEndElementHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnEndElementHandler = (OnEndElementHandler) System.Delegate.Remove(this.m_OnEndElementHandler, value);}
		}
		/// <summary>
		/// Delegate for Error event handling.
		/// </summary>
		public delegate void OnErrorHandler(object sender, JsonErrorEventArgs e);
		/// <summary>
		/// Subscribed OnError handlers. Besides FireError, every other Fire* method checks this
		/// field to decide whether to report a handler exception as an Error event.
		/// </summary>
		OnErrorHandler m_OnErrorHandler = null;
		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnErrorHandler = (OnErrorHandler) System.Delegate.Combine(this.m_OnErrorHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnErrorHandler = (OnErrorHandler) System.Delegate.Remove(this.m_OnErrorHandler, value);}
		}
		/// <summary>
		/// Delegate for Header event handling.
		/// </summary>
		public delegate void OnHeaderHandler(object sender, JsonHeaderEventArgs e);
		/// <summary>
		/// Subscribed OnHeader handlers, checked by FireHeader.
		/// </summary>
		OnHeaderHandler m_OnHeaderHandler = null;
		/// <summary>
		/// Fired every time a header line comes in.
		/// </summary>
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnHeaderHandler = (OnHeaderHandler) System.Delegate.Combine(this.m_OnHeaderHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnHeaderHandler = (OnHeaderHandler) System.Delegate.Remove(this.m_OnHeaderHandler, value);}
		}
		/// <summary>
		/// Delegate for IgnorableWhitespace event handling.
		/// </summary>
		public delegate void OnIgnorableWhitespaceHandler(object sender, JsonIgnorableWhitespaceEventArgs e);
		/// <summary>
		/// Subscribed OnIgnorableWhitespace handlers, checked by FireIgnorableWhitespace.
		/// </summary>
		OnIgnorableWhitespaceHandler m_OnIgnorableWhitespaceHandler = null;
		/// <summary>
		/// Fired when a section of ignorable whitespace is encountered.
		/// </summary>
		[Description("Fired when a section of ignorable whitespace is encountered.")]
		public event OnIgnorableWhitespaceHandler OnIgnorableWhitespace
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnIgnorableWhitespaceHandler = (OnIgnorableWhitespaceHandler) System.Delegate.Combine(this.m_OnIgnorableWhitespaceHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnIgnorableWhitespaceHandler = (OnIgnorableWhitespaceHandler) System.Delegate.Remove(this.m_OnIgnorableWhitespaceHandler, value);}
		}
		/// <summary>
		/// Delegate for Redirect event handling.
		/// </summary>
		public delegate void OnRedirectHandler(object sender, JsonRedirectEventArgs e);
		/// <summary>
		/// Subscribed OnRedirect handlers. With no subscriber, FireRedirect leaves the accept array
		/// untouched.
		/// </summary>
		OnRedirectHandler m_OnRedirectHandler = null;
		/// <summary>
		/// Fired when a redirection is received from the server.
		/// </summary>
		[Description("Fired when a redirection is received from the server.")]
		public event OnRedirectHandler OnRedirect
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnRedirectHandler = (OnRedirectHandler) System.Delegate.Combine(this.m_OnRedirectHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnRedirectHandler = (OnRedirectHandler) System.Delegate.Remove(this.m_OnRedirectHandler, value);}
		}
		/// <summary>
		/// Delegate for SetCookie event handling.
		/// </summary>
		public delegate void OnSetCookieHandler(object sender, JsonSetCookieEventArgs e);
		/// <summary>
		/// Subscribed OnSetCookie handlers, checked by FireSetCookie.
		/// </summary>
		OnSetCookieHandler m_OnSetCookieHandler = null;
		/// <summary>
		/// Fired for every cookie set by the server.
		/// </summary>
		[Description("Fired for every cookie set by the server.")]
		public event OnSetCookieHandler OnSetCookie
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnSetCookieHandler = (OnSetCookieHandler) System.Delegate.Combine(this.m_OnSetCookieHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnSetCookieHandler = (OnSetCookieHandler) System.Delegate.Remove(this.m_OnSetCookieHandler, value);}
		}
		/// <summary>
		/// Delegate for StartElement event handling.
		/// </summary>
		public delegate void OnStartElementHandler(object sender, JsonStartElementEventArgs e);
		/// <summary>
		/// Subscribed OnStartElement handlers, checked by FireStartElement.
		/// </summary>
		OnStartElementHandler m_OnStartElementHandler = null;
		/// <summary>
		/// Fired when a new element is encountered in the document.
		/// </summary>
		[Description("Fired when a new element is encountered in the document.")]
		public event OnStartElementHandler OnStartElement
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnStartElementHandler = (OnStartElementHandler) System.Delegate.Combine(this.m_OnStartElementHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnStartElementHandler = (OnStartElementHandler) System.Delegate.Remove(this.m_OnStartElementHandler, value);}
		}
		/// <summary>
		/// Delegate for Status event handling.
		/// </summary>
		public delegate void OnStatusHandler(object sender, JsonStatusEventArgs e);
		/// <summary>
		/// Subscribed OnStatus handlers, checked by FireStatus.
		/// </summary>
		OnStatusHandler m_OnStatusHandler = null;
		/// <summary>
		/// Fired when the HTTP status line is received from the server.
		/// </summary>
		[Description("Fired when the HTTP status line is received from the server.")]
		public event OnStatusHandler OnStatus
		{
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			add {this.m_OnStatusHandler = (OnStatusHandler) System.Delegate.Combine(this.m_OnStatusHandler, value);}
			[MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.Synchronized)]
			remove {this.m_OnStatusHandler = (OnStatusHandler) System.Delegate.Remove(this.m_OnStatusHandler, value);}
		}

		/// <summary>
		/// If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[Browsable(true)]
		public Control InvokeThrough
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return invokeControl; }
			// Each Fire* method reads this field at fire time. A change affects events raised
			// after it, and marshaling happens only when the control reports InvokeRequired.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { invokeControl = value; }
		}

		/// <summary>
		/// Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		public object SyncRoot
		{
			// The sync root is kept on the engine and reached through IEngineAccess. This class
			// keeps no copy, so getter and setter always agree with the engine.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return ((IEngineAccess) m_JsonControl).GetSyncRoot(); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { ((IEngineAccess) m_JsonControl).SetSyncRoot(value); }
		}

		/// <summary>
		/// Engine callback for text segments. The raw bytes go into the args unchanged, with the
		/// engine's current charset recorded next to them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireCharacters(Byte[] text)
		{
			// No args are built and nothing is marshaled when there is no subscriber, so an
			// unsubscribed event costs only this check.
			if (m_OnCharactersHandler != null)
			{
				JsonCharactersEventArgs e = new JsonCharactersEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._TextB = text;
				try 
				{
					// The handler is marshaled only when a control is set and the current thread
					// is not the control's own. On the control's thread, or with no control, the
					// handler runs inline.
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnCharactersHandler, new object[] {this, e});
							// The wait on inv lasts 10 ms per pass and loops until the UI thread
							// finishes the handler. inv is the same object handed to
							// JsonSession, so the engine can pulse it to end a wait early. If
							// the UI thread never pumps messages, this loop never exits.
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							// EndInvoke rethrows any exception the handler raised on the control's
							// thread, and the catch below then reports it.
							invokeControl.EndInvoke(iar);
						}
					} else m_OnCharactersHandler(this, e);
				}
				catch (Exception ie)
				{
					// Handler exceptions never reach the engine's caller. Each one is wrapped with
					// code -1 and a "While firing event" prefix, reported to the Error event, and
					// stored as the engine's last error.
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						// If the Error handler itself throws, FireError only records that failure
						// as the last error. This call therefore never throws back into the
						// engine.
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					// Stored even when there is no Error subscriber, so the failure can still be
					// seen through the engine.
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// Engine callback when a connection attempt completes or fails. statusCode and description
		/// pass through unchanged, and dispatch and error handling follow FireCharacters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description)
		{
			if (m_OnConnectedHandler != null)
			{
				JsonConnectedEventArgs e = new JsonConnectedEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnConnectedHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnConnectedHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// Engine callback for connection state changes. The three arguments are copied into the
		/// args as given, and dispatch follows FireCharacters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description)
		{
			if (m_OnConnectionStatusHandler != null)
			{
				JsonConnectionStatusEventArgs e = new JsonConnectionStatusEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnConnectionStatusHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnConnectionStatusHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// Engine callback when a connection closes. Same dispatch and handler-error path as
		/// FireConnected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description)
		{
			if (m_OnDisconnectedHandler != null)
			{
				JsonDisconnectedEventArgs e = new JsonDisconnectedEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnDisconnectedHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnDisconnectedHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// Engine callback for the end of an element. The element name passes through unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndElement(string element)
		{
			if (m_OnEndElementHandler != null)
			{
				JsonEndElementEventArgs e = new JsonEndElementEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._Element = element;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnEndElementHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnEndElementHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// Unlike the other Fire* methods, a handler exception here is only stored as the engine's
		/// last error and never raised as another Error event. A failing Error handler therefore
		/// can't call FireError recursively.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			if (m_OnErrorHandler != null)
			{
				JsonErrorEventArgs e = new JsonErrorEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnErrorHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnErrorHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// Engine callback for each header line, with the field name and value passed through as
		/// separate strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value)
		{
			if (m_OnHeaderHandler != null)
			{
				JsonHeaderEventArgs e = new JsonHeaderEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._Field = field;
				e._Value = value;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnHeaderHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnHeaderHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// Engine callback for whitespace that the parse treats as ignorable. The text passes
		/// through as a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireIgnorableWhitespace(string text)
		{
			if (m_OnIgnorableWhitespaceHandler != null)
			{
				JsonIgnorableWhitespaceEventArgs e = new JsonIgnorableWhitespaceEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._Text = text;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnIgnorableWhitespaceHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnIgnorableWhitespaceHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// accept is a one-element in/out array. accept[0] seeds the args, the handler may change
		/// Accept, and the final value is written back for the engine to read after this returns.
		/// For example, with {false} passed in and a handler that sets Accept to true, accept[0]
		/// ends as true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireRedirect(string location, bool[] accept)
		{
			if (m_OnRedirectHandler != null)
			{
				JsonRedirectEventArgs e = new JsonRedirectEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._Location = location;
				// An empty accept array throws here, outside the try block, so that exception
				// reaches the engine unwrapped.
				e._Accept = accept[0];
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnRedirectHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnRedirectHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}
				// The write-back runs even when the handler threw. accept[0] then holds whatever
				// Accept was at the moment of the exception, or the seeded value if the handler
				// never changed it.
				accept[0] = e._Accept;
			}
		}
		/// <summary>
		/// Engine callback for each cookie the server sets. All six attributes are copied into the
		/// args, and the handler's changes are not read back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure)
		{
			if (m_OnSetCookieHandler != null)
			{
				JsonSetCookieEventArgs e = new JsonSetCookieEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._Name = name;
				e._Value = value;
				e._Expires = expires;
				e._Domain = domain;
				e._Path = path;
				e._Secure = secure;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnSetCookieHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnSetCookieHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// Engine callback for the start of an element, the counterpart of FireEndElement.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartElement(string element)
		{
			if (m_OnStartElementHandler != null)
			{
				JsonStartElementEventArgs e = new JsonStartElementEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._Element = element;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnStartElementHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnStartElementHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		/// <summary>
		/// Engine callback for the HTTP status line, split into version, code and description.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string HTTPVersion, int statusCode, string description)
		{
			if (m_OnStatusHandler != null)
			{
				JsonStatusEventArgs e = new JsonStatusEventArgs();
				e.Charset = ((IEngineAccess) m_JsonControl).GetCharset();
				e._HTTPVersion = HTTPVersion;
				e._StatusCode = statusCode;
				e._Description = description;
				try 
				{
					if (invokeControl != null && invokeControl.InvokeRequired) 
					{ 
						lock(inv)
						{
							IAsyncResult iar = invokeControl.BeginInvoke(m_OnStatusHandler, new object[] {this, e});
							while (!iar.IsCompleted) { NetworkHelpers.WaitMonitor(inv,10); }
							invokeControl.EndInvoke(iar);
						}
					} else m_OnStatusHandler(this, e);
				}
				catch (Exception ie)
				{
					ProtocolException ex = new ProtocolException(ie, -1, "While firing event: " + ie.Message);
					if (m_OnErrorHandler != null)
					{
						FireError(ex.GetErrorCode(), ex.GetMessageText());
					}
					m_JsonControl.SetLastError(ex);
				}

			}
		}
		#endregion EventHandling 

		/// <summary>
		/// Collection of cookies.
		/// </summary>
		[Category("JSON")]
		[Description("Collection of cookies.")]
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public HTTPCookieList Cookies 
		{ get {
			try
			{
				// Each read wraps the engine's current list in a new HTTPCookieList. Errors here
				// surface as BribeNexException rather than BribeNexJsonException.
				return new HTTPCookieList(m_JsonControl.GetCookies(), false);
			}
			catch(ProtocolException e) {throw new BribeNexException(e);}
			}
		}

		/// <summary>
		/// A set of properties related to firewall access.
		/// </summary>
		[Category("JSON")]
		[Description("A set of properties related to firewall access.")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public nsoftware.BribeNex.Firewall Firewall
		{
			// A null settings object from the engine gives a null property, which
			// ShouldSerializeFirewall reads as nothing to write. Otherwise each read wraps the
			// engine's settings in a new Firewall object.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// GetSettings is reached through the ProxySocketClient type.
					ConnectionOptions co = ((ProxySocketClient) m_JsonControl).GetSettings();
					return co == null ? null : new nsoftware.BribeNex.Firewall(co);
				}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// The Firewall is unwrapped back to the engine's settings object before being
					// passed on; null passes through as null.
					m_JsonControl.SetSettings(value == null ? null : value.Unwrap() );
				}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			
		}


		/// <summary>
		/// The designer finds this method by name and calls it to decide whether to write Firewall
		/// into generated code. It reads the getter, so an engine error here surfaces as
		/// BribeNexJsonException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall()
		{
			return (Firewall != null);
		}

		/// <summary>
		/// Collection of headers returned from the last request.
		/// </summary>
		[Category("JSON")]
		[Description("Collection of headers returned from the last request.")]
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public nsoftware.BribeNex.HeaderList ParsedHeaders
		{ get {
			// Each read builds a new HeaderList over the engine's parsed headers. Errors here
			// become BribeNexException, not the BribeNexJsonException used by most other
			// properties.
			try{ return new nsoftware.BribeNex.HeaderList(m_JsonControl.GetParsedHeaders(), true);}
			catch(ProtocolException e) {throw new BribeNexException(e);}
		} }


		/// <summary>
		/// A set of properties related to proxy access.
		/// </summary>
		[Category("JSON")]
		[Description("A set of properties related to proxy access.")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public nsoftware.BribeNex.Proxy Proxy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// Same pattern as Firewall: a null from GetProxy reads as null, and anything
					// else is wrapped in a new Proxy object.
					ConnectionSettings co = m_JsonControl.GetProxy();
					return co == null ? null : new nsoftware.BribeNex.Proxy(co);
				}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// The Proxy is unwrapped back to the engine's settings; null passes through as
					// null.
					m_JsonControl.SetProxy(value == null ? null : value.Unwrap() );
				}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			
		}


		/// <summary>
		/// Designer serialization check for Proxy. Like ShouldSerializeFirewall, it calls the
		/// getter and can throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy()
		{
			return (Proxy != null);
		}

		/// <summary>
		/// Collection of child elements of the current element.
		/// </summary>
		[Category("JSON")]
		[Description("Collection of child elements of the current element.")]
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public nsoftware.BribeNex.JSONElementList XChildren
		{ get {
			// Each read wraps the engine's GetResults in a new JSONElementList. Errors become
			// BribeNexException.
			try{ return new nsoftware.BribeNex.JSONElementList(m_JsonControl.GetResults(), true);}
			catch(ProtocolException e) {throw new BribeNexException(e);}
		} }


		/// <summary>
		/// A list of acceptable MIME types for the request.
		/// </summary>
		[Category("JSON")]
		[Description("A list of acceptable MIME types for the request.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Accept
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Direct pass-through to the engine; the constructor seeds "" to match
				// DefaultValue.
				try{ return m_JsonControl.GetAccept();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetAccept(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The Authorization string to be sent to the server.
		/// </summary>
		[Category("JSON")]
		[Description("The Authorization string to be sent to the server.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Authorization
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Direct pass-through to the engine; the constructor seeds "".
				try{ return m_JsonControl.GetAuthorization();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetAuthorization(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The authentication scheme to use when server authorization is required.
		/// </summary>
		/// <remarks>
		/// The authentication scheme to use when server authorization is required.
		/// </remarks>
		[Category("JSON")]
		[Description("The authentication scheme to use when server authorization is required.")]
		[DefaultValue(JsonAuthSchemes.authBasic)]
		[Browsable(true)]
		public JsonAuthSchemes AuthScheme
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The engine's int is cast to the enum. A value that matches no member still casts
				// without error and reads as a bare number.
				try{ return (JsonAuthSchemes) m_JsonControl.GetAuthScheme();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The enum is passed as its underlying int; the constructor seeds 0 directly.
				try{ m_JsonControl.SetAuthScheme((int) value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// When True, an internal object model of the JSON document is created.
		/// </summary>
		[Category("JSON")]
		[Description("When True, an internal object model of the JSON document is created.")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool BuildDOM
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The getter reads through IsComplete while the setter writes through Qm. The
				// constructor's Qm(true) matches DefaultValue true, so a change to either engine
				// member affects both sides.
				try{ return m_JsonControl.IsComplete();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.Qm(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// Shows whether the component is connected.
		/// </summary>
		[Category("JSON")]
		[Description("Shows whether the component is connected.")]
		[DefaultValue(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Connected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads go through the ProxySocketClient type's ResetState and writes go to
				// SetActive3. Connection state is kept only in the engine.
				try{ return ((ProxySocketClient) m_JsonControl).ResetState();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetActive3(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// Content type for posts and puts.
		/// </summary>
		[Category("JSON")]
		[Description("Content type for posts and puts.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ContentType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Direct pass-through to the engine's content type. It is not seeded in the
				// constructor.
				try{ return m_JsonControl.GetContentType();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetContentType(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// Determines what happens when the server issues a redirect.
		/// </summary>
		[Category("JSON")]
		[Description("Determines what happens when the server issues a redirect.")]
		[DefaultValue(JsonFollowRedirects.frNever)]
		[Browsable(true)]
		public JsonFollowRedirects FollowRedirects
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Same int-to-enum cast as AuthScheme; the constructor seeds 0 through
				// SetFollowRedirects.
				try{ return (JsonFollowRedirects) m_JsonControl.GetFollowRedirects();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetFollowRedirects((int) value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The email address of the HTTP agent (optional).
		/// </summary>
		[Category("JSON")]
		[Description("The email address of the HTTP agent (optional).")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string From
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Direct pass-through; this class keeps no copy.
				try{ return m_JsonControl.GetFrom();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetFrom(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The HTTP method used for the request.
		/// </summary>
		[Category("JSON")]
		[Description("The HTTP method used for the request.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HTTPMethod
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Direct pass-through; the string reaches the engine as given.
				try{ return m_JsonControl.GetHttpMethod();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetHttpMethod(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The current status of the component.
		/// </summary>
		[Category("JSON")]
		[Description("The current status of the component.")]
		[DefaultValue(true)]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Idle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read-only; there is no setter, which matches ReadOnly(true).
				try{ return m_JsonControl.GetIdle();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// A date determining the maximum age of the desired document.
		/// </summary>
		[Category("JSON")]
		[Description("A date determining the maximum age of the desired document.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string IfModifiedSince
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The string passes through unparsed, so any date format checking happens in the
				// engine.
				try{ return m_JsonControl.GetIfModifiedSince();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetIfModifiedSince(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The path to a local file for downloading.  If the file exists, it is overwritten.
		/// </summary>
		/// <remarks>
		/// The path to a local file for downloading.  If the file exists, it is overwritten.
		/// </remarks>
		[Category("JSON")]
		[Description("The path to a local file for downloading.  If the file exists, it is overwritten.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string LocalFile
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads go through the ProtocolChannel type's AttachCurrentThread and writes go to
				// SetOutputPath2, the same setter the constructor uses to seed "".
				try{ return ((ProtocolChannel) m_JsonControl).AttachCurrentThread();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetOutputPath2(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[Category("JSON")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		public string LocalHost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Both getter and setter use the engine's RemoteHost accessors.
				try{ return m_JsonControl.GetRemoteHost();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetRemoteHost(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// Other headers as determined by the user (optional).
		/// </summary>
		[Category("JSON")]
		[Description("Other headers as determined by the user (optional).")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OtherHeaders
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The getter calls the engine directly, while the setter goes through the
				// TransferBase type.
				try{ return m_JsonControl.GetOtherHeaders();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ ((TransferBase) m_JsonControl).SetOtherHeaders(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// A password if authentication is to be used.
		/// </summary>
		[Category("JSON")]
		[Description("A password if authentication is to be used.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Password
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Direct pass-through; the constructor seeds "".
				try{ return m_JsonControl.GetPassword();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetPassword(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}
		/// <summary>
		/// The data to post with the URL if the POST method is used.
		/// </summary>
		/// <remarks>
		/// The data to post with the URL if the POST method is used.
		/// </remarks>
		[Category("JSON")]
		[Description("The data to post with the URL if the POST method is used.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] PostDataB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns whatever GetPostData gives; no copy is made here, unlike the setter.
				try{ return m_JsonControl.GetPostData();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The clone stops later changes to the caller's array from reaching the engine's
				// data. Null passes through as null.
				try{ m_JsonControl.SetPostData(value == null ? null : (byte[])value.Clone());}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}

		}

		/// <summary>
		/// The data to post with the URL if the POST method is used.
		/// </summary>
		/// <remarks>
		/// The data to post with the URL if the POST method is used.
		/// </remarks>
		[Category("JSON")]
		[Description("The data to post with the URL if the POST method is used.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string PostData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Decoded with the charset current at read time. If the charset changes after a
				// set, the same stored bytes may read back as different text.
				try{ return TextCodec.DecodeText(m_JsonControl.GetPostData(), ((IEngineAccess) m_JsonControl).GetCharset());}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Encoded with the engine's current charset before storing, so PostData and
				// PostDataB share one byte buffer.
				try{ m_JsonControl.SetPostData(TextCodec.EncodeText(value, ((IEngineAccess) m_JsonControl).GetCharset()));}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// Sets the [PostData]([PostData]) from a range of a byte array.
		/// </summary>
		/// <param name="value"> A byte array containing the [PostData]([PostData]).</param>
		/// <param name="offset">Byte offset into $1.</param>
		/// <param name="length">Number of bytes to use, beginning at offset.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPostData(byte[] value, Int32 offset, Int32 length)
		{
			// Only the chosen range reaches the engine, and SafeSubarray does the slicing. For
			// example, a 10-byte array with offset 2 and length 5 selects bytes 2 through 6.
			try{ m_JsonControl.SetPostData(StringUtil.SafeSubarray(value, offset, length));}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Referer URL/document (optional).
		/// </summary>
		[Category("JSON")]
		[Description("Referer URL/document (optional).")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Referer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Direct pass-through; not seeded in the constructor.
				try{ return m_JsonControl.GetReferer();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetReferer(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The first line of the last server response.
		/// </summary>
		[Category("JSON")]
		[Description("The first line of the last server response.")]
		[DefaultValue("")]
		[Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string StatusLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read-only view of the engine's stored status line.
				try{ return m_JsonControl.GetStatusLine();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// A timeout for the component.
		/// </summary>
		[Category("JSON")]
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		[Browsable(true)]
		public int Timeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads go through the TraceRecorder type's GetAttempts and writes go to
				// SetAttempts. The constructor's SetAttempts(60) matches DefaultValue 60.
				try{ return ((TraceRecorder) m_JsonControl).GetAttempts();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetAttempts(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}
		/// <summary>
		/// The contents of the last response from the server.
		/// </summary>
		[Category("JSON")]
		[Description("The contents of the last response from the server.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] TransferredDataB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns whatever the engine gives; no copy is made here.
				try{ return m_JsonControl.GetTransferredData();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Cloned so the caller's array stays separate from the engine's data; null passes
				// through as null.
				try{ m_JsonControl.SetTransferredData(value == null ? null : (byte[])value.Clone());}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}

		}

		/// <summary>
		/// The contents of the last response from the server.
		/// </summary>
		[Category("JSON")]
		[Description("The contents of the last response from the server.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TransferredData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Decoded with the charset current at read time, like PostData.
				try{ return TextCodec.DecodeText(m_JsonControl.GetTransferredData(), ((IEngineAccess) m_JsonControl).GetCharset());}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Encoded with the engine's current charset, so TransferredData and
				// TransferredDataB share the same bytes.
				try{ m_JsonControl.SetTransferredData(TextCodec.EncodeText(value, ((IEngineAccess) m_JsonControl).GetCharset()));}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// Sets the [TransferredData]([TransferredData]) from a range of a byte array.
		/// </summary>
		/// <param name="value"> A byte array containing the [TransferredData]([TransferredData]).</param>
		/// <param name="offset">Byte offset into $1.</param>
		/// <param name="length">Number of bytes to use, beginning at offset.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTransferredData(byte[] value, Int32 offset, Int32 length)
		{
			// Same range handling as SetPostData, applied to the transferred data.
			try{ m_JsonControl.SetTransferredData(StringUtil.SafeSubarray(value, offset, length));}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// The maximum of bytes of data to be transferred.
		/// </summary>
		[Category("JSON")]
		[Description("The maximum of bytes of data to be transferred.")]
		[DefaultValue(0L)]
		[Browsable(true)]
		public long TransferredDataLimit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The getter calls the engine directly, while the setter goes through TransferBase
				// as the constructor's seed call does.
				try{ return m_JsonControl.GetTransferredDataLimit();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ ((TransferBase) m_JsonControl).SetTransferredDataLimit(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The full set of headers as received from the server.
		/// </summary>
		[Category("JSON")]
		[Description("The full set of headers as received from the server.")]
		[DefaultValue("")]
		[Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TransferredHeaders
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read-only pass-through of the header text the engine stored.
				try{ return m_JsonControl.GetTransferredHeaders();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The URL to post information to.
		/// </summary>
		[Category("JSON")]
		[Description("The URL to post information to.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string URL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Direct pass-through; the constructor seeds "".
				try{ return m_JsonControl.GetUrl();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetUrl(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// A user name if authentication is to be used.
		/// </summary>
		[Category("JSON")]
		[Description("A user name if authentication is to be used.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string User
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Direct pass-through; the constructor seeds "".
				try{ return m_JsonControl.GetUser();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetUser(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The name of the current element.
		/// </summary>
		[Category("XPath")]
		[Description("The name of the current element.")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XElement
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read-only, backed by the engine's GetLabel.
				try{ return m_JsonControl.GetLabel();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// An XPath to check the server response for errors.
		/// </summary>
		[Category("JSON")]
		[Description("An XPath to check the server response for errors.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string XErrorPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Getter and setter both use the engine's PendingPath accessors; the constructor
				// seeds "".
				try{ return m_JsonControl.GetPendingPath();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetPendingPath(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The parent of the current element.
		/// </summary>
		[Category("XPath")]
		[Description("The parent of the current element.")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XParent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read-only, backed by the engine's GetBody.
				try{ return m_JsonControl.GetBody();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// Provides a way to point to a specific element in the response.
		/// </summary>
		[Category("XPath")]
		[Description("Provides a way to point to a specific element in the response.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string XPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads go through GetSource while writes go to SetTarget, which the constructor
				// seeds with "".
				try{ return m_JsonControl.GetSource();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try{ m_JsonControl.SetTarget(value);}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// A snapshot of the current element in the document.
		/// </summary>
		[Category("XPath")]
		[Description("A snapshot of the current element in the document.")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XSubTree
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read-only, backed by the engine's GetVersion.
				try{ return m_JsonControl.GetVersion();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// The text of the current element.
		/// </summary>
		[Category("XPath")]
		[Description("The text of the current element.")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string XText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read-only, backed by the engine's GetTitle.
				try{ return m_JsonControl.GetTitle();}
				catch(ProtocolException e) {throw new BribeNexJsonException(e);}
			}
		}


		/// <summary>
		/// Add a cookie to the cookie list.
		/// </summary>
		/// <param name="cookieName">Cookie name.</param>
		/// <param name="cookieValue">Cookie value.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddCookie(string cookieName, string cookieValue)
		{
			// Deferred licensing step found in every public method. It registers runtimeLicense
			// once, even when that is null, and sets selected so later calls skip it.
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Adds one cookie through the engine. Engine errors surface as BribeNexJsonException.
			try{ m_JsonControl.AddCookie(cookieName, cookieValue);}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Sets or queries a configuration setting.
		/// </summary>
		/// <param name="configurationString">The configuration string.</param>
		/// <returns>The result of the configuration request.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Config(string configurationString)
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// The fixed options string is answered from ConfigDefaults without reaching the
			// engine. Any other string goes to the engine's Config.
			if(configurationString == optionsConfigString)
				{return ConfigDefaults.U();}

			// The engine's Config both sets and queries settings, and its return string comes back
			// unchanged.
			try{ return ((IEngineAccess) m_JsonControl).Config(configurationString);
			}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}

		/// <summary>
		/// Deletes a resource.
		/// </summary>
		/// <param name="URL">The URL to delete.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Delete(string URL)
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// The URL is passed as given; engine failures surface as BribeNexJsonException.
			try{ m_JsonControl.Delete(URL);}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Processes events from the internal message queue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DoEvents()
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Runs the engine's WaitBriefly through the TraceRecorder type.
			try{ ((TraceRecorder) m_JsonControl).WaitBriefly();}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Downloads a resource.
		/// </summary>
		/// <param name="URL">The URL to download the resource from.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Get(string URL)
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Forwards to the engine's SendRequest with the given URL.
			try{ m_JsonControl.SendRequest(URL);}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Checks whether the current parsed element matches the given XPath.
		/// </summary>
		/// <param name="xpath">An XPath expression.</param>
		/// <returns>A boolean value indicating whether the current element matches the given XPath.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasXPath(string xpath)
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Forwards to the engine's ContainsSegment, and its boolean result is returned
			// unchanged.
			try{ return m_JsonControl.ContainsSegment(xpath);
			}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}

		/// <summary>
		/// Parses a string containing JSON.
		/// </summary>
		/// <param name="text">The JSON string.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Input(string text)
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Hands the text to the engine's WriteText.
			try{ m_JsonControl.WriteText(text);}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Interrupt the current method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Interrupt()
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Forwards to the engine's Terminate.
			try{ m_JsonControl.Terminate();}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Parses a JSON document.
		/// </summary>
		/// <param name="fileName">File name to be parsed.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ParseFile(string fileName)
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Forwards the file name to the engine's LoadFile.
			try{ m_JsonControl.LoadFile(fileName);}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Sends the specified URL with any previously specified post data.
		/// </summary>
		/// <param name="URL">The URL to send.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Post(string URL)
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Forwards to the engine's Post. Data set earlier through PostData or PostDataB is
			// whatever the engine holds at that moment.
			try{ m_JsonControl.Post(URL);}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Sends the specified URL with any previously specified put data.
		/// </summary>
		/// <param name="URL">The URL to send.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Put(string URL)
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Forwards to the engine's Put.
			try{ m_JsonControl.Put(URL);}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
		/// <summary>
		/// Reset all property values to their defaults.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
			if(!selected)
			{
				LicenseStore.U(68, typeof(Json), runtimeLicense);
				selected = true;
			}
			// Calls the engine's Initialize only. The selected flag, runtimeLicense and
			// InvokeThrough are held in this class and are left untouched.
			try{ m_JsonControl.Initialize();}
			catch(ProtocolException e) {throw new BribeNexJsonException(e);}
		}
	}
}
