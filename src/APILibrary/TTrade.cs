/*
 * Packed trade record, plus a message that wraps it behind a TMessageHeader. Many fields share
 * names and widths with TOrder, such as the 26-char OrderNo, the 20-char IDs, the 19-char
 * UniqueOrderId and the 10-char PanNumber. They sit in a different order, however, so neither
 * record can be read through the other's layout.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TTrade
    {
        public byte ExchangeCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public char[] OrderNo;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] TerminalID;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] OrderInitiatorID;

        public Int32 ScripCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        
        public char BuyOrSell;
        public Int32 OrderQty;
        public Int32 DisclosedQty;
        public Int32 QtyRemaining;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public char[] TradeNo;

        /// <summary>
        /// TradeQty, TradePrice and TradeDateTime are signed 32-bit values, which caps each at
        /// 2,147,483,647.
        /// </summary>
        public Int32 TradeQty;
        public Int32 TradePrice;
        public Int32 TradeDateTime;

        public char OrderType;
        public char BookType;
        public char OrderLife;
        public Int32 ProductCode;
        public char ProductFlag;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
        public char[] UniqueOrderId;
        public UInt16 ExchangeDispatcherID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public char[] PanNumber;
        public UInt32 AlgoId;
        public UInt16 AlgoCategory;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TTradeMessage
    {
        /// <summary>
        /// The header comes first, so every trade field's offset within the message is shifted by
        /// the header's size.
        /// </summary>
        public TMessageHeader MessageHeader;

        public TTrade Trade;
    }
}
