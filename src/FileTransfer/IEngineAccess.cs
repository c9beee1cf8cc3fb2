namespace FileTransfer
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Root of every engine (TraceRecorder, BufferedSocketChannel, KeyFactory). It holds the lock
    /// the engine shares with its component, the error an engine thread left for the caller, the
    /// charset and the configuration entry point, the shared text and byte constants, and the
    /// licence state the components ask before their own licence check.
    /// </summary>
    internal abstract class IEngineAccess : IDisposable
    {
        #region Constants

        internal static readonly char CarriageReturn = '\r';
        internal static readonly char LineFeed = '\n';
        internal static readonly string Empty = "";
        internal static readonly string EmptyText = "";
        internal static readonly string EmptyString = "";
        internal static readonly string EmptyValue = "";
        internal static readonly string EmptyResult = "";
        internal static readonly string DefaultResult = "";
        internal static readonly string ConfigResult = "";
        /// <summary>The charset the web engines start with (empty: the system default), and the local address meaning any interface.</summary>
        internal static readonly string DefaultCharset = "";
        internal static readonly string DefaultAddress = "";
        internal static readonly byte[] EmptyBytes = new byte[0];
        internal static readonly byte[] EmptyBuffer = new byte[0];
        internal static readonly string LineBreak = "\r\n";
        internal static readonly string CrLf = "\r\n";
        internal static readonly string NewLine = "\r\n";
        internal static readonly byte[] CrLfBytes = new byte[] { 13, 10 };
        internal static readonly byte[] NewLineBytes = new byte[] { 13, 10 };
        internal static readonly byte[] LineDelimiter = new byte[] { 10 };
        internal static readonly byte[] DefaultDelimiter = new byte[0];
        /// <summary>The end of a name that stands for a folder.</summary>
        internal static readonly string DirectorySeparator = Path.DirectorySeparatorChar.ToString();
        internal static readonly string NormalizeSource = "\0";
        internal static readonly string NormalizeTarget = "";
        // Texts of the DNS reply codes 1 to 5, of an empty answer and of any other code.
        internal static readonly string FormatErrorText = "Format error";
        internal static readonly string ServerFailureText = "Server failure";
        internal static readonly string NameErrorText = "Name error";
        internal static readonly string NotImplementedText = "Not implemented";
        internal static readonly string RefusedText = "Refused";
        internal static readonly string NoAnswerText = "No answer";
        internal static readonly string UnknownErrorText = "Unknown error";

        #endregion

        #region Licence state

        /// <summary>
        /// True only where no key is needed. Nothing in the program, its settings or its stand-ins
        /// sets it; a test that must run past the licence check sets it itself.
        /// </summary>
        internal static bool licensed;

        internal static bool IsLicensed() { return licensed; }
        internal static bool I() { return licensed; }
        internal static bool IsUnlocked() { return licensed; }
        internal static bool IsLicenseBypassed() { return licensed; }
        internal static bool IsLicenseCheckSkipped() { return licensed; }
        internal static bool IsLicenseCheckDisabled() { return licensed; }
        internal static bool IsLicenseCheckRequired() { return !licensed; }
        internal static bool IsUnrestricted() { return licensed; }
        internal static bool IsRestricted() { return licensed; }
        internal static bool IsPreLicensed() { return licensed; }
        internal static bool IsPreAuthorized() { return licensed; }
        internal static bool IsPreActivated() { return licensed; }
        internal static bool IsRegistered() { return licensed; }
        internal static bool IsRuntimeLicensed() { return licensed; }
        internal static bool IsRuntimeInstance() { return licensed; }
        internal static bool IsEmbeddedLicense() { return licensed; }
        internal static bool IsOutsideClr() { return licensed; }
        internal static bool IsDesignMode() { return licensed; }
        internal static bool UsingCore() { return licensed; }

        #endregion

        /// <summary>The lock the engine shares with its component.</summary>
        protected internal object engineLock;

        /// <summary>An error an engine thread raised, thrown at the caller's next check.</summary>
        protected internal ProtocolException Pending;

        // The same pending error under the names the engines read it by.
        protected internal ProtocolException LastError { get { return this.Pending; } set { this.Pending = value; } }
        protected internal ProtocolException PendingError { get { return this.Pending; } set { this.Pending = value; } }

        /// <summary>The engine's text codec; its charset is the engine's charset.</summary>
        protected internal MimeHeaderEncoder Codec;
        protected internal MimeHeaderEncoder TextEncoder { get { return this.Codec; } }

        /// <summary>Set once Dispose has run.</summary>
        protected internal bool Disposed;

        /// <summary>Set while the engine can take work; a state change while not ready fails.</summary>
        protected internal bool Ready;

        protected IEngineAccess(object syncRoot)
        {
            this.engineLock = syncRoot ?? new object();
            this.Pending = null;
            this.Ready = true;
            this.Codec = new MimeHeaderEncoder();
            this.Disposed = false;
        }

        public object SyncRoot
        {
            get { return this.engineLock; }
            set { this.engineLock = value; }
        }

        public object GetSyncRoot() { return this.engineLock; }
        public void SetSyncRoot(object value) { this.engineLock = value; }
        public object getSyncRoot() { return this.engineLock; }
        public object GetSyncObject() { return this.engineLock; }
        public void SetSyncObject(object value) { this.engineLock = value; }
        public object getSyncObject() { return this.engineLock; }
        public void setSyncObject(object value) { this.engineLock = value; }
        public void setSyncRoot(object value) { this.engineLock = value; }

        /// <summary>The charset of the engine's texts; empty means the system default.</summary>
        public string GetCharset() { return this.Codec.GetCharset(); }
        public void SetCharset(string value)
        {
            this.Codec.SetCharset(value);
            this.Codec.SetWrittenEncoding(value);
        }
        public string getCharset() { return this.GetCharset(); }
        public string get_charset() { return this.GetCharset(); }
        public string GetCodePage() { return this.GetCharset(); }

        /// <summary>
        /// Applies one "name=value" setting, or reads one when only a name is given, through
        /// ProcessCommand.
        /// </summary>
        public string Config(string configurationString)
        {
            lock (this.engineLock)
            {
                return this.ProcessCommand(new OptionSpec(configurationString, true));
            }
        }

        public string ApplyConfig(string configurationString) { return this.Config(configurationString); }
        public string QueryConfig(string configurationString) { return this.Config(configurationString); }
        public string Configure(string configurationString) { return this.Config(configurationString); }
        public string GetConfig(string configurationString) { return this.Config(configurationString); }
        public string config(string configurationString) { return this.Config(configurationString); }

        /// <summary>Settings no engine layer knows are left alone.</summary>
        protected internal virtual string ProcessCommand(OptionSpec option)
        {
            return EmptyText;
        }

        /// <summary>Keeps the first error raised until a caller checks for it.</summary>
        internal void RaiseError(ProtocolException error)
        {
            lock (this.engineLock)
            {
                if (this.Pending == null)
                {
                    this.Pending = error;
                }
                NetworkHelpers.PulseAll(this.engineLock);
            }
        }

        /// <summary>Sets the pending error (null clears it).</summary>
        internal void SetLastError(Exception error)
        {
            lock (this.engineLock)
            {
                this.Pending = (error == null || error is ProtocolException) ? (ProtocolException) error : new ProtocolException(error);
            }
        }

        internal void SetEventException(Exception error) { this.SetLastError(error); }
        // A component's event handler failed: its error becomes the engine's pending one.
        public void ReportError(Exception error) { this.SetLastError(error); }

        /// <summary>A failure on a channel the engine owns (its data connection).</summary>
        public void OnError(Exception error) { this.RaiseError((error is ProtocolException) ? (ProtocolException) error : new ProtocolException(error)); }

        // An error raised where it cannot be thrown, under the names the engines use.
        internal void SetPendingError(ProtocolException error) { this.RaiseError(error); }
        internal void ReportException(ProtocolException error) { this.RaiseError(error); }

        /// <summary>Reports an error that ends nothing through the engine's error event.</summary>
        internal void HandleError(ProtocolException error)
        {
            if (error != null)
            {
                this.FireError(error.GetErrorCode(), error.GetMessageText());
            }
        }

        internal void LogError(ProtocolException error) { this.HandleError(error); }
        internal void ReportWarning(ProtocolException error) { this.HandleError(error); }

        /// <summary>Takes the pending error, if any, leaving none.</summary>
        internal ProtocolException TakePendingError()
        {
            lock (this.engineLock)
            {
                ProtocolException error = this.Pending;
                this.Pending = null;
                return error;
            }
        }

        /// <summary>Throws the pending error, if any.</summary>
        internal void CheckEvents()
        {
            ProtocolException error = this.TakePendingError();
            if (error != null)
            {
                throw error;
            }
        }

        internal void CompleteOperation() { this.CheckEvents(); }

        /// <summary>Lets queued window messages run, then throws the pending error, if any.</summary>
        internal void DoEvents()
        {
            if (Application.MessageLoop)
            {
                Application.DoEvents();
            }
            this.CheckEvents();
        }

        public virtual string GetOutputPath()
        {
            return EmptyText;
        }

        /// <summary>Releases the engine once: HandleStateChange(true) runs before Disposed is set.</summary>
        public void Dispose()
        {
            if (!this.Disposed)
            {
                this.HandleStateChange(true);
                this.Disposed = true;
            }
        }

        public virtual void FireError(int errorCode, string description)
        {
        }

        public virtual void HandleStateChange(bool value)
        {
        }

        public virtual void ConfigureMessagePump(bool value)
        {
        }
    }
}
