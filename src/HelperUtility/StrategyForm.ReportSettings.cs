/*
 * Runs the StrategyForm's study-loading, refresh, report-setting and grid-click handlers. Import
 * reads time windows from KnowledgeBase.txt into second counts, then loads the chosen analysis
 * files that are not already in the strategy grid and redraws the grid once. Report flags live in
 * reportSettings. The checkboxes, the INI file and the defaults reach each other only by copying
 * through reportSettings. Refresh clears every study's history-received marks before starting
 * ReloadSectionFive on a worker task. Cell clicks pick a study by the index stored in the row, not
 * by the row's position.
 */
namespace HelperUtility
{
    using WeifenLuo.WinFormsUI.Docking;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;

public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Uses UserState as the record whose row is updated, and treats ProgressPercentage as a
        /// count of finished iterations, not a percent.
        /// </summary>
        private  void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            TBulkProfitabilityRecord record = (TBulkProfitabilityRecord)e.UserState;
            this.resultsGrid[3, record.RowPos].Value = record.Iterations.ToString() + StringResources.Strings.GetString(127718) + e.ProgressPercentage.ToString();
            // The percentage is computed in integer arithmetic before conversion. For example, 50
            // done of 200 iterations gives 50*100/200 = 25.
            this.resultsGrid[4, record.RowPos].Value = Convert.ToInt32(e.ProgressPercentage * 100 / record.Iterations);
        }

        /// <summary>
        /// These are the defaults used when the settings file is missing or unreadable.
        /// </summary>
        private  void ResetReportSettings()
        {
            this.reportSettings.FlagShowMonthlyStrikeRate = false;
            this.reportSettings.FlagShowConcatenatedParameters = false;
            this.reportSettings.FlagShowScripSymbol = false;
            this.reportSettings.FlagShowScripCode = false;
            this.reportSettings.FlagShowOptimizationDate = false;
            this.reportSettings.FlagShowCombinedReport = false;
        }

        private  void OnSelectFilesClick(object sender, EventArgs e)
        {
            // Created on first use. Each selection then clears and refills the same list.
            if (this.fileNames == null)
                this.fileNames = new List<string>();
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                DefaultExt = ".alf",
                InitialDirectory = BroadCastConverterObj.AlertsPath,
                Title = "Select Multiple Alerts Files",
                FileName = ".alf",
                Filter = "Alert file |*.alf",
                FilterIndex = 1
            };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.HighlightButton(this.ImportButton);
                    this.fileNames.Clear();
                    // Takes the chosen file's name without its folder and keeps only the part
                    // before the first underscore as the prefix for the per-study names. A name
                    // with no underscore makes IndexOf return -1, so Substring throws and the
                    // catch below shows the mismatch message.
                    string str = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    str = str.Substring(0, str.IndexOf("_"));
                    // The loop walks ResultsGrid rows by study index. The grid is expected to have
                    // at least one row per StudyRecords entry, otherwise the row access throws
                    // into the catch.
                    for (int i = 0; i < this.StudyRecords.Length; i++)
                    {
                        // An empty cell is skipped by this null test.
                        if ((this.ResultsGrid[1, i].Value != null) && (this.ResultsGrid[1, i].Value.ToString().Trim() != ""))
                        {
                            // The file being probed is "<prefix>_<column 1 value>.alf" in the
                            // alerts folder. Only studies that have such a file are counted, by
                            // the name Analyse opens.
                            if (File.Exists(string.Format(@"{0}\{1}_{2}", BroadCastConverterObj.AlertsPath, str, this.ResultsGrid[1, i].Value.ToString()) + ".alf"))
                                this.fileNames.Add(string.Format(@"{0}_{1}.alf", str, this.ResultsGrid[1, i].Value.ToString()));
                        }
                    }
                    // The label and DisconnectButton are shown only when at least one matching
                    // alerts file was found. Otherwise both are hidden so a stale count does not
                    // stay visible.
                    if (this.fileNames.Any<string>())
                    {
                        this.devLabel.Text = string.Format(@" Analysis file selected for {0} more Scrips ", this.fileNames.Count);
                        this.devLabel.Visible = true;
                        this.DisconnectButton.Visible = true;
                    }
                    else
                    {
                        this.devLabel.Visible = false;
                        this.DisconnectButton.Visible = false;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("This alert file does not match as per the currently loaded signals");
                }
            }
        }

        private  void OnLayoutSelectionChanged(object sender, EventArgs e)
        {
            // Acts only while the layout tab is showing. Checking DisplayRadio collapses the first
            // panel and checking GridControlRadio collapses the second.
            if (this.mainTabs.SelectedTab == this.layoutTab)
            {
                this.layoutSplitter.Panel1Collapsed = this.DisplayRadio.Checked;
                this.layoutSplitter.Panel2Collapsed = this.GridControlRadio.Checked;
            }
        }

        private  void OnImportClick(object sender, EventArgs e)
        {
            // The whole import runs only in this radio mode. Otherwise the user just gets the
            // informational prompt.
            if (this.UseOaDatesRadio.Checked)
            {
                string path = Application.StartupPath + @"\KnowledgeBase.txt";
                if (!File.Exists(path))
                {
                    MessageBox.Show("Secret: KnowledgeBase file is missing. All studies will be source from : ", "Critical Exception message for both Historical and Offline mode usage.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    string[] strArray = File.ReadAllLines(path);
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        // Each line needs at least four comma-separated fields: mode tag in field
                        // 1, start time in 2, end time in 3. A shorter line is skipped.
                        string[] strArray2 = strArray[i].Split(new char[] { ',' });
                        // Lines with fewer than four fields are skipped. If several lines carry
                        // the same mode tag, the last one wins because each one overwrites the
                        // same fields.
                        if (strArray2.Length < 4)
                            continue;
                        if (strArray2[1] == "OFFLINE")
                        {
                            // Convert.ToDateTime throws on unparsable text. There is no try block
                            // here, so such a line ends the handler.
                            DateTime time = Convert.ToDateTime(strArray2[2]);
                            DateTime time2 = Convert.ToDateTime(strArray2[3]);
                            // Converts the start time to seconds since midnight. For example,
                            // 09:15 gives 9*0xe10 + 15*60 = 32400 + 900 = 33300.
                            this.bestRank = (time.Hour * 0xe10) + (time.Minute * 60);
                            this.currentStep = (time2.Hour * 0xe10) + (time2.Minute * 60);
                            // Adds those seconds to today's date and stores the seconds elapsed
                            // since the fixed reference date as an int. End and start get one
                            // value each.
                            this.MaxAllowedTime = Convert.ToInt32((DateTime.Now.Date.AddSeconds(this.currentStep) - new DateTime(0x7bc, 1, 1, 0, 0, 0)).TotalSeconds);
                            this.sessionStartEpoch = Convert.ToInt32((DateTime.Now.Date.AddSeconds(this.bestRank) - new DateTime(0x7bc, 1, 1, 0, 0, 0)).TotalSeconds);
                            continue;
                        }
                        if (strArray2[1] == "HISTORICAL")
                        {
                            DateTime time3 = Convert.ToDateTime(strArray2[2]);
                            DateTime time4 = Convert.ToDateTime(strArray2[3]);
                            // HISTORICAL fills its own set of fields in the same way as OFFLINE.
                            this.closeOffset = (time3.Hour * 0xe10) + (time3.Minute * 60);
                            this.secondEndSeconds = (time4.Hour * 0xe10) + (time4.Minute * 60);
                            this.minTrades = Convert.ToInt32((DateTime.Now.Date.AddSeconds(this.secondEndSeconds) - new DateTime(0x7bc, 1, 1, 0, 0, 0)).TotalSeconds);
                            this.endYear = Convert.ToInt32((DateTime.Now.Date.AddSeconds(this.closeOffset) - new DateTime(0x7bc, 1, 1, 0, 0, 0)).TotalSeconds);
                        }
                        else if (strArray2[1] == "HISTORICAL_EOD")
                        {
                            DateTime time5 = Convert.ToDateTime(strArray2[2]);
                            DateTime time6 = Convert.ToDateTime(strArray2[3]);
                            // HISTORICAL_EOD fills a third set of fields the same way.
                            this.dailyOffset = (time5.Hour * 0xe10) + (time5.Minute * 60);
                            this.maxSteps = (time6.Hour * 0xe10) + (time6.Minute * 60);
                            this.barsBack = Convert.ToInt32((DateTime.Now.Date.AddSeconds(this.maxSteps) - new DateTime(0x7bc, 1, 1, 0, 0, 0)).TotalSeconds);
                            this.thirdStartEpoch = Convert.ToInt32((DateTime.Now.Date.AddSeconds(this.dailyOffset) - new DateTime(0x7bc, 1, 1, 0, 0, 0)).TotalSeconds);
                        }
                    }
                    // fileDialog is a shared field, so its folder, filter, title and default name
                    // are set again before each use.
                    this.fileDialog.InitialDirectory = BroadCastConverterObj.ScanPath;
                    this.fileDialog.Filter = "Analysis Fle(s)|*.aln";
                    this.fileDialog.Title = "Open Analysis file(s)";
                    this.fileDialog.FileName = "Weighted Analysis *.aln";
                    int num2 = 0;
                    if (this.fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.HighlightButton(this.DeleteButton);
                        string[] fileNames = this.fileDialog.FileNames;
                        for (int j = 0; j < fileNames.Length; j++)
                        {
                            bool scripNotPresentInStudyLocalGrid = true;
                            // Keeps the last path segment and splits it on '_' and '.'. For
                            // example, "ABC_123.aln" gives tokens "ABC", "123" and "aln". Token 0
                            // is compared with strategyGrid column 1 and token 1 with column 4.
                            string[] fileNameOnly = fileNames[j].Split(new char[] { '\\', '/' });
                            fileNameOnly = fileNameOnly[fileNameOnly.Length - 1].Split(new char[] { '_', '.' });
                            for (int k = 0; k < this.strategyGrid.RowCount; k++)
                            {
                                // A file whose two tokens match an existing grid row is counted in
                                // num2 and is not loaded again.
                                if ((fileNameOnly[0] == this.strategyGrid[1, k].Value.ToString()) && (fileNameOnly[1] == this.strategyGrid[4, k].Value.ToString()))
                                {
                                    scripNotPresentInStudyLocalGrid = false;
                                    num2++;
                                    break;
                                }
                            }
                            // When a non-tradable list has been loaded, only files whose second
                            // token is not in LoadedStudies are loaded. The radio mode is not
                            // consulted on this path.
                            if (this.LoadedStudies.Count > 0)
                            {
                                if (!this.LoadedStudies.Contains(fileNameOnly[1]) && scripNotPresentInStudyLocalGrid)
                                {
                                    this.LoadStudyFile(fileNames[j], 0);
                                }
                            }
                            else if (!this.UseOaDatesRadio.Checked)
                            {
                                if (scripNotPresentInStudyLocalGrid)
                                {
                                    this.LoadStudyFile(fileNames[j], 0);
                                }
                            }
                            else if (scripNotPresentInStudyLocalGrid)
                            {
                                // With no non-tradable list loaded, new files are read through
                                // LoadStudyFile2.
                                this.LoadStudyFile2(fileNames[j], 0);
                            }
                        }
                        // The grid is rebuilt once, after all selected files have been read.
                        this.LoadStrategyGrid();
                        if (num2 > 0)
                        {
                            // num2 is the number of selected files that matched rows already in
                            // the grid.
                            string message = num2.ToString() + " Study instances loaded from scanned directory.";
                            MessageBox.Show(message, "Load Informational", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        if (this.devEnabledCheck.Checked)
                        {
                            this.loadProgressBar.Visible = true;
                            this.loadProgressBar.Minimum = 0;
                            // The bar's range is the number of selected files scaled by 0x3e8.
                            this.loadProgressBar.Maximum = this.fileDialog.FileNames.Length * 0x3e8;
                            this.QueueAllScripsForSignals();
                        }
                        this.AppendLog("StrategyStudy.settings");
                    }
                }
            }
            else
            {
                MessageBox.Show("Please Select EFQS People mode to use this Feature.", "Load Informational", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private  void OnRefreshClick(object sender, EventArgs e)
        {
            this.loadProgressBar.Visible = true;
            this.progressTimer.Interval = 500;
            this.progressTimer.Enabled = true;
            this.HighlightButton(this.CloseButton);
            // Marks history as not received so the reload fetches it again. Section 0 studies
            // reset only their first ScripInfo entry, and other sections reset every entry.
            for (int i = 0; i < this.StudyRecords.Length; i++)
            {
                if (this.StudyRecords[i].Section == 0)
                {
                    this.StudyRecords[i].ScripInfo[0].EODHistoryRecvd = false;
                }
                else
                {
                    for (int j = 0; j < this.StudyRecords[i].ScripInfo.Length; j++)
                    {
                        this.StudyRecords[i].ScripInfo[j].EODHistoryRecvd = false;
                    }
                }
            }
            // The offline date is read only when all three connections are down and the date file
            // exists.
            if ((!this.broadcastConverter.Connection.isIQSConnected && !this.broadcastConverter.Connection.isServerForChartsConnected) && (!this.broadcastConverter.Connection.isStrategyServerConnected && File.Exists(BroadCastConverterObj.SettingPath + @"\STRATEGY_OFFLINE_DATE")))
            {
                string[] strArray = File.ReadAllLines(BroadCastConverterObj.SettingPath + @"\STRATEGY_OFFLINE_DATE");
                if (strArray.Length != 0)
                {
                    // The first line is split on '-' into year, month and day. A line with fewer
                    // than three parts leaves SavedDate and barsTrimmed unchanged, and non-numeric
                    // parts make Convert.ToInt32 throw.
                    string[] strArray2 = strArray[0].Split(new char[] { '-' });
                    if (strArray2.Length >= 3)
                    {
                        int year = Convert.ToInt32(strArray2[0]);
                        int month = Convert.ToInt32(strArray2[1]);
                        int day = Convert.ToInt32(strArray2[2]);
                        this.SavedDate = new DateTime(year, month, day);
                        this.barsTrimmed = true;
                    }
                }
            }
            // ReloadSectionFive runs on a thread-pool task, so this handler returns without
            // waiting for it.
            Task.Factory.StartNew(new Action(this.ReloadSectionFive));
        }

        private  void OnSecondaryModeChecked(object sender, EventArgs e)
        {
            // Unchecks devSimRadio whenever this handler fires, keeping the two options apart by
            // hand.
            this.devSimRadio.Checked = false;
        }

        private  void OnFileModeChecked(object sender, EventArgs e)
        {
            this.UseOaDatesRadio.Checked = false;
        }

        /// <summary>
        /// This is the exact mirror of ApplySettingsToCheckBoxes. A checkbox-to-flag pairing
        /// changed here must be changed there too, or saved and shown values drift apart.
        /// </summary>
        private  void CopyCheckBoxesToSettings()
        {
            this.reportSettings.FlagShowMonthlyStrikeRate = this.monthlyStrikeRateCheckBox.Checked;
            this.reportSettings.FlagShowConcatenatedParameters = this.concatenatedParamsCheckBox.Checked;
            this.reportSettings.FlagShowScripSymbol = this.filterRangeCheck.Checked;
            this.reportSettings.FlagShowScripCode = this.filterMaxCheck.Checked;
            this.reportSettings.FlagShowOptimizationDate = this.filterMinCheck.Checked;
            this.reportSettings.FlagShowCombinedReport = this.combinedReportCheckBox.Checked;
        }

        private  void ApplySettingsToCheckBoxes()
        {
            this.monthlyStrikeRateCheckBox.Checked = this.reportSettings.FlagShowMonthlyStrikeRate;
            this.concatenatedParamsCheckBox.Checked = this.reportSettings.FlagShowConcatenatedParameters;
            this.filterRangeCheck.Checked = this.reportSettings.FlagShowScripSymbol;
            this.filterMaxCheck.Checked = this.reportSettings.FlagShowScripCode;
            this.filterMinCheck.Checked = this.reportSettings.FlagShowOptimizationDate;
            this.combinedReportCheckBox.Checked = this.reportSettings.FlagShowCombinedReport;
        }

        private  void LoadReportSettings()
        {
            try
            {
                // Save uses the same file path and section names, so any change to these resources
                // must be made in both places.
                string settingsFile = BroadCastConverterObj.StrategySettingPath + StringResources.Strings.GetString(136270);
                if (File.Exists(settingsFile))
                {
                    Ini.IniFile ini = new Ini.IniFile(settingsFile);
                    string section = StringResources.Strings.GetString(136312);
                    bool flag;
                    // Each flag is overwritten only when its key parses as a bool. A missing or
                    // malformed key keeps whatever value reportSettings already held.
                    if (bool.TryParse(ini.IniReadValue(section, StringResources.Strings.GetString(136344)), out flag))
                        this.reportSettings.FlagShowMonthlyStrikeRate = flag;
                    if (bool.TryParse(ini.IniReadValue(section, StringResources.Strings.GetString(136390)), out flag))
                        this.reportSettings.FlagShowConcatenatedParameters = flag;
                    if (bool.TryParse(ini.IniReadValue(section, StringResources.Strings.GetString(136446)), out flag))
                        this.reportSettings.FlagShowScripSymbol = flag;
                    if (bool.TryParse(ini.IniReadValue(section, StringResources.Strings.GetString(136480)), out flag))
                        this.reportSettings.FlagShowScripCode = flag;
                    if (bool.TryParse(ini.IniReadValue(section, StringResources.Strings.GetString(136510)), out flag))
                        this.reportSettings.FlagShowOptimizationDate = flag;
                    if (bool.TryParse(ini.IniReadValue(section, StringResources.Strings.GetString(136554)), out flag))
                        this.reportSettings.FlagShowCombinedReport = flag;
                }
                else
                {
                    this.ResetReportSettings();
                }
                // The checkboxes are refreshed from reportSettings on every path, including the
                // reset-to-defaults and exception paths.
                this.ApplySettingsToCheckBoxes();
            }
            catch (Exception exception)
            {
                this.ResetReportSettings();
                this.ApplySettingsToCheckBoxes();
                IntellectExtensions.Log(exception);
            }
        }

        private  void OnSaveSettingsClick(object sender, EventArgs e)
        {
            try
            {
                // The checkboxes are copied first, so what is written matches what the user
                // currently sees.
                this.CopyCheckBoxesToSettings();
                string settingsFile = BroadCastConverterObj.StrategySettingPath + StringResources.Strings.GetString(136270);
                // Deleting the old file first means the rewritten file holds only the six keys
                // below.
                if (File.Exists(settingsFile))
                    File.Delete(settingsFile);
                Ini.IniFile ini = new Ini.IniFile(settingsFile);
                string section = StringResources.Strings.GetString(136312);
                ini.IniWriteValue(section, StringResources.Strings.GetString(136344), this.reportSettings.FlagShowMonthlyStrikeRate.ToString());
                ini.IniWriteValue(section, StringResources.Strings.GetString(136390), this.reportSettings.FlagShowConcatenatedParameters.ToString());
                ini.IniWriteValue(section, StringResources.Strings.GetString(136446), this.reportSettings.FlagShowScripSymbol.ToString());
                ini.IniWriteValue(section, StringResources.Strings.GetString(136480), this.reportSettings.FlagShowScripCode.ToString());
                ini.IniWriteValue(section, StringResources.Strings.GetString(136510), this.reportSettings.FlagShowOptimizationDate.ToString());
                ini.IniWriteValue(section, StringResources.Strings.GetString(136554), this.reportSettings.FlagShowCombinedReport.ToString());
                // The button alert is raised only when every write succeeds. Any exception skips
                // it and is only logged.
                this.SetButtonAlert(this.filterClearButton, StringResources.Strings.GetString(57706));
            }
            catch (Exception exception)
            {
                IntellectExtensions.Log(exception);
            }
        }

        private  void OnFormShown(object sender, EventArgs e)
        {
            this.publishSignalsCheckBox.Enabled = this.broadcastConverter.AllowSignalPublishing;
            this.AutoMode = false;
            // This is the same column that clicks on column 13 write to. It is shown only in
            // imShiftMode.
            this.strategyGrid.Columns[StringResources.Strings.GetString(111192)].Visible = this.broadcastConverter.IndigoMode == TIndigoMode.imShiftMode;
        }

        private  void OnStatusRefresh(object sender, EventArgs e)
        {
            this.AppendLog(StringResources.Strings.GetString(136594));
        }

        private  void OnFormResize(object sender, EventArgs e)
        {
            // The grid always takes 55% of the form's width, rounded down. For example, a width of
            // 1001 gives 1001*55/100 = 550.
            this.strategyGrid.Width = this.Width * 55 / 100;
        }

        private  void OnStrategyGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            // Header clicks arrive with a negative row index and are ignored.
            if (row < 0)
                return;
            // The study index comes from a cell value, not from the row position, so it stays
            // correct after the grid is sorted.
            int studyIndex = Convert.ToInt32(this.strategyGrid.Rows[row].Cells[StringResources.Strings.GetString(124416)].Value);
            if (e.ColumnIndex == 13)
            {
                StringBuilder prompt = new StringBuilder();
                prompt.AppendLine(StringResources.Strings.GetString(136642));
                prompt.AppendLine(StringResources.Strings.GetString(136778));
                // OK turns publishing on and Cancel turns it off. Neither answer leaves the
                // previous state unchanged.
                bool publish = MessageBox.Show(prompt.ToString(), StringResources.Strings.GetString(136854), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
                string publishColumn = StringResources.Strings.GetString(111192);
                this.StudyRecords[studyIndex].ScripInfo[0].ManualPublish = publish;
                this.strategyGrid.Rows[row].Cells[publishColumn].Value = publish;
                ((DataGridViewCheckBoxCell)this.strategyGrid.Rows[row].Cells[publishColumn]).Selected = publish;
                // The loaded-studies table is searched by exchange, code and strategy type, so
                // those three must identify the study's row there.
                this.StudiesLoadedTable.Rows.Find(new object[] { this.StudyRecords[studyIndex].ScripInfo[0].CurExch, this.StudyRecords[studyIndex].ScripInfo[0].CurCode, this.StudyRecords[studyIndex].StrategyType })[publishColumn] = publish;
                string entry = StringResources.Strings.GetString(42034)
                    + DateTime.Now.ToString(StringResources.Strings.GetString(60116))
                    + StringResources.Strings.GetString(136884)
                    + Convert.ToString(this.strategyGrid.Rows[row].Cells[StringResources.Strings.GetString(119236)].Value)
                    + (publish ? StringResources.Strings.GetString(136926) : StringResources.Strings.GetString(137006));
                // The change is appended to the file at ErrorLogPath and also shown through
                // AppendLog.
                File.AppendAllText(this.ErrorLogPath, entry);
                this.AppendLog((publish ? StringResources.Strings.GetString(136950) : StringResources.Strings.GetString(137030)) + this.StudyRecords[studyIndex].ScripInfo[0].CurScName);
                // Commits the pending cell edit so the checkbox shows the value set in code.
                this.strategyGrid.EndEdit();
            }
            else if (e.ColumnIndex == 14)
            {
                // Removing a study is refused while signal publishing is checked.
                if (this.publishSignalsCheckBox.Checked)
                    MessageBox.Show(this, StringResources.Strings.GetString(137086), StringResources.Strings.GetString(137168));
                else
                    this.RemoveStudyAt(studyIndex);
            }
        }
    }
}
