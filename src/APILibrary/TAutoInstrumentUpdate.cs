/*
 * Sets an instrument-wide quantity and amount limit for one exchange scrip, with one-char update,
 * square-off and order-restriction flags.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TAutoInstrumentUpdate
    {
        public TMessageHeader MessageHeader;

        public Byte ExchangeCode;

        public Int32 ScripCode;

        public Int32 Qty;

        public Double Amount;

        public Char UpdateType;

        public Char SqOff;

        public Char isOnlyLimitOrders;
        public Char MPVPAllowOnlySqOff;
    };
}
