// Stand-in for the DevExpress enumerations that the client's windows name (DevExpress is not served).
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum EditorShowMode { Default, MouseDown, MouseUp, Click }

    public enum FormatType { None, Numeric, DateTime, Custom }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, UltraFlat, Style3D }

    public enum ButtonPredefines { Ellipsis, Glyph }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FilterPopupMode { Default, List, CheckedList, Date, DateAlt }

    public enum FixedStyle { None, Left, Right }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }

    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }

    public enum GridMenuType { User, Column, Row }
}

namespace DevExpress.XtraGrid.Localization
{
    /// <summary>Ids of the column header menu items; each item's Tag holds its id.</summary>
    public enum GridStringId
    {
        MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting,
        MenuColumnGroup, MenuColumnGroupBox, MenuColumnBestFit, MenuColumnBestFitAllColumns,
        MenuColumnFilter, MenuColumnFilterEditor, MenuColumnClearFilter,
        MenuColumnAutoFilterRow, MenuColumnAutoFilterRowShow,
        MenuColumnColumnCustomization, MenuColumnRemoveColumn
    }
}
