/*
 * Gives a read-only view of a CommodityPacket's order-book fields: best buy and sell price and
 * quantity, plus total buy and sell. Like CommodityPacket28, it copies nothing and reads the
 * wrapped packet on each access.
 */
using System;
using System.Xml.Serialization;

namespace Fensatix.QuickClient.Data
{
    public class CommodityPacket29 : Packet
    {
        CommodityPacket quotePacket;
        /// <summary>
        /// The argument must not be null, since every getter dereferences it.
        /// </summary>
        public CommodityPacket29(CommodityPacket quotePacket)
        {
            this.quotePacket = quotePacket;
        }

        /// <summary>
        /// Timestamp is not overridden here, so it comes from Packet and not from the wrapped
        /// packet.
        /// </summary>
        public override string ScripCode
        {
            get { return this.quotePacket.ScripCode; }
        }

        public Int32 BestBuyPrice
        {
            get { return this.quotePacket.BestBuyPrice; }
        }
        public Int32 BestBuyQty
        {
            get { return this.quotePacket.BestBuyQty; }
        }
        public Int32 BestSellPrice
        {
            get { return this.quotePacket.BestSellPrice; }
        }
        public Int32 BestSellQty
        {
            get { return this.quotePacket.BestSellQty; }
        }
        public Double TotalBuy
        {
            get { return this.quotePacket.TotalBuy; }
        }
        public Double TotalSell
        {
            get { return this.quotePacket.TotalSell; }
        }
    }
}
