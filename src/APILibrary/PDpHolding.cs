using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    /// <summary>
    /// Pack = 1 removes padding, so the field order and sizes must match the peer's byte layout
    /// exactly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PDpHolding
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] MemberCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] ScripIsInNo;

        public Int64 TotalQty; //Total Quantity

        public Int64 BlockedQty; // Blocked Quantity

        /// <summary>
        /// TradedQty is held apart from TotalQty and BlockedQty, per the comment for client sells
        /// in settlement.
        /// </summary>
        public Int64 TradedQty; // In Settlement !!!  If Client Does a sell !!!
    };
}
