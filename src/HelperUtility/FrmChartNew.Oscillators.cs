/*
 * Indicator calculations for the chart form's studies. Each method reads bars from DataArray or
 * from arrays passed in, takes its periods and factors from Studies[studyIndex], and writes its
 * output series into StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data, usually as a newly
 * allocated array. Most loops stop at FNextRHSBarTick, so later entries stay 0 unless a method
 * notes otherwise. Composite studies call other calculators (moving averages, EMA, SMA, true
 * range, relative strength, ShiftSeries) that write into the same slot, then copy the result out
 * before the next call reuses it, so the order of call and copy matters. Some methods write back
 * into the arrays they are given, and several swallow or log exceptions instead of passing them
 * on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.CompilerServices;
using WeifenLuo.WinFormsUI.Docking;
using System.Media;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Builds an RSI-style series from the change over ROCPeriod bars. Average gain and average
        /// loss are Wilder-smoothed with RSIPeriod and combined as 100 - 100/(1 + gain/loss). Bars
        /// before index 8 and any bar that throws stay 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateRsi(int studyIndex, int seriesIndex, float[] values)
        {
            float[] averageGain = null;
            float[] averageLoss = null;
            
            // With too few bars for one ROCPeriod change the method returns without allocating, so
            // the slot keeps its previous data.
            if (FNextRHSBarTick < this.Studies[studyIndex].ROC.ROCPeriod)
            {
                return;
            }
            averageGain = new float[values.Length];
            averageLoss = new float[values.Length];
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[values.Length];
            float change;
            int count = FNextRHSBarTick + 1;
            // The loop starts at the fixed index 8 whatever the periods are. Entries below it stay
            // 0 in both running averages, which seeds the smoothing at zero.
            int index = 8;
            while (index < count)
            {
                // An exception for a bar, such as a negative index when ROCPeriod exceeds 8, is
                // swallowed. That bar then stays 0, and the next bar smooths from 0.
                try
                {
                    // The change is measured across ROCPeriod bars, not from bar to bar.
                    change = values[index] - values[index - this.Studies[studyIndex].ROC.ROCPeriod];
                    if (change > 0)
                    {
                        // Wilder step: with RSIPeriod 14, a previous gain average of 2 and a
                        // change of 3, the result is (2*13 + 3)/14 ≈ 2.07. A change that is not
                        // positive only decays the average.
                        averageGain[index] = (averageGain[index - 1] * (this.Studies[studyIndex].ROC.RSIPeriod - 1) + change) / this.Studies[studyIndex].ROC.RSIPeriod;
                    }
                    else
                    {
                        averageGain[index] = (averageGain[index - 1] * (this.Studies[studyIndex].ROC.RSIPeriod - 1)) / this.Studies[studyIndex].ROC.RSIPeriod;
                    }
                    if (change < 0)
                    {
                        averageLoss[index] = (averageLoss[index - 1] * (this.Studies[studyIndex].ROC.RSIPeriod - 1) - change) / this.Studies[studyIndex].ROC.RSIPeriod;
                    }
                    else
                    {
                        averageLoss[index] = (averageLoss[index - 1] * (this.Studies[studyIndex].ROC.RSIPeriod - 1)) / this.Studies[studyIndex].ROC.RSIPeriod;
                    }
                    // When the loss average is zero, 0 is written instead of dividing by zero.
                    if (averageLoss[index] != 0)
                    {
                        StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[index] = 100 - 100 / (1 + averageGain[index] / averageLoss[index]);
                    }
                    else
                    {
                        StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[index] = 0;
                    }
                }
                catch (Exception)
                {
                }
                index++;
            }
        }

        /// <summary>
        /// Wilder-smooths, over ROCPeriod, the positive amount by which the value ROCPeriod-1 bars
        /// back exceeds the current value. Output runs to min(FNextRHSBarTick + 1,
        /// LastVisibleRecord), and later entries stay 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateRocUpAverage(int studyIndex, int seriesIndex, float[] values)
        {
            // This clamps the stored study setting itself, so the change persists. With period 1
            // both ends of each change are the same bar, which gives an all-zero series.
            if (this.Studies[studyIndex].ROC.ROCPeriod < 1)
            {
                this.Studies[studyIndex].ROC.ROCPeriod = 1;
            }

            float change, sum;
            float[] rises = new float[this.DataArray.Length];
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[this.DataArray.Length];
            int previousWeight;
            int count = Math.Min(this.FNextRHSBarTick + 1, this.LastVisibleRecord);
            for (int i = this.Studies[studyIndex].ROC.ROCPeriod - 1; i < count; i++)
            {
                // Only positive differences are kept; every other bar leaves rises[i] at 0.
                change = values[i - this.Studies[studyIndex].ROC.ROCPeriod + 1] - values[i];
                if (change > 0)
                {
                    rises[i] = (float)(change);
                }
            }
            sum = 0;
            // rises is filled only from index ROCPeriod-1, so this sum picks up rises[ROCPeriod-1]
            // alone. With period 3 the seed is rises[2]/3.
            for (int j = 1; j < this.Studies[studyIndex].ROC.ROCPeriod; j++)
            {
                sum += rises[j];
            }
            // Warm-up bars are set to NaN, and the next statement overwrites the last of them with
            // the seed.
            for (int k = 0; k < this.Studies[studyIndex].ROC.ROCPeriod; k++)
            {
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[k] = float.NaN;
            }
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[this.Studies[studyIndex].ROC.ROCPeriod - 1] = (float)(sum /
                this.Studies[studyIndex].ROC.ROCPeriod);
            previousWeight = this.Studies[studyIndex].ROC.ROCPeriod - 1;
            // Each step computes (previous*(period-1) + rise)/period. For example, period 3 with
            // previous 2 and rise 5 gives (4 + 5)/3 = 3.
            for (int L = this.Studies[studyIndex].ROC.ROCPeriod; L < count; L++)
            {
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[L] = (float)((StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[L - 1] * (float)previousWeight +
                    rises[L]) / this.Studies[studyIndex].ROC.ROCPeriod);
            }
        }
        
        
        /// <summary>
        /// Same procedure as CalculateRocUpAverage, but the difference is current minus the value
        /// ROCPeriod-1 bars back, and only its positive part is kept. Clamping, seeding and warm-up
        /// follow the same rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateRocDownAverage(int studyIndex, int seriesIndex, float[] values)
        {
            if (this.Studies[studyIndex].ROC.ROCPeriod < 1)
            {
                this.Studies[studyIndex].ROC.ROCPeriod = 1;
            }

            float change, sum;
            float[] falls = new float[this.DataArray.Length];
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[this.DataArray.Length];
            int previousWeight;
            int count = Math.Min(this.FNextRHSBarTick + 1, this.LastVisibleRecord);
            for (int i = this.Studies[studyIndex].ROC.ROCPeriod - 1; i < count; i++)
            {
                change = values[i] - values[i - this.Studies[studyIndex].ROC.ROCPeriod + 1];
                if (change > 0)
                {
                    falls[i] = (float) (change);
                }
            }
            sum = 0;
            for (int j = 1; j < this.Studies[studyIndex].ROC.ROCPeriod; j++)
            {
                sum += falls[j];
            }
            for (int k = 0; k < this.Studies[studyIndex].ROC.ROCPeriod; k++)
            {
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[k] = float.NaN;
            }
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[this.Studies[studyIndex].ROC.ROCPeriod - 1] = (float)(sum /
                this.Studies[studyIndex].ROC.ROCPeriod);
            previousWeight = this.Studies[studyIndex].ROC.ROCPeriod - 1;
            for (int L = this.Studies[studyIndex].ROC.ROCPeriod; L < count; L++)
            {
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[L] = (float)((StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[L - 1] * (float)previousWeight +
                    falls[L]) / this.Studies[studyIndex].ROC.ROCPeriod);
            }
        }

        /// <summary>
        /// Adaptive average whose smoothing constant moves between a fast constant from DPeriod and
        /// a slow one from KSlow. The mix follows an efficiency ratio of closes over KPeriod bars.
        /// It needs FNextRHSBarTick &gt;= KPeriod, and errors are logged through ex.Log(), leaving
        /// whatever was already written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateAdaptiveAverage(int studyIndex, int seriesIndex, float[] values)
        {
            try
            {
                if (FNextRHSBarTick >= this.Studies[studyIndex].Stoch.KPeriod)
                {
                    // Decimal division avoids integer truncation. DPeriod 2 gives 2/3 ≈ 0.667, and
                    // KSlow 30 gives 2/31 ≈ 0.0645.
                    float fastConstant = (float)(Convert.ToDecimal(2) / (this.Studies[studyIndex].Stoch.DPeriod + 1));
                    float slowConstant = (float)(Convert.ToDecimal(2) / (this.Studies[studyIndex].Stoch.KSlow + 1));
                    float direction, volatility, efficiency;
                    var index = this.Studies[studyIndex].Stoch.KPeriod;
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[values.Length];
                    var period = this.Studies[studyIndex].Stoch.KPeriod;
                    var valueList = values.ToList();
                    // Leading zero inputs are skipped by shifting the start by the index of the
                    // first non-zero value. If every value is zero, FindIndex returns -1.
                    var firstValue = valueList.FindIndex(aa => aa != 0);
                    period = firstValue + period;
                    index = period;
                    // Seeds the average with the raw input at the bar just before the first
                    // computed one.
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[index - 1] = values[index - 1];
                    // The loop runs to DataArray.Length, not to FNextRHSBarTick, so values must be
                    // at least as long as DataArray.
                    while (index < this.DataArray.Length)
                    {
                        // Zero inputs become NaN in the caller's array, so this method changes
                        // values.
                        if (values[index] == 0)
                        {
                            values[index] = float.NaN;
                        }
                        volatility = 0;
                        efficiency = 0;
                        // Direction and volatility use DataArray closes, not values. Volatility
                        // sums KPeriod bar-to-bar moves, with i running from period-1 down to
                        // firstValue.
                        direction = Math.Abs(this.DataArray[index].Close - this.DataArray[index - period].Close);
                        for (int i = period - 1; i >= firstValue; i--)
                        {
                            volatility = volatility +
                                 Math.Abs(this.DataArray[index - i].Close - this.DataArray[index - i - 1].Close);
                        }
                        if (volatility > 0)
                        {
                            // Efficiency is rounded to the exchange's decimal places. Zero
                            // volatility leaves it at 0, which selects the slow constant alone.
                            efficiency = (float)Math.Round((direction / volatility), this.exchangeData[this.FExchPos].Decmal);
                        }
                        // Squared blend of the two constants: with those above, efficiency 1 gives
                        // 0.667^2 ≈ 0.444 and efficiency 0 gives 0.0645^2 ≈ 0.0042.
                        float smoothing = (float) Math.Pow((efficiency * (fastConstant - slowConstant) + slowConstant), 2);
                        StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[index] = StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[index - 1] +
                                                                 smoothing *
                                                                 (values[index] - StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[index - 1]);
                        // A result of exactly zero is stored as NaN.
                        if (StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[index] == 0)
                        {
                            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[index] = float.NaN;
                        }
                        if (index <= this.DataArray.Length)
                        {
                            index += 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// On-balance volume from DataArray closes and Qty, starting at the first bar's quantity.
        /// Qty is added when the close is at or above the previous close and subtracted when it is
        /// lower. Closes 10, 11, 11, 9 with Qty 100, 50, 20, 30 give 100, 150, 170, 140.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateOnBalanceVolume(int studyIndex, int seriesIndex)
        {
            int count = FNextRHSBarTick + 1;
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[this.DataArray.Length];
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[0] = this.DataArray[0].Qty;
            for (int i = 1; i < count; i++)
            {
                if (this.DataArray[i].Close >= this.DataArray[i - 1].Close)
                {
                    // Convert.ToInt64 rounds the running total to a whole number before it is
                    // stored back as float.
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = Convert.ToInt64(StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i - 1] +
                        this.DataArray[i].Qty);
                }
                else if (this.DataArray[i].Close < this.DataArray[i - 1].Close)
                {
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = Convert.ToInt64(StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i - 1] -
                        this.DataArray[i].Qty);
                }
            }
        }
        /// <summary>
        /// Percentage envelope around a moving average of values. DPeriod and DType choose the
        /// average, KPeriod is the percent and KSlow the forward shift. The upper band goes into
        /// seriesIndex and the lower band into seriesIndex + 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateEnvelope(int studyIndex, int seriesIndex, float[] values)
        {
            float[] average;
            int count = FNextRHSBarTick + 1;
            if (FNextRHSBarTick < this.Studies[studyIndex].Stoch.DPeriod)
            {
                return;
            }
            // A KPeriod above 100 exits without output; at such values the lower band of a
            // positive average would be negative.
            if (this.Studies[studyIndex].Stoch.KPeriod > 100)
            {
                return;
            }
            CalculateMovingAverageByType(studyIndex, seriesIndex, this.Studies[studyIndex].Stoch.DPeriod, this.Studies[studyIndex].Stoch.DType, 0, values);
            average = new float[values.Length];
            StudyArrRec[studyIndex].StudyArr2[seriesIndex + 1].Data = new float[values.Length];
            // The average is copied out because the next loop overwrites the same slot with the
            // upper band.
            Array.Copy(StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data, average, average.Length);
            for (int i = 0; i < count; i++)
            {
                // For example, an average of 200 with KPeriod 5 gives 210 above and 190 below.
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = average[i] + (average[i] * this.Studies[studyIndex].Stoch.KPeriod) / 100;
                StudyArrRec[studyIndex].StudyArr2[seriesIndex + 1].Data[i] = average[i] - (average[i] * this.Studies[studyIndex].Stoch.KPeriod) / 100;
            }
            // Shifting by KSlow moves each band KSlow bars to the right, so the first KSlow
            // entries become 0.
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = ShiftSeries(StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data, this.Studies[studyIndex].Stoch.KSlow,
                                                          count);
            StudyArrRec[studyIndex].StudyArr2[seriesIndex + 1].Data = ShiftSeries(StudyArrRec[studyIndex].StudyArr2[seriesIndex + 1].Data,
                                                              this.Studies[studyIndex].Stoch.KSlow, count);
        }
        /// <summary>
        /// Returns a new array where shifted[i] = values[i - shift] for bars below count; with
        /// shift 2, shifted[2] = values[0]. A positive shift leaves the first shift entries at 0, a
        /// shift of zero or less starts at index 0, and entries from count on are 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float[] ShiftSeries(float[] values, int shift, int count)
        {
            float[] shifted = new float[values.Length];
            int startIndex = 0;
            if (shift > 0)
            {
                startIndex = shift;
            }
            for (int i = startIndex; i < count; i++)
            {
                shifted[i] = values[i - shift];
            }
            return shifted;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculatePriceDifferencePercent(int studyIndex, int seriesIndex, float[] values)
        {
            // Measure 100*Abs((Mov(C,short)-Mov(C,long))/Mov(C,long))

            //*********************************************
            // first calculate both the 
            // moving averages
            // then evaluate the measure
            //*********************************************

            int longestPeriod = Math.Max(this.Studies[studyIndex].MACD.LongPeriod, this.Studies[studyIndex].MACD.ShortPeriod);
            // Returns without output until there are enough bars for the longer of the two
            // periods.
            if (FNextRHSBarTick < longestPeriod)
            {
                return;
            }
            float[] shortAverage, longAverage;
            int count = FNextRHSBarTick + 1;
            shortAverage = new float[values.Length];
            longAverage = new float[values.Length];

            CalculateMovingAverageByType(studyIndex, seriesIndex, this.Studies[studyIndex].MACD.ShortPeriod, this.Studies[studyIndex].MACD.ShortPeriodType, 0, values);
            // Each average is copied out right after its call because the next call reuses the
            // same slot.
            Array.Copy(StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data, shortAverage, shortAverage.Length);

            CalculateMovingAverageByType(studyIndex, seriesIndex, this.Studies[studyIndex].MACD.LongPeriod, this.Studies[studyIndex].MACD.LongPeriodType, 0, values);
            Array.Copy(StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data, longAverage, longAverage.Length);

            List<float> shortList = shortAverage.ToList();

            int shortStart = shortList.FindIndex(aa => aa != 0);

            List<float> longList = longAverage.ToList();

            int longStart = longList.FindIndex(aa => aa != 0);

            // Output starts at the later of the two first non-zero bars, so neither average is
            // still in its zero warm-up. A short average of 105 against a long one of 100 gives
            // 100*|5/100| = 5.
            int start = Math.Max(shortStart, longStart);

            for (int i = start; i < count; i++)
            {
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = (float)(100 * Math.Abs((shortAverage[i] - longAverage[i]) / (longAverage[i])));
            }
        }

        /// <summary>
        /// Aroon-style up and down lines over Value3 bars. For each bar it finds where the highest
        /// High and the lowest Low of the window occurred, reading DataArray (highs only sets the
        /// array length), and scores how recently each occurred, with 100 for the current bar. Up
        /// goes to seriesIndex and down to seriesIndex + 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateAroon(int studyIndex, int seriesIndex, float[] highs, float[] lows)
        {
            int highestIndex = -1;
            int lowestIndex = -1;
            if (FNextRHSBarTick < this.Studies[studyIndex].Gen.Value3)
            {
                return;
            }
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[highs.Length];
            StudyArrRec[studyIndex].StudyArr2[seriesIndex + 1].Data = new float[highs.Length];
            float highest;
            float lowest;
            int count = FNextRHSBarTick + 1;
            for (int i = this.Studies[studyIndex].Gen.Value3 - 1; i < count; i++)
            {
                highest = 0;
                lowest = 0;
                // Scans backward from the current bar, and the strict comparisons keep the most
                // recent bar on ties. A Low of 0 counts as no low found yet, so the next older bar
                // replaces it.
                for (int j = 0; j < this.Studies[studyIndex].Gen.Value3; j++)
                {
                    if (highest < this.DataArray[i - j].High)
                    {
                        highest = this.DataArray[i - j].High;
                        highestIndex = i - j;
                    }
                    if (lowest > this.DataArray[i - j].Low || (lowest == 0))
                    {
                        lowest = this.DataArray[i - j].Low;
                        lowestIndex = i - j;
                    }
                }
                // The arithmetic is integer until the cast. Period 14 with the high 3 bars back
                // gives 100*11/14 = 78.
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = (float)(100 * (this.Studies[studyIndex].Gen.Value3 - (i - highestIndex)) /
                    this.Studies[studyIndex].Gen.Value3);
                // A result of 0 or below becomes 100. With integer division this happens when 100
                // times the remaining bars is smaller than the period, e.g. period 150 with the
                // high at the oldest bar gives 100*1/150 = 0.
                if (StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] <= 0)
                {
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = 100;
                }
                StudyArrRec[studyIndex].StudyArr2[seriesIndex + 1].Data[i] = (float)(100 * (this.Studies[studyIndex].Gen.Value3 - (i - lowestIndex)) /
                    this.Studies[studyIndex].Gen.Value3);
                if (StudyArrRec[studyIndex].StudyArr2[seriesIndex + 1].Data[i] <= 0)
                {
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex + 1].Data[i] = 100;
                }
            }
        }
        /// <summary>
        /// Variable-smoothing average of values: the EMA factor 2/(period+1) is scaled each bar by
        /// |relative strength|/100, so a larger strength moves the average faster toward the input.
        /// The strength comes from CalculateRelativeStrength with period 9 in the same slot and is
        /// copied out before the slot is replaced. The result is then passed with shift to the
        /// ShiftSeries overload that takes study and series indices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateSmoothedRsi(int studyIndex, int seriesIndex, int period, int shift, float[] values)
        {
            float smoothing;
            float[] strength;
            strength = new float[this.DataArray.Length];
            smoothing = (float)(Convert.ToDecimal(2) / (period + 1));
            CalculateRelativeStrength(studyIndex, seriesIndex, values, 9);
            Array.Copy(StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data, strength, this.DataArray.Length);
            int count = FNextRHSBarTick + 1;
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[this.DataArray.Length];
            // Bars before period-1 stay 0, and bar period-1 is seeded with the raw input.
            for (int i = period - 1; i < count; i++)
            {
                if (i == period - 1)
                {
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = values[i];
                }
                else
                {
                    // Period 9 gives a factor of 0.2. A strength of -50 scales it to 0.1, so an
                    // input of 110 after 100 gives 11 + 90 = 101.
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = values[i] * smoothing * (Math.Abs(strength[i]) / 100) +
                        StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i - 1] * (1 - smoothing * (Math.Abs(strength[i]) / 100));
                }
            }
            ShiftSeries(studyIndex, seriesIndex, shift);
        }
        /// <summary>
        /// Relative-strength oscillator (gains - losses)/(gains + losses)*100 over the bar-to-bar
        /// changes in a window of period bars. Results range from -100 to 100. With too few bars it
        /// leaves a new array whose only set entry is NaN at bar 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateRelativeStrength(int studyIndex, int seriesIndex, float[] values, int period)
        {
            if (FNextRHSBarTick < period)
            {
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[this.DataArray.Length];
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[0] = float.NaN;

                return;
            }

            float gains = 0f;
            float losses = 0f;
            StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[this.DataArray.Length];
            int count = FNextRHSBarTick + 1;
            for (int i = 0; i < count; i++)
            {
                gains = 0f;
                losses = 0f;
                // The first pass writes NaN at bar 0, sums the period-1 changes up to bar
                // period-1, then moves i so that this sum lands at bar period-1. Bars 1 to
                // period-2 stay 0, and later windows hold period changes, from i-period+1 to i.
                if (i == 0)
                {
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = float.NaN;
                    for (int j = 1; j < period; j++)
                    {
                        if (values[j] > values[j - 1])
                        {
                            gains += (values[j] - values[j - 1]);

                        }
                        else if (values[j] < values[j - 1])
                        {
                            losses += Math.Abs(values[j] - values[j - 1]);

                        }
                    }
                    i = period - 1;
                }
                else
                {
                    for (int k = i - period + 1; k <= i; k++)
                    {
                        if (values[k] > values[k - 1])
                        {
                            gains += (values[k] - values[k - 1]);
                        }
                        else if (values[k] < values[k - 1])
                        {
                            losses += Math.Abs(values[k] - values[k - 1]);
                        }
                    }
                }
                // Gains of 6 and losses of 2 give 4/8*100 = 50. A window with no change gives 0/0,
                // which is NaN in float.
                StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = ((gains - losses) / (gains + losses)) * 100;
            }
        }
        /// <summary>
        /// Subtracts averages[1] from averages[0] bar by bar up to FNextRHSBarTick, then smooths
        /// the difference with the LongPeriod average of LongPeriodType into seriesIndex. Both
        /// input arrays must reach FNextRHSBarTick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateMacdLine(int studyIndex, int seriesIndex, float[][] averages)
        {
            // DATATOSTUDY:=(TOSA[1]-TOSA[2])
            float[] difference;
            difference = new float[this.DataArray.Length];
            int count = FNextRHSBarTick + 1;
            for (int i = 0; i < count; i++)
            {
                difference[i] = averages[0][i] - averages[1][i];
            }
            CalculateMovingAverageByType(studyIndex, seriesIndex, this.Studies[studyIndex].MACD.LongPeriod, this.Studies[studyIndex].MACD.LongPeriodType, 0, difference);
        }
        /// <summary>
        /// Bands around a moving average of closes, using fixed slots 0 to 2 rather than a series
        /// index. The middle line goes in series 0 (period Value1, type Gen.Period) and a smoothed
        /// true range over Value2 in series 1. Series 1 and 2 are then replaced by the middle line
        /// plus and minus Value3 times the range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateChannelBands(int studyIndex, float[] closes, float[] highs, float[] lows)
        {
            float[] range;
            range = new float[closes.Length];
            this.CalculateMovingAverageByType(studyIndex, 0, this.Studies[studyIndex].Gen.Value1, this.Studies[studyIndex].Gen.Period, 0, closes);
            this.CalculateSmoothedTrueRange(studyIndex, 1, this.Studies[studyIndex].Gen.Value2, highs, lows, closes);
            // If no range was produced, only the middle line is left and the bands are not built.
            if (this.StudyArrRec[studyIndex].StudyArr2[1].Data == null)
            {
                return;
            }
            // The range is copied out because series 1 is overwritten with the upper band below.
            Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[1].Data, range, closes.Length);
            int count = this.FNextRHSBarTick + 1;
            this.StudyArrRec[studyIndex].StudyArr2[2].Data = new float[closes.Length];
            for (int i = 0; i < count; i++)
            {
                
                // For example, a middle of 100, a range of 2 and Value3 1.5 give 103 and 97.
                this.StudyArrRec[studyIndex].StudyArr2[1].Data[i] = this.StudyArrRec[studyIndex].StudyArr2[0].Data[i] + this.Studies[studyIndex].Gen.Value3 * range[i];
                this.StudyArrRec[studyIndex].StudyArr2[2].Data[i] = this.StudyArrRec[studyIndex].StudyArr2[0].Data[i] - this.Studies[studyIndex].Gen.Value3 * range[i];
                // A negative lower band, or a zero upper or middle value, blanks both bands at
                // that bar while the middle line stays.
                if (this.StudyArrRec[studyIndex].StudyArr2[2].Data[i] < 0 || (this.StudyArrRec[studyIndex].StudyArr2[1].Data[i] == 0) || (this.StudyArrRec[studyIndex].StudyArr2[0].Data[i] == 0))
                {
                    this.StudyArrRec[studyIndex].StudyArr2[2].Data[i] = float.NaN;
                    this.StudyArrRec[studyIndex].StudyArr2[1].Data[i] = float.NaN;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateRateOfChange(int studyIndex, float[] values)
        {
            // Triple EMA of the input, then its percentage change against the previous bar
            int last;
            // Needs more bars than LongPeriod; otherwise the slot keeps its old data.
            if (FNextRHSBarTick < this.Studies[studyIndex].MACD.LongPeriod)
            {
                return;
            }
            this.CalculateEMA(studyIndex, 0, this.Studies[studyIndex].MACD.LongPeriod, 0, values);
            // Each EMA pass is copied back into values, so the caller's array ends up holding the
            // triple EMA.
            Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[0].Data, values, values.Length);
            this.CalculateEMA(studyIndex, 0, this.Studies[studyIndex].MACD.LongPeriod, 0, values);
            Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[0].Data, values, values.Length);
            this.CalculateEMA(studyIndex, 0, this.Studies[studyIndex].MACD.LongPeriod, 0, values);
            Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[0].Data, values, values.Length);
            last = Math.Min(this.FNextRHSBarTick, this.LastVisibleRecord);
            // Runs up to the earlier of the last computed and last visible bar. A move from 100 to
            // 102 gives 2 percent, and a previous value of 0 gives infinity or NaN.
            for (int i = 1; i <= last; i++)
            {
                this.StudyArrRec[studyIndex].StudyArr2[0].Data[i] = ((values[i] - values[i - 1]) / values[i - 1]) * 100;
            }
            // Bar 0 has no previous bar, so it is set to 0.
            this.StudyArrRec[studyIndex].StudyArr2[0].Data[0] = 0;
        }
        /// <summary>
        /// Cumulative from bar 0 with no reset: each bar holds the running sum of price times Qty
        /// divided by the running Qty. Bar 0 is just its own price, so 10 with Qty 100 followed by
        /// 12 with Qty 300 gives 4600/400 = 11.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateVwap(int studyIndex, int seriesIndex)
        {
            // VWAP of (High+Low+Close)/3 weighted by Qty

            long totalQty = 0;
            double totalValue = 0;
            float[] weighted;
            weighted = new float[this.DataArray.Length];
            this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[this.DataArray.Length];
            int count = this.FNextRHSBarTick + 1;
            for (int i = 0; i < count; i++)
            {
                weighted[i] = (float)((this.DataArray[i].High + this.DataArray[i].Low + this.DataArray[i].Close) / 3 * this.DataArray[i].Qty);
            }
            this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[0] = (float)((this.DataArray[0].High + this.DataArray[0].Low + this.DataArray[0].Close) / 3);
            totalQty = this.DataArray[0].Qty;
            totalValue = weighted[0];
            
            for (int i = 1; i < count; i++)
            {
                totalQty = totalQty + this.DataArray[i].Qty;
                totalValue = totalValue + weighted[i];
                // The cast applies to totalValue only, so this divides a float by a long. A zero
                // running Qty gives infinity or NaN instead of an exception.
                this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = (float)totalValue / totalQty;
            }
        }
        /// <summary>
        /// Same accumulation as CalculateVwap, using the four-part price. Day breaks come from
        /// IsNewDay on consecutive TradeDate values, and a restart bar's value is just its own
        /// price. Any exception is swallowed, leaving whatever had been written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateSessionVwap(int studyIndex, int seriesIndex)
        {
            // VWAP of (High+Low+Close+Close)/4 weighted by Qty, restarted on each new day

            try
            {
                long totalQty = 0;
                double totalValue = 0;
                float[] weighted;
                weighted = new float[this.DataArray.Length];
                this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[this.DataArray.Length];
                int count = this.FNextRHSBarTick + 1;
                for (int i = 0; i < count; i++)
                {
                    weighted[i] = (float)((this.DataArray[i].High + this.DataArray[i].Low + this.DataArray[i].Close + this.DataArray[i].Close) / 4 * this.DataArray[i].Qty);
                }
                this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[0] = (float)((this.DataArray[0].High + this.DataArray[0].Low + this.DataArray[0].Close + this.DataArray[0].Close) / 4);
                totalQty = this.DataArray[0].Qty;
                totalValue = weighted[0];

                for (int i = 1; i < count; i++)
                {
                    // Every counted bar, including the last, is computed.
                    if (i < count)
                    {
                        if (this.IsNewDay(this.DataArray[i - 1].TradeDate, this.DataArray[i].TradeDate))
                        {
                            totalQty = this.DataArray[i].Qty;
                            totalValue = weighted[i];
                            this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = (float)totalValue / totalQty;
                        }
                        else
                        {
                            totalQty = totalQty + this.DataArray[i].Qty;
                            totalValue = totalValue + weighted[i];
                            this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = (float)totalValue / totalQty;
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
            
        }
        /// <summary>
        /// Treats both values as seconds and compares whole-day numbers from integer division by
        /// 86400. For example, 86399 and 86400 fall on days 0 and 1, so they count as a new day.
        /// Division truncates toward zero, so -1 and 0 share day 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNewDay(int previousTime, int currentTime)
        {
            bool isNewDay;

            isNewDay = false;
            int previousDay = previousTime / 60 / 60 / 24;
            if (currentTime / 60 / 60 / 24 != previousDay)
            {
                isNewDay = true;
            }
            return isNewDay;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateTypicalPrice(int studyIndex, int seriesIndex)
        {
            // (High+Low+Close+Close)/4
            this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data = new float[this.DataArray.Length];
            // Only bars up to FNextRHSBarTick are filled; later entries stay 0.
            int count = this.FNextRHSBarTick + 1;
            for (int i = 0; i < count; i++)
            {
                this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = (float)((this.DataArray[i].High + this.DataArray[i].Low + this.DataArray[i].Close + this.DataArray[i].Close) / 4);
            }
        }
        /// <summary>
        /// Money-flow index. Typical price (H+L+C)/3 times volume counts as positive flow when
        /// typical price rises from the previous bar and as negative flow otherwise, including when
        /// it is unchanged. Both flows are averaged with CalculateSMA over Value5 and combined as
        /// 100 - 100/(1 + positive/negative). Bar 0 has no flow, and the arrays are sized
        /// FNextRHSBarTick + 1, so the inputs must reach that bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateMoneyFlowIndex(int studyIndex, int seriesIndex, float[] highs, float[] lows, float[] closes, float[] volumes)
        {
            // Mfi Function

            float[] typical;
            float[] positiveFlow;
            float[] negativeFlow;
            typical = new float[this.FNextRHSBarTick + 1];
            positiveFlow = new float[this.FNextRHSBarTick + 1];
            negativeFlow = new float[this.FNextRHSBarTick + 1];
            for (int i = 0; i <= this.FNextRHSBarTick; i++)
            {
                typical[i] = (highs[i] + lows[i] + closes[i]) / 3;
            }
            for (int i = 0; i <= this.FNextRHSBarTick; i++)
            {
                if (i != 0)
                {
                    if (typical[i] > typical[i - 1])
                    {
                        positiveFlow[i] = typical[i] * volumes[i];
                    }
                    else
                    {
                        negativeFlow[i] = typical[i] * volumes[i];
                    }
                }
            }

            this.CalculateSMA(studyIndex, seriesIndex, Studies[studyIndex].Per.Value5, 0, positiveFlow);
            float[] positiveAverage = this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data;
            this.CalculateSMA(studyIndex, seriesIndex, Studies[studyIndex].Per.Value5, 0, negativeFlow);
            float[] negativeAverage = this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data;
            for (int i = 0; i <= this.FNextRHSBarTick; i++)
            {
                // The typical array is reused to hold the ratio. Positive 300 against negative 100
                // gives ratio 3 and 100 - 100/4 = 75; zero negative flow gives infinity and 100,
                // and both flows zero give NaN.
                typical[i] = positiveAverage[i] / negativeAverage[i];
                this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = 100 - 100 / (1 + typical[i]);
            }
        }

        /// <summary>
        /// Overload for long volumes; it follows the float version except that an output of exactly
        /// 0 is replaced by NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateMoneyFlowIndex(int studyIndex, int seriesIndex, float[] highs, float[] lows, float[] closes, long[] volumes)
        {
            // Mfi Function

            float[] typical;
            float[] positiveFlow;
            float[] negativeFlow;
            typical = new float[this.FNextRHSBarTick + 1];
            positiveFlow = new float[this.FNextRHSBarTick + 1];
            negativeFlow = new float[this.FNextRHSBarTick + 1];
            for (int i = 0; i <= this.FNextRHSBarTick; i++)
            {
                typical[i] = (highs[i] + lows[i] + closes[i]) / 3;
            }
            for (int i = 0; i <= this.FNextRHSBarTick; i++)
            {
                if (i != 0)
                {
                    if (typical[i] > typical[i - 1])
                    {
                        // Multiplying by a long converts the volume to float.
                        positiveFlow[i] = typical[i] * volumes[i];
                    }
                    else
                    {
                        negativeFlow[i] = typical[i] * volumes[i];
                    }
                }
            }

            this.CalculateSMA(studyIndex, seriesIndex, Studies[studyIndex].Per.Value5, 0, positiveFlow);
            float[] positiveAverage = this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data;
            this.CalculateSMA(studyIndex, seriesIndex, Studies[studyIndex].Per.Value5, 0, negativeFlow);
            float[] negativeAverage = this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data;
            for (int i = 0; i <= this.FNextRHSBarTick; i++)
            {
                typical[i] = positiveAverage[i] / negativeAverage[i];
                this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = 100 - 100 / (1 + typical[i]);
                if (StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] == 0)
                {
                    StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = float.NaN;
                }
            }
        }

        /// <summary>
        /// Commodity channel index over Value4 bars: (typical - SMA) divided by 0.015 times the
        /// mean absolute deviation, with typical = (H+L+C)/3. Returns without output when
        /// FNextRHSBarTick is below Value4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateCommodityChannelIndex(int studyIndex, int seriesIndex, float[] highs, float[] lows, float[] closes)
        {
            // CCI

            float[] typical;
            float[] average;
            float[] mean;
            // Folding 1/Value4 into the constant turns the summed deviation into 0.015 times its
            // mean; Value4 20 gives 0.00075.
            float factor = (float)0.015 / Studies[studyIndex].Per.Value4;
            if (FNextRHSBarTick < Studies[studyIndex].Per.Value4)
            {
                return;
            }
            float deviation;
            float scaledDeviation;
            float difference;
            int count = FNextRHSBarTick + 1;
            typical = new float[this.DataArray.Length];
            for (int i = 0; i < count; i++)
            {
                typical[i] = (highs[i] + lows[i] + closes[i]) / 3;
            }
            this.CalculateSMA(studyIndex, seriesIndex, Studies[studyIndex].Per.Value4, 0, typical);
            average = new float[this.DataArray.Length];
            mean = new float[this.DataArray.Length];
            // The SMA is copied out before the slot is overwritten with the index. Entries before
            // Value4-1 keep what CalculateSMA left there.
            Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data, mean, average.Length);
            Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data, average, average.Length);
            for (int i = (Studies[studyIndex].Per.Value4 - 1); i < count; i++)
            {
                deviation = 0;
                for (int j = 0; j < Studies[studyIndex].Per.Value4; j++)
                {
                    // Each bar in the window is measured against the current bar's SMA, not its
                    // own.
                    deviation += Math.Abs(typical[i - j] - mean[i]);
                }
                scaledDeviation = deviation * factor;
                difference = typical[i] - mean[i];
                // Typical 105, SMA 100 and mean deviation 2 give 5/0.03 ≈ 166.7. A zero deviation
                // gives infinity or NaN.
                this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = difference / scaledDeviation;
            }
        }
        /// <summary>
        /// Trailing stop that flips between long and short. The slot must already hold a range
        /// series, with NaN read as 0; it is copied and then replaced by stop levels built from the
        /// bar midpoint (High+Low)/2 minus or plus range times multiplier. The loop runs from
        /// BBand.AvgPeriod - 2 to the end of the array, not just to FNextRHSBarTick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateTrailingStop(int studyIndex, int seriesIndex, float multiplier)
        {
            float[] ranges;
            int direction = 0;
            float upperStop = 0;
            float lowerStop = 0;
            ranges = new float[this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data.Length];
            Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data, ranges, ranges.Length);
            for (int i = (Studies[studyIndex].BBand.AvgPeriod - 2); i < ranges.Length; i++)
            {
                this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = 0;
                // The first bar starts long, with stops at its High and Low, and outputs 0.
                if (i == (Studies[studyIndex].BBand.AvgPeriod - 2))
                {
                    direction = 1;
                    upperStop = (float)this.DataArray[i].High;
                    lowerStop = (float)this.DataArray[i].Low;
                }
                else if (direction == 1)
                {
                    // While long, a close above the lower stop only ratchets it up: stop 95,
                    // midpoint 102, range 2 and multiplier 3 give max(95, 96) = 96. A close at or
                    // below the stop flips to short with a new upper stop, here 102 + 6 = 108.
                    if (this.DataArray[i].Close > lowerStop)
                    {
                        if (Single.IsNaN(ranges[i]))
                        {
                            ranges[i] = 0;
                        }
                        lowerStop = Math.Max(lowerStop, (DataArray[i].High + DataArray[i].Low) / 2 - ranges[i] * multiplier);
                        this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = lowerStop;
                    }
                    else
                    {
                        if (Single.IsNaN(ranges[i]))
                        {
                            ranges[i] = 0;
                        }
                        upperStop = (DataArray[i].High + DataArray[i].Low) / 2 + ranges[i] * multiplier;
                        this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = upperStop;
                        direction = -1;
                    }
                }
                else if (this.DataArray[i].Close < upperStop)
                {
                    if (Single.IsNaN(ranges[i]))
                    {
                        ranges[i] = 0;
                    }
                    // This is the short-side mirror rule. The upper stop only moves down while the
                    // close stays below it, and a close at or above it flips to long with a new
                    // lower stop at midpoint minus range times multiplier.
                    upperStop = Math.Min(upperStop, (DataArray[i].High + DataArray[i].Low) / 2 + ranges[i] * multiplier);
                    this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = upperStop;
                }
                else
                {
                    if (Single.IsNaN(ranges[i]))
                    {
                        ranges[i] = 0;
                    }
                    lowerStop = (DataArray[i].High + DataArray[i].Low) / 2 - ranges[i] * multiplier;
                    this.StudyArrRec[studyIndex].StudyArr2[seriesIndex].Data[i] = lowerStop;
                    direction = 1;
                }
            }
        }
    }
}
