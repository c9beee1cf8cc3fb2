/*
 * A Packet giving one session number for one market type.
 */
namespace Fensatix.QuickClient.Data;

public class SessionNumber : Packet
{
    public int MarketType { get; set; }

    public int Session { get; set; }
}
