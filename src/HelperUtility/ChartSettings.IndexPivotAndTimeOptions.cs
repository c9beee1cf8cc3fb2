/*
 * Part of the ChartSettings form that edits settings shared by the chart windows: the chart index
 * slots, the pivot, support and resistance line flags, the volume bar colours and style, the trend
 * line extension defaults and the session times for each exchange. Index slots live in
 * Constants.IndicesSetiings. SetIndexDefaults seeds them, RefreshIndexLabels mirrors the first six
 * into checkbox and text box pairs, and OnResetIndexClick copies their Default fields back between
 * two subscription calls. Session times go from ExchTime.ini or built-in defaults into
 * Constants.ExchStartEndTime, then into dataTable rows shown in gridControlTimings.
 * InitExchangeTable must run before any path that reaches RefreshExchangeGrid.
 */
#region Using Directives
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace HelperUtility
{
    partial class ChartSettings : Form
    {
        /// <summary>
        /// Walks every index slot and, for each one marked ShowIndexOnChart, passes its exchange
        /// and IndexCode to broadCastConverter.SendScripCodeToIQSIfSelective with false as the last
        /// argument. It reads whatever IndexCode holds at call time, which is why OnResetIndexClick
        /// calls it before overwriting the codes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void SubscribeShownIndices()
        {
            System.Int32 index = 0;
            for (; index < Constants.IndicesSetiings.Length; index += 1)
            {
                if (Constants.IndicesSetiings[index].ShowIndexOnChart)
                {
                    // ExchPos is used as an index into broadCastConverter.ExchData, so a shown
                    // slot needs an ExchPos inside that array's bounds or this line throws.
                    broadCastConverter.SendScripCodeToIQSIfSelective(broadCastConverter.ExchData[Constants.IndicesSetiings[index].ExchPos].Exch, Constants.IndicesSetiings[index].IndexCode, false);
                }
            }
        }

        /// <summary>
        /// Accepts 1 through 13 inclusive. For example 1 and 13 return true, while 0 and 14 return
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private System.Boolean IsValidIndexNumber( System.Int32 number )
        {
            if (number >= 1 && number <= 13)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills one slot of Constants.IndicesSetiings from a scrip record. The Default fields and
        /// the current fields get the same values, and the slot is marked as shown.
        /// OnResetIndexClick later copies some of the Default fields back over the current ones.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void SetIndexDefaults( System.Int32 index, System.Int32 exchPos, System.Int32 scripPos, ScripData_Record scrip )
        {
            Constants.IndicesSetiings[index].DefaultIndexCode = scrip.Code;
            // Takes the first DescLength characters of the Desc character array, so DescLength
            // must not exceed Desc's length or the string constructor throws. For example, a
            // 20-character Desc with DescLength 8 gives an 8-character name.
            Constants.IndicesSetiings[index].DefaultIndexName = new System.String( scrip.Desc, 0, ( System.Int32 )scrip.DescLength );
            Constants.IndicesSetiings[index].DefaultExchPos = exchPos;
            Constants.IndicesSetiings[index].DefaultScripPos = scripPos;
            Constants.IndicesSetiings[index].DefaultInstType = scrip.OFISType;
            Constants.IndicesSetiings[index].DefaultULToken = scrip.ULToken;
            Constants.IndicesSetiings[index].DefaultExpiryDate = scrip.ExpiryDate;
            // The current fields start equal to the defaults, so a reset straight after this call
            // changes nothing.
            Constants.IndicesSetiings[index].IndexCode = scrip.Code;
            Constants.IndicesSetiings[index].IndexName = new System.String( scrip.Desc, 0, ( System.Int32 )scrip.DescLength );
            Constants.IndicesSetiings[index].ExchPos = exchPos;
            Constants.IndicesSetiings[index].ScripPos = scripPos;
            Constants.IndicesSetiings[index].InstType = scrip.OFISType;
            Constants.IndicesSetiings[index].ULToken = scrip.ULToken;
            Constants.IndicesSetiings[index].ExpiryDate = scrip.ExpiryDate;
            // Setting this flag makes the slot part of what SubscribeShownIndices sends and what
            // RefreshIndexLabels shows as checked.
            Constants.IndicesSetiings[index].ShowIndexOnChart = true;
        }

        /// <summary>
        /// Copies the state of each index slot into the form. Slots 0 to 5 map in order to
        /// chkShowIndex1..6 and to the text boxes named in the switch. Slots past 5 match no case
        /// and are skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void RefreshIndexLabels()
        {
            // Declared outside the loop, so it keeps its value between iterations rather than
            // resetting for each slot.
            System.String indexName = "";
            System.Int32 index = 0;
            for (; index < Constants.IndicesSetiings.Length; index += 1)
            {
                if (Constants.IndicesSetiings[index].ShowIndexOnChart)
                {
                    // The name is taken from IndexName when IndexCode is positive, otherwise from
                    // DefaultIndexName when DefaultIndexCode is positive. If neither code is
                    // positive, indexName keeps the name from the last shown slot, or the empty
                    // string if no earlier slot set it.
                    if (Constants.IndicesSetiings[index].IndexCode > 0)
                    {
                        indexName = Constants.IndicesSetiings[index].IndexName;
                    }
                    else if (Constants.IndicesSetiings[index].DefaultIndexCode > 0)
                    {
                        indexName = Constants.IndicesSetiings[index].DefaultIndexName;
                    }
                    switch (index)
                    {
                        case 0:
                            textBoxLegendColor.Text = indexName;
                            chkShowIndex1.Checked = true;
                            break;
                        case 1:
                            textBoxAxisColor.Text = indexName;
                            chkShowIndex2.Checked = true;
                            break;
                        case 2:
                            textBoxGridColor.Text = indexName;
                            chkShowIndex3.Checked = true;
                            break;
                        case 3:
                            textBoxForeColor.Text = indexName;
                            chkShowIndex4.Checked = true;
                            break;
                        case 4:
                            textBoxBackColor.Text = indexName;
                            chkShowIndex5.Checked = true;
                            break;
                        case 5:
                            textBoxFontColor.Text = indexName;
                            chkShowIndex6.Checked = true;
                            break;
                    }
                }
                else
                {
                    // Hidden slots get their checkbox cleared and their text box emptied, so stale
                    // names from an earlier state do not stay on screen.
                    switch (index)
                    {
                        case 0:
                            chkShowIndex1.Checked = false;
                            textBoxLegendColor.Text = "";
                            break;
                        case 1:
                            chkShowIndex2.Checked = false;
                            textBoxAxisColor.Text = "";
                            break;
                        case 2:
                            chkShowIndex3.Checked = false;
                            textBoxGridColor.Text = "";
                            break;
                        case 3:
                            chkShowIndex4.Checked = false;
                            textBoxForeColor.Text = "";
                            break;
                        case 4:
                            chkShowIndex5.Checked = false;
                            textBoxBackColor.Text = "";
                            break;
                        case 5:
                            chkShowIndex6.Checked = false;
                            textBoxFontColor.Text = "";
                            break;
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnExchangeGridCellClick( System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e )
        {
        }

        /// <summary>
        /// The slot number comes from the clicked button's Tag. Any exception, such as a Tag that
        /// cannot be converted or an index past the array, is caught and logged instead of
        /// propagating out of the event handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnResetIndexClick( System.Object sender, System.EventArgs e )
        {
            try
            {
                // Convert.ToInt32 of a null Tag returns 0, so a button with no Tag resets slot 0.
                System.Int32 index = System.Convert.ToInt32(((System.Windows.Forms.Button)sender).Tag);
                if (index > -1)
                {
                    // Runs while the slots still hold their current codes, so it sends the codes
                    // as they were before the reset. Moving it below the assignments would send
                    // the default codes instead.
                    SubscribeShownIndices();
                    // Only IndexCode, IndexName, ScripPos and ExchPos are restored. InstType,
                    // ULToken, ExpiryDate and ShowIndexOnChart keep their current values.
                    Constants.IndicesSetiings[index].IndexCode = Constants.IndicesSetiings[index].DefaultIndexCode;
                    Constants.IndicesSetiings[index].IndexName = Constants.IndicesSetiings[index].DefaultIndexName;
                    Constants.IndicesSetiings[index].ScripPos = Constants.IndicesSetiings[index].DefaultScripPos;
                    Constants.IndicesSetiings[index].ExchPos = Constants.IndicesSetiings[index].DefaultExchPos;
                    // Runs after the defaults are in place, so it sees the restored codes.
                    SubscribeVisibleIndices();
                    // Refreshes the checkbox and text box pairs so they show the restored names.
                    RefreshIndexLabels();
                }
            }
            catch (System.Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }

        /// <summary>
        /// When no tool is picked in comboBoxTools, or "Fix All" is picked, it updates the shared
        /// trend line extension defaults, but only while "Trend Line" is selected in listBoxTools.
        /// Otherwise it reads a tool number from the combo text and clears the chart panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnTrendLineOptionChanged( System.Object sender, System.EventArgs e )
        {
            // The null check comes first, so ToString is never called on a missing selection.
            if (comboBoxTools.SelectedItem == null || comboBoxTools.SelectedItem.ToString() == "Fix All")
            {
                // Trim allows list entries with padding around "Trend Line" to still match. Any
                // other tool leaves the defaults untouched.
                if(listBoxTools.SelectedItem == null || listBoxTools.SelectedItem.ToString().Trim() != "Trend Line")
                {
                    return;
                }
                //Trend Line Extention
                if (chkExtendForward.Checked)
                {
                    // Both flags are copied straight from their checkboxes, so an unchecked box
                    // always resets its flag to false.
                    Constants.TrendLineDefaults.TrendLineExtendForward = true;
                }
                else
                {
                    Constants.TrendLineDefaults.TrendLineExtendForward = false;
                }
                if (chkExtendBackward.Checked)
                {
                    Constants.TrendLineDefaults.TrendLineExtendBackward = true;
                }
                else
                {
                    Constants.TrendLineDefaults.TrendLineExtendBackward = false;
                }
                return;
            }
            // The number is the text before the first '.'. For example "3. Trend Line" splits to
            // "3" and gives tool 3. That prefix must parse as an integer or Convert.ToInt32 throws
            // here, because there is no try block.
            System.Byte toolNo = (System.Byte)Convert.ToInt32(comboBoxTools.SelectedItem.ToString().Split(new Char[] { '.' })[0]);
            Int32 toolIndex = 0;
            // Looks for the first visible tool whose ScripCode equals the current chart's FCode
            // and whose ToolNo matches. The loop stops at that match, or ends with toolIndex equal
            // to the array length.
            for (; toolIndex < FrmChartNew.ToolsArray.Length; toolIndex += 1)
            {
                if (FrmChartNew.ToolsArray[toolIndex].isVisible && FrmChartNew.ToolsArray[toolIndex].ScripCode == chartForm.FCode && FrmChartNew.ToolsArray[toolIndex].ToolNo == toolNo)
                {
                    break;
                }
            }
            // Called on this path whether or not a matching tool was found.
            chartForm.ClearPanel();
        }

        /// <summary>
        /// Order matters. ResetExchangeDisplay first sets the display names, the skip flags and the
        /// default times, then the ini file overwrites the times it holds. A missing file, a file
        /// without the NCDEX_STARTTIME key, or an exception while reading all fall back to the
        /// defaults.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void LoadExchangeTimes()
        {
            ResetExchangeDisplay();
            // SettingPath is joined to the file name by plain string concatenation, so it must
            // already end with a directory separator.
            if (System.IO.File.Exists(BroadCastConverterObj.SettingPath + "ExchTime.ini"))
            {
                Ini.IniFile iniFile = new Ini.IniFile(BroadCastConverterObj.SettingPath + "ExchTime.ini");
                // Only this one key is checked. The other keys are read without a presence check.
                if (iniFile.KeyExists("Exchanges", "NCDEX_STARTTIME"))
                {
                    try
                    {
                        // DateTime.TryParse does not throw on bad text. It writes
                        // DateTime.MinValue to the target on failure, so an unparsable value gives
                        // that slot a time of 00:00 rather than keeping its default.
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "NCDEX_STARTTIME"), out Constants.ExchStartEndTime[0].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "NCDEX_ENDTIME"), out Constants.ExchStartEndTime[0].EndTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "MCX_STARTTIME"), out Constants.ExchStartEndTime[1].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "MCX_ENDTIME"), out Constants.ExchStartEndTime[1].EndTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "HKEX_STARTTIME"), out Constants.ExchStartEndTime[2].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "HKEX_ENDTIME"), out Constants.ExchStartEndTime[2].EndTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "TSE_STARTTIME"), out Constants.ExchStartEndTime[3].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "TSE_ENDTIME"), out Constants.ExchStartEndTime[3].EndTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "ICE_STARTTIME"), out Constants.ExchStartEndTime[4].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "ICE_ENDTIME"), out Constants.ExchStartEndTime[4].EndTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "LME_STARTTIME"), out Constants.ExchStartEndTime[5].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "LME_ENDTIME"), out Constants.ExchStartEndTime[5].EndTime);
                        // Slots 6 and 9 are not read from the file and keep the defaults set by
                        // ResetExchangeDisplay.
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "NYMEX_STARTTIME"), out Constants.ExchStartEndTime[7].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "NYMEX_ENDTIME"), out Constants.ExchStartEndTime[7].EndTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "CBOT_STARTTIME"), out Constants.ExchStartEndTime[8].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "CBOT_ENDTIME"), out Constants.ExchStartEndTime[8].EndTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "COMEX_STARTTIME"), out Constants.ExchStartEndTime[10].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "COMEX_ENDTIME"), out Constants.ExchStartEndTime[10].EndTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "MGBX_STARTTIME"), out Constants.ExchStartEndTime[11].StartTime);
                        DateTime.TryParse(iniFile.IniReadValue("Exchanges", "MGBX_ENDTIME"), out Constants.ExchStartEndTime[11].EndTime);
                        // Rebuilds the grid from the values just read. ApplyDefaultSessionTimes
                        // has already filled it once with the defaults.
                        RefreshExchangeGrid();
                    }
                    catch (System.Exception ex)
                    {
                        IntellectExtensions.Log(ex);
                        // The defaults replace all twelve slots, including any that were read
                        // successfully before the exception.
                        ApplyDefaultSessionTimes();
                    }
                }
                else
                {
                    // Without the marker key, none of the file is used.
                    ApplyDefaultSessionTimes();
                }
            }
            else
            {
                ApplyDefaultSessionTimes();
            }
        }

        /// <summary>
        /// First marks every slot as skipped, then names slots 0 to 11 and un-skips all except 6
        /// and 9. Any slot past 11 stays skipped and never reaches the grid. The array must have at
        /// least 12 entries or the fixed indices throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void ResetExchangeDisplay()
        {
            System.Int32 slot = 0;
            for (; slot < Constants.ExchStartEndTime.Length; slot += 1)
            {
                // Clearing every slot first means only the slots listed below can appear in the
                // grid.
                Constants.ExchStartEndTime[slot].SkipExch = true;
            }
            Constants.ExchStartEndTime[0].DisplayExch = "NSE";
            Constants.ExchStartEndTime[0].SkipExch = false;
            Constants.ExchStartEndTime[1].DisplayExch = "BSE";
            Constants.ExchStartEndTime[1].SkipExch = false;
            Constants.ExchStartEndTime[2].DisplayExch = "NCDEX";
            Constants.ExchStartEndTime[2].SkipExch = false;
            Constants.ExchStartEndTime[3].DisplayExch = "MCX";
            Constants.ExchStartEndTime[3].SkipExch = false;
            Constants.ExchStartEndTime[4].DisplayExch = "HKEX";
            Constants.ExchStartEndTime[4].SkipExch = false;
            Constants.ExchStartEndTime[5].DisplayExch = "TSE";
            Constants.ExchStartEndTime[5].SkipExch = false;
            // SSE and CSI get names and default times but stay skipped, so RefreshExchangeGrid
            // leaves them out.
            Constants.ExchStartEndTime[6].DisplayExch = "SSE";
            Constants.ExchStartEndTime[6].SkipExch = true;
            Constants.ExchStartEndTime[7].DisplayExch = "ICE";
            Constants.ExchStartEndTime[7].SkipExch = false;
            Constants.ExchStartEndTime[8].DisplayExch = "LME";
            Constants.ExchStartEndTime[8].SkipExch = false;
            Constants.ExchStartEndTime[9].DisplayExch = "CSI";
            Constants.ExchStartEndTime[9].SkipExch = true;
            Constants.ExchStartEndTime[10].DisplayExch = "NYMEX";
            Constants.ExchStartEndTime[10].SkipExch = false;
            Constants.ExchStartEndTime[11].DisplayExch = "CBOT";
            Constants.ExchStartEndTime[11].SkipExch = false;
            // Leaves every slot with a default session time, so any slot the ini file does not
            // cover still holds a usable value.
            ApplyDefaultSessionTimes();
        }

        /// <summary>
        /// Writes a fixed start and end time into each of slots 0 to 11, then rebuilds the grid.
        /// The calendar part of these values is the same for all slots and is not shown, because
        /// RefreshExchangeGrid keeps only TimeOfDay. For example, slot 3 shows 09:00 to 17:00.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void ApplyDefaultSessionTimes()
        {
            Constants.ExchStartEndTime[0].StartTime = new DateTime(2019, 3, 22, 09, 15, 00);
            Constants.ExchStartEndTime[0].EndTime = new DateTime(2019, 3, 22, 15, 30, 00);
            Constants.ExchStartEndTime[1].StartTime = new DateTime(2019, 3, 22, 09, 15, 00);
            Constants.ExchStartEndTime[1].EndTime = new DateTime(2019, 3, 22, 15, 30, 00);
            Constants.ExchStartEndTime[2].StartTime = new DateTime(2019, 3, 22, 09, 15, 00);
            Constants.ExchStartEndTime[2].EndTime = new DateTime(2019, 3, 22, 15, 30, 00);
            Constants.ExchStartEndTime[3].StartTime = new DateTime(2019, 3, 22, 09, 00, 00);
            Constants.ExchStartEndTime[3].EndTime = new DateTime(2019, 3, 22, 17, 00, 00);
            Constants.ExchStartEndTime[4].StartTime = new DateTime(2019, 3, 22, 10, 00, 00);
            Constants.ExchStartEndTime[4].EndTime = new DateTime(2019, 3, 22, 23, 55, 00);
            Constants.ExchStartEndTime[5].StartTime = new DateTime(2019, 3, 22, 09, 00, 00);
            Constants.ExchStartEndTime[5].EndTime = new DateTime(2019, 3, 22, 23, 55, 00);
            Constants.ExchStartEndTime[6].StartTime = new DateTime(2019, 3, 22, 09, 00, 00);
            Constants.ExchStartEndTime[6].EndTime = new DateTime(2019, 3, 22, 23, 55, 00);
            Constants.ExchStartEndTime[7].StartTime = new DateTime(2019, 3, 22, 09, 00, 00);
            Constants.ExchStartEndTime[7].EndTime = new DateTime(2019, 3, 22, 23, 55, 00);
            Constants.ExchStartEndTime[8].StartTime = new DateTime(2019, 3, 22, 09, 00, 00);
            Constants.ExchStartEndTime[8].EndTime = new DateTime(2019, 3, 22, 23, 55, 00);
            Constants.ExchStartEndTime[9].StartTime = new DateTime(2019, 3, 22, 09, 00, 00);
            Constants.ExchStartEndTime[9].EndTime = new DateTime(2019, 3, 22, 17, 00, 00);
            Constants.ExchStartEndTime[10].StartTime = new DateTime(2019, 3, 22, 09, 15, 00);
            Constants.ExchStartEndTime[10].EndTime = new DateTime(2019, 3, 22, 15, 30, 00);
            Constants.ExchStartEndTime[11].StartTime = new DateTime(2019, 3, 22, 09, 00, 00);
            Constants.ExchStartEndTime[11].EndTime = new DateTime(2019, 3, 22, 17, 00, 00);
            // Rebuilding here means every caller of this method gets a grid that matches the times
            // just written.
            RefreshExchangeGrid();
        }

        /// <summary>
        /// Validates edits only in the grid columns named Start_Time and End_Time. A null edit is
        /// undone by restoring the editor's old value, and a DateTime value is turned into a
        /// TimeSpan, which matches the TimeSpan type of the bound data columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnGridValidateEditor( System.Object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e )
        {
            // A sender that is not a ColumnView leaves view null. The later uses of view assume
            // the grid view raised the event.
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            DevExpress.XtraGrid.Columns.GridColumn column;
            if (e is DevExpress.XtraGrid.Views.Grid.EditFormValidateEditorEventArgs)
            {
                column = ((e as DevExpress.XtraGrid.Views.Grid.EditFormValidateEditorEventArgs)).Column;
            }
            else
            {
                column = view.FocusedColumn;
            }
            // Edits in any other column pass through unchanged.
            if (column.Name != "Start_Time" && column.Name != "End_Time")
            {
                return;
            }
            // Putting the old value back keeps a time cell from being cleared to null.
            if (e.Value == null)
            {
                e.Value = view.ActiveEditor.OldEditValue;
                return;
            }
            if (e.Value is System.DateTime)
            {
                DateTime time = (DateTime)e.Value;
                // Ticks count from the first day of DateTime, so a value on that day, such as
                // 10:30, becomes a TimeSpan of 10:30. A later date adds its whole days to the
                // TimeSpan.
                e.Value = new TimeSpan(time.Ticks);
            }
        }

        /// <summary>
        /// When the grid reports an invalid value, it closes the active editor instead of leaving
        /// it open on the bad input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnGridInvalidValue( System.Object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e )
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = sender as DevExpress.XtraGrid.Views.Base.ColumnView;
            if (view == null)
            {
                return;
            }
            // Hiding the editor throws away the invalid text, and the cell keeps its last valid
            // value.
            view.HideEditor();
        }

        /// <summary>
        /// This handler and the eleven like it below copy one checkbox into a matching flag on
        /// FrmChartNew, then redraw all charts. The flag is read through FrmChartNew rather than
        /// through chartForm, so the one setting applies to every chart that RefreshAllCharts
        /// redraws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnPrevLowCheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxPLow.Checked)
            {
                FrmChartNew.ShowPrevLowLine = true;
            }
            else
            {
                FrmChartNew.ShowPrevLowLine = false;
            }
            // The redraw runs on both check and uncheck, so removing a line takes effect at once.
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnPrevHighCheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxPHigh.Checked)
            {
                FrmChartNew.ShowPrevHighLine = true;
            }
            else
            {
                FrmChartNew.ShowPrevHighLine = false;
            }
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnPrevOpenCheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxPOpen.Checked)
            {
                FrmChartNew.ShowPrevOpenLine = true;
            }
            else
            {
                FrmChartNew.ShowPrevOpenLine = false;
            }
            RefreshAllCharts();
        }

        /// <summary>
        /// Follows the same pattern for the R1 line flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnR1CheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxR1.Checked)
            {
                FrmChartNew.ShowR1 = true;
            }
            else
            {
                FrmChartNew.ShowR1 = false;
            }
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnS1CheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxS1.Checked)
            {
                FrmChartNew.ShowS1 = true;
            }
            else
            {
                FrmChartNew.ShowS1 = false;
            }
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnR2CheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxR2.Checked)
            {
                FrmChartNew.ShowR2 = true;
            }
            else
            {
                FrmChartNew.ShowR2 = false;
            }
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnS2CheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxS2.Checked)
            {
                FrmChartNew.ShowS2 = true;
            }
            else
            {
                FrmChartNew.ShowS2 = false;
            }
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnR3CheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxR3.Checked)
            {
                FrmChartNew.ShowR3 = true;
            }
            else
            {
                FrmChartNew.ShowR3 = false;
            }
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnS3CheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxS3.Checked)
            {
                FrmChartNew.ShowS3 = true;
            }
            else
            {
                FrmChartNew.ShowS3 = false;
            }
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnR4CheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxR4.Checked)
            {
                FrmChartNew.ShowR4 = true;
            }
            else
            {
                FrmChartNew.ShowR4 = false;
            }
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnS4CheckedChanged( System.Object sender, System.EventArgs e )
        {
            if (checkBoxS4.Checked)
            {
                FrmChartNew.ShowS4 = true;
            }
            else
            {
                FrmChartNew.ShowS4 = false;
            }
            RefreshAllCharts();
        }

        /// <summary>
        /// Uses labelResistanceHeader's BackColor as the swatch for the up-volume colour. The
        /// dialog opens on the current swatch colour, and a result other than OK returns before any
        /// setting or the swatch is changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnVolumeUpColorClick( System.Object sender, System.EventArgs e )
        {
            // Seeding the dialog means pressing OK without picking a colour keeps the existing
            // colour.
            colorDialog.Color = labelResistanceHeader.BackColor;
            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // The constant is set first and the swatch is then copied from it, so the shared value
            // and the label stay equal.
            Constants.VolumeBarsUpColor = colorDialog.Color;
            labelResistanceHeader.BackColor = Constants.VolumeBarsUpColor;
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnVolumeDownColorClick( System.Object sender, System.EventArgs e )
        {
            colorDialog.Color = labelPivotHeader.BackColor;
            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            Constants.VolumeBarsDownColor = colorDialog.Color;
            labelPivotHeader.BackColor = Constants.VolumeBarsDownColor;
            RefreshAllCharts();
        }

        /// <summary>
        /// Passes the combo's SelectedIndex to chartForm.VolumeStyle and stores the result in the
        /// shared VolumeType before redrawing. SelectedIndex is -1 when nothing is selected, and
        /// that value is passed on unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnVolumeStyleChanged( System.Object sender, System.EventArgs e )
        {
            System.Int32 styleIndex = cmbVolStyle.SelectedIndex;
            FrmChartNew.VolumeType = chartForm.VolumeStyle(styleIndex);
            RefreshAllCharts();
        }

        /// <summary>
        /// Reads the up-volume colour back from the swatch label and redraws. Whenever this handler
        /// runs, the shared colour follows labelResistanceHeader.BackColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnVolumeUpColorChanged( System.Object sender, System.EventArgs e )
        {
            // The label is the source here, which is the opposite direction from
            // OnVolumeUpColorClick.
            Constants.VolumeBarsUpColor = labelResistanceHeader.BackColor;
            RefreshAllCharts();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void OnVolumeDownColorChanged( System.Object sender, System.EventArgs e )
        {
            Constants.VolumeBarsDownColor = labelPivotHeader.BackColor;
            RefreshAllCharts();
        }

        /// <summary>
        /// Rebuilds every row from Constants.ExchStartEndTime, skipping slots whose SkipExch is
        /// true. Each row holds the display name, the start and end time of day, and the slot
        /// index, in the column order created by InitExchangeTable. dataTable must already exist,
        /// so InitExchangeTable has to run before this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void RefreshExchangeGrid()
        {
            // Clearing first means repeated refreshes do not pile up duplicate rows.
            dataTable.Rows.Clear();
            System.Int32 slot = 0;
            for (; slot < Constants.ExchStartEndTime.Length; slot += 1)
            {
                if (Constants.ExchStartEndTime[slot].SkipExch == false)
                {
                    // Only TimeOfDay is stored, so the date part of each DateTime is dropped.
                    // Passing the slot index keeps a link between each grid row and its array
                    // entry, even though skipped slots leave gaps. For example, the row after slot
                    // 5 carries slot 7.
                    dataTable.Rows.Add(new System.Object[] { Constants.ExchStartEndTime[slot].DisplayExch, Constants.ExchStartEndTime[slot].StartTime.TimeOfDay, Constants.ExchStartEndTime[slot].EndTime.TimeOfDay, slot });
                }
            }
            // Rebinding after the rows change makes the grid show the new contents.
            gridControlTimings.DataSource = dataTable;
        }

        /// <summary>
        /// Creates a new dataTable with four columns and binds it to gridControlTimings. Each call
        /// replaces the earlier table, so any rows in it are lost until RefreshExchangeGrid fills
        /// the new one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void InitExchangeTable()
        {
            // Replacing the field here is what lets RefreshExchangeGrid add rows without a null
            // check.
            dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("Exchange", typeof( System.String ));
            // The time columns are TimeSpan so that they accept TimeOfDay values and the TimeSpan
            // the validator produces.
            // Saveini reads the times and the slot back by these names.
            dataTable.Columns.Add(StringResources.Strings.GetString(30466), typeof( System.TimeSpan ));
            dataTable.Columns.Add(StringResources.Strings.GetString(30488), typeof( System.TimeSpan ));
            // Int32 column holding the Constants.ExchStartEndTime index written by
            // RefreshExchangeGrid.
            dataTable.Columns.Add(StringResources.Strings.GetString(30450), typeof( System.Int32 ));
            gridControlTimings.DataSource = dataTable;
        }
    }
}
