/*
 * Exports loaded chart data, and bars rebuilt from received trades, to text files, and loads study
 * files picked in a file dialog into the strategy grid. The study export walks every entry of
 * StudyRecords and writes each first scrip's bar array as comma-separated OHLC and volume rows,
 * one file per scrip. The trade export reads per-exchange session windows from Timefile.txt beside
 * the executable. For each grid row marked Run, it folds that scrip's history trades and then its
 * live trades into bars keyed by GetBarIndex, and writes all scrips' bars to one dated file. The
 * study loader drops picked files of the wrong strategy type or already in the grid, passes the
 * rest to LoadStudyFile and then rebuilds the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;

namespace HelperUtility
{

    public partial class StrategyForm : DockContent
    {

        private void OnExportStudiesClick(object sender, EventArgs e)
        {
            // Cancelling returns before any button highlight or file write.
            if (MessageBox.Show("Do you want to Export loaded data?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            HighlightButton(exportStudiesButton);

            // Each record gets its own file; records whose first scrip has no bar array are
            // skipped inside ExportScripCsv without a file.
            for (int BIdx = 0; BIdx < this.StudyRecords.Length; BIdx++ )
                ExportScripCsv(BIdx);

            MessageBox.Show("Data Loaded Successfully", "Export");


          AppendLog("Loaded data exported");
        }
        /// <summary>
        /// Writes one record's bars as a header plus one comma-separated row per bar. Only
        /// ScripInfo[0] is read, so further scrips of the record are not exported.
        /// </summary>
        private void ExportScripCsv(int BIdx)
        {
            if (StudyRecords[BIdx].ScripInfo[0].DataArray == null) return;

            // Each column is projected into its own array in the same order, so index i in every
            // array refers to the same bar.
            float[] DopCng_ext = StudyRecords[BIdx].ScripInfo[0].DataArray.AsEnumerable().Select(relRecord => relRecord.Close).ToArray();
            float[] HL = StudyRecords[BIdx].ScripInfo[0].DataArray.AsEnumerable().Select(relRecord => relRecord.High).ToArray();
            float[] LOW = StudyRecords[BIdx].ScripInfo[0].DataArray.AsEnumerable().Select(relRecord => relRecord.Low).ToArray();
            float[] OP = StudyRecords[BIdx].ScripInfo[0].DataArray.AsEnumerable().Select(relRecord => relRecord.Open).ToArray();

            int[] DopTime_ext = StudyRecords[BIdx].ScripInfo[0].DataArray.AsEnumerable().Select(relRecord => relRecord.TradeDate).ToArray();
            long[] Vol = StudyRecords[BIdx].ScripInfo[0].DataArray.AsEnumerable().Select(relRecord => relRecord.Qty).ToArray();

            List<string> csv = new List<string>();
            csv.Add("DateTime" + "," + "Open" + "," + "High" + "," + "Low" + "," + "Close" + "," + "Volume");
            // The radio choice decides how the integer TradeDate becomes text: unchecked converts
            // it through ToBarDate with the record's chart period and keeps the time, and checked
            // reads it as an OLE Automation date and keeps only the day.
            if (UseOaDatesRadio.Checked==false)
            {
                for (int i = 0; i < DopTime_ext.Length; i++)
                {
                    // Prices are written with two decimals and volume as a plain integer.
                    csv.Add(DopTime_ext[i].ToBarDate(StudyRecords[BIdx].ChartPeriod).ToString("yyyy-MM-dd HH:mm:ss") + "," + OP[i].ToString("0.00") + "," + HL[i].ToString("0.00") + "," + LOW[i].ToString("0.00") + "," + DopCng_ext[i].ToString("0.00") + "," + Vol[i].ToString());
                }
            }
            else
            {
                for (int i = 0; i < DopTime_ext.Length; i++)
                {
                    // FromOADate on a whole number gives midnight of that day, which is why only
                    // the date part is formatted here.
                    csv.Add(DateTime.FromOADate(DopTime_ext[i]).ToString("yyyy-MM-dd") + "," + OP[i].ToString("0.00") + "," + HL[i].ToString("0.00") + "," + LOW[i].ToString("0.00") + "," + DopCng_ext[i].ToString("0.00") + "," + Vol[i].ToString());
                }
            }

            // The name is ExportFilePath joined directly to the scrip name, an underscore, today's
            // date as dd-MM-yyyy and .txt. WriteAllLines replaces a file already written under
            // that name the same day.
            File.WriteAllLines(BroadCastConverterObj.ExportFilePath + StudyRecords[BIdx].ScripInfo[0].CurScName + "_" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt", csv);

        }



        /// <summary>
        /// Rebuilds bars from received trades for every scrip marked Run, keeping only trades
        /// inside its exchange's session window, and writes them all to one file.
        /// </summary>
        private void OnExportTradesClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Please ensure file time is only for all the script, Do you want to Export loaded data?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            HighlightButton(exportTradesButton);
            string path = Application.StartupPath + @"\" + "Timefile.txt";
            Dictionary<int, List<TimeSpan>> TimeFilter = new Dictionary<int, List<TimeSpan>>();
            // Without the time file, nothing is exported and no file is written.
            if (File.Exists(path) == false)
            {
                MessageBox.Show("Time file not exits , Please check the time file path or contact helpdesk", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                List<TimeSpan> timeSpans;
                TimeSpan TimeStart;

                // Each line is read as: field 1 the exchange key, field 2 the session start, field
                // 3 the session end. A time that fails to parse stays TimeSpan.Zero. A line with
                // fewer than four fields throws, and so does a key repeated on a second line,
                // because Dictionary.Add rejects duplicates.
                string[] details = File.ReadAllLines(path);
                foreach (string info in details)
                {
                    timeSpans = new List<TimeSpan>();
                    string[] myFile = info.Split(',');
                    TimeSpan.TryParse(myFile[2], out TimeStart);
                    timeSpans.Add(TimeStart);
                    TimeSpan.TryParse(myFile[3], out TimeStart);
                    timeSpans.Add(TimeStart);
                    TimeFilter.Add(Convert.ToInt32(myFile[1]), timeSpans);
                }
            }

            // Index of the last bar filled in mySaveDataDB; -1 means no bar yet.
            int ToIdx = -1;
            uint qtyPerTrade;
            // The day's volume so far: history quantities are each trade's, live ones the day's
            // cumulative volume, so a live trade adds only its rise over this.
            uint cumQty;

            // Collects the output lines of all scrips, written once at the end.
            List<string> abc = new List<string>();

            for (int BIdx = 0; BIdx < this.StudyRecords.Length; BIdx++)
            {
                

                // Reads the Run cell of the grid row at the same index as the study record.
                if (Convert.ToBoolean(strategyGrid.Rows[BIdx].Cells["Run"].Value) == true && StudyRecords[BIdx].ScripInfo != null)
                {
                    // Bar index, volume baseline and bar array start fresh for each scrip.
                    ToIdx = -1;
                    // Bar index of the bar being filled. It is shared by the history and live
                    // loops, so a first live trade falling in the same bar as the last history
                    // trade extends that bar instead of opening a new one.
                    int ToOHLCIdx = -1;
                    qtyPerTrade = 0;
                    cumQty = 0;
                    SaveDataforDB[] mySaveDataDB = new SaveDataforDB[0];
                    List<TimeSpan> timeSpans = new List<TimeSpan>();

                    int ToDateTime = -1;
                    // ExPos and ScPos index ExchData and ScripData; ExPos is also the key looked
                    // up in the time file.
                    int Exp_ex = StudyRecords[BIdx].ScripInfo[0].ExPos;
                    int Scr_ex = StudyRecords[BIdx].ScripInfo[0].ScPos;

                    // Looks up the session window for this scrip's exchange from the time file. A
                    // scrip whose exchange has no session there has no trade inside one, and
                    // nothing is added for it.
                    if (!TimeFilter.TryGetValue(Exp_ex, out timeSpans))
                        continue;

                    // Sized to all history records (a count, -1 for none) plus all live trades
                    // (TradeArrayUpto is the last one's index). Each bar takes at least one trade,
                    // so ToIdx can never pass the end of this array.
                    Array.Resize(ref mySaveDataDB, Math.Max(broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryRecCnt, 0) + broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArrayUpto + 1);
                    // History is used only when a count exists and all of it has arrived (count
                    // equals last received index plus one); otherwise only live trades are turned
                    // into bars.
                    if (broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryRecCnt > -1 && broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryRecCnt == broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryRcvdUptoCnt + 1)
                    {                        

                        for (int i = 0; i < broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryRecCnt; i++)
                        {
                            // Summed before the window test, so trades outside the session still
                            // count toward the day's total that live quantities are compared with.
                            // For example, history quantities 100 and 50 leave cumQty at 150.
                            cumQty += broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Qty;

                            // The window is inclusive at both ends: trades exactly at the start or
                            // end time are kept.
                            if (broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].DtTm.ToDateTime().TimeOfDay >= timeSpans[0])
                            {
                                if (broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].DtTm.ToDateTime().TimeOfDay <= timeSpans[1])
                                {
                                    // Trades for which GetBarIndex (called with 60 and the
                                    // exchange) returns the same value go into the same bar.
                                    ToDateTime = GetBarIndex(broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].DtTm, 60, StudyRecords[BIdx].ScripInfo[0].CurExch);

                                    // A new row opens whenever the index differs from the previous
                                    // kept trade's. Trades are handled in array order, so an index
                                    // that returns after a different one opens a second row rather
                                    // than reopening the first.
                                    if (ToDateTime != ToOHLCIdx)
                                    {
                                        ToOHLCIdx = ToDateTime;
                                        ToIdx = ToIdx + 1;
                                        mySaveDataDB[ToIdx].Exch = StudyRecords[BIdx].ScripInfo[0].CurExch;
                                        mySaveDataDB[ToIdx].ScripCode = StudyRecords[BIdx].ScripInfo[0].CurCode;
                                        mySaveDataDB[ToIdx].Date = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].DtTm;
                                        mySaveDataDB[ToIdx].Open = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Rate;
                                        mySaveDataDB[ToIdx].High = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Rate;
                                        mySaveDataDB[ToIdx].Low = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Rate;
                                        mySaveDataDB[ToIdx].Close = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Rate;
                                        mySaveDataDB[ToIdx].Qty = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Qty;
                                        qtyPerTrade = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Qty;
                                    }
                                    else
                                    {
                                        // Date is overwritten by every trade in the bar, so each
                                        // row carries the time of its last trade, not its first.
                                        mySaveDataDB[ToIdx].Date = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].DtTm;
                                        if (mySaveDataDB[ToIdx].High < broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Rate)
                                        {
                                            mySaveDataDB[ToIdx].High = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Rate;                                           
                                        }
                                        if (mySaveDataDB[ToIdx].Low > broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Rate)
                                        {
                                            mySaveDataDB[ToIdx].Low = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Rate;
                                        }
                                        mySaveDataDB[ToIdx].Close = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Rate;
                                        qtyPerTrade = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].HistoryTrades[i].Qty;
                                        // A bar's volume is the sum of its history trades' own
                                        // quantities.
                                        mySaveDataDB[ToIdx].Qty = qtyPerTrade + mySaveDataDB[ToIdx].Qty;


                                    }
                                }
                            }
                        }
                    }

                    // Live trades are handled after history, up to and including index
                    // TradeArrayUpto.
                    for (int i = 0; i <= broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArrayUpto; i++)
                    {
                        // Only the rise above the day's volume so far counts. With cumQty 150, a
                        // live quantity of 180 gives 30 and a later reading of 170 gives 0.
                        qtyPerTrade = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Qty > cumQty ? broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Qty - cumQty : 0;
                        // Keeping the larger value stops a lower reading from lowering the
                        // baseline, so later rises are not counted twice.
                        cumQty = Math.Max(cumQty, broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Qty);
                        if (broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].DtTm.ToDateTime().TimeOfDay >= timeSpans[0])
                        {
                            if (broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].DtTm.ToDateTime().TimeOfDay <= timeSpans[1])
                            {
                                ToDateTime = GetBarIndex(broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].DtTm, 60, StudyRecords[BIdx].ScripInfo[0].CurExch);

                                if (ToDateTime != ToOHLCIdx)
                                {
                                    ToOHLCIdx = ToDateTime;
                                    ToIdx = ToIdx + 1;
                                    mySaveDataDB[ToIdx].Exch = StudyRecords[BIdx].ScripInfo[0].CurExch;
                                    mySaveDataDB[ToIdx].ScripCode = StudyRecords[BIdx].ScripInfo[0].CurCode;
                                    mySaveDataDB[ToIdx].Date = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].DtTm;
                                    mySaveDataDB[ToIdx].Open = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Rate;
                                    mySaveDataDB[ToIdx].High = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Rate;
                                    mySaveDataDB[ToIdx].Low = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Rate;
                                    mySaveDataDB[ToIdx].Close = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Rate;
                                    // A new bar's volume starts from this trade's rise over the
                                    // previous day total.
                                    mySaveDataDB[ToIdx].Qty = qtyPerTrade;
                                }
                                else
                                {
                                    mySaveDataDB[ToIdx].Date = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].DtTm;
                                    if (mySaveDataDB[ToIdx].High < broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Rate)
                                    {
                                        mySaveDataDB[ToIdx].High = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Rate;
                                    }
                                    if (mySaveDataDB[ToIdx].Low > broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Rate)
                                    {
                                        mySaveDataDB[ToIdx].Low = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Rate;
                                    }
                                    mySaveDataDB[ToIdx].Close = broadcastConverter.ExchData[Exp_ex].ScripData[Scr_ex].TradeArray[i].Rate;
                                    mySaveDataDB[ToIdx].Qty = qtyPerTrade + mySaveDataDB[ToIdx].Qty;


                                }
                            }

                        }
                    }

                    // Rows 0 through ToIdx are the bars filled; a scrip with no trade in its
                    // window adds nothing.
                    for (int i = 0; i <= ToIdx; i++)
                    {
                        // Row layout: exchange, scrip code, last trade time, open, high, low,
                        // close, volume. Prices use default formatting, not the two decimals of
                        // the study export.
                        abc.Add(mySaveDataDB[i].Exch.ToString() + "," + mySaveDataDB[i].ScripCode.ToString() + "," + (mySaveDataDB[i].Date.ToDateTime()).ToString("yyyy-MM-dd HH:mm:ss") + "," + mySaveDataDB[i].Open.ToString() + "," + mySaveDataDB[i].High.ToString() + "," + mySaveDataDB[i].Low.ToString() + "," + mySaveDataDB[i].Close.ToString() + "," + mySaveDataDB[i].Qty.ToString());


                    }
                }
            }


            // One file for all scrips, named with today's date and replaced if already written
            // that day. It is written even when no scrip added a row.
            File.WriteAllLines(BroadCastConverterObj.ExportFilePath + @"\" + "Data_for_" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt", abc);
            MessageBox.Show("Data Loaded Successfully", "Export");
        }

        /// <summary>
        /// Loads study files chosen in the file dialog for the strategy type selected in
        /// cb_strtgytype, then refreshes the grid.
        /// </summary>
        private void OnLoadStudiesClick(object sender, EventArgs e)
        {
            // Without a selected strategy type, nothing is cleared or loaded.
            if (cb_strtgytype.SelectedIndex == -1)
            {
                MessageBox.Show("Please select strategy type", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Cleared before the dialog opens, so it stays empty even if the dialog is cancelled.
            StudiesLoadedTable.Rows.Clear();

            fileDialog.InitialDirectory = BroadCastConverterObj.ScanPath;
            fileDialog.Filter = "Scrip Files,Intra Day Files (*.steX, *.steXmin*)|*.stkD;*.steX;*.steXmin*;|All Studies (*.MetaStudy)|*.MetaStudy|Studies|*.Study|Chart files (*.cht)|*.cht";
            fileDialog.Title = "Scan Scrips";

            // Instruction text is preset in the file name box of the dialog.
            fileDialog.FileName = "Daily  *.stkD,EOD *.steX, IntraDay - Select any one file / IntraDay - to load all Make sure * replaced by time frame";


            int ScriptReplCounter = 0;


            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                HighlightButton(flushCacheButton);

                foreach (string s in fileDialog.FileNames)
                {
                    bool flag = true;

                    // Keeps the last path segment and splits it on underscores and dots, so
                    // Pair_INFY.cht gives Pair, INFY and cht.
                    string[] bb23 = s.Split('\\', '/');
                    bb23 = bb23[bb23.Length - 1].Split('_', '.');

                    // The file name begins with the strategy type chosen in the combo
                    // (Pair_RELIANCE.cht), the name LoadStudyFile reads the type from. A mismatch
                    // shows a warning for that file and skips it, while the remaining files are
                    // still processed.
                    if (bb23[0].GetStrategyCode() != cb_strtgytype.Text.GetStrategyCode())
                    {
                        flag = false;
                        MessageBox.Show("Please select proper scip for " + cb_strtgytype.Text + " Charts", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // A file whose first name part matches column 1 and second part matches column
                    // 4 of any grid row is already loaded. It is skipped and counted, even if the
                    // type check has already rejected it.
                    for (int i = 0; i < strategyGrid.RowCount; i++)
                    {
                        if (bb23[0] == strategyGrid[1, i].Value.ToString() && bb23[1] == strategyGrid[4, i].Value.ToString())
                        {
                            flag = false;
                            ScriptReplCounter++;

                            break;
                        }
                    }

                    // Only files passing both checks are loaded, each with 0 as the second
                    // argument.
                    if (flag)
                        LoadStudyFile(s, 0);

                }
                // The grid is rebuilt once after all files are handled.
                LoadStrategyGrid();

                if (ScriptReplCounter > 0)
                {
                    MessageBox.Show(ScriptReplCounter.ToString() + " Studies was already existed ", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }


                // The count is of every selected file, including those skipped above.
                int count = fileDialog.FileNames.Count();
                MessageBox.Show(count.ToString() + " Studies Loaded", "Scrip Loaded", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

    }
}
