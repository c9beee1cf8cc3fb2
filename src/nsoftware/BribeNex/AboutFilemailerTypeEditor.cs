/*
 * Supplies a design-time value editor whose edit action opens an about box through the inherited
 * ShowAboutBox helper.
 */
namespace nsoftware.BribeNex {
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

/// <summary>AboutFilemailerTypeEditor</summary>
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class AboutFilemailerTypeEditor: FileTransfer.TypeEditorBase
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
   {
	   {
		   // Returns whatever ShowAboutBox yields as the edited value; 41 is the same identifier
		   // the Filemailer license lookup passes.
		   return ShowAboutBox(41,context,provider,value);
	   }
   }
}  /*AboutFilemailerTypeEditor*/

}
