/*
 * Type editor for a property grid: EditValue hands the whole edit to the base class's
 * EditAboutValue with the fixed selector 51 and returns that result unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Net.Sockets;

namespace nsoftware.BribeNex {
	[ComVisible(false)]
	public class AboutWebuploadTypeEditor : FileTransfer.TypeEditorBase {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) {
			Object o = EditAboutValue(51, context, provider, value);
			return o;
		}
	}
}
