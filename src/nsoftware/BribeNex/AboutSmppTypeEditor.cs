/*
 * Design-time type editor that hands all value editing to an inherited helper and returns that
 * helper's result unchanged.
 */
namespace nsoftware.BribeNex {
using FileTransfer;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

[System.Runtime.InteropServices.ComVisible(false)]
  public class AboutSmppTypeEditor : TypeEditorBase {
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) {
    // The constant 71 is passed along with all three arguments.
    return azr(71, context, provider, value);
  }
}
}
