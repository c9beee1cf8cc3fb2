/*
 * Design-time type editor whose EditValue hands the context, provider and value unchanged to the
 * shared EditAbout helper, passing 45.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutRcpTypeEditor : FileTransfer.TypeEditorBase {
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			return EditAbout(45, context, provider, value);
		}
	}
}
