/*
 * Handles the chart's study picker: PopulateStudyList fills ExchangeComboBox with the studies of
 * the category chosen in PeriodComboBox, and committing a choice runs AddSelectedStudy, which
 * parses the display name back into a TNewStudies value. AddSelectedStudy then resets the
 * Selection panel, applies per-study settings through SetSettingforStudies, and copies every input
 * control of Selection.InputPanel and Selection.StrategyUC into fields on Selection. It finally
 * checks where the study may be placed and hands everything to AddStudy. Display names and enum
 * names are converted into each other by swapping spaces with underscores and one resource string
 * with another, so both directions must stay in step. The Selection object, bcObj and the subgraph
 * array are the state shared with the rest of the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

using WeifenLuo.WinFormsUI.Docking;


using HelperUtility;

using System.Windows.Forms.VisualStyles;

namespace HelperUtility
{

    internal partial class FrmChartNew : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region
        /// <summary>
        /// Checks subgraph slots 2 and then 3 and returns the first whose StudyCnt is zero or less;
        /// if both hold studies it returns 4 without checking that slot. For example, StudyCnt 1 in
        /// slot 2 and 0 in slot 3 gives 3. Slots 0 and 1 are never returned, and the array must
        /// have at least four entries because indices 2 and 3 are read.
        /// </summary>
        private int FindFreeSubgraphIndex()
        {
            if (subgraph[2].StudyCnt <= 0)
            {
                return 2;
            }
            else if (subgraph[3].StudyCnt <= 0)
            {
                return 3;
            }
            else return 4;
        }

        /// <summary>
        /// Returns true only when bcObj.CallLimitedIntraProperty is set and the category is one of
        /// the eight listed below; while that property is false, every category gives false.
        /// </summary>
        private bool IsCallLimitedCategory(TNewStudiesCategories a)
        {
            bool res = false;
            if (bcObj.CallLimitedIntraProperty)
            {
                switch (a)
                {
                    case TNewStudiesCategories.Price_Section:
                    case TNewStudiesCategories.Condition:
                    case TNewStudiesCategories.Misc:
                    case TNewStudiesCategories.Numerical_Operations:
                    case TNewStudiesCategories.Statistical_Operations:
                    case TNewStudiesCategories.Standard_Signals:
                    case TNewStudiesCategories.Starategy_Analysis:
                    case TNewStudiesCategories.Strategy_Testing:

                        res = true;
                        break;
                    default:
                        res = false; break;

                }
            }
            return res;
        }
        /// <summary>
        /// Runs when a study is committed in ExchangeComboBox. It parses the name, clears and
        /// rebuilds the input tab, copies all panel inputs into Selection, rejects misplaced
        /// subgraph choices for some studies, and then calls AddStudy. The steps run in this order
        /// because later steps read values that earlier steps write.
        /// </summary>
        private void AddSelectedStudy()
        {
            // A commit that arrives while the drop-down list is closed is discarded. Focus and the
            // selection are cleared, so nothing is added.
            if (!ExchangeComboBox.DroppedDown)
            {
                this.ActiveControl = null;
                ExchangeComboBox.SelectedIndex = -1;
                return;
            }
            if (ExchangeComboBox.SelectedIndex < 0) return;
            if (ExchangeComboBox.Items.Count < 0) return;

            // Turns the display name back into an enum identifier, the reverse of the mapping in
            // PopulateStudyList. For example, "Awesome Oscillator" becomes "Awesome_Oscillator"
            // and parses to TNewStudies.Awesome_Oscillator, as long as the name does not contain
            // the first resource string.
            string cbItem = ExchangeComboBox.SelectedItem.ToString().Replace(' ', '_').Replace(StringResources.Strings.Get(19552), StringResources.Strings.Get(20190));

            TNewStudies tagstudy;
            TNewStudies currStudy;
            bool valid = Enum.TryParse<TNewStudies>(cbItem, out tagstudy);
            Enum.TryParse<TNewStudies>(cbItem, out currStudy);

            // The panel is cleared and InputPanel is put back on the second tab before the
            // validity check, so even a name that does not parse leaves the tab reset. In that
            // case CurrentTag gets the enum's default value.
            this.Selection.CurrentTag = currStudy;
            this.Selection.HideAllControls();
            this.Selection.tabControlStudySel.TabPages[1].Controls.Clear();
            this.Selection.tabControlStudySel.TabPages[1].Controls.Add(this.Selection.InputPanel);

            if (!valid) return;


            // Reached only when the name parsed to a TNewStudies value.
            CurrSelectedStudy = 0;


            int mi_val = 0;
            PriceCatagories priceCat;
            
	          // SetSettingforStudies prepares the panel for the chosen study and returns priceCat
	          // through the out parameter. Its numeric value is later cast to byte and passed to
	          // AddStudy as Thickness.
	          SetSettingforStudies(tagstudy, mi_val, out priceCat);
            bcObj.StudyTag = (int)tagstudy;
	
            string[] vRef;
            int offSet = 4;

            this.Selection.Val1 = chartTypes1.None;
            // The subgraph chosen with the radio buttons. The check further down rejects values
            // below 2 for some studies.
            this.Selection.index = this.Selection.InputPanel.groupBoxSubGraph.GetSelectedRadioButtonTabIndex();

            this.Selection.Text1 = this.Selection.InputPanel.textBox1.Text;
            this.Selection.Text2 = this.Selection.InputPanel.textBox2.Text;
            this.Selection.Text3 = this.Selection.InputPanel.textBox3.Text;

            this.Selection.Text4 = this.Selection.InputPanel.textBox4.Text;
            this.Selection.Text5 = this.Selection.InputPanel.textBox5.Text;
            this.Selection.Text6 = this.Selection.InputPanel.textBox6.Text;

            this.Selection.Text7 = this.Selection.InputPanel.textBox7.Text;
            this.Selection.Text8 = this.Selection.InputPanel.textBox8.Text;
            this.Selection.Text9 = this.Selection.InputPanel.textBox9.Text;

            this.Selection.Text10 = this.Selection.InputPanel.textBox10.Text;
            // Each input box uses the same rule. The text is split on '|', and with two or more
            // parts the first part is parsed as an integer and offset by 4. The signal type comes
            // from GetSignalType, and the sub-index is taken from the third part unless the last
            // part is "LastStep" or "CurrentStep". For example, "3|X|2" gives Input1 = 7 and
            // InputSub1 = 2, while "3|X|LastStep" gives Input1 = 7 and InputSub1 = 0. Text without
            // '|' stores the combo's SelectedIndex with no offset, which is -1 when nothing is
            // selected. A first part that is not an integer makes Convert.ToInt32 throw.
            vRef = Selection.InputPanel.Input1.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input1 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType1 = Selection.GetSignalType(vRef);
                this.Selection.InputSub1 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub1 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input1 = this.Selection.InputPanel.Input1.SelectedIndex;

            // Same parsing as Input1, applied to Input2; the blocks that follow repeat it for
            // Input3 through Input14.
            vRef = this.Selection.InputPanel.Input2.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input2 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType2 = Selection.GetSignalType(vRef);
                this.Selection.InputSub2 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub2 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input2 = this.Selection.InputPanel.Input2.SelectedIndex;

            vRef = this.Selection.InputPanel.Input3.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input3 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType3 = Selection.GetSignalType(vRef);
                this.Selection.InputSub3 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub3 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input3 = this.Selection.InputPanel.Input3.SelectedIndex;

            vRef = this.Selection.InputPanel.Input4.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input4 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType4 = Selection.GetSignalType(vRef);
                this.Selection.InputSub4 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub4 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input4 = this.Selection.InputPanel.Input4.SelectedIndex;

            vRef = this.Selection.InputPanel.Input5.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input5 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType5 = Selection.GetSignalType(vRef);
                this.Selection.InputSub5 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub5 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input5 = this.Selection.InputPanel.Input5.SelectedIndex;

            vRef = this.Selection.InputPanel.Input6.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input6 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType6 = Selection.GetSignalType(vRef);
                this.Selection.InputSub6 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub6 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input6 = this.Selection.InputPanel.Input6.SelectedIndex;

            vRef = this.Selection.InputPanel.Input7.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input7 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType7 = Selection.GetSignalType(vRef);
                this.Selection.InputSub7 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub7 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input7 = this.Selection.InputPanel.Input7.SelectedIndex;

            vRef = this.Selection.InputPanel.Input8.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input8 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType8 = Selection.GetSignalType(vRef);
                this.Selection.InputSub8 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub8 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input8 = this.Selection.InputPanel.Input8.SelectedIndex;

            vRef = this.Selection.InputPanel.Input9.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input9 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType9 = Selection.GetSignalType(vRef);
                this.Selection.InputSub9 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub9 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input9 = this.Selection.InputPanel.Input9.SelectedIndex;

            // Same parsing for Input10. The extra semicolon is an empty statement with no effect.
            vRef = this.Selection.InputPanel.Input10.Text.Split('|'); ;
            if (vRef.Length > 1)
            {
                this.Selection.Input10 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType10 = Selection.GetSignalType(vRef);
                this.Selection.InputSub10 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub10 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input10 = this.Selection.InputPanel.Input10.SelectedIndex;

            vRef = this.Selection.InputPanel.Input11.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input11 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType11 = Selection.GetSignalType(vRef);
                this.Selection.InputSub11 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub11 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input11 = this.Selection.InputPanel.Input11.SelectedIndex;

            vRef = this.Selection.InputPanel.Input12.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input12 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType12 = Selection.GetSignalType(vRef);
                this.Selection.InputSub12 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub12 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input12 = this.Selection.InputPanel.Input12.SelectedIndex;

            vRef = this.Selection.InputPanel.Input13.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input13 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType13 = Selection.GetSignalType(vRef);
                this.Selection.InputSub13 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub13 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input13 = this.Selection.InputPanel.Input13.SelectedIndex;

            vRef = this.Selection.InputPanel.Input14.Text.Split('|');
            if (vRef.Length > 1)
            {
                this.Selection.Input14 = (Convert.ToInt32(vRef[0])) + offSet;
                this.Selection.InputType14 = Selection.GetSignalType(vRef);
                this.Selection.InputSub14 = 0;
                if (vRef.Length > 2 && Convert.ToString(vRef[vRef.Length - 1]) != "LastStep" && Convert.ToString(vRef[vRef.Length - 1]) != "CurrentStep")
                    this.Selection.InputSub14 = Convert.ToInt32(vRef[2]);
            }
            else
                this.Selection.Input14 = this.Selection.InputPanel.Input14.SelectedIndex;

            // The strategy inputs are stored as raw SelectedIndex values, with no '|' parsing and
            // no offset of 4. The up and down colours are read from the buttons' background
            // colours.
            this.Selection.InputS1 = this.Selection.StrategyUC.Input1.SelectedIndex;
            this.Selection.InputS2 = this.Selection.StrategyUC.Input2.SelectedIndex;
            this.Selection.InputS3 = this.Selection.StrategyUC.Input3.SelectedIndex;
            this.Selection.InputS4 = this.Selection.StrategyUC.Input4.SelectedIndex;
            this.Selection.InputS5 = this.Selection.StrategyUC.Input5.SelectedIndex;
            this.Selection.InputS6 = this.Selection.StrategyUC.Input6.SelectedIndex;
            this.Selection.StrategyUC1UpColor = this.Selection.StrategyUC.UpColor.BackColor;
            this.Selection.StrategyUC1DownColor = this.Selection.StrategyUC.DownColor.BackColor;

            // Dates are stored as whole OLE Automation day numbers, and the int cast drops the
            // time of day. For example, OADate 45000.5 (noon) is stored as 45000, the same as
            // midnight of that day.
            this.Selection.FromDate = (int)(this.Selection.InputPanel.FromDate.Value.ToOADate());
            this.Selection.Todate = (int)(this.Selection.InputPanel.ToDate.Value.ToOADate());


            // The selected series width must convert to a byte, so values must lie from 0 to 255.
            bcObj.SeriesWidth = Convert.ToByte(this.Selection.InputPanel.cmbSeriesWidth.SelectedItem);
            // The plot colour is read by forcing the colour picker to entry 0. The fill colour
            // comes from entry 1 when the picker has one, otherwise it stays white. As a side
            // effect, the picker is left on entry 1 or 0.
            this.Selection.InputPanel.colorPicker1.SelectedIndex = 0;
            Color PlotColor = this.Selection.InputPanel.colorPicker1.SelectedItem.Color;

            Color FillColor = Color.White;

            if (this.Selection.InputPanel.colorPicker1.Items.Count > 1)
            {
                this.Selection.InputPanel.colorPicker1.SelectedIndex = 1;
                FillColor = this.Selection.InputPanel.colorPicker1.SelectedItem.Color;
            }
            // Val1 stays chartTypes1.None, as set earlier, unless the chart-type combo has a
            // selection. When the selected text does not parse, TryParse writes the enum's default
            // value into Val1.
            valid = true;
            if (this.Selection.InputPanel.combo_INPUT17.SelectedIndex != -1 && this.Selection.InputPanel.combo_INPUT17.Items.Count != 0)
            {
                chartTypes1 chartval;

                valid = Enum.TryParse<chartTypes1>(Selection.InputPanel.combo_INPUT17.SelectedItem.ToString(), out chartval);
                this.Selection.Val1 = chartval;
            }
            // The numeric value of the priceCat returned by SetSettingforStudies becomes the
            // thickness byte sent to AddStudy.
            byte Thickness = (byte)priceCat;

            // These eight studies may only be placed on a subgraph index of 2 or higher. For a
            // lower index, a message is shown, index is re-read from the radio buttons and the
            // method returns without adding anything. The combo selection is left as it is on this
            // path.
            if (
       (Selection.tag == TNewStudies.MACD) ||
       (Selection.tag == TNewStudies.MACD_Histogram) ||
       (Selection.tag == TNewStudies.Band_Percentage) ||
       (Selection.tag == TNewStudies.Chande_Momentum_Oscillator) ||
       (Selection.tag == TNewStudies.On_Balance_Volume) ||
       (Selection.tag == TNewStudies.Awesome_Oscillator) ||
       (Selection.tag == TNewStudies.Melnonex_Volume) ||
       (Selection.tag == TNewStudies.Melnonex_HLV))
            {
                if (Selection.index < 2)
                {
                    System.Windows.Forms.MessageBox.Show(StringResources.Strings.Get(20218),
                        StringResources.Strings.Get(20342), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Selection.index = Selection.InputPanel.groupBoxSubGraph.GetSelectedRadioButtonTabIndex();
                    return;
                }
            }

            // The checkbox is stored as 1 when checked and 0 otherwise, because Selection keeps
            // includeFirstBar as a number rather than a bool.
            if (this.Selection.InputPanel.chkIncludeFirstBar.Checked)
            {
                this.Selection.includeFirstBar = 1;
            }
            else if (this.Selection.InputPanel.chkIncludeFirstBar.Checked == false)
            {
                this.Selection.includeFirstBar = 0;
            }

            // The button caption is updated before AddStudy is called. The study passed in is
            // Selection.tag, the value held by the Selection object, rather than the local
            // tagstudy. The chart type is passed as the byte value of Val1.
            Selection.buttonAddStudy.Text = StringResources.Strings.Get(20368);
            AddStudy(Selection.tag, Selection.index, PlotColor, FillColor, (byte)Selection.Val1, Thickness);

            // Clears focus and the combo selection, so the next pick starts from an empty choice
            // and the same entry is not committed again.
            this.ActiveControl = null;
            ExchangeComboBox.SelectedIndex = -1;

        }

        /// <summary>
        /// Event handler that forwards the commit to AddSelectedStudy; both event arguments are
        /// ignored.
        /// </summary>
        private void OnStudySelectionCommitted(object a, EventArgs b)
        {
            AddSelectedStudy();
        }

        /// <summary>
        /// Rebuilds ExchangeComboBox from the category chosen in PeriodComboBox. A category name
        /// that parses as TNewStudiesCategories lists the studies whose numeric value lies from the
        /// category value to 1000 above it, both ends included. For example, category 3000 lists
        /// studies 3000 through 4000. A name equal to resource string 20208 lists every study. Any
        /// other name leaves the list empty. Enum value 0 and the studies that bcObj.ToIgnoreStudy
        /// rejects are always skipped.
        /// </summary>
        private void PopulateStudyList()
        {
            ExchangeComboBox.Items.Clear();

            string cbType = PeriodComboBox.Text.ToString().Replace(' ', '_').Replace(StringResources.Strings.Get(19552), StringResources.Strings.Get(20190));
            int len;
            TNewStudiesCategories tcategory;
            int tag, priority;
            if (!Enum.TryParse<TNewStudiesCategories>(cbType, out tcategory))
            {
                if (cbType == StringResources.Strings.Get(20208))
                {
                    priority = 0;
                    len = Enum.GetNames(typeof(TNewStudies)).Length;

                    // Lists every non-zero study that is not ignored, in StudyList.Values order.
                    // Names are turned back into display form by replacing underscores with spaces
                    // and swapping the resource strings, the reverse of the mapping in
                    // AddSelectedStudy.
                    foreach (TNewStudies studyEnum in StudyList.Values)
                    {
                        if ((int)studyEnum != 0)
                        {
                            if (!bcObj.ToIgnoreStudy(studyEnum))
                            {
                                ExchangeComboBox.Items.Add(StudyList.Name(studyEnum).Replace('_', ' ').Replace(StringResources.Strings.Get(20190), StringResources.Strings.Get(19552)));
                                priority++;
                            }
                        }
                    }
                    return;
                }
                return;
            }
            else
            {
                // First pass: counts into len the studies that fall in the category's range of
                // 1000. The second pass below adds them to the list.
                tag = (int)tcategory;
                len = 0;
                foreach (TNewStudies studyEnum in StudyList.Values)
                {
                    if ((int)studyEnum != 0)
                    {
                        if (!bcObj.ToIgnoreStudy(studyEnum))
                        {
                            int temp = (int)studyEnum;
                            if (temp >= tag && temp <= tag + 1000)
                            {

                                len++;
                            }
                        }
                    }
                }
            }
            priority = 0;
            // Second pass: adds the matching names in StudyList.Values order, using the same range
            // and ignore rules as the counting pass.
            foreach (TNewStudies studyEnum in StudyList.Values)
            {
                if ((int)studyEnum != 0)
                {
                    if (!bcObj.ToIgnoreStudy(studyEnum))
                    {
                        int temp = (int)studyEnum;

                        if (temp >= tag && temp <= tag + 1000)
                        {

                            ExchangeComboBox.Items.Add(StudyList.Name(studyEnum).Replace('_', ' ').Replace(StringResources.Strings.Get(20190), StringResources.Strings.Get(19552)));
                            priority++;
                        }
                    }
                }
            }

            // Clears focus after the list is rebuilt, so no control keeps the keyboard focus.
            this.ActiveControl = null;
        }

        /// <summary>
        /// Event handler that turns off KeyPreview, so the form no longer sees key events before
        /// the focused control does.
        /// </summary>
        private void DisableKeyPreview(object a, EventArgs b)
        {
            this.KeyPreview = false;
        }

        /// <summary>
        /// Event handler that turns KeyPreview back on, so the form again receives key events
        /// before the focused control.
        /// </summary>
        private void EnableKeyPreview(object a, EventArgs b)
        {
            this.KeyPreview = true;
        }

        /// <summary>
        /// Event handler that clears focus and the study selection, so a later commit starts from
        /// no selection.
        /// </summary>
        private void ResetStudyComboSelection(object a, EventArgs b)
        {
            this.ActiveControl = null;
            ExchangeComboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Recreates the settings dialog only after it has been disposed, so the existing instance
        /// is reused otherwise. A form shown with ShowDialog is hidden rather than disposed when it
        /// closes, which is why reuse works. The dialog is modal, and ClearPanel runs only after it
        /// closes.
        /// </summary>
        private void ShowChartSettings()
        {
            if (frmchartSettings.IsDisposed)
            {
                frmchartSettings = new ChartSettings(this, bcObj);
            }

            frmchartSettings.ShowDialog();

            ClearPanel();
        }
        #endregion
    }

}
