/*
 * Builds and restores the chart form's signal lists, intraday bars and saved drawing tools. The
 * signal methods fill combo boxes with entries of the form "index-description
 * [Buy/Long|Sell/Short]" from assigned studies whose UID falls in a fixed range. IntraDayReverse
 * folds historical and live trades for the current scrip into OHLC bars in DataArray. Drawing
 * tools are written as fixed-size marshalled records, back to back with no header, and read back
 * in whole-record steps. Each load path then rebuilds Lines in pixel space from each visible
 * tool's stored date and value anchors.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace HelperUtility
{
    internal partial class FrmChartNew : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region Methods

        /// <summary>
        /// Writes 1f into the bar slot of the given subgraph of study ctblIndex; every OutputType
        /// branch, including the fallback, stores the same value.
        /// </summary>
        private void SetSignalValue(int ctblIndex, int subgraphIndex, int barIndex)
        {
            if (Studies[ctblIndex].OutputType == 1 || Studies[ctblIndex].OutputType == 5)
                StudyArrRec[ctblIndex].StudyArr2[subgraphIndex].Data[barIndex] = 1f;
            else if (Studies[ctblIndex].OutputType == 2 || Studies[ctblIndex].OutputType == 6)
                StudyArrRec[ctblIndex].StudyArr2[subgraphIndex].Data[barIndex] = 1f;
            else if (Studies[ctblIndex].OutputType == 3 || Studies[ctblIndex].OutputType == 7)
                StudyArrRec[ctblIndex].StudyArr2[subgraphIndex].Data[barIndex] = 1f;
            else if (Studies[ctblIndex].OutputType == 4 || Studies[ctblIndex].OutputType == 8)
                StudyArrRec[ctblIndex].StudyArr2[subgraphIndex].Data[barIndex] = 1f;
            else
                StudyArrRec[ctblIndex].StudyArr2[subgraphIndex].Data[barIndex] = 1f;
        }

        /// <summary>
        /// Lists signal-producing studies in c, filtered by direction: BorS 3 means both, 1
        /// buy/long only, 0 sell/short only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBuySellSignals(ComboBox c, int BorS) {
            // The box is emptied first, so the list always reflects only the current studies.
            c.Items.Clear();
            try {
                String initialPart;
                String SetPart;
                // Scanning starts at study index 2, so slots 0 and 1 are never offered.
                for (int index = 2; index < Studies.Length; index++)
                {
                    try
                    {
                        if (!Studies[index].isAssigned)
                            continue;
                        // The study currently selected is skipped so it cannot be offered as a
                        // signal source for itself.
                        if (CurrSelectedStudy == index)
                            continue;
                        initialPart = MakeStudyDesc(index);
                        // Only UIDs from 28001 to 29999 count as signal studies; see
                        // IsSignalCategory.
                        if (IsSignalCategory(Studies[index].UID))
                        {
                            for (int subIndex = 0; subIndex < StudyArrRec[index].EndPos; subIndex++)
                            {
                                SetPart = Selection.MakeStudyDescSub(index, subIndex, initialPart);

                                // A null sub-description means this subgraph is not listed.
                                if (SetPart != null)
                                {
                                    // With two outputs the study carries both directions, so the
                                    // BorS filter alone decides which entries appear.
                                    if (StudyArrRec[index].EndPos == 2)
                                    {//both for long n short
                                        if (BorS == 3)
                                        {//all
                                            c.Items.Add(index.ToString() + @"-" + SetPart+ " Buy/Long");
                                            c.Items.Add(index.ToString() + @"-" + SetPart+ " Sell/Short");
                                        }
                                        else if (BorS == 1)
                                        {//buy/long
                                            c.Items.Add(index.ToString() + @"-" + SetPart+ " Buy/Long");
                                        }
                                        else if (BorS == 0)
                                        {//sell/short
                                            c.Items.Add(index.ToString() + @"-" + SetPart+ " Sell/Short");
                                        }
                                    }
                                    else if (StudyArrRec[index].EndPos == 1) {
                                        // With one output, Input10 fixes the study's direction: 0
                                        // gives both entries but only when BorS is 3, 1 gives a
                                        // buy entry only when BorS is 1, and 2 gives a sell entry
                                        // only when BorS is 0. For example Input10 = 0 with BorS =
                                        // 1 adds nothing.
                                        if (Studies[index].InputRec.Input10 == 0 && BorS == 3)
                                        {
                                            c.Items.Add(index.ToString() + @"-" + SetPart+ " Buy/Long");
                                            c.Items.Add(index.ToString() + @"-" + SetPart+ " Sell/Short");
                                        }
                                        else if (Studies[index].InputRec.Input10 == 1 && BorS == 1)
                                        {
                                            c.Items.Add(index.ToString() + @"-" + SetPart+ " Buy/Long");
                                        }
                                        else if (Studies[index].InputRec.Input10 == 2 && BorS == 0)
                                        {
                                            c.Items.Add(index.ToString() + @"-" + SetPart+ " Sell/Short");
                                        }
                                    }
                                }
                            }

                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
            catch (Exception e) {
                e.Log();
            }
        }
        /// <summary>
        /// Appends one entry per assigned condition study (UID 13001 to 13999) as
        /// "index-description"; c is not cleared here, so the caller must empty it first to avoid
        /// duplicates, and the selected study is not skipped.
        /// </summary>
        public void GetConditionsSignals(ComboBox c)
        {
            try
            {
                String initialPart;
                for (int index = 2; index < Studies.Length; index++)
                {
                    // A failure on one study is swallowed so the remaining studies are still
                    // listed; only failures outside the loop are logged.
                    try
                    {
                        if (!Studies[index].isAssigned)
                            continue;
                        initialPart = MakeStudyDesc(index);

                        if (IsSignalCondition(Studies[index].UID))
                        {
                            c.Items.Add(index.ToString() + @"-" + initialPart);
                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
            catch (Exception e) {
                e.Log();
            }
        }

        /// <summary>
        /// Both bounds are exclusive: 28000 and 30000 return false, 28001 and 29999 return true.
        /// </summary>
        public bool IsSignalCategory(int Num)
        {
            if (Num > 28000 && Num < 30000)
                return true;
            return false;
        }
        /// <summary>
        /// Exclusive bounds again: 13001 through 13999 return true.
        /// </summary>
        public bool IsSignalCondition(int Num)
        {
            if (Num > 13000 && Num < 14000)
                return true;
            return false;
        }
        /// <summary>
        /// Appends bars built from trades to DataArray, starting after bar FNextRHSBarTick, then
        /// reverses the whole array so the last-built bar comes first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void IntraDayReverse()
        {
            int LHS = 0;
            LHS = -1;
            int tradeBarHHMM = 0;
            int tradeBarHH = 0;
            cumulativeQty = 0;
            // LHS is the index of the last bar written; each new bar increments it before use.
            LHS = FNextRHSBarTick;

            // Runs only when history is complete, that is when HistoryRecCnt equals
            // HistoryRcvdUptoCnt + 1; otherwise DataArray and the counters other than
            // cumulativeQty are left unchanged.
            if (exchangeData[this.FExchPos].ScripData[FScripPos].HistoryRecCnt > -1 && exchangeData[this.FExchPos].ScripData[FScripPos].HistoryRecCnt == exchangeData[this.FExchPos].ScripData[FScripPos].HistoryRcvdUptoCnt + 1)
            {
                uint VolAmt;
                for (int i1 = 0; i1 < exchangeData[this.FExchPos].ScripData[FScripPos].HistoryRecCnt; ++i1)
                {
                    // Trades outside market hours are dropped and contribute neither price nor
                    // volume.
                    if (IsBeforeMarketOpen(exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].DtTm) || IsAfterMarketClose(exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].DtTm))
                        continue;
                    // Trades whose DtTm gives the same quotient when divided by 60 share a bar:
                    // DtTm 3600 and 3659 both give 60 and merge, while 3660 gives 61 and starts a
                    // new bar.
                    tradeBarHH = (int)exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].DtTm / (int)60;
                    if (tradeBarHH != tradeBarHHMM)
                    {
                        tradeBarHHMM = (int)tradeBarHH;
                        LHS = LHS + 1;
                        // The array grows by one element per new bar, so DataArray.Length tracks
                        // the number of bars created.
                        Array.Resize(ref DataArray, DataArray.Length + 1);
                        DataArray[LHS].TradeDate = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].DtTm;
                        DataArray[LHS].Open = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Rate;
                        DataArray[LHS].High = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Rate;
                        DataArray[LHS].Low = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Rate;
                        DataArray[LHS].Close = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Rate;
                        DataArray[LHS].Qty = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Qty;
                        // Historical trade quantities are per-trade, so they are added directly to
                        // the bar and to the running cumulativeQty.
                        VolAmt = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Qty;
                    }
                    else
                    {
                        // TradeDate is overwritten with each merged trade, so a bar carries the
                        // time of its last trade, while Open stays at its first trade's rate.
                        DataArray[LHS].TradeDate = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].DtTm;
                        if (DataArray[LHS].High < exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Rate)
                        {
                            DataArray[LHS].High = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Rate;
                        }
                        if (DataArray[LHS].Low > exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Rate)
                        {
                            DataArray[LHS].Low = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Rate;
                        }
                        DataArray[LHS].Close = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Rate;
                        VolAmt = exchangeData[this.FExchPos].ScripData[FScripPos].HistoryTrades[i1].Qty;
                        DataArray[LHS].Qty = VolAmt + DataArray[LHS].Qty;
                    }
                    cumulativeQty = cumulativeQty + VolAmt;
                }
                // The live TradeArray continues the same bar grouping, so a minute that began in
                // history keeps accumulating here.
                for (int i1 = 0; i1 < exchangeData[this.FExchPos].ScripData[FScripPos].TradeArrayUpto; ++i1)
                {
                    if (IsBeforeMarketOpen(exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].DtTm) || IsAfterMarketClose(exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].DtTm))
                        continue;
                    tradeBarHH = (int)exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].DtTm / (int)60;
                    if (tradeBarHH != tradeBarHHMM)
                    {
                        tradeBarHHMM = (int)tradeBarHH;
                        LHS = LHS + 1;
                        Array.Resize(ref DataArray, DataArray.Length + 1);
                        DataArray[LHS].TradeDate = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].DtTm;
                        DataArray[LHS].Open = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Rate;
                        DataArray[LHS].High = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Rate;
                        DataArray[LHS].Low = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Rate;
                        DataArray[LHS].Close = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Rate;
                        // Live quantities are read as running totals, so a trade's volume is its
                        // Qty minus the previous total: with 500 traded in history and a live Qty
                        // of 520, this bar gets 20.
                        VolAmt = (exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Qty) - cumulativeQty;
                        DataArray[LHS].Qty = VolAmt;
                    }
                    else
                    {
                        DataArray[LHS].TradeDate = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].DtTm;
                        if (DataArray[LHS].High < exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Rate)
                        {
                            DataArray[LHS].High = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Rate;
                        }
                        if (DataArray[LHS].Low > exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Rate)
                        {
                            DataArray[LHS].Low = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Rate;
                        }
                        DataArray[LHS].Close = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Rate;
                        VolAmt = (exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Qty) - cumulativeQty;
                        DataArray[LHS].Qty = VolAmt + DataArray[LHS].Qty;
                    }
                    // The total is replaced rather than added to, matching the running-total
                    // reading of TradeArray quantities.
                    cumulativeQty = exchangeData[this.FExchPos].ScripData[FScripPos].TradeArray[i1].Qty;
                }
                // Reversal puts the last-built bar at index 0; code indexing DataArray afterwards
                // depends on this order.
                DataArray = DataArray.AsEnumerable<ChartRecord>().Reverse().ToArray();

                // The bar count includes FMaxRHSBarTick extra slots beyond the last real bar
                // index.
                DataBarCnt = LHS + (int)FMaxRHSBarTick;
                FNextRHSBarTick = LHS;
            }
        }

        /// <summary>
        /// Shows the study-data window titled with this chart's name and filled using the
        /// exchange's price precision, or raises it if it is already open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStudyDataClick(object sender, EventArgs e)
        {
            try
            {
                studydata.Text = FName;
                studydata.ShowStudyData(exchangeData[FExchPos].Precision);
                if (!studydata.Visible)
                    studydata.Show();
                else
                    studydata.BringToFront();
            }
            catch (Exception E)
            {
                E.Log();
            }
        }

        /// <summary>
        /// Writes every visible drawing tool to a user-chosen file in the layout LoadToolsFromFile
        /// reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveToolsToFile()
        {
            SaveFileDialog sv = new SaveFileDialog();

            sv.InitialDirectory = Application.StartupPath;
            sv.Title = "Save Graphs In File";
            // Both filter choices produce the same binary content; the extension only changes the
            // file name.
            sv.Filter = "Gfu File(*.gfu)|*.gfu|Txt File(*.txt)|*.txt";
            if (sv.ShowDialog() != DialogResult.OK)
                return;
            // FileMode.Create truncates an existing file, so stale records from an earlier save
            // cannot remain.
            FileStream toolsFileStream = new FileStream(sv.FileName, FileMode.Create, FileAccess.Write);
            for (int i = 0; i < ToolsArray.Length; i++)
            {
                // Each tool is written as exactly Marshal.SizeOf bytes with no separator, so the
                // file length is always a multiple of the record size.
                if (ToolsArray[i].isVisible)
                    toolsFileStream.Write(ToolsArray[i].ToByteArray (), 0, Marshal.SizeOf (ToolsArray[i]));
            }
            toolsFileStream.Flush();
            toolsFileStream.Close();
        }

        /// <summary>
        /// Replaces all current tools with those in a user-chosen file, then rebuilds their
        /// on-screen lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadToolsFromFile()
        {
            OpenFileDialog op = new OpenFileDialog();
            op.InitialDirectory = Application.StartupPath;
            op.Title = "Load Graphs From File";
            op.Filter = "Gfu File(*.gfu)|*.gfu|Txt File(*.txt)|*.txt";
            if (op.ShowDialog() != DialogResult.OK)
                return;
            // Existing tools are cleared only after the user confirms a file; cancelling leaves
            // the chart untouched.
            ClearAllTools();
            List<DrawingTools> DrawingToolsList = new List<DrawingTools>();
            FileStream toolsFileStream = new FileStream(op.FileName, FileMode.Open, FileAccess.Read);
            byte[] bytesArray;
            DrawingTools tempDT = default(DrawingTools);
            bytesArray = new byte[Marshal.SizeOf(tempDT)];
            // Integer division ignores any trailing partial record.
            long numberofToolsSaved = toolsFileStream.Length / bytesArray.Length;
            for (int i = 0; i < numberofToolsSaved; i++)
            {
                toolsFileStream.Read(bytesArray, 0, Marshal.SizeOf(ToolsArray[0]));
                DrawingTools currTool = bytesArray.ToStructure<DrawingTools>();
                // Exchange and scrip positions are recomputed from the stored exchange code and
                // scrip code rather than taken from the file.
                currTool.ExchPos = IntellectExtensions.GetExchPosOnCode((char)currTool.Exch, currTool.ScripCode);
                currTool.ScripPos = exchangeData[currTool.ExchPos].LocateScripByCode(currTool.ScripCode);
                // Tools whose scrip cannot be located (negative position) are dropped silently.
                if (currTool.ScripPos >= 0)
                {                    
                    DrawingToolsList.Add(currTool);                  
                }
            }
            toolsFileStream.Close();
            CurrToolIndex = -1;
            for (int i = 0; i < DrawingToolsList.Count; i++)
            {
                // On success the tool is stored at CurrToolIndex; at the first failure a message
                // is shown and the remaining tools are not placed.
                if (FindToolSlot(DrawingToolsList[i], CurrToolIndex))
                    ToolsArray[CurrToolIndex] = DrawingToolsList[i];
                else
                {
                    MessageBox.Show("File Could Not be loaded Properly");
                    break;
                }
            }
            // Reset so no tool is left selected after loading.
            CurrToolIndex = -1;
            // Lines is rebuilt from scratch; each GraphLine maps both anchor dates to bar X pixels
            // and both anchor values to Y pixels on the tool's subgraph SGNo.
            Lines = new List<GraphLine>();
            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (!ToolsArray[i].isVisible)                
                    continue;                
                // Each tool type stores its two anchors in a different point member, so the case
                // picks the matching one; types not listed here, such as vertical, arrow and
                // risk/reward tools, get no GraphLine on this path.
                switch ((TnewToolsValues)ToolsArray[i].ToolId)
                {
                    case TnewToolsValues.Tline:
                    case TnewToolsValues.PExt:
                    case TnewToolsValues.Segment_Line:
                    case TnewToolsValues.Difference_Line:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsT.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsT.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsT.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsT.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.PtoPExt:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsPExt.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsPExt.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsPExt.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsPExt.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.Retracement:
                    case TnewToolsValues.BoxRetracement:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsR.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsR.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsR.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsR.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.EqudisChannel:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsAndPitch.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsAndPitch.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsAndPitch.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsAndPitch.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.UserDefChannel:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Pointschannel.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].Pointschannel.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Pointschannel.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].Pointschannel.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.FibRetracement:
                    case TnewToolsValues.Speed_Lines:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].GannFan.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].GannFan.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].GannFan.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].GannFan.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the start times of a session in steps of resolutionInSeconds, ending with
        /// 23:59:59; for example 3600 from 9:15 gives 9:15, 10:15, ... 23:15, then 23:59:59.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<TimeSpan> BuildSessionTimes(int resolutionInSeconds) {
            List<TimeSpan> l = new List<TimeSpan>();
            l.Clear();
            TimeSpan t;
            // Exchange 'C' opens at 9:00; every other exchange starts at 9:15.
            if (FExch == 'C')
                t = new TimeSpan(9, 0, 0);
            else
                t = new TimeSpan(9, 15, 0);
            TimeSpan endTime = new TimeSpan(23, 59, 59);
            TimeSpan temp = new TimeSpan();
            // Seconds are truncated to whole minutes, so 90 gives a 1-minute step and anything
            // under 60 gives 0.
            int minutes = resolutionInSeconds / 60;
            if (minutes > 0) {
             
                while (t < endTime) {

                    l.Add(t);
                    temp = TimeSpan.FromMinutes(minutes);
                    t = t.Add(temp);
                }
            }
            else
                return null;
            // The end time is appended even when the last step falls short of it, so the final
            // interval may be shorter than the rest.
            l.Add(endTime);   
            return l;
        }

        /// <summary>
        /// Saves visible tools to a file named after the chart title in the study folder, using the
        /// same record layout as SaveToolsToFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveToolsonExit()
        {
            // Deleting first matters because OpenOrCreate does not truncate; a shorter write would
            // otherwise leave old records at the end of the file.
            if (File.Exists(BroadCastConverterObj.StudyPath + ChartTitleText))
                File.Delete(BroadCastConverterObj.StudyPath + ChartTitleText);
            FileStream toolsFileStream = new FileStream(BroadCastConverterObj.StudyPath + ChartTitleText, FileMode.OpenOrCreate, FileAccess.Write);
            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (ToolsArray[i].isVisible)
                    toolsFileStream.Write(ToolsArray[i].ToByteArray(), 0, Marshal.SizeOf(ToolsArray[i]));
            }
            toolsFileStream.Flush();
            toolsFileStream.Close();
        }

        /// <summary>
        /// Restores the chart's saved tools once per session from the file written by
        /// SaveToolsonExit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadToolsonLoading()
        {
            // Charts opened from the trade guide and charts whose tools are already loaded return
            // at once.
            if (CalledFrmTradeGuide)
                return;
            if (IsSessionActive)
                return;
            if (!File.Exists(BroadCastConverterObj.StudyPath + ChartTitleText))
                return;
            FileStream toolsFileStream = new FileStream(BroadCastConverterObj.StudyPath + ChartTitleText, FileMode.Open, FileAccess.Read);
            byte[] bytesArray;
            bytesArray = new byte[Marshal.SizeOf(typeof(DrawingTools))];
            // Same whole-record count as LoadToolsFromFile; a partial tail is ignored.
            long numberofToolsSaved = toolsFileStream.Length / bytesArray.Length;
            int counter = -1;
            for (int i = 0; i < numberofToolsSaved; i++)
            {
                toolsFileStream.Read(bytesArray, 0, Marshal.SizeOf(typeof(DrawingTools)));
                DrawingTools currTool = bytesArray.ToStructure<DrawingTools>();
                // Unlike LoadToolsFromFile, ExchPos is used as stored and only ScripPos is looked
                // up again; existing tools are not cleared before adding.
                counter = exchangeData[currTool.ExchPos].LocateScripByCode(currTool.ScripCode);
                if (counter >= 0)
                {
                    currTool.ScripPos = counter;
                    // AddTool reserves a slot for the tool type; on success the loaded record
                    // replaces it at CurrToolIndex, and on failure the record is skipped.
                    if (AddTool((char)currTool.ToolId))
                        ToolsArray[CurrToolIndex] = currTool;
                }
            }
            toolsFileStream.Close();
            Lines = new List<GraphLine>();
            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (!ToolsArray[i].isVisible)
                    continue;
                // Same mapping as in LoadToolsFromFile, with vertical, arrow and risk/reward tools
                // also handled.
                switch ((TnewToolsValues)ToolsArray[i].ToolId)
                {
                    case TnewToolsValues.Tline:
                    case TnewToolsValues.PExt:
                    case TnewToolsValues.Segment_Line:
                    case TnewToolsValues.Vertical_Line:
                    case TnewToolsValues.Arrow_Line:
                    case TnewToolsValues.Difference_Line:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsT.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsT.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsT.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsT.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.PtoPExt:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsPExt.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsPExt.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsPExt.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsPExt.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.Retracement:
                    case TnewToolsValues.BoxRetracement:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsR.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsR.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsR.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsR.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.EqudisChannel:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsAndPitch.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsAndPitch.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsAndPitch.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].PointsAndPitch.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.UserDefChannel:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Pointschannel.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].Pointschannel.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Pointschannel.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].Pointschannel.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    case TnewToolsValues.FibRetracement:
                    case TnewToolsValues.Speed_Lines:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].GannFan.Points1.XCo)),
                                                ValueToPixelY(ToolsArray[i].GannFan.Points1.YCo, ToolsArray[i].SGNo),
                                                GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].GannFan.Points2.XCo)),
                                                ValueToPixelY(ToolsArray[i].GannFan.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                        break;
                    // A risk/reward tool yields three bands (entry, target and stop loss), each
                    // from its start bar to the right edge of the subgraph's plot area, with its Y
                    // span taken from a pair of points: 1 and 2, 3 and 4, then 5 and 6.
                    case TnewToolsValues.Risk_Rew_Long:
                        // Only the entry band's start date is passed through ToOADateKey before
                        // the bar lookup; the target and stop-loss starts are used as stored.
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[i].Risk_Reward_Tool.Points1.XCo))),
                                                ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points1.YCo, ToolsArray[i].SGNo),
                                                (int)subgraph[ToolsArray[i].SGNo].PlotArea.Right,
                                                ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.EntryBand));
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Risk_Reward_Tool.Points3.XCo)),
                                                ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points3.YCo, ToolsArray[i].SGNo),
                                                (int)subgraph[ToolsArray[i].SGNo].PlotArea.Right,
                                               ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points4.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.TargetBand));
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Risk_Reward_Tool.Points5.XCo)),
                                                ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points5.YCo, ToolsArray[i].SGNo),
                                                (int)subgraph[ToolsArray[i].SGNo].PlotArea.Right,
                                               ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points6.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.StopLossBand));
                        break;
                    case TnewToolsValues.Risk_Rew_Short:
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[i].Risk_Reward_Tool.Points1.XCo))),
                                                ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points1.YCo, ToolsArray[i].SGNo),
                                                (int)subgraph[ToolsArray[i].SGNo].PlotArea.Right,
                                                ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.EntryBand));
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Risk_Reward_Tool.Points3.XCo)),
                                                ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points3.YCo, ToolsArray[i].SGNo),
                                                (int)subgraph[ToolsArray[i].SGNo].PlotArea.Right,
                                               ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points4.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.TargetBand));
                        Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Risk_Reward_Tool.Points5.XCo)),
                                                ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points5.YCo, ToolsArray[i].SGNo),
                                                (int)subgraph[ToolsArray[i].SGNo].PlotArea.Right,
                                               ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points6.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.StopLossBand));
                        break;
                    default:
                        break;
                }
            }
            // Marks tools as loaded so later calls return at the IsSessionActive check.
            IsSessionActive = true;
        }

        #endregion
    }
}
