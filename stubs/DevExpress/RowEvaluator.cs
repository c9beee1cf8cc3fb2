// Part of the DevExpress grid stand-in (DevExpress is not served): evaluates a view's filter criteria
// and unbound column expressions for one row at a time.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Loads a row's fields into a one-row DataTable whose computed columns hold the unbound
    /// expressions and the filter, so both are written in the DataColumn expression syntax
    /// ("[Field] = 'x' AND IIF([A] > 0, [B], 0)"). A filter that does not parse lets every row pass;
    /// an expression that does not parse, or fails on a row, gives null there.
    /// </summary>
    internal sealed class RowEvaluator
    {
        private readonly DataTable table = new DataTable { Locale = CultureInfo.InvariantCulture };
        private readonly List<KeyValuePair<PropertyDescriptor, DataColumn>> fields = new List<KeyValuePair<PropertyDescriptor, DataColumn>>();
        private readonly Dictionary<GridColumn, DataColumn> expressions = new Dictionary<GridColumn, DataColumn>();
        private readonly DataColumn filter;
        private readonly DataRow row;

        internal RowEvaluator(PropertyDescriptorCollection properties, IEnumerable<GridColumn> columns, string filterString)
        {
            if (properties != null)
            {
                foreach (PropertyDescriptor pd in properties)
                {
                    if (table.Columns.Contains(pd.Name)) continue;
                    fields.Add(new KeyValuePair<PropertyDescriptor, DataColumn>(pd, table.Columns.Add(pd.Name, StorageType(pd.PropertyType))));
                }
            }
            foreach (GridColumn c in columns)
            {
                if (c.UnboundType == UnboundColumnType.Bound || c.UnboundExpression.Length == 0) continue;
                try
                {
                    expressions[c] = table.Columns.Add("\u0001" + expressions.Count, UnboundStorage(c.UnboundType), c.UnboundExpression);
                }
                catch (DataException)
                {
                }
            }
            if (filterString.Length > 0)
            {
                try
                {
                    filter = table.Columns.Add("\u0001Filter", typeof(bool), filterString);
                }
                catch (DataException)
                {
                }
            }
            row = table.NewRow();
            table.Rows.Add(row);
        }

        internal bool Matches(object item)
        {
            if (filter == null) return true;
            return Load(item) && row[filter] is bool passes && passes;
        }

        internal object Value(object item, GridColumn column)
        {
            if (!expressions.TryGetValue(column, out DataColumn dc) || !Load(item)) return null;
            object v = row[dc];
            return v is DBNull ? null : v;
        }

        private bool Load(object item)
        {
            row.BeginEdit();
            try
            {
                foreach (KeyValuePair<PropertyDescriptor, DataColumn> f in fields)
                {
                    object v = f.Key.GetValue(item);
                    if (v == null || v is DBNull) v = DBNull.Value;
                    else if (f.Value.DataType == typeof(string) && !(v is string)) v = Convert.ToString(v, CultureInfo.InvariantCulture);
                    row[f.Value] = v;
                }
                row.EndEdit();
                return true;
            }
            catch (Exception e) when (e is DataException || e is ArgumentException || e is InvalidCastException || e is FormatException)
            {
                row.CancelEdit();
                return false;
            }
        }

        private static Type StorageType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            bool plain = (t.IsPrimitive && t != typeof(char) && t != typeof(IntPtr) && t != typeof(UIntPtr))
                || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid);
            return plain ? t : typeof(string);
        }

        private static Type UnboundStorage(UnboundColumnType type)
        {
            switch (type)
            {
                case UnboundColumnType.Integer: return typeof(int);
                case UnboundColumnType.Decimal: return typeof(decimal);
                case UnboundColumnType.DateTime: return typeof(DateTime);
                case UnboundColumnType.String: return typeof(string);
                case UnboundColumnType.Boolean: return typeof(bool);
                default: return typeof(object);
            }
        }

        internal static Type ClrType(UnboundColumnType type)
        {
            return UnboundStorage(type);
        }
    }
}
