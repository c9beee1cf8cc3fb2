/*
 * Computes chart study lines for the form from its bar array DataArray, writing each result into
 * StudyArrRec[studyIndex].StudyArr2[line].Data, the per-study line buffers that these methods
 * share. Bar loops are bounded by FNextRHSBarTick or LastVisibleRecord, and several methods take
 * their period from Studies[studyIndex].Per.Value4. Some calculations hand an array to a rolling
 * or averaging helper and then read the result back from a line buffer, so which line index is
 * written and which is read matters. The swing filter first lets FindSwingPoints allocate the line
 * and mark peaks and troughs, then merges them; the trailing band rewrites its input line in place
 * before shifting it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace HelperUtility
{
    internal partial class FrmChartNew : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Turns the per-bar values already in the line into a trailing band around each bar's
        /// high-low midpoint, replacing them in place. While trend is 1 the band sits below price
        /// (midpoint minus value times multiplier, allowed only to rise); otherwise it sits above
        /// (midpoint plus value times multiplier, allowed only to fall). A close crossing the
        /// previous bar's band flips the side. Each stored value is the absolute band level, and
        /// the finished line is shifted by shift bars. An exception leaves the line as far as it
        /// got.
        /// </summary>
        private void ComputeTrailingBand(int studyIndex, int lineIndex, float multiplier, int shift, float[] highs, float[] lows, float[] closes)
        {
            // Both bands start as copies of the highs and lows, so on the first computed bar the
            // previous-bar band is simply the previous bar's high or low, and any band slot not
            // written on a bar still holds that bar's price.
            float[] upperBand = new float[StudyArrRec[studyIndex].StudyArr2[lineIndex].Data.Length];
            float[] lowerBand = new float[StudyArrRec[studyIndex].StudyArr2[lineIndex].Data.Length];
            int trend = 0;
            Array.Copy(lows, lowerBand, StudyArrRec[studyIndex].StudyArr2[lineIndex].Data.Length);
            Array.Copy(highs, upperBand, StudyArrRec[studyIndex].StudyArr2[lineIndex].Data.Length);
            // values is the same array as the line buffer, not a copy: each bar's input is read
            // before that slot is overwritten with the band level, and the loop never reads an
            // earlier input slot.
            float[] values = StudyArrRec[studyIndex].StudyArr2[lineIndex].Data;
            try
            {
                // Computation is placed relative to the first slot the selector accepts; slots
                // before it are left untouched.
                int firstIndex = values.ToList().FindIndex(PriceSelectors.Instance.IsPositiveValue);
                for (int index = firstIndex + 2; index < values.Length; index++)
                {
                    // A missing input or close makes the bar a gap and keeps trend as it is; this
                    // bar's band slots keep their seeded high and low, which the next bar then
                    // compares against.
                    if (values[index] == 0f || closes[index] == 0f)
                    {
                        values[index] = float.NaN;
                    }
                    else if (trend == 1)
                    {
                        // Close and band are rounded to the exchange's decimal places first, so a
                        // close equal to the band at displayed precision counts as a cross: with
                        // two decimals, close 10.004 against lower band 10.001 compares 10.00 with
                        // 10.00, which is not greater, so the trend flips down.
                        if (Math.Round((double)closes[index], exchangeData[FExchPos].Decmal) > Math.Round((double)lowerBand[index - 1], exchangeData[FExchPos].Decmal))
                        {
                            if (float.IsNaN(values[index]))
                            {
                                values[index] = 0f;
                            }
                            // A continuing uptrend ratchets the lower band: a previous 9.50 and a
                            // new candidate of 9.40 keep 9.50, while a candidate of 9.60 raises
                            // it.
                            lowerBand[index] = Math.Max(lowerBand[index - 1], (highs[index] + lows[index]) / 2f - values[index] * multiplier);
                            StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[index] = Math.Abs(lowerBand[index]);
                        }
                        else
                        {
                            if (float.IsNaN(values[index]))
                            {
                                values[index] = 0f;
                            }
                            // The flip bar starts the upper band fresh from the midpoint without
                            // the Math.Min cap, and the next bar's comparison uses this value.
                            upperBand[index] = (highs[index] + lows[index]) / 2f + values[index] * multiplier;
                            StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[index] = Math.Abs(upperBand[index]);
                            trend = -1;
                        }
                    }
                    else if (Math.Round((double)closes[index], exchangeData[FExchPos].Decmal) < Math.Round((double)upperBand[index - 1], exchangeData[FExchPos].Decmal))
                    {
                        if (float.IsNaN(values[index]))
                        {
                            values[index] = 0f;
                        }
                        // On the first computed bar the previous upper slot is only the seeded
                        // high, so the band is taken as computed rather than capped by it.
                        if (index == firstIndex + 2)
                        {
                            upperBand[index] = (highs[index] + lows[index]) / 2f + values[index] * multiplier;
                        }
                        else
                        {
                            upperBand[index] = Math.Min(upperBand[index - 1], (highs[index] + lows[index]) / 2f + values[index] * multiplier);
                        }
                        StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[index] = Math.Abs(upperBand[index]);
                    }
                    else
                    {
                        if (float.IsNaN(values[index]))
                        {
                            values[index] = 0f;
                        }
                        // Reached when trend is 0 or -1 and the close is not below the previous
                        // upper band; the lower band restarts from the midpoint and trend becomes
                        // 1.
                        lowerBand[index] = (highs[index] + lows[index]) / 2f - values[index] * multiplier;
                        StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[index] = Math.Abs(lowerBand[index]);
                        trend = 1;
                    }
                }
                // The first two slots from the start index never get a band value, so they are
                // blanked instead of being drawn with their old input.
                StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[firstIndex] = float.NaN;
                StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[firstIndex + 1] = float.NaN;
                // Shifting happens after the blanking, so the two NaN slots move along with the
                // band.
                ShiftSeries(studyIndex, lineIndex, shift);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the line's values offset slots later (positive) or earlier (negative) in place.
        /// Array.Copy handles the overlapping source and destination as if through a temporary
        /// copy, and the vacated slots at the start or end keep their previous values.
        /// </summary>
        private void ShiftSeries(int studyIndex, int lineIndex, int offset)
        {
            float[] data = StudyArrRec[studyIndex].StudyArr2[lineIndex].Data;
            if (offset >= 0)
            {
                // Example: [a, b, c, d] with offset 1 becomes [a, a, b, c].
                Array.Copy(data, 0, data, offset, data.Length - offset);
                return;
            }
            // Example: [a, b, c, d] with offset -1 becomes [b, c, d, d].
            Array.Copy(data, Math.Abs(offset), data, 0, data.Length + offset);
        }

        /// <summary>
        /// Gives line lineIndex a fresh zeroed buffer sized to DataArray, then packs the closes
        /// from startIndex up to LastVisibleRecord - 1 into the EndPos line from slot 0, so bar
        /// startIndex lands in slot 0; a startIndex at or past LastVisibleRecord writes nothing.
        /// </summary>
        private void CopyClosesToBuffer(int studyIndex, int lineIndex, int startIndex)
        {
            int target = 0;
            StudyArrRec[studyIndex].StudyArr2[lineIndex].Data = new float[DataArray.Length];
            for (int index = startIndex; index < LastVisibleRecord; index++)
            {
                StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data[target] = DataArray[index].Close;
                target++;
            }
        }

        /// <summary>
        /// Midpoint of a rolling highest high and rolling lowest low over period bars. Each side is
        /// built from per-record prices taken through PriceSelectors, passed to RollingMax or
        /// RollingMin with the EndPos line, and read back from line lineIndex as a reference, not a
        /// copy; a null buffer after either step ends the method with nothing averaged.
        /// </summary>
        private void ComputeHighLowAverage(int studyIndex, int lineIndex, int period)
        {
            float[] upper = DataArray.AsEnumerable().Select(record => PriceSelectors.Instance.SelectHigh2(record)).ToArray();
            RollingMax(studyIndex, StudyArrRec[studyIndex].EndPos, period, upper);
            if (StudyArrRec[studyIndex].StudyArr2[lineIndex].Data == null)
            {
                return;
            }
            upper = StudyArrRec[studyIndex].StudyArr2[lineIndex].Data;

            float[] lower = DataArray.AsEnumerable().Select(record => PriceSelectors.Instance.SelectLow2(record)).ToArray();
            RollingMin(studyIndex, StudyArrRec[studyIndex].EndPos, period, lower);
            if (StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data == null)
            {
                return;
            }
            lower = StudyArrRec[studyIndex].StudyArr2[lineIndex].Data;

            for (int index = 0; index < lower.Length; index++)
            {
                // Zero counts as no value on either side, so those slots in the EndPos line keep
                // what they held instead of being averaged toward zero.
                if (upper[index] != 0f && lower[index] != 0f)
                {
                    StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data[index] = (upper[index] + lower[index]) / 2f;
                }
            }
        }

        private void AverageOfTwoBuffers(int studyIndex, int lineIndex, int period)
        {
            StudyArrRec[studyIndex].StudyArr2[lineIndex].Data = new float[DataArray.Length];
            for (int index = period - 1; index < LastVisibleRecord; index++)
            {
                if (StudyArrRec[studyIndex].StudyArr2[0].Data[index] != 0f && StudyArrRec[studyIndex].StudyArr2[1].Data[index] != 0f)
                {
                    StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data[index] = (StudyArrRec[studyIndex].StudyArr2[0].Data[index] + StudyArrRec[studyIndex].StudyArr2[1].Data[index]) / 2f;
                }
            }
        }

        /// <summary>
        /// Same midpoint scheme as ComputeHighLowAverage with range-based high and low selectors,
        /// except that every slot is written, including those where a rolling value is zero.
        /// </summary>
        private void ComputeMedianAverage(int studyIndex, int lineIndex, int period)
        {
            float[] upper = DataArray.AsEnumerable().Select(record => PriceSelectors.Instance.SelectHighRange(record)).ToArray();
            RollingMax(studyIndex, StudyArrRec[studyIndex].EndPos, period, upper);
            if (StudyArrRec[studyIndex].StudyArr2[lineIndex].Data == null)
            {
                return;
            }
            upper = StudyArrRec[studyIndex].StudyArr2[lineIndex].Data;

            float[] lower = DataArray.AsEnumerable().Select(record => PriceSelectors.Instance.SelectLowRange(record)).ToArray();
            RollingMin(studyIndex, StudyArrRec[studyIndex].EndPos, period, lower);
            if (StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data == null)
            {
                return;
            }
            lower = StudyArrRec[studyIndex].StudyArr2[lineIndex].Data;

            for (int index = 0; index < lower.Length; index++)
            {
                StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data[index] = (upper[index] + lower[index]) / 2f;
            }
        }

        /// <summary>
        /// Same midpoint scheme with the HighMax and LowMax selectors, but every step writes and
        /// reads the EndPos line rather than lineIndex, and the final average has no zero check.
        /// </summary>
        private void ComputeSelfAverage(int studyIndex, int lineIndex, int period)
        {
            float[] upper = DataArray.AsEnumerable().Select(record => PriceSelectors.Instance.SelectHighMax(record)).ToArray();
            RollingMax(studyIndex, StudyArrRec[studyIndex].EndPos, period, upper);
            if (StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data == null)
            {
                return;
            }
            upper = StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data;

            float[] lower = DataArray.AsEnumerable().Select(record => PriceSelectors.Instance.SelectLowMax(record)).ToArray();
            RollingMin(studyIndex, StudyArrRec[studyIndex].EndPos, period, lower);
            if (StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data == null)
            {
                return;
            }
            lower = StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data;

            for (int index = 0; index < lower.Length; index++)
            {
                StudyArrRec[studyIndex].StudyArr2[StudyArrRec[studyIndex].EndPos].Data[index] = (upper[index] + lower[index]) / 2f;
            }
        }

        private void CalculateDirectionalIndex(int studyIndex, int lineIndex, float[] highs, float[] lows, float[] closes)
        {
            float[] minusMove = new float[DataArray.Length];
            float[] plusMove = new float[DataArray.Length];
            float[] directionalIndex = new float[DataArray.Length];
            float[] smoothedPlus = new float[DataArray.Length];
            float[] smoothedMinus = new float[DataArray.Length];
            float[] smoothedRange = new float[DataArray.Length];
            float[] indicatorDifference = new float[DataArray.Length];
            float[] indicatorSum = new float[DataArray.Length];
            float[] plusIndicator = new float[DataArray.Length];
            float[] minusIndicator = new float[DataArray.Length];
            float[] averageIndex = new float[DataArray.Length];
            int period = Studies[studyIndex].Per.Value4;
            int remaining = period;
            float high = 0f;
            float low = 0f;
            int barCount = FNextRHSBarTick + 1;
            // At least period bars up to FNextRHSBarTick are needed, or nothing is computed.
            if (period > barCount)
            {
                return;
            }
            // An intraday chart with a zero bar size produces nothing.
            if (IDayBarSize == 0 && FChartPeriod == 'I')
            {
                return;
            }
            StudyArrRec[studyIndex].StudyArr2[lineIndex].Data = new float[DataArray.Length];
            StudyArrRec[studyIndex].StudyArr2[lineIndex + 2].Data = new float[DataArray.Length];

            // Bar 0 has no previous bar, so it stays zero in every array.
            for (int bar = 1; bar < FNextRHSBarTick + 1; bar++)
            {
                low = DataArray[bar].Low;
                high = DataArray[bar].High;
                // Upward movement is how far the high rose above the previous high, downward
                // movement how far the low fell below the previous low; negatives are clamped to
                // zero below.
                plusMove[bar] = high - DataArray[bar - 1].High;
                minusMove[bar] = DataArray[bar - 1].Low - low;
                if (plusMove[bar] < 0f)
                {
                    plusMove[bar] = 0f;
                }
                if (minusMove[bar] < 0f)
                {
                    minusMove[bar] = 0f;
                }
                // Only the larger movement survives and a tie, including both zero, leaves
                // neither: up 0.4 and down 0.1 keep +DM 0.4 and -DM 0.
                if (minusMove[bar] == plusMove[bar])
                {
                    minusMove[bar] = 0f;
                    plusMove[bar] = 0f;
                }
                else if (plusMove[bar] < minusMove[bar])
                {
                    plusMove[bar] = 0f;
                }
                else if (minusMove[bar] < plusMove[bar])
                {
                    minusMove[bar] = 0f;
                }

                // True range is the largest of the bar's own range and the gaps from the previous
                // close to its high and low, so a gap counts: previous close 10, high 12, low 11
                // gives max(1, 2, 1) = 2.
                float barRange = high - low;
                float highGap = Math.Abs(high - DataArray[bar - 1].Close);
                float lowGap = Math.Abs(low - DataArray[bar - 1].Close);
                float trueRange = Math.Max(barRange, highGap);
                trueRange = Math.Max(trueRange, lowGap);

                // remaining still equals period here. Bars 1 to period are summed into slot period
                // while earlier slots are zeroed; with period 14, slot 14 ends holding the sum
                // over bars 1 to 14.
                if (bar < remaining)
                {
                    smoothedPlus[bar] = 0f;
                    smoothedMinus[bar] = 0f;
                    smoothedRange[bar] = 0f;
                    smoothedPlus[period] += plusMove[bar];
                    smoothedMinus[period] += minusMove[bar];
                    smoothedRange[period] += trueRange;
                }
                else if (bar == remaining)
                {
                    smoothedPlus[period] += plusMove[bar];
                    smoothedMinus[period] += minusMove[bar];
                    smoothedRange[period] += trueRange;
                }
                else
                {
                    // After the seed, Wilder smoothing drops one period's share and adds the new
                    // value: a previous 140 with period 14 and a new +DM of 5 gives 140 - 10 + 5 =
                    // 135.
                    smoothedPlus[bar] = smoothedPlus[bar - 1] - smoothedPlus[bar - 1] / period + plusMove[bar];
                    smoothedMinus[bar] = smoothedMinus[bar - 1] - smoothedMinus[bar - 1] / period + minusMove[bar];
                    smoothedRange[bar] = smoothedRange[bar - 1] - smoothedRange[bar - 1] / period + trueRange;
                }

                // Before bar period the smoothed slots are zero, and float 0/0 gives NaN instead
                // of throwing, so +DI, -DI and DX are NaN there; a zero smoothed range later does
                // the same.
                plusIndicator[bar] = smoothedPlus[bar] / smoothedRange[bar] * 100f;
                minusIndicator[bar] = smoothedMinus[bar] / smoothedRange[bar] * 100f;
                indicatorSum[bar] = Math.Abs(plusIndicator[bar] + minusIndicator[bar]);
                indicatorDifference[bar] = Math.Abs(plusIndicator[bar] - minusIndicator[bar]);
                // DX is the gap between +DI and -DI as a percentage of their sum: +DI 30 and -DI
                // 10 give 20 / 40 * 100 = 50.
                directionalIndex[bar] = indicatorDifference[bar] / indicatorSum[bar] * 100f;
            }

            if (directionalIndex.Length > period * 2)
            {
                for (int bar = 0; bar < directionalIndex.Length; bar++)
                {
                    if (bar <= period)
                    {
                        averageIndex[bar] = 0f;
                    }
                    else if (remaining > 0)
                    {
                        // Bars period + 1 to 2 * period add their DX into slot 2 * period while
                        // remaining counts down from period; slots period + 1 to 2 * period - 1
                        // stay zero.
                        averageIndex[period * 2] += directionalIndex[bar];
                        remaining--;
                        if (remaining == 0)
                        {
                            // The seed average replaces the sum in slot period*2, which the
                            // Wilder recursion reads as bar - 1 on the next bar.
                            averageIndex[period * 2] = averageIndex[period * 2] / period;
                        }
                    }
                    else
                    {
                        // Wilder average of DX: previous ADX 25, DX 39 and period 14 give (25 * 13
                        // + 39) / 14 = 26. The loop runs to the array's end, where DX past
                        // FNextRHSBarTick is zero.
                        averageIndex[bar] = (averageIndex[bar - 1] * (period - 1) + directionalIndex[bar]) / period;
                    }
                }
            }

            // The arrays are assigned by reference and replace the buffers allocated above when
            // lineIndex is 0.
            StudyArrRec[studyIndex].StudyArr2[0].Data = plusIndicator;
            StudyArrRec[studyIndex].StudyArr2[1].Data = minusIndicator;
            StudyArrRec[studyIndex].StudyArr2[2].Data = averageIndex;
        }

        /// <summary>
        /// Directional oscillator: per-bar +DI and -DI from unsmoothed directional movement over
        /// true range are each averaged over Per.Value4 bars by CalculateSMA into lines lineIndex
        /// and lineIndex + 1, then combined into a normalised spread in line lineIndex + 2. The
        /// highs, lows and closes parameters are not read.
        /// </summary>
        private void CalculateDirectionalOscillator(int studyIndex, int lineIndex, float[] highs, float[] lows, float[] closes)
        {
            float[] minusIndicator = new float[DataArray.Length];
            float[] plusIndicator = new float[DataArray.Length];
            float low = 0f;
            float upMove = 0f;
            float downMove = 0f;
            int barCount = FNextRHSBarTick + 1;
            if (Studies[studyIndex].Per.Value4 > barCount)
            {
                return;
            }
            if (IDayBarSize == 0 && FChartPeriod == 'I')
            {
                return;
            }
            StudyArrRec[studyIndex].StudyArr2[lineIndex].Data = new float[DataArray.Length];
            StudyArrRec[studyIndex].StudyArr2[lineIndex + 2].Data = new float[DataArray.Length];

            for (int bar = 1; bar < FNextRHSBarTick + 1; bar++)
            {
                low = DataArray[bar].Low;
                float high = DataArray[bar].High;
                upMove = high - DataArray[bar - 1].High;
                downMove = DataArray[bar - 1].Low - low;
                if (upMove < 0f)
                {
                    upMove = 0f;
                }
                if (downMove < 0f)
                {
                    downMove = 0f;
                }
                if (downMove == upMove)
                {
                    downMove = 0f;
                    upMove = 0f;
                }
                else if (upMove < downMove)
                {
                    upMove = 0f;
                }
                else if (downMove < upMove)
                {
                    downMove = 0f;
                }

                float barRange = Math.Abs(high - low);
                float highGap = Math.Abs(high - DataArray[bar - 1].Close);
                float lowGap = Math.Abs(low - DataArray[bar - 1].Close);
                float trueRange = Math.Max(barRange, highGap);
                trueRange = Math.Max(trueRange, lowGap);

                // A bar with zero true range gets zero for both indicators instead of dividing by
                // zero.
                if (trueRange == 0f)
                {
                    plusIndicator[bar] = 0f;
                    minusIndicator[bar] = 0f;
                }
                else
                {
                    plusIndicator[bar] = 100f * upMove / trueRange;
                    minusIndicator[bar] = 100f * downMove / trueRange;
                }
            }

            // Both averages start at index 0, and the spread loop reads these two lines, so they
            // must be filled first.
            CalculateSMA(studyIndex, lineIndex, Studies[studyIndex].Per.Value4, 0, plusIndicator);
            CalculateSMA(studyIndex, lineIndex + 1, Studies[studyIndex].Per.Value4, 0, minusIndicator);

            for (int bar = 0; bar < barCount; bar++)
            {
                // Spread of the averaged lines as a percentage of their sum: 30 and 10 give (30 -
                // 10) / (30 + 10) * 100 = 50. Where both averages are zero the float result is
                // NaN.
                StudyArrRec[studyIndex].StudyArr2[lineIndex + 2].Data[bar] = (StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[bar] - StudyArrRec[studyIndex].StudyArr2[lineIndex + 1].Data[bar]) / (StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[bar] + StudyArrRec[studyIndex].StudyArr2[lineIndex + 1].Data[bar]) * 100f;
            }
        }

        /// <summary>
        /// Williams %R over Per.Value4 bars: the highest high and lowest low of the window ending
        /// at each bar set the scale, and the close's distance below that high maps to 0 at the
        /// high down to -100 at the low.
        /// </summary>
        private void CalculateWilliamsR(int studyIndex, int lineIndex, float[] highs, float[] lows, float[] closes)
        {
            if (FNextRHSBarTick < Studies[studyIndex].Per.Value4)
            {
                return;
            }
            StudyArrRec[studyIndex].StudyArr2[lineIndex].Data = new float[DataArray.Length];
            // Starting at period - 1 keeps bar - back at zero or above across the whole window.
            for (int bar = Studies[studyIndex].Per.Value4 - 1; bar <= FNextRHSBarTick; bar++)
            {
                float highest = highs[bar];
                float lowest = lows[bar];
                for (int back = 0; back < Studies[studyIndex].Per.Value4; back++)
                {
                    if (highest < highs[bar - back])
                    {
                        highest = highs[bar - back];
                    }
                    // A running lowest of zero is replaced by the next earlier low, so a zero low
                    // stays the minimum only when it is the earliest bar in the window.
                    if (lowest > lows[bar - back] || lowest == 0f)
                    {
                        lowest = lows[bar - back];
                    }
                }
                if (highest - lowest == 0f)
                {
                    // A window with no range is written as 100 instead of dividing by zero.
                    StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[bar] = 100f;
                }
                else
                {
                    // Example: highest 50, lowest 40 and close 42 give (50 - 42) / 10 * -100 =
                    // -80.
                    StudyArrRec[studyIndex].StudyArr2[lineIndex].Data[bar] = (highest - closes[bar]) / (highest - lowest) * -100f;
                }
            }
        }

        /// <summary>
        /// Builds one zig-zag line of swing highs and lows: FindSwingPoints returns troughs in
        /// swings[0] and peaks in swings[1] and allocates this line's buffer, peaks are merged over
        /// troughs, and the merged array is copied into the line. With FNextRHSBarTick below 3
        /// nothing is computed, and exceptions are logged instead of propagating.
        /// </summary>
        private void ApplySwingFilter(int studyIndex, int lineIndex, float threshold, float[] highs, float[] lows)
        {
            try
            {
                if (FNextRHSBarTick < 3)
                {
                    return;
                }
                float[][] swings = FindSwingPoints(studyIndex, lineIndex, threshold, highs, lows);
                // A bar marked as both peak and trough keeps the peak.
                for (int bar = FNextRHSBarTick; bar >= 0; bar--)
                {
                    float peak = swings[1][bar];
                    if (peak != 0f)
                    {
                        swings[0][bar] = peak;
                    }
                }
                // The copy relies on FindSwingPoints having just given the line a buffer of
                // highs.Length, matching swings[0].
                Array.Copy(swings[0], StudyArrRec[studyIndex].StudyArr2[lineIndex].Data, swings[0].Length);
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }

        /// <summary>
        /// Marks candidate swings over a three-bar window, then prunes them. A bar becomes a peak
        /// (its high in swings[1]) when its low is at least threshold percent above the lowest low
        /// of itself and the two bars before, and a trough (its low in swings[0]) when its high is
        /// at least threshold percent below the three-bar highest high; upSwing records which test
        /// last passed.
        /// </summary>
        private float[][] FindSwingPoints(int studyIndex, int lineIndex, float threshold, float[] highs, float[] lows)
        {
            float lowestLow = 0f;
            float highestHigh = 0f;
            float lastLowestLow = 0f;
            float lastHighestHigh = 0f;
            int peakIndex = 0;
            int troughIndex = 0;
            bool upSwing = false;
            float[][] swings = new float[2][];
            swings[0] = new float[highs.Length];
            swings[1] = new float[highs.Length];
            // The line gets a fresh zeroed buffer here for ApplySwingFilter to fill; this method
            // itself only writes to swings.
            StudyArrRec[studyIndex].StudyArr2[lineIndex].Data = new float[highs.Length];

            for (int bar = 3; bar <= FNextRHSBarTick; bar++)
            {
                lowestLow = lows[bar];
                // The window is the current bar plus bar - 1 and bar - 2.
                for (int back = bar - 1; back > bar - 3; back--)
                {
                    lowestLow = Math.Min(lowestLow, lows[back]);
                }
                // A window low equal to that of the last marked peak is not taken again; a zero
                // here makes the ratio below infinite, or NaN for a zero low, so both comparisons
                // fail and the else branch still sets upSwing without marking a peak.
                if (lowestLow == lastLowestLow)
                {
                    lowestLow = 0f;
                }
                bool abovePeak = swings[1][peakIndex] < highs[bar] && swings[1][peakIndex] != 0f;
                if (abovePeak && upSwing)
                {
                    // A high above the last peak during an upswing forces a peak here and clears
                    // the previous bar's peak; forcing 1 makes the ratio very large, such as 100 -
                    // 50 * 100 / 1 = -4900 for a low of 50.
                    lowestLow = 1f;
                    swings[1][bar - 1] = 0f;
                }
                // Example with threshold 5: lowest low 100 and low 102 give 100 - 102 = -2, within
                // 5 and not positive, so no peak; a low of 106 gives -6 and is marked.
                if (Math.Abs(100f - lows[bar] * 100f / lowestLow) < threshold && 100f - lows[bar] * 100f / lowestLow <= 0f)
                {
                    lowestLow = 0f;
                }
                else
                {
                    upSwing = true;
                    // A passed peak test clears peaks on the two previous bars that are lower than
                    // this bar's high.
                    for (int back = 1; back < 3; back++)
                    {
                        if (Math.Abs(swings[1][bar - back]) > 0f && swings[1][bar - back] < highs[bar])
                        {
                            swings[1][bar - back] = 0f;
                        }
                    }
                }
                // lastLowestLow changes only when a peak is recorded, so the duplicate check
                // compares with the window low of the last marked peak.
                if (lowestLow != 0f)
                {
                    swings[1][bar] = highs[bar];
                    peakIndex = bar;
                    lastLowestLow = lowestLow;
                }

                // The trough test mirrors the peak test with highs, including the check against
                // the last marked trough's window high.
                highestHigh = highs[bar];
                for (int back = bar - 1; back > bar - 3; back--)
                {
                    highestHigh = Math.Max(highestHigh, highs[back]);
                }
                if (highestHigh == lastHighestHigh)
                {
                    highestHigh = 0f;
                }
                // A low below the last trough while not in an upswing forces a trough here and
                // clears the previous bar's trough.
                if (swings[0][troughIndex] > lows[bar] && swings[0][troughIndex] != 0f && !upSwing)
                {
                    highestHigh = 1f;
                    swings[0][bar - 1] = 0f;
                }
                // Example with threshold 5: highest high 100 and high 97 give 100 - 97 = 3, within
                // 5 and not negative, so no trough; a high of 94 gives 6 and is marked.
                if (Math.Abs(100f - highs[bar] * 100f / highestHigh) < threshold && 100f - highs[bar] * 100f / highestHigh >= 0f)
                {
                    highestHigh = 0f;
                }
                else
                {
                    upSwing = false;
                    for (int back = 1; back < 3; back++)
                    {
                        if (Math.Abs(swings[0][bar - back]) > 0f && swings[0][bar - back] > lows[bar])
                        {
                            swings[0][bar - back] = 0f;
                        }
                    }
                }
                if (highestHigh != 0f)
                {
                    swings[0][bar] = lows[bar];
                    troughIndex = bar;
                    lastHighestHigh = highestHigh;
                }
            }

            // The second pass thins runs of same-kind marks: between marks of the other kind only
            // the highest peak or lowest trough survives, and on a tie the earlier one stays.
            // Seeing a peak resets lastTrough to -1 and vice versa, which ends a run.
            float lastPeak = -1f;
            float lastTrough = -1f;
            peakIndex = 0;
            troughIndex = 0;
            for (int bar = 0; bar <= FNextRHSBarTick; bar++)
            {
                float peak = swings[1][bar];
                float trough = swings[0][bar];
                if (trough != 0f || peak != 0f)
                {
                    if (peak != 0f)
                    {
                        if (lastPeak > 0f)
                        {
                            // Example: peaks 12 then 14 with no trough between clear the 12; peaks
                            // 14 then 13 clear the 13.
                            if (lastPeak < peak)
                            {
                                swings[1][peakIndex] = 0f;
                            }
                            else
                            {
                                swings[1][bar] = 0f;
                            }
                        }
                        if (lastPeak < peak || lastPeak < 0f)
                        {
                            lastPeak = peak;
                            peakIndex = bar;
                        }
                        lastTrough = -1f;
                    }
                    if (trough != 0f)
                    {
                        if (lastTrough > 0f)
                        {
                            // Example: troughs 9 then 8 clear the 9; troughs 8 then 8.5 clear the
                            // 8.5.
                            if (lastTrough > trough)
                            {
                                swings[0][troughIndex] = 0f;
                            }
                            else
                            {
                                swings[0][bar] = 0f;
                            }
                        }
                        if (trough < lastTrough || lastTrough < 0f)
                        {
                            lastTrough = trough;
                            troughIndex = bar;
                        }
                        lastPeak = -1f;
                    }
                }
            }
            return swings;
        }

        /// <summary>
        /// Dispatches by type code on long inputs: 0 SMA, 1 EMA, 2 WMA; any other code writes
        /// nothing.
        /// </summary>
        private void CalculateMovingAverage(int studyIndex, int lineIndex, int period, byte averageType, long[] values)
        {
            switch (averageType)
            {
                case 0:
                    CalculateSMA(studyIndex, lineIndex, period, values);
                    return;
                case 1:
                    CalculateEMA(studyIndex, lineIndex, period, values);
                    return;
                case 2:
                    CalculateWMA(studyIndex, lineIndex, period, values);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Float dispatch by type code from startIndex: 0 the optimised SMA, 1 the EMA variant, 2
        /// WMA, 3 CalculateSmoothedRsi, 4 ComputeRunningAverage; any other code does nothing.
        /// </summary>
        private void CalculateMovingAverageByType(int studyIndex, int lineIndex, int period, byte averageType, int startIndex, float[] values)
        {
            switch (averageType)
            {
                case 0:
                    CalculateSMAOptimised(studyIndex, lineIndex, period, startIndex, values);
                    return;
                case 1:
                    CalculateEMAforAverage(studyIndex, lineIndex, period, startIndex, values);
                    return;
                case 2:
                    CalculateWMA(studyIndex, lineIndex, period, startIndex, values);
                    return;
                case 3:
                    CalculateSmoothedRsi(studyIndex, lineIndex, period, startIndex, values);
                    return;
                case 4:
                    ComputeRunningAverage(studyIndex, lineIndex, period, startIndex, values);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Letter-coded dispatch for 'E', 'S' and 'W'; any other character matches no case and the
        /// method returns without computing.
        /// </summary>
        private void CalculateAverageByCode(int studyIndex, int lineIndex, int period, char averageCode, int startIndex, float[] values)
        {
            switch (averageCode)
            {
                case 'E':
                    CalculateEMA(studyIndex, lineIndex, period, startIndex, values);
                    return;
                case 'S':
                    CalculateSMA(studyIndex, lineIndex, period, startIndex, values);
                    return;
                case 'W':
                    CalculateWMA(studyIndex, lineIndex, period, startIndex, values);
                    return;
            }
        }
    }
}
