/*
 * Carries a scrip's lower and upper circuit limits as 32-bit integers.
 */
using System;

namespace Fensatix.QuickClient.Data
{
    public class DPRPacket : Packet
    {
        public Int32 LowerCircuit { get; set; }
        public Int32 UpperCircuit { get; set; }
    }
}
