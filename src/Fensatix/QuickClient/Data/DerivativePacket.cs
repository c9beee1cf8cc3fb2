/*
 * Extends the quote packet with an underlying scrip code, an index flag and name, and a future
 * indicator stored as an int.
 */
using System;
using System.Xml.Serialization;

namespace Fensatix.QuickClient.Data
{
    public class DerivativePacket : QuotePacket
    {
        public String UnderlyingScripCode { get; set; }
        public Boolean IsIndex { get; set; }
        public String IndexName { get; set; }
        public int IsFuture { get; set; }
    }
}
