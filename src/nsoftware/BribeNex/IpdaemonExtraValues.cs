namespace nsoftware.BribeNex
{
    using FileTransfer;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;

    internal sealed class IpdaemonExtraValues : LicenseProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            int num2 = 0;
            FileTransfer.LicenseKey k = null;
            if (context != null)
            {
                if (context.UsageMode == LicenseUsageMode.Runtime)
                {
                    string savedLicenseKey = context.GetSavedLicenseKey(type, null);
                    if (savedLicenseKey != null)
                    {
                        // At runtime the license bytes are the saved key followed by a table
                        // string, encoded with Encoding.Default. That is the machine's ANSI code
                        // page, so the bytes can differ between locales. The instance must be an
                        // Ipdaemon, or the cast throws.
                        k = new FileTransfer.LicenseKey(Encoding.Default.GetBytes(savedLicenseKey + StringTable.StringTable.Get(6876)));
                        ((Ipdaemon)instance).RuntimeLicense = savedLicenseKey;
                    }
                    // The runtime path returns early only when a saved key was found. Otherwise it
                    // falls through to the store lookup below.
                    if (k != null)
                    {
                        return k;
                    }
                }
                // Reached at design time, or at runtime with no saved key. k is always null here.
                if (k == null)
                {
                    string key = null;
                    try
                    {
                        // The id 12 matches the one passed to the About box for this component.
                        key = FileTransfer.LicenseStore.GetSavedKey(12, type, ref num2);
                    }
                    catch (Exception)
                    {
                    }
                    if (key != null)
                    {
                        // The key found is put into the license context so it can be saved and
                        // later read back at runtime.
                        context.SetSavedLicenseKey(type, key);
                    }
                }
                // This license carries no key bytes, whether or not a key was found and stored
                // above.
                return new FileTransfer.LicenseKey(null);
            }
            // With no license context there is no license at all.
            return null;
        }
    }

    [ComVisible(false)]
    public class AboutIpdaemonTypeEditor : FileTransfer.TypeEditorBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object obj2 = this.ShowAboutBox(12, context, provider, value);
            return obj2;
        }
    }
}
