/*
 * Builds the study picker dialog, which lists every study the chart allows in a read-only,
 * single-select grid and offers a category filter and a search box. The chart-form constructor
 * fills the grid from StudyList, sorts it, and then builds the strategy and input panels from the
 * chart form and this dialog. The dialog also keeps many public input fields and can write its
 * grid out as comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using TestColorPicker;

namespace HelperUtility
{
    internal partial class StudySelection : Form
    {



        /// <summary>
        /// Index of the "None" entry, which the constructor adds first to categories_comboBox.
        /// </summary>
        public static readonly int NoneSelectedIndex = 0;
        // InputPanel, chartForm, Input1-4, Input6 and Input11 are declared in StudySelection.IndicatorSettings.cs.
        internal UCUnlockStudy UnlockStudyPanel;
        internal StrategyBmUC StrategyUC;
        internal StrategyProUC StrategyProUC1;
        internal FormStrategySettings StrategySettings;
        internal FormStrategyDisplay StrategyDisplay;

        /// <summary>
        /// Starts at 87, which the parameterless constructor uses as its row count; the chart-form
        /// constructor replaces it with the number of TNewStudies names.
        /// </summary>
        private int StudyCount = 87;

        /// <summary>
        /// Holds four single-character price field codes.
        /// </summary>
        private readonly char[] PriceFields = new char[] { 'C', 'O', 'H', 'L' };


        /// <summary>
        /// Study total count
        /// </summary>
        public int StdyCnt = 0;
        /// <summary>
        /// Selected Study Row Index
        /// </summary>
        public int index = -1;
        public string LocalTag = "";
        internal TNewStudies tag = TNewStudies.None;
        internal PriceCatagories Catagory = PriceCatagories.None;
        public bool CalledFromStrategy = false;
        public char input = ' ';
        public string Text1, Text2, Text3, Text4, Text5, Text6, Text7, Text8, Text9, Text10;
        public string _searchString;
        DateTime LastUpdated;


        public int Input5;
        public int Input7;
        public int Input8;
        public int Input9;
        public int Input10;
        public int Todate;

        public int Input12;
        public int Input13;
        public int Input14;

        public int FromDate;
        public int InputS1;
        public int InputS2;
        public int InputS3;
        public int InputS4;
        public int InputS5;
        public int InputS6;

        public int InputSub1;
        public int InputSub2;
        public int InputSub3;
        public int InputSub4;
        public int InputSub5;
        public int InputSub6;
        public int InputSub7;
        public int InputSub8;
        public int InputSub9;
        public int InputSub10;
        public int InputSub11;
        public int InputSub12;
        public int InputSub13;
        public int InputSub14;
        public int InputSub16;
        public int InputSub19;
        public int InputSub20;


        public byte InputType1;
        public byte InputType2;
        public byte InputType3;
        public byte InputType4;
        public byte InputType5;
        public byte InputType6;
        public byte InputType7;
        public byte InputType8;
        public byte InputType9;
        public byte InputType10;
        public byte InputType11;

        public byte InputType12;
        public byte InputType13;
        public byte InputType14;

        public byte InputType16;
        public byte InputType19;
        public byte InputType20;

        /// <summary>
        /// Strategy 1 up color
        /// </summary>
        public Color StrategyUC1UpColor;

        /// <summary>
        /// Strategy 1 down color
        /// </summary>
        public Color StrategyUC1DownColor;


        internal TNewStudies CurrentTag;
        internal chartTypes1 Val1;

        public int includeFirstBar;
        internal bool ShowLimitedIntraData;
        private List<String> StudyNameList = new List<String>();

        private IContainer components;
        public Label LblStudyName;
        public Button buttonAddStudy;
        private DataGridViewTextBoxColumn NotSortableColumn;
        private Button ClearSearchButton;
        public Panel panel1;
        public TabControl tabControlStudySel;
        public TabPage tabPage1;
        private Label SearchLabel;
        private TextBox SearchTextBox;
        private Label CategoryLabel;
        public ComboBox categories_comboBox;
        public DataGridView StudyNames;
        private TabPage StudiesTabPage;
        private DataGridViewTextBoxColumn StudyNameColumn;

        /// <summary>
        /// Writes the header texts and then every row except the last, each as one line. Every cell
        /// is followed by a comma, so each line ends with one, and cell values are written as they
        /// are. The text is encoded with Encoding.GetEncoding(1254) and written into a new file at
        /// csvfilename, replacing any file already there.
        /// </summary>
        private void ExportGridToFile(DataGridView me, string csvfilename)
        {
            string r2b52 = "";
            string totalColumnStr = "";
            string rowStr = "";
            byte[] output;
            for (int i = 0; i < me.Columns.Count; i++)
            {
                totalColumnStr += Convert.ToString(me.Columns[i].HeaderText) + ",";
            }
            r2b52 += totalColumnStr + "\n";

            // The loop stops before the final row, RowCount - 1.
            for (int j = 0; j < me.RowCount - 1; j++)
            {
                rowStr = "";
                for (int k = 0; k < me.Rows[j].Cells.Count; k++)
                {
                    rowStr += Convert.ToString(me.Rows[j].Cells[k].Value) + ",";
                }
                r2b52 = r2b52 + rowStr + "\n";
            }
            output = Encoding.GetEncoding(1254).GetBytes(r2b52);
            FileStream file = new FileStream(csvfilename, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(file);
            bw.Write(output, 0, output.Length);
            bw.Flush();
            bw.Close();
            file.Close();
        }

        public StudySelection(FrmChartNew frm)
        {
            // InputPanel gets a parameterless instance before InitializeComponent, and the
            // constructor replaces it further down.
            InputPanel = new UserControl1();
            InitializeComponent();
            this.chartForm = frm;
            int j = 0;
            // The grid is first sized to the enum count minus one, leaving room for every study
            // except None, and is then cut down to the rows actually filled.
            StudyCount = Enum.GetNames(typeof(TNewStudies)).Length;
            StudyNames.RowCount = StudyCount - 1;
            foreach (TNewStudies res in StudyList.Values)
            {
                // None is skipped, and so is every study the chart form's bcObj asks to ignore, so
                // j counts only the rows that were written.
                if (res != TNewStudies.None && !frm.bcObj.ToIgnoreStudy(res))
                {
                    // Display names turn underscores into spaces and then a double space into "
                    // (". For example, "Avg__Fast" becomes "Avg  Fast" and then "Avg (Fast".
                    StudyNames[0, j].Value = StudyList.Name(res).Replace('_', ' ').Replace("  ", " (");
                    j++;
                }
            }
            StudyNames.RowCount = j;
            // Sorting runs after RowCount is trimmed, so no empty rows left over from the first
            // sizing get sorted in.
            SortStudyNames(ListSortDirection.Ascending);
            // "None" goes in first so that it sits at NoneSelectedIndex. The category names then
            // follow in enum order and are formatted the same way as the study names.
            categories_comboBox.Items.Add("None");
            foreach (TNewStudiesCategories res in Enum.GetValues(typeof(TNewStudiesCategories)))
                categories_comboBox.Items.Add(res.ToString().Replace('_', ' ').Replace("  ", " ("));
            categories_comboBox.SelectedIndex = 0;
            SearchTextBox.Select();
            // chartForm must be assigned before this line, because these settings forms are read
            // from it.
            StrategySettings = this.chartForm.StrategySettings;
            StrategyDisplay = this.chartForm.StrategyDisplayFrm;
            StrategyUC = new StrategyBmUC(this);
            StrategyProUC1 = new StrategyProUC(this);
            // This replaces the placeholder panel with one tied to the chart form and this dialog.
            InputPanel = new UserControl1(frm, this);
            UnlockStudyPanel = new UCUnlockStudy(this);
            // The thickness constant is turned into a zero-based combo index, so a thickness of 2
            // selects item 1.
            InputPanel.cmbSeriesWidth.SelectedIndex = Constants.Study_Thickness - 1;
            // DropDownList limits the width to the listed items and blocks free text.
            InputPanel.cmbSeriesWidth.DropDownStyle = ComboBoxStyle.DropDownList;
            InputPanel.colorPicker1.Items.Add(new ColorPicker.ColorInfo("RED", Color.Red));
            InputPanel.colorPicker1.Items.Add(new ColorPicker.ColorInfo("BLUE", Color.Blue));

            #region Styling

            StudyNames.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            StudyNames.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            StudyNames.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            StudyNames.Font = Constants.FONT_TYPE;
            StudyNames.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            StudyNames.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            StudyNames.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            StudyNames.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            StudyNames.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            StudyNames.BackgroundColor = Constants.MODULE_BACK_COLOR;
            StudyNames.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The grid is read-only, single-select and has fixed row heights, so one click picks
            // exactly one study name.
            StudyNames.ReadOnly = true;
            StudyNames.AllowUserToResizeRows = false;
            StudyNames.MultiSelect = false;

            #endregion
        }

        /// <summary>
        /// Returns true only when the text parses as a float under the current culture. The parsed
        /// value is thrown away.
        /// </summary>
        private static bool IsNumeric(string text)
        {
            float result;
            return float.TryParse(text, out result);
        }

        /// <summary>
        /// The design-time constructor uses the default StudyCount of 87 rows. It writes empty
        /// strings into the first 18 rows only and leaves the rest without a value.
        /// </summary>
        public StudySelection()
        {
            InputPanel = new UserControl1();
            InitializeComponent();
            StudyNames.RowCount = StudyCount;
            string[] defaultStudyNames = new string[]
            {
                "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", ""
            };
            // The loop runs over the array's length rather than RowCount, so it needs at least 18
            // rows, which the default count of 87 provides.
            for (int row = 0; row < defaultStudyNames.Length; row++)
            {
                StudyNames[0, row].Value = defaultStudyNames[row];
            }
        }
    }
}
