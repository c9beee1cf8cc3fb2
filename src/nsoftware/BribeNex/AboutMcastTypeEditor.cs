/*
 * Design-time type editor that hands each EditValue call, tagged with 26, to the inherited azr
 * helper and returns its result.
 */
using FileTransfer;

using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutMcastTypeEditor : TypeEditorBase {
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value){
          return azr(26, context, provider, value);}
    }
}
