/*
 * Design-time type editor whose EditValue hands the context, service provider and current value to
 * the inherited ShowAbout with the code 32, and returns whatever it yields.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using FileTransfer;

namespace nsoftware.BribeNex
{
    [ComVisible(false)]
	public class AboutSnppTypeEditor : TypeEditorBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object tmp = ShowAbout(32, context, provider, value);
			return tmp;
		}
	}
}
