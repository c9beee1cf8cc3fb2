/*
 * For each checked row in the strategy grid, the matching study's first scrip is prepared. Its
 * bars may first lose their final calendar day, then they are split into per-field arrays. A bar
 * window comes from any sub-study with UID 32002, and a results row is added for each
 * strategy-and-symbol label not already in SymbolQueue. TrimTrailingBars reads and replaces
 * DataArray in StudyRecords. The run shares lastSortIndex, barsTrimmed and SymbolQueue with the
 * rest of the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HelperUtility
{
    public partial class StrategyForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        // These fields are declared once, in StrategyForm.cs.
        /// <summary>
        /// Runs only when the strategy grid has rows; otherwise nothing is prepared and no date
        /// range is shown.
        /// </summary>
        private void OnRunClick(object Sender, EventArgs Args){
            if(strategyGrid.Rows.Count > 0){
                HighlightButton(MoveUpButton);
                int studyIndex = -1;
                DateTime startDate = DateTime.Now;
                DateTime endDate = DateTime.Now;
                int startOffset = 0, endOffset = 0;
                
                // Switches the main tab control to its fourth page before any rows are processed.
                mainTabs.SelectedIndex = 3;
                
                for(int rowIndex=0; rowIndex<strategyGrid.Rows.Count; rowIndex++){
                    // Column 8 must hold a bool, and only rows where it is true are processed;
                    // column 0 gives the index into StudyRecords.
                    if((bool)strategyGrid[8, rowIndex].Value){
                        studyIndex = Convert.ToInt32(strategyGrid[0, rowIndex].Value);
                        int barCount = 0;
                        if(StudyRecords[studyIndex].ScripInfo[0].DataArray != null){
                            if(!barsTrimmed){
                                // Trimming comes first so that barCount and every field array
                                // below reflect the shortened DataArray.
                                TrimTrailingBars(studyIndex, 0);
                            }
                            
                            barCount = StudyRecords[studyIndex].ScripInfo[0].DataArray.Length;
                            StudyRecords[studyIndex].ScripInfo[0].TradeDate = StudyRecords[studyIndex].ScripInfo[0].DataArray.Select(x => x.TradeDate).ToArray();
                            // Only positive trade dates are kept, with duplicates removed; for
                            // example {5, 5, 0, 6} becomes {5, 6}.
                            StudyRecords[studyIndex].ScripInfo[0].DistinctTradeDate = StudyRecords[studyIndex].ScripInfo[0].TradeDate.AsEnumerable().Where(x=>x > 0).Select(x=>x).Distinct().ToArray();
                            
                            StudyRecords[studyIndex].ScripInfo[0].Open = StudyRecords[studyIndex].ScripInfo[0].DataArray.Select(x => x.Open).ToArray();
                            StudyRecords[studyIndex].ScripInfo[0].Low = StudyRecords[studyIndex].ScripInfo[0].DataArray.Select(x => x.Low).ToArray();
                            StudyRecords[studyIndex].ScripInfo[0].High = StudyRecords[studyIndex].ScripInfo[0].DataArray.Select(x => x.High).ToArray();
                            StudyRecords[studyIndex].ScripInfo[0].Close = StudyRecords[studyIndex].ScripInfo[0].DataArray.Select(x => x.Close).ToArray();
                            StudyRecords[studyIndex].ScripInfo[0].Qty = StudyRecords[studyIndex].ScripInfo[0].DataArray.Select(x => x.Qty).ToArray();
                        }
                        // If several sub-studies have UID 32002, the last one sets the offsets.
                        for(int subIndex = 0; subIndex < StudyRecords[studyIndex].SubStudies.Length; subIndex++){
                            if(StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.UID == 32002){
                                // StartBar is added to the bar count, so 500 bars with StartBar
                                // -100 give 400. With EndBar 20 the end offset is |500 - 20| =
                                // 480, and lastSortIndex becomes 80.
                                startOffset = StudyRecords[studyIndex].ScripInfo[0].DataArray.Length + StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SRecord.StartBar;
                                endOffset = Math.Abs(StudyRecords[studyIndex].ScripInfo[0].DataArray.Length - StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SRecord.EndBar);
                                if(startOffset < 0){
                                    startOffset = 0;
                                }
                                // lastSortIndex is a field, so a row with no matching sub-study
                                // reuses the value left by an earlier row.
                                lastSortIndex = endOffset - startOffset;
                            }
                        }
                        // The dates are overwritten for each checked row, so the message reports
                        // the range of the last one processed.
                        startDate = StudyRecords[studyIndex].ScripInfo[0].DataArray[0].TradeDate.ToBarDate(StudyRecords[studyIndex].ChartPeriod);
                        endDate = StudyRecords[studyIndex].ScripInfo[0].DataArray[StudyRecords[studyIndex].ScripInfo[0].DataArray.Length - 1].TradeDate.ToBarDate(StudyRecords[studyIndex].ChartPeriod);
                        string strategyName = StudyRecords[studyIndex].StrategyType.GetStrategyName();
                        
                        // The label joins strategy name and symbol name, and it blocks duplicate
                        // results rows across repeated runs.
                        if(!SymbolQueue.Contains(strategyName + " " + StudyRecords[studyIndex].ScripInfo[0].CurScName)){
                            ResultsGrid.Rows.Add(new object[] { studyIndex, strategyName + " " + StudyRecords[studyIndex].ScripInfo[0].CurScName, barCount, 0, 0, "00:00:00", "00:00", lastSortIndex });
                            SymbolQueue.Add(strategyName + " " + StudyRecords[studyIndex].ScripInfo[0].CurScName);
                        }
                    }
                }
                // If no row is checked, both dates still hold the time captured when the click
                // began.
                MessageBox.Show("Starting Date:" + startDate.ToString() + " Ending Date:" + endDate.ToString(), "Date Range");
            }
        }
        /// <summary>
        /// Walks backward from the last bar, counting bars whose calendar day matches the last
        /// bar's, and stops at the first different day. The array then drops that many bars from
        /// its end. For example, days A, A, B, B, B lose three bars and keep two, while bars all on
        /// one day leave an empty array.
        /// </summary>
        private void TrimTrailingBars(int studyIndex, int scripIndex)
        {
            int remainingChtRows = 0;
            DateTime StringDate, CurrentDate;
            char period = StudyRecords[studyIndex].ChartPeriod;
            // Bars are grouped by their calendar day rather than by exact time.
            StringDate = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.Length - 1].TradeDate.ToBarDate(period).Date;

            for (int k = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.Length - 1; k >= 0; k--)
            {
                CurrentDate = StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray[k].TradeDate.ToBarDate(period).Date;
                if (StringDate != CurrentDate)
                {
                    break;
                }
                remainingChtRows += 1;
            }
            // Array.Resize creates a shorter array and stores it back into the same DataArray slot
            // through ref.
            Array.Resize(ref StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray, StudyRecords[studyIndex].ScripInfo[scripIndex].DataArray.Length - remainingChtRows);
        }
    }
}
