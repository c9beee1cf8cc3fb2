/*
 * Turns indicator series into per-bar 0/1 flags and replays those flags as a bar-by-bar long and
 * short trading simulation over the chart's data. Each method works on one study a. It reads that
 * study's settings from Studies[a] and writes output series into StudyArrRec[a].StudyArr2 starting
 * at slot b, so the caller must keep slot b and the slots after it free for that study. The three
 * marking methods write one crossing flag series to slot b+1 and another to slot b. Two of them
 * first run CalculateStochasticSlow and read its result back out of slot b before reusing that
 * slot for flags. SimulateTrades takes chosen flag arrays, fills slots b to b+5 and rebuilds
 * StrategySignals with one record per trade. ApplyTrailingBand draws a band whose side follows
 * whichever of two flag arrays fired last.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using HelperUtility;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    internal partial class FrmChartNew : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Flags level crossings of series c for study a. Slot b+1 gets 1 where c crosses
        /// Per.Value1, upward when InputRec.Input2 is 0 and downward otherwise. Slot b does the
        /// same with Per.Value2, its direction set by InputRec.Input3. Both tests are strict, so a
        /// bar sitting exactly on the level never counts: with Value1 30, c going 29, 30, 31 flags
        /// nothing, while 29 then 31 flags the second bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkCrossSignals(int a, int b, float[] c)
        {
            // The scan ends at the earlier of the last bar and the last visible record, inclusive,
            // so that index must be below c.Length.
            int d = Math.Min(this.FNextRHSBarTick, this.LastVisibleRecord);
            // Fresh arrays sized to c replace the old output, so bar 0 and any bar past d read as
            // 0 without being written.
            this.StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            this.StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            // Starts at 1 because each test compares bar e with bar e-1.
            for (int e = 1; e <= d; e++)
            {
                this.StudyArrRec[a].StudyArr2[b + 1].Data[e] = 0f;
                this.StudyArrRec[a].StudyArr2[b].Data[e] = 0f;
                if (this.Studies[a].InputRec.Input2 == 0)
                {
                    if ((c[e - 1] < this.Studies[a].Per.Value1) && (c[e] > this.Studies[a].Per.Value1))
                    {
                        this.StudyArrRec[a].StudyArr2[b + 1].Data[e] = 1f;
                    }
                }
                else
                {
                    if ((c[e - 1] > this.Studies[a].Per.Value1) && (c[e] < this.Studies[a].Per.Value1))
                    {
                        this.StudyArrRec[a].StudyArr2[b + 1].Data[e] = 1f;
                    }
                }
                if (this.Studies[a].InputRec.Input3 == 0)
                {
                    if ((c[e - 1] < this.Studies[a].Per.Value2) && (c[e] > this.Studies[a].Per.Value2))
                    {
                        this.StudyArrRec[a].StudyArr2[b].Data[e] = 1f;
                    }
                }
                else
                {
                    if ((c[e - 1] > this.Studies[a].Per.Value2) && (c[e] < this.Studies[a].Per.Value2))
                    {
                        this.StudyArrRec[a].StudyArr2[b].Data[e] = 1f;
                    }
                }
            }
        }

        /// <summary>
        /// Flags crossings of the study's overbought and oversold levels. Slot b+1 gets 1 where the
        /// line rises through OverboughtLevel, and slot b gets 1 where it falls through
        /// OversoldLevel; both tests are strict. Nothing runs, and both slots keep their previous
        /// arrays, until the last bar index reaches Gen.Value2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkOverboughtOversold(int a, int b, float[] c, float[] d, float[] e)
        {
            if (this.FNextRHSBarTick >= this.Studies[a].Gen.Value2)
            {
                int rHSTick = this.FNextRHSBarTick + 1;
                float[] dest = new float[this.DataArray.Length];
                this.StudyArrRec[a].StudyArr2[b + 1].Data = new float[this.DataArray.Length];
                // The crossing tests read whatever CalculateStochasticSlow leaves in slot b.
                this.CalculateStochasticSlow(a, b, c, d, e);
                // The copy is needed because the loop below overwrites slot b with 0 and 1 flags,
                // and testing the slot directly would compare against flags already written. Slot
                // b must hold at least DataArray.Length values.
                Array.Copy(this.StudyArrRec[a].StudyArr2[b].Data, dest, dest.Length);
                // Runs through the last bar inclusive and, unlike the other two marking methods,
                // is not capped at LastVisibleRecord.
                for (int i = 1; i < rHSTick; i++)
                {
                    this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = 0f;
                    this.StudyArrRec[a].StudyArr2[b].Data[i] = 0f;
                    if ((dest[i - 1] < this.Studies[a].OverboughtLevel) && (dest[i] > this.Studies[a].OverboughtLevel))
                    {
                        this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1f;
                    }
                    if ((dest[i - 1] > this.Studies[a].OversoldLevel) && (dest[i] < this.Studies[a].OversoldLevel))
                    {
                        this.StudyArrRec[a].StudyArr2[b].Data[i] = 1f;
                    }
                }
            }
        }

        /// <summary>
        /// Flags crossings between the stochastic line and a moving average of it, kept only when
        /// the bar's percent change in c is large enough. Slot b+1 gets 1 when the line crosses
        /// above its average and c rose by at least Gen.Value4 percent. Slot b gets 1 when the line
        /// crosses below and c fell by at least that much. Nothing runs until the last bar index
        /// reaches both Gen.Value1 and Gen.Value2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkPercentChangeCross(int a, int b, float[] c, float[] d, float[] e)
        {
            // src holds the stochastic line and dest its average. Each needs its own copy because
            // slot b is used three times: for the line, then for the average, then for the output
            // flags.
            float[] src = new float[this.DataArray.Length];
            float[] dest = new float[this.DataArray.Length];
            if (this.FNextRHSBarTick >= Math.Max(this.Studies[a].Gen.Value2, this.Studies[a].Gen.Value1))
            {
                // Upper bound is inclusive and capped at the last visible record.
                int rHSTick = Math.Min(this.FNextRHSBarTick, this.LastVisibleRecord);
                float single1 = 0f;
                this.StudyArrRec[a].StudyArr2[b + 1].Data = new float[dest.Length];
                this.CalculateStochasticSlow(a, b, c, d, e);
                Array.Copy(this.StudyArrRec[a].StudyArr2[b].Data, src, src.Length);
                // The average is computed over the copied line src using Gen.Value1 and
                // Gen.Period. The result is read back from slot b on the next line, which is why
                // src had to be saved first.
                this.CalculateMovingAverageByType(a, this.StudyArrRec[a].EndPos, this.Studies[a].Gen.Value1, this.Studies[a].Gen.Period, 0, src);
                Array.Copy(this.StudyArrRec[a].StudyArr2[b].Data, dest, dest.Length);
                for (int i = 1; i <= rHSTick; i++)
                {
                    this.StudyArrRec[a].StudyArr2[b].Data[i] = 0f;
                    this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = 0f;
                    // Percent change from the previous bar: c going from 50 to 51 gives 2, and
                    // from 50 to 49 gives -2. A zero previous value gives an infinite or NaN
                    // result in float arithmetic, and NaN fails both thresholds.
                    single1 = ((c[i] - c[i - 1]) * 100f) / c[i - 1];
                    // Both crossing tests are strict and also need the threshold. With Value4 1.5,
                    // an upward cross on a bar with a 2 percent gain is flagged, but one with a 1
                    // percent gain is not.
                    if (((src[i - 1] < dest[i - 1]) && (src[i] > dest[i])) && (single1 >= this.Studies[a].Gen.Value4))
                    {
                        this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1f;
                    }
                    if (((src[i - 1] > dest[i - 1]) && (src[i] < dest[i])) && (single1 <= -this.Studies[a].Gen.Value4))
                    {
                        this.StudyArrRec[a].StudyArr2[b].Data[i] = 1f;
                    }
                }
            }
        }

        /// <summary>
        /// Replays entry flags bar by bar, holding one position at a time, long or short, with
        /// stop, target, trailing stop, break-even, entry and exit delays and sizing taken from
        /// SRecord. Long entries come from sig and short entries from sig2. It fills slots b to b+5
        /// with long-exit/short-entry price, long-entry/short-exit price, stop, target, running
        /// profit and signed quantity. Long fills use e[1] and short fills e[0]; f is tested
        /// against upper levels and g against lower ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SimulateTrades(int a, int b, float[][] c, float[][] d, float[][] e, float[] f, float[] g)
        {
            float single6;
            // flag marks an open long and flag2 an open short, and at most one is true. flag3
            // means the trail trigger was reached and the stop should ratchet on the next bar.
            // flag6 means break-even is armed and has not yet fired.
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            // single is the long target, single2 the short stop, single3 the long stop, single4
            // the trail trigger for either side, single5 the short target and single7 the
            // break-even trigger price. val holds the fill price of the last exit until it is
            // written out.
            float single = 0f;
            float single2 = 0f;
            float single3 = 0f;
            float single4 = 0f;
            float single5 = 0f;
            float single7 = 0f;
            float val = 0f;
            // num indexes the current record in StrategySignals and stays -1 until the first
            // entry. num2 is the bar of the last entry signal. num3 is the bar of the last exit
            // and the base for profit. num6 counts exits toward StopAfterLossTradesVal.
            int num = -1;
            float single17;
            float single18;
            int num2 = -1;
            int num3 = 0;
            int num4;
            int num5;
            int num6 = 0;
            float[] sig = null;
            float[] sig2 = null;
            bool flag6 = false;
            // Every call starts from an empty trade list and six output series sized to e[0].
            this.StrategySignals = new StrategySignalRecords[0];
            this.StudyArrRec[a].StudyArr2[b].Data = new float[e[0].Length];
            this.StudyArrRec[a].StudyArr2[b + 1].Data = new float[e[0].Length];
            this.StudyArrRec[a].StudyArr2[b + 2].Data = new float[e[0].Length];
            this.StudyArrRec[a].StudyArr2[b + 3].Data = new float[e[0].Length];
            this.StudyArrRec[a].StudyArr2[b + 4].Data = new float[e[0].Length];
            this.StudyArrRec[a].StudyArr2[b + 5].Data = new float[e[0].Length];
            // Input1 of 0 or 1 picks c[0] or c[1]. Any other value leaves sig null, which throws
            // NullReferenceException at the first bar's entry check.
            if ((this.Studies[a].InputRec.Input1 == 0))
            {
                sig = c[0];
            }
            else
            {
                if (this.Studies[a].InputRec.Input1 == 1)
                {
                    sig = c[1];
                }
            }
            // Input3 picks the short flag array from d the same way, with the same null outcome
            // for other values.
            if ((this.Studies[a].InputRec.Input3 == 0))
            {
                sig2 = d[0];
            }
            else
            {
                if (this.Studies[a].InputRec.Input3 == 1)
                {
                    sig2 = d[1];
                }
            }
            float single15 = 0f;
            int num9 = 0;
            int num10 = 0;
            // The test window comes from StartBar and EndBar offsets around the last bar. A
            // start below 1 is clamped to 1, while a window outside the data returns with only
            // the freshly zeroed output series.
            num4 = this.FNextRHSBarTick + this.Studies[a].SRecord.StartBar + 1;
            // num5 is exclusive. With FNextRHSBarTick 99, StartBar -50 and EndBar 0, the loop
            // covers bars 50 to 99.
            num5 = this.FNextRHSBarTick - this.Studies[a].SRecord.EndBar + 1;
            if (num4 < 1)
            {
                num4 = 1;
            }
            if (num5 < 0)
            {
                return;
            }
            if (num4 > e[0].Length)
            {
                return;
            }
            if (num5 > e[0].Length)
            {
                return;
            }
            // With AddBreakEven 1, break-even starts armed and is rearmed after each entry and
            // exit.
            if ((this.Studies[a].SRecord.AddBreakEven == 1))
            {
                flag6 = true;
            }
            // Each bar runs the open side's management first, then the loss-count stop, then the
            // entry checks. A position closed on a bar can therefore be replaced by a new one on
            // that same bar.
            for (int i = num4; i < num5; i++)
            {
                if (flag)
                {
                    // Deferred exit: once ExitDelay bars have passed since exit bar num3, the
                    // saved fill val goes to slot b and the levels reset. The check sits inside
                    // the open-long branch, so it fires only if a long is open on that bar.
                    if ((i - num3) == this.Studies[a].SRecord.ExitDelay)
                    {
                        this.StudyArrRec[a].StudyArr2[b].Data[i] = val;
                        single15 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = 0f;
                        single4 = 0f;
                        single3 = 0f;
                        single = 0f;
                        num6++;
                        flag3 = false;
                    }
                    else if ((i - num2) == this.Studies[a].SRecord.EntryDelay)
                    {
                        // Deferred long entry, EntryDelay bars after signal bar num2. Levels are
                        // set from e[1] at this bar, and the quantity goes into the record opened
                        // at the signal. The continue skips the exit tests on the entry bar.
                        single = e[1][i] + this.Studies[a].SRecord.Target;
                        single4 = e[1][i] + this.Studies[a].SRecord.TrailTrigger;
                        single3 = e[1][i] - this.Studies[a].SRecord.EntryStop;
                        this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = e[1][i];
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = single3;
                        this.StudyArrRec[a].StudyArr2[b + 3].Data[i] = single;
                        single6 = this.Studies[a].SRecord.LongAmount;
                        if ((this.Studies[a].SRecord.AddPL == 1))
                        {
                            single6 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                        }
                        // Quantity is the amount divided by the fill price, truncated, then cut to
                        // a multiple of 5: 10000 at 33 gives 303.03, then 303, then 300. AddPL 1
                        // adds the running profit in slot b+4 to the amount. Convert.ToInt32
                        // throws OverflowException if the quotient is outside int range, as with a
                        // zero price.
                        num9 = Convert.ToInt32(Math.Truncate((double)(single6 / this.StudyArrRec[a].StudyArr2[b + 1].Data[i])));
                        num9 -= num9 % 5;
                        this.StrategySignals[num].Qty = num9;
                        this.StudyArrRec[a].StudyArr2[b + 5].Data[i] = num9;
                        // The break-even trigger lies BreakEvenTrigger stop distances above the
                        // fill. A fill of 100 with EntryStop 4 (stop 96) and BreakEvenTrigger 1.5
                        // gives 106.
                        single7 = e[1][i] + ((e[1][i] - single3) * this.Studies[a].SRecord.BreakEvenTrigger);
                        flag3 = false;
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                        continue;
                    }
                    // A trail reached on an earlier bar moves the stop to TrailStop below the
                    // previous bar's f, and that f becomes the next trigger. With
                    // AddTrialStopAfterBreakeven 1, this waits until flag6 is clear, that is,
                    // until break-even has fired or is not armed.
                    if (((flag3 && (this.Studies[a].SRecord.AddTrialStopAfterBreakeven == 1) && !flag6) || (flag3 && (this.Studies[a].SRecord.AddTrialStopAfterBreakeven == 0))))
                    {
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = f[i - 1] - this.Studies[a].SRecord.TrailStop;
                        single4 = f[i - 1];
                        single3 = this.StudyArrRec[a].StudyArr2[b + 2].Data[i];
                        flag3 = false;
                    }
                    // The trigger is tested after the ratchet above, so a new trail takes effect
                    // one bar later, and only when TakeOnlySignal is 0. With trigger 102, f
                    // reaching 102.5 sets the flag, and with TrailStop 1.5 the next bar's stop
                    // becomes 101.
                    if (((((f[i] >= single4) && (this.Studies[a].SRecord.TakeOnlySignal == 0) &&
                           (this.Studies[a].SRecord.AddTrialStopAfterBreakeven == 1) && !flag6) ||
                          ((f[i] >= single4) && (this.Studies[a].SRecord.TakeOnlySignal == 0) &&
                           (this.Studies[a].SRecord.AddTrialStopAfterBreakeven == 0)))))
                    {
                        flag3 = true;
                    }
                    // Once Close passes the trigger, the stop moves toward the long entry price in
                    // slot b+1 at bar num2 by the fraction BreakEvenStop. Stop 96, entry 100 and
                    // fraction 0.5 give 98; fraction 1 puts the stop at the entry.
                    if ((flag6 && (this.DataArray[i].Close > single7)))
                    {
                        flag6 = false;
                        single3 += (this.StudyArrRec[a].StudyArr2[b + 1].Data[num2] - single3) * this.Studies[a].SRecord.BreakEvenStop;
                    }
                    // While a stop exists, the bar is marked to market. Levels and quantity are
                    // repeated, and profit is the profit at bar num3 plus quantity times g less
                    // e[0] at the signal bar. The record's exit fields are also filled
                    // provisionally so an open trade always shows the latest bar; a later exit
                    // overwrites them.
                    if ((single3 != 0.0))
                    {
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = single3;
                        this.StudyArrRec[a].StudyArr2[b + 3].Data[i] = single;
                        this.StudyArrRec[a].StudyArr2[b + 5].Data[i] = num9;
                        this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] + (num9 * (g[i] - e[0][num2]));
                        if (flag3)
                        {
                            this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                            this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                            this.StrategySignals[num].Reason = CachedTextFour.ToCharArray();
                            this.StrategySignals[num].ReasonLength = (byte)CachedTextFour.Length;
                        }
                        else
                        {
                            this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                            this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                            this.StrategySignals[num].Reason = CachedTextFive.ToCharArray();
                            this.StrategySignals[num].ReasonLength = (byte)CachedTextFive.Length;
                        }
                    }
                    // Exit checks form one else-if chain, so at most one fires per bar: target
                    // first, then stop or position risk, then the opposite signal.
                    if (((f[i] >= single) && (this.Studies[a].SRecord.TakeOnlySignal == 0)))
                    {
                        // If g is already above the target, the fill is the bar's Open instead of
                        // the target.
                        if ((g[i] > single))
                        {
                            single = DataArray[i].Open;
                        }
                        this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] + (num9 * (single - e[0][num2]));
                        flag = false;
                        num3 = i;
                        val = single;
                        this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                        this.StrategySignals[num].Reason = CachedTextThree.ToCharArray();
                        this.StrategySignals[num].ReasonLength = (byte)CachedTextThree.Length;
                        // With no exit delay, the exit price is written at once and the levels
                        // cleared; otherwise val waits for the deferred exit.
                        if ((this.Studies[a].SRecord.ExitDelay == 0))
                        {
                            this.StudyArrRec[a].StudyArr2[b].Data[i] = single;
                            single15 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                            this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = 0f;
                            single4 = 0f;
                            single3 = 0f;
                            single = 0f;
                            flag3 = false;
                            num6 = 0;
                        }
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                    }
                    else if (((g[i] <= single3) || ((this.Studies[a].SRecord.RiskPos == 1) && (g[i] <= this.Studies[a].SRecord.LongPosRisk) && (this.Studies[a].SRecord.TakeOnlySignal == 0))))
                    {
                        // A stop exit fills at the stop level. The RiskPos test also exits when g
                        // falls to the fixed LongPosRisk price. Because of the operator grouping,
                        // TakeOnlySignal gates only the RiskPos part, so the stop itself still
                        // fires when TakeOnlySignal is not 0.
                        this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] + (num9 * (single3 - e[0][num2]));
                        flag = false;
                        single = g[i];
                        num3 = i;
                        val = single3;
                        this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                        this.StrategySignals[num].Reason = CachedTextFive.ToCharArray();
                        this.StrategySignals[num].ReasonLength = (byte)CachedTextFive.Length;
                        if ((this.Studies[a].SRecord.ExitDelay == 0))
                        {
                            this.StudyArrRec[a].StudyArr2[b].Data[i] = single3;
                            single15 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                            this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = 0f;
                            single4 = 0f;
                            single3 = 0f;
                            single = 0f;
                            // With no exit delay, stop exits raise num6 while target and signal
                            // exits reset it to 0.
                            num6++;
                            flag3 = false;
                        }
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                    }
                    else if (((sig2[i] == 1f) && (this.Studies[a].SRecord.StopOppSignal != 1)))
                    {
                        // An opposite short flag closes the long unless StopOppSignal is 1. Profit
                        // uses e[1] at this bar, while the written exit price is Close.
                        this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] + (num9 * (e[1][i] - e[0][num2]));
                        flag = false;
                        num3 = i;
                        val = this.DataArray[i].Close;
                        this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                        this.StrategySignals[num].Reason = CachedTextTwo.ToCharArray();
                        this.StrategySignals[num].ReasonLength = (byte)CachedTextTwo.Length;
                        if ((this.Studies[a].SRecord.ExitDelay == 0))
                        {
                            this.StudyArrRec[a].StudyArr2[b].Data[i] = this.DataArray[i].Close;
                            single15 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                            this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = 0f;
                            single4 = 0f;
                            single3 = 0f;
                            single = 0f;
                            flag3 = false;
                            num6 = 0;
                        }
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                    }
                    // The trade's high and low widen with each managed bar, including the exit
                    // bar.
                    single17 = this.DataArray[i].High;
                    single18 = this.DataArray[i].Low;
                    if ((this.StrategySignals[num].HighOfTrade < single17))
                    {
                        this.StrategySignals[num].HighOfTrade = this.DataArray[i].High;
                    }
                    if ((this.StrategySignals[num].LowOfTrade > single18))
                    {
                        this.StrategySignals[num].LowOfTrade = this.DataArray[i].Low;
                    }
                }
                else if (flag2)
                {
                    // Short side: bars within ExitDelay of the last exit skip all further work for
                    // that bar, including the loss-count check and new entries.
                    if ((i - num3) < this.Studies[a].SRecord.ExitDelay)
                    {
                        continue;
                    }
                    if ((i - num3) == this.Studies[a].SRecord.ExitDelay)
                    {
                        // Deferred short exit: profit is quantity times e[1] at the signal bar
                        // less the saved fill val, and the fill is written to slot b+1.
                        this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] + (num10 * (e[1][num2] - val));
                        this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = val;
                        single15 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = 0f;
                        single4 = 0f;
                        single2 = 0f;
                        single5 = 0f;
                        num6 = 0;
                    }
                    // Bars before the deferred short entry are skipped entirely.
                    if ((i - num2) < this.Studies[a].SRecord.EntryDelay)
                    {
                        continue;
                    }
                    if ((i - num2) == this.Studies[a].SRecord.EntryDelay)
                    {
                        // The deferred short entry mirrors the long case with e[0] as the fill:
                        // target and trail trigger below it, stop above it.
                        single5 = e[0][i] - this.Studies[a].SRecord.Target;
                        single4 = e[0][i] - this.Studies[a].SRecord.TrailTrigger;
                        single2 = e[0][i] + this.Studies[a].SRecord.EntryStop;
                        this.StudyArrRec[a].StudyArr2[b].Data[i] = e[0][i];
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = single2;
                        this.StudyArrRec[a].StudyArr2[b + 3].Data[i] = single5;
                        single6 = this.Studies[a].SRecord.ShortAmount;
                        // The short break-even trigger sits below the fill. Fill 100, stop 104 and
                        // BreakEvenTrigger 1.5 give 94.
                        single7 = e[0][i] - ((single2 - e[0][i]) * this.Studies[a].SRecord.BreakEvenTrigger);
                        if ((this.Studies[a].SRecord.AddPL == 1))
                        {
                            single6 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                        }
                        // Short quantity follows the same truncate and multiple-of-5 rule and is
                        // stored negative in slot b+5.
                        num10 = Convert.ToInt32(Math.Truncate((double)(single6 / this.StudyArrRec[a].StudyArr2[b].Data[i])));
                        num10 -= num10 % 5;
                        this.StrategySignals[num].Qty = num10;
                        this.StudyArrRec[a].StudyArr2[b + 5].Data[i] = -num10;
                        flag3 = false;
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                        continue;
                    }
                    if (((flag3 && (this.Studies[a].SRecord.AddTrialStopAfterBreakeven == 1) && !flag6) || (flag3 && (this.Studies[a].SRecord.AddTrialStopAfterBreakeven == 0))))
                    {
                        // The short trail places the stop TrailStop above the previous bar's g,
                        // and that g becomes the next trigger.
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = g[i - 1] + this.Studies[a].SRecord.TrailStop;
                        single4 = g[i - 1];
                        single2 = this.StudyArrRec[a].StudyArr2[b + 2].Data[i];
                        flag3 = false;
                    }
                    if (((((g[i] <= single4) && (this.Studies[a].SRecord.TakeOnlySignal == 0) &&
                           (this.Studies[a].SRecord.AddTrialStopAfterBreakeven == 1) && !flag6) ||
                          ((g[i] <= single4) && (this.Studies[a].SRecord.TakeOnlySignal == 0) &&
                           (this.Studies[a].SRecord.AddTrialStopAfterBreakeven == 0)))))
                    {
                        flag3 = true;
                    }
                    if (((flag6 && (this.DataArray[i].Close < single7))))
                    {
                        flag6 = false;
                        // Short break-even lowers the stop toward the entry in slot b at bar num2.
                        // Stop 104, entry 100 and fraction 0.5 give 102.
                        single2 -= (single2 - this.StudyArrRec[a].StudyArr2[b].Data[num2]) *
                                   this.Studies[a].SRecord.BreakEvenStop;
                    }
                    if ((single2 != 0.0))
                    {
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = single2;
                        this.StudyArrRec[a].StudyArr2[b + 3].Data[i] = single5;
                        this.StudyArrRec[a].StudyArr2[b + 5].Data[i] = -num10;
                        // Short mark-to-market is quantity times e[1] at the signal bar less the
                        // current f, added to the profit at bar num3.
                        this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] + (num10 * (e[1][num2] - f[i]));
                        if (flag3)
                        {
                            this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                            this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                            this.StrategySignals[num].Reason = CachedTextFour.ToCharArray();
                            this.StrategySignals[num].ReasonLength = (byte)CachedTextFour.Length;
                        }
                        else
                        {
                            this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                            this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                            this.StrategySignals[num].Reason = CachedTextFive.ToCharArray();
                            this.StrategySignals[num].ReasonLength = (byte)CachedTextFive.Length;
                        }
                    }
                    if (((g[i] <= single5) && (this.Studies[a].SRecord.TakeOnlySignal == 0)))
                    {
                        // If f is already below the short target, the fill is the bar's Open.
                        if ((f[i] < single5))
                        {
                            single5 = DataArray[i].Open;
                        }
                        this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] +
                                                                       (num10 * (e[1][num2] - single5));
                        val = single5;
                        flag2 = false;
                        num3 = i;
                        flag3 = false;
                        this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                        this.StrategySignals[num].Reason = CachedTextThree.ToCharArray();
                        this.StrategySignals[num].ReasonLength = (byte)CachedTextThree.Length;
                        if ((this.Studies[a].SRecord.ExitDelay == 0))
                        {
                            this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = single5;
                            single15 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                            this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = 0f;
                            single4 = 0f;
                            single2 = 0f;
                            single5 = 0f;
                            num6 = 0;
                        }
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                    }
                    else if (((f[i] >= single2) || ((this.Studies[a].SRecord.RiskPos == 1) && (f[i] >= this.Studies[a].SRecord.ShortPosRisk) && (this.Studies[a].SRecord.TakeOnlySignal == 0))))
                    {
                        // A short stop fills at the stop. RiskPos also exits at the fixed
                        // ShortPosRisk price, with the same TakeOnlySignal grouping as the long
                        // side.
                        this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] +
                                                                       (num10 * (e[1][num2] - single2));
                        flag2 = false;
                        num3 = i;
                        flag3 = false;
                        val = single2;
                        this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                        this.StrategySignals[num].Reason = CachedTextFive.ToCharArray();
                        this.StrategySignals[num].ReasonLength = (byte)CachedTextFive.Length;
                        if ((this.Studies[a].SRecord.ExitDelay == 0))
                        {
                            this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = single2;
                            single15 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                            this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = 0f;
                            num6++;
                            single4 = 0f;
                            single2 = 0f;
                            single5 = 0f;
                        }
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                    }
                    else if ((sig[i] == 1f))
                    {
                        // With StopOppSignal 1, an opposite long flag ends the whole simulation at
                        // once, so the open short is never marked at the window's end.
                        if (this.Studies[a].SRecord.StopOppSignal == 1)
                        {
                            return;
                        }
                        this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] +
                                                                       (num10 * (e[1][num2] - e[0][i]));
                        flag2 = false;
                        single5 = f[i];
                        num3 = i;
                        flag3 = false;
                        val = this.DataArray[i].Close;
                        this.StrategySignals[num].ExitDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].ExitRate = this.DataArray[i].Close;
                        this.StrategySignals[num].Reason = CachedTextOne.ToCharArray();
                        this.StrategySignals[num].ReasonLength = (byte)CachedTextOne.Length;
                        if ((this.Studies[a].SRecord.ExitDelay == 0))
                        {
                            this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = this.DataArray[i].Close;
                            single15 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                            this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = 0f;
                            single4 = 0f;
                            single2 = 0f;
                            single5 = 0f;
                            num6 = 0;
                        }
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                    }
                    single17 = this.DataArray[i].High;
                    single18 = this.DataArray[i].Low;
                    if ((this.StrategySignals[num].HighOfTrade < single17))
                    {
                        this.StrategySignals[num].HighOfTrade = this.DataArray[i].High;
                    }
                    if ((this.StrategySignals[num].LowOfTrade > single18))
                    {
                        this.StrategySignals[num].LowOfTrade = this.DataArray[i].Low;
                    }
                }
                else
                {
                    // Flat bars carry the running profit forward, so the series stays continuous
                    // between trades and AddPL sizing sees the current total.
                    this.StudyArrRec[a].StudyArr2[b + 4].Data[i] = this.StudyArrRec[a].StudyArr2[b + 4].Data[i - 1];
                }
                // With StopAfterLossTrades 1, the loop ends once num6 equals
                // StopAfterLossTradesVal.
                if (((((this.Studies[a].SRecord.StopAfterLossTrades == 1) &&
                       (num6 == this.Studies[a].SRecord.StopAfterLossTradesVal)))))
                {
                    break;
                }
                // A long entry needs no open position. It is tested before the short entry, so if
                // sig and sig2 both fire on a flat bar the long wins and the short test fails.
                if ((((!flag && (sig[i] == 1f)) && !flag2)))
                {
                    flag = true;
                    flag2 = false;
                    num2 = i;
                    if ((this.Studies[a].SRecord.EntryDelay == 0))
                    {
                        // An immediate entry fills at e[1]. With Target 5, TrailTrigger 2 and
                        // EntryStop 4 on a fill of 100, the target is 105, the trail trigger 102
                        // and the stop 96.
                        single = e[1][i] + this.Studies[a].SRecord.Target;
                        single4 = e[1][i] + this.Studies[a].SRecord.TrailTrigger;
                        single3 = e[1][i] - this.Studies[a].SRecord.EntryStop;
                        this.StudyArrRec[a].StudyArr2[b + 1].Data[i] = e[1][i];
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = single3;
                        this.StudyArrRec[a].StudyArr2[b + 3].Data[i] = single;
                        single6 = this.Studies[a].SRecord.LongAmount;
                        ScrollDelta = this.Studies[a].SRecord.LongAmount;
                        if ((this.Studies[a].SRecord.AddPL == 1))
                        {
                            single6 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                        }
                        num9 = Convert.ToInt32(Math.Truncate((double)(single6 / this.StudyArrRec[a].StudyArr2[b + 1].Data[i])));
                        num9 -= num9 % 5;
                        // num advances before the resize, so TradeNo is 1-based. The record's
                        // EntryRate is the bar's Close, not the fill e[1].
                        num++;
                        // Each trade record is created at the signal bar. With an entry delay the
                        // quantity is filled in when the delayed entry happens.
                        Array.Resize<StrategySignalRecords>(ref this.StrategySignals, num + 1);
                        this.StrategySignals[num].TradeNo = num + 1;
                        this.StrategySignals[num].TradeType = 0;
                        this.StrategySignals[num].Qty = num9;
                        this.StrategySignals[num].EntryRate = this.DataArray[i].Close;
                        this.StrategySignals[num].EntryDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].HighOfTrade = this.DataArray[i].High;
                        this.StrategySignals[num].LowOfTrade = this.DataArray[i].Low;
                        this.StudyArrRec[a].StudyArr2[b + 5].Data[i] = num9;
                        single7 = e[1][i] + ((e[1][i] - single3) * this.Studies[a].SRecord.BreakEvenTrigger);
                        flag3 = false;
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                    }
                    else
                    {
                        // The delayed case only opens the record and sets flag and num2 here;
                        // stop, target and the entry series stay empty until the deferred branch
                        // fires.
                        num++;
                        Array.Resize<StrategySignalRecords>(ref this.StrategySignals, num + 1);
                        this.StrategySignals[num].TradeNo = num + 1;
                        this.StrategySignals[num].TradeType = 0;
                        this.StrategySignals[num].EntryRate = this.DataArray[i].Close;
                        this.StrategySignals[num].EntryDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].HighOfTrade = this.DataArray[i].High;
                        this.StrategySignals[num].LowOfTrade = this.DataArray[i].Low;
                    }
                }
                // A short entry also requires no position, which rules it out on a bar where a
                // long was just opened above.
                if ((((sig2[i] == 1f) && !flag2) && !flag))
                {
                    flag2 = true;
                    flag = false;
                    num2 = i;
                    if ((this.Studies[a].SRecord.EntryDelay == 0))
                    {
                        // Short levels mirror the long ones around e[0]. A fill of 100 with Target
                        // 5, TrailTrigger 2 and EntryStop 4 gives target 95, trigger 98 and stop
                        // 104.
                        single5 = e[0][i] - this.Studies[a].SRecord.Target;
                        single4 = e[0][i] - this.Studies[a].SRecord.TrailTrigger;
                        single2 = e[0][i] + this.Studies[a].SRecord.EntryStop;
                        this.StudyArrRec[a].StudyArr2[b].Data[i] = e[0][i];
                        this.StudyArrRec[a].StudyArr2[b + 2].Data[i] = single2;
                        this.StudyArrRec[a].StudyArr2[b + 3].Data[i] = single5;
                        single6 = this.Studies[a].SRecord.ShortAmount;
                        single7 = e[0][i] - ((single2 - e[0][i]) * this.Studies[a].SRecord.BreakEvenTrigger);
                        if ((this.Studies[a].SRecord.AddPL == 1))
                        {
                            single6 += this.StudyArrRec[a].StudyArr2[b + 4].Data[i];
                        }
                        num10 = Convert.ToInt32(Math.Truncate((double)(single6 / this.StudyArrRec[a].StudyArr2[b].Data[i])));
                        num10 -= num10 % 5;
                        num++;
                        Array.Resize<StrategySignalRecords>(ref this.StrategySignals, num + 1);
                        this.StrategySignals[num].TradeNo = num + 1;
                        // TradeType 1 marks a short record; the long entries set 0.
                        this.StrategySignals[num].TradeType = 1;
                        this.StrategySignals[num].Qty = num10;
                        this.StrategySignals[num].EntryRate = this.DataArray[i].Close;
                        this.StrategySignals[num].EntryDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].HighOfTrade = this.DataArray[i].High;
                        this.StrategySignals[num].LowOfTrade = this.DataArray[i].Low;
                        this.StudyArrRec[a].StudyArr2[b + 5].Data[i] = -num10;
                        flag3 = false;
                        if ((this.Studies[a].SRecord.AddBreakEven == 1))
                        {
                            flag6 = true;
                        }
                    }
                    else
                    {
                        num++;
                        Array.Resize<StrategySignalRecords>(ref this.StrategySignals, num + 1);
                        this.StrategySignals[num].TradeNo = num + 1;
                        this.StrategySignals[num].TradeType = 1;
                        this.StrategySignals[num].EntryRate = this.DataArray[i].Close;
                        this.StrategySignals[num].EntryDate = this.DataArray[i].TradeDate;
                        this.StrategySignals[num].HighOfTrade = this.DataArray[i].High;
                        this.StrategySignals[num].LowOfTrade = this.DataArray[i].Low;
                    }
                }
            }
            // A position still open after the loop is marked at the window's last bar num5-1. A
            // long exits at g and a short at f, with profit measured as in the per-bar marks.
            if (flag)
            {
                this.StudyArrRec[a].StudyArr2[b].Data[num5 - 1] = g[num5 - 1];
                this.StudyArrRec[a].StudyArr2[b + 2].Data[num5 - 1] = single3;
                this.StudyArrRec[a].StudyArr2[b + 3].Data[num5 - 1] = single;
                this.StudyArrRec[a].StudyArr2[b + 5].Data[num5 - 1] = num9;
                this.StudyArrRec[a].StudyArr2[b + 4].Data[num5 - 1] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] + (num9 * (g[num5 - 1] - e[0][num2]));
            }
            else
            {
                if (flag2)
                {
                    this.StudyArrRec[a].StudyArr2[b + 1].Data[num5 - 1] = f[num5 - 1];
                    this.StudyArrRec[a].StudyArr2[b + 2].Data[num5 - 1] = single2;
                    this.StudyArrRec[a].StudyArr2[b + 3].Data[num5 - 1] = single5;
                    this.StudyArrRec[a].StudyArr2[b + 5].Data[num5 - 1] = -num10;
                    this.StudyArrRec[a].StudyArr2[b + 4].Data[num5 - 1] = this.StudyArrRec[a].StudyArr2[b + 4].Data[num3] + (num10 * (e[1][num2] - f[num5 - 1]));
                }
            }
        }

        /// <summary>
        /// Draws a line offset from f by Gen.Single1 times e. The line sits below f after a sig
        /// flag and above it after a sig2 flag, holding that side until the other flag fires. Bars
        /// before the first flag stay 0. If c or d is null, nothing happens and slot b keeps its
        /// old array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyTrailingBand(int a, int b, float[][] c, float[][] d, float[] e, float[] f)
        {
            if ((c != null) && (d != null))
            {
                bool[] flagArray = new bool[] { false, false };
                int rHSTick = this.FNextRHSBarTick + 1;
                float[] sig = null;
                float[] sig2 = null;
                this.StudyArrRec[a].StudyArr2[b].Data = new float[e.Length];
                // Input1 0 picks c[1] and 1 picks c[0], the reverse of SimulateTrades. Any other
                // value leaves sig null, and the loop throws on its first read. Input3 maps d the
                // same way.
                if ((this.Studies[a].InputRec.Input1 == 0))
                {
                    sig = c[1];
                }
                else
                {
                    if (this.Studies[a].InputRec.Input1 == 1)
                    {
                        sig = c[0];
                    }
                }
                if ((this.Studies[a].InputRec.Input3 == 0))
                {
                    sig2 = d[1];
                }
                else
                {
                    if (this.Studies[a].InputRec.Input3 == 1)
                    {
                        sig2 = d[0];
                    }
                }
                // Runs from bar 0 through the last bar inclusive, so e, f and both flag arrays
                // must be longer than FNextRHSBarTick.
                for (int j = 0; j < rHSTick; j++)
                {
                    if ((sig[j] == 1f))
                    {
                        flagArray[0] = true;
                        flagArray[1] = false;
                    }
                    // sig2 is tested after sig, so when both fire on one bar the band goes above
                    // f.
                    if ((sig2[j] == 1f))
                    {
                        flagArray[0] = false;
                        flagArray[1] = true;
                    }
                    if ((flagArray[0] == true))
                    {
                        // With Single1 3, f 100 and e 2, the band is 94 on the lower side and 106
                        // on the upper.
                        this.StudyArrRec[a].StudyArr2[b].Data[j] = f[j] - (this.Studies[a].Gen.Single1 * e[j]);
                    }
                    else if ((flagArray[1] == true))
                    {
                        this.StudyArrRec[a].StudyArr2[b].Data[j] = f[j] + (this.Studies[a].Gen.Single1 * e[j]);
                    }
                }
            }
        }
    }
}
