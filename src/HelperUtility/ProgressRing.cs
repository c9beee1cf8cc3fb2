using System;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
    /// <summary>
    /// The signal tracker's loading indicator: the share of Value in Maximum drawn as a ring. Its
    /// counts are long because the tracker sets them that way.
    /// </summary>
    internal class ProgressRing : Control
    {
        private long maximum = 100;
        private long value;

        public ProgressRing()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public long Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        public long Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int side = Math.Min(ClientSize.Width, ClientSize.Height) - 8;
            if (side <= 0)
                return;
            Rectangle ring = new Rectangle((ClientSize.Width - side) / 2, (ClientSize.Height - side) / 2, side, side);
            float sweep = maximum > 0 ? 360f * Math.Max(0, Math.Min(value, maximum)) / maximum : 0f;
            using (Pen track = new Pen(Color.LightGray, 4))
            using (Pen done = new Pen(ForeColor, 4))
            {
                e.Graphics.DrawEllipse(track, ring);
                if (sweep > 0)
                    e.Graphics.DrawArc(done, ring, -90f, sweep);
            }
        }
    }
}
