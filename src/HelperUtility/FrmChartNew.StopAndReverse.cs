/*
 * Builds chart study series in the form's StudyArrRec store: a pair of ATR-based trailing stop
 * bands, a percentage stop driven by buy and sell signal arrays, high/low markers for a zig-zag
 * array, alternating swing pivots, and a helper that copies a series shifted forward by a number
 * of bars. Each routine allocates a fresh Data array for the StudyArr2 slot or slots it fills,
 * then writes values bar by bar. Most loops run through index FNextRHSBarTick inclusive. The
 * trailing stop needs CalculateAverageTrueRangeSma to have filled slot xstudy before it reads that
 * slot, and it hands its two slots to ShiftSeries afterwards. The pivot routine takes its
 * candidate points from FindSwingPoints.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;
using System.ServiceModel;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    internal partial class FrmChartNew
    {
        #region SAR

        /// <summary>
        /// Produces two trailing bands: slot xstudy (v, wide, BigIncrement) and slot xstudy+1 (i,
        /// narrow, SmallIncrement). They flip between a rising set below price and a falling set
        /// above price. xdir starts at 0, so the first computed bar runs the falling branch. Bands
        /// are centred on the midpoint (Open+Low)/2. With Open 10, Low 9, ATR 0.5, BigIncrement 3
        /// and SmallIncrement 1.5, a rising set starts at 8.0 and 8.75. Any exception ends the work
        /// silently, leaving the slots as far as they got.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeTrailingStop(int FExch, int xstudy, float BigIncrement, float SmallIncrement,
                                int BarsWork, int InitialWork, float[] Open, float[] Low, float[] High)
        {
            int xdir = 0;
            int i, v, loc;
            // up and down hold the rising bands, sup and sdown the falling ones. An entry not
            // written on a bar keeps its seed (Low for up/down, Open for sup/sdown), and the next
            // bar compares High against that seed.
            float[] atr, up, down, sup, sdown;
            up = new float[High.Length];
            down = new float[High.Length];
            sup = new float[High.Length];
            sdown = new float[High.Length];

            atr = new float[High.Length];

            v = xstudy;
            i = xstudy + 1;

            // Both output slots start as zero arrays sized to the price data; v is xstudy and i is
            // xstudy+1.
            StudyArrRec[FExch].StudyArr2[v].Data = new float[High.Length];
            StudyArrRec[FExch].StudyArr2[i].Data = new float[High.Length];

            // The copy below reads slot xstudy after this call, so atr holds whatever this call
            // leaves there; the call must come before the copy.
            CalculateAverageTrueRangeSma(FExch, xstudy, InitialWork, Open, Low, High);

            Array.Copy(StudyArrRec[FExch].StudyArr2[xstudy].Data, atr, atr.Length);
            Array.Copy(Low, up, atr.Length);
            Array.Copy(Low, down, atr.Length);
            Array.Copy(Open, sdown, atr.Length);
            Array.Copy(Open, sup, atr.Length);

            try
            {
                // loc is the first bar with a nonzero ATR. The loop starts two bars later because
                // each step reads bar-1 values, and loc and loc+1 are blanked to NaN after the
                // loop.
                loc = atr.ToList().FindIndex(x => x != 0);

                for (long bar = loc + 2; bar < atr.Length; bar++)
                {
                    // A zero ATR or zero High marks a bar with no usable data: atr and both
                    // outputs become NaN, and xdir is left unchanged.
                    if (atr[bar] == 0 || High[bar] == 0)
                    {
                        atr[bar] = float.NaN;
                        StudyArrRec[FExch].StudyArr2[v].Data[bar] = float.NaN;
                        StudyArrRec[FExch].StudyArr2[i].Data[bar] = float.NaN;
                    }
                    else if (xdir == 1)
                    {

                        // Rising state. Both sides are rounded to the exchange's decimal count
                        // (exchangeData[FExchPos].Decmal), so differences below that precision do
                        // not count as a cross.
                        if (Math.Round(High[bar], exchangeData[FExchPos].Decmal) > Math.Round(down[bar - 1], exchangeData[FExchPos].Decmal))
                        {
                            // A NaN ATR is treated as zero, which puts the band exactly at the
                            // midpoint.
                            if (float.IsNaN(atr[bar]))
                            {
                                atr[bar] = 0;
                            }

                            // The narrow rising band only ratchets upward, since Math.Max keeps
                            // the higher of old and new. Math.Abs means a negative band is plotted
                            // as its magnitude.
                            down[bar] = Math.Max(down[bar - 1], ((Open[bar] + Low[bar]) / 2) - (atr[bar] * SmallIncrement));
                            StudyArrRec[FExch].StudyArr2[i].Data[bar] = Math.Abs(down[bar]);

                        }
                        else
                        {
                            // When High does not clear the previous narrow band, the plotted value
                            // is carried forward but down[bar] keeps its Low seed.
                            StudyArrRec[FExch].StudyArr2[i].Data[bar] = StudyArrRec[FExch].StudyArr2[i].Data[bar - 1];
                        }

                        // Staying above the previous wide band keeps the rising state; failing it
                        // triggers the reversal below.
                        if (Math.Round(High[bar], exchangeData[FExchPos].Decmal) > Math.Round(up[bar - 1], exchangeData[FExchPos].Decmal))
                        {
                            if (float.IsNaN(atr[bar]))
                            {
                                atr[bar] = 0;
                            }

                            up[bar] = Math.Max(up[bar - 1], ((Open[bar] + Low[bar]) / 2) - (atr[bar] * BigIncrement));

                            StudyArrRec[FExch].StudyArr2[v].Data[bar] = Math.Abs(up[bar]);

                        }
                        else
                        {
                            // Reversal to the falling state. Both falling bands restart at the
                            // midpoint plus ATR times each increment, with no Math.Min against
                            // older values. xdir becomes -1 so the next bar takes the falling
                            // branch.
                            if (float.IsNaN(atr[bar]))
                            {
                                atr[bar] = 0;
                            }
                            sup[bar] = ((Open[bar] + Low[bar]) / 2) + (atr[bar] * BigIncrement);
                            StudyArrRec[FExch].StudyArr2[v].Data[bar] = Math.Abs(sup[bar]);
                            sdown[bar] = ((Open[bar] + Low[bar]) / 2) + (atr[bar] * SmallIncrement);
                            StudyArrRec[FExch].StudyArr2[i].Data[bar] = Math.Abs(sdown[bar]);

                            xdir = -1;

                        }
                    }
                    else
                    {
                        // Falling state, which is also the starting state. High must stay below
                        // the previous wide upper band for the band to keep tracking.
                        if (Math.Round(High[bar], exchangeData[FExchPos].Decmal) < Math.Round(sup[bar - 1], exchangeData[FExchPos].Decmal))
                        {
                            if (float.IsNaN(atr[bar]))
                            {
                                atr[bar] = 0;
                            }

                            // On the first computed bar there is no earlier falling band to
                            // compare with, so the candidate is taken as is. Later bars keep the
                            // lower of old and new, so the band only moves down.
                            if (bar == loc + 2)
                            {
                                sup[bar] = ((Open[bar] + Low[bar]) / 2) + atr[bar] * BigIncrement;
                            }
                            else
                            {
                                sup[bar] = Math.Min(sup[bar - 1], ((Open[bar] + Low[bar]) / 2) + atr[bar] * BigIncrement);
                            }

                            StudyArrRec[FExch].StudyArr2[v].Data[bar] = Math.Abs(sup[bar]);
                        }
                        else
                        {

                            // No update: the wide output repeats the previous bar's value.
                            StudyArrRec[FExch].StudyArr2[v].Data[bar] = StudyArrRec[FExch].StudyArr2[v].Data[bar - 1];
                        }

                        if (Math.Round(High[bar], exchangeData[FExchPos].Decmal) < Math.Round(sdown[bar - 1], exchangeData[FExchPos].Decmal))
                        {
                            if (float.IsNaN(atr[bar]))
                            {
                                atr[bar] = 0;
                            }
                            if (bar == loc + 2)
                            {
                                sdown[bar] = ((Open[bar] + Low[bar]) / 2) + atr[bar] * SmallIncrement;
                            }
                            else
                            {
                                sdown[bar] = Math.Min(sdown[bar - 1], ((Open[bar] + Low[bar]) / 2) + atr[bar] * SmallIncrement);
                            }
                            StudyArrRec[FExch].StudyArr2[i].Data[bar] = Math.Abs(sdown[bar]);
                        }
                        else
                        {
                            // High at or above the narrow upper band reverses to the rising state.
                            // Both rising bands restart at the midpoint minus ATR times each
                            // increment, and xdir becomes 1.
                            if (float.IsNaN(atr[bar]))
                            {
                                atr[bar] = 0;
                            }
                            up[bar] = ((Open[bar] + Low[bar]) / 2) - (atr[bar] * BigIncrement);
                            StudyArrRec[FExch].StudyArr2[v].Data[bar] = Math.Abs(up[bar]);

                            down[bar] = ((Open[bar] + Low[bar]) / 2) - (atr[bar] * SmallIncrement);
                            StudyArrRec[FExch].StudyArr2[i].Data[bar] = Math.Abs(down[bar]);
                            xdir = 1;

                        }
                    }

                }
                // The two bars before the loop start never received band values, so they are
                // hidden as NaN rather than shown as zero.
                StudyArrRec[FExch].StudyArr2[v].Data[loc] = float.NaN;
                StudyArrRec[FExch].StudyArr2[v].Data[loc + 1] = float.NaN;
                StudyArrRec[FExch].StudyArr2[i].Data[loc] = float.NaN;
                StudyArrRec[FExch].StudyArr2[i].Data[loc + 1] = float.NaN;

                // Both finished series go through ShiftSeries with BarsWork, after the NaN
                // blanking.
                ShiftSeries(FExch, v, BarsWork);
                ShiftSeries(FExch, i, BarsWork);
            }
            catch { }
        }


        #endregion SAR

        /// <summary>
        /// Copies Arr into a new Data array for slot xstudy, moved NumberOfBars later, starting
        /// from Arr's first nonzero element (index 0 if all are zero). Copying stops once the
        /// target index would reach FNextRHSBarTick+1, and target bars before the shift stay 0.
        /// Example: with NumberOfBars 3, first nonzero at 5 and FNextRHSBarTick 19, Arr[5..16] land
        /// in Data[8..19].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyShiftedSeries(int FExch, int xstudy, int NumberOfBars, float[] Arr)
        {
            int i = -1;
            int LoopTo;
            LoopTo = FNextRHSBarTick + 1;

            i = Enumerable.ToList(Arr).FindIndex(x => x != 0);
            if (i < 0) { i = 0; }


            StudyArrRec[FExch].StudyArr2[xstudy].Data = new float[Arr.Length];
            int loopEma;
            try
            {
                for (loopEma = i; loopEma < LoopTo; loopEma++)
                {
                    // An exception for one element is logged and the loop moves on to the next
                    // element instead of abandoning the series.
                    try
                    {
                        if (loopEma + NumberOfBars >= LoopTo)
                        {
                            break;
                        }
                        else
                        {
                            StudyArrRec[FExch].StudyArr2[xstudy].Data[loopEma + NumberOfBars] = Arr[loopEma];
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Log();
                    }

                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #region PSAR
        /// <summary>
        /// Writes a percentage stop into slot studyType. A buy flag of exactly 1 starts a long stop
        /// below Open, and a sell flag starts a short stop above Open. Between flags the long stop
        /// follows Low and may only rise, while the short stop follows High and may only fall. The
        /// distance in percent is Gen.Single1 times Close: with Single1 0.01, Close 100 and Open
        /// 100, factor1 is 1 and the long stop is 99. Bars before the first flag stay 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputePercentStop(int FExch, int studyType, float[][] rob2AryP, float[][] rob2AryF, float[] pOpen, float[] pLow, float[] pHigh, float[] pClose)
        {
            // Unless both signal sets are present, nothing is computed and the slot keeps its
            // previous Data.
            if (rob2AryP == null || rob2AryF == null)
            {
                return;
            }
            var islong = false;
            var isShort = false;
            var LoopTo = FNextRHSBarTick + 1;
            var BuyIP = new float[] { };
            var SellIP = new float[] { };
            var factor1 = 0f;
            var p_setting = 0f;
            var f_setting = 0f;

            StudyArrRec[FExch].StudyArr2[studyType].Data = new float[pClose.Length];

            // Input1 picks the buy source: 0 takes row 1 of rob2AryP, 1 takes row 0, and 2 takes
            // row 0 turned into 1/0 flags. Option 2 writes those flags back into the caller's row,
            // because BuyIP refers to that same array.
            if (this.Studies[FExch].InputRec.Input1 == 0)
            {
                BuyIP = rob2AryP[1];
            }
            else if (this.Studies[FExch].InputRec.Input1 == 1)
            {
                BuyIP = rob2AryP[0];
            }
            else if (this.Studies[FExch].InputRec.Input1 == 2)
            {
                BuyIP = rob2AryP[0];
                for (int l = 0; l < BuyIP.Length; l++)
                {
                    if (BuyIP[l] != 0)
                    {
                        BuyIP[l] = 1;
                    }
                    else
                    {
                        BuyIP[l] = 0;
                    }
                }
            }

            // Input3 picks the sell source from rob2AryF with the same three options, and option 2
            // likewise rewrites rob2AryF[0].
            if (this.Studies[FExch].InputRec.Input3 == 0)
            {
                SellIP = rob2AryF[1];
            }
            else if (this.Studies[FExch].InputRec.Input3 == 1)
            {
                SellIP = rob2AryF[0];
            }
            else if (this.Studies[FExch].InputRec.Input3 == 2)
            {
                SellIP = rob2AryF[0];
                for (int l = 0; l < SellIP.Length; l++)
                {
                    if (SellIP[l] != 0)
                    {
                        SellIP[l] = 1;
                    }
                    else
                    {
                        SellIP[l] = 0;
                    }
                }
            }

            for (int i = 0; i < LoopTo; i++)
            {
                // A missing close (NaN or 0) is written back into pClose as 0 and the bar gets no
                // stop; the long or short state carries over to the next bar.
                if (float.IsNaN(pClose[i]) || pClose[i] == 0)
                {
                    pClose[i] = 0;
                }
                else if (BuyIP[i] == 1)
                {
                    // The buy flag is tested before the sell flag, so a bar flagged both ways
                    // starts a long stop.
                    islong = true;
                    isShort = false;
                    factor1 = this.Studies[FExch].Gen.Single1 * pClose[i];
                    p_setting = pOpen[i] - ((pOpen[i] * factor1) / 100);
                    StudyArrRec[FExch].StudyArr2[studyType].Data[i] = p_setting;
                }
                else if (SellIP[i] == 1)
                {
                    islong = false;
                    isShort = true;
                    factor1 = this.Studies[FExch].Gen.Single1 * pClose[i];
                    f_setting = pOpen[i] + ((pOpen[i] * factor1) / 100);
                    StudyArrRec[FExch].StudyArr2[studyType].Data[i] = f_setting;
                }
                else
                {
                    // Long ratchet: the stop is recomputed from this bar's Low and clamped so it
                    // never drops below the previous stop.
                    if (islong)
                    {
                        factor1 = this.Studies[FExch].Gen.Single1 * pClose[i];
                        var p_buffer = pLow[i] - ((pLow[i] * factor1) / 100);
                        if (p_buffer < p_setting)
                            p_buffer = p_setting;

                        StudyArrRec[FExch].StudyArr2[studyType].Data[i] = p_buffer;
                        p_setting = p_buffer;
                    }

                    // Short ratchet: the stop is recomputed from this bar's High and clamped so it
                    // never rises above the previous stop.
                    if (isShort)
                    {
                        factor1 = this.Studies[FExch].Gen.Single1 * pClose[i];
                        var f_buffer = pHigh[i] + ((pHigh[i] * factor1) / 100);
                        if (f_buffer > f_setting)
                            f_buffer = f_setting;

                        StudyArrRec[FExch].StudyArr2[studyType].Data[i] = f_buffer;
                        f_setting = f_buffer;
                    }
                }
            }

        }
        #endregion PSAR

        #region Zig_Zag
        /// <summary>
        /// Flags zig-zag points against the bar data: slot xstudy gets 1 where Zarr equals the
        /// bar's High, slot xstudy+1 gets 1 where it equals the Low, and every other bar gets 0.
        /// The test is exact float equality, so Zarr must carry the same values as DataArray. A
        /// value equal to both High and Low is flagged only as High.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkHighLowPoints(int FExch, int xstudy, float[] Zarr)
        {
            var LoopTo = FNextRHSBarTick + 1;

            StudyArrRec[FExch].StudyArr2[xstudy + 1].Data = new float[Zarr.Length];
            StudyArrRec[FExch].StudyArr2[xstudy].Data = new float[Zarr.Length];

            for (int I = 0; I < LoopTo; I++)
            {
                StudyArrRec[FExch].StudyArr2[xstudy + 1].Data[I] = 0f;
                StudyArrRec[FExch].StudyArr2[xstudy].Data[I] = 0f;
                if (Zarr[I] == DataArray[I].High)
                {
                    StudyArrRec[FExch].StudyArr2[xstudy].Data[I] = 1f;
                }
                else if (Zarr[I] == DataArray[I].Low)
                {
                    StudyArrRec[FExch].StudyArr2[xstudy + 1].Data[I] = 1f;
                }
            }

        }
        #endregion Zig_Zag

        #region PivotPoints
        /// <summary>
        /// Turns candidate swing points from FindSwingPoints into one alternating pivot series in
        /// slot xstudy. A first pass moves points from MyArr row 1 into y1[1] and from row 0 into
        /// y1[0], judged against the running CH and CL. A second pass thins runs of same-side
        /// points, and a last pass merges y1[1] into y1[0], which is copied out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeAlternatingPivots(int FExch, int xstudy, float[] a, float[] b)
        {
            float CH = 0f;
            float CL = 0f;
            bool uph = false;
            bool downh = false;
            float ch1 = 0f;
            float cl1 = 0f;
            var LoopTo = FNextRHSBarTick + 1;

            // With fewer than four bars the method returns before allocating, so the slot keeps
            // its previous Data.
            if (FNextRHSBarTick < 3)
            {
                return;
            }
            StudyArrRec[FExch].StudyArr2[xstudy].Data = new float[a.Length];

            // Row 1 entries drive CH and y1[1]; row 0 entries drive CL and y1[0]. Gen.Single1 is
            // passed straight through to FindSwingPoints.
            var MyArr = FindSwingPoints(FExch, xstudy, this.Studies[FExch].Gen.Single1, a, b);

            float[][] y1 = new float[2][];

            y1[0] = new float[DataArray.Length];
            y1[1] = new float[DataArray.Length];
            float O;
            int OA;
            int OP;


            float R;
            float OR;
            float OS;
            for (int i = 0; i < LoopTo; i++)
            {
                if (MyArr[0][i] != 0 || MyArr[1][i] != 0)
                {
                    // The first row-1 point seeds CH, and it is recorded only if no row-0 point
                    // has been seeded yet. The next branch treats the first row-0 point the same
                    // way.
                    if (CH == 0 && MyArr[1][i] != 0)
                    {
                        uph = true;
                        CH = MyArr[1][i];
                        if (!downh)
                        {
                            y1[1][i] = MyArr[1][i];
                        }
                    }
                    else if (CL == 0 && MyArr[0][i] != 0)
                    {
                        downh = true;
                        CL = MyArr[0][i];
                        if (!uph)
                        {
                            y1[0][i] = MyArr[0][i];
                        }
                    }
                    else
                    {
                        // ch1 and cl1 keep the latest nonzero row-0 and row-1 values seen so far,
                        // so either one can come from an earlier bar.
                        if (MyArr[0][i] != 0)
                        {
                            ch1 = MyArr[0][i];
                        }
                        if (MyArr[1][i] != 0)
                        {
                            cl1 = MyArr[1][i];
                        }
                        // When both latest values are at or below the current CL and CH, this
                        // bar's row-0 value is recorded and becomes CL. The next test records the
                        // row-1 value when both are at or above them.
                        if (CL != 0 && CH != 0 && ch1 <= CL && cl1 <= CH && ch1 != 0 && cl1 != 0)
                        {
                            y1[0][i] = MyArr[0][i];
                            CL = y1[0][i];
                            uph = false;
                            downh = true;
                        }

                        if (CL != 0 && CH != 0 && cl1 >= CH && ch1 >= CL && ch1 != 0 && cl1 != 0)
                        {
                            y1[1][i] = MyArr[1][i];
                            CH = y1[1][i];
                            uph = true;
                            downh = false;
                        }

                        // Whether or not a point was recorded, CL or CH follows this bar's value,
                        // with row 0 taking precedence.
                        if (MyArr[0][i] != 0)
                        {
                            CL = MyArr[0][i];
                        }
                        else if (MyArr[1][i] != 0)
                        {
                            CH = MyArr[1][i];
                        }
                    }
                }
            }
            // O and OA hold the value and bar of the latest kept y1[1] point in a run; R and OP do
            // the same for y1[0]. A value of -1 means no run is open, and a point on one side
            // closes the other side's run. The pass starts at bar 2, so points at bars 0 and 1 are
            // never cleared.
            O = -1;
            OA = 0;
            OP = 0;
            R = -1;
            for (int i = 2; i <= FNextRHSBarTick; i++)
            {
                OR = y1[1][i];
                OS = y1[0][i];
                if (OS != 0 || OR != 0)
                {
                    // Within a run of y1[1] points the higher one survives. Example: 5 at bar 4
                    // then 7 at bar 6, with no y1[0] point between. Since 5 < 7, y1[1][4] is
                    // cleared and O becomes 7; a later 6 would itself be cleared. On a tie the
                    // earlier point stays.
                    if (OR != 0)
                    {
                        if (O > 0)
                        {
                            if (O < OR)
                            {
                                y1[1][OA] = 0;
                            }
                            else
                            {
                                y1[1][i] = 0;
                            }
                        }
                        if (O < OR | O < 0)
                        {
                            O = OR;
                            OA = i;
                        }

                        R = -1;
                    }

                    // Within a run of y1[0] points the lower one survives, mirroring the y1[1]
                    // rule; ties keep the earlier point.
                    if (OS != 0)
                    {
                        if (R > 0)
                        {
                            if (R > OS)
                            {
                                y1[0][OP] = 0;
                            }
                            else
                            {
                                y1[0][i] = 0;
                            }
                        }
                        if (OS < R | R < 0)
                        {
                            R = OS;
                            OP = i;
                        }

                        O = -1;
                    }
                }
            }

            // Wherever y1[1] has a point it overwrites y1[0] at that bar, so the output holds both
            // pivot kinds in one series.
            for (int i = this.FNextRHSBarTick; i >= 0; i -= 1)
            {
                var tempRes = y1[1][i];

                if (tempRes != 0)
                {
                    y1[0][i] = tempRes;
                }
            }

            // The y1 rows are sized to DataArray while the slot is sized to a, so Array.Copy
            // throws unless a is at least as long as DataArray.
            Array.Copy(y1[0], StudyArrRec[FExch].StudyArr2[xstudy].Data, y1[0].Length);
        }
        #endregion PivotPoints

    }
}
