/*
 * Runs a line-based command and reply exchange over the ProtocolChannel base and reports its
 * progress to an ISnppComponent listener. Every public action (StartSession, StopSession,
 * ResetSession, FlushPending, QueueMessage) is turned into an action number and run by RunState.
 * RunState uses engineLock to refuse a new action while one is in progress, runs the action, and
 * then resets the state to 0. Connect and Disconnect are built on WriteMessage, which sends one
 * command and reads reply lines until a reply ends or fails. ResetSession connects and then runs
 * SendPage, so the target name must be set before it is called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.VisualBasic.CompilerServices;

namespace FileTransfer
{
    /// <summary>
    /// Trail, status and error notifications reach the owner only when it implements
    /// ISnppComponent; otherwise they are dropped.
    /// </summary>
    internal sealed class TrailSession : ProtocolChannel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrailSession(object owner, object context) : base(owner, context)
        {
            // Every string field starts as an empty string, so the Length checks in Connect,
            // SendPage and action 5 never see null.
            this.state = 0;
            this.pendingMessage = "";
            this.hostName = "";
            this.sessionOption = "";
            this.alias = "";
            this.targetName = "";
            this.singleLineMessage = false;
            this.listener = null;
            // Any other owner type leaves listener null, and every Fire call below is then
            // skipped.
            bool flag = !(owner is ISnppComponent);
            if (!flag)
            {
                this.listener = (ISnppComponent)owner;
            }
            this.SetInitialPayload(IEngineAccess.CrLfBytes);
            base.SetConnecting(true);
            try
            {
                // The default port is 444. A ProtocolException from SetProxyPort is swallowed so
                // construction still succeeds. ClearFields then resets four of the fields again;
                // sessionOption and singleLineMessage are not among them.
                this.SetProxyPort(444);
            }
            catch (ProtocolException)
            {
            }
            this.ClearFields();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetListener(object owner)
        {
            // An owner that is not an ISnppComponent leaves the previous listener in place, but
            // the base still receives the new owner.
            bool flag = !(owner is ISnppComponent);
            if (!flag)
            {
                this.listener = (ISnppComponent)owner;
            }
            base.SetListener(owner);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override string ProcessCommand(OptionSpec option)
        {
            string text;
            // Two looked-up option names are handled here and all others go to the base. For each
            // of the two, IsFlag returning true returns the current value. Otherwise the option's
            // value is stored and Empty is returned.
            bool flag = !option.MatchesName(StringTable.StringLookup.GetString(352228));
            if (!flag)
            {
                flag = !option.IsFlag();
                if (!flag)
                {
                    return IEngineAccess.Empty + Conversions.ToString(this.singleLineMessage);
                }
                // IsTruthy decides which branch SendPage takes for the message body.
                this.singleLineMessage = option.IsTruthy();
            }
            else
            {
                flag = !option.MatchesName(StringTable.StringLookup.GetString(352266));
                if (!flag)
                {
                    flag = !option.IsFlag();
                    if (!flag)
                    {
                        return this.sessionOption;
                    }
                    this.sessionOption = option.GetValue();
                }
                else
                {
                    return base.ProcessCommand(option);
                }
            }
            text = IEngineAccess.Empty;
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSession()
        {
            this.SetState(1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopSession()
        {
            this.SetState(2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlushPending()
        {
            this.SetState(4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetSession()
        {
            this.SetState(3);
        }

        /// <summary>
        /// Sends a command followed by CrLf, then reads reply lines until one ends the exchange. It
        /// throws 321 on an empty or unexpected line. Passing null skips the outgoing trail entry
        /// (direction 0), but SendCommand and the reply loop still run; Connect relies on this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void WriteMessage(string command)
        {
            bool flag = command != null;
            if (flag)
            {
                this.OnError(0, command);
            }
            this.SendCommand(command, IEngineAccess.CrLf);
            while (true)
            {
                // Each reply line is reported on the trail with direction 1, including the one
                // that is about to cause a failure.
                this.OnError(1, this.CurrentLine);
                bool failed = false;
                int length = this.CurrentLine.Length;
                bool flag4 = length <= 0;
                if (flag4)
                {
                    failed = true;
                }
                else
                {
                    char c = this.CurrentLine[0];
                    switch (c)
                    {
                    // A line starting with '1' is not final: the loop calls ProcessPending and
                    // examines the next CurrentLine.
                    case '1':
                        break;
                    case '2':
                        // A '2' line ends the exchange unless it starts with the looked-up prefix;
                        // in that case it is treated like a '1' line and reading continues.
                        flag4 = !this.CurrentLine.StartsWith(StringTable.StringLookup.GetString(352284));
                        if (flag4)
                        {
                            return;
                        }
                        break;
                    // Lines starting with '3', '8' or '9' end the exchange without error, the same
                    // as a final '2' line.
                    case '3':
                    case '8':
                    case '9':
                        return;
                    // Any other first character fails. For example, a line "4..." gets no retry
                    // and goes straight to the 321 exception.
                    default:
                        failed = true;
                        break;
                    }
                }
                if (failed)
                {
                    // The exception text embeds the offending line between two looked-up strings,
                    // so callers can see the reply that failed.
                    throw new ProtocolException(321, StringTable.StringLookup.GetString(352294) + this.CurrentLine + StringTable.StringLookup.GetString(2440));
                }
                this.ProcessPending();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendPage()
        {
            // An empty target is rejected with 324 before anything is sent, so the peer never sees
            // a partial page.
            bool flag = this.targetName.Length == 0;
            if (flag)
            {
                throw new ProtocolException(324, StringTable.StringLookup.GetString(352340));
            }
            this.WriteMessage(StringTable.StringLookup.GetString(352394) + this.targetName);
            // In single-line mode the alias is appended to one looked-up command. Otherwise a
            // separate command is sent first, then the alias followed by a looked-up suffix. Each
            // WriteMessage waits for its reply before the next one is sent.
            flag = this.singleLineMessage;
            if (flag)
            {
                this.WriteMessage(StringTable.StringLookup.GetString(352408) + this.alias);
            }
            else
            {
                this.WriteMessage(StringTable.StringLookup.GetString(313300));
                this.WriteMessage(this.alias + StringTable.StringLookup.GetString(352422));
            }
            // The closing command is sent in both modes, after the body.
            this.WriteMessage(StringTable.StringLookup.GetString(314400));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearFields()
        {
            // Resets targetName, alias, hostName and pendingMessage to empty strings through one
            // chained assignment. The settings sessionOption and singleLineMessage survive, so
            // they carry over to the next page.
            TrailSession session = this;
            TrailSession session2 = this;
            TrailSession session3 = this;
            string text;
            string text2 = text = "";
            this.targetName = text;
            string text3 = text2;
            text2 = text3;
            session3.alias = text3;
            string text4 = text2;
            text2 = text4;
            session2.hostName = text4;
            session.pendingMessage = text2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Connect()
        {
            // Connect proceeds only when ResetState returns false, and Disconnect only when it
            // returns true. A second Connect on the same condition therefore does nothing.
            bool flag = !this.ResetState();
            if (flag)
            {
                this.OnError(2, StringTable.StringLookup.GetString(352432));
                this.GetOutputPath();
                try
                {
                    // The first exchange sends no command and only reads replies. The option
                    // command and the host command follow, each only when its field is non-empty.
                    this.WriteMessage(null);
                    flag = this.sessionOption.Length > 0;
                    if (flag)
                    {
                        this.WriteMessage(StringTable.StringLookup.GetString(352488) + this.sessionOption);
                    }
                    flag = this.hostName.Length > 0;
                    if (flag)
                    {
                        this.WriteMessage(StringTable.StringLookup.GetString(352502) + this.hostName);
                    }
                }
                catch (ProtocolException)
                {
                    // On any protocol failure a Disconnect is attempted and its own failure is
                    // ignored. The bare throw then rethrows the original exception, not the
                    // cleanup error.
                    try
                    {
                        this.Disconnect();
                    }
                    catch (ProtocolException)
                    {
                    }
                    throw;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Disconnect()
        {
            // SetActive3(false) runs in the finally, so the channel is marked inactive even when
            // the disconnect command throws.
            bool flag = this.ResetState();
            if (flag)
            {
                try
                {
                    this.OnError(2, StringTable.StringLookup.GetString(352516));
                    this.WriteMessage(StringTable.StringLookup.GetString(314758));
                }
                finally
                {
                    this.SetActive3(false);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIdle4()
        {
            // Zero means no RunState action is in progress; action numbers 1 to 5 are held only
            // while one runs.
            return this.state == 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetState(int value)
        {
            // Public entry point; it adds nothing to RunState, so the same busy check and cleanup
            // apply.
            this.RunState(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunState(int action)
        {
            // Action 0 only calls ReportFailure. It takes no lock and leaves state untouched, so
            // it can run while another action is in progress.
            bool flag = action == 0;
            if (flag)
            {
                this.ReportFailure();
            }
            else
            {
                object obj = engineLock;
                Monitor.Enter(obj);
                try
                {
                    // Only one action at a time: a second call, from another thread or
                    // re-entrantly from a handler, gets 323 instead of waiting.
                    flag = this.state != 0;
                    if (flag)
                    {
                        throw new ProtocolException(323, StringTable.StringLookup.GetString(309594));
                    }
                    // GetActive runs before state is set, so if it throws, state stays 0 and the
                    // cleanup below is not reached.
                    this.GetActive();
                    this.state = action;
                }
                finally
                {
                    Monitor.Exit(obj);
                }
                try
                {
                    // Each action runs outside the lock, so the protocol exchange is not
                    // serialized by engineLock; only the guard on state and the reset below are.
                    switch (action)
                    {
                    case 1:
                        this.Connect();
                        break;
                    case 2:
                        this.Disconnect();
                        break;
                    // Action 3 chains Connect and SendPage. If Connect throws, SendPage is skipped
                    // and the cleanup still runs.
                    case 3:
                        this.Connect();
                        this.SendPage();
                        break;
                    case 4:
                        this.ClearFields();
                        break;
                    // Action 5 sends the queued text as a raw command and does nothing when it is
                    // empty. Action numbers outside 1 to 5 match no case but still pass through
                    // the cleanup.
                    case 5:
                        flag = this.pendingMessage.Length > 0;
                        if (flag)
                        {
                            this.WriteMessage(this.pendingMessage);
                        }
                        break;
                    }
                }
                finally
                {
                    obj = engineLock;
                    Monitor.Enter(obj);
                    try
                    {
                        try
                        {
                            // Cleanup runs under the lock whether the action succeeded or threw. A
                            // pending error with code 201 triggers StartProtocol(false, false),
                            // whose failure is ignored. GetOutputPath runs for any pending error.
                            flag = Pending != null;
                            if (flag)
                            {
                                flag = Pending.GetErrorCode() == 201;
                                if (flag)
                                {
                                    try
                                    {
                                        this.StartProtocol(false, false);
                                    }
                                    catch (ProtocolException)
                                    {
                                    }
                                }
                                this.GetOutputPath();
                            }
                        }
                        finally
                        {
                            // The inner finally guarantees that state returns to 0 and
                            // AttachCurrentThread runs even if the pending-error handling throws.
                            // Without it, every later action would fail with 323.
                            this.state = 0;
                            base.AttachCurrentThread();
                        }
                    }
                    finally
                    {
                        Monitor.Exit(obj);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetStatusText()
        {
            // Reads straight through GetProxyHost.
            return this.GetProxyHost();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHostAddress(string value)
        {
            try
            {
                // A ProtocolException from SetProxyHost propagates to the caller unchanged.
                this.SetProxyHost(value);
            }
            catch (ProtocolException)
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetPort()
        {
            return this.GetProxyPort();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPort(int value)
        {
            // Same setter the constructor uses for its default of 444. Here a failure is not
            // swallowed.
            this.SetProxyPort(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTargetName()
        {
            return this.targetName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTargetName(string value)
        {
            TrailSession session = this;
            string text;
            // Null is stored as IEngineAccess.Empty so later Length checks never see null.
            if (value == null)
            {
                text = IEngineAccess.Empty;
            }
            else
            {
                text = value;
            }
            session.targetName = text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAlias()
        {
            return this.alias;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAlias(string value)
        {
            TrailSession session = this;
            string text;
            if (value == null)
            {
                text = IEngineAccess.Empty;
            }
            else
            {
                text = value;
            }
            session.alias = text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetHostName()
        {
            return this.hostName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHostName(string value)
        {
            // Connect sends the host command only when this is non-empty, so null or an empty
            // string skips it.
            TrailSession session = this;
            string text;
            if (value == null)
            {
                text = IEngineAccess.Empty;
            }
            else
            {
                text = value;
            }
            session.hostName = text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void QueueMessage(string value)
        {
            // The text is stored before RunState(5) runs. If another action is in progress and 323
            // is thrown, the new text still remains stored.
            TrailSession session = this;
            string text;
            if (value == null)
            {
                text = IEngineAccess.Empty;
            }
            else
            {
                text = value;
            }
            session.pendingMessage = text;
            this.RunState(5);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
        {
            // The extra argument is not forwarded; only the event, the code and the description
            // reach the listener.
            bool flag = this.listener != null;
            if (flag)
            {
                this.listener.FireConnectionStatus(connectionEvent, statusCode, description);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void NotifyConnected(int statusCode, string description)
        {
            // Status 0 is reported on the trail as a normal connection; any other status becomes
            // error 322 through RaiseError.
            bool flag = statusCode == 0;
            // Both branches are skipped silently if no listener is set, because OnError and
            // RaiseError's reporting depend on it.
            if (flag)
            {
                this.OnError(2, StringTable.StringLookup.GetString(314832));
            }
            else
            {
                this.RaiseError(new ProtocolException(322, StringTable.StringLookup.GetString(314856)));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void NotifyDisconnected(int statusCode, string description)
        {
            // Mirrors NotifyConnected: status 0 is written to the trail, and any other status
            // raises 322 with the same looked-up text.
            bool flag = statusCode == 0;
            if (flag)
            {
                this.OnError(2, StringTable.StringLookup.GetString(314924));
            }
            else
            {
                this.RaiseError(new ProtocolException(322, StringTable.StringLookup.GetString(314856)));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnError(int direction, string message)
        {
            // Despite its name, this forwards to the trail. In this file, direction 0 marks an
            // outgoing command, 1 a reply line and 2 a status note.
            bool flag = this.listener != null;
            if (flag)
            {
                this.listener.FirePITrail(direction, message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FireError(int errorCode, string description)
        {
            // Errors are forwarded only when a listener exists; nothing is thrown here.
            bool flag = this.listener != null;
            if (flag)
            {
                this.listener.FireError(errorCode, description);
            }
        }

        /// <summary>
        /// 0 when idle; otherwise the action number that RunState is currently running.
        /// </summary>
        private int state;

        /// <summary>
        /// Sent as a raw command by action 5 and cleared by ClearFields.
        /// </summary>
        private string pendingMessage;

        private string hostName;

        /// <summary>
        /// Set through ProcessCommand and sent after the first exchange in Connect when non-empty;
        /// ClearFields does not reset it.
        /// </summary>
        private string sessionOption;

        private string alias;

        private string targetName;

        /// <summary>
        /// Chooses between the one-command and the multi-command body in SendPage.
        /// </summary>
        private bool singleLineMessage;

        /// <summary>
        /// Null unless the owner implements ISnppComponent; every notification checks it first.
        /// </summary>
        private ISnppComponent listener;
    }
}
