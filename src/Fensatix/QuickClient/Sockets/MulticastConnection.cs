/*
 * Receives market data over UDP multicast. Connect binds to MULTICAST_PORT on all local addresses,
 * joins MULTICAST_GROUP_ADDRESS and starts a background thread. That thread turns each datagram
 * into packets through PacketBuilder.BuildForMCast and hands them to the MDHandler. close leaves
 * the group, stops the thread and closes the socket, relying on the objects Connect created.
 * Failures are logged and not thrown to the caller.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Fensatix.QuickClient.Data;
using Fensatix.QuickClient.Services;
using System.IO;
using Fensatix.QuickClient.Common;

namespace Fensatix.QuickClient.Sockets
{
    public class MulticastConnection
    {
        private UdpClient udpClient;
        private MDHandler handler;
        private BinaryReader binaryReader;
        /// <summary>
        /// Loop flag for BgConnect, set by Connect and cleared by close.
        /// </summary>
        private bool bgConnectRun;
        private Configuration _config;
        private Thread threadMulticast;

        public MulticastConnection(MDHandler _handler, Configuration config)
        {
            _config = null;
            handler = _handler;
            bgConnectRun = false;
            _config = config;
        }

        public void Connect()
        {
            try
            {
                udpClient = new UdpClient();
                IPEndPoint ipendpoint = new IPEndPoint(IPAddress.Any, _config.MULTICAST_PORT);
                // Binding to IPAddress.Any on the fixed port lets datagrams sent to the group on
                // that port reach this socket.
                udpClient.Client.Bind(ipendpoint);
                IPAddress groupIP = IPAddress.Parse(_config.MULTICAST_GROUP_ADDRESS);
                // Leaving the group first clears any earlier membership. The error raised when the
                // socket is not yet a member is ignored.
                try
                {
                    udpClient.DropMulticastGroup(groupIP);
                }
                catch (Exception)
                {
                }
                udpClient.JoinMulticastGroup(groupIP);
                bgConnectRun = true;
                threadMulticast = new Thread(new ThreadStart(BgConnect));
                threadMulticast.Name = "Multicast Receiving Thread";
                threadMulticast.Start();
            }
            catch (Exception e)
            {
                Common.Util.AddtoLogFile(e.Message, "MulticastConnection.Connect");
            }
        }

        /// <summary>
        /// Handles one datagram per pass. A decode failure skips that datagram and a handler
        /// failure is only logged, so a bad datagram never ends the loop. Only an exception from
        /// Receive or from the thread's abort reaches the outer catch and ends the thread.
        /// </summary>
        private void BgConnect()
        {
            try
            {
                while (bgConnectRun)
                {
                    IPEndPoint ipendpoint = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data = udpClient.Receive(ref ipendpoint);
                    Packet[] packets = null;
                    try
                    {
                        packets = PacketBuilder.BuildForMCast(data);
                    }
                    catch (Exception e)
                    {
                        Common.Util.AddtoLogFile(e.Message, "MulticastConnection.BgConnect 1");
                    }
                    if (packets != null)
                    {
                        try
                        {
                            handler.OnPacketArrived(packets);
                        }
                        catch (Exception e)
                        {
                            Common.Util.AddtoLogFile(e.Message, "MulticastConnection.BgConnect 3");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Common.Util.AddtoLogFile(e.Message, "MulticastConnection.BgConnect 2");
            }
        }

        /// <summary>
        /// Needs Connect to have run. Called before it, the DropMulticastGroup call throws because
        /// udpClient is still null.
        /// </summary>
        public void close()
        {
            IPAddress groupIP = IPAddress.Parse(_config.MULTICAST_GROUP_ADDRESS);
            udpClient.DropMulticastGroup(groupIP);
            // Clearing the flag alone cannot stop a thread blocked in Receive, so the thread is
            // also aborted and the socket closed.
            bgConnectRun = false;
            try
            {
                threadMulticast.Abort();
                threadMulticast = null;
            }
            catch (Exception e)
            {
                Common.Util.AddtoLogFile(e.Message, "MulticastConnection.close");
                threadMulticast = null;
            }
            udpClient.Close();
            udpClient = null;
        }
    }
}
