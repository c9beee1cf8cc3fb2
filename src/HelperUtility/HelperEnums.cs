/*
 * Declares the enumerations and one delegate that the helper library shares: error and run-state
 * codes, replay modes, outgoing message kinds, signal categories, report kinds, two exchange
 * numberings and session states. Several members carry a Description attribute whose short text is
 * a label kept as metadata; it leaves the numeric values untouched.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace HelperUtility
{
    /// <summary>
    /// Members number from 0, so the trailing counts match the ordinals: Scrip_Code_Not_Found is 3,
    /// and BCast_Connection_StatusChanged, which has no count beside it, is 8.
    /// </summary>
    public enum TNewErrors
    {
        None,
        Valid_Master_Not_Available, // 1
        Masters_Not_Updated,        // 2
        Scrip_Code_Not_Found,       // 3
        Bad_Volume,                 // 4
        Bad_Time,                   // 5
        Bad_Data,                   // 6
        Heart_Beat_Required,        // 7
        BCast_Connection_StatusChanged
    }

    /// <summary>
    /// The default value is STOPPED, the zeroth member, so a zeroed record holding this enum starts
    /// out stopped.
    /// </summary>
    internal enum TNewRunningStatus
    {
        STOPPED,
        PAUSED,
        RUNNING,
    }

    /// <summary>
    /// Description holds only the display label; the values stay 0, 1 and 2.
    /// </summary>
    public enum TIndigoMode
    {
        [Description("Live Mode")]
        imLiveMode,
        [Description("Shift Mode")]
        imShiftMode,
        [Description("Replay Mode")]
        imReplayMode
    }

    internal delegate void SignalOutDelegate(CommonTypes.EOD.TradeGuideSignalRecord Rec);

    public enum TNewMsgTypeOut
    {
        AWACS_MESSAGE,
        FEATURE_NOT_ALLOWED,
        BUY,
        SELL,
        OpenLink,
        SubscribeLink,
        BulkBuySell,
        TGSSignals,
        Performance_Report,
        AutoBuySell,
        Trendicator,
        StockSelection,
        TGSHitStatusMsg,
        PlannerDisclaimer,
        OppGenOrders,
        OppGenOrdersReq,
        OppGenOrdersMod,
        NewsAndImpact,
        TGSHelp,
        TGSViewFundamentals,
        TGSOBDetailedReport,
        TWSGoOnProductNShareMktWatch
    }

    /// <summary>
    /// There is no zero member, so default(SignalCategories) is an unnamed 0. Values are positions,
    /// not multipliers: M3 is 6 and shows as 3m, and Y10 is 11.
    /// </summary>
    internal enum SignalCategories
    {
        [Description("1x")]
        X1 = 1,
        [Description("2x")]
        X2 = 2,
        [Description("3x")]
        X3 = 3,
        [Description("4x")]
        X4 = 4,
        [Description("5x")]
        X5 = 5,
        [Description("3m")]
        M3 = 6,
        [Description("6m")]
        M6 = 7,
        [Description("9m")]
        M9 = 8,
        [Description("1y")]
        Y1 = 9,
        [Description("5y")]
        Y5 = 10,
        [Description("10y")]
        Y10 = 11
    }

    // TNewStudies is declared once, in StudyAndRequestRecords.cs.

    public enum TNewMSReportType
    {
        Top,
        Best,
        Worst,
        Nifty_Gainers,
        Nifty_Looser,
        Sensex_Gainers,
        Sensex_Looser
    }

    /// <summary>
    /// None is -1 and NSE is 0, and each later member counts up by one, so BSE is 1 and NSESLB is
    /// 11. Letters repeat (N for NSE and NSEFO, B for BSE and BSEFO), so a letter alone cannot pick
    /// a member back out.
    /// </summary>
    public enum TNewExchangesMO
    {
        [Description("")]
        None = -1,
        [Description("N")]
        NSE = 0,
        [Description("B")]
        BSE,
        [Description("N")]
        NSEFO,
        [Description("C")]
        NSECD,
        [Description("F")]
        MCXSXCD,
        [Description("D")]
        NCDEX,
        [Description("M")]
        MCX,
        [Description("X")]
        NSECO,
        [Description("Y")]
        BSECO,
        [Description("B")]
        BSEFO,
        [Description("E")]
        BSECD,
        [Description("S")]
        NSESLB,
    }

    /// <summary>
    /// Same names as TNewExchangesMO in a different order, so the numbers differ: BSE is 2 here and
    /// 1 there. Converting between the two must go by name, because an integer cast would turn an
    /// MO BSE into NSEFO.
    /// </summary>
    public enum TNewExchangesIntellect
    {
        [Description("")]
        None = -1,
        [Description("N")]
        NSE = 0,
        [Description("N")]
        NSEFO,
        [Description("B")]
        BSE,
        [Description("C")]
        NSECD,
        [Description("D")]
        NCDEX,
        [Description("M")]
        MCX,
        [Description("S")]
        NSESLB,
        [Description("X")]
        NSECO,
        [Description("Y")]
        BSECO,
        [Description("F")]
        MCXSXCD,
        [Description("B")]
        BSEFO,
        [Description("E")]
        BSECD,
    }

    public enum TNewExchangeStatus
    {
        nesNone,
        nesOpen,
        nesClosed,
        nesPostClosing,
        nesPreopen,
        nesPreopenMatch,
        nesAHOpen,
        nesAHClosed,
        nesProblem,
        nesExerciseOpen,
        nesExerciseClosed
    }

    public enum TNewExchangeStatus_Calmetra
    {
        SESSION_CLOSING,
        SESSION_CONTINOUS,
        SESSION_MARKETS_CLOSED,
        SESSION_POST_CLOSING,
        SESSION_PREOPEN,
        SESSION_PREOPEN_MATCHING,
        SESSIONCHANGE
    }

    /// <summary>
    /// With no access modifier, this enum is internal.
    /// </summary>
    enum TModeType
    {
        NONE,
        SENDREMOTE,
        READLOCAL
    }
}
