/*
 * Loads the shared InputPanel of the study selection form with the captions, controls and starting
 * values for one study's settings, with one method per study. Each method follows the same path:
 * fill the combo lists it needs through ADDComboBoxValues, set the label captions, make its rows
 * visible, and push the caller's saved values into combo indexes, text boxes, date pickers or the
 * check box. It then rebuilds the two-entry colour list and hands the subgraph choice to
 * SetRadioButtonByIndex, and in some methods the output choice to AddOutPutToInputTypeGrid. Rows
 * are numbered so that labelk pairs with either Inputk (a list choice) or textBoxk (free text).
 * None of the methods hides a control, so they only add to whatever the panel already shows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace HelperUtility
{
    partial class StudySelection : System.Windows.Forms.Form
    {
        //Gann Settings
        internal void SettingForGannSwing(int Input1, int Input2,string Pricechange,byte OType,byte OSelect,int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Both combo lists are filled with argument 0 before any SelectedIndex is set. A
            // WinForms ComboBox throws ArgumentOutOfRangeException for an index outside -1 to
            // Items.Count-1, so Input1 and Input2 must be loaded first. The caller's Input1 and
            // Input2 must fall inside the lists that ADDComboBoxValues produces. The trailing
            // argument i is forwarded unchanged to every fill call in this file.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label1.Text = "Number Of Required Swings";
            InputPanel.label2.Text = "Number Of Regular Swings";
            InputPanel.label3.Text = "Price Change";
            InputPanel.textBox3.Visible = true;
            // Pricechange goes into row 3's text box as given, with no parsing or range check
            // here.
            InputPanel.textBox3.Text = Pricechange;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input1.SelectedIndex = Input1;
            InputPanel.Input2.SelectedIndex = Input2;
            // Clearing keeps the list at exactly two entries across repeated calls. Without it,
            // each call would add another UpColor and DownColor pair, pushing the older pairs
            // behind the new ones.
            InputPanel.colorPicker1.Items.Clear();
            // Insert at 1 is only legal once index 0 exists on the emptied list, so the order
            // gives UpColor at 0 and DownColor at 1.
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            // Index 0 is valid only because the two inserts above leave at least one item, so
            // UpColor is the entry shown first.
            InputPanel.colorPicker1.SelectedIndex = 0;
            // OType and OSelect are passed on untouched; this method reads neither of them itself.
            AddOutPutToInputTypeGrid(OType, OSelect);
            // The subgraph number is applied after every other field, and each method in this file
            // ends with this same call.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //MACD Histogram settings
        internal void SettingForMACDHistogram(string l1, int l1v, int SType, string SPeriod, int LType, string LPeriod, int AType, string APeriod,int SGno, Color UpColor, Color DownColor,int i)
        {
            // Input1 takes list 0, while the three average-type combos Input2, Input4 and Input6
            // share list 7, so each type row offers the same choices. Every fill happens before
            // the matching SelectedIndex assignment below.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 7,i);
            ADDComboBoxValues(InputPanel.Input4, 7,i);
            ADDComboBoxValues(InputPanel.Input6, 7,i);
            // Only the first caption comes from the caller. Rows 2 to 7 alternate a type combo on
            // even rows with a length text box on odd rows. For example, row 2 is Input2 'Fast Avg
            // Type' and row 3 is textBox3 'Fast Length'.
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = "Fast Avg Type";
            InputPanel.label3.Text = "Fast Length";
            InputPanel.label4.Text = "Slow Avg Type";
            InputPanel.label5.Text = "Slow Length";
            InputPanel.label6.Text = "Avg Type";
            InputPanel.label7.Text = "Avg Length";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label7.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox7.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.Input6.Visible = true;
            // Each average type is an index into list 7 and each period is a raw string. The pairs
            // are SType with SPeriod, LType with LPeriod and AType with APeriod, one pair per two
            // rows.
            InputPanel.Input2.SelectedIndex = SType;
            InputPanel.textBox3.Text = SPeriod;
            InputPanel.Input4.SelectedIndex = LType;
            InputPanel.textBox5.Text = LPeriod;
            InputPanel.Input6.SelectedIndex = AType;
            InputPanel.textBox7.Text = APeriod;
            InputPanel.Input1.Visible = true;
            // l1v must index into the list 0 loaded into Input1 at the top, or the ComboBox throws
            // ArgumentOutOfRangeException.
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGno);
        }

        //Awesome Oscillator Settings
        internal void SettingForAwesomeOscillator(string l1, int l1v, string l2, int l2v, string SPeriod, string LPeriod, int AType, int SGno, Color UpColor, Color DownColor,int i)
        {
            // Input1 and Input2 take list 0, and the single average-type combo Input5 takes list
            // 7, the same type list the MACD method uses. Rows 3 and 4 are text rows for the two
            // lengths.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);
            ADDComboBoxValues(InputPanel.Input5, 7,i);
            // Captions for rows 1 and 2 come from the caller, so different first inputs can share
            // this layout. Rows 3 to 5 carry fixed captions.
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = "Fast Length";
            InputPanel.label4.Text = "Slow Length";
            InputPanel.label5.Text = "Avg Type";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input5.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.textBox3.Visible = true;
            // The fast and slow lengths stay strings here; nothing checks that they are numbers or
            // that the fast one is shorter.
            InputPanel.textBox3.Text = SPeriod; //ShortPeriod
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox4.Text = LPeriod; //LongPeriod
            // AType indexes Input5, so it has to fall inside list 7 as loaded above.
            InputPanel.Input5.SelectedIndex = AType;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGno);
        }

        //RSI Cutler
        internal void SettingForRSICutler(string Label1, int I1v, string RSIPeriod, int AvgPeriodType, string AvgPeriod, int SGNo, Color UpColor, Color DownColor,string OB,string OS,int i)
        {
            // The rows are: row 1 a list (Input1, list 0), row 2 a text box for the bar count, row
            // 3 a list (Input3, list 7) and row 4 a text box for the average length.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 7,i);
            InputPanel.label1.Text = Label1;
            InputPanel.label2.Text = "Number Of Bars";
            InputPanel.label3.Text = "Avg Type";
            InputPanel.label4.Text = "Avg Length";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input1.SelectedIndex = I1v;
            // RSIPeriod and AvgPeriod are written into textBox2 and textBox4 exactly as passed.
            InputPanel.textBox2.Text = RSIPeriod;
            InputPanel.Input3.SelectedIndex = AvgPeriodType;
            InputPanel.textBox4.Text = AvgPeriod;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // Only this method and the directional-movement one show groupBoxLimits and groupBox3
            // and fill the OB and OS boxes. The other methods leave those groups as they find
            // them.
            InputPanel.groupBoxLimits.Visible = true;
            InputPanel.groupBox3.Visible = true;
            InputPanel.textBoxOB.Text = OB;
            InputPanel.textBoxOS.Text = OS;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Avg Directional Movent settings
        internal void SettingForAvgDirMov(int lv,int l2v,int l3v,string Bars,int SGNo,Color UpColor,Color DownColor, string OB, string OS,int i)
        {
            // All three combos use list 0 and receive only indexes (lv, l2v, l3v). Every caption
            // is fixed in code, and row 4 is the free-text bar count.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 0,i);
            InputPanel.label1.Text = "Number Of Average Bars";
            InputPanel.label2.Text = "Directional Length";
            InputPanel.label3.Text = "Directional Average";
            InputPanel.label4.Text = "Number Of Bars";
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
            // Bars lands in textBox4, the text box that matches row 4's caption.
            InputPanel.textBox4.Text = Bars;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // The OB and OS limits are shown the same way as in the RSI method, as raw strings in
            // their own boxes.
            InputPanel.groupBoxLimits.Visible = true;
            InputPanel.groupBox3.Visible = true;
            InputPanel.textBoxOB.Text = OB;
            InputPanel.textBoxOS.Text = OS;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Lowest Between Dates settings
        internal void SettingForLowestBetDates(string L1, int L1v, string L2, DateTime FromDate, string L3, DateTime ToDate, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Only one combo is loaded. Rows 2 and 3 are the FromDate and ToDate pickers, whose
            // captions come from L2 and L3.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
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
            // picker's MinDate to MaxDate range, so both dates must lie inside those bounds.
            // Nothing here checks that FromDate comes before ToDate.
            InputPanel.FromDate.Value = FromDate;
            InputPanel.ToDate.Value = ToDate;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Highest Between Dates settings
        internal void SettingForHighestBetDates(string L1, int L1v, string L2, DateTime FromDate, string L3, DateTime ToDate,int SGNo, Color UpColor, Color DownColor,int i)
        {
            // Steps, controls and captions match the lowest-between-dates method, so the panel
            // looks the same for both studies.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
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
            // The same picker bounds apply as in the lowest-between-dates method: each date must
            // lie within its picker's MinDate and MaxDate.
            InputPanel.FromDate.Value = FromDate;
            InputPanel.ToDate.Value = ToDate;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Period_Price_PcntRange settings
        internal void SettingforPeriodPcntRange(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor,int i)
        {
            
            // Input3 takes list 2, which each of the five percentage and count range methods uses
            // for its row-3 combo. Input1 keeps list 0.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 2,i);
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
            // Bars is already a string, so ToString returns the same text. A null Bars throws
            // NullReferenceException at this call instead of leaving the box empty.
            InputPanel.textBox2.Text = Bars.ToString();
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // Output type and selection go to AddOutPutToInputTypeGrid before the subgraph radio
            // button is set, the same order every range method uses.
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Range_Pcnt_DwnChanges settings
        internal void SettingforRangePcntDwnH(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // The body matches the period percent-range method step for step: Input1 from list 0,
            // Input3 from list 2, the bar count in textBox2 and the output settings passed on.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 2,i);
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
            // A null Bars throws here, as in the period percent-range method.
            InputPanel.textBox2.Text = Bars.ToString();
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Range_Pcnt_UpChanges settings
        internal void SettingforRangePcntUpL(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // The steps are identical to the down-changes method, with Input1 from list 0 and
            // Input3 from list 2. Only the caller's captions and values tell the two apart on
            // screen.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 2,i);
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
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Range_DwnCount settings
        internal void SettingforRangeDwnCount(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Same sequence as the other range methods: load lists 0 and 2, then write l1v and l3v
            // as indexes and Bars as text.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 2,i);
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
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Range_UpCounts Settings
        internal void SettingforRangeUpCount(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Same sequence as the down-count method. l3v must index into list 2 and l1v into list
            // 0.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 2,i);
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
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Range_Lowest Settings
        internal void SettingforRangeLowest(string l1, int l1v, string l2, string Bars, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, TStudyDefinitionRecord StudySettings = default)
        {
            // StudySettings defaults to an empty record, but the Input1 lookup below reads
            // StudySettings.SubInputRec, so callers of this method pass it.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            // Only Input1 is loaded. Row 2 is the bar text box, and the third setting is a check
            // box instead of a combo, so there is no label3 caption.
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.chkIncludeFirstBar.Visible = true;
            // l3v acts as a flag: 1 ticks chkIncludeFirstBar and 0 clears it. Any other value,
            // such as 2, matches neither test and leaves the box in whatever state it already had.
            if (l3v == 1)
            { InputPanel.chkIncludeFirstBar.Checked = true; }
            if (l3v == 0)
            { InputPanel.chkIncludeFirstBar.Checked = false; }
            InputPanel.chkIncludeFirstBar.Text = "Include First Bar in Range";
            InputPanel.Input1.Visible = true;
            // The index here is not l1v itself but whatever FindMatchingIndex returns for l1v, the
            // record's SubInputRec.Input1 and the loaded Input1 list. That result still has to be
            // a valid index for Input1.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox2.Text = Bars.ToString();
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        //Two lines Settings
        internal void SettingForTwoLines(int Index1, int Index2, string Bars, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Both combos take list 0 and receive Index1 and Index2 directly, so those indexes
            // must fit the loaded lists. Row 3 holds the bar count as text.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            InputPanel.label1.Text = "End Point of Bar Object";
            InputPanel.label2.Text = "End Point of Another Bar Object";
            InputPanel.label3.Text = "Number of Bars";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input1.SelectedIndex = Index1;
            InputPanel.Input2.SelectedIndex = Index2;
            // Bars is assigned as is, without the ToString call the range methods use; for a
            // string the resulting text is the same.
            InputPanel.textBox3.Text = Bars;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // Outputtype and OutputSelect are handed on unread, as in the range methods.
            AddOutPutToInputTypeGrid(Outputtype, OutputSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);

        }

        //Ratio Lines Settings
        internal void SettingForRatioLines(int Index1, int Index2, string Bars, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor, int i, TStudyDefinitionRecord StudySettings = default)
        {
            // The layout and captions are identical to the two-lines method. The difference lies
            // in how the combo indexes are chosen below.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);
            InputPanel.label1.Text = "End Point of Bar Object";
            InputPanel.label2.Text = "End Point of Another Bar Object";
            InputPanel.label3.Text = "Number of Bars";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            // As in the lowest-range method, StudySettings is passed even though it is
            // optional, because SubInputRec is read here for both inputs.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(Index1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            // Input2 is resolved against SubInputRec.Input2 the same way Input1 is resolved
            // against SubInputRec.Input1, so each combo is matched through its own record field.
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(Index2, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.textBox3.Text = Bars;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("UpColor", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("DownColor", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // Output settings go to the grid before the subgraph choice, matching the order in the
            // two-lines method.
            AddOutPutToInputTypeGrid(Outputtype, OutputSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
    }
}
