/*
 * Picks the license a Whois component receives. At run time, a key already saved in the license
 * context gets "WHOIS_DYNAMIC" appended and is wrapped in a LicenseKey. The same key is copied
 * onto the component's RuntimeLicense.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace nsoftware.BribeNex
{
    /// <summary>
    /// ExtraValues Run-Time License Manager for BribeNex.
    /// </summary> 
    sealed class WhoisExtraValues : LicenseProvider
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
			int code = 0;
			FileTransfer.LicenseKey license = null;
			String key = null;

			if (context == null)
				return null;

			if (context.UsageMode == LicenseUsageMode.Runtime) {
				 
				//Check to see if an unlock key has been added
				key = context.GetSavedLicenseKey(type, null);
				if (key != null)
                {
					license = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(key + "WHOIS_DYNAMIC"));

					Whois ctrl = (Whois)instance;
					ctrl.RuntimeLicense = key;
				}

				if (license != null) {
					return license;
				}
			}

			// Otherwise, at design time or when no key was saved, LicenseStore is asked for a key
			// and any key found is saved into the context.
			if (license == null) {
				key = null;
				//using the ExtraValues Run-Time license manager
				try {
					key = FileTransfer.LicenseStore.GetSavedKey(53, type, ref code);
				}
				catch (Exception) {}

				if (key != null) {
					context.SetSavedLicenseKey(type, key);
				}
			}

			// This path returns a LicenseKey built from null, even when a key was just saved.
			return new FileTransfer.LicenseKey(null);

		}
    }
}
