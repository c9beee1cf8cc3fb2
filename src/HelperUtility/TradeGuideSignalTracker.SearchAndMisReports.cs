/*
 * Partial UI logic for a docked signal tracker. It fills the signal grid from the client
 * selections that match the chosen scrip and period, and searches five signal lists by symbol. It
 * also handles the search box placeholder and a stop-loss percentage overlay, and produces MIS
 * reports. Report export runs in a fixed order: the settings form's date is set from the last
 * signal time and its master sheet is loaded, a CSV with one header line is created,
 * UpdateMasterSheetFlags marks each masterSheet row, and signalHelper then writes the report from
 * that sheet. The per-segment batch exports exit the application when done, except that the
 * commodity one stays open when merge export is on, leaving ExportMergedMISReport to write the
 * combined file, optionally upload it, and exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Code 1 maps to outputLines[1]; 0 and every other value fall back to outputLines[0], so
        /// an unexpected code still yields a label instead of throwing.
        /// </summary>
        string GetStrategyLabel(byte a)
        {
            switch (a)
            {
                case 0:
                   return outputLines[0];
                     
                case 1:
                    return outputLines[1];
                     
                default:
                    return outputLines[0];
            }
        }
        
        /// <summary>
        /// Text equal to executionTypeNames[0] or [1] (case-sensitive string equality) gives 0 or
        /// 1; anything else, including null, gives 2.
        /// </summary>
        byte GetOrderWindowIndex(string a)
        {
            if (a == executionTypeNames[0])
            {
                return (byte)0;
            }
            else if (a == executionTypeNames[1])
            {
                return (byte)1;
            }
            else
            {
                return (byte)2;
            }
        }

        /// <summary>
        /// Clears signalGrid and re-adds one row per client selection that matches the selected
        /// scrip, exchange and period. Each row's labels, target and signal status are computed on
        /// the spot.
        /// </summary>
        void RebuildSignalRows(object sender, EventArgs e)
        {
            signalGrid.Rows.Clear();

            string getTargetString = "No";
            double getTarget = 0;
            int i, iPos = 0;
            int iCount = 0, iPos1 = 0, iScripIndex = 0;
            string signal = "Waiting";

            byte strategyType = (byte)(periodCombo.SelectedValue);

            // The scrip combo value has the form "exchange|code". For example "C|1234" gives exch
            // 'C' and iPos 1234; a code of 0 is treated below as "every selected stock" rather
            // than a real scrip.
            iPos = int.Parse(scripCombo.SelectedValue.ToString().Split('|')[1].ToString());
            char exch = char.Parse(scripCombo.SelectedValue.ToString().Split('|')[0].ToString());

            for (i = 0; i < clientSelections.Length; i++)
            {
                getTarget = 0;

                // A selection matches on exact exchange, code and strategy. When iPos is 0, it
                // instead matches any selection of this strategy that IsStockSelected accepts.
                if ((clientSelections[i].ScripCode == iPos &&
                     clientSelections[i].Exch == exch && clientSelections[i].StrategyType == strategyType) ||
                    (iPos == 0 && clientSelections[i].StrategyType == strategyType &&
                     IsStockSelected(clientSelections[i].Exch, clientSelections[i].ScripCode,
                                              clientSelections[i].StrategyType)))
                {
                    // The exchange slot is found from the exchange and code, then the scrip's
                    // index inside that slot; both indexes address the name and sector buffers
                    // below.
                    iPos1 = IntellectExtensions.GetExchPosOnCode(clientSelections[i].Exch, clientSelections[i].ScripCode);
                    iScripIndex = broadCastConverter.ExchData[iPos1].LocateScripByCode(clientSelections[i].ScripCode);

                    string FormatToDisplay;

                    // Exchange 'C' gets a format string with more leading digit places than the
                    // other exchanges when the target is shown.
                    if (clientSelections[i].Exch != 'C')
                        FormatToDisplay = "###15.000000";
                    else
                        FormatToDisplay = "#######15.000000";

                    // Name and Sector are fixed char buffers, so only the first NameLength or
                    // SectorLength characters form the text.
                    var stockName = new string(broadCastConverter.ExchData[iPos1].ScripData[iScripIndex].Name, 0, broadCastConverter.ExchData[iPos1].ScripData[iScripIndex].NameLength);
                    var stockSector = new string(broadCastConverter.ExchData[iPos1].ScripData[iScripIndex].Sector, 0, broadCastConverter.ExchData[iPos1].ScripData[iScripIndex].SectorLength);
                    // OrderWindow values 0 to 3 each pick their own exclusionList entry; any other
                    // value shares exclusionList[4].
                    var orderWindow = clientSelections[i].OrderWindow == 0 ? exclusionList[0]
                        : clientSelections[i].OrderWindow == 1 ? exclusionList[1]
                        : clientSelections[i].OrderWindow == 2 ? exclusionList[2]
                        : clientSelections[i].OrderWindow == 3 ? exclusionList[3]
                        : exclusionList[4];
                    // CashType indexes cashTypeLabels directly, so its value must lie inside that
                    // array.
                    var cashType = cashTypeLabels[clientSelections[i].CashType];
                    // Expiry 0 and 1 choose their own header; any other value uses
                    // columnHeaders[2]. ExitMethod below follows the same 0, 1, other pattern with
                    // columnNames.
                    var expiry = clientSelections[i].Expiry == 0 ? columnHeaders[0]
                        : clientSelections[i].Expiry == 1 ? columnHeaders[1]
                        : columnHeaders[2];
                    var exitMethod = clientSelections[i].ExitMethod == 0 ? columnNames[0]
                        : clientSelections[i].ExitMethod == 1 ? columnNames[1]
                        : columnNames[2];
                    var pricingType = GetExecutionTypeOption(clientSelections[i].ExecutionType);
                    getTargetString = clientSelections[i].TargetHitFlag.ToString();
                    var slperc = clientSelections[i].CustSLPcnt;
                    IntellectExtensions.GetStrategyPosOnType((byte)periodCombo.SelectedValue);
                    // The target is computed per selection for this client, whose code is rebuilt
                    // from the ClientCode char buffer up to ClientCodeLen.
                    getTarget = signalHelper.CalculateTarget(clientSelections[i].Exch, clientSelections[i].ScripCode, strategyType,
                   new string(clientSelections[i].ClientCode, 0, clientSelections[i].ClientCodeLen), true);

                    signal = signalHelper.ReturnTGSSignalStatus(clientSelections[i].Exch, clientSelections[i].ScripCode, strategyType, true);

                    // Invoke runs the delegate synchronously on the UI thread, so the captured
                    // loop variable i still points at the current selection when the row is built.
                    MethodInvoker addRow = delegate
                    {
                        // Inserting at index 0 puts each later selection above the earlier ones,
                        // so the grid lists matches in reverse array order.
                        signalGrid.Rows.Insert(0, clientSelections[i].Exch,
                                    clientSelections[i].ScripCode, stockName,
                                    expiry,
                                    cashType,
                                     orderWindow,
                                    exitMethod,
                                    pricingType,
                                    stockSector,
                                    getTargetString,
                                    Math.Round(getTarget, 2).ToString(FormatToDisplay),
                                    slperc,
                                    clientSelections[i].DateTime.ToString("hh:mm"),
                                    signal,
                                    clientSelections[i].Remark);
                    };

                    // With the hidden-rows box checked, only rows whose signal is still "Waiting"
                    // are shown; unchecked, every matching row is shown.
                    if (showHiddenCheck.Checked && signal == "Waiting")
                    {
                        this.Invoke(addRow);
                    }
                    else if (!showHiddenCheck.Checked)
                    {
                        this.Invoke(addRow);
                    }
                }
            }
        }

        void SearchSignalsOnEnter(object sender, KeyEventArgs e)
        {
            // On Return, the trimmed search text is run against five lists in turn. For each,
            // sorting is cleared first and focus moves to the first row of the list the helper
            // filled through ref.
            if (e.KeyCode == Keys.Return)
            {
                allSignalsView.SortInfo.ClearSorting();
                var LSInTradeResult =
                    signalHelper.SearchSignalListBySymbol(searchBox.Text.Trim(), ref allSignals);
                allSignalsView.FocusedRowHandle = 0;

                gridSecond.SortInfo.ClearSorting();
                var LSProximityResult =
                    signalHelper.SearchSignalListBySymbol(searchBox.Text.Trim(), ref closedSignals);
                gridSecond.FocusedRowHandle = 0;

                gridViewLongTrend.SortInfo.ClearSorting();
                var LongTrendResult =
                   signalHelper.SearchSignalListBySymbol(searchBox.Text.Trim(), ref alertSignals);
                gridViewLongTrend.FocusedRowHandle = 0;

                alertView.SortInfo.ClearSorting();
                var ShortTrendResult =
                    signalHelper.SearchSignalListBySymbol(searchBox.Text.Trim(), ref fourthSignals);
                alertView.FocusedRowHandle = 0;

                fifthSignalsView.SortInfo.ClearSorting();
                var SLTriggerResult =
                    signalHelper.SearchSignalListBySymbol(searchBox.Text.Trim(), ref fifthSignals);
                fifthSignalsView.FocusedRowHandle = 0;
                // The message appears only when all five searches report no match; a hit in any
                // one list suppresses it.
                if (!(LSInTradeResult || LSProximityResult || LongTrendResult || ShortTrendResult || SLTriggerResult))
                    MessageBox.Show("No search result found for\nthese= " + searchBox.Text);
            }

        }

        /// <summary>
        /// Restores the placeholder when the box is left empty.
        /// </summary>
        void OnSearchBoxLeave(object sender, EventArgs e)
        {
            if (searchBox.Text.Length == 0)
            {
                searchBox.Text = "SEARCH SCRIP";
            }
        }

        /// <summary>
        /// Clears the placeholder on entry; the upper-case comparison also clears it when the user
        /// has typed the same words in another case.
        /// </summary>
        void OnSearchBoxEnter(object sender, EventArgs e)
        {
            if (searchBox.Text.ToUpper() == "SEARCH SCRIP")
            {
                searchBox.Text = "";
            }
        }

        /// <summary>
        /// Encodes the UTF-8 bytes of the text as Base64; for example "ab" (bytes 0x61 0x62)
        /// becomes "YWI=".
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// For each newly added row, an "EQUITY FUTURES" symbol limits the Expiry drop-down to
        /// exclusionList[0] and [2].
        /// </summary>
        void PopulateRowComboBox(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                byte curriExchangeStrypatType = IntellectExtensions.GetStrategyCode(periodCombo.Text);
                // Periods whose strategy code is 65 or 67 keep the drop-down's default items.
                if ((curriExchangeStrypatType == 65) || (curriExchangeStrypatType == 67))
                    return;

                if (signalGrid.Rows[e.RowIndex].Cells["Symbol"].Value.ToString().ToUpper() == "EQUITY FUTURES")
                {
                    DataGridViewComboBoxCell expirycell = signalGrid.Rows[e.RowIndex].Cells["Expiry"] as DataGridViewComboBoxCell;
                    expirycell.Items.Clear();
                    expirycell.Items.AddRange
                        (new object[]{exclusionList[0],
                     exclusionList[2] });
                    return;
                }
            }
        }

        /// <summary>
        /// Hides the overlay and copies the chosen percentage into the SLCust cell of every rowGrid
        /// row. It then stores the same value in baseRate before SaveSettings is called.
        /// </summary>
        private void ApplyPercentToRows(object sender, EventArgs e)
        {
            optionsPanel.Visible = false;
            for (int i = 0; i < rowGrid.RowCount; i++)
            {
                rowGrid["SLCust", i].Value = intervalUpDown.Value;
            }
            baseRate = Convert.ToDouble(intervalUpDown.Value);
            SaveSettings();
        }

        /// <summary>
        /// Shows the overlay panel when the up-down control is not visible, and hides it otherwise.
        /// </summary>
        private void ToggleOverlay(object sender, EventArgs e)
        {
            if (!intervalUpDown.Visible)
                optionsPanel.Visible = true;
            else
                optionsPanel.Visible = false;
        }

        /// <summary>
        /// Sets the alert column of every masterSheet row. A row gets "End Of Day" when it has at
        /// least one sibling (same exchange, scrip and action) of another strategy type other than
        /// 66, and it is ordered correctly against each such sibling; otherwise it gets "SSQuare".
        /// A row whose own type is 66 always ends as "SSQuare". Exceptions are logged and rethrown
        /// to the caller.
        /// </summary>
        private void UpdateMasterSheetFlags()
        {
            // With limited intraday data the tracker keeps no master sheet (see the constructor).
            if (broadCastConverter.CallLimitedIntraProperty)
                return;
            // The master sheet's columns, under the numbered texts the constructor names them by: the
            // action is the "trading date" compared, the last signal time the "expiry".
            string exchange = StringResources.Strings.Get(40598), scripCode = StringResources.Strings.Get(40610), tradingDate = StringResources.Strings.Get(21450),
                strategyType = StringResources.Strings.Get(62728), expiry = StringResources.Strings.Get(99288), signalAlert = StringResources.Strings.Get(161122);
            try
            {
                for (int rowIndx = 0; rowIndx < masterSheet.Rows.Count; rowIndx++)
                {
                    var dataRow = masterSheet.Rows[rowIndx];
                    // The filter quotes the char columns and leaves the int scrip code bare,
                    // matching the column types read through Field.
                    string expression = "[" + exchange + "]='" + dataRow.Field<char>(exchange) + "' AND [" + scripCode + "]="
                        + dataRow.Field<int>(scripCode) + " AND [" + tradingDate + "]='" + dataRow.Field<char>(tradingDate) + "'";

                    DataRow[] existingRows = masterSheet.Select(expression);

                    var ans = true;
                    bool isAllExpireFound = false;
                    List<byte> activeStrategyTypes = new List<byte>();

                    // The row's own strategy type is always added first, so this list is never
                    // empty when the loop ends.
                    if (activeStrategyTypes.IndexOf(dataRow.Field<byte>(strategyType)) < 0) activeStrategyTypes.Add(dataRow.Field<byte>(strategyType));

                    foreach (DataRow compareRow in existingRows)
                    {
                        // Siblings of the same strategy type, and those of type 66, are skipped
                        // and do not count as a comparison.
                        if (compareRow.Field<byte>(strategyType) != dataRow.Field<byte>(strategyType)
                            && compareRow.Field<byte>(strategyType) != 66)
                        {
                            if (activeStrategyTypes.IndexOf(compareRow.Field<byte>(strategyType)) < 0)
                                activeStrategyTypes.Add(compareRow.Field<byte>(strategyType));
                            isAllExpireFound = true;

                            // A sibling with expiry 0 requires this row's expiry to be above 0;
                            // any other sibling requires this row's expiry to be strictly lower.
                            // For example, a row with 5 against siblings with 8 and 0 passes both
                            // checks.
                            if (compareRow.Field<int>(expiry) == 0)
                            {
                                if (dataRow.Field<int>(expiry) > compareRow.Field<int>(expiry))
                                {
                                    ans = ans && true;
                                }
                                else
                                { ans = ans && false; }
                            }
                            else if (dataRow.Field<int>(expiry) < compareRow.Field<int>(expiry))
                            {
                                ans = ans && true;
                            }
                            else
                            { ans = ans && false; }
                            // The first failed comparison ends the scan, since ans can no longer
                            // become true.
                            if (!ans)
                            {
                                break;
                            }
                        }
                    }
                    // With no qualifying sibling at all, the row is marked "SSQuare".
                    if (!isAllExpireFound) ans = false;
                    if (ans && activeStrategyTypes.Count >= 1)
                    {
                        dataRow[signalAlert] = "End Of Day";
                        if (dataRow.Field<byte>(strategyType) == 66) dataRow[signalAlert] = "SSQuare";
                    }
                    else dataRow[signalAlert] = "SSQuare";
                }
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds ExportFilePath + "/Outstanding_position_file_" + date in ddMMMyyyy form + ".csv",
        /// appends the header line, and returns the path. On any exception it logs and returns an
        /// empty string instead.
        /// </summary>
        private string ExportMISReportSingle()
        {
            try
            {
                System.Text.StringBuilder sFilePath = new System.Text.StringBuilder();
                sFilePath.Append(BroadCastConverterObj.ExportFilePath).Append(@"/");
                sFilePath.Append("Outstanding_position_file_" + DateTime.Now.ToString("ddMMMyyyy") + ".csv");
                System.Text.StringBuilder sTradeGuideTrackerHeaderFormate = new System.Text.StringBuilder();
                sTradeGuideTrackerHeaderFormate.Append("Outstanding Position as on   II Exchange II ScripCode, AssosiataCode, ClientId, OpenDateTtime");

                // The writer opens in append mode, so running it again on the same day adds
                // another header line to the existing file.
                using (StreamWriter file = new StreamWriter(sFilePath.ToString(), true))
                {
                    file.WriteLine(sTradeGuideTrackerHeaderFormate.ToString());
                }
                return sFilePath.ToString();
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
                return String.Empty;
            }

        }

        /// <summary>
        /// Same as ExportMISReportSingle except that the date uses ddMMyy, so the merged file gets
        /// a different name from the per-segment file of the same day.
        /// </summary>
        private string CreateMergedExportFile()
        {
            try
            {
                System.Text.StringBuilder sFilePath = new System.Text.StringBuilder();
                sFilePath.Append(BroadCastConverterObj.ExportFilePath).Append(@"/");
                sFilePath.Append("Outstanding_position_file_" + DateTime.Now.ToString("ddMMyy") + ".csv");
                System.Text.StringBuilder sTradeGuideTrackerHeaderFormate = new System.Text.StringBuilder();
                sTradeGuideTrackerHeaderFormate.Append("Outstanding Position as on   II Exchange II ScripCode, AssosiataCode, ClientId, OpenDateTtime");

                using (StreamWriter file = new StreamWriter(sFilePath.ToString(), true))
                {
                    file.WriteLine(sTradeGuideTrackerHeaderFormate.ToString());
                }
                return sFilePath.ToString();
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
                return String.Empty;
            }
        }

        /// <summary>
        /// Batch export for the equity segment: it loads the settings form's master sheet for the
        /// last signal date, writes the report, and exits the application.
        /// </summary>
        public void ExportMISReportForEquity()
        {
            frmSetting.TodayDate = IntellectExtensions.ToDateTime(GetLastSignalTime()).Date;
            frmSetting.LoadDateWiseTGSMasterSheetAndNonPerforming();
            string strFilePath = ExportMISReportSingle();
            //Continue to generate Equity Cash - MIS file at EOD  :
            GenerateMisReport(strFilePath, StringResources.Strings.Get(6842));
            Application.Exit();
        }

        /// <summary>
        /// Batch export for the currency segment, following the same steps and exiting afterwards.
        /// </summary>
        public void ExportMISReportForCurrency()
        {
            frmSetting.TodayDate = IntellectExtensions.ToDateTime(GetLastSignalTime()).Date;
            frmSetting.LoadDateWiseTGSMasterSheetAndNonPerforming();
            string strFilePath = ExportMISReportSingle();
            GenerateMisReport(strFilePath, StringResources.Strings.Get(27278));
            Application.Exit();
        }

        /// <summary>
        /// Batch export for the commodity segment, following the same steps.
        /// </summary>
        public void ExportMISReportForComoddity()
        {
            frmSetting.TodayDate = IntellectExtensions.ToDateTime(GetLastSignalTime()).Date;
            frmSetting.LoadDateWiseTGSMasterSheetAndNonPerforming();
            string strFilePath = ExportMISReportSingle();
            GenerateMisReport(strFilePath, StringResources.Strings.Get(60686));
            // With merge export on, the application stays open here and ExportMergedMISReport
            // performs the exit.
            if (!broadCastConverter.MISMergeExport)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Writes one file covering all three segments, joined by commas, when merge export is on.
        /// It uploads that file to the network drive when that option is set, and always exits the
        /// application.
        /// </summary>
        public void ExportMergedMISReport()
        {
            if (broadCastConverter.MISMergeExport)
            {
                string strFilePath = CreateMergedExportFile();
                GenerateMisReport(strFilePath, StringResources.Strings.Get(6842) + "," + StringResources.Strings.Get(27278) + "," + StringResources.Strings.Get(60686));

                // Upload file to Network Drive
                if (broadCastConverter.MISUpload2NetworkDrive)
                {
                    UploadMisReport(strFilePath);
                }
            }

            Application.Exit();
        }

        /// <summary>
        /// The upload outcome is only logged with the server IP; neither success nor failure
        /// changes what the caller does next.
        /// </summary>
        private void UploadMisReport(string filePath)
        {
            if (NetworkFileUploader.FileUpload(filePath))
            {
                IntellectExtensions.Log(filePath + " Uploaded Successfuly to Network Drive, IP = " + Constants.networkCredentials.ServerIP);
            }
            else
            {
                IntellectExtensions.Log("Network Drive File Uploading Failed : filename: " + filePath + ", IP = " + Constants.networkCredentials.ServerIP);
            }
        }

        void GenerateMisReport(string strFilePath, string strStrategyType)
        {
            // Flags must be set before the helper reads masterSheet, because the report is
            // generated from that same table.
            UpdateMasterSheetFlags();
            signalHelper.GenerateMISReport(strFilePath, strStrategyType, frmSetting, masterSheet);
            // The completion message is suppressed in auto-login runs, where no user is present to
            // dismiss it.
            if (!broadCastConverter.AutoLogin)
                MessageBox.Show(@"MIS report generation completed.", @"Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Interactive export: the user picks segments on the settings form and the report is
        /// written for them. Any exception is logged and, outside auto-login, shown as a failure
        /// message.
        /// </summary>
        private void OnExportMisReportClick(object sender, EventArgs e)
        {
            try
            {
                frmSetting.TodayDate = IntellectExtensions.ToDateTime(GetLastSignalTime()).Date;
                // In auto-login mode only the date is set; no file is written here.
                if (!broadCastConverter.AutoLogin)
                {
                    // An already visible settings form is only brought forward, so the
                    // DialogResult checked next is whatever that form last recorded.
                    if (frmSetting.Visible)
                        frmSetting.BringToFront();
                    else
                        frmSetting.ShowDialog(this);

                    if (frmSetting.DialogResult == DialogResult.OK)
                    {
                        string strFilePath = ExportMISReportSingle();
                        string strStrategyType = "";
                        // Selected segments are joined with commas in equity, currency, commodity
                        // order, each as its numbered text (6842, 27278, 60686: the exchange the
                        // report compares with a signal's), for example texts 6842 and 60686 when
                        // only equity and commodity are ticked. If none is ticked, an empty list
                        // is passed.
                        if (frmSetting.FlagEquityExport && strStrategyType == "")
                            strStrategyType = StringResources.Strings.Get(6842);
                        if (frmSetting.FlagCurrencyExport)
                        {
                            if (strStrategyType == "")
                                strStrategyType = StringResources.Strings.Get(27278);
                            else
                                strStrategyType = strStrategyType + "," + StringResources.Strings.Get(27278);
                        }
                        if (frmSetting.FlagCommodityExport)
                        {
                            if (strStrategyType == "")
                                strStrategyType = StringResources.Strings.Get(60686);
                            else
                                strStrategyType = strStrategyType + "," + StringResources.Strings.Get(60686);
                        }
                        GenerateMisReport(strFilePath, strStrategyType);
                    }
                }
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
                if (!broadCastConverter.AutoLogin)
                    MessageBox.Show(@"MIS report generation failed.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the splitter bar with the RGB colour 204, 101, 17; senders that are not a
        /// SplitContainer are ignored.
        /// </summary>
        private void PaintSplitter(object sender, PaintEventArgs e)
        {
            SplitContainer splitContainer = sender as SplitContainer;
            if (splitContainer != null)
            {
                Graphics graphics = e.Graphics;
                SolidBrush brush = new SolidBrush(Color.FromArgb(204, 101, 17));
                graphics.FillRectangle(brush, splitContainer.SplitterRectangle.X, splitContainer.SplitterRectangle.Y,
                    splitContainer.SplitterRectangle.Width, splitContainer.SplitterRectangle.Height);
            }
        }

        /// <summary>
        /// Sends a Trendicator outgoing message with an empty body through broadCastConverter.
        /// </summary>
        private void RaiseTrendicatorMessage(object sender, EventArgs e)
        {
            broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.Trendicator, "");
        }
    }
}
