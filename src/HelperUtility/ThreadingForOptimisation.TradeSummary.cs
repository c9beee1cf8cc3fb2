/*
 * Back-tests a strategy sub-study of a study load on one scrip and turns the resulting trades into
 * figures. SummariseStudyLoad gathers the arrays the strategy calculation needs by evaluating the
 * sub-studies or price series that the strategy's inputs name. It runs
 * Studies.CalculateStrategyProUltimate and passes the trades to ComputeTradeSummary, which folds
 * them into one ProSummaryRec of counts, ratios and profit totals. BuildSignalWiseRecords turns a
 * trade array into one report row per trade, with rounded rates and profit, peak and drawdown
 * figures. Both profit methods read RoundTripCost from the sub-study at the index they are given
 * and charge it as a percent of each trade's entry value.
 */
using System;

namespace HelperUtility
{
    internal partial class ThreadingForOptimisation
    {
        /// <summary>
        /// Back-tests one trial of the study load on scrip c: the Strategy_Pro sub-study (the first
        /// from index 2, else 0) runs on the outputs of the sub-studies its inputs name, as the
        /// strategy window's report does, and its trades are summarised.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ProSummaryRec SummariseStudyLoad(StudyLoadDefRec studyLoad, int c)
        {
            // Index 0 is the fallback when no sub-study from index 2 onward has the Strategy_Pro
            // UID; index 1 is never searched.
            int subIndex = 0;
            for (int i = 2; i < studyLoad.SubStudies.Length; i++)
            {
                if (studyLoad.SubStudies[i].SubStudy.UID == (int)TNewStudies.Strategy_Pro)
                {
                    subIndex = i;
                    break;
                }
            }
            TStudyDefinitionRecord sub = studyLoad.SubStudies[subIndex].SubStudy;
            ScripInfoRec scrip = studyLoad.ScripInfo[c];
            int len;
            // An input above batchLimit names a sub-study (input - retryLimit); a smaller one is a
            // price series.
            Func<int, float[][]> outputs = input => EvaluateStudy(studyLoad, input > batchLimit ? input - retryLimit : input, c, out len);
            // Each call of outputs runs EvaluateStudy again and overwrites len, so an input used
            // by several parameters is evaluated once per use. A series input above batchLimit
            // uses only the first output array of that sub-study, and a smaller input goes to
            // BuildValueSeries with the strategy's own index.
            Func<int, float[]> series = input => input > batchLimit ? outputs(input)[0] : BuildValueSeries(studyLoad, subIndex, c, input);
            // Maps a combo setting to a price array: 0 gives High, 1 gives Low, and any other
            // value gives Close.
            Func<int, float[]> priceSide = setting => setting == 0 ? scrip.High : setting == 1 ? scrip.Low : scrip.Close;

            float[][] entryExit = new float[][] { series(sub.InputRec.Input15), series(sub.InputRec.Input16) };
            float[][] longConfirm = outputs(sub.InputRec.Input4);
            // When both stop inputs name the same sub-study, the second stop takes that study's
            // second output, so Input7 = Input14 gives outputs [0] and [1]. Otherwise each stop
            // takes the first output of its own study.
            float[][] stop = new float[][] { outputs(sub.InputRec.Input7)[0], outputs(sub.InputRec.Input14)[sub.InputRec.Input7 == sub.InputRec.Input14 ? 1 : 0] };
            // Currency exchanges price to four decimals, the others to two.
            int decimals = scrip.CurExch == 'C' || scrip.CurExch == 'E' ? 4 : 2;
            StrategySignalRecords[] trades;
            Studies.CalculateStrategyProUltimate(outputs(sub.InputRec.Input2), longConfirm, outputs(sub.InputRec.Input6), outputs(sub.InputRec.Input17),
                outputs(sub.InputRec.Input9), outputs(sub.InputRec.Input11), outputs(sub.InputRec.Input13), outputs(sub.InputRec.Input18), stop, entryExit,
                priceSide(sub.SRecord.SettingsHigh_Combo), priceSide(sub.SRecord.SettingsLow_Combo), scrip.Close, scrip.High, scrip.Low, scrip.TradeDate,
                sub.SRecord, studyLoad.ChartPeriod, sub.InputRec.Input1, sub.InputRec.Input3, sub.InputRec.Input5, sub.InputRec.Input19, sub.InputRec.Input8,
                sub.InputRec.Input10, sub.InputRec.Input12, sub.InputRec.Input20, scrip.StartLength, scrip.LotSize, decimals, out trades);
            // A null trade array is replaced by an empty one, so the summary sees zero trades
            // instead of failing on Signals.Length.
            return ComputeTradeSummary(studyLoad, subIndex, trades ?? new StrategySignalRecords[0]);
        }

        /// <summary>
        /// Totals the trades into one record, taking costs from the sub-study at iCnt. TradeType 0
        /// is long and any other value is short. Gross profit is signed by direction, cost is
        /// RoundTripCost percent of the entry value, and net is gross minus cost. For example, a
        /// long trade entered at 100 and exited at 110 for 10 units, with RoundTripCost 0.5, gives
        /// gross 100, cost 5 and net 95.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ProSummaryRec ComputeTradeSummary(StudyLoadDefRec StudyRecords, int iCnt, StrategySignalRecords[] Signals)
        {
            ProSummaryRec ProRecords = new ProSummaryRec();
            int longTarueCnt = 0;
            int shortTradeCnt = 0;
            int profitCnt = 0;
            int lossCnt = 0;
            int month = 0;
            int yearMo = 0;
            DateTime date;
            int MonthlyProfitCnt = 0;
            int MonthlyLossCnt = 0;
            float Profit;
            float GrossProfit = 0, ProfitPersent = 0, LossPercent = 0, TempTradeProfit = 0, TransCost = 0, NetProfit = 0;
            float TradeTransCost;
            float tradeNetProfit;
            for (int i = 0; i < Signals.Length; i++)
            {
                if (Signals[i].TradeType == 0)
                {
                    longTarueCnt++;
                    Profit = (Signals[i].ExitRate - Signals[i].EntryRate) * Signals[i].Qty;
                }
                else
                {
                    shortTradeCnt++;
                    Profit = (Signals[i].EntryRate - Signals[i].ExitRate) * Signals[i].Qty;
                }
                TradeTransCost = Convert.ToSingle((Signals[i].EntryRate * Signals[i].Qty * StudyRecords.SubStudies[iCnt].SubStudy.SRecord.RoundTripCost * 0.01));
                tradeNetProfit = Profit - TradeTransCost;
                // TempTradeProfit keeps the largest single gross profit. It starts at 0, so it
                // stays 0 when every trade loses.
                if (TempTradeProfit < Profit)
                {
                    TempTradeProfit = Profit;
                }

                // A trade counts as profitable only when its gross profit rounds to more than
                // 0.00. A gain of 0.004 or a break-even trade is counted as a loss.
                if (Math.Round(Profit, 2) > 0)
                {
                    profitCnt++;
                }
                else
                {
                    lossCnt++;
                }

                // The entry date is converted with the load's chart period before its year and
                // month are read.
                date = Signals[i].EntryDate.ToBarDate(StudyRecords.ChartPeriod);
                yearMo = date.Year + date.Month;

                if (month != yearMo)
                {
                    MonthlyProfitCnt = 0;
                    MonthlyLossCnt = 0;
                    month = yearMo;
                }

                if (Math.Round(Profit, 2) > 0)
                {
                    MonthlyProfitCnt++;
                }
                else
                {
                    MonthlyLossCnt++;
                }

                TransCost = TransCost + TradeTransCost;

                NetProfit = NetProfit + tradeNetProfit;
                GrossProfit = GrossProfit + Profit;

            }
            // With at least one trade, the ratios are fractions of all trades between 0 and 1 and
            // always sum to 1, because each trade is counted as either profit or loss. For
            // example, 3 winners out of 4 trades give 0.75 and 0.25.
            ProfitPersent = Convert.ToSingle(((double)profitCnt / (double)Signals.Length));
            LossPercent = Convert.ToSingle(((double)lossCnt / (double)Signals.Length));
            ProRecords.GrossProfit = GrossProfit;
            ProRecords.LongTradeCnt = longTarueCnt;
            ProRecords.LossPcnt = LossPercent;
            ProRecords.LossTradeCnt = lossCnt;
            ProRecords.ProfitPcnt = ProfitPersent;
            ProRecords.ProfitTradeCnt = profitCnt;
            ProRecords.ShortTradeCnt = shortTradeCnt;
            ProRecords.TempTradeProfit = TempTradeProfit;
            ProRecords.TotalNetProfit = NetProfit;
            ProRecords.TotalTransCost = TransCost;
            return ProRecords;
        }

        /// <summary>
        /// Builds one report row per trade, in the same order as the trades, and returns null for a
        /// null array. Money and percent fields are rounded to two places, and percentages are
        /// relative to the entry rate. For example, a short entered at 50 and exited at 45 gives
        /// ProfitPcnt 10.00.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ProSignalWiseRec[] BuildSignalWiseRecords(StudyLoadDefRec StudyRecords, int iCnt, StrategySignalRecords[] Signals)
        {
            if (Signals == null)
            {
                return null;
            }
            float Profit, TempProfit;
            ProSignalWiseRec[] ProRecords = new ProSignalWiseRec[Signals.Length];
            for (int j = 0; j < Signals.Length; j++)
            {
                // Gross profit is computed for both directions up front, and the TradeType branch
                // below picks which one is reported.
                Profit = (Signals[j].ExitRate - Signals[j].EntryRate) * Signals[j].Qty;
                TempProfit = (Signals[j].EntryRate - Signals[j].ExitRate) * Signals[j].Qty;
                // The stock name is read from the load's first scrip for every row.
                ProRecords[j].Stock = StudyRecords.ScripInfo[0].CurScName;
                ProRecords[j].TradeNo = Signals[j].TradeNo;
                ProRecords[j].TradeType = GetStatusText(Signals[j].TradeType);
                ProRecords[j].Qty = Signals[j].Qty;
                ProRecords[j].EntryDate = Signals[j].EntryDate.ToBarDate(StudyRecords.ChartPeriod);
                ProRecords[j].EntryRate = Math.Round(Signals[j].EntryRate, 2);
                ProRecords[j].ExitRate = Math.Round(Signals[j].ExitRate, 2);
                ProRecords[j].ExitDate = Signals[j].ExitDate.ToBarDate(StudyRecords.ChartPeriod);
                // Only the first ReasonLength characters of the Reason buffer form the text.
                ProRecords[j].Reason = new string(Signals[j].Reason, 0, (int)Signals[j].ReasonLength);

                if (Signals[j].TradeType == 0)
                {
                    ProRecords[j].Profit = Math.Round(Profit, 2);
                    ProRecords[j].ProfitPcnt = Math.Round(((Signals[j].ExitRate - Signals[j].EntryRate) / (Signals[j].EntryRate) * 100), 2);
                    ProRecords[j].NetProfit = Math.Round((Profit - Signals[j].EntryRate * Signals[j].Qty * StudyRecords.SubStudies[iCnt].SubStudy.SRecord.RoundTripCost * 0.01), 2);
                }
                else
                {
                    ProRecords[j].Profit = Math.Round(TempProfit, 2);
                    ProRecords[j].ProfitPcnt = Math.Round(((Signals[j].EntryRate - Signals[j].ExitRate) / (Signals[j].EntryRate)) * 100, 2);
                    ProRecords[j].NetProfit = Math.Round((TempProfit - Signals[j].EntryRate * Signals[j].Qty * StudyRecords.SubStudies[iCnt].SubStudy.SRecord.RoundTripCost * 0.01), 2);
                }
                // Days counts bars. An end bar before the start bar is reported as 1, and equal
                // bars give 0.
                if ((Signals[j].EndBarofTrade - Signals[j].StartBarofTrade) < 0)
                {
                    ProRecords[j].Days = 1;
                }
                else
                {
                    ProRecords[j].Days = Signals[j].EndBarofTrade - Signals[j].StartBarofTrade;
                }


                // Peak is measured from HighOfTrade for long trades and from LowOfTrade for short trades.
                ProRecords[j].PeakProfit = Math.Round(((Signals[j].TradeType == 0 ? (Signals[j].HighOfTrade - Signals[j].EntryRate) : (Signals[j].EntryRate - Signals[j].LowOfTrade)) * Signals[j].Qty), 2);
                ProRecords[j].PeakProfitPercent = Math.Round((((Signals[j].TradeType == 0 ? (Signals[j].HighOfTrade - Signals[j].EntryRate) : (Signals[j].EntryRate - Signals[j].LowOfTrade)) / (Signals[j].EntryRate)) * 100), 2);
                // For short trades the Low fields are filled from HighOfTrade, so LowPcnt gives
                // how far the high rose above entry. For example, an entry of 50 and a high of 52
                // give 4.00.
                if (Signals[j].TradeType == 0)
                {

                    ProRecords[j].DrawDown = Math.Round(((Signals[j].EntryRate - Signals[j].LowOfTrade) * Signals[j].Qty), 2);
                    ProRecords[j].DrawDownPercent = Math.Round((((Signals[j].EntryRate - Signals[j].LowOfTrade) / (Signals[j].EntryRate)) * 100), 2);
                    ProRecords[j].Low = Math.Round(Signals[j].LowOfTrade, 2);
                    ProRecords[j].LowPcnt = Math.Round((((Signals[j].EntryRate - Signals[j].LowOfTrade) / (Signals[j].EntryRate)) * 100), 2);
                }
                else
                {
                    ProRecords[j].DrawDown = Math.Round(((Signals[j].EntryRate - Signals[j].HighOfTrade) * Signals[j].Qty), 2);
                    ProRecords[j].DrawDownPercent = Math.Round((((Signals[j].EntryRate - Signals[j].HighOfTrade) / (Signals[j].EntryRate)) * 100), 2);
                    ProRecords[j].Low = Math.Round(Signals[j].HighOfTrade, 2);
                    ProRecords[j].LowPcnt = Math.Round((((Signals[j].HighOfTrade - Signals[j].EntryRate) / (Signals[j].EntryRate)) * 100), 2);
                }


                // Cost is charged on entry value only, the same formula as the per-trade cost in
                // ComputeTradeSummary, but here it is rounded for each row.
                ProRecords[j].TransCost = Math.Round((Signals[j].EntryRate * Signals[j].Qty * StudyRecords.SubStudies[iCnt].SubStudy.SRecord.RoundTripCost * 0.01), 2);
            }
            return ProRecords;
        }

       
    }
}
