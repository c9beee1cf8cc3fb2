/*
 * Design-time editor for Rexec whose edit action only shows an about dialog through the base class
 * helper, returning whatever that helper returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace nsoftware.BribeNex {
[ComVisible(false)]
public class AboutRexecTypeEditor : FileTransfer.TypeEditorBase {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
		return ShowAboutDialog(22,context,provider,value);
	}
}
}
