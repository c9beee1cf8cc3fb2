using Fensatix.QuickClient.Data;

namespace Fensatix.QuickClient.Services
{
    /// <summary>
    /// The caller's callbacks, set with Handler.setEventHandler; MarketData hands each connection
    /// event and packet on to it.
    /// </summary>
    public interface QuickEvent
    {
        void OnConnect();
        void OnDisconnect(EventDetails details);
        void OnError(EventDetails details);
        void OnPacketArrived(Packet packet);
        void OnPacketArrived(Packet[] packet);
    }
}
