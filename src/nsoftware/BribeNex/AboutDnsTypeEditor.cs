/*
 * A design-time type editor whose EditValue hands the descriptor context, service provider and
 * current value, with the fixed code 58, to azr and returns its result unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using FileTransfer;

namespace nsoftware.BribeNex
{
  [System.Runtime.InteropServices.ComVisible(false)]
public class AboutDnsTypeEditor : FileTransfer.TypeEditorBase
{
public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
{
object result=azr (58,context,provider,value);
return result;
}
public AboutDnsTypeEditor()
{}
}

}
