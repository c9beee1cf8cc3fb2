/*
 * Provides a host window whose tab control fills the form. Callers pass a user control to show,
 * which places it on the first tab, sizes the form around it and opens the window modelessly. The
 * second tab stays empty.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
    internal class FormStrategyManager : System.Windows.Forms.Form
    {
        #region Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tbcStratergy;
        private System.Windows.Forms.TabPage Tabtransaction;
        private System.Windows.Forms.TabPage tabPage3;
        #endregion

        public FormStrategyManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call adds the control to the first tab, so calling it twice leaves both controls on
        /// that page.
        /// </summary>
        public void show(System.Windows.Forms.UserControl UC)
        {
            tbcStratergy.TabPages[0].Controls.Add(UC);
            // The form's outer size is matched to the control, then made 70 pixels taller. For
            // example, a 400x300 control gives a 400x370 form, leaving room for the tab headers
            // and the title bar.
            this.Size = UC.Size;
            this.Height = this.Height + 70;
            this.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbcStratergy = new System.Windows.Forms.TabControl();
            this.Tabtransaction = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tbcStratergy.SuspendLayout();
            this.SuspendLayout();
            // tbcStratergy
            this.tbcStratergy.Controls.Add(this.Tabtransaction);
            this.tbcStratergy.Controls.Add(this.tabPage3);
            this.tbcStratergy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcStratergy.Location = new System.Drawing.Point(0, 0);
            this.tbcStratergy.Name = "tbcStratergy";
            this.tbcStratergy.SelectedIndex = 0;
            this.tbcStratergy.Size = new System.Drawing.Size(460, 426);
            this.tbcStratergy.TabIndex = 0;
            // Tabtransaction
            this.Tabtransaction.BackColor = System.Drawing.SystemColors.Control;
            this.Tabtransaction.Location = new System.Drawing.Point(4, 22);
            this.Tabtransaction.Name = "Tabtransaction";
            this.Tabtransaction.Padding = new System.Windows.Forms.Padding(3);
            this.Tabtransaction.Size = new System.Drawing.Size(452, 400);
            this.Tabtransaction.TabIndex = 0;
            this.Tabtransaction.Text = "Tabtransaction";
            // tabPage3
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(452, 400);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "tabPage3";
            // Strategy
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 426);
            this.Controls.Add(this.tbcStratergy);
            this.Name = "Strategy";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Positions";
            this.tbcStratergy.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
