/*
 * Decides whether a trading signal for a scrip passes the stock-selection filters set for its
 * strategy, and lets the user edit and save stock selections per client. IsSignalAllowed and
 * HasStockSelection turn scrip codes from exchanges other than 'N' into the underlying token
 * before looking them up in the stockSelections dictionary, using a key built by signalHelper.
 * OnSaveSelectionClick copies the signalGrid rows into the shared clientSelections array. It
 * updates entries that match, appends new ones and drops ones that were zeroed out. It then
 * rebuilds the summary grid with RefreshSignalGrid2 and passes the result on to the planner, the
 * file and the server. The isLocked flag and broadCastConverter.SaveSelectionReqInProcess turn
 * away a save action that overlaps one already running, while the other handlers toggle the window
 * state, save grid layouts and detach hub events on close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WeifenLuo.WinFormsUI.Docking;
using System.Xml.Serialization;


using Newtonsoft.Json;
using RestSharp;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Returns whether a signal may pass for this scrip and strategy. A signalType of 'B' sets
        /// IsBuy and 'S' sets IsSell. AutoLogin or SkipStockSelection lets every signal through,
        /// and a scrip with no stock-selection entry is always rejected. Otherwise the lower-case
        /// flags (the lists enabled for the strategy) are checked against the capitalised flags
        /// (the lists the scrip belongs to).
        /// </summary>
        bool IsSignalAllowed(char exch, int scripCode, int strategyType, char signalType)
        {
            if (broadCastConverter.AutoLogin)
                return true;

            if (broadCastConverter.SkipStockSelection) return true;

            TGSHelper.StockSelection Sel;

            // For exchanges other than 'N', the exchange's scrip code is swapped for its
            // underlying token so the key lookup uses that token. An 'N' code is used as given.
            if (exch != 'N')
            {
                Int32 exchPos = IntellectExtensions.GetExchPosOnCode(exch, scripCode);
                scripCode = broadCastConverter.ExchData[exchPos].GetULTokenForScCode(scripCode);
            }

            Sel = null;
            // The key is built from the exchange, the possibly translated scrip code and the
            // strategy type. A missing entry gives false whatever the pick settings are.
            if (!stockSelections.TryGetValue(signalHelper.GetStockSelectionKey(exch, scripCode, strategyType), out Sel))
            {
                return false;
            }

            byte BestBuy = Sel.BestBuy;
            byte BestSell = Sel.BestSell;
            byte TGS20 = Sel.TGS20;
            byte TC = Sel.TC;
            byte AMC = Sel.AMC;
            byte ATH = Sel.ATH;

            // The strategy type is mapped to an index into TGSPickRecord, and that record says
            // which selection lists are switched on for this strategy.
            Int32 pos = IntellectExtensions.GetStrategyPosOnType((Byte)strategyType);
            bool isBestBuy = broadCastConverter.TGSPickRecord[pos].IsBestBuy;
            bool isBestSell = broadCastConverter.TGSPickRecord[pos].IsBestSell;
            bool isTGS20 = broadCastConverter.TGSPickRecord[pos].IsTGS20;
            bool isTC = broadCastConverter.TGSPickRecord[pos].IsTC;
            bool isAMC = broadCastConverter.TGSPickRecord[pos].IsAMC;
            bool isTGSATH = broadCastConverter.TGSPickRecord[pos].IsATH;


            // A scrip counts as a member of a list whenever its byte is non-zero, so a BestBuy of
            // 2 acts the same as 1.
            bool IsBestBuy = BestBuy > 0;
            bool IsBestSell = BestSell > 0;
            bool IsTGS20 = TGS20 > 0;
            bool IsTC = TC > 0;
            bool IsAMC = AMC > 0;
            bool IsTGSATH = ATH > 0;

            bool IsBuy = signalType == 'B';
            bool IsSell = signalType == 'S';

            // The blocks below test combinations of enabled lists from largest to smallest, and
            // the first block whose flags all hold decides the result, so their order matters.
            // Inside a block, a scrip in none of the named lists passes. Otherwise it passes if it
            // is in a named non-directional list, in Best Buy on a buy, or in Best Sell on a sell.
            // Example: all six lists enabled, scrip only in BestSell, signal 'B': the outer test
            // is true and every term of the return is false, so the signal is rejected.
            if (isBestBuy && isBestSell && isTGS20 && isTC && isAMC && isTGSATH)
            {
                if (IsBestBuy || IsBestSell || IsTGS20 || IsTC || IsAMC || IsTGSATH)
                {
                    return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTGS20 || IsTC || IsAMC || IsTGSATH);
                }
                return true;
            }

            // A block that leaves out a list also ignores the scrip's membership in it. Here a
            // scrip flagged only ATH counts as in none of the named lists and passes.
            if (isBestBuy && isBestSell && isTGS20 && isTC && isAMC)
            {

                if (IsBestBuy || IsBestSell || IsTGS20 || IsTC || IsAMC)
                {
                    return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTGS20 || IsTC || IsAMC);
                }
                return true;
            }

            if (isBestBuy && isBestSell && isTGS20 && isTC&& isTGSATH)
            {
                if (IsBestBuy || IsBestSell || IsTGS20 || IsTC || IsTGSATH)
                {
                    return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTGS20 || IsTC || IsTGSATH);
                }
                return true;
            }
            if (isBestBuy && isBestSell && isTGS20 && isAMC && isTGSATH)
            {
                if (IsBestBuy || IsBestSell || IsTGS20 || IsAMC || IsTGSATH)
                {
                    return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTGS20 || IsAMC || IsTGSATH);
                }
                return true;
            }
            if (isBestBuy && isBestSell && isTC && isAMC && isTGSATH)
            {
                if (IsBestBuy || IsBestSell || IsTC || IsAMC || IsTGSATH)
                {
                    return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTC || IsAMC || IsTGSATH);
                }
                return true;
            }

                // Every four-list and three-list block requires both Best Buy and Best Sell to be
                // enabled. A strategy that lacks either one falls through to the pair and
                // single-list checks further down, and those consider only the lists they name.
                if (isBestBuy && isBestSell && isTGS20 && isTC)
                {
                    if (IsBestBuy || IsBestSell || IsTGS20 || IsTC)
                    {
                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTGS20 || IsTC);
                    }
                    return true;
                }
                if (isBestBuy && isBestSell && isTGS20 && isAMC)
                {

                    if (IsBestBuy || IsBestSell || IsTGS20 || IsAMC)
                    {

                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTGS20 || IsAMC);
                    }
                    return true;
                }

                if (isBestBuy && isBestSell && isTGS20 && isTGSATH)
                {

                    if (IsBestBuy || IsBestSell || IsTGS20 || IsTGSATH)
                    {

                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTGS20 || IsTGSATH);
                    }
                    return true;
                }

                if (isBestBuy && isBestSell && isTC && isAMC)
                {
                    if (IsBestBuy || IsBestSell || IsTC || IsAMC)
                    {
                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTC || IsAMC);
                    }
                    return true;
                }

                if (isBestBuy && isBestSell && isTC && isTGSATH)
                {
                    if (IsBestBuy || IsBestSell || IsTC || IsTGSATH)
                    {
                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTC || IsTGSATH);
                    }
                    return true;
                }

                if (isBestBuy && isBestSell && isAMC && isTGSATH)
                {
                    if (IsBestBuy || IsBestSell || IsAMC || IsTGSATH)
                    {
                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsAMC || IsTGSATH);
                    }
                    return true;
                }

                if (isBestBuy && isBestSell && isTGS20)
                {
                    if (IsBestBuy || IsBestSell || IsTGS20)
                    {
                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTGS20);
                    }
                    return true;
                }
                if (isBestBuy && isBestSell && isTC)
                {
                    if (IsBestBuy || IsBestSell || IsTC)
                    {
                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTC);
                    }
                    return true;
                }
                if (isBestBuy && isBestSell && isAMC)
                {
                    if (IsBestBuy || IsBestSell || IsAMC)
                    {
                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsAMC);
                    }
                    return true;
                }
                if (isBestBuy && isBestSell && isTGSATH)
                {
                    if (IsBestBuy || IsBestSell || IsTGSATH)
                    {
                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell) || IsTGSATH);
                    }
                    return true;
                }
                // Unlike the other blocks, when only Best Buy and Best Sell are enabled, a scrip
                // in neither list is rejected (false) rather than passed.
                if (isBestBuy && isBestSell)
                {
                    if (IsBestBuy || IsBestSell)
                    {
                        return ((IsBestBuy && IsBuy) || (IsBestSell && IsSell));
                    }
                    return false;
                }
                // isBestSell is already true inside this block, so the inner test comes down to
                // IsBestSell || IsTGS20. A scrip in TGS20 passes every signal, a scrip only in
                // Best Sell passes only sells, and a scrip in neither passes.
                if (isBestSell && isTGS20)
                {
                    if (isBestSell && IsBestSell || IsTGS20)
                    {
                        return ((IsBestSell && IsSell) || IsTGS20);
                    }
                    return true;
                }
                if (isBestSell && isTC)
                {
                    if (isBestSell && IsBestSell || IsTC)
                    {
                        return ((IsBestSell && IsSell) || IsTC);
                    }
                    return true;
                }
                // isBestBuy is true inside this block, so the return comes down to IsBuy || IsTC
                // once the scrip is in Best Buy or TC. Example: scrip in Best Buy only, signal
                // 'S': the result is false.
                if (isBestBuy && isTC)
                {
                    if (isBestBuy && IsBestBuy || IsTC)
                    {
                        return ((isBestBuy && IsBuy) || IsTC);
                    }
                    return true;
                }
                if (isBestBuy && isTGS20)
                {
                    if (isBestBuy && IsBestBuy || IsTGS20)
                    {
                        return ((isBestBuy && IsBuy) || IsTGS20);
                    }
                    return true;
                }
                // With only Best Buy enabled, a scrip in that list passes only buy signals, and a
                // scrip outside it passes any signal. Example: BestBuy=1 with signal 'S' gives
                // false.
                if (isBestBuy)
                {
                    if (isBestBuy && IsBestBuy)
                    {
                        return IsBuy;
                    }
                    return true;
                }
                if (isBestSell)
                {
                    if (isBestSell && IsBestSell)
                    {
                        return IsSell;
                    }
                    return true;
                }
                // For each non-directional list on its own, both branches give true, so a strategy
                // that reaches these checks lets every signal through.
                if (isTGS20)
                {
                    if (IsTGS20)
                    {
                        return IsTGS20;
                    }
                    return true;
                }
                if (isTC)
                {
                    if (IsTC)
                    {
                        return IsTC;
                    }
                    return true;
                }
                if (isAMC)
                {
                    if (IsAMC)
                    {
                        return IsAMC;
                    }
                    return true;
                }
                if (isTGSATH)
                {
                    if (IsTGSATH)
                    {
                        return IsTGSATH;
                    }
                    return true;
                }
                // No list enabled for the strategy: every scrip that has a stock-selection entry
                // passes.
                return true;
        }

        /// <summary>
        /// Uses the same translation to the underlying token as IsSignalAllowed, but writes the
        /// translated code back through ref so the caller goes on with the token. The scrip is
        /// located in exchangeData before its code is replaced.
        /// </summary>
        bool HasStockSelection(Char exch, ref int scripCode, int strategyType) 
        {
            if (exch != 'N')
            {
                Int32 exchPos = IntellectExtensions.GetExchPosOnCode(exch, scripCode);
                exchangeData[exchPos].LocateScripByCode(scripCode);

                scripCode = broadCastConverter.ExchData[exchPos].GetULTokenForScCode(scripCode);
            }

            return stockSelections.ContainsKey(signalHelper.GetStockSelectionKey(exch, scripCode, strategyType));
        }

        /// <summary>
        /// Refuses with an information message while the strategy server is disconnected. Otherwise
        /// it saves the settings, recolours the refresh button with bearishColor and reports
        /// success.
        /// </summary>
        private void OnConfirmClick(object sender, EventArgs e)
        {
            if (!broadCastConverter.Connection.isStrategyServerConnected)
            {
                MessageBox.Show(".                      .       ", "Order Request Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SaveSettings();
            btnRefresh.ForeColor = bearishColor;
            MessageBox.Show("Position changed successfully!!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void OnMaximizeClick(object sender, EventArgs e)
        {
            ToggleMaximize();
        }

        /// <summary>
        /// Any state other than Maximized, Minimized included, goes to Maximized. Only Maximized
        /// returns to Normal.
        /// </summary>
        private void ToggleMaximize()
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        private void OnPerformanceReportClick(object sender, EventArgs e)
        {
            // Asks the hub to raise a performance-report message for TWS with an empty payload.
            broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.Performance_Report, "");
        }

        internal void CleanupThreads()
        {
            // Does nothing when no thread manager exists. Otherwise both Shutdown arguments are
            // passed as false.
            if (threadManager != null)
                threadManager.Shutdown(false, false);

        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {

            // Each view writes its layout to the path held in the field passed to it. If one of
            // these saves throws, the saves after it and the handler removals below are skipped.
            allSignalsView.SaveLayoutToXml(this.gridViewLayoutPath);
            gridSecond.SaveLayoutToXml(this.lastError);
            thirdSignalsView.SaveLayoutToXml(this.lastSymbol);
            alertView.SaveLayoutToXml(this.fourthGridLayoutPath);
            fifthSignalsView.SaveLayoutToXml(this.connectionState);
            // The hub outlives the window: a closed tracker takes no more of its replies and
            // ticks (the hub stops handing a reply on at the first handler that throws).
            broadCastConverter.SSDataOut -= ProcessReplies;
            broadCastConverter.SSDataOut -= ProcessTradeGuideReply;
            broadCastConverter.BMDataOut -= OnBroadcastDataOut;
        }

        /// <summary>
        /// Resolves the trader ID for the code typed in searchBox2. For client type 0 it takes the
        /// first ClientList entry, or currentClientCode when the list is empty. For a type above 0
        /// it takes the first entry accepted by IsSelectedKeyMatch. A negative type leaves the ID
        /// null.
        /// </summary>
        private void RefreshTraderId()
        {
            string TraderIdFromClient = null;
            currentClientCode2 = searchBox2.Text.Trim();
            if (broadCastConverter.TWSClientType == 0)
            {
                if (broadCastConverter.ClientList.Count < 1)
                    TraderIdFromClient = currentClientCode;
                else
                    TraderIdFromClient = broadCastConverter.ClientList[0].Item2.ToString().Trim();

            }
            else if (broadCastConverter.TWSClientType > 0)
            {
                TraderIdFromClient = broadCastConverter.ClientList.AsEnumerable().Where(IsSelectedKeyMatch).Select(connection => connection.Item2).FirstOrDefault();
            }

            // If no ID resolves and the typed code differs from currentClientCode, the box shows
            // "(Invalid ID)" and signalGrid is cleared. The helper's trader ID and the grid
            // refresh are then skipped.
            if (TraderIdFromClient == null)
            {
                if (currentClientCode2 != currentClientCode)
                {
                    clientCodeTextBox.Text = "(Invalid ID)";
                    signalGrid.Rows.Clear();
                    return;
                }
                else
                    TraderIdFromClient = currentClientCode;
            }
            // The text box shows the resolved ID, while signalHelper receives the typed code
            // (currentClientCode2).
            clientCodeTextBox.Text = TraderIdFromClient;
            signalHelper.SetTraderId(currentClientCode2);
            RefreshSignalGrid();
        }

        private void OnRequestSaveClick(object sender, EventArgs e)
        {
            if (isLocked)
            {
                MessageBox.Show("   .              ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (broadCastConverter.SaveSelectionReqInProcess)
            {
                MessageBox.Show("           .            .", "Save Request Pending", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The flag is set before the request goes out, so a second click is refused while this
            // request is pending. Nothing in this method clears the flag again.
            broadCastConverter.SaveSelectionReqInProcess = true;
            // The request carries an empty byte body and a request type taken from TCustomReqType.
            broadCastConverter.SendRequestToEODServer(Convert.ToByte(TCustomReqType.TGS_LoadStockSelection), new byte[0], "Save Request", 0);
        }

        private void OnSaveSelectionClick(object sender, EventArgs e)
        {
            if (isLocked)
            {
                MessageBox.Show("   .              ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (broadCastConverter.SaveSelectionReqInProcess)
            {
                MessageBox.Show("           .            .", "Save Request Pending", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            // A type-above-0 client whose typed code equals currentClientCode is refused with the
            // pending-request message.
            if ((currentClientCode2 == currentClientCode) && (broadCastConverter.TWSClientType > 0))
            {
                MessageBox.Show("           .            .", "Save Request Pending", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Array.Resize below puts a new array in clientSelections, so this reference keeps the
            // entries as they were before the save. The catch block puts them back on any failure.
            SaveTGSClientStockSelection[] selectionsBeforeSave = clientSelections;
            try
            {
                isLocked = true;
                List<int> limitRowsToRemove = new List<int>();
                string strScripCode;
                string strExch, strClientId, strCashType, strCashAmt, strExpiry, strExitMethod, strOrderWindow, strExecution, strSegment;
                Int32 nFutureLots;
                Double dCashAmt, dCashExitValue, dSlippage, dCustSLPcnt;

                // rowCount is the length before growing. New entries go from index rowCount
                // upward, and NoOfRowsToRemove counts how many have been appended so far.
                int rowCount = clientSelections.Count();
                int NoOfRowsToRemove = 0;
                rowGrid.Rows.Clear();
                Byte strategyType = (Byte)periodCombo.SelectedValue;
                // Grows the array by one slot per grid row so that every row could be appended.
                // The unused slots are trimmed off after the loop.
                Array.Resize<SaveTGSClientStockSelection>(ref clientSelections, signalGrid.Rows.Count + clientSelections.Length);

                bool isFoundClients = false;
                for (int i = 0; i < signalGrid.Rows.Count; i++)
                {
                    isFoundClients = false;
                    // Any cell holding a null, or a value Convert cannot parse, throws here and
                    // sends control to the catch block.
                    strClientId = signalGrid["TraderId", i].Value.ToString();
                    strExch = signalGrid["Exch", i].Value.ToString();
                    strCashType = signalGrid["CashType", i].Value.ToString();
                    strCashAmt = signalGrid["CashAmt", i].Value.ToString();
                    dCashAmt = Convert.ToDouble(signalGrid["CashAmt", i].Value);
                    strExpiry = signalGrid["Expiry", i].Value.ToString();
                    // A FutureLots cell that is not an integer becomes 0. An unparsable
                    // ExitMethodValue also becomes 0, because TryParse writes 0 on failure.
                    if (Int32.TryParse(signalGrid["FutureLots", i].Value.ToString(), out nFutureLots))
                        nFutureLots = Convert.ToInt32(signalGrid["FutureLots", i].Value);
                    else
                        nFutureLots = 0;
                    strExitMethod = signalGrid["ExitMethod", i].Value.ToString();
                    double.TryParse(signalGrid["ExitMethodValue", i].Value.ToString(), out dCashExitValue);
                    strOrderWindow = signalGrid["OrderWindow", i].Value.ToString();
                    strScripCode = Convert.ToInt32(signalGrid["ScripCode", i].Value).ToString();
                    strExecution = signalGrid["Execution", i].Value.ToString();
                    strSegment = signalGrid["Segment", i].Value.ToString();
                    dSlippage = Convert.ToDouble(signalGrid["Slippage", i].Value);
                    dCustSLPcnt = Convert.ToDouble(signalGrid["CustSLPcnt", i].Value);
                    // An existing entry matches on client code, strategy type, exchange and scrip
                    // code. Entries with ClientCodeLen 0 are skipped, and only the first match is
                    // updated before the break.
                    for (int j = 0; j < clientSelections.Length; j++)
                    {
                        if (clientSelections[j].ClientCodeLen == 0) continue;
                        if (strClientId != new string(clientSelections[j].ClientCode, 0, clientSelections[j].ClientCodeLen)) continue;
                        if (strategyType != clientSelections[j].StrategyType) continue;
                        if (strExch != clientSelections[j].Exch.ToString()) continue;
                        if (strScripCode != clientSelections[j].ScripCode.ToString()) continue;

                        // OrderWindow is the index of the first matching exclusionList entry (0 to
                        // 3), and any other text gives 4. An unknown CashType label gives IndexOf
                        // -1, which the byte cast turns into 255 in the default unchecked context.
                        // Expiry and ExitMethod map the first two names to 0 and 1, and anything
                        // else to 2.
                        clientSelections[j].OrderWindow = (Convert.ToByte((strOrderWindow == exclusionList[0] ? 0 : strOrderWindow == exclusionList[1] ? 1 : strOrderWindow == exclusionList[2] ? 2 : strOrderWindow == exclusionList[3] ? 3 : 4)));
                        clientSelections[j].CashType = (byte)cashTypeLabels.IndexOf(strCashType);
                        clientSelections[j].CashAmt = dCashAmt;
                        clientSelections[j].Expiry = Convert.ToByte(strExpiry == columnHeaders[0] ? 0 : strExpiry == columnHeaders[1] ? 1 : 2);
                        clientSelections[j].FutureLots = nFutureLots;
                        clientSelections[j].ExitMethod = Convert.ToByte(strExitMethod == columnNames[0] ? 0 : strExitMethod == columnNames[1] ? 1 : 2);
                        clientSelections[j].ExitMethodValue = dCashExitValue;
                        clientSelections[j].ExecutionType = GetOrderWindowIndex(strExecution);
                        clientSelections[j].CustSLPcnt = dCustSLPcnt;

                        isFoundClients = true;

                        // If new Scrip Subscription data is Zero then delete from Order Request Server and remove from local array
                        if (dCashAmt == 0 && nFutureLots == 0 && strExecution == executionTypeNames[0])
                        {
                            // Indexes are only collected here and removed after the loop, so the
                            // indexes that j walks stay valid while the loop runs.
                            limitRowsToRemove.Add(j);
                        }
                        break;
                    }

                    // Check if FNO and Cash is not Zero, Execution Only Intraday.
                    // If zero then don't subscribe on Order Request Server. because there will be no orders for these.
                    if ((dCashAmt != 0 && strExecution != executionTypeNames[0]) || (nFutureLots != 0 && strExecution != executionTypeNames[0]))
                    {

                        // If not found then only Add else Skip
                        if (!isFoundClients)
                        {

                            // Store values in Temp Array.
                            clientSelections[rowCount + NoOfRowsToRemove].Exch = Convert.ToChar(strExch);
                            clientSelections[rowCount + NoOfRowsToRemove].ScripCode = Convert.ToInt32(strScripCode);
                            // Client code and segment are padded to 20 characters, and their real
                            // lengths are kept in the Len fields that later reads use.
                            clientSelections[rowCount + NoOfRowsToRemove].ClientCode = strClientId.PadRight(20).ToCharArray();
                            clientSelections[rowCount + NoOfRowsToRemove].ClientCodeLen = Convert.ToByte(strClientId.Length);
                            clientSelections[rowCount + NoOfRowsToRemove].Segment = strSegment.PadRight(20).ToCharArray();
                            clientSelections[rowCount + NoOfRowsToRemove].SegmentLen = Convert.ToByte(strSegment.Length);
                            clientSelections[rowCount + NoOfRowsToRemove].StrategyType = strategyType;
                            clientSelections[rowCount + NoOfRowsToRemove].OrderWindow = Convert.ToByte((strOrderWindow == exclusionList[0] ? 0 : strOrderWindow == exclusionList[1] ? 1 : strOrderWindow == exclusionList[2] ? 2 : strOrderWindow == exclusionList[3] ? 3 : 4));
                            clientSelections[rowCount + NoOfRowsToRemove].CashType = (byte)cashTypeLabels.IndexOf(strCashType);
                            clientSelections[rowCount + NoOfRowsToRemove].CashAmt = dCashAmt;
                            clientSelections[rowCount + NoOfRowsToRemove].Expiry = Convert.ToByte(strExpiry == columnHeaders[0] ? 0 : strExpiry == columnHeaders[1] ? 1 : 2);
                            clientSelections[rowCount + NoOfRowsToRemove].FutureLots = nFutureLots;
                            clientSelections[rowCount + NoOfRowsToRemove].ExitMethod = Convert.ToByte(strExitMethod == columnNames[0] ? 0 : strExitMethod == columnNames[1] ? 1 : 2);
                            clientSelections[rowCount + NoOfRowsToRemove].ExitMethodValue = dCashExitValue;
                            clientSelections[rowCount + NoOfRowsToRemove].ExecutionType = GetOrderWindowIndex(strExecution);
                            // A newly added entry starts with no target, TargetHitFlag 'N' and
                            // zero hit times.
                            clientSelections[rowCount + NoOfRowsToRemove].Target = 0;
                            clientSelections[rowCount + NoOfRowsToRemove].TargetHitFlag = 'N';
                            clientSelections[rowCount + NoOfRowsToRemove].TargetSignalTime = 0;
                            clientSelections[rowCount + NoOfRowsToRemove].CustSLPcnt = dCustSLPcnt;
                            clientSelections[rowCount + NoOfRowsToRemove].CustSLHitTime = 0;
                            NoOfRowsToRemove++;
                        }
                    }
                }

                // Wrapup Temp Array
                Array.Resize<SaveTGSClientStockSelection>(ref clientSelections, rowCount + NoOfRowsToRemove);

                // Remove Elements from Client Selection Array which were added Emply Over the View Grid. Added to avoid Limitations;
                if (limitRowsToRemove.Count > 0)
                {
                    // Removing in descending order keeps the indexes still waiting valid. Example:
                    // with 2 and 5, removing 2 first would shift the old entry 5 to index 4.
                    limitRowsToRemove.Sort();
                    limitRowsToRemove.Reverse();

                    for (int i = 0; i < limitRowsToRemove.Count; i++)
                        RemoveFromArray(limitRowsToRemove[i]);
                }

                // Create Client Selection Grid
                RefreshSignalGrid2();

                // Save To Offline Cache.
                RefreshTradingPlanner();

                // Save To Server
                SaveTGSFile();
                SaveTPToServer(null, 0);
                RefreshSignalGrid();


                // isLocked is cleared here, in the catch block and in finally, so the form unlocks
                // whether or not the save succeeds.
                isLocked = false;
            }
            catch (Exception ex)
            {
                // Only clientSelections is restored. Grids already cleared or rebuilt, and
                // anything already written or sent before the failure, are left as they are.
                IntellectExtensions.Log(ex);
                clientSelections = selectionsBeforeSave;
                isLocked = false;
                MessageBox.Show("Selection could not be saved. Please check the values entered.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                isLocked = false;
            }
        }

        //Helper method for RemoveFromArray
        internal void RemoveFromArray(int itemToRemove)
        {
            List<SaveTGSClientStockSelection> listClientStockSelectionData = new List<SaveTGSClientStockSelection>(clientSelections);
            listClientStockSelectionData.RemoveAt(itemToRemove);
            clientSelections = listClientStockSelectionData.ToArray();
        }
        /// <summary>
        /// Types 63, 66 and 67 need HasSBCertificate. Types 64 and 65 accept either
        /// HasSBCertificate or HasCCCertificate. Any other type is reported as not enabled.
        /// </summary>
        private bool IsStrategyEnabled(byte BSTType)
        {
            bool IsAdded = false;
            switch (BSTType)
            {
                case 63:
                    if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                        IsAdded = true;
                    else
                        break;
                    break;
                case 64:
                    if (broadCastConverter.SubscriptionStatus.HasSBCertificate || broadCastConverter.SubscriptionStatus.HasCCCertificate)
                        IsAdded = true;
                    else
                        break;
                    break;
                case 65:
                    if (broadCastConverter.SubscriptionStatus.HasSBCertificate || broadCastConverter.SubscriptionStatus.HasCCCertificate)
                        IsAdded = true;
                    else
                        break;
                    break;
                case 66:
                    if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                        IsAdded = true;
                    else
                        break;
                    break;
                case 67:
                    if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                        IsAdded = true;
                    else
                        break;
                    break;
                default:
                    IsAdded = false;
                    break;
            }
            return IsAdded;
        }
        /// <summary>
        /// Rebuilds rowGrid with one row per client code and strategy type among the entries that
        /// pass HasStockSelection. Cash amounts are summed by CashType 0 and 1, and FutureLots by
        /// segment text compared with the SegmentType names. Example: two entries for the same
        /// client and strategy with CashType 0 and amounts 1000 and 500 give "1500".
        /// </summary>
        private void RefreshSignalGrid2()
        {
            try
            {
                rowGrid.Rows.Clear();
                var groupStrategies = clientSelections.Where(HasStockSelection)
                            .GroupBy(s => new { Clicode = new string(s.ClientCode, 0, s.ClientCodeLen), s.StrategyType })
                            .Select(group => new
                            {
                                Clicode = group.Key.Clicode,
                                Strattype = group.Key.StrategyType,
                                CashBuyOnly = group.Where(Trd => Trd.CashType == 0).Sum(y => y.CashAmt).ToString(),
                                CashandFuture = group.Where(Trd => Trd.CashType == 1).Sum(y => y.CashAmt).ToString(),
                                Indices = group.Where(Trd => Trd.Segment != null && Trd.Segment.Length > 0 && new string(Trd.Segment, 0, Trd.SegmentLen) == SegmentType.INDICES.ToString()).Sum(x => x.FutureLots).ToString(),
                                Currency = group.Where(Trd => Trd.Segment != null && Trd.Segment.Length > 0 && new string(Trd.Segment, 0, Trd.SegmentLen) == SegmentType.CURRENCY.ToString()).Sum(x => x.FutureLots).ToString(),
                                Commodity = group.Where(Trd => Trd.Segment != null && Trd.Segment.Length > 0 && new string(Trd.Segment, 0, Trd.SegmentLen) == SegmentType.COMMODITY.ToString()).Sum(x => x.FutureLots).ToString(),
                            });

                // The query is deferred and runs in this loop, so errors raised while grouping are
                // also caught below. Only strategies that pass IsStrategyEnabled get a row, and
                // each row ends with the same baseRate.
                foreach (var ClientGrp in groupStrategies)
                {
                    if (IsStrategyEnabled(ClientGrp.Strattype))
                    {
                        string strSName = IntellectExtensions.GetStrategyName(ClientGrp.Strattype);
                        rowGrid.Rows.Add(ClientGrp.Clicode, strSName, ClientGrp.CashBuyOnly,
                            ClientGrp.CashandFuture, ClientGrp.Indices, ClientGrp.Currency, ClientGrp.Commodity, baseRate);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed, so rowGrid may be left partly filled.
                IntellectExtensions.Log(ex);
            }
        }

    }
}
