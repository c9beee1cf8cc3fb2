/*
 * Runs a TCP listener that accepts clients asynchronously and hands each client's incoming bytes
 * to callbacks. Setting Active to true binds the listener to PortNo and starts an accept loop.
 * Each accepted socket gets an AsyncConnectionContext, kept in f_ConnectedContexts keyed by
 * socket, and a receive loop that calls OnReadData, passing through the context's Sequencer when
 * InterceptType is set. OnConnect runs on accept, and OnDisconnect runs when a client errors or
 * closes. TcpServerAsyncSSL shares the listener, dictionary and callbacks, but wraps each socket
 * in an SslStream, performs a server handshake and reads through Begin/End calls.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using CoreFrameworkLibrary.Interfaces;

#endregion

namespace CoreFrameworkLibrary.Networking
{
    /// <summary>
    /// PortNo and the callbacks should be set before Active becomes true, because the accept and
    /// receive handlers read them on whatever thread completes each operation.
    /// </summary>
    public class TcpServerAsync : CoreClass
    {
        #region Constructors & Finalizers

        /// <summary>
        /// Chains to the parameterless constructor so the socket, the dictionary and the accept
        /// args exist before the port is stored.
        /// </summary>
        public TcpServerAsync(int PortNo) : this()
        {
            #region Function Parameters

            this.PortNo = PortNo;

            #endregion
        }

        public TcpServerAsync() : base(null, null)
        {
            #region Entry Logging

            #endregion

            // The listener socket is created here but bound only when Active becomes true, so
            // PortNo may be changed until then.
            f_Listenersocket = new Socket(
                AddressFamily.InterNetwork, // Internetwork IPv4 Only
                SocketType.Stream,
                ProtocolType.IP);

            f_ConnectedContexts = new ConcurrentDictionary<Socket, AsyncConnectionContext>();

            // A single SocketAsyncEventArgs is reused for every accept, and the handlers clear its
            // AcceptSocket after each one so the next AcceptAsync gets a fresh socket.
            ConnectEventArgs = new SocketAsyncEventArgs();
        }

        #endregion

        #region Declaration Section

        protected Socket f_Listenersocket;
        private SocketAsyncEventArgs ConnectEventArgs;
        protected ConcurrentDictionary<Socket, AsyncConnectionContext> f_ConnectedContexts;
        private int f_PortNo;

        /// <summary>
        /// Controls re-arming of the accept loop: the accept handlers post another AcceptAsync only
        /// while this is true.
        /// </summary>
        protected bool f_active;
        private Type f_InterceptType;
        private OnAsyncDataCallback f_OnReadData;
        private OnAsyncConnectionEvent f_OnConnect;
        private OnAsyncConnectionEvent f_OnDisconnect;

        #endregion

        #region Public Properties

        public int PortNo
        {
            get
            {
                #region Return Code

                #endregion

                return f_PortNo;
            }

            set
            {
                #region Entry Logging

                #endregion

                f_PortNo = value;
            }
        }

        public bool Active
        {
            get
            {
                #region Return Code

                #endregion

                return f_active;
            }

            set
            {
                #region Function Parameters

                bool b_active = value;

                #endregion

                #region Entry Logging

                #endregion

                // Only the false-to-true transition starts listening. Setting true while already
                // active changes nothing, and any false value runs the shutdown branch below.
                if (b_active == true && f_active == false)
                {
                    try
                    {
                        // Checked inside the try, so a missing port is logged and leaves the
                        // server inactive rather than throwing to the caller.
                        if (PortNo == 0)
                            throw new ArgumentOutOfRangeException(
                                "You must set the Listener Port No using the PortNo Property");

                        f_Listenersocket.Bind(new IPEndPoint(IPAddress.Any, PortNo));
                        // Allows a backlog of 100 pending connections waiting to be accepted.
                        f_Listenersocket.Listen(100);

                        ConnectEventArgs.Completed += this.ConnectEventArgs_Completed;
                        ConnectEventArgs.UserToken = f_Listenersocket;
                        // AcceptAsync returns false when a client was already waiting and the
                        // accept finished synchronously. Completed is not raised in that case, so
                        // the handler is called directly, with f_active set first so that its
                        // finally block posts the next accept.
                        if (!f_Listenersocket.AcceptAsync(ConnectEventArgs))
                        {
                            f_active = true;
                            ConnectEventArgs_Completed(f_Listenersocket, ConnectEventArgs);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.WriteLog(this.ToString() + "->Exception Encountered in Function :" + e.Message,
                            LogType.Exception);
                        // Any failure in Bind, Listen or the first accept leaves f_active false
                        // through the assignment at the end.
                        b_active = false;
                    }
                }
                else if (!b_active)
                {
                    try
                    {
                        // Closing each client socket ends its pending receive, and that receive's
                        // handler then runs its own disconnect path.
                        foreach (AsyncConnectionContext context in f_ConnectedContexts.Values)
                        {
                            if (context.ConnectedSocket != null)
                            {
                                context.ConnectedSocket.Close(); // Close active connections
                            }
                        }

                        f_ConnectedContexts.Clear();


                        // Detaching the handler before disposing the args keeps a late accept
                        // completion from reaching ConnectEventArgs_Completed.
                        ConnectEventArgs.Completed -= this.ConnectEventArgs_Completed;
                        ConnectEventArgs.Dispose();

                        f_Listenersocket.Close(2000);
                    }
                    catch (Exception e)
                    {
                        Logger.WriteLog(this.ToString() + "->Exception Encountered in Function :" + e.Message,
                            LogType.Exception);
                    }
                }

                // Records the outcome: true only when activation ran without an exception, and
                // false after any shutdown or failed start.
                f_active = b_active;
            }
        }

        #endregion

        #region Finalizers

        ~TcpServerAsync()
        {
            #region Entry Logging

            #endregion

            // Stopping here closes the listener and all client sockets if the caller never set
            // Active to false.
            Active = false;
        }

        #endregion

        #region Implementing Methods

        /// <summary>
        /// Handles one finished accept, whether raised by Completed or called directly after a
        /// synchronous AcceptAsync. It registers the client and starts its first receive, and it
        /// always re-arms the accept in finally.
        /// </summary>
        protected virtual void ConnectEventArgs_Completed(object Sender, SocketAsyncEventArgs e)
        {
            #region Function Parameters

            SocketAsyncEventArgs receiveSendEventArgs;

            #endregion

            #region Function Body

            try
            {
                #region Function Precondition

                // A failed accept closes its socket and returns, and the finally block still posts
                // the next accept.
                if (e.SocketError != SocketError.Success)
                {
                    e.AcceptSocket.Close();
                    return;
                }

                #endregion

                receiveSendEventArgs = new SocketAsyncEventArgs();
                receiveSendEventArgs.AcceptSocket = e.AcceptSocket;

                AsyncConnectionContext context = new AsyncConnectionContext();
                // Each client gets its own 8192-byte buffer, which this SocketAsyncEventArgs
                // reuses for every receive on that connection.
                context.Buffer = new Byte[8192];
                context.ReceiveEventArgs = receiveSendEventArgs;

                if (InterceptType != null)
                {
                    // InterceptType must name a ConnectionIntercept type with a public
                    // parameterless constructor. A new instance is made per connection, and the
                    // sequencer buffer is sized to twice the receive buffer: 2 × 8192 = 16384
                    // bytes.
                    context.Intercept = (ConnectionIntercept)Activator.CreateInstance(InterceptType);
                    context.FetchSequencer();
                    context.Sequencer.SetBufferSize((context.Buffer.Length * 2));
                }

                receiveSendEventArgs.SetBuffer(context.Buffer, 0, context.Buffer.Length);
                receiveSendEventArgs.Completed += receiveSendEventArgs_Completed;

                context.ConnectedSocket = receiveSendEventArgs.AcceptSocket;
                receiveSendEventArgs.UserToken = context;

                // The client is registered before OnConnect runs, so the callback already sees it
                // in TotalConnections and the indexer.
                f_ConnectedContexts[context.ConnectedSocket] = context;

                #region Call OnConnect

                if (OnConnect != null)
                {
                    // Exceptions from the callback are logged and do not stop the connection from
                    // receiving.
                    try
                    {
                        OnConnect(context);
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteLog(this.ToString() + "-> OnConnect Callback Exception :" + exception.Message,
                            LogType.Exception);
                    }
                }

                #endregion

                // A synchronous receive raises no Completed event, so the handler is invoked
                // directly with the same args.
                if (!context.ConnectedSocket.ReceiveAsync(receiveSendEventArgs))
                    receiveSendEventArgs_Completed(context.ConnectedSocket, receiveSendEventArgs);
            }
            catch (Exception exp)
            {
                Logger.WriteLog(
                    this.ToString() + "->Exception Encountered in Function ConnectEventArgs_Completed: " + exp.Message,
                    LogType.Exception);
            }
            finally
            {
                // AcceptSocket must be null before the args are reused, or AcceptAsync would be
                // handed the socket that is already connected to this client.
                e.AcceptSocket = null;
                if (f_active)
                {
                    // Each synchronous completion calls this method again from inside its own
                    // finally, so a burst of waiting clients is handled by nested calls.
                    if (!f_Listenersocket.AcceptAsync(e))
                        ConnectEventArgs_Completed(f_Listenersocket, e);
                }
            }

            #endregion
        }

        /// <summary>
        /// Handles one finished receive for a client, taking the context from UserToken. Errors and
        /// zero-byte reads remove the client and return without posting another receive, while data
        /// is delivered and the finally block posts the next receive.
        /// </summary>
        private void receiveSendEventArgs_Completed(object sender, SocketAsyncEventArgs receiveSendEventArgs)
        {
            AsyncConnectionContext context = (AsyncConnectionContext)receiveSendEventArgs.UserToken;

            try
            {
                #region function code

                // On a socket error the client is dropped from the dictionary, OnDisconnect gets
                // the context, and then the socket is closed and the args disposed.
                if (receiveSendEventArgs.SocketError != SocketError.Success)
                {
                    AsyncConnectionContext x;
                    f_ConnectedContexts.TryRemove(receiveSendEventArgs.AcceptSocket, out x);

                    #region Call OnReceive

                    if (OnDisconnect != null)
                    {
                        try
                        {
                            OnDisconnect(context);
                            x = null;
                        }
                        catch (Exception e)
                        {
                            Logger.WriteLog(this.ToString() + "-> OnReceive Callback Exception :" + e.Message,
                                LogType.Exception);
                        }
                    }

                    #endregion

                    receiveSendEventArgs.AcceptSocket.Close();
                    receiveSendEventArgs.AcceptSocket = null;
                    receiveSendEventArgs.Dispose();
                    return;
                }

                // Disconnect(false) runs before OnDisconnect, so the callback sees a socket that
                // is already disconnected; the args are then disposed and no further receive is
                // posted.
                if (receiveSendEventArgs.BytesTransferred <= 0)
                {
                    // Zero Length means client socket disconnect

                    AsyncConnectionContext x;
                    f_ConnectedContexts.TryRemove(receiveSendEventArgs.AcceptSocket, out x);
                    receiveSendEventArgs.AcceptSocket.Disconnect(false);

                    #region Call OnReceive

                    if (OnDisconnect != null)
                    {
                        try
                        {
                            OnDisconnect(context);
                        }
                        catch (Exception e)
                        {
                            Logger.WriteLog(this.ToString() + "-> OnReceive Callback Exception :" + e.Message,
                                LogType.Exception);
                        }
                    }

                    #endregion

                    receiveSendEventArgs.AcceptSocket.Close();
                    receiveSendEventArgs.AcceptSocket = null;
                    receiveSendEventArgs.Dispose();
                    return;
                }
            }
            catch (Exception e)
            {
                Logger.WriteLog(this.ToString() + "->Exception Encountered in Function: " + e.Message,
                    LogType.Exception);
            }

            #endregion

            try
            {
                #region Handle Read Data :The normal traffic

                // When no OnReadData is set, received bytes are dropped, but the receive loop
                // still continues through the finally block.
                if (OnReadData != null)
                {
                    try
                    {
                        #region Get a valid Message Packet

                        if (context.Sequencer != null)
                        {
                            UInt32 n_size = 0;

                            // Raw bytes go to the sequencer first, and the loop then calls
                            // OnReadData once for each packet it reports as valid. One read can
                            // therefore produce zero, one or several callbacks, each with that
                            // packet's size.
                            context.Sequencer.ProcessPacket(receiveSendEventArgs.Buffer, (uint)receiveSendEventArgs.BytesTransferred);

                            while (context.Sequencer.IsValidPacket)
                            {
                                byte[] validBuffer = context.Sequencer.GetValidPacket(out n_size);
                                OnReadData(context, validBuffer, (int)n_size);
                            }
                        }
                        else
                        {
                            // Without a sequencer the callback gets the shared receive buffer and
                            // the byte count. The next receive, posted in finally, refills that
                            // buffer, so the data must be used or copied before the callback
                            // returns.
                            OnReadData(context, receiveSendEventArgs.Buffer, receiveSendEventArgs.BytesTransferred);
                        }

                        #endregion
                    }
                    catch (Exception e)
                    {
                        Logger.WriteLog(
                            ToString() + "->Exception Encountered in Read Data Callback : Traffic Lost :" + e.Message,
                            LogType.Exception);
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
                Logger.WriteLog("TcpListenServer: Callback -> Abort" + e.Message + Environment.NewLine
                    + "Close Socket ID: \n" + context.ConnectedSocket.RemoteEndPoint,
                    LogType.Exception);
            }
            finally
            {
                if (context.ConnectedSocket != null)
                {
                    // Another receive is posted only while the socket is still connected, and a
                    // synchronous completion re-enters this handler directly.
                    if (context.ConnectedSocket.Connected)
                    {
                        if (!context.ConnectedSocket.ReceiveAsync(receiveSendEventArgs))
                            receiveSendEventArgs_Completed(context.ConnectedSocket, receiveSendEventArgs);
                    }
                }
            }
        }

        #endregion

        #region Public Members

        public Type InterceptType
        {
            get
            {
                #region Return Code

                #endregion

                return f_InterceptType;
            }

            set
            {
                #region Function Parameters

                var value_ = value;

                #endregion

                #region Entry Logging

                #endregion

                f_InterceptType = value_;
            }
        }

        public OnAsyncDataCallback OnReadData
        {
            get
            {
                #region Return Code

                #endregion

                return f_OnReadData;
            }

            set
            {
                #region Function Parameters

                var value_ = value;

                #endregion

                #region Entry Logging

                #endregion

                f_OnReadData = value_;
            }
        }

        public OnAsyncConnectionEvent OnConnect
        {
            get
            {
                #region Return Code

                #endregion

                return f_OnConnect;
            }

            set
            {
                #region Function Parameters

                var value_ = value;

                #endregion

                #region Entry Logging

                #endregion

                f_OnConnect = value_;
            }
        }

        public OnAsyncConnectionEvent OnDisconnect
        {
            get
            {
                #region Return Code

                #endregion

                return f_OnDisconnect;
            }

            set
            {
                #region Function Parameters

                var value_ = value;

                #endregion

                #region Entry Logging

                #endregion

                f_OnDisconnect = value_;
            }
        }

        /// <summary>
        /// Copies the current values into an array on every call. The order follows the
        /// dictionary's enumeration rather than connection order, and an index outside 0 to
        /// TotalConnections-1 throws IndexOutOfRangeException.
        /// </summary>
        public AsyncConnectionContext this[int Index]
        {
            get
            {
                #region function code

                #region Function Body

                return f_ConnectedContexts.Values.ToArray()[Index];

                #endregion

                #endregion
            }
        }

        public int TotalConnections
        {
            get
            {
                #region function code

                #region Function Body

                return f_ConnectedContexts.Count;

                #endregion

                #endregion
            }
        }

        #endregion
    }

    /// <summary>
    /// Uses the same accept loop as the base class, but each client goes through a TLS handshake
    /// with f_Certificate and is read through an SslStream instead of SocketAsyncEventArgs.
    /// </summary>
    public class TcpServerAsyncSSL : TcpServerAsync
    {
        private X509Certificate f_Certificate;

        /// <summary>
        /// Runs the base parameterless constructor, so PortNo must be set through the property
        /// before Active is set to true.
        /// </summary>
        public TcpServerAsyncSSL(X509Certificate Certificate)
        {
            f_Certificate = Certificate;
        }

        // Override the Connect Event Args Completed Method..

        protected override void ConnectEventArgs_Completed(object Sender, SocketAsyncEventArgs e)
        {
            #region Function Parameters

            #endregion

            #region Function Body

            try
            {
                #region Function Precondition

                if (e.SocketError != SocketError.Success)
                {
                    e.AcceptSocket.Close();
                    return;
                }

                #endregion

                // The SSL context gets no ReceiveEventArgs; reads go through sslStream into
                // context.Buffer instead.
                AsyncConnectionContextSSL context = new AsyncConnectionContextSSL();
                context.Buffer = new Byte[8192];

                if (InterceptType != null)
                {
                    context.Intercept = (ConnectionIntercept)Activator.CreateInstance(InterceptType);
                    context.FetchSequencer();
                    context.Sequencer.SetBufferSize((context.Buffer.Length * 2));
                }

                context.ConnectedSocket = e.AcceptSocket;

                f_ConnectedContexts[context.ConnectedSocket] = context;

                #region Call OnConnect

                // OnConnect fires as soon as the socket is accepted, before the TLS handshake has
                // started or succeeded.
                if (OnConnect != null)
                {
                    try
                    {
                        OnConnect(context);
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteLog(this.ToString() + "-> OnConnect Callback Exception :" + exception.Message,
                            LogType.Exception);
                    }
                }

                #endregion

                // The TcpClient only supplies a NetworkStream over the accepted socket for the
                // SslStream, and false means that closing the SslStream also closes that inner
                // stream.
                TcpClient client = new TcpClient();
                client.Client = context.ConnectedSocket;

                context.sslStream = new SslStream(client.GetStream(), false);

                // The handshake runs asynchronously. It requests no client certificate, allows TLS
                // 1.0, 1.1 or 1.2 and checks certificate revocation, and AuthenticateComplete
                // receives the context as AsyncState.
                context.sslStream.BeginAuthenticateAsServer(f_Certificate, false,
                    SslProtocols.Tls
                    | SslProtocols.Tls11 | SslProtocols.Tls12, true, new AsyncCallback(this.AuthenticateComplete),
                    context);
            }
            catch (Exception exp)
            {
                Logger.WriteLog(
                    this.ToString() + "->Exception Encountered in Function ConnectEventArgs_Completed: " + exp.Message,
                    LogType.Exception);
            }
            finally
            {
                // As in the base handler, the args are cleared and the next accept is posted
                // whatever happened to this client.
                e.AcceptSocket = null;
                if (f_active)
                {
                    if (!f_Listenersocket.AcceptAsync(e))
                        ConnectEventArgs_Completed(f_Listenersocket, e);
                }
            }

            #endregion
        }

        /// <summary>
        /// EndAuthenticateAsServer throws on a failed handshake, and the catch then closes the
        /// client. Only a completed, authenticated handshake leads to the first BeginRead.
        /// </summary>
        private void AuthenticateComplete(IAsyncResult Result)
        {
            #region Function Parameters

            AsyncConnectionContextSSL context = Result.AsyncState as AsyncConnectionContextSSL;

            #endregion

            #region Function Begin

            try
            {
                if (context.sslStream.IsAuthenticated)
                {
                    context.sslStream.EndAuthenticateAsServer(Result);
                }
                else
                {
                    context.sslStream.EndAuthenticateAsServer(Result);
                    CloseSslContext(context);
                    return;
                }
            }
            catch (Exception e)
            {
                Logger.WriteLog(
                    this.ToString() + "-> Authenticate Exception " + context.ConnectedSocket.RemoteEndPoint + "\n" +
                    e.Message, LogType.Exception);

                CloseSslContext(context);
                return;
            }

            try
            {
                if (context.ConnectedSocket != null && context.sslStream != null && context.ConnectedSocket.Connected)
                {
                    context.sslStream.BeginRead(context.Buffer, 0, context.Buffer.Length,
                        new AsyncCallback(this.ReadComplete), context);
                }
            }
            catch (Exception e)
            {
                Logger.WriteLog("-> Initial Read Exception :" + e.Message, LogType.Exception);
            }

            #endregion Function Body
        }

        /// <summary>
        /// Completes one SslStream read and posts the next. A disconnected socket, a zero-byte read
        /// or any exception ends the client instead.
        /// </summary>
        private void ReadComplete(IAsyncResult Result)
        {
            #region Function Parameters

            int n_readBytes = 0;
            AsyncConnectionContextSSL context = Result.AsyncState as AsyncConnectionContextSSL;

            #endregion

            #region Function Body

            try
            {
                // This check comes before EndRead, so a socket already seen as disconnected is
                // torn down without finishing the read.
                if (!context.ConnectedSocket.Connected)
                {
                    #region function code

                    AsyncConnectionContext x;
                    f_ConnectedContexts.TryRemove(context.ConnectedSocket, out x);

                    #region Call OnReceive

                    if (OnDisconnect != null)
                    {
                        try
                        {
                            OnDisconnect(context);
                            x = null;
                        }
                        catch (Exception e)
                        {
                            Logger.WriteLog(this.ToString() + "-> OnReceive Callback Exception :" + e.Message,
                                LogType.Exception);
                        }
                    }

                    #endregion

                    context.ConnectedSocket.Close();
                    context.ConnectedSocket = null;
                    context.sslStream.Close();
                    context.sslStream.Dispose();

                    return;

                    #endregion Function body
                }

                n_readBytes = context.sslStream.EndRead(Result);

                // Zero decrypted bytes marks the end of the stream: the socket is disconnected,
                // and OnDisconnect runs before the entry is removed.
                if (n_readBytes == 0)
                {
                    // Zero Length means client socket disconnect

                    context.ConnectedSocket.Disconnect(false);

                    #region Call OnReceive

                    if (OnDisconnect != null)
                    {
                        try
                        {
                            OnDisconnect(context);
                        }
                        catch (Exception e)
                        {
                            Logger.WriteLog(this.ToString() + "-> OnReceive Callback Exception :" + e.Message,
                                LogType.Exception);
                        }
                    }
                    #endregion
                    AsyncConnectionContext x;
                    f_ConnectedContexts.TryRemove(context.ConnectedSocket, out x);
                    context.ConnectedSocket.Close();
                    context.ConnectedSocket = null;
                    context.sslStream.Close();
                    return;
                }
            }
            catch (Exception e)
            {
                Logger.WriteLog(this.ToString() + "->Exception Encountered in Function: " + e.Message,
                    LogType.Exception);
                CloseSslContext(context);
                return;
            }

            #endregion

            try
            {
                #region Handle Read Data :The normal traffic

                if (OnReadData != null)
                {
                    try
                    {
                        #region Get a valid Message Packet

                        if (context.Sequencer != null)
                        {
                            UInt32 n_size = 0;

                            // Only the first n_readBytes of context.Buffer are valid; any bytes
                            // past that are left over from earlier reads.
                            context.Sequencer.ProcessPacket(context.Buffer, (uint)n_readBytes);

                            while (context.Sequencer.IsValidPacket)
                            {
                                byte[] validBuffer = context.Sequencer.GetValidPacket(out n_size);
                                OnReadData(context, validBuffer, (int)n_size);
                            }
                        }
                        else
                        {
                            // As in the base class, context.Buffer is overwritten by the next
                            // BeginRead posted in finally.
                            OnReadData(context, context.Buffer, n_readBytes);
                        }
                        #endregion
                    }
                    catch (Exception e)
                    {
                        Logger.WriteLog(
                            ToString() + "->Exception Encountered in Read Data Callback : Traffic Lost :" + e.Message,
                            LogType.Exception);
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
                Logger.WriteLog("TcpListenServer: Callback -> Abort" + e.Message + Environment.NewLine
                    + "Close Socket ID: \n" + context.ConnectedSocket.RemoteEndPoint,
                    LogType.Exception);
            }
            finally
            {
                try
                {
                    // The next read is posted only while the socket and stream are present and the
                    // socket is connected, so a client closed during OnReadData stops the loop
                    // here.
                    if (context.ConnectedSocket != null && context.sslStream != null &&
                        context.ConnectedSocket.Connected)
                    {
                        context.sslStream.BeginRead(context.Buffer, 0, context.Buffer.Length,
                            new AsyncCallback(this.ReadComplete), context);
                    }
                }
                catch (Exception e)
                {
                    Logger.WriteLog("-> Consequant Read Exception :" + e.Message, LogType.Exception);
                }
            }
        }

        /// <summary>
        /// Tears down an SSL client only once: the socket is copied into a local and
        /// ConnectedSocket is nulled, so a second call for the same context returns at the null
        /// check.
        /// </summary>
        private void CloseSslContext(AsyncConnectionContextSSL context)
        {
            Socket socket = context.ConnectedSocket;
            if (socket == null)
                return;

            AsyncConnectionContext x;
            // The entry is removed by socket key before OnDisconnect runs, so the callback no
            // longer sees the client in TotalConnections.
            f_ConnectedContexts.TryRemove(socket, out x);

            if (OnDisconnect != null)
            {
                try
                {
                    OnDisconnect(context);
                }
                catch (Exception e)
                {
                    Logger.WriteLog(this.ToString() + "-> OnDisconnect Callback Exception :" + e.Message,
                        LogType.Exception);
                }
            }

            context.ConnectedSocket = null;
            if (context.sslStream != null)
                context.sslStream.Close();
            socket.Close();
        }
    }
}
