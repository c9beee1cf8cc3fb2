/*
 * Exposes a fixed subset of a QuotePacket's fields through the Packet base type: the constructor
 * keeps the given packet, and each getter reads the matching member from it on every access.
 * ScripCode and Timestamp override Packet members, so callers holding a Packet still get the
 * wrapped values.
 */
namespace Fensatix.QuickClient.Data
{
    /// <summary>
    /// Quote Packet 13
    /// </summary>
    public class QuotePacket13 : Packet
    {
        private QuotePacket qp;

        /// <summary>
        /// No null check is made; the argument is stored as given and is read only when a property
        /// is accessed.
        /// </summary>
        public QuotePacket13(QuotePacket quotePacket) { qp = quotePacket; }

        public override string ScripCode { get { return qp.ScripCode; } }
        public int LastTradedPrice { get { return qp.LastTradedPrice; } }
        public int TotalTradedQty { get { return qp.TotalTradedQty; } }
        public int HighPrice { get { return qp.HighPrice; } }
        public int LowPrice { get { return qp.LowPrice; } }
        public int OpenPrice { get { return qp.OpenPrice; } }
        public int ClosePrice { get { return qp.ClosePrice; } }
        public int LastTradedQty { get { return qp.LastTradedQty; } }
        public int WeightedAveragePrice { get { return qp.WeightedAveragePrice; } }
        public int TotalBuy { get { return qp.TotalBuy; } }
        public int TotalSell { get { return qp.TotalSell; } }
        public int LowerCircuit { get { return qp.LowerCircuit; } }
        public int UpperCircuit { get { return qp.UpperCircuit; } }
        public override long Timestamp { get { return qp.Timestamp; } }
    }
}
