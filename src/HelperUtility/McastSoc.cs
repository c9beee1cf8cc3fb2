using System.Windows.Forms;
using nsoftware.BribeNex;

namespace HelperUtility
{
    /// <summary>
    /// Receives datagrams: the first count bytes of buffer are the data.
    /// </summary>
    internal delegate void UdpOnDataAvailable(byte[] buffer, int count);

    /// <summary>
    /// Joins a multicast group and hands every datagram it receives to the owner's delegate, on
    /// the invoker's thread.
    /// </summary>
    internal class McastSoc
    {
        private readonly Mcast mcast;
        private readonly UdpOnDataAvailable dataAvailable;

        public McastSoc(Control Invoker, UdpOnDataAvailable OnDataAvailable)
        {
            dataAvailable = OnDataAvailable;
            mcast = new Mcast();
            mcast.RuntimeLicense = CommonHelper.OneIpLiteKey;
            mcast.InvokeThrough = Invoker;
            mcast.OnDataIn += OnDataIn;
        }

        /// <summary>
        /// Binds the port on every address (a socket bound to one unicast address gets no group
        /// datagrams), then joins the group, which the component does only on an open socket.
        /// </summary>
        public void Connect(string Group, int Port)
        {
            mcast.LocalHost = "0.0.0.0";
            mcast.LocalPort = Port;
            mcast.Active = true;
            mcast.MulticastGroup = Group;
        }

        public void Disconnect()
        {
            if (mcast.Active)
                mcast.Active = false;
        }

        private void OnDataIn(object sender, McastDataInEventArgs e)
        {
            byte[] data = e.DatagramB;
            dataAvailable(data, data.Length);
        }
    }

    /// <summary>
    /// Listens on a UDP port and hands every datagram it receives to the owner's delegate, on the
    /// invoker's thread.
    /// </summary>
    internal class UdpSoc
    {
        private readonly Udpport udp;
        private readonly UdpOnDataAvailable dataAvailable;

        public UdpSoc(Control Invoker, UdpOnDataAvailable OnDataAvailable)
        {
            dataAvailable = OnDataAvailable;
            udp = new Udpport();
            udp.RuntimeLicense = CommonHelper.OneIpLiteKey;
            udp.InvokeThrough = Invoker;
            udp.OnDataIn += OnDataIn;
        }

        public void Connect(int Port)
        {
            udp.LocalPort = Port;
            udp.Active = true;
        }

        public void Disconnect()
        {
            if (udp.Active)
                udp.Active = false;
        }

        private void OnDataIn(object sender, UdpportDataInEventArgs e)
        {
            byte[] data = e.DatagramB;
            dataAvailable(data, data.Length);
        }
    }
}
