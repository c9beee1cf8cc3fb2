/*
 * Shows the chart form's bars in a grid, newest bar first, with date, open, high, low, close,
 * volume and two raw date columns, and lets the user filter by volume, delete or clear rows and
 * export the grid to a text file. DataListing fills every row from chartForm.DataArray, walking
 * down from index FNextRHSBarTick. NewTick then adds or rewrites only row 0 as the chart's last
 * bar changes. The condition combo box rebuilds the rows from the same array, keeping bars whose
 * Qty passes the chosen comparison. These share the barIndex cursor, which each resets before use,
 * and the column order 0 to 7 set in InitializeComponent.
 */
namespace HelperUtility
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    internal class Data_listing : Form
    {
        /// <summary>
        /// Source of every row (DataArray, FNextRHSBarTick, FChartPeriod); its saveFileDialog1 is
        /// also reused by all three export items.
        /// </summary>
        private FrmChartNew chartForm;

        /// <summary>
        /// Read only in the constructor, to fill the condition combo box.
        /// </summary>
        private StudySelection studySelection;

        /// <summary>
        /// Cursor into chartForm.DataArray. DataListing, NewTick and the filter each set it to
        /// FNextRHSBarTick before reading, and the two loops step it down by one per bar.
        /// </summary>
        private int barIndex;

        private int selectedRowIndex;

        /// <summary>
        /// Number format for prices written by NewTick. It starts from a resource string and is
        /// replaced by the argument of each DataListing call.
        /// </summary>
        private string precisionFormat;

        private IContainer components;

        private DataGridView dataGrid;

        private DataGridViewTextBoxColumn unusedDateColumn;

        private DataGridViewTextBoxColumn unusedOpenColumn;

        private DataGridViewTextBoxColumn unusedHighColumn;

        private DataGridViewTextBoxColumn unusedLowColumn;

        private DataGridViewTextBoxColumn unusedCloseColumn;

        private DataGridViewTextBoxColumn unusedVolumeColumn;

        private MenuStrip menuStrip;

        private ToolStripMenuItem fileMenuItem;

        private ToolStripMenuItem exportFormat1MenuItem;

        private ToolStripMenuItem exportFormat2MenuItem;

        private ToolStripMenuItem exportFormat3MenuItem;

        private ToolStripMenuItem deleteRowMenuItem;

        private Label filterLabel;

        private ComboBox conditionComboBox;

        private TextBox volumeTextBox;

        private Panel filterPanel;

        private Panel gridPanel;

        private ToolStripMenuItem clearRowsMenuItem;

        private CheckBox pauseCheckBox;

        private DataGridViewTextBoxColumn dateColumn;

        private DataGridViewTextBoxColumn openColumn;

        private DataGridViewTextBoxColumn highColumn;

        private DataGridViewTextBoxColumn lowColumn;

        private DataGridViewTextBoxColumn closeColumn;

        private DataGridViewTextBoxColumn volumeColumn;

        private DataGridViewTextBoxColumn tradeDateColumn;

        private DataGridViewTextBoxColumn oaDateColumn;

        /// <summary>
        /// Builds the controls, fills the filter conditions and applies the colours and fonts; the
        /// grid is left empty until DataListing is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Data_listing(FrmChartNew frm, StudySelection Ss)
        {
            precisionFormat = StringResources.Strings.GetString(6898);
            // Must run before the lines below, since ADDComboBoxValues, ApplyTheme and the grid
            // settings all touch controls created here.
            InitializeComponent();
            studySelection = Ss;
            // The filter handler reads the combo box by SelectedIndex, treating 0 to 5 as >, >=,
            // <, <=, != and ==, so the order of the items added here decides which comparison each
            // entry runs.
            studySelection.ADDComboBoxValues(conditionComboBox, 1, -1);
            chartForm = frm;
            // ApplyTheme runs first, so the grid settings below win where both set the same
            // property; for example BackgroundColor ends up MODULE_BACK_COLOR, not
            // MODULE_BACK_2_COLOR.
            ApplyTheme();
            dataGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            dataGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            dataGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            dataGrid.Font = Constants.FONT_TYPE;
            dataGrid.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            dataGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            dataGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            dataGrid.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            dataGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            dataGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
            dataGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGrid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGrid.ReadOnly = true;
            dataGrid.AllowUserToResizeRows = false;
            // With MultiSelect off, deleteRowMenuItem_Click's SelectedRows[0] is the only selected
            // row.
            dataGrid.MultiSelect = false;
        }

        /// <summary>
        /// Rebuilds the grid with one row per bar, from DataArray[0] to DataArray[FNextRHSBarTick],
        /// newest in row 0. For FNextRHSBarTick = 2 the grid gets 3 rows holding bars 2, 1 and 0.
        /// For -1 it gets 0 rows and the loop does not run; RowCount does not accept a lower value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DataListing(string Precision = "0.00")
        {
            // Stored so rows added later by NewTick use the same price format as this fill.
            precisionFormat = Precision;
            // Sizing by RowCount keeps any existing rows, but every cell in columns 0 to 7 is
            // overwritten by the loop below.
            dataGrid.RowCount = chartForm.FNextRHSBarTick + 1;
            barIndex = chartForm.FNextRHSBarTick;
            for (int i = 0; i <= chartForm.FNextRHSBarTick; i++)
            {
                // For periods 'I' and '7', TradeDate goes through the ToDateTime extension with
                // one format resource. For any other period, the int is read as an OLE Automation
                // date number and formatted with another resource.
                if (chartForm.FChartPeriod == 'I')
                {
                    dataGrid[0, i].Value = chartForm.DataArray[barIndex].TradeDate.ToDateTime().ToString(StringResources.Strings.GetString(38840));
                }
                else if (chartForm.FChartPeriod == '7')
                {
                    dataGrid[0, i].Value = chartForm.DataArray[barIndex].TradeDate.ToDateTime().ToString(StringResources.Strings.GetString(38840));
                }
                else
                {
                    dataGrid[0, i].Value = DateTime.FromOADate((double)chartForm.DataArray[barIndex].TradeDate).ToString(StringResources.Strings.GetString(38882));
                }
                dataGrid[1, i].Value = chartForm.DataArray[barIndex].Open.ToString(Precision);
                dataGrid[2, i].Value = chartForm.DataArray[barIndex].High.ToString(Precision);
                dataGrid[3, i].Value = chartForm.DataArray[barIndex].Low.ToString(Precision);
                dataGrid[4, i].Value = chartForm.DataArray[barIndex].Close.ToString(Precision);
                // Volume and the two raw columns are stored unformatted: Qty as a long, TradeDate
                // as an int, and its OLE Automation date as a double.
                dataGrid[5, i].Value = chartForm.DataArray[barIndex].Qty;
                dataGrid[6, i].Value = chartForm.DataArray[barIndex].TradeDate;
                dataGrid[7, i].Value = chartForm.DataArray[barIndex].TradeDate.ToDateTime().ToOADate();
                barIndex--;
            }
            // Header colours set in the constructor only show when header visual styles are off.
            dataGrid.EnableHeadersVisualStyles = false;
            if (dataGrid.RowCount > 0)
            {
                // Selects the newest bar.
                dataGrid.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Reflects the chart's last bar, DataArray[FNextRHSBarTick], in row 0. Insert true adds it
        /// as a new top row; false rewrites row 0 in place. Only that one bar is read, so bars that
        /// arrive while pauseCheckBox is checked never get rows unless DataListing or the filter
        /// rebuilds the grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void NewTick(bool Insert)
        {
            if (pauseCheckBox.Checked)
            {
                return;
            }
            // An empty array leaves FNextRHSBarTick at -1, which is no valid index.
            if (chartForm.FNextRHSBarTick < 0)
            {
                return;
            }
            barIndex = chartForm.FNextRHSBarTick;
            string dateText;
            if (chartForm.FChartPeriod == '7')
            {
                dateText = chartForm.DataArray[barIndex].TradeDate.ToDateTime().ToString(StringResources.Strings.GetString(38840));
            }
            else if (chartForm.FChartPeriod == 'I')
            {
                dateText = chartForm.DataArray[barIndex].TradeDate.ToDateTime().ToString(StringResources.Strings.GetString(38840));
            }
            else
            {
                dateText = DateTime.FromOADate((double)chartForm.DataArray[barIndex].TradeDate).ToString(StringResources.Strings.GetString(38882));
            }
            // Uses the format stored by the last DataListing call, or the constructor's resource
            // format if DataListing has not run.
            string openText = chartForm.DataArray[barIndex].Open.ToString(precisionFormat);
            string highText = chartForm.DataArray[barIndex].High.ToString(precisionFormat);
            string lowText = chartForm.DataArray[barIndex].Low.ToString(precisionFormat);
            string closeText = chartForm.DataArray[barIndex].Close.ToString(precisionFormat);
            long quantity = chartForm.DataArray[barIndex].Qty;
            int tradeDate = chartForm.DataArray[barIndex].TradeDate;
            double oaDate = chartForm.DataArray[barIndex].TradeDate.ToDateTime().ToOADate();
            if (Insert)
            {
                // Index 0 keeps the newest-first order. The array order must match the column
                // order: date, open, high, low, close, volume, trade date, OA date.
                dataGrid.Rows.Insert(0, new object[] { dateText, openText, highText, lowText, closeText, quantity, tradeDate, oaDate });
            }
            else if (dataGrid.RowCount > 0)
            {
                dataGrid[0, 0].Value = dateText;
                dataGrid[1, 0].Value = openText;
                dataGrid[2, 0].Value = highText;
                dataGrid[3, 0].Value = lowText;
                dataGrid[4, 0].Value = closeText;
                dataGrid[5, 0].Value = quantity;
                dataGrid[6, 0].Value = tradeDate;
                dataGrid[7, 0].Value = oaDate;
            }
        }

        /// <summary>
        /// Hides the window and cancels the close so the same instance, with its rows and filter,
        /// can be shown again. Only a user close is cancelled; any other close goes through. Focus then
        /// goes back to the owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Data_listing_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            Hide();
            e.Cancel = true;
            if (Owner != null)
            {
                Owner.Select();
            }
        }

        /// <summary>
        /// Sets colours and fonts on the form, menu, filter controls and grid. Only header cells 0
        /// to 5 get FONT_TYPE_HEADER here; columns 6 and 7 keep ColumnHeadersDefaultCellStyle's
        /// font.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyTheme()
        {
            BackColor = Constants.MODULE_BACK_COLOR;
            menuStrip.BackColor = Constants.MODULE_BACK_COLOR;
            filterLabel.ForeColor = Constants.MODULE_FORE_COLOR;
            filterLabel.Font = Constants.FONT_TYPE;
            conditionComboBox.FlatStyle = FlatStyle.Flat;
            pauseCheckBox.ForeColor = Constants.MODULE_FORE_COLOR;
            pauseCheckBox.Font = Constants.FONT_TYPE;
            fileMenuItem.ForeColor = Constants.MODULE_FORE_COLOR;
            exportFormat1MenuItem.BackColor = Constants.MODULE_BACK_COLOR;
            exportFormat2MenuItem.BackColor = Constants.MODULE_BACK_COLOR;
            exportFormat3MenuItem.BackColor = Constants.MODULE_BACK_COLOR;
            deleteRowMenuItem.BackColor = Constants.MODULE_BACK_COLOR;
            clearRowsMenuItem.BackColor = Constants.MODULE_BACK_COLOR;
            exportFormat1MenuItem.ForeColor = Constants.MODULE_FORE_COLOR;
            exportFormat2MenuItem.ForeColor = Constants.MODULE_FORE_COLOR;
            exportFormat3MenuItem.ForeColor = Constants.MODULE_FORE_COLOR;
            deleteRowMenuItem.ForeColor = Constants.MODULE_FORE_COLOR;
            clearRowsMenuItem.ForeColor = Constants.MODULE_FORE_COLOR;
            dataGrid.ForeColor = Constants.SELECTED_ITEM_COLOR;
            dataGrid.BackgroundColor = Constants.MODULE_BACK_2_COLOR;
            dataGrid.Font = Constants.FONT_TYPE;
            dataGrid.Columns[0].HeaderCell.Style.Font = Constants.FONT_TYPE_HEADER;
            dataGrid.Columns[1].HeaderCell.Style.Font = Constants.FONT_TYPE_HEADER;
            dataGrid.Columns[2].HeaderCell.Style.Font = Constants.FONT_TYPE_HEADER;
            dataGrid.Columns[3].HeaderCell.Style.Font = Constants.FONT_TYPE_HEADER;
            dataGrid.Columns[4].HeaderCell.Style.Font = Constants.FONT_TYPE_HEADER;
            dataGrid.Columns[5].HeaderCell.Style.Font = Constants.FONT_TYPE_HEADER;
        }

        /// <summary>
        /// Selects the clicked row and stores its index. It is updated only on a cell
        /// click, so after the rows change the stored index can point at a different row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGrid.CurrentRow == null)
            {
                return;
            }
            dataGrid.Rows[dataGrid.CurrentRow.Index].Selected = true;
            selectedRowIndex = dataGrid.CurrentRow.Index;
        }

        /// <summary>
        /// Asks for a file name and writes the grid through SaveCsvFile. The three export items
        /// differ only in the resource strings for extension, title and filter; each one resets all
        /// five dialog fields, since the dialog is shared through chartForm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportFormat1MenuItem_Click(object sender, EventArgs e)
        {
            chartForm.saveFileDialog1.DefaultExt = StringResources.Strings.GetString(38906);
            chartForm.saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            chartForm.saveFileDialog1.Title = StringResources.Strings.GetString(38916);
            chartForm.saveFileDialog1.Filter = StringResources.Strings.GetString(38970);
            chartForm.saveFileDialog1.FilterIndex = 1;
            // Only Cancel stops; any other result goes on to write the chosen file.
            if (chartForm.saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            SaveCsvFile(dataGrid, chartForm.saveFileDialog1.FileName);
        }

        /// <summary>
        /// Writes one header line of column HeaderTexts, then one line per grid row, with the
        /// resource separator between fields. Columns 6 and 7 are included. The StreamWriter opens
        /// with append false, so an existing file is overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveCsvFile(DataGridView Dgv, string FileName)
        {
            System.IO.StreamWriter writer = new System.IO.StreamWriter(FileName, false);
            string headerLine = "";
            int columnCount = Dgv.ColumnCount;
            if (columnCount >= 0)
            {
                headerLine = Dgv.Columns[0].HeaderText;
            }
            for (int i = 1; i < columnCount; i++)
            {
                headerLine = headerLine + StringResources.Strings.GetString(1280) + Dgv.Columns[i].HeaderText;
            }
            writer.WriteLine(headerLine);
            foreach (DataGridViewRow row in Dgv.Rows)
            {
                if (!row.IsNewRow)
                {
                    string line = "";
                    // Column 0 is converted without a null check, so every written row needs a
                    // value in its first cell; rows filled by this form always set it.
                    line = row.Cells[0].Value.ToString();
                    for (int i = 1; i < columnCount; i++)
                    {
                        // A null or empty cell still writes the separator, so each line keeps
                        // columnCount - 1 separators; with 8 columns, every line has 7.
                        if (row.Cells[i].Value == null || row.Cells[i].Value.ToString() == "")
                        {
                            line = line + StringResources.Strings.GetString(1280);
                            continue;
                        }
                        line = line + StringResources.Strings.GetString(1280) + row.Cells[i].Value.ToString();
                    }
                    writer.WriteLine(line);
                }
            }
            // Close pushes any buffered text to disk and releases the file.
            writer.Flush();
            writer.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportFormat2MenuItem_Click(object sender, EventArgs e)
        {
            chartForm.saveFileDialog1.DefaultExt = StringResources.Strings.GetString(39020);
            chartForm.saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            chartForm.saveFileDialog1.Title = StringResources.Strings.GetString(51604);
            chartForm.saveFileDialog1.Filter = StringResources.Strings.GetString(39056);
            chartForm.saveFileDialog1.FilterIndex = 1;
            if (chartForm.saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            SaveCsvFile(dataGrid, chartForm.saveFileDialog1.FileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportFormat3MenuItem_Click(object sender, EventArgs e)
        {
            chartForm.saveFileDialog1.DefaultExt = StringResources.Strings.GetString(51640);
            chartForm.saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            chartForm.saveFileDialog1.Title = StringResources.Strings.GetString(51650);
            chartForm.saveFileDialog1.Filter = StringResources.Strings.GetString(51692);
            chartForm.saveFileDialog1.FilterIndex = 1;
            if (chartForm.saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            SaveCsvFile(dataGrid, chartForm.saveFileDialog1.FileName);
        }

        /// <summary>
        /// Removes the currently selected row. The Delete key is bound to this item as
        /// a shortcut.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteRowMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGrid.SelectedRows.Count > 0)
            {
                dataGrid.Rows.Remove(dataGrid.SelectedRows[0]);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the full DataArray in two passes. The first counts the bars whose
        /// Qty passes the chosen comparison against the text box value, and the second writes them,
        /// newest first, into consecutive rows. Both conditions must stay identical; otherwise row
        /// runs past RowCount or leaves blank rows. Example: condition 0 (&gt;) with volume 100 and
        /// Qty newest to oldest of 150, 80 and 200 gives 2 rows, for the 150 and 200 bars. A
        /// SelectedIndex of -1 matches no branch and empties the grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void conditionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int condition = conditionComboBox.SelectedIndex;
            // The text box accepts only digits by key press and is cleared on leave if it does not
            // parse, but it can still be empty or hold pasted text, so text that is not a whole
            // number leaves the grid as it is.
            long volume;
            if (!long.TryParse(volumeTextBox.Text, out volume))
            {
                return;
            }
            // The handler runs only when the selected index changes, so editing the volume text
            // alone does not refilter.
            int row = 0;
            barIndex = chartForm.FNextRHSBarTick;
            for (int i = 0; i <= chartForm.FNextRHSBarTick; i++)
            {
                if ((condition == 0 && chartForm.DataArray[barIndex].Qty > volume) || (condition == 1 && chartForm.DataArray[barIndex].Qty >= volume) || (condition == 2 && chartForm.DataArray[barIndex].Qty < volume) || (condition == 3 && chartForm.DataArray[barIndex].Qty <= volume) || (condition == 4 && chartForm.DataArray[barIndex].Qty != volume) || (condition == 5 && chartForm.DataArray[barIndex].Qty == volume))
                {
                    row++;
                }
                barIndex--;
            }
            dataGrid.RowCount = row;
            barIndex = chartForm.FNextRHSBarTick;
            row = 0;
            for (int i = 0; i <= chartForm.FNextRHSBarTick; i++)
            {
                if ((condition == 0 && chartForm.DataArray[barIndex].Qty > volume) || (condition == 1 && chartForm.DataArray[barIndex].Qty >= volume) || (condition == 2 && chartForm.DataArray[barIndex].Qty < volume) || (condition == 3 && chartForm.DataArray[barIndex].Qty <= volume) || (condition == 4 && chartForm.DataArray[barIndex].Qty != volume) || (condition == 5 && chartForm.DataArray[barIndex].Qty == volume))
                {
                    // The 'I' and '7' date formats here come from different resources than in
                    // DataListing and NewTick.
                    if (chartForm.FChartPeriod == 'I')
                    {
                        dataGrid[0, row].Value = chartForm.DataArray[barIndex].TradeDate.ToDateTime().ToString(StringResources.Strings.GetString(6434));
                    }
                    else if (chartForm.FChartPeriod == '7')
                    {
                        dataGrid[0, row].Value = chartForm.DataArray[barIndex].TradeDate.ToDateTime().ToString(StringResources.Strings.GetString(51742));
                    }
                    else
                    {
                        dataGrid[0, row].Value = DateTime.FromOADate((double)chartForm.DataArray[barIndex].TradeDate).ToString(StringResources.Strings.GetString(38882));
                    }
                    // Columns 0 to 7 are written here. Prices use the fixed resource format,
                    // not the format stored by DataListing.
                    dataGrid[1, row].Value = chartForm.DataArray[barIndex].Open.ToString(StringResources.Strings.GetString(6898));
                    dataGrid[2, row].Value = chartForm.DataArray[barIndex].High.ToString(StringResources.Strings.GetString(6898));
                    dataGrid[3, row].Value = chartForm.DataArray[barIndex].Low.ToString(StringResources.Strings.GetString(6898));
                    dataGrid[4, row].Value = chartForm.DataArray[barIndex].Close.ToString(StringResources.Strings.GetString(6898));
                    dataGrid[5, row].Value = chartForm.DataArray[barIndex].Qty;
                    dataGrid[6, row].Value = chartForm.DataArray[barIndex].TradeDate;
                    dataGrid[7, row].Value = chartForm.DataArray[barIndex].TradeDate.ToDateTime().ToOADate();
                    row++;
                }
                barIndex--;
            }
            // Header back colour is parsed from a resource HTML colour string. DataListing does
            // not set it back, so it stays after a later refill.
            dataGrid.ColumnHeadersDefaultCellStyle.BackColor = ColorTranslator.FromHtml(StringResources.Strings.GetString(51784));
            dataGrid.EnableHeadersVisualStyles = false;
            if (dataGrid.RowCount > 0)
            {
                dataGrid.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Empties the grid without touching DataArray. DataListing or the filter can rebuild it,
        /// and NewTick with Insert true adds rows again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clearRowsMenuItem_Click(object sender, EventArgs e)
        {
            dataGrid.Rows.Clear();
        }

        /// <summary>
        /// Shared by all five File items to highlight the one under the pointer, with MouseLeave
        /// restoring the normal colour. The sender must be a ToolStripMenuItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItem_MouseEnter(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).ForeColor = Constants.SELECTED_ITEM_COLOR;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItem_MouseLeave(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).ForeColor = Constants.MODULE_FORE_COLOR;
        }

        /// <summary>
        /// float.TryParse is broader than the filter's long.TryParse: text such as "1.5" is kept
        /// here but ignored by the filter. Empty text fails the check, so leaving an empty box
        /// shows the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void volumeTextBox_Leave(object sender, EventArgs e)
        {
            if (!IsNumeric(volumeTextBox.Text))
            {
                MessageBox.Show(StringResources.Strings.GetString(51806), StringResources.Strings.GetString(20342), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                volumeTextBox.Clear();
            }
        }

        /// <summary>
        /// Uses the current culture's float parsing; empty or null text returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsNumeric(string text)
        {
            float num;
            return float.TryParse(text, out num);
        }

        /// <summary>
        /// Lets digits and backspace through and marks every other key, including Enter, as
        /// handled. For '5' Handled is false; for 'a' it is true; for backspace it is left as is.
        /// On Enter a resource key sequence is also sent. Any exception is passed to the Log
        /// extension and not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void volumeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar != '\b')
                {
                    e.Handled = !char.IsDigit(e.KeyChar);
                }
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send(StringResources.Strings.GetString(51872));
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose; the base class then
        /// disposes the form and its child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls between BeginInit/SuspendLayout and
        /// EndInit/ResumeLayout, so layout runs once at the end. The eight columns in the grid's
        /// AddRange fix indexes 0 to 7 used by every fill, the tick update and the export. Controls
        /// are added grid panel, filter panel, then menu; docking handles the last added first, so
        /// the menu and filter panel take the top and the grid panel fills the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.dataGrid = new DataGridView();
            this.menuStrip = new MenuStrip();
            this.fileMenuItem = new ToolStripMenuItem();
            this.exportFormat1MenuItem = new ToolStripMenuItem();
            this.exportFormat2MenuItem = new ToolStripMenuItem();
            this.exportFormat3MenuItem = new ToolStripMenuItem();
            this.deleteRowMenuItem = new ToolStripMenuItem();
            this.clearRowsMenuItem = new ToolStripMenuItem();
            this.filterLabel = new Label();
            this.conditionComboBox = new ComboBox();
            this.volumeTextBox = new TextBox();
            this.filterPanel = new Panel();
            this.pauseCheckBox = new CheckBox();
            this.gridPanel = new Panel();
            this.unusedDateColumn = new DataGridViewTextBoxColumn();
            this.unusedOpenColumn = new DataGridViewTextBoxColumn();
            this.unusedHighColumn = new DataGridViewTextBoxColumn();
            this.unusedLowColumn = new DataGridViewTextBoxColumn();
            this.unusedCloseColumn = new DataGridViewTextBoxColumn();
            this.unusedVolumeColumn = new DataGridViewTextBoxColumn();
            this.dateColumn = new DataGridViewTextBoxColumn();
            this.openColumn = new DataGridViewTextBoxColumn();
            this.highColumn = new DataGridViewTextBoxColumn();
            this.lowColumn = new DataGridViewTextBoxColumn();
            this.closeColumn = new DataGridViewTextBoxColumn();
            this.volumeColumn = new DataGridViewTextBoxColumn();
            this.tradeDateColumn = new DataGridViewTextBoxColumn();
            this.oaDateColumn = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dataGrid).BeginInit();
            this.menuStrip.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.gridPanel.SuspendLayout();
            base.SuspendLayout();
            this.dataGrid.AllowUserToAddRows = false;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.Font = new Font(StringResources.Strings.GetString(28156), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            cellStyle.ForeColor = SystemColors.WindowText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = cellStyle;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new DataGridViewColumn[] { this.dateColumn, this.openColumn, this.highColumn, this.lowColumn, this.closeColumn, this.volumeColumn, this.tradeDateColumn, this.oaDateColumn });
            this.dataGrid.Dock = DockStyle.Fill;
            this.dataGrid.Location = new Point(0, 0);
            this.dataGrid.Name = StringResources.Strings.GetString(51886);
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.Size = new Size(404, 257);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellClick += new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            this.menuStrip.BackColor = SystemColors.Control;
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.fileMenuItem });
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = StringResources.Strings.GetString(39232);
            this.menuStrip.RenderMode = ToolStripRenderMode.System;
            this.menuStrip.Size = new Size(404, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = StringResources.Strings.GetString(39232);
            this.fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.exportFormat1MenuItem, this.exportFormat2MenuItem, this.exportFormat3MenuItem, this.deleteRowMenuItem, this.clearRowsMenuItem });
            this.fileMenuItem.Name = StringResources.Strings.GetString(39256);
            this.fileMenuItem.Size = new Size(0x3b, 20);
            this.fileMenuItem.Text = StringResources.Strings.GetString(39302);
            this.exportFormat1MenuItem.Name = StringResources.Strings.GetString(39320);
            this.exportFormat1MenuItem.Size = new Size(0x9d, 22);
            this.exportFormat1MenuItem.Text = StringResources.Strings.GetString(39364);
            this.exportFormat1MenuItem.Click += new EventHandler(this.exportFormat1MenuItem_Click);
            this.exportFormat1MenuItem.MouseEnter += new EventHandler(this.MenuItem_MouseEnter);
            this.exportFormat1MenuItem.MouseLeave += new EventHandler(this.MenuItem_MouseLeave);
            this.exportFormat2MenuItem.Name = StringResources.Strings.GetString(39384);
            this.exportFormat2MenuItem.Size = new Size(0x9d, 22);
            this.exportFormat2MenuItem.Text = StringResources.Strings.GetString(39436);
            this.exportFormat2MenuItem.Click += new EventHandler(this.exportFormat2MenuItem_Click);
            this.exportFormat2MenuItem.MouseEnter += new EventHandler(this.MenuItem_MouseEnter);
            this.exportFormat2MenuItem.MouseLeave += new EventHandler(this.MenuItem_MouseLeave);
            this.exportFormat3MenuItem.Name = StringResources.Strings.GetString(39456);
            this.exportFormat3MenuItem.Size = new Size(0x9d, 22);
            this.exportFormat3MenuItem.Text = StringResources.Strings.GetString(39508);
            this.exportFormat3MenuItem.Click += new EventHandler(this.exportFormat3MenuItem_Click);
            this.exportFormat3MenuItem.MouseEnter += new EventHandler(this.MenuItem_MouseEnter);
            this.exportFormat3MenuItem.MouseLeave += new EventHandler(this.MenuItem_MouseLeave);
            this.deleteRowMenuItem.Name = StringResources.Strings.GetString(51912);
            this.deleteRowMenuItem.ShortcutKeys = Keys.Delete;
            this.deleteRowMenuItem.Size = new Size(0x9d, 22);
            this.deleteRowMenuItem.Text = StringResources.Strings.GetString(51970);
            this.deleteRowMenuItem.Click += new EventHandler(this.deleteRowMenuItem_Click);
            this.deleteRowMenuItem.MouseEnter += new EventHandler(this.MenuItem_MouseEnter);
            this.deleteRowMenuItem.MouseLeave += new EventHandler(this.MenuItem_MouseLeave);
            this.clearRowsMenuItem.Name = StringResources.Strings.GetString(51994);
            this.clearRowsMenuItem.Size = new Size(0x9d, 22);
            this.clearRowsMenuItem.Text = StringResources.Strings.GetString(52058);
            this.clearRowsMenuItem.Click += new EventHandler(this.clearRowsMenuItem_Click);
            this.clearRowsMenuItem.MouseEnter += new EventHandler(this.MenuItem_MouseEnter);
            this.clearRowsMenuItem.MouseLeave += new EventHandler(this.MenuItem_MouseLeave);
            this.filterLabel.AutoSize = true;
            this.filterLabel.Location = new Point(11, 9);
            this.filterLabel.Name = StringResources.Strings.GetString(52092);
            this.filterLabel.Size = new Size(0x36, 13);
            this.filterLabel.TabIndex = 2;
            this.filterLabel.Text = StringResources.Strings.GetString(52120);
            this.conditionComboBox.AccessibleRole = AccessibleRole.ScrollBar;
            this.conditionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.conditionComboBox.FormattingEnabled = true;
            this.conditionComboBox.Location = new Point(0x47, 8);
            this.conditionComboBox.Name = StringResources.Strings.GetString(52142);
            this.conditionComboBox.Size = new Size(0x34, 0x15);
            this.conditionComboBox.TabIndex = 3;
            this.conditionComboBox.SelectedIndexChanged += new EventHandler(this.conditionComboBox_SelectedIndexChanged);
            this.volumeTextBox.Location = new Point(0x88, 9);
            this.volumeTextBox.Name = StringResources.Strings.GetString(52176);
            this.volumeTextBox.Size = new Size(50, 20);
            this.volumeTextBox.TabIndex = 4;
            this.volumeTextBox.Text = StringResources.Strings.GetString(52208);
            this.volumeTextBox.KeyPress += new KeyPressEventHandler(this.volumeTextBox_KeyPress);
            this.volumeTextBox.Leave += new EventHandler(this.volumeTextBox_Leave);
            this.filterPanel.Controls.Add(this.pauseCheckBox);
            this.filterPanel.Controls.Add(this.filterLabel);
            this.filterPanel.Controls.Add(this.volumeTextBox);
            this.filterPanel.Controls.Add(this.conditionComboBox);
            this.filterPanel.Dock = DockStyle.Top;
            this.filterPanel.Location = new Point(0, 0x18);
            this.filterPanel.Name = StringResources.Strings.GetString(38636);
            this.filterPanel.Size = new Size(0x194, 0x25);
            this.filterPanel.TabIndex = 5;
            this.pauseCheckBox.AutoSize = true;
            this.pauseCheckBox.Location = new Point(0xc3, 11);
            this.pauseCheckBox.Name = StringResources.Strings.GetString(52218);
            this.pauseCheckBox.Size = new Size(0x69, 0x11);
            this.pauseCheckBox.TabIndex = 5;
            this.pauseCheckBox.Text = StringResources.Strings.GetString(52248);
            this.pauseCheckBox.UseVisualStyleBackColor = true;
            this.gridPanel.Controls.Add(this.dataGrid);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(0, 0x3d);
            this.gridPanel.Name = StringResources.Strings.GetString(38668);
            this.gridPanel.Size = new Size(0x194, 0x101);
            this.gridPanel.TabIndex = 6;
            this.unusedDateColumn.HeaderText = StringResources.Strings.GetString(44506);
            this.unusedDateColumn.Name = StringResources.Strings.GetString(50682);
            this.unusedDateColumn.Width = 0x46;
            this.unusedOpenColumn.HeaderText = StringResources.Strings.GetString(38544);
            this.unusedOpenColumn.Name = StringResources.Strings.GetString(50738);
            this.unusedOpenColumn.Width = 60;
            this.unusedHighColumn.HeaderText = StringResources.Strings.GetString(38624);
            this.unusedHighColumn.Name = StringResources.Strings.GetString(50794);
            this.unusedHighColumn.Width = 60;
            this.unusedLowColumn.HeaderText = StringResources.Strings.GetString(38584);
            this.unusedLowColumn.Name = StringResources.Strings.GetString(50850);
            this.unusedLowColumn.Width = 60;
            this.unusedCloseColumn.HeaderText = StringResources.Strings.GetString(38500);
            this.unusedCloseColumn.Name = StringResources.Strings.GetString(50906);
            this.unusedCloseColumn.Width = 60;
            this.unusedVolumeColumn.HeaderText = StringResources.Strings.GetString(38820);
            this.unusedVolumeColumn.Name = StringResources.Strings.GetString(50962);
            this.unusedVolumeColumn.Width = 0x53;
            this.dateColumn.HeaderText = StringResources.Strings.GetString(38808);
            this.dateColumn.Name = StringResources.Strings.GetString(52286);
            this.dateColumn.Width = 0x46;
            this.openColumn.HeaderText = StringResources.Strings.GetString(38544);
            this.openColumn.Name = StringResources.Strings.GetString(52304);
            this.openColumn.Width = 60;
            this.highColumn.HeaderText = StringResources.Strings.GetString(38624);
            this.highColumn.Name = StringResources.Strings.GetString(52322);
            this.highColumn.Width = 60;
            this.lowColumn.HeaderText = StringResources.Strings.GetString(38584);
            this.lowColumn.Name = StringResources.Strings.GetString(52340);
            this.lowColumn.Width = 60;
            this.closeColumn.HeaderText = StringResources.Strings.GetString(38500);
            this.closeColumn.Name = StringResources.Strings.GetString(52358);
            this.closeColumn.Width = 60;
            this.volumeColumn.HeaderText = StringResources.Strings.GetString(38820);
            this.volumeColumn.Name = StringResources.Strings.GetString(52376);
            this.volumeColumn.Width = 0x53;
            this.tradeDateColumn.HeaderText = StringResources.Strings.GetString(52394);
            this.tradeDateColumn.Name = StringResources.Strings.GetString(52414);
            this.oaDateColumn.HeaderText = StringResources.Strings.GetString(52432);
            this.oaDateColumn.Name = StringResources.Strings.GetString(52448);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x194, 0x13e);
            base.Controls.Add(this.gridPanel);
            base.Controls.Add(this.filterPanel);
            base.Controls.Add(this.menuStrip);
            base.MainMenuStrip = this.menuStrip;
            base.Name = StringResources.Strings.GetString(52466);
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringResources.Strings.GetString(52494);
            base.FormClosing += new FormClosingEventHandler(this.Data_listing_FormClosing);
            ((ISupportInitialize)this.dataGrid).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            this.gridPanel.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
