// The event tracker's own names that no file of the first commit declares: the texts and
// formats its alerts and files use, and two helpers its scan and constructor call.
using System;

namespace HelperUtility
{
    public partial class EventsTracker
    {
        /// <summary>
        /// The separator of a selected scrip's "exchange position_scrip position" key; the
        /// file-loaded selection writes the same keys with StrUnderscore.
        /// </summary>
        internal static class IntellectConstants
        {
            internal const int vtkSpamMask = '_';
        }

        private const string StrUnderscore = "_";

        /// <summary>The time and date of an alert row.</summary>
        private const string StrHHmmssDDMMYY = "HH:mm:ss dd/MM/yy";

        /// <summary>A percent change to two decimals; also the turnover box's empty value.</summary>
        private const string StrPercentD2 = "0.00";

        /// <summary>The scrip lists of a group: text files in the profile folder beside the program.</summary>
        private const string StrProfilePath = @"\Profile\";
        private const string StrTxtFileExtn = ".txt";
        private const string StrFilterFiles = "Text files (*.txt)|*.txt";
        private const string StrOpenWatchlist = "Open Watchlist";

        /// <summary>
        /// The scrip's change from the previous close in percent, as the feed computes it for a
        /// tick; it is stored in the record, which the alert checks then read.
        /// </summary>
        private float determinePercentVal(ref ScripData_Record rec)
        {
            if (rec.PrevDayClose != 0)
                rec.PercentChange = 100 * (rec.LastTickRate - rec.PrevDayClose) / rec.PrevDayClose;
            return rec.PercentChange;
        }

        /// <summary>Lists the latest gap-up and gap-down scrips as the window opens (when those alerts are ticked).</summary>
        private void OnLoad_Latest()
        {
            c_HighOfDayTimer_Tick(this, EventArgs.Empty);
            FillGapDownRows(this, EventArgs.Empty);
        }
    }
}
