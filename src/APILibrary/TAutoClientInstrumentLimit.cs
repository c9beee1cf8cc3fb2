/*
 * Sets a client's quantity and amount limit for one exchange scrip, with single-char update type
 * and square-off flags, in a packed sequential record.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TAutoClientInstrumentLimit
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] MemberCode;

        public Byte ExchangeCode;

        public Int32 ScripCode;

        public Int32 Qty;

        public Double Amount;

        public Char UpdateType;

        public Char SqOff;
    };
}
