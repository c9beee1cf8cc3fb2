/*
 * Menu, toolbar and grid handlers for a docked chart window; most wrap a single call in a
 * try/catch that logs through ex.Log, so a failing action does not reach the UI. The period
 * handlers reload the same exchange, code and name through bcObj with a different period letter,
 * then clear the panel. Tool selection runs from ToolsMenuItemClicked, which reads a one-character
 * tool id from the sender's AccessibleDescription, into InitializingTools, which reserves a
 * ToolsArray slot through AddTool and sets currentTool and its settings from the enum's
 * Description text. Notes go to disk as fixed-size struct records in a file whose path is the
 * settings folder plus the chart subtitle text. The study grid lists study slots and deletes one
 * when its Delete cell is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using WeifenLuo.WinFormsUI.Docking;
using Microsoft.VisualBasic;
using System.Linq;

namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Exports the Chart as an image
        /// </summary>

        private void SaveChartImage2()
        {
            string FileName = "";
            string sExtension = "";
            // The shared saveFileDialog1 gets its extension, filter and title on every call, so
            // earlier use by other code does not change what this export offers.
            saveFileDialog1.DefaultExt = "KX0HrYNeb(80956)";
            saveFileDialog1.Filter = "KX0HrYNeb(80966)";
            saveFileDialog1.Title = "KX0HrYNeb(81112)";
            // Cancelling or closing the dialog writes nothing.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            FileName = saveFileDialog1.FileName;
            sExtension = Path.GetExtension(FileName);

            // The bitmap takes the whole form's size rather than just the chart area, so
            // DrawToBitmap renders everything the form shows.
            using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
            {
                this.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));

                // The extension is matched with exact, case-sensitive string equality against
                // three configured values, so an extension in a different case falls through to
                // the JPEG branch.
                if (sExtension == "KX0HrYNeb(81158)")
                {
                    bitmap.Save(FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                else if (sExtension == "KX0HrYNeb(81170)")
                {
                    bitmap.Save(FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                else if (sExtension == "KX0HrYNeb(81182)")
                {
                    bitmap.Save(FileName, System.Drawing.Imaging.ImageFormat.Png);
                }
                else
                {
                    // Any extension not matched above, including none at all, is still written,
                    // and always as JPEG.
                    bitmap.Save(FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                }

            }
        }


        private void RefreshChartOnLoad(object sender, EventArgs e)
        {
            // The tool id is refreshed before the settings are shown, so the settings see the
            // current tool.
            try
            {
                this.RefreshToolId();
                this.ShowChartSettings();
            }
            catch (Exception ex)
            {
                ex.Log();
            }

        }

        private void ShowDataListing(object sender, EventArgs e)
        {
            try
            {
                // The listing window takes the chart name as its caption and is filled using the
                // precision of the exchange entry at FExchPos. It opens modelessly, or is brought
                // forward if it is already open.
                DataListing.Text = FName;
                DataListing.DataListing(exchangeData[FExchPos].Precision);
                if (!DataListing.Visible)
                    DataListing.Show();
                else
                    DataListing.BringToFront();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Pops up the Study Manager form
        /// </summary>
        private void ShowStudyManager(object sender, EventArgs e)
        {
            try
            {
                // The study manager opens only when this chart was not opened from the trade
                // guide, and it opens modally.
                if (!CalledFrmTradeGuide)
                {
                    if (!StudyManagerForm.Visible)
                        StudyManagerForm.ShowDialog();
                    else
                        StudyManagerForm.BringToFront();
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Pops up the Id Bar select form
        /// </summary>
        private void ShowIdBarSelect2(object sender, EventArgs e)
        {
            try
            {
                // The Id bar selector opens modally when hidden, otherwise it is only brought to
                // the front.
                if (!IDBarSelect.Visible)
                {
                    IDBarSelect.ShowDialog();
                }
                else
                {
                    IDBarSelect.BringToFront();
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Pops up the Chart ToolBox
        /// </summary>

        private void ShowChartToolBox(object sender, EventArgs e)
        {
            try
            {

                // The toolbox is a modeless form, and closing one disposes it. A disposed instance
                // cannot be shown again, so a new one is built with bcObj before showing.
                if (!ToolBoxControl.Visible)
                {


                    if (ToolBoxControl.IsDisposed)
                    {
                        ToolBoxControl = new ChartToolBox(bcObj);
                    }
                    ToolBoxControl.Show();

                }
                else
                {
                    ToolBoxControl.BringToFront();
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }

        }

        private void ShowElementDialog(object sender, EventArgs e)
        {
         
            try
            {

                // This handler and ShowElementDialogAlt set the same CurrElement. They differ only
                // in the caption, the OK button text, and whether ShowToolsForScrip or
                // ShowVisibleStudies fills the list afterwards.
                CurrElement ="KX0HrYNeb(81194)";
                StudyListForm.Text ="KX0HrYNeb(81206)";
                StudyListForm.buttonOk.Text = "KX0HrYNeb(2320)";
                // The tool id is refreshed before the list is filled.
                RefreshToolId();

                ShowToolsForScrip();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void ShowElementDialogAlt(object sender, EventArgs e)
        {
       
            try
            {

                CurrElement ="KX0HrYNeb(81194)";
                StudyListForm.Text ="KX0HrYNeb(81232)";
                StudyListForm.buttonOk.Text = "KX0HrYNeb(40320)";
                // The tool id is refreshed before the visible studies are listed.
                RefreshToolId();

                ShowVisibleStudies();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Toggles the scale type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnToggleScaleTypeClicked(object sender, EventArgs e)
        {
            try
            {
                ToggleScaleType();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Toggles the state of the Benchmark Scrip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToggleEodScrip(object sender, EventArgs e)
        {
            try
            {
                // Periods 'I' and '7' leave the state untouched. UpdatePeriodMenuVisibility also
                // hides ChartMenuItem20 for these same two periods.
                if (FChartPeriod == 'I' || FChartPeriod == '7')
                {
                    return;
                }
                // The flag is flipped first so that SetScripForEOD reloads the current exchange,
                // code, name and period under the new state.
                IsInitialized = !IsInitialized;
                SetScripForEOD(FExch, FCode, FName, FChartPeriod);
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void SaveImageClicked(object sender, EventArgs e)
        {
            try
            {
                SaveChartImage2();
            }
            catch (Exception ex)
            {
                ex.Log();

            }
        }

        /// <summary>
        /// Toggles the data window and adjusts the right space of the subgraphs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToggleDataWindow(object sender, EventArgs e)
        {
            try
            {
                // RightSpace is chosen from the state before the flip. Opening the data window
                // reserves DataWindowWidth on the right; closing it restores 50. ClearPanel then
                // redraws with the new spacing.
                if (!isDataWindow)
                    RightSpace = DataWindowWidth;
                else
                    RightSpace = 50;
                isDataWindow = !isDataWindow;
                ClearPanel();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Shows the hot keys form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowHotKeys(object sender, EventArgs e)
        {
            try
            {
                // The hot keys form is shown modally with this chart as its owner.
                HotKeysForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ex.Log();

            }
        }

        /// <summary>
        /// Pops up the window for saving the chart to disk
        /// </summary>
        private void OnSaveChartClicked(object sender, EventArgs e)
        {
            try
            {
                SaveChartOnExitWithSaveDialogBox();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Pops up the window for opening a chart file from disk
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoadStudiesClicked(object sender, EventArgs e)
        {
            try
            {
                LoadStudiesOnLoadingWithOpenDialogBox();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void OnStudyStatisticsClicked(object sender, EventArgs e)
        {
            try
            {
                ShowStatisticsForStudy();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void OnNewChartClicked(object sender, EventArgs e)
        {
            try
            {
                ShowNewChartDialog();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void OnSaveToolsClicked(object sender, EventArgs e)
        {
            try
            {
                SaveToolsToFile();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void OnLoadToolsClicked(object sender, EventArgs e)
        {
            try
            {
                LoadToolsFromFile();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #region Tools Sub Menu Items Events

        internal void ToolsMenuItemClicked(object sender, EventArgs e)
        {
            // The tool id travels in the AccessibleDescription of a menu item or button. Any other
            // sender type is ignored.
            string selectedToolId = "";

            if (sender is ToolStripMenuItem)
                selectedToolId = ((ToolStripMenuItem)sender).AccessibleDescription;
            else if (sender is Button)
                selectedToolId = ((Button)sender).AccessibleDescription;
            else
                return;

            if (selectedToolId == null || selectedToolId == "")
                return;

            // The id must be exactly one character; its char code is cast straight to the tool
            // enum, and Convert.ToChar throws on a longer string.
            TnewToolsValues selectedTool = (TnewToolsValues)Convert.ToChar(selectedToolId);

            // Each listed tool falls through to the same InitializingTools call; an enum value not
            // listed is ignored.
            switch (selectedTool)
            {
                case TnewToolsValues.FreeHandDrawLine:

                case TnewToolsValues.FreeHandDrawCurve:

                case TnewToolsValues.TimeCycles:

                case TnewToolsValues.TimePeriodsRatio:

                case TnewToolsValues.TimeSquare:

                case TnewToolsValues.Retracements:

                case TnewToolsValues.TrendLines:

                case TnewToolsValues.Rectangle:

                case TnewToolsValues.HorizontalLine:

                case TnewToolsValues.Vertical_Line:

                case TnewToolsValues.ChannelLine:

                case TnewToolsValues.FibExpansion:

                case TnewToolsValues.RaffRegression:

                case TnewToolsValues.Profit:

                case TnewToolsValues.Triangle:

                case TnewToolsValues.Arrow_Line:

                case TnewToolsValues.Risk_Rew_Long:

                case TnewToolsValues.Risk_Rew_Short:

                case TnewToolsValues.Ellipse:

                case TnewToolsValues.FibonnaciFan:
                case TnewToolsValues.DateRange:
                    this.InitializingTools(Convert.ToChar(selectedToolId));
                    break;
            }
            // Clearing ActiveControl takes focus off the clicked button or menu, so keyboard input
            // goes back to the form.
            this.ActiveControl = null;
        }

        internal void InitializingTools(char ToolId)
        {
            // ResetTools runs first and may take the click for itself. Nothing starts while a
            // message is being shown, a line is active, or the form holds mouse capture.
            if (ResetTools((TnewToolsValues)ToolId)) return;
            if (ShowSelectedToolMessage() || activeLine != null || this.Capture) return;
            // AddTool's result is kept in IsDataLoaded. When it fails, no slot is configured and
            // currentTool stays as it was.
            IsDataLoaded = AddTool(ToolId);
            if (!IsDataLoaded) return;

            // The slot at CurrToolIndex records its own index as ToolNo.
            ToolsArray[CurrToolIndex].ToolNo = (UInt16)CurrToolIndex;
            switch ((TnewToolsValues)ToolId)
            {
                // These tools only need the current tool and its settings; their position comes
                // from later mouse input.
                case TnewToolsValues.HorizontalLine:
                case TnewToolsValues.Arrow_Line:
                case TnewToolsValues.Vertical_Line:
                case TnewToolsValues.Rectangle:
                case TnewToolsValues.Ellipse:
                case TnewToolsValues.ChannelLine:
                case TnewToolsValues.Triangle:
                case TnewToolsValues.Profit:
                case TnewToolsValues.RaffRegression:
                case TnewToolsValues.Risk_Rew_Long:
                case TnewToolsValues.Risk_Rew_Short:
                case TnewToolsValues.TrendLines:
                    currentTool = (TnewToolsValues)ToolId;
                    ApplySettings(GetDescription(ToolId));
                    break;
                case TnewToolsValues.FreeHandDrawLine:
                case TnewToolsValues.FreeHandDrawCurve:
                case TnewToolsValues.TimeSquare:
                case TnewToolsValues.TimeCycles:
                    {
                        // Freehand and time tools are bound to the first visible subgraph
                        // containing the last mouse location, or to subgraph 0 if none does.
                        // Example: SGCnt 3, subgraph 0 hidden, mouse inside subgraph 2 gives
                        // SelIndex 2.
                        int SelIndex = -1;
                        for (int i = 0; i <= SGCnt - 1; i++)
                        {
                            if (subgraph[i].isVisible)
                            {
                                if (IsPointInPlot(mouseLocation.X, mouseLocation.Y, i))
                                {
                                    SelIndex = i;
                                    break;
                                }
                            }
                        }
                        if (SelIndex == -1)
                            SelIndex = 0;
                        ToolsArray[CurrToolIndex].SGNo = SelIndex;
                        // The tool is tagged with the current scrip code; ClearToolsForScrip later
                        // matches on this code.
                        ToolsArray[CurrToolIndex].ScripCode = FCode;
                        ToolsArray[CurrToolIndex].ToDraw = true;
                        currentTool = (TnewToolsValues)ToolId;
                        ApplySettings(GetDescription(ToolId));
                        break;
                    }
                case TnewToolsValues.Retracements:
                case TnewToolsValues.FibExpansion:
                case TnewToolsValues.FibonnaciFan:
                    // Fibonacci tools first collect user values in a modal dialog. Cancel, or a
                    // dialog closed with None, drops back to no tool.
                    UserValues.SetValues(ToolId);
                    UserValues.ShowDialog(this);
                    if (UserValues.ReturnOP == DialogResult.Cancel || UserValues.ReturnOP == DialogResult.None)
                    {
                        currentTool = TnewToolsValues.None;
                        // ReturnOP is reset to None on both branches, so the next time the dialog
                        // opens it does not see the previous answer.
                        UserValues.ReturnOP = DialogResult.None;
                    }
                    else
                    {
                        currentTool = (TnewToolsValues)ToolId;
                        ApplySettings(GetDescription(ToolId));
                        // Accepted Fibonacci values are saved under the fibonacci key so they
                        // persist with the chart settings.
                        SaveChartSetting(SaveonKeys.fibonacci_Ext_Ret_FB);
                        UserValues.ReturnOP = DialogResult.None;
                    }
                    break;
                case TnewToolsValues.TimePeriodsRatio:
                    currentTool = (TnewToolsValues)ToolId;
                    ApplySettings(GetDescription(ToolId));
                    // Unlike the other tools, this one sets IsMouseDown at once rather than
                    // waiting for a press.
                    IsMouseDown = true;
                    break;
                case TnewToolsValues.DateRange:
                    currentTool = (TnewToolsValues)ToolId;
                    ApplySettings(GetDescription(ToolId));
                    break;
            }

        }

        internal string GetDescription(char ToolId)
        {
            // The enum value's name is looked up by reflection and its DescriptionAttribute text
            // is returned, with underscores turned into spaces; a description such as A_B comes
            // back as A B. The value must be a named member carrying that attribute, or indexing
            // memInfo or attributes throws.
            Type TypeToSearch = typeof(TnewToolsValues);
            TnewToolsValues TestValue = (TnewToolsValues)ToolId;
            MemberInfo[] memInfo = TypeToSearch.GetMember(TestValue.ToString());
            object[] attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
            return ((DescriptionAttribute)attributes[0]).Description.Replace('_', ' ');
        }

        internal string GetSignalTextDescription(int SignalAttrib)
        {
            // Same reflection lookup as GetDescription, but for SignalCategories, and the
            // description is returned unchanged.
            Type TypeToSearch = typeof(SignalCategories);
            SignalCategories TestValue = (SignalCategories)SignalAttrib;
            MemberInfo[] memInfo = TypeToSearch.GetMember(TestValue.ToString());
            object[] attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
            return ((DescriptionAttribute)attributes[0]).Description;
        }
        #endregion Tools Sub Menu Items Events


        /// <summary>
        /// Shows the chart in Daily Period
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowDailyChart(object sender, EventArgs e)
        {
            try
            {
                // Each period handler sets the caption label, reloads the same scrip with its
                // period letter and -1, and passes the current DockState so the chart keeps its
                // docking. ClearPanel then clears the panel.
                labelChartType.Text ="KX0HrYNeb(42476)";

                bcObj.ShowChartFor(FExch, FCode, FName, 'D', -1, this.DockState);
              
                ClearPanel();
            }
            catch (Exception ex)
            {
                ex.Log();

            }
        }

        /// <summary>
        /// Shows the chart in Weekly period
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowWeeklyChart(object sender, EventArgs e)
        {
            try
            {
                // Weekly: period letter 'W'.
                labelChartType.Text ="KX0HrYNeb(42486)";
                bcObj.ShowChartFor(FExch, FCode, FName, 'W', -1, this.DockState);
                ClearPanel();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Shows the chart in Monthly period
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowMonthlyChart(object sender, EventArgs e)
        {
            try
            {
                // Monthly: period letter 'M'.
                labelChartType.Text ="KX0HrYNeb(42496)";
                bcObj.ShowChartFor(FExch, FCode, FName, 'M', -1, this.DockState);
                 ClearPanel();
            }
            catch (Exception ex)
            {
                ex.Log();

            }
        }

        /// <summary>
        /// Shows the chart in Quarterly period
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowQuarterlyChart(object sender, EventArgs e)
        {
            try
            {
                // Quarterly: period letter 'Q'.
                labelChartType.Text ="KX0HrYNeb(42506)";
                bcObj.ShowChartFor(FExch, FCode, FName, 'Q', -1, this.DockState);
                ClearPanel();
            }
            catch (Exception ex)
            {
                ex.Log();

            }
        }

        /// <summary>
        /// Shows the chart in the H period
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowHourlyChart(object sender, EventArgs e)
        {
            try
            {
                // Period letter 'H'.
                labelChartType.Text = "KX0HrYNeb(42516)";
                bcObj.ShowChartFor(FExch, FCode, FName, 'H', -1, this.DockState);
                ClearPanel();
            }
            catch (Exception ex)
            {
                ex.Log();

            }
        }

        /// <summary>
        /// Shows the chart in Yearly period
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowYearlyChart(object sender, EventArgs e)
        {
            try
            {
                // Yearly: period letter 'Y'.
                labelChartType.Text = "KX0HrYNeb(42526)";
                bcObj.ShowChartFor(FExch, FCode, FName, 'Y', -1, this.DockState);
                ClearPanel();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #endregion PUBLIC METHODS

        #region GENERAL BACKEND METHODS

        /// <summary>
        /// Implements the Context Sensitive Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdatePeriodMenuVisibility(object sender, CancelEventArgs e)
        {
            try
            {
                // Runs as the menu opens, so the item's visibility always reflects the current
                // period. For 'I' and '7' it is hidden, matching ToggleEodScrip, which ignores
                // those periods.
                if (FChartPeriod == 'I' || FChartPeriod == '7')
                {
                    ChartMenuItem20.Visible = false;
                }
                else
                {
                    ChartMenuItem20.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ex.Log();

            }

        }


        /// <summary>
        /// This handler and ResetMenuItemColor form a hover pair that switches a menu item between
        /// the selected colour and the module colour. A sender that is not a ToolStripMenuItem
        /// fails the cast and is only logged.
        /// </summary>
        private void HighlightMenuItem(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.SELECTED_ITEM_COLOR;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void ResetMenuItemColor(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.MODULE_FORE_COLOR;
            }
            catch (Exception ex)
            {
                ex.Log();

            }

        }

        /// <summary>
        /// GetDashStyle and GetPosFromDashStyle are inverses: 1 Dash, 2 Dot, 3 DashDot, 4
        /// DashDotDot. Any other position gives Solid, and Solid or Custom maps back to 0. Example:
        /// GetDashStyle(7) is Solid, which maps back to 0.
        /// </summary>
        internal DashStyle GetDashStyle(int Position)
        {
            if (Position == 1)
                return DashStyle.Dash;
            if (Position == 2)
                return DashStyle.Dot;
            if (Position == 3)
                return DashStyle.DashDot;
            if (Position == 4)
                return DashStyle.DashDotDot;
            return DashStyle.Solid;
        }

        internal int GetPosFromDashStyle(DashStyle StyleDash)
        {
            if (StyleDash == DashStyle.Dash)
                return 1;
            if (StyleDash == DashStyle.Dot)
                return 2;
            if (StyleDash == DashStyle.DashDot)
                return 3;
            if (StyleDash == DashStyle.DashDotDot)
                return 4;
            return 0;
        }

        private void MarkChartModified(object sender, EventArgs e)
        {
            try
            {
                // Only sets the IsMoving flag; other code reads it.
                IsMoving = true;
            }
            catch (Exception ex)
            {
                ex.Log();
            }

        }

        private void ShowNotesDialog(object sender, EventArgs e)
        {
            try
            {
                // The removal form opens only when at least one note exists.
                if (NotesListing.Count > 0)
                {
                    RemoveNotesForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ex.Log();

            }

        }
        /// <summary>
        /// Saves the notes to the settings folder.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>

        private void SaveNotesToFile(object sender, EventArgs e)
        {
            if (NotesListing.Count < 0)
                return;

            // FileMode.Create truncates any existing file, so afterwards it holds exactly the
            // current list. With no try/catch here, I/O errors reach the event caller.
            FileStream fstrmNtpd = new FileStream(BroadCastConverterObj.SettingPath + ChartSubtitleText, FileMode.Create, FileAccess.Write);

            for (int iNoteCnt = 0; iNoteCnt <= NotesListing.Count - 1; iNoteCnt++)
            {
                // Each note is written as Marshal.SizeOf bytes of its struct, giving the
                // fixed-size records that LoadNotes reads back.
                fstrmNtpd.Write(NotesListing[iNoteCnt].ToByteArray(), 0, System.Runtime.InteropServices.Marshal.SizeOf(NotesListing[iNoteCnt]));
            }

            fstrmNtpd.Close();
        }
        /// <summary>
        /// Loads the Notepad
        /// </summary>
        /// <remarks></remarks>
        /// 
        internal void LoadNotes()
        {
            try
            {

                // The notes file is the settings path joined directly to the chart subtitle text,
                // the same path SaveNotesToFile writes.
                string filePath = BroadCastConverterObj.SettingPath + ChartSubtitleText;

                if (!File.Exists(filePath))
                {
                    return;
                }

                FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

                byte[] buffer;

                long Cnt_N;

                NotesText NTDAT1 = new NotesText();
                buffer = new byte[System.Runtime.InteropServices.Marshal.SizeOf(NTDAT1)];

                // The record count uses integer division, so trailing partial bytes are ignored.
                // Example: 200-byte records and a 650-byte file give 3 records, and the last 50
                // bytes are skipped.
                Cnt_N = (fileStream.Length / buffer.Length);

                for (int i = 0; i <= Cnt_N - 1; i++)
                {
                    fileStream.Read(buffer, 0, System.Runtime.InteropServices.Marshal.SizeOf(NTDAT1));
                    NotesText NTDAT2 = IntellectExtensions.ToStructure<NotesText>(buffer);
                    // The stored id is replaced by the running NotesId counter, so ids stay unique
                    // within this session's list.
                    NTDAT2.NoteId = NotesId;

                    // The list is not cleared first, so loading again appends the file's records a
                    // second time.
                    NotesListing.Add(NTDAT2);
                    NotesId += 1;

                }

                fileStream.Close();
            }
            catch (Exception ex)
            {
                ex.Log();
            }

        }

        /// <summary>
        /// Loads the saved Notepad contents from hard disk
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void LoadNotesFromFile(object sender, EventArgs e)
        {
            try
            {
                // Unlike LoadNotes, which returns silently when the file is missing, this handler
                // tells the user.
                if (!File.Exists(BroadCastConverterObj.SettingPath + ChartSubtitleText))
                {
                    MessageBox.Show("KX0HrYNeb(81262)");
                    return;
                }
                LoadNotes();

            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void ClearAllTools()
        {
            try
            {
                // Visible slots are replaced by fresh, invisible DrawingTools rather than removed,
                // so ToolsArray keeps its length and indexes. Lines is emptied completely.
                for (var ii = 0; ii <= ToolsArray.Length - 1; ii++)
                {
                    if (ToolsArray[ii].isVisible)
                    {
                        ToolsArray[ii] = new DrawingTools();
                        ToolsArray[ii].isVisible = false;
                    }
                }

                Lines.Clear();
            }
            catch (Exception ex)
            {
                ex.Log();

            }

        }

        private void ClearToolsForScrip()
        {
            try
            {
                // Same reset as ClearAllTools, but only for visible tools tagged with the current
                // scrip code. Lines is still cleared in full, whatever scrip its entries belong
                // to.
                for (var ii = 0; ii <= ToolsArray.Length - 1; ii++)
                {
                    if ((ToolsArray[ii].ScripCode == FCode) && ToolsArray[ii].isVisible)
                    {
                        ToolsArray[ii] = new DrawingTools();
                        ToolsArray[ii].isVisible = false;
                    }
                }

                Lines.Clear();
            }
            catch (Exception ex)
            {
                ex.Log();

            }

        }

        private void OnClearToolsClicked(object sender, EventArgs e)
        {
            // Unlike most handlers here, this one has no try/catch of its own; ClearToolsForScrip
            // logs its own errors.
            ClearToolsForScrip();
        }

        private void RefreshStudyRows(object sender, EventArgs e)
        {
            // The grid is emptied even when the panel is hidden, so stale rows never remain.
            DataGridTable.Rows.Clear();

            if (!ToolPanel.Visible)
                return;

            // Listing starts at slot 2, so the first two study slots never appear. A slot is
            // listed if it is assigned or its Reserved5 is nonzero.
            for (int a = 2; a <= this.Studies.Length - 1; a++)
            {
                try
                {
                    // Each row is guarded on its own, so one failing study does not stop the
                    // others from being listed.
                    if (!this.Studies[a].isAssigned && this.Studies[a].Reserved5 == 0)
                        continue;

                    // Column 2 holds the study slot index that OnStudyRowClicked reads back.
                    // Column 1 holds the Delete text.
                    DataGridTable.Rows.Add(new object[] { MakeStudyDesc(a), "Delete", a });
                }
                catch (Exception ex)
                {
                    ex.Log();
                }
            }

            // The panel hides itself when no study qualifies.
            if (DataGridTable.RowCount <= 0)
                ToolPanel.Visible = false;
        }

        private void OnStudyRowClicked(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only clicks on column 1, the Delete cell, act. Header clicks report index -1 and
                // are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex != 1)
                    return;

                // The study slot comes from column 2, not from the row position, because rows skip
                // unlisted slots.
                var StdIndexValue = Convert.ToInt32(DataGridTable[2, e.RowIndex].Value);
                // DeleteMode is set and the input count zeroed before hiding and removing the
                // study, and the row is removed only after the study is gone.
                DeleteMode = true;
                this.Studies[StdIndexValue].isInputCnt = 0;
                HideUnhideStudy(StdIndexValue, true);
                RemoveStudy(StdIndexValue, true);

                DataGridTable.Rows.RemoveAt(e.RowIndex);
                // Deleting the last row hides the panel.
                if (DataGridTable.RowCount <= 0)
                    ToolPanel.Visible = false;

                this.ActiveControl = null;
            }
            catch (Exception ex)
            {
                ex.Log();
            }

        }
        /// <summary>
        /// Refreshes the chart
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>

        private void RefreshChartOnClick(object sender, EventArgs e)
        {
            // No try/catch here; any exception from RefreshChart reaches the event caller.
            bcObj.RefreshChart(this);
        }


        private void OnKeyDownForward(object sender, KeyEventArgs e)
        {
            // Key presses on this control are passed to the chart's own key handling.
            OnChartKeyDown(sender, e);
        }

        #endregion GENERAL BACKEND METHODS
    }
}
