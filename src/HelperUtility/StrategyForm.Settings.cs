/*
 * Manages the strategy form's connection settings and its bulk optimization run. The connection
 * flag and three interval values are read from and written to DataConnection.ini under the
 * strategy settings path, with defaults used when the file is missing or reading fails. Two browse
 * handlers load a chosen CSV into a DataTable. AddSelectedStudies fills the results grid from
 * ticked strategy rows, so it and the optimization file load must run before the bulk handler.
 * That handler scans the grid, matches each study to CSV rows by code and strategy id, and starts
 * one BackgroundWorker per matched study.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;
using HelperUtility.Properties;
using Ini;
using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        #region Events Functions

        /// <summary>
        /// Each value is applied only when it parses, so a missing or malformed key leaves the
        /// current value in connectionSettings. LoadConnectionSettings then runs after either
        /// branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void LoadSettings()
        {
            try
            {
                #region Load new DataConnection

                if (!File.Exists(BroadCastConverterObj.StrategySettingPath + @"DataConnection.ini"))
                {
                    // With no file present, defaults stand in for every value.
                    ResetConnectionDefaults();
                }
                else
                {
                    IniFile ini = new IniFile(BroadCastConverterObj.StrategySettingPath + @"DataConnection.ini");
                    bool flag;
                    if (
                        bool.TryParse(
                            ini.IniReadValue(CommonClass.DataConnectionSetting, CommonClass.FlagDataConnection),
                            out flag))
                    {
                        connectionSettings.FlagCheckDataConnection = flag;
                    }
                    // interval is reused for three keys. Because each assignment sits behind a
                    // successful TryParse, a failed parse never carries the previous key's number
                    // into the next setting.
                    int interval;
                    if (
                        int.TryParse(
                            ini.IniReadValue(CommonClass.DataConnectionSetting, CommonClass.CashInterval), out interval))
                    {
                        connectionSettings.CashConnectionInterval = interval;
                    }
                    ;
                    if (
                        int.TryParse(
                            ini.IniReadValue(CommonClass.DataConnectionSetting, CommonClass.CommodityInterval),
                            out interval))
                    {
                        connectionSettings.CommodityConnectionInterval = interval;
                    }
                    if (
                        int.TryParse(
                            ini.IniReadValue(CommonClass.DataConnectionSetting, CommonClass.CurrencyInterval),
                            out interval))
                    {
                        connectionSettings.CurrencyConnectionInterval = interval;
                    }
                }

                LoadConnectionSettings();

                #endregion 
            }
            catch (Exception ex)
            {
                // Any exception from the ini reads or from LoadConnectionSettings restores
                // defaults and loads them again before logging, so values partly applied from the
                // file are replaced.
                ResetConnectionDefaults();
                LoadConnectionSettings();
                ex.Log();
            }
        }

        /// <summary>
        /// SaveConnectionSettings is called before anything is written, so whatever it leaves in
        /// connectionSettings is what reaches the file. Errors are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void SaveSettings(object sender, EventArgs e)
        {
            try
            {
                HighlightButton(resetNumericButton);

                SaveConnectionSettings();
                // Deleting the old file first means the new one holds only the four keys written
                // below, and any other key or section in the old file is dropped.
                if (File.Exists(BroadCastConverterObj.StrategySettingPath + @"DataConnection.ini"))
                    File.Delete(BroadCastConverterObj.StrategySettingPath + @"DataConnection.ini");

                #region Data Connection

                IniFile ini = new IniFile(BroadCastConverterObj.StrategySettingPath + @"DataConnection.ini");
                ini.IniWriteValue(CommonClass.DataConnectionSetting, CommonClass.FlagDataConnection,
                    connectionSettings.FlagCheckDataConnection.ToString());
                ini.IniWriteValue(CommonClass.DataConnectionSetting, CommonClass.CashInterval,
                    connectionSettings.CashConnectionInterval.ToString());
                ini.IniWriteValue(CommonClass.DataConnectionSetting, CommonClass.CommodityInterval,
                    connectionSettings.CommodityConnectionInterval.ToString());
                ini.IniWriteValue(CommonClass.DataConnectionSetting, CommonClass.CurrencyInterval,
                    connectionSettings.CurrencyConnectionInterval.ToString());
                #endregion
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// ParameterOptimizationData comes from the open-file handler, and resultsGrid rows come
        /// from AddSelectedStudies. With no table or an empty table, nothing runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void btnParameterOptimization_Click(object sender, EventArgs e)
        {
            if (ParameterOptimizationData == null || ParameterOptimizationData.Rows.Count == 0)
            {
                MessageBox.Show(@"There is not any csv file to Open");
                return;
            }
            // length is the position of the Param column, and every column before it makes up one
            // parameter line. Example: columns A,B,C,Param,D,IsPositionalWMA give length 3 and
            // lastcol 5, so each row contributes its first three fields.
            int length = ParameterOptimizationData.Columns.IndexOf("Param");
            int lastcol = ParameterOptimizationData.Columns.IndexOf("IsPositionalWMA");

            if (lastcol == -1)
            {
                MessageBox.Show(@"Please check the file Its does not contains POsition index");
                return;
            }

            // IsPositionalWMA must come after Param, or the file is rejected before any worker is
            // built.
            if (lastcol < length)
            {
                MessageBox.Show(@"This file does not contribute into Bulk Profitablity, Please update the file with All Parameter Need to be generated Wit ParameterIndex");
                return;
            }

            #region Gernerate Batch files

            HighlightButton(gridRefreshButton);

            BulkProfitabilityCompletedCount = resultsGrid.Rows.Count;
            int studyPos = -1;
            mainTabs.SelectedIndex = 7;
            List<TBulkProfitabilityRecord> lstBulkProfitability = new List<TBulkProfitabilityRecord>();
            for (int i = 0; i < resultsGrid.Rows.Count; i++)
            {
                // Column 0 of the results grid holds the study position that AddSelectedStudies
                // stored.
                studyPos = Convert.ToInt32(resultsGrid[0, i].Value);
                // Studies without loaded bar data are skipped and get no worker.
                if (StudyRecords[studyPos].ScripInfo[0].DataArray != null)
                {
                    // Trimming happens only while barsTrimmed is false. This method never sets it.
                    if (!barsTrimmed)
                        TrimTrailingBars(studyPos, 0);
                    // Rows match when column 0 equals the study's CurCode and column 2 equals its
                    // StrategyId as text. This is plain string equality, so a difference in case
                    // or spacing means no match.
                    var results = from myRow in ParameterOptimizationData.AsEnumerable()
                        where myRow.Field<string>(0) == StudyRecords[studyPos].CurCode
                              && myRow.Field<string>(2) == StudyRecords[studyPos].StrategyId.ToString()
                        select myRow;
                    // par holds a header at index 0, then one comma-joined line per matched row.
                    // Two matches give a three-element array.
                    string[] par = new string[results.Count() + 1];

                    var val = "";
                    if (results.Count() > 0)
                    {
                        foreach (DataColumn dc in ParameterOptimizationData.Columns)
                        {
                            // The header stops at Param, so its column names line up with the
                            // first length fields joined for each row.
                            if (dc.ColumnName == "Param") break;
                            if (val == "")
                                val = dc.ColumnName;
                            else
                                val = val + "," + dc.ColumnName;
                        }

                        par[0] = val;
                        int j = 1;
                        foreach (DataRow dr in results)
                        {
                            val = "";
                            for (int i1 = 0; i1 < length; i1++)
                            {
                                if (val == "")
                                    val = dr.Field<string>(i1);
                                else
                                    val = val + "," + dr.Field<string>(i1);
                            }
                            par[j] = val;
                            j++;
                        }

                        var studyRecord = new TBulkProfitabilityRecord()
                        {
                            StudyPos = studyPos,
                            RowPos = i,
                            ParamData = par,
                            StartTime = DateTime.Now
                        };
                        // Iterations is the number of matched rows. In the two-match example,
                        // par.Length is 3 and Iterations is 2.
                        studyRecord.Iterations = par.Length - 1;
                        // Each study gets its own worker. All workers share OnWorkerDoWork and
                        // OnProgressChanged, and each receives its record as the argument.
                        BackgroundWorker backgroundWorkingThread = new BackgroundWorker();
                        backgroundWorkingThread.WorkerReportsProgress = true;

                        backgroundWorkingThread.DoWork += OnWorkerDoWork;
                        backgroundWorkingThread.ProgressChanged += OnProgressChanged;
                        studyRecord.bgw = backgroundWorkingThread;
                        lstBulkProfitability.Add(studyRecord);
                    }
                }
            }

            // Workers start only after the whole grid has been scanned and every record built.
            for (int i = 0; i < lstBulkProfitability.Count; i++)
            {
                lstBulkProfitability[i].bgw.RunWorkerAsync(lstBulkProfitability[i]);
            }

            #endregion
        }

        /// <summary>
        /// Multiselect is turned off for this single pick and set back to true afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void btnParameterOptimizationOpenFile_Click(object sender, EventArgs e)
        {
            fileDialog.InitialDirectory = BroadCastConverterObj.ScanPath;
            fileDialog.Filter = "csv file (*.csv) | *.csv";
            fileDialog.Title = Resources.Open_Optimization_file;
            fileDialog.FileName = string.Empty;
            fileDialog.Multiselect = false;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string strFileName = fileDialog.FileName;
                if (!File.Exists(strFileName)) return;
                SetButtonAlert(gridExportButton, "Please Wait");
                try
                {
                    // The path is shown before loading, so it stays in the text box even if the
                    // read fails.
                    filePathTextBox.Text = strFileName;
                    // The table is replaced with an empty one first. If the read throws, an empty
                    // table remains, and the bulk button then reports that there is no file.
                    ParameterOptimizationData = new DataTable();
                    ParameterOptimizationData = ParameterOptimizationData.LoadFromFile(strFileName);
                }
                catch (IOException)
                {
                    // Only an IOException is handled here.
                    fileDialog.Multiselect = true;
                    MessageBox.Show(
                        @"This File is being used by another program. Close the other program and try again.");
                }
            }
            fileDialog.Multiselect = true;
        }

        /// <summary>
        /// Follows the same pattern as the optimization file picker, but fills
        /// TGSMasterSheetDataTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void BrowseTgsMasterSheet(object sender, EventArgs e)
        {
            fileDialog.InitialDirectory = BroadCastConverterObj.ScanPath;
            fileDialog.Filter = @"Master Sheet (*.csv) | *.csv";
            fileDialog.Title = Resources.Open_TGS_Master_Sheet;
            fileDialog.FileName = string.Empty;
            fileDialog.Multiselect = false;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // The button is highlighted before the existence check, so it changes even when
                // the chosen file has vanished.
                HighlightButton(gridSearchButton);
                string strFileName = fileDialog.FileName;
                if (!File.Exists(strFileName)) return;
                filePathTextBox.Text = strFileName;
                // A failed read leaves this new empty table, not the previously loaded sheet.
                TGSMasterSheetDataTable = new DataTable();
                try
                {
                    TGSMasterSheetDataTable = TGSMasterSheetDataTable.LoadFromFile(strFileName);
                }
                catch (IOException)
                {
                    MessageBox.Show(
                        @"This File is being used by another program. Close the other program and try again.");
                }
            }
            fileDialog.Multiselect = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void AddSelectedStudies(object sender, EventArgs e)
        {
            // With no strategy rows, the results grid and SymbolQueue are left untouched.
            if (strategyGrid.Rows.Count <= 0) return;
            HighlightButton(addSelectedButton);
            mainTabs.SelectedIndex = 7;
            int studyPos = 0;
            // SymbolQueue is cleared on each call and prevents duplicate labels within this pass.
            SymbolQueue.Clear();
            for (int j = 0; j < strategyGrid.Rows.Count; j++)
            {
                // Column 8 holds the tick state, and only ticked rows are processed.
                if ((bool) strategyGrid[8, j].Value)
                {
                    studyPos = Convert.ToInt32(strategyGrid[0, j].Value);
                    // intDataCount stays 0 for studies without bar data, and those studies still
                    // get a results row.
                    int intDataCount = 0;
                    if (StudyRecords[studyPos].ScripInfo[0].DataArray != null)
                    {
                        if (!barsTrimmed)
                            TrimTrailingBars(studyPos, 0);
                        intDataCount = StudyRecords[studyPos].ScripInfo[0].DataArray.Length;
                        // The per-field arrays are built after any trim, so each array has the
                        // same length as the DataArray recorded in intDataCount.
                        StudyRecords[studyPos].ScripInfo[0].TradeDate = StudyRecords[studyPos].ScripInfo[0].DataArray.AsEnumerable().Select(p => p.TradeDate).ToArray();
                        // Only trade dates at or above the fixed threshold are kept. Duplicates
                        // are removed, and the first-seen order is preserved.
                        StudyRecords[studyPos].ScripInfo[0].DistinctTradeDate = StudyRecords[studyPos].ScripInfo[0].TradeDate.AsEnumerable().Where(k => k >= 20150609).Select(t => t).Distinct().ToArray();
                        StudyRecords[studyPos].ScripInfo[0].Open = StudyRecords[studyPos].ScripInfo[0].DataArray.AsEnumerable().Select(p => p.Open).ToArray();
                        StudyRecords[studyPos].ScripInfo[0].Low = StudyRecords[studyPos].ScripInfo[0].DataArray.AsEnumerable().Select(p => p.Low).ToArray();
                        StudyRecords[studyPos].ScripInfo[0].High = StudyRecords[studyPos].ScripInfo[0].DataArray.AsEnumerable().Select(p => p.High).ToArray();
                        StudyRecords[studyPos].ScripInfo[0].Close = StudyRecords[studyPos].ScripInfo[0].DataArray.AsEnumerable().Select(p => p.Close).ToArray();
                        StudyRecords[studyPos].ScripInfo[0].Qty = StudyRecords[studyPos].ScripInfo[0].DataArray.AsEnumerable().Select(p => p.Qty).ToArray();
                    }
                    var StrategyName = IntellectExtensions.GetStrategyName(StudyRecords[studyPos].StrategyType);
                    // The label is the strategy name, "(" and the script name. A second ticked row
                    // with the same label adds no new grid row.
                    if (!SymbolQueue.Contains(StrategyName + "(" + StudyRecords[studyPos].ScripInfo[0].CurScName))
                    {
                        // The row holds the study position, the label and the bar count, followed
                        // by zeroed cells.
                        resultsGrid.Rows.Add(new object[]
                        {
                            studyPos,
                            StrategyName + "(" + StudyRecords[studyPos].ScripInfo[0].CurScName, intDataCount, 0, 0, "0"
                        });
                        SymbolQueue.Add(StrategyName + "(" + StudyRecords[studyPos].ScripInfo[0].CurScName);
                    }
                    // BulkMode is set for every ticked row, including one skipped as a duplicate.
                    BulkMode = true;
                }
            }          
        }

        #endregion
    }
}
