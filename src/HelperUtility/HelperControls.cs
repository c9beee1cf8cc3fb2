using System;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
    /// <summary>
    /// A small pop-up in the screen's lower right corner that shows a message over a background
    /// picture, stays for a while and closes by itself. Show(title, text, timeToShow, timeToStay,
    /// timeToHide, tag): the times are in milliseconds; the pop-up appears after timeToShow,
    /// stays timeToStay and closes after timeToHide more.
    /// </summary>
    public class FrmTaskbarNotifier : Form
    {
        private readonly Timer timer = new Timer();
        private Image background;
        private Color keyColor;
        private string title = "";
        private string content = "";
        private int stayTime;
        private int hideTime;
        private int step;

        /// <summary>Where the text is written, inside the background picture.</summary>
        public Rectangle ContentRectangle { get; set; }

        public Color NormalContentColor { get; set; }

        public FrmTaskbarNotifier()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            NormalContentColor = Color.Black;
            // The face shown where the skin leaves the pop-up bare (a blank placeholder skin).
            BackColor = SystemColors.Info;
            ContentRectangle = new Rectangle(5, 5, 300, 60);
            Size = new Size(320, 80);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            timer.Tick += OnTimerTick;
            // The windows that own a pop-up hand it their messages from worker threads with
            // Invoke, so its handle exists from the start, on the thread that creates it.
            CreateHandle();
        }

        /// <summary>
        /// Uses the picture as the pop-up's face and size; transparentColor is left out of the
        /// pop-up's shape, unless the text is drawn in it.
        /// </summary>
        public void SetBackgroundBitmap(Image image, Color transparentColor)
        {
            background = image;
            if (image != null)
                Size = image.Size;
            keyColor = transparentColor;
        }

        public void Show(string strTitle, string strContent, int nTimeToShow, int nTimeToStay, int nTimeToHide, string tag)
        {
            title = strTitle ?? "";
            content = strContent ?? "";
            stayTime = Math.Max(1, nTimeToStay);
            hideTime = Math.Max(1, nTimeToHide);
            // The skin is stretched over the room the text's rectangle needs, with its margins.
            Rectangle text = ContentRectangle;
            Size = new Size(Math.Max(Width, text.Right + text.Left), Math.Max(Height, text.Bottom + text.Top));
            TransparencyKey = keyColor.ToArgb() == NormalContentColor.ToArgb() ? Color.Empty : keyColor;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
            Tag = tag;
            step = 0;
            timer.Stop();
            timer.Interval = Math.Max(1, nTimeToShow);
            timer.Start();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            timer.Stop();
            step++;
            if (step == 1)
            {
                Show();
                Invalidate();
                timer.Interval = stayTime;
                timer.Start();
            }
            else if (step == 2)
            {
                timer.Interval = hideTime;
                timer.Start();
            }
            else
            {
                Hide();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (background != null)
                e.Graphics.DrawImage(background, 0, 0, Width, Height);
            string text = title.Length > 0 ? title + Environment.NewLine + content : content;
            TextRenderer.DrawText(e.Graphics, text, Font, ContentRectangle, NormalContentColor,
                TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The shared beeper of the signal windows.
    /// </summary>
    internal class MessageBeepPInvoke
    {
        internal static readonly MessageBeepPInvoke theMessageBeepPInvoke = new MessageBeepPInvoke();
    }

    /// <summary>
    /// A button that opens its Menu under itself when clicked.
    /// </summary>
    public class MenuButton : Button
    {
        public ContextMenuStrip Menu { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Menu != null)
                Menu.Show(this, new Point(0, Height));
        }
    }

    /// <summary>
    /// A grid column whose cells draw their value (0 to 100) as a progress bar.
    /// </summary>
    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        public DataGridViewProgressColumn() : base(new DataGridViewProgressCell())
        {
        }
    }

    public class DataGridViewProgressCell : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(int); }
        }

        public override object DefaultNewRowValue
        {
            get { return 0; }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle,
                advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            int percent;
            if (value == null || !int.TryParse(Convert.ToString(value), out percent))
                percent = 0;
            percent = Math.Max(0, Math.Min(100, percent));
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, (cellBounds.Width - 4) * percent / 100, cellBounds.Height - 5);
            using (Brush brush = new SolidBrush(Color.FromArgb(6, 176, 37)))
                graphics.FillRectangle(brush, bar);
            TextRenderer.DrawText(graphics, percent + "%", cellStyle.Font, cellBounds, cellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
