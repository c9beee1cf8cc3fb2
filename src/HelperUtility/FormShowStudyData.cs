/*
 * Shows a chart form's price bars and the outputs of its visible studies in a read-only grid, and
 * lets the user export that grid to Excel, CSV or a flat file. ShowStudyData fills the grid and
 * must be called first; it reads the chart form's DataArray, Studies, FStudyDefinition and
 * StudyArrRec. The three export handlers share the chart form's save dialog and pass the grid to
 * IntellectExtensions writers. A user close only hides the window, so one instance can be filled
 * and shown again and again.
 */
namespace HelperUtility
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class FormShowStudyData : Form
    {
        private FrmChartNew chartForm;
        private IContainer components = null;
        private DataGridView studyDataGridView;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem ExportAsExcel;
        private ToolStripMenuItem ExportAsCSV;
        private ToolStripMenuItem ExportAsFlatfile;

        public FormShowStudyData(FrmChartNew frm)
        {
            this.InitializeComponent();
            this.chartForm = frm;
        }

        /// <summary>
        /// Rebuilds the grid from scratch on each call, and clearing rows and columns first stops
        /// study columns from an earlier call from piling up. Rows come from DataArray, one per
        /// bar, so a chart with no bars yields an empty grid, which the export handlers then skip.
        /// </summary>
        public void ShowStudyData(string Precision = "0.00")
        {
            int studyIndex;
            StudyDefFixed studyDef = default(StudyDefFixed);
            this.studyDataGridView.Rows.Clear();
            this.studyDataGridView.Columns.Clear();
            this.studyDataGridView.AutoGenerateColumns = false;
            this.studyDataGridView.ColumnCount = 6;
            // There is one row per bar. The date and OHLCV cells are filled before the study loop.
            this.studyDataGridView.RowCount = this.chartForm.DataArray.Length;
            // columnsMade counts the columns made so far. It starts at 6 for the date and OHLCV columns.
            int columnsMade = 6;
            this.studyDataGridView.Columns[0].Name = "TradeDate";
            this.studyDataGridView.Columns[1].Name = "Open";
            this.studyDataGridView.Columns[2].Name = "High";
            this.studyDataGridView.Columns[3].Name = "Low";
            this.studyDataGridView.Columns[4].Name = "Close";
            this.studyDataGridView.Columns[5].Name = "Vol";
            for (int k = 0; k < this.chartForm.DataArray.Length; k++)
            {
                // Periods 'I' and '7' convert TradeDate through IntellectExtensions.ToDateTime and
                // show the time of day, to seconds for 'I' and to minutes for '7'. Any other
                // period reads TradeDate as an OLE Automation date and shows only the day.
                if (this.chartForm.FChartPeriod == 'I')
                {
                    this.studyDataGridView[0, k].Value = IntellectExtensions.ToDateTime(this.chartForm.DataArray[k].TradeDate).ToString("dd-MMM-yy HH:mm:ss");
                }
                else if (this.chartForm.FChartPeriod == '7')
                {
                    this.studyDataGridView[0, k].Value = IntellectExtensions.ToDateTime(this.chartForm.DataArray[k].TradeDate).ToString("dd-MMM-yy HH:mm");
                }
                else
                {
                    this.studyDataGridView[0, k].Value = System.DateTime.FromOADate(this.chartForm.DataArray[k].TradeDate).ToString("dd/MM/yyyy");
                }
                this.studyDataGridView[1, k].Value = this.chartForm.DataArray[k].Open;
                this.studyDataGridView[2, k].Value = this.chartForm.DataArray[k].High;
                this.studyDataGridView[3, k].Value = this.chartForm.DataArray[k].Low;
                this.studyDataGridView[4, k].Value = this.chartForm.DataArray[k].Close;
                this.studyDataGridView[5, k].Value = this.chartForm.DataArray[k].Qty;
            }
            // The index starts at 2, so the first two study slots never get columns. A study is
            // shown only when it is assigned, visible and its OutputType is not 13.
            for (studyIndex = 2; studyIndex < this.chartForm.Studies.Length; studyIndex++)
            {
                if ((this.chartForm.Studies[studyIndex].OutputType != 13) && this.chartForm.Studies[studyIndex].isAssigned)
                {
                    if (this.chartForm.Studies[studyIndex].isVisible)
                    {
                        // The definition, looked up by the study's UID, gives the header text:
                        // ShortName "X" with OutDesc[0] "Y" heads the column "X-Y".
                        studyDef = this.chartForm.FStudyDefinition[this.chartForm.Studies[studyIndex].UID];
                        // EndPos is used as the number of outputs for this study, and each output
                        // gets its own column.
                        for (int i = 0; i < this.chartForm.StudyArrRec[studyIndex].EndPos; i++)
                        {
                            // columnsMade goes up in step with ColumnCount, so columnsMade - 1 is the index of the
                            // new column. For example, the first study output becomes "Col7" at
                            // index 6.
                            columnsMade++;
                            this.studyDataGridView.ColumnCount++;
                            this.studyDataGridView.Columns[this.studyDataGridView.ColumnCount - 1].Name = "Col" + columnsMade.ToString();
                            this.studyDataGridView.Columns[this.studyDataGridView.ColumnCount - 1].HeaderText = studyDef.ShortName + "-" + studyDef.OutDesc[i];
                            for (int j = 0; j < this.chartForm.StudyArrRec[studyIndex].StudyArr2[i].Data.Length; j++)
                            {
                                // Data[j] lands in row j, the same row as bar j. An output with
                                // fewer values than there are bars leaves its lower cells empty.
                                this.studyDataGridView[columnsMade - 1, j].Value = this.chartForm.StudyArrRec[studyIndex].StudyArr2[i].Data[j];
                            }
                        }
                    }
                }
            }
        }

        private void FormShowStudyData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the user closes the window it is only hidden, so the same instance and its grid
            // can be shown again. Any other close, such as an application exit, really closes it.
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                base.Hide();
                e.Cancel = true;
                // Focus goes back to the owning window, if there is one, once this window is
                // hidden.
                if (base.Owner != null)
                {
                    base.Owner.Select();
                }
            }
        }

        private void ExportAsExcel_Click(object sender, EventArgs e)
        {
            // The save dialog belongs to the chart form and all three exports share it, so each
            // handler sets every property it relies on before showing the dialog.
            this.chartForm.saveFileDialog1.DefaultExt = ".xls";
            this.chartForm.saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            this.chartForm.saveFileDialog1.Title = "Save as Excel";
            this.chartForm.saveFileDialog1.Filter = "Excel|*.xls";
            this.chartForm.saveFileDialog1.FilterIndex = 1;
            if (this.chartForm.saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            // An empty grid writes no file, even after a name was chosen.
            if (this.studyDataGridView.RowCount > 0)
            {
                IntellectExtensions.SaveXLSFile(this.studyDataGridView, this.chartForm.saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Follows the same flow as the Excel export, with IntellectExtensions.SaveCsvFile doing
        /// the writing.
        /// </summary>
        private void ExportAsCSV_Click(object sender, EventArgs e)
        {
            this.chartForm.saveFileDialog1.DefaultExt = ".csv";
            this.chartForm.saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            this.chartForm.saveFileDialog1.Title = "Save as Csv";
            this.chartForm.saveFileDialog1.Filter = "csv file|*.csv";
            this.chartForm.saveFileDialog1.FilterIndex = 1;
            if (this.chartForm.saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            if (this.studyDataGridView.RowCount > 0)
            {
                IntellectExtensions.SaveCsvFile(this.studyDataGridView, this.chartForm.saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Follows the same flow again, and IntellectExtensions.SaveGridToFile writes the grid.
        /// </summary>
        private void ExportAsFlatfile_Click(object sender, EventArgs e)
        {
            this.chartForm.saveFileDialog1.DefaultExt = ".gz";
            this.chartForm.saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            this.chartForm.saveFileDialog1.Title = "Save as Flatfile";
            this.chartForm.saveFileDialog1.Filter = "text file|*.txt";
            this.chartForm.saveFileDialog1.FilterIndex = 1;
            if (this.chartForm.saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            if (this.studyDataGridView.RowCount > 0)
            {
                IntellectExtensions.SaveGridToFile(this.studyDataGridView, this.chartForm.saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only, with no row headers and no rows the user can add or delete, so it
        /// only mirrors what ShowStudyData writes. BeginInit/EndInit and SuspendLayout/ResumeLayout
        /// bracket the setup so that layout runs once at the end. The grid is added before the menu
        /// strip, so the strip keeps its top band and the filled grid takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.studyDataGridView = new System.Windows.Forms.DataGridView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportAsExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportAsCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportAsFlatfile = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.studyDataGridView)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            this.studyDataGridView.AllowUserToAddRows = false;
            this.studyDataGridView.AllowUserToDeleteRows = false;
            this.studyDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.studyDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.studyDataGridView.Location = new System.Drawing.Point(0, 24);
            this.studyDataGridView.Name = "dataGridView1";
            this.studyDataGridView.ReadOnly = true;
            this.studyDataGridView.RowHeadersVisible = false;
            this.studyDataGridView.ShowEditingIcon = false;
            this.studyDataGridView.Size = new System.Drawing.Size(870, 338);
            this.studyDataGridView.TabIndex = 0;
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(870, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportAsExcel,
            this.ExportAsCSV,
            this.ExportAsFlatfile});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(59, 20);
            this.toolStripMenuItem1.Text = "Export";
            this.ExportAsExcel.Name = "ExportAsExcel";
            this.ExportAsExcel.Size = new System.Drawing.Size(180, 22);
            this.ExportAsExcel.Text = "as Excel";
            this.ExportAsExcel.Click += new System.EventHandler(this.ExportAsExcel_Click);
            this.ExportAsCSV.Name = "ExportAsCSV";
            this.ExportAsCSV.Size = new System.Drawing.Size(180, 22);
            this.ExportAsCSV.Text = "as CSV";
            this.ExportAsCSV.Click += new System.EventHandler(this.ExportAsCSV_Click);
            this.ExportAsFlatfile.Name = "ExportAsFlatfile";
            this.ExportAsFlatfile.Size = new System.Drawing.Size(180, 22);
            this.ExportAsFlatfile.Text = "as Flatfile";
            this.ExportAsFlatfile.Click += new System.EventHandler(this.ExportAsFlatfile_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(870, 362);
            this.Controls.Add(this.studyDataGridView);
            this.Controls.Add(this.menuStrip1);
            this.Name = "ShowStudyData";
            this.Text = "ShowStudyData";
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormShowStudyData_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.studyDataGridView)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
