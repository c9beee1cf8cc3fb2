/*
 * Fills one shared input panel with the controls a chart study needs, with one method per study
 * layout. Most methods follow the same order: load the combo box lists they use through
 * ADDComboBoxValues, set and show each row's label and control, rebuild colorPicker1 with the up
 * and down colors, and finish with SetRadioButtonByIndex on groupBoxSubGraph. Several also pass an
 * output type and selection to AddOutPutToInputTypeGrid. Rows go by position: row n pairs labelN
 * with either InputN or textBoxN, so each label's text describes the control with the same number.
 * Every Visible assignment here sets true, so no method hides a control left visible by an earlier
 * layout.
 */
using System;
using System.Windows.Forms;
using System.Resources;


namespace HelperUtility
{
    partial class StudySelection:Form
    {
        /// <summary>
        /// Lays out four rows: label1 with the Input1 combo, "Average Type" with the Input2 combo,
        /// then Average Period and Std Deviation as text in textBox3 and textBox4. Input1 and
        /// AvgPeriodType are list positions applied directly as SelectedIndex. A ComboBox accepts
        /// only -1 or a value below its item count, so AvgPeriodType 2 needs at least three items
        /// in Input2. The parameter i is only forwarded to ADDComboBoxValues.
        /// </summary>
        internal void SettingForBandBoll(string InputText, int Input1, int AvgPeriodType,string AvgPeriod,string StdDeviation,byte OType,byte OSelect,int SGNo,System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i)
        {
            //Add values in both comboboxes.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            // Input2 is loaded with list selector 7 while Input1 uses 0, so the two combos get
            // different lists. Both loads come before the SelectedIndex assignments below, which
            // can only select an item already in a list.
            ADDComboBoxValues(InputPanel.Input2, 7,i);

            //Set the labels and its values
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Text = "Average Type";
            InputPanel.label3.Text = "Average Period";
            InputPanel.label4.Text = "Std Deviation";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox3.Text = AvgPeriod;
            InputPanel.textBox4.Text = StdDeviation;
            //Set the ComboBoxes values.
            InputPanel.Input1.Visible = true;
            // A value of -1 leaves Input1 with no selection. Any value at or above the loaded item
            // count throws ArgumentOutOfRangeException.
            InputPanel.Input1.SelectedIndex = Input1;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = AvgPeriodType;
            // Clearing first puts the two inserts at fixed positions: UpColor at 0 and DownColor
            // at 1, both captioned "Path". Without the clear, entries from an earlier layout would
            // be pushed down behind them.
            InputPanel.colorPicker1.Items.Clear();

            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            // Selecting position 0 makes the up color the current entry in the picker.
            InputPanel.colorPicker1.SelectedIndex = 0;
            //Add the Out put method to the datagrid.
            AddOutPutToInputTypeGrid(OType, OSelect);
            
            //Based on "ExtraSubGraph" setting the corresponding radio button.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Two-row layout: label1 with the Input1 combo, and label2, captioned from the Text
        /// parameter, with R shown in textBox2. This method adds nothing to the output grid.
        /// </summary>
        internal void SettingForPcntBand(string InputText,int Inpu1, string R, int SGNo,string Text,System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i)
        {
            //Add values in combobox.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            //Set the labels and its values.
            InputPanel.label1.Visible = true;
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Visible = true;
            InputPanel.label2.Text = Text;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = Inpu1;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox2.Text = R;
            InputPanel.colorPicker1.Items.Clear();
            //Set the color picker.
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            //Based on "ExtraSubGraph" setting the corresponding radio button.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Three rows: the Input1 combo, then two text rows with caller-supplied captions. The
        /// label1 and label2 parameters caption the second and third label controls, so Period goes
        /// under label2 in textBox2 and Multiplier under label3 in textBox3. No output-grid entry
        /// is added.
        /// </summary>
        internal void SettingForLinearRegression(string InputText, int Input1,string label1,string Period, string label2, string Multiplier, int SGNo,System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i)
        {
            //Add values in combobox.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            //Set the label values of the Controls and make it visible.
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Text = label1;
            InputPanel.label3.Text = label2;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox2.Text = Period;
            InputPanel.textBox3.Text = Multiplier;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = Input1;
            InputPanel.colorPicker1.Items.Clear();
            //Set the Color picker.
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            //Based on "ExtraSubGraph" setting the corresponding radio button.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Seven rows: four combo rows (Input1 to Input4) followed by three text rows (textBox5 to
        /// textBox7). Each lN is a caption and lNv its value: a list index for rows 1 to 4 and text
        /// for rows 5 to 7. Input4 is loaded with list selector 7, while the first three combos
        /// share selector 0. No output-grid entry is added.
        /// </summary>
        internal void SettingForKeltnerChnl(string l1, int l1v, string l2,int l2v,string l3,int l3v,
            string l4, int l4v, string l5,string l5v, string l6, string l6v, string l7, string l7v, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i)
        {
            //Add values in the comboboxes.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 0,i);
            ADDComboBoxValues(InputPanel.Input4, 7,i);

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label7.Visible = true;

            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.label5.Text = l5;
            InputPanel.label6.Text = l6;
            InputPanel.label7.Text = l7;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.Input4.Visible = true;
            InputPanel.Input4.SelectedIndex = l4v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox6.Text = l6v;
            InputPanel.textBox7.Text = l7v;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox6.Visible = true;
            InputPanel.textBox7.Visible = true;
            // The color picker is rebuilt the same way as in every other method here: cleared,
            // then up color at 0 and down color at 1.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Three rows with fixed captions: High Price and Low Price as two combos loaded from the
        /// same list selector, and Bars as text in textBox3. Index1 and Index2 are applied directly
        /// as SelectedIndex. Outputtype and OutputSelect reach AddOutPutToInputTypeGrid after the
        /// color picker is rebuilt.
        /// </summary>
        internal void SettingForHLBand(int Index1, int Index2, string Bars, byte Outputtype, byte OutputSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i)
        {
            //Add values in both comboboxes.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);

            InputPanel.label1.Text = "High Price";
            InputPanel.label2.Text = "Low Price";
            InputPanel.label3.Text = "Bars";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input1.SelectedIndex = Index1;
            InputPanel.Input2.SelectedIndex = Index2;
            InputPanel.textBox3.Text = Bars;
            InputPanel.colorPicker1.Items.Clear();

            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            //Add the Out put method to the datagrid.
            AddOutPutToInputTypeGrid(Outputtype, OutputSelect);

            //Based on "ExtraSubGraph" setting the corresponding radio button.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Builds the same four-row layout, with the same fixed captions, as SettingForBandBoll:
        /// price combo, average-type combo from list selector 7, Average Period in textBox3 and Std
        /// Deviation in textBox4. It then adds the output grid entry and selects the sub-graph
        /// button.
        /// </summary>
        internal void SettingForBandPcnt(string InputText,int Input1,int AvgPeriodType,string AvgPeriod, string StdDeviation,byte OType,byte OSelect, int SGNo,System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i)
        {
            //Add values in both comboboxes.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 7,i);
            //Set the Label text and  visible to true.
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Text = "Average Type";
            InputPanel.label3.Text = "Average Period";
            InputPanel.label4.Text = "Std Deviation";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox3.Text = AvgPeriod;
            InputPanel.textBox4.Text = StdDeviation;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = Input1;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = AvgPeriodType;
            InputPanel.colorPicker1.Items.Clear();
            //Set the color values.
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            // The output grid entry is added after the color picker is rebuilt and before the
            // sub-graph button is chosen, in the same order as the other methods that take OType
            // and OSelect.
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Five rows: Input1 and Input2 combos, Average Period in textBox3, then two text rows with
        /// caller captions: l1 over StdDeviation in textBox4 and l2 over Shift in textBox5. Unlike
        /// most methods here, the combo selections do not use I1V and AvgPeriodType directly. Each
        /// is passed to FindMatchingIndex with the matching SubInputRec input of StudySettings, and
        /// its result becomes the SelectedIndex. StudySettings is default(TStudyDefinitionRecord)
        /// when the caller omits it.
        /// </summary>
        internal void SettingForATRBand(string I1,int I1V,int AvgPeriodType,string AvgPeriod,string l1,string StdDeviation,string l2,string Shift,int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i, TStudyDefinitionRecord StudySettings = default)
        {
            //Fill comboboxes.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 7, i);
            //Set the label values to its controls.
            InputPanel.label1.Text = I1;
            InputPanel.label2.Text = "Average Type"; ;
            InputPanel.label3.Text = "Average Period";
            InputPanel.label4.Text = l1;
            InputPanel.label5.Text = l2;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;


            // Both lookups run after ADDComboBoxValues has loaded the lists, and each receives the
            // combo whose selection it decides, along with the caller's value and the stored
            // sub-input.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(I1V,StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(AvgPeriodType, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.textBox3.Text = AvgPeriod;
            InputPanel.textBox4.Text = StdDeviation;
            InputPanel.textBox5.Text = Shift;


            InputPanel.colorPicker1.Items.Clear();
            //Set the color picker.
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Three rows: the Input1 combo, Bars as text in textBox2, and an Input3 combo loaded with
        /// list selector 2. Input2 is neither loaded nor shown, so row two uses its text box.
        /// ToString is called on Bars, so Bars must not be null; for a string it returns the same
        /// text.
        /// </summary>
        internal void SettingforDoubleExpMovAvg(string l1,int l1v,string l2,string Bars,string l3,int l3v,byte OType,byte OSelect,int SGNo,System.Drawing.Color UpColor,System.Drawing.Color DownColor,int i)
        {
            //Add values in combobox.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 2,i);
            //Set the label of the controls and set it visible to true.
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox2.Text = Bars.ToString();
            InputPanel.colorPicker1.Items.Clear();
            //Set the values for the color picker.
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            //Add the Out put method to the datagrid.
            AddOutPutToInputTypeGrid(OType, OSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Same layout and steps as SettingforDoubleExpMovAvg: price combo, Bars text in textBox2,
        /// Input3 combo from list selector 2, output grid entry, then the sub-graph radio button.
        /// </summary>
        internal void SettingforAvgTri(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i)
        {
            //Add values in combobox.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 2, i);
            //Set the label of the controls and set it visible to true.
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox2.Text = Bars.ToString();
            InputPanel.colorPicker1.Items.Clear();
            //Set the values for the color picker.
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            //Add the Out put method to the datagrid.
            AddOutPutToInputTypeGrid(OType, OSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Same two-row layout as SettingForPcntBand: the Input1 combo and a textBox2 holding R,
        /// captioned by Text. No output-grid entry is added.
        /// </summary>
        internal void SettingForAvgChandeVidya(string InputText,int Inpu1, string R,int SGNo,string Text,System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i)
        {
            //Add values in combobox.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            //Set the Control values and make it visible to true. 
            InputPanel.label1.Visible = true;
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Visible = true;
            InputPanel.label2.Text = Text;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = Inpu1;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox2.Text = R;
            InputPanel.colorPicker1.Items.Clear();
            //Set the color values.
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Four rows: price combo, average-type combo from list selector 7, Average Period in
        /// textBox3, and ShiftBy in textBox4 under the caller's l4 caption. As in
        /// SettingForATRBand, both combo selections come from FindMatchingIndex, which is given the
        /// caller's index, the StudySettings sub-input and the combo. The output is then added to
        /// the grid before the sub-graph button is chosen.
        /// </summary>
        internal void SettingForAvg(string Label1, int Input1, int Type,string Period, string l4, string ShiftBy, byte OType, byte OSelect,int SGno, System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i, TStudyDefinitionRecord StudySettings = default)
        {
            //Add values in both comboboxes.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 7,i);
            //Set the values of the labels and its controls.
            InputPanel.label1.Text = Label1;
            InputPanel.label2.Text = "Average Type";
            InputPanel.label3.Text = "Average Period";
            InputPanel.label4.Text = l4;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            // The lookups come after both lists are loaded at the top of the method, so the index
            // they return refers to the items now in the combo.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(Input1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(Type, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.textBox3.Text = Period;
            InputPanel.textBox4.Text = ShiftBy;

            InputPanel.colorPicker1.Items.Clear();
            //Set the color values.
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            //Add the Out put method to the datagrid.
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGno);
        }

        /// <summary>
        /// Seven rows: three combos all loaded from list selector 0, and four text rows in textBox4
        /// to textBox7. Each combo's selection comes from FindMatchingIndex, using its lNv value
        /// and the StudySettings input with the same number (Input1 to Input3). No output-grid
        /// entry is added.
        /// </summary>
        internal void SettingForSuperTrendBSLine(string l1, int l1v,string l2, int l2v, string l3, int l3v, string l4, string l4v,
            string l5,string l5v, string l6, string l6v, string l7, string l7v, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i, TStudyDefinitionRecord StudySettings = default)
        {
            //Add values into combobox.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 0,i);

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label7.Visible = true;

            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.label5.Text = l5;
            InputPanel.label6.Text = l6;
            InputPanel.label7.Text = l7;

            InputPanel.Input1.Visible = true;
            // Each combo is made visible and then given the index that FindMatchingIndex resolves
            // from the caller's value and the stored record.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(l2v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = FindMatchingIndex(l3v, StudySettings.SubInputRec.Input3, InputPanel.Input3);
            InputPanel.textBox4.Text = l4v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox6.Text = l6v;
            InputPanel.textBox7.Text = l7v;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox6.Visible = true;
            InputPanel.textBox7.Visible = true;
            InputPanel.colorPicker1.Items.Clear();

            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Five rows mixing control kinds: the Input1 combo, text in textBox2, an Input3 combo from
        /// list selector 7, and text in textBox4 and textBox5. Input2 is left untouched. The values
        /// l1v and l3v are applied directly as indices, so each must fit the list loaded into its
        /// combo.
        /// </summary>
        internal void SettingForSignalRSICutngAvg(string l1,int l1v,string l2,string l2v,string l3,int l3v,string l4,string l4v,string l5,string l5v,byte OType,byte OSelect,int SGNo,System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i)
        {
            //Add values in combobox.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 7,i);

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;

            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.label5.Text =l5;
            InputPanel.textBox2.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox2.Text = l2v;
            // Setting SelectedIndex does not depend on the combo being visible. It only needs the
            // list that was loaded at the start of the method.
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.textBox4.Text = l4v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.colorPicker1.Items.Clear();

            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(OType, OSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Five rows: the Input1 combo, text rows in textBox2 and textBox3, an Input4 combo from
        /// list selector 7 as row four, and textBox5. This is the only method here that also shows
        /// groupBoxLimits and groupBox3 and fills textBoxOB and textBoxOS from OB and OS.
        /// </summary>
        internal void SettingForRelMomIndex(string l1,int l1v,string l2,string l2v,string l3,string l3v,string l4,int l4v,string l5,string l5v,byte OType,byte OSelect,
            int SGNo,System.Drawing.Color UpColor, System.Drawing.Color DownColor,string OB,string OS,int i)
        {
            //Add values in combobox.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input4, 7,i);
            
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;

            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.label5.Text = l5;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox2.Text = l2v;
            InputPanel.textBox3.Text = l3v ;
            InputPanel.textBox5.Text = l5v;
            InputPanel.Input1.Visible = true;

            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input4.Visible = true;
            InputPanel.Input4.SelectedIndex = l4v;
            InputPanel.colorPicker1.Items.Clear();

            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(OType, OSelect);
            
            // The limit boxes are shown and filled after the output grid step. The sub-graph radio
            // button is still the last call, as in the other methods.
            InputPanel.groupBoxLimits.Visible = true;
            InputPanel.groupBox3.Visible = true;
            InputPanel.textBoxOB.Text = OB;
            InputPanel.textBoxOS.Text = OS; 
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Single-row layout: only the Input1 combo, captioned l1. Its selection is set after the
        /// color picker is rebuilt, which works because the list was loaded at the start of the
        /// method.
        /// </summary>
        internal void SettingForSignalSwingRev(string l1,int l1v,byte OType,byte OSelect,int SGNo,System.Drawing.Color UpColor, System.Drawing.Color DownColor,int i)
        {
            //Add values in combobox.
            ADDComboBoxValues(InputPanel.Input1, 0,i);

            InputPanel.label1.Visible = true;
            InputPanel.label1.Text = l1;
            InputPanel.Input1.Visible = true;
            InputPanel.colorPicker1.Items.Clear();
            
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;
            InputPanel.Input1.SelectedIndex = l1v;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Shows no labels, combos or text boxes and takes no i parameter, since it loads no combo
        /// list. It only rebuilds the two color entries, adds the output to the grid and selects
        /// the sub-graph button.
        /// </summary>
        internal void SettingForMelnonexVolume(byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor)
        {
            

            InputPanel.colorPicker1.Items.Clear();

            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            // Like every method in this file, it ends by passing the sub-graph number to
            // SetRadioButtonByIndex for groupBoxSubGraph.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        
    }
}
