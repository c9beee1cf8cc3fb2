/*
 * Runs a parameter optimisation for a strategy study: a file of parameter sets is read, each set
 * goes to an idle worker thread, each finished run adds one summary line, and all lines are
 * written to a CSV once every run has reported back. LoadOptimisationParameters queues the file's
 * lines on the completion record whose StudyPos matches. DispatchPendingParameters drains that
 * queue onto idle threads. OnParameterRunCompleted appends the finished run's line and then either
 * dispatches more or exports. CalculateStrategySummaries computes the strategy's inputs and
 * trades, and BuildTradeSummary folds the trades into one ProSummaryRec.
 * LoadOptimisationParameters must run first, because it sets Iterations and the header result line
 * that the completion count relies on.
 */
namespace HelperUtility
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Asks every worker in Workers to shut down, passing (false, true) to each; the Count test
        /// only skips the loop when the list is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void KillOptimizerThreads()
        {
            if (this.Workers.Count > 0)
            {
                foreach (Threading threading in this.Workers)
                {
                    threading.Shutdown(false, true);
                }
            }
        }

        /// <summary>
        /// Lets several threads append to the same file: the CacheLock write lock makes them append
        /// one at a time, and the finally block releases the lock even if opening or writing
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteToFileThreadSafe(string text, string path)
        {
            this.CacheLock.EnterWriteLock();
            try
            {
                // File.AppendText creates the file if it does not exist, so the first call needs
                // no setup.
                using (StreamWriter writer = File.AppendText(path))
                {
                    writer.WriteLine(text);
                    writer.Close();
                }
            }
            finally
            {
                this.CacheLock.ExitWriteLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadOptimisationParameters(TOptimisationRecord OPtiRec)
        {
            int index;
            string[] strArray = File.ReadAllLines(OPtiRec.FName);
            string item = strArray[0];
            // Every line after the header is one run; the progress and the report count them.
            OPtiRec.Iterations = strArray.Length - 1;
            OPtiRec.ResultLines.Add(item + "," + this.maxPositionTextBox.Text + "," + this.peak2ThresholdBox.Text + "," + this.peak3ThresholdBox.Text + " " + "Rt Tgt");
            // Only the first completion record with a matching StudyPos receives the queue; if
            // none matches, nothing is dispatched and no run starts.
            for (index = 0; index < this.CompletionRecords.Length; index++)
            {
                if (this.CompletionRecords[index].StudyPos == OPtiRec.StudyPos)
                {
                    this.CompletionRecords[index].Header = item;
                    // All lines are added and then the header is removed, so the queue holds only
                    // parameter lines. For example, a header plus 3 lines gives a queue of 3 and
                    // Iterations of 3.
                    this.CompletionRecords[index].ResultLines.AddRange(strArray);
                    this.CompletionRecords[index].ResultLines.RemoveAt(0);
                    // Starts as many runs right away as there are idle threads; later runs are
                    // started from OnParameterRunCompleted.
                    this.DispatchPendingParameters(OPtiRec, index);
                    break;
                }
            }
        }

        /// <summary>
        /// Each loop pass takes the first queued line and gives it to the first of the first
        /// IntradayPeriod threads whose state is not Running. The loop ends when the queue is empty
        /// or every slot is busy, and any lines left stay queued for the next call. ParamThreads
        /// must have at least IntradayPeriod entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispatchPendingParameters(TOptimisationRecord TaskOptiRec, int Studyindex)
        {
            int singlethreadid;
            string[] strArray;
            string str2;
            StudyLoadDefRec sL = new StudyLoadDefRec();
            while (this.CompletionRecords[Studyindex].ResultLines.Count != 0)
            {
                singlethreadid = -1;
                for (int i = 0; i < this.IntradayPeriod; i++)
                {
                    if (TaskOptiRec.ParamThreads[i].ThreadState != TThreadStates.Running)
                    {
                        singlethreadid = i;
                        break;
                    }
                }
                if (singlethreadid < 0)
                {
                    break;
                }
                // The header is split again on each pass, giving the column names in Parts;
                // LastParam holds the raw parameter line, and the run's result line later begins
                // with it.
                strArray = this.CompletionRecords[Studyindex].Header.Split(new char[] { ',' });
                str2 = this.CompletionRecords[Studyindex].ResultLines[0];
                this.CompletionRecords[Studyindex].ResultLines.RemoveAt(0);
                TaskOptiRec.Parts = strArray;
                TaskOptiRec.LastParam = str2;
                // The load definition copies the study's settings from StudyRecords at StudyPos,
                // so the run works from the study as it stands at dispatch time.
                sL.ChartPeriod = this.StudyRecords[TaskOptiRec.StudyPos].ChartPeriod;
                sL.IDayBarSize = this.StudyRecords[TaskOptiRec.StudyPos].IDayBarSize;
                sL.OptiRec = TaskOptiRec;
                // ScripInfo and SubStudies are copied into new arrays of the same length, so the
                // run holds its own arrays and not the study's.
                sL.ScripInfo = new ScripInfoRec[this.StudyRecords[TaskOptiRec.StudyPos].ScripInfo.Length];
                Array.Copy(this.StudyRecords[TaskOptiRec.StudyPos].ScripInfo, sL.ScripInfo, this.StudyRecords[TaskOptiRec.StudyPos].ScripInfo.Length);
                sL.Section = this.StudyRecords[TaskOptiRec.StudyPos].Section;
                sL.Status = this.StudyRecords[TaskOptiRec.StudyPos].Status;
                sL.StrategyType = this.StudyRecords[TaskOptiRec.StudyPos].StrategyType;
                sL.Study = this.StudyRecords[TaskOptiRec.StudyPos].Study;
                sL.SubStudies = new TSubStudyDefinitionRecord[this.StudyRecords[TaskOptiRec.StudyPos].SubStudies.Length];
                Array.Copy(this.StudyRecords[TaskOptiRec.StudyPos].SubStudies, sL.SubStudies, this.StudyRecords[TaskOptiRec.StudyPos].SubStudies.Length);
                // Hands the filled definition to the chosen thread's queue; the run then reaches
                // OnParameterRunCompleted through ProSum.StudyLoad.OptiRec.
                TaskOptiRec.ParamThreads[singlethreadid].EnqueueItem(sL);
            }
        }

        /// <summary>
        /// Handles one finished run. The optimisation record is reached through the summary's
        /// StudyLoad, and the matching completion record index is found by StudyPos. If no record
        /// matches, num stays -1 and is passed on as such.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnParameterRunCompleted(ProSummaryRec ProSum, ThreadingForOptimisation Taskthreads)
        {
            int num = -1;
            TOptimisationRecord optiRec = ProSum.StudyLoad.OptiRec;
            for (int i = 0; i < this.CompletionRecords.Length; i++)
            {
                if (this.CompletionRecords[i].StudyPos == optiRec.StudyPos)
                {
                    num = i;
                    break;
                }
            }
            // num3, the total trade count, is the divisor for the gross profit per trade column at
            // the end of the line.
            int num3 = ProSum.LongTradeCnt + ProSum.ShortTradeCnt;
            // Appends pairs of ",0,value" to the parameter line: total, long and short trade
            // counts, profit and loss percentages, truncated gross and net profit, and truncated
            // gross profit per trade. ProfitPcnt 0.625 becomes 62.5 and rounds away from zero to
            // 63. Gross 1234.9 over 4 trades gives 308.7, which truncates to 308.
            optiRec.LastParam = optiRec.LastParam + ",0," + ((double) (ProSum.LongTradeCnt + ProSum.ShortTradeCnt)) + ",0," + ProSum.LongTradeCnt + ",0," + ProSum.ShortTradeCnt + ",0," + Math.Round((double) (ProSum.ProfitPcnt * 100f), MidpointRounding.AwayFromZero) + ",0," + Math.Round((double) (ProSum.LossPcnt * 100f), MidpointRounding.AwayFromZero) + ",0," + Math.Truncate((double) ProSum.GrossProfit) + ",0," + Math.Truncate((double) ProSum.TotalNetProfit) + ",0," + Math.Truncate((double) (ProSum.GrossProfit / ((float) num3)));
            optiRec.ResultLines.Add(optiRec.LastParam);
            optiRec.Counter = optiRec.ResultLines.Count - 1;
            // Reports Counter as the progress value and passes the record as state, so the
            // progress handler can read ResultLines.
            optiRec.Worker.ReportProgress(optiRec.Counter, optiRec);
            optiRec.LastParam = "";
            // The export happens only when Counter exactly equals Iterations. The file goes under
            // ExportFilePath, named from the strategy name, the first scrip's CurScName and
            // today's date as dd-MMM-yy, joined by commas. Until then, each completion frees a
            // thread, and the next queued line is dispatched to it.
            if (optiRec.Counter == optiRec.Iterations)
            {
                string strategyName = this.StudyRecords[optiRec.StudyPos].StrategyType.GetStrategyName();
                File.WriteAllLines(BroadCastConverterObj.ExportFilePath + strategyName + "," + this.StudyRecords[optiRec.StudyPos].ScripInfo[0].CurScName + "," + DateTime.Today.ToString("dd-MMM-yy") + ".csv", optiRec.ResultLines);
            }
            else
            {
                this.DispatchPendingParameters(optiRec, num);
            }
        }

        /// <summary>
        /// Returns a two-slot array. Both slots keep their initial values when the scrip has no
        /// DataArray or the study is not Strategy_Pro. In single mode only slot 0 is set; in
        /// combined mode slot 0 holds the long summary and slot 1 the short one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ProSummaryRec[] CalculateStrategySummaries(int index, int StudyIndex, StudyLoadDefRec strtegyLoaderdef)
        {
            ProSummaryRec[] summaries = new ProSummaryRec[2];
            ProSummaryRec longSummary = new ProSummaryRec();
            ProSummaryRec shortSummary = new ProSummaryRec();
            int exchangePos = strtegyLoaderdef.ScripInfo[StudyIndex].ExPos;
            int scripPos = strtegyLoaderdef.ScripInfo[StudyIndex].ScPos;
            TNewStudies study = (TNewStudies) strtegyLoaderdef.Study.UID;
            if (strtegyLoaderdef.ScripInfo[StudyIndex].DataArray == null)
            {
                return summaries;
            }
            if (study != TNewStudies.Strategy_Pro)
            {
                return summaries;
            }

            // Searches sub studies from index 2 for the one whose UID equals the study's; if none
            // matches, subIndex stays 0 and the inputs are read from entry 0.
            int subIndex = 0;
            for (int i = 2; i < strtegyLoaderdef.SubStudies.Length; i++)
            {
                if (strtegyLoaderdef.SubStudies[i].SubStudy.UID == (int) study)
                {
                    subIndex = i;
                    break;
                }
            }

            // Each study-reference input is mapped to a sub study position by ResolveStudyPosition
            // before its outputs are computed.
            int input2Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input2);
            int input4Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input4);
            int input6Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input6);
            int input7Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input7);
            int input17Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input17);
            int input9Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input9);
            int input11Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input11);
            int input13Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input13);
            int input14Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input14);
            int input18Pos = this.ResolveStudyPosition(strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input18);

            float[][] priceInputs = new float[2][];
            // Input15 and Input16 may name a study or a price series; LoadInputSeries decides
            // which one by comparing the value with ReconnectLimit.
            priceInputs[0] = this.LoadInputSeries(index, subIndex, StudyIndex, strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input15, ref strtegyLoaderdef);
            priceInputs[1] = this.LoadInputSeries(index, subIndex, StudyIndex, strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input16, ref strtegyLoaderdef);

            // Each call clears the isComputed flags first, so each referenced study is computed
            // again from scratch and no output from an earlier call is reused.
            float[][] study2Outputs = this.ComputeAfterReset(index, input2Pos, StudyIndex, ref strtegyLoaderdef);
            float[][] study4Outputs = this.ComputeAfterReset(index, input4Pos, StudyIndex, ref strtegyLoaderdef);
            float[][] study6Outputs = this.ComputeAfterReset(index, input6Pos, StudyIndex, ref strtegyLoaderdef);
            float[][] study7Outputs = this.ComputeAfterReset(index, input7Pos, StudyIndex, ref strtegyLoaderdef);
            float[][] study17Outputs = this.ComputeAfterReset(index, input17Pos, StudyIndex, ref strtegyLoaderdef);
            float[][] study9Outputs = this.ComputeAfterReset(index, input9Pos, StudyIndex, ref strtegyLoaderdef);
            float[][] study11Outputs = this.ComputeAfterReset(index, input11Pos, StudyIndex, ref strtegyLoaderdef);
            float[][] study13Outputs = this.ComputeAfterReset(index, input13Pos, StudyIndex, ref strtegyLoaderdef);
            float[][] study14Outputs = this.ComputeAfterReset(index, input14Pos, StudyIndex, ref strtegyLoaderdef);
            float[][] study18Outputs = this.ComputeAfterReset(index, input18Pos, StudyIndex, ref strtegyLoaderdef);

            // These inputs are plain numeric parameters and go to the calculation unchanged.
            int param1 = strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input1;
            int param3 = strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input3;
            int param5 = strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input5;
            int param19 = strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input19;
            int param8 = strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input8;
            int param10 = strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input10;
            int param12 = strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input12;
            int param20 = strtegyLoaderdef.SubStudies[subIndex].SubStudy.InputRec.Input20;

            // The pair normally holds the first output of study 7 and the first output of study
            // 14. When both inputs point at the same study, its first and second outputs are used
            // instead, so the pair never holds the same array twice.
            float[][] pairedOutputs = new float[2][];
            pairedOutputs[0] = study7Outputs[0];
            pairedOutputs[1] = study14Outputs[0];
            if (input7Pos == input14Pos)
            {
                pairedOutputs[0] = study7Outputs[0];
                pairedOutputs[1] = study14Outputs[1];
            }

            float[] high = strtegyLoaderdef.ScripInfo[StudyIndex].High;
            float[] low = strtegyLoaderdef.ScripInfo[StudyIndex].Low;
            float[] close = strtegyLoaderdef.ScripInfo[StudyIndex].Close;
            int[] tradeDates = strtegyLoaderdef.ScripInfo[StudyIndex].TradeDate;
            // The settings combos choose which price series stands in for high and for low,
            // through SelectSeries.
            float[] highSeries = this.SelectSeries(strtegyLoaderdef.SubStudies[subIndex].SubStudy.SRecord.SettingsHigh_Combo, high, low, close);
            float[] lowSeries = this.SelectSeries(strtegyLoaderdef.SubStudies[subIndex].SubStudy.SRecord.SettingsLow_Combo, high, low, close);

            this.GetStartLength(strtegyLoaderdef, StudyIndex);

            int lotSize;
            // For exchange positions 3, 4 and 5 the lot size is the scrip's Multiplier; for every
            // other position it is MinimumLotQuantity.
            if (exchangePos == 3 || exchangePos == 4 || exchangePos == 5)
            {
                lotSize = this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].Multiplier;
            }
            else
            {
                lotSize = this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].MinimumLotQuantity;
            }

            // With the combined report off, one calculation gives one trade list and only slot 0
            // is filled; if the trade list is null, slot 0 keeps its initial value.
            if (!this.reportSettings.FlagShowCombinedReport)
            {
                StrategySignalRecords[] trades;
                Studies.CalculateStrategyProUltimate(study2Outputs, study4Outputs, study6Outputs, study17Outputs, study9Outputs, study11Outputs, study13Outputs, study18Outputs, pairedOutputs, priceInputs, highSeries, lowSeries, close, high, low, tradeDates, strtegyLoaderdef.SubStudies[subIndex].SubStudy.SRecord, strtegyLoaderdef.ChartPeriod, param1, param3, param5, param19, param8, param10, param12, param20, strtegyLoaderdef.ScripInfo[StudyIndex].StartLength, lotSize, this.broadcastConverter.ExchData[exchangePos].Decmal, out trades);
                if (trades != null)
                {
                    summaries[0] = this.BuildTradeSummary(index, subIndex, trades, this.GetScripName(exchangePos, scripPos), this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].Code);
                }
                return summaries;
            }

            StrategySignalRecords[] longTrades;
            StrategySignalRecords[] shortTrades;
            // The two calls take the same arguments except the final flag: true fills longTrades
            // and false fills shortTrades.
            Studies.CalculateStrategyProUltimateOptimization(study2Outputs, study4Outputs, study6Outputs, study17Outputs, study9Outputs, study11Outputs, study13Outputs, study18Outputs, pairedOutputs, priceInputs, highSeries, lowSeries, close, high, low, tradeDates, strtegyLoaderdef.SubStudies[subIndex].SubStudy.SRecord, strtegyLoaderdef.ChartPeriod, param1, param3, param5, param19, param8, param10, param12, param20, strtegyLoaderdef.ScripInfo[StudyIndex].StartLength, lotSize, this.broadcastConverter.ExchData[exchangePos].Decmal, out longTrades, true);
            Studies.CalculateStrategyProUltimateOptimization(study2Outputs, study4Outputs, study6Outputs, study17Outputs, study9Outputs, study11Outputs, study13Outputs, study18Outputs, pairedOutputs, priceInputs, highSeries, lowSeries, close, high, low, tradeDates, strtegyLoaderdef.SubStudies[subIndex].SubStudy.SRecord, strtegyLoaderdef.ChartPeriod, param1, param3, param5, param19, param8, param10, param12, param20, strtegyLoaderdef.ScripInfo[StudyIndex].StartLength, lotSize, this.broadcastConverter.ExchData[exchangePos].Decmal, out shortTrades, false);
            // A null trade list leaves the freshly created empty summary in that slot, so slots 0
            // and 1 are always assigned in combined mode.
            if (longTrades != null)
            {
                longSummary = this.BuildTradeSummary(index, subIndex, longTrades, this.GetScripName(exchangePos, scripPos), this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].Code);
            }
            if (shortTrades != null)
            {
                shortSummary = this.BuildTradeSummary(index, subIndex, shortTrades, this.GetScripName(exchangePos, scripPos), this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].Code);
            }
            summaries[0] = longSummary;
            summaries[1] = shortSummary;
            return summaries;
        }

        /// <summary>
        /// Builds the name from the first NameLength characters of the scrip's Name array and trims
        /// surrounding spaces.
        /// </summary>
        private string GetScripName(int exchangePos, int scripPos)
        {
            return new string(this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].Name, 0, (int) this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].NameLength).Trim();
        }

        /// <summary>
        /// Values above ReconnectLimit are shifted down by RetryCount, and other values pass
        /// through unchanged. For example, if ReconnectLimit were 10 and RetryCount 8, an input of
        /// 12 would become 4.
        /// </summary>
        private int ResolveStudyPosition(int input)
        {
            if (input > this.ReconnectLimit)
            {
                return input - this.RetryCount;
            }
            return input;
        }

        /// <summary>
        /// Clears isComputed from index 2 upward only; entries 0 and 1 keep their flags.
        /// </summary>
        private void ResetComputedFlags(TSubStudyDefinitionRecord[] subStudies)
        {
            for (int i = 2; i < subStudies.Length; i++)
            {
                subStudies[i].isComputed = false;
            }
        }

        /// <summary>
        /// Clears the flags and then computes, discarding the output count; the result holds every
        /// output array of the study at that position.
        /// </summary>
        private float[][] ComputeAfterReset(int index, int position, int scripIndex, ref StudyLoadDefRec studyLoad)
        {
            int outputCount;
            this.ResetComputedFlags(studyLoad.SubStudies);
            return this.ComputeStudyOutputs(index, position, scripIndex, out outputCount, ref studyLoad);
        }

        /// <summary>
        /// An input above ReconnectLimit refers to a study, so that study is computed and its first
        /// output is returned. Any other value is passed to SelectPriceSeries. The flags are
        /// cleared on both paths.
        /// </summary>
        private float[] LoadInputSeries(int index, int subIndex, int scripIndex, int input, ref StudyLoadDefRec studyLoad)
        {
            this.ResetComputedFlags(studyLoad.SubStudies);
            if (input > this.ReconnectLimit)
            {
                int outputCount;
                return this.ComputeStudyOutputs(index, input - this.RetryCount, scripIndex, out outputCount, ref studyLoad)[0];
            }
            return this.SelectPriceSeries(index, subIndex, scripIndex, input);
        }

        /// <summary>
        /// Setting 0 gives high and 1 gives low; any other value, including a negative or unknown
        /// one, gives close.
        /// </summary>
        private float[] SelectSeries(int setting, float[] high, float[] low, float[] close)
        {
            if (setting == 0)
            {
                return high;
            }
            if (setting == 1)
            {
                return low;
            }
            return close;
        }

        /// <summary>
        /// Walks the trades once to build the counts, gross and net profit, transaction costs,
        /// monthly strike rates and peak hit percentages. Here StudyIndex is the sub study index
        /// supplied by the caller, and index selects the entry in StudyRecords. Trades must be
        /// ordered by exit month when the monthly strike rate is on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ProSummaryRec BuildTradeSummary(int index, int StudyIndex, StrategySignalRecords[] trade, string ScripName, int ScripToken)
        {
            ProSummaryRec ProSum = new ProSummaryRec();
            int LongTradeCount = 0;
            int ShortTradeCount = 0;
            int ProfitTradeCount = 0;
            int LossTradeCount = 0;
            int Peak1Count = 0;
            int Peak2Count = 0;
            int Peak3Count = 0;
            float TradeProfit = 0f;
            float ProfitPcnt = 0f;
            float LossPcnt = 0f;
            float TempTradeProfit = 0f;
            float TotalTransCost = 0f;
            float TotalNetProfit = 0f;
            float StopTGTLoss = 0f;
            float StopTGTTrade = 0f;
            float ProfitTransCost = 0f;
            float PeakStrength = 0f;
            float PeakLaden = 0f;
            float PeakLoss = 0f;
            int ExitYearMonth = 0;
            int tempExitYearMonth = 0;
            int yearMonthPos = 0;
            int yearMonthNeg = 0;
            ProSum.MonthlyStrikeRate = new float[0];
            ProSum.MonthWiseStrikeRate = new Dictionary<int, float>();
            Dictionary<int, int> positiveMonthPosition = new Dictionary<int, int>();
            Dictionary<int, int> negativeMonthPosition = new Dictionary<int, int>();
            // The three thresholds are parsed from the text boxes on every call; text that is not
            // a number makes Convert.ToSingle throw a FormatException.
            PeakStrength = Convert.ToSingle(this.maxPositionTextBox.Text);
            PeakLaden = Convert.ToSingle(this.peak2ThresholdBox.Text);
            PeakLoss = Convert.ToSingle(this.peak3ThresholdBox.Text);
            for (int i = 0; i < trade.Length; i++)
            {
                float TradeUnrealise;
                // TradeType 0 is treated as long and any other value as short, with the profit
                // sign flipped. StopTGTTrade is the stop distance as a percent of entry: entry 200
                // and stop 190 give 5.
                if (trade[i].TradeType == 0)
                {
                    LongTradeCount++;
                    TradeUnrealise = (trade[i].ExitRate - trade[i].EntryRate) * trade[i].Qty;
                    StopTGTTrade = ((trade[i].EntryRate - trade[i].EntryStop) / trade[i].EntryRate) * 100f;
                }
                else
                {
                    ShortTradeCount++;
                    TradeUnrealise = (trade[i].EntryRate - trade[i].ExitRate) * trade[i].Qty;
                    StopTGTTrade = ((trade[i].EntryStop - trade[i].EntryRate) / trade[i].EntryRate) * 100f;
                }
                // ProfitTransCost and TempTradeProfit both end up holding the largest single-trade
                // profit; they start at 0, so a list made only of losing trades leaves both at 0.
                if (ProfitTransCost < TradeUnrealise)
                {
                    ProfitTransCost = TradeUnrealise;
                }
                // The cost is entry times quantity times RoundTripCost percent. For example, 100 ×
                // 50 × 0.1 × 0.01 gives 5, and the net result is the profit minus that cost.
                float TransactionCost = Convert.ToSingle(trade[i].EntryRate * trade[i].Qty * this.StudyRecords[index].SubStudies[StudyIndex].SubStudy.SRecord.RoundTripCost * 0.01);
                float TransactionBySpread = TradeUnrealise - TransactionCost;
                if (TempTradeProfit < TradeUnrealise)
                {
                    TempTradeProfit = TradeUnrealise;
                }
                // The profit is rounded to 2 decimals before the test, so 0.004 and break-even
                // trades count as losses.
                if (Math.Round((double) TradeUnrealise, 2) > 0.0)
                {
                    ProfitTradeCount++;
                }
                else
                {
                    LossTradeCount++;
                }
                if (this.reportSettings.FlagShowMonthlyStrikeRate)
                {
                    DateTime tempExitDate = trade[i].ExitDate.ToBarDate(this.StudyRecords[index].ChartPeriod);
                    // The key is year × 100 + month, so keys sort by year and then month, and the
                    // last two digits hold the month.
                    tempExitYearMonth = (tempExitDate.Year * 100) + tempExitDate.Month;
                    if (Math.Round((double) TradeUnrealise, 2) > 0.0)
                    {
                        int positiveCount = 0;
                        if (positiveMonthPosition.TryGetValue(tempExitYearMonth, out positiveCount))
                        {
                            positiveMonthPosition[tempExitYearMonth] = positiveCount + 1;
                        }
                        else
                        {
                            positiveMonthPosition.Add(tempExitYearMonth, 1);
                        }
                    }
                    else
                    {
                        int negativeCount = 0;
                        if (negativeMonthPosition.TryGetValue(tempExitYearMonth, out negativeCount))
                        {
                            negativeMonthPosition[tempExitYearMonth] = negativeCount + 1;
                        }
                        else
                        {
                            negativeMonthPosition.Add(tempExitYearMonth, 1);
                        }
                    }
                    // When the exit month changes, the previous month's rate of wins over total
                    // trades is stored, for example 3 wins and 1 loss give 0.75; it is -1 if that
                    // month has no trades. Dictionary.Add throws if a month that was already
                    // closed shows up again.
                    if (ExitYearMonth != tempExitYearMonth)
                    {
                        if (ExitYearMonth > 0)
                        {
                            positiveMonthPosition.TryGetValue(ExitYearMonth, out yearMonthPos);
                            negativeMonthPosition.TryGetValue(ExitYearMonth, out yearMonthNeg);
                            double totalMonthTrade = yearMonthPos + yearMonthNeg;
                            Array.Resize<float>(ref ProSum.MonthlyStrikeRate, ProSum.MonthlyStrikeRate.Length + 1);
                            if (totalMonthTrade > 0.0)
                            {
                                ProSum.MonthlyStrikeRate[ProSum.MonthlyStrikeRate.Length - 1] = Convert.ToSingle((float) (((float) yearMonthPos) / totalMonthTrade));
                                ProSum.MonthWiseStrikeRate.Add(ExitYearMonth, ProSum.MonthlyStrikeRate[ProSum.MonthlyStrikeRate.Length - 1]);
                            }
                            else
                            {
                                ProSum.MonthlyStrikeRate[ProSum.MonthlyStrikeRate.Length - 1] = -1f;
                                ProSum.MonthWiseStrikeRate.Add(ExitYearMonth, ProSum.MonthlyStrikeRate[ProSum.MonthlyStrikeRate.Length - 1]);
                            }
                        }
                        yearMonthPos = 0;
                        yearMonthNeg = 0;
                    }
                    ExitYearMonth = tempExitYearMonth;
                }
                TotalTransCost = TotalTransCost + TransactionCost;
                TotalNetProfit = TotalNetProfit + TransactionBySpread;
                TradeProfit = Convert.ToSingle(TradeProfit + TradeUnrealise);
                // Measures the trade's high relative to entry in percent. For example, entry 200
                // and HighOfTrade 220 give 10, which counts as a hit when 10 is at least
                // StopTGTTrade × threshold, such as 5 × 2.
                StopTGTLoss = Convert.ToSingle(((trade[i].HighOfTrade - trade[i].EntryRate) / trade[i].EntryRate) * 100f);
                if (this.allowShortCheck.Checked)
                {
                    if (StopTGTLoss >= (StopTGTTrade * PeakStrength))
                    {
                        Peak1Count++;
                    }
                }
                else
                {
                    // When the check box is unchecked, the count is reset on every trade, so the
                    // percentage for that peak ends at 0.
                    Peak1Count = 0;
                }
                if (this.peak2CheckBox.Checked)
                {
                    if (StopTGTLoss >= (StopTGTTrade * PeakLaden))
                    {
                        Peak2Count++;
                    }
                }
                else
                {
                    Peak2Count = 0;
                }
                if (this.peak3CheckBox.Checked)
                {
                    if (StopTGTLoss >= (StopTGTTrade * PeakLoss))
                    {
                        Peak3Count++;
                    }
                }
                else
                {
                    Peak3Count = 0;
                }
            }
            // The loop stores a month only when the next month begins, so the last month is stored
            // here, unless MonthWiseStrikeRate already holds its key.
            float outValue = 0f;
            if (this.reportSettings.FlagShowMonthlyStrikeRate && !ProSum.MonthWiseStrikeRate.TryGetValue(ExitYearMonth, out outValue))
            {
                positiveMonthPosition.TryGetValue(ExitYearMonth, out yearMonthPos);
                negativeMonthPosition.TryGetValue(ExitYearMonth, out yearMonthNeg);
                double lastMonthTrade = yearMonthPos + yearMonthNeg;
                Array.Resize<float>(ref ProSum.MonthlyStrikeRate, ProSum.MonthlyStrikeRate.Length + 1);
                if (lastMonthTrade > 0.0)
                {
                    ProSum.MonthlyStrikeRate[ProSum.MonthlyStrikeRate.Length - 1] = Convert.ToSingle((float) (((float) yearMonthPos) / lastMonthTrade));
                    ProSum.MonthWiseStrikeRate.Add(ExitYearMonth, ProSum.MonthlyStrikeRate[ProSum.MonthlyStrikeRate.Length - 1]);
                }
                else
                {
                    ProSum.MonthlyStrikeRate[ProSum.MonthlyStrikeRate.Length - 1] = -1f;
                    ProSum.MonthWiseStrikeRate.Add(ExitYearMonth, ProSum.MonthlyStrikeRate[ProSum.MonthlyStrikeRate.Length - 1]);
                }
            }
            // The rates are fractions of all trades. An empty trade list gives 0.0 / 0.0, which is
            // NaN for doubles, and both rates come out as NaN.
            ProfitPcnt = Convert.ToSingle(((double) ProfitTradeCount) / ((double) trade.Length));
            LossPcnt = Convert.ToSingle(((double) LossTradeCount) / ((double) trade.Length));
            int TotalCount = LongTradeCount + ShortTradeCount;
            ProSum.GrossProfit = TradeProfit;
            ProSum.LongTradeCnt = LongTradeCount;
            ProSum.LossPcnt = LossPcnt;
            ProSum.LossTradeCnt = LossTradeCount;
            ProSum.ProfitPcnt = ProfitPcnt;
            ProSum.ProfitTradeCnt = ProfitTradeCount;
            ProSum.ShortTradeCnt = ShortTradeCount;
            ProSum.TempTradeProfit = TempTradeProfit;
            ProSum.TotalNetProfit = TotalNetProfit;
            ProSum.TotalTransCost = TotalTransCost;
            // The peak percentages use integer division, so 3 hits in 8 trades gives 37.
            ProSum.Peak1Cnt = (TotalCount > 0) ? ((Peak1Count * 100) / TotalCount) : 0;
            ProSum.Peak2Cnt = (TotalCount > 0) ? ((Peak2Count * 100) / TotalCount) : 0;
            ProSum.Peak3Cnt = (TotalCount > 0) ? ((Peak3Count * 100) / TotalCount) : 0;
            ProSum.AvgProf = (TotalCount > 0) ? (TradeProfit / ((float) TotalCount)) : 0f;
            // Avg2Prof leaves out the largest single-trade profit: gross 1000, largest 400 and 5
            // trades give 600 / 4 = 150.
            ProSum.Avg2Prof = (TotalCount > 1) ? ((TradeProfit - ProfitTransCost) / ((float) (TotalCount - 1))) : 0f;
            ProSum.ConcatenatedParameter = ",";
            ProSum.Symbol = ScripName;
            ProSum.ScripCode = ScripToken;
            ProSum.Month = DateTime.Today;
            return ProSum;
        }
    }
}
