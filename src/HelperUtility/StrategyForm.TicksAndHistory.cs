/*
 * Keeps per-study bar arrays in step with live broadcast ticks and loads intraday and end-of-day
 * history into them one scrip at a time. ProcessTick matches each tick to the scrips held in
 * StudyRecords, then either extends the last bar or starts a new one. On a bar change it first
 * rebuilds the chart series and signals, and it only folds ticks into scrips whose
 * IDayHistoryRecvd flag is set. LoadIntradayHistory and LoadEodHistory walk StudyRecords and check
 * each scrip's local file through CheckIntradayFile or CheckEodFile. They load and reshape the
 * bars, set the received flag and call themselves again, so each call loads at most one scrip and
 * the chain stops at the first scrip whose checks fail. A stale file produces a download request
 * and a database row, and AwaitedIntraday keeps an intraday request from being sent twice while
 * one is pending.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.IO;
using System.Configuration;
using WeifenLuo.WinFormsUI.Docking;
using CommonTypes.EOD;
using CommonTypes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        #region "Live tick processing"
        /// <summary>
        /// applies a broadcast tick to the bars of every study scrip it belongs to and refreshes the display
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTick(IBcastCompleteRec tick)
        {
            // Ticks whose ZJunk3 field is neither 65 nor 72 are dropped before any study is
            // touched.
            if (tick.ZJunk3 != 65 && tick.ZJunk3 != 72)
                return;
            // Polls in 10 ms sleeps until hasResults turns false, blocking the calling thread, so
            // no bar is changed while it is set; if it never clears, this method never returns.
            while (hasResults)
            {
                Thread.Sleep(10);
            }
            // With no studies loaded the method returns before the grid or table refresh at the
            // end.
            if (StudyRecords == null)
                return;

            // Every study is visited, so one tick can update the same scrip in several studies,
            // each with its own bar size.
            for (int studyIndex = 0; studyIndex < StudyRecords.Length; studyIndex++)
            {
                if (StudyRecords[studyIndex].ScripInfo == null)
                    continue;
                // scripIndex stays -1 until a match is found, then selects the ScripInfo slot
                // whose bars are updated below.
                int scripIndex = -1;
                // Section 0 studies track only ScripInfo[0]; any other section searches the whole
                // ScripInfo array.
                if (StudyRecords[studyIndex].Section == 0)	//ONLY Current Scrip
                {
                    // Both exchange and code must match; otherwise this study is skipped for the
                    // tick.
                    if (StudyRecords[studyIndex].ScripInfo[0].CurExch != tick.ExchChar || StudyRecords[studyIndex].ScripInfo[0].CurCode != tick.ScripCode)
                        continue;
                    // Once the last signal carries an exit Reason, the displayed rate is pinned to
                    // that signal's ExitRate instead of following the live price. Bars further
                    // down are still updated either way.
                    if (StudyRecords[studyIndex].ScripInfo[0].SignalsData != null && StudyRecords[studyIndex].ScripInfo[0].SignalsData.Length != 0)
                    {
                        // Reason is a char array; it is made a string and trimmed so that a field
                        // padded with spaces compares equal to "".
                        string lastReason = new string(StudyRecords[studyIndex].ScripInfo[0].SignalsData[StudyRecords[studyIndex].ScripInfo[0].SignalsData.Length - 1].Reason).Trim();
                        if (lastReason == "" || lastReason == "Live")
                        {
                            // A blank Reason (or "Live", as the back-test marks it) on the last
                            // signal means it is still open, so the rate and trade time follow the
                            // tick.
                            StudyRecords[studyIndex].ScripInfo[0].CurrentRate = tick.LTP;
                            StudyRecords[studyIndex].ScripInfo[0].CurrentTradeTime = tick.Time;
                        }
                        else
                        {
                            StudyRecords[studyIndex].ScripInfo[0].CurrentRate = StudyRecords[studyIndex].ScripInfo[0].SignalsData[StudyRecords[studyIndex].ScripInfo[0].SignalsData.Length - 1].ExitRate;
                        }
                    }
                    // When SignalsData is null or empty, this branch leaves CurrentRate and
                    // CurrentTradeTime as they were, but the bar update below still runs.
                    scripIndex = 0;
                }
                else //All Open Orders/Portfolio Companies
                {
                    // Because of the break, only the first ScripInfo entry with the same exchange
                    // and code is updated.
                    for (int i = 0; i < StudyRecords[studyIndex].ScripInfo.Length; i++)
                    {
                        if (StudyRecords[studyIndex].ScripInfo[i].CurExch == tick.ExchChar && StudyRecords[studyIndex].ScripInfo[i].CurCode == tick.ScripCode)
                        {
                            // Unlike section 0, the rate here always follows the tick, whatever
                            // the signals hold.
                            StudyRecords[studyIndex].ScripInfo[i].CurrentRate = tick.LTP;
                            StudyRecords[studyIndex].ScripInfo[i].CurrentTradeTime = tick.Time;
                            scripIndex = i;
                            break;
                        }
                    }
                    // A tick for a scrip this study does not hold moves on to the next study.
                    if (scripIndex < 0)
                        continue;
                }

                // A scrip whose bars are not loaded yet is skipped; later studies still get the
                // tick, and the grid or table is still refreshed.
                if (StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray == null)
                    continue;
                // Until intraday history has been loaded, live ticks are not folded into bars.
                if (!StudyRecords[studyIndex].ScripInfo[scripIndex].IDayHistoryRecvd)
                    continue;
                // When the exchange entry at ExPos has an empty ExchType and the remainder of
                // tick.Time by 86400 is below ListenPort, the tick only resets the CumQty1
                // baseline and touches no bar. For example, with a cumulative quantity of 10000
                // stored here and 10400 on the next counted tick, that tick adds 400 to its bar,
                // not 10400.
                if (broadcastConverter.ExchData[StudyRecords[studyIndex].ScripInfo[scripIndex].ExPos].ExchType == "" && tick.Time % 86400 < ListenPort)
                {
                    StudyRecords[studyIndex].ScripInfo[scripIndex].CumQty1 = tick.CumQty;
                    continue;
                }

                // The last stored bar decides whether the tick extends it or starts a new one, so
                // DataArray must hold at least one bar once history is marked received.
                int lastIndex = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.Length - 1;
                // GetBarIndex maps a time to a bar slot for the study's IDayBarSize; the last bar
                // uses the scrip's exchange and the tick its own, which are equal after the match
                // above.
                int lastBar = GetBarIndex(StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex].TradeDate, StudyRecords[studyIndex].IDayBarSize, StudyRecords[studyIndex].ScripInfo[scripIndex].CurExch);
                int currentBar = GetBarIndex(tick.Time, StudyRecords[studyIndex].IDayBarSize, tick.ExchChar);
                uint qtyDelta;
                // Different slots mean the tick opens a new bar. For example, slot 41 for the last
                // bar and 42 for the tick appends a bar, while 42 and 42 extend the last one.
                if (lastBar != currentBar)
                {
                    try
                    {
                        // Before the append, only RUNNING studies rebuild their chart series from
                        // DataArray, so the series hold just the bars completed so far;
                        // ComputeStrategySignals then runs on them.
                        if (StudyRecords[studyIndex].Status == TNewRunningStatus.RUNNING)
                        {
                            // AsOrdered keeps the parallel projection in DataArray order, so
                            // TradeDate stays index-aligned with Open, High, Low, Close and Qty.
                            StudyRecords[studyIndex].ScripInfo[scripIndex].TradeDate = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.AsEnumerable().AsParallel().AsOrdered()
                                .Select(rec => ChartProjections.Instance.GetChartTradeDate(rec)).ToArray();
                            // DistinctTradeDate keeps only the days IsPositiveDay accepts, turned
                            // into day numbers and deduplicated.
                            StudyRecords[studyIndex].ScripInfo[scripIndex].DistinctTradeDate = StudyRecords[studyIndex].ScripInfo[scripIndex].TradeDate.AsEnumerable()
                                .Where(day => ChartProjections.Instance.IsPositiveDay(day))
                                .Select(day => ChartProjections.Instance.ToDayNumber(day)).Distinct().ToArray();
                            StudyRecords[studyIndex].ScripInfo[scripIndex].Open = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.AsEnumerable()
                                .Select(rec => ChartProjections.Instance.GetChartOpen(rec)).ToArray();
                            StudyRecords[studyIndex].ScripInfo[scripIndex].Low = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.AsEnumerable()
                                .Select(rec => ChartProjections.Instance.GetChartLow(rec)).ToArray();
                            StudyRecords[studyIndex].ScripInfo[scripIndex].High = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.AsEnumerable()
                                .Select(rec => ChartProjections.Instance.GetChartHigh(rec)).ToArray();
                            StudyRecords[studyIndex].ScripInfo[scripIndex].Close = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.AsEnumerable()
                                .Select(rec => ChartProjections.Instance.GetChartClose(rec)).ToArray();
                            StudyRecords[studyIndex].ScripInfo[scripIndex].Qty = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.AsEnumerable()
                                .Select(rec => ChartProjections.Instance.GetChartQty(rec)).ToArray();
                            // Runs once per completed bar, after every series array has been
                            // rebuilt.
                            ComputeStrategySignals(studyIndex, scripIndex);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the rebuild or signal pass is logged and swallowed, so
                        // the new bar is still appended below.
                        IntellectExtensions.Log(ex);
                    }
                    // Array.Resize copies DataArray into a new array one slot longer, and
                    // lastIndex + 1 is that new slot.
                    Array.Resize(ref StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray, lastIndex + 2);
                    // The new bar opens at this tick: its time and all four prices take the tick's
                    // values.
                    StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex + 1].TradeDate = tick.Time;
                    StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex + 1].Open = tick.LTP;
                    StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex + 1].High = tick.LTP;
                    StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex + 1].Low = tick.LTP;
                    StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex + 1].Close = tick.LTP;
                    // Bar volume is the growth of the tick's cumulative quantity since the stored
                    // CumQty1. For example, CumQty1 1500 and tick.CumQty 1800 give a Qty of 300.
                    qtyDelta = (uint)tick.CumQty - (uint)StudyRecords[studyIndex].ScripInfo[scripIndex].CumQty1;
                    StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex + 1].Qty = qtyDelta;
                    // Storing the new baseline means the next tick counts only its own increase.
                    StudyRecords[studyIndex].ScripInfo[scripIndex].CumQty1 = (uint)tick.CumQty;
                }
                else
                {
                    // Same bar: the bar's time moves to the latest tick and Close follows the last
                    // price.
                    StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex].TradeDate = tick.Time;
                    StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex].Close = tick.LTP;
                    // High and Low only widen. For example, a bar with High 101.5 and Low 100.2
                    // that receives 102 ends with High 102 and Low unchanged.
                    if (StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex].High < tick.LTP)
                    {
                        StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex].High = tick.LTP;
                    }
                    if (StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex].Low > tick.LTP)
                    {
                        StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex].Low = tick.LTP;
                    }
                    qtyDelta = (uint)tick.CumQty - (uint)StudyRecords[studyIndex].ScripInfo[scripIndex].CumQty1;
                    // Adds this tick's increase to the bar's volume; CumQty1 then takes the new
                    // total so the same volume is not counted twice.
                    StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex].Qty = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[lastIndex].Qty + qtyDelta;
                    StudyRecords[studyIndex].ScripInfo[scripIndex].CumQty1 = (uint)tick.CumQty;
                }
            }

            // There is one refresh per tick, after every study has been updated; with neither
            // radio button checked nothing is redrawn.
            if (DisplayRadio.Checked)
            {
                UpdateLtpInGrid(tick);
            }
            else if (GridControlRadio.Checked)
            {
                UpdateLtpInTable(tick);
            }
        }
        #endregion

        #region "Download method for signal scanner"
        /// <summary>
        /// loads intraday history for every study scrip that has not received it yet
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadIntradayHistory()
        {
            // Without a database connection only the message box is shown and no scrip is loaded.
            if (dbConnection == null)
            {
                System.Windows.Forms.MessageBox.Show("Could not connect to Blogger database. Check your connection string and comman file" + Environment.NewLine
                    + "Check entry in strategy_setting.xml," + "Setting section - ClassicServerLocation" +
                    BroadCastConverterObj.StrategySettingPath + "");
            }
            else
            {
                // Set when this pass has to stop, either because a file is not ready or because a
                // recursive call has already handled the rest.
                bool loop_breaker = false;
                // The look-back comes from TitleTextBox, and text that is not a whole number makes
                // Convert.ToInt32 throw before any scrip is processed; StudyRecords must also be
                // non-null here.
                lookbackDays = Convert.ToInt32(TitleTextBox.Text);
                // Each call loads at most one scrip; after loading it, the method calls itself,
                // which starts again from the first study and skips scrips already flagged.
                for (int check_completed_index = 0; check_completed_index < StudyRecords.Length; check_completed_index++)
                {
                    char exch = ' ';
                    int code = 0;
                    if (StudyRecords[check_completed_index].Section == 0)	//ONLY Current Scrip
                    {
                        if (StudyRecords[check_completed_index].ScripInfo[0].IDayHistoryRecvd == false)
                        {
                            AppendLog(" Processing DoIntraDayMetaStockDownload : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                            // The chart result is kept because false can stop the pass below, when
                            // barsTrimmed is false and chkMessage is checked.
                            bool lbShowMessage = ShowIntradayChart(StudyRecords[check_completed_index].ScripInfo[0].CurExch, StudyRecords[check_completed_index].ScripInfo[0].CurCode);
                            AppendLog(" CompleteProcessing DoIntraDayMetaStockDownload : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                            // In roll-over mode the file is checked and read under RollOverExch
                            // and RollOverCode instead of the current exchange and code.
                            if (StudyRecords[check_completed_index].ScripInfo[0].RollOverModeOn == true)
                            {
                                exch = StudyRecords[check_completed_index].ScripInfo[0].RollOverExch;
                                code = StudyRecords[check_completed_index].ScripInfo[0].RollOverCode;
                            }
                            else
                            {
                                exch = StudyRecords[check_completed_index].ScripInfo[0].CurExch;
                                code = StudyRecords[check_completed_index].ScripInfo[0].CurCode;
                            }
                            AppendLog(" Processing ExportPlaybackLastRecord : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                            // lookbackDays is passed on and used only if a download has to be
                            // requested.
                            bool lbFileReady = CheckIntradayFile(exch, code, lookbackDays);
                            AppendLog(" Completed ExportPlaybackLastRecord : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                            if (showChartCheckBox.Checked)
                            {
                                broadcastConverter.ShowEODChartForSignalScanner(StudyRecords[check_completed_index].ScripInfo[0].CurExch, StudyRecords[check_completed_index].ScripInfo[0].CurCode);
                            }
                            // The pass stops at this scrip if its file is not current, leaving a
                            // download pending. It also stops when chkMessage is checked,
                            // barsTrimmed is false and the chart call returned false.
                            if ((lbFileReady == false) || ((lbShowMessage == false) && (barsTrimmed == false) && (chkMessage.Checked == true)))
                            {
                                loop_breaker = true;
                                break;
                            }
                            else
                            {
                                // Reads the bars from the file just confirmed current and reshapes
                                // them with periodicity '7'. It then reads daily data and sets the
                                // row count, in that order.
                                CommonTypes.EOD.TEODIntraDayReply[] currentBarData = ReadIntradayFile(exch, code);
                                AppendLog(" Processing ChangeDailyPeriodicityForIntradayNew: " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                                ChangeDailyPeriodicityForIntradayNew(check_completed_index, 0, '7', currentBarData);
                                AppendLog(" Completed ChangeDailyPeriodicityForIntradayNew: " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                                AppendLog(" Processing ReadCurExchData: " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                                ReadDailyData(check_completed_index, 0);
                                AppendLog(" Completed ReadCurExchData: " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                                SetIntradayRowCount(check_completed_index, currentBarData);
                                // Flagged before recursing so the next call skips this scrip and
                                // moves on to the next one still unloaded.
                                StudyRecords[check_completed_index].ScripInfo[0].IDayHistoryRecvd = true;
                                /*Below call for Signal Scanner*/
                                LoadIntradayHistory();
                                // The recursive call has handled the remaining scrips, so the
                                // outer loop ends here.
                                break;
                            }
                        }
                    }
                    else //All Open Orders/Portfolio Companies
                    {
                        // Portfolio studies load their scrips in array order, one per call.
                        for (int i = 0; i < StudyRecords[check_completed_index].ScripInfo.Length; i++)
                        {
                            exch = ' ';
                            code = 0;
                            if (StudyRecords[check_completed_index].ScripInfo[i].IDayHistoryRecvd == false)
                            {
                                AppendLog(" Processing DoIntraDayMetaStockDownload : " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);
                                bool lbShowMessage = ShowIntradayChart(StudyRecords[check_completed_index].ScripInfo[i].CurExch, StudyRecords[check_completed_index].ScripInfo[i].CurCode);
                                AppendLog(" CompleteProcessing DoIntraDayMetaStockDownload : " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);
                                if (StudyRecords[check_completed_index].ScripInfo[0].RollOverModeOn == true)
                                {
                                    exch = StudyRecords[check_completed_index].ScripInfo[i].RollOverExch;
                                    code = StudyRecords[check_completed_index].ScripInfo[i].RollOverCode;
                                }
                                else
                                {
                                    exch = StudyRecords[check_completed_index].ScripInfo[i].CurExch;
                                    code = StudyRecords[check_completed_index].ScripInfo[i].CurCode;
                                }

                                AppendLog(" Processing ExportPlaybackLastRecord : " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);
                                bool lbFileReady = CheckIntradayFile(exch, code, lookbackDays);
                                AppendLog(" Completed ExportPlaybackLastRecord : " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);

                                if (showChartCheckBox.Checked)
                                {
                                    broadcastConverter.ShowEODChartForSignalScanner(StudyRecords[check_completed_index].ScripInfo[0].CurExch, StudyRecords[check_completed_index].ScripInfo[0].CurCode);
                                }
                                // Same stop rule as for a single-scrip study.
                                if ((lbFileReady == false) || ((lbShowMessage == false) && (barsTrimmed == false) && (chkMessage.Checked == true)))
                                {
                                    loop_breaker = true;
                                    break;
                                }
                                CommonTypes.EOD.TEODIntraDayReply[] currentBarData = ReadIntradayFile(exch, code);

                                AppendLog(" Processing ChangeDailyPeriodicityForIntradayNew: " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);
                                ChangeDailyPeriodicityForIntradayNew(check_completed_index, i, '7', currentBarData);
                                AppendLog(" Completed ChangeDailyPeriodicityForIntradayNew: " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);

                                AppendLog(" Processing ReadCurExchData: " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);
                                ReadDailyData(check_completed_index, i);
                                AppendLog(" Completed ReadCurExchData: " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);

                                SetIntradayRowCount(check_completed_index, currentBarData);

                                // Marked as received before recursing, so the recursive pass skips
                                // it. The recursive call has already handled every remaining scrip,
                                // so this pass ends here.
                                StudyRecords[check_completed_index].ScripInfo[i].IDayHistoryRecvd = true;
                                /*Below call for Signal Scanner*/
                                LoadIntradayHistory();
                                loop_breaker = true;
                                break;
                            }
                        }
                        if (loop_breaker)
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// loads end of day history for every study scrip that has not received it yet
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadEodHistory()
        {
            // As with intraday loading, a missing connection only shows the message.
            if (dbConnection == null)
            {
                System.Windows.Forms.MessageBox.Show("Could not connect to Blogger database. Check your connection string and comman file" + Environment.NewLine
                    + "Check entry in strategy_setting.xml," + "Setting section - ClassicServerLocation" +
                    BroadCastConverterObj.StrategySettingPath + "");
            }
            else
            {
                bool loop_breaker = false;
                // Uses the same one-scrip-per-call recursion as LoadIntradayHistory, driven by
                // EODHistoryRecvd; no look-back is read here.
                for (int check_completed_index = 0; check_completed_index < StudyRecords.Length; check_completed_index++)
                {
                    char exch = ' ';
                    int code = 0;

                    if (StudyRecords[check_completed_index].Section == 0)	//ONLY Current Scrip
                    {
                        if (StudyRecords[check_completed_index].ScripInfo[0].EODHistoryRecvd == false)
                        {
                            if (StudyRecords[check_completed_index].ScripInfo[0].RollOverModeOn == true)
                            {
                                exch = StudyRecords[check_completed_index].ScripInfo[0].RollOverExch;
                                code = StudyRecords[check_completed_index].ScripInfo[0].RollOverCode;
                            }
                            else
                            {
                                exch = StudyRecords[check_completed_index].ScripInfo[0].CurExch;
                                code = StudyRecords[check_completed_index].ScripInfo[0].CurCode;
                            }
                            AppendLog(" Processing ExportPlaybackLastRecord : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                            AppendLog(" Completed ExportPlaybackLastRecord : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                            // For a single-scrip study the chart is always requested here, and no
                            // file check is made before the records are read.
                            bool lbShowMessage = broadcastConverter.ShowEODChartForSignalScanner(StudyRecords[check_completed_index].ScripInfo[0].CurExch, StudyRecords[check_completed_index].ScripInfo[0].CurCode);

                            // With chkMessage checked and barsTrimmed false, the pass stops before
                            // anything is loaded.
                            if ((barsTrimmed == false) && (chkMessage.Checked))
                            {
                                loop_breaker = true;
                                break;
                            }
                            else
                            {
                                // End-of-day records are reshaped with periodicity 'D'; daily data
                                // is then read and the daily row count set.
                                CommonTypes.EOD.TEODDataReplyRecord[] currentBarData = LoadEodRecords(exch, code);
                                AppendLog(" Processing ChangeDailyPeriodicityForIntradayNew: " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                                ChangeDailyPeriodicity(check_completed_index, 0, 'D', currentBarData);
                                AppendLog(" Completed ChangeDailyPeriodicityForIntradayNew: " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);

                                AppendLog(" Processing ReadCurExchData : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                                ReadDailyData(check_completed_index, 0);
                                AppendLog(" Completed ReadCurExchData : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);

                                SetDailyRowCount(check_completed_index, currentBarData);

                                // Flagged before the recursive call so that call moves on to later
                                // scrips; the break then ends this pass.
                                StudyRecords[check_completed_index].ScripInfo[0].EODHistoryRecvd = true;
                                /*Below call for Signal Scanner*/
                                LoadEodHistory();
                                break;
                            }
                        }
                    }
                    else //All Open Orders/Portfolio Companies
                    {
                        for (int i = 0; i < StudyRecords[check_completed_index].ScripInfo.Length; i++)
                        {
                            exch = ' ';
                            code = 0;
                            if (StudyRecords[check_completed_index].ScripInfo[i].EODHistoryRecvd == false)
                            {
                                if (StudyRecords[check_completed_index].ScripInfo[0].RollOverModeOn == true)
                                {
                                    exch = StudyRecords[check_completed_index].ScripInfo[i].RollOverExch;
                                    code = StudyRecords[check_completed_index].ScripInfo[i].RollOverCode;
                                }
                                else
                                {
                                    exch = StudyRecords[check_completed_index].ScripInfo[i].CurExch;
                                    code = StudyRecords[check_completed_index].ScripInfo[i].CurCode;
                                }

                                AppendLog(" Processing ExportPlaybackLastRecord : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);
                                // This is the opposite sense to CheckIntradayFile: true here means
                                // the file was stale and a download row was written.
                                bool lbDownloadRequested = CheckEodFile(exch, code);
                                AppendLog(" Completed ExportPlaybackLastRecord : " + StudyRecords[check_completed_index].ScripInfo[0].CurScName);

                                if (showChartCheckBox.Checked)
                                {
                                    broadcastConverter.ShowEODChartForSignalScanner(StudyRecords[check_completed_index].ScripInfo[0].CurExch, StudyRecords[check_completed_index].ScripInfo[0].CurCode);
                                }

                                // Continues only when the file is already current. A scrip whose
                                // download has just been queued stops the loop here.
                                if ((lbDownloadRequested == true) || ((barsTrimmed == false) && (chkMessage.Checked == true)))
                                {
                                    loop_breaker = true;
                                    break;
                                }
                                CommonTypes.EOD.TEODDataReplyRecord[] currentBarData = LoadEodRecords(exch, code);
                                AppendLog(" Processing ChangeDailyPeriodicity : " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);
                                // Passes scrip index i, so the periodicity is
                                // applied to this scrip of the study.
                                ChangeDailyPeriodicity(check_completed_index, i, 'D', currentBarData);
                                AppendLog(" Completed ChangeDailyPeriodicity : " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);
                                AppendLog(" Processing ReadCurExchData : " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);
                                ReadDailyData(check_completed_index, i);
                                AppendLog(" Completed ReadCurExchData : " + StudyRecords[check_completed_index].ScripInfo[i].CurScName);
                                SetDailyRowCount(check_completed_index, currentBarData);
                                StudyRecords[check_completed_index].ScripInfo[i].EODHistoryRecvd = true;
                                /*Below call for Signal Scanner*/
                                LoadEodHistory();
                                // The recursive call has covered the remaining scrips, so both
                                // loops end.
                                loop_breaker = true;
                                break;
                            }
                        }
                        if (loop_breaker)
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// shows the intraday chart of the scrip through the broadcast converter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ShowIntradayChart(char exch, int code)
        {
            // Its result becomes lbShowMessage in LoadIntradayHistory.
            return broadcastConverter.ShowChartForSignalScanner(exch, code);
        }

        /// <summary>
        /// shows the end of day chart of the scrip through the broadcast converter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ShowEODChartForSignalScanner(char exch, int code)
        {
            // Passes the converter's result back unchanged.
            return broadcastConverter.ShowEODChartForSignalScanner(exch, code);
        }

        /// <summary>
        /// checks the last record of the local intraday file and queues a download request when it is not up to date
        /// </summary>
        /// <returns>true when the file is up to date</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckIntradayFile(char exch, int code, int playBackRecCnt)
        {
            //Check every time from file as the file may have been appended by EOD_Service
            FileStream l_lastExistIDayFileStream = new FileStream(IntellectExtensions.MakeIntradayFileName(exch, code), FileMode.OpenOrCreate, FileAccess.ReadWrite);
            // OpenOrCreate creates an empty file for a scrip never stored, which leaves this date
            // at 0.
            int l_lastExistIDayDate = 0;
            if (l_lastExistIDayFileStream.Length > 0)
            {
                // Records are fixed-size, so the last one starts at Length minus the marshalled
                // record size.
                Byte[] bytes = new Byte[Marshal.SizeOf(typeof(TEODIntraDayReply))];
                l_lastExistIDayFileStream.Position = l_lastExistIDayFileStream.Length - Marshal.SizeOf(typeof(TEODIntraDayReply));
                l_lastExistIDayFileStream.Read(bytes, 0, bytes.Length);
                // ToStructure turns the bytes into a TEODIntraDayReply, of which only TradeDate is
                // used.
                l_lastExistIDayDate = bytes.ToStructure<TEODIntraDayReply>().TradeDate;
            }
            // The handle is closed before any comparison or request, so the file is not held open
            // while a download is queued.
            l_lastExistIDayFileStream.Close();

            DateTime lTempDate = l_lastExistIDayDate.ToDateTime();
            // ToOADate gives days since the OLE base date with the time as a fraction, and
            // truncating keeps the whole day. For example, a last bar at 15:30 on day 45000 gives
            // 45000.646, which is stored as 45000.
            int l_lastRecordDate = Convert.ToInt32(Math.Truncate(lTempDate.ToOADate()));
            // The key identifies the scrip in AwaitedIntraday, the set of intraday downloads
            // already requested.
            Tuple<char, int> key = new Tuple<char, int>(exch, code);
            // The file counts as current when its last day equals EODLastDataDate, or when it has
            // a positive day and no positive EODLastDataDate is known.
            if ((l_lastRecordDate == broadcastConverter.EODLastDataDate) || ((l_lastRecordDate > 0) && (broadcastConverter.EODLastDataDate <= 0)))
            {
                // Clearing the key lets a later stale check request a fresh download.
                AwaitedIntraday.Remove(key);
                return true;
            }
            else
            {
                // The chart server is asked for the bars once (the hub appends them to the file);
                // its reply reaches ProcessIQSData, which goes on with the load.
                if (!AwaitedIntraday.Contains(key))
                {
                    AwaitedIntraday.Add(key);
                    broadcastConverter.Show7DIntradayForSignalScanner(exch, code, playBackRecCnt);
                }
                // Unlike the request above, the log line and the database row are written on every
                // stale check, whether or not a download is pending.
                string lineToLog = "ExportPlaybackLastRecord : " + exch + " , " + code + " , " + l_lastExistIDayDate;
                IntellectExtensions.Log(lineToLog);
                // Single quotes in the user name are doubled for the SQL string literal, and a
                // null user becomes empty; a negative stored date is written as 0.
                dbConnection.Consume("INSERT INTO download_metastock_end_record(user_name, exchange, script_code, tradedate) " +
                "VALUES('" + (broadcastConverter.LoggedinUser ?? string.Empty).Replace("'", "''") + "','" + exch + "'," + IntellectExtensions.Swap(code) + "," + Math.Max(0, l_lastExistIDayDate) + ")", exch, code);
                return false;
            }
        }

        /// <summary>
        /// checks the last record of the local end of day file and queues a download request when it is not up to date
        /// </summary>
        /// <returns>true when a download was requested</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckEodFile(char exch, int code)
        {
            //Check every time from file as the file may have been appended by EOD_Service
            FileStream l_lastExistIDayFileStream = new FileStream(IntellectExtensions.MakeEODFileName(exch, code), FileMode.OpenOrCreate, FileAccess.ReadWrite);
            // Reads the last record the same way as CheckIntradayFile, here as a
            // TEODDataReplyRecord from the end-of-day file.
            int l_lastExistIDayDate = 0;
            if (l_lastExistIDayFileStream.Length > 0)
            {
                Byte[] bytes = new Byte[Marshal.SizeOf(typeof(TEODDataReplyRecord))];
                l_lastExistIDayFileStream.Position = l_lastExistIDayFileStream.Length - Marshal.SizeOf(typeof(TEODDataReplyRecord));
                l_lastExistIDayFileStream.Read(bytes, 0, bytes.Length);
                l_lastExistIDayDate = bytes.ToStructure<TEODDataReplyRecord>().TradeDate;
            }
            l_lastExistIDayFileStream.Close();

            // The stored date is decoded as a daily bar date with ToBarDate('D') before the same
            // whole-day truncation.
            DateTime lTempDate = l_lastExistIDayDate.ToBarDate('D');
            int l_lastRecordDate = Convert.ToInt32(Math.Truncate(lTempDate.ToOADate()));
            // Applies the same currency test as for intraday; a current file needs no request and
            // returns false.
            if ((l_lastRecordDate == broadcastConverter.EODLastDataDate) || ((l_lastRecordDate > 0) && (broadcastConverter.EODLastDataDate <= 0)))
            {
                return false;
            }
            else
            {
                // No pending set is kept here, so each stale check logs and writes a row.
                string lineToLog = "ExportPlaybackLastEODRecord : " + exch + " , " + code + " , " + l_lastExistIDayDate;
                IntellectExtensions.Log(lineToLog);
                dbConnection.Consume("INSERT INTO download_metastock_end_record(user_name, exchange, script_code, tradedate) " +
                    "VALUES('" + (broadcastConverter.LoggedinUser ?? string.Empty).Replace("'", "''") + "','" + exch + "'," + IntellectExtensions.Swap(code) + "," + Math.Max(0, l_lastExistIDayDate) + ")", exch, code);
            }

            // This is reached only after the row is written, and it tells LoadEodHistory to stop.
            return true;
        }
        #endregion
    }
}
