/*
 * Supplies licenses for Rexec. At runtime, a saved key becomes a license built from the key plus a
 * string-table suffix, and is copied onto the instance as RuntimeLicense. Otherwise, a key from
 * the license store is saved into the context and a null-key license is returned. Failures while
 * reading the store are ignored.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace nsoftware.BribeNex {
internal sealed class RexecExtraValues : LicenseProvider {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
		int rc=0;
		FileTransfer.LicenseKey lic=null;
		if(context==null)
			return null;
		if(context.UsageMode==LicenseUsageMode.Runtime) {
			string sKey=context.GetSavedLicenseKey(type,null);
			if(sKey!=null) {
				lic=new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(sKey+StringTable.StringTable.GetString(6876)));
				// This cast throws if the instance is not a Rexec.
				Rexec r=(Rexec)instance;
				r.RuntimeLicense=sKey;
			}
			if(lic!=null)
				return lic;
		}
		if(lic==null) {
			string key=null;
			try {
				key=FileTransfer.LicenseStore.GetSavedKey(22,type,ref rc);
			} catch {
				;
			}
			if(key!=null) {
				context.SetSavedLicenseKey(type,key);
			}
		}
		return new FileTransfer.LicenseKey(null);
	}
}
}
