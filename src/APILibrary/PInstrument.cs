/*
 * Describes one tradable instrument as a fixed binary record: exchange and scrip code, traded and
 * outstanding order totals, prices, derivative details, circuit prices, and net, buy and sell
 * limits. With Sequential layout and Pack = 1 the fields sit in declaration order with no padding.
 * Adding, removing or reordering any field therefore shifts every later offset and breaks any peer
 * that reads the same bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    // Instrument
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PInstrument
    {
        public TMessageHeader MessageHeader;

        public Byte ExchangeCode;

        public Int32 ScripCode;

        /// <summary>
        /// Each ByValArray field reserves room for exactly 20 elements in the marshalled record,
        /// the same width as the other arrays here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] ScripShortName; // 10 Characters were used, but out of alignment concern changing to 20

        public Int64 TradedQty;

        public Double TradedAmount;

        public Int64 BotOrderQty;

        public Double BotOrderAmount;

        public Int64 SoldOrderQty;

        public Double SoldOrderAmount;

        public Double MarketPrice;

        public Double BuyPrice;

        public Double SellPrice;

        public Double ClosePrice;

        public UInt32 BidOfferUpdateSeconds;

        public Double BidOfferUpdatePercent;

        public Int32 LastTime; // 24 Hr Hours + Minutes

        /// <summary>
        /// A bool field without MarshalAs is marshalled by default as a 4-byte Win32 BOOL, not 1
        /// byte, which matters when matching offsets.
        /// </summary>
        public bool IsSuspended;
        // F&O Specific

        public UInt32 ExpiryDate;

        public Int32 StrikePrice;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] OptionType;
        // Currency

        public bool IsTradeForTradeSegment;
        public UInt32 PriceDenominator;
        public UInt32 PriceNumerator;
        public bool AllowSquareOff;


        // for CommonSquareOff ( THis is required for equity)
        public UInt32 IssueDate;
        public double FOExposurePercent;

        // Common
        public double FOMarginPlusPercent;

        public char Update;
        public UInt32 LotSize;
        // Commodity
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] TradingUnit;

        // RMS (OrionLite specific) Allows only qty to be traded between the two prices 
        public Double LowerCircuitPrice;
        public Double UpperCircuitPrice;
        public Double FOValuePlusPercent;
        public char AllowBanScripPeriod;
        public bool IsFOScrip;
        public Double LimitNetAmount;
        public Int32 LimitNetQty;
        public Double LimitBuyAmount;
        public Int32 LimitBuyQty;
        public Double LimitSellAmount;
        public Int32 LimitSellQty;
    };
}
