/*
 * Runs the Strategy_Pro computation for one study record and one scrip, then reconciles the new
 * trade list with the list already stored on that scrip. The sub-study's inputs are turned into
 * indicator outputs and price series. These are passed to Studies.CalculateStrategyProUltimate,
 * which returns the trade signals. The stored SignalsData, ShiftedResultNxtPos and
 * CalculateStrikeRate fields on ScripInfo carry over between calls, so each call compares against
 * the previous result. Each difference it finds (a new trade, a changed reason or exit, stop loss,
 * or trade high or low) is copied into the stored list, sent to PublishSignal with an event code,
 * and usually followed by a grid reload. Depending on form checkboxes and BulkMode, it can also
 * return signal-wise records, export the trades to a file, or append a profitability summary row.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections.Concurrent;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
#endregion
namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        // These fields are declared once, in StrategyForm.cs.

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ProSignalWiseRec[] ComputeStrategySignals(int studyIndex, int scripIndex)
        {
            // The method returns an empty array in two cases: when the scrip has no DataArray, or
            // when the study is not Strategy_Pro. Otherwise it returns records only when
            // ReturnSignalsCheck or BulkMode is set and the strategy produced output.
            TNewStudies study;
            int exchangePos, scripPos;
            ProSignalWiseRec[] returnString = new ProSignalWiseRec[0];
            // ExPos and ScPos index broadcastConverter.ExchData and its ScripData. They are used
            // below for the lot multiplier, the decimal setting and the scrip name and code.
            exchangePos = this.StudyRecords[studyIndex].ScripInfo[scripIndex].ExPos;
            scripPos = this.StudyRecords[studyIndex].ScripInfo[scripIndex].ScPos;
            study = (TNewStudies)this.StudyRecords[studyIndex].Study.UID;
            if (this.StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray == null) { return returnString; }
            if (study == TNewStudies.Strategy_Pro)
            {
                // index stays 0 if the search below finds no matching sub-study. In that case
                // every InputRec and SRecord value is read from SubStudies[0].
                int index = 0;
                int outputCount, input2, input4, input6, input7, input17, input9, input11, input13, input14, input18, input15, input16;
                int setting1, setting3, setting5, setting19, setting8, setting10, setting12, setting20;
                int lotMultiplier = 0;
                float[][] priceSources, pairedOutputs, strategyOutput;
                float[][] output2, output4, output6, output7, output17, output9, output11, output13, output14, output18;
                float[] highSeries, lowSeries, highs, lows, closes;
                int[] tradeDates;
                StrategySignalRecords[] signals;
                // The search starts at position 2 and takes the first sub-study whose UID equals
                // the Strategy_Pro UID. Its InputRec and SRecord hold all of this strategy's
                // settings.
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    if (this.StudyRecords[studyIndex].SubStudies[pos].SubStudy.UID == (int)study)
                    {
                        index = pos;
                        break;
                    }
                }
                // An input value above ReconnectLimit is shifted down by RetryCount before use;
                // values at or below the limit pass through unchanged. For example, with a limit
                // of 10 and an offset of 10, a stored 13 becomes 3. The same rule is applied to
                // each input that is later passed to ComputeStudyOutputs.
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input2 > this.ReconnectLimit)
                {
                    input2 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input2 - this.RetryCount;
                }
                else
                {
                    input2 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input2;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input4 > this.ReconnectLimit)
                {
                    input4 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input4 - this.RetryCount;
                }
                else
                {
                    input4 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input4;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input6 > this.ReconnectLimit)
                {
                    input6 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input6 - this.RetryCount;
                }
                else
                {
                    input6 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input6;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input7 > this.ReconnectLimit)
                {
                    input7 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input7 - this.RetryCount;
                }
                else
                {
                    input7 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input7;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input17 > this.ReconnectLimit)
                {
                    input17 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input17 - this.RetryCount;
                }
                else
                {
                    input17 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input17;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input9 > this.ReconnectLimit)
                {
                    input9 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input9 - this.RetryCount;
                }
                else
                {
                    input9 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input9;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input11 > this.ReconnectLimit)
                {
                    input11 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input11 - this.RetryCount;
                }
                else
                {
                    input11 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input11;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input13 > this.ReconnectLimit)
                {
                    input13 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input13 - this.RetryCount;
                }
                else
                {
                    input13 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input13;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input14 > this.ReconnectLimit)
                {
                    input14 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input14 - this.RetryCount;
                }
                else
                {
                    input14 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input14;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input18 > this.ReconnectLimit)
                {
                    input18 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input18 - this.RetryCount;
                }
                else
                {
                    input18 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input18;
                }
                // The isComputed flag is cleared on every sub-study from position 2 before each
                // ComputeStudyOutputs call. No flag set during one call is then still set when the
                // next call starts.
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                // priceSources holds two series. Each is either the first output line of a
                // sub-study or a price series chosen by SelectPriceSeries.
                priceSources = new float[2][];
                // For Input15 and Input16, the threshold decides the kind of source. A value above
                // ReconnectLimit names a sub-study, after subtracting RetryCount. Any other value
                // is passed unshifted to SelectPriceSeries.
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input15 > this.ReconnectLimit)
                {
                    input15 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input15 - this.RetryCount;
                    // Only output line [0] of the referenced sub-study is kept. outputCount is
                    // overwritten by each call and not read afterwards.
                    priceSources[0] = this.ComputeStudyOutputs(studyIndex, input15, scripIndex, out outputCount, ref this.StudyRecords[studyIndex])[0];
                }
                else
                {
                    priceSources[0] = this.SelectPriceSeries(studyIndex, index, scripIndex, this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input15);
                }
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input16 > this.ReconnectLimit)
                {
                    input16 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input16 - this.RetryCount;
                    priceSources[1] = this.ComputeStudyOutputs(studyIndex, input16, scripIndex, out outputCount, ref this.StudyRecords[studyIndex])[0];
                }
                else
                {
                    priceSources[1] = this.SelectPriceSeries(studyIndex, index, scripIndex, this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input16);
                }
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                // Each remaining input is evaluated into its full set of output lines, one call at
                // a time. Each call follows a reset of the computed flags.
                output2 = this.ComputeStudyOutputs(studyIndex, input2, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                output4 = this.ComputeStudyOutputs(studyIndex, input4, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                output6 = this.ComputeStudyOutputs(studyIndex, input6, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                output7 = this.ComputeStudyOutputs(studyIndex, input7, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                output17 = this.ComputeStudyOutputs(studyIndex, input17, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                output9 = this.ComputeStudyOutputs(studyIndex, input9, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                output11 = this.ComputeStudyOutputs(studyIndex, input11, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                output13 = this.ComputeStudyOutputs(studyIndex, input13, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                output14 = this.ComputeStudyOutputs(studyIndex, input14, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                for (int pos = 2; pos < this.StudyRecords[studyIndex].SubStudies.Length; pos++)
                {
                    this.StudyRecords[studyIndex].SubStudies[pos].isComputed = false;
                }
                output18 = this.ComputeStudyOutputs(studyIndex, input18, scripIndex, out outputCount, ref this.StudyRecords[studyIndex]);
                // These settings are read as they are stored, without the ReconnectLimit shift.
                // They go straight to CalculateStrategyProUltimate as numeric parameters.
                setting1 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input1;
                setting3 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input3;
                setting5 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input5;
                setting19 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input19;
                setting8 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input8;
                setting10 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input10;
                setting12 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input12;
                setting20 = this.StudyRecords[studyIndex].SubStudies[index].SubStudy.InputRec.Input20;
                // pairedOutputs normally takes the first line of the Input7 study and the first
                // line of the Input14 study.
                pairedOutputs = new float[2][];
                pairedOutputs[0] = output7[0];
                pairedOutputs[1] = output14[0];
                // When both inputs refer to the same sub-study, the first and second output lines
                // of that one study are paired. Otherwise the same line would appear twice. For
                // example, if input7 and input14 are both 4, the pair is output7[0] and
                // output14[1].
                if (input7 == input14)
                {
                    pairedOutputs[0] = output7[0];
                    pairedOutputs[1] = output14[1];
                }
                highs = this.StudyRecords[studyIndex].ScripInfo[scripIndex].High;
                lows = this.StudyRecords[studyIndex].ScripInfo[scripIndex].Low;
                closes = this.StudyRecords[studyIndex].ScripInfo[scripIndex].Close;
                tradeDates = this.StudyRecords[studyIndex].ScripInfo[scripIndex].TradeDate;
                // SettingsHigh_Combo picks the series used as the strategy's high: 0 selects
                // highs, 1 selects lows, and any other value selects closes. SettingsLow_Combo
                // below maps its values the same way.
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.SRecord.SettingsHigh_Combo == 0)
                {
                    highSeries = highs;
                }
                else
                {
                    if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.SRecord.SettingsHigh_Combo == 1)
                    {
                        highSeries = lows;
                    }
                    else
                    {
                        highSeries = closes;
                    }
                }
                if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.SRecord.SettingsLow_Combo == 0)
                {
                    lowSeries = highs;
                }
                else
                {
                    if (this.StudyRecords[studyIndex].SubStudies[index].SubStudy.SRecord.SettingsLow_Combo == 1)
                    {
                        lowSeries = lows;
                    }
                    else
                    {
                        lowSeries = closes;
                    }
                }
                // For exchange positions 3, 4 and 5 the scrip's Multiplier is used. Every other
                // exchange uses MinimumLotQuantity. The value is passed to the strategy as
                // lotMultiplier.
                if (exchangePos == 5 | exchangePos == 4 | exchangePos == 3)
                {
                    lotMultiplier = this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].Multiplier;
                }
                else
                {
                    lotMultiplier = this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].MinimumLotQuantity;
                }
                // GetStartLength runs before ScripInfo[scripIndex].StartLength is read in the next
                // call.
                GetStartLength(this.StudyRecords[studyIndex], scripIndex);
                // The strategy returns its output lines and fills signals through the out
                // parameter. A null strategyOutput blocks the return, export and bulk summary
                // steps further down. It does not block the reconciliation of signals.
                strategyOutput = Studies.CalculateStrategyProUltimate(output2, output4, output6, output17, output9, output11, output13, output18, pairedOutputs, priceSources, highSeries, lowSeries, closes, highs, lows, tradeDates, this.StudyRecords[studyIndex].SubStudies[index].SubStudy.SRecord, this.StudyRecords[studyIndex].ChartPeriod, setting1, setting3, setting5, setting19, setting8, setting10, setting12, setting20, this.StudyRecords[studyIndex].ScripInfo[scripIndex].StartLength, lotMultiplier, this.broadcastConverter.ExchData[exchangePos].Decmal, out signals);
                // CalculateStrikeRate is a one-shot request. It is cleared before the strike rate
                // is computed from this call's signals, so later calls skip the computation until
                // the flag is set again.
                if (this.StudyRecords[studyIndex].ScripInfo[scripIndex].CalculateStrikeRate == true)
                {
                    this.StudyRecords[studyIndex].ScripInfo[scripIndex].CalculateStrikeRate = false;
                    this.StudyRecords[studyIndex].ScripInfo[scripIndex].StrikeRate = ComputeStrikeRate(signals);
                }
                // This branch runs when nothing is stored yet, or when the stored list is empty
                // and new signals exist. The whole new list is stored and published at once with
                // PublishSignalList.
                if (this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData == null || ((signals != null) && (this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData.Length == 0)))
                {
                    System.Array.Resize(ref this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData, signals.Length);
                    this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData = signals;
                    this.PublishSignalList(studyIndex, scripIndex, signals);
                    if (this.DisplayRadio.Checked)
                    {
                        // Control.Invoke runs the reload on the thread that owns the grid and
                        // waits for it to finish. Only one grid is reloaded, chosen by whichever
                        // radio button is checked.
                        this.DailyGrid.Invoke(new MethodInvoker(this.ReloadSectionTwo));
                    }
                    else if (this.GridControlRadio.Checked)
                    {
                        this.ExportGrid.Invoke(new MethodInvoker(this.ReloadSectionThree));
                    }
                }
                else if (this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData.Length != 0)
                {
                    // In shifted mode, the stored list is kept as a prefix. Only the signals after
                    // ShiftedResultNxtPos are appended to it. The combined list then stands in for
                    // signals in the comparisons below.
                    try
                    {
                        if (this.StudyRecords[studyIndex].ScripInfo[scripIndex].ShiftedForToday == true)
                        {
                            List<StrategySignalRecords> shiftedSignals = new List<StrategySignalRecords>();
                            shiftedSignals.AddRange(this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData);
                            // A negative ShiftedResultNxtPos means the start position has not been
                            // fixed yet. It is set once, to one past the index that FindExitIndex
                            // returns for ShiftStatusTime.
                            if (this.StudyRecords[studyIndex].ScripInfo[scripIndex].ShiftedResultNxtPos < 0)
                            {
                                this.StudyRecords[studyIndex].ScripInfo[scripIndex].ShiftedResultNxtPos = 1 + this.FindExitIndex(signals, this.StudyRecords[studyIndex].ScripInfo[scripIndex].ShiftStatusTime);
                            }
                            // Each appended signal advances ShiftedResultNxtPos, so the next call
                            // appends only later signals. For example, with 5 stored entries, a
                            // position of 3 and 5 new signals, signals[3] and signals[4] are
                            // appended. The position becomes 5 and the combined list has 7
                            // entries.
                            if (signals.Length > this.StudyRecords[studyIndex].ScripInfo[scripIndex].ShiftedResultNxtPos)
                            {
                                for (int pos = this.StudyRecords[studyIndex].ScripInfo[scripIndex].ShiftedResultNxtPos; pos < signals.Length; pos++)
                                {
                                    shiftedSignals.Add(signals[pos]);
                                    this.StudyRecords[studyIndex].ScripInfo[scripIndex].ShiftedResultNxtPos += 1;
                                }
                            }
                            signals = shiftedSignals.ToArray();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception here is logged and not rethrown. Processing continues with
                        // whatever signals holds at that point.
                        IntellectExtensions.Log(ex);
                    }
                    // lastIndex is taken from the shorter of the stored and new lists, before the
                    // stored list grows. The old and new reasons are therefore compared at the
                    // same trade position.
                    int lastIndex = Math.Min(this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData.Length, signals.Length) - 1;
                    // Only the first ReasonLength characters of the Reason buffer form the reason
                    // text. Any characters after that are ignored in the comparison.
                    string oldReason = new string(this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].Reason, 0, (int)this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].ReasonLength);
                    string newReason = new string(signals[lastIndex].Reason, 0, (int)signals[lastIndex].ReasonLength);
                    // A longer new list means at least one trade has been added since the last
                    // call.
                    if (signals.Length > this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData.Length)
                    {
                        if (signals.Length >= 2)
                        {
                            // This condition detects a trade that opens on the same bar, or on the
                            // same date, that the previous trade closed.
                            if (signals[signals.Length - 1].StartBarofTrade == signals[signals.Length - 2].EndBarofTrade || signals[signals.Length - 1].EntryDate == signals[signals.Length - 2].ExitDate)
                            {
                                // One line is appended to LogFilePath for each such back-to-back
                                // trade. The line records the time, exchange, code, scrip name,
                                // trade type and strategy name.
                                File.AppendAllText(this.LogFilePath, "Trd1 Start_Pos_Time Or Entry_Date Equal" + "; TimeOccured: " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss fff") + "; ScripExch: " + this.StudyRecords[studyIndex].ScripInfo[scripIndex].CurExch + "; ScripCode: " + this.StudyRecords[studyIndex].ScripInfo[scripIndex].CurCode + "; ScripName: " + this.StudyRecords[studyIndex].ScripInfo[scripIndex].CurScName + "; TradeType: " + GetTradeTypeText(signals[lastIndex].TradeType) + "; StrategyType: " + IntellectExtensions.GetStrategyName(this.StudyRecords[studyIndex].StrategyType));
                                // Here lastIndex is the last stored trade. When exactly one trade
                                // was added, signals[signals.Length - 2] is that same trade. For
                                // example, with 4 stored and 5 new, both are position 3. That
                                // trade's closing reason is copied and published with code 1
                                // before the new trade is published.
                                this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].ReasonLength = signals[signals.Length - 2].ReasonLength;
                                this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].Reason = signals[signals.Length - 2].Reason;
                                this.PublishSignal(studyIndex, scripIndex, 1, signals[signals.Length - 2]);
                                if (this.DisplayRadio.Checked)
                                {
                                    // This branch reloads section four when DisplayRadio is
                                    // checked. The other refresh points reload section two.
                                    this.DailyGrid.Invoke(new MethodInvoker(this.ReloadSectionFour));
                                }
                                else if (this.GridControlRadio.Checked)
                                {
                                    this.ExportGrid.Invoke(new MethodInvoker(this.ReloadSectionThree));
                                }
                            }
                        }
                        // The stored list is replaced with the new one, and the newest trade is
                        // published with code 0.
                        System.Array.Resize(ref this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData, signals.Length);
                        this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData = signals;
                        this.PublishSignal(studyIndex, scripIndex, 0, signals[signals.Length - 1]);
                        // lastIndex moves to the newest trade so the checks below look at the open
                        // trade. oldReason and newReason keep the values taken at the earlier
                        // position.
                        lastIndex = this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData.Length - 1;
                        if (this.DisplayRadio.Checked)
                        {
                            this.DailyGrid.Invoke(new MethodInvoker(this.ReloadSectionTwo));
                        }
                        else if (this.GridControlRadio.Checked)
                        {
                            this.ExportGrid.Invoke(new MethodInvoker(this.ReloadSectionThree));
                        }
                    }
                    // A changed stop loss on the compared trade is copied into the stored list and
                    // published with code 2.
                    if (signals[lastIndex].CurrStopLoss != this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].CurrStopLoss)
                    {
                        this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].CurrStopLoss = signals[lastIndex].CurrStopLoss;
                        this.PublishSignal(studyIndex, scripIndex, 2, signals[lastIndex]);
                        if (this.DisplayRadio.Checked)
                        {
                            this.DailyGrid.Invoke(new MethodInvoker(this.ReloadSectionTwo));
                        }
                        else if (this.GridControlRadio.Checked)
                        {
                            this.ExportGrid.Invoke(new MethodInvoker(this.ReloadSectionThree));
                        }
                    }
                    // A changed reason also brings over the exit date and exit rate. Together they
                    // are published with code 1.
                    if (oldReason != newReason)
                    {
                        this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].ReasonLength = signals[lastIndex].ReasonLength;
                        this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].Reason = signals[lastIndex].Reason;
                        this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].ExitDate = signals[lastIndex].ExitDate;
                        this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].ExitRate = signals[lastIndex].ExitRate;
                        this.PublishSignal(studyIndex, scripIndex, 1, signals[lastIndex]);
                        if (this.DisplayRadio.Checked)
                        {
                            this.DailyGrid.Invoke(new MethodInvoker(this.ReloadSectionTwo));
                        }
                        else if (this.GridControlRadio.Checked)
                        {
                            this.ExportGrid.Invoke(new MethodInvoker(this.ReloadSectionThree));
                        }
                    }
                    // Long trade
                    if (signals[lastIndex].TradeType == 0)
                    {
                        // For a long trade, a new higher high is published with code 3 and
                        // triggers a grid reload.
                        if (signals[lastIndex].HighOfTrade > this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].HighOfTrade)
                        {
                            this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].HighOfTrade = signals[lastIndex].HighOfTrade;
                            this.PublishSignal(studyIndex, scripIndex, 3, signals[lastIndex]);
                            if (this.DisplayRadio.Checked)
                            {
                                this.DailyGrid.Invoke(new MethodInvoker(this.ReloadSectionTwo));
                            }
                            else if (this.GridControlRadio.Checked)
                            {
                                this.ExportGrid.Invoke(new MethodInvoker(this.ReloadSectionThree));
                            }
                        }
                        // A new lower low on a long trade is stored and published with code 5.
                        // Unlike the other updates, it triggers no grid reload.
                        if (signals[lastIndex].LowOfTrade < this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].LowOfTrade)
                        {
                            this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].LowOfTrade = signals[lastIndex].LowOfTrade;
                            this.PublishSignal(studyIndex, scripIndex, 5, signals[lastIndex]);
                        }
                    }
                    // Short trade
                    if (signals[lastIndex].TradeType == 1)
                    {
                        // For a short trade, a new lower low is published with code 4 and triggers
                        // a grid reload.
                        if (signals[lastIndex].LowOfTrade < this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].LowOfTrade)
                        {
                            this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].LowOfTrade = signals[lastIndex].LowOfTrade;
                            this.PublishSignal(studyIndex, scripIndex, 4, signals[lastIndex]);
                            if (this.DisplayRadio.Checked)
                            {
                                this.DailyGrid.Invoke(new MethodInvoker(this.ReloadSectionTwo));
                            }
                            else if (this.GridControlRadio.Checked)
                            {
                                this.ExportGrid.Invoke(new MethodInvoker(this.ReloadSectionThree));
                            }
                        }
                        // A new higher high on a short trade is stored and published with code 6,
                        // without a grid reload.
                        if (signals[lastIndex].HighOfTrade > this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].HighOfTrade)
                        {
                            this.StudyRecords[studyIndex].ScripInfo[scripIndex].SignalsData[lastIndex].HighOfTrade = signals[lastIndex].HighOfTrade;
                            this.PublishSignal(studyIndex, scripIndex, 6, signals[lastIndex]);
                        }
                    }
                }
                if ((this.ReturnSignalsCheck.Checked == true) || (this.BulkMode == true))
                {
                    if (strategyOutput != null)
                    {
                        // BuildSignalWiseRecords receives the signals after any shifted-mode
                        // merge. This array is the only non-empty value the method can return.
                        returnString = this.BuildSignalWiseRecords(studyIndex, index, signals);
                    }
                }
                if (this.ExportCheckBox.Checked && (strategyOutput != null))
                {
                    List<string> exportLines = new List<string>();
                    // The export file is pipe-separated, with one header line and one line per
                    // trade.
                    exportLines.Add("Trade_No|Trade_Type|EntryDate|EntryRate|ExitDate|ExitRate|Reason");
                    for (int pos = 0; pos < signals.Length; pos++)
                    {
                        // The whole Reason buffer is written, not just the first ReasonLength
                        // characters. Entry and exit dates are converted with
                        // IntellectExtensions.ToDateTime.
                        string line = signals[pos].TradeNo.ToString() + "|" + signals[pos].TradeType.ToString() + "|" + IntellectExtensions.ToDateTime(signals[pos].EntryDate).ToString() + "|" + signals[pos].EntryRate.ToString() + "|" + IntellectExtensions.ToDateTime(signals[pos].ExitDate).ToString() + "|" + signals[pos].ExitRate.ToString() + "|" + new string(signals[pos].Reason, 0, signals[pos].Reason.Length);
                        exportLines.Add(line);
                    }
                    // The file path is StudyPath, then the exchange folder, then the scrip name,
                    // the study name and "_DTrades.csv". WriteAllLines replaces any earlier file
                    // at that path on every call.
                    File.WriteAllLines(BroadCastConverterObj.StudyPath + this.StudyRecords[studyIndex].ScripInfo[scripIndex].CurExch + @"\" + this.StudyRecords[studyIndex].ScripInfo[scripIndex].CurScName + "_" + study.ToString() + "_DTrades.csv", exportLines);
                }
                if ((this.BulkMode == true) && (strategyOutput != null))
                {
                    if (this.ProfitabilityCheck.Checked == true)
                    {
                        ProSummaryRec summary = new ProSummaryRec();
                        // The summary is built from the same signals, together with the scrip's
                        // name (trimmed to NameLength) and its code.
                        summary = this.BuildTradeSummary(studyIndex, index, signals, new string(this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].Name, 0, (int)this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].NameLength).Trim(), this.broadcastConverter.ExchData[exchangePos].ScripData[scripPos].Code);
                        string separator = "|";
                        System.Text.StringBuilder summaryPath = new System.Text.StringBuilder();
                        summaryPath.Append(BroadCastConverterObj.BulkProfitabilityPath).Append("Scrips/");
                        summaryPath.Append(this.StudyRecords[studyIndex].ScripInfo[scripIndex].CurScName).Append(@"/");
                        // The file name includes the current time down to milliseconds, so each
                        // call normally creates a new summary file inside the scrip's folder.
                        summaryPath.Append(DateTime.Now.ToString("yyyy-MM-dd_HH.mm.ss.fff")).Append("_Summary.txt");
                        // The header is written only when the file does not exist yet. The data
                        // row below is appended in either case.
                        if (!File.Exists(summaryPath.ToString()))
                        {
                            StringBuilder header = new StringBuilder();
                            header.Append("ScripName,TotalTrades,LongTrades,ShortTrades,ProfitableTrades,ProfitableTradesPercentage,LossTrades,LossTradesPercentage,NetProfit,TransCost,GrossProfit,GrossProfitPercentage,AvgTrade,AvgTradePercentage,TempShare,TempSharePercentage,Equity,DrawDown").Append(separator);
                            header.Append("Summary Statistics").Append(separator);
                            header.Append("No. of trades").Append(separator);
                            header.Append("Long trades").Append(separator);
                            header.Append("Short trades").Append(separator);
                            header.Append("Profitable Trades").Append(separator);
                            header.Append("    # Trades, % Profit").Append(separator);
                            header.Append("Losing Trades").Append(separator);
                            header.Append("    # Trades, % Loss").Append(separator);
                            header.Append("Equity Summary").Append(separator);
                            header.Append("    Gross Profit").Append(separator);
                            header.Append("    Gross Profit (%)").Append(separator);
                            header.Append("    Avg Trade").Append(separator);
                            header.Append("    Avg Trade (%)").Append(separator);
                            header.Append("    B&H Share").Append(separator);
                            header.Append("    B&H Share (%)").Append(separator);
                            // Opening the StreamWriter with append set to true creates the file if
                            // it is missing and otherwise adds to its end.
                            using (StreamWriter BulkProfitabilityFileWriter_NewWriter = new StreamWriter(summaryPath.ToString(), true))
                            {
                                BulkProfitabilityFileWriter_NewWriter.WriteLine(header.ToString());
                            }
                        }
                        StringBuilder row = new StringBuilder();
                        row.Append(this.StudyRecords[studyIndex].ScripInfo[scripIndex].CurScName).Append(separator);
                        // The total trade count is the sum of the long and short counts. The
                        // averages further down divide by this same total.
                        row.Append(summary.LongTradeCnt + summary.ShortTradeCnt).Append(separator);
                        row.Append(summary.LongTradeCnt).Append(separator);
                        row.Append(summary.ShortTradeCnt).Append(separator);
                        row.Append(summary.ProfitTradeCnt).Append(separator);
                        // ProfitPcnt and LossPcnt are scaled by 100 here. For example, a stored
                        // 0.4 is written as 40.
                        row.Append(summary.ProfitPcnt * 100).Append(separator);
                        row.Append(summary.LossTradeCnt).Append(separator);
                        row.Append(summary.LossPcnt * 100).Append(separator);
                        row.Append(summary.TotalNetProfit).Append(separator);
                        row.Append(summary.TotalTransCost).Append(separator);
                        row.Append(summary.GrossProfit).Append(separator);
                        // The percentage columns divide by the SRecord's LongAmount. For example,
                        // a GrossProfit of 5000 with a LongAmount of 100000 gives 5. Over 10
                        // trades, the average is 500, which is 0.5 percent.
                        row.Append(summary.GrossProfit / StudyRecords[studyIndex].SubStudies[index].SubStudy.SRecord.LongAmount * 100).Append(separator);
                        row.Append(summary.GrossProfit / (summary.LongTradeCnt + summary.ShortTradeCnt)).Append(separator);
                        row.Append(summary.GrossProfit / (summary.LongTradeCnt + summary.ShortTradeCnt) / StudyRecords[studyIndex].SubStudies[index].SubStudy.SRecord.LongAmount * 100).Append(separator);
                        row.Append(summary.TempTradeProfit).Append(separator);
                        row.Append(summary.TempTradeProfit / StudyRecords[studyIndex].SubStudies[index].SubStudy.SRecord.LongAmount * 100).Append(separator);
                        // The data row is appended under the header in the same summary file.
                        using (StreamWriter BulkProfitabilityFileWriter_NewWriter = new StreamWriter(summaryPath.ToString(), true))
                        {
                            BulkProfitabilityFileWriter_NewWriter.WriteLine(row.ToString());
                        }
                    }
                }
            }
            // Any study other than Strategy_Pro reaches this point with the empty array created at
            // the start.
            return returnString;
        }
    }
}
