using System;
using System.Windows.Forms;

namespace HelperUtility
{
    /// <summary>
    /// Lists the chart's visible studies ("slot:description") and lets the user tick one.
    /// ItemText is the slot of the ticked study and Prev the list index of the tick, -1 for none;
    /// the button that closes the dialog is left as its ActiveControl.
    /// </summary>
    internal class Strategy_Listing : Form
    {
        internal CheckedListBox checkedListBox1;
        private Button buttonOk;
        private Button buttonCancel;
        internal int Prev = -1;
        internal string ItemText = "";

        public Strategy_Listing()
        {
            checkedListBox1 = new CheckedListBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            checkedListBox1.CheckOnClick = true;
            checkedListBox1.Location = new System.Drawing.Point(8, 8);
            checkedListBox1.Name = "checkedListBox1";
            checkedListBox1.Size = new System.Drawing.Size(300, 184);
            checkedListBox1.ItemCheck += CheckedListBox1_ItemCheck;
            buttonOk.Location = new System.Drawing.Point(152, 200);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(75, 23);
            buttonOk.Text = "OK";
            buttonOk.Click += Button_Click;
            buttonCancel.Location = new System.Drawing.Point(233, 200);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.Text = "Cancel";
            buttonCancel.Click += Button_Click;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(316, 231);
            Controls.Add(checkedListBox1);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Strategy_Listing";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void CheckedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue != CheckState.Checked)
                return;
            if (Prev >= 0 && Prev != e.Index && Prev < checkedListBox1.Items.Count)
                checkedListBox1.SetItemChecked(Prev, false);
            Prev = e.Index;
            ItemText = Convert.ToString(checkedListBox1.Items[e.Index]).Split(':')[0];
        }

        private void Button_Click(object sender, EventArgs e)
        {
            ActiveControl = (Control)sender;
            DialogResult = sender == buttonOk ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }
}
