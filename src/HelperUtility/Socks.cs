/*
 * Keeps the client's network links on one hidden form: a TCP link to the IQS server, one to the
 * strategy server and one for charts, multicast and plain UDP receivers, and a one-shot TCP
 * exchange with a cache service. Each Connect method stores the caller's delegate and then opens
 * its link, and the link's events later pass received bytes to that delegate, logging any
 * exception it throws. When they connect, the IQS link sends _LogRecord, the strategy link a login
 * (type 101) and the charts link a last-dates request (type 3), both built from _LogRecord.
 * _LogRecord must therefore be set through ConnectToIQS or assignLogindetail before those links
 * connect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using nsoftware.BribeNex;
namespace HelperUtility
{
    /// <summary>
    /// Hidden form that owns every network link of the client; each BribeNex component raises its
    /// events through this form, so handlers run on the form's thread.
    /// </summary>
    class Socks : Form
    {
        /// <summary>
        /// Source of the identity fields (connection id, FE user id, version) in every record this
        /// class sends when a link connects.
        /// </summary>
        private IClientInfoToIQSRecord _LogRecord;
        /// <summary>
        /// Receivers of incoming bytes, one per link; the UDP one is shared by both UDP receivers.
        /// </summary>
        private BytesOutDelegate _IqsDataOut,
            _UdpDataOut,
            _strategyDataOut,
            _StrategyServerDataOut;
        private ErrorOutDelegate _onError;
        private IQSConnectedDisconnected _onIqsConnectionChange;
        private McastSoc _UdpMcast;
        private UdpSoc _UdpCom;
        /// <summary>
        /// Both counters rise on each connect attempt and fall back to zero only in the matching
        /// OnConnected handler when StatusCode is 0, so failed attempts add up toward the limit.
        /// </summary>
        int _reconnectionCount;//Count Of Reconnections For Strategy Server
        int _reconnectionCountCharts;//Count Of Reconnections For Server For Charts
        internal bool WriteRequestLog = true;
        /// <summary>
        /// Set when ConnectToIQS drops a live IQS link to open a new one; it is passed to the
        /// connection callback so that callback can tell a reconnection from a first connect or a
        /// plain loss.
        /// </summary>
        bool _isReconnectionOccuring;
        /// <summary>
        /// True only after the multicast Connect call returns without throwing.
        /// </summary>
        bool _isMcastJoined;
        private System.ComponentModel.IContainer components;
        internal Ipport IQSSoc;
        private Mcast IQSMcastSoc;
        internal Ipport StratgyServerSoc;
        internal Ipport SockCharts;
        /// <summary>
        /// InvokeThrough is set on the three Ipport links so that their events are marshalled
        /// through this form; two separate delegate instances feed the same onUdpReecive handler.
        /// </summary>
        public Socks()
        {
            InitializeComponent();
            IQSSoc.RuntimeLicense = HelperUtility.CommonHelper.OneIpLiteKey;
            StratgyServerSoc.RuntimeLicense = HelperUtility.CommonHelper.OneIpLiteKey;
            SockCharts.RuntimeLicense = HelperUtility.CommonHelper.OneIpLiteKey;
            IQSSoc.InvokeThrough = this;
            StratgyServerSoc.InvokeThrough = this;
            SockCharts.InvokeThrough = this;
            StratgyServerSoc.Config("UseControlInvoker=true");
            IQSSoc.Config("LingerActive=false");
            UdpOnDataAvailable _UdpOnDataAvailableHandler = new UdpOnDataAvailable(onUdpReecive);
            _UdpMcast = new McastSoc(this, _UdpOnDataAvailableHandler);
            UdpOnDataAvailable _UdpOnDataAvailableHandler1 = new UdpOnDataAvailable(onUdpReecive);
            _UdpCom = new UdpSoc(this, _UdpOnDataAvailableHandler1);
        }
        public bool isIQSConnected { get { return IQSSoc.Connected; } }
        public bool isStrategyServerConnected { get { return StratgyServerSoc.Connected; } }
        public bool isIQSMcastActive { get { return _isMcastJoined; } }
        public bool isServerForChartsConnected { get { return SockCharts.Connected; } }
        public void assignLogindetail(IClientInfoToIQSRecord logrec)
        {
            _LogRecord = logrec;
        }
        /// <summary>
        /// The callbacks are stored before anything else, so even a disconnect raised by the
        /// reconnection below reports to the new delegate.
        /// </summary>
        public void ConnectToIQS(string IP, int Port, IClientInfoToIQSRecord LogReq, BytesOutDelegate dOut, IQSConnectedDisconnected delConn, ErrorOutDelegate dError)
        {
            _onIqsConnectionChange = delConn;
            _IqsDataOut = dOut;
            _onError = dError;
            _LogRecord = LogReq;
            // On a live link the flag is set before Disconnect so that IQSSoc_OnDisconnected
            // reports the drop as part of a reconnection.
            if (IQSSoc.Connected)
            {
                _isReconnectionOccuring = true;
                IntellectExtensions.Log("Reconnection Occuring.Now Disconnecting : " + IP + ":" + Port.ToString());
                IQSSoc.Disconnect();
            }
            IQSSoc.Connect(IP, Port);
        }
        /// <summary>
        /// The check uses &gt;, so with a limit of N, the attempts at count 0 through N go ahead:
        /// N+1 attempts in a row before later calls return at once.
        /// </summary>
        internal void ConnectToStrategyServer(string IP, int Port, BytesOutDelegate dOut)
        {
            if (_reconnectionCount > HelperUtility.Constants.RECONNECTION_COUNT_FREQ)
            {
                return;
            }
            _reconnectionCount++;
            _StrategyServerDataOut = dOut;
            if (StratgyServerSoc.Connected)
            {
                StratgyServerSoc.Disconnect();
            }
            StratgyServerSoc.Connect(IP, Port);
        }
        /// <summary>
        /// Same throttle as ConnectToStrategyServer with its own counter, so the two links use up
        /// their limits separately.
        /// </summary>
        internal void ConnectToStrategyServerForCharts(string IP, int Port, BytesOutDelegate dOut)
        {
            if (_reconnectionCountCharts > HelperUtility.Constants.RECONNECTION_COUNT_FREQ)
            {
                return;
            }
            _reconnectionCountCharts++;
            _strategyDataOut = dOut;
            if (SockCharts.Connected)
            {
                SockCharts.Disconnect();
            }
            SockCharts.Connect(IP, Port);
        }
        /// <summary>
        /// Registers the user for the feed at IP with the cache service on ServiceIp (port
        /// Intellect.Port): sends the line "CIIPIPD|client|user|IP" and returns the service's reply
        /// line, "SUCCESS#" or the request prefix followed by "ERROR#DNX#code".
        /// </summary>
        public string ConnectToIQSCache(string IP, string ServiceIp, IClientInfoToIQSRecord LogReq)
        {
            // Runs synchronously on the calling thread and blocks until the service sends a line
            // or closes; every object is disposed when the method returns.
            using (TcpClient client = new TcpClient(ServiceIp, Intellect.Port))
            using (var stream = client.GetStream())
            using (var writer = new System.IO.StreamWriter(stream))
            using (var reader = new System.IO.StreamReader(stream))
            {
                writer.WriteLine(string.Concat("CIIPIPD|", LogReq.ClientId, "|", LogReq.UserId, "|", IP));
                writer.Flush();
                // If the service closes without sending a line, ReadLine gives null and the method
                // returns an empty string.
                return (reader.ReadLine() ?? "").Trim();
            }
        }
        /// <summary>
        /// The joined flag is cleared first, so if Disconnect or Connect throws, isIQSMcastActive
        /// reports false.
        /// </summary>
        public void ConnectToIQSMcast(string IP, int Port, BytesOutDelegate dOut)
        {
            _UdpDataOut = dOut;
            _isMcastJoined = false;
            _UdpMcast.Disconnect();
            _UdpMcast.Connect(IP, Port);
            _isMcastJoined = true;
        }
        /// <summary>
        /// Both UDP receivers deliver to _UdpDataOut, so the latest of this call and
        /// ConnectToIQSMcast decides where both send their data.
        /// </summary>
        public void ConnectToIQSUdp(int Port, BytesOutDelegate dOut)
        {
            _UdpDataOut = dOut;
            _UdpCom.Disconnect();
            _UdpCom.Connect(Port);
        }
        public void SendToIqs(byte[] Data)
        {
            IQSSoc.Send(Data);
        }
        public void SendToStrategyServer(byte[] Data)
        {
            // Sends come from threads other than the form's: each link writes a send whole under
            // its own lock, which it also holds while it hands received data to OnDataIn. A lock
            // of this class around the send would be taken in the other order by a reply handler
            // that sends (two links' receiving threads then waited on each other for good).
            StratgyServerSoc.Send(Data);
        }
        public void SendToServerForCharts(Byte[] Data)
        {
            SockCharts.Send(Data);
        }
        /// <summary>
        /// A nonzero StatusCode means the connect failed, and it is reported as a disconnect.
        /// </summary>
        private void IQSSoc_OnConnected(object sender, IpportConnectedEventArgs e)
        {
            if (e.StatusCode != 0)
            {
                _onIqsConnectionChange(false, _isReconnectionOccuring);
                return;
            }
            IntellectExtensions.Log("Connected To IQS Server " + IQSSoc.RemoteHost + ":" + IQSSoc.RemotePort.ToString());
            // The login record goes out before the callback runs, so anything the callback sends
            // on this link arrives after it.
            IQSSoc.Send(IntellectExtensions.ToByteArray(_LogRecord));
            _onIqsConnectionChange(true, _isReconnectionOccuring);
        }
        private void IQSSoc_OnDataIn(object sender, IpportDataInEventArgs e)
        {
            try
            {
                if (_IqsDataOut != null)
                {
                    _IqsDataOut(e.TextB);
                }
            }
            catch (Exception Ex)
            {
                IntellectExtensions.Log(Ex);
            }
        }
        /// <summary>
        /// The reconnection flag is passed to the callback and only then cleared, so only the first
        /// disconnect after a reconnect request counts as part of it.
        /// </summary>
        private void IQSSoc_OnDisconnected(object sender, IpportDisconnectedEventArgs e)
        {
            IntellectExtensions.Log("Disconnected From IQS Server " + IQSSoc.RemoteHost + ":" + IQSSoc.RemotePort.ToString());
            _onIqsConnectionChange(false, _isReconnectionOccuring);
            if (_isReconnectionOccuring)
            {
                _isReconnectionOccuring = false;
            }
        }
        private void IQSSoc_OnError(object sender, IpportErrorEventArgs e)
        {
            try
            {
                if (_onError != null && e != null)
                {
                    _onError(e.ErrorCode, e.Description);
                }
            }
            catch (Exception Ex)
            {
                IntellectExtensions.Log(Ex);
            }
        }
        private void IQSMcastSoc_OnDataIn(object sender, McastDataInEventArgs e)
        {
            try
            {
                if (_UdpDataOut != null)
                {
                    _UdpDataOut(e.DatagramB);
                }
            }
            catch (Exception Ex)
            {
                IntellectExtensions.Log(Ex);
            }
        }
        private void IQSMcastSoc_OnError(object sender, McastErrorEventArgs e)
        {
        }
        /// <summary>
        /// Copies exactly count bytes into a new array so that the delegate gets data of the right
        /// length, apart from buffer. If _UdpDataOut was never set, the call throws and the
        /// exception is logged.
        /// </summary>
        void onUdpReecive(byte[] buffer, int count)
        {
            byte[] sData = new byte[count];
            Array.Copy(buffer, sData, count);
            try
            {
                _UdpDataOut(sData);
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }
        /// <summary>
        /// On a failed connect the counter is left as it is, so the attempt still counts toward the
        /// limit in ConnectToStrategyServer.
        /// </summary>
        private void StratgyServerSoc_OnConnected(object sender, IpportConnectedEventArgs e)
        {
            if (e.StatusCode != 0)
            {
                return;
            }
            _reconnectionCount = 0;
            try
            {
                // Errors while building or sending the login are logged and do not leave the
                // handler; the connected message is still logged in finally.
                SendHello();
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
            finally
            {
                IntellectExtensions.Log("Connected To Strategy Server Host : " + StratgyServerSoc.RemoteHost + ":" + StratgyServerSoc.RemotePort.ToString());
            }
        }
        private void StratgyServerSoc_OnDataIn(object sender, IpportDataInEventArgs e)
        {
            try
            {
                // No null check: without a delegate from ConnectToStrategyServer the call throws
                // and is logged.
                _StrategyServerDataOut(e.TextB);
            }
            catch (Exception Ex)
            {
                IntellectExtensions.Log(Ex);
            }
        }
        private void StratgyServerSoc_OnDisconnected(object sender, IpportDisconnectedEventArgs e)
        {
            IntellectExtensions.Log("Disconnected From Strategy Server " + StratgyServerSoc.RemoteHost + ":" + StratgyServerSoc.RemotePort.ToString());
        }
        private void StratgyServerSoc_OnError(object sender, IpportErrorEventArgs e)
        {
        }
        private void SockCharts_OnConnected(object sender, IpportConnectedEventArgs e)
        {
            if (e.StatusCode != 0)
            {
                return;
            }
            // Resets the charts throttle, then asks the server for its last dates at once.
            _reconnectionCountCharts = 0;
            SendLastDatesRequest();
            IntellectExtensions.Log("Connected To Strategy Server Host : " + SockCharts.RemoteHost + ":" + SockCharts.RemotePort.ToString());
        }
        private void SockCharts_OnDataIn(object sender, IpportDataInEventArgs e)
        {
            try
            {
                _strategyDataOut(e.TextB);
            }
            catch (Exception Ex)
            {
                IntellectExtensions.Log(Ex);
            }
        }
        private void SockCharts_OnDisconnected(object sender, IpportDisconnectedEventArgs e)
        {
            IntellectExtensions.Log("Disconnected From Strategy Server " + SockCharts.RemoteHost + ":" + SockCharts.RemotePort.ToString());
        }
        private void SockCharts_OnError(object sender, IpportErrorEventArgs e)
        {
        }
        /// <summary>
        /// Request type 3 is a header followed by a one-field body; RequestLen holds the marshalled
        /// size of the body only. If the charts link is down, the bytes are built and dropped.
        /// </summary>
        internal void SendLastDatesRequest()
        {
            List<byte> _Data = new List<byte>();
            CommonTypes.EOD.TEODRequestHeaderRecord _HeaderRec;
            _HeaderRec.AccountType = 0;
            // The connection id is padded with spaces to 20 characters; a longer id is not cut.
            _HeaderRec.ConnectionId = _LogRecord.ConnectionID.PadRight(20).ToCharArray();
            _HeaderRec.FELength = _LogRecord.FEUserIDLength;
            _HeaderRec.FEUserID = _LogRecord.FEUserID;
            _HeaderRec.RequestLen = System.Runtime.InteropServices.Marshal.SizeOf(typeof(CommonTypes.EOD.TEODLastDateRequestRec));
            _HeaderRec.RequestType = 3;
            CommonTypes.EOD.TEODLastDateRequestRec _LastDateRequestRec;
            _LastDateRequestRec.Junk = 'A';
            _Data.AddRange((IntellectExtensions.ToByteArray(_HeaderRec)));
            _Data.AddRange(IntellectExtensions.ToByteArray(_LastDateRequestRec));
            if (this.isServerForChartsConnected)
            {
                SendToServerForCharts(_Data.ToArray());
            }
        }
        /// <summary>
        /// Login sent as RequestType 101 right after the strategy link connects. It goes straight
        /// to the socket.
        /// </summary>
        private void SendHello()
        {
            List<byte> _Data = new List<byte>();
            CommonTypes.EOD.TEODRequestHeaderRecord _HeaderRec;
            _HeaderRec.AccountType = 0;
            _HeaderRec.ConnectionId = _LogRecord.ConnectionID.PadRight(20).ToCharArray();
            _HeaderRec.FELength = _LogRecord.FEUserIDLength;
            _HeaderRec.FEUserID = _LogRecord.FEUserID;
            // As in SendLastDatesRequest, RequestLen counts only the body record that follows the
            // header.
            _HeaderRec.RequestLen = System.Runtime.InteropServices.Marshal.SizeOf(typeof(CommonTypes.EOD.LoginRequestRecord));
            _HeaderRec.RequestType = 101;
            CommonTypes.EOD.LoginRequestRecord _LoginReq;
            string ClientIP = GetIp();
            _LoginReq.ClientIPLen = (byte)ClientIP.Length;
            _LoginReq.ClientIP = ClientIP.PadRight(15).ToCharArray();
            _LoginReq.Dummy1 = 0;
            _LoginReq.Dummy2 = 0;
            _LoginReq.FEIDLength = _LogRecord.FEUserIDLength;
            _LoginReq.FEUserID = _LogRecord.FEUserID;
            _LoginReq.VersionLength = _LogRecord.VersionLength;
            _LoginReq.Version = _LogRecord.Version;
            _Data.AddRange((IntellectExtensions.ToByteArray(_HeaderRec)));
            _Data.AddRange(IntellectExtensions.ToByteArray(_LoginReq));

            if (this.isStrategyServerConnected)
            {
                StratgyServerSoc.Send(_Data.ToArray());
            }
        }
        /// <summary>
        /// Walks every address of the local host name and keeps the last IPv4 one, so with several
        /// adapters the address in the login depends on the order of the list; with no IPv4 address
        /// the result is null.
        /// </summary>
        private string GetIp()
        {
            string localIP = null;
            IPHostEntry host;
            host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    localIP = ip.ToString();
                }
            }
            return localIP;

        }
        /// <summary>
        /// The components container holds the four BribeNex components created in
        /// InitializeComponent, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.IQSSoc = new Ipport(this.components);
            this.IQSMcastSoc = new Mcast(this.components);
            this.StratgyServerSoc = new Ipport(this.components);
            this.SockCharts = new Ipport(this.components);
            this.SuspendLayout();
            this.IQSSoc.About = "";
            this.IQSSoc.OnConnected += new Ipport.OnConnectedHandler(this.IQSSoc_OnConnected);
            this.IQSSoc.OnDataIn += new Ipport.OnDataInHandler(this.IQSSoc_OnDataIn);
            this.IQSSoc.OnDisconnected += new Ipport.OnDisconnectedHandler(this.IQSSoc_OnDisconnected);
            this.IQSSoc.OnError += new Ipport.OnErrorHandler(this.IQSSoc_OnError);
            this.IQSMcastSoc.About = "";
            this.IQSMcastSoc.TimeToLive = 2;
            this.IQSMcastSoc.OnDataIn += new Mcast.OnDataInHandler(this.IQSMcastSoc_OnDataIn);
            this.IQSMcastSoc.OnError += new Mcast.OnErrorHandler(this.IQSMcastSoc_OnError);
            this.StratgyServerSoc.About = "";
            this.StratgyServerSoc.OnConnected += new Ipport.OnConnectedHandler(this.StratgyServerSoc_OnConnected);
            this.StratgyServerSoc.OnDataIn += new Ipport.OnDataInHandler(this.StratgyServerSoc_OnDataIn);
            this.StratgyServerSoc.OnDisconnected += new Ipport.OnDisconnectedHandler(this.StratgyServerSoc_OnDisconnected);
            this.StratgyServerSoc.OnError += new Ipport.OnErrorHandler(this.StratgyServerSoc_OnError);
            this.SockCharts.About = "";
            this.SockCharts.OnConnected += new Ipport.OnConnectedHandler(this.SockCharts_OnConnected);
            this.SockCharts.OnDataIn += new Ipport.OnDataInHandler(this.SockCharts_OnDataIn);
            this.SockCharts.OnDisconnected += new Ipport.OnDisconnectedHandler(this.SockCharts_OnDisconnected);
            this.SockCharts.OnError += new Ipport.OnErrorHandler(this.SockCharts_OnError);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(169, 49);
            this.Name = "Socks";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Socks";
            this.ResumeLayout(false);
        }
    }
}
