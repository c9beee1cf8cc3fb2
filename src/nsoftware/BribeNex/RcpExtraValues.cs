/*
 * License provider for the Rcp control. At runtime, a key saved in the context is turned into a
 * license and also copied to the control's RuntimeLicense. Otherwise a key is looked up, any key
 * found is saved into the context, and an empty LicenseInfo is returned. A null context gives
 * null.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {
	internal sealed class RcpExtraValues : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			int licenseLength = 0;
			FileTransfer.LicenseInfo license = null;
			if (context != null) {
				if (context.UsageMode == LicenseUsageMode.Runtime) {
					string licFinal = context.GetSavedLicenseKey(type, null);
					if (licFinal != null) {
						license = new FileTransfer.LicenseInfo(System.Text.Encoding.Default.GetBytes(licFinal + "VpgA5LtJHrcGbk6gb6T5EB"));
						// The cast throws if instance is not an Rcp.
						Rcp control = (Rcp) instance;
						control.RuntimeLicense = licFinal;
					}
					if (license != null)
						return license;
				}
				if (license == null) {
					string licFinal = null;
					try {
						licFinal = FileTransfer.LicenseKeyLookup.GetSavedKey(45, type, ref licenseLength);
					}
					catch (Exception) {
					}
					if (licFinal != null) context.SetSavedLicenseKey(type, licFinal);
				}
				return new FileTransfer.LicenseInfo(null);
			}
			return null;
		}
	}
}
