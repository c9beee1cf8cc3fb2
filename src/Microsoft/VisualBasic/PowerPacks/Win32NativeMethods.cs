using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// The user32 calls and message constants that DataRepeaterItem uses for its non-client area
    /// (item header, border, selection). Mono on Linux maps user32 to its own support library,
    /// which has SetWindowPos but no GetWindowDC or ReleaseDC.
    /// </summary>
    internal static class Win32NativeMethods
    {
        internal const int WM_NCCALCSIZE = 0x0083;
        internal const int WM_NCHITTEST = 0x0084;
        internal const int WM_NCPAINT = 0x0085;
        internal const int WM_LBUTTONDOWN = 0x0201;
        internal const int WM_RBUTTONDOWN = 0x0204;
        internal const int WM_PARENTNOTIFY = 0x0210;

        internal const int HTCLIENT = 1;
        internal const int HTCAPTION = 2;

        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll")]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
    }
}
