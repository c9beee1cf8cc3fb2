/*
 * Gives a read-only view of a CommodityPacket's price fields: traded, close, high, low, open and
 * weighted average prices, traded quantity, open interest and timestamp. It stores no values of
 * its own. Each getter reads the wrapped packet when it is called, so later changes to that packet
 * show through this view.
 */
using System;
using System.Xml.Serialization;

namespace Fensatix.QuickClient.Data
{
    public class CommodityPacket28 : Packet
    {
        /// <summary>
        /// The wrapped source packet, which is never reassigned after construction.
        /// </summary>
        CommodityPacket quotePacket;
        /// <summary>
        /// The argument must not be null, since every getter dereferences it.
        /// </summary>
        public CommodityPacket28(CommodityPacket quotePacket)
        {
            this.quotePacket = quotePacket;
        }

        /// <summary>
        /// Overrides Packet's ScripCode so that the view reports the wrapped packet's scrip.
        /// </summary>
        public override string ScripCode
        {
            get { return this.quotePacket.ScripCode; }
        }

        public Int32 LastTradedPrice
        {
            get { return this.quotePacket.LastTradedPrice; }
        }
        public Int32 ClosePrice
        {
            get { return this.quotePacket.ClosePrice; }
        }
        public Int32 TotalTradedQty
        {
            get { return this.quotePacket.TotalTradedQty; }
        }
        public Int32 HighPrice
        {
            get { return this.quotePacket.HighPrice; }
        }
        public Int32 LowPrice
        {
            get { return this.quotePacket.LowPrice; }
        }
        public Int32 OpenPrice
        {
            get { return this.quotePacket.OpenPrice; }
        }
        public Int32 WeightedAveragePrice
        {
            get { return this.quotePacket.WeightedAveragePrice; }
        }
        public Int32 OpenInterest
        {
            get { return this.quotePacket.OpenInterest; }
        }
        public override Int64 Timestamp
        {
            get { return this.quotePacket.Timestamp; }
        }
    }
}
