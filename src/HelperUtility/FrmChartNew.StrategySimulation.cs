/*
 * Simulates a long/short trading study over a range of chart bars and turns its signal series into
 * seven plotted series and a list of trade records. Before the loop, signal rows are turned into
 * 0/1 flags where the study's input settings ask for it, and the output arrays are allocated on
 * the study. Inside the loop all trade state lives in locals, and settings are read from
 * Studies[studyIndex].SRecord on every bar. On each bar the long side and then the short side take
 * a signal, close an opposite position, open a position once it is confirmed, and manage an open
 * one through break-even, trailing, target, fixed and indicator stops, exit signals, a holding
 * limit and time windows. Each entry appends to the StrategySignals field, each close rewrites
 * that last record, and the profit series tracks either a running money total or a per-trade
 * percent.
 */
using DevExpress.Utils;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WeifenLuo.WinFormsUI.Docking;
namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Walks the bars from the study's start bar to its end bar and simulates one position at a
        /// time, long or short, from the signal series. Any series argument may be null and then
        /// counts as absent. The stops array must still hold two slots (long, short), and rates
        /// needs at least two rows: row 0 is the entry rate and row 1 the exit rate. It fills seven
        /// output series, starting at firstSeries, and rebuilds StrategySignals with one record per
        /// trade. Some inputs are changed in place: signal rows are rewritten to 0/1 and the
        /// study's AddBreakEven setting can be switched off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SimulateStrategyTrades(int studyIndex, int firstSeries, float[][] longEntry, float[][] longConfirm, float[][] longExit, float[][] shortEntry, float[][] shortConfirm, float[][] shortExit, float[][] longFilter, float[][] shortFilter, float[][] stops, float[][] rates, float[] highs, float[] lows)
        {
            // Output series slots and the bar range. The seven series indexes are fixed offsets
            // from firstSeries, and firstBar and lastBar bound the walk; all of them are set
            // before the loop starts.
            int entrySeries, exitSeries, stopSeries, targetSeries, profitSeries, quantitySeries, stopLossSeries, firstBar, lastBar;
            // Row index into each signal array, picked from the study's input settings below; -1
            // means the series is absent. A setting above 1 is collapsed to row 0 once that row
            // has been rewritten to 0/1.
            int longEntryInput = -1;
            int longConfirmInput = -1;
            int longExitInput = -1;
            int longFilterInput = -1;
            int shortEntryInput = -1;
            int shortConfirmInput = -1;
            int shortExitInput = -1;
            int shortFilterInput = -1;
            // Working copies of the re-entry reference bar. They start from the signal bar and
            // move to the current bar whenever a re-entry step is passed.
            int longReentryBar = -1;
            int shortReentryBar = -1;
            // Bar of the latest entry signal per side, -1 when there is none or it has been
            // cleared. The re-entry check reads it; the filters, target closes and the closes that
            // honour a reset request set it back to -1.
            int longSignalBar = -1;
            int shortSignalBar = -1;
            // Index of the last record in StrategySignals, -1 before the first entry. The close
            // paths write StrategySignals[tradeIndex], so they rely on an entry having been booked
            // first.
            int tradeIndex = -1;
            // No* flags guard the reads of their series. A missing series switches its rule off
            // instead of being indexed.
            bool noLongEntry, noLongExit, noLongConfirm, noLongStop, noShortEntry, noShortExit, noShortConfirm, noShortStop;
            // Long signal flag. An entry signal or re-entry sets it, and it stays true while the
            // signal waits for confirmation and while the position is open, so the management
            // block tests it together with longOpen.
            bool longSignal = false;
            // longOpen and inLong both mark an open long. longOpen gates entry and management,
            // while inLong is what the short side, re-entry and the time gates test. A
            // target-trend hold sets both back to true after a target close.
            bool longOpen = false;
            // Long exit flags are set during management and acted on later in the same bar. The
            // close blocks run in the order target, fixed stop, indicator stop, exit signal,
            // holding limit, and each block clears the flags that follow it, so the first flag
            // that was set decides the close.
            bool longExitHit = false;
            // Set on the bar whose high (low for a short) reaches the trail trigger. When
            // TrailStop is non-zero, the next managed bar moves the stop by the trail rule and
            // clears it.
            bool trailHit = false;
            bool stopHit = false;
            bool longIndicatorStopHit = false;
            // breakEvenReached is set when price reaches the break-even trigger. On the next
            // managed bar the stop moves and breakEvenApplied and breakEvenDone are set, so
            // break-even happens at most once per trade.
            bool breakEvenReached = false;
            bool breakEvenApplied = false;
            bool targetHit = false;
            // Whether the long indicator stop is checked on this bar. It is worked out again on
            // each managed bar from AddBreakEven, IgnoreIndicatorStop and breakEvenApplied.
            bool longUseIndicatorStop = false;
            // Whether the trail trigger is checked on this bar. With AddTrialStopAfterBreakeven it
            // stays false until break-even has been applied.
            bool trailAllowed = false;
            // Set when barsHeld reaches MaxHoldBars. It leads to a holding-limit close at the end
            // of that side's block unless an earlier close on the same bar has cleared it.
            bool maxBarsReached = false;
            bool shortSignal = false;
            bool shortOpen = false;
            bool shortExitHit = false;
            bool shortIndicatorStopHit = false;
            bool shortUseIndicatorStop = false;
            // Set by the re-entry check when the account is flat. It lets the next entry step open
            // a position without a fresh signal and without confirmation.
            bool longReentry = false;
            bool shortReentry = false;
            // Opposite signal held back by StopOppSignal. With RemAndApplyOppSignal 1 it is turned
            // back into a signal once that side has no open position. A pending long can also make
            // the loop repeat the bar after a short closes.
            bool shortReversePending = false;
            bool longReversePending = false;
            // When set, the end of the iteration steps bar back by one, so the loop runs the same
            // bar again.
            bool repeatBar = false;
            // Requests that the next close on that side reset its signal bar, which stops the
            // re-entry check from using that bar.
            bool clearShortSignal = false;
            bool clearLongSignal = false;
            // Bar where the position is booked: the signal bar plus EntryDelay, clamped to the
            // last rate. Risk, break-even and the fixed trail triggers are measured from
            // rates[0][entryBar].
            int entryBar = -1;
            // Bar of the latest close or pending exit, -1 before any. An exit signal or session
            // close puts it ExitDelay bars ahead, and the opposite-signal checks compare it with
            // the current bar.
            int exitBar = -1;
            int quantity = 0;
            // Counts consecutive entries made while runningProfit was below zero. An entry made
            // with runningProfit at or above zero resets it to 0.
            int losingStreak = 0;
            // Managed bars of the open trade. It is zeroed on every close and compared with
            // MaxHoldBars.
            int barsHeld = 0;
            // Current fixed stop of the open trade. Break-even, trailing and StopIncr move it, and
            // it is plotted in the stop series on every managed bar.
            float stopPrice = 0f;
            // Price the trail stop is measured from. It is recomputed as a trigger each managed
            // bar and replaced by the bar's extreme when that extreme reaches it.
            float trailLevel = 0f;
            float targetPrice = 0f;
            float breakEvenLevel = 0f;
            // Money value of the position at entry, plus running profit when AddPL is 1. Every
            // percent profit divides by it, so a zero quantity without AddPL makes those
            // percentages NaN rather than throwing.
            float positionValue = 0f;
            float entryPrice = 0f;
            float tradeProfit = 0f;
            // Realised money profit across closed trades, net of costs. It changes only in the
            // money branches (ProfitType not 1), so in percent mode it stays 0, AddPL adds nothing
            // and losingStreak never grows.
            float runningProfit = 0f;
            float tradeProfitPercent = 0f;
            float slippage = 0f;
            // Exit fill after slippage. Only the exit-signal and holding-limit closes use it.
            float exitPrice = 0f;
            // Round-trip cost of the current trade: RoundTripCost percent of positionValue, so
            // 10,000 at 0.1 gives 10. It is subtracted in the profit series from the entry bar on.
            float tradeCost = 0f;
            // Each run starts with no trade records, and the array grows by one per entry.
            StrategySignals = new StrategySignalRecords[0];
            float barHigh, barLow;
            // One unit of risk per share for the open trade. The break-even trigger and the
            // break-even stop are multiples of it, and it is recomputed on each managed bar.
            float riskAmount = 0f;
            // Stop level that break-even builds on. It is taken from the entry-bar stops when the
            // break-even trigger is reached.
            float breakEvenBase = 0f;
            // inShort mirrors inLong for the short side and is what the long side tests to find an
            // open short.
            bool inShort = false;
            bool inLong = false;
            // Resource text of the latest close kind. The flat-bar profit step compares it with
            // the target-close text to spot a target-trend hold.
            string lastExitKind = "";
            // Ratcheting indicator stop of the open trade, 0 until it is first read. Longs only
            // raise it and shorts only lower it, and every close resets it except a target close
            // that starts a trend hold.
            float indicatorStop = 0f;
            // Base for trail triggers in the risk-unit stop types. It starts at the fill and moves
            // to the entry-rate row of each bar where the trigger is reached.
            float trailBase = 0f;
            // Marks that a signal for this side arrived while the other side was open. A pending
            // reversal is kept only while this is set.
            bool longOppositeActive = false;
            bool shortOppositeActive = false;
            DateTime barTime;
            // Set in TrailTillBe mode once the previous bar's stop reaches the entry rate. From
            // then on the trail level and the trailing step stay where they are.
            bool trailLocked = false;
            // True when the current bar falls inside the study's ignore window. Opposite-signal
            // closes are not taken while it holds.
            bool inIgnoredTime = false;
            bool breakEvenDone = false;
            bool hasLongFilter = false;
            bool hasShortFilter = false;
            // Shared by both filters. If either filter setting is above 2, both filters read row 0
            // as a price level instead of a 0/1 flag.
            bool filtersArePrices = false;
            // Set when a target is hit with Target_Trend 1. The record is closed at the target,
            // but the position keeps running without a target until a stop or exit ends it.
            bool longTrendHold = false;
            bool shortTrendHold = false;
            // Cleared when a stop or exit fires during a target-trend hold. The close then only
            // resets state and books no profit and writes no record, because the trade was already
            // booked at the target.
            bool longExitAllowed = true;
            bool shortExitAllowed = true;

            // Each signal input follows one pattern. A setting of 0 or 1 uses that row as it is,
            // and only an exact 1 there counts as a signal. A setting above 1 uses row 0 and
            // rewrites every non-zero value to 1, so a value series becomes a flag series; row 0
            // of {0, 2.5, -1} becomes {0, 1, 1}.
            if (longEntry == null)
            {
                noLongEntry = true;
            }
            else
            {
                noLongEntry = false;
                longEntryInput = Studies[studyIndex].InputRec.Input1;
                if (longEntryInput > 1)
                {
                    longEntryInput = 0;
                    for (int index = 0; index < longEntry[longEntryInput].Length; index++)
                    {
                        if (longEntry[longEntryInput][index] != 0f)
                        {
                            longEntry[longEntryInput][index] = 1f;
                        }
                    }
                }
            }

            // Long confirmation uses Input3 and the same row rules as the entry.
            if (longConfirm == null)
            {
                noLongConfirm = true;
            }
            else
            {
                noLongConfirm = false;
                longConfirmInput = Studies[studyIndex].InputRec.Input3;
                if (longConfirmInput > 1)
                {
                    longConfirmInput = 0;
                    for (int index = 0; index < longConfirm[longConfirmInput].Length; index++)
                    {
                        if (longConfirm[longConfirmInput][index] != 0f)
                        {
                            longConfirm[longConfirmInput][index] = 1f;
                        }
                    }
                }
            }

            // Long exit signals use Input5.
            if (longExit == null)
            {
                noLongExit = true;
            }
            else
            {
                noLongExit = false;
                longExitInput = Studies[studyIndex].InputRec.Input5;
                if (longExitInput > 1)
                {
                    longExitInput = 0;
                    for (int index = 0; index < longExit[longExitInput].Length; index++)
                    {
                        if (longExit[longExitInput][index] != 0f)
                        {
                            longExit[longExitInput][index] = 1f;
                        }
                    }
                }
            }

            // stops[0] is the long indicator-stop series. When it is present, any bar where it
            // reads 0 is skipped by the loop.
            noLongStop = stops[0] == null;

            // The short entry, confirmation and exit read Input8, Input10 and Input12 in the same
            // way.
            if (shortEntry == null)
            {
                noShortEntry = true;
            }
            else
            {
                noShortEntry = false;
                shortEntryInput = Studies[studyIndex].InputRec.Input8;
                if (shortEntryInput > 1)
                {
                    shortEntryInput = 0;
                    for (int index = 0; index < shortEntry[shortEntryInput].Length; index++)
                    {
                        if (shortEntry[shortEntryInput][index] != 0f)
                        {
                            shortEntry[shortEntryInput][index] = 1f;
                        }
                    }
                }
            }

            if (shortConfirm == null)
            {
                noShortConfirm = true;
            }
            else
            {
                noShortConfirm = false;
                shortConfirmInput = Studies[studyIndex].InputRec.Input10;
                if (shortConfirmInput > 1)
                {
                    shortConfirmInput = 0;
                    for (int index = 0; index < shortConfirm[shortConfirmInput].Length; index++)
                    {
                        if (shortConfirm[shortConfirmInput][index] != 0f)
                        {
                            shortConfirm[shortConfirmInput][index] = 1f;
                        }
                    }
                }
            }

            if (shortExit == null)
            {
                noShortExit = true;
            }
            else
            {
                noShortExit = false;
                shortExitInput = Studies[studyIndex].InputRec.Input12;
                if (shortExitInput > 1)
                {
                    shortExitInput = 0;
                    for (int index = 0; index < shortExit[shortExitInput].Length; index++)
                    {
                        if (shortExit[shortExitInput][index] != 0f)
                        {
                            shortExit[shortExitInput][index] = 1f;
                        }
                    }
                }
            }

            // stops[1] is the short indicator-stop series, above price for an open short.
            noShortStop = stops[1] == null;

            // Filters have three modes, set by Input19 (Input20 for the short filter). 0 or 1
            // picks a flag row as it is, 2 normalises row 0 to flags, and any value above 2 reads
            // row 0 as a price level and sets the shared price flag.
            if (longFilter == null)
            {
                hasLongFilter = false;
            }
            else
            {
                hasLongFilter = true;
                longFilterInput = Studies[studyIndex].InputRec.Input19;
                if (longFilterInput > 1)
                {
                    if (longFilterInput > 2)
                    {
                        longFilterInput = 0;
                        filtersArePrices = true;
                    }
                    else
                    {
                        longFilterInput = 0;
                        for (int index = 0; index < longFilter[longFilterInput].Length; index++)
                        {
                            if (longFilter[longFilterInput][index] != 0f)
                            {
                                longFilter[longFilterInput][index] = 1f;
                            }
                        }
                    }
                }
            }

            // Same rules as the long filter. Its price mode also switches the long filter to
            // prices, because the flag is shared.
            if (shortFilter == null)
            {
                hasShortFilter = false;
            }
            else
            {
                hasShortFilter = true;
                shortFilterInput = Studies[studyIndex].InputRec.Input20;
                if (shortFilterInput > 1)
                {
                    if (shortFilterInput > 2)
                    {
                        shortFilterInput = 0;
                        filtersArePrices = true;
                    }
                    else
                    {
                        shortFilterInput = 0;
                        for (int index = 0; index < shortFilter[shortFilterInput].Length; index++)
                        {
                            if (shortFilter[shortFilterInput][index] != 0f)
                            {
                                shortFilter[shortFilterInput][index] = 1f;
                            }
                        }
                    }
                }
            }

            // The outputs are seven consecutive study series starting at firstSeries: exit, entry,
            // stop, target, profit, quantity and stop-loss.
            exitSeries = firstSeries;
            entrySeries = firstSeries + 1;
            stopSeries = firstSeries + 2;
            targetSeries = firstSeries + 3;
            profitSeries = firstSeries + 4;
            quantitySeries = firstSeries + 5;
            stopLossSeries = firstSeries + 6;
            // series refers to the study's own series array, so writes through it land on the
            // study.
            var series = StudyArrRec[studyIndex].StudyArr2;
            // Fresh zero-filled arrays sized to the rate rows. Any bar the loop doesn't write
            // stays 0, and the early returns below leave all seven series at zero.
            series[exitSeries].Data = new float[rates[0].Length];
            series[entrySeries].Data = new float[rates[0].Length];
            series[stopSeries].Data = new float[rates[0].Length];
            series[targetSeries].Data = new float[rates[0].Length];
            series[profitSeries].Data = new float[rates[0].Length];
            series[quantitySeries].Data = new float[rates[0].Length];
            series[stopLossSeries].Data = new float[rates[0].Length];
            // Bar range from the study's start and end bars, offset by FNextRHSBarTick.
            // FNextRHSBarTick 5, StartBar 10 and EndBar 200 give firstBar 16 and lastBar |5 - 200
            // + 1| = 194, so bars 16 to 193 are walked.
            firstBar = FNextRHSBarTick + Studies[studyIndex].SRecord.StartBar + 1;
            lastBar = Math.Abs(FNextRHSBarTick - Studies[studyIndex].SRecord.EndBar + 1);
            // A negative start is moved to 1, not 0, because the management steps read bar - 1.
            if (firstBar < 0)
            {
                firstBar = 1;
            }

            if (lastBar < 0)
            {
                return;
            }

            // The run ends with zeroed series and no records when the range doesn't fit the rate
            // rows. A lastBar equal to the length is accepted, because the loop stops before it.
            if (firstBar > rates[0].Length)
            {
                return;
            }

            if (lastBar > rates[0].Length)
            {
                return;
            }

            // Any exception in the loop, such as an index pushed past the arrays by ExitDelay, is
            // logged and ends the simulation. Series values and trade records
            // written up to that bar are kept.
            try
            {
                // Within a bar the steps run in order: skip checks, filters, re-entry, the
                // calendar and loss-streak skips, the long side, the short side and the flat-bar
                // profit. A continue anywhere skips the rest of the bar, including the flat profit
                // write and the repeat step.
                for (int bar = firstBar; bar < lastBar; bar++)
                {
                    // Bars where any of these three arrays holds 0 or less are skipped with no
                    // writes at all, so an open trade is not checked against them.
                    if (PriceLevels[bar] <= 0d || VolumeLevels[bar] <= 0d || IndicatorValues[bar] <= 0d)
                    {
                        continue;
                    }

                    // A bar where a present indicator-stop series reads 0 is skipped the same way,
                    // on either side.
                    if (!noLongStop && stops[0][bar] == 0d)
                    {
                        continue;
                    }

                    if (!noShortStop && stops[1][bar] == 0d)
                    {
                        continue;
                    }

                    // In price mode a non-zero filter level with the close below it forgets the
                    // long signal bar; in flag mode a 1 does the same. Resetting longSignalBar
                    // only affects the re-entry check, because entries are driven by longSignal.
                    if (hasLongFilter)
                    {
                        if (filtersArePrices)
                        {
                            if (longFilter[longFilterInput][bar] != 0d && DataArray[bar].Close < longFilter[longFilterInput][bar])
                            {
                                longSignalBar = -1;
                            }
                        }
                        else if (longFilter[longFilterInput][bar] == 1f)
                        {
                            longSignalBar = -1;
                        }
                    }

                    // Mirror for shorts: a close above the filter level, or a flag of 1, forgets
                    // the short signal bar.
                    if (hasShortFilter)
                    {
                        if (filtersArePrices)
                        {
                            if (shortFilter[shortFilterInput][bar] != 0d && DataArray[bar].Close > shortFilter[1][bar])
                            {
                                shortSignalBar = -1;
                            }
                        }
                        else if (shortFilter[shortFilterInput][bar] == 1f)
                        {
                            shortSignalBar = -1;
                        }
                    }

                    // Long re-entry works after a signal while no long exit signal is pending.
                    // RsReentry 1 reads ReentryRate as a price step, otherwise as a percent of the
                    // reference rate. When the entry rate climbs past the step, the reference
                    // moves to this bar, so the next re-entry needs a fresh climb, and a flat
                    // account gets a re-entry. Reference 100 with ReentryRate 2 percent passes
                    // above 102.
                    if (Studies[studyIndex].SRecord.reentry == 1 && !longExitHit && longSignalBar >= 0)
                    {
                        float longReentryPrice = rates[0][longSignalBar];
                        longReentryBar = longSignalBar;
                        if (Studies[studyIndex].SRecord.RsReentry == 1)
                        {
                            // A zero reference rate counts as passed straight away.
                            if (rates[0][bar] > longReentryPrice + Studies[studyIndex].SRecord.ReentryRate || longReentryPrice == 0f)
                            {
                                longReentryBar = bar;
                                longReentryPrice = rates[0][longReentryBar];
                                longSignalBar = longReentryBar;
                                if (!inLong && !inShort)
                                {
                                    longSignal = true;
                                    longReentry = true;
                                }
                            }
                        }
                        else if (rates[0][bar] > longReentryPrice + Studies[studyIndex].SRecord.ReentryRate * longReentryPrice / 100f || longReentryPrice == 0f)
                        {
                            longReentryBar = bar;
                            longReentryPrice = rates[0][longReentryBar];
                            longSignalBar = longReentryBar;
                            if (!inLong && !inShort)
                            {
                                longSignal = true;
                                longReentry = true;
                            }
                        }
                    }

                    // Short re-entry mirrors the long one and passes when the rate falls below the
                    // reference by the step. A zero reference rate has no special case on this
                    // side.
                    if (Studies[studyIndex].SRecord.reentry == 1 && !shortExitHit && shortSignalBar >= 0)
                    {
                        float shortReentryPrice = rates[0][shortSignalBar];
                        shortReentryBar = shortSignalBar;
                        if (Studies[studyIndex].SRecord.RsReentry == 1)
                        {
                            if (rates[0][bar] < shortReentryPrice - Studies[studyIndex].SRecord.ReentryRate)
                            {
                                shortReentryBar = bar;
                                shortReentryPrice = rates[0][shortReentryBar];
                                shortSignalBar = shortReentryBar;
                                if (!inLong && !inShort)
                                {
                                    shortSignal = true;
                                    shortReentry = true;
                                }
                            }
                        }
                        else if (rates[0][bar] < shortReentryPrice - Studies[studyIndex].SRecord.ReentryRate * shortReentryPrice / 100f)
                        {
                            shortReentryBar = bar;
                            shortReentryPrice = rates[0][shortReentryBar];
                            shortSignalBar = shortReentryBar;
                            if (!inLong && !inShort)
                            {
                                shortSignal = true;
                                shortReentry = true;
                            }
                        }
                    }

                    // IgnoreSat drops Saturday bars completely, even while a position is open.
                    if (Studies[studyIndex].SRecord.IgnoreSat == 1)
                    {
                        DateTime barDate;
                        // These period codes store OLE Automation dates; other periods go through
                        // IntellectExtensions.ToDateTime.
                        if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' || FChartPeriod == 'H' || FChartPeriod == 'Y')
                        {
                            barDate = DateTime.FromOADate((double)DataArray[bar].TradeDate);
                        }
                        else
                        {
                            barDate = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                        }

                        if (barDate.DayOfWeek == DayOfWeek.Saturday)
                        {
                            continue;
                        }
                    }

                    // Once losingStreak equals StopAfterLossTradesVal, every later bar is skipped,
                    // because the streak only changes at an entry. A value of 0 matches the
                    // starting streak and skips the whole range, and in percent mode a value above
                    // 0 is never reached.
                    if (Studies[studyIndex].SRecord.StopAfterLossTrades == 1 && losingStreak == Studies[studyIndex].SRecord.StopAfterLossTradesVal)
                    {
                        continue;
                    }

                    // The ignore window is worked out only on period '7' charts and includes both
                    // ends. It compares times of day, so a window whose start is later than its
                    // end matches no bar. With IgnorebetweenTime 1 on other periods the flag stays
                    // false.
                    if (Studies[studyIndex].SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                    {
                        barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                        DateTime ignoreFrom = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweenfromTime);
                        DateTime ignoreTo = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweentoTime);
                        inIgnoredTime = barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay;
                    }
                    else if (Studies[studyIndex].SRecord.IgnorebetweenTime == 0)
                    {
                        inIgnoredTime = false;
                    }

                    // Long side. It is skipped when there is no long entry series, which also
                    // skips long management, so long positions exist only when that series is
                    // present.
                    if (!noLongEntry)
                    {
                        // A 1 raises the long signal and records its bar. Later bars without a 1
                        // do not clear it, so the signal can wait for confirmation.
                        if (longEntry[longEntryInput][bar] == 1f)
                        {
                            longSignal = true;
                            longSignalBar = bar;
                        }

                        // A long signal while long clears the short side's opposite flag; a long
                        // signal while short marks the long as arriving against the open short.
                        if (inLong & longSignal)
                        {
                            shortOppositeActive = false;
                        }

                        if (inShort & longSignal)
                        {
                            longOppositeActive = true;
                        }

                        // With StopOppSignal 1, a long signal on the bar of the latest close is
                        // held back as pending, and the short side is asked to reset its signal
                        // bar on its next close.
                        if (exitBar > -1 && Studies[studyIndex].SRecord.StopOppSignal == 1 && longSignal && exitBar == bar)
                        {
                            longSignal = false;
                            longReversePending = true;
                            clearShortSignal = true;
                            clearLongSignal = false;
                        }

                        // With StopOppSignal 1, a long signal that arrives while short is held
                        // back in the same way instead of reversing straight away.
                        if ((longSignal & inShort) && Studies[studyIndex].SRecord.StopOppSignal == 1)
                        {
                            longSignal = false;
                            longReversePending = true;
                            clearShortSignal = true;
                            clearLongSignal = false;
                        }

                        // A pending long reversal is kept only while a long signal has been seen
                        // against a short.
                        if (!longOppositeActive)
                        {
                            longReversePending = false;
                        }

                        // With RemAndApplyOppSignal 1 and no open long, the held-back signal is
                        // restored at once. The short is then closed below and the long may open
                        // on this bar.
                        bool reapplyLong = !inLong && Studies[studyIndex].SRecord.RemAndApplyOppSignal == 1;
                        if (reapplyLong & longReversePending)
                        {
                            longSignal = true;
                            longReversePending = false;
                        }

                        // A long signal together with a short exit signal closes the short at the
                        // exit-rate row, outside the ignored window. Short profit is quantity ×
                        // (entry − exit): 10 units entered at 100 and closed at 97 give 30. In
                        // money mode the profit bar gets the new cumulative total after cost.
                        if (!noShortExit && (longSignal & inShort) && shortExit[shortExitInput][bar] == 1f && !inIgnoredTime)
                        {
                            exitBar = bar;
                            series[exitSeries].Data[exitBar] = rates[1][exitBar];
                            tradeProfit = quantity * (entryPrice - rates[1][exitBar]);
                            tradeProfitPercent = tradeProfit / positionValue * 100f;
                            // Percent mode plots this trade's return less RoundTripCost; money
                            // mode plots the account total after this trade's cost and carries it
                            // forward.
                            if (Studies[studyIndex].SRecord.ProfitType == 1)
                            {
                                series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                            }
                            else
                            {
                                series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                runningProfit = tradeProfit + runningProfit - tradeCost;
                            }

                            // The record's exit date and rate come from the bar's own data, while
                            // the profit used the exit-rate row.
                            StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                            StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                            StrategySignals[tradeIndex].Reason = CachedTextOne.ToCharArray();
                            StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextOne.Length;
                            StrategySignals[tradeIndex].EndBarofTrade = bar;
                            // The stop-loss at exit is this bar's stop-loss series value, or the
                            // previous bar's when the record reports CurrStopLoss as 0.
                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            if (StrategySignals[tradeIndex].CurrStopLoss == 0d)
                            {
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar - 1]);
                            }

                            // The trade's high and low are widened with this bar; a stored low of
                            // 0 or less counts as unset.
                            barHigh = DataArray[bar].High;
                            barLow = DataArray[bar].Low;
                            if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                            {
                                StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                            }

                            if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                            {
                                StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                            }

                            // Resets the short-side trade state so the next short starts clean.
                            // The long signal that caused the close stays set and can open a long
                            // further down this bar.
                            targetPrice = 0f;
                            indicatorStop = 0f;
                            inShort = false;
                            lastExitKind = StringResources.Strings.GetString(78110);
                            shortSignal = false;
                            shortOpen = false;
                            targetHit = false;
                            breakEvenApplied = false;
                            breakEvenReached = false;
                            breakEvenDone = false;
                            stopHit = false;
                            trailHit = false;
                            trailLocked = false;
                            trailBase = 0f;
                            maxBarsReached = false;
                            barsHeld = 0;
                            riskAmount = 0f;
                        }

                        // A long signal against an open short closes it at the exit-rate row when
                        // the bar is outside the ignored window. Inside the window the short stays
                        // open.
                        if (longSignal & inShort)
                        {
                            if (!noLongStop)
                            {
                                if (stops[0][bar] < DataArray[bar].Close)
                                {
                                    if (!inIgnoredTime)
                                    {
                                        exitBar = bar;
                                        series[exitSeries].Data[exitBar] = rates[1][exitBar];
                                        tradeProfit = quantity * (entryPrice - rates[1][exitBar]);
                                        tradeProfitPercent = tradeProfit / positionValue * 100f;
                                        if (Studies[studyIndex].SRecord.ProfitType == 1)
                                        {
                                            series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                            runningProfit = tradeProfit + runningProfit - tradeCost;
                                        }

                                        StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                        StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                                        StrategySignals[tradeIndex].Reason = CachedTextOne.ToCharArray();
                                        StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextOne.Length;
                                        StrategySignals[tradeIndex].EndBarofTrade = bar;
                                        StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                        if (StrategySignals[tradeIndex].CurrStopLoss == 0d)
                                        {
                                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar - 1]);
                                        }

                                        barHigh = DataArray[bar].High;
                                        barLow = DataArray[bar].Low;
                                        if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                                        {
                                            StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                                        }

                                        if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                                        {
                                            StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                                        }

                                        targetPrice = 0f;
                                        indicatorStop = 0f;
                                        inShort = false;
                                        lastExitKind = StringResources.Strings.GetString(78110);
                                        shortSignal = false;
                                        trailLocked = false;
                                        trailBase = 0f;
                                        shortOpen = false;
                                        targetHit = false;
                                        breakEvenApplied = false;
                                        breakEvenDone = false;
                                        breakEvenReached = false;
                                        stopHit = false;
                                        trailHit = false;
                                        maxBarsReached = false;
                                        barsHeld = 0;
                                        riskAmount = 0f;
                                    }
                                }
                                else if (!inIgnoredTime)
                                {
                                    exitBar = bar;
                                    series[exitSeries].Data[exitBar] = rates[1][exitBar];
                                    tradeProfit = quantity * (entryPrice - rates[1][exitBar]);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                                    StrategySignals[tradeIndex].Reason = CachedTextOne.ToCharArray();
                                    StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextOne.Length;
                                    StrategySignals[tradeIndex].EndBarofTrade = bar;
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                    if (StrategySignals[tradeIndex].CurrStopLoss == 0d)
                                    {
                                        StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar - 1]);
                                    }

                                    barHigh = DataArray[bar].High;
                                    barLow = DataArray[bar].Low;
                                    if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                                    {
                                        StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                                    }

                                    if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                                    {
                                        StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                                    }

                                    targetPrice = 0f;
                                    indicatorStop = 0f;
                                    inShort = false;
                                    lastExitKind = StringResources.Strings.GetString(78110);
                                    trailLocked = false;
                                    trailBase = 0f;
                                    shortSignal = false;
                                    shortOpen = false;
                                    targetHit = false;
                                    breakEvenApplied = false;
                                    breakEvenDone = false;
                                    breakEvenReached = false;
                                    stopHit = false;
                                    trailHit = false;
                                    maxBarsReached = false;
                                    barsHeld = 0;
                                    riskAmount = 0f;
                                }
                            }
                            else if (!inIgnoredTime)
                            {
                                exitBar = bar;
                                series[exitSeries].Data[exitBar] = rates[1][exitBar];
                                tradeProfit = quantity * (entryPrice - rates[1][exitBar]);
                                tradeProfitPercent = tradeProfit / positionValue * 100f;
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                    runningProfit = tradeProfit + runningProfit - tradeCost;
                                }

                                StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                                StrategySignals[tradeIndex].Reason = CachedTextOne.ToCharArray();
                                StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextOne.Length;
                                StrategySignals[tradeIndex].EndBarofTrade = bar;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                if (StrategySignals[tradeIndex].CurrStopLoss == 0d)
                                {
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar - 1]);
                                }

                                barHigh = DataArray[bar].High;
                                barLow = DataArray[bar].Low;
                                if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                                {
                                    StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                                }

                                if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                                {
                                    StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                                }

                                targetPrice = 0f;
                                indicatorStop = 0f;
                                inShort = false;
                                lastExitKind = StringResources.Strings.GetString(78110);
                                shortSignal = false;
                                shortOpen = false;
                                targetHit = false;
                                breakEvenApplied = false;
                                breakEvenDone = false;
                                breakEvenReached = false;
                                stopHit = false;
                                trailHit = false;
                                maxBarsReached = false;
                                barsHeld = 0;
                                trailLocked = false;
                                trailBase = 0f;
                                riskAmount = 0f;
                            }
                        }

                        // Entry needs a live signal and no open long. When a confirmation series
                        // exists, it also needs that row to read exactly 1 on the same bar.
                        bool longEntryReady;
                        if (longSignal && !longOpen)
                        {
                            bool longConfirmed = !noLongConfirm && longConfirm[longConfirmInput][bar] == 1f;
                            longEntryReady = longConfirmed | noLongConfirm;
                        }
                        else
                        {
                            longEntryReady = false;
                        }

                        // A re-entry skips confirmation. The flag is cleared first, so an entry
                        // refused below is not tried again from it.
                        if (longEntryReady | longReentry)
                        {
                            longReentry = false;
                            // When the bar's low is already under the long indicator stop, the
                            // entry is refused, the signal dropped and the rest of the bar
                            // skipped. The profit bar shows running profit less the last trade's
                            // cost.
                            if (!noLongStop && Studies[studyIndex].SRecord.IgnoreIndicatorStop == 0 && lows[bar] < stops[0][bar])
                            {
                                series[profitSeries].Data[bar] = runningProfit - tradeCost;
                                longSignal = false;
                                continue;
                            }

                            // The time gates on period '7' apply only while no position is open. A
                            // refused entry copies the previous bar's profit value, drops the
                            // signal and skips the rest of the bar, including the short side.
                            if (Studies[studyIndex].SRecord.NoNewPosBfr == 1 && FChartPeriod == '7' && !inShort && !inLong)
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime noEntryBefore = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.NoNewPosBfrTime);
                                if (barTime.TimeOfDay <= noEntryBefore.TimeOfDay)
                                {
                                    series[profitSeries].Data[bar] = series[profitSeries].Data[bar - 1];
                                    longSignal = false;
                                    continue;
                                }
                            }

                            // No new long at or after NoNewPosAftrTime.
                            if (Studies[studyIndex].SRecord.NoNewPosAftr == 1 && FChartPeriod == '7' && !inShort && !inLong)
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime noEntryAfter = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.NoNewPosAftrTime);
                                if (barTime.TimeOfDay >= noEntryAfter.TimeOfDay)
                                {
                                    series[profitSeries].Data[bar] = series[profitSeries].Data[bar - 1];
                                    longSignal = false;
                                    continue;
                                }
                            }

                            // No new long inside the ignore window, both ends included.
                            if (Studies[studyIndex].SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime ignoreFrom = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweenfromTime);
                                DateTime ignoreTo = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweentoTime);
                                if (barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay)
                                {
                                    series[profitSeries].Data[bar] = series[profitSeries].Data[bar - 1];
                                    longSignal = false;
                                    continue;
                                }
                            }

                            // The position is booked at bar + EntryDelay, but the trade record,
                            // the time checks and the profit tracking all use the signal bar. A
                            // delay that reaches past the series books it on the last bar.
                            longOpen = true;
                            inLong = true;
                            entryBar = Math.Min(bar + Studies[studyIndex].SRecord.EntryDelay, rates[0].Length - 1);
                            // EntryRate 1 fills at the entry-rate row plus Slippage percent,
                            // capped at that bar's high; otherwise the fill is the entry bar's
                            // close. A rate of 100 with Slippage 0.2 gives 100.2, which is cut to
                            // 100.1 if that is the high.
                            if (Studies[studyIndex].SRecord.EntryRate == 1)
                            {
                                entryPrice = rates[0][entryBar];
                                slippage = entryPrice * Studies[studyIndex].SRecord.Slippage / 100f;
                                entryPrice = entryPrice + slippage;
                                if (entryPrice > DataArray[entryBar].High)
                                {
                                    entryPrice = DataArray[entryBar].High;
                                }
                            }
                            else
                            {
                                entryPrice = DataArray[entryBar].Close;
                            }

                            // The first trail trigger in the risk-unit stop types is measured from
                            // the fill.
                            trailBase = entryPrice;
                            // StopType 0 reads EntryStop, StopIncr and Target as price distances,
                            // and any other StopType reads them as percents of the fill. A fill of
                            // 200 with EntryStop 2 and StopIncr 0.5 gives a stop of 198.5 as
                            // prices or 200 − 4 + 1 = 197 as percents. Stop and target are set
                            // only when their setting is non-zero.
                            if (Studies[studyIndex].SRecord.StopType == 0)
                            {
                                if (Studies[studyIndex].SRecord.EntryStop != 0f)
                                {
                                    stopPrice = entryPrice - Studies[studyIndex].SRecord.EntryStop + Studies[studyIndex].SRecord.StopIncr;
                                }

                                if (Studies[studyIndex].SRecord.Target != 0f)
                                {
                                    targetPrice = entryPrice + Studies[studyIndex].SRecord.Target;
                                }
                            }
                            else
                            {
                                if (Studies[studyIndex].SRecord.EntryStop != 0f)
                                {
                                    stopPrice = entryPrice - Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f + Studies[studyIndex].SRecord.StopIncr * entryPrice / 100f;
                                }

                                if (Studies[studyIndex].SRecord.Target != 0f)
                                {
                                    targetPrice = entryPrice + Studies[studyIndex].SRecord.Target * entryPrice / 100f;
                                }
                            }

                            // RiskPos 1 sizes the trade by dividing LongPosRisk by the stop
                            // distance, truncates the result and cuts it to a multiple of NearQty:
                            // 1,000 over a distance of 1.9 gives 526, and NearQty 25 makes that
                            // 525. An EntryStop of 0 here, or a NearQty of 0, throws, and the
                            // catch below then ends the run.
                            if (Studies[studyIndex].SRecord.RiskPos == 1)
                            {
                                if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    quantity = Convert.ToInt32(Math.Truncate((double)(Studies[studyIndex].SRecord.LongPosRisk / Studies[studyIndex].SRecord.EntryStop)));
                                    if (Studies[studyIndex].SRecord.NearQty != 1)
                                    {
                                        quantity = quantity - quantity % Studies[studyIndex].SRecord.NearQty;
                                    }
                                }
                                else
                                {
                                    quantity = Convert.ToInt32(Math.Truncate((double)(Studies[studyIndex].SRecord.LongPosRisk / (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f))));
                                    if (Studies[studyIndex].SRecord.NearQty != 1)
                                    {
                                        quantity = quantity - quantity % Studies[studyIndex].SRecord.NearQty;
                                    }
                                }
                            }
                            else if (Studies[studyIndex].SRecord.FixdQty == 1)
                            {
                                // FixdQty 1 sizes the trade as Qty lots of the scrip's minimum lot
                                // quantity from exchangeData at FExchPos and FScripPos.
                                quantity = Convert.ToInt32(Studies[studyIndex].SRecord.Qty * exchangeData[FExchPos].ScripData[FScripPos].MinimumLotQuantity);
                                // For exchange positions 3, 4 and 5 the scrip's Multiplier is used
                                // in place of the minimum lot quantity.
                                if (FExchPos == 5 || FExchPos == 4 || FExchPos == 3)
                                {
                                    quantity = Convert.ToInt32(Studies[studyIndex].SRecord.Qty * exchangeData[FExchPos].ScripData[FScripPos].Multiplier);
                                }
                            }
                            else
                            {
                                // Otherwise LongAmount is divided by the fill and truncated:
                                // 10,000 at 233 gives 42 units, which is then cut to a NearQty
                                // multiple.
                                quantity = Convert.ToInt32(Math.Truncate((double)(Studies[studyIndex].SRecord.LongAmount / entryPrice)));
                                if (Studies[studyIndex].SRecord.NearQty != 1)
                                {
                                    quantity = quantity - quantity % Studies[studyIndex].SRecord.NearQty;
                                }
                            }

                            // With AddPL 1 the running profit is added to the position value, so
                            // later percent returns and costs are measured on capital that has
                            // grown or shrunk.
                            positionValue = quantity * entryPrice;
                            if (Studies[studyIndex].SRecord.AddPL == 1)
                            {
                                positionValue = positionValue + runningProfit;
                            }

                            ScrollDelta = Studies[studyIndex].SRecord.LongAmount;
                            // The cost is fixed at entry from positionValue and is used for every
                            // profit figure of this trade.
                            tradeCost = positionValue * Studies[studyIndex].SRecord.RoundTripCost / 100f;
                            // Entry marks go on entryBar, which comes after the signal bar when
                            // EntryDelay is set.
                            series[entrySeries].Data[entryBar] = entryPrice;
                            series[stopSeries].Data[entryBar] = stopPrice;
                            series[targetSeries].Data[entryBar] = targetPrice;
                            series[quantitySeries].Data[entryBar] = quantity;
                            // From the entry bar on, the profit series carries the round-trip cost
                            // before any gain.
                            series[profitSeries].Data[entryBar] = runningProfit - tradeCost;
                            // The streak is judged at each entry from the running profit so far,
                            // so it counts entries made while the account total is negative.
                            if (runningProfit < 0f)
                            {
                                losingStreak++;
                            }
                            else
                            {
                                losingStreak = 0;
                            }

                            // One record per entry. TradeNo is 1-based and TradeType 0 marks a
                            // long.
                            tradeIndex++;
                            Array.Resize(ref StrategySignals, tradeIndex + 1);
                            StrategySignals[tradeIndex].TradeNo = tradeIndex + 1;
                            StrategySignals[tradeIndex].TradeType = 0;
                            StrategySignals[tradeIndex].Qty = quantity;
                            StrategySignals[tradeIndex].EntryRate = entryPrice;
                            StrategySignals[tradeIndex].EntryDate = DataArray[bar].TradeDate;
                            // HighOfTrade and LowOfTrade start at the fill and widen on each
                            // managed bar.
                            StrategySignals[tradeIndex].HighOfTrade = entryPrice;
                            StrategySignals[tradeIndex].LowOfTrade = entryPrice;
                            // The recorded long entry stop is the higher of the fixed stop and the
                            // indicator stop at entryBar. Without an indicator series it is the
                            // fixed stop, and with EntryStop 0 it is the indicator stop. A fixed
                            // 98 against an indicator 97 records 98.
                            if (!noLongStop && Studies[studyIndex].SRecord.EntryStop != 0f)
                            {
                                if (stopPrice > stops[0][entryBar])
                                {
                                    series[stopLossSeries].Data[entryBar] = stopPrice;
                                    StrategySignals[tradeIndex].EntryStop = stopPrice;
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stopPrice);
                                }
                                else
                                {
                                    series[stopLossSeries].Data[entryBar] = stops[0][entryBar];
                                    StrategySignals[tradeIndex].EntryStop = stops[0][entryBar];
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stops[0][entryBar]);
                                }
                            }
                            else if (noLongStop)
                            {
                                series[stopLossSeries].Data[entryBar] = stopPrice;
                                StrategySignals[tradeIndex].EntryStop = stopPrice;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stopPrice);
                            }
                            else if (Studies[studyIndex].SRecord.EntryStop == 0f)
                            {
                                series[stopLossSeries].Data[entryBar] = stops[0][entryBar];
                                StrategySignals[tradeIndex].EntryStop = stops[0][entryBar];
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stops[0][entryBar]);
                            }

                            // IgnoreIndicatorStop 1 replaces that choice with the fixed stop.
                            if (Studies[studyIndex].SRecord.IgnoreIndicatorStop == 1)
                            {
                                series[stopLossSeries].Data[bar] = stopPrice;
                                StrategySignals[tradeIndex].EntryStop = stopPrice;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stopPrice);
                            }

                            // The exit fields start at the signal bar, and the reason is set to
                            // CachedTextTen. Later steps treat a record whose reason still equals
                            // that text as the open trade and stop updating it once a close
                            // rewrites the reason.
                            StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                            StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                            StrategySignals[tradeIndex].Reason = CachedTextTen.ToCharArray();
                            StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextTen.Length;
                            StrategySignals[tradeIndex].StartBarofTrade = bar;
                            // Entering long drops any waiting short signal. The continue leaves
                            // the entry bar without stop, target or short-side checks, so
                            // management starts on the next bar.
                            shortSignal = false;
                            shortOpen = false;
                            continue;
                        }

                        // Managing an open long. Adjustments earned on the previous bar come first
                        // (break-even, then trailing). Next, this bar's high and low are tested
                        // against the target and stops, and last, the triggers for the next bar
                        // are checked.
                        if (longSignal & longOpen)
                        {
                            // Break-even sets the stop to breakEvenBase plus BreakEvenStop risk
                            // units: base 98, risk 2 and BreakEvenStop 1 give 100. It replaces the
                            // stop outright, and the StopIncr step below keeps it from falling
                            // under the previous bar's stop.
                            if (!breakEvenDone && breakEvenReached)
                            {
                                stopPrice = breakEvenBase + riskAmount * Studies[studyIndex].SRecord.BreakEvenStop;
                                breakEvenApplied = true;
                                breakEvenReached = false;
                                breakEvenDone = true;
                            }

                            // Trailing raises the stop to trailLevel less the trail distance and
                            // then to at least the previous bar's stop; it never lowers it.
                            // StopType 0 uses a price distance, 1 a percent of trailLevel, and
                            // other types multiples of the risk unit EntryStop × fill / 100. With
                            // StopType 0, trailLevel 106 and TrailStop 2 lift a stop of 101 to
                            // 104.
                            if (Studies[studyIndex].SRecord.TrailStop != 0f && trailHit)
                            {
                                if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    if (stopPrice < trailLevel - Studies[studyIndex].SRecord.TrailStop)
                                    {
                                        stopPrice = trailLevel - Studies[studyIndex].SRecord.TrailStop;
                                    }

                                    if (stopPrice < series[stopSeries].Data[bar - 1])
                                    {
                                        stopPrice = series[stopSeries].Data[bar - 1];
                                    }
                                }
                                else if (Studies[studyIndex].SRecord.StopType == 1)
                                {
                                    // At trailLevel 200 with TrailStop 1.5, the percent distance
                                    // is 3, so the stop can rise to 197.
                                    if (stopPrice < trailLevel - Studies[studyIndex].SRecord.TrailStop * trailLevel / 100f)
                                    {
                                        stopPrice = trailLevel - Studies[studyIndex].SRecord.TrailStop * trailLevel / 100f;
                                    }

                                    if (stopPrice < series[stopSeries].Data[bar - 1])
                                    {
                                        stopPrice = series[stopSeries].Data[bar - 1];
                                    }
                                }
                                else if (Studies[studyIndex].SRecord.TrailTillBe == 1)
                                {
                                    // TrailTillBe 1 trails by TrailStop risk units until the
                                    // previous bar's stop reaches the entry rate, then locks the
                                    // trail.
                                    if (!trailLocked)
                                    {
                                        if (stopPrice < trailLevel - Studies[studyIndex].SRecord.TrailStop * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f))
                                        {
                                            stopPrice = trailLevel - Studies[studyIndex].SRecord.TrailStop * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                        }

                                        if (stopPrice < series[stopSeries].Data[bar - 1])
                                        {
                                            stopPrice = series[stopSeries].Data[bar - 1];
                                        }

                                        // The lock is judged on the previous bar's plotted stop,
                                        // so it takes effect from the next trailing step.
                                        if (series[stopSeries].Data[bar - 1] >= rates[0][entryBar])
                                        {
                                            trailLocked = true;
                                        }
                                    }
                                }
                                else if (series[stopSeries].Data[bar - 1] >= rates[0][entryBar])
                                {
                                    // Without TrailTillBe, the TrailStopBE multiple is used once
                                    // the previous stop is at or above the entry rate, and the
                                    // TrailStop multiple before that.
                                    if (stopPrice < trailLevel - Studies[studyIndex].SRecord.TrailStopBE * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f))
                                    {
                                        stopPrice = trailLevel - Studies[studyIndex].SRecord.TrailStopBE * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                    }

                                    if (stopPrice < series[stopSeries].Data[bar - 1])
                                    {
                                        stopPrice = series[stopSeries].Data[bar - 1];
                                    }
                                }
                                else
                                {
                                    if (stopPrice < trailLevel - Studies[studyIndex].SRecord.TrailStop * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f))
                                    {
                                        stopPrice = trailLevel - Studies[studyIndex].SRecord.TrailStop * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                    }

                                    if (stopPrice < series[stopSeries].Data[bar - 1])
                                    {
                                        stopPrice = series[stopSeries].Data[bar - 1];
                                    }
                                }

                                // The trail is applied once per trigger, and a new trigger is
                                // needed before the next move.
                                trailHit = false;
                            }

                            // The target is tested against this bar's high and is skipped during a
                            // target-trend hold.
                            if (Studies[studyIndex].SRecord.Target != 0f && highs[bar] >= targetPrice && !longTrendHold)
                            {
                                exitBar = bar;
                                targetHit = true;
                            }

                            // The fixed stop is tested against this bar's low, using the stop from
                            // before this bar's StopIncr step. A low of 0 never counts.
                            if (Studies[studyIndex].SRecord.EntryStop != 0f && lows[bar] <= stopPrice && lows[bar] != 0f)
                            {
                                exitBar = bar;
                                stopHit = true;
                            }

                            // The indicator stop is active unless AddBreakEven and
                            // IgnoreIndicatorStop are both 1; in that case it switches on once
                            // break-even has been applied.
                            if (Studies[studyIndex].SRecord.AddBreakEven == 1)
                            {
                                longUseIndicatorStop = true;
                                if (Studies[studyIndex].SRecord.IgnoreIndicatorStop == 1)
                                {
                                    longUseIndicatorStop = false;
                                    if (breakEvenApplied)
                                    {
                                        longUseIndicatorStop = true;
                                    }
                                }
                            }
                            else
                            {
                                longUseIndicatorStop = true;
                            }

                            if (longUseIndicatorStop && !noLongStop)
                            {
                                // The first reading takes the higher of this and the previous
                                // bar's indicator stop, and after that it only rises. Previous 95
                                // and current 96 give 96; later readings of 95.5 and 97 give 96
                                // and then 97.
                                if (indicatorStop == 0f)
                                {
                                    if (stops[0][bar] < stops[0][bar - 1])
                                    {
                                        indicatorStop = stops[0][bar - 1];
                                    }
                                    else
                                    {
                                        indicatorStop = stops[0][bar];
                                    }
                                }
                                else if (indicatorStop < stops[0][bar])
                                {
                                    indicatorStop = stops[0][bar];
                                }

                                // A low at or under the ratcheted level leads to an indicator-stop
                                // close further down this bar.
                                if (lows[bar] <= indicatorStop && lows[bar] != 0f)
                                {
                                    exitBar = bar;
                                    longIndicatorStopHit = true;
                                }
                            }

                            // An exit signal sets the close ExitDelay bars ahead for the exit
                            // series, but the profit and record are still written on this bar.
                            if (!noLongExit && longExit[longExitInput][bar] == 1f)
                            {
                                exitBar = bar + Studies[studyIndex].SRecord.ExitDelay;
                                longExitHit = true;
                            }

                            // Risk per unit for break-even. With both an indicator series and
                            // EntryStop it is the smaller of the indicator distance and the fixed
                            // distance: rate 100, indicator 97 and EntryStop 2 give 2. With
                            // IgnoreIndicatorStop 1 or no indicator series the fixed distance is
                            // used, and with EntryStop 0 the indicator distance.
                            if (!noLongStop && Studies[studyIndex].SRecord.EntryStop != 0f)
                            {
                                if (Studies[studyIndex].SRecord.IgnoreIndicatorStop == 0)
                                {
                                    if (Studies[studyIndex].SRecord.StopType == 0)
                                    {
                                        riskAmount = Math.Min(Math.Abs(rates[0][entryBar] - stops[0][entryBar]), Studies[studyIndex].SRecord.EntryStop);
                                    }
                                    else
                                    {
                                        riskAmount = Math.Min(Math.Abs(rates[0][entryBar] - stops[0][entryBar]), Studies[studyIndex].SRecord.EntryStop * rates[0][entryBar] / 100f);
                                    }
                                }
                                else if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    riskAmount = Studies[studyIndex].SRecord.EntryStop;
                                }
                                else
                                {
                                    riskAmount = Studies[studyIndex].SRecord.EntryStop * rates[0][entryBar] / 100f;
                                }
                            }
                            else if (noLongStop)
                            {
                                if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    riskAmount = Studies[studyIndex].SRecord.EntryStop;
                                }
                                else
                                {
                                    riskAmount = Studies[studyIndex].SRecord.EntryStop * rates[0][entryBar] / 100f;
                                }
                            }
                            else if (Studies[studyIndex].SRecord.EntryStop == 0f)
                            {
                                riskAmount = rates[0][entryBar] - stops[0][entryBar];
                            }
                            else
                            {
                                Studies[studyIndex].SRecord.AddBreakEven = 0;
                            }

                            if (Studies[studyIndex].SRecord.AddBreakEven == 1 && !breakEvenDone)
                            {
                                // The trigger is the entry rate plus BreakEvenTrigger risk units,
                                // rounded to the exchange's decimals: 100 + 2 × 1.5 = 103.
                                breakEvenLevel = rates[0][entryBar] + riskAmount * Studies[studyIndex].SRecord.BreakEvenTrigger;
                                breakEvenLevel = (float)Math.Round((double)breakEvenLevel, exchangeData[FExchPos].Decmal);
                                // When the high reaches the trigger, the base is taken from the
                                // entry-bar stops, and the stop moves on the next managed bar.
                                if (highs[bar] >= breakEvenLevel)
                                {
                                    breakEvenLevel = highs[bar];
                                    breakEvenReached = true;
                                    if (!noLongStop && Studies[studyIndex].SRecord.EntryStop != 0f)
                                    {
                                        if (Studies[studyIndex].SRecord.IgnoreIndicatorStop == 0)
                                        {
                                            // The base is the higher of the fixed stop plotted at
                                            // entry and the indicator stop at entry.
                                            breakEvenBase = Math.Max(series[stopSeries].Data[entryBar], stops[0][entryBar]);
                                        }
                                        else
                                        {
                                            breakEvenBase = series[stopSeries].Data[entryBar];
                                        }
                                    }
                                    else if (noLongStop)
                                    {
                                        breakEvenBase = series[stopSeries].Data[entryBar];
                                    }
                                    else if (Studies[studyIndex].SRecord.EntryStop == 0f)
                                    {
                                        breakEvenBase = stops[0][entryBar];
                                    }
                                }
                            }

                            // With AddBreakEven and AddTrialStopAfterBreakeven both 1, trailing
                            // waits until break-even has been applied.
                            if (Studies[studyIndex].SRecord.AddBreakEven == 1)
                            {
                                trailAllowed = true;
                                if (Studies[studyIndex].SRecord.AddTrialStopAfterBreakeven == 1)
                                {
                                    trailAllowed = false;
                                    if (breakEvenApplied)
                                    {
                                        trailAllowed = true;
                                    }
                                }
                            }
                            else
                            {
                                trailAllowed = true;
                            }

                            if (trailAllowed && Studies[studyIndex].SRecord.TrailTrigger != 0f)
                            {
                                // For StopType 0 and 1 the trigger is a fixed distance from the
                                // entry rate, so every later bar whose high clears it triggers
                                // again with that high: entry rate 100 and TrailTrigger 5 trigger
                                // on any high of 105 or more.
                                if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    trailLevel = rates[0][entryBar] + Studies[studyIndex].SRecord.TrailTrigger;
                                }
                                else if (Studies[studyIndex].SRecord.StopType == 1)
                                {
                                    trailLevel = rates[0][entryBar] + Studies[studyIndex].SRecord.TrailTrigger * rates[0][entryBar] / 100f;
                                }
                                else if (Studies[studyIndex].SRecord.TrailTillBe == 1)
                                {
                                    // In the risk-unit modes the trigger sits TrailTrigger units
                                    // above trailBase, which moves up with each trigger. A locked
                                    // TrailTillBe trail keeps its last level.
                                    if (!trailLocked)
                                    {
                                        trailLevel = trailBase + Studies[studyIndex].SRecord.TrailTrigger * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                    }
                                }
                                else
                                {
                                    trailLevel = trailBase + Studies[studyIndex].SRecord.TrailTrigger * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                }

                                // Rounding to the exchange's decimals keeps the trigger on a price
                                // the feed can print.
                                trailLevel = (float)Math.Round((double)trailLevel, exchangeData[FExchPos].Decmal);
                                // On a trigger, trailLevel becomes the bar's high, and the next
                                // managed bar trails from there.
                                if (highs[bar] >= trailLevel)
                                {
                                    trailLevel = highs[bar];
                                    trailBase = rates[0][bar];
                                    trailHit = true;
                                }
                            }

                            // During a target-trend hold, a stop or exit ends the hold and blocks
                            // booking, because the trade's profit was already booked at the
                            // target.
                            if (Studies[studyIndex].SRecord.Target_Trend == 1 && inLong && (stopHit | longIndicatorStopHit | longExitHit) && longTrendHold)
                            {
                                longTrendHold = false;
                                longExitAllowed = false;
                            }

                            // Open profit is marked at the bar's low, the worst price of the bar
                            // for a long: 10 units from 100 with a low of 98 show −20.
                            tradeProfit = quantity * (lows[bar] - entryPrice);
                            tradeProfitPercent = tradeProfit / positionValue * 100f;
                            // StopIncr raises the long stop on each managed bar, and the stop is
                            // kept at or above the previous bar's plotted stop.
                            stopPrice = stopPrice + Studies[studyIndex].SRecord.StopIncr;
                            if (stopPrice < series[stopSeries].Data[bar - 1])
                            {
                                stopPrice = series[stopSeries].Data[bar - 1];
                            }

                            // Per-bar plots of stop, target and quantity while the long is open.
                            series[stopSeries].Data[bar] = stopPrice;
                            series[targetSeries].Data[bar] = targetPrice;
                            series[quantitySeries].Data[bar] = quantity;
                            tradeProfitPercent = tradeProfit / positionValue * 100f;
                            // The open-profit plot is written only while the record still carries
                            // the entry text, so a target-trend hold doesn't plot it again.
                            if (new string(StrategySignals[tradeIndex].Reason, 0, (int)StrategySignals[tradeIndex].ReasonLength) == CachedTextTen)
                            {
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                }
                            }

                            // Holding limit: barsHeld counts managed bars after the entry bar.
                            // MaxHoldBars 0 or 1 closes on the first managed bar. The close is at
                            // the bar that reaches the limit.
                            barsHeld++;
                            if (barsHeld >= Studies[studyIndex].SRecord.MaxHoldBars)
                            {
                                maxBarsReached = true;
                            }

                            // The stop-loss series shows the higher of the fixed and indicator
                            // stops, or whichever one exists.
                            if (!noLongStop && Studies[studyIndex].SRecord.EntryStop != 0f)
                            {
                                if (stopPrice > indicatorStop)
                                {
                                    series[stopLossSeries].Data[bar] = stopPrice;
                                }
                                else
                                {
                                    series[stopLossSeries].Data[bar] = indicatorStop;
                                }
                            }
                            else if (noLongStop)
                            {
                                series[stopLossSeries].Data[bar] = stopPrice;
                            }
                            else if (Studies[studyIndex].SRecord.EntryStop == 0f)
                            {
                                series[stopLossSeries].Data[bar] = indicatorStop;
                            }

                            // Session close on period '7': at or after CloseAtTime the long is
                            // closed as an exit signal, ExitDelay bars ahead.
                            if (Studies[studyIndex].SRecord.CloseAllPos == 1 && FChartPeriod == '7')
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime closeAt = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.CloseAtTime);
                                if (barTime.TimeOfDay >= closeAt.TimeOfDay)
                                {
                                    exitBar = bar + Studies[studyIndex].SRecord.ExitDelay;
                                    longExitHit = true;
                                }
                            }

                            // Widens the open record's high and low with this bar.
                            if (tradeIndex > -1)
                            {
                                barHigh = DataArray[bar].High;
                                barLow = DataArray[bar].Low;
                                if (new string(StrategySignals[tradeIndex].Reason, 0, (int)StrategySignals[tradeIndex].ReasonLength) == CachedTextTen)
                                {
                                    if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                                    {
                                        StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                                    }

                                    if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                                    {
                                        StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                                    }
                                }
                            }

                            // Inside the ignore window, every exit flag set on this bar is
                            // cleared, so the long is held through the window. maxBarsReached is
                            // not cleared, so the holding limit still closes it.
                            if (Studies[studyIndex].SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime ignoreFrom = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweenfromTime);
                                DateTime ignoreTo = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweentoTime);
                                if (barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay)
                                {
                                    targetHit = false;
                                    stopHit = false;
                                    longIndicatorStopHit = false;
                                    longExitHit = false;
                                }
                            }
                        }

                        // Keeps the open record's exit fields on the latest bar, so a trade still
                        // open when the range ends shows the last bar. A zero date or close falls
                        // back to the previous bar's.
                        if (bar <= lastBar && tradeIndex != -1 && new string(StrategySignals[tradeIndex].Reason, 0, (int)StrategySignals[tradeIndex].ReasonLength) == CachedTextTen)
                        {
                            StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                            StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            StrategySignals[tradeIndex].EndBarofTrade = bar;
                            if (DataArray[bar].TradeDate == 0)
                            {
                                StrategySignals[tradeIndex].ExitDate = DataArray[bar - 1].TradeDate;
                            }

                            if (DataArray[bar].Close == 0d)
                            {
                                StrategySignals[tradeIndex].ExitRate = DataArray[bar - 1].Close;
                            }
                        }

                        // Target close. With Target_Trend 1 the record is closed, but the position
                        // keeps running: the end of this block reopens it.
                        if (targetHit)
                        {
                            if (Studies[studyIndex].SRecord.Target_Trend == 1)
                            {
                                longTrendHold = true;
                            }

                            // SettingsHigh_Combo 2 fills at the exit bar's close. Otherwise the
                            // fill is the target price, so 10 units from 100 to a target of 105
                            // book 50.
                            if (Studies[studyIndex].SRecord.SettingsHigh_Combo == 2)
                            {
                                series[exitSeries].Data[exitBar] = DataArray[exitBar].Close;
                                tradeProfit = quantity * (DataArray[exitBar].Close - entryPrice);
                                tradeProfitPercent = tradeProfit / positionValue * 100f;
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                    runningProfit = tradeProfit + runningProfit - tradeCost;
                                }

                                StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                StrategySignals[tradeIndex].ExitRate = DataArray[exitBar].Close;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            }
                            else
                            {
                                series[exitSeries].Data[exitBar] = targetPrice;
                                tradeProfit = quantity * (targetPrice - entryPrice);
                                tradeProfitPercent = tradeProfit / positionValue * 100f;
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                    runningProfit = tradeProfit + runningProfit - tradeCost;
                                }

                                StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                StrategySignals[tradeIndex].ExitRate = targetPrice;
                            }

                            // The reason switches from the entry text, which ends the open-record
                            // updates for this trade.
                            StrategySignals[tradeIndex].Reason = CachedTextThree.ToCharArray();
                            StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextThree.Length;
                            StrategySignals[tradeIndex].EndBarofTrade = bar;
                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            targetPrice = 0f;
                            longSignal = false;
                            longOpen = false;
                            targetHit = false;
                            stopHit = false;
                            longIndicatorStopHit = false;
                            longExitHit = false;
                            // During a target-trend hold, break-even, trail and indicator-stop
                            // state are kept, so the held position keeps its protection.
                            if (!longTrendHold)
                            {
                                breakEvenApplied = false;
                                breakEvenReached = false;
                                breakEvenDone = false;
                                trailHit = false;
                                trailLocked = false;
                                indicatorStop = 0f;
                                trailBase = 0f;
                                riskAmount = 0f;
                            }

                            // Closing the long also drops a waiting short signal, so a short needs
                            // a new signal after a long closes.
                            shortSignal = false;
                            shortOpen = false;
                            maxBarsReached = false;
                            barsHeld = 0;
                            inLong = false;
                            lastExitKind = StringResources.Strings.GetString(78134);
                            // Under Target_Trend the long signal bar is kept unless a reset was
                            // asked for, so re-entry can still use it; otherwise it is cleared.
                            if (Studies[studyIndex].SRecord.Target_Trend == 1)
                            {
                                if (clearLongSignal)
                                {
                                    longSignalBar = -1;
                                }
                            }
                            else
                            {
                                longSignalBar = -1;
                            }

                            clearLongSignal = false;
                            // Reopens the position for a target-trend hold. The next bar manages
                            // it without a target, because the target test skips held trades.
                            if (longTrendHold)
                            {
                                longSignal = true;
                                longOpen = true;
                                inLong = true;
                            }
                        }

                        // Fixed-stop close. When a target-trend hold has just ended,
                        // longExitAllowed is false and only the state reset below runs.
                        if (stopHit)
                        {
                            if (longExitAllowed)
                            {
                                // SettingsLow_Combo 2 fills at the exit bar's close.
                                if (Studies[studyIndex].SRecord.SettingsLow_Combo == 2)
                                {
                                    series[exitSeries].Data[exitBar] = DataArray[exitBar].Close;
                                    tradeProfit = quantity * (DataArray[exitBar].Close - entryPrice);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = DataArray[exitBar].Close;
                                    StrategySignals[tradeIndex].EndBarofTrade = bar;
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                }
                                else
                                {
                                    // Otherwise the fill is the stop: 10 units from 100 stopped at
                                    // 98.5 book −15.
                                    series[exitSeries].Data[exitBar] = stopPrice;
                                    tradeProfit = quantity * (stopPrice - entryPrice);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = stopPrice;
                                    StrategySignals[tradeIndex].EndBarofTrade = bar;
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                }

                                // When trailHit is still set, the record reports this bar's high
                                // as the exit rate and uses the trailing reason text.
                                if (trailHit)
                                {
                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = highs[bar];
                                    StrategySignals[tradeIndex].Reason = CachedTextFour.ToCharArray();
                                    StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextFour.Length;
                                    StrategySignals[tradeIndex].EndBarofTrade = bar;
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                }
                                else
                                {
                                    StrategySignals[tradeIndex].Reason = CachedTextFive.ToCharArray();
                                    StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextFive.Length;
                                    StrategySignals[tradeIndex].EndBarofTrade = bar;
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                }
                            }

                            // Full reset after a stop. The trade ends for good, including any
                            // target-trend hold, and the exit flags are free again.
                            targetPrice = 0f;
                            indicatorStop = 0f;
                            targetHit = false;
                            longSignal = false;
                            longOpen = false;
                            stopHit = false;
                            longIndicatorStopHit = false;
                            longExitHit = false;
                            breakEvenApplied = false;
                            breakEvenDone = false;
                            breakEvenReached = false;
                            trailHit = false;
                            shortSignal = false;
                            shortOpen = false;
                            maxBarsReached = false;
                            barsHeld = 0;
                            inLong = false;
                            lastExitKind = StringResources.Strings.GetString(78158);
                            riskAmount = 0f;
                            trailLocked = false;
                            trailBase = 0f;
                            longTrendHold = false;
                            longExitAllowed = true;
                            // The long signal bar is reset only when the short side asked for it,
                            // so re-entry after a stop can still use it.
                            if (clearLongSignal)
                            {
                                longSignalBar = -1;
                            }

                            clearLongSignal = false;
                        }

                        // Indicator-stop close. SettingsLow_Combo 2 fills at the exit bar's close;
                        // otherwise it fills at the indicator-stop series value.
                        if (longIndicatorStopHit)
                        {
                            if (longExitAllowed)
                            {
                                if (Studies[studyIndex].SRecord.SettingsLow_Combo == 2)
                                {
                                    series[exitSeries].Data[exitBar] = DataArray[exitBar].Close;
                                    tradeProfit = quantity * (DataArray[exitBar].Close - entryPrice);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = DataArray[exitBar].Close;
                                }
                                else
                                {
                                    // The plotted exit reads the indicator series at exitBar,
                                    // while the profit reads it at this bar.
                                    series[exitSeries].Data[exitBar] = stops[0][exitBar];
                                    tradeProfit = quantity * (stops[0][bar] - entryPrice);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = stops[0][exitBar];
                                }

                                // The record gets the indicator-stop reason text; longs use
                                // CachedTextSix and shorts CachedTextSeven.
                                StrategySignals[tradeIndex].Reason = CachedTextSix.ToCharArray();
                                StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextSix.Length;
                                StrategySignals[tradeIndex].EndBarofTrade = bar;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            }

                            // The same full reset as after a fixed stop, ending any target-trend
                            // hold.
                            targetPrice = 0f;
                            indicatorStop = 0f;
                            targetHit = false;
                            stopHit = false;
                            longSignal = false;
                            longOpen = false;
                            longIndicatorStopHit = false;
                            longExitHit = false;
                            breakEvenApplied = false;
                            breakEvenDone = false;
                            breakEvenReached = false;
                            trailHit = false;
                            shortSignal = false;
                            shortOpen = false;
                            maxBarsReached = false;
                            barsHeld = 0;
                            inLong = false;
                            lastExitKind = StringResources.Strings.GetString(78170);
                            trailLocked = false;
                            trailBase = 0f;
                            riskAmount = 0f;
                            longTrendHold = false;
                            longExitAllowed = true;
                            if (clearLongSignal)
                            {
                                longSignalBar = -1;
                            }

                            clearLongSignal = false;
                        }

                        // Exit-signal close at the exit-rate row minus slippage (a sale fills
                        // lower), floored at that bar's low; rates[1] keeps its value. The profit
                        // uses the slipped rate, while the plotted exit and the recorded exit rate
                        // do not.
                        if (longExitHit)
                        {
                            if (longExitAllowed)
                            {
                                series[exitSeries].Data[exitBar] = rates[1][exitBar];
                                slippage = rates[1][exitBar] * Studies[studyIndex].SRecord.Slippage / 100f;
                                exitPrice = rates[1][exitBar] - slippage;
                                if (exitPrice < DataArray[exitBar].Low)
                                {
                                    exitPrice = DataArray[exitBar].Low;
                                }

                                tradeProfit = quantity * (exitPrice - entryPrice);
                                tradeProfitPercent = tradeProfit / positionValue * 100f;
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                    runningProfit = tradeProfit + runningProfit - tradeCost;
                                }

                                StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                                StrategySignals[tradeIndex].Reason = CachedTextTwo.ToCharArray();
                                StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextTwo.Length;
                                StrategySignals[tradeIndex].EndBarofTrade = bar;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            }

                            targetPrice = 0f;
                            indicatorStop = 0f;
                            targetHit = false;
                            stopHit = false;
                            longSignal = false;
                            longOpen = false;
                            longExitHit = false;
                            longIndicatorStopHit = false;
                            breakEvenApplied = false;
                            breakEvenDone = false;
                            breakEvenReached = false;
                            trailHit = false;
                            shortSignal = false;
                            shortOpen = false;
                            maxBarsReached = false;
                            trailBase = 0f;
                            trailLocked = false;
                            barsHeld = 0;
                            inLong = false;
                            lastExitKind = StringResources.Strings.GetString(78192);
                            riskAmount = 0f;
                            longTrendHold = false;
                            longExitAllowed = true;
                            if (clearLongSignal)
                            {
                                longSignalBar = -1;
                            }

                            clearLongSignal = false;
                        }

                        // Holding-limit close priced the same way as the exit-signal close.
                        if (maxBarsReached)
                        {
                            exitBar = bar;
                            series[exitSeries].Data[exitBar] = rates[1][exitBar];
                            slippage = rates[1][exitBar] * Studies[studyIndex].SRecord.Slippage / 100f;
                            exitPrice = rates[1][exitBar] - slippage;
                            if (exitPrice < DataArray[exitBar].Low)
                            {
                                exitPrice = DataArray[exitBar].Low;
                            }

                            tradeProfit = quantity * (exitPrice - entryPrice);
                            tradeProfitPercent = tradeProfit / positionValue * 100f;
                            if (Studies[studyIndex].SRecord.ProfitType == 1)
                            {
                                series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                            }
                            else
                            {
                                series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                runningProfit = tradeProfit + runningProfit - tradeCost;
                            }

                            StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                            StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                            StrategySignals[tradeIndex].Reason = CachedTextNine.ToCharArray();
                            StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextNine.Length;
                            StrategySignals[tradeIndex].EndBarofTrade = bar;
                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            targetPrice = 0f;
                            indicatorStop = 0f;
                            targetHit = false;
                            stopHit = false;
                            longSignal = false;
                            longOpen = false;
                            longExitHit = false;
                            longIndicatorStopHit = false;
                            breakEvenApplied = false;
                            breakEvenReached = false;
                            breakEvenDone = false;
                            trailHit = false;
                            shortSignal = false;
                            shortOpen = false;
                            maxBarsReached = false;
                            barsHeld = 0;
                            inLong = false;
                            lastExitKind = StringResources.Strings.GetString(78234);
                            trailLocked = false;
                            trailBase = 0f;
                            riskAmount = 0f;
                        }
                    }

                    // Short side. It mirrors the long side with prices reversed: stops sit above,
                    // targets below, highs trigger stops and lows trigger targets.
                    if (!noShortEntry)
                    {
                        // A 1 raises the short signal and records its bar, and the signal waits
                        // for confirmation like the long one.
                        if (shortEntry[shortEntryInput][bar] == 1f)
                        {
                            shortSignal = true;
                            shortSignalBar = bar;
                        }

                        // A short signal while long marks an opposite arrival; a short signal
                        // while short clears the long side's opposite flag.
                        if (inLong & shortSignal)
                        {
                            shortOppositeActive = true;
                        }

                        if (inShort & shortSignal)
                        {
                            longOppositeActive = false;
                        }

                        // With StopOppSignal 1, a short signal on the bar of the latest close is
                        // held back, and the long side is asked to reset its signal bar on its
                        // next close.
                        if (exitBar > -1 && Studies[studyIndex].SRecord.StopOppSignal == 1 && shortSignal && exitBar == bar)
                        {
                            shortSignal = false;
                            shortReversePending = true;
                            clearLongSignal = true;
                            clearShortSignal = false;
                        }

                        if ((shortSignal & inLong) && Studies[studyIndex].SRecord.StopOppSignal == 1)
                        {
                            shortSignal = false;
                            shortReversePending = true;
                            clearLongSignal = true;
                            clearShortSignal = false;
                        }

                        // A pending short reversal is kept only while a short signal has been seen
                        // against a long.
                        if (!shortOppositeActive)
                        {
                            shortReversePending = false;
                        }

                        // With RemAndApplyOppSignal 1 and no open long, the held-back short signal
                        // is restored at once.
                        bool reapplyShort = !inLong && Studies[studyIndex].SRecord.RemAndApplyOppSignal == 1;
                        if (reapplyShort & shortReversePending)
                        {
                            shortSignal = true;
                            shortReversePending = false;
                        }

                        // A short signal together with a long exit signal closes the long at the
                        // exit-rate row: 10 units from 100 closed at 103 book 30.
                        if (!noLongExit && (shortSignal & inLong) && longExit[longExitInput][bar] == 1f && !inIgnoredTime)
                        {
                            exitBar = bar;
                            series[exitSeries].Data[exitBar] = rates[1][exitBar];
                            tradeProfit = quantity * (rates[1][exitBar] - entryPrice);
                            tradeProfitPercent = tradeProfit / positionValue * 100f;
                            if (Studies[studyIndex].SRecord.ProfitType == 1)
                            {
                                series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                            }
                            else
                            {
                                series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                runningProfit = tradeProfit + runningProfit - tradeCost;
                            }

                            StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                            StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                            StrategySignals[tradeIndex].Reason = CachedTextTwo.ToCharArray();
                            StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextTwo.Length;
                            StrategySignals[tradeIndex].EndBarofTrade = bar;
                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            if (StrategySignals[tradeIndex].CurrStopLoss == 0d)
                            {
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar - 1]);
                            }

                            barHigh = DataArray[bar].High;
                            barLow = DataArray[bar].Low;
                            if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                            {
                                StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                            }

                            if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                            {
                                StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                            }

                            // Resets the long-side state. The short signal stays set, so a short
                            // may open further down this bar.
                            targetPrice = 0f;
                            indicatorStop = 0f;
                            inLong = false;
                            longSignal = false;
                            longOpen = false;
                            lastExitKind = StringResources.Strings.GetString(78192);
                            targetHit = false;
                            breakEvenApplied = false;
                            breakEvenReached = false;
                            breakEvenDone = false;
                            stopHit = false;
                            trailLocked = false;
                            trailBase = 0f;
                            trailHit = false;
                            riskAmount = 0f;
                            maxBarsReached = false;
                            barsHeld = 0;
                        }

                        // A short signal against an open long closes it when the bar is outside
                        // the ignored window. Inside the window the long stays open.
                        if (shortSignal & inLong)
                        {
                            if (!noShortStop)
                            {
                                if (stops[1][bar] > DataArray[bar].Close)
                                {
                                    if (!inIgnoredTime)
                                    {
                                        exitBar = bar;
                                        series[exitSeries].Data[exitBar] = rates[1][exitBar];
                                        tradeProfit = quantity * (rates[1][exitBar] - entryPrice);
                                        tradeProfitPercent = tradeProfit / positionValue * 100f;
                                        if (Studies[studyIndex].SRecord.ProfitType == 1)
                                        {
                                            series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                            runningProfit = tradeProfit + runningProfit - tradeCost;
                                        }

                                        StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                        StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                                        StrategySignals[tradeIndex].Reason = CachedTextTwo.ToCharArray();
                                        StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextTwo.Length;
                                        StrategySignals[tradeIndex].EndBarofTrade = bar;
                                        StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                        if (StrategySignals[tradeIndex].CurrStopLoss == 0d)
                                        {
                                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar - 1]);
                                        }

                                        barHigh = DataArray[bar].High;
                                        barLow = DataArray[bar].Low;
                                        if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                                        {
                                            StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                                        }

                                        if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                                        {
                                            StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                                        }

                                        targetPrice = 0f;
                                        indicatorStop = 0f;
                                        inLong = false;
                                        lastExitKind = StringResources.Strings.GetString(78192);
                                        longSignal = false;
                                        longOpen = false;
                                        targetHit = false;
                                        trailLocked = false;
                                        trailBase = 0f;
                                        breakEvenApplied = false;
                                        breakEvenReached = false;
                                        breakEvenDone = false;
                                        stopHit = false;
                                        trailHit = false;
                                        riskAmount = 0f;
                                        maxBarsReached = false;
                                        barsHeld = 0;
                                    }
                                }
                                else if (!inIgnoredTime)
                                {
                                    exitBar = bar;
                                    series[exitSeries].Data[exitBar] = rates[1][exitBar];
                                    tradeProfit = quantity * (rates[1][exitBar] - entryPrice);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                                    StrategySignals[tradeIndex].Reason = CachedTextTwo.ToCharArray();
                                    StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextTwo.Length;
                                    StrategySignals[tradeIndex].EndBarofTrade = bar;
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                    if (StrategySignals[tradeIndex].CurrStopLoss == 0d)
                                    {
                                        StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar - 1]);
                                    }

                                    barHigh = DataArray[bar].High;
                                    barLow = DataArray[bar].Low;
                                    if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                                    {
                                        StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                                    }

                                    if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                                    {
                                        StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                                    }

                                    targetPrice = 0f;
                                    indicatorStop = 0f;
                                    trailLocked = false;
                                    trailBase = 0f;
                                    inLong = false;
                                    lastExitKind = StringResources.Strings.GetString(78192);
                                    longSignal = false;
                                    longOpen = false;
                                    targetHit = false;
                                    breakEvenApplied = false;
                                    breakEvenReached = false;
                                    breakEvenDone = false;
                                    stopHit = false;
                                    trailHit = false;
                                    riskAmount = 0f;
                                    maxBarsReached = false;
                                    barsHeld = 0;
                                }
                            }
                            else if (!inIgnoredTime)
                            {
                                exitBar = bar;
                                series[exitSeries].Data[exitBar] = rates[1][exitBar];
                                tradeProfit = quantity * (rates[1][exitBar] - entryPrice);
                                tradeProfitPercent = tradeProfit / positionValue * 100f;
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                    runningProfit = tradeProfit + runningProfit - tradeCost;
                                }

                                StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                                StrategySignals[tradeIndex].Reason = CachedTextTwo.ToCharArray();
                                StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextTwo.Length;
                                StrategySignals[tradeIndex].EndBarofTrade = bar;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                                if (StrategySignals[tradeIndex].CurrStopLoss == 0d)
                                {
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar - 1]);
                                }

                                barHigh = DataArray[bar].High;
                                barLow = DataArray[bar].Low;
                                if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                                {
                                    StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                                }

                                if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                                {
                                    StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                                }

                                targetPrice = 0f;
                                indicatorStop = 0f;
                                inLong = false;
                                lastExitKind = StringResources.Strings.GetString(78192);
                                longSignal = false;
                                longOpen = false;
                                targetHit = false;
                                breakEvenApplied = false;
                                breakEvenReached = false;
                                breakEvenDone = false;
                                stopHit = false;
                                trailLocked = false;
                                trailBase = 0f;
                                trailHit = false;
                                riskAmount = 0f;
                                maxBarsReached = false;
                                barsHeld = 0;
                            }
                        }

                        // A short entry needs a live signal and no open short, plus an exact 1 in
                        // the confirmation row when that series exists.
                        bool shortEntryReady;
                        if (shortSignal && !shortOpen)
                        {
                            bool shortConfirmed = !noShortConfirm && shortConfirm[shortConfirmInput][bar] == 1f;
                            shortEntryReady = shortConfirmed | noShortConfirm;
                        }
                        else
                        {
                            shortEntryReady = false;
                        }

                        // Short entry. It is skipped when the indicator stop is in use and the bar
                        // high is above the short stop. The signal is dropped and the rest of the
                        // bar is skipped.
                        if (shortEntryReady | shortReentry)
                        {
                            shortReentry = false;
                            if (!noShortStop && Studies[studyIndex].SRecord.IgnoreIndicatorStop == 0 && highs[bar] > stops[1][bar])
                            {
                                series[profitSeries].Data[bar] = runningProfit - tradeCost;
                                shortSignal = false;
                                continue;
                            }

                            // The same flat-only time gates as the long side. A refused short
                            // entry copies the previous profit value and skips the rest of the
                            // bar.
                            if (Studies[studyIndex].SRecord.NoNewPosBfr == 1 && FChartPeriod == '7' && !inShort && !inLong)
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime noEntryBefore = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.NoNewPosBfrTime);
                                if (barTime.TimeOfDay <= noEntryBefore.TimeOfDay)
                                {
                                    series[profitSeries].Data[bar] = series[profitSeries].Data[bar - 1];
                                    shortSignal = false;
                                    continue;
                                }
                            }

                            if (Studies[studyIndex].SRecord.NoNewPosAftr == 1 && FChartPeriod == '7' && !inShort && !inLong)
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime noEntryAfter = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.NoNewPosAftrTime);
                                if (barTime.TimeOfDay >= noEntryAfter.TimeOfDay)
                                {
                                    series[profitSeries].Data[bar] = series[profitSeries].Data[bar - 1];
                                    shortSignal = false;
                                    continue;
                                }
                            }

                            if (Studies[studyIndex].SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime ignoreFrom = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweenfromTime);
                                DateTime ignoreTo = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweentoTime);
                                if (barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay)
                                {
                                    series[profitSeries].Data[bar] = series[profitSeries].Data[bar - 1];
                                    shortSignal = false;
                                    continue;
                                }
                            }

                            shortOpen = true;
                            inShort = true;
                            entryBar = Math.Min(bar + Studies[studyIndex].SRecord.EntryDelay, rates[0].Length - 1);
                            // EntryRate 1 fills at the entry-rate row less slippage, floored at
                            // the bar's low; a sale fills lower. Rate 100 with Slippage 0.2 gives
                            // 99.8.
                            if (Studies[studyIndex].SRecord.EntryRate == 1)
                            {
                                entryPrice = rates[0][entryBar];
                                slippage = entryPrice * Studies[studyIndex].SRecord.Slippage / 100f;
                                entryPrice = entryPrice - slippage;
                                if (entryPrice < DataArray[entryBar].Low)
                                {
                                    entryPrice = DataArray[entryBar].Low;
                                }
                            }
                            else
                            {
                                entryPrice = DataArray[entryBar].Close;
                            }

                            // The first short trail trigger in the risk-unit modes is measured
                            // from the fill.
                            trailBase = entryPrice;
                            // The short stop sits above the fill and the target below it. A fill
                            // of 200 with EntryStop 2 and StopIncr 0.5 gives 202.5 as prices or
                            // 200 + 4 + 1 = 205 as percents.
                            if (Studies[studyIndex].SRecord.StopType == 0)
                            {
                                if (Studies[studyIndex].SRecord.EntryStop != 0f)
                                {
                                    stopPrice = entryPrice + Studies[studyIndex].SRecord.EntryStop + Studies[studyIndex].SRecord.StopIncr;
                                }

                                if (Studies[studyIndex].SRecord.Target != 0f)
                                {
                                    targetPrice = entryPrice - Studies[studyIndex].SRecord.Target;
                                }
                            }
                            else
                            {
                                if (Studies[studyIndex].SRecord.EntryStop != 0f)
                                {
                                    stopPrice = entryPrice + Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f + Studies[studyIndex].SRecord.StopIncr * entryPrice / 100f;
                                }

                                if (Studies[studyIndex].SRecord.Target != 0f)
                                {
                                    targetPrice = entryPrice - Studies[studyIndex].SRecord.Target * entryPrice / 100f;
                                }
                            }

                            // Short sizing follows the long rules with ShortPosRisk and
                            // ShortAmount, and the same zero EntryStop or NearQty inputs throw.
                            if (Studies[studyIndex].SRecord.RiskPos == 1)
                            {
                                if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    quantity = Convert.ToInt32(Math.Truncate((double)(Studies[studyIndex].SRecord.ShortPosRisk / Studies[studyIndex].SRecord.EntryStop)));
                                    if (Studies[studyIndex].SRecord.NearQty != 1)
                                    {
                                        quantity = quantity - quantity % Studies[studyIndex].SRecord.NearQty;
                                    }
                                }
                                else
                                {
                                    quantity = Convert.ToInt32(Math.Truncate((double)(Studies[studyIndex].SRecord.ShortPosRisk / (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f))));
                                    if (Studies[studyIndex].SRecord.NearQty != 1)
                                    {
                                        quantity = quantity - quantity % Studies[studyIndex].SRecord.NearQty;
                                    }
                                }
                            }
                            else if (Studies[studyIndex].SRecord.FixdQty == 1)
                            {
                                // Fixed short quantity uses the same lot and Multiplier rule as
                                // the long side.
                                quantity = Convert.ToInt32(Studies[studyIndex].SRecord.Qty * exchangeData[FExchPos].ScripData[FScripPos].MinimumLotQuantity);
                                if (FExchPos == 5 || FExchPos == 4 || FExchPos == 3)
                                {
                                    quantity = Convert.ToInt32(Studies[studyIndex].SRecord.Qty * exchangeData[FExchPos].ScripData[FScripPos].Multiplier);
                                }
                            }
                            else
                            {
                                // ShortAmount 10,000 at a fill of 233 gives 42 units.
                                quantity = Convert.ToInt32(Math.Truncate((double)(Studies[studyIndex].SRecord.ShortAmount / entryPrice)));
                                if (Studies[studyIndex].SRecord.NearQty != 1)
                                {
                                    quantity = quantity - quantity % Studies[studyIndex].SRecord.NearQty;
                                }
                            }

                            // Position value and cost follow the long rules, including AddPL.
                            positionValue = quantity * entryPrice;
                            if (Studies[studyIndex].SRecord.AddPL == 1)
                            {
                                positionValue = positionValue + runningProfit;
                            }

                            tradeCost = positionValue * Studies[studyIndex].SRecord.RoundTripCost / 100f;
                            series[entrySeries].Data[entryBar] = entryPrice;
                            // Short stop and target marks are written only when their settings are
                            // non-zero, so otherwise the entry bar keeps 0 in those series.
                            if (Studies[studyIndex].SRecord.EntryStop != 0f)
                            {
                                series[stopSeries].Data[entryBar] = stopPrice;
                            }

                            if (Studies[studyIndex].SRecord.Target != 0f)
                            {
                                series[targetSeries].Data[entryBar] = targetPrice;
                            }

                            series[quantitySeries].Data[entryBar] = quantity;
                            series[profitSeries].Data[entryBar] = runningProfit - tradeCost;
                            // The loss streak counts short entries the same way as long ones.
                            if (runningProfit < 0f)
                            {
                                losingStreak++;
                            }
                            else
                            {
                                losingStreak = 0;
                            }

                            // TradeType 1 marks a short in the record.
                            tradeIndex++;
                            Array.Resize(ref StrategySignals, tradeIndex + 1);
                            StrategySignals[tradeIndex].TradeNo = tradeIndex + 1;
                            StrategySignals[tradeIndex].TradeType = 1;
                            StrategySignals[tradeIndex].Qty = quantity;
                            StrategySignals[tradeIndex].EntryRate = entryPrice;
                            StrategySignals[tradeIndex].EntryDate = DataArray[bar].TradeDate;
                            StrategySignals[tradeIndex].HighOfTrade = entryPrice;
                            StrategySignals[tradeIndex].LowOfTrade = entryPrice;
                            // The recorded short entry stop is the lower of the fixed and
                            // indicator stops, so a fixed 102 against an indicator 103 records
                            // 102.
                            if (!noShortStop && Studies[studyIndex].SRecord.EntryStop != 0f)
                            {
                                if (stopPrice < stops[1][entryBar])
                                {
                                    series[stopLossSeries].Data[bar] = stopPrice;
                                    StrategySignals[tradeIndex].EntryStop = stopPrice;
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stopPrice);
                                }
                                else
                                {
                                    series[stopLossSeries].Data[bar] = stops[1][entryBar];
                                    StrategySignals[tradeIndex].EntryStop = stops[1][entryBar];
                                    StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stops[1][entryBar]);
                                }
                            }
                            else if (noShortStop)
                            {
                                series[stopLossSeries].Data[bar] = stopPrice;
                                StrategySignals[tradeIndex].EntryStop = stopPrice;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stopPrice);
                            }
                            else if (Studies[studyIndex].SRecord.EntryStop == 0f)
                            {
                                series[stopLossSeries].Data[bar] = stops[1][entryBar];
                                StrategySignals[tradeIndex].EntryStop = stops[1][entryBar];
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stops[1][entryBar]);
                            }

                            // IgnoreIndicatorStop 1 replaces the short choice with the fixed stop.
                            if (Studies[studyIndex].SRecord.IgnoreIndicatorStop == 1)
                            {
                                series[stopLossSeries].Data[bar] = stopPrice;
                                StrategySignals[tradeIndex].EntryStop = stopPrice;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], stopPrice);
                            }

                            // The open short record starts its exit fields at the signal bar and
                            // carries the entry text, like a long.
                            StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                            StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                            StrategySignals[tradeIndex].Reason = CachedTextTen.ToCharArray();
                            StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextTen.Length;
                            StrategySignals[tradeIndex].StartBarofTrade = bar;
                            // Entering short drops a waiting long signal and clears inLong, and
                            // the continue leaves the entry bar unmanaged.
                            longSignal = false;
                            longOpen = false;
                            inLong = false;
                            continue;
                        }

                        // Managing an open short in the same order as the long side: previous-bar
                        // adjustments, this bar's exits, then next-bar triggers.
                        if (shortSignal & shortOpen)
                        {
                            // Break-even moves the short stop down to breakEvenBase less
                            // BreakEvenStop risk units: base 102, risk 2 and BreakEvenStop 1 give
                            // 100.
                            if (!breakEvenDone && breakEvenReached)
                            {
                                stopPrice = breakEvenBase - riskAmount * Studies[studyIndex].SRecord.BreakEvenStop;
                                breakEvenApplied = true;
                                breakEvenReached = false;
                                breakEvenDone = true;
                            }

                            // Trailing lowers the short stop to trailLevel plus the trail distance
                            // and keeps it at or below the previous bar's stop. With trailLevel 94
                            // and TrailStop 2 (StopType 0), a stop of 99 drops to 96.
                            if (Studies[studyIndex].SRecord.TrailStop != 0f && trailHit)
                            {
                                if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    if (stopPrice > trailLevel + Studies[studyIndex].SRecord.TrailStop)
                                    {
                                        stopPrice = trailLevel + Studies[studyIndex].SRecord.TrailStop;
                                    }

                                    if (stopPrice > series[stopSeries].Data[bar - 1])
                                    {
                                        stopPrice = series[stopSeries].Data[bar - 1];
                                    }
                                }
                                else if (Studies[studyIndex].SRecord.StopType == 1)
                                {
                                    if (stopPrice > trailLevel + Studies[studyIndex].SRecord.TrailStop * trailLevel / 100f)
                                    {
                                        stopPrice = trailLevel + Studies[studyIndex].SRecord.TrailStop * trailLevel / 100f;
                                    }

                                    if (stopPrice > series[stopSeries].Data[bar - 1])
                                    {
                                        stopPrice = series[stopSeries].Data[bar - 1];
                                    }
                                }
                                else if (Studies[studyIndex].SRecord.TrailTillBe == 1)
                                {
                                    // TrailTillBe 1 for shorts trails until the previous stop
                                    // falls to the entry rate, then locks.
                                    if (!trailLocked)
                                    {
                                        if (stopPrice > trailLevel + Studies[studyIndex].SRecord.TrailStop * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f))
                                        {
                                            stopPrice = trailLevel + Studies[studyIndex].SRecord.TrailStop * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                        }

                                        if (stopPrice > series[stopSeries].Data[bar - 1])
                                        {
                                            stopPrice = series[stopSeries].Data[bar - 1];
                                        }

                                        if (series[stopSeries].Data[bar - 1] <= rates[0][entryBar])
                                        {
                                            trailLocked = true;
                                        }
                                    }
                                }
                                else if (series[stopSeries].Data[bar - 1] <= rates[0][entryBar])
                                {
                                    // Once the previous short stop is at or below the entry rate,
                                    // the TrailStopBE multiple is used.
                                    if (stopPrice > trailLevel + Studies[studyIndex].SRecord.TrailStopBE * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f))
                                    {
                                        stopPrice = trailLevel + Studies[studyIndex].SRecord.TrailStopBE * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                    }

                                    if (stopPrice > series[stopSeries].Data[bar - 1])
                                    {
                                        stopPrice = series[stopSeries].Data[bar - 1];
                                    }
                                }
                                else
                                {
                                    if (stopPrice > trailLevel + Studies[studyIndex].SRecord.TrailStop * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f))
                                    {
                                        stopPrice = trailLevel + Studies[studyIndex].SRecord.TrailStop * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                    }

                                    if (stopPrice > series[stopSeries].Data[bar - 1])
                                    {
                                        stopPrice = series[stopSeries].Data[bar - 1];
                                    }
                                }

                                // The short trail is applied once per trigger.
                                trailHit = false;
                            }

                            // The short target is tested against the bar's low, and not during a
                            // short target-trend hold.
                            if (Studies[studyIndex].SRecord.Target != 0f && lows[bar] <= targetPrice && !shortTrendHold)
                            {
                                exitBar = bar;
                                targetHit = true;
                            }

                            // The short fixed stop is tested against the bar's high, using the
                            // stop from before this bar's StopIncr step.
                            if (Studies[studyIndex].SRecord.EntryStop != 0f && highs[bar] >= stopPrice)
                            {
                                exitBar = bar;
                                stopHit = true;
                            }

                            // Same gate as the long side: AddBreakEven with IgnoreIndicatorStop
                            // holds the indicator stop back until break-even is applied.
                            if (Studies[studyIndex].SRecord.AddBreakEven == 1)
                            {
                                shortUseIndicatorStop = true;
                                if (Studies[studyIndex].SRecord.IgnoreIndicatorStop == 1)
                                {
                                    shortUseIndicatorStop = false;
                                    if (breakEvenApplied)
                                    {
                                        shortUseIndicatorStop = true;
                                    }
                                }
                            }
                            else
                            {
                                shortUseIndicatorStop = true;
                            }

                            if (shortUseIndicatorStop && !noShortStop)
                            {
                                // The first reading takes the lower of this and the previous bar's
                                // short indicator stop, and after that it only falls. 104 then 103
                                // give 103; a later 103.5 keeps 103.
                                if (indicatorStop == 0f)
                                {
                                    if (stops[1][bar] > stops[1][bar - 1])
                                    {
                                        indicatorStop = stops[1][bar - 1];
                                    }
                                    else
                                    {
                                        indicatorStop = stops[1][bar];
                                    }
                                }
                                else if (indicatorStop > stops[1][bar])
                                {
                                    indicatorStop = stops[1][bar];
                                }

                                // A high at or above the ratcheted level leads to an
                                // indicator-stop close later on this bar.
                                if (highs[bar] >= indicatorStop)
                                {
                                    exitBar = bar;
                                    shortIndicatorStopHit = true;
                                }
                            }

                            // A short exit signal sets the close ExitDelay bars ahead, as on the
                            // long side.
                            if (!noShortExit && shortExit[shortExitInput][bar] == 1f)
                            {
                                exitBar = bar + Studies[studyIndex].SRecord.ExitDelay;
                                shortExitHit = true;
                            }

                            // Short risk per unit follows the long cases, with the indicator
                            // distance measured above the entry rate.
                            if (!noShortStop && Studies[studyIndex].SRecord.EntryStop != 0f)
                            {
                                if (Studies[studyIndex].SRecord.IgnoreIndicatorStop == 0)
                                {
                                    if (Studies[studyIndex].SRecord.StopType == 0)
                                    {
                                        riskAmount = Math.Min(Math.Abs(rates[0][entryBar] - stops[1][entryBar]), Studies[studyIndex].SRecord.EntryStop);
                                    }
                                    else
                                    {
                                        riskAmount = Math.Min(Math.Abs(rates[0][entryBar] - stops[1][entryBar]), Studies[studyIndex].SRecord.EntryStop * rates[0][entryBar] / 100f);
                                    }
                                }
                                else if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    riskAmount = Studies[studyIndex].SRecord.EntryStop;
                                }
                                else
                                {
                                    riskAmount = Studies[studyIndex].SRecord.EntryStop * rates[0][entryBar] / 100f;
                                }
                            }
                            else if (noShortStop)
                            {
                                if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    riskAmount = Studies[studyIndex].SRecord.EntryStop;
                                }
                                else
                                {
                                    riskAmount = Studies[studyIndex].SRecord.EntryStop * rates[0][entryBar] / 100f;
                                }
                            }
                            else if (Studies[studyIndex].SRecord.EntryStop == 0f)
                            {
                                // With EntryStop 0 the risk is the short indicator stop less the
                                // entry rate: 103 against 100 gives 3.
                                riskAmount = stops[1][entryBar] - rates[0][entryBar];
                            }
                            else
                            {
                                Studies[studyIndex].SRecord.AddBreakEven = 0;
                            }

                            // The short break-even trigger is the entry rate less BreakEvenTrigger
                            // risk units, 100 − 2 × 1.5 = 97, reached when the low gets there.
                            if (Studies[studyIndex].SRecord.AddBreakEven == 1 && !breakEvenDone)
                            {
                                breakEvenLevel = rates[0][entryBar] - riskAmount * Studies[studyIndex].SRecord.BreakEvenTrigger;
                                breakEvenLevel = (float)Math.Round((double)breakEvenLevel, exchangeData[FExchPos].Decmal);
                                if (lows[bar] <= breakEvenLevel)
                                {
                                    breakEvenLevel = lows[bar];
                                    breakEvenReached = true;
                                    if (!noShortStop && Studies[studyIndex].SRecord.EntryStop != 0f)
                                    {
                                        if (Studies[studyIndex].SRecord.IgnoreIndicatorStop == 0)
                                        {
                                            // The short base is the lower of the fixed stop
                                            // plotted at entry and the indicator stop at entry.
                                            breakEvenBase = Math.Min(series[stopSeries].Data[entryBar], stops[1][entryBar]);
                                        }
                                        else
                                        {
                                            breakEvenBase = series[stopSeries].Data[entryBar];
                                        }
                                    }
                                    else if (noShortStop)
                                    {
                                        breakEvenBase = series[stopSeries].Data[entryBar];
                                    }
                                    else if (Studies[studyIndex].SRecord.EntryStop == 0f)
                                    {
                                        breakEvenBase = stops[1][entryBar];
                                    }
                                }
                            }

                            // The short trailing gate follows the same break-even rule as the long
                            // one.
                            if (Studies[studyIndex].SRecord.AddBreakEven == 1)
                            {
                                trailAllowed = true;
                                if (Studies[studyIndex].SRecord.AddTrialStopAfterBreakeven == 1)
                                {
                                    trailAllowed = false;
                                    if (breakEvenApplied)
                                    {
                                        trailAllowed = true;
                                    }
                                }
                            }
                            else
                            {
                                trailAllowed = true;
                            }

                            // The short trail trigger sits below the entry rate or trailBase.
                            // Entry rate 100 with TrailTrigger 5 (StopType 0) triggers on lows of
                            // 95 or less.
                            if (trailAllowed && Studies[studyIndex].SRecord.TrailTrigger != 0f)
                            {
                                if (Studies[studyIndex].SRecord.StopType == 0)
                                {
                                    trailLevel = rates[0][entryBar] - Studies[studyIndex].SRecord.TrailTrigger;
                                }
                                else if (Studies[studyIndex].SRecord.StopType == 1)
                                {
                                    trailLevel = rates[0][entryBar] - Studies[studyIndex].SRecord.TrailTrigger * rates[0][entryBar] / 100f;
                                }
                                else if (Studies[studyIndex].SRecord.TrailTillBe == 1)
                                {
                                    if (!trailLocked)
                                    {
                                        trailLevel = trailBase - Studies[studyIndex].SRecord.TrailTrigger * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                    }
                                }
                                else
                                {
                                    trailLevel = trailBase - Studies[studyIndex].SRecord.TrailTrigger * (Studies[studyIndex].SRecord.EntryStop * entryPrice / 100f);
                                }

                                trailLevel = (float)Math.Round((double)trailLevel, exchangeData[FExchPos].Decmal);
                                // On a trigger, trailLevel becomes the bar's low and trailBase the
                                // entry-rate row of this bar.
                                if (lows[bar] <= trailLevel)
                                {
                                    trailLevel = lows[bar];
                                    trailBase = rates[0][bar];
                                    trailHit = true;
                                }
                            }

                            // A stop or exit during a short target-trend hold ends the hold and
                            // blocks booking, as on the long side.
                            if (Studies[studyIndex].SRecord.Target_Trend == 1 && inShort && (stopHit | shortIndicatorStopHit | shortExitHit) && shortTrendHold)
                            {
                                shortTrendHold = false;
                                shortExitAllowed = false;
                            }

                            // Open short profit is marked at the bar's high, the worst price for a
                            // short: 10 units from 100 with a high of 102 show −20.
                            tradeProfit = quantity * (entryPrice - highs[bar]);
                            tradeProfitPercent = tradeProfit / positionValue * 100f;
                            // StopIncr is taken off each bar, and the result is capped at the
                            // previous bar's stop once that bar is the entry bar or later (with an
                            // entry delay the bars before it hold no stop of this trade).
                            stopPrice = stopPrice - Studies[studyIndex].SRecord.StopIncr;
                            if (bar > entryBar && stopPrice > series[stopSeries].Data[bar - 1])
                            {
                                stopPrice = series[stopSeries].Data[bar - 1];
                            }

                            // Per-bar plots of stop and target while the short is open.
                            series[stopSeries].Data[bar] = stopPrice;
                            series[targetSeries].Data[bar] = targetPrice;
                            // Quantity is plotted as a negative number while short, so the sign of
                            // the series tells long from short.
                            series[quantitySeries].Data[bar] = -quantity;
                            tradeProfitPercent = tradeProfit / positionValue * 100f;
                            // The short's open-profit plot is also written only while the record
                            // carries the entry text.
                            if (new string(StrategySignals[tradeIndex].Reason, 0, (int)StrategySignals[tradeIndex].ReasonLength) == CachedTextTen)
                            {
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                }
                            }

                            // The holding limit counts short bars the same way as long bars.
                            barsHeld++;
                            if (barsHeld >= Studies[studyIndex].SRecord.MaxHoldBars)
                            {
                                maxBarsReached = true;
                            }

                            // The stop-loss series for a short shows the lower of the fixed and
                            // indicator stops.
                            if (!noShortStop && Studies[studyIndex].SRecord.EntryStop != 0f)
                            {
                                if (stopPrice < indicatorStop)
                                {
                                    series[stopLossSeries].Data[bar] = stopPrice;
                                }
                                else
                                {
                                    series[stopLossSeries].Data[bar] = indicatorStop;
                                }

                                // An indicator stop of 0 would win that minimum, so the fixed stop
                                // is shown instead.
                                if (indicatorStop == 0d)
                                {
                                    series[stopLossSeries].Data[bar] = stopPrice;
                                }
                            }
                            else if (noShortStop)
                            {
                                series[stopLossSeries].Data[bar] = stopPrice;
                            }
                            else if (Studies[studyIndex].SRecord.EntryStop == 0f)
                            {
                                series[stopLossSeries].Data[bar] = indicatorStop;
                            }

                            // Session close on period '7' closes the short as an exit signal at or
                            // after CloseAtTime.
                            if (Studies[studyIndex].SRecord.CloseAllPos == 1 && FChartPeriod == '7')
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime closeAt = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.CloseAtTime);
                                if (barTime.TimeOfDay >= closeAt.TimeOfDay)
                                {
                                    exitBar = bar + Studies[studyIndex].SRecord.ExitDelay;
                                    shortExitHit = true;
                                }
                            }

                            // Widens the open short record's high and low with this bar.
                            if (tradeIndex > -1)
                            {
                                barHigh = DataArray[bar].High;
                                barLow = DataArray[bar].Low;
                                if (new string(StrategySignals[tradeIndex].Reason, 0, (int)StrategySignals[tradeIndex].ReasonLength) == CachedTextTen)
                                {
                                    if (StrategySignals[tradeIndex].HighOfTrade < barHigh)
                                    {
                                        StrategySignals[tradeIndex].HighOfTrade = DataArray[bar].High;
                                    }

                                    if (StrategySignals[tradeIndex].LowOfTrade > barLow || StrategySignals[tradeIndex].LowOfTrade <= 0d)
                                    {
                                        StrategySignals[tradeIndex].LowOfTrade = DataArray[bar].Low;
                                    }
                                }
                            }

                            // Inside the ignore window the short's exit flags are cleared, and the
                            // holding limit still applies.
                            if (Studies[studyIndex].SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                            {
                                barTime = IntellectExtensions.ToDateTime(DataArray[bar].TradeDate);
                                DateTime ignoreFrom = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweenfromTime);
                                DateTime ignoreTo = IntellectExtensions.ToDateTime(Studies[studyIndex].SRecord.IgnorebetweentoTime);
                                if (barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay)
                                {
                                    targetHit = false;
                                    stopHit = false;
                                    shortIndicatorStopHit = false;
                                    shortExitHit = false;
                                }
                            }
                        }

                        // Keeps the open short record's exit fields on the latest bar, falling
                        // back to the previous bar for a zero date or close.
                        if (bar <= lastBar && tradeIndex != -1 && new string(StrategySignals[tradeIndex].Reason, 0, (int)StrategySignals[tradeIndex].ReasonLength) == CachedTextTen)
                        {
                            StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                            StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            StrategySignals[tradeIndex].EndBarofTrade = bar;
                            if (DataArray[bar].TradeDate == 0)
                            {
                                StrategySignals[tradeIndex].ExitDate = DataArray[bar - 1].TradeDate;
                            }

                            if (DataArray[bar].Close == 0d)
                            {
                                StrategySignals[tradeIndex].ExitRate = DataArray[bar - 1].Close;
                            }
                        }

                        // Short target close. Target_Trend 1 keeps the short running after the
                        // record is closed.
                        if (targetHit)
                        {
                            if (Studies[studyIndex].SRecord.Target_Trend == 1)
                            {
                                shortTrendHold = true;
                            }

                            // For shorts, SettingsLow_Combo 2 fills a target at the exit bar's
                            // close.
                            if (Studies[studyIndex].SRecord.SettingsLow_Combo == 2)
                            {
                                series[exitSeries].Data[exitBar] = DataArray[exitBar].Close;
                                tradeProfit = quantity * (entryPrice - DataArray[exitBar].Close);
                                tradeProfitPercent = tradeProfit / positionValue * 100f;
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                    runningProfit = tradeProfit + runningProfit - tradeCost;
                                }

                                StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                StrategySignals[tradeIndex].ExitRate = DataArray[exitBar].Close;
                            }
                            else
                            {
                                // Otherwise the fill is the target price: 10 units from 100 to a
                                // target of 95 book 50.
                                series[exitSeries].Data[exitBar] = targetPrice;
                                tradeProfit = quantity * (entryPrice - targetPrice);
                                tradeProfitPercent = tradeProfit / positionValue * 100f;
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                    runningProfit = tradeProfit + runningProfit - tradeCost;
                                }

                                StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                StrategySignals[tradeIndex].ExitRate = targetPrice;
                            }

                            // The target reason text ends the open-record updates for this short.
                            StrategySignals[tradeIndex].Reason = CachedTextThree.ToCharArray();
                            StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextThree.Length;
                            StrategySignals[tradeIndex].EndBarofTrade = bar;
                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            targetPrice = 0f;
                            shortSignal = false;
                            shortOpen = false;
                            targetHit = false;
                            stopHit = false;
                            shortIndicatorStopHit = false;
                            shortExitHit = false;
                            // During a short target-trend hold, break-even, trail and
                            // indicator-stop state are kept.
                            if (!shortTrendHold)
                            {
                                breakEvenApplied = false;
                                breakEvenReached = false;
                                breakEvenDone = false;
                                trailHit = false;
                                trailLocked = false;
                                indicatorStop = 0f;
                                trailBase = 0f;
                                riskAmount = 0f;
                            }

                            // Closing the short also drops a waiting long signal.
                            longSignal = false;
                            longOpen = false;
                            maxBarsReached = false;
                            barsHeld = 0;
                            inShort = false;
                            lastExitKind = StringResources.Strings.GetString(78134);
                            // Under Target_Trend the short signal bar is kept unless the long side
                            // asked for a reset.
                            if (Studies[studyIndex].SRecord.Target_Trend == 1)
                            {
                                if (clearShortSignal)
                                {
                                    shortSignalBar = -1;
                                }
                            }
                            else
                            {
                                shortSignalBar = -1;
                            }

                            clearShortSignal = false;
                            // With RemAndApplyOppSignal 1 and a long reversal pending, the loop
                            // repeats this bar so the long side runs again with the short closed.
                            bool reapplyAfterTarget = !inShort && Studies[studyIndex].SRecord.RemAndApplyOppSignal == 1;
                            if (reapplyAfterTarget & longReversePending)
                            {
                                repeatBar = true;
                            }

                            // Reopens the short for a target-trend hold.
                            if (shortTrendHold)
                            {
                                shortSignal = true;
                                shortOpen = true;
                                inShort = true;
                            }
                        }

                        // Short fixed-stop close. When a short target-trend hold has just ended,
                        // only the state reset runs.
                        if (stopHit)
                        {
                            if (shortExitAllowed)
                            {
                                // For shorts, SettingsHigh_Combo 2 fills a stop at the exit bar's
                                // close.
                                if (Studies[studyIndex].SRecord.SettingsHigh_Combo == 2)
                                {
                                    series[exitSeries].Data[exitBar] = DataArray[exitBar].Close;
                                    tradeProfit = quantity * (entryPrice - DataArray[exitBar].Close);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = DataArray[exitBar].Close;
                                }
                                else
                                {
                                    // Otherwise the fill is the stop: 10 units from 100 stopped at
                                    // 101.5 book −15.
                                    series[exitSeries].Data[exitBar] = stopPrice;
                                    tradeProfit = quantity * (entryPrice - stopPrice);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = stopPrice;
                                }

                                // When trailHit is still set, the record reports this bar's low as
                                // the exit rate and uses the trailing reason text.
                                if (trailHit)
                                {
                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = lows[bar];
                                    StrategySignals[tradeIndex].Reason = CachedTextFour.ToCharArray();
                                    StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextFour.Length;
                                }
                                else
                                {
                                    StrategySignals[tradeIndex].Reason = CachedTextFive.ToCharArray();
                                    StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextFive.Length;
                                }

                                StrategySignals[tradeIndex].EndBarofTrade = bar;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            }

                            // Full short reset after a stop, ending any short target-trend hold.
                            targetPrice = 0f;
                            targetHit = false;
                            indicatorStop = 0f;
                            stopHit = false;
                            shortSignal = false;
                            shortOpen = false;
                            shortIndicatorStopHit = false;
                            shortExitHit = false;
                            breakEvenApplied = false;
                            breakEvenReached = false;
                            breakEvenDone = false;
                            trailHit = false;
                            longSignal = false;
                            longOpen = false;
                            maxBarsReached = false;
                            barsHeld = 0;
                            inShort = false;
                            lastExitKind = StringResources.Strings.GetString(78158);
                            riskAmount = 0f;
                            trailLocked = false;
                            trailBase = 0f;
                            shortTrendHold = false;
                            shortExitAllowed = true;
                            if (clearShortSignal)
                            {
                                shortSignalBar = -1;
                            }

                            clearShortSignal = false;
                            // A pending long reversal repeats the bar after a short stop close as
                            // well.
                            bool reapplyAfterStop = !inShort && Studies[studyIndex].SRecord.RemAndApplyOppSignal == 1;
                            if (reapplyAfterStop & longReversePending)
                            {
                                repeatBar = true;
                            }
                        }

                        // Short indicator-stop close, at the exit bar's close with
                        // SettingsHigh_Combo 2 or at the short indicator series.
                        if (shortIndicatorStopHit)
                        {
                            if (shortExitAllowed)
                            {
                                if (Studies[studyIndex].SRecord.SettingsHigh_Combo == 2)
                                {
                                    series[exitSeries].Data[exitBar] = DataArray[exitBar].Close;
                                    tradeProfit = quantity * (entryPrice - DataArray[exitBar].Close);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = DataArray[exitBar].Close;
                                }
                                else
                                {
                                    // Profit uses the indicator series at exitBar: 10 units from
                                    // 100 out at 103 book −30.
                                    series[exitSeries].Data[exitBar] = stops[1][exitBar];
                                    tradeProfit = quantity * (entryPrice - stops[1][exitBar]);
                                    tradeProfitPercent = tradeProfit / positionValue * 100f;
                                    if (Studies[studyIndex].SRecord.ProfitType == 1)
                                    {
                                        series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                        runningProfit = tradeProfit + runningProfit - tradeCost;
                                    }

                                    StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                    StrategySignals[tradeIndex].ExitRate = stops[1][exitBar];
                                }

                                // The record gets the short indicator-stop reason text.
                                StrategySignals[tradeIndex].Reason = CachedTextSeven.ToCharArray();
                                StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextSeven.Length;
                                StrategySignals[tradeIndex].EndBarofTrade = bar;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            }

                            targetPrice = 0f;
                            indicatorStop = 0f;
                            targetHit = false;
                            stopHit = false;
                            shortSignal = false;
                            shortOpen = false;
                            shortIndicatorStopHit = false;
                            shortExitHit = false;
                            breakEvenApplied = false;
                            breakEvenReached = false;
                            breakEvenDone = false;
                            trailHit = false;
                            longSignal = false;
                            longOpen = false;
                            maxBarsReached = false;
                            barsHeld = 0;
                            inShort = false;
                            lastExitKind = StringResources.Strings.GetString(78254);
                            riskAmount = 0f;
                            trailLocked = false;
                            trailBase = 0f;
                            shortTrendHold = false;
                            shortExitAllowed = true;
                            if (clearShortSignal)
                            {
                                shortSignalBar = -1;
                            }

                            clearShortSignal = false;
                            // A pending long reversal repeats the bar after a short indicator-stop
                            // close too.
                            bool reapplyAfterIndicatorStop = !inShort && Studies[studyIndex].SRecord.RemAndApplyOppSignal == 1;
                            if (reapplyAfterIndicatorStop & longReversePending)
                            {
                                repeatBar = true;
                            }
                        }

                        // Short exit-signal close at the exit rate plus slippage (a buy fills
                        // higher), capped at the bar high. As with the long close, rates[1] keeps
                        // its value.
                        if (shortExitHit)
                        {
                            if (shortExitAllowed)
                            {
                                series[exitSeries].Data[exitBar] = rates[1][exitBar];
                                slippage = rates[1][exitBar] * Studies[studyIndex].SRecord.Slippage / 100f;
                                exitPrice = rates[1][exitBar] + slippage;
                                if (exitPrice > DataArray[exitBar].High)
                                {
                                    exitPrice = DataArray[exitBar].High;
                                }

                                tradeProfit = quantity * (entryPrice - exitPrice);
                                tradeProfitPercent = tradeProfit / positionValue * 100f;
                                if (Studies[studyIndex].SRecord.ProfitType == 1)
                                {
                                    series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                                }
                                else
                                {
                                    series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                    runningProfit = tradeProfit + runningProfit - tradeCost;
                                }

                                StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                                StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                                StrategySignals[tradeIndex].Reason = CachedTextOne.ToCharArray();
                                StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextOne.Length;
                                StrategySignals[tradeIndex].EndBarofTrade = bar;
                                StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            }

                            // A short exit-signal close resets the same state as the other short
                            // closes but sets no repeat.
                            targetPrice = 0f;
                            indicatorStop = 0f;
                            targetHit = false;
                            stopHit = false;
                            shortSignal = false;
                            shortOpen = false;
                            shortExitHit = false;
                            shortIndicatorStopHit = false;
                            breakEvenApplied = false;
                            breakEvenReached = false;
                            breakEvenDone = false;
                            trailHit = false;
                            longSignal = false;
                            longOpen = false;
                            maxBarsReached = false;
                            barsHeld = 0;
                            inShort = false;
                            lastExitKind = StringResources.Strings.GetString(78110);
                            riskAmount = 0f;
                            trailLocked = false;
                            trailBase = 0f;
                            shortTrendHold = false;
                            shortExitAllowed = true;
                            if (clearShortSignal)
                            {
                                shortSignalBar = -1;
                            }

                            clearShortSignal = false;
                        }

                        // Short holding-limit close, priced like the exit-signal close.
                        if (maxBarsReached)
                        {
                            exitBar = bar;
                            series[exitSeries].Data[exitBar] = rates[1][exitBar];
                            slippage = rates[1][exitBar] * Studies[studyIndex].SRecord.Slippage / 100f;
                            exitPrice = rates[1][exitBar] + slippage;
                            if (exitPrice > DataArray[exitBar].High)
                            {
                                exitPrice = DataArray[exitBar].High;
                            }

                            tradeProfit = quantity * (entryPrice - exitPrice);
                            tradeProfitPercent = tradeProfit / positionValue * 100f;
                            if (Studies[studyIndex].SRecord.ProfitType == 1)
                            {
                                series[profitSeries].Data[bar] = tradeProfitPercent - Studies[studyIndex].SRecord.RoundTripCost;
                            }
                            else
                            {
                                series[profitSeries].Data[bar] = tradeProfit + runningProfit - tradeCost;
                                runningProfit = tradeProfit + runningProfit - tradeCost;
                            }

                            StrategySignals[tradeIndex].ExitDate = DataArray[bar].TradeDate;
                            StrategySignals[tradeIndex].ExitRate = DataArray[bar].Close;
                            StrategySignals[tradeIndex].Reason = CachedTextNine.ToCharArray();
                            StrategySignals[tradeIndex].ReasonLength = (byte)CachedTextNine.Length;
                            StrategySignals[tradeIndex].EndBarofTrade = bar;
                            StrategySignals[tradeIndex].StopLoss = new StopLossRevisedRec(bar, CandleIndexes[bar], series[stopLossSeries].Data[bar]);
                            // The same full reset after a short holding-limit close.
                            targetPrice = 0f;
                            indicatorStop = 0f;
                            targetHit = false;
                            stopHit = false;
                            shortSignal = false;
                            shortOpen = false;
                            shortExitHit = false;
                            shortIndicatorStopHit = false;
                            breakEvenApplied = false;
                            breakEvenReached = false;
                            breakEvenDone = false;
                            trailHit = false;
                            longSignal = false;
                            longOpen = false;
                            maxBarsReached = false;
                            barsHeld = 0;
                            inShort = false;
                            trailLocked = false;
                            trailBase = 0f;
                            lastExitKind = StringResources.Strings.GetString(78234);
                            riskAmount = 0f;
                        }
                    }

                    // Flat-bar profit. With no signal on either side, the profit bar shows 0 in
                    // percent mode or the running total in money mode, so the money curve moves
                    // only at closes. A bar with a waiting signal keeps whatever earlier steps
                    // wrote, or 0.
                    if (!longSignal && !shortSignal)
                    {
                        if (Studies[studyIndex].SRecord.ProfitType == 1)
                        {
                            series[profitSeries].Data[bar] = 0f;
                        }
                        else
                        {
                            series[profitSeries].Data[bar] = runningProfit;
                        }
                    }
                    else if (Studies[studyIndex].SRecord.Target_Trend == 1 && lastExitKind == StringResources.Strings.GetString(78134) && (longExitAllowed | shortExitAllowed))
                    {
                        // During a target-trend hold the last close kind is the target text, so
                        // the held position plots flat profit, since its gain was booked at the
                        // target.
                        if (Studies[studyIndex].SRecord.ProfitType == 1)
                        {
                            series[profitSeries].Data[bar] = 0f;
                        }
                        else
                        {
                            series[profitSeries].Data[bar] = runningProfit;
                        }
                    }

                    if (repeatBar)
                    {
                        // Stepping bar back cancels the loop's increment, so the next pass handles
                        // this bar again with the updated state.
                        bar--;
                        repeatBar = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller continues with partly
                // filled series and records.
                IntellectExtensions.Log(ex);
            }
        }
    }
}
