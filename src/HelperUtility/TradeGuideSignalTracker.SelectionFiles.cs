/*
 * Handles the tracker's saved client stock selections and the edits around them. Removing a row
 * from the grid deletes every matching entry from the in-memory clientSelections array. The array
 * is then written to a local binary file with SaveTGSFile and sent to the EOD server with
 * SaveTPToServer, after which both grids are refreshed. LoadTGSFile reads the same fixed-size
 * record format back and shares fileLock with the writer, so these two methods never read and
 * rewrite the file at the same time. The remaining handlers toggle a greyed overlay on the signal
 * grid and keep the detail grid's dependent cells, editable states and key filters consistent as
 * values change.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CommonTypes;
using CommonTypes.EOD;
using Newtonsoft.Json.Linq;
using HelperUtility.Properties;
using DevExpress.XtraGrid;
using System.Windows.Forms.VisualStyles;
#endregion

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region Methods
        /// <summary>
        /// Removes a selection after the user clicks column index 8 of rowGrid and confirms. It is
        /// refused while the planner is locked or while SaveSelectionReqInProcess is set, which
        /// SaveTPToServer raises when it sends. Every clientSelections entry whose client code and
        /// strategy type match the clicked row is removed. The file and server copies are then
        /// rewritten and the grids reloaded.
        /// </summary>
        [SuppressMessage("ReSharper", "LocalizableElement")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRemoveSelectionClick(object a, DataGridViewCellEventArgs b)
        {
            if (isLocked)
            {
                MessageBox.Show(StringResources.Strings.GetString(104098), StringResources.Strings.GetString(104200), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (broadCastConverter.SaveSelectionReqInProcess)
            {
                MessageBox.Show(StringResources.Strings.GetString(166726), StringResources.Strings.GetString(104200), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Header cells report -1 for their row or column index, so clicks there are ignored.
            if (b.RowIndex == -1 || b.ColumnIndex == -1) return;

            if (b.ColumnIndex != 8) return; // Remove column is 9

            // Get Strategy Code for selected StockCode
            var _StrategyCode = IntellectExtensions.GetStrategyCode(rowGrid[StringResources.Strings.GetString(173610), b.RowIndex].Value.ToString());
            var _StockCode = rowGrid[StringResources.Strings.GetString(173636), b.RowIndex].Value.ToString();

            var dr = MessageBox.Show(StringResources.Strings.GetString(173666) + rowGrid[StringResources.Strings.GetString(173610), b.RowIndex].Value + StringResources.Strings.GetString(173734) + _StockCode, StringResources.Strings.GetString(52684), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (dr != DialogResult.Yes) return;

            // Search for row(s) - with matching StockCode and StrategyCode
            var found = new List<int>();

            for (int i = 0; i < this.clientSelections.Length; i++)
            {
                // Only the first ClientCodeLen characters of the stored buffer hold the code.
                // Trimming them lets the code compare equal to the grid's stock code text.
                var scd = new string(this.clientSelections[i].ClientCode, 0, this.clientSelections[i].ClientCodeLen).Trim();
                var stratTp = this.clientSelections[i].StrategyType;

                // Several entries can share the same stock and strategy, so every match is
                // collected rather than stopping at the first.
                if (scd == _StockCode && stratTp == _StrategyCode)
                {
                    found.Add(i);
                }
            }

            if (found.Count > 0)
            {
                // Removal runs from the highest index down. If RemoveFromArray shifts later
                // entries down, the lower indices still queued keep pointing at the right entries;
                // for example, found = {2, 5} is processed as 5 then 2.
                found.Sort();
                found.Reverse();
                for (int i = 0; i < found.Count; i++) RemoveFromArray(found[i]);
            }

            // save to disk 
            SaveTGSFile();

            // An emptied list is sent with request type 3 because SaveTPToServer returns without
            // sending an empty list for any type below 3. Passing 3 lets the empty state still
            // reach the server.
            if (clientSelections.Length == 0)
            {
                SaveTPToServer(null, 3);
            }
            else
            {
                SaveTPToServer(null);
            }

            if (signalGrid.Rows.Count > 1)
            {
                // Refresh TP Grid
                RefreshSignalGrid();
            }

            // Reload Container grid
            RefreshSignalGrid2();

        }

        /// <summary>
        /// Save the TGS client stock selections to file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveTGSFile()
        {
            // Any failure while creating the directory or writing the file is logged and
            // swallowed, so callers carry on with the in-memory list unchanged.
            try
            {
                // fileLock is shared with LoadTGSFile, so the file is not read by that method
                // while it is being rewritten here.
                lock (fileLock)
                {
                    if (!Directory.Exists(BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser)) Directory.CreateDirectory(BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser);

                    // FileMode.Create truncates any existing file, so each save rewrites the whole
                    // list rather than appending to it.
                    var fs = new FileStream(dateFormat, FileMode.Create, FileAccess.Write);

                    // The layout is a 4-byte int header of 1100, which LoadTGSFile checks,
                    // followed by one fixed-size block per SaveTGSClientStockSelection. Each block
                    // is Marshal.SizeOf bytes, written in array order.
                    fs.Write(BitConverter.GetBytes(1100), 0, Marshal.SizeOf(typeof(int)));

                    for (int ic = 0; ic < clientSelections.Length; ic++) fs.Write(IntellectExtensions.ToByteArray(clientSelections[ic]), 0, Marshal.SizeOf(typeof(SaveTGSClientStockSelection)));

                    fs.Flush();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }

        }
        /// <summary>
        /// Save the TGS client stock selections to the server
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveTPToServer(List<SaveTGSClientStockSelection> _DiffSelection = null, byte RequestType = 0)
        {
            try
            {
                var bts = new List<byte>();

                var obj = new TEODTradePlannerSaveRecord();

                // A non-null _DiffSelection sends only those entries; otherwise the whole
                // clientSelections array is sent.
                SaveTGSClientStockSelection[] arr = _DiffSelection != null ? _DiffSelection.ToArray() : clientSelections;

                // Nothing is sent for a null array, or for an empty one unless RequestType is 3 or
                // higher, which lets a caller push an empty list on purpose.
                if (arr == null || (arr.Length == 0 && RequestType < 3)) return;

                // One record object is reused. Each field copied in is overwritten on every pass
                // before the record is serialized, and its bytes are appended to bts in array
                // order.
                for (int ic = 0; ic < arr.Length; ic++)
                {
                    obj.CashAmt = arr[ic].CashAmt;
                    obj.CashType = arr[ic].CashType;
                    obj.ClientCode = arr[ic].ClientCode;
                    obj.ClientCodeLen = arr[ic].ClientCodeLen;
                    obj.CustSLHitTime = arr[ic].CustSLHitTime;
                    obj.CustSLPcnt = arr[ic].CustSLPcnt;
                    obj.Exch = arr[ic].Exch;
                    obj.ExecutionType = arr[ic].ExecutionType;
                    obj.ExitMethod = arr[ic].ExitMethod;
                    obj.ExitMethodValue = arr[ic].ExitMethodValue;
                    obj.Expiry = arr[ic].Expiry;
                    obj.FutureLots = arr[ic].FutureLots;
                    obj.OrderWindow = arr[ic].OrderWindow;
                    obj.ScripCode = arr[ic].ScripCode;
                    obj.StrategyType = arr[ic].StrategyType;
                    obj.Target = arr[ic].Target;
                    obj.TargetHitTime = arr[ic].TargetSignalTime; // note : the TEODTradePlannerSaveRecord Struct field is 'TargetHitTime', but this is Signal Time, not order hit time.

                    bts.AddRange(obj.ToByteArray());
                }

                // bts.Count is never negative, so whenever this point is reached the request is
                // sent, with an empty payload when the array was empty.
                if (bts.Count >= 0) // can be zero too
                {
                    // The flag is raised before sending, and OnRemoveSelectionClick refuses new
                    // removals while it is set.
                    broadCastConverter.SaveSelectionReqInProcess = true; 
                    broadCastConverter.SendRequestToEODServer((byte)RequestResponseType.TradePlannerSaveReq, bts.ToArray(), "0", RequestType);
                }

            }
            catch (Exception ex) { ex.Log(); }

        }

        /// <summary>
        /// Load the TGS client stock selections from a local file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadTGSFile()
        {
            // The lock is held for the whole read so SaveTGSFile cannot truncate the file
            // mid-read. Unlike SaveTGSFile, errors here are not caught and reach the caller.
            lock (fileLock)
            {
                if (File.Exists(filePath))
                {
                    var fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                    // An empty file leaves clientSelections as it was.
                    if (fs.Length <= 0)
                    {
                        fs.Close();
                        return;
                    }

                    long lCount = fs.Length / Marshal.SizeOf(typeof(SaveTGSClientStockSelection));
                    // The buffer is sized for a whole record and reused, first for the 4-byte
                    // version header and then for each record.
                    var buffer = new byte[Marshal.SizeOf(typeof(SaveTGSClientStockSelection))];
                    fs.Read(buffer, 0, Marshal.SizeOf(typeof(int)));
                    int iVersion = BitConverter.ToInt32(buffer, 0);

                    // Any other header value hands the stream to OldVersion before records are
                    // read. OldVersion takes fs by reference, so it can replace the stream.
                    if (iVersion != 1100)
                    {
                        OldVersion(ref fs, 1100);
                    }

                    // The count is recomputed because fs may have been replaced. Integer division
                    // drops the remainder, so with a record size S greater than 4, a file of 4 +
                    // 3S bytes yields 3 records.
                    lCount = fs.Length / Marshal.SizeOf(typeof(SaveTGSClientStockSelection));
                    // Array.Resize leaves an array of exactly lCount entries, and the loop below
                    // overwrites every one of them.
                    Array.Resize(ref clientSelections, Convert.ToInt32(lCount));

                    for (int i = 0; i < lCount; i++)
                    {
                        // Reads continue from just after the header, one record per pass.
                        fs.Read(buffer, 0, Marshal.SizeOf(typeof(SaveTGSClientStockSelection)));
                        clientSelections[i] = buffer.ToStructure<SaveTGSClientStockSelection>();
                    }

                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Raises an outgoing PlannerDisclaimer message to the host with no payload when the
        /// disclaimer link is clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDisclaimerLinkClicked(object a, LinkLabelLinkClickedEventArgs b)
        {
            broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.PlannerDisclaimer, null);
        }

        /// <summary>
        /// change the UI to be read only - or not
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleOverlayClick(object sender, EventArgs e)
        {
            // Showing contentPanel disables the grid and paints every cell, selection and header
            // text in the same grey. Hiding the panel restores the dark row colours, the blue
            // selection and the visual-style headers.
            if (!contentPanel.Visible)
            {
                contentPanel.Visible = true;
                signalGrid.Enabled = false;

                signalGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
                signalGrid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(167, 167, 167);
                signalGrid.AlternatingRowsDefaultCellStyle.ForeColor = Color.Gray;
                signalGrid.RowsDefaultCellStyle.BackColor = Color.FromArgb(167, 167, 167);
                signalGrid.RowsDefaultCellStyle.ForeColor = Color.Gray;
                signalGrid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(167, 167, 167);
                signalGrid.DefaultCellStyle.SelectionForeColor = Color.Gray;
                signalGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(167, 167, 167);
                // Header visual styles must be off for the custom header colour to take effect.
                signalGrid.EnableHeadersVisualStyles = false;

            }
            else
            {
                contentPanel.Visible = false;
                signalGrid.Enabled = true;

                signalGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                signalGrid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(64, 64, 64);
                signalGrid.AlternatingRowsDefaultCellStyle.ForeColor = Color.White;
                signalGrid.RowsDefaultCellStyle.BackColor = Color.FromArgb(38, 38, 38);
                signalGrid.RowsDefaultCellStyle.ForeColor = Color.White;
                signalGrid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(51, 153, 255);
                signalGrid.DefaultCellStyle.SelectionForeColor = Color.White;
                signalGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
                signalGrid.EnableHeadersVisualStyles = true;
            }

        }

        /// <summary>
        /// Keeps a detail grid row consistent after a cell changes. The action column picks the
        /// list and default for the combo column and decides which value cells may be edited. The
        /// strategy column locks one value at 0 for one choice, and two numeric columns are
        /// normalised and clamped at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOrderCellValueChanged(object a, DataGridViewCellEventArgs b)
        {
            string colName = "", cellValue = "";
            // For the header row, colName stays empty and none of the branches below runs.
            if (b.RowIndex >= 0)
                colName = detailGrid.Columns[b.ColumnIndex].Name.Trim().ToString();

            if (colName == StringResources.Strings.GetString(173788))
            {
                    cellValue = detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value.ToString();

                    if (cellValue == actionNames[0])
                    {
                        // The combo list is chosen by the byte value of periodCombo's selection:
                        // 65 or 67 uses exclusionList, and anything else uses errorMessages. The
                        // default value set below comes from the same list.
                        var cbc = detailGrid.Rows[b.RowIndex].Cells[StringResources.Strings.GetString(173834)] as DataGridViewComboBoxCell;
                        var _exchType = (byte)periodCombo.SelectedValue;
                        if (_exchType == 65 || _exchType == 67)
                            cbc.DataSource = exclusionList;
                        else cbc.DataSource = errorMessages;

                        detailGrid[StringResources.Strings.GetString(163994), b.RowIndex].ReadOnly = false;
                        detailGrid[StringResources.Strings.GetString(164038), b.RowIndex].ReadOnly = false;
                        detailGrid[StringResources.Strings.GetString(164088), b.RowIndex].Value = "1000";
                        detailGrid[StringResources.Strings.GetString(164088), b.RowIndex].ReadOnly = true;
                        detailGrid[StringResources.Strings.GetString(164060), b.RowIndex].Value = 0;
                        detailGrid[StringResources.Strings.GetString(164060), b.RowIndex].ReadOnly = true;
                        // The combo value is set after its DataSource so that the value is one of
                        // the cell's items. A value outside the list makes the DataGridView raise
                        // a DataError.
                        if (_exchType == 65 || _exchType == 67)
                        detailGrid.Rows[b.RowIndex].Cells[StringResources.Strings.GetString(173834)].Value = exclusionList[4];
                        else detailGrid.Rows[b.RowIndex].Cells[StringResources.Strings.GetString(173834)].Value = errorMessages[0];
                    }

                    if (cellValue == actionNames[1])
                    {
                        var cbc = detailGrid.Rows[b.RowIndex].Cells[StringResources.Strings.GetString(173834)] as DataGridViewComboBoxCell;
                        cbc.DataSource = exclusionList;
                        detailGrid[StringResources.Strings.GetString(163994), b.RowIndex].ReadOnly = false;
                        detailGrid[StringResources.Strings.GetString(164038), b.RowIndex].ReadOnly = false;
                        detailGrid[StringResources.Strings.GetString(164088), b.RowIndex].ReadOnly = false;
                        detailGrid[StringResources.Strings.GetString(164060), b.RowIndex].ReadOnly = false;

                        detailGrid.Rows[b.RowIndex].Cells[StringResources.Strings.GetString(173834)].Value = exclusionList[4];
                    }

                    // These three actions share one setup: one column is made read-only, another
                    // is cleared to 0 and locked, and the remaining two become editable.
                    if (cellValue == actionNames[2] || cellValue == actionNames[3] || cellValue == actionNames[4])
                    {
                        var cbc = detailGrid.Rows[b.RowIndex].Cells[StringResources.Strings.GetString(173834)] as DataGridViewComboBoxCell;
                        cbc.DataSource = exclusionList;
                        detailGrid[StringResources.Strings.GetString(163994), b.RowIndex].ReadOnly = true;
                        detailGrid[StringResources.Strings.GetString(164038), b.RowIndex].Value = 0;
                        detailGrid[StringResources.Strings.GetString(164038), b.RowIndex].ReadOnly = true;
                        detailGrid[StringResources.Strings.GetString(164088), b.RowIndex].ReadOnly = false;
                        detailGrid[StringResources.Strings.GetString(164060), b.RowIndex].ReadOnly = false;

                        detailGrid.Rows[b.RowIndex].Cells[StringResources.Strings.GetString(173834)].Value = exclusionList[4];
                    }
            }
            else if (colName == StringResources.Strings.GetString(163772))
            {
                    cellValue = detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value.ToString();
                    // Choosing columnNames[2] zeroes and locks the dependent value column. Any
                    // other choice only unlocks it and keeps whatever value it holds.
                    if (cellValue == columnNames[2])
                    {
                        detailGrid[StringResources.Strings.GetString(163800), b.RowIndex].Value = 0;
                        detailGrid[StringResources.Strings.GetString(163800), b.RowIndex].ReadOnly = true;

                    }
                    else
                    {
                        detailGrid[StringResources.Strings.GetString(163800), b.RowIndex].ReadOnly = false;
                    }
            }
            else if (colName == StringResources.Strings.GetString(163800))
            {
                    // Match is not anchored, so any digit run anywhere in the text counts as
                    // numeric. The truncating branch therefore runs only for text containing no
                    // digits.
                    var _NumberRegex3 = new Regex("\\-?[0-9]+(\\.[0-9]+)?");
                    if (detailGrid.Columns[b.ColumnIndex].Name.Trim() == StringResources.Strings.GetString(163800) && b.RowIndex >= 0)
                    {
                        string colValue;
                        // A null cell is treated as "0".
                        if (detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value == null)
                        {
                            colValue = "0";
                        }
                        else
                        {
                            colValue = detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value.ToString();

                        }

                        double temp;
                        // When the text doesn't parse, TryParse leaves temp at 0.
                        double.TryParse(colValue, out temp);
                        if (!_NumberRegex3.Match(colValue).Success)
                        {
                            // Truncates toward zero at two decimals: 12.345 becomes 1234.5, is
                            // truncated to 1234, and is divided back to 12.34.
                            var tempVal1 = Math.Truncate(temp * 100) / 100;
                            double.TryParse(tempVal1.ToString("0.00"), out temp);
                            detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value = temp;
                        }

                        var stratType = detailGrid.Rows[b.RowIndex].Cells[StringResources.Strings.GetString(163772)].Value.ToString();
                        // Zero or negative values are reset to 0 unless the row's strategy column
                        // holds one particular resource string, in which case they are kept.
                        if (temp <= 0 && stratType != StringResources.Strings.GetString(161626))
                        {
                            detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value = 0;
                        }
                    }
            }
            else if (colName == StringResources.Strings.GetString(173810))
            {
                    var _NumberRegex4 = new Regex("\\-?[0-9]+(\\.[0-9]+)?");
                    if (detailGrid.Columns[b.ColumnIndex].Name.Trim() == StringResources.Strings.GetString(173810) && b.RowIndex >= 0)
                    {
                        string colValue;
                        if (detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value == null)
                        {
                            colValue = "0";
                        }
                        else
                        {
                            colValue = detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value.ToString();
                        }

                        double temp;
                        double.TryParse(colValue, out temp);
                        if (!_NumberRegex4.Match(colValue).Success)
                        {
                            var tempVal1 = Math.Truncate(temp * 100) / 100;
                            double.TryParse(tempVal1.ToString("0.00"), out temp);
                            detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value = temp;
                        }

                        var stratType = detailGrid.Rows[b.RowIndex].Cells[StringResources.Strings.GetString(173810)].Value.ToString();
                        // This column has no exception: any zero or negative value becomes 0.
                        if (temp <= 0)
                        {
                            detailGrid.Rows[b.RowIndex].Cells[b.ColumnIndex].Value = 0;
                        }

                    }
            }
        }

        /// <summary>
        /// Filters keystrokes in the detail grid's editor by column: two columns accept digit input
        /// and two accept decimal input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The DataGridView reuses editing controls across cells, so both handlers are detached
            // first. Otherwise handlers from earlier cells would pile up and the wrong filter
            // could apply.
            e.Control.KeyPress -= new KeyPressEventHandler(OnDecimalKeyPress);
            e.Control.KeyPress -= new KeyPressEventHandler(OnDigitKeyPress);
            if (detailGrid.CurrentCell.OwningColumn.Name.Trim() == StringResources.Strings.GetString(164038) || detailGrid.CurrentCell.OwningColumn.Name.Trim() == StringResources.Strings.GetString(164060))
            {
                e.Control.KeyPress += new KeyPressEventHandler(OnDigitKeyPress);
            }
            if (detailGrid.CurrentCell.OwningColumn.Name.Trim() == StringResources.Strings.GetString(163800) || detailGrid.CurrentCell.OwningColumn.Name.Trim() == StringResources.Strings.GetString(173810))
                e.Control.KeyPress += new KeyPressEventHandler(OnDecimalKeyPress);
        }

        #endregion
    }
}
