/*
 * Routes a property-grid edit of a value to the inherited ShowAbout helper, passing the fixed
 * argument 48 with the designer context, service provider and current value, and returns its
 * result.
 */
namespace nsoftware.BribeNex {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Drawing.Design;
    using FileTransfer;
    
    [ComVisible(false)]
    public class AboutTracerouteTypeEditor : TypeEditorBase {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            return ShowAbout(48, context, provider, value);
        }
    }
}
