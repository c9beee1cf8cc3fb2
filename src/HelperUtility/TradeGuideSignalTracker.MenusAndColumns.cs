/*
 * Event handlers and helpers for a docked window that shows trading signals in five DevExpress
 * grid views and in a pair of DataGridViews named detailGrid and signalGrid. ApplySelectionInput
 * checks row 0 of detailGrid against the chosen action, then copies it into every matching
 * signalGrid row; it fills a risk/reward cell through GetStockSelectionValue and a limit price
 * through GetRoundedLimit, which reads broadCastConverter signal data through GetSystemStopLoss.
 * Context-menu handlers find their grid view through the ContextMenuStrip's SourceControl, so they
 * work only when the menu was opened from a GridControl. The isLocked flag is set while the
 * settings dialog is open and is read by the grid menu and the tab handler. A column dragged in
 * one view has its visibility and position copied to all five views.
 */
#region using

using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.Serialization.Json;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using System.Diagnostics;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using RestSharp;

#endregion
namespace HelperUtility
{
    #region TradeGuideSignalTracker : Class
    public partial class TradeGuideSignalTracker : DockContent
    {
        #region " ApplySelectionInput "

        /// <summary>
        /// Reads only row 0 of detailGrid. The checks depend on the action: actionNames[0] needs a
        /// nonzero BoardLotQuantity, actionNames[1] needs BoardLotQuantity or Quantity nonzero, and
        /// actionNames[2] to [4] need a nonzero Quantity. Each of these also needs Master to differ
        /// from executionTypeNames[0]. Any other action skips the checks. A failed check shows a
        /// warning and returns before any signalGrid row is changed.
        /// </summary>
        private void ApplySelectionInput(object sender, EventArgs e)
        {
            // Unboxing cast: SelectedValue must be a boxed byte. A boxed int or a null value
            // throws here.
            byte CategoryFlagsel = (byte)this.periodCombo.SelectedValue;
            string strMessage = StringResources.Strings.GetString(173904);
            // ToString() on a null cell value throws. Convert.ToInt32 on non-numeric text further
            // down throws FormatException.
            string strUserAction = detailGrid[StringResources.Strings.GetString(173788), 0].Value.ToString().Trim();
            string SalScripCode = detailGrid[StringResources.Strings.GetString(173834), 0].Value.ToString().Trim();
            string Exchange = detailGrid[StringResources.Strings.GetString(163994), 0].Value.ToString().Trim();
            int BoardLotQuantity = Convert.ToInt32(detailGrid[StringResources.Strings.GetString(164038), 0].Value);
            string BoardLotQty = detailGrid[StringResources.Strings.GetString(164088), 0].Value.ToString().Trim();
            int Quantity = Convert.ToInt32(detailGrid[StringResources.Strings.GetString(164060), 0].Value);
            string LossGain = detailGrid[StringResources.Strings.GetString(163772), 0].Value.ToString().Trim();
            string Master = detailGrid[StringResources.Strings.GetString(174008), 0].Value.ToString().Trim();
            // Parsed as float and then widened to double, so the price carries only float
            // precision.
            double StrategyPrice = System.Convert.ToSingle(detailGrid[StringResources.Strings.GetString(173810), 0].Value.ToString().Trim());

            if (strUserAction == actionNames[0])
            {
                if (BoardLotQuantity == 0 || (Master == executionTypeNames[0]))
                {

                    MessageBox.Show(strMessage, StringResources.Strings.GetString(52684), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;


                }

            }
            else if (strUserAction == actionNames[1])
            {
                bool blnIndControl = false;
                // && binds tighter than ||, so this is (BoardLot && Master) || (Quantity &&
                // Master). For example BoardLotQuantity 0, Quantity 5 and a Master other than
                // executionTypeNames[0] passes.
                if ((BoardLotQuantity != 0) && (Master != executionTypeNames[0]) || ((Quantity != 0) && (Master != executionTypeNames[0])))
                {
                    blnIndControl = true;
                }

                if (!blnIndControl)
                {
                    MessageBox.Show(strMessage, StringResources.Strings.GetString(52684), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;



                }
            }
            else if (strUserAction == actionNames[2] || (strUserAction == actionNames[3]) || strUserAction == actionNames[4])
            {
                if ((Quantity == 0) || (Master == executionTypeNames[0]))
                {

                    MessageBox.Show(strMessage, StringResources.Strings.GetString(52684), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;


                }

            }

            // Only the signalGrid side is upper-cased, so a row matches only when strUserAction is
            // already in upper case. Every matching row is updated, not just the first.
            for (int intCounter = 0; intCounter < signalGrid.Rows.Count; intCounter++)
            {
                if (signalGrid[StringResources.Strings.GetString(167102), intCounter].Value.ToString().ToUpper() == strUserAction)
                {
                    signalGrid[StringResources.Strings.GetString(166956), intCounter].Value = SalScripCode;
                    signalGrid[StringResources.Strings.GetString(163832), intCounter].Value = Exchange;
                    signalGrid[StringResources.Strings.GetString(163890), intCounter].Value = BoardLotQuantity;
                    signalGrid[StringResources.Strings.GetString(163974), intCounter].Value = BoardLotQty;
                    signalGrid[StringResources.Strings.GetString(163934), intCounter].Value = Quantity;
                    signalGrid[StringResources.Strings.GetString(166986), intCounter].Value = LossGain;

                    DataGridViewCell objRiskRewardCell = signalGrid[StringResources.Strings.GetString(167014), intCounter];
                    // When LossGain equals this resource string, the risk/reward cell is forced to
                    // 0f and no lookup is made.
                    if (LossGain != StringResources.Strings.GetString(161626))
                    {


                        // A zero override in detailGrid means the default comes from
                        // stockSelections. Any nonzero override is written as it is.
                        if (Convert.ToSingle(detailGrid[StringResources.Strings.GetString(163800), 0].Value) == 0)
                        {
                            // The lookup key is this row's exchange column as text, its scrip code
                            // column as int, and the strategy byte from periodCombo.
                            objRiskRewardCell.Value = GetStockSelectionValue(signalGrid[StringResources.Strings.GetString(167078), intCounter].Value.ToString(), Convert.ToInt32(signalGrid[StringResources.Strings.GetString(167052), intCounter].Value), CategoryFlagsel, LossGain);




                        }
                        else
                        {
                            objRiskRewardCell.Value = Convert.ToSingle(detailGrid[StringResources.Strings.GetString(163800), 0].Value);

                        }
                    }
                    else
                    {
                        objRiskRewardCell.Value = 0f;
                    }
                    signalGrid[StringResources.Strings.GetString(163746), intCounter].Value = Master;
                    double objProfitAmountCell;
                    objProfitAmountCell = 0;
                    // Re-read from detailGrid row 0 for each matching row. It is the same cell
                    // read before the loop.
                    StrategyPrice = System.Convert.ToSingle(detailGrid[StringResources.Strings.GetString(173810), 0].Value.ToString().Trim());

                    // Convert.ToChar needs the exchange cell to hold a char or a one-character
                    // string, or it throws FormatException.
                    objProfitAmountCell = GetRoundedLimit(Convert.ToChar(signalGrid[StringResources.Strings.GetString(167078), intCounter].Value), Convert.ToInt32(signalGrid[StringResources.Strings.GetString(167052), intCounter].Value), CategoryFlagsel, StrategyPrice);
                    signalGrid[StringResources.Strings.GetString(167144), intCounter].Value = objProfitAmountCell;
                }


            }
            // Runs once after all rows are updated, passing null for both sender and event args.
            OnToggleOverlayClick(null, null);
        }

        #endregion



        #region " GetStockSelectionValue "
        /// <summary>
        /// Linear scan over stockSelections.Values matching exchange text, scrip code and strategy
        /// type. There is no break, so when several entries match, the last one wins. The result is
        /// 0 when nothing matches or when LossGain equals none of the first three columnNames. For
        /// example, a match with LossGain == columnNames[1] returns ProfitP_Default.
        /// </summary>
        private float GetStockSelectionValue(string Exchange, int SalScripCode, byte CategoryFlagsel, string LossGain)
        {
            float RiskReward = 0;

            foreach (TGSHelper.StockSelection item in stockSelections.Values)
            {
                if (Exchange == item.Exch.ToString() && SalScripCode == item.ScripCode && CategoryFlagsel == item.StrategyType)
                {
                    if (LossGain == columnNames[0])

                        RiskReward = item.RiskReward_Default;
                    else if (LossGain == columnNames[1])
                        RiskReward = item.ProfitP_Default;
                    else if (LossGain == columnNames[2])
                        RiskReward = 0;

                }



            }
            return RiskReward;
        }


        #endregion

        #region " BlockCopyPasteKeys "


        /// <summary>
        /// The non-short-circuit | sits inside the parentheses, so the test is Control &amp;&amp;
        /// (C or V). Only Ctrl+C and Ctrl+V are suppressed; Ctrl+X and others pass through.
        /// </summary>
        private void BlockCopyPasteKeys(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.Control && (e.KeyCode == Keys.C) | (e.KeyCode == Keys.V)))
            {
                e.SuppressKeyPress = true;
            }
        }

        #endregion

        #region " RefreshDataSafely "

        /// <summary>
        /// Any exception from the refresh is logged through the Log extension and swallowed, so the
        /// event source never sees it.
        /// </summary>
        private void RefreshDataSafely(object sender, EventArgs e)
        {
            try
            {
                RefreshSignalGrid();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #endregion

        internal void FilterHighConvictionStocks()
        {
        }

        #region " UpdateSummaryLabels "

        /// <summary>
        /// viewId selects which three labels SetPANLToPanel returns. The percentages use the
        /// default double.ToString, so any rounding must already have been done in
        /// CalculatePercentages. If anything throws, it is logged, and labels set before the
        /// failure keep their new text.
        /// </summary>
        private void UpdateSummaryLabels(byte viewId, DevExpress.XtraGrid.Views.Grid.GridView objGridView)
        {
            try
            {
                int firstCount, secondCount;
                CountRowsByCellValue(objGridView, out firstCount, out secondCount);
                int totalCount;
                double firstPercent, secondPercent;
                CalculatePercentages(firstCount, secondCount, out firstPercent, out secondPercent, out totalCount);
                System.Windows.Forms.Label lblFirst, lblSecond, lblTotal;
                SetPANLToPanel(viewId, out lblFirst, out lblSecond, out lblTotal);
                lblFirst.Text = firstPercent.ToString() + StringResources.Strings.GetString(77466);
                lblSecond.Text = secondPercent.ToString() + StringResources.Strings.GetString(77466);
                lblTotal.Text = totalCount.ToString();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #endregion

        #region " OnMainTabSelected "

        /// <summary>
        /// Two tabs act as buttons. Selecting either one puts the selection back to lastTabIndex
        /// and then runs its action. Tab text is lower-cased before the comparison, so the matching
        /// resource strings must be lower case.
        /// </summary>
        private void OnMainTabSelected(object sender, EventArgs e)
        {
            if (mainTabs.TabPages[mainTabs.SelectedIndex].Text.ToString().ToLower() == StringResources.Strings.GetString(174044))
            {
                mainTabs.SelectedIndex = lastTabIndex;
                // In this mode the request goes to the host through a message event instead of
                // opening a URL.
                if (broadCastConverter.CallLimitedIntraProperty)
                {
                    broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.StockSelection, StringResources.Strings.GetString(165862));
                    return;
                }
                // The logged-in user name is Base64-encoded and appended to baseUrl plus a
                // resource path.
                Process.Start(baseUrl + StringResources.Strings.GetString(174078) + Base64Encode(broadCastConverter.LoggedinUser));
                return;
            }
            if (mainTabs.TabPages[mainTabs.SelectedIndex].Text.ToString().ToLower() == StringResources.Strings.GetString(174104))
            {
                mainTabs.SelectedIndex = lastTabIndex;
                broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.TGSHelp, broadCastConverter.TGSHelpHyperLink);
                return;
            }
            // Updated only for ordinary tabs, so it is the index that the action tabs fall back
            // to.
            lastTabIndex = mainTabs.SelectedIndex;
            searchBox.Enabled = mainTabs.SelectedIndex == 0;
            // Confirm is also disabled while the settings dialog holds isLocked. Search and cancel
            // depend only on whether the first tab is selected.
            btnConfirm.Enabled = mainTabs.SelectedIndex == 0 && !isLocked;
            btnCancel.Enabled = searchBox.Enabled;
        }

        #endregion

        #region " ShowColorFullChart, ShowNormalChart "

        /// <summary>
        /// The 'C' and 'N' flags select the chart style. A menu opened from a control that is not a
        /// GridControl gives a null grid and throws NullReferenceException.
        /// </summary>
        private void ShowColorFullChart(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.GridControl objGridControl = ((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl as DevExpress.XtraGrid.GridControl;
            showColorFullOrNormalChart(objGridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView, 'C');
        }

        private void ShowNormalChart(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.GridControl objGridControl = ((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl as DevExpress.XtraGrid.GridControl;
            showColorFullOrNormalChart(objGridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView, 'N');
        }

        #endregion

        #region " Menu item colours "

        /// <summary>
        /// The four colour handlers below cast sender to ToolStripMenuItem. Two of them set
        /// SELECTED_ITEM_COLOR and two set MODULE_FORE_COLOR. A sender of another type raises
        /// InvalidCastException, which is logged.
        /// </summary>
        private void HighlightSelectedMenuItem(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.SELECTED_ITEM_COLOR;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void HighlightSelectedMenuEntry(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.SELECTED_ITEM_COLOR;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Sets the module colour on the sender, the counterpart of the selected colour set above.
        /// </summary>
        private void ApplyModuleMenuColor(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.MODULE_FORE_COLOR;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void ApplyModuleMenuEntryColor(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.MODULE_FORE_COLOR;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #endregion

        #region " ShowCorporateActions "

        /// <summary>
        /// Table and scrip name both come from broadCastConverter for the grid view the menu was
        /// opened on. The empty DataTable created first is replaced by the returned one before use.
        /// </summary>
        private void ShowCorporateActions(object sender, EventArgs e)
        {
            DataTable dtCorpAction = new DataTable();
            string strScripName = string.Empty;
            DevExpress.XtraGrid.GridControl objGridControl = ((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl as DevExpress.XtraGrid.GridControl;
            FormCorporateAction objCorpActionForm = new FormCorporateAction();
            dtCorpAction = broadCastConverter.showCorporateActionData(objGridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView);
            strScripName = broadCastConverter.getCorpScripName(objGridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView);
            objCorpActionForm.DisplayCorpActionDetails(dtCorpAction, strScripName);
            objCorpActionForm.ShowDialog();
        }

        #endregion

        #region " HighlightActiveMenuItem, ApplyModuleMenuItemColor "

        /// <summary>
        /// Same behaviour as HighlightSelectedMenuItem, for another menu's events.
        /// </summary>
        private void HighlightActiveMenuItem(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.SELECTED_ITEM_COLOR;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void ApplyModuleMenuItemColor(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.MODULE_FORE_COLOR;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #endregion

        #region "OpenSettingsDialog - user cannot open more than one dialog box"

        /// <summary>
        /// ShowDialog blocks, so isLocked stays true for as long as the modal dialog is open. On
        /// the BringToFront path nothing blocks, and the lock is released straight away.
        /// </summary>
        private void OpenSettingsDialog(object sender, EventArgs e)
        {
            if (isLocked)
            {
                MessageBox.Show(StringResources.Strings.GetString(104098), StringResources.Strings.GetString(104200), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }
            isLocked = true;
            // The dialog always opens on its first tab.
            frmSetting.tabControl1.SelectedIndex = 0;
            if (frmSetting.Visible)
            {
                frmSetting.BringToFront();

            }
            else
            {
                frmSetting.ShowDialog(this);
            }
            if (frmSetting.DialogResult == DialogResult.OK)
            {
                // Reset so that an OK from one opening is not seen as the result of the next.
                frmSetting.DialogResult = DialogResult.None;

            }
            // Restores the window from minimized or maximized after the dialog returns.
            WindowState = FormWindowState.Normal;
            isLocked = false;
        }

        #endregion

        #region " OpenWebinarLink "

        private void OpenWebinarLink(object sender, EventArgs e)
        {
            // Sends the webinar link to the host instead of opening it here.
            broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.OpenLink, broadCastConverter.WebinarHyperLink);
        }

        #endregion

        #region " OnGridMenuOpening, OnGridMenuClosing "

        /// <summary>
        /// Removes at most one item, at index 1, per opening, and only while the menu has more than
        /// 9 items. The menu is cancelled unless pendingMenuIndex has been set since the last
        /// close, and it is always cancelled while isLocked is set, with a message shown.
        /// </summary>
        private void OnGridMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (gridContextMenu.Items.Count > 9)
            {
                gridContextMenu.Items.RemoveAt(1);
            }
            if (pendingMenuIndex == -1 || isLocked)
            {
                if (isLocked)
                {
                    MessageBox.Show(StringResources.Strings.GetString(104098), StringResources.Strings.GetString(104200), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Resetting to -1 means every later opening needs pendingMenuIndex to be set again first.
        /// </summary>
        private void OnGridMenuClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            pendingMenuIndex = -1;
        }

        #endregion

        #region " OpenStockNews, RaiseNewsAndImpactMessage "

        /// <summary>
        /// No focused row, or a row that is not a TGSSignalBase, leaves objSignal null and throws.
        /// The numeric exchange is turned into a TNewExchangesMO value whose name goes into the
        /// news URL.
        /// </summary>
        private void OpenStockNews(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView objGridView = (((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl as DevExpress.XtraGrid.GridControl).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            int rowHandle = objGridView.FocusedRowHandle;
            TGSSignalBase objSignal = objGridView.GetRow(rowHandle) as TGSSignalBase;
            string strExchange, strScripName;
            TNewExchangesMO objExchange = IntellectExtensions.GetValuefromDesc((byte)objSignal.Exch);
            strExchange = objExchange.ToString();
            strScripName = objSignal.ScripName;
            Process.Start(broadCastConverter.StockNewsURL.Trim() + strExchange + StringResources.Strings.GetString(174124) + strScripName);
        }

        /// <summary>
        /// Sends only the scrip name of the focused row to the host.
        /// </summary>
        private void RaiseNewsAndImpactMessage(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView objGridView = (((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl as DevExpress.XtraGrid.GridControl).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            int rowHandle = objGridView.FocusedRowHandle;
            TGSSignalBase objSignal = objGridView.GetRow(rowHandle) as TGSSignalBase;
            broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.NewsAndImpact, objSignal.ScripName);
        }

        #endregion

        #region " GetRoundedLimit "

        /// <summary>
        /// The limit is the lower of price and the system stop loss, rounded to 4 decimals for
        /// exchange 'C' and to 2 otherwise. For example, price 105.237 with stop loss 104.5 gives
        /// 104.5. A -1f result (no matching scrip) keeps the price. A 0f result also passes the
        /// &gt;= 0 test, so a positive price becomes 0. Math.Round uses MidpointRounding.ToEven by
        /// default.
        /// </summary>
        private double GetRoundedLimit(char chExchange, int scripCode, byte strategyType, double price)
        {
            float systemStopLoss;
            double limitPrice = price;
            byte decimals = 2;
            systemStopLoss = GetSystemStopLoss(strategyType, chExchange, scripCode);
            if (systemStopLoss >= 0f)
            {
                limitPrice = Math.Min(price, systemStopLoss);
            }
            if (chExchange == 'C')
            {
                decimals = 4;
            }
            limitPrice = Math.Round(limitPrice, decimals);
            return limitPrice;
        }

        #endregion

        #region " ShowColumnCustomization "

        /// <summary>
        /// Opens the DevExpress column customization form for the grid the menu was opened on.
        /// </summary>
        private void ShowColumnCustomization(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView objGridView = (((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl as DevExpress.XtraGrid.GridControl).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            objGridView.ShowCustomization();
        }

        #endregion

        #region " GetSystemStopLoss "

        /// <summary>
        /// Looks in the strategy slot given by GetStrategyPosOnType and returns 0f when that slot
        /// has no scrips array. For exchanges other than 'N', the value GetULTokenForScCode returns
        /// for the signal's code is compared with scripCode. For 'N', the codes are compared
        /// directly. The first matching scrip with non-null SignalsData decides the result, and -1f
        /// means no match.
        /// </summary>
        private float GetSystemStopLoss(byte strategyType, char chExchange, int scripCode)
        {
            int strategyPos = IntellectExtensions.GetStrategyPosOnType(strategyType);
            var scripsSignal = broadCastConverter.SignalsData[strategyPos].ScripsSignal;
            if (scripsSignal == null)
            {
                return 0f;
            }

            for (int index = 0; index < scripsSignal.Length; index++)
            {
                if (scripsSignal[index].CurExch != chExchange)
                {
                    continue;
                }

                bool isMatch;
                if (chExchange != 'N')
                {
                    int exchPos = IntellectExtensions.GetExchPosOnCode(scripsSignal[index].CurExch, scripsSignal[index].CurCode);
                    isMatch = broadCastConverter.ExchData[exchPos].GetULTokenForScCode(scripsSignal[index].CurCode) == scripCode;
                }
                else
                {
                    isMatch = scripsSignal[index].CurCode == scripCode;
                }

                if (!isMatch || scripsSignal[index].SignalsData == null)
                {
                    continue;
                }

                // An odd count reads the last entry and an even count reads the one before it.
                // Both 3 and 4 entries therefore read index 2. An empty array returns 0f.
                int lastIndex = scripsSignal[index].SignalsData.Length - 1;
                if (lastIndex < 0)
                {
                    return 0f;
                }
                if ((lastIndex + 1) % 2 != 0)
                {
                    return scripsSignal[index].SignalsData[lastIndex].SystemStopLoss;
                }
                return scripsSignal[index].SignalsData[lastIndex - 1].SystemStopLoss;
            }
            return -1f;
        }

        #endregion

        #region " ClearFilterOnButtonClick "

        /// <summary>
        /// Matches the sender by reference to one of five buttons and clears that view's filter.
        /// Any other sender does nothing.
        /// </summary>
        private void ClearFilterOnButtonClick(object sender, EventArgs e)
        {
            System.Windows.Forms.Button objButton = sender as System.Windows.Forms.Button;
            if (objButton == btnMiddle)
            {
                allSignalsView.ActiveFilter.Clear();
            }
            else if (objButton == btnQuit)
            {
                gridSecond.ActiveFilter.Clear();
            }
            else if (objButton == btnResume)
            {
                thirdSignalsView.ActiveFilter.Clear();
            }
            else if (objButton == btnSkip)
            {
                alertView.ActiveFilter.Clear();
            }
            else if (objButton == btnGroup)
            {
                fifthSignalsView.ActiveFilter.Clear();
            }
        }

        #endregion

        #region ColumnDrag:(private,-void-OnColumnDragDrop(object,-DragObjectDropEventArgs))

        /// <summary>
        /// The dropped column's field is found by name in all five views. Each view that has it
        /// gets the same visibility and, when visible, the same VisibleIndex. Hidden columns are
        /// listed in the customization form and visible ones are removed from it. Views without
        /// that field are skipped.
        /// </summary>
        private void OnColumnDragDrop(object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e)
        {
            string strFieldName = string.Empty;
            DevExpress.XtraGrid.Columns.GridColumn draggedColumn = e.DragObject as DevExpress.XtraGrid.Columns.GridColumn;
            if (draggedColumn != null)
            {
                strFieldName = draggedColumn.FieldName;
                bool isVisible = draggedColumn.Visible;


                DevExpress.XtraGrid.Columns.GridColumn objCol;
                objCol = null;
                objCol = allSignalsView.Columns.ColumnByFieldName(strFieldName);
                if (objCol != null)
                {
                    if (isVisible)
                    {
                        // The drop index from the dragged view is applied unchanged to each view.
                        objCol.VisibleIndex = e.DropInfo.Index;
                    }
                    objCol.OptionsColumn.ShowInCustomizationForm = !isVisible;
                    objCol.Visible = isVisible;

                }

                objCol = gridSecond.Columns.ColumnByFieldName(strFieldName);
                if (objCol != null)
                {
                    if (isVisible)
                    {
                        objCol.VisibleIndex = e.DropInfo.Index;
                    }
                    objCol.OptionsColumn.ShowInCustomizationForm = !isVisible;
                    objCol.Visible = isVisible;

                }

                objCol = thirdSignalsView.Columns.ColumnByFieldName(strFieldName);
                if (objCol != null)
                {
                    if (isVisible)
                    {
                        objCol.VisibleIndex = e.DropInfo.Index;
                    }
                    objCol.OptionsColumn.ShowInCustomizationForm = !isVisible;
                    objCol.Visible = isVisible;

                }
                objCol = alertView.Columns.ColumnByFieldName(strFieldName);
                if (objCol != null)
                {
                    if (isVisible)
                    {
                        objCol.VisibleIndex = e.DropInfo.Index;
                    }
                    objCol.OptionsColumn.ShowInCustomizationForm = !isVisible;
                    objCol.Visible = isVisible;

                }
                objCol = fifthSignalsView.Columns.ColumnByFieldName(strFieldName);
                if (objCol != null)
                {
                    if (isVisible)
                    {
                        objCol.VisibleIndex = e.DropInfo.Index;
                    }
                    objCol.OptionsColumn.ShowInCustomizationForm = !isVisible;
                    objCol.Visible = isVisible;
                }

            }
            // The field is recorded only while the sending view's customization form is open and
            // not disposed.
            DevExpress.XtraGrid.Views.Grid.GridView objSelectedGridview = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (objSelectedGridview != null)
            {
                if (objSelectedGridview != null && objSelectedGridview.CustomizationForm != null && !objSelectedGridview.CustomizationForm.IsDisposed)
                {
                    customizedColumns.Add(strFieldName);
                }
            }
            // Set on every drop, whether or not a column was dragged.
            DragDropFlag = true;

        }
        #endregion
        #region "GetViewId: (private-byte-GetViewId(DevExpress.XtraGrid.Views.Grid.GridView-objGridView))"
        /// <summary>
        /// Views are compared by their Name property, not by reference. A view that matches none of
        /// the five gets 63, the same value as allSignalsView.
        /// </summary>
        private byte GetViewId(DevExpress.XtraGrid.Views.Grid.GridView objGridView)
        {
            if (((DevExpress.XtraGrid.Views.Base.BaseView)objGridView).Name == ((DevExpress.XtraGrid.Views.Base.BaseView)allSignalsView).Name)
            {
                return 63;
            }
            else if (((DevExpress.XtraGrid.Views.Base.BaseView)objGridView).Name == ((DevExpress.XtraGrid.Views.Base.BaseView)gridSecond).Name)
            {
                return 64;
            }
            else if (((DevExpress.XtraGrid.Views.Base.BaseView)objGridView).Name == ((DevExpress.XtraGrid.Views.Base.BaseView)thirdSignalsView).Name)
            {
                return 65;
            }
            else if (((DevExpress.XtraGrid.Views.Base.BaseView)objGridView).Name == ((DevExpress.XtraGrid.Views.Base.BaseView)alertView).Name)
            {
                return 66;
            }
            else if (((DevExpress.XtraGrid.Views.Base.BaseView)objGridView).Name == ((DevExpress.XtraGrid.Views.Base.BaseView)fifthSignalsView).Name)
            {
                return 67;
            }

            return 63;
        }
        #endregion



        #region "ResetColumnSettings: (private-void-ResetColumnSettings(object-sender,-EventArgs-e))"

        /// <summary>
        /// Delegates to defaultColumnSetting with no checks of its own.
        /// </summary>
        private void ResetColumnSettings(object sender, EventArgs e)
        {

            defaultColumnSetting();
        }


        #endregion

        #region "ClearAllColumns: (private-void-ClearAllColumns(object-sender,-EventArgs-e))"

        /// <summary>
        /// Delegates to ClearAllColumn with no checks of its own.
        /// </summary>
        private void ClearAllColumns(object sender, EventArgs e)
        {
            ClearAllColumn();
        }

        #endregion

    }
    #endregion


}
