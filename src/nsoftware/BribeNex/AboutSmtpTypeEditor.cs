/*
 * Shows an about box when the component's value is edited in a designer. It passes a fixed
 * identifier and the editing context to the shared base editor.
 */
namespace nsoftware.BribeNex
{
    using FileTransfer;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class AboutSmtpTypeEditor : TypeEditorBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Whatever the base about box routine returns is handed back as the edited value.
            object result = base.ShowAboutBox(0x17, context, provider, value);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AboutSmtpTypeEditor() { }

    }
}
