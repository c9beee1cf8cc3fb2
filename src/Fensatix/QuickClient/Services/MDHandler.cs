using Fensatix.QuickClient.Data;

namespace Fensatix.QuickClient.Services
{
    /// <summary>
    /// What the TCP and multicast connections report to the market-data service.
    /// </summary>
    public interface MDHandler
    {
        void OnConnect();
        void OnDisconnect(EventDetails details);
        void OnError(EventDetails details);
        void OnPacketArrived(Packet packet);
        void OnPacketArrived(Packet[] packet);
    }
}
