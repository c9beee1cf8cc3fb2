// Stand-in for TestColorPicker.ColorPicker, a drop-down list of named colours, as the study and chart
// settings windows call it (the library is not served).
using System.Drawing;
using System.Windows.Forms;

namespace TestColorPicker
{
    /// <summary>A drop-down list whose items are named colours, each drawn as a swatch before its name.</summary>
    public class ColorPicker : ComboBox
    {
        public class ColorInfo
        {
            public ColorInfo(string text, Color color)
            {
                Text = text;
                Color = color;
            }

            public string Text { get; }

            public Color Color { get; }

            public override string ToString()
            {
                return Text;
            }
        }

        public ColorPicker()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public new ColorInfo SelectedItem
        {
            get { return base.SelectedItem as ColorInfo; }
            set { base.SelectedItem = value; }
        }

        /// <summary>The name of the selected colour, or "" when none is selected.</summary>
        public new string SelectedText
        {
            get { return SelectedItem?.Text ?? ""; }
        }

        /// <summary>The selected colour; setting a colour selects the first item of that colour.</summary>
        public new object SelectedValue
        {
            get { return SelectedItem?.Color; }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (value is Color color && Items[i] is ColorInfo info && info.Color == color)
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count && Items[e.Index] is ColorInfo info)
            {
                var swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 5);
                using (var brush = new SolidBrush(info.Color)) e.Graphics.FillRectangle(brush, swatch);
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                var text = new Rectangle(swatch.Right + 4, e.Bounds.Y, e.Bounds.Width - swatch.Width - 8, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, info.Text, e.Font ?? Font, text, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
