/*
 * Carries a SPAN margin amount with beginning-of-day and day ban quantities for an exchange,
 * member and symbol name, packed field by field with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PMemberSymbol
    {
        public TMessageHeader MessageHeader;
        public Byte ExchangeCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] Membercode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] SymbolName;
        public Double SpanMargin;           // Margin in Margin Rs
        public Int64 BanBodQty;             // BOD Qty
        public Int64 BanDayQty;
    };
}
