/*
 * Defines two packed client-update records: base capital for equity and commodity, basket name,
 * exchange, market and suspension rules, and one-char flags. Both structs share every field in the
 * same order up to the last one, so their offsets match until the PAN field.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TAutoClientUpdate
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] MemberCode;

        public Double BaseCapital;

        public Double BaseCapitalCommodity;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public Char[] BasketName;

        public Int32 ExchangeRule;

        public Int32 AllowedMarket;

        public Int32 SuspensionRule;

        public Char IsOrionUser;

        public Char IsNRI;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public Char[] Panno;

    };

    /// <summary>
    /// Only the final PAN array differs, with 20 elements instead of 10, so this record is 10 chars
    /// longer and a reader must know which of the two it received.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TAutoClientUpdatePanNo
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] MemberCode;

        public Double BaseCapital;

        public Double BaseCapitalCommodity;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public Char[] BasketName;

        public Int32 ExchangeRule;

        public Int32 AllowedMarket;

        public Int32 SuspensionRule;

        public Char IsOrionUser;

        public Char IsNRI;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] PanNo;

    };
}
