// Stand-in for DevExpress.XtraGrid.Views.Base (BaseView, ColumnView and their events), as the client's
// windows call them (DevExpress is not served). A view holds the columns, the rows of its grid's
// DataSource after filtering and sorting, the focused cell, and reads and writes cell values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; } = "";

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                value?.AttachView(this);
            }
        }

        public event KeyEventHandler KeyDown;

        public event MouseEventHandler MouseDown;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        /// <summary>Takes up the grid's DataSource when this view is its main view, else lets it go.</summary>
        internal virtual void Bind()
        {
        }
    }

    public class ColumnView : BaseView
    {
        internal const int InvalidRow = int.MinValue;

        private readonly List<GridColumn> visibleOrder = new List<GridColumn>();
        private readonly List<GridColumn> sortColumns = new List<GridColumn>();
        private readonly object postLock = new object();
        private List<int> rows = new List<int>();
        private IList list;
        private IBindingList bindingList;
        private PropertyDescriptorCollection properties;
        private RowEvaluator evaluator;
        private string activeFilter = "";
        private int focusedRow = InvalidRow;
        private GridColumn focusedColumn;
        private int updateCount;
        private bool refreshPosted;
        private int postedAddIndex = -1;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            ActiveFilter = new ViewFilter(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public GridColumnCollection Columns { get; }

        public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(new List<GridColumn>(visibleOrder)); } }

        public ViewFilter ActiveFilter { get; }

        public GridColumnSortInfoCollection SortInfo { get; }

        /// <summary>The editor of the cell being edited, or null.</summary>
        public BaseEdit ActiveEditor { get; internal set; }

        /// <summary>Rows shown after the filter.</summary>
        public int RowCount { get { return rows.Count; } }

        /// <summary>The view's filter in the DataColumn expression syntax, e.g. "[Status] = 'ACTIVE'".</summary>
        public string ActiveFilterString
        {
            get { return activeFilter; }
            set
            {
                activeFilter = value ?? "";
                FilterChanged();
            }
        }

        public int FocusedRowHandle
        {
            get { return focusedRow; }
            set { SetFocus(value, focusedColumn, true); }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn != null && focusedColumn.View == this ? focusedColumn : (visibleOrder.Count > 0 ? visibleOrder[0] : null); }
            set { SetFocus(focusedRow, value, true); }
        }

        public object FocusedValue { get { return GetRowCellValue(FocusedRowHandle, FocusedColumn); } }

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public event EventHandler ColumnFilterChanged;

        public event EventHandler EndSorting;

        public event DragObjectDropEventHandler DragObjectDrop;

        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public event InvalidValueExceptionEventHandler InvalidValueException;

        public event EventHandler FocusedRowChanged;

        public event EventHandler FocusedColumnChanged;

        /// <summary>The list item shown in the row, or null for a handle outside the rows.</summary>
        public object GetRow(int rowHandle)
        {
            if (list == null || rowHandle < 0 || rowHandle >= rows.Count) return null;
            int index = rows[rowHandle];
            return index < list.Count ? list[index] : null;
        }

        /// <summary>The DataRow shown in the row when the DataSource is a table, else null.</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            return (GetRow(rowHandle) as DataRowView)?.Row;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            return row == null ? null : CellValue(row, Columns.ColumnByFieldName(fieldName), fieldName);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            return row == null || column == null ? null : CellValue(row, column, column.FieldName);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor pd = properties?.Find(fieldName, false);
            if (row == null || pd == null || pd.IsReadOnly) return;
            pd.SetValue(row, ConvertValue(value, pd.PropertyType));
            (row as IEditableObject)?.EndEdit();
            RowChanged(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column != null) SetRowCellValue(rowHandle, column.FieldName, value);
        }

        /// <summary>Reads the DataSource again and re-applies the filter and the sort.</summary>
        public void RefreshData()
        {
            RefreshRows();
        }

        public void ClearSorting()
        {
            foreach (GridColumn c in sortColumns) c.SetSortOrderField(ColumnSortOrder.None);
            sortColumns.Clear();
            RefreshRows();
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) LayoutChanged();
        }

        /// <summary>Closes the cell editor without storing its value.</summary>
        public void HideEditor()
        {
            GridControl?.CancelEdit(this);
            ActiveEditor = null;
        }

        /// <summary>Writes the shown rows and visible columns, as displayed, to a CSV file.</summary>
        public void ExportToCsv(string filePath)
        {
            List<GridColumn> columns = DisplayColumns();
            var sb = new StringBuilder();
            sb.AppendLine(string.Join(",", columns.Select(c => CsvField(c.Caption))));
            for (int h = 0; h < rows.Count; h++)
            {
                sb.AppendLine(string.Join(",", columns.Select(c => CsvField(GetDisplayText(h, c)))));
            }
            File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>Saves the columns' order, visibility, widths, pinning and sort, and the filter.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            var root = new XElement("GridLayout", new XAttribute("Filter", activeFilter));
            foreach (GridColumn c in Columns)
            {
                root.Add(new XElement("Column",
                    new XAttribute("FieldName", c.FieldName),
                    new XAttribute("VisibleIndex", c.VisibleIndex),
                    new XAttribute("Width", c.Width),
                    new XAttribute("Fixed", c.Fixed),
                    new XAttribute("SortOrder", c.SortOrder),
                    new XAttribute("ShowInCustomizationForm", c.OptionsColumn.ShowInCustomizationForm)));
            }
            new XDocument(root).Save(xmlFile);
        }

        /// <summary>Applies a layout saved by SaveLayoutToXml to the columns of the same field names.</summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            XElement root = XDocument.Load(xmlFile).Root;
            var shown = new List<KeyValuePair<int, GridColumn>>();
            BeginUpdate();
            try
            {
                foreach (XElement e in root.Elements("Column"))
                {
                    // An entry that lacks one of the attributes written by SaveLayoutToXml is skipped.
                    GridColumn c = Columns.ColumnByFieldName((string)e.Attribute("FieldName"));
                    int? width = (int?)e.Attribute("Width"), index = (int?)e.Attribute("VisibleIndex");
                    bool? offered = (bool?)e.Attribute("ShowInCustomizationForm");
                    if (c == null || width == null || index == null || offered == null
                        || !Enum.TryParse((string)e.Attribute("Fixed"), out FixedStyle pinned)
                        || !Enum.TryParse((string)e.Attribute("SortOrder"), out ColumnSortOrder order)) continue;
                    c.Width = width.Value;
                    c.Fixed = pinned;
                    c.OptionsColumn.ShowInCustomizationForm = offered.Value;
                    sortColumns.Remove(c);
                    c.SetSortOrderField(order);
                    if (order != ColumnSortOrder.None) sortColumns.Add(c);
                    visibleOrder.Remove(c);
                    if (index >= 0) shown.Add(new KeyValuePair<int, GridColumn>(index.Value, c));
                }
                foreach (KeyValuePair<int, GridColumn> p in shown.OrderBy(p => p.Key))
                {
                    visibleOrder.Insert(Math.Min(p.Key, visibleOrder.Count), p.Value);
                }
                activeFilter = (string)root.Attribute("Filter") ?? "";
                evaluator = null;
            }
            finally
            {
                EndUpdate();
            }
            RefreshRows();
        }

        internal override void Bind()
        {
            if (bindingList != null) bindingList.ListChanged -= OnListChanged;
            object source = GridControl != null && GridControl.MainView == this ? GridControl.DataSource : null;
            list = source == null ? null : ListBindingHelper.GetList(source) as IList;
            properties = list == null ? null : ListBindingHelper.GetListItemProperties(source);
            bindingList = list as IBindingList;
            if (bindingList != null) bindingList.ListChanged += OnListChanged;
            if (Columns.Count == 0 && properties != null)
            {
                foreach (PropertyDescriptor pd in properties)
                {
                    if (pd.IsBrowsable) Columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Visible = true });
                }
            }
            evaluator = null;
            RefreshRows();
        }

        internal Type ColumnTypeOf(GridColumn column)
        {
            if (column.UnboundType != UnboundColumnType.Bound) return RowEvaluator.ClrType(column.UnboundType);
            return properties?.Find(column.FieldName, false)?.PropertyType ?? typeof(object);
        }

        internal string GetDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            string text = column.DisplayFormat.Format(value);
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs(rowHandle, column, value, text);
            CustomColumnDisplayText(this, e);
            return e.DisplayText ?? "";
        }

        /// <summary>The visible columns in the order the grid shows them: pinned left, free, pinned right.</summary>
        internal List<GridColumn> DisplayColumns()
        {
            return visibleOrder.Where(c => c.Fixed == FixedStyle.Left)
                .Concat(visibleOrder.Where(c => c.Fixed == FixedStyle.None))
                .Concat(visibleOrder.Where(c => c.Fixed == FixedStyle.Right)).ToList();
        }

        internal int VisibleIndexOf(GridColumn column)
        {
            return visibleOrder.IndexOf(column);
        }

        internal void SetVisible(GridColumn column, bool visible)
        {
            if (visible == visibleOrder.Contains(column)) return;
            if (visible) visibleOrder.Add(column);
            else visibleOrder.Remove(column);
            LayoutChanged();
        }

        internal void SetVisibleIndex(GridColumn column, int index)
        {
            visibleOrder.Remove(column);
            if (index >= 0) visibleOrder.Insert(Math.Min(index, visibleOrder.Count), column);
            LayoutChanged();
        }

        /// <summary>Takes the order the user dragged the grid's columns into.</summary>
        internal void SetVisibleOrder(List<GridColumn> order)
        {
            visibleOrder.Clear();
            visibleOrder.AddRange(order);
            LayoutChanged();
        }

        internal void SetSortOrder(GridColumn column, ColumnSortOrder order, bool only)
        {
            if (only)
            {
                foreach (GridColumn c in sortColumns) c.SetSortOrderField(ColumnSortOrder.None);
                sortColumns.Clear();
            }
            sortColumns.Remove(column);
            column.SetSortOrderField(order);
            if (order != ColumnSortOrder.None) sortColumns.Add(column);
            RefreshRows();
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        internal void ColumnAdded(GridColumn column)
        {
            column.View = this;
            if (column.DetachedVisible)
            {
                int index = column.DetachedIndex < 0 ? visibleOrder.Count : Math.Min(column.DetachedIndex, visibleOrder.Count);
                visibleOrder.Insert(index, column);
            }
            if (column.SortOrder != ColumnSortOrder.None) sortColumns.Add(column);
            ExpressionsChanged();
        }

        internal void ColumnRemoved(GridColumn column)
        {
            visibleOrder.Remove(column);
            sortColumns.Remove(column);
            column.View = null;
            ExpressionsChanged();
        }

        internal void ExpressionsChanged()
        {
            evaluator = null;
            RefreshRows();
        }

        internal void FilterChanged()
        {
            evaluator = null;
            RefreshRows();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void ClearFilters()
        {
            activeFilter = "";
            foreach (GridColumn c in Columns) c.ResetFilterInfo();
            FilterChanged();
        }

        internal string CombinedFilter()
        {
            var parts = new List<string>();
            if (activeFilter.Trim().Length > 0) parts.Add(activeFilter);
            foreach (GridColumn c in Columns)
            {
                if (c.FilterInfo.FilterString.Trim().Length > 0) parts.Add(c.FilterInfo.FilterString);
            }
            return parts.Count == 1 ? parts[0] : string.Join(" AND ", parts.Select(p => "(" + p + ")"));
        }

        internal void SetFocus(int row, GridColumn column, bool moveGrid)
        {
            if (row < 0 || rows.Count == 0) row = InvalidRow;
            else if (row >= rows.Count) row = rows.Count - 1;
            bool rowChanged = row != focusedRow;
            bool columnChanged = column != focusedColumn;
            focusedRow = row;
            focusedColumn = column;
            if (moveGrid) GridControl?.SyncFocus(this);
            if (rowChanged) FocusedRowChanged?.Invoke(this, EventArgs.Empty);
            if (columnChanged) FocusedColumnChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseValidatingEditor(BaseContainerValidateEditorEventArgs e)
        {
            ValidatingEditor?.Invoke(this, e);
        }

        internal void RaiseInvalidValueException(InvalidValueExceptionEventArgs e)
        {
            InvalidValueException?.Invoke(this, e);
        }

        internal void RaiseDragObjectDrop(GridColumn column, int index)
        {
            DragObjectDrop?.Invoke(this, new DragObjectDropEventArgs(column, index));
        }

        /// <summary>Sets the width that shows the caption and the widest cell text.</summary>
        internal void BestFit(GridColumn column)
        {
            System.Drawing.Font font = GridControl?.Font ?? Control.DefaultFont;
            int width = TextRenderer.MeasureText(column.Caption, font).Width;
            for (int h = 0; h < rows.Count; h++)
            {
                width = Math.Max(width, TextRenderer.MeasureText(GetDisplayText(h, column), font).Width);
            }
            column.Width = width + 12;
        }

        internal virtual void LayoutChanged()
        {
            if (updateCount == 0) GridControl?.ViewChanged(this);
        }

        internal object CellValue(object row, GridColumn column, string fieldName)
        {
            if (column != null && column.UnboundType != UnboundColumnType.Bound)
            {
                return Evaluator.Value(row, column);
            }
            PropertyDescriptor pd = properties?.Find(fieldName, false);
            return pd?.GetValue(row);
        }

        internal static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull || target.IsInstanceOfType(value)) return value;
            if (value is string text)
            {
                if (text.Length == 0) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? (object)DBNull.Value : null;
                if (target == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.CurrentCulture);
                return TypeDescriptor.GetConverter(target).ConvertFromString(null, CultureInfo.CurrentCulture, text);
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            return value;
        }

        private RowEvaluator Evaluator
        {
            get { return evaluator ?? (evaluator = new RowEvaluator(properties, Columns, CombinedFilter())); }
        }

        private void RefreshRows()
        {
            var shown = new List<int>();
            if (list != null)
            {
                RowEvaluator filter = CombinedFilter().Length > 0 ? Evaluator : null;
                for (int i = 0; i < list.Count; i++)
                {
                    if (filter == null || filter.Matches(list[i])) shown.Add(i);
                }
                if (sortColumns.Count > 0) Sort(shown);
            }
            rows = shown;
            int old = focusedRow;
            focusedRow = rows.Count == 0 ? InvalidRow : (focusedRow < 0 ? 0 : Math.Min(focusedRow, rows.Count - 1));
            LayoutChanged();
            if (old != focusedRow) FocusedRowChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Sort(List<int> shown)
        {
            var keys = new Dictionary<int, object[]>();
            foreach (int i in shown)
            {
                object item = list[i];
                keys[i] = sortColumns.Select(c => CellValue(item, c, c.FieldName)).ToArray();
            }
            shown.Sort((a, b) =>
            {
                for (int k = 0; k < sortColumns.Count; k++)
                {
                    int r = CompareValues(keys[a][k], keys[b][k]);
                    if (r != 0) return sortColumns[k].SortOrder == ColumnSortOrder.Descending ? -r : r;
                }
                return a.CompareTo(b);
            });
        }

        private static int CompareValues(object x, object y)
        {
            if (x is DBNull) x = null;
            if (y is DBNull) y = null;
            if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
            if (x.GetType() == y.GetType() && x is IComparable c) return c.CompareTo(y);
            return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        private void RowChanged(int rowHandle)
        {
            if (sortColumns.Count > 0 || CombinedFilter().Length > 0) RefreshRows();
            else GridControl?.InvalidateRow(this, rowHandle);
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            GridControl control = GridControl;
            if (control != null && control.IsHandleCreated && control.InvokeRequired)
            {
                // A list changed on another thread is read again on the grid's thread, once for a burst.
                lock (postLock)
                {
                    if (e.ListChangedType == ListChangedType.ItemAdded) postedAddIndex = e.NewIndex;
                    if (refreshPosted) return;
                    refreshPosted = true;
                }
                control.BeginInvoke(new Action(PostedListChange));
                return;
            }
            ApplyListChange(e.ListChangedType, e.NewIndex);
        }

        private void PostedListChange()
        {
            int added;
            lock (postLock)
            {
                refreshPosted = false;
                added = postedAddIndex;
                postedAddIndex = -1;
            }
            ApplyListChange(added >= 0 ? ListChangedType.ItemAdded : ListChangedType.Reset, added);
        }

        private void ApplyListChange(ListChangedType type, int index)
        {
            if (type == ListChangedType.PropertyDescriptorAdded || type == ListChangedType.PropertyDescriptorDeleted || type == ListChangedType.PropertyDescriptorChanged)
            {
                properties = ListBindingHelper.GetListItemProperties(list);
                evaluator = null;
            }
            if (type == ListChangedType.ItemChanged && sortColumns.Count == 0 && CombinedFilter().Length == 0)
            {
                GridControl?.InvalidateRow(this, rows.IndexOf(index));
                return;
            }
            RefreshRows();
            if (type == ListChangedType.ItemAdded && this is Grid.GridView grid && grid.OptionsNavigation.AutoFocusNewRow)
            {
                int handle = rows.IndexOf(index);
                if (handle >= 0) FocusedRowHandle = handle;
            }
        }

        private static string CsvField(string text)
        {
            if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }

    /// <summary>The view's filter as a whole (ActiveFilterString and the columns' own filters).</summary>
    public class ViewFilter
    {
        private readonly ColumnView view;

        internal ViewFilter(ColumnView view)
        {
            this.view = view;
        }

        public void Clear()
        {
            view.ClearFilters();
        }
    }

    public class GridColumnSortInfoCollection
    {
        private readonly ColumnView view;

        internal GridColumnSortInfoCollection(ColumnView view)
        {
            this.view = view;
        }

        public void ClearSorting()
        {
            view.ClearSorting();
        }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(int rowHandle, GridColumn column, object value, string displayText)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
            DisplayText = displayText;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public object Value { get; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class DropPositionInfo
    {
        internal DropPositionInfo(int index)
        {
            Index = index;
        }

        /// <summary>The visible index the column was dropped at; -1 when it was hidden.</summary>
        public int Index { get; }
    }

    /// <summary>Raised after the user moved a column, showed it, or hid it.</summary>
    public class DragObjectDropEventArgs : EventArgs
    {
        public DragObjectDropEventArgs(object dragObject, int index)
        {
            DragObject = dragObject;
            DropInfo = new DropPositionInfo(index);
        }

        public object DragObject { get; }

        public DropPositionInfo DropInfo { get; }
    }

    public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);
}
