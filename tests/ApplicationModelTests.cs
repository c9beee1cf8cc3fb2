using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using APILibrary;
using ApplicationModel;
using CoreFrameworkLibrary.Networking;
using Xunit;

namespace Tests
{
    [Collection("Core")]
    public class ApplicationModelTests
    {
        public ApplicationModelTests() { CoreTestSetup.Ensure(); }

        [Fact]
        public void ComponentReceivesAFramedMessageSentInTwoParts()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var component = new Component { Address = IPAddress.Loopback, PortNo = ((IPEndPoint)listener.LocalEndpoint).Port };
            byte[] received = null;
            var arrived = new ManualResetEvent(false);
            try
            {
                Assert.True(component.Connect((data, size, context) => { received = data.Take((int)size).ToArray(); arrived.Set(); }, new APICommonIntercept()));

                TMessageHeader header = APIUtils.GetMessageHeader("C1", 19, new TMessageHeader { ClientId = new char[20] });
                header.MessageLength = 45 + 5;
                byte[] packet = Utils.StructureToByteArray(header).Concat(new byte[] { 1, 2, 3, 4, 5 }).ToArray();
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    NetworkStream stream = server.GetStream();
                    stream.Write(packet, 0, 20);
                    stream.Flush();
                    Thread.Sleep(100);
                    stream.Write(packet, 20, packet.Length - 20);
                    Assert.True(arrived.WaitOne(5000));
                }
                Assert.Equal(packet, received);
                Assert.Equal(19, APIUtils.GetMessageCode(ref received));
            }
            finally
            {
                component.Disconnect();
                listener.Stop();
            }
        }

        private static void KeepOnThisMachine(ComponentManager manager)
        {
            // TTL 0: the group's packets are looped back to this machine's members and sent nowhere.
            MCastSocket socket = ((IComponentManagerInternals)manager).CommunicationSocket;
            var udp = (Socket)typeof(MCastSocket).GetField("f_UDP_mcSocket", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(socket);
            udp.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 0);
        }

        [Fact]
        public void DiscoverySenderAndReceiverSeeEachOther()
        {
            var properties = new ComponentManagerProperties { MultiCastAddress = "239.255.42.99", ServicePort = 47999, MilliSecondsToSendDiscovery = 100, ApplicationIP = "127.0.0.1", ApplicationPort = 9100 };
            var dispatcher = new ComponentManager(ComponentIdentifier.Dispatcher, 7);
            var login = new ComponentManager(ComponentIdentifier.Login, 8);
            Component seenByDispatcher = null, seenByLogin = null;
            var both = new CountdownEvent(2);
            dispatcher.OnComponentDiscovery = (m, c) => { if (seenByDispatcher == null) { seenByDispatcher = c; both.Signal(); } };
            login.OnComponentDiscovery = (m, c) => { if (seenByLogin == null) { seenByLogin = c; both.Signal(); } };
            try
            {
                foreach (ComponentManager manager in new[] { dispatcher, login })
                {
                    manager.SetProperties(properties);
                    manager.StartReceiver();
                    KeepOnThisMachine(manager);
                }
                dispatcher.StartOnlySender();
                login.StartOnlySender();
                Assert.True(both.Wait(10000));
            }
            finally
            {
                dispatcher.Stop();
                login.Stop();
            }
            Assert.Equal(ComponentIdentifier.Login, seenByDispatcher.Identifier);
            Assert.Equal(8u, seenByDispatcher.ComponentId);
            Assert.Equal(IPAddress.Loopback, seenByDispatcher.Address);
            Assert.Equal(9100, seenByDispatcher.PortNo);
            Assert.Same(seenByDispatcher, dispatcher.GetComponent(ComponentIdentifier.Login, 8));
            Assert.Equal(ComponentIdentifier.Dispatcher, seenByLogin.Identifier);
            Assert.Equal(7u, seenByLogin.ComponentId);
        }
    }
}
