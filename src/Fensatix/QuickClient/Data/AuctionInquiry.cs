/*
 * Holds one auction inquiry as plain settable properties, with quantities and prices kept as
 * 32-bit integers and the scrip identified by both a string id and an integer code.
 */
using System;
using System.Xml.Serialization;

namespace Fensatix.QuickClient.Data
{
    public class AuctionInquiry : Packet
    {
        public string ScripId { get; set; }
        public Int32 AuctionNumber { get; set; }
        public Int32 AuctionStatus { get; set; }
        public Int32 InitiatorType { get; set; }
        public Int32 ScripCode { get; set; }
        public Int32 TotalBidQty { get; set; }
        public Int32 BestBuyPrice { get; set; }
        public Int32 TotalSellQty { get; set; }
        public Int32 BestSellPrice { get; set; }
        public Int32 LastTradedPrice { get; set; }
        public Int32 SessionNumber { get; set; }
    }
}
