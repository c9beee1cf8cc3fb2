/*
 * A smaller packed position record holding only the day's bought and sold quantities and amounts,
 * plus LTP. Its fields up to ProductCode match TPositionData in type and order, so those offsets
 * agree between the two.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPositionIntraDayData
    {
        public Int32 ScripCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public char[] ScripName;

        public SByte ExchangeCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;

        public UInt16 ProductCode;

        public Int64 DayBotQty;
        public Double DayBotAmount;
        public Int64 DaySoldQty;
        public Double DaySoldAmount;

        public Double LTP;
    }
}
