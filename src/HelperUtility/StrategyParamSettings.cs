/*
 * Edits the value ranges of a strategy's study parameters in a grid and turns them into files.
 * Each grid row is one part of a study, with an include tick, From, To and Step, a Log tick that
 * doubles the step after each value, a read-only Count, and mode and value cells. CellEndEdit
 * keeps Count in step with the range while the user types. ApplyYourSettings writes every
 * combination of the ticked ranges to a file and then hides the window. Export and import move the
 * rows' settings to and from a pipe-separated .csv, matching lines back to rows by each row's
 * hidden lookup key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class StrategyParamSettings : Form
    {
        /// <summary>
        /// Starts as the window title and is public; ApplyYourSettings builds the output file name
        /// from whatever it holds when Apply is pressed, so its value decides which file gets
        /// overwritten.
        /// </summary>
        public string thisText;
        public int RowPos;
        public DataGridView ResultGrid;
        /// <summary>
        /// ExportMenuOnCSV looks up each row's sub-study here, indexing SubStudies by the hidden
        /// Key column (1), to find the study id written on the row's line.
        /// </summary>
        internal StudyLoadDefRec[] StudiesLoaded;

        private IContainer components = null;
        /// <summary>
        /// Every method reads cells by the column positions that InitializeComponent's AddRange
        /// order fixes: 1 key, 3 include tick, 4 parameter type, 6 From, 7 To, 8 Step, 9 Log, 10
        /// Count, 11 mode, 12 value, and 13 lookup key in the form study|part.
        /// </summary>
        internal DataGridView dataGridView2;
        private Panel panel1;
        private Button button1;
        private Button button2;
        private Button button3;
        private DataGridViewTextBoxColumn columnId;
        private DataGridViewTextBoxColumn columnKey;
        private DataGridViewTextBoxColumn columnNumber;
        private DataGridViewCheckBoxColumn columnEnabled;
        private DataGridViewTextBoxColumn columnParamType;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewTextBoxColumn columnFrom;
        private DataGridViewTextBoxColumn columnTo;
        private DataGridViewTextBoxColumn columnStep;
        private DataGridViewCheckBoxColumn columnLog;
        private DataGridViewTextBoxColumn columnCount;
        private DataGridViewComboBoxColumn columnMode;
        private DataGridViewTextBoxColumn columnValue;
        private DataGridViewTextBoxColumn columnLookupKey;
        private DataGridViewTextBoxColumn columnExtra;
        private DataGridViewComboBoxColumn columnOption;
        private DataGridViewTextBoxColumn columnNote;

        public StrategyParamSettings()
        {
            InitializeComponent();
            // This is read after InitializeComponent has set Text, so thisText begins as the
            // resource title.
            thisText = this.Text;
            // Styling has to come after InitializeComponent because it touches the grid, panel and
            // buttons that InitializeComponent creates; called earlier, it would hit null fields.
            this.gridcolor();
        }

        private void StrategyParamSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling a user close and hiding the window keeps the grid rows and edits, so the
            // same instance can be shown again; any other close really closes it. The selection is
            // cleared first so no highlighted row carries over.
            if (e.CloseReason != CloseReason.UserClosing) return;
            dataGridView2.ClearSelection(); e.Cancel = true; this.Hide(); return;
        }

        public void dataGridView2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only an edit to the tick, From, To, Step or Log cell of a ticked row triggers a
            // recount, and the header row (-1) is excluded. An unticked row keeps the last Count
            // it had.
            if ((e.RowIndex >= 0) && ((e.ColumnIndex == 3) || ((e.ColumnIndex >= 6) && (e.ColumnIndex <= 9))) && ((bool)dataGridView2[3, e.RowIndex].Value == true))
            {
                // Count is worked out with the same stepping that ApplyYourSettings uses, so the
                // number shown equals the count of values this row adds to the file.
                var from = Convert.ToDecimal(dataGridView2[6, e.RowIndex].Value);
                var to = Convert.ToDecimal(dataGridView2[7, e.RowIndex].Value);
                var step = Convert.ToDecimal(dataGridView2[8, e.RowIndex].Value);
                Boolean log = Convert.ToBoolean(dataGridView2[9, e.RowIndex].Value);
                var qty = 0;
                // The step > 0 test guards the loop: a zero or negative Step, or a From above To,
                // gives a Count of 0. Without Log, a range of 1 to 10 by 2 visits 1, 3, 5, 7 and
                // 9, giving a Count of 5.
                for (var i = from; (i <= to) && (step > 0); i = i + step)
                {
                    qty = qty + 1;
                    // The first value never doubles the step, but every later one does. So with
                    // Log, a range of 1 to 20 by 1 visits 1, 2, 4, 8 and 16 and counts 5, because
                    // the next value, 32, passes To.
                    if ((log == true) && (i != from)) step = step * 2;
                }
                dataGridView2[10, e.RowIndex].Value = qty;
            }
        }

        /// <summary>
        /// Applies the shared colour and font constants to the grid, its headers and selection, the
        /// panel and the three buttons. It also limits the grid to a single selected row and fixed
        /// row heights.
        /// </summary>
        public void gridcolor()
        {
            this.dataGridView2.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            this.dataGridView2.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.dataGridView2.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.dataGridView2.Font = Constants.FONT_TYPE;
            this.dataGridView2.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            this.dataGridView2.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.dataGridView2.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.dataGridView2.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            this.dataGridView2.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            this.dataGridView2.BackgroundColor = Constants.MODULE_BACK_COLOR;

            this.panel1.BackColor = Constants.MODULE_BACK_COLOR;
            this.button1.BackColor = Constants.MODULE_BACK_COLOR;
            this.button2.BackColor = Constants.MODULE_BACK_COLOR;
            this.button3.BackColor = Constants.MODULE_BACK_COLOR;

            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.MultiSelect = false;
        }

        /// <summary>
        /// This handles the click of button1, which InitializeComponent wires up; it writes the
        /// combinations file and closes the window.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.ApplyYourSettings();
        }

        /// <summary>
        /// Keeps the edited ranges for the next run: the pending edit is committed (which also
        /// recounts its row), and the ticked rows become this result row's analysis file,
        /// Param_&lt;row&gt;.alf in the alerts folder (the name Alert files looks for): a header of
        /// the parameters as the optimiser reads them (name|sub-study|parameter number) and one line
        /// per combination of their values, From to To by Step (doubled after each value with Log,
        /// as the count is made). The window is then closed, that is hidden by its FormClosing.
        /// </summary>
        private void ApplyYourSettings()
        {
            // Without this step, a value the user is still typing would be left out of the file.
            dataGridView2.EndEdit();
            List<string> header = new List<string>();
            // The list is seeded with one empty line so that the first ticked row's values become
            // lines on their own, with no leading comma; each later ticked row then multiplies the
            // lines.
            List<string> lines = new List<string> { "" };
            for (int k = 0; k < dataGridView2.RowCount; k++)
            {
                // An unticked row adds neither a header field nor any values.
                if (!Convert.ToBoolean(dataGridView2[3, k].Value))
                    continue;
                string key = Convert.ToString(dataGridView2[13, k].Value);
                // Only the last character of the lookup key is kept as the part number, so a key
                // ending in |2 gives 2. The header field reads type|key|part.
                header.Add(dataGridView2[4, k].Value + "|" + dataGridView2[1, k].Value + "|" + key.Substring(key.Length - 1));
                List<string> values = new List<string>();
                decimal from = Convert.ToDecimal(dataGridView2[6, k].Value), step = Convert.ToDecimal(dataGridView2[8, k].Value);
                // To is read again on every pass. The stepping matches CellEndEdit, so
                // values.Count equals the Count shown for this row.
                for (decimal i = from; (i <= Convert.ToDecimal(dataGridView2[7, k].Value)) && (step > 0); i = i + step)
                {
                    values.Add(i.ToString());
                    if (Convert.ToBoolean(dataGridView2[9, k].Value) && (i != from)) step = step * 2;
                }
                // This step forms a cartesian product: each existing line is repeated once for
                // each value, in order. With A's values 1 and 2 followed by B's values 5 and 10,
                // the lines become 1,5 then 1,10 then 2,5 then 2,10. A ticked row that yields no
                // values empties the list, which leaves a file holding only the header.
                lines = lines.SelectMany(l => values.Select(v => l == "" ? v : l + "," + v)).ToList();
            }
            // When nothing is ticked, no file is written and any earlier file is left as it is.
            // Otherwise WriteAllLines replaces the whole file, writing the header line first.
            if (header.Count > 0)
                File.WriteAllLines(BroadCastConverterObj.AlertsPath + "Param_" + thisText + ".alf", new[] { string.Join(",", header) }.Concat(lines));
            this.Close();
        }

        /// <summary>
        /// This handles the click of button2, which exports the grid to a chosen .csv file.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.ExportMenuOnCSV();
        }

        /// <summary>
        /// This handles the click of button3, which loads a .csv file in the export layout back
        /// into the grid.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.ImportMenuOnCSV();
        }

        /// <summary>
        /// Walks every grid row, ticked or not, and writes one line per study part in the form
        /// id|part|enabled|log|from|to|step|value|mode. ImportMenuOnCSV reads the same field order.
        /// The study's enum value decides how many rows in a row belong to it and whether each
        /// part's range is written as whole numbers or as decimals.
        /// </summary>
        private void ExportMenuOnCSV()
        {
            List<String> lines = new List<string>() { };
            int i = 0;
            for (int k = 0; k < dataGridView2.RowCount; k++)
            {
                // The hidden Key column indexes the loaded sub-studies. The UID, cast to
                // TNewStudies, picks the case below, and its numeric value becomes the line's
                // first field.
                int Key = Convert.ToInt32(dataGridView2[1, k].Value);
                TNewStudies StudyId = (TNewStudies)StudiesLoaded[i].SubStudies[Key].SubStudy.UID;
                int id = (int)StudyId;
                bool v_8, v_9;
                Int32 v_6, v_7, v_8_, v_2;
                Decimal v_6_, v_7_, v_8__;
                String v_1, str;
                // A case that owns more than one row advances k itself, so its later rows are
                // handled here and skipped by the for loop. This relies on a study's rows sitting
                // together, in part order.
                switch (StudyId)
                {
                    case TNewStudies.Latest_Current_Quote:
                    case TNewStudies.Latest_Date_Info:
                    case TNewStudies.Latest_Time_Info:
                    case TNewStudies.Local_Time_Info:
                    case TNewStudies.Percentage_of_Line:
                    case TNewStudies.Line_Multiple_Qty:
                    case TNewStudies.Overnight_Close_Range:
                    case TNewStudies.Overnight_Open_Range:
                    case TNewStudies.Promary_Exchange_Range:
                    case TNewStudies.Session_Close_Range:
                    case TNewStudies.Session_Day_High:
                    case TNewStudies.Session_Day_Low:
                    case TNewStudies.Session_Open_Range:
                    case TNewStudies.Session_Standard_Range:
                    case TNewStudies.Theroretical_Opening_Price_Range:
                    case TNewStudies.Exponential_Moving_Avarage:
                    case TNewStudies.Moving_Average:
                    case TNewStudies.Commodity_Channel_Index:
                    case TNewStudies.William_PercentR:
                    case TNewStudies.Volume_Adjusted_Moving_Average:
                    case TNewStudies.GG_Line:
                    case TNewStudies.Decision_Time_Stamp:
                        // These are single-row studies whose range is converted with
                        // Convert.ToInt32 and so written as whole numbers.
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6 = Convert.ToInt32(dataGridView2[6, k].Value);
                        v_7 = Convert.ToInt32(dataGridView2[7, k].Value);
                        v_8_ = Convert.ToInt32(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        // The part number is always 1 here. For example, id 7, ticked, with no
                        // Log, a range of 5 to 50 by 5 and a value of 0 gives
                        // 7|1|True|False|5|50|5|0| followed by the mode text.
                        str = id + "|" + 1 + "|" + v_8 + "|" + v_9 + "|" + v_6 + "|" + v_7 + "|" + v_8_ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        break;

                    // These take two rows, written as parts 1 and 2, and both ranges are integer.
                    case TNewStudies.Line_Sum_Qty:
                    case TNewStudies.Composite_Line:
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6 = Convert.ToInt32(dataGridView2[6, k].Value);
                        v_7 = Convert.ToInt32(dataGridView2[7, k].Value);
                        v_8_ = Convert.ToInt32(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 1 + "|" + v_8 + "|" + v_9 + "|" + v_6 + "|" + v_7 + "|" + v_8_ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        k++;
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6 = Convert.ToInt32(dataGridView2[6, k].Value);
                        v_7 = Convert.ToInt32(dataGridView2[7, k].Value);
                        v_8_ = Convert.ToInt32(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 2 + "|" + v_8 + "|" + v_9 + "|" + v_6 + "|" + v_7 + "|" + v_8_ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        break;

                    // These take two rows: part 1 is written as integers and part 2 as decimals.
                    case TNewStudies.Super_Trend:
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6 = Convert.ToInt32(dataGridView2[6, k].Value);
                        v_7 = Convert.ToInt32(dataGridView2[7, k].Value);
                        v_8_ = Convert.ToInt32(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 1 + "|" + v_8 + "|" + v_9 + "|" + v_6 + "|" + v_7 + "|" + v_8_ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        k++;
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6_ = Convert.ToDecimal(dataGridView2[6, k].Value);
                        v_7_ = Convert.ToDecimal(dataGridView2[7, k].Value);
                        v_8__ = Convert.ToDecimal(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 2 + "|" + v_8 + "|" + v_9 + "|" + v_6_ + "|" + v_7_ + "|" + v_8__ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        break;

                    // These take three rows: part 1 is written as integers, and parts 2 and 3 as
                    // decimals.
                    case TNewStudies.Super_Trend_Buy_Sell_Lines:
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6 = Convert.ToInt32(dataGridView2[6, k].Value);
                        v_7 = Convert.ToInt32(dataGridView2[7, k].Value);
                        v_8_ = Convert.ToInt32(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 1 + "|" + v_8 + "|" + v_9 + "|" + v_6 + "|" + v_7 + "|" + v_8_ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        k++;
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6_ = Convert.ToDecimal(dataGridView2[6, k].Value);
                        v_7_ = Convert.ToDecimal(dataGridView2[7, k].Value);
                        v_8__ = Convert.ToDecimal(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 2 + "|" + v_8 + "|" + v_9 + "|" + v_6_ + "|" + v_7_ + "|" + v_8__ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        k++;
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6_ = Convert.ToDecimal(dataGridView2[6, k].Value);
                        v_7_ = Convert.ToDecimal(dataGridView2[7, k].Value);
                        v_8__ = Convert.ToDecimal(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 3 + "|" + v_8 + "|" + v_9 + "|" + v_6_ + "|" + v_7_ + "|" + v_8__ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        break;

                    // These take three rows: parts 1 and 2 are written as integers, and part 3 as
                    // decimals.
                    case TNewStudies.ATR_Band:
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6 = Convert.ToInt32(dataGridView2[6, k].Value);
                        v_7 = Convert.ToInt32(dataGridView2[7, k].Value);
                        v_8_ = Convert.ToInt32(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 1 + "|" + v_8 + "|" + v_9 + "|" + v_6 + "|" + v_7 + "|" + v_8_ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        k++;
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6 = Convert.ToInt32(dataGridView2[6, k].Value);
                        v_7 = Convert.ToInt32(dataGridView2[7, k].Value);
                        v_8_ = Convert.ToInt32(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 2 + "|" + v_8 + "|" + v_9 + "|" + v_6 + "|" + v_7 + "|" + v_8_ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        k++;
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6_ = Convert.ToDecimal(dataGridView2[6, k].Value);
                        v_7_ = Convert.ToDecimal(dataGridView2[7, k].Value);
                        v_8__ = Convert.ToDecimal(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 3 + "|" + v_8 + "|" + v_9 + "|" + v_6_ + "|" + v_7_ + "|" + v_8__ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        break;

                    // These take a single row with a decimal range.
                    case TNewStudies.Cluster_Manager:
                    case TNewStudies.Cluster_Rater_MOM:
                    case TNewStudies.Cluster_Rater_RSI:
                    case TNewStudies.Cluster_Rater_ADX:
                    case TNewStudies.Cluster_Rater_PGO:
                    case TNewStudies.Last_Two_Singals_To_Rate:
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6_ = Convert.ToDecimal(dataGridView2[6, k].Value);
                        v_7_ = Convert.ToDecimal(dataGridView2[7, k].Value);
                        v_8__ = Convert.ToDecimal(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 1 + "|" + v_8 + "|" + v_9 + "|" + v_6_ + "|" + v_7_ + "|" + v_8__ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        break;

                    // These take two rows: part 1 is written as decimals and part 2 as integers.
                    case TNewStudies.Cluster_Rater_ATR:
                    case TNewStudies.Cluster_Rater_HLU:
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6_ = Convert.ToDecimal(dataGridView2[6, k].Value);
                        v_7_ = Convert.ToDecimal(dataGridView2[7, k].Value);
                        v_8__ = Convert.ToDecimal(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 1 + "|" + v_8 + "|" + v_9 + "|" + v_6_ + "|" + v_7_ + "|" + v_8__ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        k++;
                        v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                        v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                        v_6 = Convert.ToInt32(dataGridView2[6, k].Value);
                        v_7 = Convert.ToInt32(dataGridView2[7, k].Value);
                        v_8_ = Convert.ToInt32(dataGridView2[8, k].Value);
                        v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                        v_1 = Convert.ToString(dataGridView2[11, k].Value);
                        str = id + "|" + 2 + "|" + v_8 + "|" + v_9 + "|" + v_6 + "|" + v_7 + "|" + v_8_ + "|" + v_2 + "|" + v_1;
                        lines.Add(str);
                        break;

                    default:
                        // Any other study is matched by the row's parameter type text in column 4.
                        // A match supplies a fixed prefix that is written in front of the part
                        // number instead of the id; a row that matches none of these is left out
                        // of the file.
                        String st = dataGridView2[4, k].Value.ToString().Trim();
                        String prefix = null;
                        if (st == "XStudyString") prefix = StringResources.Strings.Get(127700);
                        else if (st == "IntegerString") prefix = StringResources.Strings.Get(127646);
                        else if (st == "BaseStudy") prefix = StringResources.Strings.Get(127372);
                        else if (st == "TbarNumeric") prefix = StringResources.Strings.Get(127576);
                        else if (st == StringResources.Strings.Get(126006)) prefix = StringResources.Strings.Get(127312);
                        else if (st == StringResources.Strings.Get(126172)) prefix = StringResources.Strings.Get(127432);
                        else if (st == StringResources.Strings.Get(64040)) prefix = StringResources.Strings.Get(127500);
                        if (prefix != null)
                        {
                            v_8 = Convert.ToBoolean(dataGridView2[3, k].Value);
                            v_9 = Convert.ToBoolean(dataGridView2[9, k].Value);
                            v_6_ = Convert.ToDecimal(dataGridView2[6, k].Value);
                            v_7_ = Convert.ToDecimal(dataGridView2[7, k].Value);
                            v_8__ = Convert.ToDecimal(dataGridView2[8, k].Value);
                            v_2 = Convert.ToInt32(dataGridView2[12, k].Value);
                            v_1 = Convert.ToString(dataGridView2[11, k].Value);
                            str = prefix + 1 + "|" + v_8 + "|" + v_9 + "|" + v_6_ + "|" + v_7_ + "|" + v_8__ + "|" + v_2 + "|" + v_1;
                            lines.Add(str);
                        }
                        break;
                }
            }

            // The lines are built before the dialog opens. Cancel discards them and writes
            // nothing, while any other result overwrites the chosen file.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "CSV (*.csv)|*.csv";
            if (sfd.ShowDialog(this) != DialogResult.Cancel) System.IO.File.WriteAllLines(sfd.FileName, lines);
        }

        /// <summary>
        /// Reads a file in ExportMenuOnCSV's layout and copies each line's settings into the first
        /// grid row that has a matching lookup key and has not yet been filled during this import.
        /// </summary>
        private void ImportMenuOnCSV()
        {
            // Tracks the grid rows already filled in this import. Two lines with the same key
            // therefore go to successive matching rows, and a line with no free row left is
            // dropped.
            List<int> ids = new List<int>() { };
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "CSV (*.csv)|*.csv";
            if (ofd.ShowDialog(this) != DialogResult.Cancel)
            {
                string[] str = File.ReadAllLines(ofd.FileName);

                for (int j = 0; j < str.Length; j++)
                {
                    string[] Data = str[j].Split('|');
                    // A line with fewer than nine pipe fields is ignored, and any fields past the
                    // ninth are never read.
                    if (Data.Length >= 9)
                    {
                        TNewStudies Value;
                        String LabelComp;
                        // Enum.TryParse accepts either a member name or numeric text, so the
                        // numeric ids that export writes do parse. Value.ToString then gives the
                        // member name used in the key, or the number itself if it names no member.
                        if (Enum.TryParse<TNewStudies>(Data[0], out Value) == false)
                        {
                            // A first field that is not a study id is kept, exactly as written,
                            // only if it equals one of these fixed strings; anything else skips
                            // the line.
                            if ((Data[0] == StringResources.Strings.Get(109536))
                                || (Data[0] == StringResources.Strings.Get(128306))
                                || (Data[0] == StringResources.Strings.Get(128338))
                                || (Data[0] == StringResources.Strings.Get(128368))
                                || (Data[0] == StringResources.Strings.Get(128392))
                                || (Data[0] == StringResources.Strings.Get(128430))
                                || (Data[0] == StringResources.Strings.Get(128462)))
                                LabelComp = Data[0];
                            else
                                continue;
                        }
                        else
                            LabelComp = Value.ToString();
                        // For example, fields 12 and 2 give the key made of member 12's name, a
                        // pipe and 2, which is then compared with column 13 of each row.
                        var LookupKey = LabelComp.ToString() + "|" + Data[1];
                        for (int i = 0; i < dataGridView2.RowCount; i++)
                        {
                            if ((ids.Contains(i) == false) && ((dataGridView2[13, i].Value.ToString() == LookupKey)))
                            {

                                // Data[2] and Data[3] must parse as True or False, or
                                // Convert.ToBoolean throws a FormatException. The remaining fields
                                // are stored in the cells as text.
                                dataGridView2[3, i].Value = Convert.ToBoolean(Data[2]);
                                dataGridView2[9, i].Value = Convert.ToBoolean(Data[3]);
                                dataGridView2[6, i].Value = Data[4];
                                dataGridView2[7, i].Value = Data[5];
                                dataGridView2[8, i].Value = Data[6];
                                dataGridView2[12, i].Value = Data[7];
                                dataGridView2[11, i].Value = Data[8];

                                ids.Add(i);
                                // Stopping at the first free match means one line fills at most
                                // one row.
                                break;

                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// When disposing is true, the designer's component container is disposed along with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, and the AddRange order here fixes the column indices that every
        /// other method uses, so inserting or moving a column shifts them all. AllowUserToAddRows
        /// is off, so RowCount counts only real rows and the loops never reach a blank new row.
        /// This method also wires CellEndEdit, the three button clicks and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView2 = new DataGridView();
            this.panel1 = new Panel();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.columnId = new DataGridViewTextBoxColumn();
            this.columnKey = new DataGridViewTextBoxColumn();
            this.columnNumber = new DataGridViewTextBoxColumn();
            this.columnEnabled = new DataGridViewCheckBoxColumn();
            this.columnParamType = new DataGridViewTextBoxColumn();
            this.columnName = new DataGridViewTextBoxColumn();
            this.columnFrom = new DataGridViewTextBoxColumn();
            this.columnTo = new DataGridViewTextBoxColumn();
            this.columnStep = new DataGridViewTextBoxColumn();
            this.columnLog = new DataGridViewCheckBoxColumn();
            this.columnCount = new DataGridViewTextBoxColumn();
            this.columnMode = new DataGridViewComboBoxColumn();
            this.columnValue = new DataGridViewTextBoxColumn();
            this.columnLookupKey = new DataGridViewTextBoxColumn();
            this.columnExtra = new DataGridViewTextBoxColumn();
            this.columnOption = new DataGridViewComboBoxColumn();
            this.columnNote = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
                this.columnId,
                this.columnKey,
                this.columnNumber,
                this.columnEnabled,
                this.columnParamType,
                this.columnName,
                this.columnFrom,
                this.columnTo,
                this.columnStep,
                this.columnLog,
                this.columnCount,
                this.columnMode,
                this.columnValue,
                this.columnLookupKey,
                this.columnExtra,
                this.columnOption,
                this.columnNote});
            this.dataGridView2.Dock = DockStyle.Top;
            this.dataGridView2.EditMode = DataGridViewEditMode.EditOnKeystroke;
            this.dataGridView2.Location = new Point(0, 0);
            this.dataGridView2.Name = StringResources.Strings.Get(145646);
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.ScrollBars = ScrollBars.Horizontal;
            this.dataGridView2.Size = new Size(1118, 525);
            this.dataGridView2.TabIndex = 2;
            this.dataGridView2.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView2_CellEndEdit);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 525);
            this.panel1.Name = StringResources.Strings.Get(38636);
            this.panel1.Size = new Size(1118, 56);
            this.panel1.TabIndex = 3;
            // 
            // button3
            // 
            this.button3.Anchor = AnchorStyles.Right;
            this.button3.ForeColor = Color.White;
            this.button3.Location = new Point(306, 18);
            this.button3.Name = StringResources.Strings.Get(146952);
            this.button3.Size = new Size(65, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = StringResources.Strings.Get(49590);
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Right;
            this.button2.ForeColor = Color.White;
            this.button2.Location = new Point(226, 18);
            this.button2.Name = StringResources.Strings.Get(146980);
            this.button2.Size = new Size(65, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = StringResources.Strings.Get(57706);
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Right;
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(991, 18);
            this.button1.Name = StringResources.Strings.Get(49650);
            this.button1.Size = new Size(115, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = StringResources.Strings.Get(143584);
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // columnId
            // 
            this.columnId.HeaderText = StringResources.Strings.Get(141620);
            this.columnId.Name = StringResources.Strings.Get(147008);
            this.columnId.ReadOnly = true;
            this.columnId.Visible = false;
            // 
            // columnKey
            // 
            this.columnKey.HeaderText = StringResources.Strings.Get(147028);
            this.columnKey.Name = StringResources.Strings.Get(147052);
            this.columnKey.Visible = false;
            // 
            // columnNumber
            // 
            this.columnNumber.HeaderText = StringResources.Strings.Get(147072);
            this.columnNumber.Name = StringResources.Strings.Get(52304);
            this.columnNumber.ReadOnly = true;
            this.columnNumber.Width = 50;
            // 
            // columnEnabled
            // 
            this.columnEnabled.HeaderText = StringResources.Strings.Get(147082);
            this.columnEnabled.Name = StringResources.Strings.Get(52376);
            this.columnEnabled.Resizable = DataGridViewTriState.True;
            this.columnEnabled.SortMode = DataGridViewColumnSortMode.Automatic;
            this.columnEnabled.Width = 50;
            // 
            // columnParamType
            // 
            this.columnParamType.HeaderText = StringResources.Strings.Get(147102);
            this.columnParamType.Name = StringResources.Strings.Get(52286);
            this.columnParamType.ReadOnly = true;
            this.columnParamType.Width = 200;
            // 
            // columnName
            // 
            this.columnName.HeaderText = StringResources.Strings.Get(102806);
            this.columnName.Name = StringResources.Strings.Get(52448);
            this.columnName.ReadOnly = true;
            // 
            // columnFrom
            // 
            this.columnFrom.HeaderText = StringResources.Strings.Get(57798);
            this.columnFrom.Name = StringResources.Strings.Get(52322);
            this.columnFrom.Width = 50;
            // 
            // columnTo
            // 
            this.columnTo.HeaderText = StringResources.Strings.Get(60966);
            this.columnTo.Name = StringResources.Strings.Get(52340);
            this.columnTo.Width = 50;
            // 
            // columnStep
            // 
            this.columnStep.HeaderText = StringResources.Strings.Get(147116);
            this.columnStep.Name = StringResources.Strings.Get(52358);
            this.columnStep.Width = 50;
            // 
            // columnLog
            // 
            this.columnLog.HeaderText = StringResources.Strings.Get(147128);
            this.columnLog.Name = StringResources.Strings.Get(147154);
            this.columnLog.Resizable = DataGridViewTriState.False;
            this.columnLog.SortMode = DataGridViewColumnSortMode.Automatic;
            this.columnLog.Width = 50;
            // 
            // columnCount
            // 
            this.columnCount.HeaderText = StringResources.Strings.Get(141842);
            this.columnCount.Name = StringResources.Strings.Get(52414);
            this.columnCount.ReadOnly = true;
            // 
            // columnMode
            // 
            this.columnMode.HeaderText = StringResources.Strings.Get(95268);
            this.columnMode.Items.AddRange(new object[] {
                StringResources.Strings.Get(19428),
                StringResources.Strings.Get(19356),
                StringResources.Strings.Get(19410)});
            this.columnMode.Name = StringResources.Strings.Get(95268);
            this.columnMode.Resizable = DataGridViewTriState.True;
            this.columnMode.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // columnValue
            // 
            this.columnValue.HeaderText = StringResources.Strings.Get(147174);
            this.columnValue.Name = StringResources.Strings.Get(147174);
            // 
            // columnLookupKey
            // 
            this.columnLookupKey.HeaderText = StringResources.Strings.Get(147200);
            this.columnLookupKey.Name = StringResources.Strings.Get(147232);
            this.columnLookupKey.Visible = false;
            // 
            // columnExtra
            // 
            this.columnExtra.HeaderText = StringResources.Strings.Get(147250);
            this.columnExtra.Name = StringResources.Strings.Get(147266);
            this.columnExtra.Visible = false;
            // 
            // columnOption
            // 
            this.columnOption.HeaderText = StringResources.Strings.Get(48654);
            this.columnOption.Items.AddRange(new object[] {
                StringResources.Strings.Get(8606),
                ""});
            this.columnOption.Name = StringResources.Strings.Get(48654);
            this.columnOption.Resizable = DataGridViewTriState.True;
            this.columnOption.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // columnNote
            // 
            this.columnNote.HeaderText = StringResources.Strings.Get(2426);
            this.columnNote.Name = StringResources.Strings.Get(2426);
            // 
            // StrategyParamSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1118, 581);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView2);
            this.Name = StringResources.Strings.Get(147290);
            this.Text = StringResources.Strings.Get(147290);
            this.FormClosing += new FormClosingEventHandler(this.StrategyParamSettings_FormClosing);
            ((ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
