/*
 * Edits a property value at design time by passing the context, provider and value, together with
 * the fixed number 53, to azr and returning whatever azr produces.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace nsoftware.BribeNex
{
    /// <summary>
    /// TypeEditor class for the BribeNex About box. 
    /// </summary>
    [ComVisible(false)]
    public class AboutWhoisTypeEditor : FileTransfer.TypeEditorBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
			return azr(53, context, provider, value);
        }

    }
}
