/*
 * Holds the per-connection state for an asynchronous socket server: the socket, its receive
 * arguments and buffer, and an optional intercept whose packet sequencer is adopted on demand.
 * Plain sends go straight to the socket under a per-instance lock. The SSL subclass instead writes
 * through an SslStream and can first wrap each payload as a binary WebSocket frame.
 */
using System;
using System.Net.Sockets;
using System.Net.Security;
using CoreFrameworkLibrary.Interfaces;

namespace CoreFrameworkLibrary.Networking
{
    public class AsyncConnectionContext : CoreClass
    {
        #region "Private definitions"
        /// <summary>
        /// Serializes WriteData so only one Send runs at a time on this context.
        /// </summary>
        private object thislock;
        private Socket FConnectedSocket;
        private SocketAsyncEventArgs FReceiveEventArgs;        
        private Byte[] FBUffer;
        private ConnectionIntercept FIntercept;
        private NetworkPacketSequencer FSequencer;
        #endregion

        #region "Properties"
        public Socket ConnectedSocket 
        {
            get { return FConnectedSocket; }
            set { FConnectedSocket = value; } 
        }
        public SocketAsyncEventArgs ReceiveEventArgs 
        {
            get { return FReceiveEventArgs; }
            set { FReceiveEventArgs = value; } 
        }
        public byte[] Buffer
        {
            get { return FBUffer; }
            set { FBUffer = value; }
        }
        public ConnectionIntercept Intercept
        {
            get { return FIntercept; }
            set { FIntercept = value; }
        }
        public NetworkPacketSequencer Sequencer
        {
            get { return FSequencer; }
            private set { FSequencer = value; }
        }
        #endregion

        #region "Methods"
        public int WriteData(Byte[] data)
        {
            lock (thislock)
            {
                return ConnectedSocket.Send(data);
            }
        }
        public void FetchSequencer()
        {
            // Once a sequencer is adopted it is kept, and later calls never replace it, even if
            // the intercept changes.
            if (Sequencer != null) return;

            // Sequencer stays null when there is no intercept or the intercept does not ask for
            // sequencing.
            if ((Intercept != null) && (Intercept.UsePacketSequencer)) Sequencer = Intercept.PacketSequencer;
        }
        #endregion

        public AsyncConnectionContext() : base(null)
        {
            thislock = new object();
        }

    }

    public class AsyncConnectionContextSSL : AsyncConnectionContext
    {
        private Object locker;

        internal SslStream sslStream = null;

        /// <summary>
        /// Only its presence is checked here: when non-null, Send wraps every payload as a final
        /// binary WebSocket frame.
        /// </summary>
        public WebSocketWrapper.RFC_6455 WsWrapper;

        public int Send(byte[] Data)
        {
            int TotalWritten = 0;
            // Returns 0 without writing when the data, socket, connection or stream is missing.
            if (Data == null) return TotalWritten; 
            if (ConnectedSocket == null) return TotalWritten; 
            if (!ConnectedSocket.Connected) return TotalWritten; 
            if (sslStream == null) return TotalWritten; 

            if (WsWrapper != null)
            {
                Data = WebSocketWrapper.RFC_6455.GetWrappedData(Data, WebSocketWrapper.OPCODE_DType.FIN_OPCODE_BIN);
            }

            // Counted after wrapping, so the result includes the WebSocket frame header bytes. It
            // is returned even when the write below throws, because that exception is discarded.
            TotalWritten = Data.Length;

            try 
            {
                // This lock is separate from the base class lock, so Send and WriteData do not
                // block each other.
                lock (locker)
                {
                    sslStream.Write(Data);
                }
            }
            catch 
            {
               
            }

            return TotalWritten;
        }

        public AsyncConnectionContextSSL()
            : base()
        {
            locker = new object();
        }
    }

}
