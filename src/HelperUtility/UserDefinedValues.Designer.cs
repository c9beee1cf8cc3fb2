using System;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class UserDefinedValues : Form
    {
        #region codeOmission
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
            firstLabel = new System.Windows.Forms.Label();
            secondLabel = new System.Windows.Forms.Label();
            thirdLabel = new System.Windows.Forms.Label();
            firstvalue = new System.Windows.Forms.TextBox();
            secondvalue = new System.Windows.Forms.TextBox();
            thirdvalue = new System.Windows.Forms.TextBox();
            btnOkay = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            fourthValue = new System.Windows.Forms.TextBox();
            fourthLabel = new System.Windows.Forms.Label();
            fiveValue = new System.Windows.Forms.TextBox();
            fiveLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            firstLabel.AutoSize = true;
            firstLabel.Location = new System.Drawing.Point(13, 24);
            firstLabel.Name = "label1";
            firstLabel.Size = new System.Drawing.Size(24, 13);
            firstLabel.TabIndex = 0;
            firstLabel.Text = "\u0001";
            secondLabel.AutoSize = true;
            secondLabel.Location = new System.Drawing.Point(13, 55);
            secondLabel.Name = "label2";
            secondLabel.Size = new System.Drawing.Size(24, 13);
            secondLabel.TabIndex = 1;
            secondLabel.Text = "\t";
            thirdLabel.AutoSize = true;
            thirdLabel.Location = new System.Drawing.Point(13, 84);
            thirdLabel.Name = "label3";
            thirdLabel.Size = new System.Drawing.Size(24, 13);
            thirdLabel.TabIndex = 2;
            thirdLabel.Text = "d";
            firstvalue.Location = new System.Drawing.Point(61, 22);
            firstvalue.Name = "tbox_V0";
            firstvalue.Size = new System.Drawing.Size(139, 20);
            firstvalue.TabIndex = 9;
            firstvalue.Text = "aeHyJw9iDQC";
            secondvalue.Location = new System.Drawing.Point(61, 51);
            secondvalue.Name = "tbox_V1";
            secondvalue.Size = new System.Drawing.Size(139, 20);
            secondvalue.TabIndex = 10;
            secondvalue.Text = "V1";
            thirdvalue.Location = new System.Drawing.Point(61, 81);
            thirdvalue.Name = "tbox_V2";
            thirdvalue.Size = new System.Drawing.Size(139, 20);
            thirdvalue.TabIndex = 11;
            thirdvalue.Text = "V2";
            btnOkay.BackColor = System.Drawing.SystemColors.Control;
            btnOkay.Location = new System.Drawing.Point(16, 177);
            btnOkay.Name = "btnOkay";
            btnOkay.Size = new System.Drawing.Size(75, 23);
            btnOkay.TabIndex = 12;
            btnOkay.Text = "ok";
            btnOkay.UseVisualStyleBackColor = false;
            btnOkay.Click += new System.EventHandler(buttonOkay_Click);
            btnCancel.BackColor = System.Drawing.SystemColors.Control;
            btnCancel.Location = new System.Drawing.Point(125, 177);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 13;
            btnCancel.Text = "cancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new System.EventHandler(buttonCancel_Click);
            fourthValue.Location = new System.Drawing.Point(61, 108);
            fourthValue.Name = "outputV1";
            fourthValue.Size = new System.Drawing.Size(139, 20);
            fourthValue.TabIndex = 15;
            fourthValue.Text = "V3";
            fourthLabel.AutoSize = true;
            fourthLabel.Location = new System.Drawing.Point(13, 111);
            fourthLabel.Name = "outputlbl1";
            fourthLabel.Size = new System.Drawing.Size(24, 13);
            fourthLabel.TabIndex = 14;
            fourthLabel.Text = "t";
            fiveValue.Location = new System.Drawing.Point(61, 139);
            fiveValue.Name = "outputV2";
            fiveValue.Size = new System.Drawing.Size(139, 20);
            fiveValue.TabIndex = 17;
            fiveValue.Text = "V4";
            fiveLabel.AutoSize = true;
            fiveLabel.Location = new System.Drawing.Point(13, 142);
            fiveLabel.Name = "output2lbl";
            fiveLabel.Size = new System.Drawing.Size(24, 13);
            fiveLabel.TabIndex = 16;
            fiveLabel.Text = "H";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 213);
            this.Controls.Add(fiveValue);
            this.Controls.Add(fiveLabel);
            this.Controls.Add(fourthValue);
            this.Controls.Add(fourthLabel);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOkay);
            this.Controls.Add(thirdvalue);
            this.Controls.Add(secondvalue);
            this.Controls.Add(firstvalue);
            this.Controls.Add(thirdLabel);
            this.Controls.Add(secondLabel);
            this.Controls.Add(firstLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserDefinedValues";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "outputoutput";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label firstLabel;
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.Label thirdLabel;
        internal System.Windows.Forms.TextBox firstvalue;
        internal System.Windows.Forms.TextBox secondvalue;
        internal System.Windows.Forms.TextBox thirdvalue;
        private System.Windows.Forms.Button btnOkay;
        private System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TextBox fourthValue;
        private System.Windows.Forms.Label fourthLabel;
        internal System.Windows.Forms.TextBox fiveValue;
        private System.Windows.Forms.Label fiveLabel;
    }
}
