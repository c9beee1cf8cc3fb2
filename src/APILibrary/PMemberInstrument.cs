/*
 * Holds one member's position in one scrip and product code on an exchange: cumulative and day buy
 * and sell quantities and amounts, beginning-of-day order totals, blocked DP quantity, margins,
 * mark-to-market, BPL and option premium. The packed sequential layout fixes both field order and
 * offsets.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PMemberInstrument
    {
        public TMessageHeader MessageHeader;

        public Byte ExchangeCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] MemberCode;

        /// <summary>
        /// ProductCode is a UInt16 here, while PProductConversion carries product codes as Int32,
        /// so copying a value back from there needs an explicit cast and can overflow above 65535.
        /// </summary>
        public UInt16 ProductCode;

        public Int32 ScripCode;

        public Int64 BotQty;

        public Double BotAmount;

        public Int64 SoldQty;

        public Double SoldAmount;

        public Int64 DayBotQty;

        public Double DayBotAmount;

        public Int64 DaySoldQty;

        public Double DaySoldAmount;

        public Int64 DayBotOrderQty; // Begining of Day BotOrderQty

        public Double DayBotOrderAmount;

        public Int64 DaySoldOrderQty; // Begining of Day BotOrderQty

        public Double DaySoldOrderAmount;

        public Int64 DPBlockedQty;

        public Double MarginBlocked; // = Left for generality, See F&OMarginPosted for an example

        public Double ExposureMargin;

        public Double MarkToMarket;

        public Int64 OptPrevM2MQty;

        public Double BPL;

        public Double AdditionalMarginBlocked;
        public Double SpecialMarginBlocked;
        public Double NetOptionPremium;
    };
}
