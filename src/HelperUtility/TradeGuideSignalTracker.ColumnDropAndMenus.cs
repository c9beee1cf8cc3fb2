/*
 * Handles the behaviour of five DevExpress grid views hosted on a docking panel. It picks a view
 * or signal list by a byte layout index, recolours ToolStrip menu items, copies a column shown
 * from one view's customization form onto the other views, formats numeric and date cell text, and
 * trims the column-header popup menu. Each HandleColumnDrop handler runs in two phases. Called
 * with a GridView as sender, it attaches itself to the DoubleClick of the customization form's
 * first control; the later DoubleClick call, with the list box as sender, does the column work.
 * That work updates the customizedColumns and DragDropFlag fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Messaging;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Customization;
using DevExpress.XtraEditors.Customization;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Sends an OpenLink outgoing message through broadCastConverter, passing the converter's
        /// own ServiceReqHyperLink value as the link. Nothing is checked or caught here, so any
        /// failure in the converter reaches the caller of this event handler.
        /// </summary>
        private void OpenServiceLink(object sender, EventArgs e)
        {
            broadCastConverter.RaiseOutMsgEventForTWS(TNewMsgTypeOut.OpenLink, broadCastConverter.ServiceReqHyperLink);
        }

        /// <summary>
        /// Maps a byte layout index to one of the five grid views. Only 63 through 67 are matched;
        /// any other value, including 0, falls back to allSignalsView rather than failing, so a bad
        /// index silently selects the first view.
        /// </summary>
        private GridView SelectGridView(byte layoutIndex)
        {
            switch (layoutIndex)
            {
                case 63:
                    return allSignalsView;
                case 64:
                    return gridSecond;
                case 65:
                    return thirdSignalsView;
                case 66:
                    return alertView;
                case 67:
                    return fifthSignalsView;
                default:
                    return allSignalsView;
            }
        }

        /// <summary>
        /// Maps the same byte layout index to a BindingList of signals. The pairing of index to
        /// field is not the same as in SelectGridView: for example 65 gives alertSignals here but
        /// thirdSignalsView there. Any unmatched index returns queuedSignals, which no numbered
        /// case returns.
        /// </summary>
        private BindingList<TGSSignalBase> SelectSignalList(byte layoutIndex)
        {
            switch (layoutIndex)
            {
                case 63:
                    return allSignals;
                case 64:
                    return closedSignals;
                case 65:
                    return alertSignals;
                case 66:
                    return fourthSignals;
                case 67:
                    return fifthSignals;
                default:
                    return queuedSignals;
            }
        }

        /// <summary>
        /// Sets the sender's text colour to Constants.MODULE_FORE_COLOR. The sender is cast to
        /// ToolStripMenuItem, so attaching this to any other kind of sender throws
        /// InvalidCastException, which is logged and leaves the colour unchanged.
        /// </summary>
        private void ApplyModuleColorOnMenuOne(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.MODULE_FORE_COLOR;
            }
            catch (Exception exp)
            {
                exp.Log();
            }
        }

        /// <summary>
        /// Counterpart of ApplyModuleColorOnMenuOne that applies Constants.SELECTED_ITEM_COLOR
        /// instead; the cast and the logging of failures work the same way.
        /// </summary>
        private void ApplySelectedColorOnMenuOne(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.SELECTED_ITEM_COLOR;
            }
            catch (Exception exp)
            {
                exp.Log();
            }
        }

        /// <summary>
        /// Same body as ApplyModuleColorOnMenuOne. Kept as a separate method, so it can be wired to
        /// a second menu and changed without affecting the first.
        /// </summary>
        private void ApplyModuleColorOnMenuTwo(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.MODULE_FORE_COLOR;
            }
            catch (Exception exp)
            {
                exp.Log();
            }
        }

        /// <summary>
        /// Same body as ApplySelectedColorOnMenuOne, applying SELECTED_ITEM_COLOR to the sender,
        /// for the second menu.
        /// </summary>
        private void ApplySelectedColorOnMenuTwo(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.SELECTED_ITEM_COLOR;
            }
            catch (Exception exp)
            {
                exp.Log();
            }
        }

        /// <summary>
        /// Applies SELECTED_ITEM_COLOR to the sender for the third menu; a sender that is not a
        /// ToolStripMenuItem is logged, not rethrown.
        /// </summary>
        private void ApplySelectedColorOnMenuThree(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.SELECTED_ITEM_COLOR;
            }
            catch (Exception exp)
            {
                exp.Log();
            }

        }

        /// <summary>
        /// Applies MODULE_FORE_COLOR to the sender for the third menu, undoing
        /// ApplySelectedColorOnMenuThree on the same item.
        /// </summary>
        private void ApplyModuleColorOnMenuThree(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Constants.MODULE_FORE_COLOR;
            }
            catch (Exception exp)
            {
                exp.Log();
            }
        }

        /// <summary>
        /// Serves the first view (allSignalsView) and copies a column shown there onto gridSecond,
        /// thirdSignalsView, alertView and fifthSignalsView; the first view itself is not changed
        /// here. With a GridView sender it only wires itself up. Any other sender is cast to
        /// CustomCustomizationListBox without a try/catch, so an unexpected sender type throws to
        /// the caller.
        /// </summary>
        private void HandleColumnDropOne(object sender, EventArgs e)
        {
            GridView thisView = sender as GridView;
            if (thisView != null)
            {
                // Removing before adding keeps exactly one subscription however often this phase
                // runs. Without it, each call would add another handler, and one double-click
                // would repeat the column work. Controls[0] is assumed to be the list box that
                // raises the later call.
                thisView.CustomizationForm.Controls[0].DoubleClick -= HandleColumnDropOne;
                thisView.CustomizationForm.Controls[0].DoubleClick += HandleColumnDropOne;
            }
            else
            {
                // PressedItem is the entry double-clicked in the customization list. If it is not
                // a GridColumn, for example a band or nothing, the as-cast gives null and the
                // whole update is skipped.
                GridColumn column = ((CustomizationFormBase)((CustomCustomizationListBox)sender).CustomizationForm).PressedItem as GridColumn;

                if (column != null)
                {
                    GridColumn findColumn = null;

                    // Columns are matched across views by FieldName, not by object, because each
                    // view owns its own GridColumn instances. A view that has no column with that
                    // field name is left alone.
                    findColumn = gridSecond.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        // Hiding the column from the customization form stops it being offered
                        // again in that view once it is visible. Setting Visible makes it appear
                        // as a grid column.
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }

                    findColumn = thirdSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }

                    findColumn = alertView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = fifthSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    

                    // findColumn still holds the result of the fifthSignalsView lookup, so the
                    // field name is added to customizedColumns only when that view has the column.
                    // customizedColumns.Add is called on every qualifying double-click, so
                    // repeated double-clicks on the same field call it again.
                    if (findColumn != null)
                    {

                        customizedColumns.Add(column.FieldName);
                    }

                    // Set whenever a column was pressed, even if no other view had a matching
                    // column. It is never cleared in these handlers.
                    DragDropFlag = true;


                }
            }
        }

        /// <summary>
        /// Same two-phase logic as HandleColumnDropOne, for gridSecond: a pressed column is shown
        /// in allSignalsView, thirdSignalsView, alertView and fifthSignalsView, and hidden from
        /// their customization forms.
        /// </summary>
        private void HandleColumnDropTwo(object sender, EventArgs e)
        {
            GridView thisView = sender as GridView;
            if (thisView != null)
            {
                thisView.CustomizationForm.Controls[0].DoubleClick -= HandleColumnDropTwo;
                thisView.CustomizationForm.Controls[0].DoubleClick += HandleColumnDropTwo;
            }
            else
            {
                // The list box sender is cast directly, so this handler must only be attached to a
                // view or to its customization list box.
                GridColumn column = ((CustomizationFormBase)((CustomCustomizationListBox)sender).CustomizationForm).PressedItem as GridColumn;

                if (column != null)
                {
                    GridColumn findColumn = null;

                    findColumn = allSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }

                    findColumn = thirdSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }

                    findColumn = alertView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = fifthSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }

                    // As in the other handlers, this tests only the last lookup, here
                    // fifthSignalsView, before recording the field name.
                    if (findColumn != null)
                    {
                        customizedColumns.Add(column.FieldName);
                    }
                    DragDropFlag = true;
                }
            }
        }

        /// <summary>
        /// Handler for thirdSignalsView; copies the pressed column to allSignalsView, gridSecond,
        /// alertView and fifthSignalsView.
        /// </summary>
        private void HandleColumnDropThree(object sender, EventArgs e)
        {
            GridView thisView = sender as GridView;
            if (thisView != null)
            {
                thisView.CustomizationForm.Controls[0].DoubleClick -= HandleColumnDropThree;
                thisView.CustomizationForm.Controls[0].DoubleClick += HandleColumnDropThree;
            }
            else
            {
                GridColumn column = ((CustomizationFormBase)((CustomCustomizationListBox)sender).CustomizationForm).PressedItem as GridColumn;

                if (column != null)
                {
                    GridColumn findColumn = null;
                    findColumn = allSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = gridSecond.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = alertView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = fifthSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    // Depends on the fifthSignalsView lookup just above, as in the first two
                    // handlers.
                    if (findColumn != null)
                    {
                        customizedColumns.Add(column.FieldName);
                    }
                    DragDropFlag = true;
                }
            }
        }

        /// <summary>
        /// Handler for alertView; copies the pressed column to allSignalsView, gridSecond,
        /// thirdSignalsView and fifthSignalsView.
        /// </summary>
        private void HandleColumnDropFour(object sender, EventArgs e)
        {
            GridView thisView = sender as GridView;
            if (thisView != null)
            {
                thisView.CustomizationForm.Controls[0].DoubleClick -= HandleColumnDropFour;
                thisView.CustomizationForm.Controls[0].DoubleClick += HandleColumnDropFour;
            }
            else
            {
                GridColumn column = ((CustomizationFormBase)((CustomCustomizationListBox)sender).CustomizationForm).PressedItem as GridColumn;

                if (column != null)
                {
                    GridColumn findColumn = null;
                    findColumn = allSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = gridSecond.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = thirdSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = fifthSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    if (findColumn != null)
                    {
                        customizedColumns.Add(column.FieldName);
                    }
                    DragDropFlag = true;
                }
            }
        }

        /// <summary>
        /// Handler for fifthSignalsView; copies the pressed column to the other four views in the
        /// order allSignalsView, gridSecond, thirdSignalsView, alertView.
        /// </summary>
        private void HandleColumnDropFive(object sender, EventArgs e)
        {
            GridView thisView = sender as GridView;
            if (thisView != null)
            {
                thisView.CustomizationForm.Controls[0].DoubleClick -= HandleColumnDropFive;
                thisView.CustomizationForm.Controls[0].DoubleClick += HandleColumnDropFive;
            }
            else
            {
                GridColumn column = ((CustomizationFormBase)((CustomCustomizationListBox)sender).CustomizationForm).PressedItem as GridColumn;

                if (column != null)
                {
                    GridColumn findColumn = null;
                    findColumn = allSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = gridSecond.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = thirdSignalsView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    findColumn = alertView.Columns.ColumnByFieldName(column.FieldName);
                    if (findColumn != null)
                    {
                        findColumn.OptionsColumn.ShowInCustomizationForm = false;
                        findColumn.Visible = true;
                    }
                    // Here the last view searched is alertView, so recording the field name in
                    // customizedColumns depends on alertView having the column.
                    if (findColumn != null)
                    {
                        customizedColumns.Add(column.FieldName);
                    }
                    DragDropFlag = true;
                }
            }
        }

        /// <summary>
        /// Replaces the display text of number and date cells; any other column keeps its default
        /// text. Every error, such as a null sender, a cell value of an unexpected type, or a null
        /// date, is caught and logged, and the cell then shows its unchanged default text.
        /// </summary>
        void FormatCustomColumnText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            ColumnView View = sender as ColumnView;
            try
            {
                // Only non-negative row handles are data rows; group rows and other special rows
                // have negative handles and are skipped.
                if (e.RowHandle > -1)
                {
                    var row = View.GetRow(e.RowHandle);
                    TGSSignalBase signal = null;

                    if (row is TGSSignalBase)
                        signal = row as TGSSignalBase;

                    // Rows whose object is not a TGSSignalBase keep their default text.
                    if (signal == null) return;

                    char Exchange = signal.Exch;
                    // Both branches use the same seven optional fraction digits. With "#,##0." the
                    // result has a thousands separator, at least one integer digit, and up to
                    // seven decimals with trailing zeros dropped. For example 1234.5 shows as
                    // "1,234.5", and 0.123456789 rounds to "0.1234568".
                    string formatString = "#######";
                    if (Exchange == 'C' || Exchange == 'E')
                    {
                        formatString = "#######";
                    }


                    // Chooses by the CLR type name of the column in upper case, so a double column
                    // matches "DOUBLE" and a System.Single column matches "SINGLE". The cell value
                    // is unboxed to that exact type; a null or differently typed value throws, and
                    // the exception is logged.
                    switch (e.Column.ColumnType.Name.ToUpper())
                    {
                        case "DOUBLE":
                            {
                                double Quotes = (double)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                                e.DisplayText = Quotes.ToString("#,##0" + "." + formatString).Replace(".0000000", "");
                                break;
                            }
                        case "DECIMAL":
                            {
                                decimal Quotes = (decimal)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                                e.DisplayText = Quotes.ToString("#,##0" + "." + formatString).Replace(".0000000", "");
                                break;
                            }
                        case "FLOAT":
                            {
                                float Quotes = (float)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                                e.DisplayText = Quotes.ToString("#,##0" + "." + formatString).Replace(".0000000", "");
                                break;
                            }
                        case "SINGLE":
                            {
                                // Single-typed columns are formatted only when their field name is
                                // in this list; any other Single column keeps the grid's default
                                // text.
                                if (e.Column.FieldName == "Price" || e.Column.FieldName == "InitialStopPrice" || e.Column.FieldName == "EntryStop" || e.Column.FieldName == "CP" ||
                                    e.Column.FieldName == "PnLFixedProfitTarget" || e.Column.FieldName == "PnLRiskMgmtTarget" || e.Column.FieldName == "PnLStaticStop" ||
                                    e.Column.FieldName == "PnLBreakEvenStop" || e.Column.FieldName == "PnLBracketClosingPrice" || e.Column.FieldName == "ExitAt" ||
                                   e.Column.FieldName == "WeeklyPrimaryVR" || e.Column.FieldName == "WeeklySecondaryVR" || e.Column.FieldName == "WeeklySuperVR" || e.Column.FieldName == "EntryPrice" || e.Column.FieldName == "ExitPrice" || e.Column.FieldName == "ExitStop")
                                {
                                    float Quotes = (float)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                                    e.DisplayText = Quotes.ToString("#,##0" + "." + formatString).Replace(".0000000", "");

                                }

                                break;
                            }

                    }



                    // The date columns are handled after the numeric switch, so these assignments
                    // take effect for the Entered and Closed columns.
                    if (e.Column.FieldName == "Entered")
                    {
                        // The cell is unboxed to DateTime before EntryTime is checked. A null
                        // Entered value therefore throws, and is logged, even when the row has no
                        // entry time.
                        var Entered = (DateTime)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                        // An EntryTime of 0 means no entry, so the cell is blank instead of
                        // showing the stored date. Otherwise a date such as 3 March 2021 15:04:05
                        // shows as "3/3/2021 3:04:05 PM" in an English culture.
                        if (signal.EntryTime != 0)
                        {
                            e.DisplayText = Entered.ToString("M/d/yyyy h:mm:ss tt");
                        }
                        else
                        {
                            e.DisplayText = "";
                        }
                    }

                    if (e.Column.FieldName == "Closed")
                    {
                        // Unlike Entered, the value is unboxed only when ExitTime is non-zero, so
                        // a null Closed value on a row with no exit simply shows blank.
                        var Closed = View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                        if (signal.ExitTime != 0)
                        {
                            DateTime cloe = (DateTime)Closed;
                            e.DisplayText = cloe.ToString("M/d/yyyy h:mm:ss tt");
                        }
                        else
                        {

                            e.DisplayText = "";
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                exp.Log();
            }
        }

        /// <summary>
        /// Linear search of the popup's items for the first whose Tag equals the given
        /// GridStringId; returns null when none matches. Each Tag is unboxed to GridStringId, so an
        /// item whose Tag is null or of another type throws. The only caller shown catches and logs
        /// that.
        /// </summary>
        private DevExpress.Utils.Menu.DXMenuItem FindMenuItemByStringId(DevExpress.Utils.Menu.DXPopupMenu menu, GridStringId id)
        {
            foreach (DevExpress.Utils.Menu.DXMenuItem item in menu.Items)
            {
                if ((GridStringId)item.Tag == id)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// For a column-header menu, removes up to eight built-in commands (group box, group by
        /// column, both sorts, clear sorting, filter editor, best fit, auto filter row), each only
        /// if present. For any other menu type, right-clicking a data row focuses that row and
        /// opens gridContextMenu at the click point.
        /// </summary>
        private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {

                if (e.MenuType == GridMenuType.Column)
                {
                    DevExpress.Utils.Menu.DXMenuItem grouping = FindMenuItemByStringId(e.Menu, GridStringId.MenuColumnGroupBox);
                    if (grouping != null)
                    {
                        // Each item is hidden or disabled and then removed. The removal casts
                        // e.Menu to DXSubMenuItem, and if that cast fails the exception jumps to
                        // the catch, so the remaining items stay in the menu.
                        grouping.Visible = false;
                        ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Remove(grouping);
                    }

                    DevExpress.Utils.Menu.DXMenuItem GroupByThisColumn = FindMenuItemByStringId(e.Menu, GridStringId.MenuColumnGroup);
                    if (GroupByThisColumn != null)
                    {
                        GroupByThisColumn.Enabled = false;
                        ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Remove(GroupByThisColumn);
                    }

                    DevExpress.Utils.Menu.DXMenuItem SortDescending = FindMenuItemByStringId(e.Menu, GridStringId.MenuColumnSortDescending);
                    if (SortDescending != null)
                    {
                        SortDescending.Enabled = false;
                        ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Remove(SortDescending);
                    }

                    DevExpress.Utils.Menu.DXMenuItem SortAscending = FindMenuItemByStringId(e.Menu, GridStringId.MenuColumnSortAscending);
                    if (SortAscending != null)
                    {
                        SortAscending.Enabled = false;
                        ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Remove(SortAscending);
                    }

                    DevExpress.Utils.Menu.DXMenuItem RemoveColumnSorting = FindMenuItemByStringId(e.Menu, GridStringId.MenuColumnClearSorting);
                    if (RemoveColumnSorting != null)
                    {
                        RemoveColumnSorting.Enabled = false;
                        ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Remove(RemoveColumnSorting);
                    }

                    DevExpress.Utils.Menu.DXMenuItem FieldList = FindMenuItemByStringId(e.Menu, GridStringId.MenuColumnFilterEditor);
                    if (FieldList != null)
                    {
                        FieldList.Enabled = false;
                        ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Remove(FieldList);
                    }

                    DevExpress.Utils.Menu.DXMenuItem BestFit = FindMenuItemByStringId(e.Menu, GridStringId.MenuColumnBestFit);
                    if (BestFit != null)
                    {
                        BestFit.Enabled = false;
                        ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Remove(BestFit);
                    }

                    DevExpress.Utils.Menu.DXMenuItem autoFilter = FindMenuItemByStringId(e.Menu, GridStringId.MenuColumnAutoFilterRowShow);
                    if (autoFilter != null)
                    {
                        autoFilter.Enabled = false;
                        ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Remove(autoFilter);
                    }


                }
                else
                {
                    var gridView = sender as GridView;
                    GridHitInfo hitInfo = e.HitInfo;

                    // Requires the click to be on a row with a non-negative handle, so headers,
                    // empty space and group rows open no menu here. Focusing the row first makes
                    // commands in gridContextMenu act on the clicked row.
                    if (hitInfo.InRow && hitInfo.RowHandle >= 0)
                    {
                        gridView.FocusedRowHandle = hitInfo.RowHandle;
                        // The point is given relative to the GridControl, so the menu appears
                        // where the user clicked. If sender is not a GridView, gridView is null
                        // and the exception is logged.
                        gridContextMenu.Show(gridView.GridControl, e.Point);
                    }
                }

            }
            catch (Exception exp)
            {
                exp.Log();
            }
        }
    }
}
