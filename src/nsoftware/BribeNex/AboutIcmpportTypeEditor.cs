/*
 * Design-time property editor whose only behaviour is to pass the edit request to the base class's
 * ShowAbout with the fixed argument 16 and return that result as the new value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace nsoftware.BribeNex
{
	/// <summary>
	/// ComVisible(false) keeps this editor type out of COM exposure.
	/// </summary>
	[ComVisible(false)]
	public class AboutIcmpportTypeEditor : FileTransfer.TypeEditorBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object result = ShowAbout(16, context, provider, value);
			return result;
		}
	}
}
