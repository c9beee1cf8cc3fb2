/*
 * Fills the shared InputPanel with the settings of one study type at a time, with one method per
 * study. Each method loads the option lists of the combo boxes it uses with ADDComboBoxValues,
 * then sets the caption texts and makes its labels, combo boxes and text boxes visible. It then
 * restores the stored selections and text values. Every method rebuilds colorPicker1 from an empty
 * list, and every one ends by choosing the subgraph radio button from SGNo; those given an output
 * type and selection also pass them to AddOutPutToInputTypeGrid. None of the methods hides a
 * control, so anything already visible on the panel stays visible after a call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    internal partial class StudySelection : Form
    {
        #region StudySelection Control Settings Lowest Lines
        /// <summary>
        ///  This function will be responsible for fill all the description about Lowest Line Elements 
        ///  in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForLowestLines(int Index1, int Index2, string Bars, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor,int i,[Optional]TStudyDefinitionRecord StudySettings)
        {
            // Both combo boxes are filled before any SelectedIndex is assigned below, so the
            // restored index refers to an item list that already exists; the same fill-then-select
            // order holds in every method here.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);

            // Only label1 and label2 are captioned and shown; the Bars argument is not placed in
            // any text box by this method, unlike the Sum Lines variant.
            InputPanel.label1.Text = "Prices array";
            InputPanel.label2.Text = "Periods bars";

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;

            // The stored index is not assigned directly: FindMatchingIndex receives it together
            // with the record's SubInputRec value and the target combo box, and its result becomes
            // the selection. StudySettings is read here, so this path depends on the record passed
            // in.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex( Index1 , StudySettings.SubInputRec.Input1, InputPanel.Input1 );
            InputPanel.Input2.SelectedIndex = FindMatchingIndex( Index2 , StudySettings.SubInputRec.Input2, InputPanel.Input2 );

            // Clearing first keeps repeated calls from piling up entries; after the clear, the two
            // inserts land at fixed positions, with the up colour at 0 and the down colour at 1.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color",UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            // Index 0 is the up-colour entry just inserted, so the picker opens on the up colour
            // whatever was selected before.
            InputPanel.colorPicker1.SelectedIndex = 0;
            
            // Hands the output type and output selection bytes on unchanged to the output grid.
            AddOutPutToInputTypeGrid(Outputtype,OutputSelect);

            // SGNo picks which radio button in the subgraph group box is set.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Settings Sum Lines
        /// <summary>
        ///  This function will be responsible for fill all the description about Sum Line Elements 
        ///  in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSumLines(int Index1, int Index2, string Bars, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            // Same two-combo layout as Lowest Lines, plus a third row that uses a text box rather
            // than a combo box.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);

            InputPanel.label1.Text = "Prices array";
            InputPanel.label2.Text = "Periods bars";
            // Row 3 pairs label3 with textBox3, and Bars is written into that text box further
            // down.
            InputPanel.label3.Text = "Ignore";

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;

            // Both stored indices go through FindMatchingIndex with the matching SubInputRec
            // fields, Input1 for the first combo box and Input2 for the second.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex( Index1 , StudySettings.SubInputRec.Input1, InputPanel.Input1 );
            InputPanel.Input2.SelectedIndex = FindMatchingIndex( Index2 , StudySettings.SubInputRec.Input2, InputPanel.Input2 );

            // Bars is shown verbatim as text, so any string passed in, including an empty one,
            // appears as typed.
            InputPanel.textBox3.Text = Bars;

            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // As in the other line studies, the output type and selection are passed on only after
            // the colour list is rebuilt.
            AddOutPutToInputTypeGrid(Outputtype,OutputSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Settings Highest Lines
        /// <summary>
        ///  This function will be responsible for fill all the description about Highest Line Elements 
        ///  in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForHighestLines(int Index1, int Index2, string Bars, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            // Same layout and steps as Lowest Lines: two combo boxes for prices and periods, with
            // no text-box row.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);

            InputPanel.label1.Text = "Prices array";
            InputPanel.label2.Text = "Periods bars";

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;

            // Both selections come from FindMatchingIndex, so the record's SubInputRec values must
            // match what was stored for this study.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex( Index1 , StudySettings.SubInputRec.Input1, InputPanel.Input1 );
            InputPanel.Input2.SelectedIndex = FindMatchingIndex( Index2 , StudySettings.SubInputRec.Input2, InputPanel.Input2 );

            // The colour list is rebuilt from empty, leaving exactly two entries, up then down.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            AddOutPutToInputTypeGrid(Outputtype,OutputSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Carry Forward Rate
        /// <summary>
        ///  This function will be responsible for fill all the description about Carry Forward 
        ///  Rate Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForCarryFwRate(int Index, int SGNo, Color UpColor, Color DownColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            // Only one input row is used: a single combo box filled with the same list argument 0
            // as the price combo boxes elsewhere.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            InputPanel.label1.Text = "Prices array";

            InputPanel.label1.Visible = true;
            InputPanel.Input1.Visible = true;

            // The index is mapped through FindMatchingIndex against SubInputRec.Input1 rather than
            // assigned as is.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex( Index , StudySettings.SubInputRec.Input1, InputPanel.Input1 );

            // The colour list is rebuilt to hold exactly two entries, up at 0 and down at 1.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // This study has no output-type arguments, so AddOutPutToInputTypeGrid is not called;
            // only the subgraph choice follows the colours.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Carry Back Rate
        /// <summary>
        ///  This function will be responsible for fill all the description about Carry Back 
        ///  Rate Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForCarryBackRate(int Index, int SGNo, Color UpColor, Color DownColor,int i)
        {
            // Single price combo box, like Carry Forward Rate, but this method takes no study
            // record.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            InputPanel.label1.Text = "Prices array";

            InputPanel.label1.Visible = true;
            InputPanel.Input1.Visible = true;

            // Without a record, Index is used directly as the position in the freshly filled list.
            // For example, 2 selects the third item, and a value outside the list is not mapped by
            // FindMatchingIndex here.
            InputPanel.Input1.SelectedIndex = Index;

            // The two colour entries are rebuilt exactly as in the other single-input studies.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Line Abs
        /// <summary>
        ///  This function will be responsible for fill all the description about Line ABS
        ///  Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForLineAbs(int Index, int SGNo, Color UpColor, Color DownColor,int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            // One price combo box, restored through FindMatchingIndex like Carry Forward Rate.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            InputPanel.label1.Text = "Prices array";

            InputPanel.label1.Visible = true;
            InputPanel.Input1.Visible = true;

            // The record's SubInputRec.Input1 is read, so a record must be supplied on this path.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex( Index , StudySettings.SubInputRec.Input1, InputPanel.Input1 );

            // Up colour at 0 and down colour at 1; no output grid call follows for this study.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Cummulative Average Line
        /// <summary>
        ///  This function will be responsible for fill all the description about Cummulative 
        ///  Average Line Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForCummAvgLine(int Index, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Single price combo box with no study record, so the selection below is a raw index.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            InputPanel.label1.Text = "Prices array";

            InputPanel.label1.Visible = true;
            InputPanel.Input1.Visible = true;

            // Index is assigned directly as a position in the list just loaded by
            // ADDComboBoxValues.
            InputPanel.Input1.SelectedIndex = Index;

            // The colour entries are rebuilt the same way as for the other single-input studies.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Average Lines
        /// <summary>
        ///  This function will be responsible for fill all the description about Average Line 
        ///  Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForAvgLines(int Index1, int Index2, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Both combo boxes are filled before either selection is set, which is the order the
            // direct index assignments below depend on.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);

            InputPanel.label1.Text = "Prices array";
            InputPanel.label2.Text = "Periods bars";

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.Input1.Visible = true;
            // Unlike the Lowest, Sum and Highest Lines methods, Index1 and Index2 are used as raw
            // list positions, because no study record is passed to map them.
            InputPanel.Input1.SelectedIndex = Index1;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = Index2;

            // The colour list is rebuilt to the two fixed entries before the output grid is
            // updated.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // OType and OSelect feed the output grid just as Outputtype and OutputSelect do in the
            // other methods.
            AddOutPutToInputTypeGrid(OType,OSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Cut Line Down
        /// <summary>
        ///  This function will be responsible for fill all the description about Cut Line Down
        ///  Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForCutLineDown(int Index1, int Index2, string Bars, int Index4, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            // Input4 is loaded with list argument 2, while the price and period combo boxes use 0,
            // so the fourth row offers a different set of choices.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);
            ADDComboBoxValues(InputPanel.Input4, 2,i);

            InputPanel.label1.Text = "Prices array";
            InputPanel.label2.Text = "Periods bars";
            // This is the widest line layout: rows 1, 2 and 4 are combo boxes, and row 3 is a text
            // box captioned Ignore.
            InputPanel.label3.Text = "Ignore";
            InputPanel.label4.Text = "Under Test";

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;

            // Input4 is restored first, from SubInputRec.Input4. Each combo box is matched against
            // its own SubInputRec field, so the order of these three assignments does not change
            // the result.
            InputPanel.Input4.SelectedIndex = FindMatchingIndex( Index4 , StudySettings.SubInputRec.Input4, InputPanel.Input4 );
            InputPanel.Input1.SelectedIndex = FindMatchingIndex( Index1 , StudySettings.SubInputRec.Input1, InputPanel.Input1 );
            InputPanel.Input2.SelectedIndex = FindMatchingIndex( Index2 , StudySettings.SubInputRec.Input2, InputPanel.Input2 );
            // The Bars string goes into the row-3 text box as is.
            InputPanel.textBox3.Text = Bars;

            // Two colour entries are inserted, then index 0 selects the up colour.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));

            InputPanel.colorPicker1.SelectedIndex = 0;

            // The output type and selection pass on to the grid after the inputs and colours are
            // set.
            AddOutPutToInputTypeGrid(Outputtype,OutputSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Cut Level Up
        /// <summary>
        ///  This function will be responsible for fill all the description about Cut Level Up
        ///  Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForCutLevelUp(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            // The captions come from the caller (l1, l2, l3) instead of being fixed. Row 1 and row
            // 3 are combo boxes; Input3 uses list argument 2, like Input4 in Cut Line Down.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 2,i);

            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.Input3.Visible = true;
            // l3v and l1v are stored indices mapped through FindMatchingIndex with
            // SubInputRec.Input3 and Input1.
            InputPanel.Input3.SelectedIndex = FindMatchingIndex( l3v , StudySettings.SubInputRec.Input3, InputPanel.Input3 );
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = FindMatchingIndex( l1v , StudySettings.SubInputRec.Input1, InputPanel.Input1 );

            // Row 2 is a text box, not a combo box: Input2 is left untouched, and the Bars text
            // goes into textBox2 under label2.
            InputPanel.textBox2.Visible = true;
            // Bars is already a string, so ToString returns the same text.
            InputPanel.textBox2.Text = Bars.ToString();

            // The colour list is rebuilt with up at 0 and down at 1.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // The caller's OType and OSelect set the output grid.
            AddOutPutToInputTypeGrid(OType,OSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Above Level
        /// <summary>
        ///  This function will be responsible for fill all the description about Above Level
        ///  Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForAboveLevel(string l1, int l1v, string l2, string l2v, string l3, string l3v, string l4, int l4v, byte OType, byte OSelect, int SGNo, Color UpColor, int i, [Optional]TStudyDefinitionRecord StudySettings)
        {
            // Rows 1 and 4 are combo boxes (Input4 with list argument 2); rows 2 and 3 are text
            // boxes holding the l2v and l3v strings.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input4, 2,i);

            // Here the controls are made visible before their texts are set, the reverse of most
            // methods; the resulting panel state is the same.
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
            // Both combo selections are mapped through FindMatchingIndex using SubInputRec.Input1
            // and Input4.
            InputPanel.Input1.SelectedIndex = FindMatchingIndex( l1v , StudySettings.SubInputRec.Input1, InputPanel.Input1 );
            InputPanel.Input4.SelectedIndex = FindMatchingIndex( l4v , StudySettings.SubInputRec.Input4, InputPanel.Input4 );
            InputPanel.textBox2.Text = l2v;
            InputPanel.textBox3.Text = l3v;

            // This is the only method here that gets no down colour: after the clear, the picker
            // holds one entry, so SelectedIndex 0 is the only valid choice.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // The output grid is updated right after the single colour entry is added.
            AddOutPutToInputTypeGrid(OType,OSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control AVG Wilder Smo
        /// <summary>
        ///  This function will be responsible for fill all the description about AVG Wilder 
        ///  Smo Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingforAvgWilderSmo(string l1,int l1v,string l2,string Bars,string l3,int l3v,byte OType,byte OSelect,int SGNo,Color UpColor,Color DownColor,int i)
        {
            // Same row layout as Cut Level Up: combo boxes in rows 1 and 3 (Input3 with list
            // argument 2) and a text box in row 2.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 2,i);

            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.Input1.Visible = true;
            // No study record is taken, so l1v and l3v are applied directly as list positions; for
            // example, l3v = 0 picks the first item that ADDComboBoxValues placed in Input3.
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = l3v;

            InputPanel.textBox2.Visible = true;
            // Bars goes into textBox2, the row-2 text box, as in Cut Level Up.
            InputPanel.textBox2.Text = Bars.ToString();

            // The colour list is rebuilt to the two fixed entries.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // The output type and selection are passed on unchanged.
            AddOutPutToInputTypeGrid(OType,OSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Value Trade
        /// <summary>
        ///  This function will be responsible for fill all the description about Value Trade
        ///  Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForValTrade(int Index, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Input1 is loaded and the caption is set, but this method itself does not set label1
            // or Input1 visible.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            InputPanel.label1.Text = "Prices array";
            // Index is assigned directly as a list position, after the list is filled.
            InputPanel.Input1.SelectedIndex = Index;

            // Two colour entries are inserted, up at 0 and down at 1.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // There is no output grid call for this study; only the subgraph choice remains.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control ON Balance Volume
        /// <summary>
        ///  This function will be responsible for fill all the description about ON Balance Volume
        ///  Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForOnBalVol(int SGNo, byte OType, byte OSelect, Color UpColor, Color DownColor, int i)
        {
            // This study needs no input rows, so no combo box is loaded and no label is shown;
            // only the colours, output grid and subgraph are set, and i goes unused.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // The output grid follows the colour rebuild, as in the other studies that take OType
            // and OSelect.
            AddOutPutToInputTypeGrid(OType,OSelect);

            // SGNo chooses the subgraph radio button, just as in every other method here.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Noise _PcntFree Rate
        /// <summary>
        ///  This function will be responsible for fill all the description about Noise % Free
        ///  Rate Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForNoisePcntFreeRate(string InputText, int Inpu1, string R, int SGNo, string Text, Color UpColor, Color DownColor, int i)
        {
            // One combo box plus one text box; both captions come from the caller (InputText for
            // row 1, Text for row 2).
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            InputPanel.label1.Visible = true;
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Visible = true;
            InputPanel.label2.Text = Text;
            InputPanel.Input1.Visible = true;
            // Inpu1 is used directly as the selected position in the list just loaded.
            InputPanel.Input1.SelectedIndex = Inpu1;

            InputPanel.textBox2.Visible = true;
            // R is shown verbatim in the row-2 text box under the Text caption.
            InputPanel.textBox2.Text = R;
            // The colour list is rebuilt with two entries; no output grid call is made for this
            // study.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Signal Stoch Cros Avg
        /// <summary>
        ///  This function will be responsible for fill all the description about Signal Stoch 
        ///  Cros Avg Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSignalStochCrosAvg(string l1 , int l1v , string l2, int l2v , string l3, int l3v, string l4, int l4v, string l5 , string l5v , string l6 , string l6v, string l7 , string l7v , string l8 , string l8v, byte OType , byte OSelect , int SGNo , Color UpColor , Color DownColor,string OB,string OS,int i)
        {
            // Rows 1 to 3 share list argument 0, and Input4 is loaded with argument 7, so it
            // offers its own set of choices.
            ADDComboBoxValues(InputPanel.Input1, 0,i);
            ADDComboBoxValues(InputPanel.Input2, 0,i);
            ADDComboBoxValues(InputPanel.Input3, 0,i);
            ADDComboBoxValues(InputPanel.Input4, 7, i);

            // All eight labels are shown. Rows 1 to 4 pair with combo boxes and rows 5 to 8 with
            // text boxes, and the captions come from l1 to l8.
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
            // The four combo selections are raw indices (l1v to l4v) applied after each list is
            // filled; no study record is used to map them.
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.Input4.Visible = true;
            InputPanel.Input4.SelectedIndex = l4v;

            // The row 5 to 8 values are strings written straight into textBox5 to textBox8.
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox6.Text = l6v;
            InputPanel.textBox7.Text = l7v;
            InputPanel.textBox8.Text = l8v;

            // textBox4 is made visible here although no text is assigned to it in this method.
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox6.Visible = true;
            InputPanel.textBox7.Visible = true;
            InputPanel.textBox8.Visible = true;

            // This is the only method that shows groupBoxLimits; the OB and OS strings fill its
            // two text boxes.
            InputPanel.groupBoxLimits.Visible = true;
            InputPanel.textBoxOB.Text = OB;
            InputPanel.textBoxOS.Text = OS;

            // The colour list is rebuilt to the usual two entries, up then down.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;

            // The output type and selection go to the grid after all inputs are set.
            AddOutPutToInputTypeGrid(OType,OSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Signal RSIOBS
        /// <summary>
        ///  This function will be responsible for fill all the description about Signal RSIOBS
        ///  Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSignalRSIOBS(string l1 , int l1v , string Period , string FPeriod , string SPeriod, int SGNo , string PeriodText , string FPeriodText , string SPeriodText , byte OType , byte OSelect , Color UpColor , Color DownColor,int i)
        {
            // Only row 1 is a combo box. Rows 2 to 4 are text boxes for the period, FPeriod and
            // SPeriod strings, captioned by the matching *Text arguments.
            ADDComboBoxValues(InputPanel.Input1, 0,i);

            InputPanel.label1.Text = l1;
            // Each caption pairs with the text box in its own row: PeriodText with textBox2,
            // FPeriodText with textBox3 and SPeriodText with textBox4.
            InputPanel.label2.Text = PeriodText;
            InputPanel.label3.Text = FPeriodText;
            InputPanel.label4.Text = SPeriodText;

            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input1.Visible = true;

            InputPanel.textBox2.Text = Period;
            InputPanel.textBox3.Text = FPeriod;
            InputPanel.textBox4.Text = SPeriod;
            // l1v is applied directly as a list position, after Input1 has been filled.
            InputPanel.Input1.SelectedIndex = l1v;

            // Two colour entries are inserted before the output grid is updated.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType,OSelect);

            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion

        #region StudySelection Control Signal Key Reversal
        /// <summary>
        ///  This function will be responsible for fill all the description about Signal Key 
        ///  Reversal Elements in scan window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SettingForSignalKeyRev(int SGNo,byte OType,byte OSelect, Color UpColor, Color DownColor,int i)
        {
            // Like On Balance Volume, no input rows are loaded or shown; only the colours, output
            // grid and subgraph are set, and i goes unused.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("OUp Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("ODown Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // OType and OSelect are passed on to the grid unchanged.
            AddOutPutToInputTypeGrid(OType,OSelect);

            // The subgraph radio button is set last, as in every method here.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
        }
        #endregion
    }
}
