/*
 * License provider for Mcast: at runtime a saved key string becomes a LicenseKey and is copied
 * onto the control; otherwise a stored key is looked up and saved into the license context.
 */
using FileTransfer;

using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {

    internal sealed class McastExtraValues: LicenseProvider {

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			int maj=0; string lk = null; LicenseKey key = null;

			if (context == null) return null;
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				lk = context.GetSavedLicenseKey(type, null);
				if (lk != null) {
					key = new LicenseKey(System.Text.Encoding.Default.GetBytes(lk+Mcast.rtk));

					Mcast ctl = (Mcast) instance;
					ctl.RuntimeLicense = lk;
				}
				if (key != null) return key;
       			}
			if (lk == null) {
				try { lk = LicenseStore.GetSavedKey(26,type,ref maj); }
				catch (Exception) {}
				if (lk != null) context.SetSavedLicenseKey(type, lk);
			}
            // Without a runtime key, callers get a LicenseKey built from null rather than a null
            // license.
            return new LicenseKey(null);

        }

    }
}
