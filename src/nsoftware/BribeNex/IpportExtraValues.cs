/*
 * Supplies component licenses through the LicenseProvider contract. With no context it returns
 * null. At runtime a saved key becomes a license and is copied onto the Ipport instance. Otherwise
 * a key is looked up and stored in the context, and a license built from null is returned.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {

  internal sealed class IpportExtraValues: LicenseProvider {

    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int lic = 0;
      FileTransfer.LicenseInfo rtl = null;
      if (context != null) {
        if (context.UsageMode == LicenseUsageMode.Runtime) {
          string key = context.GetSavedLicenseKey(type, null);
          if (key != null) {
            rtl = new FileTransfer.LicenseInfo(System.Text.Encoding.Default.GetBytes(key + StringTable.StringTable.GetString(6876)));
            // A null instance casts to null, so the next line would throw NullReferenceException.
            Ipport o = (Ipport)instance;
            o.RuntimeLicense = key;
          }
          if (rtl != null)
            return rtl;
        }
        if (rtl == null) {
          string key = null;
          // A failed lookup is swallowed, so key stays null and nothing is saved.
          try {
            key = FileTransfer.LicenseKeyLookup.GetSavedKey(11, type, ref lic);
          }
          catch (Exception) {
          }
          if (key != null)
            context.SetSavedLicenseKey(type, key);
        }
        return new FileTransfer.LicenseInfo(null);
      }
      else {
        return null;
      }
    }

  }

}
