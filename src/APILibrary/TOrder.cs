/*
 * Lays out an order record and three message bodies built on it as fixed binary images for
 * marshaling. Sequential layout with Pack = 1 places the fields back to back with no alignment
 * padding. TOrderMessage wraps a TOrder behind a TMessageHeader. The download and history structs
 * carry only a header plus a record count, not the records themselves. Every char array is an
 * inline buffer whose width is its SizeConst.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TOrder
    {
        /// <summary>
        /// With Pack = 1 and the default Ansi character set, ExchangeCode sits at offset 0 and
        /// ScripCode at offsets 1 to 4 rather than aligned to 4. OrderNo therefore starts at offset
        /// 5 and ClientCode at 31, and resizing or reordering any field shifts every later offset.
        /// </summary>
        public byte ExchangeCode;
        public int ScripCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public char[] OrderNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        public char BuyOrSell;
        public int DisclosedQty;
        public int TotalQtyRemaining;
        public int OrderQty;
        public int QtyTradedToday;
        public int Price;
        public int TriggerPrice;
        public int GoodTillDate;
        public int EntryDateTime;
        public int MinFillQty;
        public int LastModifiedTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] OrderInitiatorID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public char[] Remarks;
        public char OrderType;
        public char BookType;
        public char OrderLife;
        public UInt16 ExchangeDispatcherID;
        public int ProductCode;
        public char ProductFlag;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] TerminalID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
        public char[] UniqueOrderId;
        
        public int ExpiryDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public char[] Symbol;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[] Series;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 06)]
        public char[] InstrumentName;
        public int StrikePrice;
        public UInt16 CALevel;
        public UInt16 BunchSeqNo;
        public char AMOOrder;
        public char AMOOrderValidated;

        /// <summary>
        /// Packing puts this 8-byte value at whatever offset the preceding fields leave, with no
        /// padding in front of it.
        /// </summary>
        public Double MPlusBlockedAmount;

        public char ParticipantType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] UserRefText;

        /// <summary>
        /// The width this field takes in the binary image follows the underlying type of the enum.
        /// </summary>
        public tyeOrderStatus OrderStatus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ParticipantCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public char[] PanNumber;
        public UInt32 AlgoId;
        public UInt16 AlgoCategory;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TOrderDwnldReqRes
    {
        public TMessageHeader MessageHeader;

        public char   DownloadType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;
        public UInt16 NumberOfRecords;
        public char   Flag;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TOrderHistoryReqRes
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
        public char[] UniqueOrderId;
        public UInt16 NumberOfRecords;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TOrderMessage
    {
        public TMessageHeader MessageHeader;

        public TOrder Order;
    }
}
