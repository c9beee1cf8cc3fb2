using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class frmWatchExpression : System.Windows.Forms.Form
    {
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.watchExpressionTabs = new System.Windows.Forms.TabControl();
            this.variablesTab = new System.Windows.Forms.TabPage();
            this.listBoxVariable = new System.Windows.Forms.ListBox();
            this.cXsMicsBrowseNameVariable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BrowseNameMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.operatorsTab = new System.Windows.Forms.TabPage();
            this.lbOperators = new System.Windows.Forms.ListBox();
            this.cXsMicsBrowseNameOperator = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OperatorMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Panel4 = new System.Windows.Forms.Panel();
            this.btnRandom = new System.Windows.Forms.Button();
            this.Label9 = new System.Windows.Forms.Label();
            this.OpenBrowseName = new System.Windows.Forms.OpenFileDialog();
            this.SaveBrowseName = new System.Windows.Forms.SaveFileDialog();
            this.watchExpressionTabs.SuspendLayout();
            this.variablesTab.SuspendLayout();
            this.cXsMicsBrowseNameVariable.SuspendLayout();
            this.operatorsTab.SuspendLayout();
            this.cXsMicsBrowseNameOperator.SuspendLayout();
            this.Panel4.SuspendLayout();
            this.SuspendLayout();
            //
            //watchExpressionTabs
            //
            this.watchExpressionTabs.Controls.Add(this.variablesTab);
            this.watchExpressionTabs.Controls.Add(this.operatorsTab);
            this.watchExpressionTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.watchExpressionTabs.Location = new System.Drawing.Point(0, 0);
            this.watchExpressionTabs.Name = "watchExpressionTabs";
            this.watchExpressionTabs.SelectedIndex = 0;
            this.watchExpressionTabs.Size = new System.Drawing.Size(191, 205);
            this.watchExpressionTabs.TabIndex = 0;
            //
            //variablesTab
            //
            this.variablesTab.Controls.Add(this.listBoxVariable);
            this.variablesTab.Location = new System.Drawing.Point(4, 22);
            this.variablesTab.Name = "variablesTab";
            this.variablesTab.Padding = new System.Windows.Forms.Padding(3);
            this.variablesTab.Size = new System.Drawing.Size(183, 179);
            this.variablesTab.TabIndex = 0;
            this.variablesTab.Text = "Variables";
            this.variablesTab.UseVisualStyleBackColor = true;
            //
            //listBoxVariable
            //
            this.listBoxVariable.ContextMenuStrip = this.cXsMicsBrowseNameVariable;
            this.listBoxVariable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxVariable.FormattingEnabled = true;
            this.listBoxVariable.Items.AddRange(new object[] {
			"Ramp",
			"Step",
			"Delay",
			"Near",
			"Ov_Ramp",
			"Ov_Step",
			"Trunc",
			"UnitStep",
			"UnitRamp",
			"Formula",
			"FormulaRev",
			"Int",
			"Round",
			"Sqrt",
			"Exp",
			"Log",
			"Log10",
			"Cos",
			"Sin",
			"Tan",
			"ArcCos",
			"ArcSin",
			"ArcTan",
			"Cosh"});
            this.listBoxVariable.Location = new System.Drawing.Point(3, 3);
            this.listBoxVariable.Name = "listBoxVariable";
            this.listBoxVariable.Size = new System.Drawing.Size(177, 173);
            this.listBoxVariable.TabIndex = 0;
            //
            //cXsMicsBrowseNameVariable
            //
            this.cXsMicsBrowseNameVariable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.BrowseNameMenu });
            this.cXsMicsBrowseNameVariable.Name = "cXsMicsBrowseNameColumnBrowseName";
            this.cXsMicsBrowseNameVariable.Size = new System.Drawing.Size(100, 26);
            //
            //BrowseNameMenu
            //
            this.BrowseNameMenu.Name = "BrowseNameMenu";
            this.BrowseNameMenu.Size = new System.Drawing.Size(99, 22);
            this.BrowseNameMenu.Text = "Copy";
            this.BrowseNameMenu.Click += new System.EventHandler(this.variableToClipBoard);
            //
            //operatorsTab
            //
            this.operatorsTab.Controls.Add(this.lbOperators);
            this.operatorsTab.Location = new System.Drawing.Point(4, 22);
            this.operatorsTab.Name = "operatorsTab";
            this.operatorsTab.Padding = new System.Windows.Forms.Padding(3);
            this.operatorsTab.Size = new System.Drawing.Size(183, 179);
            this.operatorsTab.TabIndex = 1;
            this.operatorsTab.Text = "Operators";
            this.operatorsTab.UseVisualStyleBackColor = true;
            //
            //lbOperators
            //
            this.lbOperators.ContextMenuStrip = this.cXsMicsBrowseNameOperator;
            this.lbOperators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbOperators.Font = new System.Drawing.Font("Courier New", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.lbOperators.FormattingEnabled = true;
            this.lbOperators.ItemHeight = 15;
            this.lbOperators.Items.AddRange(new object[] {
			".EQ.",
			".NE.",
			".GT.",
			".GE.",
			".LT.",
			".LE.",
			"(",
			")",
			"=",
			"<>",
			">",
			">=",
			"<"});
            this.lbOperators.Location = new System.Drawing.Point(3, 3);
            this.lbOperators.Name = "lbOperators";
            this.lbOperators.Size = new System.Drawing.Size(177, 173);
            this.lbOperators.TabIndex = 0;
            //
            //cXsMicsBrowseNameOperator
            //
            this.cXsMicsBrowseNameOperator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.OperatorMenu });
            this.cXsMicsBrowseNameOperator.Name = "cXsMicsBrowseNameOperator";
            this.cXsMicsBrowseNameOperator.Size = new System.Drawing.Size(100, 26);
            //
            //OperatorMenu
            //
            this.OperatorMenu.Name = "OperatorMenu";
            this.OperatorMenu.Size = new System.Drawing.Size(99, 22);
            this.OperatorMenu.Text = "Copy";
            this.OperatorMenu.Click += new System.EventHandler(this.operatorToClipBoard);
            //
            //Panel4
            //
            this.Panel4.Controls.Add(this.btnRandom);
            this.Panel4.Controls.Add(this.Label9);
            this.Panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.Panel4.Location = new System.Drawing.Point(181, 0);
            this.Panel4.Name = "Panel4";
            this.Panel4.Size = new System.Drawing.Size(10, 205);
            this.Panel4.TabIndex = 2;
            //
            //btnRandom
            //
            this.btnRandom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnRandom.Enabled = false;
            this.btnRandom.Location = new System.Drawing.Point(-481, 132);
            this.btnRandom.Name = "btnRandom";
            this.btnRandom.Size = new System.Drawing.Size(48, 25);
            this.btnRandom.TabIndex = 6;
            this.btnRandom.Text = "Equals";
            this.btnRandom.UseVisualStyleBackColor = true;
            this.btnRandom.Click += new System.EventHandler(this.btnRandom_Click);
            //
            //Label9
            //
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(65, 45);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(13, 13);
            this.Label9.TabIndex = 6;
            this.Label9.Text = "Or";
            //
            //OpenBrowseName
            //
            this.OpenBrowseName.FileName = "OpenFileDialog1";
            //
            //frmWatchExpression
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(191, 205);
            this.Controls.Add(this.Panel4);
            this.Controls.Add(this.watchExpressionTabs);
            this.Name = "frmWatchExpression";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Common Solution";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddEditExpression_FormClosing);
            this.watchExpressionTabs.ResumeLayout(false);
            this.variablesTab.ResumeLayout(false);
            this.cXsMicsBrowseNameVariable.ResumeLayout(false);
            this.operatorsTab.ResumeLayout(false);
            this.cXsMicsBrowseNameOperator.ResumeLayout(false);
            this.Panel4.ResumeLayout(false);
            this.Panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        private TabControl watchExpressionTabs;
        private TabPage variablesTab;
        private TabPage operatorsTab;
        private Panel Panel4;
        private Button btnRandom;
        private Label Label9;
        private OpenFileDialog OpenBrowseName;
        private SaveFileDialog SaveBrowseName;
        internal ListBox lbOperators;
        internal ListBox listBoxVariable;
        private ContextMenuStrip cXsMicsBrowseNameVariable;
        private ToolStripMenuItem BrowseNameMenu;
        private ContextMenuStrip cXsMicsBrowseNameOperator;
        private ToolStripMenuItem OperatorMenu;
    }
}
