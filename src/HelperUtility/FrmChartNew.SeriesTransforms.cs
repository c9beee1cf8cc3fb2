/*
 * Turns price and indicator series into the derived lines of chart studies. Each method reads
 * input arrays or the DataArray bars, computes values for bars 0 through FNextRHSBarTick, and
 * writes them into StudyArrRec[i].StudyArr2[j].Data, which is output slot j of study i. Settings
 * come from the Gen, Per and SMA groups of Studies[i], so i indexes both Studies and StudyArrRec.
 * Some methods chain through one slot: a helper such as CalculateSMA, RollingMax or RollingMin
 * fills it, the result is copied out, and the slot is then overwritten. Signal methods start from
 * a zeroed slot and call SetSignalValue at qualifying bars, and ApplyStudyStyle finishes a line by
 * setting its colours and chart type and advancing EndPos.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
    {
        internal partial class FrmChartNew : DockContent
        {
            /// <summary>
            /// Fills six consecutive slots j..j+5 with the constants Gen.Single1..Single6 across
            /// bars 0 through FNextRHSBarTick, giving flat horizontal lines. Each slot is first
            /// reallocated to DataArray.Length, so bars past the last tick stay zero.
            /// </summary>
            private void FillMultiBuffers(int i, int j)
            {
                int dx = FNextRHSBarTick + 1;
                for (int l = 0; l < 6; l++)
                    StudyArrRec[i].StudyArr2[j + l].Data = new float[DataArray.Length];

                for (int k = 0; k < dx; k++)
                {
                    // The assignments depend only on k, so when Gen.Value1 is zero or negative the
                    // body never runs and all six lines stay at zero.
                    for (int n = 0; n < Studies[i].Gen.Value1; n++)
                    {
                        StudyArrRec[i].StudyArr2[j].Data[k] = Studies[i].Gen.Single1;
                        StudyArrRec[i].StudyArr2[j + 1].Data[k] = Studies[i].Gen.Single2;
                        StudyArrRec[i].StudyArr2[j + 2].Data[k] = Studies[i].Gen.Single3;
                        StudyArrRec[i].StudyArr2[j + 3].Data[k] = Studies[i].Gen.Single4;
                        StudyArrRec[i].StudyArr2[j + 4].Data[k] = Studies[i].Gen.Single5;
                        StudyArrRec[i].StudyArr2[j + 5].Data[k] = Studies[i].Gen.Single6;
                    }
                }
            }

            /// <summary>
            /// Builds a step line from the first series that FindSwingPoints returns. Each nonzero
            /// swing value is taken, and a zero gap repeats the previous bar's output. The slot is
            /// not allocated here, so its Data must already hold at least FNextRHSBarTick + 1
            /// entries, and Data[0] is left as it was.
            /// </summary>
            private void CarryForwardFirstLine(int i, int j, float[] theArray1, float[] theArray2)
            {
                int dx = FNextRHSBarTick + 1;
                // When the last tick is below 3 (fewer than four bars), the slot is left
                // untouched.
                if (FNextRHSBarTick < 3)
                {
                    return;
                }

                float[][] AL = FindSwingPoints(i, j, Studies[i].Gen.Single1, theArray1, theArray2);
                for (int k = 1; k < dx; k++)

                {
                    // The output at bar k comes from the swing value at k - 1, so the line trails
                    // the swing points by one bar. For example, swings [0, 7, 0, 0] with Data[0] =
                    // 2 give Data = [2, 2, 7, 7].
                    if (AL[0][k - 1] == 0)

                        StudyArrRec[i].StudyArr2[j].Data[k] = StudyArrRec[i].StudyArr2[j].Data[k - 1];


                    else
                        StudyArrRec[i].StudyArr2[j].Data[k] = AL[0][k - 1];
                }
            }

            /// <summary>
            /// Uses the same step-line construction as CarryForwardFirstLine, but driven by the
            /// second series of the swing-point pair. The same precondition on the size of the slot
            /// applies.
            /// </summary>
            private void CarryForwardSecondLine(int i, int j, float[] theArray1, float[] theArray2)
            {
                int dx = FNextRHSBarTick + 1;
                if (FNextRHSBarTick < 3)
                {
                    return;
                }

                float[][] AL = FindSwingPoints(i, j, Studies[i].Gen.Single1, theArray1, theArray2);
                for (int k = 1; k < dx; k++)

                {
                    // A zero in the second series means there is no swing at k - 1, so the
                    // previous output repeats.
                    if (AL[1][k - 1] == 0)

                        StudyArrRec[i].StudyArr2[j].Data[k] = StudyArrRec[i].StudyArr2[j].Data[k - 1];


                    else
                        StudyArrRec[i].StudyArr2[j].Data[k] = AL[1][k - 1];
                }
            }

            /// <summary>
            /// Merges both swing-point series into one zigzag line and copies it over the slot,
            /// which must already be at least as long as AL[0]. The AL arrays are modified in
            /// place.
            /// </summary>
            private void ComputeZigZagLine(int i, int j, float[] theArray1, float[] theArray2)
            {
                float start;
                int dx = FNextRHSBarTick + 1;
                if (FNextRHSBarTick < 3)
                {
                    return;
                }

                float[][] AL = FindSwingPoints(i, j, Studies[i].Gen.Single1, theArray1, theArray2);

                start = 0;
                for (int k = 0; k < dx; k++)
                {
                    // Keeps a first-series point only if it is below the last kept one, or if
                    // nothing nonzero has been kept yet, and zeroes the rest. For example, [0, 5,
                    // 0, 3, 4, 2] becomes [0, 5, 0, 3, 0, 2], so only successively lower points
                    // survive.
                    if ((start > AL[0][k] && AL[0][k] != 0) || start == 0)
                        start = AL[0][k];
                    else
                        AL[0][k] = 0;
                }

                // Every nonzero second-series value then overrides the first series at its bar, so
                // when both series mark the same bar the second one wins.
                for (int k = FNextRHSBarTick; k >= 0; k--)

                {
                    float cl = AL[1][k];
                    if (cl != 0)
                        AL[0][k] = cl;
                }

                // Copies the full length of AL[0], not just the bars up to the last tick.
                System.Array.Copy(AL[0], StudyArrRec[i].StudyArr2[j].Data, AL[0].Length);
            }

            /// <summary>
            /// Adds Per.count series from AL bar by bar into a freshly zeroed slot. AL must have at
            /// least that many rows, each covering FNextRHSBarTick + 1 bars. With a count of zero
            /// the line stays all zeros.
            /// </summary>
            private void SumSeriesValues(int i, int j, float[][] AL)
            {
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[DataArray.Length];
                for (int k = 0; k < dx; k++)
                {
                    for (int l = 0; l < Studies[i].Per.count; l++)
                        StudyArrRec[i].StudyArr2[j].Data[k] += AL[l][k];
                }
            }

            /// <summary>
            /// Copies the first FNextRHSBarTick + 1 values of two inputs into slots j and j + 1,
            /// each sized to its own source. Later entries stay zero.
            /// </summary>
            private void CopyTwoSeries(int i, int j, float[] theArray1, float[] theArray2)
            {
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];
                StudyArrRec[i].StudyArr2[j + 1].Data = new float[theArray2.Length];

                for (int k = 0; k < dx; k++)
                {
                    StudyArrRec[i].StudyArr2[j].Data[k] = theArray1[k];
                    StudyArrRec[i].StudyArr2[j + 1].Data[k] = theArray2[k];
                }
            }

            /// <summary>
            /// Scales the input by Per.Value2 percent; for example, Value2 = 50 turns 8 into 4.
            /// Bars after the last tick stay zero.
            /// </summary>
            private void ScaleByPercent(int i, int j, float[] theArray1)
            {
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];

                for (int k = 0; k < dx; k++)
                {
                    StudyArrRec[i].StudyArr2[j].Data[k] =
                        theArray1[k] * Studies[i].Per.Value2 / 100;
                }
            }

            /// <summary>
            /// Forms a weighted sum of two inputs with weights Gen.Single1 and Gen.Single2. For
            /// example, weights 0.5 and 2 applied to 10 and 3 give 11.
            /// </summary>
            private void WeightedSumOfTwo(int i, int j, float[] theArray1, float[] theArray2)
            {
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[DataArray.Length];

                for (int k = 0; k < dx; k++)
                {
                    StudyArrRec[i].StudyArr2[j].Data[k] =
                        theArray1[k] * Studies[i].Gen.Single1 + theArray2[k] * Studies[i].Gen.Single2;
                }
            }

            /// <summary>
            /// Exponentially smooths the change of the input over a lag, not the input itself. With
            /// N = Per.Value2, the factor is 2 / (N - 1) and the lag is (N - 1) / 2 rounded. The
            /// input value at index N - 2 seeds the recursion, and every bar before it stays zero.
            /// </summary>
            private void ComputeExponentialAverage(int i, int j, float[] theArray1)
            {
                float kdj;
                int dx = 0;

                // Requires the last tick to be at least N, so the seed index and the lag stay
                // inside the data.
                if (FNextRHSBarTick < Studies[i].Per.Value2)
                {
                    return;
                }

                int dy = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];
                kdj = (float) Convert.ToDecimal(2) / (Studies[i].Per.Value2 - 1);
                // Math.Round rounds halves to even here. So N = 4 gives a lag of 2 (1.5 rounds
                // up), and N = 6 also gives 2 (2.5 rounds down).
                dx = (int) Math.Round((Studies[i].Per.Value2 - 1) / 2.0);
                StudyArrRec[i].StudyArr2[j].Data[Studies[i].Per.Value2 - 2] =
                    theArray1[Studies[i].Per.Value2 - 2];
                // Example with N = 5: the factor is 0.5, the lag is 2 and the seed is Data[3] =
                // x[3]. Then Data[4] = 0.5 * (x[4] - x[2]) + 0.5 * Data[3], and so on up to the
                // last tick.
                for (int k = Studies[i].Per.Value2 - 1; k < dy; k++)
                    StudyArrRec[i].StudyArr2[j].Data[k] =
                        kdj * (theArray1[k] - theArray1[k - dx]) + (1 - kdj) * StudyArrRec[i].StudyArr2[j].Data[k - 1];
            }

            /// <summary>
            /// Computes a running average with period mass: each bar keeps (mass - 1) parts of the
            /// previous output and adds one part of the new input. For example, mass = 3, previous
            /// 9 and input 12 give (18 + 12) / 3 = 10. The finished series is then handed to
            /// ShiftSeries with sgno.
            /// </summary>
            private void ComputeRunningAverage(int i, int j, int mass, int sgno, float[] theArray)
            {
                if (FNextRHSBarTick < mass)
                {
                    return;
                }

                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray.Length];

                // The seed at index mass - 1 is the input's first value, not its value at that
                // bar. Earlier entries stay zero.
                StudyArrRec[i].StudyArr2[j].Data[mass - 1] = theArray[0];
                for (int k = mass; k < dx; k++)
                    StudyArrRec[i].StudyArr2[j].Data[k] =
                        (StudyArrRec[i].StudyArr2[j].Data[k - 1] * (mass - 1) + theArray[k]) / mass;

                ShiftSeries(i, j, sgno);
            }

            /// <summary>
            /// Gives each bar the volume-weighted average price of the previous calendar day. The
            /// value summed is the typical price (High + Low + Close) / 3 times Qty. Bars of the
            /// first listed day, bar 0 and the bar at the last tick stay zero. Any exception ends
            /// the calculation silently, leaving whatever was written so far.
            /// </summary>
            private void ComputeDailyVwap(int i, int j)
            {
                try
                {
                    float[] typicalValue = new float[DataArray.Length];
                    long totalQty = 0;
                    double totalValue = 0;
                    StudyArrRec[i].StudyArr2[j].Data = new float[DataArray.Length];
                    int dx = FNextRHSBarTick + 1;
                    DateTime currentDay = default(DateTime);
                    DateTime previousDay = default(DateTime);
                    List<DateTime> days = new List<DateTime>();

                    // Collects the distinct calendar days in bar order, starting at bar 1; the
                    // Contains check keeps each date once. Daily charts read TradeDate as an OLE
                    // Automation date, and other periods convert it with
                    // IntellectExtensions.ToDateTime.
                    for (int k = 1; k < dx; k++)
                    {
                        typicalValue[k] = (DataArray[k].High + DataArray[k].Low + DataArray[k].Close) / 3f * DataArray[k].Qty;
                        if (FChartPeriod == 'D')
                            currentDay = DateTime.FromOADate(DataArray[k].TradeDate).Date;
                        else
                            currentDay = IntellectExtensions.ToDateTime(DataArray[k].TradeDate).Date;

                        if (currentDay != previousDay && !days.Contains(currentDay))
                            days.Add(currentDay);
                    }

                    // For each day after the first, rescans all bars and sums quantity and value
                    // over the previous day's bars. Because bars run forward in time, those totals
                    // are complete before the current day's bars are reached, so every one of them
                    // gets the same value. For example, yesterday's 100 × 10 and 102 × 30 give
                    // (1000 + 3060) / 40 = 101.5.
                    for (int n = 1; n < days.Count; n++)
                    {
                        currentDay = days[n];
                        previousDay = days[n - 1];
                        totalValue = 0;
                        totalQty = 0;
                        for (int k = 1; k < dx; k++)
                        {
                            // Skips the bar at the last tick.
                            if (k + 1 != dx)
                            {
                                DateTime barDay;
                                if (FChartPeriod == 'D')
                                    barDay = DateTime.FromOADate(DataArray[k].TradeDate).Date;
                                else
                                    barDay = IntellectExtensions.ToDateTime(DataArray[k].TradeDate).Date;

                                if (barDay == previousDay)
                                {
                                    totalQty = totalQty + DataArray[k].Qty;
                                    totalValue = totalValue + typicalValue[k];
                                }

                                // This is float divided by long, so a previous day with zero total
                                // quantity yields NaN or infinity rather than an exception.
                                if (barDay == currentDay)
                                    StudyArrRec[i].StudyArr2[j].Data[k] = (float) totalValue / totalQty;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Computes the running lowest Low over bars whose TradeDate is after Gen.Value2 and up
            /// to Gen.Value3; bars outside that window stay zero. The next bar's Low is folded in
            /// ahead of time, so each in-range bar shows the minimum from the window start through
            /// itself. For example, record[0].Low = 10 and in-range lows 8, 9, 7 give 8, 8, 7.
            /// </summary>
            private void ComputeRangeLow(int i, int j, float[] theArray1, ChartRecord[] record)
            {
                float lowest;
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];
                lowest = record[0].Low;

                for (int k = 0; k < dx; k++)
                {
                    if ((record[k].TradeDate > Studies[i].Gen.Value2) && (record[k].TradeDate <= Studies[i].Gen.Value3))
                    {
                        StudyArrRec[i].StudyArr2[j].Data[k] = lowest;
                        // While lowest still equals record[0].Low, as it does at the first
                        // in-range bar, the output and the running value restart from this bar's
                        // own Low. The same happens later if the running minimum ever equals
                        // record[0].Low.
                        if (lowest == record[0].Low)
                        {
                            StudyArrRec[i].StudyArr2[j].Data[k] = record[k].Low;
                            lowest = record[k].Low;
                        }

                        // Stops at the last tick, so record[k + 1] is never read beyond it.
                        if (k == dx - 1)
                            break;

                        if (record[k + 1].Low < lowest)
                            lowest = record[k + 1].Low;
                    }
                }
            }

            /// <summary>
            /// Mirrors ComputeRangeLow for High: the running highest High across the TradeDate
            /// window (Gen.Value2, Gen.Value3]. For example, record[0].High = 10 and in-range highs
            /// 12, 11, 15 give 12, 12, 15.
            /// </summary>
            private void ComputeRangeHigh(int i, int j, float[] theArray1, ChartRecord[] record)
            {
                float highest;
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];
                highest = record[0].High;

                for (int k = 0; k < dx; k++)
                {
                    if ((record[k].TradeDate > Studies[i].Gen.Value2) && (record[k].TradeDate <= Studies[i].Gen.Value3))
                    {
                        StudyArrRec[i].StudyArr2[j].Data[k] = highest;
                        if (highest == record[0].High)
                        {
                            StudyArrRec[i].StudyArr2[j].Data[k] = record[k].High;
                            highest = record[k].High;
                        }

                        if (k == dx - 1)
                            break;

                        if (record[k + 1].High > highest)
                            highest = record[k + 1].High;
                    }
                }
            }

            /// <summary>
            /// Computes the cumulative sum of the input, starting at the first bar whose TradeDate
            /// is after Gen.Value2; earlier bars stay zero. If no bar qualifies, start stays 0 and
            /// the sum runs from bar 0.
            /// </summary>
            private void ComputeCumulativeSum(int i, int j, float[] theArray1, ChartRecord[] record)
            {
                int start = 0;
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];

                for (int k = 0; k < dx; k++)
                {
                    if (record[k].TradeDate > Studies[i].Gen.Value2)
                    {
                        start = k;
                        break;
                    }
                }

                StudyArrRec[i].StudyArr2[j].Data[start] = theArray1[start];
                for (int k = start + 1; k < dx; k++)
                    StudyArrRec[i].StudyArr2[j].Data[k] = StudyArrRec[i].StudyArr2[j].Data[k - 1] + theArray1[k];
            }

            /// <summary>
            /// Smooths twice: one CalculateSMA pass with period MA, then a second pass over that
            /// result with period (MA + 1) / 2 rounded half to even, so MA = 10 gives 6 and MA = 9
            /// gives 5. The first result is read back from the slot and copied, so the second pass
            /// works on a separate array. After the first pass the slot must hold at least
            /// theArray3.Length values.
            /// </summary>
            private void ComputeSmoothedSma(int i, int j, int MA, float[] theArray3)
            {
                if (MA > FNextRHSBarTick)
                    return;

                float[] theArray1;
                int MA0;

                theArray1 = new float[theArray3.Length];
                MA0 = (int) Math.Round((MA + 1) / 2.0);
                CalculateSMA(i, j, MA, 0, theArray3);
                Array.Copy(StudyArrRec[i].StudyArr2[j].Data, theArray1, theArray3.Length);
                CalculateSMA(i, j, MA0, 0, theArray1);
            }

            /// <summary>
            /// Marks swing points, reading theArray1 as highs and theArray3 as lows. iL1 and iL2
            /// count new running highs and lows since the last reset. When either count equals
            /// Gen.Single1, a swing is recorded at that bar, and both counts and running extremes
            /// restart from it. L4 holds the last swing's direction (-1 low, 1 high, 0 none yet),
            /// L3 marks lows, L5 marks highs, and holder is the bar of the latest mark. The output
            /// holds the low mark where one exists, otherwise the high mark, else zero.
            /// </summary>
            private void ComputeSwingPoints(int i, int j, float[] theArray1, float[] theArray3)
            {
                int iL1 = 0;
                int iL2 = 0;
                int holder;

                float[] L1 = new float[theArray1.Length];
                float[] L2 = new float[theArray1.Length];
                float[] L3 = new float[theArray1.Length];
                float[] L4 = new float[theArray1.Length];
                float[] L5 = new float[theArray1.Length];

                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];


                float tmpHigh, tmpLow;

                bool alternance = false;

                int dy = FNextRHSBarTick + 1;
                L1[0] = theArray3[0];
                L3[0] = theArray3[0];
                tmpHigh = theArray1[0];
                tmpLow = theArray3[0];
                holder = 0;
                L4[0] = 0;

                try
                {
                    for (int k = 1; k < dy; k++)
                    {
                        // Each new running extreme bumps its counter. L2 and L1 record these
                        // extremes but do not feed the output.
                        if (theArray1[k] > tmpHigh)
                        {
                            iL1 = iL1 + 1;
                            tmpHigh = theArray1[k];
                            L2[k] = tmpHigh;
                        }

                        if (theArray3[k] < tmpLow)
                        {
                            iL2 = iL2 + 1;
                            tmpLow = theArray3[k];
                            L1[k] = tmpLow;
                        }

                        L4[k] = L4[k - 1];
                        // After a swing low, a further Single1 new lows move the low mark forward:
                        // the old mark at holder is cleared and this bar's low is marked. Single1
                        // new highs instead mark a swing high and flip the direction to 1.
                        if (L4[k - 1] == -1)
                        {
                            if (iL2 == Studies[i].Gen.Single1)
                            {
                                if (holder != dy)
                                    L3[holder] = 0;
                                holder = k;
                                tmpHigh = theArray1[k];
                                tmpLow = theArray3[k];
                                iL1 = 0;
                                iL2 = 0;
                                L3[k] = theArray3[k];
                                L2[k] = tmpHigh;
                            }
                            else if (iL1 == Studies[i].Gen.Single1)
                            {
                                holder = k;
                                tmpHigh = theArray1[k];
                                tmpLow = theArray3[k];
                                L4[k] = 1;
                                iL1 = 0;
                                iL2 = 0;
                                L5[k] = theArray1[k];
                                L1[k] = tmpLow;
                            }
                            else if ((theArray3[k] == tmpLow) && alternance)
                            {
                                L3[holder] = 0;
                                holder = k;
                                L3[k] = theArray3[k];
                            }
                        }
                        else if (iL1 == Studies[i].Gen.Single1)
                        {
                            // With no swing yet, or after a swing high, Single1 new highs move the
                            // high mark: the old one at holder is cleared and this bar's high is
                            // marked.
                            if (holder != dy)
                                L5[holder] = 0;
                            holder = k;
                            tmpHigh = theArray1[k];
                            tmpLow = theArray3[k];
                            iL1 = 0;
                            iL2 = 0;
                            L5[k] = theArray1[k];
                            L2[k] = tmpHigh;
                            L1[k] = tmpLow;
                        }
                        else if (iL2 == Studies[i].Gen.Single1)
                        {
                            // Switching to a low swing keeps the previous high mark, so high and
                            // low marks alternate in the output.
                            holder = k;
                            tmpHigh = theArray1[k];
                            tmpLow = theArray3[k];
                            L4[k] = -1;
                            iL1 = 0;
                            iL2 = 0;
                            L3[k] = theArray3[k];
                            L2[k] = tmpHigh;
                            L1[k] = tmpLow;
                        }
                        else if ((DataArray[k].High == tmpHigh) && alternance)
                        {
                            L5[holder] = 0;
                            holder = k;
                            L5[k] = theArray1[k];
                        }
                    }
                }
                catch (Exception)
                {
                }

                // An exception ends the scan early, but the marks found so far are still written
                // out.
                for (int k = 0; k < dy; k++)
                {
                    if (L3[k] != 0)
                        StudyArrRec[i].StudyArr2[j].Data[k] = L3[k];
                    else if (L5[k] != 0)
                        StudyArrRec[i].StudyArr2[j].Data[k] = L5[k];
                }
            }

            /// <summary>
            /// Shifts the input one bar earlier: Data[k] = input[k + 1] for bars up to the one
            /// before the last tick, leaving the last tick at zero. An out-of-range read ends the
            /// copy silently.
            /// </summary>
            private void ShiftSeriesBack(int i, int j, float[] theArray3)
            {
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray3.Length];

                try
                {
                    for (int k = FNextRHSBarTick - 1; k >= 0; k--)
                    {
                        StudyArrRec[i].StudyArr2[j].Data[k] = theArray3[k + 1];
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Delays the input by one bar, then fills zero gaps with the previous output. For
            /// example, input [4, 0, 6] gives [4, 4, 4]: bar 1 takes input[0], and bar 2 takes
            /// input[1] = 0 and then inherits 4.
            /// </summary>
            private void ShiftSeriesForward(int i, int j, float[] theArray3)
            {
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray3.Length];

                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data[0] = theArray3[0];
                for (int k = 1; k < dx; k++)
                    StudyArrRec[i].StudyArr2[j].Data[k] = theArray3[k - 1];
                for (int k = 1; k < dx; k++)
                    if (StudyArrRec[i].StudyArr2[j].Data[k] == 0)
                        StudyArrRec[i].StudyArr2[j].Data[k] = StudyArrRec[i].StudyArr2[j].Data[k - 1];
            }

            /// <summary>
            /// Compresses bars into a coarser period and returns one series that SelectPairSeries
            /// builds from the result. index picks the period letter (0 'I', 1 'D', 2 'W', 3 'M', 4
            /// 'Q', 5 'Y', 6 'E'), and any other index keeps 'D'. Each aggregated bar is written at
            /// the index of the latest source bar in its group, and other slots keep default
            /// values, so the output stays aligned with the input.
            /// </summary>
            private float[] AggregateToPeriod(int index, float tradePeriod, ChartRecord[] record, int takeCount)
            {
                char chartPeriod = 'D';
                int barCount = 0;
                int dateID = 0;
                int takeCnt = 0;
                ChartRecord[] PriceDate1 = new ChartRecord[record.Length];

                switch (index)
                {
                    case 0:
                        chartPeriod = 'I';
                        break;
                    case 1:
                        chartPeriod = 'D';
                        break;
                    case 2:
                        chartPeriod = 'W';
                        break;
                    case 3:
                        chartPeriod = 'M';
                        break;
                    case 4:
                        chartPeriod = 'Q';
                        break;
                    case 5:
                        chartPeriod = 'Y';
                        break;
                    case 6:
                        chartPeriod = 'E';
                        break;
                }

                try
                {
                    barCount = record.Length - 1;
                    // Walks backwards from the last bar. Each pass starts a new group at k =
                    // barCount, and the inner steps move barCount to the next earlier group. Bar 0
                    // never opens a group, because the loop stops once k reaches 0.
                    for (int k = record.Length - 1; k > 0; k = barCount)
                    {
                        if (barCount < 0)
                            break;
                        // For intraday bars, the bucket is TradeDate divided by tradePeriod
                        // converted to an int. Only the first bar met in each new bucket, which is
                        // its latest, has its prices copied. For example, with tradePeriod 5,
                        // times 14, 13 and 11 all fall in bucket 2 and only the bar at 14 is kept.
                        // A tradePeriod that converts to zero makes the division throw, and the
                        // exception is logged.
                        if (chartPeriod == 'I')
                        {
                            dateID = record[barCount].TradeDate / Convert.ToInt32(tradePeriod);
                            if (dateID != takeCnt)
                            {
                                takeCnt = dateID;
                                PriceDate1[k].Open = record[barCount].Open;
                                PriceDate1[k].Close = record[barCount].Close;
                                PriceDate1[k].High = record[barCount].High;
                                PriceDate1[k].Low = record[barCount].Low;
                            }

                            barCount = barCount - 1;
                        }
                        else
                        {
                            int startIndex;
                            // For other periods, bars stay in a group while GetPeriodKey returns
                            // the same key. The group takes TradeDate, Close and its starting High
                            // and Low from its latest bar. Walking back, Open is overwritten at
                            // each step so it ends as the earliest bar's Open, High and Low widen
                            // to the extremes, and Qty sums. For example, daily bars 3..5 in one
                            // week become one bar at index 5 with the Open of bar 3.
                            startIndex = GetPeriodKey((ushort) record[barCount].TradeDate, chartPeriod);
                            int ty1 = startIndex;
                            PriceDate1[k].TradeDate = record[barCount].TradeDate;
                            PriceDate1[k].Close = record[barCount].Close;
                            PriceDate1[k].High = record[barCount].High;
                            PriceDate1[k].Low = record[barCount].Low;
                            PriceDate1[k].Qty = 0;
                            do
                            {
                                PriceDate1[k].Open = record[barCount].Open;

                                if (record[barCount].High > PriceDate1[k].High)
                                {
                                    PriceDate1[k].High = record[barCount].High;
                                }

                                if (record[barCount].Low < PriceDate1[k].Low)
                                {
                                    PriceDate1[k].Low = record[barCount].Low;
                                }

                                PriceDate1[k].Qty = PriceDate1[k].Qty + record[barCount].Qty;

                                barCount = barCount - 1;

                                if (barCount >= 0)
                                {
                                    ty1 = GetPeriodKey((ushort) record[barCount].TradeDate, chartPeriod);
                                }
                            } while ((barCount >= 0) && (ty1 == startIndex));

                            // Reaching the first bar inside a group ends the walk.
                            if (barCount < 0)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    IntellectExtensions.Log(exp);
                }

                // Slot 0 always holds the first source bar unchanged, whatever the loop did.
                PriceDate1[0] = record[0];

                // Only the first array that SelectPairSeries returns for takeCount is passed on.
                return SelectPairSeries(takeCount, -1, PriceDate1)[0];
            }

            /// <summary>
            /// Finishes a study line. It sets the up and down colours and the ChartType, taken from
            /// addColor. When flag is set and data exists, it rescales the vertical axis of
            /// Studies[i].SGNo to the data. It then advances EndPos by one and marks the study
            /// computed, whether or not the scale was updated.
            /// </summary>
            private void ApplyStudyStyle(int i, int j, string addColor, Color UpColor, Color DownColor, bool flag)
            {
                StudyArrRec[i].StudyArr2[j].UpColor = UpColor;
                StudyArrRec[i].StudyArr2[j].DownColor = DownColor;
                StudyArrRec[i].StudyArr2[j].ChartType = addColor;
                if ((flag) && (StudyArrRec[i].StudyArr2[j].Data != null))
                {
                    UpdateVerticalScale(StudyArrRec[i].StudyArr2[j].Data, Studies[i].SGNo);
                }

                StudyArrRec[i].EndPos = StudyArrRec[i].EndPos + 1;
                StudyArrRec[i].isComputed = true;
            }

            /// <summary>
            /// Signals each bar where hlArray has stayed above _SampleCount for enough bars in a
            /// row, as set by _SampleFromType. When _SampleFromType is zero it returns a zeroed
            /// line.
            /// </summary>
            private void MarkConsecutiveAbove(int i, int j, float _SampleCount, int _SampleFromType, int TotalSampleCount,
                float[] hlArray)
            {
                int count = -1;

                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[DataArray.Length];

                if (_SampleFromType == 0)
                    return;

                for (int k = 0; k < dx; k++)
                {
                    StudyArrRec[i].StudyArr2[j].Data[k] = 0;
                    // count starts at -1 but resets to 0, so after any bar at or below the level,
                    // count equals the run length; at the start of data it is one less. With
                    // _SampleFromType = 2, a run from bar 0 first signals at its third bar, and a
                    // later run at its second.
                    if (hlArray[k] > _SampleCount)
                        count = count + 1;
                    else
                        count = 0;
                    if (_SampleFromType <= count)
                    {
                        SetSignalValue(i, j, k);
                    }
                }
            }

            /// <summary>
            /// Signals bars where hjArray has stayed above ljaRray, with both nonzero, for at least
            /// _SampleCount bars in a row. The count is truncated to an int, so 2.7 needs 2. The
            /// same -1 start makes a run at the start of data need one bar more, and a zero count
            /// returns a zeroed line.
            /// </summary>
            private void MarkConsecutiveCrossings(int i, int j, float _SampleCount, int _SampleFromType, float[] hjArray,
                float[] ljaRray)
            {
                int TotalSampleCount = (int) _SampleCount;
                int count = -1;
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[DataArray.Length];

                if (_SampleCount == 0)
                    return;

                for (int k = 0; k < dx; k++)
                {
                    if ((hjArray[k] > ljaRray[k])
                        && (hjArray[k] != 0)
                        && (ljaRray[k] != 0))
                        count = count + 1;
                    else
                        count = 0;
                    if (TotalSampleCount <= count)
                    {
                        SetSignalValue(i, j, k);
                    }
                }
            }

            /// <summary>
            /// Signals a downward cross at bar k when theArray1 is below theArray2 now and was
            /// strictly above it on the previous bar; for example, 5 over 4 followed by 3 under 4
            /// signals. Equal values on either bar do not count. NaN values from bar 1 on are
            /// replaced by zero in the caller's arrays.
            /// </summary>
            private void MarkBearishCrossovers(int i, int j, float[] theArray1, float[] theArray2)
            {
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[DataArray.Length];
                StudyArrRec[i].StudyArr2[j].Data[0] = 0;

                for (int k = 1; k < dx; k++)
                {
                    StudyArrRec[i].StudyArr2[j].Data[k] = 0;
                    if (float.IsNaN(theArray1[k]))
                        theArray1[k] = 0;
                    if (float.IsNaN(theArray2[k]))
                        theArray2[k] = 0;
                    if ((theArray1[k] < theArray2[k])
                        && (theArray1[k - 1] > theArray2[k - 1]))
                    {
                        SetSignalValue(i, j, k);
                    }
                }
            }

            /// <summary>
            /// Signals an upward cross: theArray1 above theArray2 now and strictly below it on the
            /// previous bar. Bar 0 is never signalled, and NaNs from bar 1 on are zeroed in the
            /// caller's arrays.
            /// </summary>
            private void MarkBullishCrossovers(int i, int j, float[] theArray1, float[] theArray2)
            {
                int dx = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[DataArray.Length];

                for (int k = 1; k < dx; k++)
                {
                    if (float.IsNaN(theArray1[k]))
                        theArray1[k] = 0;
                    if (float.IsNaN(theArray2[k]))
                        theArray2[k] = 0;
                    if ((theArray1[k] > theArray2[k])
                        && (theArray1[k - 1] < theArray2[k - 1]))
                    {
                        SetSignalValue(i, j, k);
                    }
                }
            }

            /// <summary>
            /// Signals bars where theArray1 rises through the level Per.OB2, at or below it on the
            /// previous bar and above it now; for example, 68 then 71 against 70. The loop runs
            /// over the length of the ChartRecord argument rather than to the last tick, so
            /// theArray1 must be at least that long. NaNs become zero first.
            /// </summary>
            private void MarkLevelCrossUp(int i, int j, float[] theArray1, ChartRecord[] ChartRecord)
            {
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];

                for (int k = 1; k < ChartRecord.Length; k++)
                {
                    if (float.IsNaN(theArray1[k]))
                        theArray1[k] = 0;
                    if ((theArray1[k - 1] <= Studies[i].Per.OB2)
                        && (theArray1[k] > Studies[i].Per.OB2))
                    {
                        SetSignalValue(i, j, k);
                    }
                }
            }

            /// <summary>
            /// Signals the downward counterpart: at or above Per.OB2 on the previous bar and below
            /// it now.
            /// </summary>
            private void MarkLevelCrossDown(int i, int j, float[] theArray1, ChartRecord[] ChartRecord)
            {
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];

                for (int k = 1; k < ChartRecord.Length; k++)
                {
                    if (float.IsNaN(theArray1[k]))
                        theArray1[k] = 0;
                    if ((theArray1[k - 1] >= Studies[i].Per.OB2)
                        && (theArray1[k] < Studies[i].Per.OB2))
                    {
                        SetSignalValue(i, j, k);
                    }
                }
            }

            /// <summary>
            /// Produces (max - min) / (max + min) / 2 * 100 from the rolling maximum and minimum of
            /// the input over SMA.AvgPeriod bars; for example, 110 and 90 give 5. RollingMax and
            /// then RollingMin both fill the same slot, and each result is copied out before the
            /// next overwrites it. Bars before the first full window keep what RollingMin left
            /// there.
            /// </summary>
            private void ComputeSmoothedMomentumRatio(int i, int j, float[] theArray1)
            {
                if (FNextRHSBarTick < Studies[i].SMA.AvgPeriod)
                {
                    return;
                }

                int di = Studies[i].SMA.AvgPeriod - 1;
                var BigNumber = new float[theArray1.Length];
                float[] BigNumber2 = new float[theArray1.Length];
                RollingMax(i, j, Studies[i].SMA.AvgPeriod, theArray1);
                Array.Copy(StudyArrRec[i].StudyArr2[j].Data, BigNumber, theArray1.Length);
                RollingMin(i, j, Studies[i].SMA.AvgPeriod, theArray1);
                Array.Copy(StudyArrRec[i].StudyArr2[j].Data, BigNumber2, theArray1.Length);
                for (; di < DataArray.Length; di++)
                {
                    int x = di - Studies[i].SMA.AvgPeriod + 1;
                    // The inner loop rewrites the same bar for every window position with a
                    // nonzero maximum. The stored value comes from the last such position, which
                    // is di itself whenever its maximum is nonzero.
                    for (; x <= di; x++)
                    {
                        if (BigNumber[x] != 0)
                            StudyArrRec[i].StudyArr2[j].Data[di] =
                                (BigNumber[x] - BigNumber2[x]) / (BigNumber[x] + BigNumber2[x]) / 2 * 100;
                    }
                }
            }

            /// <summary>
            /// Gives the percentage distance of each value from the rolling maximum over
            /// SMA.AvgPeriod bars; for example, 95 against a maximum of 100 gives -5. It uses the
            /// same window loop as ComputeSmoothedMomentumRatio, and earlier bars keep RollingMax's
            /// output.
            /// </summary>
            private void ComputePercentFromSma(int i, int j, float[] theArray1)
            {
                if (FNextRHSBarTick < Studies[i].SMA.AvgPeriod)
                {
                    return;
                }

                int di = Studies[i].SMA.AvgPeriod - 1;
                var BigNumber = new float[theArray1.Length];

                RollingMax(i, j, Studies[i].SMA.AvgPeriod, theArray1);
                Array.Copy(StudyArrRec[i].StudyArr2[j].Data, BigNumber, theArray1.Length);
                for (; di < DataArray.Length; di++)
                {
                    int x = di - Studies[i].SMA.AvgPeriod + 1;
                    for (; x <= di; x++)
                    {
                        if (BigNumber[x] != 0)
                            StudyArrRec[i].StudyArr2[j].Data[di] = (theArray1[di] - BigNumber[x]) * 100 / BigNumber[x];
                    }
                }
            }

            /// <summary>
            /// Does the same measured from the rolling minimum; for example, 105 against 100 gives
            /// 5. Earlier bars keep RollingMin's output.
            /// </summary>
            private void ComputePercentDeviation(int i, int j, float[] theArray1)
            {
                if (FNextRHSBarTick < Studies[i].SMA.AvgPeriod)
                {
                    return;
                }

                int di = Studies[i].SMA.AvgPeriod - 1;
                var BigNumber = new float[theArray1.Length];

                RollingMin(i, j, Studies[i].SMA.AvgPeriod, theArray1);
                Array.Copy(StudyArrRec[i].StudyArr2[j].Data, BigNumber, theArray1.Length);
                for (; di < DataArray.Length; di++)
                {
                    int x = di - Studies[i].SMA.AvgPeriod + 1;
                    for (; x <= di; x++)
                    {
                        if (BigNumber[x] != 0)
                            StudyArrRec[i].StudyArr2[j].Data[di] = (theArray1[di] - BigNumber[x]) * 100 / BigNumber[x];
                    }
                }
            }

            /// <summary>
            /// For each bar from SMA.AvgPeriod on, counts how many bars in the trailing window of
            /// that length fell below the bar before; period 3 and values 5, 4, 6, 3 give 2 at bar
            /// 3. A window with no falls stays zero. Starting at AvgPeriod keeps x - 1 at zero or
            /// above, and the loops run to DataArray.Length, so the input must be at least that
            /// long.
            /// </summary>
            private void CountDownBars(int i, int j, float[] theArray1)
            {
                int ix;
                int n = 0;
                if (FNextRHSBarTick < Studies[i].SMA.AvgPeriod)
                {
                    return;
                }

                ix = Studies[i].SMA.AvgPeriod;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];

                for (; ix < DataArray.Length; ix++)
                {
                    n = 0;
                    int x = ix - Studies[i].SMA.AvgPeriod + 1;
                    for (; x <= ix; x++)
                    {
                        if (theArray1[x] < theArray1[x - 1])
                        {
                            n = n + 1;
                            StudyArrRec[i].StudyArr2[j].Data[ix] = n;
                        }
                    }
                }
            }

            /// <summary>
            /// Counts rises the same way; for example, period 3 and values 5, 4, 6, 7 give 2 at bar
            /// 3.
            /// </summary>
            private void CountUpBars(int i, int j, float[] theArray1)
            {
                int ix, n = 0;
                if (FNextRHSBarTick < Studies[i].SMA.AvgPeriod)
                {
                    return;
                }

                ix = Studies[i].SMA.AvgPeriod;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];

                for (; ix < DataArray.Length; ix++)
                {
                    n = 0;
                    int x = ix - Studies[i].SMA.AvgPeriod + 1;
                    for (; x <= ix; x++)
                    {
                        if (theArray1[x] > theArray1[x - 1])
                        {
                            n = n + 1;
                            StudyArrRec[i].StudyArr2[j].Data[ix] = n;
                        }
                    }
                }
            }


            /// <summary>
            /// Rebases the input to a percentage of a base value. bottomValue 0 uses the first
            /// value, 1 the value at the last tick, 2 MaxFiltered, and any other value MinFiltered.
            /// For example, base 50 and value 60 give 120. A zero base yields infinity or NaN,
            /// since float division does not throw.
            /// </summary>
            private void ComputePercentOfBase(int i, int j, float[] theArray1, float bottomValue)
            {
                float SMAlocal;
                int x = FNextRHSBarTick + 1;
                StudyArrRec[i].StudyArr2[j].Data = new float[theArray1.Length];
                if (bottomValue == 0)
                {
                    SMAlocal = theArray1[0];
                }

                else if (bottomValue == 1)
                {
                    SMAlocal = theArray1[FNextRHSBarTick];
                }
                else if (bottomValue == 2)
                {
                    SMAlocal = MaxFiltered(theArray1, 0);
                }
                else
                {
                    SMAlocal = MinFiltered(theArray1, 0);
                }


                for (int y = 0; y < x; y++)
                    StudyArrRec[i].StudyArr2[j].Data[y] = 100 * theArray1[y] / SMAlocal;
            }
        }
    }
