/*
 * Runs TCP connections on plain threads. A per-client context reads in a polling loop on its own
 * thread, hands each chunk or sequenced packet to OnRead, and writes through an optional
 * intercept. ServerTCPEndPoint wraps each accepted TcpClient in such a context, which shares the
 * server's callbacks and gets a fresh intercept, and tracks it for shutdown. TcpClientEndPoint is
 * an outgoing connection that either uses the same reader thread or leaves reading to callers of
 * Read. PortNo must be set before Active is switched on, because setting PortNo is what creates
 * the listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using CoreFrameworkLibrary.Interfaces;

namespace CoreFrameworkLibrary.Networking
{
    public class TcpClientContext : CoreClass
    {
        private TcpClient FClient;
        private Thread FMyThread;

        public ClientConnectEvent OnConnect { get; set; }
        public ClientConnectEvent OnDisconnect { get; set; }
        public ConnectionIntercept Intercept { get; set; }
        public OnData OnRead { get; set; }

        public TcpClientContext(TcpClient client)
            : base(null)
        {
            FClient = client;
        }
        public TcpClientContext(EvtaTiaClass Owner = null)
            : base(Owner)
        {
            FClient = null;
        }

        /// <summary>
        /// Body of the reader thread started by Start. It configures keep-alive and fires
        /// OnConnect, then loops until the client reports disconnected or the peer is found closed,
        /// and fires OnDisconnect afterwards.
        /// </summary>
        void MyMethod(Object a)
        {
            FClient.NoDelay = true;
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(uint));

            uint on = 1;
            uint keepAliveTime = 50000;
            uint keepAliveInterval = 1000;

            // Holds the three uint values for KeepAliveValues in this order: on flag, idle time
            // before the first probe, and probe interval, with both times in milliseconds. With a
            // 4-byte uint that is 12 bytes: bytes 0-3 hold 1, 4-7 hold 50000 and 8-11 hold 1000.
            byte[] kSettings = new byte[size * 3];

            Array.Copy(BitConverter.GetBytes(on), 0, kSettings, 0, size);
            Array.Copy(BitConverter.GetBytes(keepAliveTime), 0, kSettings, size, size);
            Array.Copy(BitConverter.GetBytes(keepAliveInterval), 0, kSettings, size * 2, size);

            FClient.Client.IOControl(IOControlCode.KeepAliveValues, kSettings, null);

            if (OnConnect != null) OnConnect(this);

            // Reads are issued only after DataAvailable, so the 1 ms timeout rarely triggers. The
            // 8192 size sets the read chunk and, doubled to 16384, the sequencer buffer. It also
            // replaces a TcpClientEndPoint's 5 MiB setting.
            FClient.ReceiveTimeout = 1;
            FClient.ReceiveBufferSize = 8192;
            NetworkStream Stream = FClient.GetStream();
            byte[] Data = new byte[FClient.ReceiveBufferSize];
            byte[] Buffer = null;
            NetworkPacketSequencer sequencer = null;

            if ((Intercept != null) && (Intercept.UsePacketSequencer))
            {
                sequencer = Intercept.PacketSequencer;
                sequencer.SetBufferSize(FClient.ReceiveBufferSize * 2);
            }


            while (FClient.Connected)
            {
                try
                {
                    if (Stream.DataAvailable)
                    {
                        int len = Stream.Read(Data, 0, Data.Length);

                        // Without a sequencer the read is copied out, so OnRead gets an array of
                        // exactly len bytes that the next read will not overwrite.
                        if ((Intercept == null) || !Intercept.UsePacketSequencer)
                        {
                            Buffer = new byte[len];
                            Array.Copy(Data, Buffer, len);
                        }

                        if (len > 0)
                        {
                            uint bufferLen = (uint)len;

                            if (sequencer != null)
                            {
                                // The sequencer is given the raw shared array. The loop below
                                // drains every packet it reports valid, so one read can cause zero
                                // or more OnRead calls.
                                sequencer.ProcessPacket(Data, (uint)len);
                                Buffer = null;
                                while (sequencer.IsValidPacket)
                                {
                                    Buffer = sequencer.GetValidPacket(out bufferLen);

                                    if (Buffer != null)
                                    {
                                        // ProcessRead is applied only on this sequenced path;
                                        // unsequenced data reaches OnRead as it was read.
                                        if ((Intercept != null) && (Intercept.UseInterceptReadAndWrite)) Buffer = Intercept.ProcessRead(Buffer, bufferLen, out bufferLen);
                                        if (OnRead != null) OnRead(Buffer, bufferLen, this);
                                    }
                                }
                            }
                            else
                            {
                                if (OnRead != null) OnRead(Buffer, bufferLen, this);
                            }
                        }
                    }
                    else
                    {
                        // A socket that polls readable yet has no bytes available means the peer
                        // closed, so the loop ends. Otherwise the thread sleeps 1 ms rather than
                        // spinning.
                        if (FClient.Client.Poll(0, SelectMode.SelectRead) && (FClient.Available == 0)) break;
                        Thread.Sleep(1);
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged, and the loop continues for as long as Connected stays
                    // true.
                    Logger.WriteLog("TcpClientContext Reading" + e.Message, LogType.Exception);
                }
            }

            if (OnDisconnect != null)
            {
                Logger.WriteLog("FClient Disconnected: " + FClient.Connected.ToString(), LogType.General);
                OnDisconnect(this);
            }
        }

        public void Start()
        {
            // Throws if a reader thread already exists; Stop resets the thread to null.
            if (FMyThread != null) throw new NotSupportedException("TCPServerEndPoint can not be alread started!");

            FMyThread = new Thread(MyMethod);
            FMyThread.Start();
        }
        public void Stop()
        {
            if (Assertion.Assigned(FMyThread))
            {
                // Aborting ends the reader loop. The client is then closed and nulled, so later
                // Write calls return -1.
                FMyThread.Abort();
                FMyThread = null;
            }
            if (Assertion.Assigned(FClient))
            {
                FClient.Close();
                FClient = null;
                if (OnDisconnect != null) OnDisconnect(this);
            }
            else if (FClient != null) Logger.WriteLog("FMyClient Disconnected: " + FClient.Connected.ToString(), LogType.General);
        }
        public int Write(byte[] Buffer, int Length)
        {
            lock (this)
            {
                try
                {
                    if (Assertion.Assigned(FClient))
                    {
                        byte[] TheBuffer = Buffer;
                        uint TheLength = (uint)Length;

                        if (Assertion.Assigned(Intercept) && (Intercept.UseInterceptReadAndWrite))
                        {
                            // The intercept may transform the payload and change its length. The
                            // returned length, not Length, is what gets written and returned.
                            TheBuffer = Intercept.ProcessWrite(Buffer, (uint)Length, out TheLength);
                        }

                        FClient.GetStream().Write(TheBuffer, 0, (int)TheLength);
                        return (int)TheLength;
                    }
                }
                catch (Exception ex)
                {
                    // An IOException is taken as a lost connection and stops the context, after
                    // which the method returns -1.
                    if (ex is System.IO.IOException) Stop();
                    Logger.WriteLog(ToString() + " caused an exception writing to the client: " + ex.StackTrace, LogType.Exception);
                }
            }
            return -1;
        }

        public TcpClient InternalClient
        {
            get {
                return FClient;
            }
            set {
                FClient = value;
            }
        }

    }

    public class ServerTCPEndPoint : CoreClass
    {
        private int FPortNo;
        private TcpListener FListener;
        private bool FActive;

        /// <summary>
        /// Appended to from the accept thread and cleared when Active goes false. Nothing in this
        /// class removes an entry when a single client disconnects.
        /// </summary>
        public List<TcpClientContext> ConnectedClients;
        private Thread FListenerThread;
        public ClientConnectEvent OnConnect { get; set; }
        public ClientConnectEvent OnDisconnect { get; set; }
        public OnData OnReadFromClient { get; set; }
        /// <summary>
        /// Instantiated through its parameterless constructor and cast to ConnectionIntercept,
        /// giving each accepted client its own instance.
        /// </summary>
        public Type InterceptType { get; set; }

        public ServerTCPEndPoint(EvtaTiaClass Owner = null) : base(Owner)
        {
            ConnectedClients = new List<TcpClientContext>();
            FActive = false;
        }

        /// <summary>
        /// Stops every tracked client and logs any failure. The finally block still removes the
        /// client when Stop throws.
        /// </summary>
        ~ServerTCPEndPoint()
        {
            while (ConnectedClients.Count > 0)
            {
                TcpClientContext c = ConnectedClients[0];
                try
                {
                    c.Stop();
                }
                catch (Exception ex)
                {
                    Logger.WriteLog(ToString() + ":ServerTCPEndPoint Listening caused an exception: " + ex.Message, LogType.Exception);
                }
                finally
                {
                    ConnectedClients.RemoveAt(0);
                }
            }
        }

        public int PortNo
        {
            get { return FPortNo; }
            set
            {
                // Changing the port tears down the old listener first: its thread gets 1 s to exit
                // and is then aborted. The new listener is created but not started, so Active must
                // be set again.
                if (FListener != null)
                {
                    try
                    {
                        FActive = false;
                        FListener.Stop();
                        FListenerThread.Join(1000);
                        FListenerThread.Abort();
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(ToString() + ":ServerTCPEndPoint Listening caused an exception: " + ex.Message, LogType.Exception);
                    }
                }
                FListener = new TcpListener(IPAddress.Any, value);
                // FPortNo still holds the old value here, so the log shows the old port followed
                // by the new one.
                Logger.WriteLog(ToString() + ":ServerTCPEndPoint : Start Listening on " + FPortNo.ToString() + " > " + value.ToString(), LogType.General);

                FPortNo = value;
            }
        }

        public bool Active
        {
            get { if (FListener != null) return FActive; else return false; }
            set
            {
                // PortNo must be set first, since setting it creates FListener.
                Assertion.Check(FListener, "PortNo not set");
                if (value == true)
                {
                    // Lets the setter wait until the accept thread is running. Set is called at
                    // the top of each loop pass, so the first pass releases the waiter.
                    ManualResetEvent resetevent = new ManualResetEvent(false);

                    // Accept loop: runs while a listener is assigned; a failed accept is swallowed
                    // and leaves t null for that pass, or ends the loop once switched off.
                    FListenerThread = new Thread(obj =>
                    {
                        while (FListener != null)
                        {
                            TcpClient t = null;
                            resetevent.Set();
                            try
                            {
                                t = FListener.AcceptTcpClient();
                            }
                            catch
                            {
                                if (!FActive) break;
                            }

                            if (Assertion.Assigned(t))
                            {
                                try
                                {
                                    TcpClientContext kUser = new TcpClientContext(t);
                                    kUser.OnConnect = OnConnect;
                                    kUser.OnDisconnect = OnDisconnect;
                                    kUser.OnRead = OnReadFromClient;

                                    if (Assertion.Assigned(InterceptType)) kUser.Intercept = (ConnectionIntercept) Activator.CreateInstance(InterceptType);

                                    // The client is started before it is added, so OnConnect may
                                    // run before the client appears in ConnectedClients.
                                    kUser.Start();
                                    ConnectedClients.Add(kUser);
                                }
                                catch (Exception E)
                                {
                                    Logger.WriteLog("Error on ServerTCPEndPoint:Start Listening " + E.Message, LogType.Exception);
                                }
                            }
                        }
                    });
                    FListener.Start();

                    FListenerThread.Start(FListener);
                    resetevent.WaitOne();

                    FActive = true;
                }
                else
                {
                    try
                    {
                        // FActive is cleared before the listener stops, so the AcceptTcpClient
                        // call that fails when the listener stops reaches the catch and breaks the
                        // loop.
                        FActive = false;
                        FListener.Stop();
                        FListenerThread.Join(1000);
                        FListenerThread.Abort();
                        foreach (TcpClientContext c in ConnectedClients)
                        {
                            c.Stop();
                        }
                        ConnectedClients.Clear();
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(ToString() + ":ServerTCPEndPoint Listening caused an exception: " + ex.Message, LogType.Exception);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Outgoing connection to Address and Port that uses the inherited reader thread when
    /// UseDedicatedThreadForReading is true.
    /// </summary>
    public class TcpClientEndPoint : TcpClientContext
    {
        private string FAddress;
        private Int32 FPort;
        private bool FUseDedicatedThreadForReading;

        public string Address { get { return FAddress; } set { FAddress = value; } }
        public int Port { get { return FPort; } set { FPort = value; } }
        public bool UseDedicatedThreadForReading { get { return FUseDedicatedThreadForReading; } set { FUseDedicatedThreadForReading = value; } }

        public bool Active
        {
            get
            {
                if (Assertion.Assigned(InternalClient)) return InternalClient.Connected; else return false;
            }
            set
            {
                if (value != false)
                {
                    if (Active) return;
                    CreateInternalClient();

                    // Address must be a literal IP address, because IPAddress.Parse does no name
                    // lookup. Connect blocks until it connects or throws.
                    IPEndPoint ep = new IPEndPoint(IPAddress.Parse(Address), Port);
                    InternalClient.Connect(ep);

                    // With the reader thread, that thread raises OnConnect. Without it, OnConnect
                    // is raised here, and callers pull data through Read.
                    if (UseDedicatedThreadForReading) Start();
                    else if (Assertion.Assigned(OnConnect)) OnConnect(this);
                }
                else
                {
                    Stop();
                }
            }
        }

        public TcpClientEndPoint(EvtaTiaClass Owner = null) : base((EvtaTiaClass)null)
        {
            UseDedicatedThreadForReading = false;
        }

        void CreateInternalClient()
        {
            InternalClient = new TcpClient();

            InternalClient.ReceiveTimeout = 1;
            // 5 MiB (5,242,880 bytes) each way.
            InternalClient.ReceiveBufferSize = 5 * 1024 * 1024;
            InternalClient.SendBufferSize = 5 * 1024 * 1024;
            InternalClient.NoDelay = true;
        }

        /// <summary>
        /// Reads up to Length bytes into Buffer, starting at offset 0. It returns the byte count, 0
        /// once the peer has closed, and -1 when not connected or on any exception, including the 1
        /// ms receive timeout expiring with no data. InternalClient must exist, so Active must have
        /// been set first.
        /// </summary>
        public virtual int Read(ref Byte[] Buffer, Int32 Length)
        {

            if (InternalClient.Connected)
            {
                NetworkStream s = InternalClient.GetStream();
                try
                {
                    return s.Read(Buffer, 0, Length);
                }
                catch (Exception E)
                {
                    Logger.WriteLog("Exception reading from TCP: " + E.Message, LogType.Exception);
                    return -1;
                }
            }
            else return -1;
        }
    }
}
