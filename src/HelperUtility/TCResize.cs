/*
 * Lets the user drag-resize a control by adding three light gray strips to it as child controls:
 * one along the right edge, one along the bottom and a small square in the bottom-right corner.
 * Dragging a strip with the left button adds the mouse offset inside that strip to the control's
 * width, height or both. Each strip is 3 pixels thick, the same band ControlExtension subtracts to
 * get the usable area. The strips are sized and placed once, in the constructor, from the
 * control's current size.
 */
namespace HelperUtility
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal class TCResize
    {
        private Control targetControl;
        /// <summary>
        /// Thickness in pixels of every handle and of the band ControlExtension subtracts. It is
        /// also the smallest width or height a drag can leave.
        /// </summary>
        private static readonly int decorationSize;
        private PictureBox rightPictureBox = new PictureBox();
        private PictureBox bottomPictureBox = new PictureBox();
        private PictureBox cornerPictureBox = new PictureBox();

        static TCResize()
        {
            decorationSize = 3;
        }

        /// <summary>
        /// Handles are placed from the control's size at construction, and after that their anchors
        /// keep them on the edges as the control resizes.
        /// </summary>
        public TCResize(Control theControl)
        {
            this.targetControl = theControl;
            this.InitializeResizeHandles();
            this.targetControl.Controls.Add(this.rightPictureBox);
            this.targetControl.Controls.Add(this.bottomPictureBox);
            this.targetControl.Controls.Add(this.cornerPictureBox);
        }

        private void InitializeResizeHandles()
        {
            // Anchored top, bottom and right, the right strip follows the right edge and stretches
            // with the height.
            this.rightPictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Top;
            this.rightPictureBox.BackColor = Color.LightGray;
            this.rightPictureBox.Cursor = Cursors.SizeWE;
            // For a 100x50 control, the right handle sits at (97,0) sized 3x47, the bottom handle
            // at (0,47) sized 97x3 and the corner at (97,47) sized 3x3, so the strips meet without
            // overlapping.
            this.rightPictureBox.Location = new Point(this.targetControl.GetClientWidth(), 0);
            this.rightPictureBox.Name = "_resizingControl_leftPictureBox";
            this.rightPictureBox.Size = new Size(decorationSize, this.targetControl.GetClientHeight());
            this.rightPictureBox.TabIndex = 1;
            this.rightPictureBox.TabStop = false;
            this.rightPictureBox.MouseMove += new MouseEventHandler(this.RightHandle_MouseMove);
            this.rightPictureBox.MouseLeave += new EventHandler(this.Handle_MouseLeave);
            this.rightPictureBox.MouseEnter += new EventHandler(this.Handle_MouseEnter);
            this.bottomPictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left;
            this.bottomPictureBox.BackColor = Color.LightGray;
            this.bottomPictureBox.Cursor = Cursors.SizeNS;
            this.bottomPictureBox.Location = new Point(0, this.targetControl.GetClientHeight());
            this.bottomPictureBox.Name = "_resizingControl_bottomPictureBox";
            this.bottomPictureBox.Size = new Size(this.targetControl.GetClientWidth(), decorationSize);
            this.bottomPictureBox.TabIndex = 2;
            this.bottomPictureBox.TabStop = false;
            this.bottomPictureBox.MouseMove += new MouseEventHandler(this.BottomHandle_MouseMove);
            this.bottomPictureBox.MouseLeave += new EventHandler(this.Handle_MouseLeave);
            this.bottomPictureBox.MouseEnter += new EventHandler(this.Handle_MouseEnter);
            this.cornerPictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cornerPictureBox.BackColor = Color.LightGray;
            this.cornerPictureBox.Cursor = Cursors.SizeNWSE;
            this.cornerPictureBox.Location = new Point(this.targetControl.GetClientWidth(), this.targetControl.GetClientHeight());
            this.cornerPictureBox.Name = "_resizingControl_bottomRightPictureBox";
            this.cornerPictureBox.Size = new Size(decorationSize, decorationSize);
            this.cornerPictureBox.TabIndex = 3;
            this.cornerPictureBox.TabStop = false;
            this.cornerPictureBox.MouseMove += new MouseEventHandler(this.CornerHandle_MouseMove);
            this.cornerPictureBox.MouseLeave += new EventHandler(this.Handle_MouseLeave);
            this.cornerPictureBox.MouseEnter += new EventHandler(this.Handle_MouseEnter);
        }

        /// <summary>
        /// e.X is measured from the handle's left edge, so moving right adds that many pixels to
        /// the width, and a negative X takes them off. Because the handle moves with the right
        /// edge, each event adds only the step since the last one: at 100 wide, a move to X=10
        /// gives 110.
        /// </summary>
        private void RightHandle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control control1 = this.targetControl;
                control1.Width = control1.Width + e.X;
                // The width never drops below the 3-pixel handle thickness.
                if (this.targetControl.Width < decorationSize)
                {
                    this.targetControl.Width = decorationSize;
                }
            }
        }

        private void BottomHandle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control control1 = this.targetControl;
                // Works like the right handle, except that e.Y, measured from the top of the
                // bottom strip, changes the height.
                control1.Height = control1.Height + e.Y;
                if (this.targetControl.Height < decorationSize)
                {
                    this.targetControl.Height = decorationSize;
                }
            }
        }

        private void CornerHandle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Applies both the horizontal and the vertical step, then clamps each dimension to
                // the handle thickness.
                Control control1 = this.targetControl;
                control1.Width = control1.Width + e.X;
                Control control2 = this.targetControl;
                control2.Height = control2.Height + e.Y;
                if (this.targetControl.Width < decorationSize)
                {
                    this.targetControl.Width = decorationSize;
                }
                if (this.targetControl.Height < decorationSize)
                {
                    this.targetControl.Height = decorationSize;
                }
            }
        }

        private void Handle_MouseEnter(object sender, EventArgs e)
        {
        }

        private void Handle_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exposes the handle thickness so ControlExtension can convert between full and usable
        /// size.
        /// </summary>
        public static int Decoration
        {
            get
            {
                return decorationSize;
            }
        }
    }
}
