/*
 * Design-time type editor that adds no behavior of its own. EditValue hands the context, provider
 * and value straight to FileTransfer.TypeEditorBase.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutXmlwTypeEditor : FileTransfer.TypeEditorBase {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// Whatever the base editor returns, edited or unchanged, goes back to the caller
			// untouched.
			object azr_ = base.EditValue(context, provider, value);
			return azr_;
		}

	}

}
