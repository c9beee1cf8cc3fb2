/*
 * Licenses the Netdial component through the .NET LicenseProvider mechanism and supplies a
 * designer editor for it. At runtime the key saved in the license context is combined with extra
 * values, made into a license object and copied onto the instance; failing that, a design-time key
 * is looked up and, if found, saved to the context.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.InteropServices;




namespace nsoftware.BribeNex {
internal sealed class NetdialExtraValues : LicenseProvider
{

	public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {

		int runtimeCheck = 0;
		String lic = null;
		FileTransfer.LicenseInfo myLicense = null;

		if (context == null) {
			return null;
		}

		if (context.UsageMode == LicenseUsageMode.Runtime) {

			lic = context.GetSavedLicenseKey(type, null);

			if (lic != null) {
				myLicense = new FileTransfer.LicenseInfo(System.Text.Encoding.Default.GetBytes(lic + NetdialsAPI.ExtraValues));
				((Netdial)instance).RuntimeLicense = lic;
			}

			if (myLicense != null)
			{
				return myLicense;
			}
		}

		if (myLicense == null) {

			try
			{
				lic = FileTransfer.LicenseKeyLookup.GetSavedKey(27, type, ref runtimeCheck);

			}
			catch (Exception) {
				lic = null;
			}

			if (lic != null) {
				context.SetSavedLicenseKey(type,lic); //If a designtime license was found, add it to resource file.
			}
		}

		// Past the runtime branch, a license built from null is returned whether or not a key was
		// found.
		return new FileTransfer.LicenseInfo(null);

	}
}

[ComVisible(false)]
public class AboutNetdialTypeEditor : FileTransfer.TypeEditorBase {

	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {

		return azr(27, context, provider, value);
	}

}
}
