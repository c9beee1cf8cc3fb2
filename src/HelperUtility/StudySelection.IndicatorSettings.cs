/*
 * Fills the study settings form's shared input panel for one indicator at a time. Each SettingFor
 * method loads the option lists of the combo boxes it uses, writes row captions, shows the rows it
 * needs and copies the caller's saved values into those controls. In most methods a row number
 * pairs labelN with either textBoxN or the combo InputN, so a caption and its value go on the same
 * number. Every SettingFor method rebuilds colorPicker1 as Up Color then Down Color and ends by
 * choosing a sub-graph radio button from SGNo; those that take OType and OSelect fill the output
 * grid just before that. show then opens the form modally and logs, rather than rethrows, any
 * failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TestColorPicker;

namespace HelperUtility
{
    internal partial class StudySelection : Form
    {
        #region |	Variable Initialization	|
        /// <summary>
        /// The panel that every SettingFor method and Reset write into; it must be assigned before
        /// any of them runs, because each one reads a member of it on its first line and a null
        /// panel would throw NullReferenceException.
        /// </summary>
        internal UserControl1 InputPanel;
        /// <summary>
        /// Owner window passed to ShowDialog in show, so the dialog opens on top of that form.
        /// </summary>
        private FrmChartNew chartForm;
        /// <summary>
        /// Inside methods with parameters named Input1 or Input2 (SettingForROCA, SettingForBoll,
        /// SettingForCCI, SettingForSignalCrossOver, SettingForNotOfSignals) those names mean the
        /// parameter, so assignments or reads there never reach these fields.
        /// </summary>
        public int Input1;
        public int Input2;
        public int Input3;
        public int Input4;
        public int Input6;

        #region SafetyVision
        /// <summary>
        /// Within SettingForNotOfSignals the name Input11 means that method's parameter, so this
        /// field is not touched there.
        /// </summary>
        public int Input11;

        #endregion


        #endregion
        #region |	MACD Settings	|

        /// <summary>
        /// Row 1 is the source combo captioned by l1, and rows 2 to 7 are three type/period pairs
        /// for short, long and average. Every combo beside a Type caption is loaded with list code
        /// 7, and the source combo with code 0; i goes unchanged to each load.
        /// </summary>
        internal void SettingForMACD(string l1, int l1v, int SType, string SPeriod, int LType, string LPeriod, int AType, string APeriod, int SGno, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 7, i);
            ADDComboBoxValues(InputPanel.Input4, 7, i);
            ADDComboBoxValues(InputPanel.Input6, 7, i);

            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = "Short Type ";
            InputPanel.label3.Text = "Short Period ";
            InputPanel.label4.Text = "Long Type ";
            InputPanel.label5.Text = "Long Period ";
            InputPanel.label6.Text = "Average Type ";
            InputPanel.label7.Text = "Average Period ";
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
            // The lists were loaded first because ComboBox accepts only -1 to Count-1 here and
            // throws ArgumentOutOfRangeException otherwise; for example SType 3 needs the code-7
            // list to hold at least four items.
            InputPanel.Input2.SelectedIndex = SType;
            // Periods arrive as strings and are shown as given; nothing in this method parses or
            // range-checks them, so the caller's text is what the user sees.
            InputPanel.textBox3.Text = SPeriod;
            InputPanel.Input4.SelectedIndex = LType;
            InputPanel.textBox5.Text = LPeriod;
            InputPanel.Input6.SelectedIndex = AType;
            InputPanel.textBox7.Text = APeriod;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            // Clear, then Insert at 0 and 1, keeps Up Color at index 0 and Down Color at index 1;
            // the Insert at 1 works only because index 0 was just filled, as inserting past Count
            // throws.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // Runs last; SGNo is handed on as the position of the radio button to check in
            // groupBoxSubGraph.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGno);
        }

        #endregion
        #region |	ROC Settings	|

        /// <summary>
        /// Rows are 1 source combo, 2 ROC period text, 3 average type combo, 4 average period text.
        /// Here Input1 is the parameter holding the saved row-1 index, not the field of the same
        /// name.
        /// </summary>
        internal void SettingForROCA(string Label1, int Input1, string ROCPeriod, int AvgPeriodType, string AvgPeriod, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 7, i);

            InputPanel.label1.Text = Label1;
            InputPanel.label2.Text = "ROC Period";
            InputPanel.label3.Text = "Average Type ";
            InputPanel.label4.Text = "Average Period ";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input1.SelectedIndex = Input1;
            InputPanel.Input3.SelectedIndex = AvgPeriodType;
            // ROCPeriod and AvgPeriod are placed as text without checks, in the same way as the
            // other period strings in this file.
            InputPanel.textBox2.Text = ROCPeriod;
            InputPanel.textBox4.Text = AvgPeriod;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        #region |	AverageBand Settings	|

        /// <summary>
        /// Same first three rows as the Bollinger layout, but rows 4 and 5 take their captions from
        /// l1 and l2 and show StdDeviation and Shift; I1 captions row 1 and I1V is its saved index.
        /// </summary>
        internal void SettingForAverageBand(string I1, int I1V, int AvgPeriodType, string AvgPeriod, string l1, string StdDeviation, string l2, string Shift, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 7, i);
            InputPanel.label1.Text = I1;
            InputPanel.label2.Text = "Average Type ";
            InputPanel.label3.Text = "Average Period ";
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

            // Both combos were loaded above, so I1V must fit the code-0 list and AvgPeriodType the
            // code-7 list.
            InputPanel.Input1.SelectedIndex = I1V;
            InputPanel.Input2.SelectedIndex = AvgPeriodType;
            InputPanel.textBox3.Text = AvgPeriod;
            InputPanel.textBox4.Text = StdDeviation;
            InputPanel.textBox5.Text = Shift;

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        #region |	Bollinger Settings	|

        /// <summary>
        /// Rows are source combo, average type combo, period text and number of standard
        /// deviations. Unlike SettingForAverageBand it fills the output grid from OType and OSelect
        /// before choosing the sub-graph.
        /// </summary>
        internal void SettingForBoll(string InputText, int Input1, int AvgPeriodType, string AvgPeriod, string StdDeviation, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 7, i);
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Text = "Average Type ";
            InputPanel.label3.Text = "Average Period ";
            InputPanel.label4.Text = "No Of StdDeviation";

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;

            // Text is set before the combos here; only the combo indices depend on the lists
            // loaded above, so this order is free.
            InputPanel.textBox3.Text = AvgPeriod;
            InputPanel.textBox4.Text = StdDeviation;

            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = Input1;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = AvgPeriodType;

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // Comes after the colour pair and before the sub-graph radio, the same order every
            // method with OType and OSelect uses.
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        #region |	RSI Settings 	|

        /// <summary>
        /// Same four-row layout as SettingForROCA, with RSIPeriod in row 2, plus the limits group
        /// and groupBox3, whose two text boxes receive OB and OS.
        /// </summary>
        internal void SettingForRSI(string Label1, int I1v, string RSIPeriod, int AvgPeriodType, string AvgPeriod, int SGNo, Color UpColor, Color DownColor, string OB, string OS, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 7, i);

            InputPanel.label1.Text = Label1;
            InputPanel.label2.Text = "RSI Period";
            InputPanel.label3.Text = "Average Type ";
            InputPanel.label4.Text = "Average Period ";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input1.SelectedIndex = I1v;
            InputPanel.textBox2.Text = RSIPeriod;
            InputPanel.Input3.SelectedIndex = AvgPeriodType;
            InputPanel.textBox4.Text = AvgPeriod;

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // These two groups are turned on here and in SettingForStoch, and among the methods in
            // this file only SettingForPrice turns them off.
            InputPanel.groupBoxLimits.Visible = true;
            InputPanel.groupBox3.Visible = true;

            InputPanel.textBoxOB.Text = OB;
            InputPanel.textBoxOS.Text = OS;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        #region |	Stoch Settings	|

        /// <summary>
        /// Has no source combo: row 1 is a text box holding Kper, so only Input3, beside the D Type
        /// caption, gets a list (code 7); rows 2 and 4 are K Slow and D period text.
        /// </summary>
        internal void SettingForStoch(string Kper, string KSlow, int DType, string DPer, int SGNo, Color UpColor, Color DownColor, string OB, string OS, int i)
        {
            ADDComboBoxValues(InputPanel.Input3, 7, i);

            InputPanel.label1.Text = "K Period ";
            InputPanel.label2.Text = "K Slow Period ";
            InputPanel.label3.Text = "D Type ";
            InputPanel.label4.Text = "D Period ";

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.textBox1.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input3.Visible = true;

            // DType is checked against the code-7 list loaded at the top of this method, the only
            // list loaded here.
            InputPanel.Input3.SelectedIndex = DType;
            InputPanel.textBox1.Text = Kper;
            InputPanel.textBox2.Text = KSlow;
            InputPanel.textBox4.Text = DPer;


            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            InputPanel.groupBoxLimits.Visible = true;
            InputPanel.groupBox3.Visible = true;

            // OB and OS are copied as text into the limit boxes shown just above, as in
            // SettingForRSI.
            InputPanel.textBoxOB.Text = OB;
            InputPanel.textBoxOS.Text = OS;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        #region |	SignalCrossOver Settings	|

        /// <summary>
        /// Rows 1 and 2 are both source combos loaded with code 0, and row 3 is the momentum change
        /// percent text. The int arguments Input1 and Input2 are not used as indices directly.
        /// </summary>
        internal void SettingForSignalCrossOver(int Input1, int Input2, string Pricechange, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, TStudyDefinitionRecord StudySettings = default)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;

            InputPanel.label1.Text = "Input1";
            InputPanel.label2.Text = "Input2";
            InputPanel.label3.Text = "Momentum Change (%)";

            InputPanel.textBox3.Visible = true;
            InputPanel.textBox3.Text = Pricechange;

            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;

            // StudySettings defaults to an empty record; callers pass the one whose SubInputRec
            // is set. FindMatchingIndex chooses the combo position from the int
            // argument, the stored sub-input and the combo's own items, so the position depends on
            // what ADDComboBoxValues just loaded.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(Input1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(Input2, StudySettings.SubInputRec.Input2, InputPanel.Input2);
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // Output grid and sub-graph follow the colour pair, in the same order as the other
            // methods taking OType and OSelect.
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion

        #region |NotOfSignals|
        /// <summary>
        /// Three combos, each loaded from its own list code (5, 0, 2), with captions only for rows
        /// 1 and 2; Input11 is shown without a label of its own.
        /// </summary>
        internal void SettingForNotOfSignals(int Input11, int Input1, int Input2,
            byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, TStudyDefinitionRecord StudySettings = default)
        {
            ADDComboBoxValues(InputPanel.Input11, 5, i);
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 2, i);
           
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            
            InputPanel.label1.Text = "NoOfDaysSignals";
            InputPanel.label2.Text = "Type";
            

            // All three combos are made visible before their indices are resolved below.
            InputPanel.Input11.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            
            // StudySettings is passed here too. All three lookups read
            // StudySettings.SubInputRec, and Input11 is resolved first, against the list loaded
            // with code 5 above.
            InputPanel.Input11.SelectedIndex = FindMatchingIndex(Input11, StudySettings.SubInputRec.Input11, InputPanel.Input11);
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(Input1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input2.SelectedIndex = FindMatchingIndex(Input2, StudySettings.SubInputRec.Input2, InputPanel.Input2);
           
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // OType and OSelect fill the output grid after the combos and colours are set.
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        #endregion


        #region |	WilliamR Settings	|

        /// <summary>
        /// One source combo and one text row: Inpu1 is the saved row-1 index, applied after its
        /// list is loaded; Text captions row 2 and R is its value.
        /// </summary>
        internal void SettingForWilliamR(string InputText, int Inpu1, string R, int SGNo, string Text, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
         
            InputPanel.label1.Visible = true;
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Visible = true;
            InputPanel.label2.Text = Text;
            InputPanel.Input1.Visible = true;
            // Inpu1 must be within the code-0 list just loaded, or the assignment throws.
            InputPanel.Input1.SelectedIndex = Inpu1;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox2.Text = R;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        #endregion
        #region |	CCI Settings	|

        /// <summary>
        /// The captions of rows 2 and 3 come from the string parameters label1 and label2, not the
        /// panel controls of those names, and the rows show Period and Multiplier.
        /// </summary>
        internal void SettingForCCI(string InputText, int Input1, string label1, string Period, string label2, string Multiplier, int SGNo, Color UpColor, Color DownColor, int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);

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
            // Input1 is the parameter here, the saved index into the code-0 list loaded at the
            // top.
            InputPanel.Input1.SelectedIndex = Input1;

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        #region |	AVGTP Settings	|

        /// <summary>
        /// Loads no lists, sets no captions and changes no visibility; only the colour pair, output
        /// grid and sub-graph are set, so the panel rows stay as they were before the call.
        /// </summary>
        internal void SettingForAvgTP(int SGNo, byte OType, byte OSelect, Color UpColor, Color DownColor, int i, TStudyDefinitionRecord StudySettings = default)
        {
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        #region |	VWAP Settings	|

        /// <summary>
        /// Same steps as SettingForAvgTP, in the same order: colours, output grid, then sub-graph.
        /// </summary>
        internal void SettingForVWAP(int SGNo, byte OType, byte OSelect, Color UpColor, Color DownColor, int i, TStudyDefinitionRecord StudySettings = default)
        {
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        #region |	Price Settings	|

        /// <summary>
        /// The only method here that hides controls: it turns off labels 1 to 6, text boxes 1 to 6
        /// and both limit groups. The combos, label7 and textBox7 keep whatever visibility they
        /// had.
        /// </summary>
        internal void SettingForPrice(int SGNo, Color UpColor, Color DownColor)
        {
            InputPanel.label1.Visible = false;
            InputPanel.label2.Visible = false;
            InputPanel.label3.Visible = false;
            InputPanel.label4.Visible = false;
            InputPanel.label3.Visible = false;
            InputPanel.label4.Visible = false;
            InputPanel.label5.Visible = false;
            InputPanel.label6.Visible = false;
            InputPanel.textBox3.Visible = false;
            InputPanel.textBox4.Visible = false;
            InputPanel.textBox5.Visible = false;
            InputPanel.textBox6.Visible = false;
            InputPanel.textBox1.Visible = false;
            InputPanel.textBox2.Visible = false;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            
            // Hides the limits group and groupBox3 that SettingForRSI and SettingForStoch show.
            InputPanel.groupBoxLimits.Visible = false;
            InputPanel.groupBox3.Visible = false;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        #region |	Peak Trough Settings	|

        /// <summary>
        /// Like SettingForAvgTP without the unused arguments: no lists, captions or visibility
        /// changes; OType and OSelect go to the output grid before the sub-graph is chosen.
        /// </summary>
        internal void SettingForPeakTrough(byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor)
        {
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new ColorPicker.ColorInfo("Up Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new ColorPicker.ColorInfo("Down Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        #endregion
        /// <summary>
        /// Puts the picker back to Red for Up Color and Blue for Down Color and selects Up Color;
        /// rows, captions and the sub-graph choice are left untouched.
        /// </summary>
        internal void Reset()
        {
            InputPanel.colorPicker1.Items.Clear();
            // Add on the cleared list gives the same positions, 0 then 1, that the SettingFor
            // methods get from Insert.
            InputPanel.colorPicker1.Items.Add(new ColorPicker.ColorInfo("Up Color", Color.Red));
            InputPanel.colorPicker1.Items.Add(new ColorPicker.ColorInfo("Down Color", Color.Blue));
            InputPanel.colorPicker1.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens this form modally; the call blocks until the dialog closes.
        /// </summary>
        internal void show(FrmChartNew f)
        {
            try
            {
                // The chartForm field is the owner; the DialogResult that ShowDialog returns is
                // discarded.
                ShowDialog(chartForm);


            }
            catch (Exception exception)
            {
                // Any exception is logged and swallowed, so the caller gets no sign that the
                // dialog failed to open.
                IntellectExtensions.Log(exception);
            }
        }
    }
}
