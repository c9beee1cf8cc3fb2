/*
 * Exposes an RSS and OPML feed client as a designer component by forwarding nearly every property
 * and method to one engine object, ipw_main. The feed properties and methods turn a
 * FileTransfer.ProtocolException from the engine into a BribeNexRssException, or into a
 * BribeNexException for the collection properties. The constructor builds the engine together with
 * the lock object m_SyncRoot. The public Fire methods later hold that same lock while they wait
 * for handlers marshalled through InvokeThrough. Each Fire method fills one event args object,
 * raises one event and routes any handler exception to OnError and then to the engine's
 * HandleEventError. Licensing has two steps: the constructor either finds the engine unlocked,
 * registers a supplied runtime key or validates through LicenseManager, and then each method in
 * the Methods region registers the stored key on its first call if that has not happened yet.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {
/// <summary>
///   RSS Client
///
/// <p> This control implements an RSS client.  Feed data can be acquired using GetURL, or from a local source.  </p>
/// </summary>
[DefaultEvent("OnTransfer")]
[LicenseProvider(typeof(RssExtraValues))]
public class Rss : System.ComponentModel.Component, FileTransfer.INativeComponent { 
/// <summary>
/// Each delegate matches exactly one event declared below, and its args type carries the values
/// that the matching Fire method copies in before raising the event.
/// </summary>
public delegate void OnConnectedHandler(object sender, RssConnectedEventArgs e);
public delegate void OnConnectionStatusHandler(object sender, RssConnectionStatusEventArgs e);
public delegate void OnDisconnectedHandler(object sender, RssDisconnectedEventArgs e);
public delegate void OnEndTransferHandler(object sender, RssEndTransferEventArgs e);
public delegate void OnErrorHandler(object sender, RssErrorEventArgs e);
public delegate void OnHeaderHandler(object sender, RssHeaderEventArgs e);
public delegate void OnOPMLHeaderHandler(object sender, RssOPMLHeaderEventArgs e);
public delegate void OnOPMLOutlineHandler(object sender, RssOPMLOutlineEventArgs e);
public delegate void OnRedirectHandler(object sender, RssRedirectEventArgs e);
public delegate void OnSetCookieHandler(object sender, RssSetCookieEventArgs e);
public delegate void OnStartTransferHandler(object sender, RssStartTransferEventArgs e);
public delegate void OnStatusHandler(object sender, RssStatusEventArgs e);
public delegate void OnTransferHandler(object sender, RssTransferEventArgs e);

#region Fields

/// <summary>
/// Holds all feed, connection and transfer state, because the properties have no backing fields of
/// their own and read or write through it. It is created in the constructor and released in
/// ipw_Dispose.
/// </summary>
private FileTransfer.OutlineClient ipw_main;
/// <summary>
/// Lock object handed to the engine at construction and locked by every Fire method while it polls
/// for a marshalled handler to finish. The SyncRoot property setter changes the engine's object,
/// not this field.
/// </summary>
private object m_SyncRoot;
/// <summary>
/// Runtime key from the constructor's rtk argument, the RuntimeLicense setter, or the saved key
/// that the RuntimeLicense getter loads. Unconfigured methods pass it to
/// LicenseStore.SetRuntimeKey, even when it is still null.
/// </summary>
private string ipw_unlockKey;
/// <summary>
/// Becomes true once the engine reports itself unlocked or a key has been registered. While it is
/// false, the next method call registers ipw_unlockKey and sets it.
/// </summary>
private Boolean ipw_configured = false;
/// <summary>
/// Set only on the constructor path where the engine is locked and no rtk is given. It is disposed
/// and nulled in ipw_Dispose.
/// </summary>
private System.ComponentModel.License ipw_license;
#endregion Fields

#region Constructors
/// <summary>
/// Each shorter constructor passes null for the missing container or key, so all setup runs in the
/// two-argument constructor below.
/// </summary>
public Rss() : this(null, null){}

public Rss(string rtk) : this(null, rtk){}

public Rss(System.ComponentModel.IContainer container) : this(container, null){}

/// <summary>
/// Steps run in a fixed order: join the container, build the engine and push its starting values,
/// then settle licensing by one of three exits.
/// </summary>
public Rss(System.ComponentModel.IContainer container, string rtk) {
	
	ipw_configured = false;
	// Adding to the container lets the container dispose this component when the container itself
	// is disposed.
	if (container != null) container.Add(this);

	// A ProtocolException from any call in this block is swallowed. The setters after the failing
	// one are skipped, but the component is still built and the licensing steps below still run.
	try {
		// The lock must exist before the engine because the engine receives it as an argument.
		m_SyncRoot = new object();
		// The engine receives this component as well as the shared lock.
		ipw_main = new FileTransfer.OutlineClient(this, m_SyncRoot);
		// Starting values are set on the engine directly. Timeout's DefaultValue of 60 and
		// TransferredDataLimit's DefaultValue of 0 match the SetAttempts and SetDataLimit values
		// here, so the designer treats untouched values as defaults.
		ipw_main.SetAccept("");
		ipw_main.SetAuthorization("");
		ipw_main.SetAuthScheme(0);
		ipw_main.SetFollowRedirects(0);
		ipw_main.SetOutputPath2("");
		ipw_main.SetPassword("");
		ipw_main.SetMode(3);
		ipw_main.SetAttempts(60);
		ipw_main.SetDataLimit(0L);
		ipw_main.SetUser("");
	} catch (FileTransfer.ProtocolException) {
	}
	// When the engine is already unlocked, no key or license is needed, and marking the component
	// configured makes every later method skip SetRuntimeKey.
	if (FileTransfer.IEngineAccess.IsUnlocked()) {
		ipw_configured = true;
		return;
	}
	// A supplied key is stored for the RuntimeLicense getter and registered at once, so the
	// methods never need to register it again.
	if (rtk != null){
		ipw_unlockKey = rtk;
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), rtk);
		ipw_configured = true;
		return;
	}
	// Otherwise LicenseManager.Validate asks the provider named in the LicenseProvider attribute,
	// and it throws LicenseException when no valid license is granted. ipw_configured stays false
	// on this path, so the first method call registers whatever ipw_unlockKey holds by then, which
	// is null unless RuntimeLicense was set.
	ipw_license = System.ComponentModel.LicenseManager.Validate(typeof(Rss), this);
}
#endregion Constructors

#region Destructors
/// <summary>
/// Releases the license first and nulls it, so a second call skips it. The engine field is not
/// nulled, so a second call reaches ipw_main.Dispose again.
/// </summary>
private void ipw_Dispose() {
	if (ipw_license != null) {
		ipw_license.Dispose();
		ipw_license = null;
	}
	if (ipw_main != null) ipw_main.Dispose();
}
#endregion Destructors

#region Properties

/// <summary>
/// Hidden from the property grid. Its getter falls back to a saved key when nothing was set
/// explicitly.
/// </summary>
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Category("RSS")]
[Description("Runtime license key (derived automatically from the development license).")]
[DefaultValue("")]
public string RuntimeLicense {
	get {
		// Reaches the lookup for both a null key and an empty key.
		if (ipw_unlockKey == null || ipw_unlockKey.Length <= 0) {
			// status is filled by GetSavedKey through ref but is not read afterwards.
			int status = 0;
			try {
				// The result is cached in ipw_unlockKey, so a later method call registers this
				// loaded key. Any exception from the lookup is swallowed and leaves the field as
				// it was.
				ipw_unlockKey = FileTransfer.LicenseStore.GetSavedKey( 59, typeof(Rss), ref status );
			} catch (Exception) {
			}
			// Never returns null: a failed or empty lookup yields "".
			return (ipw_unlockKey == null)? "" : ipw_unlockKey;
		} else {
			return ipw_unlockKey;
		}
	}
	set {
		// Null or empty values are ignored and keep the current key, so assigning "" does not
		// clear it.
		if (value != null && value.Length > 0) {
			ipw_unlockKey = value;
		}
		// Assigning the string held at table entry 19368 clears the key, even though the previous
		// line has just stored it. A later read of the getter then looks up the saved key again.
		if (value == StringTable.StringTable.Get(19368)) ipw_unlockKey = null;
	}
}
/// <summary>
/// ipw_Dispose runs for both disposing values, and the finally block makes base.Dispose run even if
/// releasing the license or the engine throws.
/// </summary>
protected override void Dispose(bool disposing) { try { ipw_Dispose(); } finally { base.Dispose(disposing); } }

/// <summary>
/// Display-only property: the getter returns a string-table entry and the setter discards the
/// value, so the designer can show it and round-trip it without effect.
/// </summary>
[System.ComponentModel.ParenthesizePropertyName(true)]
[Description("Information about the component. Click to visit the product web page.")]
[Editor(typeof(AboutRssTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
[DefaultValue("IP*Works! V9 - www.nsoftware.com")]
public string About {
	get {
		return (StringTable.StringTable.Get(112638));
	}
	set {
		// ignore, no-op
	}
}
#endregion

#region Events
/// <summary>
/// A handler attached here runs from the matching Fire method. With no handler attached, that Fire
/// method returns before it builds any args.
/// </summary>
[Description("Fired immediately after a connection completes (or fails).")]
public event OnConnectedHandler OnConnected;
[Description("Fired to indicate changes in connection state.")]
public event OnConnectionStatusHandler OnConnectionStatus;
[Description("Fired when a connection is closed.")]
public event OnDisconnectedHandler OnDisconnected;
[Description("Fired when a document finishes transferring.")]
public event OnEndTransferHandler OnEndTransfer;
[Description("Information about errors during data delivery.")]
public event OnErrorHandler OnError;
[Description("Fired every time a header line comes in.")]
public event OnHeaderHandler OnHeader;
[Description("Fired for each value in the Header section of the current OPML document.")]
public event OnOPMLHeaderHandler OnOPMLHeader;
[Description("Fired for each outline in the current OPML document.")]
public event OnOPMLOutlineHandler OnOPMLOutline;
[Description("Fired when a redirection is received from the server.")]
public event OnRedirectHandler OnRedirect;
[Description("Fired for every cookie set by the server.")]
public event OnSetCookieHandler OnSetCookie;
[Description("Fired when a document starts transferring (after the headers).")]
public event OnStartTransferHandler OnStartTransfer;
[Description("Fired when the HTTP status line is received from the server.")]
public event OnStatusHandler OnStatus;
[Description("Fired while a document transfers (delivers document).")]
public event OnTransferHandler OnTransfer;
#endregion

#region General

/// <summary>
/// When set to a Control and the caller is on a thread other than that control's, each Fire method
/// runs the handler on the control's thread and blocks until it finishes. When null, handlers run
/// on the calling thread.
/// </summary>
[Description("If set to a valid Control, all event calls are synchronized through it.")]
[Browsable(true)]
[DefaultValue(null)]
public System.Windows.Forms.Control InvokeThrough {
   get { return ipw_EventControl; }
   set { ipw_EventControl = value; }
}
/// <summary>
/// Backing field for InvokeThrough; it is read twice per event in each Fire method.
/// </summary>
System.Windows.Forms.Control ipw_EventControl;

/// <summary>
/// Stores nothing here: both accessors go to the engine. The Fire methods keep locking m_SyncRoot,
/// the object created in the constructor.
/// </summary>
[Description("Gets or sets an object that can be used to synchronize access to this component.")]
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public object SyncRoot {
   get { return ((FileTransfer.IEngineAccess)ipw_main).GetSyncRoot(); }
   set { ((FileTransfer.IEngineAccess)ipw_main).SetSyncRoot(value); }
}

#endregion

#region Event Invocation Methods
/// <summary>
/// All Fire methods share one pattern. They return early without a handler, build args carrying the
/// engine's current charset, then call the handler directly or marshal it. A handler exception is
/// wrapped as a ProtocolException with code -1 and a message made from a string-table prefix plus
/// the original message. It is reported through FireError if OnError has handlers and is then
/// passed to the engine's HandleEventError.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireConnected(int statusCode, string description) {
	// The null check comes before any args or charset lookup, so events without subscribers cost
	// almost nothing.
	if (OnConnected == null) return;//don't bother to create EventArgs
	RssConnectedEventArgs e = new RssConnectedEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._StatusCode = statusCode;
	e._Description = description;
	try {
		// Marshalling is used only when both conditions hold. A control on the caller's own thread
		// gets a direct call.
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			// The lock is held for the whole wait. The loop below exits only once the control's
			// thread has finished the handler, and EndInvoke then rethrows any exception that
			// handler raised into the catch below.
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnConnected, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnConnected(this, e);
	}catch(Exception ex){
		// Code -1 and the prefixed message are what OnError handlers receive through GetErrorCode
		// and GetMessageText.
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		// HandleEventError is called whether or not OnError had handlers, so the engine learns of
		// every handler failure.
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Same pattern as FireConnected, with the connection event name added to the args.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
	if (OnConnectionStatus == null) return;//don't bother to create EventArgs
	RssConnectionStatusEventArgs e = new RssConnectionStatusEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._ConnectionEvent = connectionEvent;
	e._StatusCode = statusCode;
	e._Description = description;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnConnectionStatus, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnConnectionStatus(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Same pattern as FireConnected, for the Disconnected event.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireDisconnected(int statusCode, string description) {
	if (OnDisconnected == null) return;//don't bother to create EventArgs
	RssDisconnectedEventArgs e = new RssDisconnectedEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._StatusCode = statusCode;
	e._Description = description;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnDisconnected, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnDisconnected(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Same pattern as FireConnected. Only the direction value is passed on.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireEndTransfer(int direction) {
	if (OnEndTransfer == null) return;//don't bother to create EventArgs
	RssEndTransferEventArgs e = new RssEndTransferEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._Direction = direction;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnEndTransfer, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnEndTransfer(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Unlike the other Fire methods, a handler exception here is not reported through FireError again.
/// It goes only to HandleEventError, so a throwing OnError handler cannot cause endless recursion.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireError(int errorCode, string description) {
	if (OnError == null) return;//don't bother to create EventArgs
	RssErrorEventArgs e = new RssErrorEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._ErrorCode = errorCode;
	e._Description = description;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnError, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnError(this, e);
	}catch(Exception ex){
		// Same wrapping as the other events, but the error is not sent to OnError.
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Same pattern as FireConnected, with one header field and value per call.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireHeader(string field, string value) {
	if (OnHeader == null) return;//don't bother to create EventArgs
	RssHeaderEventArgs e = new RssHeaderEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._Field = field;
	e._Value = value;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnHeader, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnHeader(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Same pattern as FireConnected, with one OPML header field and value per call.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireOPMLHeader(string field, string value) {
	if (OnOPMLHeader == null) return;//don't bother to create EventArgs
	RssOPMLHeaderEventArgs e = new RssOPMLHeaderEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._Field = field;
	e._Value = value;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnOPMLHeader, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnOPMLHeader(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Same pattern as FireConnected. All ten outline values are copied into the args unchanged.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireOPMLOutline(int level, string text, string typeName, string title, string URL, string XMLURL, string HTMLURL, string created, string description, string otherAttrs) {
	if (OnOPMLOutline == null) return;//don't bother to create EventArgs
	RssOPMLOutlineEventArgs e = new RssOPMLOutlineEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._Level = level;
	e._Text = text;
	e._TypeName = typeName;
	e._Title = title;
	e._URL = URL;
	e._XMLURL = XMLURL;
	e._HTMLURL = HTMLURL;
	e._Created = created;
	e._Description = description;
	e._OtherAttrs = otherAttrs;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnOPMLOutline, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnOPMLOutline(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// accept is an in/out slot of one element. Its value seeds e._Accept, and whatever the handler
/// leaves there is written back. For example, if the engine passes {true} and the handler sets the
/// accept flag to false, accept[0] is false on return.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireRedirect(string location, bool[] accept) {
	if (OnRedirect == null) return;//don't bother to create EventArgs
	RssRedirectEventArgs e = new RssRedirectEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._Location = location;
	// Read before the try block, so a null or empty array throws here and the exception goes to
	// the caller instead of to OnError.
	e._Accept = accept[0];
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnRedirect, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnRedirect(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
	// Runs after the try block, so the value is written back even when the handler threw partway
	// through. That value is whatever e._Accept held at that moment.
	accept[0] = e._Accept;
}

/// <summary>
/// Same pattern as FireConnected, with the cookie's name, value, expiry, domain, path and secure
/// flag copied into the args.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
	if (OnSetCookie == null) return;//don't bother to create EventArgs
	RssSetCookieEventArgs e = new RssSetCookieEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._Name = name;
	e._Value = value;
	e._Expires = expires;
	e._Domain = domain;
	e._Path = path;
	e._Secure = secure;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnSetCookie, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnSetCookie(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Same pattern as FireConnected, with only the direction value.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireStartTransfer(int direction) {
	if (OnStartTransfer == null) return;//don't bother to create EventArgs
	RssStartTransferEventArgs e = new RssStartTransferEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._Direction = direction;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnStartTransfer, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnStartTransfer(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Same pattern as FireConnected, with the HTTP version, status code and description from the
/// status line.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireStatus(string HTTPVersion, int statusCode, string description) {
	if (OnStatus == null) return;//don't bother to create EventArgs
	RssStatusEventArgs e = new RssStatusEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._HTTPVersion = HTTPVersion;
	e._StatusCode = statusCode;
	e._Description = description;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnStatus, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnStatus(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

/// <summary>
/// Same pattern as FireConnected. The raw bytes are stored as-is in _TextB, and the args also carry
/// the engine's charset.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
	if (OnTransfer == null) return;//don't bother to create EventArgs
	RssTransferEventArgs e = new RssTransferEventArgs();
	e.Charset = ((FileTransfer.IEngineAccess)ipw_main).GetCharset();
	e._Direction = direction;
	e._BytesTransferred = bytesTransferred;
	e._PercentDone = percentDone;
	e._TextB = text;
	try {
		if (InvokeThrough != null && InvokeThrough.InvokeRequired) {
			IAsyncResult ar;
			lock(m_SyncRoot) {
				ar = InvokeThrough.BeginInvoke(OnTransfer, new object[] {this, e});
				while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_SyncRoot, 10);
				InvokeThrough.EndInvoke(ar);
			}
		} else OnTransfer(this, e);
	}catch(Exception ex){
		FileTransfer.ProtocolException err = new FileTransfer.ProtocolException(ex, -1, (StringTable.StringTable.Get(411882) + ex.Message));
		if (OnError != null) {
			FireError(err.GetErrorCode(), err.GetMessageText());
		}//end of if(OnError!=null)
		ipw_main.HandleEventError(err);
	}//end of try-catch
}

#endregion Event Invocation Methods

#region positional properties

#region Channel Property (RSS.cs)
/// <summary>
/// The channel data for the feed.
/// </summary>
[Description("The channel data for the feed.")]
[Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Category("RSS")]
public RSSChannel Channel {
	// Each read builds a new RSSChannel around the engine's root list, so two reads give two
	// distinct wrapper objects. A null root gives null.
	get {
		FileTransfer.StringList root;
		try {
			root = ipw_main.GetRoot();
			return root == null ? null : new RSSChannel(root);
		}catch(FileTransfer.ProtocolException ex){
		// Engine failures reach the caller as BribeNexRssException, wrapping the original
		// ProtocolException.
		throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			// Null is passed through as null. Otherwise the wrapper's Unwrap result is handed to
			// the engine.
			ipw_main.SetRoot(value == null ? null : value.Unwrap());
		}catch(FileTransfer.ProtocolException ex){
		throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}	

[EditorBrowsable(EditorBrowsableState.Never)]
private bool ShouldSerializeChannel(){
	// Reading Channel here goes through the engine and can throw BribeNexRssException during
	// designer serialization.
	return this.Channel != null;
}

[Category("RSS")]
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Description("Collection of cookies.")]
public HTTPCookieList Cookies {
	// A new list wrapper is built on every read, with a false second argument, and failures
	// surface as BribeNexException rather than the Rss-specific type.
	get {
		try {
			return new HTTPCookieList(ipw_main.GetCookies(), false);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexException(ex);
		}//end of try-catch
	}
}

#endregion

#region Firewall Property (RSS.cs)
/// <summary>
/// A set of properties related to firewall access.
/// </summary>
[Description("A set of properties related to firewall access.")]
[Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Category("RSS")]
public Firewall Firewall {
	// GetSettings is reached through a cast to FileTransfer.ProxySocketClient, while the setter
	// calls SetSettings on ipw_main directly. A null result gives null.
	get {
		FileTransfer.ConnectionOptions options;
		try {
			options = ((FileTransfer.ProxySocketClient)ipw_main).GetSettings();
			return options == null ? null : new Firewall(options);
		}catch(FileTransfer.ProtocolException ex){
		throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetSettings(value == null ? null : value.Unwrap());
		}catch(FileTransfer.ProtocolException ex){
		throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}	

/// <summary>
/// Follows the designer's ShouldSerialize naming rule. It returns true whenever the engine yields
/// settings, and it can throw like the getter.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
private bool ShouldSerializeFirewall(){
	return this.Firewall != null;
}

#endregion

#region Items Property (RSS.cs)
/// <summary>
/// A collection of items in the current RSS feed.
/// </summary>
[Description("A collection of items in the current RSS feed.")]
[Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Category("RSS")]
public RSSItemList Items {
	// A new RSSItemList is built on every read over the engine's nodes, with a false second
	// argument. Failures surface as BribeNexException.
	get {
		try {
			return new RSSItemList(ipw_main.GetNodes(), false);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexException(ex);
		}//end of try-catch
	}
}


#endregion

#region Namespaces Property (RSS.cs)
/// <summary>
/// A collection of namespaces in the current namespace stack.
/// </summary>
[Description("A collection of namespaces in the current namespace stack.")]
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Category("RSS")]
public XMLNamespaceList Namespaces {
	// A new XMLNamespaceList is built on every read over the engine's entries, with a false second
	// argument. Failures surface as BribeNexException.
	get {
		try {
			return new XMLNamespaceList(ipw_main.GetEntries(), false);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexException(ex);
		}//end of try-catch
	}
}


#endregion

#endregion

#region OrderedProperty Properties

#region ParsedHeaders Property (RSS.cs)
/// <summary>
/// Collection of headers returned from the last request.
/// </summary>
[Description("Collection of headers returned from the last request.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Browsable(false)]
[Category("RSS")]
public HeaderList ParsedHeaders {
	// Unlike the other list wrappers, this one passes true as the second argument. Failures
	// surface as BribeNexException.
	get {
		try {
			return new HeaderList(ipw_main.GetParsedHeaders(), true);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexException(ex);
		}//end of try-catch
	}
}


#endregion

#endregion

#region Unordered Properties

#region Proxy Property (RSS.cs)
/// <summary>
/// A set of properties related to proxy access.
/// </summary>
[Description("A set of properties related to proxy access.")]
[Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Category("RSS")]
public Proxy Proxy {
	// Each read wraps the engine's current settings in a new Proxy, or returns null when the
	// engine has none.
	get {
		FileTransfer.ConnectionSettings settings;
		try {
			settings = ipw_main.GetProxy();
			return settings == null ? null : new Proxy(settings);
		}catch(FileTransfer.ProtocolException ex){
		throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetProxy(value == null ? null : value.Unwrap());
		}catch(FileTransfer.ProtocolException ex){
		throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}	

/// <summary>
/// The Proxy is serialized by the designer whenever the engine returns non-null settings.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
private bool ShouldSerializeProxy(){
	return this.Proxy != null;
}

#endregion

#region Accept Property (RSS.cs)
/// <summary>
/// A list of acceptable MIME types for the request.
/// </summary>
[Description("A list of acceptable MIME types for the request.")]
[Browsable(true), DefaultValue("")]
[Category("RSS")]
public string Accept {
	// Plain pass-through; the constructor starts it as "".
	get {
		try {
			return ipw_main.GetAccept();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetAccept(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region Authorization Property (RSS.cs)
/// <summary>
/// The Authorization string to be sent to the server.
/// </summary>
[Description("The Authorization string to be sent to the server.")]
[Browsable(true), DefaultValue("")]
[Category("RSS")]
public string Authorization {
	// Plain pass-through; the constructor starts it as "".
	get {
		try {
			return ipw_main.GetAuthorization();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetAuthorization(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region AuthScheme Property (RSS.cs)
/// <summary>
/// The authentication scheme to use when server authorization is required.
/// </summary>
[Description("The authentication scheme to use when server authorization is required.")]
[Browsable(true), DefaultValue(RssAuthSchemes.authBasic)]
[Category("RSS")]
public RssAuthSchemes AuthScheme {
	// The engine's integer is cast to the enum without a range check, so any value the engine
	// returns comes back as an enum value, named or not.
	get {
		try {
			return (RssAuthSchemes) ipw_main.GetAuthScheme();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	// The enum is sent as its underlying int. The constructor started the engine at 0.
	set {
		try {
			ipw_main.SetAuthScheme((int) value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region Connected Property (RSS.cs)
/// <summary>
/// Shows whether the component is connected.
/// </summary>
[Description("Shows whether the component is connected.")]
[Browsable(false), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Category("RSS")]
public bool Connected {
	// The getter goes through the ProxySocketClient cast and ResetState, while the setter calls
	// SetActive3. Hidden from serialization, so the designer never writes it.
	get {
		try {
			return ((FileTransfer.ProxySocketClient)ipw_main).ResetState();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetActive3(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region FollowRedirects Property (RSS.cs)
/// <summary>
/// Determines what happens when the server issues a redirect.
/// </summary>
[Description("Determines what happens when the server issues a redirect.")]
[Browsable(true), DefaultValue(RssFollowRedirects.frNever)]
[Category("RSS")]
public RssFollowRedirects FollowRedirects {
	// Same unchecked cast as AuthScheme. The constructor set the engine value to 0.
	get {
		try {
			return (RssFollowRedirects) ipw_main.GetFollowRedirects();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetFollowRedirects((int) value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region Idle Property (RSS.cs)
/// <summary>
/// The current status of the component.
/// </summary>
[Description("The current status of the component.")]
[Browsable(true), DefaultValue(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ReadOnly(true)]
[Category("RSS")]
public bool Idle {
	// Read-only; it reports the engine's IsIdle result.
	get {
		try {
			return ipw_main.IsIdle();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region IfModifiedSince Property (RSS.cs)
/// <summary>
/// A date determining the maximum age of the desired document.
/// </summary>
[Description("A date determining the maximum age of the desired document.")]
[Browsable(false), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Category("RSS")]
public string IfModifiedSince {
	// Stored as a string and passed to the engine without parsing here.
	get {
		try {
			return ipw_main.GetIfModifiedSince();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetIfModifiedSince(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region LocalFile Property (RSS.cs)
/// <summary>
/// The path to a local file for downloading.  If the file exists, it is overwritten.
/// </summary>
[Description("The path to a local file for downloading.  If the file exists, it is overwritten.")]
[Browsable(true), DefaultValue("")]
[Category("RSS")]
public string LocalFile {
	// The getter reads through the ProtocolChannel cast and AttachCurrentThread, and the setter
	// writes through SetOutputPath2. The constructor set it to "".
	get {
		try {
			return ((FileTransfer.ProtocolChannel)ipw_main).AttachCurrentThread();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetOutputPath2(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region LocalHost Property (RSS.cs)
/// <summary>
/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
/// </summary>
[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
[Browsable(true), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Category("RSS")]
public string LocalHost {
	// Both accessors go to the engine's RemoteHost getter and setter.
	get {
		try {
			return ipw_main.GetRemoteHost();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetRemoteHost(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region OtherHeaders Property (RSS.cs)
/// <summary>
/// Other headers as determined by the user (optional).
/// </summary>
[Description("Other headers as determined by the user (optional).")]
[Browsable(false), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Category("RSS")]
public string OtherHeaders {
	// Passed through unchanged; the engine holds the text.
	get {
		try {
			return ipw_main.GetOtherHeaders();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetOtherHeaders(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region Password Property (RSS.cs)
/// <summary>
/// A password if authentication is to be used.
/// </summary>
[Description("A password if authentication is to be used.")]
[Browsable(true), DefaultValue("")]
[Category("RSS")]
public string Password {
	// Plain pass-through; the constructor starts it as "".
	get {
		try {
			return ipw_main.GetPassword();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetPassword(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region Referer Property (RSS.cs)
/// <summary>
/// Referer URL/document (optional).
/// </summary>
[Description("Referer URL/document (optional).")]
[Browsable(false), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Category("RSS")]
public string Referer {
	// Plain pass-through to the engine's Referer value.
	get {
		try {
			return ipw_main.GetReferer();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetReferer(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region RSSData Property (RSS.cs)
/// <summary>
/// The complete text of the RSS XML file.
/// </summary>
[Description("The complete text of the RSS XML file.")]
[Browsable(false), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Category("RSS")]
public string RSSData {
	// Read and written as one string through the engine's content accessors.
	get {
		try {
			return ipw_main.GetContent();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetContent(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region RSSVersion Property (RSS.cs)
/// <summary>
/// The RSS protocol version of the current RSS feed.
/// </summary>
[Description("The RSS protocol version of the current RSS feed.")]
[Browsable(true), DefaultValue(RssRSSVersions.rssVersion200)]
[Category("RSS")]
public RssRSSVersions RSSVersion {
	// Maps to the engine's mode. The constructor set mode 3, and the getter casts the engine's
	// integer without a range check.
	get {
		try {
			return (RssRSSVersions) ipw_main.GetMode();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetMode((int) value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region Timeout Property (RSS.cs)
/// <summary>
/// A timeout for the component.
/// </summary>
[Description("A timeout for the component.")]
[Browsable(true), DefaultValue(60)]
[Category("RSS")]
public int Timeout {
	// Backed by the engine's attempts value through the TraceRecorder cast. The constructor's 60
	// matches DefaultValue(60).
	get {
		try {
			return ((FileTransfer.TraceRecorder)ipw_main).GetAttempts();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetAttempts(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region TransferredDataB Property (RSS.cs)
/// <summary>
/// The contents of the last response from the server.
/// </summary>
[Description("The contents of the last response from the server.")]
[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ReadOnly(true)]
[Category("RSS")]
public byte[] TransferredDataB {
	// Returns the engine's byte array as the engine gives it.
	get {
		try {
			return ipw_main.GetTransferredData();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region TransferredData Property (RSS.cs)
/// <summary>
/// The contents of the last response from the server.
/// </summary>
[Description("The contents of the last response from the server.")]
[Browsable(false), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Category("RSS")]
public string TransferredData {
	// Same bytes as TransferredDataB, decoded by TextCodec.DecodeText with the engine's current
	// charset, so a change of charset changes the string returned for the same bytes.
	get {
		try {
			return FileTransfer.TextCodec.DecodeText(ipw_main.GetTransferredData(), ((FileTransfer.IEngineAccess)ipw_main).GetCharset());
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region TransferredDataLimit Property (RSS.cs)
/// <summary>
/// The maximum of bytes of data to be transferred.
/// </summary>
[Description("The maximum of bytes of data to be transferred.")]
[Browsable(true), DefaultValue(0L)]
[Category("RSS")]
public long TransferredDataLimit {
	// The constructor set it to 0, which matches DefaultValue(0L).
	get {
		try {
			return ipw_main.GetDataLimit();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetDataLimit(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region TransferredHeaders Property (RSS.cs)
/// <summary>
/// The full set of headers as received from the server.
/// </summary>
[Description("The full set of headers as received from the server.")]
[Browsable(false), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ReadOnly(true)]
[Category("RSS")]
public string TransferredHeaders {
	// Read-only pass-through of the engine's header text.
	get {
		try {
			return ipw_main.GetTransferredHeaders();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#region User Property (RSS.cs)
/// <summary>
/// A user name if authentication is to be used.
/// </summary>
[Description("A user name if authentication is to be used.")]
[Browsable(true), DefaultValue("")]
[Category("RSS")]
public string User {
	// Plain pass-through; the constructor starts it as "".
	get {
		try {
			return ipw_main.GetUser();
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
	set {
		try {
			ipw_main.SetUser(value);
		}catch(FileTransfer.ProtocolException ex){
			throw new BribeNexRssException(ex);
		}//end of try-catch
	}
}

#endregion

#endregion

#region Methods

#region AddCookie Method (RSS.cs)
/// <summary>
/// This method adds the specified cookie to the Cookies collection.
/// </summary>
public void AddCookie(string cookieName, string cookieValue) {
	// Every method below begins with this check. On the first call while unconfigured,
	// ipw_unlockKey is registered with LicenseStore, even if null, and the flag is set so later
	// calls skip registration. Only then is the engine called.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		// Engine failures become BribeNexRssException, as in every method of this region.
		ipw_main.AddCookie(cookieName, cookieValue);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region AddItem Method (RSS.cs)
/// <summary>
/// This method adds the specified item to the Items collection of the Channel defined in the Channel property.
/// </summary>
public void AddItem(string title, string description, string link) {
	// Same licensing check as AddCookie before the engine adds the item.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.AddItem(title, description, link);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region AddNamespace Method (RSS.cs)
/// <summary>
/// This method adds the specified namespace to the Namespaces collection.
/// </summary>
public void AddNamespace(string prefix, string namespaceURI) {
	// Same licensing check as AddCookie. The engine's AddEntry receives the prefix and URI.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.AddEntry(prefix, namespaceURI);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region Config Method (RSS.cs)
/// <summary>
/// Returns a string for every input. A string matching one string-table entry yields the engine's
/// default configuration, and anything else goes to ApplyConfig, whose result is returned.
/// </summary>
public string Config(string configurationString) {
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	// This shortcut runs after licensing registration and never touches ipw_main.
	if ((StringTable.StringTable.Get(411942) == configurationString)) return FileTransfer.ConfigDefaults.GetDefaultConfig();
	try {
		return ((FileTransfer.IEngineAccess)ipw_main).ApplyConfig(configurationString);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region DoEvents Method (RSS.cs)
/// <summary>
/// Same licensing check as AddCookie, then the engine's WaitBriefly through the TraceRecorder cast.
/// </summary>
public void DoEvents() {
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		((FileTransfer.TraceRecorder)ipw_main).WaitBriefly();
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region GetFeed Method (RSS.cs)
/// <summary>
/// This method retrieves an RSS feed from <i>URL</i>, then parses and publishes the feed so its data is available using the Channel and corresponding properties.
/// </summary>
public void GetFeed(string URL) {
	// Same licensing check as AddCookie before the engine's Refresh call.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		// Engine failures reach the caller as BribeNexRssException. Handler exceptions raised
		// during the fetch are reported through OnError instead.
		ipw_main.Refresh(URL);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region GetProperty Method (RSS.cs)
/// <summary>
/// This method queries the current setting of the property specified in <i>propertyName</i>.
/// </summary>
public string GetProperty(string propertyName) {
	// Looks up a value by name through the engine's GetValue. SetProperty is its counterpart.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		return ipw_main.GetValue(propertyName);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region GetURL Method (RSS.cs)
/// <summary>
/// This method starts a retrieval from the location referenced by <i>URL</i>.
/// </summary>
public void GetURL(string URL) {
	// Same licensing check as AddCookie. The URL goes to the engine's Save method.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.Save(URL);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region Interrupt Method (RSS.cs)
/// <summary>
/// This method interrupts all pending operations.
/// </summary>
public void Interrupt() {
	// Same licensing check as AddCookie. The engine's Terminate does the work.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.Terminate();
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region OPMLAttr Method (RSS.cs)
/// <summary>
/// Returns the engine's stored value for attrName through GetStoredValue.
/// </summary>
public string OPMLAttr(string attrName) {
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		return ipw_main.GetStoredValue(attrName);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region Put Method (RSS.cs)
/// <summary>
/// This method publishes the current RSS feed to the location referenced by <i>URL</i>.
/// </summary>
public void Put(string URL) {
	// Same licensing check as AddCookie. The URL goes to the engine's AppendTo method.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.AppendTo(URL);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region ReadFile Method (RSS.cs)
/// <summary>
/// This method reads the contents of the local file at <i>fileName</i> and parses the data, publishing the results to the Channel property.
/// </summary>
public void ReadFile(string fileName) {
	// Same licensing check as AddCookie. The file name goes to the engine's LoadFile.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.LoadFile(fileName);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region ReadOPML Method (RSS.cs)
/// <summary>
/// Reads an OPML file, and parses and publishes the list.
/// </summary>
public void ReadOPML(string OPMLFile) {
	// Same licensing check as AddCookie. The file path goes to the engine's StoreValue.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.StoreValue(OPMLFile);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region Reset Method (RSS.cs)
/// <summary>
/// This method will clear and reinitialize a parsed feed object.
/// </summary>
public void Reset() {
	// Same licensing check as AddCookie before the engine's Reset.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.Reset();
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region SetProperty Method (RSS.cs)
/// <summary>
/// This method changes the setting of the property specified by <i>propertyName</i> to <i>propertyValue</i>.
/// </summary>
public void SetProperty(string propertyName, string propertyValue) {
	// Writes a value by name through the engine's SetValue, the counterpart of GetProperty.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.SetValue(propertyName, propertyValue);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#region WriteFile Method (RSS.cs)
/// <summary>
/// Serializes the RSS feed currently in the Channel property to a file named <i>filename</i>.
/// </summary>
public void WriteFile(string filename) {
	// Same licensing check as AddCookie. The file name goes to the engine's SaveFile.
	if (true != ipw_configured) {
		FileTransfer.LicenseStore.SetRuntimeKey(59, typeof(Rss), ipw_unlockKey);
		ipw_configured = true;
	}
	try {
		ipw_main.SaveFile(filename);
	} catch (FileTransfer.ProtocolException ex) {
		throw new BribeNexRssException(ex);
	}
}
#endregion

#endregion
}

}
