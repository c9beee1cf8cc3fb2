/*
 * A design-time type editor whose EditValue hands its context, provider and value, with the code
 * 19, to the inherited azr helper and returns that result.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using FileTransfer;

#pragma warning disable 1591,1573

namespace nsoftware.BribeNex {
	[ComVisible(false)]
    public class AboutTelnetTypeEditor : TypeEditorBase {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {object ret = azr(19, context, provider, value);return ret;
        }
     }
}
