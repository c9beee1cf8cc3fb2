using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Net;

namespace FileTransfer
{
    class TcpSocketClient : BufferedSocketChannel, ISocketConnection
    {
        internal TcpSocketClient (TraceRecorder owner, Socket socket, object state) : base(owner, socket, state)
        {
            DNSLookupHost = null;
            HostAddr = null;
            mHostname = "";
            mPort = 0;
            DNSLookupBind = null;
            BindAddr = null;
            mIPV6 = false;
            mBindName = "";
            mBindPort = 0;
            // On versions 6 and up the buffer sizes default to 0, the system default; below that
            // they start at 64 KB.
            mRecvBuf = ((TextConstants.GetOsMajorVersion() >= 6) ? 0 : (64 * 1024));
            mSendBuf = ((TextConstants.GetOsMajorVersion() >= 6) ? 0 : (64 * 1024));
            mLingerOn = true;
            mLinger = 0;
            mDebug = false;
            mKeepAlive = false;
            mKeepAliveTimeout = 0;
            mKeepAliveInterv = 0;
            mConnecting = false;
            ReceiveCB = new AsyncCallback (ReceiveCompleted);
            DNSLookupBindCB = new WaitCallback (DNSLookupBindCompleted);
            DNSLookupHostCB = new WaitCallback (DNSLookupHostCompleteted);
            WriteReadyCB = new WaitCallback (WaitWriteReady);
            BeginConnectCB = new WaitCallback (BeginConnectCBM);
        }

        private object DNSLookupHost;
        private IPAddress HostAddr;
        private string mHostname;
        private int mPort;
        private object DNSLookupBind;
        private IPAddress BindAddr;
        private bool mIPV6;
        private string mBindName;
        private int mBindPort;
        private int mRecvBuf;
        private int mSendBuf;
        private bool mLingerOn;
        private int mLinger;
        private bool mDebug;
        private bool mKeepAlive;
        private int mKeepAliveTimeout;
        private int mKeepAliveInterv;
        private bool mConnecting;
        private AsyncCallback ReceiveCB;
        private WaitCallback DNSLookupHostCB;
        private WaitCallback DNSLookupBindCB;
        private WaitCallback WriteReadyCB;
        private WaitCallback BeginConnectCB;

        public string RemoteHost()
        {
            lock (engineLock) {
                if (ActiveSocket != null && ActiveSocket.RemoteEndPoint != null) {
                    try {
                        return ((IPEndPoint)ActiveSocket.RemoteEndPoint).Address.ToString();
                    }
                    catch (Exception e) {
                        throw new ProtocolException (e);
                    }
                }
                return mHostname;
            }
        }

        public void RemoteHost (string name)
        {
            lock (engineLock) {
                // Peer and local settings can be changed only while no socket exists.
                if (ActiveSocket != null) throw new ProtocolException (101, "_");
                mHostname = (name == null) ? "" : name;
                HostAddr = null;
                // TryParse sets HostAddr to null on failure, so a failed parse leaves no partial
                // address.
                if (mHostname.Length > 0 && !IPAddress.TryParse (mHostname, out HostAddr)) {
                    HostAddr = null;
                    // A new token object for each lookup; the callback works only if its token is
                    // still the current one.
                    DNSLookupHost = new object ();
                    try {
                        Owner.ResetState ();
                        ThreadPool.QueueUserWorkItem(DNSLookupHostCB, DNSLookupHost);
                        while ((HostAddr == null) && (Owner.Pending == null)) Owner.WaitRemaining ();
                    }
                    finally {
                        DNSLookupHost = null;
                    }
                }
            }
        }

        public int RemotePort()
        {
            lock (engineLock) {
                if (ActiveSocket != null && ActiveSocket.RemoteEndPoint != null) {
                    try {
                        return ((IPEndPoint)ActiveSocket.RemoteEndPoint).Port;
                    }
                    catch (Exception e) {
                        throw new ProtocolException (e);
                    }
                }
                return mPort;
            }
        }

        /**
         * @brief Set peer's port number.
         * @param p = port number being set
         */
        public void RemotePort (int p)
        {
            lock (engineLock) {
                if (ActiveSocket != null) throw new ProtocolException (100, "_");
                mPort = p;
            }
        }

        /**
         * @brief Get local host's name to use when connecting.
         * @returns string containing name
         */
        public string LocalHost()
        {
            lock (engineLock) {
                if (ActiveSocket != null && ActiveSocket.LocalEndPoint != null) {
                    try {
                        return ((IPEndPoint)ActiveSocket.LocalEndPoint).Address.ToString();
                    }
                    catch (Exception e) {
                        throw new ProtocolException (e);
                    }
                }
                // Without a set local name, the machine's host name is returned.
                if (mBindName.Length > 0) return mBindName;
                return Dns.GetHostName();
            }
        }

        /**
         * @brief Set whether to use IPv6 addressing for outgoing packets.
         * @param b = whether to use IPv6 addressing
         */
        public void PreferIPv6 (bool b)
        {
            mIPV6 = b;
        }

        /**
         * @brief Return whether to use IPv6 addressing for outgoing packets.
         * @returns whether to use IPv6 addressing
         */
        public bool PreferIPv6 ()
        {
            return mIPV6;
        }

        /**
         * @brief Set local host's name to use when connecting.
         * @param n = name of local host to use, or empty string
         */
        public void LocalHost (string n)
        {
            lock (engineLock) {
                if (ActiveSocket != null) throw new ProtocolException (1119, "_");
                if (n == null) n = "";
                mBindName = n;
                BindAddr = null;
                if (mBindName.Length > 0 && !IPAddress.TryParse (mBindName, out BindAddr)) {
                    DNSLookupBind = new object ();
                    try {
                        Owner.ResetState ();
                        ThreadPool.QueueUserWorkItem(DNSLookupBindCB, DNSLookupBind);
                        while ((BindAddr == null) && (Owner.Pending == null)) Owner.WaitRemaining ();
                    }
                    finally {
                        DNSLookupBind = null;
                    }
                }
            }
        }

        /**
         * @brief Get local host's socket number to use when connecting.
         * @returns socket number
         */
        public int LocalPort ()
        {
            lock (engineLock) {
                if (ActiveSocket != null && ActiveSocket.LocalEndPoint != null) {
                    try {
                        return ((IPEndPoint)ActiveSocket.LocalEndPoint).Port;
                    }
                    catch (Exception e) {
                        throw new ProtocolException (e);
                    }
                }
                return mBindPort;
            }
        }

        /**
         * @brief Set local host's socket number to use when connecting.
         * @param p = port being set (0: don't bind to a specific port)
         */
        public void LocalPort (int p)
        {
            lock (engineLock) {
                if (ActiveSocket != null) throw new ProtocolException (106, "_");
                mBindPort = p;
            }
        }

        /**
         * @brief Change data receive buffer size.
         * @param n = new buffer size (0: system default); applied to a connected socket if above 2048
         */
        public void ReceiveBufferSize (int n)
        {
            lock (engineLock) {
                // Applies to a connected socket only above 2048; the value is stored either way
                // and used by SetupSock on the next connect.
                if ((ActiveSocket != null) && ActiveSocket.Connected && (n > 2048)) {
                    try {
                        ActiveSocket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, n);
                    } catch { }
                }
                mRecvBuf = n;
            }
        }
        public int ReceiveBufferSize ()
        {
            lock (engineLock) {
                return mRecvBuf;
            }
        }

        /**
         * @brief Change data send buffer size.
         * @param n = new buffer size (0: system default); applied to a connected socket if above 2048
         */
        public void SendBufferSize (int n) {
            lock (engineLock) {
                if ((ActiveSocket != null) && ActiveSocket.Connected && (n > 2048)) {
                    try {
                        ActiveSocket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.SendBuffer, n);
                    } catch { }
                }
                mSendBuf = n;
            }
        }
        public int SendBufferSize ()
        {
            lock (engineLock) {
                return mSendBuf;
            }
        }

        /**
         * @brief Change the socket's out-of-band inline option.
         * @param b = true: enable option; false: disable option
         */
        public void ExclusiveAddress (bool b) {
            string s;

            lock (engineLock) {
                if (this.IsReadPending ()) try {
                        ActiveSocket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.OutOfBandInline, b ? 1 : 0);
                    } catch (Exception e) {
                        s = "_" + e.Message;
                        throw new ProtocolException (202, s);
                    }
            }
        }

        /**
         * @brief Get out-of-band inline mode.
         * @returns true if enabled, else false
         */
        public bool OutOfBandInline ()
        {
            lock (engineLock) {
                if (this.IsReadPending ()) {
                    return ((int)ActiveSocket.GetSocketOption (SocketOptionLevel.Socket, SocketOptionName.OutOfBandInline) != 0);
                }
            }
            return false;
        }

        /**
         * @brief Change linger mode.
         * @param b = true: linger with linger time in seconds (0: 'close()' does not block, send in background)
         *            false: linger with zero time (send RST on close())
         */
        public void LingerEnabled (bool b) {
            lock (engineLock) {
                if ((ActiveSocket != null) && ActiveSocket.Connected) {
                    try {
                        LingerOption opt = null;
                        if (b) {
                            // Enabled with a time of 0 means linger off, so close returns at once
                            // and sends in the background; disabled means linger with 0 seconds,
                            // which resets the connection on close.
                            if (mLinger == 0)
                                opt = new LingerOption (false, 0);
                            else
                                opt = new LingerOption (true, mLinger);
                        } else
                            opt = new LingerOption (true, 0);
                        ActiveSocket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.Linger, opt);
                    } catch { }
                }
                mLingerOn = b;
            }
        }
        public bool Linger ()
        {
            lock (engineLock) {
                return mLingerOn;
            }
        }

        /**
         * @brief Change linger time.
         * @param n = new linger time
         */
        public void LingerTime (int n)
        {
            mLinger = n;
            // Reapplies the current linger mode so a new time takes effect on a connected socket.
            LingerEnabled (mLingerOn);
        }
        public int LingerTime ()
        {
            lock (engineLock) {
                return mLinger;
            }
        }

        /**
         * @brief Set keep-alive mode.  Uses the keep-alive time and interval if either is set.
         * @param b = true: keep-alive on; false: keep-alive off
         */
        public void KeepAlive (bool b) {
            lock (engineLock) {
                if ((ActiveSocket != null) && ActiveSocket.Connected) {
                    try {
                        // Custom times need the IOControl; plain on or off uses the socket option.
                        if (b && ((mKeepAliveTimeout > 0) || (mKeepAliveInterv > 0))) {
                            byte[] parms = new byte[12];
                            BitConverter.GetBytes ((uint)1).CopyTo (parms, 0);
                            // Keep-alive values are sent as three unsigned ints: on, idle time in
                            // ms (default 7200000, two hours) and interval in ms (default 1000,
                            // one second).
                            BitConverter.GetBytes ((uint)((mKeepAliveTimeout <= 0) ? 7200000 : mKeepAliveTimeout)).CopyTo (parms, 4);
                            BitConverter.GetBytes ((uint)((mKeepAliveInterv <= 0) ? 1000 : mKeepAliveInterv)).CopyTo (parms, 8);
                            ActiveSocket.IOControl (IOControlCode.KeepAliveValues, parms, null);
                        } else {
                            ActiveSocket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.KeepAlive, b ? 1 : 0);
                        }
                    } catch { }
                }
                mKeepAlive = b;
            }
        }
        public bool KeepAlive ()
        {
            lock (engineLock) {
                return mKeepAlive;
            }
        }

        /**
         * @brief Set keep-alive idle timeout.
         * @param n = idle time before sending keep-alives (<=0: default)
         */
        public void KeepAliveTime (int n)
        {
            lock (engineLock) {
                mKeepAliveTimeout = n;
                // Setting a time turns keep-alive on; a time of 0 or less leaves it as it was
                // unless the other value is set.
                this.KeepAlive ((mKeepAliveTimeout > 0) || (mKeepAliveInterv > 0) || mKeepAlive);
            }
        }
        public int KeepAliveTime ()
        {
            lock (engineLock) {
                return mKeepAliveTimeout;
            }
        }

        /**
         * @brief Set keep-alive interval timer.
         * @param n = interval between keep-alives (<=0: default)
         */
        public void KeepAliveInterval (int n)
        {
            lock (engineLock) {
                mKeepAliveInterv = n;
                this.KeepAlive ((mKeepAliveTimeout > 0) || (mKeepAliveInterv > 0) || mKeepAlive);
            }
        }
        public int KeepAliveInterval ()
        {
            lock (engineLock) {
                return mKeepAliveInterv;
            }
        }

        /**
         * @brief Set debug mode.
         * @param b = true: enable debug mode; false: disable debug mode
         */
        public void Debug (bool b) {
            lock (engineLock) {
                if ((ActiveSocket != null) && ActiveSocket.Connected) {
                    try {
                        ActiveSocket.SetSocketOption (SocketOptionLevel.Tcp, SocketOptionName.Debug, b);
                    } catch { }
                }
                mDebug = b;
            }
        }
        public bool Debug ()
        {
            lock (engineLock) {
                return mDebug;
            }
        }

        /**
         * @brief Set blocking mode.
         * @param b = true: enable blocking mode; false: disable blocking mode
         */
        public void Blocking (bool b)
        {
            lock (engineLock) {
                if (this.IsReadPending ()) ActiveSocket.Blocking = b;
                flushOnWrite = b;
            }
        }

        /**
         * @brief Return current blocking mode.
         * @returns true if blocking mode enabled, else false
         */
        public bool Blocking ()
        {
            lock (engineLock) {
                if (ActiveSocket != null) return ActiveSocket.Blocking;
                return flushOnWrite;
            }
        }

        /*
         * @brief Starts an asynchronous receive into the free part of the receive buffer.
         */
        public override void OnDataReady()
        {
            int r;
            byte[] b;
            int q;

            // a receive may only be requested once until it has completed
            if (!DataQueued) return;

            // nothing to do if there is no room in the buffer
            r = GetFreeSpace ();
            if (r > 0) {

                // Cleared before BeginReceive because the completion may run on another thread
                // before this call returns.
                DataQueued = false;

                b = ReceiveBuffer;
                q = WriteIndex;

                try {
                    ActiveSocket.BeginReceive (b, q, r, SocketFlags.None, ReceiveCB, ActiveSocket);
                } catch (Exception e) {
                    OnAbort (new ProtocolException (e));
                    try {
                        // If draining was requested and data is still buffered, closing is
                        // deferred so that data can be read first.
                        if (DrainRequested && HasBufferedData ()) {
                            Deferred = true;
                        } else {
                            Close (false, false);
                        }
                    } catch { }
                }
            }
        }

        /*
         * @brief Sends the given bytes as out-of-band data.
         */
        public void SendOutOfBand (byte[] x)
        {
            string s;

            // Empty or null data is not sent.
            if ((x != null) && (x.Length > 0) && this.IsReadPending ()) try {
                    ActiveSocket.Send (x, 0, x.Length, SocketFlags.OutOfBand);
                } catch (Exception e) {
                    s = "_" + e.Message;
                    throw new ProtocolException (0, s);
                }
        }

        /*
         * @brief Writes the given bytes to the socket.
         *        When 'wait' is set, waits for the socket to become writable and
         *        keeps writing until everything is sent; otherwise writes once.
         */
        public override void SendBytes (byte[] buffer, int offset, int count, int mode, bool wait)
        {
            int sent;
            byte[] data;
            ProtocolException error;
            SendState state;
            Socket socket;

            // Counts the bytes written by this call only.
            pendingBytes = 0;

            try {
                // Marks a send in progress; ResetState waits on it and ReceiveCompleted uses it to
                // tell a reset during a send from a plain end of stream.
                IsClosing = true;

                socket = ActiveSocket;
                while (count > 0) {

                    /*
                     * Wait for write-ready. Don't write if there is an error set.
                     */
                    lock (engineLock) {
                        // Waits for write readiness only while the same socket stays active and no
                        // error is pending; a replaced or closed socket ends the wait and is
                        // rejected below.
                        while ((PendingError == null) && wait && (ActiveSocket != null) && (socket == ActiveSocket)) {
                            if (ActiveSocket.Poll (1000, SelectMode.SelectWrite)) break;
                            Owner.WaitRemaining ();
                        }

                        // An error saved by the receive or connect path fails the send before any
                        // bytes are written.
                        if (PendingError != null) throw PendingError;

                        Throttle ();
                        // The socket may have changed while waiting; bytes are never written to a
                        // different connection than the one the send began on.
                        if ((socket != ActiveSocket) || (ActiveSocket == null)) throw new ProtocolException (1117, "_");
                    }

                    try {
                        sent = ActiveSocket.Send (buffer, offset, count, SocketFlags.None);
                        Owner.RefreshTimer (sent);
                        // Mode 1 skips the byte report.
                        if (mode != 1) {
                            // Only the part actually sent is reported; for example 10 of 100 bytes
                            // from offset 20 reports bytes 20 to 29.
                            if (sent < buffer.Length) {
                                data = StringUtil.SafeSubarray (buffer, offset, sent);
                            } else {
                                data = buffer;
                            }
                            ReportBytes (sent, data);
                        }
                        /*
                         * Update buffer pointer and length to account for portion written.
                         */
                        pendingBytes += sent;
                        offset += sent;
                        count -= sent;
                        lock (engineLock) {
                            windowStart = Utilities.GetUnixTimeMilliseconds ();
                            bytesSinceSample = bytesSinceSample + sent;
                        }

                        // Without wait a single Send call is made, and a partial write returns
                        // with pendingBytes telling how much went out.
                        if (!wait) break;
                    } catch (Exception j) {

                        /*
                         * Anything but "would block" is an error: reset and report it.
                         */
                        if (!((j is System.Net.Sockets.SocketException) && (((System.Net.Sockets.SocketException)j).ErrorCode == 10035))) {
                            error = new ProtocolException (j);
                            lock (engineLock) {
                                IsClosing = false;
                                if ((ActiveSocket != null) && ActiveSocket.Connected) {
                                    ResetState ();
                                    NotifyFailure (error);
                                }
                            }
                            throw error;
                        }

                        /*
                         * The write would block: start a thread that waits for write-ready.
                         */
                        lock (engineLock) {
                            // The poller gets the current socket and the wait flag, so it can stop
                            // when the socket changes and knows whether anyone is still waiting.
                            state = new SendState (ActiveSocket, wait);
                            ThreadPool.QueueUserWorkItem(WriteReadyCB, state);

                            // A send that does not wait fails at once on "would block"; the poller
                            // started above still reports later when the socket becomes writable.
                            if (!wait) throw new ProtocolException (135, "_");
                            while (!awaitingSend) {
                                try {
                                    Owner.WaitRemaining ();
                                } catch (Exception ee) {
                                    // Tells the poller that no thread is waiting any more, so it
                                    // reports readiness through NotifyComplete instead.
                                    state.IsActive = false;
                                    throw ee;
                                }
                            }
                            // Cleared so the next send that would block waits again for the
                            // poller.
                            awaitingSend = false;
                        }
                    }
                }
                // After the whole buffer is written, the socket counts as writable again for the
                // next send.
                awaitingSend = true;
            } finally {
                IsClosing = false;
            }
        }

        /*
         * @brief Starts opening the connection to the remote host.
         */
        protected override void PrepareClose ()
        {
            // Clears any earlier error so it cannot end the new connect at once.
            Owner.Pending = null;                            // start no exceptions

            ReadPosition = DataStart = WriteIndex = 0;
            ReadState = 0;

            /*
             * The peer's IP-address or hostname must have been specified.
             */
            if (HostAddr == null) throw new ProtocolException (102, "_");

            /*
             * Without a local address, bind to any interface.
             */
            if (BindAddr == null) BindAddr = mIPV6 ? IPAddress.IPv6Any : IPAddress.Any;

            // A socket handed in at construction is used once and then forgotten, so a later open
            // creates a new socket.
            if (this.ConnectionSocket != null) {
                ActiveSocket = this.ConnectionSocket;
                this.ConnectionSocket = null;
            } else {
                ActiveSocket = new Socket (HostAddr.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            }
            if (!ActiveSocket.Connected) {
                // Bind and connect block, so they run on a pool thread with the socket as the
                // token that identifies this attempt.
                ThreadPool.QueueUserWorkItem (BeginConnectCB, ActiveSocket);
            } else {
                ConnectCompleted (ActiveSocket);
            }
        }

        // presumably locked by whatever called us
        private void SetupSock ()
        {
            // Options saved while no socket existed are applied here; a set that fails reads the
            // actual value back so the getters report what the socket uses.
            ActiveSocket.Blocking = flushOnWrite;
            try {
                ActiveSocket.SetSocketOption (SocketOptionLevel.Tcp, SocketOptionName.Debug, mDebug ? 1 : 0);
            } catch {
                try {
                    mDebug = ((int)ActiveSocket.GetSocketOption (SocketOptionLevel.Tcp, SocketOptionName.Debug) == 1);
                } catch { }
            }
            try {
                ActiveSocket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.KeepAlive, mKeepAlive ? 1 : 0);
            } catch {
                try {
                    mKeepAlive = ((int)ActiveSocket.GetSocketOption (SocketOptionLevel.Socket, SocketOptionName.KeepAlive) == 1);
                } catch { }
            }
            try {
                // Sizes of 2048 and below, including 0, keep the system default.
                if (mRecvBuf > 2048) {
                    ActiveSocket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, mRecvBuf);
                }
            } catch {
                try {
                    mRecvBuf = (int)ActiveSocket.GetSocketOption (SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer);
                } catch { }
            }
            try {
                if (mSendBuf > 2048) {
                    ActiveSocket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.SendBuffer, mSendBuf);
                }
            } catch {
                try {
                    mSendBuf = (int)ActiveSocket.GetSocketOption (SocketOptionLevel.Socket, SocketOptionName.SendBuffer);
                } catch { }
            }
            LingerOption opt = null;
            try {
                if (mLingerOn) {
                    if (mLinger == 0)
                        opt = new LingerOption (false, 0);
                    else
                        opt = new LingerOption (true, mLinger);
                } else
                    opt = new LingerOption (true, 0);
                ActiveSocket.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.Linger, opt);
            } catch { }
        }


        /*
         * @brief Close TCP/IP socket.
         */
        protected override void ResetState ()
        {

            DataQueued = IsReady = false;
            if (ActiveSocket != null) {
                // A socket still connecting with no connection is closed without shutdown, since
                // shutdown needs a connected socket.
                if (!mConnecting || ActiveSocket.Connected) {

                    try {
                        // Receive is shut first so no more data arrives while a send may still be
                        // finishing.
                        ActiveSocket.Shutdown (SocketShutdown.Receive);
                    } catch (Exception ex) {
                        OnAbort (new ProtocolException (ex));
                    }

                    /*
                     * Wait while a send is in progress on a socket that is still opening.
                     */
                    while (IsClosing && (ReadState != 0) && (ReadState != 2)) {
                        Owner.WaitRemaining ();
                    }

                    try {
                        ActiveSocket.Shutdown (SocketShutdown.Send);
                    } catch (Exception e) {
                        OnAbort (new ProtocolException (e));
                    }
                }

                try {
                    ActiveSocket.Close ();
                } catch (Exception ex) {
                    OnAbort (new ProtocolException (ex));
                }
                // Cleared so that the async callbacks, which compare against ActiveSocket, ignore
                // this socket from now on.
                ActiveSocket = null;
            }
            ReadPosition = DataStart = WriteIndex = 0;
            ReadState = 0;
        }

        /** @brief Resolves the local host name for LocalHost(string).
         *  a = the lookup token; nothing is done if it is no longer the current one
         */
        private void DNSLookupBindCompleted(object a)
        {
            object x = engineLock;
            lock (x) {

                if (a == DNSLookupBind)
                {
                    // look it up
                    try
                    {
                        string sss = mBindName;
                        // Throws if the name cannot be resolved; the error goes to Owner.Pending so
                        // the waiting setter stops.
                        IPHostEntry ih = Dns.GetHostEntry(sss);
                        // The first address is the fallback; the loop swaps in the first address
                        // of the preferred family, IPv6 if PreferIPv6 is set, else IPv4.
                        BindAddr = ih.AddressList[0];
                        for (int i = 0; i < ih.AddressList.Length; i++)
                        {
                            if (ih.AddressList[i].AddressFamily == (mIPV6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
                            {
                                BindAddr = ih.AddressList[i];
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.Owner.Pending = new ProtocolException(e);
                    }
                    /*
                     * We have completed, let wait() in main thread return.
                     */
                    DNSLookupBind = null;
                    // Wakes the thread waiting in LocalHost(string).
                    NetworkHelpers.PulseAll (engineLock);
                }
            }
        }

        /** @brief this one is specifically for the RemoteHost(string) method
            that resolves our peer so we can connect to it
        */
        private void DNSLookupHostCompleteted(object a)
        {
            object x = engineLock;
            lock (x) {

                if (a == DNSLookupHost)
                {
                    // look it up
                    try
                    {
                        IPHostEntry ih = Dns.GetHostEntry(mHostname);
                        // Same selection as for the bind address: first entry, or the first one of
                        // the preferred family.
                        HostAddr = ih.AddressList[0];
                        for (int i = 0; i < ih.AddressList.Length; i++)
                        {
                            if (ih.AddressList[i].AddressFamily == (mIPV6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
                            {
                                HostAddr = ih.AddressList[i];
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.Owner.Pending = new ProtocolException(e);
                    }
                    /*
                     * We have completed, let wait() in main thread return.
                     */
                    NetworkHelpers.PulseAll (engineLock);
                }
            }
        }
        /** @brief when we call beginreceive on our socket, we get notified when there is
           some data to receive through this method */
        private void ReceiveCompleted(IAsyncResult a)
        {
            object x = engineLock;
            lock (x) {
                // Completions from a socket that has since been closed or replaced are ignored, so
                // they cannot write into the buffer of the current connection.
                if (a.AsyncState == (object)ActiveSocket) {
                    int n = 0;
                    try {
                        n = ActiveSocket.EndReceive (a);
                    } catch (Exception e) {
                        // A reset or abort on an open connection counts as end of stream when no
                        // send is in progress: n stays 0 and no error is stored.
                        if (IsOpen2 () && (e is System.Net.Sockets.SocketException) && ((((System.Net.Sockets.SocketException)e).ErrorCode == 10052) || // network reset
                                (((System.Net.Sockets.SocketException)e).ErrorCode == 10053)       || // connection aborted
                                (((System.Net.Sockets.SocketException)e).ErrorCode == 10054))) {      // connection reset by the peer

                            // Unless a send is in progress, treat this as end of stream.
                            if (!IsClosing) e = null;
                        }
                        if (e != null) {
                            PendingError = new ProtocolException (e);
                        }
                    }
                    // Called even after an error, with n = 0, so the buffer logic sees the end of
                    // stream or the stored error.
                    this.CommitWrite (n);
                }
            }
        }

        /**
         * @brief Runs while a send waits and polls the socket until it becomes writable.
         */
        void WaitWriteReady (object obj) {
            SendState state = (SendState)obj;
            Object socget = state.Connection;

            object x = engineLock;
            lock (x)
            {
                while (!awaitingSend)
                {
                    // stop if the socket has been closed or replaced
                    if ((ActiveSocket == null) || (socget != ActiveSocket)) return;

                    try
                    {
                        // Polls for up to 1000 microseconds, then waits up to 10 ms on the lock so
                        // other threads can take it between polls.
                        awaitingSend = ActiveSocket.Poll(1000,System.Net.Sockets.SelectMode.SelectWrite);
                        NetworkHelpers.WaitMonitor(engineLock, 10);
                        // If the sender has given up or does not block, this thread keeps polling
                        // at a slower pace and on success signals the owner through
                        // NotifyComplete.
                        if (!state.IsActive)
                        {
                            this.Owner.WaitMilliseconds(1);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // The socket may have been replaced while the lock was released in the wait; a
                // stale poller must not touch awaitingSend for the new socket.
                if (socget != ActiveSocket) return;

                awaitingSend = true;

                if (!state.IsActive)
                {
                    this.NotifyComplete();
                }
                NetworkHelpers.PulseAll (engineLock);
            }
        }


        /** @brief Binds the socket and connects it to the remote host. */
        private void BeginConnectCBM(object x)
        {
            object y = engineLock;
            lock (y) {
                // The socket passed in must still be the active one; if it was closed or replaced
                // before this pool item ran, this attempt is dropped.
                if (x != (object)ActiveSocket) return;
                // While this is set, ResetState closes a socket that is not yet connected without
                // shutting it down first.
                mConnecting = true;
            }
            try {
                if (!ActiveSocket.Connected)
                {
                    /*
                     * Bind the local end: either try ports from a random start, or use the given port.
                     */
                    if ((mBindPort == 0) && IsDetached ())
                    {
                        bool f = false;
                        // Tries local ports from a start picked by the clock up to 999; for
                        // example a clock value of 1234 gives 1234 % 300 = 34, so ports 546
                        // through 999 are tried in turn and the first that binds is kept.
                        for (int i = 512 + (int)(Utilities.GetUnixTimeMilliseconds () % 300L); i < 1000; i++)
                        {
                            try
                            {
                                ActiveSocket.Bind(new IPEndPoint(BindAddr, i));
                                f = true;
                                break;
                            }
                            catch (SocketException) {
                                // A failed bind still refreshes the owner's timer, so a long scan
                                // of busy ports is not taken for idle time.
                                this.Owner.RefreshTimer(0);
                            }
                        }
                        // When no port in the range could be bound, the error is left in
                        // PendingError, the connect is skipped and ConnectCompleted reports it to
                        // the owner.
                        if (!f)
                        {
                            PendingError = new ProtocolException(5001, "_");
                        }
                    }
                    else
                    {
                        try
                        {
                            ActiveSocket.Bind(new IPEndPoint(BindAddr, mBindPort));
                        }
                        catch (Exception e)
                        {
                            PendingError = new ProtocolException(e, 5001, "_");
                        }
                    }
                    // Connect runs only if binding succeeded; either failure reaches the owner
                    // through ConnectCompleted rather than as an exception on this pool thread.
                    if (PendingError == null)
                    {
                        try
                        {
                            ActiveSocket.Connect(new IPEndPoint(HostAddr, mPort));
                        }
                        catch (Exception e)
                        {
                            PendingError = new ProtocolException(e, 700, "_" + e.Message);
                        }
                    }
                }
                // Runs even after a failed bind or connect, because that is where the saved error
                // is handed to the owner and waiters are woken.
                ConnectCompleted(ActiveSocket);
            }
            catch { }
        }
        
        /**
         * @brief Finishes opening the connection: on success sets up the socket
         *        and starts receiving, on failure reports the saved error.
         */
        private void ConnectCompleted (object obj)
        {
            try {
                object x = engineLock;
                lock (x)
                {
                    mConnecting = false;
                    if ((ActiveSocket != null) && ActiveSocket.Connected)
                    {
                        SetupSock ();

                        // Signal that we are connected up and ready to go.
                        ReadState = 1;
                        // A freshly connected socket is taken as writable, and DataQueued lets
                        // OnDataReady issue the first receive.
                        awaitingSend = DataQueued = true;

                        this.Complete();
                        // Complete() may have replaced or closed the socket; receiving starts only
                        // if the socket that finished connecting is still the active one.
                        if (obj != (object)ActiveSocket) return;

                        // start the async receive process
                        this.Dispatch();
                    }
                    else
                    {
                        this.ClearOpen();
                        this.FailWith (PendingError);
                        // Cleared after reporting so that a later open does not fail with the same
                        // error.
                        PendingError = null;
                    }
                    NetworkHelpers.PulseAll (engineLock);
                }
            }
            catch { }
        }
        
        sealed class SendState
        {
            public object Connection;
            public bool IsActive;
            public SendState(object a, bool c)
            {
                // Ends with the given socket and wait flag; the poller clears nothing here, the
                // sender sets IsActive false when it stops waiting.
                Connection = null;
                IsActive = false;
                Connection = a;
                IsActive = c;
            }
        }
    }
}
