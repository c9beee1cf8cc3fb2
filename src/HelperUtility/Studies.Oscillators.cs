/*
 * Turns per-bar price series into oscillator and trend lines. Each method takes parallel float
 * arrays indexed by bar and returns arrays of the same bar indexing, most of them left at zero for
 * bars before their warm-up. Inputs with several lines come as a float[][] whose slots each method
 * reads by position. Several methods build on others: ADXR reruns the ADX pass, RSI and RSIUpDown
 * share the up and down averages, the MACD histogram averages the MACD line, and the Aroon
 * oscillator subtracts the two Aroon lines. The methods are static and keep no state between
 * calls.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    internal partial class Studies
    {

        /// <summary>
        /// Gives each bar from Period-1 on half the spread between the window's highest and lowest
        /// values, as a percent of their sum; earlier bars stay 0. Both range arrays come from the
        /// range helpers, with IncludeCurrentBar passed through unchanged. Example: highest 12,
        /// lowest 8 gives ((12-8)/(12+8))/2*100 = 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculatePeriodPercentRange(int Period, int IncludeCurrentBar,float[] PriceLine)
        {
            float[] PPR = new float[PriceLine.Length];
            int nIdx = Period - 1;
            float[] HH = CalculateRangeHighest(Period, IncludeCurrentBar, PriceLine);
            float[] LL = CalculateRangeLowest(Period, IncludeCurrentBar, PriceLine);
            while (nIdx < PriceLine.Length)
            {
                // Walks the Period bars that end at nIdx and overwrites PPR[nIdx] at every bar
                // whose highest is nonzero. The value therefore comes from the latest such bar in
                // the window, which is nIdx itself whenever HH[nIdx] is nonzero.
                for (int nIdx2 = nIdx - Period + 1; nIdx2 <= nIdx; nIdx2++)
                {
                    // A zero highest is passed over, so a window whose highs are all zero leaves
                    // the bar at 0.
                    if (HH[nIdx2] != 0)
                        PPR[nIdx] = (((HH[nIdx2] - LL[nIdx2]) / (HH[nIdx2] + LL[nIdx2])) / 2) * 100;
                }
                nIdx++;
            }
            return PPR;
        }

        /// <summary>
        /// Builds a running maximum of PriceLine over the bars whose TradeDates entry lies in
        /// (FromDate, ToDate]; bars outside that span stay 0. TradeDates must be at least as long
        /// as PriceLine. Example: prices 5,3,7,4 with bars 1 to 3 in range give 0,3,7,7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateHighestBetDates(int FromDate, int ToDate, float[] PriceLine, int[] TradeDates)
        {
            float[] Hgh = new float[PriceLine.Length];
            // M starts at the first price and also serves as a marker: while M equals
            // PriceLine[0], the bar's own price is stored and becomes the new M. This is how the
            // first bar in range starts the run from its own price, as bar 1 does with 3 in the
            // example.
            float M = PriceLine[0];
            for (int n = 0; n < PriceLine.Length; n++)
            {
                if (TradeDates[n] > FromDate && TradeDates[n] <= ToDate)
                {
                    Hgh[n] = M;
                    if (M == PriceLine[0])
                    {
                        Hgh[n] = PriceLine[n];
                        M = PriceLine[n];
                    }
                    // The last bar has no next price to look at, so the loop stops there before
                    // indexing past the end.
                    if (n == PriceLine.Length - 1)
                        break;
                    // M looks one bar ahead, so the value stored at the next in-range bar already
                    // includes that bar's own price.
                    if (PriceLine[n + 1] > M)
                        M = PriceLine[n + 1];
                }
            }
            return Hgh;
        }

        /// <summary>
        /// Mirrors CalculateHighestBetDates with a running minimum. Bars in (FromDate, ToDate]
        /// receive the lowest price seen since the first in-range bar, and all other bars stay 0.
        /// Example: prices 5,6,2,4 with bars 1 to 3 in range give 0,6,2,2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateLowestBetDates(int FromDate, int ToDate, float[] PriceLine, int[] TradeDates)
        {
            float[] Lgh = new float[PriceLine.Length];
            float m = PriceLine[0];
            for (int n = 0; n < PriceLine.Length; n++)
            {
                if (TradeDates[n] > FromDate && TradeDates[n] <= ToDate)
                {
                    Lgh[n] = m;
                    // While m still equals the first price, the current bar's price restarts the
                    // minimum, so the run begins at the first in-range bar.
                    if (m == PriceLine[0])
                    {
                        Lgh[n] = PriceLine[n];
                        m = PriceLine[n];
                    }
                    if (n == PriceLine.Length - 1)
                        break;
                    if (PriceLine[n + 1] < m)
                        m = PriceLine[n + 1];
                }
            }
            return Lgh;
        }

        /// <summary>
        /// Returns three lines: slot 0 is +DI, slot 1 is -DI and slot 2 is a smoothing of the DX
        /// index (held in a local named ADXR). Directional movement and true range are built per
        /// bar, seeded by summing the first Bars values and then carried forward with Wilder
        /// smoothing. Index 0 is never written and stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateADX(int Bars, float[] HighLine,float[] LowLine, float[] CloseLine)
        {
            float[][] MDiPDi=new float[3][];
            MDiPDi[0]=new float[HighLine.Length];
            MDiPDi[1]=new float[LowLine.Length];
            MDiPDi[2] = new float[CloseLine.Length];
            float[] tpTr = new float[HighLine.Length];
            float[] ddmPl = new float[HighLine.Length];
            float[] ddmMn = new float[HighLine.Length];
            float[] udmPl = new float[HighLine.Length];
            float[] udmMn = new float[HighLine.Length];
            float[] sTR = new float[HighLine.Length];
            float[] iPDi = new float[HighLine.Length];
            float[] iMDi = new float[HighLine.Length];
            float[] DiSum = new float[HighLine.Length];
            float[] ADX = new float[HighLine.Length];
            float[] ADXR = new float[HighLine.Length];
            float[] ADXIndex = new float[HighLine.Length];
            // yBars is only read in the first loop, so it still equals Bars when the second loop
            // uses it as a countdown.
            int yBars = Bars;
            float cHigh = 0;
            float cLow = 0;
            // No more bars than the period leave no bar for the seed slot at index Bars: the
            // three lines stay all zero.
            if (HighLine.Length <= Bars)
                return MDiPDi;
            // Starts at 1 because every quantity compares the bar with the previous one.
            for (int n = 1; n < HighLine.Length; n++)
            {
                cLow = LowLine[n];
                cHigh = HighLine[n];
                // The rise in the high is +DM and the fall in the low is -DM, each floored at 0.
                // Only the larger one is kept, and both are zeroed on a tie. Example: high 10 to
                // 12 and low 8 to 7 give +DM 2 and -DM 1, which becomes +DM 2, -DM 0.
                ddmPl[n] = cHigh - HighLine[n - 1];
                ddmMn[n] = LowLine[n - 1] - cLow;
                if (ddmPl[n] < 0)
                    ddmPl[n] = 0;
                if (ddmMn[n] < 0)
                    ddmMn[n] = 0;
                if (ddmMn[n] == ddmPl[n])
                {
                    ddmMn[n] = 0;
                    ddmPl[n] = 0;
                }
                else if(ddmPl[n] < ddmMn[n])
                {
                    ddmPl[n] = 0;
                }
                else if(ddmMn[n] < ddmPl[n])
                {
                    ddmMn[n] = 0;
                }
                float hl = cHigh - cLow;
                float hc, lc;
                hc = Math.Abs(cHigh - CloseLine[n - 1]);
                lc = Math.Abs(cLow - CloseLine[n - 1]);
                // True range is the largest of high minus low, |high - previous close| and |low -
                // previous close|. Example: high 12, low 9, previous close 13 gives max(3, 1, 4) =
                // 4.
                tpTr[n] = Math.Max(hl, hc);
                tpTr[n] = Math.Max(tpTr[n], lc);
                // Bars 1 to Bars are summed into the seed slot at index Bars, which is exactly
                // Bars values, and the earlier slots stay 0.
                if(n<yBars)
                {
                    udmPl[n] = 0;
                    udmMn[n] = 0;
                    sTR[n] = 0;
                    udmPl[yBars] = udmPl[yBars] + ddmPl[n];
                    udmMn[yBars] = udmMn[yBars] + ddmMn[n];
                    sTR[yBars] = sTR[yBars] + tpTr[n];
                }
                else if (n == yBars)
                {
                    udmPl[yBars] = udmPl[yBars] + ddmPl[n];
                    udmMn[yBars] = udmMn[yBars] + ddmMn[n];
                    sTR[yBars] = sTR[yBars] + tpTr[n];
                }
                else
                {
                    // Wilder step: the previous total, less its 1/Bars share, plus the new value.
                    // Example: Bars 14, previous 28, new 3 gives 28 - 2 + 3 = 29.
                    udmPl[n] = udmPl[n - 1] - (udmPl[n - 1] / Bars) + ddmPl[n];
                    udmMn[n] = udmMn[n - 1] - (udmMn[n - 1] / Bars) + ddmMn[n];
                    sTR[n] = sTR[n - 1] - (sTR[n - 1] / Bars) + tpTr[n];
                }
                // For bars 1 to Bars-1 both the smoothed movement and the true range are 0, so
                // float division gives NaN on those bars of both DI lines.
                iPDi[n] = ((udmPl[n]) / (sTR[n])) * 100;
                iMDi[n] = ((udmMn[n]) / (sTR[n])) * 100;
                // DX is |+DI - -DI| divided by their sum, times 100. Example: +DI 30 and -DI 10
                // give 20/40*100 = 50.
                DiSum[n] = Math.Abs(iPDi[n] + iMDi[n]);
                ADX[n] = Math.Abs(iPDi[n] - iMDi[n]);
                ADXIndex[n] = (ADX[n] / DiSum[n]) * 100;
            }
            // Needs more than 2*Bars bars; otherwise slot 2 stays all zero. Slots up to Bars*2-1
            // are left at 0, including the NaN bars.
            if (ADXIndex.Length > Bars * 2)
            {
                for (int n = 0; n < ADXIndex.Length; n++)
                {
                    if (n <= Bars)
                        ADXR[n] = 0;
                    else if (yBars > 0)
                    {
                        // The first Bars values after index Bars are summed into slot Bars*2.
                        // Their mean then replaces the sum there, so the recursive step at the
                        // next n has a previous value to build on.
                        ADXR[Bars * 2] = ADXR[Bars * 2] + ADXIndex[n];
                        yBars--;
                        if (yBars == 0)
                            ADXR[Bars * 2] = ADXR[Bars * 2] / Bars;
                    }
                    else
                        ADXR[n] = ((ADXR[n - 1] * (Bars - 1))+ADXIndex[n]) / Bars;
                }
            }
            // The zero arrays allocated above are replaced here. They are returned as they are
            // only on the early exit.
            MDiPDi[0] = iPDi; MDiPDi[1] = iMDi; MDiPDi[2] = ADXR;
            return MDiPDi;
        }
        /// <summary>
        /// Averages the smoothed DX line at each bar with its value Bars bars earlier, starting at
        /// index Bars; earlier bars stay 0. That line is zero before index 2*Bars, so bars from
        /// 2*Bars up to 3*Bars-1 come out as exactly half the current value. Example: 30 now and 20
        /// Bars earlier gives 25.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateADXR(int Bars, float[] HighLine, float[] LowLine, float[] CloseLine)
        {
            float[] ADXR = new float[HighLine.Length];
            float[][] MDiPDi = CalculateADX(Bars, HighLine, LowLine, CloseLine);
            int Size = Bars;
            for (int n = Size; n < HighLine.Length; n++)
            {
                ADXR[n] = (MDiPDi[2][n] + MDiPDi[2][n - Size]) / 2;
            }
            return ADXR;
        }
        /// <summary>
        /// Measures how far the first average sits from the second, as an absolute percent of the
        /// second. Example: Avg1 105 and Avg2 100 give 100*|5/100| = 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateRavi(int AvgPeriod1,byte AvgPeriod1Type, int AvgPeriod2,byte AvgPeriod2Type, float[] PriceLine)
        {
            float[] Ravi = new float[PriceLine.Length];
            int nIdx = Math.Max(AvgPeriod2, AvgPeriod1);
            // Neither average has a value over fewer bars than its period.
            if (PriceLine.Length < nIdx)
                return Ravi;

            // These allocations are replaced by the arrays CalculateAvg returns.
            float[] Avg1 = new float[PriceLine.Length];
            float[] Avg2 = new float[PriceLine.Length];
            Avg1 = CalculateAvg(AvgPeriod1,AvgPeriod1Type,0, PriceLine, 2);
            Avg2 = CalculateAvg(AvgPeriod2,AvgPeriod2Type,0, PriceLine, 2);
            // A zero in an average marks a bar that is not warm yet, so RAVI starts at the first
            // bar where both averages have values; an average that has none leaves it all zero.
            int t1 = Avg1.ToList().FindIndex(a => a != 0);
            int t2 = Avg2.ToList().FindIndex(a => a != 0);
            nIdx = t1 < 0 || t2 < 0 ? PriceLine.Length : Math.Max(t1, t2);

            while (nIdx < PriceLine.Length)
            {
                // From nIdx on both averages are nonzero at their first value. A later bar where
                // Avg2 is zero would still divide by it.
                Ravi[nIdx] = 100 * Math.Abs((Avg1[nIdx] - Avg2[nIdx]) / Avg2[nIdx]);
                nIdx++;
            }
            return Ravi;
        }
        /// <summary>
        /// Builds a commodity channel index from the average of the three given lines. The smoothed
        /// average and a mean absolute deviation are taken over the same window, and bars before
        /// Bars-1 stay 0. The lines are combined exactly as passed: open, high and close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateCCI(int Bars, float[] OpenLine, float[] HighLine, float[] CloseLine)
        {
            // Folds the 0.015 constant and the division by Bars into one factor, so TPD equals
            // 0.015 times the mean absolute deviation.
            float oBars = (float)0.015 / (float)Bars;
            float TP = 0, TPD = 0, MApPTP = 0;
            float[] SMACCI=new float[OpenLine.Length];
            float[] TpC = new float[OpenLine.Length];
            for (int n = 0; n < OpenLine.Length; n++)
            {
                TpC[n] = (OpenLine[n] + HighLine[n] + CloseLine[n]) / 3;
            }
            float[] SmaTpC = CalculateShiftedMovingAverage(Bars,0, TpC);
            for (int n = Bars - 1; n < OpenLine.Length; n++)
            {
                TP = 0;
                // Deviations are measured from this bar's average, SmaTpC[n], not from each older
                // bar's own average.
                for (int i = 0; i < Bars; i++)
                {
                    TP = TP + Math.Abs(TpC[n - i] - SmaTpC[n]);
                }
                TPD = TP * oBars;
                MApPTP = TpC[n] - SmaTpC[n];
                // Example: Bars 3, typical prices 10, 11, 12 and average 11 give deviations 1+0+1
                // = 2, TPD = 2*0.005 = 0.01 and CCI = (12-11)/0.01 = 100. A flat window makes TPD
                // zero, and float division then gives NaN or an infinity instead of throwing.
                SMACCI[n] = (MApPTP / TPD);
            }
            return SMACCI;
        }
        /// <summary>
        /// Takes PriceLine[1] minus PriceLine[0] on each bar and averages it over QStickPeriod.
        /// That result is averaged again over AvgPeriod as a signal line. Slot 0 of the result is
        /// the QStick line and slot 1 is its signal. Each average uses its own type byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateQStick(int QStickPeriod,byte QStickPeriodType, int AvgPeriod,byte AvgType, float[][] PriceLine)
        {
            float[][] QStick = new float[2][];
            float[] DtTm = new float[PriceLine[0].Length];
            for (int n = 0; n < PriceLine[0].Length; n++)
            {
                DtTm[n] = PriceLine[1][n] - PriceLine[0][n];
            }
            QStick[0]=CalculateAvg(QStickPeriod, QStickPeriodType, 0, DtTm, 2);
            QStick[1]=CalculateAvg(AvgPeriod, AvgType, 0, QStick[0], 2);
            return QStick;
        }
        /// <summary>
        /// Change over ROCPeriod bars: the absolute difference, or a percent of the older price
        /// when SName is '%'. Each value is rounded to Decimal places, and the first ROCPeriod bars
        /// stay 0. Example: 110 against 100 ten bars earlier gives 10, or 10 with '%'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateROC(int ROCPeriod, float[] PriceLine, char SName, int Decimal)
        {
            float[] TSI = new float[PriceLine.Length];
            for (int X = 0; X < PriceLine.Length; X++)
            {
                if (X < ROCPeriod)
                {
                    TSI[X] = 0;
                }
                else
                {
                    TSI[X] = PriceLine[X] - PriceLine[X - ROCPeriod];
                    if (SName == '%')
                    {
                        TSI[X] = TSI[X] / PriceLine[X - ROCPeriod] * 100;
                    }
                    // The float is widened to double for Math.Round, which throws
                    // ArgumentOutOfRangeException when Decimal is outside 0 to 15.
                    TSI[X] = (float)(Math.Round(TSI[X], Decimal));
                }
            }
            return TSI;
        }
        /// <summary>
        /// Gives the bar-to-bar percent change of a single EMA pass over the price. Example: EMA
        /// 100 then 101 gives 1. Bar 0 has no previous value and is set to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateTrix(int AvgPeriod, float[] PriceLine)
        {
            float[] TRX = new float[PriceLine.Length];
            int nBars = PriceLine.Length;
            float[] EMA1;
            EMA1 = CalculateEMA_New(AvgPeriod, 0, PriceLine);

            for (int n = 1; n < nBars; n++)
            {
                TRX[n] = ((EMA1[n] - EMA1[n - 1]) / EMA1[n - 1]) * 100;
            }
            TRX[0] = 0;
            return TRX;
        }
        /// <summary>
        /// Williams %R over a window of Bars bars ending at each bar. It gives the close's distance
        /// below the window high as a share of the window's range, on a 0 to -100 scale; bars
        /// before Bars-1 stay 0. Example: high 20, low 10, close 15 gives -50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateWilliamR(int Bars,float[] HighLine,float[] LowLine,float[] CloseLine)
        {
            float High, Low;
            float[] WillR = new float[HighLine.Length];
            int nBars = HighLine.Length;
            for (int n = Bars - 1; n < nBars; n++)
            {
                High = HighLine[n];
                Low = LowLine[n];
                for (int i = 0; i < Bars; i++)
                {
                    if (High < HighLine[n - i])
                        High = HighLine[n - i];

                    // A Low of zero counts as unset and is replaced by the next bar visited, so
                    // zero lows are passed over unless the oldest bar in the window has one.
                    if (Low > LowLine[n - i] || Low == 0)
                        Low = LowLine[n - i];
                }
                // A flat window has no range to divide by and is reported as 100.
                if ((High - Low) == 0)
                    WillR[n] = 100;
                else
                    WillR[n] = (((High - CloseLine[n]) / (High - Low)) * (-100));
            }
            return WillR;
        }
        /// <summary>
        /// Smoothed average gain. Each bar's rise over the previous close counts as a gain, and
        /// falls count as 0. The seed at index ROCPeriod-1 divides the gains of bars 1 to
        /// ROCPeriod-1 by ROCPeriod, and later bars use Wilder smoothing. PriceLine must be at
        /// least ROCPeriod long, or the seeding loops throw IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] RSIUpAvg(int ROCPeriod, float[] PriceLine)
        {
            float m3Temp;
            float[] OldRSIUp;
            float[] RSIUpAvg = new float[PriceLine.Length];
            // A period below 1 becomes 1, which turns every later value into that bar's own gain
            // because the previous value is weighted by 0.
            if (ROCPeriod < 1)
                ROCPeriod = 1;
            OldRSIUp = new float[PriceLine.Length];
            int nBars = PriceLine.Length;
            for (int n = 1; n < nBars; n++)
            {
                m3Temp = PriceLine[n] - PriceLine[n - 1];
                if (m3Temp > 0)
                    OldRSIUp[n] = m3Temp;
            }
            float UpSum = 0;
            for (int n = 1; n < ROCPeriod; n++)
            {
                UpSum = UpSum + OldRSIUp[n];
            }
            for (int n = 0; n < ROCPeriod; n++)
                RSIUpAvg[n] = 0;
            RSIUpAvg[ROCPeriod - 1] = UpSum / ROCPeriod;
            int nTemp = ROCPeriod - 1;
            for (int n = ROCPeriod; n < nBars; n++)
            {
                // Example: ROCPeriod 14, previous 1.4 and gain 0.7 give (1.4*13 + 0.7)/14 = 1.35.
                RSIUpAvg[n] = ((RSIUpAvg[n - 1] * nTemp) + OldRSIUp[n]) / ROCPeriod;
            }
            return RSIUpAvg;
        }
        /// <summary>
        /// Mirror of RSIUpAvg for losses: each bar's fall below the previous close counts as a
        /// positive amount, rises count as 0, and the same seed and Wilder smoothing follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] RSIDnAvg(int ROCPeriod, float[] PriceLine)
        {
            float m3Temp;
            float[] OldRSIDown;
            int nTemp;
            float[] RSIDnAvg = new float[PriceLine.Length];
            if (ROCPeriod < 1)
                ROCPeriod = 1;
            OldRSIDown = new float[PriceLine.Length];
            int nBars = PriceLine.Length;
            for (int n = 1; n < nBars; n++)
            {
                m3Temp = PriceLine[n - 1] - PriceLine[n];
                if (m3Temp > 0)
                    OldRSIDown[n] = m3Temp;
            }
            float DnSum = 0;
            for (int n = 1; n < ROCPeriod; n++)
            {
                DnSum = DnSum + OldRSIDown[n];
            }

            for (int n = 0; n < ROCPeriod; n++)
                RSIDnAvg[n] = 0;
            RSIDnAvg[ROCPeriod - 1] = DnSum / ROCPeriod;
            nTemp = ROCPeriod - 1;
            for (int n = ROCPeriod; n < nBars; n++)
            {
                RSIDnAvg[n] = ((RSIDnAvg[n - 1] * nTemp) + OldRSIDown[n]) / ROCPeriod;
            }
            return RSIDnAvg;
        }
        /// <summary>
        /// RSI as the up average's share of the sum of both averages, times 100, which equals 100 -
        /// 100/(1 + up/down). Example: up 1.35 and down 0.45 give 75.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateRSI(int ROCPeriod, float[] PriceLine)
        {
            float temp1;
            float[] RSI = new float[PriceLine.Length];
            int nBars = PriceLine.Length;
            float[] RSIUp;
            float[] RSIDO;
            RSIUp = RSIUpAvg(ROCPeriod, PriceLine);
            RSIDO = RSIDnAvg(ROCPeriod, PriceLine);
            for (int n = 0; n < nBars; n++)
            {
                temp1 = RSIUp[n] + RSIDO[n];
                // Bars where both averages are 0, including the zero warm-up bars, get 0 instead
                // of dividing by zero.
                if (temp1 != 0)
                {
                    RSI[n] = 100 * (RSIUp[n] / temp1);
                }
                else
                {
                    RSI[n] = 0;
                }
            }
            return RSI;
        }
        /// <summary>
        /// Slow stochastic %K. By its use, slot 0 holds highs, slot 1 lows and slot 2 closes. Each
        /// bar from KPeriod-1 on stores close minus window low and window high minus window low.
        /// Both are averaged over KSlow, and their ratio times 100 is the result, which is a ratio
        /// of averages, not an average of ratios. Example: close 15, low 10, high 20 unsmoothed
        /// gives 50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateStoch(int KPeriod,int KSlow, float[][] PriceLine)
        {
            float High=0, Low=0;
            float[] FstK = null;
            float[] NumStc = null;
            float[] SloK;
            float[] DnmStc;
            float[] SlowK = new float[PriceLine[0].Length];
            FstK = new float[PriceLine[0].Length];
            NumStc = new float[PriceLine[0].Length];
            int nBars = PriceLine[0].Length;
            for (int n = KPeriod - 1; n < nBars; n++)
            {
                High = PriceLine[0][n];
                Low = PriceLine[1][n];

                for (int i = 0; i < KPeriod; i++)
                {
                    if (High < PriceLine[0][n - i])
                        High = PriceLine[0][n - i];

                    // As in CalculateWilliamR, a zero low counts as unset and is replaced by the
                    // next bar visited.
                    if (Low > PriceLine[1][n - i] || Low == 0)
                        Low = PriceLine[1][n - i];
                }

                FstK[n] = PriceLine[2][n] - Low;
                NumStc[n] = High - Low;
            }
            SloK=CalculateSMAOptimised(KSlow,0, FstK);
            DnmStc = CalculateSMAOptimised(KSlow,0,NumStc);
            for (int n = 0; n < nBars; n++)
            {
                SlowK[n] = 100 * (SloK[n] / DnmStc[n]);
                // 0/0 on warm-up or flat bars gives NaN, which becomes 0. A zero denominator with
                // a nonzero numerator gives an infinity and is left as it is.
                if (float.IsNaN(SlowK[n]))
                    SlowK[n] = 0;
            }
            return SlowK;
        }
        /// <summary>
        /// Relative momentum index: RSI-style smoothing over RSIPeriod, applied to the change
        /// against the price ROCPeriod bars back instead of the previous bar. Example: up average 2
        /// and down average 1 give 100 - 100/3 = 66.67.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateRMI(int ROCPeriod, int RSIPeriod, float[] PriceLine)
        {
            float[] UpAvg = null;
            float[] DnAvg = null;
            float temp;
            float[] RMI = new float[PriceLine.Length];
            UpAvg = new float[PriceLine.Length];
            DnAvg = new float[PriceLine.Length];

            int nBars = PriceLine.Length;
            // Starts at index 8 whatever the periods. Both averages grow from the zero at index 7,
            // and bars before index 8 stay 0.
            for (int n = 8; n < nBars; n++)
            {
                try
                {
                    // When ROCPeriod exceeds n the index is negative. The catch below logs that
                    // exception and the bar keeps its zeros.
                    temp = PriceLine[n] - PriceLine[n - ROCPeriod];
                    if (temp > 0)
                    {
                        UpAvg[n] = (UpAvg[n - 1] * (RSIPeriod - 1) + temp) / RSIPeriod;
                    }
                    else
                    {
                        UpAvg[n] = UpAvg[n - 1] * (RSIPeriod - 1) / RSIPeriod;
                    }
                    if (temp < 0)
                    {
                        DnAvg[n] = (DnAvg[n - 1] * (RSIPeriod - 1) - temp) / RSIPeriod;
                    }
                    else
                    {
                        DnAvg[n] = (DnAvg[n - 1] * (RSIPeriod - 1)) / RSIPeriod;
                    }
                    // No down movement leaves the ratio undefined, and the bar is set to 0 instead
                    // of 100.
                    if (DnAvg[n] != 0)
                    {
                        RMI[n] = 100 - (100 / (1 + UpAvg[n] / DnAvg[n]));
                    }
                    else
                    {
                        RMI[n] = 0;
                    }
                }
                catch (Exception ex)
                {
                    ex.Log();
                }
            }
            return RMI;
        }
        /// <summary>
        /// Averages each bar's fall below the previous close, with rises counting as 0, using
        /// CalculateShiftedMovingAverage over ROCPeriod. A period below 1 becomes 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] RSIDownAvgCutler(int ROCPeriod, float[] PriceLine)
        {
            float[] RSIDnAvg = new float[PriceLine.Length];
            if (ROCPeriod < 1)
                ROCPeriod = 1;
            float temp2Cut;
            float[] OldRSIDownCutler = new float[PriceLine.Length];
            int nBars = PriceLine.Length;
            for (int n = 1; n < nBars; n++)
            {
                temp2Cut = PriceLine[n - 1] - PriceLine[n];
                if (temp2Cut > 0)
                    OldRSIDownCutler[n] = temp2Cut;
            }
            return CalculateShiftedMovingAverage(ROCPeriod,0, OldRSIDownCutler);
        }
        /// <summary>
        /// Averages each bar's rise over the previous close, with falls counting as 0, using
        /// CalculateSMAOptimised. The loss side in RSIDownAvgCutler uses
        /// CalculateShiftedMovingAverage, so the two sides pass through different helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] RSIUpAvgCutler(int ROCPeriod, float[] PriceLine)
        {
            float[] RSIUpAvg = new float[PriceLine.Length];
            if (ROCPeriod < 1)
                ROCPeriod = 1;
            float temp3Cut;
            float[] OldRSIUpCutler = new float[PriceLine.Length];
            int nBars = PriceLine.Length;
            for (int n = 1; n < nBars; n++)
            {
                temp3Cut = PriceLine[n] - PriceLine[n - 1];
                if (temp3Cut > 0)
                    OldRSIUpCutler[n] = temp3Cut;
            }
            return CalculateSMAOptimised(ROCPeriod,0, OldRSIUpCutler);
        }
        /// <summary>
        /// Cutler's RSI, built on simple averages of gains and losses instead of Wilder smoothing.
        /// Example: up 2 and down 2 give 100 - 100/2 = 50. A zero down average with gains gives an
        /// infinite ratio, which yields 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateRSICutler(int ROCPeriod, float[] PriceLine)
        {
            float[] RSI = new float[PriceLine.Length];

            float temp1;
            int nBars = PriceLine.Length;
            float[] RSIUp;
            float[] RSIDO;
            RSIUp = RSIUpAvgCutler(ROCPeriod, PriceLine);
            RSIDO = RSIDownAvgCutler(ROCPeriod, PriceLine);
            for (int n = 0; n < nBars; n++)
            {
                // The ratio is taken first, so a zero up average, or NaN from 0/0 (warm-up bars
                // and flat windows), falls to the 0 branch: NaN is not greater than 0.
                temp1 = RSIUp[n] / RSIDO[n];
                if (temp1 > 0)
                {
                    RSI[n] = 100 - (100 / (1 + temp1));
                }
                else
                {
                    RSI[n] = 0;
                }
            }
            return RSI;
        }
        /// <summary>
        /// Returns the same two smoothed lines that CalculateRSI combines: slot 0 holds average
        /// gains and slot 1 average losses. The arrays allocated first are replaced by the helpers'
        /// results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateRSIUpDown(int ROCPeriod, float[] PriceLine)
        {
            float[][] RSIUpDo = new float[2][];
            RSIUpDo[0] = new float[PriceLine.Length];
            RSIUpDo[1] = new float[PriceLine.Length];
            RSIUpDo[0] = RSIUpAvg(ROCPeriod, PriceLine);
            RSIUpDo[1] = RSIDnAvg(ROCPeriod, PriceLine);
            return RSIUpDo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateMFI(int Bars,float[][] PriceLine)//0 is high,1 is low,2 is close,3 is volume
        {
            // TP holds the typical price first and is later reused for the ratio of the two money
            // flows.
            float[] TP,TPvol,TP_TPvol,p_n,PMFp;
            int nBars = PriceLine[0].Length;
            float[] MFI = new float[nBars];
            TP=new float[PriceLine[0].Length];
            TPvol=new float[PriceLine[0].Length];
            p_n=new float[PriceLine[0].Length];
            for (int n = 0; n < nBars; n++)
                TP[n] = (PriceLine[0][n] + PriceLine[1][n] + PriceLine[2][n]) / 3;
            // Money flow is typical price times volume. It counts as positive when the typical
            // price rose from the previous bar and as negative otherwise, including unchanged
            // bars. Bar 0 has no previous bar and goes into neither.
            for (int n = 0; n < nBars; n++)
            {
                if (n != 0)
                {
                    if (TP[n] > TP[n - 1])
                        TPvol[n] = TP[n] * PriceLine[3][n];
                    else
                        p_n[n] = TP[n] * PriceLine[3][n];
                }
            }
            TP_TPvol=CalculateShiftedMovingAverage(Bars,0, TPvol);
            PMFp=CalculateShiftedMovingAverage(Bars,0, p_n);
            for (int n = 0; n < nBars; n++)
            {
                TP[n] = (TP_TPvol[n] / PMFp[n]);
                // Example: average positive flow 300 and negative flow 100 give a ratio of 3 and
                // 100 - 100/4 = 75. A zero negative average gives an infinite ratio and 100, and
                // both zero give NaN.
                MFI[n] = (100 - (100 / (1 + TP[n])));
            }
            return MFI;
        }
        /// <summary>
        /// Blends Chande momentum over 5, 10 and 20 bars, weighting each by the standard deviation
        /// over its own period. Example: deviations 1, 2, 1 and momenta 10, 20, 30 give (10 + 40 +
        /// 30)/4 = 20. Bars where all three deviations are 0 divide by zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateDMI(float[] PriceLine)
        {
            int nBars = PriceLine.Length;
            float[] Vidya = new float[nBars];

            // These allocations are replaced by the helpers' arrays.
            float[] sigma1 = new float[nBars];
            float[] ChandeMO1 = new float[nBars];
            float[] sigma2 = new float[nBars];
            float[] ChandeMO2 = new float[nBars];
            float[] sigma3 = new float[nBars];
            float[] ChandeMO3 = new float[nBars];
            sigma1 = StdDeviation(5, PriceLine);
            ChandeMO1 = CalculateCMO(PriceLine, 5);
            sigma2 = StdDeviation(10, PriceLine);
            ChandeMO2 = CalculateCMO(PriceLine, 10);
            sigma3 = StdDeviation(20, PriceLine);
            ChandeMO3 = CalculateCMO(PriceLine, 20);
            // CalculateCMO returns null for inputs shorter than its period.
            if (ChandeMO3 == null)
                return null;
            for (int n = 0; n < nBars; n++)
            {
                Vidya[n] = (sigma1[n] * ChandeMO1[n] + sigma2[n] * ChandeMO2[n] + sigma3[n] * ChandeMO3[n]) / (sigma1[n] + sigma2[n] + sigma3[n]);
            }
            return Vidya;
        }
        /// <summary>
        /// Directional trend index. Slot 0 holds highs and slot 1 lows. Each bar's high rise minus
        /// its low fall is the net movement, and its absolute value is the scale. Both run through
        /// three EMA passes with periods DPeriod, KSlow and KPeriod in that order, and the ratio
        /// times 100 is the result. Example: high up 2 and low down 0.5 give net 1.5 and scale 1.5.
        /// Bar 0 stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateDTI(int KPeriod, int KSlow, int DPeriod, float[][] PriceLine)//0 is high,1 is low
        {
            int nBars = PriceLine[0].Length;
            float[] DTI = new float[nBars];
            float[] plusDM = new float[nBars];
            float[] minusDM = new float[nBars];

            for (int n = 1; n < nBars; n++)
            {
                if (PriceLine[0][n - 1] < PriceLine[0][n])
                    plusDM[n] = PriceLine[0][n] - PriceLine[0][n - 1];
                else
                    plusDM[n] = 0;

                if (PriceLine[1][n - 1] > PriceLine[1][n])
                    minusDM[n] = PriceLine[1][n - 1] - PriceLine[1][n];
                else
                    minusDM[n] = 0;

                // plusDM becomes the net movement and minusDM is reused for its absolute value, so
                // the names no longer match the contents after this point.
                plusDM[n] = plusDM[n] - minusDM[n];
                minusDM[n] = Math.Abs(plusDM[n]);
            }
            plusDM = CalculateEMA_New(DPeriod, 0, plusDM);
            plusDM = CalculateEMA_New(KSlow, 0, plusDM);
            plusDM = CalculateEMA_New(KPeriod, 0, plusDM);
            minusDM = CalculateEMA_New(DPeriod, 0, minusDM);
            minusDM = CalculateEMA_New(KSlow, 0, minusDM);
            minusDM = CalculateEMA_New(KPeriod, 0, minusDM);
            for (int n = 0; n < nBars; n++)
            {
                DTI[n] = 100 * (plusDM[n] / minusDM[n]);
            }
            return DTI;
        }
        /// <summary>
        /// MACD line as the short average minus the long average. Example: short 101 and long 100
        /// give 1. A null from CalculateAvg yields an all-zero line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateMACD(int LongPeriod,byte LongPeriodType, int ShortPeriod,byte ShortPeriodType, float[] PriceLine)
        {
            float[] LongEMA = null;
            float[] ShortEMA = null;
            float[] MACD = new float[PriceLine.Length];
            LongEMA = CalculateAvg(LongPeriod,LongPeriodType, 0, PriceLine, 2);
            if (LongEMA == null)
                return MACD;
            int nBars = PriceLine.Length;
            ShortEMA = CalculateAvg(ShortPeriod,ShortPeriodType, 0, PriceLine, 2);
            if (ShortEMA == null)
                return MACD;

            for (int n = 0; n < nBars; n++)
            {
                // A zero in either average marks a bar that is not warm yet, and the bar stays 0.
                if ((ShortEMA[n] != 0) && (LongEMA[n] != 0))
                    MACD[n] = ShortEMA[n] - LongEMA[n];
            }
            return MACD;
        }

        /// <summary>
        /// MACD histogram: the MACD line minus its own average over AvgPeriod. Despite its name,
        /// Longema holds the MACD line. The MACD line's zero warm-up bars go into that average as
        /// they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateMACDHistogram(int LongPeriod,byte LongPeriodType, int ShortPeriod,byte ShortPeriodType, int AvgPeriod,byte AvgPeriodType, float[] PriceLine)
        {
            float[] Longema = null;
            float[] Shortema = null;
            float[] MACD = new float[PriceLine.Length];
            Longema = CalculateMACD(LongPeriod, LongPeriodType, ShortPeriod, ShortPeriodType, PriceLine);
            if (Longema == null)
                return MACD;
            int nBars = PriceLine.Length;
            Shortema = CalculateAvg(AvgPeriod, AvgPeriodType, 0, Longema, 2);

            for (int n = 0; n < nBars; n++)
            {
                MACD[n] = Longema[n] - Shortema[n];
            }
            return MACD;
        }

        /// <summary>
        /// Aroon up in slot 0 and Aroon down in slot 1. For each window of Bars bars ending at n,
        /// these measure how recently the highest high and the lowest low occurred: 100*(Bars -
        /// barsSince)/Bars. Bars before Bars-1 stay 0. Example: Bars 25 and a high 5 bars ago give
        /// 100*20/25 = 80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateAroon(int Bars, float[] HighLine,float[] LowLine)
        {
            int PeriodBarsHigh = -1;
            int PeriodBarsLow = -1;
            float i_High, i_low;
            int nBars = HighLine.Length;
            float[][] Aroon = new float[2][];
            Aroon[0] = new float[nBars];
            Aroon[1] = new float[nBars];

            for (int n = Bars - 1; n < nBars; n++)
            {
                i_High = 0;
                i_low = 0;
                // The scan runs from the newest bar backward and replaces only on a strict
                // improvement, so on a tie the newest bar wins. A zero low counts as unset.
                for (int i = 0; i < Bars; i++)
                {
                    if (i_High < HighLine[n - i])
                    {
                        i_High = HighLine[n - i];
                        PeriodBarsHigh = n - i;
                    }

                    if (i_low > LowLine[n - i] || i_low == 0)
                    {
                        i_low = LowLine[n - i];
                        PeriodBarsLow = n - i;
                    }
                }
                Aroon[0][n] = ((100f * ((Bars - (n - PeriodBarsHigh))) / Bars));
                // A value at or below 0 can arise only when no bar in the window set the index,
                // for example every high at or below 0. The index then carries over from an
                // earlier window or stays -1, and such bars are set to 100.
                if (Aroon[0][n] <= 0)
                    Aroon[0][n] = 100;
                Aroon[1][n] = ((100f * ((Bars - (n - PeriodBarsLow))) / Bars));
                if (Aroon[1][n] <= 0)
                    Aroon[1][n] = 100;
            }
            return Aroon;
        }
        /// <summary>
        /// Aroon up minus Aroon down for the same window. Example: 80 and 40 give 40. Warm-up bars,
        /// where both lines are 0, give 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateAroonOscillator(int Bars, float[] HighLine,float[] LowLine)
        {
            int nBars = HighLine.Length;
            // Aroon oscillator indicator
            float[][] AOU;
            float[] AroonOscillator = new float[nBars];

            // Aroon Oscillator indicator
            AOU=(CalculateAroon(Bars, HighLine,LowLine));
            for (int n = 0; n < nBars; n++)
            {
                AroonOscillator[n] = AOU[0][n] - AOU[1][n];
            }
            return AroonOscillator;
        }
        /// <summary>
        /// Heikin-Ashi bars. By the formulas, slot 0 acts as the open, slot 3 as the close, slot 1
        /// as the high and slot 2 as the low, for input and output alike. Bar 0 is a copy of the
        /// input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateHeikinAshi(float[][] PriceLine)
        {
            int nBars = PriceLine[0].Length;
            float[][] HA_High_Low_Open_Close=new float[4][];
            for(int i=0;i<4;i++)
                HA_High_Low_Open_Close[i]=new float[PriceLine[0].Length];
            // Copies of the caller's lines, so the loop below leaves PriceLine as given and reads
            // each bar's own prices from it. Slot n-1 already holds the new value when bar n
            // reads it.
            HA_High_Low_Open_Close[0] = (float[])PriceLine[0].Clone();
            HA_High_Low_Open_Close[1] = (float[])PriceLine[1].Clone();
            HA_High_Low_Open_Close[2] = (float[])PriceLine[2].Clone();
            HA_High_Low_Open_Close[3] = (float[])PriceLine[3].Clone();
            for (int n = 1; n < nBars; n++)
            {
                // Example: previous open 10 and close 12 give open 11. With prices 11, 13, 9, 12
                // the close is the mean 11.25, the high is max(13, 11, 11.25) = 13 and the low is
                // min(9, 11, 11.25) = 9.
                HA_High_Low_Open_Close[0][n] = (HA_High_Low_Open_Close[0][n - 1] + HA_High_Low_Open_Close[3][n - 1]) / 2;
                HA_High_Low_Open_Close[3][n] = (PriceLine[0][n] + PriceLine[1][n] + PriceLine[2][n] + PriceLine[3][n]) / 4;
                HA_High_Low_Open_Close[1][n] = Math.Max((PriceLine[1][n]), Math.Max(HA_High_Low_Open_Close[0][n], HA_High_Low_Open_Close[3][n]));
                HA_High_Low_Open_Close[2][n] = Math.Min((PriceLine[2][n]), Math.Min(HA_High_Low_Open_Close[0][n], HA_High_Low_Open_Close[3][n]));
            }
            return HA_High_Low_Open_Close;
        }
        /// <summary>
        /// Midpoint of the highest of slot 0 and the lowest of slot 1 over Period bars. Example:
        /// highest 20 and lowest 10 give 15. A null from either range helper yields an all-zero
        /// line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateConversionLine(float[][] PriceLine, int Period)
        {
            float[] MaxHigh, MinLow;
            float[] Conversion = new float[PriceLine[0].Length];
            MaxHigh = new float[PriceLine[0].Length];
            MinLow = new float[PriceLine[0].Length];
            // The caller's array itself is handed to the range helper. The allocation above is
            // replaced.
            MaxHigh = PriceLine[0];
            MaxHigh = CalculateRangeHighest(Period,0, MaxHigh);
            if (MaxHigh == null)
                return Conversion;
            MinLow = PriceLine[1];
            MinLow = CalculateRangeLowest(Period,0, MinLow);
            if (MinLow == null)
                return Conversion;
            for (int n = 0; n < MinLow.Length; n++)
            {
                Conversion[n] = (MaxHigh[n] + MinLow[n]) / 2;
            }
            return Conversion;
        }
        /// <summary>
        /// The body matches CalculateConversionLine: the midpoint of the highest of slot 0 and the
        /// lowest of slot 1 over Period. A null from either range helper returns the all-zero line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateBaseLine(float[][] PriceLine, int Period)
        {
            float[] MaxHigh, MinLow;
            float[] Base = new float[PriceLine[0].Length];
            MaxHigh = new float[PriceLine[0].Length];
            MinLow = new float[PriceLine[0].Length];
            MaxHigh = PriceLine[0];
            MaxHigh = CalculateRangeHighest(Period,0, MaxHigh);
            if (MaxHigh == null)
                return Base;
            MinLow = PriceLine[1];
            MinLow = CalculateRangeLowest(Period,0, MinLow);
            if (MinLow == null)
                return Base;
            for (int n = 0; n < MinLow.Length; n++)
            {
                Base[n] = (MaxHigh[n] + MinLow[n]) / 2;
            }
            return Base;
        }
        /// <summary>
        /// Midpoint of the two given lines at each bar from Period-1 on, with no forward shift. A
        /// zero in either line marks a bar not yet warm, and the bar stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateSpanA(float[][] PriceLine, int Period)
        {
            float[] Span_A = new float[PriceLine[0].Length];
            for (int n = Period - 1; n < PriceLine[0].Length; n++)
            {
                if (PriceLine[0][n] != 0 && PriceLine[1][n] != 0)
                    Span_A[n] = (PriceLine[0][n] + PriceLine[1][n]) / 2;
            }
            return Span_A;
        }
        /// <summary>
        /// Midpoint of the highest of slot 0 and the lowest of slot 1 over Period, like
        /// CalculateBaseLine. Bars where either range value is 0 stay 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateSpanB(float[][] PriceLine, int Period)
        {
            float[] Span_B = new float[PriceLine[0].Length];
            float[] MaxHigh = new float[PriceLine[0].Length];
            float[] MinLow = new float[PriceLine[0].Length];
            MaxHigh = PriceLine[0];
            MaxHigh = CalculateRangeHighest(Period,0, MaxHigh);
            if (MaxHigh == null)
                return Span_B;
            MinLow = PriceLine[1];
            MinLow = CalculateRangeLowest(Period,0, MinLow);
            if (MinLow == null)
                return Span_B;
            for (int n = 0; n < MinLow.Length; n++)
            {
                if (MaxHigh[n] != 0 && MinLow[n] != 0)
                    Span_B[n] = (MaxHigh[n] + MinLow[n]) / 2;
            }
            return Span_B;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateLaggingSpan(float[] PriceLine, int Span)
        {
            float[] Span_Lagging = new float[PriceLine.Length];
            int n = PriceLine.Length;
            int i = 0;
            for (int Y = Span; Y < n; Y++)
            {
                Span_Lagging[i] = PriceLine[Y];
                i++;
            }
            return Span_Lagging;
        }
    }
}
