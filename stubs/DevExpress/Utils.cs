// Stand-in for DevExpress.Utils (appearance, formats, menus), DevExpress.LookAndFeel and
// DevExpress.Data.CurrencyDataController, as the client's windows call them (DevExpress is not served).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Colours and font of one part of a view; Color.Empty and a null font mean "inherit".</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;

        internal event EventHandler Changed;

        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }

        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }

        public Font Font { get { return font; } set { font = value; OnChanged(); } }

        /// <summary>Height in pixels of the font this appearance paints with.</summary>
        public int FontHeight { get { return (font ?? Control.DefaultFont).Height; } }

        /// <summary>Copies the values this appearance sets over those of <paramref name="target"/>.</summary>
        internal void CopyTo(AppearanceObject target)
        {
            if (!backColor.IsEmpty) target.backColor = backColor;
            if (!foreColor.IsEmpty) target.foreColor = foreColor;
            if (font != null) target.font = font;
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>How a column turns its cell values into text.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; } = "";

        internal string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                if (FormatString.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, FormatString, value);
                if (value is IFormattable f) return f.ToString(FormatString, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem()
        {
        }

        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            if (click != null) Click += click;
        }

        public string Caption { get; set; } = "";

        public object Tag { get; set; }

        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }

    /// <summary>A menu that a view builds, lets its handlers change, and then shows.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the visible items over <paramref name="control"/>; false when none is left.</summary>
        internal bool Show(Control control, Point point)
        {
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                if (!item.Visible) continue;
                DXMenuItem source = item;
                var menuItem = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled };
                menuItem.Click += (s, e) => source.PerformClick();
                strip.Items.Add(menuItem);
            }
            if (strip.Items.Count == 0)
            {
                strip.Dispose();
                return false;
            }
            strip.Closed += (s, e) => control.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, point);
            return true;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The skin settings of a control. The stand-in keeps them; it paints with the plain WinForms look.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = "";

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;

        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.Data
{
    public static class CurrencyDataController
    {
        /// <summary>
        /// Kept for the callers. The stand-in's views always hand list changes made on other threads
        /// over to the grid's own thread, so this setting changes nothing.
        /// </summary>
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}
