// The strategy window's own names that no file of the first commit declares: the codes its
// signals, requests and settings carry, the small work items its handlers queue, and the helpers
// that its code calls. Where the same job already stands in the project under another name
// (the optimiser's study evaluator, the trade-list records), these hand on to it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonTypes.EOD;

namespace HelperUtility
{
    public partial class StrategyForm
    {
        /// <summary>The kinds of signal PublishSignal sends, by the code its callers pass (0 to 6).</summary>
        internal enum TSignalType : byte
        {
            esEntry,
            esExit,
            esEntryCancelling,
            esExitCancelling,
            esTrailExitOpenForTrade,
            esTrailExitOpenForClose,
            esTrailExitClose
        }

        /// <summary>
        /// TradeGuideSignalRecord.Reserved1 of a signal that changes an earlier one; a plain
        /// signal keeps 0 (the signal tracker takes only records whose Reserved1 is not positive).
        /// </summary>
        internal enum SignalFunctions : byte
        {
            sfEntryCancel = 1,
            sfExitCancel,
            sfModifyExitOpenForTrade,
            sfModifyExitOpenForClose,
            sfModifyExitClose
        }

        /// <summary>The connection id a trade-guide signal goes to the EOD server under ("44", as PublishSignal sends it).</summary>
        internal enum BUSINESS_REQ_CODE : short
        {
            EOD_ADD_TRADEGUIDE_SIGNAL = 44
        }

        /// <summary>The chart socket's intraday day-history reply (reply 5, as the hub reads it).</summary>
        internal static class TypeOfReply
        {
            internal const byte RPLY_DAY_HIST_DATA = 5;
        }

        /// <summary>Section 0: the studies that run on their first scrip only.</summary>
        internal static class StudySection
        {
            internal const byte SCALPING = 0;
        }

        /// <summary>The strategy grid's tick column.</summary>
        internal static class Columns
        {
            internal const string Chcheck = "Run";
        }

        /// <summary>The section and keys of DataConnection.ini; not in the sources: each holds its own name.</summary>
        internal static class CommonClass
        {
            internal const string DataConnectionSetting = "DataConnectionSetting";
            internal const string FlagDataConnection = "FlagDataConnection";
            internal const string CashInterval = "CashInterval";
            internal const string CommodityInterval = "CommodityInterval";
            internal const string CurrencyInterval = "CurrencyInterval";
        }

        /// <summary>The pivot date file of the settings folder; its name is not in the sources.</summary>
        internal static class EodConstants
        {
            internal const string PivotDailyFileName = "PivotDailyFileName";
        }

        /// <summary>The reason of a trade still in its warm-up bars; its text is not in the sources.</summary>
        internal static class PadManager
        {
            internal const string Warmup = "Warmup";
        }

        /// <summary>The exchange type of the BSE cash secondary feed; its text is not in the sources.</summary>
        private const string BDEF_EXCH_BSECM_SECONDARY = "BDEF_EXCH_BSECM_SECONDARY";

        /// <summary>The chart-file extension the publish dialog filters on (*.cht).</summary>
        private const string Con = ".cht";

        /// <summary>The name ending of currency and commodity chart files; not in the sources.</summary>
        private const string SubCon = "SubCon";

        /// <summary>
        /// The label of the registration message sent to a push-broadcast queue; it splits into
        /// fewer than three '_' parts, so the receiver takes it as a registration.
        /// </summary>
        private const string LabelValue = "LabelValue";

        /// <summary>The bar fields the study window's series are projected from, and their day numbers.</summary>
        private sealed class ChartProjections
        {
            internal static readonly ChartProjections Instance = new ChartProjections();

            internal int GetChartTradeDate(ChartRecord rec) { return rec.TradeDate; }
            internal float GetChartOpen(ChartRecord rec) { return rec.Open; }
            internal float GetChartHigh(ChartRecord rec) { return rec.High; }
            internal float GetChartLow(ChartRecord rec) { return rec.Low; }
            internal float GetChartClose(ChartRecord rec) { return rec.Close; }
            internal long GetChartQty(ChartRecord rec) { return rec.Qty; }

            internal bool IsPositiveDay(int tradeDate) { return tradeDate > 0; }

            /// <summary>The day a bar's time (seconds) falls on, as Studies.IsValidTimeRange reads DistinctTradeDate.</summary>
            internal int ToDayNumber(int tradeDate) { return tradeDate / 86400; }
        }

        /// <summary>The string hash a compiled switch on strings dispatches by (32-bit FNV-1a).</summary>
        private static class HashHelper
        {
            internal static uint ComputeStringHash(string text)
            {
                uint hash = 2166136261u;
                if (text != null)
                {
                    for (int i = 0; i < text.Length; i++)
                        hash = (text[i] ^ hash) * 16777619u;
                }
                return hash;
            }
        }

        /// <summary>The button a handler works for is shown in the window's highlight colour.</summary>
        private void HighlightButton(Button button)
        {
            button.BackColor = Constants.SELECTED_ITEM_COLOR;
        }

        /// <summary>Takes back the red SetButtonAlert gave a button.</summary>
        private void ClearButtonAlert(Button button)
        {
            button.BackColor = Constants.MODULE_BACK_COLOR;
        }

        /// <summary>The intraday history of a scrip as the chart socket saved it (empty when there is none).</summary>
        private TEODIntraDayReply[] ReadIntradayFile(char exch, int code)
        {
            string fileName = IntellectExtensions.MakeIntradayFileName(exch, code);
            if (!File.Exists(fileName))
                return new TEODIntraDayReply[0];
            int size = Marshal.SizeOf(typeof(TEODIntraDayReply));
            byte[] data = File.ReadAllBytes(fileName);
            TEODIntraDayReply[] records = new TEODIntraDayReply[data.Length / size];
            byte[] buffer = new byte[size];
            for (int i = 0; i < records.Length; i++)
            {
                Array.Copy(data, i * size, buffer, 0, size);
                records[i] = buffer.ToStructure<TEODIntraDayReply>();
            }
            return records;
        }

        private ThreadingForOptimisation studyEvaluator;

        /// <summary>
        /// The optimiser's study evaluator, without worker threads: the strategy window computes
        /// its studies and trade lists with the same code as the optimiser's trials.
        /// </summary>
        private ThreadingForOptimisation StudyEvaluator
        {
            get
            {
                if (studyEvaluator == null)
                    studyEvaluator = new ThreadingForOptimisation(0, this, null, -1);
                return studyEvaluator;
            }
        }

        /// <summary>The output lines of the sub-study at position for one scrip of the study load.</summary>
        private float[][] ComputeStudyOutputs(int studyIndex, int position, int scripIndex, out int outputCount, ref StudyLoadDefRec studyLoad)
        {
            return StudyEvaluator.EvaluateStudy(studyLoad, position, scripIndex, out outputCount);
        }

        /// <summary>The trade list of a study as report records.</summary>
        private ProSignalWiseRec[] BuildSignalWiseRecords(int studyIndex, int subIndex, StrategySignalRecords[] signals)
        {
            return StudyEvaluator.BuildSignalWiseRecords(StudyRecords[studyIndex], subIndex, signals);
        }

        /// <summary>The percentage of trades that ended in profit (P/L rounded to two places, as the summaries count it).</summary>
        private float ComputeStrikeRate(StrategySignalRecords[] signals)
        {
            if (signals == null || signals.Length == 0)
                return 0f;
            int wins = 0;
            foreach (StrategySignalRecords trade in signals)
            {
                float pl = trade.TradeType == 0 ? (trade.ExitRate - trade.EntryRate) * trade.Qty : (trade.EntryRate - trade.ExitRate) * trade.Qty;
                if (Math.Round((double)pl, 2) > 0.0)
                    wins++;
            }
            return wins * 100f / signals.Length;
        }

        /// <summary>The strategy window whose label a scrip's shift is logged under.</summary>
        private bool TryFindStrategyLabel(int studyIndex, int scripIndex, out string label)
        {
            label = StudyRecords[studyIndex].StrategyType + "_" + StudyRecords[studyIndex].ScripInfo[scripIndex].CurExch + "_" + StudyRecords[studyIndex].ScripInfo[scripIndex].CurCode;
            return StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData != null;
        }

        /// <summary>
        /// The bars of a scrip from its daily records, one bar per period ('D', 'W', 'M', 'Q', 'H'
        /// or 'Y', as GetPeriodIndex keys them), dated by the period's last day, as the chart
        /// window regroups its daily data.
        /// </summary>
        internal void ChangeDailyPeriodicity(int Pos, int ScPosInScInfo, char Period, TEODDataReplyRecord[] dailyData)
        {
            List<ChartRecord> bars = new List<ChartRecord>();
            int lastKey = 0;
            foreach (TEODDataReplyRecord rec in dailyData ?? new TEODDataReplyRecord[0])
            {
                int key = GetPeriodIndex(rec.TradeDate, Period);
                if (bars.Count > 0 && key == lastKey)
                {
                    ChartRecord bar = bars[bars.Count - 1];
                    bar.TradeDate = rec.TradeDate;
                    bar.High = Math.Max(bar.High, rec.High);
                    bar.Low = Math.Min(bar.Low, rec.Low);
                    bar.Close = rec.Close;
                    bar.Qty += rec.Qty;
                    bars[bars.Count - 1] = bar;
                }
                else
                {
                    bars.Add(new ChartRecord { TradeDate = rec.TradeDate, Open = rec.Open, High = rec.High, Low = rec.Low, Close = rec.Close, Qty = rec.Qty });
                }
                lastKey = key;
            }
            StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray = bars.ToArray();
        }

        /// <summary>The designer lays out the trades grid's columns; its rows start empty.</summary>
        private void tblload()
        {
            DailyGrid.Rows.Clear();
        }

        private static string GridTableKey(int study, int scrip, int signal)
        {
            return study + "_" + scrip + "_" + signal;
        }

        /// <summary>
        /// The export table's view of the trades: one row per signal of every study's first
        /// scrip (CompletedRequests keeps the ones already listed), under the same date filter
        /// as LoadTradeSignals.
        /// </summary>
        private void LoadGridControlData()
        {
            int radioValue = FilterGroup.GetSelectedRadioButtonTag();
            DateTime selectDate = DatePicker.Value;
            for (int j = 0; j < StudyRecords.Length; j++)
            {
                StrategySignalRecords[] signals = StudyRecords[j].ScripInfo[0].SignalsData;
                if (signals == null)
                    continue;
                for (int i = 0; i < signals.Length; i++)
                {
                    string reason = new string(signals[i].Reason, 0, signals[i].ReasonLength).Trim();
                    DateTime entryDate = signals[i].EntryDate.ToBarDate(StudyRecords[j].ChartPeriod);
                    if ((radioValue == 1 && signals[i].ExitDate.ToBarDate(StudyRecords[j].ChartPeriod).Date < DateTime.Today && reason != "Live")
                        || (radioValue == 2 && entryDate.Date != selectDate.Date)
                        || (radioValue == 3 && entryDate.Date < selectDate.Date))
                        continue;
                    string key = GridTableKey(j, 0, i);
                    if (CompletedRequests.Contains(key))
                        continue;
                    CompletedRequests.Add(key);
                    DataRow row = GridTable.NewRow();
                    WriteGridTableRow(row, j, i);
                    GridTable.Rows.Add(row);
                }
            }
            ExportGrid.RefreshDataSource();
        }

        /// <summary>Brings the export table's rows up to the signals as they stand now.</summary>
        private void ProcessSignals()
        {
            for (int j = 0; j < StudyRecords.Length; j++)
            {
                StrategySignalRecords[] signals = StudyRecords[j].ScripInfo[0].SignalsData;
                if (signals == null)
                    continue;
                for (int i = 0; i < signals.Length; i++)
                {
                    DataRow row = GridTable.Rows.Find(new object[] { StudyRecords[j].ScripInfo[0].CurExch, j, StudyRecords[j].ScripInfo[0].CurCode, signals[i].EntryDate.ToBarDate(StudyRecords[j].ChartPeriod) });
                    if (row != null)
                        WriteGridTableRow(row, j, i);
                }
            }
            if (GridTable.Rows.Count == 0)
                LoadGridControlData();
            ExportGrid.RefreshDataSource();
        }

        /// <summary>
        /// One trade in the export table: the exchange and the study in the key with the scrip
        /// and the entry time, the strategy, the trade's quantity, rates, P/L and state.
        /// </summary>
        private void WriteGridTableRow(DataRow row, int study, int signal)
        {
            ScripInfoRec scrip = StudyRecords[study].ScripInfo[0];
            StrategySignalRecords trade = scrip.SignalsData[signal];
            string reason = new string(trade.Reason, 0, trade.ReasonLength).Trim();
            float cmp = reason != "Live" ? trade.ExitRate : (scrip.CurrentRate > 0 ? scrip.CurrentRate : broadcastConverter.ExchData[scrip.ExPos].ScripData[scrip.ScPos].PrevDayClose);
            float pl = trade.TradeType == 0 ? (cmp - trade.EntryRate) * trade.Qty : (trade.EntryRate - cmp) * trade.Qty;
            row["Section"] = scrip.CurExch;
            row["Switch"] = study;
            row["ScripCode"] = scrip.CurCode;
            row["ScripName"] = scrip.CurScName;
            row["UnderlyingScrip"] = StudyRecords[study].StrategyType.GetStrategyName();
            row["Expiry"] = GetTradeTypeText(trade.TradeType);
            row["Scale"] = trade.Qty;
            row["GExPosn"] = trade.EntryRate;
            row["BreakEven"] = trade.CurrStopLoss;
            row["Hedge"] = pl;
            row["PriceLTP"] = cmp;
            row["PriceStat"] = reason;
            row["FirstStudiedDateTime"] = trade.EntryDate.ToBarDate(StudyRecords[study].ChartPeriod);
            row["LastStudiedDateTime"] = trade.ExitDate.ToBarDate(StudyRecords[study].ChartPeriod);
            row["OpenQty"] = reason == "Live" ? trade.Qty : 0;
            row["BuyUlyPos"] = trade.TradeType == 0 ? 1 : 0;
            row["SellUlyPos"] = trade.TradeType == 0 ? 0 : 1;
        }

        /// <summary>A broadcast tick handed to the worker queue.</summary>
        private sealed class BroadcastContext
        {
            public StrategyForm Owner;
            public IBcastCompleteRec Rec;

            internal void Process()
            {
                Owner.ProcessTick(Rec);
            }
        }

        /// <summary>A scrip whose strategy shifts: restarted in the background, then logged.</summary>
        private sealed class ShiftContext
        {
            public StrategyForm Owner;
            public int i;
            public int ScPosInScInfo;
            public StrategySignalRecords LastRec;

            /// <summary>Runs the stopped strategy again on the scrip's bars and lets it go on.</summary>
            internal void Restart()
            {
                Owner.ComputeStrategySignals(i, ScPosInScInfo);
                Owner.StudyRecords[i].Status = TNewRunningStatus.RUNNING;
            }

            internal void OnRestarted(Task restart)
            {
                Owner.LogShiftIfNeeded(i, ScPosInScInfo, LastRec);
            }
        }

        /// <summary>A scrip's last trade pushed to the broadcast queue under its label.</summary>
        private sealed class LabelContext
        {
            public ShiftContext Shift;
            public string Label;

            internal void Send()
            {
                Shift.Owner._MessageQueue.SendMessage(Label, Shift.LastRec);
            }
        }

        /// <summary>The totals of one bulk profitability run, shared by all its parameter rows.</summary>
        private sealed class BulkRunContext
        {
            public StrategyForm Owner;
            public TBulkProfitabilityRecord Rec1;
            public long C;
            public double Profit_Loss;
            public double Lot_Value;
            public double Brokerage;
            public double ROC_Cash;
            public double ROC_Fut;
            public double Cash_ClosePrice;
            public double Future_ClosePrice;
        }

        /// <summary>
        /// One parameter row of a bulk profitability run: its study copy is back-tested on each
        /// scrip, the results go to the row's report file (when there is one) and to the run's
        /// totals, and the run's progress row is brought up to date.
        /// </summary>
        private sealed class StudyRunContext
        {
            public BulkRunContext BulkContext;
            public StudyLoadDefRec lclStudiesLoaded;
            public string Fname;

            internal void RunStudy()
            {
                StrategyForm owner = BulkContext.Owner;
                for (int c = 0; c < lclStudiesLoaded.ScripInfo.Length; c++)
                {
                    if (lclStudiesLoaded.ScripInfo[c].DataArray == null)
                        continue;
                    ProSummaryRec summary = owner.StudyEvaluator.SummariseStudyLoad(lclStudiesLoaded, c);
                    int trades = summary.LongTradeCnt + summary.ShortTradeCnt;
                    float lastClose = lclStudiesLoaded.ScripInfo[c].Close != null && lclStudiesLoaded.ScripInfo[c].Close.Length > 0 ? lclStudiesLoaded.ScripInfo[c].Close[lclStudiesLoaded.ScripInfo[c].Close.Length - 1] : 0f;
                    lock (BulkContext)
                    {
                        BulkContext.Profit_Loss += summary.GrossProfit;
                        BulkContext.Brokerage += summary.GrossProfit - summary.TotalNetProfit;
                        BulkContext.Lot_Value += lastClose * lclStudiesLoaded.ScripInfo[c].LotSize;
                        BulkContext.Cash_ClosePrice = lastClose;
                    }
                    if (Fname.Length > 0)
                    {
                        owner.WriteToFileThreadSafe(lclStudiesLoaded.ScripInfo[c].CurScName + "," + trades + "," + summary.LongTradeCnt + "," + summary.ShortTradeCnt + ","
                            + Math.Round(summary.ProfitPcnt * 100f) + "," + Math.Round(summary.LossPcnt * 100f) + "," + Math.Truncate(summary.GrossProfit) + "," + Math.Truncate(summary.TotalNetProfit), Fname);
                    }
                }
                long done;
                lock (BulkContext)
                {
                    done = ++BulkContext.C;
                }
                owner.BeginInvoke((MethodInvoker)delegate { owner.UpdateProgressRow(BulkContext.Rec1, done); });
            }
        }

        /// <summary>
        /// One parameter row of an out-of-sample report: the row's study copy is back-tested on
        /// its first scrip and the row's values, its in-sample block (win and loss percentages
        /// and net profit) and the columns the report settings ask for are appended to the report.
        /// </summary>
        private sealed class OutOfSampleReportRow
        {
            public StrategyForm Owner;

            internal void AppendRow(long counter, StudyLoadDefRec study, string Params, int iterations, string Fname, List<int> MonthlyCount)
            {
                AppendStrategyRow(counter, study, Params, iterations, Fname, MonthlyCount);
            }

            internal void AppendStrategyRow(long counter, StudyLoadDefRec study, string Params, int iterations, string Fname, List<int> MonthlyCount)
            {
                ProSummaryRec summary = Owner.StudyEvaluator.SummariseStudyLoad(study, 0);
                ReportSettingsRecord settings = Owner.reportSettings;
                StringBuilder line = new StringBuilder(Params).Append(",,");
                line.Append("In Sample Profit,").Append(Math.Round(summary.ProfitPcnt * 100f)).Append(",In Sample Loss,").Append(Math.Round(summary.LossPcnt * 100f))
                    .Append(",In Sample Score,").Append(Math.Truncate(summary.TotalNetProfit)).Append(',');
                if (settings.FlagShowMonthlyStrikeRate && summary.MonthWiseStrikeRate != null)
                {
                    foreach (int month in MonthlyCount)
                    {
                        float rate;
                        line.Append(',').Append(summary.MonthWiseStrikeRate.TryGetValue(month, out rate) ? rate.ToString() : "-1");
                    }
                }
                if (settings.FlagShowConcatenatedParameters)
                    line.Append(',').Append(Params.Replace(",", "_"));
                if (settings.FlagShowScripSymbol)
                    line.Append(',').Append(study.ScripInfo[0].CurScName);
                if (settings.FlagShowScripCode)
                    line.Append(',').Append(study.ScripInfo[0].CurCode);
                if (settings.FlagShowOptimizationDate)
                    line.Append(',').Append(DateTime.Today.ToString("yyyy_MM_dd"));
                Owner.WriteToFileThreadSafe(line.ToString(), Fname);
            }
        }
    }
}
