/*
 * Plain data holders for market feed messages: every packet type derives from Packet, so it
 * carries a scrip code, an exchange number and a long timestamp, and adds its own fields for
 * reports, index prices, market depth or open interest. The classes hold no logic and validate
 * nothing.
 */
using System.Collections.Generic;

namespace Fensatix.QuickClient.Data
{
    public class ReportsPacket : Packet
    {
        public int ReportType { get; set; }
        public string GroupCode { get; set; }
        public List<Records> Records { get; set; }
    }

    public class IndexPacket : Packet
    {
        public int LastTradedPrice { get; set; }
        public int ClosePrice { get; set; }
        public int HighPrice { get; set; }
        public int LowPrice { get; set; }
        public int OpenPrice { get; set; }
        public string FormattedTime { get; set; }
        public int CurrentClosePrice { get; set; }
        public int PrevDayHighPrice { get; set; }
        public int PrevDayLowPrice { get; set; }
    }

    public class MarketDepthPacket : Packet
    {
        public int NoOfRecords { get; set; }
        /// <summary>
        /// Buy and sell levels are kept as six separate arrays; nothing here ties their lengths to
        /// each other or to NoOfRecords.
        /// </summary>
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

    public class OpenInterestPacket : Packet
    {
        public int OpenInterest { get; set; }
        public int LastTradedPrice { get; set; }
        public int TotalTradedQty { get; set; }
    }

    public class Packet
    {
        /// <summary>
        /// These members are virtual, so a derived packet may override how the shared fields are
        /// stored.
        /// </summary>
        public virtual string ScripCode { get; set; }
        public virtual int Exchange { get; set; }
        public virtual long Timestamp { get; set; }
    }
}
