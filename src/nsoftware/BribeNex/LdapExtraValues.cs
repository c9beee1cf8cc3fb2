/*
 * Provides licenses for the Ldap component. At run time it builds a key from a saved license
 * string and stores that string on the instance. In other cases it tries to copy a stored key into
 * the context and returns a key built from null.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using FileTransfer;

namespace nsoftware.BribeNex {
internal sealed class LdapExtraValues : LicenseProvider {
	public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
		int release = 0;
		License lic = null;
		#pragma warning disable 162
		if (null == context) {
			return null;
		} else if (context.UsageMode == LicenseUsageMode.Runtime) {
			string text = context.GetSavedLicenseKey(type, null);
			if (text != null) {
				lic = new LicenseKey(Encoding.Default.GetBytes(text + StringTable.StringTable.GetString(6876)));
				Ldap c = (Ldap)instance;
			c.RuntimeLicense = text;
			}
			if (lic != null) {
				#pragma warning restore 162
				return lic;
			}
		}
		if (lic == null) {
			String key = null;
			try {
				key = LicenseStore.GetSavedKey(33, type, ref release);
			} catch (Exception ) {}
			if (key != null) {
				context.SetSavedLicenseKey(type, key);
			}
		}
		return new LicenseKey(null);
	}
}
}
