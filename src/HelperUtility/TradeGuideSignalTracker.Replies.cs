/*
 * Handles the replies that the EOD server sends to the trade guide signal tracker form, switching
 * on the header's reply type to update signal grids, stock selections, the trading planner, chat
 * toasts and the feedback dialog. When replies come back in the order the code requests them,
 * reply 80 rebuilds the client's stock selections and requests 68. Reply 68 then groups its bulk
 * signal records by their Reserved2 byte and feeds each group back into ProcessReplies as a reply
 * of types 63 to 67, and requests 79 when no trading planner is loaded. Shared form fields tie
 * these steps together: isInitialized marks the bulk load so nested calls put off unlocking and
 * grid rebinding, isLocked gates the beep and the confirm button, and displayNames and
 * stockSelections filled by reply 80 are read back by reply 79. Signals of types 63 to 67 are also
 * appended as tilde-separated lines to the file named by tooltipText, whose header line is written
 * once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonTypes.EOD;
using DevExpress.XtraEditors;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.XtraGrid.Views.Grid;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        #region Function

        /// <summary>
        /// Returns dockIndex, which holds the latest signal time seen so far; reply 68 compares
        /// each incoming SignalTime against it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetLastSignalTime()
        {
            return dockIndex;
        }

        /// <summary>
        /// Stores value in dockIndex, except while dockIndex is zero or negative: then value is
        /// ignored and dockIndex becomes broadCastConverter.LastDataTime rounded down to a multiple
        /// of 180, for example LastDataTime 1000 gives 1000 - (1000 % 180) = 1000 - 100 = 900.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLastSignalTime(int value)
        {
            if (dockIndex <= 0)
            {
                dockIndex = (broadCastConverter.LastDataTime - (broadCastConverter.LastDataTime % 180));
                return;
            }
            dockIndex = value;
        }

        #region Other Function
        /// <summary>
        /// To collect the Data from EOD Server
        /// use to Update the respective values
        /// </summary>
        /// <param name="aReplyHeader">Provide Reply Header</param>
        /// <param name="aReplyArray">Provide Reply Array of Type AllReplyNewRecord</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessReplies(TEODReplyHeaderRecord aReplyHeader, AllReplyNewRecord[] aReplyArray)
        {
            // The suggestion object is created for every reply but is only filled and applied in
            // the reply 80 branch; it carries a back reference to this form.
            SearchSuggestions lSearchSuggestions = new SearchSuggestions();
            lSearchSuggestions.SearchTracker = this;

            // Writes the header row of the signal log once; when the file named by tooltipText
            // already exists, isExpanded stays false and the check simply repeats on the next
            // call. The twelve tilde-separated header fields match the order of the log lines
            // built for reply types 63 to 67.
            if (!isExpanded && !File.Exists(tooltipText))
            {
                File.AppendAllText(tooltipText, "Exch-Code~Action~SignalRate~SignalTime~PeakPrice~EntryStopLoss~Status~StopLoss~Reserved1~Reserved2~LogTime~ReplyType" + Environment.NewLine);
                isExpanded = true;
            }

            try
            {
                // Reply types not listed fall to the default branch and are ignored; an exception
                // escaping any branch is logged below and the loading overlay is hidden.
                switch (aReplyHeader.ReplyType)
                {
                    #region LoadHighConvictionSignal
                    // Types 63 to 67 share one handler; reply 68 also reaches it by calling
                    // ProcessReplies again with each group of its records.
                    case 63: //HighConvictionSignal
                    case 64: //HighConvictionMaster
                    case 65: //BNFHighConvictionExpireSignal
                    case 66: //EGOldSignalExpireSignal
                    case 67: //BNFOldSignalExpireSignal
                        {
                            // Log lines are gathered for the whole batch and written with one
                            // append after the loop, so if a record throws, the outer catch runs
                            // and none of this batch's lines are written.
                            List<string> lLogLines = new List<string>();
                            // ReplyCnt, not aReplyArray.Length, bounds the loop, so the array must
                            // hold at least ReplyCnt records.
                            for (int lCnt = 0; lCnt < aReplyHeader.ReplyCnt; lCnt++)
                            {
                                AllReplyNewRecord lRec = aReplyArray[lCnt];
                                // Status is a fixed char array; it is trimmed so padding does not
                                // reach the two master-table helpers.
                                string lStatus = new string(lRec.TradeGuideSignalRec.Status).Trim();

                                //Add Update HighConviction
                                signalHelper.AddOrUpdateHighConvictionMaster((char)lRec.TradeGuideSignalRec.Exch, lRec.TradeGuideSignalRec.Code, aReplyHeader.ReplyType, lRec.TradeGuideSignalRec.Action, lStatus);

                                // Like the high-conviction master call above, the sector trend
                                // master is updated for every record before the selection filter,
                                // so both hold stocks the client has not selected; this one also
                                // receives Reserved1 as a string.
                                signalHelper.AddOrUpdateSectorTrendMaster((char)lRec.TradeGuideSignalRec.Exch, lRec.TradeGuideSignalRec.Code, aReplyHeader.ReplyType, lRec.TradeGuideSignalRec.Action, lStatus, lRec.TradeGuideSignalRec.Reserved1.ToString());

                                // Only records whose stock is in the client's selection and whose
                                // action passes IsSignalAllowed for this reply type go on to the
                                // subscription, table, log, tracker and toast steps.
                                if (IsStockSelected(Convert.ToChar(lRec.TradeGuideSignalRec.Exch), lRec.TradeGuideSignalRec.Code, aReplyHeader.ReplyType) && IsSignalAllowed(Convert.ToChar(lRec.TradeGuideSignalRec.Exch), lRec.TradeGuideSignalRec.Code, aReplyHeader.ReplyType, lRec.TradeGuideSignalRec.Action))
                                {
                                    // for asking Segment if marked ready to trade
                                    if (!matchTokens.Contains(new Tuple<char, int>((char)lRec.TradeGuideSignalRec.Exch, lRec.TradeGuideSignalRec.Code)))
                                    {
                                        // matchTokens remembers each exchange and code pair
                                        // already sent. Tuple compares by value, so Contains finds
                                        // an equal pair and the scrip code goes to
                                        // SendScripCodeToIQSIfSelective only the first time it is
                                        // seen.
                                        matchTokens.Add(new Tuple<char, int>((char)lRec.TradeGuideSignalRec.Exch, lRec.TradeGuideSignalRec.Code));
                                        broadCastConverter.SendScripCodeToIQSIfSelective(Convert.ToChar(lRec.TradeGuideSignalRec.Exch), lRec.TradeGuideSignalRec.Code, true);
                                    }

                                    // Outside the bulk load of reply 68, the first allowed signal
                                    // unlocks the form and enables btnConfirm unless the settings
                                    // form is showing; during reply 68 this is skipped, and that
                                    // handler unlocks only when a planner is already loaded.
                                    if (!isInitialized && isLocked && !frmSetting.Visible)
                                    {
                                        isLocked = false;
                                        if (!btnConfirm.Enabled)
                                            btnConfirm.Enabled = true;
                                    }

                                    // The masterSheet row is maintained only when
                                    // CallLimitedIntraProperty is false. Rows.Find takes the key
                                    // values in the table's primary key column order and throws if
                                    // the table has no primary key.
                                    if (!broadCastConverter.CallLimitedIntraProperty)
                                    {
                                        // The row key is exchange, code, reply type, action and
                                        // signal time; a match refreshes the last signal time
                                        // (column 99288), and a miss adds a new row with a trailing 0.
                                        DataRow lIntraExpireGV_ASignal = masterSheet.Rows.Find(new object[] { (char)lRec.TradeGuideSignalRec.Exch, lRec.TradeGuideSignalRec.Code, aReplyHeader.ReplyType, lRec.TradeGuideSignalRec.Action, lRec.TradeGuideSignalRec.SignalTime });
                                        if (lIntraExpireGV_ASignal != null)
                                        {
                                            String lScripStatus = new String(lRec.TradeGuideSignalRec.Status).Trim();
                                            // A record whose trimmed status is in closedStatuses
                                            // leaves the existing row unchanged.
                                            if (!closedStatuses.Contains(lScripStatus))
                                            {
                                                lIntraExpireGV_ASignal[StringResources.Strings.Get(99288)] = lRec.TradeGuideSignalRec.SignalTime;
                                            }
                                        }
                                        else
                                        {
                                            // The six values must follow the table's column order;
                                            // the first five are the key used by Find above.
                                            masterSheet.Rows.Add(
                                                (char)lRec.TradeGuideSignalRec.Exch
                                                , lRec.TradeGuideSignalRec.Code
                                                , aReplyHeader.ReplyType
                                                , lRec.TradeGuideSignalRec.Action
                                                , lRec.TradeGuideSignalRec.SignalTime
                                                , 0
                                            );
                                        }
                                    }

                                    // Builds one log line in the header's field order; for example
                                    // exchange character N with code 1234 starts the line as
                                    // N-1234. SignalTime goes through ToDateTime and the log time
                                    // is DateTime.Now, both formatted with the current culture.
                                    string lIntraExpireGV_AAQString = (char)lRec.TradeGuideSignalRec.Exch + "-" + lRec.TradeGuideSignalRec.Code +
                                        "~" + lRec.TradeGuideSignalRec.Action +
                                        "~" + lRec.TradeGuideSignalRec.SignalRate +
                                        "~" + lRec.TradeGuideSignalRec.SignalTime.ToDateTime() +
                                        "~" + lRec.TradeGuideSignalRec.PeakPrice +
                                        "~" + lRec.TradeGuideSignalRec.EntryStopLoss +
                                        "~" + new string(lRec.TradeGuideSignalRec.Status).Trim() +
                                        "~" + lRec.TradeGuideSignalRec.StopLoss +
                                        "~" + lRec.TradeGuideSignalRec.Reserved1 +
                                        "~" + lRec.TradeGuideSignalRec.Reserved2 +
                                        "~" + DateTime.Now +
                                        "~" + aReplyHeader.ReplyType;

                                    //Add all Data to LogPath 
                                    lLogLines.Add(lIntraExpireGV_AAQString);

                                    // Picks the binding list behind the grid for this reply type;
                                    // the helper can add or update an entry in it through the ref
                                    // parameter, and it also updates queuedSignals.
                                    BindingList<TGSSignalBase> lGvrSource = SelectSignalList(aReplyHeader.ReplyType);

                                    // When the helper hands back null here, no beep or toast
                                    // follows for this record.
                                    TGSSignalBase lTgsSignalInfo;
                                    //. Update Or Add Entries to Signal Tracker 
                                    signalHelper.AddOrUpdateSignalToSignalTracker(aReplyHeader.ReplyType, lRec.TradeGuideSignalRec, ref lGvrSource, ref queuedSignals, out lTgsSignalInfo);


                                    // The grid view for the same reply type has its summary labels
                                    // refreshed after every allowed record.
                                    GridView lGv = SelectGridView(aReplyHeader.ReplyType);
                                    UpdateSummaryLabels(aReplyHeader.ReplyType, lGv);

                                    #region /* Poping And Beep */
                                    //To show toast and Beep
                                    if (frmSetting.chk_GlobalBeep.Checked && lTgsSignalInfo != null)
                                    {

                                        // Beep and toasts both need the global beep box ticked,
                                        // and the beep is further suppressed while the form is
                                        // locked; 2500 and 100 are passed to PlayBeep as given.
                                        if (!isLocked)
                                            sharedState.PlayBeep(2500, 100);

                                        // For a status in closedStatuses, the toast text is
                                        // strategy name, scrip name and action joined by tildes,
                                        // shown on notifierTop for Buy and notifierBottom for
                                        // Sell, and not shown for any other action name. Any other
                                        // status adds ~Expire and goes to notifierLeft.
                                        // Control.Invoke runs poping on the notifier's thread and
                                        // waits for it, so the fields are set before each call.
                                        string lAction = GetActionName(lTgsSignalInfo.BSAction);
                                        if (closedStatuses.Contains(lTgsSignalInfo.Status))
                                        {
                                            currentSymbol = IntellectExtensions.GetStrategyName(aReplyHeader.ReplyType) + "~" + lTgsSignalInfo.ScripName + "~" + lAction;
                                            lastMessage = currentSymbol;
                                            if (lAction == "Buy")
                                                notifierTop.Invoke(new MethodInvoker(poping));
                                            if (lAction == "Sell")
                                                notifierBottom.Invoke(new MethodInvoker(poping));
                                        }
                                        else
                                        {
                                            string lMessage = IntellectExtensions.GetStrategyName(aReplyHeader.ReplyType) + "~" + lTgsSignalInfo.ScripName + "~" + lAction + "~Expire";
                                            lastMessage = lMessage;
                                            notifierLeft.Invoke(new MethodInvoker(poping));
                                        }
                                    }
                                    #endregion Popping And Beep
                                    // Grids are rebound after each allowed record only outside
                                    // reply 68; during the bulk load the rebind happens once,
                                    // after all groups are processed.
                                    if (autoRebindGrids && !isInitialized)
                                    {
                                        RebindGridsAndRemoveColumns();
                                    }
                                }
                            }
                            // Written once per batch; AppendAllLines creates the file if needed
                            // and adds nothing when no record passed the filter.
                            System.IO.File.AppendAllLines(tooltipText, lLogLines);
                        }
                        break;
                    #endregion
                    #region ChatCollection
                    case 153: // Chat Collection with new Framework

                        // Each chat record is shown in the form. Its full MsgString, untrimmed,
                        // then becomes both lastMessage and currentSymbol before poping is invoked
                        // on generalNotifier. Invoke waits for poping, so the next record cannot
                        // overwrite these fields while it runs.
                        for (int lCntCommon = 0; lCntCommon < aReplyHeader.ReplyCnt; lCntCommon++)
                        {
                            ShowChatSignalMessage(aReplyArray[lCntCommon].ChatSignalRec);

                            lastMessage = new string(aReplyArray[lCntCommon].ChatSignalRec.MsgString);

                            currentSymbol = lastMessage;
                            generalNotifier.Invoke(new MethodInvoker(poping));
                        }
                        break;
                    #endregion ChatCollection
                    case 78:
                        // Reply 78 only clears the save-in-progress flag, which reply 68 sets
                        // before it requests reply 79.
                        broadCastConverter.SaveSelectionReqInProcess = false;
                        break;
                    #region TGSTradingPlannerData
                    case 79: //receive tradingPlanner from client acc..
                        try
                        {
                            // The form is locked for the planner load and this handler does not
                            // unlock it; that is left to a later allowed signal, to reply 68's
                            // reload path or to EnableTradeGuideSignalForRefesh.
                            isLocked = true;

                            // Array.Resize keeps existing elements up to the new length and
                            // creates the array when clientSelections is null. Fields not copied
                            // below, such as Segment when no display name is found, keep whatever
                            // the element already held; a ReplyCnt of zero leaves an empty array.
                            Array.Resize(ref clientSelections, (int)aReplyHeader.ReplyCnt);
                            //Convert AllReply to TGSTradingPlanner record
                            for (int lReplyCnt = 0; lReplyCnt < aReplyHeader.ReplyCnt; lReplyCnt++)
                            {
                                // Copies the planner fields one by one from the reply into
                                // clientSelections; TargetHitTime lands in TargetSignalTime, and
                                // TargetHitFlag is always reset to N.
                                clientSelections[lReplyCnt].CashAmt = aReplyArray[lReplyCnt].TGSTradingPlannerRec.CashAmt;
                                clientSelections[lReplyCnt].CashType = aReplyArray[lReplyCnt].TGSTradingPlannerRec.CashType;
                                clientSelections[lReplyCnt].ClientCode = aReplyArray[lReplyCnt].TGSTradingPlannerRec.ClientCode;
                                clientSelections[lReplyCnt].ClientCodeLen = aReplyArray[lReplyCnt].TGSTradingPlannerRec.ClientCodeLen;
                                clientSelections[lReplyCnt].CustSLHitTime = aReplyArray[lReplyCnt].TGSTradingPlannerRec.CustSLHitTime;
                                clientSelections[lReplyCnt].CustSLPcnt = aReplyArray[lReplyCnt].TGSTradingPlannerRec.CustSLPcnt;
                                clientSelections[lReplyCnt].Exch = aReplyArray[lReplyCnt].TGSTradingPlannerRec.Exch;
                                clientSelections[lReplyCnt].ExecutionType = aReplyArray[lReplyCnt].TGSTradingPlannerRec.ExecutionType;
                                clientSelections[lReplyCnt].ExitMethod = aReplyArray[lReplyCnt].TGSTradingPlannerRec.ExitMethod;
                                clientSelections[lReplyCnt].ExitMethodValue = aReplyArray[lReplyCnt].TGSTradingPlannerRec.ExitMethodValue;
                                clientSelections[lReplyCnt].Expiry = aReplyArray[lReplyCnt].TGSTradingPlannerRec.Expiry;
                                clientSelections[lReplyCnt].FutureLots = aReplyArray[lReplyCnt].TGSTradingPlannerRec.FutureLots;
                                clientSelections[lReplyCnt].OrderWindow = aReplyArray[lReplyCnt].TGSTradingPlannerRec.OrderWindow;
                                clientSelections[lReplyCnt].ScripCode = aReplyArray[lReplyCnt].TGSTradingPlannerRec.ScripCode;

                                String lSegment = "";
                                // The lookup key is exchange, scrip code and strategy type joined
                                // by tildes, the same form reply 80 uses when it fills
                                // displayNames, so segments are found only after reply 80 has run.
                                if (displayNames.TryGetValue(aReplyArray[lReplyCnt].TGSTradingPlannerRec.Exch.ToString() + "~" + aReplyArray[lReplyCnt].TGSTradingPlannerRec.ScripCode.ToString() + "~" + aReplyArray[lReplyCnt].TGSTradingPlannerRec.StrategyType.ToString(), out lSegment))
                                {
                                    // SegmentLen keeps the real length, while Segment is
                                    // space-padded to at least 20 characters; for example a
                                    // 5-character segment gives SegmentLen 5 and a 20-character
                                    // array.
                                    clientSelections[lReplyCnt].SegmentLen = Convert.ToByte(lSegment.Length);
                                    clientSelections[lReplyCnt].Segment = lSegment.PadRight(20).ToCharArray();
                                }

                                clientSelections[lReplyCnt].StrategyType = aReplyArray[lReplyCnt].TGSTradingPlannerRec.StrategyType;
                                clientSelections[lReplyCnt].Target = aReplyArray[lReplyCnt].TGSTradingPlannerRec.Target;
                                clientSelections[lReplyCnt].TargetSignalTime = aReplyArray[lReplyCnt].TGSTradingPlannerRec.TargetHitTime;
                                clientSelections[lReplyCnt].TargetHitFlag = 'N';
                            }

                            // Collects the planner rows whose stock is no longer in
                            // stockSelections; these are cleared and sent back to the server.
                            List<SaveTGSClientStockSelection> lUpdAbleRecs = new List<SaveTGSClientStockSelection>();

                            // The pruning runs only when stock selections are loaded and
                            // currentClientCode is set; otherwise every planner row is kept as
                            // received.
                            if (stockSelections.Count > 0 && currentClientCode != "")
                            {
                                for (int lReplyCnt = 0; lReplyCnt < clientSelections.Length; lReplyCnt++)
                                {
                                    // A row whose exchange, scrip and strategy key is missing from
                                    // stockSelections has every plan value zeroed and
                                    // TargetHitFlag reset to N, keeps its identity fields, and is
                                    // queued for saving.
                                    if (!stockSelections.ContainsKey(signalHelper.GetStockSelectionKey(clientSelections[lReplyCnt].Exch, clientSelections[lReplyCnt].ScripCode, clientSelections[lReplyCnt].StrategyType)))
                                    {
                                        clientSelections[lReplyCnt].CashAmt = 0;
                                        clientSelections[lReplyCnt].CashType = 0;
                                        clientSelections[lReplyCnt].ExecutionType = 0;
                                        clientSelections[lReplyCnt].ExitMethod = 0;
                                        clientSelections[lReplyCnt].ExitMethodValue = 0;
                                        clientSelections[lReplyCnt].Expiry = 0;
                                        clientSelections[lReplyCnt].FutureLots = 0;
                                        clientSelections[lReplyCnt].OrderWindow = 0;
                                        clientSelections[lReplyCnt].Target = 0;
                                        clientSelections[lReplyCnt].TargetHitFlag = 'N';
                                        clientSelections[lReplyCnt].TargetSignalTime = 0;
                                        clientSelections[lReplyCnt].CustSLPcnt = 0;
                                        clientSelections[lReplyCnt].CustSLHitTime = 0;
                                        lUpdAbleRecs.Add(clientSelections[lReplyCnt]);
                                    }
                                }
                            }

                            // When any row was cleared, the local TGS file is saved first, then
                            // the cleared rows are sent to the server with the argument 4.
                            if (lUpdAbleRecs.Count > 0)
                            {
                                SaveTGSFile();
                                SaveTPToServer(lUpdAbleRecs, 4);
                            }
                            // Whatever the pruning did, the trader id is refreshed and the full
                            // planner array, cleared rows included, is handed to signalHelper by
                            // ref.
                            RefreshTraderId();

                            signalHelper.SetTradingPlanner(ref clientSelections);

                        }
                        catch (Exception ex)
                        {
                            ex.Log();
                        }
                        finally
                        {
                            // Runs even after an exception: the signal grid is rebound, the
                            // save-in-progress flag is cleared and the loading overlay is hidden.
                            RefreshSignalGrid2(); //bind grid
                            broadCastConverter.SaveSelectionReqInProcess = false;
                            SetLoadingState(false);
                        }
                        break;
                    #endregion TGSTradingPlannerData
                    #region TGSClientStockSelection
                    case 80:
                        {
                            // Reply 80 rebuilds the client's stock selection from scratch. The
                            // form is locked; settingsMap, displayNames, stockSelections and the
                            // signal grid rows are cleared; and settingsMap gets back only its ALL
                            // entry here.
                            isLocked = true;
                            lSearchSuggestions.SearchField = new List<string>();

                            settingsMap.Clear();
                            displayNames.Clear();

                            settingsMap.Add("ALL", "ALL");
                            // The front-end user id is read from the header's char array using its
                            // stated length and is stored in every selection built below.
                            string lFEID = new String(aReplyHeader.FEUserID, 0, aReplyHeader.FEUserIDLength);
                            stockSelections.Clear();
                            signalGrid.Rows.Clear();
                            string lSmp = "";

                            for (Int32 lCnt = 0; lCnt < aReplyHeader.ReplyCnt; lCnt++)
                            {
                                String lScripName = "";
                                String lScripSect = "";
                                // Records whose scrip code cannot be found in the exchange data
                                // (position below zero) are skipped entirely, with no selection,
                                // display name or search suggestion.
                                int lExchPos = IntellectExtensions.GetExchPosOnCode(aReplyArray[lCnt].TGSClientStockSelection.Exch, aReplyArray[lCnt].TGSClientStockSelection.ScripCode);
                                int lScripPos = broadCastConverter.ExchData[lExchPos].LocateScripByCode(aReplyArray[lCnt].TGSClientStockSelection.ScripCode);
                                if (lScripPos >= 0)
                                {
                                    // Name and sector are cut from fixed char arrays by their
                                    // length fields.
                                    lScripName = new String(broadCastConverter.ExchData[lExchPos].ScripData[lScripPos].Name, 0, broadCastConverter.ExchData[lExchPos].ScripData[lScripPos].NameLength);
                                    lScripSect = new String(broadCastConverter.ExchData[lExchPos].ScripData[lScripPos].Sector, 0, broadCastConverter.ExchData[lExchPos].ScripData[lScripPos].SectorLength);
                                    try
                                    {
                                        TGSHelper.StockSelection lini = new TGSHelper.StockSelection(
                                                lFEID
                                                , lScripName
                                                , lScripSect
                                                , aReplyArray[lCnt].TGSClientStockSelection.Exch
                                                , aReplyArray[lCnt].TGSClientStockSelection.ScripCode
                                                , aReplyArray[lCnt].TGSClientStockSelection.StrategyType
                                                , new String(aReplyArray[lCnt].TGSClientStockSelection.Segment, 0, aReplyArray[lCnt].TGSClientStockSelection.SegmentLen)
                                                , aReplyArray[lCnt].TGSClientStockSelection.RiskReward_Default
                                                , aReplyArray[lCnt].TGSClientStockSelection.ProfitP_Default
                                                , aReplyArray[lCnt].TGSClientStockSelection.BuyStrikeRate
                                                , aReplyArray[lCnt].TGSClientStockSelection.SellStrikeRate
                                                , aReplyArray[lCnt].TGSClientStockSelection.BuyStrikeTarget
                                                , aReplyArray[lCnt].TGSClientStockSelection.SellStrikeTarget
                                                , aReplyArray[lCnt].TGSClientStockSelection.BestBuy
                                                , aReplyArray[lCnt].TGSClientStockSelection.BestSell
                                                , aReplyArray[lCnt].TGSClientStockSelection.TGS20
                                                , aReplyArray[lCnt].TGSClientStockSelection.TC
                                                , aReplyArray[lCnt].TGSClientStockSelection.AMC
                                                , aReplyArray[lCnt].TGSClientStockSelection.ATH
                                        );

                                        // The indexer overwrites, so a later record with the same
                                        // exchange, scrip and strategy key replaces the earlier
                                        // selection.
                                        stockSelections[signalHelper.GetStockSelectionKey(lini.Exch, lini.ScripCode, lini.StrategyType)] = lini;

                                        // displayNames keeps the first segment seen for a key;
                                        // reply 79 reads it back to fill each planner row's
                                        // Segment.
                                        lSmp = aReplyArray[lCnt].TGSClientStockSelection.Exch + "~" + aReplyArray[lCnt].TGSClientStockSelection.ScripCode + "~" + aReplyArray[lCnt].TGSClientStockSelection.StrategyType;
                                        if (!displayNames.ContainsKey(lSmp))
                                        {
                                            displayNames.Add(lSmp, new String(aReplyArray[lCnt].TGSClientStockSelection.Segment, 0, aReplyArray[lCnt].TGSClientStockSelection.SegmentLen));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ex.Log();
                                    }
                                    // If building the StockSelection throws, the error is only
                                    // logged and the scrip name still reaches the search
                                    // suggestions and scripNames, each without duplicates.
                                    // scripNames is not cleared by this reply, so names pile up
                                    // across reloads.
                                    if (!lSearchSuggestions.SearchField.Contains(lScripName))
                                    {
                                        lSearchSuggestions.SearchField.Add(lScripName);
                                    }
                                    if (!scripNames.Contains(lScripName))
                                    {
                                        scripNames.Add(lScripName);
                                    }
                                }
                            }

                            try
                            {
                                // The suggestions are applied with BeginInvoke on searchBox, which
                                // queues the call and returns without waiting. The combo is bound
                                // to Key and Value pairs projected from settingsMap.
                                searchBox.BeginInvoke(new Action(lSearchSuggestions.ApplySearchSuggestions));
                                scripCombo.DisplayMember = "Value";
                                scripCombo.ValueMember = "Key";
                                scripCombo.DataSource = settingsMap.Select(a => new { Value = a.Value, Key = a.Key }).ToList();
                            }
                            catch (Exception ex)
                            {
                                ex.Log();
                            }

                            PopulateSignalGrid();
                            try
                            {
                                byte[] bytes = { };
                                // Once the grid is populated, an empty-payload request 68 goes to
                                // the EOD server, whose reply loads the signals, and the new stock
                                // selection is handed to signalHelper.
                                broadCastConverter.SendRequestToEODServer(68, bytes, "LibReady", 0);
                                signalHelper.SetStockSelection(stockSelections);
                            }
                            catch (Exception ex)
                            {
                                ex.Log();
                            }
                        }
                        break;
                    #endregion TGSClientStockSelection
                    #region FeedbackAndTraining
                    case 154:
                        // Only the first record is read, whatever ReplyCnt says; its fixed char
                        // arrays become strings without trimming and are passed to
                        // ShowTrainingFeedback in this argument order.
                        ShowTrainingFeedback(new string(aReplyArray[0].TGSClientFeedback.ClientCode), new string(aReplyArray[0].TGSClientFeedback.AppointmentDate), new string(aReplyArray[0].TGSClientFeedback.AppointmentTime), new string(aReplyArray[0].TGSClientFeedback.TrainerName), new string(aReplyArray[0].TGSClientFeedback.TrainerRating), new string(aReplyArray[0].TGSClientFeedback.TrainingRating), new string(aReplyArray[0].TGSClientFeedback.FeedbackRating), new string(aReplyArray[0].TGSClientFeedback.NextAppointmentStatus));
                        break;
                    #endregion FeedbackAndTraining
                    #region DefaultClientArrival
                    case 68:
                        // Reply 68 is the bulk signal load. Grid sources are bound, the loading
                        // overlay is shown, and isInitialized is set so the nested calls below
                        // skip per-record unlocking and grid rebinding; a start-time line is
                        // appended to the signal log.
                        BindGridSources();
                        SetLoadingState(true);
                        // Load HighConvictionSignal
                        isInitialized = true;
                        File.AppendAllText(tooltipText, "TGS StartTime : " + DateTime.Now + Environment.NewLine);//For Logging

                        try
                        {
                            var lReplyMaster = new Dictionary<byte, List<AllReplyNewRecord>>();

                            // This first pass tracks the largest SignalTime and groups records by
                            // Reserved2, which the second pass uses as the reply type. For
                            // example, records with Reserved2 63, 63 and 65 form two groups,
                            // processed as a type 63 reply of two records and a type 65 reply of
                            // one.
                            for (int i = 0; i < aReplyHeader.ReplyCnt; i++)
                            {
                                /*************** TradeGuideSignalTrackerTimeInitialization *************/
                                if (GetLastSignalTime() < aReplyArray[i].TradeGuideSignalRec.SignalTime) //To Set Max value as Time from signal record in EOD for From Time
                                {
                                    // Because of the first-call rule in SetLastSignalTime, the
                                    // stored time can be the rounded LastDataTime rather than this
                                    // SignalTime.
                                    SetLastSignalTime(aReplyArray[i].TradeGuideSignalRec.SignalTime);
                                }
                                /***********************************************************************/

                                if (!lReplyMaster.ContainsKey(aReplyArray[i].TradeGuideSignalRec.Reserved2))
                                {
                                    lReplyMaster[aReplyArray[i].TradeGuideSignalRec.Reserved2] = new List<AllReplyNewRecord>();
                                }

                                // Each grouped record is a fresh AllReplyNewRecord carrying only
                                // the TradeGuideSignalRec part of the original.
                                AllReplyNewRecord lData = new AllReplyNewRecord();
                                lData.TradeGuideSignalRec = aReplyArray[i].TradeGuideSignalRec;
                                lReplyMaster[aReplyArray[i].TradeGuideSignalRec.Reserved2].Add(lData);
                            }

                            // The progress ring counts groups, not records.
                            progressRing.Maximum = lReplyMaster.Count;
                            foreach (var item in lReplyMaster)
                            {
                                TEODReplyHeaderRecord lEodReplyRecord = new TEODReplyHeaderRecord();
                                lEodReplyRecord.ReplyType = item.Key;
                                lEodReplyRecord.ReplyCnt = (ushort)item.Value.Count;
                                // ReplyLen is computed from the whole original batch; the signal
                                // branch reads only ReplyType and ReplyCnt from this header.
                                lEodReplyRecord.ReplyLen = (Int32)(aReplyHeader.ReplyRecSize * aReplyHeader.ReplyCnt);
                                ProcessReplies(lEodReplyRecord, item.Value.ToArray());

                                progressRing.Value++;
                            }

                        }
                        catch (Exception ex)
                        {
                            ex.Log();
                        }
                        // With the bulk load over, isInitialized is cleared, high-conviction flags
                        // are updated, and the grids are rebound once, so the rebind check passes
                        // whenever autoRebindGrids is set.
                        isInitialized = false;
                        UpdateHighConvictionFlags();

                        if (autoRebindGrids && !isInitialized)
                        {
                            RebindGridsAndRemoveColumns();
                        }

                        #region Grid UI State will Restore to Previous State
                        try
                        {
                            // Each of the five grid views gets its saved XML layout back when its
                            // file exists, and its summary labels are refreshed for the reply type
                            // it shows, 63 to 67 in order.
                            if (File.Exists(gridViewLayoutPath))
                                allSignalsView.RestoreLayoutFromXml(gridViewLayoutPath);
                            UpdateSummaryLabels(63, allSignalsView);
                            if (File.Exists(lastError))
                                gridSecond.RestoreLayoutFromXml(lastError);
                            UpdateSummaryLabels(64, gridSecond);
                            if (File.Exists(lastSymbol))
                                thirdSignalsView.RestoreLayoutFromXml(lastSymbol);
                            UpdateSummaryLabels(65, thirdSignalsView);
                            if (File.Exists(fourthGridLayoutPath))
                                alertView.RestoreLayoutFromXml(fourthGridLayoutPath);
                            UpdateSummaryLabels(66, alertView);
                            if (File.Exists(connectionState))
                                fifthSignalsView.RestoreLayoutFromXml(connectionState);
                            UpdateSummaryLabels(67, fifthSignalsView);

                            //To get trading planner.
                            if (clientSelections == null || clientSelections.Length == 0)
                            {
                                broadCastConverter.SaveSelectionReqInProcess = true;
                                byte[] bytes = { };
                                broadCastConverter.SendRequestToEODServer(79, bytes, "LibReady", 0);
                            }
                            else //Reset Timer when login success from half completed receive.
                            {
                                try
                                {
                                    RefreshSignalGrid2();
                                    RefreshTradingPlanner();
                                    SetLoadingState(false);
                                    isLocked = false;
                                    // btnConfirm is enabled only while the first tab is selected.
                                    if (mainTabs.SelectedIndex == 0)
                                        btnConfirm.Enabled = true;
                                    else
                                        btnConfirm.Enabled = false;
                                }
                                catch (Exception ex)
                                {
                                    // If the refresh fails, the same unlock steps run without the
                                    // signal grid refresh, so the form is not left locked behind
                                    // the overlay.
                                    RefreshTradingPlanner();
                                    SetLoadingState(false);
                                    isLocked = false;
                                    if (mainTabs.SelectedIndex == 0)
                                        btnConfirm.Enabled = true;
                                    else
                                        btnConfirm.Enabled = false;
                                    ex.Log();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Log();
                        }
                        #endregion

                        break;
                    #endregion DefaultClientArrival
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception from a branch is logged and the loading overlay is hidden so the
                // form can be used again; isLocked is left as it was.
                ex.Log();
                SetLoadingState(false);
            }
        }

        /// <summary>
        /// Fills a feedback submitter with the client and training details and opens its dialog
        /// only when all four rating and appointment values equal NA exactly, with no trimming. The
        /// dialog is queued with BeginInvoke on this form, and the method returns without waiting
        /// for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowTrainingFeedback(string clientCode, string dateOfTraining, string timeofTraining, string trainerName, string trainingRating, string trainer_revision, string feedbackRating, string nextAppointment)
        {
            FeedbackSubmitter lFeedbackSubmitter = new FeedbackSubmitter();
            lFeedbackSubmitter.clientCode = clientCode;
            lFeedbackSubmitter.dateOfTraining = dateOfTraining;
            lFeedbackSubmitter.timeofTraining = timeofTraining;
            lFeedbackSubmitter.trainerName = trainerName;
            lFeedbackSubmitter.FeedbackTracker = this;
            try
            {
                if (trainingRating == "NA" && trainer_revision == "NA" && feedbackRating == "NA" && nextAppointment == "NA")
                {
                    this.BeginInvoke(new Action(lFeedbackSubmitter.ShowFeedbackDialog));
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Shows or hides the loading overlay. While it is shown, buttonPanel and topPanel are
        /// disabled and hostPanel is centred from topPanel's and navPanel's sizes; for example an
        /// 800 by 600 topPanel and a 200 by 100 navPanel give location (300, 250). BringToFront and
        /// Refresh make it paint over the other controls at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLoadingState(bool aToShow)
        {
            try
            {
                buttonPanel.Enabled = !aToShow;
                topPanel.Enabled = !aToShow;
                if (aToShow)
                {
                    hostPanel.Visible = true;
                    hostPanel.Location = new Point((topPanel.Width / 2) - (navPanel.Width / 2), (topPanel.Height / 2) - (navPanel.Height / 2));
                    hostPanel.BringToFront();
                    hostPanel.Refresh();
                }
                else
                {
                    hostPanel.Visible = false;
                    hostPanel.Refresh();
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        #endregion OtherFunction
        #endregion Function

        #region Interface
        /// <summary>
        /// Lets other code unlock the tracker: it clears isLocked and enables btnConfirm whatever
        /// tab is selected, unlike the reload path in reply 68.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnableTradeGuideSignalForRefesh()
        {
            try
            {
                isLocked = false;
                btnConfirm.Enabled = true;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #endregion
    }
}
