/*
 * Resolves licenses for Http and gives it a design-time About editor. At run time, a key saved in
 * the license context becomes the license and is also copied onto the Http instance. Otherwise a
 * key from the license store is saved into the context, and an empty license is returned.
 */
namespace nsoftware.BribeNex {
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using System.Windows.Forms.Design;

sealed class HttpExtraValues : LicenseProvider
{
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
      {
            int ik = 0;
            FileTransfer.LicenseKey theLicense = null;
            // With no context there is nowhere to read or save a key, so no license is returned.
            if (context == null) return null;
            if (context != null && context.UsageMode == LicenseUsageMode.Runtime)
            {
                  string key = context.GetSavedLicenseKey(type, null);
                  if (key != null) {
                        // The license bytes come from the key, with a string-table suffix added,
                        // encoded in the system default encoding.
                        theLicense = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(key + StringTable.StringTable.GetString(6876)));
                        // The instance must be an Http, or this cast throws.
                        Http ctl = (Http)instance;
                        ctl.RuntimeLicense = key;
                  }
                  if (theLicense != null) return theLicense;
            }

            if (theLicense == null)
            {
                  string key = null;
                  // Errors from the store lookup are swallowed, so a missing key leads to the
                  // empty license below.
                  try { key = FileTransfer.LicenseStore.GetSavedKey(18, type, ref ik); } catch(Exception) {}
                  if(key != null) context.SetSavedLicenseKey(type, key);
            }

            return new FileTransfer.LicenseKey(null);
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]public HttpExtraValues(){}
}


[ComVisible(false)]
      public class AboutHttpTypeEditor : FileTransfer.TypeEditorBase {
      [MethodImplAttribute(MethodImplOptions.NoInlining)]
      public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            object o = ShowAbout(18, context, provider, value);
            return o;
      }
      [MethodImplAttribute(MethodImplOptions.NoInlining)]public AboutHttpTypeEditor(){}
}

}//end of namespace
