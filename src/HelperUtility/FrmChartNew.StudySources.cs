/*
 * Computes study series for the chart form bar by bar, from its price arrays and from other
 * studies' results, and selects which arrays feed those computations. Results go to
 * StudyArrRec[study].StudyArr2[slot].Data, and the code reads each helper's result (CalculateSMA,
 * CalculateEMA and others) back from that same slot, so every intermediate is copied to a local
 * array before the next helper call. Study codes of 4 or more address StudyArrRec at the code
 * minus 4; other codes pick PriceLevels, VolumeLevels, IndicatorValues or SmoothedValues.
 * Selectors return these arrays by reference, not as copies.
 */
using WeifenLuo.WinFormsUI.Docking;

using System;
using System.Linq;

namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Combines Data1 and Data2 over KSlow bars. For each averaging length k from 1 to KSlow it
        /// multiplies the two series' deviations from their k-bar SMA, then averages those KSlow
        /// products per bar. It divides that average by the product of the two 'S' results of the
        /// five-argument CalculateStandardDeviation and takes the square root. Both inputs must
        /// hold at least FNextRHSBarTick + 1 values. Example for one bar: products summing to 12
        /// with KSlow 3 average to 4, and 'S' values 2 and 8 multiply to 16, so the result is
        /// sqrt(4 / 16) = 0.5.
        /// </summary>
        void CalculateStandardDeviation(int Studyindex, int StudyArrIndex, float[] Data1, float[] Data2)
        {
            // Needs more than KSlow bars: with FNextRHSBarTick 4 and KSlow 5 it returns at once
            // and leaves the output slot as it was.
            if (FNextRHSBarTick < this.Studies[Studyindex].Stoch.KSlow) return;

            // Count of bars processed, covering indexes 0 to FNextRHSBarTick.
            int nLast = FNextRHSBarTick + 1;
            int j = 0;

            float[] MaxHighLowdiff, Minlowhighdiff;

            //如果单位了vector或matrix类型，需要创建实例
            float[][] X = new float[this.Studies[Studyindex].Stoch.KSlow][];
            // One row per averaging length k, filled in the loop below; after that loop X holds
            // the deviation products used for the result.
            float[][] Y = new float[this.Studies[Studyindex].Stoch.KSlow][];

            // Fresh output slot. Every helper call below writes its result here, which is why each
            // result is copied out straight after the call.
            StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data = new float[DataArray.Length];
            MaxHighLowdiff = new float[DataArray.Length];
            Minlowhighdiff = new float[DataArray.Length];

            // Data1's 'S' result is kept in MaxHighLowdiff before the next call replaces the slot
            // contents.
            CalculateStandardDeviation(Studyindex, StudyArrIndex, Data1, this.Studies[Studyindex].Stoch.KSlow, 'S');
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, MaxHighLowdiff, MaxHighLowdiff.Length);

            // Data2's 'S' result goes to Minlowhighdiff; its first non-zero bar later decides
            // where the output starts.
            CalculateStandardDeviation(Studyindex, StudyArrIndex, Data2, this.Studies[Studyindex].Stoch.KSlow, 'S');
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, Minlowhighdiff, Minlowhighdiff.Length);

            // k runs from 1 to KSlow inclusive, so with KSlow 3 the SMA lengths are 1, 2 and 3 and
            // rows 0 to 2 are filled.
            for (int k = 1; k <= this.Studies[Studyindex].Stoch.KSlow; k++)
            {
                X[k - 1] = new float[DataArray.Length];
                Y[k - 1] = new float[DataArray.Length];

                // Each k-bar SMA is read back from the shared slot into its row before the next
                // call overwrites the slot.
                CalculateSMA(Studyindex, StudyArrIndex, k, 0, Data1);
                Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, X[k - 1], X[k - 1].Length);
                CalculateSMA(Studyindex, StudyArrIndex, k, 0, Data2);
                Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, Y[k - 1], X[k - 1].Length);

                // Turns each SMA row into the bar's deviation from its k-bar SMA and stores the
                // product of the two deviations in X. For example, Data1 10 with SMA 8 and Data2 5
                // with SMA 6 give 2 × −1 = −2.
                for (int i = 0; i < nLast; i++)
                {
                    X[k - 1][i] = Data1[i] - X[k - 1][i];
                    Y[k - 1][i] = Data2[i] - Y[k - 1][i];
                    X[k - 1][i] = X[k - 1][i] * Y[k - 1][i];
                }
            }

            // Bars before the first non-zero Data2 'S' value are skipped. If every value is zero,
            // FindIndex returns -1 and no bar is computed.
            var index = Minlowhighdiff.ToList().FindIndex(o => o != 0);
            if (index < 0) index = nLast;
            for (int i = index; i < nLast; i++)
            {
                // MaxHighLowdiff now holds the product of the two 'S' values, the divisor under
                // the square root.
                MaxHighLowdiff[i] = MaxHighLowdiff[i] * Minlowhighdiff[i];
                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 0;
                for (j = 0; j < this.Studies[Studyindex].Stoch.KSlow; j++)
                {
                    // This accumulates from zero, not from what the last CalculateSMA call left.
                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] += X[j][i];
                }
                // The divisor is KSlow, the number of summed terms.
                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] / this.Studies[Studyindex].Stoch.KSlow;
                // A negative quotient gives NaN from Math.Sqrt, and a zero divisor gives infinity
                // or NaN; either value is stored as is.
                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = (float)Math.Sqrt(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] / MaxHighLowdiff[i]);
            }
        }

        /// <summary>
        /// Builds two step lines: slot StudyArrIndex holds the latest swing high from Data1 and
        /// slot StudyArrIndex + 1 the latest swing low from Data2. Each line is carried forward
        /// unchanged until a new qualifying bar appears. A bar qualifies by comparison with the bar
        /// before it and up to three bars after it, so the last two or three bars cannot qualify
        /// and only carry the previous value. Bar 0 is never visited and stays 0. Data2 must be at
        /// least as long as Data1.
        /// </summary>
        void CalculateFractals(int Studyindex, int StudyArrIndex, float[] Data1, float[] Data2)
        {
            StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data = new float[Data1.Length];
            StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data = new float[Data1.Length];

            float max, min, max1, max2, max3, max4, max5, min1, min2, min3, min4, min5;

            for (int i = 1; i < Data1.Length; i++)
            {
                // Resetting per bar stops a look-ahead value from the previous bar surviving when
                // the bar ahead does not exist.
                max = 0;
                min = 0;
                max1 = 0;
                max2 = 0;
                max3 = 0;
                max4 = 0;
                max5 = 0;
                min1 = 0;
                min2 = 0;
                min3 = 0;
                min4 = 0;
                min5 = 0;

                max1 = Data1[i - 1];
                max2 = Data1[i];

                // Look-ahead values are read only when that bar exists. The length checks in the
                // conditions below also require those bars, so a 0 placeholder never decides a
                // high.
                if (Data1.Length > i + 1)
                {
                    max3 = Data1[i + 1];
                }

                if (Data1.Length > i + 2)
                {
                    max4 = Data1[i + 2];
                }

                if (Data1.Length > i + 3)
                {
                    max5 = Data1[i + 3];
                }

                // First rule: the current high is below the previous line value but not below the
                // bar before it or the next two bars, so the line steps down to it. Example: Data1
                // 5, 7, 9, 8, 6, 4 gives 0 at bars 0 and 1 and 9 at bar 2 through the second rule,
                // since 9 ≥ 7, 8, 6, 4; bar 3 then carries 9.
                if (StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i - 1] > max2 && max2 >= max1 && Data1.Length > i + 1 && max2 >= max3 && Data1.Length > i + 2 && max2 >= max4)
                {
                    max = max2;
                }
                else if (StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i - 1] < max2 && max2 >= max1 && Data1.Length > i + 1 && max2 >= max3 && Data1.Length > i + 2 && max2 >= max4 && Data1.Length > i + 3 && max2 >= max5)
                {
                    max = max2;
                }
                else
                {
                    // Otherwise the line keeps its previous value.
                    max = StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i - 1];
                }

                min1 = Data2[i - 1];
                min2 = Data2[i];

                if (Data2.Length > i + 1)
                {
                    min3 = Data2[i + 1];
                }

                if (Data2.Length > i + 2)
                {
                    min4 = Data2[i + 2];
                }

                if (Data2.Length > i + 3)
                {
                    min5 = Data2[i + 3];
                }

                // The low line has a single rule: the current low is not above the bar before it
                // or any of the next three bars. There is no comparison with the previous line
                // value.
                if (min2 <= min1 && Data2.Length > i + 1 && min2 <= min3 && Data2.Length > i + 2 && min2 <= min4 && Data2.Length > i + 3 && min2 <= min5)
                {
                    min = min2;
                }
                else
                {
                    // With no qualifying low, the previous low line value carries forward.
                    min = StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i - 1];
                }

                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = max;
                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = min;
            }
        }

        /// <summary>
        /// Grades each bar's Data2 value against the average of the 125 bars before it, writing 1
        /// to 5 into slot StudyArrIndex. Bars 0 to 124 stay 0, and a series of 125 values or fewer
        /// gets no grades at all. The window is kept as a running sum: each step subtracts the
        /// oldest value and adds the newest instead of re-summing.
        /// </summary>
        void ClassifyRelativeVolume(int Studyindex, int StudyArrIndex, long[] Data2)
        {
            int m = 125;
            int ix = 0;
            int lp = m - 1;
            long sum = 0;
            float bar = 0;
            float sv = 0;
            long[] Data2b = new long[m];

            StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data = new float[Data2.Length];

            // Starting at bar m guarantees a full window of m earlier bars.
            for (int i = m; i < Data2.Length; i++)
            {
                if (i == m)
                {
                    // At the first graded bar the window is bars 0 to m − 1, summed once from this
                    // copy; Data2b serves only this first sum.
                    Array.Copy(Data2, 0, Data2b, 0, m);
                    sum = Data2b.Sum();
                }
                else
                {
                    // ix and lp trail i by m and by 1, so for bar i the window is bars i − m to i
                    // − 1. At bar 126, Data2[0] leaves and Data2[125] joins.
                    sum = sum - Data2[ix - 1];
                    sum = sum + Data2[lp];
                }
                ix++;
                lp++;

                // sum / m is integer division on long before the conversion to float, so a sum of
                // 1249 gives 9, not 9.992.
                bar = sum / m;
                // Ratio of this bar to the window average: an average of 2000 and a value of 5000
                // give 2.5, graded 2 below. A zero average makes the float division give infinity,
                // graded 5, or NaN for a zero value, left at 0.
                sv = Data2[i] / bar;

                // Ratios at or below 1, and any ratio outside the listed ranges, keep the 0 set at
                // allocation.
                if (sv > 1 && sv <= 1.99)
                {
                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 1;
                }
                else if (sv > 2 && sv <= 2.99)
                {
                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 2;
                }
                else if (sv > 3 && sv <= 3.99)
                {
                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 3;
                }
                else if (sv > 4 && sv <= 4.99)
                {
                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 4;
                }
                else if (sv > 5)
                {
                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 5;
                }
            }
        }

        /// <summary>
        /// For each bar, scans back for the nearest earlier bar with a higher high (slot
        /// StudyArrIndex) and the nearest with a lower low (slot StudyArrIndex + 1), and grades how
        /// long ago it was. Grades: 0 under 3 months, then 6, 7 and 8 for the next three-month
        /// steps, 9 for 1–4 years, 10 for 5–9 years, and 11 for 10 years or for a scan passing the
        /// 11-year cutoff. Bar 0, bars without such an earlier bar, and all bars when FChartPeriod
        /// is 'I' stay 0.
        /// </summary>
        void ClassifyBarAges(int Studyindex, int StudyArrIndex, float[] Data1, float[] Data2, int[] DSDate)
        {
            DateTime P_InX1;
            double P_InX2;
            float FLSH_high;
            float FLSH_low;
            int P_months;
            int P_years;
            DateTime P_firstdate;
            bool flag = false;
            bool flag2 = false;

            StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data = new float[Data1.Length];
            StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data = new float[Data2.Length];
            for (int i = 1; i < DSDate.Length; i++)
            {
                // Under period '7', DSDate values go through IntellectExtensions.ToDateTime. The
                // cutoff P_InX2 is the bar's date minus 11 years, kept as an OLE Automation date
                // for comparison with earlier bars.
                if (FChartPeriod == '7')
                {
                    P_InX1 = (IntellectExtensions.ToDateTime(DSDate[i])).Date;
                    P_InX2 = P_InX1.AddYears(-11).ToOADate();
                }
                else if (FChartPeriod == 'I')
                {
                    continue;
                }
                else
                {
                    // DateTime.FromOADate on an int value yields whole days, so these dates have
                    // no time part.
                    P_InX1 = DateTime.FromOADate(DSDate[i]);
                    P_InX2 = P_InX1.AddYears(-11).ToOADate();
                }
                FLSH_high = Data1[i];
                FLSH_low = Data2[i];
                flag = false;
                flag2 = false;

                for (int j = i - 1; j >= 0; j--)
                {
                    // The earlier bar's date is converted the same way as the current bar's, so it
                    // compares with P_InX2 in OLE Automation days.
                    if ((FChartPeriod == '7' ? IntellectExtensions.ToDateTime(DSDate[j]).Date.ToOADate() : DSDate[j]) < P_InX2)
                    {
                        // Crossing the cutoff at bar 0 ends the scan without grading, leaving any
                        // unresolved slot at 0.
                        if (j <= 0)
                        {
                            break;
                        }
                        // Crossing the cutoff at a later bar grades whichever search is still open
                        // as 11. flag2 is checked after the high is set, so an already-graded low
                        // is not overwritten.
                        if (!flag)
                        {
                            StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 11;
                            flag = true;
                        }
                        if (flag2) break;

                        StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = 11;
                        flag2 = true;
                        break;
                    }
                    else
                    {

                        // Only the nearest higher high counts, because flag stops later bars from
                        // regrading it. Example: if DateDifference reports 0 years and 4 months to
                        // that bar, the high slot gets 6.
                        if (!flag && Data1[j] > FLSH_high)
                        {
                            if (FChartPeriod == '7')
                            {
                                P_firstdate = (IntellectExtensions.ToDateTime(DSDate[j])).Date;
                            }
                            else if (FChartPeriod == 'I')
                            {
                                break;
                            }
                            else
                            {
                                P_firstdate = DateTime.FromOADate(DSDate[j]);
                            }
                            DateDifference VarTim = new DateDifference(P_InX1, P_firstdate);
                            P_months = VarTim.Months;
                            P_years = VarTim.Years;


                            // A difference that fits none of these ranges, such as 0 years with 12
                            // or more months, leaves flag false, so the scan continues to older
                            // bars.
                            if (P_years <= 0)
                            {
                                if (P_months < 3)
                                {
                                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 0;
                                    flag = true;
                                }
                                else if (P_months >= 3 && P_months < 6)
                                {
                                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 6;
                                    flag = true;
                                }
                                else if (P_months >= 6 && P_months < 9)
                                {
                                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 7;
                                    flag = true;
                                }
                                else if (P_months >= 9 && P_months < 12)
                                {
                                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 8;
                                    flag = true;
                                }
                            }
                            else if (P_years >= 1 && P_years < 5)
                            {
                                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 9;
                                flag = true;
                            }
                            else if (P_years >= 5 && P_years < 10)
                            {
                                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 10;
                                flag = true;
                            }
                            else if (P_years >= 10 && P_years < 11)
                            {
                                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 11;
                                flag = true;
                            }
                        }
                        // Same search and grading for the low, using a strictly lower Data2 value
                        // and the second output slot.
                        if (!flag2 && Data2[j] < FLSH_low)
                        {
                            if (FChartPeriod == '7')
                            {
                                P_firstdate = (IntellectExtensions.ToDateTime(DSDate[j])).Date;
                            }
                            else if (FChartPeriod == 'I')
                            {
                                break;
                            }
                            else
                            {
                                P_firstdate = DateTime.FromOADate(DSDate[j]);
                            }
                            DateDifference VarTim = new DateDifference(P_InX1, P_firstdate);
                            P_months = VarTim.Months;
                            P_years = VarTim.Years;
                            if (P_years <= 0)
                            {
                                if (P_months < 3)
                                {
                                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = 0;
                                    flag2 = true;
                                }
                                else if (P_months >= 3 && P_months < 6)
                                {
                                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = 6;
                                    flag2 = true;
                                }
                                else if (P_months >= 6 && P_months < 9)
                                {
                                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = 7;
                                    flag2 = true;
                                }
                                else if (P_months >= 9 && P_months < 12)
                                {
                                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = 8;
                                    flag2 = true;
                                }
                            }
                            else if (P_years >= 1 && P_years < 5)
                            {
                                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = 9;
                                flag2 = true;
                            }
                            else if (P_years >= 5 && P_years < 10)
                            {
                                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = 10;
                                flag2 = true;
                            }
                            else if (P_years >= 10 && P_years < 11)
                            {
                                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = 11;
                                flag2 = true;
                            }
                        }
                    }
                    // Stops once both the high and the low have been graded.
                    if (flag & flag2)
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a source code to one of the form's series, each code pair sharing a series. For
        /// codes 1 to 8 the field itself is returned, so writing into the result changes that
        /// field. Any other code returns a new zero-filled array of DataArray.Length.
        /// </summary>
        float[] SelectSourceSeries(byte ba)
        {
            float[] result = new float[DataArray.Length];

            switch (ba)
            {
                case 1:
                case 5:
                    result = PriceLevels;
                    break;
                case 2:
                case 6:
                    result = VolumeLevels;
                    break;
                case 3:
                case 7:
                    result = IndicatorValues;
                    break;
                case 4:
                case 8:
                    result = SmoothedValues;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same mapping and the same behaviour as SelectSourceSeries, including returning the field
        /// array itself rather than a separate copy for codes 1 to 8.
        /// </summary>
        float[] SelectSourceSeriesCopy(byte ba)
        {
            float[] result = new float[DataArray.Length];

            switch (ba)
            {
                case 1:
                case 5:
                    result = PriceLevels;
                    break;
                case 2:
                case 6:
                    result = VolumeLevels;
                    break;
                case 3:
                case 7:
                    result = IndicatorValues;
                    break;
                case 4:
                case 8:
                    result = SmoothedValues;
                    break;
                default:
                    break;
            }
            return result;

        }

        /// <summary>
        /// Reads bar barIndex from two studies, offset by 4 into StudyArrRec, and turns each value
        /// above 0 into 1. Values of 0 or below pass through unchanged, so a study reading −3
        /// yields −3. A study with EndPos 1 is read at StudyArrIndex. A study with EndPos 2 uses
        /// slot 0 or 1 chosen by mode, or by pref1/pref2 when mode is 0. Any other EndPos, mode or
        /// pref leaves that result at 0.
        /// </summary>
        void ComputeSignalFlags(int mode, int Studyindex1, byte pref1, int Studyindex2, byte pref2, int barIndex, int StudyArrIndex, out float result1, out float result2)
        {
            // Both outs start at 0 so they are set even when a lookup throws. A failure after
            // result1 is read leaves result1 raw, without the conversion to 1.
            result1 = 0;
            result2 = 0;

            try
            {
                if (StudyArrRec[Studyindex1 - 4].EndPos == 1)
                {
                    result1 = StudyArrRec[Studyindex1 - 4].StudyArr2[StudyArrIndex].Data[barIndex];
                }
                else if (StudyArrRec[Studyindex1 - 4].EndPos == 2)
                {
                    if (mode == 0)
                    {
                        if (pref1 == 0)
                        {
                            result1 = StudyArrRec[Studyindex1 - 4].StudyArr2[0].Data[barIndex];
                        }
                        else if (pref1 == 1)
                        {
                            result1 = StudyArrRec[Studyindex1 - 4].StudyArr2[1].Data[barIndex];
                        }
                    }
                    else if (mode == 1)
                    {
                        result1 = StudyArrRec[Studyindex1 - 4].StudyArr2[1].Data[barIndex];
                    }
                    else if (mode == 2)
                    {
                        result1 = StudyArrRec[Studyindex1 - 4].StudyArr2[0].Data[barIndex];
                    }
                }

                if (StudyArrRec[Studyindex2 - 4].EndPos == 1)
                {
                    result2 = StudyArrRec[Studyindex2 - 4].StudyArr2[StudyArrIndex].Data[barIndex];
                }
                else if (StudyArrRec[Studyindex2 - 4].EndPos == 2)
                {
                    if (mode == 0)
                    {
                        if (pref2 == 0)
                        {
                            result2 = StudyArrRec[Studyindex2 - 4].StudyArr2[0].Data[barIndex];
                        }
                        else if (pref2 == 1)
                        {
                            result2 = StudyArrRec[Studyindex2 - 4].StudyArr2[1].Data[barIndex];
                        }
                    }
                    else if (mode == 1)
                    {
                        result2 = StudyArrRec[Studyindex2 - 4].StudyArr2[1].Data[barIndex];
                    }
                    else if (mode == 2)
                    {
                        result2 = StudyArrRec[Studyindex2 - 4].StudyArr2[0].Data[barIndex];
                    }
                }

                // Each positive result becomes 1 independently; the three branches cover both
                // results, the first only and the second only.
                if (result1 > 0 && result2 > 0)
                {
                    result1 = 1;
                    result2 = 1;
                }
                else if (result1 > 0)
                {
                    result1 = 1;
                }
                else if (result2 > 0)
                {
                    result2 = 1;
                }
            }
            catch (Exception ex)
            {
                // Lookup errors are logged and not rethrown, so callers receive whatever partial
                // results were set.
                ex.Log();
            }
        }

        /// <summary>
        /// Returns the Data arrays of two studies by reference. If both codes are below 4 it
        /// returns null. When one study is passed twice, the slots are taken crosswise: sindex2 for
        /// the first entry and sindex1 for the second. For two different studies each requested
        /// index is flipped: 0 becomes slot 1 when the study has at least two slots, and any other
        /// value becomes slot 0.
        /// </summary>
        float[][] GetStudyPair(int study1, int study2, int sindex1, int sindex2)
        {
            float[][] fArray = new float[2][];
            fArray[0] = new float[DataArray.Length];
            fArray[1] = new float[DataArray.Length];

            if (study1 - 4 < 0 && study2 - 4 < 0)
            {
                return null;
            }

            if (study1 == study2)
            {

                fArray[0] = StudyArrRec[study1 - 4].StudyArr2[sindex2].Data;
                fArray[1] = StudyArrRec[study2 - 4].StudyArr2[sindex1].Data;

                return fArray;
            }

            // Example: a two-slot study with sindex1 0 is read at slot 1 and with sindex1 1 at
            // slot 0; a one-slot study is always read at slot 0.
            if (StudyArrRec[study1 - 4].StudyArr2.Length >= 2 && sindex1 == 0)
                sindex1 = 1;
            else
                sindex1 = 0;

            fArray[0] = StudyArrRec[study1 - 4].StudyArr2[sindex1].Data;

            if (StudyArrRec[study2 - 4].StudyArr2.Length >= 2 && sindex2 == 0)
                sindex2 = 1;
            else
                sindex2 = 0;

            fArray[1] = StudyArrRec[study2 - 4].StudyArr2[sindex2].Data;

            return fArray;
        }

        /// <summary>
        /// Returns references to two study series. The first study is read at sindex1 exactly as
        /// given. The second is read at sindex2, except that a request for slot 1 on a study with
        /// fewer than two slots falls back to slot 0. If both codes are below 4 it returns null.
        /// </summary>
        float[][] GetStudyPairFirstOnly(int study1, int study2, int sindex1, int sindex2)
        {
            float[][] fArray = new float[2][];
            fArray[0] = new float[DataArray.Length];
            fArray[1] = new float[DataArray.Length];

            if (study1 - 4 < 0 && study2 - 4 < 0)
            {
                return null;
            }

            fArray[0] = StudyArrRec[study1 - 4].StudyArr2[sindex1].Data;

            if (StudyArrRec[study2 - 4].StudyArr2.Length < 2 && sindex2 == 1)
                sindex2 = 0;

            fArray[1] = StudyArrRec[study2 - 4].StudyArr2[sindex2].Data;

            return fArray;
        }

        /// <summary>
        /// Reads the first study at sindex1 but reads the second only when that study has at least
        /// two slots. Otherwise the second entry stays a new zero-filled array of DataArray.Length,
        /// even for sindex2 0. There is no check for codes below 4 here.
        /// </summary>
        float[][] GetStudyPairLenient(int study1, int study2, int sindex1, int sindex2)
        {
            float[][] fArray = new float[2][];
            fArray[0] = new float[DataArray.Length];
            fArray[1] = new float[DataArray.Length];

            fArray[0] = StudyArrRec[study1 - 4].StudyArr2[sindex1].Data;

            if (StudyArrRec[study2 - 4].StudyArr2.Length < 2)
                return fArray;

            fArray[1] = StudyArrRec[study2 - 4].StudyArr2[sindex2].Data;

            return fArray;
        }

        /// <summary>
        /// Maps up to ten data-source codes to series references. None, close and OHLC map to null.
        /// Any study code maps to the first slot of the study given in that position. A
        /// failed lookup leaves that entry as a zero-filled array.
        /// </summary>
        float[][] BuildSourceArrays(int study1, int study2, int study3, int study4, int study5, int study6, int study7, int study8, int study9, int study10, ChartRecord[] d)
        {
            // One entry per argument; intArray lets a single loop handle all ten codes in order.
            float[][] fArray = new float[10][];
            int[] intArray = new int[10];

            intArray[0] = study1;
            intArray[1] = study2;
            intArray[2] = study3;
            intArray[3] = study4;
            intArray[4] = study5;
            intArray[5] = study6;
            intArray[6] = study7;
            intArray[7] = study8;
            intArray[8] = study9;
            intArray[9] = study10;

            for (int i = 0; i < 10; i++)
            {
                try
                {
                    // d supplies only the length of this fallback array.
                    fArray[i] = new float[d.Length];
                    int ses = intArray[i];

                    switch (ses)
                    {
                        case (int)TOrionDataSources.odsNone:
                        case (int)TOrionDataSources.odsClosePrice:
                        case (int)TOrionDataSources.odsOHLC:
                            // Callers reading a null entry have no series for that position and
                            // must check before indexing.
                            fArray[i] = null;
                            break;
                        case (int)TOrionDataSources.odsLowPrice:
                            fArray[i] = IndicatorValues;
                            break;
                        case (int)TOrionDataSources.odsHighPrice:
                            fArray[i] = SmoothedValues;
                            break;
                        case (int)TOrionDataSources.odsOpenPrice:
                            fArray[i] = PriceLevels;
                            break;
                        case (int)TOrionDataSources.odsMedianPrice:
                            fArray[i] = VolumeLevels;
                            break;
                        default:
                            fArray[i] = StudyArrRec[ses - 4].StudyArr2[0].Data;
                            break;
                    }
                }
                catch (Exception)
                {
                    continue;
                }
            }

            return fArray;
        }

        /// <summary>
        /// Resolves two data-source codes to series references as BuildSourceArrays does, but with
        /// no exception handling, so a bad study code throws to the caller. odsOHLC is not among
        /// the null cases here and falls to the study lookup at its numeric value minus 4.
        /// </summary>
        float[][] SelectPairSeries(int study1, int study2, ChartRecord[] d)
        {
            float[][] fArray = new float[2][];

            // The switches below replace both arrays in every case; d only sizes them.
            fArray[0] = new float[d.Length];
            fArray[1] = new float[d.Length];

            switch (study1)
            {
                case (int)TOrionDataSources.odsNone:
                case (int)TOrionDataSources.odsClosePrice:
                    fArray[0] = null;
                    break;
                case (int)TOrionDataSources.odsLowPrice:
                    fArray[0] = IndicatorValues;
                    break;
                case (int)TOrionDataSources.odsHighPrice:
                    fArray[0] = SmoothedValues;
                    break;
                case (int)TOrionDataSources.odsOpenPrice:
                    fArray[0] = PriceLevels;
                    break;
                case (int)TOrionDataSources.odsMedianPrice:
                    fArray[0] = VolumeLevels;
                    break;
                default:
                    fArray[0] = StudyArrRec[study1 - 4].StudyArr2[0].Data;
                    break;
            }

            switch (study2)
            {
                case (int)TOrionDataSources.odsNone:
                case (int)TOrionDataSources.odsClosePrice:
                    fArray[1] = null;
                    break;
                case (int)TOrionDataSources.odsLowPrice:
                    fArray[1] = IndicatorValues;
                    break;
                case (int)TOrionDataSources.odsHighPrice:
                    fArray[1] = SmoothedValues;
                    break;
                case (int)TOrionDataSources.odsOpenPrice:
                    fArray[1] = PriceLevels;
                    break;
                case (int)TOrionDataSources.odsMedianPrice:
                    fArray[1] = VolumeLevels;
                    break;
                default:
                    fArray[1] = StudyArrRec[study2 - 4].StudyArr2[0].Data;
                    break;
            }

            return fArray;
        }

        /// <summary>
        /// Uses raw codes instead of TOrionDataSources: 0 selects PriceLevels, 1 VolumeLevels and 2
        /// IndicatorValues. Any other code reads slot 0 of StudyArrRec at the code minus 4, so
        /// study codes start at 4. Returns references, not copies.
        /// </summary>
        float[][] SelectPairSeriesByIndex(int study1, int study2, ChartRecord[] d)
        {
            float[][] fArray = new float[2][];

            fArray[0] = new float[d.Length];
            fArray[1] = new float[d.Length];

            switch (study1)
            {
                case 0:
                    fArray[0] = PriceLevels;
                    break;
                case 1:
                    fArray[0] = VolumeLevels;
                    break;
                case 2:
                    fArray[0] = IndicatorValues;
                    break;
                default:
                    fArray[0] = StudyArrRec[study1 - 4].StudyArr2[0].Data;
                    break;
            }

            switch (study2)
            {
                case 0:
                    fArray[1] = PriceLevels;
                    break;
                case 1:
                    fArray[1] = VolumeLevels;
                    break;
                case 2:
                    fArray[1] = IndicatorValues;
                    break;
                default:
                    fArray[1] = StudyArrRec[study2 - 4].StudyArr2[0].Data;
                    break;
            }

            return fArray;

        }

        /// <summary>
        /// Like SelectPairSeries, but each study is read at a chosen slot. The first study uses
        /// slot 0 when its EndPos is 1 and sin1 otherwise. The second study always uses sin2, with
        /// no EndPos check.
        /// </summary>
        float[][] SelectPairSeriesWithEndPos(int study1, int study2, int sin1, int sin2, ChartRecord[] d)
        {
            float[][] fArray = new float[2][];

            fArray[0] = new float[d.Length];
            fArray[1] = new float[d.Length];

            switch (study1)
            {
                case (int)TOrionDataSources.odsNone:
                case (int)TOrionDataSources.odsClosePrice:
                    fArray[0] = null;
                    break;
                case (int)TOrionDataSources.odsLowPrice:
                    fArray[0] = IndicatorValues;
                    break;
                case (int)TOrionDataSources.odsHighPrice:
                    fArray[0] = SmoothedValues;
                    break;
                case (int)TOrionDataSources.odsOpenPrice:
                    fArray[0] = PriceLevels;
                    break;
                case (int)TOrionDataSources.odsMedianPrice:
                    fArray[0] = VolumeLevels;
                    break;
                default:
                    if (StudyArrRec[study1 - 4].EndPos == 1)
                    {
                        fArray[0] = StudyArrRec[study1 - 4].StudyArr2[0].Data;
                    }
                    else
                    {
                        fArray[0] = StudyArrRec[study1 - 4].StudyArr2[sin1].Data;
                    }
                    break;
            }

            switch (study2)
            {
                case (int)TOrionDataSources.odsNone:
                case (int)TOrionDataSources.odsClosePrice:
                    fArray[1] = null;
                    break;
                case (int)TOrionDataSources.odsLowPrice:
                    fArray[1] = IndicatorValues;
                    break;
                case (int)TOrionDataSources.odsHighPrice:
                    fArray[1] = SmoothedValues;
                    break;
                case (int)TOrionDataSources.odsOpenPrice:
                    fArray[1] = PriceLevels;
                    break;
                case (int)TOrionDataSources.odsMedianPrice:
                    fArray[1] = VolumeLevels;
                    break;
                default:
                    fArray[1] = StudyArrRec[study2 - 4].StudyArr2[sin2].Data;
                    break;
            }

            return fArray;
        }

        /// <summary>
        /// Like SelectPairSeries, but the slot for either study comes from
        /// Studies[studyindex].SubInputRec.Input1: 1 reads slot 1, and 0 or any other value reads
        /// slot 0. The same Input1 applies to both studies.
        /// </summary>
        float[][] SelectPairSeriesByInput(int study1, int study2, ChartRecord[] d, int studyindex)
        {
            float[][] fArray = new float[2][];

            fArray[0] = new float[d.Length];
            fArray[1] = new float[d.Length];

            switch (study1)
            {
                case (int)TOrionDataSources.odsNone:
                case (int)TOrionDataSources.odsClosePrice:
                    fArray[0] = null;
                    break;
                case (int)TOrionDataSources.odsLowPrice:
                    fArray[0] = IndicatorValues;
                    break;
                case (int)TOrionDataSources.odsHighPrice:
                    fArray[0] = SmoothedValues;
                    break;
                case (int)TOrionDataSources.odsOpenPrice:
                    fArray[0] = PriceLevels;
                    break;
                case (int)TOrionDataSources.odsMedianPrice:
                    fArray[0] = VolumeLevels;
                    break;
                default:
                    if (this.Studies[studyindex].SubInputRec.Input1 == 0)
                        fArray[0] = StudyArrRec[study1 - 4].StudyArr2[0].Data;
                    else if (this.Studies[studyindex].SubInputRec.Input1 == 1)
                        fArray[0] = StudyArrRec[study1 - 4].StudyArr2[1].Data;
                    else
                        fArray[0] = StudyArrRec[study1 - 4].StudyArr2[0].Data;
                    break;
            }

            switch (study2)
            {
                case (int)TOrionDataSources.odsNone:
                case (int)TOrionDataSources.odsClosePrice:
                    fArray[1] = null;
                    break;
                case (int)TOrionDataSources.odsLowPrice:
                    fArray[1] = IndicatorValues;
                    break;
                case (int)TOrionDataSources.odsHighPrice:
                    fArray[1] = SmoothedValues;
                    break;
                case (int)TOrionDataSources.odsOpenPrice:
                    fArray[1] = PriceLevels;
                    break;
                case (int)TOrionDataSources.odsMedianPrice:
                    fArray[1] = VolumeLevels;
                    break;
                default:
                    if (this.Studies[studyindex].SubInputRec.Input1 == 0)
                        fArray[1] = StudyArrRec[study2 - 4].StudyArr2[0].Data;
                    else if (this.Studies[studyindex].SubInputRec.Input1 == 1)
                        fArray[1] = StudyArrRec[study2 - 4].StudyArr2[1].Data;
                    else
                        fArray[1] = StudyArrRec[study2 - 4].StudyArr2[0].Data;
                    break;
            }

            return fArray;
        }

        /// <summary>
        /// Returns the TimeStamps array itself, whatever size is passed, so changes through the
        /// result change TimeStamps.
        /// </summary>
        long[] GetLongBuffer(int size)
        {
            long[] result = new long[0];
            result = new long[size];
            result = TimeStamps;

            return result;
        }

        /// <summary>
        /// For each bar from 1, d1 is the rise in High minus the fall in Low, each counted only
        /// when positive, and d2 is the absolute value of that difference. Both go through three
        /// successive CalculateEMA passes, and the output is 100 × d1 / d2. Example: High up 1 and
        /// Low down 3 give d1 −2 and d2 2. Bar 0 starts at 0 in both.
        /// </summary>
        void CalculateStochasticOscillator(int Studyindex, int StudyArrIndex)
        {
            int nLast = FNextRHSBarTick + 1;
            float[] d1 = new float[DataArray.Length];
            float[] d2 = new float[DataArray.Length];
            for (int i = 1; i < nLast; i++)
            {
                if (DataArray[i - 1].High < DataArray[i].High)
                    d1[i] = DataArray[i].High - DataArray[i - 1].High;
                else
                    d1[i] = 0;

                if (DataArray[i - 1].Low > DataArray[i].Low)
                    d2[i] = DataArray[i - 1].Low - DataArray[i].Low;
                else
                    d2[i] = 0;

                d1[i] = d1[i] - d2[i];
                d2[i] = Math.Abs(d1[i]);
            }

            // Each pass reads the previous result back from the shared slot into d1, so DPeriod,
            // KSlow and KPeriod smoothing apply in that order; d2 gets the same three passes.
            CalculateEMA(Studyindex, StudyArrIndex, this.Studies[Studyindex].Stoch.DPeriod, 0, d1);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, d1, d1.Length);
            CalculateEMA(Studyindex, StudyArrIndex, this.Studies[Studyindex].Stoch.KSlow, 0, d1);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, d1, d1.Length);
            CalculateEMA(Studyindex, StudyArrIndex, this.Studies[Studyindex].Stoch.KPeriod, 0, d1);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, d1, d1.Length);
            CalculateEMA(Studyindex, StudyArrIndex, this.Studies[Studyindex].Stoch.DPeriod, 0, d2);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, d2, d1.Length);
            CalculateEMA(Studyindex, StudyArrIndex, this.Studies[Studyindex].Stoch.KSlow, 0, d2);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, d2, d1.Length);
            CalculateEMA(Studyindex, StudyArrIndex, this.Studies[Studyindex].Stoch.KPeriod, 0, d2);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, d2, d1.Length);

            for (int i = 0; i < nLast; i++)
            {
                // Where smoothed d2 is 0, the float division gives NaN or infinity rather than
                // throwing.
                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 100 * (d1[i] / d2[i]);
            }
        }

        void CalculatePercentB(int Studyindex, int StudyArrIndex, float[] PrimData2)
        {
            int lastRecord = FNextRHSBarTick + 1;
            if (FNextRHSBarTick < this.Studies[Studyindex].BBand.AvgPeriod)
            {
                return;
            }
            CalculateBollingerLines(Studyindex, StudyArrIndex, PrimData2);
            for (int i = 0; i < lastRecord; i++)
            {
                // A first-line value of exactly 0 is replaced by NaN, so the ratio on that bar
                // comes out as NaN.
                if (StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] == 0f)
                {
                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = float.NaN;
                }
                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = (PrimData2[i] - StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i]) / (StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] - StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i]);
            }
        }

        /// <summary>
        /// Expresses CalculateSmoothedTrueRange over Per.Value4 bars as a percentage of the
        /// Per.Value4-bar SMA of the close. Example: a range of 2.5 and an average close of 50 give
        /// 5. Each helper result is copied out of the shared slot before the next call replaces it.
        /// </summary>
        void CalculateMomentumPercent(int Studyindex, int StudyArrIndex, float[] pDataHigh, float[] pDataLow, float[] pDataClose)
        {
            float[] fArray;
            float[] fArray2;
            int lastRecord = FNextRHSBarTick + 1;
            if (FNextRHSBarTick < this.Studies[Studyindex].Per.Value4)
            {
                return;
            }
            fArray = new float[pDataHigh.Length];
            fArray2 = new float[pDataHigh.Length];
            StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data = new float[DataArray.Length];
            CalculateSmoothedTrueRange(Studyindex, StudyArrIndex, this.Studies[Studyindex].Per.Value4, pDataHigh, pDataLow, pDataClose);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, fArray, fArray.Length);
            CalculateSMA(Studyindex, StudyArrIndex, this.Studies[Studyindex].Per.Value4, 0, pDataClose);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, fArray2, fArray2.Length);
            for (int i = 0; i < lastRecord; i++)
            {
                // A zero SMA value gives infinity or NaN under float division.
                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = fArray[i] / fArray2[i] * 100f;
            }
        }

        /// <summary>
        /// Builds an upper band in slot StudyArrIndex and a lower band in slot StudyArrIndex + 1
        /// around a DType moving average of CDataArray8 over DPeriod bars. The bands sit OB2 times
        /// the smoothed true range of CDataArray5–7 over KPeriod bars away. Example: centre 100,
        /// width 3 and OB2 2 give 106 and 94. With width 60 the lower band would be −20, so both
        /// bands are set to 0 instead.
        /// </summary>
        void CalculateStochasticBands(int Studyindex, int StudyArrIndex, float[] CDataArray5, float[] CDataArray6, float[] CDataArray7, float[] CDataArray8)
        {
            float[] fArray;
            float[] fArray2;
            float[] fArray3;
            int period;
            // No output is written until FNextRHSBarTick reaches DPeriod; the band loop itself
            // starts at KPeriod − 1.
            if (FNextRHSBarTick < this.Studies[Studyindex].Stoch.DPeriod)
            {
                return;
            }
            int lastRecord = FNextRHSBarTick + 1;
            fArray = new float[CDataArray7.Length];
            fArray2 = new float[CDataArray7.Length];
            fArray3 = new float[CDataArray7.Length];
            StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data = new float[CDataArray7.Length];
            CalculateMovingAverageByType(Studyindex, StudyArrIndex, this.Studies[Studyindex].Stoch.DPeriod, this.Studies[Studyindex].Stoch.DType, 0, CDataArray8);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, fArray, fArray.Length);
            CalculateSmoothedTrueRange(Studyindex, StudyArrIndex, this.Studies[Studyindex].Stoch.KPeriod, CDataArray5, CDataArray6, CDataArray7);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, fArray2, fArray2.Length);
            // The range goes through CalculateAverageByCode with length 1 and DType as its code,
            // and that result is the band width kept in fArray3.
            CalculateAverageByCode(Studyindex, StudyArrIndex, 1, (char)this.Studies[Studyindex].Stoch.DType, 0, fArray2);
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data, fArray3, fArray3.Length);
            period = this.Studies[Studyindex].Stoch.KPeriod;
            for (int i = 0; i < lastRecord; i++)
            {
                // Bars before KPeriod − 1 are not written here: slot StudyArrIndex keeps what the
                // last helper call left and slot StudyArrIndex + 1 keeps its zeros.
                if (i >= period - 1)
                {
                    if (fArray[i] - this.Studies[Studyindex].Stoch.OB2 * fArray3[i] < 0f)
                    {
                        StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = 0f;
                        StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = 0f;
                    }
                    else
                    {
                        StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = fArray[i] + this.Studies[Studyindex].Stoch.OB2 * fArray3[i];
                        StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i] = fArray[i] - this.Studies[Studyindex].Stoch.OB2 * fArray3[i];
                    }
                }
            }
        }

        /// <summary>
        /// Once FNextRHSBarTick reaches Gen.Value3, runs CalculateAroon on the two price arrays. It
        /// then replaces slot StudyArrIndex with its value minus slot StudyArrIndex + 1 on each
        /// bar, so 70 and 30 give 40. Below that bar count nothing is written. The second slot
        /// keeps what CalculateAroon wrote.
        /// </summary>
        void CalculateMacdHistogram(int Studyindex, int StudyArrIndex, float[] PriceData1, float[] PriceData2)
        {
            int lastRecord = FNextRHSBarTick + 1;
            if (FNextRHSBarTick >= this.Studies[Studyindex].Gen.Value3)
            {
                CalculateAroon(Studyindex, StudyArrIndex, PriceData1, PriceData2);
                for (int i = 0; i < lastRecord; i++)
                {
                    StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] - StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 1].Data[i];
                }
            }
        }

        /// <summary>
        /// Runs CalculateDirectionalIndex and takes its third slot, StudyArrIndex + 2. Into slot
        /// StudyArrIndex it writes the mean of each bar's value and the value Per.Value4 bars
        /// earlier. Example: with period 14, values 30 at bar 20 and 20 at bar 6 give 25.
        /// </summary>
        void CalculateCenteredAverage(int Studyindex, int StudyArrIndex, float[] PData1, float[] PData2, float[] PData3)
        {
            if (FNextRHSBarTick < this.Studies[Studyindex].Per.Value4)
            {
                return;
            }
            // Stops at the earlier of FNextRHSBarTick + 1 and LastVisibleRecord. Bars before the
            // period and bars from that limit on keep what CalculateDirectionalIndex left in slot
            // StudyArrIndex.
            int lastRecord = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            CalculateDirectionalIndex(Studyindex, StudyArrIndex, PData1, PData2, PData3);
            float[] pArray = new float[DataArray.Length];
            Array.Copy(StudyArrRec[Studyindex].StudyArr2[StudyArrIndex + 2].Data, pArray, pArray.Length);
            int period = this.Studies[Studyindex].Per.Value4;

            for (int i = period; i < lastRecord; i++)
            {
                StudyArrRec[Studyindex].StudyArr2[StudyArrIndex].Data[i] = (pArray[i] + pArray[i - period]) / 2f;
            }
        }
    }
}
