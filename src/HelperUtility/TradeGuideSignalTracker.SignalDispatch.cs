/*
 * Routes trade-guide signals to order messages, and derives leg rates for a two-leg position,
 * inside a docked grid window. A grid button press or another caller hands a TGSSignalBase to
 * SendSignalMessages, which asks FindEligibleSelections for matching client selections. That
 * filter uses GetSignalEntryTime for its timing checks and ResolveOrderAction for the action
 * string. Matching selections become bulk buy and sell messages raised through broadCastConverter
 * and logged to a daily text file, while a manual press with no saved selection at all falls back
 * to a single BUY or SELL message. The filters share the clientSelections array and the
 * closedStatuses set, and LTPCalculation separately stores signed rates and target and stop-loss
 * bands in instance fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using System.Drawing.Design;
using System.Messaging;
using System.IO;
using RestSharp;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Windows.Forms.DataVisualization.Charting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RestSharp.Extensions;
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;
using System.Management;
using System.ServiceModel;
using System.Linq;
using static System.ServiceModel.Description.MetadataExchangeClient;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using DevExpress.Utils;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        #region Order performanceSP
        #region LTP Calculation
        /// <summary>
        /// Reads the last tick rate of two legs, scripCode[0] and scripCode[1], so the array needs
        /// at least two entries. Rates are signed by direction: a "B" leg is stored negative and an
        /// "S" leg positive, so rateSum nets the two legs.
        /// </summary>
        internal void LTPCalculation(char Exch, int[] scripCode, float TargetPer, float SLPer, string Direction1, string Direction2)
        {
            // The loop makes a single pass with i = 0; each break only ends that pass after both
            // rates are stored.
            for (int i = 0; i < 1; i++)
            {
                broadCastConverter.SendScripCodeToIQSIfSelective(Exch, scripCode[i], true);
                broadCastConverter.SendScripCodeToIQSIfSelective(Exch, scripCode[i + 1], true);

                // Each leg resolves its own exchange slot from its code, so the two legs may sit
                // in different ExchData entries; a negative scrip position is treated as not
                // found.
                int exchPos = Exch.GetExchPosOnCode(scripCode[i]);
                int scripPos = broadCastConverter.ExchData[exchPos].LocateScripByCode(scripCode[i]);

                int exchPos1 = Exch.GetExchPosOnCode(scripCode[i + 1]);
                int scripPos1 = broadCastConverter.ExchData[exchPos1].LocateScripByCode(scripCode[i + 1]);


                // The four branches cover every B/S pairing when both legs are found; any other
                // direction text, or a missing leg, falls to the else branch.
                if (Direction1 == "B" && scripPos > -1 && Direction2 == "S" && scripPos1 > -1)
                {
                    lastRates[i] = -broadCastConverter.ExchData[exchPos].ScripData[scripPos].LastTickRate;
                    lastRates[i + 1] = broadCastConverter.ExchData[exchPos1].ScripData[scripPos1].LastTickRate;
                    break;
                }
                else if (Direction1 == "B" && scripPos > -1 && Direction2 == "B" && scripPos1 > -1)
                {
                    lastRates[i] = -broadCastConverter.ExchData[exchPos].ScripData[scripPos].LastTickRate;
                    lastRates[i + 1] = -broadCastConverter.ExchData[exchPos1].ScripData[scripPos1].LastTickRate;
                    break;
                }
                else if (Direction1 == "S" && scripPos > -1 && Direction2 == "B" && scripPos1 > -1)
                {
                    lastRates[i] = broadCastConverter.ExchData[exchPos].ScripData[scripPos].LastTickRate;
                    lastRates[i + 1] = -broadCastConverter.ExchData[exchPos1].ScripData[scripPos1].LastTickRate;
                    break;
                }
                else if (Direction1 == "S" && scripPos > -1 && Direction2 == "S" && scripPos1 > -1)
                {
                    lastRates[i] = broadCastConverter.ExchData[exchPos].ScripData[scripPos].LastTickRate;
                    lastRates[i + 1] = broadCastConverter.ExchData[exchPos1].ScripData[scripPos1].LastTickRate;
                    break;
                }
                else
                {
                    // Only the first leg is zeroed when it is missing; lastRates[1] keeps whatever
                    // value it held before this call, and a found first leg with a missing second
                    // leg leaves both entries unchanged.
                    if (scripPos < 0)
                    {
                        lastRates[i] = 0;
                    }
                }
            }
            // Target moves leg 0 by +TargetPer percent and leg 1 by -TargetPer percent, and stop
            // loss moves them the opposite way. Example: lastRates = {-100, 120}, TargetPer 10,
            // SLPer 5 give ratioLeft -110, ratioTop 108, ratioRight -95, ratioBottom 126, rateSum
            // 20, minPanelSize -2 and maxPanelSize 31.
            ratioLeft = lastRates[0] + ((lastRates[0] * TargetPer) / 100);
            ratioTop = lastRates[1] - ((lastRates[1] * TargetPer) / 100);
            ratioRight = lastRates[0] - ((lastRates[0] * SLPer) / 100);
            ratioBottom = lastRates[1] + ((lastRates[1] * SLPer) / 100);
            rateSum = lastRates[0] + lastRates[1];
            minPanelSize = ratioLeft + ratioTop;
            maxPanelSize = ratioRight + ratioBottom;

        }
        #endregion
        #endregion
        #region Extend SR logic
        /// <summary>
        /// Get Sorted Scrips
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="fparameter"></param>
        /// <param name="cpType"></param>
        /// <returns></returns>
        private ScripData_Record[] GetSortedScrips(string symbol, float fparameter, int cpType)
        {
            // Keeps scrips of exchangeData[1] with the given symbol and CPType whose strike is at
            // or above fparameter and whose expiry falls on the same day as the first record of
            // that array; comparing ddMMMyy text ignores time of day. The second OrderBy becomes
            // the primary key, but the filter already fixes CPType and LINQ ordering is stable, so
            // the result stays in ascending strike order. ToArray runs the query inside the try,
            // so any exception is logged and null returned; callers must handle null.
            try
            {
                return exchangeData[1].ScripData.AsEnumerable().Where(r => r.Symbol == symbol
                                        && r.CPType == cpType
                                        && r.Expiry.ToString("ddMMMyy") == exchangeData[1].ScripData[0].Expiry.ToString("ddMMMyy")
                                        && r.strikerate >= fparameter).OrderBy(r => r.strikerate).OrderBy(r => r.CPType).ToArray();

            }
            catch (Exception oException)
            {
                oException.Log();
                return null;
            }
        }
        /// <summary>
        /// Returns the focused row cast to TGSSignalBase, or null when that row is not of that
        /// type.
        /// </summary>
        public TGSSignalBase GetTGSBaseSignalDataForOSB(GridView gv)
        {
            TGSSignalBase rowApp = null;
            int rowHandle = gv.FocusedRowHandle;
            rowApp = gv.GetRow(rowHandle) as TGSSignalBase;
            return rowApp;
        }
        /// <summary>
        /// ButtonClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Handles presses from in-place ButtonEdit editors hosted directly in a GridControl,
            // acting only on a data row (non-negative handle) in the first visible column.
            if (sender is ButtonEdit)
            {
                ButtonEdit be = sender as ButtonEdit;
                if (be.Parent is GridControl)
                {
                    GridView objGridNameStoploss = (GridView)(be.Parent as GridControl).MainView;
                    if (objGridNameStoploss.FocusedRowHandle < 0) return;
                    if (objGridNameStoploss.FocusedColumn.VisibleIndex != 0) return;
                    TGSSignalBase rowExecute = objGridNameStoploss.GetRow(objGridNameStoploss.FocusedRowHandle) as TGSSignalBase;
                    int prodType = rowExecute.ProductType;
                    // The press counts as a manual execution and as a stop-loss-hit order, so
                    // FindEligibleSelections skips both its TargetSignalTime and CustSLHitTime
                    // checks, and the manual fallback message becomes possible.
                    SendSignalMessages(rowExecute, true, true);
                }
            }

        }
        /// <summary>
        /// Adds a read-only, sortable unbound column whose field name is the caption with spaces
        /// removed and upper-cased, e.g. "Net Qty" becomes "NETQTY". Exceptions are logged and
        /// swallowed.
        /// </summary>
        private void AddUnboundColumn(GridView gv, string colCaption, string colExpression, UnboundColumnType unboundType)
        {
            try
            {
                GridColumn gc = new GridColumn();
                gc.FieldName = colCaption.Replace(" ", "").Trim().ToUpper();
                gc.Caption = colCaption;
                gc.OptionsColumn.AllowEdit = false;
                gc.UnboundType = unboundType;
                gc.DisplayFormat.FormatType = FormatType.None;
                gc.OptionsColumn.AllowSort = DefaultBoolean.True;
                gc.Width = 200;
                if (!string.IsNullOrEmpty(colExpression))
                {
                    gc.UnboundExpression = colExpression;
                }
                // The field-name check makes repeat calls harmless: a caption that maps to an
                // existing field name adds nothing.
                if (gv.Columns.ColumnByFieldName(gc.FieldName) == null)
                {
                    gc.ShowUnboundExpressionMenu = true;
                    gv.Columns.Add(gc);
                    // Setting VisibleIndex to the column count after Add places the new column
                    // after all others.
                    gc.VisibleIndex = gv.Columns.Count;
                }
            }
            catch (Exception oException)
            {
                oException.Log();
            }
        }

        /// <summary>
        /// Lists indexes of clientSelections that match the signal's strategy, exchange and scrip
        /// regardless of client, timing or order window; SendSignalMessages treats an empty result
        /// as the cue for a manual press to send a direct message.
        /// </summary>
        private List<int> GetTradeGuideClientFromSaveOrder(TGSSignalBase signal)
        {
            List<int> idxList = new List<int>();
            int stratID = signal.ProductType;
            int scripCode;
            for (int idx = 0; idx < clientSelections.Length; idx++)
            {
                // Only ExecutionType 0 is skipped here, whereas FindEligibleSelections also skips
                // negative values.
                if (clientSelections[idx].ExecutionType == 0)
                    continue;
                if (clientSelections[idx].StrategyType == stratID)
                {
                    if (clientSelections[idx].Exch == signal.Exch)
                    {
                        // On exchange 'N' the signal's own ScripCode is compared; on any other
                        // exchange the underlying token ULToken is used.
                        if (signal.Exch == 'N')
                        {
                            scripCode = signal.ScripCode;
                            _ = signal.ExchPos;
                        }
                        else
                        {
                            scripCode = signal.ULToken;
                        }
                        if (clientSelections[idx].ScripCode == scripCode)
                        {
                            idxList.Add(idx);
                        }
                    }
                }
            }
            return idxList;
        }
        /// <summary>
        /// Fire Order For TGS Signal
        /// </summary>
        /// <param name="signal"></param>
        /// <param name="manualExec"></param>
        /// <param name="slHitOrder"></param>
        private void SendSignalMessages(TGSSignalBase signal, bool manualExec = false, bool slHitOrder = false)
        {
            var listTGSClient = new List<int>();
            var outMsgListBuy = new List<string>();
            var outMsgListSell = new List<string>();
            var outMsgLog = new List<string>();

            // The eligible indexes decide the path: none leads to at most one direct message,
            // otherwise every selection contributes bulk entries.
            listTGSClient = FindEligibleSelections(signal, manualExec, slHitOrder);

            if (listTGSClient.Count <= 0)
            {
                // The fallback needs both a manual press and no saved selection for this strategy,
                // exchange and scrip; automatic signals with no eligible selection send nothing.
                if (manualExec && GetTradeGuideClientFromSaveOrder(signal).Count <= 0)
                {
                    string signKey;
                    string rowBS = ResolveOrderAction(signal, out signKey);
                    // ResolveOrderAction yields plain "B" or "S" only for closed statuses, so the
                    // plain-letter tests match closed signals, while open signals reach a message
                    // only if their action string equals TGSSigStatus.MB or MS.
                    if(rowBS.Equals("B") || rowBS.Equals(TGSSigStatus.MB))
                        broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BUY, GetMessageOutQueueString(signal));
                    else if(rowBS.Equals("S") || rowBS.Equals(TGSSigStatus.MS))
                        broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.SELL, GetMessageOutQueueString(signal));
                }
                return;
            }

            // AddTradeSignalEntries appends to the shared lists for each selection, so one signal
            // yields at most one bulk buy message and one bulk sell message.
            for (int idx = 0; idx < listTGSClient.Count; idx++)
            {
                AddTradeSignalEntries(listTGSClient[idx], signal, ref outMsgListBuy, ref outMsgListSell, ref outMsgLog, manualExec);
            }
            // Buy entries are raised before sell entries, each batch only when non-empty.
            if (outMsgListBuy.Count > 0)
                broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BulkBuySell, outMsgListBuy);
            if (outMsgListSell.Count > 0)
                broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BulkBuySell, outMsgListSell);
            if (outMsgLog.Count > 0)
            {
                // Log lines go to a per-day file named TGS_OrderLog_ plus the date as dd-MM-yy;
                // the path is concatenated directly, so GetOrderLogPath must end with a separator.
                // AppendAllLines creates the file when absent.
                File.AppendAllLines(GetOrderLogPath() + "TGS_OrderLog_" + DateTime.Today.ToString("dd-MM-yy") + ".txt", outMsgLog);
            }


        }

        /// <summary>
        /// Find Eligible Selections
        /// </summary>
        /// <param name="signal"></param>
        /// <param name="manualExec"></param>
        /// <param name="slHitOrder"></param>
        /// <returns></returns>
        private List<int> FindEligibleSelections(TGSSignalBase signal, bool manualExec = false, bool slHitOrder = false)
        {
            // Keeps clientSelections indexes that pass, in order, a client filter, an active
            // execution type, a strategy match, timing checks, a lot check, an order-window check
            // and an exchange and scrip match.
            var listTGSClient = new List<int>();
            int stratID = signal.ProductType;
            for (int idx = 0; idx < clientSelections.Length; idx++)
            {
                // A selection passes the client filter when the converter targets all clients,
                // when it belongs to currentClientCode, or when ClientList is empty.
                if (broadCastConverter.TWSClientType == (int)TWSClientType.AllClients || clientSelections[idx].ClientKey == currentClientCode || broadCastConverter.ClientList.Count <= 0)
                {
                    if (clientSelections[idx].ExecutionType <= 0)
                        continue;

                    if (clientSelections[idx].StrategyType == stratID)
                    {
                        // Entry time is looked up per selection; a result of 0 (no match found)
                        // makes any TargetSignalTime or CustSLHitTime of 0 or more cause a skip
                        // when the matching flag is false.
                        int SignalDateTime = GetSignalEntryTime(signal);
                        // Automatic runs skip a selection whose TargetSignalTime is at or after
                        // the entry time, e.g. entry 930 skips a TargetSignalTime of 930 but
                        // passes 929; manual runs ignore this.
                        if (!manualExec && clientSelections[idx].TargetSignalTime >= SignalDateTime)
                            continue;

                        // The same rule applies to CustSLHitTime and is lifted only for
                        // stop-loss-hit orders.
                        if (!slHitOrder && clientSelections[idx].CustSLHitTime >= SignalDateTime)
                            continue;

                        //Buy should be allowed based on allowed Quantity
                        if (stratID != (int)ActiveStrategyID.EXPIRY_SELL && stratID != (int)ActiveStrategyID.EXPIRY_SELL_MINIFUT
                            && signal.BSAction != 'B' && clientSelections[idx].FutureLots <= 0)
                            continue;

                        //Allow New & Existing orders
                        if (stratID == (int)ActiveStrategyID.POSITIONAL_SELL || stratID == (int)ActiveStrategyID.POSITIONAL_SELL_MINIFUT
                            || signal.BSAction == 'B' || clientSelections[idx].FutureLots > 0)
                        {
                            // Reaching this point requires either a buy signal or positive
                            // FutureLots, whatever the strategy.
                            string signKey;
                            string rowBS = ResolveOrderAction(signal, out signKey);
                            // With any window other than Both: BuySignal skips BuyWindow and
                            // Custom selections, MB skips BuyWindow and MIXWindow, SellSignal
                            // skips SellWindow, MS skips MIXWindow, and any other action string
                            // passes unchecked.
                            if (clientSelections[idx].OrderWindow != (int)TGS_WindowType.Both)
                            {
                                if (rowBS.Equals(TGSSigStatus.BuySignal))
                                {
                                    if (clientSelections[idx].OrderWindow == (int)TGS_WindowType.BuyWindow || clientSelections[idx].OrderWindow == (int)TGS_WindowType.Custom)
                                        continue;
                                }
                                else if (rowBS.Equals(TGSSigStatus.MB))
                                {
                                    if (clientSelections[idx].OrderWindow == (int)TGS_WindowType.BuyWindow || clientSelections[idx].OrderWindow == (int)TGS_WindowType.MIXWindow)
                                        continue;
                                }
                                else if (rowBS.Equals(TGSSigStatus.SellSignal))
                                {
                                    if (clientSelections[idx].OrderWindow == (int)TGS_WindowType.SellWindow)
                                        continue;
                                }
                                else if (rowBS.Equals(TGSSigStatus.MS))
                                {
                                    if (clientSelections[idx].OrderWindow == (int)TGS_WindowType.MIXWindow)
                                        continue;
                                }
                            }

                            // Uses the same exchange and scrip rule as
                            // GetTradeGuideClientFromSaveOrder: ScripCode on 'N', ULToken
                            // elsewhere.
                            if (clientSelections[idx].Exch == signal.Exch)
                            {
                                int scripCode;
                                if (signal.Exch == 'N')
                                {
                                    scripCode = signal.ScripCode;
                                    _ = signal.ExchPos;
                                }
                                else
                                {
                                    scripCode = signal.ULToken;
                                }
                                if (clientSelections[idx].ScripCode == scripCode)
                                {
                                    listTGSClient.Add(idx);
                                }
                            }
                        }                            
                    }
                }
            }
            return listTGSClient;
        }

        /// <summary>
        /// Get GetSignalDateTime
        /// </summary>
        /// <param name="signal"></param>
        /// <returns></returns>
        private int GetSignalEntryTime(TGSSignalBase signal)
        {
            // Closed signals carry their own EntryTime; open ones are matched against the
            // converter's live signal store by exchange, scrip code and exit time.
            int SignalDateTime;
            string SignState = signal.Status;
            if (closedStatuses.Contains(SignState))
            {
                return signal.EntryTime;
            }

            // The strategy slot comes from ProductType; a null ScripsSignal array yields 0.
            int strategyIdx = signal.ProductType.GetStrategyPosOnType();
            if (broadCastConverter.SignalsData[strategyIdx].ScripsSignal == null)
                return 0;

            for (int idx = 0; idx < broadCastConverter.SignalsData[strategyIdx].ScripsSignal.Length; idx++)
            {
                if (broadCastConverter.SignalsData[strategyIdx].ScripsSignal[idx].CurExch == signal.Exch
                    && broadCastConverter.SignalsData[strategyIdx].ScripsSignal[idx].CurCode == signal.ScripCode)
                {
                    // The search stops at the first scrip with matching exchange and code when its
                    // SignalsData is null or empty, returning 0 without checking later scrips.
                    if (broadCastConverter.SignalsData[strategyIdx].ScripsSignal[idx].SignalsData == null)
                        return 0;

                    if (broadCastConverter.SignalsData[strategyIdx].ScripsSignal[idx].SignalsData.Length == 0)
                        return 0;

                    // Exit time serves as the key for a signal record: the first record with the
                    // same exit time supplies the entry time, and if none matches the outer loop
                    // moves on to later scrips.
                    for (int idxSigData = 0; idxSigData < broadCastConverter.SignalsData[strategyIdx].ScripsSignal[idx].SignalsData.Length; idxSigData++)
                    {
                        if (broadCastConverter.SignalsData[strategyIdx].ScripsSignal[idx].SignalsData[idxSigData].SignalExitTime == signal.ExitTime)
                        {
                            SignalDateTime = broadCastConverter.SignalsData[strategyIdx].ScripsSignal[idx].SignalsData[idxSigData].SignalEntryTime;
                            return SignalDateTime;
                        }
                    }
                }
            }
            // Zero means no match anywhere, yet callers compare it as an ordinary time.
            return 0;
        }

        /// <summary>
        /// Get Transaction Type
        /// </summary>
        /// <param name="signal"></param>
        /// <returns></returns>
        private string ResolveOrderAction(TGSSignalBase signal, out string signKey)
        {
            // signKey hands back the status unchanged.
            signKey = signal.Status;
            // Any BSAction other than 'B' counts as sell.
            string actionType = signal.BSAction != 'B' ? "S" : "B";
            // Statuses not in closedStatuses get "Show" appended, e.g. 'B' on an open signal gives
            // "BShow" and on a closed one "B".
            if(!closedStatuses.Contains(signKey))
                actionType += "Show";
            return actionType;
        }
        #endregion


    }
}
