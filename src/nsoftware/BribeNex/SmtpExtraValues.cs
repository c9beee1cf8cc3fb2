/*
 * Supplies licenses to the component model for the Smtp component. At runtime it first tries a key
 * saved in the license context, builds a license from it and copies the key onto the Smtp
 * instance. Otherwise it looks up a stored key, records that key in the context, and returns a
 * license with no key bytes.
 */
namespace nsoftware.BribeNex
{
    using FileTransfer;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Text;

    internal sealed class SmtpExtraValues : LicenseProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            int errChk = 0;
            LicenseKey license = null;
            string key;
            Smtp cbInstance;
            License license2;
            // A null context yields a null license rather than an exception; allowExceptions is
            // not consulted anywhere in this method.
            if (null == context)
            {
                license2 = null;
            }
            else
            {
                if (context.UsageMode == LicenseUsageMode.Runtime)
                {
                    key = context.GetSavedLicenseKey(type, null);
                    if (null != key)
                    {
                        // The license bytes are the saved key followed by a fixed table string,
                        // encoded with the system default code page.
                        license = new LicenseKey(Encoding.Default.GetBytes(key + StringTable.StringTable.GetString(6876)));
                        cbInstance = (Smtp)instance;
                        // The raw key, not the combined bytes, is what the component receives.
                        cbInstance.RuntimeLicense = key;
                    }
                    if (null != license)
                    {
                        return license;
                    }
                }
                // Reached in design mode, or at runtime when the context held no saved key.
                if (null == license)
                {
                    key = null;
                    try
                    {
                        // Any failure in the store lookup is swallowed, which leaves key null so
                        // nothing is saved.
                        key = LicenseStore.GetSavedKey(23, type, ref errChk);
                    }
                    catch (Exception)
                    {
                    }
                    if (null != key)
                    {
                        // Saving the key in the context lets a later runtime request find it
                        // through GetSavedLicenseKey.
                        context.SetSavedLicenseKey(type, key);
                    }
                }
                // This path returns a keyless license whether or not a stored key was found.
                license2 = new LicenseKey(null);
            }
            return license2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmtpExtraValues() { }

    }
}
