// Stand-in for the Visual Basic Power Packs shapes (Shape, OvalShape, ShapeContainer, BackStyle), as the
// feedback window calls them (the library is not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>Opaque shapes paint their BackColor inside the border; transparent ones only the border.</summary>
    public enum BackStyle { Transparent, Opaque }

    /// <summary>A shape drawn by the ShapeContainer that holds it.</summary>
    public abstract class Shape : Component
    {
        private Color borderColor = SystemColors.WindowText;

        public string Name { get; set; } = "";

        public object Tag { get; set; }

        public ShapeContainer Parent { get; internal set; }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public event EventHandler Click;

        public void Invalidate()
        {
            Parent?.Invalidate();
        }

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal abstract void Paint(Graphics g);

        internal abstract bool Contains(Point p);
    }

    /// <summary>A shape with a bounding rectangle and fill colours.</summary>
    public abstract class SimpleShape : Shape
    {
        private Point location;
        private Size size = new Size(75, 23);
        private Color backColor = SystemColors.Control;
        private BackStyle backStyle;

        public Point Location
        {
            get { return location; }
            set { location = value; Invalidate(); }
        }

        public Size Size
        {
            get { return size; }
            set { size = value; Invalidate(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Invalidate(); }
        }

        public BackStyle BackStyle
        {
            get { return backStyle; }
            set { backStyle = value; Invalidate(); }
        }

        /// <summary>Kept for the callers; the stand-in paints no fill pattern, only BackColor.</summary>
        public Color FillColor { get; set; } = Color.Black;

        /// <summary>Kept for the callers; the stand-in paints no gradient.</summary>
        public Color FillGradientColor { get; set; } = Color.Black;

        protected Rectangle Bounds { get { return new Rectangle(location, new Size(Math.Max(1, size.Width - 1), Math.Max(1, size.Height - 1))); } }
    }

    public class OvalShape : SimpleShape
    {
        internal override void Paint(Graphics g)
        {
            if (BackStyle == BackStyle.Opaque)
            {
                using (var brush = new SolidBrush(BackColor)) g.FillEllipse(brush, Bounds);
            }
            using (var pen = new Pen(BorderColor)) g.DrawEllipse(pen, Bounds);
        }

        internal override bool Contains(Point p)
        {
            Rectangle b = Bounds;
            double rx = b.Width / 2.0, ry = b.Height / 2.0;
            double dx = (p.X - (b.X + rx)) / rx, dy = (p.Y - (b.Y + ry)) / ry;
            return dx * dx + dy * dy <= 1.0;
        }
    }

    public class ShapeCollection : IEnumerable<Shape>
    {
        private readonly List<Shape> items = new List<Shape>();
        private readonly ShapeContainer owner;

        internal ShapeCollection(ShapeContainer owner)
        {
            this.owner = owner;
        }

        public int Count { get { return items.Count; } }

        public Shape this[int index] { get { return items[index]; } }

        public void Add(Shape shape)
        {
            items.Add(shape);
            shape.Parent = owner;
            owner.Invalidate();
        }

        public void AddRange(Shape[] shapes)
        {
            foreach (Shape s in shapes) Add(s);
        }

        public void Remove(Shape shape)
        {
            if (!items.Remove(shape)) return;
            shape.Parent = null;
            owner.Invalidate();
        }

        public IEnumerator<Shape> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>A control that paints its shapes and hands a click to the topmost shape under the mouse.</summary>
    public class ShapeContainer : UserControl
    {
        public ShapeContainer()
        {
            DoubleBuffered = true;
            Shapes = new ShapeCollection(this);
        }

        public ShapeCollection Shapes { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (Shape s in Shapes) s.Paint(e.Graphics);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = Shapes.Count - 1; i >= 0; i--)
            {
                if (Shapes[i].Contains(e.Location))
                {
                    Shapes[i].RaiseClick();
                    return;
                }
            }
        }
    }
}
