/*
 * Forwards design-time value editing to the inherited EditAbout helper, passing 31, the same
 * number the Imap license lookup uses, and returns its result.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using FileTransfer;

namespace nsoftware.BribeNex
{
	[ComVisible(false)]
	public class AboutImapTypeEditor : TypeEditorBase
	{
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			return EditAbout(31, context, provider, value);
		}
	}
}
