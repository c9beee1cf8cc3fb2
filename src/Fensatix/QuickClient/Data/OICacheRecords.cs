/*
 * One open interest value paired with its 64-bit timestamp.
 */
using System;
using System.Xml.Serialization;

namespace Fensatix.QuickClient.Data
{
    public class OICacheRecords
    {
        public Int64 TimeStamp { get; set; }
        public Int32 OpenInterest { get; set; }
    }
}
