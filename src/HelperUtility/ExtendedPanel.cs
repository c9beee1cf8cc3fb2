/*
 * Draws a panel whose background is BackColor at a chosen alpha: the constructor turns on the
 * Opaque style so no normal background is painted, CreateParams adds extended window style bit
 * 0x20, and OnPaint fills the client area with BackColor at an alpha scaled from Opacity.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace HelperUtility
{
	public class ExtendedPanel : Panel
	{
		private int opacity;

		public ExtendedPanel()
		{
			opacity = 50;
			SetStyle(ControlStyles.Opaque, true);
		}

		[DefaultValue(50)]
		public int Opacity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return opacity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Accepts 0 to 100 inclusive; any other value throws and the old value stays.
				if (value >= 0 && value <= 100)
				{
					opacity = value;
					return;
				}
				throw new ArgumentException("The value has to be between 0 and 100.");
			}
		}

		protected override CreateParams CreateParams
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 0x20;
				return createParams;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			// Maps the percentage to alpha with integer division, e.g. 50 gives 12750 / 100 = 127.
			SolidBrush solidBrush = new SolidBrush(Color.FromArgb(opacity * 255 / 100, BackColor));
			try
			{
				e.Graphics.FillRectangle(solidBrush, base.ClientRectangle);
			}
			finally
			{
				if (solidBrush != null)
				{
					((IDisposable)solidBrush).Dispose();
				}
			}
			base.OnPaint(e);
		}
	}
}
