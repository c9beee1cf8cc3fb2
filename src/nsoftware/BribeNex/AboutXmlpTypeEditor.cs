/*
 * Supplies a design-time property editor whose edit action opens the About dialog provided by the
 * base editor class.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace nsoftware.BribeNex
{
    ///<summary>A property editor form for the control's About property.</summary>
    [ComVisible(false)]
    public class AboutXmlpTypeEditor : FileTransfer.TypeEditorBase
    {

        [
        System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // Passes 54, the same value XmlpExtraValues uses as its product id, along with the
            // editor context, and returns whatever the dialog helper returns as the edited value.
            return ShowAboutDialog(54, context, provider, value);
        }
    }
}
