/*
 * Builds order lines for a client's saved stock selection from a trade-guide signal, and manages
 * the grids and labels that show those signals. AddTradeSignalEntries can produce a cash leg and a
 * futures leg. Each leg built adds one line to the JSON list, and is also added to the CFF or CSF
 * list by execution type if the scrip traded today. GetSignalRate and IsHighConvictionSignal
 * support that path: one looks up a rate in broadCastConverter's signal arrays, and the other
 * checks the high-conviction text against a per-strategy collection. The remaining methods open
 * charts, apply fonts and swap grid data sources between activeSignals and the per-category lists,
 * with isSignalsLoaded recording which binding is in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using WeifenLuo.WinFormsUI.Docking;
using CommonTypes.EOD;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Builds entries for client selection k, and the callers own the three lists. The cash leg
        /// needs a 'B' signal or strategy type 65 or 67, plus a positive CashAmt or an open signal.
        /// The futures leg needs FutureLots above zero. Each leg that is built always adds a JSON
        /// line. It goes to CFF_Messages for execution type 1, or to CSF_Messages for type 2 only
        /// if the strategy name matches and IsHighConvictionSignal is true. Any other execution
        /// type adds only the JSON line. fromChart swaps the entry price for today's close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddTradeSignalEntries(int k, TGSSignalBase TGSSignalData, ref List<string> CFF_Messages, ref List<string> CSF_Messages, ref List<string> CFF_JSON_Messages, bool fromChart = false)
        {
            // OriEntryPrice feeds quantity sizing and entryPrice feeds the limit price. Both start
            // as the signal's entry and may be replaced below.
            float OriEntryPrice = TGSSignalData.EntryPrice;
            float entryPrice = OriEntryPrice;
            float SLPrice = TGSSignalData.StopLoss;
            string status = TGSSignalData.Status;
            string limitPriceFormat = StringResources.Strings.Get(6898);
            string separator = StringResources.Strings.Get(1280);
            int posTradeExch;
            int qtyTrade;
            int qtyTradeBO;

            SaveTGSClientStockSelection clientSaveStockData = clientSelections[k];

            string strCFF = "";

            string strClientCode = new string(clientSaveStockData.ClientCode, 0, (int)clientSaveStockData.ClientCodeLen);

            string strActionTrade = StringResources.Strings.Get(61524);
            char actionBSTrade = 'L';
            char signalBS = TGSSignalData.BSAction;
            // A status outside closedStatuses counts as open. For an open signal the outgoing side
            // is reversed, so a 'B' signal goes out as 'S' and any other value goes out as 'B'.
            bool isOpenSignal = !closedStatuses.Contains(status);
            if (isOpenSignal)
            {
                signalBS = (signalBS != 'B') ? 'B' : 'S';
            }

            char exchTrade = clientSaveStockData.Exch;
            int codeTrade = clientSaveStockData.ScripCode;

            // Exchange 'C' formats the limit price with a different format string than other
            // exchanges.
            if (exchTrade == 'C')
            {
                limitPriceFormat = StringResources.Strings.Get(8442);
            }

            if (TGSSignalData.BSAction == 'B' || clientSaveStockData.StrategyType == 65 || clientSaveStockData.StrategyType == 67)
            {
                // A closed signal with zero CashAmt skips the cash leg but still reaches the
                // futures leg below.
                if (clientSaveStockData.CashAmt > 0 || isOpenSignal)
                {
                    posTradeExch = exchTrade.GetExchPosOnCode(codeTrade);
                    int posTradeCode = exchangeData[posTradeExch].LocateScripByCode(codeTrade);

                    // A scrip that is not found gets no cash order; the futures leg below is
                    // still built.
                    if (posTradeCode >= 0)
                    {

                    ScripData_Record scripDataTrade = exchangeData[posTradeExch].ScripData[posTradeCode];
                    // From a chart, only entryPrice becomes today's close. For an open signal,
                    // OriEntryPrice also becomes the GetSignalRate result, which is 0 when no
                    // matching stored signal exists. Otherwise both keep the signal's own entry
                    // price.
                    if (fromChart)
                    {
                        entryPrice = scripDataTrade.Today.Close;
                    }
                    else if (isOpenSignal)
                    {
                        entryPrice = scripDataTrade.Today.Close;
                        OriEntryPrice = GetSignalRate(TGSSignalData);
                    }

                    // The limit price comes from RoundTargetPrice, given the exchange, the
                    // outgoing side, the chosen entry price and the scrip's tick size.
                    var LimitPrice = RoundTargetPrice(exchTrade, signalBS, entryPrice, scripDataTrade.TickSize);


                    // Sizing uses OriEntryPrice and the stop-loss percent from the signal's
                    // original side. An open signal is therefore sized on the stored rate, not on
                    // the current close.
                    qtyTrade = CalcOrderQuantity(k, OriEntryPrice, CalSLPercent(SLPrice, OriEntryPrice, TGSSignalData.BSAction));

                    // For the cash leg, the second quantity field repeats the first.
                    qtyTradeBO = qtyTrade;

                    string strScripName = new string(scripDataTrade.Name, 0, (int)scripDataTrade.NameLength);
                    // The order line holds the exchange enum name, side, action, scrip name, both
                    // quantities, 'L', the formatted limit price and the client code, then the
                    // scrip code after a resource separator.
                    strCFF = "" + ((TNewExchangesIntellect)posTradeExch) + separator + signalBS + separator + strActionTrade + separator + strScripName + separator + qtyTrade + separator + qtyTradeBO + separator + actionBSTrade + separator + LimitPrice.ToString(limitPriceFormat) + separator + strClientCode + StringResources.Strings.Get(80422) + codeTrade;
                    // The JSON line extends the order line with entry price, baseRate, the
                    // client's saved settings, a timestamp, status, the autosave flag, today's
                    // trades, the original entry and the stop loss. It is added even when no order
                    // line is sent.
                    CFF_JSON_Messages.Add(strCFF + separator + entryPrice + separator + baseRate + separator + clientSaveStockData.StrategyType + separator + clientSaveStockData.OrderWindow + separator + clientSaveStockData.CashType + separator + clientSaveStockData.Expiry + separator + clientSaveStockData.FutureLots + separator + clientSaveStockData.ExitMethod + separator + clientSaveStockData.ExecutionType + separator + DateTime.Now.ToString(StringResources.Strings.Get(2512)) + StringResources.Strings.Get(166208) + status + separator + autoSaveCheck.Checked + separator + scripDataTrade.Today.Trades + separator + OriEntryPrice + separator + SLPrice);

                    // Only a positive quantity on a scrip that has traded today reaches the order
                    // lists.
                    if (qtyTrade > 0 && scripDataTrade.Today.Trades > 0)
                    {

                        switch (clientSelections[k].ExecutionType)
                        {
                            case 1:
                                CFF_Messages.Add(strCFF);
                                break;
                            case 2:
                                // Execution type 2 sends only signals whose strategy name equals
                                // one resource string and that pass the high-conviction check.
                                if (TGSSignalData.ProductType.GetStrategyName() == StringResources.Strings.Get(46786) && IsHighConvictionSignal(TGSSignalData) == true)
                                {
                                    CSF_Messages.Add(strCFF);
                                }
                                break;
                        }
                    }
                    strCFF = "";
                    }
                }
            }
            // The futures leg does not depend on the cash condition above. It runs whenever the
            // client saved a positive lot count.
            if (clientSaveStockData.FutureLots > 0)
            {
                // Exchange 'N' always takes its futures from exchange slot 1. Other exchanges
                // resolve the slot from the scrip code.
                if (exchTrade == 'N')
                    posTradeExch = 1;
                else
                    posTradeExch = exchTrade.GetExchPosOnCode(codeTrade);

                ScripData_Record scripFuture = exchangeData[posTradeExch].GetFutureContracts(codeTrade, clientSaveStockData.Expiry);

                // If no future contract is found (code zero or less), the method ends and adds
                // nothing for the futures leg.
                if (scripFuture.Code <= 0)
                    return;

                // For 'C', the expiry index is offset by FindScripIndex and the contract is looked
                // up again. The first lookup here only served the code check above.
                if (exchTrade == 'C')
                {
                    int expiry = clientSaveStockData.Expiry + FindScripIndex(exchTrade.ToString(),
                        TGSSignalData.ScripCode, codeTrade);

                    scripFuture = exchangeData[posTradeExch].GetFutureContracts(codeTrade, expiry);
                }
                // From here on, codeTrade is the future contract's code, so both message lines
                // carry it instead of the underlying code.
                codeTrade = scripFuture.Code;

                var LimitPrice = RoundTargetPrice(exchTrade, signalBS, scripFuture.Today.Close, scripFuture.TickSize);

                qtyTradeBO = clientSelections[k].FutureLots;
                // For 'N', or any execution type other than 2, the quantity is lots times
                // MinimumLotQuantity (2 lots × 50 = 100). Otherwise it is the raw lot count, the
                // same as qtyTradeBO.
                qtyTrade = ((exchTrade == 'N' || (clientSelections[k].ExecutionType != 2)) ? (scripFuture.MinimumLotQuantity * clientSelections[k].FutureLots) : qtyTradeBO);

                string strScripName = new string(scripFuture.Desc, 0, (int)scripFuture.DescLength);
                strCFF = "" + ((TNewExchangesIntellect)posTradeExch) + separator + signalBS + separator + strActionTrade + separator + strScripName + separator + qtyTrade + separator + qtyTradeBO + separator + actionBSTrade + separator + LimitPrice.ToString(limitPriceFormat) + separator + strClientCode + StringResources.Strings.Get(80422) + codeTrade;
                // The futures JSON line differs from the cash one. It carries the contract close,
                // the contract code, the exchange followed by "0", then the close again and
                // today's trades.
                CFF_JSON_Messages.Add(strCFF + separator + scripFuture.Today.Close + separator + baseRate + separator + clientSaveStockData.StrategyType + separator + clientSaveStockData.OrderWindow + separator + clientSaveStockData.CashType + separator + clientSaveStockData.Expiry + separator + clientSaveStockData.FutureLots + separator + clientSaveStockData.ExitMethod + separator + clientSaveStockData.ExecutionType + separator + DateTime.Now.ToString(StringResources.Strings.Get(2512)) + StringResources.Strings.Get(166208) + status + separator + autoSaveCheck.Checked + separator + codeTrade + separator + exchTrade + "0" + separator + scripFuture.Today.Close + separator + scripFuture.Today.Trades);

                // Unlike the cash leg, only today's trades are checked here, not the quantity.
                if (scripFuture.Today.Trades > 0)
                {
                    switch (clientSelections[k].ExecutionType)
                    {
                        case 1:
                            CFF_Messages.Add(strCFF);
                            break;
                        case 2:
                            if (TGSSignalData.ProductType.GetStrategyName() == StringResources.Strings.Get(46786) && IsHighConvictionSignal(TGSSignalData) == true)
                            {
                                CSF_Messages.Add(strCFF);
                            }
                            break;
                    }
                }

                strCFF = "";
            }

        }
        /// <summary>
        /// Returns 0 when the strategy slot has no ScripsSignal array or nothing matches. It scans
        /// scrips matching the signal's exchange and code that have non-null SignalsData, and the
        /// first hit wins. A closed status returns the rate whose SignalEntryTime equals EntryTime.
        /// Otherwise it returns the rate of the entry just before the one whose SignalExitTime
        /// equals ExitTime, which needs an index above 0. AddTradeSignalEntries calls this only for
        /// open signals, so the exit-time branch applies there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float GetSignalRate(TGSSignalBase TGSSignalData)
        {
            int strategyPositionInGlobalArray = TGSSignalData.ProductType.GetStrategyPosOnType();
            if (broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal == null)
            {
                return 0f;
            }
            string signalStatus = TGSSignalData.Status;
            bool getSignalEntryRate = closedStatuses.Contains(signalStatus);
            for (int idxScripIndex = 0; idxScripIndex < broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal.Length; idxScripIndex = idxScripIndex + 1)
            {
                if ((((broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal[idxScripIndex].CurExch == TGSSignalData.Exch) && (broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal[idxScripIndex].CurCode == TGSSignalData.ScripCode)) && (broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal[idxScripIndex].SignalsData != null)))
                {
                    for (int idxIndex = 0; idxIndex < broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal[idxScripIndex].SignalsData.Length; idxIndex = idxIndex + 1)
                    {
                        if (getSignalEntryRate)
                        {
                            if (broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal[idxScripIndex].SignalsData[idxIndex].SignalEntryTime == TGSSignalData.EntryTime)
                            {
                                return broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal[idxScripIndex].SignalsData[idxIndex].SignalRate;
                            }
                        }
                        else if (broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal[idxScripIndex].SignalsData[idxIndex].SignalExitTime == TGSSignalData.ExitTime && idxIndex > 0 && broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal[idxScripIndex].SignalsData.Length >= (idxIndex - 1))
                        {
                            return broadCastConverter.SignalsData[strategyPositionInGlobalArray].ScripsSignal[idxScripIndex].SignalsData[idxIndex - 1].SignalRate;

                        }
                    }
                }
            }
            return 0f;
        }
        /// <summary>
        /// Builds a display string of the exchange number, scrip name, CMP and code, joined by
        /// resource separators. Codes 26000 to 26099 inclusive are replaced by the expiry-0 future
        /// contract code from exchange slot 1, and the exchange position is derived from that
        /// contract code. All other codes use the signal's own ExchPos and code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetScripName(TGSSignalBase TGSSignalData)
        {
            int posExch;
            int mnfCode = 0;
            if (TGSSignalData.ScripCode >= 26000 && TGSSignalData.ScripCode <= 26099)
            {
                mnfCode = exchangeData[1].GetFutureContracts(TGSSignalData.ScripCode, 0).Code;
                posExch = TGSSignalData.Exch.GetExchPosOnCode(mnfCode);
            }
            else
            {
                posExch = TGSSignalData.ExchPos;
                mnfCode = TGSSignalData.ScripCode;
            }


            string strScripName = exchangeData[posExch].GetScripNameByCode(mnfCode).ToString();

            // The exchange part is the GetHashCode value of the converted exchange from
            // ToMOExchange, not its name.
            string scrips_display_data = ((TNewExchangesIntellect)posExch).ToMOExchange().GetHashCode() + StringResources.Strings.Get(80422) + strScripName + StringResources.Strings.Get(104070) + TGSSignalData.CMP + StringResources.Strings.Get(104070) + mnfCode;

            return scrips_display_data;
        }
        /// <summary>
        /// Stores the lookup result in the shared filterText field as a side effect. An empty
        /// result returns false. Otherwise the strategy name picks one of four collections and
        /// filterText must be in it, and any other strategy name returns false.
        /// AddTradeSignalEntries calls this only for the strategy that checks blockedSymbols.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsHighConvictionSignal(TGSSignalBase AllSignals)
        {
            filterText = signalHelper.GetHighConvictionForSignal(
                AllSignals.Exch, AllSignals.ScripCode, AllSignals.ProductType, AllSignals.BSAction
            );

            if (filterText.Length <= 0)
                return false;

            string strategyName = AllSignals.ProductType.GetStrategyName();
            if (strategyName == StringResources.Strings.Get(46758))
            {
                if (watchList.Contains(filterText))
                    return true;
            }
            else if (strategyName == StringResources.Strings.Get(46772))
            {
                if (recentSymbols.Contains(filterText))
                    return true;
            }
            else if (strategyName == StringResources.Strings.Get(46786))
            {
                if (blockedSymbols.Contains(filterText))
                    return true;
            }
            else if (strategyName == StringResources.Strings.Get(46800))
            {
                if (tagNames.Contains(filterText))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Maps strategy bytes 63 to 67 to a target, stop-loss and PnL label triple. Any other
        /// value leaves all three null, so callers must handle null labels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPANLToPanel(byte selectedStrat, out Label targetlabel, out Label stoplosslabel, out Label Pnllabel)
        {
            targetlabel = null;
            stoplosslabel = null;
            Pnllabel = null;

            switch (selectedStrat)
            {
                case 63:

                    targetlabel = detailLabel;
                    stoplosslabel = valueLabel;
                    Pnllabel = unitLabel;

                    break;

                case 64:

                    targetlabel = versionLabel;
                    stoplosslabel = messageLabel;
                    Pnllabel = errorLabel;

                    break;

                case 65:

                    targetlabel = countdownLabel;
                    stoplosslabel = lblSuccessRateStopLossHit;
                    Pnllabel = noticeLabel;

                    break;

                case 66:

                    targetlabel = rangeLabel;
                    stoplosslabel = subtitleLabel;
                    Pnllabel = dateHintLabel;

                    break;

                case 67:

                    targetlabel = totalLabel;
                    stoplosslabel = subLabel;
                    Pnllabel = statsLabel;

                    break;

                default:
                    targetlabel = stoplosslabel = null;
                    Pnllabel = null;
                    break;
            }
        }

        /// <summary>
        /// Opens a chart for the focused row's scrip. Chart type 'C' first marks broadCastConverter
        /// as called from here and records the strategy. It then clears that strategy's stop-loss
        /// array for the scrip and sends request 69 carrying a record of exchange, code and
        /// strategy. Only after that does it open the chart. Any other chart type clears the flag
        /// and opens the chart directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void showColorFullOrNormalChart(GridView gv, char chartType)
        {
            int focsRow = (gv).FocusedRowHandle;
            TGSSignalBase rowData = (gv).GetRow(focsRow) as TGSSignalBase;
            byte strategyType = rowData.ProductType;
            char exch = rowData.Exch;
            int code = rowData.ScripCode;
            string scripName = rowData.ScripName;
            if (chartType == 'C')
            {
                broadCastConverter.CalledFrmTradeGuide = true;
                broadCastConverter.TradeGuideStratName = strategyType;
                broadCastConverter.SignalsData[strategyType.GetStrategyPosOnType()].ClearSLArray(exch, code);
                ColorfulChartsCompleteRecord csearch;
                csearch = default(ColorfulChartsCompleteRecord);
                csearch.Exch = Convert.ToChar(exch);
                csearch.Code = Convert.ToInt32(code);
                csearch.StrategyType = strategyType;
                broadCastConverter.SendRequestToEODServer(69, csearch.ToByteArray(), StringResources.Strings.Get(2556), 0);
                broadCastConverter.ShowChartFor(exch, code, scripName, '7', -1, DockState.Document);
            }
            else
            {
                broadCastConverter.CalledFrmTradeGuide = false;
                broadCastConverter.ShowChartFor(exch, code, scripName, '7', -1, DockState.Document);
            }
        }
        /// <summary>
        /// Applies the font to the five grid views and to the first button of each of the four
        /// repository button editors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyGridFont(Font font)
        {
            allSignalsView.ApplyFont(font);

            gridSecond.ApplyFont(font);

            gvPortfolio.ApplyFont(font);

            alertView.ApplyFont(font);

            fifthSignalsView.ApplyFont(font);

            this.repositoryButtonOpen.Buttons[0].Appearance.Font = font;
            this.repositoryButtonClose.Buttons[0].Appearance.Font = font;
            this.repositoryButtonDelete.Buttons[0].Appearance.Font = font;
            this.repositoryButtonEdit.Buttons[0].Appearance.Font = font;
        }
        /// <summary>
        /// Points all five grids at the single activeSignals list and sets isSignalsLoaded true.
        /// RebindGridsAndRemoveColumns undoes this binding and clears the flag. historyGrid is not
        /// changed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindGridSources()
        {
            dataGrid.DataSource = activeSignals;
            positionGrid.DataSource = activeSignals;
            orderGrid.DataSource = activeSignals;
            alertGrid.DataSource = activeSignals;
            tradeGrid.DataSource = activeSignals;

            isSignalsLoaded = true;
        }
        /// <summary>
        /// Recomputes HighConviction on every signal in each category list. HasSBCertificate
        /// chooses between fourthSignals and queuedSignals, the same test that
        /// RebindGridsAndRemoveColumns uses for alertGrid, so the refreshed list matches the bound
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHighConvictionFlags()
        {

            foreach (TGSSignalBase AllSignals in allSignals)
            {
                AllSignals.HighConviction = signalHelper.GetHighConvictionForSignal(
                    AllSignals.Exch, AllSignals.ScripCode, AllSignals.ProductType, AllSignals.BSAction
                );
            }

            foreach (TGSSignalBase AllSignals in closedSignals)
            {
                AllSignals.HighConviction = signalHelper.GetHighConvictionForSignal(
                    AllSignals.Exch, AllSignals.ScripCode, AllSignals.ProductType, AllSignals.BSAction
                );
            }

            foreach (TGSSignalBase AllSignals in alertSignals)
            {
                AllSignals.HighConviction = signalHelper.GetHighConvictionForSignal(
                    AllSignals.Exch, AllSignals.ScripCode, AllSignals.ProductType, AllSignals.BSAction
                );
            }
            if (broadCastConverter.SubscriptionStatus.HasSBCertificate == true)
            {
                foreach (TGSSignalBase AllSignals in fourthSignals)
                {
                    AllSignals.HighConviction = signalHelper.GetHighConvictionForSignal(
                        AllSignals.Exch, AllSignals.ScripCode, AllSignals.ProductType, AllSignals.BSAction
                    );
                }
            }
            else
            {
                foreach (TGSSignalBase AllSignals in queuedSignals)
                {
                    AllSignals.HighConviction = signalHelper.GetHighConvictionForSignal(
                        AllSignals.Exch, AllSignals.ScripCode, AllSignals.ProductType, AllSignals.BSAction
                    );
                }
            }

            foreach (TGSSignalBase AllSignals in fifthSignals)
            {
                AllSignals.HighConviction = signalHelper.GetHighConvictionForSignal(
                    AllSignals.Exch, AllSignals.ScripCode, AllSignals.ProductType, AllSignals.BSAction
                );
            }
        }
        /// <summary>
        /// Binds each grid to its own category list and sets isSignalsLoaded false. It then removes
        /// the named columns from all five views. A name a view lacks is skipped, so calling this
        /// again removes nothing more.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RebindGridsAndRemoveColumns()
        {
            string[] columnNames = { StringResources.Strings.Get(40610), StringResources.Strings.Get(160530), StringResources.Strings.Get(160560), StringResources.Strings.Get(160590), StringResources.Strings.Get(99450), StringResources.Strings.Get(62728), StringResources.Strings.Get(40824), StringResources.Strings.Get(40858), StringResources.Strings.Get(160686), StringResources.Strings.Get(160716) };

            dataGrid.DataSource = allSignals;
            positionGrid.DataSource = closedSignals;
            orderGrid.DataSource = alertSignals;

            // alertGrid shows fourthSignals when the subscription has the certificate, and
            // queuedSignals otherwise.
            if (broadCastConverter.SubscriptionStatus.HasSBCertificate == true)
            {
                alertGrid.DataSource = fourthSignals;
            }
            else
            {
                alertGrid.DataSource = queuedSignals;
            }

            tradeGrid.DataSource = fifthSignals;
            historyGrid.DataSource = archivedSignals;

            isSignalsLoaded = false;

            foreach (string columnName in columnNames)
            {
                GridColumn column = allSignalsView.Columns[columnName];
                // The column collection's indexer gives null for an unknown name, and this check
                // skips such names.
                if (column != null) 
                {
                    allSignalsView.Columns.Remove(column);
                }
                column = gridSecond.Columns[columnName];
                if (column != null)
                {
                    gridSecond.Columns.Remove(column);
                }

                column = gvPortfolio.Columns[columnName];
                if (column != null)
                {
                    gvPortfolio.Columns.Remove(column);
                }

                column = alertView.Columns[columnName];
                if (column != null)
                {
                    alertView.Columns.Remove(column);
                }

                column = fifthSignalsView.Columns[columnName];
                if (column != null)
                {
                    fifthSignalsView.Columns.Remove(column);
                }
            }
        }
    }
}
