/*
 * Holds session settings that are read and changed through named options, a stack of previously
 * current threads, a deadline for polled waits, and an optional trace file. ProcessCommand routes
 * each matched option either to a getter, whose value it returns as text, or to a setter, and
 * passes unmatched options to the base class. WaitRemaining turns StartTicks plus Attempts times
 * PollInterval into a timeout for WaitMilliseconds, which waits on base.SyncRoot in slices of at
 * most 20 ms and checks events before and after each slice. SetAttempts and ReportFailure pulse
 * that same monitor so waiting threads re-check at once. OpenFile must run before WriteRecord,
 * since writes are silently skipped while no file is open.
 */
namespace FileTransfer
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    internal class TraceRecorder : IEngineAccess
    {
        /// <summary>
        /// Fills CommandNames with three strings taken from the string table.
        /// </summary>
        static TraceRecorder()
        {
    string[] names = new string[] { StringTable.StringLookup.Get(180698), StringTable.StringLookup.Get(286044), StringTable.StringLookup.Get(254710) };
            CommandNames = names;
        }

        /// <summary>
        /// Sets defaults: tracking and flushing on, a 1000 ms poll interval and no output path; a
        /// ProtocolException from configuring the message pump is ignored so construction still
        /// completes.
        /// </summary>
        internal TraceRecorder(object owner) : base(owner)
        {
            this.Link = null;
            this.Attempts = 0;
            this.StartTicks = 0L;
            this.Active = false;
            this.PollInterval = 1000;
            this.CurrentThread = null;
            this.threadStack = new ExtendedArrayList();
            this.Suspended = false;
            this.tracking = true;
            this.messagePump = false;
            this.flushEnabled = true;
            this.outputPath = IEngineAccess.EmptyText;
            this.outputFile = null;
            try
            {
                this.ConfigureMessagePump(defaultMessagePump);
            }
            catch (ProtocolException)
            {
            }
        }

        protected internal void SetTracking(bool value)
        {
            this.tracking = value;
        }

        protected internal bool IsTracking()
        {
            return this.tracking;
        }

        protected internal void SetSuspended(bool value)
        {
            this.Suspended = value;
        }

        protected internal bool IsSuspended()
        {
            return this.Suspended;
        }

        /// <summary>
        /// Does nothing while tracking is off; otherwise makes the calling thread current, saving
        /// the previous one on the stack.
        /// </summary>
        internal void AttachCurrentThread()
        {
            if (this.tracking)
            {
                this.SetCurrentThread(NetworkHelpers.CurrentThread());
            }
        }

        /// <summary>
        /// Pushes the previous thread, which may be null, only when the thread actually changes, so
        /// setting the same thread again does not grow the stack that PopThread unwinds.
        /// </summary>
        internal void SetCurrentThread(Thread thread)
        {
            if (this.CurrentThread != thread)
            {
                this.threadStack.Append(this.CurrentThread);
                this.CurrentThread = thread;
            }
        }

        /// <summary>
        /// Restores the most recently saved thread, or null once the stack is empty; for example
        /// null, then A, then B leaves the stack as [null, A], so pops give A, then null, then null
        /// again.
        /// </summary>
        internal void PopThread()
        {
            if (this.threadStack.GetCount() > 0)
            {
                this.CurrentThread = (Thread) this.threadStack.GetAt(this.threadStack.GetCount() - 1);
                this.threadStack.RemoveAtIndex(this.threadStack.GetCount() - 1);
            }
            else
            {
                this.CurrentThread = null;
            }
        }

        /// <summary>
        /// For each known option name, the flag form returns the current value as text, such as
        /// "True" or "False"; any other form sets the value and returns EmptyText.
        /// </summary>
        protected internal override string ProcessCommand(OptionSpec option)
        {
            if (option.MatchesName(StringTable.StringLookup.Get(285308)))
            {
                if (option.IsFlag())
                {
                    return (IEngineAccess.EmptyText + this.GetActive());
                }
                this.SetActive(option.IsTruthy());
            }
            else if (option.MatchesName(StringTable.StringLookup.Get(285342)))
            {
                if (option.IsFlag())
                {
                    return (IEngineAccess.EmptyText + this.IsTracking());
                }
                this.SetTracking(option.IsTruthy());
            }
            else if (option.MatchesName(StringTable.StringLookup.Get(285376)))
            {
                if (option.IsFlag())
                {
                    return (IEngineAccess.EmptyText + this.IsSuspended());
                }
                this.SetSuspended(option.IsTruthy());
            }
            else if (option.MatchesName(StringTable.StringLookup.Get(285414)))
            {
                if (option.IsFlag())
                {
                    // Reports true only when PollInterval is exactly 1; setting picks 1 or 1000 ms
                    // per attempt, which scales the wait budget in WaitRemaining by 1000.
                    return (IEngineAccess.EmptyText + (this.PollInterval == 1));
                }
                this.PollInterval = option.IsTruthy() ? 1 : 1000;
            }
            else if (option.MatchesName(StringTable.StringLookup.Get(285460)))
            {
                if (option.IsFlag())
                {
                    return (IEngineAccess.EmptyText + this.IsPumpDisabled());
                }
                this.ConfigureMessagePump(option.IsTruthy());
            }
            else if (option.MatchesName(StringTable.StringLookup.Get(285488)))
            {
                if (option.IsFlag())
                {
                    return this.GetOutputPath();
                }
                // Stores the raw option value as the path; the file is opened only by a later
                // OpenFile call.
                this.SetOutputPath(option.GetRawValue());
            }
            else if (option.MatchesName(StringTable.StringLookup.Get(285516)))
            {
                if (option.IsFlag())
                {
                    return ("" + this.IsFlushEnabled());
                }
                this.SetFlushEnabled(option.IsTruthy());
            }
            else
            {
                return base.ProcessCommand(option);
            }
            return IEngineAccess.EmptyText;
        }

        public virtual void SetActive(bool value)
        {
            this.Active = value;
        }

        public virtual bool GetActive()
        {
            return this.Active;
        }

        public void SetOutputPath(string path)
        {
            this.outputPath = path;
        }

        public override string GetOutputPath()
        {
            return this.outputPath;
        }

        /// <summary>
        /// Updates Attempts under the lock and wakes all threads waiting on SyncRoot so they see
        /// the new count.
        /// </summary>
        public virtual void SetAttempts(int value)
        {
            object syncRoot = base.SyncRoot;
            Monitor.Enter(syncRoot);
            try
            {
                this.Attempts = value;
                NetworkHelpers.PulseAll(base.SyncRoot);
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        public int GetAttempts()
        {
            return this.Attempts;
        }

        public bool IsFlushEnabled()
        {
            return this.flushEnabled;
        }

        public void SetFlushEnabled(bool value)
        {
            this.flushEnabled = value;
        }

        /// <summary>
        /// Under the lock, re-attaches the calling thread when suspended, restarts the deadline
        /// clock, and clears the base class's Pending value.
        /// </summary>
        internal void ResetState()
        {
            object syncRoot = base.SyncRoot;
            Monitor.Enter(syncRoot);
            try
            {
                if (this.Suspended)
                {
                    this.AttachCurrentThread();
                }
                this.CaptureStartTicks();
                base.Pending = null;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        /// <summary>
        /// With zero attempts StartTicks becomes 0, which WaitRemaining treats as no deadline;
        /// otherwise it records the current Unix time in milliseconds.
        /// </summary>
        internal virtual void CaptureStartTicks()
        {
            if (this.Attempts == 0)
            {
                this.StartTicks = 0L;
            }
            else
            {
                this.StartTicks = Utilities.GetUnixTimeMilliseconds();
            }
        }

        public virtual void Terminate()
        {
            this.ReportFailure();
        }

        /// <summary>
        /// Raises a code 301 error and then pulses SyncRoot so threads blocked in WaitMilliseconds
        /// wake and reach CheckEvents.
        /// </summary>
        internal virtual void ReportFailure()
        {
            object syncRoot = base.SyncRoot;
            Monitor.Enter(syncRoot);
            try
            {
                this.RaiseError(new ProtocolException(301, StringTable.StringLookup.Get(285564)));
                NetworkHelpers.PulseAll(base.SyncRoot);
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        /// <summary>
        /// Builds a type name from the runtime's major and minor version, resolves it with
        /// Type.GetType and reads a static property from that type; returns null if either the type
        /// or the property is not found.
        /// </summary>
        private object FindRuntimeContext()
        {
            Version version = Environment.Version;
            string typeName = string.Concat(new object[] { StringTable.StringLookup.Get(285592), version.Major, StringTable.StringLookup.Get(2440), version.Minor, StringTable.StringLookup.Get(285684) });
            Type type = Type.GetType(typeName);
            if (type != null)
            {
                PropertyInfo property = type.GetProperty(StringTable.StringLookup.Get(102806));
                if (property != null)
                {
                    return property.GetValue(null, null);
                }
            }
            return null;
        }

        /// <summary>
        /// Any exception from the lookup counts as not found and yields null.
        /// </summary>
        private object TryFindRuntimeContext()
        {
            try
            {
                return this.FindRuntimeContext();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reports failure only on a change to true while the object is not Ready.
        /// </summary>
        public override void HandleStateChange(bool value)
        {
            if (value && !this.Ready)
            {
                this.ReportFailure();
            }
        }

        /// <summary>
        /// Passing false turns the pump off; passing true turns it on only when no runtime context
        /// is found, and the field is written under the lock.
        /// </summary>
        public override void ConfigureMessagePump(bool value)
        {
            object syncRoot = base.SyncRoot;
            Monitor.Enter(syncRoot);
            try
            {
                this.messagePump = value;
                if (value)
                {
                    this.messagePump = this.TryFindRuntimeContext() == null;
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        /// <summary>
        /// Returns the messagePump field, which WaitMilliseconds checks before calling
        /// Application.DoEvents.
        /// </summary>
        public bool IsPumpDisabled()
        {
            return this.messagePump;
        }

        /// <summary>
        /// Ignores its argument; when inactive and a deadline exists, restarts that deadline from
        /// the current time.
        /// </summary>
        public virtual void RefreshTimer(int value)
        {
            if (!this.Active && this.StartTicks != 0L)
            {
                this.CaptureStartTicks();
            }
        }

        public void WaitBriefly()
        {
            this.WaitMilliseconds(50);
        }

        /// <summary>
        /// With no deadline the wait is a fixed 100 ms; otherwise it is the time left, e.g.
        /// Attempts 3, PollInterval 1000, start at T and now T+1200 gives 3000 - 1200 = 1800 ms.
        /// Once the deadline has passed the value is negative and WaitMilliseconds throws code 201.
        /// </summary>
        internal void WaitRemaining()
        {
            int timeout;
            long num = this.Attempts * this.PollInterval;
            if (this.StartTicks == 0L)
            {
                timeout = 100;
            }
            else
            {
                timeout = (int) (((this.StartTicks + num) - Utilities.GetUnixTimeMilliseconds()));
            }
            this.WaitMilliseconds(timeout);
        }

        /// <summary>
        /// Rejects negative timeouts with code 201, runs CheckEvents before and after, and waits at
        /// most 20 ms per call, so a 50 ms request waits only 20 and callers must loop; zero skips
        /// the wait but still checks events.
        /// </summary>
        internal virtual void WaitMilliseconds(int timeout)
        {
            object syncRoot = base.SyncRoot;
            Monitor.Enter(syncRoot);
            try
            {
                if (timeout < 0)
                {
                    throw new ProtocolException(201, StringTable.StringLookup.Get(285796));
                }
                base.CheckEvents();
                // Pumps Windows messages only when enabled and a message loop is running on the
                // current thread.
                if (this.messagePump && Application.MessageLoop)
                {
                    Application.DoEvents();
                }
                if (timeout > 0)
                {
                    NetworkHelpers.WaitMonitor(base.SyncRoot, (timeout <= 20) ? timeout : 20);
                }
                base.CheckEvents();
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        /// <summary>
        /// Closes any open file first; an empty path leaves no file, so later writes do nothing,
        /// and an IOException during open becomes code 303.
        /// </summary>
        internal void OpenFile()
        {
            this.CloseFile();
            if (this.outputPath.Length > 0)
            {
                try
                {
                    this.outputFile = new FileWriteStream(this.outputPath, true);
                }
                catch (IOException)
                {
                    throw new ProtocolException(303, StringTable.StringLookup.Get(285816));
                }
            }
        }

        /// <summary>
        /// IOException on close is ignored, and the finally block clears the reference even if
        /// another exception escapes.
        /// </summary>
        internal void CloseFile()
        {
            if (this.outputFile == null)
            {
                return;
            }
            try
            {
                try
                {
                    this.outputFile.CloseInner();
                }
                catch (IOException)
                {
                }
            }
            finally
            {
                this.outputFile = null;
            }
        }

        internal void WriteEntry(int direction, byte[] data, int offset, int count)
        {
            this.WriteRecord(direction, data, offset, count, "");
        }

        /// <summary>
        /// Skips when no file is open or when there are no bytes and no text; directions 0 and 1
        /// write different leading markers but the same trailing one, with the escaped data slice
        /// followed by the escaped text between them. Any other direction writes nothing, and an
        /// IOException becomes code 304.
        /// </summary>
        internal void WriteRecord(int direction, byte[] data, int offset, int count, string text)
        {
            if (this.outputFile == null)
            {
                return;
            }
            if (count <= 0 && text.Length <= 0)
            {
                return;
            }
            try
            {
                switch (direction)
                {
                    case 0:
                        this.outputFile.Write(StringUtil.EncodeDefault(StringTable.StringLookup.Get(285878)));
                        this.WriteEscaped(StringUtil.SafeSubarray(data, offset, count));
                        this.WriteEscaped(StringUtil.EncodePlatform(text));
                        this.outputFile.Write(StringUtil.EncodeDefault(StringTable.StringLookup.Get(285916)));
                        break;

                    case 1:
                        this.outputFile.Write(StringUtil.EncodeDefault(StringTable.StringLookup.Get(285926)));
                        this.WriteEscaped(StringUtil.SafeSubarray(data, offset, count));
                        this.WriteEscaped(StringUtil.EncodePlatform(text));
                        this.outputFile.Write(StringUtil.EncodeDefault(StringTable.StringLookup.Get(285916)));
                        break;

                    default:
                        break;
                }
            }
            catch (IOException)
            {
                throw new ProtocolException(304, StringTable.StringLookup.Get(285968));
            }
        }

        /// <summary>
        /// Writes each byte as a char; bytes other than newline, carriage return and the range from
        /// space to 'z' become the escape prefix plus three octal digits, e.g. 200 gives 3, 1 and 0
        /// (3*64 + 1*8 + 0) and a tab (9) gives 011.
        /// </summary>
        internal void WriteEscaped(byte[] data)
        {
            try
            {
                for (int i = 0; i < data.Length; i++)
                {
                    char ch = (char) data[i];
                    bool printable = (ch == '\n') || (ch == '\r') || ((ch >= ' ') && (ch <= 'z'));
                    if (!printable)
                    {
                        int code = data[i];
                        string value = StringTable.StringLookup.Get(2300) + ((code >> 6) & 7) + ((code >> 3) & 7) + (code & 7);
                        this.outputFile.Write(StringUtil.EncodeDefault(value));
                        continue;
                    }
                    // The printable characters $, ", [, \ and ] get the escape prefix written
                    // before the character itself.
                    switch (ch)
                    {
                        case '$':
                        case '"':
                        case '[':
                        case '\\':
                        case ']':
                        case '{':
                        case '}':
                            this.outputFile.Write(StringUtil.EncodeDefault(StringTable.StringLookup.Get(2300)));
                            break;
                    }
                    this.outputFile.Write(ch);
                }
            }
            catch (IOException)
            {
                throw new ProtocolException(304, StringTable.StringLookup.Get(285968));
            }
        }

        /// <summary>
        /// Passed by the constructor to ConfigureMessagePump.
        /// </summary>
        private static bool defaultMessagePump = true;
        internal static string[] CommandNames;
        protected internal IntBox Link;
        protected internal int Attempts;
        /// <summary>
        /// Start of the current deadline in Unix milliseconds; 0 means no deadline.
        /// </summary>
        protected internal long StartTicks;
        protected internal bool Active;
        /// <summary>
        /// Milliseconds allowed per attempt, set to 1 or 1000 by ProcessCommand.
        /// </summary>
        protected internal int PollInterval;
        protected internal Thread CurrentThread;
        /// <summary>
        /// Previous CurrentThread values, most recent last, consumed by PopThread.
        /// </summary>
        private ExtendedArrayList threadStack;
        protected internal bool Suspended;
        private bool tracking;
        private bool messagePump;
        private bool flushEnabled;
        private string outputPath;
        /// <summary>
        /// Null whenever no trace file is open; WriteRecord checks this before writing.
        /// </summary>
        private FileWriteStream outputFile;
    }
}
