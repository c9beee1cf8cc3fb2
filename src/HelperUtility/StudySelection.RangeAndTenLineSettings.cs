/*
 * Fills the form's shared InputPanel with the controls and starting values for one layout of study
 * inputs, with a separate method for each layout. Each method sets label captions and turns on the
 * labels, combo boxes and text boxes that layout uses. Any combos it uses are filled through
 * ADDComboBoxValues with the caller's index i before their stored entries are selected. Each
 * method then rebuilds colorPicker1 as an Up/Down colour pair, and several pass an output type and
 * selection to AddOutPutToInputTypeGrid. Every method ends by handing the subgraph number to
 * SetRadioButtonByIndex on groupBoxSubGraph, and since controls are only ever shown here, never
 * hidden, anything made visible earlier stays visible.
 */
namespace HelperUtility
{
    using DevExpress.XtraEditors;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using static TestColorPicker.ColorPicker;

    internal partial class StudySelection : Form
    {
        /// <summary>
        /// Sets up a five-row volume layout: InputText captions label1 over Input1, then two
        /// type/period pairs, Input2 with textBox3 and Input4 with textBox5. Input1, Type1 and
        /// Type2 are combo indices, while Period1 and Period2 are shown as text unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForCRAV(string InputText, int Input1, int Type1, string Period1, int Type2, string Period2, int SGno, Color UpColor, Color DownColor, int i)
        {
            // Input1 is filled with second argument 0, the value used for nearly every combo in
            // this file, while Input2 and Input4 below use 7, so those two lists come from a
            // different fill setting than Input1.
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 7, i);
            this.ADDComboBoxValues(this.InputPanel.Input4, 7, i);
            this.InputPanel.label1.Text = InputText;
            this.InputPanel.label2.Text = "Base Volume";
            this.InputPanel.label3.Text = "Base Volume Period";
            this.InputPanel.label4.Text = "Study Volume";
            this.InputPanel.label5.Text = "Study Volume Period";
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input4.Visible = true;
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.textBox5.Visible = true;
            // Period strings go straight into the text boxes with no parsing, so the user sees and
            // edits exactly the text the caller holds.
            this.InputPanel.textBox3.Text = Period1;
            this.InputPanel.textBox5.Text = Period2;
            this.InputPanel.Input1.Visible = true;
            // Indices are set only after the three fill calls above, so each one indexes the list
            // ADDComboBoxValues has just placed in that combo; for example Input1 = 2 selects the
            // third entry of that list.
            this.InputPanel.Input1.SelectedIndex = Input1;
            this.InputPanel.Input2.SelectedIndex = Type1;
            this.InputPanel.Input4.SelectedIndex = Type2;
            // Clearing first keeps the picker at exactly two entries; without it each call would
            // insert a new Up/Down pair ahead of the entries left by the previous setup.
            this.InputPanel.colorPicker1.Items.Clear();
            // After every method in this file, index 0 holds UpColor and index 1 holds DownColor,
            // because both are inserted at fixed positions into an emptied list.
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            // Selecting index 0 makes the Up Color entry the one shown when the panel opens.
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            // SGno is passed through as given; which radio button it marks is decided by
            // SetRadioButtonByIndex.
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGno);
        }

        /// <summary>
        /// Sets up three smoothing-type combos and a Bars text box. lv, l2v and l3v select entries
        /// in Input1, Input2 and Input3 in that order, and Bars is copied in as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForDirectionalMov(int lv, int l2v, int l3v, string Bars, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // All three combos use second argument 0 with the same i, so they are filled by
            // identical calls and an index picks the same list position in each.
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.InputPanel.label1.Text = "Smoothing Type 1";
            this.InputPanel.label2.Text = "Smoothing Type 2";
            this.InputPanel.label3.Text = "Smoothing Type 3";
            this.InputPanel.label4.Text = "Bars";
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input1.SelectedIndex = lv;
            this.InputPanel.Input2.SelectedIndex = l2v;
            this.InputPanel.Input3.SelectedIndex = l3v;
            // Bars is copied as entered; no numeric check happens at this point.
            this.InputPanel.textBox4.Text = Bars;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up a range layout with one labelled combo (label1 over Input1), a Bars text box
        /// under label2, an Include First Bar check box and the output grid. Unlike the other
        /// methods, Input1's selection is worked out by FindMatchingIndex from l1v and a value in
        /// StudySettings, rather than by using l1v directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingforRange(string l1, int l1v, string l2, string Bars, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i,[Optional] TStudyDefinitionRecord StudySettings)
        {
            // The combo is filled before FindMatchingIndex runs, so the control handed to it
            // already holds its list.
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.InputPanel.label1.Text = l1;
            this.InputPanel.label2.Text = l2;
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.chkIncludeFirstBar.Visible = true;
            // Only the values 1 and 0 change the check box; any other l3v, for example 2, leaves
            // Checked at whatever an earlier setup left it.
            if (l3v == 1)
            {
                this.InputPanel.chkIncludeFirstBar.Checked = true;
            }
            if (l3v == 0)
            {
                this.InputPanel.chkIncludeFirstBar.Checked = false;
            }
            this.InputPanel.chkIncludeFirstBar.Text = "Include First Bar";
            this.InputPanel.Input1.Visible = true;
            // StudySettings is marked optional, but this line reads it through SubInputRec.Input1
            // and passes that value with l1v and the filled combo to FindMatchingIndex, whose
            // result becomes the selection.
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, this.InputPanel.Input1);
            this.InputPanel.textBox2.Visible = true;
            // Bars is already a string, so ToString returns the same text; Bars must not be null,
            // because calling ToString on null throws NullReferenceException.
            this.InputPanel.textBox2.Text = Bars.ToString();
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            // OType and OSelect are forwarded unchanged as bytes, after the colours are set and
            // before the subgraph radio button is chosen.
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Same layout as SettingforRange without label1 and Input1: it sets only the Bars box, the
        /// Include First Bar check box, the colours, the output grid and the subgraph. No combo is
        /// filled here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingforRangeHighestQty(string l2, string Bars, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i,[Optional] TStudyDefinitionRecord StudySettings)
        {
            this.InputPanel.label2.Text = l2;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.chkIncludeFirstBar.Visible = true;
            // As in SettingforRange, only an l3v of 1 or 0 sets the check box; other values keep
            // its earlier state.
            if (l3v == 1)
            {
                this.InputPanel.chkIncludeFirstBar.Checked = true;
            }
            if (l3v == 0)
            {
                this.InputPanel.chkIncludeFirstBar.Checked = false;
            }
            this.InputPanel.chkIncludeFirstBar.Text = "Include First Bar";
            this.InputPanel.textBox2.Visible = true;
            // Bars must be non-null here too, since ToString is called on it.
            this.InputPanel.textBox2.Text = Bars.ToString();
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            // OType and OSelect reach the output grid exactly as passed.
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// The body matches SettingforRangeHighestQty line for line, so a change to one layout
        /// normally needs the same change in the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingforRangeLowestQty(string l2, string Bars, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i,[Optional] TStudyDefinitionRecord StudySettings)
        {
            this.InputPanel.label2.Text = l2;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.chkIncludeFirstBar.Visible = true;
            // The same 1/0 rule applies: l3v = 0 clears the tick, and l3v = 5 leaves it unchanged.
            if (l3v == 1)
            {
                this.InputPanel.chkIncludeFirstBar.Checked = true;
            }
            if (l3v == 0)
            {
                this.InputPanel.chkIncludeFirstBar.Checked = false;
            }
            this.InputPanel.chkIncludeFirstBar.Text = "Include First Bar";
            this.InputPanel.textBox2.Visible = true;
            // ToString on Bars again requires a non-null string.
            this.InputPanel.textBox2.Text = Bars.ToString();
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up ten price-input combos captioned Study Price1 through Study Price-10, each
        /// filled with second argument 0 and the same i, then selected from Ip1 to Ip10 in order.
        /// SettingForMinLines10, SettingForMaxLines10 and SettingForSumLine10 have identical bodies
        /// and differ only in name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForMinLines10(int Ip1, int Ip2, int Ip3, int Ip4, int Ip5, int Ip6, int Ip7, int Ip8, int Ip9, int Ip10, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // All ten fills finish before the SelectedIndex block below, so each index refers to a
            // position in the list just placed in its combo.
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input4, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input5, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input6, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input7, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input8, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input9, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input10, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.label6.Visible = true;
            this.InputPanel.label7.Visible = true;
            this.InputPanel.label8.Visible = true;
            this.InputPanel.label9.Visible = true;
            this.InputPanel.label10.Visible = true;
            // These captions are fixed text, unlike the range, level and line methods, which take
            // captions from parameters.
            this.InputPanel.label1.Text = "Study Price1";
            this.InputPanel.label2.Text = "Study Price2";
            this.InputPanel.label3.Text = "Study Price-3";
            this.InputPanel.label4.Text = "Study Price-4";
            this.InputPanel.label5.Text = "Study Price-5";
            this.InputPanel.label6.Text = "Study Price-6";
            this.InputPanel.label7.Text = "Study Price-7";
            this.InputPanel.label8.Text = "Study Price-8";
            this.InputPanel.label9.Text = "Study Price-9";
            this.InputPanel.label10.Text = "Study Price-10";
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input4.Visible = true;
            this.InputPanel.Input5.Visible = true;
            this.InputPanel.Input6.Visible = true;
            this.InputPanel.Input7.Visible = true;
            this.InputPanel.Input8.Visible = true;
            this.InputPanel.Input9.Visible = true;
            this.InputPanel.Input10.Visible = true;
            // Ip1 goes to Input1, Ip2 to Input2 and so on; for example Ip10 = 4 selects the fifth
            // entry of Input10.
            this.InputPanel.Input1.SelectedIndex = Ip1;
            this.InputPanel.Input2.SelectedIndex = Ip2;
            this.InputPanel.Input3.SelectedIndex = Ip3;
            this.InputPanel.Input4.SelectedIndex = Ip4;
            this.InputPanel.Input5.SelectedIndex = Ip5;
            this.InputPanel.Input6.SelectedIndex = Ip6;
            this.InputPanel.Input7.SelectedIndex = Ip7;
            this.InputPanel.Input8.SelectedIndex = Ip8;
            this.InputPanel.Input9.SelectedIndex = Ip9;
            this.InputPanel.Input10.SelectedIndex = Ip10;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            // The output grid is set once, after all ten combos, from OType and OSelect.
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Same body as SettingForMinLines10: ten filled and selected price combos, the Up/Down
        /// colours, the output grid and the subgraph.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForMaxLines10(int Ip1, int Ip2, int Ip3, int Ip4, int Ip5, int Ip6, int Ip7, int Ip8, int Ip9, int Ip10, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input4, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input5, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input6, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input7, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input8, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input9, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input10, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.label6.Visible = true;
            this.InputPanel.label7.Visible = true;
            this.InputPanel.label8.Visible = true;
            this.InputPanel.label9.Visible = true;
            this.InputPanel.label10.Visible = true;
            this.InputPanel.label1.Text = "Study Price1";
            this.InputPanel.label2.Text = "Study Price2";
            this.InputPanel.label3.Text = "Study Price-3";
            this.InputPanel.label4.Text = "Study Price-4";
            this.InputPanel.label5.Text = "Study Price-5";
            this.InputPanel.label6.Text = "Study Price-6";
            this.InputPanel.label7.Text = "Study Price-7";
            this.InputPanel.label8.Text = "Study Price-8";
            this.InputPanel.label9.Text = "Study Price-9";
            this.InputPanel.label10.Text = "Study Price-10";
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input4.Visible = true;
            this.InputPanel.Input5.Visible = true;
            this.InputPanel.Input6.Visible = true;
            this.InputPanel.Input7.Visible = true;
            this.InputPanel.Input8.Visible = true;
            this.InputPanel.Input9.Visible = true;
            this.InputPanel.Input10.Visible = true;
            this.InputPanel.Input1.SelectedIndex = Ip1;
            this.InputPanel.Input2.SelectedIndex = Ip2;
            this.InputPanel.Input3.SelectedIndex = Ip3;
            this.InputPanel.Input4.SelectedIndex = Ip4;
            this.InputPanel.Input5.SelectedIndex = Ip5;
            this.InputPanel.Input6.SelectedIndex = Ip6;
            this.InputPanel.Input7.SelectedIndex = Ip7;
            this.InputPanel.Input8.SelectedIndex = Ip8;
            this.InputPanel.Input9.SelectedIndex = Ip9;
            this.InputPanel.Input10.SelectedIndex = Ip10;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up six caption/value rows using text boxes only: l2/l2v goes to label1/textBox1,
        /// l3/l3v to label2/textBox2, and so on through l7/l7v to label6/textBox6. No combo is
        /// filled and no output grid is set, so the colours and subgraph are the only other steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForLevelLines(string l2, string l2v, string l3, string l3v, string l4, string l4v, string l5, string l5v, string l6, string l6v, string l7, string l7v, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.label6.Visible = true;
            // Parameter numbers run one ahead of control numbers: l2 captions the first row and l7
            // the sixth.
            this.InputPanel.label1.Text = l2;
            this.InputPanel.label2.Text = l3;
            this.InputPanel.label3.Text = l4;
            this.InputPanel.label4.Text = l5;
            this.InputPanel.label5.Text = l6;
            this.InputPanel.label6.Text = l7;
            this.InputPanel.textBox1.Visible = true;
            this.InputPanel.textBox2.Visible = true;
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.textBox5.Visible = true;
            this.InputPanel.textBox6.Visible = true;
            // Values are plain strings, copied as given with no conversion.
            this.InputPanel.textBox1.Text = l2v;
            this.InputPanel.textBox2.Text = l3v;
            this.InputPanel.textBox3.Text = l4v;
            this.InputPanel.textBox4.Text = l5v;
            this.InputPanel.textBox5.Text = l6v;
            this.InputPanel.textBox6.Text = l7v;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Same body as SettingForMinLines10 and SettingForMaxLines10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSumLine10(int Ip1, int Ip2, int Ip3, int Ip4, int Ip5, int Ip6, int Ip7, int Ip8, int Ip9, int Ip10, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input4, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input5, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input6, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input7, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input8, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input9, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input10, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.label6.Visible = true;
            this.InputPanel.label7.Visible = true;
            this.InputPanel.label8.Visible = true;
            this.InputPanel.label9.Visible = true;
            this.InputPanel.label10.Visible = true;
            this.InputPanel.label1.Text = "Study Price1";
            this.InputPanel.label2.Text = "Study Price2";
            this.InputPanel.label3.Text = "Study Price-3";
            this.InputPanel.label4.Text = "Study Price-4";
            this.InputPanel.label5.Text = "Study Price-5";
            this.InputPanel.label6.Text = "Study Price-6";
            this.InputPanel.label7.Text = "Study Price-7";
            this.InputPanel.label8.Text = "Study Price-8";
            this.InputPanel.label9.Text = "Study Price-9";
            this.InputPanel.label10.Text = "Study Price-10";
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input4.Visible = true;
            this.InputPanel.Input5.Visible = true;
            this.InputPanel.Input6.Visible = true;
            this.InputPanel.Input7.Visible = true;
            this.InputPanel.Input8.Visible = true;
            this.InputPanel.Input9.Visible = true;
            this.InputPanel.Input10.Visible = true;
            // The mapping is the same as in the other ten-line methods: Ipn sets the selection of
            // Inputn.
            this.InputPanel.Input1.SelectedIndex = Ip1;
            this.InputPanel.Input2.SelectedIndex = Ip2;
            this.InputPanel.Input3.SelectedIndex = Ip3;
            this.InputPanel.Input4.SelectedIndex = Ip4;
            this.InputPanel.Input5.SelectedIndex = Ip5;
            this.InputPanel.Input6.SelectedIndex = Ip6;
            this.InputPanel.Input7.SelectedIndex = Ip7;
            this.InputPanel.Input8.SelectedIndex = Ip8;
            this.InputPanel.Input9.SelectedIndex = Ip9;
            this.InputPanel.Input10.SelectedIndex = Ip10;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up a three-row layout with combos on rows 1 and 3, a Bars text box on row 2, and
        /// the output grid. l1v and l3v index directly into Input1 and Input3, with no
        /// FindMatchingIndex lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForPcntLine(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Row 2 uses textBox2 rather than Input2, so only Input1 and Input3 are filled.
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.InputPanel.label1.Text = l1;
            this.InputPanel.label2.Text = l2;
            this.InputPanel.label3.Text = l3;
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.Input1.Visible = true;
            // Selection follows the fill of Input1 above, so l1v = 0 picks the first entry
            // ADDComboBoxValues placed there.
            this.InputPanel.Input1.SelectedIndex = l1v;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input3.SelectedIndex = l3v;
            this.InputPanel.textBox2.Visible = true;
            // Bars must not be null, since ToString is called on it.
            this.InputPanel.textBox2.Text = Bars.ToString();
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            // This is the only output-grid call in the three-row layout, made after the colours
            // are set.
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up four rows that alternate combo and text: label1/Input1 with index l1v,
        /// label2/textBox2 with text l2v, label3/Input3 with index l3v, and label4/textBox4 with
        /// text l4v. No output grid call is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForCompLine(string l1, int l1v, string l2, string l2v, string l3, int l3v, string l4, string l4v, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            // Rows 1 to 4 are all shown, but only rows 1 and 3 carry combos; rows 2 and 4 use text
            // boxes.
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label1.Text = l1;
            this.InputPanel.label2.Text = l2;
            this.InputPanel.label3.Text = l3;
            this.InputPanel.label4.Text = l4;
            this.InputPanel.textBox2.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input3.Visible = true;
            // Both indices follow the two fill calls above, so each refers to the list just placed
            // in its combo.
            this.InputPanel.Input1.SelectedIndex = l1v;
            this.InputPanel.Input3.SelectedIndex = l3v;
            // The text values are copied as given, with no parsing.
            this.InputPanel.textBox2.Text = l2v;
            this.InputPanel.textBox4.Text = l4v;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Two-row layout: InputText captions Input1, which is selected at Inpu1, and Text captions
        /// textBox2, which holds R. SGNo comes before Text in the parameter list, so positional
        /// callers must keep that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForLineAdd(string InputText, int Inpu1, string R, int SGNo, string Text, Color UpColor, Color DownColor, int i)
        {
            // Only Input1 is filled, because row 2 is a text box.
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label1.Text = InputText;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label2.Text = Text;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input1.SelectedIndex = Inpu1;
            this.InputPanel.textBox2.Visible = true;
            // R is copied to textBox2 unchanged.
            this.InputPanel.textBox2.Text = R;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            // The subgraph radio button is set last, after the colours, as in every other method
            // in this file.
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
    }
}
