/*
 * Exposes an LDAP client as a Windows Forms designer component by forwarding every property and
 * method to a single FileTransfer.SearchClient engine held in ctl, which the constructor creates
 * and seeds with starting values. Engine ProtocolExceptions are caught at each member and rethrown
 * as the component's own exception types. Public methods pass a one-time runtime license gate
 * before their first engine call; the constructor may already have satisfied it. The public Fire*
 * methods build event-argument objects from raw values, optionally marshal the handler onto the
 * InvokeThrough control's thread while holding objectlock (the lock object also handed to the
 * engine), and record handler failures through OnError and ctl.SetLastError. Disposal releases the
 * license object and the engine.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Threading;
using System.Windows.Forms;

namespace nsoftware.BribeNex {
    /// <summary>
    ///   The Ldap control.
    /// </summary>
    [DefaultEvent("OnSearchResultReference")]
    [LicenseProvider(typeof(nsoftware.BribeNex.LdapExtraValues))]
    public class Ldap : System.ComponentModel.Component, FileTransfer.ILdapComponent {

        #region Properties

        /// <summary>
        ///   Attributes for the current entry.
        /// </summary>
        [Category("LDAP")]
        [Description("Attributes for the current entry.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LDAPAttributeList Attributes {
            // Every read builds a new LDAPAttributeList over ctl.GetResults() with false as its
            // second argument, so two reads give two distinct wrapper objects; keep one reference
            // when iterating instead of re-reading the property each time.
            get {
              try {
                return new LDAPAttributeList(ctl.GetResults(), false);
              }
              catch (FileTransfer.ProtocolException ex) {
                // This getter and References wrap errors as BribeNexException, while the other
                // members use BribeNexLdapException. Code that catches the narrower type will not
                // catch failures from these two getters.
                BribeNexException ipwe = new BribeNexException(ex);
                throw ipwe;
              }
            }
        }

        /// <summary>
        ///   A set of properties related to firewall access.
        /// </summary>
        [Category("LDAP")]
        [Description("A set of properties related to firewall access.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Firewall Firewall
        {
          // Reads the engine's connection settings by casting ctl to
          // FileTransfer.ProxySocketClient. Only ProtocolException is converted by the catch
          // below, so any other exception, including one raised by the cast itself, reaches the
          // caller unchanged.
          get
          {
            try
            {
              FileTransfer.ConnectionOptions a = ((FileTransfer.ProxySocketClient)ctl).GetSettings();
              // A null settings object gives a null Firewall rather than an empty wrapper, and
              // that null is what makes ShouldSerializeFirewall return false.
              if (a == null) return null;
              // A new Firewall instance wraps the settings on each read, so reference comparison
              // between two reads of this property is always false.
              return new Firewall(a);
            }
            catch (FileTransfer.ProtocolException ex)
            {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
          }
          // A null value is passed through to SetSettings as null; otherwise Unwrap() hands the
          // engine the ConnectionOptions object inside the Firewall wrapper, the same kind of
          // object the getter wraps.
          set
          {
            try
            {
              ctl.SetSettings(value == null ? null : value.Unwrap());
            }
            catch (FileTransfer.ProtocolException ex)
            {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
          }
        }
        /// <summary>
        /// The Windows Forms designer finds this method by its ShouldSerialize prefix and calls it
        /// to decide whether Firewall is written into generated code. It returns true exactly when
        /// the getter returns a non-null object. Because it goes through the getter, an engine
        /// failure at design time surfaces here as BribeNexLdapException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall() { return (Firewall == null) ? false : true; }

        /// <summary>
        ///   Collection of references returned from the server.
        /// </summary>
        [Category("LDAP")]
        [Description("Collection of references returned from the server.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public LDAPReferenceList References {
            // Like Attributes, each read creates a new LDAPReferenceList, here over
            // ctl.GetPendingResults() and with true as the second argument instead of false.
            get {
              try {
                return new LDAPReferenceList(ctl.GetPendingResults(), true);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexException ipwe = new BribeNexException(ex);
                throw ipwe;
              }
            }
        }

        /// <summary>
        ///   Enables or disables data reception from the server.
        /// </summary>
        [Category("LDAP")]
        [Description("Enables or disables data reception from the server.")]
        [DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AcceptData {
            // Reads through ctl.CaptureStartTicks() and writes through ctl.SetSuspended2. The
            // DefaultValue(true) attribute only tells the designer which value counts as unchanged
            // and sets nothing; the constructor makes no call for this property, so the starting
            // value is whatever the engine starts with.
            get {
              try {
                return ctl.CaptureStartTicks();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetSuspended2(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The authentication mechanism to be used when connecting to the LDAP server.
        /// </summary>
        [Category("LDAP")]
        [Description("The authentication mechanism to be used when connecting to the LDAP server.")]
        [DefaultValue(LdapAuthMechanisms.amSimple)]
        [Browsable(true)]
        public LdapAuthMechanisms AuthMechanism {
            // The engine keeps the mechanism as an int. The getter casts it to LdapAuthMechanisms
            // and the setter casts it back. C# enum casts do not validate, so an engine value with
            // no matching member comes back as an unnamed enum value instead of throwing. The
            // constructor seeds this property through ctl.SetMode(0).
            get {
              try {
                return (LdapAuthMechanisms) ctl.IsTracking();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            // An undefined enum value such as (LdapAuthMechanisms)99 still reaches SetMode as the
            // raw int 99; any rejection of it comes from the engine and arrives as
            // BribeNexLdapException.
            set {
              try {
                ctl.SetMode((int) value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   Shows whether the component is connected.
        /// </summary>
        [Category("LDAP")]
        [Description("Shows whether the component is connected.")]
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Connected {
            // Connected can be written as well as read: reads query ctl.ResetState() and writes
            // forward the bool to ctl.SetActive3. Bind, by contrast, goes through ctl.Connect().
            get {
              try {
                return ctl.ResetState();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetActive3(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   Controls whether the old RDN (Relative Distinguished Name) should be deleted.
        /// </summary>
        [Category("LDAP")]
        [Description("Controls whether the old RDN (Relative Distinguished Name) should be deleted.")]
        [DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeleteOldRDN {
            // Backed by the engine's IncludeAll get and set pair. The constructor does not
            // initialise it, so DefaultValue(true) describes only the designer's notion of the
            // default.
            get {
              try {
                return ctl.GetIncludeAll();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetIncludeAll(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The Distinguished Name used as the base for LDAP operations.
        /// </summary>
        [Category("LDAP")]
        [Description("The Distinguished Name used as the base for LDAP operations.")]
        [DefaultValue("")]
        [Browsable(true)]
        public string DN {
            // Stored through ctl.SetQuery. The constructor seeds it with an empty string through
            // the same call, which is why it matches DefaultValue("").
            get {
              try {
                return ctl.GetQuery();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetQuery(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The current status of the component.
        /// </summary>
        [Category("LDAP")]
        [Description("The current status of the component.")]
        [DefaultValue(true)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public bool Idle {
            // There is no setter, and ReadOnly(true) also keeps it uneditable in the property
            // grid. Each read asks ctl.IsIdle3() again, so the value reflects the engine at the
            // moment of the read.
            get {
              try {
                return ctl.IsIdle3();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The version of LDAP used.
        /// </summary>
        [Category("LDAP")]
        [Description("The version of LDAP used.")]
        [DefaultValue(2)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int LDAPVersion {
            // Not touched by the constructor, so the starting version comes from the engine.
            // Values reach SetProtocolVersion unchecked here; any range check happens inside the
            // engine and fails as BribeNexLdapException.
            get {
              try {
                return ctl.GetProtocolVersion();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetProtocolVersion(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The name of the local host or user-assigned IP interface through
        ///   which connections are initiated or accepted.
        /// </summary>
        [Category("LDAP")]
        [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        [DefaultValue("")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LocalHost {
            // Reads and writes go through the engine's RemoteHost accessors.
            // DesignerSerializationVisibility.Hidden keeps a value typed into the property grid
            // out of generated code, even though the property is browsable, so a runtime value has
            // to be assigned in code.
            get {
              try {
                return ctl.GetRemoteHost();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetRemoteHost(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The message identifier for the next LDAP request.
        /// </summary>
        [Category("LDAP")]
        [Description("The message identifier for the next LDAP request.")]
        [DefaultValue(1)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MessageId {
            // Forwarded to the engine's sequence accessors and not seeded by the constructor.
            // Abandon takes its own messageId argument and does not read this property.
            get {
              try {
                return ctl.GetSequence();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetSequence(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The maximum number of results per page for the Search method.
        /// </summary>
        [Category("LDAP")]
        [Description("The maximum number of results per page for the Search method.")]
        [DefaultValue(0)]
        [Browsable(true)]
        public int PageSize {
            // The getter reads GetReferenceCount while the setter calls SetReferenceCountAndReset.
            // ServerPort uses GetQueryCount and SetReferenceCount instead, so the two properties
            // go through different engine pairs. The constructor seeds PageSize with 0 through
            // SetReferenceCountAndReset.
            get {
              try {
                return ctl.GetReferenceCount();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetReferenceCountAndReset(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The password used to authenticate to the LDAP server.
        /// </summary>
        [Category("LDAP")]
        [Description("The password used to authenticate to the LDAP server.")]
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Password {
            // Stored through the engine's Language accessors, and the getter hands back the stored
            // string as it is. Browsable(false) and Hidden serialization keep the value out of
            // both the property grid and designer-generated code.
            get {
              try {
                return ctl.GetLanguage();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetLanguage(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The result code returned in the last server response.
        /// </summary>
        [Category("LDAP")]
        [Description("The result code returned in the last server response.")]
        [DefaultValue(0)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public int ResultCode {
            // ResultCode, ResultDescription and ResultDN have no setters and query the engine on
            // every read, through GetResultCode, GetErrorMessage and GetServerMessage
            // respectively; nothing is cached in the component.
            get {
              try {
                return ctl.GetResultCode();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The descriptive text returned in the last server response (if any).
        /// </summary>
        [Category("LDAP")]
        [Description("The descriptive text returned in the last server response (if any).")]
        [DefaultValue("")]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public string ResultDescription {
            // Same read-only, query-on-read pattern as ResultCode, backed by
            // ctl.GetErrorMessage().
            get {
              try {
                return ctl.GetErrorMessage();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The Distinguished Name returned in the last server response (if any).
        /// </summary>
        [Category("LDAP")]
        [Description("The Distinguished Name returned in the last server response (if any).")]
        [DefaultValue("")]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public string ResultDN {
            // Same pattern again, backed by ctl.GetServerMessage().
            get {
              try {
                return ctl.GetServerMessage();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   Controls alias dereferencing during searching.
        /// </summary>
        [Category("Search")]
        [Description("Controls alias dereferencing during searching.")]
        [DefaultValue(LdapSearchDerefAliases.sdaNever)]
        [Browsable(true)]
        public LdapSearchDerefAliases SearchDerefAliases {
            // Stored in the engine as an int through GetPageSize and SetPageSize, which are
            // different calls from the accessors behind the PageSize property. The constructor
            // seeds it with SetPageSize(0). Casting to and from LdapSearchDerefAliases does not
            // validate the value, as with AuthMechanism.
            get {
              try {
                return (LdapSearchDerefAliases) ctl.GetPageSize();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetPageSize((int) value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   Controls whether the search operation returns values of  attributes,
        ///   or only types.
        /// </summary>
        [Category("Search")]
        [Description("Controls whether the search operation returns values of  attributes, or only types.")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool SearchReturnValues {
            // Backed by the engine's filter-enabled flag. The constructor sets it to true, which
            // matches DefaultValue(true).
            get {
              try {
                return ctl.IsFilterEnabled();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetFilterEnabled(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   Controls the scope of LDAP search operations.
        /// </summary>
        [Category("Search")]
        [Description("Controls the scope of LDAP search operations.")]
        [DefaultValue(LdapSearchScopes.ssWholeSubtree)]
        [Browsable(true)]
        public LdapSearchScopes SearchScope {
            // An int-backed enum like AuthMechanism. The constructor writes 2 through
            // SetSearchType, the same call this setter uses, so the starting value is whatever the
            // enum maps 2 to.
            get {
              try {
                return (LdapSearchScopes) ctl.GetSearchType();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetSearchType((int) value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   Maximum number of entries that can be returned by the next search 
        ///   operation.
        /// </summary>
        [Category("Search")]
        [Description("Maximum number of entries that can be returned by the next search  operation.")]
        [DefaultValue(0)]
        [Browsable(true)]
        public int SearchSizeLimit {
            // Backed by the engine's MinScore pair and seeded with 0 by the constructor.
            get {
              try {
                return ctl.GetMinScore();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetMinScore(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   A time limit for the next search operation (in seconds).
        /// </summary>
        [Category("Search")]
        [Description("A time limit for the next search operation (in seconds).")]
        [DefaultValue(0)]
        [Browsable(true)]
        public int SearchTimeLimit {
            // Backed by the engine's MaxScore pair and seeded with 0 by the constructor.
            get {
              try {
                return ctl.GetMaxScore();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetMaxScore(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The name or address of the LDAP server.
        /// </summary>
        [Category("LDAP")]
        [Description("The name or address of the LDAP server.")]
        [DefaultValue("")]
        [Browsable(true)]
        public string ServerName {
            // Read through GetErrorDetail but written through SetReferences; the constructor
            // clears it with SetReferences(""). Any check on the name happens in the engine.
            get {
              try {
                return ctl.GetErrorDetail();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetReferences(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   The server port for the LDAP connection (default is 389).
        /// </summary>
        [Category("LDAP")]
        [Description("The server port for the LDAP connection (default is 389).")]
        [DefaultValue(389)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ServerPort {
            // The getter uses GetQueryCount and the setter uses SetReferenceCount. The constructor
            // does not set a port, so the 389 in DefaultValue only marks what the designer treats
            // as unchanged; the actual starting port comes from the engine.
            get {
              try {
                return ctl.GetQueryCount();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetReferenceCount(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   A string of attribute names to sort on with optional relative matching
        ///   rules.
        /// </summary>
        [Category("LDAP")]
        [Description("A string of attribute names to sort on with optional relative matching rules.")]
        [DefaultValue("")]
        [Browsable(true)]
        public string SortAttributes {
            // Read back through GetReferenceList. The constructor's ParseReferences("") call
            // passes an empty string through the same parser the setter uses below.
            get {
              try {
                return ctl.GetReferenceList();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                // The string is handed to the engine, which does the parsing. A malformed string
                // surfaces as BribeNexLdapException.
                ctl.ParseReferences(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        /// <summary>
        ///   A timeout for the component.
        /// </summary>
        [Category("LDAP")]
        [Description("A timeout for the component.")]
        [DefaultValue(60)]
        [Browsable(true)]
        public int Timeout {
            // The getter reaches GetAttempts by casting ctl to FileTransfer.TraceRecorder, while
            // the setter calls SetAttempts on ctl directly. The constructor writes 60, which
            // matches DefaultValue(60).
            get {
              try {
                return ((FileTransfer.TraceRecorder)ctl).GetAttempts();
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
            set {
              try {
                ctl.SetAttempts(value);
              }
              catch (FileTransfer.ProtocolException ex) {
                BribeNexLdapException exc = new BribeNexLdapException(ex);
                throw exc;
              }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Send an LDAP abandon message to the LDAP server.
        /// </summary>
        public void Abandon(int messageId) {
            // License gate shared by every public method. If the constructor did not already set
            // enabled, the first call runs LicenseStore.Verify, and enabled becomes true only
            // after Verify returns. Verify sits outside the try, so its exceptions reach the
            // caller unwrapped; because enabled is still false, the check runs again on the next
            // call. Property accessors have no such gate.
            if (!enabled) {
              // Verify receives whatever _RuntimeLicense holds at this moment. That value can be
              // null when the instance was built without an rtk, and the RuntimeLicense setter can
              // change it before the first method call.
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            // Engine ProtocolExceptions are rewrapped as BribeNexLdapException, so callers only
            // ever see the component's own exception type from this method.
            ctl.SeekTo(messageId);
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an LDAP add message to the server.
        /// </summary>
        public void Add() {
            // Same gate as Abandon. Add takes no arguments; ctl.Pause() works only from state
            // already set on the engine through the properties.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.Pause();
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   This property provides access to the current  entry's attributes.
        /// </summary>
        public string Attr(string attrType) {
            // Attr is the only method here that returns a value: it passes attrType to
            // ctl.FindValue and returns that string without changing it. The method neither checks
            // nor rejects a null or unknown attrType.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            return ctl.FindValue(attrType);
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an LDAP bind message to the server.
        /// </summary>
        public void Bind() {
            // Bind is the only member that calls ctl.Connect(); the Connected setter reaches the
            // engine through SetActive3 instead.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.Connect();
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an LDAP compare message to the server.
        /// </summary>
        public void Compare() {
            // Compare takes no arguments and forwards to ctl.Stop(), after the same license gate.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.Stop();
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Set or retrieve a configuration setting.
        /// </summary>
        public string Config(string configurationString) {
            // The license gate runs before the shortcut below, so even the string-table query
            // needs a satisfied license.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            // C# string == is an ordinal, case-sensitive comparison, so only an exact match with
            // that string-table entry returns ConfigDefaults.GetInfo() without involving the
            // engine. This comparison sits outside the try, and any other string goes on to the
            // engine.
            if (configurationString == StringTable.StringTable.Get(411942)) return FileTransfer.ConfigDefaults.GetInfo();
            try {
            // Every other setting string goes to the engine's IEngineAccess.Config, reached by
            // casting ctl, and its reply string is returned as is.
            return ((FileTransfer.IEngineAccess)ctl).Config(configurationString);
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an LDAP delete message to the LDAP server.
        /// </summary>
        public void Delete() {
            // Delete takes no arguments and forwards to ctl.Cancel().
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.Cancel();
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Processes events from the internal message queue.
        /// </summary>
        public void DoEvents() {
            // DoEvents and the Timeout getter both cast ctl to FileTransfer.TraceRecorder. Here
            // the cast is inside the try, but only a ProtocolException from WaitBriefly is
            // rewrapped.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ((FileTransfer.TraceRecorder)ctl).WaitBriefly();
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an extended operation request to the LDAP server.
        /// </summary>
        public void ExtendedRequest(string requestName, byte[] requestValue) {
            // requestName and the requestValue array go to ctl.Upload together. No null or length
            // check is made here, so how null input is handled depends on the engine.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.Upload(requestName, requestValue);
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Interrupt the current method.
        /// </summary>
        public void Interrupt() {
            // Interrupt passes the same license gate as every other method before ctl.Terminate()
            // runs.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.Terminate();
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an LDAP modify message to the LDAP server.
        /// </summary>
        public void Modify() {
            // Modify takes no arguments and forwards to ctl.Fetch().
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.Fetch();
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an LDAP modifyRDN message to the server.
        /// </summary>
        public void ModifyRDN(string newRDN) {
            // The new RDN string goes to ctl.SearchBy. Whether the old RDN is kept depends on the
            // DeleteOldRDN property, which this method does not read itself.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.SearchBy(newRDN);
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an LDAP moveDN message to the server.
        /// </summary>
        public void MoveToDN(string newSuperior) {
            // newSuperior is passed to ctl.SearchWith with no validation in this method.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.SearchWith(newSuperior);
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an LDAP search message to the LDAP server.
        /// </summary>
        public void Search(string searchFilter) {
            // searchFilter goes to ctl.Query. The search settings (SearchScope,
            // SearchDerefAliases, SearchSizeLimit, SearchTimeLimit, SearchReturnValues, PageSize,
            // SortAttributes) are not passed here; they come from what the properties already
            // stored on the engine.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.Query(searchFilter);
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        /// <summary>
        ///   Send an LDAP unbind message to the server.
        /// </summary>
        public void Unbind() {
            // Unbind forwards to ctl.Start(). It still passes the license gate, so on an
            // unlicensed instance even unbinding can throw.
            if (!enabled) {
              FileTransfer.LicenseStore.Verify(33, typeof(Ldap), _RuntimeLicense);
              enabled = true;
            }
            try {
            ctl.Start();
            }
            catch (FileTransfer.ProtocolException ex) {
              BribeNexLdapException exc = new BribeNexLdapException(ex);
              throw exc;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Public entry point that raises OnConnected, hidden from IntelliSense by
        /// EditorBrowsableState.Never. When nobody is subscribed it returns at once without
        /// building an args object or touching the engine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, string description) {
            if (this.OnConnected != null) {
                // fire event synchronized
                LdapConnectedEventArgs e = new LdapConnectedEventArgs();
                // Every args object gets the engine's current charset before its own fields are
                // filled in. The leading-underscore fields are written directly, so the values are
                // set here and not through public setters.
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._StatusCode = statusCode;
                e._Description = description;
                try
                {
                  // The handler is marshalled only when InvokeThrough is set and reports
                  // InvokeRequired. A control with no window handle yet reports false, so the
                  // handler then runs directly on the calling thread without taking objectlock.
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      // objectlock is the same object passed to the engine at construction.
                      // Holding it across the marshalled call serialises this delivery with
                      // anything else that locks it.
                      lock (objectlock) {
                          // After BeginInvoke queues the handler on the control's thread, the loop
                          // below polls ar.IsCompleted and calls WaitMonitor on objectlock with 10
                          // between checks. This thread therefore does not leave until the handler
                          // has run, so delivery stays synchronous to the caller.
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnConnected,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          // EndInvoke rethrows any exception the handler raised on the UI thread.
                          // That puts marshalled failures into the same catch block as direct-call
                          // failures.
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnConnected(this, e);
                }
                catch (Exception ex)
                {
                  // A handler exception is wrapped in a ProtocolException with error code -1 and a
                  // fixed prefix before the handler's message. It is not rethrown, so
                  // FireConnected returns normally to its caller.
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  // The failure is reported through OnError only when that event has subscribers.
                  if (this.OnError != null)
                  {
                    FireError(ie.GetErrorCode(), ie.GetMessageText());
                  }
                  // SetLastError runs whether or not OnError was raised, so the handler failure is
                  // always recorded on the engine.
                  ctl.SetLastError(ie);
                }
            }
        }

        /// <summary>
        /// Same delivery and failure handling as FireConnected, with connectionEvent carried as an
        /// extra string field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
            if (this.OnConnectionStatus != null) {
                // fire event synchronized
                LdapConnectionStatusEventArgs e = new LdapConnectionStatusEventArgs();
                // As in every Fire method, the charset comes from the engine at the moment the
                // event fires, not from a value cached in the component.
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._ConnectionEvent = connectionEvent;
                e._StatusCode = statusCode;
                e._Description = description;
                try
                {
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      lock (objectlock) {
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnConnectionStatus,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnConnectionStatus(this, e);
                }
                catch (Exception ex)
                {
                  // Handler errors are converted as in FireConnected: code -1, prefixed message,
                  // then OnError if subscribed, then SetLastError.
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  if (this.OnError != null)
                  {
                    FireError(ie.GetErrorCode(), ie.GetMessageText());
                  }
                  ctl.SetLastError(ie);
                }
            }
        }

        /// <summary>
        /// Same structure as FireConnected, carrying statusCode and description into
        /// LdapDisconnectedEventArgs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, string description) {
            if (this.OnDisconnected != null) {
                // fire event synchronized
                LdapDisconnectedEventArgs e = new LdapDisconnectedEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._StatusCode = statusCode;
                e._Description = description;
                try
                {
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      lock (objectlock) {
                          // Marshalled through InvokeThrough under objectlock, with the same
                          // polling wait until completion as the other Fire methods.
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnDisconnected,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnDisconnected(this, e);
                }
                catch (Exception ex)
                {
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  if (this.OnError != null)
                  {
                    FireError(ie.GetErrorCode(), ie.GetMessageText());
                  }
                  // The engine records the handler failure even when OnError has no subscribers.
                  ctl.SetLastError(ie);
                }
            }
        }

        /// <summary>
        /// FireError raises OnError. The other Fire methods call it to report their own handler
        /// failures.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            if (this.OnError != null) {
                // fire event synchronized
                LdapErrorEventArgs e = new LdapErrorEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._ErrorCode = errorCode;
                e._Description = description;
                try
                {
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      lock (objectlock) {
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnError,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnError(this, e);
                }
                catch (Exception ex)
                {
                  // Unlike the other Fire methods, a failing OnError handler is not reported back
                  // through FireError. It only reaches SetLastError, so an OnError handler that
                  // always throws cannot start an endless chain of error events.
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  ctl.SetLastError(ie);
                }
            }
        }

        /// <summary>
        /// Carries the most fields of any event: message id, DN, result code, description, response
        /// name and a raw byte array.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireExtendedResponse(int messageId, string DN, int resultCode, string description, string responseName, byte[] responseValue) {
            if (this.OnExtendedResponse != null) {
                // fire event synchronized
                LdapExtendedResponseEventArgs e = new LdapExtendedResponseEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._MessageId = messageId;
                e._DN = DN;
                e._ResultCode = resultCode;
                e._Description = description;
                e._ResponseName = responseName;
                // The responseValue array reference is stored in the args as it is, so the handler
                // sees the same array object the caller passed in.
                e._ResponseValueB = responseValue;
                try
                {
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      lock (objectlock) {
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnExtendedResponse,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnExtendedResponse(this, e);
                }
                catch (Exception ex)
                {
                  // Handler failures follow the shared pattern: wrap with code -1, report through
                  // OnError if subscribed, then SetLastError.
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  if (this.OnError != null)
                  {
                    FireError(ie.GetErrorCode(), ie.GetMessageText());
                  }
                  ctl.SetLastError(ie);
                }
            }
        }

        /// <summary>
        /// Same pattern as FireConnected, carrying messageId, DN, resultCode and description into
        /// LdapResultEventArgs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireResult(int messageId, string DN, int resultCode, string description) {
            if (this.OnResult != null) {
                // fire event synchronized
                LdapResultEventArgs e = new LdapResultEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._MessageId = messageId;
                e._DN = DN;
                e._ResultCode = resultCode;
                e._Description = description;
                try
                {
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      lock (objectlock) {
                          // Marshalled delivery under objectlock with the same wait-until-complete
                          // loop.
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnResult,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnResult(this, e);
                }
                catch (Exception ex)
                {
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  if (this.OnError != null)
                  {
                    FireError(ie.GetErrorCode(), ie.GetMessageText());
                  }
                  ctl.SetLastError(ie);
                }
            }
        }

        /// <summary>
        /// Same four fields as FireResult, packed into LdapSearchCompleteEventArgs for
        /// OnSearchComplete.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSearchComplete(int messageId, string DN, int resultCode, string description) {
            if (this.OnSearchComplete != null) {
                // fire event synchronized
                LdapSearchCompleteEventArgs e = new LdapSearchCompleteEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._MessageId = messageId;
                e._DN = DN;
                e._ResultCode = resultCode;
                e._Description = description;
                try
                {
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      lock (objectlock) {
                          // When marshalled, the search-complete handler finishes on the UI thread
                          // before this method returns.
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnSearchComplete,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnSearchComplete(this, e);
                }
                catch (Exception ex)
                {
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  if (this.OnError != null)
                  {
                    FireError(ie.GetErrorCode(), ie.GetMessageText());
                  }
                  ctl.SetLastError(ie);
                }
            }
        }

        /// <summary>
        /// cancelSearch is a one-element array that acts as an in-out flag. Element 0 is copied
        /// into the args, and whatever the handler leaves there is copied back afterwards.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSearchPage(int messageId, string DN, int resultCode, string description, bool[] cancelSearch) {
            if (this.OnSearchPage != null) {
                // fire event synchronized
                LdapSearchPageEventArgs e = new LdapSearchPageEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._MessageId = messageId;
                e._DN = DN;
                e._ResultCode = resultCode;
                e._Description = description;
                // This read sits outside the try, so a null or empty cancelSearch throws to the
                // caller before any handler runs.
                e._CancelSearch = cancelSearch[0];
                try
                {
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      lock (objectlock) {
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnSearchPage,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnSearchPage(this, e);
                }
                catch (Exception ex)
                {
                  // A throwing handler is reported like in the other Fire methods, and the
                  // write-back below still runs afterwards.
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  if (this.OnError != null)
                  {
                    FireError(ie.GetErrorCode(), ie.GetMessageText());
                  }
                  ctl.SetLastError(ie);
                }
                // The write-back happens after the catch, so a cancel flag set by the handler
                // before it threw is still passed back. When there are no subscribers the array is
                // left untouched.
                cancelSearch[0] = e._CancelSearch;
            }
        }

        /// <summary>
        /// Carries only the message id and DN of the entry; attribute values are not copied into
        /// LdapSearchResultEventArgs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSearchResult(int messageId, string DN) {
            if (this.OnSearchResult != null) {
                // fire event synchronized
                LdapSearchResultEventArgs e = new LdapSearchResultEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._MessageId = messageId;
                e._DN = DN;
                try
                {
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      lock (objectlock) {
                          // Marshalled through InvokeThrough under objectlock, so each entry's
                          // handler completes before the next Fire call can take the lock.
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnSearchResult,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnSearchResult(this, e);
                }
                catch (Exception ex)
                {
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  if (this.OnError != null)
                  {
                    FireError(ie.GetErrorCode(), ie.GetMessageText());
                  }
                  ctl.SetLastError(ie);
                }
            }
        }

        /// <summary>
        /// Delivers a search result reference as its message id and LDAP URL string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSearchResultReference(int messageId, string ldapUrl) {
            if (this.OnSearchResultReference != null) {
                // fire event synchronized
                LdapSearchResultReferenceEventArgs e = new LdapSearchResultReferenceEventArgs();
                e.Charset = ((FileTransfer.IEngineAccess)ctl).GetCharset();
                e._MessageId = messageId;
                e._LdapUrl = ldapUrl;
                try
                {
                  if (this.InvokeThrough != null && this.InvokeThrough.InvokeRequired) {
                      lock (objectlock) {
                          // Same synchronous marshalling and polling wait as the other events.
                          IAsyncResult ar = this.InvokeThrough.BeginInvoke(OnSearchResultReference,new object[] {this, e});
                          while (!ar.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(objectlock, 10);
                          this.InvokeThrough.EndInvoke(ar);
                      }
                  }
                  else
                      this.OnSearchResultReference(this, e);
                }
                catch (Exception ex)
                {
                  FileTransfer.ProtocolException ie = new FileTransfer.ProtocolException(ex, -1, "The event handler reported the following error: " + ex.Message);
                  if (this.OnError != null)
                  {
                    FireError(ie.GetErrorCode(), ie.GetMessageText());
                  }
                  // Failures in this handler end up on the engine through SetLastError, like every
                  // other event.
                  ctl.SetLastError(ie);
                }
            }
        }

        /// <summary>
        ///   Fired immediately after a connection completes (or fails).
        /// </summary>
        [Description("Fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;
        /// <summary>
        ///   Fires delegate type OnConnectedHandler, which receives instances of the OnConnectedEventArgs class on each invocation.
        /// </summary>
        public delegate void OnConnectedHandler(object sender, LdapConnectedEventArgs e);

        /// <summary>
        ///   Fired to indicate changes in connection state.
        /// </summary>
        [Description("Fired to indicate changes in connection state.")]
        public event OnConnectionStatusHandler OnConnectionStatus;
        /// <summary>
        ///   Fires delegate type OnConnectionStatusHandler, which receives instances of the OnConnectionStatusEventArgs class on each invocation.
        /// </summary>
        public delegate void OnConnectionStatusHandler(object sender, LdapConnectionStatusEventArgs e);

        /// <summary>
        ///   Fired when a connection is closed.
        /// </summary>
        [Description("Fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;
        /// <summary>
        ///   Fires delegate type OnDisconnectedHandler, which receives instances of the OnDisconnectedEventArgs class on each invocation.
        /// </summary>
        public delegate void OnDisconnectedHandler(object sender, LdapDisconnectedEventArgs e);

        /// <summary>
        ///   Information about errors during data delivery.
        /// </summary>
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;
        /// <summary>
        ///   Fires delegate type OnErrorHandler, which receives instances of the OnErrorEventArgs class on each invocation.
        /// </summary>
        public delegate void OnErrorHandler(object sender, LdapErrorEventArgs e);

        /// <summary>
        ///   Fired for LDAP V3 Extended Responses.
        /// </summary>
        [Description("Fired for LDAP V3 Extended Responses.")]
        public event OnExtendedResponseHandler OnExtendedResponse;
        /// <summary>
        ///   Fires delegate type OnExtendedResponseHandler, which receives instances of the OnExtendedResponseEventArgs class on each invocation.
        /// </summary>
        public delegate void OnExtendedResponseHandler(object sender, LdapExtendedResponseEventArgs e);

        /// <summary>
        ///   Fired for every server response, except search responses.
        /// </summary>
        [Description("Fired for every server response, except search responses.")]
        public event OnResultHandler OnResult;
        /// <summary>
        ///   Fires delegate type OnResultHandler, which receives instances of the OnResultEventArgs class on each invocation.
        /// </summary>
        public delegate void OnResultHandler(object sender, LdapResultEventArgs e);

        /// <summary>
        ///   Fired upon completion of a search operation.
        /// </summary>
        [Description("Fired upon completion of a search operation.")]
        public event OnSearchCompleteHandler OnSearchComplete;
        /// <summary>
        ///   Fires delegate type OnSearchCompleteHandler, which receives instances of the OnSearchCompleteEventArgs class on each invocation.
        /// </summary>
        public delegate void OnSearchCompleteHandler(object sender, LdapSearchCompleteEventArgs e);

        /// <summary>
        ///   Fired for every page returned from a search operation.
        /// </summary>
        [Description("Fired for every page returned from a search operation.")]
        public event OnSearchPageHandler OnSearchPage;
        /// <summary>
        ///   Fires delegate type OnSearchPageHandler, which receives instances of the OnSearchPageEventArgs class on each invocation.
        /// </summary>
        public delegate void OnSearchPageHandler(object sender, LdapSearchPageEventArgs e);

        /// <summary>
        ///   Fired for every entry returned from a search operation.
        /// </summary>
        [Description("Fired for every entry returned from a search operation.")]
        public event OnSearchResultHandler OnSearchResult;
        /// <summary>
        ///   Fires delegate type OnSearchResultHandler, which receives instances of the OnSearchResultEventArgs class on each invocation.
        /// </summary>
        public delegate void OnSearchResultHandler(object sender, LdapSearchResultEventArgs e);

        /// <summary>
        ///   Fired for every result reference returned from a search operation.
        /// </summary>
        [Description("Fired for every result reference returned from a search operation.")]
        public event OnSearchResultReferenceHandler OnSearchResultReference;
        /// <summary>
        ///   Fires delegate type OnSearchResultReferenceHandler, which receives instances of the OnSearchResultReferenceEventArgs class on each invocation.
        /// </summary>
        public delegate void OnSearchResultReferenceHandler(object sender, LdapSearchResultReferenceEventArgs e);

        #endregion

        #region Runtime License

        /// <summary>
        ///   Runtime license key (derived automatically from the development license).
        /// </summary>
        [Category("LDAP")]
        [Description("Runtime license key (derived automatically from the development license).")]
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public string RuntimeLicense {
          // The key is loaded lazily. A null or empty cached key triggers a lookup of the saved
          // key on every read until a non-empty value is found, while a non-empty cached key is
          // returned directly by the else branch.
          get
          {
            if ((_RuntimeLicense == null) || (_RuntimeLicense.Length == 0)) {
                try {
                  int a = 0; 
                  // Any exception from GetSavedKey is swallowed, so reading RuntimeLicense never
                  // throws from the lookup. The ref argument a is filled by the call and then
                  // ignored.
                  _RuntimeLicense = FileTransfer.LicenseStore.GetSavedKey(33, typeof(Ldap), ref a);
                }
                catch (Exception) { }
                // A null result becomes an empty string for the caller while the field stays null,
                // so the next read tries the lookup again.
                if (_RuntimeLicense == null) return "";
            }
            else
                return _RuntimeLicense;
            // Reached only after a lookup, and it returns whatever GetSavedKey produced, including
            // an empty string.
            return _RuntimeLicense;
          }
          set
          {
            // Null or empty assignments never overwrite a stored key, so this line cannot be used
            // to blank the license.
            if ((value != null) && (value.Length > 0)) _RuntimeLicense = value; 
            // Runs after the first test. When value equals this string-table entry the field is
            // reset to null, even if the line above had just stored it, and the next getter read
            // goes back to the saved-key lookup.
            if (value == StringTable.StringTable.Get(19368)) _RuntimeLicense = null; 
          }
        }

        #endregion

        #region Footer

        // Member variables
        private FileTransfer.SearchClient ctl;
        /// <summary>
        /// Created in the constructor before the engine and passed into it, so the engine and the
        /// event-marshalling code here lock on the same object.
        /// </summary>
        private object objectlock;
        /// <summary>
        /// Null or empty means no key is known. Methods pass this field to Verify as it is, and the
        /// RuntimeLicense getter fills it from the saved key.
        /// </summary>
        private string _RuntimeLicense;
        /// <summary>
        /// Becomes true once licensing is satisfied for this instance, either in the constructor or
        /// after the first successful Verify in a method; it is never set back to false.
        /// </summary>
        private bool enabled;
        /// <summary>
        /// Holds the License returned by LicenseManager.Validate when no rtk was supplied.
        /// _DisposeObjects releases it.
        /// </summary>
        private License _LicMgr;
        /// <summary>
        /// Backing field for InvokeThrough. Each Fire method reads the property again, so a change
        /// takes effect from the next event.
        /// </summary>
        private Control _InvokeObj;

        /// <summary>
        ///   Information about the component. Click to visit the product web page.
        /// </summary>
        [Description("Information about the component. Click to visit the product web page.")]
        [DefaultValue("IP*Works! V9 - www.nsoftware.com")]
        [Editor(typeof(AboutLdapTypeEditor), typeof (System.Drawing.Design.UITypeEditor))]
        [ParenthesizePropertyName(true)]
        public string About {
            // Returns a fixed string-table entry; nothing about the engine or instance changes it.
            get {return StringTable.StringTable.Get(112638);}
            // Assignments are accepted and discarded, so the value the getter returns never
            // changes.
            set {}
        }

        /// <summary>
        ///   If set to a valid Control, all event calls are synchronized through it.
        /// </summary>
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Control InvokeThrough {
            // No validation; any Control, or null, is accepted. Null makes every handler run on
            // the thread that raised the event.
            get { return _InvokeObj; }
            set { _InvokeObj = value; }
        }

        /// <summary>
        ///   Gets or sets an object that can be used to synchronize access to this component.
        /// </summary>
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot
        {
          // Both get and set go straight to the engine; this component keeps no copy. Locking on
          // the returned object is left to the caller.
          get { return ((FileTransfer.IEngineAccess)ctl).GetSyncRoot(); }
          set { ((FileTransfer.IEngineAccess)ctl).SetSyncRoot(value); }
        }

        /// <summary>
        /// The disposing flag is not checked, so the license object and the engine are released on
        /// both the explicit and the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing) {
          try {
            // Released before the base class runs its own disposal.
            _DisposeObjects();
          }
          finally {
            // The finally block makes base.Dispose run even when disposing the license or the
            // engine throws; that exception still propagates after it.
            base.Dispose(disposing);
          }
        }

        /// <summary>
        /// Parameterless form: no container and no runtime key, so licensing goes through
        /// LicenseManager.Validate.
        /// </summary>
        public Ldap() : this(null, null) { }

        /// <summary>
        /// Supplying rtk makes the constructor verify that key at once instead of using
        /// LicenseManager.
        /// </summary>
        public Ldap(String rtk) : this(null, rtk) { }

        /// <summary>
        /// Registers with a designer container but uses no runtime key.
        /// </summary>
        public Ldap(IContainer container) : this(container, null) { }

        /// <summary>
        /// All constructors end here. The order is: register with the container, build and seed the
        /// engine, then settle licensing.
        /// </summary>
        public Ldap(IContainer container, String rtk) {
          // Starts locked, so methods stay behind the license gate unless a branch below opens it.
          enabled = false; 
          if (container != null) {
            // Added before the engine exists, so the container holds the component even if a later
            // step throws; disposing the container then disposes this component too.
            container.Add(this);
          }
          try
          {
            // The lock must exist before the engine, because the engine receives it at
            // construction.
            objectlock = new System.Object(); 
            // The engine is given this component and the shared lock.
            ctl = new FileTransfer.SearchClient(this, objectlock);
            // Each seeding call uses the same engine setter as the matching property
            // (AuthMechanism, DN, PageSize, SearchDerefAliases, SearchReturnValues, SearchScope,
            // SearchSizeLimit, SearchTimeLimit, ServerName, SortAttributes, Timeout). That makes
            // these starting values agree with the DefaultValue attributes. Properties not listed
            // keep the engine's own starting values.
            ctl.SetMode(0);
            ctl.SetQuery("");
            ctl.SetReferenceCountAndReset(0);
            ctl.SetPageSize(0);
            ctl.SetFilterEnabled(true);
            ctl.SetSearchType(2);
            ctl.SetMinScore(0);
            ctl.SetMaxScore(0);
            ctl.SetReferences("");
            // The empty sort string goes through the engine's parser just like an assignment to
            // SortAttributes.
            ctl.ParseReferences("");
            // Last seed. A ProtocolException from any earlier step skips all later ones, and the
            // empty catch lets construction continue.
            ctl.SetAttempts(60);
          }
          catch (FileTransfer.ProtocolException)
          {
          }
          // When the engine reports it runs outside the CLR, licensing counts as already satisfied
          // and no check is made.
          if (FileTransfer.IEngineAccess.IsOutsideClr()) { 
            enabled = true; 
          }
          else if (rtk != null) { 
            // The supplied key is cached first, so methods and the RuntimeLicense getter see it.
            _RuntimeLicense = rtk;
            // This Verify sits outside any try, so an invalid key makes the constructor throw,
            // after the component was already added to any container.
            FileTransfer.LicenseStore.Verify(33, typeof(nsoftware.BribeNex.Ldap), rtk);
            // With a verified key the method-level gate never runs for this instance.
            enabled = true; 
          }
          else 
            _LicMgr = LicenseManager.Validate(typeof(nsoftware.BribeNex.Ldap), this);
        }

        /// <summary>
        /// Shared cleanup for Dispose, which does not null ctl.
        /// </summary>
        void _DisposeObjects() {
          if (_LicMgr != null) {
            // Disposing and then nulling _LicMgr makes a second Dispose skip the license object.
            _LicMgr.Dispose();
            _LicMgr = null; 
          }
          if (ctl != null) { 
            // ctl is disposed but kept, so a repeated Dispose calls ctl.Dispose again, and members
            // used afterwards still reach the disposed engine.
            ctl.Dispose();
          }
        }

        #endregion

    }

}
