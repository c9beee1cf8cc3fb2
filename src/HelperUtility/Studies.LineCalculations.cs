/*
 * Turns per-bar chart series into study lines: it resamples one OHLC column onto a longer period,
 * blanks values by time of day, builds averages, bands, channels and a regression projection, and
 * does elementwise arithmetic on lines. Each routine takes arrays indexed by bar and returns new
 * arrays, mostly of the input's length. Zero often means "no value": the time filters skip zero
 * prices and leave zeros, and the min, max and band helpers pass over zeros. The band and average
 * routines build on this class's moving-average, EMA, ATR, shift and range helpers. CalculateKAMA
 * also writes into its input array.
 */
using System;
using System.Linq;

namespace HelperUtility
{
    internal partial class Studies
    {

        /// <summary>
        /// Spreads one column of a longer period across the chart's bars. Bars are grouped by the
        /// period number they fall in, and each group's value is written only at its last bar, so
        /// every other entry stays zero. InputCol picks the value: 1 or any unlisted number gives
        /// the group's last close, 2 the open of its first bar, 3 the highest high and 4 the lowest
        /// low. When AnotherPeriod is not larger than the chart period, the whole array stays zero.
        /// The last bar is never read, and the array needs at least two entries for the closing
        /// write at Length - 2.
        /// </summary>
        internal static float[] CalculateAnotherPeriodDataPoint(int AnotherPeriod, char ChartPeriod, int ChartBarSize, int Seconds, ChartRecord[] PeriodOHLC, int InputCol)
        {
            float[] PriceLine = new float[PeriodOHLC.Length];
            int ChartPeriodInt = Constants.ConvertCharPeriodToIntPeriod(ChartPeriod);
            char AnotherPeriodChr = Constants.ConvertIntPeriodToChrPeriod(AnotherPeriod);
            // Index of the first bar of the current group; case 2 reads its Open on every later
            // bar of that group.
            int iPrevBarsCounter = 0;
            if (AnotherPeriod > ChartPeriodInt)
            {
                int iCurrentPeriodNumber = 0;
                int iTempPeriodNumber;
                float fTempPeriodValue = 0.0f;
                float fMaxHigh = 0.0f;
                float fMinLow = 0.0f;
                // Stops before the final bar. Example: period numbers 5,5,6,6,6 for bars 0-4 of a
                // six-bar array with InputCol 1 give Close[1] at index 1 when bar 2 opens period
                // 6, then Close[4] at index 4 from the write after the loop.
                for (int iTemp = 0; iTemp < PeriodOHLC.Length - 1; iTemp++)
                {
                    // For chart periods 'I' and '7' the period number comes from
                    // PeriodNumberUsingIntraData with the bar size and seconds; every other chart
                    // period casts TradeDate to UInt16 first.
                    if (ChartPeriod == 'I' || ChartPeriod == '7')
                        iTempPeriodNumber = PeriodNumberUsingIntraData(PeriodOHLC[iTemp].TradeDate, AnotherPeriodChr, ChartBarSize, Seconds);
                    else
                        iTempPeriodNumber = PeriodNumber((UInt16)PeriodOHLC[iTemp].TradeDate, AnotherPeriodChr);
                    // The first bar seeds the tracking state; its period number equals the current
                    // one, so it also passes through the same-period branch below.
                    if (iTemp == 0)
                    {
                        iCurrentPeriodNumber = iTempPeriodNumber;
                        // The high case seeds fTempPeriodValue and the low case seeds fMinLow;
                        // fMaxHigh stays 0 until the same-period branch raises it on this same
                        // bar.
                        switch (InputCol)
                        {
                            case 3:
                                fTempPeriodValue = PeriodOHLC[iTemp].High;
                                break;
                            case 4:
                                fMinLow = PeriodOHLC[iTemp].Low;
                                break;
                        }
                        iPrevBarsCounter = iTemp;
                    }

                    // A new period number closes the previous group: its result goes to iTemp - 1,
                    // the group's last bar, and the high or low trackers restart from the current
                    // bar.
                    if (iCurrentPeriodNumber != iTempPeriodNumber)
                    {
                        iCurrentPeriodNumber = iTempPeriodNumber;
                        switch (InputCol)
                        {
                            case 3:
                                // fTempPeriodValue still holds the previous bar's high, which the
                                // same-period branch has not yet folded into fMaxHigh, so it is
                                // compared once more before writing.
                                if (fTempPeriodValue > fMaxHigh)
                                    fMaxHigh = fTempPeriodValue;
                                PriceLine[iTemp-1] = fMaxHigh;
                                fTempPeriodValue = PeriodOHLC[iTemp].High;
                                fMaxHigh = fTempPeriodValue;
                                break;
                            case 4:
                                if (fTempPeriodValue < fMinLow)
                                    fMinLow = fTempPeriodValue;
                                PriceLine[iTemp-1] = fMinLow;
                                fTempPeriodValue = PeriodOHLC[iTemp].Low;
                                fMinLow = fTempPeriodValue;
                                break;
                            default:
                                PriceLine[iTemp - 1] = fTempPeriodValue;
                                break;
                        }
                        iPrevBarsCounter = iTemp;
                    }
                    else
                    {
                        // Same period: the running high and low compare the previous bar's value,
                        // still held in fTempPeriodValue, before it is replaced by this bar's, so
                        // each bar is folded in one step late.
                        switch (InputCol)
                        {
                            case 1:
                                fTempPeriodValue = PeriodOHLC[iTemp].Close;
                                break;
                            case 2:
                                fTempPeriodValue = PeriodOHLC[iPrevBarsCounter].Open;
                                break;
                            case 3:
                                if (fTempPeriodValue > fMaxHigh)
                                    fMaxHigh = fTempPeriodValue;
                                fTempPeriodValue = PeriodOHLC[iTemp].High;
                                break;
                            case 4:
                                // A zero or negative low is never taken as the minimum; on the
                                // first bar fTempPeriodValue is still 0 and is set to fMinLow
                                // instead.
                                if(fMinLow > fTempPeriodValue)
                                {
                                    if (fTempPeriodValue > 0.0f)
                                        fMinLow = fTempPeriodValue;
                                    else
                                        fTempPeriodValue = fMinLow;
                                }
                                    
                                fTempPeriodValue = PeriodOHLC[iTemp].Low;
                                break;
                            default:
                                fTempPeriodValue = PeriodOHLC[iTemp].Close;
                                break;
                        }
                    }
                }
                // Closes the last group, which no period change ends. It is written at Length - 2
                // because the loop never reaches the final bar.
                switch (InputCol)
                {
                    case 3:
                        if (fTempPeriodValue > fMaxHigh)
                            PriceLine[PriceLine.Length - 2] = fTempPeriodValue;
                        else
                            PriceLine[PriceLine.Length - 2] = fMaxHigh;
                        break;
                    case 4:
                        if (fTempPeriodValue < fMinLow)
                            PriceLine[PriceLine.Length - 2] = fTempPeriodValue;
                        else
                            PriceLine[PriceLine.Length - 2] = fMinLow;
                        break;
                    default:
                        PriceLine[PriceLine.Length - 2] = fTempPeriodValue;
                        break;
                }
            }
            return PriceLine;
        }

        /// <summary>
        /// Keeps a price only when its trade lies on one of the listed days, the price is nonzero
        /// and its time of day falls in the From-To window. Every other entry of the result is
        /// zero. Trades holds a timestamp per bar, and dividing it by 86400 gives the day number
        /// matched against DistinctTradeDates. An empty day list returns all zeros, and a repeated
        /// day only rewrites the same values.
        /// </summary>
        internal static float[] IsValidTimeRange(int FromTime, int ToTime, float[] PriceLine, int[] Trades, int[] DistinctTradeDates)
        {
            float[] NewPriceArray = new float[PriceLine.Length];
            TimeSpan ActualFromTime;
            TimeSpan FromTimeSpan;
            TimeSpan ToTimeSpan;
            DateTime UserFromTime;
            DateTime UserToTime;
            DateTime ActualTime;
            bool bCheckTimeIsDayEndOrSessionTime = false;
            int PriceLen;

            FromTimeSpan = FromTime.ToDateTime().TimeOfDay;
            ToTimeSpan = ToTime.ToDateTime().TimeOfDay;
            // A From time later than the To time marks a window that wraps past midnight, which is
            // checked with full date-times below; otherwise a plain inclusive time-of-day range is
            // used.
            if (FromTimeSpan > ToTimeSpan)
                bCheckTimeIsDayEndOrSessionTime = true;
            else
                bCheckTimeIsDayEndOrSessionTime = false;

            UserFromTime = DateTime.Now;
            UserToTime = DateTime.Now;
            // Bars beyond the shorter of the two arrays are never read and stay zero in the
            // result.
            PriceLen = Math.Min(PriceLine.Length, Trades.Length);
          
            for (int tempDates = 0; tempDates < DistinctTradeDates.Length; tempDates++)
            {
                // A day number times 86400 gives that day's start, to which the From and To times
                // of day are added.
                UserFromTime = (DistinctTradeDates[tempDates] * 86400).ToDateTime().Add(FromTimeSpan);
                UserToTime = (DistinctTradeDates[tempDates] * 86400).ToDateTime().Add(ToTimeSpan);
                // Every bar is scanned again for each listed day, so the cost grows with days
                // times bars.
                for (int tempTrade = 0; tempTrade < PriceLen; tempTrade++)
                {
                    if ((Trades[tempTrade] / 86400) == DistinctTradeDates[tempDates] && PriceLine[tempTrade] != 0.0f)
                    {
                        if (bCheckTimeIsDayEndOrSessionTime)
                        {
                            // Wrapped window: only trades strictly after To and strictly before
                            // From on the same day are dropped. Example: From 18:00 and To 02:00
                            // keep 01:00, 02:00 and 20:00 but drop 10:00.
                            ActualTime = Trades[tempTrade].ToDateTime();
                            //Keep values from From time onwards or up to To time (range crossing midnight)
                            if (ActualTime < UserFromTime && ActualTime > UserToTime)
                                continue;
                        }
                        else
                        {
                            // Plain window: both ends are inclusive. Example: From 09:30 and To
                            // 16:00 keep trades at 09:30 and 16:00 and drop one at 16:01.
                            ActualFromTime = Trades[tempTrade].ToDateTime().TimeOfDay;
                            //Check greater than equall From time and less than equall To time (04:00 PM to 11:45 PM)
                            if (ActualFromTime < FromTimeSpan || ActualFromTime > ToTimeSpan)
                                continue;
                        }
                        NewPriceArray[tempTrade] = PriceLine[tempTrade];
                    } 
                }
            }
            return NewPriceArray;
        }

        /// <summary>
        /// Applies the same day and time-of-day filter to whole-number series and returns floats.
        /// Unlike the float overload, it walks PriceLine's full length, so Trades must be at least
        /// as long. A float carries a 24-bit mantissa, so values above 16,777,216 may come back
        /// rounded.
        /// </summary>
        internal static float[] IsValidTimeRange(int FromTime, int ToTime, Int64[] PriceLine, int[] Trades, int[] DistinctTradeDates)
        {
            float[] NewPriceArray = new float[PriceLine.Length];
            TimeSpan ActualFromTime;
            TimeSpan FromTimeSpan;
            TimeSpan ToTimeSpan;
            DateTime UserFromTime;
            DateTime UserToTime;
            DateTime ActualTime;
            bool bCheckTimeIsDayEndOrSessionTime = false;
            FromTimeSpan = FromTime.ToDateTime().TimeOfDay;
            ToTimeSpan = ToTime.ToDateTime().TimeOfDay;
            if (FromTimeSpan > ToTimeSpan)
                bCheckTimeIsDayEndOrSessionTime = true;
            else
                bCheckTimeIsDayEndOrSessionTime = false;

            UserFromTime = DateTime.Now;
            UserToTime = DateTime.Now;
            for (int tempDates = 0; tempDates < DistinctTradeDates.Length; tempDates++)
            {
                UserFromTime = (DistinctTradeDates[tempDates] * 86400).ToDateTime().Add(FromTimeSpan);
                UserToTime = (DistinctTradeDates[tempDates] * 86400).ToDateTime().Add(ToTimeSpan);
                for (int tempTrade = 0; tempTrade < PriceLine.Length; tempTrade++)
                {
                    if ((Trades[tempTrade] / 86400) == DistinctTradeDates[tempDates] && PriceLine[tempTrade] != 0.0f)
                    {
                        if (bCheckTimeIsDayEndOrSessionTime)
                        {
                            ActualTime = Trades[tempTrade].ToDateTime();
                            //Keep values from From time onwards or up to To time (range crossing midnight)
                            if (ActualTime < UserFromTime && ActualTime > UserToTime)
                                continue;
                        }
                        else
                        {
                            ActualFromTime = Trades[tempTrade].ToDateTime().TimeOfDay;
                            //Check greater than equall From time and less than equall To time (04:00 PM to 11:45 PM)
                            if (ActualFromTime < FromTimeSpan || ActualFromTime > ToTimeSpan)
                                continue;
                        }
                        NewPriceArray[tempTrade] = Convert.ToInt64(PriceLine[tempTrade]);
                    }
                }
            }
            return NewPriceArray;
        }

        /// <summary>
        /// Blanks a time-of-day window instead of keeping it. For trades on the listed days with
        /// nonzero prices, times from From through To inclusive become zero and the rest are
        /// copied; bars on other days or with zero prices are zero too. There is no wrap-around
        /// handling, so with From later than To no time passes both tests and every value is
        /// copied. Example: From 12:00 and To 13:00 zero a trade at 12:30 and keep one at 14:00.
        /// </summary>
        internal static float[] IgnoreValueBetween(int FromTime, int ToTime, float[] PriceLine, int[] Trades, int[] DistinctTradeDates)
        {
            float[] NewIgnorePriceLine = new float[PriceLine.Length];
            TimeSpan ActualFromTime;
            TimeSpan FromTimeSpan;
            TimeSpan ToTimeSpan;

            FromTimeSpan = FromTime.ToDateTime().TimeOfDay;
            ToTimeSpan = ToTime.ToDateTime().TimeOfDay;

            for (int tempDates = 0; tempDates < DistinctTradeDates.Length; tempDates++)
            {
                // Trades is indexed by the same position, so it must be at least as long as
                // PriceLine.
                for (int tempTrade = 0; tempTrade < PriceLine.Length; tempTrade++)
                {
                    if ((Trades[tempTrade] / 86400) == DistinctTradeDates[tempDates] && PriceLine[tempTrade] != 0.0f)
                    {
                        ActualFromTime = Trades[tempTrade].ToDateTime().TimeOfDay;
                        if (ActualFromTime >= FromTimeSpan && ActualFromTime <= ToTimeSpan)
                            NewIgnorePriceLine[tempTrade] = 0.0f;
                        else
                            NewIgnorePriceLine[tempTrade] = PriceLine[tempTrade];
                    }
                }
            }
            return NewIgnorePriceLine;
        }

        /// <summary>
        /// Whole-number form of the blanking filter. It returns floats, which may round values
        /// above 16,777,216, and Trades must be as long as PriceLine.
        /// </summary>
        internal static float[] IgnoreValueBetween(int FromTime, int ToTime, Int64[] PriceLine, int[] Trades, int[] DistinctTradeDates)
        {
            float[] NewIgnorePriceLine = new float[PriceLine.Length];
            TimeSpan ActualFromTime;
            TimeSpan FromTimeSpan;
            TimeSpan ToTimeSpan;

            FromTimeSpan = FromTime.ToDateTime().TimeOfDay;
            ToTimeSpan = ToTime.ToDateTime().TimeOfDay;

            for (int tempDates = 0; tempDates < DistinctTradeDates.Length; tempDates++)
            {
                for (int tempTrade = 0; tempTrade < PriceLine.Length; tempTrade++)
                {
                    if ((Trades[tempTrade] / 86400) == DistinctTradeDates[tempDates] && PriceLine[tempTrade] != 0.0f)
                    {
                        ActualFromTime = Trades[tempTrade].ToDateTime().TimeOfDay;
                        if (ActualFromTime >= FromTimeSpan && ActualFromTime <= ToTimeSpan)
                            NewIgnorePriceLine[tempTrade] = 0.0f;
                        else
                            NewIgnorePriceLine[tempTrade] = Convert.ToInt64(PriceLine[tempTrade]);
                    }
                }
            }
            return NewIgnorePriceLine;
        }

        /// <summary>
        /// Builds an adaptive moving average. Each step moves the previous value toward the price
        /// by a squared smoothing constant, which lies between the slow and fast constants
        /// according to the efficiency ratio: the net change over the lookback divided by the
        /// summed bar-to-bar moves. Entries before the seed stay zero. A zero price is replaced by
        /// NaN in the caller's PriceLine. Once one is reached, every later output is NaN, because
        /// each value builds on the one before.
        /// </summary>
        internal static float[] CalculateKAMA(int AvgPeriod, int FastPeriod, int SlowPeriod, float[] PriceLine, int Decimal)
        {
            float[] KPArray = new float[PriceLine.Length];
            // The constants divide the Decimal argument by period + 1 and round to Decimal places.
            // Example: Decimal 2, FastPeriod 2 and SlowPeriod 30 give 0.67 and 0.06.
            float fastEMA = (float) Math.Round(Convert.ToDecimal(Decimal)/(FastPeriod + 1), Decimal);
	        float slowEMA = (float) Math.Round(Convert.ToDecimal(Decimal)/(SlowPeriod + 1), Decimal);
            float hPLmPL;
            float hPLmPLforER;
            float slope;

            int i = AvgPeriod;
            int j = AvgPeriod;
            // j is the first positive price's index plus AvgPeriod. It serves as the seed index
            // plus one and also as the lookback below, so the lookback equals AvgPeriod only when
            // the first value is positive at index 0. If no price is positive, FindIndex gives -1
            // and j is AvgPeriod - 1.
            j = PriceLine.ToList().FindIndex(item => item > 0)+AvgPeriod;
            i = j;

            KPArray[i - 1] = PriceLine[i - 1];  // P1 at Avg Period

	        while (i < PriceLine.Length) 
            {
                if (PriceLine[i] == 0)
                    PriceLine[i] = float.NaN;
                hPLmPLforER = 0.0f;
	            hPLmPL = 0.0f;
                // Net change over j bars. Example with j = 3 and prices 10, 11, 10, 13: the change
                // is |13 - 10| = 3, the summed moves are 1 + 1 + 3 = 5, and the ratio is 0.6.
                hPLmPL = Math.Abs(PriceLine[i] - PriceLine[i - j]);
                for (int jj = j - 1; jj >= 0; jj--) 
                {
                    hPLmPLforER = hPLmPLforER + Math.Abs(PriceLine[i - jj] - PriceLine[i - jj - 1]);
                }
                    
                // A window with no movement, or one holding NaN, fails this test and gets ratio 0,
                // which leaves the slow constant alone.
                if (hPLmPLforER > 0) 
	                hPLmPL = (float)Math.Round((hPLmPL / hPLmPLforER), Decimal);
	            else
                    hPLmPL = 0.0f;
                // With constants 0.67 and 0.06 and ratio 0.6, this gives (0.6 × 0.61 + 0.06)² ≈
                // 0.18, the fraction of the gap to the price closed on this bar.
                slope = (float)Math.Pow((hPLmPL * (fastEMA - slowEMA) + slowEMA), 2);
                KPArray[i] = KPArray[i - 1] + slope * (PriceLine[i] - KPArray[i - 1]);
                // An exact zero result is stored as NaN rather than zero.
                if (KPArray[i] == 0)
                    KPArray[i] = float.NaN;
                if (i <= PriceLine.Length)
                    i += 1;
            }
            return KPArray;
        }

        /// <summary>
        /// Smooths twice with the same period through CalculateShiftedMovingAverage at shift 0; the
        /// second pass runs over the first pass's output.
        /// </summary>
        internal static float[] CalculateTriangularAvg(int AvgPeriod, float[] PriceLine, int Decimal)
        {
            float[] TempArray;
            float[] TempArray2 = new float[PriceLine.Length];
            TempArray2 = Studies.CalculateShiftedMovingAverage(AvgPeriod, 0, PriceLine);
            TempArray = Studies.CalculateShiftedMovingAverage(AvgPeriod, 0, TempArray2);
            return TempArray;
        }

        /// <summary>
        /// Returns the short average at index 0 and the long one at index 1, each computed by
        /// CalculateAvg with its own type at two decimal places.
        /// </summary>
        internal static float[][] CalculateTwoAverages(int ShortPeriod, byte ShortPeriodType, int LongPeriod, byte LongPeriodType, float[] PriceLine)
        {
            float[][] MovAvgArray = new float[2][];
            MovAvgArray[0] = new float[PriceLine.Length];
            MovAvgArray[1] = new float[PriceLine.Length];
            MovAvgArray[0] = CalculateAvg(ShortPeriod, ShortPeriodType, 0, PriceLine, Constants.DECIMAL_PLACE_TWO);
            MovAvgArray[1] = CalculateAvg(LongPeriod, LongPeriodType, 0, PriceLine, Constants.DECIMAL_PLACE_TWO);
            return MovAvgArray;
        }

        /// <summary>
        /// Works like the two-average form and adds a third average at index 2; all three use shift
        /// 0 and two decimal places.
        /// </summary>
        internal static float[][] CalculateThreeAverages(int ShortPeriod, byte ShortPeriodType, int LongPeriod, byte LongPeriodType, int AvgPeriod, byte AvgPeriodType, float[] PriceLine)
        {
            float[][] MovAvgArray = new float[3][];

            MovAvgArray[Constants.ZERO] = new float[PriceLine.Length];
            MovAvgArray[Constants.ONE] = new float[PriceLine.Length];
            MovAvgArray[Constants.TWO] = new float[PriceLine.Length];

            MovAvgArray[Constants.ZERO] = CalculateAvg(ShortPeriod, ShortPeriodType, Constants.ZERO, PriceLine, Constants.DECIMAL_PLACE_TWO);
            MovAvgArray[Constants.ONE] = CalculateAvg(LongPeriod, LongPeriodType, Constants.ZERO, PriceLine, Constants.DECIMAL_PLACE_TWO);
            MovAvgArray[Constants.TWO] = CalculateAvg(AvgPeriod, AvgPeriodType, Constants.ZERO, PriceLine, Constants.DECIMAL_PLACE_TWO);
            return MovAvgArray;
        }

        /// <summary>
        /// Double EMA: twice the EMA minus the EMA of that EMA, both from CalculateEMA_New at shift
        /// 0. Example: an EMA of 10 and an EMA-of-EMA of 9 give 11.
        /// </summary>
        internal static float[] CalculateDEMA(int AvgPeriod, float[] PriceLine)
        {
            float[] EMAArray = new float[PriceLine.Length];
            float[] DoubleEMAArray = new float[PriceLine.Length];
            float[] DEMAArray = new float[PriceLine.Length];

            EMAArray = CalculateEMA_New(AvgPeriod, 0, PriceLine);
            DoubleEMAArray = CalculateEMA_New(AvgPeriod, 0, EMAArray);
  
            for (int tempLen = 0; tempLen < PriceLine.Length; tempLen++) 
            {
                DEMAArray[tempLen] = 2 * EMAArray[tempLen] - DoubleEMAArray[tempLen];
            }

            return (DEMAArray);

        }

        /// <summary>
        /// Builds an envelope around the chosen average: index 0 is the average raised by BandPcnt
        /// percent and index 1 is the average lowered by it. Both lines are then moved by Shift
        /// through ShiftBySeries. Example: average 50 with BandPcnt 10 gives 55 and 45. Bars where
        /// the average is zero give zero bands, and the average itself is not returned.
        /// </summary>
        internal static float[][] CalculateAverageBand(byte AvgType, int AvgPeriod, int BandPcnt, int Shift, float[] PriceLine)
        {
	        float[] MovAvgArr = new float[PriceLine.Length];
	        float[][] BandLine = new float[2][];
            BandLine[0] = new float[PriceLine.Length];
            BandLine[1] = new float[PriceLine.Length];

	        MovAvgArr = Studies.CalculateAvg(AvgPeriod, AvgType, 0, PriceLine, Constants.DECIMAL_PLACE_TWO);
	        for (int tempBar = 0; tempBar < PriceLine.Length; tempBar++)
	        {
		        BandLine[0][tempBar] = MovAvgArr[tempBar] + (MovAvgArr[tempBar]*BandPcnt)/100.0f;
		        BandLine[1][tempBar] = MovAvgArr[tempBar] - (MovAvgArr[tempBar]*BandPcnt)/100.0f;
	        }
	        BandLine[0] = Studies.ShiftBySeries(BandLine[0], Shift);
	        BandLine[1] = Studies.ShiftBySeries(BandLine[1], Shift);
            return (BandLine);
        }

        /// <summary>
        /// Population standard deviation over a trailing window of Period bars. The squared gaps
        /// from the average at the window's last bar are summed and divided by Period, not Period -
        /// 1. Entries before index Period - 1 stay zero. Example: window 2, 4, 6 with a window
        /// average of 4 gives (4 + 0 + 4) / 3 ≈ 2.67, whose root is ≈ 1.63.
        /// </summary>
        internal static float[] StdDeviation(int Period, float[] InArray)
        {

            float[] StdDeviationArr = new float[InArray.Length];
            float[] STArr = new float[InArray.Length];

            float Delta;
            float DeltaSum;

            STArr = Studies.CalculateShiftedMovingAverage(Period, 0, InArray);
            for (int tempData = 0; tempData < InArray.Length; tempData++)
            {
                if (tempData >= Period - 1)
                {
                    DeltaSum = 0;
                    for (int tempPeriod = 0; tempPeriod < Period; tempPeriod++)
                    {
                        // Each window value is compared with the average stored at the current
                        // bar, not with the averages at earlier bars.
                        Delta = STArr[tempData] - InArray[tempData - tempPeriod];
                        DeltaSum = DeltaSum + (Delta * Delta);
                    }
                    StdDeviationArr[tempData] = Convert.ToSingle(Math.Sqrt(DeltaSum / Period));
                }
            }
            return (StdDeviationArr);
        }

        /// <summary>
        /// Returns the upper band at index 0, the lower band at index 1 and the middle average at
        /// index 2, with each band StdDev deviations from the average. The deviation comes from
        /// StdDeviation, which measures spread about CalculateShiftedMovingAverage whatever AvgType
        /// chooses for the middle line. Bars before AvgPeriod - 1 stay zero. Example: average 100,
        /// deviation 2 and StdDev 2 give 104, 96 and 100.
        /// </summary>
        internal static float[][] CalculateBollingerBand(byte AvgType, int AvgPeriod, float StdDev, float[] PriceLine)
        {
            float[][] BollingerBandLine = new float[Constants.THREE][];
            float[] AverageArray = new float[PriceLine.Length];
            float[] StdDevArray = new float[PriceLine.Length];
            BollingerBandLine[0] = new float[PriceLine.Length];
            BollingerBandLine[1] = new float[PriceLine.Length];
            BollingerBandLine[2] = new float[PriceLine.Length];
            AverageArray = Studies.CalculateAvg(AvgPeriod, AvgType, Constants.ZERO, PriceLine, Constants.DECIMAL_PLACE_TWO);
            StdDevArray = Studies.StdDeviation(AvgPeriod, PriceLine);
            for (int tempData = AvgPeriod - 1; tempData < PriceLine.Length; tempData++)
            {
                BollingerBandLine[Constants.ZERO][tempData] = AverageArray[tempData] + (StdDev * StdDevArray[tempData]);
                // The lower band is floored at zero, so a wide band over low prices reads 0 rather
                // than a negative value.
                BollingerBandLine[Constants.ONE][tempData] = Convert.ToSingle(Math.Max(Constants.ZERO, AverageArray[tempData] - (StdDev * StdDevArray[tempData])));
                BollingerBandLine[Constants.TWO][tempData] = AverageArray[tempData];
            }
            return (BollingerBandLine);
        }

        /// <summary>
        /// Places each price within its Bollinger bands: 0 at the lower band, 1 at the upper band,
        /// and outside that range beyond them. Example: price 102 between 96 and 104 gives 6 / 8 =
        /// 0.75.
        /// </summary>
        internal static float[] CalculateBandPercentage(byte AvgType, int AvgPeriod, float StdDev, float[] PriceLine)
        {
            float[][] BollingerBandLines = new float[Constants.THREE][];
            float[] BandPercentArray = new float[PriceLine.Length];
            BollingerBandLines = Studies.CalculateBollingerBand(AvgType, AvgPeriod, StdDev, PriceLine);
            for (int tempData = 0; tempData < PriceLine.Length; tempData++)
            {
                // Before the bands start, both bands are 0, and a zero band width is shown as NaN
                // there. A price of 0 against nonzero bands gives a negative value.
                BandPercentArray[tempData] = (PriceLine[tempData] - BollingerBandLines[1][tempData]) / (BollingerBandLines[0][tempData] - BollingerBandLines[1][tempData]);
                if (BollingerBandLines[0][tempData] == BollingerBandLines[1][tempData])
                    BandPercentArray[tempData] = float.NaN;
            }
            return BandPercentArray;
        }

        /// <summary>
        /// Rolling channel over the Bars bars ending at each bar: index 0 holds the highest high
        /// and index 1 the lowest low, and the first Bars - 1 entries are zero. The high starts at
        /// 0, so a window of only negative highs gives 0. The low treats 0 as unset, so a zero low
        /// is replaced by the next low in the window and counts only when it belongs to the
        /// window's last bar.
        /// </summary>
        internal static float[][] CalculateHighLowBand(int Bars, float[] HighLine, float[] LowLine)
        {
            float[][] BandLine = new float[Constants.TWO][];
            BandLine[0] = new float[HighLine.Length];
            BandLine[1] = new float[HighLine.Length];
            float iMaxHigh, iMinLow;
            for (int ibars = Bars - 1; ibars < HighLine.Length; ibars++)
            {
                iMaxHigh = 0.0F;
                iMinLow = 0.0f;
                for (int temp = ibars - Bars + 1; temp <= ibars; temp++)
                {
                    if (HighLine[temp] > iMaxHigh)
                        iMaxHigh = HighLine[temp];
                    if ((LowLine[temp] < iMinLow) || (iMinLow == 0))
                        iMinLow = LowLine[temp];
                }
                BandLine[0][ibars] = iMaxHigh;
                BandLine[1][ibars] = iMinLow;
            }
            return BandLine;
        }

        /// <summary>
        /// Keltner-style channel: index 0 is the average of the closes, index 1 is that average
        /// plus factor times the ATR from CalculateATR, and index 2 is the average minus it.
        /// Example: average 20, ATR 1.5 and factor 2 give 23 and 17.
        /// </summary>
        internal static float[][] CalculateKeltnerChannel(byte avgType, int avgPeriod, int atrBars, int factor, float[] closeLine, float[] highLine, float[] lowLine)
        {
            float[][] keltnerLine = new float[Constants.THREE][];
            keltnerLine[0] = new float[closeLine.Length];
            keltnerLine[1] = new float[closeLine.Length];
            keltnerLine[2] = new float[closeLine.Length];

            float[] movAvg = CalculateAvg(avgPeriod, avgType, Constants.ZERO, closeLine, Constants.DECIMAL_PLACE_TWO);
            float[] atr = CalculateATR(atrBars, highLine, lowLine, closeLine);
            for (int iBar = Constants.ZERO; iBar < closeLine.Length; iBar++)
            {
                keltnerLine[0][iBar] = movAvg[iBar];
                keltnerLine[1][iBar] = (keltnerLine[0][iBar] + (factor * atr[iBar]));
                keltnerLine[2][iBar] = (keltnerLine[0][iBar] - (factor * atr[iBar]));
                // Upper and lower become NaN when the lower line would go negative or the average
                // or upper line is zero, which includes bars where the average is still zero; the
                // middle line keeps its value.
                if (keltnerLine[2][iBar] < 0 || keltnerLine[1][iBar] == 0 || keltnerLine[0][iBar] == 0)
                {
                    keltnerLine[2][iBar] = float.NaN;
                    keltnerLine[1][iBar] = float.NaN;
                }
            }
            return keltnerLine;
        }

        /// <summary>
        /// Projects a least-squares line one bar ahead over a window of Multiplier bars and wraps
        /// it in bands of Multiplier standard deviations over AvgPeriod bars. Index 0 is the
        /// projection, 1 the upper band and 2 the lower band. Multiplier is truncated to an integer
        /// for the window length, while the formulas and the band width use its float value.
        /// </summary>
        internal static float[][] CalculateLinearRegression(int AvgPeriod, float Multiplier, float[] PriceLine)
        {
            float Sx = Constants.ZERO;
            float Sy = Constants.ZERO;
            float Sxy = Constants.ZERO;
            float Sx2 = Constants.ZERO;
            float Sy2 = Constants.ZERO;
            float _Den;
            float _Value;
            float _Slope;

            float[][] LinearRegressionLine = new float[Constants.THREE][];
            LinearRegressionLine[Constants.ZERO] = new float[PriceLine.Length];
            LinearRegressionLine[Constants.ONE] = new float[PriceLine.Length];
            LinearRegressionLine[Constants.TWO] = new float[PriceLine.Length];
            float[] stdDevLine = new float[PriceLine.Length];

            for (int iBars = (int)Multiplier - 1; iBars < PriceLine.Length; iBars++)
            {
                Sx = Constants.ZERO;
                Sy = Constants.ZERO;
                Sxy = Constants.ZERO;
                Sx2 = Constants.ZERO;
                Sy2 = Constants.ZERO;
                // x is the distance back from the current bar: 0 for the current bar, up to
                // Multiplier - 1 for the oldest. A rising price therefore gives a negative slope.
                for (int iPeriod = (int)Multiplier - 1; iPeriod >= Constants.ZERO; iPeriod--)
                {
                    Sx = Sx + iPeriod;
                    Sy = Sy + PriceLine[iBars - iPeriod];
                    Sxy = Sxy + (iPeriod * PriceLine[iBars - iPeriod]);
                    Sx2 = Sx2 + (iPeriod * iPeriod);
                    Sy2 = Sy2 + (PriceLine[iBars - iPeriod] * PriceLine[iBars - iPeriod]);
                }
                _Den = (Multiplier * Sx2) - (Sx * Sx);
                _Slope = ((Multiplier * Sxy) - (Sx * Sy)) / _Den;
                _Den = Multiplier;
                _Value = ((Sy / _Den) + (_Slope * Sx / _Den));

                // _Value is the mean price plus the slope times mean x, and subtracting slope ×
                // Multiplier gives the fitted value at x = -1, one bar past the current one.
                // Example: prices 1, 2, 3 with Multiplier 3 give Sx 3, Sy 6, Sxy 4, Sx2 5, slope
                // -1, _Value 1 and a projection of 4.
                LinearRegressionLine[0][iBars] = _Value - (_Slope * Multiplier);
            }
            // The bands use AvgPeriod as the deviation window. Before the regression window fills,
            // index 0 is zero and the bands sit at plus and minus the deviation times Multiplier.
            stdDevLine = Studies.StdDeviation(AvgPeriod, PriceLine);
            for (int iBars = 0; iBars < PriceLine.Length; iBars++)
            {
                LinearRegressionLine[1][iBars] = LinearRegressionLine[0][iBars] + (stdDevLine[iBars] * Multiplier);
                LinearRegressionLine[2][iBars] = LinearRegressionLine[0][iBars] - (stdDevLine[iBars] * Multiplier);
            }
            return LinearRegressionLine;
        }

        /// <summary>
        /// Running mean from the first element: each entry is the sum so far divided by the count.
        /// Example: 2, 4, 6 give 2, 3, 4. The input must hold at least one element, since index 0
        /// is read first.
        /// </summary>
        internal static float[] CalculateCummAvgOfLine(float[] InputDataArray)
        {
            float Summation = Constants.ZERO;
            float[] _PriceLine = new float[InputDataArray.Length];
            Summation = InputDataArray[Constants.ZERO];
            _PriceLine[Constants.ZERO] = Summation;
            for (int ibars = Constants.ONE; ibars < InputDataArray.Length; ibars++)
            {
                Summation = Summation + InputDataArray[ibars];
                _PriceLine[ibars] = (Summation / (ibars + Constants.ONE));
            }
            return _PriceLine;
        }

        /// <summary>
        /// Elementwise absolute value into a new array of the same length.
        /// </summary>
        internal static float[] CalculateLineAbsolute(float[] InputDataArray)
        {
            float[] _PriceLine = new float[InputDataArray.Length];
            for (int ibars = 0; ibars < InputDataArray.Length; ibars++)
                _PriceLine[ibars] = Math.Abs(InputDataArray[ibars]);
            return _PriceLine;
        }

        /// <summary>
        /// Adds the integer Factor to every element; zero entries become Factor too, so a zero
        /// no-value marker is not kept.
        /// </summary>
        internal static float[] CalculateLineAddition(int Factor, float[] PriceLine)
        {
            float[] ResultArray = new float[PriceLine.Length];
            for (int i = 0; i < PriceLine.Length; i++)
                ResultArray[i] = PriceLine[i] + Factor;
            return ResultArray;
        }

        /// <summary>
        /// Raises each element to Factor1 / Factor2 taken as integer division. Factors 3 and 2 give
        /// exponent 1; factors 1 and 2 give exponent 0, which turns every value into 1. A Factor2
        /// of zero throws DivideByZeroException.
        /// </summary>
        internal static float[] CalculateLineRaiseTo(int Factor1, int Factor2, float[] PriceLine)
        {
            float[] ResultArray = new float[PriceLine.Length];

            int exp = Factor1 / Factor2;
            for (int i = 0; i < PriceLine.Length; i++)
            {
                ResultArray[i] = (float)Math.Pow(PriceLine[i], exp);
            }

            return ResultArray;
        }

        /// <summary>
        /// Subtracts the integer Factor from every element, zero entries included.
        /// </summary>
        internal static float[] CalculateLineSubtraction(int Factor, float[] PriceLine)
        {
            float[] ResultArray = new float[PriceLine.Length];

            for (int i = 0; i < PriceLine.Length; i++)
            {
                ResultArray[i] = PriceLine[i] - Factor;
            }

            return ResultArray;
        }

        /// <summary>
        /// Elementwise product sized by the first line; the second line must be at least as long.
        /// </summary>
        internal static float[] CalculateMulOfTwoLines(float[] PriceLine1, float[] PriceLine2)
        {
            int i;
            float[] ResultArray;

            ResultArray = new float[PriceLine1.Length];
            for (i = 0; i < PriceLine1.Length; i++)
                ResultArray[i] = PriceLine1[i] * PriceLine2[i];
            return (ResultArray);
        }

        /// <summary>
        /// Smallest nonzero value after skipping SkipPos elements. If none remain, Enumerable.Min
        /// throws InvalidOperationException, and a NaN among them makes the result NaN.
        /// </summary>
        internal static float CalculateMin(float[] InArray, int SkipPos)
        {
            return InArray.Skip(SkipPos).AsEnumerable<float>().Where<float>(x => x != 0).Min();
        }

        /// <summary>
        /// Largest nonzero value after skipping SkipPos elements; an empty remainder throws
        /// InvalidOperationException.
        /// </summary>
        internal static float CalculateMax(float[] InArray, int SkipPos)
        {
            return InArray.Skip(SkipPos).AsEnumerable<float>().Where<float>(x => x != 0).Max();
        }

        /// <summary>
        /// Rebases the line to 100. Performance 0 divides by the first value, 1 by the last value,
        /// 2 by the largest nonzero value, and any other number by the smallest nonzero value.
        /// Example: base 50 turns 55 into 110. A zero first or last value used as the base gives
        /// infinities or NaN from float division.
        /// </summary>
        internal static float[] CalculateLinePerformance(int Performance, float[] PriceLine)
        {
            float[] ResultArray = new float[PriceLine.Length];
            float BaseValue;

            if (Performance == 0)
            {
                BaseValue = PriceLine[0];
            }
            else if (Performance == 1)
            {
                BaseValue = PriceLine[PriceLine.Length - 1];
            }
            else if (Performance == 2)
            {
                BaseValue = Studies.CalculateMax(PriceLine, 0);
            }
            else
            {
                BaseValue = Studies.CalculateMin(PriceLine, 0);
            }

            for (int i = 0; i < PriceLine.Length; i++)
            {
                ResultArray[i] = (float)(100 * PriceLine[i] / BaseValue);
            }

            return (ResultArray);
        }

        /// <summary>
        /// Weighted sum of two lines bar by bar: weights 0.5 and 2 on values 10 and 3 give 11. The
        /// length comes from the first line.
        /// </summary>
        internal static float[] CalculateCompositeLine(float[] PriceLine1, float Factor1, float[] PriceLine2, float Factor2)
        {
            int i;
            float[] ResultArray;


            ResultArray = new float[PriceLine1.Length];
            for (i = 0; i < PriceLine1.Length; i++)
                ResultArray[i] = (PriceLine1[i] * Factor1) + (PriceLine2[i] * Factor2);
            return (ResultArray);
        }

        /// <summary>
        /// Takes Factor percent of each value: 80 at Factor 25 gives 20.
        /// </summary>
        internal static float[] CalculatePrcntOfLine(int Factor, float[] PriceLine)
        {
            int i;
            float[] ResultArray;

            ResultArray = new float[PriceLine.Length];
            for (i = 0; i < PriceLine.Length; i++)
                ResultArray[i] = (PriceLine[i] * Factor) / 100;
            return (ResultArray);
        }

        /// <summary>
        /// Copies both lines into a new two-line result, with the first line at index 0. Both
        /// copies use PriceLine1's length, so PriceLine2 must be at least that long.
        /// </summary>
        internal static float[][] CalculateTwoLines(float[] PriceLine1, float[] PriceLine2)
        {
            int i;
            float[][] ResultArray;

            ResultArray = new float[2][];
            ResultArray[Constants.ZERO] = new float[PriceLine1.Length];
            ResultArray[Constants.ONE] = new float[PriceLine1.Length];

            for (i = 0; i < PriceLine1.Length; i++)
            {
                ResultArray[Constants.ZERO][i] = PriceLine1[i];
                ResultArray[Constants.ONE][i] = PriceLine2[i];
            }
            return (ResultArray);
        }

        internal static float[] CalculateSumof10(int Count, float[][] PriceLine)
        {
            float[] TempArray = new float[PriceLine[0].Length];
            for (int i = 0; i < PriceLine[0].Length; i++)
            {
                for (int j = 0; j < Count; j++)
                    TempArray[i] += PriceLine[j][i];
            }
            return TempArray;
        }
        internal static float[][] CalculateLevelLines(int Count, float[] Level, float[] PriceLine)
        {
            float[][] TempLine = new float[Count][];
            for (int j = 0; j < Count; j++)
                TempLine[j] = new float[PriceLine.Length];
            for (int i = 0; i < PriceLine.Length; i++)
            {
                for (int j = 0; j < Count; j++)
                {
                    TempLine[0][i] = Level[0];
                    TempLine[1][i] = Level[1];
                    TempLine[2][i] = Level[2];
                    TempLine[3][i] = Level[3];
                    TempLine[4][i] = Level[4];
                    TempLine[5][i] = Level[5];
                }
            }
            return TempLine;
        }
        /// <summary>
        /// Per-bar maximum over the first Count lines, starting from zero, so a bar whose values
        /// are all negative gets 0.
        /// </summary>
        internal static float[] CalculateMaxof10(int Count, float[][] Priceline)
        {
            float[] TempArray = new float[Priceline[0].Length];
            for (int i = 0; i < Priceline[0].Length; i++)
            {
                for (int j = 0; j < Count; j++)
                {
                    if (TempArray[i] < Priceline[j][i])
                        TempArray[i] = Priceline[j][i];
                }
            }
            return TempArray;
        }

        /// <summary>
        /// Per-bar minimum over the first Count lines, with 0 treated as unset: a zero is replaced
        /// by the next line's value and is kept only when it comes from the last line.
        /// </summary>
        internal static float[] CalculateMinof10(int Count, float[][] Priceline)
        {
            float[] TempArray = new float[Priceline[0].Length];
            for (int i = 0; i < Priceline[0].Length; i++)
            {
                for (int j = 0; j < Count; j++)
                {
                    if ((TempArray[i] > Priceline[j][i]) || (TempArray[i] == 0.0f))
                        TempArray[i] = Priceline[j][i];
                }
            }
            return TempArray;
        }

        /// <summary>
        /// Counts rises within the Bars bars ending at each bar, each compared with the bar before
        /// it. The scan starts at index Bars so the first comparison has a previous bar. The result
        /// is written only when the count grows, so a window with no rises stays zero. Example:
        /// Bars 3 and prices 1, 2, 1, 3 give 2 at index 3.
        /// </summary>
        internal static float[] CalculateRangeUpCount(int Bars, float[] PriceLine)
        {
            float[] ResultArray = new float[PriceLine.Length];
            int count, ibars, temp;
            count = 0;
            for (ibars = Bars; ibars < PriceLine.Length; ibars++)
            {
                count = 0;
                for (temp = ibars - Bars + 1; temp <= ibars; temp++)
                {
                    if (PriceLine[temp] > PriceLine[temp - 1])
                    {
                        count++;
                        ResultArray[ibars] = count;
                    }
                }
            }
            return (ResultArray);
        }

        /// <summary>
        /// Mirror of the up count for falls. Example: Bars 2 and prices 3, 2, 1 give 2 at index 2.
        /// </summary>
        internal static float[] CalculateRangeDownCount(int Bars, float[] PriceLine)
        {
            float[] ResultArray = new float[PriceLine.Length];
            int count, ibars, temp;
            count = 0;
            for (ibars = Bars; ibars < PriceLine.Length; ibars++)
            {
                count = 0;
                for (temp = ibars - Bars + 1; temp <= ibars; temp++)
                {
                    if (PriceLine[temp] < PriceLine[temp - 1])
                    {
                        count++;
                        ResultArray[ibars] = count;
                    }
                }
            }
            return ResultArray;
        }

        /// <summary>
        /// Percent of each price above the lowest value from CalculateRangeLowest. It walks the
        /// Period entries ending at the bar and keeps the result for the latest nonzero low among
        /// them. Example: price 110 against a low of 100 gives 10. Entries before Period - 1, and
        /// bars whose window lows are all zero, stay zero.
        /// </summary>
        internal static float[] CalculateRangePrcntUpLow(int Period, int IncludeCurrentBar, float[] PriceLine)
        {
            float[] TempLine = new float[PriceLine.Length];
            float[] LowLine;
            LowLine = CalculateRangeLowest(Period, IncludeCurrentBar, PriceLine);
            for (int i = Period - 1; i < PriceLine.Length; i++)
            {
                for (int j = i - Period + 1; j <= i; j++)
                {
                    if (LowLine[j] != 0)
                        TempLine[i] = (((PriceLine[i] - LowLine[j]) * 100.0f) / LowLine[j]);
                }
            }
            return TempLine;
        }

        /// <summary>
        /// Same pattern against CalculateRangeHighest, giving each price's percent distance from
        /// the high: price 90 against a high of 100 gives -10.
        /// </summary>
        internal static float[] CalculateRangePrcntDownHigh(int Period, int IncludeCurrentBar, float[] PriceLine)
        {
            float[] TempLine = new float[PriceLine.Length];
            float[] HighLine;
            HighLine = CalculateRangeHighest(Period, IncludeCurrentBar, PriceLine);
            for (int i = Period - 1; i < PriceLine.Length; i++)
            {
                for (int j = i - Period + 1; j <= i; j++)
                {
                    if (HighLine[j] != 0)
                        TempLine[i] = (((PriceLine[i] - HighLine[j]) * 100.0f) / HighLine[j]);
                }
            }
            return TempLine;
        }
    }
}
