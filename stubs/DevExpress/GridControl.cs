// Stand-in for DevExpress.XtraGrid.GridControl, as the client's windows call it (DevExpress is not served).
// The control shows its main view through an inner DataGridView in virtual mode: the view supplies the
// rows, cell texts and appearances, and the DataGridView's mouse, keyboard and edit events come back as
// the view's events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl owner;

        internal ViewRepositoryCollection(GridControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView v in views)
            {
                if (!Contains(v)) Add(v);
            }
        }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            item.GridControl = owner;
        }
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        private sealed class CellGrid : DataGridView
        {
            public CellGrid()
            {
                DoubleBuffered = true;
            }
        }

        private readonly DataGridView grid;
        private readonly ButtonEdit buttonEditor = new ButtonEdit { Visible = false };
        private object dataSource;
        private BaseView mainView;
        private bool syncing;
        private bool syncPosted;
        private string columnKey = "";
        private int headerDownColumn = -1;
        private int headerDownDisplayIndex = -1;
        private string searchText = "";
        private DateTime lastSearchKey;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            grid = new CellGrid
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                AutoGenerateColumns = false,
                MultiSelect = false,
                BorderStyle = BorderStyle.None,
                RowHeadersWidth = 24,
            };
            grid.CellValueNeeded += OnCellValueNeeded;
            grid.CellValuePushed += OnCellValuePushed;
            grid.CellFormatting += OnCellFormatting;
            grid.CellPainting += OnCellPainting;
            grid.CellToolTipTextNeeded += OnCellToolTipTextNeeded;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.CellEndEdit += (s, e) => { if (View != null) View.ActiveEditor = null; };
            grid.CellMouseClick += OnCellMouseClick;
            grid.CurrentCellChanged += OnCurrentCellChanged;
            grid.ColumnWidthChanged += OnColumnWidthChanged;
            grid.MouseDown += OnGridMouseDown;
            grid.MouseUp += OnGridMouseUp;
            grid.KeyDown += (s, e) => View?.RaiseKeyDown(e);
            grid.KeyPress += OnGridKeyPress;
            grid.Scroll += (s, e) => { if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) View?.RaiseLeftCoordChanged(); };
            grid.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(grid);
            Controls.Add(buttonEditor);
        }

        /// <summary>The list, table or binding source whose items the main view shows as rows.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                mainView?.Bind();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                BaseView old = mainView;
                mainView = value;
                old?.Bind();
                if (value != null)
                {
                    value.GridControl = this;
                    value.Bind();
                }
                RequestSync();
            }
        }

        public ViewRepositoryCollection ViewCollection { get; }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        /// <summary>Reads the DataSource again into the main view.</summary>
        public void RefreshDataSource()
        {
            (mainView as ColumnView)?.RefreshData();
        }

        public void ExportToCsv(string filePath)
        {
            (mainView as ColumnView)?.ExportToCsv(filePath);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private GridView View { get { return mainView as GridView; } }

        internal void AttachView(BaseView view)
        {
            if (!ViewCollection.Contains(view)) ViewCollection.Add(view);
        }

        internal void ViewChanged(BaseView view)
        {
            if (view == mainView) RequestSync();
        }

        internal void InvalidateRow(ColumnView view, int rowHandle)
        {
            if (view == mainView && IsHandleCreated && !syncPosted && rowHandle >= 0 && rowHandle < grid.RowCount) grid.InvalidateRow(rowHandle);
        }

        internal void SyncFocus(ColumnView view)
        {
            if (view == mainView && IsHandleCreated && !syncPosted) SetCurrentCell();
        }

        internal void CancelEdit(ColumnView view)
        {
            if (view == mainView && grid.IsCurrentCellInEditMode)
            {
                grid.CancelEdit();
                grid.EndEdit();
            }
        }

        internal int GetLeftCoord(ColumnView view)
        {
            return view == mainView && IsHandleCreated ? grid.HorizontalScrollingOffset : 0;
        }

        internal void SetLeftCoord(ColumnView view, int value)
        {
            if (view != mainView || !IsHandleCreated) return;
            try
            {
                grid.HorizontalScrollingOffset = Math.Max(0, value);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        internal GridHitInfo CalcHitInfo(GridView view, Point point)
        {
            var hit = new GridHitInfo(point);
            if (view != mainView || !IsHandleCreated) return hit;
            DataGridView.HitTestInfo test = grid.HitTest(point.X, point.Y);
            if (test.ColumnIndex >= 0) hit.Column = (GridColumn)grid.Columns[test.ColumnIndex].Tag;
            if (test.Type == DataGridViewHitTestType.ColumnHeader)
            {
                hit.InColumnPanel = true;
            }
            else if (test.Type == DataGridViewHitTestType.Cell || test.Type == DataGridViewHitTestType.RowHeader)
            {
                hit.InRow = true;
                hit.InRowCell = test.Type == DataGridViewHitTestType.Cell;
                hit.RowHandle = test.RowIndex;
            }
            return hit;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Sync();
        }

        private void RequestSync()
        {
            if (!IsHandleCreated || syncPosted) return;
            syncPosted = true;
            BeginInvoke(new Action(Sync));
        }

        /// <summary>Brings the DataGridView in line with the main view: columns, options, styles and row count.</summary>
        private void Sync()
        {
            syncPosted = false;
            GridView view = View;
            syncing = true;
            try
            {
                if (view == null)
                {
                    grid.Columns.Clear();
                    columnKey = "";
                    return;
                }
                List<GridColumn> columns = view.DisplayColumns();
                string key = string.Join(",", columns.Select(c => RuntimeHelpers.GetHashCode(c) + ":" + c.Fixed));
                if (key != columnKey)
                {
                    grid.Columns.Clear();
                    foreach (GridColumn c in columns)
                    {
                        grid.Columns.Add(new DataGridViewTextBoxColumn { Tag = c, SortMode = DataGridViewColumnSortMode.Programmatic });
                    }
                    for (int i = 0; i < columns.Count && columns[i].Fixed == FixedStyle.Left; i++) grid.Columns[i].Frozen = true;
                    columnKey = key;
                }
                bool editable = view.OptionsBehavior.Editable && !view.OptionsBehavior.ReadOnly;
                grid.ReadOnly = !editable;
                foreach (DataGridViewColumn gc in grid.Columns)
                {
                    var c = (GridColumn)gc.Tag;
                    gc.HeaderText = c.Caption;
                    // Pinned columns keep their width; with ColumnAutoWidth the others share the rest by width.
                    bool fill = view.OptionsView.ColumnAutoWidth && !gc.Frozen;
                    gc.AutoSizeMode = fill ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;
                    if (fill) gc.FillWeight = c.Width;
                    else gc.Width = c.Width;
                    if (editable) gc.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
                    gc.Resizable = c.OptionsColumn.AllowSize && view.OptionsCustomization.AllowColumnResizing ? DataGridViewTriState.True : DataGridViewTriState.False;
                    gc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
                        : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                }
                bool horizontal = view.OptionsView.ShowHorizontalLines != DefaultBoolean.False;
                bool vertical = view.OptionsView.ShowVerticalLines != DefaultBoolean.False;
                grid.CellBorderStyle = horizontal && vertical ? DataGridViewCellBorderStyle.Single
                    : horizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                    : vertical ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
                grid.ScrollBars = (view.HorzScrollVisibility != ScrollVisibility.Never ? ScrollBars.Horizontal : ScrollBars.None)
                    | (view.VertScrollVisibility != ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.None);
                grid.RowHeadersVisible = view.OptionsView.ShowIndicator;
                grid.SelectionMode = view.FocusRectStyle == DrawFocusRectStyle.RowFocus ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
                grid.AllowUserToResizeColumns = view.OptionsCustomization.AllowColumnResizing;
                grid.EditMode = view.OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2;
                AppearanceObject row = view.Appearance.Row;
                if (row.Font != null) grid.DefaultCellStyle.Font = row.Font;
                Font header = view.Appearance.HeaderPanel.Font ?? row.Font;
                if (header != null) grid.ColumnHeadersDefaultCellStyle.Font = header;
                if (!row.BackColor.IsEmpty) grid.DefaultCellStyle.BackColor = row.BackColor;
                if (!row.ForeColor.IsEmpty) grid.DefaultCellStyle.ForeColor = row.ForeColor;
                int height = view.RowHeight > 0 ? view.RowHeight : (row.Font ?? Font).Height + 8;
                bool heightChanged = grid.RowTemplate.Height != height;
                grid.RowTemplate.Height = height;
                int count = grid.ColumnCount == 0 ? 0 : view.RowCount;
                if (heightChanged && grid.RowCount > 0) grid.RowCount = 0;
                if (grid.RowCount != count) grid.RowCount = count;
                SetCurrentCell();
                grid.Invalidate();
            }
            finally
            {
                syncing = false;
            }
        }

        private void SetCurrentCell()
        {
            GridView view = View;
            int row = view?.FocusedRowHandle ?? InvalidRowHandle;
            if (row < 0 || row >= grid.RowCount || grid.ColumnCount == 0) return;
            int column = 0;
            for (int i = 0; i < grid.ColumnCount; i++)
            {
                if (grid.Columns[i].Tag == view.FocusedColumn) column = i;
            }
            if (grid.CurrentCell != null && grid.CurrentCell.RowIndex == row && grid.CurrentCell.ColumnIndex == column) return;
            bool old = syncing;
            syncing = true;
            try
            {
                grid.CurrentCell = grid[column, row];
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                syncing = old;
            }
        }

        private GridColumn ColumnAt(int index)
        {
            return index >= 0 && index < grid.ColumnCount ? (GridColumn)grid.Columns[index].Tag : null;
        }

        /// <summary>The button editor a cell shows as a button, or null for a text cell.</summary>
        private RepositoryItemButtonEdit ButtonOf(int row, GridColumn column)
        {
            var item = View?.GetCellEditor(row, column) as RepositoryItemButtonEdit;
            return item != null && item.TextEditStyle == TextEditStyles.DisableTextEditor && item.Buttons.Count > 0 ? item : null;
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridView view = View;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null || e.RowIndex >= view.RowCount) return;
            RepositoryItemButtonEdit button = ButtonOf(e.RowIndex, column);
            e.Value = button != null ? button.Buttons[0].Caption : view.GetDisplayText(e.RowIndex, column);
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridView view = View;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null || e.RowIndex < 0 || e.RowIndex >= view.RowCount) return;
            AppearanceObject a = view.GetCellAppearance(e.RowIndex, column);
            if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.ForeColor;
            if (a.Font != null) e.CellStyle.Font = a.Font;
        }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (View == null || column == null || e.RowIndex < 0 || e.RowIndex >= View.RowCount) return;
            RepositoryItemButtonEdit item = ButtonOf(e.RowIndex, column);
            if (item == null) return;
            EditorButton button = item.Buttons[0];
            e.PaintBackground(e.ClipBounds, false);
            Rectangle r = e.CellBounds;
            r.Inflate(-2, -2);
            Color back = button.Appearance.BackColor.IsEmpty ? SystemColors.Control : button.Appearance.BackColor;
            using (var brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, r);
            ControlPaint.DrawBorder3D(e.Graphics, r, item.ButtonsStyle == BorderStyles.Style3D ? Border3DStyle.Raised : Border3DStyle.Flat);
            Color fore = button.Appearance.ForeColor.IsEmpty ? SystemColors.ControlText : button.Appearance.ForeColor;
            TextRenderer.DrawText(e.Graphics, button.Caption, button.Appearance.Font ?? e.CellStyle.Font ?? Font, r, fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        private void OnCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (View == null || column == null || e.RowIndex < 0 || e.RowIndex >= View.RowCount) return;
            RepositoryItemButtonEdit item = ButtonOf(e.RowIndex, column);
            if (item != null) e.ToolTipText = item.Buttons[0].ToolTip;
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridView view = View;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null || ButtonOf(e.RowIndex, column) != null)
            {
                e.Cancel = true;
                return;
            }
            object value = view.GetRowCellValue(e.RowIndex, column);
            view.ActiveEditor = new BaseEdit { EditValue = value, OldEditValue = value, Properties = view.GetCellEditor(e.RowIndex, column) };
        }

        /// <summary>Stores an edited text as the column's type, after ValidatingEditor; a refused value raises InvalidValueException.</summary>
        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridView view = View;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null) return;
            object value;
            try
            {
                value = ColumnView.ConvertValue(e.Value, column.ColumnType);
            }
            catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex is ArgumentException || ex is InvalidCastException || ex is OverflowException)
            {
                view.RaiseInvalidValueException(new InvalidValueExceptionEventArgs(ex.Message, e.Value));
                return;
            }
            var args = new BaseContainerValidateEditorEventArgs(value);
            view.RaiseValidatingEditor(args);
            if (!args.Valid)
            {
                view.RaiseInvalidValueException(new InvalidValueExceptionEventArgs(args.ErrorText, args.Value));
                return;
            }
            try
            {
                view.SetRowCellValue(e.RowIndex, column, args.Value);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidCastException || ex is FormatException)
            {
                view.RaiseInvalidValueException(new InvalidValueExceptionEventArgs(ex.Message, args.Value));
            }
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridView view = View;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null || e.RowIndex < 0 || e.RowIndex >= view.RowCount) return;
            view.RaiseRowCellClick(new RowCellClickEventArgs(e.RowIndex, column, e.Button, e.Clicks, new Point(e.X, e.Y)));
            RepositoryItemButtonEdit item = e.Button == MouseButtons.Left ? ButtonOf(e.RowIndex, column) : null;
            if (item == null) return;
            buttonEditor.Properties = item;
            buttonEditor.EditValue = view.GetRowCellValue(e.RowIndex, column);
            item.RaiseButtonClick(buttonEditor, item.Buttons[0]);
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || View == null || grid.CurrentCell == null) return;
            View.SetFocus(grid.CurrentCell.RowIndex, ColumnAt(grid.CurrentCell.ColumnIndex), false);
        }

        private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (syncing || View == null || e.Column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) return;
            ((GridColumn)e.Column.Tag).Width = e.Column.Width;
        }

        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            View?.RaiseMouseDown(e);
            DataGridView.HitTestInfo test = grid.HitTest(e.X, e.Y);
            bool header = e.Button == MouseButtons.Left && test.Type == DataGridViewHitTestType.ColumnHeader;
            headerDownColumn = header ? test.ColumnIndex : -1;
            headerDownDisplayIndex = header ? grid.Columns[test.ColumnIndex].DisplayIndex : -1;
        }

        private void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            GridView view = View;
            if (view == null) return;
            if (e.Button == MouseButtons.Right)
            {
                ShowMenu(view, e.Location);
            }
            else if (e.Button == MouseButtons.Left && headerDownColumn >= 0)
            {
                int column = headerDownColumn;
                int displayIndex = headerDownDisplayIndex;
                headerDownColumn = -1;
                // The DataGridView finishes a column drag after this event, so the header is read afterwards.
                BeginInvoke(new Action(() => HeaderReleased(view, column, displayIndex, e.Location)));
            }
        }

        /// <summary>A header click sorts by the column (Ctrl adds it to the sort); a header drag moves the column.</summary>
        private void HeaderReleased(GridView view, int index, int displayIndex, Point point)
        {
            if (view != mainView || index >= grid.ColumnCount) return;
            var column = (GridColumn)grid.Columns[index].Tag;
            if (grid.Columns[index].DisplayIndex != displayIndex)
            {
                view.SetVisibleOrder(grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => (GridColumn)c.Tag).ToList());
                view.RaiseDragObjectDrop(column, column.VisibleIndex);
                return;
            }
            DataGridView.HitTestInfo test = grid.HitTest(point.X, point.Y);
            if (test.Type != DataGridViewHitTestType.ColumnHeader || test.ColumnIndex != index || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            view.SetSortOrder(column, order, (ModifierKeys & Keys.Control) == 0);
        }

        private void ShowMenu(GridView view, Point point)
        {
            GridHitInfo hit = CalcHitInfo(view, point);
            DXPopupMenu menu = hit.InColumnPanel && hit.Column != null ? view.CreateColumnMenu(hit.Column) : new DXPopupMenu();
            var args = new PopupMenuShowingEventArgs(hit.InColumnPanel ? GridMenuType.Column : GridMenuType.Row, menu, hit, point);
            view.RaisePopupMenuShowing(args);
            if (args.Allow) menu.Show(this, point);
        }

        private void OnGridKeyPress(object sender, KeyPressEventArgs e)
        {
            GridView view = View;
            if (view == null || !view.OptionsBehavior.AllowIncrementalSearch || grid.IsCurrentCellInEditMode || char.IsControl(e.KeyChar)) return;
            GridColumn column = view.FocusedColumn;
            if (column == null) return;
            searchText = (DateTime.Now - lastSearchKey).TotalSeconds > 1 ? e.KeyChar.ToString() : searchText + e.KeyChar;
            lastSearchKey = DateTime.Now;
            int start = Math.Max(0, view.FocusedRowHandle);
            for (int i = 0; i < view.RowCount; i++)
            {
                int h = (start + i) % view.RowCount;
                if (view.GetDisplayText(h, column).StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase))
                {
                    view.FocusedRowHandle = h;
                    break;
                }
            }
            e.Handled = true;
        }
    }
}
