/*
 * Turns one trade-guide signal record into order messages for every client selection that matches
 * it, then sends them in bulk and logs them. ProcessSignal gets the matching client indexes and
 * calls AddSignalMessages for each one. That method builds a cash order, a futures order, both or
 * neither, and appends them to three lists that are shared across all clients through ref
 * parameters. FindSignalRate, FindEntryTime and FindLatestSignal search
 * broadCastConverter.SignalsData for a strategy slot and a scrip, matching records on entry or
 * exit time. In debug mode, when no client matches, BuildSignalMessage builds one plain buy or
 * sell message instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using RestSharp;
using Newtonsoft.Json;
using System.Messaging;
using CommonTypes.EOD;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Builds up to two order strings for the client selection at clVIdx. A cash leg is built
        /// when the action is 'B' or the strategy type is 65 or 67, and the client also has a cash
        /// amount or the signal is not an entry. A futures leg is built whenever FutureLots is
        /// positive. Each leg always adds a detail line to TWSExecutionType, but it reaches
        /// BOTWSList or SOTWSList only if the scrip traded today. For the cash leg the quantity
        /// must also be positive.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AddSignalMessages(int clVIdx, TradeGuideSignalRecord lSp, ref List<string> BOTWSList, ref List<string> SOTWSList, ref List<string> TWSExecutionType, bool IsDebug = false)
        {
            float Rate = lSp.SignalRate;

            SaveTGSClientStockSelection cm1 = clientSelections[clVIdx];

            string IQSsignal = String.Empty;

            // Status comes from a fixed char buffer cut to StatusLength, then trimmed and
            // upper-cased. It is compared with AddSP_SB_ST_BE_SS_SE, which FindSignalRate and
            // FindEntryTime treat as the entry status; any other status is handled as an exit.
            string strStatus = new string(lSp.Status, 0, lSp.StatusLength).Trim().ToUpper();
            
            string rateFormat = StringResources.Strings.GetString(6898);
            
            string ClientCode = new string(cm1.ClientCode, 0, cm1.ClientCodeLen);

            string StratName = StringResources.Strings.GetString(61524);
            char chExch = cm1.Exch;
            int Scripcode = cm1.ScripCode;
            // Exchange 'C' prices use a different format resource from the other exchanges.
            if (chExch == 'C')
            {
                rateFormat = StringResources.Strings.GetString(8442);
            }

            // Order side: an exit status flips the signal action, so a 'B' signal that exits
            // produces an 'S' order. An entry keeps the action unchanged.
            char cSp = 'L';
            char cSpBS = lSp.Action;
            if (!strStatus.Equals(broadCastConverter.AddSP_SB_ST_BE_SS_SE))
            {
                cSpBS = cSpBS.Equals('B') ? 'S' : 'B';
            }

            int nEP;
            int nRate, lMinRate;
            float calcRate = Rate, iRate;

            // Example: Action 'B', CashAmt 0 and an entry status give no cash leg, while the same
            // record with an exit status gives one. Action 'S' with strategy type 10 never gives a
            // cash leg.
            if (((lSp.Action == 'B') || (cm1.StrategyType == 65)
                || (cm1.StrategyType == 67)) && (cm1.CashAmt > 0 || !strStatus.Equals(broadCastConverter.AddSP_SB_ST_BE_SS_SE)))
            {
                nEP = chExch.GetExchPosOnCode(Scripcode);
                int sPos = exchangeData[nEP].LocateScripByCode(Scripcode);

                // A scrip that is not found gets no cash order; the futures leg below is still
                // built.
                if (sPos >= 0)
                {

                ScripData_Record r = exchangeData[nEP].ScripData[sPos];

                // In debug, and for exits, the order price comes from today's close instead of the
                // signal rate. For exits, calcRate is also replaced by the earlier entry rate from
                // FindSignalRate, which is 0 when no matching record exists.
                if (IsDebug)
                {
                    Rate = r.Today.Close;
                }
                else if (!strStatus.Equals(broadCastConverter.AddSP_SB_ST_BE_SS_SE))
                {
                    Rate = r.Today.Close;
                    calcRate = FindSignalRate(lSp);

                }
                // The price is rounded to the scrip's tick size, with a direction that depends on
                // the side. The quantity comes from calcRate and a stop-loss percent worked out
                // from the entry stop loss. The cash leg uses that same quantity as its minimum
                // quantity.
                iRate = RoundTargetPrice(chExch, cSpBS, Rate, r.TickSize);
                nRate = CalcOrderQuantity(clVIdx, calcRate, CalSLPercent(lSp.EntryStopLoss, calcRate, lSp.Action));
                lMinRate = nRate;

                string scName = new String(r.Name, 0, r.NameLength);
                // Message fields, joined by C_SEPERATOR: exchange name, side, strategy name, scrip
                // name, quantity, minimum quantity, the fixed 'L', formatted price, client code
                // and scrip code. The futures leg below builds the same layout.
                IQSsignal = ((TNewExchangesIntellect)nEP).ToString() + TradeGuideConstants.C_SEPERATOR
                    + cSpBS.ToString() + TradeGuideConstants.C_SEPERATOR
                    + StratName + TradeGuideConstants.C_SEPERATOR
                    + scName + TradeGuideConstants.C_SEPERATOR
                    + nRate.ToString() + TradeGuideConstants.C_SEPERATOR
                    + lMinRate.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cSp.ToString() + TradeGuideConstants.C_SEPERATOR
                    + iRate.ToString(rateFormat) + TradeGuideConstants.C_SEPERATOR
                    + ClientCode + TradeGuideConstants.C_SEPERATOR + Scripcode;

                // The detail line extends the message with the raw rate, baseRate, the client's
                // settings, a timestamp to milliseconds, status, the auto-save flag, today's
                // trades, calcRate and the entry stop loss. It is added even when the order is not
                // dispatched.
                TWSExecutionType.Add(IQSsignal + TradeGuideConstants.C_SEPERATOR + Rate.ToString() + TradeGuideConstants.C_SEPERATOR
                    + baseRate.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.StrategyType.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.OrderWindow.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.CashType.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.Expiry.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.FutureLots.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.ExitMethod.ToString() + TradeGuideConstants.C_SEPERATOR + cm1.ExecutionType.ToString() + TradeGuideConstants.C_SEPERATOR + DateTime.Now.ToString("yyMMdd-HHmmssfff")
                    + TradeGuideConstants.C_SEPERATOR + strStatus + TradeGuideConstants.C_SEPERATOR
                    + autoSaveCheck.Checked.ToString() + TradeGuideConstants.C_SEPERATOR
                    + r.Today.Trades.ToString() + TradeGuideConstants.C_SEPERATOR
                    + calcRate.ToString() + TradeGuideConstants.C_SEPERATOR + lSp.EntryStopLoss.ToString());

                // TWS execution goes to BOTWSList. IWell execution goes to SOTWSList only when
                // MatchesStrategyList accepts the signal. Any other execution type is logged but
                // sends nothing.
                if (nRate > 0 && r.Today.Trades > 0)
                {
                    switch (clientSelections[clVIdx].ExecutionType)
                    {
                        case (byte)TradeGuideSignalTracker.eExecType.TWSExecution:
                            BOTWSList.Add(IQSsignal);                            
                            break;
                        case (byte)TradeGuideSignalTracker.eExecType.IWellExecution:
                            if (MatchesStrategyList(lSp))
                            {
                                SOTWSList.Add(IQSsignal);
                            }                           
                            break;
                    }
                }
                // Cleared so that the futures leg builds its message from an empty string.
                IQSsignal = "";
                }
            }

            // The futures leg does not depend on the cash leg and runs even when the cash leg was
            // skipped or its scrip was not found.
            if (cm1.FutureLots > 0)
            {
                // For 'N', exchange slot 1 is used directly; for other exchanges the slot is
                // looked up from the scrip code.
                if (chExch == 'N')
                {
                    nEP = 1;
                }
                else
                {
                    nEP = chExch.GetExchPosOnCode(Scripcode);
                }
                ScripData_Record r = exchangeData[nEP].GetFutureContracts(Scripcode, clientSelections[clVIdx].Expiry); 

                // A non-positive code means no contract exists for the chosen expiry, so the
                // client gets no futures order.
                if (r.Code <= 0)
                {
                    return;
                }

                // For 'C', the expiry is offset by the FindScripIndex result and the contract is
                // fetched again. The code of this second lookup is not checked.
                if (chExch == 'C')
                {
                    int sELow = clientSelections[clVIdx].Expiry +
                    FindScripIndex(chExch.ToString(), lSp.Code, Scripcode);
                    r = exchangeData[nEP].GetFutureContracts(Scripcode, sELow);
                }
                // From here on the message carries the futures contract code, not the underlying
                // scrip code.
                Scripcode = r.Code;
                // The futures price is the contract's close rounded to its tick size; the signal
                // rate is not used.
                iRate = RoundTargetPrice(chExch, cSpBS, r.Today.Close, r.TickSize);

                lMinRate = clientSelections[clVIdx].FutureLots;
                // Example: lot size 50 with 2 lots gives quantity 100 for 'N' or for non-IWell
                // execution. IWell on any other exchange sends the lot count itself, 2. The
                // minimum quantity is always the lot count.
                nRate = (chExch == 'N' || clientSelections[clVIdx].ExecutionType != (byte)eExecType.IWellExecution) ? r.MinimumLotQuantity * clientSelections[clVIdx].FutureLots : lMinRate;
                string scName = new String(r.Desc, 0, r.DescLength);
                IQSsignal = ((TNewExchangesIntellect)nEP).ToString() + TradeGuideConstants.C_SEPERATOR
                    + cSpBS.ToString() + TradeGuideConstants.C_SEPERATOR
                    + StratName + TradeGuideConstants.C_SEPERATOR
                    + scName + TradeGuideConstants.C_SEPERATOR
                    + nRate.ToString() + TradeGuideConstants.C_SEPERATOR
                    + lMinRate.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cSp.ToString() + TradeGuideConstants.C_SEPERATOR
                    + iRate.ToString(rateFormat) + TradeGuideConstants.C_SEPERATOR
                    + ClientCode + TradeGuideConstants.C_SEPERATOR + Scripcode;
                // The futures detail line ends with the contract code, the exchange character
                // followed by the digit 0 (so 'N' gives "N0"), the contract close and today's
                // trades.
                TWSExecutionType.Add(IQSsignal + TradeGuideConstants.C_SEPERATOR + r.Today.Close.ToString() + TradeGuideConstants.C_SEPERATOR
                    + baseRate.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.StrategyType.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.OrderWindow.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.CashType.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.Expiry.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.FutureLots.ToString() + TradeGuideConstants.C_SEPERATOR
                    + cm1.ExitMethod.ToString() + TradeGuideConstants.C_SEPERATOR + cm1.ExecutionType.ToString()
                    + TradeGuideConstants.C_SEPERATOR + DateTime.Now.ToString("yyMMdd-HHmmssfff") + TradeGuideConstants.C_SEPERATOR
                    + strStatus + TradeGuideConstants.C_SEPERATOR
                    + autoSaveCheck.Checked.ToString() + TradeGuideConstants.C_SEPERATOR
                    + Scripcode + TradeGuideConstants.C_SEPERATOR + chExch + 0 + TradeGuideConstants.C_SEPERATOR
                    + r.Today.Close + TradeGuideConstants.C_SEPERATOR + r.Today.Trades);
                // Unlike the cash leg, only today's trade count gates dispatch here; the quantity
                // is not checked.
                if (r.Today.Trades > 0)
                {
                    switch (clientSelections[clVIdx].ExecutionType)
                    {
                        case (byte)TradeGuideSignalTracker.eExecType.TWSExecution:
                            BOTWSList.Add(IQSsignal);
                            break;
                        case (byte)TradeGuideSignalTracker.eExecType.IWellExecution:
                            if (MatchesStrategyList(lSp))
                            {
                                SOTWSList.Add(IQSsignal);
                            }
                            break;
                    }
                }
                IQSsignal = "";
            }

        }        

        /// <summary>
        /// Builds "exchange number, scrip name, signal rate, code" for the debug single-order path.
        /// Codes from 26000 to 26099 are first replaced with the expiry-0 futures contract from
        /// exchange slot 1. The exchange position is found from r.Exch and the code, then converted
        /// to its MO exchange value before it is written out.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string BuildSignalMessage(TradeGuideSignalRecord r)
        {
            if (r.Code >= 26000 && r.Code <= 26099)
                r.Code = exchangeData[1].GetFutureContracts(r.Code, 0).Code;

            int pos = Convert.ToChar(r.Exch).GetExchPosOnCode(r.Code);
            string scname = (exchangeData[pos].GetScripNameByCode(r.Code)).ToString();

            TNewExchangesMO t = ((TNewExchangesIntellect)pos).ToMOExchange();
            pos = (int)t;
            return (pos.ToString() + TradeGuideConstants.C_SEPERATOR + scname + TradeGuideConstants.C_SEPERATOR + r.SignalRate.ToString() + TradeGuideConstants.C_SEPERATOR + r.Code.ToString());

        }

        /// <summary>
        /// Finds the signal rate for r in the strategy slot chosen by Reserved2, searching scrips
        /// with the same exchange and code. For an entry status, it returns the rate of the record
        /// whose entry time equals SignalTime. For any other status, it finds the record whose exit
        /// time matches and returns the rate of the record before it. A match at index 0 has no
        /// earlier record, so the search goes on. It returns 0 when nothing matches.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private float FindSignalRate(TradeGuideSignalRecord r)
        {
            int Pos = IntellectExtensions.GetStrategyPosOnType(r.Reserved2);
            if (broadCastConverter.SignalsData[Pos].ScripsSignal == null)
                return 0;
            char cSpOn = Convert.ToChar(r.Exch);
            string status = new String(r.Status, 0, r.StatusLength).Trim().ToUpper();
            for (int n = 0; n < broadCastConverter.SignalsData[Pos].ScripsSignal.Length; n++)
            {
                if ((broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurExch == cSpOn)
                    && (broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurCode == r.Code)
                    && (broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData != null)
                )
                {
                    for (int nDt = 0; nDt < broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData.Length; nDt++)
                    {
                        if (status == broadCastConverter.AddSP_SB_ST_BE_SS_SE)
                        {
                            if (broadCastConverter.SignalsData[Pos]
                                        .ScripsSignal[n].SignalsData[nDt].SignalEntryTime != r.SignalTime)
                                continue;
                            return broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[nDt].SignalRate;
                        }
                        else
                        {
                            if (broadCastConverter.SignalsData[Pos]
                                        .ScripsSignal[n].SignalsData[nDt].SignalExitTime != r.SignalTime)
                                continue;
                            if ((nDt > 0) && broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData.Length >= (nDt - 1))
                                return broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[nDt - 1].SignalRate;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns SignalTime itself for an entry status. Otherwise it returns the entry time of
        /// the record whose exit time equals SignalTime. Only the first scrip with the same
        /// exchange and code is searched: if its records are null or empty the result is 0, even if
        /// later scrips might match.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int FindEntryTime(TradeGuideSignalRecord r)
        {
            if (new String(r.Status, 0, r.StatusLength).Trim().ToUpper() == broadCastConverter.AddSP_SB_ST_BE_SS_SE)
            {
                return r.SignalTime;
            }

            int Pos = IntellectExtensions.GetStrategyPosOnType(r.Reserved2);
            if (broadCastConverter.SignalsData[Pos].ScripsSignal == null)
                return 0;
            char cSpOn = Convert.ToChar(r.Exch);

            for (int n = 0; n < broadCastConverter.SignalsData[Pos].ScripsSignal.Length; n++)
            {
                if ((broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurExch == cSpOn)
                    && (broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurCode == r.Code))
                {
                    if (broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData == null)
                        return 0;
                    if (broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData.Length == 0)
                        return 0;
                    for (int nDt = 0; nDt < broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData.Length; nDt++)
                    {
                        if (broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[nDt].SignalExitTime == r.SignalTime)
                            return broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[nDt].SignalEntryTime;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns a record copied from the last signal entry of the first matching scrip, and sets
        /// nOnSB to that scrip's entry count. nOnSB stays -1 when no scrip matches or the matching
        /// scrip's array is empty. A matching scrip with null data is skipped and the search moves
        /// on.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private TradeGuideSignalRecord FindLatestSignal(byte Strategy, char Exch, int ScripCode, float Rate, out int nOnSB)
        {
            TradeGuideSignalRecord result = new TradeGuideSignalRecord();
            int Pos = IntellectExtensions.GetStrategyPosOnType(Strategy);
            nOnSB = -1;
            int idx1 = -1;
            if (broadCastConverter.SignalsData[Pos].ScripsSignal == null)
                return result;

            for (int n = 0; n < broadCastConverter.SignalsData[Pos].ScripsSignal.Length; n++)
            {
                if (broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurExch == Exch)
                {
                    // A rate of -1 on any exchange except 'N' matches through the underlying token
                    // of each stored code, not through the code itself.
                    if ((Rate == -1) && (Exch != 'N'))
                    {
                        idx1 = (broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurExch).GetExchPosOnCode(broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurCode);
                        if (broadCastConverter.ExchData[idx1].GetULTokenForScCode(broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurCode) != ScripCode)
                            continue;
                    }
                    else
                    {
                        if (broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurCode != ScripCode)
                            continue;
                    }
                    if (broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData != null)
                    {
                        int totalLen = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData.Length - 1;
                        if (totalLen < 0)
                        {
                            return result;
                        }
                        nOnSB = totalLen + 1;
                        result.Action = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].SignalAction;
                        result.Code = broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurCode;
                        result.EntryStopLoss = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].EntryStopLoss;
                        result.Exch = (byte)broadCastConverter.SignalsData[Pos].ScripsSignal[n].CurExch;
                        result.PeakPrice = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].PeakPrice;
                        result.SignalRate = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].SignalRate;
                        result.Status = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].Status;
                        result.StatusLength = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].StatusLength;
                        result.StopLoss = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].RevisedStopLoss;
                        // An odd count takes the entry time and an even count takes the exit time.
                        // Example: 3 entries give nOnSB 3, so the third record's entry time is
                        // used.
                        if ((nOnSB % 2) == 0)
                            result.SignalTime = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].SignalExitTime;
                        else
                            result.SignalTime = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].SignalEntryTime;
                        // Both reserved fields are zeroed rather than copied, so the result does
                        // not carry the strategy type in Reserved2.
                        result.Reserved1 = 0;
                        result.Reserved2 = 0;
                        result.LowPrice = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].LowPrice;
                        result.StrikeRate = broadCastConverter.SignalsData[Pos].ScripsSignal[n].SignalsData[totalLen].StrikeRate;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sends orders for every client matching r. With no match, it returns at once, except in
        /// debug when no client is executable either. In that case the hit status text chooses one
        /// BUY or SELL message, and a status that is neither sends nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ProcessSignal(TradeGuideSignalRecord r, bool IsDebug = false, bool testFromDB = false)
        {
            List<int> ClVId = GetMatchingClientIndexes(r, IsDebug, testFromDB);
            List<string> BOTWSList = new List<string>();
            List<string> SOTWSList = new List<string>();
            List<string> TWSExecutionType = new List<string>();

            if (ClVId.Count <= 0)
            {
                if (IsDebug && GetExecutableClientIndexes(r).Count <= 0)
                {
                    string status, _action;
                    _action = this.GetHitStatusText(r, out status);

                    if (_action.Equals(broadCastConverter.AddSP_SB)
                        || _action.Equals(broadCastConverter.SP_SB))
                        broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BUY, BuildSignalMessage(r));

                    else if (_action.Equals(broadCastConverter.AddSE_SS)
                        || _action.Equals(broadCastConverter.SE_SS))
                        broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.SELL, BuildSignalMessage(r));

                }
                return;
            }

            // The lists are shared by all clients, so each list leads to at most one bulk event
            // and the log gets a single append.
            for (int i = 0; i < ClVId.Count; i++)
            {
                AddSignalMessages(ClVId[i], r, ref BOTWSList, ref SOTWSList, ref TWSExecutionType, IsDebug);
            }

            if (BOTWSList.Count > 0)
            {
                broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BulkBuySell, BOTWSList);
            }
            if (SOTWSList.Count >0)
            {
                broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BulkBuySell, SOTWSList);
            }
            // The log file is named by today's date in the order log folder. AppendAllLines
            // creates the file if it does not exist and otherwise adds to its end.
            if (TWSExecutionType.Count > 0 )
                System.IO.File.AppendAllLines(GetOrderLogPath() + @"\OrderPlacementLogs_" + DateTime.Today.ToString("yyyyMMdd") + ".txt", TWSExecutionType);
           
        }
    }
}
