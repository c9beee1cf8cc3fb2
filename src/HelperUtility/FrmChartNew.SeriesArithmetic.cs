/*
 * Computes derived chart series for the studies of a chart form: element-wise arithmetic on two
 * series, comparisons and streak signals, running sums and averages, rolling extremes, channels,
 * RSI variants, regression bands, Heikin-Ashi bars and volatility. Each routine reads input float
 * arrays and the study settings in Studies[id], then writes its result into
 * StudyArrRec[id].StudyArr2[sid].Data, and some also write to the slots after sid. Most routines
 * allocate a fresh zero-filled output array first, so entries past the processed range stay 0. The
 * processed range is set by FNextRHSBarTick + 1, sometimes capped by LastVisibleRecord. Composite
 * studies call the shared helpers in turn and copy each intermediate result out, because every
 * helper writes back into the same output slot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using HelperUtility;
using WeifenLuo.WinFormsUI.Docking;
namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Skips the first b entries, drops exact zeros, then takes the minimum of what is left.
        /// Because Enumerable.Min throws InvalidOperationException on an empty float sequence, a
        /// tail that is all zeros or shorter than b raises an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float MinFiltered(float[] a, int b)
        {
            return System.Linq.Enumerable.Min(System.Linq.Enumerable.Where<float>(System.Linq.Enumerable.AsEnumerable<float>(System.Linq.Enumerable.Skip<float>((System.Collections.Generic.IEnumerable<float>)a, b)), (System.Func<float, bool>)(value => (double)value != 0.0)));
        }

        /// <summary>
        /// Mirror of MinFiltered that returns the largest nonzero value after skipping b entries.
        /// It throws in the same way when nothing nonzero remains.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float MaxFiltered(float[] a, int b)
        {
            return System.Linq.Enumerable.Max(System.Linq.Enumerable.Where<float>(System.Linq.Enumerable.AsEnumerable<float>(System.Linq.Enumerable.Skip<float>((System.Collections.Generic.IEnumerable<float>)a, b)), (System.Func<float, bool>)(value => (double)value != 0.0)));
        }

        /// <summary>
        /// Writes the absolute value of each input bar into slot sid. The output is sized to Value1
        /// but only the first FNextRHSBarTick + 1 entries are filled, so Value1 must hold at least
        /// that many bars.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopyAbsolute(int id, int sid, float[] Value1)
        {
            // FNextRHSBarTick is an index, so adding 1 turns it into a count of bars to process,
            // as it does in the routines below.
            int index1 = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length];
            int index2 = 0;
            while (index2 < index1)
            {
                StudyArrRec[id].StudyArr2[sid].Data[index2] = System.Math.Abs(Value1[index2]);
                ++index2;
            }
        }
        /// <summary>
        /// Signals every bar at which Value1 has been larger than the series for a run at least as
        /// long as Value2 allows. A Value2 of 0 leaves the output all zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MarkStreakBelow(int id, int sid, float Value1, int Value2, int Value3, float[] value)
        {
            // The counter starts at -1, so at the very start the first qualifying bar counts as 0.
            // After any reset it restarts from 0, so the first qualifying bar then counts as 1.
            // Example with Value2 = 2 and every bar below from index 0: the counters run 0, 1, 2,
            // and the first signal is at index 2.
            int num1 = -1;
            int num2 = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            if (Value2 == 0)
                return;
            int index = 0;
            while (index < num2)
            {
                if ((double)value[index] < (double)Value1)
                    ++num1;
                else
                    num1 = 0;
                if (Value2 <= num1)
                    SetSignalValue(id, sid, index);
                ++index;
            }
        }
        /// <summary>
        /// Signals bars that end a run in which valuehigh stayed below valuelow. The required count
        /// is Value1 truncated to an int, and a Value1 of 0 produces no signals.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MarkStreakCrossUnder(int id, int sid, float Value1, int Value2, float[] valuehigh, float[] valuelow)
        {
            int num1 = (int)Value1;
            int num2 = -1;
            int num3 = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            if ((double)Value1 == 0.0)
                return;
            int index = 0;
            while (index < num3)
            {
                // Bars where either series is exactly 0 break the run, as do bars where the high
                // is not below the low. This keeps bars without data from counting toward a
                // streak.
                if ((double)valuehigh[index] < (double)valuelow[index] && valuehigh[index] != 0.0 && valuelow[index] != 0.0)
                    ++num2;
                else
                    num2 = 0;
                if (num1 <= num2)
                    SetSignalValue(id, sid, index);
                ++index;
            }
        }
        /// <summary>
        /// Keeps each bar's value only when it passes the comparison against Value1 that optype
        /// selects. Other bars stay 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FilterByComparison(int id, int sid, int optype, float Value1, int Value2, float[] value)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 0;
            while (index < num)
            {
                // optype selects the test: 0 is >, 1 is >=, 2 is <, 3 is <=, 4 is !=, and 5 is ==.
                // Any other optype leaves the whole output zero.
                if (optype == 0)
                {
                    if ((double)value[index] > (double)Value1)
                        StudyArrRec[id].StudyArr2[sid].Data[index] = value[index];
                }
                else if (optype == 1)
                {
                    if ((double)value[index] >= (double)Value1)
                        StudyArrRec[id].StudyArr2[sid].Data[index] = value[index];
                }
                else if (optype == 2)
                {
                    if ((double)value[index] < (double)Value1)
                        StudyArrRec[id].StudyArr2[sid].Data[index] = value[index];
                }
                else if (optype == 3)
                {
                    if ((double)value[index] <= (double)Value1)
                        StudyArrRec[id].StudyArr2[sid].Data[index] = value[index];
                }
                else if (optype == 4)
                {
                    if ((double)value[index] != (double)Value1)
                        StudyArrRec[id].StudyArr2[sid].Data[index] = value[index];
                }
                else if (optype == 5 && (double)value[index] == (double)Value1)
                    StudyArrRec[id].StudyArr2[sid].Data[index] = value[index];
                ++index;
            }
        }

        /// <summary>
        /// Per-bar maximum of two series. When the values are equal, Input2 is taken, which gives
        /// the same number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MaxOfSeries(int id, int sid, float[] Input1, float[] Input2)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 0;
            while (index < num)
            {
                if ((double)Input1[index] > (double)Input2[index])
                    StudyArrRec[id].StudyArr2[sid].Data[index] = Input1[index];
                else
                    StudyArrRec[id].StudyArr2[sid].Data[index] = Input2[index];
                ++index;
            }
        }
        /// <summary>
        /// Per-bar minimum of two series. When the values are equal, Input2 is taken.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MinOfSeries(int id, int sid, float[] Input1, float[] Input2)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 0;
            while (index < num)
            {
                if ((double)Input1[index] < (double)Input2[index])
                    StudyArrRec[id].StudyArr2[sid].Data[index] = Input1[index];
                else
                    StudyArrRec[id].StudyArr2[sid].Data[index] = Input2[index];
                ++index;
            }
        }
        /// <summary>
        /// Step filter: the output holds its previous level until the input moves by at least
        /// BBand.StdDev percent, measured against the current input. Example with threshold 5 and a
        /// held level of 100: an input of 104 gives |4·100/104| ≈ 3.85, so the output stays 100. An
        /// input of 106 gives ≈ 5.66, so the output becomes 106.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FilterByPercentChange(int id, int sid, float[] Value1)
        {
            int num = FNextRHSBarTick + 1;
            // Returns without allocating when there are too few bars, so an earlier array left in
            // the slot is kept unchanged.
            if (FNextRHSBarTick < Studies[id].BBand.StdDev)
                return;
            StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length];
            StudyArrRec[id].StudyArr2[sid].Data[0] = Value1[0];
            int index = 1;
            while (index < num)
            {
                // Compares against the previous output rather than the previous input, so small
                // moves in the same direction add up until they cross the threshold.
                if (Math.Abs((Value1[index] - StudyArrRec[id].StudyArr2[sid].Data[index - 1]) * 100f / Value1[index]) >= Studies[id].BBand.StdDev)
                    StudyArrRec[id].StudyArr2[sid].Data[index] = Value1[index];
                else
                    StudyArrRec[id].StudyArr2[sid].Data[index] = StudyArrRec[id].StudyArr2[sid].Data[index - 1];
                ++index;
            }
        }
        /// <summary>
        /// Element-wise sum of two series over the processed bars.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeries(int id, int sid, float[] Input1, float[] Input2)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 0;
            while (index < num)
            {
                StudyArrRec[id].StudyArr2[sid].Data[index] = Input1[index] + Input2[index];
                ++index;
            }
        }
        /// <summary>
        /// For each bar from nper - 1 to the end of DataArray, takes the smallest value among
        /// Value1 entries from num1 - nper + 1 up to but not including num1. The result may be
        /// shifted forward by one bar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RollingMin(int id, int sid, int nper, float[] Value1)
        {
            if (FNextRHSBarTick < nper)
                return;
            try
            {
                int num1 = nper - 1;
                int num2;
                // With SMA.InputLine equal to 0, each result is stored one slot later (num1 + 1).
                if (Studies[id].SMA.InputLine == 0)
                    num2 = 1;
                else
                    num2 = 0;
                // The output is made nper entries longer than the input so the shifted writes near
                // the end stay in bounds.
                StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length + nper];
                for (; num1 < DataArray.Length; ++num1)
                {
                    float num3 = 0.0f;
                    int index = num1 - nper + 1;
                    while (index < num1)
                    {
                        // A running value of 0 means nothing has been recorded yet, so the first
                        // entry is always taken. A zero input also resets the running minimum this
                        // way.
                        if ((double)Value1[index] < num3 || (double)num3 == 0.0)
                            num3 = Value1[index];
                        ++index;
                    }
                    StudyArrRec[id].StudyArr2[sid].Data[num1 + num2] = num3;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, for example an index past Value1 when DataArray is longer, are
                // logged. The bars already written are kept.
                ex.Log();
            }
        }
        /// <summary>
        /// Element-wise difference, computed only where both inputs are nonzero. Bars where either
        /// input is 0 stay 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SubtractSeries(int id, int sid, float[] Value1, float[] Value2)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 0;
            while (index < num)
            {
                if (Value1[index] != 0.0 && Value2[index] != 0.0)
                    StudyArrRec[id].StudyArr2[sid].Data[index] = Value1[index] - Value2[index];
                ++index;
            }
        }

        /// <summary>
        /// Signals each bar where the two series hold exactly equal float values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MarkEquals(int id, int sid, float[] Input1, float[] Input2)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 0;
            while (index < num)
            {
                if ((double)Input1[index] == (double)Input2[index])
                    SetSignalValue(id, sid, index);
                ++index;
            }
        }
        /// <summary>
        /// Element-wise quotient. A divisor of 0 or below yields 0 instead of a division.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DivideSeries(int id, int sid, float[] Input1, float[] Input2)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 0;
            while (index < num)
            {
                if ((double)Input2[index] > 0.0)
                    StudyArrRec[id].StudyArr2[sid].Data[index] = Input1[index] / Input2[index];
                else
                    StudyArrRec[id].StudyArr2[sid].Data[index] = 0.0f;
                ++index;
            }
        }
        /// <summary>
        /// Element-wise product, limited to the smaller of the processed bar count and
        /// LastVisibleRecord.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MultiplySeries(int id, int sid, float[] Value1, float[] Value2)
        {
            int num = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length];
            int index = 0;
            while (index < num)
            {
                StudyArrRec[id].StudyArr2[sid].Data[index] = Value1[index] * Value2[index];
                ++index;
            }
        }
        /// <summary>
        /// Running total: each entry is the previous total plus the current input. Entry 0 is
        /// written even when the loop does not run, so Value1 must not be empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CumulativeSum(int id, int sid, float[] Value1)
        {
            int num = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length];
            StudyArrRec[id].StudyArr2[sid].Data[0] = Value1[0];
            int index = 1;
            while (index < num)
            {
                StudyArrRec[id].StudyArr2[sid].Data[index] = StudyArrRec[id].StudyArr2[sid].Data[index - 1] + Value1[index];
                ++index;
            }
        }
        /// <summary>
        /// Running mean of all bars from 0 to the current one. Example for {2, 4, 6}: the sums are
        /// 2, 6, 12, divided by 1, 2, 3, which gives 2, 3, 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CumulativeAverage(int id, int sid, float[] Value1)
        {
            float num = 0.0f;
            int num2 = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length];
            num = Value1[0];
            StudyArrRec[id].StudyArr2[sid].Data[0] = num;
            int index = 1;
            while (index < num2)
            {
                num += Value1[index];
                StudyArrRec[id].StudyArr2[sid].Data[index] = num / (index + 1);
                ++index;
            }
        }
        /// <summary>
        /// Midpoint of two series: (a + b) / 2 for each bar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AverageOfTwoSeries(int id, int sid, float[] Value1, float[] Value2)
        {
            int num = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length];
            int index = 0;
            while (index < num)
            {
                StudyArrRec[id].StudyArr2[sid].Data[index] = (Value1[index] + Value2[index]) / 2f;
                ++index;
            }
        }

        /// <summary>
        /// Fills slot sid with a linear-fit line and slots sid + 1 and sid + 2 with upper and lower
        /// bands. The bands sit BBand.StdDev standard deviations away from the line. BBand.StdDev
        /// also serves as the fit length n.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LinearRegressionBands(int id, int sid, float[] Value1)
        {
            float num1 = 0.0f;
            float num2 = 0.0f;
            float num3 = 0.0f;
            float num4 = 0.0f;
            float num5 = 0.0f;
            try
            {
                if (FNextRHSBarTick < Studies[id].BBand.AvgPeriod)
                    return;
                StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length];
                // Slot sid + 1 is not allocated here because CalculateStandardDeviation fills it
                // later.
                StudyArrRec[id].StudyArr2[sid + 2].Data = new float[Value1.Length];
                int num6 = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
                int index1 = (int)Studies[id].BBand.StdDev - 1;
                for (; index1 < num6; ++index1)
                {
                    num1 = 0.0f;
                    num2 = 0.0f;
                    num3 = 0.0f;
                    num4 = 0.0f;
                    num5 = 0.0f;
                    // Inside the window, x is the lag index2, where 0 is the current bar and n - 1
                    // is the oldest. The sums collected are Σx, Σy, Σxy and Σx².
                    int index2 = (int)Studies[id].BBand.StdDev - 1;
                    while (index2 >= 0)
                    {
                        num1 += index2;
                        num2 += Value1[index1 - index2];
                        num3 += index2 * Value1[index1 - index2];
                        num4 += index2 * index2;
                        num5 += Value1[index1 - index2] * Value1[index1 - index2];
                        --index2;
                    }
                    // num7 uses the least-squares slope form (n·Σxy − Σx·Σy) / (n·Σx² − (Σx)²).
                    // num8 and the stored value are then built from it and n as written.
                    float num7 = (Studies[id].BBand.StdDev * num3 - num1 * num2) / (Studies[id].BBand.StdDev * num4 - num1 * num1);
                    float num8 = (num2 + num7 * num1) / Studies[id].BBand.StdDev;
                    StudyArrRec[id].StudyArr2[sid].Data[index1] = num8 - num7 * Studies[id].BBand.StdDev;
                }
                CalculateStandardDeviation(id, sid + 1, Value1, Studies[id].BBand.AvgPeriod, 'S');
                // The caller's Value1 array is overwritten with the standard-deviation series. The
                // band loop below reads deviations from it, not the original input.
                Array.Copy(StudyArrRec[id].StudyArr2[sid + 1].Data, Value1, Value1.Length);
                int index3 = 0;
                while (index3 < num6)
                {
                    // Upper band = fitted value + deviation × BBand.StdDev, written back into sid
                    // + 1, which replaces the deviations stored there. Lower band = fitted value −
                    // the same amount.
                    StudyArrRec[id].StudyArr2[sid + 1].Data[index3] = StudyArrRec[id].StudyArr2[sid].Data[index3] + Value1[index3] * Studies[id].BBand.StdDev;
                    StudyArrRec[id].StudyArr2[sid + 2].Data[index3] = StudyArrRec[id].StudyArr2[sid].Data[index3] - Value1[index3] * Studies[id].BBand.StdDev;
                    ++index3;
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Returns early when there are fewer bars than ROC.ROCPeriod. Otherwise it fills slot sid
        /// with smoothed gains and slot sid + 1 with smoothed losses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeRoc(int id, int sid, float[] Value1)
        {
            if (FNextRHSBarTick < Studies[id].ROC.ROCPeriod)
                return;
            CalculateSmoothedGains(id, sid, Value1);
            CalculateSmoothedLosses(id, sid + 1, Value1);
        }
        /// <summary>
        /// RSI from simple averages of up-moves and down-moves over ROC.ROCPeriod. RSI = 100 − 100
        /// / (1 + RS), where RS = average up / average down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeRsi(int id, int sid, float[] Value1)
        {
            float[] numArray1 = null;
            float[] numArray2 = null;
            if (FNextRHSBarTick < Studies[id].ROC.ROCPeriod)
                return;
            int num1 = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            UpMovesSma(id, sid, Studies[id].ROC.ROCPeriod, Value1);
            numArray1 = new float[StudyArrRec[id].StudyArr2[sid].Data.Length];
            // UpMovesSma and DownMovesSma both write slot sid, so each result is copied out before
            // the next call replaces it.
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray1, numArray1.Length);
            DownMovesSma(id, sid, Studies[id].ROC.ROCPeriod, Value1);
            numArray2 = new float[StudyArrRec[id].StudyArr2[sid].Data.Length];
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray2, numArray2.Length);
            int index = 0;
            while (index < num1)
            {
                float num2 = numArray1[index] / numArray2[index];
                // An RS of exactly 0 gives 0 directly. Example: an average up-move of 2 and
                // down-move of 1 give RS 2 and an RSI of 100 − 100/3 ≈ 66.67.
                if (num2 != 0.0)
                    StudyArrRec[id].StudyArr2[sid].Data[index] = 100f - 100f / (1f + num2);
                else
                    StudyArrRec[id].StudyArr2[sid].Data[index] = 0.0f;
                ++index;
            }
        }
        /// <summary>
        /// Builds a series of downward moves (previous minus current, kept only when positive, else
        /// 0), then hands it to CalculateSMA with period dperiod, which is clamped to at least 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DownMovesSma(int id, int sid, int dperiod, float[] value)
        {
            if (dperiod < 1)
                dperiod = 1;
            float num1;
            int num2 = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            float[] count = new float[DataArray.Length];
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 1;
            while (index < num2)
            {
                // Bar 0 has no predecessor and stays 0. Example: 10 then 8 gives a down-move of 2
                // at index 1.
                num1 = value[index - 1] - value[index];
                if ((double)num1 > 0.0)
                    count[index] = num1;
                ++index;
            }
            CalculateSMA(id, sid, dperiod, 0, count);
        }
        /// <summary>
        /// Counterpart of DownMovesSma that keeps positive current-minus-previous moves. Example: 8
        /// then 10 gives 2 at index 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpMovesSma(int id, int sid, int dperiod, float[] value)
        {
            if (dperiod < 1)
                dperiod = 1;
            float num1;
            int num2 = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            float[] count = new float[DataArray.Length];
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 1;
            while (index < num2)
            {
                num1 = value[index] - value[index - 1];
                if ((double)num1 > 0.0)
                    count[index] = num1;
                ++index;
            }
            CalculateSMA(id, sid, dperiod, 0, count);
        }
        /// <summary>
        /// Heikin-Ashi bars in four slots: sid for open, sid + 1 for high, sid + 2 for low, sid + 3
        /// for close. Bar 0 copies the raw bar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeHeikinAshi(int id, int sid)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            StudyArrRec[id].StudyArr2[sid + 1].Data = new float[DataArray.Length];
            StudyArrRec[id].StudyArr2[sid + 2].Data = new float[DataArray.Length];
            StudyArrRec[id].StudyArr2[sid + 3].Data = new float[DataArray.Length];
            StudyArrRec[id].StudyArr2[sid].Data[0] = DataArray[0].Open;
            StudyArrRec[id].StudyArr2[sid + 1].Data[0] = DataArray[0].High;
            StudyArrRec[id].StudyArr2[sid + 2].Data[0] = DataArray[0].Low;
            StudyArrRec[id].StudyArr2[sid + 3].Data[0] = DataArray[0].Close;
            int index = 1;
            while (index < num)
            {
                // The open and close are computed before the high and low because those two take
                // their max and min over both. Example: a previous HA open of 10 and close of 12
                // give an open of 11. A raw bar of 11/14/9/12 gives a close of 11.5, a high of 14
                // and a low of 9.
                StudyArrRec[id].StudyArr2[sid].Data[index] = (StudyArrRec[id].StudyArr2[sid].Data[index - 1] + StudyArrRec[id].StudyArr2[sid + 3].Data[index - 1]) / 2f;
                StudyArrRec[id].StudyArr2[sid + 3].Data[index] = (DataArray[index].Open + DataArray[index].High + DataArray[index].Low + DataArray[index].Close) / 4f;
                StudyArrRec[id].StudyArr2[sid + 1].Data[index] = Math.Max(DataArray[index].High, Math.Max(StudyArrRec[id].StudyArr2[sid].Data[index], StudyArrRec[id].StudyArr2[sid + 3].Data[index]));
                StudyArrRec[id].StudyArr2[sid + 2].Data[index] = Math.Min(DataArray[index].Low, Math.Min(StudyArrRec[id].StudyArr2[sid].Data[index], StudyArrRec[id].StudyArr2[sid + 3].Data[index]));
                ++index;
            }
        }
        /// <summary>
        /// Double exponential average: 2·EMA(x) − EMA(EMA(x)) over SMA.AvgPeriod.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeDema(int id, int sid, float[] Value1)
        {
            int num = FNextRHSBarTick + 1;
            if (FNextRHSBarTick < Studies[id].SMA.AvgPeriod)
                return;
            float[] numArray1 = new float[Value1.Length];
            CalculateEMA(id, sid, Studies[id].SMA.AvgPeriod, 0, Value1);
            // The first EMA is copied out here because the second CalculateEMA call writes to the
            // same slot.
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray1, Value1.Length);
            float[] numArray2 = new float[Value1.Length];
            CalculateEMA(id, sid, Studies[id].SMA.AvgPeriod, 0, numArray1);
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray2, Value1.Length);
            int index = 0;
            while (index < num)
            {
                StudyArrRec[id].StudyArr2[sid].Data[index] = 2f * numArray1[index] - numArray2[index];
                ++index;
            }
        }
        /// <summary>
        /// Rolling maximum laid out like RollingMin, with the same window bounds, the same one-bar
        /// shift when SMA.InputLine is 0, and the same padded output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RollingMax(int id, int sid, int nper, float[] Value1)
        {
            if (FNextRHSBarTick < nper)
                return;
            try
            {
                int num1 = nper - 1;
                int num2;
                if (Studies[id].SMA.InputLine == 0)
                    num2 = 1;
                else
                    num2 = 0;
                StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length + nper];
                for (; num1 < DataArray.Length; ++num1)
                {
                    float num3 = 0.0f;
                    int index = num1 - nper + 1;
                    while (index < num1)
                    {
                        // The running maximum starts at 0, so only positive values raise it, and a
                        // window of values that are all zero or negative stores 0.
                        if ((double)Value1[index] > num3)
                            num3 = Value1[index];
                        ++index;
                    }
                    StudyArrRec[id].StudyArr2[sid].Data[num1 + num2] = num3;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Percent difference between value, lagged by Per.Value4, and datavar1, lagged by
        /// Per.Value2. Example with lags 0 and 1: value 110 against a previous datavar1 of 100
        /// gives 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputePercentDifference(int id, int sid, float[] datavar1, float[] value)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 0;
            while (index < num)
            {
                // Bars whose lagged indexes would be negative, or whose base value is 0, are
                // skipped and stay 0.
                if (index - Studies[id].Per.Value4 >= 0 && index - Studies[id].Per.Value2 >= 0 && (double)datavar1[index - Studies[id].Per.Value2] != 0.0)
                {
                    try
                    {
                        StudyArrRec[id].StudyArr2[sid].Data[index] = (value[index - Studies[id].Per.Value4] - datavar1[index - Studies[id].Per.Value2]) / datavar1[index - Studies[id].Per.Value2] * 100f;
                    }
                    catch (Exception ex)
                    {
                        ex.Log();
                    }
                }
                ++index;
            }
        }
        /// <summary>
        /// Averages relative-strength values for lengths 5, 10 and 20, each weighted by the
        /// standard deviation of the same length. It needs more than 10 bars to run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeVolatilityWeightedRsi(int id, int sid, float[] data)
        {
            if (FNextRHSBarTick < 10)
                return;
            int num1 = FNextRHSBarTick + 1;
            float[] numArray1 = new float[DataArray.Length];
            float[] numArray2 = new float[DataArray.Length];
            float[] numArray3 = new float[DataArray.Length];
            float[] numArray4 = new float[DataArray.Length];
            float[] numArray5 = new float[DataArray.Length];
            float[] numArray6 = new float[DataArray.Length];
            CalculateStandardDeviation(id, sid, data, 5, 'S');
            // Each helper call writes slot sid, so every intermediate result is copied out before
            // the next call. The slot then ends up holding the blended result.
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray1, data.Length);
            CalculateRelativeStrength(id, sid, data, 5);
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray2, data.Length);
            CalculateStandardDeviation(id, sid, data, 10, 'S');
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray3, data.Length);
            CalculateRelativeStrength(id, sid, data, 10);
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray4, data.Length);
            CalculateStandardDeviation(id, sid, data, 20, 'S');
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray5, data.Length);
            CalculateRelativeStrength(id, sid, data, 20);
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray6, data.Length);
            int index = 0;
            while (index < num1)
            {
                // Weighted mean: Σ(sdₖ·rsₖ) / Σsdₖ. Example: sds of 1, 2, 1 with rs of 40, 50, 60
                // give (40 + 100 + 60) / 4 = 50.
                StudyArrRec[id].StudyArr2[sid].Data[index] = (numArray1[index] * numArray2[index] + numArray3[index] * numArray4[index] + numArray5[index] * numArray6[index]) / (numArray1[index] + numArray3[index] + numArray5[index]);
                ++index;
            }
        }
        /// <summary>
        /// Sums datavar[x2] − datavar[i] for i from x1 up to but not including x2. Example: x1 = 0,
        /// x2 = 2 and data {1, 2, 4} give 3 + 2 = 5. The result is 0 when x1 ≥ x2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float SumDifferencesFromLast(int x1, int x2, float[] datavar)
        {
            float num = 0.0f;
            int index = x1;
            while (index < x2)
            {
                num += datavar[x2] - datavar[index];
                ++index;
            }
            return num;
        }
        /// <summary>
        /// Takes the '%' form of CalculateDifference over SMA.AvgPeriod, then its standard
        /// deviation using the period type in SMA.AvgPeriodType. The result is scaled by 100 ×
        /// SMA.AvgPeriod.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeSmaPercent(int id, int sid, float[] Value1)
        {
            int num = FNextRHSBarTick + 1;
            if (FNextRHSBarTick < Studies[id].SMA.AvgPeriod)
                return;
            // A separate copy is needed because CalculateStandardDeviation reads its input while
            // writing the same slot that held the difference.
            float[] numArray = new float[DataArray.Length];
            CalculateDifference(id, sid, Value1, Studies[id].SMA.AvgPeriod, '%');
            Array.Copy(StudyArrRec[id].StudyArr2[sid].Data, numArray, Value1.Length);
            CalculateStandardDeviation(id, sid, numArray, Studies[id].SMA.AvgPeriod, (char)Studies[id].SMA.AvgPeriodType);
            int index = 0;
            while (index < num)
            {
                StudyArrRec[id].StudyArr2[sid].Data[index] = 100 * Studies[id].SMA.AvgPeriod * StudyArrRec[id].StudyArr2[sid].Data[index];
                ++index;
            }
        }
        /// <summary>
        /// Standard deviation of the log returns ln(xᵢ / xᵢ₋₁), scaled by 100 × √252 when
        /// FChartPeriod is 'D' and by 100 × √375 otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeAnnualizedVolatility(int id, int sid, float[] Value1)
        {
            int num1 = FNextRHSBarTick + 1;
            if (FNextRHSBarTick < Studies[id].SMA.AvgPeriod)
                return;
            float[] datavar = new float[DataArray.Length];
            // This pass covers all of Value1, not just the processed range, so Value1 must be no
            // longer than DataArray. Index 0 has no previous bar and stays 0.
            for (int index = 1; index < Value1.Length; ++index)
                datavar[index] = Convert.ToSingle(Math.Log(Convert.ToDouble(Value1[index] / Value1[index - 1])));
            CalculateStandardDeviation(id, sid, datavar, Studies[id].SMA.AvgPeriod, (char)Studies[id].SMA.AvgPeriodType);
            float num2 = 0.0f;
            if (FChartPeriod == 'D')
                num2 = Convert.ToSingle(Math.Sqrt(252.0));
            else
                num2 = Convert.ToSingle(Math.Sqrt(375.0));
            int index1 = 0;
            while (index1 < num1)
            {
                StudyArrRec[id].StudyArr2[sid].Data[index1] = 100f * num2 * StudyArrRec[id].StudyArr2[sid].Data[index1];
                ++index1;
            }
        }
        /// <summary>
        /// Multiplies each bar's Qty from DataArray by the matching input value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MultiplyByQuantity(int id, int sid, float[] Value1)
        {
            int num = FNextRHSBarTick + 1;
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
            int index = 0;
            while (index < num)
            {
                StudyArrRec[id].StudyArr2[sid].Data[index] = DataArray[index].Qty * Value1[index];
                ++index;
            }
        }
        /// <summary>
        /// Clears slot sid by giving it a fresh zero array sized to DataArray.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetStudyData(int id, int sid)
        {
            StudyArrRec[id].StudyArr2[sid].Data = new float[DataArray.Length];
        }

        /// <summary>
        /// Donchian-style channel over Gen.Value3 bars, including the current one. Slot sid gets
        /// the highest Value1 and slot sid + 1 gets the lowest Value2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeDonchianChannel(int id, int sid, float[] Value1, float[] Value2)
        {
            if (FNextRHSBarTick < Studies[id].Gen.Value3)
                return;
            StudyArrRec[id].StudyArr2[sid].Data = new float[Value1.Length];
            StudyArrRec[id].StudyArr2[sid + 1].Data = new float[Value1.Length];
            int index1 = Studies[id].Gen.Value3 - 1;
            // Runs to the end of Value1, so Value2 must be at least as long.
            for (; index1 < Value1.Length; ++index1)
            {
                float num2 = 0.0f;
                float num3 = 0.0f;
                int index2 = index1 - Studies[id].Gen.Value3 + 1;
                while (index2 <= index1)
                {
                    if ((double)Value1[index2] > num2)
                        num2 = Value1[index2];
                    // A running low of 0 counts as unset, as in RollingMin, so the first bar
                    // always sets the low. The high starts at 0, so only positive values raise it.
                    if ((double)Value2[index2] < num3 || (double)num3 == 0.0)
                        num3 = Value2[index2];
                    ++index2;
                }
                StudyArrRec[id].StudyArr2[sid].Data[index1] = num2;
                StudyArrRec[id].StudyArr2[sid + 1].Data[index1] = num3;
            }
        }
    }
}
