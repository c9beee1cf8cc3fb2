/*
 * Declares the fixed-layout records that the helper library fills, copies and marshals: strategy
 * settings in several layouts, indicator and shift settings, per-scrip live and history state,
 * market summaries, and small wire records with headers and fixed-size text. Pack = 1 removes all
 * padding, so a flat record's byte size is the sum of its fields, and reordering any field moves
 * every later offset. Records holding strings, arrays or objects copy those as references on
 * assignment, so copies share the same arrays. Only StudyLoadDefRec and ScripData_Record add
 * members beyond fields: read-only properties that rename or derive from stored fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;

namespace HelperUtility
{
    /// <summary>
    /// Newest strategy layout. It holds every field of StrategiesRecord_180_TWS, then Target_Trend,
    /// StartBarFA and EndBarFA, which gives 155 + 1 + 4 + 4 = 164 bytes. int and Int32 are the same
    /// type, so the int time fields lay out exactly like the Int32 ones in the other versions.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StrategiesRecord
    {
        public byte StopType;
        public float Target;
        public float EntryStop;
        public float TrailTrigger;
        public float TrailStop;
        public float Volatility;
        public Int32 EntryDelay;
        public Int32 ExitDelay;
        public float LongAmount;
        public float ShortAmount;
        public Int32 NearQty;
        public Int32 StartBar;
        public Int32 EndBar;
        public byte TakeOnlySignal;
        public byte ShowPosition;
        public byte RiskPos;
        public Int32 LongPosRisk;
        public Int32 ShortPosRisk;
        public byte FixdQty;
        public byte AddPL;
        public byte StopAfterLossTrades;
        public Int32 StopAfterLossTradesVal;
        public byte Aggressive;
        public byte StopOppSignal;
        public byte RemAndApplyOppSignal;
        public byte AddBreakEven;
        public float BreakEvenTrigger;
        public float BreakEvenStop;
        public byte AddTrialStopAfterBreakeven;
        public byte IgnoreIndicatorStop;
        public byte NetLossCheck;
        public Int32 NetLoss;
        public Int32 MaxHoldBars;
        public byte ProfitType;
        public float Slippage;
        public float StopIncr;
        public Int32 Qty;
        public float RoundTripCost;
        public byte EntryRate;
        public byte SignalRate;
        public byte MentalStoploss;

        public byte SettingsLow_Combo;
        public byte SettingsHigh_Combo;

        public byte AgressiveStop;
        public byte NoNewPosBfr;
        public byte NoNewPosAftr;
        public byte CloseAllPos;
        public byte IgnorebetweenTime;
        public byte CloseAllPos_Dialy;
        public byte IgnoreSat;
        public int NoNewPosBfrTime;
        public int NoNewPosAftrTime;
        public int CloseAtTime;
        public int CloseAt_DialyTime;
        public int IgnorebetweenfromTime;
        public int IgnorebetweentoTime;

        public byte TrailTillBe;
        public byte reentry;
        public byte RsReentry;
        public byte PcntReentry;
        public float ReentryRate;
        public float TrailStopBE;

        public byte Target_Trend;
        public int StartBarFA;
        public int EndBarFA;
    }

    /// <summary>
    /// Smallest strategy layout, ending at TrailStopBE. It starts with one byte and five floats (21
    /// bytes), and the remaining mix of bytes, Int32s and floats sums to 155 bytes with no padding.
    /// Each later layout only appends fields, so every one of them begins with this exact shape.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StrategiesRecord_180_TWS
    {
        public byte StopType;
        public float Target;
        public float EntryStop;
        public float TrailTrigger;
        public float TrailStop;
        public float Volatility;
        public Int32 EntryDelay;
        public Int32 ExitDelay;
        public float LongAmount;
        public float ShortAmount;
        public Int32 NearQty;
        public Int32 StartBar;
        public Int32 EndBar;
        public byte TakeOnlySignal;
        public byte ShowPosition;
        public byte RiskPos;
        public Int32 LongPosRisk;
        public Int32 ShortPosRisk;
        public byte FixdQty;
        public byte AddPL;
        public byte StopAfterLossTrades;
        public Int32 StopAfterLossTradesVal;
        public byte Aggressive;
        public byte StopOppSignal;
        public byte RemAndApplyOppSignal;
        public byte AddBreakEven;
        public float BreakEvenTrigger;
        public float BreakEvenStop;
        public byte AddTrialStopAfterBreakeven;
        public byte IgnoreIndicatorStop;
        public byte NetLossCheck;
        public Int32 NetLoss;
        public Int32 MaxHoldBars;
        public byte ProfitType;
        public float Slippage;
        public float StopIncr;
        public Int32 Qty;
        public float RoundTripCost;
        public byte EntryRate;
        public byte SignalRate;
        public byte MentalStoploss;

        public byte SettingsLow_Combo;
        public byte SettingsHigh_Combo;

        public byte AgressiveStop;
        public byte NoNewPosBfr;
        public byte NoNewPosAftr;
        public byte CloseAllPos;
        public byte IgnorebetweenTime;
        public byte CloseAllPos_Dialy;
        public byte IgnoreSat;
        public Int32 NoNewPosBfrTime;
        public Int32 NoNewPosAftrTime;
        public Int32 CloseAtTime;
        public Int32 CloseAt_DialyTime;
        public Int32 IgnorebetweenfromTime;
        public Int32 IgnorebetweentoTime;

        public byte TrailTillBe;
        public byte reentry;
        public byte RsReentry;
        public byte PcntReentry;
        public float ReentryRate;
        public float TrailStopBE;
    }

    /// <summary>
    /// Field for field the same as StrategiesRecord_190_TWS and StrategiesRecord_190_Indigo: the
    /// 155-byte StrategiesRecord_180_TWS shape plus Target_Trend, for 156 bytes. Because the three
    /// share one layout, bytes read as one can be marshalled as another.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StrategiesRecord_180_Indigo
    {
        public byte StopType;
        public float Target;
        public float EntryStop;
        public float TrailTrigger;
        public float TrailStop;
        public float Volatility;
        public Int32 EntryDelay;
        public Int32 ExitDelay;
        public float LongAmount;
        public float ShortAmount;
        public Int32 NearQty;
        public Int32 StartBar;
        public Int32 EndBar;
        public byte TakeOnlySignal;
        public byte ShowPosition;
        public byte RiskPos;
        public Int32 LongPosRisk;
        public Int32 ShortPosRisk;
        public byte FixdQty;
        public byte AddPL;
        public byte StopAfterLossTrades;
        public Int32 StopAfterLossTradesVal;
        public byte Aggressive;
        public byte StopOppSignal;
        public byte RemAndApplyOppSignal;
        public byte AddBreakEven;
        public float BreakEvenTrigger;
        public float BreakEvenStop;
        public byte AddTrialStopAfterBreakeven;
        public byte IgnoreIndicatorStop;
        public byte NetLossCheck;
        public Int32 NetLoss;
        public Int32 MaxHoldBars;
        public byte ProfitType;
        public float Slippage;
        public float StopIncr;
        public Int32 Qty;
        public float RoundTripCost;
        public byte EntryRate;
        public byte SignalRate;
        public byte MentalStoploss;

        public byte SettingsLow_Combo;
        public byte SettingsHigh_Combo;

        public byte AgressiveStop;
        public byte NoNewPosBfr;
        public byte NoNewPosAftr;
        public byte CloseAllPos;
        public byte IgnorebetweenTime;
        public byte CloseAllPos_Dialy;
        public byte IgnoreSat;
        public Int32 NoNewPosBfrTime;
        public Int32 NoNewPosAftrTime;
        public Int32 CloseAtTime;
        public Int32 CloseAt_DialyTime;
        public Int32 IgnorebetweenfromTime;
        public Int32 IgnorebetweentoTime;

        public byte TrailTillBe;
        public byte reentry;
        public byte RsReentry;
        public byte PcntReentry;
        public float ReentryRate;
        public float TrailStopBE;

        public byte Target_Trend;
    }

    /// <summary>
    /// Same fields as StrategiesRecord_180_Indigo. A change to any one of these three layouts has
    /// to be repeated in the others to keep them exchangeable.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StrategiesRecord_190_TWS
    {
        public byte StopType;
        public float Target;
        public float EntryStop;
        public float TrailTrigger;
        public float TrailStop;
        public float Volatility;
        public Int32 EntryDelay;
        public Int32 ExitDelay;
        public float LongAmount;
        public float ShortAmount;
        public Int32 NearQty;
        public Int32 StartBar;
        public Int32 EndBar;
        public byte TakeOnlySignal;
        public byte ShowPosition;
        public byte RiskPos;
        public Int32 LongPosRisk;
        public Int32 ShortPosRisk;
        public byte FixdQty;
        public byte AddPL;
        public byte StopAfterLossTrades;
        public Int32 StopAfterLossTradesVal;
        public byte Aggressive;
        public byte StopOppSignal;
        public byte RemAndApplyOppSignal;
        public byte AddBreakEven;
        public float BreakEvenTrigger;
        public float BreakEvenStop;
        public byte AddTrialStopAfterBreakeven;
        public byte IgnoreIndicatorStop;
        public byte NetLossCheck;
        public Int32 NetLoss;
        public Int32 MaxHoldBars;
        public byte ProfitType;
        public float Slippage;
        public float StopIncr;
        public Int32 Qty;
        public float RoundTripCost;
        public byte EntryRate;
        public byte SignalRate;
        public byte MentalStoploss;

        public byte SettingsLow_Combo;
        public byte SettingsHigh_Combo;

        public byte AgressiveStop;
        public byte NoNewPosBfr;
        public byte NoNewPosAftr;
        public byte CloseAllPos;
        public byte IgnorebetweenTime;
        public byte CloseAllPos_Dialy;
        public byte IgnoreSat;
        public Int32 NoNewPosBfrTime;
        public Int32 NoNewPosAftrTime;
        public Int32 CloseAtTime;
        public Int32 CloseAt_DialyTime;
        public Int32 IgnorebetweenfromTime;
        public Int32 IgnorebetweentoTime;

        public byte TrailTillBe;
        public byte reentry;
        public byte RsReentry;
        public byte PcntReentry;
        public float ReentryRate;
        public float TrailStopBE;

        public byte Target_Trend;
    }

    /// <summary>
    /// Third copy of the 156-byte layout ending in Target_Trend.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StrategiesRecord_190_Indigo
    {
        public byte StopType;
        public float Target;
        public float EntryStop;
        public float TrailTrigger;
        public float TrailStop;
        public float Volatility;
        public Int32 EntryDelay;
        public Int32 ExitDelay;
        public float LongAmount;
        public float ShortAmount;
        public Int32 NearQty;
        public Int32 StartBar;
        public Int32 EndBar;
        public byte TakeOnlySignal;
        public byte ShowPosition;
        public byte RiskPos;
        public Int32 LongPosRisk;
        public Int32 ShortPosRisk;
        public byte FixdQty;
        public byte AddPL;
        public byte StopAfterLossTrades;
        public Int32 StopAfterLossTradesVal;
        public byte Aggressive;
        public byte StopOppSignal;
        public byte RemAndApplyOppSignal;
        public byte AddBreakEven;
        public float BreakEvenTrigger;
        public float BreakEvenStop;
        public byte AddTrialStopAfterBreakeven;
        public byte IgnoreIndicatorStop;
        public byte NetLossCheck;
        public Int32 NetLoss;
        public Int32 MaxHoldBars;
        public byte ProfitType;
        public float Slippage;
        public float StopIncr;
        public Int32 Qty;
        public float RoundTripCost;
        public byte EntryRate;
        public byte SignalRate;
        public byte MentalStoploss;

        public byte SettingsLow_Combo;
        public byte SettingsHigh_Combo;

        public byte AgressiveStop;
        public byte NoNewPosBfr;
        public byte NoNewPosAftr;
        public byte CloseAllPos;
        public byte IgnorebetweenTime;
        public byte CloseAllPos_Dialy;
        public byte IgnoreSat;
        public Int32 NoNewPosBfrTime;
        public Int32 NoNewPosAftrTime;
        public Int32 CloseAtTime;
        public Int32 CloseAt_DialyTime;
        public Int32 IgnorebetweenfromTime;
        public Int32 IgnorebetweentoTime;

        public byte TrailTillBe;
        public byte reentry;
        public byte RsReentry;
        public byte PcntReentry;
        public float ReentryRate;
        public float TrailStopBE;

        public byte Target_Trend;
    }

    /// <summary>
    /// Under default marshalling the Boolean ExtraLevels takes four bytes. With Pack = 1 the record
    /// is 4+4+1+4+4+4+4+4+4 = 33 bytes, and DPeriod starts at offset 9, right after the one-byte
    /// DType.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StochRecord
    {
        public Int32 KPeriod;
        public Int32 KSlow;
        public byte DType;
        public Int32 DPeriod;
        public Boolean ExtraLevels;
        public float OB2;
        public float OS2;
        public Int32 InputLine;
        public Int32 Percent;
    }

    /// <summary>
    /// Holds a String reference, so this record is not one flat byte block. Its Boolean fields
    /// marshal as four bytes each by default.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ShiftStrategyRecord
    {
        public Boolean EnableShiftToNewStrategy;
        public Byte StrategyMode;
        public String SystemNameORAddress;
        public Boolean EnableLogging;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SyncSettingsRecord
    {
        public Boolean SyncScrip;
        public Boolean SyncPeriod;
    }

    /// <summary>
    /// Public, while most records here are internal. It holds two Boolean and DateTime pairs plus a
    /// status string; the DateTimes are copied by value, and the string is shared by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ShiftStrategyStatusRecord
    {
        public Boolean FlagShiftStrategyRunning;
        public DateTime ShiftStrategyRunningTime;
        public Boolean FlagShiftStrategyPublish;
        public DateTime ShiftStrategyPublishTime;
        public String ShiftStatus;
    }

    /// <summary>
    /// Two Int32 fields, 8 bytes with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TBulkProfitabilityCompletionRecord
    {
        public Int32 StudyPos;
        public Int32 IterationsCompleted;
    }

    /// <summary>
    /// Assigning this record copies the bgw reference, not the worker, so every copy drives the
    /// same BackgroundWorker. ParamData is shared between copies in the same way.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TBulkProfitabilityRecord
    {
        public Int32 StudyPos;
        public Int32 Iterations;
        public Int32 RowPos;
        public String FName;
        public BackgroundWorker bgw;
        public DateTime StartTime;
        public String[] ParamData;
        public Int32 C;
    }

    /// <summary>
    /// Has no StructLayout attribute, so the runtime chooses its layout. Nothing here ties OutCnt
    /// to OutDesc.Length; they agree only if whoever fills the record sets both.
    /// </summary>
    internal struct StudyDefFixed
    {
        public TNewStudies StdId;
        public string LongName;
        public string ShortName;
        public byte OutCnt;
        public string[] OutDesc;
    }

    /// <summary>
    /// Bundles one study's load settings, run state, study and sub-study definitions, scrip slots
    /// and optimisation record. Status starts as STOPPED, the zero member of TNewRunningStatus, in
    /// a zeroed record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StudyLoadDefRec
    {
        public Int32 IDayBarSize;
        public char ChartPeriod;
        public Byte StrategyType;
        public TNewRunningStatus Status;
        public TStudyDefinitionRecord Study;
        public TSubStudyDefinitionRecord[] SubStudies;
        public byte Section;
        public ScripInfoRec[] ScripInfo;
        public TOptimisationRecord OptiRec;

        // The first scrip's code and the strategy, as the optimisation file's rows name them.
        public string CurCode => ScripInfo[0].CurCode.ToString();
        /// <summary>
        /// CurCode above reads ScripInfo[0], so it throws when ScripInfo is null or empty; if the
        /// first CurCode is 123, it yields "123". StrategyId returns the StrategyType byte
        /// unchanged.
        /// </summary>
        public byte StrategyId => StrategyType;
    }

    /// <summary>
    /// Color values are copied with the record, but Data is an array reference that every copy
    /// shares.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StudyArr2
    {
        public string ChartType;
        public Color UpColor;
        public Color DownColor;
        public bool IsZeroLine;
        public float[] Data;
    }

    /// <summary>
    /// The StudyArr2 field shares its type's name, which C# allows. Copies of this record share
    /// that one array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StudyArr1
    {
        public int EndPos;
        public bool isComputed;
        public bool ShowChartLabels;
        public bool ShowExtraLines;
        public StudyArr2[] StudyArr2;
    }

    /// <summary>
    /// Four 4-byte fields, 16 bytes, all blittable, so an array of these records can be copied as
    /// one contiguous block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMArketSummaryIQSRecord
    {
        public Int32 ScCode;
        public float LTP;
        public float Turnover;
        public float PChg;
    }

    /// <summary>
    /// The three TMArketSummaryIQSRecord arrays are separate references. Their lengths are set by
    /// whatever allocates them, not by the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TMarketSummaryForGroupsRec
    {
        public int GroupID;
        public int GroupIndexCode;
        public String GroupName;
        public int ExPos;
        public int[] ScPos;
        public TMArketSummaryIQSRecord[] ArrayTop20;
        public TMArketSummaryIQSRecord[] ArrayBest20;
        public TMArketSummaryIQSRecord[] ArrayWorst20;
    }

    /// <summary>
    /// Date sits between High and Low, and as a ushort it takes two bytes. The record is therefore
    /// 4+4+4+4+2+4+4+4 = 30 bytes, and Low starts at offset 18.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TDailyRecord
    {
        public Int32 Trades;
        public float Value;
        public float Open;
        public float High;
        public ushort Date;
        public float Low;
        public float Close;
        public Int32 Qty;
    }

    /// <summary>
    /// Five ushort counts follow LastRecTime, and the doubles after them get no alignment padding
    /// under Pack = 1. That gives 4 + 10 + 24 + 4 + 4 + 8 + 8 = 62 bytes, with AdvVal at offset 14.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TExchSummaryRecord
    {
        public Int32 LastRecTime;
        public ushort Adv;
        public ushort Dec;
        public ushort Same;
        public ushort NewHigh;
        public ushort NewLow;
        public double AdvVal;
        public double DecVal;
        public double SameVal;
        public Int32 CumExchQty;
        public Int32 PrevCumExchQty;
        public double CumExchValue;
        public double PrevCumExchValue;
    }

    /// <summary>
    /// With the attribute's default ANSI character set, MsgType marshals as one byte, so MsgLen
    /// lands at offset 1 and the header is 3 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct THeaderRecord
    {
        public char MsgType;
        public ushort MsgLen;
    }

    /// <summary>
    /// Status is marshalled inline as a fixed 20-char block, so LowPrice and the fields after it
    /// keep fixed offsets whatever text it holds. StatusLength is a separate byte placed ahead of
    /// the block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SignalDataRec
    {
        public char SignalAction;
        public Int32 SignalEntryTime;
        public Int32 SignalExitTime;
        public float SignalRate;
        public float EntryStopLoss;
        public float RevisedStopLoss;
        public float PeakPrice;

        public Byte StatusLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] Status;

        public float LowPrice;
        public float SystemStopLoss;
        public float StrikeRate;
    }

    /// <summary>
    /// Sh1JRecord, Sh1KRecord and Sh1LRecord share one layout: the header record, a length byte and
    /// an inline 19-char array. Only the field names differ.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Sh1JRecord
    {
        public SH1_Record_header sh1Header;
        public Byte NewMsgLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
        public Char[] NewMsg;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Sh1KRecord
    {
        public SH1_Record_header sh1Header;
        public Byte ContMsgLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
        public Char[] ContMsg;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Sh1LRecord
    {
        public SH1_Record_header sh1Header;
        public Byte EOMsgLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
        public Char[] EOMsg;
    }

    /// <summary>
    /// Pairs an exchange char and scrip code with two signal arrays, both held by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ScripInfoRecSS
    {
        public Char CurExch;
        public Int32 CurCode;
        public SignalDataRec[] SignalsData;
        public SLSignalDataRec[] SLCompleteRec;
    }

    /// <summary>
    /// Per-scrip working state, held in the ScripInfo slots of StudyLoadDefRec: identity and
    /// positions, chart and indicator arrays, per-bar price and volume arrays, signal results, a
    /// roll-over target and shift status. No rule ties the arrays' lengths together, and a struct
    /// copy shares every one of them, so a write through one copy shows in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ScripInfoRec
    {
        public char CurExch;
        public Int32 CurCode;
        public String CurScName;

        public String Gcode;
        public String Gname;
        public byte Gtype;
        public int ExPos;
        public int ScPos;
        public ChartRecord[] DataArray;

        public float[] ST;
        public float[][] STBS;
        public float[][] SGCX;
        public float[] ATRBand;
        public float[] ATP;
        public float[] VWAP;

        public Int32[] TradeDate;
        public Int32[] DistinctTradeDate;
        public float[] Low;
        public float[] High;
        public float[] Open;
        public float[] Close;
        public Int64[] Qty;
        public float[] BuyResults;
        public float[] SellResults;
        public float[] StopLosses;
        public float[] Profitability;

        public Boolean EODHistoryRecvd;
        public Boolean IDayHistoryRecvd;
        public float CurrentRate;

        public StrategySignalRecords[] SignalsData;

        public Int64 CumQty1;
        public DateTime FileDate;

        public Int32 StartLength;

        public Int32 LotSize;

        /// <summary>
        /// Expiry holds whole ScripData_Record values, so each element is a full copy of that large
        /// record rather than a reference to it.
        /// </summary>
        public ScripData_Record[] Expiry;

        /// <summary>
        /// The roll-over fields name a second exchange, code and position set beside CurExch,
        /// CurCode, ExPos and ScPos.
        /// </summary>
        public Boolean RollOverModeOn;
        public char RollOverExch;
        public Int32 RollOverCode;
        public Int32 RollOverExPos;
        public Int32 RollOverScPos;

        public String ShiftStatus;
        public Int32 ShiftStatusTime;
        public Boolean ShiftedForToday;
        public Int32 ShiftedResultNxtPos;

        public float[] AllTimeHigh;
        public float[] AllTimeLow;

        public CommonTypes.EOD.TEODDataReplyRecord[] EODData;

        public Boolean ManualPublish;
        public Boolean CalculateStrikeRate;
        public float StrikeRate;
        public Int32 CurrentTradeTime;
    }

    /// <summary>
    /// Live per-scrip market record: master data, today's daily bar, last-tick values, received
    /// trade and open-interest arrays with their counters, order-book entries, limits and two
    /// blocks of computed fields. Text is stored as a length byte plus a char array (Name, Desc,
    /// Sector, ISIN); Symbol shows how one such pair becomes a string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ScripData_Record
    {
        public Char Exch;
        public Int32 Code;
        public Int32 CompCode;

        /// <summary>
        /// Only the first NameLength chars of Name count; see Symbol.
        /// </summary>
        public Byte NameLength;
        public Char[] Name;

        public Byte DescLength;
        public Char[] Desc;

        public float PrevDayClose;

        public TDailyRecord Today;
        public Int32 LastRecTime;
        public Int32 LastTickQty;
        public float LastTickRate;
        public Int32 LastTradeTime;
        public Int32 MDTime;
        public float TickRateDiff;
        public float AvgTradedPrice;
        public char PrevTickDirection;
        public float PrevTickRate;
        public Int32 CumQty;
        public Int32 PrevCumQty;
        public float PercentChange;

        public IBcastChartDataRec[] HistoryTrades;
        public IBcastChartDataRec[] TradeArray;
        public IBcastMktMovmntRec[] MarketMovement;
        public IBcastMktMovmntRec[] OpenInterestVsat;
        public IBcastChartDataRec[] HistoryOpenIntrests;
        public IBcastChartDataRec[] CurrentOpenIntrests;

        /// <summary>
        /// Each array group has its own counters stored beside it, and the struct does not check
        /// them against the array lengths.
        /// </summary>
        public Int32 HistoryRcvdUptoCnt;
        public Int32 HistoryRecCnt;

        public Int32 TradeArrayUpto;
        public Int32 TradeReceivedCount;

        public Int32 OIRcvdUptoCnt;
        public Int32 OIRecCnt;

        public Int32 CurrOIUpto;
        public Int32 CurrOIRecvdCnt;

        public Int32 MktMovmentCnt;
        public Int32 OpenIntrestCnt;

        public UInt32 TotalBuyQty;
        public UInt32 TotalSellQty;

        public SH1Record[] MBPArray;

        public float PrevBidRate;
        public float PrevOfferRate;

        public Int32 ULToken;
        public Byte OFISType;
        public Byte CPType;
        public Int32 ExpiryDate;

        public float StrikePrice;
        public UInt16 CALevel;
        public Int32 MinimumLotQuantity;

        public Int32 OpenInterest;
        public Int32 OpenInterestHigh;
        public Int32 OpenInterestLow;
        public Int32 OpenInterestTime;

        public Boolean Changed;

        public Boolean TradeToTrade;

        public float UpperCktLimit;
        public float LowerCktLimit;
        public Boolean CktLimitUpdatedInDB;

        public Int32 FreezeQty;

        public Boolean Rec_A_Used;
        public float AvgBuyRateEq;
        public float SellRateFut;
        public float ProfitBESF;
        public float CapitalBESF;
        public float CocBESF;
        public Int32 LotsBESF;
        public Int32 ShortQtyBESF;
        public float ShortRateBESF;

        public float AvgSellRateEq;
        public float BuyRateFut;
        public float ProfitBFSE;
        public float CapitalBFSE;
        public float CocBFSE;
        public Int32 LotsBFSE;
        public Int32 ShortQtyBFSE;
        public float ShortRateBFSE;

        public byte DifferenceData;

        public Int32 StartCumQty;
        
        public Int32 OpenTime;
        public Boolean isGapUp;
        public Boolean isGapDown;
        public float PrevdayCumVol;
        public float PrevdayCumWtAvg;
        public float PrevdayHigh;
        public float PrevdayLow;
        public float PrevdayOpen;
        public float YearlyHigh;
        public float YearlyLow;
        public long GroupMastersIDs;
        public Int32 GrpId;

        public float PrevVWAP;
        public float VWAP;
        public float CumPriceVol;

        public Int32 PrevOpenInterest;
        public Boolean isGapUpShown;
        public Boolean isGapDownShown;
        public Boolean isFGapUpShown;
        public Boolean isFGapDownShown;
        public Boolean isVolShown;

        /* FOR Alerts */
        public Int32 Multiplier;
        public float PrevHigh;
        public float PrevLow;

        public Byte SectorLength;
        public Char[] Sector;
        public float TickSize;
        public Byte ISINLength;
        public Char[] ISIN;

        /// <summary>
        /// TGSStatus is a flat byte array, while TGSStrikeRate and TGSStrikeTarget are jagged, so
        /// each of their rows is allocated and sized separately.
        /// </summary>
        public byte[] TGSStatus;
        public byte[][] TGSStrikeRate;
        public byte[][] TGSStrikeTarget;

        public Int32 SPScripCode1;
        public Int32 SPScripCode2;

        // The same fields under the names the signal windows read them by.
        public string Symbol => Name == null ? "" : new string(Name, 0, NameLength);
        /// <summary>
        /// Symbol above returns "" when Name is null, and otherwise the first NameLength chars. For
        /// example, Name {'A','B','C','D'} with NameLength 3 gives "ABC", and a NameLength past
        /// Name.Length throws ArgumentOutOfRangeException. ScripName and Inst rebuild that string
        /// on each read.
        /// </summary>
        public string ScripName => Symbol;
        public string Inst => Symbol;
        /// <summary>
        /// CpType differs from the CPType field only in letter case; they are two distinct members.
        /// </summary>
        public byte CpType => CPType;
        /// <summary>
        /// Exp and LastExpiry both return the raw ExpiryDate Int32 unchanged.
        /// </summary>
        public Int32 Exp => ExpiryDate;
        public Int32 LastExpiry => ExpiryDate;
        /// <summary>
        /// Expiry passes ExpiryDate to IntellectExtensions.ToDateTime on every read. It is
        /// unrelated to ScripInfoRec.Expiry, which is an array of these records.
        /// </summary>
        public DateTime Expiry => IntellectExtensions.ToDateTime(ExpiryDate);
        /// <summary>
        /// strikerate returns StrikePrice and InstrumentType returns OFISType, as plain renames.
        /// </summary>
        public float strikerate => StrikePrice;
        public byte InstrumentType => OFISType;
    }
}
