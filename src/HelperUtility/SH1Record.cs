using System;
using System.Runtime.InteropServices;

namespace HelperUtility
{
    /// <summary>
    /// One record of the IQS feed: the 10-byte header of SH1_Record_header (Exch, ExchCode,
    /// RecTime, RecType) followed by a 20-byte body whose meaning depends on RecType. The 30-byte
    /// size matches Sh1JRecord, Sh1KRecord and Sh1LRecord, which overlay the same bytes. Fields
    /// that share an offset belong to different record types; for example an 'H' index tick
    /// carries its value in IndexValue, which the trade list reads as Rate, and a 't' history
    /// tick carries its first trade in RateA and QtyA, which are written as Rate and Qty.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 30)]
    internal struct SH1Record
    {
        #region Header
        [FieldOffset(0)] public byte Exch;
        [FieldOffset(1)] public int ExchCode;
        [FieldOffset(5)] public int RecTime;
        [FieldOffset(9)] public byte RecType;
        #endregion

        #region 'A' trade, 'H' index
        [FieldOffset(10)] public float Rate;
        [FieldOffset(14)] public int Qty;
        [FieldOffset(18)] public int CumQty;
        [FieldOffset(22)] public float AvgTradePrize;
        [FieldOffset(26)] public int OpenInt;

        [FieldOffset(10)] public float IndexValue;
        [FieldOffset(14)] public int CumExchQty;
        [FieldOffset(18)] public float ExchValue;
        [FieldOffset(22)] public int ExchQty;
        #endregion

        #region 'B' to 'F' market by price: the layout of IBcastBidOfferRec
        [FieldOffset(10)] public float BidRate;
        [FieldOffset(14)] public int BidQty;
        [FieldOffset(18)] public ushort BidOrder;
        [FieldOffset(20)] public float OfferRate;
        [FieldOffset(24)] public int OfferQty;
        [FieldOffset(28)] public ushort OfferOrder;
        #endregion

        #region 'G' day prices, 'Z' last trade of the previous session, 'z' previous day, 'g' year
        [FieldOffset(10)] public float Open;
        [FieldOffset(14)] public float High;
        [FieldOffset(18)] public float Low;
        [FieldOffset(22)] public float PrevDayClose;

        [FieldOffset(10)] public float PrevDayPrice;
        [FieldOffset(14)] public int PrevDayQty;
        [FieldOffset(18)] public int PrevDayTotalQty;
        [FieldOffset(22)] public int PrevDayTime;

        [FieldOffset(10)] public float PrevDayOpen;
        [FieldOffset(14)] public float PrevDayHigh;
        [FieldOffset(18)] public float PrevDayLow;
        [FieldOffset(22)] public int PrevDayCumVol;
        [FieldOffset(26)] public float PrevDayCumWtAvg;

        [FieldOffset(10)] public float YearlyHigh;
        [FieldOffset(14)] public float YearlyLow;
        #endregion

        #region 'I' market breadth, 'Y' exchange status, 'y' market summary request
        [FieldOffset(10)] public ushort Adv;
        [FieldOffset(12)] public ushort Dec;
        [FieldOffset(14)] public ushort Same;
        [FieldOffset(16)] public int AdvVal;
        [FieldOffset(20)] public int DecVal;
        [FieldOffset(24)] public ushort SameVal;

        [FieldOffset(10)] public byte Exchstatus;

        [FieldOffset(10)] public byte ExchTypeMS;
        [FieldOffset(11)] public byte ReportType;
        [FieldOffset(12)] public byte GroupID;
        #endregion

        #region 'W' circuit limits, 'X' buy/sell totals, 'm' open interest
        [FieldOffset(10)] public float LowerCktLimit;
        [FieldOffset(14)] public float UpperCktLimit;
        [FieldOffset(18)] public int FreezQty;

        [FieldOffset(10)] public uint TotalBuyQty;
        [FieldOffset(14)] public uint TotalSellQty;
        [FieldOffset(18)] public int OpenInterestX;
        [FieldOffset(22)] public int OpenInterestHighX;
        [FieldOffset(26)] public int OpenInterestLowX;

        [FieldOffset(10)] public int OpenInterest;
        [FieldOffset(14)] public int OpenInterestHigh;
        [FieldOffset(18)] public int OpenInterestLow;
        #endregion

        #region 's' 't' 'u' tick history: two trades a record, the first at RecTime
        [FieldOffset(10)] public int HistoryRecCntB;
        [FieldOffset(14)] public byte HistoryOverB;
        [FieldOffset(15)] public byte HistoryType;

        [FieldOffset(10)] public float RateA;
        [FieldOffset(14)] public int QtyA;
        [FieldOffset(18)] public int TimeB;
        [FieldOffset(22)] public float RateB;
        [FieldOffset(26)] public int QtyB;
        #endregion

        #region 'p' 'q' 'r' bar history: prices are OpenBase plus offsets, scaled by 100 (10000 for 'C')
        [FieldOffset(10)] public int HistoryRecCnt;

        [FieldOffset(10)] public int OpenBase;
        [FieldOffset(14)] public short HighOffset;
        [FieldOffset(16)] public short LowOffset;
        [FieldOffset(18)] public short CloseOffset;
        [FieldOffset(20)] public short ATPOffset;
        [FieldOffset(22)] public uint AvgQty;
        [FieldOffset(26)] public float AvgValue;
        #endregion

        #region 'P' 'Q' open interest bars, 'S' 'T' 'U' open interest history
        [FieldOffset(10)] public int HistoryRecCntOi;

        [FieldOffset(10)] public int OpenOi;
        [FieldOffset(14)] public int HighOi;
        [FieldOffset(18)] public int LowOi;
        [FieldOffset(22)] public int CloseOi;

        [FieldOffset(10)] public int OI_HistoryRecCntC;
        [FieldOffset(14)] public byte OI_HistoryOverC;

        [FieldOffset(10)] public int OI_QtyA;
        [FieldOffset(14)] public int OI_TimeB;
        [FieldOffset(18)] public int OI_QtyB;
        [FieldOffset(22)] public int OI_TimeC;
        [FieldOffset(26)] public int OI_QtyC;
        #endregion
    }
}
