/*
 * Turns parallel price series (float arrays indexed by bar) into indicator lines and per-bar event
 * flags. Line methods return one value per bar: Ichimoku rows, swing and zigzag series, a
 * parabolic stop-and-reverse series, an R-squared-style ratio and a noise filter. Signal methods
 * return two rows of flags with 1 where an event fires and 0 elsewhere. Several of them chain
 * helpers such as averages, MACD, RSI, ATR and the parabolic series computed here, then hand the
 * result to DetectCrossOver. No state is shared between calls; every method works only from its
 * arguments.
 */
using System;
using System.Linq;

namespace HelperUtility
{
    partial class Studies
    {
        /// <summary>
        /// Returns five rows in this order: conversion, base, span A, span B and lagging line. Both
        /// spans use SenkouPeriod. PriceLine is a set of rows, and row 0 sets the length of the
        /// arrays allocated here; the helper results then replace those arrays.
        /// </summary>
        internal static float[][] CalculateIchimokuCloud(float[][] PriceLine, int TenkasenPeriod, int KijusenPeriod, int SenkouPeriod, int ChikouPeriod)
        {
            float[][] Lines = new float[5][];
            Lines[0] = new float[PriceLine[0].Length];
            Lines[1] = new float[PriceLine[0].Length];
            Lines[2] = new float[PriceLine[0].Length];
            Lines[3] = new float[PriceLine[0].Length];
            Lines[4] = new float[PriceLine[0].Length];
            Lines[0] = CalculateConversionLine(PriceLine, TenkasenPeriod);
            Lines[1] = CalculateBaseLine(PriceLine, KijusenPeriod);
            Lines[2] = CalculateSpanA(PriceLine, SenkouPeriod);
            Lines[3] = CalculateSpanB(PriceLine, SenkouPeriod);
            // Only the third row of PriceLine (index 2) feeds the lagging line, shifted by
            // ChikouPeriod.
            Lines[4] = CalculateLaggingSpan(PriceLine[2], ChikouPeriod);
            return Lines;
        }

        /// <summary>
        /// Merges the two rows from CalculateFractalSwings into one series. Where row 1 is non-zero
        /// it overwrites row 0, so both kinds of swing point appear in one array and zeros fill the
        /// other bars. For example, row 0 = 0,4,0 and row 1 = 9,0,0 give 9,4,0.
        /// </summary>
        internal static float[] CalculateZigZag1(float Multiplier, float[] HighLine, float[] LowLine)
        {
            float[][] XY = new float[2][];
            float xy;
            int i;
            try
            {
                XY = CalculateFractalSwings(Multiplier, HighLine, LowLine);
                // The loop runs over HighLine.Length, so both rows returned by the swing call must
                // be at least that long.
                for (i = HighLine.Length - 1; i >= 0; i--)
                {
                    xy = XY[1][i];
                    if (xy != 0)
                    {
                        XY[0][i] = xy;
                    }
                }
                return XY[0];
            }
            catch (Exception ex)
            {
                // If CalculateFractalSwings itself throws, XY still holds the unallocated rows of
                // the initial new float[2][], so this returns null. Otherwise it returns row 0 as
                // far as the merge got.
                ex.Log();
                return XY[0];
            }
        }

        /// <summary>
        /// Builds a swing series from two price lines that count new extremes. Price11 and Price21
        /// hold the running high and low since the last reset. nNew and nNew1 count the bars that
        /// set a new high or a new low. PriceChngPcnt is compared with these counts, so it acts as
        /// a number of bars, not a percentage. arw marks the low of the current down leg and swhi
        /// the high of the current up leg. Each marker moves to the latest bar that reaches the
        /// threshold, and the previous one is cleared. PriceLine1.Length sets the series length.
        /// </summary>
        internal static float[] CalculateGannSwing(float PriceChngPcnt, float[] PriceLine1, float[] PriceLine2, float[] HighLine)
        {
            int i;
            int nNew = 0;
            int nNew1 = 0;
            int nIndx = 0;
            float[] tmpswlo = new float[PriceLine1.Length];
            float[] tmpswhi = new float[PriceLine1.Length];
            float[] arw = new float[PriceLine1.Length];
            float[] swhi = new float[PriceLine1.Length];
            float[] dir = new float[PriceLine1.Length];
            float Price11, Price21;
            bool w12Yes = false;
            float[] xy = new float[PriceLine1.Length];
            int Stoper = PriceLine1.Length;
            tmpswlo[0] = PriceLine2[0];
            arw[0] = PriceLine2[0];
            Price11 = PriceLine1[0];
            Price21 = PriceLine2[0];
            nIndx = 0;
            dir[0] = 0;
            try
            {
                // With threshold 2, suppose the highs after a reset are 11 and 12. At the second
                // of these bars nNew reaches 2 in the up state, so swhi takes 12 and both counters
                // reset. If the next lows are 8 and 7 below a reset low of 9, nNew1 reaches 2, dir
                // becomes -1 and arw takes 7.
                for (i = 1; i < Stoper; i++)
                {
                    if (PriceLine1[i] > Price11)
                    {
                        nNew = nNew + 1;
                        Price11 = PriceLine1[i];
                        tmpswhi[i] = Price11;
                    }
                    if (PriceLine2[i] < Price21)
                    {
                        nNew1 = nNew1 + 1;
                        Price21 = PriceLine2[i];
                        tmpswlo[i] = Price21;
                    }
                    // Direction carries over from the previous bar unless a branch below changes
                    // it. dir starts at 0, and 0 is handled by the up branch, just like 1.
                    dir[i] = dir[i - 1];
                    // In a down leg a new low at the threshold moves the low marker and keeps the
                    // direction. A new high at the threshold turns the leg up. The low counter is
                    // tested first, so it wins when both counts reach the threshold on one bar.
                    if (dir[i - 1] == -1)
                    {
                        if (nNew1 == PriceChngPcnt)
                        {
                            if (nIndx != Stoper)
                            {
                                arw[nIndx] = 0;
                            }
                            nIndx = i;
                            Price11 = PriceLine1[i];
                            Price21 = PriceLine2[i];
                            nNew = 0;
                            nNew1 = 0;
                            arw[i] = PriceLine2[i];
                            tmpswhi[i] = Price11;
                        }
                        else if (nNew == PriceChngPcnt)
                        {
                            nIndx = i;
                            Price11 = PriceLine1[i];
                            Price21 = PriceLine2[i];
                            dir[i] = 1;
                            nNew = 0;
                            nNew1 = 0;
                            swhi[i] = PriceLine1[i];
                            tmpswlo[i] = Price21;
                        }
                        else if ((PriceLine2[i] == Price21) & w12Yes)
                        {
                            arw[nIndx] = 0;
                            nIndx = i;
                            arw[i] = PriceLine2[i];
                        }
                    }
                    else
                    {
                        // In an up leg the high counter is tested first. Reaching the threshold
                        // moves the high marker, and only otherwise can the low counter turn the
                        // leg down.
                        if (nNew == PriceChngPcnt)
                        {
                            if (nIndx != Stoper)
                            {
                                swhi[nIndx] = 0;
                            }
                            nIndx = i;
                            Price11 = PriceLine1[i];
                            Price21 = PriceLine2[i];
                            nNew = 0;
                            nNew1 = 0;
                            swhi[i] = PriceLine1[i];
                            tmpswhi[i] = Price11;
                            tmpswlo[i] = Price21;
                        }
                        else if (nNew1 == PriceChngPcnt)
                        {
                            nIndx = i;
                            Price11 = PriceLine1[i];
                            Price21 = PriceLine2[i];
                            dir[i] = -1;
                            nNew = 0;
                            nNew1 = 0;
                            arw[i] = PriceLine2[i];
                            tmpswhi[i] = Price11;
                            tmpswlo[i] = Price21;
                        }
                        else if ((HighLine[i] == Price11) && w12Yes)
                        {
                            swhi[nIndx] = 0;
                            nIndx = i;
                            swhi[i] = PriceLine1[i];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
            // Low markers take priority over high markers on the same bar. Bar 0 starts as the
            // first low, because arw[0] was seeded with it, unless a later down-leg move clears
            // it. The merge runs even after a logged exception, so it uses whatever the loop had
            // filled.
            for (i = 0; i < Stoper; i++)
            {
                if (arw[i] != 0)
                {
                    xy[i] = arw[i];
                }
                else
                {
                    if (swhi[i] != 0)
                        xy[i] = swhi[i];
                }
            }
            return xy;
        }

        /// <summary>
        /// Filters row 0 of the fractal swings down to a falling sequence, then overlays row 1 the
        /// same way CalculateZigZag1 does.
        /// </summary>
        internal static float[] CalculateSwing_Gann(float PriceChgPcnt, float[] HighLine, float[] LowLine)
        {
            float tem;
            int MaxCount = HighLine.Length;
            float[][] XY = CalculateFractalSwings(PriceChgPcnt, HighLine, LowLine);
            tem = 0;
            for (int x = 0; x < MaxCount; x++)
            {
                // && binds before ||, so a value is kept when tem is still 0, or when it is
                // non-zero and below the last kept value. Leading zeros keep tem at 0 until the
                // first non-zero value. For example, 0,5,0,6,4,0,3 keeps 5, 4 and 3, and 6 becomes
                // 0.
                if (tem > XY[0][x] && XY[0][x] != 0 || tem == 0)
                {
                    tem = XY[0][x];
                }
                else
                {
                    XY[0][x] = 0;
                }
            }
            // Row 1 values overwrite the filtered row 0 wherever they are non-zero, after the
            // filtering, so row 1 values are never removed by it.
            for (int i = MaxCount - 1; i >= 0; i--)
            {
                float xy = XY[1][i];
                if (xy != 0)
                {
                    XY[0][i] = xy;
                }
            }
            return XY[0];
        }

        /// <summary>
        /// Each bar gets the latest non-zero row 1 swing value strictly before it, carried forward;
        /// bar 0 is always 0. For example, row 1 = 0,7,0,0,9 gives 0,0,7,7,7, so the 9 would appear
        /// only from bar 5 on.
        /// </summary>
        internal static float[] CalculatePrevSwingTop(float PriceChgPcnt, float[] HighLine, float[] LowLine)
        { //calculates value of Prior Top of gann for each data
            float[] prevSwingHigh = new float[HighLine.Length];
            int MaxCount = HighLine.Length;
            float[][] XY = CalculateFractalSwings(PriceChgPcnt, HighLine, LowLine);
            for (int x = 1; x < MaxCount; x++)
            {
                if (XY[1][x - 1] == 0)
                {
                    prevSwingHigh[x] = prevSwingHigh[x - 1];
                }
                else
                {
                    prevSwingHigh[x] = XY[1][x - 1];
                }
            }
            return prevSwingHigh;
        }

        /// <summary>
        /// Same carry-forward as CalculatePrevSwingTop, but over row 0 of the swing result. A swing
        /// at bar k shows up from bar k+1 onward.
        /// </summary>
        internal static float[] CalculatePrevSwingBottom(float PriceChgPcnt, float[] HighLine, float[] LowLine)
        { //calculates value of Prior bottom of gann for each data
            int MaxCount = HighLine.Length;
            float[] preSwingLow = new float[MaxCount];
            float[][] XY = CalculateFractalSwings(PriceChgPcnt, HighLine, LowLine);
            for (int x = 1; x < MaxCount; x++)
            {
                if (XY[0][x - 1] == 0)
                {
                    preSwingLow[x] = preSwingLow[x - 1];
                }
                else
                {
                    preSwingLow[x] = XY[0][x - 1];
                }
            }
            return preSwingLow;
        }

        /// <summary>
        /// Computes a parabolic stop-and-reverse series from HighLine and LowLine; PriceLine1 only
        /// sets the length. dValue is the extreme point of the current trend. dStep is the
        /// acceleration, starting at Start and rising by Start while it stays at or below MaxValue.
        /// dOutsideMinMax tracks the highest high and dHiLo the lowest low. Bars before the start
        /// bar stay 0.
        /// </summary>
        internal static float[] CalculatePSAR(float Start, float MaxValue, float[] PriceLine1, float[] PriceLine2, float[] HighLine, float[] LowLine)
        {
            int i, DayCount;
            int iprev = 0;
            float dStep = 0, dPrevStep = 0;
            float dHiLo = 0, dPrevHiLo = 0;
            float dOutsideMinMax = 0, dPrevOutsideMinMax = 0;
            float dValue, dPrevValue = 0;
            float dPValuePrev = 0;
            bool IsPrevSarHigh = false;
            DayCount = PriceLine1.Length;

            float[] aSar = new float[DayCount];

            float dLow;
            float dHigh;
            float dSar;
            float pPrev;

            //-- setting inital PSAR values --//
            int iStartPos = 1;
            bool Initialize = true;
            bool IsNewPSARHigh = true;
            try
            {
                // Scans from bar 1 for the first bar whose high and low both rise above the
                // previous bar's (the trend starts up) or both fall below it (the trend starts
                // down). The running high and low extremes are collected along the way. If no such
                // bar exists, i reaches DayCount, the indexing below throws, and the catch returns
                // null.
                if (Initialize)
                {
                    i = iStartPos;
                    Initialize = false;
                    IsNewPSARHigh = true;
                    dStep = Start;
                    dOutsideMinMax = -10000000;
                    dHiLo = 10000000;
                    iprev = 0;
                    pPrev = 0;

                    //Decide if Sar is low or high
                    for (i = iStartPos; i < DayCount; i++)
                    {
                        iprev = i;
                        dLow = LowLine[i];
                        dHigh = HighLine[i];

                        if (dHiLo > dLow)
                        {
                            dHiLo = dLow;
                        }
                        if (dOutsideMinMax < dHigh)
                        {
                            dOutsideMinMax = dHigh;
                        }

                        if (dHigh > HighLine[i - 1] && dLow > LowLine[i - 1])
                        {
                            break;
                        } if (dHigh < HighLine[i - 1] && dLow < LowLine[i - 1])
                        {
                            IsNewPSARHigh = false;
                            break;
                        }
                    }
                    //-- Initializing index i to part of psar start value --//
                    for (int k = i; k < DayCount; k++)
                    {
                        aSar[k] = (0f);
                    }

                    // An up trend starts the stop at the previous bar's low, with the current high
                    // as extreme point. A down trend starts it at the previous high, with the
                    // current low as extreme point.
                    if (IsNewPSARHigh)
                    {
                        aSar[i] = (LowLine[i - 1]);
                        dValue = HighLine[i];
                    }
                    else
                    {
                        aSar[i] = (HighLine[i - 1]);
                        dValue = LowLine[i];
                    }

                    // The start bar is at least 1, so after this increment i is at least 2, which
                    // keeps the i - 2 lookbacks below in range.
                    i++;   // directly going to calculation on other rule
                }
                else
                {
                    i = iprev;
                    dStep = dPrevStep;
                    IsNewPSARHigh = IsPrevSarHigh;
                    dHiLo = dPrevHiLo;
                    dOutsideMinMax = dPrevOutsideMinMax;
                    dValue = dPrevValue;
                    pPrev = dPValuePrev;

                }

                // -- set SAR for rest values on frame--//
                while (i < DayCount)
                {

                    dLow = LowLine[i];
                    dHigh = HighLine[i];
                    dSar = aSar[i - 1];
                    // The first reversal test compares today's range with yesterday's stop before
                    // any new stop is computed. In an up trend, a low below it flips the trend
                    // down, and the new stop is the highest high tracked during the up trend.
                    if (IsNewPSARHigh && (dLow < dSar))
                    {
                        // switch
                        iprev = i - 1;
                        IsPrevSarHigh = true;
                        dPrevStep = dStep;
                        dPrevHiLo = dLow;
                        dPrevOutsideMinMax = dOutsideMinMax;
                        dPrevValue = dValue;
                        dPValuePrev = pPrev;

                        //--Initialize Var--//
                        dStep = Start;
                        IsNewPSARHigh = false;
                        dValue = dLow;
                        dHiLo = dLow;

                        aSar[i++] = dOutsideMinMax;
                        continue;

                    }
                    else if (!IsNewPSARHigh && (dHigh > dSar))
                    {
                        // switch
                        iprev = i - 1;
                        IsPrevSarHigh = false;
                        dPrevStep = dStep;
                        dPrevHiLo = dHiLo;
                        dPrevOutsideMinMax = dHigh;
                        dPrevValue = dValue;
                        dPValuePrev = pPrev;

                        //--Initialize Var--//
                        IsNewPSARHigh = true;
                        dStep = Start;
                        dValue = dHigh;
                        dOutsideMinMax = dHigh;

                        // A flip to an up trend starts the stop at the lowest low of the down
                        // trend and resets the extreme point to today's high.
                        aSar[i++] = dHiLo;
                    }
                    else
                    {
                        // This is the standard step: stop + acceleration × (extreme − stop). For
                        // example, stop 100, extreme 110 and acceleration 0.02 give 100.2.
                        pPrev = dSar + (dStep * (dValue - dSar));
                        if (IsNewPSARHigh)
                        {
                            // The acceleration rises only when today makes a new extreme. The test
                            // comes before the extreme is updated, so the larger step applies from
                            // the next bar on.
                            if (dValue < dHigh & dStep + Start <= MaxValue)
                            { dStep = dStep + Start; }
                            if (dHigh < HighLine[i - 1] && i == 0)
                            { pPrev = dSar; }
                            // An up-trend stop may not sit above either of the two previous lows,
                            // so it is lowered to the smaller of them if needed.
                            if (pPrev > LowLine[i - 1]) { pPrev = LowLine[i - 1]; }
                            if (pPrev > LowLine[i - 2]) { pPrev = LowLine[i - 2]; }

                            // If the clamped stop is above today's low, the trend reverses on this
                            // bar, the same way as in the first reversal test.
                            if ((pPrev > dLow))
                            {
                                iprev = i - 1;
                                IsPrevSarHigh = true;
                                dPrevStep = dStep;
                                dPrevHiLo = dLow;
                                dPrevOutsideMinMax = dOutsideMinMax;
                                dPrevValue = dValue;
                                dPValuePrev = pPrev;

                                //--Initialize Var--//
                                dStep = Start;
                                IsNewPSARHigh = false;
                                dValue = dLow;
                                dHiLo = dLow;
                                aSar[i++] = dOutsideMinMax;
                                continue;
                            }

                            if (dValue < dHigh)
                            {
                                dOutsideMinMax = dHigh;
                                dValue = dHigh;
                            }
                        }
                        else
                        {
                            if (dValue > dLow & dStep + Start <= MaxValue)
                            {
                                dStep = dStep + Start;
                            }
                            if (dLow < LowLine[i - 1] && i == 0) { pPrev = dSar; }
                            // A down-trend stop may not sit below either of the two previous
                            // highs. A stop that is then below today's high flips the trend up.
                            if (pPrev < HighLine[i - 1]) { pPrev = HighLine[i - 1]; }
                            if (pPrev < HighLine[i - 2]) { pPrev = HighLine[i - 2]; }
                            if (pPrev < dHigh)
                            {
                                iprev = i - 1;
                                IsPrevSarHigh = false;
                                dPrevStep = dStep;
                                dPrevHiLo = dHiLo;
                                dPrevOutsideMinMax = dHigh;
                                dPrevValue = dValue;
                                dPValuePrev = pPrev;

                                //--Initialise Var--//
                                IsNewPSARHigh = true;
                                dStep = Start;
                                dValue = dHigh;
                                dOutsideMinMax = dHigh;
                                aSar[i++] = dHiLo;
                                continue;
                            }

                            if (dValue > dLow)
                            {
                                dHiLo = dLow;
                                dValue = dLow;
                            }

                        }
                        // Stores the new stop only when no reversal happened on this bar. Reversal
                        // bars store the opposite extreme and continue instead.
                        aSar[i++] = pPrev;
                    }
                }

                return aSar;
            }
            catch (Exception ex)
            {
                ex.Log();
                return null;
            }
        }
        
        /// <summary>
        /// Row 1 marks crossings of BuyLevel and row 0 crossings of SellLevel. An up/down flag of 0
        /// means an upward crossing; any other value means a downward one. Both bars must be
        /// strictly on opposite sides. With level 30, a move from 28 to 31 fires, but a move from
        /// 30 to 31 does not. Bar 0 is always 0.
        /// </summary>
        internal static float[][] CalculateSignalOBOS(int BuyLevel, UInt16 BuyUpDown, int SellLevel, UInt16 SellUpDown, float[] PriceLine)
        {
            int count = PriceLine.Length;
            float[][] ret = new float[2][];
            ret[0] = new float[count];
            ret[1] = new float[count];
            for (int i = 1; i < count; i++)
            {
                ret[1][i] = 0;
                ret[0][i] = 0;
                if (BuyUpDown == 0)
                {
                    if (PriceLine[i - 1] < BuyLevel && PriceLine[i] > BuyLevel)
                    {
                        ret[1][i] = 1;
                    }
                }
                else
                {
                    if (PriceLine[i - 1] > BuyLevel && PriceLine[i] < BuyLevel)
                    {
                        ret[1][i] = 1;
                    }
                }
                if (SellUpDown == 0)
                {
                    if (PriceLine[i - 1] < SellLevel && PriceLine[i] > SellLevel)
                    { ret[0][i] = 1; }
                }
                else
                {
                    if (PriceLine[i - 1] > SellLevel && PriceLine[i] < SellLevel)
                    { ret[0][i] = 1; }
                }
            }
            return ret;
        }

        /// <summary>
        /// Row 0 fires when price moves from below band row 0 to above it. Row 1 fires when price
        /// moves from above band row 1 to below it. The length comes from BBand[0], so PriceLine
        /// must be at least that long.
        /// </summary>
        internal static float[][] CalculateBollFastSignal(float[][] BBand, float[] PriceLine)
        {
            int count = BBand[0].Length;
            float[][] ret = new float[2][];
            ret[0] = new float[count];
            ret[1] = new float[count];
            ret[0][0] = 0;
            for (int i = 1; i < count; i++)
            {
                ret[0][i] = 0;
                ret[1][i] = 0;
                if (BBand[0][i - 1] > PriceLine[i - 1] && BBand[0][i] < PriceLine[i])
                {
                    ret[0][i] = 1;
                }
                if (BBand[1][i - 1] < PriceLine[i - 1] && BBand[1][i] > PriceLine[i])
                {
                    ret[1][i] = 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// The opposite crossings to the fast version. Row 0 fires when price drops from above band
        /// row 0 to below it. Row 1 fires when price rises from below band row 1 to above it.
        /// </summary>
        internal static float[][] CalculateBollSlowSignal(float[][] BBand, float[] PriceLine)
        {
            int count = BBand[0].Length;
            float[][] ret = new float[2][];
            ret[0] = new float[count];
            ret[1] = new float[count];
            ret[0][0] = 0;
            for (int i = 1; i < count; i++)
            {
                ret[0][i] = 0;
                ret[1][i] = 0;
                if (BBand[0][i - 1] < PriceLine[i - 1] && BBand[0][i] > PriceLine[i])
                {
                    ret[0][i] = 1;
                }
                if ((BBand[1][i - 1] > PriceLine[i - 1]) && (BBand[1][i] < PriceLine[i]))
                {
                    ret[1][i] = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Row 0 fires when bar i gaps below bar i-1 and bar i-1 had itself gapped above bar i-2.
        /// Row 1 is the mirror case. For example, bars H10/L8, H14/L12 and H11/L9 set row 0 at bar
        /// 2, since 11 &lt; 12 and 12 &gt; 10. Bars 0 and 1 are always 0.
        /// </summary>
        internal static float[][] CalculateIslandReversal(float[] HighLine, float[] LowLine)
        {
            int count = HighLine.Length;
            float[][] ret = new float[2][];
            ret[0] = new float[count];
            ret[1] = new float[count];
            for (int i = 2; i < count; i++)
            {
                if (HighLine[i] < LowLine[i - 1])
                {
                    if (LowLine[i - 1] > HighLine[i - 2])
                    {
                        ret[0][i] = 1;
                    }
                }
                if (LowLine[i] > HighLine[i - 1])
                {
                    if (HighLine[i - 1] < LowLine[i - 2])
                    { ret[1][i] = 1; }
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds an average of PriceLine and hands price and average to DetectCrossOver, which
        /// adds the percent confirmation.
        /// </summary>
        internal static float[][] CalculateAverageCrossOver(int AvgPeriod, byte AvgPeriodType, int CrossPcnt, float[] PriceLine)
        {
            float[] Avg = new float[PriceLine.Length];
            float[][] Signals = new float[2][];
            Avg = CalculateAvg(AvgPeriod, AvgPeriodType, 0, PriceLine, 2);
            return DetectCrossOver(CrossPcnt, PriceLine, Avg);
        }

        /// <summary>
        /// A crossing only arms a signal; the signal fires on the first later bar, or the same bar,
        /// where the price has moved CrossPcnt percent. A CrossPcnt of 0 fires on the crossing bar
        /// itself. Row 1 follows upward crossings and row 0 downward ones. A new crossing arms its
        /// own side and disarms the other, and each armed signal fires at most once.
        /// </summary>
        internal static float[][] DetectCrossOver(int CrossPcnt, float[] PriceLine, float[] Avg)
        {
            int count = PriceLine.Length;
            float[][] Signals = new float[2][];
            Signals[0] = new float[count];
            Signals[1] = new float[count];
            float LastValue = 0;
            bool Lup = false;
            bool Ldwn = false;
            Signals[1][0] = 0;
            Signals[0][0] = 0;
            for (int i = 1; i < count; i++)
            {
                Signals[1][i] = 0;
                Signals[0][i] = 0;
                // All four values must be non-zero, so bars where either series is still 0 (such
                // as average warm-up bars) never count as crossings. On an upward crossing the
                // average is recorded as the reference.
                if (PriceLine[i - 1] < Avg[i - 1] && PriceLine[i] > Avg[i] && PriceLine[i] != 0 &&
                    Avg[i] != 0 && PriceLine[i - 1] != 0 && Avg[i - 1] != 0)
                {
                    LastValue = Avg[i];
                    Ldwn = true;
                    Lup = false;
                }
                if (PriceLine[i - 1] > Avg[i - 1] && PriceLine[i] < Avg[i] && PriceLine[i] != 0 &&
                    Avg[i] != 0 && PriceLine[i - 1] != 0 && Avg[i - 1] != 0)
                {
                    // On a downward crossing the price itself is recorded as the reference, and
                    // the later test measures the average against it.
                    LastValue = PriceLine[i];
                    Lup = true;
                    Ldwn = false;
                }
                // The upward test uses an absolute distance relative to price. With reference 100
                // and CrossPcnt 2, a price of 101 (0.99%) waits, and 103 (2.91%) fires row 1.
                if (((Math.Abs((LastValue - PriceLine[i]) / PriceLine[i]) * 100) >= CrossPcnt || CrossPcnt == 0) & Ldwn)
                {
                    Signals[1][i] = 1;
                    Ldwn = false;
                }
                // The downward test is signed and relative to the average. With reference 98, the
                // signal fires once the average falls to about 96.08 or lower. For example, (98 −
                // 96) / 96 × 100 = 2.08.
                if ((((LastValue - Avg[i]) / Avg[i]) * 100 >= CrossPcnt || CrossPcnt == 0) & Lup)
                {
                    Signals[0][i] = 1;
                    Lup = false;
                }
            }

            return Signals;
        }
        
        /// <summary>
        /// Marks bars where MACD crosses its own average and the price changes by at least Percent
        /// percent on that same bar. The comparisons are inclusive, so touching the average counts
        /// as crossing it.
        /// </summary>
        internal static float[][] CalculateMACDCrossingAVG(int ShortPeriod, byte ShortPeriodType, int LongPeriod, byte LongPeriodType,
                    int AvgPeriod, byte AvgPeriodType, int Percent, float[] PriceLine)
        {
            int total = PriceLine.Length;
            float change = 0;
            float[][] Signals = new float[2][];
            Signals[0] = new float[total];
            Signals[1] = new float[total];
            float[] MACDArray = new float[PriceLine.Length];
            float[] MACDAvgArray = new float[PriceLine.Length];
            MACDArray = CalculateMACD(LongPeriod, LongPeriodType, ShortPeriod, ShortPeriodType, PriceLine);
            MACDAvgArray = CalculateAvg(AvgPeriod, AvgPeriodType, 0, MACDArray, 2);
            for (int i = 1; i < total; i++)
            {
                Signals[1][i] = 0;
                Signals[0][i] = 0;
                // This is the bar-over-bar percentage change. A move from 100 to 101.5 gives 1.5,
                // enough for Percent 1 on the upward side.
                change = ((PriceLine[i] - PriceLine[i - 1]) * 100 / PriceLine[i - 1]);
                if (MACDArray[i - 1] <= MACDAvgArray[i - 1] && MACDArray[i] >= MACDAvgArray[i] && change >= Percent)
                {
                    Signals[1][i] = 1;
                }
                if (MACDArray[i - 1] >= MACDAvgArray[i - 1] && MACDArray[i] <= MACDAvgArray[i] && change <= -Percent)
                {
                    Signals[0][i] = 1;
                }
            }
            return Signals;
        }

        /// <summary>
        /// Row 1 marks MACD moving from strictly negative to strictly positive, and row 0 the
        /// reverse. A bar at exactly 0 breaks the crossing, so −0.5, 0, 0.3 produces no signal.
        /// </summary>
        internal static float[][] CalculateMACDCrossingZeroLine(int ShortPeriod, byte ShortPeriodType, int LongPeriod, byte LongPeriodType, float[] PriceLine)
        {

            int total = PriceLine.Length;
            float[] MACDArray = new float[total];
            float[][] Signals = new float[2][];
            Signals[0] = new float[total];
            Signals[1] = new float[total];
            MACDArray = CalculateMACD(LongPeriod, LongPeriodType, ShortPeriod, ShortPeriodType, PriceLine);
            for (int i = 1; i < total; i++)
            {
                Signals[1][i] = 0;
                Signals[0][i] = 0;
                if (MACDArray[i - 1] < 0 && MACDArray[i] > 0)
                {
                    Signals[1][i] = 1;
                }
                if (MACDArray[i - 1] > 0 && MACDArray[i] < 0)
                {
                    Signals[0][i] = 1;
                }
            }
            return Signals;
        }

        internal static float[][] CalculateSignalTwoAvgCrossover(int ShortPeriod, byte ShortPeriodType, int LongPeriod, int Percent, float[] PriceLine)
        {
            float[] shortMA = new float[new float[PriceLine.Length].Length];
            int count = PriceLine.Length;
            float[][] result = new float[2][];
            result[0] = new float[count];
            result[1] = new float[count];
            float[] shortEMA = CalculateAvg(ShortPeriod, ShortPeriodType, 0, PriceLine, 2);
            // Both averages are computed with ShortPeriodType; only the period differs. The short
            // average is then passed as the first series to the DetectCrossOver overload that
            // takes two series and a percent.
            shortMA = CalculateAvg(LongPeriod, ShortPeriodType, 0, PriceLine, 2);
            return DetectCrossOver(shortEMA, shortMA, Percent);
        }

        /// <summary>
        /// Row 0 marks a bar with a higher high but a lower close than the previous bar. Row 1
        /// marks a lower low with a higher close. A bar can set at most one row, since the close
        /// conditions exclude each other.
        /// </summary>
        internal static float[][] CalculateSignalKeyReversal(float[] CloseLine, float[] HighLine, float[] LowLine)
        {
            float[] Signal = new float[CloseLine.Length];
            float[][] Signals = new float[2][];
            Signals[0] = new float[CloseLine.Length];
            Signals[1] = new float[CloseLine.Length];
            int cnt = CloseLine.Length;
            for (int i = 1; i < cnt; i++)
            {
                if ((HighLine[i - 1] < HighLine[i]) && (CloseLine[i - 1] > CloseLine[i]))
                {
                    Signals[0][i] = 1;
                }
                if ((LowLine[i - 1] > LowLine[i]) && (CloseLine[i - 1] < CloseLine[i]))
                {
                    Signals[1][i] = 1;
                }
            }
            return Signals;
        }

        /// <summary>
        /// Compares each bar from index AvgPeriod on with the highest high and lowest low of the
        /// AvgPeriod bars before it. For example, AvgPeriod 3 checks bar 3 against bars 0 to 2.
        /// Earlier bars stay 0.
        /// </summary>
        internal static float[][] CalculateSignalKeyReversalMajor(int AvgPeriod, float[] CloseLine, float[] HighLine, float[] LowLine)
        {
            int start, end;
            float max, min;
            int cnt = CloseLine.Length;
            start = AvgPeriod;

            float[][] Signals = new float[2][];
            Signals[0] = new float[cnt];
            Signals[1] = new float[cnt];

            for (; start < HighLine.Length; start++)
            {
                max = 0;
                min = 0;
                end = start - AvgPeriod;
                for (; end < start; end++)
                {
                    if (max < HighLine[end])
                    {
                        max = HighLine[end];
                    }
                    // min uses 0 to mean unset. A low of 0 inside the window is therefore replaced
                    // by the next low rather than kept as the minimum.
                    if (min > LowLine[end] || min == 0)
                    {
                        min = LowLine[end];
                    }
                }
                if ((max < HighLine[start]) && (CloseLine[start - 1] > CloseLine[start]))
                {
                    Signals[0][start] = 1;
                }
                if ((min > LowLine[start]) && (CloseLine[start - 1] < CloseLine[start]))
                {
                    Signals[1][start] = 1;
                }
            }

            return Signals;
        }

        internal static float[][] CalculateSignalPSARCrossover(float Start, float MaxValue, float[] PriceLine1, float[] PriceLine2, float[][] DataLine)
        {
            float[] PsArStudy = new float[PriceLine1.Length];
            float[][] Signals = new float[2][];
            Signals[0] = new float[PriceLine1.Length];
            Signals[1] = new float[PriceLine1.Length];
            // DataLine rows 1 and 2 feed the parabolic series as highs and lows. Row 3 is then
            // compared against that series through the two-series DetectCrossOver overload, with a
            // percent of 0.
            PsArStudy = CalculatePSAR(Start, MaxValue, PriceLine1, PriceLine2, DataLine[1], DataLine[2]);
            return DetectCrossOver(DataLine[3], PsArStudy, 0);
        }

        /// <summary>
        /// Row 0 fires when the close falls below the lowest of the previous AvgPeriod closes. Row
        /// 1 fires when it rises above the highest. Bars before AvgPeriod stay 0, and a close of 0
        /// in the window is not kept as the minimum.
        /// </summary>
        internal static float[][] CalculateSignalRangeCrossover(int AvgPeriod, float[] CloseLine)
        {
            int cnt = CloseLine.Length;
            int start = AvgPeriod;
            float max, min;

            float[][] Signals = new float[2][];
            Signals[0] = new float[CloseLine.Length];
            Signals[1] = new float[CloseLine.Length];

            for (; start < CloseLine.Length; start++)
            {
                max = 0;
                min = 0;
                int end = start - AvgPeriod;
                for (; end < start; end++)
                {
                    if (max < CloseLine[end])
                    {
                        max = CloseLine[end];
                    }
                    if (min > CloseLine[end] || min == 0)
                    {
                        min = CloseLine[end];
                    }
                }
                if (min > CloseLine[start])
                {
                    Signals[0][start] = 1;
                }
                if (max < CloseLine[start])
                {
                    Signals[1][start] = 1;
                }
            }

            return Signals;
        }

        /// <summary>
        /// Computes RSI over ROCPeriod, averages it, and passes RSI and its average to the
        /// two-series DetectCrossOver overload with Percent.
        /// </summary>
        internal static float[][] CalculateSignalRSICuttingAvg(int ROCPeriod, int AvgPeriod, byte AvgPeriodType, int Percent, float[] CloseLine)
        {
            float[] RSI = new float[CloseLine.Length];
            float[] RSIMA = new float[CloseLine.Length];
            int cnt = CloseLine.Length;
            float[][] Signals = new float[2][];
            Signals[0] = new float[cnt];
            Signals[1] = new float[cnt];
            RSI = CalculateRSI(ROCPeriod, CloseLine);
            RSIMA = CalculateAvg(AvgPeriod, AvgPeriodType, 0, RSI, 2);
            return DetectCrossOver(RSI, RSIMA, Percent);
        }

        /// <summary>
        /// Row 1 marks RSI rising strictly through BuyLevel and row 0 RSI falling strictly through
        /// SellLevel. Bar 0 is always 0.
        /// </summary>
        internal static float[][] CalculateSignalRSIOverBoughtSell(int ROCPeriod, float BuyLevel, float SellLevel, float[] CloseLine)
        {
            float[] RSI = new float[CloseLine.Length];
            int cnt = CloseLine.Length;
            float[][] Signals = new float[2][];
            Signals[0] = new float[cnt];
            Signals[1] = new float[cnt];
            RSI = CalculateRSI(ROCPeriod, CloseLine);
            for (int i = 1; i < cnt; i++)
            {
                Signals[1][i] = 0;
                Signals[0][i] = 0;
                if ((RSI[i - 1] < BuyLevel) && (RSI[i] > BuyLevel))
                {
                    Signals[1][i] = 1;
                }
                if ((RSI[i - 1] > SellLevel) && (RSI[i] < SellLevel))
                {
                    Signals[0][i] = 1;
                }
            }
            return Signals;
        }

        /// <summary>
        /// Builds a trailing band from the SuperTrend ATR variant and Multiple, then passes close
        /// and band to the two-series DetectCrossOver overload with Percent.
        /// </summary>
        internal static float[][] CalculateSignalSuperTrend(int ATRPeriod, float Multiple, int Percent, float[] HighLine, float[] LowLine, float[] CloseLine)
        {
            float[][] Signals = new float[2][];
            Signals[0] = new float[HighLine.Length];
            Signals[1] = new float[HighLine.Length];
            float[] MOSuperTrndAtr = new float[CloseLine.Length];
            float[] BasicBand = new float[CloseLine.Length];

            MOSuperTrndAtr = CalculateATRForMOSuperTrnd(ATRPeriod, HighLine, LowLine, CloseLine);
            BasicBand = CalculateTrailingStop(MOSuperTrndAtr, Multiple, HighLine, LowLine, CloseLine);
            return DetectCrossOver(CloseLine, BasicBand, Percent);
        }

        /// <summary>
        /// Flags every bar whose close is below the trailing band, not just the crossing bar, so a
        /// whole bearish stretch reads as 1.
        /// </summary>
        internal static float[] CalculateSuperTrendBearish(int ATRPeriod, float Multiple, float[] HighLine, float[] LowLine, float[] CloseLine)
        {
            float[] BasicBand = new float[CloseLine.Length];
            float[] Signal = new float[CloseLine.Length];
            float[] MOSuperTrndAtr = new float[CloseLine.Length];
            MOSuperTrndAtr = CalculateATR(ATRPeriod, HighLine, LowLine, CloseLine);
            // A null ATR result gives an array of zeros of full length instead of an exception.
            if (MOSuperTrndAtr == null)
            { return Signal; }
            BasicBand = CalculateTrailingStop(MOSuperTrndAtr, Multiple, HighLine, LowLine, CloseLine);
            int cnt = CloseLine.Length;
            for (int i = 0; i < cnt; i++)
            {
                Signal[i] = 0;
                if (CloseLine[i] < BasicBand[i])
                {
                    Signal[i] = 1;
                }
            }
            return Signal;
        }

        /// <summary>
        /// Mirror of CalculateSuperTrendBearish: every bar with a close above the band is flagged,
        /// and a null ATR result yields all zeros.
        /// </summary>
        internal static float[] CalculateSuperTrendBullish(int ATRPeriod, float Multiple, float[] HighLine, float[] LowLine, float[] CloseLine)
        {
            float[] BasicBand = new float[CloseLine.Length];
            float[] Signal = new float[CloseLine.Length];
            float[] MOSuperTrndAtr = new float[CloseLine.Length];
            MOSuperTrndAtr = CalculateATR(ATRPeriod, HighLine, LowLine, CloseLine);
            if (MOSuperTrndAtr == null)
            { return Signal; }
            BasicBand = CalculateTrailingStop(MOSuperTrndAtr, Multiple, HighLine, LowLine, CloseLine);
            int cnt = CloseLine.Length;
            for (int i = 0; i < cnt; i++)
            {
                Signal[i] = 0;
                if (CloseLine[i] > BasicBand[i])
                {
                    Signal[i] = 1;
                }
            }
            return Signal;
        }

        /// <summary>
        /// Row 1 marks a gap up (low above the previous high) and row 0 a gap down (high below the
        /// previous low). Bar 0 is always 0.
        /// </summary>
        internal static float[][] CalculateSignalRunawayGap(float[] HighLine, float[] LowLine)
        {
            int count = HighLine.Length;
            float[][] ret = new float[2][];
            ret[0] = new float[HighLine.Length];
            ret[1] = new float[HighLine.Length];
            for (int i = 1; i < count; i++)
            {
                ret[0][i] = 0;
                ret[1][i] = 0;
                if (LowLine[i] > HighLine[i - 1])
                {
                    ret[1][i] = 1;
                }
                if (HighLine[i] < LowLine[i - 1])
                {
                    ret[0][i] = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Uses exact float equality. Row 0 is set when the close equals the high; otherwise row 1
        /// is set when it equals the low. A bar with high, low and close all equal therefore sets
        /// only row 0.
        /// </summary>
        internal static float[][] CalculateSignalSwingReversal(float[] CloseLine, float[] HighLine, float[] LowLine)
        {
            int count = CloseLine.Length;
            float[][] ret = new float[2][];
            ret[0] = new float[count];
            ret[1] = new float[count];
            for (int i = 0; i < count; i++)
            {
                ret[1][i] = 0;
                ret[0][i] = 0;
                if (CloseLine[i] == HighLine[i])
                {
                    ret[0][i] = 1;
                }
                else if (CloseLine[i] == LowLine[i])
                {
                    ret[1][i] = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Combines the standard deviations of CloseLine and OpenLine with the products of their
        /// deviations from moving averages of lengths 1 to Bars. Each bar's result is the square
        /// root of that summed product over the product of the deviations.
        /// </summary>
        internal static float[] CalculateRsquared(int Bars, float[] CloseLine, float[] OpenLine)
        {
            int n = CloseLine.Length;
            int i = 0;
            float[] SD1, SD2;
            // RSquared has one entry per bar and is indexed by bar position up to n - 1 below.
            float[][] Mean1 = new float[Bars][], Mean2 = new float[Bars][];
            float[] RSquared = new float[n];
            SD1 = new float[n];
            SD2 = new float[n];
            SD1 = StdDeviation(Bars, CloseLine);
            SD2 = StdDeviation(Bars, OpenLine);
            // Each row j - 1 ends up holding, per bar, (close − j-bar average of close) × (open −
            // j-bar average of open). Mean2 rows are only intermediate values.
            for (int j = 1; j <= Bars; j++)
            {
                Mean1[j - 1] = new float[n];
                Mean2[j - 1] = new float[n];
                Mean1[j - 1] = CalculateShiftedMovingAverage(j, 0, CloseLine);
                Mean2[j - 1] = CalculateShiftedMovingAverage(j, 0, OpenLine);
                for (int k = 0; k < n; k++)
                {
                    Mean1[j - 1][k] = CloseLine[k] - Mean1[j - 1][k];
                    Mean2[j - 1][k] = OpenLine[k] - Mean2[j - 1][k];
                    Mean1[j - 1][k] = Mean1[j - 1][k] * Mean2[j - 1][k];
                }
            }
            // Starts at the first non-zero deviation; FindIndex returns -1 when none exists, and
            // then no bar is processed.
            var tmp = SD2.ToList().FindIndex(x => x != 0);
            for (; tmp >= 0 && tmp < n; tmp++)
            {
                // SD1 is overwritten in place with the product of the two deviations and serves as
                // the denominator below.
                SD1[tmp] = SD1[tmp] * SD2[tmp];
                // i restarts for each bar, so every bar sums all Bars lag rows before scaling.
                for (i = 0; i < Bars; i++)
                {
                    RSquared[tmp] = RSquared[tmp] + Mean1[i][tmp];
                }
                // The sum is divided by the series length plus one, not by Bars. With Bars 2 and n
                // 10, two products are added and the total is divided by 11.
                RSquared[tmp] = RSquared[tmp] / (n + 1);
                // A negative ratio makes Math.Sqrt return NaN, so such bars hold NaN.
                RSquared[tmp] = (float)Math.Sqrt(RSquared[tmp] / SD1[tmp]);
            }
            return RSquared;
        }

        /// <summary>
        /// Despite its name, AvgPeriod is a percent threshold. The output holds the last accepted
        /// price and moves only when a new price differs from it by at least that percent of the
        /// new price. The array must have at least one element, since bar 0 is seeded directly.
        /// </summary>
        internal static float[] CalculateNoisePcnt(float AvgPeriod, float[] PriceLine)
        {
            int cnt = PriceLine.Length;
            float[] NoiseFilter = new float[cnt];
            NoiseFilter[0] = PriceLine[0];
            for (int tmp = 1; tmp < cnt; tmp++)
            {
                // With threshold 2 and a held value of 100, a price of 101 gives 0.99% and the 100
                // is kept. A price of 103 gives 2.91% and 103 is accepted.
                if (Math.Abs(((PriceLine[tmp] - NoiseFilter[tmp - 1]) * 100) / PriceLine[tmp]) >= AvgPeriod)
                {
                    NoiseFilter[tmp] = PriceLine[tmp];
                }
                else
                {
                    NoiseFilter[tmp] = NoiseFilter[tmp - 1];
                }
            }
            return NoiseFilter;
        }
    }
}
