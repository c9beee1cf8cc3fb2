/*
 * Validates study parameters, turns combo choices into codes, attaches studies to chart subgraphs
 * and computes moving-average series for the chart form. Each calculation method writes its output
 * into StudyArrRec[Index].StudyArr2[OutCol].Data, replacing it with a new array as long as the
 * input, and processes bars up to FNextRHSBarTick inclusive. The rounded variants use
 * exchangeData[FExchPos].Decmal decimal places, and the MACD methods cap their output at
 * LastVisibleRecord. The MACD methods run several averages through the same output slot in turn,
 * so each intermediate result is captured by reference before the next call replaces Data.
 * Subgraph assignment keeps each subgraph's SubgraphSNo list, StudyCnt and isVisible consistent
 * with the study's SGNo.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Checks the period fields in Selection that the given study type uses. A non-positive
        /// value is reset to "10", the user is told, and false is returned so the caller can stop.
        /// Types not listed pass unchecked. Convert.ToInt32 throws FormatException for non-numeric
        /// text, and this method does not catch it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateStudyInputs(TNewStudies a)
        {
            switch (a)
            {
                case TNewStudies.Comparative_RS_New:
                case TNewStudies.Comparative_RS_New_Smoothed:
                case TNewStudies.Relative_Ratio:
                case TNewStudies.Relative_Ratio_Smoothed:
                    // Text3 holds the checked period for these four study types.
                    if (Convert.ToInt32(Selection.Text3) <= 0)
                    {
                        Selection.Text3 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Comparative_RS_Old:
                    if (Convert.ToInt32(Selection.Text2) <= 0)
                    {
                        Selection.Text2 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Comparative_Zscore:
                    if (Convert.ToInt32(Selection.Text4) <= 0)
                    {
                        Selection.Text4 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Rolling_Zscore:
                    if (Convert.ToInt32(Selection.Text4) <= 0)
                    {
                        Selection.Text4 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Zscore_Oscillator:
                case TNewStudies.Zscore_Bands:
                    if (Convert.ToInt32(Selection.Text4) <= 0)
                    {
                        Selection.Text4 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Comparative_RS_Range:
                    if (Convert.ToInt32(Selection.Text1) <= 0)
                    {
                        Selection.Text1 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Chande_Range_Action_Verification_Index:
                    // Rejection happens only when both Text3 and Text5 are non-positive. With
                    // Text3 = 0 and Text5 = 14 the method returns true and neither field changes.
                    if (Convert.ToInt32(Selection.Text3) <= 0 && Convert.ToInt32(Selection.Text5) <= 0)
                    {
                        Selection.Text3 = "10";
                        Selection.Text5 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Exchange_Ratio_Indicator:
                    // This uses the same both-must-fail rule as above, applied to Text2 and Text3.
                    if (Convert.ToInt32(Selection.Text2) <= 0 && Convert.ToInt32(Selection.Text3) <= 0)
                    {
                        Selection.Text2 = "10";
                        Selection.Text3 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Stock_Vs_Future_Open_Interest:
                    if (Convert.ToInt32(Selection.Text2) <= 0)
                    {
                        Selection.Text2 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Stock_Vs_Future_Ltp:
                    // A non-positive Text3 is reset without a message and does not by itself make
                    // the method return false.
                    if (Convert.ToInt32(Selection.Text3) <= 0)
                    {
                        Selection.Text3 = "10";
                    }
                    if (Convert.ToInt32(Selection.Text1) <= 0 && Convert.ToInt32(Selection.Text2) <= 0)
                    {
                        Selection.Text1 = "10";
                        Selection.Text2 = "10";
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                case TNewStudies.Price_and_Derivative:
                    // Only Input2 values 1 and 4 use the Text3 period; other choices pass without
                    // checking it.
                    if (Selection.Input2 == 1 || Selection.Input2 == 4)
                    {
                        if (Convert.ToInt32(Selection.Text3) <= 0)
                        {
                            Selection.Text3 = "10";
                            MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                            return false;
                        }
                        return true;
                    }
                    return true;

                case TNewStudies.Price_Intensity:
                case TNewStudies.Volume_Intensity:
                    // Either field failing rejects the input. Each failing field is reset on its
                    // own, so Text4 = 0 and Text5 = 20 leaves Text5 at 20.
                    if (Convert.ToInt32(Selection.Text4) <= 0 || Convert.ToInt32(Selection.Text5) <= 0)
                    {
                        if (Convert.ToInt32(Selection.Text4) <= 0)
                        {
                            Selection.Text4 = "10";
                        }
                        if (Convert.ToInt32(Selection.Text5) <= 0)
                        {
                            Selection.Text5 = "10";
                        }
                        MessageBox.Show("Invalid Entry" + Environment.NewLine + "Default = 10", "Info");
                        return false;
                    }
                    return true;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Turns the combo text into codes. Plain text yields the selected index in b.
        /// Pipe-separated text yields its first field plus 4 in b and its third field, if present,
        /// in c. For "2|Label|5" this gives b = 6 and c = 5; "2|Label" gives b = 6 and c = 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseComboSelection(ComboBox a, out ushort b, out ushort c)
        {
            b = 0;
            c = 0;
            var num = a.Text.Split('|');
            if (num.Length == 1)
            {
                // The cast is unchecked by default, so a SelectedIndex of -1 becomes 65535.
                b = (ushort)a.SelectedIndex;
                return;
            }
            b = (ushort)(Convert.ToUInt16(num[0]) + 4);
            if (num.Length > 2)
            {
                c = Convert.ToUInt16(num[2]);
            }
        }

        /// <summary>
        /// Moves study b onto subgraph a with chart type c, up colour d, down colour e and
        /// identifier f, then redraws through RefreshSG. The study is first detached from every
        /// other subgraph, so after this call it appears in at most one SubgraphSNo list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignStudyToSubgraph(int a, int b, byte c, Color d, Color e, TNewStudies f)
        {
            for (var i = 0; i < subgraph.Length; i++)
            {
                for (var j = 0; j < subgraph[i].SubgraphSNo.Count; j++)
                {
                    // Subgraph a itself is skipped here, so a study already listed on its target
                    // is not detached and re-added.
                    if (!subgraph[i].SubgraphSNo.Contains(b) || a == i)
                    {
                        continue;
                    }
                    // The count drops once per removal and is clamped at 0; a subgraph left with
                    // no studies is hidden.
                    subgraph[i].StudyCnt = subgraph[i].StudyCnt <= 0 ? 0 : subgraph[i].StudyCnt - 1;
                    if (subgraph[i].StudyCnt <= 0)
                    {
                        subgraph[i].isVisible = false;
                    }
                    if (!subgraph[i].SubgraphSNo.Contains(b))
                    {
                        continue;
                    }
                    var num = subgraph[i].SubgraphSNo.IndexOf(b);
                    // After this removal Contains(b) is false, so the remaining inner iterations
                    // for this subgraph skip.
                    subgraph[i].SubgraphSNo.RemoveAt(num);
                }
            }
            // Reserved5 == 1 marks the study hidden. Such a study is still detached from other
            // subgraphs and gets SGNo set, but it is not added to subgraph a's list.
            if (Studies[b].Reserved5 == 1)
            {
                Studies[b].isVisible = false;
            }
            else
            {
                Studies[b].isVisible = true;
            }
            Studies[b].isAssigned = true;
            // The list check keeps a study from being counted twice on the same subgraph.
            if (subgraph[a].SubgraphSNo.Count == 0 || !subgraph[a].SubgraphSNo.Contains(b))
            {
                if (Studies[b].isVisible)
                {
                    subgraph[a].StudyCnt++;
                    subgraph[a].isVisible = true;
                    subgraph[a].SubgraphSNo.Add(b);
                }
            }
            Studies[b].SGNo = (byte)a;
            Studies[b].UID = (int)f;
            Studies[b].UpColorR = d.R;
            Studies[b].UpColorG = d.G;
            Studies[b].UpColorB = d.B;
            Studies[b].DownColorR = e.R;
            Studies[b].DownColorG = e.G;
            Studies[b].DownColorB = e.B;
            Studies[b].ChartType = c;
            RefreshSG();
        }

        /// <summary>
        /// Attaches study b to subgraph a with its colours and chart type and makes it visible. It
        /// does not touch any SubgraphSNo list, detach the study elsewhere, set UID or redraw.
        /// StudyCnt rises on each call, so calling it twice for one study counts that study twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddStudyToSubgraph(int a, int b, byte c, Color d, Color e)
        {
            subgraph[a].StudyCnt++;
            subgraph[a].isVisible = true;
            Studies[b].SGNo = (byte)a;
            Studies[b].UpColorR = d.R;
            Studies[b].UpColorG = d.G;
            Studies[b].UpColorB = d.B;
            Studies[b].DownColorR = e.R;
            Studies[b].DownColorG = e.G;
            Studies[b].DownColorB = e.B;
            Studies[b].ChartType = c;
            Studies[b].isVisible = true;
            Studies[b].isAssigned = true;
        }

        /// <summary>
        /// When a chart with period 'I' closes, it removes itself from bcObj.ChartList and returns
        /// focus to its owner form; other periods do nothing here. Exceptions are logged through
        /// Log and not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnChartFormClosed(object a, FormClosedEventArgs b)
        {
            try
            {
                if (FChartPeriod == 'I')
                {
                    if (bcObj.ChartList.Contains(this))
                    {
                        bcObj.ChartList.Remove(this);
                    }
                    if (Owner != null)
                    {
                        Owner.Select();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Simple moving average that starts at the first positive input, so leading zero or
        /// negative bars are not averaged in. Output positions before the first full window stay 0,
        /// and each average is written ShiftBy positions later. Example with Period 3, the first
        /// positive value at index 2 and ShiftBy 0: Period becomes 5, indices 2 and 3 get 0, and
        /// index 4 gets the mean of inputs 2 to 4. Nothing is computed when FNextRHSBarTick is
        /// below Period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateSMA(int Index, int OutCol, int Period, int ShiftBy, float[] InArray)
        {
            var num = 0f;
            var num2 = -1;
            var num3 = Period;
            if (FNextRHSBarTick < Period)
            {
                return;
            }
            var num4 = FNextRHSBarTick + 1;
            var num5 = 0;
            // FindIndex returns -1 when no value is positive, and that case starts at index 0.
            num2 = InArray.ToList().FindIndex(value => value > 0f);
            if (num2 < 0)
            {
                num2 = 0;
            }
            Period += num2;
            // num5 is the smaller of ShiftBy and the offset, and it shortens the zero-filled
            // warm-up by that many bars.
            if (ShiftBy < num2)
            {
                num5 = ShiftBy;
            }
            else
            {
                num5 = num2;
            }
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[InArray.Length];
            try
            {
                for (var i = num2; i < num4; i++)
                {
                    if (i + ShiftBy >= num4 + 1)
                    {
                        break;
                    }
                    if (i < Period - 1 - num5)
                    {
                        StudyArrRec[Index].StudyArr2[OutCol].Data[i] = 0f;
                        continue;
                    }
                    // The sum always covers num3, the original Period count of values ending at i,
                    // and divides by that same count. The extended Period only sets where output
                    // starts.
                    for (var j = 0; j < num3; j++)
                    {
                        try
                        {
                            num += InArray[i - j];
                        }
                        catch (Exception)
                        {
                        }
                    }
                    num /= num3;
                    // An average whose shifted position would fall past the last bar is dropped,
                    // and the loop ends.
                    if (i + ShiftBy >= num4)
                    {
                        break;
                    }
                    StudyArrRec[Index].StudyArr2[OutCol].Data[i + ShiftBy] = num;
                    num = 0f;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Running-sum simple moving average. The first Period inputs are summed once; each later
        /// average comes from the previous one by adding the newest input and removing the one that
        /// left the window. Example with Period 3 and inputs 1, 2, 3, 4: Data[2] = 2, then Data[3]
        /// = (2 × 3 + 4 − 1) / 3 = 3. Indices below Period − 1 stay 0. Because each value is
        /// derived from the last, float rounding carries forward through the series.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateSMAOptimised(int Index, int OutCol, int Period, int ShiftBy, float[] InArray)
        {
            var array = new float[InArray.Length];
            var num = 0.0f;
            if (FNextRHSBarTick < Period)
            {
                return;
            }
            var num2 = FNextRHSBarTick + 1;
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[InArray.Length];
            // An exception, for example when the input has fewer than Period values, ends the
            // calculation. Data then keeps whatever was filled so far.
            try
            {
                for (var i = 0; i < Period; i++)
                {
                    num += InArray[i];
                }
                array[Period - 1] = num / Period;
                StudyArrRec[Index].StudyArr2[OutCol].Data[Period - 1] = array[Period - 1];
                for (var i = Period; i < num2; i++)
                {
                    array[i] = ((array[i - 1] * Period)
                                + InArray[i]
                                - InArray[i - Period])
                               / Period;
                    StudyArrRec[Index].StudyArr2[OutCol].Data[i] = array[i];
                }
                if (ShiftBy != 0)
                {
                    // The shift is applied to Data after it has been filled.
                    ShiftSeries(Index, OutCol, ShiftBy);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Simple moving average of whole-number inputs, summed in double and rounded to the
        /// exchange's decimal places. Positions before the first full window are NaN rather than 0,
        /// and no shift is applied. Example with Period 2 and inputs 3 and 4: index 1 gets 3.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateSMA(int Index, int OutCol, int Period, long[] InArray)
        {
            double num = 0;
            if (FNextRHSBarTick < Period)
            {
                return;
            }
            var num2 = FNextRHSBarTick + 1;
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[InArray.Length];
            for (var i = 0; i < num2; i++)
            {
                if (i < Period - 1)
                {
                    StudyArrRec[Index].StudyArr2[OutCol].Data[i] = float.NaN;
                    continue;
                }
                for (var j = 0; j < Period; j++)
                {
                    num += InArray[i - j];
                }
                num = Math.Round(num / Period, exchangeData[FExchPos].Decmal);
                StudyArrRec[Index].StudyArr2[OutCol].Data[i] = (float)num;
                num = 0;
            }
        }

        /// <summary>
        /// EMA whose first value sits at index Period − 1 and is seeded with InArray[0], the first
        /// input, not a window average. Each later value moves toward the input by k = 2 / (Period
        /// + 1). With Period 3, k = 0.5, so Data[3] = Data[2] + 0.5 × (InArray[3] − Data[2]).
        /// Indices before Period − 1 stay 0. Period 0 returns before allocating, since the seed
        /// index would be −1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateEMAforAverage(int Index, int OutCol, int Period, int ShiftBy, float[] InArray)
        {
            float num = 0;
            if (Period == 0)
            {
                return;
            }
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[InArray.Length];
            var nextRHSBarTick = FNextRHSBarTick + 1;
            StudyArrRec[Index].StudyArr2[OutCol].Data[Period - 1] = InArray[0];
            num = 2f / (Period + 1);
            for (var i = Period; i < nextRHSBarTick; i++)
            {
                StudyArrRec[Index].StudyArr2[OutCol].Data[i] = StudyArrRec[Index].StudyArr2[OutCol].Data[i - 1]
                                                               + (num * (InArray[i] -
                                                                         StudyArrRec[Index].StudyArr2[OutCol].Data[i - 1]));
            }
            // ShiftSeries runs on every call, including a shift of 0.
            ShiftSeries(Index, OutCol, ShiftBy);
        }

        /// <summary>
        /// EMA seeded with the first input at index 0 and updated from index 1 with k = 2 / (Period
        /// + 1). Every bar up to FNextRHSBarTick gets a value, so there is no warm-up gap. Example
        /// with Period 9: k = 0.2, and inputs 10 then 20 give Data[1] = 10 + 0.2 × 10 = 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateEMA(int Index, int OutCol, int Period, int ShiftBy, float[] InArray)
        {
            float num = 0;
            if (Period == 0)
            {
                return;
            }
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[InArray.Length];
            var nextRHSBarTick = FNextRHSBarTick + 1;
            StudyArrRec[Index].StudyArr2[OutCol].Data[0] = InArray[0];
            num = 2f / (Period + 1);
            for (var i = 1; i < nextRHSBarTick; i++)
            {
                StudyArrRec[Index].StudyArr2[OutCol].Data[i] = StudyArrRec[Index].StudyArr2[OutCol].Data[i - 1]
                                                               + (num * (InArray[i] -
                                                                         StudyArrRec[Index].StudyArr2[OutCol].Data[i - 1]));
            }
            ShiftSeries(Index, OutCol, ShiftBy);
        }

        /// <summary>
        /// EMA of whole-number inputs that skips leading zeros. Those bars are marked NaN, and the
        /// first non-zero input seeds the series. Each step is rounded to the exchange's decimals,
        /// and that rounded value feeds the next step. Example with Period 3 (k = 0.5) and inputs
        /// 0, 0, 5, 7: Data[0] and Data[1] are NaN, Data[2] = 5 and Data[3] = (7 − 5) × 0.5 + 5 =
        /// 6. Period is not checked here, and Period 0 gives k = 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateEMA(int Index, int OutCol, int Period, long[] InArray)
        {
            double num = 0;
            double num2 = 0;
            var num3 = 2f / (Period + 1);
            var num4 = 0;
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[InArray.Length];
            var nextRHSBarTick = FNextRHSBarTick + 1;
            // The scan stops one short of the last bar. If every input before it is zero, the seed
            // stays 0 at the last bar, and that bar's value becomes k times its input.
            while (num2.ToString() == "0" && num4 < nextRHSBarTick - 1)
            {
                if (InArray[num4].ToString() != "0")
                {
                    num2 = InArray[num4];
                    break;
                }
                StudyArrRec[Index].StudyArr2[OutCol].Data[num4] = float.NaN;
                num4++;
            }
            StudyArrRec[Index].StudyArr2[OutCol].Data[num4] = Convert.ToSingle(num2);
            // The first pass starts at the seed index and reproduces the seed, since (x − x) × k +
            // x = x.
            for (var i = num4; i < nextRHSBarTick; i++)
            {
                num = Math.Round(((float)InArray[i] - num2) * num3 + num2, exchangeData[FExchPos].Decmal);
                StudyArrRec[Index].StudyArr2[OutCol].Data[i] = Convert.ToSingle(num);
                num2 = num;
                num = 0;
            }
        }

        /// <summary>
        /// Weighted moving average in which the newest input in the window has weight Period and
        /// the oldest has weight 1. The sum is divided by the weight total Period × (Period + 1) /
        /// 2, which period builds as Period + 0 + 1 + … + (Period − 1). Example with Period 3 and
        /// window inputs 1, 2, 3 (oldest first): (3 × 3 + 2 × 2 + 1 × 1) / 6 ≈ 2.33, then rounded
        /// to the exchange's decimals. Positions before the first full window are NaN, and the
        /// finished series is shifted by ShiftBy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateWMA(int Index, int OutCol, int Period, int ShiftBy, float[] InArray)
        {
            double num = 0;
            if (FNextRHSBarTick < Period)
            {
                return;
            }
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[InArray.Length];
            var nextRHSBarTick = FNextRHSBarTick + 1;
            var period = Period;
            for (var i = 0; i < nextRHSBarTick; i++)
            {
                if (i < Period - 1)
                {
                    StudyArrRec[Index].StudyArr2[OutCol].Data[i] = float.NaN;
                    continue;
                }
                for (var j = 0; j < Period; j++)
                {
                    num += InArray[i - j] * (Period - j);
                    period += j;
                }
                num = Math.Round(num / period, exchangeData[FExchPos].Decmal);
                StudyArrRec[Index].StudyArr2[OutCol].Data[i] = Convert.ToSingle(num);
                num = 0;
                // The sum and the weight total are reset before the next window; without this they
                // would keep growing across bars.
                period = Period;
            }
            ShiftSeries(Index, OutCol, ShiftBy);
        }

        /// <summary>
        /// The same weighted average as the float overload, for whole-number inputs, without the
        /// shift step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateWMA(int Index, int OutCol, int Period, long[] InArray)
        {
            double num = 0;
            if (FNextRHSBarTick < Period)
            {
                return;
            }
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[InArray.Length];
            var nextRHSBarTick = FNextRHSBarTick + 1;
            var period = Period;
            for (var i = 0; i < nextRHSBarTick; i++)
            {
                if (i < Period - 1)
                {
                    StudyArrRec[Index].StudyArr2[OutCol].Data[i] = float.NaN;
                    continue;
                }
                for (var j = 0; j < Period; j++)
                {
                    num += InArray[i - j] * (Period - j);
                    period += j;
                }
                num = Math.Round(num / period, exchangeData[FExchPos].Decmal);
                StudyArrRec[Index].StudyArr2[OutCol].Data[i] = Convert.ToSingle(num);
                num = 0;
                period = Period;
            }
        }

        /// <summary>
        /// MACD line. It computes the long-period average and keeps a reference to it, then
        /// computes the short-period average into the same slot. It writes short minus long into a
        /// fresh array. Bars where either average is exactly 0, such as warm-up positions, stay 0.
        /// Output is limited to the smaller of the bar count and LastVisibleRecord. Example: a
        /// short average of 12.5 and a long average of 12.0 give 0.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateMACD(int Index, int OutCol, float[] InArray)
        {
            float[] array = null;
            float[] array2 = null;
            CalculateMovingAverageByType(Index, OutCol, Studies[Index].MACD.LongPeriod, Studies[Index].MACD.LongPeriodType, 0, InArray);
            array = new float[InArray.Length];
            array = StudyArrRec[Index].StudyArr2[OutCol].Data;
            if (array == null)
            {
                return;
            }
            var num = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            // Data is cleared before the second average. A call that returns without allocating,
            // as the shown averages do when there are too few bars, then leaves null. The check
            // below catches that instead of reusing the long series.
            StudyArrRec[Index].StudyArr2[OutCol].Data = null;
            CalculateMovingAverageByType(Index, OutCol, Studies[Index].MACD.ShortPeriod, Studies[Index].MACD.ShortPeriodType, 0,
                InArray);
            array2 = new float[InArray.Length];
            array2 = StudyArrRec[Index].StudyArr2[OutCol].Data;
            if (array2 == null)
            {
                return;
            }
            // The new array gives the MACD its own storage, leaving the short series in array2
            // unchanged.
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[array2.Length];
            for (var i = 0; i < num; i++)
            {
                if (array2[i] != 0.0 && array[i] != 0.0)
                {
                    StudyArrRec[Index].StudyArr2[OutCol].Data[i] = array2[i] - array[i];
                }
            }
        }

        /// <summary>
        /// Works like CalculateMACD, except the difference is written at every bar, including
        /// warm-up bars. A bar where the long average is still 0 and the short one is 10 yields 10,
        /// and NaN on either side yields NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateMACD1(int Index, int OutCol, float[] InArray)
        {
            float[] array = null;
            float[] array2 = null;
            CalculateMovingAverageByType(Index, OutCol, Studies[Index].MACD.LongPeriod, Studies[Index].MACD.LongPeriodType, 0, InArray);
            array = new float[InArray.Length];
            array = StudyArrRec[Index].StudyArr2[OutCol].Data;
            if (array == null)
            {
                return;
            }
            var num = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            StudyArrRec[Index].StudyArr2[OutCol].Data = null;
            CalculateMovingAverageByType(Index, OutCol, Studies[Index].MACD.ShortPeriod, Studies[Index].MACD.ShortPeriodType, 0,
                InArray);
            array2 = new float[InArray.Length];
            array2 = StudyArrRec[Index].StudyArr2[OutCol].Data;
            if (array2 == null)
            {
                return;
            }
            StudyArrRec[Index].StudyArr2[OutCol].Data = new float[array2.Length];
            for (var i = 0; i < num; i++)
            {
                StudyArrRec[Index].StudyArr2[OutCol].Data[i] = array2[i] - array[i];
            }
        }

        /// <summary>
        /// MACD histogram. It computes the MACD line into slot b, then averages that line over
        /// AvgPeriod with AvgPeriodType into the same slot to get the signal line. Finally it
        /// stores MACD minus signal. Example: a MACD of 0.5 and a signal of 0.3 give 0.2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateMacdHistogram(int a, int b, float[] c)
        {
            float[] array = null;
            float[] array2 = null;
            CalculateMACD(a, b, c);
            if (StudyArrRec[a].StudyArr2[b].Data == null)
            {
                return;
            }
            array = new float[StudyArrRec[a].StudyArr2[b].Data.Length];
            // This reference keeps the MACD line after the next averaging call replaces Data.
            array = StudyArrRec[a].StudyArr2[b].Data;
            var num = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            CalculateMovingAverageByType(a, b, Studies[a].MACD.AvgPeriod, Studies[a].MACD.AvgPeriodType, 0, array);
            array2 = new float[StudyArrRec[a].StudyArr2[b].Data.Length];
            // array2 refers to the current Data itself, so the loop overwrites the signal line in
            // place. Each index is read before it is written, so the subtraction still uses the
            // signal values. If the averaging call leaves Data as the MACD array, both references
            // coincide and every result is 0.
            array2 = StudyArrRec[a].StudyArr2[b].Data;
            for (var i = 0; i < num; i++)
            {
                StudyArrRec[a].StudyArr2[b].Data[i] = array[i] - array2[i];
            }
        }
    }
}
