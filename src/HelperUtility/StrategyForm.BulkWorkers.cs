/*
 * Runs bulk profitability and optimisation studies on BackgroundWorker threads and shows their
 * results in grids. StartOptimisationWorkers creates one worker per alert file, and each worker
 * reports back through UpdateProgress. OnWorkerDoWork is a DoWork handler that runs one bulk
 * profitability study. UpdateProgressRow fills a record's grid row and counts finished studies in
 * the shared BulkProfitabilityCompletedCount. FormatDisplayText sets the text shown for numeric
 * and date cells in a DevExpress grid view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace HelperUtility
{
    public partial class StrategyForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // The cast throws InvalidCastException unless the worker was started with a
            // TBulkProfitabilityRecord argument; the study then runs on the worker thread.
            TBulkProfitabilityRecord TBR = (TBulkProfitabilityRecord)e.Argument;
            RunBulkProfitabilityStudy(TBR);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StartOptimisationWorkers(object sender, EventArgs e)
        {
            HighlightButton(DisconnectButton);
            List<TOptimisationRecord> lstJobs = new List<TOptimisationRecord>();
            // One job per entry in fileNames; an empty list creates and starts no workers.
            for (int i = 0; i < fileNames.Count; i++)
            {
                TOptimisationRecord CurJob = new TOptimisationRecord();
                // The job's index serves as both its grid row and its study position.
                CurJob.RowPos = i;
                CurJob.StudyPos = i;
                CurJob.FName = BroadCastConverterObj.AlertsPath + fileNames[i];
                CurJob.StartTime = DateTime.Now;
                // Each job gets its own worker, so jobs run concurrently, each receiving its
                // record in RunOptimisation and reporting through UpdateProgress.
                BackgroundWorker bgw = new BackgroundWorker();
                bgw.WorkerReportsProgress = true;
                bgw.DoWork += new DoWorkEventHandler(RunOptimisation);
                bgw.ProgressChanged += new ProgressChangedEventHandler(UpdateProgress);
                CurJob.Worker = bgw;
                lstJobs.Add(CurJob);
            }
            // Workers start only after every job is built, so each record is complete before any
            // worker runs.
            for (int i = 0; i < lstJobs.Count; i++)
            {
                lstJobs[i].Worker.RunWorkerAsync(lstJobs[i]);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateProgressRow(TBulkProfitabilityRecord record, long progress)
        {

            // Columns 3 to 5 of the record's row receive the iteration count with current
            // progress, the percentage and the elapsed time.
            resultsGrid[3, record.RowPos].Value = record.Iterations.ToString() + StringResources.Strings.Get(127718) + progress.ToString();
            // Long integer division truncates: 250 of 1000 iterations gives 25, and 999 of 1000
            // gives 99. An Iterations of zero throws DivideByZeroException.
            resultsGrid[4, record.RowPos].Value = Convert.ToInt32((progress * 100) / record.Iterations);
            TimeSpan TS = DateTime.Now - record.StartTime;
            // Elapsed time since StartTime is shown as its day, hour, minute and second
            // components; 90061 seconds shows 1, 1, 1, 1.
            resultsGrid[5, record.RowPos].Value = TS.Days.ToString() + StringResources.Strings.Get(127732) + TS.Hours.ToString() + StringResources.Strings.Get(127748) + TS.Minutes.ToString() + StringResources.Strings.Get(127762) + TS.Seconds.ToString() + StringResources.Strings.Get(127776);
            // Only a report exactly equal to Iterations counts as completion.
            if (progress == record.Iterations)
            {
                // The shared counter drops once per finished study, and the message box appears
                // when it reaches zero or below.
                BulkProfitabilityCompletedCount--;
                if (BulkProfitabilityCompletedCount <= 0)
                {
                    MessageBox.Show(StringResources.Strings.Get(135748), StringResources.Strings.Get(20342), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FormatDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView View = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            // Negative row handles, such as group rows, keep their default text.
            if (e.RowHandle > -1)
            {
                string sSpecifiers = StringResources.Strings.Get(10366);
                // The cast requires that cell to hold a char; 'C' selects the alternate
                // specifiers.
                if ((char)View.GetRowCellValue(e.RowHandle, StringResources.Strings.Get(40598)) == 'C')
                {
                    sSpecifiers = StringResources.Strings.Get(35934);
                }
                string sTypeName = e.Column.ColumnType.Name.ToString().ToUpper();
                if (sTypeName == StringResources.Strings.Get(59608))
                {
                    // The cell is unboxed as a double and formatted with the prefix plus the
                    // chosen specifiers. A resource substring is then stripped from the result.
                    double dTmpVal = (double)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                    e.DisplayText = dTmpVal.ToString(StringResources.Strings.Get(6842) + sSpecifiers).Replace(StringResources.Strings.Get(1280), "");
                }
                else if (sTypeName == StringResources.Strings.Get(59624))
                {
                    // The same formatting applied to a decimal cell.
                    decimal deTmpVal = (decimal)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                    e.DisplayText = deTmpVal.ToString(StringResources.Strings.Get(6842) + sSpecifiers).Replace(StringResources.Strings.Get(1280), "");
                }
                else if (sTypeName == StringResources.Strings.Get(135834))
                {
                    if (e.Column.FieldName == StringResources.Strings.Get(99266))
                    {
                        DateTime dtTmp = Convert.ToDateTime(View.GetRowCellValue(e.RowHandle, e.Column.FieldName));
                        e.DisplayText = dtTmp.ToString(StringResources.Strings.Get(2512));
                    }
                    else if (e.Column.FieldName == StringResources.Strings.Get(99288))
                    {
                        // This date field is blanked when another cell in the row matches a
                        // resource string; otherwise it is formatted like the first date field.
                        if ((string)View.GetRowCellValue(e.RowHandle, StringResources.Strings.Get(116252)) == StringResources.Strings.Get(43914)) { e.DisplayText = ""; return; }
                        DateTime dtTmp = Convert.ToDateTime(View.GetRowCellValue(e.RowHandle, e.Column.FieldName));
                        e.DisplayText = dtTmp.ToString(StringResources.Strings.Get(2512));
                    }
                }
            }
        }
    }
}
