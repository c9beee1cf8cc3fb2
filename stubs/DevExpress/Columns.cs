// Stand-in for DevExpress.XtraGrid.Columns: a grid view's columns, as the client's windows call them
// (DevExpress is not served).
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;

        public bool AllowMove { get; set; } = true;

        public bool AllowSize { get; set; } = true;

        public bool ReadOnly { get; set; }

        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public FilterPopupMode FilterPopupMode { get; set; }

        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column's own filter condition, in the view's criteria syntax.</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo()
        {
        }

        public ColumnFilterInfo(string filterString)
        {
            FilterString = filterString ?? "";
        }

        public string FilterString { get; } = "";
    }

    /// <summary>
    /// A column of a view: the field it shows (or the expression it computes when unbound), its place
    /// among the visible columns, its width, sort order and filter.
    /// </summary>
    public class GridColumn
    {
        private string caption;
        private int width = 75;
        private bool detachedVisible;
        private int detachedIndex = -1;
        private ColumnSortOrder sortOrder;
        private ColumnFilterInfo filterInfo = new ColumnFilterInfo();
        private string unboundExpression = "";
        private UnboundColumnType unboundType;

        internal ColumnView View { get; set; }

        public string Name { get; set; } = "";

        public string FieldName { get; set; } = "";

        public string Caption
        {
            get { return caption ?? FieldName; }
            set { caption = value; Changed(); }
        }

        /// <summary>The type of the values the column holds.</summary>
        public Type ColumnType { get { return View?.ColumnTypeOf(this) ?? typeof(object); } }

        public bool Visible
        {
            get { return View != null ? View.VisibleIndexOf(this) >= 0 : detachedVisible; }
            set
            {
                if (View != null) View.SetVisible(this, value);
                else detachedVisible = value;
            }
        }

        /// <summary>Place among the visible columns; -1 hides the column, any other value shows it there.</summary>
        public int VisibleIndex
        {
            get { return View != null ? View.VisibleIndexOf(this) : (detachedVisible ? detachedIndex : -1); }
            set
            {
                if (View != null)
                {
                    View.SetVisibleIndex(this, value);
                }
                else
                {
                    detachedIndex = value;
                    detachedVisible = value >= 0;
                }
            }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(1, value); Changed(); }
        }

        public FixedStyle Fixed { get; set; }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (View != null) View.SetSortOrder(this, value, false);
                else sortOrder = value;
            }
        }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        public ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set
            {
                filterInfo = value ?? new ColumnFilterInfo();
                View?.FilterChanged();
            }
        }

        public UnboundColumnType UnboundType
        {
            get { return unboundType; }
            set { unboundType = value; View?.ExpressionsChanged(); }
        }

        /// <summary>The expression an unbound column computes from the row's fields, e.g. "IIF([A]='B',[C],0)".</summary>
        public string UnboundExpression
        {
            get { return unboundExpression; }
            set { unboundExpression = value ?? ""; View?.ExpressionsChanged(); }
        }

        public bool ShowUnboundExpressionMenu { get; set; }

        /// <summary>The editor settings the column's cells use, unless CustomRowCellEdit hands in another.</summary>
        public RepositoryItem ColumnEdit { get; set; }

        /// <summary>Sets the width that shows the caption and the widest cell text.</summary>
        public void BestFit()
        {
            View?.BestFit(this);
        }

        public override string ToString()
        {
            return Caption;
        }

        internal bool DetachedVisible { get { return detachedVisible; } }

        internal int DetachedIndex { get { return detachedIndex; } }

        internal void ResetFilterInfo()
        {
            filterInfo = new ColumnFilterInfo();
        }

        internal void SetSortOrderField(ColumnSortOrder order)
        {
            sortOrder = order;
        }

        private void Changed()
        {
            View?.LayoutChanged();
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> items = new List<GridColumn>();
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public int Count { get { return items.Count; } }

        public GridColumn this[int index] { get { return items[index]; } }

        /// <summary>The column with this field name, else this name, else this caption; null when none.</summary>
        public GridColumn this[string name]
        {
            get
            {
                return ColumnByFieldName(name)
                    ?? items.Find(c => c.Name.Length > 0 && c.Name == name)
                    ?? items.Find(c => c.Caption == name);
            }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return items.Find(c => c.FieldName == fieldName);
        }

        public GridColumn Add(GridColumn column)
        {
            items.Add(column);
            view.ColumnAdded(column);
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) Add(c);
        }

        public void Remove(GridColumn column)
        {
            if (items.Remove(column)) view.ColumnRemoved(column);
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>The visible columns in their order; an index past the end gives null.</summary>
    public class GridColumnReadOnlyCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> items;

        internal GridColumnReadOnlyCollection(List<GridColumn> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }

        public GridColumn this[int index] { get { return index >= 0 && index < items.Count ? items[index] : null; } }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
