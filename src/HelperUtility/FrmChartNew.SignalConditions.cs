/*
 * Fills the plot arrays of one chart study from price series and from the outputs of other
 * studies. Each method takes a study slot and a plot slot, allocates fresh `Data` arrays for the
 * plots it writes, and walks the bars up to `FNextRHSBarTick`; some also stop at
 * `LastVisibleRecord`. Signal inputs arrive as pairs of flag arrays, and the study's `InputRec`
 * fields choose which member of a pair is read, so the meaning of an Input value belongs to each
 * method. Several methods call a helper that writes into `StudyArr2[plotIndex].Data`, then copy
 * that array out before the next helper overwrites it, so the order of calls and copies matters.
 * Outputs are 0/1 marker arrays, running extremes or projected price levels, with 0 meaning no
 * value.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Builds a running-minimum line inside ranges opened and closed by two flag series. A
        /// range opens on a flag from `secondSignals`, or on a flag from `firstSignals` when no
        /// range is open. It closes on the next first flag. Each bar of the range gets the lowest
        /// value seen so far in that range, and bars outside any range stay 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillRangeMinimum(int studyIndex, int plotIndex, float[][] secondSignals, float[][] firstSignals, float[] values)
        {
            // If either signal set is null the method returns before reallocating, so the plot
            // keeps whatever `Data` it already had.
            if (secondSignals == null || firstSignals == null)
            {
                return;
            }
            var inRange = false;
            var rangeClosed = false;
            // `FNextRHSBarTick` is an inclusive bar index, so the loop covers bars 0 through
            // `FNextRHSBarTick`.
            var barCount = FNextRHSBarTick + 1;
            var rangeStart = 0;
            var rangeEnd = 0;
            float[] firstFlags = null;
            float[] secondFlags = null;
            // The new array is zero-filled, which is what leaves bars outside any range at 0.
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[values.Length];
            // `Input1` 0 and 1 pick member 0 or 1 of the pair. `Input1` 2 rewrites member 0 in
            // place so that every nonzero entry becomes 1, which changes the caller's array as
            // well. Any other value leaves `firstFlags` null.
            if (Studies[studyIndex].InputRec.Input1 == 1)
            {
                firstFlags = firstSignals[1];
            }
            else if (Studies[studyIndex].InputRec.Input1 == 0)
            {
                firstFlags = firstSignals[0];
            }
            else if (Studies[studyIndex].InputRec.Input1 == 2)
            {
                firstFlags = firstSignals[0];
                for (var i = 0; i < firstFlags.Length; i++)
                {
                    firstFlags[i] = firstFlags[i] != 0f ? 1f : 0f;
                }
            }
            // `Input3` picks the second flag series in the same way, including the in-place 0/1
            // rewrite for mode 2.
            if (Studies[studyIndex].InputRec.Input3 == 1)
            {
                secondFlags = secondSignals[1];
            }
            else if (Studies[studyIndex].InputRec.Input3 == 0)
            {
                secondFlags = secondSignals[0];
            }
            else if (Studies[studyIndex].InputRec.Input3 == 2)
            {
                secondFlags = secondSignals[0];
                for (var j = 0; j < secondFlags.Length; j++)
                {
                    secondFlags[j] = secondFlags[j] != 0f ? 1f : 0f;
                }
            }
            // An extreme of 0 means no value has been taken yet in the current range.
            var extreme = 0f;
            var bar = 0;
            while (bar < barCount)
            {
                // A second flag always takes this branch, even while a range is open, so it moves
                // `rangeStart` forward to the current bar. A first flag only opens a range when
                // none is open.
                if ((!inRange && firstFlags[bar] == 1f) || secondFlags[bar] == 1f)
                {
                    rangeStart = bar;
                    inRange = true;
                }
                else
                {
                    // In this branch the second flag is known not to be 1, so this fires on a
                    // first flag while a range is open. The closing bar is excluded from the
                    // range, and it does not open a new range, because the start branch was
                    // skipped for it.
                    if (inRange && !rangeClosed && (firstFlags[bar] == 1f || secondFlags[bar] == 1f))
                    {
                        rangeEnd = bar;
                        rangeClosed = true;
                    }
                    // A range still open on the last bar runs to the end, last bar included. A
                    // range opened on the last bar itself is never filled, because that bar took
                    // the start branch.
                    if (inRange && !rangeClosed && bar == barCount - 1)
                    {
                        rangeEnd = barCount;
                        rangeClosed = true;
                    }
                    // Example: a first flag at bar 2 and the next at bar 6, with values 5, 7, 4, 6
                    // at bars 2–5, fills bars 2–5 with 5, 5, 4, 4. Bar 6 stays 0.
                    if (inRange & rangeClosed)
                    {
                        var index = rangeStart;
                        while (index < rangeEnd)
                        {
                            // Because 0 marks an empty extreme, a value of exactly 0 is not kept
                            // and the next bar is treated as the first of the range again. For
                            // that reason `index - 1` below always points inside the current
                            // range.
                            if (extreme == 0f)
                            {
                                extreme = values[index];
                                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[index] = values[index];
                            }
                            else if (values[index] < extreme)
                            {
                                extreme = values[index];
                                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[index] = values[index];
                            }
                            else
                            {
                                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[index] = StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[index - 1];
                            }
                            index++;
                        }
                        // Resetting here lets the next flag open a fresh range whose minimum does
                        // not carry over from the previous one.
                        inRange = false;
                        rangeClosed = false;
                        extreme = 0f;
                    }
                }
                bar++;
            }
        }
        /// <summary>
        /// Same range logic and flag selection as `FillRangeMinimum`, but each bar in a range gets
        /// the highest value seen so far in that range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillRangeMaximum(int studyIndex, int plotIndex, float[][] secondSignals, float[][] firstSignals, float[] values)
        {
            // A null signal set returns before reallocating, leaving the previous plot `Data` in
            // place.
            if (secondSignals == null || firstSignals == null)
            {
                return;
            }
            var inRange = false;
            var rangeClosed = false;
            var barCount = FNextRHSBarTick + 1;
            var rangeStart = 0;
            var rangeEnd = 0;
            float[] firstFlags = null;
            float[] secondFlags = null;
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[values.Length];
            if (Studies[studyIndex].InputRec.Input1 == 1)
            {
                firstFlags = firstSignals[1];
            }
            else if (Studies[studyIndex].InputRec.Input1 == 0)
            {
                firstFlags = firstSignals[0];
            }
            else if (Studies[studyIndex].InputRec.Input1 == 2)
            {
                firstFlags = firstSignals[0];
                for (var i = 0; i < firstFlags.Length; i++)
                {
                    firstFlags[i] = firstFlags[i] != 0f ? 1f : 0f;
                }
            }
            if (Studies[studyIndex].InputRec.Input3 == 1)
            {
                secondFlags = secondSignals[1];
            }
            else if (Studies[studyIndex].InputRec.Input3 == 0)
            {
                secondFlags = secondSignals[0];
            }
            else if (Studies[studyIndex].InputRec.Input3 == 2)
            {
                secondFlags = secondSignals[0];
                for (var j = 0; j < secondFlags.Length; j++)
                {
                    secondFlags[j] = secondFlags[j] != 0f ? 1f : 0f;
                }
            }
            var extreme = 0f;
            var bar = 0;
            while (bar < barCount)
            {
                // A second flag restarts the range at the current bar even while one is open,
                // exactly as in the minimum version.
                if ((!inRange && firstFlags[bar] == 1f) || secondFlags[bar] == 1f)
                {
                    rangeStart = bar;
                    inRange = true;
                }
                else
                {
                    if (inRange && !rangeClosed && (firstFlags[bar] == 1f || secondFlags[bar] == 1f))
                    {
                        rangeEnd = bar;
                        rangeClosed = true;
                    }
                    if (inRange && !rangeClosed && bar == barCount - 1)
                    {
                        rangeEnd = barCount;
                        rangeClosed = true;
                    }
                    if (inRange & rangeClosed)
                    {
                        var index = rangeStart;
                        while (index < rangeEnd)
                        {
                            // Example: values 5, 7, 4, 6 across a range give 5, 7, 7, 7. As in the
                            // minimum version, a 0 value counts as no extreme yet.
                            if (extreme == 0f)
                            {
                                extreme = values[index];
                                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[index] = values[index];
                            }
                            else if (values[index] > extreme)
                            {
                                extreme = values[index];
                                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[index] = values[index];
                            }
                            else
                            {
                                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[index] = StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[index - 1];
                            }
                            index++;
                        }
                        inRange = false;
                        rangeClosed = false;
                        extreme = 0f;
                    }
                }
                bar++;
            }
        }
        /// <summary>
        /// Marks bars where the values move more than `Gen.Single1` from a reference bar while an
        /// up or a down phase is active. Start and stop flag series turn each phase on and off. Up
        /// marks go to plot `plotIndex + 1` and down marks go to `plotIndex`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeThresholdSignals(int studyIndex, int plotIndex, float[][] upStartSignals, float[][] upStopSignals, float[][] downStartSignals, float[][] downStopSignals, float[] values)
        {
            var upActive = false;
            var downActive = false;
            var referenceIndex = 0;
            var downReferenceIndex = 0;
            var barCount = FNextRHSBarTick + 1;
            // Both plots are reallocated on every call, so marks from an earlier run never
            // survive.
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[values.Length];
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[values.Length];
            float[] upStart = null;
            // Here `Input1` 0 reads member 1 of the pair and 1 reads member 0, the reverse of the
            // mapping in the range methods. `Input3`, `Input5` and `Input7` below follow the same
            // rule for the other three series.
            if (Studies[studyIndex].InputRec.Input1 == 0)
            {
                upStart = upStartSignals[1];
            }
            else if (Studies[studyIndex].InputRec.Input1 == 1)
            {
                upStart = upStartSignals[0];
            }
            float[] upStop = null;
            if (Studies[studyIndex].InputRec.Input3 == 0)
            {
                upStop = upStopSignals[1];
            }
            else if (Studies[studyIndex].InputRec.Input3 == 1)
            {
                upStop = upStopSignals[0];
            }
            float[] downStart = null;
            if (Studies[studyIndex].InputRec.Input5 == 0)
            {
                downStart = downStartSignals[1];
            }
            else if (Studies[studyIndex].InputRec.Input5 == 1)
            {
                downStart = downStartSignals[0];
            }
            float[] downStop = null;
            if (Studies[studyIndex].InputRec.Input7 == 0)
            {
                downStop = downStopSignals[1];
            }
            else if (Studies[studyIndex].InputRec.Input7 == 1)
            {
                downStop = downStopSignals[0];
            }
            var bar = 0;
            while (bar < barCount)
            {
                // Example with `Gen.Single1` = 2: up starts at bar 3 with value 10. Bar 5 at 12.5
                // rises 2.5, so it is marked and becomes the reference. Bar 6 at 14 rises only 1.5
                // from bar 5 and is not marked.
                if (upActive && values[bar] - values[referenceIndex] > Studies[studyIndex].Gen.Single1 && upActive)
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 1f;
                    referenceIndex = bar;
                }
                // The start test runs after the threshold test, so a start bar is always marked
                // and resets the reference to itself, whatever the earlier test found.
                if (upStart[bar] != 0.0)
                {
                    upActive = true;
                    StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 1f;
                    referenceIndex = bar;
                }
                // Stop is applied last, so a bar carrying both start and stop flags is marked but
                // leaves the phase inactive.
                if (upStop[bar] != 0.0)
                {
                    upActive = false;
                }
                // The down test mirrors the up test with its own reference bar: a drop of more
                // than Gen.Single1 under the last down mark or down start marks and moves it.
                if (downActive && values[downReferenceIndex] - values[bar] > Studies[studyIndex].Gen.Single1 && downActive)
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 1f;
                    downReferenceIndex = bar;
                }
                if (downStart[bar] != 0.0)
                {
                    downActive = true;
                    StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 1f;
                    downReferenceIndex = bar;
                }
                if (downStop[bar] != 0.0)
                {
                    downActive = false;
                }
                bar++;
            }
        }
        /// <summary>
        /// Projects a flat level, a set percent above or below a reference value, from each start
        /// signal until a stop signal. The reference is the value `shift` bars after the start bar.
        /// The level is written `shift` bars ahead of the current bar, and empty bars become NaN so
        /// they draw as gaps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProjectPercentTargets(int studyIndex, int plotIndex, float[][] startSignals, float[] values, float[][] stopSignals, int shift, float percent, float stepFactor)
        {
            // A null signal set returns before reallocating, keeping the previous plot `Data`.
            if (startSignals == null || stopSignals == null)
            {
                return;
            }
            var active = false;
            var targetIndex = 0;
            var target = 0f;
            var signedPercent = 0f;
            var barCount = FNextRHSBarTick + 1;
            // The array is `shift` entries longer than `values` so that writes at `bar + shift`
            // fit.
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[values.Length + shift];
            // `Input6` 1 gives +`percent` and 2 gives −`percent`. Any other value leaves 0, which
            // makes the level equal to the reference value.
            if (Studies[studyIndex].InputRec.Input6 == 1)
            {
                signedPercent = percent;
            }
            if (Studies[studyIndex].InputRec.Input6 == 2)
            {
                signedPercent = -percent;
            }
            var bar = 0;
            while (bar < barCount)
            {
                // `Input11` chooses which start series opens a phase: 0 reads member 1, 1 reads
                // member 0, 2 reads both. Any other value never starts one.
                if (Studies[studyIndex].InputRec.Input11 == 0)
                {
                    if (startSignals[1][bar] != 0f)
                    {
                        active = true;
                        // `targetIndex` is fixed on the start bar, so the level stays constant
                        // until the next start moves it.
                        targetIndex = bar + shift;
                    }
                }
                else if (Studies[studyIndex].InputRec.Input11 == 1)
                {
                    if (startSignals[0][bar] != 0f)
                    {
                        active = true;
                        targetIndex = bar + shift;
                    }
                }
                else if (Studies[studyIndex].InputRec.Input11 == 2)
                {
                    if (startSignals[1][bar] != 0f)
                    {
                        active = true;
                        targetIndex = bar + shift;
                    }
                    if (startSignals[0][bar] != 0f)
                    {
                        active = true;
                        targetIndex = bar + shift;
                    }
                }
                // Stop is tested after start, so a bar that has both leaves the phase inactive and
                // writes nothing.
                if (Studies[studyIndex].InputRec.Input12 == 0)
                {
                    if (stopSignals[1][bar] != 0f)
                    {
                        active = false;
                    }
                }
                else if (Studies[studyIndex].InputRec.Input12 == 1)
                {
                    if (stopSignals[0][bar] != 0f)
                    {
                        active = false;
                    }
                }
                else if (Studies[studyIndex].InputRec.Input12 == 2)
                {
                    if (stopSignals[1][bar] != 0f)
                    {
                        active = false;
                    }
                    if (stopSignals[0][bar] != 0f)
                    {
                        active = false;
                    }
                }
                if (active)
                {
                    // The method returns here, so every later bar keeps its zero, and those zeros
                    // are not turned into NaN either.
                    if (targetIndex >= values.Length)
                    {
                        return;
                    }
                    // Example: a reference of 100, `percent` 5 with `Input6` = 1 gives 105. With
                    // `stepFactor` 3 and a next value of 98, step = 2 and the target is 100 + 5 +
                    // 2 × 2 = 109. When the reference is the last value, step stays 0.
                    if (stepFactor != 0f)
                    {
                        var step = 0f;
                        if (targetIndex <= values.Length - 2)
                        {
                            step = values[targetIndex] - values[targetIndex + 1];
                        }
                        target = values[targetIndex] + values[targetIndex] * (signedPercent / 100f) + step * (stepFactor - 1f);
                    }
                    else
                    {
                        target = values[targetIndex] + values[targetIndex] * (signedPercent / 100f);
                    }
                    StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar + shift] = target;
                }
                // This checks index `bar`, not `bar + shift`. With a positive shift, that entry
                // was written `shift` iterations earlier, so only entries that never got a level
                // become NaN. Entries at or beyond `barCount` are never converted.
                if (StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] == 0.0)
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = float.NaN;
                }
                bar++;
            }
        }
        /// <summary>
        /// Like `ProjectPercentTargets` but with no stop series, so once a start is seen the level
        /// is written on every later bar, moving only when a new start resets `targetIndex`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProjectSinglePercentTargets(int studyIndex, int plotIndex, float[][] startSignals, float[] values, int shift, float percent)
        {
            if (startSignals == null)
            {
                return;
            }
            var active = false;
            var targetIndex = 0;
            var signedPercent = 0f;
            var barCount = FNextRHSBarTick + 1;
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[values.Length + shift];
            // `Input5` sets the sign of the percent: 1 gives +`percent`, 2 gives −`percent`, and
            // any other value leaves 0.
            if (Studies[studyIndex].InputRec.Input5 == 1)
            {
                signedPercent = percent;
            }
            if (Studies[studyIndex].InputRec.Input5 == 2)
            {
                signedPercent = -percent;
            }
            var bar = 0;
            while (bar < barCount)
            {
                // `Input11` 0 reads member 1 and 1 reads member 0. Unlike the two-series version,
                // mode 2 reads only member 0.
                if (Studies[studyIndex].InputRec.Input11 == 0)
                {
                    if (startSignals[1][bar] != 0f)
                    {
                        active = true;
                        targetIndex = bar + shift;
                    }
                }
                else if (Studies[studyIndex].InputRec.Input11 == 1)
                {
                    if (startSignals[0][bar] != 0f)
                    {
                        active = true;
                        targetIndex = bar + shift;
                    }
                }
                else if (Studies[studyIndex].InputRec.Input11 == 2 && startSignals[0][bar] != 0f)
                {
                    active = true;
                    targetIndex = bar + shift;
                }
                if (active)
                {
                    // The level is the reference value scaled by (1 + `signedPercent`/100). For
                    // example, 200 with −3 percent gives 194.
                    StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar + shift] = values[targetIndex] + values[targetIndex] * (signedPercent / 100f);
                }
                // Bars that were never reached by a projected level are turned into NaN gaps.
                if (StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] == 0.0)
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = float.NaN;
                }
                bar++;
            }
        }
        /// <summary>
        /// Builds an upper and a lower envelope at `SMA.AvgPeriod` percent around the values. The
        /// upper line goes to plot `plotIndex` and the lower line to `plotIndex + 1`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildPercentEnvelope(int studyIndex, int plotIndex, float[] values)
        {
            var barCount = FNextRHSBarTick + 1;
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[values.Length];
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[values.Length];
            var bar = 0;
            while (bar < barCount)
            {
                // Example: `AvgPeriod` 3 and a value of 50 give an upper line of 51.5 and a lower
                // line of 48.5.
                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = values[bar] * (1f + Studies[studyIndex].SMA.AvgPeriod / 100f);
                StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = values[bar] * (1f - Studies[studyIndex].SMA.AvgPeriod / 100f);
                // A percent above 100 would push the lower line below zero, so it is clamped to 0.
                // For example, 150 percent of 50 would give −25.
                if (StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] < 0f)
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 0f;
                }
                bar++;
            }
        }
        /// <summary>
        /// Reduces the swing points from `FindSwingPoints` to alternating turning points. One pass
        /// keeps lower lows and higher highs. A second pass keeps only the most extreme point in
        /// each run of same-side points. The surviving highs and lows are merged into one series in
        /// plot `plotIndex`, nonzero only at kept points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkZigZagExtremes(int studyIndex, int plotIndex, float[] firstValues, float[] secondValues)
        {
            float lastHigh = 0f;
            float lastLow = 0f;
            var highSeen = false;
            var lowSeen = false;
            var barCount = FNextRHSBarTick + 1;
            // With fewer than four bars the method returns before reallocating, so the plot keeps
            // its earlier `Data`.
            if (FNextRHSBarTick < 3)
            {
                return;
            }
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[firstValues.Length];
            // `swings[0]` is treated as the low series and `swings[1]` as the high series
            // throughout, with 0 meaning no swing at that bar.
            var swings = FindSwingPoints(studyIndex, plotIndex, Studies[studyIndex].Gen.Single1, firstValues, secondValues);
            var extremes = new float[2][];
            extremes[0] = new float[DataArray.Length];
            extremes[1] = new float[DataArray.Length];
            var bar = 0;
            while (bar < barCount)
            {
                if (swings[0][bar] != 0.0 || swings[1][bar] != 0.0)
                {
                    // The first high and the first low are only recorded as references. Each is
                    // copied to `extremes` only if it comes before any point of the other side.
                    if (lastHigh == 0.0 && swings[1][bar] != 0.0)
                    {
                        highSeen = true;
                        lastHigh = swings[1][bar];
                        if (!lowSeen)
                        {
                            extremes[1][bar] = swings[1][bar];
                        }
                    }
                    else if (lastLow == 0.0 && swings[0][bar] != 0.0)
                    {
                        lowSeen = true;
                        lastLow = swings[0][bar];
                        if (!highSeen)
                        {
                            extremes[0][bar] = swings[0][bar];
                        }
                    }
                    else
                    {
                        // After both references exist, a swing low is kept only when it is below
                        // the previous swing low, and a swing high only when it is above the
                        // previous swing high. Each comparison is with the last swing of that
                        // side, not with the last kept point.
                        if (lastLow != 0.0 && lastHigh != 0.0 && swings[0][bar] < lastLow && swings[0][bar] != 0.0)
                        {
                            extremes[0][bar] = swings[0][bar];
                            lastLow = extremes[0][bar];
                            highSeen = false;
                            lowSeen = true;
                        }
                        if (lastLow != 0.0 && lastHigh != 0.0 && swings[1][bar] > lastHigh && swings[1][bar] != 0.0)
                        {
                            extremes[1][bar] = swings[1][bar];
                            lastHigh = extremes[1][bar];
                            highSeen = true;
                            lowSeen = false;
                        }
                        // The reference is updated on every swing, kept or not. When a bar has
                        // both a low and a high, only the low reference moves.
                        if (swings[0][bar] != 0.0)
                        {
                            lastLow = swings[0][bar];
                        }
                        else if (swings[1][bar] != 0.0)
                        {
                            lastHigh = swings[1][bar];
                        }
                    }
                }
                bar++;
            }
            // The second pass uses −1 to mean no point yet in the current run. Any high resets the
            // low run, and any low resets the high run.
            float currentHigh = -1f;
            var highIndex = 0;
            var lowIndex = 0;
            float currentLow = -1f;
            // This pass starts at bar 2, so points kept at bars 0 and 1 are never thinned.
            var index = 2;
            while (index <= FNextRHSBarTick)
            {
                var high = extremes[1][index];
                var low = extremes[0][index];
                if (low != 0f || high != 0f)
                {
                    if (high != 0f)
                    {
                        // Example: highs at bar 5 (10) and bar 8 (12) with no low between them
                        // clear bar 5 and leave 12 at bar 8 as the run's high. On a tie, the newer
                        // point is cleared.
                        if (currentHigh > 0f)
                        {
                            if (currentHigh < high)
                            {
                                extremes[1][highIndex] = 0f;
                            }
                            else
                            {
                                extremes[1][index] = 0f;
                            }
                        }
                        if (currentHigh < high || currentHigh < 0f)
                        {
                            currentHigh = high;
                            highIndex = index;
                        }
                        currentLow = -1f;
                    }
                    if (low != 0f)
                    {
                        if (currentLow > 0f)
                        {
                            if (currentLow > low)
                            {
                                extremes[0][lowIndex] = 0f;
                            }
                            else
                            {
                                extremes[0][index] = 0f;
                            }
                        }
                        if (low < currentLow || currentLow < 0f)
                        {
                            currentLow = low;
                            lowIndex = index;
                        }
                        currentHigh = -1f;
                    }
                }
                index++;
            }
            // Highs are copied into the low array, overwriting any low on the same bar, so the
            // output holds both sides in one series.
            var lastBar = FNextRHSBarTick;
            while (lastBar >= 0)
            {
                var value = extremes[1][lastBar];
                if (value != 0.0)
                {
                    extremes[0][lastBar] = value;
                }
                lastBar--;
            }
            // `Array.Copy` throws if the plot `Data`, sized from `firstValues`, is shorter than
            // `DataArray`.
            Array.Copy(extremes[0], StudyArrRec[studyIndex].StudyArr2[plotIndex].Data, extremes[0].Length);
        }

        /// <summary>
        /// Marks stochastic crossovers: plot `plotIndex + 1` gets 1 where K crosses above its
        /// average D, and plot `plotIndex` gets 1 where K crosses below D.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkStochasticCrossovers(int studyIndex, int plotIndex)
        {
            var kLine = new float[DataArray.Length];
            var dLine = new float[DataArray.Length];
            // The method returns before touching any plot when there are not more bars than the
            // longer of the K and D periods.
            if (FNextRHSBarTick < Math.Max(Studies[studyIndex].Stoch.KPeriod, Studies[studyIndex].Stoch.DPeriod))
            {
                return;
            }
            var barCount = FNextRHSBarTick + 1;
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[dLine.Length];
            // `CalculateStochastic` leaves K in plot `Data`. It is copied to `kLine` before the
            // averaging call, and `dLine` is read from plot `Data` again after that call, so this
            // sequence must stay in order.
            CalculateStochastic(studyIndex, plotIndex);
            Array.Copy(StudyArrRec[studyIndex].StudyArr2[plotIndex].Data, kLine, kLine.Length); CalculateAverageByCode(studyIndex, StudyArrRec[studyIndex].EndPos, Studies[studyIndex].Stoch.DPeriod, (char)Studies[studyIndex].Stoch.DType, 0, kLine);
            Array.Copy(StudyArrRec[studyIndex].StudyArr2[plotIndex].Data, dLine, dLine.Length);
            var bar = 1;
            while (bar < barCount)
            {
                // Clearing starts at bar 1, so bar 0 and any bars past `barCount` keep the
                // stochastic value in plot `plotIndex`.
                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 0f;
                StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 0f;
                // Both tests are strict, so a bar where K equals D on either side of the pair
                // marks nothing.
                if (kLine[bar - 1] < dLine[bar - 1] && kLine[bar] > dLine[bar])
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 1f;
                }
                if (kLine[bar - 1] > dLine[bar - 1] && kLine[bar] < dLine[bar])
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 1f;
                }
                bar++;
            }
        }
        /// <summary>
        /// Sets 0/1 markers by comparing each line's current value with the other line's previous
        /// value. Plot `plotIndex + 1` is set when the second line is above the first line's prior
        /// value, and plot `plotIndex` when the first line is below the second line's prior value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkLineCrossovers(int studyIndex, int plotIndex, float[] firstLine, float[] secondLine)
        {
            var barCount = FNextRHSBarTick + 1;
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[firstLine.Length];
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[secondLine.Length];
            var bar = 1;
            while (bar < barCount)
            {
                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 0f;
                StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 0f;
                // Example: with the first line going 10 → 9 and the second going 10 → 11, both
                // tests pass (11 > 10 and 9 < 10), so both plots are 1 on that bar.
                if (secondLine[bar] > firstLine[bar - 1])
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 1f;
                }
                if (firstLine[bar] < secondLine[bar - 1])
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 1f;
                }
                bar++;
            }
        }
        /// <summary>
        /// Produces breakout signals after swing points. After a swing low, a close at or above
        /// that swing bar's high arms a buy. The buy fires when the trailing stop crosses from
        /// above the previous close to below the current close. Sells mirror this from swing highs.
        /// Buy marks go to plot `plotIndex + 1` and sell marks to `plotIndex`, with the swing level
        /// in `+3` for buys and `+2` for sells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkSwingBreakoutSignals(int studyIndex, int plotIndex, float[] lows, float[] highs, float[] closes, float[] auxValues, float[] spareValues)
        {
            var swings = new float[lows.Length];
            var bearishArmed = false;
            var bullishArmed = false;
            var fromSwingHigh = false;
            var fromSwingLow = false;
            var sellActive = false;
            var buyActive = false;
            var trailingStop = new float[closes.Length];
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[lows.Length];
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 2].Data = new float[lows.Length];
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 3].Data = new float[lows.Length];
            // The loop stops at whichever is smaller: the last bar or `LastVisibleRecord`.
            var barCount = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            var swingIndex = 0;
            // This check runs after the three output plots are reallocated, so a short series
            // leaves them all zero.
            if (FNextRHSBarTick < Studies[studyIndex].Gen.Single2)
            {
                return;
            }
            // `ApplySwingFilter` and then the true-range and trailing-stop helpers each leave
            // their result in plot `Data`. Each result is copied out before the next helper
            // overwrites it.
            ApplySwingFilter(studyIndex, plotIndex, Studies[studyIndex].Gen.Value1, lows, highs);
            Array.Copy(StudyArrRec[studyIndex].StudyArr2[plotIndex].Data, swings, swings.Length);
            CalculateSmoothedTrueRange(studyIndex, plotIndex, Studies[studyIndex].Gen.Value1, lows, highs, closes);
            CalculateTrailingStop(studyIndex, plotIndex, Studies[studyIndex].Gen.Single3);
            Array.Copy(StudyArrRec[studyIndex].StudyArr2[plotIndex].Data, trailingStop, trailingStop.Length);
            for (var bar = 0; bar < barCount; bar++)
            {
                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 0f;
                StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 0f;
                // Any new swing point drops any pending setup, so only the most recent swing can
                // arm a signal.
                if (swings[bar] != 0.0)
                {
                    bearishArmed = false;
                    bullishArmed = false;
                    fromSwingHigh = false;
                    fromSwingLow = false;
                }
                if (!bearishArmed && !bullishArmed && !fromSwingHigh && !fromSwingLow)
                {
                    // With no setup pending, bars without a swing are skipped entirely. After a
                    // signal clears the setup, later non-swing bars therefore write nothing to
                    // plots `+2` and `+3`.
                    if (swings[bar] == 0.0)
                    {
                        continue;
                    }
                    sellActive = false;
                    buyActive = false;
                    // The swing's side is found by matching its value to that bar's High or Low. A
                    // swing matching neither sets no flag, and bars keep being skipped until the
                    // next swing.
                    if (swings[bar] == DataArray[bar].High)
                    {
                        swingIndex = bar;
                        fromSwingHigh = true;
                    }
                    else if (swings[bar] == DataArray[bar].Low)
                    {
                        swingIndex = bar;
                        fromSwingLow = true;
                    }
                }
                // Arming compares each close with the high or low of the swing bar itself, not
                // with the swing value.
                if (!bullishArmed & fromSwingLow && DataArray[swingIndex].High <= DataArray[bar].Close)
                {
                    bullishArmed = true;
                }
                if (!bearishArmed & fromSwingHigh && DataArray[swingIndex].Low >= DataArray[bar].Close)
                {
                    bearishArmed = true;
                }
                // A buy needs the trailing stop above the close on the previous bar and below it
                // on this bar. Firing clears the bullish state, so one swing yields at most one
                // buy.
                if (bullishArmed && trailingStop[bar - 1] > DataArray[bar - 1].Close && trailingStop[bar] < DataArray[bar].Close)
                {
                    bullishArmed = false;
                    fromSwingLow = false;
                    StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 1f;
                    buyActive = true;
                }
                if (bearishArmed && trailingStop[bar - 1] < DataArray[bar - 1].Close && trailingStop[bar] > DataArray[bar].Close)
                {
                    bearishArmed = false;
                    fromSwingHigh = false;
                    StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 1f;
                    sellActive = true;
                }
                // The swing level is written on the bar where the signal fires. A new swing clears
                // both active flags.
                if (sellActive)
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex + 2].Data[bar] = swings[swingIndex];
                }
                if (buyActive)
                {
                    StudyArrRec[studyIndex].StudyArr2[plotIndex + 3].Data[bar] = swings[swingIndex];
                }
            }
        }
        /// <summary>
        /// Builds a short and a long moving average of the values and passes both to
        /// `ApplyPercentTrailing`, which writes the study's plots.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeMacd(int studyIndex, int plotIndex, float[] values)
        {
            var shortAverage = new float[values.Length];
            var longAverage = new float[shortAverage.Length];
            // Returns without touching any plot unless there are more bars than the longer period.
            if (FNextRHSBarTick < Math.Max(Studies[studyIndex].MACD.ShortPeriod, Studies[studyIndex].MACD.LongPeriod))
            {
                return;
            }
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[values.Length];
            // Both averages are written into plot `Data` by the same helper, so the short one must
            // be copied out before the long one is computed. Both calls pass
            // `MACD.ShortPeriodType`.
            CalculateMovingAverageByType(studyIndex, plotIndex, Studies[studyIndex].MACD.ShortPeriod, Studies[studyIndex].MACD.ShortPeriodType, 0, values); Array.Copy(StudyArrRec[studyIndex].StudyArr2[plotIndex].Data, shortAverage, shortAverage.Length); CalculateMovingAverageByType(studyIndex, plotIndex, Studies[studyIndex].MACD.LongPeriod, Studies[studyIndex].MACD.ShortPeriodType, 0, values); Array.Copy(StudyArrRec[studyIndex].StudyArr2[plotIndex].Data, longAverage, longAverage.Length);

            ApplyPercentTrailing(shortAverage, longAverage, studyIndex, plotIndex);
        }
        /// <summary>
        /// Writes a running direction of +1 or −1 to plot `plotIndex`, set by two signal series
        /// from `GetStudyPair`. It holds its last value between signals and stays 0 until the first
        /// signal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeTrendDirection(int studyIndex, int plotIndex)
        {
            var direction = 0;
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[DataArray.Length];
            var barCount = FNextRHSBarTick + 1;
            var signals = GetStudyPair(Studies[studyIndex].InputRec.Input1, Studies[studyIndex].InputRec.Input2, Studies[studyIndex].InputRec.Input11, Studies[studyIndex].InputRec.Input12);
            var bar = 0;
            while (bar < barCount)
            {
                if (signals[0][bar] != 0f)
                {
                    // For the first series, an `Input1` of 0 or 2 gives +1, any other value below
                    // 4 gives −1, and values of 4 or more give +1.
                    if (Studies[studyIndex].InputRec.Input1 < 4)
                    {
                        direction = ((Studies[studyIndex].InputRec.Input1 != 0 && Studies[studyIndex].InputRec.Input1 != 2) ? -1 : 1);
                    }
                    else
                    {
                        direction = 1;
                    }
                }
                // The second series is tested after the first, so on a bar where both fire, its
                // direction wins. Values of 4 or more here give −1.
                if (signals[1][bar] != 0f)
                {
                    if (Studies[studyIndex].InputRec.Input2 < 4)
                    {
                        direction = ((Studies[studyIndex].InputRec.Input2 != 0 && Studies[studyIndex].InputRec.Input2 != 2) ? -1 : 1);
                    }
                    else
                    {
                        direction = -1;
                    }
                }
                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = direction;
                bar++;
            }
        }
        /// <summary>
        /// Allocates two fresh plots and lets `ApplyRoundedPercentTrailing` fill them from the two
        /// value series.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeSignalPair(int studyIndex, int plotIndex, float[] firstValues, float[] secondValues)
        {
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[DataArray.Length];
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[DataArray.Length];
            ApplyRoundedPercentTrailing(firstValues, secondValues, studyIndex, plotIndex);
        }
        /// <summary>
        /// Sets a plot to 1 on each bar, from bar 1 on, where `flags` is 0: plot `plotIndex + 1`
        /// for mode 1, plot `plotIndex` for mode 2. The loop stops at the earlier of the last bar
        /// and `LastVisibleRecord`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkFlagSignals(int studyIndex, int plotIndex, float[] flags, float[] secondFlags, byte mode, int period)
        {
            try
            {
                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[DataArray.Length];
                StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[DataArray.Length];
                var barCount = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
                StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[0] = 0f;
                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[0] = 0f;
                if (mode == 1)
                {
                    var bar = 1;
                    while (bar < barCount)
                    {
                        if (flags[bar] == 0f)
                        {
                            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] = 1f;
                        }
                        bar++;
                    }
                }
                else if (mode == 2)
                {
                    var bar = 1;
                    while (bar < barCount)
                    {
                        if (flags[bar] == 0f)
                        {
                            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 1f;
                        }
                        bar++;
                    }
                }
                else
                {
                    var bar = 1;
                    while (bar < barCount)
                    {
                        if (StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data[bar] == 1f || StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] == 1f)
                        {
                            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[bar] = 1f;
                        }
                        bar++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, leaving the plots as filled up to the
                // failing bar.
                IntellectExtensions.Log(ex);
            }
        }
        /// <summary>
        /// Marks a window of bars wherever at least one adjacent pair of configured inputs produces
        /// a signal from `ComputeSignalFlags`. `Input10` sets which of the two plots is marked, and
        /// `Input9` sets how many bars each match covers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EvaluateAnyConditionMatch(int studyIndex, int plotIndex)
        {
            float firstResult = 0f;
            float secondResult = 0f;
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[DataArray.Length];
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[DataArray.Length];
            var matched = default(bool);
            var barCount = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            // Eight slots are read, so `InputCount` above 8 would index past these arrays.
            var inputs = new int[8]
            {
                Studies[studyIndex].InputRec.Input1,
                Studies[studyIndex].InputRec.Input2,
                Studies[studyIndex].InputRec.Input3,
                Studies[studyIndex].InputRec.Input4,
                Studies[studyIndex].InputRec.Input5,
                Studies[studyIndex].InputRec.Input6,
                Studies[studyIndex].InputRec.Input7,
                Studies[studyIndex].InputRec.Input8
            };
            var inputTypes = new byte[8]
            {
                Studies[studyIndex].InputTypeRec.Input1,
                Studies[studyIndex].InputTypeRec.Input2,
                Studies[studyIndex].InputTypeRec.Input3,
                Studies[studyIndex].InputTypeRec.Input4,
                Studies[studyIndex].InputTypeRec.Input5,
                Studies[studyIndex].InputTypeRec.Input6,
                Studies[studyIndex].InputTypeRec.Input7,
                Studies[studyIndex].InputTypeRec.Input8
            };
            var direction = Studies[studyIndex].InputRec.Input10;
            var lastInput = Studies[studyIndex].InputCount - 1;
            // An input above 4 refers to study `input − 4`. Such studies are computed first, so
            // their outputs exist before any condition reads them.
            for (var i = 0; i <= lastInput; i++)
            {
                if (inputs[i] > 4 && !StudyArrRec[inputs[i] - 4].isComputed)
                {
                    ComputeStudy(inputs[i] - 4);
                }
            }
            for (var bar = 1; bar < barCount; bar++)
            {
                matched = false;
                var lastCondition = Studies[studyIndex].InputCount - 1;
                // Condition n compares input n with input n − 1, so inputs 1–2, 2–3 and so on are
                // tested in order, and an input of −1 ends the list.
                for (var condition = 1; condition <= lastCondition; condition++)
                {
                    if (inputs[condition] == -1)
                    {
                        break;
                    }
                    ComputeSignalFlags(direction, inputs[condition], inputTypes[condition], inputs[condition - 1], inputTypes[condition - 1], bar, 0, out firstResult, out secondResult);
                    // Either result equal to 1 is enough. The first pair that matches ends the
                    // search for this bar.
                    if (firstResult == 1f || secondResult == 1f)
                    {
                        matched = true;
                        break;
                    }
                }
                if (!matched)
                {
                    continue;
                }
                // Example: `Input9` = 3 and a match at bar 10 mark bars 10, 11 and 12, clipped at
                // `barCount`. An `Input9` of 0 or less marks nothing.
                var lastMarked = bar + Studies[studyIndex].InputRec.Input9 - 1;
                for (var mark = bar; mark <= lastMarked; mark++)
                {
                    if (mark < barCount)
                    {
                        // The marks go to plots 0 and 1 whatever `plotIndex` is. Direction 1 sets
                        // plot 1 and clears plot 0, direction 2 does the reverse, and any other
                        // direction writes nothing.
                        if (direction == 1)
                        {
                            StudyArrRec[studyIndex].StudyArr2[0].Data[mark] = 0f;
                            StudyArrRec[studyIndex].StudyArr2[1].Data[mark] = 1f;
                        }
                        else if (direction == 2)
                        {
                            StudyArrRec[studyIndex].StudyArr2[0].Data[mark] = 1f;
                            StudyArrRec[studyIndex].StudyArr2[1].Data[mark] = 0f;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same as `EvaluateAnyConditionMatch` except that a bar is marked only when every adjacent
        /// input pair up to the first −1 returns 1 in both results. The bar range also ignores
        /// `LastVisibleRecord`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EvaluateAllConditionsMatch(int studyIndex, int plotIndex)
        {
            float firstResult = 0f;
            float secondResult = 0f;
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[DataArray.Length];
            StudyArrRec[studyIndex].StudyArr2[plotIndex + 1].Data = new float[DataArray.Length];
            var matched = false;
            var barCount = FNextRHSBarTick + 1;
            var inputs = new int[8]
            {
                Studies[studyIndex].InputRec.Input1,
                Studies[studyIndex].InputRec.Input2,
                Studies[studyIndex].InputRec.Input3,
                Studies[studyIndex].InputRec.Input4,
                Studies[studyIndex].InputRec.Input5,
                Studies[studyIndex].InputRec.Input6,
                Studies[studyIndex].InputRec.Input7,
                Studies[studyIndex].InputRec.Input8
            };
            var inputTypes = new byte[8]
            {
                Studies[studyIndex].InputTypeRec.Input1,
                Studies[studyIndex].InputTypeRec.Input2,
                Studies[studyIndex].InputTypeRec.Input3,
                Studies[studyIndex].InputTypeRec.Input4,
                Studies[studyIndex].InputTypeRec.Input5,
                Studies[studyIndex].InputTypeRec.Input6,
                Studies[studyIndex].InputTypeRec.Input7,
                Studies[studyIndex].InputTypeRec.Input8
            };
            var direction = Studies[studyIndex].InputRec.Input10;
            var lastInput = Studies[studyIndex].InputCount - 1;
            for (var i = 0; i <= lastInput; i++)
            {
                if (inputs[i] > 4 && !StudyArrRec[inputs[i] - 4].isComputed)
                {
                    ComputeStudy(inputs[i] - 4);
                }
            }
            for (var bar = 1; bar < barCount; bar++)
            {
                matched = false;
                var lastCondition = Studies[studyIndex].InputCount - 1;
                for (var condition = 1; condition <= lastCondition; condition++)
                {
                    // Reaching −1 stops the test and keeps the verdict of the pairs before it. If
                    // the second input is already −1, `matched` stays false and the bar is not
                    // marked.
                    if (inputs[condition] == -1)
                    {
                        break;
                    }
                    ComputeSignalFlags(direction, inputs[condition], inputTypes[condition], inputs[condition - 1], inputTypes[condition - 1], bar, 0, out firstResult, out secondResult);
                    // Both results must be 1. The first pair that fails clears `matched` and skips
                    // the remaining pairs.
                    if (firstResult == 1f && secondResult == 1f)
                    {
                        matched = true;
                        continue;
                    }
                    matched = false;
                    break;
                }
                if (!matched)
                {
                    continue;
                }
                var lastMarked = bar + Studies[studyIndex].InputRec.Input9 - 1;
                for (var mark = bar; mark <= lastMarked; mark++)
                {
                    if (mark < barCount)
                    {
                        if (direction == 1)
                        {
                            StudyArrRec[studyIndex].StudyArr2[0].Data[mark] = 0f;
                            StudyArrRec[studyIndex].StudyArr2[1].Data[mark] = 1f;
                        }
                        else if (direction == 2)
                        {
                            StudyArrRec[studyIndex].StudyArr2[0].Data[mark] = 1f;
                            StudyArrRec[studyIndex].StudyArr2[1].Data[mark] = 0f;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marks, through `SetSignalValue`, every index where the value is above a trailing band.
        /// The band is computed from an average true range and `Gen.Single1`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkAboveComputedLine(int studyIndex, int plotIndex, float[] firstValues, float[] secondValues, float[] values)
        {
            StudyArrRec[studyIndex].StudyArr2[plotIndex].Data = new float[values.Length];
            var band = new float[values.Length];
            // The average true range is written to plot `EndPos`. If that plot still has no
            // `Data`, the method returns with plot `plotIndex` freshly zeroed.
            CalculateAverageTrueRange(studyIndex, StudyArrRec[studyIndex].EndPos, Studies[studyIndex].Gen.Value1);
            if (StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data == null)
            {
                return;
            }
            // `ComputeTrailingBand` leaves the band in plot `Data`. It is copied out because the
            // loop below clears that same array as it goes.
            ComputeTrailingBand(studyIndex, plotIndex, Studies[studyIndex].Gen.Single1, 0, firstValues, secondValues, values);
            Array.Copy(StudyArrRec[studyIndex].StudyArr2[plotIndex].Data, band, band.Length);
            var lastIndex = values.Length - 1;
            // This loop covers the full length of `values`, not only bars up to `FNextRHSBarTick`.
            // Each entry is cleared before `SetSignalValue` may set it.
            for (var i = 0; i <= lastIndex; i++)
            {
                StudyArrRec[studyIndex].StudyArr2[plotIndex].Data[i] = 0f;

                if (values[i] > band[i])
                {
                    SetSignalValue(studyIndex, plotIndex, i);
                }
            }
        }
    }
}
