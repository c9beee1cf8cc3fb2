/*
 * Supplies Ping licenses to the framework's LicenseManager and backs the About property editor. At
 * runtime a key saved in the license context becomes the license and is copied onto the component;
 * otherwise a stored key is looked up and recorded in the context.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace nsoftware.BribeNex
{
	internal sealed class PingExtraValues : LicenseProvider
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			int ipw_licres = 0;
			FileTransfer.LicenseKey l_obj = null;

			if (null == context)
				return null;
			
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string key = context.GetSavedLicenseKey(type, null);
				if (key != null)
				{
					l_obj = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(key + "BRIBENEX90PINGNETE33618223"));
					// The cast throws if the instance is not a Ping.
					Ping comp = (Ping)instance;
					comp.RuntimeLicense = key;
				}
				
				if (l_obj != null)
					return l_obj;
			}
			
			// Reached at design time or when no key was saved; a key found here is stored in the
			// context for later runtime lookups.
			if (l_obj == null)
			{
				string license_key = null;
				
				try
				{
					license_key = FileTransfer.LicenseStore.GetSavedKey(44, type, ref ipw_licres);
				}
				catch (Exception) {}
				
				if (license_key != null)
					context.SetSavedLicenseKey(type, license_key);
			}
			
			return new FileTransfer.LicenseKey(null);
		}
	}
	
	[ComVisible(false)]
	public class AboutPingTypeEditor : FileTransfer.TypeEditorBase 
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object o = ShowAbout(44, context, provider, value);
			return o;
		}
	}
}
