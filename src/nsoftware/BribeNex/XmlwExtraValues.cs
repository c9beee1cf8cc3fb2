/*
 * Supplies licenses for Xmlw. In runtime mode, a key saved in the license context becomes the
 * license and is copied to the Xmlw instance's RuntimeLicense. Otherwise the license store is
 * searched under product id 80, the same id Xmlw verifies with, and any key found is saved into
 * the context. In that case a license built from null is returned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace nsoftware.BribeNex
{
    internal sealed class XmlwExtraValues : LicenseProvider
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            int prodid = 80;
            int flags = 0;
            FileTransfer.LicenseKey lic = null;
            // With no context there is nowhere to read or save a key, so the result is null.
            if (context == null)
            {
                return null;
            }
            if ((context != null) && (context.UsageMode == LicenseUsageMode.Runtime))
            {
                // In runtime mode, a key saved earlier in this context takes priority over the
                // store.
                string key = context.GetSavedLicenseKey(type, null);
                if (key != null)
                {
                    // The license bytes are the key followed by a string-table suffix, encoded
                    // with the system default encoding.
                    lic = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes((string)(key + StringTable.StringTable.Get(6876))));
                    // The instance must be a non-null Xmlw; setting RuntimeLicense lets later
                    // method calls verify with this key.
                    Xmlw c = (Xmlw)instance;
                    c.RuntimeLicense = key;
                }
                if (lic != null)
                {
                    return lic;
                }
            }
            if (lic == null)
            {
                string key = null;
                try
                {
                    // Store errors are swallowed, which leaves key null and skips the save below.
                    key = FileTransfer.LicenseStore.GetSavedKey(prodid, type, ref flags);
                }
                catch (Exception)
                {
                }
                if (key != null)
                {
                    // Saving the key into the context lets a later runtime call find it through
                    // GetSavedLicenseKey.
                    context.SetSavedLicenseKey(type, key);
                }
            }
            // Reached in design mode, or in runtime mode without a saved key; the returned license
            // holds no key bytes.
            return new FileTransfer.LicenseKey(null);
        }
    }
}
