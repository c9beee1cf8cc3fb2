/*
 * Builds bar-by-bar float series for chart studies, where each array index is one bar and 0
 * usually means no value for that bar. Filter methods copy an input value only on bars that pass a
 * comparison, streak or equality test, crossing methods write 1 on the bar where a line passes a
 * level or another line, and the carry and running-extreme methods fill bars from neighbouring
 * bars or from signal segments. CalculateAvg dispatches to the SMA, EMA, WMA, Vidya and Wilders
 * routines. Vidya is built on CalculateCMO, while CalculateATR and the super trend are built on
 * CalculateTR. The EMA, WMA, Vidya, Wilders and optimised SMA routines and the super trend pass
 * their result through ShiftBySeries, which moves values in place. Several methods write back into
 * caller arrays, replacing NaN with 0 or turning signal lines into 0 or 1, so other users of those
 * arrays see the change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows;

namespace HelperUtility
{
    internal partial class Studies
    {
        #region CalculateVolumeBelowLine

        /// <summary>
        /// Copies InputDataArray to the result on bars where DataLineArray1 has stayed below
        /// DataLineArray2, with both nonzero, for at least Bars bars; other bars stay 0. The result
        /// has DataLineArray1's length, but only the shortest of the three arrays is scanned, so
        /// any longer tail stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateVolumeBelowLine(float Bars, int Action, long[] DataLineArray1, float[] DataLineArray2, float[] InputDataArray)
        {
            float[] RetFloatArr;
            Int32 iBar = (Int32)Bars;
            // Starting at -1 means the very first qualifying bar brings Count to 0, while after a
            // reset the first qualifying bar brings it to 1. So with Bars = 2 the opening streak
            // needs three bars and a later streak needs two.
            int Count = -1;
            int length = Math.Min(Math.Min(DataLineArray1.Length, DataLineArray2.Length), InputDataArray.Length);
            RetFloatArr = new float[DataLineArray1.Length];

            // A zero Bars returns null rather than an all-zero array, so callers must handle null.
            if (Bars == 0)
                return null;

            for (int index = 0; index < length; index++)
            {
                // A zero on either line counts as no data and breaks the streak just as the line
                // being at or above the other does.
                if (DataLineArray1[index] < DataLineArray2[index] && DataLineArray1[index] != 0 && DataLineArray2[index] != 0)
                {
                    Count += 1;
                }
                else
                    Count = 0;
                // iBar is Bars truncated by the cast, so 2.7 behaves as 2. A fractional Bars below
                // 1 passes the zero check yet gives iBar 0, so every scanned bar is copied.
                if (iBar <= Count)
                {
                    RetFloatArr[index] = InputDataArray[index];
                }
            }
            return RetFloatArr;
        }
        #endregion

        #region CalculateBinaryOperations

        /// <summary>
        /// Copies InputDataArray on bars where DataLineArray compares with the fixed Price under
        /// BinaryOperator: 0 is greater, 1 greater or equal, 2 less, 3 less or equal, 4 not equal
        /// and 5 equal. Any other code leaves every bar 0, and the result has the shorter of the
        /// two arrays' lengths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateBinaryOperations(int BinaryOperator, float Price, float[] DataLineArray, float[] InputDataArray)
        {
            float[] OutputArray = null;
            int lenghtOfArray = Math.Min(DataLineArray.Length, InputDataArray.Length);
            OutputArray = new float[lenghtOfArray];
            for (int index = 0; index < lenghtOfArray; index++)
            {
                switch (BinaryOperator)
                {
                    case 0:
                        {
                            if (DataLineArray[index] > Price)
                                OutputArray[index] = InputDataArray[index];
                            break;
                        }
                    case 1:
                        {
                            if (DataLineArray[index] >= Price)
                                OutputArray[index] = InputDataArray[index];
                            break;
                        }
                    case 2:
                        {
                            if (DataLineArray[index] < Price)
                                OutputArray[index] = InputDataArray[index];
                            break;
                        }
                    case 3:
                        {
                            if (DataLineArray[index] <= Price)
                                OutputArray[index] = InputDataArray[index];
                            break;
                        }
                    case 4:
                        {
                            if (DataLineArray[index] != Price)
                                OutputArray[index] = InputDataArray[index];
                            break;
                        }
                    case 5:
                        {
                            // This is exact float equality, so a line value of 10.0000001 does not
                            // match a Price of 10.
                            if (DataLineArray[index] == Price)
                                OutputArray[index] = InputDataArray[index];
                            break;
                        }
                }
            }
            return OutputArray;
        }

        #endregion

        #region CalculateCarryForRate

        /// <summary>
        /// Moves the series one bar later, then fills zeros from the preceding bar, so each bar
        /// carries the latest nonzero value seen before it. Input [5, 0, 0, 7] becomes [5, 5, 0, 0]
        /// after the shift and [5, 5, 5, 5] after the fill. An empty array throws on the first
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateCarryForRate(float[] InputDataArray)
        {
            int length = InputDataArray.Length;
            float[] OutputDataArray = new float[InputDataArray.Length];

            // Bar 0 has no earlier bar, so it keeps its own input value as the seed for the fill.
            OutputDataArray[0] = InputDataArray[0];
            for (int i = 1; i < length; i++)
            {
                OutputDataArray[i] = InputDataArray[i - 1];
            }

            // The fill runs left to right over the output it has already filled, so a run of zeros
            // of any length picks up the same earlier value. If bar 0 is 0, the zeros that follow
            // it stay 0.
            for (int i = 1; i < length; i++)
            {
                if (OutputDataArray[i] == Convert.ToSingle(0))
                {
                    OutputDataArray[i] = OutputDataArray[i - 1];
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateCarryBackRate

        /// <summary>
        /// Mirror of CalculateCarryForRate: moves the series one bar earlier and fills zeros from
        /// the following bar, working right to left. Input [0, 3, 0, 8] becomes [3, 8, 8, 8]. An
        /// empty array throws on length - 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateCarryBackRate(float[] InputDataArray)
        {
            float[] OutputDataArray;
            int length = InputDataArray.Length;
            OutputDataArray = new float[length];
            OutputDataArray[length - 1] = InputDataArray[length - 1];

            // Shift and fill share one backward pass. This works because OutputDataArray[i + 1] is
            // already final when bar i is filled.
            for (int i = length - 2; i >= 0; i--)
            {
                OutputDataArray[i] = InputDataArray[i + 1];
                if (OutputDataArray[i] == Convert.ToSingle(0))
                {
                    OutputDataArray[i] = OutputDataArray[i + 1];
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateCutLevelUp

        /// <summary>
        /// Marks 1 on each bar where DataLineArray rises from at or below InputLevel to strictly
        /// above it; all other bars, including bar 0, are 0. With level 50, the pair 50 then 51
        /// marks the second bar, while 49 then 50 does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateCutLevelUp(float InputLevel, float[] DataLineArray, float[] InputDataArray)
        {
            float[] OutputDataArray;
            // Returns null when the line is empty.
            if (DataLineArray.Length == 0)
                return null;
            int length = DataLineArray.Length;
            OutputDataArray = new float[DataLineArray.Length];
            for (int i = 1; i < length; i++)
            {
                // NaN values are overwritten with 0 in the caller's DataLineArray, so the array
                // stays changed for every later user, and bar 0 is never checked. Because the loop
                // runs forward, the replaced value is also what the next bar compares against as
                // its previous value.
                if (float.IsNaN(DataLineArray[i]))
                {
                    DataLineArray[i] = 0;
                }
                if (DataLineArray[i - 1] <= InputLevel && DataLineArray[i] > InputLevel)
                {
                    OutputDataArray[i] = 1;
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateCummSumOfLine

        /// <summary>
        /// Builds a running total in which bar 0 stays 0 and each later bar adds its own input to
        /// the previous total. InputDataArray[0] therefore never enters the sum: [2, 3, 4] gives
        /// [0, 3, 7].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateCummSumOfLine(float[] InputDataArray)
        {
            float[] OutputDataArray;
            int length = InputDataArray.Length;
            OutputDataArray = new float[InputDataArray.Length];
            for (int i = 1; i < length; i++)
            {
                OutputDataArray[i] = OutputDataArray[i - 1] + InputDataArray[i];
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateCutLevelDown

        /// <summary>
        /// Mirror of CalculateCutLevelUp: marks 1 where DataLineArray falls from at or above
        /// InputLevel to strictly below it. It returns null for an empty line and rewrites NaN
        /// entries of the caller's array to 0. With level 50, the pair 50 then 49 marks the second
        /// bar, while 51 then 50 does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateCutLevelDown(float InputLevel, float[] DataLineArray, float[] InputDataArray)
        {
            float[] OutputDataArray;

            if (DataLineArray.Length == 0)
                return null;
            int length = DataLineArray.Length;
            OutputDataArray = new float[DataLineArray.Length];
            for (int i = 1; i < length; i++)
            {
                if (float.IsNaN(DataLineArray[i]))
                {
                    DataLineArray[i] = 0;
                }
                if (DataLineArray[i - 1] >= InputLevel && DataLineArray[i] < InputLevel)
                {
                    OutputDataArray[i] = 1;
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateCutLineUp

        /// <summary>
        /// Marks 1 on bars where DataLineArray1 moves from strictly below DataLineArray2 to
        /// strictly above it. Both tests are strict, so a crossing that passes through an exact tie
        /// (below, equal, above over three bars) is never marked. The loop length comes from
        /// InputDataArray, so both lines must be at least that long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateCutLineUp(float[] DataLineArray1, float[] DataLineArray2, float[] InputDataArray)
        {
            float[] OutputDataArray;
            int length = InputDataArray.Length;
            OutputDataArray = new float[InputDataArray.Length];
            for (int i = 1; i < length; i++)
            {
                // NaN is replaced by 0 in both caller arrays at the current bar before comparing.
                // Since bar i becomes bar i - 1 on the next step, the replacement also feeds the
                // previous-bar test.
                if (float.IsNaN(DataLineArray1[i]))
                {
                    DataLineArray1[i] = 0;
                }
                if (float.IsNaN(DataLineArray2[i]))
                {
                    DataLineArray2[i] = 0;
                }
                if (DataLineArray1[i] > DataLineArray2[i] && DataLineArray1[i - 1] < DataLineArray2[i - 1])
                {
                    OutputDataArray[i] = 1;
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateCutLineDown

        /// <summary>
        /// Mirror of CalculateCutLineUp: marks 1 where DataLineArray1 moves from strictly above
        /// DataLineArray2 to strictly below it. It follows the same strict tie rule, takes its
        /// length from InputDataArray and rewrites NaN to 0 in place in both lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateCutLineDown(float[] DataLineArray1, float[] DataLineArray2, float[] InputDataArray)
        {
            Int32 length = InputDataArray.Length;
            float[] OutputDataArray = new float[InputDataArray.Length];
            OutputDataArray[0] = 0;
            for (int i = 1; i < length; i++)
            {
                OutputDataArray[i] = 0;
                if (float.IsNaN(DataLineArray1[i]))
                {
                    DataLineArray1[i] = 0;
                }
                if (float.IsNaN(DataLineArray2[i]))
                {
                    DataLineArray2[i] = 0;
                }
                if (DataLineArray1[i] < DataLineArray2[i] && DataLineArray1[i - 1] > DataLineArray2[i - 1])
                {
                    OutputDataArray[i] = 1;
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateEqualOfLines

        /// <summary>
        /// Copies InputDataArray on bars where the two lines hold exactly the same float value. The
        /// result length is the shorter line's, and InputDataArray must be at least that long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateEqualOfLines(float[] DataLineArray1, float[] DataLineArray2, float[] InputDataArray)
        {
            int length = Math.Min(DataLineArray1.Length, DataLineArray2.Length);
            float[] OutputDataArray = new float[length];
            for (int i = 0; i < length; i++)
            {
                if (DataLineArray1[i] == DataLineArray2[i])
                {
                    OutputDataArray[i] = InputDataArray[i];
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateSuperTrendForMO

        /// <summary>
        /// Builds the true range series with CalculateTR and hands it to CalculateSMA_NewHk with a
        /// shift of 0. Returns null when there are fewer bars than AvgPeriod.
        /// CalculateSuperTrendForMO uses the result as its ATR input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateATRForMOSuperTrnd(int AvgPeriod, float[] HighArr, float[] LowArr, float[] CloseArr)
        {

            if (HighArr.Length < AvgPeriod)
                return null;

            int length = HighArr.Length;
            float[] ATRArr = new float[HighArr.Length];

            float[] TRArr = new float[HighArr.Length];

            TRArr = CalculateTR(HighArr, LowArr, CloseArr);
            return CalculateSMA_NewHk(AvgPeriod, 0, TRArr);

        }
        /// <summary>
        /// Simple moving average whose window starts at the first nonzero input, so leading zero
        /// bars are neither averaged nor counted toward the warm-up. Each full window of Period
        /// bars ending at Count is averaged and written ShiftBy bars later. Returns null when the
        /// input is shorter than Period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateSMAForMOSuperTrnd(int Period, int ShiftBy, float[] InArray)
        {
            float tmpValue = 0;
            float[] RetCalc;
            int Count, FirstrealValue = -1;
            int TotalPeriod = Period;
            if (InArray.Length < Period)
                return null;
            int len = InArray.Length;
            int Shift = 0;

            for (int index1 = 0; index1 < InArray.Length; index1++)//removing all the null and zero in first column and marking the first realvalue index
            {
                if (InArray[index1] != 0)
                {
                    FirstrealValue = index1;
                    break;
                }
            }
            if (FirstrealValue < 0)//got null or zero
            {
                FirstrealValue = 0;
            }
            // Period now marks where the first full window ends. For example, with the first
            // nonzero value at bar 2, Period 3 and ShiftBy 0, Period becomes 5. Bars 2 and 3 are
            // warm-up, and the first average, over bars 2 to 4, is written at bar 4.
            Period = FirstrealValue + Period;
            // Shift is the smaller of ShiftBy and the first nonzero index. It is subtracted from
            // the warm-up end, so a positive ShiftBy lets averaging begin up to Shift bars sooner.
            if (ShiftBy < FirstrealValue)
            {
                Shift = ShiftBy;
            }
            else
                Shift = FirstrealValue;

            RetCalc = new float[InArray.Length];
            for (Count = FirstrealValue; Count < len; Count++)
            {
                if (Count + ShiftBy >= len + 1)    // break when
                    break;
                if (Count < Period - 1 - Shift)
                {
                    RetCalc[Count] = 0;
                    tmpValue = tmpValue / Count;
                }
                else
                {
                    for (int i = 0; i < TotalPeriod; i++)
                    {
                        tmpValue = tmpValue + InArray[Count - i];
                    }
                    tmpValue = tmpValue / TotalPeriod;
                }
                // The write target Count + ShiftBy must stay inside the array, so the loop ends at
                // the first bar whose shifted target would fall past the end.
                if (Count + ShiftBy >= len)
                    break;
                RetCalc[Count + ShiftBy] = tmpValue;
                // tmpValue is reset after each write so every window is summed from scratch.
                tmpValue = 0;
            }
            return RetCalc;
        }
        /// <summary>
        /// Super trend: builds an ATR series, then walks the bars, keeping a lower band (bar
        /// midpoint minus ATR times Multiple) during an uptrend and an upper band (midpoint plus
        /// ATR times Multiple) otherwise, and outputs the active band. Each close is compared with
        /// the previous bar's band after rounding both to Dcml decimals, and a close past the band
        /// flips the trend and starts the opposite band afresh. With High 12, Low 10, ATR 0.5 and
        /// Multiple 3, the midpoint is 11, the upper band 12.5 and the lower band 9.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateSuperTrendForMO(int ATRAvgPeriod, float Multiple, int ShiftBY, float[] HighArr, float[] LowArr, float[] CloseArr, int Dcml)
        {
            float[] FinalArr = new float[CloseArr.Length];
            int Trend = 0;
            int firstval = 0;
            float[] TR = new float[CloseArr.Length];
            float[] HL = new float[CloseArr.Length];
            float[] AvgLowMulATR = new float[CloseArr.Length];
            float[] AvgHighMulATR = new float[CloseArr.Length];
            // The ATR helper returns null when there are fewer bars than ATRAvgPeriod, so callers
            // must supply at least that many bars.
            TR = CalculateATRForMOSuperTrnd(ATRAvgPeriod, HighArr, LowArr, CloseArr);//smaing Atr
            // The band arrays are seeded with Low and High, so a band not yet computed reads as
            // the bar's raw Low or High. The first walked bar therefore compares its close against
            // the previous bar's High.
            System.Array.Copy(LowArr, AvgLowMulATR, CloseArr.Length);
            System.Array.Copy(HighArr, AvgHighMulATR, CloseArr.Length);
            // removing row in Atr based on period
            for (int index1 = 0; index1 < TR.Length; index1++)
            {
                // firstval is the first bar with a positive, non-NaN ATR and a positive close. If
                // no bar qualifies, it stays 0.
                if (!float.IsNaN(TR[index1]) && TR[index1] > 0 && CloseArr[index1] > 0)
                {
                    firstval = index1;
                    break;
                }
            }
            // The walk starts two bars after firstval, and bars before firstval keep 0 in the
            // output.
            int length = firstval+2;
            for (int index = length; index < TR.Length; index++)
            {
                // A zero-ATR bar becomes NaN in TR and is skipped: its output stays 0, its bands
                // keep the seeded Low and High, and the trend is unchanged. The next bar then
                // compares its close with this bar's raw Low or High.
                if (TR[index] == 0)
                    TR[index] = float.NaN;
                else if (Trend == 1)
                {
                    // In an uptrend, a close above the previous lower band keeps the trend. The
                    // band can only rise, because it takes the larger of its previous value and
                    // the new midpoint minus ATR times Multiple.
                    if (Math.Round((double)CloseArr[index], Dcml) > Math.Round((double)AvgLowMulATR[index - 1], Dcml))
                    {
                        // A NaN ATR is not caught by the zero test above, so it is treated as 0
                        // here and the band equals the bar midpoint.
                        if (float.IsNaN(TR[index]))
                            TR[index] = 0;
                        AvgLowMulATR[index] = (Math.Max(AvgLowMulATR[index - 1], ((HighArr[index] + LowArr[index]) / 2) - (TR[index] * Multiple)));
                        FinalArr[index] = Math.Abs(AvgLowMulATR[index]);
                    }
                    else
                    {
                        if (float.IsNaN(TR[index]))
                            TR[index] = 0;
                        // A close at or below the lower band flips to a downtrend. The upper band
                        // then starts fresh from this bar's midpoint plus ATR times Multiple, with
                        // no min against earlier values.
                        AvgHighMulATR[index] = (((HighArr[index] + LowArr[index]) / 2) + (TR[index] * Multiple));
                        FinalArr[index] = Math.Abs(AvgHighMulATR[index]);
                        Trend = -1;
                    }
                }
                else
                {
                    // Trend starts at 0 and falls into this branch along with -1, so the walk
                    // begins assuming a downtrend. A close below the previous upper band keeps the
                    // trend. The band can only fall, because it takes the smaller of its previous
                    // value and the new midpoint plus ATR times Multiple.
                    if (Math.Round((double)CloseArr[index], Dcml) < Math.Round((double)AvgHighMulATR[index - 1], Dcml))
                    {
                        if (float.IsNaN(TR[index]))
                            TR[index] = 0;
                        // On the first walked bar the previous upper band is still the seeded
                        // High, so the band is computed fresh instead of taking the min against
                        // it.
                        if (index == length)
                        {
                            AvgHighMulATR[index] = (((HighArr[index] + LowArr[index]) / 2) + (TR[index] * Multiple));
                        }
                        else
                        {
                            AvgHighMulATR[index] = (Math.Min(AvgHighMulATR[index - 1], ((HighArr[index] + LowArr[index]) / 2) + (TR[index] * Multiple)));
                        }
                        FinalArr[index] = Math.Abs(AvgHighMulATR[index]);
                    }
                    else
                    {
                        if (float.IsNaN(TR[index]))
                            TR[index] = 0;
                        // A close at or above the upper band flips to an uptrend and starts the
                        // lower band fresh from the midpoint minus ATR times Multiple.
                        AvgLowMulATR[index] = ((HighArr[index] + LowArr[index]) / 2) - (TR[index] * Multiple);
                        FinalArr[index] = Math.Abs(AvgLowMulATR[index]);
                        Trend = 1;
                    }
                }
            }
            // Bars firstval and firstval + 1 are never walked, so they are set to NaN rather than
            // left at 0.
            FinalArr[firstval] = float.NaN;
            FinalArr[firstval + 1] = float.NaN;
            // ShiftBySeries moves the values in place, and bars vacated by a positive shift keep
            // their old values.
            if (ShiftBY != 0)
                FinalArr = ShiftBySeries(FinalArr, ShiftBY);
            return FinalArr;
        }

        #endregion

        #region HighRate_BetTwoSignals

        /// <summary>
        /// Outputs the running highest InputDataArray value within signal segments. A segment opens
        /// on a Buy bar, or on any Sell bar, and ends just before the next Buy; a segment still
        /// open at the end runs to the last bar. Buy comes from DataLineArr2 and Sell from
        /// DataLineArr1. Action 1 takes the second sub-array, 0 takes the first, and 2 takes the
        /// first after turning it into 0 or 1 in place in the caller's array. Only an exact 1
        /// counts as a signal, and the action codes must be 0, 1 or 2, since any other code leaves
        /// Buy or Sell null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateHighRateBet2Sig(UInt16 ActionBuy, UInt16 ActionSell, float[][] DataLineArr1, float[][] DataLineArr2, float[] InputDataArray)
        {
            if (DataLineArr1 == null || DataLineArr2 == null)
                return null;

            Boolean CheckStart = false, CheckEnd = false;
            int length = InputDataArray.Length;
            int start = 0, end = 0;
            float temp;
            float[] Buy = null, Sell = null;
            float[] OutputDataArray = new float[InputDataArray.Length];

            if (ActionBuy == 1)
            {
                Buy = DataLineArr2[1];
            }
            else if (ActionBuy == 0)
            {
                Buy = DataLineArr2[0];
            }
            else if (ActionBuy == 2)
            {
                Buy = DataLineArr2[0];

                // With action 2, any nonzero value, NaN included, becomes 1, and the change is
                // written into DataLineArr2[0] itself.
                for (int iTemp = 0; iTemp < Buy.Length; iTemp++)
                {
                    if (Buy[iTemp] != 0)
                        Buy[iTemp] = 1;
                    else
                        Buy[iTemp] = 0;
                }
            }

            if (ActionSell == 1)
            {
                Sell = DataLineArr1[1];
            }
            else if (ActionSell == 0)
            {
                Sell = DataLineArr1[0];
            }
            else if (ActionSell == 2)
            {
                Sell = DataLineArr1[0];

                for (int iTemp = 0; iTemp < Sell.Length; iTemp++)
                {
                    if (Sell[iTemp] != 0)
                        Sell[iTemp] = 1;
                    else
                        Sell[iTemp] = 0;
                }
            }

            temp = 0;
            // For example, with Buy at bars 2 and 6 and no Sell, bars 2 to 5 get the running high
            // of their inputs and bar 6 stays 0. The next Buy after bar 6 opens a new segment.
            for (int i = 0; i < length; i++)
            {
                // A Sell bar opens a segment even when one is already open; this moves start
                // forward and drops the bars since the old start without output. A Buy bar opens a
                // segment only when none is open.
                if ((!CheckStart && (Buy[i] == 1)) || (Sell[i] == 1))
                {
                    start = i;
                    CheckStart = true;
                    continue;
                }
                if (CheckStart)
                {
                    if (!CheckEnd)
                    {
                        // A Sell bar was already caught above, so only a Buy bar reaches this test
                        // with a 1, and an open segment ends at the next Buy. That closing bar
                        // gets no output and does not open a new segment, because the flags are
                        // cleared right after the fill.
                        if ((Buy[i] == 1) || (Sell[i] == 1))
                        {
                            end = i;
                            CheckEnd = true;
                        }

                    }
                }
                // If the series ends while a segment is open, end is set to length so the fill
                // includes the last bar.
                if ((CheckStart && !CheckEnd) && (i == ( length - 1)))
                {
                    end = length;
                    CheckEnd = true;
                }

                if ((CheckStart & CheckEnd))
                {
                    // The fill runs from start to end - 1. temp tracks the highest value so far,
                    // with 0 meaning none yet, so the first bar copies its input, a new high is
                    // copied, and other bars repeat the previous output. Inputs 5, 3, 7 give 5, 5,
                    // 7.
                    for (int j = start; j < end; j++)
                    {
                        if (temp == 0)
                        {
                            temp = InputDataArray[j];
                            OutputDataArray[j] = InputDataArray[j];
                        }
                        else if (InputDataArray[j] > temp)
                        {
                            temp = InputDataArray[j];
                            OutputDataArray[j] = InputDataArray[j];
                        }
                        else
                        {
                            OutputDataArray[j] = OutputDataArray[j - 1];
                        }
                    }
                    CheckStart = false;
                    CheckEnd = false;
                    // Resetting temp makes each segment's maximum independent of the previous
                    // segment.
                    temp = 0;
                }
            }
            return OutputDataArray;
        }
        #endregion

        #region CalculateHighestOfLines

        /// <summary>
        /// Takes the larger of the two lines at each bar, sized by DataLineArr2, so DataLineArr1
        /// must be at least as long. When either value is NaN the comparison is false and
        /// DataLineArr2's value is taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateHighestOfLines(float[] DataLineArr1, float[] DataLineArr2)
        {
            float[] OutputDataArray = new float[DataLineArr2.Length];
            int length = DataLineArr2.Length;
            for (int i = 0; i < length; i++)
            {
                if (DataLineArr1[i] > DataLineArr2[i])
                {
                    OutputDataArray[i] = DataLineArr1[i];
                }
                else
                {
                    OutputDataArray[i] = DataLineArr2[i];
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region LowRate_BetTwoSignals

        /// <summary>
        /// Uses the same segment rules as CalculateHighRateBet2Sig, including the action codes and
        /// the in-place 0 or 1 conversion, but tracks the running lowest InputDataArray value
        /// within each segment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateLowRateBet2Sig(UInt16 ActionBuy, UInt16 ActionSell, float[][] DataLineArr1, float[][] DataLineArr2, float[] InputDataArray)
        {
            if (DataLineArr1 == null || DataLineArr2 == null)
                return null;

            Boolean CheckStart = false, CheckEnd = false;
            int length = InputDataArray.Length;
            int start = 0, end = 0;
            float temp;
            float[] Buy = null, Sell = null;
            float[] OutputDataArray = new float[InputDataArray.Length];

            if (ActionBuy == 1)
            {
                Buy = DataLineArr2[1];
            }
            else if (ActionBuy == 0)
            {
                Buy = DataLineArr2[0];
            }
            else if (ActionBuy == 2)
            {
                Buy = DataLineArr2[0];

                for (int iTemp = 0; iTemp < Buy.Length; iTemp++)
                {
                    if (Buy[iTemp] != 0)
                        Buy[iTemp] = 1;
                    else
                        Buy[iTemp] = 0;
                }
            }

            if (ActionSell == 1)
            {
                Sell = DataLineArr1[1];
            }
            else if (ActionSell == 0)
            {
                Sell = DataLineArr1[0];
            }
            else if (ActionSell == 2)
            {
                Sell = DataLineArr1[0];

                for (int iTemp = 0; iTemp < Sell.Length; iTemp++)
                {
                    if (Sell[iTemp] != 0)
                        Sell[iTemp] = 1;
                    else
                        Sell[iTemp] = 0;
                }
            }

            temp = 0;
            for (int i = 0; i < length; i++)
            {
                if ((!CheckStart && (Buy[i] == 1)) || (Sell[i] == 1))
                {
                    start = i;
                    CheckStart = true;
                    continue;
                }
                if (CheckStart)
                {
                    if (!CheckEnd)
                    {
                        if ((Buy[i] == 1) || (Sell[i] == 1))
                        {
                            end = i;
                            CheckEnd = true;
                        }

                    }
                }
                if ((CheckStart && !CheckEnd) && (i == (length - 1)))
                {
                    end = length;
                    CheckEnd = true;
                }

                if ((CheckStart & CheckEnd))
                {
                    // temp equal to 0 means no minimum yet. So a 0 input inside a segment becomes
                    // the output, and the following bar restarts the minimum from its own value.
                    // Inputs 5, 0, 7 give 5, 0, 7, while inputs 5, 3, 7 give 5, 3, 3.
                    for (int j = start; j < end; j++)
                    {
                        if (temp == 0)
                        {
                            temp = InputDataArray[j];
                            OutputDataArray[j] = InputDataArray[j];
                        }
                        else if (InputDataArray[j] < temp)
                        {
                            temp = InputDataArray[j];
                            OutputDataArray[j] = InputDataArray[j];
                        }
                        else
                        {
                            OutputDataArray[j] = OutputDataArray[j - 1];
                        }
                    }
                    CheckStart = false;
                    CheckEnd = false;
                    temp = 0;
                }
            }
            return OutputDataArray;
        }
        #endregion

        #region CalculateLowestOfLines

        /// <summary>
        /// Takes the smaller of the two lines at each bar, sized by DataLineArr2. A NaN on either
        /// side makes the comparison false and picks DataLineArr2's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateLowestOfLines(float[] DataLineArr1, float[] DataLineArr2)
        {
            float[] OutputDataArray = new float[DataLineArr2.Length];
            int length = DataLineArr2.Length;
            for (int i = 0; i < length; i++)
            {
                if (DataLineArr1[i] < DataLineArr2[i])
                {
                    OutputDataArray[i] = DataLineArr1[i];
                }
                else
                {
                    OutputDataArray[i] = DataLineArr2[i];
                }
            }
            return OutputDataArray;
        }
        #endregion

        #region CalculateDiffOfLines

        /// <summary>
        /// Subtracts DataLineArr2 from DataLineArr1 only on bars where both are nonzero, treating 0
        /// as missing data; other bars stay 0. The result is sized by DataLineArr2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateDiffOfLines(float[] DataLineArr1, float[] DataLineArr2)
        {
            float[] OutputDataArray = new float[DataLineArr2.Length];
            int length = DataLineArr2.Length;
            for (int i = 0; i < length; i++)
            {
                if (DataLineArr1[i] != 0 && DataLineArr2[i] != 0)
                {
                    OutputDataArray[i] = DataLineArr1[i] - DataLineArr2[i];
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateMoveUp

        /// <summary>
        /// Copies DataLineArr on bars that end a run of at least Bars consecutive strict rises; an
        /// equal or lower bar resets the run. With Bars 2, input [1, 2, 3, 2] gives [0, 0, 3, 0]. A
        /// Bars of 0 or less copies every bar from bar 1 on, and an empty array throws on bar 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateMoveUp(Int32 Bars, float[] DataLineArr)
        {
            int count = 0;
            int length = DataLineArr.Length;
            float[] OutputDataArray = new float[DataLineArr.Length];
            OutputDataArray[0] = 0;
            for (int i = 1; i < length; i++)
            {
                if (DataLineArr[i - 1] < DataLineArr[i])
                {
                    count += 1;
                }
                else count = 0;
                if (Bars <= count)
                {
                    OutputDataArray[i] = DataLineArr[i];
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateMulOfLinesWithQty

        /// <summary>
        /// Outputs the quantity from Input2 on bars where Input1 is nonzero and 0 elsewhere, sized
        /// by Input2. The long quantity is converted to float, so values above 2 to the 24th may be
        /// rounded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateMulOfLinesWithQty(float[] Input1, long[] Input2)
        {
            int length = Input2.Length;
            float[] OutputDataArray = new float[Input2.Length];
            int temp = 0;
            for (int i = 0; i < length; i++)
            {
                if (Input1[i] != 0)
                    temp = 1;
                else
                    temp = 0;
                OutputDataArray[i] = temp * Input2[i];
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateMoveDown

        /// <summary>
        /// Mirror of CalculateMoveUp for strict falls. With Bars 2, input [3, 2, 1, 2] gives [0, 0,
        /// 1, 0].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateMoveDown(Int32 Bars, float[] DataLineArr)
        {
            int count = 0;
            int length = DataLineArr.Length;
            float[] OutputDataArray = new float[DataLineArr.Length];
            OutputDataArray[0] = 0;
            for (int i = 1; i < length; i++)
            {
                if (DataLineArr[i - 1] > DataLineArr[i])
                {
                    count += 1;
                }
                else count = 0;
                if (Bars <= count)
                {
                    OutputDataArray[i] = DataLineArr[i];
                }
            }
            return OutputDataArray;
        }
        #endregion

        #region CalculatePercentChangeOfLine

        /// <summary>
        /// Percent change from the DataLineArr1 value ShiftValue2 bars back to the DataLineArr2
        /// value ShiftValue1 bars back. With a base of 100 and a later value of 110, the result is
        /// 10. Bars where either shifted index would be negative, or where the base is 0, stay 0,
        /// and the length is the shorter line's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculatePercentChangeOfLine(Int32 ShiftValue1, Int32 ShiftValue2, float[] DataLineArr1, float[] DataLineArr2)
        {
            int length = Math.Min(DataLineArr1.Length, DataLineArr2.Length);
            float[] OutputDataArray = new float[length];
            for (int i = 0; i < length; i++)
            {
                if (((i - ShiftValue1) >= 0) && (i - ShiftValue2) >= 0 && DataLineArr1[i - ShiftValue2] != 0)
                {
                    OutputDataArray[i] = (((DataLineArr2[i - ShiftValue1] - DataLineArr1[i - ShiftValue2]) / DataLineArr1[i - ShiftValue2]) * 100);
                }
            }
            return OutputDataArray;
        }

        #endregion

        #region CalculateAvg

        /// <summary>
        /// Dispatches on PType, compared with the byte values of AnalysisConstants.AverageType, to
        /// one of five average routines; an unknown type returns null. Dcml is passed only to the
        /// WMA routine, and the one-element array created first is always replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateAvg(Int32 Period, byte PType, Int32 ShiftBy, float[] InArray, Int32 Dcml)
        {
            float[] OutputValues = new float[1];

            switch (PType)
            {
                case (byte)AnalysisConstants.AverageType.SMA:
                    // SMA goes to CalculateSMAOptimised, not to CalculateSMA_New.
                    OutputValues = Studies.CalculateSMAOptimised(Period, ShiftBy, InArray);
                    break;
                case (byte)AnalysisConstants.AverageType.EMA:
                    OutputValues = Studies.CalculateEMA_New(Period, ShiftBy, InArray);
                    break;
                case (byte)AnalysisConstants.AverageType.WMA:
                    OutputValues = Studies.CalculateWMA_New(Period, ShiftBy, InArray, Dcml);
                    break;
                case (byte)AnalysisConstants.AverageType.Vidya:
                    OutputValues = Studies.CalculateAvgVidya_New(Period, ShiftBy, InArray);
                    break;
                case (byte)AnalysisConstants.AverageType.Wilders:
                    OutputValues = Studies.CalculateWildersSmoothAvg_New(Period, ShiftBy, InArray);
                    break;
                default:
                    OutputValues = null;
                    break;
            }
            return OutputValues;
        }

        #endregion

        #region CalculateSMA

        /// <summary>
        /// Simple moving average that, like CalculateSMAForMOSuperTrnd, starts its windows at the
        /// first nonzero input and writes each full window of Period bars ending at Count to Count
        /// + ShiftBy; warm-up bars stay 0. Returns null when the input is shorter than Period. If
        /// every input is 0, averaging starts from bar 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateSMA_New(Int32 Period, Int32 ShiftBy, float[] InArray)
        {
            float tmpValue = 0f;
            float[] RetCalc;
            int Count, FirstrealValue = -1;
            Int32 TotalPeriod = Period;
            if (InArray.Length < Period)
                return null;

            Int32 len = InArray.Length;
            Int32 Shift = 0;

            for (int index1 = 0; index1 < InArray.Length; index1++)//removing all the null and zero in first column and marking the first realvalue index
            {
                if (InArray[index1] != 0)
                {
                    FirstrealValue = index1;
                    break;
                }
            }
            if (FirstrealValue < 0)//got null or zero
            {
                FirstrealValue = 0;
            }
            Period = FirstrealValue + Period;
            if (ShiftBy < FirstrealValue)
            {
                Shift = ShiftBy;
            }
            else
                Shift = FirstrealValue;

            RetCalc = new float[InArray.Length];
            for (Count = FirstrealValue; Count < len; Count++)
            {
                if (Count + ShiftBy >= len + 1)    // break when
                    break;
                if (Count < Period - 1 - Shift)
                {
                    RetCalc[Count] = 0;
                }
                else
                {
                    for (int i = 0; i < TotalPeriod; i++)
                    {
                        tmpValue = tmpValue + InArray[Count - i];
                    }
                    tmpValue = tmpValue / TotalPeriod;

                    // The loop stops at the first window whose shifted target would fall past the
                    // end, so with ShiftBy 2 the last two windows are never computed.
                    if (Count + ShiftBy >= len)
                        break;
                    RetCalc[Count + ShiftBy] = tmpValue;
                    tmpValue = 0;
                }
            }
            return RetCalc;
        }

        /// <summary>
        /// Rolling simple moving average: the first Period inputs are summed once, then each later
        /// bar adds its new value and drops the value Period bars back. Input [1, 2, 3, 4] with
        /// Period 3 gives [0, 0, 2, 3]. It needs at least Period bars and a Period above 0, and an
        /// empty input returns null. Unlike CalculateSMA_New, leading zeros are averaged in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Single[] CalculateSMAOptimised(Int32 Period, Int32 ShiftBy, Single[] InArray)
        {
            if (InArray.Length == 0)
                return null;

            Single[] SMAValue = new Single[InArray.Length];
            Single sum = 0;

            for (int iBar = 0; iBar < Period; iBar++)
                sum = sum + InArray[iBar];

            SMAValue[Period-1] = sum / Period;
            
            for (int iBar = Period; iBar < InArray.Length; iBar++)
            {
                // Each bar's average is computed from the sum plus the incoming value minus the
                // outgoing one, and then sum is updated with the same two values.
                SMAValue[iBar] = (sum + InArray[iBar] - InArray[iBar - Period]) / Period;
                sum = sum + (InArray[iBar] - InArray[iBar - Period]);
            }

            if (ShiftBy != 0)
                ShiftBySeries(SMAValue, ShiftBy);

            return SMAValue;
        }

        #endregion

        #region CalculateEMA

        /// <summary>
        /// Exponential moving average seeded with the first input; each bar moves K = 2 / (Period +
        /// 1) of the way from the previous average toward the new value. With Period 9, K is 0.2,
        /// so a previous 10 and an input of 15 give 11. A Period of 0 returns null, and an empty
        /// input throws on bar 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateEMA_New(Int32 Period, Int32 ShiftBy, float[] InArray)
        {
            float K = 0f;
            if (Period == 0)
                return null;
            float[] EMAValue = new float[InArray.Length];
            int length = InArray.Length;
            EMAValue[0] = InArray[0];
            // 2f makes this a float division; integer division would give 0 for any Period above
            // 1.
            K = 2f / (Period + 1);
            for (int i = 1; i < length; i++)
            {
                EMAValue[i] = EMAValue[i - 1] + K * (InArray[i] - EMAValue[i - 1]);
            }
            // This is called even when ShiftBy is 0, in which case the in-place copy leaves the
            // values unchanged.
            EMAValue = ShiftBySeries(EMAValue, ShiftBy);
            return EMAValue;
        }

        #endregion

        #region CalculateWMA

        /// <summary>
        /// Linearly weighted moving average: within each window the newest bar weighs Period and
        /// the oldest weighs 1, and the result is rounded to Dcml decimals. Bars before Period - 1
        /// are NaN, and an input shorter than Period returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateWMA_New(Int32 Period, Int32 ShiftBy, float[] InArray, Int32 Dcml)
        {
            double tempResult = 0;

            if (InArray.Length < Period)
                return null;

            float[] WMAValue = new float[InArray.Length];

            int length = InArray.Length;
            int weights = Period;

            for (int iBar = 0; iBar < length; iBar++)
            {
                if (iBar < Period - 1)
                {
                    WMAValue[iBar] = Convert.ToSingle(Double.NaN);
                }
                else
                {
                    for (int i = 0; i < Period; i++)
                    {
                        tempResult += InArray[iBar - i] * (Period - i);
                        // Adding 0 through Period - 1 to the starting Period gives Period times
                        // (Period + 1) / 2, the sum of the weights. For Period 3, 3 + 0 + 1 + 2 =
                        // 6, which equals 3 + 2 + 1.
                        weights = weights + i;
                    }
                    // For inputs 1, 2, 3 with Period 3, the weighted sum is 3*3 + 2*2 + 1*1 = 14,
                    // and 14 / 6 rounded to two decimals is 2.33.
                    tempResult = Math.Round(Convert.ToDouble(tempResult / weights), Dcml);
                    WMAValue[iBar] = Convert.ToSingle(tempResult);
                    tempResult = 0;
                    // weights and tempResult are reset so each window starts from scratch.
                    weights = Period;
                }

            }
            WMAValue = ShiftBySeries(WMAValue, ShiftBy);
            return WMAValue;
        }

        #endregion

        #region CalculateAvgVidya

        /// <summary>
        /// An EMA whose factor K = 2 / (Period + 1) is scaled each bar by the absolute CMO value
        /// divided by 100. With Period 9 and a CMO of 50 the factor is 0.1, giving 0.1 times the
        /// input plus 0.9 times the previous value. The CMO period is fixed at 9 whatever Period
        /// is, and with fewer than 9 inputs CalculateCMO returns null, which is passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateAvgVidya_New(Int32 Period, Int32 ShiftBy, float[] InArray)
        {
            float K;
            float[] CMO;
            float[] Vidya = new float[InArray.Length];

            CMO = new float[InArray.Length];

            K = Convert.ToSingle(Convert.ToDecimal(2) / (Period + 1));
            CMO = CalculateCMO(InArray, 9);
            if (CMO == null)
                return null;

            Int32 length = InArray.Length;

            for (int i = 0; i < length; i++)
            {
                // A NaN CMO sets the value to the input. This always happens at bar 0, which is
                // also why bar 0 never reads Vidya[i - 1], and it happens again whenever a window
                // has no change.
                if (Single.IsNaN(CMO[i]))
                {
                    Vidya[i] = InArray[i];
                }
                else
                {
                    // Bars where CalculateCMO left 0, which are bars 1 to 7 with its period of 9,
                    // give a factor of 0 and simply repeat the previous value, so they hold the
                    // first input.
                    Vidya[i] = InArray[i] * K * ((Math.Abs(CMO[i])) / 100) + Vidya[i - 1] * (1 - K * ((Math.Abs(CMO[i])) / 100));
                }
            }
            Vidya = ShiftBySeries(Vidya, ShiftBy);

            return Vidya;
        }

        #endregion

        #region CalculateWildersSmoothAvg

        /// <summary>
        /// Smoothing seeded with the first input: each bar keeps (Period - 1) / Period of the
        /// previous value and adds 1 / Period of the new one. With Period 14, a previous 10 and an
        /// input of 24 give (10 * 13 + 24) / 14 = 11. Returns null when there are fewer bars than
        /// Period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateWildersSmoothAvg_New(Int32 Period, Int32 ShiftBy, float[] InArray)
        {
            if (InArray.Length < Period)
                return null;

            float[] WSAVG;
            int length = InArray.Length;
            WSAVG = new float[InArray.Length];
            WSAVG[0] = InArray[0];
            for (int i = 1; i < length; i++)
            {
                WSAVG[i] = ((WSAVG[i - 1] * (Period - 1) + InArray[i]) / Period);
            }
            WSAVG = ShiftBySeries(WSAVG, ShiftBy);

            return WSAVG;
        }
        #endregion

        #region CalculateATR

        /// <summary>
        /// Averages the true ranges from CalculateTR. The first AvgPeriod values are averaged into
        /// bar AvgPeriod - 1, and each later bar is smoothed like CalculateWildersSmoothAvg_New;
        /// bars before AvgPeriod - 1 stay 0. Returns null when there are fewer bars than AvgPeriod.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateATR(Int32 AvgPeriod, float[] HighArr, float[] LowArr, float[] CloseArr)
        {
            float[] TRArr;
            float[] ATRArr;

            if (HighArr.Length < AvgPeriod)
                return null;

            int length = HighArr.Length;

            TRArr = CalculateTR(HighArr, LowArr, CloseArr);

            float temp = 0;

            // The seed includes TR[0], which is just High minus Low because bar 0 has no previous
            // close.
            for (int i = 0; i < AvgPeriod; i++)
                temp = temp + TRArr[i];

            temp = temp / AvgPeriod;

            ATRArr = new float[HighArr.Length];
            ATRArr[AvgPeriod - 1] = temp;

            for (int i = AvgPeriod; i < length; i++)
            {
                // With AvgPeriod 3, a previous value of 2 and a true range of 5, the result is (2
                // * 2 + 5) / 3 = 3.
                ATRArr[i] = ((ATRArr[i - 1] * (AvgPeriod - 1) + TRArr[i]) / AvgPeriod);
            }
            return ATRArr;
        }

        /// <summary>
        /// True range for each bar: the largest of High minus Low and the distances of High and Low
        /// from the previous close; bar 0 uses High minus Low alone. With High 12, Low 10 and a
        /// previous close of 9, the three values are 2, 3 and 1, so the result is 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateTR(float[] HighArr, float[] LowArr, float[] CloseArr)
        {
            float Max1, Max2, Max3;
            float[] TRArr = new float[HighArr.Length];

            int length = HighArr.Length;

            TRArr[0] = HighArr[0] - LowArr[0];

            for (int i = 1; i < length; i++)
            {
                Max1 = HighArr[i] - LowArr[i];
                Max2 = Math.Abs(HighArr[i] - CloseArr[i - 1]);
                Max3 = Math.Abs(LowArr[i] - CloseArr[i - 1]);
                // Ties fall through to the later branches, but those still pick a value equal to
                // the largest, so the order of the tests does not change the result.
                if (Max1 > Max2 && Max1 > Max3)
                    TRArr[i] = Max1;
                else if (Max2 > Max3)
                    TRArr[i] = Max2;
                else
                    TRArr[i] = Max3;
            }
            return TRArr;
        }

        #endregion

        #region CalculateCMO

        /// <summary>
        /// Over each window, sums the rises and the falls and returns (rises minus falls) / (rises
        /// plus falls) times 100, a value from -100 to 100. Bar 0 is NaN and bars 1 to Period - 2
        /// stay 0. Bar Period - 1 uses the Period - 1 changes within bars 0 to Period - 1, and each
        /// later bar i uses the Period changes ending at i. A window with no change gives 0 / 0,
        /// which is NaN, and an input shorter than Period returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateCMO(float[] InArray, int Period)
        {
            if (InArray.Length < Period)
                return null;

            Single Temp1 = 0;
            Single Temp2 = 0;

            float[] CMOarr = new float[InArray.Length];

            int length = InArray.Length;

            for (int i = 0; i < length; i++)
            {
                Temp1 = 0;
                Temp2 = 0;
                if (i == 0)
                {
                    CMOarr[i] = Single.NaN;
                    for (int j = 1; j < Period; j++)
                    {
                        if (InArray[j] > InArray[j - 1])
                        {
                            Temp1 = Temp1 + (InArray[j] - InArray[j - 1]);
                        }
                        else if (InArray[j] < InArray[j - 1])
                        {
                            Temp2 = Temp2 + Math.Abs(InArray[j] - InArray[j - 1]);
                        }
                    }
                    // Jumping i to Period - 1 makes the shared assignment below store the first
                    // window at bar Period - 1. The loop's i++ then continues at bar Period,
                    // skipping bars 1 to Period - 2.
                    i = Period - 1;
                }
                else
                {
                    for (int j = i - Period + 1; j <= i; j++)
                    {
                        if (InArray[j] > InArray[j - 1])
                        {
                            Temp1 = Temp1 + (InArray[j] - InArray[j - 1]);
                        }
                        else if (InArray[j] < InArray[j - 1])
                        {
                            Temp2 = Temp2 + Math.Abs(InArray[j] - InArray[j - 1]);
                        }
                    }

                }
                // With rises summing to 6 and falls to 2, the result is (6 - 2) / (6 + 2) * 100 =
                // 50.
                CMOarr[i] = (Temp1 - Temp2) / (Temp1 + Temp2) * 100;

            }

            return CMOarr;
        }

        #endregion

        #region ShiftBySeries

        /// <summary>
        /// Shifts DataArr in place by ShiftBy positions, right for a positive value and left for a
        /// negative one, and returns the same array. Array.Copy handles the overlap as if through a
        /// temporary copy, and the vacated positions keep their old values. [1, 2, 3, 4] shifted by
        /// 1 becomes [1, 1, 2, 3], and shifted by -1 becomes [2, 3, 4, 4]. A shift larger than the
        /// array length makes the copy length negative, which Array.Copy rejects with an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] ShiftBySeries(float[] DataArr, int ShiftBy)
        {
            if (ShiftBy >= 0)
            {
                System.Array.Copy(DataArr, 0, DataArr, ShiftBy, DataArr.Length - ShiftBy);
            }
            else
            {
                System.Array.Copy(DataArr, Math.Abs(ShiftBy), DataArr, 0, DataArr.Length + ShiftBy);
            }
            return DataArr;
        }
        #endregion

        #region Crossover, Crossunder

        /// <summary>
        /// Passes the two lines, the crossing percentage and Dcml to
        /// DetectCrossOverforSignalCrossNew, reordering them so the lines come first, and returns
        /// its jagged array unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateSignalCrossover(float CrossingPcnt, float[] InputLine1 , float[] InputLine2, int Dcml)
        {
            return DetectCrossOverforSignalCrossNew(InputLine1, InputLine2, CrossingPcnt, Dcml);
        }
       
        #endregion
    }
}
