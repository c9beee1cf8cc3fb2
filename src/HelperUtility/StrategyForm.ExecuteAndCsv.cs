/*
 * Handles user actions on a docked strategy window: copying parameter settings from one strategy
 * row to the others, manually closing the last open trade of a selected study, exporting grids to
 * CSV, and clearing stored signals when publishing is toggled. Both close paths find the study in
 * StudyRecords through an index stored in the current grid row. They mark its last signal record
 * as exited with a "TARGET" reason, build a TradeGuideSignalRecord, and then send it to the EOD
 * server or raise it as an out-signal event through broadcastConverter. They then append a line to
 * LogFilePath. The publish checkbox handler can null the SignalsData arrays that both close paths
 * read.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using CommonTypes;
using HelperUtility;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Responds only to clicks in column 5 on a data row. The clicked row's strategy type, read
        /// from column 0, keys SessionMap to find the source StrategyParamSettings, and its
        /// parameter grid is copied into the settings of every other row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleStrategyCellClick(object sender, DataGridViewCellEventArgs e)
        {
            #region "Initial Validations"

            // Column 5 acts as the apply cell, and a negative RowIndex is the header row.
            if (e.ColumnIndex != 5 || e.RowIndex < 0)
            {
                return;
            }

            int intStrategyType = Convert.ToInt32(ResultsGrid[0, e.RowIndex].Value);

            StrategyParamSettings stParamSettingsTemp = SessionMap[intStrategyType] as StrategyParamSettings;

            // Without saved settings for the clicked row there is nothing to copy, so the user is
            // told and no row changes.
            if (stParamSettingsTemp == null)
            {
                MessageBox.Show(@"No settings to Apply in Winning Alloc Grid!");

                return;
            }

            #endregion

            for (int i = 0; i < ResultsGrid.RowCount; i++)
            {
                if (i != e.RowIndex)
                {
                    intStrategyType = Convert.ToInt32(ResultsGrid[0, i].Value);
                    // When cascade is checked, FillStudyRows runs for the target row before that
                    // row's settings are looked up.
                    if (CascadeCheckBox.Checked)
                    {
                        FillStudyRows(i);
                    }

                    StrategyParamSettings stParamSettings = SessionMap[intStrategyType] as StrategyParamSettings;

                    // A missing entry gets a new settings object registered under the row's
                    // strategy type. It is given as many parameter rows as the source, so the copy
                    // loop below has cells to write into.
                    if (stParamSettings == null)
                    {
                        stParamSettings = new StrategyParamSettings();
                        SessionMap.Add(intStrategyType, stParamSettings);
                        stParamSettings.dataGridView2.Rows.Add(stParamSettingsTemp.dataGridView2.RowCount);
                    }

                    // RowPos, Text and ResultGrid tie the settings object back to row i of
                    // ResultsGrid.
                    stParamSettings.RowPos = i;
                    stParamSettings.Text = ResultsGrid[1, i].Value.ToString();
                    stParamSettings.thisText = stParamSettings.Text;
                    stParamSettings.ResultGrid = ResultsGrid;

                    #region "Convert And Load Parameters"

                    for (int rows = 0; rows < stParamSettingsTemp.dataGridView2.RowCount; rows++)
                    {
                        for (int col = 0; col < stParamSettingsTemp.dataGridView2.ColumnCount; col++)
                        {
                            // Column 3 of the source parameter grid is a flag. Only rows whose
                            // flag converts to true are copied, and every column of such a row is
                            // copied, including the flag itself. For example, if source rows 0 and
                            // 2 are flagged, only rows 0 and 2 of the target change, and the
                            // target keeps its own values in the other rows.
                            if (Convert.ToBoolean(stParamSettingsTemp.dataGridView2[3, rows].Value))
                            {
                                stParamSettings.dataGridView2[col, rows].Value = stParamSettingsTemp.dataGridView2[col, rows].Value;
                            }
                        }
                    }

                    #endregion

                    #region "Update Active Columns"

                    for (int rows = 0; rows < stParamSettingsTemp.dataGridView2.RowCount; rows++)
                    {
                        for (int col = 0; col < stParamSettingsTemp.dataGridView2.ColumnCount; col++)
                        {
                            // Calling the settings form's end-edit handler for each cell replays
                            // an edit of that cell, so whatever the handler derives from cell
                            // values is recomputed for the copied data. Refresh repaints the form
                            // after each call.
                            stParamSettings.dataGridView2_CellEndEdit(stParamSettings.dataGridView2, new DataGridViewCellEventArgs(col, rows));
                            stParamSettings.Refresh();
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Closes the open trade behind the focused row of GridView. It follows the same steps as
        /// the DailyGrid path in OnExecuteClick, but reads cells by column name and does not store
        /// an exit rate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendSignalFromView()
        {
            if (MessageBox.Show("Are you sure to end current Strategy Ron?", "Exit Trade?", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            HighlightButton(ExecuteButton);

            int gDataCount = 0;

            // FocusedRowHandle is negative when no data row is focused, and this range check
            // returns before any cell is read.
            int CurrentRow = GridView.FocusedRowHandle;

            if ((CurrentRow < 0) || (CurrentRow >= GridView.RowCount))
            {
                return;
            }

            // The "CurrentStrategyIndex" cell maps the view row to its position in StudyRecords.
            int RowIndex = (int)GridView.GetRowCellValue(CurrentRow, "CurrentStrategyIndex");

            try
            {
                // There is nothing to close for a study with no signals, or for a row whose
                // "Closed Rate" already shows "-", which is the value this method writes on close.
                if ((CurrentRow < 0) || (CurrentRow >= GridView.RowCount) ||
                    StudyRecords[RowIndex].ScripInfo[0].SignalsData == null ||
                    (string)GridView.GetRowCellValue(CurrentRow, "Closed Rate") == "-")
                {
                    return;
                }

                // Only the last signal record of the first scrip is treated as the current trade.
                StrategySignalRecords tSignals = StudyRecords[RowIndex].ScripInfo[0].SignalsData[StudyRecords[RowIndex].ScripInfo[0].SignalsData.Length - 1];

                // A Reason other than the open trade's ("Live" as the back-test marks it) marks a
                // signal that has already exited. This stops a second exit signal for the same
                // trade.
                if (new string(tSignals.Reason, 0, tSignals.ReasonLength) != "" && new string(tSignals.Reason, 0, tSignals.ReasonLength) != "Live")
                {
                    MessageBox.Show("Already Exited ! ! !", "Signal Not Sent!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Exchange and code for the outgoing record come from the first scrip of the
                // study.
                CommonTypes.EOD.TradeGuideSignalRecord tSignalToServer = new CommonTypes.EOD.TradeGuideSignalRecord();
                tSignalToServer.Exch = (byte)StudyRecords[RowIndex].ScripInfo[0].CurExch;
                tSignalToServer.Code = StudyRecords[RowIndex].ScripInfo[0].CurCode;
                string Status = "TARGET";

                // TradeType 0 is a buy. For a sell, high and low are swapped, so PeakPrice holds
                // the high of a buy trade and the low of a sell trade.
                if (tSignals.TradeType == 0)
                {
                    tSignalToServer.Action = 'B';
                    tSignalToServer.PeakPrice = tSignals.HighOfTrade;
                    tSignalToServer.LowPrice = tSignals.LowOfTrade;
                }
                else
                {
                    tSignalToServer.Action = 'S';
                    tSignalToServer.PeakPrice = tSignals.LowOfTrade;
                    tSignalToServer.LowPrice = tSignals.HighOfTrade;
                }

                // The current trade time is converted to bar time for the study's chart period,
                // and the same value later becomes the signal record's ExitDate and the grid's
                // exit date.
                tSignalToServer.SignalTime = StudyRecords[RowIndex].ScripInfo[0].CurrentTradeTime.ToBarTime(StudyRecords[RowIndex].ChartPeriod);
                tSignalToServer.SignalRate = StudyRecords[RowIndex].ScripInfo[0].CurrentRate;
                // "TARGET" is 6 characters long, so StatusLength is 6. Status is padded to 20
                // characters, and only the first StatusLength characters are meaningful.
                tSignalToServer.StatusLength = Convert.ToByte(Status.Length);
                tSignalToServer.Status = Status.PadRight(20).ToCharArray();
                tSignalToServer.StopLoss = tSignals.CurrStopLoss;
                tSignalToServer.EntryStopLoss = tSignals.EntryStop;
                tSignalToServer.StrikeRate = StudyRecords[RowIndex].ScripInfo[0].StrikeRate;

                // The study is stopped and its last signal record is marked as exited before
                // anything is sent. If sending throws, the local state stays changed.
                StudyRecords[RowIndex].Status = TNewRunningStatus.STOPPED;
                // With Reason set to the padded "TARGET" and ReasonLength set to 6, the check
                // above reads "TARGET" and refuses a second close of the same trade.
                StudyRecords[RowIndex].ScripInfo[0].SignalsData[StudyRecords[RowIndex].ScripInfo[0].SignalsData.Length - 1].Reason = tSignalToServer.Status;
                StudyRecords[RowIndex].ScripInfo[0].SignalsData[StudyRecords[RowIndex].ScripInfo[0].SignalsData.Length - 1].ReasonLength = tSignalToServer.StatusLength;
                StudyRecords[RowIndex].ScripInfo[0].SignalsData[StudyRecords[RowIndex].ScripInfo[0].SignalsData.Length - 1].ExitDate = tSignalToServer.SignalTime;

                // Writing "-" into "Closed Rate" makes the entry check above return early for this
                // row next time.
                GridView.SetRowCellValue(CurrentRow, "Exit Date", tSignalToServer.SignalTime.ToBarDate(StudyRecords[RowIndex].ChartPeriod));
                GridView.SetRowCellValue(CurrentRow, "Closed Rate", "-");

                // Reserved2 carries the strategy type inside the outgoing record.
                tSignalToServer.Reserved2 = StudyRecords[RowIndex].StrategyType;

                // With publishing checked, the record always goes to the EOD server. Otherwise it
                // is handled only in shift mode: it goes to the server when the scrip is set for
                // manual publish, and is raised as an out-signal event when it is not. In any
                // other mode nothing is sent, but the trade is still marked closed and logged.
                if (publishSignalsCheckBox.Checked)
                {
                    broadcastConverter.SendRequestToEODServer(StudyRecords[RowIndex].StrategyType, IntellectExtensions.ToByteArray(tSignalToServer), "TradeGuide", 0);
                }
                else if (broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && StudyRecords[RowIndex].ScripInfo[0].ManualPublish)
                {
                    broadcastConverter.SendRequestToEODServer(StudyRecords[RowIndex].StrategyType, IntellectExtensions.ToByteArray(tSignalToServer), "TradeGuide", 0);
                }
                else if (broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && !StudyRecords[RowIndex].ScripInfo[0].ManualPublish)
                {
                    broadcastConverter.RaiseOutSignalEventForHelper(tSignalToServer);
                }

                // The counter is raised only after the send returns. An exception skips it, so the
                // success box is not shown.
                gDataCount++;

                // Each close appends one line with local time, the exchange as a char, code,
                // action letter, rate and strategy name, separated by " # ".
                File.AppendAllText(LogFilePath, "\r\n" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " # " +
                    (char)tSignalToServer.Exch + " # " + tSignalToServer.Code + " # " +
                    tSignalToServer.Action + " # " + tSignalToServer.SignalRate + " # " +
                    IntellectExtensions.GetStrategyName(StudyRecords[RowIndex].StrategyType));
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the status label, log entry and button
                // update below still run.
                ex.Log();
            }

            if (gDataCount > 0)
            {
                SentCount += gDataCount;
                MessageBox.Show(gDataCount + " Signal sent!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // StatusLabel shows SentCount, the running total of signals this form has sent.
            StatusLabel.Text = "Count :" + SentCount;
            AppendLog("Closing :" + StudyRecords[RowIndex].ScripInfo[0].CurScName);
            SetButtonAlert(ExecuteButton, "Close Trade");
        }

        /// <summary>
        /// Dispatches the execute button. With the grid-control radio checked the work goes to
        /// SendSignalFromView. With the display radio checked it closes the trade behind
        /// DailyGrid's current row. With neither checked it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExecuteClick(object sender, EventArgs e)
        {
            if (GridControlRadio.Checked)
            {
                SendSignalFromView();
                return;
            }

            if (!DisplayRadio.Checked) 
            {
                return;
            }

            var confirmResult = MessageBox.Show("Are you sure to end current Strategy Ron?", "Exit Trade?", MessageBoxButtons.YesNo);

            if (confirmResult != DialogResult.Yes)
            {
                return;
            }

            HighlightButton(ExecuteButton);
            
            int gDataCount = 0;

            // With no current row selected there is nothing to close, so the method returns after
            // the button has been highlighted.
            if (DailyGrid.CurrentRow == null)
            {
                return;
            }

            int CurrentRow = DailyGrid.CurrentRow.Index;

            // Column 27 of DailyGrid holds the row's StudyRecords index. Column 10 holds the
            // closed rate, which becomes "-" once the trade is closed, and column 8 holds the exit
            // date.
            int RowIndex = (int)DailyGrid[27, CurrentRow].Value;

            try
            {
                if ((CurrentRow < 0) || (CurrentRow >= DailyGrid.RowCount) ||
                    StudyRecords[RowIndex].ScripInfo[0].SignalsData == null ||
                    DailyGrid[10, CurrentRow].Value.ToString() == "-")
                {
                    return;
                }

                // As in SendSignalFromView, only the last signal record of the first scrip is
                // checked and closed.
                StrategySignalRecords tSignals = StudyRecords[RowIndex].ScripInfo[0].SignalsData[StudyRecords[RowIndex].ScripInfo[0].SignalsData.Length - 1];

                if (new string(tSignals.Reason, 0, tSignals.ReasonLength) != "" && new string(tSignals.Reason, 0, tSignals.ReasonLength) != "Live")
                {
                    MessageBox.Show("Already Exited ! ! !", "Signal Not Sent!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                CommonTypes.EOD.TradeGuideSignalRecord tSignalToServer = new CommonTypes.EOD.TradeGuideSignalRecord();
                tSignalToServer.Exch = (byte)StudyRecords[RowIndex].ScripInfo[0].CurExch;
                tSignalToServer.Code = StudyRecords[RowIndex].ScripInfo[0].CurCode;
                string Status = "TARGET";

                if (tSignals.TradeType == 0)
                {
                    tSignalToServer.Action = 'B';
                    tSignalToServer.PeakPrice = tSignals.HighOfTrade;
                    tSignalToServer.LowPrice = tSignals.LowOfTrade;
                }
                else
                {
                    tSignalToServer.Action = 'S';
                    tSignalToServer.PeakPrice = tSignals.LowOfTrade;
                    tSignalToServer.LowPrice = tSignals.HighOfTrade;
                }

                tSignalToServer.SignalTime = StudyRecords[RowIndex].ScripInfo[0].CurrentTradeTime.ToBarTime(StudyRecords[RowIndex].ChartPeriod);
                tSignalToServer.SignalRate = StudyRecords[RowIndex].ScripInfo[0].CurrentRate;
                tSignalToServer.StatusLength = Convert.ToByte(Status.Length);
                tSignalToServer.Status = Status.PadRight(20).ToCharArray();
                tSignalToServer.StopLoss = tSignals.CurrStopLoss;
                tSignalToServer.EntryStopLoss = tSignals.EntryStop;
                tSignalToServer.StrikeRate = StudyRecords[RowIndex].ScripInfo[0].StrikeRate;

                StudyRecords[RowIndex].Status = TNewRunningStatus.STOPPED;
                StudyRecords[RowIndex].ScripInfo[0].SignalsData[StudyRecords[RowIndex].ScripInfo[0].SignalsData.Length - 1].Reason = tSignalToServer.Status;
                StudyRecords[RowIndex].ScripInfo[0].SignalsData[StudyRecords[RowIndex].ScripInfo[0].SignalsData.Length - 1].ReasonLength = tSignalToServer.StatusLength;
                StudyRecords[RowIndex].ScripInfo[0].SignalsData[StudyRecords[RowIndex].ScripInfo[0].SignalsData.Length - 1].ExitDate = tSignalToServer.SignalTime;
                // Unlike the grid-control path, this path also stores the exit rate on the signal
                // record.
                StudyRecords[RowIndex].ScripInfo[0].SignalsData[StudyRecords[RowIndex].ScripInfo[0].SignalsData.Length - 1].ExitRate = tSignalToServer.SignalRate;

                // Writing "-" to column 10 makes the entry check return early for this row next
                // time.
                DailyGrid[8, CurrentRow].Value = tSignalToServer.SignalTime.ToBarDate(StudyRecords[RowIndex].ChartPeriod);
                DailyGrid[10, CurrentRow].Value = "-";

                tSignalToServer.Reserved2 = StudyRecords[RowIndex].StrategyType;

                // The routing is the same as in SendSignalFromView: the EOD server when publishing
                // is checked, and otherwise, in shift mode only, the server or the local
                // out-signal event depending on ManualPublish.
                if (publishSignalsCheckBox.Checked)
                {
                    broadcastConverter.SendRequestToEODServer(StudyRecords[RowIndex].StrategyType, IntellectExtensions.ToByteArray(tSignalToServer), "TradeGuide", 0);
                }
                else if (broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && StudyRecords[RowIndex].ScripInfo[0].ManualPublish)
                {
                    broadcastConverter.SendRequestToEODServer(StudyRecords[RowIndex].StrategyType, IntellectExtensions.ToByteArray(tSignalToServer), "TradeGuide", 0);
                }
                else if (broadcastConverter.IndigoMode == TIndigoMode.imShiftMode && !StudyRecords[RowIndex].ScripInfo[0].ManualPublish)
                {
                    broadcastConverter.RaiseOutSignalEventForHelper(tSignalToServer);
                }

                gDataCount++;

                File.AppendAllText(LogFilePath, "\r\n" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " # " +
                    (char)tSignalToServer.Exch + " # " + tSignalToServer.Code + " # " +
                    tSignalToServer.Action + " # " + tSignalToServer.SignalRate + " # " +
                    IntellectExtensions.GetStrategyName(StudyRecords[RowIndex].StrategyType));
            }
            catch (Exception ex)
            {
                ex.Log();
            }

            if (gDataCount > 0)
            {
                SentCount = SentCount + gDataCount;
                MessageBox.Show(gDataCount + " Signal sent!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            StatusLabel.Text = "Count :" + SentCount;
            AppendLog("Closing :" + StudyRecords[RowIndex].ScripInfo[0].CurScName);
            SetButtonAlert(ExecuteButton, "Close Trade");
        }

        /// <summary>
        /// When this handler is attached to a grid's DataError event, its empty body stops the grid
        /// from showing its default error dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }     

        /// <summary>
        /// Compares cells as integers parsed from their text, so "10" sorts after "9" instead of
        /// before it as text would. Column 0 returns without setting Handled, which leaves that
        /// column to the grid's own comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == 0)
            {
                return;
            }

            if (int.Parse(e.CellValue1.ToString()) > int.Parse(e.CellValue2.ToString()))
            {
                e.SortResult = 1;
            }
            else if (int.Parse(e.CellValue1.ToString()) < int.Parse(e.CellValue2.ToString()))
            {
                e.SortResult = -1;
            }
            else
            {
                e.SortResult = 0;
            }

            // Setting Handled makes the grid use SortResult instead of its built-in comparison.
            e.Handled = true;
        }

        /// <summary>
        /// Writes the header and every row of the visible columns in column-index order. Values are
        /// joined with commas and are not quoted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveCsvFile(DataGridView Dgv, string FileName)
        {
            // Passing false as the append argument overwrites any existing file.
            StreamWriter wr = new StreamWriter(FileName, false);

            //write column names first
            string columns = "";
            int columnCount = Dgv.ColumnCount;
            for (int i = 0; i < columnCount; i++)
            {
                if (Dgv.Columns[i].Visible)
                {
                    // The first visible header starts the line, and each later header is prefixed
                    // with a comma.
                    if (columns == "")
                    {
                        columns = Dgv.Columns[i].HeaderText;
                    }
                    else
                    {
                        columns = columns + "," + Dgv.Columns[i].HeaderText;
                    }
                }
            }

            wr.WriteLine(columns);

            foreach (DataGridViewRow dr in Dgv.Rows)
            {
                string row = "";
                for (int i = 0; i < columnCount; i++)
                {
                    if (Dgv.Columns[i].Visible)
                    {
                        // A null or empty cell adds a bare comma instead of a value.
                        if (dr.Cells[i].Value == null || (dr.Cells[i].Value.ToString() == ""))
                        {
                            row = row + ",";
                        }
                        else if (row == string.Empty)
                        {
                            row = dr.Cells[i].Value.ToString();
                        }
                        else
                        {
                            row = row + "," + dr.Cells[i].Value.ToString();
                        }
                    }
                }

                wr.WriteLine(row);
            }

            wr.Flush();
            wr.Close();
        }

        /// <summary>
        /// Writes the same data as SaveCsvFile, but with columns in on-screen order. The header
        /// array is indexed by DisplayIndex, and each slot holds the header text and the real
        /// column index. For example, if columns 0, 1 and 2 have DisplayIndex 2, 0 and 1, rows are
        /// written as column 1, then column 2, then column 0. Errors are logged and swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveCsvFileASDISPLAY(DataGridView Dgv, string FileName)
        {
            try
            {
                StreamWriter wr = new StreamWriter(FileName, false);

                //write column names first
                int columnCount = Dgv.ColumnCount;

                // cell_data is reused for every row. The same slots are filled each time, and
                // slots for skipped columns stay null and are left out when the row is joined.
                string[] cell_data = new string[columnCount];

                Tuple<string, int>[] header = new Tuple<string, int>[columnCount];

                string columns = "";

                for (int i = 0; i < columnCount; i++)
                {
                    if (Dgv.Columns[i].Visible)
                    {
                        // Hidden columns leave their header slots null, so they are left out of
                        // the header line and every row.
                        header[Dgv.Columns[i].DisplayIndex] = (new Tuple<string, int>(Dgv.Columns[i].HeaderText, i));
                    }
                }

                for (int i = 0; i < columnCount; i++)
                {
                    // A column with empty header text is left out of both the header line and the
                    // rows.
                    if (header[i] != null && header[i].Item1 != "")
                    {
                        if (columns == "")
                        {
                            columns = header[i].Item1;
                        }
                        else
                        {
                            columns = columns + "," + header[i].Item1;
                        }
                    }
                }

                wr.WriteLine(columns);

                foreach (DataGridViewRow dr in Dgv.Rows)
                {
                    string row = "";
                    for (int i = 0; i < columnCount; i++)
                    {
                        if (header[i] != null && header[i].Item1 != "")
                        {
                            // A null cell becomes an empty string, so it still takes its place
                            // between commas and the row stays aligned with the header.
                            if (dr.Cells[header[i].Item2].Value == null)
                            {
                                cell_data[i] = "";
                            }
                            else
                            {
                                cell_data[i] = dr.Cells[header[i].Item2].Value.ToString();
                            }
                        }
                    }

                    for (int i = 0; i < columnCount; i++)
                    {
                        if (cell_data[i] != null)
                        {
                            if (row == string.Empty)
                            {
                                row = cell_data[i];
                            }
                            else
                            {
                                row = row + "," + cell_data[i];
                            }
                        }
                    }

                    wr.WriteLine(row);
                }

                wr.Flush();
                wr.Close();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Runs only when ExportCheckBox is checked and DailyGrid has rows. The file name is
        /// ExportFilePath followed by "Report", a timestamp to the minute and ".csv"; no separator
        /// is added, so ExportFilePath has to supply it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportClick(object sender, EventArgs e)
        {
            if (ExportCheckBox.Checked)
            {
                if (DailyGrid.RowCount == 0)
                {
                    MessageBox.Show(@"Sorry no data to Export!");
                    return;
                }

                string cPath = BroadCastConverterObj.ExportFilePath + @"Report" + (DateTime.Now.ToString(@"dd_MMM_yyyy_hh_mm")) + @".csv";

                // The display view exports DailyGrid in on-screen order. The grid-control view
                // exports through ExportGrid.ExportToCsv.
                if (DisplayRadio.Checked == true)
                {
                    SaveCsvFileASDISPLAY(DailyGrid, cPath);
                }
                else if (GridControlRadio.Checked == true)
                {
                    // The path is rebuilt after a one-second pause, so its timestamp is read after
                    // the wait.
                    Thread.Sleep(1000);
                    cPath = BroadCastConverterObj.ExportFilePath + @"Report" + (DateTime.Now.ToString(@"dd_MMM_yyyy_hh_mm")) + @".csv";
                    ExportGrid.ExportToCsv(cPath);
                }

                var confirmResult = MessageBox.Show("Do you want to Open file?", "Open File", MessageBoxButtons.YesNo);

                if (confirmResult == DialogResult.Yes)
                {
                    // Process.Start on a file path opens it with the shell's default program for
                    // .csv files.
                    Process.Start(cPath);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUnusedEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the seven-line summary, ending with "##", that is shown when the user turns
        /// publishing on. The strategy name and running state come from the first study only. When
        /// StudyRecords is empty, "A" and "-" are shown instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildSummaryText()
        {
            StringBuilder SB = new StringBuilder();

            string acctID = "A";
            string winLoss = "-";

            if (StudyRecords.Count() > 0)
            {
                acctID = IntellectExtensions.GetStrategyName(StudyRecords[0].StrategyType);
                // Any status other than RUNNING is shown as "Square OFF".
                winLoss = (StudyRecords[0].Status == TNewRunningStatus.RUNNING) ? "Running" : "Square OFF";
            }

            SB.AppendLine("Strategy: " + acctID);
            SB.AppendLine("User: " + TitleTextBox.Text);
            SB.AppendLine("Running(Signals): " + strategyGrid.RowCount);
            SB.AppendLine("Position: " + (AutoMode ? "Active" : "Summary"));
            SB.AppendLine("Signal(Closed): " + winLoss);
            SB.AppendLine("Captured: " + DailyGrid.Rows.Count);
            SB.AppendLine("##");

            return SB.ToString();
        }

        /// <summary>
        /// Turning publishing on asks for confirmation with the summary. Answering No unchecks the
        /// box and returns without clearing anything. Otherwise, whether publishing was just turned
        /// on or off, every study's stored signals are cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPublishCheckClick(object sender, EventArgs e)
        {
            if (publishSignalsCheckBox.Checked)
            {
                if (MessageBox.Show(BuildSummaryText(), "Proceed?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    publishSignalsCheckBox.Checked = false;

                    return;
                }
            }

            // For studies in section 0 only the first scrip's signals are cleared, and for other
            // sections every scrip's signals are cleared. Afterwards both close paths find
            // SignalsData null and return without sending.
            for (int i = 0; i < StudyRecords.Length; i++)
            {
                if (StudyRecords[i].Section == 0)
                {
                    StudyRecords[i].ScripInfo[0].SignalsData = null;
                }
                else
                {
                    for (int j = 0; j < StudyRecords[i].ScripInfo.Length; j++)
                    {
                        StudyRecords[i].ScripInfo[j].SignalsData = null;
                    }
                }
            }

            AppendLog("Grid Flushed!");
        }
    }
}
