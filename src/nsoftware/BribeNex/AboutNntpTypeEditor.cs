/*
 * A design-time editor that hands the edit to the base class's AboutEditor with the fixed code
 * 0x19 and returns its result unchanged.
 */
#region Using directives

using System;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;

#endregion

namespace nsoftware.BribeNex {
	/// <summary>
	/// NoInlining keeps this override as a real call frame.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]public class AboutNntpTypeEditor : FileTransfer.TypeEditorBase { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) { object obj = AboutEditor(0x19, context, provider, value); return obj; } }
}
