/*
 * Builds the signal and derived series for chart studies by writing arrays into
 * StudyArrRec[a].StudyArr2 at slot b and, for paired signals, slot b+1, where a 1.0 marks a bar on
 * which a condition or crossing occurs and 0.0 marks the rest. Many methods first have another
 * calculation fill slot b with an indicator, copy it out to a local array, and then reuse slot b
 * for flags, so the copy must come before the slot is cleared. Parameters come from Studies[a].
 * The bars processed run up to FNextRHSBarTick, and some methods also stop at LastVisibleRecord.
 * ApplyPercentTrailing is the shared step that turns a line crossing into a flag once the move
 * since the cross reaches a percentage.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.XtraEditors;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using System.ServiceModel;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms.DataVisualization.Charting;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Leaves slot b flagged only on bars whose aAsk is below the band that ComputeTrailingBand
        /// writes into slot b; the flag itself is written by SetSignalValue.
        /// </summary>
        private void ApplyStopFilter(int a, int b, float[] c, float[] aBid, float[] aAsk)
        {
            StudyArrRec[a].StudyArr2[b].Data = new float[aAsk.Length];
            float[] longIndicator = new float[aAsk.Length];
            // The result is checked in the EndPos slot, and a null array there ends the method
            // before the band is built.
            CalculateAverageTrueRange(a, StudyArrRec[a].EndPos, Studies[a].Gen.Value1);
            if (StudyArrRec[a].StudyArr2[StudyArrRec[a].EndPos].Data == null)
                return;
            ComputeTrailingBand(a, b, Studies[a].Gen.Single1, 0, c, aBid, aAsk);
            // The band is copied out because the loop below clears slot b in place while it is
            // still compared against it.
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, longIndicator, longIndicator.Length);
            for (int i = 0, loopTo = aAsk.Length - 1; i <= loopTo; i++)
            {
                StudyArrRec[a].StudyArr2[b].Data[i] = 0.0f;
                if (aAsk[i] < longIndicator[i])
                {
                    SetSignalValue(a, b, i);
                }
            }
        }

        /// <summary>
        /// Same setup as ApplyStopFilter, but uses the SMA-based range call and ends with
        /// ApplyPercentTrailing of aAsk against the band, so slots b and b+1 both receive flags.
        /// </summary>
        private void CalculateStopSeries(int a, int b, float[] c, float[] aBid, float[] aAsk)
        {
            // Both output slots are reallocated here because ApplyPercentTrailing writes into b
            // and b+1 without allocating them.
            StudyArrRec[a].StudyArr2[b].Data = new float[aAsk.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[aAsk.Length];
            float[] LongIndicator = new float[aAsk.Length];
            var mStudy1 = Studies[a];
            CalculateAverageTrueRangeSma(a, StudyArrRec[a].EndPos, mStudy1.Gen.Value1, c, aBid, aAsk);
            if (StudyArrRec[a].StudyArr2[StudyArrRec[a].EndPos].Data == null)
                return;
            ComputeTrailingBand(a, b, Studies[a].Gen.Single1, 0, c, aBid, aAsk);
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, LongIndicator, LongIndicator.Length);
            ApplyPercentTrailing(aAsk, LongIndicator, a, b);
        }

        /// <summary>
        /// Flags oscillator crosses: slot b+1 marks an upward cross of OverboughtLevel and slot b
        /// marks a downward cross of OversoldLevel.
        /// </summary>
        private void MarkOscillatorCrosses(int a, int b, float[] c)
        {
            // The guard uses the ROC average period as the minimum number of bars before anything
            // is computed.
            if (FNextRHSBarTick < Studies[a].ROC.AvgPeriod)
                return;
            // Despite its name, aBid here holds the oscillator values copied from slot b, not bid
            // prices.
            float[] aBid = new float[c.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            int loopTo = FNextRHSBarTick + 1;
            CalculateRelativeStrengthIndex(a, b, c);
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, aBid, aBid.Length);
            for (int i = 1; i < loopTo; i++)
            {
                StudyArrRec[a].StudyArr2[b + 1].Data[i] = 0.0f;
                StudyArrRec[a].StudyArr2[b].Data[i] = 0.0f;
                // Both sides of the test are strict: with a level of 70, a move from 68 to 72
                // flags, but 68 to 70 and 70 to 72 do not.
                if (aBid[i - 1] < Studies[a].OverboughtLevel && aBid[i] > Studies[a].OverboughtLevel)
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
                if (aBid[i - 1] > Studies[a].OversoldLevel && aBid[i] < Studies[a].OversoldLevel)
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
            }
        }

        /// <summary>
        /// Computes the oscillator, then its moving average of the configured type, and flags where
        /// the oscillator crosses that average using the MACD.Percent confirmation in
        /// ApplyPercentTrailing.
        /// </summary>
        private void CalculateRocSignals(int a, int b, float[] c)
        {
            if (FNextRHSBarTick < Studies[a].ROC.AvgPeriod)
                return;
            float[] aBid = new float[c.Length];
            float[] LongIndicator = new float[c.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            CalculateRelativeStrengthIndex(a, b, c);
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, aBid, aBid.Length);
            // This call overwrites slot b with the average, which is why the oscillator was copied
            // to aBid just before.
            CalculateMovingAverageByType(a, b, Studies[a].ROC.AvgPeriod, Studies[a].ROC.AvgPeriodType, 0, aBid);
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, LongIndicator, LongIndicator.Length);
            ApplyPercentTrailing(aBid, LongIndicator, a, b);
        }

        /// <summary>
        /// Channel breakout on a single series: slot b marks a close below the lowest of the
        /// previous AvgPeriod values, and slot b+1 marks a close above the highest.
        /// </summary>
        private void Chart4SAR(int a, int b, float[] c)
        {
            if (FNextRHSBarTick < Studies[a].SMA.AvgPeriod)
                return;
            int i = Studies[a].SMA.AvgPeriod;
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            while (i < c.Length)
            {
                float mEnd = 0.0f;
                float mStart = 0.0f;
                // The window covers only bars i-AvgPeriod to i-1, so the current bar is compared
                // against a window that excludes it. Example with period 3 and c = 10, 12, 11, 9:
                // at i = 3 the window gives min 10 and max 12, and 9 < 10 flags slot b.
                int sAPEnd = i - Studies[a].SMA.AvgPeriod;
                for (int j = sAPEnd; j < i; j++)
                {
                    if (mEnd < c[j])
                        mEnd = c[j];
                    // A minimum of 0.0 counts as not yet set, so the first window value, or any
                    // value after a zero, replaces it.
                    if (mStart > c[j] || mStart == 0.0)
                        mStart = c[j];
                }

                if (mStart > c[i])
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
                if (mEnd < c[i])
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
                i += 1;
            }
        }

        /// <summary>
        /// Builds the stop-and-reverse levels, then flags where each record's Close crosses those
        /// levels, with percentage confirmation.
        /// </summary>
        private void CalculateRenkoSignals(int a, int b, float[] aBid, float[] aAsk)
        {
            if (FNextRHSBarTick < 3)
                return;
            // This array is sized by DataArray.Length and filled from slot b, which has
            // aBid.Length entries, so aBid must be at least as long as DataArray.
            float[] maxabove = new float[DataArray.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[aBid.Length];
            CalculateReversalLevels(a, b, aBid, aAsk);
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, maxabove, maxabove.Length);
            // Close is taken from every DataArray record, not from the aBid or aAsk arrays passed
            // in.
            float[] filtered = DataArray.AsEnumerable().Select(res => res.Close).ToArray();
            ApplyPercentTrailing(filtered, maxabove, a, b);
        }

        /// <summary>
        /// Computes a stop-and-reverse trailing level into slot b from DataArray highs and lows.
        /// Gen.Single1 is both the starting acceleration and its step, and Gen.Single2 caps the
        /// acceleration. The level follows the trend extreme and flips to the other side when price
        /// breaks through it.
        /// </summary>
        private void CalculateReversalLevels(int a, int b, float[] aBid, float[] aAsk)
        {
            float mMaxValue = 0.0f;
            float mMinValue = 0.0f;
            float mMinValue10 = 0.0f;
            float mSavedMax = 0.0f;
            float mSavedExtreme = 0.0f;
            float mSavedStopLoss = 0.0f;
            float mLastStopLoss = 0.0f;
            float mStopLoss = 0.0f;
            int mLastStopLossPos = 0;
            bool mUp = false;
            bool mFirst = false;
            bool mIsStartUp = true;
            float mStopLoss1;
            float mMaxNow;
            float mMinNow;
            float mMinimumNow;
            float mCurrentStopLoss;
            int i = 0;
            // Any exception is logged and swallowed, which leaves slot b only partly filled.
            try
            {
                if (FNextRHSBarTick < 3)
                    return;
                StudyArrRec[a].StudyArr2[b].Data = new float[aBid.Length];
                // Start-up phase: scans from bar 1 for the first bar that makes both a higher high
                // and a higher low (uptrend) or both a lower high and a lower low (downtrend),
                // tracking the overall high and low seen so far.
                if (mIsStartUp)
                {
                    i = 1;
                    mIsStartUp = false;
                    mUp = true;
                    mStopLoss1 = Studies[a].Gen.Single1;
                    mMaxValue = -10000000.0f;
                    mMinValue = 10000000.0f;
                    mLastStopLossPos = 0;
                    mCurrentStopLoss = 0.0f;
                    for (i = 1; i < FNextRHSBarTick + 1; i++)
                    {
                        mLastStopLossPos = i;
                        mMinNow = DataArray[i].Low;
                        mMaxNow = DataArray[i].High;
                        if (mMinValue > mMinNow)
                            mMinValue = mMinNow;
                        if (mMaxValue < mMaxNow)
                            mMaxValue = mMaxNow;
                        if (mMaxNow > DataArray[i - 1].High && mMinNow > DataArray[i - 1].Low)
                            break;
                        // If neither condition ever holds, mUp stays true from the start-up
                        // defaults.
                        if (mMaxNow < DataArray[i - 1].High && mMinNow < DataArray[i - 1].Low)
                        {
                            mUp = false;
                            break;
                        }
                    }

                    for (int j = i; j < FNextRHSBarTick + 1; j++)
                        StudyArrRec[a].StudyArr2[b].Data[j] = 0.0f;
                    // The seed level at the detected bar is the previous bar's low in an uptrend
                    // or its high in a downtrend, and the current bar's extreme becomes the
                    // reference point.
                    if (mUp)
                    {
                        StudyArrRec[a].StudyArr2[b].Data[i] = DataArray[i - 1].Low;
                        mLastStopLoss = DataArray[i].High;
                    }
                    else
                    {
                        StudyArrRec[a].StudyArr2[b].Data[i] = DataArray[i - 1].High;
                        mLastStopLoss = DataArray[i].Low;
                    }

                    // The main loop starts one bar after the seed, which keeps i at 2 or more, so
                    // the DataArray[i - 2] lookups below stay in range.
                    i += 1;
                }
                else
                {
                    i = mLastStopLossPos;
                    mStopLoss1 = mStopLoss;
                    mUp = mFirst;
                    mMaxValue = mSavedMax;
                    mMinValue = mMinValue10;
                    mLastStopLoss = mSavedExtreme;
                    mCurrentStopLoss = mSavedStopLoss;
                }

                // Each pass writes exactly one level at bar i and advances i by one. The m-Saved
                // fields record the state at the most recent reversal.
                while (i < FNextRHSBarTick + 1)
                {
                    mMinimumNow = DataArray[i].Low;
                    mMaxNow = DataArray[i].High;
                    float mStopLossPrev = StudyArrRec[a].StudyArr2[b].Data[i - 1];
                    // Reversal from up to down when the low pierces the previous level. The new
                    // level is the highest high of the finished uptrend, the acceleration resets
                    // to Single1, and the current low becomes the new extreme.
                    if (mUp && mMinimumNow < mStopLossPrev)
                    {
                        mLastStopLossPos = i - 1;
                        mFirst = true;
                        mStopLoss = mStopLoss1;
                        mMinValue10 = mMinimumNow;
                        mSavedMax = mMaxValue;
                        mSavedExtreme = mLastStopLoss;
                        mSavedStopLoss = mCurrentStopLoss;
                        mStopLoss1 = Studies[a].Gen.Single1;
                        mUp = false;
                        mLastStopLoss = mMinimumNow;
                        mMinValue = mMinimumNow;
                        StudyArrRec[a].StudyArr2[b].Data[i] = mMaxValue;
                        i += 1;
                    }
                    else if (!mUp && mMaxNow > mStopLossPrev)
                    {
                        mLastStopLossPos = i - 1;
                        mFirst = false;
                        mStopLoss = mStopLoss1;
                        mMinValue10 = mMinValue;
                        mSavedMax = mMaxNow;
                        mSavedExtreme = mLastStopLoss;
                        mSavedStopLoss = mCurrentStopLoss;
                        mStopLoss1 = Studies[a].Gen.Single1;
                        mUp = true;
                        mLastStopLoss = mMaxNow;
                        mMaxValue = mMaxNow;
                        StudyArrRec[a].StudyArr2[b].Data[i] = mMinValue;
                        i += 1;
                    }
                    else
                    {
                        // Moves the level a fraction of the way toward the extreme. Example:
                        // previous level 100, extreme 110, acceleration 0.02 gives 100 + 0.02 * 10
                        // = 100.2.
                        mCurrentStopLoss = mStopLossPrev + mStopLoss1 * (mLastStopLoss - mStopLossPrev);
                        if (mUp)
                        {
                            // The acceleration grows by one step only when the bar sets a new
                            // extreme and the result stays within Single2. Example: with step 0.02
                            // and cap 0.2, it rises 0.02, 0.04 and so on up to 0.2.
                            if (mLastStopLoss < mMaxNow && mStopLoss1 + Studies[a].Gen.Single1 <= Studies[a].Gen.Single2)
                                mStopLoss1 += Studies[a].Gen.Single1;
                            if (mMaxNow < DataArray[i - 1].High && i == 0)
                                mCurrentStopLoss = mStopLossPrev;
                            // In an uptrend the level may not rise above the lows of the two
                            // previous bars. If it still ends up above the current low, the trend
                            // reverses on this bar.
                            if (mCurrentStopLoss > DataArray[i - 1].Low)
                                mCurrentStopLoss = DataArray[i - 1].Low;
                            if (mCurrentStopLoss > DataArray[i - 2].Low)
                                mCurrentStopLoss = DataArray[i - 2].Low;
                            if (mCurrentStopLoss > mMinimumNow)
                            {
                                mLastStopLossPos = i - 1;
                                mFirst = true;
                                mStopLoss = mStopLoss1;
                                mMinValue10 = mMinimumNow;
                                mSavedMax = mMaxValue;
                                mSavedExtreme = mLastStopLoss;
                                mSavedStopLoss = mCurrentStopLoss;
                                mStopLoss1 = Studies[a].Gen.Single1;
                                mUp = false;
                                mLastStopLoss = mMinimumNow;
                                mMinValue = mMinimumNow;
                                StudyArrRec[a].StudyArr2[b].Data[i] = mMaxValue;
                                i += 1;
                                continue;
                            }
                            if (mLastStopLoss < mMaxNow)
                            {
                                mMaxValue = mMaxNow;
                                mLastStopLoss = mMaxNow;
                            }
                        }
                        else
                        {
                            // Downtrend mirror: the acceleration grows on a new low, the level may
                            // not fall below the highs of the two previous bars, and a level under
                            // the current high triggers a reversal.
                            if (mLastStopLoss > mMinimumNow && mStopLoss1 + Studies[a].Gen.Single1 <= Studies[a].Gen.Single2)
                                mStopLoss1 += Studies[a].Gen.Single1;
                            if (mMinimumNow < DataArray[i - 1].Low && i == 0)
                                mCurrentStopLoss = mStopLossPrev;
                            if (mCurrentStopLoss < DataArray[i - 1].High)
                                mCurrentStopLoss = DataArray[i - 1].High;
                            if (mCurrentStopLoss < DataArray[i - 2].High)
                                mCurrentStopLoss = DataArray[i - 2].High;
                            if (mCurrentStopLoss < mMaxNow)
                            {
                                mLastStopLossPos = i - 1;
                                mFirst = false;
                                mStopLoss = mStopLoss1;
                                mMinValue10 = mMinValue;
                                mSavedMax = mMaxNow;
                                mSavedExtreme = mLastStopLoss;
                                mSavedStopLoss = mCurrentStopLoss;
                                mStopLoss1 = Studies[a].Gen.Single1;
                                mUp = true;
                                mLastStopLoss = mMaxNow;
                                mMaxValue = mMaxNow;
                                StudyArrRec[a].StudyArr2[b].Data[i] = mMinValue;
                                i += 1;
                                continue;
                            }
                            if (mLastStopLoss > mMinimumNow)
                            {
                                mMinValue = mMinimumNow;
                                mLastStopLoss = mMinimumNow;
                            }
                        }

                        StudyArrRec[a].StudyArr2[b].Data[i] = mCurrentStopLoss;
                        i += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }

        /// <summary>
        /// Flags MACD zero-line crosses: slot b+1 marks a move from below zero to above it, and
        /// slot b marks the reverse. A value of exactly zero on either bar does not count.
        /// </summary>
        private void MarkMacdZeroCrosses(int a, int b, float[] c)
        {
            // Requires at least as many bars as the largest of the three MACD periods.
            if (FNextRHSBarTick < Math.Max(Math.Max(Studies[a].MACD.ShortPeriod, Studies[a].MACD.LongPeriod), Studies[a].MACD.AvgPeriod))
                return;
            // Processing stops at the earlier of the last live bar and the last visible record, so
            // bars past that point keep whatever CalculateMACD1 left in slot b.
            int mRecord = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            float[] longIndicator = new float[c.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            CalculateMACD1(a, b, c);
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, longIndicator, longIndicator.Length);
            for (int i = 1, loopTo = mRecord - 1; i <= loopTo; i++)
            {
                StudyArrRec[a].StudyArr2[b + 1].Data[i] = 0.0f;
                StudyArrRec[a].StudyArr2[b].Data[i] = 0.0f;
                if (longIndicator[i - 1] < 0.0f && longIndicator[i] > 0.0f)
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
                if (longIndicator[i - 1] > 0.0f && longIndicator[i] < 0.0f)
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
            }
        }

        /// <summary>
        /// Slot b marks aBid rising above its highest value of the previous AvgPeriod bars while c
        /// falls from the prior bar. Slot b+1 marks aAsk dropping below its lowest value of that
        /// window while c rises.
        /// </summary>
        private void MarkSmaChannelBreaks(int a, int b, float[] c, float[] aBid, float[] aAsk)
        {
            if (FNextRHSBarTick < Studies[a].SMA.AvgPeriod)
                return;
            int i = Studies[a].SMA.AvgPeriod;
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            while (i < aBid.Length)
            {
                float mEnd = 0.0f;
                float mStart = 0.0f;
                // As in Chart4SAR, the window excludes bar i, and a running minimum of 0.0 is
                // treated as unset.
                int sAPEnd = i - Studies[a].SMA.AvgPeriod;
                for (int j = sAPEnd; j < i; j++)
                {
                    if (mEnd < aBid[j])
                        mEnd = aBid[j];
                    if (mStart > aAsk[j] || mStart == 0.0)
                        mStart = aAsk[j];
                }

                if (mEnd < aBid[i] && c[i - 1] > c[i])
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
                if (mStart > aAsk[i] && c[i - 1] < c[i])
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
                i += 1;
            }
        }

        /// <summary>
        /// Compares each bar with the previous one. Slot b marks aBid rising while c falls, and
        /// slot b+1 marks aAsk falling while c rises.
        /// </summary>
        private void MarkPivotCrosses(int a, int b, float[] c, float[] aBid, float[] aAsk)
        {
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            int loopTo = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            for (int i = 1; i < loopTo; i++)
            {
                if (aBid[i - 1] < aBid[i] && c[i - 1] > c[i])
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
                if (aAsk[i - 1] > aAsk[i] && c[i - 1] < c[i])
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
            }
        }

        /// <summary>
        /// Slot b marks Aval[0] crossing above Cval, and slot b+1 marks Aval[1] crossing below it.
        /// Both slots must already be allocated by the caller, because this method only overwrites
        /// entries.
        /// </summary>
        private void MarkDualLineCrosses(float[][] Aval, float[] Cval, int a, int b)
        {
            int loopTo = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            StudyArrRec[a].StudyArr2[b].Data[0] = 0.0f;
            for (int i = 1; i < loopTo; i++)
            {
                StudyArrRec[a].StudyArr2[b].Data[i] = 0.0f;
                StudyArrRec[a].StudyArr2[b + 1].Data[i] = 0.0f;
                if (Aval[0][i - 1] < Cval[i - 1] && Aval[0][i] > Cval[i])
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
                if (Aval[1][i - 1] > Cval[i - 1] && Aval[1][i] < Cval[i])
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
            }
        }

        /// <summary>
        /// Slot b+1 marks the MACD line crossing up through its average on a bar whose close rose
        /// by at least MACD.Percent, and slot b marks a downward cross on a close drop of at least
        /// that percentage.
        /// </summary>
        private void MarkMacdPercentSignals(int a, int b, float[] c)
        {
            if (FNextRHSBarTick < Math.Max(Math.Max(Studies[a].MACD.ShortPeriod, Studies[a].MACD.LongPeriod), Studies[a].MACD.AvgPeriod))
                return;
            int mRecord = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            float mChange = 0.0f;
            float[] aBid = new float[c.Length];
            float[] aAsk = new float[c.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            // CalculateMACD fills slot b and the result is copied to aBid. The moving average of
            // that copy then overwrites slot b and is copied to aAsk.
            CalculateMACD(a, b, c);
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, aBid, aBid.Length);
            CalculateMovingAverageByType(a, b, Studies[a].MACD.AvgPeriod, Studies[a].MACD.AvgPeriodType, 0, aBid);
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, aAsk, aAsk.Length);
            for (int i = 1, loopTo = mRecord - 1; i <= loopTo; i++)
            {
                StudyArrRec[a].StudyArr2[b + 1].Data[i] = 0.0f;
                StudyArrRec[a].StudyArr2[b].Data[i] = 0.0f;
                // Bar-to-bar percent change of c. Example: 100 to 101.5 gives 1.5, which passes a
                // Percent of 1.5 because the test is inclusive.
                mChange = (c[i] - c[i - 1]) * 100.0f / c[i - 1];
                // Cross tests use <= and >=, so touching the average on either bar still counts as
                // a cross.
                if (aBid[i - 1] <= aAsk[i - 1] && aBid[i] >= aAsk[i] && mChange >= Studies[a].MACD.Percent)
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
                if (aBid[i - 1] >= aAsk[i - 1] && aBid[i] <= aAsk[i] && mChange <= -Studies[a].MACD.Percent)
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
            }
        }

        /// <summary>
        /// Flags where c crosses its own moving average of the MACD average period and type,
        /// confirmed through ApplyPercentTrailing.
        /// </summary>
        private void CalculateAverageSignals(int a, int b, float[] c)
        {
            if (FNextRHSBarTick < Studies[a].MACD.AvgPeriod)
                return;
            float[] aBid = new float[c.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            CalculateMovingAverageByType(a, b, Studies[a].MACD.AvgPeriod, Studies[a].MACD.AvgPeriodType, 0, c);
            Array.Copy(StudyArrRec[a].StudyArr2[b].Data, aBid, aBid.Length);
            ApplyPercentTrailing(c, aBid, a, b);
        }

        /// <summary>
        /// Turns crosses of aBid over c into flags that wait for a percentage move. An upward cross
        /// arms a pending flag for slot b+1 with the reference set to c at the cross. A downward
        /// cross arms slot b with the reference set to aBid. The flag fires on the first bar, the
        /// crossing bar included, where the move reaches Studies[a].MACD.Percent, and is then
        /// disarmed.
        /// </summary>
        private void ApplyPercentTrailing(float[] aBid, float[] c, int a, int b)
        {
            int mRecord = FNextRHSBarTick + 1;
            float mChange = 0.0f;
            bool mBuy = false;
            bool mSell = false;
            StudyArrRec[a].StudyArr2[b + 1].Data[0] = 0.0f;
            StudyArrRec[a].StudyArr2[b].Data[0] = 0.0f;
            for (int i = 1, loopTo = mRecord - 1; i <= loopTo; i++)
            {
                StudyArrRec[a].StudyArr2[b + 1].Data[i] = 0.0f;
                StudyArrRec[a].StudyArr2[b].Data[i] = 0.0f;
                // A zero on either bar of either series blocks the cross, so unfilled leading
                // zeros never trigger a signal.
                if (aBid[i - 1] < c[i - 1] && aBid[i] > c[i] && aBid[i] != 0.0f && c[i] != 0.0f && aBid[i - 1] != 0.0f && c[i - 1] != 0.0f)
                {
                    // A later cross in the other direction replaces the reference value and
                    // disarms the pending flag, so only the most recent cross can fire.
                    mChange = c[i];
                    mSell = true;
                    mBuy = false;
                }

                if (aBid[i - 1] > c[i - 1] && aBid[i] < c[i] && aBid[i] != 0.0f && c[i] != 0.0f && aBid[i - 1] != 0.0f && c[i - 1] != 0.0f)
                {
                    mChange = aBid[i];
                    mBuy = true;
                    mSell = false;
                }

                // Example with Percent 2: after an upward cross with reference 100, aBid 102 gives
                // 2/102*100 = 1.96 and waits, while 102.1 gives 2.06 and flags slot b+1. With
                // Percent 0, the flag fires on the crossing bar.
                if ((Math.Abs((mChange - aBid[i]) / aBid[i] * 100.0f) >= Studies[a].MACD.Percent || Studies[a].MACD.Percent == 0) && mSell)
                {
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
                    mSell = false;
                }

                // This test has no absolute value, so it passes only once c falls below the
                // reference. Example: reference 50 and c 49 gives 1/49*100 = 2.04.
                if (((mChange - c[i]) / c[i] * 100.0f >= Studies[a].MACD.Percent || Studies[a].MACD.Percent == 0) && mBuy)
                {
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
                    mBuy = false;
                }
            }
        }

        /// <summary>
        /// Same pending-flag logic as ApplyPercentTrailing, with three differences: values are
        /// rounded to the exchange's decimal places before the cross tests, the current-bar
        /// comparisons are inclusive, and the threshold is Gen.Single1.
        /// </summary>
        private void ApplyRoundedPercentTrailing(float[] aBid, float[] c, int a, int b)
        {
            int mRecord = FNextRHSBarTick + 1;
            float mChange = 0.0f;
            bool mBuy = false;
            bool mSell = false;
            StudyArrRec[a].StudyArr2[b + 1].Data[0] = 0.0f;
            StudyArrRec[a].StudyArr2[b].Data[0] = 0.0f;
            for (int i = 1, loopTo = mRecord - 1; i <= loopTo; i++)
            {
                StudyArrRec[a].StudyArr2[b + 1].Data[i] = 0.0f;
                StudyArrRec[a].StudyArr2[b].Data[i] = 0.0f;
                // Rounding makes nearly equal values count as touching. With 2 decimals, 1.004 and
                // 1.0049 both round to 1.00, which satisfies >=. The zero checks still use the
                // unrounded values.
                if (Math.Round(aBid[i - 1], exchangeData[FExchPos].Decmal) < Math.Round(c[i - 1], exchangeData[FExchPos].Decmal) && Math.Round(aBid[i], exchangeData[FExchPos].Decmal) >= Math.Round(c[i], exchangeData[FExchPos].Decmal) && aBid[i] != 0.0f && c[i] != 0.0f && aBid[i - 1] != 0.0f && c[i - 1] != 0.0f)
                {
                    mChange = c[i];
                    mSell = true;
                    mBuy = false;
                }

                if (Math.Round(aBid[i - 1], exchangeData[FExchPos].Decmal) > Math.Round(c[i - 1], exchangeData[FExchPos].Decmal) && Math.Round(aBid[i], exchangeData[FExchPos].Decmal) <= Math.Round(c[i], exchangeData[FExchPos].Decmal) && aBid[i] != 0.0f && c[i] != 0.0f && aBid[i - 1] != 0.0f && c[i - 1] != 0.0f)
                {
                    mChange = aBid[i];
                    mBuy = true;
                    mSell = false;
                }

                if ((Math.Abs((mChange - aBid[i]) / aBid[i] * 100.0f) >= Studies[a].Gen.Single1 || Studies[a].Gen.Single1 == 0.0f) && mSell)
                {
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
                    mSell = false;
                }

                if (((mChange - c[i]) / c[i] * 100.0f >= Studies[a].Gen.Single1 || Studies[a].Gen.Single1 == 0.0f) && mBuy)
                {
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
                    mBuy = false;
                }
            }
        }

        /// <summary>
        /// Slot b marks bar i when LongIndicator at i-1 is above both c[i] and c[i-2], meaning it
        /// stands above c on either side. Slot b+1 marks c at i-1 lying below LongIndicator at both
        /// i and i-2.
        /// </summary>
        private void MarkPivotPoints(int a, int b, float[] c, float[] LongIndicator)
        {
            int mRecord = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            StudyArrRec[a].StudyArr2[b + 1].Data = new float[c.Length];
            // The loop starts at 2 because each test reaches back two bars.
            for (int i = 2, loopTo = mRecord - 1; i <= loopTo; i++)
            {
                if (c[i] < LongIndicator[i - 1] && LongIndicator[i - 1] > c[i - 2])
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
                if (LongIndicator[i] > c[i - 1] && c[i - 1] < LongIndicator[i - 2])
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
            }
        }

        /// <summary>
        /// Mirror of MarkDualLineCrosses: slot b marks Aval[0] crossing below Cval, and slot b+1
        /// marks Aval[1] crossing above it. The slots must also be allocated by the caller.
        /// </summary>
        private void MarkInvertedDualCrosses(float[][] Aval, float[] Cval, int a, int b)
        {
            int mRecord = Math.Min(FNextRHSBarTick + 1, LastVisibleRecord);
            StudyArrRec[a].StudyArr2[b].Data[0] = 0.0f;
            for (int i = 1, loopTo = mRecord - 1; i <= loopTo; i++)
            {
                StudyArrRec[a].StudyArr2[b].Data[i] = 0.0f;
                StudyArrRec[a].StudyArr2[b + 1].Data[i] = 0.0f;
                if (Aval[0][i - 1] > Cval[i - 1] && Aval[0][i] < Cval[i])
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
                if (Aval[1][i - 1] < Cval[i - 1] && Aval[1][i] > Cval[i])
                    StudyArrRec[a].StudyArr2[b + 1].Data[i] = 1.0f;
            }
        }

        /// <summary>
        /// Raises each value to the power Per.Value1 / Per.Value2. Math.Pow returns NaN for a
        /// negative base with a non-integer exponent.
        /// </summary>
        private void CalculatePowerSeries(int a, int b, float[] c)
        {
            int mRecord = FNextRHSBarTick + 1;
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            int loopTo = mRecord - 1;
            for (int i = 0; i <= loopTo; i++)
                StudyArrRec[a].StudyArr2[b].Data[i] = (float)Math.Pow(c[i], Studies[a].Per.Value1 / Studies[a].Per.Value2);
        }

        /// <summary>
        /// These four methods apply the SMA.AvgPeriod setting as a plain constant offset or factor
        /// to each value up to FNextRHSBarTick. They do not use a moving average.
        /// </summary>
        private void SubtractAverageValue(int a, int b, float[] c)
        {
            int mRecord = FNextRHSBarTick + 1;
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            int loopTo = mRecord - 1;
            for (int i = 0; i <= loopTo; i++)
                StudyArrRec[a].StudyArr2[b].Data[i] = c[i] - Studies[a].SMA.AvgPeriod;
        }

        private void MultiplyByAverage(int a, int b, float[] c)
        {
            int mRecord = FNextRHSBarTick + 1;
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            int loopTo = mRecord - 1;
            for (int i = 0; i <= loopTo; i++)
                StudyArrRec[a].StudyArr2[b].Data[i] = c[i] * Studies[a].SMA.AvgPeriod;
        }

        /// <summary>
        /// Floating-point division by a zero setting gives infinity, or NaN where c is also zero,
        /// instead of throwing.
        /// </summary>
        private void DivideByAverage(int a, int b, float[] c)
        {
            int mRecord = FNextRHSBarTick + 1;
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            int loopTo = mRecord - 1;
            for (int i = 0; i <= loopTo; i++)
                StudyArrRec[a].StudyArr2[b].Data[i] = c[i] / Studies[a].SMA.AvgPeriod;
        }

        private void AddAverageValue(int a, int b, float[] c)
        {
            int mRecord = FNextRHSBarTick + 1;
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            int loopTo = mRecord - 1;
            for (int i = 0; i <= loopTo; i++)
                StudyArrRec[a].StudyArr2[b].Data[i] = c[i] + Studies[a].SMA.AvgPeriod;
        }

        /// <summary>
        /// Counts the run of strictly falling bars and flags every bar where the run is at least
        /// Per.Value2. Example with Value2 = 3 and c = 10, 9, 8, 7, 7: the counts are 1, 2, 3, 0,
        /// so only index 3 is flagged, because an equal value resets the run.
        /// </summary>
        private void MarkConsecutiveDeclines(int a, int b, float[] c)
        {
            int mConsecutive = 0;
            int mRecord = FNextRHSBarTick + 1;
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            StudyArrRec[a].StudyArr2[b].Data[0] = 0.0f;
            for (int i = 1, loopTo = mRecord - 1; i <= loopTo; i++)
            {
                if (c[i - 1] > c[i])
                    mConsecutive += 1;
                else
                    mConsecutive = 0;
                if (Studies[a].Per.Value2 <= mConsecutive)
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
            }
        }

        /// <summary>
        /// Rising counterpart of MarkConsecutiveDeclines. A Value2 of 0 or less flags every bar
        /// from index 1 onward, whatever the direction.
        /// </summary>
        private void MarkConsecutiveAdvances(int a, int b, float[] c)
        {
            int mConsecutive = 0;
            int mRecord = FNextRHSBarTick + 1;
            StudyArrRec[a].StudyArr2[b].Data = new float[c.Length];
            StudyArrRec[a].StudyArr2[b].Data[0] = 0.0f;
            for (int i = 1, loopTo = mRecord - 1; i <= loopTo; i++)
            {
                if (c[i - 1] < c[i])
                    mConsecutive += 1;
                else
                    mConsecutive = 0;
                if (Studies[a].Per.Value2 <= mConsecutive)
                    StudyArrRec[a].StudyArr2[b].Data[i] = 1.0f;
            }
        }

        /// <summary>
        /// Takes, for each bar, the lowest value among the first Per.count input series. Example:
        /// 5, 3 and 7 give 3.
        /// </summary>
        private void ComputeMinimumAcross(int a, int b, float[][] c)
        {
            int mRecord = FNextRHSBarTick + 1;
            StudyArrRec[a].StudyArr2[b].Data = new float[DataArray.Length];
            int loopTo = mRecord - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                int loopTo1 = Studies[a].Per.count - 1;
                for (int j = 0; j <= loopTo1; j++)
                {
                    // A result of 0.0 counts as empty, so a zero from one series is replaced by
                    // the next series' value at that bar.
                    if (StudyArrRec[a].StudyArr2[b].Data[i] > c[j][i] || StudyArrRec[a].StudyArr2[b].Data[i] == 0.0f)
                        StudyArrRec[a].StudyArr2[b].Data[i] = c[j][i];
                }
            }
        }

        /// <summary>
        /// Takes, for each bar, the highest value among the first Per.count series. The result
        /// starts at 0.0, so it is never negative and stays 0.0 when all the inputs are negative.
        /// </summary>
        private void ComputeMaximumAcross(int a, int b, float[][] c)
        {
            int mRecord = FNextRHSBarTick + 1;
            StudyArrRec[a].StudyArr2[b].Data = new float[DataArray.Length];
            int loopTo = mRecord - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                int loopTo1 = Studies[a].Per.count - 1;
                for (int j = 0; j <= loopTo1; j++)
                {
                    if (StudyArrRec[a].StudyArr2[b].Data[i] < c[j][i])
                        StudyArrRec[a].StudyArr2[b].Data[i] = c[j][i];
                }
            }
        }
    }
}
