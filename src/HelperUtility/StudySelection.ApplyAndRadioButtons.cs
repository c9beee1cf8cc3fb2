/*
 * Reads a chosen study's settings from the input panel when Apply is clicked, turns them into
 * numeric fields and hands the study to chartForm.AddStudy, then resets the selection state. Each
 * input combo holds either a plain list entry, read by SelectedIndex, or pipe-separated text whose
 * first part is a study number and whose third part can name a sub-output. The Setting methods do
 * the reverse: they fill labels, combos, text boxes, the colour picker and the subgraph radio
 * button for one study layout. HideAllControls turns the panel back off so the next layout shows
 * only its own fields. Radio buttons in a group are found and keyed by TabIndex, not by their
 * position in Controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace HelperUtility
{
    partial class StudySelection : Form
    {
        /// <summary>
        /// Handles Apply. With no study chosen it only shows an error. Any exception inside the try
        /// is logged and the form stays open without a DialogResult, so fields already read keep
        /// their new values.
        /// </summary>
        private void OnApplyClick(object sender, EventArgs e)
        {
            if (tag == TNewStudies.None)
            {
                MessageBox.Show(Constants.NotChart, Constants.ProblemCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Added to the leading number of piped combo text. For "3|Close", Input1 becomes 3 + 4
            // = 7.
            int constant = 4;

            // Reset first so that, when combo_INPUT17 has nothing selected, the enum None is what
            // AddStudy receives as a byte.
            Val1 = chartTypes1.None;
            
            try
            {
                // When CalledFromStrategy is true, no inputs are read and AddStudy is not called;
                // only the reset after this block runs.
                if (CalledFromStrategy == false)
                {
                    // This is the TabIndex of the checked subgraph button, or -1. It is stored
                    // before the name check below, so it changes even when that check returns
                    // early.
                    index = GetSelectedRadioButtonText(InputPanel.groupBoxSubGraph);
                    // An empty study name leaves the dialog open. The inputs are not read and no
                    // study is added.
                    if (LblStudyName.Text == "")
                        return;
                    Text1 = InputPanel.textBox1.Text;
                    Text2 = InputPanel.textBox2.Text;
                    Text3 = InputPanel.textBox3.Text;
                    Text4 = InputPanel.textBox4.Text;
                    Text5 = InputPanel.textBox5.Text;
                    Text6 = InputPanel.textBox6.Text;
                    Text7 = InputPanel.textBox7.Text;
                    Text8 = InputPanel.textBox8.Text;
                    Text9 = InputPanel.textBox9.Text;
                    Text10 = InputPanel.textBox10.Text;
                    // Text with a pipe gives a study number plus 4, a signal type from
                    // GetSignalType and a sub-output from the third part. The sub-output is read
                    // only when the last part is neither plotHistogram nor plotLine. For "2|A|3",
                    // Input1 = 6 and InputSub1 = 3. A non-numeric first or third part makes
                    // Convert.ToInt32 throw, and the catch skips every later input. Text without a
                    // pipe stores SelectedIndex, which is -1 with no selection, and leaves
                    // InputType1 and InputSub1 as they were.
                    String[] Parts1 = InputPanel.Input1.Text.Split('|');

                    if (Parts1.Length > 1)
                    {
                        Input1 = Convert.ToInt32(Parts1[0]) + constant;
                        InputType1 = GetSignalType(Parts1);
                        InputSub1 = 0;
                        if (Parts1.Length > 2)
                            if (Convert.ToString(Parts1[Parts1.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts1[Parts1.Length - 1]) != Constants.plotLine)
                                InputSub1 = Convert.ToInt32(Parts1[2]);
                    }
                    else
                    {
                        Input1 = InputPanel.Input1.SelectedIndex;
                    }

                    // Inputs 2 to 14 repeat the same parsing, each into its own Input, InputType
                    // and InputSub fields.
                    String[] Parts2 = InputPanel.Input2.Text.Split('|');

                    if (Parts2.Length > 1)
                    {
                        Input2 = Convert.ToInt32(Parts2[0]) + constant;
                        InputType2 = GetSignalType(Parts2);
                        InputSub2 = 0;
                        if (Parts2.Length > 2)
                            if (Convert.ToString(Parts2[Parts2.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts2[Parts2.Length - 1]) != Constants.plotLine)
                                InputSub2 = Convert.ToInt32(Parts2[2]);
                    }
                    else
                    {
                        Input2 = InputPanel.Input2.SelectedIndex;
                    }

                    String[] Parts3 = InputPanel.Input3.Text.Split('|');

                    if (Parts3.Length > 1)
                    {
                        Input3 = Convert.ToInt32(Parts3[0]) + constant;
                        InputType3 = GetSignalType(Parts3);
                        InputSub3 = 0;
                        if (Parts3.Length > 2 && Convert.ToString(Parts3[Parts3.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts3[Parts3.Length - 1]) != Constants.plotLine)
                            InputSub3 = Convert.ToInt32(Parts3[2]);
                    }
                    else
                    {
                        Input3 = InputPanel.Input3.SelectedIndex;
                    }

                    String[] Parts4 = InputPanel.Input4.Text.Split('|');

                    if (Parts4.Length > 1)
                    {
                        Input4 = Convert.ToInt32(Parts4[0]) + constant;
                        InputType4 = GetSignalType(Parts4);
                        InputSub4 = 0;
                        if (Parts4.Length > 2 && Convert.ToString(Parts4[Parts4.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts4[Parts4.Length - 1]) != Constants.plotLine)
                            InputSub4 = Convert.ToInt32(Parts4[2]);
                    }
                    else
                    {
                        Input4 = InputPanel.Input4.SelectedIndex;
                    }

                    String[] Parts5 = InputPanel.Input5.Text.Split('|');

                    if (Parts5.Length > 1)
                    {
                        Input5 = Convert.ToInt32(Parts5[0]) + constant;
                        InputType5 = GetSignalType(Parts5);
                        InputSub5 = 0;
                        if (Parts5.Length > 2 && Convert.ToString(Parts5[Parts5.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts5[Parts5.Length - 1]) != Constants.plotLine)
                                InputSub5 = Convert.ToInt32(Parts5[2]);
                    }
                    else
                    {
                        Input5 = InputPanel.Input5.SelectedIndex;
                    }

                    String[] Parts6 = InputPanel.Input6.Text.Split('|');

                    if (Parts6.Length > 1)
                    {
                        Input6 = Convert.ToInt32(Parts6[0]) + constant;
                        InputType6 = GetSignalType(Parts6);
                        InputSub6 = 0;
                        if (Parts6.Length > 2 && Convert.ToString(Parts6[Parts6.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts6[Parts6.Length - 1]) != Constants.plotLine)
                                InputSub6 = Convert.ToInt32(Parts6[2]);
                    }
                    else
                    {
                        Input6 = InputPanel.Input6.SelectedIndex;
                    }

                    String[] Parts7 = InputPanel.Input7.Text.Split('|');

                    if (Parts7.Length > 1)
                    {
                        Input7 = Convert.ToInt32(Parts7[0]) + constant;
                        InputType7 = GetSignalType(Parts7);
                        InputSub7 = 0;
                        if (Parts7.Length > 2 && Convert.ToString(Parts7[Parts7.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts7[Parts7.Length - 1]) != Constants.plotLine)
                                InputSub7 = Convert.ToInt32(Parts7[2]);
                    }
                    else
                    {
                        Input7 = InputPanel.Input7.SelectedIndex;
                    }

                    String[] Parts8 = InputPanel.Input8.Text.Split('|');

                    if (Parts8.Length > 1)
                    {
                        Input8 = Convert.ToInt32(Parts8[0]) + constant;
                        InputType8 = GetSignalType(Parts8);
                        InputSub8 = 0;
                        if (Parts8.Length > 2 && Convert.ToString(Parts8[Parts8.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts8[Parts8.Length - 1]) != Constants.plotLine)
                                InputSub8 = Convert.ToInt32(Parts8[2]);
                    }
                    else
                    {
                        Input8 = InputPanel.Input8.SelectedIndex;
                    }

                    String[] Parts9 = InputPanel.Input9.Text.Split('|');

                    if (Parts9.Length > 1)
                    {
                        Input9 = Convert.ToInt32(Parts9[0]) + constant;
                        InputType9 = GetSignalType(Parts9);
                        InputSub9 = 0;
                        if (Parts9.Length > 2 && Convert.ToString(Parts9[Parts9.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts9[Parts9.Length - 1]) != Constants.plotLine)
                                InputSub9 = Convert.ToInt32(Parts9[2]);
                    }
                    else
                    {
                        Input9 = InputPanel.Input9.SelectedIndex;
                    }

                    String[] Parts10 = InputPanel.Input10.Text.Split('|');

                    if (Parts10.Length > 1)
                    {
                        Input10 = Convert.ToInt32(Parts10[0]) + constant;
                        InputType10 = GetSignalType(Parts10);
                        InputSub10 = 0;
                        if (Parts10.Length > 2 && Convert.ToString(Parts10[Parts10.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts10[Parts10.Length - 1]) != Constants.plotLine)
                                InputSub10 = Convert.ToInt32(Parts10[2]);
                    }
                    else
                    {
                        Input10 = InputPanel.Input10.SelectedIndex;
                    }

                    String[] Parts11 = InputPanel.Input11.Text.Split('|');

                    if (Parts11.Length > 1)
                    {
                        Input11 = Convert.ToInt32(Parts11[0]) + constant;
                        InputType11 = GetSignalType(Parts11);
                        InputSub11 = 0;
                        if (Parts11.Length > 2 && Convert.ToString(Parts11[Parts11.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts11[Parts11.Length - 1]) != Constants.plotLine)
                                InputSub11 = Convert.ToInt32(Parts11[2]);
                    }
                    else
                    {
                        Input11 = InputPanel.Input11.SelectedIndex;
                    }

                    String[] Parts12 = InputPanel.Input12.Text.Split('|');

                    if (Parts12.Length > 1)
                    {
                        Input12 = Convert.ToInt32(Parts12[0]) + constant;
                        InputType12 = GetSignalType(Parts12);
                        InputSub12 = 0;
                        if (Parts12.Length > 2 && Convert.ToString(Parts12[Parts12.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts12[Parts12.Length - 1]) != Constants.plotLine)
                                InputSub12 = Convert.ToInt32(Parts12[2]);
                    }
                    else
                    {
                        Input12 = InputPanel.Input12.SelectedIndex;
                    }

                    String[] Parts13 = InputPanel.Input13.Text.Split('|');

                    if (Parts13.Length > 1)
                    {
                        Input13 = Convert.ToInt32(Parts13[0]) + constant;
                        InputType13 = GetSignalType(Parts13);
                        InputSub13 = 0;
                        if (Parts13.Length > 2 && Convert.ToString(Parts13[Parts13.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts13[Parts13.Length - 1]) != Constants.plotLine)
                                InputSub13 = Convert.ToInt32(Parts13[2]);
                    }
                    else
                    {
                        Input13 = InputPanel.Input13.SelectedIndex;
                    }

                    String[] Parts14 = InputPanel.Input14.Text.Split('|');

                    if (Parts14.Length > 1)
                    {
                        Input14 = Convert.ToInt32(Parts14[0]) + constant;
                        InputType14 = GetSignalType(Parts14);
                        InputSub14 = 0;
                        if (Parts14.Length > 2 && Convert.ToString(Parts14[Parts14.Length - 1]) != Constants.plotHistogram && Convert.ToString(Parts14[Parts14.Length - 1]) != Constants.plotLine)
                                InputSub14 = Convert.ToInt32(Parts14[2]);
                    }
                    else
                    {
                        Input14 = InputPanel.Input14.SelectedIndex;
                    }

                    // The strategy panel's combos are read only as plain indexes, with no pipe
                    // parsing.
                    InputS1 = StrategyUC.Input1.SelectedIndex;
                    InputS2 = StrategyUC.Input2.SelectedIndex;
                    InputS3 = StrategyUC.Input3.SelectedIndex;
                    InputS4 = StrategyUC.Input4.SelectedIndex;
                    InputS5 = StrategyUC.Input5.SelectedIndex;
                    InputS6 = StrategyUC.Input6.SelectedIndex;

                    StrategyUC1UpColor = StrategyUC.UpColor.BackColor;
                    StrategyUC1DownColor = StrategyUC.DownColor.BackColor;
                    // ToOADate gives a day count with the time as a fraction, and the int cast
                    // drops that fraction: 45000.75 becomes 45000.
                    FromDate = (int)(InputPanel.FromDate.Value.ToOADate());
                    Todate = (int)(InputPanel.ToDate.Value.ToOADate());
                    // This is written to the chart before the subgraph check below, so it remains
                    // set even when that check returns without adding the study.
                    chartForm.bcObj.SeriesWidth = Convert.ToByte(InputPanel.cmbSeriesWidth.SelectedItem);
                    // The picker's selection is moved to read the up colour and then the down
                    // colour, and it is left on the last item read. With a single item the down
                    // colour stays White. With no items, setting index 0 throws and the catch logs
                    // it.
                    InputPanel.colorPicker1.SelectedIndex = 0;

                    Color colorUpSMA = InputPanel.colorPicker1.SelectedItem.Color;
                    Color colorDownSMA = Color.White;

                    if (InputPanel.colorPicker1.Items.Count > 1)
                    {
                        InputPanel.colorPicker1.SelectedIndex = 1;
                        colorDownSMA = InputPanel.colorPicker1.SelectedItem.Color;
                    }

                    if (InputPanel.combo_INPUT17.SelectedIndex != -1 && InputPanel.combo_INPUT17.Items.Count > 0)
                    {
                        // The TryParse result is not checked. On failure, Val1 becomes the enum's
                        // zero value.
                        Enum.TryParse(InputPanel.combo_INPUT17.SelectedItem.ToString(), out Val1);
                    }

                    byte catagory = (byte)Catagory;

                    // These studies need a subgraph index of at least 2. A lower value, including
                    // -1 when nothing is checked, shows a message and moves index to the last
                    // button with empty text. It then returns with the dialog still open and
                    // nothing added.
                    if (tag == TNewStudies.MACD || tag == TNewStudies.MACD_Histogram || tag == TNewStudies.Band_Percentage || tag == TNewStudies.Chande_Momentum_Oscillator || tag == TNewStudies.On_Balance_Volume || tag == TNewStudies.Awesome_Oscillator || tag == TNewStudies.Melnonex_Volume || tag == TNewStudies.Melnonex_HLV)
                    {
                        if (index < 2)
                        {
                            MessageBox.Show(Constants.volumeIndicaterError, Constants.volumeIndicaterHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            index = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                            return;
                        }
                    }
                    // Stored as 1 or 0 rather than a bool.
                    if (InputPanel.chkIncludeFirstBar.Checked)
                    {
                        includeFirstBar = 1;
                    }
                    else if (InputPanel.chkIncludeFirstBar.Checked == false)
                        includeFirstBar = 0;

                    // The up and down colours come from picker items 0 and 1, which the Setting
                    // methods insert in that order.
                    chartForm.AddStudy(tag, index, colorUpSMA, colorDownSMA, (byte)Val1, catagory);
                }
                // Reached on both the strategy path and the normal path. It clears the panel so
                // the next study's Setting call starts from hidden controls.
                HideAllControls();
                // The result ends the dialog and hides it.
                DialogResult = DialogResult.OK;
                // Clearing tag makes a later Apply without a new choice stop at the None check.
                // Clearing the search text resets the search for the next opening.
                LocalTag = "";
                input = ' ';
                tag = TNewStudies.None;
                categories_comboBox.Select();
                SearchTextBox.Text = "";
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Maps a flat combo index back to a study number and an output number. Studies are scanned
        /// from 2 upward, and each study's outputs are scanned until MakeStudyDescSub returns
        /// empty. The first pair where i + j equals Index - 4 wins, giving Input1 = i + 4 and
        /// InputS1 = j. For Index 9, the target is 5; if study 2 has only output 0, study 3 matches
        /// at j = 2, giving Input1 = 7 and InputS1 = 2.
        /// </summary>
        internal void MakeInput(int Index, out int Input1, out int InputS1)
        {
            Input1 = 0;
            InputS1 = 0;
            int tempInput1;
            bool done = false;

            for (int i = 2; i < chartForm.Studies.Length; i++)
            {
                tempInput1 = Index - 4;
                // This value is overwritten when a match is found. With no match it remains Index
                // - 8 and InputS1 remains 0. If Studies has two or fewer entries, the loop never
                // runs and Input1 stays 0.
                Input1 = tempInput1 - 4;

                for (int j = 0; j < chartForm.StudyArrRec[i].EndPos; j++)
                {
                    if (MakeStudyDescSub(i, j, "") == "")
                        break;
                    if (tempInput1 == i + j)
                    {
                        Input1 = (tempInput1 - j) + 4;
                        InputS1 = j;
                        done = true;
                        break;
                    }
                }
                if (done)
                    break;
            }
        }

        /// <summary>
        /// The Setting methods only turn controls on, so any control not hidden here would stay
        /// visible from the previous study's layout. It also empties combo_INPUT17, clears both
        /// password fields and makes textBox3 editable again.
        /// </summary>
        internal void HideAllControls()
        {
            InputPanel.combo_INPUT17.Items.Clear();

            InputPanel.label1.Visible = false;
            InputPanel.label2.Visible = false;
            InputPanel.label3.Visible = false;
            InputPanel.label4.Visible = false;
            InputPanel.label5.Visible = false;
            InputPanel.label6.Visible = false;
            InputPanel.label7.Visible = false;
            InputPanel.label8.Visible = false;
            InputPanel.label9.Visible = false;
            InputPanel.label10.Visible = false;
            InputPanel.textBox1.Visible = false;
            InputPanel.textBox2.Visible = false;
            InputPanel.textBox3.Visible = false;
            InputPanel.textBox4.Visible = false;
            InputPanel.textBox5.Visible = false;
            InputPanel.textBox6.Visible = false;
            InputPanel.textBox8.Visible = false;
            InputPanel.textBox7.Visible = false;
            InputPanel.textBox9.Visible = false;
            InputPanel.textBox10.Visible = false;
            InputPanel.groupBoxLimits.Visible = false;
            InputPanel.groupBox3.Visible = false;
            // The limit boxes show with their group again; a layout without limits hides them.
            InputPanel.textBoxOB.Visible = true;
            InputPanel.textBoxOS.Visible = true;

            InputPanel.Input1.Visible = false;
            InputPanel.Input2.Visible = false;
            InputPanel.Input3.Visible = false;
            InputPanel.Input4.Visible = false;
            InputPanel.Input5.Visible = false;
            InputPanel.Input6.Visible = false;
            InputPanel.Input7.Visible = false;
            InputPanel.Input8.Visible = false;
            InputPanel.Input9.Visible = false;
            InputPanel.Input10.Visible = false;
            InputPanel.Input11.Visible = false;
            InputPanel.Input12.Visible = false;
            InputPanel.Input13.Visible = false;
            InputPanel.Input14.Visible = false;
            InputPanel.Input15.Visible = false;
            InputPanel.Input16.Visible = false;
            InputPanel.FromDate.Visible = false;
            // The from-date picker goes back to a calendar drop-down with a day/month/year custom
            // format, whatever a previous layout set.
            InputPanel.FromDate.ShowUpDown = false;
            InputPanel.FromDate.CustomFormat = "dd/MM/yyyy";
            InputPanel.FromDate.Format = DateTimePickerFormat.Custom;
            InputPanel.ToDate.Visible = false;
            InputPanel.txtCodeName.Text = "";
            InputPanel.txtPassword.Text = "";
            InputPanel.txtPassword.Visible = false;
            InputPanel.lblpassword.Visible = false;
            // Sets the series width combo by position. This throws if Study_Thickness - 1 is
            // outside the combo's items.
            InputPanel.cmbSeriesWidth.SelectedIndex = Constants.Study_Thickness - 1;
            StrategyProUC1.txtCodeName.Text = "";
            StrategyProUC1.txtPassword.Text = "";
            StrategyProUC1.txtPassword.Visible = false;
            StrategyProUC1.lblpassword.Visible = false;
            InputPanel.chkIncludeFirstBar.Visible = false;
            InputPanel.textBox3.ReadOnly = false;

        }

        /// <summary>
        /// A non-modal form is never closed here: the close is cancelled and the form hidden. In
        /// both cases tag is cleared, so a later Apply without a new choice shows the error.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Shown as a dialog, the form is hidden and kept when it closes, and the close ends
            // the dialog (a hide does not, under Mono).
            e.Cancel = !Modal;
            tag = TNewStudies.None;
            if (e.Cancel)
                Hide();
        }

        /// <summary>
        /// Only tag is cleared; the panel's controls keep their contents and visibility until the
        /// next HideAllControls.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            tag = TNewStudies.None;
            Hide();
        }

        /// <summary>
        /// Buttons are ordered by TabIndex. The first one is numbered NoneSelectedIndex, and
        /// each later one adds 1. Only the button whose number equals index is checked. An index
        /// outside that range unchecks them all. Two buttons with the same TabIndex make Add throw.
        /// </summary>
        public static void SetRadioButtonByIndex(Control parent, int index)
        {
            int i = NoneSelectedIndex;
            SortedDictionary<int, RadioButton> group = new SortedDictionary<int, RadioButton>();
            foreach (Control control in parent.Controls)
            {
                var radio = control as RadioButton;
                if (radio != null)
                    group.Add(radio.TabIndex, radio);
            }

            // Keys come back in ascending TabIndex order, so the button count, not the TabIndex
            // values, decides the numbering. With NoneSelectedIndex n, the third button is checked
            // when index is n + 2.
            foreach (var key in group.Keys)
            {
                group[key].Checked = (i == index);
                i++;
            }
        }

        /// <summary>
        /// Returns the TabIndex of the checked button, not its text. If no button is checked,
        /// SingleOrDefault gives null and reading TabIndex throws. If more than one is checked,
        /// SingleOrDefault throws. Both cases return -1 without logging.
        /// </summary>
        public static int GetSelectedRadioButtonText(GroupBox grb)
        {
            int selIndex;
            try
            {
                selIndex = grb.Controls.OfType<RadioButton>().SingleOrDefault(r => r.Checked).TabIndex;
            }
            catch (Exception)
            {
                selIndex = -1;
            }
            return selIndex;
        }

        /// <summary>
        /// Returns the TabIndex of the last button with empty text, in Controls order. When no
        /// button has empty text, Last throws, the exception is logged and the result is -1.
        /// </summary>
        public static int UnassignedRadioButton(Control parent)
        {
            int selIndex;
            try
            {
                selIndex = parent.Controls.OfType<RadioButton>().Last(r => r.Text == "").TabIndex;
            }
            catch (Exception ex)
            {
                ex.Log();
                selIndex =  -1;
            }
            return selIndex;

        }

        /// <summary>
        /// Here index is a TabIndex key. An unknown
        /// key throws KeyNotFoundException. A button that already has text gets the new name
        /// appended after Constants.ArrowSeperator.
        /// </summary>
        public static void SetRadioButtonText(Control parent, string ToAdd, int index)
        {
            // The group is rebuilt from the current controls on every call, so buttons added or
            // renumbered since the last call are included.
            SortedDictionary<int, RadioButton> group = new SortedDictionary<int, RadioButton>();
            foreach (Control control in parent.Controls)
            {
                var radio = control as RadioButton;
                if (radio != null)
                    group.Add(radio.TabIndex, radio);
            }
            if (group[index].Text != "")
                group[index].Text = group[index].Text + Constants.ArrowSeperator + ToAdd;
            else
                group[index].Text = ToAdd;
        }
        /// <summary>
        /// Empties the text of the button whose TabIndex equals index. An unknown key throws
        /// KeyNotFoundException, and a repeated TabIndex makes Add throw.
        /// </summary>
        public static void SetRadioButtontoNull(Control parent, int index)
        {
            SortedDictionary<int, RadioButton> group = new SortedDictionary<int, RadioButton>();
            foreach (Control control in parent.Controls)
            {
                var radio = control as RadioButton;
                if (radio != null)
                    group.Add(radio.TabIndex, radio);
            }

            group[index].Text = "";


        }

        /// <summary>
        /// A click on the header row has RowIndex -1 and is ignored. Any other cell switches to the
        /// second tab.
        /// </summary>
        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            tabControlStudySel.SelectTab(1);
        }

        /// <summary>
        /// Lays out a single moving-average study: a source combo and a type combo, with period and
        /// shift in text boxes 3 and 4. The source selection adds the current InputSub1 field,
        /// which holds whatever the last Apply left there. With Input1 = 3 and InputSub1 = 2, the
        /// combo selects item 5.
        /// </summary>
        internal void SettingForSMA(string Label1, int Input1, int Type, string Period, string l4, string ShiftBy, byte OType, byte OSelect, int SGno, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 7, i);
            InputPanel.label1.Text = Label1;
            InputPanel.label2.Text = "Type";
            InputPanel.label3.Text = "Period";
            InputPanel.label4.Text = l4;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input1.SelectedIndex = Input1 + InputSub1;
            InputPanel.Input2.SelectedIndex = Type;
            InputPanel.textBox3.Text = Period;
            InputPanel.textBox4.Text = ShiftBy;
            // The picker is rebuilt with Up at position 0 and Down at position 1, which is the
            // order OnApplyClick reads back.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);

            // SGno is matched against button numbers starting at NoneSelectedIndex, as
            // SetRadioButtonByIndex counts them.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGno);
        }

        /// <summary>
        /// Lays out two averages. Type 1 goes in Input2 with its period in textBox3, and type 2 in
        /// Input4 with its period in textBox5. OnApplyClick reads these back as slots 2, 3, 4 and
        /// 5. Unlike SettingForSMA, the source index is used as given, without InputSub1.
        /// </summary>
        internal void SettingForTwoAverages(string InputText, int Input1, int Type1, string Period1, int Type2, string Period2, int SGno, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 7, i);
            ADDComboBoxValues(InputPanel.Input4, 7, i);
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Text = "Type1";
            InputPanel.label3.Text = "Period1";
            InputPanel.label4.Text = "Type2";
            InputPanel.label5.Text = "Period2";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox3.Text = Period1;
            InputPanel.textBox5.Text = Period2;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = Input1;
            InputPanel.Input2.SelectedIndex = Type1;
            InputPanel.Input4.SelectedIndex = Type2;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGno);
        }

        /// <summary>
        /// Each parameter pair (l2,l2v) to (l5,l5v) goes to label1/textBox1 through
        /// label4/textBox4, one position lower than its name. No combo is shown, and colorPicker1
        /// is not touched here.
        /// </summary>
        internal void SettingForIchimoko(string l2, string l2v, string l3, string l3v, string l4, string l4v, string l5, string l5v, int SGno, int i)
        {
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label1.Text = l2;
            InputPanel.label2.Text = l3;
            InputPanel.label3.Text = l4;
            InputPanel.label4.Text = l5;
            InputPanel.textBox1.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox1.Text = l2v;
            InputPanel.textBox2.Text = l3v;
            InputPanel.textBox3.Text = l4v;
            InputPanel.textBox4.Text = l5v;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGno);
        }
    }
}
