/*
 * A Windows Forms component exposes SMTP message fields, connection settings and mail actions, and
 * forwards each of them to a single SmtpSession created in the constructor. Property accessors
 * translate to session getters and setters, with enum properties cast to and from int. Public
 * methods first run a one-time runtime license check and then call one session method. The session
 * reports progress back through the Fire* methods, which build event args stamped with the current
 * charset and deliver them through Dispatch, either directly or marshalled onto the InvokeThrough
 * control. Session errors surface as the component's own exception types.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FileTransfer;

namespace nsoftware.BribeNex
{
    /// <summary>
    /// LicenseManager.Validate in the constructor uses this provider type, and DefaultEvent makes
    /// OnTransfer the event the Windows Forms designer opens by default.
    /// </summary>
    [LicenseProvider(typeof(SmtpExtraValues))]
    [DefaultEvent("OnTransfer")]
    public class Smtp : Component, ISmtpEngine
    {
        /// <summary>
        /// Every property and action forwards to this session; it is built once in the constructor
        /// and disposed in ReleaseResources.
        /// </summary>
        private SmtpSession session;
        /// <summary>
        /// The session receives this same object, and Dispatch locks on it while waiting for a
        /// marshalled handler, so both sides coordinate on one monitor.
        /// </summary>
        private object syncLock;
        /// <summary>
        /// Holds a key passed to the constructor, assigned through RuntimeLicense, or cached by the
        /// RuntimeLicense getter; EnsureLicenseChecked passes it to LicenseStore.EnsureLicense.
        /// </summary>
        private string runtimeLicense;
        /// <summary>
        /// Stays false only on the LicenseManager path in the constructor, so the first public
        /// method call performs the runtime check.
        /// </summary>
        private bool licenseChecked;
        /// <summary>
        /// Set only when the constructor falls back to LicenseManager.Validate; ReleaseResources
        /// disposes it.
        /// </summary>
        private License license;
        /// <summary>
        /// When non-null, Dispatch marshals event handlers onto this control's thread.
        /// </summary>
        private Control invokeThrough;

        /// <summary>
        /// The parameterless, key-only and container-only constructors all chain to the
        /// two-argument constructor with null for the missing parts.
        /// </summary>
        public Smtp() : this((IContainer)null, (string)null)
        {
        }

        public Smtp(string rtk) : this((IContainer)null, rtk)
        {
        }

        public Smtp(IContainer container) : this(container, (string)null)
        {
        }

        /// <summary>
        /// Registers with the container, seeds session defaults, then picks one of three licensing
        /// paths.
        /// </summary>
        public Smtp(IContainer container, string rtk)
        {
            licenseChecked = false;
            if (container != null)
            {
                // Adding the component to the container means disposing the container also
                // disposes this component.
                container.Add(this);
            }
            // The setters run in order inside one try, so a ProtocolException from any of them
            // skips every seed after it and is swallowed; construction still continues to the
            // license checks.
            try
            {
                syncLock = new object();
                session = new SmtpSession(this, syncLock);
                session.SetMode(0);
                session.SetArg2("");
                session.SetArg1("");
                session.SetHashValue("");
                session.SetHostName("");
                session.SetEncryptionMode(0);
                session.SetFolder("");
                session.SetContentBytes(new byte[0]);
                session.SetContentBase64("");
                session.SetCompressionMode(0);
                session.SetRootDir("");
                session.SetServerAddress("");
                session.SetPattern("");
                session.SetArg0("");
                session.SetVerifyMode(0);
                session.SetServerPath("");
                // Seeds 60, matching Timeout's DefaultValue(60), because Timeout reads back
                // through GetAttempts.
                session.SetAttempts(60);
            }
            catch (ProtocolException)
            {
            }

            // Unrestricted engines and explicit keys both mark the check done; otherwise the
            // constructor leaves the flag false and defers the runtime check.
            if (IEngineAccess.IsUnrestricted())
            {
                licenseChecked = true;
            }
            else if (rtk != null)
            {
                runtimeLicense = rtk;
                // The constant 23 and typeof(Smtp) are the same pair used by EnsureLicenseChecked
                // and the RuntimeLicense getter; a failure here throws out of the constructor.
                LicenseStore.EnsureLicense(23, typeof(Smtp), rtk);
                licenseChecked = true;
            }
            else
            {
                // Without a key the component's LicenseProvider validates it; licenseChecked stays
                // false, so the first public method will still call EnsureLicense, using
                // runtimeLicense, which is null unless set through RuntimeLicense by then.
                license = LicenseManager.Validate(typeof(Smtp), this);
            }
        }

        /// <summary>
        /// The license is cleared after disposal, so a second call skips it; session is not
        /// cleared, so every call reaches session.Dispose.
        /// </summary>
        private void ReleaseResources()
        {
            if (license != null)
            {
                license.Dispose();
                license = null;
            }
            if (session != null)
            {
                session.Dispose();
            }
        }

        /// <summary>
        /// Runs at the start of every public action method, but not in property accessors. If
        /// EnsureLicense throws, the flag stays false and the next call retries. The call sits
        /// outside each caller's try, so its exceptions reach the caller unwrapped.
        /// </summary>
        private void EnsureLicenseChecked()
        {
            if (!licenseChecked)
            {
                LicenseStore.EnsureLicense(23, typeof(Smtp), runtimeLicense);
                licenseChecked = true;
            }
        }

        /// <summary>
        /// Read from the session on each access; the Fire* methods stamp it into every event args
        /// object, and Message uses it to encode and decode text.
        /// </summary>
        private string CurrentCharset
        {
            get { return ((IEngineAccess)session).GetCharset(); }
        }

        [Category("SMTP")]
        [Description("Runtime license key (derived automatically from the development license).")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public string RuntimeLicense
        {
            // A non-empty cached key is returned at once. Otherwise the getter asks LicenseStore
            // for a saved key and caches whatever comes back, discarding the ref count. Any
            // exception is swallowed, and null becomes "", so callers never get null.
            get
            {
                if (runtimeLicense != null && runtimeLicense.Length > 0)
                {
                    return runtimeLicense;
                }
                try
                {
                    int unused = 0;
                    runtimeLicense = LicenseStore.GetSavedKey(23, typeof(Smtp), ref unused);
                }
                catch (Exception)
                {
                }
                return runtimeLicense != null ? runtimeLicense : "";
            }
            // A null or empty value leaves the stored key unchanged. A value equal to string-table
            // entry 19368 is first stored by the check above and then cleared to null, so a later
            // getter call looks the saved key up again.
            set
            {
                if (value != null && value.Length > 0)
                {
                    runtimeLicense = value;
                }
                if (value == StringTable.StringTable.Get(19368))
                {
                    runtimeLicense = null;
                }
            }
        }

        /// <summary>
        /// The finally block makes sure base.Dispose runs even when disposing the license or
        /// session throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                ReleaseResources();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [Editor(typeof(AboutSmtpTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("IP*Works! V9 - www.nsoftware.com")]
        [Description("Information about the component. Click to visit the product web page.")]
        [ParenthesizePropertyName(true)]
        public string About
        {
            // The getter always returns string-table entry 112638, and the empty setter discards
            // any value assigned to it.
            get { return StringTable.StringTable.Get(112638); }
            set { }
        }

        /// <summary>
        /// Raised only from the Fire* methods below; sender is this component, and the args carry
        /// the session charset.
        /// </summary>
        [Description("Fired to indicate changes in connection state.")]
        public event OnConnectionStatusHandler OnConnectionStatus;

        [Description("Fired when the message text completes transferring.")]
        public event OnEndTransferHandler OnEndTransfer;

        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

        [Description("Fired for every email address returned by the server when the Expand method is called.")]
        public event OnExpandHandler OnExpand;

        [Description("Traces the commands sent to the mail server, and the respective replies.")]
        public event OnPITrailHandler OnPITrail;

        [Description("Fired when the message text starts transferring.")]
        public event OnStartTransferHandler OnStartTransfer;

        [Description("Fired while the message text gets transferred to MailServer.")]
        public event OnTransferHandler OnTransfer;

        [Browsable(true)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [DefaultValue((string)null)]
        public Control InvokeThrough
        {
            get { return invokeThrough; }
            set { invokeThrough = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [Browsable(false)]
        public object SyncRoot
        {
            // Delegates both directions to the session, so the sync root lives in the session
            // rather than in this component.
            get { return ((IEngineAccess)session).GetSyncRoot(); }
            set { ((IEngineAccess)session).SetSyncRoot(value); }
        }

        /// <summary>
        /// Runs a handler on the right thread and turns any handler failure into a recorded
        /// ProtocolException. It never rethrows, so exceptions from user handlers do not propagate
        /// back into the session code that raised the event.
        /// </summary>
        private void Dispatch(Delegate handler, object args, Action invokeDirectly, bool notifyErrorHandler)
        {
            try
            {
                // When there is no control, or InvokeRequired is false, the handler runs
                // synchronously on the calling thread through the invokeDirectly lambda.
                if (invokeThrough != null && invokeThrough.InvokeRequired)
                {
                    lock (syncLock)
                    {
                        // The arguments array {this, args} matches the (sender, e) signature
                        // shared by all the handler delegates at the bottom of the class.
                        IAsyncResult result = invokeThrough.BeginInvoke(handler, new object[] { this, args });
                        // Polls for completion, calling NetworkHelpers.WaitMonitor on syncLock
                        // with 10 on each pass; EndInvoke then rethrows any exception the handler
                        // threw on the control's thread, which lands in the catch below.
                        while (!result.IsCompleted)
                        {
                            NetworkHelpers.WaitMonitor(syncLock, 10);
                        }
                        invokeThrough.EndInvoke(result);
                    }
                }
                else
                {
                    invokeDirectly();
                }
            }
            catch (Exception ex)
            {
                // Error code -1 marks handler failures, and the message is string-table entry
                // 411882 followed by the original exception's message.
                ProtocolException error = new ProtocolException(ex, -1, StringTable.StringTable.Get(411882) + ex.Message);
                // FireError passes false here, so an exception thrown inside an OnError handler is
                // only recorded and cannot trigger another OnError.
                if (notifyErrorHandler && OnError != null)
                {
                    FireError(error.GetErrorCode(), error.GetMessageText());
                }
                // The error is recorded on the session whether or not OnError was raised.
                session.SetLastError(error);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnectionStatus(string connectionEvent, int statusCode, string description)
        {
            if (OnConnectionStatus == null)
            {
                return;
            }
            SmtpConnectionStatusEventArgs args = new SmtpConnectionStatusEventArgs();
            args.Charset = CurrentCharset;
            args._ConnectionEvent = connectionEvent;
            args._StatusCode = statusCode;
            args._Description = description;
            Dispatch(OnConnectionStatus, args, () => OnConnectionStatus(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireEndTransfer(int direction)
        {
            if (OnEndTransfer == null)
            {
                return;
            }
            SmtpEndTransferEventArgs args = new SmtpEndTransferEventArgs();
            args.Charset = CurrentCharset;
            args._Direction = direction;
            Dispatch(OnEndTransfer, args, () => OnEndTransfer(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description)
        {
            if (OnError == null)
            {
                return;
            }
            SmtpErrorEventArgs args = new SmtpErrorEventArgs();
            args.Charset = CurrentCharset;
            args._ErrorCode = errorCode;
            args._Description = description;
            Dispatch(OnError, args, () => OnError(this, args), false);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireExpand(string address)
        {
            if (OnExpand == null)
            {
                return;
            }
            SmtpExpandEventArgs args = new SmtpExpandEventArgs();
            args.Charset = CurrentCharset;
            args._Address = address;
            Dispatch(OnExpand, args, () => OnExpand(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FirePITrail(int direction, string message)
        {
            if (OnPITrail == null)
            {
                return;
            }
            SmtpPITrailEventArgs args = new SmtpPITrailEventArgs();
            args.Charset = CurrentCharset;
            args._Direction = direction;
            args._Message = message;
            Dispatch(OnPITrail, args, () => OnPITrail(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStartTransfer(int direction)
        {
            if (OnStartTransfer == null)
            {
                return;
            }
            SmtpStartTransferEventArgs args = new SmtpStartTransferEventArgs();
            args.Charset = CurrentCharset;
            args._Direction = direction;
            Dispatch(OnStartTransfer, args, () => OnStartTransfer(this, args), true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireTransfer(int direction, long bytesTransferred, int percentDone)
        {
            if (OnTransfer == null)
            {
                return;
            }
            SmtpTransferEventArgs args = new SmtpTransferEventArgs();
            args.Charset = CurrentCharset;
            args._Direction = direction;
            args._BytesTransferred = bytesTransferred;
            args._PercentDone = percentDone;
            Dispatch(OnTransfer, args, () => OnTransfer(this, args), true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Description("A set of properties related to firewall access.")]
        [Category("SMTP")]
        public Firewall Firewall
        {
            // Reads settings through the session's ProxySocketClient view and wraps them in a new
            // Firewall on each read; null settings yield a null Firewall.
            get
            {
                try
                {
                    ConnectionOptions options = ((ProxySocketClient)session).GetSettings();
                    return options == null ? null : new Firewall(options);
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexSmtpException(ex);
                }
            }
            set
            {
                try
                {
                    // A null Firewall clears the settings; otherwise its unwrapped options go to
                    // the session.
                    session.SetSettings(value == null ? null : value.Unwrap());
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexSmtpException(ex);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall()
        {
            return this.Firewall != null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        [Category("SMTP")]
        [Description("Collection of RFC822-encoded headers of the message.")]
        public HeaderList MessageHeaders
        {
            // Each read builds a new HeaderList from session.WaitRemaining() with true; unlike the
            // properties after it, failures are wrapped in BribeNexException rather than
            // BribeNexSmtpException.
            get
            {
                try
                {
                    return new HeaderList(session.WaitRemaining(), true);
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Description("The collection of recipients of the message.")]
        [Category("SMTP")]
        public MessageRecipientList MessageRecipients
        {
            get
            {
                try
                {
                    // Each read builds a new MessageRecipientList from session.GetProtocolLength()
                    // with false, also wrapping failures in BribeNexException.
                    return new MessageRecipientList(session.GetProtocolLength(), false);
                }
                catch (ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
        }

        /// <summary>
        /// Every session-backed property below wraps ProtocolException in BribeNexSmtpException, so
        /// callers only ever see the component's own exception type.
        /// </summary>
        [Category("SMTP")]
        [DefaultValue(true)]
        [Description("A switch allowing the component to use ESMTP features (SMTP extensions).")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowExtensions
        {
            get
            {
                // Reads IsRetryEnabled and writes SetRetryEnabled, so this switch is stored in
                // that session flag.
                try { return session.IsRetryEnabled(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetRetryEnabled(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Browsable(true)]
        [DefaultValue(SmtpAuthMechanisms.amUserPassword)]
        [Description("Used when connecting to the mail server.")]
        [Category("SMTP")]
        public SmtpAuthMechanisms AuthMechanism
        {
            get
            {
                // The getter casts IsTracking's int to the enum, and the setter passes the enum's
                // int to SetMode, the same call that seeds 0 in the constructor; a C# enum cast
                // does not check range, so any int round-trips unchanged.
                try { return (SmtpAuthMechanisms)session.IsTracking(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetMode((int)value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Browsable(true)]
        [Category("SMTP")]
        [Description("A comma separated list of addresses for blind carbon copies (optional).")]
        [DefaultValue("")]
        public string BCc
        {
            get
            {
                // BCc, Cc and SendTo are stored in session argument slots 2, 1 and 0 respectively,
                // each seeded to "" in the constructor.
                try { return session.GetArg2(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetArg2(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Category("SMTP")]
        [Description("A comma separated list of addresses for carbon copies (optional).")]
        [Browsable(true)]
        [DefaultValue("")]
        public string Cc
        {
            get
            {
                try { return session.GetArg1(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetArg1(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Browsable(false)]
        [Category("SMTP")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Description("Used to send additional commands directly to the server.")]
        public string Command
        {
            // Reads always return ""; each assignment is handed to SetStatusMessage, so setting
            // the same text twice calls the session twice.
            get { return ""; }
            set
            {
                try { session.SetStatusMessage(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("SMTP")]
        [DefaultValue(false)]
        [Description("Shows whether the component is connected.")]
        [Browsable(false)]
        public bool Connected
        {
            get
            {
                // Reads come from ResetState, and assigning true or false is passed to SetActive3.
                try { return session.ResetState(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetActive3(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Category("SMTP")]
        [Description("Email address to send to which to send a delivery notification.")]
        public string DeliveryNotificationTo
        {
            get
            {
                // Stored through the same hash-value accessors the constructor seeds with "".
                try { return session.GetHashValue(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetHashValue(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Description("The email address of the sender (required).")]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("SMTP")]
        public string From
        {
            get
            {
                // From is kept in the session's host-name slot, seeded with "" in the constructor.
                try { return session.GetHostName(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetHostName(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [ReadOnly(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("SMTP")]
        [DefaultValue(true)]
        [Description("The current status of the component.")]
        public bool Idle
        {
            get
            {
                // Read-only; the value comes straight from GetProtocolBuffer on every access.
                try { return session.GetProtocolBuffer(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Browsable(true)]
        [Category("SMTP")]
        [DefaultValue(SmtpImportances.miUnspecified)]
        [Description("Importance of the mail message (optional).")]
        public SmtpImportances Importance
        {
            get
            {
                // Stored as an int through the encryption-mode accessors, seeded with 0 in the
                // constructor; the cast back to SmtpImportances does not validate the value.
                try { return (SmtpImportances)session.GetEncryptionMode(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetEncryptionMode((int)value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("The last reply from the server.")]
        [Category("SMTP")]
        public string LastReply
        {
            get
            {
                // Read-only, fetched from IsSuspended on each access rather than cached here.
                try { return session.IsSuspended(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Browsable(true)]
        [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        [Category("SMTP")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LocalHost
        {
            get
            {
                // Kept in the session's remote-host slot; the constructor does not seed it.
                try { return session.GetRemoteHost(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetRemoteHost(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DefaultValue(25)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("SMTP")]
        [Browsable(false)]
        [Description("The server port for SMTP (default 25).")]
        public int MailPort
        {
            get
            {
                // Reads GetAttempt and writes through LogNumber; the constructor does not seed it,
                // unlike Timeout.
                try { return session.GetAttempt(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.LogNumber(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Category("SMTP")]
        [Description("The name or address of a mail server (mail relay).")]
        [Browsable(true)]
        [DefaultValue("")]
        public string MailServer
        {
            get
            {
                // Assignments go through SetFolder, which the constructor seeds with "", and reads
                // come from GetDestination.
                try { return session.GetDestination(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetFolder(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Description("Provides a way to set the raw message content.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("SMTP")]
        [Browsable(false)]
        public byte[] MessageB
        {
            // MessageB, Message and SetMessage all write the same content through SetContentBytes
            // and read it back through NotifyReadyToSend.
            get
            {
                try { return session.NotifyReadyToSend(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                // The array is cloned before storing, so later changes to the caller's array do
                // not reach the session; null is passed through as null.
                try { session.SetContentBytes(value == null ? null : (byte[])value.Clone()); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Description("Provides a way to set the raw message content.")]
        [Category("SMTP")]
        public string Message
        {
            get
            {
                // Text round-trips through bytes using CurrentCharset; for example, assigning
                // "abc" stores TextCodec.EncodeText("abc", charset), and a read decodes those
                // bytes with the charset current at that moment.
                try { return TextCodec.DecodeText(session.NotifyReadyToSend(), CurrentCharset); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetContentBytes(TextCodec.EncodeText(value, CurrentCharset)); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        /// <summary>
        /// Stores the slice that StringUtil.SafeSubarray returns for offset and length as the
        /// message content. Unlike the other public methods, it does not call EnsureLicenseChecked.
        /// </summary>
        public void SetMessage(byte[] value, int offset, int length)
        {
            try
            {
                session.SetContentBytes(StringUtil.SafeSubarray(value, offset, length));
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        [Browsable(false)]
        [DefaultValue("*")]
        [Description("Date of the mail message (optional).")]
        [Category("SMTP")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MessageDate
        {
            get
            {
                // Kept in the session's primary-device slot; DefaultValue("*") is what the
                // designer treats as unchanged.
                try { return session.GetPrimaryDevice(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetPrimaryDevice(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [ReadOnly(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Description("String representation of RFC822-encoded headers of the message.")]
        [Category("SMTP")]
        public string MessageHeadersString
        {
            get
            {
                // Read-only text from session.OpenFile, complementing the HeaderList view in
                // MessageHeaders.
                try { return session.OpenFile(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Category("SMTP")]
        [DefaultValue("*")]
        [Description("The Message Identifier for the message.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MessageId
        {
            get
            {
                // Kept in the session's secondary-device slot, parallel to MessageDate's primary
                // slot.
                try { return session.GetSecondaryDevice(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetSecondaryDevice(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Category("SMTP")]
        [Description("The full text of the message to send (without headers).")]
        [Browsable(true)]
        [DefaultValue("")]
        public string MessageText
        {
            get
            {
                // Uses the content-base64 accessors, seeded with "", which are separate from the
                // byte content behind Message and MessageB.
                try { return session.GetContentBase64(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetContentBase64(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Browsable(false)]
        [Description("An RFC 822 compliant string consisting of extra headers.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("SMTP")]
        public string OtherHeaders
        {
            get
            {
                // Stored and read through the session's current-path accessors.
                try { return session.GetCurrentPath(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetCurrentPath(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Browsable(false)]
        [Category("SMTP")]
        [Description("A password for logon to the MailServer.")]
        public string Password
        {
            get
            {
                // Kept in the session's target-dir slot; hidden from the property grid and from
                // designer serialization.
                try { return session.GetTargetDir(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetTargetDir(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Category("SMTP")]
        [DefaultValue(SmtpPriorities.epUnspecified)]
        [Browsable(true)]
        [Description("Priority of the mail message (optional).")]
        public SmtpPriorities Priority
        {
            get
            {
                // Stored as an int through the compression-mode accessors, seeded with 0; the enum
                // cast does not check range.
                try { return (SmtpPriorities)session.GetCompressionMode(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetCompressionMode((int)value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DefaultValue("")]
        [Description("Email address to send a read receipt to.")]
        [Browsable(true)]
        [Category("SMTP")]
        public string ReadReceiptTo
        {
            get
            {
                // Uses the root-dir accessors, seeded with "" in the constructor.
                try { return session.GetRootDir(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetRootDir(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Category("SMTP")]
        [Description("A mail address to which to reply (optional).")]
        public string ReplyTo
        {
            get
            {
                // Reads come from GetLocalName while writes go to SetServerAddress, the slot the
                // constructor seeds with "".
                try { return session.GetLocalName(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetServerAddress(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [Description("Sets the Return-Path to be used for sending email.")]
        [Category("SMTP")]
        public string ReturnPath
        {
            get
            {
                // Reads come from GetPrefix while writes go to SetPattern, which the constructor
                // seeds with "".
                try { return session.GetPrefix(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetPattern(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Browsable(true)]
        [Description("A comma separated list of addresses for destinations (required).")]
        [Category("SMTP")]
        [DefaultValue("")]
        public string SendTo
        {
            get
            {
                try { return session.GetArg0(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetArg0(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Description("Sensitivity of the mail message (optional).")]
        [Browsable(true)]
        [Category("SMTP")]
        [DefaultValue(SmtpSensitivities.esUnspecified)]
        public SmtpSensitivities Sensitivity
        {
            get
            {
                // Stored as an int through the verify-mode accessors, seeded with 0 in the
                // constructor.
                try { return (SmtpSensitivities)session.GetVerifyMode(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetVerifyMode((int)value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [DefaultValue("")]
        [Description("The subject of the mail message (optional).")]
        [Browsable(true)]
        [Category("SMTP")]
        public string Subject
        {
            get
            {
                // Kept in the session's server-path slot, seeded with "".
                try { return session.GetServerPath(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetServerPath(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Description("A timeout for the component.")]
        [Category("SMTP")]
        [Browsable(true)]
        [DefaultValue(60)]
        public int Timeout
        {
            get
            {
                // Reads through the session's TraceRecorder view, while writes go directly to
                // SetAttempts, the call that seeds 60.
                try { return ((TraceRecorder)session).GetAttempts(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetAttempts(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        [Description("A user identifier to login as in the MailServer.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Category("SMTP")]
        [Browsable(false)]
        public string User
        {
            get
            {
                // Reads come from GetProtocolPosition, while writes go to SetSourceDir.
                try { return session.GetProtocolPosition(); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
            set
            {
                try { session.SetSourceDir(value); }
                catch (ProtocolException ex) { throw new BribeNexSmtpException(ex); }
            }
        }

        /// <summary>
        /// The license check runs even for the defaults query. A string equal to string-table entry
        /// 411942 returns ConfigDefaults text without consulting the session; any other string goes
        /// to the session's Config.
        /// </summary>
        public string Config(string configurationString)
        {
            EnsureLicenseChecked();
            if (configurationString == StringTable.StringTable.Get(411942))
            {
                return ConfigDefaults.GetDefaultText();
            }
            try
            {
                return ((IEngineAccess)session).Config(configurationString);
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        /// <summary>
        /// All action methods below follow one pattern: license check first, outside the try, then
        /// a single session call whose ProtocolException becomes BribeNexSmtpException.
        /// </summary>
        public void Connect()
        {
            EnsureLicenseChecked();
            try
            {
                session.Connect();
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void Disconnect()
        {
            EnsureLicenseChecked();
            try
            {
                // Disconnecting is carried out by session.CaptureStartTicks.
                session.CaptureStartTicks();
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void DoEvents()
        {
            EnsureLicenseChecked();
            try
            {
                ((TraceRecorder)session).WaitBriefly();
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void Expand(string emailAddress)
        {
            EnsureLicenseChecked();
            try
            {
                // Handled by session.ListFolder; each address the server returns arrives through
                // FireExpand and OnExpand.
                session.ListFolder(emailAddress);
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void Interrupt()
        {
            EnsureLicenseChecked();
            try
            {
                // Calls session.Terminate.
                session.Terminate();
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void ProcessQueue(string queueDir)
        {
            EnsureLicenseChecked();
            try
            {
                // ProcessQueue passes the directory to PutFiles, while Queue passes it to
                // GetUniqueFileName and returns that string to the caller.
                session.PutFiles(queueDir);
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public string Queue(string queueDir)
        {
            EnsureLicenseChecked();
            try
            {
                return session.GetUniqueFileName(queueDir);
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void ResetHeaders()
        {
            EnsureLicenseChecked();
            try
            {
                // The value returned by GetInitialPayload is discarded; only the call's effect on
                // the session matters.
                session.GetInitialPayload();
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void Send()
        {
            EnsureLicenseChecked();
            try
            {
                // Sending is carried out by session.Reset.
                session.Reset();
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void SendToTerminalAndEmail()
        {
            EnsureLicenseChecked();
            try
            {
                // The three SendToTerminal variants map to CloseQuietly, IsPumpDisabled and
                // WaitBriefly respectively.
                session.CloseQuietly();
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void SendToTerminalOnly()
        {
            EnsureLicenseChecked();
            try
            {
                // The result of IsPumpDisabled is discarded.
                session.IsPumpDisabled();
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void SendToTerminalOrEmail()
        {
            EnsureLicenseChecked();
            try
            {
                session.WaitBriefly();
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void SetMessageStream(System.IO.Stream messageStream)
        {
            EnsureLicenseChecked();
            try
            {
                // The stream is cast to StreamWrapper before being handed to ReportFailure; only
                // ProtocolException is wrapped, so any other exception, including one from the
                // cast, reaches the caller as is.
                session.ReportFailure((StreamWrapper)messageStream);
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        public void Verify(string emailAddress)
        {
            EnsureLicenseChecked();
            try
            {
                // Verification is handed to session.RunCommand with the address unchanged.
                session.RunCommand(emailAddress);
            }
            catch (ProtocolException ex)
            {
                throw new BribeNexSmtpException(ex);
            }
        }

        /// <summary>
        /// Every handler receives this component as sender, because the Fire* methods pass this
        /// both directly and in the BeginInvoke argument array.
        /// </summary>
        public delegate void OnConnectionStatusHandler(object sender, SmtpConnectionStatusEventArgs e);
        public delegate void OnEndTransferHandler(object sender, SmtpEndTransferEventArgs e);
        public delegate void OnErrorHandler(object sender, SmtpErrorEventArgs e);
        public delegate void OnExpandHandler(object sender, SmtpExpandEventArgs e);
        public delegate void OnPITrailHandler(object sender, SmtpPITrailEventArgs e);
        public delegate void OnStartTransferHandler(object sender, SmtpStartTransferEventArgs e);
        public delegate void OnTransferHandler(object sender, SmtpTransferEventArgs e);
    }
}
