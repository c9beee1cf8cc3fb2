using System.Windows.Forms;
using System.Net.Sockets;
namespace FileTransfer {
    #region BufferedDataSession
    /// <summary>
    /// Remote-execution connection that forwards connection and output events to the owning
    /// IRexecHost when there is one.
    /// </summary>
    internal sealed class BufferedDataSession : AsyncConnection {
        #region fields
        private IRexecHost rexecHost;
        #endregion fields
        #region constructor
        public BufferedDataSession(object owner, object context) : base(context) {
            rexecHost = null;
            if(owner is IRexecHost) {
                rexecHost = (IRexecHost)owner;
            }
            try {
                // Port 512 is the default; a protocol error while setting it is ignored so
                // construction always completes.
                this.SetRemotePort(512);
            } catch (ProtocolException) {}
        }
        #endregion constructor
        #region methods
        public string ClearTarget() {
            return this.GetHostHeader();
        }
        public void SetTarget(string value) {
            this.SetHostHeader(value);
        }
        public string GetReadLimit() {
            return this.GetResponseHeader();
        }
        public void WriteLine(string value) {
            this.SetResponseHeader(value);
        }
        public override void NotifyConnected(int statusCode, string description) {
            if(rexecHost != null) {
                rexecHost.FireConnected(statusCode, description);
            }
        }
        public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra) {
            if(rexecHost != null) {
                rexecHost.FireConnectionStatus(connectionEvent, statusCode, description);
            }
        }
        public override void NotifyDisconnected(int statusCode, string description) {
            if(rexecHost != null) {
                rexecHost.FireDisconnected(statusCode, description);
            }
            // The request target is cleared on disconnect so the next connection starts with none.
            this.RequestTarget = "";
        }
        /// <summary>
        /// Data here is reported as stdout.
        /// </summary>
        public override void OnDataSent(byte[] text, bool endOfLine) {
            if(rexecHost != null) {
                rexecHost.FireStdout(text, endOfLine);
            }
        }
        /// <summary>
        /// Output is reported as stderr before base handling, so the host sees it even if the base
        /// call throws.
        /// </summary>
        public override void BufferOutgoing(byte[] text, bool endOfLine) {
            if(rexecHost != null) {
                rexecHost.FireStderr(text, endOfLine);
            }
            base.BufferOutgoing(text, endOfLine);
        }
        public override void FireError(int errorCode, string description) {
            if(rexecHost != null) {
                rexecHost.FireError(errorCode, description);
            }
        }
        #endregion methods
    }
    #endregion BufferedDataSession
}
