/*
 * License provider for Ipinfo: a null context yields null; at runtime a saved key is suffixed,
 * encoded and returned as a LicenseInfo, and is also copied to the instance; otherwise a key from
 * LicenseKeyLookup is saved into the context and an empty LicenseInfo is returned.
 */
namespace nsoftware.BribeNex {
using System;
using System.ComponentModel;

internal sealed class IpinfoExtraValues : System.ComponentModel.LicenseProvider {
  public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
    int ret = 0;
    FileTransfer.LicenseInfo lic = null;
    if (context != null) {
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        string rt = context.GetSavedLicenseKey(type, null);
        if (rt != null) {
          // Encoding.Default depends on the machine's code page, so the bytes for a given key can
          // differ between systems.
          lic = new FileTransfer.LicenseInfo(System.Text.Encoding.Default.GetBytes(rt + "BRIBENEX90IPINFOPROOPENSSLDK10"));
          // The instance must be an Ipinfo or this cast throws InvalidCastException.
          Ipinfo tmp2150 = (Ipinfo) instance;
          tmp2150.RuntimeLicense = rt;
        }
        if (lic != null)
          return lic;
      }
      // Runtime with no saved key also falls through to this lookup, as does any non-runtime
      // context.
      if (lic == null) {
        string key = null;
        // Lookup failures are swallowed, leaving key null so nothing is saved to the context.
        try {
          key = FileTransfer.LicenseKeyLookup.GetSavedKey(15, type, ref ret);
        }
        catch (Exception) {
        }
        if (key != null) {
          context.SetSavedLicenseKey(type, key);
        }
      }
      return new FileTransfer.LicenseInfo(null);
    }
    return null;
  }
}

}
