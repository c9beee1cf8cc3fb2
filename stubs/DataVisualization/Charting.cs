// Stand-in for System.Windows.Forms.DataVisualization.Charting, the members OptionBrain calls: a
// chart control with its areas, legends, titles and series, the series' points, and a pie drawing of
// them (Mono's own charting library leaves these unimplemented).
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartColorPalette { None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate, Fire, SeaGreen, BrightPastel }

    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column, StackedColumn, StackedColumn100, Area, SplineArea, StackedArea, StackedArea100, Pie, Doughnut }

    /// <summary>An element a chart finds by name.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    /// <summary>A chart's elements of one kind, in order, also found by name.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart _chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            _chart = chart;
        }

        public T this[string name]
        {
            get
            {
                T element = this.FirstOrDefault(e => e.Name == name);
                if (element == null)
                    throw new ArgumentException("No chart element named " + name, "name");
                return element;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item is Series)
                (item as Series).Points.Chart = _chart;
            _chart.Invalidate();
        }
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        private readonly ChartArea3DStyle _style = new ChartArea3DStyle();

        public Color BackColor { get; set; }

        public ChartArea3DStyle Area3DStyle { get { return _style; } }
    }

    public class Legend : ChartNamedElement
    {
    }

    public class Title : ChartNamedElement
    {
        public string Text { get; set; }

        public Color ForeColor { get; set; }
    }

    public class DataPoint
    {
        public object XValue { get; set; }

        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>The chart whose series holds the points, once the series is added to it.</summary>
        internal Chart Chart;

        /// <summary>Adds a point; the Y values are numbers (decimal, int, double...). Gives its index.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = yValue.Select(v => Convert.ToDouble(v)).ToArray() });
            return Count - 1;
        }

        /// <summary>A point added repaints the chart, on its own thread (points come from loader threads too).</summary>
        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            if (Chart != null && Chart.InvokeRequired)
                Chart.BeginInvoke(new MethodInvoker(Chart.Invalidate));
            else if (Chart != null)
                Chart.Invalidate();
        }
    }

    public class Series : ChartNamedElement
    {
        private readonly DataPointCollection _points = new DataPointCollection();

        public DataPointCollection Points { get { return _points; } }

        public string ChartArea { get; set; }

        public string Legend { get; set; }

        public SeriesChartType ChartType { get; set; }

        public Color Color { get; set; }

        public Color LabelForeColor { get; set; }

        public Color BackImageTransparentColor { get; set; }

        public ChartColorPalette Palette { get; set; }

        public bool IsValueShownAsLabel { get; set; }
    }

    /// <summary>
    /// A control that draws its titles on top and each pie series below them, a slice a point
    /// (its share of the series' total), with the point's X value (and Y value when asked) as label.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] SliceColors = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Chocolate };

        public Chart()
        {
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Titles = new ChartNamedElementCollection<Title>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; private set; }

        public ChartNamedElementCollection<Legend> Legends { get; private set; }

        public ChartNamedElementCollection<Title> Titles { get; private set; }

        public ChartNamedElementCollection<Series> Series { get; private set; }

        public ChartColorPalette Palette { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = ClientRectangle;
            foreach (Title title in Titles)
            {
                using (var brush = new SolidBrush(title.ForeColor))
                    e.Graphics.DrawString(title.Text ?? "", Font, brush, area.Left + 2, area.Top);
                area = Rectangle.FromLTRB(area.Left, area.Top + Font.Height + 2, area.Right, area.Bottom);
            }
            foreach (Series series in Series.Where(s => s.ChartType == SeriesChartType.Pie))
            {
                double total = series.Points.Sum(p => Math.Abs(p.YValues.FirstOrDefault()));
                int size = Math.Min(area.Width, area.Height) - 4;
                if (total <= 0 || size <= 0)
                    continue;
                var pie = new Rectangle(area.Left + 2, area.Top + 2, size, size);
                float start = 0;
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    float sweep = (float)(Math.Abs(point.YValues.FirstOrDefault()) / total * 360);
                    using (var brush = new SolidBrush(SliceColors[i % SliceColors.Length]))
                        e.Graphics.FillPie(brush, pie, start, sweep);
                    string label = Convert.ToString(point.XValue) + (series.IsValueShownAsLabel ? " " + point.YValues.FirstOrDefault() : "");
                    using (var brush = new SolidBrush(SliceColors[i % SliceColors.Length]))
                        e.Graphics.DrawString(label, Font, brush, pie.Right + 4, pie.Top + i * (Font.Height + 1));
                    start += sweep;
                }
            }
        }
    }
}
