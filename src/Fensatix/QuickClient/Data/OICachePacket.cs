/*
 * A packet that carries a list of timestamped open interest records.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Fensatix.QuickClient.Data
{
    public class OICachePacket : Packet
    {
        public List<OICacheRecords> OICacheRecords { set; get; }
    }
}
