/*
 * Configures the shared InputPanel for one study type at a time. Each method shows a fixed set of
 * numbered rows, writes captions into label1..labelN and fills each row either as a combo box
 * selection (an Input control given an int index) or as text (a textBox given a string). Most
 * internal SettingFor methods first populate their combo boxes through ADDComboBoxValues, passing
 * a list selector and the caller's i, and only then set SelectedIndex. The private Show layouts
 * and SettingForSum10 instead select within whatever items the combos already hold. Every method
 * resets colorPicker1 to an Up entry followed by a Down entry with Up selected, and ends by
 * choosing the subgraph radio button in groupBoxSubGraph; the SettingFor methods other than
 * LineRaiseTo and Aroon also pass their output type and selection bytes to
 * AddOutPutToInputTypeGrid.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace HelperUtility
{
    internal partial class StudySelection : Form
    {
        /// <summary>
        /// Lays out six rows: rows 1, 2, 3 and 5 are combo boxes selected by index, and rows 4 and
        /// 6 are text boxes. Nothing here fills Input1, Input2, Input3 or Input5, so each int must
        /// fit the items those combos already hold. A ComboBox throws ArgumentOutOfRangeException
        /// for an index below -1 or at or past its item count, so for example l5v = 3 needs at
        /// least four items in Input5.
        /// </summary>
        private void ShowSixInputLayout(
            string L1,
            int l1v,
            string L2,
            int l2v,
            string L3,
            int l3v,
            string L4,
            string l4sTR,
            string L5,
            int l5v,
            string L6,
            string l6sTR,
            int OSblSel,
            Color UpC,
            Color Downc
        )
        {
            // Controls are only switched on here. A control left visible by an earlier layout
            // keeps that state, because this method never hides anything; only
            // SettingForLineRaiseTo sets any Visible to false.
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label1.Text = L1;
            InputPanel.label2.Text = L2;
            InputPanel.label3.Text = L3;
            InputPanel.label4.Text = L4;
            InputPanel.label5.Text = L5;
            InputPanel.label6.Text = L6;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.Input5.Visible = true;
            InputPanel.Input5.SelectedIndex = l5v;
            InputPanel.textBox4.Text = l4sTR;
            InputPanel.textBox6.Text = l6sTR;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox6.Visible = true;
            // Clearing first keeps repeated calls from stacking entries. Insert(0) then Insert(1)
            // on an empty list yields exactly [Up, Down]. Without the Clear, the new Up would land
            // ahead of the old items and index 1 would no longer be the new Down.
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpC));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", Downc));
            // Index 0 is the Up entry, so the picker always opens on the up colour whatever was
            // selected before.
            InputPanel.colorPicker1.SelectedIndex = 0;
            // The subgraph number is applied last, after every input control is set, the same
            // closing step used by every method here.
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, OSblSel);
        }

        /// <summary>
        /// Seven-row variant: rows 1 to 4 are combo boxes (Input1..Input4) and rows 5 to 7 are text
        /// boxes, so l5v, l6v and l7v are strings even though they share the v suffix with the int
        /// indices. As in the six-row layout, no combo is filled here, so each index must fall
        /// within the items Input1..Input4 already hold.
        /// </summary>
        private void ShowSevenInputLayout(
            string l1,
            int l1v,
            string l2,
            int l2v,
            string l3,
            int l3v,
            string l4,
            int l4v,
            string l5,
            string l5v,
            string l6,
            string l6v,
            string l7,
            string l7v,
            int OSblSel,
            Color UpC,
            Color Downc
        )
        {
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
            // The fourth value goes to Input4 here, whereas ShowSixInputLayout puts its fourth
            // value in textBox4. The two layouts therefore use different controls for row 4 and
            // are not interchangeable.
            InputPanel.Input4.Visible = true;
            InputPanel.Input4.SelectedIndex = l4v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox6.Text = l6v;
            InputPanel.textBox7.Text = l7v;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox6.Visible = true;
            InputPanel.textBox7.Visible = true;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpC));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", Downc));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, OSblSel);
        }

        /// <summary>
        /// Six rows like ShowSixInputLayout, but rows 1 to 3 are combos and rows 4 to 6 are text.
        /// Unlike that layout, it fills its three combos itself before selecting in them.
        /// </summary>
        internal void SettingForSignalSuperTrend(
            string l1,
            int l1v,
            string l2,
            int l2v,
            string l3,
            int l3v,
            string l4,
            string l4v,
            string l5,
            string l5v,
            string l6,
            string l6v,
            byte OType,
            byte OSelect,
            int SGNo,
            Color UpColor,
            Color DownColor,
            int i
            )
        {
            // Each combo is filled with selector 0 for context i before its SelectedIndex is set
            // below. Reversing that order would make an index such as l1v = 5 refer to whatever
            // the combo held before, or throw if it held fewer than six items.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.label5.Text = l5;
            InputPanel.label6.Text = l6;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input3.Visible = true;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.textBox4.Text = l4v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox6.Text = l6v;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox6.Visible = true;
            // Both bytes are passed through exactly as received, so the caller's OType/OSelect
            // pair reaches AddOutPutToInputTypeGrid without conversion.
            AddOutPutToInputTypeGrid(OType, OSelect);
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Four rows: rows 1 and 2 are combos filled with selector 0, and rows 3 and 4 are text
        /// boxes. Unlike ShowFourInputLayout, which alternates combo and text rows, both combos
        /// come first.
        /// </summary>
        internal void SettingForSignalPSar(
            string l1,
            int l1v,
            string l2,
            int l2v,
            string l3,
            string l3v,
            string l4,
            string l4v,
            byte OType,
            byte OSelect,
            int SGNo,
            Color UpColor,
            Color DownColor,
            int i
            )
        {
            // Only Input1 and Input2 are populated, since they are the only combos this layout
            // shows; the text rows need no list.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            // The text boxes are made visible before their text is written, the reverse of the
            // six-row layouts. Visible and Text are independent properties, so either order leaves
            // the same state once the method returns.
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox3.Text = l3v;
            InputPanel.textBox4.Text = l4v;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Five rows that alternate by kind: combos on rows 1, 2 and 4, and text on rows 3 and 5.
        /// Input1 is filled with selector 0, while Input2 and Input4 share selector 7, so l2v and
        /// l4v index into the same list; for example, l2v = 0 and l4v = 0 pick the same entry.
        /// </summary>
        internal void SettingForMACDCZ(
            string l1,
            int l1v,
            string l2,
            int l2v,
            string l3,
            string l3v,
            string l4,
            int l4v,
            string l5,
            string l5v,
            byte OType,
            byte OSelect,
            int SGNo,
            Color UpColor,
            Color DownColor,
            int i
            )
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 7, i);
            ADDComboBoxValues(InputPanel.Input4, 7, i);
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
            InputPanel.Input2.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.textBox3.Text = l3v;
            InputPanel.Input4.SelectedIndex = l4v;
            InputPanel.textBox5.Text = l5v;
            // Input1's index is applied after rows 2 to 5. It was filled at the top with selector
            // 0, so l1v is checked against that list, not against selector 7's.
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Five rows: combos on rows 1 and 2, text boxes on rows 3 to 5. Input1 uses selector 0 and
        /// Input2 selector 7, matching the first two rows of SettingForMACDCZ.
        /// </summary>
        internal void SettingForSignalTwoAvgCO(
            string l1,
            int l1v,
            string l2,
            int l2v,
            string l3,
            string l3v,
            string l4,
            string l4v,
            string l5,
            string l5v,
            byte OType,
            byte OSelect,
            int SGNo,
            Color UpColor,
            Color DownColor,
            int i
            )
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 7, i);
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
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.textBox3.Text = l3v;
            InputPanel.textBox4.Text = l4v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.Input1.Visible = true;
            // Both combo indices are applied only after their lists were filled at the top, so l1v
            // ranges over selector 0's items and l2v over selector 7's.
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Fixed three-row layout with captions set in code: row 1 is combo Input1 (Index1), and
        /// rows 2 and 3 are text boxes (Shift1, Shift2). Unlike every other method here, it also
        /// hides rows 4 to 6, textBox1, Input2, Input3 and the limits controls, so those particular
        /// controls cannot carry over from a layout shown before it.
        /// </summary>
        internal void SettingForLineRaiseTo(int Index1, string Shift1, string Shift2, int SGNo, Color UpColor, Color DownColor, int i)
        {
            // Only Input1 is refilled; Input2 and Input3 are hidden below, so their contents are
            // left untouched.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            InputPanel.label1.Text = "Bars";
            InputPanel.label2.Text = "Amplitude";
            InputPanel.label3.Text = "KAsyncron";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = false;
            InputPanel.label5.Visible = false;
            InputPanel.label6.Visible = false;
            InputPanel.textBox1.Visible = false;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = false;
            InputPanel.textBox5.Visible = false;
            InputPanel.textBox6.Visible = false;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = false;
            InputPanel.Input3.Visible = false;
            InputPanel.Input1.SelectedIndex = Index1;
            // Shift1 and Shift2 are already strings, so ToString returns the same text. A null
            // Shift1 or Shift2 throws NullReferenceException here, because ToString is called on
            // it.
            InputPanel.textBox2.Text = Shift1.ToString();
            InputPanel.textBox3.Text = Shift2.ToString();
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // Hides groupBoxLimits, groupBox3 and the OB/OS text boxes that SettingForAroon turns
            // on, so they do not remain on screen for this layout.
            InputPanel.groupBoxLimits.Visible = false;
            InputPanel.groupBox3.Visible = false;
            InputPanel.textBoxOB.Visible = false;
            InputPanel.textBoxOS.Visible = false;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Single-row layout with one caption and one text box and no combo box, so nothing is
        /// filled from a list. The colours, output grid and subgraph are still set as in the larger
        /// layouts.
        /// </summary>
        internal void SettingForSignalKeyRevMaj(
            string l1,
            string l1v,
            byte OType,
            byte OSelect,
            int SGNo,
            Color UpColor,
            Color DownColor,
            int i)
        {
            InputPanel.label1.Text = l1;
            InputPanel.label1.Visible = true;
            InputPanel.textBox1.Text = l1v;
            InputPanel.textBox1.Visible = true;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// All six rows are text boxes, so every value arrives as a string and is shown as given.
        /// No Input combo is touched, so any combo made visible by an earlier layout stays as it
        /// was.
        /// </summary>
        private void ShowSixTextLayout(
            string l1,
            string l1v,
            string l2,
            string l2v,
            string l3,
            string l3v,
            string l4,
            string l4v,
            string l5,
            string l5v,
            string l6,
            string l6v,
            int iSelect,
            Color cUp,
            Color cDown
        )
        {
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.label5.Text = l5;
            InputPanel.label6.Text = l6;
            InputPanel.textBox1.Visible = true;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox6.Visible = true;
            // Each value goes to the text box with the same number as its caption, pairing l1/l1v
            // with label1/textBox1 through l6/l6v with label6/textBox6.
            InputPanel.textBox1.Text = l1v;
            InputPanel.textBox2.Text = l2v;
            InputPanel.textBox3.Text = l3v;
            InputPanel.textBox4.Text = l4v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox6.Text = l6v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", cUp));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", cDown));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, iSelect);
        }

        /// <summary>
        /// Eight rows, the most of any method here apart from SettingForSum10: combos on rows 1, 2,
        /// 4 and 6, and text boxes on rows 3, 5, 7 and 8. Input1 uses selector 0, while Input2,
        /// Input4 and Input6 share selector 7. This extends SettingForMACDCZ's pattern by one combo
        /// row and two text rows.
        /// </summary>
        internal void SettingForMACDCA(
            string l1,
            int l1v,
            string l2,
            int l2v,
            string l3,
            string l3v,
            string l4,
            int l4v,
            string l5,
            string l5v,
            string l6,
            int l6v,
            string l7,
            string l7v,
            string l8,
            string l8v,
            byte OType,
            byte OSelect,
            int SGNo,
            Color UpColor,
            Color DownColor,
            int i)
        {
            // All four visible combos are filled before any SelectedIndex is assigned, so the
            // indices below are checked against fresh lists. For example, l6v = 2 needs selector 7
            // to have produced at least three items in Input6.
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 7, i);
            ADDComboBoxValues(InputPanel.Input4, 7, i);
            ADDComboBoxValues(InputPanel.Input6, 7, i);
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
            InputPanel.textBox3.Visible = true;
            InputPanel.textBox5.Visible = true;
            InputPanel.textBox7.Visible = true;
            InputPanel.textBox8.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.Input6.Visible = true;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.Input4.SelectedIndex = l4v;
            InputPanel.Input6.SelectedIndex = l6v;
            InputPanel.textBox3.Text = l3v;
            InputPanel.textBox5.Text = l5v;
            InputPanel.textBox7.Text = l7v;
            InputPanel.textBox8.Text = l8v;
            // Input1 is shown and selected last, but its list already came from selector 0 at the
            // top of the method.
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Three fixed-caption rows (two combos filled with selector 0, then one text box) plus the
        /// limits controls, whose text boxes take the OB and OS strings. It never calls
        /// AddOutPutToInputTypeGrid, so the output grid keeps whatever state it had before the
        /// call.
        /// </summary>
        internal void SettingForAroon(
            int l1v,
            int l2v,
            string Bars,
            int SGNo,
            Color UpColor,
            Color DownColor,
            string OB,
            string OS,
            int i)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input2, 0, i);
            InputPanel.label1.Text = "Period";
            InputPanel.label2.Text = "Consecutive";
            InputPanel.label3.Text = "Bars";
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.textBox3.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input2.SelectedIndex = l2v;
            InputPanel.textBox3.Text = Bars;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            // Turns on the limits area. SettingForLineRaiseTo is the method here that turns these
            // same four controls off again.
            InputPanel.groupBoxLimits.Visible = true;
            InputPanel.groupBox3.Visible = true;
            InputPanel.textBoxOB.Visible = true;
            InputPanel.textBoxOS.Visible = true;
            InputPanel.textBoxOB.Text = OB;
            InputPanel.textBoxOS.Text = OS;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Ten combo rows captioned Input1 to Input10, with no text rows and no caption parameters.
        /// No ADDComboBoxValues call comes before the index assignments, so each of Input1..Input10
        /// must already hold more items than its Ip value. For example, Ip10 = 4 needs at least
        /// five items in Input10, otherwise the ComboBox throws.
        /// </summary>
        internal void SettingForSum10(
            int Ip1,
            int Ip2,
            int Ip3,
            int Ip4,
            int Ip5,
            int Ip6,
            int Ip7,
            int Ip8,
            int Ip9,
            int Ip10,
            byte OType,
            byte OSelect,
            int SGNo,
            Color UpColor,
            Color DownColor
        )
        {
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label6.Visible = true;
            InputPanel.label7.Visible = true;
            InputPanel.label8.Visible = true;
            InputPanel.label9.Visible = true;
            InputPanel.label10.Visible = true;
            InputPanel.label1.Text = "Input1";
            InputPanel.label2.Text = "Input2";
            InputPanel.label3.Text = "Input3";
            InputPanel.label4.Text = "Input4";
            InputPanel.label5.Text = "Input5";
            InputPanel.label6.Text = "Input6";
            InputPanel.label7.Text = "Input7";
            InputPanel.label8.Text = "Input8";
            InputPanel.label9.Text = "Input9";
            InputPanel.label10.Text = "Input10";
            InputPanel.Input1.Visible = true;
            InputPanel.Input2.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.Input4.Visible = true;
            InputPanel.Input5.Visible = true;
            InputPanel.Input6.Visible = true;
            InputPanel.Input7.Visible = true;
            InputPanel.Input8.Visible = true;
            InputPanel.Input9.Visible = true;
            InputPanel.Input10.Visible = true;
            // Indices are applied in row order from Input1 to Input10. If one assignment throws,
            // every combo after it keeps its previous selection, and the colour picker, output
            // grid and subgraph steps below are not reached.
            InputPanel.Input1.SelectedIndex = Ip1;
            InputPanel.Input2.SelectedIndex = Ip2;
            InputPanel.Input3.SelectedIndex = Ip3;
            InputPanel.Input4.SelectedIndex = Ip4;
            InputPanel.Input5.SelectedIndex = Ip5;
            InputPanel.Input6.SelectedIndex = Ip6;
            InputPanel.Input7.SelectedIndex = Ip7;
            InputPanel.Input8.SelectedIndex = Ip8;
            InputPanel.Input9.SelectedIndex = Ip9;
            InputPanel.Input10.SelectedIndex = Ip10;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Four rows that alternate by kind: combos on rows 1 and 3, and text boxes on rows 2 and
        /// 4, so l1v and l3v are ints while l2v and l4v are strings. Like the other private
        /// layouts, it does not fill Input1 or Input3 before selecting in them.
        /// </summary>
        private void ShowFourInputLayout(
            string l1,
            int l1v,
            string l2,
            string l2v,
            string l3,
            int l3v,
            string l4,
            string l4v,
            int iSelect,
            Color cUp,
            Color cDown
        )
        {
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label1.Text = l1;
            InputPanel.label2.Text = l2;
            InputPanel.label3.Text = l3;
            InputPanel.label4.Text = l4;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.Input1.SelectedIndex = l1v;
            InputPanel.Input3.SelectedIndex = l3v;
            InputPanel.textBox2.Text = l2v;
            InputPanel.textBox4.Text = l4v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", cUp));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", cDown));
            InputPanel.colorPicker1.SelectedIndex = 0;
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, iSelect);
        }

        /// <summary>
        /// Five captioned rows plus an extra combo, Input11, which gets no caption. The first
        /// caption l1 is not displayed, and each later caption moves up one label: l2 labels row 1
        /// (Input1), l3 row 2 (textBox2), l4 row 3 (Input3), l5 row 4 (textBox4) and l6 row 5
        /// (Input5). l1v drives the selection in Input11.
        /// </summary>
        internal void SettingForLastSignalRate(
            string l1,
            int l1v,
            string l2,
            int l2v,
            string l3,
            string l3v,
            string l4,
            int l4v,
            string l5,
            string l5v,
            string l6,
            int l6v,
            byte OType,
            byte OSelect,
            int SGNo,
            Color UpColor,
            Color DownColor,
            int i,
            [Optional] TStudyDefinitionRecord StudySettings)
        {
            // Three different selectors fill the four combos: 5 for Input11, 0 for Input1 and
            // Input3, and 2 for Input5. Filling comes first so the matched indices below point
            // into these new lists.
            ADDComboBoxValues(InputPanel.Input11, 5, i);
            ADDComboBoxValues(InputPanel.Input1, 0, i);
            ADDComboBoxValues(InputPanel.Input3, 0, i);
            ADDComboBoxValues(InputPanel.Input5, 2, i);
            InputPanel.label1.Visible = true;
            InputPanel.label2.Visible = true;
            InputPanel.label3.Visible = true;
            InputPanel.label4.Visible = true;
            InputPanel.label5.Visible = true;
            InputPanel.label1.Text = l2;
            InputPanel.label2.Text = l3;
            InputPanel.label3.Text = l4;
            InputPanel.label4.Text = l5;
            InputPanel.label5.Text = l6;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox4.Visible = true;
            InputPanel.Input11.Visible = true;
            InputPanel.Input1.Visible = true;
            InputPanel.Input3.Visible = true;
            InputPanel.Input5.Visible = true;
            // Unlike the other methods, the int values are not used as indices directly.
            // FindMatchingIndex receives each value together with the corresponding SubInputRec
            // field of StudySettings and the combo itself, and its return value becomes
            // SelectedIndex.
            InputPanel.Input11.SelectedIndex = FindMatchingIndex(l1v, StudySettings.SubInputRec.Input11, InputPanel.Input11);
            InputPanel.Input1.SelectedIndex = FindMatchingIndex(l2v, StudySettings.SubInputRec.Input1, InputPanel.Input1);
            InputPanel.Input3.SelectedIndex = FindMatchingIndex(l4v, StudySettings.SubInputRec.Input3, InputPanel.Input3);
            InputPanel.Input5.SelectedIndex = FindMatchingIndex(l6v, StudySettings.SubInputRec.Input5, InputPanel.Input5);
            // The two text rows take l3v and l5v directly, with no matching step, into textBox2
            // and textBox4 under the shifted captions l3 and l5.
            InputPanel.textBox2.Text = l3v;
            InputPanel.textBox4.Text = l5v;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Up", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Down", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
    }
}
