/*
 * Computes per-bar indicator series for price charts: volatility stop-loss lines, historical
 * volatility, value traded, on-balance volume, negative and positive volume indices, running
 * extremes and EMAs carried across date series, the awesome oscillator, and several
 * bar-classification lines. Every method is static and takes parallel arrays indexed by bar,
 * returning newly allocated arrays or jagged arrays of lines. The all-time high, all-time low and
 * EMA methods compute on the P1 series and then map results onto P2 bars by matching trade dates.
 * When the two date arrays differ in length, those methods shift the P1 result by one bar and fill
 * the trailing P2 bars with the last P1 value. CalculateMelnonexHLV1 drives
 * CalculateMelnonexHLvalues through a chain of back-to-back look-back windows, passing each
 * window's end index to the next through a shared dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;


namespace HelperUtility
{
    partial class Studies
    {
        /// <summary>
        /// Keeps a position state that flips on entry flags. After a bar with LongEnt 1, the stop
        /// sits Factor volatilities below the trail line; after ShortEnt 1, it sits above. The
        /// state holds until the opposite flag appears, and bars before the first entry stay 0.
        /// Length comes from VolatilityLine, so the other three arrays must be at least that long.
        /// Example: Factor 2, trail 100 and volatility 1.5 give 97 long or 103 short.
        /// </summary>
        internal static float[] CalculateVolatilitySL(float Factor, float[] LongEnt, float[] ShortEnt, float[] VolatilityLine, float[] TrailLine)
        {
            bool isLong = false;
            bool isShort = false;
            int Length = VolatilityLine.Length;
            float[] SLLine = new float[Length];

            for (int i = 0; i < Length; i++)
            {
                if (LongEnt[i] == 1)
                {
                    isLong = true;
                    isShort = false;
                }

                // Checked after the long flag, so a bar flagged both ways ends up short.
                if (ShortEnt[i] == 1)
                {
                    isLong = false;
                    isShort = true;
                }
                if (isLong == true)
                {
                    SLLine[i] = TrailLine[i] - (Factor * VolatilityLine[i]);
                }
                else if (isShort == true)
                {
                    SLLine[i] = TrailLine[i] + (Factor * VolatilityLine[i]);
                }
            }
            return SLLine;
        }

        /// <summary>
        /// Feeds a percent rate of change over AvgPeriod into StdDeviation with the same period,
        /// then scales each deviation by 100 * AvgPeriod. With AvgPeriod 10, a deviation of 0.02
        /// becomes 20. The output length follows PriceLine, so StdDeviation's result must be at
        /// least that long.
        /// </summary>
        internal static float[] CalculateHistoricalVolatility(int AvgPeriod, float[] PriceLine)
        {
            float[] ROCline;
            float[] StdDeviationLine;
            int Length = PriceLine.Length;
            float[] HVLine = new float[Length];
            ROCline = new float[Length];
            ROCline = CalculateROC(AvgPeriod, PriceLine, '%', 2);
            StdDeviationLine = StdDeviation(AvgPeriod, ROCline);
            for (int i = 0; i < Length; i++)
            {
                HVLine[i] = 100 * AvgPeriod * StdDeviationLine[i];
            }
            return HVLine;
        }

        /// <summary>
        /// Multiplies volume by price per bar. The long is promoted to float, so very large
        /// products lose precision. Qty must be at least as long as PriceLine. Example: 1500 at
        /// 20.5 gives 30750.
        /// </summary>
        internal static float[] CalculateValueTraded(long[] Qty, float[] PriceLine)
        {
            int Length = PriceLine.Length;
            float[] VTLine = new float[Length];

            for (int i = 0; i < Length; i++)
            {
                VTLine[i] = Qty[i] * PriceLine[i];
            }
            return VTLine;
        }

        /// <summary>
        /// Builds a running volume total: an up close adds the bar's volume, a down close subtracts
        /// it, and an unchanged close repeats the direction of the previous move. OBVLine[0] stays
        /// 0. Each sum passes through Convert.ToInt64, which rounds to a whole number (halves to
        /// even) before it is stored back as float. Example: closes 10, 11, 11, 10 with volumes
        /// 100, 200, 300, 400 give 0, 200, 500, 100.
        /// </summary>
        internal static float[] CalculateOnBalVol(long[] Qty, float[] CloseLine)
        {
            int Length = CloseLine.Length;
            // Set to 1 after the first up or down move and never reset. From then on the final
            // branch adds the bar's volume; before any move it adds nothing.
            int diff = 0;
            float[] OBVLine = new float[Length];
            for (int i = 1; i < Length; i++)
            {
                if (CloseLine[i] > CloseLine[i - 1])
                {
                    OBVLine[i] = Convert.ToInt64(OBVLine[i - 1] + Qty[i]);
                    diff = 1;
                }
                else if (CloseLine[i] < CloseLine[i - 1])
                {
                    OBVLine[i] = Convert.ToInt64(OBVLine[i - 1] - Qty[i]);
                    diff = 1;
                }
                else if (CloseLine[i] == CloseLine[i - 1] && i > 1)
                {
                    // An unchanged close takes the sign of the move one bar earlier; two unchanged
                    // closes in a row carry the total forward.
                    if (CloseLine[i - 1] > CloseLine[i - 2])
                    {
                        OBVLine[i] = Convert.ToInt64(OBVLine[i - 1] + Qty[i]);
                        diff = 1;
                    }
                    else if (CloseLine[i - 1] < CloseLine[i - 2])
                    {
                        OBVLine[i] = Convert.ToInt64(OBVLine[i - 1] - Qty[i]);
                        diff = 1;
                    }
                    else
                    {
                        OBVLine[i] = OBVLine[i - 1];
                    }
                }
                else
                {
                    // Reached for an unchanged close at i == 1, where diff is still 0, or when
                    // every comparison fails, as with NaN closes.
                    OBVLine[i] = Convert.ToInt64(OBVLine[i - 1] + (diff * Qty[i]));
                }
            }
            return OBVLine;
        }

        /// <summary>
        /// Starts at 1000. On each bar whose volume is lower than the previous bar's, the index is
        /// multiplied by the close ratio; other bars carry it forward. Example: 1000 with a close
        /// from 50 to 55 on falling volume gives 1100. An empty CloseLine throws on the seed write,
        /// and Qty must be at least as long as CloseLine.
        /// </summary>
        internal static float[] CalculateNegativeVolumeIndex(long[] Qty, float[] CloseLine)
        {
            int Length = CloseLine.Length;
            float[] NVILine = new float[Length];
            float index = 0;
            NVILine[0] = 1000;
            for (int i = 1; i < Length; i++)
            {
                float diff = 0.0f;
                // A zero previous close yields a ratio of 0. If volume also falls, the index drops
                // to 0 and stays there, since later bars only multiply it.
                if (CloseLine[i - 1] != 0)
                {
                    diff = CloseLine[i] / CloseLine[i - 1];
                }
                else
                {
                    diff = 0;
                }
                if (Qty[i] < Qty[i - 1])
                {
                    index = NVILine[i - 1] * diff;
                }
                else
                {
                    index = NVILine[i - 1];
                }
                NVILine[i] = index;
            }
            return NVILine;
        }

        /// <summary>
        /// Mirrors the negative volume index: the close ratio is applied only on bars whose volume
        /// rises above the previous bar's, starting from 1000. Example: 1000 with a close from 40
        /// to 38 on rising volume gives 950.
        /// </summary>
        internal static float[] CalculatePositiveVolumeIndex(long[] Qty, float[] CloseLine)
        {
            int Length = CloseLine.Length;
            float[] PVILine = new float[Length];
            float index = 0;
            PVILine[0] = 1000;
            for (int i = 1; i < Length; i++)
            {
                float diff = 0.0f;
                // Same zero-close rule as the negative index: a ratio of 0 on a rising-volume bar
                // pins the index at 0 for good.
                if (CloseLine[i - 1] != 0)
                {
                    diff = CloseLine[i] / CloseLine[i - 1];
                }
                else
                {
                    diff = 0;
                }
                if (Qty[i] > Qty[i - 1])
                {
                    index = PVILine[i - 1] * diff;
                }
                else
                {
                    index = PVILine[i - 1];
                }
                PVILine[i] = index;
            }
            return PVILine;
        }

        /// <summary>
        /// Builds a running maximum of HighLineP1, then maps it onto the P2 bars by matching dates,
        /// so the result has HighLineP2's length. P2 bars with no matching P1 date stay 0, and when
        /// several P1 dates match, the last one wins. Each P2 bar scans every P1 date, so the cost
        /// grows with the product of the two lengths.
        /// </summary>
        internal static float[] CalculateAllTimeHigh(float[] HighLineP1, Int32[] TradeDatesP1, float[] HighLineP2, int[] TradeDatesP2)
        {

            int Length = HighLineP1.Length;
            float High = HighLineP1[0];
            float[] AllHigh = new float[Length];
            bool extraval = false;
            // The loop starts at 1, so AllHigh[0] is left at 0 while High is still seeded from the
            // first bar.
            for (int i = 1; i < HighLineP1.Length; i++)
            {
                if (HighLineP1[i] > High)
                {
                    High = HighLineP1[i];
                }
                AllHigh[i] = High;
            }
            // Taken before any shift, so trailing P2 bars are filled with the unshifted final
            // high.
            float high = AllHigh[AllHigh.Length - 1];
            // Differing date-array lengths switch three things: the line is moved by one through
            // CalculateShiftOfLine, P2 dates are read through IntellectExtensions.ToDateTime, and
            // trailing P2 bars get filled below.
            if (TradeDatesP1.Length == TradeDatesP2.Length)
            {
                extraval = false;
            }
            else
            {
                extraval = true;
                AllHigh = CalculateShiftOfLine(1, AllHigh);
            }

            int Len = HighLineP2.Length;
            float[] LowLine = new float[Len];
            int idx = 0;
            for (int i = 0; i < TradeDatesP2.Length; ++i)
            {
                DateTime dt0;
                // With equal lengths, P2 dates are read as OLE Automation dates like P1. Otherwise
                // they go through IntellectExtensions.ToDateTime and are truncated to the day.
                if (TradeDatesP1.Length == TradeDatesP2.Length)
                {
                    dt0 = DateTime.FromOADate(TradeDatesP2[i]);
                }
                else
                {
                    dt0 = IntellectExtensions.ToDateTime(TradeDatesP2[i]).Date;
                }
                for (int j = 0; j < TradeDatesP1.Length; ++j)
                {
                    DateTime dt1 = DateTime.FromOADate(TradeDatesP1[j]);
                    if (dt0 == dt1)
                    {
                        LowLine[i] = AllHigh[j];
                        // idx ends as the last P2 bar that found a match, which marks where the
                        // trailing fill begins.
                        idx = i;
                    }
                }
            }
            // Example: with 10 P2 bars and the last match at bar 7, bars 8 and 9 receive the final
            // high. When the lengths are equal, unmatched bars stay 0.
            if (extraval == true)
            {
                for (int i = idx + 1; i < Len; ++i)
                {
                    LowLine[i] = high;
                }
            }
            return LowLine;
        }

        /// <summary>
        /// Follows the all-time high procedure with a running minimum: running low of LowLineP1, a
        /// one-step shift when the date arrays differ in length, date matching onto P2, and a
        /// trailing fill with the final unshifted low.
        /// </summary>
        internal static float[] CalculateAllTimeLow(float[] LowLineP1, Int32[] TradeDatesP1, float[] LowLineP2, int[] TradeDatesP2)
        {
            int Length = LowLineP1.Length;
            float Low = LowLineP1[0];
            float[] AllLow = new float[Length];
            bool extraval = false;
            // AllLow[0] is left at 0 because the loop starts at 1, while Low is seeded from the
            // first bar.
            for (int i = 1; i < LowLineP1.Length; i++)
            {
                if (LowLineP1[i] < Low)
                {
                    Low = LowLineP1[i];
                }
                AllLow[i] = Low;
            }

            float low = AllLow[AllLow.Length - 1];
            if (TradeDatesP1.Length == TradeDatesP2.Length)
            {
                extraval = false;
            }
            else
            {
                extraval = true;
                AllLow = CalculateShiftOfLine(1, AllLow);
            }

            int Len = LowLineP2.Length;
            float[] LowLine = new float[Len];
            int idx = 0;
            for (int i = 0; i < TradeDatesP2.Length; ++i)
            {
                DateTime dt0;
                if (TradeDatesP1.Length == TradeDatesP2.Length)
                {
                    dt0 = DateTime.FromOADate(TradeDatesP2[i]);
                }
                else
                {
                    dt0 = IntellectExtensions.ToDateTime(TradeDatesP2[i]).Date;
                }

                for (int j = 0; j < TradeDatesP1.Length; ++j)
                {
                    DateTime dt1 = DateTime.FromOADate(TradeDatesP1[j]);
                    if (dt0 == dt1)
                    {
                        LowLine[i] = AllLow[j];
                        idx = i;
                    }
                }
            }

            // Only runs when the date arrays differ in length; otherwise P2 bars after the last
            // match stay 0.
            if (extraval == true)
            {
                for (int i = idx + 1; i < Len; ++i)
                {
                    LowLine[i] = low;
                }
            }
            return LowLine;
        }

        /// <summary>
        /// Computes an EMA of DataLineP1 with CalculateEMA_New, then carries it onto the P2 bars by
        /// date. It uses the same matching, shifting and trailing fill as the all-time high and
        /// low. Period is rounded by Convert.ToInt32, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        internal static float[] CalculateAnotherPeriodEMA(float[] DataLineP1, Int32[] TradeDatesP1, float[] DataLineP2, Int32[] TradeDatesP2, float Period)
        {
            int Length = DataLineP1.Length;
            float[] EMAnew = new float[Length];
            bool extraval = false;
            float lastval = 0.0f;
            EMAnew = CalculateEMA_New(Convert.ToInt32(Period), 0, DataLineP1);

            // Read before the shift, so the trailing P2 bars get the last unshifted EMA value.
            lastval = EMAnew[EMAnew.Length - 1];
            if (TradeDatesP1.Length == TradeDatesP2.Length)
            {
                extraval = false;
            }
            else
            {
                extraval = true;
                EMAnew = CalculateShiftOfLine(1, EMAnew);
            }
            // Length now holds the P2 count and bounds the trailing fill below.
            Length = DataLineP2.Length;
            float[] DataLine = new float[Length];
            DateTime dt0, dt1;
            int idx = 0;
            bool found = false;
            float foundval = 0.0f;
            for (int i = 0; i < TradeDatesP2.Length; ++i)
            {
                if (TradeDatesP1.Length == TradeDatesP2.Length)
                {
                    dt0 = DateTime.FromOADate(TradeDatesP2[i]);
                }
                else
                {
                    dt0 = IntellectExtensions.ToDateTime(TradeDatesP2[i]).Date;
                }
                for (int j = 0; j < TradeDatesP1.Length; ++j)
                {
                    dt1 = DateTime.FromOADate(TradeDatesP1[j]);
                    // A match writes its value at once. A later non-matching P1 date writes the
                    // same value again.
                    if (dt0 == dt1)
                    {
                        foundval = EMAnew[j];
                        DataLine[i] = foundval;
                        found = true;
                        idx = i;
                    }
                    else if (found == true)
                    {
                        found = false;
                        DataLine[idx] = foundval;
                    }
                }
            }
            // When the lengths are equal, no fill happens, so P2 bars with no matching P1 date
            // remain 0.
            if (extraval == true)
            {
                for (int i = idx + 1; i < Length; ++i)
                {
                    DataLine[i] = lastval;
                }
            }
            return DataLine;
        }

        /// <summary>
        /// Takes the midpoint of each bar's high and low, averages it over the short and long
        /// periods with the same average type, and returns short minus long. Example: high 12 and
        /// low 10 give midpoint 11; a short average of 11.4 and a long average of 10.9 give 0.5.
        /// LowLine must be at least as long as HighLine.
        /// </summary>
        internal static float[] CalculateAwesomeOscillator(float[] HighLine, float[] LowLine, int LongPeriod, int ShortPeriod, Byte AvgPeriodType)
        {
            int Length = HighLine.Length;
            float[] AOLine = new float[Length];
            float[] MidPointArr = new float[Length];
            for (int i = 0; i < Length; i++)
            {
                MidPointArr[i] = (HighLine[i] + LowLine[i]) / 2;
            }
            float[] LongPeriodMedianAvgArr = new float[Length];
            float[] ShortPeriodMedianAvgArr = new float[Length];
            LongPeriodMedianAvgArr = CalculateAvg(LongPeriod, AvgPeriodType, 0, MidPointArr, 2);
            ShortPeriodMedianAvgArr = CalculateAvg(ShortPeriod, AvgPeriodType, 0, MidPointArr, 2);
            for (int i = 0; i < Length; i++)
            {
                AOLine[i] = ShortPeriodMedianAvgArr[i] - LongPeriodMedianAvgArr[i];
            }
            return AOLine;
        }
        // HighLow Peak Indicator
        internal static float[][] CalculateMelnonexPeakTroughBand(float[] HighLine, float[] LowLine)
        {

            // Returns two step lines, arr[0] for peaks and arr[1] for troughs. Each starts at 0 at
            // index 0 and carries its last value forward until a new swing point replaces it.
            float[][] arr = new float[2][];
            arr[0] = new float[HighLine.Length];
            arr[1] = new float[HighLine.Length];
            float peak1 = 0.0f, trough1 = 0.0f, peak2 = 0.0f, peak3 = 0.0f, peak4 = 0.0f, peak5 = 0.0f, peak6 = 0.0f, trough2 = 0.0f, trough3 = 0.0f, trough4 = 0.0f, trough5 = 0.0f, trough6 = 0.0f;

            for (int i = 1; i < HighLine.Length; ++i)
            {
                peak1 = 0.0f;
                trough1 = 0.0f;
                // Clearing the lookahead slots keeps the previous bar's values out of the tests.
                // Each lookahead test is also guarded by a length check, so bars too close to the
                // end cannot qualify and simply carry the band forward.
                peak2 = peak3 = peak4 = peak5 = peak6 = 0.0f;
                trough2 = trough3 = trough4 = trough5 = trough6 = 0.0f;
                peak2 = HighLine[i - 1];
                peak3 = HighLine[i];
                if (HighLine.Length > i + 1) peak4 = HighLine[i + 1];
                if (HighLine.Length > i + 2) peak5 = HighLine[i + 2];
                if (HighLine.Length > i + 3) peak6 = HighLine[i + 3];
                // A high below the current band becomes the new peak if it is at least the
                // previous high and the next two highs. A high above the band must also be at
                // least the third high ahead. Example: highs 5, 7, 6, 6, 4 with band 0 make bar 1
                // a peak of 7. A high equal to the band carries the band, which gives the same
                // value.
                if (arr[0][i - 1] > peak3 && peak3 >= peak2 && HighLine.Length > i + 1 && peak3 >= peak4 && HighLine.Length > i + 2 && peak3 >= peak5)
                    peak1 = peak3;
                else if (arr[0][i - 1] < peak3 && peak3 >= peak2 && HighLine.Length > i + 1 && peak3 >= peak4 && HighLine.Length > i + 2 && peak3 >= peak5 && HighLine.Length > i + 3 && peak3 >= peak6)
                    peak1 = peak3;
                else
                    peak1 = arr[0][i - 1];
                trough2 = LowLine[i - 1];
                trough3 = LowLine[i];
                if (LowLine.Length > i + 1) trough4 = LowLine[i + 1];
                if (LowLine.Length > i + 2) trough5 = LowLine[i + 2];
                if (LowLine.Length > i + 3) trough6 = LowLine[i + 3];
                // A trough needs the low to be at or below the previous low and the next three
                // lows, with no comparison against the current band, so the line can move either
                // way. Until the first such low, the trough line stays 0.
                if (trough3 <= trough2 && LowLine.Length > i + 1 && trough3 <= trough4 && LowLine.Length > i + 2 && trough3 <= trough5 && LowLine.Length > i + 3 && trough3 <= trough6)
                    trough1 = trough3;
                else
                    trough1 = arr[1][i - 1];
                arr[0][i] = peak1; arr[1][i] = trough1;
            }
            return arr;
        }

        internal static float[][] CalculateMelnonexVolume(long[] Qty)
        {
            // Classifies each bar by the ratio of the trailing 125-bar average volume to the bar's
            // own volume, returned as a single line inside a jagged array. The first 125 bars stay
            // 0, and so does every bar when Qty has 125 entries or fewer.
            float[][] arr = new float[1][];
            int range = 125;
            int prev = -1;
            int last = range - 1;
            long sum = 0;
            float rr = 0;
            long[] sumarr = new long[range];
            arr[0] = new float[Qty.Length];
            // prev and last slide with i so that, at bar i, sum covers exactly the 125 bars before
            // it. At i = 125 it is Qty[0..124]; at i = 126, Qty[0] is dropped and Qty[125] added.
            for (int i = range; i < Qty.Length; ++i)
            {
                if (i == range)
                {
                    Array.Copy(Qty, 0, sumarr, 0, range);
                    sum = sumarr.Sum();
                }
                else
                {
                    sum = sum - Qty[prev];
                    sum = sum + Qty[last];
                }
                prev = prev + 1;
                last = last + 1;
                // sum / range is integer division, so the average is truncated before the ratio.
                // Example: an average of 1000 against a volume of 400 gives 2.5, category 2. A
                // zero volume gives infinity and category 5, or NaN and 0 when the sum is also 0.
                rr = (float)(sum / range) / Qty[i];
                // Ratios at or below 1, and those in the gaps such as 1.995, exactly 2 or exactly
                // 5, fall through every branch and leave the bar at 0.
                if (rr > 1 && rr <= 1.99)
                {
                    arr[0][i] = 1;
                }
                else if (rr > 2 && rr <= 2.99)
                {
                    arr[0][i] = 2;
                }
                else if (rr > 3 && rr <= 3.99)
                {
                    arr[0][i] = 3;
                }
                else if (rr > 4 && rr <= 4.99)
                {
                    arr[0][i] = 4;
                }
                else if (rr > 5)
                {
                    arr[0][i] = 5;
                }
            }
            return arr;
        }

        /// <summary>
        /// For each bar, walks back at most ten years to the first earlier bar with a higher high,
        /// and separately a lower low, whose distance fits a category. It codes that distance as 0
        /// under three months; 6, 7 and 8 for each further quarter of the first year; 9 for one to
        /// five years; 10 for five to ten; and 11 for ten. Bars without such a bar stay 0, as do
        /// bar 0 and every bar when FChartPeriod is 'I'.
        /// </summary>
        internal static float[][] CalculateMelnonexHLV(float[] InArrayHigh, float[] InArrayLow, int[] TradeDatesP, Char FChartPeriod)
        {
            float[][] arr = new float[2][];
            DateTime t = DateTime.Now;
            double t0;
            float highval = 0.0f, lowval = 0.0f;
            int min, yr;
            bool highflag = false, lowflag = false;
            DateTime tt;
            arr[0] = new float[InArrayHigh.Length];
            arr[1] = new float[InArrayLow.Length];


            for (int i = 1; i < TradeDatesP.Length; ++i)
            {
                if (FChartPeriod == '7')
                {
                    t = IntellectExtensions.ToDateTime(TradeDatesP[i]).Date;
                    // With period '7', dates go through IntellectExtensions.ToDateTime and are
                    // truncated to the day; other periods read them as OLE Automation dates.
                    // Either way, the cut-off is the OLE Automation date ten years earlier.
                    t0 = t.AddYears(-10).ToOADate();
                }
                else if (FChartPeriod == 'I')
                {
                    continue;
                }
                else
                {
                    t = DateTime.FromOADate(TradeDatesP[i]);
                    t0 = t.AddYears(-10).ToOADate();
                }
                highval = InArrayHigh[i];
                lowval = InArrayLow[i];
                highflag = false; lowflag = false;
                for (int j = i - 1; j >= 0; j--)
                {
                    // Compares the raw TradeDatesP value against that cut-off, ending the scan at
                    // the first bar older than ten years.
                    if (TradeDatesP[j] < t0) break;

                    if (highflag == false && InArrayHigh[j] > highval)
                    {
                        if (FChartPeriod == '7')
                        {
                            tt = IntellectExtensions.ToDateTime(TradeDatesP[j]).Date;
                        }
                        else if (FChartPeriod == 'I')
                        {
                            break;
                        }
                        else
                        {
                            tt = DateTime.FromOADate(TradeDatesP[j]);
                        }
                        // Months and Years come from DateDifference between the current and the
                        // earlier date. Example: a higher high 1 year and 4 months back gives 9. A
                        // distance that matches no branch leaves highflag false, so the scan keeps
                        // looking further back.
                        DateDifference calcdiff = new DateDifference(t, tt);
                        min = calcdiff.Months;
                        yr = calcdiff.Years;
                        if (yr <= 0)
                        {
                            // A code of 0 here cannot be told apart from finding no higher high at
                            // all.
                            if (min < 3) { arr[0][i] = 0; highflag = true; }
                            else if (min >= 3 && min < 6) { arr[0][i] = 6; highflag = true; }
                            else if (min >= 6 && min < 9) { arr[0][i] = 7; highflag = true; }
                            else if (min >= 9 && min < 12) { arr[0][i] = 8; highflag = true; }

                        }
                        else if (yr >= 1 && yr < 5) { arr[0][i] = 9; highflag = true; }
                        else if (yr >= 5 && yr < 10) { arr[0][i] = 10; highflag = true; }
                        else if (yr >= 10 && yr < 11) { arr[0][i] = 11; highflag = true; }
                    }
                    // Lows are tested on the same pass with the same codes. Each side stops
                    // updating once its flag is set, so only the most recent qualifying bar
                    // counts.
                    if (lowflag == false && InArrayLow[j] < lowval)
                    {
                        if (FChartPeriod == '7')
                        {
                            tt = IntellectExtensions.ToDateTime(TradeDatesP[j]).Date;
                        }
                        else if (FChartPeriod == 'I')
                        {
                            break;
                        }
                        else
                        {
                            tt = DateTime.FromOADate(TradeDatesP[j]);
                        }
                        DateDifference calcdiff = new DateDifference(t, tt);
                        min = calcdiff.Months;
                        yr = calcdiff.Years;
                        if (yr <= 0)
                        {
                            if (min < 3) { arr[1][i] = 0; lowflag = true; }
                            else if (min >= 3 && min < 6) { arr[1][i] = 6; lowflag = true; }
                            else if (min >= 6 && min < 9) { arr[1][i] = 7; lowflag = true; }
                            else if (min >= 9 && min < 12) { arr[1][i] = 8; lowflag = true; }

                        }
                        else if (yr >= 1 && yr < 5) { arr[1][i] = 9; lowflag = true; }
                        else if (yr >= 5 && yr < 10) { arr[1][i] = 10; lowflag = true; }
                        else if (yr >= 10 && yr < 11) { arr[1][i] = 11; lowflag = true; }
                    }
                    // Ends the backward scan once both sides are settled; otherwise it runs to the
                    // ten-year cut-off or to bar 0.
                    if (highflag & lowflag) break;

                }
            }
            return arr;
        }

        /// <summary>
        /// For each bar, splits the past ten years into six back-to-back windows keyed 3, 6, 9, 1,
        /// 5 and 10: zero to three, three to six and six to nine months, nine to twelve months, one
        /// to five years and five to ten years. The windows are filled from newest to oldest. Only
        /// the oldest accepted window is then used: a high above its high, or a low below its low,
        /// is marked with the matching SignalCategories value as int, else 0. Bar 0, and any bar
        /// with no accepted window, stays 0.
        /// </summary>
        internal static float[][] CalculateMelnonexHLV1(float[] InArrayHigh, float[] InArrayLow, int[] TradeDatesP)
        {
            float[][] arr = new float[2][];
            arr[0] = new float[InArrayHigh.Length];
            arr[1] = new float[InArrayLow.Length];
            int prev = TradeDatesP[0];

            for (int i = 1; i < TradeDatesP.Length; ++i)
            {
                // A fresh dictionary is built for every bar, so no window results carry over
                // between bars.
                Dictionary<int, MelnonexHLV> MelnonexStruct = new Dictionary<int, MelnonexHLV>();
                MelnonexStruct.Add(3, new MelnonexHLV());
                MelnonexStruct.Add(6, new MelnonexHLV());
                MelnonexStruct.Add(9, new MelnonexHLV());
                MelnonexStruct.Add(1, new MelnonexHLV());
                MelnonexStruct.Add(5, new MelnonexHLV());
                MelnonexStruct.Add(10, new MelnonexHLV());
                DateTime t = DateTime.FromOADate(TradeDatesP[i]);
                // startdate lies one day past the newer edge and only serves the rejection test in
                // CalculateMelnonexHLvalues; enddate is the older edge where the backward scan
                // stops. Example: the 6-month window starts one day before three months back and
                // ends six months back.
                MelnonexStruct[3].startdate = t.AddDays(-1).ToOADate();
                MelnonexStruct[3].enddate = t.AddMonths(-3).ToOADate();
                // Only the first window gets its start index directly; each later one starts one
                // bar older than its predecessor's endindex.
                MelnonexStruct[3].startindex = i - 1;
                MelnonexStruct[6].startdate = t.AddMonths(-3).AddDays(-1).ToOADate();
                MelnonexStruct[6].enddate = t.AddMonths(-6).ToOADate();
                MelnonexStruct[9].startdate = t.AddMonths(-6).AddDays(-1).ToOADate();
                MelnonexStruct[9].enddate = t.AddMonths(-9).ToOADate();
                MelnonexStruct[1].startdate = t.AddMonths(-9).AddDays(-1).ToOADate();
                MelnonexStruct[1].enddate = t.AddYears(-1).ToOADate();
                MelnonexStruct[5].startdate = t.AddYears(-1).AddDays(-1).ToOADate();
                MelnonexStruct[5].enddate = t.AddYears(-5).ToOADate();
                MelnonexStruct[10].startdate = t.AddYears(-5).AddDays(-1).ToOADate();
                MelnonexStruct[10].enddate = t.AddYears(-10).ToOADate();
                CalculateMelnonexHLvalues(InArrayHigh, InArrayLow, TradeDatesP, ref MelnonexStruct, 3);
                // Each window is computed only when the one before it was accepted, so a rejection
                // leaves every older window uncomputed.
                if (MelnonexStruct[3].AcceptResult)
                {
                    // Example: if the 3-month scan ends with endindex 60, the 6-month scan starts
                    // at bar 59.
                    MelnonexStruct[6].startindex = MelnonexStruct[3].endindex - 1;
                    CalculateMelnonexHLvalues(InArrayHigh, InArrayLow, TradeDatesP, ref MelnonexStruct, 6);
                }
                if (MelnonexStruct[6].AcceptResult)
                {
                    MelnonexStruct[9].startindex = MelnonexStruct[6].endindex - 1;
                    CalculateMelnonexHLvalues(InArrayHigh, InArrayLow, TradeDatesP, ref MelnonexStruct, 9);
                }
                if (MelnonexStruct[9].AcceptResult)
                {
                    MelnonexStruct[1].startindex = MelnonexStruct[9].endindex - 1;
                    CalculateMelnonexHLvalues(InArrayHigh, InArrayLow, TradeDatesP, ref MelnonexStruct, 1);
                }
                if (MelnonexStruct[1].AcceptResult)
                {
                    MelnonexStruct[5].startindex = MelnonexStruct[1].endindex - 1;
                    CalculateMelnonexHLvalues(InArrayHigh, InArrayLow, TradeDatesP, ref MelnonexStruct, 5);
                }
                if (MelnonexStruct[5].AcceptResult)
                {
                    MelnonexStruct[10].startindex = MelnonexStruct[5].endindex - 1;
                    CalculateMelnonexHLvalues(InArrayHigh, InArrayLow, TradeDatesP, ref MelnonexStruct, 10);
                }
                // Checked from the oldest window down, so the longest accepted look-back decides.
                // Only that window's own extremes are compared, not those of the newer windows.
                if (MelnonexStruct[10].AcceptResult)
                {
                    arr[0][i] = MelnonexStruct[10].highValue < InArrayHigh[i] ? Convert.ToInt32(SignalCategories.Y10) : 0;
                    arr[1][i] = MelnonexStruct[10].LowValue > InArrayLow[i] ? Convert.ToInt32(SignalCategories.Y10) : 0;
                }
                else if (MelnonexStruct[5].AcceptResult)
                {
                    arr[0][i] = MelnonexStruct[5].highValue < InArrayHigh[i] ? Convert.ToInt32(SignalCategories.Y5) : 0;
                    arr[1][i] = MelnonexStruct[5].LowValue > InArrayLow[i] ? Convert.ToInt32(SignalCategories.Y5) : 0;
                }
                else if (MelnonexStruct[1].AcceptResult)
                {
                    arr[0][i] = MelnonexStruct[1].highValue < InArrayHigh[i] ? Convert.ToInt32(SignalCategories.Y1) : 0;
                    arr[1][i] = MelnonexStruct[1].LowValue > InArrayLow[i] ? Convert.ToInt32(SignalCategories.Y1) : 0;
                }
                else if (MelnonexStruct[9].AcceptResult)
                {
                    arr[0][i] = MelnonexStruct[9].highValue < InArrayHigh[i] ? Convert.ToInt32(SignalCategories.M9) : 0;
                    arr[1][i] = MelnonexStruct[9].LowValue > InArrayLow[i] ? Convert.ToInt32(SignalCategories.M9) : 0;
                }
                else if (MelnonexStruct[6].AcceptResult)
                {
                    arr[0][i] = MelnonexStruct[6].highValue < InArrayHigh[i] ? Convert.ToInt32(SignalCategories.M6) : 0;
                    arr[1][i] = MelnonexStruct[6].LowValue > InArrayLow[i] ? Convert.ToInt32(SignalCategories.M6) : 0;
                }
                else if (MelnonexStruct[3].AcceptResult)
                {
                    arr[0][i] = MelnonexStruct[3].highValue < InArrayHigh[i] ? Convert.ToInt32(SignalCategories.M3) : 0;
                    arr[1][i] = MelnonexStruct[3].LowValue > InArrayLow[i] ? Convert.ToInt32(SignalCategories.M3) : 0;
                }
            }
            return arr;
        }

        /// <summary>
        /// Scans back from startindex over one window and records its extreme high and low,
        /// endindex and AcceptResult in the dictionary entry. The returned array is always all
        /// zeros, so results come only through MelnonexStruct.
        /// </summary>
        internal static float[] CalculateMelnonexHLvalues(float[] InArrayHigh, float[] InArrayLow, int[] TradeDatesPs, ref Dictionary<int, MelnonexHLV> MelnonexStruct, int PeriodIndicator)
        {
            float[] arr = new float[InArrayLow.Length];
            // Rejects a window whose start date lies before the first trade date or whose start
            // index is negative, leaving its extremes untouched.
            if (MelnonexStruct[PeriodIndicator].startdate < TradeDatesPs[0] || MelnonexStruct[PeriodIndicator].startindex < 0)
            {
                MelnonexStruct[PeriodIndicator].AcceptResult = false;
                return arr;
            }
            // The low is seeded from the start bar, while highValue keeps whatever the entry
            // already held, so the high search begins from that value.
            MelnonexStruct[PeriodIndicator].LowValue = InArrayLow[MelnonexStruct[PeriodIndicator].startindex];
            for (int i = MelnonexStruct[PeriodIndicator].startindex; i >= 0; --i)
            {
                // An exact date match at enddate includes that bar and makes it endindex. Example:
                // a match at bar 40 gives endindex 40, so the next window starts at bar 39.
                if (TradeDatesPs[i] == MelnonexStruct[PeriodIndicator].enddate)
                {
                    if (MelnonexStruct[PeriodIndicator].highValue < InArrayHigh[i]) MelnonexStruct[PeriodIndicator].highValue = InArrayHigh[i];
                    if (MelnonexStruct[PeriodIndicator].LowValue > InArrayLow[i]) MelnonexStruct[PeriodIndicator].LowValue = InArrayLow[i];
                    MelnonexStruct[PeriodIndicator].endindex = i;
                    MelnonexStruct[PeriodIndicator].AcceptResult = true;
                    return arr;
                }
                else if (TradeDatesPs[i] < MelnonexStruct[PeriodIndicator].enddate)
                {
                    // Passing enddate without an exact match excludes the older bar, so endindex
                    // is the oldest bar inside the window.
                    MelnonexStruct[PeriodIndicator].endindex = i + 1;
                    MelnonexStruct[PeriodIndicator].AcceptResult = true;
                    return arr;
                }
                else
                {
                    if (MelnonexStruct[PeriodIndicator].highValue < InArrayHigh[i]) MelnonexStruct[PeriodIndicator].highValue = InArrayHigh[i];
                    if (MelnonexStruct[PeriodIndicator].LowValue > InArrayLow[i]) MelnonexStruct[PeriodIndicator].LowValue = InArrayLow[i];
                }
            }
            // Reached only when the scan runs past bar 0 without reaching enddate; AcceptResult
            // and endindex then keep their earlier values.
            return arr;
        }

    }
}
