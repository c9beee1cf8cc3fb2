/*
 * Fills combo boxes with localised choices for a numbered group and builds per-output labels for
 * studies already on the chart. It also drives the StudyNames grid: filtering it by the category
 * combo box, filtering it by search text, and jumping to rows by type-ahead. OnCategoryChanged
 * fills StudyNameList for the chosen category, and OnSearchTextChanged later filters that list.
 * OnSearchKeyDown forwards typed letters, space and backspace into SearchTextBox and turns Enter
 * into a cell click. _searchString and LastUpdated carry type-ahead state between key presses.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class StudySelection : Form
    {
        /// <summary>
        /// Rebuilds c from scratch for group Value; any Value outside 0–7 leaves c empty. Index is
        /// the study being edited, and it is left out of the group 0 list of existing studies.
        /// </summary>
        internal void ADDComboBoxValues(ComboBox c, int Value, int Index)
        {
            // Clearing first lets the method be called again without entries piling up.
            c.Items.Clear();

            switch (Value)
            {
                case 0: //Trend Indicators (Moving Average)
                    // The six fixed entries come first, so existing-study entries always follow at
                    // position six onward.
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(28290));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(38500));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(38544));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(38624));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(38584));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(38820));

                    string StudyName;
                    string StudyDesc;
                    // Scanning starts at 2, so studies 0 and 1 are never offered.
                    for (int i = 2; i < chartForm.Studies.Length; i++)
                    {
                        if (chartForm.Studies[i].isAssigned && i != Index)
                        {
                            StudyName = chartForm.MakeStudyDesc(i);
                            // When EndPos is 1, the study gets one entry from its description.
                            // Otherwise it gets one entry per output j from 0 to EndPos-1, and an
                            // EndPos of 0 or below adds nothing.
                            if (chartForm.StudyArrRec[i].EndPos == 1)
                            {
                                if (!c.Items.Contains(StudyName))
                                {
                                    // Items carry the study index and "___" before the text; for
                                    // example, study 5 described as "X" is added as "5___X".
                                    c.Items.Add(i.ToString() + "___" + StudyName);
                                }
                            }
                            else
                            {
                                for (int j = 0; j < chartForm.StudyArrRec[i].EndPos; j++)
                                {
                                    StudyDesc = MakeStudyDescSub(i, j, StudyName);
                                    if (StudyDesc != null)
                                    {
                                        if (!c.Items.Contains(StudyDesc))
                                        {
                                            c.Items.Add(i.ToString() + "___" + StudyDesc);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case 1: // Channel, Pivot Indicator and Line Studies
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(19524));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(19428));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(19518));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(19410));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(19348));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(19356));
                    break;
                case 2: // Miscellaneous Indicators
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(151220));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(83896));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(83956));
                    break;
                case 3: //Signal Indicators
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(151230));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(151244));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(151256));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(151274));
                    break;
                case 4: // Momentum Indicators
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(61524));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(60632));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(60646));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(60668));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(60692));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(60750));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(103366));
                    break;
                case 5: //Trading Strategies
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(118024));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(117998));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(118048));
                    
                    break;
                case 6: // Volume Indicators
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(79546));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(79534));
                    break;
                case 7: //Volatility Indicators
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(151290));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(147128));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(151306));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(70162));
                    c.Items.Add(chartForm.f.GetLocalisedStringByID(151326));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the label for output j of study StudyNo, starting from Stemp1. SName 86 or 80
        /// first replaces the label with a fixed localised string. The UID switch then mostly
        /// rebuilds the label from Stemp1, so that replacement survives only for default UIDs or
        /// for j above 0 in the final case group.
        /// </summary>
        public String MakeStudyDescSub(int StudyNo, int j, String Stemp1)
        {
            String res = Stemp1;
            if (chartForm.Studies[StudyNo].SName == 86)
            {
                res = chartForm.f.GetLocalisedStringByID(70072);
            }
            else if (chartForm.Studies[StudyNo].SName == 80)
            {
                res = chartForm.f.GetLocalisedStringByID(70088);
            }
            // Each labelled case appends a localised suffix and then j itself. For example, an EMA
            // with j 2 gives Stemp1 + text 151384 + "2".
            switch ((TNewStudies)chartForm.Studies[StudyNo].UID)
            {
                case TNewStudies.EMA:
                case TNewStudies.Exp_Moving_Average:
                    // Any j other than 0 or 1, including a negative one, takes the last branch.
                    if (j == 0) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151346) + j.ToString(); }
                    else if (j == 1) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151364) + j.ToString(); }
                    else { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151384) + j.ToString(); }
                    break;
                case TNewStudies.SMA:
                case TNewStudies.WMA:
                    if (j == 0) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151400) + j.ToString(); }
                    else { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151418) + j.ToString(); }
                    break;
                case TNewStudies.SMA_Trend_Indicator:
                    if (j == 0) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151400) + j.ToString(); }
                    else { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151418) + j.ToString(); }
                    break;
                case TNewStudies.Moving_Average_BB_Indicator:
                    if (j == 0) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151436) + j.ToString(); }
                    else { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151418) + j.ToString(); }
                    break;
                case TNewStudies.Moving_Average_MACD_Indicator:
                    // MACD labels use one suffix for every output, so only the trailing number
                    // tells them apart.
                    res = Stemp1 + chartForm.f.GetLocalisedStringByID(151454) + j.ToString();
                    break;
                case TNewStudies.DEMA:
                case TNewStudies.TEMA:
                    if (j == 0) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151466) + j.ToString(); }
                    else if (j == 1) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151364) + j.ToString(); }
                    else { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151482) + j.ToString(); }
                    break;
                case TNewStudies.Avg_Directional_Movement:
                case TNewStudies.ADX:
                    if (j == 0) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151496) + j.ToString(); }
                    else if (j == 1) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151510) + j.ToString(); }
                    else { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151524) + j.ToString(); }
                    break;
                case TNewStudies.Commodity_Channel_Index:
                    res = Stemp1 + chartForm.f.GetLocalisedStringByID(151538) + j.ToString();
                    break;
                case TNewStudies.Intraday_Momentum_Index:
                case TNewStudies.ADXR:
                case TNewStudies.Parabolic_SAR:
                case TNewStudies.SAR_Indicator:
                    if (j == 0) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151538) + j.ToString(); }
                    else { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151554) + j.ToString(); }
                    break;
                case TNewStudies.Awesome_Oscillator:
                case TNewStudies.ADX_Thresholds:
                    if (j == 0) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151538) + j.ToString(); }
                    else { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151554) + j.ToString(); }
                    break;
                case TNewStudies.Super_Trend_Buy_Sell_Lines:
                    if (j == 0) { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151568) + j.ToString(); }
                    else { res = Stemp1 + chartForm.f.GetLocalisedStringByID(151582) + j.ToString(); }
                    break;

                // For these studies only j 0 gets a label, the bare Stemp1, with no suffix or
                // number. Higher j keep whatever res held before the switch.
                case TNewStudies.Aroon:
                case TNewStudies.Aroon_Oscillator:
                case TNewStudies.DEMA_MW_Oscillator:
                case TNewStudies.Heiken_Ashi:
                case TNewStudies.Heiken_Ashi_Barchart:
                case TNewStudies.Heiken_Ashi_Candlestick_Chart:
                case TNewStudies.Money_Flow_Index:
                case TNewStudies.Projection_Band:
                case TNewStudies.Chaikin_Oscillator:
                case TNewStudies.On_Balance_Volume_Indicator:
                case TNewStudies.MW_NoLoss_MACD_NoLossDEMA_Difference_NoLoss_MACD_Levels_Histogram:
                case TNewStudies.MW_NoLoss_MACD_NoLossEMA_Difference_NoLoss_MACD_Levels_Histogram:
                case TNewStudies.MW_NoLoss_MACD_NoLossTEMA_Difference_NoLoss_MACD_Levels_Histogram:
                case TNewStudies.Rainbow_Oscillator:
                case TNewStudies.RSI:
                case TNewStudies.RSI_Indicator:
                case TNewStudies.Oscillator:
                case TNewStudies.Oscillator_MW:
                case TNewStudies.Relative_Vigor_Index:
                case TNewStudies.Relative_Volatility_Index:
                case TNewStudies.Fractal_Ratio:
                case TNewStudies.Typical_Price_Indicator:
                case TNewStudies.Stochastic_Fast_Indicator:
                case TNewStudies.Stochastic_Full_Indicator:
                    if (j == 0) { res = Stemp1; }
                    break;

                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Type-ahead over the first column of StudyNames. Letters and digits add to _searchString,
        /// and a pause of 1.5 s or more since LastUpdated starts a new string. For example, "m"
        /// then "a" within 1.5 s searches "ma".
        /// </summary>
        private void SearchByKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (Char.IsLetterOrDigit(e.KeyChar))
                {
                    DateTime now = DateTime.Now;
                    TimeSpan span = now - LastUpdated;
                    if (span.TotalSeconds >= 1.5)
                    {
                        _searchString = string.Empty;
                    }
                    // A key that matches nothing still lengthens _searchString, and LastUpdated
                    // then stays unchanged.
                    _searchString = _searchString + e.KeyChar;

                    for (int i = 0; i < StudyNames.Rows.Count; ++i)
                    {
                        var row = StudyNames.Rows[i];
                        // Rows with a null first cell are skipped. Matching is a case-insensitive
                        // prefix test, and the first matching row wins.
                        if (row.Cells[0].Value != null && row.Cells[0].Value.ToString().StartsWith(_searchString.ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            StudyNames.ClearSelection();
                            row.Cells[0].Selected = true;
                            //if row is not visible, scroll it to top
                            StudyNames.FirstDisplayedScrollingRowIndex = i;
                            StudyNames.Refresh();
                            // LastUpdated moves only on a match, so the 1.5 s window counts from
                            // the last successful jump.
                            LastUpdated = now;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, and e.Handled is never set, so the key keeps
                // its default handling.
                ex.Log();
            }

        }

        /// <summary>
        /// Turns the combo text back into a TNewStudiesCategories name and shows the studies whose
        /// value lies between the category value and 1000 above it, both ends included.
        /// StudyNameList is cleared and refilled here and becomes the pool that OnSearchTextChanged
        /// searches first.
        /// </summary>
        private void OnCategoryChanged(object sender, EventArgs e)
        {
            // Spaces become underscores first, and then the localised text 19552 is swapped for
            // text 20190. Both steps must match how the category names are written for TryParse to
            // succeed.
            string str = categories_comboBox.Text.ToString().Replace(' ', '_').Replace(chartForm.f.GetLocalisedStringByID(19552), chartForm.f.GetLocalisedStringByID(20190));
            StudyNameList.Clear();
            TNewStudiesCategories Category;
            // Enum.TryParse here is case-sensitive and also accepts numeric strings.
            if (Enum.TryParse(str, out Category))
            {
                int intVal = (int)Category;
                this.StudyCount = 0;
                // This first pass only counts matches, because RowCount must be set before cells
                // can be indexed.
                foreach (TNewStudies s in StudyList.Values)
                {
                    if (s != TNewStudies.None && !chartForm.bcObj.ToIgnoreStudy(s))
                    {
                        int Maximumvalue = (int)s;
                        // For example, a category value of 28000 takes studies valued 28000
                        // through 29000.
                        if (Maximumvalue >= intVal && Maximumvalue <= (intVal + 1000))
                        {
                            this.StudyCount++;
                        }
                    }
                }

                int i = 0;
                StudyNames.RowCount = this.StudyCount;
                // This second pass must use exactly the same filter as the counting pass so that i
                // ends at StudyCount.
                foreach (TNewStudies s in StudyList.Values)
                {
                    if (s != TNewStudies.None && !chartForm.bcObj.ToIgnoreStudy(s))
                    {
                        int Maximumvalue = (int)s;
                        if (Maximumvalue >= intVal && Maximumvalue <= (intVal + 1000))
                        {
                            // Display text reverses the parse transform, turning underscores back
                            // into spaces and text 20190 back into 19552. The same string goes
                            // into StudyNameList so searches compare against what is shown.
                            StudyNames[0, i].Value = StudyList.Name(s).Replace('_', ' ').Replace(chartForm.f.GetLocalisedStringByID(20190), chartForm.f.GetLocalisedStringByID(19552));
                            StudyNameList.Add(StudyList.Name(s).Replace('_', ' ').Replace(chartForm.f.GetLocalisedStringByID(20190), chartForm.f.GetLocalisedStringByID(19552)));
                            i++;
                        }
                    }
                }
                SearchTextBox.Text = "";
                SortStudyNames(ListSortDirection.Ascending);
            }
            else
            {
                // Text that is neither a category nor "All_Studies" leaves the grid as it was,
                // though StudyNameList has already been cleared. The "All_Studies" branch does not
                // refill StudyNameList.
                if (str == "All_Studies")
                {
                    int j = 0;
                    this.StudyCount = Enum.GetNames(typeof(TNewStudies)).Length;
                    // The enum name count minus one, for None, is only a provisional size; it is
                    // trimmed to the real number of rows at the end.
                    StudyNames.RowCount = this.StudyCount - 1;
                    foreach (TNewStudies r in StudyList.Values)
                    {
                        if (r != TNewStudies.None && !chartForm.bcObj.ToIgnoreStudy(r))
                        {
                            StudyNames[0, j].Value = StudyList.Name(r).Replace('_', ' ').Replace(chartForm.f.GetLocalisedStringByID(20190), chartForm.f.GetLocalisedStringByID(19552));
                            j++;
                        }
                    }
                    StudyNames.RowCount = j;
                    SortStudyNames(ListSortDirection.Ascending);
                }
            }
        }

        /// <summary>
        /// Filters the grid by SearchTextBox. It first searches StudyNameList and falls back to a
        /// full StudyList scan when that finds nothing. Text that parses as a category name does
        /// nothing here.
        /// </summary>
        private void OnSearchTextChanged(object sender, EventArgs e)
        {
            try
            {
                TNewStudiesCategories Category;
                // Typed text is upper-cased, so the category parse matches upper-case text only;
                // the Contains checks below upper-case each study name to compare.
                string SelectedText = SearchTextBox.Text.ToString().ToUpper();
                // Because the text is upper-cased, this branch runs unless the text is an
                // upper-case category name or a number.
                if (Enum.TryParse(SelectedText, out Category) == false) // Searching only study name
                {
                    this.StudyCount = Enum.GetNames(typeof(TNewStudies)).Length;
                    StudyNames.RowCount = 0;

                    // An empty search string matches every entry, because Contains("") is true.
                    string[] temp = StudyNameList.FindAll(x => x.ToUpper().Contains(SelectedText)).ToArray();
                    if (temp.Count() > 0)
                    {
                        for (int i = 0; i < temp.Length; i++)
                        {
                            // RowCount grows by one before each write so that row i exists.
                            StudyNames.RowCount += 1;
                            StudyNames[0, i].Value = temp[i];
                        }
                    }
                    else
                    {
                        // With no hit in the current list, the combo box goes back to its first
                        // item, and every non-ignored study is searched by its display name.
                        categories_comboBox.SelectedIndex = 0;
                        StudyNames.RowCount = 0;
                        int theIndex = 0;
                        foreach (TNewStudies r in StudyList.Values)
                        {
                            if (r != TNewStudies.None && !chartForm.bcObj.ToIgnoreStudy(r))
                            {
                                if (StudyList.Name(r).Replace('_', ' ').Replace(chartForm.f.GetLocalisedStringByID(20190), chartForm.f.GetLocalisedStringByID(19552)).ToUpper().Contains(SelectedText))
                                {
                                    StudyNames.RowCount += 1;
                                    StudyNames[0, theIndex].Value = StudyList.Name(r).Replace('_', ' ').Replace(chartForm.f.GetLocalisedStringByID(20190), chartForm.f.GetLocalisedStringByID(19552));
                                    theIndex++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens the study in the current cell and moves to the second tab; nothing
            // happens when there is no current cell.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                if (StudyNames.CurrentCell == null)
                {
                    return;
                }
                // The current cell's coordinates are passed along so OnStudyNameCellClick acts as
                // if that cell had been clicked.
                int ColIndex = StudyNames.CurrentCell.ColumnIndex;
                int RowIndex = StudyNames.CurrentCell.RowIndex;
                DataGridViewCellEventArgs g = new DataGridViewCellEventArgs(ColIndex, RowIndex);
                OnStudyNameCellClick(sender, g);
                tabControlStudySel.SelectedTab = tabControlStudySel.TabPages[1];
                return;
            }

            // KeyValue is a virtual key code, so letter keys arrive as 65–90 and the cast yields
            // upper-case letters. Codes 97–122 are other keys such as number-pad keys and F1–F11,
            // which the cast turns into lower-case letters.
            if ((e.KeyValue > 64 && e.KeyValue <= 90) || (e.KeyValue > 96 && e.KeyValue <= 122))
            {
                this.SearchTextBox.Text = this.SearchTextBox.Text + (char)e.KeyValue;
            }
            else if (e.KeyCode == Keys.Space)
            {
                this.SearchTextBox.Text = this.SearchTextBox.Text + " ";
            }
            else if (e.KeyCode == Keys.Back)
            {
                // The length check keeps Substring from failing on an empty box.
                if (this.SearchTextBox.Text.Length > 0)
                {
                    this.SearchTextBox.Text = this.SearchTextBox.Text.Substring(0, this.SearchTextBox.Text.Length - 1);
                }
            }
            // Every non-Enter key is suppressed here, so the focused control never receives it.
            // The only effect is the SearchTextBox edit above.
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Both bounds are exclusive: 28000 and 30000 return false, while 28001 returns true.
        /// </summary>
        public bool IsSignalCategory(int Num)
        {
            if (Num > 28000 && Num < 30000)
                return true;

            return false;
        }
    }
}
