/*
 * Builds the bars a chart form draws from two sources. Trade ticks are grouped into intraday bars,
 * and binary end-of-day files are merged into daily, weekly, monthly, quarterly, half-yearly or
 * yearly bars. The loaders read fixed-size records into DailyData or DailyDataIntra and set
 * loadedRecordCount; ChangeDailyPeriodicity then walks DailyData from newest to oldest, groups
 * records by GetPeriodKey and writes the bars into DataArray. Corporate actions copied into
 * CorpActions by LoadCorpActs scale the prices and quantities of records dated before each action.
 * Chart and volume styles are resolved against an INI settings file, and DrawDateAxis labels the
 * visible bars' dates along the bottom of the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Ini;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Appends intraday bars to DataArray from the selected scrip's trades: first the history
        /// trades, then the live TradeArray. One BarTick (the key of the bar being built) and one
        /// BarIndex (its slot) are kept across both loops, so a bar can start in history and
        /// continue in live data. A trade whose GetBarIndex key differs from the previous one opens
        /// a new bar; otherwise it widens High/Low, moves Close and TradeDate, and adds to Qty.
        /// DataBarCnt is set from the last slot at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildBarsFromTrades()
        {
            // cumulativeQty holds the running volume already accounted for. History trades add to
            // it and live trades replace it, so each live bar's quantity is a difference from it.
            cumulativeQty = 0;
            int IParam;
            int BarIndex = DataBarCnt - 1;
            // With existing bars, building resumes after the last one, and a first trade with the
            // same key extends that bar instead of opening a new one.
            int BarTick = DataBarCnt > 0 ? GetBarIndex(DataArray[BarIndex].TradeDate) : -1;
            // With zero or one existing bar both counters go to -1, so the first kept trade opens
            // a bar at slot 0 and any single existing bar is overwritten.
            if (DataBarCnt <= 1)
            {
                int minusone = - 1;
                BarTick = minusone;
                BarIndex = minusone;
            }
            uint PrevQty;
            int i;
            // History trades are used only when HistoryRecCnt is non-negative and equals
            // HistoryRcvdUptoCnt + 1; otherwise only the live array feeds the bars. Example: 50
            // records with the received counter at 49 are used, but with the counter at 30 they
            // are skipped.
            if ((this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt > -1) && this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt == (this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRcvdUptoCnt + 1))
            {
                for (i = 0; i < this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt; i++)
                {
                    // Pre-open trades make no bar, but their quantity is added to cumulativeQty so
                    // that later live running totals are measured against it.
                    if (IsBeforeMarketOpen(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm))
                    {
                        if (this.FCode >= this.exchangeData[this.FExchPos].IndexCodeStart || this.FCode <= this.exchangeData[this.FExchPos].IndexCodeEnd)
                        {
                            cumulativeQty += this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                        }
                        continue;
                    }

                    if (IsAfterMarketClose(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm)) continue;
                    // The key is a bar number within the day when IDayBarSize is set, or the raw
                    // time value otherwise, which gives one bar per distinct timestamp.
                    IParam = GetBarIndex(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm);
                    if (IParam != BarTick)
                    {
                        BarTick = IParam;
                        // DataArray is written without a bounds check, so it must already have
                        // room for every new bar.
                        BarIndex++;
                        DataArray[BarIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm;
                        DataArray[BarIndex].Open = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        DataArray[BarIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        DataArray[BarIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        DataArray[BarIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        DataArray[BarIndex].Qty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                        // History quantities are per-trade amounts and are used as they are,
                        // unlike the live quantities below.
                        PrevQty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                    }
                    else
                    {
                        DataArray[BarIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm;

                        if (DataArray[BarIndex].High < this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate)
                        {
                            DataArray[BarIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        }

                        if (DataArray[BarIndex].Low > this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate)
                        {
                            DataArray[BarIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        }

                        DataArray[BarIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;

                        PrevQty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;

                        DataArray[BarIndex].Qty = PrevQty + DataArray[BarIndex].Qty;

                    }

                    // This is the running total after this history trade, and the live loop
                    // continues from it. Example: history trades of 100 and 40 leave cumulativeQty
                    // at 140.
                    cumulativeQty += PrevQty;
                }
            }

            // The flag on bcObj is raised for the live-array pass and lowered only after
            // DataBarCnt has been updated.
            bcObj.flWaitForChartProcessing = true;
            for (i = 0; i < this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArrayUpto; i++)
            {
                if (IsBeforeMarketOpen(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm))
                {
                    if (this.FCode >= this.exchangeData[this.FExchPos].IndexCodeStart || this.FCode <= this.exchangeData[this.FExchPos].IndexCodeEnd)
                    {
                        // A pre-open live quantity replaces cumulativeQty rather than adding to
                        // it, since live quantities are running totals.
                        cumulativeQty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Qty;
                    }
                    continue;
                }

                if (IsAfterMarketClose(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm)) continue;
                IParam = GetBarIndex(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm);
                if (IParam != BarTick)
                {
                    BarTick = IParam;
                    BarIndex++;
                    DataArray[BarIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm;
                    DataArray[BarIndex].Open = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                    DataArray[BarIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                    DataArray[BarIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                    DataArray[BarIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                    // Live quantities are cumulative, so a trade's own volume is its total minus
                    // the previous total. Example: after cumulativeQty 140 from history, live
                    // totals 190 and 230 in one bar give Qty 50, then 50 + 40 = 90.
                    PrevQty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Qty - cumulativeQty;
                    DataArray[BarIndex].Qty = PrevQty;
                }
                else
                {
                    DataArray[BarIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm;

                    if (DataArray[BarIndex].High < this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate)
                        DataArray[BarIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;

                    if (DataArray[BarIndex].Low > this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate)
                        DataArray[BarIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;

                    DataArray[BarIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                    PrevQty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Qty - cumulativeQty;
                    DataArray[BarIndex].Qty = PrevQty + DataArray[BarIndex].Qty;
                }


                // This is stored after the bar update so that the next trade's difference uses
                // this trade's total.
                cumulativeQty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Qty;
            }

            // With no kept trades and at most one earlier bar this gives 0; otherwise it is the
            // earlier count plus the new bars.
            DataBarCnt = BarIndex + 1;
            bcObj.flWaitForChartProcessing = false;
        }

        /// <summary>
        /// Regroups the loaded daily records into bars of the given period ('D', 'W', 'M', 'Q', 'H'
        /// or 'Y'). It fills DataArray from the top slot downward while walking from the newest
        /// record to the oldest, then shifts the bars to start at slot 0, trims DataArray,
        /// refreshes the chart style and resets the visible range. Each bar takes TradeDate and
        /// Close from its newest record, Open from its oldest, the extreme High and Low, and the
        /// summed Qty. A null or empty DailyData leaves everything unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ChangeDailyPeriodicity(char Period)
        {
            if (DailyData == null || DailyData.Length == 0) return;
            // loadedRecordCount is the record count of the last loaded file, so i starts at the newest
            // daily record.
            Int32 i = loadedRecordCount - 1;
            // CurrRec tracks the lowest slot written; it decides the bar count and the shift
            // below.
            Int32 CurrRec = MaxIntradayRecords - 1;
            Int32 j = MaxIntradayRecords - 1;
            for (; j >= 0; j--)
            {
                // Slots at or past the end of DataArray stop the fill.
                if (j >= DataArray.Length)  break;
                try
                {
                    if (i < 0) break;
                    CurrRec = j;
                    CurrentDailyRecord = DailyData[i];
                    // This is the key of the newest record in the group; older records join this
                    // bar while their key matches it.
                    int BarTick = GetPeriodKey(CurrentDailyRecord.TradeDate, Period);
                    int NextBarTick = BarTick;
                    // After initialisation the adjustment is applied to CurrentDailyRecord, the
                    // working record read from DailyData, before its fields seed the bar.
                    if (IsInitialized)
                    {
                        ApplyCorpActToDailyRecord(ref CurrentDailyRecord);
                    }
                    DataArray[j].TradeDate = CurrentDailyRecord.TradeDate;
                    DataArray[j].Close = CurrentDailyRecord.Close;
                    DataArray[j].High = CurrentDailyRecord.High;
                    DataArray[j].Low = CurrentDailyRecord.Low;
                    // Qty starts at zero because the loop below adds every record of the group,
                    // including this first one.
                    DataArray[j].Qty = 0;

                    // Walks older records while they share the key. Open is overwritten on each
                    // pass, so it ends as the oldest record's open. Example, weekly: three days of
                    // one week merge, and the loop stops at a record whose serial divided by 7
                    // differs.
                    do
                    {
                        CurrentDailyRecord = DailyData[i];
                        if (IsInitialized)
                        {
                            ApplyCorpActToDailyRecord(ref CurrentDailyRecord);
                        }

                        DataArray[j].Open = CurrentDailyRecord.Open;

                        if (CurrentDailyRecord.High > DataArray[j].High)
                        {
                            DataArray[j].High = CurrentDailyRecord.High;
                        }
                        if (CurrentDailyRecord.Low < DataArray[j].Low)
                        {
                            DataArray[j].Low = CurrentDailyRecord.Low;
                        }
                        DataArray[j].Qty = DataArray[j].Qty + CurrentDailyRecord.Qty;

                        // i is decremented before the key check, so the record that ends the group
                        // is read again as the newest record of the next bar.
                        i--;
                        if (i >= 0)
                        {
                            NextBarTick = GetPeriodKey(DailyData[i].TradeDate, Period);
                        }
                    } while (i >= 0 && NextBarTick == BarTick);

                    // All records are consumed, and CurrRec already holds the slot of this last
                    // bar.
                    if (i < 0) break;
                }
                catch (Exception ex)
                {
                    // A failure is logged and the loop moves on to the next slot without ending
                    // the rebuild.
                    ex.Log();
                }
            }

            // Example: MaxIntradayRecords 500 with bars written to slots 499, 498 and 497 leaves
            // CurrRec at 497 and a count of 3.
            DataBarCnt = MaxIntradayRecords - CurrRec;

            // Moves slots CurrRec..MaxIntradayRecords-1 down to 0..count-1. The targets are lower
            // than the sources and the copy runs in ascending order, so no source slot is
            // overwritten before it is read.
            if (CurrRec != 0)
            {
                for (int Cnt = CurrRec; Cnt < MaxIntradayRecords; Cnt++)
                {
                    DataArray[Cnt - CurrRec].TradeDate = DataArray[Cnt].TradeDate;
                    DataArray[Cnt - CurrRec].Open = DataArray[Cnt].Open;
                    DataArray[Cnt - CurrRec].High = DataArray[Cnt].High;
                    DataArray[Cnt - CurrRec].Low = DataArray[Cnt].Low;
                    DataArray[Cnt - CurrRec].Close = DataArray[Cnt].Close;
                    DataArray[Cnt - CurrRec].Qty = DataArray[Cnt].Qty;
                }
            }
            UpdateLastBarFromToday();
            // Trimming happens after UpdateLastBarFromToday, so that call still sees the
            // full-length array.
            Array.Resize(ref DataArray, DataBarCnt);

            Studies[0].SName = 80;
            Studies[1].SName = 86;

            // The chart type is resolved again after the period change, because ChartStylebyEnum
            // depends on FChartPeriod and IDayBarSize and also reads the settings file.
            ChartType = ChartStylebyEnum(ChartType);

            // This is added after the resize, so DataBarCnt counts FMaxRHSBarTick slots beyond the
            // array's length, and FNextRHSBarTick points at the last of them.
            DataBarCnt = DataBarCnt + FMaxRHSBarTick;
            FNextRHSBarTick = DataBarCnt - 1;
            ResetVisibleRange();
        }
        /// <summary>
        /// Maps a stored chart-style number to a chart type, sets ChartType and returns it: 0 gives
        /// candlestick, 1 gives OHLC, and anything else a line chart. With period 'I' and
        /// IDayBarSize 0 the first two also give a line chart, since GetBarIndex then makes one bar
        /// per distinct time value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal chartTypes ChartStyle(int chartvalue)
        {
            if (chartvalue == 0)
            {
                if (IDayBarSize == 0 && FChartPeriod == 'I')
                {
                    ChartType = chartTypes.LineChart;
                }
                else
                {
                    ChartType = chartTypes.CandleStick;
                }
            }
            else if (chartvalue == 1)
            {
                if (IDayBarSize == 0 && FChartPeriod == 'I')
                {
                    ChartType = chartTypes.LineChart;
                }
                else
                {
                    ChartType = chartTypes.OHLC;
                }
            }
            else
            {
                ChartType = chartTypes.LineChart;
            }
            return ChartType;
        }
        /// <summary>
        /// Maps a stored volume-style number: 1 gives a bar chart and every other value a line
        /// chart. The result is stored in VolumeType and returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal volumeTypes VolumeStyle(int chartvalue)
        {
            if (chartvalue == 0)
            {
                VolumeType = volumeTypes.LineChart;
            }
            else if (chartvalue == 1)
            {
                VolumeType = volumeTypes.BarChart;
            }
            else
            {
                VolumeType = volumeTypes.LineChart;
            }
            return VolumeType;
        }
        /// <summary>
        /// Resolves the chart type from the requested value and the ChartType entry of the settings
        /// file, then applies the same rules as ChartStyle. The stored value wins only when it
        /// differs from the current ChartType; when it matches, the requested value is used.
        /// Example: current candlestick, stored 0 and requested OHLC gives OHLC, while current OHLC
        /// with stored 0 gives candlestick. A missing file or an unparsable value leaves the
        /// requested value in force.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal chartTypes ChartStylebyEnum(chartTypes chartvalue)
        {
            int Value;
            if (System.IO.File.Exists(BroadCastConverterObj.SettingPath + ChartNewResources.Settings))
            {
                IniFile ini = new IniFile(BroadCastConverterObj.SettingPath + ChartNewResources.Settings);
                if (int.TryParse(ini.IniReadValue(ChartNewResources.Chart, ChartNewResources.ChartType), out Value))
                {
                    // ChartType is read before ChartStyle runs, so the comparison is against the
                    // old value even though ChartStyle overwrites it.
                    if (ChartType != ChartStyle(Value))
                    {
                        chartvalue = ChartStyle(Value);
                    }
                }
            }

            if (chartvalue == chartTypes.CandleStick)
            {
                if (IDayBarSize == 0 && FChartPeriod == 'I')
                {
                    ChartType = chartTypes.LineChart;
                }
                else
                {
                    ChartType = chartTypes.CandleStick;
                }
            }
            else if (chartvalue == chartTypes.OHLC)
            {
                if (IDayBarSize == 0 && FChartPeriod == 'I')
                {
                    ChartType = chartTypes.LineChart;
                }
                else
                {
                    ChartType = chartTypes.OHLC;
                }
            }
            else
            {
                ChartType = chartTypes.LineChart;
            }
            return ChartType;
        }
        /// <summary>
        /// Resolves the volume type like ChartStylebyEnum, except that a settings file without a
        /// VolumeType key forces the line chart. Without the file, the requested value is used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal volumeTypes VolumeStylebyEnum(volumeTypes chartvalue)
        {
            if (System.IO.File.Exists(BroadCastConverterObj.SettingPath + ChartNewResources.Settings))
            {
                int Value;
                IniFile ini = new IniFile(BroadCastConverterObj.SettingPath + ChartNewResources.Settings);
                if (ini.KeyExists(ChartNewResources.Chart, ChartNewResources.VolumeType))
                {
                    if (int.TryParse(ini.IniReadValue(ChartNewResources.Chart, ChartNewResources.VolumeType), out Value))
                    {
                        if (VolumeType != VolumeStyle(Value))
                        {
                            chartvalue = VolumeStyle(Value);
                        }
                    }
                }
                else
                {
                    chartvalue = volumeTypes.LineChart;
                }
            }
            if (chartvalue == volumeTypes.BarChart)
            {
                VolumeType = volumeTypes.BarChart;
            }
            else if (chartvalue == volumeTypes.LineChart)
            {
                VolumeType = volumeTypes.LineChart;
            }
            else
            {
                VolumeType = volumeTypes.LineChart;
            }
            return VolumeType;
        }
        /// <summary>
        /// Scales one daily record for each corporate action dated after it, other than type 'R'.
        /// Prices are multiplied by a factor, and Qty is divided by it and truncated. The factors
        /// are OldQty/(OldQty+NewQty) for 'B' and 'M', OldQty/NewQty for 'S', and the stored Factor
        /// for 'D'. Several later actions compound. Example: a bonus with OldQty 1 and NewQty 1
        /// gives 0.5, turning Close 200 into 100 and Qty 1000 into 2000.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyCorpActToDailyRecord(ref CommonTypes.EOD.TEODDataReplyRecord a)
        {
            Int32 CorpActCnt = CorpActions.Length;
            Single factor = 0;
            if (CorpActCnt == 0) return;
            for (int i = 0; i < CorpActCnt; i++)
            {
                // Only records strictly before the action date are adjusted, so a record on the
                // action date keeps its values. TradeDate and CADate are compared directly, in the
                // same day-serial scale.
                if (CorpActions[i].CAType != 'R' && a.TradeDate < CorpActions[i].CADate)
                {
                    if (CorpActions[i].CAType == 'B')
                    {
                        //bonus
                        factor = (Single)Convert.ToDecimal(CorpActions[i].OldQty) / (CorpActions[i].OldQty + CorpActions[i].NewQty);
                    }
                    else if (CorpActions[i].CAType == 'S')
                    {
                        //split or sub division
                        factor = (Single)Convert.ToDecimal(CorpActions[i].OldQty) / CorpActions[i].NewQty;
                    }
                    else if (CorpActions[i].CAType == 'M')
                    {
                        // A merger uses the same formula as a bonus. Example: OldQty 2 and NewQty
                        // 3 give 0.4.
                        factor = (Single)Convert.ToDecimal(CorpActions[i].OldQty) / (CorpActions[i].OldQty + CorpActions[i].NewQty);
                    }
                    else if (CorpActions[i].CAType == 'D')
                    {
                        //dividend
                        factor = CorpActions[i].Factor;
                    }
                    if (float.IsNaN(factor))
                    {
                        factor = CorpActions[i].Factor;
                    }

                    a.Open = a.Open * factor;
                    a.High = a.High * factor;
                    a.Low = a.Low * factor;
                    a.Close = a.Close * factor;
                    // Quantity moves opposite to price, so with factor 0.2 a Qty of 100 becomes
                    // 500.
                    a.Qty = Convert.ToInt32(Math.Truncate(a.Qty / factor));
                }
            }
        }
        /// <summary>
        /// Intraday counterpart of ApplyCorpActToDailyRecord, with the same factors and type
        /// filter. Each action date is first converted to the seconds scale of the intraday
        /// TradeDate before the comparison.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyCorpActToIntradayRecord(ref CommonTypes.EOD.TEODIntraDayReply a)
        {
            Int32 CorpActCnt = CorpActions.Length;
            Int32 CADate;
            Single factor = 0;
            if (CorpActCnt == 0) return;
            for (int i = 0; i < CorpActCnt; i++)
            {
                if (CorpActions[i].CAType != 'R')
                {
                    // CADate is a day serial; FromOADate and ToTotalSeconds turn it into seconds,
                    // so any trade timestamp earlier than that moment is adjusted.
                    CADate = Convert.ToInt32(DateTime.FromOADate(CorpActions[i].CADate).ToTotalSeconds());
                    if (a.TradeDate < CADate)
                    {
                        if (CorpActions[i].CAType == 'B')
                        {
                            //bonus
                            factor = (Single)Convert.ToDecimal(CorpActions[i].OldQty) / (CorpActions[i].OldQty + CorpActions[i].NewQty);
                        }
                        else if (CorpActions[i].CAType == 'S')
                        {
                            //split or sub division
                            factor = (Single)Convert.ToDecimal(CorpActions[i].OldQty) / CorpActions[i].NewQty;
                        }
                        else if (CorpActions[i].CAType == 'M')
                        {
                            //merger
                            factor = (Single)Convert.ToDecimal(CorpActions[i].OldQty) / (CorpActions[i].OldQty + CorpActions[i].NewQty);
                        }
                        else if (CorpActions[i].CAType == 'D')
                        {
                            //dividend
                            factor = CorpActions[i].Factor;
                        }

                        if (float.IsNaN(factor))
                        {
                            factor = CorpActions[i].Factor;
                        }
                        a.Open = a.Open * factor;
                        a.High = a.High * factor;
                        a.Low = a.Low * factor;
                        a.Close = a.Close * factor;
                        a.Qty = Convert.ToInt32(Math.Truncate(a.Qty / factor));
                    }
                }
            }
        }
        /// <summary>
        /// Adjusts a chart bar with each action's stored Factor, whatever the action's type, for
        /// actions dated after the bar. Unlike the two methods above, it skips dividends ('D')
        /// rather than type 'R'.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyCorpActToChartRecord(ref ChartRecord a)
        {
            Int32 CorpActCnt = CorpActions.Length;
            if (CorpActCnt == 0) return;
            for (int i = 0; i < CorpActCnt; i++)
            {
                if (CorpActions[i].CAType != 'D' && a.TradeDate < CorpActions[i].CADate)
                {
                    a.Open = a.Open * CorpActions[i].Factor;
                    a.High = a.High * CorpActions[i].Factor;
                    a.Low = a.Low * CorpActions[i].Factor;
                    a.Close = a.Close * CorpActions[i].Factor;
                    // Example: Factor 0.5 turns High 300 into 150 and Qty 40 into 80.
                    a.Qty = Convert.ToInt32(Math.Truncate(a.Qty / CorpActions[i].Factor));
                }
            }
        }
        /// <summary>
        /// Turns a day serial into a key that is equal for all days of the same period, so
        /// ChangeDailyPeriodicity can group consecutive records by comparing keys. An unknown
        /// period gives 0 for every date, which merges all records into one bar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetPeriodKey(UInt16 TickValue, char BarPeriod)
        {
            int BarTick = 0;
            if (BarPeriod == 'D')
            {
                BarTick = TickValue;
            }
            else if (BarPeriod == 'W')
            {
                // Serial 0 is 30 December 1899, a Saturday, so serial / 7 groups weeks running
                // from Saturday to Friday. Example: serials 44996 to 45002 all give 6428.
                BarTick = TickValue / 7;
            }
            else if (BarPeriod == 'M')
            {
                DateTime dt = DateTime.FromOADate(TickValue);
                // Example: May 2023 gives 2023 * 12 + 5 = 24281.
                BarTick = dt.Year * 12 + dt.Month;
            }
            else if (BarPeriod == 'Q')
            {
                DateTime dt = DateTime.FromOADate(TickValue);
                // Months 1-3 add 0, months 4-6 add 1, and so on. Example: May 2023 gives 8092 + 1
                // = 8093.
                BarTick = dt.Year * 4 + Convert.ToInt32(Math.Truncate((dt.Month - 1) / 3F));
            }
            else if (BarPeriod == 'H')
            {
                DateTime dt = DateTime.FromOADate(TickValue);
                // The first half-year adds 0 and the second adds 1. Example: May 2023 gives 4046.
                BarTick = dt.Year * 2 + Convert.ToInt32(Math.Truncate((dt.Month - 1) / 6F));
            }
            else if (BarPeriod == 'Y')
            {
                DateTime dt = DateTime.FromOADate(TickValue);
                BarTick = dt.Year;
            }
            return BarTick;
        }
        /// <summary>
        /// Turns a timestamp in seconds into the bar number of its time of day; with IDayBarSize 0
        /// the value passes through unchanged. Example: time of day 36000, StartTime 33300 and
        /// IDayBarSize 300 give (36000 - 33300) / 300 = 9. Only the time of day is used, so the
        /// same clock time on different days gives the same number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetBarIndex(int TickValue)
        {
            if (IDayBarSize > 0)
            {
                int StartTime = this.MarketTimings[this.FExchPos].StartTime;
                TickValue = (TickValue % 86400);
                TickValue = TickValue - StartTime;
                TickValue = TickValue / IDayBarSize;
            }
            return TickValue;
        }
        /// <summary>
        /// Asks bcObj to shortlist corporate actions for the category and scrip, then copies
        /// bcObj.CorpActSel element by element into a new CorpActions array. CorpActions is reset
        /// to an empty array first, so with no actions the Apply methods return at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadCorpActs(char cacategory, int cescIdScrip)
        {
            bcObj.ShortListCorpAct(cacategory, cescIdScrip);
            CorpActions = new CommonTypes.EOD.TEODCorpActReplyRecord[0];
            Int32 CorpActCnt = bcObj.CorpActSel.Length;
            if (CorpActCnt == 0) return;
            CorpActions = new CommonTypes.EOD.TEODCorpActReplyRecord[CorpActCnt];
            for (int i = 0; i < CorpActCnt; i++)
            {
                CorpActions[i] = bcObj.CorpActSel[i];
            }
        }
        /// <summary>
        /// Reads the EOD file for the period and segment into DailyData, one fixed-size record at a
        /// time and without adjustment. A missing file returns early and leaves DailyData and
        /// loadedRecordCount as they were.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadDailyData(char ReqPeriod, int ExchSeg)
        {
            string fName = IntellectExtensions.MakeEODFileName(ReqPeriod, ExchSeg);

            if (!System.IO.File.Exists(fName)) return;

            // The record size comes from the marshalled size of CurrentDailyRecord, so the file
            // layout must match TEODDataReplyRecord exactly.
            byte[] bytData1 = new byte[System.Runtime.InteropServices.Marshal.SizeOf(CurrentDailyRecord)];
            System.IO.FileStream FS1 = new System.IO.FileStream(fName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
            System.IO.BinaryReader R2 = new System.IO.BinaryReader(FS1);

            // The record count is the file length divided by the struct size. Trailing bytes that
            // don't fill a whole record are ignored. The count is kept in loadedRecordCount, which
            // ChangeDailyPeriodicity later uses as its starting point.
            loadedRecordCount = Convert.ToInt32(FS1.Length / bytData1.Length);
            DailyData = new CommonTypes.EOD.TEODDataReplyRecord[loadedRecordCount];
            for (int i = 0; i < loadedRecordCount; i++)
            {
                R2.Read(bytData1, 0, bytData1.Length);
                CommonTypes.EOD.TEODDataReplyRecord tempRecord;
                tempRecord = bytData1.ToStructure<CommonTypes.EOD.TEODDataReplyRecord>();
                DailyData[i] = tempRecord;
            }
            // The reader is closed before the stream it wraps.
            R2.Close();
            FS1.Close();
        }
        /// <summary>
        /// Same read as LoadDailyData, but each record passes through ApplyCorpActToDailyRecord as
        /// it is loaded. CorpActions must therefore be set, as LoadCorpActs does, before this is
        /// called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadAdjustedDailyData(char ReqPeriod, int ExchSeg)
        {
            string fname = IntellectExtensions.MakeEODFileName(ReqPeriod, ExchSeg);
            if (!System.IO.File.Exists(fname)) return;
            byte[] bytData1 = new byte[System.Runtime.InteropServices.Marshal.SizeOf(CurrentDailyRecord)];
            System.IO.FileStream FS1 = new System.IO.FileStream(fname, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
            System.IO.BinaryReader R2 = new System.IO.BinaryReader(FS1);
            loadedRecordCount = Convert.ToInt32(FS1.Length / bytData1.Length);
            DailyData = new CommonTypes.EOD.TEODDataReplyRecord[loadedRecordCount];
            for (int i = 0; i < loadedRecordCount; i++)
            {
                R2.Read(bytData1, 0, bytData1.Length);
                CommonTypes.EOD.TEODDataReplyRecord tempRecord;
                tempRecord = bytData1.ToStructure<CommonTypes.EOD.TEODDataReplyRecord>();
                ApplyCorpActToDailyRecord(ref tempRecord);
                DailyData[i] = tempRecord;
            }
            R2.Close();
            FS1.Close();
        }
        /// <summary>
        /// Reads the intraday file for the period and segment into DailyDataIntra, using the
        /// marshalled size of TEODIntraDayReply for each record, without corporate-action
        /// adjustment. A missing file returns with nothing changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadIntradayData(char ReqPeriod, int ExchSeg)
        {
            string fname = IntellectExtensions.MakeIntradayFileName(ReqPeriod, ExchSeg);
            if (!System.IO.File.Exists(fname)) return;
            CommonTypes.EOD.TEODIntraDayReply structInfo = new CommonTypes.EOD.TEODIntraDayReply();
            byte[] bytData = new byte[System.Runtime.InteropServices.Marshal.SizeOf(structInfo)];
            System.IO.FileStream FS = new System.IO.FileStream(fname, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
            System.IO.BinaryReader R = new System.IO.BinaryReader(FS);
            loadedRecordCount = Convert.ToInt32(FS.Length / bytData.Length);
            // Intraday records go into DailyDataIntra, but the count still overwrites loadedRecordCount,
            // the same field the daily loaders use.
            DailyDataIntra = new CommonTypes.EOD.TEODIntraDayReply[loadedRecordCount];
            for (int i = 0; i < loadedRecordCount; i++)
            {
                R.Read(bytData, 0, bytData.Length);
                DailyDataIntra[i] = bytData.ToStructure<CommonTypes.EOD.TEODIntraDayReply>();
            }
            R.Close();
            FS.Close();
        }
        /// <summary>
        /// Draws date labels for the visible bars in the strip of PeriodDisplayHeight pixels at the
        /// bottom of panelMainForm. The first visible bar gets a full date plus a month initial.
        /// Each later bar gets a day number within the same month, a month initial at a month
        /// change, or a month initial and full date at a year change. Bars left of the last label's
        /// right edge are skipped so labels don't overlap, and any exception is swallowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawDateAxis(Graphics g)
        {
            try
            {
                // A null or empty array, or a FirstVisibleRecord outside it, leaves nothing to
                // draw.
                if (DataArray == null) return;
                if (DataArray.Length == 0) return;
                if (FirstVisibleRecord < 0) return;
                if (FirstVisibleRecord >= DataArray.Length) return;
                DateTime dt = DateTime.FromOADate(DataArray[FirstVisibleRecord].TradeDate);
                int MonthVal = dt.Month;
                int YearVal = dt.Year;
                DateTime tempDt2;
                int offSet = GetBarXPosition(FirstVisibleRecord);
                Size tempSize;
                int DateLocation = this.panelMainForm.Height - PeriodDisplayHeight;
                string chDate = dt.ToString(ChartNewResources.ddMMMyyyy);
                // Only the first character of the formatted month is kept, as a one-letter month
                // marker.
                string chMonth = dt.ToString(ChartNewResources.MMM).ToCharArray()[0].ToString();
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
                g.DrawLine(ChartPen, offSet, DateLocation, offSet, DateLocation + 3);
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
                g.DrawString(chDate + ChartConstants.space + chMonth, Constants.Font_ForeGround, ChartPen.Brush, offSet, DateLocation);
                tempSize = TextRenderer.MeasureText(ChartNewResources.ddMMMyyyy, Constants.Font_ForeGround) + TextRenderer.MeasureText(ChartConstants.space, Constants.Font_ForeGround) + TextRenderer.MeasureText(chMonth, Constants.Font_ForeGround);

                // LastVisibleRecord itself is not labelled, because the bound is exclusive.
                for (int i = FirstVisibleRecord + 1; i < LastVisibleRecord; i++)
                {
                    offSet = GetBarXPosition(i);
                    // tempSize.Width holds the right edge of the previous label. Example: a label
                    // at x 100 that is 25 wide sets the edge to 125, so a bar at x 118 gets no
                    // label.
                    if (offSet < tempSize.Width) continue;
                    tempDt2 = DateTime.FromOADate(DataArray[i].TradeDate);
                    if (MonthVal == tempDt2.Month && YearVal == tempDt2.Year)
                    {
                        string day = (tempDt2.Day).ToString(ChartConstants.d2);
                        g.DrawLine(ChartPen, offSet, DateLocation, offSet, DateLocation + 3);
                        g.DrawString(day, Constants.Font_ForeGround, ChartPen.Brush, offSet, DateLocation);
                        tempSize = TextRenderer.MeasureText(day, Constants.Font_ForeGround);
                        tempSize.Width = offSet + tempSize.Width;
                    }
                    // A year change takes precedence over a month change and draws no tick mark.
                    if (YearVal != tempDt2.Year)
                    {
                        string Day = tempDt2.ToString(ChartNewResources.MMM).ToCharArray()[0].ToString();
                        chDate = tempDt2.ToString(ChartNewResources.ddMMMyyyy);
                        g.DrawString(Day + ChartConstants.space + chDate, Constants.Font_ForeGround, ChartPen.Brush, offSet, DateLocation);
                        tempSize = TextRenderer.MeasureText(ChartNewResources.ddMMMyyyy, Constants.Font_ForeGround) + TextRenderer.MeasureText(ChartConstants.space, Constants.Font_ForeGround) + TextRenderer.MeasureText(chMonth, Constants.Font_ForeGround);
                        tempSize.Width = offSet + tempSize.Width;
                    }
                    else if (MonthVal != tempDt2.Month)
                    {
                        string str = tempDt2.ToString(ChartNewResources.MMM).ToCharArray()[0].ToString();
                        g.DrawLine(ChartPen, offSet, DateLocation, offSet, DateLocation + 3);
                        g.DrawString(str, Constants.Font_ForeGround, ChartPen.Brush, offSet, DateLocation);
                        tempSize = TextRenderer.MeasureText(str, Constants.Font_ForeGround);
                        tempSize.Width = offSet + tempSize.Width;
                    }

                    // This is updated only for bars not skipped by the overlap test, so a month
                    // change hidden under a label is reported at the next bar that has room.
                    MonthVal = tempDt2.Month;
                    YearVal = tempDt2.Year;
                }
            }
            catch(Exception)
            {
                
            }
        }
        /// <summary>
        /// Sends each index code whose setting has ShowIndexOnChart to
        /// SendScripCodeToIQSIfSelective with true, using the exchange at that setting's ExchPos.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SubscribeIndexCodes()
        {
            for (int i = 0; i < Constants.IndicesSetiings.Length; i++)
            {
                if (Constants.IndicesSetiings[i].ShowIndexOnChart)
                {
                    this.bcObj.SendScripCodeToIQSIfSelective(this.bcObj.ExchData[Constants.IndicesSetiings[i].ExchPos].Exch, Constants.IndicesSetiings[i].IndexCode, true);
                }
            }
        }
        /// <summary>
        /// Mirror of SubscribeIndexCodes that passes false; it picks codes from the current
        /// settings, so settings changed between the two calls change which codes are sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UnsubscribeIndexCodes()
        {
            for (int i = 0; i < Constants.IndicesSetiings.Length; i++)
            {
                if (Constants.IndicesSetiings[i].ShowIndexOnChart)
                {
                    this.bcObj.SendScripCodeToIQSIfSelective(this.bcObj.ExchData[Constants.IndicesSetiings[i].ExchPos].Exch, Constants.IndicesSetiings[i].IndexCode, false);
                }
            }
        }
    }
}
