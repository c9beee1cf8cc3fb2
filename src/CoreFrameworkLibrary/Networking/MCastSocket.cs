/*
 * Wraps one IPv4 UDP socket that sends to and receives from a multicast group on a single port.
 * The port constructor stores the port and calls MakeActive, which creates the socket through
 * Setup_Socket and binds it to every local address. The parameterless constructor does neither, so
 * PortNo must be set and MakeActive called before any other member. JoinMulticast records the
 * group endpoint that Send needs, so Send throws until a group has been joined, while Receive
 * works once the socket is bound.
 */
#region

using System;
using System.Net;
using System.Net.Sockets;

#endregion

namespace CoreFrameworkLibrary.Networking
{
    public class MCastSocket
    {
        #region Private Members

        /// <summary>
        /// Created by Setup_Socket inside MakeActive, and every other member dereferences it, so
        /// calling them before MakeActive throws NullReferenceException.
        /// </summary>
        private Socket f_UDP_mcSocket;
        /// <summary>
        /// Holds the bound endpoint (any address, PortNo). Receive passes it by ref, so after each
        /// datagram it holds the sender's address instead.
        /// </summary>
        private EndPoint f_UDP_mcListenEP;
        private IPAddress f_UDP_mcGroup;
        /// <summary>
        /// Stays null until JoinMulticast, and Send uses that null as its check for whether a group
        /// has been joined.
        /// </summary>
        private IPEndPoint f_UDP_mcSendEP;
        private int m_portno;

        #endregion

        #region Public Functions

        public bool JoinMulticast(IPAddress Address)
        {
            #region function code

            // Joins the group on the interface the system chooses, which is what IPAddress.Any as
            // the local address asks for.
            f_UDP_mcSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership,
                new MulticastOption(Address, IPAddress.Any));

            // A multicast TTL of 8 lets sent datagrams cross up to 8 router hops.
            f_UDP_mcSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 8);

            // Datagrams are sent to the group on the same port this socket listens on.
            f_UDP_mcSendEP = new IPEndPoint(Address, PortNo);
            f_UDP_mcGroup = Address;

            return true;

            #endregion
        }

        public bool UnJoinMulticast(IPAddress Address)
        {
            return true;
        }

        #endregion

        #region Constructors & Finalizers

        public MCastSocket()
        {
            #region Entry Logging

            #endregion
        }

        public MCastSocket(int PortNo)
        {
            #region Entry Logging

            #endregion

            this.PortNo = PortNo;
            MakeActive();
        }

        ~MCastSocket()
        {
            #region Entry Logging

            #endregion

            if (f_UDP_mcSocket != null)
                f_UDP_mcSocket.Close();
        }

        #endregion

        #region Make Activate Methods

        public void MakeActive()
        {
            #region Entry Logging

            #endregion

            // Port 0 is rejected before the socket is created, so nothing is allocated when this
            // throws.
            if (PortNo == 0)
                throw new ArgumentOutOfRangeException("Cannot Bind to  ZERO Port");

            Setup_Socket();

            f_UDP_mcListenEP = new IPEndPoint(IPAddress.Any, PortNo);
            f_UDP_mcSocket.Bind(f_UDP_mcListenEP);
        }

        public void MakeInActive()
        {
            #region function code

            if (f_UDP_mcSendEP != null)
                UnJoinMulticast(f_UDP_mcGroup);

            f_UDP_mcSocket.Close();

            #endregion
        }

        #endregion

        private void Setup_Socket()
        {
            f_UDP_mcSocket = new Socket(
                AddressFamily.InterNetwork, // Internetwork IPv4 Only
                SocketType.Dgram,
                ProtocolType.Udp);

            f_UDP_mcSocket.DontFragment = true;
            f_UDP_mcSocket.EnableBroadcast = true;
            // Address reuse is set before Bind so that several sockets on this host can share the
            // multicast port.
            f_UDP_mcSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        }

        #region Public Members

        public int PortNo
        {
            get
            {
                #region Return Code

                #endregion

                return m_portno;
            }

            set
            {
                #region Function Parameters

                #endregion

                #region Function body

                m_portno = value;
                #endregion
            }
        }

        #endregion

        #region Receive and Send Methods

        public int Receive(byte[] Buffer)
        {
            #region function code

            return f_UDP_mcSocket.ReceiveFrom(Buffer, ref f_UDP_mcListenEP);

            #endregion
        }

        public int Send(byte[] Buffer, int Length)
        {
            #region function code

            if (f_UDP_mcSendEP == null)
                throw new ArgumentException("Use Join Multicast to 'Join' Multicast Message Group");

            return f_UDP_mcSocket.SendTo(Buffer, Length, SocketFlags.None, f_UDP_mcSendEP);

            #endregion
        }

        #endregion

        #region Send Properties

        public bool MulticastLoopback
        {
            get
            {
                #region Return Code

                #endregion

                return f_UDP_mcSocket.MulticastLoopback;
            }

            set
            {
                #region Function Parameters

                var value_ = value;

                #endregion

                #region Function Body

                f_UDP_mcSocket.MulticastLoopback = value_;

                #endregion
            }
        }

        #endregion
    }
}
