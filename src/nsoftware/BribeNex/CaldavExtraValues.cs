/*
 * License provider for Caldav. At runtime it first reuses a key already saved in the license
 * context and copies that key onto the Caldav instance. Otherwise it looks up a saved key, stores
 * any key it finds in the context, and returns a license built from null.
 */
using FileTransfer;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
namespace nsoftware.BribeNex
{
internal sealed class CaldavExtraValues : LicenseProvider
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override License GetLicense(LicenseContext context, System.Type type, object instance, bool allowExceptions)
    {
        int num = 0;
        LicenseInfo key = null;
        // Without a context there is nowhere to read or save a key, so no license is returned.
        if (context == null)
        {
            return null;
        }
        if (context.UsageMode == LicenseUsageMode.Runtime)
        {
            string cachedKey = context.GetSavedLicenseKey(type, null);
            if (cachedKey != null)
            {
                // The cached key, with a string-table suffix appended, is encoded with the default
                // code page to build the license.
                key = new LicenseInfo(Encoding.Default.GetBytes(cachedKey + StringTable.StringTable.GetString(6876)));
                // The cast needs the instance to be a non-null Caldav.
                Caldav caldav = (Caldav)instance;
                caldav.RuntimeLicense = cachedKey;
            }
            if (key != null)
            {
                return key;
            }
        }
        string savedKey = null;
        try
        {
            // Any failure is caught and ignored, which leaves savedKey null, so nothing is saved.
            savedKey = LicenseKeyLookup.GetSavedKey(7 * 14, type, ref num);
        }
        catch (Exception)
        {
        }
        if (savedKey != null)
        {
            context.SetSavedLicenseKey(type, savedKey);
        }
        // This is reached at design time or when no cached key exists.
        return new LicenseInfo(null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CaldavExtraValues()
    {
    }
}
}
