/*
 * Two private helpers for the strategy form: one locates a trade signal by its exit date, and the
 * other works out and caches how many bars of a scrip's data a study should use, optionally
 * dropping the bars of the final trading day.
 */
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

namespace HelperUtility
{
    public partial class StrategyForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Scanning from the end returns the last signal with this exit date; index 0 is never
        /// tested, so a match there and no match both return 0.
        /// </summary>
        private int FindExitIndex(StrategySignalRecords[] signals, int date)
        {
            int pointer = 0;
            for (int loopIndex = signals.Length - 1; loopIndex > 0; loopIndex--)
            {
                if (signals[loopIndex].ExitDate == date)
                {
                    pointer = loopIndex;
                    break;
                }
            }
            return pointer;
        }

        
        private int GetStartLength(StudyLoadDefRec studyParams, int scripIndex)
        {
            // StartLength acts as a cache: it is computed only while it is zero or less, so later
            // checkbox changes have no effect once it is set.
            if (studyParams.ScripInfo[scripIndex].StartLength <= 0)
            {
                int currentBarTimestamp;

                int timestampHoldList;
                int numEODBarsToExclude;

                if (leaveOutLastDayCheckBox.Checked == false)
                {
                    numEODBarsToExclude = 0;
                }
                else
                {
                    // The bar's calendar day as a whole day number. DataArray must not be empty
                    // here.
                    timestampHoldList = (int)studyParams.ScripInfo[scripIndex].DataArray[studyParams.ScripInfo[scripIndex].DataArray.Length - 1].TradeDate.ToBarDate(studyParams.ChartPeriod).Date.ToOADate();
                    currentBarTimestamp = 0;
                    numEODBarsToExclude = 0;
                    // Counts trailing bars that share the last bar's day; with 10 bars and the
                    // final 3 on one day, the count is 3.
                    for (int loopIndex = studyParams.ScripInfo[scripIndex].DataArray.Length - 1; loopIndex >= 0; loopIndex--)
                    {
                        currentBarTimestamp = (int)studyParams.ScripInfo[scripIndex].DataArray[loopIndex].TradeDate.ToBarDate(studyParams.ChartPeriod).Date.ToOADate();

                        if (timestampHoldList != currentBarTimestamp)
                        {
                            break;
                        }

                        numEODBarsToExclude += 1;
                    }
                }
                // If every bar falls on the same day, this stores 0, so the next call computes it
                // again.
                studyParams.ScripInfo[scripIndex].StartLength = studyParams.ScripInfo[scripIndex].DataArray.Length - numEODBarsToExclude;
            }
            return studyParams.ScripInfo[scripIndex].StartLength;
        }
    }
}
