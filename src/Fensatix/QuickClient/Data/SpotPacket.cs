/*
 * A Packet carrying only a last traded price and a close price.
 */
namespace Fensatix.QuickClient.Data;

public class SpotPacket : Packet
{
    public int LastTradedPrice { get; set; }

    public int ClosePrice { get; set; }
}
