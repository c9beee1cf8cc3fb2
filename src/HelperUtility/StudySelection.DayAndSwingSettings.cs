/*
 * Fills the shared InputPanel of the StudySelection form for one study at a time: each SettingFor
 * method sets captions, loads combo lists, shows the controls that study uses, restores stored
 * selections and values, rebuilds the two-entry up/down color list and finally picks the sub-graph
 * radio button. The order inside a method matters: a combo is filled through ADDComboBoxValues
 * before its SelectedIndex is set, and the color list is cleared before its two entries are
 * inserted. Controls a method does not touch keep whatever text, items and visibility they already
 * had. Each method is marked NoInlining, so the JIT keeps it as a separate frame.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TestColorPicker;


namespace HelperUtility
{
    internal partial class StudySelection : Form
    {
        /// <summary>
        /// Lays out a study with six main inputs, two extra inputs and one text value. The label
        /// texts l1, l3, l5, l6, l7 and l8 caption Input1 to Input6 in order, and l9 captions the
        /// text box. The values l2v and l4v go to Input11 and Input12, which get no caption here.
        /// The stored sub-input types come from StudySettings.SubInputRec, so StudySettings must
        /// carry that record whenever this is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForVolatilitySLPcnt(string l1, int l1v, int l2v, string l3, int l3v, int l4v, string l5, int l5v, string l6, int l6v, string l7, int l7v, string l8, int l8v, string l9, string l9v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            ADDComboBoxValues(this.InputPanel.Input4, 0, i);
            ADDComboBoxValues(this.InputPanel.Input5, 0, i);
            ADDComboBoxValues(this.InputPanel.Input6, 0, i);
            // Input11 and Input12 are filled with list kind 5 instead of the 0 used by the main
            // inputs, so their items and indexes differ from those of Input1 to Input6.
            ADDComboBoxValues(this.InputPanel.Input11, 5, i);
            ADDComboBoxValues(this.InputPanel.Input12, 5, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.label6.Visible = true;
            this.InputPanel.label7.Visible = true;
            // The captions are offset from the parameter names: label2 shows l3, label3 shows l5,
            // and label7 shows l9. The even-numbered l-values are selections, not captions.
            this.InputPanel.label1.Text = l1;
            this.InputPanel.label2.Text = l3;
            this.InputPanel.label3.Text = l5;
            this.InputPanel.label4.Text = l6;
            this.InputPanel.label5.Text = l7;
            this.InputPanel.label6.Text = l8;
            this.InputPanel.label7.Text = l9;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input4.Visible = true;
            this.InputPanel.Input5.Visible = true;
            this.InputPanel.Input6.Visible = true;
            this.InputPanel.Input11.Visible = true;
            this.InputPanel.Input12.Visible = true;
            // Each selection goes through FindMatchingIndex with the saved value, the matching
            // SubInputRec field and the combo itself; its return becomes SelectedIndex, so a bad
            // match surfaces here. The extra inputs are set before the main ones.
            this.InputPanel.Input11.SelectedIndex = this.FindMatchingIndex(l2v, StudySettings.SubInputRec.Input11, this.InputPanel.Input11);
            this.InputPanel.Input12.SelectedIndex = this.FindMatchingIndex(l4v, StudySettings.SubInputRec.Input12, this.InputPanel.Input12);
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, this.InputPanel.Input1);
            this.InputPanel.Input2.SelectedIndex = this.FindMatchingIndex(l3v, StudySettings.SubInputRec.Input2, this.InputPanel.Input2);
            this.InputPanel.Input3.SelectedIndex = this.FindMatchingIndex(l5v, StudySettings.SubInputRec.Input3, this.InputPanel.Input3);
            this.InputPanel.Input4.SelectedIndex = this.FindMatchingIndex(l6v, StudySettings.SubInputRec.Input4, this.InputPanel.Input4);
            this.InputPanel.Input5.SelectedIndex = this.FindMatchingIndex(l7v, StudySettings.SubInputRec.Input5, this.InputPanel.Input5);
            this.InputPanel.Input6.SelectedIndex = this.FindMatchingIndex(l8v, StudySettings.SubInputRec.Input6, this.InputPanel.Input6);
            // The ninth value is free text, so it goes into textBox7 as given, with no lookup.
            this.InputPanel.textBox7.Visible = true;
            this.InputPanel.textBox7.Text = l9v;
            // The list is cleared first, so repeated calls keep exactly two entries: index 0 is Up
            // Color and index 1 is Down Color. Without Clear, each Insert at 0 would push older
            // entries down and the list would grow.
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            // The output type and output selection pass straight through to the output grid,
            // unchanged.
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            // The sub-graph choice is applied last, after all inputs and colors are in place.
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up a study with one data-line input and a time of day. The combo selection is
        /// restored through FindMatchingIndex using SubInputRec.Input1, and the time picker is
        /// switched to a time-only spinner. The output grid is fixed at type 1, selection 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForDaysLow(int DataLineIndex, string DefTime, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.InputPanel.label1.Text = "Input 1";
            this.InputPanel.label2.Text = "From Date";
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(DataLineIndex, StudySettings.SubInputRec.Input1, this.InputPanel.Input1);
            // The FromDate picker is reused for a time value even though its caption reads From
            // Date. Format Time with ShowUpDown gives a spinner instead of a calendar drop-down.
            this.InputPanel.FromDate.Format = DateTimePickerFormat.Time;
            // Convert.ToDateTime parses DefTime with the current culture and throws
            // FormatException if it cannot parse it. A time-only string such as "09:15" yields
            // today's date at 09:15, and the picker shows only the time part.
            this.InputPanel.FromDate.Value = Convert.ToDateTime(DefTime);
            this.InputPanel.FromDate.ShowUpDown = true;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.FromDate.Visible = true;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            // The output arguments are constants here, not parameters. This High/Low pair differs
            // only in the second value: 2 here, 0 in SettingForDaysHigh.
            this.AddOutPutToInputTypeGrid(1, 2);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// The volume form of the day-low layout shows only the time spinner. Input1 and its
        /// caption are hidden explicitly rather than left as they were, so no data-line combo is
        /// offered. The colors, output grid values (1, 2) and sub-graph step match
        /// SettingForDaysLow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForDaysLowVolume(int DataLineIndex, string DefTime, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            this.InputPanel.label2.Text = "From Date";
            this.InputPanel.label2.Visible = true;
            this.InputPanel.FromDate.Format = DateTimePickerFormat.Time;
            this.InputPanel.FromDate.Value = Convert.ToDateTime(DefTime);
            this.InputPanel.FromDate.ShowUpDown = true;
            // Hiding label1 and Input1 here matters because controls are not reset by these
            // methods, and a previous study may have left them visible.
            this.InputPanel.label1.Visible = false;
            this.InputPanel.Input1.Visible = false;
            this.InputPanel.FromDate.Visible = true;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(1, 2);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Same layout as SettingForDaysLow: one data-line combo restored through
        /// SubInputRec.Input1 and a time-only spinner parsed from DefTime. The only difference is
        /// the output grid selection, which is 0 instead of 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForDaysHigh(int DataLineIndex, string DefTime, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.InputPanel.label1.Text = "Input 1";
            this.InputPanel.label2.Text = "From Date";
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(DataLineIndex, StudySettings.SubInputRec.Input1, this.InputPanel.Input1);
            this.InputPanel.FromDate.Format = DateTimePickerFormat.Time;
            this.InputPanel.FromDate.Value = Convert.ToDateTime(DefTime);
            this.InputPanel.FromDate.ShowUpDown = true;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.FromDate.Visible = true;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            // Selection 0 here against 2 in the Low variant is the only thing that sets the High
            // and Low layouts apart.
            this.AddOutPutToInputTypeGrid(1, 0);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Volume form of the day-high layout. It hides label1 and Input1 and shows only the time
        /// spinner parsed from DefTime. The output grid values (1, 0) match SettingForDaysHigh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForDaysHighVolume(int DataLineIndex, string DefTime, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            this.InputPanel.label2.Text = "From Date";
            this.InputPanel.label2.Visible = true;
            this.InputPanel.FromDate.Format = DateTimePickerFormat.Time;
            this.InputPanel.FromDate.Value = Convert.ToDateTime(DefTime);
            this.InputPanel.FromDate.ShowUpDown = true;
            this.InputPanel.label1.Visible = false;
            this.InputPanel.Input1.Visible = false;
            this.InputPanel.FromDate.Visible = true;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(1, 0);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up a one-input study that also takes a shift count. Unlike most methods here, it
        /// receives the sub-input type directly as SunInputType rather than reading it from a study
        /// record. It sets no output grid values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForShiftofLine(int DataLineIndex, int ShiftIndex, int SGNo, Color UpColor, Color DownColor, int i, int SunInputType)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.InputPanel.label1.Text = "Input 1";
            this.InputPanel.label2.Text = "Shift";
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            // SunInputType stands where the other methods pass a SubInputRec field, so the caller
            // decides which list type the stored DataLineIndex is matched against.
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(DataLineIndex, SunInputType, this.InputPanel.Input1);
            // The shift is shown as a decimal string. For example, ShiftIndex 3 becomes the text
            // "3" in textBox2.
            this.InputPanel.textBox2.Text = ShiftIndex.ToString();
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.textBox2.Visible = true;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up a three-input study plus a bar count. The inputs are captioned Historical Data,
        /// Price Data and Indicator, and are restored from SubInputRec.Input1 to Input3. Bars is a
        /// string shown as given in textBox4. No output grid values are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForATRPcnt(int lv, int l2v, int l3v, string Bars, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.InputPanel.label1.Text = "Historical Data";
            this.InputPanel.label2.Text = "Price Data";
            this.InputPanel.label3.Text = "Indicator";
            // label4 captions textBox4, which holds the Bars string; it does not caption a fourth
            // combo.
            this.InputPanel.label4.Text = "1. ATR Range";
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(lv, StudySettings.SubInputRec.Input1, this.InputPanel.Input1);
            this.InputPanel.Input2.SelectedIndex = this.FindMatchingIndex(l2v, StudySettings.SubInputRec.Input2, this.InputPanel.Input2);
            this.InputPanel.Input3.SelectedIndex = this.FindMatchingIndex(l3v, StudySettings.SubInputRec.Input3, this.InputPanel.Input3);
            this.InputPanel.textBox4.Text = Bars;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Same pattern as SettingForVolatilitySLPcnt, reduced to three captioned inputs. l1, l3
        /// and l5 caption Input1 to Input3, and l2v and l4v restore the uncaptioned Input11 and
        /// Input12 from kind-5 lists. Here the captions are set before the lists are filled, which
        /// is harmless because the two kinds of control are independent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForLowestRateBet2Sig(string l1, int l1v, int l2v, string l3, int l3v, int l4v, string l5, int l5v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label1.Text = l1;
            this.InputPanel.label2.Text = l3;
            this.InputPanel.label3.Text = l5;
            // Input11 and Input12 again use list kind 5, so their saved values are matched against
            // a different list than Input1 to Input3.
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input11, 5, i);
            this.ADDComboBoxValues(this.InputPanel.Input12, 5, i);
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input11.Visible = true;
            this.InputPanel.Input12.Visible = true;
            // As in the six-input variant, the extra inputs are resolved before the main ones.
            // Each call still pairs a value with its own SubInputRec field.
            this.InputPanel.Input11.SelectedIndex = this.FindMatchingIndex(l2v, StudySettings.SubInputRec.Input11, this.InputPanel.Input11);
            this.InputPanel.Input12.SelectedIndex = this.FindMatchingIndex(l4v, StudySettings.SubInputRec.Input12, this.InputPanel.Input12);
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, this.InputPanel.Input1);
            this.InputPanel.Input2.SelectedIndex = this.FindMatchingIndex(l3v, StudySettings.SubInputRec.Input2, this.InputPanel.Input2);
            this.InputPanel.Input3.SelectedIndex = this.FindMatchingIndex(l5v, StudySettings.SubInputRec.Input3, this.InputPanel.Input3);
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up a three-combo study with two text values. Here the caption parameters line up
        /// one-to-one: l1 to l5 caption label1 to label5. The combos take l1v to l3v as raw
        /// positions, with no record lookup, so the caller must already know the index within the
        /// freshly filled list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSuperTrendBearish(string l1, int l1v, string l2, int l2v, string l3, int l3v, string l4, string l4v, string l5, string l5v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label4.Visible = true;
            this.InputPanel.label5.Visible = true;
            this.InputPanel.label1.Text = l1;
            this.InputPanel.label2.Text = l2;
            this.InputPanel.label3.Text = l3;
            this.InputPanel.label4.Text = l4;
            this.InputPanel.label5.Text = l5;
            this.InputPanel.Input1.Visible = true;
            // The value is used directly as SelectedIndex. For example, l1v = 2 selects the third
            // item that ADDComboBoxValues put into Input1.
            this.InputPanel.Input1.SelectedIndex = l1v;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input2.SelectedIndex = l2v;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input3.SelectedIndex = l3v;
            // l4v and l5v are strings written into textBox4 and textBox5 as given, so any number
            // formatting is up to the caller.
            this.InputPanel.textBox4.Text = l4v;
            this.InputPanel.textBox5.Text = l5v;
            this.InputPanel.textBox4.Visible = true;
            this.InputPanel.textBox5.Visible = true;
            // In this method the output grid is set before the colors rather than after. The two
            // steps touch different controls, so the order makes no difference to the result.
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up a study that combines up to eight signals. Ip1 to Ip8 are restored into Input1
        /// to Input8 through SubInputRec, Ip9 is a bar count in textBox9, and Ip10 picks from
        /// Input10 under the caption Signal 2 Must. Input9 is not used by this layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForOringSignals(int Ip1, int Ip2, int Ip3, int Ip4, int Ip5, int Ip6, int Ip7, int Ip8, int Ip9, int Ip10, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input3, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input4, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input5, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input6, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input7, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input8, 0, i);
            // Input10 uses list kind 2, not the kind 0 used for the signal combos, so Ip10 is
            // matched against a different list.
            this.ADDComboBoxValues(this.InputPanel.Input10, 2, i);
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
            this.InputPanel.label1.Text = "Signal1";
            this.InputPanel.label2.Text = "Signal2";
            this.InputPanel.label3.Text = "Signal3";
            this.InputPanel.label4.Text = "Signal4";
            this.InputPanel.label5.Text = "Signal5";
            this.InputPanel.label6.Text = "Signal6";
            this.InputPanel.label7.Text = "Signal7";
            this.InputPanel.label8.Text = "Signal8";
            // label9 and label10 caption textBox9 and Input10. The captions stay aligned with the
            // control numbers even though Input9 is skipped.
            this.InputPanel.label9.Text = "Bars";
            this.InputPanel.label10.Text = "Signal 2 Must";
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input3.Visible = true;
            this.InputPanel.Input4.Visible = true;
            this.InputPanel.Input5.Visible = true;
            this.InputPanel.Input6.Visible = true;
            this.InputPanel.Input7.Visible = true;
            this.InputPanel.Input8.Visible = true;
            this.InputPanel.Input10.Visible = true;
            // Input10 is resolved before the eight signal inputs. Each lookup pairs Ip n with
            // SubInputRec.Input n, so reordering the arguments would pair values with the wrong
            // stored types.
            this.InputPanel.Input10.SelectedIndex = this.FindMatchingIndex(Ip10, StudySettings.SubInputRec.Input10, this.InputPanel.Input10);
            this.InputPanel.Input1.SelectedIndex = this.FindMatchingIndex(Ip1, StudySettings.SubInputRec.Input1, this.InputPanel.Input1);
            this.InputPanel.Input2.SelectedIndex = this.FindMatchingIndex(Ip2, StudySettings.SubInputRec.Input2, this.InputPanel.Input2);
            this.InputPanel.Input3.SelectedIndex = this.FindMatchingIndex(Ip3, StudySettings.SubInputRec.Input3, this.InputPanel.Input3);
            this.InputPanel.Input4.SelectedIndex = this.FindMatchingIndex(Ip4, StudySettings.SubInputRec.Input4, this.InputPanel.Input4);
            this.InputPanel.Input5.SelectedIndex = this.FindMatchingIndex(Ip5, StudySettings.SubInputRec.Input5, this.InputPanel.Input5);
            this.InputPanel.Input6.SelectedIndex = this.FindMatchingIndex(Ip6, StudySettings.SubInputRec.Input6, this.InputPanel.Input6);
            this.InputPanel.Input7.SelectedIndex = this.FindMatchingIndex(Ip7, StudySettings.SubInputRec.Input7, this.InputPanel.Input7);
            this.InputPanel.Input8.SelectedIndex = this.FindMatchingIndex(Ip8, StudySettings.SubInputRec.Input8, this.InputPanel.Input8);
            this.InputPanel.textBox9.Visible = true;
            // The bar count is an int shown as text. For example, Ip9 = 5 shows as "5".
            this.InputPanel.textBox9.Text = Ip9.ToString();
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Sets up a swing study with two combos and a price-change text. Input1 and Input2 take
        /// raw positions rather than record lookups, and Pricechange is shown as given in textBox3.
        /// SettingForPrevSwingTop and SettingForSwingGann run the same steps with the same
        /// captions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForPrevSwingBottom(int Input1, int Input2, string Pricechange, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label1.Text = "Number line";
            this.InputPanel.label2.Text = "Bars Interval";
            this.InputPanel.label3.Text = "Price Change";
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.textBox3.Text = Pricechange;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            // Raw positions: Input1 = 0 selects the first item loaded by ADDComboBoxValues for
            // this i.
            this.InputPanel.Input1.SelectedIndex = Input1;
            this.InputPanel.Input2.SelectedIndex = Input2;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Same steps as SettingForPrevSwingBottom: captions Number line, Bars Interval and Price
        /// Change; raw positions for Input1 and Input2; Pricechange in textBox3; and the caller's
        /// output type, output selection, colors and sub-graph. Any change to one swing layout has
        /// to be repeated in the other two to keep them identical.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForPrevSwingTop(int Input1, int Input2, string Pricechange, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label1.Text = "Number line";
            this.InputPanel.label2.Text = "Bars Interval";
            this.InputPanel.label3.Text = "Price Change";
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.textBox3.Text = Pricechange;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input1.SelectedIndex = Input1;
            this.InputPanel.Input2.SelectedIndex = Input2;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Third copy of the swing layout, with the same controls, captions and step order as
        /// SettingForPrevSwingBottom and SettingForPrevSwingTop. Only the caller's arguments can
        /// make the result differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSwingGann(int Input1, int Input2, string Pricechange, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            this.ADDComboBoxValues(this.InputPanel.Input1, 0, i);
            this.ADDComboBoxValues(this.InputPanel.Input2, 0, i);
            this.InputPanel.label1.Visible = true;
            this.InputPanel.label2.Visible = true;
            this.InputPanel.label3.Visible = true;
            this.InputPanel.label1.Text = "Number line";
            this.InputPanel.label2.Text = "Bars Interval";
            this.InputPanel.label3.Text = "Price Change";
            this.InputPanel.textBox3.Visible = true;
            this.InputPanel.textBox3.Text = Pricechange;
            this.InputPanel.Input1.Visible = true;
            this.InputPanel.Input2.Visible = true;
            this.InputPanel.Input1.SelectedIndex = Input1;
            this.InputPanel.Input2.SelectedIndex = Input2;
            this.InputPanel.colorPicker1.Items.Clear();
            this.InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            this.InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            this.InputPanel.colorPicker1.SelectedIndex = 0;
            this.AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(this.InputPanel.groupBoxSubGraph, SGNo);
        }
    }
}
