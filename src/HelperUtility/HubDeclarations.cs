global using IBuffer = WebSocketWrapper.IBuffer;
using System;

namespace HelperUtility
{
    #region Periods and study file versions
    /// <summary>
    /// Chart periods in the order of their letters I, D, W, M, Q, H, Y (0 to 6).
    /// </summary>
    internal enum TimeFramePeriod
    {
        Period_Intraday,
        Period_Daily,
        Period_Weekly,
        Period_Monthly,
        Period_Quarterly,
        Period_Halfyearly,
        Period_Yearly
    }

    /// <summary>
    /// Layout versions of saved study records; Constants parses "S_" + version.
    /// </summary>
    internal enum TstudyCategory
    {
        S_180 = 180,
        S_190 = 190,
        S_195 = 195
    }

    /// <summary>
    /// The period letters the hub compares a chart's FChartPeriod with.
    /// </summary>
    internal static class TIQSChartPeriods
    {
        internal const char cpIntraday = 'I';
        internal const char cp7D = '7';
    }
    #endregion

    #region Trade guide
    /// <summary>
    /// Strategy types of the five signal slots; SignalsData[i] holds type 63 + i, the order of
    /// IntellectExtensions.GetStrategyPosOnType.
    /// </summary>
    internal static class StratName
    {
        internal const ushort Custom1 = 63;
        internal const ushort Custom2 = 64;
        internal const ushort Custom3 = 65;
        internal const ushort Custom4 = 66;
        internal const ushort Custom5 = 67;
    }

    /// <summary>
    /// Index of the buy and sell strike rates of a scrip (TGSStrikeRate[strategy][type]).
    /// </summary>
    internal enum TGS_CT_Types
    {
        CT_BUY,
        CT_SELL
    }

    /// <summary>
    /// Positions in Constants.TGSStatusType that a buy or a sell signal gives a scrip.
    /// </summary>
    internal enum TGS_SignalStatuses
    {
        SS_VBUY,
        SS_VSELL
    }

    /// <summary>
    /// Built-in scrip groups of the events tracker; each value is the slot of its exchange in
    /// the hub's ExchData (the TNewExchangesIntellect order). MCX-SX equity and derivatives have
    /// no slot there and come after the twelve.
    /// </summary>
    internal enum TnewEventTrackerGroups
    {
        NSE_ALL = 0,
        NSEFO_CURRENT = 1,
        BSE_ALL = 2,
        NSECD_CURRENT = 3,
        NCDEX_CURRENT = 4,
        MCX_CURRENT = 5,
        MCXSXCD_CUREENT = 9,
        BSEFO_CURRENT = 10,
        BSECD_CURRENT = 11,
        MCXSXEQ_CURRENT = 12,
        MCXSXFO_CURRENT = 13
    }
    #endregion

    #region Servers
    /// <summary>
    /// Request options of the EOD server. The intraday request with all fields is the one the
    /// hub sends with the connection id text 2556.
    /// </summary>
    internal static class IntellectDef
    {
        internal static readonly string INTRA_ALL_FIELDS = StringResources.Strings.Get(2556);
    }

    /// <summary>
    /// The feed cache service of the quick-feed path: the host where the user is registered
    /// (IP), the subscription host tried after a failure (SubsIp) and the service's port, from
    /// the program's settings IqsCacheHost, IqsCacheSubsHost (IqsCacheHost when not set) and
    /// IqsCachePort.
    /// </summary>
    internal static class Intellect
    {
        internal static string IP = System.Configuration.ConfigurationManager.AppSettings["IqsCacheHost"];
        internal static string SubsIp = System.Configuration.ConfigurationManager.AppSettings["IqsCacheSubsHost"] ?? IP;
        internal static int Port = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["IqsCachePort"]);

        internal static class Classes
        {
            /// <summary>
            /// Contract types of ScripData.CPType: 0 is a future (or cash), above 0 an option.
            /// </summary>
            internal enum TOptionTypes : byte
            {
                FuturesType = 0,
                CallType = 1,
                PutType = 2
            }
        }
    }
    #endregion

    #region Groups
    /// <summary>
    /// Files of the market-watch groups. Group files lie in the working folder; shipped copies
    /// and the corporate actions lie in the masters folder, as the hub keeps them.
    /// </summary>
    internal static class Globals
    {
        internal static string FolderDataString { get { return BroadCastConverterObj.MastersPath; } }
        internal const string CorpActFileName = "CorpAct.dat";
        internal const string GroupFile = "GroupFile";
        internal const string GroupMemberFile = "GroupMemberFile";
        internal const string GroupPredefinedFile = "GroupPredefinedFile";
        internal const string GroupMemberPredefinedFile = "GroupMemberPredefinedFile";
        internal const string GroupOldFile = "GroupOldFile";
        internal const string MemberOldFile = "MemberOldFile";
    }

    /// <summary>
    /// Names of the predefined market-watch groups; each holds its own name.
    /// </summary>
    internal static class MarketWatch
    {
        internal const string ALL30_GRP = "ALL30_GRP";
        internal const string A2IFN_GRP = "A2IFN_GRP";
        internal const string XT2IFN_GRP = "XT2IFN_GRP";
        internal const string XT2IBX_GRP = "XT2IBX_GRP";
        internal const string XTINX_GRP = "XTINX_GRP";
        internal const string XT2NSX_GRP = "XT2NSX_GRP";
    }
    #endregion
}
