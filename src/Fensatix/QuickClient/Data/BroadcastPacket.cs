/*
 * A packet that adds only a free-text message to what Packet holds.
 */
namespace Fensatix.QuickClient.Data
{
    public class BroadcastPacket : Packet
    {
        public string Message { get; set; }
    }
}
