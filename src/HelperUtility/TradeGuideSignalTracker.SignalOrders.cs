/*
 * Turns a trade-guide signal into order strings, hit-log lines and saved selection state for the
 * client rows listed by index. ApplyTradeGuideSignal walks the given indexes into the shared
 * clientSelections array and marks each row as hit by a custom stop-loss or by a trigger. For rows
 * with a nonzero ExecutionType it writes a log line, and for entries that pass the row's order
 * window it calls BuildOrderLines to add cash and futures order strings. The collected lists are
 * raised as broadcast messages and appended to a daily CSV file. When any row changed, the
 * selection file is saved and the changed rows are sent to the server.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using CommonTypes.EOD;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
	public partial class TradeGuideSignalTracker : DockContent
	{
		/// <summary>
		/// Works through each index once per signal time and collects results into local lists, so
		/// every broadcast, file write and save happens once per call rather than once per row.
		/// </summary>
		private void ApplyTradeGuideSignal(List<int> indx, CommonTypes.EOD.TradeGuideSignalRecord signalRec, bool isEntry, float CustTarget, bool isCustSl)
		{
			bool blnFileSave = false;
			int i;
			string strSignalMsgForLog = "";
			string strBuySell = "";
			string strTriggerOrCustSL = "";
			List<string> orderLogs = new List<string>();
			List<string> bulkBuyBroadcastedOrders = new List<string>();
			List<string> bulkSellBroadcastedOrders = new List<string>();
			List<string> csvOrders = new List<string>();
			List<SaveTGSClientStockSelection> TPFileDataTrigger = new List<SaveTGSClientStockSelection>();
			List<SaveTGSClientStockSelection> TPFileDataCustSL = new List<SaveTGSClientStockSelection>();

			for (int indexI = 0; indexI < indx.Count; ++indexI)
			{
				i = indx[indexI];
				// A row whose stored CustSL or target time already equals this signal's time is
				// skipped, so the same signal arriving again does not re-mark, re-log or re-order
				// that row.
				if (clientSelections[i].CustSLHitTime != signalRec.SignalTime && clientSelections[i].TargetSignalTime != signalRec.SignalTime)
				{
					if (isCustSl)
					{
						strTriggerOrCustSL = "CustSL";
						clientSelections[i].CustSLHitTime = signalRec.SignalTime;
						TPFileDataCustSL.Add(clientSelections[i]);
					}
					else
					{
						strTriggerOrCustSL = "Trigger";
						// The target is recomputed from the signal rate and the row's
						// ExitMethodValue, and then the row is flagged as hit at this signal time.
						clientSelections[i].Target = CalculateTargetPrice(clientSelections[i].Exch, clientSelections[i].ScripCode, clientSelections[i].StrategyType, signalRec.SignalRate, (float)clientSelections[i].ExitMethodValue, signalRec.Action, new string(clientSelections[i].ClientCode, 0, clientSelections[i].ClientCodeLen).Trim(), true);
						clientSelections[i].TargetHitFlag = 'Y';
						clientSelections[i].TargetSignalTime = signalRec.SignalTime;
						TPFileDataTrigger.Add(clientSelections[i]);
					}

					// This is set for every row that passes the time check, even one with
					// ExecutionType 0, so state is saved even when no order or log is produced.
					blnFileSave = true;

					if (clientSelections[i].ExecutionType > 0)
					{
						string strUser = new string(clientSelections[i].ClientCode, 0, clientSelections[i].ClientCodeLen).Trim();
						strSignalMsgForLog = IntellectExtensions.GetStrategyName(clientSelections[i].StrategyType);
						if (isEntry)
							strBuySell = "E";
						else
							strBuySell = "X";

						// The message field joins the E (entry) or X (exit) letter, "Trigger" or
						// "CustSL", and the strategy name, for example "ETrigger" followed by the
						// name.
						orderLogs.Add(DateTime.Now.ToString("d-MM-yy HH:mm:ss") + ',' + strBuySell + strTriggerOrCustSL + strSignalMsgForLog + ',' + GetScripName(Convert.ToChar(signalRec.Exch), signalRec.Code).PadRight(12) + StringTable.StringTable.Get(19336) + clientSelections[i].Exch.ToString() + ',' + clientSelections[i].ScripCode + StringTable.StringTable.Get(166384) + strUser);

						if (isEntry)
						{
							// OrderWindow 4 accepts both actions, 2 accepts only 'B' signals and 3
							// accepts only 'S' signals. Exits never build orders here.
							if (clientSelections[i].OrderWindow == 4
								|| ((signalRec.Action == 'B') && (clientSelections[i].OrderWindow == 2))
								|| ((signalRec.Action == 'S') && (clientSelections[i].OrderWindow == 3)))
							{
								// The stop-loss is passed as a percentage from CalSLPercent.
								// csvOrders is filled through BuildOrderLines' orderLogs parameter
								// with the detailed lines.
								BuildOrderLines(i, signalRec.SignalRate, CalSLPercent(signalRec.EntryStopLoss, signalRec.SignalRate, signalRec.Action), signalRec.Action, ref bulkBuyBroadcastedOrders, ref bulkSellBroadcastedOrders, ref csvOrders, signalRec.Code, strTriggerOrCustSL, signalRec);
							}
						}
					}
				}
			}

			if (bulkBuyBroadcastedOrders.Count > 0)
			{
				// Each list is raised as its own BulkBuySell message, so the two lists never share
				// one message.
				this.broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BulkBuySell, bulkBuyBroadcastedOrders);
			}
			if (bulkSellBroadcastedOrders.Count > 0)
			{
				this.broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BulkBuySell, bulkSellBroadcastedOrders);
			}
			if (orderLogs.Count > 0)
			{
				this.broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.TGSHitStatusMsg, orderLogs);
			}

			if (csvOrders.Count > 0)
			{
				string orderlog = GetOrderLogPath();
				string logFileName = @"\BulkOrders_"; // path + filename + extension

				// One file per day, named with the dd-MM-yy day under the order log path. Later
				// calls on the same day append to it.
				File.AppendAllLines(orderlog + logFileName + DateTime.Now.ToString("dd-MM-yy") + ".csv", csvOrders);
			}

			if (blnFileSave)
			{
				SaveTGSFile();

				// Both lists are sent on every save, even when one of them is empty.
				SaveTPToServer(TPFileDataTrigger, (int)TNewTPSL_Types.Target);
				SaveTPToServer(TPFileDataCustSL, (int)TNewTPSL_Types.SL_Only);
			}
		}

		/// <summary>
		/// Returns "NA" when the scrip code is not found in its exchange's data. Otherwise it
		/// returns the trimmed name.
		/// </summary>
		private string GetScripName(char exch, int iScripCode)
		{
			string strScripName = "NA";
			int iIndexChk = IntellectExtensions.GetExchPosOnCode(exch, iScripCode);
			int nStockIndex = exchangeData[iIndexChk].LocateScripByCode(iScripCode);
			if (nStockIndex < 0)
			{
				return strScripName;
			}
			string strName = new string(exchangeData[iIndexChk].ScripData[nStockIndex].Name, 0, exchangeData[iIndexChk].ScripData[nStockIndex].NameLength).Trim();
			return strName;
		}

		/// <summary>
		/// Builds up to two orders for row i: a cash leg when CashAmt is positive and a futures leg
		/// when FutureLots is positive. Each leg always adds a detail line to orderLogs, and it
		/// adds its short order string to one broadcast list only when it passes the checks.
		/// </summary>
		private void BuildOrderLines(int i, float fSignalRate, float fStopLossRate, char signalActionCode, ref List<string> BuyOrdersBroadcast, ref List<string> SellOrdersBroadcast, ref List<string> orderLogs, int iSignalCode, string signalStType, CommonTypes.EOD.TradeGuideSignalRecord signalRec)
		{
			SaveTGSClientStockSelection rec;
			rec = clientSelections[i];
			string strLog;
			string strName;
			string strPriceFormat = StringTable.StringTable.Get(6898);
			string strSep = StringTable.StringTable.Get(1280);
			string strValueSep = StringTable.StringTable.Get(19368);
			string strCodeSep = StringTable.StringTable.Get(80422);
			float TriggerOrSLPrice;
			int quantity;
			int lots;
			int iExchPos;
			char orderType = 'L';
			char buy_or_sell;
			char Exch;
			int ScripCode;

			string client = new string(rec.ClientCode, 0, rec.ClientCodeLen);
			string strBuyOrSell = StringTable.StringTable.Get(61524);

			// The order side is the opposite letter of the signal action: 'B' gives 'S', and any
			// other action gives 'B'.
			buy_or_sell = (char)(signalActionCode != 'B' ? 'B' : 'S');
			Exch = rec.Exch;
			ScripCode = rec.ScripCode;
			if (Exch == 'C')
			{
				strPriceFormat = StringTable.StringTable.Get(8442);
			}

			if (rec.CashAmt > 0)
			{
				// The cash leg is built for 'B' signals, or for 'S' signals only when the row's
				// StrategyType is 65.
				if ((signalActionCode == 'B') || ((signalActionCode == 'S') && (rec.StrategyType == 65)))
				{
					iExchPos = IntellectExtensions.GetExchPosOnCode(Exch, ScripCode);
					int nStockIndex = exchangeData[iExchPos].LocateScripByCode(ScripCode);
					// Like GetScripName, this test rejects only negative results. A scrip that is
					// not found gets no cash order, and the futures leg is still built.
					if (nStockIndex >= 0)
					{

					ScripData_Record data = exchangeData[iExchPos].ScripData[nStockIndex];

					// The price is today's close moved by baseRate percent and snapped to the tick
					// size, as RoundTargetPrice does.
					TriggerOrSLPrice = RoundTargetPrice(Exch, buy_or_sell, data.Today.Close, data.TickSize);

					quantity = CalcOrderQuantity(i, fSignalRate, fStopLossRate);
					// For the cash leg the lots field simply repeats the quantity.
					lots = quantity;
					strName = new string(data.Name, 0, data.NameLength);

					strLog = ((TNewExchangesIntellect)iExchPos).ToString() + strSep + buy_or_sell + strSep + strBuyOrSell + strSep + strName + strSep + quantity + strSep + lots + strSep + orderType + strSep + TriggerOrSLPrice.ToString(strPriceFormat) + strSep + client + strCodeSep + ScripCode;

					// The detail line extends the order string with the close, baseRate, the row's
					// settings, a timestamp and the signal rate and stop-loss. It is written even
					// when no order is broadcast.
					orderLogs.Add(strLog + strSep + data.Today.Close + strSep + baseRate + strSep + rec.StrategyType + strSep + rec.OrderWindow + strSep + rec.CashType + strValueSep + rec.CashAmt + strSep + rec.Expiry + strSep + rec.FutureLots + strSep + rec.ExitMethod + strValueSep + rec.ExitMethodValue + strSep + rec.ExecutionType + strSep + DateTime.Now.ToString("d-MM-yy H:m:s") + strSep + signalStType + strSep + 0 + strSep + autoSaveCheck.Checked + strSep + data.Today.Trades + strSep + fSignalRate + strSep + fStopLossRate);

					// An order is broadcast only with a positive quantity and a scrip that has
					// traded today. A RiskAmount row with a zero stop-loss therefore never
					// broadcasts.
					if (quantity > 0 && data.Today.Trades > 0)
					{
						// Direct rows go to BuyOrdersBroadcast. Approved rows go to
						// SellOrdersBroadcast only when MatchesStrategyList accepts the signal.
						// Other types broadcast nothing.
						switch (clientSelections[i].ExecutionType)
						{
							case (byte)TNewExecTypes.Execution_Type_Direct:
								BuyOrdersBroadcast.Add(strLog);
								break;
							case (byte)TNewExecTypes.Execution_Type_Approved:
								if (MatchesStrategyList(signalRec))
								{
									SellOrdersBroadcast.Add(strLog);
								}
								break;
							default: break;
						}
					}
					}
				}
			}

			if (rec.FutureLots > 0)
			{
				// Exchange 'N' uses position 1 directly instead of looking up the position from
				// the code.
				if (Exch == 'N')
					iExchPos = 1;
				else
					iExchPos = IntellectExtensions.GetExchPosOnCode(Exch, ScripCode);

				ScripData_Record dataAct = exchangeData[iExchPos].GetFutureContracts(ScripCode, rec.Expiry);

				// When no contract exists for the row's expiry, the method returns. Any cash leg
				// already added stays in the lists.
				if (dataAct.Code <= 0)
					return;

				if (Exch == 'C')
				{
					// For 'C' the contract is looked up again with the expiry shifted by the
					// FindScripIndex result.
					int FinalExpiry = rec.Expiry + FindScripIndex(Exch.ToString(), iSignalCode, ScripCode);

					dataAct = exchangeData[iExchPos].GetFutureContracts(ScripCode, FinalExpiry);
				}
				// From here the futures contract's own code replaces the row's scrip code in the
				// order string.
				ScripCode = dataAct.Code;

				TriggerOrSLPrice = RoundTargetPrice(Exch, buy_or_sell, dataAct.Today.Close, dataAct.TickSize);

				lots = clientSelections[i].FutureLots;
				// For 'N' rows or non-Approved rows, the quantity is the lot size times the lots,
				// for example 50 × 2 = 100. Approved rows on other exchanges send the lot count as
				// the quantity.
				if (Exch == 'N' || clientSelections[i].ExecutionType != (byte)TNewExecTypes.Execution_Type_Approved)
				{
					quantity = dataAct.MinimumLotQuantity * clientSelections[i].FutureLots;
				}
				else
				{
					quantity = lots;
				}
				strName = new string(dataAct.Desc, 0, dataAct.DescLength);

				strLog = ((TNewExchangesIntellect)iExchPos).ToString() + strSep + buy_or_sell + strSep + strBuyOrSell + strSep + strName + strSep + quantity + strSep + lots + strSep + orderType + strSep + TriggerOrSLPrice.ToString(strPriceFormat) + strSep + client + strCodeSep + ScripCode;

				orderLogs.Add(strLog + strSep + dataAct.Today.Close + strSep + baseRate + strSep + rec.StrategyType + strSep + rec.OrderWindow + strSep + rec.CashType + strValueSep + rec.CashAmt + strSep + rec.Expiry + strSep + rec.FutureLots + strSep + rec.ExitMethod + strValueSep + rec.ExitMethodValue + strSep + rec.ExecutionType + strSep + DateTime.Now.ToString("d-MM-yy H:m:s") + StringTable.StringTable.Get(166490) + 0 + strSep + autoSaveCheck.Checked + strSep + ScripCode + strSep + 0 + 0 + strSep + dataAct.Today.Close + strSep + dataAct.Today.Trades);

				// Unlike the cash leg, the futures leg has no quantity check; it only needs trades
				// today.
				if (dataAct.Today.Trades > 0)
				{
					switch (clientSelections[i].ExecutionType)
					{
						case (byte)TNewExecTypes.Execution_Type_Direct:
							BuyOrdersBroadcast.Add(strLog);
							break;
						case (byte)TNewExecTypes.Execution_Type_Approved:
							if (MatchesStrategyList(signalRec))
							{
								SellOrdersBroadcast.Add(strLog);
							}
							break;
						default: break;
					}
				}
			}
		}

		/// <summary>
		/// Moves the close by baseRate percent, up for 'B' and down otherwise, and rounds to 2
		/// decimals (4 for 'C'). It then takes the ceiling ('B') or floor onto the tick grid.
		/// Example with close 101.23, baseRate 0.5 and tick 0.05: 'B' gives 101.736 → 101.74 →
		/// 2034.8 ticks → 2035 → 101.75, and a sell gives 100.72 → 2014.4 → 2014 → 100.70.
		/// </summary>
		private float RoundTargetPrice(char Exch, char buy_sell, float fClosePrice, float fTickSize)
		{

			float ret_val = 0;
			float nFactor;
			int DigitLimit = 2;

			if (Exch == 'C')
				DigitLimit = 4;

			nFactor = 1f / fTickSize;

			if (buy_sell == 'B')
			{
				ret_val = (float)(Math.Round((fClosePrice + (baseRate * fClosePrice) / 100), DigitLimit));
				ret_val = (float)(Math.Ceiling(ret_val * nFactor) / nFactor);
			}
			else
			{
				ret_val = (float)(Math.Round((fClosePrice - (baseRate * fClosePrice) / 100), DigitLimit));
				ret_val = (float)(Math.Floor(ret_val * nFactor) / nFactor);
			}

			return ret_val;
		}

		/// <summary>
		/// CashValue uses CashAmt itself as the quantity. RiskAmount divides CashAmt by the
		/// per-unit risk, rate × SL% / 100; for example 1000 / (200 × 2 / 100) = 250. FreeQty
		/// divides CashAmt by the rate: 1000 / 200 = 5. Any other cash type gives 0.
		/// </summary>
		private int CalcOrderQuantity(int nIndex, float fSignalRate, float fStopLossRate)
		{
			int Quantity = 0;

			switch (clientSelections[nIndex].CashType)
			{
				case (byte)TNewCashType.CashValue:
					// cash value
					Quantity = Convert.ToInt32(clientSelections[nIndex].CashAmt);
					break;

				case (byte)TNewCashType.RiskAmount:
					// Risk Amount
					if (fStopLossRate > 0)
						Quantity = Convert.ToInt32(Math.Truncate((Convert.ToInt32(clientSelections[nIndex].CashAmt)) / (fSignalRate * fStopLossRate / 100)));
					else
						Quantity = 0;
					break;

				case (byte)TNewCashType.FreeQty:
					// Free Qty
					Quantity = Convert.ToInt32(Math.Truncate((Convert.ToInt32(clientSelections[nIndex].CashAmt)) / fSignalRate));
					break;
			}

			return Quantity;
		}

		/// <summary>
		/// Returns "BUY" for action 'B' and "SELL" otherwise, with the upper-cased status appended
		/// unless the status equals the string table entry. The trimmed, upper-cased status is also
		/// returned through the out parameter.
		/// </summary>
		private string GetHitStatusText(CommonTypes.EOD.TradeGuideSignalRecord data, out string buyOrSellForExit)
		{
			buyOrSellForExit = new string(data.Status, 0, data.StatusLength).Trim().ToUpper();

			string buyOrSell = (data.Action != 'B') ? "SELL" : "BUY";

			if (buyOrSellForExit != StringTable.StringTable.Get(164550))
			{
				buyOrSell += buyOrSellForExit;
			}

			return buyOrSell;
		}

		/// <summary>
		/// Returns false while the signal's exchange is not open. Otherwise the signal must be no
		/// older than a cutoff. The cutoff is the last signal time rounded down to a multiple of 60
		/// (1000 → 960). When there is no last signal time but data has arrived, the last data time
		/// rounded down to a multiple of 180 is used instead.
		/// </summary>
		private bool IsSignalInTradingWindow(CommonTypes.EOD.TradeGuideSignalRecord signalRec)
		{
			int iExchPos = IntellectExtensions.GetExchPosOnCode((char)signalRec.Exch, signalRec.Code);

			if (exchangeData[iExchPos].ExchangeStatus != TNewExchangeStatus.nesOpen)
			{
				return false;
			}
			int iTimeForComparison = 0;
			if (GetLastSignalTime() <= 0 && broadCastConverter.LastDataTime > 0)
			{
				iTimeForComparison = broadCastConverter.LastDataTime - broadCastConverter.LastDataTime % 180;
			}
			else
			{
				iTimeForComparison = GetLastSignalTime() - GetLastSignalTime() % 60;
			}

			if (signalRec.SignalTime >= iTimeForComparison)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Resets the target and hit flag of every row whose strategy (taken from Reserved2),
		/// exchange and scrip match the signal and whose target time is earlier than the signal. It
		/// returns whether any row matched, and the matched rows come back through the out list. A
		/// null or empty selection array returns false with an empty list.
		/// </summary>
		private bool ClearMatchingSelections(CommonTypes.EOD.TradeGuideSignalRecord signalRec,
			out List<SaveTGSClientStockSelection> allRowCanClearOrders)
		{
			bool allRowIsRemoved = false;
			allRowCanClearOrders = new List<SaveTGSClientStockSelection>();

			if (clientSelections == null)
				return allRowIsRemoved;

			if (clientSelections.Length == 0)
				return allRowIsRemoved;

			char iTqsExchangeSegment = (char)signalRec.Exch;
			int iScripCode = signalRec.Code;
			int iStrategyCode = signalRec.Reserved2;

			// For exchanges other than 'N', the signal code is mapped to its underlying token
			// before rows are compared.
			if (iTqsExchangeSegment != 'N')
			{
				int nStockIndex = IntellectExtensions.GetExchPosOnCode(iTqsExchangeSegment, iScripCode);
				iScripCode = exchangeData[nStockIndex].GetULTokenForScCode(iScripCode);
			}

			for (int _i = 0; _i < clientSelections.Length; _i++)
			{
				if (clientSelections[_i].StrategyType == iStrategyCode
					&& clientSelections[_i].Exch == iTqsExchangeSegment
					&& clientSelections[_i].ScripCode == iScripCode
					&& clientSelections[_i].TargetSignalTime < signalRec.SignalTime)
				{
					allRowIsRemoved = true;
					clientSelections[_i].TargetHitFlag = 'N';
					clientSelections[_i].Target = 0;
					allRowCanClearOrders.Add(clientSelections[_i]);
				}
			}
			return allRowIsRemoved;
		}

		/// <summary>
		/// A string with the BUY, SELL, EXIT signals sent by TGS, as received.
		/// </summary>
		/// <param name="recSignalAction">the Buy Sell action</param>
		/// <returns>string with 'BUY','SELL','EXIT ORDER'</returns>
		private string GetActionName(char recSignalAction)
		{
			string buyOrSell;
			if (recSignalAction == 'B')
			{
				buyOrSell = "BUY";
			}
			else if (recSignalAction == 'S')
			{
				buyOrSell = "SELL";
			}
			else
				buyOrSell = "EXIT ORDER";

			return buyOrSell;
		}

		/// <summary>
		/// Returns true without any lookup when AutoLogin or SkipStockSelection is set. Otherwise
		/// the code is mapped to its underlying token, except on 'N', and the exchange, code and
		/// strategy key is looked up in stockSelections.
		/// </summary>
		private bool IsStockSelected(char pExch, int pScripCode, int pStrategyCode)
		{
			if (broadCastConverter.AutoLogin)
			{
				return true;
			}
			if (broadCastConverter.SkipStockSelection)
			{
				return true;
			}
			if (pExch != 'N')
			{

				int nStockIndex = IntellectExtensions.GetExchPosOnCode(pExch, pScripCode);
				pScripCode = broadCastConverter.ExchData[nStockIndex].GetULTokenForScCode(pScripCode);
			}
			if (stockSelections.ContainsKey(signalHelper.GetStockSelectionKey(pExch, pScripCode, pStrategyCode)))
			{
				return true;
			}
			return false;
		}
	}
}
