/*
 * A packed 10-byte header: two Int16s, an Int32 time and two single bytes, with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct TBCastMessageHeader
    {
        public Int16 TransactionCode;
        public Int16 Length;
        public Int32 Time;
        public Byte NumberOfDecimals;
        public Byte Reserved;
    };
}
