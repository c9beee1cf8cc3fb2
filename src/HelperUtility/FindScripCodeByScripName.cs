/*
 * A dialog that looks up scrip codes for a list of names and exports the results. Clicking Get
 * File reads a chosen text file, skips its first line and splits every later line on commas. Each
 * field becomes a name that is passed to the first exchange-data entry's GetULToken, and the name
 * and code go into a two-column table shown in the grid. Clicking Export writes that same table to
 * a fixed CSV path. The table is never cleared, so each load adds to the rows already there.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json.Linq;

namespace HelperUtility
{
    public class FindScripCodeByScripName : Form
    {
        /// <summary>
        /// Both paths hang off the startup folder. File.WriteAllText throws if the ExportedData
        /// folder does not exist.
        /// </summary>
        internal static string BasePath = Application.StartupPath + @"\Files\Master";
        internal static string ExportFilePath = BasePath + "\\ExportedData";

        private DataTable tDataScripName = new DataTable();     

        private DataRow iRowData;

        /// <summary>
        /// Only element 0 is ever used, so the array needs at least one entry.
        /// </summary>
        private ExchDataForIQS[] arrExchData;

        private BroadCastConverterObj objBC;

        private System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
        private int scripCode;

        private string scripName;

        private System.ComponentModel.IContainer components;

        private TextBox txtFilePath;
        private Button btnGetFile;
        private Button btnExport;
        private DataGridView dgvScripCodes;

        public FindScripCodeByScripName(BroadCastConverterObj bc)
        {
            InitializeComponent();
            objBC = bc;
            this.arrExchData = bc.ExchData;
            // The columns must exist before any row is built in the load handler.
            columns1();
        }

        void btnFileBrowser_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = BasePath;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Lines split only on "\r\n". A file with "\n" line endings comes back as one line,
            // which the loop below then skips. For example, "Name\r\nA,B\r\nC" gives three lines
            // and the rows A, B and C.
            String[] lines = File.ReadAllText(openFileDialog.FileName).Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);
            for (int i = 1; i < lines.Length; i++)
            {
                String[] sa = lines[i].Split(',');
                // Every field becomes its own row, not a column. Fields are not trimmed, so " B"
                // is looked up with its leading space.
                for (int ii = 0; ii < sa.Length; ii++)
                {
                    iRowData = tDataScripName.NewRow();

                    scripName = sa[ii];
                    scripCode = arrExchData[0].GetULToken(scripName);
                    
                    iRowData["Scrip Name"] = scripName;
                    iRowData["Scrip Code"] = Convert.ToString(scripCode);
                     
                    tDataScripName.Rows.Add(iRowData);

                }
            }
            txtFilePath.Text = openFileDialog.FileName;
            dgvScripCodes.DataSource = tDataScripName;
        }

        void btnSaveExcel_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            char separator = ',';

            for (int i = 0; i < tDataScripName.Columns.Count; i++)
            {
                // DataColumn's ToString gives the column name, so the header row reads "Scrip
                // Name,Scrip Code".
                sb.Append(tDataScripName.Columns[i]);
                if (i < tDataScripName.Columns.Count - 1)
                {
                    sb.Append(separator);
                }
            }
            sb.AppendLine();

            foreach (DataRow dr in tDataScripName.Rows)
            {
                for (int i = 0; i < tDataScripName.Columns.Count; i++)
                {

                    // Values are written unquoted, so a comma inside a name would split it across
                    // two columns.
                    sb.Append(dr[i].ToString());

                    if (i < tDataScripName.Columns.Count - 1)
                    {
                        sb.Append(separator);
                    }
                }
                sb.AppendLine();
            }
            // Each export replaces any existing Data.csv.
            File.WriteAllText(ExportFilePath + "\\Data.csv", sb.ToString());
            MessageBox.Show("File Saved Successfully !!! ");
        }


        /// <summary>
        /// Releases a COM wrapper, then forces a garbage collection whether or not the release
        /// succeeded.
        /// </summary>
        private void ReleaseObject(object obj)
        {
            try
            {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Exception Occured while releasing object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }        

        private void textBox3_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// These names must match the keys used when rows are filled.
        /// </summary>
        private void columns1()
        {
            tDataScripName.Columns.Add("Scrip Name", typeof(string));
            tDataScripName.Columns.Add("Scrip Code", typeof(string));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires Get File to the loader and Export to the CSV writer. The
        /// grid is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnGetFile = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.dgvScripCodes = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScripCodes)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(12, 12);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(227, 20);
            this.txtFilePath.TabIndex = 0;
            this.txtFilePath.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            // 
            // btnGetFile
            // 
            this.btnGetFile.Location = new System.Drawing.Point(250, 10);
            this.btnGetFile.Name = "btnGetFile";
            this.btnGetFile.Size = new System.Drawing.Size(60, 23);
            this.btnGetFile.TabIndex = 1;
            this.btnGetFile.Text = "Get File";
            this.btnGetFile.UseVisualStyleBackColor = true;
            this.btnGetFile.Click += new System.EventHandler(this.btnFileBrowser_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(316, 9);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(86, 23);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "Export To Excel";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnSaveExcel_Click);
            // 
            // dgvScripCodes
            // 
            this.dgvScripCodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvScripCodes.Location = new System.Drawing.Point(12, 53);
            this.dgvScripCodes.Name = "dgvScripCodes";
            this.dgvScripCodes.ReadOnly = true;
            this.dgvScripCodes.Size = new System.Drawing.Size(260, 192);
            this.dgvScripCodes.TabIndex = 3;
            this.dgvScripCodes.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // FindScripCodeWithScripName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 261);
            this.Controls.Add(this.dgvScripCodes);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnGetFile);
            this.Controls.Add(this.txtFilePath);
            this.Name = "FindScripCodeWithScripName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find Scrip Code By Breeze Scrip Name";
            ((System.ComponentModel.ISupportInitialize)(this.dgvScripCodes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
