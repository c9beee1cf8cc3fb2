using System;
using System.IO;

namespace FileTransfer
{
    /// <summary>The callbacks the rcp engine makes on its component (Rcp).</summary>
    internal interface IRcpComponent
    {
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireError(int errorCode, string description);
        void FireProgress(int percentDone);
    }

    /// <summary>
    /// The rcp engine: runs the remote copy program through rexec (protocol 0, port 512) or rsh
    /// (protocol 1, port 514) and speaks its protocol on the command's input and output: a
    /// "C&lt;mode&gt; &lt;size&gt; &lt;name&gt;" line, the bytes, and a zero byte acknowledging
    /// each step; a byte 1 or 2 starts an error line.
    /// </summary>
    internal sealed class RcpSession : AsyncConnection
    {
        private IRcpComponent events;
        private string fileMode;
        private string localFile;
        private string password;
        private int protocol;
        private string remoteFile;
        private string user;
        private bool busy;

        // The transfer in progress.
        private bool sending;
        private int step;
        private bool finished;
        private string failure;
        private GrowableByteBuffer line;
        private Stream file;
        private long size;
        private long done;

        public RcpSession(object owner, object syncRoot) : base(syncRoot)
        {
            events = owner as IRcpComponent;
            fileMode = localFile = password = remoteFile = user = IEngineAccess.EmptyText;
            line = new GrowableByteBuffer();
        }

        #region Settings

        public string GetWriteLimit() { return fileMode; }
        public new void SetTarget(string value) { fileMode = StringUtil.StringOrEmpty(value); }
        public string GetLocalFile() { return localFile; }
        public void SetLocalFile(string value) { localFile = StringUtil.StringOrEmpty(value); }
        public new string GetInputBuffer() { return password; }
        public void SetResponseText(string value) { password = StringUtil.StringOrEmpty(value); }
        public new int GetOutputBuffer() { return protocol; }
        public void SetTransferMode(int value) { protocol = value; }
        public string IsKeepAlive() { return remoteFile; }
        public void SetFileName(string value) { remoteFile = StringUtil.StringOrEmpty(value); }
        public string GetRetryCount() { return user; }
        public void SetHostName(string value) { user = StringUtil.StringOrEmpty(value); }

        /// <summary>True while no transfer runs.</summary>
        public new bool IsClosed() { return !busy; }

        #endregion

        /// <summary>Copies RemoteFile from the server into LocalFile.</summary>
        public new void ClearTarget()
        {
            string target = localFile.Length > 0 ? localFile : Path.GetFileName(remoteFile);
            Run(false, "rcp -f " + remoteFile, () => new FileStream(target, FileMode.Create, FileAccess.Write));
        }

        /// <summary>Copies LocalFile to RemoteFile on the server.</summary>
        public void GetReadLimit()
        {
            Run(true, "rcp -t " + remoteFile, () => new FileStream(localFile, FileMode.Open, FileAccess.Read));
        }

        private void Run(bool upload, string command, Func<Stream> open)
        {
            lock (SyncRoot)
            {
                if (busy)
                {
                    throw new ProtocolException(530, "A transfer is already in progress.");
                }
                if (remoteFile.Length == 0)
                {
                    throw new ProtocolException(2, "No remote file.");
                }
                try
                {
                    file = open();
                }
                catch (Exception e)
                {
                    throw new ProtocolException(303, ProtocolException.MessageOf(e));
                }
                busy = true;
                sending = upload;
                step = 0;
                finished = false;
                failure = null;
                line.Reset();
                size = upload ? file.Length : 0;
                done = 0;
                int port = GetProxyPort();
                bool resetNeeded = Attempts > 0 && StartTicks == 0;
                if (resetNeeded)
                {
                    ResetProtocol();
                }
                try
                {
                    SetHostHeader(user);
                    SetResponseHeader(protocol == 0 ? password : user);
                    if (port == 0)
                    {
                        SetProxyPort(protocol == 0 ? 512 : 514);
                    }
                    SetInitialPayload(IEngineAccess.EmptyBytes);
                    StartCommand(command);
                    if (!upload)
                    {
                        SendData(new byte[] { 0 });
                    }
                    while (!finished && ResetState())
                    {
                        ((TraceRecorder)this).WaitRemaining();
                    }
                    CheckEvents();
                    if (GetErrorText().Length > 0)
                    {
                        failure = GetErrorText();
                    }
                    if (failure == null && !finished)
                    {
                        failure = "The connection closed before the transfer ended.";
                    }
                    if (failure != null)
                    {
                        throw new ProtocolException(2, failure);
                    }
                }
                finally
                {
                    file.Close();
                    busy = false;
                    if (resetNeeded)
                    {
                        StartTicks = 0;
                    }
                    try
                    {
                        base.ClearTarget();
                    }
                    catch (ProtocolException)
                    {
                    }
                    if (port == 0)
                    {
                        SetProxyPort(0);
                    }
                }
            }
        }

        /// <summary>The remote rcp's output drives the transfer.</summary>
        public override void OnDataSent(byte[] text, bool endOfLine)
        {
            try
            {
                int i = 0;
                while (i < text.Length && !finished && failure == null)
                {
                    i = sending ? Source(text, i) : Sink(text, i);
                }
            }
            catch (Exception e)
            {
                failure = ProtocolException.MessageOf(e);
            }
            NetworkHelpers.PulseAll(SyncRoot);
        }

        /// <summary>Uploading: each zero byte from the server lets the next step go.</summary>
        private int Source(byte[] text, int i)
        {
            if (text[i] != 0)
            {
                return ReadError(text, i);
            }
            switch (step++)
            {
                case 0:
                    SendData(StringUtil.EncodeDefault("C" + fileMode + " " + size + " " + Path.GetFileName(localFile) + "\n"));
                    break;
                case 1:
                    byte[] buffer = new byte[65536];
                    int count;
                    while ((count = file.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        WriteData(buffer, 0, count);
                        done += count;
                        Progress();
                    }
                    SendData(new byte[] { 0 });
                    break;
                default:
                    finished = true;
                    break;
            }
            return i + 1;
        }

        /// <summary>Downloading: a "C" line, then the bytes, then the server's zero byte.</summary>
        private int Sink(byte[] text, int i)
        {
            if (step == 1)
            {
                int count = (int)Math.Min(size - done, text.Length - i);
                file.Write(text, i, count);
                done += count;
                Progress();
                if (done == size)
                {
                    step = 2;
                }
                return i + count;
            }
            if (step == 2)
            {
                if (text[i] != 0)
                {
                    return ReadError(text, i);
                }
                SendData(new byte[] { 0 });
                finished = true;
                return i + 1;
            }
            if (line.Length() == 0 && (text[i] == 1 || text[i] == 2))
            {
                return ReadError(text, i);
            }
            int end = Array.IndexOf(text, (byte)'\n', i);
            if (end < 0)
            {
                line.AppendRange(text, i, text.Length);
                return text.Length;
            }
            line.AppendRange(text, i, end);
            string control = StringUtil.DecodeDefault(line.ToArray());
            line.Reset();
            if (control.StartsWith("C"))
            {
                string[] fields = control.Split(' ');
                if (fields.Length < 3 || !long.TryParse(fields[1], out size))
                {
                    throw new ProtocolException(2, "Unexpected reply: " + control);
                }
                step = size > 0 ? 1 : 2;
            }
            // Any other line (times, a directory) is acknowledged and skipped.
            SendData(new byte[] { 0 });
            return end + 1;
        }

        /// <summary>A byte 1 or 2 is followed by the server's reason, up to the line end.</summary>
        private int ReadError(byte[] text, int i)
        {
            int end = Array.IndexOf(text, (byte)'\n', i);
            failure = StringUtil.DecodeDefault(StringUtil.SafeSubarray(text, i + 1, (end < 0 ? text.Length : end) - i - 1));
            if (failure.Length == 0)
            {
                failure = "The remote copy failed.";
            }
            return text.Length;
        }

        private void Progress()
        {
            if (events != null && size > 0)
            {
                events.FireProgress((int)(done * 100 / size));
            }
        }

        public override void NotifyConnected(int statusCode, string description) { if (events != null) { events.FireConnected(statusCode, description); } }
        public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra) { if (events != null) { events.FireConnectionStatus(connectionEvent, statusCode, description); } }
        public override void NotifyDisconnected(int statusCode, string description) { if (events != null) { events.FireDisconnected(statusCode, description); } }
        public override void FireError(int errorCode, string description) { if (events != null) { events.FireError(errorCode, description); } }
    }
}
