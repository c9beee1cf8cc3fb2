/*
 * Declares the structs, enum and delegates that carry broadcast quotes, chart and market-movement
 * points, master records, drawing-tool settings, client info and grouped replies. Most structs use
 * sequential layout with Pack = 1, so marshalled bytes follow field order without padding.
 * DrawingTools instead uses explicit offsets and overlays one tool-specific block on a shared
 * 49-byte head. IBcastCompleteRec gathers a quote with its bid/offer, trade and summary arrays,
 * and DataOutDelegate and BMDataOutDelegate are the callback shapes that take it.
 */
using System;
using System.Runtime.InteropServices;
using CommonTypes;
using CommonTypes.EOD;
using System.Collections.Concurrent;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

namespace HelperUtility
{
    #region structures

    /// <summary>
    /// Packs to 20 bytes: a bid level (rate, quantity, order) followed by the matching offer level;
    /// IBcastCompleteRec holds an array of these.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct IBcastBidOfferRec
    {
        public float BidRate;
        public Int32 BidQty;
        public UInt16 BidOrder;
        public float OfferRate;
        public Int32 OfferQty;
        public UInt16 OfferOrder;
    };

    /// <summary>
    /// 12 bytes per point: a 4-byte DtTm, a float rate and a uint quantity. IBcastCompleteRec uses
    /// this shape for both TradeArray and IntraDayData.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct IBcastChartDataRec
    {
        public int DtTm;
        public float Rate;
        public uint Qty;
    };

    /// <summary>
    /// The array and string fields have no MarshalAs size, so an instance only holds references to
    /// separately allocated arrays and strings. Assigning or passing the struct copies those
    /// references, not the contents, so two copies share the same BidOffer, TradeArray,
    /// IntraDayData, MarketSummary and MarketMovement arrays until one field is replaced.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct IBcastCompleteRec
    {
        public TNewExchangesMO Exch;
        public char ExchChar;
        public Int32 ScripCode;
        public int Time;
        public bool Error;
        public TNewErrors ErrorMessage;
        public Int32 LTT;
        public float LTP;
        public Int32 LTQ;
        public Int32 CumQty;
        public float ATP;
        public float PercentChange;
        public float PointsChange;
        public IBcastBidOfferRec[] BidOffer;
        public float Open;
        public float High;
        public float Low;
        public float PrevDayClose;
        public float YearlyHigh;
        public float YearlyLow;
        public float IndexValue;
        public Int32 ExchQty;
        public float ExchValue;
        public UInt16 Adv;
        public UInt16 Dec;
        public UInt16 Same;
        public Int32 AdvVal;
        public Int32 DecVal;
        public UInt16 SameVal;
        public string ExchangeMessage;
        public Int32 OpenInterest;
        public Int32 OpenInterestHigh;
        public Int32 OpenInterestLow;
        public float UpperCktLimit;
        public float LowerCktLimit;
        public Int32 FreezQty;
        public uint TotalBuyQty;
        public uint TotalSellQty;
        public TNewExchangeStatus Exchstatus;
        public int PrevDayTime;
        public float PrevDayPrice;
        public int PrevDayQty;
        public string ScripName;
        public int Expiry;
        public float StrikePrice;
        public byte CPType;
        public int ULToken;
        public byte OFISType;
        public int MinimumLotQty;
        public byte CALevel;
        public IBcastChartDataRec[] TradeArray;
        public IBcastChartDataRec[] IntraDayData;
        public TNewExchangesMO ExchMS;
        public byte ExchTypeMS;
        public TNewMSReportType ReportType;
        public byte GroupID;
        public TMArketSummaryIQSRecord[] MarketSummary;
        public TNewExchangesMO ExchMktMov;
        public IBcastMktMovmntRec[] MarketMovement;
        public byte ZJunk1;
        public byte ZJunk2;
        public byte ZJunk3;
        public byte ZJunk4;
        public byte ZJunk5;
        public float PrevDayOpen;
        public float PrevDayHigh;
        public float PrevDayLow;
    }

    /// <summary>
    /// Each bool marshals as a 4-byte BOOL by default, so this record is 16 bytes: the flag
    /// followed by three int intervals.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DataConnectionSettingsRecord
    {
        public bool FlagCheckDataConnection;
        public int CashConnectionInterval;
        public int CommodityConnectionInterval;
        public int CurrencyConnectionInterval;
    }

    /// <summary>
    /// 32 bytes per entry. The price order here is Open, High, Low, Close, while ChartRecord and
    /// ChartRecordForMM store Low, High, Open, Close, so copying between them must go by field
    /// name, not by position.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct IBcastMktMovmntRec
    {
        public int Time;
        public float Open;
        public float High;
        public float Low;
        public float Close;
        public UInt32 Qty;
        public float Value;
        public float ATP;
    }

    /// <summary>
    /// 28 bytes: TradeDate, four floats and an 8-byte Qty. ChartRecordForMM repeats these six
    /// fields in the same order and appends AvgPrice and TradedValue for 36 bytes, so its first 28
    /// bytes read as a valid ChartRecord.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ChartRecord
    {
        public int TradeDate;
        public float Low;
        public float High;
        public float Open;
        public float Close;
        public long Qty;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ChartRecordForMM
    {
        public int TradeDate;
        public float Low;
        public float High;
        public float Open;
        public float Close;
        public  long Qty;
        public float AvgPrice;
        public float TradedValue;
    };


    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ClientSubscriptionStatus
    {
        public bool HasSBCertificate;
        public bool HasCCCertificate;
    }
    #region Market Summary



    /// <summary>
    /// Eleven 4-byte fields put Period, the only byte, at offset 44, for 45 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct General
    {
        public int Value1;
        public int Value2;
        public float Price;
        public int Value3;
        public int Value4;
        public float Single1;
        public float Single2;
        public float Single3;
        public float Single4;
        public float Single5;
        public float Single6;
        public byte Period;
    }

    #endregion

    #region drawing tools structure
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AndrewPitchFork
    {

        public XYLocation Points1;
        public XYLocation Points2;
        public XYLocation Points3;
        public XYLocation Points4;
        public Int32 PointCount;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Arrow
    {
        public XYLocation Points1;
        public byte ColorR;
        public byte ColorG;
        public byte ColorB;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Bollinger
    {
        public byte AvgPeriodType;
        public int AvgPeriod;
        public float StdDev;
        public int InputLine;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct GannFan
    {
        public XYLocation Points1;
        public XYLocation Points2;
        public XYLocation Points3;
        public XYLocation Points4;
        public XYLocation Points5;
        public XYLocation Points6;
        public XYLocation Points7;
        public XYLocation Points8;
        public XYLocation Points9;
        public XYLocation Points10;
    };
    /// <summary>
    /// The common head fills offsets 0-48, and every tool-specific field starts at 49. The record
    /// is therefore 49 bytes plus the largest overlaid type, and writing through one overlay
    /// changes what the others read.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    internal struct DrawingTools
    {
        //Common 
        [FieldOffset(0)]
        public Int32 ScripCode;
        [FieldOffset(4)]
        public byte Exch;
        [FieldOffset(5)]
        public byte ChartPeriod;
        [FieldOffset(6)]
        public byte ToolId;
        [FieldOffset(7)]
        public UInt16 ToolNo;
        /// <summary>
        /// isVisible at 9 and SGNo at 13 leave four bytes for the bool, and so do ToDraw at 17 and
        /// ExchPos at 21. This matches the default 4-byte marshalled bool, while the managed bool
        /// field uses only the first byte.
        /// </summary>
        [FieldOffset(9)]
        public bool isVisible;
        [FieldOffset(13)]
        public int SGNo;
        [FieldOffset(17)]
        public bool ToDraw;
        [FieldOffset(21)]
        public int ExchPos; //exch page index in case of page option
        [FieldOffset(25)]
        public int ScripPos; // scrip page index in case of page option

        [FieldOffset(29)]
        public byte UpColorR;

        [FieldOffset(30)]
        public byte UpColorG;

        [FieldOffset(31)]
        public byte UpColorB;

        [FieldOffset(32)]
        public byte Style;


        /// <summary>
        /// Size is a 4-byte float at 33-36, which puts Point_Percent at 37. The reserved fields at
        /// 38, 39-40, 41-44 and 45-48 then fill the head out to 49.
        /// </summary>
        [FieldOffset(33)]
        public float Size;

        //tools specific
        [FieldOffset(37)]
        public byte Point_Percent;

        [FieldOffset(38)]
        public byte ReservedByte; //Junk


        [FieldOffset(39)]
        public UInt16 ReservedUShort;  //Junk

        [FieldOffset(41)]
        public Int32 ReservedInt;  //Junk

        [FieldOffset(45)]
        public Int32 ReservedIntTail;  //Junk

        [FieldOffset(49)]
        public TrendLine PointsT;

        [FieldOffset(49)]
        public PriceRetracement PointsR;

        [FieldOffset(49)]
        public PriceExtension PointsPExt;

        [FieldOffset(49)]
        public AndrewPitchFork PointsAndPitch;

        /// <summary>
        /// PointsAndPitch and Pointschannel are both AndrewPitchFork at offset 49, so the two names
        /// read and write exactly the same bytes.
        /// </summary>
        [FieldOffset(49)]
        public AndrewPitchFork Pointschannel;

        [FieldOffset(49)]
        public GannFan GannFan;

        [FieldOffset(49)]
        public Arrow PointsA;

        [FieldOffset(49)]
        public RectPoints PointsRect;

        [FieldOffset(49)]
        public RiskReward Risk_Reward_Tool;
    };


    #endregion

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 87)]
    struct Deriv_Master_Record
    {
        public char exch;
        public Int32 code;
        public byte Length;
        /// <summary>
        /// A ByValTStr buffer is a fixed ANSI block whose SizeConst includes the terminating null.
        /// name therefore keeps at most 11 chars, and Desc and Sector at most 49; longer strings
        /// are truncated when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string name;
        public int ULToken;
        public byte OFISType;
        public byte CPType;
        public Int32 ExpiryDate;
        public float StrikePrice;
        public UInt16 CALevel;
        public int MinimumLotQuantity;
        public byte DescLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string Desc;
        public Int32 Multiplier;
        public byte SectorLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string Sector;
        public Int32 TGSDefault;
        public float TickSize;
        public int CPosSPScripCode1;
        public int CPosSPScripCode2;
        public float PrevDayClose;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 18)]
    struct Equity_Master_Record
    {
        public char Exch;
        public Int32 ExchCode;
        public byte Length;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string FullName;
        public int MarketLot;
        public Int32 Multiplier;
        public byte SectorLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string Sector;
        public float TickSize;
        public byte ISINLength;
        /// <summary>
        /// ISIN keeps at most 14 chars plus the terminator. Its ISINLength byte sits in front of
        /// it, as Length and SectorLength do for Name and Sector.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
        public string ISIN;
    };


    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct IClientInfoToIQSRecord
    {
        public THeaderRecord Header;
        public Byte FEUserIDLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] FEUserID;
        public Byte FEUserNameLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] FEUserName;
        public Byte RequiredNseEquity;
        public Byte RequiredNseDeriv;
        public Byte RequiredBseEquity;
        public Byte VersionLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public char[] Version;
        public Byte GetAllBO;
        public Byte AllScripsNseCash;
        public Byte AllScripsNseDeriv;
        public Byte AllScripsBseCash;
        public Byte AllowTotalBuySellQty;
        public Byte RequiredNseCurrency;
        public Byte RequiredNseSLBM;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 43)]
        public byte[] Junk;

        /// <summary>
        /// The user's id and name as text (the used part of FEUserID and FEUserName); the feed
        /// cache service knows the user by these.
        /// </summary>
        public string UserId { get { return new string(FEUserID, 0, FEUserIDLength); } }
        /// <summary>
        /// Slices FEUserName by FEUserNameLength the same way UserId slices FEUserID. With a length
        /// of 4 it returns the first four chars; a length above 30 throws
        /// ArgumentOutOfRangeException, and a null FEUserName throws ArgumentNullException.
        /// </summary>
        public string ClientId { get { return new string(FEUserName, 0, FEUserNameLength); } }
        /// <summary>
        /// The connection id of the EOD request header; the record carries none of its own, so it
        /// is the "0" that the hub's other EOD requests send (SendRequestToEODServer).
        /// </summary>
        public string ConnectionID { get { return "0"; } }

    };

    /// <summary>
    /// Values are explicit and not sequential, so adding or reordering members leaves them
    /// unchanged. ToString returns the member name; the Description text can only be read from the
    /// attribute through reflection.
    /// </summary>
    enum EnumRemarks
    {
        [System.ComponentModel.Description("Entry Band")]
        EntryBand = 101,
        [System.ComponentModel.Description("Target Band")]
        TargetBand = 84,
        [System.ComponentModel.Description("StopLoss Band")]
        StopLossBand = 83,
        [System.ComponentModel.Description("SubGraph")]
        SubGraph = 115,
        [System.ComponentModel.Description("Others")]
        Others = 110
    };

    /// <summary>
    /// The layout is sequential rather than overlaid as in DrawingTools, so every instance holds
    /// one of each reply record side by side, plus Msg as a plain string reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct AllReplyNewRecord
    {
        public LoginReplyRecord LoginReply;
        public AccessArray AccessRights;
        public TEODLastDateRecord EODLastDates;
        public TEODCorpActReplyRecord EODCorpActRecords;
        public TradeGuideSignalRecord TradeGuideSignalRec;
        public ChatSignalMessageRecord ChatSignalRec;
        public ChatTradeGuideSignalRecord ChatTGSinalRec;
        public TEODIntraDayReply EODIntraDayRep;
        public TEODDataReplyRecord EODDataReplyRec;
        public ChatMessage ChattingMessages;
        public ColourfulChartsReplyRec ColourfulChartsReply;
        public string Msg;
        public TGSClientStockSelection TGSClientStockSelection;
        public TEODTradePlannerSaveRecord TGSTradingPlannerRec;
        public TEODOpportunityGeneratedOrder GeneratedOrders;
        public TEODTGSContactRecord TGSContactDetails;
        public TEODTGSPickRecord TGSPickRec;
        public TEODTGSNewsRecord TGSNewsRec;
        public TGSClientFeedback TGSClientFeedback;
    };
    #endregion

    public delegate void ErrorOutDelegate(Int32 errorCode, String description);
    /// <summary>
    /// Delivers a batch of complete quote records with one TNewErrors value for the whole batch,
    /// whereas BMDataOutDelegate carries a single record and no error.
    /// </summary>
    public delegate void DataOutDelegate(IBcastCompleteRec[] Rec, TNewErrors error);
    internal delegate void BMDataOutDelegate(IBcastCompleteRec Rec);
    internal delegate void BytesOutDelegate(byte[] Rec);
    public delegate void ExchStatusChangeEvent();
    internal delegate bool BeepDel(int freq, int Dur);
}
