/*
 * Sets up the form's tooltips and drives the signal grid. RefreshSignalGrid rebuilds one row per
 * stock selection of the chosen strategy type, using the client's saved selection when one matches
 * and defaults otherwise, and fills the scrip combo in the same pass. Changing the strategy,
 * clicking a row in rowGrid or changing the client type reloads or clears the grid. While a cell
 * is being edited, per-column key-press filters allow only digits or one decimal point. After an
 * edit, the value-changed handler fills dependent defaults, truncates to two decimals and adjusts
 * values through GetRoundedLimit. The shared fields periodCombo, stockSelections, clientSelections
 * and settingsMap must be loaded before these handlers run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CommonTypes;
using CommonTypes.EOD;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Assigns each control's tooltip from resource strings. The five multi-line tips are built
        /// by joining resource lines, each followed by a newline, so each of these tips ends with a
        /// trailing line break.
        /// </summary>
        public void SetToolTip()
        {
            toolTip.SetToolTip(btnImport, StringResources.Strings.Get(167162));
            toolTip.SetToolTip(btnAdd, StringResources.Strings.Get(167214));
            toolTip.SetToolTip(btnRemove, StringResources.Strings.Get(167236));
            toolTip.SetToolTip(titleLabel, StringResources.Strings.Get(167270));
            toolTip.SetToolTip(btnCancel, StringResources.Strings.Get(167304));
            toolTip.SetToolTip(btnConfirm, StringResources.Strings.Get(60524));
            toolTip.SetToolTip(btnRefresh, StringResources.Strings.Get(167342));
            toolTip.SetToolTip(btnExport, StringResources.Strings.Get(167384));
            toolTip.SetToolTip(infoLabel, StringResources.Strings.Get(167408));
            toolTip.SetToolTip(btnSave, StringResources.Strings.Get(167470));
            toolTip.SetToolTip(btnLoad, StringResources.Strings.Get(99210));
            toolTip.SetToolTip(btnCheck, StringResources.Strings.Get(167506));
            string iconTip = StringResources.Strings.Get(167534) + Environment.NewLine
                             + StringResources.Strings.Get(167676) + Environment.NewLine
                             + StringResources.Strings.Get(167868) + Environment.NewLine
                             + StringResources.Strings.Get(167976) + Environment.NewLine
                             + StringResources.Strings.Get(168156) + Environment.NewLine;
            string badgeTip = StringResources.Strings.Get(168300) + Environment.NewLine
                              + StringResources.Strings.Get(168494) + Environment.NewLine
                              + StringResources.Strings.Get(168640) + Environment.NewLine
                              + StringResources.Strings.Get(168748) + Environment.NewLine
                              + StringResources.Strings.Get(168926) + Environment.NewLine;
            string legendTip = StringResources.Strings.Get(169108) + Environment.NewLine
                               + StringResources.Strings.Get(169250) + Environment.NewLine
                               + StringResources.Strings.Get(169376) + Environment.NewLine
                               + StringResources.Strings.Get(169558) + Environment.NewLine
                               + StringResources.Strings.Get(169670) + Environment.NewLine
                               + StringResources.Strings.Get(169858) + Environment.NewLine;
            string hintTip = StringResources.Strings.Get(169942) + Environment.NewLine
                             + StringResources.Strings.Get(170206) + Environment.NewLine
                             + StringResources.Strings.Get(170380) + Environment.NewLine
                             + StringResources.Strings.Get(170476) + Environment.NewLine
                             + StringResources.Strings.Get(169376) + Environment.NewLine
                             + StringResources.Strings.Get(170656) + Environment.NewLine;
            string guideTip = StringResources.Strings.Get(170740) + Environment.NewLine
                              + StringResources.Strings.Get(170884) + Environment.NewLine
                              + StringResources.Strings.Get(171010) + Environment.NewLine
                              + StringResources.Strings.Get(171192) + Environment.NewLine
                              + StringResources.Strings.Get(171304) + Environment.NewLine
                              + StringResources.Strings.Get(171484) + Environment.NewLine;
            toolTip.SetToolTip(iconBox, iconTip);
            toolTip.SetToolTip(badgeBox, badgeTip);
            toolTip.SetToolTip(legendBox, legendTip);
            // The hint label gets its tooltip only when the subscription status reports an SB
            // certificate; otherwise whatever tooltip it already had stays in place.
            if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
            {
                toolTip.SetToolTip(hintLabel, hintTip);
            }
            toolTip.SetToolTip(guideBox, guideTip);
        }

        /// <summary>
        /// Rebuilds signalGrid and settingsMap for the client code in searchBox2 and the strategy
        /// byte selected in periodCombo. Nothing is added when the trimmed client code is empty.
        /// Any exception is logged and swallowed, so a failure partway through leaves the grid
        /// partly filled.
        /// </summary>
        private void RefreshSignalGrid()
        {
            try
            {
                signalGrid.Rows.Clear();
                // settingsMap is cleared and reseeded with one fixed first entry, so the scrip
                // combo bound at the end starts with that entry, followed by one entry per
                // selection added in the loop.
                settingsMap.Clear();
                settingsMap.Add(StringResources.Strings.Get(164484), StringResources.Strings.Get(6364));
                string getClientCode = searchBox2.Text.Trim();
                string getTargetString = StringResources.Strings.Get(6842);
                double getCashAmt = 0.0;
                double getExitMethodValue = 0.0;
                double getTarget = 0.0;
                double sL = 0.0;
                int getFutureLots = 0;
                int count = 0;
                string getOrderWindow;
                string getCashType;
                string getExpiry;
                string getExitMethod;
                string getExecutionType;
                string displayFormat;
                if (!(getClientCode == ""))
                {
                    GridRowData rowData = new GridRowData { Tracker = this, GetClientCode = getClientCode, Count = count };
                    // The cast requires periodCombo.SelectedValue to be a boxed byte; any other
                    // value throws, and the catch below logs it, leaving the grid empty.
                    byte b = (byte)periodCombo.SelectedValue;
                    foreach (TGSHelper.StockSelection item in stockSelections.Values)
                    {
                        // Only selections whose StrategyType equals the selected byte produce a
                        // row and a settingsMap entry.
                        if (b != item.StrategyType)
                        {
                            continue;
                        }
                        // The default order window depends on the segment: exclusionList[0] for
                        // one segment value and exclusionList[4] for all others. A matching saved
                        // selection below overrides it.
                        if (item.Segment.ToUpper() == StringResources.Strings.Get(161346))
                        {
                            getOrderWindow = exclusionList[0];
                        }
                        else
                        {
                            getOrderWindow = exclusionList[4];
                        }

                        // All defaults are reset on every iteration so values taken from one
                        // stock's saved selection cannot carry over to a later stock that has
                        // none.
                        getTargetString = StringResources.Strings.Get(6842);
                        getCashType = cashTypeLabels[0];
                        getExpiry = columnHeaders[0];
                        getExitMethod = columnNames[2];
                        // Strategy type 65 uses executionTypeNames as the choice list for both
                        // combo columns and as its default; every other type uses outputLines. The
                        // columns are rebound per item, and the lists depend only on the selected
                        // byte, so each pass assigns the same list.
                        if (b != 65)
                        {
                            strategyColumn.DataSource = outputLines;
                            statusColumn.DataSource = outputLines;
                            getExecutionType = outputLines[0];
                        }
                        else
                        {
                            statusColumn.DataSource = executionTypeNames;
                            strategyColumn.DataSource = executionTypeNames;
                            getExecutionType = executionTypeNames[0];
                        }

                        getCashAmt = 0.0;
                        getFutureLots = 0;
                        getTarget = 0.0;
                        getExitMethodValue = 0.0;
                        sL = 0.0;
                        // The key is exchange, a resource separator and scrip code, mapped to the
                        // stock name; these become the value and display pairs of the scrip combo.
                        settingsMap.Add(string.Concat(item.Exch, StringResources.Strings.Get(9092), item.ScripCode), item.StockName);
                        // Exchange 'C' selects one display format and every other exchange selects
                        // the other.
                        displayFormat = ((item.Exch != 'C') ? StringResources.Strings.Get(6898) : StringResources.Strings.Get(8442));
                        // The struct starts as its default value, so its ClientCode is null until
                        // a match is copied in. The null check below relies on this to tell a
                        // missing saved selection from a found one.
                        SaveTGSClientStockSelection saveTGSClientStockSelection = default(SaveTGSClientStockSelection);
                        SaveTGSClientStockSelection[] array = clientSelections;
                        foreach (SaveTGSClientStockSelection saveTGSClientStockSelection2 in array)
                        {
                            // A saved selection matches on strategy type, client code (compared by
                            // signalHelper.MatchString over the stored ClientCodeLen), exchange
                            // and scrip code. The first match ends the search.
                            if (saveTGSClientStockSelection2.StrategyType == b && signalHelper.MatchString(saveTGSClientStockSelection2.ClientCode, 0, saveTGSClientStockSelection2.ClientCodeLen, getClientCode) && saveTGSClientStockSelection2.Exch == item.Exch && saveTGSClientStockSelection2.ScripCode == item.ScripCode)
                            {
                                saveTGSClientStockSelection = saveTGSClientStockSelection2;
                                break;
                            }
                        }

                        if (saveTGSClientStockSelection.ClientCode != null)
                        {
                            // The stored OrderWindow, CashType, Expiry and ExitMethod values are
                            // used directly as array indexes, so a stored value outside an array's
                            // range throws and ends the whole refresh through the catch.
                            getOrderWindow = exclusionList[saveTGSClientStockSelection.OrderWindow];
                            getCashType = cashTypeLabels[saveTGSClientStockSelection.CashType];
                            getCashAmt = saveTGSClientStockSelection.CashAmt;
                            getExpiry = columnHeaders[saveTGSClientStockSelection.Expiry];
                            getFutureLots = saveTGSClientStockSelection.FutureLots;
                            getExitMethod = columnNames[saveTGSClientStockSelection.ExitMethod];
                            getExitMethodValue = saveTGSClientStockSelection.ExitMethodValue;
                            // Type 65 maps the stored execution type through
                            // GetExecutionTypeOption; other types map it through GetStrategyLabel.
                            // This matches the choice lists assigned to the columns above.
                            if (saveTGSClientStockSelection.StrategyType != 65)
                            {
                                getExecutionType = GetStrategyLabel(saveTGSClientStockSelection.ExecutionType);
                            }
                            else
                            {
                                getExecutionType = GetExecutionTypeOption(saveTGSClientStockSelection.ExecutionType);
                            }

                            getTargetString = saveTGSClientStockSelection.TargetHitFlag.ToString();
                            // The saved custom stop-loss percent goes through GetRoundedLimit with
                            // the exchange, scrip and strategy. The value-changed handler applies
                            // the same routine to edits in its last column.
                            sL = GetRoundedLimit(saveTGSClientStockSelection.Exch, saveTGSClientStockSelection.ScripCode, saveTGSClientStockSelection.StrategyType, saveTGSClientStockSelection.CustSLPcnt);
                            getTarget = signalHelper.CalculateTarget(saveTGSClientStockSelection.Exch, saveTGSClientStockSelection.ScripCode, saveTGSClientStockSelection.StrategyType, getClientCode, true);
                        }

                        string signal = "";
                        IntellectExtensions.GetStrategyPosOnType((byte)periodCombo.SelectedValue);
                        signal = signalHelper.ReturnTGSSignalStatus(item.Exch, item.ScripCode, b, true);
                        // Two status strings are folded into a third, so the hidden-row filter and
                        // the written row both see the folded value.
                        if (signal == StringResources.Strings.Get(43972) || signal == StringResources.Strings.Get(43950))
                        {
                            signal = StringResources.Strings.Get(109904);
                        }

                        // With showHiddenCheck ticked, only rows whose signal equals the folded
                        // value are written; unticked, every selection of the strategy is written.
                        // Invoke runs WriteRow synchronously on the thread that owns the form.
                        if (showHiddenCheck.Checked && signal == StringResources.Strings.Get(109904))
                        {
                            Invoke((MethodInvoker)NewRowWriter(rowData, item, signal, getOrderWindow, getCashType, getCashAmt, getExpiry, getFutureLots, getExitMethod, getExitMethodValue, displayFormat, getTarget, sL, getExecutionType, getTargetString).WriteRow);
                        }
                        else if (!showHiddenCheck.Checked)
                        {
                            Invoke((MethodInvoker)NewRowWriter(rowData, item, signal, getOrderWindow, getCashType, getCashAmt, getExpiry, getFutureLots, getExitMethod, getExitMethodValue, displayFormat, getTarget, sL, getExecutionType, getTargetString).WriteRow);
                        }
                    }

                    // The combo is rebound only after the loop, so it lists the seeded entry plus
                    // every selection just added. The display and value members name KeyValueItem
                    // properties through resource strings.
                    scripCombo.DisplayMember = StringResources.Strings.Get(164494);
                    scripCombo.ValueMember = StringResources.Strings.Get(164524);
                    scripCombo.DataSource = settingsMap.Select((KeyValuePair<string, string> pair) => new KeyValueItem<string, string>(pair.Key, pair.Value)).ToList();
                }
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }

        /// <summary>
        /// Returns true when the record's strategy name is one of four known names and the
        /// high-conviction text from signalHelper appears in that strategy's list. Unknown names
        /// and texts missing from the list return false. It also leaves that text in the shared
        /// filterText field.
        /// </summary>
        private bool MatchesStrategyList(CommonTypes.EOD.TradeGuideSignalRecord tgsRecord)
        {
            filterText = "";
            filterText = signalHelper.GetHighConvictionForSignal((char)tgsRecord.Exch, tgsRecord.Code, tgsRecord.Reserved2, tgsRecord.Action);
            switch (IntellectExtensions.GetStrategyName(tgsRecord.Reserved2))
            {
                // Each name has its own list: watchList, recentSymbols, blockedSymbols and
                // tagNames in case order. A miss breaks out to the final return false.
                case "SENSEI":
                    if (!watchList.Contains(filterText))
                    {
                        break;
                    }

                    return true;
                case "SENSEI RANGE":
                    if (!recentSymbols.Contains(filterText))
                    {
                        break;
                    }

                    return true;
                case "SENSEI EPIC":
                {
                    if (!blockedSymbols.Contains(filterText))
                    {
                        break;
                    }

                    return true;
                }

                case "SENSEI MASALA":
                {
                    if (!tagNames.Contains(filterText))
                    {
                        break;
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reloads the signal grid when the strategy changes, but only once a user is logged in and
        /// stockSelections is loaded. The scrip combo is unbound first, so it shows no stale list
        /// even if the method returns early.
        /// </summary>
        private void OnStrategyChanged(object sender, EventArgs e)
        {
            if (broadCastConverter.LoggedinUser == "")
            {
                return;
            }

            _ = (byte)periodCombo.SelectedValue;
            scripCombo.DataSource = null;
            if (stockSelections == null)
            {
                return;
            }

            RefreshSignalGrid();
            // When the type column has a data source, the first detail-grid cell is assigned
            // actionNames[1] and then actionNames[0], so it ends holding actionNames[0].
            if (typeColumn.DataSource != null)
            {
                detailGrid.Rows[0].Cells[0].Value = actionNames[1];
                detailGrid.Rows[0].Cells[0].Value = actionNames[0];
            }
        }

        /// <summary>
        /// Loads a clicked rowGrid row into the editor. Column 0 becomes the client code, column
        /// 1's strategy name is converted to a code for periodCombo, and then RefreshTraderId runs.
        /// Clicks are refused with a message while isLocked is set or a save request is in process,
        /// and header clicks (index -1) are ignored.
        /// </summary>
        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (isLocked)
            {
                MessageBox.Show(StringResources.Strings.Get(104098), StringResources.Strings.Get(104200), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (broadCastConverter.SaveSelectionReqInProcess)
            {
                MessageBox.Show("Request ongoing to save strategies. Please try again once the request is complete . ", StringResources.Strings.Get(104200), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }

            searchBox2.Text = rowGrid[0, e.RowIndex].Value.ToString();
            // A fresh BindingContext gives periodCombo its own currency manager, so setting
            // SelectedValue here moves only this combo and not other controls bound to the same
            // source.
            periodCombo.BindingContext = new BindingContext();
            periodCombo.SelectedValue = IntellectExtensions.GetStrategyCode(rowGrid[1, e.RowIndex].Value.ToString());
            RefreshTraderId();
        }

        /// <summary>
        /// Attaches input filters to the editing control for the current signalGrid column. Both
        /// key handlers are removed first because DataGridView reuses editing controls between
        /// cells, so handlers from an earlier edit would otherwise pile up.
        /// </summary>
        private void OnEditingControlShowing2(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= OnDecimalKeyPress;
            e.Control.KeyPress -= OnDigitKeyPress;
            // These two columns accept digits only.
            if (signalGrid.CurrentCell.OwningColumn.Name.Trim() == StringResources.Strings.Get(163890) || signalGrid.CurrentCell.OwningColumn.Name.Trim() == StringResources.Strings.Get(163934))
            {
                e.Control.KeyPress += OnDigitKeyPress;
            }

            // The edited cell is made editable and gets the decimal filter, unless the row's
            // choice column (the one compared with columnNames in the value-changed handler) holds
            // columnNames[2]. In that case it becomes read-only, and the early return also skips
            // the menu and key blocking below.
            if (signalGrid.CurrentCell.OwningColumn.Name.Trim() == StringResources.Strings.Get(167014))
            {
                DataGridView dataGridView = sender as DataGridView;
                dataGridView[StringResources.Strings.Get(167014), signalGrid.CurrentRow.Index].ReadOnly = false;
                if (dataGridView[StringResources.Strings.Get(166986), signalGrid.CurrentRow.Index].Value.ToString() == columnNames[2])
                {
                    dataGridView[StringResources.Strings.Get(167014), signalGrid.CurrentRow.Index].ReadOnly = true;
                    return;
                }
                else
                {
                    e.Control.KeyPress += OnDecimalKeyPress;
                }
            }

            if (signalGrid.CurrentCell.OwningColumn.Name.Trim() == StringResources.Strings.Get(167144))
            {
                e.Control.KeyPress += OnDecimalKeyPress;
            }

            // An empty ContextMenuStrip replaces the text box's default menu. BlockCopyPasteKeys
            // is removed before being added, so it stays attached once.
            if (e.Control is TextBox { } textBox)
            {
                textBox.ContextMenuStrip = new ContextMenuStrip();
                textBox.KeyDown -= BlockCopyPasteKeys;
                textBox.KeyDown += BlockCopyPasteKeys;
            }
        }

        /// <summary>
        /// Allows control keys, digits and at most one '.'. For example, with "12.5" in the box a
        /// second '.' is rejected while backspace still passes. The check reads the box's whole
        /// current text, so a selected dot that would be replaced still blocks a new one.
        /// </summary>
        private void OnDecimalKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Allows only control keys and digits, so neither a sign nor a decimal point can be typed.
        /// </summary>
        private void OnDigitKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Always clears the grid when the client type changes. For a non-zero client type with a
        /// non-empty currentClientCode, it also empties both client code boxes and resets
        /// periodCombo to its first item.
        /// </summary>
        private void OnClientTypeChanged(object sender, EventArgs e)
        {
            signalGrid.Rows.Clear();
            if (broadCastConverter.TWSClientType == 0)
            {
                return;
            }

            if (currentClientCode != "")
            {
                searchBox2.Text = "";
                clientCodeTextBox.Text = "";
                periodCombo.SelectedIndex = 0;
            }
        }

        private void OnNoOp(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles edits in three signalGrid columns. For two numeric columns, text that fails the
        /// resource regex is parsed and truncated, not rounded, to two decimals before being
        /// written back.
        /// </summary>
        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Regex regex = new Regex(StringResources.Strings.Get(171564));
            if (signalGrid.Columns[e.ColumnIndex].Name.Trim() == StringResources.Strings.Get(166986) && e.RowIndex >= 0)
            {
                byte num = (byte)periodCombo.SelectedValue;
                string text = signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                // For a recognised choice, the row is matched to its stock selection by exchange,
                // scrip code and selected strategy, and the dependent cell is refilled.
                // columnNames[0] gives RiskReward_Default and columnNames[1] gives
                // ProfitP_Default, both left editable; columnNames[2] writes a fixed resource
                // string without changing ReadOnly.
                if (text == columnNames[0] || text == columnNames[1] || text == columnNames[2])
                {
                    foreach (TGSHelper.StockSelection item in stockSelections.Values)
                    {
                        if (signalGrid[StringResources.Strings.Get(167078), e.RowIndex].Value.ToString() == item.Exch.ToString() && Convert.ToInt32(signalGrid[StringResources.Strings.Get(167052), e.RowIndex].Value) == item.ScripCode && num == item.StrategyType)
                        {
                            if (text == columnNames[0])
                            {
                                signalGrid[StringResources.Strings.Get(167014), e.RowIndex].ReadOnly = false;
                                signalGrid[StringResources.Strings.Get(167014), e.RowIndex].Value = item.RiskReward_Default;
                            }
                            else if (text == columnNames[1])
                            {
                                signalGrid[StringResources.Strings.Get(167014), e.RowIndex].ReadOnly = false;
                                signalGrid[StringResources.Strings.Get(167014), e.RowIndex].Value = item.ProfitP_Default;
                            }
                            else if (text == columnNames[2])
                            {
                                signalGrid[StringResources.Strings.Get(167014), e.RowIndex].Value = StringResources.Strings.Get(2556);
                            }
                        }
                    }
                }
            }

            if (signalGrid.Columns[e.ColumnIndex].Name.Trim() == StringResources.Strings.Get(167014) && e.RowIndex >= 0)
            {
                // A null cell is treated as a fixed resource string. TryParse leaves result at 0
                // when the text does not parse, and the checks below then work on 0.
                string text2 = ((signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) ? signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() : StringResources.Strings.Get(2556));
                double.TryParse(text2, out var result);
                if (!regex.Match(text2).Success)
                {
                    // Example: 2.789 becomes 278.9, truncates to 278, divides back to 2.78, and is
                    // formatted and reparsed before being stored as a double.
                    double num2 = Math.Truncate(result * 100.0) / 100.0;
                    double.TryParse(num2.ToString(StringResources.Strings.Get(58178)), out result);
                    signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = result;
                }

                text2 = signalGrid.Rows[e.RowIndex].Cells[StringResources.Strings.Get(166986)].Value.ToString();
                // A result of zero or below becomes 0.25, unless the row's choice column holds one
                // specific resource string. That choice keeps a non-positive value.
                if (result <= 0.0 && text2 != StringResources.Strings.Get(161626))
                {
                    signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0.25;
                }
            }

            if (signalGrid.Columns[e.ColumnIndex].Name.Trim() == StringResources.Strings.Get(167144) && e.RowIndex >= 0)
            {
                string text2 = ((signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) ? signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() : StringResources.Strings.Get(2556));
                double.TryParse(text2, out var result);
                if (!regex.Match(text2).Success)
                {
                    double num2 = Math.Truncate(result * 100.0) / 100.0;
                    double.TryParse(num2.ToString(StringResources.Strings.Get(58178)), out result);
                    signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = result;
                }

                try
                {
                    // After truncation, the value is adjusted by GetRoundedLimit for the row's
                    // exchange, scrip code and selected strategy. If reading those cells or the
                    // call throws, the truncated value is kept and the error logged.
                    result = GetRoundedLimit(Convert.ToChar(signalGrid[StringResources.Strings.Get(167078), e.RowIndex].Value), Convert.ToInt32(signalGrid[StringResources.Strings.Get(167052), e.RowIndex].Value), (byte)periodCombo.SelectedValue, result);
                    signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = result;
                }
                catch (Exception ex)
                {
                    signalGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = result;
                    IntellectExtensions.Log(ex);
                }
            }
        }

        /// <summary>
        /// Maps 0 and 1 to their own entries and every other byte to executionTypeNames[2], so the
        /// array needs at least three entries.
        /// </summary>
        private string GetExecutionTypeOption(byte executionType)
        {
            switch (executionType)
            {
                case 0:
                    return executionTypeNames[0];
                case 1:
                    return executionTypeNames[1];
                default:
                    return executionTypeNames[2];
            }
        }
    }
}
