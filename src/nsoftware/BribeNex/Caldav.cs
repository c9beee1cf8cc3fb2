/*
 * Wraps a FileTransfer.CalDavSession in a designer-friendly Component: every public property and
 * method forwards to the session held in m_Caldav, turning FileTransfer.ProtocolException into
 * BribeNex exceptions. The component hands itself to the session at construction as its
 * ICalendarEvents sink, and the public Fire methods build event args, stamp them with the
 * session's charset and call the subscribed delegate, marshalling through InvokeThrough when a
 * control requires it. Licensing is settled in the constructor or, failing that, by the first
 * public method call. Handler exceptions never leave a Fire method; they are rewrapped, offered to
 * OnError and reported to the session.
 */
using System;
using System.ComponentModel;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using FileTransfer;

namespace nsoftware.BribeNex {
   /// <summary>
   /// The Caldav component is used to connect to a CalDAV server and create, modify, and remove calendar events.
   /// </summary>
   [System.ComponentModel.LicenseProvider(typeof(CaldavExtraValues))]
   [System.ComponentModel.DefaultEvent("OnTransfer")]
   public partial class Caldav : System.ComponentModel.Component, FileTransfer.ICalendarEvents {
      /// <summary>
      /// The single session that every property, method and Fire call goes through. It stays null
      /// only if the CalDavSession constructor threw a ProtocolException, which the constructor
      /// swallows, and ReleaseResources checks for that case.
      /// </summary>
      private FileTransfer.CalDavSession m_Caldav;
      /// <summary>
      /// Monitor object shared with the session at construction. Each Fire method holds it while
      /// waiting for a handler marshalled to the UI thread, so the session and event dispatch
      /// coordinate on the same lock.
      /// </summary>
      private object m_CaldavLock;
      /// <summary>
      /// Runtime key text, filled from the rtk constructor argument, the RuntimeLicense setter or a
      /// saved-key lookup. Public methods pass this field itself, not the property, to
      /// SetRuntimeKey, so a null here is passed on as null.
      /// </summary>
      private string m_RuntimeLicense;
      /// <summary>
      /// Disposes the license first and nulls it, so a repeated call skips it, then disposes the
      /// session. The session field is not nulled, so the component must not be used after
      /// disposal.
      /// </summary>
      private void ReleaseResources() {
         if(m_License != null) {
            m_License.Dispose();
            m_License = null;
         }
         // The null check matters when the session constructor failed during construction and
         // m_Caldav was never assigned.
         if(m_Caldav != null) m_Caldav.Dispose();
      }
      /// <summary>
      /// License object returned by LicenseManager.Validate when the constructor got no runtime
      /// key; it stays null when a key was supplied or checking was disabled, and is nulled on
      /// release.
      /// </summary>
      private System.ComponentModel.License	m_License;

      /// <summary>
      /// Backing delegates for the public events. Each Fire method tests its own field for null
      /// before creating args, so with no subscriber nothing is allocated, no charset is read and
      /// nothing is marshalled.
      /// </summary>
      private OnConnectedHandler m_OnConnected;
      private OnConnectionStatusHandler m_OnConnectionStatus;
      private OnDisconnectedHandler m_OnDisconnected;
      private OnEndTransferHandler m_OnEndTransfer;
      private OnErrorHandler m_OnError;
      private OnEventDetailsHandler m_OnEventDetails;
      private OnFreeBusyHandler m_OnFreeBusy;
      private OnHeaderHandler m_OnHeader;
      private OnRedirectHandler m_OnRedirect;
      private OnSetCookieHandler m_OnSetCookie;
      private OnStartTransferHandler m_OnStartTransfer;
      private OnStatusHandler m_OnStatus;
      private OnTransferHandler m_OnTransfer;

      /// <summary>
      /// Runtime license key (derived automatically from the development license).
      /// </summary>
      [
      System.ComponentModel.Description("Runtime license key (derived automatically from the development license)."),
      System.ComponentModel.DefaultValue(""),
      System.ComponentModel.Browsable(false),
      System.ComponentModel.Category("CalDAV"),
      System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
      ]
      public string RuntimeLicense {
         // Falls back to a saved key only while no key is held; if the lookup yields nothing, the
         // next read repeats it.
         get {
            // An empty string counts as missing, so setting an empty key can never block the
            // saved-key lookup.
            if((m_RuntimeLicense == null || m_RuntimeLicense.Length == 0) 
                        ) {
               // If GetSavedKey throws, the assignment never happens and the field keeps its
               // previous null or empty value; keyStatus is filled by reference but never
               // inspected.
               try {
                  int keyStatus = 0;m_RuntimeLicense = FileTransfer.LicenseStore.GetSavedKey(98, typeof(Caldav), ref keyStatus);
               } catch (Exception){}
               // Null is turned into an empty string, so this getter never returns null even when
               // no key exists anywhere.
               return m_RuntimeLicense == null ? "" : m_RuntimeLicense;
            }
            else return m_RuntimeLicense;
         }
         // Null or empty input is ignored, so it never clears a key already held; only the
         // comparison below can clear it.
         set {
            if(value != null && value.Length > 0) m_RuntimeLicense = value;
            // Runs after the assignment above, so when the input equals this string-table entry,
            // the key just stored is discarded and the field returns to null, which makes the next
            // get retry the saved-key lookup.
            if(value == StringTable.StringTable.Get(19368)) m_RuntimeLicense = null;
         }
      }

      /// <summary>
      /// False until a runtime key has been registered or license checking is disabled. Each public
      /// method reads it and, while it is false, registers m_RuntimeLicense once and sets it.
      /// </summary>
      private bool m_LicenseChecked;

      /// <summary>
      /// ReleaseResources runs whether disposing is true or false; the finally guarantees the base
      /// Component cleanup still happens even if releasing the license or session throws.
      /// </summary>
      protected override void Dispose(bool disposing) {
         try {ReleaseResources();} finally {base.Dispose(disposing);}
      }

      /// <summary>
      /// The parameterless, rtk-only and container-only overloads chain to the two-argument
      /// constructor, whose body runs first, and then run their own body, so Initialize is called
      /// twice when these overloads are used.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public Caldav() : this(null, null){Bootstrap.RuntimeInitializer.Initialize();}
      /// <summary>
      /// A non-null rtk is stored and registered at once, replacing the LicenseManager.Validate
      /// call the other path makes.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public Caldav(string rtk) : this(null, rtk) {Bootstrap.RuntimeInitializer.Initialize();}
      /// <summary>
      /// The container path still validates through LicenseManager, because rtk is passed as null.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public Caldav(System.ComponentModel.IContainer container) : this(container, null) {Bootstrap.RuntimeInitializer.Initialize();}
      /// <summary>
      /// Order matters here: join the container, create the lock and session and seed defaults,
      /// then settle licensing. The license step does not use the session, but every property,
      /// method and Fire method needs m_Caldav to exist.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public Caldav(System.ComponentModel.IContainer container, string rtk) {Bootstrap.RuntimeInitializer.Initialize();
         // Only the two licensing branches below can set this flag during construction.
         m_LicenseChecked = false;
         if(container != null) {
             // Joining the container ties this component's disposal to the container's, so
             // disposing the container also runs ReleaseResources here.
             container.Add(this);
         }
         try {
            // Created before the session because the session receives it as its lock object.
            m_CaldavLock = new object();
            // Passing this registers the component as the session's ICalendarEvents sink. If this
            // throws a ProtocolException, every seeding call below is skipped and m_Caldav stays
            // null.
            m_Caldav = new FileTransfer.CalDavSession(this, m_CaldavLock);

            // Each call in this block writes the starting value that the matching property setter
            // would write; this one backs Attendees. A ProtocolException from any call is
            // swallowed and the remaining calls after it are skipped.
            m_Caldav.SetStatusMessage2("");
            // Seeds the value the Authorization setter writes.
            m_Caldav.SetAuthorization("");
            // Seeds AuthScheme with the raw integer 0.
            m_Caldav.SetAuthScheme(0);
            // Seeds the value behind Categories, which writes through SetFileName.
            m_Caldav.SetFileName("");
            // Seeds Classification, which writes through SetRemoteName.
            m_Caldav.SetRemoteName("");
            // Seeds Completed, which writes through SetGroupName.
            m_Caldav.SetGroupName("");
            // Seeds Created, which writes through SetModifiedText.
            m_Caldav.SetModifiedText("");
            // Seeds Depth with 0 through the session's SetState.
            m_Caldav.SetState(0);
            // Seeds Description, which reads and writes the product id members.
            m_Caldav.SetProductId("");
            // Seeds DisplayName through the session's own SetUserName; the TransferClient-cast
            // SetUserName at the end of the block, which backs User, is a separate call.
            m_Caldav.SetUserName("");
            // Seeds Duration through SetStatus.
            m_Caldav.SetStatus("");
            // Seeds EndDate through SetLocation.
            m_Caldav.SetLocation("");
            // Seeds ETag, which writes through SendSiteCommand.
            m_Caldav.SendSiteCommand("");
            // Seeds EventType with 0 through SetQueryMode.
            m_Caldav.SetQueryMode(0);
            // Seeds FollowRedirects with 0.
            m_Caldav.SetFollowRedirects(0);
            // Seeds LastModified, which writes through SetSummary.
            m_Caldav.SetSummary("");
            // Seeds Location, which writes through FindItemIndex.
            m_Caldav.FindItemIndex("");
            // Seeds Organizer, which writes through FindItemValue.
            m_Caldav.FindItemValue("");
            // Seeds Password through the session's SetPassword.
            m_Caldav.SetPassword("");
            // Seeds Priority with 0.
            m_Caldav.SetPriorityLevel(0);
            // Seeds Sequence with 0.
            m_Caldav.SetSequence(0);
            // Seeds StartDate, which writes through StoreFile.
            m_Caldav.StoreFile("");
            // Seeds Status, which writes through AppendFile.
            m_Caldav.AppendFile("");
            // Seeds Summary, which writes through ExecuteCommand.
            m_Caldav.ExecuteCommand("");
            // Seeds Timeout with 60, matching the DefaultValue(60) on the Timeout property, which
            // reads back through GetAttempts.
            m_Caldav.SetAttempts(60);
            // Seeds Timestamp, which writes through SendResumeCommand.
            m_Caldav.SendResumeCommand("");
            // Seeds Transparency, which writes through SendCommandLine.
            m_Caldav.SendCommandLine("");
            // Seeds UID, which writes through RemoveFile; the User seed on the next line is the
            // last one in the block.
            m_Caldav.RemoveFile("");
            	((FileTransfer.TransferClient)m_Caldav).SetUserName("");
         } catch(FileTransfer.ProtocolException) {}

         // With checking disabled the constructor marks the license checked and returns here, so
         // an rtk argument is then neither stored nor registered and LicenseManager is never
         // consulted.
         if(FileTransfer.IEngineAccess.IsLicenseCheckDisabled()) { m_LicenseChecked = true; return;}

         // Any non-null rtk, even an empty string, is stored, registered for product key 98 and
         // marks the check done, so public methods skip their own registration.
         if(rtk != null) {
         	m_RuntimeLicense = rtk; FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), rtk); m_LicenseChecked = true;
         } else {
            // LicenseManager.Validate asks the provider named in the class attribute,
            // CaldavExtraValues, and throws LicenseException when no valid license is granted. The
            // flag stays false, so the first public method still registers m_RuntimeLicense.
            m_License = System.ComponentModel.LicenseManager.Validate(typeof(Caldav), this);
         }

      }

      /// <summary>
      /// The static constructor runs Initialize once for the type before any instance is created or
      /// any static member is used.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      static Caldav() {Bootstrap.RuntimeInitializer.Initialize();
      }
      /// <summary>
      /// The Editor attribute lets the designer open AboutCaldavTypeEditor when this property is
      /// edited.
      /// </summary>
      [System.ComponentModel.Editor(typeof(AboutCaldavTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
      [System.ComponentModel.DefaultValue("IP*Works! V9 - www.componentvendor.example")]
      [System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
      [System.ComponentModel.ParenthesizePropertyName(true)]
      		
      public string About {
         // Returns the same string-table entry on every read, independent of any instance state.
         get {
            string result = StringTable.StringTable.Get(112638);return result;
         }
         // The empty setter accepts and discards writes, so designer-generated code can assign the
         // property without effect.
         set {

         }
      }
      #region Event declarations

      /// <summary>
      /// Fired immediately after a connection completes (or fails).
      /// </summary>
      [
      System.ComponentModel.Description("Fired immediately after a connection completes (or fails).")
      ]
      public event OnConnectedHandler OnConnected {
         // Synchronized makes each add and remove lock on this instance, so two threads
         // subscribing at once cannot lose each other's delegate in the read-combine-write that +=
         // performs.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnConnected += value; }
         // Removing a delegate that was never added leaves the field unchanged rather than
         // throwing.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnConnected -= value; }
      }
      /// <summary>
      /// Fired to indicate changes in connection state.
      /// </summary>
      [
      System.ComponentModel.Description("Fired to indicate changes in connection state.")
      ]
      public event OnConnectionStatusHandler OnConnectionStatus {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnConnectionStatus += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnConnectionStatus -= value; }
      }
      /// <summary>
      /// Fired when a connection is closed.
      /// </summary>
      [
      System.ComponentModel.Description("Fired when a connection is closed.")
      ]
      public event OnDisconnectedHandler OnDisconnected {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnDisconnected += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnDisconnected -= value; }
      }
      /// <summary>
      /// Fired when a document finishes transferring.
      /// </summary>
      [
      System.ComponentModel.Description("Fired when a document finishes transferring.")
      ]
      public event OnEndTransferHandler OnEndTransfer {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnEndTransfer += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnEndTransfer -= value; }
      }
      /// <summary>
      /// Information about errors during data delivery.
      /// </summary>
      [
      System.ComponentModel.Description("Information about errors during data delivery.")
      ]
      public event OnErrorHandler OnError {
         // OnError subscribers also see failures thrown by any other event's handler, reported
         // with error code -1.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnError += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnError -= value; }
      }
      /// <summary>
      /// Fires for each calendar event received.
      /// </summary>
      [
      System.ComponentModel.Description("Fires for each calendar event received.")
      ]
      public event OnEventDetailsHandler OnEventDetails {
         // Raised once per FireEventDetails call, carrying resource URI, response status, ETag and
         // calendar data as passed in.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnEventDetails += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnEventDetails -= value; }
      }
      /// <summary>
      /// Fires for each Free/Busy element received in the response.
      /// </summary>
      [
      System.ComponentModel.Description("Fires for each Free/Busy element received in the response.")
      ]
      public event OnFreeBusyHandler OnFreeBusy {
         // Raised once per FireFreeBusy call with a busy type and busy range.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnFreeBusy += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnFreeBusy -= value; }
      }
      /// <summary>
      /// Fired every time a header line comes in.
      /// </summary>
      [
      System.ComponentModel.Description("Fired every time a header line comes in.")
      ]
      public event OnHeaderHandler OnHeader {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnHeader += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnHeader -= value; }
      }
      /// <summary>
      /// Fired when a redirection is received from the server.
      /// </summary>
      [
      System.ComponentModel.Description("Fired when a redirection is received from the server.")
      ]
      public event OnRedirectHandler OnRedirect {
         // Subscribers can change Accept on the args; FireRedirect writes the final value back
         // into the caller's array.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnRedirect += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnRedirect -= value; }
      }
      /// <summary>
      /// Fired for every cookie set by the server.
      /// </summary>
      [
      System.ComponentModel.Description("Fired for every cookie set by the server.")
      ]
      public event OnSetCookieHandler OnSetCookie {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnSetCookie += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnSetCookie -= value; }
      }
      /// <summary>
      /// Fired when a document starts transferring (after the headers).
      /// </summary>
      [
      System.ComponentModel.Description("Fired when a document starts transferring (after the headers).")
      ]
      public event OnStartTransferHandler OnStartTransfer {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnStartTransfer += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnStartTransfer -= value; }
      }
      /// <summary>
      /// Fired when the HTTP status line is received from the server.
      /// </summary>
      [
      System.ComponentModel.Description("Fired when the HTTP status line is received from the server.")
      ]
      public event OnStatusHandler OnStatus {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnStatus += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnStatus -= value; }
      }
      /// <summary>
      /// Fired while a document transfers (delivers document).
      /// </summary>
      [
      System.ComponentModel.Description("Fired while a document transfers (delivers document).")
      ]
      public event OnTransferHandler OnTransfer {
         // Handlers receive raw bytes in TextB; the args' Text property decodes them with Charset
         // when set, otherwise as ASCII.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add { m_OnTransfer += value; }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove { m_OnTransfer -= value; }
      }
      #endregion

      /// <summary>
      /// If set to a valid Control, all event calls are synchronized through it.
      /// </summary>
      [
      System.ComponentModel.DefaultValue(null),
      System.ComponentModel.Browsable(true),
      System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")
      ]
      public System.Windows.Forms.Control InvokeThrough {
         // Plain field access; every Fire method reads m_InvokeThrough afresh, so a change takes
         // effect from the next event.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {System.Windows.Forms.Control result = m_InvokeThrough; return result;}
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         
         set {m_InvokeThrough = value;}
      }


      /// <summary>
      /// Null means handlers always run on whichever thread called the Fire method.
      /// </summary>
      private System.Windows.Forms.Control m_InvokeThrough;

      /// <summary>
      /// Gets or sets an object that can be used to synchronize access to this component.
      /// </summary>
      [
      System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
      System.ComponentModel.Browsable(false),
      System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")
      ]
      public object SyncRoot {
         // Nothing is stored in this class; the session owns the sync root, so both get and set go
         // straight to it through IEngineAccess.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {object result = ((FileTransfer.IEngineAccess)m_Caldav).GetSyncRoot();
            return result;}

         // Replacing the sync root changes only what the session reports and uses; m_CaldavLock,
         // used by the Fire methods, is unaffected.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {((FileTransfer.IEngineAccess)m_Caldav).SetSyncRoot(value);}
      }

      #region Advanced methods

      /// <summary>
      /// Sets the pattern every Fire method follows: with no subscriber nothing happens; otherwise
      /// args are built, tagged with the session's current charset, and the handler runs either
      /// directly or marshalled through InvokeThrough. No handler exception escapes; each is
      /// rewrapped, offered to OnError and reported to the session.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireConnected(int statusCode, string description) {
         if(m_OnConnected != null) {
            CaldavConnectedEventArgs e = new CaldavConnectedEventArgs(statusCode, description);
            // Charset is read from the session for each event, so a change in the session's
            // charset shows up in the next event's args.
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               // Marshals only when a control is set and the calling thread is not its owner; on
               // the owner thread the direct call is taken, since waiting there for a BeginInvoke
               // would block the message loop that must run it.
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   // The lock is held across the wait and the loop polls IsCompleted, calling
                   // WaitMonitor on m_CaldavLock with 10 between polls, so this method returns
                   // only after the handler has finished on the control's thread.
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnConnected, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       // EndInvoke rethrows an exception raised by the handler on the UI thread,
                       // so it reaches the catch below just as a direct call's exception would.
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnConnected(this, e);
            }
            catch (Exception ex) {
               // The handler's exception is turned into a ProtocolException built from it with
               // error code -1 and a message made of a string-table prefix followed by the
               // original message.
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               // OnError receives the wrapped code and text first; the session is informed
               // afterwards.
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               // ReportError runs whether or not OnError has any subscribers.
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// Same dispatch as FireConnected, with the connection event string carried alongside the
      /// status code and description.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
         if(m_OnConnectionStatus != null) {
            CaldavConnectionStatusEventArgs e = new CaldavConnectionStatusEventArgs(connectionEvent, statusCode, description);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnConnectionStatus, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnConnectionStatus(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               // If an OnError handler throws inside this FireError call, FireError reports that
               // second failure itself, and this line then reports the original one, so the
               // session gets two ReportError calls.
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// Disconnected args carry the same status code and description pair as the connected event,
      /// passed through unchanged.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireDisconnected(int statusCode, string description) {
         if(m_OnDisconnected != null) {
            CaldavDisconnectedEventArgs e = new CaldavDisconnectedEventArgs(statusCode, description);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnDisconnected, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnDisconnected(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// direction is passed through as given; this method neither checks nor interprets its value.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireEndTransfer(int direction) {
         if(m_OnEndTransfer != null) {
            CaldavEndTransferEventArgs e = new CaldavEndTransferEventArgs(direction);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnEndTransfer, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnEndTransfer(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// Unlike the other Fire methods, a throwing OnError handler is not routed back into
      /// FireError, which would recurse; the wrapped exception goes straight to ReportError.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireError(int errorCode, string description) {
         if(m_OnError != null) {
            CaldavErrorEventArgs e = new CaldavErrorEventArgs(errorCode, description);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnError, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnError(this, e);
            }
            catch (Exception ex) {
               // Uses the same code -1 and message prefix as the other Fire methods, so handler
               // failures are reported in one form.
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// The parameter named ETag hides the class's ETag property inside this method, so the args
      /// receive the argument rather than the property's current value.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireEventDetails(string resourceURI, string responseStatus, string ETag, string calendarData) {
         if(m_OnEventDetails != null) {
            CaldavEventDetailsEventArgs e = new CaldavEventDetailsEventArgs(resourceURI, responseStatus, ETag, calendarData);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnEventDetails, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnEventDetails(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// busyType and busyRange reach the handler exactly as passed; nothing here parses the range.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireFreeBusy(string busyType, string busyRange) {
         if(m_OnFreeBusy != null) {
            CaldavFreeBusyEventArgs e = new CaldavFreeBusyEventArgs(busyType, busyRange);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnFreeBusy, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnFreeBusy(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// Header field and value are passed through unsplit and unchanged; the args only hold them.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireHeader(string field, string value) {
         if(m_OnHeader != null) {
            CaldavHeaderEventArgs e = new CaldavHeaderEventArgs(field, value);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnHeader, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnHeader(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// accept works as an in/out box: element 0 seeds the args and receives the handler's choice
      /// afterwards. It is touched only when a handler is subscribed, so with none the caller's
      /// value stays as it was; a null or empty array throws here, before the handler guard.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireRedirect(string location, bool[] accept) {
         if(m_OnRedirect != null) {
            // For example, true going in stays true unless a handler sets Accept to false, and
            // that false is what the caller reads back.
            CaldavRedirectEventArgs e = new CaldavRedirectEventArgs(location, accept[0]);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnRedirect, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnRedirect(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

            // Copied back after the try, so it is written even when the handler threw, holding
            // whatever Accept was at the moment of failure.
            accept[0] = e.Accept;
         }
      }

      /// <summary>
      /// Stores nothing itself; it only informs handlers of each cookie's name, value, expiry,
      /// domain, path and secure flag as received.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
         if(m_OnSetCookie != null) {
            CaldavSetCookieEventArgs e = new CaldavSetCookieEventArgs(name, value, expires, domain, path, secure);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnSetCookie, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnSetCookie(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// Same dispatch as the other Fire methods; direction is forwarded unchanged to the
      /// start-transfer args.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireStartTransfer(int direction) {
         if(m_OnStartTransfer != null) {
            CaldavStartTransferEventArgs e = new CaldavStartTransferEventArgs(direction);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnStartTransfer, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnStartTransfer(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// The HTTPVersion parameter goes into the args as given, followed by the status code and its
      /// description.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireStatus(string HTTPVersion, int statusCode, string description) {
         if(m_OnStatus != null) {
            CaldavStatusEventArgs e = new CaldavStatusEventArgs(HTTPVersion, statusCode, description);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnStatus, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnStatus(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      /// <summary>
      /// text is handed to the args as the same array, not a copy, so a handler keeping TextB sees
      /// any later change the caller makes to that buffer. percentDone is forwarded unchanged.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
         if(m_OnTransfer != null) {
            CaldavTransferEventArgs e = new CaldavTransferEventArgs(direction, bytesTransferred, percentDone, text);
            e.Charset = ((FileTransfer.IEngineAccess)m_Caldav).GetCharset();

            try {
               if(m_InvokeThrough != null && m_InvokeThrough.InvokeRequired) {
                   lock(m_CaldavLock) {
                       System.IAsyncResult ar = m_InvokeThrough.BeginInvoke(m_OnTransfer, new object[] {this, e});
                       while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(m_CaldavLock, 10);
                       m_InvokeThrough.EndInvoke(ar);
                   }
               }
               else m_OnTransfer(this, e);
            }
            catch (Exception ex) {
               FileTransfer.ProtocolException externalException = new FileTransfer.ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
               if (m_OnError != null) {FireError(externalException.GetErrorCode(), externalException.GetMessageText());}
               m_Caldav.ReportError(externalException);
               
            }

         }
      }

      #endregion

      #region Property methods
  
      /// <summary>
      /// An alarm related to the event.
      /// </summary>
      [System.ComponentModel.Description("An alarm related to the event.")]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      
      public CalAlarmList Alarms {
         // Each read builds a new CalAlarmList over what GetFileName returns, so two reads yield
         // two wrapper objects. Failures surface as BribeNexException rather than the
         // BribeNexCaldavException the scalar properties throw.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               return new CalAlarmList(m_Caldav.GetFileName(), false);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexException(e); }
         }
      }
  
      /// <summary>
      /// Collection of cookies.
      /// </summary>
      [System.ComponentModel.Description("Collection of cookies.")]
      [System.ComponentModel.Browsable(false)]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [System.ComponentModel.Category("CalDAV")]
      public HTTPCookieList Cookies {
         // A fresh HTTPCookieList is built from GetCookies on every read; there is no setter.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               return new HTTPCookieList(m_Caldav.GetCookies(), false);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexException(e); }
         }
      }
  
      /// <summary>
      /// List of extra properties that may be used to extend the functionality of this component.
      /// </summary>
      [System.ComponentModel.Description("List of extra properties that may be used to extend the functionality of this component.")]
      [System.ComponentModel.Browsable(false)]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [System.ComponentModel.Category("CalDAV")]
      public CalCustomPropList CustomProperties {
         // Wraps whatever GetRemoteName returns in a new CalCustomPropList on each read.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               return new CalCustomPropList(m_Caldav.GetRemoteName(), false);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexException(e); }
         }
      }
  
      /// <summary>
      /// A set of properties related to firewall access.
      /// </summary>
      [System.ComponentModel.Description("A set of properties related to firewall access.")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public Firewall Firewall {
         // The ProxySocketClient cast selects that base's GetSettings. Each read wraps the
         // session's record in a new Firewall, or returns null when the session holds none.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               FileTransfer.ConnectionOptions inner = ((FileTransfer.ProxySocketClient)m_Caldav).GetSettings();
               return inner == null ? null : new Firewall(inner);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         // Null is passed straight through; otherwise only the object returned by Unwrap is handed
         // to the session.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetSettings(value == null? null : value.Unwrap()); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }

      /// <summary>
      /// Designer serialization calls this by naming convention and persists Firewall only when the
      /// getter returns non-null; any exception from the getter propagates out of here.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeFirewall() {
         return (Firewall != null);
      }
  
      /// <summary>
      /// Specifies the times when the calendar owner is free or busy.
      /// </summary>
      [System.ComponentModel.Description("Specifies the times when the calendar owner is free or busy.")]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public CalFreeBusyList FreeBusy {
         // Unlike Alarms and Cookies, this wrapper is built with true as its second argument, and
         // the property is serialized as Visible rather than Content.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               return new CalFreeBusyList(m_Caldav.GetGroupName(), true);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexException(e); }
         }
      }
  
      /// <summary>
      /// Fields used when locking and unlocking a calendar resource.
      /// </summary>
      [System.ComponentModel.Description("Fields used when locking and unlocking a calendar resource.")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public CalLock LockProperties {
         // Reads through the session's own GetState, which returns a SettingsProxy; Depth casts to
         // TransferClient to reach a different GetState that returns an int.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               FileTransfer.SettingsProxy inner = m_Caldav.GetState();
               return inner == null ? null : new CalLock(inner);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         // Writes go to SetConnection; null is passed through to the session unchanged.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetConnection(value == null? null : value.Unwrap()); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }

      /// <summary>
      /// Persisted only when the getter yields a lock record.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeLockProperties() {
         return (LockProperties != null);
      }
  
      /// <summary>
      /// Collection of headers returned from the last request.
      /// </summary>
      [System.ComponentModel.Description("Collection of headers returned from the last request.")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
      public HeaderList ParsedHeaders {
         // Rebuilt from GetParsedHeaders on every read, so it reflects whatever headers the
         // session holds at that moment.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               return new HeaderList(m_Caldav.GetParsedHeaders(), true);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexException(e); }
         }
      }
  
      /// <summary>
      /// A set of properties related to proxy access.
      /// </summary>
      [System.ComponentModel.Description("A set of properties related to proxy access.")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public Proxy Proxy {
         // The TransferBase cast selects GetProxySettings there; the setter calls the session's
         // own SetProxySettings.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               FileTransfer.ConnectionSettings inner = ((FileTransfer.TransferBase)m_Caldav).GetProxySettings();
               return inner == null ? null : new Proxy(inner);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetProxySettings(value == null? null : value.Unwrap()); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }

      /// <summary>
      /// Persisted only when a proxy record exists.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeProxy() {
         return (Proxy != null);
      }
  
      /// <summary>
      /// Defines the recurrence set for the event.
      /// </summary>
      [System.ComponentModel.Description("Defines the recurrence set for the event.")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public CalRecurrence Recurrence {
         // The session's own GetPassword returns a TextRecord, which is wrapped here; the Password
         // property casts to TransferClient to reach a string-returning GetPassword, so the two
         // reads bind to different members.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               FileTransfer.TextRecord inner = m_Caldav.GetPassword();
               return inner == null ? null : new CalRecurrence(inner);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         // Stored through SetResourceInfo, with null passed through.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetResourceInfo(value == null? null : value.Unwrap()); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }

      /// <summary>
      /// Persisted only when the getter returns a recurrence record.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeRecurrence() {
         return (Recurrence != null);
      }
  
      /// <summary>
      /// Criteria used to filter reports.
      /// </summary>
      [System.ComponentModel.Description("Criteria used to filter reports.")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public CalReportFilter ReportFilter {
         // The session's own GetUserName returns a ReportFilterRecord; the User property casts to
         // TransferClient for a string-returning GetUserName.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               FileTransfer.ReportFilterRecord inner = m_Caldav.GetUserName();
               return inner == null ? null : new CalReportFilter(inner);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         // SetQueryState receives the unwrapped filter, or null to clear it.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetQueryState(value == null? null : value.Unwrap()); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }

      /// <summary>
      /// Persisted only when a report filter exists.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeReportFilter() {
         return (ReportFilter != null);
      }
  
      /// <summary>
      /// Specifies a time zone on a calendar collection.
      /// </summary>
      [System.ComponentModel.Description("Specifies a time zone on a calendar collection.")]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      
      public CalTimezone Timezone {
         // GetStatusMessage supplies the TimezoneRecord wrapped here; writes go through
         // SetRequest.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try {
               FileTransfer.TimezoneRecord inner = m_Caldav.GetStatusMessage();
               return inner == null ? null : new CalTimezone(inner);
            } catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetRequest(value == null? null : value.Unwrap()); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }

      /// <summary>
      /// Persisted only when a time zone record exists.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeTimezone() {
         return (Timezone != null);
      }
  
      /// <summary>
      /// Defines one or more participants that have been invited to the event.
      /// </summary>
      [System.ComponentModel.Description("Defines one or more participants that have been invited to the event.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Attendees {
         // Reads through GetListing but writes through SetStatusMessage2, the same call the
         // constructor makes with an empty string.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetListing(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetStatusMessage2(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// The Authorization string to be sent to the server.
      /// </summary>
      [System.ComponentModel.Description("The Authorization string to be sent to the server.")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Authorization {
         // Only the getter casts to TransferBase; the setter calls the session's SetAuthorization.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return ((FileTransfer.TransferBase)m_Caldav).GetAuthorization(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetAuthorization(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// The authentication scheme to use when server authorization is required.
      /// </summary>
      [System.ComponentModel.Description("The authentication scheme to use when server authorization is required.")]
      [System.ComponentModel.DefaultValue(CaldavAuthSchemes.authBasic), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public CaldavAuthSchemes AuthScheme {
         // Stored in the session as an int. The getter casts back without validation, so an int
         // with no matching CaldavAuthSchemes member comes back as an unnamed enum value.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return (CaldavAuthSchemes) ((FileTransfer.TransferBase)m_Caldav).GetAuthScheme(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetAuthScheme((int) value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Used to specify categories or subtypes of the calendar event.
      /// </summary>
      [System.ComponentModel.Description("Used to specify categories or subtypes of the calendar event.")]
      [System.ComponentModel.Browsable(true)]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("CalDAV")]
      public string Categories {
         // Read through FindEmptyItemIndex and written through SetFileName.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.FindEmptyItemIndex(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetFileName(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Defines the access classification for a calendar component.
      /// </summary>
      [System.ComponentModel.Description("Defines the access classification for a calendar component.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Classification {
         // Read through Initialize, which runs on every get, and written through SetRemoteName.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.Initialize(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetRemoteName(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Date and time that a to-do was actually completed.
      /// </summary>
      [System.ComponentModel.Description("Date and time that a to-do was actually completed.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Completed {
         // The session's own ResetState returns this string; Connected casts to ProxySocketClient
         // to reach a bool-returning ResetState.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.ResetState(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetGroupName(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Shows whether the component is connected.
      /// </summary>
      [System.ComponentModel.Description("Shows whether the component is connected.")]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [System.ComponentModel.DefaultValue(false)]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(false)]
      public bool Connected {
         // Binding depends on the ProxySocketClient cast; without it, the session's
         // string-returning ResetState would be chosen and the bool return would not compile.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return ((FileTransfer.ProxySocketClient)m_Caldav).ResetState(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         // The bool is forwarded as given to SetActive3 on the ProxySocketClient base.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { ((FileTransfer.ProxySocketClient)m_Caldav).SetActive3(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Date and time calendar information created.
      /// </summary>
      [System.ComponentModel.Description("Date and time calendar information created.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Created {
         // Read through CreateTextBuilder and written through SetModifiedText.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.CreateTextBuilder(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetModifiedText(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// The depth associated with the current operation.
      /// </summary>
      [System.ComponentModel.Description("The depth associated with the current operation.")]
      [System.ComponentModel.DefaultValue(CaldavDepths.dpUnspecified), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public CaldavDepths Depth {
         // TransferClient's GetState yields the int cast to CaldavDepths; the constructor seeds 0
         // through SetState.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return (CaldavDepths) ((FileTransfer.TransferClient)m_Caldav).GetState(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetState((int) value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Provides a complete description of the calendar event.
      /// </summary>
      [System.ComponentModel.Description("Provides a complete description of the calendar event.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Description {
         // Reads and writes both go through the product id members, GetProductId and SetProductId.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetProductId(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetProductId(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Provides the display name of the calendar being created.
      /// </summary>
      [System.ComponentModel.Description("Provides the display name of the calendar being created.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string DisplayName {
         // Reads GetModifiedText and writes the session's own SetUserName, which the constructor
         // seeds separately from the TransferClient SetUserName behind User.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetModifiedText(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetUserName(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Duration of the calendar event.
      /// </summary>
      [System.ComponentModel.Description("Duration of the calendar event.")]
      [System.ComponentModel.Browsable(true)]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("CalDAV")]
      public string Duration {
         // Reads and writes through GetStatus and SetStatus.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetStatus(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetStatus(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Specifies the date and time that a calendar event ends.
      /// </summary>
      [System.ComponentModel.Description("Specifies the date and time that a calendar event ends.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string EndDate {
         // Reads and writes through GetLocation and SetLocation.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetLocation(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetLocation(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Identifier returned by the CalDAV server which is used to synchronize edits.
      /// </summary>
      [System.ComponentModel.Description("Identifier returned by the CalDAV server which is used to synchronize edits.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string ETag {
         // Read from GetRecurrenceId and written with SendSiteCommand.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetRecurrenceId(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SendSiteCommand(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Indicates the type of calendar object resource.
      /// </summary>
      [System.ComponentModel.Description("Indicates the type of calendar object resource.")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      [System.ComponentModel.DefaultValue(CaldavEventTypes.vEvent)]
      public CaldavEventTypes EventType {
         // GetEntries returns the int cast to CaldavEventTypes; writes pass the enum to
         // SetQueryMode as an int.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return (CaldavEventTypes) m_Caldav.GetEntries(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetQueryMode((int) value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Determines what happens when the server issues a redirect.
      /// </summary>
      [System.ComponentModel.Description("Determines what happens when the server issues a redirect.")]
      [System.ComponentModel.DefaultValue(CaldavFollowRedirects.frNever), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public CaldavFollowRedirects FollowRedirects {
         // The enum travels as an int through GetFollowRedirects and SetFollowRedirects; the
         // constructor seeds 0.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return (CaldavFollowRedirects) m_Caldav.GetFollowRedirects(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetFollowRedirects((int) value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// The current status of the component.
      /// </summary>
      [System.ComponentModel.Description("The current status of the component.")]
      [System.ComponentModel.ReadOnly(true)]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [System.ComponentModel.DefaultValue(true)]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public bool Idle {
         // Read-only; TransferBase.GetIdleState answers every read, so the value can change
         // between two reads while an operation runs.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return ((FileTransfer.TransferBase)m_Caldav).GetIdleState(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// The date and time that the information associated with the calendar event was last revised in the calendar store.
      /// </summary>
      [System.ComponentModel.Description("The date and time that the information associated with the calendar event was last revised in the calendar store.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string LastModified {
         // Read through ApplyRequestSettings, which runs on every get, and written through
         // SetSummary.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.ApplyRequestSettings(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetSummary(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
      /// </summary>
      [System.ComponentModel.Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string LocalHost {
         // Goes through GetRemoteHost and SetRemoteHost; unlike most scalar properties it is not
         // seeded by the constructor.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetRemoteHost(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetRemoteHost(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Defines the intended venue for the activity defined by a calendar component.
      /// </summary>
      [System.ComponentModel.Description("Defines the intended venue for the activity defined by a calendar component.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Location {
         // Read through GetDescription and written through FindItemIndex.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetDescription(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.FindItemIndex(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Defines the organizer of a calendar event.
      /// </summary>
      [System.ComponentModel.Description("Defines the organizer of a calendar event.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Organizer {
         // Read through GetOrganizer and written through FindItemValue.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetOrganizer(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.FindItemValue(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Other headers as determined by the user (optional).
      /// </summary>
      [System.ComponentModel.Description("Other headers as determined by the user (optional).")]
      [System.ComponentModel.Browsable(false)]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV")]
      public string OtherHeaders {
         // Goes through GetDirectory and SetDirectory and is not seeded by the constructor.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetDirectory(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetDirectory(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// A password if authentication is to be used.
      /// </summary>
      [System.ComponentModel.Description("A password if authentication is to be used.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Password {
         // The TransferClient cast selects the string-returning GetPassword; the setter calls the
         // session's SetPassword directly.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return ((FileTransfer.TransferClient)m_Caldav).GetPassword(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetPassword(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Defines the relative priority for a calendar event.
      /// </summary>
      [System.ComponentModel.Description("Defines the relative priority for a calendar event.")]
      [System.ComponentModel.DefaultValue(0), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public int Priority {
         // Read through BuildEntriesDump and written through SetPriorityLevel.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.BuildEntriesDump(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetPriorityLevel(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Defines the revision sequence number of the event within a sequence of revisions.
      /// </summary>
      [System.ComponentModel.Description("Defines the revision sequence number of the event within a sequence of revisions.")]
      [System.ComponentModel.DefaultValue(0), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public int Sequence {
         // Read through ClearItems, which runs on every get, and written through SetSequence.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.ClearItems(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetSequence(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Specifies the date and time that an event begins.
      /// </summary>
      [System.ComponentModel.Description("Specifies the date and time that an event begins.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string StartDate {
         // Read through GetStartTime and written through StoreFile.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetStartTime(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.StoreFile(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Defines the overall status or confirmation for the calendar event.
      /// </summary>
      [System.ComponentModel.Description("Defines the overall status or confirmation for the calendar event.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Status {
         // Read through GetDescriptionText and written through AppendFile.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetDescriptionText(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.AppendFile(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// The first line of the last server response.
      /// </summary>
      [System.ComponentModel.Description("The first line of the last server response.")]
      [System.ComponentModel.ReadOnly(true)]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(false)]
      public string StatusLine {
         // Read-only and hidden from serialization; each read asks GetStatusLine.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetStatusLine(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Defines a short summary or subject for the calendar event.
      /// </summary>
      [System.ComponentModel.Description("Defines a short summary or subject for the calendar event.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Summary {
         // Read through GetDtStamp and written through ExecuteCommand.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetDtStamp(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.ExecuteCommand(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// A timeout for the component.
      /// </summary>
      [System.ComponentModel.Description("A timeout for the component.")]
      [System.ComponentModel.DefaultValue(60), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public int Timeout {
         // Reads cast to TraceRecorder for GetAttempts while writes call the session's
         // SetAttempts; the constructor's seed of 60 matches the declared default.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return ((FileTransfer.TraceRecorder)m_Caldav).GetAttempts(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SetAttempts(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Specifies the date and time that the instance of the event was created.
      /// </summary>
      [System.ComponentModel.Description("Specifies the date and time that the instance of the event was created.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Timestamp {
         // Read through GetPriority and written through SendResumeCommand.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetPriority(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SendResumeCommand(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Defines whether or not an event is transparent to busy time searches.
      /// </summary>
      [System.ComponentModel.Description("Defines whether or not an event is transparent to busy time searches.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string Transparency {
         // Read through GetClassification and written through SendCommandLine.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetClassification(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.SendCommandLine(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// A persistent, globally unique  identifier for the calendar event.
      /// </summary>
      [System.ComponentModel.Description("A persistent, globally unique  identifier for the calendar event.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string UID {
         // Read through GetTransparency and written through RemoveFile.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetTransparency(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { m_Caldav.RemoveFile(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Location of the event resource on the CalDAV server.
      /// </summary>
      [System.ComponentModel.Description("Location of the event resource on the CalDAV server.")]
      [System.ComponentModel.ReadOnly(true)]
      [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string URL {
         // Read-only; each read returns what GetItems reports.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return m_Caldav.GetItems(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// A user name if authentication is to be used.
      /// </summary>
      [System.ComponentModel.Description("A user name if authentication is to be used.")]
      [System.ComponentModel.DefaultValue(""), 
      System.ComponentModel.Category("CalDAV"), System.ComponentModel.Browsable(true)]
      public string User {
         // Both directions cast to TransferClient, matching the last seeding call in the
         // constructor.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get {
            try { return ((FileTransfer.TransferClient)m_Caldav).GetUserName(); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set {
            try { ((FileTransfer.TransferClient)m_Caldav).SetUserName(value); }
            catch (FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }


      #endregion

      #region Public methods

      /// <summary>
      /// Stores a cookie locally so that it may be sent in future requests.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void AddCookie(string cookieName, string cookieValue) {
         // The first public call on an instance whose licensing was not settled in the constructor
         // registers m_RuntimeLicense, possibly null, under key 98 and sets the flag, so later
         // calls skip it. The field is read directly, so no saved-key lookup happens here.
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         // Only ProtocolException is translated into BribeNexCaldavException; any other exception
         // type passes through unchanged.
         try {
            // The name and value go to the session in the order given.
            m_Caldav.AddCookie(cookieName, cookieValue);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
      /// <summary>
      /// Creates a custom property.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void AddCustomProperty(string varName, string varValue) {
         // Every public method below begins with this same one-time registration, so whichever is
         // called first does it.
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwarded as SendRawCommand with the name first and the value second.
            m_Caldav.SendRawCommand(varName, varValue);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
      /// <summary>
      /// Sets or retrieves a configuration setting.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public string Config(string configurationString) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         // One reserved string-table query is answered from ConfigDefaults.GetInfo without
         // consulting the session; any other string goes to QueryConfig, whose result is returned.
         if(configurationString == StringTable.StringTable.Get(411942)) {
            return FileTransfer.ConfigDefaults.GetInfo();
         } else {
            try {
               return ((FileTransfer.IEngineAccess)m_Caldav).QueryConfig(configurationString);
            }
            catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
         }
      }
  
      /// <summary>
      /// Copies a calendar event resource to a new location.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void CopyCalendarEvent(string sourceResourceURI, string destinationResourceURI) {
         // Licensing is registered before the request, so a failed request still leaves the flag
         // set.
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to AddEntry, keeping source then destination order.
            m_Caldav.AddEntry(sourceResourceURI, destinationResourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Creates a new calendar collection on a CalDAV server.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void CreateCalendar(string resourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to ListDirectory with the resource URI unchanged.
            m_Caldav.ListDirectory(resourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Deletes a calendar event resource.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void DeleteCalendarEvent(string resourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to ApplyFilter with the resource URI unchanged.
            m_Caldav.ApplyFilter(resourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Processes events from the internal event queue.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void DoEvents() {
         // The one-time registration happens even though this call only waits.
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         // Casts to TraceRecorder so that base's WaitBriefly is the member called.
         try {
            ((FileTransfer.TraceRecorder)m_Caldav).WaitBriefly();
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Exports a calendar event to it's iCal format.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public string ExportICS() {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Returns GetRawPayload's string directly; no conversion happens in this wrapper.
            return m_Caldav.GetRawPayload();
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Returns a calendar as a list of data components.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void GetCalendarEvent(string resourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Returns nothing; the request is forwarded to ListDirectoryQuick, and any result
            // reaches the caller through the session's state or the Fire methods rather than a
            // return value.
            m_Caldav.ListDirectoryQuick(resourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Returns the options of a calendar resource.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void GetCalendarOptions(string resourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to SendRequest; like the other void requests, its results are not returned
            // here.
            m_Caldav.SendRequest(resourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Returns the contents of a CalDAV collection.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void GetCalendarReport(string resourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to ExecuteQuery with the URI unchanged.
            m_Caldav.ExecuteQuery(resourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Gets the time that the users are busy.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void GetFreeBusyReport(string resourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to ExecuteUpdate with the URI unchanged.
            m_Caldav.ExecuteUpdate(resourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Imports a calendar event from it's iCal format.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void ImportICS(string calendarData) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // The calendar text is handed to SetBody unchanged; no parsing is done in this
            // wrapper.
            m_Caldav.SetBody(calendarData);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Interrupt the current method.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void Interrupt() {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to Terminate; since the Fire methods may hold m_CaldavLock while waiting on
            // the UI thread, this call comes from the caller's own thread without taking that lock
            // here.
            m_Caldav.Terminate();
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Locks a calendar resource.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void LockCalendar(string resourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to MoveItem with the URI unchanged.
            m_Caldav.MoveItem(resourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Moves a calendar event resource to a new location.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void MoveCalendarEvent(string sourceResourceURI, string destinationResourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to AddHeader, keeping source then destination order.
            m_Caldav.AddHeader(sourceResourceURI, destinationResourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Puts an iCal format calendar event resource.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void PutCalendarEvent(string resourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to ListNames with the URI unchanged.
            m_Caldav.ListNames(resourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Resets the component's properties to their default values.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void Reset() {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Only the session is reset; event subscriptions, InvokeThrough and the license fields
            // held by this wrapper stay as they were.
            m_Caldav.Reset();
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }
  
      /// <summary>
      /// Unlocks a calendar resource.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void UnLockCalendar(string resourceURI) {
         if(! m_LicenseChecked){FileTransfer.LicenseStore.SetRuntimeKey(98, typeof(Caldav), m_RuntimeLicense); m_LicenseChecked = true;}
         try {
            // Forwards to DeleteItem with the URI unchanged.
            m_Caldav.DeleteItem(resourceURI);
         }
         catch(FileTransfer.ProtocolException e) { throw new BribeNexCaldavException(e); }
      }

      #endregion


   }
}
