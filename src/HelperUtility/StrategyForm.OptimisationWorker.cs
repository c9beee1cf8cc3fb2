/*
 * Partial form logic that starts optimisation work, reports its progress in ResultsGrid, and
 * supplies small helpers for month ranges, averages and symbol text. RunOptimisation is a
 * BackgroundWorker DoWork handler that takes a TOptimisationRecord argument. In one case it
 * creates one ThreadingForOptimisation per intraday period, appends a completion record and loads
 * parameters. Otherwise it builds a report. UpdateProgress and UpdateElapsedTime write into the
 * same record's grid row, using RowPos for the row and Iterations as the total.
 */
namespace HelperUtility
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// The cast on entry throws if the worker was started with an argument of another type. The
        /// checkbox picks between parameter runs and a report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunOptimisation(object sender, DoWorkEventArgs e)
        {
            HelperUtility.TOptimisationRecord argument = (HelperUtility.TOptimisationRecord) e.Argument;
            if (this.ch_SelectedRecords.Checked)
            {
                // Allocates one thread object per intraday period and gives each the 1-based index
                // i + 1 and OnParameterRunCompleted as its reply callback. A period of zero gives
                // an empty array, and a negative one throws when the array is created.
                argument.ParamThreads = new HelperUtility.ThreadingForOptimisation[this.IntradayPeriod];
                argument.Counter = 0;
                argument.ResultLines = new List<string>();
                for (int i = 0; i < this.IntradayPeriod; i++)
                {
                    argument.ParamThreads[i] = new HelperUtility.ThreadingForOptimisation(1, this, new HelperUtility.ThreadTerminationReplyDelegate(this.OnParameterRunCompleted), i + 1);
                }
                // Grows CompletionRecords by one, so the new record is the last slot at the old
                // length, and tags it with this study's position.
                int index = this.CompletionRecords.Length;
                Array.Resize<HelperUtility.TOptimisationCompletionRecord>(ref this.CompletionRecords, index + 1);
                this.CompletionRecords[index].StudyPos = argument.StudyPos;
                this.CompletionRecords[index].ResultLines = new List<string>();
                this.LoadOptimisationParameters(argument);
                // A value of -1 is an infinite sleep, so this branch blocks the worker thread
                // indefinitely instead of returning.
                System.Threading.Thread.Sleep(-1);
            }
            else
            {
                this.BuildStrategyReport(argument);
            }
        }

        /// <summary>
        /// Column 3 shows "total/done" and column 4 shows the integer percent. With Iterations 200
        /// and a reported value of 50, this gives "200/50" and 25. Iterations of zero throws a
        /// divide-by-zero exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateProgress(object sender, ProgressChangedEventArgs e)
        {
            HelperUtility.TOptimisationRecord userState = (HelperUtility.TOptimisationRecord) e.UserState;
            DataGridViewCell cell = this.ResultsGrid[3, userState.RowPos];
            cell.Value = string.Concat(new object[] { userState.Iterations, "/", e.ProgressPercentage });
            this.ResultsGrid[4, userState.RowPos].Value = Convert.ToInt32((e.ProgressPercentage * 100) / userState.Iterations);
        }

        /// <summary>
        /// Same columns as UpdateProgress, with a long count. Column 6 gets the time since
        /// StartTime with Russian day, hour, minute and second abbreviations.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateElapsedTime(HelperUtility.TOptimisationRecord r, long Simulations)
        {
            this.ResultsGrid[3, r.RowPos].Value = r.Iterations + "/" + Simulations;
            this.ResultsGrid[4, r.RowPos].Value = Convert.ToInt32((Simulations * 100L) / r.Iterations);
            TimeSpan span = DateTime.Now - r.StartTime;
            DataGridViewCell cell = this.ResultsGrid[6, r.RowPos];
            cell.Value = string.Concat(new object[] { span.Days, "д. ", span.Hours, "ч. ", span.Minutes, "мин. ", span.Seconds, "с." });
        }

        /// <summary>
        /// Steps day by day and adds a label whenever the month changes. The first label is
        /// StartDate itself, and later ones are the 1st of each month. If EndDate is before
        /// StartDate, the list is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetMonthStartLabels(DateTime StartDate, DateTime EndDate)
        {
            int monthCount = 0;
            int month = 0;
            List<string> list = new List<string>();
            for (DateTime time = StartDate.Date; time <= EndDate.Date; time = time.AddDays(1.0))
            {
                if (time.Month != month)
                {
                    month = time.Month;
                    list.Add(time.ToString("dd.MM.yyyy"));
                    monthCount++;
                }
            }
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<int> GetMonthKeys(DateTime StartDate, DateTime EndDate)
        {
            int month = 0;
            List<int> list = new List<int>();
            for (DateTime time = StartDate.Date; time <= EndDate.Date; time = time.AddDays(1.0))
            {
                if (time.Month != month)
                {
                    // Year 2024 and month 3 give the key 202403, so keys sort in calendar order.
                    int item = (time.Year * 100) + time.Month;
                    list.Add(item);
                    month = time.Month;
                }
            }
            return list;
        }

        /// <summary>
        /// Only values above -1 count. For {2, -1, 4} the result is 3. An empty array, or one with
        /// no qualifying values, returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float AverageValidValues(float[] p)
        {
            float average = 0f;
            float sum = 0f;
            int count = 0;
            for (int i = 0; i < p.Length; i++)
            {
                if (p[i] > -1f)
                {
                    sum += p[i];
                    count++;
                }
            }
            if (count > 0)
            {
                average = sum / count;
            }
            return average;
        }

        /// <summary>
        /// Keys missing from Map are skipped, and a key repeated in Sequence is counted each time.
        /// If no key matches, the result is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float AverageForKeys(List<int> Sequence, Dictionary<int, float> Map)
        {
            float average = 0f;
            float sum = 0f;
            int count = 0;
            for (int i = 0; i < Sequence.Count; i++)
            {
                float value;
                if (Map.TryGetValue(Sequence[i], out value))
                {
                    sum += value;
                    count++;
                }
            }
            if (count > 0)
            {
                average = sum / count;
            }
            return average;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RemoveMarkerText(string k)
        {
            return k.Replace("@fut", "").Trim();
        }
    }
}
