/*
 * Turns per-bar price, volume and time series into signal rows, rolling highs and lows,
 * price-at-signal lines, period keys, SuperTrend bands and stop-loss levels for charting and
 * strategy studies. Many methods return a two-row float[][] that holds 1 at the bars where a
 * condition fires and 0 elsewhere; CalculateLastSignalToRate, CalculateLastTwoSignalToRate,
 * CalculateSignalLast and CalculateNotOfSignal take such two-row arrays as input. Most methods
 * allocate their output and work only on their arguments. Timestamps are int second counts, and a
 * day is taken as a whole 86400-second block.
 */
using System;
using System.Linq;

using System.Windows.Forms;

using System.Runtime.CompilerServices;
using System.Management;
using Microsoft.Win32;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SqlClient;
namespace HelperUtility
{
    internal partial class Studies
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] DetectCrossOver(float[] InputLine1, float[] InputLine2, float CrossingPcnt)
        {

            // The loop bound comes from InputLine1 alone, so InputLine2 must be at least as long,
            // or the reads of InputLine2[i] throw.
            int Amt = InputLine1.Length;
            // Holds the value of the opposite line on the bar of the most recent cross; the
            // percentage tests below measure against it.
            float Higherline = 0;
            // bool_1 arms a pending downward flag and bool_2 arms a pending upward one. A new
            // cross in one direction disarms the other, so at most one flag is pending at a time.
            bool bool_1 = false;
            bool bool_2 = false;
            int Ctr = 0;
            float[][] OutputLine = new float[2][];
            OutputLine[Ctr] = new float[InputLine1.Length];
            OutputLine[Ctr + 1] = new float[InputLine2.Length];
            // Bar 0 has no previous bar to compare with, so it can never be flagged.
            OutputLine[Ctr + 1][0] = 0;
            OutputLine[Ctr][0] = 0;
            for (int i = 1; i < Amt; i++)
            {

                OutputLine[Ctr + 1][i] = 0;
                OutputLine[Ctr][i] = 0;
                // The comparisons are strict, so a bar where the lines are equal neither starts
                // nor completes a cross, and both branches can never match on the same bar.
                if (InputLine1[i - 1] < InputLine2[i - 1] && InputLine1[i] > InputLine2[i])
                {
                    // If either line is 0 on either bar, the cross is ignored and nothing is
                    // armed.
                    if (InputLine1[i] != 0f && InputLine2[i] != 0f && InputLine1[i - 1] != 0 && InputLine2[i - 1] != 0f)
                    {
                        Higherline = InputLine2[i];
                        bool_2 = true;
                        bool_1 = false;
                    }
                }
                if (InputLine1[i - 1] > InputLine2[i - 1] && InputLine1[i] < InputLine2[i])
                {
                    if (InputLine1[i] != 0 && InputLine2[i] != 0 && InputLine1[i - 1] != 0 && InputLine2[i - 1] != 0)
                    {
                        Higherline = InputLine1[i];
                        bool_1 = true;
                        bool_2 = false;
                    }
                }

                if ((Math.Abs((double)((Higherline - InputLine1[i]) / InputLine1[i] * 100f)) >= (double)CrossingPcnt ? true : CrossingPcnt == 0f) && bool_2)
                {
                    OutputLine[Ctr + 1][i] = 1f;
                    bool_2 = false;
                }
                if ((((double)((Higherline - InputLine2[i]) / InputLine2[i] * 100f) >= (double)CrossingPcnt ? true : CrossingPcnt == 0f) && bool_1))
                {
                    OutputLine[Ctr][i] = 1f;
                    bool_1 = false;
                }
            }
            return OutputLine;
        }


        /// <summary>
        /// Uses the same arming and threshold logic as DetectCrossOver. The difference is that the
        /// loop stops at the shorter input, so lines of unequal length can be passed without an
        /// out-of-range read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] DetectCrossOverforSignalCross(float[] InputLine1, float[] InputLine2, float CrossingPcnt)
        {

            // Each output row is still sized to its own input. Any bars past the shorter length
            // stay 0.
            int Amt = Math.Min(InputLine1.Length, InputLine2.Length);
            float Higherline = 0;
            bool bool_1 = false;
            bool bool_2 = false;
            int Ctr = 0;
            float[][] OutputLine = new float[2][];
            OutputLine[Ctr] = new float[InputLine1.Length];
            OutputLine[Ctr + 1] = new float[InputLine2.Length];
            OutputLine[Ctr + 1][0] = 0;
            OutputLine[Ctr][0] = 0;
            for (int i = 1; i < Amt; i++)
            {

                OutputLine[Ctr + 1][i] = 0;
                OutputLine[Ctr][i] = 0;
                if (InputLine1[i - 1] < InputLine2[i - 1] && InputLine1[i] > InputLine2[i])
                {
                    if (InputLine1[i] != 0f && InputLine2[i] != 0f && InputLine1[i - 1] != 0 && InputLine2[i - 1] != 0f)
                    {
                        Higherline = InputLine2[i];
                        bool_2 = true;
                        bool_1 = false;
                    }
                }
                if (InputLine1[i - 1] > InputLine2[i - 1] && InputLine1[i] < InputLine2[i])
                {
                    if (InputLine1[i] != 0 && InputLine2[i] != 0 && InputLine1[i - 1] != 0 && InputLine2[i - 1] != 0)
                    {
                        Higherline = InputLine1[i];
                        bool_1 = true;
                        bool_2 = false;
                    }
                }

                if ((Math.Abs((double)((Higherline - InputLine1[i]) / InputLine1[i] * 100f)) >= (double)CrossingPcnt ? true : CrossingPcnt == 0f) && bool_2)
                {
                    OutputLine[Ctr + 1][i] = 1f;
                    bool_2 = false;
                }
                if ((((double)((Higherline - InputLine2[i]) / InputLine2[i] * 100f) >= (double)CrossingPcnt ? true : CrossingPcnt == 0f) && bool_1))
                {
                    OutputLine[Ctr][i] = 1f;
                    bool_1 = false;
                }
            }
            return OutputLine;
        }

        /// <summary>
        /// Marks crosses only on the bar where they happen, with nothing carried over between bars.
        /// Values are compared after rounding to Dcml decimals. A cross completes when the lines
        /// touch (&gt;= or &lt;=), not only when they pass. Upward crosses go to row 1 and downward
        /// crosses to row 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] DetectCrossOverforSignalCrossNew(float[] InputLine1, float[] InputLine2, float CrossingPcnt, int Dcml)
        {

            int Amt = InputLine1.Length;

            int Ctr = 0;
            float[][] OutputLine = new float[2][];
            OutputLine[Ctr] = new float[InputLine1.Length];
            OutputLine[Ctr + 1] = new float[InputLine2.Length];
            OutputLine[Ctr + 1][0] = 0;
            OutputLine[Ctr][0] = 0;

            float f__IL1_current = 0, f__IL2_current = 0, f__IL1_previous = 0, f__IL2_previous = 0;
            for (int i = 1; i < Amt; i++)
            {

                OutputLine[Ctr + 1][i] = 0;
                OutputLine[Ctr][i] = 0;

                f__IL1_previous = InputLine1[i - 1];
                f__IL2_previous = InputLine2[i - 1];
                f__IL1_current = InputLine1[i];
                f__IL2_current = InputLine2[i];


                // A 0 on either line, on either bar, skips the bar completely.
                if (f__IL1_previous != 0f && f__IL2_previous != 0f && f__IL1_current != 0f && f__IL2_current != 0f)
                {
                    if ((Math.Round((double)f__IL1_previous, Dcml) < Math.Round((double)f__IL2_previous, Dcml)) && (Math.Round((double)f__IL1_current, Dcml) >= Math.Round((double)f__IL2_current, Dcml)))
                    {
                        if (CrossingPcnt == 0)
                        {
                            OutputLine[Ctr + 1][i] = 1;
                        }
                        else
                        {
                            // The threshold is checked only on the crossing bar. In the example
                            // above, CrossingPcnt 1 gives |10-10.001|/10.001*100 ≈ 0.01, so no
                            // flag is written, and later bars never check this cross again.
                            if (Math.Abs((double)((f__IL2_current - f__IL1_current) / f__IL1_current * 100f)) >= (double)CrossingPcnt)
                            {
                                OutputLine[Ctr + 1][i] = 1;
                            }
                        }
                    }
                    else if ((Math.Round((double)f__IL1_previous, Dcml) > Math.Round((double)f__IL2_previous, Dcml)) && (Math.Round((double)f__IL1_current, Dcml) <= Math.Round((double)f__IL2_current, Dcml)))
                    {
                        if (CrossingPcnt == 0)
                        {
                            OutputLine[Ctr][i] = 1;
                        }
                        else
                        {
                            if ((Math.Abs((double)((f__IL1_current - f__IL2_current) / f__IL2_current * 100f)) >= (double)CrossingPcnt) || (CrossingPcnt == 0f))
                            {
                                OutputLine[Ctr][i] = 1;
                            }
                        }
                    }


                }
            }
            return OutputLine;
        }


        /// <summary>
        /// Rolling maximum over Period bars. Returns null when there are fewer than Period values.
        /// The result is offset one bar later when Bars is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateRangeHighest(int Period, int Bars, float[] DataLineArr)
        {
            if (DataLineArr.Length < Period) return null;
            int Amt = DataLineArr.Length;
            float Maximum;
            int SettingForBars;
            // The result is Period longer than the input so that the one-bar offset still fits.
            // Slots before Period-1 (plus the offset) stay 0, and so does the unused tail.
            float[] Arr = new float[DataLineArr.Length + Period];

            // With Bars 0 each value is written at i+1, so a bar sees the range of the bars before
            // it. Any other Bars value writes at i.
            if (Bars == 0)
            {
                SettingForBars = 1;
            }
            else
            {
                SettingForBars = 0;
            }
            for (int i =Period-1; i < DataLineArr.Length; i++)
            {
                // Starting at 0 means a window whose values are all negative yields 0.
                Maximum = 0;
                // The window runs from i-Period+1 up to i-1, so bar i is not included. Example:
                // Period 3 on data [5,8,6,7]. At i=2 the window is indices 0..1, giving 8. At i=3
                // it is indices 1..2, giving 8. With Bars 0 these land in Arr[3] and Arr[4]. A
                // Period of 1 leaves the window empty, so every value is 0.
                for (int j = i - Period + 1; j < i; j++)
                {
                    if (DataLineArr[j] > Maximum)
                    {
                        Maximum = DataLineArr[j];
                    }
                }
                Arr[i + SettingForBars] = Maximum;
            }
            return Arr;
        }

        /// <summary>
        /// Rolling minimum over Period bars. Unlike CalculateRangeHighest, the window includes bar
        /// i. Bars 0 shifts the output one bar later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateRangeLowest(int Period, int Bars, float[] DataLineArr)
        {
            if (DataLineArr.Length < Period) return null;
            int Amt = DataLineArr.Length;
            float Minimum;
            int SettingForBars;

            float[] Arr = new float[DataLineArr.Length + Period];

            if (Bars == 0)
            {
                SettingForBars = 1;
            }
            else
            {
                SettingForBars = 0;
            }

            for (int i = Period - 1; i < DataLineArr.Length; i++)
            {
                Minimum = 0;
                for (int j = i - Period + 1; j <= i; j++)
                {
                    // Zero doubles as "no minimum yet", so a zero in the window restarts the
                    // search at the next value. [0,5,3] yields 3, [3,0,5] yields 5, and only an
                    // all-zero window, or one ending in zero, yields 0.
                    if (DataLineArr[j] < Minimum || Minimum == 0)
                    {
                        Minimum = DataLineArr[j];
                    }
                }
                Arr[i + SettingForBars] = Minimum;
            }
            return Arr;

        }


        /// <summary>
        /// Volume version of CalculateRangeHighest over long values. It uses the same window, which
        /// excludes bar i, and the same Bars offset. The result is stored as float.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateRangeHighestQty(int Period, int Bars, long[] DataLineArr)
        {

            if (DataLineArr.Length < Period) return null;
            int Amt = DataLineArr.Length;
            float Maximum;
            int SettingForBars;
            float[] Arr = new float[DataLineArr.Length + Period];

            if (Bars == 0)
            {
                SettingForBars = 1;
            }
            else
            {
                SettingForBars =0;
            }

            for (int i = Period - 1; i < DataLineArr.Length; i++)
            {
                Maximum = 0;
                for (int j = i - Period + 1; j < i; j++)
                {
                    if (DataLineArr[j] > Maximum)
                    {
                        Maximum = DataLineArr[j];
                    }
                }
                // Convert.ToInt64 rounds the float maximum to the nearest whole number, with
                // halves going to even. Storing it back in a float keeps only about seven
                // significant digits of a large quantity.
                Arr[i + SettingForBars] = Convert.ToInt64(Maximum);
            }
            return Arr;
        }

        /// <summary>
        /// Volume version of CalculateRangeLowest. Bar i is inside the window, and zero is skipped
        /// in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateRangeLowestQty(int Period, int Bars, long[] DataLineArr)
        {
            if (DataLineArr.Length < Period) return null;

            int Amt = DataLineArr.Length;
            float Minimum;
            int SettingForBars;

            float[] Arr = new float[DataLineArr.Length + Period];

            if (Bars == 0)
            {
                SettingForBars = 1;
            }
            else
            {
                SettingForBars = 0;
            }

            for (int i = Period - 1; i < DataLineArr.Length; i++)
            {
                Minimum = 0;

                for (int j = i - Period + 1; j <= i; j++)
                {
                    if (DataLineArr[j] < Minimum || Minimum == 0)
                    {
                        Minimum = DataLineArr[j];
                    }
                }
                // Like the highest version, this rounds to a whole number and then stores it as
                // float.
                Arr[i + SettingForBars] = Convert.ToInt64(Minimum);
            }
            return Arr;
        }




        /// <summary>
        /// Divides the lines element by element over Input1's length. Input2 must be at least as
        /// long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateRatioOfLines(float[] Input1, float[] Input2)
        {

            float[] Result;
            int OuterloopBound = Input1.Length;

            Result = new float[Input1.Length];

            for (int i = 0; i < OuterloopBound; i++)
            {
                // Float division does not throw: a zero divisor gives Infinity, and 0/0 gives NaN.
                Result[i] = (float)(Input1[i] / Input2[i]);
            }
            return Result;
        }

        /// <summary>
        /// Adds the two lines element by element over Input1's length. Input2 must be at least as
        /// long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateSumOfLines(float[] Input1, float[] Input2)
        {

            float[] Result;

            int OuterloopBound = Input1.Length;

            Result = new float[Input1.Length];

            for (int i = 0; i < OuterloopBound; i++)
            {
                Result[i] = Input1[i] + Input2[i];
            }
            return Result;
        }



        /// <summary>
        /// Builds a line of the price at the latest signal. Once the first signal fires, every
        /// later bar i writes, at index i+Delay, the DataLineArr2 price from the most recent signal
        /// bar (shifted by Delay), adjusted by the slippage percent. The same price therefore
        /// repeats until the next signal. Slots that were never written become NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateLastSignalToRate(ushort Action, float[][] DataLineArr1, float[] DataLineArr2, int Delay, float Slipage, int SlipType)
        {
            if (DataLineArr1 == null) return null;
            bool boolak = false;
            int SignalPeriod = 0;

            int InnerLoopBound;
            float NextDayOpen = 0;
            // The loop covers only bars present in both the signal row and the price line.
            InnerLoopBound = Math.Min(DataLineArr1[0].Length, DataLineArr2.Length);
            float Spd = 0;

            // The extra Delay slots hold the values written ahead of the loop index.
            float[] Arr = new float[InnerLoopBound + Delay];

            // SlipType 1 raises the price by Slipage percent and SlipType 2 lowers it. Any other
            // type leaves it unadjusted.
            if (SlipType == 1)
            {
                Spd = Slipage;
            }
            if (SlipType == 2)
            {
                Spd = -Slipage;
            }

            for (int i = 0; i < InnerLoopBound; i++)
            {
                // Buy reacts to row 1 and Sell to row 0. Both also reads only row 0, so with Both,
                // row 1 signals are not used here.
                if (Action == (ushort)Actions.Buy)
                {
                    if (DataLineArr1[1][i] != 0)
                    {
                        boolak = true;
                        SignalPeriod = i + Delay;
                    }
                }
                else if (Action == (ushort)Actions.Sell)
                {
                    if (DataLineArr1[0][i] != 0)
                    {
                        boolak = true;
                        SignalPeriod = i + Delay;
                    }
                }
                else if (Action == (ushort)Actions.Both)
                {

                    if (DataLineArr1[0][i] != 0)
                    {
                        boolak = true;
                        SignalPeriod = i + Delay;
                    }

                }
                // boolak is never cleared, so from the first signal on, every bar writes a value.
                if (boolak)
                {
                    // Stops as soon as the delayed signal bar falls past the price line. The array
                    // is returned as it stands, and slots from here on are not converted to NaN.
                    if (SignalPeriod >= DataLineArr2.Length) return Arr;
                    // Example: Delay 1, SlipType 1, Slipage 0.5, a signal at bar 3 and price 104
                    // at bar 4. Arr[4] = 104 + 104*0.005 = 104.52, and each later bar i writes
                    // 104.52 at Arr[i+1]. Arr[0..3] become NaN.
                    NextDayOpen = DataLineArr2[SignalPeriod] + (DataLineArr2[SignalPeriod] * (Spd / 100));
                    Arr[i + Delay] = NextDayOpen;
                }

                // By the time bar i is checked, the write to Arr[i], made at iteration i-Delay,
                // has already happened when Delay is 0 or more. So only slots that were never
                // filled turn into NaN.
                if (Arr[i] == 0)
                {
                    Arr[i] = float.NaN;
                }
            }
            return Arr;
        }


        /// <summary>
        /// Like CalculateLastSignalToRate, but a position opened by DataLineArr1 signals is closed
        /// by DataLineArr3 signals. Prices are written only while the position is open. Times can
        /// add a multiple of the move to the next bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateLastTwoSignalToRate(ushort Action1, ushort Action2, ushort LSAction, int Delay, float Slipage, float Times, float[][] DataLineArr1, float[] DataLineArr2, float[][] DataLineArr3)
        {
            // Both signal arrays must be present; a missing price line is not checked and would
            // throw.
            if ((DataLineArr1 == null) || (DataLineArr3 == null)) return null;            
            bool boolak = false;
            int SignalPeriod = 0;
            int InnerLoopBound;

            float NextDayOpen = 0, Spd = 0;

            // The bound is the shortest of entry row 0, the price line and exit row 0. Row 1 of
            // each signal array is read with the same bound.
            InnerLoopBound = Math.Min(Math.Min(DataLineArr1[0].Length, DataLineArr2.Length), DataLineArr3[0].Length);

            float[] Arr = new float[InnerLoopBound + Delay];

            // LSAction matching SlippageTypes.Long adds the slippage percent and Short subtracts
            // it. Any other value applies none.
            if (LSAction == (ushort)SlippageTypes.Long)
            {
                Spd = Slipage;
            }
            if (LSAction == (ushort)SlippageTypes.Short)
            {
                Spd = -Slipage;
            }

            for (int i = 0; i < InnerLoopBound; i++)
            {

                if (Action1 == (ushort)Actions.Buy)
                {
                    if (DataLineArr1[1][i] != 0f)
                    {
                        boolak = true;
                        SignalPeriod = i + Delay;
                    }
                }
                else if (Action1 == (ushort)Actions.Sell)
                {
                    if (DataLineArr1[0][i] != 0)
                    {
                        boolak = true;
                        SignalPeriod = i + Delay;
                    }
                }
                else if (Action1 == (ushort)Actions.Both)
                {
                    // With Both, a signal in either row opens or refreshes the position.
                    if (DataLineArr1[1][i] != 0)
                    {
                        boolak = true;
                        SignalPeriod = i + Delay;
                    }
                    if (DataLineArr1[0][i] != 0)
                    {
                        boolak = true;
                        SignalPeriod = i + Delay;
                    }


                }
                //Exit
                if (Action2 == (ushort)Actions.Buy)
                {
                    // The exit is evaluated after the entry on the same bar, so when both fire
                    // together the bar ends closed and nothing is written.
                    if (DataLineArr3[1][i] != 0)
                    {
                        boolak = false;
                    }
                }
                else if (Action2 == (ushort)Actions.Sell)
                {
                    if (DataLineArr3[0][i] != 0)
                    {
                        boolak = false;
                    }
                }
                else if (Action2 == (ushort)Actions.Both)
                {
                    if (DataLineArr3[1][i] != 0)
                    {
                        boolak = false;
                    }
                    if (DataLineArr3[0][i] != 0)
                    {
                        boolak = false;
                    }
                }
                if (boolak)
                {
                    if(SignalPeriod>= DataLineArr2.Length) return Arr;
                    // Times 0 or 1 adds nothing beyond the slippage, because the extra term is
                    // multiplied by Times-1.
                    if (Times != 0)
                    {
                        float Diff = 0;
                        // At the last price bar there is no next bar, so Diff stays 0.
                        if(SignalPeriod <= DataLineArr2.Length-2)
                            Diff = DataLineArr2[SignalPeriod] - DataLineArr2[SignalPeriod + 1];
                        
                        // Example: price 200 at the signal bar, 198 on the next bar, Times 3, no
                        // slippage. Diff is 2, and the value is 200 + 2*(3-1) = 204.
                        NextDayOpen = DataLineArr2[SignalPeriod] + (DataLineArr2[SignalPeriod] * (Spd / 100)) + ((Diff) * (Times - 1));
                    }
                    else
                    {
                        NextDayOpen = DataLineArr2[SignalPeriod] + (DataLineArr2[SignalPeriod] * (Spd / 100));
                    }

                    Arr[i + Delay] = NextDayOpen;

                }
               
                // Only slots below the loop bound are converted. Slots in the Delay tail keep
                // whatever was written there, or 0.
                if (Arr[i] == 0)
                {
                    Arr[i] = float.NaN;
                }
            }
            return Arr;
        }

        /// <summary>
        /// Turns a two-row signal array into a held position line of +1, -1 or 0. Each bar repeats
        /// the last value set, and the line stays 0 until the first signal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateSignalLast(float[][] InputLineArrays, int Action1, int Action2)
        {
            int SignalPeriod = 0;
            float[] ChartSignalArr = new float[InputLineArrays[0].Length];
            // Both names refer to the same array, so writes through ChartSignalArr1 fill
            // ChartSignalArr.
            float[] ChartSignalArr1 = ChartSignalArr;
            ChartSignalArr1 = ChartSignalArr;
            int Amt = InputLineArrays[0].Length;

            for (int i = 0; i < Amt; i++)
            {
                if (InputLineArrays[0][i] != 0f)
                {
                    // Action values below 4 are mapped: Buy or Both gives +1 and anything else
                    // gives -1. A value of 4 or more makes a row 0 signal +1.
                    if (Action1 < 4)
                    {
                        if (Action1 == (ushort)Actions.Buy || Action1 == (ushort)Actions.Both)
                        {
                            SignalPeriod = 1;
                        }
                        else
                        {
                            SignalPeriod = -1;
                        }

                    }
                    else
                    {
                        SignalPeriod = 1;
                    }
                }
                // Row 1 is handled after row 0, so when both rows fire on the same bar, row 1
                // decides the value. Action2 values of 4 or more give -1.
                if (InputLineArrays[1][i] != 0f)
                {
                    if (Action2 < 4)
                    {
                        if (Action2 == (ushort)Actions.Buy || Action2 == (ushort)Actions.Both)
                        {
                            SignalPeriod = 1;
                        }
                        else
                        {
                            SignalPeriod = -1;
                        }

                    }
                    else
                    {
                        SignalPeriod = -1;
                    }
                }
                // SignalPeriod is not reset between bars, which is what makes the value hold.
                ChartSignalArr1[i] = SignalPeriod;
            }
            return ChartSignalArr1;
        }


        /// <summary>
        /// Returns true when the two second-count timestamps fall in different 86400-second day
        /// blocks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNewDate(int Date1, int Date2)
        {
            bool boolak = false;

            // Example: 86399 and 86400 fall in day blocks 0 and 1, so the result is true. Integer
            // division truncates toward zero, so -1 and 1 both land in block 0.
            int ad = Date1 / 86400;
            if (Date2 / 86400 != ad)
            {
                boolak = true;
            }
            return boolak;
        }

        /// <summary>
        /// Clamps each positive input to 1 on its own and passes zero, negative and NaN values
        /// through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformAndingOring(float SignalValue1, float SignalValue2, out float Value1, out float Value2)
        {
            
            Value1 = SignalValue1;
            Value2 = SignalValue2;
            // Example: (2.5, -1) gives (1, -1), and (3, 4) gives (1, 1). NaN fails every > test,
            // so it is returned unchanged.
            if (Value1 > 0 && Value2 > 0)
            {
                Value1 = 1;
                Value2 = 1;
            }
            else if (Value1 > 0)
            {
                Value1 = 1;
            }
            else if (Value2 > 0)
            {
                Value2 = 1;
            }
        }

        /// <summary>
        /// Converts a second-count timestamp to a zero-based bar index inside the trading session.
        /// The index counts bars of IDayBarSize seconds from ExchStartTime. A bar size of 0 or less
        /// returns Dt unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int PeriodNumber(int Dt, int IDayBarSize, int ExchStartTime = 9 * 3600 + 15 * 60)
        {
            if (IDayBarSize > 0)
            {
                int ExchtStartTime = ExchStartTime;
                // Example: time of day 34200 with the default start 33300 and bar size 300 gives
                // (34200-33300)/300 = 3. Integer division truncates toward zero, so times less
                // than one bar before the start also give 0.
                Dt = Dt % 86400 - ExchtStartTime;
                Dt = Dt / IDayBarSize;
            }

            return Dt;
        }

        /// <summary>
        /// Builds a key for the period that contains Dt. 'I' gives an intraday slot number, and the
        /// calendar periods give year-based integers. Any other Period returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int PeriodNumberUsingIntraData(int Dt, char Period, int BarSize, int Seconds)
        {
            int IDate = 0;
            if (Period == 'I')
            {
                if (BarSize == 0) { BarSize = 1; }
                // The slot is computed only when Seconds is a whole multiple of BarSize, and
                // otherwise the result is 0. A Seconds of 0 passes this test and then throws
                // DivideByZeroException on the division below.
                if ((Seconds % BarSize) == 0)
                {
                    // 33300 equals the 9*3600+15*60 default used by PeriodNumber. The slot divides
                    // by Seconds, not BarSize.
                    IDate = Dt % 86400 - 33300;
                    IDate = IDate / Seconds;
                }
            }
            else if (Period == 'D')
            {
                DateTime Dtm = Dt.ToDateTime();
                // Gives a yyyymmdd-style integer from the converted date.
                IDate = Dtm.Year * 10000 + Dtm.Month * 100 + Dtm.Day;
            }
            else if (Period == 'W')
            {
                DateTime Dtm = Dt.ToDateTime();
                // Gives Year*100 plus the week number returned by Constants.GetWeekNumber.
                IDate = Dtm.Year * 100 + Constants.GetWeekNumber(Dtm);
            }
            else if (Period == 'M')
            {
                DateTime Dtm = Dt.ToDateTime();
                IDate = Dtm.Year * 100 + Dtm.Month;
            }
            else if (Period == 'Q')
            {
                DateTime Dtm = Dt.ToDateTime();
                // Example: month 8 gives (8-1)/3+1 = 3, so the key is Year*100+3.
                IDate = Dtm.Year * 100 + ((Dtm.Month - 1) / 3 + 1);
            }
            else if (Period == 'H')
            {
                DateTime Dtm = Dt.ToDateTime();
                // Months 1 to 6 give half 1 and months 7 to 12 give half 2.
                IDate = Dtm.Year * 100 + ((Dtm.Month - 1) / 6 + 1);
            }
            else if (Period == 'Y')
            {
                DateTime Dtm = Dt.ToDateTime();
                IDate = Dtm.Year;
            }

            return IDate;
        }


        /// <summary>
        /// Pass Date->ToOADate
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int PeriodNumber(ushort Dt, char Period)
        {
            int IDate = 0;
            // Dt is read as a day count in OLE Automation date form, and the ushort type limits it
            // to 65535 days. Unlike the other overload, the M, Q and H keys here are consecutive
            // integers across year boundaries: December gives Year*12+12 and the next January
            // gives Year*12+13.
            DateTime dt1 = DateTime.FromOADate(Dt);
            if (Period == 'D')
            {
                // The day key is the day count itself.
                IDate = Dt;
            }
            else if (Period == 'W')
            {
                // Weeks are plain 7-day blocks counted from day 0 of the OA date scale, not
                // calendar weeks.
                IDate = Dt / 7;
            }
            else if (Period == 'M')
            {
                IDate = dt1.Year * 12 + dt1.Month;
            }
            else if (Period == 'Q')
            {
                // The month division is already an integer before the decimal cast, so Truncate
                // changes nothing. Quarters are numbered 0 to 3 within a year.
                IDate = dt1.Year * 4 + (int)Math.Truncate((decimal)((dt1.Month - 1) / 3));
            }
            else if (Period == 'H')
            {
                // Half is 0 for months 1 to 6 and 1 for months 7 to 12.
                IDate = dt1.Year * 2 + (int)Math.Truncate((decimal)((dt1.Month - 1) / 6));
            }
            else if (Period == 'Y')
            {
                IDate = dt1.Year;
            }

            return IDate;
        }

        /// <summary>
        /// Computes two SuperTrend lines at once, row 0 from multiplier Mul1 and row 1 from Mul2,
        /// around the bar midpoint (High+Low)/2 plus or minus ATR times the multiplier. One trend
        /// state is shared by both rows. Only the Mul2 upper band flips it to up, and only the Mul1
        /// lower band flips it back to down. The finished rows are shifted by ShiftBy, and any
        /// exception is logged and gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]   
        internal static float[][] CalculateSuperTrendBuySell(float Mul1, float Mul2, int ShiftBy, int ATRFactor, float[] HighArr, float[] LowArr, float[] CloseArr, int Dcml)
        {
            // Starts at 0, which takes the same branch as -1, the downtrend that tracks upper
            // bands. It becomes 1 when the close breaks above the Mul2 upper band.
            int Buy0__Sell1 = 0;
            float[] ATRArrWOShift;
            float[] UpperBand1Arr = new float[CloseArr.Length];
            float[] LowerBand1Arr = new float[CloseArr.Length];
            float[] UpperBand2Arr = new float[CloseArr.Length];
            float[] LowerBand2Arr = new float[CloseArr.Length];
            float[][] SuperTrendArr = new float[2][];
            SuperTrendArr[0] = new float[CloseArr.Length];
            SuperTrendArr[1] = new float[CloseArr.Length];

            // This ATR array is also overwritten below: bars with a zero ATR or close are set to
            // NaN, and NaN values are set to 0 before use.
            ATRArrWOShift = CalculateATRForMOSuperTrnd(ATRFactor, HighArr, LowArr, CloseArr);

            // The bands are seeded with copies of Low and High. A band entry that is never
            // rewritten on a bar keeps that copy, and the next bar compares against it. High and
            // Low must be at least as long as the ATR array.
            Array.Copy(LowArr, LowerBand1Arr, ATRArrWOShift.Length);
            Array.Copy(HighArr, UpperBand1Arr, ATRArrWOShift.Length);

            Array.Copy(LowArr, LowerBand2Arr, ATRArrWOShift.Length);
            Array.Copy(HighArr, UpperBand2Arr, ATRArrWOShift.Length);

            // index is the first bar with a nonzero ATR. If every value is zero it is -1; the NaN
            // writes after the loop then throw, and the method logs the error and returns null.
            int index = ATRArrWOShift.ToList().FindIndex(item => item != 0);
            // Two bars after the first valid ATR are skipped, and those two bars are set to NaN
            // after the loop.
            int ActualStartIndex = index+2;            

            try
            {
                for (int i = ActualStartIndex; i < ATRArrWOShift.Length; i++)
                {
                    // A zero ATR or close makes all three arrays NaN at this bar. The trend state
                    // is left unchanged.
                    if (ATRArrWOShift[i] == 0 || CloseArr[i] == 0)
                    {
                        ATRArrWOShift[i] = float.NaN;
                        SuperTrendArr[0][i] = float.NaN;
                        SuperTrendArr[1][i] = float.NaN;
                    }
                    else
                    {
                        // Uptrend: each lower band trails upward while the rounded close stays
                        // above that band's previous value.
                        if (Buy0__Sell1 == 1)
                        {
                            if (Math.Round(CloseArr[i],Dcml) > Math.Round(LowerBand2Arr[i - 1],Dcml))
                            {
                                if (float.IsNaN(ATRArrWOShift[i]))
                                {
                                    ATRArrWOShift[i] = 0;
                                }

                                // Math.Max lets the lower band only rise, never fall, while the
                                // trend lasts.
                                LowerBand2Arr[i] = Math.Max((LowerBand2Arr[i - 1]), (HighArr[i] + LowArr[i]) / 2 - ATRArrWOShift[i] * Mul2);
                                SuperTrendArr[1][i] = Math.Abs(LowerBand2Arr[i]);

                            }
                            else
                            {
                                // While the close is at or below the Mul2 lower band but the trend
                                // has not flipped, row 1 repeats its previous value.
                                SuperTrendArr[1][i] = SuperTrendArr[1][i - 1];
                            }
                            // A close at or below the Mul1 lower band ends the uptrend. Both upper
                            // bands restart from this bar's midpoint plus ATR times the
                            // multiplier, and both rows switch to them.
                            if (Math.Round(CloseArr[i],Dcml) > Math.Round(LowerBand1Arr[i - 1],Dcml))
                            {
                                if (float.IsNaN(ATRArrWOShift[i]))
                                {
                                    ATRArrWOShift[i] = 0;
                                }
                                LowerBand1Arr[i] = Math.Max((LowerBand1Arr[i - 1]), (HighArr[i] + LowArr[i]) / 2 - ATRArrWOShift[i] * Mul1);
                                SuperTrendArr[0][i] = Math.Abs(LowerBand1Arr[i]);
                            }
                            else
                            {
                                if (float.IsNaN(ATRArrWOShift[i]))
                                {
                                    ATRArrWOShift[i] = 0;
                                }
                                UpperBand1Arr[i] = (HighArr[i] + LowArr[i]) / 2 + ATRArrWOShift[i] * Mul1;
                                SuperTrendArr[0][i] = Math.Abs(UpperBand1Arr[i]);

                                UpperBand2Arr[i] = (HighArr[i] + LowArr[i]) / 2 + ATRArrWOShift[i] * Mul2;
                                SuperTrendArr[1][i] = Math.Abs(UpperBand2Arr[i]);

                                Buy0__Sell1 = -1;
                            }
                        }
                        else
                        {

                            // Downtrend or initial state: each upper band trails downward while
                            // the rounded close stays below that band's previous value.
                            if (Math.Round(CloseArr[i],Dcml) < Math.Round(UpperBand1Arr[i - 1],Dcml))
                            {
                                if (float.IsNaN(ATRArrWOShift[i]))
                                {
                                    ATRArrWOShift[i] = 0;
                                }
                                // On the first computed bar, the previous upper band is still the
                                // seeded High copy, so the fresh band value is used without
                                // Math.Min.
                                if (i == ActualStartIndex)
                                {
                                    UpperBand1Arr[i] = (HighArr[i] + LowArr[i]) / 2 + ATRArrWOShift[i] * Mul1;
                                }
                                else
                                {
                                    UpperBand1Arr[i] = Math.Min(UpperBand1Arr[i - 1], (HighArr[i] + LowArr[i]) / 2 + ATRArrWOShift[i] * Mul1);
                                }
                                SuperTrendArr[0][i] = Math.Abs(UpperBand1Arr[i]);
                            }
                            else
                            {
                                SuperTrendArr[0][i] = SuperTrendArr[0][i - 1];
                            }
                            // A close at or above the Mul2 upper band flips the trend to up, even
                            // when the Mul1 band has not been broken.
                            if (Math.Round(CloseArr[i],Dcml) < Math.Round(UpperBand2Arr[i - 1],Dcml))
                            {
                                if (float.IsNaN(ATRArrWOShift[i]))
                                {
                                    ATRArrWOShift[i] = 0;
                                }
                                if (i == ActualStartIndex)
                                {
                                    UpperBand2Arr[i] = (HighArr[i] + LowArr[i]) / 2 + ATRArrWOShift[i] * Mul2;
                                }
                                else
                                {
                                    UpperBand2Arr[i] = Math.Min(UpperBand2Arr[i - 1], (HighArr[i] + LowArr[i]) / 2 + ATRArrWOShift[i] * Mul2);
                                }
                                SuperTrendArr[1][i] = Math.Abs(UpperBand2Arr[i]);
                            }
                            else
                            {
                                if (float.IsNaN(ATRArrWOShift[i]))
                                {
                                    ATRArrWOShift[i] = 0;
                                }
                                // On the flip, both lower bands restart from this bar's midpoint
                                // minus ATR times the multiplier.
                                LowerBand1Arr[i] = (HighArr[i] + LowArr[i]) / 2 - ATRArrWOShift[i] * Mul1;
                                SuperTrendArr[0][i] = Math.Abs(LowerBand1Arr[i]);

                                LowerBand2Arr[i] = (HighArr[i] + LowArr[i]) / 2 - ATRArrWOShift[i] * Mul2;
                                SuperTrendArr[1][i] = Math.Abs(LowerBand2Arr[i]);
                                Buy0__Sell1 = 1;
                            }
                        }
                    }
                }

                // The two warm-up bars after the first valid ATR are blanked in both rows.
                SuperTrendArr[0][index] = float.NaN;
                SuperTrendArr[0][index + 1] = float.NaN;
                SuperTrendArr[1][index] = float.NaN;
                SuperTrendArr[1][index + 1] = float.NaN;

                // The same shift is applied to both rows after all values are computed.
                ShiftBySeries(SuperTrendArr[0], ShiftBy);
                ShiftBySeries(SuperTrendArr[1], ShiftBy);
                return SuperTrendArr;
            }
            catch (Exception ex)
            {
                // Any failure, including the index of -1 case above, is logged and returns null
                // instead of throwing to the caller.
                ex.Log();
                return null;
            }
        }
        /// <summary>
        /// Holds, through each whole trading day, the intraday VWAP value from the last bar before
        /// that day began. The first day stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateAvgTradedPriceIDay(float[] High, float[] Low, float[] Close, long[] Qty, int[] TradeDate)
        {
            int CheckDate;
            float[] ATRArrWoShift = CalculateVWAPForIntraDay(High, Low, Close, Qty, TradeDate);

            int CDate = 0;
            float[] ATP;
            float PrevATP = 0;
            ATP = new float[ATRArrWoShift.Length];

            for (int i = 0; i < ATRArrWoShift.Length; i++)
            {
                // Bars with a TradeDate of 0 are left at 0 and do not count as a change of day.
                if (TradeDate[i] != 0)
                {
                    CheckDate = TradeDate[i] / 86400;

                    // CDate is 0 only before the first dated bar, so the first day gets 0.
                    if (CDate == 0)
                    {
                        PrevATP = 0;
                    }
                    else
                        if (CDate != CheckDate)
                    {
                        // Example: one day's VWAP runs 100, 101, 102. Every bar of the next day
                        // then gets 102, taken from the bar just before the day changed.
                        PrevATP = ATRArrWoShift[i - 1];
                    }
                    ATP[i] = PrevATP;
                    CDate = CheckDate;

                }
            }
            return ATP;
        }

        /// <summary>
        /// Copies the non-intraday VWAP series into a new array of the same length, unchanged and
        /// unshifted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateAvgTradedPriceEOD(float[] High, float[] Low, float[] Close)
        {
            float[] ATRArrWoShift = CalculateVWAPForNonIntraday(High, Low, Close);
            float[] ATP;
            float currentValue = 0f;
            ATP = new float[ATRArrWoShift.Length];

            for (int i = 0; i < ATRArrWoShift.Length; i++)
            {
                currentValue = ATRArrWoShift[i];
                ATP[i] = currentValue;
            }
            return ATP;
        }




        /// <summary>
        /// Flags bars where Data has been above Level for a run of consecutive bars. The OHLC
        /// argument is not read. A Bars of 0 returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateAboveLevel(float Level, int Bars, float[] Data, float[] OHLC)
        {
            float[] out1;
            // Starting at -1 while later runs reset to 0 means the first run needs one more bar
            // than later runs do.
            int j = -1;
            int LengthOfDataArr = Data.Length;
            out1 = new float[Data.Length];

            if (Bars == 0)
            {
                return null;
            }

            for (int i = 0; i < LengthOfDataArr; i++)
            {
                out1[i] = 0f;
                if (Data[i] > Level)
                {
                    j = j + 1;
                }
                else
                {
                    // Example: Level 50, Bars 2, data [51,52,53,49,51,52]. j goes 0,1,2, so bar 2
                    // is flagged. The 49 resets j to 0. Then 51 and 52 give j values 1 and 2, so
                    // bar 5 is flagged, on only the second bar of that run.
                    j = 0;
                }
                if (Bars <= j)
                {
                    out1[i] = 1;
                }
            }

            return out1;
        }

        /// <summary>
        /// Mirror of CalculateAboveLevel for values below Level. It has the same -1 start, reset to
        /// 0 and null on Bars 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateBelowLevel(float Level, int Bars, float[] Data, float[] OHLC)
        {
            float[] out1;
            int j = -1;
            int LengthOfDataArr = Data.Length;
            out1 = new float[Data.Length];

            if (Bars == 0)
            {
                return null;
            }

            for (int i = 0; i < LengthOfDataArr; i++)
            {
                out1[i] = 0f;
                if (Data[i] < Level)
                {
                    j = j + 1;
                }
                else
                {
                    j = 0;
                }
                if (Bars <= j)
                {
                    out1[i] = 1;
                }
            }

            return out1;
        }

        /// <summary>
        /// Moves InputLine right by ShiftBy slots into a new array. Values pushed past the end are
        /// dropped, and the vacated front stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[] CalculateShiftOfLine(int ShiftBy, float[] InputLine)
        {
            int boolCheckNaN = -1;
            int OuterLoopBound = InputLine.Length;

            float[] ShiftBySeries = null;

            // Copying starts at the first nonzero value. Everything before it is 0 anyway, so
            // skipping it changes nothing. An all-zero line starts at 0.
            boolCheckNaN = InputLine.ToList().FindIndex(a => a != 0);
            if (boolCheckNaN < 0)
                boolCheckNaN = 0;

            ShiftBySeries = new float[InputLine.Length];
            try
            {
                for (int i = boolCheckNaN; i < OuterLoopBound; i++)
                {
                    // The loop stops once the target index reaches the end, so the last ShiftBy
                    // inputs are dropped.
                    if (i + ShiftBy >= OuterLoopBound)
                    {
                        break;
                    }

                    // Example: ShiftBy 2 on [0,0,5,6,7] starts at i=2 and writes out[4]=5, then
                    // stops. The result is [0,0,0,0,5]. A negative shift larger than the first
                    // nonzero index throws, and the catch returns null.
                    ShiftBySeries[i + ShiftBy] = InputLine[i];
                }
                return ShiftBySeries;
            }
            catch (Exception ex)
            {
                ex.Log();
                return null;
            }
        }

        /// <summary>
        /// Builds the negated signal. Action 1 writes row 1 and Action 2 writes row 0. SignalType 0
        /// or 2 reads input row 1, and any other type reads row 0. Any other action writes row 0
        /// where either input row is 1. Index 0 is always 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateNotOfSignal(float[][] DataLineArr1, byte Action, int SignalType)
        {
            float[][] RetData = new float[2][];
            RetData[0] = new float[DataLineArr1[0].Length];
            RetData[1] = new float[DataLineArr1[0].Length];

            // Example: Action 1, SignalType 0, input row 1 [0,1,0] gives output row 1 [0,0,1].
            // Index 0 is skipped. Any nonzero input counts as set.
            if (Action == 1)
            {
                for (int i = 1; i < DataLineArr1[0].Length; i++)
                {
                    if (SignalType == 0 || SignalType == 2)
                    {
                        if (DataLineArr1[1][i] == 0)
                        {
                            RetData[1][i] = 1;
                        }
                    }
                    else
                    {
                        if (DataLineArr1[0][i] == 0)
                        {
                            RetData[1][i] = 1;
                        }
                    }
                }
            }
            else if (Action == 2)
            {
                for (int i = 1; i < DataLineArr1[0].Length; i++)
                {
                    if (SignalType == 0 || SignalType == 2)
                    {
                        if (DataLineArr1[1][i] == 0)
                        {
                            RetData[0][i] = 1;
                        }
                    }
                    else
                    {
                        if (DataLineArr1[0][i] == 0)
                        {
                            RetData[0][i] = 1;
                        }
                    }
                }
            }
            else
            {
                // This branch compares with exactly 1, so a value such as 2 in an input row is not
                // treated as set.
                for (int i = 1; i < DataLineArr1[0].Length; i++)
                {
                    //Oring
                    if (DataLineArr1[1][i] == 1 || DataLineArr1[0][i] == 1)
                    {
                        RetData[0][i] = 1;
                    }
                }
            }
            return RetData;

        }

        /// <summary>
        /// Produces a trailing stop-loss line in row 0, sized by an ATR expressed as a percent of
        /// the average close. A long entry from LE row 0 places the stop below the close, and a
        /// short entry from SE row 0 places it above. Between entries the stop trails the highs or
        /// lows and only ever tightens. Row 1 is returned all zeros.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float[][] CalculateStoplossPosit(float[][] LE, float[][] SE, float[] CloseArr, int AvgPeriodATR, float Multiplier, float[] HighArr, float[] LowArr)
        {
            float[][] RetData = new float[2][];

            RetData[0] = new float[CloseArr.Length];
            RetData[1] = new float[CloseArr.Length];

            float[] OutSeries = new float[CloseArr.Length];
            bool Buy = false;
            bool Sell = false;
            float xx = 0;
            float buyStoploss = 0;
            float sellStoploss = 0;
            float[] Range;
            Range = new float[CloseArr.Length];
            float RangeApprox = 0;
            float RangeSumN = 0;
            float CloseSumN = 0;
            float realAverageRange = 0;
            float averageClose = 0;
            float TRHigh, TRPclose, TrLow;
            // CloseArr, LE[0] and SE[0] must be at least as long as HighArr, which sets the loop
            // bound.
            int OuterLoopBound = HighArr.Length;

            // Bar 0 is seeded with its own high-low range and the loop starts at bar 1, so it
            // never reads a close before bar 0.
            Range[0] = HighArr[0] - LowArr[0];
            for (int i = 1; i < OuterLoopBound; i++)
            {
                // Range is a new array, so this is true for every bar from 1 on, and the block
                // runs each time.
                if (Range[i] == 0)
                {
                    TRHigh = HighArr[i] - LowArr[i];
                    TRPclose = Math.Abs(HighArr[i] - CloseArr[i - 1]);
                    TrLow = Math.Abs(LowArr[i] - CloseArr[i - 1]);
                    float currentRange;
                    // The true range is the largest of High-Low, |High-prevClose| and
                    // |Low-prevClose|.
                    if (TRHigh > TRPclose && TRHigh > TrLow)
                    {
                        currentRange = TRHigh;
                    }
                    else if (TRPclose > TrLow)
                    {
                        currentRange = TRPclose;
                    }
                    else
                    {
                        currentRange = TrLow;
                    }
                    Range[i] = currentRange;
                    // Warm-up covers bars 1 to AvgPeriodATR-1. These sums are divided by
                    // AvgPeriodATR but hold one bar fewer. Nothing is written to the output during
                    // warm-up.
                    if (i < AvgPeriodATR)
                    {
                        RangeSumN = RangeSumN + Range[i];
                        CloseSumN = CloseSumN + CloseArr[i];
                        realAverageRange = RangeSumN / AvgPeriodATR;
                        averageClose = CloseSumN / AvgPeriodATR;
                    }
                    else
                    {
                        // Wilder-style smoothing: the new average is (old average*(N-1) + this
                        // range)/N.
                        realAverageRange = ((realAverageRange * (AvgPeriodATR - 1)) + Range[i]) / AvgPeriodATR;
                        // The average close slides by adding this close/N and removing the close
                        // from N bars back.
                        averageClose = averageClose + CloseArr[i] / AvgPeriodATR - CloseArr[i - AvgPeriodATR] / AvgPeriodATR;
                        // Example: an average range of 2 and an average close of 100 give 2%. With
                        // Multiplier 1.5, xx is 3, so a long entry at close 100 sets its stop at
                        // 97.
                        RangeApprox = realAverageRange / averageClose * 100;

                        // A long entry is checked first, so it wins when LE and SE fire on the
                        // same bar. Each entry resets the stop from that bar's close.
                        if (LE[0][i] == 1f)
                        {
                            Buy = true;
                            Sell = false;
                            xx = Multiplier * RangeApprox;
                            buyStoploss = CloseArr[i] - (CloseArr[i] * xx / 100);
                            OutSeries[i] = buyStoploss;
                        }
                        else if (SE[0][i] == 1f)
                        {
                            Buy = false;
                            Sell = true;
                            xx = Multiplier * RangeApprox;
                            sellStoploss = CloseArr[i] + (CloseArr[i] * xx / 100);
                            OutSeries[i] = sellStoploss;
                        }
                        else
                        {
                            // Long trailing stop: High minus xx percent, but never below the
                            // previous stop.
                            if (Buy == true)
                            {
                                xx = Multiplier * RangeApprox;

                                float lonbuyStoploss;
                                lonbuyStoploss = HighArr[i] - HighArr[i] * xx / 100;
                                if (lonbuyStoploss < buyStoploss)
                                    lonbuyStoploss = buyStoploss;
                                OutSeries[i] = lonbuyStoploss;
                                buyStoploss = lonbuyStoploss;
                            }
                            else if (Sell == true)
                            {
                                // Short trailing stop: Low plus xx percent, but never above the
                                // previous stop. Bars before the first entry stay 0.
                                xx = Multiplier * RangeApprox;
                                float shortsellStoploss;
                                shortsellStoploss = LowArr[i] + LowArr[i] * xx / 100;
                                if (shortsellStoploss > sellStoploss)
                                    shortsellStoploss = sellStoploss;

                                OutSeries[i] = shortsellStoploss;
                                sellStoploss = shortsellStoploss;
                            }
                        }
                    }
                }
            }
            // Only row 0 is replaced. Row 1 keeps its newly allocated zeros.
            RetData[0] = OutSeries;
            return RetData;
        }



    }
}
