/*
 * Extends the quote packet with open interest, plus traded value and buy and sell totals held as
 * doubles.
 */
using System;

namespace Fensatix.QuickClient.Data
{
    public class CommodityPacket : QuotePacket
    {
        public Int32 OpenInterest { get; set; }
        public Double TotalTradedValue { get; set; }
        public Double TotalBuy { get; set; }
        public Double TotalSell { get; set; }
    }
}
