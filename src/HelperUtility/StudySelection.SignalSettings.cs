/*
 * Loads one signal study's stored settings into the study dialog's input controls. Each method
 * takes captions, stored values and display options for one kind of study, and writes them into
 * the labels, combo boxes, text boxes, colour list and sub-graph choice of InputPanel;
 * SettingForBasic writes into StrategyUC instead. Every combo box is filled by ADDComboBoxValues
 * before it is given a SelectedIndex, because an index needs items to point at. The methods end
 * alike: the colour list is rebuilt, and SGNo goes to SetRadioButtonByIndex; all except
 * SettingForSignalLast also pass OType and OSelect to AddOutPutToInputTypeGrid. Controls are only
 * ever made visible here, never hidden.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using TestColorPicker;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    internal partial class StudySelection : Form
    {
        /// <summary>
        /// Shows five captions with three combo boxes and two text boxes. The parameter number
        /// matches the control number: l1 goes on label1, and l1v picks the item in Input1. Odd
        /// slots are combo indices and even slots (l2v, l4v) are text for textBox2 and textBox4.
        /// Input1 gets list 0, while Input3 and Input5 both get list 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSignalOverBoughtSold(string l1, int l1v, string l2, string l2v, string l3, int l3v, int l3Source, string l4, string l4v, string l5, int l5v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i)
        {
            // Lists go in before the SelectedIndex writes below. A ComboBox throws
            // ArgumentOutOfRangeException when SelectedIndex is below -1 or not less than its item
            // count, so l1v, l3v and l5v must fall inside the lists built here.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 6, i);
            ADDComboBoxValues(InputPanel.Input5, 6, i);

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
            InputPanel.textBox4.Visible = true;

            InputPanel.Input1.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.Input5.Visible = true;

            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.Input5.SelectedIndex = l5v;

            InputPanel.textBox2.Text = l2v;
            InputPanel.textBox4.Text = l4v;

            // Clearing first stops repeated calls from piling up entries. After the two inserts,
            // index 0 is always UpColor and index 1 is always DownColor, and selecting 0 shows the
            // upper colour first.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // The output grid gets OType and OSelect unchanged. SGNo is handed to
            // SetRadioButtonByIndex together with the sub-graph group box.
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Shows eight captions, each on the label with its own number. l1v to l3v index Input1 to
        /// Input3, which use list 0. l4v indexes Input4, which uses list 7. l5v to l8v are text for
        /// textBox5 to textBox8. OB and OS are written as given into the two boxes of
        /// groupBoxLimits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSignalStochOBS(string l1, int l1v, string l2, int l2v, string l3, int l3v, string l4, int l4v, string l5, string l5v, string l6, string l6v, string l7, string l7v, string l8, string l8v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, string OB, string OS, int i)
        {
            // All four lists are built before any index is set further down. The same i is passed
            // to each call, and only the second argument changes per combo.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
            ADDComboBoxValues(InputPanel.Input4, 7, i);

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label7.Visible = true;
            InputPanel.label8.Visible = true;


            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.label5.Text = l5;
            InputPanel.label6.Text = l6;
            InputPanel.label7.Text = l7;
            InputPanel.label8.Text = l8;


            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.Input4.Visible = true;
            InputPanel.Input4.SelectedIndex = l3v;
            InputPanel.Input4.SelectedIndex = l4v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox6.Text = l6v;
            InputPanel.textBox7.Text = l7v;
            InputPanel.textBox8.Text = l8v;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox6.Visible = true;
            InputPanel.textBox7.Visible = true;
            InputPanel.textBox8.Visible = true;
            // The limits group is made visible together with its two text boxes. OB and OS arrive
            // as strings and are not parsed here.
            InputPanel.groupBoxLimits.Visible = true;
            InputPanel.textBoxOB.Visible = true;
            InputPanel.textBoxOS.Visible = true;

            InputPanel.textBoxOB.Text = OB;
            InputPanel.textBoxOS.Text = OS;

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }


        /// <summary>
        /// Writes into StrategyUC rather than InputPanel and takes no captions. I1 to I8 are combo
        /// indices, T1 and T2 are whole numbers for the delay controls, and T3 to T9 are floats for
        /// the other numeric up-downs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForBasic(int I1, int I2, int I3, int I4, int I5, int I6, int T1, int T2, float T3, int I7, float T4, float T5, float T6, float T7, float T8, float T9, int I8, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i)
        {
            // Emptying tab page 1 before adding StrategyUC leaves it as the only control on that
            // page. The TabPages[1] lookup needs at least two pages to exist.
            tabControlStudySel.TabPages[1].Controls.Clear();
            tabControlStudySel.TabPages[1].Controls.Add(StrategyUC);
            // Only Input1 to Input4 are filled here, with list 0. Input5 to Input8 receive a
            // SelectedIndex without being filled in this method, so their items must already be in
            // place or the setter throws.
            ADDComboBoxValues(StrategyUC.Input1, 0, i);
            ADDComboBoxValues(StrategyUC.Input2, 0, i);
            ADDComboBoxValues(StrategyUC.Input3, 0, i);
            ADDComboBoxValues(StrategyUC.Input4, 0, i);


            StrategyUC.Input1.SelectedIndex = I1;
            StrategyUC.Input2.SelectedIndex = I2;
            StrategyUC.Input3.SelectedIndex = I3;
            StrategyUC.Input4.SelectedIndex = I4;

            StrategyUC.Input5.SelectedIndex = I5;
            StrategyUC.Input6.SelectedIndex = I6;
            // An int widens to decimal with no loss. NumericUpDown.Value throws
            // ArgumentOutOfRangeException outside the control's Minimum to Maximum range, so T1
            // and T2 must fit it.
            StrategyUC.Entry_Delay.Value = T1;

            StrategyUC.Exit_Delay.Value = T2;
            // A float-to-decimal cast keeps about seven significant digits, so 0.1f arrives as 0.1
            // and not 0.100000001490116. NaN or infinity makes the cast throw OverflowException,
            // and the same holds for T4 to T9 below.
            StrategyUC.numericUpDown3.Value = (decimal)T3;
            StrategyUC.Input7.SelectedIndex = I7;    
            
            StrategyUC.Volatility.Value = (decimal)T4;
            StrategyUC.Entry_Stop.Value = (decimal)T5;
            StrategyUC.Trail_Trigger.Value = (decimal)T6;
            StrategyUC.Trail_Stop.Value = (decimal)T7;
            StrategyUC.Stop_.Value = (decimal)T8;
            StrategyUC.Profit_Target.Value = (decimal)T9;
            StrategyUC.Input8.SelectedIndex = I8;

            // Here the output grid is set before the colour list is rebuilt. The colours still go
            // to InputPanel's picker even though the values went to StrategyUC.
            AddOutPutToInputTypeGrid(OType, OSelect);

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Labels carry only l1, l3, l5, l6 and l7. l2v and l4v have no caption and feed Input11
        /// and Input12 (list 5). Every index passes through FindMatchingIndex with the matching
        /// SubInputRec field. A default of the form new TStudyDefinitionRecord() is only legal for
        /// a value type, so leaving out StudySettings passes that struct's default value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForVolatilitySL(string l1, int l1v, int l2v, string l3, int l3v, int l4v, string l5, int l5v, string l6, int l6v, string l7, string l7v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i, TStudyDefinitionRecord StudySettings = new TStudyDefinitionRecord())
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
            ADDComboBoxValues(InputPanel.Input4, 0, i);
            ADDComboBoxValues(InputPanel.Input11, 5, i);
            ADDComboBoxValues(InputPanel.Input12, 5, i);

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;

            // Captions are packed onto consecutive labels: label2 shows l3 and label3 shows l5.
            // Label n therefore holds the nth captioned parameter, not ln. For example, a caption
            // passed as l6 appears on label4, beside Input4, which takes l6v.
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l3;
            InputPanel.label3.Text = l5;
            InputPanel.label4.Text = l6;
            InputPanel.label5.Text = l7;


            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.Input11.Visible = true;
            InputPanel.Input12.Visible = true;
            // FindMatchingIndex gets the stored value, the record field for this combo and the
            // combo itself. Its result goes straight into SelectedIndex, so it must be -1 or a
            // valid item position.
            InputPanel.Input11.SelectedIndex = FindMatchingIndex(l2v,StudySettings.SubInputRec.Input11,InputPanel.Input11);

            InputPanel.Input12.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input12, InputPanel.Input12);

            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(l3v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.Input3.SelectedIndex = FindMatchingIndex(l5v, StudySettings.SubInputRec.Input3, InputPanel.Input3);
            InputPanel.Input4.SelectedIndex = FindMatchingIndex(l6v, StudySettings.SubInputRec.Input4, InputPanel.Input4);

            // The single text box, textBox5, holds l7v and sits beside label5, which carries l7.
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox5.Text = l7v;

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Three captions go on label1 to label3, taken from l1, l3 and l5. Input1 to Input3 take
        /// l1v, l3v and l5v through FindMatchingIndex. Input11 and Input12, built from list 5, take
        /// the uncaptioned l2v and l4v.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForHighestRateBet2Sig(string l1, int l1v, int l2v, string l3, int l3v, int l4v, string l5, int l5v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i, TStudyDefinitionRecord StudySettings = new TStudyDefinitionRecord())
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
            ADDComboBoxValues(InputPanel.Input11, 5, i);
            ADDComboBoxValues(InputPanel.Input12, 5, i);

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l3;
            InputPanel.label3.Text = l5;

            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.Input11.Visible = true;
            InputPanel.Input12.Visible = true;
            // Here l2v and l4v are used as raw positions in the list 5 items, without
            // FindMatchingIndex. A value at or past the item count therefore throws.
            InputPanel.Input11.SelectedIndex = l2v;
            InputPanel.Input12.SelectedIndex = l4v;
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(l3v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.Input3.SelectedIndex = FindMatchingIndex(l5v, StudySettings.SubInputRec.Input3, InputPanel.Input3);



            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }


        
        /// <summary>
        /// Seven captions on seven labels. Each of the first four captions is followed by two
        /// values: l1 by l1v (Input1) and l2v (Input11), l3 by l3v and l4v, l5 by l5v and l6v
        /// (Input13), and l7 by l7v and l8v (Input14). l9 has one value for Input5. l10v and l11v
        /// are text for textBox6 and textBox7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSignalReentry(string l1, int l1v, int l2v, string l3, int l3v, int l4v, string l5, int l5v, int l6v, string l7, int l7v, int l8v, string l9, int l9v, string l10, string l10v, string l11, string l11v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i, TStudyDefinitionRecord StudySettings = new TStudyDefinitionRecord())
        {
            // Input1 to Input5 use list 0 and Input11 to Input14 use list 5. All nine are filled
            // before their indices are set below.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
            ADDComboBoxValues(InputPanel.Input4, 0, i);
            ADDComboBoxValues(InputPanel.Input5, 0, i);
            ADDComboBoxValues(InputPanel.Input11, 5, i);
            ADDComboBoxValues(InputPanel.Input12, 5, i);
            ADDComboBoxValues(InputPanel.Input13, 5, i);
            ADDComboBoxValues(InputPanel.Input14, 5, i);

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label7.Visible = true;

            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l3;
            InputPanel.label3.Text = l5;
            InputPanel.label4.Text = l7;
            InputPanel.label5.Text = l9;
            InputPanel.label6.Text = l10;
            InputPanel.label7.Text = l11;

            InputPanel.textBox6.Visible = true;
            InputPanel.textBox7.Visible = true;

            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.Input5.Visible = true;
            InputPanel.Input11.Visible = true;
            InputPanel.Input12.Visible = true;
            InputPanel.Input13.Visible = true;
            InputPanel.Input14.Visible = true;
            // Each index comes from FindMatchingIndex with the record field of the same input
            // number. The order of these assignments has no effect, since each touches a different
            // combo.
            InputPanel.Input11.SelectedIndex = FindMatchingIndex(l2v,StudySettings.SubInputRec.Input11,InputPanel.Input11);
            InputPanel.Input12.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input12, InputPanel.Input12);
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(l3v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.Input3.SelectedIndex = FindMatchingIndex(l5v, StudySettings.SubInputRec.Input3, InputPanel.Input3);
            InputPanel.Input4.SelectedIndex = FindMatchingIndex(l7v, StudySettings.SubInputRec.Input4, InputPanel.Input4);
            InputPanel.Input5.SelectedIndex = FindMatchingIndex(l9v, StudySettings.SubInputRec.Input5, InputPanel.Input5);
            InputPanel.Input13.SelectedIndex = FindMatchingIndex(l6v, StudySettings.SubInputRec.Input13, InputPanel.Input13);
            InputPanel.Input14.SelectedIndex = FindMatchingIndex(l8v, StudySettings.SubInputRec.Input14, InputPanel.Input14);
            InputPanel.textBox6.Text = l10v;
            InputPanel.textBox7.Text = l11v;

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// l1 and l3 are not placed on any label. Their values l1v and l3v go to Input11 and
        /// Input12, so label1 starts at l2. The control number follows the parameter number for the
        /// rest: l5v goes to textBox3's neighbour slot? No — l5v goes to textBox3, l7v to textBox5
        /// and l9v to textBox7, while l6v and l8v index Input4 and Input6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForLastTwoSignalRate(string l1, int l1v, string l2, int l2v, string l3, int l3v, string l4, int l4v, string l5, string l5v, string l6, int l6v, string l7, string l7v, string l8, int l8v, string l9, string l9v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i, TStudyDefinitionRecord StudySettings = new TStudyDefinitionRecord())
        {
            // The fill order interleaves the list 5 and list 0 combos. What matters is that each
            // combo is filled before its SelectedIndex is set below. Input6 is the only combo
            // filled from list 2.
            ADDComboBoxValues(InputPanel.Input11, 5, i);
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input12, 5, i);          
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input4, 0, i);
            ADDComboBoxValues(InputPanel.Input6, 2, i);

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label7.Visible = true;

            // Seven captions on seven labels: label1 shows l2, label3 shows l5 and label7 shows
            // l9. The labels are packed in parameter order, skipping l1 and l3.
            InputPanel.label1.Text = l2;
            InputPanel.label2.Text = l4;
            InputPanel.label3.Text = l5;
            InputPanel.label4.Text = l6;
            InputPanel.label5.Text = l7;
            InputPanel.label6.Text = l8;
            InputPanel.label7.Text = l9;

            InputPanel.textBox3.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox7.Visible = true;

            InputPanel.Input1.Visible = true;
            InputPanel.Input11.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input12.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.Input6.Visible = true;
            InputPanel.Input11.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input11, InputPanel.Input11);
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l2v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input12.SelectedIndex = FindMatchingIndex(l3v, StudySettings.SubInputRec.Input12, InputPanel.Input12);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.Input4.SelectedIndex = FindMatchingIndex(l6v, StudySettings.SubInputRec.Input4, InputPanel.Input4);
            InputPanel.Input6.SelectedIndex = FindMatchingIndex(l8v, StudySettings.SubInputRec.Input6, InputPanel.Input6);
            InputPanel.textBox3.Text = l5v;
            InputPanel.textBox5.Text = l7v;
            InputPanel.textBox7.Text = l9v;



            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

      
        /// <summary>
        /// A text-only variant that shows five captions with five text boxes, label n beside
        /// textBox n. It fills no combo lists, so it takes no i.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFiveLabelTextBoxes(string l1, string l1v, string l2, string l2v, string l3, string l3v, string l4, string l4v, string l5, string l5v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor)
        {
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

            InputPanel.textBox1.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;

            InputPanel.textBox1.Text = l1v;
            InputPanel.textBox2.Text = l2v;
            InputPanel.textBox3.Text = l3v;
            InputPanel.textBox4.Text = l4v;
            InputPanel.textBox5.Text = l5v;


            // The colour list is reset the same way as in the combo-based methods, so index 0 and
            // index 1 keep the same meaning.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Nine captions go on label1 to label9 by number. The int values index Input1, 2, 4, 7 and
        /// 8, and the string values fill textBox3, 5, 6 and 9, each control matching its parameter
        /// number. No Visible flag is set, so each control keeps whatever visibility it had before
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForDS(string l1, int l1v, string l2, int l2v, string l3, string l3v, string l4, int l4v, string l5, string l5v, string l6, string l6v, string l7, int l7v, string l8, int l8v, string l9, string l9v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i)
        {
            // Labels can be written before the lists are built; only the combos need their items
            // before SelectedIndex.
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.label5.Text = l5;
            InputPanel.label6.Text = l6;
            InputPanel.label7.Text = l7;
            InputPanel.label8.Text = l8;
            InputPanel.label9.Text = l9;

            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input4, 0, i);
            ADDComboBoxValues(InputPanel.Input7, 0, i);
            ADDComboBoxValues(InputPanel.Input8, 0, i);

            InputPanel.textBox3.Text = l3v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox6.Text = l6v;
            InputPanel.textBox9.Text = l9v;

            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input4.SelectedIndex = l4v;
            InputPanel.Input7.SelectedIndex = l7v;
            InputPanel.Input8.SelectedIndex = l8v;
            
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Takes no captions and no output-type arguments, and calls no AddOutPutToInputTypeGrid.
        /// l1v and l3v index Input11 and Input12 (list 5), and l2v and l4v index Input1 and Input2
        /// (list 0), all through FindMatchingIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSignalLast(int l1v, int l2v, int l3v, int l4v, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i, TStudyDefinitionRecord StudySettings = new TStudyDefinitionRecord())
        {
            ADDComboBoxValues(InputPanel.Input11, 5, i);
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input12, 5, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            // Both captions come from Session.Value lookups on fixed keys rather than from
            // parameters.
            InputPanel.label1.Text = Session.Value("STR_INPUTSIGNAL");
            InputPanel.label2.Text = Session.Value("STR_INPUTSIGNALTYPE");

            InputPanel.Input11.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input12.Visible = true;
            InputPanel.Input2.Visible = true;

            // The record fields follow the combos, not the parameter numbers: l3v is matched
            // against SubInputRec.Input12 and l2v against SubInputRec.Input1.
            InputPanel.Input11.SelectedIndex = FindMatchingIndex(l1v,StudySettings.SubInputRec.Input11,InputPanel.Input11);
            InputPanel.Input12.SelectedIndex = FindMatchingIndex(l3v, StudySettings.SubInputRec.Input12, InputPanel.Input12);
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l2v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input2, InputPanel.Input2);

          
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Five captions go on label1 to label5 by number. l1v to l3v index Input1 to Input3, all
        /// filled from list 0, and l4v and l5v are text for textBox4 and textBox5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSuperTrendBB(string l1, int l1v, string l2, int l2v, string l3 , int l3v, string l4, string l4v, string l5, string l5v, byte OType, byte OSelect, int SGNo, System.Drawing.Color UpColor, System.Drawing.Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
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

            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.textBox4.Text = l4v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;

            // As in SettingForBasic, the output grid is set before the colour list is rebuilt.
            AddOutPutToInputTypeGrid(OType, OSelect);

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// The two-field form of ApplyFiveLabelTextBoxes: label1 and label2 beside textBox1 and
        /// textBox2, with no combo boxes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyTwoLabelTextBoxes(string l1 , string l1v , string l2 , string l2v , byte OType , byte OSelect , int SGNo , System.Drawing.Color UpColor , System.Drawing.Color DownColor )
        {

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.textBox1.Visible = true;
            InputPanel.textBox2.Visible = true;

            InputPanel.textBox1.Text = l1v;
            InputPanel.textBox2.Text = l2v;



            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // Ends like the other methods: OType and OSelect go to the output grid, then SGNo goes
            // to the sub-graph radio buttons.
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
    }
}
