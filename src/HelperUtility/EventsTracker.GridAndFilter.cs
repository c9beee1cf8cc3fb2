/*
 * Sets up and drives the events tracker's two grids. columnGrid lists alerts and opens a chart
 * when an Event cell is clicked. entryGrid holds one row per AlertKind with an enable flag and two
 * colours. SetConfigurationGridData fills entryGrid in enum order and sizes rowHighlights to
 * match, so when entryGrid starts empty, row i and rowHighlights[i] describe the same alert kind;
 * SaveSettings and LoadSettings index both by that shared i. Settings live in EventsTracker.ini
 * under SettingPath and are copied into rowHighlights on every save or load. Closing the window
 * unsubscribes it from broadcasts and saves the settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;


namespace HelperUtility
{
    public partial class EventsTracker : DockContent
    {
        /// <summary>
        /// Builds the alert grid's eight text columns, swallowing any exception. The order passed
        /// to AddRange, not the creation order, fixes the indexes the rest of the file uses: 0
        /// Script Name, 1 Script Code, 2 Time, 3 Event, 4 Price, 5 AB/LocVWAP, 6 Above/Locat VAH, 7
        /// Alert Text.
        /// </summary>
        public void dttblini()
        {
            try
            {
                DataGridViewTextBoxColumn dgtxtScriptCode = new DataGridViewTextBoxColumn();
                dgtxtScriptCode.HeaderText = "Script Code";
                DataGridViewTextBoxColumn dgtxtScriptName = new DataGridViewTextBoxColumn();
                dgtxtScriptName.HeaderText = "Script Name";
                DataGridViewTextBoxColumn dgtxtEvent = new DataGridViewTextBoxColumn();
                dgtxtEvent.HeaderText = "Event";
                DataGridViewTextBoxColumn dgtxtTime = new DataGridViewTextBoxColumn();
                dgtxtTime.HeaderText = "Time"; 
                DataGridViewTextBoxColumn dgtxtPrice = new DataGridViewTextBoxColumn();
                dgtxtPrice.HeaderText = "Price"; 
                DataGridViewTextBoxColumn dgtxtAB_LocVWAP = new DataGridViewTextBoxColumn();
                dgtxtAB_LocVWAP.HeaderText = "AB/LocVWAP"; 
                DataGridViewTextBoxColumn dgtxtAB_LocVAH = new DataGridViewTextBoxColumn();
                dgtxtAB_LocVAH.HeaderText = "Above/Locat VAH"; 
                DataGridViewTextBoxColumn dgtxtAlertText = new DataGridViewTextBoxColumn();
                dgtxtAlertText.HeaderText = "Alert Text";
                columnGrid.Columns.AddRange(new DataGridViewColumn[] {
                    dgtxtScriptName, 
                    dgtxtScriptCode, 
                    dgtxtTime, 
                    dgtxtEvent, 
                    dgtxtPrice, 
                    dgtxtAB_LocVWAP, 
                    dgtxtAB_LocVAH, 
                    dgtxtAlertText
                });
                // Index 7 is Alert Text, the last column added, widened to hold long alert
                // messages.
                columnGrid.Columns[7].Width = 500;
            }
            catch { }
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches this window from the converter: it leaves the ET_Inst list and stops
            // receiving BMDataOut broadcasts before its settings are written.
            converter.ET_Inst.Remove(this);
              converter.BMDataOut -= new BMDataOutDelegate(ProcessBroadcast);
              SaveSettings();
            if (importFileDialog.FileName != "")
            {
                // A file chosen earlier through the import dialog is loaded again by its full path
                // and short name, with false as the last argument.
                LoadScripFile(importFileDialog.FileName, importFileDialog.SafeFileName.ToString(), false);
            }            
            // When the last tracker instance closes, the subscription panel is shown again on the
            // same dock panel.
            if (converter.ETDBInstances == 0)
            {
                if (s.Visible)
                    s.Focus();
                // A host without a dock panel shows its windows as MDI children.
                if (this.DockPanel == null) { s.MdiParent = this.MdiParent; s.Show(); }
                else s.Show(this.DockPanel);
            }
        }
        
        /// <summary>
        /// Overrides sorting for columns whose text holds numbers or times; other columns keep the
        /// grid's default text comparison because Handled stays false for them.
        /// </summary>
        private void OnGridSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
           columnGrid.ClearSelection();
            // Columns 1, 4, 5 and 6 (Script Code, Price and the two level columns) compare as
            // floats, so "9" sorts before "10" instead of after it. float.Parse throws on an empty
            // or non-numeric cell.
            if (e.Column.Index == 1 ||e.Column.Index==4 || e.Column.Index == 5 || e.Column.Index == 6)
            {
                if (float.Parse(e.CellValue1.ToString()) > float.Parse(e.CellValue2.ToString()))
                {
                    e.SortResult = 1;
                }
                else if (float.Parse(e.CellValue1.ToString()) < float.Parse(e.CellValue2.ToString()))
                {
                    e.SortResult = -1;
                }
                else
                {
                    e.SortResult = 0;
                }
                e.Handled = true;
            }            
            if (e.Column.Index == 2)
            {
                // When either Time cell is empty the handler returns without setting Handled, so
                // that pair falls back to the default string comparison rather than failing in
                // DateTime.Parse.
                if (e.CellValue1.ToString() == "" || e.CellValue2.ToString() == "")
                    return;
                if (DateTime.Parse(e.CellValue1.ToString()) > DateTime.Parse(e.CellValue2.ToString()))
                {
                    e.SortResult = 1;
                }
                else if (DateTime.Parse(e.CellValue1.ToString()) < DateTime.Parse(e.CellValue2.ToString()))
                {
                    e.SortResult = -1;
                }
                else
                {
                    e.SortResult = 0;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens a chart only for clicks in column 3 (Event). A header click gives RowIndex -1, so
        /// the cell read throws and is caught and logged below.
        /// </summary>
        private void OnSymbolCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != columnGrid.Columns[3].Index) return;
            try
            {
                int row = e.RowIndex;
                char CodeExch;
                // The column 0 text is read as one character; TryParse leaves CodeExch as '\0'
                // when the text is not exactly one character long.
                char.TryParse(columnGrid[0, row].Value.ToString(), out CodeExch);
                int ScripCode = Convert.ToInt32(columnGrid[1, row].Value);
                string ScripName = columnGrid[3, row].Value.ToString();
                // The script code is sent to the converter first, and then the chart is opened as
                // a document tab using the fixed arguments 'I' and -2.
                converter.SendScripCodeToIQSIfSelective(CodeExch, ScripCode, true);
                converter.ShowChartFor(CodeExch, ScripCode, ScripName, 'I', -2, DockState.Document);
            }
            catch (Exception Ex)
            {
                Ex.Log();
            }            
        }

        /// <summary>
        /// Toggles the filter panel, giving it focus only when it is being shown.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            if (!buttonPanel.Visible)
            {
                buttonPanel.Visible = true; buttonPanel.Focus(); return;
            }
            buttonPanel.Visible = false;
        }

        /// <summary>
        /// Fills entryGrid with one row per AlertKind value and resizes rowHighlights to the same
        /// count. Rows are inserted at position 0 while walking the values backwards, so the grid
        /// ends in enum order: for values A, B, C, inserting C, then B, then A gives A, B, C.
        /// </summary>
        private void SetConfigurationGridData()
        {
            List<AlertKind> newList = Enum.GetValues(typeof(AlertKind)).Cast<AlertKind>().ToList();
            Array.Resize(ref rowHighlights, newList.Count);

            for (int i = newList.Count - 1; i >= 0; i--)
            {
                string datas = "";
                AlertKind d = newList[i];
                // The display title turns underscores into spaces and replaces every uppercase G
                // with " ( Glance )" and every uppercase R with " ( Analytic )", wherever those
                // letters appear in the name.
                datas = d.ToString().Trim().Replace('_', ' ').Replace("G", " ( Glance )").Replace("R", " ( Analytic )");
                // Cells are the enable flag (unchecked), the title, two colour cells and the
                // category label. Column 4's label later serves as the INI key and the filter
                // match key.
                entryGrid.Rows.Insert(0, false, datas, "", "",GetEntryCategoryLabel(newList[i]));
                // Cells 2 and 3 store their colour only in Style.BackColor. Cell 2 becomes the
                // highlight background and cell 3 the highlight text colour; red and blue are the
                // defaults.
                entryGrid.Rows[0].Cells[2].Style.BackColor = Color.Red;
                entryGrid.Rows[0].Cells[3].Style.BackColor = Color.Blue;

                rowHighlights[i].IsEnabled=false;
                rowHighlights[i].Title = datas;
                rowHighlights[i].BackColor = Color.Red;
                rowHighlights[i].TextColor = Color.Blue;
            }
        }

        /// <summary>
        /// Maps an AlertKind's integer value from 1 to 28 to a fixed label string. Any other value,
        /// including 0, yields an empty string.
        /// </summary>
        private string GetEntryCategoryLabel(AlertKind kind)
        { 
            switch((int)kind)
            {
                case 1:
                    return "SCRCODEGL";
                case 2:
                    return "UPCIRGLA";
                case 3:
                    return "LOWCIRGLA";
                case 4:
                    return "LTPBELVWA";
                case 5:
                    return "LTPABVWAPG";          
                case 6:
                    return "AVGPRAVGPG";
                case 7:
                    return "AVGPRBELYALG";
                case 8:
                    return "DLYDRUPBANRA";
                case 9:
                    return "DLYDRLOWBANDRA";
                case 10:
                    return "DYDRDLYVWAPRA";
                case 11:
                    return "DDRDLYVAHRA";
                case 12:
                    return "DDRDLYVAALRA";
                case 13:
                    return "DDRWLYUPBNRA";
                case 14:
                    return "DDRWLYLOWNDRA";
                case 15:
                    return "DDDRWLYVWAPRA";
                 case 16:
                    return "DDDRWLYVAHRA";
                case 17:
                    return "DDDDWLYVALRA";
                case 18:
                    return "WALATLOWDAYB";
                case 19:
                    return "WALATHIHDAYB"; 
                case 20:
                    return "DDDDRYL1BNDRA";
                 case 21:
                    return "DDDDRYLY2BNDRA"; 
                case 22:
                    return "DDDDDRYLYVWAPRA";
                case 23:
                    return "DDDDDRYLYVAHRA";
                 case 24:
                    return "1234";
                case 25:
                    return "1234";
                case 26:
                    return "5YADRRA"; 
                case 27:
                    return "20YADRRA";
                case 28:
                    return "ALERTCODE28";
                default:
                {
                    return string.Empty;
                }

            }
        }

        /// <summary>
        /// Hides every entryGrid row and then, only while the filter panel is visible, shows rows
        /// whose trimmed column 4 label equals the Name of a checked checkbox. Each checkbox's
        /// control Name must therefore match a label from GetEntryCategoryLabel exactly. With
        /// nothing checked, or the panel hidden, every row stays hidden.
        /// </summary>
        private void ApplyFilter(object sender, EventArgs e)
        {
            for (int j = 0; j < entryGrid.RowCount; j++)
            {
                entryGrid.Rows[j].Visible = false;
            }
            if (buttonPanel.Visible)
            {
                List<string> selectedCodesList = new List<string>();
                if (CheckBoxAtHighOfDay.Checked)
                    selectedCodesList.Add(CheckBoxAtHighOfDay.Name);
                if (CheckBoxAtLowOfDay.Checked)
                    selectedCodesList.Add(CheckBoxAtLowOfDay.Name);
                if (FilterOptionCheckBox2.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox2.Name);
                if (FilterOptionCheckBox1.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox1.Name);
                if (AboveVwapCheck.Checked)
                    selectedCodesList.Add(AboveVwapCheck.Name);
                if (BelowVwapCheck.Checked)
                    selectedCodesList.Add(BelowVwapCheck.Name);
                if (FilterOptionCheckBox20.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox20.Name);
                if (passUpCheck.Checked)
                    selectedCodesList.Add(passUpCheck.Name);
                if (FilterOptionCheckBox19.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox19.Name);
                if (BreakResist1Check.Checked)
                    selectedCodesList.Add(BreakResist1Check.Name);
                if (BreakResist2Check.Checked)
                    selectedCodesList.Add(BreakResist2Check.Name);
                if (BreakResist3Check.Checked)
                    selectedCodesList.Add(BreakResist3Check.Name);
                if (BreakSupport1Check.Checked)
                    selectedCodesList.Add(BreakSupport1Check.Name);
                if (BreakSupport2Check.Checked)
                    selectedCodesList.Add(BreakSupport2Check.Name);
                if (BreakSupport3Check.Checked)
                    selectedCodesList.Add(BreakSupport3Check.Name);
                if (FilterOptionCheckBox8.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox8.Name);
                if (FilterOptionCheckBox7.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox7.Name);
                if (FilterOptionCheckBox14.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox14.Name);
                if (FilterOptionCheckBox13.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox13.Name);
                if (AbovePivotCheck.Checked)
                    selectedCodesList.Add(AbovePivotCheck.Name);
                if (recomputeCheck.Checked)
                    selectedCodesList.Add(recomputeCheck.Name);
                if (FilledGapUpCheck.Checked)
                    selectedCodesList.Add(FilledGapUpCheck.Name);
                if (FilledGapDownCheck.Checked)
                    selectedCodesList.Add(FilledGapDownCheck.Name);
                if (FilterOptionCheckBox10.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox10.Name);
                if (FilterOptionCheckBox9.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox9.Name);
                if (FilterOptionCheckBox22.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox22.Name);
                if (FilterOptionCheckBox24.Checked)
                    selectedCodesList.Add(FilterOptionCheckBox24.Name);
                if (everyHighCheck.Checked)
                    selectedCodesList.Add(everyHighCheck.Name);



                for (int j = 0; j < entryGrid.RowCount; j++)
                {
                    if (selectedCodesList.Contains(entryGrid[4, j].Value.ToString().Trim()))
                        entryGrid.Rows[j].Visible = true;
                }
            }
            else
            {
                for (int j = 0; j < entryGrid.RowCount; j++)
                 {
                     entryGrid.Rows[j].Visible = false;
                 }
            }
        }

        /// <summary>
        /// Hides the filter panel without saving.
        /// </summary>
        private void HideFilterPopup(object sender, EventArgs e)
        {
            buttonPanel.Visible = false;
        }

        /// <summary>
        /// Moves focus to the collapsible panel.
        /// </summary>
        private void FocusFilterPanel(object sender, EventArgs e)
        {
            collapsiblePanel.Focus();  
        }

        /// <summary>
        /// Saving first also refreshes rowHighlights from the grid, so the chosen flags and colours
        /// apply once the panel closes.
        /// </summary>
        private void SaveAndHideFilterPopup(object sender, EventArgs e)
        {
            SaveSettings();
            buttonPanel.Visible = false;
        }

        /// <summary>
        /// Runs only after the user confirms with OK. It unchecks every row, restores the default
        /// red and blue, then saves so the INI file and rowHighlights match the reset grid.
        /// </summary>
        private void ResetAllSelections(object sender, EventArgs e)
        {
            if (DialogResult.OK != MessageBox.Show("Are you sure you want to Reset!.", "... aldeZa BroadCast Converter ...", MessageBoxButtons.OKCancel)) return;            
            for (int j = 0; j < entryGrid.RowCount; j++)
            {
                entryGrid.Rows[j].Cells[0].Value = false;
                entryGrid.Rows[j].Cells[2].Style.BackColor = Color.Red;
                entryGrid.Rows[j].Cells[3].Style.BackColor = Color.Blue;
            }
              SaveSettings();
              buttonPanel.Visible = false;
        }
        /// <summary>
        /// Deletes and rewrites EventsTracker.ini from entryGrid, creating the folder if needed, so
        /// rows no longer present leave no stale keys. Each row is stored under section = title and
        /// key = category label. A checked row with default colours writes "True|255,0,0|0,0,255".
        /// </summary>
        private void SaveSettings()
        {
            if (!Directory.Exists(BroadCastConverterObj.SettingPath)) { Directory.CreateDirectory(BroadCastConverterObj.SettingPath); }
            if (File.Exists(BroadCastConverterObj.SettingPath + @"EventsTracker.ini")) { File.Delete(BroadCastConverterObj.SettingPath + @"EventsTracker.ini"); }
            Ini.IniFile ini = new Ini.IniFile(BroadCastConverterObj.SettingPath + @"EventsTracker.ini");
            for (int i = 0; i < entryGrid.RowCount; i++)
            {
                // Only the R, G and B bytes are stored; alpha is dropped and comes back as 255 on
                // load.
                string sBackColor = entryGrid[2, i].Style.BackColor.R.ToString() + "," + entryGrid[2, i].Style.BackColor.G.ToString() + "," + entryGrid[2, i].Style.BackColor.B.ToString();
                string sForeColor = entryGrid[3, i].Style.BackColor.R.ToString() + "," + entryGrid[3, i].Style.BackColor.G.ToString() + "," + entryGrid[3, i].Style.BackColor.B.ToString();
            
                ini.IniWriteValue(entryGrid[1, i].Value.ToString(),entryGrid[4, i].Value.ToString(), entryGrid[0, i].Value.ToString()+"|"+sBackColor+"|"+sForeColor);
                // The (Boolean) cast expects cell 0 to hold a bool, as the grid fill and
                // LoadSettings put there. An enabled row copies both colours into its highlight; a
                // disabled row only clears IsEnabled.
                if ((Boolean)entryGrid[0, i].Value)
                {
                    rowHighlights[i].IsEnabled = true;
                    rowHighlights[i].BackColor = entryGrid[2, i].Style.BackColor;
                    rowHighlights[i].TextColor = entryGrid[3, i].Style.BackColor;
                }
                else
                    rowHighlights[i].IsEnabled = false;

            }
        }
        /// <summary>
        /// Restores each row's flag and colours from the INI file, doing nothing if the file is
        /// absent. A value without '|' or without exactly three parts is skipped and the row keeps
        /// its defaults. A malformed colour number throws, since nothing here catches it.
        /// </summary>
        private void LoadSettings()
        {
            if (!File.Exists(BroadCastConverterObj.SettingPath + @"EventsTracker.ini")) { return; }
            Ini.IniFile ini = new Ini.IniFile(BroadCastConverterObj.SettingPath + @"EventsTracker.ini");
            for (int i = 0; i < entryGrid.RowCount; i++)
            {
               string s=ini.IniReadValue(entryGrid[1, i].Value.ToString(), entryGrid[4, i].Value.ToString());
               if (s.Contains("|"))
               {
                   string[] settings = s.Split(new char[] { '|' });
                   if (settings.Length == 3)
                   {
                       bool check = false;
                       // Only the exact text "True", as bool.ToString writes it, counts as
                       // checked.
                       if (settings[0] == "True")
                           check = true;
                       string[] BackColor = settings[1].Split(new char[] { ',' });
                       string[] ForeColor = settings[2].Split(new char[] { ',' });
                       entryGrid[0, i].Value = check;
                       // FromArgb with three values builds an opaque colour and throws if any part
                       // lies outside 0 to 255.
                       entryGrid[2, i].Style.BackColor = Color.FromArgb(Convert.ToInt32(BackColor[0]), Convert.ToInt32(BackColor[1]), Convert.ToInt32(BackColor[2]));
                       entryGrid[3, i].Style.BackColor = Color.FromArgb(Convert.ToInt32(ForeColor[0]), Convert.ToInt32(ForeColor[1]), Convert.ToInt32(ForeColor[2]));
                       rowHighlights[i].IsEnabled = check;
                       rowHighlights[i].BackColor = entryGrid[2, i].Style.BackColor;
                       rowHighlights[i].TextColor = entryGrid[3, i].Style.BackColor;
                   }                   
               }
            }
        }

        /// <summary>
        /// Header clicks are ignored. Clicking colour column 2 or 3 opens the colour dialog, and a
        /// cancelled dialog leaves the colour unchanged. Nothing is saved until SaveSettings runs.
        /// </summary>
        private void OnColorCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
            {
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    entryGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = colorDialog.Color;
                }
                // Clearing the selection lets the clicked cell show its back colour instead of the
                // selection colour.
                entryGrid.ClearSelection();
            }
        }

        /// <summary>
        /// Applies the select-all checkbox state to the enable flag of visible rows only, so rows
        /// hidden by ApplyFilter keep their own flags.
        /// </summary>
        private void SelectAllVisibleEntries(object sender, EventArgs e)
        {
             for (int j = 0; j < entryGrid.RowCount; j++)
             {
                if (entryGrid[0, j].Visible)
                {
                   if(selectAllCheckBox.Checked)
                       entryGrid[0, j].Value = true;
                   else
                       entryGrid[0, j].Value = false;
                }
            }
        }

        /// <summary>
        /// Sends the current group when both accountName and groupCode are set, and separately the
        /// group-select form's group when IsTwstemplate is true; both calls can run.
        /// </summary>
        private void SaveGroupSelection()
        {
            if (accountName != null && groupCode != null)
            {
                SendGroupScrips(Convert.ToChar(groupType), groupCode, accountName, false, false);
            }
            if (frmGroupSelect.IsTwstemplate)
            {
                SendGroupScrips((char)frmGroupSelect.FType, frmGroupSelect.FGrCode, frmGroupSelect.FGrName, false, false);
            }
        }

        /// <summary>
        /// Writes each alert column's header and display position as "Script Name,0|Script
        /// Code,1|…" under General/TWST_Alert_Columns in the supplied INI file. A column that is
        /// not a text box column fails the foreach cast and is logged.
        /// </summary>
        private void SaveColumnLayout(Ini.IniFile IBn)
        {
            try
            {
                List<String> Properties = new List<string>();
                foreach (DataGridViewTextBoxColumn dataGridViewTextBoxColumn in columnGrid.Columns)
                {
                    Properties.Add(dataGridViewTextBoxColumn.HeaderText + "," + dataGridViewTextBoxColumn.DisplayIndex);
                }
                IBn.IniWriteValue("General", "TWST_Alert_Columns", string.Join("|", Properties.ToArray()));
            }
            catch (Exception Exs)
            {
                Exs.Log();
            }
        }

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
