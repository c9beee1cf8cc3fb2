/*
 * Carries an auction's status update: its number, status and code, the scrip id and series it
 * concerns, and a text message.
 */
using System;
using System.Xml.Serialization;

namespace Fensatix.QuickClient.Data
{
    public class AuctionStatus : Packet
    {
        public Int32 AuctionNumber { get; set; }
        public Int32 Auction_Status { get; set; }
        public Int32 AuctionCode { get; set; }
        public string ScripId { get; set; }
        public string Series { get; set; }
        public string Message { get; set; }
    }
}
