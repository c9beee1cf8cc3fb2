/*
 * Design-time type editor whose EditValue passes the descriptor context, service provider and
 * current value to the inherited azr method along with the number 59, and returns whatever azr
 * gives back.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing.Design;

namespace nsoftware.BribeNex {
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutRssTypeEditor : FileTransfer.TypeEditorBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
{ object _o = azr(59, context, provider, value); return _o; }
	}
} // nsoftware.BribeNex
