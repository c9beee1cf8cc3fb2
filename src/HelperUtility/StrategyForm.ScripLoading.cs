/*
 * Event handlers for a docked strategy form: they fill a symbol combo box from StudyRecords,
 * enable the date picker and refill the signal views when the source changes, start a background
 * load after confirmation, set row check cells and track load progress on a timer. Section-0
 * records are read through their first ScripInfo, and records in other sections through every
 * ScripInfo element. DisplayRadio or GridControlRadio decides which view is refreshed. When the
 * progress timer finds every scrip loaded, it stops, sets AutoMode and writes a data count into
 * each strategy grid row.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HelperUtility;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Security.Policy;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms.VisualStyles;
namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        #region Radio Button Clicked
        /// <summary>
        /// The checked radio's tag picks the section. Tag 0 adds one item per section-0 record,
        /// made from the first ScripInfo's exchange, a resource separator and the scrip name. Tag 1
        /// adds every Gname of each section-1 record. Any other tag disables the combo.
        /// Items.Contains skips duplicates, so two records giving the same text produce a single
        /// item.
        /// </summary>
        private void PopulateScripCombo(object sender, EventArgs e)
        {
            int i = ((sender as RadioButton).Parent as GroupBox).GetSelectedRadioButtonTag();
            // Clearing items and text first stops a selection from the previous section from
            // carrying over.
            scripCombo.Items.Clear();
            scripCombo.Text = "";
            switch (i)
            {
                case 0:
                    for (int loop = 0; loop < StudyRecords.Length; loop++)
                    {
                        if (StudyRecords[loop].Section == i)
                        {
                            string sym = StudyRecords[loop].ScripInfo[0].CurExch.ToString() + HelperUtility.Properties.Resources._7cabe2f7e6e64cbaab91c36666034241 + StudyRecords[loop].ScripInfo[0].CurScName;
                            if (!scripCombo.Items.Contains(sym))
                            {
                                scripCombo.Items.Add(sym);
                            }
                        }
                    }
                    scripCombo.Enabled = true;
                    break;
                case 1:
                    {
                        for (int loop = 0; loop < StudyRecords.Length; loop++)
                        {
                            if (StudyRecords[loop].Section == i)
                            {
                                for (int comLoop = 0; comLoop < StudyRecords[loop].ScripInfo.Length; comLoop++)
                                {
                                    string sym = StudyRecords[loop].ScripInfo[comLoop].Gname;
                                    if (!scripCombo.Items.Contains(sym))
                                    {
                                        scripCombo.Items.Add(sym);
                                    }
                                }
                            }
                        }
                        scripCombo.Enabled = true;
                        break;
                    }
                default:
                    scripCombo.Enabled = false;
                    break;
            }
            // The active view is reloaded after the combo is refilled; if neither view radio is
            // checked, nothing reloads.
            if (DisplayRadio.Checked)
            {
                LoadTradeSignals();
            }
            else if (GridControlRadio.Checked)
            {
                LoadGridControlData();
            }
        }
        private void OnSourceRadioChanged(object sender, EventArgs e)
        {
            int i = ((sender as RadioButton).Parent as GroupBox).GetSelectedRadioButtonTag();
            // Tags 2 and above enable the date picker, and tags 0 and 1 disable it.
            if (i >= 2)
            {
                DatePicker.Enabled = true;
            }
            else
            {
                DatePicker.Enabled = false;
            }
            if (DisplayRadio.Checked)
            {
                // The key collection is emptied along with the rows before the trade grid is
                // filled for the newly selected source.
                ExportedKeys.Clear();
                DailyGrid.Rows.Clear();
                FillTradeGridFromSignals();
            }
            else if (GridControlRadio.Checked)
            {

                CompletedRequests.Clear();
                GridTable.Rows.Clear();
                // RefreshDataSource makes the DevExpress grid show the emptied table before
                // ProcessSignals runs.
                ExportGrid.RefreshDataSource();
                ProcessSignals();
            }
        }
        #endregion

        #region button
        private void OnStartLoadClicked(object sender, EventArgs e)
        {
            // Work starts only on a Yes answer; BackgroundWorker.RunWorkerAsync throws
            // InvalidOperationException if LoadWorker is still busy.
            if (MessageBox.Show(HelperUtility.Properties.Resources._31237ab4113d4c8aa7480d188ddde0f1 + Environment.NewLine + HelperUtility.Properties.Resources._6ce516ff3045448a881e024dab3f9aaf, HelperUtility.Properties.Resources._5e2c03ee738b4612810633548b3850e1, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                HighlightButton(ResetButton);
                LoadWorker.RunWorkerAsync();
                AppendLog(HelperUtility.Properties.Resources.be26e7e007a848499a47f06c0dcea467);
            }
        }
        #endregion

        #region check/uncheck Event
        /// <summary>
        /// Copies the autoRefreshCheck state into the check cell of every strategyGrid row.
        /// </summary>
        private void SetAllRowChecks(object sender, EventArgs e)
        {
            int i;
            if (autoRefreshCheck.Checked)
            {
                for (i = 0; i < strategyGrid.Rows.Count; i++)
                {
                    strategyGrid.Rows[i].Cells[Columns.Chcheck].Value = true;
                }
            }
            else
            {
                for (i = 0; i < strategyGrid.Rows.Count; i++)
                {
                    strategyGrid.Rows[i].Cells[Columns.Chcheck].Value = false;
                }
            }
        }

        #endregion
        #region timer trick
        /// <summary>
        /// Timer tick that counts scrips whose intraday or end-of-day history has arrived against
        /// all scrips expected.
        /// </summary>
        private void UpdateLoadProgress(object sender, EventArgs e)
        {
            int totalScrip = 0, scripRecieved = 0;
            for (int i = 0; i < StudyRecords.Length; i++)
            {
                if (StudyRecords[i].Section == 0)
                {
                    if (StudyRecords[i].ScripInfo[0].IDayHistoryRecvd || StudyRecords[i].ScripInfo[0].EODHistoryRecvd)
                        scripRecieved = scripRecieved + 1;
                    totalScrip = totalScrip + 1;
                }
                else
                {
                    // Entries outside section 0 add one to the total per ScripInfo element, and
                    // each element's received flag is read from that element.
                    for (int comLoop = 0; comLoop < StudyRecords[i].ScripInfo.Length; comLoop++)
                    {
                        if (StudyRecords[i].ScripInfo[comLoop].IDayHistoryRecvd || StudyRecords[i].ScripInfo[comLoop].EODHistoryRecvd)
                        {
                            scripRecieved = scripRecieved + 1;
                        }
                        totalScrip = totalScrip + 1;
                    }

                }
            }
            loadProgressBar.Minimum = 0;
            // Both bounds are scaled by 1000. For example, 4 expected and 3 received gives Maximum
            // 4000 and Value 3000, so the bar shows 75%. With no records, both are 0 and the
            // completion branch runs at once.
            loadProgressBar.Maximum = totalScrip * 1000;
            loadProgressBar.Value = scripRecieved * 1000;
            loadProgressBar.Update();
            if (scripRecieved * 1000 >= totalScrip * 1000)
            {

                loadProgressBar.Visible = false;
                // The timer is disabled before the modal message box, so no later tick repeats
                // this completion block.
                progressTimer.Enabled = false;
                MessageBox.Show(HelperUtility.Properties.Resources._57ec25cd9776446aa00eec6e544e38af, HelperUtility.Properties.Resources._4a1b4b99154a487ba4f36c795d013752);
                AutoMode = true;
                int dataCount = 0;
                for (int gridLoop = 0; gridLoop < strategyGrid.RowCount; gridLoop++)
                {
                    // Columns 2 and 3 are unboxed by cast, so they must hold a char exchange and
                    // an int token. The loop matches them against the first ScripInfo of section-0
                    // records and stops at the first match.
                    char Exch = (char)strategyGrid[2, gridLoop].Value;
                    int token = (int)strategyGrid[3, gridLoop].Value;
                    for (int rec = 0; rec < StudyRecords.Length; rec++)
                    {
                        if (StudyRecords[rec].Section == 0 && StudyRecords[rec].ScripInfo[0].CurExch == Exch && StudyRecords[rec].ScripInfo[0].CurCode == token)
                        {
                            if (StudyRecords[rec].ScripInfo[0].DataArray == null)
                            {
                                // A matching record with no DataArray yet gets a count of 0.
                                dataCount = 0;
                                break;
                            }
                            else
                            {
                                dataCount = StudyRecords[rec].ScripInfo[0].DataArray.Length;
                                break;
                            }
                        }
                    }
                    // Column 10 receives the number of data points for the row's scrip.
                    strategyGrid[10, gridLoop].Value = dataCount;

                }
            }
        }

        private void OnScripCellClicked(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report RowIndex -1, so they are ignored.
            if (e.RowIndex < 0)
                return;
            int sIndex = -1;
            mainTabs.SelectedIndex = 3;
            // Column 0 holds the StudyRecords index of the row's record, and the ResultsGrid row
            // is built from that record's first ScripInfo.
            sIndex = Convert.ToInt32(strategyGrid[0, e.RowIndex].Value);
            int dataCount = 0;
            if (StudyRecords[sIndex].ScripInfo[0].DataArray != null)
                dataCount = StudyRecords[sIndex].ScripInfo[0].DataArray.Length;
            // The new ResultsGrid row holds the index, the name joined to the strategy type, the
            // data count and a starting 0.
            ResultsGrid.Rows.Add(new object[] { sIndex, StudyRecords[sIndex].ScripInfo[0].CurScName + " - " + StudyRecords[sIndex].StrategyType.ToString(), dataCount, 0 });
        }

        #endregion

    }
}
