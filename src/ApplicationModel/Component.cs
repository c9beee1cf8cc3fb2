/*
 * Manages the TCP connection to a single remote component, identified by Identifier, Address and
 * PortNo. Connect drops any earlier endpoint and builds a new TcpClientEndPoint with the caller's
 * read callback and optional intercept. It registers ClientLost as the disconnect handler and then
 * activates the endpoint. ClientLost reports the loss through
 * ComponentManager.Instance.OnComponentFailure. ConnectionInfo mirrors the connected state, but
 * only after CreateConnectionInfo has made it, so call that before Connect if status should be
 * tracked. IsConnectedPoll is meant to be called repeatedly and disconnects after a run of polls
 * that find the socket closed.
 */
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Interfaces;
using CoreFrameworkLibrary.Networking;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace ApplicationModel
{
    public class Component : CoreClass, IDisposable
    {
        /// <summary>
        /// Null until the first Connect, and replaced on each later Connect; Disconnect and Dispose
        /// deactivate it but keep the reference.
        /// </summary>
        TcpClientEndPoint client = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ComponentIdentifier _identifier = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IPAddress _address = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _portNo = 0;


        /// <summary>
        /// Not read or written by this class; any counting is left to callers.
        /// </summary>
        public int FailedCount = 0;


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _componentid = 0;
        public int LastCheckedTick
        {
            get { return _lastchecktick; }
            set { _lastchecktick = value; }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _lastchecktick = 0;

        public System.DateTime DiscoveredTime
        {
            get { return _discoveredtime; }
            set { _discoveredtime = value; }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _discoveredtime;

        /// <summary>
        /// Both base arguments are passed as null.
        /// </summary>
        public Component() : base(null, null)
        {
        }

        public ComponentIdentifier Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }
        public IPAddress Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public int PortNo
        {
            get { return _portNo; }
            set { _portNo = value; }
        }

        public uint ComponentId
        {
            get
            {
                return _componentid;
            }
            set
            {
                _componentid = value;
            }
        }
        /// <summary>
        /// Number of consecutive IsConnectedPoll calls that found the socket readable with no bytes
        /// waiting; it is compared against the Timer argument.
        /// </summary>
        int PollTick = 0;
        public override string ToString()
        {
            // Used as the prefix of the Connect and Disconnect exception log lines, so Address
            // must be set when it runs.
            return Identifier.ToString() + " " + Address.ToString() + " " + PortNo.ToString() ;
        }

        /// <summary>
        /// Only deactivates the endpoint; ConnectionInfo is not updated here.
        /// </summary>
        public void Dispose()
        {
            if (client != null)
            {
                client.Active = false;
            }


        }

        public bool IsConnected
        {
            get
            {
                // False when there is no endpoint or no inner client; otherwise reports the inner
                // client's Connected flag.
                return ((client != null) && (client.InternalClient != null) ? client.InternalClient.Connected : false);
            }
        }
        /// <summary>
        /// Returns the endpoint's Active value right after activation, or false when the address or
        /// port is rejected or an exception is thrown; ReadCallback and Intercept are handed
        /// straight to the endpoint.
        /// </summary>
        public bool Connect(OnData ReadCallback, ConnectionIntercept Intercept = null)
        {
            try
            {
                //if we have a previous connection..close!
                Disconnect();
                // A null or blank address, or a non-positive port, returns false.
                if (Address != null && Address.ToString() != "" && PortNo > 0)
                {
                    // The endpoint is given this component as its constructor argument.
                    client = new TcpClientEndPoint(this);
                    client.Address = Address.ToString();
                    client.Port = PortNo;
                    client.OnRead = ReadCallback;
                    client.Intercept = Intercept;
                    // Wiring ClientLost here is what turns a dropped connection into a component
                    // failure notification.
                    client.OnDisconnect = new ClientConnectEvent(ClientLost);
                    client.UseDedicatedThreadForReading = true;
                    client.Active = true;
                   

                  


                    // Skipped when CreateConnectionInfo has not been called, so IsConnected then
                    // goes unrecorded.
                    if (this.ConnectionInfo != null)
                    {
                        this.ConnectionInfo.IsConnected = client.Active;
                    }
                    return client.Active;
                }
            }
            catch(Exception ex)
            {
                // The exception is logged and swallowed, and control falls through to return
                // false.
                Logger.WriteLog(this.ToString() + " Connect Exception:" + ex.Message, LogType.Exception);
            }
            return false;
        }


        /// <summary>
        /// Runs when the endpoint reports a disconnect; the log line only records whether the raw
        /// socket still claims to be connected.
        /// </summary>
        void ClientLost(TcpClientContext tcpclient)
        {
            if ((tcpclient != null) && (tcpclient.InternalClient!=null) &&  (tcpclient.InternalClient.Client != null))
            {
                Logger.WriteLog("ClientLost - Socket Still Connected?:" + tcpclient.InternalClient.Client.Connected.ToString(), LogType.General);
            }

           

            // With no ComponentManager instance, neither the failure event nor the ConnectionInfo
            // update happens.
            if (ComponentManager.Instance != null)
            {
                if (ComponentManager.Instance.OnComponentFailure != null)
                {
                    // The manager instance is the sender and this component is the failed item.
                    ComponentManager.Instance.OnComponentFailure(ComponentManager.Instance, this);
                }
                //mark as no longer connected
                if (this.ConnectionInfo != null)
                {
                    this.ConnectionInfo.IsConnected = false;
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no endpoint or it is already inactive, so repeated calls are
        /// harmless; exceptions are logged, not rethrown.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (this.client != null && this.client.Active)
                {
                    client.Active = false;


                }
            }
            catch(Exception ex)
            {
                Logger.WriteLog(this.ToString() + " Disconnect Exception:" + ex.Message, LogType.Exception);
            }
        }

        /// <summary>
        /// Exposes the current endpoint, or null before the first Connect; it stays set after
        /// Disconnect.
        /// </summary>
        public TcpClientContext ConnectedContext
        {
            get
            {
                return client;
            }
        }

        /// <summary>
        /// Copies ComponentId and Identifier as they are now, so later changes to them are not
        /// reflected; any earlier ConnectionInfo is replaced.
        /// </summary>
        public void CreateConnectionInfo()
        {
            this.ConnectionInfo = new clsComponentConnectionInfo();
            this.ConnectionInfo.ComponentId = this.ComponentId;
            this.ConnectionInfo.Identifier = this.Identifier;
            this.ConnectionInfo.IsConnected = false;
        }

        public clsComponentConnectionInfo ConnectionInfo;

        //Checks to see if the underlying socket has closed.
        public void IsConnectedPoll(int Timer)
        {
            try
            {
                // A non-blocking 1-microsecond poll for reading that returns true while Available
                // is 0 means the peer closed the connection or the socket failed.
                Socket sk = this.client.InternalClient.Client;
                if (sk.Poll(1, SelectMode.SelectRead) && (sk.Available == 0))
                {
                    Logger.WriteLog("IsConnectedPoll - Socket Still Connected?:" + sk.Connected.ToString() + ", Poll Tick:" + PollTick.ToString(), LogType.General);
                    PollTick++;
                    // For example, with Timer 3, PollTick reaches 4 on the fourth closed-looking
                    // poll in a row, and Disconnect runs.
                    if (PollTick > Timer)
                    {
                        Disconnect();
                    }
                }
                else
                {
                    // Any poll that finds data or nothing readable breaks the run, so only
                    // consecutive closed readings count.
                    PollTick = 0;
                }
            }
            catch(System.Net.Sockets.SocketException)
            {

            }
        }
    }

}
