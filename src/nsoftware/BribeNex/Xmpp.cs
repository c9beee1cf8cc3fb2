/*
 * Wraps a ClientSession engine as a Windows Forms component that acts as an XMPP client, with a
 * licence check, public methods and properties, and events. Every public method first makes sure
 * the component is activated, then forwards to one engine call and turns a ProtocolException into
 * a BribeNexXmppException. Properties forward without that activation step. The component passes
 * itself to the engine as an IEventHost, so the public Fire methods are where events are raised.
 * Each Fire method builds an args object, runs the handler directly or marshals it through
 * InvokeThrough while waiting on the _object monitor, and reports handler exceptions through
 * OnError and the engine's SetError.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using FileTransfer;

namespace nsoftware.BribeNex
{
	// -- Component Definition
	[LicenseProviderAttribute(typeof(XmppExtraValues))]
	[DefaultEvent("OnTransfer")]
	public class Xmpp : System.ComponentModel.Component, IEventHost
	{
		// -- Constructor
        public Xmpp() : this(null, null)
        {
        }

		// -- Constructor
        public Xmpp(string rtk) : this(null, rtk)
        {
        }

		// -- Constructor
        public Xmpp(System.ComponentModel.IContainer container) : this(container, null)
        {
        }

		// -- Constructor
		public Xmpp(System.ComponentModel.IContainer container, string rtk)
		{
			// Registering with a designer container makes the container dispose this component
			// along with its other members.
			if (container != null)
				container.Add(this);

			// If the engine rejects any initial value with a ProtocolException, the exception is
			// swallowed and the constructor goes on to licensing with whatever state the engine
			// already has.
			try
			{
				// _object is handed to the engine and also serves as the monitor that every Fire
				// method locks and waits on while a marshalled handler runs, so it must exist
				// before the engine is built.
				_object = new object();
				// innerobj holds the only engine instance; nothing later in this class reassigns
				// it.
				innerobj = new ClientSession(this, _object);
				// These calls use the same engine setters the properties use, so the initial state
				// here is what those properties read back before anyone assigns them (for example,
				// SetPassword is the setter that AuthDomain uses).
				innerobj.SetPassword("");
				innerobj.SetMechanismList("");
				// 5222 matches the DefaultValue on IMPort, whose setter calls SetIMPort.
				innerobj.SetIMPort(5222);
				// ApplyDomainRule is the setter behind IMServer, so the server name starts out
				// empty.
				innerobj.ApplyDomainRule("");
				innerobj.SetRequestMethod("");
				innerobj.SetRequestUri("");
				innerobj.SetPendingData("");
				innerobj.SetCertificate("");
				innerobj.SetNonce("");
				innerobj.SetDomain("");
				// 60 matches the DefaultValue on Timeout, whose setter calls SetAttempts.
				innerobj.SetAttempts(60);
				innerobj.SetUserName("");
				innerobj.SetRealm("");
			}
			catch (ProtocolException)
            {
            }

			// Licensing takes one of three paths. A pre-activated engine needs nothing more. A
			// runtime key given to the constructor is used to activate right away. Otherwise
			// LicenseManager.Validate checks the design or run-time licence and leaves activated
			// false.
			if (IEngineAccess.IsPreActivated())
			{
				activated = true;
			}
			else if (rtk != null)
			{
				// The key is kept so the RuntimeLicense getter returns it and later lazy
				// activations can reuse it.
				runtimeLicense = rtk;
				// The argument 70 and typeof(Xmpp) are the same at every LicenseStore call in this
				// class, including GetSavedKey in RuntimeLicense.
				LicenseStore.Activate(70, typeof(Xmpp), rtk);
				activated = true;
			}
			else
			{
				// LicenseManager.Validate throws a LicenseException when no licence can be
				// granted, which aborts construction. On success the License object is kept so
				// ReleaseResources can dispose it.
				license = LicenseManager.Validate(typeof(Xmpp), this);
			}
		}

		// -- Methods
		public void Add(string jabberId, string name, string groups)
		{
			// Lazy activation: when the constructor took the LicenseManager path, the first method
			// call activates with runtimeLicense, which is null unless RuntimeLicense was set or
			// read first. Once activated, later calls skip this step.
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// Add forwards its three arguments unchanged to UpdateRecord, and Remove forwards
				// its arguments in the same order to UpdateLabels.
				innerobj.UpdateRecord(jabberId, name, groups);
			}
			catch (ProtocolException ex)
			{
				// Only ProtocolException is translated. Any other exception type from the engine
				// passes through to the caller unwrapped.
				throw new BribeNexXmppException(ex);
			}
		}

		public void Cancel(string jabberId)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// Cancel, SubscribeTo and UnsubscribeTo each take a Jabber ID and differ only in
				// the engine call: WriteDisabled, WriteEnabled and WriteDefault respectively.
				innerobj.WriteDisabled(jabberId);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void ChangePassword(string password)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// The password string goes straight to DeleteItem. Nothing here validates it or
				// checks that a session is connected first.
				innerobj.DeleteItem(password);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void ChangePresence(int presenceCode, string status)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// The presence code is passed as a plain int, unlike the Presence property, which
				// casts an XmppPresences value and calls SelectMechanism instead of SelectOption.
				innerobj.SelectOption(presenceCode, status);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public string Config(string configurationString)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			// The comparison is exact and case-sensitive, so only "CleanUp" is handled locally.
			// Any other spelling, such as "cleanup", goes to the engine.
			if (configurationString == "CleanUp")
			{
				// ConfigDefaults.CleanUp runs outside the try block, so anything it throws reaches
				// the caller unwrapped.
				return ConfigDefaults.CleanUp();
			}
			try
			{
				// All other configuration strings go to the engine through its IEngineAccess
				// interface, and the engine's string result is returned as is.
				return ((IEngineAccess)innerobj).Config(configurationString);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void Connect(string user, string password)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// The user and password are passed straight through. The Password and User
				// properties are separate engine settings that this call does not read or change
				// here.
				innerobj.Connect(user, password);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void Disconnect()
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// Disconnect runs the same activation step as every other method, even though it
				// only ends a session.
				innerobj.Disconnect();
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void DoEvents()
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			// DoEvents reaches the engine through its TraceRecorder view and calls WaitBriefly, so
			// events can be processed on the calling thread between other calls.
			try
			{
				((TraceRecorder)innerobj).WaitBriefly();
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void Interrupt()
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// Interrupt forwards to Terminate with no arguments and is wrapped like every
				// other method.
				innerobj.Terminate();
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void ProbePresence(string jabberId)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// ProbePresence passes the Jabber ID to ReportItem. Any reply comes back through
				// the engine, for example through FirePresence, rather than as a return value.
				innerobj.ReportItem(jabberId);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void QueryRegister(string XMPPServer)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// QueryRegister and Register both take a server name, but one calls SendRaw and
				// the other calls Broadcast.
				innerobj.SendRaw(XMPPServer);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void Register(string XMPPServer)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// Register hands the server name to Broadcast. Any registration fields set earlier
				// through SetUserInfoField stay in the engine for it to use.
				innerobj.Broadcast(XMPPServer);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void Remove(string jabberId, string name, string group)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// The group argument is singular here, while Add passes a groups string, and both
				// go through unchanged.
				innerobj.UpdateLabels(jabberId, name, group);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void RetrieveRoster()
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// RetrieveRoster takes no argument and returns nothing. Roster contents become
				// visible through the Buddies property and OnBuddyUpdate.
				innerobj.WriteReturnCode();
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void SendCommand(string command)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// The command text goes to WriteLine as given, with no escaping or checks in this
				// wrapper.
				innerobj.WriteLine(command);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void SendFile(string jabberId)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// SendFile passes only the Jabber ID to DownloadFile, so the file source has to be
				// set on the engine beforehand.
				innerobj.DownloadFile(jabberId);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public string SendMessage(string jabberId)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// SendMessage is the only method here besides Config that returns a value: the
				// string from RenderEntry, passed back unchanged.
				return innerobj.RenderEntry(jabberId);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void SetReceiveStream(System.IO.Stream receiveStream)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// The cast goes through StreamWrapper's conversion from Stream, which wraps any
				// stream. A null stream passes through as null.
				innerobj.SetFallbackCredentials((StreamWrapper)receiveStream);
			}
			catch (ProtocolException ex)
			{
				// The wrap covers both the stream conversion and the engine call, because both sit
				// inside the try block.
				throw new BribeNexXmppException(ex);
			}
		}

		public void SetSendStream(System.IO.Stream sendStream, string filename)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// The same conversion as for the receive stream wraps any stream.
				innerobj.SetCredentials((StreamWrapper)sendStream, filename);
			}
			catch (ProtocolException ex)
			{
				// The filename travels with the wrapped send stream in a single SetCredentials
				// call, so the two are set together.
				throw new BribeNexXmppException(ex);
			}
		}

		public void SetUserInfoField(string field, string value)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// Each call adds or replaces one named field through AddRosterEntry. The UserInfo
				// property reads the collection back through GetTable.
				innerobj.AddRosterEntry(field, value);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void SubscribeTo(string jabberId)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				innerobj.WriteEnabled(jabberId);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void Unregister()
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// Unregister takes no server argument and forwards to Announce.
				innerobj.Announce();
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}

		public void UnsubscribeTo(string jabberId)
		{
			if (!activated)
            {
				LicenseStore.Activate(70, typeof(Xmpp), runtimeLicense);
				activated = true;
			}
			try
			{
				// Wrapped the same way as SubscribeTo, which is the matching method that calls
				// WriteEnabled.
				innerobj.WriteDefault(jabberId);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexXmppException(ex);
			}
		}


		// -- Properties
		[Browsable(false)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense
		{
			// When no key is held, the getter asks LicenseStore for a saved one. Any failure there
			// is swallowed, and the getter returns an empty string instead of null.
			get
			{
				int retlen;
				if ((runtimeLicense == null) || (runtimeLicense.Length <= 0))
				{
					try
					{
						// retlen is only an out value for GetSavedKey. It is reset before each
						// call and never read afterward.
						retlen = 0;
						runtimeLicense = LicenseStore.GetSavedKey(70, typeof(Xmpp), ref retlen);
					}
					catch
					{
					}

					return runtimeLicense == null ? "" : runtimeLicense;
				}
				// A non-empty key is returned without touching LicenseStore again, so the saved
				// key is fetched at most once until it is cleared.
				return runtimeLicense;
			}

			// A null or empty value is ignored and leaves the held key in place.
			set 
			{
				if ((value != null) && (value.Length > 0))
				{
					runtimeLicense = value;
				}
				// This one fixed value clears the held key to null after the check above has
				// stored it, so the next get goes back to LicenseStore.
				if (value == "86922598-B204-49ea-B4D8-206DE79D8B30")
				{
					runtimeLicense = null;
				}
			}
		}


		/// <summary>
		/// Releases all resources associated with the component.
		/// </summary>
		/// <remarks>
		/// This method - inherited from System.ComponentModel.Component - releases all unmanaged resources 
		/// associated with the component, and notifies the component it is about to be destroyed.
		/// </remarks>
		protected override void Dispose(bool disposing)
        {
			// The finally block makes sure base.Dispose runs even if releasing the licence or the
			// engine throws.
			try
			{
				ReleaseResources();
			}
			finally
			{
				base.Dispose(disposing);
			}
        }

		private void ReleaseResources()
		{
			// Nulling the licence after disposing it means a repeated call skips it. innerobj,
			// however, stays assigned.
			if (license != null)
			{
				license.Dispose();
				license = null;
			}
			if (innerobj != null)
				innerobj.Dispose();
		}


		/// <summary>
		///   Information about the component.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[DefaultValue("IP*Works! V9 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutXmppTypeEditor), typeof(UITypeEditor))]
		public string About
		{
			// The getter always returns the same constant, and the empty setter discards any
			// value, so setting About in the designer has no effect.
			get {
				string ret;
				ret = "IP*Works! V9 XMPP ActiveX Control";
				return ret;
			}
			set {}
		}

        /// <summary>
        /// Each event below is raised only by its matching Fire method, and only when at least one
        /// handler is attached at the moment that method checks.
        /// </summary>
        [Description("This event is fired whenever a roster entry is updated.")]
        public event OnBuddyUpdateHandler OnBuddyUpdate;
        [Description("This event is fired when a connection to the IM Server is completed.")]
        public event OnConnectedHandler OnConnected;
        [Description("Fired to indicate changes in connection state.")]
        public event OnConnectionStatusHandler OnConnectionStatus;
        [Description("This event is fired when the chat service connection is lost.")]
        public event OnDisconnectedHandler OnDisconnected;
        [Description("Fired when a file transfer completes.")]
        public event OnEndTransferHandler OnEndTransfer;
        [Description("This event is fired when the server sends a protocol error message.")]
        public event OnErrorHandler OnError;
        [Description("This event is fired for IQ messages not normally supported by the component.")]
        public event OnIQHandler OnIQ;
        [Description("This event is fired upon receipt of a message.")]
        public event OnMessageInHandler OnMessageIn;
        [Description("This event is fired for all protocol messages.")]
        public event OnPITrailHandler OnPITrail;
        [Description("This event is fired when the presence of a subscribed entity changes.")]
        public event OnPresenceHandler OnPresence;
        [Description("Fired when IPPort is ready to send data.")]
        public event OnReadyToSendHandler OnReadyToSend;
        [Description("Fired when a file transfer begins.")]
        public event OnStartTransferHandler OnStartTransfer;
        [Description("This event fires when a subscription request is received.")]
        public event OnSubscriptionRequestHandler OnSubscriptionRequest;
        [Description("This event fires upon a complete information synchronization with the server.")]
        public event OnSyncHandler OnSync;
        [Description("Fired during file transfer.")]
        public event OnTransferHandler OnTransfer;

		/// <summary>
		/// If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough {
			// A null control means handlers run on whichever thread calls the Fire method.
			get { return m_InvokeThrough; }
			set { m_InvokeThrough = value; }
				}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBuddyUpdate(int buddyIdx) {
			// Nothing is allocated when no handler is attached. The args object gets the engine's
			// current charset in every Fire method, along with the event's own fields.
			if (OnBuddyUpdate != null) {
				XmppBuddyUpdateEventArgs e = new XmppBuddyUpdateEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._BuddyIdx = buddyIdx;
				try {
					// Marshalling happens only when a control is set and InvokeRequired reports
					// that the calling thread is not the control's thread. BeginInvoke queues the
					// handler on the UI thread. This thread then holds _object and waits on it in
					// 10 ms steps through NetworkHelpers.WaitMonitor until the call completes, so
					// the Fire method still returns only after the handler has run.
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnBuddyUpdate, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnBuddyUpdate(this, e);
				}
				catch (Exception ex) {
					// A handler exception is wrapped with error code -1 and a message prefix
					// naming the event, so a handler that throws with message "x" produces the
					// description "Exception in OnBuddyUpdate event: x".
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnBuddyUpdate event: " + ex.Message);
                    // The error reaches OnError only if a handler is attached there. SetError on
                    // the next line stores it in the engine either way.
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			if (OnConnected != null) {
				XmppConnectedEventArgs e = new XmppConnectedEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					// Same marshalling as FireBuddyUpdate. EndInvoke hands back the outcome of the
					// marshalled call, so a handler exception lands in the catch below on this
					// path too.
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnConnected, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnConnected(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnConnected event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			// Unlike FireConnected and FireDisconnected, this event also carries a connection
			// event string along with the status code and description.
			if (OnConnectionStatus != null) {
				XmppConnectionStatusEventArgs e = new XmppConnectionStatusEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnConnectionStatus, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnConnectionStatus(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnConnectionStatus event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			// Both the direct and the marshalled paths pass this component as the sender, along
			// with the same args instance.
			if (OnDisconnected != null) {
				XmppDisconnectedEventArgs e = new XmppDisconnectedEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnDisconnected, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnDisconnected(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnDisconnected event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction, string fileId, string filename, bool success) {
			// The success flag and direction are copied into the args and are never read back,
			// since this event has no output value.
			if (OnEndTransfer != null) {
				XmppEndTransferEventArgs e = new XmppEndTransferEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._Direction = direction;
				e._FileId = fileId;
				e._Filename = filename;
				e._Success = success;
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnEndTransfer, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnEndTransfer(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnEndTransfer event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			// FireError is also called by the other Fire methods when their own handler throws, so
			// it can run while another event is still in progress.
			if (OnError != null) {
				XmppErrorEventArgs e = new XmppErrorEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnError, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnError(this, e);
				}
				catch (Exception ex) {
					// Unlike the other Fire methods, this catch does not call FireError, so a
					// throwing OnError handler cannot recurse. The error is only stored in the
					// engine.
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnError event: " + ex.Message);
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireIQ(string iq, string id, string from, string iqType, bool[] ignore) {
			if (OnIQ != null) {
				XmppIQEventArgs e = new XmppIQEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._Iq = iq;
				e._Id = id;
				e._From = from;
				e._IqType = iqType;
				// ignore is a one-element array that acts as an in/out argument: element 0 seeds
				// the args and receives the handler's choice afterward.
				e._Ignore = ignore[0];
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnIQ, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnIQ(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnIQ event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
				// The copy-back runs after the try/catch, so a value the handler set before
				// throwing is still returned. For example, if the handler sets Ignore to true and
				// then throws, ignore[0] ends up true.
				ignore[0] = e._Ignore;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMessageIn(string messageId, string from, string domain, string resource, int messageType, string subject, string messageThread, string messageText, string messageHTML, string other) {
			// All ten message fields are copied into the args as given. None are read back, so
			// changes a handler makes to them do not reach the caller.
			if (OnMessageIn != null) {
				XmppMessageInEventArgs e = new XmppMessageInEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._MessageId = messageId;
				e._From = from;
				e._Domain = domain;
				e._Resource = resource;
				e._MessageType = messageType;
				e._Subject = subject;
				e._MessageThread = messageThread;
				e._MessageText = messageText;
				e._MessageHTML = messageHTML;
				e._Other = other;
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnMessageIn, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnMessageIn(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnMessageIn event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePITrail(int direction, string pi) {
			// The direction and protocol text are passed in as given, with no filtering in this
			// method.
			if (OnPITrail != null) {
				XmppPITrailEventArgs e = new XmppPITrailEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._Direction = direction;
				e._Pi = pi;
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnPITrail, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnPITrail(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnPITrail event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePresence(string user, string domain, string resource, int availability, string status) {
			// Availability is passed as a raw int here, while the Presence property exposes the
			// engine's selected index as an XmppPresences value.
			if (OnPresence != null) {
				XmppPresenceEventArgs e = new XmppPresenceEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._User = user;
				e._Domain = domain;
				e._Resource = resource;
				e._Availability = availability;
				e._Status = status;
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnPresence, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnPresence(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnPresence event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireReadyToSend() {
			if (OnReadyToSend != null) {
				// The args carry only the charset, so the handler learns just that the event
				// fired.
				XmppReadyToSendEventArgs e = new XmppReadyToSendEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnReadyToSend, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnReadyToSend(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnReadyToSend event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction, string fileId, string user, string domain, string resource, string[] filename, string datetime, long size, bool[] accept) {
			// filename and accept are one-element arrays used as in/out arguments, so a handler
			// can rename the incoming file or decide whether to accept it.
			if (OnStartTransfer != null) {
				XmppStartTransferEventArgs e = new XmppStartTransferEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._Direction = direction;
				e._FileId = fileId;
				e._User = user;
				e._Domain = domain;
				e._Resource = resource;
				e._Filename = filename[0];
				e._Datetime = datetime;
				e._Size = size;
				e._Accept = accept[0];
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnStartTransfer, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnStartTransfer(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnStartTransfer event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
				// Both values are written back after the handler returns or throws. If the handler
				// changed neither, element 0 keeps the value it came in with.
				filename[0] = e._Filename;
				accept[0] = e._Accept;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSubscriptionRequest(string from, string domain, bool[] accept) {
			if (OnSubscriptionRequest != null) {
				XmppSubscriptionRequestEventArgs e = new XmppSubscriptionRequestEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._From = from;
				e._Domain = domain;
				// Whatever accept[0] holds on entry is what the handler sees as the default
				// decision.
				e._Accept = accept[0];
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnSubscriptionRequest, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnSubscriptionRequest(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnSubscriptionRequest event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
				// The handler's decision is written back for the caller to read from the same
				// array.
				accept[0] = e._Accept;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSync() {
			if (OnSync != null) {
				// Like FireReadyToSend, the args carry only the charset.
				XmppSyncEventArgs e = new XmppSyncEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnSync, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnSync(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnSync event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, string fileId, string filename, long bytesTransferred, int percentDone, byte[] text, bool[] cancel) {
			if (OnTransfer != null) {
				XmppTransferEventArgs e = new XmppTransferEventArgs();
				e.Charset = ((IEngineAccess)innerobj).GetCharset();
				e._Direction = direction;
				e._FileId = fileId;
				e._Filename = filename;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				// The byte array goes into the args as the same reference the caller passed,
				// without a copy.
				e._TextB = text;
				e._Cancel = cancel[0];
				try {
					if ((m_InvokeThrough != null) && (m_InvokeThrough.InvokeRequired)) 
	
					{ lock (_object) { IAsyncResult r = m_InvokeThrough.BeginInvoke(OnTransfer, new object[]{this, e}); while (!r.IsCompleted) NetworkHelpers.WaitMonitor(_object, 10); m_InvokeThrough.EndInvoke(r); } }
				else
					OnTransfer(this, e);
				}
				catch (Exception ex) {
					ProtocolException ev =
						new ProtocolException(ex, -1, "Exception in OnTransfer event: " + ex.Message);
                    if (OnError != null) {
						FireError(ev.GetErrorCode(), ev.GetMessageText());
					}
					innerobj.SetError(ev);
				}
				// Setting Cancel in a handler is reported back through cancel[0]. What the engine
				// does with it depends on the caller.
				cancel[0] = e._Cancel;
			}
		}

		/// <summary>
		///   Returns the collection of buddies.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[Description("Collection of buddies in the buddy list.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public XMPPBuddyList Buddies
		{
			get {
				try
				{
					// Each read builds a new XMPPBuddyList around the engine's entry list, so two
					// reads return two different wrapper objects.
					return new XMPPBuddyList(innerobj.GetEntryList(), true);
				}
				catch (ProtocolException ex)
				{
					// Unlike the other members, these collection getters wrap errors in
					// BribeNexException, not BribeNexXmppException.
					throw new BribeNex.BribeNexException(ex);
				}
			}
					}

		/// <summary>
		///   Sets various parameters related to firewall access.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall
		{
			get {
				try {
					// The engine is read through its ProxySocketClient view. When it has no
					// settings, the property returns null instead of an empty Firewall.
					ConnectionOptions innerobj_o = ((ProxySocketClient)innerobj).GetSettings();
					Firewall innerobj_v = innerobj_o == null ? null : new Firewall(innerobj_o);
					return innerobj_v;
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexXmppException(ex);
				}
			}
			set {
				try {
                    // Assigning null passes null to SetSettings. Otherwise the Firewall is
                    // unwrapped back into the engine's settings object.
                    innerobj.SetSettings(value == null ? null : value.Unwrap());
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexXmppException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall()
		{
			// The Windows Forms designer calls ShouldSerializeFirewall by naming convention to
			// decide whether to write the property. This goes through the getter, so an engine
			// error surfaces here as a BribeNexXmppException.
			return (Firewall != null);
		}


		/// <summary>
		///   Collection of named registration fields.
		/// </summary>
		[Browsable(false)]
		[Category("XMPP")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection of named registration fields.")]
		public XMPPUserInfoMap UserInfo
		{
			get {
				try
				{
					// A new map wraps the engine's table on every read, as with Buddies, and
					// errors are wrapped in BribeNexException.
					return new XMPPUserInfoMap(innerobj.GetTable());
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexException(ex);
				}
			}
					}

		/// <summary>
		///   This is the domain under which authentication takes place.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("The domain under which the user will be authenticated.")]
		public string AuthDomain
		{
			get {
				try
				{
					// AuthDomain and the properties below read and write one engine value each
					// through a fixed getter/setter pair. None of them runs the activation step
					// the methods perform.
					return innerobj.GetPassword();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetPassword(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   Controls how the component authenticates itself with the IM server.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue(@"*")]
		[Description("Controls how the component authenticates itself with the XMPP server.")]
		public string AuthMethods
		{
			get {
				try
				{
					// The getter reads GetMechanismText, while the setter writes through
					// SetMechanismList, the same call the constructor makes with an empty string.
					return innerobj.GetMechanismText();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetMechanismList(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   Indicates the component's authorization status.
		/// </summary>
		[Browsable(false)]
		[Category("XMPP")]
		[DefaultValue(false)]
		[Description("This indicates the component's login status.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Connected
		{
			get {
				try
				{
					// Reading Connected calls ResetState on the engine and returns its bool.
					return innerobj.ResetState();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					// Assigning Connected passes the requested state to ConnectIfNeeded. Whether
					// that connects or disconnects is up to the engine.
					innerobj.ConnectIfNeeded(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}

		/// <summary>
		///   This is the port for XMPP (default 5222).
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue(5222)]
		[Description("The server port for XMPP (default 5222).")]
		public int IMPort
		{
			get {
				try
				{
					// The port is returned as an int with no range check here. The constructor
					// stores 5222 before any user assignment.
					return innerobj.GetIMPort();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetIMPort(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This is the instant messaging server.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("This is the instant messaging server.")]
		public string IMServer
		{
			get {
				try
				{
					// Reads come from GetMechanism, while writes go through ApplyDomainRule, the
					// same call the constructor makes with an empty string.
					return innerobj.GetMechanism();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.ApplyDomainRule(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   Local directory to which received files will be saved.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("The directory to which received files are saved.")]
		public string LocalDirectory
		{
			get {
				try
				{
					// LocalDirectory uses the engine's request method pair, and the constructor
					// empties it at startup.
					return innerobj.GetRequestMethod();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetRequestMethod(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   The path to the file that will be sent.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("The path to the file that will be sent.")]
		public string LocalFile
		{
			get {
				try
				{
					// LocalFile uses the engine's request URI pair, and the constructor empties it
					// at startup as well.
					return innerobj.GetRequestUri();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetRequestUri(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost
		{
			get {
				try
				{
					// LocalHost is hidden from designer serialization, so a value set at design
					// time is not written to the form's code.
					return innerobj.GetRemoteHost();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetRemoteHost(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This is the HTML version of the current message.
		/// </summary>
		[Browsable(false)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("This is the HTML version of the current message.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MessageHTML
		{
			get {
				try
				{
					// The message properties from here on are hidden from the designer and read
					// the engine's current message state, so their values change as messages
					// arrive.
					return innerobj.GetChallenge();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetChallenge(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This property contains extra data elements for the current message.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("This property contains extra data elements for the current message.")]
		public string MessageOtherData
		{
			get {
				try
				{
					// MessageOtherData is visible and serialized, unlike the other message
					// properties, and the constructor empties it through SetPendingData.
					return innerobj.GetPendingData();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetPendingData(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This is the subject of the current message.
		/// </summary>
		[Browsable(false)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("This is the subject of the current message.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MessageSubject
		{
			get {
				try
				{
					// MessageSubject reads and writes through the engine's last-error pair.
					return innerobj.GetLastError();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetLastError(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This is the plain text of the current message.
		/// </summary>
		[Browsable(false)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("This is the plain text of the current message.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MessageText
		{
			get {
				try
				{
					// MessageText reads and writes through the engine's server nonce pair.
					return innerobj.GetServerNonce();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetServerNonce(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This is the thread name of the current message.
		/// </summary>
		[Browsable(false)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("This is the thread name of the current message.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MessageThread
		{
			get {
				try
				{
					// MessageThread reads and writes through the engine's status text pair.
					return innerobj.GetStatusText();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetStatusText(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This is the type of the current message.
		/// </summary>
		[Browsable(false)]
		[Category("XMPP")]
		[DefaultValue(XmppMessageTypes.mtNormal)]
		[Description("This is the type of the current message.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public XmppMessageTypes MessageType
		{
			get {
				try
				{
					// Casting an int to an enum in C# does not validate it, so an engine value
					// outside XmppMessageTypes comes back as an undefined enum value rather than
					// an error.
					return (XmppMessageTypes)innerobj.GetRetryCount();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					// The enum is stored as its underlying int through SetRetryCount.
					innerobj.SetRetryCount((int)value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This is the user's password.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("This is the user's password.")]
		public string Password
		{
			get {
				try
				{
					// Password reads and writes through the engine's certificate pair, which the
					// constructor sets to an empty string.
					return innerobj.GetCertificate();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetCertificate(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This is the intended availability of the entity.
		/// </summary>
		[Browsable(false)]
		[Category("XMPP")]
		[DefaultValue(XmppPresences.pcChat)]
		[Description("This is the availability of the entity.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public XmppPresences Presence
		{
			get {
				try
				{
					// As with MessageType, an index with no matching XmppPresences member is
					// returned without an error.
					return (XmppPresences)innerobj.GetSelectedIndex();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					// The property setter goes through SelectMechanism, while the ChangePresence
					// method uses SelectOption along with a status string.
					innerobj.SelectMechanism((int)value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   This is the resource for the current session.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("IP*Works! XMPP Agent")]
		[Description("This is the resource for the current session.")]
		public string Resource
		{
			get {
				try
				{
					// Resource reads and writes through the engine's nonce pair, and the
					// constructor stores an empty string there.
					return innerobj.GetNonce();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetNonce(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   The XMPP server's domain.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("The XMPP server's domain.")]
		public string ServerDomain
		{
			get {
				try
				{
					// ServerDomain reads and writes through the engine's domain pair.
					return innerobj.GetDomain();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetDomain(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   Descriptive string about the availability of the entity.
		/// </summary>
		[Browsable(false)]
		[Category("XMPP")]
		[DefaultValue("Available for Chat.")]
		[Description("Description of the availability of this entity.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Status
		{
			get {
				try
				{
					// Status reads and writes through the engine's current mechanism pair.
					return innerobj.GetCurrentMechanism();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetCurrentMechanism(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   A timeout for the component.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue(60)]
		[Description("A timeout for the component.")]
		public int Timeout
		{
			get {
				try
				{
					// The getter goes through the engine's TraceRecorder view, while the setter
					// calls SetAttempts directly on innerobj, the same call the constructor makes
					// with 60.
					return ((TraceRecorder)innerobj).GetAttempts();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetAttempts(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   The user portion of the Jabber ID.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("The user portion of this entity's Jabber ID.")]
		public string User
		{
			get {
				try
				{
					// User reads and writes through the engine's user name pair, which the
					// constructor empties.
					return innerobj.GetUserName();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetUserName(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}


		/// <summary>
		///   Sets the domain value used for Jabber IDs.
		/// </summary>
		[Browsable(true)]
		[Category("XMPP")]
		[DefaultValue("")]
		[Description("Gets or sets the domain value used for Jabber IDs.")]
		public string UserDomain
		{
			get {
				try
				{
					// UserDomain reads and writes through the engine's realm pair, which the
					// constructor also empties.
					return innerobj.GetRealm();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
			set {
				try
				{
					innerobj.SetRealm(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNex.BribeNexXmppException(ex);
				}
			}
		}

		/// <summary>
		///   Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot
		{
			// Both accessors delegate to the engine's IEngineAccess interface. Unlike the other
			// properties, they have no try/catch, so engine exceptions are not wrapped.
			get { return ((IEngineAccess)innerobj).GetSyncRoot(); }
			set { ((IEngineAccess)innerobj).SetSyncRoot(value); }
				}

		// -- Private Fields
		private ClientSession innerobj = null;
		/// <summary>
		/// The shared monitor created in the constructor. It is never reassigned, so the engine and
		/// every Fire method use the same object.
		/// </summary>
		private object _object;
		/// <summary>
		/// Filled by the constructor key, the RuntimeLicense setter or a saved key, and passed to
		/// every lazy activation.
		/// </summary>
		private string runtimeLicense = null;
		/// <summary>
		/// Becomes true after any activation path and never goes back to false, so each method
		/// activates at most once per instance.
		/// </summary>
		private bool activated = false;
		/// <summary>
		/// Set only on the LicenseManager.Validate path. It stays null on the pre-activated and
		/// runtime-key paths.
		/// </summary>
		private System.ComponentModel.License license = null;
		/// <summary>
		/// The backing field for InvokeThrough, read by every Fire method to choose between a
		/// direct call and marshalling.
		/// </summary>
		private System.Windows.Forms.Control m_InvokeThrough = null;

		// -- Delegate Declarations
		public delegate void OnBuddyUpdateHandler(object sender, XmppBuddyUpdateEventArgs e);
		/// <summary>
		/// Each handler delegate pairs one event with its own args class and receives this
		/// component as the sender.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, XmppConnectedEventArgs e);
		public delegate void OnConnectionStatusHandler(object sender, XmppConnectionStatusEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, XmppDisconnectedEventArgs e);
		public delegate void OnEndTransferHandler(object sender, XmppEndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, XmppErrorEventArgs e);
		public delegate void OnIQHandler(object sender, XmppIQEventArgs e);
		public delegate void OnMessageInHandler(object sender, XmppMessageInEventArgs e);
		public delegate void OnPITrailHandler(object sender, XmppPITrailEventArgs e);
		public delegate void OnPresenceHandler(object sender, XmppPresenceEventArgs e);
		public delegate void OnReadyToSendHandler(object sender, XmppReadyToSendEventArgs e);
		public delegate void OnStartTransferHandler(object sender, XmppStartTransferEventArgs e);
		public delegate void OnSubscriptionRequestHandler(object sender, XmppSubscriptionRequestEventArgs e);
		public delegate void OnSyncHandler(object sender, XmppSyncEventArgs e);
		public delegate void OnTransferHandler(object sender, XmppTransferEventArgs e);
	}
}
