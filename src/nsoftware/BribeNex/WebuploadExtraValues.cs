/*
 * License provider for the Webupload control. At runtime it first looks for a license key already
 * saved in the LicenseContext; if one exists, it wraps that key in a LicenseInfo and copies it
 * onto the control instance. If no key is saved, it looks up a stored key with selector 51 and
 * saves any key it finds into the context, then returns an empty LicenseInfo.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Text;

namespace nsoftware.BribeNex {
	internal sealed class WebuploadExtraValues : LicenseProvider {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			// Passed by ref to the key lookup; its value is not read afterwards.
			int xpc = 0;
			FileTransfer.LicenseInfo info = null;
			// A null context yields no license at all rather than an empty LicenseInfo.
			if (context == null) return null;
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				string rtkey = context.GetSavedLicenseKey(type, null);
				if (rtkey != null)
				{
					// The license bytes are the saved key, a NUL separator, the runtime lookup
					// marker and a fixed suffix, encoded with the system default encoding.
					info = new FileTransfer.LicenseInfo(Encoding.Default.GetBytes(rtkey + "\0" + FileTransfer.LicenseKeyLookup.RUNTIME + "dpubaS"));
					// The cast throws if the licensed instance is not a Webupload.
					Webupload ctrl = (Webupload)instance;
					ctrl.RuntimeLicense = rtkey;
				}
				if (info != null) return info;
			}
			// Reached in design mode, and at runtime when the context had no saved key.
			if (info == null) {
				string key = null;
				try {
					key = FileTransfer.LicenseKeyLookup.GetSavedKey(51, type, ref xpc);
				}
				catch {}
				if (key != null) context.SetSavedLicenseKey(type, key);
			}
			return new FileTransfer.LicenseInfo(null);
		}
	}
}
