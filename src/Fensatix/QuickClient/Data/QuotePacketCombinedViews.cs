/*
 * Builds read-only views over one QuotePacket, each forwarding a different selection of its fields
 * under the Packet base type. QuotePacket38 carries prices, volume, and the best buy and sell
 * price and quantity. QuotePacket37 carries the same prices and volume, with total buy and sell in
 * place of the best quotes. QuotePacket34 and QuotePacket33 extend those two respectively, adding
 * the lower and upper circuit values. Every constructor only stores the packet it is given, with
 * no check or conversion.
 */
namespace Fensatix.QuickClient.Data
{
    /// <summary>
    /// QuotePacket 38
    /// </summary>
    public class QuotePacket38 : Packet
    {
        private QuotePacket qp;

        /// <summary>
        /// ScripCode and Timestamp override Packet members, so code that holds this view as a
        /// Packet still reads the wrapped packet's values.
        /// </summary>
        public QuotePacket38(QuotePacket quotePacket) { qp = quotePacket; }

        public override string ScripCode { get { return qp.ScripCode; } }
        public int LastTradedPrice { get { return qp.LastTradedPrice; } }
        public int ClosePrice { get { return qp.ClosePrice; } }
        public int TotalTradedQty { get { return qp.TotalTradedQty; } }
        public int HighPrice { get { return qp.HighPrice; } }
        public int LowPrice { get { return qp.LowPrice; } }
        public int OpenPrice { get { return qp.OpenPrice; } }
        public int WeightedAveragePrice { get { return qp.WeightedAveragePrice; } }
        public int BestBuyPrice { get { return qp.BestBuyPrice; } }
        public int BestBuyQty { get { return qp.BestBuyQty; } }
        public int BestSellPrice { get { return qp.BestSellPrice; } }
        public int BestSellQty { get { return qp.BestSellQty; } }
        public override long Timestamp { get { return qp.Timestamp; } }
        public int LastTradedQty { get { return qp.LastTradedQty; } }
        public int CurrentClosePrice { get { return qp.CurrentClosePrice; } }
    }

    /// <summary>
    /// QuotePacket 34
    /// </summary>
    public class QuotePacket34 : QuotePacket38
    {
        /// <summary>
        /// The base class field is private, so this subclass keeps its own reference, assigned from
        /// the same argument passed to the base constructor, to read the circuit values.
        /// </summary>
        private QuotePacket qp;

        public QuotePacket34(QuotePacket quotePacket) : base(quotePacket) { qp = quotePacket; }

        public int LowerCircuit { get { return qp.LowerCircuit; } }
        public int UpperCircuit { get { return qp.UpperCircuit; } }
    }

    /// <summary>
    /// QuotePacket 33
    /// </summary>
    public class QuotePacket33 : QuotePacket37
    {
        private QuotePacket qp;

        /// <summary>
        /// Passes the packet to QuotePacket37 and also stores it here; both fields are assigned
        /// from the same argument.
        /// </summary>
        public QuotePacket33(QuotePacket quotePacket) : base(quotePacket) { qp = quotePacket; }

        public int LowerCircuit { get { return qp.LowerCircuit; } }
        public int UpperCircuit { get { return qp.UpperCircuit; } }
    }

    /// <summary>
    /// QuotePacket 37
    /// </summary>
    public class QuotePacket37 : Packet
    {
        private QuotePacket qp;

        public QuotePacket37(QuotePacket quotePacket) { qp = quotePacket; }

        public override string ScripCode { get { return qp.ScripCode; } }
        public int LastTradedPrice { get { return qp.LastTradedPrice; } }
        public int ClosePrice { get { return qp.ClosePrice; } }
        public int TotalTradedQty { get { return qp.TotalTradedQty; } }
        public int HighPrice { get { return qp.HighPrice; } }
        public int LowPrice { get { return qp.LowPrice; } }
        public int OpenPrice { get { return qp.OpenPrice; } }
        public int WeightedAveragePrice { get { return qp.WeightedAveragePrice; } }
        public int TotalBuy { get { return qp.TotalBuy; } }
        public int TotalSell { get { return qp.TotalSell; } }
        public override long Timestamp { get { return qp.Timestamp; } }
        public int LastTradedQty { get { return qp.LastTradedQty; } }
        /// <summary>
        /// CurrentClosePrice is a separate member from ClosePrice; both are returned straight from
        /// the wrapped packet, with no comparison between them.
        /// </summary>
        public int CurrentClosePrice { get { return qp.CurrentClosePrice; } }
    }
}
