/*
 * Declares the delegate signatures and the value records, enums and fixed-layout structs that the
 * helper library passes around. These cover event handlers for messages, reconnects and end-of-day
 * replies; chart drawing and indicator settings; trade-guide client selections; back-test results;
 * and open/high/low/close rows. Most structs use sequential layout with Pack = 1, so when
 * marshaled their fields follow one another with no padding. Arrays and strings that carry a
 * MarshalAs size are stored inline. The client-selection record comes in four layouts, and each
 * shorter layout is an exact prefix of the next longer one. The only computed members are the
 * three read-only properties on SaveTGSClientStockSelection; every other type is plain data.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using System.Messaging;
using System.ServiceModel;
using Microsoft.Win32;
using System.Timers;
using System.Diagnostics.Eventing;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;

namespace HelperUtility
{
    #region event delegates
    /// <summary>
    /// Follows the usual (sender, args) event shape with the payload type carried as T, so one
    /// signature serves any body type.
    /// </summary>
    public delegate void MessageReceivedEventHandler<T>(object sender, MessageReceivedEventArgs<T> e);
    public delegate void PeekCompletedEventHandler<T>(object sender, PeekCompletedEventArgs<T> e);
    #endregion

    /// <summary>
    /// A handler gets only the three keys (exchange character, scrip code and position index) and
    /// no data payload.
    /// </summary>
    internal delegate void OnOiHistoryReceivedEventHandler(char Exch, int ScripCode, int ScripPos);
    /// <summary>
    /// Msg is typed as object, so a handler reaches its concrete type only by casting, with Type
    /// passed alongside to choose the cast.
    /// </summary>
    public delegate void MsgOutDelegate(TNewMsgTypeOut Type, Object Msg);
    /// <summary>
    /// Unlike IQSConnectedDisconnected below, this signature also passes the int reConCount.
    /// </summary>
    public delegate void ReConOutDelegate(bool connected, int reConCount, bool isForceDisconnect);
    public delegate void IQSConnectedDisconnected(bool Connected, bool isForceDisconnect);
    /// <summary>
    /// Delivers one reply header together with an array of body records, so a handler can take the
    /// body count from the array length.
    /// </summary>
    internal delegate void SSDataOutDelegate(CommonTypes.EOD.TEODReplyHeaderRecord ReplyHdr, AllReplyNewRecord[] ReplyBody);
    
    /// <summary>
    /// Holds an equity master record and a derivative master record side by side, so both take room
    /// in every entry whichever kind it describes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MoMasterRecord
    {
        public Equity_Master_Record EqRec;
        public Deriv_Master_Record FoRec;
        public Int64 GroupMaster;
        public int GroupId;
    }
    /// <summary>
    /// DisplayExch has no MarshalAs size, so unlike the strings in NotesText its text is not stored
    /// inline when marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MarketTimings
    {
        public string DisplayExch;
        public DateTime StartTime;
        public DateTime EndTime;
        public bool SkipExch;
    }
    /// <summary>
    /// The widest client-selection layout: it repeats every field of
    /// SaveTGSClientStockSelection_ver190 in the same order and appends CustSLPcnt and
    /// CustSLHitTime.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SaveTGSClientStockSelection
    {
        public char Exch;
        public int ScripCode;
        /// <summary>
        /// ClientCode is a fixed 20-char buffer and ClientCodeLen counts the chars in use. For
        /// example, "AB12" stored with length 4 gives ClientKey "AB12", a null array gives "", and
        /// a length larger than the array makes the string constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public byte ClientCodeLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        /// <summary>
        /// Segment follows the same rule as ClientCode: a fixed 20-char buffer, with SegmentLen
        /// giving the count of chars in use.
        /// </summary>
        public byte SegmentLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Segment;
        public byte StrategyType;
        public byte OrderWindow;
        public byte CashType;
        public double CashAmt;
        public byte Expiry;
        public int FutureLots;
        public byte ExitMethod;
        public double ExitMethodValue;
        public byte ExecutionType;
        public double Target;
        public char TargetHitFlag;
        public int TargetSignalTime;
        public double CustSLPcnt;
        public int CustSLHitTime;

        // Read-only views the trade-guide tracker reads; properties take no room in the record.
        public string ClientKey => ClientCode == null ? "" : new string(ClientCode, 0, ClientCodeLen);
        /// <summary>
        /// Converts TargetSignalTime on every read through IntellectExtensions.ToDateTime; no
        /// result is cached in the struct.
        /// </summary>
        public DateTime DateTime => IntellectExtensions.ToDateTime(TargetSignalTime);
        // The record carries no remark text.
        public string Remark => "";
    }
    /// <summary>
    /// Same field order as SaveTGSClientStockSelection up to TargetSignalTime, without the two
    /// custom stop-loss fields at the end.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SaveTGSClientStockSelection_ver190
    {
        public char Exch;
        public int ScripCode;
        public byte ClientCodeLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        public byte SegmentLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Segment;
        public byte StrategyType;
        public byte OrderWindow;
        public byte CashType;
        public double CashAmt;
        public byte Expiry;
        public int FutureLots;
        public byte ExitMethod;
        public double ExitMethodValue;
        public byte ExecutionType;
        public double Target;
        public char TargetHitFlag;
        public int TargetSignalTime;
    }
    /// <summary>
    /// Ends at TargetHitFlag, so it lacks TargetSignalTime and every field after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SaveTGSClientStockSelection_ver180
    {
        public char Exch;
        public int ScripCode;
        public byte ClientCodeLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        public byte SegmentLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Segment;
        public byte StrategyType;
        public byte OrderWindow;
        public byte CashType;
        public double CashAmt;
        public byte Expiry;
        public int FutureLots;
        public byte ExitMethod;
        public double ExitMethodValue;
        public byte ExecutionType;
        public double Target;
        public char TargetHitFlag;
    }
    /// <summary>
    /// The shortest layout, ending at Target; every longer client-selection layout starts with
    /// exactly these fields in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SaveTGSClientStockSelection_1_8_0
    {
        public char Exch;
        public int ScripCode;
        public byte ClientCodeLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        public byte SegmentLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Segment;
        public byte StrategyType;
        public byte OrderWindow;
        public byte CashType;
        public double CashAmt;
        public byte Expiry;
        public int FutureLots;
        public byte ExitMethod;
        public double ExitMethodValue;
        public byte ExecutionType;
        public double Target;
    }
    /// <summary>
    /// Values are implicit, running from B = 0 to fibonacci_Ext_Ret_FB = 8, so inserting a member
    /// before the end renumbers every later one.
    /// </summary>
    internal enum SaveonKeys
    {
        B,
        J,
        L,
        V,
        Ctrl_B,
        Ctrl_D,
        Ctrl_L,
        Floating_Data,
        fibonacci_Ext_Ret_FB
    }
    /// <summary>
    /// Each field from IndexCode to ExpiryDate has a Default-prefixed twin of the same type, so a
    /// current and a default selection sit side by side; ShowIndexOnChart has no twin.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct IndicesSettingsRecord
    {
        public bool ShowIndexOnChart;
        public int IndexCode;
        public string IndexName;
        public int ScripPos;
        public int ExchPos;
        public int ULToken;
        public int InstType;
        public int ExpiryDate;
        public int DefaultIndexCode;
        public string DefaultIndexName;
        public int DefaultScripPos;
        public int DefaultExchPos;
        public int DefaultULToken;
        public int DefaultInstType;
        public int DefaultExpiryDate;
    }
    /// <summary>
    /// Two XYLocation corners; the struct itself imposes no order on them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RectPoints
    {
        public XYLocation Points1;
        public XYLocation Points2;
    }
    #region Trendline
    /// <summary>
    /// Has four anchor points, five float level values and one location slot per level value, with
    /// PCount as a separate int.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PriceExtension
    {
        public int PCount;
        public float Value1;
        public float Value2;
        public float Value3;
        public float Value4;
        public float Value5;
        public XYLocation Points1;
        public XYLocation Points2;
        public XYLocation Points3;
        public XYLocation Points4;
        public XYLocation PointsValue1;
        public XYLocation PointsValue2;
        public XYLocation PointsValue3;
        public XYLocation PointsValue4;
        public XYLocation PointsValue5;
    }
    /// <summary>
    /// Same five level values and level locations as PriceExtension, but with only two anchor
    /// points and no PCount.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PriceRetracement
    {
        public float Value1;
        public float Value2;
        public float Value3;
        public float Value4;
        public float Value5;
        public XYLocation Points1;
        public XYLocation Points2;
        public XYLocation PointsValue1;
        public XYLocation PointsValue2;
        public XYLocation PointsValue3;
        public XYLocation PointsValue4;
        public XYLocation PointsValue5;
    }
    /// <summary>
    /// Six drawing points plus the target and stop-loss percentages, both stored as float.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RiskReward
    {
        public XYLocation Points1;
        public XYLocation Points2;
        public XYLocation Points3;
        public XYLocation Points4;
        public XYLocation Points5;
        public XYLocation Points6;
        public float TargetPercent;
        public float StopLossPercent;
    }
    #endregion
    /// <summary>
    /// Values are implicit and sequential from Up = 0, Down = 1, and so on, so inserting a member
    /// anywhere but the end changes the number of every member after it.
    /// </summary>
    internal enum PenTypes
    {
        Up, Down, Scale, Scale_Fore, ZeroLine, CrossHair, IntraDay_Saperator,
        R2, R1, Pivot, S1, S2, VolumeBars, OIBars, Highlighter, Study_Header, Study_Up,
        Study_Down, Study_Profit, PriceHighLighter_Font, PricePoint, SelectionBox, SelectionBox_Border,
        DataWindow_O, DataWindow_H, DataWindow_L, DataWindow_C, DataWindow_Avg, DataWindow_CurrentBar, DataWindow_Qty,
        CorpAct, VerticalLines, Regular, Main_HeaderUp, Main_HeaderDown, DaySeparation, DaySeparation_Fore,
        OB, OS, TOOLS, Header_FORECOLOR, Header_Border, Header_O, Header_H, Header_L, Header_C, Gaps,
        OHLC_UP,
        OHLC_DOWN,
        CANDLE_UP,
        CANDLE_DOWN,
        LINE_UP,
        LINE_DOWN,
        StopLossIndicator,
        BuyTradeLine,
        SellTradeLine,
        ExitTradeLine,
        Up_ColorfulChart,
        Down_ColorfulChart,
        R3,
        S3,
        R4,
        S4,
        VolumeBars_Up,
        VolumeBars_Down
    }

    /// <summary>
    /// With implicit values, default(PriceCatagories) is Price (0), not None (2).
    /// </summary>
    internal enum PriceCatagories
    {
        Price,
        Signals,
        None
    }
    /// <summary>
    /// Strings marked ByValTStr are stored inline when marshaled, keeping at most SizeConst - 1
    /// characters plus a terminator, so ScripName holds 11 characters and Text holds 249.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NotesText
    {
        internal char Exch;
        internal int ScripCode;
        internal int ExchPos;
        internal int ScripPos;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        internal string ScripName;
        internal char ChartPeriod;
        internal int NoteId;
        internal int SGNo;
        /// <summary>
        /// Colors are kept as separate 0–255 byte channels, and only the back color group carries a
        /// Transparency byte.
        /// </summary>
        internal byte BackColorR;
        internal byte BackColorG;
        internal byte BackColorB;
        internal byte Transparency;
        internal byte ForeColorR;
        internal byte ForeColorG;
        internal byte ForeColorB;
        internal int Size;
        internal bool Bold;
        internal bool Italic;
        internal bool Underline;
        internal bool StrikeOut;
        internal bool isEditing;
        /// <summary>
        /// Font_Family occupies a fixed 30-char inline buffer when marshaled, whatever the length
        /// of the font name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal char[] Font_Family;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 250)]
        internal string Text;
        internal XYLocation DrawArea;
        internal float Width;
        internal float Height;
    }

    /// <summary>
    /// Twenty byte inputs, each limited to 0–255; with Pack = 1 the record is exactly 20 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct InputType
    {
        public byte Input1;
        public byte Input2;
        public byte Input3;
        public byte Input4;
        public byte Input5;
        public byte Input6;
        public byte Input7;
        public byte Input8;
        public byte Input9;
        public byte Input10;
        public byte Input11;
        public byte Input12;
        public byte Input13;
        public byte Input14;
        public byte Input15;
        public byte Input16;
        public byte Input17;
        public byte Input18;
        public byte Input19;
        public byte Input20;
    }
    /// <summary>
    /// The same twenty inputs widened to UInt16 (0–65535), which makes 40 bytes packed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Input
    {
        public UInt16 Input1;
        public UInt16 Input2;
        public UInt16 Input3;
        public UInt16 Input4;
        public UInt16 Input5;
        public UInt16 Input6;
        public UInt16 Input7;
        public UInt16 Input8;
        public UInt16 Input9;
        public UInt16 Input10;
        public UInt16 Input11;
        public UInt16 Input12;
        public UInt16 Input13;
        public UInt16 Input14;
        public UInt16 Input15;
        public UInt16 Input16;
        public UInt16 Input17;
        public UInt16 Input18;
        public UInt16 Input19;
        public UInt16 Input20;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MarketStartEndTime
    {
        /// <summary>
        /// Times are Int32 values rather than DateTime, so their encoding is set by whatever code
        /// fills them.
        /// </summary>
        public Int32 StartTime;
        public Int32 EndTime;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Percentage
    {
        public int Value1;
        public int Value2;
        public int Value3;
        public int Value4;
        public int Value5;
        public int Value6;
        public int Value7;
        public int Value8;
        public int Value9;
        public int Value10;
        public int count;
        public float OB2;
        public float OS2;
    }

    /// <summary>
    /// Each period pairs a byte type with an int length; with Pack = 1 the marshaled size is 1 + 4
    /// + 1 + 4 + 1 + 4 + 4 + 4 = 23 bytes, with no padding after the byte fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MACDRecord
    {
        public byte ShortPeriodType;
        public int ShortPeriod;
        public byte LongPeriodType;
        public int LongPeriod;
        public byte AvgPeriodType;
        public int AvgPeriod;
        public int InputLine;
        public int Percent;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ROCRecord
    {
        public int ROCPeriod;
        public byte AvgPeriodType;
        public int AvgPeriod;
        public bool ExtraLevels;
        public float OB2;
        public float OS2;
        public int InputLine;
        public int Percent;
        public int RSIPeriod;
    }
    /// <summary>
    /// Packed size is 1 + 4 + 4 = 9 bytes, because the byte type sits directly against the int
    /// period.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SMARecord
    {
        public byte AvgPeriodType;
        public int AvgPeriod;
        public int InputLine;
    }
    /// <summary>
    /// The array has no MarshalAs size, so the record holds only a reference, and copying the
    /// struct shares the same array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SLSignalDataRec
    {
        public CommonTypes.EOD.ColorFulChartsDetailRec[] SlRevData;

    }
    /// <summary>
    /// Money, rate and percentage figures are Double, trade counters are int, and Qty is Int64.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ProSignalWiseRec
    {
        public string Stock;
        public String Reason;
        public string TradeType;
        public int TradeNo;
        public int Days;
        public Int64 Qty;
        public Double Profit;
        public Double NetProfit;
        public Double ProfitPcnt;
        public Double PeakProfit;
        public Double PeakProfitPercent;
        public Double DrawDown;
        public Double DrawDownPercent;
        public Double TransCost; //8
        public Double Stoploss;  //8
        public Double EntrySl;  //8
        public Double EntrySlPcnt;   //8
        public Double RiskReward;   //8
        public Double PeakRiskReawrd; //8
        public Double Low;  //8
        public Double LowPcnt;  //8
        public Double EntryRate;    //8
        public Double ExitRate; //8
        public DateTime EntryDate; //8
        public DateTime ExitDate; //8
        public DateTime ChtDate; //8

    }
    /// <summary>
    /// The arrays, strings and Dictionary are references, so copying this struct copies only the
    /// references, and both copies share one SignalWiseData array and one MonthWiseStrikeRate
    /// dictionary.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ProSummaryRec
    {
        public int LongTradeCnt;
        public int ShortTradeCnt;
        public int ProfitTradeCnt;
        public int LossTradeCnt;
        public float GrossProfit;
        public float ProfitPcnt;
        public float LossPcnt;
        public float TempTradeProfit;
        public float TotalTransCost;
        public float TotalNetProfit;
        public float Peak1Cnt;
        public float Peak2Cnt;
        public float Peak3Cnt;
        public float AvgProf;
        public float Avg2Prof;
        public float MaxTradeProf;
        public ProSignalWiseRec[] SignalWiseData;
        public StudyLoadDefRec StudyLoad;
        public float[] MonthlyStrikeRate;
        public float GrossProfitStrikeRate;
        public float TotalNetProfitStrikeRate;
        public string ConcatenatedParameter;
        public string Symbol;
        public int ScripCode;
        public DateTime Month;
        public Dictionary<int, float> MonthWiseStrikeRate;
    }
    /// <summary>
    /// Four plain strings; default(NetworkCredintialsRecord) leaves all four null, not empty.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NetworkCredintialsRecord
    {
        public string ServerIP;
        public string Domain;
        public string DomainUser;
        public string DomainPassword;
    }
    /// <summary>
    /// Each flag defaults to false, so a zero-initialised record turns every optional report column
    /// off.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ReportSettingsRecord
    {
        public Boolean FlagShowMonthlyStrikeRate;
        public Boolean FlagShowConcatenatedParameters;
        public Boolean FlagShowScripSymbol;
        public Boolean FlagShowScripCode;
        public Boolean FlagShowOptimizationDate;
        public Boolean FlagShowCombinedReport;
    }

    #region for DB
    /// <summary>
    /// With Pack = 1 and the default Ansi marshaling of char as one byte, the marshaled header is 1
    /// + 4 + 4 + 1 = 10 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SH1_Record_header
    {
        public char Exch;
        public int ExchCode;
        public int RecTime;
        public char RecType;
    }
    #endregion for DB

    #region AutoSave
    #region Structures


    /// <summary>
    /// One price row keyed by exchange, scrip code and an Int32 date; packed size is 1 + 4 + 4 + 4
    /// × 4 + 8 = 33 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SaveDataforDB
    {
        public char Exch;
        public int ScripCode;
        public Int32 Date;
        public float Open;
        public float High;
        public float Low;
        public float Close;
        public Int64 Qty;
    }

    #endregion

    #endregion

}
