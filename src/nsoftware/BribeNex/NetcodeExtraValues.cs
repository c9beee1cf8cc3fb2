/*
 * Implements a license provider: at runtime a key saved in the context becomes the license and is
 * recorded on the Netcode instance; otherwise a stored key is copied into the context.
 */
namespace nsoftware.BribeNex 
{
	using System;
	using System.Text;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

    using FileTransfer;
	
	#pragma warning disable 1591
	
    internal sealed class NetcodeExtraValues : LicenseProvider
	{
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public override License GetLicense (LicenseContext context, Type type, object instance, bool allowExceptions) {
            if (null == context) {
                return null;
            }
            LicenseKey lic = null;
            int capability = 0;

            if (context.UsageMode == LicenseUsageMode.Runtime) {
                var key = context.GetSavedLicenseKey(type, null);

                if (key != null) {
                    // License bytes are the saved key followed by a fixed string-table entry,
                    // encoded with the system default code page.
                    lic = new LicenseKey(Encoding.Default.GetBytes(key + StringTable.StringTable.GetString(6876)));
                    // The cast throws if instance is not a Netcode.
                    var netcodeInstance = (Netcode)instance;
                    
                    netcodeInstance.RuntimeLicense = key;
                }

                if (lic != null) return lic;
            }

            if (lic == null) {
                string key = null;
                // Any store failure is swallowed, leaving key null so nothing is saved.
                try {
                    key = LicenseStore.GetSavedKey(14, type, ref capability);
                } catch (Exception) {}
                if (key != null) {
                    context.SetSavedLicenseKey(type, key);
                }
            }

            // Reached in design mode or when no runtime key was saved; the license carries null
            // data.
            return new LicenseKey(null);
        }
    }
}
