using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FileTransfer
{
    /// <summary>
    /// The remote-execution client that the rexec and rsh engines share. Running a command connects
    /// to the server, sends the port of a back channel for standard error, the two user fields
    /// (rexec: user and password; rsh: local and remote user) and the command, each ended by a
    /// zero byte, and reads one status byte. What follows on the connection is the command's
    /// standard output (OnDataSent); what comes in on the back channel is its standard error
    /// (BufferOutgoing). Both are also kept for the Stdout/Stderr properties.
    /// </summary>
    internal abstract class AsyncConnection : ProxySocketClient
    {
        /// <summary>The command last run; cleared by the subclasses on disconnect.</summary>
        protected internal string RequestTarget;

        private string firstUser;
        private string secondUser;
        private string errorText;
        private byte[] stderrEol;
        private GrowableByteBuffer stdout;
        private GrowableByteBuffer stderr;
        private bool started;
        private bool awaitingStatus;
        private TcpListener stderrListener;
        private Socket stderrSocket;

        protected AsyncConnection(object syncRoot) : base(null, syncRoot)
        {
            RequestTarget = IEngineAccess.EmptyText;
            firstUser = IEngineAccess.EmptyText;
            secondUser = IEngineAccess.EmptyText;
            errorText = IEngineAccess.EmptyText;
            stderrEol = IEngineAccess.EmptyBytes;
            stdout = new GrowableByteBuffer();
            stderr = new GrowableByteBuffer();
        }

        #region Settings

        /// <summary>The server's port (512 for rexec, 514 for rsh).</summary>
        public void SetRemotePort(int port) { SetProxyPort(port); }

        /// <summary>The first user field sent (rexec: user; rsh: local user).</summary>
        public string GetHostHeader() { return firstUser; }
        public void SetHostHeader(string value) { firstUser = StringUtil.StringOrEmpty(value); }

        /// <summary>The second user field sent (rexec: password; rsh: remote user).</summary>
        public string GetResponseHeader() { return secondUser; }
        public void SetResponseHeader(string value) { secondUser = StringUtil.StringOrEmpty(value); }

        /// <summary>The line end that splits standard error; empty delivers it as it comes.</summary>
        public byte[] GetPendingData() { return stderrEol; }
        public void SetPendingData(byte[] value) { stderrEol = StringUtil.CopyOrEmpty(value); }

        #endregion

        #region State

        public string GetTarget() { return RequestTarget; }

        /// <summary>The text the server sent with a failure status.</summary>
        public string GetErrorText() { return errorText; }

        /// <summary>True once the command's connection has closed.</summary>
        public bool IsClosed() { return started && !ResetState(); }

        /// <summary>Bytes sent (the BytesSent property).</summary>
        public int GetBytesSent() { return IsPumpDisabled(); }

        public byte[] GetInputBuffer() { lock (SyncRoot) { return stdout.ToArray(); } }
        public byte[] GetOutputBuffer() { lock (SyncRoot) { return stderr.ToArray(); } }

        #endregion

        /// <summary>An error thrown by an event handler is kept until the caller's next check.</summary>
        public void FireException(ProtocolException error) { this.SetLastError(error); }

        /// <summary>Runs a command (the Command property).</summary>
        public void Open(string command) { SetTarget(command); }

        /// <summary>
        /// Runs a command. With a timeout set, returns when the server has closed the connection.
        /// </summary>
        public void SetTarget(string command)
        {
            lock (SyncRoot)
            {
                bool resetNeeded = Attempts > 0 && StartTicks == 0;
                if (resetNeeded)
                {
                    ResetProtocol();
                }
                try
                {
                    StartCommand(command);
                    if (Attempts > 0)
                    {
                        while (ResetState())
                        {
                            ((TraceRecorder)this).WaitRemaining();
                        }
                        CheckEvents();
                        if (errorText.Length > 0)
                        {
                            throw new ProtocolException(2, errorText);
                        }
                    }
                }
                finally
                {
                    if (resetNeeded)
                    {
                        StartTicks = 0;
                    }
                }
            }
        }

        /// <summary>Connects and sends the back channel's port, the user fields and the command.</summary>
        protected internal void StartCommand(string command)
        {
            if (ResetState())
            {
                throw new ProtocolException(104, "Already connected.");
            }
            RequestTarget = StringUtil.StringOrEmpty(command);
            errorText = IEngineAccess.EmptyText;
            stdout.Reset();
            stderr.Reset();
            started = false;
            SetActive3(true);
            while (IsHandshaking())
            {
                ((TraceRecorder)this).WaitRemaining();
            }
            if (!ResetState())
            {
                throw PendingError ?? new ProtocolException(32000, "Connection failed.");
            }
            int stderrPort = OpenStderrChannel();
            GrowableByteBuffer request = new GrowableByteBuffer();
            request.AppendText(stderrPort.ToString()).AppendByte(0);
            request.Append(TextCodec.EncodeText(firstUser, GetCharset())).AppendByte(0);
            request.Append(TextCodec.EncodeText(secondUser, GetCharset())).AppendByte(0);
            request.Append(TextCodec.EncodeText(RequestTarget, GetCharset())).AppendByte(0);
            awaitingStatus = true;
            started = true;
            SendData(request.ToArray());
        }

        /// <summary>Disconnects (the Disconnect method).</summary>
        public void ClearTarget()
        {
            SetActive3(false);
            CloseStderrChannel();
        }

        /// <summary>Sends to the command's standard input.</summary>
        public void SendBytes2(byte[] data) { SendData(data); }
        public void WriteBytes(byte[] data) { SendData(data); }

        public override void NotifyDataIn(byte[] text, bool endOfLine)
        {
            if (awaitingStatus && text.Length > 0)
            {
                awaitingStatus = false;
                if (text[0] != 0)
                {
                    // A failure status is followed by the server's reason.
                    errorText = StringUtil.DecodeDefault(StringUtil.SafeSubarray(text, 1, text.Length - 1)).TrimEnd('\r', '\n');
                    FireError(2, errorText);
                    return;
                }
                text = StringUtil.SafeSubarray(text, 1, text.Length - 1);
                if (text.Length == 0 && !endOfLine)
                {
                    return;
                }
            }
            lock (SyncRoot)
            {
                stdout.Append(text);
            }
            OnDataSent(text, endOfLine);
        }

        /// <summary>Standard output of the command.</summary>
        public virtual void OnDataSent(byte[] text, bool endOfLine)
        {
        }

        /// <summary>Standard error of the command; kept for the Stderr property.</summary>
        public virtual void BufferOutgoing(byte[] text, bool endOfLine)
        {
            lock (SyncRoot)
            {
                stderr.Append(text);
            }
        }

        public override void HandleStateChange(bool disposing)
        {
            CloseStderrChannel();
            base.HandleStateChange(disposing);
        }

        #region Standard error back channel

        private int OpenStderrChannel()
        {
            CloseStderrChannel();
            TcpListener listener = new TcpListener(IPAddress.Any, 0);
            listener.Start(1);
            stderrListener = listener;
            Thread reader = new Thread(() => ReadStderr(listener));
            reader.IsBackground = true;
            reader.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private void CloseStderrChannel()
        {
            TcpListener listener = stderrListener;
            Socket socket = stderrSocket;
            stderrListener = null;
            stderrSocket = null;
            try
            {
                if (listener != null) { listener.Stop(); }
                if (socket != null) { socket.Close(); }
            }
            catch (SocketException)
            {
            }
        }

        private void ReadStderr(TcpListener listener)
        {
            Socket socket;
            try
            {
                socket = listener.AcceptSocket();
                listener.Stop();
            }
            catch (Exception)
            {
                return;
            }
            stderrSocket = socket;
            GrowableByteBuffer pending = new GrowableByteBuffer();
            byte[] buffer = new byte[2048];
            try
            {
                int count;
                while ((count = socket.Receive(buffer)) > 0)
                {
                    lock (SyncRoot)
                    {
                        if (stderrEol.Length == 0)
                        {
                            BufferOutgoing(StringUtil.SafeSubarray(buffer, 0, count), false);
                            continue;
                        }
                        pending.AppendRange(buffer, 0, count);
                        int end;
                        while ((end = pending.IndexOf(stderrEol)) >= 0)
                        {
                            byte[] line = pending.Slice(0, end);
                            pending.RemoveRange(0, end + stderrEol.Length);
                            BufferOutgoing(line, true);
                        }
                    }
                }
                lock (SyncRoot)
                {
                    if (pending.Length() > 0)
                    {
                        BufferOutgoing(pending.ToArray(), false);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                socket.Close();
            }
        }

        #endregion
    }
}
