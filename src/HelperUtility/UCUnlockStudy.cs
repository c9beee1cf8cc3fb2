/*
 * A WinForms panel that reveals a hidden password prompt in two steps. Clicking the lock button
 * shows the label, the masked password box and the OK button, and disables itself so the reveal
 * happens once. Clicking OK then sets the owning StudySelection form's DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
    internal class UCUnlockStudy : UserControl
    {
        StudySelection frm = null;
        private IContainer components = null;
        public TextBox txtpassword;
        public Button btnCodeName;
        public Button btnOk;
        public Label label2;
        public Label lblCodeName;

        public UCUnlockStudy(StudySelection frm)
        {
            InitializeComponent();
            
            // These run after InitializeComponent, so they replace the designer's fixed background
            // color.
            BackColor = Constants.MODULE_BACK_COLOR;
            ForeColor = Constants.MODULE_FORE_COLOR;
            btnOk.BackColor = Constants.MODULE_BACK_COLOR;
            btnOk.ForeColor = Constants.MODULE_FORE_COLOR;
            this.frm = frm;
        }


        private void btnCodeName_Click(object sender, EventArgs e)
        {
            label2.Visible = true;
            txtpassword.Visible = true;
            btnOk.Visible = true;
            btnCodeName.Enabled = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            
            // The form passed to the constructor receives the result.
            this.frm.DialogResult = DialogResult.OK;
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
            this.btnCodeName = new Button();
            this.btnOk = new Button();
            this.txtpassword = new TextBox();
            this.label2 = new Label();
            this.lblCodeName = new Label();
            this.SuspendLayout();
            // 
            // btnCodeName
            // 
            this.btnCodeName.BackColor = Color.White;
            this.btnCodeName.BackgroundImage = HelperUtility.Properties.Resources.lock_md;
            this.btnCodeName.Location = new Point(7, 36);
            this.btnCodeName.Name = StringResources.Strings.GetString(148810);
            this.btnCodeName.Size = new Size(21, 21);
            this.btnCodeName.TabIndex = 62;
            this.btnCodeName.UseVisualStyleBackColor = false;
            this.btnCodeName.Click += new EventHandler(this.btnCodeName_Click);
            // 
            // btnOk
            // 
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(268, 37);
            this.btnOk.Name = StringResources.Strings.GetString(184614);
            this.btnOk.Size = new Size(72, 20);
            this.btnOk.TabIndex = 67;
            this.btnOk.Text = StringResources.Strings.GetString(2320);
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Visible = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // txtpassword
            // 
            this.txtpassword.ForeColor = SystemColors.ControlText;
            this.txtpassword.Location = new Point(105, 37);
            this.txtpassword.Name = StringResources.Strings.GetString(184628);
            this.txtpassword.Size = new Size(144, 20);
            this.txtpassword.TabIndex = 66;
            this.txtpassword.UseSystemPasswordChar = true;
            this.txtpassword.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(38, 43);
            this.label2.Name = StringResources.Strings.GetString(27756);
            this.label2.Size = new Size(53, 13);
            this.label2.TabIndex = 65;
            this.label2.Text = StringResources.Strings.GetString(16092);
            this.label2.Visible = false;
            // 
            // lblCodeName
            // 
            this.lblCodeName.AutoSize = true;
            this.lblCodeName.ForeColor = Color.White;
            this.lblCodeName.Location = new Point(13, 11);
            this.lblCodeName.Name = StringResources.Strings.GetString(184654);
            this.lblCodeName.Size = new Size(63, 13);
            this.lblCodeName.TabIndex = 69;
            this.lblCodeName.Text = StringResources.Strings.GetString(184680);
            // 
            // UCUnlockStudy
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 102, 102);
            this.Controls.Add(this.lblCodeName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtpassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCodeName);
            this.Name = StringResources.Strings.GetString(184702);
            this.Size = new Size(361, 469);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
