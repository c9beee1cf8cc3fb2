/*
 * License provider: at run time a saved key becomes the returned license and is copied onto the
 * Smpp instance; otherwise a stored key is fetched and saved into the context.
 */
namespace nsoftware.BribeNex {
using FileTransfer;
using System;
using System.ComponentModel;
using System.Text;

internal sealed class SmppExtraValues : LicenseProvider {
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
    int  ecx = 0;
    LicenseKey licKey = null;

    if (null == context)
      return null;
    if (context.UsageMode == LicenseUsageMode.Runtime) {
      String raw = context.GetSavedLicenseKey(type, null);
      if (null != raw) {
        // The key bytes are the saved text followed by the executing assembly's full name, encoded
        // with Encoding.Default.
        licKey = new LicenseKey(Encoding.Default.GetBytes(raw + System.Reflection.Assembly.GetExecutingAssembly().FullName));
        Smpp ctl = (Smpp)instance;
        ctl.RuntimeLicense = raw;
      }
      if (null != licKey)
        return licKey;
    }
    if (null == licKey) {
      String lic = null;
      try {
        // Any exception from the lookup is swallowed, which leaves lic null, so nothing is saved.
        lic = LicenseStore.GetSavedKey(71, type, ref ecx);
      }
      catch (Exception) { }
      if (null != lic)
        context.SetSavedLicenseKey(type, lic);
    }
    return new LicenseKey(null);
  }
}
}
