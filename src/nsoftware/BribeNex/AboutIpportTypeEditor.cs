/*
 * Design-time editor whose EditValue passes its context, provider and value to the inherited
 * EditAbout helper, together with 11.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {
  [System.Runtime.InteropServices.ComVisible(false)]
  public class AboutIpportTypeEditor : FileTransfer.TypeEditorBase {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      return EditAbout(11, context, provider, value);
    }
  }
}
