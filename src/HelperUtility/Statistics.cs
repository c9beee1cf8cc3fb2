/*
 * A statistics window with three tabs of read-only grids: a two-column "Grid Summary", a 26-column
 * "Grid Signal" and a three-column "Report". The grids are public, so code outside this class
 * fills them, and this class only styles and exports them. The constructor must run
 * InitializeComponent first, because the styling that follows needs the controls it creates. The
 * export button writes the grid on the selected tab to a semicolon-separated file, named from the
 * owning chart window's FName. Closing by the user only hides the window, so it keeps its rows
 * between showings.
 */
namespace HelperUtility
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Owns no data of its own: every row shown comes from callers writing into the public grids.
    /// </summary>
    internal class Statistics : Form
    {
        /// <summary>
        /// Only used to read FName when the export file name is suggested.
        /// </summary>
        private FrmChartNew FChart;
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private DataGridViewTextBoxColumn CHANNEL;
        private DataGridViewTextBoxColumn TEST;
        private DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// Shown on the "Report" tab, which the export button ignores.
        /// </summary>
        public DataGridView ProfReport;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private TabPage tabPage2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        /// <summary>
        /// Public so the owner can add rows; exported when the "Grid Signal" tab is selected.
        /// </summary>
        public DataGridView GridSignalReport;
        private TabPage tabPage3;
        /// <summary>
        /// Public so the owner can add rows; exported when the "Grid Summary" tab is selected.
        /// </summary>
        public DataGridView GridSummaryReport;
        private DataGridViewTextBoxColumn Parameter;
        private DataGridViewTextBoxColumn Value;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private SaveFileDialog saveFileDialog1;
        private Panel panel1;
        private Button button1;
        /// <summary>
        /// A column of the signal grid whose header reads "Signal"; unrelated to FChart.FName.
        /// </summary>
        private DataGridViewTextBoxColumn FName;
        private DataGridViewTextBoxColumn Module;
        private DataGridViewTextBoxColumn Item;
        /// <summary>
        /// Its Name is set to "Parameter", the same Name as the summary grid's first column, so a
        /// lookup by column name must say which grid it means.
        /// </summary>
        private DataGridViewTextBoxColumn SignalParameter;
        private DataGridViewTextBoxColumn MINIMO;
        private DataGridViewTextBoxColumn MAXIMO;
        private DataGridViewTextBoxColumn MEDIO;
        private DataGridViewTextBoxColumn DESVPAD;
        private DataGridViewTextBoxColumn VALIDPCT;
        private DataGridViewTextBoxColumn DATEMIN;
        private DataGridViewTextBoxColumn DATEMAX;
        /// <summary>
        /// SignalColumn14 to SignalColumn26 mostly have empty header text, so the exported header
        /// line holds empty fields at their positions.
        /// </summary>
        private DataGridViewTextBoxColumn SignalColumn12;
        private DataGridViewTextBoxColumn SignalColumn13;
        private DataGridViewTextBoxColumn SignalColumn14;
        private DataGridViewTextBoxColumn SignalColumn15;
        private DataGridViewTextBoxColumn SignalColumn16;
        private DataGridViewTextBoxColumn SignalColumn17;
        private DataGridViewTextBoxColumn SignalColumn18;
        private DataGridViewTextBoxColumn SignalColumn19;
        private DataGridViewTextBoxColumn SignalColumn20;
        private DataGridViewTextBoxColumn SignalColumn21;
        private DataGridViewTextBoxColumn SignalColumn22;
        private DataGridViewTextBoxColumn SignalColumn23;
        private DataGridViewTextBoxColumn SignalColumn24;
        private DataGridViewTextBoxColumn SignalColumn25;
        private DataGridViewTextBoxColumn SignalColumn26;

        /// <summary>
        /// Styling runs after InitializeComponent, so these values replace the designer's ones,
        /// such as the Black grid backgrounds and the MiddleLeft default alignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Statistics(FrmChartNew FChart)
        {
            this.InitializeComponent();
            this.FChart = FChart;
            this.GridSignalReport.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            this.GridSignalReport.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.GridSignalReport.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.GridSignalReport.Font = Constants.FONT_TYPE;
            this.GridSignalReport.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            this.GridSignalReport.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.GridSignalReport.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.GridSignalReport.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            this.GridSignalReport.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            this.GridSignalReport.BackgroundColor = Constants.MODULE_BACK_COLOR;
            this.GridSignalReport.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Only the grid-wide default changes here; columns with their own DefaultCellStyle
            // alignment keep it, because a column style ranks above the grid default.
            this.GridSignalReport.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.GridSignalReport.ReadOnly = true;
            this.GridSignalReport.AllowUserToResizeRows = false;
            this.GridSignalReport.MultiSelect = false;
            this.GridSummaryReport.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            this.GridSummaryReport.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.GridSummaryReport.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.GridSummaryReport.Font = Constants.FONT_TYPE;
            this.GridSummaryReport.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            this.GridSummaryReport.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.GridSummaryReport.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.GridSummaryReport.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            this.GridSummaryReport.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            this.GridSummaryReport.BackgroundColor = Constants.MODULE_BACK_COLOR;
            this.GridSummaryReport.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.GridSummaryReport.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.GridSummaryReport.ReadOnly = true;
            this.GridSummaryReport.AllowUserToResizeRows = false;
            this.GridSummaryReport.MultiSelect = false;
            this.ProfReport.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            this.ProfReport.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.ProfReport.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.ProfReport.Font = Constants.FONT_TYPE;
            this.ProfReport.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            this.ProfReport.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.ProfReport.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.ProfReport.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            this.ProfReport.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            this.ProfReport.BackgroundColor = Constants.MODULE_BACK_COLOR;
            this.ProfReport.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ProfReport.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ProfReport.ReadOnly = true;
            this.ProfReport.AllowUserToResizeRows = false;
            this.ProfReport.MultiSelect = false;
            // The form's own colours are set last; they do not reach the grids, whose colours were
            // all set above.
            this.BackColor = Constants.MODULE_BACK_COLOR;
            this.ForeColor = Constants.MODULE_FORE_COLOR;
        }

        /// <summary>
        /// Other close reasons, such as the application shutting down, pass through unchanged, so
        /// the form can still close and be disposed then.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps this instance and its grid contents alive, so
            // the owner can show it again. Because of this, closing by the user never disposes the form.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            e.Cancel = true;
            base.Hide();
        }

        /// <summary>
        /// Works out which grid to export from the selected tab's Text, so these strings must match
        /// the tab texts set in InitializeComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, EventArgs e)
        {
            // The "Report" grid has no export path, so clicking while on that tab does nothing.
            if (this.tabControl1.SelectedTab.Text == "Report")
            {
                return;
            }
            this.saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            this.saveFileDialog1.Filter = "Csv files (*.csv)|*.csv|All files (*.*)|*.*";
            if (this.saveFileDialog1.Filter == "Csv files (*.csv)|*.csv|All files (*.*)|*.*")
            {
                this.saveFileDialog1.DefaultExt = ".csv";
            }
            this.saveFileDialog1.FilterIndex = 0;
            // Suggested name is the chart's FName, then "_Statistics_", then the current time as
            // year_month_day__hour_minute.
            this.saveFileDialog1.FileName = this.FChart.FName + "_Statistics_" + DateTime.Now.ToString("yyyy_MM_dd__HH_mm");
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fileName = this.saveFileDialog1.FileName;
                // Creates the file, or empties an existing one, before any grid is written.
                new FileStream(fileName, FileMode.Create).Close();
                // Exactly one of these two checks can match, since "Report" returned early and the
                // dialog cannot switch tabs.
                if (this.tabControl1.SelectedTab.Text == "Grid Summary")
                {
                    this.SaveCsvFile(this.GridSummaryReport, fileName);
                }
                if (this.tabControl1.SelectedTab.Text == "Grid Signal")
                {
                    this.SaveCsvFile(this.GridSignalReport, fileName);
                }
                if (MessageBox.Show("Achivo salvador exitosamente. Desea abrir el fichero?", "Information", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Passes the path to Process.Start, which opens it with whatever the system
                    // has registered for that file type.
                    Process.Start(fileName);
                }
            }
        }

        /// <summary>
        /// Writes a header line of HeaderText values, then one line per row, all separated by ';'
        /// with no quoting. Cells are written with ToString, not the column's display Format, so an
        /// "N3" column is exported at full precision.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveCsvFile(DataGridView Dgv, string FileName)
        {
            StreamWriter writer = new StreamWriter(FileName, false);
            string headerLine = "";
            int columnCount = Dgv.ColumnCount;
            for (int i = 0; i < columnCount; i++)
            {
                // An empty headerLine marks the first field; a leading column with empty header
                // text is therefore dropped rather than written as an empty field.
                if (headerLine == "")
                {
                    headerLine = Dgv.Columns[i].HeaderText;
                    continue;
                }
                headerLine = headerLine + ";" + Dgv.Columns[i].HeaderText;
            }
            writer.WriteLine(headerLine);
            // AllowUserToAddRows is false on all three grids, so there is no trailing new-row to
            // skip.
            foreach (DataGridViewRow current in Dgv.Rows)
            {
                string rowLine = "";
                for (int j = 0; j < columnCount; j++)
                {
                    // An empty cell still adds its ';' after the first column, which keeps later
                    // values in their column positions.
                    if ((current.Cells[j].Value == null) || (current.Cells[j].Value.ToString() == ""))
                    {
                        // Example: cells "A", null, "3" give "A", then "A;", then "A;;3", which is
                        // three fields with the middle one empty.
                        if (j > 0)
                        {
                            rowLine = rowLine + ";";
                        }
                        continue;
                    }
                    // A missing first cell leaves rowLine as "", and the next non-empty cell then
                    // appends its ";". So an empty first field still gets its leading separator.
                    if (j == 0)
                    {
                        rowLine = current.Cells[j].Value.ToString();
                        continue;
                    }
                    rowLine = rowLine + ";" + current.Cells[j].Value.ToString();
                }
                writer.WriteLine(rowLine);
            }
            writer.Flush();
            writer.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so this branch runs only if something else sets
            // it; the child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls between SuspendLayout or BeginInit and the matching ResumeLayout or
        /// EndInit calls, so layout and grid setup run once at the end. tabPage3 is added first,
        /// which makes "Grid Summary" the first tab, and SelectedIndex 0 opens on it. panel1 is
        /// added to the form before tabControl1, so it stays in front of the tab strip. It is
        /// anchored top-right, so the export button moves with the window's right edge. The summary
        /// grid's Value column and many signal columns use the "N3" format, which shows numbers
        /// with three decimals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle29 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle34 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle35 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle36 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle37 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle38 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle39 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle40 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle41 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle42 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle43 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle44 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle45 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle46 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle47 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle48 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle49 = new DataGridViewCellStyle();
            this.tabControl1 = new TabControl();
            this.tabPage3 = new TabPage();
            this.GridSummaryReport = new DataGridView();
            this.Parameter = new DataGridViewTextBoxColumn();
            this.Value = new DataGridViewTextBoxColumn();
            this.tabPage2 = new TabPage();
            this.GridSignalReport = new DataGridView();
            this.tabPage1 = new TabPage();
            this.ProfReport = new DataGridView();
            this.CHANNEL = new DataGridViewTextBoxColumn();
            this.TEST = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new DataGridViewTextBoxColumn();
            this.saveFileDialog1 = new SaveFileDialog();
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.FName = new DataGridViewTextBoxColumn();
            this.Module = new DataGridViewTextBoxColumn();
            this.Item = new DataGridViewTextBoxColumn();
            this.SignalParameter = new DataGridViewTextBoxColumn();
            this.MINIMO = new DataGridViewTextBoxColumn();
            this.MAXIMO = new DataGridViewTextBoxColumn();
            this.MEDIO = new DataGridViewTextBoxColumn();
            this.DESVPAD = new DataGridViewTextBoxColumn();
            this.VALIDPCT = new DataGridViewTextBoxColumn();
            this.DATEMIN = new DataGridViewTextBoxColumn();
            this.DATEMAX = new DataGridViewTextBoxColumn();
            this.SignalColumn12 = new DataGridViewTextBoxColumn();
            this.SignalColumn13 = new DataGridViewTextBoxColumn();
            this.SignalColumn14 = new DataGridViewTextBoxColumn();
            this.SignalColumn15 = new DataGridViewTextBoxColumn();
            this.SignalColumn16 = new DataGridViewTextBoxColumn();
            this.SignalColumn17 = new DataGridViewTextBoxColumn();
            this.SignalColumn18 = new DataGridViewTextBoxColumn();
            this.SignalColumn19 = new DataGridViewTextBoxColumn();
            this.SignalColumn20 = new DataGridViewTextBoxColumn();
            this.SignalColumn21 = new DataGridViewTextBoxColumn();
            this.SignalColumn22 = new DataGridViewTextBoxColumn();
            this.SignalColumn23 = new DataGridViewTextBoxColumn();
            this.SignalColumn24 = new DataGridViewTextBoxColumn();
            this.SignalColumn25 = new DataGridViewTextBoxColumn();
            this.SignalColumn26 = new DataGridViewTextBoxColumn();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((ISupportInitialize) this.GridSummaryReport).BeginInit();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize) this.GridSignalReport).BeginInit();
            this.tabPage1.SuspendLayout();
            ((ISupportInitialize) this.ProfReport).BeginInit();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x36c, 0x18e);
            this.tabControl1.TabIndex = 0;
            this.tabPage3.Controls.Add(this.GridSummaryReport);
            this.tabPage3.Location = new Point(4, 0x16);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(0x364, 0x174);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Grid Summary";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.GridSummaryReport.AllowUserToAddRows = false;
            this.GridSummaryReport.BackgroundColor = Color.Black;
            this.GridSummaryReport.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridSummaryReport.Columns.AddRange(new DataGridViewColumn[] { this.Parameter, this.Value });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.Black;
            dataGridViewCellStyle1.Font = new Font("Calibri", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.GridSummaryReport.DefaultCellStyle = dataGridViewCellStyle1;
            this.GridSummaryReport.Dock = DockStyle.Fill;
            this.GridSummaryReport.Location = new Point(0, 0);
            this.GridSummaryReport.Name = "GridSummaryReport";
            this.GridSummaryReport.ReadOnly = true;
            this.GridSummaryReport.RowHeadersVisible = false;
            this.GridSummaryReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GridSummaryReport.Size = new Size(0x364, 0x174);
            this.GridSummaryReport.TabIndex = 0;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Parameter.DefaultCellStyle = dataGridViewCellStyle2;
            this.Parameter.HeaderText = "Parameter";
            this.Parameter.Name = "Parameter";
            this.Parameter.ReadOnly = true;
            this.Parameter.Width = 200;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N3";
            dataGridViewCellStyle3.NullValue = null;
            this.Value.DefaultCellStyle = dataGridViewCellStyle3;
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.tabPage2.Controls.Add(this.GridSignalReport);
            this.tabPage2.Location = new Point(4, 0x16);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(0x364, 0x174);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Grid Signal";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.GridSignalReport.AllowUserToAddRows = false;
            this.GridSignalReport.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridSignalReport.Columns.AddRange(new DataGridViewColumn[] { 
                this.FName, this.Module, this.Item, this.SignalParameter, this.MINIMO, this.MAXIMO, this.MEDIO, this.DESVPAD, this.VALIDPCT, this.DATEMIN, this.DATEMAX, this.SignalColumn12, this.SignalColumn13, this.SignalColumn14, this.SignalColumn15, this.SignalColumn16, 
                this.SignalColumn17, this.SignalColumn18, this.SignalColumn19, this.SignalColumn20, this.SignalColumn21, this.SignalColumn22, this.SignalColumn23, this.SignalColumn24, this.SignalColumn25, this.SignalColumn26
             });
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.Black;
            dataGridViewCellStyle4.Font = new Font("Calibri", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = Color.White;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            this.GridSignalReport.DefaultCellStyle = dataGridViewCellStyle4;
            this.GridSignalReport.Dock = DockStyle.Fill;
            this.GridSignalReport.Location = new Point(0, 0);
            this.GridSignalReport.Name = "GridSignalReport";
            this.GridSignalReport.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("Calibri", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.GridSignalReport.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.GridSignalReport.RowHeadersVisible = false;
            this.GridSignalReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GridSignalReport.Size = new Size(0x364, 0x174);
            this.GridSignalReport.TabIndex = 0;
            this.tabPage1.Controls.Add(this.ProfReport);
            this.tabPage1.Location = new Point(4, 0x16);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(0x364, 0x174);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Report";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.ProfReport.AllowUserToAddRows = false;
            this.ProfReport.BackgroundColor = Color.Black;
            this.ProfReport.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ProfReport.Columns.AddRange(new DataGridViewColumn[] { this.CHANNEL, this.TEST, this.Column1 });
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Window;
            dataGridViewCellStyle6.Font = new Font("Calibri", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = Color.White;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            this.ProfReport.DefaultCellStyle = dataGridViewCellStyle6;
            this.ProfReport.Dock = DockStyle.Fill;
            this.ProfReport.Location = new Point(3, 3);
            this.ProfReport.Name = "ProfReport";
            this.ProfReport.RowHeadersVisible = false;
            dataGridViewCellStyle7.BackColor = Color.Black;
            dataGridViewCellStyle7.ForeColor = Color.White;
            this.ProfReport.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.ProfReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ProfReport.Size = new Size(0x35e, 0x16e);
            this.ProfReport.TabIndex = 0;
            this.CHANNEL.HeaderText = "CHANNEL";
            this.CHANNEL.Name = "CHANNEL";
            this.TEST.HeaderText = "TEST";
            this.TEST.Name = "TEST";
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn1.FillWeight = 48.73097f;
            this.dataGridViewTextBoxColumn1.HeaderText = "CHANNEL";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn2.FillWeight = 106.0946f;
            this.dataGridViewTextBoxColumn2.HeaderText = "TEST";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn3.FillWeight = 106.0946f;
            this.dataGridViewTextBoxColumn3.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn4.FillWeight = 125.4626f;
            this.dataGridViewTextBoxColumn4.HeaderText = "Value";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn5.FillWeight = 106.0946f;
            this.dataGridViewTextBoxColumn5.HeaderText = "Channel";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewTextBoxColumn6.FillWeight = 127.6511f;
            this.dataGridViewTextBoxColumn6.HeaderText = "TEST";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn7.FillWeight = 106.0946f;
            this.dataGridViewTextBoxColumn7.HeaderText = "TEST";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N3";
            dataGridViewCellStyle15.NullValue = null;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn8.FillWeight = 106.0946f;
            this.dataGridViewTextBoxColumn8.HeaderText = "Value";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn9.FillWeight = 106.0946f;
            this.dataGridViewTextBoxColumn9.HeaderText = "TEST";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N3";
            dataGridViewCellStyle17.NullValue = null;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn10.FillWeight = 106.0946f;
            this.dataGridViewTextBoxColumn10.HeaderText = "COMMENT";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn11.FillWeight = 106.0946f;
            this.dataGridViewTextBoxColumn11.HeaderText = "Channel";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "N3";
            dataGridViewCellStyle19.NullValue = null;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn12.FillWeight = 49.39854f;
            this.dataGridViewTextBoxColumn12.HeaderText = "COMMENT";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "N3";
            dataGridViewCellStyle20.NullValue = null;
            this.dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn13.FillWeight = 106.0946f;
            this.dataGridViewTextBoxColumn13.HeaderText = "COMMENT";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "N3";
            dataGridViewCellStyle21.NullValue = null;
            this.dataGridViewTextBoxColumn14.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn14.FillWeight = 49.39854f;
            this.dataGridViewTextBoxColumn14.HeaderText = "COMMENT";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn15.HeaderText = "COMMENT";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "N3";
            dataGridViewCellStyle23.NullValue = null;
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewTextBoxColumn16.HeaderText = "Test";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "N3";
            dataGridViewCellStyle24.NullValue = null;
            this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn17.HeaderText = "COMMENT";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle25.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.Format = "N3";
            dataGridViewCellStyle25.NullValue = null;
            this.dataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn18.HeaderText = "Test";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "N3";
            dataGridViewCellStyle26.NullValue = null;
            this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewTextBoxColumn19.HeaderText = "COMMENT";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.HeaderText = "CHANNEL";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn21.HeaderText = "TEST";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn22.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Location = new Point(0x2f8, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x74, 0x17);
            this.panel1.TabIndex = 1;
            this.button1.Dock = DockStyle.Fill;
            this.button1.Location = new Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x74, 0x17);
            this.button1.TabIndex = 0;
            this.button1.Text = "Export Csv file...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.FName.FillWeight = 79.23616f;
            this.FName.HeaderText = "Signal";
            this.FName.Name = "FName";
            this.FName.ReadOnly = true;
            this.FName.Width = 60;
            dataGridViewCellStyle27.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Module.DefaultCellStyle = dataGridViewCellStyle27;
            this.Module.FillWeight = 38.61255f;
            this.Module.HeaderText = "Value";
            this.Module.Name = "Module";
            this.Module.ReadOnly = true;
            this.Module.Width = 0x4a;
            dataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Item.DefaultCellStyle = dataGridViewCellStyle28;
            this.Item.FillWeight = 84.06528f;
            this.Item.HeaderText = "Channel";
            this.Item.Name = "Item";
            this.Item.ReadOnly = true;
            this.Item.Width = 0x54;
            dataGridViewCellStyle29.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.SignalParameter.DefaultCellStyle = dataGridViewCellStyle29;
            this.SignalParameter.FillWeight = 84.06528f;
            this.SignalParameter.HeaderText = "TEST";
            this.SignalParameter.Name = "Parameter";
            this.SignalParameter.ReadOnly = true;
            this.SignalParameter.Width = 0x30;
            dataGridViewCellStyle30.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.MINIMO.DefaultCellStyle = dataGridViewCellStyle30;
            this.MINIMO.FillWeight = 99.41175f;
            this.MINIMO.HeaderText = "TEST";
            this.MINIMO.Name = "MINIMO";
            this.MINIMO.ReadOnly = true;
            this.MINIMO.Width = 0x4f;
            dataGridViewCellStyle31.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle31.Format = "N3";
            dataGridViewCellStyle31.NullValue = null;
            this.MAXIMO.DefaultCellStyle = dataGridViewCellStyle31;
            this.MAXIMO.FillWeight = 84.06528f;
            this.MAXIMO.HeaderText = "Value";
            this.MAXIMO.Name = "MAXIMO";
            this.MAXIMO.ReadOnly = true;
            this.MAXIMO.Width = 0x4f;
            dataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle32.Format = "N3";
            dataGridViewCellStyle32.NullValue = null;
            this.MEDIO.DefaultCellStyle = dataGridViewCellStyle32;
            this.MEDIO.FillWeight = 84.06528f;
            this.MEDIO.HeaderText = "COMMENT";
            this.MEDIO.Name = "MEDIO";
            this.MEDIO.ReadOnly = true;
            this.MEDIO.Width = 0x48;
            dataGridViewCellStyle33.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.DESVPAD.DefaultCellStyle = dataGridViewCellStyle33;
            this.DESVPAD.FillWeight = 101.1458f;
            this.DESVPAD.HeaderText = "TEST";
            this.DESVPAD.Name = "DESVPAD";
            this.DESVPAD.ReadOnly = true;
            this.DESVPAD.Width = 0x48;
            dataGridViewCellStyle34.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.VALIDPCT.DefaultCellStyle = dataGridViewCellStyle34;
            this.VALIDPCT.FillWeight = 84.06528f;
            this.VALIDPCT.HeaderText = "Channel";
            this.VALIDPCT.Name = "VALIDPCT";
            this.VALIDPCT.ReadOnly = true;
            this.VALIDPCT.Width = 0x45;
            dataGridViewCellStyle35.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle35.Format = "N3";
            dataGridViewCellStyle35.NullValue = null;
            this.DATEMIN.DefaultCellStyle = dataGridViewCellStyle35;
            this.DATEMIN.FillWeight = 84.06528f;
            this.DATEMIN.HeaderText = "COMMENT";
            this.DATEMIN.Name = "DATEMIN";
            this.DATEMIN.ReadOnly = true;
            this.DATEMIN.Width = 0x38;
            dataGridViewCellStyle36.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle36.Format = "N3";
            dataGridViewCellStyle36.NullValue = null;
            this.DATEMAX.DefaultCellStyle = dataGridViewCellStyle36;
            this.DATEMAX.FillWeight = 84.06528f;
            this.DATEMAX.HeaderText = "Value";
            this.DATEMAX.Name = "DATEMAX";
            this.DATEMAX.ReadOnly = true;
            this.DATEMAX.Width = 0x46;
            dataGridViewCellStyle37.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle37.Format = "N3";
            dataGridViewCellStyle37.NullValue = null;
            this.SignalColumn12.DefaultCellStyle = dataGridViewCellStyle37;
            this.SignalColumn12.FillWeight = 84.06528f;
            this.SignalColumn12.HeaderText = "COMMENT";
            this.SignalColumn12.Name = "SignalColumn12";
            this.SignalColumn12.ReadOnly = true;
            this.SignalColumn12.Width = 0x49;
            dataGridViewCellStyle38.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.SignalColumn13.DefaultCellStyle = dataGridViewCellStyle38;
            this.SignalColumn13.FillWeight = 39.14151f;
            this.SignalColumn13.HeaderText = "COMMENT";
            this.SignalColumn13.Name = "SignalColumn13";
            this.SignalColumn13.ReadOnly = true;
            this.SignalColumn13.Width = 0x38;
            dataGridViewCellStyle39.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle39.Format = "N3";
            dataGridViewCellStyle39.NullValue = null;
            this.SignalColumn14.DefaultCellStyle = dataGridViewCellStyle39;
            this.SignalColumn14.FillWeight = 79.23616f;
            this.SignalColumn14.HeaderText = "";
            this.SignalColumn14.Name = "SignalColumn14";
            this.SignalColumn14.ReadOnly = true;
            this.SignalColumn14.Width = 0x51;
            dataGridViewCellStyle40.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle40.Format = "N3";
            dataGridViewCellStyle40.NullValue = null;
            this.SignalColumn15.DefaultCellStyle = dataGridViewCellStyle40;
            this.SignalColumn15.FillWeight = 79.23616f;
            this.SignalColumn15.HeaderText = "Test";
            this.SignalColumn15.Name = "SignalColumn15";
            this.SignalColumn15.ReadOnly = true;
            this.SignalColumn15.Width = 0x5f;
            dataGridViewCellStyle41.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle41.Format = "N3";
            dataGridViewCellStyle41.NullValue = null;
            this.SignalColumn16.DefaultCellStyle = dataGridViewCellStyle41;
            this.SignalColumn16.FillWeight = 79.23616f;
            this.SignalColumn16.HeaderText = "COMMENT";
            this.SignalColumn16.Name = "SignalColumn16";
            this.SignalColumn16.ReadOnly = true;
            this.SignalColumn16.Width = 0x55;
            dataGridViewCellStyle42.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle42.Format = "N3";
            dataGridViewCellStyle42.NullValue = null;
            this.SignalColumn17.DefaultCellStyle = dataGridViewCellStyle42;
            this.SignalColumn17.FillWeight = 79.23616f;
            this.SignalColumn17.HeaderText = "Test";
            this.SignalColumn17.Name = "SignalColumn17";
            this.SignalColumn17.ReadOnly = true;
            this.SignalColumn17.Width = 0x63;
            dataGridViewCellStyle43.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle43.Format = "N3";
            dataGridViewCellStyle43.NullValue = null;
            this.SignalColumn18.DefaultCellStyle = dataGridViewCellStyle43;
            this.SignalColumn18.FillWeight = 79.23616f;
            this.SignalColumn18.HeaderText = "COMMENT";
            this.SignalColumn18.Name = "SignalColumn18";
            this.SignalColumn18.ReadOnly = true;
            this.SignalColumn18.Width = 80;
            dataGridViewCellStyle44.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle44.Format = "";
            dataGridViewCellStyle44.NullValue = null;
            this.SignalColumn19.DefaultCellStyle = dataGridViewCellStyle44;
            this.SignalColumn19.HeaderText = "";
            this.SignalColumn19.Name = "SignalColumn19";
            this.SignalColumn19.ReadOnly = true;
            this.SignalColumn19.Width = 0x5d;
            dataGridViewCellStyle45.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle45.Format = "N3";
            dataGridViewCellStyle45.NullValue = null;
            this.SignalColumn20.DefaultCellStyle = dataGridViewCellStyle45;
            this.SignalColumn20.HeaderText = "";
            this.SignalColumn20.Name = "SignalColumn20";
            this.SignalColumn20.ReadOnly = true;
            this.SignalColumn20.Width = 0x45;
            dataGridViewCellStyle46.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle46.Format = "N3";
            dataGridViewCellStyle46.NullValue = null;
            this.SignalColumn21.DefaultCellStyle = dataGridViewCellStyle46;
            this.SignalColumn21.HeaderText = "";
            this.SignalColumn21.Name = "SignalColumn21";
            this.SignalColumn21.ReadOnly = true;
            this.SignalColumn21.Width = 0x4f;
            dataGridViewCellStyle47.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle47.Format = "N3";
            dataGridViewCellStyle47.NullValue = null;
            this.SignalColumn22.DefaultCellStyle = dataGridViewCellStyle47;
            this.SignalColumn22.HeaderText = "";
            this.SignalColumn22.Name = "SignalColumn22";
            this.SignalColumn22.ReadOnly = true;
            this.SignalColumn22.Width = 0x48;
            dataGridViewCellStyle48.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle48.Format = "N3";
            dataGridViewCellStyle48.NullValue = null;
            this.SignalColumn23.DefaultCellStyle = dataGridViewCellStyle48;
            this.SignalColumn23.HeaderText = "";
            this.SignalColumn23.Name = "SignalColumn23";
            this.SignalColumn23.ReadOnly = true;
            this.SignalColumn23.Width = 0x63;
            dataGridViewCellStyle49.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle49.Format = "N3";
            dataGridViewCellStyle49.NullValue = null;
            this.SignalColumn24.DefaultCellStyle = dataGridViewCellStyle49;
            this.SignalColumn24.HeaderText = "";
            this.SignalColumn24.Name = "SignalColumn24";
            this.SignalColumn24.ReadOnly = true;
            this.SignalColumn24.Width = 0x55;
            this.SignalColumn25.HeaderText = "";
            this.SignalColumn25.Name = "SignalColumn25";
            this.SignalColumn25.ReadOnly = true;
            this.SignalColumn26.HeaderText = "";
            this.SignalColumn26.Name = "SignalColumn26";
            this.SignalColumn26.ReadOnly = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x36c, 0x18e);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.tabControl1);
            base.Name = "Statistics";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Statistics";
            base.TopMost = true;
            base.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((ISupportInitialize) this.GridSummaryReport).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((ISupportInitialize) this.GridSignalReport).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((ISupportInitialize) this.ProfReport).EndInit();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
