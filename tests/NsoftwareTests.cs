using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using nsoftware.BribeNex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The network components the client uses (Ipport, Mcast): the licence check, and data over
    /// loopback once the engine's licensed state is set by the test itself.
    /// </summary>
    [Collection("nsoftware licence state")]
    public class NsoftwareTests
    {
        [Fact]
        public void IpportRefusesWithoutAValidKey()
        {
            // No key: the component is built, and its first call that checks refuses.
            using (var ipport = new Ipport())
            {
                Assert.Throws<LicenseException>(() => ipport.Config("LingerActive=false"));
                Assert.Throws<LicenseException>(() => ipport.Connect("127.0.0.1", 1));
            }
            // A key that is not the issuer's signature is refused at once, in the constructor.
            Assert.Throws<LicenseException>(() => new Ipport("not-a-key"));
            Assert.Throws<LicenseException>(() => new Ipport(Convert.ToBase64String(new byte[256])));
        }

        [Fact]
        public void IpportExchangesDataWithAListener()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                int port = ((IPEndPoint) listener.LocalEndpoint).Port;
                var connected = new ManualResetEvent(false);
                var received = new StringBuilder();
                var dataIn = new ManualResetEvent(false);
                using (var ipport = new Ipport())
                {
                    ipport.OnConnected += (s, e) => connected.Set();
                    ipport.OnDataIn += (s, e) =>
                    {
                        lock (received)
                        {
                            received.Append(Encoding.ASCII.GetString(e.TextB));
                            if (received.ToString().Contains("pong"))
                            {
                                dataIn.Set();
                            }
                        }
                    };
                    ipport.Timeout = 10;
                    ipport.Connect("127.0.0.1", port);
                    using (TcpClient peer = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = peer.GetStream();
                        stream.ReadTimeout = 10000;
                        Assert.True(WaitWhilePumping(ipport, connected));
                        Assert.True(ipport.Connected);

                        ipport.Send(Encoding.ASCII.GetBytes("ping"));
                        var buffer = new byte[4];
                        int count = 0;
                        while (count < 4)
                        {
                            count += stream.Read(buffer, count, 4 - count);
                        }
                        Assert.Equal("ping", Encoding.ASCII.GetString(buffer));

                        stream.Write(Encoding.ASCII.GetBytes("pong"), 0, 4);
                        Assert.True(WaitWhilePumping(ipport, dataIn));
                    }
                    ipport.Disconnect();
                }
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
                listener.Stop();
            }
        }

        [Fact]
        public void McastReceivesAGroupDatagramOnLoopback()
        {
            const string group = "239.255.42.99";
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                var dataIn = new ManualResetEvent(false);
                string text = null;
                using (var mcast = new Mcast())
                {
                    mcast.OnDataIn += (s, e) =>
                    {
                        text = Encoding.ASCII.GetString(e.DatagramB);
                        dataIn.Set();
                    };
                    // Bound to every address (not the host name's), joined on the loopback interface.
                    mcast.LocalHost = "0.0.0.0";
                    mcast.LocalPort = 0;
                    mcast.ReceiveInterface = "127.0.0.1";
                    mcast.Active = true;
                    mcast.MulticastGroup = group;
                    int port = mcast.LocalPort;

                    using (var sender = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                    {
                        sender.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
                        sender.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastLoopback, true);
                        byte[] datagram = Encoding.ASCII.GetBytes("tick");
                        sender.Send(datagram, datagram.Length, new IPEndPoint(IPAddress.Parse(group), port));
                        Assert.True(dataIn.WaitOne(10000));
                        Assert.Equal("tick", text);

                        // With InvokeThrough set, a DataIn handler that throws is reported to
                        // OnError on the control's thread (this one), not the receiving thread.
                        var control = new System.Windows.Forms.Control();
                        control.CreateControl();
                        int errorThread = 0;
                        mcast.InvokeThrough = control;
                        mcast.OnDataIn += (s, e) => { throw new InvalidOperationException("bad tick"); };
                        mcast.OnError += (s, e) => errorThread = Thread.CurrentThread.ManagedThreadId;
                        sender.Send(datagram, datagram.Length, new IPEndPoint(IPAddress.Parse(group), port));
                        for (int i = 0; i < 200 && errorThread == 0; i++)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            Thread.Sleep(50);
                        }
                        Assert.Equal(Thread.CurrentThread.ManagedThreadId, errorThread);
                    }
                    mcast.Active = false;
                }
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
            }
        }

        [Fact]
        public void McastSendsToItsGroupWithLoopbackSetWhileActive()
        {
            const string group = "239.255.42.98";
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                using (var receiver = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
                using (var mcast = new Mcast())
                {
                    receiver.JoinMulticastGroup(IPAddress.Parse(group), IPAddress.Loopback);
                    receiver.Client.ReceiveTimeout = 10000;
                    mcast.LocalHost = "0.0.0.0";
                    mcast.LocalPort = 0;
                    mcast.SendInterface = "127.0.0.1";
                    mcast.RemoteHost = group;
                    mcast.RemotePort = ((IPEndPoint)receiver.Client.LocalEndPoint).Port;
                    mcast.Active = true;
                    // Loopback carries the group's datagrams to receivers on this machine.
                    mcast.Loopback = true;
                    mcast.Send(Encoding.ASCII.GetBytes("tick"));

                    var from = new IPEndPoint(IPAddress.Any, 0);
                    Assert.Equal("tick", Encoding.ASCII.GetString(receiver.Receive(ref from)));
                    mcast.Active = false;
                }
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
            }
        }

        [Fact]
        public void DnsRecordReportsTheAnswersTimeToLive()
        {
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                using (var dns = new nsoftware.BribeNex.Dns())
                {
                    var answering = new Thread(() =>
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] query = server.Receive(ref from);
                        // The query's id and question, then one A record: class 1, TTL 3600, 10.1.2.3.
                        var reply = new System.Collections.Generic.List<byte>(query);
                        reply[2] = 0x81;
                        reply[3] = 0x80;
                        reply[7] = 1;
                        reply.AddRange(new byte[] { 0xC0, 12, 0, 1, 0, 1, 0, 0, 0x0E, 0x10, 0, 4, 10, 1, 2, 3 });
                        server.Send(reply.ToArray(), reply.Count, from);
                    });
                    answering.Start();
                    dns.DNSServer = "127.0.0.1";
                    dns.DNSPort = ((IPEndPoint)server.Client.LocalEndPoint).Port;
                    dns.Timeout = 10;
                    dns.Query("quotes.example");
                    Assert.True(answering.Join(10000));

                    Assert.Equal(1, dns.Records.Count);
                    Assert.Equal(3600, dns.Records[0].TTL);
                }
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
            }
        }

        private static bool WaitWhilePumping(Ipport ipport, WaitHandle done)
        {
            for (int i = 0; i < 200; i++)
            {
                if (done.WaitOne(50))
                {
                    return true;
                }
                ipport.DoEvents();
            }
            return false;
        }
    }
}
