using System;
using System.Collections;
using System.Net.Sockets;

namespace FileTransfer
{
    /// <summary>The callbacks the TCP daemon engine makes on its component (Ipdaemon).</summary>
    internal interface IDaemonComponent
    {
        void FireConnected(string connectionId, int statusCode, string description);
        void FireConnectionRequest(string address, int port, bool[] accept);
        void FireDataIn(string connectionId, byte[] text, bool EOL);
        void FireDisconnected(string connectionId, int statusCode, string description);
        void FireError(string connectionId, int errorCode, string description);
        void FireReadyToSend(string connectionId);
    }

    /// <summary>
    /// The TCP daemon engine: listens (SocketListenerBase), asks the component whether to take each
    /// client, keeps the accepted connections by id and raises their events with that id.
    /// </summary>
    internal sealed class SocketServer : SocketListenerBase
    {
        private IDaemonComponent events;
        private Hashtable connections;
        private int lastId;
        private byte[] defaultEol;
        private int defaultMaxLineLength;
        private bool defaultSingleLineMode;
        private int defaultTimeout;

        public SocketServer(object owner, object syncRoot) : base(syncRoot)
        {
            events = owner as IDaemonComponent;
            connections = Hashtable.Synchronized(new Hashtable());
            lastId = 0;
            defaultEol = IEngineAccess.EmptyBytes;
            defaultMaxLineLength = 2048;
            defaultSingleLineMode = false;
            defaultTimeout = 0;
        }

        #region Defaults given to each new connection

        public void SetBuffer(byte[] value) { defaultEol = StringUtil.CopyOrEmpty(value); }
        public new byte[] CloseQuietly() { return defaultEol; }
        public void SetPacketSize(int value) { defaultMaxLineLength = value; }
        public new int WaitRemaining() { return defaultMaxLineLength; }
        public void SetVerbose(bool value) { defaultSingleLineMode = value; }
        public new bool IsPumpDisabled() { return defaultSingleLineMode; }
        public void SetBacklog2(int value) { defaultTimeout = value; }
        public new int WaitBriefly() { return defaultTimeout; }

        #endregion

        /// <summary>The connections, keyed by id.</summary>
        public new IDictionary CloseFile() { return connections; }

        protected internal override bool CanAccept()
        {
            return true;
        }

        protected internal override bool HandleClient(Socket socket)
        {
            bool[] accept = new bool[] { true };
            if (events != null)
            {
                events.FireConnectionRequest(NetworkHelpers.GetRemoteIP(socket), NetworkHelpers.GetRemotePort(socket), accept);
            }
            if (!accept[0])
            {
                return false;
            }
            string id = (++lastId).ToString();
            ClientChannel channel = new ClientChannel(this, socket, id, engineLock);
            channel.SetInitialPayload(defaultEol);
            channel.SetBufferSize(defaultMaxLineLength);
            channel.SetConnecting(defaultSingleLineMode);
            channel.SetAttempts(defaultTimeout);
            channel.SetProtocolSecure(GetProtocolSecure());
            channel.SetProtocolOption(((ProxySocketClient)this).OpenFile());
            connections[id] = channel;
            channel.StartProtocol(true, false);
            return true;
        }

        private ClientChannel Find(string connectionId)
        {
            ClientChannel channel = (ClientChannel)connections[connectionId ?? ""];
            if (channel == null)
            {
                throw new ProtocolException(1201, "No connection with id " + connectionId + ".");
            }
            return channel;
        }

        public void SendBytes(string connectionId, byte[] data) { Find(connectionId).SendData(data); }
        public void SendLine(string connectionId, string text) { Find(connectionId).SendLine(text); }
        public void SendText(string connectionId, string fileName) { Find(connectionId).SendText(fileName); }

        /// <summary>Closes one connection in order.</summary>
        public void CloseConnection(string connectionId) { Find(connectionId).SetActive3(false); }

        /// <summary>Breaks one connection off at once.</summary>
        public void DisconnectClient(string connectionId) { Find(connectionId).Terminate(); }

        /// <summary>Stops listening and closes every connection.</summary>
        public new void CaptureStartTicks()
        {
            SetListening(false);
            foreach (ClientChannel channel in new ArrayList(connections.Values))
            {
                try
                {
                    channel.SetActive3(false);
                }
                catch (ProtocolException)
                {
                }
            }
        }

        /// <summary>An error thrown by an event handler is kept until the caller's next check.</summary>
        public void ReportException(ProtocolException error) { this.SetLastError(error); }

        public override void HandleStateChange(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CaptureStartTicks();
                }
                catch (ProtocolException)
                {
                }
            }
            base.HandleStateChange(disposing);
        }

        public override void FireError(int errorCode, string description)
        {
            if (events != null) { events.FireError("", errorCode, description); }
        }

        #region Called by the connections

        internal void OnConnected(ClientChannel channel, int statusCode, string description)
        {
            if (events != null) { events.FireConnected(channel.Id, statusCode, description); }
        }

        internal void OnDataIn(ClientChannel channel, byte[] text, bool endOfLine)
        {
            if (events != null) { events.FireDataIn(channel.Id, text, endOfLine); }
        }

        internal void OnDisconnected(ClientChannel channel, int statusCode, string description)
        {
            connections.Remove(channel.Id);
            if (events != null) { events.FireDisconnected(channel.Id, statusCode, description); }
        }

        internal void OnError(ClientChannel channel, int errorCode, string description)
        {
            if (events != null) { events.FireError(channel.Id, errorCode, description); }
        }

        internal void OnReadyToSend(ClientChannel channel)
        {
            if (events != null) { events.FireReadyToSend(channel.Id); }
        }

        #endregion
    }

    /// <summary>One connection a SocketServer accepted; its events go to the server with its id.</summary>
    internal sealed class ClientChannel : ProxySocketClient, IDisposable, ICloneable
    {
        private SocketServer server;
        internal readonly string Id;

        public ClientChannel(SocketServer server, Socket socket, string id, object syncRoot)
            : base(null, socket, syncRoot)
        {
            this.server = server;
            this.Id = id;
        }

        /// <summary>The connection id.</summary>
        public new string GetOutputPath() { return Id; }

        /// <summary>Sends what the stream holds, then closes it.</summary>
        public void Dispatch(StreamWrapper source) { SendStream(source, true); }

        public object Clone() { return MemberwiseClone(); }

        public override void NotifyConnected(int statusCode, string description) { server.OnConnected(this, statusCode, description); }
        public override void NotifyDataIn(byte[] text, bool endOfLine) { server.OnDataIn(this, text, endOfLine); }
        public override void NotifyDisconnected(int statusCode, string description) { server.OnDisconnected(this, statusCode, description); }
        public override void FireError(int errorCode, string description) { server.OnError(this, errorCode, description); }
        public override void NotifyReadyToSendEvent() { server.OnReadyToSend(this); }
    }
}
