/*
 * Declares the fixed-size records for trade guide signals, picks, news links, expiries, contacts,
 * sector data, stock selection, trading planner settings and client feedback. Each is laid out
 * sequentially with Pack = 1, so its marshalled bytes follow field order with no padding. With the
 * default ANSI character set, each char and each char-array element marshals as one byte. Most
 * text is a one-byte length followed by a fixed char array; IClientInfoToIQSRecord.UserId in
 * HelperUtility shows such a length used to take the filled part of the buffer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace CommonTypes.EOD
{
    /// <summary>
    /// Marshals to 57 bytes: Exch at offset 0, Code 1-4, Action 5, the four prices 6-21,
    /// StatusLength 22, Status 23-42, SignalTime 43-46, the two reserved bytes 47-48, LowPrice
    /// 49-52 and StrikeRate 53-56. Exch is a byte here while the other records in this file declare
    /// Exch as char, but both take one byte, so the offsets line up.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TradeGuideSignalRecord
    {
        public byte Exch;
        public int Code;
        public char Action;
        public float SignalRate;
        public float StopLoss;
        public float PeakPrice;
        public float EntryStopLoss;
        /// <summary>
        /// A byte can hold up to 255, but Status has only 20 chars, so new string(Status, 0,
        /// StatusLength) throws ArgumentOutOfRangeException for any value above 20.
        /// </summary>
        public byte StatusLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Status;
        public int SignalTime;
        public byte Reserved1;
        public byte Reserved2;
        public float LowPrice;
        public float StrikeRate;
    }

    /// <summary>
    /// PickRecord
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSPickRecord
    {
        public byte ClientCodeLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        public byte StrategyType;
        /// <summary>
        /// The six pick flags are one-byte chars here. TTGSPickRecord declares the same names as
        /// bool and TGSClientStockSelection as byte, so moving values between these records needs
        /// explicit conversion.
        /// </summary>
        public char IsBestBuy;
        public char IsBestSell;
        public char IsTGS20;
        public char IsTC;
        public char IsAMC;
        public char IsATH;
    }

    /// <summary>
    /// PickRecord
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSPickRequest
    {
        public byte ClientCodeLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
    }

    /// <summary>
    /// NewsRecord
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSNewsRecord
    {
        /// <summary>
        /// Six identical pairs of a length byte and a 100-char buffer, 606 bytes in all; each URL
        /// is capped at 100 chars whatever the length byte says.
        /// </summary>
        public byte TGSNewsLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] TGSNewsUrl;
        public byte TGSGuideLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] TGSGuideUrl;
        public byte TGSNewsNImpactLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] TGSNewsNImpactUrl;
        public byte TGSFilterEditorLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] TGSFilterEditorUrl;
        public byte TGSWenibarLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] TGSWenibarUrl;
        public byte TGSServiceRequestLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] TGSServiceRequestUrl;
    }

    /// <summary>
    /// NewsRequest
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSStockNewsRequestRec
    {
        /// <summary>
        /// The only field is one char, so the marshalled request is exactly one byte.
        /// TEODTGSMontlyExpiryRequest, TEODTGSContactRequestRec and TEODTGSSectorMasterRequest have
        /// the same one-byte shape.
        /// </summary>
        public char Junk;
    }

    /// <summary>
    /// Expiry Request
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TTGSGetMonthlyExpiry
    {
        /// <summary>
        /// Marshals to 63 bytes: the length byte, 50 symbol chars, a 4-byte Token and an 8-byte
        /// Expiry.
        /// </summary>
        public byte symbolLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public char[] Symbol;
        public int Token;
        public long Expiry;
    }

    /// <summary>
    /// Expiry Request
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSMontlyExpiryRequest
    {
        public char Junk;
    }

    /// <summary>
    /// Contact
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSContactRecord
    {
        public byte TGSPhoneLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] TGSPhoneNumbers;
        public byte TGSEmailLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] TGSEmail;
    }

    /// <summary>
    /// Contact Request
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSContactRequestRec
    {
        public char Junk;
    }

    /// <summary>
    /// Sector Master
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSSectorMasterRecord
    {
        public char Exch;
        public int ScripCode;
        public byte SectorLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public char[] Sector;
        public byte SegmentLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Segment;
        /// <summary>
        /// With Pack = 1, the first double starts at offset 77 (1 + 4 + 1 + 50 + 1 + 20) rather
        /// than on an 8-byte boundary; the four prices and four long dates add 64 bytes, for 141 in
        /// all.
        /// </summary>
        public double High52Week;
        public double Low52Week;
        public double HighAllTime;
        public double LowAllTime;
        public long High52WeekDate;
        public long Low52WeekDate;
        public long HighAllTimeDate;
        public long LowAllTimeDate;
    }

    /// <summary>
    /// Sector Master
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSSectorMasterRequest
    {
        public char Junk;
    }

    /// <summary>
    /// Secondry Sector Master
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTGSSecondrySectorMasterRecord
    {
        public char Exch;
        public int ScripCode;
        public byte SymbolLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public char[] Symbol;
        /// <summary>
        /// After a 56-byte head (Exch, ScripCode, SymbolLen and 50 symbol chars), the three DMA
        /// doubles sit at offsets 56, 64 and 72. The whole record marshals to 884 bytes, most of
        /// them in the 500-char IndexName buffer.
        /// </summary>
        public double DMA50;
        public double DMA100;
        public double DMA200;
        public byte ValuationLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] Valuation;
        public byte QualityLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] Quality;
        public byte FinTrendLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] FinTrend;
        public byte IndexNameLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 500)]
        public char[] IndexName;
    }

    /// <summary>
    /// Contains Client Stock Selection
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TGSClientStockSelection
    {
        public char Exch;
        public int ScripCode;
        public byte StrategyType;
        public byte SegmentLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Segment;
        /// <summary>
        /// The two float defaults begin at offset 27 (1 + 4 + 1 + 1 + 20). The ten byte fields
        /// after them take one byte each and end the record at 45 bytes.
        /// </summary>
        public float RiskReward_Default;
        public float ProfitP_Default;
        public byte BuyStrikeRate;
        public byte SellStrikeRate;
        public byte BuyStrikeTarget;
        public byte SellStrikeTarget;
        public byte BestBuy;
        public byte BestSell;
        public byte TGS20;
        public byte TC;
        public byte AMC;
        public byte ATH;
    }

    /// <summary>
    /// Contains Save Trading Planner settings made by a client
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODTradePlannerSaveRecord
    {
        public byte ClientCodeLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        public byte StrategyType;
        public char Exch;
        public int ScripCode;
        public byte OrderWindow;
        public byte CashType; // ALL/ CAP/ PCT
        /// <summary>
        /// CashAmt, ExitMethodValue, Target and CustSLPcnt are 8-byte doubles between single-byte
        /// coded choices, so changing any one field's type shifts every later offset.
        /// </summary>
        public double CashAmt;
        public byte Expiry; // CURRENT/ NEXT
        public int FutureLots; // no.of lots
        public byte ExitMethod; // TARGET/ SL/ TRAILING
        public double ExitMethodValue; // Target value
        public byte ExecutionType; // INSTANTLY/ TARGET_HIT/ SL_HIT
        public double Target;
        public int TargetHitTime;
        public double CustSLPcnt;
        public int CustSLHitTime;
    }

    ///Request for Opp/Gen Orders from Client
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TRequestOppGenOrders
    {
        /// <summary>
        /// Unlike TEODTGSPickRequest, no length byte precedes the client code, so nothing in the
        /// record states how many of the 20 chars are used. The record is 21 bytes, with
        /// DownloadType last.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Clientcode;
        public char DownloadType;
    }

    /// <summary>
    /// Every text field is a fixed char array with no length prefix; a rating not given yet is
    /// "NA", so each rating holds two chars.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TGSClientFeedback
    {
        /// <summary>
        /// The four text fields and four two-char fields add up to 138 marshalled bytes (20 + 50 +
        /// 30 + 30 + 4 × 2).
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public char[] TrainerName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] AppointmentDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] AppointmentTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[] TrainingRating;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[] TrainerRating;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[] FeedbackRating;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[] NextAppointmentStatus;
    }

    /// <summary>
    /// By default each bool marshals as a 4-byte Win32 BOOL, so this record is 24 bytes when
    /// marshalled, unlike the one-byte char flags of TEODTGSPickRecord.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TTGSPickRecord
    {
        public bool IsBestBuy;
        public bool IsBestSell;
        public bool IsTGS20;
        public bool IsTC;
        public bool IsAMC;
        public bool IsATH;
    }
}
