/*
 * Static setup fills the shared folder paths, each a subfolder of the startup directory, and
 * resets the Fensatix connection defaults and the spread code dictionary before any instance is
 * used. The instance helpers look up rows in two master DataTables by exchange character and scrip
 * code, then either return a value or copy the row's values onto a signal item. OppGenLogger opens
 * one dated log file when it is first used and writes to it under a lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Interfaces;
using DataTable = System.Data.DataTable;
using CommonTypes.EOD;
using CommonTypes;
using System.Configuration;
using System.Data;
using Fensatix.QuickClient;
using Fensatix.QuickClient.Services;

namespace HelperUtility
{
    public partial class BroadCastConverterObj : INotifyPropertyChanged, QuickEvent
    {
        /// <summary>
        /// Rows.Find on this table needs a two-column primary key of exchange then scrip code, and
        /// the table must be assigned before any lookup method here runs.
        /// </summary>
        public DataTable TGSSectorMaster;
        /// <summary>
        /// Searched the same way as the primary table, but only by UpdateSecondryMasterData, for
        /// moving averages and rating text.
        /// </summary>
        public DataTable TGSSecSectorMaster;

        static BroadCastConverterObj()
        {
            CorpActRecords = new TEODCorpActReplyRecord[1];
            // Every path below is built from BasePath, so each ends with a backslash and a file
            // name can be appended directly.
            BasePath = Application.StartupPath + @"\";
            AlertsPath = BasePath + @"Alerts\";
            BinPath = BasePath + @"Bin\";
            DataNewPath = BasePath + @"DATA\";
            ErrorLogPath = BasePath + @"Error Log\";
            ExportFilePath = BasePath + @"ExportFiles\";
            MastersPath = BasePath + @"Masters\";
            ScanPath = BasePath + @"Scans\";
            DailyScanPath = BasePath + @"DailyScans\";
            SettingPath = BasePath + @"Setting\";
            StrategySettingPath = BasePath + @"StrategySettings\";
            StudyPath = BasePath + @"Study\";
            BulkProfitabilityPath = BasePath + @"BulkProfitability\";

            BCExchangeRule = 0;

            IsBcastFensatix = false;
            Fensatix_IntraHistURL = "";
            IsFensatixConnected = false;
            Fensatix_IntraHistIp = "";
            Fensatix_IntraHistPort = 0;
            SpreadScripCodeCollection = new Dictionary<string, string>();
        }

        /// <summary>
        /// Codes 4 and 6 both give nesClosed, and any code outside 1 to 6 gives nesNone; for
        /// example 5 gives nesPostClosing and 7 gives nesNone.
        /// </summary>
        private TNewExchangeStatus MapExchangeStatus(int ExchStatus)
        {
            TNewExchangeStatus ESValue;
            if (ExchStatus == 4) ESValue = TNewExchangeStatus.nesClosed;
            else if (ExchStatus == 3) ESValue = TNewExchangeStatus.nesOpen;
            else if (ExchStatus == 6) ESValue = TNewExchangeStatus.nesClosed;
            else if (ExchStatus == 5) ESValue = TNewExchangeStatus.nesPostClosing;
            else if (ExchStatus == 1) ESValue = TNewExchangeStatus.nesPreopen;
            else if (ExchStatus == 2) ESValue = TNewExchangeStatus.nesPreopenMatch;
            else ESValue = TNewExchangeStatus.nesNone;
            return ESValue;
        }

        internal string GetSectorForScrip(char Exch, int ScripCode)
        {
            // A missing row gives an empty string rather than null, so callers cannot tell an
            // unknown scrip from one with a blank sector.
            DataRow Row = TGSSectorMaster.Rows.Find(new object[] { Exch, ScripCode });
            if (Row != null)
                return Row.Field<string>("SectorKey");
            else
                return "";
        }

        internal void UpdateHighlow52AllTimeForScrip(char Exch, int ScripCode, TGSSignalBase newTGSBItem)
        {
            DataRow Row = TGSSectorMaster.Rows.Find(new object[] { Exch, ScripCode });
            // When no row matches, the item keeps the values it already had; the four date columns
            // hold long values that ToDateTime converts.
            if (Row != null)
            {
                newTGSBItem.F52WKHigh = Row.Field<double>("F52WeekHigh");
                newTGSBItem.F52WKLow = Row.Field<double>("F52WeekLow");
                newTGSBItem.AllTimeHigh = Row.Field<double>("AllTimeHigh");
                newTGSBItem.AllTimeLow = Row.Field<double>("AllTimeLow");
                newTGSBItem.F52WKHighDate = Row.Field<long>("F52WeekHighDate").ToDateTime();
                newTGSBItem.F52WKLowDate = Row.Field<long>("F52WeekLowDate").ToDateTime();
                newTGSBItem.AllTimeHighDate = Row.Field<long>("AllTimeHighDate").ToDateTime();
                newTGSBItem.AllTimeLowDate = Row.Field<long>("AllTimeLowDate").ToDateTime();
            }
        }
        internal string GetSegmentForScrip(char Exch, int ScripCode)
        {
            // Uses the same key lookup as GetSectorForScrip and likewise returns an empty string
            // when the scrip is not found.
            DataRow Row = TGSSectorMaster.Rows.Find(new object[] { Exch, ScripCode });
            if (Row != null)
                return Row.Field<string>("Segment");
            else
                return "";
        }

        internal void UpdateSecondryMasterData(char Exch, int ScripCode, TGSSignalBase newTGSBItem)
        {
            // An unmatched scrip leaves the moving averages, rating text and index name on the
            // item unchanged.
            DataRow Row = TGSSecSectorMaster.Rows.Find(new object[] { Exch, ScripCode });
            if (Row != null)
            {
                newTGSBItem.DMA50 = Row.Field<double>("DMA50");
                newTGSBItem.DMA100 = Row.Field<double>("DMA100");
                newTGSBItem.DMA200 = Row.Field<double>("DMA200");
                newTGSBItem.Valuation = Row.Field<string>("Valuation");
                newTGSBItem.Quality = Row.Field<string>("Qualtiy");
                newTGSBItem.FinTrend = Row.Field<string>("FinancialOutlook");
                newTGSBItem.IndexName = Row.Field<string>("IndexName");
            }
        }

    }

    class WriteLogger : CoreClass
    {
        public WriteLogger()
            : base(null, null)
        {
        }


    }

    public static class OppGenLogger
    {
        private static ILogger OppLogger = null;
        private static object lockObj = new object();

        static OppGenLogger()
        {
            CoreClass coreClass = new CoreClass(null, null);
            // The file name is fixed when the static constructor runs, so a process that runs past
            // midnight keeps writing to the file named for the day it first logged.
            string logFile = string.Format(@"{0}Logs\{1}Log.txt", FrameworkUtils.ApplicationLogPath, DateTime.Now.ToString("_dd-MMM-yy"));
            OppLogger = new TWSFileLogger(coreClass, logFile, "");
        }

        public static void WriteLog(string logMessage, LogType type = LogType.General)
        {
            // The lock lets several threads share the one logger without overlapping calls into
            // it.
            lock (lockObj)
            {
                OppLogger.WriteLog(logMessage, type);
            }
        }
    }
}
