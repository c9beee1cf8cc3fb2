using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class frmWatchExpression : System.Windows.Forms.Form
    {
	    Condition_Tracker objCondition;

        public frmWatchExpression(Condition_Tracker Cond)
            : base()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            objCondition = Cond;

        }

        private void btnRandom_Click(System.Object sender, System.EventArgs e)
        {

        }

        private void btnAdd_Click(System.Object sender, System.EventArgs e)
        {
            listBoxVariable.SelectedValue.ToString();
        }


	    private string expressionName;

        public void txtName(string txtName)
        {
            this.expressionName = txtName;
        }

        /// <summary>
        /// Closing is turned into a hide so the same instance can be shown again with its state
        /// kept; only a user close is turned into a hide, so the owner or an application exit can
        /// still close and dispose it.
        /// </summary>
        private void frmAddEditExpression_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (e.CloseReason != CloseReason.UserClosing)
                {
                    return;
                }
                e.Cancel = true;
                this.Hide();
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }


        private void operatorToClipBoard(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and indexing Items with it would
            // throw, so the menu click does nothing then.
            if (lbOperators.SelectedIndex < 0)
            {
                return;
            }
            Clipboard.SetText(lbOperators.Items[lbOperators.SelectedIndex].ToString());
        }
        private void variableToClipBoard(object sender, EventArgs e)
        {
            // Same guard as for operators: no selection leaves the clipboard unchanged.
            if (listBoxVariable.SelectedIndex < 0)
            {
                return;
            }
            Clipboard.SetText(listBoxVariable.Items[listBoxVariable.SelectedIndex].ToString());
        }
    }

}
