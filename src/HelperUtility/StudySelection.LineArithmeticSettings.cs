/*
 * Fills the shared InputPanel of the StudySelection form with the controls one line study needs:
 * captions, input selectors, a numeric text box, an Up/Down colour list, an output grid and a
 * sub-graph choice. Every method follows the same sequence. It loads the combo boxes it will use
 * through ADDComboBoxValues, sets captions and visibility, and picks selections. It then rebuilds
 * colorPicker1, calls AddOutPutToInputTypeGrid when it takes output bytes, and ends with
 * SetRadioButtonByIndex. Selections come either straight from an int argument or, where a
 * TStudyDefinitionRecord is taken, from FindMatchingIndex with the matching SubInputRec slot. All
 * methods except the two Qty ones only switch controls on, so anything an earlier layout made
 * visible stays visible through them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace HelperUtility
{
	internal partial class StudySelection : Form
	{
		/// <summary>
		/// Shows one selector captioned by InputText, a second caption Text over textBox2 holding
		/// R, and an Up/Down colour pair. It takes no study record, so Inpu1 is used as the
		/// selection index as is. The NoInlining attribute, repeated on each method here, keeps the
		/// JIT from inlining the method into its callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForLineDiv(string InputText, int Inpu1, string R, int SGNo, string Text, Color UpColor, Color DownColor, int i)
		{
			// The list must be filled before Input1.SelectedIndex is set below. A WinForms
			// ComboBox throws ArgumentOutOfRangeException for an index at or past its item count,
			// so with Inpu1 = 3 this call must leave at least four entries.
			ADDComboBoxValues(InputPanel.Input1, 0, i);

			InputPanel.label1.Visible = true;
			InputPanel.label1.Text = InputText;
			InputPanel.label2.Visible = true;
			InputPanel.label2.Text = Text;
			InputPanel.Input1.Visible = true;
			InputPanel.Input1.SelectedIndex = Inpu1;
			InputPanel.textBox2.Visible = true;
			InputPanel.textBox2.Text = R;
			// Clearing first stops repeated calls from piling up entries. After it the inserts
			// take the count from 0 to 1 to 2, leaving "Up" at position 0 and "Down" at 1. They
			// run in index order, so position 1 goes right after the entry just placed at 0.
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			// Selecting 0 makes the Up entry current; with two entries, 0 and 1 are the only valid
			// choices.
			InputPanel.colorPicker1.SelectedIndex = 0;

			// Runs last, after every input is set, passing SGNo together with groupBoxSubGraph. In
			// this method the int i is only passed on to ADDComboBoxValues.
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);

		}
		/// <summary>
		/// Same controls as SettingForLineDiv, but the Input1 selection is worked out by
		/// FindMatchingIndex from Inpu1 and the record's first input slot,
		/// StudySettings.SubInputRec.Input1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForLineMult(string InputText, int Inpu1, string R, int SGNo, string Text, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);

			InputPanel.label1.Visible = true;
			InputPanel.label1.Text = InputText;
			InputPanel.label2.Visible = true;
			InputPanel.label2.Text = Text;
			InputPanel.Input1.Visible = true;
			// FindMatchingIndex receives the incoming index, the value stored in the record's
			// first slot and the freshly filled combo box. Whatever it returns becomes the
			// selection, so it has to lie in the range the combo box accepts, from -1 up to one
			// less than its item count.
			InputPanel.Input1.SelectedIndex = FindMatchingIndex(Inpu1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
			InputPanel.textBox2.Visible = true;
			InputPanel.textBox2.Text = R;
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;

			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Quantity layout: keeps the caption Text, the R value in textBox2, the colour pair and
		/// the sub-graph choice. No combo list is loaded, because no selector is shown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForLineMultQty(string R, int SGNo, string Text, Color UpColor, Color DownColor, int i)
		{
			// Hiding label1 and Input1 keeps a selector from an earlier one-input layout from
			// showing next to the quantity box. This is the only method here that hides them.
			InputPanel.label1.Visible = false;
			InputPanel.Input1.Visible = false;
			InputPanel.label2.Visible = true;
			InputPanel.label2.Text = Text;
			InputPanel.textBox2.Visible = true;
			InputPanel.textBox2.Text = R;
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;

			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// The body matches SettingForLineMult step for step, including the FindMatchingIndex
		/// lookup on the record's first input slot.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForLineSub(string InputText, int Inpu1, string R, int SGNo, string Text, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);

			InputPanel.label1.Visible = true;
			InputPanel.label1.Text = InputText;
			InputPanel.label2.Visible = true;
			InputPanel.label2.Text = Text;
			InputPanel.Input1.Visible = true;
			InputPanel.Input1.SelectedIndex = FindMatchingIndex(Inpu1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
			InputPanel.textBox2.Visible = true;
			InputPanel.textBox2.Text = R;
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;

			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Two-input layout with a lookback count. Input1 and Input2 are loaded with the same
		/// arguments, and label3 with textBox3 carries Bars. The output type and selection bytes go
		/// to AddOutPutToInputTypeGrid.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForDiff(int Index1, int Index2, string Bars, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			// Both selectors get their lists before either selection below is set, for the same
			// range reason as in SettingForLineDiv.
			ADDComboBoxValues(InputPanel.Input1, 0, i);
			ADDComboBoxValues(InputPanel.Input2, 0, i);

			InputPanel.label1.Text = "Select 1St Input";
			InputPanel.label2.Text = "Select 2nd Input";
			InputPanel.label3.Text = "Lookback Bars";

			InputPanel.label1.Visible = true;
			InputPanel.label2.Visible = true;
			InputPanel.label3.Visible = true;
			InputPanel.textBox3.Visible = true;
			InputPanel.Input1.Visible = true;
			InputPanel.Input2.Visible = true;
			// Each selector is matched against its own record slot: Input1 against
			// SubInputRec.Input1 and Input2 against SubInputRec.Input2. Swapping them would pair
			// each index with the other slot's stored value.
			InputPanel.Input1.SelectedIndex = FindMatchingIndex(Index1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
			InputPanel.Input2.SelectedIndex = FindMatchingIndex(Index2, StudySettings.SubInputRec.Input2, InputPanel.Input2);
			InputPanel.textBox3.Text = Bars;
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			// Called after the colour list is rebuilt and before the sub-graph choice. Outputtype
			// and OutputSelect are passed unchanged.
			AddOutPutToInputTypeGrid(Outputtype, OutputSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Single-input layout with the fixed caption "Select Input". It sets no text box and adds
		/// no output grid. It touches only Input1, its caption, the colours and the sub-graph
		/// choice.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForCummLine(int Index, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);

			InputPanel.label1.Text = "Select Input";
			InputPanel.label1.Visible = true;
			InputPanel.Input1.Visible = true;
			// The first record slot decides the match here, as in the other record-based
			// single-input methods.
			InputPanel.Input1.SelectedIndex = FindMatchingIndex(Index, StudySettings.SubInputRec.Input1, InputPanel.Input1);
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;

			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Two selectors with fixed captions and indexes used directly, as in SettingForLineDiv.
		/// Index1 and Index2 must already be valid positions in the lists ADDComboBoxValues loads
		/// just above, or the assignments throw.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForLines(int Index1, int Index2, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);
			ADDComboBoxValues(InputPanel.Input2, 0, i);

			InputPanel.label1.Text = "Select 1St Input";
			InputPanel.label2.Text = "Select 2nd Input";
			InputPanel.label1.Visible = true;
			InputPanel.label2.Visible = true;
			InputPanel.Input1.Visible = true;
			InputPanel.Input1.SelectedIndex = Index1;
			InputPanel.Input2.Visible = true;
			InputPanel.Input2.SelectedIndex = Index2;
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			// Output grid before sub-graph choice, the same closing order used by every method
			// here that takes output bytes.
			AddOutPutToInputTypeGrid(OType, OSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Only the first selector is shown. NamespaceDeclaration and Input2 are hidden explicitly so that a
		/// previous two-input layout does not stay visible.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForLinesQty(int Index1, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
		{
			// Only Input1 gets a list; Input2 is hidden below and its items are left as they are.
			ADDComboBoxValues(InputPanel.Input1, 0, i);

			InputPanel.label1.Text = "Select 1St Input";
			InputPanel.label1.Visible = true;
			InputPanel.label2.Visible = false;
			InputPanel.Input1.Visible = true;
			// Index1 is applied as is, with no record lookup, so it must fit the list loaded
			// above.
			InputPanel.Input1.SelectedIndex = Index1;
			InputPanel.Input2.Visible = false;
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(OType, OSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Layout built from caller captions l1, l2 and l3. Input1 is loaded with 0 and Input3 with
		/// 2. Bars goes to textBox2 under label2, and Input2 and textBox3 are not touched.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForMoveDwn(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);
			// In every method here, Input3 and Input4 are loaded with 2 and Input1 and Input2 with
			// 0. A given slot is always filled with the same second argument, whichever method
			// fills it.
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
			// Input3 is matched against the record's third slot, SubInputRec.Input3, not the
			// second.
			InputPanel.Input3.SelectedIndex = FindMatchingIndex(l3v, StudySettings.SubInputRec.Input3, InputPanel.Input3);
			InputPanel.textBox2.Visible = true;
			// Bars is already a string, so ToString returns the same text. It lands in textBox2,
			// the box the LineDiv, LineMult and LineSub methods use for R, not the textBox3 used
			// by SettingForDiff.
			InputPanel.textBox2.Text = Bars.ToString();
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(OType, OSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// The body matches SettingForMoveDwn step for step: the same controls, the same record
		/// slots Input1 and Input3, and textBox2 for Bars.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingforMoveUp(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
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
			InputPanel.textBox2.Text = Bars.ToString();
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(OType, OSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Widest two-input layout. Input1 and Input2 have fixed captions, and Bars sits in
		/// textBox3 under label3. A fourth selector, Input4, is captioned "Select Count Input",
		/// loaded with 2 and matched against SubInputRec.Input4.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForCutLineUp(int Index1, int Index2, string Bars, int Index4, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);
			ADDComboBoxValues(InputPanel.Input2, 0, i);
			ADDComboBoxValues(InputPanel.Input4, 2, i);

			InputPanel.label1.Text = "Select 1St Input";
			InputPanel.label2.Text = "Select 2nd Input";
			InputPanel.label3.Text = "Lookback Bars";
			InputPanel.label4.Text = "Select Count Input";

			InputPanel.label4.Visible = true;
			InputPanel.label1.Visible = true;
			InputPanel.label2.Visible = true;
			InputPanel.label3.Visible = true;
			InputPanel.textBox3.Visible = true;
			InputPanel.Input1.Visible = true;
			InputPanel.Input2.Visible = true;
			InputPanel.Input4.Visible = true;
			InputPanel.Input4.SelectedIndex = FindMatchingIndex(Index4, StudySettings.SubInputRec.Input4, InputPanel.Input4);
			InputPanel.Input1.SelectedIndex = FindMatchingIndex(Index1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
			InputPanel.Input2.SelectedIndex = FindMatchingIndex(Index2, StudySettings.SubInputRec.Input2, InputPanel.Input2);
			// Bars is shown in textBox3 here, matching SettingForDiff rather than the MoveUp and
			// MoveDwn methods.
			InputPanel.textBox3.Text = Bars;
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(Outputtype, OutputSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Same controls as SettingForMoveDwn, with captions from the caller: Input1, Input3, and
		/// textBox2 for Bars. Here Input3 is selected before Input1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForCutLevelDown(string l1, int l1v, string l2, string Bars, string l3, int l3v, byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);
			ADDComboBoxValues(InputPanel.Input3, 2, i);

			InputPanel.label1.Text = l1;
			InputPanel.label2.Text = l2;
			InputPanel.label3.Text = l3;

			InputPanel.label1.Visible = true;
			InputPanel.label2.Visible = true;
			InputPanel.label3.Visible = true;
			InputPanel.Input3.Visible = true;
			InputPanel.Input3.SelectedIndex = FindMatchingIndex(l3v, StudySettings.SubInputRec.Input3, InputPanel.Input3);
			InputPanel.Input1.Visible = true;
			InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
			InputPanel.textBox2.Visible = true;
			InputPanel.textBox2.Text = Bars.ToString();
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(OType, OSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Four-row layout with captions from the caller. Input1 comes from l1v and Input2 from
		/// l2v, the text l3v goes in textBox3, and Input4 comes from l4v. It takes only an Up
		/// colour.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForBelowLine(string l1, int l1v, string l2, int l2v, string l3, string l3v, string l4, int l4v, byte OType, byte OSelect, int SGNo, Color UpColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);
			ADDComboBoxValues(InputPanel.Input2, 0, i);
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
			// Each selector pairs its caller value with its own record slot: Input1 with l1v,
			// Input2 with l2v, Input4 with l4v. The third slot is not consulted.
			InputPanel.Input1.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
			InputPanel.Input2.SelectedIndex = FindMatchingIndex(l2v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
			InputPanel.Input4.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input4, InputPanel.Input4);
			InputPanel.textBox3.Text = l3v;
			// Only one colour entry is inserted, so the picker ends with one item and index 0 is
			// the only valid selection.
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(OType, OSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// The body matches SettingForBelowLine step for step, single Up colour included.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForAboveLine(string l1, int l1v, string l2, int l2v, string l3, string l3v, string l4, int l4v, byte OType, byte OSelect, int SGNo, Color UpColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);
			ADDComboBoxValues(InputPanel.Input2, 0, i);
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
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(OType, OSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Like SettingForBelowLine without its first row. label1 and Input1 are neither loaded nor
		/// shown, so the layout starts at label2 and Input2, with textBox3 and Input4 below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForVolumeBelowLine(string l2, int l2v, string l3, string l3v, string l4, int l4v, byte OType, byte OSelect, int SGNo, Color UpColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input2, 0, i);
			ADDComboBoxValues(InputPanel.Input4, 2, i);

			InputPanel.label2.Visible = true;
			InputPanel.label3.Visible = true;
			InputPanel.label4.Visible = true;
			InputPanel.Input2.Visible = true;
			InputPanel.Input4.Visible = true;
			InputPanel.textBox3.Visible = true;
			InputPanel.label2.Text = l2;
			InputPanel.label3.Text = l3;
			InputPanel.label4.Text = l4;
			InputPanel.Input2.SelectedIndex = FindMatchingIndex(l2v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
			InputPanel.Input4.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input4, InputPanel.Input4);
			// l3v is placed as text, so no index range applies to it, unlike the two selections
			// above.
			InputPanel.textBox3.Text = l3v;
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(OType, OSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// The body matches SettingForVolumeBelowLine step for step.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForVolumeAboveLine(string l2, int l2v, string l3, string l3v, string l4, int l4v, byte OType, byte OSelect, int SGNo, Color UpColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input2, 0, i);
			ADDComboBoxValues(InputPanel.Input4, 2, i);

			InputPanel.label2.Visible = true;
			InputPanel.label3.Visible = true;
			InputPanel.label4.Visible = true;
			InputPanel.Input2.Visible = true;
			InputPanel.Input4.Visible = true;
			InputPanel.textBox3.Visible = true;
			InputPanel.label2.Text = l2;
			InputPanel.label3.Text = l3;
			InputPanel.label4.Text = l4;
			InputPanel.Input2.SelectedIndex = FindMatchingIndex(l2v, StudySettings.SubInputRec.Input2, InputPanel.Input2);
			InputPanel.Input4.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input4, InputPanel.Input4);
			InputPanel.textBox3.Text = l3v;
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(OType, OSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
		/// <summary>
		/// Three selectors with fixed captions, each matched against its own record slot, with
		/// Input3 loaded with 2. textBox3 is made visible, but this method writes no text into it,
		/// so it shows whatever text it already holds.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SettingForEqualToLines(int Index1, int Index2, int Index3, byte Outputtype, byte OutputSelect, int SGNo, Color UpColor, Color DownColor, int i, [Optional] TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1, 0, i);
			ADDComboBoxValues(InputPanel.Input2, 0, i);
			ADDComboBoxValues(InputPanel.Input3, 2, i);

			InputPanel.label1.Text = "Select 1St Input";
			InputPanel.label2.Text = "Select 2nd Input";
			InputPanel.label3.Text = "Select 3rd Input";

			InputPanel.label1.Visible = true;
			InputPanel.label2.Visible = true;
			InputPanel.label3.Visible = true;
			InputPanel.textBox3.Visible = true;
			InputPanel.Input3.Visible = true;
			InputPanel.Input1.Visible = true;
			InputPanel.Input2.Visible = true;
			InputPanel.Input1.SelectedIndex = FindMatchingIndex(Index1, StudySettings.SubInputRec.Input1, InputPanel.Input1);
			InputPanel.Input2.SelectedIndex = FindMatchingIndex(Index2, StudySettings.SubInputRec.Input2, InputPanel.Input2);
			// The third selector reads SubInputRec.Input3, so all three record slots take part
			// here.
			InputPanel.Input3.SelectedIndex = FindMatchingIndex(Index3, StudySettings.SubInputRec.Input3, InputPanel.Input3);
			InputPanel.colorPicker1.Items.Clear();
			InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
			InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			// Output grid then sub-graph choice, the same closing order as the other methods that
			// take output bytes.
			AddOutPutToInputTypeGrid(Outputtype, OutputSelect);
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
		}
	}

}
