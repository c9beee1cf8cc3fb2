/*
 * Handles the trade-guide replies from the strategy server, lays out the docked window, animates
 * the helpline ticker, exports and filters the grids, and does the profit and stop-loss percentage
 * arithmetic. Replies of type 79 reload the trading planner from clientSelections and pass it to
 * signalHelper. Replies of types 63–67 clear matching selections first and then run each signal
 * through ProcessSignal. OnBlinkTimerTick is the shared clock. It updates the connection
 * indicator, counts down the refresh cooldown that RefreshOnStrategyConnection starts, scrolls the
 * helpline and blinks the status label. Panel heights go through the same fields in saveposition,
 * loadpositions and OnShowAllClick, and offsetY sets how MaximiseSetup and OnResizeLayout divide
 * the height.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CommonTypes;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.VisualBasic.CompilerServices;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Routes a reply by its header ReplyType. Type 79 unlocks the form and reloads the
        /// planner, types 63–67 handle the signals, and every other type is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessTradeGuideReply(CommonTypes.EOD.TEODReplyHeaderRecord clsTradeGuideSignalRecArrHeader, AllReplyNewRecord[] clsTradeGuideSignalRecArr)
		{
			CommonTypes.EOD.TradeGuideSignalRecord clsTradeGuideSignalRec;
			if (clsTradeGuideSignalRecArrHeader.ReplyType == 79)
			{
				RefreshTradingPlanner();
				isLocked = false;
				// Confirm is enabled only when the first tab is showing.
				if (mainTabs.SelectedIndex == 0)
				{
					btnConfirm.Enabled = true;
				}
				else
				{
					btnConfirm.Enabled = false;
				}
				SetLoadingState(false);
			}
			else
			{
				if (clsTradeGuideSignalRecArrHeader.ReplyType < 63 || clsTradeGuideSignalRecArrHeader.ReplyType > 67)
				{
					return;
				}
				// This empty list is replaced by the out argument of ClearMatchingSelections.
				List<SaveTGSClientStockSelection> lstTPs = new List<SaveTGSClientStockSelection>();
				// With no client selections the method returns before either pass, so even the
				// signal-processing pass below is skipped.
				if (clientSelections == null)
				{
					return;
				}
				if (clientSelections.Length == 0)
				{
					return;
				}
				int j = 0;
				// Both passes run over indexes 0 to ReplyCnt-1 taken from the header. A ReplyCnt
				// of 0 gives -1 here, so neither loop runs.
				int num2 = clsTradeGuideSignalRecArrHeader.ReplyCnt - 1;
				int i3 = j;
				while (i3 <= num2)
				{
					clsTradeGuideSignalRec = clsTradeGuideSignalRecArr[i3].TradeGuideSignalRec;
					// The first pass keeps records whose Reserved1 is zero or below, that fall in
					// the trading window, and whose trimmed, upper-cased status equals "SPECIAL
					// TRADE". The double negation is an equality test.
					if (clsTradeGuideSignalRec.Reserved1 <= 0 && IsSignalInTradingWindow(clsTradeGuideSignalRec) && !(new string(clsTradeGuideSignalRec.Status, 0, clsTradeGuideSignalRec.StatusLength).Trim().ToUpper() != "SPECIAL TRADE"))
					{
						clsTradeGuideSignalRec.Reserved2 = clsTradeGuideSignalRecArrHeader.ReplyType;
						// This runs per record, so several matching records can save the file and
						// send a removal (RequestType 1) several times in one reply.
						if (ClearMatchingSelections(clsTradeGuideSignalRec, out lstTPs))
						{
							SaveTGSFile();
							SaveTPToServer(lstTPs, RequestType: 1);
						}
					}
					i3++;
				}
				// The second pass covers every record, whatever its Reserved1 or status.
				int tempInt2 = 0;
				int num3 = clsTradeGuideSignalRecArrHeader.ReplyCnt - 1;
				int i4 = tempInt2;
				while (i4 <= num3)
				{
					clsTradeGuideSignalRec = clsTradeGuideSignalRecArr[i4].TradeGuideSignalRec;
					// Keeps the largest signal time seen. For example, with a stored time of 100
					// and records at 90 and 120, it ends at 120.
					if (GetLastSignalTime() < clsTradeGuideSignalRec.SignalTime)
					{
						SetLastSignalTime(clsTradeGuideSignalRec.SignalTime);
					}
					clsTradeGuideSignalRec.Reserved2 = clsTradeGuideSignalRecArrHeader.ReplyType;
					if (IsSignalValid(clsTradeGuideSignalRec))
					{
						ProcessSignal(clsTradeGuideSignalRec, false, false);
					}
					i4++;
				}
			}
		}

        /// <summary>
        /// Selections with a nonzero ExecutionType and an ExitMethod below 2 have their target and
        /// entry signals reprocessed with -1f. The rest is then handed to signalHelper by ref. If
        /// clientSelections is null, reading Length throws, the exception is logged, and all later
        /// steps are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshTradingPlanner()
		{
			try
			{
				int intScipCnt = 0;
				int num = clientSelections.Length - 1;
				int i = intScipCnt;
				while (i <= num)
				{
					if (clientSelections[i].ExecutionType != 0 && clientSelections[i].ExitMethod < 2)
					{
						ProcessTargetSignal(clientSelections[i].StrategyType, clientSelections[i].Exch, clientSelections[i].ScripCode, -1f);
						ProcessEntrySignal(clientSelections[i].StrategyType, clientSelections[i].Exch, clientSelections[i].ScripCode, -1f);
					}
					i++;
				}
				SetLoadingState(false);
				// isClosing is set right after the request, so client feedback is requested only
				// while the flag is still false.
				if (!this.isClosing)
				{
					this.broadCastConverter.RequestForTGSClientFeedback(this.currentClientCode);
					this.isClosing = true;
				}
				// The helper gets the selections before the three bulk updates run, so those
				// updates work on the refreshed planner.
				this.signalHelper.SetTradingPlanner(ref clientSelections);
				this.signalHelper.UpdateTargetForAll(0);
				this.signalHelper.UpdateCustomSLForAll();
				this.signalHelper.UpdateSectorTrendForAllSignals();
			}
			catch (Exception e)
			{
				IntellectExtensions.Log(e);
			}
		}

        /// <summary>
        /// Expands some short signal codes for display. "BEP" maps to itself, "NA" becomes empty,
        /// and any other code is shown as received.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowChatSignalMessage(CommonTypes.EOD.ChatSignalMessageRecord clsRecArr)
		{
			string strMsg = new string(clsRecArr.MsgString).Trim();
			string strSignal = new string(clsRecArr.Signal).Trim();
			if (strSignal == "HLD")
			{
				strSignal = "Hold";
			}
			if (strSignal == "EnTr")
			{
				strSignal = "Entry";
			}
			if (strSignal == "BEP")
			{
				strSignal = "BEP";
			}
			if (strSignal == "GreatBuy")
			{
				strSignal = "Great Buy";
			}
			if (strSignal == "NA")
			{
				strSignal = "";
			}
			// The signal and message are joined with no separator. For example, "EnTr" with " at
			// 10" at 09:15:00 shows "Entry at 10 - 09:15:00". Any non-empty text here makes
			// OnBlinkTimerTick start blinking the label.
			statusLabel.Text = strSignal + strMsg + " - " + IntellectExtensions.ToDateTime(clsRecArr.Msgtime).ToString("HH:mm:ss");
		}

        /// <summary>
        /// Applies the form's back colour and gives all five buttons one shared back and fore
        /// colour pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyThemeColors()
		{
			try
			{
				BackColor = Constants.MODULE_BACK_COLOR;
				btnCancel.BackColor = Constants.MODULE_BACK_2_COLOR;
				btnCancel.ForeColor = Constants.SELECTED_ITEM_COLOR;

				btnConfirm.BackColor = Constants.MODULE_BACK_2_COLOR;
				btnConfirm.ForeColor = Constants.SELECTED_ITEM_COLOR;

				btnRemove.BackColor = Constants.MODULE_BACK_2_COLOR;
				btnRemove.ForeColor = Constants.SELECTED_ITEM_COLOR;

				btnAdd.BackColor = Constants.MODULE_BACK_2_COLOR;
				btnAdd.ForeColor = Constants.SELECTED_ITEM_COLOR;

				btnRefresh.BackColor = Constants.MODULE_BACK_2_COLOR;
				btnRefresh.ForeColor = Constants.SELECTED_ITEM_COLOR;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        /// <summary>
        /// Each call adds the five handlers again, so calling it twice makes each handler run twice
        /// per scroll.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal void gridScrollSelect()
		{
			try
			{
				historyView.LeftCoordChanged += new EventHandler(SyncFirstGridScroll);
				historyView.LeftCoordChanged += new EventHandler(SyncSecondGridScroll);
				historyView.LeftCoordChanged += new EventHandler(SyncThirdGridScroll);
				historyView.LeftCoordChanged += new EventHandler(SyncFourthGridScroll);
				historyView.LeftCoordChanged += new EventHandler(SyncFifthGridScroll);
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        /// <summary>
        /// Sets the panel count to 4 with the SB certificate and to 3 without it. Then it rebuilds
        /// the product layout and clears the alert flags and saved panel heights before saving
        /// settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnShowAllClick(object sender, EventArgs e)
		{
			try
			{
				showAllClick = true;
				if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
				{
					offsetY = 4;
				}
				else
				{
					offsetY = 3;
				}
				frmSetting.FillProductSelection();
				ArrangeProducts(true, true);

				showAllClick = false;
				hasAlertSent = false;
				hasExitSent = false;
				hasStopSent = false;
				isDirty = false;
				checkCountOne = 0;
				checkCountTwo = 0;
				checkCountThree = 0;
				checkCountFour = 0;
				alertLimit = 0;
				// showAllClick is true only while SaveSettings runs and is cleared straight after.
				showAllClick = true;
				SaveSettings();
				showAllClick = false;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        /// <summary>
        /// Copies the current panel heights into fields for loadpositions. fourthPanel's height
        /// goes into both alertLimit and checkCountThree, and only alertLimit is read back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal void saveposition()
		{
			try
			{
				checkCountTwo = chartHost.Height;
				checkCountOne = bottomPanel.Height;
				checkCountFour = panelTwo.Height;
				alertLimit = fourthPanel.Height;
				checkCountThree = fourthPanel.Height;
				sortOrder = alertPanel.Height;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        /// <summary>
        /// Restores the heights stored by saveposition, so it expects that to have run first.
        /// Without the SB certificate the chart host collapses to 0 and fourthPanel keeps its
        /// current height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal void loadpositions()
		{
			try
            {
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                {
                    chartHost.Height = checkCountTwo;
                }
                else
                {
                    chartHost.Height = 0;
                }
				bottomPanel.Height = checkCountOne;
				panelTwo.Height = checkCountFour;
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                {
                    fourthPanel.Height = alertLimit;
                }
				alertPanel.Height = sortOrder;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal void MaximiseSetup()
		{
			try
			{
				if (!(DockPanel == null))
				{
					// Shares the left panel's free height among offsetY parts, net of the right
					// panel and offsetY-1 control strips. For example, (800 - 100 - 20*3) / 4 =
					// 160, using integer division.
					int partSize = (leftPanel.Height - rightPanel.Height - chartControls.Height * (offsetY - 1)) / offsetY;
					if (chartHost.Visible)
					{
						chartControls.Visible = true;
						chartHost.Height = partSize;
					}
					else
					{
						// When the chart host is hidden its control strip is hidden too.
						chartHost.Visible = false;
						chartControls.Visible = false;
					}
					if (bottomPanel.Visible)
					{
						sideSplitter.Visible = true;
						bottomPanel.Height = partSize;
					}
					if (panelTwo.Visible)
					{
						panelTwoControls.Visible = true;
						panelTwo.Height = partSize;
					}
					if (fourthPanel.Visible && broadCastConverter.SubscriptionStatus.HasSBCertificate)
					{
						fourthPanel.Height = partSize;
					}
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        /// <summary>
        /// Writes each grid to a CSV file named from the export path, a prefix and today's date as
        /// dd-MM-yyyy. If any export or open fails, the rest are skipped and the error is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveAllGrids()
		{
			try
			{
				string strFilename2 = BroadCastConverterObj.ExportFilePath + "HFTGridViewBuy" + DateTime.Today.ToString("dd-MM-yyyy") + ".csv";
				string strFilename3 = BroadCastConverterObj.ExportFilePath + "HFTGridViewTargetPlanner" + DateTime.Today.ToString("dd-MM-yyyy") + ".csv";
				string strFilename4 = BroadCastConverterObj.ExportFilePath + "HFTGridViewSlPlanner" + DateTime.Today.ToString("dd-MM-yyyy") + ".csv";
				string strFilename9 = BroadCastConverterObj.ExportFilePath + "HFTGridViewPlanner" + DateTime.Today.ToString("dd-MM-yyyy") + ".csv";
				string strFilename7 = BroadCastConverterObj.ExportFilePath + "HFTGridViewOpportunity" + DateTime.Today.ToString("dd-MM-yyyy") + ".csv";
				string strFilename8 = BroadCastConverterObj.ExportFilePath + "HFTGridViewTrade" + DateTime.Today.ToString("dd-MM-yyyy") + ".csv";
				dataGrid.ExportToCsv(strFilename2);
				positionGrid.ExportToCsv(strFilename3);
				orderGrid.ExportToCsv(strFilename4);
				// With the CC certificate alertGrid is written to the Trade file, and without it
				// to the Planner file. The Open step below picks the same file.
				if (broadCastConverter.SubscriptionStatus.HasCCCertificate)
				{
					alertGrid.ExportToCsv(strFilename8);
				}
				else
				{
					alertGrid.ExportToCsv(strFilename9);
				}
				tradeGrid.ExportToCsv(strFilename7);
				// Yes opens each written file with the program the system links to CSV files.
				if (MessageBox.Show("Export Sucessfull. Want to Open??", "HFT", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					Process.Start(strFilename2);
					Process.Start(strFilename3);
					Process.Start(strFilename4);
					if (broadCastConverter.SubscriptionStatus.HasCCCertificate)
					{
						Process.Start(strFilename8);
					}
					else
					{
						Process.Start(strFilename9);
					}
					Process.Start(strFilename7);
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnVisibleChanged(object sender, EventArgs e)
		{
			try
			{
				// Product options are set up only when the form becomes visible, not when it is
				// hidden.
				if (Visible)
				{
					ConfigureProductOptions();
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        /// <summary>
        /// Appends searchKey to the grid's filter string with a comma unless the filter already
        /// contains it as a substring. This stops the same key being added twice on repeated calls.
        /// The view is refreshed either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void AddGridFilter(byte clsGrdTag, string searchKey)
		{
			try
			{
				GridView GV = SelectGridView(clsGrdTag);
				if (!GV.ActiveFilterString.Contains(searchKey))
				{
					if (string.IsNullOrEmpty(GV.ActiveFilterString))
					{
						GV.ActiveFilterString = searchKey;
					}
					else
					{
						GV.ActiveFilterString += "," + searchKey;
					}
				}
				GV.RefreshData();
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal void HIDEUNHIDEonexit()
		{
			try
			{
				// The same filter string goes to the grids tagged 63–67, the same range of reply
				// types ProcessTradeGuideReply accepts.
				string strExclFilter = ";Effective_Close;;0 ;";
				AddGridFilter(63, strExclFilter);
				AddGridFilter(64, strExclFilter);
				AddGridFilter(65, strExclFilter);
				AddGridFilter(66, strExclFilter);
				AddGridFilter(67, strExclFilter);
			}
			catch (Exception e)
			{
				IntellectExtensions.Log(e);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnResizeLayout(object sender, EventArgs e)
		{
			try
			{
				// The docked panel's height is used when docked, and the tab control's height
				// otherwise.
				if (DockPanel != null)
				{
					hitCount = DockPanel.Height;
				}
				else
				{
					hitCount = mainTabs.Height;
				}
				// Takes 30 per panel off the height, for example 600 - 4*30 = 480.
				stockCount = hitCount - offsetY * 30;
				// Stretches the helpline panel to the form's right edge and makes the title label
				// match it.
				helplinePanel.Width = Width - helplinePanel.Location.X;
				titleLabel.Width = helplinePanel.Width;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        /// <summary>
        /// isMinimized acts as a refresh cooldown. While it is true the click only shows the
        /// seconds left in pageIndex, which OnBlinkTimerTick counts down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshOnStrategyConnection(object sender, EventArgs e)
		{
			try
			{
				if (isMinimized)
				{
					MessageBox.Show("Please wait for " + pageIndex.ToString() + " seconds, Before you Refresh again!!!", "HFT", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					// Clearing the caches has its own try, so a failure here is logged and the
					// server requests below are still sent.
					try
					{
						progressRing.Value = 0L;
						isLocked = true;
						letterCounts.Clear();
						letterIndexes.Clear();
						keyStrokes.Clear();
						patternTokens.Clear();
						checkpoints.Clear();
						tradeWindows.Clear();
						ObjMyParser.ClearDataSet();
						filterCondition = "";
						// The signal lists are cleared only when a helper exists, and they are
						// cleared together with its cleanup.
						if (signalHelper != null)
						{
							allSignals.Clear();
							closedSignals.Clear();
							alertSignals.Clear();
							fourthSignals.Clear();
							fifthSignals.Clear();
							signalHelper.Cleanup();
						}
					}
					catch (Exception e3)
					{
						IntellectExtensions.Log(e3);
					}
					try
					{
						if (broadCastConverter.Connection.isStrategyServerConnected)
						{
							// Resets the scrip combo to a single "Product" entry before the server
							// sends new picks.
							settingsMap.Clear();
							settingsMap.Add("Product", "");
							scripCombo.DisplayMember = "Key";
							scripCombo.ValueMember = "Value";
							scripCombo.DataSource = settingsMap.Select((KeyValuePair<string, string> obj) => new KeyValueItem<string, string>(obj.Key, obj.Value)).ToList();
							broadCastConverter.SendTGSPickRequest(broadCastConverter.LoggedinUser);
							broadCastConverter.RequestForTGSClientStockSelection(broadCastConverter.LoggedinUser);
							// Starts the cooldown and disables Confirm until a type 79 reply
							// re-enables it. With no server connection only the colour changes and
							// no cooldown starts.
							isMinimized = true;
							btnConfirm.ForeColor = bearishColor;
							btnConfirm.Enabled = false;
						}
						else
						{
							btnConfirm.ForeColor = neutralColor;
						}
					}
					catch (Exception e4)
					{
						IntellectExtensions.Log(e4);
						// If sending a request fails, Confirm is re-enabled so the user is not
						// left locked out.
						btnConfirm.Enabled = true;
					}
				}
			}
			catch (Exception e2)
			{
				IntellectExtensions.Log(e2);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenGuideHyperlink(object sender, EventArgs e)
		{
			try
			{
                // Sends the guide link out as an OpenLink message event and does not open it here.
                broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.OpenLink, broadCastConverter.TGSGuideHyperLink);
			}
			catch (Exception e2)
			{
				IntellectExtensions.Log(e2);
			}
		}

        /// <summary>
        /// Runs one step of the marquee per call. It appends separators[tickInterval] until all
        /// have been added and then sets isDragging. After that it drops the first character each
        /// call until the label is empty, then resets and starts again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal void Helpline()
		{
			try
			{
				if (isDragging)
				{
					tickInterval--;
					string strText = titleLabel.Text.Substring(1);
					titleLabel.Text = strText;
					if (titleLabel.Text == "")
					{
						isDragging = false;
						// tickInterval is set back to 0 here however far it was decremented, so
						// the next build starts from the first separator.
						tickInterval = 0;
					}
				}
				else
				{
					titleLabel.Text += separators[tickInterval].ToString();
					tickInterval++;
					if (tickInterval == separators.Count)
					{
						isDragging = true;
					}
				}
			}
			catch (Exception e2)
			{
				IntellectExtensions.Log(e2);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBlinkTimerTick(object sender, EventArgs e)
		{
			try
			{
				// The connection indicator changes only when its colour actually differs, so the
				// tooltip is not reset on every tick.
				if (isSorting)
				{
					if (broadCastConverter.Connection.isStrategyServerConnected)
					{
						if (infoLabel.BackColor != bearishColor)
						{
							infoLabel.BackColor = bearishColor;
							toolTip.SetToolTip(infoLabel, "Subscribed To Server");
						}
					}
					else if (infoLabel.BackColor != neutralColor)
					{
						infoLabel.BackColor = neutralColor;
						toolTip.SetToolTip(infoLabel, "Disconnected From Server");
					}
				}
				if (isMinimized)
				{
					// Each cooldown second takes 11 ticks, because maxRows runs from 10 down to 0
					// and the next tick steps pageIndex. When pageIndex reaches 1 the cooldown
					// ends and pageIndex is set back to 15.
					if (maxRows < 1)
					{
						if (pageIndex > 1)
						{
							pageIndex--;
						}
						else
						{
							isMinimized = false;
							pageIndex = 15;
						}
						maxRows = 10;
					}
					else
					{
						maxRows--;
					}
				}
				// offsetX counts 0 to 12 and resets on the 13th tick. That is when Confirm gets
				// back the standard colour that a refresh changed.
				if (offsetX == 0 || offsetX <= 11)
				{
					offsetX++;
				}
				else
				{
					offsetX = 0;
					if (btnConfirm.ForeColor != Constants.SELECTED_ITEM_COLOR)
					{
						btnConfirm.ForeColor = Constants.SELECTED_ITEM_COLOR;
					}
				}
				// The helpline stops scrolling while the mouse is over it.
				if (!isSelectionChanged)
				{
					Helpline();
				}
				if (!string.IsNullOrEmpty(statusLabel.Text))
				{
					// Every 12th tick the status text switches between LimeGreen and Red. Any
					// other colour becomes LimeGreen first.
					if (rowCount < 11)
					{
						rowCount++;
					}
					else
					{
						rowCount = 0;
						if (statusLabel.ForeColor == Color.LimeGreen)
						{
							statusLabel.ForeColor = Color.Red;
						}
						else
						{
							statusLabel.ForeColor = Color.LimeGreen;
						}
					}
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnHelplineMouseEnter(object sender, EventArgs e)
		{
			// Pauses the helpline marquee.
			isSelectionChanged = true;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnHelplineMouseLeave(object sender, EventArgs e)
		{
			// Resumes the helpline marquee.
			isSelectionChanged = false;
		}

        /// <summary>
        /// Gives the percentage gain from the entry rate. For buy ('B'), 200 to 210 gives 5. Any
        /// other action is treated as a sell, where the same move gives -5. A zero price returns 0,
        /// the same as break-even.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal float CalProfitPer(float CMP, float entryRate, char Action)
		{
			if (CMP == 0f || entryRate == 0f)
			{
				return 0f;
			}
			float perProfit;
			if (Action == 'B')
			{
				perProfit = (CMP - entryRate) / entryRate * 100f;
			}
			else
			{
				perProfit = (entryRate - CMP) / entryRate * 100f;
			}
			return perProfit;
		}

        /// <summary>
        /// Gives the stop-loss distance as a percentage of entry. For example, buy at 200 with a
        /// stop at 190 gives 5, and a stop on the wrong side gives a negative value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal float CalSLPercent(float Stoploss, float EntryRate, char Action)
		{
			if (Stoploss == 0f || EntryRate == 0f)
			{
				return 0f;
			}
			float perSL;
			if (Action == 'B')
			{
				perSL = (EntryRate - Stoploss) / EntryRate * 100f;
			}
			else
			{
				perSL = (Stoploss - EntryRate) / EntryRate * 100f;
			}
			return perSL;
		}

        /// <summary>
        /// The inverse of CalSLPercent. For example, 5% of 200 gives 190 for buy and 210 for any
        /// other action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal float CalStopLoss(float StoplossPcnt, float EntryRate, char Action)
		{
			if (StoplossPcnt == 0f)
			{
				return 0f;
			}
			float SL;
			if (Action == 'B')
			{
				SL = EntryRate - StoplossPcnt * EntryRate / 100f;
			}
			else
			{
				SL = EntryRate + StoplossPcnt * EntryRate / 100f;
			}
			return SL;
		}

        /// <summary>
        /// Divides profit% by stop-loss%, for example 10 / 5 = 2, and returns 0 if either is zero.
        /// Negative inputs pass through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal float CalRiskReward(float ProfitPer, float StopLossPer)
		{
			if (ProfitPer == 0f || StopLossPer == 0f)
			{
				return 0f;
			}
			return ProfitPer / StopLossPer;
		}

        /// <summary>
        /// Rounds each share of the total on its own with Math.Round's to-even rule. For example, 1
        /// win and 7 losses gives 12.5 rounded to 12 and 87.5 rounded to 88, and 3 wins with 1 loss
        /// gives 75 and 25.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculatePercentages(int winningTrades, int losingTrades, out double dblSucessPcnt, out double dblFailurePcnt, out int intTotalTrades)
		{
			intTotalTrades = winningTrades + losingTrades;
			dblSucessPcnt = Math.Round(Convert.ToDouble(winningTrades * 100) / intTotalTrades);
			if (Operators.CompareString(Conversions.ToString(dblSucessPcnt), 0 + "", TextCompare: false) == 0)
			{
				dblSucessPcnt = 0.0;
			}
			dblFailurePcnt = Math.Round(Convert.ToDouble(losingTrades * 100) / intTotalTrades);
			if (Operators.CompareString(Conversions.ToString(dblFailurePcnt), 0 + "", TextCompare: false) == 0)
			{
				dblFailurePcnt = 0.0;
			}
		}

        /// <summary>
        /// Looks at row handles 0 to RowCount-1 and reads the "Result" cell. After trimming, only
        /// exact case-sensitive "LOSS" or "PROFIT" is counted. Null and other values are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void CountRowsByCellValue(GridView grdView, out int intLCount, out int intPCount)
		{
			intLCount = 0;
			intPCount = 0;
			int i = 0;
			while (i < grdView.RowCount)
			{
				object numRowVal = grdView.GetRowCellValue(i, "Result");
				if (numRowVal != null)
				{
					if (Operators.CompareString(Conversions.ToString(numRowVal).Trim(), "LOSS", TextCompare: false) == 0)
					{
						intLCount++;
					}
					if (Operators.CompareString(Conversions.ToString(numRowVal).Trim(), "PROFIT", TextCompare: false) == 0)
					{
						intPCount++;
					}
				}
				i++;
			}
		}
    }
}
