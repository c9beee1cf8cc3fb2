// Stand-in for DevExpress.XtraGrid.Views.Grid (GridView, its options, appearances and events),
// .Grid.ViewInfo (GridHitInfo) and .Grid.Customization (the column chooser), as the client's windows
// call them (DevExpress is not served).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Customization;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Customization;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;

        public bool EnableAppearanceOddRow { get; set; }

        public bool RowAutoHeight { get; set; }

        public bool ShowAutoFilterRow { get; set; }

        public bool ShowDetailButtons { get; set; } = true;

        public bool ShowGroupPanel { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;

        public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean ShowPreviewRowLines { get; set; } = DefaultBoolean.Default;

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsBehavior
    {
        /// <summary>Typing in a read-only grid focuses the next row whose focused cell starts with the typed text.</summary>
        public bool AllowIncrementalSearch { get; set; }

        public bool Editable { get; set; } = true;

        public bool ReadOnly { get; set; }

        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnResizing { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;

        public bool AlwaysVisible { get; set; }
    }

    public class GridOptionsLayout
    {
        public bool StoreAllOptions { get; set; }

        public bool StoreAppearance { get; set; }
    }

    public class GridOptionsNavigation
    {
        /// <summary>A row added to the DataSource takes the focus.</summary>
        public bool AutoFocusNewRow { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        /// <summary>Offers the filter editor in the column header menu.</summary>
        public bool AllowFilterEditor { get; set; } = true;
    }

    public class GridViewAppearances
    {
        internal GridViewAppearances()
        {
            foreach (AppearanceObject a in new[] { Row, EvenRow, OddRow, FocusedRow, FocusedCell, HeaderPanel, GroupPanel, SelectedRow, HideSelectionRow })
            {
                a.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        internal event EventHandler Changed;

        public AppearanceObject Row { get; } = new AppearanceObject();

        public AppearanceObject EvenRow { get; } = new AppearanceObject();

        public AppearanceObject OddRow { get; } = new AppearanceObject();

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        public AppearanceObject FocusedCell { get; } = new AppearanceObject();

        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

        public AppearanceObject GroupPanel { get; } = new AppearanceObject();

        public AppearanceObject SelectedRow { get; } = new AppearanceObject();

        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
    }

    /// <summary>A table view: one row per list item, one cell per visible column.</summary>
    public class GridView : ColumnView
    {
        private int rowHeight = -1;
        private ScrollVisibility horzScrollVisibility = ScrollVisibility.Auto;
        private ScrollVisibility vertScrollVisibility = ScrollVisibility.Auto;
        private DrawFocusRectStyle focusRectStyle = DrawFocusRectStyle.CellFocus;
        private CustomizationForm customizationForm;

        public GridView()
        {
            Appearance.Changed += (s, e) => LayoutChanged();
        }

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        /// <summary>The appearances the view paints with; the same objects as Appearance.</summary>
        public GridViewAppearances PaintAppearance { get { return Appearance; } }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();

        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();

        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

        /// <summary>RowFocus selects the whole focused row, CellFocus the focused cell.</summary>
        public DrawFocusRectStyle FocusRectStyle
        {
            get { return focusRectStyle; }
            set { focusRectStyle = value; LayoutChanged(); }
        }

        public ScrollVisibility HorzScrollVisibility
        {
            get { return horzScrollVisibility; }
            set { horzScrollVisibility = value; LayoutChanged(); }
        }

        public ScrollVisibility VertScrollVisibility
        {
            get { return vertScrollVisibility; }
            set { vertScrollVisibility = value; LayoutChanged(); }
        }

        /// <summary>Row height in pixels; -1 takes it from the font.</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; LayoutChanged(); }
        }

        /// <summary>How far the grid is scrolled to the right, in pixels.</summary>
        public int LeftCoord
        {
            get { return GridControl?.GetLeftCoord(this) ?? 0; }
            set { GridControl?.SetLeftCoord(this, value); }
        }

        /// <summary>The column chooser, once ShowCustomization has opened it.</summary>
        public CustomizationForm CustomizationForm { get { return customizationForm; } }

        public event RowCellStyleEventHandler RowCellStyle;

        public event RowCellClickEventHandler RowCellClick;

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        public event EventHandler ShowCustomizationForm;

        public event FilterControlEventHandler FilterEditorCreated;

        public event EventHandler LeftCoordChanged;

        /// <summary>Opens the column chooser: the hidden columns, shown again by a double-click.</summary>
        public void ShowCustomization()
        {
            if (customizationForm == null || customizationForm.IsDisposed) customizationForm = new CustomizationForm(this);
            if (!customizationForm.Visible)
            {
                Form owner = GridControl?.FindForm();
                if (owner != null) customizationForm.Show(owner);
                else customizationForm.Show();
            }
            customizationForm.Activate();
            ShowCustomizationForm?.Invoke(this, EventArgs.Empty);
        }

        public void HideCustomization()
        {
            customizationForm?.Close();
        }

        /// <summary>Opens a dialog that builds one condition on <paramref name="column"/> and adds it to the filter.</summary>
        public void ShowFilterEditor(GridColumn column)
        {
            var fields = Columns.Select(c => new FilterControl.Field { FieldName = c.FieldName, Caption = c.Caption, Type = c.ColumnType }).ToList();
            var filterControl = new FilterControl(fields) { Dock = DockStyle.Top };
            var args = new FilterControlEventArgs(filterControl);
            FilterEditorCreated?.Invoke(this, args);
            if (!args.ShowFilterControl || fields.Count == 0)
            {
                filterControl.Dispose();
                return;
            }
            filterControl.SelectField(Math.Max(0, Columns.ToList().IndexOf(column)));
            using (var form = new Form { Text = "Filter Editor", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(380, 70), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(212, 38) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(295, 38) };
                form.Controls.AddRange(new Control[] { filterControl, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(GridControl?.FindForm()) != DialogResult.OK || filterControl.FilterString.Length == 0) return;
                ActiveFilterString = ActiveFilterString.Trim().Length == 0 ? filterControl.FilterString : "(" + ActiveFilterString + ") AND " + filterControl.FilterString;
            }
        }

        /// <summary>What lies under a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            return GridControl?.CalcHitInfo(this, point) ?? new GridHitInfo(point);
        }

        internal void RaiseRowCellClick(RowCellClickEventArgs e)
        {
            RowCellClick?.Invoke(this, e);
        }

        internal void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            PopupMenuShowing?.Invoke(this, e);
        }

        internal void RaiseLeftCoordChanged()
        {
            LeftCoordChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The editor settings of a cell: the column's ColumnEdit unless CustomRowCellEdit hands in another.</summary>
        internal RepositoryItem GetCellEditor(int rowHandle, GridColumn column)
        {
            if (CustomRowCellEdit == null) return column.ColumnEdit;
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        /// <summary>The colours and font of a cell: row, then even or odd row, then what RowCellStyle sets.</summary>
        internal AppearanceObject GetCellAppearance(int rowHandle, GridColumn column)
        {
            var a = new AppearanceObject();
            Appearance.Row.CopyTo(a);
            if (rowHandle % 2 == 0) Appearance.EvenRow.CopyTo(a);
            else if (OptionsView.EnableAppearanceOddRow) Appearance.OddRow.CopyTo(a);
            if (RowCellStyle == null) return a;
            var e = new RowCellStyleEventArgs(rowHandle, column, a);
            RowCellStyle(this, e);
            return e.Appearance;
        }

        /// <summary>The header menu of a column; each item's Tag is its GridStringId.</summary>
        internal DXPopupMenu CreateColumnMenu(GridColumn column)
        {
            var menu = new DXPopupMenu();
            void Add(GridStringId id, string caption, Action action)
            {
                menu.Items.Add(new DXMenuItem(caption, (s, e) => action()) { Tag = id });
            }
            if (column.OptionsColumn.AllowSort != DefaultBoolean.False)
            {
                Add(GridStringId.MenuColumnSortAscending, "Sort Ascending", () => SetSortOrder(column, ColumnSortOrder.Ascending, true));
                Add(GridStringId.MenuColumnSortDescending, "Sort Descending", () => SetSortOrder(column, ColumnSortOrder.Descending, true));
                if (column.SortOrder != ColumnSortOrder.None) Add(GridStringId.MenuColumnClearSorting, "Clear Sorting", () => SetSortOrder(column, ColumnSortOrder.None, false));
            }
            Add(GridStringId.MenuColumnRemoveColumn, "Hide This Column", () =>
            {
                column.Visible = false;
                RaiseDragObjectDrop(column, -1);
            });
            Add(GridStringId.MenuColumnColumnCustomization, "Column Chooser", ShowCustomization);
            Add(GridStringId.MenuColumnBestFit, "Best Fit", column.BestFit);
            Add(GridStringId.MenuColumnBestFitAllColumns, "Best Fit (all columns)", () =>
            {
                BeginUpdate();
                foreach (GridColumn c in VisibleColumns) c.BestFit();
                EndUpdate();
            });
            if (OptionsFilter.AllowFilterEditor) Add(GridStringId.MenuColumnFilterEditor, "Filter Editor...", () => ShowFilterEditor(column));
            if (CombinedFilter().Length > 0) Add(GridStringId.MenuColumnClearFilter, "Clear Filter", ActiveFilter.Clear);
            return menu;
        }

        internal override void LayoutChanged()
        {
            base.LayoutChanged();
            if (customizationForm != null && !customizationForm.IsDisposed) customizationForm.Reload();
        }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public AppearanceObject Appearance { get; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellClickEventArgs : EventArgs
    {
        public RowCellClickEventArgs(int rowHandle, GridColumn column, MouseButtons button, int clicks, Point location)
        {
            RowHandle = rowHandle;
            Column = column;
            Button = button;
            Clicks = clicks;
            Location = location;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public MouseButtons Button { get; }

        public int Clicks { get; }

        public Point Location { get; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>Raised before a menu opens on a column header (Column) or on a row (Row).</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, DXPopupMenu menu, GridHitInfo hitInfo, Point point)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
            Point = point;
        }

        public GridMenuType MenuType { get; }

        public DXPopupMenu Menu { get; }

        public GridHitInfo HitInfo { get; }

        /// <summary>Where the menu opens, in the grid control's coordinates.</summary>
        public Point Point { get; }

        public bool Allow { get; set; } = true;
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>Validation of a value edited in an edit form; names the column it belongs to.</summary>
    public class EditFormValidateEditorEventArgs : BaseContainerValidateEditorEventArgs
    {
        public EditFormValidateEditorEventArgs(GridColumn column, object value) : base(value)
        {
            Column = column;
        }

        public GridColumn Column { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(Point point)
        {
            HitPoint = point;
        }

        public Point HitPoint { get; }

        /// <summary>On a data row (a cell or the row indicator).</summary>
        public bool InRow { get; internal set; }

        public bool InRowCell { get; internal set; }

        /// <summary>On a column header.</summary>
        public bool InColumnPanel { get; internal set; }

        public int RowHandle { get; internal set; } = int.MinValue;

        public GridColumn Column { get; internal set; }
    }
}

namespace DevExpress.XtraEditors.Customization
{
    /// <summary>A customization window; PressedItem is the entry last pressed in its list.</summary>
    public class CustomizationFormBase : Form
    {
        public object PressedItem { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Customization
{
    /// <summary>The column chooser of a grid view; its first control is the list of hidden columns.</summary>
    public class CustomizationForm : CustomizationFormBase
    {
        private readonly CustomCustomizationListBox list;

        internal CustomizationForm(GridView view)
        {
            View = view;
            Text = "Customization";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(200, 280);
            list = new CustomCustomizationListBox(this) { Dock = DockStyle.Fill, IntegralHeight = false };
            Controls.Add(list);
            Reload();
        }

        public GridView View { get; }

        /// <summary>Lists the hidden columns that may be offered.</summary>
        internal void Reload()
        {
            List<GridColumn> hidden = View.Columns.Where(c => !c.Visible && c.OptionsColumn.ShowInCustomizationForm).ToList();
            if (hidden.SequenceEqual(list.Items.Cast<object>())) return;
            list.BeginUpdate();
            list.Items.Clear();
            foreach (GridColumn c in hidden) list.Items.Add(c);
            list.EndUpdate();
        }
    }

    public class CustomCustomizationListBoxBase : ListBox
    {
        internal CustomCustomizationListBoxBase(CustomizationFormBase form)
        {
            CustomizationForm = form;
        }

        public CustomizationFormBase CustomizationForm { get; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            int index = IndexFromPoint(e.Location);
            CustomizationForm.PressedItem = index >= 0 && index < Items.Count ? Items[index] : null;
            base.OnMouseDown(e);
        }

        /// <summary>The handlers run first; then the double-clicked column is shown in its view.</summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (CustomizationForm.PressedItem is GridColumn column && !column.Visible) column.Visible = true;
        }
    }

    public class CustomCustomizationListBox : CustomCustomizationListBoxBase
    {
        internal CustomCustomizationListBox(CustomizationFormBase form) : base(form)
        {
        }
    }
}
