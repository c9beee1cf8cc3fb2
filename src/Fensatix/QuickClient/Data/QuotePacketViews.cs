/*
 * Defines narrower views over a QuotePacket, each a Packet subclass that stores the packet and
 * forwards a fixed set of its members. QuotePacket23 and QuotePacket27 expose price, volume and
 * close values, and 23 also gives the circuit limits. QuotePacket22 combines the best buy and sell
 * quotes of QuotePacket32 with the buy and sell totals of QuotePacket41. QuotePacket42 gives the
 * circuit limits and the 52-week high and low. No view computes anything: each getter returns the
 * wrapped packet's member as it stands.
 */
namespace Fensatix.QuickClient.Data
{
    /// <summary>
    /// QuotePacket 23
    /// </summary>
    public class QuotePacket23 : Packet
    {
        private QuotePacket qp;

        /// <summary>
        /// The packet is stored without a null check; nothing is read from it until a property is
        /// accessed.
        /// </summary>
        public QuotePacket23(QuotePacket quotePacket) { qp = quotePacket; }

        public override string ScripCode { get { return qp.ScripCode; } }
        public int LastTradedPrice { get { return qp.LastTradedPrice; } }
        public int ClosePrice { get { return qp.ClosePrice; } }
        public int TotalTradedQty { get { return qp.TotalTradedQty; } }
        public int HighPrice { get { return qp.HighPrice; } }
        public int LowPrice { get { return qp.LowPrice; } }
        public int OpenPrice { get { return qp.OpenPrice; } }
        public int WeightedAveragePrice { get { return qp.WeightedAveragePrice; } }
        public int LowerCircuit { get { return qp.LowerCircuit; } }
        public int UpperCircuit { get { return qp.UpperCircuit; } }
        public override long Timestamp { get { return qp.Timestamp; } }
        public int LastTradedQty { get { return qp.LastTradedQty; } }
        public int CurrentClosePrice { get { return qp.CurrentClosePrice; } }
    }

    /// <summary>
    /// QuotePacket 27
    /// </summary>
    public class QuotePacket27 : Packet
    {
        private QuotePacket qp;

        /// <summary>
        /// Has the same members as QuotePacket23 except for the lower and upper circuit values.
        /// </summary>
        public QuotePacket27(QuotePacket quotePacket) { qp = quotePacket; }

        public override string ScripCode { get { return qp.ScripCode; } }
        public int LastTradedPrice { get { return qp.LastTradedPrice; } }
        public int ClosePrice { get { return qp.ClosePrice; } }
        public int TotalTradedQty { get { return qp.TotalTradedQty; } }
        public int HighPrice { get { return qp.HighPrice; } }
        public int LowPrice { get { return qp.LowPrice; } }
        public int OpenPrice { get { return qp.OpenPrice; } }
        public int WeightedAveragePrice { get { return qp.WeightedAveragePrice; } }
        public override long Timestamp { get { return qp.Timestamp; } }
        public int LastTradedQty { get { return qp.LastTradedQty; } }
        public int CurrentClosePrice { get { return qp.CurrentClosePrice; } }
    }

    /// <summary>
    /// QuotePacket 22
    /// </summary>
    public class QuotePacket22 : Packet
    {
        /// <summary>
        /// Unlike the price views above, this one does not override Timestamp, so callers get the
        /// Packet base definition of it.
        /// </summary>
        private QuotePacket qp;

        public QuotePacket22(QuotePacket quotePacket) { qp = quotePacket; }

        public override string ScripCode { get { return qp.ScripCode; } }
        public int BestBuyPrice { get { return qp.BestBuyPrice; } }
        public int BestBuyQty { get { return qp.BestBuyQty; } }
        public int BestSellPrice { get { return qp.BestSellPrice; } }
        public int BestSellQty { get { return qp.BestSellQty; } }
        public int TotalBuy { get { return qp.TotalBuy; } }
        public int TotalSell { get { return qp.TotalSell; } }
        /// <summary>
        /// TotalBuyD and TotalSellD come from separate double members of the packet; they are not
        /// converted from the int totals in this class.
        /// </summary>
        public double TotalBuyD { get { return qp.TotalBuyD; } }
        public double TotalSellD { get { return qp.TotalSellD; } }
    }

    /// <summary>
    /// QuotePacket 32
    /// </summary>
    public class QuotePacket32 : Packet
    {
        private QuotePacket qp;

        /// <summary>
        /// Carries only the best buy and sell price and quantity, the same four members that
        /// QuotePacket22 exposes. Timestamp is left to Packet here too.
        /// </summary>
        public QuotePacket32(QuotePacket quotePacket) { qp = quotePacket; }

        public override string ScripCode { get { return qp.ScripCode; } }
        public int BestBuyPrice { get { return qp.BestBuyPrice; } }
        public int BestBuyQty { get { return qp.BestBuyQty; } }
        public int BestSellPrice { get { return qp.BestSellPrice; } }
        public int BestSellQty { get { return qp.BestSellQty; } }
    }

    /// <summary>
    /// QuotePacket 41
    /// </summary>
    public class QuotePacket41 : Packet
    {
        private QuotePacket qp;

        /// <summary>
        /// Holds the int and double buy and sell totals, which match the other half of
        /// QuotePacket22.
        /// </summary>
        public QuotePacket41(QuotePacket quotePacket) { qp = quotePacket; }

        public override string ScripCode { get { return qp.ScripCode; } }
        public int TotalBuy { get { return qp.TotalBuy; } }
        public int TotalSell { get { return qp.TotalSell; } }
        public double TotalBuyD { get { return qp.TotalBuyD; } }
        public double TotalSellD { get { return qp.TotalSellD; } }
    }

    /// <summary>
    /// QuotePacket 42
    /// </summary>
    public class QuotePacket42 : Packet
    {
        private QuotePacket qp;

        /// <summary>
        /// Timestamp is again not overridden; ScripCode is the only Packet member this view
        /// forwards.
        /// </summary>
        public QuotePacket42(QuotePacket quotePacket) { qp = quotePacket; }

        public override string ScripCode { get { return qp.ScripCode; } }
        public int LowerCircuit { get { return qp.LowerCircuit; } }
        public int UpperCircuit { get { return qp.UpperCircuit; } }
        /// <summary>
        /// WeekHigh52 and WeekLow52 are ints, like the other price members, and are returned
        /// exactly as the packet holds them.
        /// </summary>
        public int WeekHigh52 { get { return qp.WeekHigh52; } }
        public int WeekLow52 { get { return qp.WeekLow52; } }
    }
}
