/*
 * Shows chart tools as checkable list items and, on OK, asks the parent chart form to remove each
 * checked one, refreshing tool locations after each removal and tool ids once at the end. The OK
 * button's text picks the removal mode: "Delete", the designer default, or "Remove". Both buttons
 * only hide the form, so it can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
    class FormStudyList : Form
    {
        private FrmChartNew frmParent;
        private IContainer components;
        private Panel panel1;
        private Button buttonCancel;
        /// <summary>
        /// Public; its Text chooses the branch taken in buttonOk_Click.
        /// </summary>
        public Button buttonOk;
        private Panel panel2;
        internal ListView checkedListViewStudy;

        public FormStudyList(FrmChartNew frmChartNew)
        {
            InitializeComponent();
            frmParent = frmChartNew;
            BackColor = Constants.MODULE_BACK_COLOR;
            ForeColor = Constants.MODULE_FORE_COLOR;
            buttonOk.BackColor = Constants.MODULE_BACK_COLOR;
            buttonOk.ForeColor = Constants.MODULE_FORE_COLOR;
            buttonCancel.BackColor = Constants.MODULE_BACK_COLOR;
            buttonCancel.ForeColor = Constants.MODULE_FORE_COLOR;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Hide();
            string[] vTemp;
            for (int i = 0; i < this.checkedListViewStudy.Items.Count; i++)
            {
                if (this.checkedListViewStudy.Items[i].Checked)
                {
                    if (this.buttonOk.Text == "Remove")
                    {
                        vTemp = this.checkedListViewStudy.Items[i].Text.Split('.');
                        TnewToolsValues vTool;
                        // Item text such as "3.Some Tool, 14" gives "Some_Tool"; if the parse
                        // fails, vTool keeps the enum default and is passed as 0.
                        Enum.TryParse(vTemp[1].Split(',')[0].Replace(' ','_'), out vTool);

                        // The ImageKey holds a one-character prefix and a number, e.g. "A12" gives
                        // 'A' and 12.
                        frmParent.RemoveTool(this.checkedListViewStudy.Items[i].ImageKey[0], Convert.ToInt32(this.checkedListViewStudy.Items[i].ImageKey.Substring(1, this.checkedListViewStudy.Items[i].ImageKey.Length - 1)), (byte)vTool);
                        frmParent.RefreshToolLocation();
                    }
                    else if (this.buttonOk.Text == "Delete")
                    {
                        vTemp = this.checkedListViewStudy.Items[i].Text.Split('.');
                        // Uses the number before the first dot, e.g. "7.xyz" gives 7; a
                        // non-numeric prefix makes Convert throw.
                        frmParent.RemoveTool(Convert.ToInt32(vTemp[0]));
                        frmParent.RefreshToolLocation();
                    }
                }
            }
            // Runs once after every checked item is handled, even when none were checked.
            frmParent.RefreshToolId();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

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
            this.panel1 = new Panel();
            this.checkedListViewStudy = new ListView();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.panel2 = new Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Black;
            this.panel1.Controls.Add(this.checkedListViewStudy);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(178, 116);
            this.panel1.TabIndex = 0;
            // 
            // checkedListViewStudy
            // 
            this.checkedListViewStudy.BackColor = Color.Black;
            this.checkedListViewStudy.CheckBoxes = true;
            this.checkedListViewStudy.Dock = DockStyle.Fill;
            this.checkedListViewStudy.ForeColor = Color.Silver;
            this.checkedListViewStudy.Location = new Point(0, 0);
            this.checkedListViewStudy.Name = "checkedListViewStudy";
            this.checkedListViewStudy.Size = new Size(178, 116);
            this.checkedListViewStudy.TabIndex = 4;
            this.checkedListViewStudy.UseCompatibleStateImageBehavior = false;
            this.checkedListViewStudy.View = View.List;
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = SystemColors.ButtonFace;
            this.buttonOk.Location = new Point(9, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(56, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Delete";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = SystemColors.ButtonFace;
            this.buttonCancel.Location = new Point(78, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(52, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonOk);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 116);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(178, 35);
            this.panel2.TabIndex = 3;
            // 
            // FormStudyList
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.ClientSize = new Size(178, 151);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStudyList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Study List";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
