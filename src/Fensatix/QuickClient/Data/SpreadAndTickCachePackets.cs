/*
 * Plain data holders for spread market depth, spread summaries, tick-cache quote history and
 * unsolicited client messages; every class except TickCacheQuoteRecords derives from Packet, and
 * none holds logic beyond auto-properties.
 */
using System.Collections.Generic;

namespace Fensatix.QuickClient.Data
{
        public class SpreadMarketDepthPacket : Packet
        {
            public string Token1 { get; set; }
            public string Token2 { get; set; }
            /// <summary>
            /// Nothing ties NoOfRecords to the lengths of the arrays below, since each is set on
            /// its own, so readers should not assume they match.
            /// </summary>
            public int NoOfRecords { get; set; }
            public int[] BuyPrice { get; set; }
            public int[] SellPrice { get; set; }
            public int[] BuyQty { get; set; }
            public int[] SellQty { get; set; }
            public int[] BuyOrders { get; set; }
            public int[] SellOrders { get; set; }
            public double TotalBuyD { get; set; }
            public double TotalSellD { get; set; }
            public double TotalBuy { get; set; }
            public double TotalSell { get; set; }
        }
        public class TickCacheQuotePacket : Packet
        {
            /// <summary>
            /// This list stays null until assigned, so consumers need a null check before
            /// iterating.
            /// </summary>
            public List<TickCacheQuoteRecords> TickCacheQuoteRecords { get; set; }
        }
        public class TickCacheQuoteRecords
        {
            public long TimeStamp { get; set; }
            public int LastTradedPrice { get; set; }
            public int TotalTradedQty { get; set; }
        }
        /// <summary>
        /// Holds a single best buy and sell price, quantity and order count instead of the
        /// per-level arrays of SpreadMarketDepthPacket, and its TotalBuy and TotalSell are int
        /// where that packet uses double.
        /// </summary>
        public class SpreadPacket : Packet
        {
            public string Token1 { get; set; }
            public string Token2 { get; set; }
            public int TotalBuy { get; set; }
            public int TotalSell { get; set; }
            public int TradedVolume { get; set; }
            public double TotalTradedValue { get; set; }
            public double TotalBuyVolume { get; set; }
            public double TotalSellVolume { get; set; }
            public int OpenPriceDifference { get; set; }
            public int HighPriceDifference { get; set; }
            public int LowPriceDifference { get; set; }
            public int LastTradedPriceDifference { get; set; }
            public int BestBuyPrice { get; set; }
            public int BestBuyQty { get; set; }
            public int BestSellPrice { get; set; }
            public int BestSellQty { get; set; }
            public int BestBuyOrders { get; set; }
            public int BestSellOrders { get; set; }
        }
        /// <summary>
        /// Carries free text tied to a client code rather than market figures.
        /// </summary>
        public class UnsolicitedPacket : Packet
        {
            public string ClientCode { get; set; }
            public string Message { get; set; }
        }
}
