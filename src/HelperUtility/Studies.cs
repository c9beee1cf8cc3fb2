/*
 * Computes indicator series from parallel per-bar arrays for charts and signal tests. It covers a
 * zig-zag and trailing-stop swing strategy, true-range smoothing, moving averages, ATR bands and
 * percentages, per-day running highs and lows, rolling sums, VWAP, a volatility stop, and bar-wise
 * above/below and AND/OR signal combiners. Every method is static and works index by index, so
 * callers must pass arrays of the same length in the same bar order. Most results are new arrays
 * that stay zero where no value is defined yet. CalculateTrailingStop overwrites its input array,
 * and CalculateVolatilitySLPcnt writes zeros back into the caller's ATR array.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;



namespace HelperUtility
{
    internal partial class Studies
    {

        static string FirstLabel;
        static string SecondLabel;
        static string SettingKeyThree;
        static string FourthLabel;
        static string FifthLabel;
        static string SettingKeySix;
        static string SettingKeySeven;
        static string EighthLabel;
        static string NinthLabel;
        static string SettingKeyTen;
        static float DefaultOffset = 0;
        /// <summary>
        /// Process-wide flag that outlives each call; CalculateVWAPForIntraDayInc clears it when
        /// its FlagInc argument is true.
        /// </summary>
        static bool IntraDayResetPending = false;

        /// <summary>
        /// The reasons a back-test trade records. Their texts are not in the sources: each reads as
        /// its own name, so they stay distinct, except SettingKeyTen, which marks a trade still
        /// open: the strategy window reads that reason as "Live".
        /// </summary>
        static Studies()
        {
            FirstLabel = nameof(FirstLabel);
            SecondLabel = nameof(SecondLabel);
            SettingKeyThree = nameof(SettingKeyThree);
            FourthLabel = nameof(FourthLabel);
            FifthLabel = nameof(FifthLabel);
            SettingKeySix = nameof(SettingKeySix);
            SettingKeySeven = nameof(SettingKeySeven);
            EighthLabel = nameof(EighthLabel);
            NinthLabel = nameof(NinthLabel);
            SettingKeyTen = "Live";
        }


        /// <summary>
        /// Runs a long/short swing strategy and returns four series sized to ARC. Row 0 holds the
        /// close on sell-entry bars, row 1 the close on buy-entry bars, row 2 the protective stop
        /// while a trade stays open, and row 3 the open trade's percent return. A buy takes three
        /// steps: a bar whose low equals the entry zig-zag value sets the mark, a later close above
        /// that bar's high sets found, then the close crosses up through ARC. Sells mirror this
        /// with highs, lows and a downward cross.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculatePrisaraATT(float[] High, float[] Low, float[] Close)
        {
            // zigZagPercent drives the entry marks through ZigZag1; the smaller stopZigZagPercent
            // drives stop moves through ZigZag2.
            float zigZagPercent = 2;
            float stopZigZagPercent = 1;
            float atrMultiple = 1.75f;
            int atrPeriod = 10;
            // An index of -1 means no mark or entry yet; the boolean flags gate every read through
            // these indexes.
            int buyMarkIndex = -1;
            int buyEntryIndex = -1;
            int sellMarkIndex = -1;
            int sellEntryIndex = -1;
            var blBuyMark = false;
            var blBuyFound = false;
            var blBuyConfirmed = false;
            var blSellMark = false;
            var blSellFound = false;
            var blSellConfirmed = false;
            float fltBuyStops = 0;
            float fltSellStops = 0;
            float[] ZigZag1 = CalculateZigZag1(zigZagPercent, High, Low);

            // ARC is a stop-and-reverse line at 1.75 times a 10-bar smoothed true range; an entry
            // needs the close to cross it.
            float[] ARC = CalculateTrailingStop(CalculateSmoothedTrueRange(atrPeriod, High, Low, Close), atrMultiple, High, Low, Close);


            float[] ZigZag2 = CalculateZigZag1(stopZigZagPercent, High, Low);
            // A zero in any row means no value on that bar.
            float[][] numArray = new float[4][] { new float[ARC.Length], new float[ARC.Length], new float[ARC.Length], new float[ARC.Length] };



            for (int index = 0; index < ARC.Length; ++index)
            {
                // The mark moves to every later bar whose low equals the zig-zag value, even while
                // a trade is open, so buyMarkIndex can change after an entry.
                if (Low[index] == ZigZag1[index])
                {
                    buyMarkIndex = index;
                    blBuyMark = true;

                }
                if (High[index] == ZigZag1[index])
                {
                    sellMarkIndex = index;
                    blSellMark = true;

                }

                // Once found is set, it stays set until an entry clears it, even if later marks
                // move buyMarkIndex.
                if (blBuyMark && blBuyFound == false && Close[index] > High[buyMarkIndex])
                {
                    blBuyFound = true;

                }

                if (blSellMark && blSellFound == false && Close[index] < Low[sellMarkIndex])
                {
                    blSellFound = true;


                }

                // The buy test comes before the open-trade branches, so a crossing bar opens a new
                // trade or reverses an open one instead of updating its stop. An entry clears all
                // sell and buy mark state, so the next trade needs a fresh mark and breakout. The
                // first stop is the low of the marked bar.
                if (blBuyMark && blBuyFound == true && Close[index - 1] < ARC[index - 1] && Close[index] > ARC[index])
                {
                    buyEntryIndex = index;
                    numArray[1][index] = Close[index];
                    fltBuyStops = Low[buyMarkIndex];
                    blBuyConfirmed = true;
                    blSellConfirmed = false;
                    blSellMark = false;
                    blSellFound = false;
                    blBuyMark = false;
                    blBuyFound = false;

                }
                else if (blSellMark && blSellFound == true && Close[index - 1] > ARC[index - 1] && Close[index] < ARC[index])
                {

                    sellEntryIndex = index;
                    numArray[0][index] = Close[index];
                    fltSellStops = High[sellMarkIndex];
                    blSellConfirmed = true;
                    blSellMark = false;
                    blSellFound = false;
                    blBuyConfirmed = false;
                    blBuyMark = false;
                    blBuyFound = false;

                }
                else if (blBuyConfirmed)
                {
                    // Return is divided by the current close, not the entry close: entry 100 and
                    // close 110 give (110-100)/110*100 ≈ 9.09.
                    numArray[3][index] = (Close[index] - Close[buyEntryIndex]) / Close[index] * 100;
                    // The stop is hit when the bar's low reaches it. The trade ends, row 3 keeps
                    // this bar's return as the exit value, and no stop is written to row 2 on this
                    // bar.
                    if (fltBuyStops >= Low[index])
                    {
                        blBuyConfirmed = false;
                        numArray[3][index] = (Close[index] - Close[buyEntryIndex]) / Close[index] * 100;
                    }
                    else
                    {
                        // buyMarkIndex keeps moving after entry, so a newer, higher swing low
                        // raises the stop here.
                        if (fltBuyStops < Low[buyMarkIndex])
                        {
                            fltBuyStops = Low[buyMarkIndex];
                        }
                        // A pivot on the tighter zig-zag sets the stop to this bar's low outright,
                        // with no max, so it can move down as well as up.
                        if (ZigZag2[index] == Low[index])
                        {
                            fltBuyStops = Low[index];
                        }
                        numArray[2][index] = fltBuyStops;
                    }
                }
                else if (blSellConfirmed)
                {
                    // The short return mirrors the long one: entry 100 and close 90 give
                    // (100-90)/90*100 ≈ 11.11.
                    numArray[3][index] = (Close[sellEntryIndex] - Close[index]) / Close[index] * 100;
                    if (fltSellStops <= High[index])
                    {
                        blSellConfirmed = false;
                        numArray[3][index] = (Close[sellEntryIndex] - Close[index]) / Close[index] * 100;
                    }
                    else
                    {
                        if (fltSellStops > High[sellMarkIndex])
                        {
                            fltSellStops = High[sellMarkIndex];
                        }
                        if (ZigZag2[index] == High[index])
                        {
                            fltSellStops = High[index];
                        }
                        numArray[2][index] = fltSellStops;
                    }
                }
                else if (!blBuyConfirmed && (!blSellConfirmed && index > 0))
                    numArray[3][index] = 0;
            }



            return numArray;



        }


        /// <summary>
        /// Finds swing points in two passes and returns row 0 with lows on swing-low bars and row 1
        /// with highs on swing-high bars, zero elsewhere. The first pass proposes marks from
        /// three-bar extremes filtered by deviation. The second pass keeps one extreme per run of
        /// same-side marks. Any exception is logged and null is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[][] CalculateFractalSwings(float deviation, float[] highs, float[] lows)
        {
            try
            {
                float lowExtreme = 0.0f;
                float highExtreme = 0.0f;
                float lastLowExtreme = 0.0f;
                float lastHighExtreme = 0.0f;
                int highIndex = 0;
                int lowIndex = 0;
                bool flag = false;
                float[][] numArray = new float[2][]
          {
            new float[highs.Length],
            new float[highs.Length]
          };
                // Starting at bar 3 keeps every look-back, bar-1 and bar-2, inside the array.
                for (int bar = 3; bar < highs.Length; ++bar)
                {
                    lowExtreme = lows[bar];
                    for (int back = bar - 1; back > bar - 3; --back)
                        lowExtreme = Math.Min(lowExtreme, lows[back]);
                    // A window low equal to the last one already used becomes zero, so the same
                    // extreme cannot record a second mark at the check below.
                    if ((double)lowExtreme == (double)lastLowExtreme)
                        lowExtreme = 0.0f;
                    if ((double)numArray[1][highIndex] < (double)highs[bar] && (double)numArray[1][highIndex] != 0.0 && flag)
                    {
                        // A value of 1 makes the deviation test fail for prices well above 1. A
                        // higher high while flag is set therefore records this bar and drops the
                        // mark one bar back.
                        lowExtreme = 1f;
                        numArray[1][bar - 1] = 0.0f;
                    }
                    // Worked example: window low 100, lows[bar] 101, deviation 2 gives 100-101 =
                    // -1, which is within 2 and not positive, so no mark. With lowExtreme zero the
                    // division gives infinity, the test fails, and the else branch sets flag.
                    if ((double)Math.Abs(100f - lows[bar] * 100f / lowExtreme) < (double)deviation && 100f - lows[bar] * 100f / lowExtreme <= 0.0)
                        lowExtreme = 0.0f;
                    else
                    {
                        // flag records which side moved last; the high-side checks use it set and
                        // the low-side checks use it clear, so marks tend to alternate.
                        flag = true;
                        for (int back = 1; back < 3; ++back)
                        {
                            if (Math.Abs((double)numArray[1][bar - back]) > 0.0 && (double)numArray[1][bar - back] < (double)highs[bar])
                                numArray[1][bar - back] = 0.0f;
                        }
                    }
                    if ((double)lowExtreme != 0.0)
                    {
                        numArray[1][bar] = highs[bar];
                        highIndex = bar;
                        lastLowExtreme = lowExtreme;
                    }
                    highExtreme = highs[bar];
                    for (int back = bar - 1; back > bar - 3; --back)
                        highExtreme = Math.Max(highExtreme, highs[back]);
                    if ((double)highExtreme == (double)lastHighExtreme)
                        highExtreme = 0.0f;
                    if ((double)numArray[0][lowIndex] > (double)lows[bar] && (double)numArray[0][lowIndex] != 0.0 && !flag)
                    {
                        highExtreme = 1f;
                        numArray[0][bar - 1] = 0.0f;
                    }
                    if ((double)Math.Abs(100f - highs[bar] * 100f / highExtreme) < (double)deviation && 100f - highs[bar] * 100f / highExtreme >= 0.0)
                        highExtreme = 0.0f;
                    else
                    {
                        flag = false;
                        for (int back = 1; back < 3; ++back)
                        {
                            if (Math.Abs((double)numArray[0][bar - back]) > 0.0 && (double)numArray[0][bar - back] > (double)lows[bar])
                                numArray[0][bar - back] = 0.0f;
                        }
                    }
                    if ((double)highExtreme != 0.0)
                    {
                        numArray[0][bar] = lows[bar];
                        lowIndex = bar;
                        lastHighExtreme = highExtreme;
                    }
                }
                // lastHigh and lastLow of -1 mean nothing is pending. In a run of highs with no
                // low between them, only the largest stays, and a tie keeps the earlier one; runs
                // of lows keep the smallest. A mark on one side resets the other side's pending
                // value.
                float lastHigh = -1f;
                int lastHighIndex = 0;
                int lastLowIndex = 0;
                float lastLow = -1f;
                for (int bar = 0; bar < highs.Length; ++bar)
                {
                    float high = numArray[1][bar];
                    float low = numArray[0][bar];
                    if ((double)low != 0.0 || (double)high != 0.0)
                    {
                        if ((double)high != 0.0)
                        {
                            if ((double)lastHigh > 0.0)
                            {
                                if ((double)lastHigh < (double)high)
                                    numArray[1][lastHighIndex] = 0.0f;
                                else
                                    numArray[1][bar] = 0.0f;
                            }
                            if ((double)lastHigh < (double)high || (double)lastHigh < 0.0)
                            {
                                lastHigh = high;
                                lastHighIndex = bar;
                            }
                            lastLow = -1f;
                        }
                        if ((double)low != 0.0)
                        {
                            if ((double)lastLow > 0.0)
                            {
                                if ((double)lastLow > (double)low)
                                    numArray[0][lastLowIndex] = 0.0f;
                                else
                                    numArray[0][bar] = 0.0f;
                            }
                            if ((double)low < (double)lastLow || (double)lastLow < 0.0)
                            {
                                lastLow = low;
                                lastLowIndex = bar;
                            }
                            lastHigh = -1f;
                        }
                    }
                }

                return numArray;
            }
            catch (Exception ex)
            {
                // The failure is logged through IntellectExtensions.Log and reported as null
                // instead of being thrown.
                IntellectExtensions.Log(ex);
                return null;
            }
        }


        /// <summary>
        /// Builds a stop-and-reverse line by overwriting range in place and returning that same
        /// array, so the caller's range values are gone afterwards. In an up trend the stop is the
        /// bar midpoint minus multiple times range, raised only through Math.Max. A close at or
        /// below it flips to a down trend with the stop at the midpoint plus multiple times range,
        /// lowered only through Math.Min. Bar 0 just seeds both stops from its high and low and
        /// leaves range[0] as passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] CalculateTrailingStop(float[] range, float multiple, float[] high, float[] low, float[] close)
        {

            float upperStop = 0.0f;
            float lowerStop = 0.0f;
            int trend = 0;
            for (int index = 0; index < range.Length; ++index)
            {
                if (index < 1)
                {
                    trend = 1;
                    upperStop = high[index];
                    lowerStop = low[index];
                }
                else if (trend == 1)
                {
                    // The up trend holds only while the close stays strictly above the stop; a
                    // close equal to the stop reverses.
                    if ((double)close[index] > (double)lowerStop)
                    {
                        if (range[index].ToString() == "0.0000")
                            range[index] = 0.0f;
                        // Worked example: high 110, low 100, range 2, multiple 1.75 gives 105 -
                        // 3.5 = 101.5, kept only if above the current lowerStop.
                        lowerStop = Math.Max(lowerStop, (float)(((double)high[index] + (double)low[index]) / 2.0) - range[index] * multiple);
                        range[index] = lowerStop;
                    }
                    else
                    {
                        if (range[index].ToString() == "0.0000")
                            range[index] = 0.0f;
                        // On reversal the new stop is set fresh, not ratcheted, so it can land
                        // anywhere relative to the old upper stop.
                        upperStop = (float)(((double)high[index] + (double)low[index]) / 2.0) + range[index] * multiple;
                        range[index] = upperStop;
                        trend = -1;
                    }
                }
                else if ((double)close[index] < (double)upperStop)
                {
                    if (range[index].ToString() == "0.0000")
                        range[index] = 0.0f;
                    upperStop = Math.Min(upperStop, (float)(((double)high[index] + (double)low[index]) / 2.0) + range[index] * multiple);
                    range[index] = upperStop;
                }
                else
                {
                    if (range[index].ToString() == "0.0000")
                        range[index] = 0.0f;
                    // Reversal back up sets the lower stop fresh from this bar, ignoring the
                    // earlier lowerStop.
                    lowerStop = (float)(((double)high[index] + (double)low[index]) / 2.0) - range[index] * multiple;
                    range[index] = lowerStop;
                    trend = 1;
                }
            }
            return range;
        }


        /// <summary>
        /// Returns null when there are fewer bars than period. It seeds from the plain moving
        /// average of true range, first defined at period-1, then from bar period on applies
        /// recursive smoothing: previous*(period-1)/period plus current/period. Worked example with
        /// period 10: previous 2.0 and true range 3.0 give (2.0*9 + 3.0)/10 = 2.1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] CalculateSmoothedTrueRange(int period, float[] high, float[] low, float[] close)
        {
            if (high.Length < period)
            {
                return null;
            }
            int length = high.Length;
            float[] trueRange = CalculateTrueRange(high, low, close);

            // The null return of the average cannot happen for short input here because the length
            // check above runs first.
            float[] smoothed = CalculateShiftedMovingAverage(period, 0, trueRange);
            for (int index = period; index < length; ++index)
                smoothed[index] = (smoothed[index - 1] * (period - 1) + trueRange[index]) / period;
            return smoothed;
        }


        /// <summary>
        /// True range per bar: the largest of high-low and the gaps from the previous close to this
        /// high and low. Worked example: high 105, low 100, previous close 108 give max(5, 3, 8) =
        /// 8. low and close must be at least as long as high.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] CalculateTrueRange(float[] high, float[] low, float[] close)
        {

            float[] numArray = new float[high.Length];
            int length = high.Length;
            // Bar 0 has no previous close, so only its own high-low counts.
            numArray[0] = high[0] - low[0];
            for (int index = 1; index < length; ++index)
            {
                float range = high[index] - low[index];
                float highGap = Math.Abs(high[index] - close[index - 1]);
                float lowGap = Math.Abs(low[index] - close[index - 1]);
                numArray[index] = Math.Max(Math.Max(range, highGap), lowGap);
            }
            return numArray;
        }


        /// <summary>
        /// Simple moving average, re-summed from scratch for each bar, with the average written
        /// shift bars later. It returns null when values is shorter than period, and it logs and
        /// returns null on an exception. Worked example: period 3, shift 2 writes the average of
        /// bars 0 to 2 at index 4, and bars whose target passes the end are dropped by the break.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float[] CalculateShiftedMovingAverage(int period, int shift, float[] values)
        {

            float sum = 0.0f;
            if (values.Length < period)
                return null;
            int length = values.Length;
            int offset = 0;
            // A negative shift delays the first average by |shift| bars, so after writing at
            // bar+shift the first value still lands at index period-1.
            if (shift < 0)
                offset = shift;
            float[] numArray;
            try
            {
                numArray = new float[values.Length];
                for (int bar = 0; bar < length; ++bar)
                {
                    if (bar + shift >= length)
                        break;
                    if (bar < period - 1 - offset)
                    {
                        numArray[bar] = 0.0f;
                    }
                    else
                    {
                        for (int back = 0; back < period; ++back)
                            sum += values[bar - back];
                        float average = sum / period;
                        numArray[bar + shift] = average;
                        sum = 0.0f;
                    }
                }
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
                numArray = null;
            }
            return numArray;
        }








        /// <summary>
        /// Returns an upper band in row 0 and a lower band in row 1 around an average of
        /// CloseArrayAvg, at average ± ATRMultiple times ATR. The average comes from CalculateAvg
        /// using AverageType, AvgPeriod and Dcml. The ATR comes from CalculateATR over ATRBars and
        /// is passed through CalculateAvg with period 1. If any step gives null, the zero-filled
        /// bands come back as they are. Worked example: average 100, ATR 2, multiple 1.5 gives 103
        /// and 97.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateATRBand(byte AverageType, int AvgPeriod, int ATRBars, float ATRMultiple, float[] HighArray, float[] LowArray, float[] CloseArray, float[] CloseArrayAvg, int Dcml)
        {
            int index = 0;

            // The loop runs to the shorter of the high and average inputs, while the bands are
            // sized by CloseArray, so any trailing bars stay zero.
            int length = Math.Min(HighArray.Length, CloseArrayAvg.Length);
            float[][] bands = new float[2][]
            {

      new float[CloseArray.Length],
      new float[CloseArray.Length]
            };
            float[] average = CalculateAvg(AvgPeriod, AverageType, 0, CloseArrayAvg, Dcml);

            if (average == null)
                return bands;
            float[] atr = CalculateATR(ATRBars, HighArray, LowArray, CloseArray);

            if (atr == null)
                return bands;
            float[] smoothedAtr = CalculateAvg(1, AverageType, 0, atr, Dcml);

            if (smoothedAtr == null)
                return bands;
            int startBar = ATRBars;
            for (int i = 0; i < length; ++i)
            {
                if (i >= startBar - 1)
                {
                    // Bars before ATRBars-1, and bars where the lower band would go negative, keep
                    // both bands at zero.
                    if ((double)average[i] - (double)ATRMultiple * (double)smoothedAtr[i] < 0.0)
                    {
                        bands[index][i] = 0f;
                        bands[index + 1][i] = 0.0f;
                    }
                    else
                    {
                        bands[index][i] = average[i] + ATRMultiple * smoothedAtr[i];
                        bands[index + 1][i] = average[i] - ATRMultiple * smoothedAtr[i];
                    }
                }
            }
            return bands;
        }




        /// <summary>
        /// ATR as a percentage of the simple moving average of close, written into the SMA array
        /// and returned. It returns null when there are fewer bars than AvgPeriod. Worked example:
        /// ATR 2 over an average of 80 gives 2.5. Where the average is zero, including every bar
        /// before AvgPeriod-1, float division gives a non-finite value instead of an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateATRPercent(int AvgPeriod, float[] HighArr, float[] LowArr, float[] CloseArr)
        {

            int length = HighArr.Length;
            if (HighArr.Length < AvgPeriod)
                return null;
            float[] atr = CalculateATR(AvgPeriod, HighArr, LowArr, CloseArr);
            float[] average = CalculateSMA_NewHk(AvgPeriod, 0, CloseArr);
            for (int index = 0; index < length; ++index)
                average[index] = atr[index] / average[index] * 100f;
            return average;
        }


        /// <summary>
        /// Rolling simple average. It sums the first Period values once, then each later bar adds
        /// value/Period and subtracts the value leaving the window. Empty input returns null, and
        /// indexes below Period-1 stay zero. Worked example with Period 3 on 3, 6, 9, 12: index 2
        /// is 6, and index 3 is 6 + 4 - 1 = 9. A nonzero ShiftBy passes the finished array to
        /// ShiftBySeries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateSMA_NewHk(int Period, int ShiftBy, float[] InArray)
        {
            if (InArray.Length == 0)
                return null;
            float num = 0.0f;
            float[] numArray = new float[InArray.Length];
            for (int index = 0; index < Period; ++index)
                num += InArray[index];
            numArray[Period - 1] = num / Period;
            for (int index = Period; index < InArray.Length; ++index)
                numArray[index] = numArray[index - 1] + InArray[index] / Period - InArray[index - Period] / Period;
            if (ShiftBy != 0)
                Studies.ShiftBySeries(numArray, ShiftBy);
            return numArray;
        }


        /// <summary>
        /// For each distinct date, scans all bars and keeps that day's running high of PriceLine.
        /// Only a bar that sets a new high gets a value, and only if its time of day is at or after
        /// Time's time of day. Earlier bars still raise the running high, so the first value
        /// written after the cut-off must beat the morning's high. A bar belongs to a date when
        /// Trades[bar] / 86400, in whole days, equals the entry in DistinctTradeDates. Cost grows
        /// as dates times bars.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateDaysHigh(int Time, float[] PriceLine, int[] Trades, int[] DistinctTradeDates)
        {
            TimeSpan timeOfDay = IntellectExtensions.ToDateTime(Time).TimeOfDay;
            float[] numArray = new float[PriceLine.Length];
            for (int dateIndex = 0; dateIndex < DistinctTradeDates.Length; ++dateIndex)
            {
                float dayHigh = 0.0f;
                for (int bar = 0; bar < PriceLine.Length; ++bar)
                {
                    // A running high of zero or below counts as unset, so the day's first bar
                    // always takes it; a price equal to the current high writes nothing.
                    if (Trades[bar] / 86400 == DistinctTradeDates[dateIndex] && ((double)dayHigh <= 0.0 || (double)dayHigh < (double)PriceLine[bar]))
                    {
                        TimeSpan barTime = IntellectExtensions.ToDateTime(Trades[bar]).TimeOfDay;
                        dayHigh = PriceLine[bar];
                        if (!(barTime < timeOfDay))
                            numArray[bar] = dayHigh;
                    }
                }
            }
            return numArray;
        }


        /// <summary>
        /// Mirror of CalculateDaysHigh that tracks the running low. A running low of zero or below
        /// counts as unset, so the next bar of that day replaces it whatever its price.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateDaysLow(int Time, float[] PriceLine, int[] Trades, int[] DistinctTradeDates)
        {
            TimeSpan timeOfDay = IntellectExtensions.ToDateTime(Time).TimeOfDay;
            float[] numArray = new float[PriceLine.Length];
            for (int dateIndex = 0; dateIndex < DistinctTradeDates.Length; ++dateIndex)
            {
                float dayLow = 0.0f;
                for (int bar = 0; bar < PriceLine.Length; ++bar)
                {
                    if (Trades[bar] / 86400 == DistinctTradeDates[dateIndex] && ((double)dayLow <= 0.0 || (double)dayLow > (double)PriceLine[bar]))
                    {
                        TimeSpan barTime = IntellectExtensions.ToDateTime(Trades[bar]).TimeOfDay;
                        dayLow = PriceLine[bar];
                        if (!(barTime < timeOfDay))
                            numArray[bar] = dayLow;
                    }
                }
            }
            return numArray;
        }


        /// <summary>
        /// Same day-by-day running high as CalculateDaysHigh over a long series. Each value is
        /// stored as float, which holds whole numbers exactly only up to 16,777,216.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateDaysHighVolume(int Time, long[] PriceLine, int[] Trades, int[] DistinctTradeDates)
        {
            TimeSpan timeOfDay = IntellectExtensions.ToDateTime(Time).TimeOfDay;
            float[] numArray = new float[PriceLine.Length];
            for (int dateIndex = 0; dateIndex < DistinctTradeDates.Length; ++dateIndex)
            {
                float dayHigh = 0.0f;
                for (int bar = 0; bar < PriceLine.Length; ++bar)
                {
                    if (Trades[bar] / 86400 == DistinctTradeDates[dateIndex] && ((double)dayHigh <= 0.0 || (double)dayHigh < (double)PriceLine[bar]))
                    {
                        TimeSpan barTime = IntellectExtensions.ToDateTime(Trades[bar]).TimeOfDay;
                        dayHigh = PriceLine[bar];
                        if (!(barTime < timeOfDay))
                            numArray[bar] = dayHigh;
                    }
                }
            }
            return numArray;
        }


        /// <summary>
        /// Running-low counterpart for long series, with the same float conversion on output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateDaysLowVolume(int Time, long[] PriceLine, int[] Trades, int[] DistinctTradeDates)
        {
            TimeSpan timeOfDay = IntellectExtensions.ToDateTime(Time).TimeOfDay;
            float[] numArray = new float[PriceLine.Length];
            for (int dateIndex = 0; dateIndex < DistinctTradeDates.Length; ++dateIndex)
            {
                float dayLow = 0.0f;
                for (int bar = 0; bar < PriceLine.Length; ++bar)
                {
                    if (Trades[bar] / 86400 == DistinctTradeDates[dateIndex] && ((double)dayLow <= 0.0 || (double)dayLow > (double)PriceLine[bar]))
                    {
                        TimeSpan barTime = IntellectExtensions.ToDateTime(Trades[bar]).TimeOfDay;
                        dayLow = PriceLine[bar];
                        if (!(barTime < timeOfDay))
                            numArray[bar] = dayLow;
                    }
                }
            }
            return numArray;
        }


        /// <summary>
        /// Element-wise product with Factor; the output length follows PriceLine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateLineMultiple(int Factor, float[] PriceLine)
        {
            float[] numArray = new float[PriceLine.Length];
            for (int index = 0; index < PriceLine.Length; ++index)
                numArray[index] = PriceLine[index] * (float)Factor;
            return numArray;
        }


        /// <summary>
        /// Converts each long to float before scaling, so very large quantities are rounded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateLineMultipleQty(int Factor, long[] PriceLine)
        {
            float[] numArray = new float[PriceLine.Length];
            for (int index = 0; index < PriceLine.Length; ++index)
                numArray[index] = (float)PriceLine[index] * (float)Factor;
            return numArray;
        }


        /// <summary>
        /// Element-wise quotient. A Factor of zero gives infinity or NaN under float rules, not an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateLineDivision(int Factor, float[] PriceLine)
        {
            float[] numArray = new float[PriceLine.Length];
            for (int index = 0; index < PriceLine.Length; ++index)
                numArray[index] = PriceLine[index] / (float)Factor;
            return numArray;
        }



        /// <summary>
        /// Rolling sum of the last Period values. It seeds index Period-1 with the first window
        /// total, then each bar adds the new value and drops the one leaving. Indexes below
        /// Period-1 stay zero, and Qty must hold at least Period values. Worked example with Period
        /// 2 on 5, 7, 4: index 1 is 12, and index 2 is 12 - 5 + 4 = 11.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long[] CalculatePeriodCumulativeVolume(int Period, long[] Qty)
        {
            long[] numArray = new long[Qty.Length];
            long total = 0;
            for (int index = 0; index < Period; ++index)
                total += Qty[index];
            numArray[Period - 1] = total;
            for (int index = Period; index < Qty.Length; ++index)
                numArray[index] = numArray[index - 1] - Qty[index - Period] + Qty[index];
            return numArray;
        }


        /// <summary>
        /// Float form of the same rolling sum; repeated adding and subtracting carries float
        /// rounding forward from bar to bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculatePeriodCumulativeVolume(int Period, float[] PriceLine)
        {
            float[] numArray = new float[PriceLine.Length];
            float num = 0.0f;
            for (int index = 0; index < Period; ++index)
                num += PriceLine[index];
            numArray[Period - 1] = num;
            for (int index = Period; index < PriceLine.Length; ++index)
                numArray[index] = numArray[index - 1] - PriceLine[index - Period] + PriceLine[index];
            return numArray;
        }



        /// <summary>
        /// Volume-weighted average over a sliding window: the sum of price times quantity over
        /// Period bars divided by the sum of quantity over the same bars. Both sums come from the
        /// CalculatePeriodCumulativeVolume overloads, so their indexes line up. Indexes below
        /// Period-1 stay zero. Worked example with Period 2, prices 10 and 12 and quantities 100
        /// and 300: (1000 + 3600)/400 = 11.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateVolumeAdjustedMovingAverage(int Period, long[] Qty, float[] PriceLine)
        {
            float[] weightedPrices = new float[Qty.Length];
            for (int index = 0; index < Qty.Length; ++index)
                weightedPrices[index] = PriceLine[index] * (float)Qty[index];
            float[] cumulativeValue = Studies.CalculatePeriodCumulativeVolume(Period, weightedPrices);
            long[] cumulativeQty = Studies.CalculatePeriodCumulativeVolume(Period, Qty);
            float[] average = new float[Qty.Length];
            for (int index = Period - 1; index < Qty.Length; ++index)
                average[index] = cumulativeValue[index] / (float)cumulativeQty[index];
            return average;
        }

        /// <summary>
        /// Function to calculate VWAP Value
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateVWAPForIntraDay(float[] HighArr, float[] LowArr, float[] CloseArr, long[] QtyArr, int[] TradeDatArr)
        {
            // Running VWAP that restarts whenever IsNewDate reports a change between neighbouring
            // TradeDatArr values. The price used is (high + low + 2 × close)/4. Bar 0 is seeded
            // directly, and the loop's i = 0 pass only fills weightedPrices[0]. Worked example:
            // bar 0 at 98 with quantity 100, then the same day 100 with quantity 200, gives (9800
            // + 20000)/300 ≈ 99.33.
            float[] weightedPrices = null, VWAP = null;
            long cumulativeQty = 0;
            // The value total is a double so long runs of price times quantity keep precision; it
            // is cast to float only for each division.
            double cumulativeValue = 0.0f;
            

            weightedPrices = new float[HighArr.Length];
            VWAP = new float[HighArr.Length];
            int length = HighArr.Length;
            VWAP[0] = (float)(((double)HighArr[0] + (double)LowArr[0] + (double)CloseArr[0] + (double)CloseArr[0]) / 4);
            cumulativeQty = (QtyArr[0]);
            cumulativeValue = ((double)VWAP[0]) * cumulativeQty;

            for (int i = 0; i < length; ++i)
            {
                weightedPrices[i] = (float)(((double)HighArr[i] + (double)LowArr[i] + (double)CloseArr[i] + (double)CloseArr[i]) / 4 * QtyArr[i]);

                if (i != 0)
                {

                    if (IsNewDate(TradeDatArr[i - 1], TradeDatArr[i]))
                    {
                        // On a new date both totals drop the previous day and restart from this
                        // bar alone.
                        cumulativeQty = ((QtyArr[i]));
                        cumulativeValue =  ((double)weightedPrices[i]);
                        VWAP[i] = (float)cumulativeValue / cumulativeQty;

                    }
                    else
                    {
                        cumulativeQty += ((QtyArr[i]));
                        cumulativeValue += ((double)weightedPrices[i]);
                        VWAP[i] = (float)cumulativeValue / cumulativeQty;

                    }

                }

            }



            return VWAP;
        }



        /// <summary>
        /// Computes the same VWAP as CalculateVWAPForIntraDay bar for bar. The only extra step is
        /// clearing the shared IntraDayResetPending flag when FlagInc is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateVWAPForIntraDayInc(float[] HighArr, float[] LowArr, float[] CloseArr, long[] QtyArr, int[] TradeDatArr, bool FlagInc)
        {
            float[] weightedPrices = null, VWAP = null;
            long cumulativeQty = 0;
            double cumulativeValue = 0.0f;
            

            weightedPrices = new float[HighArr.Length];
            VWAP = new float[HighArr.Length];
            int length = HighArr.Length;

            // The flag lives across calls, and the values computed below do not read it.
            if (FlagInc == true && IntraDayResetPending == true)
            {
                IntraDayResetPending = false;
            }




            VWAP[0] = (float)(((double)HighArr[0] + (double)LowArr[0] + (double)CloseArr[0] + (double)CloseArr[0]) / 4);
            cumulativeQty = (QtyArr[0]);
            cumulativeValue = ((double)VWAP[0]) * cumulativeQty;

            for (int i = 0; i < length; ++i)
            {
                weightedPrices[i] = (float)(((double)HighArr[i] + (double)LowArr[i] + (double)CloseArr[i] + (double)CloseArr[i]) / 4 * QtyArr[i]);

                if (i != 0)
                {
                    if (IsNewDate(TradeDatArr[i - 1], TradeDatArr[i]))
                    {

                        cumulativeQty = QtyArr[i];
                        cumulativeValue =  ((double)weightedPrices[i]);
                        VWAP[i] = (float)cumulativeValue / cumulativeQty;

                    }

                    else
                    {

                        cumulativeQty += QtyArr[i];
                        cumulativeValue += ((double)weightedPrices[i]);
                        VWAP[i] = (float)cumulativeValue / cumulativeQty;

                    }

                }

            }




            return VWAP;
        }





        /// <summary>
        /// With no volume to weight by, each bar just gets (high + low + 2 × close)/4; for example
        /// 110, 100 and 105 give 105.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateVWAPForNonIntraday(float[] HighArr, float[] LowArr, float[] CloseArr)
        {
            float[] VWAP = new float[HighArr.Length];
            int length = HighArr.Length;

            for (int i = 0; i < length; ++i)
                VWAP[i] = (float)(((double)HighArr[i] + (double)LowArr[i] + (double)CloseArr[i] + (double)CloseArr[i]) / 4);

            return VWAP;

        }



        /// <summary>
        /// Function to calculate Volatility SL %
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateVolatilitySLPcnt(float Multiplier, float[] LongEnt, float[] ShortEnt, float[] PriceLine, float[] PriceHigh, float[] PriceLow, float[] ATRPcntArray)
        {
            // Trailing stop from an ATR percentage. On a long entry bar (LongEnt of 1) the stop is
            // the close less Multiplier × ATR% of it. While long, the stop follows PriceHigh less
            // the same percent and never moves down. Shorts mirror this with PriceLow and never
            // move up. An entry signal restarts its side even when already in it, the long test
            // wins when both signals are 1, and a side ends only when the opposite entry arrives.
            // Worked example: close 200, Multiplier 2, ATR% 1.5 gives 3% and a stop of 194.
            float[] volSLArr;

            bool LongPosTaken = false, ShortPosTaken = false;

            int count = ATRPcntArray.Length;

            float percent = 0;

            float LongStop = 0, ShortStop = 0;

            volSLArr = new float[ATRPcntArray.Length];

            for (int i = 0; i < count; ++i)
            {
                // Bars with NaN or zero ATR% stay zero in the output, and the zero written back
                // changes the caller's array.
                if (float.IsNaN(ATRPcntArray[i]) || ATRPcntArray[i] == 0)
                {
                    ATRPcntArray[i] = 0;
                    continue;

                }


                if (LongEnt[i] == 1)
                {
                    LongPosTaken = true;
                    ShortPosTaken = false;

                    percent = Multiplier * ATRPcntArray[i];
                    LongStop = PriceLine[i] - ((PriceLine[i] * percent) / 100);
                    volSLArr[i] = LongStop;

                }

                else if (ShortEnt[i] == 1)
                {
                    LongPosTaken = false;
                    ShortPosTaken = true;
                    percent = Multiplier * ATRPcntArray[i];
                    ShortStop = PriceLine[i] + ((PriceLine[i] * percent) / 100);
                    volSLArr[i] = ShortStop;
                }

                else if (LongPosTaken == true)
                {

                    percent = Multiplier * ATRPcntArray[i];

                    float tempLongSL = PriceHigh[i] - ((PriceHigh[i] * percent) / 100);

                    // Ratchet example at 3%: with a stop of 194, a high of 205 gives 198.85, which
                    // replaces it, while a high of 198 gives 192.06 and the stop stays 194.
                    if (tempLongSL < LongStop)
                        tempLongSL = LongStop;

                    volSLArr[i] = tempLongSL;

                    LongStop = tempLongSL;

                }

                else if (ShortPosTaken == true)
                {
                    percent = Multiplier * ATRPcntArray[i];
                    float tempShortSL = PriceLow[i] + ((PriceLow[i] * percent) / 100);
                    // The short stop only moves down: a new value above the current one is
                    // replaced by the current one.
                    if (tempShortSL > ShortStop)
                        tempShortSL = ShortStop;
                    volSLArr[i] = tempShortSL;
                    ShortStop = tempShortSL;
                }

            }

            return volSLArr;

        }


        /// <summary>
        /// Function to calculate Up
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateAboveLine(float Bars, int Action, float[] DataLineArray1, float[] DataLineArray2, float[] InputDataArray)
        {
            // Writes 1 on bars where DataLineArray1 has stayed above DataLineArray2 for at least
            // Bars consecutive bars, with Bars truncated to int. A zero on either line breaks the
            // run. The loop covers the shortest of the three inputs, and Bars of 0 returns null
            // instead of the zero array.
            float[] AboveArray;

            int Bars1 = (int)Bars;

            int lastBars = -1;

            int count = Math.Min(Math.Min(DataLineArray1.Length, DataLineArray2.Length), InputDataArray.Length);

            AboveArray = new float[DataLineArray1.Length];

            if (Bars == 0)
                return null;

            for (int i = 0; i < count; ++i)
            {
                if (DataLineArray1[i] > DataLineArray2[i] && DataLineArray1[i] != 0 && DataLineArray2[i] != 0)
                {
                    // lastBars starts at -1, so a run that begins at bar 0 counts one less. Worked
                    // example with Bars 2: bars 0 to 2 above give 0, 1, 2 and mark only bar 2.
                    // After a break, bars above give 1, 2, 3 and mark the second and third.
                    lastBars = lastBars + 1;

                }

                else
                {
                    lastBars = 0;
                }

                if (Bars1 <= lastBars)
                {
                    AboveArray[i] = 1;
                }
            }

            return AboveArray;
        }

        /// <summary>
        /// Function to calculate Up
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateVolumeAboveLine(float Bars, int Action, long[] DataLineArray1, float[] DataLineArray2, float[] InputDataArray)
        {
            // Same run counting as CalculateAboveLine with a long first line. Qualifying bars copy
            // InputDataArray's value instead of 1.
            float[] AboveArray;

            int Bars1 = (int)Bars;

            int lastBars = -1;

            int count = Math.Min(Math.Min(DataLineArray1.Length, DataLineArray2.Length), InputDataArray.Length);

            AboveArray = new float[DataLineArray1.Length];

            if (Bars == 0)
                return null;

            for (int i = 0; i < count; ++i)
            {
                if (DataLineArray1[i] > DataLineArray2[i] && DataLineArray1[i] != 0 && DataLineArray2[i] != 0)
                {
                    lastBars = lastBars + 1;

                }

                else
                {
                    lastBars = 0;
                }

                if (Bars1 <= lastBars)
                {
                    AboveArray[i] = InputDataArray[i];
                }
            }

            return AboveArray;
        }

        /// <summary>
        /// Function to calculate Anded when multiple signals are given
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateAndingOfSignals(float[][] Signals, int SignalsCount, int CheckBars, byte Action)
        {
            // A bar passes only when all of the first SignalsCount rows are positive there. The
            // pair loop stops at the first row that is not. A passing bar marks itself and the
            // next CheckBars-1 bars, clipped at the end. Action 1 sets row 1 to 1 and row 0 to 0,
            // and any other Action does the reverse. Later passes overwrite earlier marks. With
            // SignalsCount of 1 the pair loop never runs, so no bar passes.
            int sigIndex;
            bool isAllSignal;

            int count = 0;

            float[][] SignalArray = new float[2][];

            SignalArray[count] = new float[Signals[0].Length];
            SignalArray[count + 1] = new float[Signals[0].Length];

            int cnt = Signals[0].Length;

            for (int i = 0; i < cnt; ++i)
            {
                isAllSignal = false;

                for (sigIndex = 0; sigIndex < SignalsCount - 1; ++sigIndex)
                {
                    if (Signals[sigIndex][i] > 0 && Signals[sigIndex + 1][i] > 0)
                    {
                        isAllSignal = true;
                    }
                    else
                    {
                        isAllSignal = false;
                        break;
                    }
                }

                if (isAllSignal)
                {
                    // Worked example: CheckBars 3 and a pass at bar 10 mark bars 10, 11 and 12; a
                    // CheckBars of zero or less marks nothing.
                    for (int j = i; j < i + CheckBars; ++j)
                    {
                        if (j < cnt)
                        {
                            if (Action == 1) // for Sell Signal
                            {
                                SignalArray[count][j] = 0;
                                SignalArray[count + 1][j] = 1;
                            }
                            else // for Buy signal
                            {
                                SignalArray[count][j] = 1;
                                SignalArray[count + 1][j] = 0;
                            }
                        }
                    }
                }
            }
            return SignalArray;
        }


        /// <summary>
        /// Function to calculate ORed when multiple signals are given
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateOringOfSignals(float[][] Signals, int SignalsCount, int CheckBars, byte Action)
        {
            // A bar passes when any of the first SignalsCount rows is positive, and marking
            // follows CalculateAndingOfSignals. An empty Signals returns the outer array with both
            // rows null. The loop starts at bar 1, so bar 0 is never tested.
            int sigIndex;
            bool isAllSignal;

            float[][] SignalArray = new float[2][];

            if (Signals.Length == 0)
                return SignalArray;

            SignalArray[0] = new float[Signals[0].Length];
            SignalArray[1] = new float[Signals[0].Length];

            int cnt = Signals[0].Length;

            for (int i = 1; i < cnt; ++i)
            {
                isAllSignal = false;

                for (sigIndex = 0; sigIndex < SignalsCount; ++sigIndex)
                {
                    if (Signals[sigIndex][i] > 0)
                    {
                        isAllSignal = true;
                        break;
                    }
                }

                if (isAllSignal)
                {
                    for (int j = i; j < i + CheckBars; ++j)
                    {
                        if (j < cnt)
                        {
                            if (Action == 1) // for Sell Signal
                            {
                                SignalArray[0][j] = 0;
                                SignalArray[1][j] = 1;
                            }
                            else // for Buy signal
                            {
                                SignalArray[0][j] = 1;
                                SignalArray[1][j] = 0;
                            }
                        }
                    }
                }
            }
            return SignalArray;

        }

        /// <summary>
        /// Function to calculate Below
        /// </summary>



        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateBelowLine(float Bars, int Action, float[] DataLineArray1, float[] DataLineArray2, float[] InputDataArray)
        {
            // Mirror of CalculateAboveLine: writes 1 where DataLineArray1 has stayed below
            // DataLineArray2, both nonzero, for at least Bars consecutive bars. The same -1 start
            // applies, and Bars of 0 returns null.
            float[] BelowArray;

            int Bars1 = (int)Bars;

            int lastBars = -1;

            int count = Math.Min(Math.Min(DataLineArray1.Length, DataLineArray2.Length), InputDataArray.Length);

            BelowArray = new float[DataLineArray1.Length];

            if (Bars == 0)
                return null;

            for (int i = 0; i < count; ++i)
            {
                if (DataLineArray1[i] < DataLineArray2[i] && DataLineArray1[i] != 0 && DataLineArray2[i] != 0)
                {
                    lastBars = lastBars + 1;

                }

                else
                {
                    lastBars = 0;
                }

                if (Bars1 <= lastBars)
                {
                    BelowArray[i] = 1;
                }
            }

            return BelowArray;
        }
    }
}
