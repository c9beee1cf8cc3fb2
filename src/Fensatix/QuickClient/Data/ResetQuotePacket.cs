/*
 * A Packet that carries one boolean flag for each quote field, from prices and quantities to
 * circuit limits, lifetime and 52-week extremes, and the timestamp. Nothing here acts on the
 * flags; they only record which fields are marked.
 */
namespace Fensatix.QuickClient.Data;

public class ResetQuotePacket : Packet
{
    public bool IsLastTradedPrice { get; set; }

    public bool IsClosePrice { get; set; }

    public bool IsBestBuyPrice { get; set; }

    public bool IsBestBuyQty { get; set; }

    public bool IsBestSellPrice { get; set; }

    public bool IsBestSellQty { get; set; }

    public bool IsHighPrice { get; set; }

    public bool IsLowPrice { get; set; }

    public bool IsOpenPrice { get; set; }

    public bool IsLastTradedQty { get; set; }

    public bool IsTotalTradedQty { get; set; }

    public bool IsWeightedAveragePrice { get; set; }

    public bool IsTotalBuy { get; set; }

    public bool IsTotalSell { get; set; }

    public bool IsTotalTradedValue { get; set; }

    public bool IsLowerCircuit { get; set; }

    public bool IsUpperCircuit { get; set; }

    public bool IsLifeHigh { get; set; }

    public bool IsLifeLow { get; set; }

    /// <summary>
    /// The 52 comes last because a C# identifier cannot start with a digit.
    /// </summary>
    public bool IsWeekHigh52 { get; set; }

    public bool IsWeekLow52 { get; set; }

    /// <summary>
    /// These are separate flags from IsTotalBuy and IsTotalSell, so setting one pair leaves the
    /// other unchanged.
    /// </summary>
    public bool IsTotalBuyD { get; set; }

    public bool IsTotalSellD { get; set; }

    public bool IsCurrentClosePrice { get; set; }

    public bool IsTimestamp { get; set; }
}
