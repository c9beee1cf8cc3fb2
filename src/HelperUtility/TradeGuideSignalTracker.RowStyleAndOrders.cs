/*
 * Handles grid, filter-editor and context-menu events for a docked signal-tracker window, and
 * submits order strategies built from a signal to a REST endpoint. Cell colours are chosen per row
 * from the signal's DisplayAction, then overridden per column from its numeric and text fields.
 * HighlightContextMenuItem caches the focused row's signal data in objTGSBaseSignalDataOSB.
 * PlaceOrderFromMenu later reads that cached signal, picks scrips for one or two legs, resolves
 * their descriptions and passes them to LTPCalculation and then APICalling. The Dispatch handlers
 * package owner and sender into small context objects and post each one's Forward method through
 * BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using HelperUtility;
using Newtonsoft.Json;
using RestSharp;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Cell-style handler for the signal grid. The colour is built in two passes: a row-wide
        /// base ForeColor from DisplayAction, with DisplayAction, TargetHitDisplay and
        /// CustomSLHitDisplay cells set inside that branch, then later column checks overwrite
        /// ForeColor for their own column. Moving the column checks above the DisplayAction branch
        /// would let the row-wide colour win. Rows that are not TGSSignalBase keep the grid's
        /// default appearance.
        /// </summary>
        private void ApplyRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            try
            {
                var View = sender as GridView;
                if (View != null)
                {
                    object row = View.GetRow(e.RowHandle);
                    if (row is TGSSignalBase)
                    {
                        TGSSignalBase objSignalObj = row as TGSSignalBase;
                        // DisplayAction is compared exactly, so case or spacing differences fall
                        // to the final else and paint the whole row white.
                        if (objSignalObj.DisplayAction == "NEW BUY POSN")
                        {

                            // Row-wide base colour for buy rows; the column checks below replace
                            // it only for their own column.
                            e.Appearance.ForeColor = bearishColor;

                            if (e.Column.FieldName == "DisplayAction")
                            {
                                e.Appearance.BackColor = bullishColor;
                                e.Appearance.ForeColor = Color.White;
                            }
                            // On a buy row the target cell is white once the target is hit and
                            // yellow until then.
                            if (e.Column.FieldName == "TargetHitDisplay")
                            {
                                if (objSignalObj.FlagTargetHit)
                                {
                                    e.Appearance.ForeColor = Color.White;
                                }
                                else
                                {
                                    e.Appearance.ForeColor = Color.Yellow;
                                }
                            }
                            // The stop-loss cell changes only when FlagCustomSLHit is set;
                            // otherwise it keeps the row's base colour.
                            if (e.Column.FieldName == "CustomSLHitDisplay")
                            {
                                if (objSignalObj.FlagCustomSLHit)
                                {
                                    e.Appearance.ForeColor = Color.White;
                                }
                            }


                        }
                        else if (objSignalObj.DisplayAction == "NEW SELL POSN")
                        {
                            // Sell rows mirror the buy branch, using neutralColor as the base and
                            // alertColor behind the action cell.
                            e.Appearance.ForeColor = neutralColor;

                            if (e.Column.FieldName == "DisplayAction")
                            {
                                e.Appearance.BackColor = alertColor;
                                e.Appearance.ForeColor = Color.White;
                            }
                            if (e.Column.FieldName == "TargetHitDisplay")
                            {
                                if (objSignalObj.FlagTargetHit)
                                {
                                    e.Appearance.ForeColor = Color.White;
                                }
                                else
                                {
                                    // Unhit target on a sell row uses a fixed magenta-like ARGB
                                    // colour instead of yellow.
                                    e.Appearance.ForeColor = Color.FromArgb(255, 0, 196);
                                }
                            }
                            if (e.Column.FieldName == "CustomSLHitDisplay")
                            {
                                if (objSignalObj.FlagCustomSLHit)
                                {
                                    e.Appearance.ForeColor = Color.White;
                                }
                            }
                        }
                        else
                        {
                            e.Appearance.ForeColor = Color.White;
                        }

                        // These checks run for every row kind, including the white default rows.
                        // ProfitPer of exactly 0 is not above zero, so it takes neutralColor, as
                        // any loss does.
                        if (e.Column.FieldName == "PercentProfitDisplay")
                        {
                            if (objSignalObj.ProfitPer > 0.0f)
                            {
                                e.Appearance.ForeColor = bearishColor;
                            }
                            else
                            {
                                e.Appearance.ForeColor = neutralColor;
                            }
                        }
                        if (e.Column.FieldName == "PremiumDiscount_Display")
                        {
                            if (objSignalObj.PremiumDiscount > 0.0f)
                            {
                                e.Appearance.ForeColor = bearishColor;
                            }
                            else
                            {
                                e.Appearance.ForeColor = neutralColor;
                            }
                        }
                        // Text columns are matched after Trim and ToLower, so " Bullish " and
                        // "+VE" both match. A value matching none of the listed words leaves the
                        // colour from earlier; for example Quality "neutral" on a NEW BUY POSN row
                        // stays bearishColor. Quality, FinTrend and Valuation must be non-null
                        // when their column is drawn, otherwise Trim throws and the catch only
                        // logs it.
                        if (e.Column.FieldName == "QualityDisplay")
                        {
                            if (objSignalObj.Quality.Trim().ToLower() == "bullish" || objSignalObj.Quality.Trim().ToLower() == "+ve")
                            {
                                e.Appearance.ForeColor = bearishColor;
                            }
                            else if (objSignalObj.Quality.Trim().ToLower() == "unclear" || objSignalObj.Quality.Trim().ToLower() == "inconclusive")
                            {
                                e.Appearance.ForeColor = Color.White;
                            }
                            else if (objSignalObj.Quality.Trim().ToLower() == "bearish")
                            {
                                e.Appearance.ForeColor = neutralColor;
                            }
                        }

                        if (e.Column.FieldName == "FinTrendDisplay")
                        {
                            if (objSignalObj.FinTrend.Trim().ToLower() == "positive" || objSignalObj.FinTrend.Trim().ToLower() == "improving" || objSignalObj.FinTrend.Trim().ToLower() == "foray from neutral to positive")
                            {
                                e.Appearance.ForeColor = bearishColor;
                            }
                            else if (objSignalObj.FinTrend.Trim().ToLower() == "neutral")
                            {
                                e.Appearance.ForeColor = Color.White;
                            }
                            else if (objSignalObj.FinTrend.Trim().ToLower() == "negative" || objSignalObj.FinTrend.Trim().ToLower() == "deteriorating")
                            {
                                e.Appearance.ForeColor = neutralColor;
                            }
                        }

                        if (e.Column.FieldName == "ValuationDisplay")
                        {
                            // Overvalued, very overvalued and oversold share one colour; fair
                            // valued and fairly valued are both accepted spellings.
                            if (objSignalObj.Valuation.Trim().ToLower() == "overvalued" || objSignalObj.Valuation.Trim().ToLower() == "oversold" || objSignalObj.Valuation.Trim().ToLower() == "very overvalued")
                            {
                                e.Appearance.ForeColor = neutralColor;
                            }
                            else if (objSignalObj.Valuation.Trim().ToLower() == "fair valued" || objSignalObj.Valuation.Trim().ToLower() == "fairly valued")
                            {
                                e.Appearance.ForeColor = Color.White;
                            }
                            else if (objSignalObj.Valuation.Trim().ToLower() == "undervalued" || objSignalObj.Valuation.Trim().ToLower() == "very undervalued")
                            {
                                e.Appearance.ForeColor = bearishColor;
                            }
                        }
                    }
                }
              

            }
            catch (Exception ex)
            { ex.Log(); }

        }

        /// <summary>
        /// Moves focus back to row handle 0, the first row in the view's current sort and filter
        /// order. Senders that are not GridView are ignored.
        /// </summary>
        private void ResetFocusedRow(object sender, EventArgs e)
        {
            try
            {
                if (sender is GridView)
                {
                    (sender as GridView).FocusedRowHandle = 0;
                }
            }
            catch (Exception ex)
            { ex.Log(); }

        }

        private void OpenFilterHelp(object sender, EventArgs e)
        {
            // Passes the configured help link to Process.Start, which opens it with the system's
            // default handler for that kind of target.
            System.Diagnostics.Process.Start(broadCastConverter.FilterHelpHyperLink);
        }

        /// <summary>
        /// Filter-editor hook that replaces the value editor for chosen properties: date pickers
        /// for the two date fields and drop-down lists for three others. Properties not listed keep
        /// the default editor. Each list is filled from a ToArray snapshot taken when the editor
        /// opens, so items added afterwards appear only the next time the editor is shown.
        /// </summary>
        private void ShowFilterValueEditor(object sender, ShowValueEditorEventArgs e)
        {
            if (e.CurrentNode.Property.Name == "DateAdded" || e.CurrentNode.Property.Name == "DOT_TargetHitDate")
            {
                e.CustomRepositoryItem = new RepositoryItemDateEdit();
            }
            else if (e.CurrentNode.Property.Name == "DisplayAction")
            {
                // DisplayAction values are offered from Strategy, CustomAssetClass from
                // closedStatuses and Timeframe from selectedColumns, in the order those
                // collections hold them.
                e.CustomRepositoryItem = new RepositoryItemComboBox();
                (e.CustomRepositoryItem as RepositoryItemComboBox).Items.AddRange(Strategy.ToArray());
            }
            else if (e.CurrentNode.Property.Name == "CustomAssetClass")
            {
                e.CustomRepositoryItem = new RepositoryItemComboBox();
                (e.CustomRepositoryItem as RepositoryItemComboBox).Items.AddRange(closedStatuses.ToArray());
            }
            else if (e.CurrentNode.Property.Name == "Timeframe")
            {
                e.CustomRepositoryItem = new RepositoryItemComboBox();
                (e.CustomRepositoryItem as RepositoryItemComboBox).Items.AddRange(selectedColumns.ToArray());
            }

        }

        /// <summary>
        /// Captures this form and the sender in a context object and posts its Forward method with
        /// BeginInvoke. It then runs on this control's UI thread after the current event handler
        /// has returned, not inside it.
        /// </summary>
        private void DispatchSignalRefresh(object sender, EventArgs e)
        {
            SenderForwarderA forwarder = new SenderForwarderA();
            forwarder.owner = this;
            forwarder.sender = sender;
            BeginInvoke(new Action(forwarder.Forward));
        }

        /// <summary>
        /// Builds an order request from the signal cached in objTGSBaseSignalDataOSB, so
        /// HighlightContextMenuItem must have run for the current row first. The clicked menu
        /// item's Name selects one of five layouts, each setting the strategy text, both directions
        /// and the price each leg's scrips are sorted around. If no name matches, firstLegScrips
        /// stays null, the guard's Length read throws, and the catch logs it.
        /// </summary>
        private void PlaceOrderFromMenu(object sender)
        {
            try
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                ScripData_Record[] firstLegScrips = null;
                ScripData_Record[] secondLegScrips = null;
                // Only the first leg's signal exchange is used for both legs' exchange-position
                // lookups below.
                char exch = objTGSBaseSignalDataOSB.Exch;
                int[] scripCodes = new int[2];
                string scripName = string.Empty;
                // Two specific resource-defined scrip names are replaced by other resource strings
                // before the scrip search; any other name is searched as it is.
                if (objTGSBaseSignalDataOSB.ScripName == StringResources.Strings.GetString(43992))
                {
                    scripName = StringResources.Strings.GetString(32228);
                }
                else if (objTGSBaseSignalDataOSB.ScripName == StringResources.Strings.GetString(32192))
                {
                    scripName = StringResources.Strings.GetString(32266);
                }
                else
                {
                    scripName = objTGSBaseSignalDataOSB.ScripName;
                }
                float entryPrice = objTGSBaseSignalDataOSB.EntryPrice;
                float target = objTGSBaseSignalDataOSB.Target;
                float stopLossPer = objTGSBaseSignalDataOSB.StopLossPer;
                float stopLoss = objTGSBaseSignalDataOSB.StopLoss;
                float peakProfitPer = objTGSBaseSignalDataOSB.PeakProfitPer;
                string firstScripDesc = "";
                string secondScripDesc = "";
                string firstDirection = "";
                string secondDirection = "";
                string strategy = "";
                string menuName = menuItem.Name;

                // Buy-first layout: the first leg is bought and the second sold. With BSAction 'B'
                // the second leg is searched around the target, otherwise around the stop loss,
                // and the third GetSortedScrips argument becomes 4 instead of 3.
                if (menuName == StringResources.Strings.GetString(174548))
                {
                    strategy = StringResources.Strings.GetString(174834);
                    firstDirection = "NEW BUY POSN";
                    secondDirection = "NEW SELL POSN";
                    if (objTGSBaseSignalDataOSB.BSAction == 'B')
                    {
                        firstLegScrips = GetSortedScrips(scripName, entryPrice, 3);
                        secondLegScrips = GetSortedScrips(scripName, target, 3);
                    }
                    else
                    {
                        firstLegScrips = GetSortedScrips(scripName, entryPrice, 4);
                        secondLegScrips = GetSortedScrips(scripName, stopLoss, 4);
                    }
                }
                else if (menuName == StringResources.Strings.GetString(174614))
                {
                    strategy = StringResources.Strings.GetString(174834);
                    firstDirection = "NEW SELL POSN";
                    secondDirection = "NEW BUY POSN";
                    if (objTGSBaseSignalDataOSB.BSAction == 'B')
                    {
                        firstLegScrips = GetSortedScrips(scripName, entryPrice, 3);
                        secondLegScrips = GetSortedScrips(scripName, stopLoss, 3);
                    }
                    else
                    {
                        firstLegScrips = GetSortedScrips(scripName, entryPrice, 4);
                        secondLegScrips = GetSortedScrips(scripName, target, 4);
                    }
                }
                else if (menuName == StringResources.Strings.GetString(174678))
                {
                    strategy = StringResources.Strings.GetString(174834);
                    firstLegScrips = GetSortedScrips(scripName, entryPrice, 3);
                    secondLegScrips = GetSortedScrips(scripName, entryPrice, 4);
                    if (objTGSBaseSignalDataOSB.BSAction == 'B')
                    {
                        firstDirection = "NEW BUY POSN";
                        secondDirection = "NEW BUY POSN";
                    }
                    else
                    {
                        firstDirection = "NEW SELL POSN";
                        secondDirection = "NEW SELL POSN";
                    }
                }
                else if (menuName == StringResources.Strings.GetString(174732))
                {
                    strategy = StringResources.Strings.GetString(174834);
                    firstLegScrips = GetSortedScrips(scripName, target, 3);
                    secondLegScrips = GetSortedScrips(scripName, stopLoss, 4);
                    if (objTGSBaseSignalDataOSB.BSAction == 'B')
                    {
                        firstDirection = "NEW BUY POSN";
                        secondDirection = "NEW BUY POSN";
                    }
                    else
                    {
                        firstDirection = "NEW SELL POSN";
                        secondDirection = "NEW SELL POSN";
                    }
                }
                else if (menuName == StringResources.Strings.GetString(174786))
                {
                    strategy = StringResources.Strings.GetString(174866);
                    if (objTGSBaseSignalDataOSB.BSAction == 'B')
                    {
                        firstLegScrips = GetSortedScrips(scripName, entryPrice, 3);
                    }
                    else
                    {
                        firstLegScrips = GetSortedScrips(scripName, entryPrice, 4);
                    }
                    firstDirection = "NEW BUY POSN";
                    secondDirection = "";
                }

                // The guard passes when either leg has at least two matches, so a strategy can
                // continue with a one-element first leg; an empty leg also stops here, because
                // firstLegScrips[0] and secondLegScrips[0] are read below.
                if (firstLegScrips.Length == 0 || (secondLegScrips != null && secondLegScrips.Length == 0) || (firstLegScrips.Length < 2 && (secondLegScrips == null || secondLegScrips.Length < 2)))
                {
                    MessageBox.Show(StringResources.Strings.GetString(174888) + scripName, StringResources.Strings.GetString(174988), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Only element 0 of each sorted leg is used. A single-leg order stores code 0 for
                // the second leg, and the lookups below still run with that 0.
                if (secondLegScrips == null)
                {
                    scripCodes[0] = firstLegScrips[0].Code;
                    scripCodes[1] = 0;
                }
                else
                {
                    scripCodes[0] = firstLegScrips[0].Code;
                    scripCodes[1] = secondLegScrips[0].Code;
                }

                // Each code is mapped to an exchange position and then to a scrip index inside
                // that exchange's table, so the pair of values is needed to reach a ScripData
                // record.
                int firstExchPos = IntellectExtensions.GetExchPosOnCode(exch, scripCodes[0]);
                int firstScripIndex = broadCastConverter.ExchData[firstExchPos].LocateScripByCode(scripCodes[0]);
                int secondExchPos = IntellectExtensions.GetExchPosOnCode(exch, scripCodes[1]);
                // The second leg's scrip index is looked up in its own exchange (secondExchPos),
                // the same table its description below is read from.
                int secondScripIndex = broadCastConverter.ExchData[secondExchPos].LocateScripByCode(scripCodes[1]);

                if (secondLegScrips == null)
                {
                    // The description is the first DescLength characters of the record's Desc
                    // buffer. For example, a DescLength of 9 turns a longer padded buffer into a
                    // 9-character name.
                    firstScripDesc = new string(exchangeData[firstExchPos].ScripData[firstScripIndex].Desc, 0, (int)exchangeData[firstExchPos].ScripData[firstScripIndex].DescLength);
                    secondScripDesc = "";
                }
                else
                {
                    firstScripDesc = new string(exchangeData[firstExchPos].ScripData[firstScripIndex].Desc, 0, (int)exchangeData[firstExchPos].ScripData[firstScripIndex].DescLength);
                    secondScripDesc = new string(exchangeData[secondExchPos].ScripData[secondScripIndex].Desc, 0, (int)exchangeData[secondExchPos].ScripData[secondScripIndex].DescLength);
                }

                // LTPCalculation must complete before APICalling. The fields rateSum, minPanelSize
                // and maxPanelSize are read as arguments only after it returns, and they are sent
                // as the target entry, target exit and stop-loss spread values.
                LTPCalculation(exch, scripCodes, peakProfitPer, stopLossPer, firstDirection, secondDirection);
                APICalling(strategy, firstScripDesc, secondScripDesc, firstDirection, secondDirection, rateSum, minPanelSize, maxPanelSize, broadCastConverter.LoggedinUser);
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Same deferral pattern as DispatchSignalRefresh, using a RowRefreshContext.
        /// </summary>
        private void DispatchRowRefresh(object sender, EventArgs e)
        {
            RowRefreshContext context = new RowRefreshContext();
            context.owner = this;
            context.sender = sender;
            BeginInvoke(new Action(context.Forward));
        }

        /// <summary>
        /// Same deferral pattern, using a SenderForwarderC.
        /// </summary>
        private void DispatchTabRefresh(object sender, EventArgs e)
        {
            SenderForwarderC forwarder = new SenderForwarderC();
            forwarder.owner = this;
            forwarder.sender = sender;
            BeginInvoke(new Action(forwarder.Forward));
        }

        /// <summary>
        /// Same deferral pattern, using a GridRefreshContext.
        /// </summary>
        private void DispatchGridRefresh(object sender, EventArgs e)
        {
            GridRefreshContext context = new GridRefreshContext();
            context.owner = this;
            context.sender = sender;
            BeginInvoke(new Action(context.Forward));
        }

        /// <summary>
        /// Same deferral pattern, using a ColumnRefreshContext.
        /// </summary>
        private void DispatchColumnRefresh(object sender, EventArgs e)
        {
            ColumnRefreshContext context = new ColumnRefreshContext();
            context.owner = this;
            context.sender = sender;
            BeginInvoke(new Action(context.Forward));
        }

        /// <summary>
        /// Marks the menu item as selected and refreshes objTGSBaseSignalDataOSB from the grid the
        /// context menu was opened on. PlaceOrderFromMenu depends on that cached value. If any cast
        /// in the chain yields null, the resulting exception is logged and the cache keeps its
        /// previous signal.
        /// </summary>
        private void HighlightContextMenuItem(object sender, EventArgs e)
        {
            try
            {
                (sender as ToolStripMenuItem).ForeColor = Constants.SELECTED_ITEM_COLOR;
                // Walks from the menu item to its ContextMenuStrip, then to the GridControl that
                // opened the strip, then to that control's main view.
                GridView gvOSB = (((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl as GridControl).MainView as GridView;
                int rowHandle = gvOSB.FocusedRowHandle;
                var row = gvOSB.GetRow(rowHandle) as TGSSignalBase;
                objTGSBaseSignalDataOSB = GetTGSBaseSignalDataForOSB(gvOSB);
            }


            catch (Exception ex)
            {
                ex.Log();
            }

        }

        /// <summary>
        /// Restores the module's normal text colour on the item; pairs with the selected colour set
        /// on highlight.
        /// </summary>
        private void ResetMenuItemColor(object s, EventArgs e)
        {
            try
            {
                (s as ToolStripMenuItem).ForeColor = Constants.MODULE_FORE_COLOR;
            }
            catch (Exception ex)
            { ex.Log(); }
            


        }

        /// <summary>
        /// Asks the broadcast converter to raise an outgoing message that opens the focused row's
        /// scrip in market watch. A focused handle with no TGSSignalBase row, such as a group row,
        /// sends nothing. There is no try block here, so a broken sender chain throws to the
        /// caller.
        /// </summary>
        private void SendExchangeMessage(object sender, EventArgs e)
        {
            GridView gvOSB = (((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl as GridControl).MainView as GridView;
            int rowHandle = gvOSB.FocusedRowHandle;
            TGSSignalBase row = gvOSB.GetRow(rowHandle) as TGSSignalBase;
            if (row == null)
                return;
            // The payload is the scrip code and exchange position joined by a pipe; for example
            // code 500325 at position 1 becomes "500325|1".
            var ExchPos = IntellectExtensions.GetExchPosOnCode(row.Exch, row.ScripCode);
            broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.TWSGoOnProductNShareMktWatch,
                row.ScripCode.ToString() + "|" + ExchPos.ToString());
        }

        /// <summary>
        /// Same colour change as the first step of HighlightContextMenuItem, without touching the
        /// cached signal.
        /// </summary>
        private void SetMenuItemSelectedColor(object s, EventArgs e)
        {
            try
            {
                (s as ToolStripMenuItem).ForeColor = Constants.SELECTED_ITEM_COLOR;
            }
            catch (Exception ex)
            { ex.Log(); }
           
        }

        /// <summary>
        /// Same effect as ResetMenuItemColor.
        /// </summary>
        private void SetMenuItemModuleColor(object s, EventArgs e)
        {
            try
            {
                (s as ToolStripMenuItem).ForeColor = Constants.MODULE_FORE_COLOR;
            }
            catch (Exception ex)
            { ex.Log(); }
           
        }

        /// <summary>
        /// Posts one JSON body to an endpoint whose address comes from a string resource, then
        /// reports the result in a message box.
        /// </summary>
        internal void APICalling(string Strategy,string ScripName1,string ScripName2,string Direction1,string Direction2,float targetEntry,float targetExit,float slSpread, string LoggedinUser)
        {
            try
            {
                var client = new RestClient(StringResources.Strings.GetString(175000));
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/json");
                // SignalPayload takes 27 positional strings, and their order is the payload
                // layout. Strategy and the fixed "(T+1)" come first, then each leg's name,
                // direction and two resource values, then nine empty fields, the three numbers,
                // three resource values, "WA" and the user. The numbers go through
                // Convert.ToString with the current culture, so 12.5 may become "12,5" on a
                // comma-decimal system.
                var body = JsonConvert.SerializeObject(new SignalPayload<string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string>(
                    Strategy,
                    "(T+1)",
                    ScripName1,
                    Direction1,
                    StringResources.Strings.GetString(12690),
                    StringResources.Strings.GetString(12690),
                    ScripName2,
                    Direction2,
                    StringResources.Strings.GetString(12690),
                    StringResources.Strings.GetString(12690),
                    "", "", "", "", "", "", "", "", "",
                    Convert.ToString(targetEntry),
                    Convert.ToString(targetExit),
                    Convert.ToString(slSpread),
                    StringResources.Strings.GetString(2556),
                    StringResources.Strings.GetString(2556),
                    StringResources.Strings.GetString(2556),
                    "WA",
                    Convert.ToString(broadCastConverter.LoggedinUser)));
                request.AddParameter("application/json", body, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                // Success is recognised only by the substring "record(s) saved" in the response
                // body; any other content, including an empty body, shows the
                // contact-administrator message.
                if (response.Content.Contains("record(s) saved"))
                {
                    MessageBox.Show("Your request submitted successfully!", "Success Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Please contact administrator.", "Success Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }


            
        }
    }

}
