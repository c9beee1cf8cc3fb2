using System;
using System.Text;
using System.Runtime.InteropServices;

namespace nsoftware.BribeNex {
	internal sealed class JsonExtraValues : System.ComponentModel.LicenseProvider {
		/// <summary>
		/// NoInlining keeps this method as its own stack frame rather than copying it into callers.
		/// The same attribute is used on every member in this file.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
			int ex = 0;
			FileTransfer.LicenseKey l = null;
			string str;
			// With no context there is nothing to read or save a key into, so this is the only
			// path that returns null.
			if (null == context) return null;
			// At runtime only a key already saved in the context is used. The stored-key lookup
			// below runs when no key was saved, or outside runtime.
			if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				str = context.GetSavedLicenseKey(type, null);
				if (str != null) {
					// The license object is built from the saved key with a fixed table string
					// appended. The instance, though, receives the key exactly as saved.
					l = new FileTransfer.LicenseKey(Encoding.Default.GetBytes(str + StringTable.StringTable.GetString(6876)));
					// The instance is assumed to be a Json. Any other non-null type throws
					// InvalidCastException here, and a null instance makes the next line throw.
					var c = (Json)instance;
					c.RuntimeLicense = str;
				}
				if (l != null)
					return l;
			}
			// This branch stores a found key in the context. At design time that lets the key be
			// embedded, so later runtime calls take the branch above.
			if (l == null) {
				str = null;
				// A failing lookup is treated the same as finding no key, so licensing problems
				// never surface as exceptions from here.
				try {
					str = FileTransfer.LicenseStore.GetSavedKey(68, type, ref ex);
				} catch (Exception) { }
				if (str != null) {
					context.SetSavedLicenseKey(type, str);
				}
			}
			// This path always returns a license object with a null key, whether or not a stored
			// key was found.
			return new FileTransfer.LicenseKey(null);
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutJsonTypeEditor : FileTransfer.TypeEditorBase {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) {
			// The 68 passed here is the same number used for the stored-key lookup in
			// JsonExtraValues. Keep the two in step.
			return ShowAbout(68, context, provider, value);
		}
	}
}
