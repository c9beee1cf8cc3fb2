/*
 * Handles the signal tracker's grid and panel behaviour: grid focus, key and editor events, column
 * widths and skins, and horizontal scroll sync. It also wraps the native beep calls. Five stacked
 * panels inside leftPanel are expanded one at a time: each toggle handler owns one flag
 * (hasAlertSent, hasExitSent, hasStopSent, isDirty, isAlertShown), sets or clears its own flag and
 * clears the other four. Before expanding, a toggle stores the layout with saveposition; on the
 * next click of the same toggle it restores it with loadpositions. ShowHideProductWithSplitter and
 * OnShowAllClicked feed ArrangeProducts, which passes the visible panels to SetSignalPnls to dock
 * them and split the height between them. offsetY is the shared count used in every height
 * formula.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DevExpress.XtraEditors;
using System.Collections.Concurrent;
using DevExpress.LookAndFeel;


namespace HelperUtility
{
    /// <summary>
    /// Class for Trade Guide Tracker
    /// </summary>
    /// 
    public partial class TradeGuideSignalTracker : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region Variables

        /// <summary>
        /// Static, so one set of colours is shared by every tracker instance.
        /// </summary>
        static Color bullishColor = Color.FromArgb(44, 171, 64);
        static Color bearishColor = Color.Lime;
        static Color neutralColor = Color.Red;
        static Color alertColor = Color.FromArgb(232, 46, 36);
        /// <summary>
        /// Holds whatever NativeBeep.Instance is when the class is first initialised; it is static,
        /// so all trackers share it.
        /// </summary>
        static NativeBeep sharedState = NativeBeep.Instance;
        /// <summary>
        /// Static lock object, so code that locks on it is serialised across all tracker instances,
        /// not just within one.
        /// </summary>
        static object fileLock = new object();
        #endregion

        #region Events and Methods
        #region Split
        #region MessageBeeps
        private sealed partial class NativeBeep
        {
            /// <summary>
            /// The private constructor means instances can only be created inside NativeBeep
            /// itself.
            /// </summary>
            internal static readonly NativeBeep Instance;

            /// <summary>
            /// The values are passed unchanged as the uType argument of the Win32 MessageBeep call
            /// declared below.
            /// </summary>
            internal enum OldBeepTypes
            {
                SimpleBeep = -1,
                OK = 0x00000000,
                Information = 0x00000040,
                Warning = 0x00000030,
                Stop = 0x00000010
            }

            /// <summary>
            /// Win32 Beep, which plays a tone at dwFreq hertz for dwDuration milliseconds and
            /// reports success as a bool.
            /// </summary>
            [DllImport("kernel32.dll", EntryPoint = "Beep")]
            internal static extern bool Beep(int dwFreq, int dwDuration);

            [DllImport("User32.dll", EntryPoint = "MessageBeep")]
            internal static extern bool MessageBeep(OldBeepTypes uType);

            private NativeBeep()
            {
            }

            /// <summary>
            /// Thin instance wrapper over the static Beep import; the success flag it returns is
            /// discarded.
            /// </summary>
            internal void PlayBeep(int dwFreq, int dwDuration)
            {
                Beep(dwFreq, dwDuration);
            }
        }
        #endregion



        /// <summary>
        /// Grid focus changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnGridViewFocusChanged(object sender, EventArgs e)
        {
            // Any exception here is logged and swallowed, so a bad focus event never escapes into
            // the grid's event dispatch.
            try
            {
                if (showFlag)
                {
                    GridView viw = sender as GridView;
                    byte sCode = GetViewId(viw);
                    UpdateSummaryLabels(sCode, viw);
                }
                // showAllClick is true only while OnShowAllClicked runs, so filtering and the
                // drag-drop cleanup are skipped while a panel is being hidden.
                if (!showAllClick)
                {
                    GridView gridView = sender as GridView;
                    GridColumn clm = gridView.FocusedColumn;
                    // Quick filtering applies only to float or int columns whose displayed text
                    // starts with one of the overbought or oversold markers; any other focused
                    // cell leaves the filters as they are.
                    if (clm.ColumnType == typeof(float) || clm.ColumnType == typeof(int))
                    {
                        string value = Convert.ToString(gridView.FocusedValue);
                        if (value != null && (value.StartsWith(MyGlobals.OVER_SOLD) || value.StartsWith(MyGlobals.OVER_BOUGHT) ||
                            value.StartsWith(MyGlobals.OVER_SOLD_NEG) || value.StartsWith(MyGlobals.OVER_BOUGHT_NEG) || value.StartsWith(MyGlobals.OVER_BOUGHT_NO)))
                        {
                            // Builds the filter expression from the SET_FILTER format, with the
                            // column's field name and the focused value, so the view shows only
                            // rows that share that value.
                            clm.FilterInfo = new ColumnFilterInfo(string.Format(MyGlobals.SET_FILTER, clm.FieldName, gridView.FocusedValue));
                        }
                    }
                    byte sCode = GetViewId(gridView);
                    UpdateSummaryLabels(sCode, gridView);

                    // After a column drag-drop, each column named in customizedColumns is put back
                    // into the customization form of all five views. The list is then cleared and
                    // the flag reset, so this runs once per drag-drop.
                    if (DragDropFlag)
                    {
                        foreach (string items in customizedColumns)
                        {
                            allSignalsView.Columns[items.ToString()].OptionsColumn.ShowInCustomizationForm = true;
                            gridSecond.Columns[items.ToString()].OptionsColumn.ShowInCustomizationForm = true;
                            thirdSignalsView.Columns[items.ToString()].OptionsColumn.ShowInCustomizationForm = true;
                            alertView.Columns[items.ToString()].OptionsColumn.ShowInCustomizationForm = true;
                            fifthSignalsView.Columns[items.ToString()].OptionsColumn.ShowInCustomizationForm = true;
                        }

                        DragDropFlag = false;
                        customizedColumns.Clear();
                    }
                }

            }
            catch (Exception ex)
            {
                ex.Log();
            }

        }


        /// <summary>
        /// Grid key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnGridKeyDown(object sender, KeyEventArgs e)
        {

            // Arrow keys are consumed at the grid edges: Left on the first visible column and
            // Right on the last are marked handled, so the grid takes no action for them.
            Keys i = e.KeyCode;
            switch (i)
            {
                case Keys.Left:
                    GridView gv = sender as GridView;
                    if (gv.FocusedColumn == gv.VisibleColumns[0])
                        e.Handled = true;
                    break;
                case Keys.Right:
                    GridView gv1 = sender as GridView;
                    if (gv1.FocusedColumn == gv1.VisibleColumns[gv1.VisibleColumns.Count - 1])
                        e.Handled = true;
                    break;
                default:
                    // Ctrl+Y saves all grids, but only when neither Shift nor Alt is also held.
                    if (i == Keys.Y && e.Control && !e.Shift && !e.Alt)
                    {
                        SaveAllGrids();
                    }
                    break;
            }
        }

        /// <summary>
        /// Set Row Cell Editor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Negative row handles do not refer to data rows, so no editor is swapped for them.
            if (e.RowHandle < 0) return;
            object row = (sender as GridView).GetRow(e.RowHandle);
            if (row == null) return;

            TGSSignalBase signalBase = null;

            // Only rows of type TGSSignalBase get a custom button editor; any other row type keeps
            // the column's default editor.
            if (row is TGSSignalBase)
                signalBase = row as TGSSignalBase;

            if (signalBase == null) return;

            // Button chosen per row: "Sell" gives the open button and "Buy" the delete button. Any
            // other text gives the close button when BSAction is 'B', and the edit button
            // otherwise.
            if (e.Column.FieldName == "DisplayAction")
            {
                if (signalBase.DisplayAction == "Sell")
                {
                    e.RepositoryItem = repositoryButtonOpen;
                }
                else if (signalBase.DisplayAction == "Buy")
                {
                    e.RepositoryItem = repositoryButtonDelete;
                }
                else if (signalBase.BSAction == 'B')
                {
                    e.RepositoryItem = repositoryButtonClose;
                }
                else
                {
                    e.RepositoryItem = repositoryButtonEdit;
                }


            }
        }

        /// <summary>
        /// Apply column width or best fit
        /// </summary>
        /// <param name="name"></param>
        /// <param name="wdth"></param>
        /// <param name="bestfit"></param>
        void ApplyColumnWidth(string name, int wdth, bool bestfit = true)
        {
            // The same column name is applied to all five views, so it has to exist in each.
            // bestfit sizes each view's column to its own content, so the widths can differ;
            // otherwise every view gets exactly wdth.
            if (bestfit)
            {
                allSignalsView.Columns[name].BestFit();
                gridSecond.Columns[name].BestFit();
                thirdSignalsView.Columns[name].BestFit();
                alertView.Columns[name].BestFit();
                fifthSignalsView.Columns[name].BestFit();
            }
            else
            {                   
                allSignalsView.Columns[name].Width = wdth;
                gridSecond.Columns[name].Width = wdth;
                thirdSignalsView.Columns[name].Width = wdth;
                alertView.Columns[name].Width = wdth;
                fifthSignalsView.Columns[name].Width = wdth;               
            }
        }

        void TogglePanelOneExpanded(object sender, EventArgs e)
        {
            // When this toggle's flag is clear, the current layout is saved first so the next
            // click can restore it with loadpositions. chartHost then gets the height left after
            // the other panels shrink to 18-pixel header strips. Example: leftPanel 600, headerBar
            // 20, offsetY 5 gives 600 - (20 + 18) * 4 = 448.
            if (!hasAlertSent)
            {
                saveposition();
                // chartHost is only shown and resized when the subscription has an SB certificate.
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                {
                    chartHost.Visible = true;
                    chartHost.Height = leftPanel.Height - (headerBar.Height + 18) * (offsetY - 1);
                }
                bottomPanel.Height = 18;
                panelTwo.Height = 18;
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                    fourthPanel.Height = 18;
                else
                    fourthPanel.Height = 18;
                alertPanel.Height = 18;
            }
            else
            {
                loadpositions();
            }
            // Flips this panel's flag and clears the other four, so exactly one panel counts as
            // expanded and a later click on any other toggle expands rather than restores.
            hasAlertSent = !hasAlertSent;
            hasExitSent = false;
            hasStopSent = false;
            isDirty = false;
            isAlertShown = false;
        }


        void TogglePanelTwoExpanded(object sender, EventArgs e)
        {

            // Same pattern as TogglePanelOneExpanded, but bottomPanel takes the large height and
            // chartHost is only collapsed when the SB certificate is present.
            if (!hasExitSent)
            {
                saveposition();
                bottomPanel.Visible = true;
                bottomPanel.Height = leftPanel.Height - (headerBar.Height + 18) * (offsetY - 1);
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                    chartHost.Height = 18;
                panelTwo.Height = 18;
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                    fourthPanel.Height = 18;
                else
                    fourthPanel.Height = 18;
                alertPanel.Height = 18;
            }
            else
            {
                loadpositions();
            }

            // Only hasExitSent survives the toggle; clearing the other flags keeps the
            // one-expanded-panel rule.
            hasExitSent = !hasExitSent;
            hasAlertSent = false;
            hasStopSent = false;
            isDirty = false;
            isAlertShown = false;
        }



        void TogglePanelThreeExpanded(object sender, EventArgs e)
        {
            // Same pattern again, with panelTwo as the expanded panel.
            if (!hasStopSent)
            {
                saveposition();
                panelTwo.Visible = true;
                panelTwo.Height = leftPanel.Height - (headerBar.Height + 18) * (offsetY - 1);
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                    chartHost.Height = 18;
                bottomPanel.Height = 18;
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                    fourthPanel.Height = 18;
                else
                    fourthPanel.Height = 18;
                alertPanel.Height = 18;
            }
            else
            {
                loadpositions();
            }
            // hasStopSent flips and the other four flags are cleared.
            hasStopSent = !hasStopSent;
            hasAlertSent = false;
            hasExitSent = false;
            isDirty = false;
            isAlertShown = false;
        }



        void TogglePanelFourExpanded(object sender, EventArgs e)
        {

            // isDirty is the expanded flag for fourthPanel here, following the same save, expand
            // and restore cycle.
            if (!isDirty)
            {
                saveposition();
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                    chartHost.Height = 18;
                bottomPanel.Height = 18;
                panelTwo.Height = 18;
                // Example: leftPanel 500, headerBar 22, offsetY 3 gives 500 - 40 * 2 = 420 for
                // fourthPanel.
                fourthPanel.Height = leftPanel.Height - (headerBar.Height + 18)*(offsetY - 1);
                alertPanel.Height = 18;
            }
            else
            {
                loadpositions();
            }
            isDirty = !isDirty;
            hasAlertSent = false;
            hasExitSent = false;
            hasStopSent = false;
            isAlertShown = false;
        }



        void TogglePanelFiveExpanded(object sender, EventArgs e)
        {
            // The fifth toggle expands alertPanel, and isAlertShown is its flag.
            if (!isAlertShown)
            {
                saveposition();
                if (broadCastConverter.SubscriptionStatus.HasSBCertificate)
                    chartHost.Height = 18;
                bottomPanel.Height = 18;
                panelTwo.Height = 18;
                fourthPanel.Height = 18;
                alertPanel.Height = leftPanel.Height - (headerBar.Height + 18) * (offsetY - 1);
            }
            else
            {
                loadpositions();
            }
            isAlertShown = !isAlertShown;

            hasAlertSent = false;
            hasExitSent = false;
            hasStopSent = false;
            isDirty = false;
        }

        /// <summary>
        /// Grid Theme Settings
        /// </summary>
        /// <param name="value">Color Them</param>
        public void ApplyGridTheme(string value)
        {
            // The style is set to Skin so that the SkinName set next takes effect; the same skin
            // is given to all five grid controls.
            dataGrid.LookAndFeel.Style = LookAndFeelStyle.Skin;
            dataGrid.LookAndFeel.SkinName = value;

            positionGrid.LookAndFeel.Style = LookAndFeelStyle.Skin;
            positionGrid.LookAndFeel.SkinName = value;
                                                 
            orderGrid.LookAndFeel.Style = LookAndFeelStyle.Skin;
            orderGrid.LookAndFeel.SkinName = value;
                                                 
            alertGrid.LookAndFeel.Style = LookAndFeelStyle.Skin;
            alertGrid.LookAndFeel.SkinName = value;

            tradeGrid.LookAndFeel.Style = LookAndFeelStyle.Skin;
            tradeGrid.LookAndFeel.SkinName = value;
        }


        /// <summary>
        /// Hide the panel of the clicked button
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void OnShowAllClicked(object sender, EventArgs e)
        {
            // showAllClick is raised for the duration of the hide, so the focus-changed handler
            // skips its filtering while the layout changes.
            showAllClick = true;
            Button btn = (Button)sender;
            if (btn == null) return;
            // The button's grandparent is taken to be the product panel that holds it; if it is
            // not a Panel, the as-cast yields null and ShowHideProductWithSplitter does nothing.
            ShowHideProductWithSplitter(btn.Parent.Parent as Panel, false);
            showAllClick = false;
            SaveSettings();
        }

        /// <summary>
        /// Collapse the panel of the clicked button
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void OnPanelButtonClick(object sender, EventArgs e)
        {
            // Matches the clicked button by Name and collapses the matching panel to its 18-pixel
            // header, then persists the settings. Toggle flags are left unchanged.
            Button btn = (Button)sender;
            if (btn.Name == btnDetail.Name)
                chartHost.Height = 18;
            else if (btn.Name == btnLogin.Name)
                bottomPanel.Height = 18;
            else if (btn.Name == btnStop.Name)
                panelTwo.Height = 18;
            else if (btn.Name == btnClose.Name)
                fourthPanel.Height = 18;
            else if (btn.Name == btnFilter.Name)
                alertPanel.Height = 18;

            SaveSettings();
        }

        /// <summary>
        /// Show or Hide product with splitter and button
        /// </summary>
        public void ShowHideProductWithSplitter(Panel pnl, bool showHide)
        {
            try
            {
                // Showing is always allowed, but hiding only when more than one product panel is
                // visible, so the last visible panel can't be hidden. offsetY drops by one on each
                // hide, which shrinks the header space taken out in the height formulas.
                if (pnl != null && (showHide || prdList.Count(x=>x.Value.Visible) > 1))
                {
                    pnl.Visible = showHide;
                    if (!showHide)
                        offsetY--;
                    ArrangeProducts(false, true);
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Arrange Products
        /// </summary>
        /// <param name="showAll">Show all grid</param>
        public void ArrangeProducts(bool showAll, bool changeSize)
        {
            // Panels are ordered by Tag and splitters with visible ones first. orderPrdList is a
            // lazy query, so it is re-evaluated each time it is enumerated below.
            var orderPrdList = prdList.OrderBy(x => x.Value.Tag).Select(x => x.Value);
            var splitterList = splitters.OrderByDescending(x => x.Visible).ToList();
            // showAll clears leftPanel and makes every panel and splitter visible before the
            // layout is rebuilt.
            if (showAll)
            {
                leftPanel.Controls.Clear();
                foreach (Panel pnl in orderPrdList)
                {
                    pnl.Visible = true;
                }
                foreach (Splitter spltr in splitterList)
                {
                    spltr.Visible = true;
                }
            }

            // Only the first four panels by Tag are considered, and only the visible ones are
            // kept, in Tag order.
            var pnls = orderPrdList.Take(4).OrderByDescending(x => x.Visible).ThenBy(x => x.Tag).Where(x => x.Visible).ToList();
            if (pnls.Count > 0)
            {
                SetSignalPnls(leftPanel, pnls, splitterList, changeSize);
            }
        }

        /// <summary>
        /// Set sginals panels
        /// </summary>
        /// <param name="mainPnl">Main Panel</param>
        /// <param name="pnls">Panels list</param>
        /// <param name="spltCtrlnew">Spiler list</param>
        /// <param name="changeSize">changeSize</param>
        public void SetSignalPnls(Panel mainPnl, List<Panel> pnls, List<Splitter> spltCtrlnew, bool changeSize)
        {
            // Controls are added from the last panel to the first, so under WinForms docking the
            // first panel sits at the top and the last, docked Fill, takes the remaining space.
            // Splitter itm - 1 is added after panel itm, which places it between panels itm - 1
            // and itm.
            if (pnls.Count <= 0) return;
            List<int> hidePnlIndex = new List<int>();
            mainPnl.Controls.Clear();
            mainPnl.Visible = true;
            for (int itm = pnls.Count - 1; itm >= 0; itm--)
            {
                mainPnl.Controls.Add(pnls[itm]);
                if (itm > 0 && itm <= spltCtrlnew.Count)
                {
                    spltCtrlnew[itm - 1].Visible = true;
                    mainPnl.Controls.Add(spltCtrlnew[itm - 1]);
                }
                
                if(!pnls[itm].Visible)
                    hidePnlIndex.Add(itm);
            }

            // Indices are collected from highest to lowest. When every panel is hidden, one entry
            // is dropped so that pnls keeps a panel and the division below never divides by zero.
            if (hidePnlIndex.Count == pnls.Count)
            {
                hidePnlIndex.RemoveAt(0);
                pnls[0].Visible = true;
            }

            if (hidePnlIndex.Count > 0)
            {
                // The indices are in descending order, so each RemoveAt leaves the lower indices
                // still to be removed pointing at the same panels.
                for (int hck = 0; hck < hidePnlIndex.Count; hck++)
                {
                    pnls.RemoveAt(hidePnlIndex[hck]);
                }
            }        

            // Height per panel after taking out headerBar space for offsetY - 1 headers. Example:
            // 600, header 20, offsetY 4 and 3 panels gives (600 - 60) / 3 = 180.
            int hgt = (mainPnl.Height - (headerBar.Height * (offsetY - 1))) / pnls.Count;


            for (int itm = pnls.Count - 1; itm >= 0; itm--)
            {
                // The last remaining panel fills and the others dock to the top. Heights are only
                // reassigned when changeSize is true, so existing sizes are kept otherwise.
                if (itm == pnls.Count - 1)
                {
                    pnls[itm].Dock = DockStyle.Fill;
                }
                else
                {
                    pnls[itm].Dock = DockStyle.Top;
                }
                if (changeSize)
                    pnls[itm].Height = hgt;
            }
        }



        #endregion



        /// <summary>
        /// Check intraday call access
        /// </summary>
        /// <returns>true or false</returns>
        bool HasIntraCallAccess()
        {
            // When intraday calls are limited, access depends on the client type being non-zero;
            // without the limit, access is always granted.
            if (broadCastConverter.CallLimitedIntraProperty)
            {
                return broadCastConverter.TWSClientType != 0;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Disponse form Signal tracker
        /// </summary>
        /// <param name="disposing">Dispose true or false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Each sync handler copies historyView's horizontal scroll offset onto one view, so its
        /// columns line up with historyView.
        /// </summary>
        private void SyncFirstGridScroll(object sender, EventArgs e)
        {
            allSignalsView.LeftCoord = historyView.LeftCoord;
        }

        private void SyncSecondGridScroll(object sender, EventArgs e)
        {
            gridSecond.LeftCoord = historyView.LeftCoord;
        }

        private void SyncThirdGridScroll(object sender, EventArgs e)
        {
            thirdSignalsView.LeftCoord = historyView.LeftCoord;
        }

        private void SyncFourthGridScroll(object sender, EventArgs e)
        {
            alertView.LeftCoord = historyView.LeftCoord;
        }

        private void SyncFifthGridScroll(object sender, EventArgs e)
        {
            fifthSignalsView.LeftCoord = historyView.LeftCoord;
        }

        /// <summary>
        /// Predicate that matches a pair whose first item equals currentClientCode2; the second
        /// item is ignored.
        /// </summary>
        private bool IsSelectedKeyMatch(Tuple<string, string> item)
        {
            return item.Item1 == currentClientCode2;
        }

        /// <summary>
        /// True when stockSelections has the key that signalHelper builds from the item's exchange,
        /// scrip code and strategy type.
        /// </summary>
        private bool HasStockSelection(SaveTGSClientStockSelection item)
        {
            return stockSelections.ContainsKey(signalHelper.GetStockSelectionKey(item.Exch, item.ScripCode, item.StrategyType));
        }

        #endregion
    }
}
