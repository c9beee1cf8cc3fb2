/*
 * Extension methods that treat a control's size minus the TCResize decoration band as its usable
 * area. Code can then size content without covering the resize handles along the right and bottom
 * edges.
 */
namespace HelperUtility
{
    using System.Drawing;
    using System.Windows.Forms;

    internal static class ControlExtension
    {
        public static int GetClientWidth(this Control theControl)
        {
            // With the 3-pixel band, a control 100 wide gives 97, which is the x where TCResize
            // places its right handle.
            return (theControl.Width - TCResize.Decoration);
        }

        public static int GetClientHeight(this Control theControl)
        {
            return (theControl.Height - TCResize.Decoration);
        }

        public static Size GetClientSize(this Control theControl)
        {
            return new Size(theControl.GetClientWidth(), theControl.GetClientHeight());
        }

        public static void SetClientWidth(this Control theControl, int width)
        {
            theControl.Width = width + TCResize.Decoration;
        }

        public static void SetClientHeight(this Control theControl, int height)
        {
            theControl.Height = height + TCResize.Decoration;
        }

        public static void SetClientSize(this Control theControl, Size size)
        {
            // Each setter adds the band back, so Size(100, 50) makes the control 103 by 53.
            theControl.SetClientWidth(size.Width);
            theControl.SetClientHeight(size.Height);
        }
    }
}
