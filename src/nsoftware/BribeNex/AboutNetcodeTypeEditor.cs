/*
 * Supplies a designer type editor whose editing action is handed entirely to the dialog helper
 * inherited from TypeEditorBase.
 */
namespace nsoftware.BribeNex 
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using FileTransfer;

    #pragma warning disable 1591
   
    [ComVisible(false)]
    public class AboutNetcodeTypeEditor: TypeEditorBase
	{
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
            // Returns the helper's result unchanged, so the edited value is whatever it yields.
            return ShowAboutDialog(14, context, provider, value);
        }
    }
}
