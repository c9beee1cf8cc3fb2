/*
 * Property-grid type editor whose editing step only hands off to the inherited ShowAbout routine.
 */
using FileTransfer;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace nsoftware.BribeNex
{
[ComVisible(false)]
public class AboutCaldavTypeEditor : TypeEditorBase
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
	{
		// A fixed code, the context, the provider and the current value go to ShowAbout, and its
		// result is returned unchanged.
		object result = ShowAbout(7 * 14, context, provider, value);
		return result;
	}
}
}
