using System;
using System.Text;
using System.Runtime.InteropServices;
using nsoftware.BribeNex;
using Microsoft.Win32;
using System.IO;
using System.ComponentModel;
using System.ServiceModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace nsoftware.BribeNex {
  internal sealed class HtmlmailerExtraValues : LicenseProvider {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int i = 0;
      License lic = null;
      if(context!=null) {
        if(context.UsageMode == LicenseUsageMode.Runtime) {
          string key = context.GetSavedLicenseKey(type, null);
          if (key != null) {
            // At runtime the saved key is combined with a fixed suffix before the license object
            // is built, so the key alone is not what gets checked.
            lic = new FileTransfer.LicenseInfo(Encoding.Default.GetBytes(key+"7E88B161-C44B-43d6-8385-FE0912E152BE"));
            // The cast assumes the licensed instance is always an Htmlmailer; any other instance
            // type throws here.
            Htmlmailer control = (Htmlmailer)instance;
            // The runtime key is handed to the control so that it can use it after construction.
            control.RuntimeLicense = key;
          }
          if(lic != null) return lic;
        }
        // This branch runs only when no runtime license was found, and at design time the saved
        // key is looked up and stored in the context.
        if (lic == null) {
          string key = null;
          // A failed lookup is swallowed, so a missing key leaves key null and nothing is saved.
          try { key = FileTransfer.LicenseKeyLookup.GetSavedKey(42, type, ref i); }
          catch (Exception) {}
          if(key != null) {
            context.SetSavedLicenseKey(type, key);
          }
        }
        // Any non-null context yields a license object, even when no key was found.
        return new FileTransfer.LicenseInfo(null);
      }
      // A null context yields no license at all.
      return null;
    }
  }

  [ComVisible(false)]
  public class AboutHtmlmailerTypeEditor : FileTransfer.TypeEditorBase
  {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // The same constant 42 as the key lookup selects this component's entry.
      return EditAboutValue(42, context, provider, value);
    }
  }
}
