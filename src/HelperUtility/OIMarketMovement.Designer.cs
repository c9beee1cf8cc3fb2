using System.ComponentModel;
using System.Windows.Forms;

namespace HelperUtility
{
    partial class OIMarketMovement
    {

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            panel2 = new Panel();
            chartSOpenInt = new DataGridView();
            panel3 = new Panel();
            txtScrip = new TextBox();
            btnShow = new Button();
            cmbExchTypeScrip = new ComboBox();
            label10 = new Label();
            cmbExchange = new ComboBox();
            label11 = new Label();
            txtGroupedMinute = new TextBox();
            label9 = new Label();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chartSOpenInt).BeginInit();
            panel3.SuspendLayout();
            SuspendLayout();
            // 
            // panel2
            // 
            panel2.Controls.Add(chartSOpenInt);
            panel2.Controls.Add(panel3);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(843, 266);
            panel2.TabIndex = 0;
            // 
            // chartSOpenInt
            // 
            chartSOpenInt.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            chartSOpenInt.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            chartSOpenInt.ColumnHeadersHeight = 20;
            chartSOpenInt.Dock = DockStyle.Fill;
            chartSOpenInt.Location = new System.Drawing.Point(0, 39);
            chartSOpenInt.Name = "chartSOpenInt";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Desktop;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            chartSOpenInt.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            chartSOpenInt.RowHeadersVisible = false;
            chartSOpenInt.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            chartSOpenInt.Size = new System.Drawing.Size(843, 227);
            chartSOpenInt.TabIndex = 1;
            chartSOpenInt.SortCompare += chartSOpenInt_SortCompare;
            // 
            // panel3
            // 
            panel3.Controls.Add(txtScrip);
            panel3.Controls.Add(btnShow);
            panel3.Controls.Add(cmbExchTypeScrip);
            panel3.Controls.Add(label10);
            panel3.Controls.Add(cmbExchange);
            panel3.Controls.Add(label11);
            panel3.Controls.Add(txtGroupedMinute);
            panel3.Controls.Add(label9);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new System.Drawing.Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(843, 39);
            panel3.TabIndex = 0;
            // 
            // txtScrip
            // 
            txtScrip.Location = new System.Drawing.Point(192, 11);
            txtScrip.Name = "txtScrip";
            txtScrip.Size = new System.Drawing.Size(224, 20);
            txtScrip.TabIndex = 7;
            // 
            // btnShow
            // 
            btnShow.Location = new System.Drawing.Point(556, 7);
            btnShow.Name = "btnShow";
            btnShow.Size = new System.Drawing.Size(74, 23);
            btnShow.TabIndex = 6;
            btnShow.Text = "Show";
            btnShow.UseVisualStyleBackColor = true;
            btnShow.Click += GetDetails;
            // 
            // cmbExchTypeScrip
            // 
            cmbExchTypeScrip.FormattingEnabled = true;
            cmbExchTypeScrip.Location = new System.Drawing.Point(192, 10);
            cmbExchTypeScrip.Name = "cmbExchTypeScrip";
            cmbExchTypeScrip.Size = new System.Drawing.Size(224, 21);
            cmbExchTypeScrip.TabIndex = 5;
            cmbExchTypeScrip.Visible = false;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(155, 14);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(31, 13);
            label10.TabIndex = 4;
            label10.Text = "Scrip";
            // 
            // cmbExchange
            // 
            cmbExchange.FormattingEnabled = true;
            cmbExchange.Location = new System.Drawing.Point(75, 9);
            cmbExchange.Name = "cmbExchange";
            cmbExchange.Size = new System.Drawing.Size(69, 21);
            cmbExchange.TabIndex = 3;
            cmbExchange.SelectedIndexChanged += cmbExchange_SelectedIndexChanged;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(12, 13);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(55, 13);
            label11.TabIndex = 2;
            label11.Text = "Exchange";
            // 
            // txtGroupedMinute
            // 
            txtGroupedMinute.Location = new System.Drawing.Point(492, 10);
            txtGroupedMinute.Name = "txtGroupedMinute";
            txtGroupedMinute.Size = new System.Drawing.Size(36, 20);
            txtGroupedMinute.TabIndex = 1;
            txtGroupedMinute.Text = "1";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(422, 13);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(63, 13);
            label9.TabIndex = 0;
            label9.Text = "Interval(min)";
            // 
            // OIMarketMovement
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(843, 266);
            Controls.Add(panel2);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "OIMarketMovement";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "MARKET MOVEMENT";
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chartSOpenInt).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ResumeLayout(false);
        }

        private IContainer components;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView chartSOpenInt;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox cmbExchTypeScrip;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtGroupedMinute;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.TextBox txtScrip;
        private System.Windows.Forms.ComboBox cmbExchange;
    }
}
