/*
 * Supplies licenses for the Soap component: at runtime it wraps the context's saved key and copies
 * it onto the component; otherwise it looks up a stored key, saves it into the context, and
 * returns a license with no key.
 */
namespace nsoftware.BribeNex {
using System;
using System.ComponentModel;
using System.Text;
using FileTransfer;

internal sealed class SoapExtraValues : LicenseProvider {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
	{
		int key = 0;
		LicenseKey lic = null;

		if (context == null) {
			return null;
		}

		if (context.UsageMode == LicenseUsageMode.Runtime) {

			string lret = context.GetSavedLicenseKey (type, null);
			if (lret != null) {
				lic = new LicenseKey (Encoding.Default.GetBytes(lret + global::StringTable.StringTable.Get(6876)));


				// A null instance throws on the next line; a non-Soap one fails this cast.
				Soap comp = (Soap) instance;
				comp.RuntimeLicense = lret;
			}

			if (lic != null) {
				return (License)lic;
			}

	}

		
		if (lic == null) {

			string lkey = null;
			// A failing lookup is swallowed, leaving lkey null so nothing is saved.
			try {
				lkey = LicenseStore.GetSavedKey(55, type, ref key);
			} catch (Exception ) {

			}
			
			if (lkey != null) {
				context.SetSavedLicenseKey (type, lkey);
			}
		}
		
		// Reached at design time, or at runtime when no key was saved.
		return new LicenseKey (null);
	}
}
}
