/*
 * Handles a pick in the study combo box by turning its text into a TNewStudies value and loading
 * the chosen study's settings into the chart's Selection object. It then copies every value from
 * Selection's InputPanel and StrategyUC controls into Selection fields and adds the study to the
 * chart. The order matters. The selection tag and the input tab are reset before the parse result
 * is checked, the study settings are applied before the panel values are read, and the panel
 * values are read before AddStudy receives them. The studies that need a sub-panel stop early with
 * a message, and the rest end by clearing the combo's selection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel.Design;

namespace HelperUtility
{
    internal partial class ChartToolBox : Form
    {
        /// <summary>
        /// Runs on each change of studyCombo's selection, including the change to -1 that it makes
        /// itself at the end. All state it reads or writes lives on broadcastConverter, its
        /// ChartInstance and ChartInstance.Selection.
        /// </summary>
        private void OnStudySelectionChanged(object sender, EventArgs e)
        {
            // Clearing the selection at the end of this method raises the event again with index
            // -1. This guard makes that second call return at once.
            if (studyCombo.SelectedIndex < 0)
                return;

            TNewStudies StudyToAdd, tag;
            // Passed as the input category to SetSettingforStudies. The category that comes back
            // through DefaultCategory is the one used later.
            int tempDefaultCategory = 0;
            if (studyCombo.Items.Count < 0)
                return;
            // Turns the display text into an enum member name: spaces and hyphens become
            // underscores. For example, "Chande Momentum Oscillator" becomes
            // "Chande_Momentum_Oscillator".
            string sname = studyCombo.SelectedItem.ToString().Replace(' ', '_').Replace("-", "_");
            PriceCatagories DefaultCategory;
            // Enum.TryParse with this overload is case-sensitive. On failure it leaves the enum's
            // zero value in the out variable and returns false.
            bool success = Enum.TryParse(sname, out StudyToAdd);
            Enum.TryParse(sname, out tag);
            // The tag and the reset of the input tab happen before the parse result is checked. So
            // even a name that matches no member clears tab page 1 and puts InputPanel back on it.
            broadcastConverter.ChartInstance.Selection.CurrentTag = tag;
            broadcastConverter.ChartInstance.Selection.HideAllControls();
            broadcastConverter.ChartInstance.Selection.tabControlStudySel.TabPages[1].Controls.Clear();
            // InputPanel is added again after Clear so that tab page 1 holds only this panel. The
            // panel instance itself is reused, so values typed into it earlier are still there
            // when they are read below.
            broadcastConverter.ChartInstance.Selection.tabControlStudySel.TabPages[1].Controls.Add(broadcastConverter.ChartInstance.Selection.InputPanel);
            if (!success)
                return;
            // A static on FrmChartNew is reset to 0 before the new study's settings are applied.
            FrmChartNew.CurrSelectedStudy = 0;
            // This must run before the panel is read, because the values read below come from
            // whatever it leaves in InputPanel and StrategyUC. DefaultCategory from this call
            // becomes the StartDate argument of AddStudy.
            broadcastConverter.ChartInstance.SetSettingforStudies(StudyToAdd, tempDefaultCategory, out DefaultCategory);
            // Stores the study as its underlying integer, so an enum member with value 12 gives
            // StudyTag 12.
            broadcastConverter.StudyTag = (int)StudyToAdd;
            string[] temp;
            // Offset added to the leading number of any input written in "number|..." form. Plain
            // combo inputs use their SelectedIndex with no offset.
            int AddForSub = 4;
            // Starts as None and changes only if combo_INPUT17 has a selected item further down.
            broadcastConverter.ChartInstance.Selection.Val1 = chartTypes1.None;
            // The tab index of the checked sub-graph radio button. It decides the panel passed to
            // AddStudy and is checked against 2 for studies that need a sub-panel.
            broadcastConverter.ChartInstance.Selection.index = broadcastConverter.ChartInstance.Selection.InputPanel.groupBoxSubGraph.GetSelectedRadioButtonTabIndex();
            broadcastConverter.ChartInstance.Selection.Text1 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox1.Text;
            broadcastConverter.ChartInstance.Selection.Text2 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox2.Text;
            broadcastConverter.ChartInstance.Selection.Text3 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox3.Text;
            broadcastConverter.ChartInstance.Selection.Text4 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox4.Text;
            broadcastConverter.ChartInstance.Selection.Text5 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox5.Text;
            broadcastConverter.ChartInstance.Selection.Text6 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox6.Text; broadcastConverter.ChartInstance.Selection.Text7 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox7.Text; broadcastConverter.ChartInstance.Selection.Text8 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox8.Text; broadcastConverter.ChartInstance.Selection.Text9 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox9.Text; broadcastConverter.ChartInstance.Selection.Text10 = broadcastConverter.ChartInstance.Selection.InputPanel.textBox10.Text;
            // Each of the fourteen Input combos is decoded the same way. Text without '|' splits
            // into one piece, and the combo's SelectedIndex is stored, which is -1 when nothing is
            // selected.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input1.Text.Split('|');
            if (temp.Length > 1)
            {
                // With a '|' present the first piece must be an integer, or Convert.ToInt32 throws
                // FormatException. For "2|X", Input1 becomes 2 + 4 = 6.
                broadcastConverter.ChartInstance.Selection.Input1 = Convert.ToInt32(temp[0]) + AddForSub;
                // GetSignalType receives every piece of the split text, not only the type piece.
                broadcastConverter.ChartInstance.Selection.InputType1 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub1 = 0;
                // The sub-value comes from the third piece only when there are at least three
                // pieces and the last piece is neither "Cent" nor "Val". For "3|A|5|B", InputSub1
                // is 5. For "3|A|5|Cent" or "3|A" it stays 0.
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub1 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input1 = broadcastConverter.ChartInstance.Selection.InputPanel.Input1.SelectedIndex;

            // Same decoding as Input1, written to the Input2 fields.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input2.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input2 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType2 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub2 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub2 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input2 = broadcastConverter.ChartInstance.Selection.InputPanel.Input2.SelectedIndex;

            // Same decoding for Input3. The offset of 4 and the "Cent"/"Val" exclusions apply to
            // every input in this file.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input3.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input3 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType3 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub3 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub3 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input3 = broadcastConverter.ChartInstance.Selection.InputPanel.Input3.SelectedIndex;

            // Same decoding for Input4.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input4.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input4 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType4 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub4 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub4 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input4 = broadcastConverter.ChartInstance.Selection.InputPanel.Input4.SelectedIndex;

            // Same decoding for Input5.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input5.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input5 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType5 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub5 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub5 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input5 = broadcastConverter.ChartInstance.Selection.InputPanel.Input5.SelectedIndex;

            // Same decoding for Input6.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input6.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input6 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType6 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub6 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub6 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input6 = broadcastConverter.ChartInstance.Selection.InputPanel.Input6.SelectedIndex;

            // Same decoding for Input7.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input7.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input7 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType7 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub7 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub7 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input7 = broadcastConverter.ChartInstance.Selection.InputPanel.Input7.SelectedIndex;

            // Same decoding for Input8.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input8.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input8 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType8 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub8 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub8 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input8 = broadcastConverter.ChartInstance.Selection.InputPanel.Input8.SelectedIndex;

            // Same decoding for Input9.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input9.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input9 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType9 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub9 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub9 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input9 = broadcastConverter.ChartInstance.Selection.InputPanel.Input9.SelectedIndex;

            // Same decoding for Input10.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input10.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input10 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType10 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub10 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub10 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input10 = broadcastConverter.ChartInstance.Selection.InputPanel.Input10.SelectedIndex;

            // Same decoding for Input11.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input11.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input11 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType11 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub11 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub11 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input11 = broadcastConverter.ChartInstance.Selection.InputPanel.Input11.SelectedIndex;

            // Same decoding for Input12.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input12.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input12 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType12 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub12 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub12 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input12 = broadcastConverter.ChartInstance.Selection.InputPanel.Input12.SelectedIndex;

            // Same decoding for Input13.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input13.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input13 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType13 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub13 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub13 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input13 = broadcastConverter.ChartInstance.Selection.InputPanel.Input13.SelectedIndex;

            // Same decoding for Input14, the last of the pipe-aware inputs.
            temp = broadcastConverter.ChartInstance.Selection.InputPanel.Input14.Text.Split('|');
            if (temp.Length > 1)
            {
                broadcastConverter.ChartInstance.Selection.Input14 = Convert.ToInt32(temp[0]) + AddForSub;
                broadcastConverter.ChartInstance.Selection.InputType14 = broadcastConverter.ChartInstance.Selection.GetSignalType(temp);
                broadcastConverter.ChartInstance.Selection.InputSub14 = 0;
                if (temp.Length > 2 && Convert.ToString(temp[temp.Length - 1]) != "Cent" && Convert.ToString(temp[temp.Length - 1]) != "Val")
                {
                    broadcastConverter.ChartInstance.Selection.InputSub14 = Convert.ToInt32(temp[2]);
                }
            }
            else
                broadcastConverter.ChartInstance.Selection.Input14 = broadcastConverter.ChartInstance.Selection.InputPanel.Input14.SelectedIndex;

            // The strategy inputs skip the pipe decoding and store SelectedIndex directly, so a
            // combo with no selection gives -1.
            broadcastConverter.ChartInstance.Selection.InputS1 = broadcastConverter.ChartInstance.Selection.StrategyUC.Input1.SelectedIndex;
            broadcastConverter.ChartInstance.Selection.InputS2 = broadcastConverter.ChartInstance.Selection.StrategyUC.Input2.SelectedIndex;
            broadcastConverter.ChartInstance.Selection.InputS3 = broadcastConverter.ChartInstance.Selection.StrategyUC.Input3.SelectedIndex;
            broadcastConverter.ChartInstance.Selection.InputS4 = broadcastConverter.ChartInstance.Selection.StrategyUC.Input4.SelectedIndex;
            broadcastConverter.ChartInstance.Selection.InputS5 = broadcastConverter.ChartInstance.Selection.StrategyUC.Input5.SelectedIndex;
            broadcastConverter.ChartInstance.Selection.InputS6 = broadcastConverter.ChartInstance.Selection.StrategyUC.Input6.SelectedIndex;

            // The strategy colours are taken from the BackColor of the UpColor and DownColor
            // controls, not from a colour picker.
            broadcastConverter.ChartInstance.Selection.StrategyUC1UpColor = broadcastConverter.ChartInstance.Selection.StrategyUC.UpColor.BackColor;
            broadcastConverter.ChartInstance.Selection.StrategyUC1DownColor = broadcastConverter.ChartInstance.Selection.StrategyUC.DownColor.BackColor;

            // ToOADate counts days from 30 December 1899 with the time of day as a fraction. The
            // int cast drops that fraction, so 2 January 1900 at noon, which is 3.5, is stored as
            // 3.
            broadcastConverter.ChartInstance.Selection.FromDate = (int)broadcastConverter.ChartInstance.Selection.InputPanel.FromDate.Value.ToOADate();
            broadcastConverter.ChartInstance.Selection.Todate = (int)broadcastConverter.ChartInstance.Selection.InputPanel.ToDate.Value.ToOADate();
            // Convert.ToByte parses the selected item. It gives 0 when nothing is selected and
            // throws OverflowException for values above 255.
            broadcastConverter.SeriesWidth = Convert.ToByte(broadcastConverter.ChartInstance.Selection.InputPanel.cmbSeriesWidth.SelectedItem);
            // The picker's selection is changed here so that item 0 can be read as the foreground
            // colour. This moves the visible selection in colorPicker1.
            broadcastConverter.ChartInstance.Selection.InputPanel.colorPicker1.SelectedIndex = 0;
            Color ForeColorChose = broadcastConverter.ChartInstance.Selection.InputPanel.colorPicker1.SelectedItem.Color;
            Color BackColorChose = Color.White;
            // With only one colour item, the background stays White. Otherwise item 1 is used, and
            // the picker is left showing item 1.
            if (broadcastConverter.ChartInstance.Selection.InputPanel.colorPicker1.Items.Count > 1)
            {
                broadcastConverter.ChartInstance.Selection.InputPanel.colorPicker1.SelectedIndex = 1;
                BackColorChose = broadcastConverter.ChartInstance.Selection.InputPanel.colorPicker1.SelectedItem.Color;
            }
            success = true;
            // Val1 changes only when combo_INPUT17 has both items and a selection. If its text
            // does not parse, Val1 takes chartTypes1's zero value instead of staying None.
            if (broadcastConverter.ChartInstance.Selection.InputPanel.combo_INPUT17.SelectedIndex != -1 && broadcastConverter.ChartInstance.Selection.InputPanel.combo_INPUT17.Items.Count != 0)
            {
                chartTypes1 OpenVal;
                success = Enum.TryParse(broadcastConverter.ChartInstance.Selection.InputPanel.combo_INPUT17.SelectedItem.ToString(), out OpenVal);
                broadcastConverter.ChartInstance.Selection.Val1 = OpenVal;
            }
            // The category value is cast to byte, and with the default unchecked context only its
            // low 8 bits are kept. A category of 3 gives 3.
            byte StartDate = (byte)(int)DefaultCategory;
            // Uses Selection.tag, not the local tag or StudyToAdd parsed above. It lists the
            // studies that AddStudy is only given with a sub-panel index.
            if (broadcastConverter.ChartInstance.Selection.tag == TNewStudies.MACD ||
                broadcastConverter.ChartInstance.Selection.tag == TNewStudies.MACD_Histogram ||
                broadcastConverter.ChartInstance.Selection.tag == TNewStudies.Band_Percentage ||
                broadcastConverter.ChartInstance.Selection.tag == TNewStudies.Chande_Momentum_Oscillator ||
                broadcastConverter.ChartInstance.Selection.tag == TNewStudies.On_Balance_Volume ||
                broadcastConverter.ChartInstance.Selection.tag == TNewStudies.Awesome_Oscillator ||
                broadcastConverter.ChartInstance.Selection.tag == TNewStudies.Melnonex_Volume ||
                broadcastConverter.ChartInstance.Selection.tag == TNewStudies.Melnonex_HLV)
            {
                // An index below 2 means no sub-panel was chosen. The user is told, the index is
                // read again from the same radio group, and the study is not added.
                if (broadcastConverter.ChartInstance.Selection.index < 2)
                {
                    // By the time this early return happens, the Selection fields and the colour
                    // picker have already been overwritten. The button text stays unchanged and
                    // studyCombo keeps its selection.
                    MessageBox.Show("A subpanel is required to display this study.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    broadcastConverter.ChartInstance.Selection.index = broadcastConverter.ChartInstance.Selection.InputPanel.groupBoxSubGraph.GetSelectedRadioButtonTabIndex();
                    return;
                }
            }
            // Stored as the integer 1 or 0 instead of a bool.
            if (broadcastConverter.ChartInstance.Selection.InputPanel.chkIncludeFirstBar.Checked)
                broadcastConverter.ChartInstance.Selection.includeFirstBar = (int)1;
            else if (!broadcastConverter.ChartInstance.Selection.InputPanel.chkIncludeFirstBar.Checked)
                broadcastConverter.ChartInstance.Selection.includeFirstBar = (int)0;
            // The button is relabelled before AddStudy runs, so the label says "Remove" even if
            // the add fails.
            broadcastConverter.ChartInstance.Selection.buttonAddStudy.Text = "Remove";
            // Passes the study, panel index, both chosen colours, Val1 as a byte and the
            // category-based StartDate. All of these were gathered above in this method.
            broadcastConverter.ChartInstance.AddStudy(broadcastConverter.ChartInstance.Selection.tag, broadcastConverter.ChartInstance.Selection.index, ForeColorChose,
                           BackColorChose, (byte)broadcastConverter.ChartInstance.Selection.Val1, StartDate);
            // Setting -1 raises this handler again, and that call ends at the guard at the top.
            // The combo is then empty, ready for the next pick.
            studyCombo.SelectedIndex = -1;
            // Moves the keyboard focus to categoryBox after the study is added.
            categoryBox.Select();
        }
    }
}
