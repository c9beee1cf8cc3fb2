/*
 * License provider for the Telnet component: at runtime a key saved in the license context becomes
 * the returned LicenseKey and is copied to the instance's RuntimeLicense. Otherwise a key is
 * looked up in LicenseStore and stored in the context.
 */
using System;
using System.ComponentModel;
using System.Text;
using FileTransfer;

#pragma warning disable 1591,1573

namespace nsoftware.BribeNex {

    internal sealed class TelnetExtraValues: LicenseProvider {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
            int nocrash = 0;
            LicenseKey ret = null;
            // With no context there is nothing to read or save, so no license is returned.
            if (null == context) {return null;}
            if (context.UsageMode == LicenseUsageMode.Runtime) {
                string savedKey = context.GetSavedLicenseKey(type, null);
                if (savedKey != null) {ret = new LicenseKey(Encoding.Default.GetBytes(savedKey + "4edNgJK7lqYC2nEEK4y")); ((Telnet) instance).RuntimeLicense = savedKey;}
                if (ret != null) {return ret;}
            }
            if (ret == null) {
                string lic = null;
                // Lookup failures are swallowed, leaving lic null so nothing is saved.
                try {
                    lic = LicenseStore.GetSavedKey(19, type, ref nocrash);
                } catch (Exception) {}
                if (lic != null) {context.SetSavedLicenseKey(type, lic);}
            }
            // Reached at design time or without a saved key; returns a LicenseKey built from null.
            return new LicenseKey(null);
        }
    }
}
