/*
 * Packed position record for one scrip, holding quantities as 64-bit counts and amounts as doubles
 * in pairs. The pairs cover overall bought and sold, the day's bought and sold, and the day's
 * order quantities and amounts, followed by price and profit/loss figures.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPositionData
    {
        public Int32 ScripCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public char[] ScripName;
        /// <summary>
        /// This is a signed byte ranging from -128 to 127, unlike the unsigned ExchangeCode in the
        /// order and trade records; the exchange constants 0 to 11 fit either type.
        /// </summary>
        public SByte ExchangeCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;

        public UInt16 ProductCode;

        public Int64 BotQty;
        public Double BotAmount;
        public Int64 SoldQty;
        public Double SoldAmount;

        public Int64 DayBotQty;
        public Double DayBotAmount;
        public Int64 DaySoldQty;
        public Double DaySoldAmount;

        public Int64 DayBotOrderQty;
        public Double DayBotOrderAmount;
        public Int64 DaySoldOrderQty;
        public Double DaySoldOrderAmount;

        public Double LTP;
        public Double MarkToMarket;
        public Double BPL;

        public Double ActualBotAmount;
        public Double ActualSoldAmount;
        public Int64  ActualBotQty;
        public Int64  ActualSoldQty;
        public Double ActualGainloss;
        public Int64  RMSSellingQty;

        public Double OptionBPL;
        public Double AvgBPL;
    }
}
