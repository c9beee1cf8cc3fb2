/*
 * Configures the five DevExpress grid views of this tracker panel in one pass: allSignalsView,
 * gridSecond, thirdSignalsView, alertView and fifthSignalsView. All five get the same focus,
 * gridline, row-colour, layout-storage and search settings, and share one handler per grid event,
 * so each handler has to tell the views apart through its sender. Columns are then looked up by
 * field names fetched from StringResources, and are hidden, pinned, captioned and sized; the order
 * of alertView's leading columns depends on the subscription status flags. A final loop copies
 * filter popup modes and read-only flags from allSignalsView to the other four views by column
 * position. Every column lookup expects the column to exist already, and every event line adds a
 * subscription, so running the setup twice attaches each handler twice.
 */
#region Using directives

using System.Drawing;
using System.Runtime.CompilerServices;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace HelperUtility {

    public partial class TradeGuideSignalTracker : DockContent {

        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller, so it stays a
        /// separate frame in stack traces and profiles. The method needs two things before it runs:
        /// all five views must already hold their columns, and
        /// broadCastConverter.SubscriptionStatus must be readable, because both are used without
        /// checks. If a view lacks one of the field names, the Columns[...] lookup yields null and
        /// the property set that follows throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigureGridViews() {
            // Focus is drawn on a single cell rather than the whole row. The focused-cell
            // appearance is on and the focused-row appearance is off, so the row keeps its normal
            // colours and only the active cell is highlighted.
            allSignalsView.OptionsSelection.EnableAppearanceFocusedCell = true;
            allSignalsView.OptionsSelection.EnableAppearanceFocusedRow = false;

            // CellFocus draws the focus rectangle around the focused cell only, which matches the
            // cell-level highlight just enabled. The same three settings are repeated for each of
            // the other four views, so all five behave alike when the user moves between them.
            allSignalsView.FocusRectStyle = DrawFocusRectStyle.CellFocus;

            // gridSecond gets the same cell-focus setup. Nothing ties the five blocks together, so
            // a change to focus behaviour has to be made in each of them.
            gridSecond.OptionsSelection.EnableAppearanceFocusedCell = true;
            gridSecond.OptionsSelection.EnableAppearanceFocusedRow = false;

            gridSecond.FocusRectStyle = DrawFocusRectStyle.CellFocus;

            // thirdSignalsView follows the same pattern. Leaving one view out would give it
            // whole-row highlighting while the others highlight single cells.
            thirdSignalsView.OptionsSelection.EnableAppearanceFocusedCell = true;
            thirdSignalsView.OptionsSelection.EnableAppearanceFocusedRow = false;

            thirdSignalsView.FocusRectStyle = DrawFocusRectStyle.CellFocus;

            // alertView gets the same cell-only focus, whatever subscription status later decides
            // about its column order.
            alertView.OptionsSelection.EnableAppearanceFocusedCell = true;
            alertView.OptionsSelection.EnableAppearanceFocusedRow = false;

            alertView.FocusRectStyle = DrawFocusRectStyle.CellFocus;

            // fifthSignalsView completes the set of five views that share the identical focus
            // configuration.
            fifthSignalsView.OptionsSelection.EnableAppearanceFocusedCell = true;
            fifthSignalsView.OptionsSelection.EnableAppearanceFocusedRow = false;

            fifthSignalsView.FocusRectStyle = DrawFocusRectStyle.CellFocus;

            // Hiding the row indicator removes the narrow strip at the left that normally shows
            // the focused-row arrow and editing glyphs. The pinned columns set up later then start
            // right at each view's left edge.
            allSignalsView.OptionsView.ShowIndicator = false;
            gridSecond.OptionsView.ShowIndicator = false;
            thirdSignalsView.OptionsView.ShowIndicator = false;
            alertView.OptionsView.ShowIndicator = false;
            fifthSignalsView.OptionsView.ShowIndicator = false;

            // MouseDown opens a cell's in-place editor as soon as the mouse button goes down,
            // without waiting for release or a second click. The one editable column therefore
            // reacts on the first press in every view.
            allSignalsView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            gridSecond.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            thirdSignalsView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            alertView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            fifthSignalsView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;

            // 罫線
            allSignalsView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            // DefaultBoolean.True forces horizontal and vertical gridlines on in every view,
            // whatever the active skin would choose. DefaultBoolean.Default would leave the choice
            // to the skin.
            allSignalsView.OptionsView.ShowVerticalLines = DefaultBoolean.True;

            gridSecond.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            gridSecond.OptionsView.ShowVerticalLines = DefaultBoolean.True;

            thirdSignalsView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            thirdSignalsView.OptionsView.ShowVerticalLines = DefaultBoolean.True;

            alertView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            alertView.OptionsView.ShowVerticalLines = DefaultBoolean.True;

            fifthSignalsView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            fifthSignalsView.OptionsView.ShowVerticalLines = DefaultBoolean.True;

            // ゼブラストライプ
            allSignalsView.OptionsView.EnableAppearanceOddRow = true;
            // EnableAppearanceOddRow tells each view to paint odd-numbered rows with its
            // Appearance.OddRow settings. Without it, the OddRow colours assigned a few lines down
            // would not be used.
            gridSecond.OptionsView.EnableAppearanceOddRow = true;
            thirdSignalsView.OptionsView.EnableAppearanceOddRow = true;
            alertView.OptionsView.EnableAppearanceOddRow = true;
            fifthSignalsView.OptionsView.EnableAppearanceOddRow = true;

            // Row backgrounds come from two shared constants, MODULE_BACK_2_COLOR here and
            // MODULE_BACK_COLOR for odd rows. Changing either constant recolours all five views at
            // once.
            allSignalsView.Appearance.EvenRow.BackColor = Constants.MODULE_BACK_2_COLOR;
            gridSecond.Appearance.EvenRow.BackColor = Constants.MODULE_BACK_2_COLOR;
            thirdSignalsView.Appearance.EvenRow.BackColor = Constants.MODULE_BACK_2_COLOR;
            alertView.Appearance.EvenRow.BackColor = Constants.MODULE_BACK_2_COLOR;
            fifthSignalsView.Appearance.EvenRow.BackColor = Constants.MODULE_BACK_2_COLOR;

            // Both row kinds use MODULE_FORE_COLOR for their text. ApplyRowCellStyle, attached to
            // RowCellStyle below, receives each cell's appearance at paint time and can still
            // override these row-level colours for individual cells.
            allSignalsView.Appearance.EvenRow.ForeColor = Constants.MODULE_FORE_COLOR;
            gridSecond.Appearance.EvenRow.ForeColor = Constants.MODULE_FORE_COLOR;
            thirdSignalsView.Appearance.EvenRow.ForeColor = Constants.MODULE_FORE_COLOR;
            alertView.Appearance.EvenRow.ForeColor = Constants.MODULE_FORE_COLOR;
            fifthSignalsView.Appearance.EvenRow.ForeColor = Constants.MODULE_FORE_COLOR;

            // Odd rows use MODULE_BACK_COLOR, the same background the repository buttons below use
            // for their button faces.
            allSignalsView.Appearance.OddRow.BackColor = Constants.MODULE_BACK_COLOR;
            gridSecond.Appearance.OddRow.BackColor = Constants.MODULE_BACK_COLOR;
            thirdSignalsView.Appearance.OddRow.BackColor = Constants.MODULE_BACK_COLOR;
            alertView.Appearance.OddRow.BackColor = Constants.MODULE_BACK_COLOR;
            fifthSignalsView.Appearance.OddRow.BackColor = Constants.MODULE_BACK_COLOR;

            // Odd-row text gets the same fore colour as even rows, so text colour does not change
            // from row to row unless a cell style handler changes it.
            allSignalsView.Appearance.OddRow.ForeColor = Constants.MODULE_FORE_COLOR;
            gridSecond.Appearance.OddRow.ForeColor = Constants.MODULE_FORE_COLOR;
            thirdSignalsView.Appearance.OddRow.ForeColor = Constants.MODULE_FORE_COLOR;
            alertView.Appearance.OddRow.ForeColor = Constants.MODULE_FORE_COLOR;
            fifthSignalsView.Appearance.OddRow.ForeColor = Constants.MODULE_FORE_COLOR;

            // StoreAllOptions makes a layout saved from these views include every option group,
            // not just column state. A layout restored later therefore brings back the focus,
            // gridline, find and filter-panel options, and can replace the values set here if it
            // was saved with different ones.
            allSignalsView.OptionsLayout.StoreAllOptions = true;
            gridSecond.OptionsLayout.StoreAllOptions = true;
            thirdSignalsView.OptionsLayout.StoreAllOptions = true;
            alertView.OptionsLayout.StoreAllOptions = true;
            fifthSignalsView.OptionsLayout.StoreAllOptions = true;

            // StoreAppearance adds the Appearance settings, including the EvenRow and OddRow
            // colours, to saved layouts. The colours set above then travel with a layout as well.
            allSignalsView.OptionsLayout.StoreAppearance = true;
            gridSecond.OptionsLayout.StoreAppearance = true;
            thirdSignalsView.OptionsLayout.StoreAppearance = true;
            alertView.OptionsLayout.StoreAppearance = true;
            fifthSignalsView.OptionsLayout.StoreAppearance = true;

            // One handler per event is shared by all five views. FormatCustomColumnText receives
            // every display-text request from every view and must distinguish views or columns
            // through its sender and event arguments. Because handlers are added with +=, calling
            // this method twice would run each one twice per event.
            allSignalsView.CustomColumnDisplayText += FormatCustomColumnText;
            gridSecond.CustomColumnDisplayText += FormatCustomColumnText;
            thirdSignalsView.CustomColumnDisplayText += FormatCustomColumnText;
            alertView.CustomColumnDisplayText += FormatCustomColumnText;
            fifthSignalsView.CustomColumnDisplayText += FormatCustomColumnText;

            // OnGridMouseDown receives mouse presses from all five views. Under
            // EditorShowMode.MouseDown, the same press can also open a cell editor.
            allSignalsView.MouseDown += OnGridMouseDown;
            gridSecond.MouseDown += OnGridMouseDown;
            thirdSignalsView.MouseDown += OnGridMouseDown;
            alertView.MouseDown += OnGridMouseDown;
            fifthSignalsView.MouseDown += OnGridMouseDown;

            // PopupMenuShowing is the grid's own menu event, raised before DevExpress shows a
            // header, row or footer menu, and OnPopupMenuShowing can change or cancel that menu in
            // any view. It is separate from the WinForms ContextMenuStrip assigned to the grid
            // controls further down.
            allSignalsView.PopupMenuShowing += OnPopupMenuShowing;
            gridSecond.PopupMenuShowing += OnPopupMenuShowing;
            thirdSignalsView.PopupMenuShowing += OnPopupMenuShowing;
            alertView.PopupMenuShowing += OnPopupMenuShowing;
            fifthSignalsView.PopupMenuShowing += OnPopupMenuShowing;

            // RowCellStyle fires for each cell as it is painted, and lets ApplyRowCellStyle adjust
            // that cell's appearance on top of the row colours. It runs on every repaint of every
            // visible cell, so any work done in it is repeated that often.
            allSignalsView.RowCellStyle += ApplyRowCellStyle;
            gridSecond.RowCellStyle += ApplyRowCellStyle;
            thirdSignalsView.RowCellStyle += ApplyRowCellStyle;
            alertView.RowCellStyle += ApplyRowCellStyle;
            fifthSignalsView.RowCellStyle += ApplyRowCellStyle;

            // EndSorting is raised after a view finishes re-sorting its rows. ResetFocusedRow is
            // attached to all five views, so every sort passes through it, whether it starts from
            // a header click or from code.
            allSignalsView.EndSorting += ResetFocusedRow;
            gridSecond.EndSorting += ResetFocusedRow;
            thirdSignalsView.EndSorting += ResetFocusedRow;
            alertView.EndSorting += ResetFocusedRow;
            fifthSignalsView.EndSorting += ResetFocusedRow;

            // FilterEditorCreated fires when a view builds its filter editor dialog. This gives
            // OnFilterEditorCreated a chance to adjust that dialog before the user sees it.
            allSignalsView.FilterEditorCreated += OnFilterEditorCreated;
            gridSecond.FilterEditorCreated += OnFilterEditorCreated;
            thirdSignalsView.FilterEditorCreated += OnFilterEditorCreated;
            alertView.FilterEditorCreated += OnFilterEditorCreated;
            fifthSignalsView.FilterEditorCreated += OnFilterEditorCreated;

            // CustomRowCellEdit lets OnCustomRowCellEdit choose the in-place editor cell by cell,
            // so one column can show different editors on different rows. The four repository
            // button editors configured further down have their clicks wired in this method, but
            // none of them is assigned to a column here.
            allSignalsView.CustomRowCellEdit += OnCustomRowCellEdit;
            gridSecond.CustomRowCellEdit += OnCustomRowCellEdit;
            thirdSignalsView.CustomRowCellEdit += OnCustomRowCellEdit;
            alertView.CustomRowCellEdit += OnCustomRowCellEdit;
            fifthSignalsView.CustomRowCellEdit += OnCustomRowCellEdit;

            // KeyDown from all five views goes to OnGridKeyDown, which therefore sees keys from
            // whichever view currently has focus.
            allSignalsView.KeyDown += OnGridKeyDown;
            gridSecond.KeyDown += OnGridKeyDown;
            thirdSignalsView.KeyDown += OnGridKeyDown;
            alertView.KeyDown += OnGridKeyDown;
            fifthSignalsView.KeyDown += OnGridKeyDown;

            // ColumnFilterChanged is raised whenever a column filter is applied or cleared, and it
            // is routed to OnGridViewFocusChanged in all five views. That handler runs after every
            // filter change, including changes made from column popups while the filter panel is
            // hidden.
            allSignalsView.ColumnFilterChanged += OnGridViewFocusChanged;
            gridSecond.ColumnFilterChanged += OnGridViewFocusChanged;
            thirdSignalsView.ColumnFilterChanged += OnGridViewFocusChanged;
            alertView.ColumnFilterChanged += OnGridViewFocusChanged;
            fifthSignalsView.ColumnFilterChanged += OnGridViewFocusChanged;

            // AddUnboundColumn gets the same arguments for every view: the Strings.Get(21450) and
            // Strings.Get(104758) resource strings and UnboundColumnType.String. The filter loop
            // at the end copies settings by column position, so the unbound column has to be added
            // to all five views for those positions to line up.
            AddUnboundColumn(allSignalsView, StringResources.Strings.Get(21450), StringResources.Strings.Get(104758), UnboundColumnType.String);
            AddUnboundColumn(gridSecond, StringResources.Strings.Get(21450), StringResources.Strings.Get(104758), UnboundColumnType.String);
            AddUnboundColumn(thirdSignalsView, StringResources.Strings.Get(21450), StringResources.Strings.Get(104758), UnboundColumnType.String);
            AddUnboundColumn(alertView, StringResources.Strings.Get(21450), StringResources.Strings.Get(104758), UnboundColumnType.String);
            AddUnboundColumn(fifthSignalsView, StringResources.Strings.Get(21450), StringResources.Strings.Get(104758), UnboundColumnType.String);

            // The Strings.Get(104366) column becomes the first visible column: pinned left,
            // editable, not draggable and not resizable. The filter loop later skips the read-only
            // step for this column, which leaves it as the one editable column. The same settings
            // recur for gridSecond, thirdSignalsView and fifthSignalsView; in alertView they
            // depend on subscription status.
            allSignalsView.Columns[StringResources.Strings.Get(104366)].VisibleIndex = 0;
            allSignalsView.Columns[StringResources.Strings.Get(104366)].Fixed = FixedStyle.Left;
            allSignalsView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowEdit = true;
            allSignalsView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowMove = false;
            allSignalsView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowSize = false;
            // This sets the width to 70, but ApplyColumnWidth is called later with 85 for the same
            // field name. Because that call runs afterwards, its value is the one that remains if
            // it sets Width.
            allSignalsView.Columns[StringResources.Strings.Get(104366)].Width = 70;

            // The Strings.Get(41500) column is also pinned to the left and cannot be dragged.
            // Pinned columns stay at the left edge ahead of the unpinned ones, so these two lead
            // the view.
            allSignalsView.Columns[StringResources.Strings.Get(41500)].Fixed = FixedStyle.Left;
            allSignalsView.Columns[StringResources.Strings.Get(41500)].OptionsColumn.AllowMove = false;

            // These three columns are hidden, and the next group also removes them from the
            // customization form, which leaves the user no way to show them. Hidden columns stay
            // in the view's collection, so handlers can still read and filter on their values.
            allSignalsView.Columns[StringResources.Strings.Get(160348)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160368)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160618)].Visible = false;

            // ShowInCustomizationForm false keeps a column out of the column chooser. For these
            // three columns, Visible false is therefore final from the user's side.
            allSignalsView.Columns[StringResources.Strings.Get(160348)].OptionsColumn.ShowInCustomizationForm = false;
            allSignalsView.Columns[StringResources.Strings.Get(160368)].OptionsColumn.ShowInCustomizationForm = false;
            allSignalsView.Columns[StringResources.Strings.Get(160618)].OptionsColumn.ShowInCustomizationForm = false;

            // From here on, each column is hidden by default but stays listed in the customization
            // form, so the user can drag it back into view from the column chooser. A saved layout
            // then records which ones were brought back.
            allSignalsView.Columns[StringResources.Strings.Get(59742)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(59742)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(59760)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(59760)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(59778)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(59778)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(59794)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(59794)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(59868)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(59868)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(59892)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(59892)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40598)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40598)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40610)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40610)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(59950)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(59950)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(99450)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(99450)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(59984)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(59984)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(60004)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(60004)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(60024)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(60024)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40648)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40648)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160512)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160512)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(104328)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(104328)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(59924)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(59924)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160644)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160644)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160666)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160666)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40712)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40712)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40738)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40738)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160744)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160744)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160794)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160794)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160844)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160844)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160898)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160898)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160768)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160768)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160818)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160818)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160870)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160870)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(160924)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160924)].OptionsColumn.ShowInCustomizationForm = true;
            // In this group the two settings come in the opposite order. The result is the same,
            // because ShowInCustomizationForm and Visible do not depend on each other.
            allSignalsView.Columns[StringResources.Strings.Get(40906)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40906)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40920)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40920)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40936)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40936)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40952)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40952)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40974)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40974)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(40992)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(40992)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(41012)].OptionsColumn.ShowInCustomizationForm = true;
            allSignalsView.Columns[StringResources.Strings.Get(41012)].Visible = false;

            // gridSecond gets the same first-column, pinning and visibility settings as
            // allSignalsView, field for field. The filter loop at the end works by column index
            // from allSignalsView, so the two views must keep matching column sets.
            gridSecond.Columns[StringResources.Strings.Get(104366)].VisibleIndex = 0;
            gridSecond.Columns[StringResources.Strings.Get(104366)].Fixed = FixedStyle.Left;
            gridSecond.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowEdit = true;
            gridSecond.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowMove = false;
            gridSecond.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowSize = false;
            gridSecond.Columns[StringResources.Strings.Get(104366)].Width = 70;

            gridSecond.Columns[StringResources.Strings.Get(41500)].Fixed = FixedStyle.Left;
            gridSecond.Columns[StringResources.Strings.Get(41500)].OptionsColumn.AllowMove = false;

            gridSecond.Columns[StringResources.Strings.Get(160348)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160368)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160618)].Visible = false;

            gridSecond.Columns[StringResources.Strings.Get(160348)].OptionsColumn.ShowInCustomizationForm = false;
            gridSecond.Columns[StringResources.Strings.Get(160368)].OptionsColumn.ShowInCustomizationForm = false;
            gridSecond.Columns[StringResources.Strings.Get(160618)].OptionsColumn.ShowInCustomizationForm = false;

            gridSecond.Columns[StringResources.Strings.Get(59742)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(59742)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(59760)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(59760)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(59778)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(59778)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(59794)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(59794)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(59868)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(59868)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(59892)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(59892)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40598)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40598)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40610)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40610)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(59950)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(59950)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(99450)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(99450)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(59984)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(59984)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(60004)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(60004)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(60024)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(60024)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40648)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40648)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160512)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160512)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(104328)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(104328)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(59924)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(59924)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160644)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160644)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160666)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160666)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40712)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40712)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40738)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40738)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160744)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160744)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160794)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160794)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160844)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160844)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160898)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160898)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160768)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160768)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160818)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160818)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160870)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160870)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(160924)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160924)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40906)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40906)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40920)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40920)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40936)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40936)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40952)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40952)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40974)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40974)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(40992)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(40992)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(41012)].OptionsColumn.ShowInCustomizationForm = true;
            gridSecond.Columns[StringResources.Strings.Get(41012)].Visible = false;

            // thirdSignalsView repeats the same block. Keeping the per-view blocks identical is
            // what lets the views look, and filter by position, alike.
            thirdSignalsView.Columns[StringResources.Strings.Get(104366)].VisibleIndex = 0;
            thirdSignalsView.Columns[StringResources.Strings.Get(104366)].Fixed = FixedStyle.Left;
            thirdSignalsView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowEdit = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowMove = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowSize = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(104366)].Width = 70;

            thirdSignalsView.Columns[StringResources.Strings.Get(41500)].Fixed = FixedStyle.Left;
            thirdSignalsView.Columns[StringResources.Strings.Get(41500)].OptionsColumn.AllowMove = false;

            thirdSignalsView.Columns[StringResources.Strings.Get(160348)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160368)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160618)].Visible = false;

            thirdSignalsView.Columns[StringResources.Strings.Get(160348)].OptionsColumn.ShowInCustomizationForm = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160368)].OptionsColumn.ShowInCustomizationForm = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160618)].OptionsColumn.ShowInCustomizationForm = false;

            thirdSignalsView.Columns[StringResources.Strings.Get(59742)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(59742)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(59760)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(59760)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(59778)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(59778)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(59794)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(59794)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(59868)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(59868)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(59892)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(59892)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40598)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40598)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40610)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40610)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(59950)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(59950)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(99450)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(99450)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(59984)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(59984)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(60004)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(60004)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(60024)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(60024)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40648)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40648)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160512)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160512)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(104328)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(104328)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(59924)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(59924)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160644)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160644)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160666)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160666)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40712)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40712)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40738)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40738)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160744)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160744)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160794)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160794)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160844)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160844)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160898)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160898)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160768)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160768)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160818)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160818)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160870)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160870)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(160924)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160924)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40906)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40906)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40920)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40920)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40936)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40936)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40952)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40952)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40974)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40974)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(40992)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(40992)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(41012)].OptionsColumn.ShowInCustomizationForm = true;
            thirdSignalsView.Columns[StringResources.Strings.Get(41012)].Visible = false;

            /****** 購読状況の整理 ***********/
            if (broadCastConverter.SubscriptionStatus.HasSBCertificate) {
                // When SubscriptionStatus.HasSBCertificate is true, alertView gets the same
                // editable, pinned, fixed-width first column as the other views. Otherwise the
                // else branch puts the Strings.Get(41500) column first and Strings.Get(104366)
                // second, both pinned, but without the AllowEdit, AllowMove, AllowSize and width
                // settings given here.
                alertView.Columns[StringResources.Strings.Get(104366)].VisibleIndex = 0;
                alertView.Columns[StringResources.Strings.Get(104366)].Fixed = FixedStyle.Left;
                alertView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowEdit = true;
                alertView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowMove = false;
                alertView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowSize = false;
                alertView.Columns[StringResources.Strings.Get(104366)].Width = 70;
            } else {
                // Without that certificate, the order is Strings.Get(41500) at position 0, then
                // Strings.Get(104366) at 1. Setting VisibleIndex also makes a column visible and
                // shifts the columns after it, and assigning them in this order places the two
                // first and second.
                alertView.Columns[StringResources.Strings.Get(41500)].VisibleIndex = 0;
                alertView.Columns[StringResources.Strings.Get(41500)].Fixed = FixedStyle.Left;

                alertView.Columns[StringResources.Strings.Get(104366)].VisibleIndex = 1;
                alertView.Columns[StringResources.Strings.Get(104366)].Fixed = FixedStyle.Left;
            }

            // Whichever branch ran, the Strings.Get(41500) column ends up pinned left and locked
            // against dragging, as in the other four views.
            alertView.Columns[StringResources.Strings.Get(41500)].Fixed = FixedStyle.Left;
            alertView.Columns[StringResources.Strings.Get(41500)].OptionsColumn.AllowMove = false;

            alertView.Columns[StringResources.Strings.Get(160348)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160368)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160618)].Visible = false;

            // Only alertView also removes Strings.Get(62728) from the customization form, so here,
            // unlike in the other four views, the user cannot restore it. It is hidden in every
            // view further down, and only the HasCCCertificate block can bring it back into
            // alertView.
            alertView.Columns[StringResources.Strings.Get(62728)].OptionsColumn.ShowInCustomizationForm = false;
            alertView.Columns[StringResources.Strings.Get(160348)].OptionsColumn.ShowInCustomizationForm = false;
            alertView.Columns[StringResources.Strings.Get(160368)].OptionsColumn.ShowInCustomizationForm = false;
            alertView.Columns[StringResources.Strings.Get(160618)].OptionsColumn.ShowInCustomizationForm = false;

            // alertView then gets the same set of columns that are hidden but can be chosen in the
            // customization form as the other views.
            alertView.Columns[StringResources.Strings.Get(59742)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(59742)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(59760)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(59760)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(59778)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(59778)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(59794)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(59794)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(59868)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(59868)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(59892)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(59892)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40598)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40598)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40610)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40610)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(59950)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(59950)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(99450)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(99450)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(59984)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(59984)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(60004)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(60004)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(60024)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(60024)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40648)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40648)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160512)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160512)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(104328)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(104328)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(59924)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(59924)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160644)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160644)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160666)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160666)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40712)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40712)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40738)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40738)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160744)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160744)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160794)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160794)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160844)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160844)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160898)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160898)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160768)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160768)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160818)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160818)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160870)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160870)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(160924)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160924)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40906)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40906)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40920)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40920)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40936)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40936)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40952)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40952)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40974)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40974)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(40992)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(40992)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(41012)].OptionsColumn.ShowInCustomizationForm = true;
            alertView.Columns[StringResources.Strings.Get(41012)].Visible = false;

            // fifthSignalsView gets the standard first-column setup, with no dependence on
            // subscription status.
            fifthSignalsView.Columns[StringResources.Strings.Get(104366)].VisibleIndex = 0;
            fifthSignalsView.Columns[StringResources.Strings.Get(104366)].Fixed = FixedStyle.Left;
            fifthSignalsView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowEdit = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowMove = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(104366)].OptionsColumn.AllowSize = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(104366)].Width = 70;

            fifthSignalsView.Columns[StringResources.Strings.Get(41500)].Fixed = FixedStyle.Left;
            fifthSignalsView.Columns[StringResources.Strings.Get(41500)].OptionsColumn.AllowMove = false;

            fifthSignalsView.Columns[StringResources.Strings.Get(160348)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160368)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160618)].Visible = false;

            fifthSignalsView.Columns[StringResources.Strings.Get(160348)].OptionsColumn.ShowInCustomizationForm = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160368)].OptionsColumn.ShowInCustomizationForm = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160618)].OptionsColumn.ShowInCustomizationForm = false;

            fifthSignalsView.Columns[StringResources.Strings.Get(59742)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(59742)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(59760)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(59760)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(59778)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(59778)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(59794)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(59794)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(59868)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(59868)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(59892)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(59892)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40598)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40598)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40610)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40610)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(59950)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(59950)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(99450)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(99450)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(59984)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(59984)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(60004)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(60004)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(60024)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(60024)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40648)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40648)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160512)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160512)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(104328)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(104328)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(59924)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(59924)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160644)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160644)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160666)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160666)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40712)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40712)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40738)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40738)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160744)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160744)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160794)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160794)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160844)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160844)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160898)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160898)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160768)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160768)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160818)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160818)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160870)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160870)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(160924)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160924)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40906)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40906)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40920)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40920)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40936)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40936)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40952)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40952)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40974)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40974)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(40992)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(40992)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(41012)].OptionsColumn.ShowInCustomizationForm = true;
            fifthSignalsView.Columns[StringResources.Strings.Get(41012)].Visible = false;

            // The four repository button editors share one look: a glyph button whose caption
            // comes from a resource string, a MODULE_BACK_COLOR face, the Strings.Get(104792)
            // tooltip, a text area that cannot be typed into and ultra-flat borders. Each editor
            // must already hold at least one button, since Buttons[0] is read without a check.
            repositoryButtonOpen.Buttons[0].Caption = StringResources.Strings.Get(6746);
            // The open button's caption is drawn in bearishColor and the delete button's in
            // neutralColor; close and edit use white. Color is a struct, so the value is copied
            // when assigned, and later changes to those fields do not recolour the buttons unless
            // this setup runs again.
            repositoryButtonOpen.Buttons[0].Appearance.ForeColor = bearishColor;
            repositoryButtonOpen.Buttons[0].Appearance.BackColor = Constants.MODULE_BACK_COLOR;
            // ButtonPredefines.Glyph makes the button show its Caption text and any image, instead
            // of a predefined arrow or ellipsis symbol.
            repositoryButtonOpen.Buttons[0].Kind = ButtonPredefines.Glyph;
            repositoryButtonOpen.Buttons[0].ToolTip = StringResources.Strings.Get(104792);
            // DisableTextEditor leaves only the button clickable. The editor's text box cannot be
            // typed into, so a click in the cell acts as a button press rather than starting text
            // entry.
            repositoryButtonOpen.TextEditStyle = TextEditStyles.DisableTextEditor;
            repositoryButtonOpen.ButtonsStyle = BorderStyles.UltraFlat;
            // All four editors send ButtonClick to the single OnGridButtonPressed handler. That
            // handler has to identify the action from its sender or from the clicked button,
            // because nothing else here tags the editors apart.
            repositoryButtonOpen.ButtonClick += OnGridButtonPressed;

            // The close editor differs from the open one only in its caption and in its white
            // caption text.
            repositoryButtonClose.Buttons[0].Caption = StringResources.Strings.Get(43972);
            repositoryButtonClose.Buttons[0].Appearance.ForeColor = Color.White;
            repositoryButtonClose.Buttons[0].Appearance.BackColor = Constants.MODULE_BACK_COLOR;
            repositoryButtonClose.Buttons[0].Kind = ButtonPredefines.Glyph;
            repositoryButtonClose.Buttons[0].ToolTip = StringResources.Strings.Get(104792);
            repositoryButtonClose.TextEditStyle = TextEditStyles.DisableTextEditor;
            repositoryButtonClose.ButtonsStyle = BorderStyles.UltraFlat;
            repositoryButtonClose.ButtonClick += OnGridButtonPressed;

            // The delete editor follows the same pattern, with its caption coloured by
            // neutralColor.
            repositoryButtonDelete.Buttons[0].Caption = StringResources.Strings.Get(6782);
            repositoryButtonDelete.Buttons[0].Appearance.ForeColor = neutralColor;
            repositoryButtonDelete.Buttons[0].Appearance.BackColor = Constants.MODULE_BACK_COLOR;
            repositoryButtonDelete.Buttons[0].Kind = ButtonPredefines.Glyph;
            repositoryButtonDelete.Buttons[0].ToolTip = StringResources.Strings.Get(104792);
            repositoryButtonDelete.TextEditStyle = TextEditStyles.DisableTextEditor;
            repositoryButtonDelete.ButtonsStyle = BorderStyles.UltraFlat;
            repositoryButtonDelete.ButtonClick += OnGridButtonPressed;

            // The edit editor uses white text like the close editor. Its click reaches the same
            // shared handler as the other three.
            repositoryButtonEdit.Buttons[0].Caption = StringResources.Strings.Get(43950);
            repositoryButtonEdit.Buttons[0].Appearance.ForeColor = Color.White;
            repositoryButtonEdit.Buttons[0].Appearance.BackColor = Constants.MODULE_BACK_COLOR;
            repositoryButtonEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            repositoryButtonEdit.Buttons[0].ToolTip = StringResources.Strings.Get(104792);
            repositoryButtonEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
            repositoryButtonEdit.ButtonsStyle = BorderStyles.UltraFlat;
            repositoryButtonEdit.ButtonClick += OnGridButtonPressed;

            // Captions are set by pairing a field-name resource with a caption resource. The same
            // 32 pairs are applied to each of the five views in turn, so a header text change must
            // be made in all five lists.
            allSignalsView.Columns[StringResources.Strings.Get(41500)].Caption = StringResources.Strings.Get(47400);
            allSignalsView.Columns[StringResources.Strings.Get(59816)].Caption = StringResources.Strings.Get(175502);
            allSignalsView.Columns[StringResources.Strings.Get(59846)].Caption = StringResources.Strings.Get(80008);
            allSignalsView.Columns[StringResources.Strings.Get(59868)].Caption = StringResources.Strings.Get(175518);
            allSignalsView.Columns[StringResources.Strings.Get(59892)].Caption = StringResources.Strings.Get(140292);
            allSignalsView.Columns[StringResources.Strings.Get(104288)].Caption = StringResources.Strings.Get(104934);
            allSignalsView.Columns[StringResources.Strings.Get(104328)].Caption = StringResources.Strings.Get(104958);
            allSignalsView.Columns[StringResources.Strings.Get(59924)].Caption = StringResources.Strings.Get(175528);
            allSignalsView.Columns[StringResources.Strings.Get(59950)].Caption = StringResources.Strings.Get(175540);
            allSignalsView.Columns[StringResources.Strings.Get(60024)].Caption = StringResources.Strings.Get(175560);
            allSignalsView.Columns[StringResources.Strings.Get(59742)].Caption = StringResources.Strings.Get(175586);
            allSignalsView.Columns[StringResources.Strings.Get(59760)].Caption = StringResources.Strings.Get(175604);
            allSignalsView.Columns[StringResources.Strings.Get(59778)].Caption = StringResources.Strings.Get(175624);
            allSignalsView.Columns[StringResources.Strings.Get(160644)].Caption = StringResources.Strings.Get(175642);
            allSignalsView.Columns[StringResources.Strings.Get(160666)].Caption = StringResources.Strings.Get(175670);
            allSignalsView.Columns[StringResources.Strings.Get(40712)].Caption = StringResources.Strings.Get(175696);
            allSignalsView.Columns[StringResources.Strings.Get(40738)].Caption = StringResources.Strings.Get(175726);
            allSignalsView.Columns[StringResources.Strings.Get(160744)].Caption = StringResources.Strings.Get(175754);
            allSignalsView.Columns[StringResources.Strings.Get(160794)].Caption = StringResources.Strings.Get(175778);
            allSignalsView.Columns[StringResources.Strings.Get(160844)].Caption = StringResources.Strings.Get(175802);
            allSignalsView.Columns[StringResources.Strings.Get(160898)].Caption = StringResources.Strings.Get(175828);
            allSignalsView.Columns[StringResources.Strings.Get(160768)].Caption = StringResources.Strings.Get(175854);
            allSignalsView.Columns[StringResources.Strings.Get(160818)].Caption = StringResources.Strings.Get(175884);
            allSignalsView.Columns[StringResources.Strings.Get(160870)].Caption = StringResources.Strings.Get(175914);
            allSignalsView.Columns[StringResources.Strings.Get(160924)].Caption = StringResources.Strings.Get(175946);
            allSignalsView.Columns[StringResources.Strings.Get(40906)].Caption = StringResources.Strings.Get(175978);
            allSignalsView.Columns[StringResources.Strings.Get(40920)].Caption = StringResources.Strings.Get(175994);
            allSignalsView.Columns[StringResources.Strings.Get(40936)].Caption = StringResources.Strings.Get(176012);
            // For these two columns the caption key is the same as the field-name key, so the
            // header shows the same resource string that is used to find the column.
            allSignalsView.Columns[StringResources.Strings.Get(40952)].Caption = StringResources.Strings.Get(40952);
            allSignalsView.Columns[StringResources.Strings.Get(40974)].Caption = StringResources.Strings.Get(40974);
            allSignalsView.Columns[StringResources.Strings.Get(40992)].Caption = StringResources.Strings.Get(176030);
            allSignalsView.Columns[StringResources.Strings.Get(41012)].Caption = StringResources.Strings.Get(176064);

            // gridSecond gets the identical 32 caption pairs, which keeps its headers matching
            // allSignalsView's.
            gridSecond.Columns[StringResources.Strings.Get(41500)].Caption = StringResources.Strings.Get(47400);
            gridSecond.Columns[StringResources.Strings.Get(59816)].Caption = StringResources.Strings.Get(175502);
            gridSecond.Columns[StringResources.Strings.Get(59846)].Caption = StringResources.Strings.Get(80008);
            gridSecond.Columns[StringResources.Strings.Get(59868)].Caption = StringResources.Strings.Get(175518);
            gridSecond.Columns[StringResources.Strings.Get(59892)].Caption = StringResources.Strings.Get(140292);
            gridSecond.Columns[StringResources.Strings.Get(104288)].Caption = StringResources.Strings.Get(104934);
            gridSecond.Columns[StringResources.Strings.Get(104328)].Caption = StringResources.Strings.Get(104958);
            gridSecond.Columns[StringResources.Strings.Get(59924)].Caption = StringResources.Strings.Get(175528);
            gridSecond.Columns[StringResources.Strings.Get(59950)].Caption = StringResources.Strings.Get(175540);
            gridSecond.Columns[StringResources.Strings.Get(60024)].Caption = StringResources.Strings.Get(175560);
            gridSecond.Columns[StringResources.Strings.Get(59742)].Caption = StringResources.Strings.Get(175586);
            gridSecond.Columns[StringResources.Strings.Get(59760)].Caption = StringResources.Strings.Get(175604);
            gridSecond.Columns[StringResources.Strings.Get(59778)].Caption = StringResources.Strings.Get(175624);
            gridSecond.Columns[StringResources.Strings.Get(160644)].Caption = StringResources.Strings.Get(175642);
            gridSecond.Columns[StringResources.Strings.Get(160666)].Caption = StringResources.Strings.Get(175670);
            gridSecond.Columns[StringResources.Strings.Get(40712)].Caption = StringResources.Strings.Get(175696);
            gridSecond.Columns[StringResources.Strings.Get(40738)].Caption = StringResources.Strings.Get(175726);
            gridSecond.Columns[StringResources.Strings.Get(160744)].Caption = StringResources.Strings.Get(175754);
            gridSecond.Columns[StringResources.Strings.Get(160794)].Caption = StringResources.Strings.Get(175778);
            gridSecond.Columns[StringResources.Strings.Get(160844)].Caption = StringResources.Strings.Get(175802);
            gridSecond.Columns[StringResources.Strings.Get(160898)].Caption = StringResources.Strings.Get(175828);
            gridSecond.Columns[StringResources.Strings.Get(160768)].Caption = StringResources.Strings.Get(175854);
            gridSecond.Columns[StringResources.Strings.Get(160818)].Caption = StringResources.Strings.Get(175884);
            gridSecond.Columns[StringResources.Strings.Get(160870)].Caption = StringResources.Strings.Get(175914);
            gridSecond.Columns[StringResources.Strings.Get(160924)].Caption = StringResources.Strings.Get(175946);
            gridSecond.Columns[StringResources.Strings.Get(40906)].Caption = StringResources.Strings.Get(175978);
            gridSecond.Columns[StringResources.Strings.Get(40920)].Caption = StringResources.Strings.Get(175994);
            gridSecond.Columns[StringResources.Strings.Get(40936)].Caption = StringResources.Strings.Get(176012);
            gridSecond.Columns[StringResources.Strings.Get(40952)].Caption = StringResources.Strings.Get(40952);
            gridSecond.Columns[StringResources.Strings.Get(40974)].Caption = StringResources.Strings.Get(40974);
            gridSecond.Columns[StringResources.Strings.Get(40992)].Caption = StringResources.Strings.Get(176030);
            gridSecond.Columns[StringResources.Strings.Get(41012)].Caption = StringResources.Strings.Get(176064);

            // thirdSignalsView gets the same caption pairs.
            thirdSignalsView.Columns[StringResources.Strings.Get(41500)].Caption = StringResources.Strings.Get(47400);
            thirdSignalsView.Columns[StringResources.Strings.Get(59816)].Caption = StringResources.Strings.Get(175502);
            thirdSignalsView.Columns[StringResources.Strings.Get(59846)].Caption = StringResources.Strings.Get(80008);
            thirdSignalsView.Columns[StringResources.Strings.Get(59868)].Caption = StringResources.Strings.Get(175518);
            thirdSignalsView.Columns[StringResources.Strings.Get(59892)].Caption = StringResources.Strings.Get(140292);
            thirdSignalsView.Columns[StringResources.Strings.Get(104288)].Caption = StringResources.Strings.Get(104934);
            thirdSignalsView.Columns[StringResources.Strings.Get(104328)].Caption = StringResources.Strings.Get(104958);
            thirdSignalsView.Columns[StringResources.Strings.Get(59924)].Caption = StringResources.Strings.Get(175528);
            thirdSignalsView.Columns[StringResources.Strings.Get(59950)].Caption = StringResources.Strings.Get(175540);
            thirdSignalsView.Columns[StringResources.Strings.Get(60024)].Caption = StringResources.Strings.Get(175560);
            thirdSignalsView.Columns[StringResources.Strings.Get(59742)].Caption = StringResources.Strings.Get(175586);
            thirdSignalsView.Columns[StringResources.Strings.Get(59760)].Caption = StringResources.Strings.Get(175604);
            thirdSignalsView.Columns[StringResources.Strings.Get(59778)].Caption = StringResources.Strings.Get(175624);
            thirdSignalsView.Columns[StringResources.Strings.Get(160644)].Caption = StringResources.Strings.Get(175642);
            thirdSignalsView.Columns[StringResources.Strings.Get(160666)].Caption = StringResources.Strings.Get(175670);
            thirdSignalsView.Columns[StringResources.Strings.Get(40712)].Caption = StringResources.Strings.Get(175696);
            thirdSignalsView.Columns[StringResources.Strings.Get(40738)].Caption = StringResources.Strings.Get(175726);
            thirdSignalsView.Columns[StringResources.Strings.Get(160744)].Caption = StringResources.Strings.Get(175754);
            thirdSignalsView.Columns[StringResources.Strings.Get(160794)].Caption = StringResources.Strings.Get(175778);
            thirdSignalsView.Columns[StringResources.Strings.Get(160844)].Caption = StringResources.Strings.Get(175802);
            thirdSignalsView.Columns[StringResources.Strings.Get(160898)].Caption = StringResources.Strings.Get(175828);
            thirdSignalsView.Columns[StringResources.Strings.Get(160768)].Caption = StringResources.Strings.Get(175854);
            thirdSignalsView.Columns[StringResources.Strings.Get(160818)].Caption = StringResources.Strings.Get(175884);
            thirdSignalsView.Columns[StringResources.Strings.Get(160870)].Caption = StringResources.Strings.Get(175914);
            thirdSignalsView.Columns[StringResources.Strings.Get(160924)].Caption = StringResources.Strings.Get(175946);
            thirdSignalsView.Columns[StringResources.Strings.Get(40906)].Caption = StringResources.Strings.Get(175978);
            thirdSignalsView.Columns[StringResources.Strings.Get(40920)].Caption = StringResources.Strings.Get(175994);
            thirdSignalsView.Columns[StringResources.Strings.Get(40936)].Caption = StringResources.Strings.Get(176012);
            thirdSignalsView.Columns[StringResources.Strings.Get(40952)].Caption = StringResources.Strings.Get(40952);
            thirdSignalsView.Columns[StringResources.Strings.Get(40974)].Caption = StringResources.Strings.Get(40974);
            thirdSignalsView.Columns[StringResources.Strings.Get(40992)].Caption = StringResources.Strings.Get(176030);
            thirdSignalsView.Columns[StringResources.Strings.Get(41012)].Caption = StringResources.Strings.Get(176064);

            // alertView uses the same captions whichever subscription flags are set; only its
            // column order depends on them.
            alertView.Columns[StringResources.Strings.Get(41500)].Caption = StringResources.Strings.Get(47400);
            alertView.Columns[StringResources.Strings.Get(59816)].Caption = StringResources.Strings.Get(175502);
            alertView.Columns[StringResources.Strings.Get(59846)].Caption = StringResources.Strings.Get(80008);
            alertView.Columns[StringResources.Strings.Get(59868)].Caption = StringResources.Strings.Get(175518);
            alertView.Columns[StringResources.Strings.Get(59892)].Caption = StringResources.Strings.Get(140292);
            alertView.Columns[StringResources.Strings.Get(104288)].Caption = StringResources.Strings.Get(104934);
            alertView.Columns[StringResources.Strings.Get(104328)].Caption = StringResources.Strings.Get(104958);
            alertView.Columns[StringResources.Strings.Get(59924)].Caption = StringResources.Strings.Get(175528);
            alertView.Columns[StringResources.Strings.Get(59950)].Caption = StringResources.Strings.Get(175540);
            alertView.Columns[StringResources.Strings.Get(60024)].Caption = StringResources.Strings.Get(175560);
            alertView.Columns[StringResources.Strings.Get(59742)].Caption = StringResources.Strings.Get(175586);
            alertView.Columns[StringResources.Strings.Get(59760)].Caption = StringResources.Strings.Get(175604);
            alertView.Columns[StringResources.Strings.Get(59778)].Caption = StringResources.Strings.Get(175624);
            alertView.Columns[StringResources.Strings.Get(160644)].Caption = StringResources.Strings.Get(175642);
            alertView.Columns[StringResources.Strings.Get(160666)].Caption = StringResources.Strings.Get(175670);
            alertView.Columns[StringResources.Strings.Get(40712)].Caption = StringResources.Strings.Get(175696);
            alertView.Columns[StringResources.Strings.Get(40738)].Caption = StringResources.Strings.Get(175726);
            alertView.Columns[StringResources.Strings.Get(160744)].Caption = StringResources.Strings.Get(175754);
            alertView.Columns[StringResources.Strings.Get(160794)].Caption = StringResources.Strings.Get(175778);
            alertView.Columns[StringResources.Strings.Get(160844)].Caption = StringResources.Strings.Get(175802);
            alertView.Columns[StringResources.Strings.Get(160898)].Caption = StringResources.Strings.Get(175828);
            alertView.Columns[StringResources.Strings.Get(160768)].Caption = StringResources.Strings.Get(175854);
            alertView.Columns[StringResources.Strings.Get(160818)].Caption = StringResources.Strings.Get(175884);
            alertView.Columns[StringResources.Strings.Get(160870)].Caption = StringResources.Strings.Get(175914);
            alertView.Columns[StringResources.Strings.Get(160924)].Caption = StringResources.Strings.Get(175946);
            alertView.Columns[StringResources.Strings.Get(40906)].Caption = StringResources.Strings.Get(175978);
            alertView.Columns[StringResources.Strings.Get(40920)].Caption = StringResources.Strings.Get(175994);
            alertView.Columns[StringResources.Strings.Get(40936)].Caption = StringResources.Strings.Get(176012);
            alertView.Columns[StringResources.Strings.Get(40952)].Caption = StringResources.Strings.Get(40952);
            alertView.Columns[StringResources.Strings.Get(40974)].Caption = StringResources.Strings.Get(40974);
            alertView.Columns[StringResources.Strings.Get(40992)].Caption = StringResources.Strings.Get(176030);
            alertView.Columns[StringResources.Strings.Get(41012)].Caption = StringResources.Strings.Get(176064);

            // fifthSignalsView receives the last copy of the caption pairs.
            fifthSignalsView.Columns[StringResources.Strings.Get(41500)].Caption = StringResources.Strings.Get(47400);
            fifthSignalsView.Columns[StringResources.Strings.Get(59816)].Caption = StringResources.Strings.Get(175502);
            fifthSignalsView.Columns[StringResources.Strings.Get(59846)].Caption = StringResources.Strings.Get(80008);
            fifthSignalsView.Columns[StringResources.Strings.Get(59868)].Caption = StringResources.Strings.Get(175518);
            fifthSignalsView.Columns[StringResources.Strings.Get(59892)].Caption = StringResources.Strings.Get(140292);
            fifthSignalsView.Columns[StringResources.Strings.Get(104288)].Caption = StringResources.Strings.Get(104934);
            fifthSignalsView.Columns[StringResources.Strings.Get(104328)].Caption = StringResources.Strings.Get(104958);
            fifthSignalsView.Columns[StringResources.Strings.Get(59924)].Caption = StringResources.Strings.Get(175528);
            fifthSignalsView.Columns[StringResources.Strings.Get(59950)].Caption = StringResources.Strings.Get(175540);
            fifthSignalsView.Columns[StringResources.Strings.Get(60024)].Caption = StringResources.Strings.Get(175560);
            fifthSignalsView.Columns[StringResources.Strings.Get(59742)].Caption = StringResources.Strings.Get(175586);
            fifthSignalsView.Columns[StringResources.Strings.Get(59760)].Caption = StringResources.Strings.Get(175604);
            fifthSignalsView.Columns[StringResources.Strings.Get(59778)].Caption = StringResources.Strings.Get(175624);
            fifthSignalsView.Columns[StringResources.Strings.Get(160644)].Caption = StringResources.Strings.Get(175642);
            fifthSignalsView.Columns[StringResources.Strings.Get(160666)].Caption = StringResources.Strings.Get(175670);
            fifthSignalsView.Columns[StringResources.Strings.Get(40712)].Caption = StringResources.Strings.Get(175696);
            fifthSignalsView.Columns[StringResources.Strings.Get(40738)].Caption = StringResources.Strings.Get(175726);
            fifthSignalsView.Columns[StringResources.Strings.Get(160744)].Caption = StringResources.Strings.Get(175754);
            fifthSignalsView.Columns[StringResources.Strings.Get(160794)].Caption = StringResources.Strings.Get(175778);
            fifthSignalsView.Columns[StringResources.Strings.Get(160844)].Caption = StringResources.Strings.Get(175802);
            fifthSignalsView.Columns[StringResources.Strings.Get(160898)].Caption = StringResources.Strings.Get(175828);
            fifthSignalsView.Columns[StringResources.Strings.Get(160768)].Caption = StringResources.Strings.Get(175854);
            fifthSignalsView.Columns[StringResources.Strings.Get(160818)].Caption = StringResources.Strings.Get(175884);
            fifthSignalsView.Columns[StringResources.Strings.Get(160870)].Caption = StringResources.Strings.Get(175914);
            fifthSignalsView.Columns[StringResources.Strings.Get(160924)].Caption = StringResources.Strings.Get(175946);
            fifthSignalsView.Columns[StringResources.Strings.Get(40906)].Caption = StringResources.Strings.Get(175978);
            fifthSignalsView.Columns[StringResources.Strings.Get(40920)].Caption = StringResources.Strings.Get(175994);
            fifthSignalsView.Columns[StringResources.Strings.Get(40936)].Caption = StringResources.Strings.Get(176012);
            fifthSignalsView.Columns[StringResources.Strings.Get(40952)].Caption = StringResources.Strings.Get(40952);
            fifthSignalsView.Columns[StringResources.Strings.Get(40974)].Caption = StringResources.Strings.Get(40974);
            fifthSignalsView.Columns[StringResources.Strings.Get(40992)].Caption = StringResources.Strings.Get(176030);
            fifthSignalsView.Columns[StringResources.Strings.Get(41012)].Caption = StringResources.Strings.Get(176064);

            // ApplyGridFont is called once with Constants.FONT_TGS_GRID and no view argument,
            // after all captions are in place. Which views and parts it restyles is decided inside
            // it.
            ApplyGridFont(Constants.FONT_TGS_GRID);

            // 共通コンテキストメニュー
            dataGrid.ContextMenuStrip = gridContextMenu;
            // dataGrid, positionGrid, orderGrid, alertGrid and tradeGrid share one WinForms
            // ContextMenuStrip. Its item handlers see the same menu from every grid and can use
            // the menu's SourceControl to tell which grid was right-clicked.
            positionGrid.ContextMenuStrip = gridContextMenu;
            orderGrid.ContextMenuStrip = gridContextMenu;
            alertGrid.ContextMenuStrip = gridContextMenu;
            tradeGrid.ContextMenuStrip = gridContextMenu;

            // 横スクロールバー出現なし
            allSignalsView.HorzScrollVisibility = ScrollVisibility.Never;
            // With horizontal scrolling turned off, columns that do not fit the view's width are
            // clipped at the right edge instead of being reachable by scrolling. The widths set
            // next, together with the choice of visible columns, decide what the user can see.
            gridSecond.HorzScrollVisibility = ScrollVisibility.Never;
            thirdSignalsView.HorzScrollVisibility = ScrollVisibility.Never;
            alertView.HorzScrollVisibility = ScrollVisibility.Never;
            fifthSignalsView.HorzScrollVisibility = ScrollVisibility.Never;

            // ApplyColumnWidth takes a field name, a width and a flag but no view, so one call
            // covers that field however many views hold it. Its 85 for Strings.Get(104366) comes
            // after the direct Width = 70 assignments, so when both touch the same column this
            // later call decides.
            ApplyColumnWidth(StringResources.Strings.Get(104366), 85, false);
            ApplyColumnWidth(StringResources.Strings.Get(41500), 110, false);

            // These eight fields share a width of 105. Several of them were hidden above, so their
            // width only matters once a user brings them back from the column chooser.
            ApplyColumnWidth(StringResources.Strings.Get(59672), 105, false);
            ApplyColumnWidth(StringResources.Strings.Get(59696), 105, false);
            ApplyColumnWidth(StringResources.Strings.Get(59712), 105, false);
            ApplyColumnWidth(StringResources.Strings.Get(59732), 105, false);
            ApplyColumnWidth(StringResources.Strings.Get(59742), 105, false);
            ApplyColumnWidth(StringResources.Strings.Get(59760), 105, false);
            ApplyColumnWidth(StringResources.Strings.Get(59778), 105, false);
            ApplyColumnWidth(StringResources.Strings.Get(59794), 105, false);

            // These four fields get the narrower 70 used for the first pinned column's direct
            // assignment.
            ApplyColumnWidth(StringResources.Strings.Get(59816), 70, false);
            ApplyColumnWidth(StringResources.Strings.Get(59846), 70, false);
            ApplyColumnWidth(StringResources.Strings.Get(59868), 70, false);
            ApplyColumnWidth(StringResources.Strings.Get(59892), 70, false);

            // Strings.Get(99250) gets 117, the only field with that width. It is also one of the
            // fields the filter loop gives a checked-list popup.
            ApplyColumnWidth(StringResources.Strings.Get(99250), 117, false);

            // The two fields given 150 here are captioned from Strings.Get(104934) and
            // Strings.Get(104958) in every view.
            ApplyColumnWidth(StringResources.Strings.Get(104288), 150, false);
            ApplyColumnWidth(StringResources.Strings.Get(104328), 150, false);

            ApplyColumnWidth(StringResources.Strings.Get(59924), 70, false);
            ApplyColumnWidth(StringResources.Strings.Get(40598), 70, false);

            ApplyColumnWidth(StringResources.Strings.Get(40610), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(160530), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(160560), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(160590), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(59950), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(160454), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(160428), 100, false);
            // This is the only call that passes 0, for a field that is hidden but still listed in
            // the customization form. Every other call passes a positive width.
            ApplyColumnWidth(StringResources.Strings.Get(99450), 0, false);
            ApplyColumnWidth(StringResources.Strings.Get(59984), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(60004), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(60024), 100, false);

            // Strings.Get(40632), Strings.Get(160512) and Strings.Get(40648) are also in the
            // filter loop's checked-list group, so these columns get value-list filters as well as
            // these widths.
            ApplyColumnWidth(StringResources.Strings.Get(40632), 150, false);
            ApplyColumnWidth(StringResources.Strings.Get(160512), 140, false);
            ApplyColumnWidth(StringResources.Strings.Get(40648), 100, false);

            // These two fields get 120, slightly wider than most of the hidden optional columns
            // around them.
            ApplyColumnWidth(StringResources.Strings.Get(160644), 120, false);
            ApplyColumnWidth(StringResources.Strings.Get(160666), 120, false);

            ApplyColumnWidth(StringResources.Strings.Get(40712), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(40738), 100, false);

            // This group of eight splits into two widths: 100 for the first four and 120 for the
            // last four.
            ApplyColumnWidth(StringResources.Strings.Get(160744), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(160794), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(160844), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(160898), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(160768), 120, false);
            ApplyColumnWidth(StringResources.Strings.Get(160818), 120, false);
            ApplyColumnWidth(StringResources.Strings.Get(160870), 120, false);
            ApplyColumnWidth(StringResources.Strings.Get(160924), 120, false);

            // The remaining seven fields are hidden by default and listed in the customization
            // form; they get 100 or 120, except the last.
            ApplyColumnWidth(StringResources.Strings.Get(40906), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(40920), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(40936), 100, false);
            ApplyColumnWidth(StringResources.Strings.Get(40952), 120, false);
            ApplyColumnWidth(StringResources.Strings.Get(40974), 120, false);
            ApplyColumnWidth(StringResources.Strings.Get(40992), 120, false);
            // This last call is the only one whose flag is true, and it pairs that flag with the
            // widest value, 500, for the Strings.Get(41012) column. Every earlier call passes
            // false.
            ApplyColumnWidth(StringResources.Strings.Get(41012), 500, true);

            // The same three columns are hidden again, and Strings.Get(62728) is now hidden in
            // every view too. Because this comes after the subscription-based ordering of
            // alertView, the later HasCCCertificate block is the only thing in this method that
            // can show Strings.Get(62728) again.
            allSignalsView.Columns[StringResources.Strings.Get(160348)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160368)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(160618)].Visible = false;
            allSignalsView.Columns[StringResources.Strings.Get(62728)].Visible = false;

            gridSecond.Columns[StringResources.Strings.Get(160348)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160368)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(160618)].Visible = false;
            gridSecond.Columns[StringResources.Strings.Get(62728)].Visible = false;

            thirdSignalsView.Columns[StringResources.Strings.Get(160348)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160368)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(160618)].Visible = false;
            thirdSignalsView.Columns[StringResources.Strings.Get(62728)].Visible = false;

            alertView.Columns[StringResources.Strings.Get(160348)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160368)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(160618)].Visible = false;
            alertView.Columns[StringResources.Strings.Get(62728)].Visible = false;

            // When HasCCCertificate is true, alertView's leading order is rebuilt as
            // Strings.Get(62728), Strings.Get(41500), Strings.Get(104366). Setting VisibleIndex to
            // 0 on the column hidden just above makes it visible again, so this block must stay
            // after the hiding lines. Example: with HasSBCertificate false, the else branch left
            // 41500 at 0 and 104366 at 1. This block inserts 62728 at 0, sets 41500 to 1 and
            // places 104366 at 2.
            if (broadCastConverter.SubscriptionStatus.HasCCCertificate) {
                // グリッドの表示順(新購読対応)
                alertView.Columns[StringResources.Strings.Get(62728)].VisibleIndex = 0;
                alertView.Columns[StringResources.Strings.Get(41500)].VisibleIndex = 1;
                alertView.Columns[StringResources.Strings.Get(104366)].VisibleIndex = 2;
            }

            // fifthSignalsView hides the same four columns. It has no subscription-dependent
            // ordering, so Strings.Get(62728) stays hidden there.
            fifthSignalsView.Columns[StringResources.Strings.Get(160348)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160368)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(160618)].Visible = false;
            fifthSignalsView.Columns[StringResources.Strings.Get(62728)].Visible = false;

            /* フィルター制限 */
            for (int index = 0; index < allSignalsView.Columns.Count; index++) {
                // The loop walks allSignalsView's columns by position and applies each decision to
                // the column at the same position in the other four views, matching by index
                // rather than by field name. It relies on every view having at least as many
                // columns as allSignalsView, in the same order, including the unbound column.
                // Example: if position 5 of allSignalsView holds a Strings.Get(60050) field,
                // position 5 of each other view gets the Date popup too.
                GridColumn column = allSignalsView.Columns[index];

                // The Strings.Get(104366) column gets a checked-list filter, and continue then
                // skips the read-only step. The column keeps the AllowEdit value it already had,
                // which is how it remains the only column that can be edited.
                if (column.FieldName == StringResources.Strings.Get(104366)) {
                    column.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    gridSecond.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    thirdSignalsView.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    alertView.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    fifthSignalsView.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    continue;
                }

                // Every other column becomes read-only in all five views, whatever AllowEdit it
                // had before. Edits are then possible only through the Strings.Get(104366) column.
                column.OptionsColumn.AllowEdit = false;
                gridSecond.Columns[index].OptionsColumn.AllowEdit = false;
                thirdSignalsView.Columns[index].OptionsColumn.AllowEdit = false;
                alertView.Columns[index].OptionsColumn.AllowEdit = false;
                fifthSignalsView.Columns[index].OptionsColumn.AllowEdit = false;

                // The Strings.Get(60050) and Strings.Get(60084) fields get the Date filter popup,
                // which offers calendar and date-range choices instead of a list of values.
                if (column.FieldName == StringResources.Strings.Get(60050) || column.FieldName == StringResources.Strings.Get(60084)) {
                    column.OptionsFilter.FilterPopupMode = FilterPopupMode.Date;
                    gridSecond.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.Date;
                    thirdSignalsView.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.Date;
                    alertView.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.Date;
                    fifthSignalsView.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.Date;
                } else if (column.FieldName == StringResources.Strings.Get(21450) || column.FieldName == StringResources.Strings.Get(104366) ||
                           column.FieldName == StringResources.Strings.Get(41500) || column.FieldName == StringResources.Strings.Get(99250) ||
                           column.FieldName == StringResources.Strings.Get(40598) || column.FieldName == StringResources.Strings.Get(40632) ||
                           column.FieldName == StringResources.Strings.Get(160512) || column.FieldName == StringResources.Strings.Get(40648) ||
                           column.FieldName == StringResources.Strings.Get(160486)) {
                    // Fields in this group get a checked-list popup, where the user can tick
                    // several values at once. Columns that match neither branch keep the popup
                    // mode they already had.
                    column.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    gridSecond.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    thirdSignalsView.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    alertView.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    fifthSignalsView.Columns[index].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                }
            }

            // 行高調整
            allSignalsView.RowHeight = 21;
            // Rows in all five views are set to 21 pixels, after the font was applied, which gives
            // them an explicit height rather than one derived from the content.
            gridSecond.RowHeight = 21;
            thirdSignalsView.RowHeight = 21;
            alertView.RowHeight = 21;
            fifthSignalsView.RowHeight = 21;

            // 常に検索コントロールを表示しない
            allSignalsView.OptionsFind.AlwaysVisible = false;
            // AlwaysVisible off keeps the find panel from being shown permanently at the top of
            // each view.
            gridSecond.OptionsFind.AlwaysVisible = false;
            thirdSignalsView.OptionsFind.AlwaysVisible = false;
            alertView.OptionsFind.AlwaysVisible = false;
            fifthSignalsView.OptionsFind.AlwaysVisible = false;

            // 検索コントロールを表示しない
            allSignalsView.OptionsFind.AllowFindPanel = false;
            // AllowFindPanel off also blocks opening the find panel on demand, so the Ctrl+F
            // shortcut brings up no search box in any view.
            gridSecond.OptionsFind.AllowFindPanel = false;
            thirdSignalsView.OptionsFind.AllowFindPanel = false;
            alertView.OptionsFind.AllowFindPanel = false;
            fifthSignalsView.OptionsFind.AllowFindPanel = false;

            // フィルターパネルを表示しない
            allSignalsView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            // With the filter panel never shown, there is no bottom bar to display or clear the
            // active filter. Filters set from column popups still apply, and ColumnFilterChanged
            // still reaches OnGridViewFocusChanged.
            gridSecond.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            thirdSignalsView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            alertView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            fifthSignalsView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;

            // AutoFocusNewRow moves focus to a row as soon as it is added to the underlying data,
            // so each new entry becomes the focused row in whichever view shows it.
            allSignalsView.OptionsNavigation.AutoFocusNewRow = true;
            gridSecond.OptionsNavigation.AutoFocusNewRow = true;
            thirdSignalsView.OptionsNavigation.AutoFocusNewRow = true;
            alertView.OptionsNavigation.AutoFocusNewRow = true;
            fifthSignalsView.OptionsNavigation.AutoFocusNewRow = true;

            // Column resizing is switched off for the whole view as the last step, so widths stay
            // wherever ApplyColumnWidth and the direct assignments left them. With the horizontal
            // scrollbar hidden as well, a column that does not fit cannot be reached by widening
            // or scrolling.
            allSignalsView.OptionsCustomization.AllowColumnResizing = false;
            gridSecond.OptionsCustomization.AllowColumnResizing = false;
            thirdSignalsView.OptionsCustomization.AllowColumnResizing = false;
            alertView.OptionsCustomization.AllowColumnResizing = false;
            fifthSignalsView.OptionsCustomization.AllowColumnResizing = false;
        }
    }
}
