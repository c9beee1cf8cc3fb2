using System;
using System.Drawing;

namespace HelperUtility
{
    internal partial class ChartToolBox : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        private void PopulateCategories(object sender, EventArgs e)
        {
            categoryBox.Items.Add(Recover_Orion_RecoverPro_Language.Mark__WSS_);
            autoHideCheckBox.Checked = true;

            foreach (TNewStudiesCategories st in Enum.GetValues(typeof(TNewStudiesCategories)))
            {
                if (!IsCategoryAvailable(st))
                    categoryBox.Items.Add(st.ToString().Replace('_', ' ').Replace("Mark ", "").Trim());
            }

            categoryBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal int isSubgraphVis()
        {
            for (int i = 0; i < this.broadcastConverter.ChartInstance.subgraph.Length; i++)
            {
                if (!this.broadcastConverter.ChartInstance.subgraph[i].isVisible && i != 1)
                    return i;
            }
            return this.broadcastConverter.ChartInstance.subgraph.Length - 1;
        }

        private void OnDetailsToggled(object sender, EventArgs e)
        {
            if (autoHideCheckBox.Checked)
            {
                mainSplitter.Panel2Collapsed = false;
                this.Size = new Size(536, 71);
                mainSplitter.SplitterDistance = 354;
            }
            else
            {
                mainSplitter.Panel2Collapsed = true;
                this.Size = new Size(704, 47);
            }
        }

        #endregion
    }
}
