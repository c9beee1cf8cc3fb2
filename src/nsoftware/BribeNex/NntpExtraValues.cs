/*
 * Supplies licenses for the Nntp component. At run time it builds a license from the key saved in
 * the license context and copies that key onto the Nntp instance. Otherwise it looks up a saved
 * key under code 0x19, stores any key it finds back into the context, and returns a license built
 * from null.
 */
#region Using directives

using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

#endregion

namespace nsoftware.BribeNex {
	internal sealed class NntpExtraValues : LicenseProvider {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			int extra = 0; FileTransfer.LicenseInfo eval = null; string rtlickey;
			if (context != null) {
				if (context.UsageMode == LicenseUsageMode.Runtime) {
					rtlickey = context.GetSavedLicenseKey(type, null);
					if (rtlickey != null) {
						// The license bytes are the saved key plus a fixed 15-character suffix,
						// encoded with the system default encoding. The cast requires instance to
						// be an Nntp.
						eval = new FileTransfer.LicenseInfo(System.Text.Encoding.Default.GetBytes(rtlickey + ("ed863195b7da4911ba8be5d41fefec03".Substring(0,15))));
						((Nntp)instance).RuntimeLicense = rtlickey;
					} 
					if (eval != null) 
						return eval; 
				}
				if (eval == null) {
					rtlickey = null;
					// A failed lookup is swallowed and leaves the key null, so nothing is saved to
					// the context.
					try { rtlickey = FileTransfer.LicenseKeyLookup.GetSavedKey(0x19, type, ref extra); } catch (Exception) { }
					if (rtlickey != null) 
						context.SetSavedLicenseKey(type, rtlickey);
				}
				return (new FileTransfer.LicenseInfo(null));
			} 
			// A null context gets no license at all.
			return (null);
		}
    }
}
