/*
 * Sets up the trade guide signal tracker window when it loads and then matches live price ticks
 * against tracked signals. OnFormLoad fills the signal-type combo through ConfigureProductOptions,
 * sets the client code fields and picks per-user grid layout files by subscription. It then
 * restores those layouts, loads settings, starts the refresh timer and attaches the broadcast
 * handlers. OnBroadcastDataOut filters each tick, runs the target check and then the entry check
 * for signal types 63 to 67, and pushes the tick into five signal lists. PopulateSignalGrid lists
 * the nearest-expiry contracts for the selected underlyings. Most steps catch and log exceptions,
 * so a failure leaves the form partly set up rather than propagating.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CommonTypes.EOD;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using Newtonsoft.Json;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateSignalGrid()
        {
            try
            {
                // The token sets filled below are read by the predicates this object passes to
                // Where.
                var dictWrapper = new ExchangeTokens();

                // Rows are cleared first, so each call rebuilds the grid instead of appending to
                // it.
                logGrid.Rows.Clear();
                // Fresh sets on every call; being HashSets, the same scrip selected twice yields
                // one token.
                dictWrapper.McxULTokens = new HashSet<int>();
                dictWrapper.NseCdULTokens = new HashSet<int>();
                foreach (var stock in stockSelections.Values)
                {
                    // Only exchange codes 'M' and 'C' are collected; selections on any other
                    // exchange add no rows.
                    if (stock.Exch == 'M')
                    {
                        dictWrapper.McxULTokens.Add(stock.ScripCode);
                    }

                    if (stock.Exch == 'C')
                    {
                        dictWrapper.NseCdULTokens.Add(stock.ScripCode);
                    }
                }

                // The scrip query is skipped when no selection has this exchange.
                if (dictWrapper.McxULTokens.Count > 0)
                {
                    // Sorting by expiry before grouping leaves each group in expiry order, so
                    // First picks the earliest expiry per underlying and instrument type. For
                    // example, two futures on one token expiring in consecutive months give only
                    // the earlier one.
                    var result = exchangeData[5]
                        .ScripData
                        .AsEnumerable()
                        .Where(dictWrapper.MatchesFutureRecord)
                        .OrderBy(x => x.ExpiryDate)
                        .GroupBy(x => new { x.ULToken, x.InstrumentType })
                        .Select(grp => grp.First())
                        .ToArray();

                    for (var i = 0; i < result.Length; i++)
                    {
                        // Only the first NameLength characters of Name are used for the row text.
                        logGrid.Rows.Add(new string(result[i].Name, 0, result[i].NameLength),
                            result[i].ExpiryDate.ToDateTime().ToString(Constants.CONTRACT_FORMAT));
                    }
                }

                if (dictWrapper.NseCdULTokens.Count > 0)
                {
                    // Same nearest-expiry query as above, run on exchangeData[3] with the currency
                    // filter.
                    var result = exchangeData[3]
                        .ScripData
                        .AsEnumerable()
                        .Where(dictWrapper.MatchesCurrencyRecord)
                        .OrderBy(x => x.ExpiryDate)
                        .GroupBy(x => new { x.ULToken, x.InstrumentType })
                        .Select(grp => grp.First())
                        .ToArray();

                    for (var i = 0; i < result.Length; i++)
                    {
                        logGrid.Rows.Add(new string(result[i].Name, 0, result[i].NameLength),
                            result[i].ExpiryDate.ToDateTime().ToString(Constants.CONTRACT_FORMAT));
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the grid keeps whatever rows were added before the exception.
                ex.Log();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureHandleCreated(Control ctl)
        {
            try
            {
                // A handle is created only if none exists, so an existing handle is never
                // recreated.
                if (!ctl.IsHandleCreated)
                {
                    ctl.CreateControl();
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigureProductOptions()
        {
            #region TxtBox Load

            // Both branches set white text, so only the message depends on the certificate.
            if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
            {
                hintLabel.Text = Constants.TEXT_LOADED_SILVER_BULLET;
                hintLabel.ForeColor = Color.White;
            }
            else
            {
                hintLabel.Text = Constants.TEXT_NOT_LOADED_SILVER_BULLET;
                hintLabel.ForeColor = Color.White;
            }

            #endregion

            #region ComboBox Load

            try
            {
                // Display and value members are set before DataSource is assigned below.
                periodCombo.DisplayMember = Constants.KEY_COMBO_BOX_TEXT;
                periodCombo.ValueMember = Constants.KEY_COMBO_BOX_VALUE;

                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                {
                    // Each Contains check compares both key and byte, so repeated calls do not
                    // duplicate entries. The exclusive entry (63) goes to index 0, so it becomes
                    // the default selection when the certificate is present.
                    if (!flagBindings.Contains(new KeyValuePair<string, byte>(Constants.TEXT_EXCLUSIVE_SIGNAL, 63)))
                    {
                        flagBindings.Insert(0, new KeyValuePair<string, byte>(Constants.TEXT_EXCLUSIVE_SIGNAL, 63));
                    }
                }

                // General (64) and zone (65) are added for every user, so the list is never empty
                // when index 0 is selected below.
                if (!flagBindings.Contains(new KeyValuePair<string, byte>(Constants.TEXT_GENERAL_SIGNAL, 64)))
                {
                    flagBindings.Add(new KeyValuePair<string, byte>(Constants.TEXT_GENERAL_SIGNAL, 64));
                }

                if (!flagBindings.Contains(new KeyValuePair<string, byte>(Constants.TEXT_ZONE_SIGNAL, 65)))
                {
                    flagBindings.Add(new KeyValuePair<string, byte>(Constants.TEXT_ZONE_SIGNAL, 65));
                }

                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                {
                    if (!flagBindings.Contains(new KeyValuePair<string, byte>(Constants.TEXT_PUNGENT_SIGNAL, 66)))
                    {
                        flagBindings.Add(new KeyValuePair<string, byte>(Constants.TEXT_PUNGENT_SIGNAL, 66));
                    }
                }

                // The micro entry (67) appears only when HasIntraCallAccess returns true.
                if (HasIntraCallAccess())
                {
                    if (!flagBindings.Contains(new KeyValuePair<string, byte>(Constants.TEXT_MICRO_SIGNAL, 67)))
                    {
                        flagBindings.Add(new KeyValuePair<string, byte>(Constants.TEXT_MICRO_SIGNAL, 67));
                    }
                }

                // The byte values 63 to 67 bound here are the same message types
                // OnBroadcastDataOut checks.
                periodCombo.DataSource = flagBindings;
                periodCombo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ex.Log();
            }

            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                ConfigureProductOptions();

                // Separators are rebuilt only when phone numbers are non-blank; every character of
                // the combined text becomes a separator.
                if (broadCastConverter.TGSPhoneNumbers.Trim() != "")
                {
                    separators.Clear();
                    separators.AddRange((Constants.TEXT_COPY_TRADE_SPERATOR + broadCastConverter.TGSPhoneNumbers + Constants.TEXT_NEW_LINE + broadCastConverter.TGSEMail).ToCharArray());
                }

                currentClientCode = broadCastConverter.LoggedinUser;
                searchBox2.Text = currentClientCode;

                // Type 0 shows the first client's Item2, or the login when the list is empty, and
                // locks the search box. Types above 0 offer every client's Item1 as autocomplete.
                // Negative types change neither field.
                if (broadCastConverter.TWSClientType == 0)
                {
                    currentClientCode2 = currentClientCode;
                    clientCodeTextBox.Text = broadCastConverter.ClientList.Count > 0 ? broadCastConverter.ClientList[0].Item2.ToString().Trim() : currentClientCode;
                    searchBox2.ReadOnly = true;
                }
                else if (broadCastConverter.TWSClientType > 0)
                {
                    currentClientCode2 = currentClientCode;
                    clientCodeTextBox.Text = currentClientCode;
                    AutoCompleteStringCollection source = new AutoCompleteStringCollection();

                    for (var i = 0; i < broadCastConverter.ClientList.Count; i++)
                    {
                        source.Add(broadCastConverter.ClientList[i].Item1.ToString());
                    }

                    searchBox2.AutoCompleteCustomSource = source;
                }

                // The trader id is set only after currentClientCode2 has been decided above.
                signalHelper.SetTraderId(currentClientCode2);

                // Grids are bound and configured before the saved layouts are restored onto them
                // below.
                BindGridSources();
                ConfigureGridViews();
                // Certificate holders and general users get separate per-user layout files; these
                // five fields hold those file paths.
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                {
                    gridViewLayoutPath = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_PORTFOLIO_GRID_SETTING;
                    lastError = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_LOGS_GRID_SETTING;
                    lastSymbol = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_EXCLUSIVE_GRID_SETTING;
                    fourthGridLayoutPath = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_PUNGENT_GRID_SETTING;
                    connectionState = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_MICRO_GRID_SETTING;
                }
                else
                {
                    gridViewLayoutPath = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_GENERAL_PORTFOLIO_GRID_SETTING;
                    lastError = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_GENERAL_LOGS_GRID_SETTING;
                    lastSymbol = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_GENERAL_EXCLUSIVE_GRID_SETTING;
                    fourthGridLayoutPath = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_GENERAL_PUNGENT_GRID_SETTING;
                    connectionState = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_GENERAL_MICRO_GRID_SETTING;
                }

                // Each layout is restored only if its file exists, otherwise the grid keeps its
                // configured layout.
                if (File.Exists(gridViewLayoutPath)) { allSignalsView.RestoreLayoutFromXml(gridViewLayoutPath); }
                if (File.Exists(lastError)) { gridSecond.RestoreLayoutFromXml(lastError); }
                if (File.Exists(lastSymbol)) { dgvExSignals.RestoreLayoutFromXml(lastSymbol); }
                if (File.Exists(fourthGridLayoutPath)) { alertView.RestoreLayoutFromXml(fourthGridLayoutPath); }
                if (File.Exists(connectionState)) { fifthSignalsView.RestoreLayoutFromXml(connectionState); }

                LoadSettings(Constants.TAB_EXCLUSIVE);
                // frmSetting may not exist yet, so product selection is refreshed only when it
                // does.
                if (frmSetting != null) { frmSetting.FillProductSelection(); }
                ArrangeProducts(false, false);
                ApplyGridFont(Constants.FONT_TGS_GRID);
                RefreshSignalGrid2();

                refreshTimer.Start();

                this.statusColumn = (signalGrid.Columns[Constants.TGS_TP_COL_TP_TYPE] as DataGridViewComboBoxColumn);
                // The status and strategy columns share the executionTypeNames list.
                statusColumn.DataSource = executionTypeNames;
                autoSaveCheck.Visible = false;

                typeColumn.DataSource = actionNames;
                marketColumn.DataSource = errorMessages;
                exchangeColumn.DataSource = cashTypeLabels;
                orderTypeColumn.DataSource = columnHeaders;
                modeColumn.DataSource = columnNames;
                strategyColumn.DataSource = executionTypeNames;
                // A fixed activity row is appended to detailGrid.
                detailGrid.Rows.Add(Constants.GRID_ACTIVITY_NEW_VERSION_AVAILABLE, Constants.TEXT_NEW_VERSION_AVAILABLE, "Update", 0, "..", 0, "12:00 PM", 0, 0, "Software Update Release Note");

                // Only row 0 is checked; when its action cell reads "12:00 PM" the whole
                // expiry-time column becomes read-only.
                if (detailGrid[Constants.GRID_ACTIVITY_COL_ACTION, 0].Value.ToString() == "12:00 PM")
                {
                    detailGrid.Columns[Constants.GRID_ACTIVITY_COL_EXPIRY_TIME].ReadOnly = true;
                }

                // filePath is the local backup and dateFormat the server-backup path.
                filePath = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_TGS_SETTING_BAK;
                dateFormat = BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + Constants.NAME_TGS_SETTING_SERVER_BAK;

                // When a local backup exists it is loaded, sent to the server, then copied over
                // the server backup before being deleted. Copying before deleting keeps the data,
                // and the deletion stops this step from repeating on the next load.
                if (File.Exists(filePath))
                {
                    LoadTGSFile();
                    SaveTPToServer(null, 0);

                    File.Copy(filePath, dateFormat, true);
                    File.Delete(filePath);
                }

                // Handlers are attached after grids and settings are in place; the two SSDataOut
                // handlers run in the order they are added.
                broadCastConverter.SSDataOut += ProcessReplies;
                broadCastConverter.SSDataOut += ProcessTradeGuideReply;
                broadCastConverter.BMDataOut += OnBroadcastDataOut;
                // Called directly with null arguments to apply the current strategy connection
                // state once.
                RefreshOnStrategyConnection(null, null);

                if (DockPanel != null)
                {
                    // Docked windows measure from the dock panel, otherwise from the tab control.
                    hitCount = DockPanel.Height;
                }
                else
                {
                    hitCount = mainTabs.Height;
                }

                // For example, a height of 600 with offsetY of 2 gives 600 - 60 = 540.
                stockCount = hitCount - offsetY * 30;

                hostPanel.Visible = false;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void dttblini()
        {
            try
            {
                // Each header is split into two lines with Environment.NewLine. The same four text
                // pairs are applied to signalGrid here and to detailGrid below.
                signalGrid.Columns[Constants.LOG_COL_EXPIRY_TIME_MICRO].HeaderText = Constants.TEXT_EXPIRY_TIME_MICRO + Environment.NewLine + Constants.TEXT_AUTO_SQUARE_OFF_MICRO;
                signalGrid.Columns[Constants.LOG_COL_EXPIRY_TIME_PNGNT].HeaderText = Constants.TEXT_EXPIRY_TIME_MICRO + Environment.NewLine + Constants.TEXT_EXPIRY_TIME_PNGNT;
                signalGrid.Columns[Constants.LOG_COL_EXPIRY_TIME_SB].HeaderText = Constants.TEXT_TIME_EXIT + Environment.NewLine + Constants.TEXT_AFTER_SB;
                signalGrid.Columns[Constants.LOG_COL_EXPIRY_TIME_SB_MANUAL].HeaderText = Constants.TEXT_TIME_EXIT + Environment.NewLine + Constants.TEXT_MANUAL_SB;
                detailGrid.Columns[Constants.TGS_COL_EXPIRY_TIME_MICRO].HeaderText = Constants.TEXT_EXPIRY_TIME_MICRO + Environment.NewLine + Constants.TEXT_AUTO_SQUARE_OFF_MICRO;
                detailGrid.Columns[Constants.TGS_COL_EXPIRY_TIME_PNGNT].HeaderText = Constants.TEXT_EXPIRY_TIME_MICRO + Environment.NewLine + Constants.TEXT_EXPIRY_TIME_PNGNT;
                detailGrid.Columns[Constants.TGS_COL_EXPIRY_TIME_SB].HeaderText = Constants.TEXT_TIME_EXIT + Environment.NewLine + Constants.TEXT_AFTER_SB;
                detailGrid.Columns[Constants.TGS_COL_EXPIRY_TIME_SB_MANUAL].HeaderText = Constants.TEXT_TIME_EXIT + Environment.NewLine + Constants.TEXT_MANUAL_SB;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBroadcastDataOut(IBcastCompleteRec b1)
        {
            // Only records whose ZJunk3 is 65 or 72 are processed; all others return before any
            // work.
            if (b1.ZJunk3 != 65 && b1.ZJunk3 != 72)
            {
                return;
            }

            if (!signalHelper.IsBCastSubscribed(b1))
            {
                return;
            }

            try
            {
                // While isLocked is set, ticks are dropped without checking signals or updating
                // the lists.
                if (isLocked)
                {
                    return;
                }

                // Target checks for all five signal types run before any entry check for the same
                // tick.
                ProcessTargetSignal(63, b1.ExchChar, b1.ScripCode, b1.LTP);
                ProcessTargetSignal(64, b1.ExchChar, b1.ScripCode, b1.LTP);
                ProcessTargetSignal(65, b1.ExchChar, b1.ScripCode, b1.LTP);
                ProcessTargetSignal(66, b1.ExchChar, b1.ScripCode, b1.LTP);
                ProcessTargetSignal(67, b1.ExchChar, b1.ScripCode, b1.LTP);
                ProcessEntrySignal(63, b1.ExchChar, b1.ScripCode, b1.LTP);
                ProcessEntrySignal(64, b1.ExchChar, b1.ScripCode, b1.LTP);
                ProcessEntrySignal(65, b1.ExchChar, b1.ScripCode, b1.LTP);
                ProcessEntrySignal(66, b1.ExchChar, b1.ScripCode, b1.LTP);
                ProcessEntrySignal(67, b1.ExchChar, b1.ScripCode, b1.LTP);

                // Each signal list is passed by ref, so the helper may replace the list, not just
                // its contents.
                signalHelper.UpdateNewTickToSignalTracker(b1, ref allSignals);
                signalHelper.UpdateNewTickToSignalTracker(b1, ref closedSignals);
                signalHelper.UpdateNewTickToSignalTracker(b1, ref alertSignals);
                signalHelper.UpdateNewTickToSignalTracker(b1, ref fourthSignals);
                signalHelper.UpdateNewTickToSignalTracker(b1, ref fifthSignals);
            }
            catch(Exception ex)
            {
                ex.Log();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessEntrySignal(byte msgType, char exch, int scripCode, float currentRate = -1)
        {
            try
            {
                int MSortedCode;
                float currPrice;
                var isSB = true;
                List<int> updatedGrids = new List<int>();

                // Nothing is checked until at least one client selection exists.
                if (clientSelections == null) { return; }
                if (clientSelections.Length == 0) { return; }

                // MSortedCode comes back through the out parameter alongside the matching signal
                // record.
                TradeGuideSignalRecord tgsRec = FindLatestSignal(msgType, exch, scripCode, currentRate, out MSortedCode);

                // A Code of zero or less means no signal was found; records with an even
                // MSortedCode are skipped as well.
                if(tgsRec.Code <= 0) { return; }
                if (MSortedCode % 2 == 0) { return; }

                // With no rate given (the -1 default), LowPrice is used, so the price test below
                // always passes.
                currPrice = currentRate < 0 ? tgsRec.LowPrice : currentRate;

                // A buy goes on only at or below LowPrice, a sell only at or above it. For
                // example, a buy with LowPrice 100 stops at a tick of 101 and goes on at 99.
                if ((tgsRec.Action == 'B' && currPrice > tgsRec.LowPrice) ||
                    (tgsRec.Action == 'S' && currPrice < tgsRec.LowPrice)) { return; }

                // isSB is true only when a real tick rate was supplied.
                isSB = currentRate < 0 ? false : true;

                // CheckStopLossHit fills updatedGrids through ref; a true result also marks the
                // stop-loss hit in this type's signal list.
                if (CheckStopLossHit(msgType, tgsRec, currPrice, ref updatedGrids))
                {
                    var entRec = SelectSignalList(msgType);
                    signalHelper.UpdateCustomSLHitStatus(msgType, tgsRec, ref entRec);
                }

                // The record is applied only if some grid changed; Reserved2 carries the message
                // type, and the final true marks this as the entry path.
                if(updatedGrids.Count > 0)
                {
                    tgsRec.Reserved1 = 0;
                    tgsRec.Reserved2 = msgType;
                    ApplyTradeGuideSignal(updatedGrids, tgsRec, isSB, currPrice, true);
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTargetSignal(byte msgType, char exch, int scripCode, float currentRate = -1)
        {
            try
            {
                int MSortedCode;
                float currPrice, profitPer, slPer, rr;
                var isSB = true;
                List<int> updatedGrids = new List<int>();

                if (clientSelections == null) { return; }
                if (clientSelections.Length == 0) { return; }

                TradeGuideSignalRecord tgsRec = FindLatestSignal(msgType, exch, scripCode, currentRate, out MSortedCode);

                if (tgsRec.Code <= 0) { return; }
                if (MSortedCode % 2 == 0) { return; }

                // With no rate given, PeakPrice is used, so the price test below always passes.
                currPrice = currentRate < 0 ? tgsRec.PeakPrice : currentRate;

                // A buy goes on only at or above PeakPrice, a sell only at or below it. For
                // example, a buy with PeakPrice 120 goes on at 121 and stops at 119.
                if ((tgsRec.Action == 'B' && currPrice < tgsRec.PeakPrice)
                    || (tgsRec.Action == 'S' && currPrice > tgsRec.PeakPrice)) { return; }

                isSB = currentRate < 0 ? false : true;

                // Profit and stop-loss percentages are measured from SignalRate, and their
                // risk-reward figure feeds the exit check.
                profitPer = CalProfitPer(currPrice, tgsRec.SignalRate, tgsRec.Action);
                slPer = CalSLPercent(tgsRec.EntryStopLoss, tgsRec.SignalRate, tgsRec.Action);
                rr = CalRiskReward(profitPer, slPer);

                // CheckExitTrigger fills updatedGrids through ref; a true result marks the target
                // hit in this type's signal list.
                if (CheckExitTrigger(exch, scripCode, msgType, rr, profitPer, tgsRec.SignalTime, ref updatedGrids))
                {
                    var entRec = SelectSignalList(msgType);
                    signalHelper.UpdateTargetHitStatus(msgType, tgsRec, ref entRec);
                }

                // Applied as in the entry path, but the final false marks this as a target update.
                if (updatedGrids.Count > 0)
                {
                    tgsRec.Reserved1 = 0;
                    tgsRec.Reserved2 = msgType;
                    ApplyTradeGuideSignal(updatedGrids, tgsRec, isSB, currPrice, false);
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
    }
}
