/*
 * Fills the form's shared InputPanel so it shows the inputs of one kind of study. Each SettingFor
 * method first loads item lists into the combo boxes it uses through ADDComboBoxValues. It then
 * sets label captions, makes the labels, combos, text boxes or date pickers visible, and puts the
 * passed values into them. Next it rebuilds colorPicker1 with an "Up" entry and, in most cases, a
 * "Down" entry. Several methods then call AddOutPutToInputTypeGrid to fill combo_INPUT17 from one
 * of five enums, and most end by choosing a sub-graph radio button from SGNo. Controls a method
 * does not touch keep whatever caption, visibility or value they already had on InputPanel.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using TestColorPicker;

namespace HelperUtility
{
    internal partial class StudySelection : Form
    {
        /// <summary>
        /// Sets up the panel for a study with one combo and a From/To date range. Input1 receives
        /// list 0, and L1v is used directly as the item position, not mapped through
        /// FindMatchingIndex. The NoInlining attribute on this and the other methods keeps the JIT
        /// from folding them into their callers, so each keeps its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSummBetDates(string L1, int L1v, string L2, DateTime FromDate, string L3, DateTime ToDate, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // The combo is filled before anything selects in it; a ComboBox throws
            // ArgumentOutOfRangeException when SelectedIndex is set past its item count, so
            // swapping this call with the SelectedIndex line below would fail on a list that
            // starts empty.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            InputPanel.label1.Text = L1;
            InputPanel.label2.Text = L2;
            InputPanel.label3.Text = L3;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.FromDate.Visible = true;
            InputPanel.ToDate.Visible = true;

            InputPanel.Input1.SelectedIndex = L1v;
            // DateTimePicker.Value throws ArgumentOutOfRangeException for a date outside the
            // picker's MinDate and MaxDate, so FromDate and ToDate have to fall in that range.
            InputPanel.FromDate.Value = FromDate;
            InputPanel.ToDate.Value = ToDate;
            // Clearing first means repeated calls never stack colour entries: the list always ends
            // as exactly "Up" at position 0 and "Down" at position 1, and selecting position 0
            // puts the Up colour in the picker.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // SGNo is handed on unchanged with the sub-graph group box, and the shown code does
            // not check it against the number of buttons in that box.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);

        }
        /// <summary>
        /// Sets up one period combo, a second combo loaded from list 4, and a free-text box, with
        /// only an Up colour. It also hides groupBoxLimits, groupBox3, textBoxOB and textBoxOS, and
        /// it is the only method here that hides any control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForAnoPeriodDataPt(string l1, int l1v, string l2, int l2v, string l3, string l3v, byte OType, byte OSelect,  int SGNo, Color UpColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 4, i);
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            // Unlike the direct-index methods, the stored values l1v and l2v go through
            // FindMatchingIndex together with the matching SubInputRec input and the combo itself.
            // The selection therefore depends on the StudySettings record passed in; when the
            // optional argument is omitted the parameter holds its type's default.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(l2v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.textBox3.Text = l3v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            InputPanel.groupBoxLimits.Visible = false;
            InputPanel.groupBox3.Visible = false;
            InputPanel.textBoxOB.Visible = false;
            InputPanel.textBoxOS.Visible = false;
            // OType picks which enum fills combo_INPUT17 and OSelect picks the preselected entry;
            // both are worked through in AddOutPutToInputTypeGrid below.
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);

        }
        /// <summary>
        /// Two combos, Input1 from list 0 and Input2 from list 3. Both are selected by raw position
        /// like the date-range method, so l1v and l2v must be valid positions in those lists, or
        /// -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForLinePerformance(string l1, int l1v, string l2, int l2v, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 3, i);
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Four labelled inputs: Input1 from list 0 and Input4 from list 2 as combos, with textBox2
        /// and textBox3 taking the l2v and l3v strings as they are, with no parsing. Only the Up
        /// colour is offered, and an output-type list follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SettingForBelowLevel(string l1, int l1v, string l2, string l2v, string l3, string l3v, string l4, int l4v, byte OType, byte OSelect, int SGNo, Color UpColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input4, 2, i);
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            // Each combo is matched against its own SubInputRec field: Input1 against Input1 and
            // Input4 against Input4, so the record's fields line up with the panel's combo
            // numbers.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input4.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input4, InputPanel.Input4);
            InputPanel.textBox2.Text = l2v;
            InputPanel.textBox3.Text = l3v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);

        }
        /// <summary>
        /// Three combos loaded from three different lists (0, 1 and 2) plus one text box. The
        /// layout is the same as SettingForBelowLevel except that the second row is the Input2
        /// combo rather than textBox2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForBinaryOperations(string l1, int l1v, string l2, int l2v, string l3, string l3v, string l4, int l4v, byte OType, byte OSelect, int SGNo, Color UpColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 1, i);
            ADDComboBoxValues(InputPanel.Input4, 2, i);
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(l2v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.Input4.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input4, InputPanel.Input4);
            InputPanel.textBox3.Text = l3v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);

        }
        /// <summary>
        /// Two line-number combos, both loaded from list 0 and selected by raw position Index1 and
        /// Index2. The captions are fixed strings rather than parameters. Up and Down colours and
        /// an output-type list follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForAvgOfLines(int Index1, int Index2, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            InputPanel.label1.Text = "Line1Number";
            InputPanel.label2.Text = "Line2Number";
            InputPanel.Input1.SelectedIndex = Index1;
            InputPanel.Input2.SelectedIndex = Index2;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }


        /// <summary>
        /// Input1 and Input3 are combos matched through FindMatchingIndex, and the bar count sits
        /// in textBox2 between them under label2. Input2 is not used here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingforRangeHighest(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 2, i);
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = FindMatchingIndex(l3v, StudySettings.SubInputRec.Input3, InputPanel.Input3);
            InputPanel.textBox2.Visible = true;
            // Bars is already a string, so the text box shows exactly what the caller passed,
            // empty text included.
            InputPanel.textBox2.Text = Bars.ToString();
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForPCLE(int Index1, int Shift1, int Index2, int Shift2, int SGNo, Color UpColor, Color DownColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
            InputPanel.label1.Text = "Line1Number";
            InputPanel.label3.Text = "Line2Number";
            InputPanel.label2.Text = "Shift1";
            InputPanel.label4.Text = "Shift2";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input3.Visible = true;
            // The second line's stored index is matched against SubInputRec.Input3, because that
            // record field belongs to the Input3 combo that shows it.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(Index1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input3.SelectedIndex = FindMatchingIndex(Index2, StudySettings.SubInputRec.Input3, InputPanel.Input3);
            // The integer shifts are written as their decimal text, so a shift of -2 shows as
            // "-2".
            InputPanel.textBox2.Text = Shift1.ToString();
            InputPanel.textBox4.Text = Shift2.ToString();
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Only one combo, captioned Length and loaded from list 0, selected by the raw position
        /// Index, plus Up and Down colours and the sub-graph choice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForDMI(int Index, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            InputPanel.label1.Text = "Length";
            InputPanel.label1.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = Index;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Only the colour list is rebuilt here: no labels, combos or sub-graph buttons are set, so
        /// those controls keep their current state on the panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingforVolumeWAvg( int SGNo, Color UpColor, Color DownColor, int i)
        {
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
        }

        /// <summary>
        /// Three combos from list 0 selected by raw position, with the bar count in textBox4 under
        /// the fourth label. Only label4 is paired with a text box; Input4 stays as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForATR(int lv, int l2v, int l3v, string Bars, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
            InputPanel.label1.Text = "Length";
            InputPanel.label2.Text = "NoOfIntervals";
            InputPanel.label3.Text = "ValueType";
            InputPanel.label4.Text = "Bars";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.Input1.SelectedIndex = lv;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.textBox4.Text = Bars;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Same pattern as SettingForATR, extended to four combos and a fifth row, label5 with
        /// textBox5, for the bar count. All four combos share list 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForMoneyFlowIndex(int lv, int l2v, int l3v, int l4v, string Bars, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
            ADDComboBoxValues(InputPanel.Input4, 0, i);

            InputPanel.label1.Text = "Length";
            InputPanel.label2.Text = "NoOfIntervals";
            InputPanel.label3.Text = "ValueType";
            InputPanel.label4.Text = "Percentage";
            InputPanel.label5.Text = "Bars";

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.Input4.Visible = true;

            InputPanel.Input1.SelectedIndex = lv;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.Input4.SelectedIndex = l4v;
            InputPanel.textBox5.Text = Bars;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Two line combos from list 0 selected by raw position, a bar count in textBox3, Up and
        /// Down colours, and an output-type list built from Outputtype and OutputSelect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForRSquared(int Index1, int Index2, string Bars, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            InputPanel.label1.Text = "Line1Number";
            InputPanel.label2.Text = "Line2Number";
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
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(Outputtype, OutputSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Rebuilds combo_INPUT17 from one enum chosen by Type: 1 ConditionsType, 2 Signals, 3
        /// SignalRate, 4 Highest, 5 Strategy. Select is a chartTypes1 value, and it is carried
        /// across to the chosen enum by member name, not by number. The item picked is the one at
        /// that enum member's numeric value minus one, and 0 or no name match picks the first item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddOutPutToInputTypeGrid(byte Type, byte Select)
        {
            // The clear runs before the try, so even when a later step throws and is logged, the
            // combo never keeps items from an earlier call.
            InputPanel.combo_INPUT17.Items.Clear();
            byte selectedindex = 0;
            try
            {
                switch (Type)
                {
                    case 1:
                        int index = 0;
                        if (Select != 0)
                        {
                            ConditionsType CT;
                            // Select is turned into the chartTypes1 member with that value, that
                            // member's name is parsed as a ConditionsType, and the parsed value is
                            // then narrowed to a byte. For example, if chartTypes1 value 7 is
                            // named the same as a ConditionsType member whose value is 2,
                            // selectedindex becomes 2 and the second item is picked. A name that
                            // does not parse leaves selectedindex at 0.
                            var name = Convert.ToString(Enum.ToObject(typeof(chartTypes1), Select));
                            if (Enum.TryParse<ConditionsType>(name, out CT))
                            {
                                selectedindex = (byte)CT;
                            }
                        }
                        else
                            selectedindex = 0;
                        // Enum.GetValues returns members sorted by their numeric value, so each
                        // item's position is its order by value, and the value-minus-one selection
                        // below relies on that order.
                        foreach (ConditionsType CT in Enum.GetValues(typeof(ConditionsType)))
                        {
                            InputPanel.combo_INPUT17.Items.Add(CT.ToString());
                            index++;
                        }
                        // The two checks are exclusive: a nonzero selectedindex shifts down by one
                        // to a zero-based position, and zero picks the first item. A position at
                        // or beyond the item count throws ArgumentOutOfRangeException, which the
                        // catch below logs, leaving the list filled with its previous selection
                        // state.
                        if (selectedindex != 0)
                        {
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex - 1;
                        }
                        if (selectedindex == 0)
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex;
                        break;
                    // Cases 2 to 5 repeat case 1's steps exactly, each parsing the chartTypes1
                    // name into its own enum and listing that enum's members.
                    case 2:
                        int index1 = 0;
                        if (Select != 0)
                        {
                            Signals CT;
                            var name = Convert.ToString(Enum.ToObject(typeof(chartTypes1), Select));
                            if (Enum.TryParse<Signals>(name, out CT))
                            {
                                selectedindex = (byte)CT;
                            }
                        }
                        else
                            selectedindex = 0;
                        foreach (Signals CT in Enum.GetValues(typeof(Signals)))
                        {
                            InputPanel.combo_INPUT17.Items.Add(CT.ToString());
                            index1++;
                        }
                        if (selectedindex != 0)
                        {
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex - 1;
                        }
                        if (selectedindex == 0)
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex;
                        break;
                    case 3:
                        int index2 = 0;
                        if (Select != 0)
                        {
                            SignalRate CT;
                            var name = Convert.ToString(Enum.ToObject(typeof(chartTypes1), Select));
                            if (Enum.TryParse<SignalRate>(name, out CT))
                            {
                                selectedindex = (byte)CT;
                            }
                        }
                        else
                            selectedindex = 0;
                        foreach (SignalRate CT in Enum.GetValues(typeof(SignalRate)))
                        {
                            InputPanel.combo_INPUT17.Items.Add(CT.ToString());
                            index2++;
                        }
                        if (selectedindex != 0)
                        {
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex - 1;
                        }
                        if (selectedindex == 0)
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex;
                        break;
                    case 4:
                        int index3 = 0;
                        if (Select != 0)
                        {
                            Highest CT;
                            var name = Convert.ToString(Enum.ToObject(typeof(chartTypes1), Select));
                            if (Enum.TryParse<Highest>(name, out CT))
                            {
                                selectedindex = (byte)CT;
                            }
                        }
                        else
                            selectedindex = 0;
                        foreach (Highest CT in Enum.GetValues(typeof(Highest)))
                        {
                            InputPanel.combo_INPUT17.Items.Add(CT.ToString());
                            index3++;
                        }
                        if (selectedindex != 0)
                        {
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex - 1;
                        }
                        if (selectedindex == 0)
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex;
                        break;
                    case 5:
                        int index4 = 0;
                        if (Select != 0)
                        {
                            Strategy CT;
                            var name = Convert.ToString(Enum.ToObject(typeof(chartTypes1), Select));
                            if (Enum.TryParse<Strategy>(name, out CT))
                            {
                                selectedindex = (byte)CT;
                            }
                        }
                        else
                            selectedindex = 0;
                        foreach (Strategy CT in Enum.GetValues(typeof(Strategy)))
                        {
                            InputPanel.combo_INPUT17.Items.Add(CT.ToString());
                            index4++;
                        }
                        if (selectedindex != 0)
                        {
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex - 1;
                        }
                        if (selectedindex == 0)
                            InputPanel.combo_INPUT17.SelectedIndex = selectedindex;
                        break;
                    // Any other Type, including 0, leaves a single "NoConditions" entry selected,
                    // so the combo is never left empty on this path.
                    default:
                        InputPanel.combo_INPUT17.Items.Add("NoConditions");
                        InputPanel.combo_INPUT17.SelectedIndex = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every exception in the switch ends here and is only logged through
                // IntellectExtensions.Log; the caller is not told, and the combo keeps whatever
                // items had been added before the failure.
                IntellectExtensions.Log(ex);
            }
        }

    }
}
