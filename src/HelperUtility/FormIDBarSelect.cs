/*
 * Shows a small popup for choosing a chart's bar size, either from fixed buttons or by typing
 * minutes into a text box. Every button's Click goes to BarSelection, which hands the button's
 * Text to BarSelectionProcessing, and Enter in the text box hands over a whole number in the same
 * way. BarSelectionProcessing sets the bar size and period on the FrmChartNew the form was built
 * with. It then either regroups the chart's intraday data in place or asks BroadCastConverterObj
 * to load the chart, and finally syncs charts. A user close only hides the form, so the same
 * instance can be shown again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace HelperUtility
{
    class FormIDBarSelect : Form
    {
        /// <summary>
        /// Chart whose bar size and period each selection changes; it is set once in the
        /// constructor.
        /// </summary>
        private FrmChartNew cnew;

        BroadCastConverterObj bcObj;

        private IContainer components;
        private Button bBarSel0;
        private Button bBarSel1;
        private Button bBarSel5;
        private Button bBarSel10;
        private Button bBarSel15;
        private Button bBarSel30;
        private Button bBarSel60;
        private Button bBarSel120;
        private TextBox tbBarSel;
        private Button bbarSel22;
        private Button bbarSel23;
        private Button bbarSel44;
        private Button bbarSel66;
        private Button bbarSel88;
        private Button bbarSel110;
        private Label label1;
        private Button bBarSel2;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FormIDBarSelect(FrmChartNew cn, BroadCastConverterObj bcObj)
        {
            // Must run before the colour assignments below, since the buttons are created inside
            // it.
            InitializeComponent();
            this.cnew = cn;
            this.bcObj = bcObj;

            this.BackColor = Constants.MODULE_BACK_COLOR;
            this.ForeColor = Constants.MODULE_FORE_COLOR;

            bBarSel0.BackColor = Constants.MODULE_BACK_COLOR;
            bBarSel0.ForeColor = Constants.MODULE_FORE_COLOR;

            bBarSel1.BackColor = Constants.MODULE_BACK_COLOR;
            bBarSel1.ForeColor = Constants.MODULE_FORE_COLOR;

            bBarSel2.BackColor = Constants.MODULE_BACK_COLOR;
            bBarSel2.ForeColor = Constants.MODULE_FORE_COLOR;

            bBarSel5.BackColor = Constants.MODULE_BACK_COLOR;
            bBarSel5.ForeColor = Constants.MODULE_FORE_COLOR;

            bBarSel10.BackColor = Constants.MODULE_BACK_COLOR;
            bBarSel10.ForeColor = Constants.MODULE_FORE_COLOR;

            bBarSel15.BackColor = Constants.MODULE_BACK_COLOR;
            bBarSel15.ForeColor = Constants.MODULE_FORE_COLOR;

            bBarSel30.BackColor = Constants.MODULE_BACK_COLOR;
            bBarSel30.ForeColor = Constants.MODULE_FORE_COLOR;

            bBarSel60.BackColor = Constants.MODULE_BACK_COLOR;
            bBarSel60.ForeColor = Constants.MODULE_FORE_COLOR;

            bBarSel120.BackColor = Constants.MODULE_BACK_COLOR;
            bBarSel120.ForeColor = Constants.MODULE_FORE_COLOR;


            bbarSel22.BackColor = Constants.MODULE_BACK_COLOR;
            bbarSel22.ForeColor = Constants.MODULE_FORE_COLOR;

            bbarSel23.BackColor = Constants.MODULE_BACK_COLOR;
            bbarSel23.ForeColor = Constants.MODULE_FORE_COLOR;

            bbarSel44.BackColor = Constants.MODULE_BACK_COLOR;
            bbarSel44.ForeColor = Constants.MODULE_FORE_COLOR;

            bbarSel66.BackColor = Constants.MODULE_BACK_COLOR;
            bbarSel66.ForeColor = Constants.MODULE_FORE_COLOR;

            bbarSel88.BackColor = Constants.MODULE_BACK_COLOR;
            bbarSel88.ForeColor = Constants.MODULE_FORE_COLOR;

            bbarSel110.BackColor = Constants.MODULE_BACK_COLOR;
            bbarSel110.ForeColor = Constants.MODULE_FORE_COLOR;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BarSelection(object sender, EventArgs e)
        {
            // The button's caption is the selection value, so "I" and minute figures such as "15"
            // or "110" reach BarSelectionProcessing as text.
            string barSelection = ((Button)sender).Text;

            BarSelectionProcessing(barSelection);

            this.Hide();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClosingForm(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled; any other close really closes the form. A user close
            // hides the form instead, so the same instance and its cnew/bcObj stay reusable.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
                this.Hide();

                // Owner is null when the form was shown without one; otherwise focus goes back to
                // the owning window.
                if (this.Owner != null)
                {
                    this.Owner.Select();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tbBarSel_Leave(object sender, EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tbBarSel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                float minutes;
                // Text that does not parse leaves the form open and does nothing.
                if (!float.TryParse(this.tbBarSel.Text, out minutes))
                {
                    return;
                }

                // Fractions are dropped and anything below 1 becomes 1: "2.7" gives 2, while "0.5"
                // and "-3" give 1. Typed input therefore never reaches the zero or non-numeric
                // branches below.
                BarSelectionProcessing(((int)Math.Max(1, Math.Truncate(minutes))).ToString());

                this.Hide();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BarSelectionProcessing(string barSelection)
        {
            int bar;
            if (int.TryParse(barSelection, out bar))
            {
                // Set before the branch for every number, including 0 and negatives. The product
                // wraps when cast to ushort above 1092: 1092 gives 65520, while 1093 gives 65580,
                // which wraps to 44.
                cnew.IDayBarSize = (ushort)(bar * 60);
                if (bar > 0)
                {
                    // Intraday data already held is regrouped locally to the new size; otherwise
                    // the chart is requested again through bcObj with this period.
                    cnew.FChartPeriod = '7';

                    if (cnew.DailyDataIntra != null && cnew.DailyDataIntra.Length > 0)
                    {
                        cnew.ChangeDailyPeriodicityForIntraDayNew();
                        cnew.BasicsMinMax();
                        cnew.ClearPanel();

                        bcObj.SyncCharts(cnew);
                    }
                    else
                    {
                        bcObj.ShowChartFor(cnew.FExch, cnew.FCode, cnew.FName, cnew.FChartPeriod);
                        cnew.ClearPanel();

                        bcObj.SyncCharts(cnew);

                    }
                }
                else if (bar == 0)
                {
                    // Reached only by a direct call with "0", since the "I" button fails to parse
                    // and typed input is at least 1; it switches to period 'I' and reloads.
                    cnew.FChartPeriod = 'I';
                    bcObj.ShowChartFor(cnew.FExch, cnew.FCode, cnew.FName, cnew.FChartPeriod);
                    cnew.ClearPanel();

                    bcObj.SyncCharts(cnew);
                }
            }
            else
            {
                // For non-numeric text, such as the "I" button's caption, the first character is
                // used as the period code; an empty string throws here.
                bcObj.ShowChartFor(cnew.FExch, cnew.FCode, cnew.FName, barSelection[0]);
                cnew.ClearPanel();
                
                bcObj.SyncCharts(cnew);
            }
        }
        #region Windows Form Designer generated code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this check is skipped and
            // base.Dispose releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout of two rows of buttons plus the minutes box. Every button is
        /// wired to BarSelection, so editing a button's Text changes the value it selects. A
        /// non-numeric Text is taken as a period code by its first character.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.bBarSel0 = new System.Windows.Forms.Button();
            this.bBarSel1 = new System.Windows.Forms.Button();
            this.bBarSel5 = new System.Windows.Forms.Button();
            this.bBarSel10 = new System.Windows.Forms.Button();
            this.bBarSel15 = new System.Windows.Forms.Button();
            this.bBarSel30 = new System.Windows.Forms.Button();
            this.bBarSel60 = new System.Windows.Forms.Button();
            this.bBarSel120 = new System.Windows.Forms.Button();
            this.tbBarSel = new System.Windows.Forms.TextBox();
            this.bbarSel22 = new System.Windows.Forms.Button();
            this.bbarSel23 = new System.Windows.Forms.Button();
            this.bbarSel44 = new System.Windows.Forms.Button();
            this.bbarSel66 = new System.Windows.Forms.Button();
            this.bbarSel88 = new System.Windows.Forms.Button();
            this.bbarSel110 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bBarSel2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bBarSel0
            // 
            this.bBarSel0.Location = new System.Drawing.Point(-1, 1);
            this.bBarSel0.Name = "bBarSel0";
            this.bBarSel0.Size = new System.Drawing.Size(25, 29);
            this.bBarSel0.TabIndex = 0;
            this.bBarSel0.Text = "I";
            this.bBarSel0.UseVisualStyleBackColor = true;
            this.bBarSel0.Click += new System.EventHandler(this.BarSelection);
            // 
            // bBarSel1
            // 
            this.bBarSel1.Location = new System.Drawing.Point(24, 1);
            this.bBarSel1.Name = "bBarSel1";
            this.bBarSel1.Size = new System.Drawing.Size(26, 29);
            this.bBarSel1.TabIndex = 1;
            this.bBarSel1.Text = "1";
            this.bBarSel1.UseVisualStyleBackColor = true;
            this.bBarSel1.Click += new System.EventHandler(this.BarSelection);
            // 
            // bBarSel5
            // 
            this.bBarSel5.Location = new System.Drawing.Point(76, 1);
            this.bBarSel5.Name = "bBarSel5";
            this.bBarSel5.Size = new System.Drawing.Size(26, 29);
            this.bBarSel5.TabIndex = 2;
            this.bBarSel5.Text = "5";
            this.bBarSel5.UseVisualStyleBackColor = true;
            this.bBarSel5.Click += new System.EventHandler(this.BarSelection);
            // 
            // bBarSel10
            // 
            this.bBarSel10.Location = new System.Drawing.Point(102, 1);
            this.bBarSel10.Name = "bBarSel10";
            this.bBarSel10.Size = new System.Drawing.Size(26, 29);
            this.bBarSel10.TabIndex = 3;
            this.bBarSel10.Text = "10";
            this.bBarSel10.UseVisualStyleBackColor = true;
            this.bBarSel10.Click += new System.EventHandler(this.BarSelection);
            // 
            // bBarSel15
            // 
            this.bBarSel15.Location = new System.Drawing.Point(128, 1);
            this.bBarSel15.Name = "bBarSel15";
            this.bBarSel15.Size = new System.Drawing.Size(27, 29);
            this.bBarSel15.TabIndex = 4;
            this.bBarSel15.Text = "15";
            this.bBarSel15.UseVisualStyleBackColor = true;
            this.bBarSel15.Click += new System.EventHandler(this.BarSelection);
            // 
            // bBarSel30
            // 
            this.bBarSel30.Location = new System.Drawing.Point(155, 1);
            this.bBarSel30.Name = "bBarSel30";
            this.bBarSel30.Size = new System.Drawing.Size(27, 29);
            this.bBarSel30.TabIndex = 5;
            this.bBarSel30.Text = "30";
            this.bBarSel30.UseVisualStyleBackColor = true;
            this.bBarSel30.Click += new System.EventHandler(this.BarSelection);
            // 
            // bBarSel60
            // 
            this.bBarSel60.Location = new System.Drawing.Point(182, 1);
            this.bBarSel60.Name = "bBarSel60";
            this.bBarSel60.Size = new System.Drawing.Size(27, 29);
            this.bBarSel60.TabIndex = 6;
            this.bBarSel60.Text = "60";
            this.bBarSel60.UseVisualStyleBackColor = true;
            this.bBarSel60.Click += new System.EventHandler(this.BarSelection);
            // 
            // bBarSel120
            // 
            this.bBarSel120.Location = new System.Drawing.Point(209, 1);
            this.bBarSel120.Name = "bBarSel120";
            this.bBarSel120.Size = new System.Drawing.Size(27, 29);
            this.bBarSel120.TabIndex = 7;
            this.bBarSel120.Text = "120";
            this.bBarSel120.UseVisualStyleBackColor = true;
            this.bBarSel120.Click += new System.EventHandler(this.BarSelection);
            // 
            // tbBarSel
            // 
            this.tbBarSel.Location = new System.Drawing.Point(239, 6);
            this.tbBarSel.Name = "tbBarSel";
            this.tbBarSel.Size = new System.Drawing.Size(48, 20);
            this.tbBarSel.TabIndex = 8;
            this.tbBarSel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBarSel_KeyDown);
            this.tbBarSel.Leave += new System.EventHandler(this.tbBarSel_Leave);
            // 
            // bbarSel22
            // 
            this.bbarSel22.Location = new System.Drawing.Point(-1, 28);
            this.bbarSel22.Name = "bbarSel22";
            this.bbarSel22.Size = new System.Drawing.Size(25, 29);
            this.bbarSel22.TabIndex = 9;
            this.bbarSel22.Text = "22";
            this.bbarSel22.UseVisualStyleBackColor = true;
            this.bbarSel22.Click += new System.EventHandler(this.BarSelection);
            // 
            // bbarSel23
            // 
            this.bbarSel23.Location = new System.Drawing.Point(24, 28);
            this.bbarSel23.Name = "bbarSel23";
            this.bbarSel23.Size = new System.Drawing.Size(25, 29);
            this.bbarSel23.TabIndex = 10;
            this.bbarSel23.Text = "23";
            this.bbarSel23.UseVisualStyleBackColor = true;
            this.bbarSel23.Click += new System.EventHandler(this.BarSelection);
            // 
            // bbarSel44
            // 
            this.bbarSel44.Location = new System.Drawing.Point(49, 28);
            this.bbarSel44.Name = "bbarSel44";
            this.bbarSel44.Size = new System.Drawing.Size(25, 29);
            this.bbarSel44.TabIndex = 11;
            this.bbarSel44.Text = "44";
            this.bbarSel44.UseVisualStyleBackColor = true;
            this.bbarSel44.Click += new System.EventHandler(this.BarSelection);
            // 
            // bbarSel66
            // 
            this.bbarSel66.Location = new System.Drawing.Point(74, 28);
            this.bbarSel66.Name = "bbarSel66";
            this.bbarSel66.Size = new System.Drawing.Size(25, 29);
            this.bbarSel66.TabIndex = 12;
            this.bbarSel66.Text = "66";
            this.bbarSel66.UseVisualStyleBackColor = true;
            this.bbarSel66.Click += new System.EventHandler(this.BarSelection);
            // 
            // bbarSel88
            // 
            this.bbarSel88.Location = new System.Drawing.Point(99, 28);
            this.bbarSel88.Name = "bbarSel88";
            this.bbarSel88.Size = new System.Drawing.Size(25, 29);
            this.bbarSel88.TabIndex = 13;
            this.bbarSel88.Text = "88";
            this.bbarSel88.UseVisualStyleBackColor = true;
            this.bbarSel88.Click += new System.EventHandler(this.BarSelection);
            // 
            // bbarSel110
            // 
            this.bbarSel110.Location = new System.Drawing.Point(124, 28);
            this.bbarSel110.Name = "bbarSel110";
            this.bbarSel110.Size = new System.Drawing.Size(25, 29);
            this.bbarSel110.TabIndex = 14;
            this.bbarSel110.Text = "110";
            this.bbarSel110.UseVisualStyleBackColor = true;
            this.bbarSel110.Click += new System.EventHandler(this.BarSelection);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(289, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "mins";
            // 
            // bBarSel2
            // 
            this.bBarSel2.Location = new System.Drawing.Point(50, 1);
            this.bBarSel2.Name = "bBarSel2";
            this.bBarSel2.Size = new System.Drawing.Size(26, 29);
            this.bBarSel2.TabIndex = 16;
            this.bBarSel2.Text = "2";
            this.bBarSel2.UseVisualStyleBackColor = true;
            this.bBarSel2.Click += new System.EventHandler(this.BarSelection);
            // 
            // FormIDBarSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 58);
            this.Controls.Add(this.bbarSel110);
            this.Controls.Add(this.bBarSel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bbarSel88);
            this.Controls.Add(this.bbarSel66);
            this.Controls.Add(this.bbarSel44);
            this.Controls.Add(this.bbarSel23);
            this.Controls.Add(this.bbarSel22);
            this.Controls.Add(this.tbBarSel);
            this.Controls.Add(this.bBarSel120);
            this.Controls.Add(this.bBarSel60);
            this.Controls.Add(this.bBarSel30);
            this.Controls.Add(this.bBarSel15);
            this.Controls.Add(this.bBarSel10);
            this.Controls.Add(this.bBarSel5);
            this.Controls.Add(this.bBarSel1);
            this.Controls.Add(this.bBarSel0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIDBarSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select New Chart Periodicity";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClosingForm);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
