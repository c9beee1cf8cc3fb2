namespace FileTransfer
{
    internal interface IBribeNexComponent
    {
        void FireError(int errorCode, string description);
        void FirePacketIn(int facilityCode, string facility, int severityCode, string severity, string timestamp, string hostname, string message, bool conforms, byte[] packet, string sourceAddress, int sourcePort);
    }

    internal sealed class PacketDecoder : UdpSocket
    {
        private IBribeNexComponent events;

        public PacketDecoder(object owner, object syncRoot) : base(syncRoot)
        {
            events = owner as IBribeNexComponent;
        }
    }
}
