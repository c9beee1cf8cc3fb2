/*
 * Overrides EditValue to hand the context, service provider and current value to the inherited azr
 * routine with the constant 15, returning whatever it gives back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace nsoftware.BribeNex {
[System.Runtime.InteropServices.ComVisible(false)]
public class AboutIpinfoTypeEditor : FileTransfer.TypeEditorBase {
  public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
    return azr(15, context, provider, value);
  }
}
}
